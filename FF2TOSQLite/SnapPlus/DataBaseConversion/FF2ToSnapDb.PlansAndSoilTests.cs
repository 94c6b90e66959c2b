/*
 * Copies farm plans, field plans, soil tests and soil test samples from the FF2 source into the V2
 * database, with one method per table. Each method reads source rows with a reader on
 * FF2_DataSource and the caller's sqlWhere. It rewrites client, farm and field IDs through
 * replaceGuid against the class-level snap and V2 ID collections, and counts records whose ID came
 * back as the default Guid text or whose year is negative as orphans. It then builds V2 objects
 * through an xref class and bulk-inserts them with a reader on V2_DataSource. Read and insert
 * failures go to ErrorLog and the system log, and the method carries on with an empty list or a
 * zero count. Each method returns the number of rows inserted and logs a summary line whenever
 * that differs from the number read.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using SnapPlus.Abstract;
using static SnapPlus.Logging.Syslog;
using SnapPlus.Utility;

using FF2TOSQLite;

namespace SnapPlus.DataBaseConversion
{
    /// <summary>
    /// This class converts SnapPlus V1 database to a version 2 database.
    /// </summary>
    public sealed partial class FF2ToSnapDb : AbstractSnapPlus
    {
        #region Farm Plans Runner
        /// <summary>
        /// Converts FF2 plan rows to V2 farm plans and maps each plan's free-text preparer to a V2
        /// contact, inserting a new contact when no existing name matches. Returns the number of
        /// farm plans inserted, or 0 when nothing was read, nothing was built or the insert threw.
        /// </summary>
        private int getFarmPlans(string FF2_DataSource, string V2_DataSource, string sqlWhere)
        {
            string method = "getFarmPlans";

            List<SnapPlusV1DAL.SnapPlans> snapPlans;
            // If this read fails, the list is left empty, so the loop below does nothing and the
            // loss shows up only in ErrorLog and the final count.
            try
            {
                SnapPlusV1DAL.SnapPlans.Reader reader = new SnapPlusV1DAL.SnapPlans.Reader(FF2_DataSource);
                reader.ExecuteCreateTable();
                snapPlans = reader.Execute(sqlWhere);
                reader.Dispose();
            }
            catch (Exception e)
            {
                snapPlans = new List<SnapPlusV1DAL.SnapPlans>();
                string exceptionError = e.Message;
                ErrorLog.Add("Failure : " + method + "-" + exceptionError);
                SnapPlus.Logging.Syslog.Log.WriteEntry(exceptionError + ":" + e.StackTrace, LogVerbosity, Log.Error);
            }

            // Contacts come from the V2 target, so preparers are matched against names already
            // present there. If this read fails, every preparer is treated as unmatched, and one
            // new contact is inserted for each distinct lowercased name.
            List<BasicDAL.ContactNames> contacts;
            try
            {
                BasicDAL.ContactNames.Reader contactreader = new BasicDAL.ContactNames.Reader(V2_DataSource);
                contacts = contactreader.Execute();
                contactreader.Dispose();
            }
            catch (Exception e)
            {
                contacts = new List<BasicDAL.ContactNames>();
                string exceptionError = e.Message;
                ErrorLog.Add("Failure : " + method + "-" + exceptionError);
                SnapPlus.Logging.Syslog.Log.WriteEntry(exceptionError + ":" + e.StackTrace, LogVerbosity, Log.Error);
            }

            try
            {
                BasicDAL.ContactsXref.Reader xrefReader = new BasicDAL.ContactsXref.Reader(V2_DataSource);
                xrefReader.Execute();
                xrefReader.Dispose();
            }
            catch (Exception e)
            {
                List<BasicDAL.ContactsXref> xrefs = new List<BasicDAL.ContactsXref>();
                string exceptionError = e.Message;
                ErrorLog.Add("Failure : " + method + "-" + exceptionError);
                SnapPlus.Logging.Syslog.Log.WriteEntry(exceptionError + ":" + e.StackTrace, LogVerbosity, Log.Error);
            }

            List<BasicDAL.FarmPlans> v2_FarmPlans = new List<BasicDAL.FarmPlans>();
            // These three lists are parallel. Entry i holds the lowercased preparer name, the
            // preparer text recorded for it, and the V2 contact ID chosen. Every branch of the
            // loop appends one entry to each list per plan, so newPreparerGuid lines up with
            // snapPlans by index when both are passed to GetInsertObjList.
            List<String> newPreparerName = new List<String>();
            List<String> newPreparerGuid = new List<String>();
            List<String> actualPreparerGuid = new List<String>();

            // A plan is counted as an orphan at most once, by the first check that matches.
            // Orphans are not skipped: they still get a preparer slot and reach GetInsertObjList,
            // and the count only feeds the summary line.
            int orphan = 0;
            foreach (var farmapp in snapPlans)
            {
                // The unmapped farmID is passed as the label on both calls, because the farm ID is
                // replaced only on the next line.
                farmapp.clientID = replaceGuid("FarmPlans :", farmapp.farmID, " has a bad client ID ", farmapp.clientID, snapClientIDs, V2clientIDs);
                farmapp.farmID = replaceGuid("FarmPlans :", farmapp.farmID, " has a bad farm ID ", farmapp.farmID, snapFarmIDs, V2farmIDs);
                farmapp.planYear = verifyCropYear("FarmPlans :", farmapp.farmID, " has a bad Crop Year ", farmapp.planYear);
                if (farmapp.clientID.Equals((new Guid()).ToString()))
                {
                    orphan += 1;
                }
                else if (farmapp.farmID.Equals((new Guid()).ToString()))
                {
                    orphan += 1;
                }
                else if (farmapp.planYear < 0)
                {
                    orphan += 1;
                }

                // Trimming happens before the lowercase copy is taken, so names that differ only
                // in surrounding spaces or letter case are treated as one preparer.
                farmapp.planPreparer = farmapp.planPreparer.Trim();
                farmapp.planNotes = farmapp.planNotes.Trim();

                string PreparerName = farmapp.planPreparer.ToLower();

                if (PreparerName.Length <= 0)         // if no planprepare string
                {
                    // do it this way in case this is the first entry in the list
                    newPreparerName.Add("");
                    // The empty preparer takes defaultGUID as its contact ID and an empty preparer
                    // text.
                    newPreparerGuid.Add(FF2ToSnapDb.defaultGUID);
                    actualPreparerGuid.Add("");

                    continue;
                }

                int index = newPreparerName.IndexOf(PreparerName);  // check to see if the preparer is already added the to the list
                if (index >= 0)
                {
                    // actualPreparerGuid holds the planPreparer text stored when this name was
                    // first seen, so a repeat plan takes that text. For example, with plans " Ab
                    // Cd" then "ab cd", the first records "Ab Cd" under the key "ab cd". The
                    // second finds index 0, becomes "Ab Cd" and gets the same contact ID.
                    farmapp.planPreparer = actualPreparerGuid[index];  // get the actualPreparerGuid from the actualPreparerGuid list

                    // add this preparer to the list
                    actualPreparerGuid.Add(actualPreparerGuid[index]);
                    newPreparerName.Add(PreparerName);
                    newPreparerGuid.Add(newPreparerGuid[index]);
                }
                else
                {
                    // check the BasicDAL.ContactNames list
                    string actualPrepGuid = FF2ToSnapDb.defaultGUID;        // just assume we couldn't find a match at first
                    // Both sides are compared in lowercase, and the first matching contact wins
                    // because of the break.
                    foreach (var prep in contacts)
                    {
                        string prepName = prep.FullName.ToLower();
                        if (PreparerName.Equals(prepName))   // we found a match in existing preparers in V2
                        {
                            // The search is by contact ID, not name. If an earlier slot already
                            // holds this contact ID, its recorded preparer text is reused, so the
                            // plan takes the spelling stored with that slot.
                            index = newPreparerGuid.IndexOf(prep.ID.ToString());
                            if (index < 0)              // prep was not in the list before
                            {
                                newPreparerName.Add(prepName);
                                actualPreparerGuid.Add(farmapp.planPreparer);
                                newPreparerGuid.Add(prep.ID.ToString());
                            }
                            else                        // prep was already in the lists use the actualPreparerGuid in the list
                            {
                                farmapp.planPreparer = actualPreparerGuid[index];
                                newPreparerName.Add(prepName);
                                actualPreparerGuid.Add(farmapp.planPreparer);
                                newPreparerGuid.Add(prep.ID.ToString());
                            }

                            // Setting actualPrepGuid to the matched contact ID skips the insert
                            // below, as long as that ID's text differs from defaultGUID.
                            actualPrepGuid = prep.ID.ToString();
                            break;
                        }
                    }

                    if (actualPrepGuid.Equals(FF2ToSnapDb.defaultGUID))   // we didn't find a match in the V2 contacts list so lets add it in
                    {
                        // The new contact keeps whatever ID its constructor gives it. That ID goes
                        // into newPreparerGuid, so a later plan with the same lowercased name
                        // reuses it through the IndexOf check above instead of inserting again.
                        BasicDAL.ContactNames preparer = new BasicDAL.ContactNames();
                        newPreparerName.Add(PreparerName);
                        actualPreparerGuid.Add(farmapp.planPreparer);
                        newPreparerGuid.Add(preparer.ID.ToString());
                        // FullName keeps the trimmed original case, not the lowercase key used for
                        // matching.
                        preparer.FullName = farmapp.planPreparer;
                        preparer.TypeMask = 2;       // the planner

                        // Each unmatched name is inserted at once with its own reader, and the
                        // in-memory contacts list is not updated; repeats are caught by
                        // newPreparerName instead. An exception here is not caught inside this
                        // method.
                        BasicDAL.ContactNames.Reader contactreader = new BasicDAL.ContactNames.Reader(V2_DataSource);
                        contactreader.ExecuteInsert(preparer);
                        contactreader.Dispose();
                    }
                }
            }

            FF2TOSQLite.XRef.xref_FarmPlans xref = new FF2TOSQLite.XRef.xref_FarmPlans();
            // Builds the V2 farm plans from the remapped plans and the per-plan contact IDs in
            // newPreparerGuid.
            xref.GetInsertObjList(snapPlans, newPreparerGuid, out v2_FarmPlans);
            xref.Dispose();

            int count2 = 0;
            // With nothing to insert, the reader is never opened and count2 stays 0.
            if (v2_FarmPlans.Count > 0)
            {
                try
                {
                    BasicDAL.FarmPlans.Reader newV2reader = new BasicDAL.FarmPlans.Reader(V2_DataSource);
                    count2 = newV2reader.ExecuteInsertAll(v2_FarmPlans);
                    newV2reader.Dispose();
                }
                catch (Exception e)
                {
                    string exceptionError = e.Message;
                    ErrorLog.Add("Failure : " + method + "-" + exceptionError);
                    SnapPlus.Logging.Syslog.Log.WriteEntry(exceptionError + ":" + e.StackTrace, LogVerbosity, Log.Error);

                    // Resetting to 0 makes a failed insert appear in the summary as zero V2
                    // records.
                    count2 = 0;
                }
            }

            // When the number read differs from the number inserted, one tab-indented line goes to
            // ErrorLog with both counts and the orphan count.
            if (snapPlans.Count != count2)
            {
                ErrorLog.Add("\tSnapPlans: FF2 recs=" + snapPlans.Count.ToString() +
                                                    ";  V2 recs=" + count2.ToString() +
                                                    ";  orphans=" + orphan.ToString());
            }

            // The lists are cleared and dropped before returning; only the inserted count leaves
            // the method.
            snapPlans.Clear();
            snapPlans = null;
            v2_FarmPlans.Clear();
            v2_FarmPlans = null;

            return count2;
        }
        #endregion 

        #region Field Plans Runner
        /// <summary>
        /// Converts FF2 field plans to V2 field plans, using field and season rows read with the
        /// same sqlWhere as extra input to the xref step. Returns the number inserted, or 0 when
        /// nothing was read, nothing was built or the insert threw.
        /// </summary>
        private int getFieldPlans(string FF2_DataSource, string V2_DataSource, string sqlWhere)
        {
            string method = "getFieldPlans";

            List<SnapPlusV1DAL.SnapFieldPlans> snapFieldPlans;
            try
            {
                SnapPlusV1DAL.SnapFieldPlans.Reader reader = new SnapPlusV1DAL.SnapFieldPlans.Reader(FF2_DataSource);
                reader.ExecuteCreateTable();
                snapFieldPlans = reader.Execute(sqlWhere);
                reader.Dispose();
            }
            catch (Exception e)
            {
                snapFieldPlans = new List<SnapPlusV1DAL.SnapFieldPlans>();
                string exceptionError = e.Message;
                ErrorLog.Add("Failure : " + method + "-" + exceptionError);
                SnapPlus.Logging.Syslog.Log.WriteEntry(exceptionError + ":" + e.StackTrace, LogVerbosity, Log.Error);
            }

            List<SnapPlusV1DAL.SnapFields> fields;
            try
            {
                // Fields are read only to feed GetInsertObjList. A failed read leaves this list
                // empty, while the field plans still go ahead.
                SnapPlusV1DAL.SnapFields.Reader reader = new SnapPlusV1DAL.SnapFields.Reader(FF2_DataSource);
                reader.ExecuteCreateTable();
                fields = reader.Execute(sqlWhere);
                reader.Dispose();
            }
            catch (Exception e)
            {
                fields = new List<SnapPlusV1DAL.SnapFields>();
                string exceptionError = e.Message;
                ErrorLog.Add("Failure : " + method + "-" + exceptionError);
                SnapPlus.Logging.Syslog.Log.WriteEntry(exceptionError + ":" + e.StackTrace, LogVerbosity, Log.Error);
            }

            // Fields and seasons get the same client, farm and field remapping as the plans, so
            // all three inputs to the xref step carry V2 IDs. No orphans are counted for them.
            foreach (var field in fields)
            {
                field.clientID = replaceGuid("Fields :", field.fieldName, " has a bad client ID ", field.clientID, snapClientIDs, V2clientIDs);
                field.farmID = replaceGuid("Fields :", field.fieldName, " has a bad farm ID ", field.farmID, snapFarmIDs, V2farmIDs);
                field.fieldID = replaceGuid("Fields :", field.fieldName, " has a bad field ID ", field.fieldID, snapFieldIDs, V2fieldIDs);
                field.fieldPlanYear = verifyCropYear("Fields :", field.fieldName, " has a bad Crop Year ", field.fieldPlanYear);
            }

            List<SnapPlusV1DAL.SnapSeasons> seasons;
            try
            {
                SnapPlusV1DAL.SnapSeasons.Reader reader = new SnapPlusV1DAL.SnapSeasons.Reader(FF2_DataSource);
                reader.ExecuteCreateTable();
                seasons = reader.Execute(sqlWhere);
                reader.Dispose();
            }
            catch (Exception e)
            {
                seasons = new List<SnapPlusV1DAL.SnapSeasons>();
                string exceptionError = e.Message;
                ErrorLog.Add("Failure : " + method + "-" + exceptionError);
                SnapPlus.Logging.Syslog.Log.WriteEntry(exceptionError + ":" + e.StackTrace, LogVerbosity, Log.Error);
            }

            foreach (var season in seasons)
            {
                // The label uses the season's unmapped field ID, because fieldID is replaced only
                // two lines below.
                season.clientID = replaceGuid("Seasons :", season.fieldID, " has a bad client ID ", season.clientID, snapClientIDs, V2clientIDs);
                season.farmID = replaceGuid("Seasons :", season.fieldID, " has a bad farm ID ", season.farmID, snapFarmIDs, V2farmIDs);
                season.fieldID = replaceGuid("Seasons :", season.fieldID, " has a bad field ID ", season.fieldID, snapFieldIDs, V2fieldIDs);
                season.seasonYear = verifyCropYear("Seasons :", season.fieldID, " has a bad Crop Year ", season.seasonYear);
            }

            List<BasicDAL.FieldPlans> fieldplans = new List<BasicDAL.FieldPlans>();
            int orphan = 0;
            // Each check ends with continue, so a plan counts as an orphan at most once. The loop
            // does nothing else, so every plan, orphan or not, reaches GetInsertObjList.
            foreach (var fieldplan in snapFieldPlans)
            {
                fieldplan.clientID = replaceGuid("FieldPlans :", fieldplan.fieldID, " has a bad client ID ", fieldplan.clientID, snapClientIDs, V2clientIDs);
                fieldplan.farmID = replaceGuid("FieldPlans :", fieldplan.fieldID, " has a bad farm ID ", fieldplan.farmID, snapFarmIDs, V2farmIDs);
                fieldplan.fieldID = replaceGuid("FieldPlans :", fieldplan.fieldID, " has a bad field ID ", fieldplan.fieldID, snapFieldIDs, V2fieldIDs);
                fieldplan.planYear = verifyCropYear("FieldPlans :", fieldplan.fieldID, " has a bad Crop Year ", fieldplan.planYear);

                if (fieldplan.clientID.Equals((new Guid()).ToString()))
                {
                    orphan += 1;
                    continue;
                }
                if (fieldplan.farmID.Equals((new Guid()).ToString()))
                {
                    orphan += 1;
                    continue;
                }
                if (fieldplan.fieldID.Equals((new Guid()).ToString()))
                {
                    orphan += 1;
                    continue;
                }
                if (fieldplan.planYear < 0)
                {
                    orphan += 1;
                    continue;
                }
            }

            FF2TOSQLite.XRef.xref_FieldPlans xref = new FF2TOSQLite.XRef.xref_FieldPlans();
            // V2fieldIDs is passed along with the three remapped lists.
            xref.GetInsertObjList(snapFieldPlans, fields, seasons, V2fieldIDs, out fieldplans);
            xref.Dispose();

            // Every converted field plan is stamped with InvalidModel 31 and the current local
            // time before insert. DateTime.Now.ToString formats the time in the current culture.
            foreach (BasicDAL.FieldPlans fieldplan in fieldplans)
            {
                fieldplan.InvalidModel = 31;
                fieldplan.ModelUpdateDate = DateTime.Now.ToString();
            }
            

            int count3 = 0;
            if (fieldplans.Count > 0)
            {
                try
                {
                    BasicDAL.FieldPlans.Reader newV2reader = new BasicDAL.FieldPlans.Reader(V2_DataSource);
                    count3 = newV2reader.ExecuteInsertAll(fieldplans);
                    newV2reader.Dispose();
                }
                catch (Exception e)
                {
                    string exceptionError = e.Message;
                    ErrorLog.Add("Failure : " + method + "-" + exceptionError);
                    SnapPlus.Logging.Syslog.Log.WriteEntry(exceptionError + ":" + e.StackTrace, LogVerbosity, Log.Error);

                    // Resetting to 0 makes a failed insert appear in the summary as zero V2
                    // records.
                    count3 = 0;
                }
            }

            // The mismatch line reports rows read, rows inserted and orphans together.
            if (snapFieldPlans.Count != count3)
            {
                ErrorLog.Add("\tSnapFieldPlans: FF2 recs=" + snapFieldPlans.Count.ToString() +
                                                         ";  V2 recs=" + count3.ToString() +
                                                         ";  orphans=" + orphan.ToString());
            }


            // The lists are cleared and dropped before returning; only the inserted count leaves
            // the method.
            snapFieldPlans.Clear();
            snapFieldPlans = null;
            fieldplans.Clear();
            fieldplans = null;

            return count3;
        }
        #endregion 

        #region soiltests
        /// <summary>
        /// Converts FF2 soil tests to V2 soil tests and returns the number inserted, or 0 when
        /// nothing was read or built.
        /// </summary>
        private int getSoilTests(string FF2_DataSource, string V2_DataSource, string sqlWhere)
        {
            string method = "getSoilTests";

            List<SnapPlusV1DAL.SnapSoilTests> Sstests;
            try
            {
                SnapPlusV1DAL.SnapSoilTests.Reader reader = new SnapPlusV1DAL.SnapSoilTests.Reader(FF2_DataSource);
                reader.ExecuteCreateTable();
                Sstests = reader.Execute(sqlWhere);
                reader.Dispose();
            }
            catch (Exception e)
            {
                Sstests = new List<SnapPlusV1DAL.SnapSoilTests>();
                string exceptionError = e.Message;
                ErrorLog.Add("Failure : " + method + "-" + exceptionError);
                SnapPlus.Logging.Syslog.Log.WriteEntry(exceptionError + ":" + e.StackTrace, LogVerbosity, Log.Error);
            }

            List<BasicDAL.SoilTests> tests = new List<BasicDAL.SoilTests>();
            int orphan = 0;
            // Tests are sorted by testDate before remapping, so GetInsertObjList receives them in
            // ascending testDate order. OrderBy is stable, so tests with equal dates keep their
            // source order.
            Sstests = Sstests.OrderBy(Item => Item.testDate).ToList();
            foreach (var test in Sstests)
            {
                test.clientID = replaceGuid("SoilTests :", test.fieldID, " has a bad client ID ", test.clientID, snapClientIDs, V2clientIDs);
                test.farmID = replaceGuid("SoilTests :", test.fieldID, " has a bad farm ID ", test.farmID, snapFarmIDs, V2farmIDs);
                test.fieldID = replaceGuid("SoilTests :", test.fieldID, " has a bad field ID ", test.fieldID, snapFieldIDs, V2fieldIDs);
                // testID goes through verifyGuid rather than replaceGuid, so it is checked but not
                // mapped to a V2 ID. It is then tested against the default Guid text like the
                // parent IDs.
                test.testID = verifyGuid("SoilTests :", test.fieldID, " has a bad field ID ", test.testID);

                // The checks run in order and stop at the first hit, so each test adds at most one
                // to orphan. Orphans stay in Sstests and are still passed to the xref step.
                if (test.clientID.Equals((new Guid()).ToString()))
                {
                    orphan += 1;
                    continue;
                }
                if (test.farmID.Equals((new Guid()).ToString()))
                {
                    orphan += 1;
                    continue;
                }
                if (test.fieldID.Equals((new Guid()).ToString()))
                {
                    orphan += 1;
                    continue;
                }
                if (test.testID.Equals((new Guid()).ToString()))
                {
                    orphan += 1;
                    continue;
                }
            }
            
            FF2TOSQLite.XRef.xref_SoilTests xref = new FF2TOSQLite.XRef.xref_SoilTests();
            xref.GetInsertObjList(Sstests, out tests);
            xref.Dispose();

            int count3 = 0;
            if (tests.Count > 0)
            {
                try
                {
                    BasicDAL.SoilTests.Reader newV2reader = new BasicDAL.SoilTests.Reader(V2_DataSource);
                    count3 = newV2reader.ExecuteInsertAll(tests);
                    newV2reader.Dispose();
                }
                catch (Exception e)
                {
                    string exceptionError = e.Message;
                    ErrorLog.Add("Failure : " + method + "-" + exceptionError);
                    SnapPlus.Logging.Syslog.Log.WriteEntry(exceptionError + ":" + e.StackTrace, LogVerbosity, Log.Error);

                }

                // The refresh for the SoilTests type runs after the insert attempt, whether or not
                // it threw, but only when there was something to insert.
                DataAccess.Data.Refresh(typeof(BasicDAL.SoilTests));
            }

            // The mismatch line reports tests read, tests inserted and orphans together.
            if (Sstests.Count != count3)
            {
                ErrorLog.Add("\tSnapSoilTests: FF2 recs=" + Sstests.Count.ToString() +
                                                        ";  V2 recs=" + count3.ToString() +
                                                        ";  orphans=" + orphan.ToString());
            }

            // The lists are cleared and dropped before returning; only the inserted count leaves
            // the method.
            Sstests.Clear();
            Sstests = null;
            tests.Clear();
            tests = null;

            return count3;
        }
        #endregion

        #region soiltestsamples
        /// <summary>
        /// Converts FF2 soil samples to V2 soil test samples and returns the number inserted, or 0
        /// when nothing was read, nothing was built or the insert threw.
        /// </summary>
        private int getSoilTestSamples(string FF2_DataSource, string V2_DataSource, string sqlWhere)
        {
            string method = "getSoilTestSamples";

            List<SnapPlusV1DAL.SnapSoilSamples> Sssamples;
            try
            {
                SnapPlusV1DAL.SnapSoilSamples.Reader reader = new SnapPlusV1DAL.SnapSoilSamples.Reader(FF2_DataSource);
                reader.ExecuteCreateTable();
                Sssamples = reader.Execute(sqlWhere);
                reader.Dispose();
            }
            catch (Exception e)
            {
                Sssamples = new List<SnapPlusV1DAL.SnapSoilSamples>();
                string exceptionError = e.Message;
                ErrorLog.Add("Failure : " + method + "-" + exceptionError);
                SnapPlus.Logging.Syslog.Log.WriteEntry(exceptionError + ":" + e.StackTrace, LogVerbosity, Log.Error);
            }

            List<BasicDAL.SoilTestSamples> samples = new List<BasicDAL.SoilTestSamples>();
            int orphan = 0;
            foreach (var sample in Sssamples)
            {
                sample.clientID = replaceGuid("SoilTestSamples :", sample.fieldID, " has a bad client ID ", sample.clientID, snapClientIDs, V2clientIDs);
                sample.farmID = replaceGuid("SoilTestSamples :", sample.fieldID, " has a bad farm ID ", sample.farmID, snapFarmIDs, V2farmIDs);
                sample.fieldID = replaceGuid("SoilTestSamples :", sample.fieldID, " has a bad field ID ", sample.fieldID, snapFieldIDs, V2fieldIDs);
                // testID and sampleID are checked through verifyGuid but not remapped. A sample
                // counts as an orphan when any of its five IDs equals the default Guid text, and
                // it is counted once at most.
                sample.testID = verifyGuid("SoilTestSamples :", sample.fieldID, " has a bad field ID ", sample.testID);
                sample.sampleID = verifyGuid("SoilTestSamples :", sample.fieldID, " has a bad field ID ", sample.sampleID);
                if (sample.clientID.Equals((new Guid()).ToString()))
                {
                    orphan += 1;
                    continue;
                }
                if (sample.farmID.Equals((new Guid()).ToString()))
                {
                    orphan += 1;
                    continue;
                }
                if (sample.fieldID.Equals((new Guid()).ToString()))
                {
                    orphan += 1;
                    continue;
                }
                if (sample.testID.Equals((new Guid()).ToString()))
                {
                    orphan += 1;
                    continue;
                }
                if (sample.sampleID.Equals((new Guid()).ToString()))
                {
                    orphan += 1;
                    continue;
                }
            }

            FF2TOSQLite.XRef.xref_SoilTestSamples xref = new FF2TOSQLite.XRef.xref_SoilTestSamples();
            // Every sample read, orphans included, is handed to the xref step in source order;
            // unlike the tests, samples are not sorted.
            xref.GetInsertObjList(Sssamples, out samples);
            xref.Dispose();

            int count3 = 0;
            if (samples.Count > 0)
            {
                try
                {
                    BasicDAL.SoilTestSamples.Reader newV2reader = new BasicDAL.SoilTestSamples.Reader(V2_DataSource);
                    count3 = newV2reader.ExecuteInsertAll(samples);
                    newV2reader.Dispose();
                }
                catch (Exception e)
                {
                    string exceptionError = e.Message;
                    ErrorLog.Add("Failure : " + method + "-" + exceptionError);
                    SnapPlus.Logging.Syslog.Log.WriteEntry(exceptionError + ":" + e.StackTrace, LogVerbosity, Log.Error);

                    // Resetting to 0 makes a failed insert appear in the summary as zero V2
                    // records.
                    count3 = 0;

                }

                // The refresh for the SoilTestSamples type runs after the insert attempt, whether
                // or not it threw, but only when there was something to insert.
                DataAccess.Data.Refresh(typeof(BasicDAL.SoilTestSamples));
            }

            if (Sssamples.Count != count3)
            {
                // The summary line is written only when the counts differ and names the FF2 table
                // as SnapSoilSamples.
                ErrorLog.Add("\tSnapSoilSamples: FF2 recs=" + Sssamples.Count.ToString() +
                                                           ";  V2 recs=" + count3.ToString() +
                                                           ";  orphans=" + orphan.ToString());
            }


            // The lists are cleared and dropped before returning; only the inserted count leaves
            // the method.
            Sssamples.Clear();
            Sssamples = null;
            samples.Clear();
            samples = null;
            return count3;
        }
        #endregion       
    }
}

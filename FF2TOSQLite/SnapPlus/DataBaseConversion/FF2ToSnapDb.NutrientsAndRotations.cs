using System;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Linq;

using SnapPlus.Abstract;
using SnapPlus.Utility;
using static SnapPlus.Logging.Syslog;
using SnapPlus.SnapPlusV1DAL;
using SnapPlus.LookupDAL;
using SnapPlus.DataBaseConversion;

namespace SnapPlus.DataBaseConversion
{
    public sealed partial class FF2ToSnapDb : AbstractSnapPlus
    {
        #region --- table conversions ---

        /*
         * These conversions need to be in sequence of oldest-to-newest, live-before-archive
         * 
         * As Farms/Clients get converted to snap, Client and Farm Guids that don't exist in
         * those tables need to be replaced with placeholdersd.  Any record that ends up with
         * a placeholder Client will be put in Client Unassigned.  Any record with a placeholder
         * Farm will get put in Farm Unassigned.
         */

        private int getNutrientProduction(string FF2_DataSource, string V2_DataSource, string sqlWhere)
        {
            // Used as the prefix of every ErrorLog failure line written by this method.
            string procedureName = "getNutrientProduction";
            List<SnapPlusV1DAL.SnapNutrientProduction> _ff2;

            try
            {
                // ExecuteCreateTable runs before the filtered query, and a failure at either step
                // lands in the catch below.
                using (SnapPlusV1DAL.SnapNutrientProduction.Reader DBFF = new SnapPlusV1DAL.SnapNutrientProduction.Reader(FF2_DataSource))
                {
                    DBFF.ExecuteCreateTable();
                    _ff2 = DBFF.Execute(sqlWhere);
                }
            }
            catch (Exception Ex)
            {
                // On a read failure the method carries on with zero rows, so nothing is inserted
                // and the later count check sees 0 equal to 0, leaving only the Failure line in
                // ErrorLog.
                _ff2 = new List<SnapPlusV1DAL.SnapNutrientProduction>();
                string message = Ex.Message;
                ErrorLog.Add("Failure : " + procedureName + "-" + message);
                SnapPlus.Logging.Syslog.Log.WriteEntry(message + ":" + Ex.StackTrace, LogVerbosity, Log.Error);
            }

            // The out argument of GetInsertObjList replaces this list, so the records actually
            // inserted are the ones mapped there.
            List<BasicDAL.NutrientProduction> _snap = new List<BasicDAL.NutrientProduction>();  //represents records to insert
            // Counts records that still hold an empty client or farm GUID or a negative plan year
            // after repair; the else-if chain counts each record at most once, and the total is
            // reported only as orphans.
            int xCount = 0;

            //sort once
            _ff2 = _ff2.OrderBy(Item => Item.planYear).ToList();

            foreach (SnapPlusV1DAL.SnapNutrientProduction ff2Rec in _ff2)
            {
                // The repaired IDs are written back into the source objects themselves, and those
                // modified objects are what GetInsertObjList maps later, so this loop must run
                // before the xref step.
                ff2Rec.clientID = replaceGuid("NutrientProduction :", ff2Rec.animalType, " has a bad client ID ", ff2Rec.clientID, snapClientIDs, V2clientIDs);
                ff2Rec.farmID = replaceGuid("NutrientProduction :", ff2Rec.animalType, " has a bad farm ID ", ff2Rec.farmID, snapFarmIDs, V2farmIDs);
                ff2Rec.planYear = verifyCropYear("NutrientProduction :", ff2Rec.animalType, " has a bad Crop Year ", ff2Rec.planYear);

                // Compares against the text of Guid.Empty in its default hyphenated form, so only
                // that exact string counts as missing; a plan year of 0 is not counted here, only
                // values below zero.
                if (ff2Rec.clientID.Equals(Guid.Empty.ToString()))
                    xCount++;
                else if (ff2Rec.farmID.Equals(Guid.Empty.ToString()))
                    xCount++;
                else if (ff2Rec.planYear < 0)
                    xCount++;
            }

            // The animal-unit lookup is read from the XML_DataSource member, not from either
            // argument, and is passed to the xref together with the source rows.
            List<MiscData_AnimalUnits> luUnits = null;
            try
            {
                using (LookupDAL.MiscData_AnimalUnits.Reader DBLU = new LookupDAL.MiscData_AnimalUnits.Reader(XML_DataSource))
                {
                    luUnits = DBLU.Execute();
                }
            }
            catch (Exception Ex)
            {
                luUnits = new List<MiscData_AnimalUnits>();
                var message = procedureName + "-" + this.XML_DataSource + ": " + Ex.Message;
                ErrorLog.Add("Failure : " + message);
                SnapPlus.Logging.Syslog.Log.WriteEntry(message, LogVerbosity, Log.Error);

                // Unlike a failed source read, a failed lookup read ends the method at once with
                // 0, before any insert and without the count line.
                return 0;
            }
            FF2TOSQLite.XRef.xref_NutrientProduction xref = new FF2TOSQLite.XRef.xref_NutrientProduction();
            // Maps the sorted, repaired source rows plus the animal-unit lookup into
            // NutrientProduction insert objects.
            xref.GetInsertObjList(_ff2, luUnits, out _snap);
            xref.Dispose();

            int snapRecs = 0;  ;
            // The insert runs only when mapping produced rows; ExecuteInsertAll's return value
            // becomes the method's result.
            if (_snap.Count > 0)
            {
                try
                {
                    using (SnapPlus.BasicDAL.NutrientProduction.Reader DBsnap = new SnapPlus.BasicDAL.NutrientProduction.Reader(V2_DataSource))
                    {
                        snapRecs = DBsnap.ExecuteInsertAll(_snap);
                    }
                }
                catch (Exception Ex)
                {
                    ErrorLog.Add("Failure : " + procedureName + "-" + Ex.Message);
                    SnapPlus.Logging.Syslog.Log.WriteEntry(Ex.Message + ":" + Ex.StackTrace, LogVerbosity, Log.Error);
                    // A failed insert is reported as zero rows inserted, even if some rows were
                    // written before the exception.
                    snapRecs = 0;
                }
            }
            // Compares all rows read from the source with the rows inserted; for example, 10 read,
            // 8 inserted and 2 orphans logs "FF2 recs=10;  V2 recs=8;  orphans=2" as a
            // tab-indented detail line.
            if (_ff2.Count != snapRecs)
            {
                ErrorLog.Add("\tSnapNutrientProduction: FF2 recs=" + _ff2.Count.ToString() + ";  V2 recs=" + snapRecs.ToString() + ";  orphans=" + xCount.ToString());
            }
            // The working lists are emptied and released before the count is returned.
            _ff2.Clear();
            _ff2 = null;
            _snap.Clear();
            _snap = null;
            // luUnits is never null here because its catch block returns early.
            luUnits.Clear();
            luUnits = null;
            return snapRecs;
        }   //getNutrientProduction

        /// <summary>
        /// Keeps at most one nutrient value record per plan year and drops records whose year is
        /// zero or negative after repair.
        /// </summary>
        private int getNutrientValue(string FF2_DataSource, string V2_DataSource, string sqlWhere)
        {
            string procedureName = "getNutrientValue";
            List<SnapPlusV1DAL.SnapNutrientValue> _ff2;
            try
            {
                using (SnapPlusV1DAL.SnapNutrientValue.Reader DBFF = new SnapPlusV1DAL.SnapNutrientValue.Reader(FF2_DataSource))
                {
                    DBFF.ExecuteCreateTable();
                    _ff2 = DBFF.Execute(sqlWhere);
                }
            }
            catch (Exception Ex)
            {
                _ff2 = new List<SnapPlusV1DAL.SnapNutrientValue>();
                string message = Ex.Message;
                ErrorLog.Add("Failure : " + procedureName + "-" + message);
                SnapPlus.Logging.Syslog.Log.WriteEntry(message + ":" + Ex.StackTrace, LogVerbosity, Log.Error);
            }

            List<BasicDAL.NutrientCosts> _snap = new List<BasicDAL.NutrientCosts>();  //represents records to insert
            // years holds the plan years already accepted; remIndex holds positions in the sorted
            // _ff2 list that must be removed before mapping.
            List<int> years = new List<int>();
            List<int> remIndex = new List<int>();
            // Counts both records with a non-positive year and records repeating a year that was
            // already accepted.
            int duplicates = 0;
            // Starts at -1 and is incremented first thing in each pass, so it matches each
            // record's position in _ff2 even on passes that end with continue.
            int indx = -1;

            //sort once
            _ff2 = _ff2.OrderBy(Item => Item.planYear).ToList();

            foreach (SnapPlusV1DAL.SnapNutrientValue ff2Rec in _ff2)
            {
                indx++;

                //get farm name for farm placeholder message since the FarmID is a farm placeholder GUID
                string farmName = getFF2_FarmNameFromID(ff2Rec.farmID);  

                ff2Rec.clientID = replaceGuid("NutrientValue :", farmName, " has a bad client ID ", ff2Rec.clientID, snapClientIDs, V2clientIDs);
                ff2Rec.farmID = replaceGuid("NutrientValue :", farmName, " has a bad farm ID ", ff2Rec.farmID, snapFarmIDs, V2farmIDs);
                ff2Rec.planYear = verifyCropYear("NutrientValue :", farmName, " has a bad Crop Year ", ff2Rec.planYear);

                // if there was an actual placeholder assigned 
                if (snapClientIDs.Count > 0)
                    ff2Rec.clientID = snapClientIDs[0];
                // Like the client ID just above, whenever the list has entries its first entry
                // overwrites farmID on every record, not only on records whose ID was bad.
                if (snapFarmIDs.Count > 0)
                    ff2Rec.farmID = snapFarmIDs[0];

                // Unlike getNutrientProduction, a year of exactly 0 is also rejected here.
                if (ff2Rec.planYear <= 0)
                {
                    duplicates++;
                    remIndex.Add(indx);
                    continue;
                }

                // Because the list is sorted by plan year, repeats follow one another and the
                // first record for each year is the one kept; for example, years 2019, 2019, 2020
                // at positions 0, 1, 2 put only position 1 into remIndex.
                if (years.IndexOf(ff2Rec.planYear) >= 0)
                {
                    duplicates++;
                    remIndex.Add(indx);
                    continue;
                }

                years.Add(ff2Rec.planYear);
            }

            // remIndex is in ascending order, so removing from the end keeps the earlier positions
            // valid; removing from the front would shift later records and remove the wrong ones.
            for (int x = remIndex.Count - 1; x >= 0; x--)
            {
                _ff2.RemoveAt(remIndex[x]);
            }

            FF2TOSQLite.XRef.xref_NutrientValue xref = new FF2TOSQLite.XRef.xref_NutrientValue();
            // Only the records that survived the year checks are mapped to NutrientCosts rows.
            xref.GetInsertObjList(_ff2, out _snap);
            xref.Dispose();

            int snapRecs = 0;
            if (_snap.Count > 0)
            {
                try
                {
                    using (SnapPlus.BasicDAL.NutrientCosts.Reader DBsnap = new SnapPlus.BasicDAL.NutrientCosts.Reader(V2_DataSource))
                    {
                        snapRecs = DBsnap.ExecuteInsertAll(_snap);
                    }
                }
                catch (Exception Ex)
                {
                    ErrorLog.Add("Failure : " + procedureName + "-" + Ex.Message);
                    SnapPlus.Logging.Syslog.Log.WriteEntry(Ex.Message + ":" + Ex.StackTrace, LogVerbosity, Log.Error);
                    snapRecs = 0;
                }
            }

            // _ff2 has already lost the dropped records, so they alone never cause a mismatch; the
            // duplicates figure is printed only alongside a mismatch from mapping or inserting.
            if (_ff2.Count != snapRecs)
                ErrorLog.Add("\tSnapNutrientValue: FF2 recs=" + _ff2.Count.ToString() + ";  V2 recs=" + snapRecs.ToString() + ";  duplicates=" + duplicates.ToString());

            _ff2.Clear();
            _ff2 = null;
            _snap.Clear();
            _snap = null;
            return snapRecs;
        }   //getNutrientValue

        /// <summary>
        /// Takes no filter argument, so every rotation row in the source is read.
        /// </summary>
        private int getRotationNames(string FF2_DataSource, string V2_DataSource)
        {
            string procedureName = "getRotationNames";
            List<SnapPlusV1DAL.SnapRotations> _ff2;

            try
            {
                using (SnapPlusV1DAL.SnapRotations.Reader DBFF = new SnapPlusV1DAL.SnapRotations.Reader(FF2_DataSource))
                {
                    DBFF.ExecuteCreateTable();
                    _ff2 = DBFF.Execute();
                }
            }
            catch (Exception Ex)
            {
                _ff2 = new List<SnapPlusV1DAL.SnapRotations>();
                string message = Ex.Message;
                ErrorLog.Add("Failure : " + procedureName + "-" + message);
                SnapPlus.Logging.Syslog.Log.WriteEntry(message + ":" + Ex.StackTrace, LogVerbosity, Log.Error);
            }

            List<BasicDAL.Rotations> _snap = new List<BasicDAL.Rotations>();  //represents records to insert

            // A new Guid() is Guid.Empty; it is replaced by the first V2 farm ID when one exists
            // and handed to the xref as the default farm, and that string goes through the Guid
            // constructor without a try block.
            var defaultFarmGuid = new Guid();
            if (this.V2farmIDs.Count > 0)
                defaultFarmGuid = new Guid(this.V2farmIDs[0]);

            int xCount = 0;
            foreach (SnapPlusV1DAL.SnapRotations ff2Rec in _ff2)
            {
                // The name passed in for the message is the untrimmed one, because trimming
                // happens on the next line.
                ff2Rec.RotationID = verifyGuid("Rotations :", ff2Rec.RotationName, " has a bad GUID ", ff2Rec.RotationID);
                ff2Rec.RotationName = ff2Rec.RotationName.Trim();
                // Counts rotations whose GUID is still empty after verification; these rows are
                // still passed to the xref.
                if (ff2Rec.RotationID.Equals(Guid.Empty.ToString()))
                    xCount++;
            }
            FF2TOSQLite.XRef.xref_Rotations xref = new FF2TOSQLite.XRef.xref_Rotations();
            // No sort is applied to rotation names, so they are mapped in the order the source
            // returned them.
            xref.GetInsertObjList(_ff2, defaultFarmGuid, out _snap);
            xref.Dispose();

            int snapRecs = 0;  ;
            if (_snap.Count > 0)
            {
                try
                {
                    using (SnapPlus.BasicDAL.Rotations.Reader DBsnap = new SnapPlus.BasicDAL.Rotations.Reader(V2_DataSource))
                    {
                        snapRecs = DBsnap.ExecuteInsertAll(_snap);
                    }
                }
                catch (Exception Ex)
                {
                    ErrorLog.Add("Failure : " + procedureName + "-" + Ex.Message);
                    SnapPlus.Logging.Syslog.Log.WriteEntry(Ex.Message + ":" + Ex.StackTrace, LogVerbosity, Log.Error);
                    snapRecs = 0;
                }
            }
            if (_ff2.Count != snapRecs)
            {
                ErrorLog.Add("\tSnapRotations: FF2 recs=" + _ff2.Count.ToString() + ";  V2 recs=" + snapRecs.ToString() + ";  orphans=" + xCount.ToString());
            }
            _ff2.Clear();
            _ff2 = null;
            _snap.Clear();
            _snap = null;
            return snapRecs;
        }   //getRotationNames

        private int getRotationData(string FF2_DataSource, string V2_DataSource, out List<FF2TOSQLite.XRef.TRotationDataXref> rotDataXref)
        {
            string procedureName = "getRotationData";

            // The out list is assigned at the start so the method has a value for it on every
            // path; GetInsertObjList replaces it, and the caller passes it on to getRotationApps.
            rotDataXref = new List<FF2TOSQLite.XRef.TRotationDataXref>();
            List<SnapPlusV1DAL.SnapRotationData> _ff2;

            try
            {
                using (SnapPlusV1DAL.SnapRotationData.Reader DBFF = new SnapPlusV1DAL.SnapRotationData.Reader(FF2_DataSource))
                {
                    DBFF.ExecuteCreateTable();
                    _ff2 = DBFF.Execute();
                }
            }
            catch (Exception Ex)
            {
                _ff2 = new List<SnapPlusV1DAL.SnapRotationData>();
                string message = Ex.Message;
                ErrorLog.Add("Failure : " + procedureName + "-" + message);
                SnapPlus.Logging.Syslog.Log.WriteEntry(message + ":" + Ex.StackTrace, LogVerbosity, Log.Error);
            }

            List<BasicDAL.RotationData> _snap = new List<BasicDAL.RotationData>();  //represents records to insert
            int xCount = 0;

            //sort once
            _ff2 = _ff2.OrderBy(Item => Item.RotYear).ToList();

            foreach (SnapPlusV1DAL.SnapRotationData ff2Rec in _ff2)  
            {
                // The raw RotationID is also used as the identifying text in the verification
                // message.
                ff2Rec.RotationID = verifyGuid("RotationData :", ff2Rec.RotationID, " has a bad GUID ", ff2Rec.RotationID);
                if (ff2Rec.RotationID.Equals(Guid.Empty.ToString()))
                    xCount++;
            }

            // Reads the rotations already inserted into the V2 database, which the xref receives
            // together with the source rows; if this read fails it gets an empty list instead.
            List<BasicDAL.Rotations> snapRotations = null;
            try
            {
                using (SnapPlus.BasicDAL.Rotations.Reader DBSnap = new SnapPlus.BasicDAL.Rotations.Reader(V2_DataSource))
                {
                    snapRotations = DBSnap.Execute();
                }
            }
            catch (Exception Ex)
            {
                snapRotations = new List<BasicDAL.Rotations>();
                var message = Ex.Message;
                ErrorLog.Add("Failure : " + procedureName + "-" + message);
                SnapPlus.Logging.Syslog.Log.WriteEntry(message + ":" + Ex.StackTrace, LogVerbosity, Log.Error);
            }

            FF2TOSQLite.XRef.xref_RotationData xref = new FF2TOSQLite.XRef.xref_RotationData();
            // Produces both the RotationData insert rows and the cross-reference list returned to
            // the caller.
            xref.GetInsertObjList(_ff2, snapRotations, out _snap, out rotDataXref);
            xref.Dispose();

            // assign new yield goal for rotation data...
            int yr = DateTime.Now.Year;
            // Yield goals are looked up for the year the conversion runs, so the same source data
            // can convert differently in another year; for example, a stored "150" becomes "160"
            // when the lookup returns "160", and stays "150" when the lookup returns a blank.
            foreach (BasicDAL.RotationData _snapRec in _snap)
            {
                string analysisYieldGoal = GetLookup.Data.getYieldGoal(yr, _snapRec.Crop, _snapRec.YieldGoal);
                // A blank or whitespace lookup result never overwrites the stored yield goal.
                if (!_snapRec.YieldGoal.Equals(analysisYieldGoal) && !String.IsNullOrWhiteSpace(analysisYieldGoal))
                    _snapRec.YieldGoal = analysisYieldGoal;
            }

            int snapRecs = 0;
            if (_snap.Count > 0)
            {
                try
                {
                    using (SnapPlus.BasicDAL.RotationData.Reader DBsnap = new SnapPlus.BasicDAL.RotationData.Reader(V2_DataSource))
                    {
                        snapRecs = DBsnap.ExecuteInsertAll(_snap);
                    }
                }
                catch (Exception Ex)
                {
                    ErrorLog.Add("Failure : " + procedureName + "-" + Ex.Message);
                    SnapPlus.Logging.Syslog.Log.WriteEntry(Ex.Message + ":" + Ex.StackTrace, LogVerbosity, Log.Error);
                    snapRecs = 0;
                }
            }
            if (_ff2.Count != snapRecs)
            {
                ErrorLog.Add("\tSnapRotationData: FF2 recs=" + _ff2.Count.ToString() + ";  V2 recs=" + snapRecs.ToString() + ";  orphans=" + xCount.ToString());
            }
            _ff2.Clear();
            _ff2 = null;
            _snap.Clear();
            _snap = null;
            // Not null here because the catch above assigns an empty list.
            snapRotations.Clear();
            snapRotations = null;
            return snapRecs;
        }   //getRotationData

        /// <summary>
        /// rotDataXref is the list produced by getRotationData and is passed straight to the xref
        /// for mapping.
        /// </summary>
        private int getRotationApps(string FF2_DataSource, string V2_DataSource, List<FF2TOSQLite.XRef.TRotationDataXref> rotDataXref)
        {
            string procedureName = "getRotationApps";
            List<SnapPlusV1DAL.SnapRotationApps> _ff2;

            try
            {
                using (SnapPlusV1DAL.SnapRotationApps.Reader DBFF = new SnapPlusV1DAL.SnapRotationApps.Reader(FF2_DataSource))
                {
                    DBFF.ExecuteCreateTable();
                    _ff2 = DBFF.Execute();
                }
            }
            catch (Exception Ex)
            {
                _ff2 = new List<SnapPlusV1DAL.SnapRotationApps>();
                string message = Ex.Message;
                ErrorLog.Add("Failure : " + procedureName + "-" + message);
                SnapPlus.Logging.Syslog.Log.WriteEntry(message + ":" + Ex.StackTrace, LogVerbosity, Log.Error);
            }

            List<BasicDAL.RotationApps> _snap = new List<BasicDAL.RotationApps>();  //represents records to insert
            int xCount = 0;

            //sort once
            _ff2 = _ff2.OrderBy(Item => Item.RotYear).ToList();

            foreach (SnapPlusV1DAL.SnapRotationApps ff2Rec in _ff2)  
            {
                ff2Rec.RotationID = verifyGuid("RotationApps :", ff2Rec.RotationID, " has a bad GUID ", ff2Rec.RotationID);
                // Replace is case-sensitive and removes every "My" anywhere in the class name
                // before trimming; for example, "My Fertilizer" becomes "Fertilizer".
                ff2Rec.RotAppClass = ff2Rec.RotAppClass.Replace("My", "").Trim();
                // The type is trimmed before Classes.Wordify is applied.
                ff2Rec.RotAppType = Classes.Wordify(ff2Rec.RotAppType.Trim());
                if (ff2Rec.RotationID.Equals(Guid.Empty.ToString()))
                    xCount++;
            }

            List<SnapPlus.BasicDAL.Rotations> snapRotationList = null;
            try
            {
                using (SnapPlus.BasicDAL.Rotations.Reader DBSnap = new SnapPlus.BasicDAL.Rotations.Reader(V2_DataSource))
                {
                    snapRotationList = DBSnap.Execute();
                }
            }
            catch (Exception Ex)
            {
                snapRotationList = new List<SnapPlus.BasicDAL.Rotations>();
                var message = Ex.Message;
                ErrorLog.Add("Failure : " + procedureName + "-" + message);
                // This handler writes only the message to the system log, without the stack trace.
                SnapPlus.Logging.Syslog.Log.WriteEntry(message, LogVerbosity, Log.Error);
            }

            FF2TOSQLite.XRef.xref_RotationApps xref = new FF2TOSQLite.XRef.xref_RotationApps();
            // Besides the source rows, the xref receives the V2 rotations, the rotation data
            // cross-reference, and the class-level fertilizer and nutrient source lists.
            xref.GetInsertObjList(_ff2, snapRotationList, rotDataXref, FertilizerSourceList, NutrientSourceList, out _snap);
            xref.Dispose();

            int snapRecs = 0;  ;
            if (_snap.Count > 0)
            {
                try
                {
                    using (SnapPlus.BasicDAL.RotationApps.Reader DBsnap = new SnapPlus.BasicDAL.RotationApps.Reader(V2_DataSource))
                    {
                        snapRecs = DBsnap.ExecuteInsertAll(_snap);
                    }
                }
                catch (Exception Ex)
                {
                    ErrorLog.Add("Failure : " + procedureName + "-" + Ex.Message);
                    SnapPlus.Logging.Syslog.Log.WriteEntry(Ex.Message + ":" + Ex.StackTrace, LogVerbosity, Log.Error);
                    snapRecs = 0;
                }
            }
            if (_ff2.Count != snapRecs)
            {
                ErrorLog.Add("\tSnapRotationApps: FF2 recs=" + _ff2.Count.ToString() + ";  V2 recs=" + snapRecs.ToString() + ";  orphans=" + xCount.ToString());
            }
            _ff2.Clear();
            _ff2 = null;
            _snap.Clear();
            _snap = null;
            snapRotationList.Clear();
            snapRotationList = null;

            return snapRecs;
        }

        private int getBiosolidSources(string FF2_DataSource, string V2_DataSource, string sqlWhere)
        {
            string procedureName = "getBiosolidSources";
            List<SnapPlusV1DAL.SnapBioSolidSource> _ff2;

            try
            {
                using (SnapPlusV1DAL.SnapBioSolidSource.Reader DBFF = new SnapPlusV1DAL.SnapBioSolidSource.Reader(FF2_DataSource))
                {
                    DBFF.ExecuteCreateTable();
                    _ff2 = DBFF.Execute(sqlWhere);
                }
            }
            catch (Exception Ex)
            {
                _ff2 = new List<SnapPlusV1DAL.SnapBioSolidSource>();
                string message = Ex.Message;
                ErrorLog.Add("Failure : " + procedureName + "-" + message);
                SnapPlus.Logging.Syslog.Log.WriteEntry(message + ":" + Ex.StackTrace, LogVerbosity, Log.Error);
            }

            Guid defaultFarmGuid = new Guid();
            if (this.V2farmIDs.Count > 0)
                defaultFarmGuid = new Guid(this.V2farmIDs[0]);

            List<BasicDAL.BiosolidSources> _snap = new List<BasicDAL.BiosolidSources>();  //represents records to insert
            int xCount = 0;
            foreach (SnapPlusV1DAL.SnapBioSolidSource ff2Rec in _ff2)  //BioSolidSource table
            {
                // The StorageID used as message text for the client and farm checks has not been
                // verified yet; it is verified on the third call.
                ff2Rec.clientID = replaceGuid("BioSolidSource :", ff2Rec.StorageID, " has a bad client ID ", ff2Rec.clientID, snapClientIDs, V2clientIDs);
                ff2Rec.farmID = replaceGuid("BioSolidSource :", ff2Rec.StorageID, " has a bad farm ID ", ff2Rec.farmID, snapFarmIDs, V2farmIDs);
                ff2Rec.StorageID = verifyGuid("BioSolidSource :", ff2Rec.StorageID, " has a bad GUID ", ff2Rec.StorageID);
                ff2Rec.StorageYear = verifyCropYear("BioSolidSource :", ff2Rec.StorageID, " has a bad crop year ", ff2Rec.StorageYear);
                // Counts a record once when its client, farm or storage GUID is still empty or its
                // storage year is negative.
                if (ff2Rec.clientID.Equals(Guid.Empty.ToString()))
                    xCount++;
                else if (ff2Rec.farmID.Equals(Guid.Empty.ToString()))
                    xCount++;
                else if (ff2Rec.StorageID.Equals(Guid.Empty.ToString()))
                    xCount++;
                else if (ff2Rec.StorageYear < 0)
                    xCount++;
            }

            FF2TOSQLite.XRef.xref_BiosolidSources xref = new FF2TOSQLite.XRef.xref_BiosolidSources();
            // Unlike the rotation conversions, no default farm GUID is passed to this xref.
            xref.GetInsertObjList(_ff2,  out _snap);
            xref.Dispose();

            int snapRecs = 0;  
            if (_snap.Count > 0)
            {
                #region --- fix lime NI content, this should not be needed for FF2 conversion - but I'm not sure ---

                // After spaces are removed, any NI text containing "100" anywhere, such as "100+",
                // is set to the lookup string stored under 100; any other text that is not a key
                // of LimeNIContent is set to the string stored under 0, and known keys are kept as
                // they are.
                foreach (BasicDAL.BiosolidSources snapRec in _snap)
                {
                    snapRec.NI = snapRec.NI.Replace(" ", ""); // remove spaces
                    if (snapRec.NI.IndexOf("100") >= 0)  //special case of 100+
                        snapRec.NI = Lists.Data.LimeNIContentStr[100];

                    else if (Lists.Data.LimeNIContent.ContainsKey(snapRec.NI) == false)
                        snapRec.NI = Lists.Data.LimeNIContentStr[0];
                }

                #endregion // lime nit content

                try
                {
                    using (SnapPlus.BasicDAL.BiosolidSources.Reader DBsnap = new SnapPlus.BasicDAL.BiosolidSources.Reader(V2_DataSource))
                    {
                        snapRecs = DBsnap.ExecuteInsertAll(_snap);
                    }
                }
                catch (Exception Ex)
                {
                    ErrorLog.Add("Failure : " + procedureName + "-" + Ex.Message);
                    SnapPlus.Logging.Syslog.Log.WriteEntry(Ex.Message + ":" + Ex.StackTrace, LogVerbosity, Log.Error);
                    snapRecs = 0;
                }
            }
            // Source rows are never removed in this method, so any difference comes from mapping
            // or from a failed insert.
            if (_ff2.Count != snapRecs)
            {
                ErrorLog.Add("\tSnapBioSolidSource: FF2 recs=" + _ff2.Count.ToString() + ";  V2 recs=" + snapRecs.ToString() + ";  orphans=" + xCount.ToString());
            }
            _ff2.Clear();
            _ff2 = null;
            _snap.Clear();
            _snap = null;
            return snapRecs;
        }  

        #endregion //table conversions
    }
}

/*
 * Copies crop-year, animal-unit and manure collection records from an FF2 data source into a V2
 * data source, one table group per method. Each method reads its FF2 rows with sqlWhere, sorts
 * them by year, and repairs client, farm and other IDs through replaceGuid, verifyGuid and
 * verifyCropYear against the shared snap and V2 ID collections. An xref object then turns the
 * repaired rows into V2 objects, which are bulk-inserted with ExecuteInsertAll. Read and insert
 * failures are caught, written to ErrorLog and the system log, and counted as zero rows, so a
 * conversion run continues past a failing table. Each method returns the total rows inserted and
 * empties its working lists before returning.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SnapPlus.Abstract;
using SnapPlus.BasicDAL;
using static SnapPlus.Logging.Syslog;
using SnapPlus.Utility;
using SnapPlus.LookupDAL;
using SnapPlus.SnapPlusV1DAL;

namespace SnapPlus.DataBaseConversion
{
    public sealed partial class FF2ToSnapDb : AbstractSnapPlus 
    {
        // CropYears
        int getCropYears(string FF2_DataSource, string V2_DataSource, string sqlWhere)
        {
            // Label used in every ErrorLog failure line written by this method.
            string procedureName = "getCropYears";
            List<SnapSeasons> FF2Seasons;
            List<SnapSoilTests> FF2SoilTests;
            // Seasons and soil tests are read in one try, so a failure in either read leaves both
            // lists empty and the method goes on to insert nothing.
            try
            {
                SnapSeasons.Reader ret = new SnapSeasons.Reader(FF2_DataSource);
                ret.ExecuteCreateTable();
                FF2Seasons = ret.Execute(sqlWhere);
                ret.Dispose();

                // Grab all SoilTests associated with the current export
                SnapSoilTests.Reader retreader = new SnapSoilTests.Reader(FF2_DataSource);
                retreader.ExecuteCreateTable();
                FF2SoilTests = retreader.Execute(sqlWhere);
                retreader.Dispose();
            }
            catch (Exception ex)
            {
                // Both lists are reset, even if the seasons read had already succeeded, so later
                // code never sees a null list.
                FF2Seasons = new List<SnapSeasons>(); 
                FF2SoilTests = new List<SnapSoilTests>();
                string errorMessage = ex.Message;
                ErrorLog.Add("Failure : " + procedureName + "-" + errorMessage); 
                Log.WriteEntry(errorMessage + ":" + ex.StackTrace, LogVerbosity, Log.Error);
            }

            List<CropYears> cropYears = new List<CropYears>();
            List<ModelResultsR2> R2Results = new List<ModelResultsR2>();
            List<ModelResultsPI> PIResults = new List<ModelResultsPI>();
            List<ModelResultsNM> NMResults = new List<ModelResultsNM>();
            List<ModelResultsLR> LRResults = new List<ModelResultsLR>();
            List<ModelResultsCompliance> ComplianceResults = new List<ModelResultsCompliance>();
            int orphans = 0;
            int missingFields = 0;
            int badGuid = 0;
            // Sorting happens before verifyCropYear runs, so the order follows the years as read
            // from FF2; OrderBy is stable, so rows with the same year keep their read order.
            FF2Seasons = FF2Seasons.OrderBy(Item => Item.seasonYear).ToList();
            foreach (SnapSeasons record in FF2Seasons)
            {
                // Fix Bad Guids
                record.clientID = replaceGuid("CropYears :", record.fieldID, " has a bad client ID ", record.clientID, snapClientIDs, V2clientIDs);
                // Client and farm IDs are repaired before the field ID; the field ID passed as the
                // message label here and on the next line is still the unrepaired value, because
                // arguments are evaluated before the assignment.
                record.farmID = replaceGuid("CropYears :", record.fieldID, " has a bad farm ID ", record.farmID, snapFarmIDs, V2farmIDs);
                record.fieldID = replaceGuid("CropYears :", record.fieldID, " has a bad field ID ", record.fieldID, snapFieldIDs, V2fieldIDs);
                // Soil test and crop year checks use the already repaired field ID as their
                // message label.
                record.planSoilTestID = verifyGuid("CropYears :", record.fieldID, " has a bad Soil test ID ", record.planSoilTestID, false);
                record.seasonYear = verifyCropYear("CropYears :", record.fieldID, " has a bad Crop Year ", record.seasonYear);

                // A record whose ID equals the default Guid string counts as an orphan; continue
                // only skips the remaining checks for that record, and the record stays in
                // FF2Seasons, which is later passed whole to the xref.
                if (record.clientID.Equals(new Guid().ToString()))
                {
                    orphans++;
                    continue;
                }
                if (record.farmID.Equals(new Guid().ToString()))
                {
                    orphans++;
                    continue;
                }
                if (record.fieldID.Equals(new Guid().ToString()))
                {
                    orphans++;
                    continue;
                }
                else if (record.seasonYear < 0)
                {
                    ++missingFields;
                    continue;
                }
                // check for missing SoilSample into crop year
                if (record.planSoilTestID.Equals(new Guid().ToString()))
                {
                    // These Guid constructors run outside any try, so an ID string that cannot be
                    // parsed throws out of getCropYears.
                    Guid FarmID = new Guid(record.farmID);
                    Guid FieldID = new Guid(record.fieldID);
                    // The date is passed as a yyyy-MM-dd string, so only the calendar day takes
                    // part in the lookup.
                    string planSoilTestDate = record.planSoilTestDate.ToString("yyyy-MM-dd");
                    int index = getIndexOfSoilTest(FarmID, FieldID, planSoilTestDate);
                    if (index >= 0)
                    {
                        record.planSoilTestID = SoilTestList[index].ID.ToString();
                    }
                    else
                    {
                        // badGuid counts seasons whose soil test could not be found; the season is
                        // still converted with its default soil test ID.
                        badGuid++;
                    }
                }
            }

            // Orphans are only reported when there is at least one; the per-table count checks
            // further down repeat the orphan figure.
            if (orphans > 0)
            {
                ErrorLog.Add("\tSnapSeasons: FF2 recs=" + FF2Seasons.Count + ";  orphans=" + orphans); 
            }
            {
                FF2TOSQLite.XRef.xref_CropYears xref = new FF2TOSQLite.XRef.xref_CropYears();
                xref.GetInsertObjList(FF2Seasons, FF2SoilTests,
                                      out cropYears, out R2Results, out PIResults, out NMResults, out LRResults, out ComplianceResults);
                xref.Dispose();
            }
            List<string> warningsLogged = new List<string>();
            foreach (CropYears obj in cropYears)
            {
                // Pasture names are first normalized through Get2013PastureName so that later
                // lookups see the normalized crop name.
                obj.CropName = Utility.Lists.Data.Get2013PastureName(obj.CropName);
                GetLookup.Data.getYieldGoal(obj.CropYear, obj.CropName, obj.YieldGoal);
                obj.Tillage = obj.Tillage.Trim();
                // confine Tillage to SNAP domain 
                if (!String.IsNullOrEmpty(obj.Tillage))
                {
                    int listIndex;
                    // An exact, case-sensitive match on the tillage name is tried first, and an
                    // exact hit leaves the value unchanged.
                    listIndex = LookupDataAccess.Data.CropData_TillageList.FindIndex(delegate(CropData_Tillage Item) { return Item.Name.Equals(obj.Tillage); });
                    if (listIndex < 0)
                    {
                        // Only when the exact match fails is a case-insensitive match tried; for
                        // example a value of "no-till" against a list entry "No-Till" is rewritten
                        // to "No-Till" and a spelling warning is logged.
                        listIndex = LookupDataAccess.Data.CropData_TillageList.FindIndex(delegate(CropData_Tillage Item) { return Item.Name.Equals(obj.Tillage, StringComparison.OrdinalIgnoreCase); });
                        if (listIndex >= 0)
                        {
                            string warningText = "Tillage spelling: '" + obj.Tillage + "'  to  '" + LookupDataAccess.Data.CropData_TillageList[listIndex].Name + "'";
                            // warningsLogged holds each message already written during this call,
                            // so a misspelling shared by many crop years is logged once.
                            if (warningsLogged.IndexOf(warningText) < 0)
                            {
                                warningsLogged.Add(warningText);
                                Log.WriteEntry(warningText, "DB Convertion: getCropYears()", LogVerbosity, Log.Info);
                            }
                            obj.Tillage = LookupDataAccess.Data.CropData_TillageList[listIndex].Name;
                        }
                        else
                        {
                            string warningText = "Tillage not found: '" + obj.Tillage;
                            if (warningsLogged.IndexOf(warningText) < 0)
                            {
                                warningsLogged.Add(warningText);
                                Log.WriteEntry(warningText, "DB Convertion: getCropYears()", LogVerbosity, Log.Info);
                            }
                            // A value with no match at all is cleared, so every non-empty tillage
                            // that reaches the insert is spelled as in the lookup list.
                            obj.Tillage = "";  // default if no match found
                        }
                    }
                }
            }

            // Attach new soil test IDs
            int cropRecs = 0;
            // Soil test IDs are attached again after the xref step, this time from the converted
            // objects' farm, field and soil test date; where no match is found the ID set by the
            // xref is kept.
            if (cropYears.Count > 0)
            {
                foreach (CropYears obj in cropYears)
                {
                    // check for missing SoilSample into crop year
                    int index = getIndexOfSoilTest(obj.farmID, obj.fieldID, obj.soilTestDate);
                    if (index >= 0)
                    {
                        obj.soilTestID = SoilTestList[index].ID;
                    }
                }
                try
                {
                    CropYears.Reader retreader = new CropYears.Reader(V2_DataSource);
                    // cropRecs starts the running total that also collects every model result
                    // insert below, so the return value is the row count across all six tables.
                    cropRecs += retreader.ExecuteInsertAll(cropYears);
                    retreader.Dispose();
                }
                catch (Exception ex)
                {
                    string errorMessage = ex.Message;
                    ErrorLog.Add("Failure : " + procedureName + "-" + errorMessage); 
                    Log.WriteEntry(errorMessage + ":" + ex.StackTrace, LogVerbosity, Log.Error);
                    // A failed crop year insert counts as zero rows, even if some rows reached the
                    // database before the exception.
                    cropRecs = 0;
                }
            }
            int Rrecs = 0;
            if (R2Results.Count > 0)
            {
                try
                {
                    ModelResultsR2.Reader retreader = new ModelResultsR2.Reader(V2_DataSource);
                    Rrecs = retreader.ExecuteInsertAll(R2Results);
                    retreader.Dispose();
                }
                catch (Exception ex)
                {
                    string errorMessage = ex.Message;
                    ErrorLog.Add("Failure : " + procedureName + "-" + errorMessage); 
                    Log.WriteEntry(errorMessage + ":" + ex.StackTrace, LogVerbosity, Log.Error);
                    Rrecs = 0;
                }
                // Rrecs is added to the total only inside this branch; an empty result list adds
                // nothing.
                cropRecs += Rrecs;
            }
            // Each result table is expected to have one row per FF2 season; for example 10 seasons
            // with 2 orphans and 8 rows inserted logs FF2 recs=10, V2 recs=8, orphans=2. An empty
            // list also logs, with V2 recs=0.
            if (FF2Seasons.Count != Rrecs)
            {
                ErrorLog.Add("\tModelResultsR2: FF2 recs=" + FF2Seasons.Count + ";  V2 recs=" + Rrecs + ";  orphans=" + orphans);  
            }
            // Rrecs is reset before each table so a count from one table never leaks into the next
            // comparison.
            Rrecs = 0;
            if (PIResults.Count > 0)
            {
                try
                {
                    ModelResultsPI.Reader retreader = new ModelResultsPI.Reader(V2_DataSource);
                    Rrecs = retreader.ExecuteInsertAll(PIResults);
                    retreader.Dispose();
                }
                catch (Exception ex)
                {
                    string errorMessage = ex.Message;
                    ErrorLog.Add("Failure : " + procedureName + "-" + errorMessage); 
                    Log.WriteEntry(errorMessage + ":" + ex.StackTrace, LogVerbosity, Log.Error);
                    Rrecs = 0;
                }
                cropRecs += Rrecs;
            }
            if (FF2Seasons.Count != Rrecs)
            {
                ErrorLog.Add("\tModelResultsPI: FF2 recs=" + FF2Seasons.Count + ";  V2 recs=" + Rrecs + ";  orphans=" + orphans); 
            }
            Rrecs = 0;
            if (NMResults.Count > 0)
            {
                try
                {
                    ModelResultsNM.Reader retreader = new ModelResultsNM.Reader(V2_DataSource);
                    Rrecs = retreader.ExecuteInsertAll(NMResults);
                    retreader.Dispose();
                }
                catch (Exception ex)
                {
                    string errorMessage = ex.Message;
                    ErrorLog.Add("Failure : " + procedureName + "-" + errorMessage); 
                    Log.WriteEntry(errorMessage + ":" + ex.StackTrace, LogVerbosity, Log.Error);
                    Rrecs = 0;
                }
                cropRecs += Rrecs;
            }
            if (FF2Seasons.Count != Rrecs)
            {
                ErrorLog.Add("\tModelResultsNM: FF2 recs=" + FF2Seasons.Count + ";  V2 recs=" + Rrecs + ";  orphans=" + orphans); 
            }
            Rrecs = 0;
            // LR and Compliance inserts add to the total but, unlike R2, PI and NM, are not
            // compared with the season count.
            if (LRResults.Count > 0)
            {
                try
                {
                    ModelResultsLR.Reader retreader = new ModelResultsLR.Reader(V2_DataSource);
                    Rrecs = retreader.ExecuteInsertAll(LRResults);
                    retreader.Dispose();
                }
                catch (Exception ex)
                {
                    string errorMessage = ex.Message;
                    // The failure text carries an LR tag, so it can be told apart from the other
                    // result tables in ErrorLog.
                    ErrorLog.Add("Failure LR: " + procedureName + "-" + errorMessage); 
                    Log.WriteEntry(errorMessage + ":" + ex.StackTrace, LogVerbosity, Log.Error);
                    Rrecs = 0;
                }
                cropRecs += Rrecs;
            }
            Rrecs = 0;
            if (ComplianceResults.Count > 0)
            {
                try
                {
                    ModelResultsCompliance.Reader retreader = new ModelResultsCompliance.Reader(V2_DataSource);
                    Rrecs = retreader.ExecuteInsertAll(ComplianceResults);
                    retreader.Dispose();
                }
                catch (Exception ex)
                {
                    string errorMessage = ex.Message;
                    // The failure text carries a Compliance tag for the same purpose.
                    ErrorLog.Add("Failure Compliance: " + procedureName + "-" + errorMessage); 
                    Log.WriteEntry(errorMessage + ":" + ex.StackTrace, LogVerbosity, Log.Error);
                    Rrecs = 0;
                }
                cropRecs += Rrecs;
            }
            // Each working list is emptied and released before returning; the return value is the
            // only result the caller gets.
            FF2Seasons.Clear();
            FF2Seasons = null;
            FF2SoilTests.Clear();
            FF2SoilTests = null;
            cropYears.Clear();
            cropYears = null;
            PIResults.Clear();
            PIResults = null;
            R2Results.Clear();
            R2Results = null;
            NMResults.Clear();
            NMResults = null;
            LRResults.Clear();
            LRResults = null;
            ComplianceResults.Clear();
            ComplianceResults = null;
            return cropRecs;            
        }

        // Animal Units
        int getAnimalUnits(string FF2_DataSource, string V2_DataSource, string sqlWhere)
        {
            // Label used in every ErrorLog failure line written by this method.
            string procedureName = "getAnimalUnits";
            List<SnapAnimalUnits> FF2Data;
            try
            {
                SnapAnimalUnits.Reader ret = new SnapAnimalUnits.Reader(FF2_DataSource);
                ret.ExecuteCreateTable();
                FF2Data = ret.Execute(sqlWhere);
                ret.Dispose();
            }
            catch (Exception ex)
            {
                // A failed read gives an empty list, so the rest of the method runs and inserts
                // nothing.
                FF2Data = new List<SnapAnimalUnits>();
                string errorMessage = ex.Message;
                ErrorLog.Add("Failure : " + procedureName + "-" + errorMessage); 
                Log.WriteEntry(errorMessage + ":" + ex.StackTrace, LogVerbosity, Log.Error);
            }

            List<AnimalUnits> Data = new List<AnimalUnits>();
            int orphans = 0;
            int Rrecs;
            // Records are sorted by plan year before verifyCropYear can change that year.
            FF2Data = FF2Data.OrderBy(Item => Item.planYear).ToList();
            foreach (SnapAnimalUnits record in FF2Data)
            {
                // The animal type serves as the record label in repair messages, since these
                // records have no field ID.
                record.clientId = replaceGuid("AnimalUnits :", record.animalType, " has a bad client ID ", record.clientId, snapClientIDs, V2clientIDs);
                record.farmId = replaceGuid("AnimalUnits :", record.animalType, " has a bad farm ID ", record.farmId, snapFarmIDs, V2farmIDs);
                record.planYear = verifyCropYear("AnimalUnits :", record.animalType, " has a bad Crop Year ", record.planYear);

                if (record.clientId.Equals(new Guid().ToString()))
                {
                    orphans++;
                    continue;
                }
                if (record.farmId.Equals(new Guid().ToString()))
                {
                    orphans++;
                    continue;
                }
                else if (record.planYear < 0)
                {
                    orphans++; 
                    continue;
                }
            }
            {
                FF2TOSQLite.XRef.xref_AnimalUnits xref = new FF2TOSQLite.XRef.xref_AnimalUnits();
                xref.GetInsertObjList(FF2Data, out Data);
                xref.Dispose();
            }
            Rrecs = 0;
            if (Data.Count > 0)
            {
                try
                {
                    // A failed insert counts as zero rows, which then shows up as a mismatch in
                    // the count check below.
                    AnimalUnits.Reader retreader = new AnimalUnits.Reader(V2_DataSource);
                    Rrecs = retreader.ExecuteInsertAll(Data);
                    retreader.Dispose();
                }
                catch (Exception ex)
                {
                    string errorMessage = ex.Message;
                    ErrorLog.Add("Failure : " + procedureName + "-" + errorMessage); 
                    Log.WriteEntry(errorMessage + ":" + ex.StackTrace, LogVerbosity, Log.Error);
                    Rrecs = 0;
                }
            }
            // The comparison is against the number of FF2 rows read, so any orphan or failed
            // insert produces a log line that includes the orphan count.
            if (FF2Data.Count != Rrecs)
            {
                ErrorLog.Add("\tSnapAnimalUnits: FF2 recs=" + FF2Data.Count + ";  V2 recs=" + Rrecs + ";  orphans=" + orphans);  
            }
            FF2Data.Clear();
            FF2Data = null;
            Data.Clear();
            Data = null;
            // Returns only the number of animal unit rows inserted.
            return Rrecs;
        }

        // Manure Spreader, Pit
        int getManureCollected(string FF2_DataSource, string V2_DataSource, string sqlWhere)
        {
            // Label used in every ErrorLog failure line written by this method.
            string procedureName = "getManureCollected";
            List<SnapManureCollected> FF2Data;
            try
            {
                SnapManureCollected.Reader ret = new SnapManureCollected.Reader(FF2_DataSource);
                ret.ExecuteCreateTable();
                FF2Data = ret.Execute(sqlWhere);
                ret.Dispose();
            }
            catch (Exception ex)
            {
                // A failed read gives an empty list, so no pit or spreader rows are inserted.
                FF2Data = new List<SnapManureCollected>();
                string errorMessage = ex.Message;
                ErrorLog.Add("Failure : " + procedureName + "-" + errorMessage); 
                Log.WriteEntry(errorMessage + ":" + ex.StackTrace, LogVerbosity, Log.Error);
            }
            List<PitNames> pn = new List<PitNames>();
            List<PitSources> ps = new List<PitSources>();
            List<SpreaderNames> sn = new List<SpreaderNames>();
            List<SpreaderSources> ss = new List<SpreaderSources>();
            int orphans = 0;
            int Rrecs;
            // Records are sorted by plan year before verifyCropYear can change it.
            FF2Data = FF2Data.OrderBy(Item => Item.PlanYear).ToList();
            foreach (SnapManureCollected record in FF2Data)
            {
                // The name is passed through Wordify first, so the saved name and every message
                // label below use the converted form.
                record.Name = Wordify(record.Name);
                // Fix Bad Guids
                record.ClientID = replaceGuid("ManureCollected :", record.Name, " has a bad client ID ", record.ClientID, snapClientIDs, V2clientIDs);
                record.FarmID = replaceGuid("ManureCollected :", record.Name, " has a bad farm ID ", record.FarmID, snapFarmIDs, V2farmIDs);
                // The record's own ID is checked through verifyGuid rather than replaceGuid, since
                // there is no snap or V2 ID list to map it against.
                record.ID = verifyGuid("ManureCollected :", record.Name, " has a bad farm ID ", record.ID);
                record.PlanYear = verifyCropYear("ManureCollected :", record.Name, " has a bad Crop Year ", record.PlanYear);

                if (record.ClientID.Equals(new Guid().ToString()))
                {
                    orphans++;
                    continue;
                }
                if (record.FarmID.Equals(new Guid().ToString()))
                {
                    orphans++;
                    continue;
                }
                // A default-Guid record ID counts as an orphan like a missing client or farm; a
                // negative plan year does too.
                if (record.ID.Equals(new Guid().ToString()))
                {
                    orphans++;
                    continue;
                }
                else if (record.PlanYear < 0)
                {
                    orphans++;
                    continue;
                }
            }
            // Orphans are reported here only; the per-table checks below do not include an orphan
            // figure.
            if (orphans > 0)
            {
                ErrorLog.Add("\tSnapManureCollected: FF2 recs=" + FF2Data.Count + ";  orphans=" + orphans);  
            }
            {
                FF2TOSQLite.XRef.xref_ManureCollected xref = new FF2TOSQLite.XRef.xref_ManureCollected();
                // One FF2 list is split by the xref into four V2 lists: pit names, pit sources,
                // spreader names and spreader sources.
                xref.GetInsertObjList(FF2Data, out pn, out ps, out sn, out ss);
                xref.Dispose();
            }
            // pnRecs collects the inserted rows of all four tables and is what the method returns.
            int pnRecs = 0;
            Rrecs = 0;
            if (pn.Count > 0)
            {
                try
                {
                    PitNames.Reader retreader = new PitNames.Reader(V2_DataSource);
                    Rrecs = retreader.ExecuteInsertAll(pn);
                    retreader.Dispose();
                }
                catch (Exception ex)
                {
                    string errorMessage = ex.Message;
                    ErrorLog.Add("Failure : " + procedureName + "-" + errorMessage);
                    Log.WriteEntry(errorMessage + ":" + ex.StackTrace, LogVerbosity, Log.Error);
                    Rrecs = 0;
                }
                pnRecs += Rrecs;
            }
            // Each table is compared with its own converted list, not with the FF2 row count,
            // because one FF2 record can produce rows in several tables.
            if (pn.Count != Rrecs)
            {
                ErrorLog.Add("\tPitNames: FF2 recs=" + pn.Count + ";  V2 recs=" + pnRecs);  
            }
            Rrecs = 0;
            if (ps.Count > 0)
            {
                try
                {
                    PitSources.Reader retreader = new PitSources.Reader(V2_DataSource);
                    Rrecs = retreader.ExecuteInsertAll(ps);
                    retreader.Dispose();
                }
                catch (Exception ex)
                {
                    string errorMessage = ex.Message;
                    ErrorLog.Add("Failure : " + procedureName + "-" + errorMessage); 
                    Log.WriteEntry(errorMessage + ":" + ex.StackTrace, LogVerbosity, Log.Error);
                    Rrecs = 0;
                }
                pnRecs += Rrecs;
            }
            if (ps.Count != Rrecs)
            {
                ErrorLog.Add("\tPitSources: FF2 recs=" + ps.Count + ";  V2 recs=" + Rrecs);  
            }
            // The same insert, count and compare pattern repeats for spreader names and sources; a
            // failure in one table does not stop the others.
            Rrecs = 0;
            if (sn.Count > 0)
            {
                try
                {
                    SpreaderNames.Reader retreader = new SpreaderNames.Reader(V2_DataSource);
                    Rrecs = retreader.ExecuteInsertAll(sn);
                    retreader.Dispose();
                }
                catch (Exception ex)
                {
                    string errorMessage = ex.Message;
                    ErrorLog.Add("Failure : " + procedureName + "-" + errorMessage); 
                    Log.WriteEntry(errorMessage + ":" + ex.StackTrace, LogVerbosity, Log.Error);
                    Rrecs = 0;
                }
                pnRecs += Rrecs;
            }
            if (sn.Count != Rrecs)
            {
                ErrorLog.Add("\tSpreaderNames: FF2 recs=" + sn.Count + ";  V2 recs=" + Rrecs);  
            }
            Rrecs = 0;
            if (ss.Count > 0)
            {
                try
                {
                    SpreaderSources.Reader retreader = new SpreaderSources.Reader(V2_DataSource);
                    Rrecs = retreader.ExecuteInsertAll(ss);
                    retreader.Dispose();
                }
                catch (Exception ex)
                {
                    string errorMessage = ex.Message;
                    ErrorLog.Add("Failure : " + procedureName + "-" + errorMessage); 
                    Log.WriteEntry(errorMessage + ":" + ex.StackTrace, LogVerbosity, Log.Error);
                    Rrecs = 0;
                }
                pnRecs += Rrecs;
            }
            if (ss.Count != Rrecs)
            {
                ErrorLog.Add("\tSpreaderSources: FF2 recs=" + ss.Count + ";  V2 recs=" + Rrecs);
            }
            // Working lists are emptied and released before the combined row count is returned.
            FF2Data.Clear();
            FF2Data = null;
            pn.Clear();
            pn = null;
            ps.Clear();
            ps = null;
            sn.Clear();
            sn = null;
            ss.Clear();
            ss = null;
            return pnRecs;
        }
    }
}

/*
 * Reads rotations, rotation years, rotation applications and crop years from the in-memory lists
 * in DataAccess.Data. It filters, de-duplicates and sorts them for callers, and most methods first
 * pass farmID through getFarmID. verifyRotations checks that each rotation's RotationData rows run
 * 1..n with one row per year. When repair is on, it renumbers the rows, saves them through
 * UpdateData, and deletes rows past year 8. getRotationsList always runs that repair on the list
 * it returns. The abbreviation methods go from field to field plan to crop years, then to lookup
 * abbreviations joined with "-".
 */
using SnapPlus.DejaDAL;
using SnapPlus.Logging;
using System;
using System.Collections.Generic;
using System.Linq;
using SnapPlus.Logging;

namespace SnapPlus
{
    public partial class GetData : SnapPlus.Abstract.AbstractSnapPlus
    {
        //**************** START ROTATIONS *******
        public String verifyRotations(String module, Boolean fix, List<Rotations> theList = null)
        {
            // Stays empty when no rotation has a finding, so callers can test the result for an
            // empty string.
            string errMsg = "";

            // Only used for getRotationDataList, which matches rows on rotation ID alone.
            Guid farmID = getFarmID(); //n/a

            // Shared by every rotation in the list and never cleared. Once any rotation has a
            // finding, the repair block below also runs for every rotation after it.
            List<string> messages = new List<string>();

            // Also shared across rotations: a missing year recorded in one rotation can change the
            // wording of a duplicate year found later, even in a later rotation.
            int lastMissingYear = -1;

            // With no list given, every non-system, named rotation of any farm is checked, keeping
            // the first row for each name and sorting by name.
            if (theList == null || theList.Count == 0)
            {
                theList = DataAccess.Data.RotationsList.FindAll(f => (!f.IsSystem)&&(!string.IsNullOrWhiteSpace(f.Name))).GroupBy(g => g.Name).Select(g => g.First()).OrderBy(o => o.Name).ToList();
            }

            foreach (Rotations rotation in theList)
            {
                //might have duplicates or year gaps or out of bounds
                string rotName = rotation.Name;
                List<RotationData> rdsToDelete = new List<RotationData>();
                // Sorted by RotYear so that, during repair, a row's position in this list becomes
                // its new year.
                List<RotationData> rds = getRotationDataList(farmID, rotation.ID).OrderBy(o => o.RotYear).ToList();
                // The expected years are 1..row count. For example, rows with years 1, 3, 3 give a
                // count of 3, so year 2 is missing and year 3 is duplicated.
                int lastYear = rds.Count;
                string msg = "";
                for (int yearSeq = 1; yearSeq <= lastYear; yearSeq++)
                {
                    string prefix = "Rotation: '" + rotName + "' ";
                    List<RotationData> results = rds.FindAll(d => d.RotYear.Equals(yearSeq));
                    // Only years with zero rows or with more than one row produce text; a year
                    // with exactly one row is silent.
                    if (!results.Count.Equals(1))
                    {
                        // The first finding for a rotation gets the "Rotation: 'name' " prefix,
                        // and later findings are joined to it with " and ".
                        if (!msg.StartsWith(prefix))
                        {
                            msg = prefix + msg;
                        }
                        else
                        {
                            msg += " and ";
                        }
                        // A year above 8 is reported as out of range only when its row count is
                        // not 1. A single row in year 9 adds no text here, but repair would still
                        // queue it for deletion.
                        if (yearSeq > 8)
                        {
                            msg += "has an out of range rotation year " + yearSeq;
                        }
                        else if (results.Count == 0)
                        {
                            lastMissingYear = yearSeq;
                            msg += "is missing rotation year " + yearSeq;
                        }
                        else//GT 1
                        {
                            msg += "has multiple rows for rotation year " + yearSeq;
                            // Past tense applies to the whole text so far. Tracing rows 1, 3, 3:
                            // year 2 sets lastMissingYear to 2, then year 3 turns "and has
                            // multiple rows" into "and had multiple rows".
                            if (lastMissingYear > 0)//check for a following consecutive bad year?
                            {
                                msg = msg.Replace(" has ", " had ");
                                lastMissingYear = -1;
                            }
                        }
                        if (!string.IsNullOrWhiteSpace(msg))
                        {
                            // msg is not cleared between years, so each entry holds every finding
                            // so far for this rotation. In the trace above, the second entry
                            // repeats the missing-year-2 text before the year-3 text.
                            messages.Add(msg + ".");
                        }
                    }
                }
                // Runs only if fix is true and some message exists from this or any earlier
                // rotation.
                if (fix && messages.Count > 0)
                {
                    // Renumbers by sorted position: rows 1, 3, 3 become 1, 2, 3. Positions 9 and
                    // beyond get years above 8 and are queued for deletion.
                    for (int yearSeq = 1; yearSeq <= lastYear; yearSeq++)
                    {
                        int index = yearSeq - 1; //we are zero-based, so need to adjust to search index
                        // The index stays within range because yearSeq never exceeds rds.Count.
                        RotationData rdToFix = rds[index];
                        rdToFix.RotYear = yearSeq;
                        if (yearSeq > 8)
                        {
                            rdsToDelete.Add(rdToFix);
                        }
                    }
                    // The renumbered years are saved before any rows are deleted.
                    UpdateData.Data.SaveToDatabase(typeof(RotationData));
                }
                // rdsToDelete is filled only inside the repair block, so nothing is deleted when
                // fix is false.
                if (rdsToDelete.Count > 0)
                {
                    // Each row is deleted with a false flag, then one Save of the RotationData
                    // list follows.
                    rdsToDelete.ForEach(r => UpdateData.Data.DeleteFromDatabase(r, false));
                    DataAccess.Data.Save(typeof(RotationData), false);
                }
            }

            if (messages.Count > 0)
            {
                errMsg = "";
                foreach (string msg in messages)
                {
                    // Each message ends with CRLF, and the joined text is logged once as a warning
                    // under the caller's module name.
                    errMsg += msg + "\r\n";                
                }
                Syslog.Log.WriteEntry(errMsg, module, Syslog.Log.Warning);
            }
            return errMsg;
        }

        public List<Rotations> getRotationsList(Guid farmID, String module, Boolean fix, out String errMsg)
        {
            errMsg = "";
            // getFarmID may replace the given farm ID, and the filter below uses the result.
            farmID = getFarmID(farmID); //n/a
            // Keeps this farm's non-system, named rotations with a real ID: one per name (the
            // first met), sorted by name.
            List<Rotations> lst = DataAccess.Data.RotationsList.FindAll(f => (f.farmID.Equals(farmID)) && (!f.ID.Equals(Guid.Empty)) && (!f.IsSystem) && (!string.IsNullOrWhiteSpace(f.Name))).GroupBy(g => g.Name).Select(g => g.First()).OrderBy(o => o.Name).ToList();
            // Repair is always on here, so reading this list can renumber and delete RotationData
            // rows. If lst is empty, verifyRotations checks every farm's rotations instead.
            errMsg = verifyRotations(module, true, lst);
            return lst;
        }

        public List<string> getRotationsNamesList(Guid farmID)
        {
            farmID = getFarmID(farmID); //n/a
            List<string> namesLst = new List<string>();
            // Same filter and de-duplication as getRotationsList, but with no verification or
            // repair.
            List<Rotations> lst = DataAccess.Data.RotationsList.FindAll(f => (f.farmID.Equals(farmID)) && (!f.ID.Equals(Guid.Empty)) && (!f.IsSystem) && (!string.IsNullOrWhiteSpace(f.Name))).GroupBy(g => g.Name).Select(g => g.First()).OrderBy(o => o.Name).ToList();
            foreach (Rotations r in lst)
            {
                namesLst.Add(r.Name);
            }
            return namesLst;
        }

        /// <summary>
        /// Scans applications of every rotation and farm, keeping each source ID once in first-seen
        /// order.
        /// </summary>
        public List<Guid> GetRotationSources(out bool isManure, out bool isFertilizer)
        {
            isManure = false;
            isFertilizer = false;
            List<Guid> pkdSources = new List<Guid>();
            foreach (RotationApps rotApp in DataAccess.Data.RotationAppsList)
            {
                if (pkdSources.IndexOf(rotApp.sourceID) < 0)
                {
                    pkdSources.Add(rotApp.sourceID);
                }
                // The match is case-insensitive through ToUpper. Any class containing "MAN" or
                // "GRAZ" sets isManure, and "FERT" sets isFertilizer; one class can set both.
                string src = rotApp.SourceClass.ToUpper();
                if (src.Contains("MAN") || src.Contains("GRAZ"))
                {
                    isManure = true;
                }
                if (src.Contains("FERT"))
                {
                    isFertilizer = true;
                }
            }
            return pkdSources;
        }

        public Rotations getRotationOrSystem(Guid farmID, string name)
        {
            farmID = getFarmID(farmID); //n/a
            Rotations res = null;
            try
            {
                // Matches system and non-system rotations alike, ignores case, and does not filter
                // by farm. Returns null when nothing matches.
                res = DataAccess.Data.RotationsList.Find(r => r.Name.Equals(name, StringComparison.OrdinalIgnoreCase));
            }
            catch (Exception ex)
            {
                String msg = ex.Message;
                Syslog.Log.WriteEntry(msg, className + "getRotationOrSystem()", Syslog.Log.Error);
            }
            return res;
        }

        public List<string> getSystemNames(Guid farmID)
        {
            {
                farmID = getFarmID(farmID); //n/a
                List<string> res = new List<string>();
                // Names of system rotations from every farm, sorted, with duplicates kept.
                foreach (Rotations r in DataAccess.Data.RotationsList)
                {
                    if (r.IsSystem)
                    {
                        res.Add(r.Name);
                    }
                }
                res.Sort();
                return res;
            }
        }

        public Rotations getSystem(Guid farmID, string name)
        {
            farmID = getFarmID(farmID); //n/a
            // Case-insensitive match restricted to system rotations of any farm; returns null when
            // none match.
            return DataAccess.Data.RotationsList.Find(r => (r.Name.Equals(name, StringComparison.OrdinalIgnoreCase)) && (r.IsSystem));
        }

        //All rotation systems, any farm
        public List<Rotations> getSystemsList()
        {
            // Skips empty IDs and blank names, and keeps the first system rotation per name,
            // sorted by name.
            return DataAccess.Data.RotationsList.FindAll(f => (!f.ID.Equals(Guid.Empty)) && (f.IsSystem) && (!string.IsNullOrWhiteSpace(f.Name))).GroupBy(g => g.Name).Select(g => g.First()).OrderBy(o => o.Name).ToList();
        }

        public List<string> getSystemsNamesList(Guid farmID)
        {
            farmID = getFarmID(farmID); //n/a
            List<string> namesLst = new List<string>();
            // Unlike getSystemsList, this keeps only system rotations whose farmID matches.
            List<Rotations> lst = DataAccess.Data.RotationsList.FindAll(f => (f.farmID.Equals(farmID)) && (!f.ID.Equals(Guid.Empty)) && (f.IsSystem) && (!string.IsNullOrWhiteSpace(f.Name))).GroupBy(g => g.Name).Select(g => g.First()).OrderBy(o => o.Name).ToList();
            foreach (Rotations r in lst)
            {
                namesLst.Add(r.Name);
            }
            return namesLst;
        }

        //********************************* END ROTATIONS **************************



        public List<RotationData> getRotationDataList(Guid farmID, Guid rotationID)
        {
            farmID = getFarmID(farmID);
            List<RotationData> lst = new List<RotationData>();
            try
            {

                // Matches on rotation ID only and sorts by RotYear; on an exception it logs and
                // returns an empty list.
                lst = DataAccess.Data.RotationDataList.FindAll((RotationData Item) => Item.rotationID.Equals(rotationID)).OrderBy(o => o.RotYear).ToList();
            }
            catch (Exception ex)
            {
                string msg = ex.Message;
                Syslog.Log.WriteEntry(msg, className + "getRotationDataList()", Syslog.Log.Error);
            }
            return lst;
        }

        public RotationApps getRotationApp(Guid farmID, Guid rotationID, Guid rotyearID)
        {
            farmID = getFarmID(farmID);
            // Returns the first application for that rotation and year, or null.
            return DataAccess.Data.RotationAppsList.Find(f => (f.rotationID.Equals(rotationID)) && (f.rotYearID.Equals(rotyearID)));
        }

        public RotationApps getRotationAppByID(Guid farmID, Guid ID)
        {
            farmID = getFarmID(farmID);
            return DataAccess.Data.RotationAppsList.Find(f => f.ID.Equals(ID));
        }

        public List<RotationApps> getRotationAppsByRotID(Guid farmID, Guid rotationID)
        {
            farmID = getFarmID(farmID);
            return DataAccess.Data.RotationAppsList.FindAll((RotationApps Item) => Item.rotationID.Equals(rotationID));
        }

        public List<RotationApps> getRotationAppsList(Guid farmID, Guid rotYearID)
        {
            farmID = getFarmID(farmID);
            // Works on a copy of the list. Guid.Empty for rotYearID means no filter, returning
            // every application.
            List<RotationApps> lst = DataAccess.Data.RotationAppsList.ToList();
            if (!rotYearID.Equals(Guid.Empty))
            {
                lst = lst.FindAll((RotationApps Item) => Item.rotYearID.Equals(rotYearID));
            }
            return lst;
        }

        public List<RotationApps> getRotationAppsList(Guid farmID, Guid rotationID, Guid rotYearID)
        {
            farmID = getFarmID(farmID);
            // All results share one rotYearID, so the sort keeps their list order.
            return DataAccess.Data.RotationAppsList.FindAll(f => (f.rotationID.Equals(rotationID)) && (f.rotYearID.Equals(rotYearID))).OrderBy(o => o.rotYearID).ToList();
        }

        public List<RotationApps> getRotationAppsBySourceID(Guid farmID, Guid sourceID)
        {
            farmID = getFarmID(farmID);
            // Sorting by the rotYearID Guid groups rows of the same year but does not put years in
            // calendar order.
            return DataAccess.Data.RotationAppsList.FindAll(f => f.sourceID.Equals(sourceID)).OrderBy(o => o.rotYearID).ToList();
        }
        public List<RotationApps> getRotationAppsBySourceName(Guid farmID, string sourceName)
        {
            farmID = getFarmID(farmID);
            // The source name match is exact and case-sensitive.
            return DataAccess.Data.RotationAppsList.FindAll(f => f.sourceName.Equals(sourceName)).OrderBy(o => o.rotYearID).ToList();
        }

        /// <summary>
        /// Looks up the crops for the field's rotation years and returns the abbreviation
        /// </summary>
        /// <returns>The crop abbreviation, e.g. "Gr", "AL", "SWg"</returns>
        public string getRotationCropAbbrev(Guid farmID, Guid fieldID)
        {
            string abbreviation = "";
            farmID = getFarmID(farmID);
            Fields field = getFieldByID(farmID, fieldID);
            // A missing field, or one with an empty ID, yields an empty string.
            if (field == null || field.ID.Equals(Guid.Empty)) return abbreviation;
            FieldPlans planRow = getFieldPlans(farmID, fieldID);
            // An empty plan ID means the field has no plan, so there is no range to read.
            if (planRow.ID.Equals(Guid.Empty)) return abbreviation;
            int startYear = planRow.StartYear;
            // The range is inclusive: a start of 2020 with a rotation length of 4 covers 2020
            // through 2023.
            int lastYear = startYear + planRow.RotationLength - 1;
            return getRotationCropAbbrev(farmID, fieldID, startYear, lastYear);
        }

        public string getRotationCropAbbrev(Guid farmID, Guid fieldID, int startYear, int lastYear)
        {
            string abbreviation = "";
            farmID = getFarmID(farmID);
            if (getFieldByID(farmID, fieldID).ID.Equals(Guid.Empty)) return abbreviation;

            List<CropYears> lstCropYears = getCropYears(farmID, fieldID, startYear, lastYear);

            // Joins in the order getCropYears returns. For example, two years whose crops look up
            // to "Gr" and "AL" give "Gr-AL", and no crop years give "".
            foreach (CropYears theCropYear in lstCropYears)
            {
                string strThisAbbrev = GetLookup.Data.getCropAbbrev(theCropYear.CropName);
                if (abbreviation.Length > 0)
                {
                    abbreviation += "-";
                }
                abbreviation += strThisAbbrev;
            }
            return abbreviation;
        }

        /// <summary>
        /// Looks up the tillage for the field's rotation years and returns the abbreviation
        /// </summary>
        /// <returns>The tillage abbreviations joined with "-"</returns>
        public string getRotationTillageAbbrev(Guid farmID, Guid fieldID)
        {
            string abbreviation = "";
            farmID = getFarmID(farmID);
            if (getFieldByID(farmID, fieldID).ID.Equals(Guid.Empty)) return abbreviation;
            FieldPlans planRow = getFieldPlans(farmID, fieldID);
            if (planRow.ID.Equals(Guid.Empty)) return abbreviation;
            int startYear = planRow.StartYear;
            // Uses the same inclusive year range as the crop abbreviation.
            int lastYear = startYear + planRow.RotationLength - 1;

            string strThisTillageAbbrev;
            List<CropYears> lstCropYears = getCropYears(farmID, fieldID, startYear, lastYear);

            // Each crop year's Tillage value is looked up and joined with "-", in the same way as
            // the crop abbreviations.
            foreach (CropYears theCropYear in lstCropYears)
            {
                strThisTillageAbbrev = GetLookup.Data.getCropData_TillageAbbr(theCropYear.Tillage);
                if (abbreviation.Length > 0)
                {
                    abbreviation += "-";
                }
                abbreviation += strThisTillageAbbrev;
            }
            return abbreviation;
        }
        
        public bool isActualYield(CropYears dbCropYear, out bool IsActual)
        {
            bool foundError = false;
            // The return value reports whether yield goals could not be read; IsActual is the
            // yield result itself.
            IsActual = false; //Assume typical

            // For a non-CAFO farm this returns false (no error), with IsActual false.
            if (!getCurrentFarm().IsCafo)
            {
                return IsActual;
            }
            else
            {
                double minXX = 0d; //dummy var
                double goalLow = 0d;
                double goalHigh = 0d;
                //check if cropyear is valid for CAFO checks
                if (dbCropYear.CropYear >= 2018 && dbCropYear.CropYear <= DateTime.Now.Year)
                {
                    // Crop years outside 2018 through the current year skip the check and return
                    // false with IsActual false.
                    foundError = true; //not found
                    //Single vs pasture vs double crop approach
                    if (Utility.Parsers.Data.GetYieldValues(dbCropYear.YieldGoal, 1, out minXX, out goalLow, out goalHigh))
                    {
                        foundError = false; //found
                                           //It is CAFO, so crop yield has a low and high goal value
                                           //Check that current rotation actual yield is within range
                        IsActual = Utility.SnapMath.isBetween(dbCropYear.Crop1Yield, goalLow, goalHigh);
                        //Also check for events like dbCropYears.Crop2Yield
                        if (Utility.Parsers.Data.GetYieldValues(dbCropYear.YieldGoal, 2, out minXX, out goalLow, out goalHigh))
                        {
                            // A second crop's range is checked only when goal values for crop 2
                            // parse, and then both yields must be in range.
                            IsActual &= Utility.SnapMath.isBetween(dbCropYear.Crop2Yield, goalLow, goalHigh);
                        }
                    }
                }
            }
            return foundError;
        }


       

        public CropYears getSoilTestCropYear(SoilTests theTest)
        {
            // Returns the first crop year on the test's farm that points at this soil test, or
            // null.
            return DataAccess.Data.CropYearsList.Find((CropYears f) => (f.farmID.Equals(theTest.farmID)) && (f.soilTestID.Equals(theTest.ID)));
        }

        //This is public because when the soil test is edited, either in a main screen or popup,
        //we need to locate the associated Crop Year to make sure about banding to update capillary status.
        public List<CropYears> getCropYearsBySoilTest(Guid farmID, Guid soilTestID)
        {
            string module = "getCropYears()";
            farmID = getFarmID(farmID);
            List<CropYears> tb = new List<CropYears>();
            try
            {
                tb = DataAccess.Data.CropYearsList.FindAll(
                (CropYears Item) => (Item.farmID.Equals(farmID)) && (Item.soilTestID.Equals(soilTestID))).OrderBy(o => o.CropYear).ToList();
            }
            catch (Exception ex)
            {
                string msg = ex.Message;
                // The log entry is labelled "getCropYears()", not with this method's name.
                Syslog.Log.WriteEntry(msg, className + module, Syslog.Log.Error);
            }
            return tb;
        }

        public List<CropYears> getCropYearsMissingTestDate()
        {
            // Covers every farm, and selects rows with no soil test ID or with a date that fails
            // IsValidSoilTestDate.
            return DataAccess.Data.CropYearsList.ToList().FindAll(s => s.soilTestID.Equals(Guid.Empty) || !IsValidSoilTestDate(s.soilTestDate));
        }

        public bool IsValidSoilTestDate(string soilTestDate)
        {
            DateTime firstAllowedTestDate = new DateTime(1981, 1, 1);
            string date0 = firstAllowedTestDate.ToString("yyyy-MM-dd");

            DateTime lastAllowedTestDate = new DateTime(2100, 1, 1);
            string date1 = lastAllowedTestDate.ToString("yyyy-MM-dd");

            // Compares text, not parsed dates, so it expects year-first "yyyy-MM-dd" strings.
            // "2015-06-01" passes, while "1980-12-31" and "2100-01-01" fail, as do blank strings
            // and "None".
            return (!string.IsNullOrWhiteSpace(soilTestDate) && !soilTestDate.Equals("None", StringComparison.OrdinalIgnoreCase) &&
                string.Compare(soilTestDate, "1981-01-01") >= 0) && !(string.Compare(soilTestDate, "2099-12-31") > 0);
        }

        public List<CropYears> getCropYears()
        {
            // Active crop years from every farm.
            return DataAccess.Data.CropYearsList.FindAll((CropYears f) => f.IsActive);
        }

        public CropYears getCropYear(Guid farmID, Guid fieldID, int cropYear)
        {
            string module = "getCropYear";
            farmID = getFarmID(farmID);
            // If no row is found or the search throws, a placeholder with ID Guid.Empty and the
            // resolved farmID is returned, so callers test the ID instead of checking for null.
            CropYears theRow = new CropYears();
            theRow.ID = Guid.Empty;
            theRow.farmID = farmID;
            try
            {
                // Matches field and year only; the farm is not part of the match.
                CropYears cy = DataAccess.Data.CropYearsList.Find((CropYears Item) => (Item.fieldID.Equals(fieldID)) && (Item.CropYear.Equals(cropYear)));
                if (cy != null)
                {
                    theRow = cy;
                }

            }
            catch (Exception ex)
            {
                string msg = ex.Message;
                Syslog.Log.WriteEntry(msg, className + module, Syslog.Log.Error);
            }
            return theRow;
        }

        /// <summary>
        /// Get the crop year row for the indicated cropyear ID
        /// </summary>
        /// <param name="farmID">Currently unused</param>
        /// <param name="cropYearID">Unique crop year GUID</param>
        /// <returns></returns>
        public CropYears getCropYearByID(Guid farmID, Guid cropYearID)
        {
            string module = "getCropYearByID";
            farmID = getFarmID(farmID);
            // Same placeholder rule as getCropYear: an empty ID means not found.
            CropYears theRow = new CropYears();
            theRow.ID = Guid.Empty;
            theRow.farmID = farmID;
            try
            {
                CropYears cy = DataAccess.Data.CropYearsList.Find((CropYears Item) => (Item.ID.Equals(cropYearID)));
                if (cy != null)
                {
                    theRow = cy;
                }

            }
            catch (Exception ex)
            {
                string msg = ex.Message;
                Syslog.Log.WriteEntry(msg, className + module, Syslog.Log.Error);
            }
            return theRow;
        }

        public List<CropYears> getCropYears(Guid farmID, int cropYear)
        {
            farmID = getFarmID(farmID);
            // Filters by farm and year with no IsActive check, so inactive rows are included.
            return DataAccess.Data.CropYearsList.FindAll((CropYears f) => (f.farmID.Equals(farmID)) && (f.CropYear.Equals(cropYear)));
        }
    }
}

/*
 * Answers read-only queries about the farm, its fields, plans, restrictions, spreadable acres,
 * crop years and nutrient applications by filtering the in-memory lists held by
 * BasicDataAccess.Data. A caller loads data with InitializeData, queries through the single shared
 * GetBasic.Data instance, and finishes with CloseData. Many lookups first call isDatabaseActive
 * and return null or an empty list when nothing is loaded, while getFarmByID and getFields read
 * the lists without that check. The rotation helpers combine a field's plan, its crop years and
 * GetLookup.Data abbreviations into hyphen-joined strings.
 */
using SnapPlus.BasicDAL;
using static SnapPlus.Logging.Syslog;
using SnapPlus.Logging;
using SnapPlus.Utility;
using System;
using System.Collections.Generic;
using System.Linq;

namespace SnapPlus
{
    /// <summary>
    /// Singleton: the constructor is private, so the static field below holds the only instance,
    /// created when the type is first initialized.
    /// </summary>
    public class GetBasic
    {
        public bool IsReadOnly;

        // singleton pattern
        private static readonly GetBasic instance = new GetBasic();

        // exception handler string
        private const string exceptionHeader = "GetBasic exception: ";
        private const string className = "GetBasic: ";

        // constructor
        private GetBasic()
        {
        }

    #region data Access

        /// <summary>
        /// Returns the single instance built by the static initializer, so every caller shares the
        /// same object.
        /// </summary>
        public static GetBasic Data
        {
            get
            {
                return instance;
            }
        }

        public bool isDatabaseActive() 
        {
            // The null test comes first so that IsActive is never read on a missing data access
            // object; the method is true only when both conditions hold.
            if ((BasicDataAccess.Data != null) && (BasicDataAccess.Data.IsActive))
            {
                return true;
            }
            else
            {
                return false;
            }            
        }

        public int InitializeData(string filename) 
        {
            // Passes the file name straight to the data layer and returns its result unchanged,
            // with no null check on BasicDataAccess.Data.
            return BasicDataAccess.Data.Init(filename);
        }

        public void CloseData()
        {
            BasicDataAccess.Data.Close();
        }
        #endregion

        #region farms

        // once the file has been loaded this will find the current farm.
        public Farms getCurrentFarm()
        {
            // Stays null unless data is active, the farm list is non-empty and its first entry has
            // a non-empty ID; only the first farm is ever considered.
            Farms frm = null;

            if (isDatabaseActive())
            {
                // this should be the first and only entry - we have data but only 1 farm to load per run.
                if (BasicDataAccess.Data.FarmsList.Count > 0)
                {
                    if (!(BasicDataAccess.Data.FarmsList[0].ID.Equals(Guid.Empty)))
                    {
                        frm = BasicDataAccess.Data.FarmsList[0];
                    }
                }
            }

            return frm;
        }

        public Guid getFarmID(Guid farmID) 
        {
            Farms frm = getFarmByID(farmID);
            // Normalizes a farm ID: Guid.Empty resolves to the first farm's ID, and an ID with no
            // matching farm yields Guid.Empty.
            return (frm == null) ? Guid.Empty : frm.ID;
        }

        public Farms getFarmByID(Guid farmID) 
        {
            Farms frm = null;

            // An empty ID means "the first farm", which is returned even if its own ID is empty,
            // unlike getCurrentFarm; an empty list gives null.
            if (farmID.Equals(Guid.Empty))
            {
                if (BasicDataAccess.Data.FarmsList.Count > 0)
                {
                    frm = BasicDataAccess.Data.FarmsList[0];
                }
            }
            else
            {
                // List.Find returns null when no farm has this ID.
                frm = BasicDataAccess.Data.FarmsList.Find(f => f.ID.Equals(farmID));
            }

            return frm;
        }
        #endregion

        #region fields

        public List<Fields> getFields(bool activeState)
        {
            // Keeps fields whose IsActive equals the flag, so false returns only inactive fields,
            // and sorts them by AlphaNumericName.
            return BasicDataAccess.Data.FieldsList.FindAll(f => f.IsActive.Equals(activeState)).OrderBy(o => o.AlphaNumericName).ToList();
        }

        public Fields getField(Guid fieldID)
        {
            if (!isDatabaseActive()) { return null; }
            // Returns the first field with this ID, or null when none matches or no data is
            // loaded; getFieldByID below does the same.
            return BasicDataAccess.Data.FieldsList.Find(f => f.ID.Equals(fieldID));
        }

        public Fields getFieldByID(Guid fieldID)
        {
            if (!isDatabaseActive()) { return null; }
            return BasicDataAccess.Data.FieldsList.Find(f => f.ID.Equals(fieldID));
        }

        public List<Fields> getFieldsInSubFarm(string subfarmName)
        {
            string methodName = "getFieldsInSubFarm";
            List<Fields> flds = new List<Fields>();

            // A null or blank name is treated as the show-all sentinel, so it returns every active
            // field.
            if (String.IsNullOrWhiteSpace(subfarmName)) { subfarmName = "Show all fields."; }

            try
            {
                if (subfarmName.Equals("Show all fields."))
                {
                    flds = getFields(true);
                }
                else if (subfarmName.Equals("...") || String.IsNullOrWhiteSpace(subfarmName))
                {
                    // The "..." name selects active fields that have no sub-farm, meaning a blank
                    // subFarmName or the literal "...".
                    flds = BasicDataAccess.Data.FieldsList.FindAll(f => f.IsActive == true && (String.IsNullOrWhiteSpace(f.subFarmName) || f.subFarmName.Equals("...")));
                }
                else
                {
                    // Match is case-insensitive; the static String.Equals tolerates a null
                    // subFarmName, which simply does not match.
                    flds = BasicDataAccess.Data.FieldsList.FindAll(f => f.IsActive == true && String.Equals(f.subFarmName, subfarmName, StringComparison.OrdinalIgnoreCase));
                }
            }
            catch (Exception e)
            {
                string error = e.Message;
                // The error is logged under this class and method name, and the method still
                // returns whatever list it has, possibly empty, sorted by name.
                Syslog.Log.WriteEntry(error, className + methodName, Syslog.Log.Error);
            }

            return flds.OrderBy(o => o.AlphaNumericName).ToList();
        }

        public List<Fields> getFieldsInGroup(Guid farmID, Guid groupID)
        {
            string methodName = "getFieldsInGroup";
            farmID = getFarmID(farmID);

            List<Fields> flds = new List<Fields>();

            try
            {
                // An empty group ID or the all-fields constant returns all active fields instead
                // of walking the group cross-reference.
                if (groupID.Equals(Guid.Empty) || groupID.Equals(Const.SUBFARMID_ALL_FIELDS))
                {
                    flds = getFields(true).ToList();
                }
                else
                {
                    // Each cross-reference row for the group is resolved to its field; rows
                    // pointing to missing, empty-ID or inactive fields are skipped.
                    foreach (GroupFieldsXref x in BasicDataAccess.Data.GroupFieldsXrefList.FindAll(Item => Item.groupID.Equals(groupID)).ToList())
                    {
                        Fields fld = getFieldByID(x.fieldID);
                        if (fld != null && !fld.ID.Equals(Guid.Empty) && fld.IsActive)
                        {
                            // A field listed more than once for the group is added only once.
                            if (flds.FindIndex(n => n.ID.Equals(fld.ID)) < 0) { flds.Add(fld); }
                        }
                    }
                }

                flds = flds.OrderBy(o => o.AlphaNumericName).ToList();
            }
            catch (Exception e)
            {
                string error = e.Message;
                Syslog.Log.WriteEntry(error, className + methodName, Syslog.Log.Error);
            }

            return flds;
        }

        #region field plans
        public FieldPlans getFieldPlans(Guid fieldID)
        {
            if (!isDatabaseActive()) { return null; }
            // Returns the first plan stored for the field, or null.
            return BasicDataAccess.Data.FieldPlansList.Find(f => f.fieldID.Equals(fieldID));
        }
        #endregion

        #region field restrictions
        public FieldRestrictions getFieldRestrictions(Guid fieldID)
        {
            if (!isDatabaseActive()) { return null; }
            // Returns the first restriction record for the field, or null.
            return BasicDataAccess.Data.FieldRestrictionsList.Find(f => f.fieldID.Equals(fieldID));
        }
        #endregion

        #region spreadable acres
        public List<FieldSpreadableAcres> GetSpreadableAcres(Guid fieldID)
        {
            List<FieldSpreadableAcres> l = new List<FieldSpreadableAcres>();

            if (!isDatabaseActive()) { return l; }
            l = BasicDataAccess.Data.FieldSpreadableAcresList.FindAll(f => f.fieldID.Equals(fieldID));

            // Newest crop year comes first, and within one year rows are ordered by SeasonCode
            // ascending.
            return l.OrderByDescending(o => o.cropYear).ThenBy(o => o.SeasonCode).ToList();
        }
        #endregion

        #region rotations
        public string getRotationCropAbbrev(Guid fieldID)
        {
            string Result = "";
            if (getFieldByID(fieldID) == null) { return Result; }
            FieldPlans tPln = getFieldPlans(fieldID);
            if (tPln == null) { return Result; }

            int StartYear = tPln.StartYear;
            // The end year is inclusive, for example StartYear 2020 with RotationLength 3 covers
            // 2020 to 2022.
            int EndYear = StartYear + tPln.RotationLength - 1;
            List<CropYears> testCrops = getCropYears(fieldID, StartYear, EndYear);
            // Crop years absent from the range contribute nothing, so the string can have fewer
            // parts than the rotation length; a hyphen is added only once Result is non-empty, so
            // a leading empty abbreviation adds no separator.
            foreach (CropYears tCrp in testCrops)
            {
                string tAbbr = GetLookup.Data.getCropAbbrev(tCrp.CropName);
                if (Result.Length > 0) { Result += "-"; }
                Result += tAbbr;
            }

            return Result;
        }

        public string getRotationTillageAbbrev(Guid fieldID)
        {
            string Result = "";
            if (getFieldByID(fieldID) == null) { return Result; }
            FieldPlans tPln = getFieldPlans(fieldID);
            if (tPln == null) { return Result; }

            int StartYear = tPln.StartYear;
            int EndYear = StartYear + tPln.RotationLength - 1;
            List<CropYears> testCrops = getCropYears(fieldID, StartYear, EndYear);
            foreach (CropYears tCrp in testCrops)
            {
                // Same pattern as the crop abbreviation, but each crop year's Tillage value is
                // mapped through the tillage lookup.
                string tAbbr = GetLookup.Data.getCropData_TillageAbbr(tCrp.Tillage);
                if (Result.Length > 0) { Result += "-"; }
                Result += tAbbr;
            }

            return Result;
        }
        #endregion
        #endregion

        #region nutrients
        public NutrientSources getNutrientSource(Guid sourceID)
        {
            if (!isDatabaseActive()) { return null; }
            return BasicDataAccess.Data.NutrientSourcesList.Find(f => f.ID.Equals(sourceID));
        }        

        public List<NutrientApps> getNutrientApps(Guid fieldID, int cropYear)
        {
            if (!isDatabaseActive()) { return new List<NutrientApps>(); }
            // Only applications with a positive Rate for the given field and year are returned.
            return BasicDataAccess.Data.NutrientAppsList.FindAll(f => f.fieldID.Equals(fieldID) && f.CropYear.Equals(cropYear) && f.Rate > 0);            
        }

        public List<NutrientApps> getManureApps(Guid fieldID, int cropYear)
        {
            if (!isDatabaseActive()) { return new List<NutrientApps>(); }

            // Manure sources are the year's sources that are not in a biosolid group and whose
            // type does not end in "grazing", ignoring case.
            List<NutrientSources> theSources = BasicDataAccess.Data.NutrientSourcesList.FindAll
                (f => f.CropYear.Equals(cropYear) && !GetLookup.Data.isBiosolidGroup(f.nutrientType) && !f.nutrientType.EndsWith("grazing", StringComparison.OrdinalIgnoreCase));

            // An application counts only if its source is in that set, so one whose source belongs
            // to another crop year is excluded.
            return BasicDataAccess.Data.NutrientAppsList.FindAll
                (n => n.fieldID.Equals(fieldID) && n.CropYear.Equals(cropYear) && n.Rate > 0 && theSources.Find(s => s.ID.Equals(n.sourceID)) != null);
        }
        #endregion

        #region context sensitive
        // get the current crop
        public CropYears getCropYear(Guid fieldID, int cropYear)
        {
            if (!isDatabaseActive()) { return null; }
            // Returns the first crop-year row for this field and year, or null.
            return BasicDataAccess.Data.CropYearsList.Find(Item => Item.fieldID.Equals(fieldID) && Item.CropYear.Equals(cropYear));
        }
        #endregion

        public List<CropYears> getCropYears(Guid fieldID, int firstYear, int lastYear)
        {
            if (!isDatabaseActive()) { return new List<CropYears>(); }
            SnapMath.getMinMax(ref firstYear, ref lastYear);
            // The year range is inclusive at both ends and the result is sorted by ascending
            // CropYear.
            return BasicDataAccess.Data.CropYearsList.FindAll(Item => Item.fieldID.Equals(fieldID) && Item.CropYear >= firstYear && Item.CropYear <= lastYear).OrderBy(Item => Item.CropYear).ToList();
        }

        public List<CropYears> getCropYears(Guid fieldID, out int firstYear, out int lastYear)
        {
            List<CropYears> crpList = new List<CropYears>();
            // Both years stay 0 when data is inactive or the field has no crop years; otherwise
            // they are the earliest and latest years in the sorted list.
            firstYear = 0;
            lastYear = 0;
            if (!isDatabaseActive()) { return crpList; }

            crpList = BasicDataAccess.Data.CropYearsList.FindAll(f => f.fieldID.Equals(fieldID)).OrderBy(o => o.CropYear).ToList();
            int cnt = crpList.Count;
            if (cnt>0)
            {
                firstYear = crpList[0].CropYear;
                lastYear = crpList[cnt - 1].CropYear;
            }
            return crpList;
        }
    }
}

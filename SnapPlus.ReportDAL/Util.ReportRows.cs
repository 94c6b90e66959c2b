/*
 * Builds the row lists behind the farm reports from the in-memory farm data in DataAccess.Data,
 * the lookup data and the stored model results; the P trade reports run the P trade model
 * themselves. Most public methods first call collectionFields, which passes the mode and
 * collection to getSubfarmGroupMode and getFieldList, keeps the active fields and records the
 * resolved name in the shared userInput field. They then join each field to its crop years, plan,
 * soil tests, applications and results by field ID and crop year, writing zero or blank where a
 * related record is missing. Per-acre nutrients of applications come from manureNutrient and
 * fertNutrient, and the soil test age rule from newSoilTestSummary and newSoilTestLog.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using DocumentFormat.OpenXml.Packaging;
using SnapPlus.DejaDAL;
using SnapPlus.Models;
using SnapPlus.Utility;

namespace SnapPlus.ReportDAL
{
    /// <summary>
    /// The rows of the reports, read from the farm database (DataAccess lists), the lookup data
    /// and the stored model results. Mode 0 is the whole farm, 1 a sub-farm and 2 a group.
    /// </summary>
    public static partial class Util
    {
        /// <summary>
        /// The sub-farm or group name the last call resolved (blank for the whole farm).
        /// </summary>
        private static string userInput = "";

        #region helpers

        /// <summary>
        /// The active fields of the chosen sub-farm or group (all active fields for mode 0).
        /// </summary>
        private static List<Fields> collectionFields(int mode, string collection)
        {
            // getSubfarmGroupMode takes mode by ref, so getFieldList receives whatever mode value
            // it leaves behind, together with the name it returns. That name goes into the static
            // userInput first, so every call overwrites the name an earlier report call resolved.
            userInput = getSubfarmGroupMode(ref mode, collection);
            // FindAll returns a new list, so callers can filter or reorder the result without
            // touching the list getFieldList returned; inactive fields are dropped here.
            return getFieldList(mode, userInput).FindAll(f => f.IsActive);
        }

        /// <summary>
        /// Blank rather than null when no farm is current, so rows built from it get a string farm
        /// name.
        /// </summary>
        private static string currentFarmName()
        {
            Farms theFarm = GetData.Data.getCurrentFarm();
            return theFarm == null ? "" : theFarm.Name;
        }

        private static CropYears cropYearOf(Fields field, int year)
        {
            // Returns the first crop year record of the field for that year, or null when there is
            // none; callers check for null and write blank crop data.
            return DataAccess.Data.CropYearsList.Find(c => c.fieldID.Equals(field.ID) && c.CropYear == year);
        }

        private static List<CropYears> cropYearsOf(List<Fields> fields, int startYear, int endYear)
        {
            // Keeps the crop years inside the inclusive range that belong to one of the given
            // fields. It orders them by the owning field's AlphaNumericName, then by year. With
            // fields A2 and A10 the string order of the names puts A10 before A2, and each field's
            // years run upward.
            return DataAccess.Data.CropYearsList.FindAll(c => c.CropYear >= startYear && c.CropYear <= endYear && fields.Exists(f => f.ID.Equals(c.fieldID)))
                .OrderBy(c => fields.First(f => f.ID.Equals(c.fieldID)).AlphaNumericName).ThenBy(c => c.CropYear).ToList();
        }

        private static NutrientSources sourceOf(NutrientApps app)
        {
            // First nutrient source with the application's source ID, or null when no such source
            // exists; manureNutrient turns null into zero nutrients.
            return DataAccess.Data.NutrientSourcesList.Find(s => s.ID.Equals(app.sourceID));
        }

        private static FertilizerSources sourceOf(FertilizerApps app)
        {
            // First fertilizer source with the application's source ID, or null when none exists;
            // fertNutrient turns null into zero nutrients.
            return DataAccess.Data.FertilizerSourcesList.Find(s => s.ID.Equals(app.sourceID));
        }

        /// <summary>
        /// Pounds of a nutrient per acre from a manure application: the analysis is per ton for
        /// solids and per 1000 gallons for liquids.
        /// </summary>
        private static double manureNutrient(NutrientApps app, NutrientSources src, double analysis)
        {
            // A missing source gives zero for the nutrient instead of an exception, so the row
            // still builds.
            if (src == null)
                return 0;
            // Solid: 10 tons/acre at 5 lb per ton gives 10 × 5 / 1 = 50 lb/acre. Liquid: 5000
            // gal/acre at 4 lb per 1000 gal gives 5000 × 4 / 1000 = 20 lb/acre.
            return app.Rate * analysis / (src.IsSolid ? 1.0 : 1000.0);
        }

        /// <summary>
        /// Pounds of a nutrient per acre from a fertilizer application (analysis in percent).
        /// </summary>
        private static double fertNutrient(FertilizerApps app, FertilizerSources src, double percent)
        {
            if (src == null)
                return 0;
            // The rate is multiplied by the source's LiquidDensity before the percentage is taken.
            // A rate of 200 with LiquidDensity 1 and 46 percent gives 200 × 1 × 46 / 100 = 92.
            return app.Rate * src.LiquidDensity * percent / 100.0;
        }

        private static SoilTests lastSoilTest(Fields field)
        {
            // Only tests whose date passes IsValidSoilTestDate are considered, and the one with
            // the greatest TestDate comes first. The result is null when none pass; callers then
            // build a row without test values or skip the field.
            return DataAccess.Data.SoilTestsList.FindAll(t => t.fieldID.Equals(field.ID) && GetData.Data.IsValidSoilTestDate(t.TestDate))
                .OrderByDescending(t => t.TestDate).FirstOrDefault();
        }

        /// <summary>
        /// Copies each item of a list of anonymous rows into a new object of the given type,
        /// property by property of the same name, and returns a List of that type.
        /// </summary>
        public static object toNonAnonymousList<T>(this List<T> list, Type t)
        {
            // The result is a List of the runtime type t, built through reflection and returned as
            // object, so the caller casts it to List of that type, as getPrecisionRecIValues does.
            // An empty input gives an empty list.
            System.Collections.IList result = (System.Collections.IList)Activator.CreateInstance(typeof(List<>).MakeGenericType(t));
            // The properties of T, the anonymous row type, are read once for the whole list.
            PropertyInfo[] from = typeof(T).GetProperties();
            foreach (T item in list)
            {
                // t needs a public parameterless constructor, or Activator.CreateInstance throws.
                object row = Activator.CreateInstance(t);
                foreach (PropertyInfo p in from)
                {
                    // A source property with no property of the same name on t, or only a
                    // read-only one, is skipped and leaves the target's default. Matching names
                    // with incompatible types make SetValue throw.
                    PropertyInfo to = t.GetProperty(p.Name);
                    if (to != null && to.CanWrite)
                        to.SetValue(row, p.GetValue(item, null), null);
                }
                result.Add(row);
            }
            return result;
        }

        #endregion helpers

        #region fields, years, sub-farms and groups

        public static List<ReportData> getActiveFields()
        {
            // With no current farm the list is empty.
            Farms theFarm = GetData.Data.getCurrentFarm();
            if (theFarm == null)
                return new List<ReportData>();
            // The fields come from GetData.getFields for the current farm, not from
            // collectionFields, so userInput is left as it was.
            return GetData.Data.getFields(theFarm.ID, true).Select(f => newReportData(theFarm, f)).ToList();
        }

        private static ReportData newReportData(Farms theFarm, Fields f)
        {
            // Only the first plan found for the field is used. With no plan, every plan-derived
            // value below is zero or blank.
            FieldPlans plan = DataAccess.Data.FieldPlansList.Find(p => p.fieldID.Equals(f.ID));
            return new ReportData
            {
                fieldID = f.ID,
                farmName = theFarm == null ? "" : theFarm.Name,
                subfarm = f.subFarmName,
                fieldName = f.Name,
                alphaNumericName = f.AlphaNumericName,
                acres = f.Acres,
                county = f.County,
                soilSymbol = f.SoilSymbol,
                soilSeries = f.SoilSeries,
                slope = f.Slope,
                slopeLength = f.SlopeLength,
                slopeToWater = f.SlopeToWater,
                slopeLengthToWater = f.SlopeLengthToWater,
                contour = plan == null ? 0 : plan.Contour,
                filterStrip = plan == null ? 0 : plan.FilterStrip,
                tiled = plan == null ? 0 : plan.Tiled,
                rotation = plan == null ? "" : plan.RotCode,
                tillage = plan == null ? "" : plan.TillageCode,
                soilT = plan == null ? 0 : plan.SoilT,
                consSoilLoss = plan == null ? 0 : plan.ConsSoilLoss,
                avgPI = plan == null ? 0 : plan.AvgPI,
                restrictions = f.RestrictionFeatures,
                notes = f.Notes
            };
        }

        /// <summary>
        /// Field data and 590 assessment: one row per active field of the collection.
        /// </summary>
        public static List<ReportData> getFieldData(int mode, string collection)
        {
            // theFarm may be null; newReportData then writes a blank farm name on each row.
            Farms theFarm = GetData.Data.getCurrentFarm();
            return collectionFields(mode, collection).Select(f => newReportData(theFarm, f)).ToList();
        }

        /// <summary>
        /// The range of crop years of the farm's active fields as one row: the first year, the
        /// last year and the last year again. With no crop years the current crop year is used.
        /// </summary>
        public static List<RangeofDataInYears> getYearData()
        {
            // minYear and maxYear come from two separate scans of the crop years of active fields,
            // and lastYear is set to maxYear.
            RangeofDataInYears range = new RangeofDataInYears();
            range.minYear = computeStartYear();
            range.maxYear = computeEndYear();
            range.lastYear = range.maxYear;
            return new List<RangeofDataInYears> { range };
        }

        public static int computeStartYear()
        {
            // A crop year counts only if an active field owns it, so years of inactive fields do
            // not widen the range. For active fields with crop years Y and Y+3, this returns Y and
            // computeEndYear returns Y+3.
            List<CropYears> years = DataAccess.Data.CropYearsList.FindAll(c => DataAccess.Data.FieldsList.Exists(f => f.IsActive && f.ID.Equals(c.fieldID)));
            return years.Count == 0 ? DateTimeUtil.getCropYear() : years.Min(c => c.CropYear);
        }

        public static int computeEndYear()
        {
            List<CropYears> years = DataAccess.Data.CropYearsList.FindAll(c => DataAccess.Data.FieldsList.Exists(f => f.IsActive && f.ID.Equals(c.fieldID)));
            // Scans the same crop years as computeStartYear. With none, both fall back to
            // DateTimeUtil.getCropYear, so start equals end.
            return years.Count == 0 ? DateTimeUtil.getCropYear() : years.Max(c => c.CropYear);
        }

        public static List<SubFarm> getSubFarmList()
        {
            Guid farmID = GetData.Data.getCurrentFarmID();
            // Only the sub-farm names of the current farm, sorted by name; each name goes into
            // SubFarm.subfarm.
            return DataAccess.Data.SubFarmNamesList.FindAll(s => s.farmID.Equals(farmID)).OrderBy(s => s.Name)
                .Select(s => new SubFarm { farmID = s.farmID, subfarm = s.Name }).ToList();
        }

        public static List<Groups> getGroupsList()
        {
            Guid farmID = GetData.Data.getCurrentFarmID();
            // Only the group names of the current farm, sorted by name; each name goes into
            // Groups.groupName.
            return DataAccess.Data.GroupNamesList.FindAll(g => g.farmID.Equals(farmID)).OrderBy(g => g.Name)
                .Select(g => new Groups { farmID = g.farmID, groupName = g.Name }).ToList();
        }

        public static List<FieldNotes> getFieldNotes(int mode, string collection)
        {
            // Fields whose notes are null, empty or only whitespace are left out.
            return collectionFields(mode, collection).FindAll(f => !String.IsNullOrWhiteSpace(f.Notes))
                .Select(f => new FieldNotes { ID = f.ID, farmID = f.farmID, Name = f.Name, AlphaNumericName = f.AlphaNumericName, Acres = f.Acres, Notes = f.Notes, subfarm = f.subFarmName }).ToList();
        }

        /// <summary>
        /// Active fields of the collection whose restrictions mark less than 20 inches to
        /// bedrock (the Silurian bedrock rule).
        /// </summary>
        public static List<SubFarm> getFieldsWithLessThan20ToBedrock(int mode, string collection)
        {
            List<SubFarm> result = new List<SubFarm>();
            foreach (Fields f in collectionFields(mode, collection))
            {
                // Only the field's first restriction record is checked, and a field without one is
                // not listed.
                FieldRestrictions rest = DataAccess.Data.FieldRestrictionsList.Find(r => r.fieldID.Equals(f.ID));
                if (rest != null && GetData.Data.isSilurianRestriction(rest))
                    result.Add(new SubFarm { ID = f.ID, farmID = f.farmID, Name = f.Name, Acres = f.Acres, subfarm = f.subFarmName });
            }
            return result;
        }

        public static string convertFieldListToString(List<SubFarm> fields)
        {
            // An empty list gives an empty string; a single field gives its name without a
            // separator.
            return string.Join(", ", fields.Select(f => f.Name));
        }

        public static List<NM1TotalNumbers> getNM1TotalNumbers(int startYear, int endYear, int mode, string collection)
        {
            List<Fields> fields = collectionFields(mode, collection);
            // A field counts once however many crop years it has in the inclusive range, and
            // fields without any are left out of both count and acres. Fields of 10, 20 and 30
            // acres where only the first two have crop years give 2 fields and 30 acres.
            List<Fields> planned = fields.FindAll(f => DataAccess.Data.CropYearsList.Exists(c => c.fieldID.Equals(f.ID) && c.CropYear >= startYear && c.CropYear <= endYear));
            // The list has one row even when no field qualifies; that row then shows 0 fields and
            // 0 acres.
            return new List<NM1TotalNumbers> { new NM1TotalNumbers { totalFields = planned.Count, totalFieldAcres = planned.Sum(f => f.Acres) } };
        }

        #endregion

        #region contacts and the 590 checklist

        /// <summary>
        /// The contacts of the current farm for the report header: the farm first, then each
        /// contact. location is the farm location text the header shows as county.
        /// </summary>
        public static List<ContactNamesField> createContactNamesFieldData(string location)
        {
            Farms theFarm = GetData.Data.getCurrentFarm();
            List<ContactNamesField> result = new List<ContactNamesField>();
            // With no current farm the list is empty, so the header gets neither the farm row nor
            // contacts.
            if (theFarm == null)
                return result;
            // The farm row uses the farm name as the full name and the location argument as its
            // county; its other contact values keep their defaults.
            result.Add(new ContactNamesField { farmName = theFarm.Name, contactType = "Farm", fullName = theFarm.Name, county = location });
            // Contacts keep the order getContactNames returns, and each keeps its own county, not
            // location.
            foreach (ContactNames c in GetData.Data.getContactNames(theFarm.ID))
                result.Add(newContactField(theFarm, c, "Contact"));
            return result;
        }

        /// <summary>
        /// The preparer named by preparerInfo (full name or organisation) as the header's
        /// "prepared by" line; empty when no contact has that name.
        /// </summary>
        public static List<ContactNamesField> getContactNames(string location, string preparerInfo)
        {
            Farms theFarm = GetData.Data.getCurrentFarm();
            List<ContactNamesField> result = new List<ContactNamesField>();
            if (theFarm == null)
                return result;
            // A contact matches when preparerInfo equals its full name or its organisation name
            // exactly, with case-sensitive string equality. Several contacts of one organisation
            // all become preparer rows.
            foreach (ContactNames c in GetData.Data.getContactNames(theFarm.ID).FindAll(c => preparerInfo.Equals(c.FullName) || preparerInfo.Equals(c.OrgName)))
            {
                ContactNamesField row = newContactField(theFarm, c, "Preparer");
                // A preparer without a county of its own shows the location argument instead.
                if (String.IsNullOrEmpty(row.county))
                    row.county = location;
                result.Add(row);
            }
            return result;
        }

        private static ContactNamesField newContactField(Farms theFarm, ContactNames c, string type)
        {
            // Only Phone1 is taken. The farm name comes from the current farm, not from the
            // contact.
            return new ContactNamesField
            {
                farmName = theFarm.Name,
                contactType = type,
                fullName = c.FullName,
                orgName = c.OrgName,
                addr1 = c.Addr1,
                addr2 = c.Addr2,
                city = c.City,
                stateAbbr = c.StateAbbr,
                county = c.County,
                zipCode = c.ZipCode,
                phone = c.Phone1,
                email = c.Email,
                license = c.License
            };
        }

        /// <summary>
        /// Puts each value whose key names a bookmark of the checklist into that bookmark.
        /// </summary>
        public static void loadValsintoBookmarks(ref CheckListConstruct checklist, Dictionary<string, string> values)
        {
            // The loop walks a copy of the keys, so it stays valid while setValue writes into
            // checklist.bookmarks; changing a dictionary while enumerating its own keys would
            // throw.
            foreach (string name in checklist.bookmarks.Keys.ToList())
            {
                string value;
                // Bookmarks without an entry in values keep what they had, and entries that name
                // no bookmark are ignored.
                if (values.TryGetValue(name, out value))
                    checklist.setValue(name, value);
            }
        }

        /// <summary>
        /// Writes every loaded bookmark value into the document.
        /// </summary>
        public static void createChecklistDoc(WordprocessingDocument doc, ref CheckListConstruct checklist)
        {
            // The loop walks a snapshot of the pairs. replaceBookMark takes the value before the
            // bookmark name.
            foreach (KeyValuePair<string, string> bookmark in checklist.bookmarks.ToList())
                checklist.replaceBookMark(doc, bookmark.Value, bookmark.Key);
        }

        #endregion

        #region soil tests

        /// <summary>
        /// Builds one soil test summary row. t may be null, which leaves every test column at its
        /// default.
        /// </summary>
        private static SoilTestSummary newSoilTestSummary(Fields f, SoilTests t, int cropYear)
        {
            SoilTestSummary s = new SoilTestSummary();
            s.ID = f.ID;
            s.farmID = f.farmID;
            s.Name = f.Name;
            s.Acres = f.Acres;
            s.subfarm = f.subFarmName;
            s.fieldAlphaNumericName = f.AlphaNumericName;
            s.cropYear = cropYear;
            // The recommended sample count is set even without a test, so such a row still shows
            // how many samples are expected.
            s.recSamples = GetData.Data.getRecommendedSoilSampleCount(f);
            if (t != null)
            {
                s.soilTstDate = t.TestDate;
                s.soilTstLab = t.LabName;
                s.labNumber = t.LabNumber;
                s.sumpH = t.AvgpH;
                s.sumOM = t.AvgOM;
                s.sumP = t.AvgP;
                s.sumK = t.AvgK;
                s.sumCa = t.AvgCa;
                s.sumMg = t.AvgMg;
                s.sumB = t.AvgB;
                s.sumMn = t.AvgMn;
                s.sumZn = t.AvgZn;
                s.sumS = t.AvgS;
                s.sumCEC = t.AvgCEC;
                s.sampleDensity = t.SampleDensity.ToString();
                // Counts the sample records stored for this test; it can differ from the
                // recommended count set above.
                s.actualSamples = DataAccess.Data.SoilTestSamplesList.Count(m => m.testID.Equals(t.ID));
            }
            // A test counts as current only if isSoilTestAgeValid accepts it against the first of
            // June of the year before cropYear; for crop year Y that is the first of June of Y−1.
            // A field with no test also gets Yes.
            s.needsNewSoilTest = (t == null || !DateTimeUtil.isSoilTestAgeValid(t.TestDate, new DateTime(cropYear - 1, 6, 1))) ? "Yes" : "No";
            return s;
        }

        /// <summary>
        /// Every soil test of the collection's fields, by field and date.
        /// </summary>
        public static List<SoilTestSummary> getSoilTestReport(int mode, string collection)
        {
            List<SoilTestSummary> result = new List<SoilTestSummary>();
            // Lists every test of every field, oldest first within each field, whether or not its
            // date passes the check lastSoilTest applies. Every row is judged against the current
            // crop year.
            foreach (Fields f in collectionFields(mode, collection))
                foreach (SoilTests t in DataAccess.Data.SoilTestsList.FindAll(t => t.fieldID.Equals(f.ID)).OrderBy(t => t.TestDate))
                    result.Add(newSoilTestSummary(f, t, DateTimeUtil.getCropYear()));
            return result;
        }

        /// <summary>
        /// The latest soil test of each field of the collection; a field with none gets a row
        /// without test values.
        /// </summary>
        public static List<SoilTestSummary> getSoilTestMostRecentReport(int mode, string collection)
        {
            // One row per active field of the collection. A field without a valid-dated test gets
            // null from lastSoilTest, so its row holds only field data and needsNewSoilTest is
            // Yes.
            return collectionFields(mode, collection).Select(f => newSoilTestSummary(f, lastSoilTest(f), DateTimeUtil.getCropYear())).ToList();
        }

        /// <summary>
        /// The fields that need a new soil test for the current crop year.
        /// </summary>
        public static List<SoilTestSummary> validCropYearSoilTestList(int mode, string collection)
        {
            // Relies on the exact Yes/No text newSoilTestSummary writes; any change to that text
            // must be matched here.
            return getSoilTestMostRecentReport(mode, collection).FindAll(s => s.needsNewSoilTest == "Yes");
        }

        private static List<SoilTestSummaryWithSamples> withSamples(Fields f, SoilTests t)
        {
            List<SoilTestSummaryWithSamples> result = new List<SoilTestSummaryWithSamples>();
            // One row per sample of the test, ordered by sample name; a test without samples adds
            // no rows.
            foreach (SoilTestSamples m in DataAccess.Data.SoilTestSamplesList.FindAll(m => m.testID.Equals(t.ID)).OrderBy(m => m.Name))
            {
                SoilTestSummaryWithSamples s = new SoilTestSummaryWithSamples();
                s.ID = m.ID;
                s.farmID = m.farmID;
                s.fieldID = m.fieldID;
                s.testID = m.testID;
                s.Name = m.Name;
                s.subfarm = f.subFarmName;
                s.fName = f.Name;
                s.fldID = f.ID;
                s.fieldAcres = f.Acres;
                s.soilMapSymbol = f.SoilSymbol;
                s.soilName = f.SoilSeries;
                s.soilTstDate = t.TestDate;
                s.soilTstID = t.ID;
                s.soilTstLab = t.LabName;
                s.labNumber = t.LabNumber;
                // Each sample row repeats the test-level averages next to the sample's own values
                // set below.
                s.sumpH = t.AvgpH;
                s.sumOM = t.AvgOM;
                s.sumP = t.AvgP;
                s.sumK = t.AvgK;
                s.sumCa = t.AvgCa;
                s.sumMg = t.AvgMg;
                s.sumB = t.AvgB;
                s.sumMn = t.AvgMn;
                s.sumZn = t.AvgZn;
                s.sumS = t.AvgS;
                s.sumCEC = t.AvgCEC;
                s.recSamples = GetData.Data.getRecommendedSoilSampleCount(f);
                // Counts the same sample records the loop walks, so it equals the number of rows
                // this test produces.
                s.actualSamples = DataAccess.Data.SoilTestSamplesList.Count(x => x.testID.Equals(t.ID));
                s.sampleID = m.Name;
                s.ph = m.pH;
                s.Bph = m.BpH;
                s.sTstp = m.P;
                s.sTstk = m.K;
                s.sTsts = m.S;
                s.sTstCEC = m.CEC;
                s.sTstOM = m.OM;
                s.sTstCa = m.Ca;
                s.sTstMg = m.Mg;
                s.sTstB = m.B;
                s.sTstMn = m.Mn;
                s.sTstZn = m.Zn;
                result.Add(s);
            }
            return result;
        }

        public static List<SoilTestSummaryWithSamples> getSoilTestReportWithSamples(int mode, string collection)
        {
            List<SoilTestSummaryWithSamples> result = new List<SoilTestSummaryWithSamples>();
            foreach (Fields f in collectionFields(mode, collection))
                foreach (SoilTests t in DataAccess.Data.SoilTestsList.FindAll(t => t.fieldID.Equals(f.ID)).OrderBy(t => t.TestDate))
                    result.AddRange(withSamples(f, t));
            return result;
        }

        public static List<SoilTestSummaryWithSamples> getSoilTestMostRecentReportWithSamples(int mode, string collection)
        {
            List<SoilTestSummaryWithSamples> result = new List<SoilTestSummaryWithSamples>();
            foreach (Fields f in collectionFields(mode, collection))
            {
                SoilTests t = lastSoilTest(f);
                // Fields without a valid-dated test produce nothing here, while
                // getSoilTestMostRecentReport gives them a row.
                if (t != null)
                    result.AddRange(withSamples(f, t));
            }
            return result;
        }

        /// <summary>
        /// Builds one soil test log row. t may be null, which leaves the test columns at their
        /// defaults and marks the row too old.
        /// </summary>
        private static SoilTestSummaryLog newSoilTestLog(Farms theFarm, Fields f, SoilTests t, int cropYear)
        {
            SoilTestSummaryLog s = new SoilTestSummaryLog();
            s.ID = f.ID;
            s.farmID = f.farmID;
            s.Name = f.Name;
            s.farmName = theFarm == null ? "" : theFarm.Name;
            s.subfarm = f.subFarmName;
            s.county = f.County;
            s.fieldName = f.Name;
            s.fieldSize = f.Acres;
            s.soilSeries = f.SoilSeries;
            s.soilSymbol = f.SoilSymbol;
            s.recSampleCount = GetData.Data.getRecommendedSoilSampleCount(f);
            if (t != null)
            {
                s.soilTestID = t.ID;
                s.soilTestDate = t.TestDate;
                // The log's sampleName holds the test's lab number.
                s.sampleName = t.LabNumber;
                s.pDepth = t.PlowDepth;
                s.actualSampleCount = DataAccess.Data.SoilTestSamplesList.Count(m => m.testID.Equals(t.ID));
            }
            // Uses the same age rule as newSoilTestSummary, as a bool: true when there is no test,
            // or when the test is not valid against the first of June of cropYear − 1.
            s.isSoilTestTooOld = t == null || !DateTimeUtil.isSoilTestAgeValid(t.TestDate, new DateTime(cropYear - 1, 6, 1));
            return s;
        }

        /// <summary>
        /// The soil test log: the latest test of each field, or every test when allTests is set;
        /// onlyTooOld keeps the fields whose latest test is too old for the current crop year.
        /// </summary>
        public static List<SoilTestSummaryLog> getSoilTestSummaryLog(bool allTests, bool onlyTooOld, int mode, string collection)
        {
            Farms theFarm = GetData.Data.getCurrentFarm();
            // The crop year is read once, so every row is judged against the same year.
            int cropYear = DateTimeUtil.getCropYear();
            List<SoilTestSummaryLog> result = new List<SoilTestSummaryLog>();
            foreach (Fields f in collectionFields(mode, collection))
            {
                // Without allTests the list holds only the latest valid-dated test, which may be
                // null; newSoilTestLog then builds a row with field data only and isSoilTestTooOld
                // true.
                List<SoilTests> tests = allTests
                    ? DataAccess.Data.SoilTestsList.FindAll(t => t.fieldID.Equals(f.ID)).OrderBy(t => t.TestDate).ToList()
                    : new List<SoilTests> { lastSoilTest(f) };
                foreach (SoilTests t in tests)
                    result.Add(newSoilTestLog(theFarm, f, t, cropYear));
            }
            if (onlyTooOld)
                result = result.FindAll(s => s.isSoilTestTooOld);
                result = result.FindAll(s => newSoilTestLog(theFarm, (Fields)DataAccess.Data.FieldsList.Find(f => f.ID.Equals(s.ID)), lastSoilTest(DataAccess.Data.FieldsList.Find(f => f.ID.Equals(s.ID))), cropYear).isSoilTestTooOld);
            return result;
        }

        /// <summary>
        /// The fields whose latest soil test is too old for the year after the given one (they
        /// need a test before the next crop year).
        /// </summary>
        public static List<SoilTestSummaryLog> getOverDueSoilTestsLog(int cropYear, int mode, string collection)
        {
            Farms theFarm = GetData.Data.getCurrentFarm();
            // Passing cropYear + 1 moves the reference date to the first of June of cropYear
            // itself. For crop year Y a test must still be valid on the first of June of Y.
            return collectionFields(mode, collection).Select(f => newSoilTestLog(theFarm, f, lastSoilTest(f), cropYear + 1)).Where(s => s.isSoilTestTooOld).ToList();
        }

        /// <summary>
        /// Soil test problems of the compliance check: fields with crop years from startYear to
        /// planYear whose soil test is too old for the plan year or has fewer samples than
        /// recommended.
        /// </summary>
        public static List<SoilTestSummaryLog> getSoilTestProblemsList(int startYear, int planYear, int mode, string collection)
        {
            Farms theFarm = GetData.Data.getCurrentFarm();
            // Only fields with at least one crop year from startYear to planYear inclusive are
            // checked. A field is listed when its latest test fails the age rule for planYear (the
            // first of June of planYear − 1) or has fewer samples than recommended; a field with
            // no test is listed by the age rule alone.
            return collectionFields(mode, collection)
                .Where(f => DataAccess.Data.CropYearsList.Exists(c => c.fieldID.Equals(f.ID) && c.CropYear >= startYear && c.CropYear <= planYear))
                .Select(f => newSoilTestLog(theFarm, f, lastSoilTest(f), planYear))
                .Where(s => s.isSoilTestTooOld || s.actualSampleCount < s.recSampleCount).ToList();
        }

        /// <summary>
        /// The names of the collection's fields that are not soil responsive in the year, joined
        /// by commas.
        /// </summary>
        public static string IsFieldNonResponsive(int cropYear, int mode, string collection)
        {
            // Names of the fields IsSoilResponsive rejects for the year; if there are none, the
            // result is an empty string.
            return string.Join(", ", collectionFields(mode, collection).FindAll(f => !GetData.Data.IsSoilResponsive(f, cropYear)).Select(f => f.Name));
        }

        public static List<LimeRecSoilTests> getLimeApplicationData(int cropYear, int mode, string collection)
        {
            List<LimeRecSoilTests> result = new List<LimeRecSoilTests>();
            foreach (Fields f in collectionFields(mode, collection))
            {
                SoilTests t = lastSoilTest(f);
                // Fields without a valid-dated test get no lime row.
                if (t == null)
                    continue;
                // The test year is parsed from the test's date string, and lime counts from the
                // start of that year.
                int testYear = DateTime.Parse(t.TestDate).Year;
                // limeApplied adds the Rate values, not TotalApplied, of the field's lime
                // applications from the test year through cropYear inclusive. A test in year Y,
                // cropYear Y+2 and applications of 2 in Y and 1 in Y+3 give 2.
                result.Add(new LimeRecSoilTests
                {
                    fieldID = f.ID,
                    subfarm = f.subFarmName,
                    fieldName = f.Name,
                    acres = f.Acres,
                    cropYear = cropYear,
                    soilTestDate = t.TestDate,
                    avgpH = t.AvgpH,
                    targetpH = t.TargetpH,
                    limeRec = t.AdjLimeRec,
                    lastLimeYear = t.LastLimeYear,
                    limeApplied = DataAccess.Data.LimeAppsList.FindAll(l => l.fieldID.Equals(f.ID) && l.CropYear >= testYear && l.CropYear <= cropYear).Sum(l => l.Rate)
                });
            }
            return result;
        }

        /// <summary>
        /// The precision recommendations of each soil sample of the collection's fields for the
        /// crop year (every yield goal of the crop with doAllYields), as the precision model gives them.
        /// </summary>
        public static List<PrecisionRecs> getPrecisionRecIValues(int mode, string collection, int cropYear, bool doAllYields)
        {
            List<Fields> fields = collectionFields(mode, collection);
            // The precision model returns anonymous rows. toNonAnonymousList copies them into
            // PrecisionRecs by property name, and the cast holds because that list is created as a
            // List of PrecisionRecs.
            List<PrecisionRecs> result = (List<PrecisionRecs>)new RunModels().DoPrecisionRecsModel(GetData.Data.getCurrentFarm(), fields, cropYear, doAllYields).toNonAnonymousList(typeof(PrecisionRecs));
            foreach (PrecisionRecs r in result)
            {
                // The mapped sample point of the same name gives the location (centre of its shape).
                mapSoilSamplePoints point = DataAccess.Data.mapSoilSamplePointsList.Find(p => p.SampleName == r.SampleName && fields.Exists(f => f.ID.Equals(p.fieldID) && f.Name == r.Field));
                // GeoFeature holds WKT text read by NetTopologySuite. With no point, or blank
                // text, there is no centre and the row keeps the coordinates the model gave it.
                NetTopologySuite.Geometries.Point centre = (point == null || String.IsNullOrWhiteSpace(point.GeoFeature)) ? null : new NetTopologySuite.IO.WKTReader().Read(point.GeoFeature).Centroid;
                if (centre != null)
                {
                    // The centroid's Y becomes latitude and its X longitude, since WKT puts x
                    // first.
                    r.Latitude = centre.Y;
                    r.Longitude = centre.X;
                }
            }
            return result;
        }

        #endregion soil tests

        #region crop years

        /// <summary>
        /// farmName is looked up again for each row through currentFarmName; crop and tillage
        /// abbreviations come from the lookup data by name.
        /// </summary>
        private static CropYearsField newCropYearsField(Fields f, CropYears c)
        {
            return new CropYearsField
            {
                fieldID = f.ID,
                farmName = currentFarmName(),
                subfarm = f.subFarmName,
                fieldName = f.Name,
                acres = f.Acres,
                cropYear = c.CropYear,
                cropName = c.CropName,
                cropAbbrev = GetLookup.Data.getCropAbbrev(c.CropName),
                tillage = c.Tillage,
                tillageAbbrev = GetLookup.Data.getCropData_TillageAbbr(c.Tillage),
                yieldGoal = c.YieldGoal,
                yield = c.Crop1Yield,
                irrigated = c.IsIrrigated,
                notes = c.Notes
            };
        }

        public static List<CropYearsField> createCropYearsFieldData(int startYear, int endYear, int mode, string collection)
        {
            List<Fields> fields = collectionFields(mode, collection);
            // Rows follow cropYearsOf's order: field AlphaNumericName, then year.
            return cropYearsOf(fields, startYear, endYear).Select(c => newCropYearsField(fields.First(f => f.ID.Equals(c.fieldID)), c)).ToList();
        }

        /// <summary>
        /// The crop years of all active fields whose crop belongs to the crop category.
        /// </summary>
        public static List<CropYearsField> getFieldSummaryByCropName(int startYear, int endYear, string cropCategory)
        {
            CropCategories category = DataAccess.Data.CropCategoriesList.Find(c => c.Name == cropCategory);
            // An unknown category name gives an empty crop list and so no rows. Cross-references
            // whose selected crop is missing are dropped.
            List<string> crops = category == null ? new List<string>()
                : DataAccess.Data.CropCategoriesXrefList.FindAll(x => x.cropCategoryID.Equals(category.ID))
                    .Select(x => DataAccess.Data.SelectedCropsList.Find(c => c.ID.Equals(x.selectedCropID))).Where(c => c != null).Select(c => c.cropName).ToList();
            // Always uses the whole farm's active fields (mode 0), whatever collection the report
            // had; this call also resets userInput.
            List<Fields> fields = collectionFields(0, "");
            // Crop names must match exactly: a crop year counts only when its CropName equals a
            // selected crop's cropName. Each row is tagged with the category name.
            return cropYearsOf(fields, startYear, endYear).FindAll(c => crops.Contains(c.CropName))
                .Select(c => { CropYearsField r = newCropYearsField(fields.First(f => f.ID.Equals(c.fieldID)), c); r.cropCategory = cropCategory; return r; }).ToList();
        }

        public static List<AnnualCropNotes> getCropYearsWithAnnualNotes(int startYear, int endYear, int mode, string collection)
        {
            Guid farmID = GetData.Data.getCurrentFarmID();
            List<AnnualCropNotes> result = new List<AnnualCropNotes>();
            // Each year of the inclusive range is checked on its own; years without a farm plan,
            // or with blank notes, give no row.
            for (int year = startYear; year <= endYear; year++)
            {
                FarmPlans plan = GetData.Data.getFarmPlan(year);
                if (plan != null && !String.IsNullOrWhiteSpace(plan.Notes))
                    result.Add(new AnnualCropNotes { farmID = farmID, cropYear = year, annualNotes = plan.Notes });
            }
            return result;
        }

        public static List<CropProductionTrends> getCropProductionTrends(int startYear, int endYear, int mode, string collection)
        {
            List<Fields> fields = collectionFields(mode, collection);
            // Crop years whose name isEmptyOrNone rejects are removed before grouping by year and
            // crop, and the groups are ordered by year, then crop name.
            return cropYearsOf(fields, startYear, endYear).FindAll(c => !Parsers.Data.isEmptyOrNone(c.CropName))
                .GroupBy(c => new { c.CropYear, c.CropName }).OrderBy(g => g.Key.CropYear).ThenBy(g => g.Key.CropName)
                .Select(g =>
                {
                    double acres = g.Sum(c => fields.First(f => f.ID.Equals(c.fieldID)).Acres);
                    // Production adds yield × field acres only for crop years with a positive
                    // yield, while acres counts every field in the group, so fields without a
                    // yield still add to the divisor. 10 acres at 150 and 30 acres at 0 give 1500
                    // / 40 = 37.5.
                    double production = g.Where(c => c.Crop1Yield > 0).Sum(c => c.Crop1Yield * fields.First(f => f.ID.Equals(c.fieldID)).Acres);
                    // avgYield is 0 instead of a division by zero when the group's acres sum to 0.
                    return new CropProductionTrends
                    {
                        cropYear = g.Key.CropYear,
                        cropName = g.Key.CropName,
                        fieldCount = g.Count(),
                        acres = acres,
                        totalProduction = production,
                        avgYield = acres > 0 ? production / acres : 0
                    };
                }).ToList();
        }

        /// <summary>
        /// The cropping summary: each field crop year with its field, plan, latest soil test and
        /// stored model results.
        /// </summary>
        public static List<CroppingSummary> getCroppingSummaryDataset(int startYear, int endYear, int mode, string collection)
        {
            Farms theFarm = GetData.Data.getCurrentFarm();
            List<Fields> fields = collectionFields(mode, collection);
            List<CroppingSummary> result = new List<CroppingSummary>();
            // One summary row per crop year, ordered by field AlphaNumericName, then year. The
            // plan, the latest valid-dated test and the stored results are looked up again for
            // each row.
            foreach (CropYears c in cropYearsOf(fields, startYear, endYear))
            {
                Fields f = fields.First(x => x.ID.Equals(c.fieldID));
                FieldPlans plan = DataAccess.Data.FieldPlansList.Find(p => p.fieldID.Equals(f.ID));
                // The latest test is the same for every crop year of the field; it is not matched
                // to the year.
                SoilTests t = lastSoilTest(f);
                ModelResultsNM nm = DataAccess.Data.ModelResultsNMList.Find(r => r.fieldID.Equals(f.ID) && r.cropYear == c.CropYear);
                ModelResultsR2 r2 = DataAccess.Data.ModelResultsR2List.Find(r => r.fieldID.Equals(f.ID) && r.cropYear == c.CropYear);
                ModelResultsPI pi = DataAccess.Data.ModelResultsPIList.Find(r => r.fieldID.Equals(f.ID) && r.cropYear == c.CropYear);
                CroppingSummary s = new CroppingSummary();
                s.ID = c.ID;
                s.farmID = c.farmID;
                s.fieldID = c.fieldID;
                s.CropYear = c.CropYear;
                s.CropName = c.CropName;
                s.Tillage = c.Tillage;
                s.YieldGoal = c.YieldGoal;
                // A missing farm gives false for CAFO and a blank flow note.
                s.isFarmCafo = theFarm != null && theFarm.IsCafo;
                s.fieldName = f.Name;
                s.cropName = c.CropName;
                s.narrativeNotes = c.Notes;
                s.concFlowNotes = theFarm == null ? "" : theFarm.ConcFlowNotes;
                s.fieldAcres = f.Acres;
                s.county = f.County;
                s.soilSeriesAg = f.SoilSeriesAg;
                s.soilSymbolAg = f.SoilSymbolAg;
                s.soilSeries = f.SoilSeries;
                s.soilSymbol = f.SoilSymbol;
                s.slope = f.Slope;
                s.subfarm = f.subFarmName;
                // reportPeriod is the two years joined by a hyphen without spaces.
                s.reportPeriod = startYear.ToString() + "-" + endYear.ToString();
                s.reportStartYear = startYear;
                // Without a field plan, the plan columns keep their defaults.
                if (plan != null)
                {
                    s.contour = plan.Contour.ToString();
                    s.filter = plan.FilterStrip.ToString();
                    s.soilTexture = plan.SoilTexture;
                    s.fieldT = plan.SoilT;
                    s.rotAvgPI = plan.AvgPI;
                    s.SCI = plan.SCI;
                    s.startYear = plan.StartYear;
                    s.rotLength = plan.RotationLength;
                    s.numericUpDownPBalStart = plan.PBalStartYear;
                    s.textBoxPBalYears = plan.PBalRotationLength;
                    s.labelP2O5Removal = plan.RemovalP2O5;
                    s.labelP2O5Balance = plan.BalP2O5;
                    s.labelK2ORemoval = plan.RemovalK2O;
                    s.labelK2OBalance = plan.BalK2O;
                }
                if (t != null)
                {
                    s.avgpH = t.AvgpH;
                    s.avgOM = t.AvgOM;
                    s.avgP = t.AvgP;
                    s.avgK = t.AvgK;
                }
                if (r2 != null)
                    s.soilLoss = r2.SoilLoss;
                if (pi != null)
                {
                    s.labelTotalPI = pi.Total;
                    s.labelParticulatePI = pi.SoilParticulate;
                    s.labelSolublePI = pi.Soluble;
                    s.labelAcuteWinterLossPI = pi.SolubleWinter;
                }
                if (nm != null)
                {
                    s.dbResultsNM_TotalRec_N = nm.RecN;
                    s.dbResultsNM_TotalRec_P2O5 = nm.RecP2O5;
                    s.dbResultsNM_TotalRec_K2O = nm.RecK2O;
                    s.labelLegumeCreditN = nm.Prior1LegumeCreditN;
                    // The prior-year manure credit adds the first and second prior-year credits;
                    // the planned manure and fertilizer credits stay separate below.
                    s.labelManureCreditN = nm.Prior1ManureCreditN + nm.Prior2ManureCreditN;
                    s.labelManureCreditP2O5 = nm.Prior1ManureCreditP2O5 + nm.Prior2ManureCreditP2O5;
                    s.labelManureCreditK2O = nm.Prior1ManureCreditK2O + nm.Prior2ManureCreditK2O;
                    s.labelManureN = nm.PlanManureCreditN;
                    s.labelManureP2O5 = nm.PlanManureCreditP2O5;
                    s.labelManureK2O = nm.PlanManureCreditK2O;
                    s.labelFertilizerN = nm.PlanFertCreditN;
                    s.labelFertilizerP2O5 = nm.PlanFertCreditP2O5;
                    s.labelFertilizerK2O = nm.PlanFertCreditK2O;
                    s.labelTotalN = nm.TotalCreditsN;
                    s.labelTotalP2O5 = nm.TotalCreditsP2O5;
                    s.labelTotalK2O = nm.TotalCreditsK2O;
                    s.labelAdjRecN = nm.NetRecN;
                    s.labelAdjRecP2O5 = nm.NetRecP2O5;
                    s.labelAdjRecK2O = nm.NetRecK2O;
                    // Over/under is total credits minus total needs, so credits of 180 and needs
                    // of 150 give 30, and a shortfall gives a negative value.
                    s.labelOverUnderN = nm.TotalCreditsN - nm.TotalNeedsN;
                    s.labelOverUnderP2O5 = nm.TotalCreditsP2O5 - nm.TotalNeedsP2O5;
                    s.labelOverUnderK2O = nm.TotalCreditsK2O - nm.TotalNeedsK2O;
                }
                result.Add(s);
            }
            return result;
        }

        #endregion crop years

        #region stored model results

        public static List<AnnualSoilLoss> getAnnualSoilLoss(int mode, string collection)
        {
            List<Fields> fields = collectionFields(mode, collection);
            List<AnnualSoilLoss> result = new List<AnnualSoilLoss>();
            // One row per stored R2 result on a collection field, ordered by field
            // AlphaNumericName, then year; results of other fields are ignored.
            foreach (ModelResultsR2 r in DataAccess.Data.ModelResultsR2List.FindAll(r => fields.Exists(f => f.ID.Equals(r.fieldID))).OrderBy(r => fields.First(f => f.ID.Equals(r.fieldID)).AlphaNumericName).ThenBy(r => r.cropYear))
            {
                Fields f = fields.First(x => x.ID.Equals(r.fieldID));
                // A result may have no matching crop year; the crop and tillage columns are then
                // blank.
                CropYears c = cropYearOf(f, r.cropYear);
                FieldPlans plan = DataAccess.Data.FieldPlansList.Find(p => p.fieldID.Equals(f.ID));
                result.Add(new AnnualSoilLoss
                {
                    fieldID = f.ID,
                    subfarm = f.subFarmName,
                    fieldName = f.Name,
                    acres = f.Acres,
                    soilSymbol = f.SoilSymbol,
                    slope = f.Slope,
                    cropYear = r.cropYear,
                    cropName = c == null ? "" : c.CropName,
                    cropAbbrev = c == null ? "" : GetLookup.Data.getCropAbbrev(c.CropName),
                    tillage = c == null ? "" : c.Tillage,
                    tillageAbbrev = c == null ? "" : GetLookup.Data.getCropData_TillageAbbr(c.Tillage),
                    soilLoss = r.SoilLoss,
                    fieldT = plan == null ? 0 : plan.SoilT,
                    rotationSoilLoss = plan == null ? 0 : plan.ConsSoilLoss,
                    springSurfaceResidueCover = r.SpringSurfaceResidueCover
                });
            }
            return result;
        }

        public static List<AnnualPI> getAnnualPIValues(int mode, string collection)
        {
            List<Fields> fields = collectionFields(mode, collection);
            List<AnnualPI> result = new List<AnnualPI>();
            // Same shape as getAnnualSoilLoss, over the stored PI results; rotationAvgPI comes
            // from the field plan, 0 without one.
            foreach (ModelResultsPI r in DataAccess.Data.ModelResultsPIList.FindAll(r => fields.Exists(f => f.ID.Equals(r.fieldID))).OrderBy(r => fields.First(f => f.ID.Equals(r.fieldID)).AlphaNumericName).ThenBy(r => r.cropYear))
            {
                Fields f = fields.First(x => x.ID.Equals(r.fieldID));
                CropYears c = cropYearOf(f, r.cropYear);
                FieldPlans plan = DataAccess.Data.FieldPlansList.Find(p => p.fieldID.Equals(f.ID));
                result.Add(new AnnualPI
                {
                    fieldID = f.ID,
                    subfarm = f.subFarmName,
                    fieldName = f.Name,
                    acres = f.Acres,
                    cropYear = r.cropYear,
                    cropName = c == null ? "" : c.CropName,
                    tillage = c == null ? "" : c.Tillage,
                    totalPI = r.Total,
                    particulatePI = r.SoilParticulate,
                    solublePI = r.Soluble,
                    manureFrozenPI = r.ManureFrozen,
                    manureNonFrozenPI = r.ManureNonFrozen,
                    rotationAvgPI = plan == null ? 0 : plan.AvgPI
                });
            }
            return result;
        }

        /// <summary>
        /// Winter manure applications of the source (all sources when blank) in the year with
        /// the field's stored winter soluble P loss as its acute winter P index.
        /// </summary>
        public static List<AcuteWinterLoss> getAcutePIndexValues(int cropYear, string sourceName, int mode, string collection)
        {
            Farms theFarm = GetData.Data.getCurrentFarm();
            List<AcuteWinterLoss> result = new List<AcuteWinterLoss>();
            foreach (Fields f in collectionFields(mode, collection))
            {
                // SeasonCode 1 selects the applications, and a given source name must match
                // exactly, case included.
                foreach (NutrientApps app in DataAccess.Data.NutrientAppsList.FindAll(a => a.fieldID.Equals(f.ID) && a.CropYear == cropYear && a.SeasonCode == 1 && (String.IsNullOrWhiteSpace(sourceName) || a.sourceName == sourceName)))
                {
                    // The PI result belongs to the field and year, so every application on the
                    // field repeats the same SolubleWinter value; without a result it is 0.
                    ModelResultsPI pi = DataAccess.Data.ModelResultsPIList.Find(r => r.fieldID.Equals(f.ID) && r.cropYear == cropYear);
                    // maxAllowableRate holds the application's own rate, and totalManureVolume its
                    // total applied.
                    result.Add(new AcuteWinterLoss
                    {
                        farm = theFarm == null ? "" : theFarm.Name,
                        isCAFO = theFarm != null && theFarm.IsCafo,
                        subfarm = f.subFarmName,
                        cropYear = cropYear,
                        fieldName = f.Name,
                        sourceName = app.sourceName,
                        maxAllowableRate = app.Rate,
                        maxAcuteWinterPI = pi == null ? 0 : pi.SolubleWinter,
                        isDNRApprovedWinter = f.IsWinterApprovedDNR,
                        winterSpreadableAcres = GetData.Data.getWinterManureAcres(f),
                        totalManureVolume = app.TotalApplied
                    });
                }
            }
            return result;
        }

        public static List<ComplianceCheckField> createComplianceCheckFieldData(int startYear, int endYear, int planYear, int STPorPI, int mode, string collection)
        {
            List<Fields> fields = collectionFields(mode, collection);
            List<ComplianceCheckField> result = new List<ComplianceCheckField>();
            // Only results inside the inclusive year range and on collection fields are
            // considered.
            foreach (ModelResultsCompliance r in DataAccess.Data.ModelResultsComplianceList.FindAll(r => r.cropYear >= startYear && r.cropYear <= endYear && fields.Exists(f => f.ID.Equals(r.fieldID))).OrderBy(r => r.cropYear))
            {
                // A result is skipped when all of these hold: no rotational problem text, neither
                // the rotational soil loss flag nor the rotational PI flag set, and no excess P2O5
                // problem text. Any one of them keeps it.
                if (String.IsNullOrWhiteSpace(r.RotationalProblems) && !r.RotationalSoilLoss && !r.RotationalPI && String.IsNullOrWhiteSpace(r.ExcessProblemsP2O5))
                    continue;
                result.Add(newComplianceRow(fields.First(f => f.ID.Equals(r.fieldID)), r));
            }
            // The returned order is by field name, then year.
            return result.OrderBy(r => r.fieldName).ThenBy(r => r.cropYear).ToList();
        }

        public static List<ComplianceCheckField> getComplianceAppRestriction(int startYear, int endYear, int mode, string collection)
        {
            List<Fields> fields = collectionFields(mode, collection);
            // A result is listed when it has application problem text or restriction problem text;
            // rows are sorted by field name, then year.
            return DataAccess.Data.ModelResultsComplianceList.FindAll(r => r.cropYear >= startYear && r.cropYear <= endYear && fields.Exists(f => f.ID.Equals(r.fieldID))
                    && (!String.IsNullOrWhiteSpace(r.AppProblems) || !String.IsNullOrWhiteSpace(r.RestrictionProblems)))
                .Select(r => newComplianceRow(fields.First(f => f.ID.Equals(r.fieldID)), r)).OrderBy(r => r.fieldName).ThenBy(r => r.cropYear).ToList();
        }

        /// <summary>
        /// Crop, soil loss, PI, tolerable soil loss and soil test P are looked up by field and the
        /// result's year; each missing record gives a blank or zero.
        /// </summary>
        private static ComplianceCheckField newComplianceRow(Fields f, ModelResultsCompliance r)
        {
            CropYears c = cropYearOf(f, r.cropYear);
            FieldPlans plan = DataAccess.Data.FieldPlansList.Find(p => p.fieldID.Equals(f.ID));
            ModelResultsR2 r2 = DataAccess.Data.ModelResultsR2List.Find(x => x.fieldID.Equals(f.ID) && x.cropYear == r.cropYear);
            ModelResultsPI pi = DataAccess.Data.ModelResultsPIList.Find(x => x.fieldID.Equals(f.ID) && x.cropYear == r.cropYear);
            return new ComplianceCheckField
            {
                fieldID = f.ID,
                subfarm = f.subFarmName,
                fieldName = f.Name,
                acres = f.Acres,
                cropYear = r.cropYear,
                cropName = c == null ? "" : c.CropName,
                soilLoss = r2 == null ? 0 : r2.SoilLoss,
                fieldT = plan == null ? 0 : plan.SoilT,
                totalPI = pi == null ? 0 : pi.Total,
                soilTestP = plan == null ? 0 : plan.SoilTestP,
                excessN = r.ExcessN,
                excessP2O5 = r.ExcessP2O5,
                rotationalProblems = r.RotationalProblems,
                appProblems = r.AppProblems,
                restrictionProblems = r.RestrictionProblems
            };
        }

        /// <summary>
        /// The stored guidance of each field for the crop year.
        /// </summary>
        public static List<Guidance> getGuidance(int cropYear)
        {
            Farms theFarm = GetData.Data.getCurrentFarm();
            List<Guidance> result = new List<Guidance>();
            // Always uses the whole farm's active fields. A field without a compliance result for
            // the year gets no row.
            foreach (Fields f in collectionFields(0, ""))
            {
                ModelResultsCompliance r = DataAccess.Data.ModelResultsComplianceList.Find(x => x.fieldID.Equals(f.ID) && x.cropYear == cropYear);
                if (r == null)
                    continue;
                // The overall, spring, summer and fall guidance all carry the compliance result's
                // GuidanceMessage; only winter comes from the winter spreading practice messages.
                result.Add(new Guidance
                {
                    Farm = theFarm == null ? "" : theFarm.Name,
                    Field = f.Name,
                    FieldID = f.ID,
                    Name = f.Name,
                    Acres = f.Acres,
                    CropYear = cropYear,
                    GuidanceAll = r.GuidanceMessage,
                    GuidanceSpring = r.GuidanceMessage,
                    GuidanceSummer = r.GuidanceMessage,
                    GuidanceFall = r.GuidanceMessage,
                    GuidanceWinter = GetData.Data.getWinterManureSpreadingPracticeMessages(f.ID, cropYear)
                });
            }
            return result;
        }

        /// <summary>
        /// One advisory message per field and message text over the years, with the years it
        /// applies to.
        /// </summary>
        public static List<ComplianceAdvisoryMessages> getGuidanceAdvisoryMessages(int startYear, int mode, string collection, int endYear)
        {
            List<Fields> fields = collectionFields(mode, collection);
            // Results are kept when they fall inside the inclusive year range, belong to a
            // collection field and have a non-blank message. They are grouped by field ID and
            // exact message text. A message stored for Y and Y+2 becomes one row with cropYears
            // "Y,Y+2": years ascending, comma-separated, no spaces. messageEqualityComparer then
            // removes rows it treats as equal.
            return DataAccess.Data.ModelResultsComplianceList.FindAll(r => r.cropYear >= startYear && r.cropYear <= endYear && !String.IsNullOrWhiteSpace(r.GuidanceMessage) && fields.Exists(f => f.ID.Equals(r.fieldID)))
                .GroupBy(r => new { r.fieldID, r.GuidanceMessage })
                .Select(g => new ComplianceAdvisoryMessages
                {
                    fieldName = fields.First(f => f.ID.Equals(g.Key.fieldID)).Name,
                    cropYears = string.Join(",", g.Select(r => r.cropYear).OrderBy(y => y)),
                    maskKey = 1,
                    advisoryMsg = g.Key.GuidanceMessage
                }).Distinct(new messageEqualityComparer()).OrderBy(m => m.fieldName).ToList();
        }

        public static List<TransectSurvey> getTransectSurvey(int mode, string collection)
        {
            string farm = currentFarmName();
            List<Fields> fields = collectionFields(mode, collection);
            List<TransectSurvey> result = new List<TransectSurvey>();
            // Ordered by year only, so fields interleave within each year.
            foreach (ModelResultsR2 r in DataAccess.Data.ModelResultsR2List.FindAll(r => fields.Exists(f => f.ID.Equals(r.fieldID))).OrderBy(r => r.cropYear))
            {
                Fields f = fields.First(x => x.ID.Equals(r.fieldID));
                CropYears c = cropYearOf(f, r.cropYear);
                FieldPlans plan = DataAccess.Data.FieldPlansList.Find(p => p.fieldID.Equals(f.ID));
                result.Add(new TransectSurvey
                {
                    ID = f.ID,
                    Name = f.Name,
                    Acres = f.Acres,
                    Farm = farm,
                    Subfarm = f.subFarmName,
                    CropYear = r.cropYear,
                    Crop = c == null ? "" : c.CropName,
                    Tillage = c == null ? "" : c.Tillage,
                    SoilLoss = r.SoilLoss,
                    SpringSurfaceResidueCover = r.SpringSurfaceResidueCover,
                    FieldT = plan == null ? 0 : plan.SoilT,
                    Irrigated = c != null && c.IsIrrigated,
                    Contour = plan == null ? "" : plan.Contour.ToString(),
                    FilterStrip = plan == null ? "" : plan.FilterStrip.ToString(),
                    YearNotes = c == null ? "" : c.Notes
                });
            }
            return result;
        }

        /// <summary>
        /// Runs the P trade model (as updateType asks: only stale results, or all) over the
        /// fields from the start year on and returns its results for the plan years from the
        /// start year with a P delivered (PTP) of zero or more.
        /// </summary>
        private static List<SnapPlusModelResult<PTradeInputParams, PTradeResultParams>> runPTrade(ModelUpdateType updateType, Farms theFarm, List<Fields> fields, int startYear)
        {
            // The soil-loss-only setting goes to ModelUtil, and ForceUpdate carries the caller's
            // updateType into the run.
            ModelUtil mutil = new ModelUtil(SnapPlusSettings.SoilLossOnlyMode);
            mutil.ForceUpdate = updateType;
            mutil.RunAllPTrade(theFarm, fields, startYear);
            // A null Results list counts as an empty run, and result sets without P trade results
            // are skipped before the rest are flattened. Plan years before startYear and negative
            // PTP values are dropped, so a field whose every year has a negative PTP gets no row
            // and appears in GetIneligibleForPtrade.
            return (mutil.Results ?? new List<ModelsResult>()).Where(r => r.PTradeResults != null).SelectMany(r => r.PTradeResults)
                .Where(r => r.Input.Params.PlanYear >= startYear && r.Params.PTP >= 0).ToList();
        }

        /// <summary>
        /// Sediment trade: the clay and silt the P trade run delivers (tons per acre) for each
        /// field year of the collection from the start year on, and the field's total.
        /// </summary>
        public static List<TSSTradeResult> GetTSSTradeResults(ModelUpdateType updateType, int mode, string collection, int startYear)
        {
            Farms theFarm = GetData.Data.getCurrentFarm();
            List<Fields> fields = collectionFields(mode, collection);
            List<TSSTradeResult> result = new List<TSSTradeResult>();
            foreach (SnapPlusModelResult<PTradeInputParams, PTradeResultParams> r in runPTrade(updateType, theFarm, fields, startYear))
            {
                // Results of fields outside the collection are skipped.
                Fields f = fields.Find(x => x.ID.Equals(r.Input.FieldID));
                if (f == null)
                    continue;
                TSSTradeResult t = new TSSTradeResult();
                t.Farm = theFarm.Name;
                t.Field = f.Name;
                t.FieldID = f.ID;
                t.County = f.County;
                t.SoilSymbol = r.Input.Params.SoilSymbol;
                t.SoilSeries = r.Input.Params.SoilSeries;
                t.Acres = f.Acres;
                t.CropYear = r.Input.Year;
                t.SlopeLengthToWater = f.SlopeLengthToWater;
                t.SedDeliveryClay = r.Input.Params.SedimentDeliveryClay;
                t.SedDeliverySilt = r.Input.Params.SedimentDeliverySilt;
                // Clay 0.3 and silt 0.5 tons per acre give 0.8 tons per acre; on a 40-acre field
                // that is 0.8 × 40 = 32 tons for the field year.
                t.TSSperAcre = t.SedDeliveryClay + t.SedDeliverySilt;
                t.TSS = t.TSSperAcre * f.Acres;
                result.Add(t);
            }
            return result.OrderBy(t => t.Field).ThenBy(t => t.CropYear).ToList();
        }

        /// <summary>
        /// Phosphorus trade: each field year of the P trade run from the start year on with its P
        /// delivered (PTP, pounds per field), its field, plan and crop data.
        /// </summary>
        public static List<PTradeResult> GetPTradeResults(ModelUpdateType updateType, int mode, string collection, int startYear)
        {
            Farms theFarm = GetData.Data.getCurrentFarm();
            List<Fields> fields = collectionFields(mode, collection);
            List<PTradeResult> result = new List<PTradeResult>();
            foreach (SnapPlusModelResult<PTradeInputParams, PTradeResultParams> r in runPTrade(updateType, theFarm, fields, startYear))
            {
                Fields f = fields.Find(x => x.ID.Equals(r.Input.FieldID));
                if (f == null)
                    continue;
                CropYears c = cropYearOf(f, r.Input.Year);
                FieldPlans plan = DataAccess.Data.FieldPlansList.Find(p => p.fieldID.Equals(f.ID));
                PTradeResult p = new PTradeResult();
                p.Farm = theFarm.Name;
                p.Field = f.Name;
                p.FieldID = f.ID;
                p.County = f.County;
                p.SoilSymbol = r.Input.Params.SoilSymbol;
                p.SoilSeries = r.Input.Params.SoilSeries;
                p.Acres = f.Acres;
                p.Slope = f.Slope;
                p.SlopeLength = f.SlopeLength;
                p.BelowFieldSlope = f.SlopeToWater;
                p.BelowFieldSlopeLength = f.SlopeLengthToWater;
                p.Contour = plan == null ? 0 : plan.Contour;
                p.FilterStrip = plan == null ? 0 : plan.FilterStrip;
                // Tiled is true when the field's ArtificalDrainage value is above zero.
                p.Tiled = f.ArtificalDrainage > 0;
                p.Irrigated = c != null && c.IsIrrigated;
                p.Crop = c == null ? "" : c.CropName;
                p.Tillage = c == null ? "" : c.Tillage;
                p.Year = r.Input.Year;
                // Soil group, OM and P come from the Bray P1 inputs only when both the results and
                // their inputs exist; otherwise they keep their defaults.
                if (r.Input.Params.ResultsBrayP1 != null && r.Input.Params.ResultsBrayP1.Inputs != null)
                {
                    p.SoilGroup = r.Input.Params.ResultsBrayP1.Inputs.SoilFertilityGroup;
                    p.SoilTestOM = r.Input.Params.ResultsBrayP1.Inputs.TestOM;
                    p.SoilTestP = r.Input.Params.ResultsBrayP1.Inputs.TestP;
                }
                // SoilLoss holds the P trade input's total sediment delivery, not the stored R2
                // soil loss.
                p.SoilLoss = r.Input.Params.SedimentDeliveryTotal;
                p.PTP = r.Params.PTP;
                result.Add(p);
            }
            // Each field's acres count once however many years it has. Field A of 20 acres with
            // three years and field B of 30 acres give 50, not 90. Every row then gets this total
            // and the any-filter-strip flag.
            double totalAcres = result.Select(r => r.FieldID).Distinct().Sum(id => fields.First(f => f.ID.Equals(id)).Acres);
            bool anyStrip = result.Any(r => r.FilterStrip > 0);
            result.ForEach(r => { r.TotalAcres = totalAcres; r.AnyStripCrop = anyStrip; });
            return result.OrderBy(r => r.Field).ThenBy(r => r.Year).ToList();
        }

        /// <summary>
        /// One row per crop year of each active field of the collection that has no P trade
        /// result, marked -9999 for the values that could not be computed.
        /// </summary>
        public static List<PTradeResult> GetIneligibleForPtrade(List<PTradeResult> pResults, int mode, string collection)
        {
            string farm = currentFarmName();
            List<PTradeResult> result = new List<PTradeResult>();
            // A field is ineligible when no P trade row carries its ID.
            foreach (Fields f in collectionFields(mode, collection).FindAll(f => !pResults.Exists(p => p.FieldID.Equals(f.ID))))
            {
                // Every crop year of such a field is listed, oldest first, with no year range
                // applied.
                foreach (CropYears c in DataAccess.Data.CropYearsList.FindAll(c => c.fieldID.Equals(f.ID)).OrderBy(c => c.CropYear))
                {
                    result.Add(new PTradeResult { Farm = farm, Field = f.Name, FieldID = f.ID, County = f.County, SoilSymbol = f.SoilSymbol, SoilSeries = f.SoilSeries, Acres = f.Acres, Year = c.CropYear, Crop = c.CropName, Tillage = c.Tillage, PTP = -9999, SoilLoss = -9999 });
                }
            }
            // Sorted by field name only. OrderBy is stable, so each field's years stay in the
            // ascending order they were added.
            return result.OrderBy(r => r.Field).ToList();
        }

        #endregion stored model results

        #region nutrient applications

        /// <summary>
        /// One row per manure and fertilizer application of each crop year of the collection's
        /// fields in the year; a crop year without applications gets one row without a source.
        /// Recommendations and credits come from the stored nutrient balance results.
        /// </summary>
        public static List<NutrientAppsField> createNutrientAppsFieldData(int cropYear, int mode, string collection)
        {
            string farm = currentFarmName();
            List<NutrientAppsField> result = new List<NutrientAppsField>();
            foreach (Fields f in collectionFields(mode, collection))
            {
                CropYears c = cropYearOf(f, cropYear);
                // Fields without a crop year in cropYear get no rows at all.
                if (c == null)
                    continue;
                // The previous year's crop year, if any, fills the prior crop columns.
                CropYears prior = cropYearOf(f, cropYear - 1);
                ModelResultsNM nm = DataAccess.Data.ModelResultsNMList.Find(r => r.fieldID.Equals(f.ID) && r.cropYear == cropYear);
                // The latest valid-dated test supplies AvgP and AvgK whatever its year.
                SoilTests t = lastSoilTest(f);
                List<NutrientAppsField> rows = new List<NutrientAppsField>();
                foreach (NutrientApps app in DataAccess.Data.NutrientAppsList.FindAll(a => a.fieldID.Equals(f.ID) && a.CropYear == cropYear))
                {
                    NutrientSources src = sourceOf(app);
                    // Each application row starts from a new row built by newNutrientAppsField
                    // with the shared field, crop, results and test values, then gets its own
                    // application values.
                    NutrientAppsField row = newNutrientAppsField(farm, f, c, prior, nm, t);
                    row.applicationID = app.ID.ToString();
                    row.fertilizerName = app.sourceName;
                    row.ManureFertApps = "Manure";
                    row.Rate = app.Rate;
                    row.RateUnits = app.RateUnits;
                    row.season = app.Season;
                    row.appTime = app.appTime;
                    row.appNotes = app.Notes;
                    row.appAcres = app.AppliedAcres;
                    row.totalAmt = app.TotalApplied;
                    row.isActual = app.IsActual ? "Yes" : "No";
                    row.spreadMethod = GetData.Data.getSpreadMethod(app);
                    // Planned nutrients use the manure analysis per ton or per 1000 gallons; they
                    // are 0 when the source is missing.
                    row.PlndN = manureNutrient(app, src, src == null ? 0 : src.N);
                    row.PlndP205 = manureNutrient(app, src, src == null ? 0 : src.P2O5);
                    row.PlndK20 = manureNutrient(app, src, src == null ? 0 : src.K2O);
                    // Math.Round rounds each per-acre amount to even on halves, so 12.5 becomes 12
                    // and 13.5 becomes 14, before the three values are joined with hyphens.
                    row.npk = Math.Round(row.PlndN).ToString() + "-" + Math.Round(row.PlndP205).ToString() + "-" + Math.Round(row.PlndK20).ToString();
                    rows.Add(row);
                }
                foreach (FertilizerApps app in DataAccess.Data.FertilizerAppsList.FindAll(a => a.fieldID.Equals(f.ID) && a.CropYear == cropYear))
                {
                    FertilizerSources src = sourceOf(app);
                    NutrientAppsField row = newNutrientAppsField(farm, f, c, prior, nm, t);
                    row.applicationID = app.ID.ToString();
                    row.fertilizerName = app.sourceName;
                    row.ManureFertApps = "Fertilizer";
                    row.Rate = app.Rate;
                    row.RateUnits = app.RateUnits;
                    row.season = app.Season;
                    row.appTime = app.appTime;
                    row.appNotes = app.Notes;
                    row.appAcres = app.AppliedAcres;
                    row.totalAmt = app.TotalApplied;
                    row.isActual = app.IsActual ? "Yes" : "No";
                    // Planned nutrients use the fertilizer percentages and LiquidDensity; they are
                    // 0 when the source is missing.
                    row.PlndN = fertNutrient(app, src, src == null ? 0 : src.N);
                    row.PlndP205 = fertNutrient(app, src, src == null ? 0 : src.P2O5);
                    row.PlndK20 = fertNutrient(app, src, src == null ? 0 : src.K2O);
                    row.npk = Math.Round(row.PlndN).ToString() + "-" + Math.Round(row.PlndP205).ToString() + "-" + Math.Round(row.PlndK20).ToString();
                    rows.Add(row);
                }
                // A crop year with neither manure nor fertilizer applications still gets one row,
                // without an application ID, which setProduct marks Not Applicable.
                if (rows.Count == 0)
                {
                    NutrientAppsField row = newNutrientAppsField(farm, f, c, prior, nm, t);
                    row.fertilizerName = " ";
                    rows.Add(row);
                }
                // The distinct non-empty seasons of all the crop year's rows, in first-seen order
                // and joined by comma and space, go on every row. Manure in Spring plus fertilizer
                // in Spring and Fall give "Spring, Fall".
                string seasons = string.Join(", ", rows.Select(r => r.season).Where(s => !String.IsNullOrEmpty(s)).Distinct());
                rows.ForEach(r => r.seasons = seasons);
                rows.ForEach(r => setProduct(r));
                result.AddRange(rows);
            }
            return result;
        }

        /// <summary>
        /// The product of an application row: its source, the total amount and the amount part
        /// of the rate units (gal of gal/a); rows without an application have none.
        /// </summary>
        private static void setProduct(NutrientAppsField row)
        {
            row.groupedCropName = row.CropName;
            row.nutrientName = row.fertilizerName;
            row.productQuantity = row.totalAmt;
            // The unit is the part of RateUnits before the first slash, trimmed: "gal/a" gives
            // "gal", and "tons" with no slash stays "tons".
            string unit = String.IsNullOrWhiteSpace(row.RateUnits) ? "" : row.RateUnits.Split('/')[0].Trim();
            // Rows without an application have a null or blank applicationID and show Not
            // Applicable whatever their units.
            row.productUnit = String.IsNullOrWhiteSpace(row.applicationID) ? "Not Applicable" : unit;
            row.nutrientProductUnit = row.productUnit;
        }

        /// <summary>
        /// Builds the columns shared by every row of one field crop year: field, crop, prior crop,
        /// soil test, nutrient balance and N restriction. c must not be null, while prior, nm and t
        /// may be.
        /// </summary>
        private static NutrientAppsField newNutrientAppsField(string farm, Fields f, CropYears c, CropYears prior, ModelResultsNM nm, SoilTests t)
        {
            NutrientAppsField row = new NutrientAppsField();
            row.ID = f.ID;
            row.farmID = f.farmID;
            row.Name = f.Name;
            row.AlphaNumericName = f.AlphaNumericName;
            row.Acres = f.Acres;
            row.farmName = farm;
            row.subfarm = f.subFarmName;
            row.totalAcres = f.Acres;
            row.CropName = c.CropName;
            row.CropYear = c.CropYear;
            row.YieldGoal = c.YieldGoal;
            // Tillage holds the lookup abbreviation and TillageName the full name; the prior crop
            // tillage columns are split the same way.
            row.Tillage = GetLookup.Data.getCropData_TillageAbbr(c.Tillage);
            row.TillageName = c.Tillage;
            row.priorCropName = prior == null ? "" : prior.CropName;
            row.priorCropYear = prior == null ? 0 : prior.CropYear;
            row.priorCropTillageName = prior == null ? "" : prior.Tillage;
            row.priorCropTillage = prior == null ? "" : GetLookup.Data.getCropData_TillageAbbr(prior.Tillage);
            row.priorCropAbbrv = prior == null ? "" : GetLookup.Data.getCropAbbrev(prior.CropName);
            // A single space, not an empty string, marks a row without a source.
            row.fertilizerName = " ";
            if (t != null)
            {
                row.AvgP = t.AvgP;
                row.AvgK = t.AvgK;
            }
            if (nm != null)
            {
                row.RecN = nm.RecN;
                row.RecP205 = nm.RecP2O5;
                row.RecK20 = nm.RecK2O;
                row.AdjRecN = nm.NetRecN;
                row.AdjRecP205 = nm.NetRecP2O5;
                row.AdjRecK20 = nm.NetRecK2O;
                row.p205CrpRmvl = nm.CropRemovalP2O5;
                row.k20CrpRmvl = nm.CropRemovalK2O;
                row.legumeCreditN = nm.Prior1LegumeCreditN;
                row.SecondYrManureCredit = nm.Prior2ManureCreditN;
                // The UW differences are total credits minus total needs. A positive N value sets
                // the over-application mark and a negative one the under-application mark; exactly
                // zero sets neither.
                row.UWRecsN = nm.TotalCreditsN - nm.TotalNeedsN;
                row.UWRecsP205 = nm.TotalCreditsP2O5 - nm.TotalNeedsP2O5;
                row.UWRecsK20 = nm.TotalCreditsK2O - nm.TotalNeedsK2O;
                row.UWRecsOverApplication = row.UWRecsN > 0 ? "N" : "";
                row.UWRecsUnderApplication = row.UWRecsN < 0 ? "N" : "";
                // credits is the rounded total credits as N-P-K text: 150.4, 60.6 and 90 give
                // "150-61-90".
                row.credits = Math.Round(nm.TotalCreditsN).ToString() + "-" + Math.Round(nm.TotalCreditsP2O5).ToString() + "-" + Math.Round(nm.TotalCreditsK2O).ToString();
            }
            FieldRestrictions rest = DataAccess.Data.FieldRestrictionsList.Find(r => r.fieldID.Equals(f.ID));
            // The N restriction comes from the field's first restriction record, blank without
            // one.
            row.NRestriction = rest == null ? "" : rest.NRestriction;
            return row;
        }

        /// <summary>
        /// The nutrient management and spreading rows of the year (the same rows as the
        /// nutrient applications by field).
        /// </summary>
        public static List<NutrientAppsField> getNutrientSourcesList(int cropYear, int mode, string collection)
        {
            return createNutrientAppsFieldData(cropYear, mode, collection);
        }

        public static List<NutrientManagementPlan> getNutMgtData(int cropYear, int mode, string collection)
        {
            List<NutrientManagementPlan> result = new List<NutrientManagementPlan>();
            foreach (Fields f in collectionFields(mode, collection))
            {
                CropYears c = cropYearOf(f, cropYear);
                if (c == null)
                    continue;
                ModelResultsNM nm = DataAccess.Data.ModelResultsNMList.Find(r => r.fieldID.Equals(f.ID) && r.cropYear == cropYear);
                // Fields without a crop year in the year are skipped; the stored nutrient values
                // stay 0 when there is no nutrient balance result.
                NutrientManagementPlan p = new NutrientManagementPlan { fieldID = f.ID, subfarm = f.subFarmName, fieldName = f.Name, Acres = f.Acres, cropYear = cropYear, cropName = c.CropName, tillage = c.Tillage };
                if (nm != null)
                {
                    p.recN = nm.RecN;
                    p.recP2O5 = nm.RecP2O5;
                    p.recK2O = nm.RecK2O;
                    p.manureN = nm.PlanManureCreditN;
                    p.manureP2O5 = nm.PlanManureCreditP2O5;
                    p.manureK2O = nm.PlanManureCreditK2O;
                    p.fertN = nm.PlanFertCreditN;
                    p.fertP2O5 = nm.PlanFertCreditP2O5;
                    p.fertK2O = nm.PlanFertCreditK2O;
                    p.netRecN = nm.NetRecN;
                    p.netRecP2O5 = nm.NetRecP2O5;
                    p.netRecK2O = nm.NetRecK2O;
                }
                ModelResultsCompliance comp = DataAccess.Data.ModelResultsComplianceList.Find(r => r.fieldID.Equals(f.ID) && r.cropYear == cropYear);
                // levelN is the stored compliance result's ExcessLevelN, 0 when the field year has
                // none.
                p.levelN = comp == null ? 0 : comp.ExcessLevelN;
                result.Add(p);
            }
            return result;
        }

        /// <summary>
        /// Spreading plan rows for manure sources of the year (one row per application).
        /// </summary>
        public static List<ManureAppsList> getNutrientSourcesSummary(int cropYear, int mode, string collection)
        {
            return spreadingRows(cropYear, mode, collection, true, false, false);
        }

        /// <summary>
        /// Spreading plan rows of every source class (manure, fertilizer, lime) of the year.
        /// </summary>
        public static List<ManureAppsList> getAllSourcesSummary(int cropYear, int mode, string collection)
        {
            return spreadingRows(cropYear, mode, collection, true, true, true);
        }

        private static List<ManureAppsList> spreadingRows(int cropYear, int mode, string collection, bool manure, bool fert, bool lime)
        {
            string farm = currentFarmName();
            List<ManureAppsList> result = new List<ManureAppsList>();
            foreach (Fields f in collectionFields(mode, collection))
            {
                // c and prior may be null; the row builder below writes blank crop names for them.
                CropYears c = cropYearOf(f, cropYear);
                CropYears prior = cropYearOf(f, cropYear - 1);
                FieldRestrictions rest = DataAccess.Data.FieldRestrictionsList.Find(r => r.fieldID.Equals(f.ID));
                // The builder captures this field's values, so every application row of the field
                // starts with the same field and crop columns. priorCropYear is cropYear − 1 even
                // when no prior crop year exists.
                Func<ManureAppsList> newRow = () => new ManureAppsList
                {
                    ID = f.ID, farmID = f.farmID, Name = f.Name, AlphaNumericName = f.AlphaNumericName, Acres = f.Acres,
                    farmName = farm, subfarm = f.subFarmName, cropYear = cropYear, cropName = c == null ? "" : c.CropName,
                    priorCropName = prior == null ? "" : prior.CropName, priorCropYear = cropYear - 1,
                    nRestriction = rest == null ? "" : rest.NRestriction
                };
                // The flags choose which source classes add rows; each application becomes its own
                // row with only its own class's columns filled.
                if (manure)
                    foreach (NutrientApps app in DataAccess.Data.NutrientAppsList.FindAll(a => a.fieldID.Equals(f.ID) && a.CropYear == cropYear))
                    {
                        NutrientSources src = sourceOf(app);
                        ManureAppsList row = newRow();
                        row.manureName = app.sourceName;
                        row.mRate = app.Rate;
                        row.mseason = app.Season;
                        row.appAcres = app.AppliedAcres;
                        row.totalAmt = app.TotalApplied;
                        row.spreadMethod = GetData.Data.getSpreadMethod(app);
                        // Per-acre N, P2O5 and K2O of the application, each rounded to even on
                        // halves and joined with hyphens.
                        row.npk = Math.Round(manureNutrient(app, src, src == null ? 0 : src.N)) + "-" + Math.Round(manureNutrient(app, src, src == null ? 0 : src.P2O5)) + "-" + Math.Round(manureNutrient(app, src, src == null ? 0 : src.K2O));
                        result.Add(row);
                    }
                if (fert)
                    foreach (FertilizerApps app in DataAccess.Data.FertilizerAppsList.FindAll(a => a.fieldID.Equals(f.ID) && a.CropYear == cropYear))
                    {
                        FertilizerSources src = sourceOf(app);
                        ManureAppsList row = newRow();
                        row.fertilizerName = app.sourceName;
                        row.fRate = app.Rate;
                        row.fseason = app.Season;
                        row.appAcres = app.AppliedAcres;
                        row.totalAmt = app.TotalApplied;
                        row.npk = Math.Round(fertNutrient(app, src, src == null ? 0 : src.N)) + "-" + Math.Round(fertNutrient(app, src, src == null ? 0 : src.P2O5)) + "-" + Math.Round(fertNutrient(app, src, src == null ? 0 : src.K2O));
                        result.Add(row);
                    }
                if (lime)
                    foreach (LimeApps app in DataAccess.Data.LimeAppsList.FindAll(a => a.fieldID.Equals(f.ID) && a.CropYear == cropYear))
                    {
                        ManureAppsList row = newRow();
                        row.limeSourceName = app.sourceName;
                        row.lRate = app.Rate;
                        row.lseason = app.Season;
                        row.appAcres = app.AppliedAcres;
                        row.totalAmt = app.TotalApplied;
                        result.Add(row);
                    }
            }
            // After all fields, each manure name's applied acres are summed over every row of that
            // name and stored as text on each of them. Two rows of one manure with 10 and 15 acres
            // both get "25". Rows without a manure name get no total.
            foreach (var g in result.Where(r => !String.IsNullOrEmpty(r.manureName)).GroupBy(r => r.manureName))
            {
                string total = g.Sum(r => r.appAcres).ToString();
                foreach (ManureAppsList r in g)
                    r.totalManureAcres = total;
            }
            return result;
        }

        public static List<FertilizerAppsList> getFertilizerSourcesSummary(int cropYear, int mode, string collection)
        {
            string farm = currentFarmName();
            List<FertilizerAppsList> result = new List<FertilizerAppsList>();
            foreach (Fields f in collectionFields(mode, collection))
            {
                // One row per fertilizer application of the year; the crop name is blank when the
                // field has no crop year.
                CropYears c = cropYearOf(f, cropYear);
                foreach (FertilizerApps app in DataAccess.Data.FertilizerAppsList.FindAll(a => a.fieldID.Equals(f.ID) && a.CropYear == cropYear))
                {
                    FertilizerSources src = sourceOf(app);
                    FertilizerAppsList row = new FertilizerAppsList
                    {
                        fieldID = f.ID, farmName = farm, subfarm = f.subFarmName, fieldName = f.Name, acres = f.Acres, cropYear = cropYear,
                        cropName = c == null ? "" : c.CropName, fertilizerName = app.sourceName, season = app.Season, rate = app.Rate,
                        rateUnits = app.RateUnits, appAcres = app.AppliedAcres,
                        N = fertNutrient(app, src, src == null ? 0 : src.N), P2O5 = fertNutrient(app, src, src == null ? 0 : src.P2O5), K2O = fertNutrient(app, src, src == null ? 0 : src.K2O)
                    };
                    // The npk text rounds the per-acre values to even on halves and joins them
                    // with hyphens.
                    row.npk = Math.Round(row.N) + "-" + Math.Round(row.P2O5) + "-" + Math.Round(row.K2O);
                    result.Add(row);
                }
            }
            return result;
        }

        /// <summary>
        /// Fertilizer used in the year per source over the collection's fields.
        /// </summary>
        public static List<FertilizerSummaryList> getFertilizerSourcesList(int cropYear, int mode, string collection)
        {
            List<Fields> fields = collectionFields(mode, collection);
            // Applications of the year on collection fields are grouped by source ID, so two
            // sources with the same name stay separate rows.
            return DataAccess.Data.FertilizerAppsList.FindAll(a => a.CropYear == cropYear && fields.Exists(f => f.ID.Equals(a.fieldID)))
                .GroupBy(a => a.sourceID).Select(g =>
                {
                    FertilizerSources src = DataAccess.Data.FertilizerSourcesList.Find(s => s.ID.Equals(g.Key));
                    // Name and units come from the group's first application. N, P2O5 and K2O are
                    // the source's analysis, not amounts applied, and are 0 when the source record
                    // is missing. acres and totalAmount add up AppliedAcres and TotalApplied over
                    // the group.
                    return new FertilizerSummaryList
                    {
                        cropYear = cropYear,
                        fertilizerName = g.First().sourceName,
                        N = src == null ? 0 : src.N,
                        P2O5 = src == null ? 0 : src.P2O5,
                        K2O = src == null ? 0 : src.K2O,
                        units = g.First().RateUnits,
                        acres = g.Sum(a => a.AppliedAcres),
                        totalAmount = g.Sum(a => a.TotalApplied)
                    };
                }).OrderBy(r => r.fertilizerName).ToList();
        }

        public static List<LimeAppsList> getLimeSourcesSummary(int cropYear, int mode, string collection)
        {
            List<Fields> fields = collectionFields(mode, collection);
            // Lime applications of the year on collection fields, grouped by source ID and ordered
            // by source name.
            return DataAccess.Data.LimeAppsList.FindAll(a => a.CropYear == cropYear && fields.Exists(f => f.ID.Equals(a.fieldID)))
                .GroupBy(a => a.sourceID).Select(g =>
                {
                    LimeSources src = DataAccess.Data.LimeSourcesList.Find(s => s.ID.Equals(g.Key));
                    // NI is the lime source's value, or the first application's NI when the source
                    // record is missing; acres and amounts add up over the group.
                    return new LimeAppsList { cropYear = cropYear, limeSourceName = g.First().sourceName, NI = src == null ? g.First().NI : src.NI, acres = g.Sum(a => a.AppliedAcres), totalAmount = g.Sum(a => a.TotalApplied) };
                }).OrderBy(r => r.limeSourceName).ToList();
        }

        /// <summary>
        /// Each manure source of the year with what the collection's applications use of it.
        /// </summary>
        public static List<ManureSourcesApps> getManureSourcesandApp(int cropYear, int mode, string collection)
        {
            List<Fields> fields = collectionFields(mode, collection);
            Guid farmID = GetData.Data.getCurrentFarmID();
            List<ManureSourcesApps> result = new List<ManureSourcesApps>();
            // Only the current farm's sources of this crop year are listed, ordered by name,
            // whether or not any application uses them.
            foreach (NutrientSources src in DataAccess.Data.NutrientSourcesList.FindAll(s => s.farmID.Equals(farmID) && s.CropYear == cropYear).OrderBy(s => s.nutrientName))
            {
                // Applications are matched by source ID and must lie on a collection field; their
                // own crop year is not checked.
                List<NutrientApps> apps = DataAccess.Data.NutrientAppsList.FindAll(a => a.sourceID.Equals(src.ID) && fields.Exists(f => f.ID.Equals(a.fieldID)));
                double applied = apps.Sum(a => a.TotalApplied);
                // amountRemaining is the source total minus what the collection's applications use
                // and can go negative: 100000 produced and 120000 applied give -20000.
                result.Add(new ManureSourcesApps
                {
                    cropYear = cropYear,
                    sourceName = src.nutrientName,
                    sourceType = src.nutrientType,
                    units = src.Units,
                    totalAmount = src.TotalAmount,
                    amountApplied = applied,
                    amountRemaining = src.TotalAmount - applied,
                    acresApplied = apps.Sum(a => a.AppliedAcres),
                    N = src.N,
                    P2O5 = src.P2O5,
                    K2O = src.K2O
                });
            }
            return result;
        }

        public static List<ManureTrackingNutrientSources> createManureTrackingNutrientSources(int startYear, int endYear, int mode, string collection)
        {
            List<ManureTrackingNutrientSources> result = new List<ManureTrackingNutrientSources>();
            for (int year = startYear; year <= endYear; year++)
            {
                // Each year of the inclusive range repeats the per-year source query, so rows run
                // year by year, then by source name.
                foreach (ManureSourcesApps s in getManureSourcesandApp(year, mode, collection))
                {
                    // isSolid comes from the first source of that year with the same name, false
                    // when none is found.
                    NutrientSources src = DataAccess.Data.NutrientSourcesList.Find(x => x.CropYear == year && x.nutrientName == s.sourceName);
                    result.Add(new ManureTrackingNutrientSources
                    {
                        cropYear = year,
                        sourceName = s.sourceName,
                        sourceType = s.sourceType,
                        units = s.units,
                        isSolid = src != null && src.IsSolid,
                        amountProduced = s.totalAmount,
                        amountApplied = s.amountApplied,
                        amountRemaining = s.amountRemaining,
                        acresApplied = s.acresApplied,
                        N = s.N,
                        P2O5 = s.P2O5,
                        K2O = s.K2O
                    });
                }
            }
            return result;
        }

        /// <summary>
        /// Per year: the nutrients the stored nutrient balance recommends and credits over all
        /// active fields.
        /// </summary>
        public static List<ModelResultsNutMgt> computeTotalAnnualNPK(int startYear, int endYear)
        {
            // Uses mode 0 with a blank collection, which also resets userInput.
            return computeAnnualNPKProducedAndApplied(startYear, endYear, 0, "");
        }

        /// <summary>
        /// Per year over the collection's fields: recommended (stored nutrient balance, times
        /// acres), manure produced (sources' amount times analysis) and manure and fertilizer
        /// applied (stored planned credits, times acres), in pounds.
        /// </summary>
        public static List<ModelResultsNutMgt> computeAnnualNPKProducedAndApplied(int startYear, int endYear, int mode, string collection)
        {
            List<Fields> fields = collectionFields(mode, collection);
            Guid farmID = GetData.Data.getCurrentFarmID();
            List<ModelResultsNutMgt> result = new List<ModelResultsNutMgt>();
            for (int year = startYear; year <= endYear; year++)
            {
                ModelResultsNutMgt row = new ModelResultsNutMgt { cropYear = year };
                // Each stored nutrient balance result of the year on a collection field adds its
                // per-acre values times the field's acres. Fields of 10 and 20 acres with RecN 150
                // and 100 give recN 1500 + 2000 = 3500 and acres 30. Fields without a result add
                // nothing, acres included.
                foreach (ModelResultsNM nm in DataAccess.Data.ModelResultsNMList.FindAll(r => r.cropYear == year && fields.Exists(f => f.ID.Equals(r.fieldID))))
                {
                    double acres = fields.First(f => f.ID.Equals(nm.fieldID)).Acres;
                    row.acres += acres;
                    row.recN += nm.RecN * acres;
                    row.recP2O5 += nm.RecP2O5 * acres;
                    row.recK2O += nm.RecK2O * acres;
                    row.manureN += nm.PlanManureCreditN * acres;
                    row.manureP2O5 += nm.PlanManureCreditP2O5 * acres;
                    row.manureK2O += nm.PlanManureCreditK2O * acres;
                    row.fertN += nm.PlanFertCreditN * acres;
                    row.fertP2O5 += nm.PlanFertCreditP2O5 * acres;
                    row.fertK2O += nm.PlanFertCreditK2O * acres;
                    row.removalP2O5 += nm.CropRemovalP2O5 * acres;
                    row.removalK2O += nm.CropRemovalK2O * acres;
                }
                // Produced nutrients take every source of the current farm for the year, not only
                // those used on the collection's fields.
                foreach (NutrientSources src in DataAccess.Data.NutrientSourcesList.FindAll(s => s.farmID.Equals(farmID) && s.CropYear == year))
                {
                    // Solid totals are used as they are, and liquid gallons are divided by 1000:
                    // 500000 gallons at 20 lb N per 1000 gallons give 500 × 20 = 10000 lb N.
                    double units = src.TotalAmount / (src.IsSolid ? 1.0 : 1000.0);
                    row.producedN += units * src.N;
                    row.producedP2O5 += units * src.P2O5;
                    row.producedK2O += units * src.K2O;
                }
                result.Add(row);
            }
            return result;
        }

        /// <summary>
        /// Per year: the acres planned and the acres with manure applications (see
        /// getTotalAcresPlannedForEachYear and getManureAcres), one row per year.
        /// </summary>
        public static List<GetAcresPerYear> getTotalAcresPlndEachYearNonCAFO(int startYear, int endYear, List<Fields> theFields)
        {
            List<GetAcresPerYear> result = new List<GetAcresPerYear>();
            // One row per year from startYear to endYear inclusive, over the fields passed in
            // rather than collectionFields; a startYear after endYear gives an empty list.
            for (int year = startYear; year <= endYear; year++)
                result.Add(new GetAcresPerYear { CropYear = year, PlndAcres = getTotalAcresPlannedForEachYear(year, theFields), Acres = getManureAcres(year, theFields) });
            return result;
        }

        public static List<CafoAnnualSpreading> createAnnualSpreadingData(int cropYear, int mode, string collection)
        {
            string farm = currentFarmName();
            List<CafoAnnualSpreading> result = new List<CafoAnnualSpreading>();
            foreach (Fields f in collectionFields(mode, collection))
            {
                CropYears c = cropYearOf(f, cropYear);
                // Only manure and fertilizer applications give rows here; lime applications are
                // not included.
                Func<CafoAnnualSpreading> newRow = () => new CafoAnnualSpreading
                {
                    fieldID = f.ID, farmName = farm, subfarm = f.subFarmName, fieldName = f.Name, acres = f.Acres, cropYear = cropYear,
                    cropName = c == null ? "" : c.CropName, cropAbbrev = c == null ? "" : GetLookup.Data.getCropAbbrev(c.CropName)
                };
                foreach (NutrientApps app in DataAccess.Data.NutrientAppsList.FindAll(a => a.fieldID.Equals(f.ID) && a.CropYear == cropYear))
                {
                    NutrientSources src = sourceOf(app);
                    CafoAnnualSpreading row = newRow();
                    row.sourceClass = "Manure";
                    row.sourceName = app.sourceName;
                    // Only manure rows get a source type, blank when the source is missing.
                    row.sourceType = src == null ? "" : src.nutrientType;
                    row.season = app.Season;
                    row.rate = app.Rate;
                    row.rateUnits = app.RateUnits;
                    row.appliedAcres = app.AppliedAcres;
                    row.isActual = app.IsActual;
                    row.N = manureNutrient(app, src, src == null ? 0 : src.N);
                    row.P2O5 = manureNutrient(app, src, src == null ? 0 : src.P2O5);
                    row.K2O = manureNutrient(app, src, src == null ? 0 : src.K2O);
                    result.Add(row);
                }
                foreach (FertilizerApps app in DataAccess.Data.FertilizerAppsList.FindAll(a => a.fieldID.Equals(f.ID) && a.CropYear == cropYear))
                {
                    FertilizerSources src = sourceOf(app);
                    CafoAnnualSpreading row = newRow();
                    row.sourceClass = "Fertilizer";
                    row.sourceName = app.sourceName;
                    row.season = app.Season;
                    row.rate = app.Rate;
                    row.rateUnits = app.RateUnits;
                    row.appliedAcres = app.AppliedAcres;
                    row.isActual = app.IsActual;
                    row.N = fertNutrient(app, src, src == null ? 0 : src.N);
                    row.P2O5 = fertNutrient(app, src, src == null ? 0 : src.P2O5);
                    row.K2O = fertNutrient(app, src, src == null ? 0 : src.K2O);
                    result.Add(row);
                }
            }
            return result;
        }

        public static List<DNRCafoDailyLog> getDailyLogData(int cropYear, int mode, string collection)
        {
            List<Fields> fields = collectionFields(mode, collection);
            // Daily log entries of the year on collection fields, ordered by application date.
            // Field name and acres come from the log entry itself; only the sub-farm comes from
            // the current field record.
            return DataAccess.Data.NutrientDailyLogList.FindAll(l => l.CropYear == cropYear && fields.Exists(f => f.ID.Equals(l.fieldID))).OrderBy(l => l.AppDate)
                .Select(l => new DNRCafoDailyLog
                {
                    cropYear = l.CropYear, appDate = l.AppDate, fieldName = l.fieldName, fieldAcres = l.fieldAcres,
                    subfarm = fields.First(f => f.ID.Equals(l.fieldID)).subFarmName, sourceName = l.sourceName, sourceClass = l.sourceClass,
                    sourceType = l.sourceType, season = l.Season, rate = l.Rate, acresApplied = l.AcresApplied, numberOfLoads = l.NumberOfLoads,
                    spreaderVolume = l.SpreaderVolume, soilConditions = l.SoilConditions, weather = l.Weather, driverName = l.DriverName,
                    application = l.Application, notes = l.Notes
                }).ToList();
        }

        public static List<ManureAppSWQMAFields> getManureAppSWQMAFieldsList(int startYear, int endYear, int mode, string collection)
        {
            List<ManureAppSWQMAFields> result = new List<ManureAppSWQMAFields>();
            foreach (Fields f in collectionFields(mode, collection))
            {
                FieldRestrictions rest = DataAccess.Data.FieldRestrictionsList.Find(r => r.fieldID.Equals(f.ID));
                // Only fields whose first restriction record has the SWQMA or CafoSWQMA flag set
                // are included.
                if (rest == null || !(rest.SWQMA || rest.CafoSWQMA))
                    continue;
                // An endYear of 0 takes applications of every year; otherwise the inclusive range
                // applies. Applications with a rate of zero or less are left out, and each field's
                // rows are ordered by year.
                foreach (NutrientApps app in DataAccess.Data.NutrientAppsList.FindAll(a => a.fieldID.Equals(f.ID) && a.Rate > 0 && (endYear == 0 || (a.CropYear >= startYear && a.CropYear <= endYear))).OrderBy(a => a.CropYear))
                    result.Add(new ManureAppSWQMAFields { fieldID = f.ID, subfarm = f.subFarmName, fieldName = f.Name, acres = f.Acres, cropYear = app.CropYear, sourceName = app.sourceName, season = app.Season, rate = app.Rate, rateUnits = app.RateUnits, appliedAcres = app.AppliedAcres });
            }
            return result;
        }

        public static List<DataMerge> getDataDump(int startYear, int endYear)
        {
            string farm = currentFarmName();
            // Always uses the whole farm's active fields.
            List<Fields> fields = collectionFields(0, "");
            List<DataMerge> result = new List<DataMerge>();
            // One row per crop year in cropYearsOf's order. A missing test, soil loss, PI or
            // nutrient balance result gives 0 for its columns.
            foreach (CropYears c in cropYearsOf(fields, startYear, endYear))
            {
                Fields f = fields.First(x => x.ID.Equals(c.fieldID));
                SoilTests t = lastSoilTest(f);
                ModelResultsR2 r2 = DataAccess.Data.ModelResultsR2List.Find(r => r.fieldID.Equals(f.ID) && r.cropYear == c.CropYear);
                ModelResultsPI pi = DataAccess.Data.ModelResultsPIList.Find(r => r.fieldID.Equals(f.ID) && r.cropYear == c.CropYear);
                ModelResultsNM nm = DataAccess.Data.ModelResultsNMList.Find(r => r.fieldID.Equals(f.ID) && r.cropYear == c.CropYear);
                result.Add(new DataMerge
                {
                    farmName = farm, subfarm = f.subFarmName, fieldName = f.Name, acres = f.Acres, cropYear = c.CropYear, cropName = c.CropName,
                    tillage = c.Tillage, yieldGoal = c.YieldGoal,
                    soilTestP = t == null ? 0 : t.AvgP, soilTestK = t == null ? 0 : t.AvgK, soilTestpH = t == null ? 0 : t.AvgpH,
                    soilLoss = r2 == null ? 0 : r2.SoilLoss, totalPI = pi == null ? 0 : pi.Total,
                    recN = nm == null ? 0 : nm.RecN, recP2O5 = nm == null ? 0 : nm.RecP2O5, recK2O = nm == null ? 0 : nm.RecK2O
                });
            }
            return result;
        }

        public static List<DataDumpAllSpreadingApplications> getAllSourcesDataDump(int startYear, int endYear)
        {
            string farm = currentFarmName();
            List<Fields> fields = collectionFields(0, "");
            // fieldOf needs every application passed to it to lie on one of the fields; the filter
            // before each Select makes that hold.
            Func<Guid, Fields> fieldOf = id => fields.First(f => f.ID.Equals(id));
            List<DataDumpAllSpreadingApplications> result = new List<DataDumpAllSpreadingApplications>();
            result.AddRange(DataAccess.Data.NutrientAppsList.FindAll(a => a.CropYear >= startYear && a.CropYear <= endYear && fields.Exists(f => f.ID.Equals(a.fieldID)))
                .Select(a => new DataDumpAllSpreadingApplications { farmName = farm, subfarm = fieldOf(a.fieldID).subFarmName, fieldName = fieldOf(a.fieldID).Name, cropYear = a.CropYear, sourceClass = "Manure", sourceName = a.sourceName, season = a.Season, Rate = a.Rate, RateUnits = a.RateUnits, AppliedAcres = a.AppliedAcres, IsActual = a.IsActual }));
            result.AddRange(DataAccess.Data.FertilizerAppsList.FindAll(a => a.CropYear >= startYear && a.CropYear <= endYear && fields.Exists(f => f.ID.Equals(a.fieldID)))
                .Select(a => new DataDumpAllSpreadingApplications { farmName = farm, subfarm = fieldOf(a.fieldID).subFarmName, fieldName = fieldOf(a.fieldID).Name, cropYear = a.CropYear, sourceClass = "Fertilizer", sourceName = a.sourceName, season = a.Season, Rate = a.Rate, RateUnits = a.RateUnits, AppliedAcres = a.AppliedAcres, IsActual = a.IsActual }));
            // Lime rows report tons/a as their rate units.
            result.AddRange(DataAccess.Data.LimeAppsList.FindAll(a => a.CropYear >= startYear && a.CropYear <= endYear && fields.Exists(f => f.ID.Equals(a.fieldID)))
                .Select(a => new DataDumpAllSpreadingApplications { farmName = farm, subfarm = fieldOf(a.fieldID).subFarmName, fieldName = fieldOf(a.fieldID).Name, cropYear = a.CropYear, sourceClass = "Lime", sourceName = a.sourceName, season = a.Season, Rate = a.Rate, RateUnits = "tons/a", AppliedAcres = a.AppliedAcres, IsActual = a.IsActual }));
            // Sorted by field name, then year. OrderBy is stable, so within a field year manure
            // rows come before fertilizer and fertilizer before lime, the order they were added.
            return result.OrderBy(r => r.fieldName).ThenBy(r => r.cropYear).ToList();
        }

        #endregion nutrient applications

        #region animals, pits, spreaders and winter spreading

        public static List<AnimalUnitsList> getAnimalUnitsForCropYear(Guid farmID, int cropYear)
        {
            // One row per animal unit record GetData returns for the farm and year, with state and
            // federal counts and units.
            return GetData.Data.getAnimalUnitsByYear(farmID, cropYear).Select(a => new AnimalUnitsList
            {
                cropYear = a.CropYear, animalCode = a.AnimalCode, animalType = a.AnimalType,
                stateNumber = a.StateNumber, stateUnits = a.StateUnits, federalNumber = a.FederalNumber, federalUnits = a.FederalUnits
            }).ToList();
        }

        public static List<FMAnnualManureProd> getAnnualManureProduction(int cropYear)
        {
            // Production records of the year ordered by animal group, then animal type.
            return DataAccess.Data.NutrientProductionList.FindAll(n => n.CropYear == cropYear).OrderBy(n => n.animalGroup).ThenBy(n => n.animalType)
                .Select(n => new FMAnnualManureProd { cropYear = n.CropYear, barnName = n.barnName, animalGroup = n.animalGroup, animalType = n.animalType, numberOfHead = n.AnimalNumber, numberOfDays = n.NumberOfDays, annualTons = n.AnnualTons, annualGallons = n.AnnualGallons })
                .ToList();
        }

        public static List<AnimalsPitsAndSpreaders> createAnimalsPitsAndSpreadersData(int cropYear)
        {
            // Records with zero days are left out. totalTons and totalGallons scale the annual
            // amounts by days / 365: 365 annual tons over 100 days give 365 × 100 / 365 = 100
            // tons. The annual amounts are written to both the upper- and lower-case properties.
            return DataAccess.Data.NutrientProductionList.FindAll(n => n.CropYear == cropYear && n.NumberOfDays > 0).OrderBy(n => n.animalGroup)
                .Select(n => new AnimalsPitsAndSpreaders
                {
                    ID = n.ID, farmID = n.farmID, subFarmName = n.subFarmName, barnName = n.barnName, animalGroup = n.animalGroup, animalType = n.animalType,
                    CropYear = n.CropYear, PresentInWinter = n.PresentInWinter, AnimalNumber = n.AnimalNumber, NumberOfDays = n.NumberOfDays,
                    PctCollectedAsSolid = n.PctCollectedAsSolid, PctCollectedAsLiquid = n.PctCollectedAsLiquid, AnnualTons = n.AnnualTons, AnnualGallons = n.AnnualGallons,
                    annualTons = n.AnnualTons, annualGallons = n.AnnualGallons,
                    totalTons = n.AnnualTons * n.NumberOfDays / 365.0, totalGallons = n.AnnualGallons * n.NumberOfDays / 365.0
                }).ToList();
        }

        private static bool isGallons(string units)
        {
            // Case-insensitive test for "gal" anywhere in the units: "Gallons" and "gal/a" count
            // as gallons, while null, empty or any other units count as tons in the callers.
            return !String.IsNullOrEmpty(units) && units.ToLower().Contains("gal");
        }

        public static List<PitSourcesList> createPitSourcesListData(int cropYear)
        {
            // Pit records of the year ordered by pit name.
            return DataAccess.Data.PitSourcesList.FindAll(p => p.CropYear == cropYear).OrderBy(p => p.pitName).Select(p =>
            {
                NutrientSources src = DataAccess.Data.NutrientSourcesList.Find(s => s.ID.Equals(p.SourceID));
                // TotalPerYear goes to the gallons total or the tons total by the storage units,
                // and the other total is 0. Source name and type are blank when the linked source
                // is missing.
                return new PitSourcesList
                {
                    ID = p.ID, farmID = p.farmID, pitID = p.pitID, pitName = p.pitName, IsActive = p.IsActive, CropYear = p.CropYear, IsSolid = p.IsSolid,
                    SourceID = p.SourceID, StorageType = p.StorageType, StorageUnits = p.StorageUnits, StorageSize = p.StorageSize,
                    LoadsPerYear = p.LoadsPerYear, TotalPerYear = p.TotalPerYear, Notes = p.Notes,
                    totalPitGallons = isGallons(p.StorageUnits) ? p.TotalPerYear : 0,
                    totalPitTons = isGallons(p.StorageUnits) ? 0 : p.TotalPerYear,
                    manNutrientName = src == null ? "" : src.nutrientName,
                    manNutrientType = src == null ? "" : src.nutrientType
                };
            }).ToList();
        }

        public static List<SpreaderSourcesList> createSpreaderSourcesListData(int cropYear)
        {
            // Spreader records of the year by name, with TotalPerYear split into gallons or tons
            // by the storage units, as for pits.
            return DataAccess.Data.SpreaderSourcesList.FindAll(s => s.CropYear == cropYear).OrderBy(s => s.spreaderName).Select(s => new SpreaderSourcesList
            {
                ID = s.ID, farmID = s.farmID, spreaderID = s.spreaderID, spreaderName = s.spreaderName, IsActive = s.IsActive, CropYear = s.CropYear,
                StorageUnits = s.StorageUnits, StorageSize = s.StorageSize, LoadsPerYear = s.LoadsPerYear, TotalPerYear = s.TotalPerYear,
                CalibrationRate = s.CalibrationRate, CalibrationDate = s.CalibrationDate, CalibrationMethod = s.CalibrationMethod, Notes = s.Notes,
                totalSpreaderGallons = isGallons(s.StorageUnits) ? s.TotalPerYear : 0,
                totalSpreaderTons = isGallons(s.StorageUnits) ? 0 : s.TotalPerYear
            }).ToList();
        }

        /// <summary>
        /// Winter (season code 1) manure applications of the year: acres and amounts of solid
        /// and liquid sources. grazing takes the grazing sources instead of the others.
        /// </summary>
        public static WSPWinterSpreadingTotals getWinterApps(int cropYear, bool grazing)
        {
            WSPWinterSpreadingTotals totals = new WSPWinterSpreadingTotals();
            totals.cropYear = cropYear;
            // Farm-wide, not limited to a collection: every application of the year with
            // SeasonCode 1 and a positive rate.
            foreach (NutrientApps app in DataAccess.Data.NutrientAppsList.FindAll(a => a.CropYear == cropYear && a.SeasonCode == 1 && a.Rate > 0))
            {
                NutrientSources src = sourceOf(app);
                // Applications with a missing source are skipped. isGrazingGroup of the source
                // type must equal the grazing argument, so one call counts only grazing sources
                // and the other only the rest.
                if (src == null || GetLookup.Data.isGrazingGroup(src.nutrientType) != grazing)
                    continue;
                // acres adds every counted application; acresSolid and acresLiquid split the same
                // acres by the source's IsSolid flag, so together they equal acres.
                totals.acres += app.AppliedAcres;
                if (src.IsSolid)
                {
                    totals.acresSolid += app.AppliedAcres;
                    totals.winterSolid += app.TotalApplied;
                }
                else
                {
                    totals.acresLiquid += app.AppliedAcres;
                    totals.winterLiquid += app.TotalApplied;
                }
            }
            return totals;
        }

        public static List<WSPManureStorage> getManureStorage(int cropYear)
        {
            return DataAccess.Data.PitSourcesList.FindAll(p => p.CropYear == cropYear).OrderBy(p => p.pitName).Select(p =>
            {
                NutrientSources src = DataAccess.Data.NutrientSourcesList.Find(s => s.ID.Equals(p.SourceID));
                WSPManureStorage m = new WSPManureStorage();
                m.cropYear = cropYear;
                m.storageName = p.pitName;
                // "na" marks a storage whose linked source is missing.
                m.nutrientName = src == null ? "na" : src.nutrientName;
                m.nutrientType = src == null ? "na" : src.nutrientType;
                // Yes only when DM is strictly above 16; a DM of exactly 16 gives No.
                m.DMgt16 = p.DM > 16 ? "Yes" : "No";
                // Gallon units put the yearly total in annualLiquid, and any other units put it in
                // annualSolid; the other stays at its default.
                if (isGallons(p.StorageUnits))
                    m.annualLiquid = p.TotalPerYear;
                else
                    m.annualSolid = p.TotalPerYear;
                return m;
            }).ToList();
        }

        public static List<WSPFieldsWinterSpread> getFieldsSpreadWinter(int cropYear, int mode, string collection)
        {
            List<WSPFieldsWinterSpread> result = new List<WSPFieldsWinterSpread>();
            foreach (Fields f in collectionFields(mode, collection))
            {
                // The field's compliance result for the year is looked up once and shared by all
                // its application rows.
                ModelResultsCompliance comp = DataAccess.Data.ModelResultsComplianceList.Find(r => r.fieldID.Equals(f.ID) && r.cropYear == cropYear);
                // One row per application with SeasonCode 1 and a positive rate on the field in
                // the year.
                foreach (NutrientApps app in DataAccess.Data.NutrientAppsList.FindAll(a => a.fieldID.Equals(f.ID) && a.CropYear == cropYear && a.SeasonCode == 1 && a.Rate > 0))
                {
                    NutrientSources src = sourceOf(app);
                    WSPFieldsWinterSpread w = new WSPFieldsWinterSpread();
                    w.fieldID = f.ID;
                    w.cropYear = cropYear;
                    w.fieldName = f.Name;
                    w.alphaNumericName = f.AlphaNumericName;
                    // acres is the application's applied acres, not the field's.
                    w.acres = app.AppliedAcres;
                    w.slope = f.Slope;
                    w.rate = app.Rate;
                    w.rateUnits = app.RateUnits;
                    // An application whose source is missing goes to the liquid branch.
                    if (src != null && src.IsSolid)
                    {
                        w.rateSolid = app.Rate;
                        w.solid = app.TotalApplied;
                    }
                    else
                    {
                        w.rateLiquid = app.Rate;
                        w.liquid = app.TotalApplied;
                    }
                    FieldRestrictions rest = DataAccess.Data.FieldRestrictionsList.Find(r => r.fieldID.Equals(f.ID));
                    w.concFlow = rest != null && rest.ConcentratedFlow ? "Yes" : "No";
                    w.winterSpreadingPractices = GetData.Data.getWinterManureSpreadingPracticeMessages(f.ID, cropYear);
                    // The problems and their explanation come from the stored compliance result,
                    // blank without one.
                    w.complianceProblems = comp == null ? "" : comp.AppProblems;
                    w.explainProblems = comp == null ? "" : comp.RestrictionNotes;
                    result.Add(w);
                }
            }
            return result;
        }

        /// <summary>
        /// The collection's fields with no restrictions, ten names to a row, with the acres of
        /// the row's fields.
        /// </summary>
        public static List<WSPFieldsWithNoRestrictions> getFieldsWithNoRestrictions(int cropYear, int mode, string collection)
        {
            // A field counts when it has no restriction record or AreRestrictions rejects its
            // first one.
            List<Fields> free = collectionFields(mode, collection).FindAll(f =>
            {
                FieldRestrictions rest = DataAccess.Data.FieldRestrictionsList.Find(r => r.fieldID.Equals(f.ID));
                return rest == null || !GetData.Data.AreRestrictions(rest);
            });
            List<WSPFieldsWithNoRestrictions> result = new List<WSPFieldsWithNoRestrictions>();
            // Fields are taken ten at a time: 23 fields give three rows holding 10, 10 and 3
            // names, each with the acres of its own fields.
            for (int i = 0; i < free.Count; i += 10)
            {
                WSPFieldsWithNoRestrictions row = new WSPFieldsWithNoRestrictions();
                List<Fields> part = free.Skip(i).Take(10).ToList();
                row.acres = part.Sum(f => f.Acres);
                for (int j = 0; j < part.Count; j++)
                    typeof(WSPFieldsWithNoRestrictions).GetProperty("field" + j).SetValue(row, part[j].Name, null);
                result.Add(row);
            }
            return result;
        }

        /// <summary>
        /// The N restriction codes of the lookup data and their notes, for the report legends.
        /// </summary>
        public static List<LookUpCropDataRestrictions> lookUpRestrictionsData()
        {
            // One row per restriction entry of the lookup data, in the order the lookup returns
            // them.
            return GetLookup.Data.getCropData_Restrictions().Select(r => new LookUpCropDataRestrictions { code = r.Code, notes = r.Notes }).ToList();
        }

        #endregion
    }
}

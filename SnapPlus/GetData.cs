/*
 * Provides one shared access point to the loaded project database held by DataAccess.Data, and
 * derives answers from its lists. It tracks the working crop year and a sticky "database
 * malformed" flag that is merged from the logger. It also provides helpers that report whether a
 * database and its farm data are loaded, and a machine-name check for the current user. The
 * largest method fills a compliance checklist dictionary for one farm and crop year, reading crop,
 * planning, model compliance, map, restriction and application lists. InitializeData has to load a
 * file before the query methods return anything useful; most of them check isDatabaseActive first.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

using DataTable = System.Data.DataTable;

using SnapPlus.DejaDAL;
using SnapPlus.Abstract;
using static SnapPlus.Logging.Syslog;
using SnapPlus.Utility;

namespace SnapPlus
{
    public partial class GetData : AbstractSnapPlus
    {
        #region Properties

        public List<int> CurrentVersionNumbers = new List<int>();

        private bool p_IsReadOnly = false; 
        public bool IsReadOnly
        {
            get { return p_IsReadOnly; }
            set { p_IsReadOnly = value; }
        }

        private int p_MyCropYear;
        /// <summary>
        /// Only years strictly between 1980 and 2100 are kept. Any other value, such as 0 or 2100,
        /// is replaced by Parsers.Data.getCropYear(), so the property never holds an out-of-range
        /// year. GetChecklistCompliance rejects the same 1981–2099 range on its own.
        /// </summary>
        public int CurrentCropYear
        {
            get { return p_MyCropYear; }
            set
            {
                if ( (value > 1980) && (value < 2100) ) p_MyCropYear = value; 
                else p_MyCropYear = Parsers.Data.getCropYear();
            }
        }

        /// <summary>
        /// Sticky flag: RefreshDatabaseIsMalformed only ORs new reports into it, so once it is true
        /// it stays true until ResetDatabaseIsMalformed clears it.
        /// </summary>
        private bool _databasemalformed;
        public bool DatabaseIsMalformed
        {
            get { return _databasemalformed; }
            set { _databasemalformed = value; }
        }

        private int p_CurrentVersionKey;
        public int CurrentVersionKey
        {
            get { return p_CurrentVersionKey; }
            set { p_CurrentVersionKey = value; }
        }

        /// <summary>
        /// The single instance is built when the type initializes. The constructor is private, so
        /// the Data property is the only way to reach it.
        /// </summary>
        private static readonly GetData instance = new GetData();
        private GetData() : base()
        {
            // Assigning through the setter means an out-of-range year from DateTimeUtil falls back
            // to Parsers.Data.getCropYear().
            CurrentCropYear = DateTimeUtil.getCropYear();
        }

        private string farmCheck = "";
      
        private const string exceptionHeader = "GetData exception: ";
        #endregion
        /// <summary>
        /// Prefix put in front of the source text of log entries written by IsUserMe and
        /// GetChecklistCompliance.
        /// </summary>
        private const string className = "GetData: ";

        public static GetData Data
        {
            get
            {
                return instance;
            }
        }

        /// <summary>
        /// Consumes the logger's flag and remembers it here. Example: Log true and local false
        /// gives local true, Log false, and a return of true. A later call with Log still false
        /// returns true, because the local flag is only ever ORed.
        /// </summary>
        public bool RefreshDatabaseIsMalformed()
        {
            DatabaseIsMalformed |= Log.DatabaseIsMalformed;
            Log.DatabaseIsMalformed = false;
            return DatabaseIsMalformed;
        }
        /// <summary>
        /// Clears both flags, so the next Refresh reports only problems logged after this call.
        /// </summary>
        public void ResetDatabaseIsMalformed()
        {
            DatabaseIsMalformed = false;
            Log.DatabaseIsMalformed = false;
        }


        /// <summary>
        /// Checks whether a machine-name prefix matches, ignoring case, with "DEVBOX-SNAP" used
        /// when the argument is blank. With no active database it compares the local machine name.
        /// Otherwise it compares the Name of the user record with the latest InDateTime. A warning
        /// is logged only when the result is false and logMessage is set.
        /// </summary>
        public bool IsUserMe(string fromModule, string myPCName, bool logMessage)
        {
            string msg;
            bool result = false;
            if (string.IsNullOrWhiteSpace(myPCName)) myPCName = "DEVBOX-SNAP";
            msg = className + "Checking for IsUserMe(" + myPCName + ")";
            if (DataAccess.Data.IsActive == false)
            {
                // Without a database there are no user records, so the local machine name is the
                // only thing to compare.
                result = Environment.MachineName.StartsWith(myPCName, StringComparison.OrdinalIgnoreCase);
                if ((logMessage == true) && (result == false))
                    Log.WriteEntry(msg, fromModule, Log.Warning);
                return result;
            }

            try
            {
                // Get first Time IN User
                List<dbUsers> theDBUsersList = DataAccess.Data.dbUsersList.OrderByDescending(o => o.InDateTime).ToList();
                dbUsers firstIn = theDBUsersList.Find(f => (f.InDateTime != null));
                // No matching entry gives false. Any exception, for example a null Name, is caught
                // below and also yields false.
                result = ((firstIn != null) && (firstIn.Name.StartsWith(myPCName, StringComparison.OrdinalIgnoreCase)));

                if ((logMessage == true) && (result == false))
                    Log.WriteEntry(msg, fromModule, Log.Warning);
            }
            catch (Exception e)
            {
                Log.WriteEntry(e.Message, msg + " " + fromModule, Log.Error);
                result = false;
            }
            return result;
        }

        /// <summary>
        /// The null check comes first, so IsActive is never read on a null DataAccess.Data.
        /// </summary>
        public bool isDatabaseActive()
        {
            return (DataAccess.Data != null && DataAccess.Data.IsActive);
        }

        /// <summary>
        /// Returns "" when no database is active, when the file name is blank, or when any
        /// exception occurs, which is swallowed.
        /// </summary>
        public string getDatabaseFileName()
        {
            string result = "";
            try
            {
                if (isDatabaseActive() && !string.IsNullOrWhiteSpace(DataAccess.Data.DBFile))
                    result = DataAccess.Data.DBFile;
            }
            catch (Exception)
            {
            }
            return result;
        }

        /// <summary>
        /// Sorts the version records by ascending Version and returns the UpdateDate of the lowest
        /// one. Example: versions 3, 1 and 2 give the date of version 1. Returns "" with no active
        /// database, no versions, or an error.
        /// </summary>
        public string getDatabaseCreated()
        {
            string result = "";
            try
            {
                if (isDatabaseActive())
                {
                    List<dbVersion> theDatabaseVersionList = DataAccess.Data.dbVersionList.OrderBy(o => o.Version).ToList();

                    if (theDatabaseVersionList.Count > 0)
                        result = theDatabaseVersionList[0].UpdateDate;
                }
            }
            catch (Exception)
            {
            }
            return result;
        }

        /// <summary>
        /// Returns DataAccess's Init result unchanged. The other query methods depend on this load.
        /// </summary>
        public int InitializeData(string filename)
        {
            return DataAccess.Data.Init(filename);
        }//end InitializeData

        public void CloseData() { DataAccess.Data.Close(); }

        /// <summary>
        /// True only when a database is active, FarmsList and FieldsList are both non-null, and
        /// FarmsList holds at least one farm. An empty FieldsList still counts as active.
        /// </summary>
        public bool isFarmDatabaseActive()
        {
            bool result = false;
            if ((DataAccess.Data == null) || (!isDatabaseActive())) return result;
            if ((DataAccess.Data.FarmsList == null) || (DataAccess.Data.FieldsList == null) || (DataAccess.Data.FarmsList.Count.Equals(0)))
            {
                result = false;
            }
            else
            {
                result = true;
            }
            return result;
        }

        public string getDataAccessDataSource()
        {
            string result = "";
            if (isDatabaseActive()) result = DataAccess.Data.DataSource;
            return result;
        }
        /// <summary>
        /// Returns false when any non-null result contains the message as an ordinal,
        /// case-sensitive substring of any of its five text fields, and true otherwise, including
        /// for an empty list. FindAll builds a new list, so null entries are removed only from the
        /// local copy, not from the caller's list.
        /// </summary>
        bool ComplianceMessageDoesNotExists(List<ModelResultsCompliance> theResults, string message)
        {
            bool result = true;
            theResults = theResults.FindAll(c => c != null);
            if (theResults.FindAll(f => f.AppProblems.Contains(message) ||
                                        f.ExcessProblemsP2O5.Contains(message) ||
                                        f.RotationalProblems.Contains(message) ||
                                        f.RestrictionProblems.Contains(message) ||
                                        f.GuidanceMessage.Contains(message)).Count > 0) return false;
            return result;
        }
        /// <summary>
        /// Fills CheckListData, keyed by form field name, with "Yes", "No", "na", "" or text values
        /// for one farm, its fields and a crop year. Returns false with an empty dictionary for no
        /// fields or a year outside 1981–2099. Also returns false on any exception, and then the
        /// entries added before it stay in the dictionary. Some keys are added only in certain
        /// branches.
        /// </summary>
        public bool GetChecklistCompliance(Farms farm, List<Fields> fields, int cropYear, out Dictionary<string, string> CheckListData)
        {
            bool result = true;

            CheckListData = new Dictionary<string, string>();

            if (fields.Count == 0) return false;
            if (cropYear < 1981 || cropYear > 2099) return false;

            const string strYes = "Yes";
            const string strNo = "No";
            const string strNA = "na";
            string strBlank = "";

            bool hasNutrientApps = true;

            // The three maps share "Yes" for true and differ in what false prints: "No", blank, or
            // "na". Each item picks the map that matches how its form box is filled.
            Dictionary<bool, string> boolYesNo = new Dictionary<bool, string>()
            {
                {true, strYes},
                {false, strNo}
            };
            Dictionary<bool, string> boolYesNoBlank = new Dictionary<bool, string>()
            {
                {true, strYes},
                {false, strBlank}
            };
            Dictionary<bool, string> boolYesNoNA = new Dictionary<bool, string>()
            {
                {true, strYes},
                {false, strNA}
            };

            try
            {
                // needed information  
                List<CropYears> theFieldDataList = DataAccess.Data.CropYearsList.FindAll(f => ( (f.CropYear.Equals(cropYear)) && (fields.Find(x => x.ID.Equals(f.fieldID)) != null)));
                List<FieldPlans> theFieldPlanningData = DataAccess.Data.FieldPlansList.FindAll(f => (fields.Find(x => x.ID.Equals(f.fieldID)) != null));
                List<ModelResultsCompliance> theGuidanceData = DataAccess.Data.ModelResultsComplianceList.FindAll(f => f.cropYear.Equals(cropYear) && (fields.Find(x => x.ID.Equals(f.fieldID)) != null));
                List<mapFields> theGeoFeatures = DataAccess.Data.mapFieldsList.FindAll(f => (fields.Find(x => x.ID.Equals(f.fieldID)) != null));
                List<mapRestrictions> theRestrictions = DataAccess.Data.mapRestrictionsList.FindAll(f => (fields.Find(x => x.ID.Equals(f.fieldID)) != null));
                List<NutrientSources> theFarmNutrientSourcesList = DataAccess.Data.NutrientSourcesList.FindAll(f => f.CropYear.Equals(cropYear));
                List<NutrientApps> theNutrientApps = DataAccess.Data.NutrientAppsList.FindAll(f => ( f.CropYear.Equals(cropYear) && (fields.Find(x => x.ID.Equals(f.fieldID)) != null)));
                List<FertilizerApps> theFertilizerApps = DataAccess.Data.FertilizerAppsList.FindAll(f => (f.CropYear.Equals(cropYear) && (fields.Find(x => x.ID.Equals(f.fieldID)) != null)));
                // Only NutrientApps records count here. With none for the year, many later items
                // are written as "na", even if fertilizer applications exist.
                hasNutrientApps = (theNutrientApps.Count > 0); 

                List<SelectedCounties> theSelectCountyList = getSelectedCountiesList();
                // The county is written only when exactly one county is selected; otherwise the
                // key is absent.
                if (theSelectCountyList.Count == 1) CheckListData.Add("county", theSelectCountyList[0].countyName);

                bool result2, resultTest, result2010, resultTest2010;

                // qa gets data
                CheckListData.Add("farmname", farm.Name);
                CheckListData.Add("planyear", cropYear.ToString());
                CheckListData.Add("datesubmitted", DateTime.Now.ToShortDateString());
                CheckListData.Add("planwrittensnap_yes", "YES");

                dbUsers theUser = getCurrentUser();

                // Software version text is the current user record's Major and Minor joined with a
                // dot.
                CheckListData.Add("softwareversion", theUser.Major + "." + theUser.Minor);

                double totalAcres = 0;
                int numAcreFields = 0;
                totalAcres = GetFarmAcres(true, out numAcreFields);
                // With the custom "#,###" format, 1234.6 becomes "1,235", but 0 becomes an empty
                // string.
                CheckListData.Add("cropacres", totalAcres.ToString("#,###"));

                List<ContactNames> theContacts = getContactNames(farm.ID);

                // contact info
                ContactNames theFarmer = getContact(farm.ID);
                CheckListData.Add("street", (theFarmer.Addr1 + " " + theFarmer.Addr2));
                CheckListData.Add("name", theFarmer.FullName);
                CheckListData.Add("zip", theFarmer.ZipCode);
                CheckListData.Add("state", theFarmer.StateAbbr);
                CheckListData.Add("city", theFarmer.City);
                CheckListData.Add("phone", theFarmer.Phone1);

                // Agronomist
                List<ContactNames> advisors = theContacts.FindAll(f => f.TypeMask.isMaskKeySet((int)EContactType.Advisor));
                List<ContactNames> agronomists = theContacts.FindAll(f => f.TypeMask.isMaskKeySet((int)EContactType.Agronomist));
                if (agronomists.Count>0) {
                    CheckListData.Add("nameAgronomist", agronomists[0].FullName);
                    CheckListData.Add("street_agron", agronomists[0].Addr1 + " " + agronomists[0].Addr2);
                    CheckListData.Add("zip_agron", agronomists[0].ZipCode);
                    CheckListData.Add("state_agron", agronomists[0].StateAbbr);
                    CheckListData.Add("city_agron", agronomists[0].City);

                    string tmp = agronomists[0].Phone1;
                    if (tmp == "") tmp = agronomists[0].Cell;
                    CheckListData.Add("phone_agron", tmp);
                } //advisor data
                else if (advisors.Count>0) {
                    CheckListData.Add("nameAgronomist", advisors[0].FullName);
                    CheckListData.Add("street_agron", advisors[0].Addr1 + " " + advisors[0].Addr2);
                    CheckListData.Add("zip_agron", advisors[0].ZipCode);
                    CheckListData.Add("state_agron", advisors[0].StateAbbr);
                    CheckListData.Add("city_agron", advisors[0].City);

                    string tmp = advisors[0].Phone1;
                    if (tmp == "") tmp = advisors[0].Cell;                    
                    CheckListData.Add("phone_agron", tmp);
                }
                // needed information
                result2 = (theFieldDataList.Find(f => ( (string.IsNullOrWhiteSpace(f.soilTestID.ToString())) ||
                                                       (string.IsNullOrWhiteSpace(f.soilTestDate)) ||
                                                         (f.soilTestID.Equals(Guid.Empty)) ||
                                                          (f.soilTestDate.Contains("1980"))
                                                               )
                                       ) == null); 
                CheckListData.Add("chk_1_a", boolYesNo[result2]);

                // chk_1_b is No as soon as any compliance result reports a non-zero sample-density
                // count or flags its soil test data as too old.
                result2 = (theGuidanceData.Find(f => (f.SoilTestSampleDensityTooFew != 0) ||
                                                       (f.SoilTestDataTooOld)
                                               ) == null); 
                CheckListData.Add("chk_1_b", boolYesNo[result2]);

                CheckListData.Add("chk_1_c", strNA); // Default value

                // The empty map features found here are reused for chk_1_o and chk_2_c/d. chk_1_d
                // is added only when features exist and none is empty; otherwise the key is
                // absent.
                List<mapFields> emptyGeoFeatures = theGeoFeatures.FindAll(f => ((f.GeoFeature == null) || (f.GeoFeature.Equals(""))));
                result2 = emptyGeoFeatures.Count == 0;
                result2010 = (theGeoFeatures.Count > 0);
                if ((result2) && (result2010))
                {
                    CheckListData.Add("chk_1_d", boolYesNoBlank[true]);
                }

                // chk_1_e is Yes only when none of these eight N and P2O5 over-application and
                // starter-placement messages occurs. Each check is a substring match, so a message
                // followed by amounts still matches.
                result2 = ComplianceMessageDoesNotExists(theGuidanceData, "Overapplication of manure or fertilizer N of");
                result2010 = ComplianceMessageDoesNotExists(theGuidanceData, "Overapplication of fertilizer N of");
                resultTest = ComplianceMessageDoesNotExists(theGuidanceData, "Overapplication of manure N of");
                resultTest2010 = ComplianceMessageDoesNotExists(theGuidanceData, "Overapplication of N");
                result2 &= result2010 & resultTest & resultTest2010;

                resultTest = ComplianceMessageDoesNotExists(theGuidanceData, "Reduce or eliminate fertilizer N application on this legume crop");
                result2 &= resultTest;
                resultTest = ComplianceMessageDoesNotExists(theGuidanceData, "N applied as starter to corn should be applied at planting and placed subsurface with");
                result2 &= resultTest;

                resultTest = ComplianceMessageDoesNotExists(theGuidanceData, "This plan uses purchased fertilizer to apply more P2O5 than is recommended for the crop rotation on this field");
                result2 &= resultTest;
                resultTest = ComplianceMessageDoesNotExists(theGuidanceData, "P2O5 applied as starter to corn should be applied at planting and placed subsurface with");
                result2 &= resultTest;

                CheckListData.Add("chk_1_e", boolYesNo[result2]);
                // chk_1_f is always Yes.
                CheckListData.Add("chk_1_f", boolYesNo[true]);

                // Any positive calibration mask counts as Yes; zero or a negative value gives No.
                result2 = (farm.RateCalibrationMask > 0);
                CheckListData.Add("chk_1_g", boolYesNo[result2]);

                // Sources whose TotalAmount is exactly 0 affect chk_1_h: if any exist, the key is
                // not added at all.
                List<NutrientSources> theSuppliesList = theFarmNutrientSourcesList.FindAll(f => f.TotalAmount.Equals(0));
                result2 = true;

                int resultThis = 1;
                int result1 = 1;
                int result3 = 1;

                if (!hasNutrientApps) CheckListData.Add("chk_1_h", boolYesNoNA[false]);
                else if (theSuppliesList.Count == 0)
                {
                    // Checks the crop year and the years on each side of it. Any result of 2
                    // leaves chk_1_h unset. Otherwise any 0 gives No and all non-zero results give
                    // Yes. Example: 1, 1, 0 gives No; 1, 2, 1 gives no key.
                    resultThis = getManureforYearLeftforCheckList(cropYear, fields);
                    result1 = getManureforYearLeftforCheckList(cropYear+1, fields);
                    result3 = getManureforYearLeftforCheckList(cropYear-1, fields);
                    if ((result1 != 2) && (result3 != 2) && (resultThis != 2))
                    {
                        if ((result1 == 0) || (result3 == 0) || (resultThis == 0))
                            CheckListData.Add("chk_1_h", boolYesNo[false]);
                        else
                            CheckListData.Add("chk_1_h", boolYesNo[true]);
                    }
                }

                if (!hasNutrientApps) CheckListData.Add("chk_1_i", boolYesNoNA[false]);
                else
                {
                    bool resultbool = true;

                    List<ModelResultsCompliance> problemMessages = theGuidanceData.FindAll(f => f.RotationalPI.Equals(true));
                    List<ModelResultsCompliance> problemMessages2 = theGuidanceData.FindAll(f => f.AppProblems.Contains("Soil test P is greater than") ||
                                                                                                        f.ExcessProblemsP2O5.Contains("Soil test P is greater than") ||
                                                                                                         f.RotationalProblems.Contains("Soil test P is greater than") ||
                                                                                                          f.RestrictionProblems.Contains("Soil test P is greater than") ||
                                                                                                           f.GuidanceMessage.Contains("Soil test P is greater than"));
                    // Strategy 0 fails on either a rotational PI flag or a "Soil test P is greater
                    // than" message, strategy 1 only on the message, and strategy 2 only on the
                    // flag. Any other value leaves chk_1_i as Yes.
                    if (farm.PManagementStrategy == 0)
                    {
                        if (problemMessages.Count > 0) resultbool = false;
                        if ((resultbool) && (problemMessages2.Count > 0)) resultbool = false;
                    }
                    else if (farm.PManagementStrategy == 1)
                    {
                        if (problemMessages2.Count > 0) resultbool = false;
                    }
                    else if (farm.PManagementStrategy == 2)
                    {
                        if (problemMessages.Count > 0) resultbool = false;
                    }
                    CheckListData.Add("chk_1_i", boolYesNo[resultbool]);
                }


                // Soil loss is rounded to one decimal before the comparison. Example: with SoilT
                // 5, a loss of 5.04 becomes 5.0 and passes, while 5.06 becomes 5.1 and makes
                // chk_1_j No.
                result2 = (theFieldPlanningData.FindAll(f => (Math.Round(f.ConsSoilLoss, 1) > f.SoilT)).Count > 0) ? false : true;
                CheckListData.Add("chk_1_j", boolYesNo[result2]);

                // A problem is active in the crop year when it started then or earlier and its
                // FixedYear is either below 1981, meaning not fixed, or later than the crop year.
                // Example: start 2019, fixed 2021 is active for 2020 but not for 2021. This list
                // is not limited to the given fields.
                List<FieldProblems> fieldProblems = DataAccess.Data.FieldProblemsList.FindAll(f => (f.StartYear <= cropYear) && ((f.FixedYear < 1981) || (f.FixedYear > cropYear) ));
                var problemsCode2 = fieldProblems.FindAll(e => e.ProblemCode.Equals(2));

                // The outcome depends only on whether an active code-2 problem exists: No if so,
                // blank otherwise, whether or not a code-1 problem is present.
                if (fieldProblems.FindAll(e => e.ProblemCode.Equals(1)).Count > 0)
                {
                    if (problemsCode2.Count > 0)
                        CheckListData.Add("chk_1_k", boolYesNo[false]);
                    else
                        CheckListData.Add("chk_1_k", strBlank);
                }
                else if (problemsCode2.Count > 0)
                {
                    CheckListData.Add("chk_1_k", boolYesNo[false]);
                }
                else
                {
                    CheckListData.Add("chk_1_k", strBlank);
                }

                // chk_1_l and chk_1_m are always blank. chk_1_n is "na" without nutrient
                // applications and blank with them.
                CheckListData.Add("chk_1_l", boolYesNoBlank[false]);
                CheckListData.Add("chk_1_m", boolYesNoBlank[false]);


                if (!hasNutrientApps) CheckListData.Add("chk_1_n", boolYesNoNA[false]);
                else
                {
                    CheckListData.Add("chk_1_n", boolYesNoBlank[false]);
                }

                List<ModelResultsCompliance> problemMessages3 = theGuidanceData.FindAll(f => f.LocalWinterProhibition);
                // County names are compared exactly and case-sensitively.
                List<Fields> ManitowocAndKewaunee = fields.FindAll(f => f.County.Equals("Manitowoc") || f.County.Equals("Kewaunee"));

                // chk_1_o is "na" without nutrient applications or without a field in these
                // counties. In the middle branch it is blank when the local-restriction message is
                // present and Yes when it is not. If neither branch applies, the key is not added.
                if ((!hasNutrientApps) || (ManitowocAndKewaunee.Count == 0))
                {
                    CheckListData.Add("chk_1_o", boolYesNoNA[false]);
                }
                else if ((emptyGeoFeatures.Count != fields.Count) && (problemMessages3.Count != 0))
                {
                    if (!ComplianceMessageDoesNotExists(theGuidanceData, "Local restrictions may prohibit winter spreading"))
                    {
                        CheckListData.Add("chk_1_o", boolYesNoBlank[false]);
                    }
                    else
                    {
                        CheckListData.Add("chk_1_o", boolYesNoNA[true]);
                    }
                }
                // chk_1_p is No when either of the two N-fertilizer messages about high-leaching
                // or highly permeable soils appears. It is evaluated whether or not nutrient
                // applications exist.
                result2 = ComplianceMessageDoesNotExists(theGuidanceData, "Late-summer and fall fertilizer N applications on soils with a high leaching potential");
                result2 &= ComplianceMessageDoesNotExists(theGuidanceData, "Spring or summer N fertilizer applications on this field do not meet the requirements for highly permeable soils");
                CheckListData.Add("chk_1_p", boolYesNo[result2]);
                if (!hasNutrientApps)
                {
                    CheckListData.Add("chk_1_q", boolYesNoNA[false]);
                    CheckListData.Add("chk_1_s", boolYesNoNA[false]);
                }
                else
                {
                    // chk_1_q covers fall N and low-dry-matter fall manure messages. chk_1_s
                    // covers the two unincorporated liquid manure rate messages.
                    result2 = ComplianceMessageDoesNotExists(theGuidanceData, "This field has fall or late-summer N applications in excess of what is allowed for");
                    result2 &= ComplianceMessageDoesNotExists(theGuidanceData, "There is a planned fall application of manure with less than 4% dry matter to this field with a P and/or R leaching ");
                    CheckListData.Add("chk_1_q", boolYesNo[result2]);

                    result2 = ComplianceMessageDoesNotExists(theGuidanceData, "An unincorporated liquid manure application on this SWQMA field exceeds the maximum rate of 12,000");
                    result2 &= ComplianceMessageDoesNotExists(theGuidanceData, "An unincorporated liquid manure application on this tiled field exceeds the maximum rate of 12,000");
                    CheckListData.Add("chk_1_s", boolYesNo[result2]);
                }

                // This call passes 1 shifted left by the ESourceType value, while the other
                // isMaskKeySet calls pass their enum value unshifted. chk_1_r is No if any result
                // has that bit.
                result2 = (theGuidanceData.Find(f => f.Problems590Mask.isMaskKeySet((1 << (int)ESourceType.TYPE_ORGANIC))) == null);
                CheckListData.Add("chk_1_r", boolYesNo[result2]);

                // Without nutrient applications every section 2 item is "na".
                if (!hasNutrientApps)
                {
                    CheckListData.Add("chk_2_a", boolYesNoNA[false]);
                    CheckListData.Add("chk_2_b", boolYesNoNA[false]);
                    CheckListData.Add("chk_2_c", boolYesNoNA[false]);
                    CheckListData.Add("chk_2_d", boolYesNoNA[false]);
                    CheckListData.Add("chk_2_e", boolYesNoNA[false]);
                    CheckListData.Add("chk_2_f", boolYesNoNA[false]);
                    CheckListData.Add("chk_2_g", boolYesNoNA[false]);

                }
                else
                {
                    result2 = false;
                    // chk_2_a and chk_2_b are always blank when nutrient applications exist.
                    CheckListData.Add("chk_2_a", boolYesNoBlank[result2]);
                    CheckListData.Add("chk_2_b", boolYesNoBlank[result2]);

                    theNutrientApps = DataAccess.Data.NutrientAppsList.FindAll(f => (f.CropYear.Equals(cropYear) && (fields.Find(x => x.ID.Equals(f.fieldID)) != null)));
                    // Only applications with SeasonCode 1, from either the nutrient or the
                    // fertilizer list, unlock items c through g. With none, those items are all
                    // "na".
                    if ((theNutrientApps.FindAll(f => (f.CropYear == cropYear) && (f.SeasonCode == 1)).Count == 0) &&
                         (theFertilizerApps.FindAll(f => (f.CropYear == cropYear) && (f.SeasonCode == 1)).Count == 0)
                       )
                    {
                        CheckListData.Add("chk_2_c", boolYesNoNA[false]);
                        CheckListData.Add("chk_2_d", boolYesNoNA[false]);
                        CheckListData.Add("chk_2_e", boolYesNoNA[false]);
                        CheckListData.Add("chk_2_f", boolYesNoNA[false]);
                        CheckListData.Add("chk_2_g", boolYesNoNA[false]);
                    }
                    else
                    {
                        // Missing or empty map features leave chk_2_c and chk_2_d blank. Otherwise
                        // chk_2_c is Yes, and chk_2_d is Yes if any result carries the
                        // allothergeographicfeatures guidance flag, and "na" if none does.
                        if ((emptyGeoFeatures.Count > 0) || (theGeoFeatures.Count == 0))
                        {
                            CheckListData.Add("chk_2_c", boolYesNoBlank[false]);
                            CheckListData.Add("chk_2_d", boolYesNoBlank[false]);
                        }
                        else
                        {
                            CheckListData.Add("chk_2_c", boolYesNoBlank[true]);

                            List<ModelResultsCompliance> messageList = theGuidanceData.FindAll(f => (f.Guidance590Mask.isMaskKeySet((int)TGuidance590ProblemCodes.allothergeographicfeatures)));
                            if (messageList.Count > 0)
                                CheckListData.Add("chk_2_d", boolYesNoNA[true]);
                            else
                                CheckListData.Add("chk_2_d", boolYesNoNA[false]);
                        }

                        // chk_2_e is Yes only when the restrictions include at least one code from
                        // 20 to 27 and at least one code from 4 to 8; otherwise it is blank.
                        result2 = (theRestrictions.Find(f => (f.RestrictionCode >= 20) && (f.RestrictionCode <= 27)) != null);
                        resultTest = (theRestrictions.Find(f => (f.RestrictionCode >= 4) && (f.RestrictionCode <= 8)) != null);
                        result2 &= resultTest;

                        CheckListData.Add("chk_2_e", boolYesNoBlank[result2]);

                        // chk_2_f is No when any result has the WinterLiquidManure7000 flag or
                        // either winter P2O5 message appears.
                        result2 = (theGuidanceData.Find(f => f.WinterLiquidManure7000) == null);
                        result2 &= ComplianceMessageDoesNotExists(theGuidanceData, "Winter manure P2O5 applications exceed 60 pounds per acre by");
                        result2 &= ComplianceMessageDoesNotExists(theGuidanceData, "Winter manure P2O5 applications exceed this year's crop removal");
                        CheckListData.Add("chk_2_f", boolYesNo[result2]);

                        // chk_2_g is No when any result has either winter mask bit set or either
                        // winter practice message appears.
                        List<ModelResultsCompliance> warningss = theGuidanceData.FindAll(f =>   f.ProblemsWinterMask.isMaskKeySet((int)EProblems590Code.kGuidance590ManureBanPlannedForWinter) ||
                                                                                                f.ProblemsWinterMask.isMaskKeySet((int)EProblems590Code.kGuidance590ManureNotGrazed));
                        result2 = ComplianceMessageDoesNotExists(theGuidanceData, "Too few winter manure spreading practices selected");
                        result2 &= ComplianceMessageDoesNotExists(theGuidanceData, "This Winter Manure Spreading practice is not followed");
                        if ((warningss.Count > 0) || (!result2))
                            CheckListData.Add("chk_2_g", boolYesNo[false]);
                        else
                            CheckListData.Add("chk_2_g", boolYesNo[true]);
                    }
                }

            }
            catch (Exception ex)
            {
                // The error is logged with the crop year in its source text. Entries already added
                // stay in CheckListData, so callers should check the return value before using it.
                string msg = className + "GetChecklistCompliance(" + cropYear.ToString() + ")";
                Log.WriteEntry(ex.Message, msg, Log.Error);
                result = false;
            }
            return result;
        }//end GetChecklistCompliance

        /// <summary>
        /// Applies the same active-in-year rule as the checklist, limited to one field. The list
        /// built on the first line is replaced by the FindAll result.
        /// </summary>
        public List<FieldProblems> getFieldProblems(Fields field, int cropYear)
        {
            List<FieldProblems> theFieldProblemsList = new List<FieldProblems>();
            theFieldProblemsList = DataAccess.Data.FieldProblemsList.FindAll(f => f.fieldID.Equals(field.ID) && (f.StartYear <= cropYear) && ((f.FixedYear < 1981) || (f.FixedYear > cropYear) ));
            return theFieldProblemsList;
        }
        /// <summary>
        /// Collects unique rotation messages for a field across its current rotation. Returns an
        /// empty list for a null field, an empty field ID, or a missing field plan. Example:
        /// StartYear 2020 with RotationLength 4 gives endYear 2023, so compliance results for 2020
        /// through 2023 are read.
        /// </summary>
        public List<string> getRotationalMessages(Fields field)
        {
            List<string> GUI_Messages = new List<string>();
            if ((field == null) || (field.ID.Equals(Guid.Empty))) return GUI_Messages;

            FieldPlans currentFieldPlans = getFieldPlans(field.farmID, field.ID);
            if ((currentFieldPlans == null) || (currentFieldPlans.ID.Equals(Guid.Empty))) return GUI_Messages;

            int startYear = currentFieldPlans.StartYear;
            int endYear = startYear + currentFieldPlans.RotationLength - 1;

            List<ModelResultsCompliance> theMessageList = Data.getModelResultsCompliance(field.farmID, field.ID, startYear, endYear);

            int pos, messageMaxLength;
            string subString;

            // add rotation messages
            foreach (ModelResultsCompliance comp in theMessageList)
            {
                if (!string.IsNullOrWhiteSpace(comp.RotationalProblems.Trim()))
                {
                    // Splitting on '.' breaks text into sentences and drops their periods. A
                    // decimal such as "1.5" is split as well.
                    string[] lines = comp.RotationalProblems.Split('.');
                    for (int i = 0; i < lines.Length; i++)
                    {
                        string line = lines[i].Trim();
                        if (!string.IsNullOrWhiteSpace(line))
                        {
                            // A sentence is skipped when an earlier message starts with its first
                            // 20 characters, ignoring case, or equals it. Example: after "Soil
                            // test P is greater than 50 ppm", a later "Soil test P is greater than
                            // 100 ppm" shares "Soil test P is great" and is dropped.
                            messageMaxLength = Math.Min(line.Length, 20);
                            subString = line.Substring(0, messageMaxLength);
                            if (GUI_Messages.FindIndex(l => l.StartsWith(subString, StringComparison.OrdinalIgnoreCase) ||
                                                            l.Equals(line, StringComparison.OrdinalIgnoreCase)) < 0)
                            {
                                GUI_Messages.Add(line);
                            }
                        }
                    }//end for
                }//end if rotational problems
            }//end comp

            return GUI_Messages;

        }

    }
}

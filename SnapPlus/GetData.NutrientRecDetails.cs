/*
 * Works out a crop year's nitrogen recommendations and legume credits for a field, and checks
 * whether a field's rotation starts and ends with a flagged crop pairing. The nutrient method maps
 * the crop name to up to two lookup crops and picks a prior crop: the second crop when double
 * cropped, otherwise last year's crop. It then passes that prior crop, the yield goals, soil yield
 * potential, subsoil group and soil-test organic matter to the lookup that returns each
 * recommendation. The rotation check loads the field plan and crop years and returns whatever the
 * crop-sequence lookup gives for the start and end crops. Each method logs and swallows
 * exceptions, so failure shows up only as false or an empty string.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

using SnapPlus.Utility;
using SnapPlus.DejaDAL;

namespace SnapPlus
{
    public partial class GetData : SnapPlus.Abstract.AbstractSnapPlus
    {


        #region getNutrientRecDetails

        /// <summary>
        /// Every out value is first set to an empty string, false or zero, so an exception before a
        /// value is assigned leaves that default. Values assigned before the throw keep what they
        /// were given. The method returns false only when an exception was caught and logged.
        /// </summary>
        public bool getNutrientRecDetails(SnapPlus.DejaDAL.Fields field, SnapPlus.DejaDAL.CropYears dbCropYear,
                                          SnapPlus.DejaDAL.ModelResultsNM dbModelResults,
                                          out string a2809Crop1, out string a2809Crop2, out bool isDoubleCrop,
                                          out bool crop1IsLegume, out bool crop2IsLegume,
                                          out double priorCropLegumeCredit, out double crop1NCredit, out double crop2NCredit,
                                          out double crop1NRec, out double crop2NRec)
        {
            // Starts true and is flipped in the catch, so any caught exception makes the method
            // return false.
            bool test = true;
            a2809Crop1 = "";
            a2809Crop2 = "";
            isDoubleCrop = false;
            crop1IsLegume = false;
            crop2IsLegume = false;
            priorCropLegumeCredit = 0;
            crop1NCredit = 0;
            crop2NCredit = 0;
            crop1NRec = 0;
            crop2NRec = 0;

            try
            {
                GetLookup.Data.getA2809Crops(dbCropYear.CropName, out a2809Crop1, out a2809Crop2);

                // A second crop reported as empty or none becomes an empty string, so both later
                // lookups for that crop receive "".
                if (Parsers.Data.isEmptyOrNone(a2809Crop2))
                {
                    a2809Crop2 = "";
                }
                isDoubleCrop = !Parsers.Data.isEmptyOrNone(a2809Crop2);
                crop1IsLegume = GetLookup.Data.isA2809Legume(a2809Crop1, dbCropYear.CropYear,
                                                             SnapPlus.Abstract.AbstractSnapPlus.LegumeType.All,
                                                             SnapPlus.Abstract.AbstractSnapPlus.SeedingYearType.BothSeedingAndEstablished);
                // Runs even when there is no second crop, with an empty crop name.
                crop2IsLegume = GetLookup.Data.isA2809Legume(a2809Crop2, dbCropYear.CropYear,
                                                             SnapPlus.Abstract.AbstractSnapPlus.LegumeType.All,
                                                             SnapPlus.Abstract.AbstractSnapPlus.SeedingYearType.BothSeedingAndEstablished);
                string priorCrop = "";
                // With a single crop in 2020, the prior crop comes from the field's 2019 crop
                // year. With a double crop, the second crop is used as the first crop's prior
                // crop, and the previous year is not read.
                if (!isDoubleCrop)
                {
                    SnapPlus.DejaDAL.CropYears dbPriorCropYear = Data.getCropYear(field.farmID, field.ID, dbCropYear.CropYear - 1);
                    // A missing previous-year record, or one with an empty ID, counts as no prior
                    // crop and gives "None".
                    if (dbPriorCropYear != null && !dbPriorCropYear.ID.Equals(System.Guid.Empty))
                    {
                        // Tries the lookup with 3, then 2, then 1, and keeps the first result that
                        // is not empty or none. If all three fail, the prior crop falls back to
                        // "None".
                        priorCrop = GetLookup.Data.getA2809Crop(dbPriorCropYear.CropName, dbPriorCropYear.CropYear, 3);
                        if (Parsers.Data.isEmptyOrNone(priorCrop))
                        {
                            priorCrop = GetLookup.Data.getA2809Crop(dbPriorCropYear.CropName, dbPriorCropYear.CropYear, 2);
                        }
                        if (Parsers.Data.isEmptyOrNone(priorCrop))
                        {
                            priorCrop = GetLookup.Data.getA2809Crop(dbPriorCropYear.CropName, dbPriorCropYear.CropYear, 1);
                        }
                        if (Parsers.Data.isEmptyOrNone(priorCrop))
                        {
                            priorCrop = "None";
                        }
                    }
                    else
                    {
                        priorCrop = "None";
                    }
                }
                else
                {
                    priorCrop = a2809Crop2;
                }

                // AvgOM from this soil test feeds both recommendations. If no soil test is
                // returned, the member access throws, and the method returns false.
                SnapPlus.DejaDAL.SoilTests dbSoilTest = getSoilTestByID(dbCropYear.soilTestID);

                string sYieldPot1 = GetLookup.Data.getSoilYieldPotential(field.StateAbbr, field.County, field.SoilSymbolAg, field.SoilSeriesAg,
                                                                 a2809Crop1, dbCropYear.CropYear);
                string sYieldPot2 = GetLookup.Data.getSoilYieldPotential(field.StateAbbr, field.County, field.SoilSymbolAg, field.SoilSeriesAg,
                                                                 a2809Crop2, dbCropYear.CropYear);

                // The yield-goal range is split into its first and second parts, one for each
                // crop.
                string yg1 = Parsers.Data.getYieldGoalFromRange(dbCropYear.YieldGoal, 1, true).Trim();
                string yg2 = Parsers.Data.getYieldGoalFromRange(dbCropYear.YieldGoal, 2, true).Trim();

                // For a crop name containing "direct seeded legume forage" in any case, an empty
                // second yield goal is sent as "0" rather than an empty string.
                if (yg2 == "" && dbCropYear.CropName.ToLower().Contains("direct seeded legume forage"))
                {
                    yg2 = "0";
                }

                string subsoilGroup = GetLookup.Data.getSoilsData_SubsoilGroup(field.StateAbbr, field.County,
                                                                       field.SoilSeries, field.SoilSymbolAg, dbCropYear.CropYear);

                crop1NRec = GetLookup.Data.getCropData_Nrec(a2809Crop1, dbCropYear.CropYear, priorCrop,
                                                               yg1, dbCropYear.IsIrrigated, sYieldPot1,
                                                               subsoilGroup, dbSoilTest.AvgOM,
                                                               dbCropYear.PriceRatio, dbCropYear.MRTNRange);
                // For a double crop, the second crop's prior crop is the first crop. Otherwise it
                // shares the prior crop used for the first crop.
                crop2NRec = GetLookup.Data.getCropData_Nrec(a2809Crop2, dbCropYear.CropYear, isDoubleCrop ? a2809Crop1 : priorCrop,
                                                               yg2, dbCropYear.IsIrrigated, sYieldPot2,
                                                               subsoilGroup, dbSoilTest.AvgOM,
                                                               dbCropYear.PriceRatio, dbCropYear.MRTNRange);

                // This credit is copied from the model results and is not computed here.
                priorCropLegumeCredit = dbModelResults.Prior1LegumeCreditN;
                // The density and regrowth settings are passed as the min and max arguments of the
                // credit lookup. For a double crop, both are zeroed before either credit is looked
                // up.
                int min = dbCropYear.LegumeCreditDensity;
                int max = dbCropYear.LegumeCreditRegrowth;
                if (isDoubleCrop)
                {
                    min = 0;
                    max = 0;
                }
                // The first crop gets a credit whenever it is present. The second crop gets one
                // only for a double crop, so crop2NCredit otherwise stays 0.
                if (!Parsers.Data.isEmptyOrNone(a2809Crop1))
                {
                    crop1NCredit = GetLookup.Data.getA2809LegumeCredit(a2809Crop1, dbCropYear.CropYear, min, max, true, subsoilGroup);
                }
                if (isDoubleCrop)
                {
                    crop2NCredit = GetLookup.Data.getA2809LegumeCredit(a2809Crop2, dbCropYear.CropYear, min, max, true, subsoilGroup);
                }
            }
            catch (Exception ex)
            {
                test = !test;
                SnapPlus.Logging.Syslog.Log.WriteEntry(ex.Message, "GetData: getNutrientRecDetails()", SnapPlus.Logging.Syslog.Log.Error);
            }

            return test;
        }
        #endregion
        #region validateStartAndEndCrops

        /// <summary>
        /// Loads the field by its farm and field IDs, then uses the plan-based overload.
        /// </summary>
        public string validateStartAndEndCrops(System.Guid farmID, System.Guid fieldID)
        {
            SnapPlus.DejaDAL.Fields field = Data.getFieldByID(farmID, fieldID);
            return validateStartAndEndCrops(field);
        }

        /// <summary>
        /// The end year is StartYear + RotationLength - 1; for example, a start of 2020 with length
        /// 4 gives 2023. A rotation of one year or less skips the check. The method returns "" when
        /// there is no plan, the plan ID is empty, either year has no crop record, or an exception
        /// occurs.
        /// </summary>
        public string validateStartAndEndCrops(SnapPlus.DejaDAL.Fields field)
        {
            string test = "";
            try
            {
                SnapPlus.DejaDAL.FieldPlans fieldPlan = Data.getFieldPlans(field.farmID, field.ID);
                if (fieldPlan != null)
                {
                    if (!fieldPlan.ID.Equals(System.Guid.Empty))
                    {
                        int startYear = fieldPlan.StartYear;
                        int endYear = fieldPlan.StartYear + fieldPlan.RotationLength - 1;

                        if (endYear > startYear)
                        {
                            List<SnapPlus.DejaDAL.CropYears> dbCropYears = Data.getCropYears(field.farmID, field.ID).OrderBy(Item => Item.CropYear).ToList();
                            SnapPlus.DejaDAL.CropYears dbCropYear1 = dbCropYears.Find(f => f.CropYear.Equals(fieldPlan.StartYear));
                            // Find returns null when no crop year matches. The null check below
                            // then leaves the result as "".
                            SnapPlus.DejaDAL.CropYears dbCropYear2 = dbCropYears.Find(f => f.CropYear.Equals(endYear));

                            if (dbCropYear1 != null && dbCropYear2 != null)
                            {
                                test = GetLookup.Data.isBadCropSequence(dbCropYear1.CropName, dbCropYear2.CropName);
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                SnapPlus.Logging.Syslog.Log.WriteEntry(ex.Message, "GetData:  validateStartAndEndCrops(field)", SnapPlus.Logging.Syslog.Log.Error);
            }
            
            return test;
        }

        /// <summary>
        /// The startYear argument only takes part in the endYear &gt; startYear guard. The start
        /// crop is still looked up by the plan's StartYear, and the end crop by the endYear
        /// argument.
        /// </summary>
        public string validateStartAndEndCrops(SnapPlus.DejaDAL.Fields field, int startYear, int endYear)
        {
            string test = "";
            try
            {
                SnapPlus.DejaDAL.FieldPlans fieldPlan = Data.getFieldPlans(field.farmID, field.ID);
                if (fieldPlan != null)
                {
                    // When endYear is not greater than startYear, no crop years are loaded and ""
                    // is returned.
                    if (!fieldPlan.ID.Equals(System.Guid.Empty) && endYear > startYear)
                    {
                        List<SnapPlus.DejaDAL.CropYears> dbCropYears = Data.getCropYears(field.farmID, field.ID).OrderBy(Item => Item.CropYear).ToList();
                        SnapPlus.DejaDAL.CropYears dbCropYear1 = dbCropYears.Find(f => f.CropYear.Equals(fieldPlan.StartYear));
                        SnapPlus.DejaDAL.CropYears dbCropYear2 = dbCropYears.Find(f => f.CropYear.Equals(endYear));

                        if (dbCropYear1 != null && dbCropYear2 != null)
                        {
                            test = GetLookup.Data.isBadCropSequence(dbCropYear1.CropName, dbCropYear2.CropName);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                SnapPlus.Logging.Syslog.Log.WriteEntry(ex.Message, "GetData:  validateStartAndEndCrops(field, start, end)", SnapPlus.Logging.Syslog.Log.Error);
            }

            return test;
        }
        #endregion

        #region Helper Classes
        public class IDXRefRecord
        {
            public System.Guid oldID { get; set; }
            public System.Guid newID { get; set; }
            public string Data { get; set; }
        }
        /// <summary>
        /// Counters default to zero, while AcresCode starts at -1 and PercentOfField at 100 unless
        /// set.
        /// </summary>
        public class TSpreadableAcreInputs
        {
            public int AcresCode = -1;
            public SnapPlus.DejaDAL.Fields Field;
            public int sourceClass = 0;
            public bool IsActual = false;
            public bool IsFromLog = false;
            public int CropYear = 0;
            public double NoManureAcres = 0;
            public double NoManureAcres25 = 0;
            public double NoManureAcres100 = 0;
            public double NoWinterManureAcres = 0;
            public double CroppingAcres = 0;
            public double ApplicationSpreadable = 0;
            public double AppliedAcres = 0;
            public double CalculatedRate = 0;
            public double AppliedRate = 0;
            public double TotalApplied = 0;
            public bool Changes = false;
            public double PercentOfField = 100.0;

            public TSpreadableAcreInputs() { }

            /// <summary>
            /// A copy of the inputs; the field is shared.
            /// </summary>
            public TSpreadableAcreInputs(TSpreadableAcreInputs from)
            {
                // Copies member by member. Apart from Field, every member is a number, bool or
                // string, so changing the copy's values leaves the source unchanged. A member
                // added to the class must also be added here, or copies will hold its default
                // instead.
                AcresCode = from.AcresCode; Field = from.Field; sourceClass = from.sourceClass; IsActual = from.IsActual;
                IsFromLog = from.IsFromLog; CropYear = from.CropYear; NoManureAcres = from.NoManureAcres;
                NoManureAcres25 = from.NoManureAcres25; NoManureAcres100 = from.NoManureAcres100;
                NoWinterManureAcres = from.NoWinterManureAcres; CroppingAcres = from.CroppingAcres;
                ApplicationSpreadable = from.ApplicationSpreadable; AppliedAcres = from.AppliedAcres;
                CalculatedRate = from.CalculatedRate; AppliedRate = from.AppliedRate; TotalApplied = from.TotalApplied;
                Changes = from.Changes; PercentOfField = from.PercentOfField;
            }
        }
        private class cropCover
        {
            public double Surface;
            public double Canopy;
        }
        public class TNRestrictedSoil
        {
            public string SoilName = "";
            public double PercentOfField = 0.0;
        }
        public class TApplicationChanges
        {
            public string SourceName = "";
            /// <summary>
            /// isManure defaults to true, so an entry created without setting it counts as manure.
            /// </summary>
            public bool isManure = true;
            public double Rate = 0;
            public string SpreadMethod = "";
            public string Season = "";
            public bool isGrazing = false;
        }
        private class TFrequency
        {
            public string Name { get; set; }
            public int Frequency { get; set; }

            /// <summary>
            /// Name starts as an empty string rather than null, and Frequency starts at zero.
            /// </summary>
            public TFrequency()
            {
                Name = "";
                Frequency = 0;
            }
        }
        #endregion
    }

}

/*
 * Prepares inputs for a nutrient balance model run for one field and crop year, runs the model or
 * reuses a stored result, and keeps stored result records and field plans in step. ModelInit binds
 * a farm and field to the shared Model and clears the carry-over fields. Update(int) then builds
 * the input through getModelInput, either loads the stored ModelResultsNM record or runs
 * Model.Update, and sets the P2O5 and K2O carry-over that the next getModelInput call copies into
 * its input. Because of that shared carry-over, the years of one field need to be updated in
 * ascending order after a single ModelInit for carry-over to pass from each year into the next.
 * UpdateAll calls ModelInit for each field, which resets the carry-over between fields.
 * SaveModelResults writes back Success results only, and the Invalidate overloads flag stored
 * records and field plans invalid, filling them with -9999, so that the next Update reruns the
 * model.
 */
using System;
using System.Collections.Generic;

using SnapPlus.DejaDAL;
using static SnapPlus.Logging.Syslog;

using static SnapPlus.Abstract.AbstractSnapPlus;

namespace SnapPlus.Models
{
    using static SnapPlus.GetData;

    /// <summary>
    /// This class manages the interface to the NutBalance model, used by SnapPlus.
    /// </summary>
    public class NutBalModelManager : SnapPlusModelManager<NutBalModel, NutBalInputParams, NutBalResultParams>
    {
        /// <summary>
        /// Log-source prefix for the class; ModelInit declares a local of the same name that
        /// shadows it.
        /// </summary>
        private const string className = "NutBalModelManager ";
        /// <summary>
        /// P2O5 carry-over from the last stored or successful year of the current field, never
        /// negative once Update(int) sets it. ModelInit and a failed run reset it to 0, and
        /// getModelInput copies it into the next year's input.
        /// </summary>
        public double CarryOverP2O5 = 0;
        /// <summary>
        /// K2O counterpart of CarryOverP2O5, set, reset and read at the same points.
        /// </summary>
        public double CarryOverK2O = 0;
        #region Constructors

        public NutBalModelManager()
            : base()
        {
        }


        #endregion Constructors

        #region Public methods

        /// <summary>
        /// Adds nothing to the base initialization; the override only forwards the lookup database
        /// path and returns the base result.
        /// </summary>
        public override bool Init(string lookupDBPath)
        {
            return base.Init(lookupDBPath);
        }

        /// <summary>
        /// Binds farm, field, plan year and the soil-loss-only flag to the shared Model and clears
        /// both carry-over values, so the first year run afterwards starts with no carry-over.
        /// Returns false when the field is missing, when it has no field plan, or when any step
        /// throws. A true result means only that the field plan was found and the crop years were
        /// read.
        /// </summary>
        public override bool ModelInit(Farms farm, Fields field)
        {
            bool returnValue = false;
            string msg = "";
            // The local shadows the class constant, so each log entry's source is this method's
            // name plus a numeric suffix, (0) to (3), that tells which check wrote it.
            string className = "NutBalModelManager::ModelInit";
            // An empty field ID is treated the same as a null field and is logged as a warning
            // rather than an error.
            if (field == null || field.ID.Equals(Guid.Empty))
            {
                msg = "Field is null";
                Log.WriteEntry(msg, className + "(0)", Log.Warning);
                return returnValue;
            }

            // The name is used only in messages. A null farm still reaches farm.ID further down,
            // where the exception is caught by the handler below and the method returns false.
            string farmName = "NULL";
            if (farm != null) farmName = farm.Name;

            try
            {
                Model.Farm = farm;
                Model.Field = field;
                Model.PlanYear = this.PlanYear;
                Model.SoilErosionOnly = this.SoilLossOnlyMode;

                // Carry-over is cleared before any lookup, so even a failed init leaves both
                // values at 0.
                CarryOverK2O = 0;
                CarryOverP2O5 = 0;

                // A field plan with an empty ID is the not-found case. Its StartYear and
                // RotationLength are used in the message below.
                DejaDAL.FieldPlans fieldPlan = Data.getFieldPlans(field.farmID, field.ID);
                if (fieldPlan.ID == Guid.Empty)
                {
                    msg = "No fieldPlans for farm: " + farmName + "; field: " + field.Name;
                    Log.WriteEntry(msg, className + "(1)", Log.Error);
                    return false;
                }

                /* get cropYears */
                CropYears = Data.getCropYears(farm.ID, field.ID);
                if (CropYears.Count < 0)
                {
                    // The rotation covers RotationLength years starting at StartYear; for a start
                    // year Y and a length of 4, the message reads Y through Y+3.
                    msg = "No cropYears for farm: " + farmName + "; field: " + field.Name + " for years " +
                                fieldPlan.StartYear.ToString() + " - " +
                                (fieldPlan.StartYear - 1 + fieldPlan.RotationLength).ToString();
                    Log.WriteEntry(msg, className + "(2)", Log.Error);
                    return false;
                }
                returnValue = true;
            }
            catch (Exception e)
            {
                // The field is known to be non-null here, and farmName covers a null farm in this
                // message.
                msg = "Error for farm: " + farmName + "; field: " + field.Name + "\r\n" + e.Message;
                Log.WriteEntry(msg, className + "(3)", Log.Error);
            }

            return returnValue;
        }

        /// <summary>
        /// get complete SnapPlusModelInput
        /// </summary>
        /// <returns></returns>
        public override SnapPlusModelInput<NutBalInputParams> getModelInput()
        {
            // Assembles the NutBal input for Model.CropYear from the current Model.Farm and
            // Model.Field: crop years, soil test, yield goals, crop codes, soil groups, P and K
            // demand and interpretations, and manure and fertilizer credits. It then wraps the
            // input with Model.getInput. As a side effect it sets Model.InRotation, which
            // Update(int) copies onto the input afterwards. Model.CropYear must be set before the
            // call.
            NutBalInputParams snapNutbalInputParams = new NutBalInputParams();
            NPKValues data = new NPKValues();
            List<string> messages = new List<string>();
            string soilTestDate;
            // Stays a blank SoilTests when the plan year has no usable crop-year record, so the
            // soil values and getSubSoilGroupP below then work from its defaults.
            SoilTests soilTest = new SoilTests();
            DejaDAL.FieldPlans fieldPlan = Data.getFieldPlans(Model.Farm.ID, Model.Field.ID);

            snapNutbalInputParams.isCafo = Model.Farm.IsCafo;

            snapNutbalInputParams.hasPotatoes = Data.getHasPotatoInRotation(Model.Farm.ID, Model.Field.ID);

            // True when the crop year falls inside the plan's rotation; with start year Y and a
            // length of 4, years Y through Y+3 are in rotation and Y+4 is not.
            Model.InRotation = fieldPlan.StartYear <= Model.CropYear && Model.CropYear <= fieldPlan.StartYear + fieldPlan.RotationLength - 1;
            // The rotation's crop years, searched below for the plan year's record to decide how P
            // and K demand is found.
            List<CropYears> fourYears = Data.getCropYears(Model.Farm.ID, Model.Field.ID, fieldPlan.StartYear, fieldPlan.StartYear + fieldPlan.RotationLength - 1);

            // Carry-over comes from the previous Update(int) on this manager and may be zeroed
            // again below by a newer soil test.
            snapNutbalInputParams.CarryoverP2O5 = CarryOverP2O5;
            snapNutbalInputParams.CarryoverK2O = CarryOverK2O;
            // Up to three years, ending at the plan year.
            snapNutbalInputParams.CropYears = Data.getCropYears(Model.Farm.ID, Model.Field.ID, Model.CropYear - 2, Model.CropYear);
            // After Reverse, the list starts with the last record the lookup returned. Everything
            // below treats index 0 as the plan year and index 1 as the year before.
            snapNutbalInputParams.CropYears.Reverse();
            snapNutbalInputParams.CropName = (snapNutbalInputParams.CropYears == null || snapNutbalInputParams.CropYears.Count == 0) ?
                "" : snapNutbalInputParams.CropYears[0].CropName;

            // The soil test is read only when the first record is a real row, identified by a
            // non-empty ID. Otherwise only a log entry is written and the soil values keep their
            // defaults.
            if (snapNutbalInputParams.CropYears != null && snapNutbalInputParams.CropYears.Count > 0 && snapNutbalInputParams.CropYears[0].ID != Guid.Empty)
            {
                soilTestDate = snapNutbalInputParams.CropYears[0].soilTestDate;
                soilTest = Data.getSoilTests(Model.Farm.ID, Model.Field.ID, soilTestDate);

                snapNutbalInputParams.SoilTest = soilTest;
                snapNutbalInputParams.soilTestOM = soilTest.AvgOM;
                snapNutbalInputParams.soilTestP = soilTest.AvgP;
                snapNutbalInputParams.soilTestK = soilTest.AvgK;
            }
            else
            {
                Log.WriteEntry("CropYears data not found for farm " + Model.Farm.Name + " field " + Model.Field.Name +
                    " crop years " + (Model.CropYear - 2).ToString() + " - " + Model.CropYear.ToString(),
                    Log.Error);
            }

            // A plan-year soil test dated later than the prior year's test drops both carry-over
            // values to 0; equal dates keep them. Convert.ToDateTime turns a null string into
            // DateTime.MinValue, so a null prior-year date with a dated plan year also zeroes
            // them.
            if (snapNutbalInputParams.CropYears.Count > 1)
            {
                try
                {
                    DateTime yr1soilTestDate = Convert.ToDateTime(snapNutbalInputParams.CropYears[1].soilTestDate);
                    if (Convert.ToDateTime(snapNutbalInputParams.CropYears[0].soilTestDate).CompareTo(yr1soilTestDate) > 0)
                    {
                        snapNutbalInputParams.CarryoverK2O = snapNutbalInputParams.CarryoverP2O5 = 0;
                    }
                }
                catch (Exception e)
                {
                    // A date that cannot be parsed leaves carry-over as it was; both raw date
                    // strings are logged as they stand.
                    string month = snapNutbalInputParams.CropYears[1].soilTestDate;
                    string year = snapNutbalInputParams.CropYears[0].soilTestDate;
                    Log.WriteEntry("Problem with soil test date " + month + " , " + year + " " + e.StackTrace, 3);
                }
            }
            // Manure and fertilizer applications are read for the plan year only.
            snapNutbalInputParams.ManureApps = Data.getNutrientApps(Model.Farm.ID, Model.Field.ID, Model.CropYear);
            snapNutbalInputParams.FertApps = Data.getFertilizerApps(Model.Farm.ID, Model.Field.ID, Model.CropYear);
            List<CropYears> cropYears = snapNutbalInputParams.CropYears;
            if (cropYears.Count <= 0) messages.Add(Model.Field.Name + ": No CropYears records.");
            // Without a plan-year record, a blank CropYears is used so that the lookups below
            // still run, on empty values.
            CropYears theCropYear = (cropYears == null || cropYears.Count == 0) ? new CropYears() : cropYears[0];
            // The low end of the crop-1 yield goal range, trimmed; an empty result is reported as
            // a missing yield goal.
            snapNutbalInputParams.yieldGoalLow1 = Utility.Parsers.Data.getYieldGoalFromRange(theCropYear.YieldGoal, 1, true).Trim();
            try
            {
                // Any parse failure sets the average to the string -999999 and logs the raw yield
                // goal, and the method continues with that value.
                snapNutbalInputParams.yieldGoal1 = Utility.Parsers.Data.getYieldGoalData(theCropYear.YieldGoal).Crop1.Ave;
            }
            catch
            {
                snapNutbalInputParams.yieldGoal1 = (-999999).ToString();
                Log.WriteEntry("Problem with yield goal: " + theCropYear.YieldGoal, Log.Error);
            }
            if (snapNutbalInputParams.yieldGoalLow1.Length == 0) messages.Add(Model.Field.Name + ": No yield goal for " + theCropYear.CropYear);
            // The same pair of lookups, for crop 2.
            snapNutbalInputParams.yieldGoalLow2 = Utility.Parsers.Data.getYieldGoalFromRange(theCropYear.YieldGoal, 2, true).Trim();
            try
            {
                snapNutbalInputParams.yieldGoal2 = Utility.Parsers.Data.getYieldGoalData(theCropYear.YieldGoal).Crop2.Ave;
            }
            catch
            {
                snapNutbalInputParams.yieldGoal2 = (-999999).ToString();
                Log.WriteEntry("Problem with yield goal: " + theCropYear.YieldGoal, Log.Error);
            }
            // For a crop that IsSecondCropSeeding reports true on, a blank crop-2 low yield goal
            // becomes "0" instead of staying empty.
            if (GetLookup.Data.IsSecondCropSeeding(snapNutbalInputParams.CropName) && string.IsNullOrWhiteSpace(snapNutbalInputParams.yieldGoalLow2))
            {
                snapNutbalInputParams.yieldGoalLow2 = "0";
            }
            // Crop code lookups for positions 1 and 2 of the plan year's crop, trimmed. The
            // position-2 code decides below whether a second crop is computed.
            snapNutbalInputParams.a2809Crop1 = GetLookup.Data.getA2809Crop(theCropYear.CropName, theCropYear.CropYear, 1).Trim();
            snapNutbalInputParams.a2809Crop2 = GetLookup.Data.getA2809Crop(theCropYear.CropName, theCropYear.CropYear, 2).Trim();
            snapNutbalInputParams.SoilSymbol = Model.Field.SoilSymbolAg;
            snapNutbalInputParams.SoilSeries = Model.Field.SoilSeriesAg;
            // The P subsoil group also takes the soil test, which is the blank SoilTests when no
            // plan-year record was found.
            snapNutbalInputParams.SubsoilGroup = base.getSubSoilGroup(Model.Field, theCropYear);
            snapNutbalInputParams.SubsoilGroupP = base.getSubSoilGroupP(Model.Field, theCropYear, soilTest);

            // The prior year's crop is looked up at positions 3, 2 and 1 in turn, keeping the
            // first code that isEmptyOrNone does not reject. If all three are rejected, or there
            // is no prior year, the result is "None". For example, an empty result at 3 and a code
            // at 2 keep the code from 2 and skip 1. All three lookups pass the plan year, not the
            // prior year.
            if (cropYears.Count > 1)
            {
                snapNutbalInputParams.prevA2809Crop = GetLookup.Data.getA2809Crop(cropYears[1].CropName, theCropYear.CropYear, 3);
                if (Utility.Parsers.Data.isEmptyOrNone(snapNutbalInputParams.prevA2809Crop))
                {
                    snapNutbalInputParams.prevA2809Crop = GetLookup.Data.getA2809Crop(cropYears[1].CropName, theCropYear.CropYear, 2);
                    if (Utility.Parsers.Data.isEmptyOrNone(snapNutbalInputParams.prevA2809Crop))
                    {
                        snapNutbalInputParams.prevA2809Crop = GetLookup.Data.getA2809Crop(cropYears[1].CropName, theCropYear.CropYear, 1);
                        if (Utility.Parsers.Data.isEmptyOrNone(snapNutbalInputParams.prevA2809Crop))
                        {
                            snapNutbalInputParams.prevA2809Crop = "None";
                        }
                    }
                }
            }
            else
            {
                snapNutbalInputParams.prevA2809Crop = "None";
            }
            // Organic matter above 100 percent is reported, but the value is still passed on.
            if (snapNutbalInputParams.soilTestOM > 100) messages.Add(Model.Field.Name + ": OM soil test value in soil test " + snapNutbalInputParams.SoilTest.TestDate + " cannot be greater than 100%");
            // Yield potential for crop 1 comes from the field's state, county, and agricultural
            // soil symbol and series.
            snapNutbalInputParams.yieldPotential1 = GetLookup.Data.getSoilYieldPotential(Model.Field.StateAbbr, Model.Field.County, Model.Field.SoilSymbolAg, Model.Field.SoilSeriesAg, snapNutbalInputParams.a2809Crop1, theCropYear.CropYear);
            // True when the plan year's record is among the rotation's crop years, matched by
            // record ID. Demand is then computed over the whole rotation with getPKDemand;
            // otherwise it comes from a per-crop lookup by the crop-1 code.
            bool CropYearsHasFourRotationYears = (fourYears.Find(f => { return f.ID.Equals(theCropYear.ID); })) != null;
            snapNutbalInputParams.pkCropDemand1 = CropYearsHasFourRotationYears ? AbstractSnapPlusModel.getPKDemand(fourYears)
                                    : GetLookup.Data.getCropData_PKDemand(snapNutbalInputParams.a2809Crop1, theCropYear.CropYear);
            // The interpretations stay empty unless demand is positive, so zero or negative demand
            // skips the soil-test lookups and their message.
            snapNutbalInputParams.pInterp1 = "";
            snapNutbalInputParams.kInterp1 = "";
            if (snapNutbalInputParams.pkCropDemand1 > 0)
            {
                // P uses the P subsoil group and soil test P, and K uses the general subsoil group
                // and soil test K. An empty string back from either lookup is reported as a bad or
                // missing soil test.
                snapNutbalInputParams.pInterp1 = GetLookup.Data.getMiscData_PKInterp(theCropYear.CropYear, snapNutbalInputParams.pkCropDemand1, snapNutbalInputParams.SubsoilGroupP, "P", snapNutbalInputParams.soilTestP);
                snapNutbalInputParams.kInterp1 = GetLookup.Data.getMiscData_PKInterp(theCropYear.CropYear, snapNutbalInputParams.pkCropDemand1, snapNutbalInputParams.SubsoilGroup, "K", snapNutbalInputParams.soilTestK);
                if (snapNutbalInputParams.pInterp1.Equals("") || snapNutbalInputParams.kInterp1.Equals(""))
                    messages.Add(Model.Field.Name + ": Bad or missing soil test values for " + snapNutbalInputParams.SoilTest.TestDate);
            }
            // A second crop counts only when its code is non-empty and does not contain "none" in
            // any letter case, so "None" and "NONE" both mean there is no second crop.
            bool hasA2809_2 = (snapNutbalInputParams.a2809Crop2.Length != 0) && !snapNutbalInputParams.a2809Crop2.ToLower().Contains("none");
            // Reset before the check, so these fields are empty when there is no second crop.
            snapNutbalInputParams.yieldPotential2 = "";
            snapNutbalInputParams.pInterp2 = "";
            snapNutbalInputParams.kInterp2 = "";
            if (hasA2809_2)
            {
                snapNutbalInputParams.yieldPotential2 = GetLookup.Data.getSoilYieldPotential(Model.Field.StateAbbr, Model.Field.County, Model.Field.SoilSymbolAg, Model.Field.SoilSeriesAg, snapNutbalInputParams.a2809Crop2, theCropYear.CropYear);
                // The year test decides whether crop 2 gets its own demand lookup. Crop 2's demand
                // then gates its interpretations exactly as crop 1's does.
                snapNutbalInputParams.pkCropDemand2 = isA2809_2013(theCropYear.CropYear)
                                    ? snapNutbalInputParams.pkCropDemand1 //use same number for PK demand as A2809_1 (10/2/2013)
                                    : GetLookup.Data.getCropData_PKDemand(snapNutbalInputParams.a2809Crop2, theCropYear.CropYear);
                if (snapNutbalInputParams.pkCropDemand2 > 0)
                {
                    snapNutbalInputParams.pInterp2 = GetLookup.Data.getMiscData_PKInterp(theCropYear.CropYear, snapNutbalInputParams.pkCropDemand2, snapNutbalInputParams.SubsoilGroupP, "P", snapNutbalInputParams.soilTestP);
                    snapNutbalInputParams.kInterp2 = GetLookup.Data.getMiscData_PKInterp(theCropYear.CropYear, snapNutbalInputParams.pkCropDemand2, snapNutbalInputParams.SubsoilGroup, "K", snapNutbalInputParams.soilTestK);
                    if (snapNutbalInputParams.pInterp2.Equals("") || snapNutbalInputParams.kInterp2.Equals(""))
                        messages.Add(Model.Field.Name + ": Bad or missing soil test values for " + snapNutbalInputParams.SoilTest.TestDate);
                }
            }
            // Special nutrient amounts and legume credit settings are copied straight from the
            // plan-year record.
            snapNutbalInputParams.SpecialK2O = theCropYear.SpecialK2O;
            snapNutbalInputParams.SpecialN = theCropYear.SpecialN;
            snapNutbalInputParams.SpecialP2O5 = theCropYear.SpecialP2O5;
            snapNutbalInputParams.LegumeCreditDensity = theCropYear.LegumeCreditDensity;
            snapNutbalInputParams.LegumeCreditRegrowth = theCropYear.LegumeCreditRegrowth;
            // The prior legume N credit comes from the base class, using the reversed three-year
            // list.
            snapNutbalInputParams.Prior1LegumeCreditN = base.getPriorLegumeCreditN(Model.Field, snapNutbalInputParams.CropYears);
            // Manure credits are read at offsets 2, 1 and 0 and rounded. Each call replaces data,
            // so each block copies its values before the next call.
            data = base.getManureCredit(Model.Field.farmID, Model.Field.ID, theCropYear.CropYear, 2, 4).Round();
            snapNutbalInputParams.Prior2ManureCreditN = data.N;
            snapNutbalInputParams.Prior2ManureCreditP2O5 = data.P2O5;
            snapNutbalInputParams.Prior2ManureCreditK2O = data.K2O;
            // At or after the year in this check, the prior-2 P2O5 and K2O credits are zero, which
            // also keeps them out of the prior-1 sums below.
            if (theCropYear.CropYear >= 2013)
            {
                // P and K credits are set to zero 9/17/2013
                snapNutbalInputParams.Prior2ManureCreditP2O5 = 0;
                snapNutbalInputParams.Prior2ManureCreditK2O = 0;
            }
            data = base.getManureCredit(Model.Field.farmID, Model.Field.ID, theCropYear.CropYear, 1, 4).Round();
            // Prior-1 credits are cumulative because they add the prior-2 values: a prior-2 N of
            // 10 and an offset-1 N of 15 give a Prior1ManureCreditN of 25.
            snapNutbalInputParams.Prior1ManureCreditN = data.N + snapNutbalInputParams.Prior2ManureCreditN;
            snapNutbalInputParams.Prior1ManureCreditP2O5 = data.P2O5 + snapNutbalInputParams.Prior2ManureCreditP2O5;
            snapNutbalInputParams.Prior1ManureCreditK2O = data.K2O + snapNutbalInputParams.Prior2ManureCreditK2O;
            // Offset 0 gives the plan year's own manure credit, which is not added to anything.
            data = base.getManureCredit(Model.Field.farmID, Model.Field.ID, theCropYear.CropYear, 0, 4).Round();
            snapNutbalInputParams.PlanManureCreditN = data.N;
            snapNutbalInputParams.PlanManureCreditP2O5 = data.P2O5;
            snapNutbalInputParams.PlanManureCreditK2O = data.K2O;
            // The plan year's fertilizer credit takes the farm object rather than only its ID.
            data = base.getFertCredit(Model.Farm, Model.Field.ID, theCropYear.CropYear, 4).Round();
            snapNutbalInputParams.PlanFertCreditN = data.N;
            snapNutbalInputParams.PlanFertCreditP2O5 = data.P2O5;
            snapNutbalInputParams.PlanFertCreditK2O = data.K2O;
            return Model.getInput(snapNutbalInputParams);
        }

        /// <summary>
        /// Updates every field of the farm in turn, and ModelInit's result is not checked. The
        /// non-short-circuit &amp;= keeps going after a failure, so every field is still updated
        /// and the return reports whether all of them succeeded. Unlike the list overload, this one
        /// does not clear Results first.
        /// </summary>
        public override bool UpdateAll(Farms farm)
        {
            bool success = true;
            Model.Farm = farm;
            foreach (Fields f in Data.getFields(Model.Farm.ID))
            {
                ModelInit(Model.Farm, f);
                success &= Update();
            }
            return success;
        }

        /// <summary>
        /// This method overrides the base, to allow it to use a list of fields
        /// </summary>
        /// <param name="farm"></param>
        /// <param name="fields"></param>
        /// <returns></returns>
        public override bool UpdateAll(Farms farm, List<Fields> fields)
        {
            // The same loop as UpdateAll(Farms), run over the given fields only, but Results is
            // cleared before the first field.
            bool success = true;
            Model.Farm = farm;
            Results.Clear();//clear the Results for the whole farm
            foreach (Fields f in fields)
            {
                ModelInit(Model.Farm, f);
                success &= Update();
            }
            return success;
        }

        /// <summary>
        /// Delegates entirely to the base Update.
        /// </summary>
        public override bool Update()
        {
            return base.Update();
        }

        /// <summary>
        /// run Nutrient Balance model
        /// </summary>
        /// <param name="farm"></param>
        /// <param name="field"></param>
        /// <param name="planYear"></param>
        /// <returns></returns>
        public override bool Update(Farms farm, Fields field, int planYear)
        {
            // Binds the farm, field and year directly, without ModelInit, so the carry-over values
            // left from the previous call are used as they are.
            Model.Farm = farm;
            Model.Field = field;
            Model.CropYear = planYear;
            return Update(planYear);
        }

        /// <summary>
        /// checks if results are out of date, otherwise use values in db
        /// </summary>
        /// <param name="planYear"></param>
        /// <returns></returns>
        public override bool Update(int planYear)
        {
            // A missing farm or field, or one with an empty ID, returns false before any input is
            // built and leaves carry-over untouched.
            if (Model.Farm == null || Model.Field == null) return false;
            if (Model.Farm.ID == Guid.Empty || Model.Field.ID == Guid.Empty) return false;
            // CropYear is set before getModelInput because the input is built for Model.CropYear.
            Model.CropYear = planYear;
            Model.Input = getModelInput();
            // getModelInput sets Model.InRotation while it builds the input, so this copy has to
            // come after it.
            Model.Input.InRotation = Model.InRotation;
            bool success;

            // Stored values are reused only when ForceUpdate is Invalid (the default) and the stored record is not
            // flagged invalid.
            if (!IsInvalidModel(planYear))
            {
                // On the stored path, the saved record is loaded into a result and paired with the
                // fresh input, and its carry-over feeds the next year below.
                ModelResultsNM modelResult = Data.getModelResultsNM(Model.Farm.ID, Model.Field.ID, planYear);
                Model.Result = getSnapPlusModelResultNM(modelResult);
                Model.Result.Input = Model.Input;
                Model.Result.RunStatus = RunStatusType.ValidModel;
                // A stored result whose current inputs fail validation is marked InputFailure, but
                // the call still counts as a success and its carry-over is still used.
                if (!Model.ValidateInput()) Model.Result.RunStatus = RunStatusType.InputFailure;
                success = true;
            }
            else
            {
                // On the rerun path, the model runs on the fresh input.
                success = Model.Update();
                if (!success)
                {
                    // Keeps whichever of Failure and the current status has the lower integer
                    // value. A status that already sorts below Failure is left unchanged.
                    Model.Result.RunStatus = (RunStatusType)Math.Min((int)RunStatusType.Failure, (int)Model.Result.RunStatus);

                    // The model's log messages are appended in order to the result's run log,
                    // which starts empty if it was unset.
                    if (Model.Result.RunLog == null) Model.Result.RunLog = "";
                    Model.LogMessage.ForEach(message => Model.Result.RunLog += message);
                    Log.WriteEntry("Error in Model.Update in farm: " + Model.Farm.Name + " field: " + Model.Field.Name + "  for " + planYear.ToString() + Model.Result.RunLog, 3);
                    // After a hard failure both carry-over values are 0, so the next year's run
                    // starts without carry-over.
                    CarryOverK2O = 0;
                    CarryOverP2O5 = 0;
                    return success; //hard error, no recovery
                }
                // Only a rerun that succeeds is marked Success, which is the one status
                // SaveModelResults writes.
                Model.Result.RunStatus = RunStatusType.Success;
            }
            // Negative carry-over is clamped to 0; for example, a result K2O carry-over of -12.5
            // becomes 0, and 8 stays 8.
            CarryOverK2O = Math.Max(Model.Result.Params.CarryoverK2O, 0);
            CarryOverP2O5 = Math.Max(Model.Result.Params.CarryoverP2O5, 0);
            return success;
        }

        /// <summary>
        /// Only save Ok status
        /// </summary>
        /// <param name="snapModelResultsList"></param>
        /// <returns></returns>
        public bool SaveModelResults(List<List<SnapPlusModelResult<NutBalInputParams, NutBalResultParams>>> snapModelResultsList)
        {
            // The outer list is treated as one entry per field and the inner as one per year, as
            // the log messages name them. Null entries at either level are logged and skipped.
            List<ModelResultsNM> modelResultsNMList = new List<ModelResultsNM>();
            foreach (List<SnapPlusModelResult<NutBalInputParams, NutBalResultParams>> snapModelResults in snapModelResultsList)
            {
                if (snapModelResults == null)
                {
                    Log.WriteEntry("Save missing NutBal result for a field", 3);
                    continue;
                }
                foreach (SnapPlusModelResult<NutBalInputParams, NutBalResultParams> snapModelResult in snapModelResults)
                {
                    if (snapModelResult == null)
                    {
                        Log.WriteEntry("Problem with NutBal result for a year", Log.Error);
                        continue;
                    }
                    // Only Success results are written. Stored results, and results with input or
                    // model errors, leave their database record as it was.
                    if (snapModelResult.RunStatus == RunStatusType.Success)
                    {
                        // getModelResultsNM returns the existing record or a newly registered one,
                        // and the result values are written onto that record in place.
                        modelResultsNMList.Add(convertToModelResultsNM(snapModelResult.Params, getModelResultsNM(snapModelResult)));
                    }
                }
            }
            // A single save of ModelResultsNM changes follows; a return of zero or more counts as
            // success.
            return (UpdateData.Data.SaveToDatabase(typeof(ModelResultsNM)) >= 0);
        }

        /// <summary>
        /// Build structure to hold new results
        /// </summary>
        /// <param name="modelResultNM"></param>
        /// <returns></returns>
        private SnapPlusModelResult<NutBalInputParams, NutBalResultParams> getSnapPlusModelResultNM(ModelResultsNM modelResultNM)
        {
            // Rebuilds result parameters from a stored record; the caller sets the run status and
            // input. CropDemandPK and the two soil interpretation values are not copied here, so
            // they keep whatever the NutBalResultParams constructor set.
            SnapPlusModelResult<NutBalInputParams, NutBalResultParams> result = new SnapPlusModelResult<NutBalInputParams, NutBalResultParams>();
            NutBalResultParams param = new NutBalResultParams();
            param.BalK2O = modelResultNM.BalK2O;
            param.BalP2O5 = modelResultNM.BalP2O5;
            param.CarryoverK2O = modelResultNM.CarryoverK2O;
            param.CarryoverP2O5 = modelResultNM.CarryoverP2O5;
            param.CropRemovalK2O = modelResultNM.CropRemovalK2O;
            param.CropRemovalP2O5 = modelResultNM.CropRemovalP2O5;
            param.NetRecK2O = modelResultNM.NetRecK2O;
            param.NetRecN = modelResultNM.NetRecN;
            param.NetRecP2O5 = modelResultNM.NetRecP2O5;
            param.PlanFertCreditK2O = modelResultNM.PlanFertCreditK2O;
            param.PlanFertCreditN = modelResultNM.PlanFertCreditN;
            param.PlanFertCreditP2O5 = modelResultNM.PlanFertCreditP2O5;
            param.PlanManureCreditK2O = modelResultNM.PlanManureCreditK2O;
            param.PlanManureCreditN = modelResultNM.PlanManureCreditN;
            param.PlanManureCreditP2O5 = modelResultNM.PlanManureCreditP2O5;
            param.Prior1LegumeCreditN = modelResultNM.Prior1LegumeCreditN;
            param.Prior1ManureCreditK2O = modelResultNM.Prior1ManureCreditK2O;
            param.Prior1ManureCreditN = modelResultNM.Prior1ManureCreditN;
            param.Prior1ManureCreditP2O5 = modelResultNM.Prior1ManureCreditP2O5;
            param.Prior2ManureCreditK2O = modelResultNM.Prior2ManureCreditK2O;
            param.Prior2ManureCreditN = modelResultNM.Prior2ManureCreditN;
            param.Prior2ManureCreditP2O5 = modelResultNM.Prior2ManureCreditP2O5;
            param.PriorCarryoverK2O = modelResultNM.PriorCarryoverK2O;
            param.PriorCarryoverP2O5 = modelResultNM.PriorCarryoverP2O5;
            param.RecCrop2K2O = modelResultNM.RecCrop2K2O;
            param.RecCrop2N = modelResultNM.RecCrop2N;
            param.RecCrop2P2O5 = modelResultNM.RecCrop2P2O5;
            param.RecK2O = modelResultNM.RecK2O;
            param.RecN = modelResultNM.RecN;
            param.RecP2O5 = modelResultNM.RecP2O5;
            param.TotalCreditsK2O = modelResultNM.TotalCreditsK2O;
            param.TotalCreditsN = modelResultNM.TotalCreditsN;
            param.TotalCreditsP2O5 = modelResultNM.TotalCreditsP2O5;
            param.TotalNeedsK2O = modelResultNM.TotalNeedsK2O;
            param.TotalNeedsN = modelResultNM.TotalNeedsN;
            param.TotalNeedsP2O5 = modelResultNM.TotalNeedsP2O5;
            // Applies the same year threshold as getModelInput, so a stored record at or after
            // that year reports zero prior-2 P2O5 and K2O whatever it holds. Its prior-1 values
            // are copied as stored.
            if (modelResultNM.cropYear >= 2013)
            {
                //Set P and K credits to zero 9/17/2013
                param.Prior2ManureCreditP2O5 = 0;
                param.Prior2ManureCreditK2O = 0;
            }
            result.Params = param;
            return result;
        }

        /// <summary>
        /// Get existing ModelResultsNM from db, or set new blanks to update
        /// to results
        /// </summary>
        /// <param name="result"></param>
        /// <returns></returns>
        private ModelResultsNM getModelResultsNM(SnapPlusModelResult<NutBalInputParams, NutBalResultParams> result)
        {
            // The lookup key comes from the result's Input, so each saved result needs its input
            // attached, as Update(int) does.
            ModelResultsNM modelResult = Data.getModelResultsNM(result.Input.FarmID, result.Input.FieldID, result.Input.Year);
            // An empty ID means there is no stored record. A new one gets a fresh ID, the farm,
            // field and year keys, and the crop-year row's ID, and is registered with AddToList
            // before it is returned.
            if (modelResult.ID == Guid.Empty)
            {
                modelResult.ID = Guid.NewGuid();
                modelResult.farmID = result.Input.FarmID;
                modelResult.fieldID = result.Input.FieldID;
                modelResult.cropYear = result.Input.Year;
                modelResult.cropYearID = Data.getCropYear(modelResult.farmID, modelResult.fieldID, modelResult.cropYear).ID;
                UpdateData.Data.AddToList(modelResult, true);
            }
            return modelResult;
        }

        /// <summary>
        /// convert to ModelResultsNM
        /// </summary>
        /// <param name="result"></param>
        /// <returns></returns>
        private ModelResultsNM convertToModelResultsNM(NutBalResultParams result, ModelResultsNM modelResult)
        {
            // Clearing InvalidModel makes IsInvalidModel report this record as valid under the
            // default ForceUpdate, so the next Update for that year loads it instead of rerunning.
            modelResult.InvalidModel = false;
            // DateTime.Now.ToString uses local time and the current culture's format.
            modelResult.ModelUpdateDate = DateTime.Now.ToString();
            modelResult.RecN = result.RecN;
            modelResult.RecP2O5 = result.RecP2O5;
            modelResult.RecK2O = result.RecK2O;
            modelResult.RecCrop2N = result.RecCrop2N;
            modelResult.RecCrop2P2O5 = result.RecCrop2P2O5;
            modelResult.RecCrop2K2O = result.RecCrop2K2O;
            modelResult.CarryoverP2O5 = result.CarryoverP2O5;
            modelResult.CarryoverK2O = result.CarryoverK2O;
            modelResult.PriorCarryoverP2O5 = result.PriorCarryoverP2O5;
            modelResult.PriorCarryoverK2O = result.PriorCarryoverK2O;
            modelResult.CropRemovalP2O5 = result.CropRemovalP2O5;
            modelResult.CropRemovalK2O = result.CropRemovalK2O;
            modelResult.BalP2O5 = result.BalP2O5;
            modelResult.BalK2O = result.BalK2O;
            modelResult.NetRecN = result.NetRecN;
            modelResult.NetRecP2O5 = result.NetRecP2O5;
            modelResult.NetRecK2O = result.NetRecK2O;
            modelResult.Prior1LegumeCreditN = result.Prior1LegumeCreditN;
            modelResult.Prior2ManureCreditN = result.Prior2ManureCreditN;
            modelResult.Prior2ManureCreditP2O5 = result.Prior2ManureCreditP2O5;
            modelResult.Prior2ManureCreditK2O = result.Prior2ManureCreditK2O;
            modelResult.Prior1ManureCreditN = result.Prior1ManureCreditN;
            modelResult.Prior1ManureCreditP2O5 = result.Prior1ManureCreditP2O5;
            modelResult.Prior1ManureCreditK2O = result.Prior1ManureCreditK2O;
            modelResult.PlanManureCreditN = result.PlanManureCreditN;
            modelResult.PlanManureCreditP2O5 = result.PlanManureCreditP2O5;
            modelResult.PlanManureCreditK2O = result.PlanManureCreditK2O;
            modelResult.PlanFertCreditN = result.PlanFertCreditN;
            modelResult.PlanFertCreditP2O5 = result.PlanFertCreditP2O5;
            modelResult.PlanFertCreditK2O = result.PlanFertCreditK2O;
            modelResult.TotalNeedsN = result.TotalNeedsN;
            modelResult.TotalNeedsP2O5 = result.TotalNeedsP2O5;
            modelResult.TotalNeedsK2O = result.TotalNeedsK2O;
            modelResult.TotalCreditsN = result.TotalCreditsN;
            modelResult.TotalCreditsP2O5 = result.TotalCreditsP2O5;
            modelResult.TotalCreditsK2O = result.TotalCreditsK2O;
            modelResult.CropDemandPK = result.CropDemandPK;
            modelResult.SoilInterpP = result.SoilInterpP;
            modelResult.SoilInterpK = result.SoilInterpK;
            return modelResult;
        }
        /// <summary>
        /// Builds a detached record holding only the result values; the ID, keys, InvalidModel and
        /// update date keep their initial values.
        /// </summary>
        private ModelResultsNM convertToModelResultsNM(NutBalResultParams result)
        {
            return new ModelResultsNM
            {
                RecN = result.RecN,
                RecP2O5 = result.RecP2O5,
                RecK2O = result.RecK2O,
                RecCrop2N = result.RecCrop2N,
                RecCrop2P2O5 = result.RecCrop2P2O5,
                RecCrop2K2O = result.RecCrop2K2O,
                CarryoverP2O5 = result.CarryoverP2O5,
                CarryoverK2O = result.CarryoverK2O,
                PriorCarryoverP2O5 = result.PriorCarryoverP2O5,
                PriorCarryoverK2O = result.PriorCarryoverK2O,
                CropRemovalP2O5 = result.CropRemovalP2O5,
                CropRemovalK2O = result.CropRemovalK2O,
                BalP2O5 = result.BalP2O5,
                BalK2O = result.BalK2O,
                NetRecN = result.NetRecN,
                NetRecP2O5 = result.NetRecP2O5,
                NetRecK2O = result.NetRecK2O,
                Prior1LegumeCreditN = result.Prior1LegumeCreditN,
                Prior2ManureCreditN = result.Prior2ManureCreditN,
                Prior2ManureCreditP2O5 = result.Prior2ManureCreditP2O5,
                Prior2ManureCreditK2O = result.Prior2ManureCreditK2O,
                Prior1ManureCreditN = result.Prior1ManureCreditN,
                Prior1ManureCreditP2O5 = result.Prior1ManureCreditP2O5,
                Prior1ManureCreditK2O = result.Prior1ManureCreditK2O,
                PlanManureCreditN = result.PlanManureCreditN,
                PlanManureCreditP2O5 = result.PlanManureCreditP2O5,
                PlanManureCreditK2O = result.PlanManureCreditK2O,
                PlanFertCreditN = result.PlanFertCreditN,
                PlanFertCreditP2O5 = result.PlanFertCreditP2O5,
                PlanFertCreditK2O = result.PlanFertCreditK2O,
                TotalNeedsN = result.TotalNeedsN,
                TotalNeedsP2O5 = result.TotalNeedsP2O5,
                TotalNeedsK2O = result.TotalNeedsK2O,
                TotalCreditsN = result.TotalCreditsN,
                TotalCreditsP2O5 = result.TotalCreditsP2O5,
                TotalCreditsK2O = result.TotalCreditsK2O,
                CropDemandPK = result.CropDemandPK,
                SoilInterpP = result.SoilInterpP,
                SoilInterpK = result.SoilInterpK
            };
        }

        /// <summary>
        /// If forced to update, or stored result is invalid then
        /// regenerate model results
        /// </summary>
        /// <param name="year"></param>
        /// <returns></returns>
        public bool IsInvalidModel(int year)
        {
            // Reads the record for the manager's current Model.Farm and Model.Field and the given
            // year, so a farm and field must be bound first.
            ModelResultsNM modelResult = Data.getModelResultsNM(Model.Farm.ID, Model.Field.ID, year);
            // Any ForceUpdate value other than Invalid (the default) forces a rerun, whatever the stored flag says.
            return !ForceUpdate.Equals(ModelUpdateType.Invalid) || modelResult.InvalidModel;
        }

        /// <summary>
        /// Invalidate all fields of a farm; clear status, and set all numbers to out-of-bounds values.
        /// </summary>
        /// <param name="farm"></param>
        public override void Invalidate(Farms farm)
        {
            // A null farm does nothing. Each field's Invalidate saves on its own, and afterwards
            // Results is cleared and both tables are saved once more.
            if (farm == null) return;
            foreach (Fields field in Data.getFields(farm.ID))
            {
                Invalidate(field);
            }
            Results.Clear();
            DataAccess.Data.Save(typeof(ModelResultsNM), false);
            DataAccess.Data.Save(typeof(DejaDAL.FieldPlans), false);
        }

        public override void Invalidate(Fields field)
        {
            Farms farm = Model.Farm;
            try
            {
                // All stored records for the field are fetched with an empty farm ID. Each is
                // flagged invalid with its numeric results set to -9999; the carry-over, prior
                // carry-over and update date fields are left as they are in this overload.
                List<ModelResultsNM> modelResultsNMList = Data.getModelResultsNM(Guid.Empty, field.ID);
                foreach (ModelResultsNM modelResult in modelResultsNMList)
                {
                    modelResult.InvalidModel = true;
                    modelResult.BalK2O = -9999;
                    modelResult.BalP2O5 = -9999;
                    modelResult.CropRemovalK2O = -9999;
                    modelResult.CropRemovalP2O5 = -9999;
                    modelResult.NetRecK2O = -9999;
                    modelResult.NetRecN = -9999;
                    modelResult.NetRecP2O5 = -9999;
                    modelResult.PlanFertCreditK2O = -9999;
                    modelResult.PlanFertCreditN = -9999;
                    modelResult.PlanFertCreditP2O5 = -9999;
                    modelResult.PlanManureCreditK2O = -9999;
                    modelResult.PlanManureCreditN = -9999;
                    modelResult.PlanManureCreditP2O5 = -9999;
                    modelResult.Prior1LegumeCreditN = -9999;
                    modelResult.Prior1ManureCreditK2O = -9999;
                    modelResult.Prior1ManureCreditN = -9999;
                    modelResult.Prior1ManureCreditP2O5 = -9999;
                    modelResult.Prior2ManureCreditK2O = -9999;
                    modelResult.Prior2ManureCreditN = -9999;
                    modelResult.Prior2ManureCreditP2O5 = -9999;
                    modelResult.RecCrop2K2O = -9999;
                    modelResult.RecCrop2N = -9999;
                    modelResult.RecCrop2P2O5 = -9999;
                    modelResult.RecK2O = -9999;
                    modelResult.RecN = -9999;
                    modelResult.RecP2O5 = -9999;
                    modelResult.TotalCreditsK2O = -9999;
                    modelResult.TotalCreditsN = -9999;
                    modelResult.TotalCreditsP2O5 = -9999;
                    modelResult.TotalNeedsK2O = -9999;
                    modelResult.TotalNeedsN = -9999;
                    modelResult.TotalNeedsP2O5 = -9999;
                }
            }
            catch { }
            // Any exception in the first block is swallowed, so the field plan is still reset and
            // both saves still run.
            try
            {
                DejaDAL.FieldPlans fieldplan = Data.getFieldPlans(field.farmID, field.ID);
                // A negative flag value is replaced by 31 before the OR with 4, so -1 becomes 31,
                // 0 becomes 4 and 8 becomes 12.
                if (fieldplan.InvalidModel < 0) fieldplan.InvalidModel = 31;
                fieldplan.InvalidModel |= 4;
                // The field plan's update date is set to a fixed early string, and its balance
                // figures are set to -9999 or to an empty string.
                fieldplan.ModelUpdateDate = "1981-01-01";
                fieldplan.BalK2O = -9999;
                fieldplan.BalP2O5 = -9999;
                fieldplan.BalReqTestP2O5 = "";
                fieldplan.BalTargetP2O5 = -9999;
                fieldplan.FertAppsK2O = -9999;
                fieldplan.FertAppsP2O5 = -9999;
                fieldplan.ManureAppsK2O = -9999;
                fieldplan.ManureAppsP2O5 = -9999;
                fieldplan.RemovalK2O = -9999;
                fieldplan.RemovalP2O5 = -9999;
            }
            catch { }
            // Both saves run even when either block threw.
            DataAccess.Data.Save(typeof(ModelResultsNM), false);
            DataAccess.Data.Save(typeof(DejaDAL.FieldPlans), false);
        }

        public override void Invalidate(Fields field, int year)
        {
            Farms farm = Model.Farm;
            try
            {
                // Reads the single record for the given year, again with an empty farm ID. This
                // overload also resets the record's update date and both prior carry-over values.
                ModelResultsNM modelResult = Data.getModelResultsNM(Guid.Empty, field.ID, year);
                modelResult.ModelUpdateDate = "1981-01-01";
                modelResult.InvalidModel = true;
                modelResult.BalK2O = -9999;
                modelResult.BalP2O5 = -9999;
                modelResult.CropRemovalK2O = -9999;
                modelResult.CropRemovalP2O5 = -9999;
                modelResult.NetRecK2O = -9999;
                modelResult.NetRecN = -9999;
                modelResult.NetRecP2O5 = -9999;
                modelResult.PlanFertCreditK2O = -9999;
                modelResult.PlanFertCreditN = -9999;
                modelResult.PlanFertCreditP2O5 = -9999;
                modelResult.PlanManureCreditK2O = -9999;
                modelResult.PlanManureCreditN = -9999;
                modelResult.PlanManureCreditP2O5 = -9999;
                modelResult.PriorCarryoverK2O = -9999;
                modelResult.PriorCarryoverP2O5 = -9999;
                modelResult.Prior1LegumeCreditN = -9999;
                modelResult.Prior1ManureCreditK2O = -9999;
                modelResult.Prior1ManureCreditN = -9999;
                modelResult.Prior1ManureCreditP2O5 = -9999;
                modelResult.Prior2ManureCreditK2O = -9999;
                modelResult.Prior2ManureCreditN = -9999;
                modelResult.Prior2ManureCreditP2O5 = -9999;
                modelResult.RecCrop2K2O = -9999;
                modelResult.RecCrop2N = -9999;
                modelResult.RecCrop2P2O5 = -9999;
                modelResult.RecK2O = -9999;
                modelResult.RecN = -9999;
                modelResult.RecP2O5 = -9999;
                modelResult.TotalCreditsK2O = -9999;
                modelResult.TotalCreditsN = -9999;
                modelResult.TotalCreditsP2O5 = -9999;
                modelResult.TotalNeedsK2O = -9999;
                modelResult.TotalNeedsN = -9999;
                modelResult.TotalNeedsP2O5 = -9999;
            }
            catch { }
            try
            {
                DejaDAL.FieldPlans fieldplan = Data.getFieldPlans(field.farmID, field.ID);
                // This overload has no negative-value reset, so the OR keeps a negative flag
                // unchanged (-1 stays -1), and the field plan's update date is not changed.
                fieldplan.InvalidModel |= 4;
                fieldplan.BalK2O = -9999;
                fieldplan.BalP2O5 = -9999;
                fieldplan.BalReqTestP2O5 = "";
                fieldplan.BalTargetP2O5 = -9999;
                fieldplan.FertAppsK2O = -9999;
                fieldplan.FertAppsP2O5 = -9999;
                fieldplan.ManureAppsK2O = -9999;
                fieldplan.ManureAppsP2O5 = -9999;
                fieldplan.RemovalK2O = -9999;
                fieldplan.RemovalP2O5 = -9999;
            }
            catch { }
            DataAccess.Data.Save(typeof(ModelResultsNM), false);
            DataAccess.Data.Save(typeof(DejaDAL.FieldPlans), false);
        }

        #endregion

    }//end of NutBalModelManager

}//namespace

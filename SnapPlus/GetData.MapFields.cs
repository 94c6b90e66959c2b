/*
 * Normalizes one nutrient application's acreage, rate and total, and provides lookups over the
 * in-memory DataAccess.Data lists. getDefaultSpreadableAcres sends actual records to a
 * per-category handler after fixDefaultRate. For other records it zeroes NaN or negative numbers
 * and fills missing acres and rates. It then picks applied acres by nutrient category and acres
 * code, derives percent of field, calculated rate and total applied, reclassifies the acres code,
 * and sets Changes by comparing against the incoming values. The other methods filter and sort
 * fields by soil symbol, crop or rotation year, and find map fields through chains that fall back
 * from one identifier to the next.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SnapPlus.DejaDAL;
using SnapPlus.Utility;
using SnapPlus.Abstract;
using static SnapPlus.Logging.Syslog;

namespace SnapPlus
{
    public partial class GetData : AbstractSnapPlus
    {
        /// <summary>
        /// Returns either the mutated inputs object (the zero-field-acres and zero-spreadable
        /// branches) or a separate results object. Callers should use the return value rather than
        /// rely on which object was changed.
        /// </summary>
        private TSpreadableAcreInputs getDefaultSpreadableAcres(TSpreadableAcreInputs inputs)
        {
            // Used only as the source name in log entries.
            string callingMethodName = className + nameof(getDefaultSpreadableAcres);

            TSpreadableAcreInputs results = new TSpreadableAcreInputs();

            // Farmed acres are read once here and used twice: here to zero the incoming percent,
            // and near the end to force percent and total applied to zero.
            double totalFarmedAcres = this.getFarmedAcres(inputs.Field.ID);
            if (totalFarmedAcres <= 0.001)
            {
                inputs.PercentOfField = 0.0;
            }


            double calculatedRate, appliedRate, appliedAcres, percentOfField;
            // increment multiplies the final total applied; it is 1 unless the field has no farmed
            // acres, where 0 makes the total 0 while applied acres stay as they are.
            double increment = 1.0;
            // The Log.WriteEntry calls in the filling branches run only when this is true.
            bool doLogging = false;

            #region IsActual=True
            // Actual records never go through the default-filling logic below. They are built with
            // the TSpreadableAcreInputs(inputs) constructor, have Changes cleared, go through
            // fixDefaultRate, then go to one handler chosen by sourceClass. Manure and irrigation
            // share a handler, and a category with no branch is returned after fixDefaultRate
            // alone.
            if (inputs.IsActual)
            {
                calculatedRate = Math.Round(inputs.CalculatedRate, 4, MidpointRounding.AwayFromZero);
                appliedRate = inputs.AppliedRate;
                appliedAcres = inputs.AppliedAcres;
                percentOfField = inputs.PercentOfField;
                results = new TSpreadableAcreInputs(inputs);
                results.Changes = false;

                results = this.fixDefaultRate(results);

                if ((inputs.sourceClass == (int)NutrientCategory.Manure) || (inputs.sourceClass == (int)NutrientCategory.Irrigation))
                {
                    results = this.getActualSpreadableAcresManure(results);
                }
                else if (inputs.sourceClass == (int)NutrientCategory.Fertilizer)
                {
                    results = this.getActualSpreadableAcresFertilizer(results);
                }
                else if (inputs.sourceClass == (int)NutrientCategory.Lime)
                {
                    results = this.getActualSpreadableAcresLime(results);
                }
                else if (inputs.sourceClass == (int)NutrientCategory.Grazing)
                {
                    results = this.getActualSpreadableAcresGrazing(results);
                }

                return results;
            }
            #endregion

            // This section deals with fixing default values.
            results.Changes = false;
            // Both flags start false; each later step that alters a value sets Changes again, and
            // the final comparison can also set it on results.
            inputs.Changes = false;
            // Log prefix built from crop year, field name and, when the class is in
            // NutrientClassStr, its display name, e.g. "<year> Field: 'North' Manure application:
            // ".
            string replace = $"{inputs.CropYear} Field: '{inputs.Field.Name}' ";
            if (Lists.Data.NutrientClassStr.ContainsKey(inputs.sourceClass))
            {
                replace += Lists.Data.NutrientClassStr[inputs.sourceClass];
            }
            replace += " application: ";

            bool isCafo = Data.getCurrentFarm().IsCafo;
            // Actual records already returned above, so from here isFilling is true exactly when
            // the record is not from a log.
            bool isFilling = !inputs.IsActual && !inputs.IsFromLog;
            // An acres code of -1 marks an unset code; when filling, manure defaults to Spreadable
            // and every other category to LandCuld.
            if ((inputs.AcresCode.Equals(-1)) && (isFilling))
            {
                if (!inputs.sourceClass.Equals((int)NutrientCategory.Manure))
                {
                    inputs.AcresCode = (int)ValidAcresCodes.LandCuld;
                }
                else
                {
                    inputs.AcresCode = (int)ValidAcresCodes.Spreadable;
                }
            }

            // IsNaN is checked separately because every comparison with NaN is false, so a NaN
            // would pass the <= 0 test and spread into later products.
            if (double.IsNaN(inputs.CalculatedRate) || inputs.CalculatedRate <= 0)
            {
                inputs.CalculatedRate = 0;
            }

            if (double.IsNaN(inputs.TotalApplied) || inputs.TotalApplied <= 0)
            {
                inputs.TotalApplied = 0;
            }

            if (double.IsNaN(inputs.AppliedAcres) || inputs.AppliedAcres <= 0)
            {
                inputs.AppliedAcres = 0;
            }

            if (double.IsNaN(inputs.AppliedRate) || inputs.AppliedRate <= 0)
            {
                inputs.AppliedRate = 0;
            }

            if (double.IsNaN(inputs.ApplicationSpreadable) || inputs.ApplicationSpreadable <= 0)
            {
                inputs.ApplicationSpreadable = 0;
            }

            if (double.IsNaN(inputs.CroppingAcres) || inputs.CroppingAcres <= 0)
            {
                inputs.CroppingAcres = 0;
            }

            // A field with zero or negative acres gets code NoFarmedAcres, percent 100 and all
            // quantities zeroed. The inputs object is returned at once, so the acres-code
            // reclassification and the final change comparison are skipped.
            if ((inputs.Field.Acres <= 0))
            {
                inputs.AcresCode = (int)ValidAcresCodes.NoFarmedAcres;
                inputs.PercentOfField = 100;
                inputs.CroppingAcres = 0;
                inputs.ApplicationSpreadable = 0;
                inputs.AppliedAcres = 0;
                inputs.CalculatedRate = 0;
                inputs.TotalApplied = 0;
                inputs.Changes = true;

                if (doLogging)
                {
                    Log.WriteEntry($"{replace}field acres=0", callingMethodName, Log.Info);
                }
                return inputs;
            }
            else if (inputs.ApplicationSpreadable <= 0)
            {
                inputs.ApplicationSpreadable = 0;
                if (!inputs.IsFromLog)
                {
                    inputs.AppliedAcres = 0;
                }

                if (inputs.CroppingAcres > 0)
                {
                    inputs.PercentOfField = inputs.AppliedAcres / inputs.CroppingAcres * 100;
                }
                else
                {
                    inputs.PercentOfField = 100;
                }

                inputs.CalculatedRate = inputs.AppliedRate * (inputs.PercentOfField / 100);
                inputs.TotalApplied = Math.Round(inputs.AppliedAcres * inputs.AppliedRate, 4, MidpointRounding.AwayFromZero);
                inputs.Changes = true;

                if (doLogging)
                {
                    Log.WriteEntry($"{replace}ApplicationSpreadable=0", callingMethodName, Log.Info);
                }

                return inputs;
            }
            else if (inputs.AppliedAcres <= 0)
            {
                if (!inputs.IsFromLog)
                {
                    inputs.AppliedAcres = inputs.ApplicationSpreadable;
                    inputs.PercentOfField = 100;
                    inputs.CalculatedRate = inputs.AppliedRate;
                    if (inputs.AppliedRate > 0)
                    {
                        inputs.TotalApplied = Math.Round(inputs.AppliedAcres * inputs.AppliedRate, 4, MidpointRounding.AwayFromZero);
                    }
                    else
                    {
                        // AppliedRate is 0 here and CalculatedRate was just set from it, so this
                        // total comes out as 0.
                        inputs.TotalApplied = Math.Round(inputs.AppliedAcres * inputs.CalculatedRate, 4, MidpointRounding.AwayFromZero);
                    }

                    inputs.Changes = true;
                }
                else
                {
                    inputs.PercentOfField = 100;
                    inputs.CalculatedRate = 0;
                    inputs.TotalApplied = 0;
                    inputs.Changes = true;
                }

                if (doLogging)
                {
                    Log.WriteEntry($"{replace}AppliedAcres=0; set to {inputs.AppliedAcres}", callingMethodName, Log.Info);
                }
            }

            // A missing applied rate falls back to the calculated rate, e.g. calculated 50 gives
            // applied 50. For log records the calculated rate is zeroed first, so their rate stays
            // 0 and the block below zeroes everything with percent 100.
            if (inputs.AppliedRate <= 0)
            {
                if (inputs.IsFromLog)
                {
                    inputs.AppliedRate = 0;
                    inputs.CalculatedRate = 0;
                    inputs.TotalApplied = 0;
                    inputs.PercentOfField = 100;
                }

                inputs.AppliedRate = Math.Max(0, inputs.CalculatedRate);

                if (inputs.AppliedRate <= 0)
                {
                    inputs.AppliedRate = 0;
                    inputs.CalculatedRate = 0;
                    inputs.TotalApplied = 0;
                    inputs.PercentOfField = 100;
                    inputs.Changes = true;
                }

                if (doLogging)
                {
                    Log.WriteEntry($"{replace}AppliedRate=0; set to {inputs.AppliedRate}", callingMethodName, Log.Info);
                }

            }

            // With either factor zero the total is zeroed and the calculated rate follows the
            // applied rate.
            if (inputs.AppliedAcres.Equals(0) || inputs.AppliedRate.Equals(0))
            {
                inputs.CalculatedRate = inputs.AppliedRate;
                inputs.TotalApplied = 0;
                inputs.Changes = true;
            }

            // Each value is passed by ref to SnapMath.getAppRate. Only when the call returns false
            // is the value it left in temp stored back; for rate, acres and total the percent is
            // then reset to 100.
            double temp;
            temp = inputs.AppliedRate;
            if (!SnapMath.getAppRate(ref temp))
            {
                inputs.AppliedRate = temp;
                inputs.PercentOfField = 100;
            }

            temp = inputs.AppliedAcres;
            if (!SnapMath.getAppRate(ref temp))
            {
                inputs.AppliedAcres = temp;
                inputs.PercentOfField = 100;
            }

            temp = inputs.ApplicationSpreadable;
            if (!SnapMath.getAppRate(ref temp))
            {
                inputs.ApplicationSpreadable = temp;
            }

            temp = inputs.TotalApplied;
            if (!SnapMath.getAppRate(ref temp))
            {
                inputs.TotalApplied = temp;
                inputs.PercentOfField = 100;
            }

            // The cleaned values go into the separate results object. Changes is not copied, so
            // results.Changes stays false unless a later step or the final comparison sets it.
            results.AcresCode = inputs.AcresCode;
            results.NoManureAcres = inputs.NoManureAcres;
            results.NoManureAcres25 = inputs.NoManureAcres25;
            results.NoManureAcres100 = inputs.NoManureAcres100;
            results.NoWinterManureAcres = inputs.NoWinterManureAcres;
            results.ApplicationSpreadable = inputs.ApplicationSpreadable;
            results.AppliedAcres = inputs.AppliedAcres;
            results.AppliedRate = inputs.AppliedRate;
            results.CalculatedRate = inputs.CalculatedRate;
            results.CropYear = inputs.CropYear;
            results.CroppingAcres = inputs.CroppingAcres;
            results.Field = inputs.Field;
            results.IsActual = inputs.IsActual;
            results.IsFromLog = inputs.IsFromLog;
            results.PercentOfField = inputs.PercentOfField;
            results.sourceClass = inputs.sourceClass;
            results.TotalApplied = inputs.TotalApplied;

            // If values here are bad, set to defaults.
            if (double.IsNaN(results.AppliedAcres) || results.AppliedAcres <= 0)
            {
                // Missing applied acres fall back to spreadable acres; the total is recomputed
                // only when both acres and rate are nonzero, so a zero product never counts as a
                // change.
                results.AppliedAcres = inputs.ApplicationSpreadable;
                if (!results.AppliedRate.Equals(0) && !results.AppliedAcres.Equals(0))
                {
                    results.TotalApplied = Math.Round(results.AppliedAcres * results.AppliedRate, 4, MidpointRounding.AwayFromZero);
                    results.Changes = true;
                }
            }

            // A missing total is rebuilt from acres times rate, rounded away from zero to 4
            // decimals, again only when both factors are nonzero.
            if ((double.IsNaN(results.TotalApplied) || results.TotalApplied <= 0))
            {
                if (!results.AppliedRate.Equals(0) && !results.AppliedAcres.Equals(0))
                {
                    results.TotalApplied = Math.Round(results.AppliedAcres * results.AppliedRate, 4, MidpointRounding.AwayFromZero);
                    results.Changes = true;
                }
            }

            // Log records keep their own acres and rate; only the total is recomputed from them.
            if (results.IsFromLog)
            {
                results.TotalApplied = Math.Round(results.AppliedRate * results.AppliedAcres, 4, MidpointRounding.AwayFromZero);
            }
            else
            {
                // Get the actual default acres
                results.AppliedAcres = results.ApplicationSpreadable;
                // Non-log records start from a whole-field baseline of spreadable acres, percent
                // 100 and calculated rate equal to applied rate, before the category-specific
                // acreage below replaces the acres.
                results.TotalApplied = Math.Round(results.AppliedRate * results.AppliedAcres, 4, MidpointRounding.AwayFromZero);
                results.PercentOfField = 100;
                results.CalculatedRate = results.AppliedRate;
                results.AcresCode = inputs.AcresCode;

                // Manure uses the no-winter acreage only for the NoWinterManure code; every other
                // manure code is forced to Spreadable with spreadable acres.
                if (inputs.sourceClass.Equals((int)NutrientCategory.Manure))
                {
                    if (inputs.AcresCode.Equals((int)ValidAcresCodes.NoWinterManure))
                    {
                        results.AppliedAcres = inputs.NoWinterManureAcres;
                    }
                    else
                    {
                        results.AcresCode = (int)ValidAcresCodes.Spreadable;
                        results.AppliedAcres = inputs.ApplicationSpreadable;
                    }
                }
                else if (inputs.sourceClass.Equals((int)NutrientCategory.Fertilizer))
                {
                    // Fertilizer takes the acreage matching its code. NoManure on a farm where
                    // isCafo is true uses the 100 variant instead. Any other fertilizer code keeps
                    // the spreadable acres set above.
                    if (inputs.AcresCode.Equals((int)ValidAcresCodes.NoManure))
                    {
                        results.AppliedAcres = inputs.NoManureAcres;
                        if (isCafo)
                        {
                            results.AppliedAcres = inputs.NoManureAcres100;
                        }
                    }
                    else if (inputs.AcresCode.Equals((int)ValidAcresCodes.NoManure25))
                    {
                        results.AppliedAcres = inputs.NoManureAcres25;
                    }
                    else if (inputs.AcresCode.Equals((int)ValidAcresCodes.NoManure100))
                    {
                        results.AppliedAcres = inputs.NoManureAcres100;
                    }
                    else if (inputs.AcresCode.Equals((int)ValidAcresCodes.NoWinterManure))
                    {
                        results.AppliedAcres = inputs.NoWinterManureAcres;
                    }
                }
                else
                {
                    // All other categories, including irrigation, which is grouped with manure
                    // elsewhere, take cropping acres here.
                    if (!inputs.IsFromLog)
                    {
                        results.AppliedAcres = inputs.CroppingAcres;
                    }
                }

                // Acres are rounded to 2 decimals before the total is recomputed, e.g. 12.345
                // acres becomes 12.35 and at rate 10 gives 123.5.
                results.AppliedAcres = Math.Round(results.AppliedAcres, 2, MidpointRounding.AwayFromZero);
                results.TotalApplied = Math.Round(results.AppliedRate * results.AppliedAcres, 4, MidpointRounding.AwayFromZero);

                // percent is a fraction of the field, starting at 1 for the whole field.
                double percent = 1.0;
                if (inputs.IsFromLog)
                {
                    percent = Math.Abs(results.AppliedAcres / results.ApplicationSpreadable);
                }

                // From crop year 2018 on, the percent is measured against cropping acres instead
                // of spreadable acres, and this replaces the log-based percent above. For example
                // 30 applied acres on 40 cropping acres gives 75 percent. With zero cropping acres
                // the earlier percent is kept.
                if (inputs.CropYear >= 2018 && results.CroppingAcres > 0)
                {
                    percent = results.AppliedAcres / results.CroppingAcres;
                }

                // The fraction becomes a percentage and scales the rate, e.g. fraction 0.75 at
                // rate 100 gives percent 75 and calculated rate 75.
                results.PercentOfField = percent * 100;

                results.CalculatedRate = results.AppliedRate * percent;

            }

            // Allow the appliedacres codes to be overridden
            if (inputs.AcresCode.Equals((int)ValidAcresCodes.Unassigned) || !isFilling)
            {
                // The code is rederived when it was Unassigned or for log records, from which
                // acreage the applied acres match within tolerance. Fertilizer tests in fixed
                // order and the first match wins: near zero, then cropping, NoManure, NoManure25,
                // NoManure100 and no-winter acres. If two acreages lie within 0.1 of each other,
                // the earlier one decides.
                if (inputs.sourceClass.Equals((int)NutrientCategory.Fertilizer))
                {
                    results.AcresCode = (int)ValidAcresCodes.LandCuld;
                    if (Math.Abs(results.AppliedAcres) < 0.01)
                    {
                        results.AcresCode = (int)ValidAcresCodes.LandCuld;
                    }
                    else if (Math.Abs(results.AppliedAcres - results.CroppingAcres) < 0.1)
                    {
                        results.AcresCode = (int)ValidAcresCodes.LandCuld;
                    }
                    else if (Math.Abs(results.AppliedAcres - results.NoManureAcres) < 0.1)
                    {
                        results.AcresCode = (int)ValidAcresCodes.NoManure;
                    }
                    else if (Math.Abs(results.AppliedAcres - results.NoManureAcres25) < 0.1)
                    {
                        results.AcresCode = (int)ValidAcresCodes.NoManure25;
                    }
                    else if (Math.Abs(results.AppliedAcres - results.NoManureAcres100) < 0.1)
                    {
                        results.AcresCode = (int)ValidAcresCodes.NoManure100;
                    }
                    else if (Math.Abs(results.AppliedAcres - results.NoWinterManureAcres) < 0.1)
                    {
                        results.AcresCode = (int)ValidAcresCodes.NoWinterManure;
                    }
                    else
                    {
                        results.AcresCode = (int)ValidAcresCodes.CustomAcreage;
                    }
                }
                else if ((inputs.sourceClass.Equals((int)NutrientCategory.Manure)) || inputs.sourceClass.Equals((int)NutrientCategory.Irrigation))
                {
                    // Manure and irrigation test cropping acres first, then spreadable and
                    // no-winter acres, else CustomAcreage. Example: 35.05 applied, 40 cropping and
                    // 35 spreadable gives Spreadable.
                    results.AcresCode = (int)ValidAcresCodes.Spreadable;
                    if (Math.Abs(results.AppliedAcres - results.CroppingAcres) < .1)
                    {
                        results.AcresCode = (int)ValidAcresCodes.LandCuld;
                    }
                    else if (Math.Abs(results.AppliedAcres - results.ApplicationSpreadable) < .1)
                    {
                        results.AcresCode = (int)ValidAcresCodes.Spreadable;
                    }
                    else if (Math.Abs(results.AppliedAcres - results.NoWinterManureAcres) < .1)
                    {
                        results.AcresCode = (int)ValidAcresCodes.NoWinterManure;
                    }
                    else
                    {
                        results.AcresCode = (int)ValidAcresCodes.CustomAcreage;
                    }
                }
                else
                {
                    // Remaining categories can only be LandCuld, Spreadable or CustomAcreage.
                    results.AcresCode = (int)ValidAcresCodes.LandCuld;
                    if (Math.Abs(results.AppliedAcres - results.CroppingAcres) < .1)
                    {
                        results.AcresCode = (int)ValidAcresCodes.LandCuld;
                    }
                    else if (Math.Abs(results.AppliedAcres - results.ApplicationSpreadable) < .1)
                    {
                        results.AcresCode = (int)ValidAcresCodes.Spreadable;
                    }
                    else
                    {
                        results.AcresCode = (int)ValidAcresCodes.CustomAcreage;
                    }
                }
            }

            // With no farmed acres, percent is zeroed and increment 0 makes the total applied 0
            // below, while applied acres are left in place.
            increment = 1.0;
            if (totalFarmedAcres <= 0.001)
            {
                increment = 0;
                results.PercentOfField = 0;
            }


            // Acres at or below 0.001 are treated as none, which also zeroes percent and therefore
            // the calculated rate.
            if (results.AppliedAcres <= 0.001)
            {
                results.AppliedAcres = 0.0;
                results.PercentOfField = 0.0;
            }

            // Rate and total are recomputed from the final acres, rate and percent and are not
            // rounded here. Example: rate 100, percent 75 and 30 acres give calculated rate 75 and
            // total 3000.
            results.CalculatedRate = results.AppliedRate * (results.PercentOfField / 100);
            results.TotalApplied = results.AppliedRate * results.AppliedAcres * increment;

            // Each of the five values is rounded to one decimal on both sides and flagged if they
            // differ by more than 0.1. For example 75.04 against 75.0 is no change, while 75.2
            // against 75.0 is. The comparison is against inputs after the cleanup above already
            // altered them.
            if (Math.Abs(Math.Round(Math.Round(results.CalculatedRate, 1) - Math.Round(inputs.CalculatedRate, 1), 1)) > 0.1 ||
               Math.Abs(Math.Round(Math.Round(results.AppliedRate, 1) - Math.Round(inputs.AppliedRate, 1), 1)) > 0.1 ||
               Math.Abs(Math.Round(Math.Round(results.AppliedAcres, 1) - Math.Round(inputs.AppliedAcres, 1), 1)) > 0.1 ||
               Math.Abs(Math.Round(Math.Round(results.PercentOfField, 1) - Math.Round(inputs.PercentOfField, 1), 1)) > 0.1 ||
               Math.Abs(Math.Round(Math.Round(results.TotalApplied, 1) - Math.Round(inputs.TotalApplied, 1), 1)) > 0.1)
            {
                // We appear to have made some changes.
                results.Changes = true;
            }

            return results;

        }

        /// <summary>
        /// Map spreadable-acre rows for the given map ID, ordered by SeasonCode; an unknown ID
        /// gives an empty list.
        /// </summary>
        public List<mapSpreadableAcres> getMapSpreadableAcres(Guid mapID)
        {
            Guid farmID = this.getFarmID();
            return DataAccess.Data.mapSpreadableAcresList.FindAll(f => f.mapID.Equals(mapID)).OrderBy(o => o.SeasonCode).ToList();
        }

        /// <summary>
        /// Returns count unchanged unless Data.IsUserMe passes. Otherwise it returns the number of
        /// field plans in FieldPlansList with InvalidModel above zero. That number is taken before
        /// inactive fields are filtered out, so plans for inactive fields count too.
        /// </summary>
        public int getFieldPlansInvalid(int count)
        {
            int results = count;
            if (!Data.IsUserMe($"{className}UpdateNAPStatus", "DEV-WORKSTATION", false))
            {
                return results;
            }

            List<FieldPlans> problemFields = DataAccess.Data.FieldPlansList.FindAll(p => p.InvalidModel > 0);
            results = problemFields.Count;

            List<Fields> allFieldsToCheck = new List<Fields>();
            string ids = "";
            foreach (FieldPlans fieldPlans in problemFields)
            {
                // The field returned by getFieldByID is read directly, so a lookup that yields
                // null would throw here.
                Fields field = Data.getFieldByID(fieldPlans.farmID, fieldPlans.fieldID);
                if (field.IsActive)
                {
                    allFieldsToCheck.Add(field);
                }
            }

            allFieldsToCheck = allFieldsToCheck.OrderBy(o => o.Name).ToList();
            foreach (Fields f in allFieldsToCheck)
            {
                ids = $"{ids}{f.Name}{'\r'}\n";
            }

            ids = ids.Trim();

            return results;
        }

        /// <summary>
        /// True when any crop year in the rotation window has a crop name containing "potato" in
        /// any letter case. A missing plan or one with an empty ID gives false.
        /// </summary>
        public bool getHasPotatoInRotation(Guid farmID, Guid fieldID)
        {
            bool results = false;
            farmID = this.getFarmID(farmID);
            FieldPlans fieldPlans = this.getFieldPlans(farmID, fieldID);

            if ((fieldPlans == null) || (fieldPlans.ID.Equals(Guid.Empty)))
            {
                return results;
            }

            // The window includes its start year, e.g. start year S with rotation length 4 covers
            // S through S+3.
            int endYear = fieldPlans.StartYear + fieldPlans.RotationLength - 1;
            results = this.getCropYears(farmID, fieldID, fieldPlans.StartYear, endYear).FindAll(f => f.CropName.ToLower().Contains("potato")).Count > 0;
            return results;
        }
        /// <summary>
        /// Looks up the plan for the field and defers to the plan-based overload.
        /// </summary>
        public bool InRotation(Guid farmID, Guid fieldID, int cropYear)
        {
            FieldPlans fieldPlans = this.getFieldPlans(farmID, fieldID);
            return InRotation(fieldPlans, cropYear);
        }
        /// <summary>
        /// A null plan or one with an empty ID is never in rotation; otherwise the year is checked
        /// against StartYear through StartYear + RotationLength - 1.
        /// </summary>
        public bool InRotation(FieldPlans fieldPlans, int cropYear)
        {
            if ((fieldPlans == null) || (fieldPlans.ID.Equals(Guid.Empty)))
            {
                return false;
            }

            return SnapMath.isBetween(cropYear, fieldPlans.StartYear, fieldPlans.StartYear + fieldPlans.RotationLength - 1);
        }

        /// <summary>
        /// Same check as InRotation but over the phosphorus-balance window from PBalStartYear and
        /// PBalRotationLength.
        /// </summary>
        public bool InPBalRotation(FieldPlans fieldPlans, int cropYear)
        {
            if ((fieldPlans == null) || (fieldPlans.ID.Equals(Guid.Empty)))
            {
                return false;
            }

            return SnapMath.isBetween(cropYear, fieldPlans.PBalStartYear, fieldPlans.PBalStartYear + fieldPlans.PBalRotationLength - 1);
        }

        /// <summary>
        /// Collects distinct soil symbols from every row of FieldsList, using SoilSymbolAg when
        /// predominant is true and SoilSymbol otherwise, then sorts them with SortNumericList. An
        /// exception is logged and the list gathered so far is returned.
        /// </summary>
        public List<string> fillFieldSoilSymbolList(Guid farmID, bool predominant)
        {
            string callingMethodName = "fillFieldSoilSymbolList";

            farmID = this.getFarmID(farmID);

            List<string> symbols = new List<string>();

            try
            {
                foreach (Fields row in DataAccess.Data.FieldsList)
                {
                    if (predominant)
                    {
                        if (symbols.IndexOf(row.SoilSymbolAg) < 0)
                        {
                            symbols.Add(row.SoilSymbolAg);
                        }
                    }
                    else if (!predominant)
                    {
                        if (symbols.IndexOf(row.SoilSymbol) < 0)
                        {
                            symbols.Add(row.SoilSymbol);
                        }
                    }
                }

                symbols = Utility.Parsers.Data.SortNumericList(symbols);
            }
            catch (Exception ex)
            {
                string error = ex.Message;
                Log.WriteEntry(error, className + callingMethodName, Log.Error);
            }

            return symbols;
        }

        /// <summary>
        /// Returns distinct names of the farm's active fields. With equals true it takes fields
        /// whose symbol is in selected; with equals false it takes fields whose symbol is not.
        /// predominant picks SoilSymbolAg over SoilSymbol. A null selected list throws inside the
        /// try and is logged, giving an empty result.
        /// </summary>
        public List<string> getFieldsWithSoilSymbols(Guid farmID, bool predominant, bool equals, List<string> selected)
        {
            string callingMethodName = "getFieldsWithSoilSymbols";

            List<string> results = new List<string>();

            farmID = this.getFarmID(farmID);

            List<Fields> theseFields = DataAccess.Data.FieldsList.FindAll(Item => Item.farmID.Equals(farmID) && Item.IsActive);

            try
            {
                foreach (Fields row in theseFields)
                {
                    if (!predominant)
                    {
                        if (equals && selected.IndexOf(row.SoilSymbol) >= 0)
                        {
                            if (results.IndexOf(row.Name) < 0)
                            {
                                results.Add(row.Name);
                            }
                        }
                    }
                    else
                    {
                        if (equals && selected.IndexOf(row.SoilSymbolAg) >= 0)
                        {
                            if (results.IndexOf(row.Name) < 0)
                            {
                                results.Add(row.Name);
                            }
                        }
                    }

                    if (!predominant)
                    {
                        if (!equals && selected.IndexOf(row.SoilSymbol) < 0)
                        {
                            if (results.IndexOf(row.Name) < 0)
                            {
                                results.Add(row.Name);
                            }
                        }
                    }
                    else
                    {
                        if (!equals && selected.IndexOf(row.SoilSymbolAg) < 0)
                        {
                            if (results.IndexOf(row.Name) < 0)
                            {
                                results.Add(row.Name);
                            }
                        }
                    }
                }

                if (results.Count > 0)
                {
                    results = Utility.Parsers.Data.SortNumericList(results);
                }
            }
            catch (Exception ex)
            {
                string error = ex.Message;
                Log.WriteEntry(error, className + callingMethodName, Log.Error);
            }

            return results;
        }

        /// <summary>
        /// Distinct crop names from every CropYears row whose year, as a string, appears in
        /// selectedYears; years must therefore be given in plain integer form such as "2021".
        /// </summary>
        public List<string> fillFieldCropList(Guid farmID, List<string> selectedYears)
        {
            farmID = this.getFarmID(farmID);

            string callingMethodName = "fillFieldCropList";

            List<string> crops = new List<string>();

            try
            {
                foreach (CropYears record in DataAccess.Data.CropYearsList)
                {
                    string cropYearStr = record.CropYear.ToString();
                    if (selectedYears.IndexOf(cropYearStr) >= 0 && crops.IndexOf(record.CropName) < 0)
                    {
                        crops.Add(record.CropName);
                    }
                }

                crops = Utility.Parsers.Data.SortNumericList(crops);
            }
            catch (Exception ex)
            {
                string error = ex.Message;
                Log.WriteEntry(error, className + callingMethodName, Log.Error);
            }

            return crops;
        }

        /// <summary>
        /// For each of the farm's crop-year rows in a selected year, the field's name is added the
        /// first time it qualifies and is never removed. With equals false, a field with corn and
        /// soy in the selected years and only corn selected is included because of its soy row.
        /// </summary>
        public List<string> getFieldsWithCrops(Guid farmID, bool equals, List<string> selectedCrops, List<string> selectedYears)
        {
            string callingMethodName = "getFieldsWithCrops";

            List<string> results = new List<string>();

            farmID = this.getFarmID(farmID);

            List<CropYears> items = DataAccess.Data.CropYearsList.FindAll(Item => Item.farmID.Equals(farmID));

            try
            {
                int index = -1;

                foreach (CropYears row in items)
                {
                    index = selectedYears.IndexOf(row.CropYear.ToString());
                    if (index >= 0)
                    {
                        Fields field = this.getFieldByID(row.farmID, row.fieldID);
                        // Rows whose field lookup gives an empty ID are skipped.
                        if (!field.ID.Equals(Guid.Empty))
                        {
                            index = results.IndexOf(field.Name);
                            if (index < 0)
                            {
                                index = selectedCrops.IndexOf(row.CropName);
                                if (equals && index >= 0)
                                {
                                    results.Add(field.Name);
                                }

                                if (!equals && index < 0)
                                {
                                    results.Add(field.Name);
                                }
                            }
                        }
                    }
                }

                if (results.Count > 0)
                {
                    results = Utility.Parsers.Data.SortNumericList(results);
                }
            }
            catch (Exception ex)
            {
                string error = ex.Message;
                Log.WriteEntry(error, className + callingMethodName, Log.Error);
            }

            return results;
        }

        /// <summary>
        /// First map farm for the resolved farm ID, or null when there is none.
        /// </summary>
        public mapFarm getMapFarm(Guid farmID)
        {
            farmID = this.getFarmID(farmID);
            return DataAccess.Data.mapFarmList.Find(f => f.farmID.Equals(farmID));
        }

        /// <summary>
        /// Matches on the mapping farm identifier string; null when nothing matches.
        /// </summary>
        public mapFarm getMapFarm(string snapMapFarmID)
        {
            return DataAccess.Data.mapFarmList.Find(f => f.SnapMapFarmID.Equals(snapMapFarmID));
        }

        /// <summary>
        /// An empty Guid returns null without searching; otherwise the first map field whose own ID
        /// matches.
        /// </summary>
        public mapFields getMapFieldByID(Guid ID)
        {
            mapFields mapField = null;
            if (!ID.Equals(Guid.Empty))
            {
                mapField = DataAccess.Data.mapFieldsList.Find(f => f.ID.Equals(ID));
            }

            return mapField;
        }

        /// <summary>
        /// Same as the Guid overload but matches SnapMapFieldID; blank strings return null.
        /// </summary>
        public mapFields getMapFieldByID(string ID)
        {
            mapFields mapField = null;
            if (!string.IsNullOrWhiteSpace(ID))
            {
                mapField = DataAccess.Data.mapFieldsList.Find(f => f.SnapMapFieldID.Equals(ID));
            }

            return mapField;
        }

        public mapFields getMapField(string snapMapFieldID)
        {
            mapFields mapField = null;
            if (!string.IsNullOrWhiteSpace(snapMapFieldID))
            {
                mapField = DataAccess.Data.mapFieldsList.Find(f => f.SnapMapFieldID.Equals(snapMapFieldID));
            }

            return mapField;
        }

        /// <summary>
        /// Finds the map field linked to a field ID; an empty Guid returns null.
        /// </summary>
        public mapFields getMapField(Guid fieldID)
        {
            mapFields mapField = null;
            if (!fieldID.Equals(Guid.Empty))
            {
                mapField = DataAccess.Data.mapFieldsList.Find(f => f.fieldID.Equals(fieldID));
            }

            return mapField;
        }

        /// <summary>
        /// Falls back from field ID to map field ID; null when neither matches.
        /// </summary>
        public mapFields getMapField(Guid fieldID, string snapMapFieldID)
        {
            mapFields field = getMapField(fieldID);
            if (field == null)
            {
                field = getMapField(snapMapFieldID);
            }

            return field;
        }

        /// <summary>
        /// Name match ignores letter case; blank names return null.
        /// </summary>
        public mapFields getMapFieldByName(string fieldName)
        {
            mapFields mapField = null;
            if (!string.IsNullOrWhiteSpace(fieldName))
            {
                mapField = DataAccess.Data.mapFieldsList.Find(f => f.Name.Equals(fieldName, StringComparison.OrdinalIgnoreCase));
            }

            return mapField;
        }

        public mapFields getMapField(Guid fieldID, string snapMapFieldID, string fieldName)
        {
            mapFields field = getMapField(fieldID, snapMapFieldID);
            if (field == null)
            {
                field = getMapFieldByName(fieldName);
            }

            return field;
        }

        /// <summary>
        /// Tries the map row ID, then field ID, then map field ID, then case-insensitive name,
        /// returning the first hit or null.
        /// </summary>
        public mapFields getMapField(Guid ID, Guid fieldID, string snapMapFieldID, string fieldName)
        {
            mapFields field = getMapFieldByID(ID);
            if (field == null)
            {
                field = getMapField(fieldID, snapMapFieldID, fieldName);
            }

            return field;
        }

        public List<mapFields> getMapFieldsList()
        {
            return DataAccess.Data.mapFieldsList.OrderBy(o => o.Name).ToList();
        }

        /// <summary>
        /// Matches on field ID, or on map field ID when that string is not blank, so a row can
        /// match through either one.
        /// </summary>
        public List<mapFields> getMapFieldsList(Guid fieldID, string snapMapFieldID)
        {
            return DataAccess.Data.mapFieldsList.FindAll(f => f.fieldID.Equals(fieldID) || (!string.IsNullOrWhiteSpace(snapMapFieldID) && f.SnapMapFieldID.Equals(snapMapFieldID)));
        }

        /// <summary>
        /// An empty fieldID returns every map field in the list, across all farms; otherwise it
        /// returns matches on both farm and field.
        /// </summary>
        public List<mapFields> getMapFields(Guid farmID, Guid fieldID)
        {
            List<mapFields> results = new List<mapFields>();
            farmID = this.getFarmID(farmID);

            if (!fieldID.Equals(Guid.Empty))
            {
                results = DataAccess.Data.mapFieldsList.FindAll(f => f.farmID.Equals(farmID) && f.fieldID.Equals(fieldID));
            }
            else
            {
                results = DataAccess.Data.mapFieldsList.ToList();
            }

            return results;
        }

        /// <summary>
        /// Map fields whose fieldID matches no row in FieldsList.
        /// </summary>
        public List<mapFields> getMapFieldsUnImported()
        {
            return DataAccess.Data.mapFieldsList.Where(mf => !DataAccess.Data.FieldsList.Any(f => f.ID == mf.fieldID)).ToList();
        }


    }
}

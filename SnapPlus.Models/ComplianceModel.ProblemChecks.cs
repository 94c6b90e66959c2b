/*
 * Checks one crop year of a field's plan for excess phosphorus and for application restrictions,
 * and records what it finds on shared result objects. getExcessP validates rotation data and fills
 * a TInitAppsP2O5 summary through the manure, fertilizer and starter initializers. It then passes
 * that summary to compileExcessP, which writes a level, messages and a nutrient mask into an
 * excessP held by ref. Each boolean check takes the inputs, one application described by
 * TProblemsWithApplications and a ref FieldRestrictionProblems, and sets flags, mask keys and
 * detail text on it. Several checks first test a flag that may already be set, so that problem is
 * recorded once per field.
 */
using System;
using System.Linq;
using SnapPlus.DejaDAL;
using SnapPlus.Utility;
using Enumerable = System.Linq.Enumerable;


namespace SnapPlus.Models
{
    public partial class ComplianceModel : SnapPlusModel<ComplianceInputParams, ComplianceResultParams>
    {
        /// <summary>
        /// Builds the P2O5 problem report for one crop year from three independent parts: the
        /// rotation fertilizer excess taken from the prepared summary, winter manure P2O5 from this
        /// year's winter applications, and a note about a hand-entered P2O5 adjustment. Each part
        /// only appends to excess.Problems, raises excess.Level to at least 2 or ORs bits into
        /// excess.problemMask, so values already in excess are kept. It also writes back to the
        /// inputs: planned manure applications can get new AppliedAcres, and the crop year's
        /// SpecialNeedsNote can be rewritten.
        /// </summary>
        bool compileExcessP(ComplianceInputParams inputs,
                            TInitAppsP2O5 InitAppsP2O5,
                            CropYears theCropYear,
                            bool manureIsProhibited,
                            ref excessP excess)
        {    // We know each manure application met the P prohibition rules, but sums may still exceed cropping systems allowances.
             // 12/07/2016 give credit for manure applied in previous 3 years for fields with known slope, conservation and tillage.
             // 10/27/2017 Add winter P

            bool Result = true;
            // The rotation excess is copied even when it is zero or negative, but only a positive
            // value adds a problem. Example: a rotationExcessP2O5 of 15 sets Value to 15, lifts a
            // Level of 0 or 1 to 2 and leaves a Level of 3 unchanged.
            excess.Value = InitAppsP2O5.rotationExcessP2O5;
            if (excess.Value > 0)
            {
                excess.Level = Math.Max(excess.Level, 2);
                // A starter conflict replaces the general purchased fertilizer message with the
                // placement message, and both paths still set the fertilizer P2O5 bit below.
                if (InitAppsP2O5.starterConflict)
                {
                    string message = @"P2O5 applied as starter to corn should be applied at planting and placed subsurface with, or in a band in close proximity to, the seed.";
                    excess.Problems += message;
                }
                else
                {
                    var interp = InitAppsP2O5.interpHigh;
                    string message = @"This plan uses purchased fertilizer to apply more P2O5 than is recommended for the crop rotation on this field. " + interp + "Reduce or eliminate P2O5 fertilizer on this field.";
                    excess.Problems += message + "\r\n";
                }
                excess.problemMask |= NutrientAppType.FertP2O5App;
            }

            // Following is this year's winter manure application exceeding 60 lb/ac or winter spreadable acres
            var cropName = theCropYear.CropName;
            // The dry lot test is a case-insensitive substring match on the crop name, so any crop
            // name containing those words skips the whole winter check. A null CropName would
            // throw here.
            if (!cropName.ToLower().Contains("dry lot"))
            {
                // only check winter manure restriction if not dry lot
                var ManureApps = inputs.ManureApps.FindAll(w => w.SeasonCode.Equals(1)
                                                                && w.AppliedAcres > 0
                                                                && w.Rate > 0);

                // Only applications with SeasonCode 1 and positive acres and rate are counted.
                // When there are none, no winter message is produced and excess.WinterValue is
                // left as it was.
                if (ManureApps.Count > 0)
                {
                    double totalP2O5LbPerAc = 0;
                    double highestLiquidRateTonsPerAcre = 0;
                    double highestSolidP2O5LbPerWetTon = 0;
                    double totalP2O5ApplicationRatesLbPerAc = 0;
                    // Farmed acres and winter spreadable acres are read once per call and serve as
                    // the denominators of each application's share of the field below.
                    double farmedAcres = SnapPlus.GetData.Data.getFarmedAcres(inputs.Field);// 1/19/2022 changed to use 'getFarmedAcres' to make sure correct value is passed.
                    double winterSpreadableAcres = SnapPlus.GetData.Data.getWinterManureAcres(inputs.Field);

                    foreach (var manureApp in ManureApps)
                    {
                        if (!manureApp.IsSolid)
                        {
                            highestLiquidRateTonsPerAcre = Math.Max(highestLiquidRateTonsPerAcre, manureApp.AppliedRate);
                        }
                        //  application rate Minus manure application losses
                        var localP2O5WetTonsPerAcre = Math.Round(CalcManureAppliedRateCredit(manureApp).P2O5, 2, MidpointRounding.AwayFromZero);

                        // For solid manure the largest credited P2O5 rate of any single
                        // application is kept, already rounded to two places away from zero. The
                        // individual solid rate test at the end uses this maximum.
                        if (manureApp.IsSolid)
                        {
                            highestSolidP2O5LbPerWetTon = Math.Max(highestSolidP2O5LbPerWetTon, localP2O5WetTonsPerAcre);
                        }

                        // The share of the field an application covers starts at positive
                        // infinity. It stays there only when the application is not Incorp code 3
                        // and the field has no winter spreadable acres, and that infinity is then
                        // carried into the totals.
                        double localManureFraction = Double.PositiveInfinity;
                        // Planned Incorp code 3 applications are reset to cover all farmed acres,
                        // so their fraction becomes 1, while actual applications keep their own
                        // acres. Example: an actual application on 20 of 40 farmed acres gives a
                        // fraction of 0.5.
                        if (manureApp.Incorp.Equals(3))
                        {
                            // 2/7/2017 treat PL/DL as manure applied to all acres
                            if (!manureApp.IsActual)
                            {
                                manureApp.AppliedAcres = farmedAcres;
                            }
                            localManureFraction = (manureApp.AppliedAcres / farmedAcres);
                        }
                        else if (winterSpreadableAcres > 0)
                        {// surface or incorporated winter application
                            // Other winter applications are measured against winter spreadable
                            // acres. A planned application is reset to the spreadable acres
                            // returned for it and then divided by the field's winter spreadable
                            // acres. Example: 10 acres for the application over 20 winter
                            // spreadable acres gives 0.5.
                            var spreadableAcres = SnapPlus.GetData.Data.getSpreadableAcres(manureApp);
                            if (!manureApp.IsActual && manureApp.AppliedAcres != spreadableAcres)
                            {
                                manureApp.AppliedAcres = spreadableAcres;
                            }
                            localManureFraction = (manureApp.AppliedAcres / winterSpreadableAcres);
                        }

                        // The first total weights each credited rate by its fraction, giving a
                        // field-average figure. The second adds the credited rates unweighted and
                        // is reported only when there are no winter spreadable acres. Example: 50
                        // lb at fraction 0.5 plus 30 lb at fraction 1 gives 55 weighted and 80
                        // unweighted.
                        totalP2O5LbPerAc += (localP2O5WetTonsPerAcre * localManureFraction);
                        totalP2O5ApplicationRatesLbPerAc += localP2O5WetTonsPerAcre;
                    }

                    highestLiquidRateTonsPerAcre = Math.Round(highestLiquidRateTonsPerAcre, MidpointRounding.AwayFromZero);
                    // Subtracting 0.49 before rounding away from zero lets a total reach the next
                    // whole pound only once its fraction is about .99. For example, 60.9 becomes
                    // 60.41 and rounds to 60, while 61.2 becomes 60.71 and rounds to 61. An
                    // infinite total stays infinite.
                    totalP2O5LbPerAc = Math.Round(totalP2O5LbPerAc - 0.49, MidpointRounding.AwayFromZero);  // 12/607/2016 subtract losses from sum and check to value rounded up....
                    // The solid maximum is turned into its amount over 60 lb with the same
                    // rounding, so it becomes positive only from about 60.99. For example, 65
                    // becomes 4.51 and rounds to 5, while 60.9 becomes 0.41 and rounds to 0. A
                    // result at or below zero means no individual solid rate problem.
                    highestSolidP2O5LbPerWetTon = Math.Round(highestSolidP2O5LbPerWetTon - 60.49, MidpointRounding.AwayFromZero); // 12/607/2016 subtract losses from sum and check to value rounded up....

                    // Two competing excess measures are formed, each floored at zero: the rounded
                    // total above this year's crop removal, and the total above a fixed 60 lb
                    // limit. Only the larger one is reported. With a total of 90 and removal of
                    // 50, the removal excess of 40 beats 30. With removal of 80, the 60 lb excess
                    // of 30 beats 10.
                    var p2O5AboveCropRemoval = Math.Max(0, totalP2O5LbPerAc - InitAppsP2O5.cropRemovalP2O5);
                    var sixtyLbLimitExceeded = Math.Max(0, totalP2O5LbPerAc - 60.0);
                    string excessNutrients = "";

                    // A tie, including the case where both measures are infinite, falls through to
                    // the 60 lb branch.
                    if (p2O5AboveCropRemoval > sixtyLbLimitExceeded)
                    {
                        excess.WinterValue = p2O5AboveCropRemoval;
                        var winterExcess = excess.WinterValue.ToString("N0");
                        excessNutrients += "Winter manure P2O5 applications exceed this year's crop removal by " + winterExcess + " lbs.\r\n";
                    }
                    else if (sixtyLbLimitExceeded > 0)
                    {
                        // An infinite excess comes from a non-Incorp 3 winter application on a
                        // field with zero winter spreadable acres. Because the weighted total is
                        // infinite, WinterValue holds the unweighted sum of credited rates
                        // instead.
                        if (sixtyLbLimitExceeded == Double.PositiveInfinity)
                        {
                            excess.WinterValue = totalP2O5ApplicationRatesLbPerAc;
                            var winterExcess = excess.WinterValue.ToString("N0");
                            excessNutrients += "Manure was applied in the winter on this field with no winter spreadable acres.";
                        }
                        else
                        {
                            excess.WinterValue = sixtyLbLimitExceeded;
                            var winterExcess = excess.WinterValue.ToString("N0");
                            excessNutrients += "Winter manure P2O5 applications exceed 60 pounds per acre by " + winterExcess + " lbs.\r\n";
                        }
                    }
                    else if (highestSolidP2O5LbPerWetTon > 0)
                    { // Solid wet tons
                        // Reached only when neither total exceeds its limit. WinterValue then
                        // holds the rounded pounds above 60 for the largest solid application.
                        excess.WinterValue = highestSolidP2O5LbPerWetTon;
                        var winterExcess = excess.WinterValue.ToString("N0");
                        excessNutrients += "Individual winter manure application rates exceed 60 pounds of P2O5 per acre.\r\n";
                    }

                    // Any winter message is added to Problems, raises Level to at least 2 and sets
                    // the manure P2O5 bit, alongside whatever the rotation fertilizer check set.
                    if (!string.IsNullOrWhiteSpace(excessNutrients))
                    {
                        excess.Problems += excessNutrients;
                        excess.Level = Math.Max(excess.Level, 2);
                        excess.problemMask |= NutrientAppType.ManureP2O5App;
                    }

                } // Manure App Count > 0
            }  // Not a dry lot crop

            // Check for missing user entered explanation if manually entered P2O5 recommendation override exists...
            if (InitAppsP2O5.hasAdjustments)
            {
                // The adjustment note is normalized and written back onto the crop year. A blank
                // note, or one that after trimming equals the placeholder label ignoring case,
                // becomes the label with a missing marker; any other note is stored trimmed.
                // Example: "  other (explain):  " becomes "Other (explain): <missing>".
                var adjustment = @"Other (explain): <missing>";
                if (!string.IsNullOrWhiteSpace(theCropYear.SpecialNeedsNote))
                {
                    adjustment = theCropYear.SpecialNeedsNote.Trim();
                }
                if (string.Compare(adjustment, "Other (explain):", StringComparison.OrdinalIgnoreCase) == 0)
                {
                    adjustment = "Other (explain): <missing>";
                }
                theCropYear.SpecialNeedsNote = adjustment;

                // The note is added to Problems only when a crop year in inputs.CropYears with the
                // same year has SpecialP2O5 above zero. If there is no match, the note is still
                // written back but not reported. The note changes neither Level nor the mask.
                var adjustments = inputs.CropYears.Find(r => r.CropYear.Equals(theCropYear.CropYear) && r.SpecialP2O5 > 0);
                if (adjustments != null)
                {
                    excess.Problems += @"NOTE: This field has a hand-entered adjustment to the P2O5 recommendations with the following explanation: " + adjustment + "\r\n";
                }
            }

            return Result;

        }//compileExcessP


        /// <summary>
        /// Returns a fresh excessP for one crop year. If ValidateRotationalData fails, the excessP
        /// is returned as that call left it and no P2O5 summary is built. Otherwise the steps below
        /// fill a TInitAppsP2O5 passed by ref, and compileExcessP reads that summary. This means
        /// specialP2O5 and the three initializers must run before the compile step.
        /// </summary>
        excessP getExcessP(CropYears theCropYear, ComplianceInputParams inputs, bool manureIsProhibited, string a2809Crop1, double crop1Allowable, string a2809Crop2, double crop2Allowable)
        {   // Determine if any of the various sources of fertilizer and manure exceed the allowed application rates as per the rotation
            // The P prohibited rule prevents manure applications from occurring but the manure application counts against the 
            // cropping system.  SO if the rotation prevents both manure and fertilizer then the farmer could not follow the 590 
            // standard nor P-Index.  SO we are notifying them of that potential conflict...  This is no different than if they 
            // applied too much fertilizer alone to the field.

            excessP excess = new excessP();

            TInitAppsP2O5 InitAppsP2O5 = new TInitAppsP2O5();
            int cropYearNumber, prevCropYearNumber, rotationNumber;  // the specific year of this cropping system
            // cropYearNumber and rotationNumber come out of the validation and are passed to the
            // manure and fertilizer initializers together with the calendar crop year.
            if (!ValidateRotationalData(inputs, out cropYearNumber, out prevCropYearNumber, out rotationNumber, ref excess))
            {
                return excess;
            }

            InitAppsP2O5.specialP2O5 = theCropYear.SpecialP2O5;

            InitManureApps(inputs, theCropYear.CropYear, cropYearNumber, rotationNumber, ref InitAppsP2O5);

            InitFertApps(inputs, theCropYear.CropYear, cropYearNumber, rotationNumber, ref InitAppsP2O5);

            // The starter step gets the crop name as well as the year; compileExcessP later reads
            // starterConflict and the other summary fields filled by these calls.
            InitStarter(inputs, theCropYear.CropYear, theCropYear.CropName, ref InitAppsP2O5);

            compileExcessP(inputs, InitAppsP2O5, theCropYear, manureIsProhibited, ref excess);

            return excess;
        }//getexcessP

        // Return true if no-till incorporation is a problem.  Add problem if needed.
        bool isNoTillProblem(ComplianceInputParams inputs,
                             TProblemsWithApplications local,
                             ref AbstractSnapPlusModel.FieldRestrictionProblems fieldProblems)
        {
            bool Result = false;
            int cropYear = inputs.theCropYear.CropYear;
            string tillage = inputs.theCropYear.Tillage;
            CropYears cropYearData;
            // The check runs at most once per field: once IncorpNotPossibleNoTill is set, later
            // applications skip it. It applies only from crop year 2013, only under no-till
            // tillage and only to incorporated applications.
            if (!fieldProblems.IncorpNotPossibleNoTill && cropYear >= 2013 && SnapPlus.GetLookup.Data.isTillageNoTill(tillage) && local.isIncorporated)
            {
                cropYearData = inputs.prevCropYear;
                int prevCropYearTillageCode = SnapPlus.GetLookup.Data.getCropData_TillageCode(cropYearData.Tillage);
                bool inJanuaryOrFebruary = local.appSeason.Equals(Lists.Data.SeasonStr[0], StringComparison.OrdinalIgnoreCase);
                // Previous-year tillage counts only when the previous crop year record exists (its
                // ID is not empty) and its tillage code is 5, or 8 and above.
                bool noTillTillageExists = cropYearData.ID != Guid.Empty ? (prevCropYearTillageCode == 5 || prevCropYearTillageCode >= 8) : false;
                // Incorporation is accepted only for manure applied in the season matching the
                // first entry of Lists.Data.SeasonStr after such previous-year tillage; every
                // other combination is a problem. Example: manure in that season after tillage
                // code 8 passes, but the same manure in another season, or fertilizer in any
                // season, is flagged.
                if (!noTillTillageExists || !local.isManure || (local.isManure && noTillTillageExists && !inJanuaryOrFebruary))
                {
                    fieldProblems.IncorpNotPossibleNoTill = true;
                    // setRestrictionProblem gets None for both the N and P2O5 application types
                    // here, while the other checks pass local.appTypeN and local.appTypeP2O5. Its
                    // result is ORed into HasAppProblems, so problems from earlier applications
                    // stay set.
                    fieldProblems.HasAppProblems |= setRestrictionProblem(local.nutSources,
                                                                                  local.fertSources,
                                                                                  local.appType,
                                                                                  NutrientAppType.None,
                                                                                  NutrientAppType.None);
                    var spreadingMethodDetails = Lists.Data.getSpreadingMethod(local.incorp);


                    Result = true;
                }
            }

            return Result;
        }//isNoTillProblem

        bool isGuidanceDrinkingWell(ComplianceInputParams inputs,
                                     TProblemsWithApplications local,
                                     ref AbstractSnapPlusModel.FieldRestrictionProblems fieldProblems)
        {
            bool Result = false;
            // Applies from crop year 2018. The inner test lets through every application except
            // grazed manure, and only non-winter applications on fields with Well50 set. CAFO
            // applications set key 2 in the CAFO guidance mask, others set key 65536 in the 590
            // guidance mask, and true is returned. Earlier years get the same keys inside
            // isManureWithNRestrictionProblem.
            if (inputs.theCropYear.CropYear >= 2018)
            {  // 03/12/2018
                string local_msg = "";
                if ((local.isManure && !(local.isGrazing)) || !local.isManure)
                {
                    if ((inputs.FieldRestrictions.Well50) && !(local.isWinterApp))
                    {

                        if (local.isCafo)
                            fieldProblems.GuidanceCafoMask = SnapMath.SetMaskKey(fieldProblems.GuidanceCafoMask,
                                                             2, true, ref local_msg);
                        else
                            fieldProblems.Guidance590Mask = SnapMath.SetMaskKey(fieldProblems.Guidance590Mask,
                                                             65536, true, ref local_msg);
                        Result = true;
                    }
                }

            }

            return Result;

        }//isGuidanceDrinkingWell

        bool isManureWithNRestrictionProblem(ComplianceInputParams inputs,
                                             TProblemsWithApplications local,
                                             ref AbstractSnapPlusModel.FieldRestrictionProblems fieldProblems)
        {    // If the manure is restricted from municipal wells and the farmer is using manure
            bool Result = false;
            // Only manure or biosolids that are neither grazed nor kOnly are checked. The
            // municipal well helper is called for manure alone, while the SWQMA and well distance
            // keys below also apply to biosolids.
            if (local.isManure || local.isBiosolid)
            {
                if (!(local.isGrazing || local.kOnly))
                {
                    string local_msg = "";
                    var fieldRestrictions = inputs.FieldRestrictions;
                    int cropYear = inputs.theCropYear.CropYear;
                    if (local.isManure)
                    {
                        checkMunicipalWellRestriction(inputs.MapRestrictions, inputs.SpreadableAcres,
                                                       local.isCafo, local.isWinterApp,
                                                       inputs.Field, fieldRestrictions, cropYear,
                                                       local.isGrazing, local.isCompostOrTreated,
                                                       ref fieldProblems);
                    }

                    // SWQMA -- winter check for CAFO/200ft or non-CAFO/200ft
                    double localRestrictedAcres;
                    // Winter applications query restricted acres with code 1 and set 590 guidance
                    // key 2048. Other seasons query with code 0 and set key 8192. Either the
                    // application's SWQMA flag or the returned well flag is enough to set the key.
                    if (local.isWinterApp)
                    {
                        var hasWell200 = SnapPlus.GetData.Data.getRestrictedAcres(local.isCafo, inputs.Field, inputs.theCropYear, 1, out localRestrictedAcres);
                        if (local.isSWQMA | hasWell200)
                        {
                            fieldProblems.Guidance590Mask = SnapMath.SetMaskKey(fieldProblems.Guidance590Mask,
                                                             2048,
                                                             true, ref local_msg);
                        }
                    }
                    else
                    {
                        var hasWell300 = SnapPlus.GetData.Data.getRestrictedAcres(local.isCafo, inputs.Field, inputs.theCropYear, 0, out localRestrictedAcres);
                        if (local.isSWQMA | hasWell300)
                        {
                            fieldProblems.Guidance590Mask = SnapMath.SetMaskKey(fieldProblems.Guidance590Mask,
                                                             8192,
                                                             true, ref local_msg);
                        }
                    }

                    // 03/12/2018
                    if (CropYear < 2018)
                    {
                        // For years before 2018 this block sets the Well50 guidance with the same
                        // keys that isGuidanceDrinkingWell uses from 2018 on.
                        if (local.isManure && !local.isGrazing && !local.kOnly)
                        {
                            if (fieldRestrictions.Well50 && !local.isWinterApp)
                            {
                                if (local.isCafo)
                                {
                                    fieldProblems.GuidanceCafoMask = SnapMath.SetMaskKey(fieldProblems.GuidanceCafoMask, 2, true, ref local_msg);
                                }
                                else
                                {
                                    fieldProblems.Guidance590Mask = SnapMath.SetMaskKey(fieldProblems.Guidance590Mask, 65536, true, ref local_msg);
                                }

                            }
                        }

                        // A winter application only checks Well200. A non-winter application is
                        // checked for conduits only when it is not Incorp code 3: non-CAFO fields
                        // test key 1024 of RestrictionMask590, and CAFO fields test key 512 of
                        // RestrictionMaskConduitsCafo. Both cases set 590 guidance key 524288.
                        if (local.isWinterApp)
                        {
                            if (fieldRestrictions.Well200)
                            {
                                fieldProblems.Guidance590Mask = SnapMath.SetMaskKey(fieldProblems.Guidance590Mask, 2048, true, ref local_msg);
                            }
                        }
                        else if (!local.incorp.Equals(3))
                        {// surface applied
                            if (!local.isCafo)
                            {
                                if (SnapMath.isMaskKeySet(fieldRestrictions.RestrictionMask590, 1024))
                                {
                                    fieldProblems.Guidance590Mask = SnapMath.SetMaskKey(fieldProblems.Guidance590Mask, 524288, true, ref local_msg);
                                }
                            }
                            else
                            {
                                if (SnapMath.isMaskKeySet(fieldRestrictions.RestrictionMaskConduitsCafo, 512))
                                {
                                    fieldProblems.ProblemsCafoMask = SnapMath.SetMaskKey(fieldProblems.ProblemsCafoMask, 128, false, ref local_msg);
                                    fieldProblems.Guidance590Mask = SnapMath.SetMaskKey(fieldProblems.Guidance590Mask, 524288, true, ref local_msg);
                                }
                            }
                        }
                    }

                    // The CAFO checks run in every year. A winter, solid, non-grazed application
                    // sets CAFO guidance key 1. The W and R soil checks each fire once per field,
                    // guarded by their IsManureAppliedWith flags, when the field's flag for that
                    // soil is false and the soil code string contains the letter. Both set CAFO
                    // problem key 134217728.
                    if (local.isCafo)
                    {
                        // "Manure that is solid and not subject to runoff"
                        if (local.isWinterApp && local.isSolid && !local.isGrazing)
                        {
                            fieldProblems.GuidanceCafoMask = SnapMath.SetMaskKey(fieldProblems.GuidanceCafoMask, 1, true, ref local_msg);
                        }

                        if (!fieldRestrictions.CafoWSoils && fieldProblems.CafoNRestrictionSoilCode.Contains("W") && !fieldProblems.IsManureAppliedWithWRestriction)
                        {
                            fieldProblems.IsManureAppliedWithWRestriction = true;
                            fieldProblems.HasAppProblems |= setRestrictionProblem(local.nutSources, local.fertSources, local.appType, local.appTypeN, local.appTypeP2O5);
                            fieldProblems.ProblemsCafoMask = SnapMath.SetMaskKey(fieldProblems.ProblemsCafoMask, 134217728, true, ref local_msg);
                        }

                        if (!fieldRestrictions.CafoRSoils && fieldProblems.CafoNRestrictionSoilCode.Contains("R") && !fieldProblems.IsManureAppliedWithRRestriction)
                        {
                            fieldProblems.IsManureAppliedWithRRestriction = true;
                            fieldProblems.HasAppProblems |= setRestrictionProblem(local.nutSources, local.fertSources, local.appType, local.appTypeN, local.appTypeP2O5);
                            fieldProblems.ProblemsCafoMask = SnapMath.SetMaskKey(fieldProblems.ProblemsCafoMask, 134217728, true, ref local_msg);
                        }
                    } // End CAFO
                }
            } // End of isManure && manureRestricted

            return Result;

        }//isManureWithNRestrictionProblem

        bool isConduitsToGroundWaterProblem(ComplianceInputParams inputs,
                                            TProblemsWithApplications local,
                                            ref AbstractSnapPlusModel.FieldRestrictionProblems fieldProblems)
        {
            bool Result = false;
            var fieldRestrictions = inputs.FieldRestrictions;
            // The manure branch covers unincorporated, non-winter, non-grazed manure that is not
            // kOnly; any other manure does nothing here. Any non-manure application goes to the
            // fertilizer branch instead.
            if (!local.isWinterApp && !local.kOnly && !local.isGrazing && local.isManure && local.isUnincorporated)
            {
                var mrp = inputs.MapRestrictions.FindAll(r => r.fieldID.Equals(inputs.Field.ID) && r.RestrictionCode.Equals(21));
                var mapRestrictions = mrp.OrderByDescending(o => o.PercentOfField).ToList();

                if (local.isCafo)
                { // conduits to groundwater ignored for CAFOs
                    // CAFO applications pass isCompostOrTreated as false to the non-winter helper,
                    // and the change is made on local itself.
                    local.isCompostOrTreated = false;
                }

                // The helper returns an updated FieldRestrictionProblems, which replaces the
                // current one. If the 590 problem mask is then non-zero, or a CAFO has any CAFO
                // problem key set, the application is flagged. Because && binds before ||, the
                // CAFO mask counts only for CAFOs. The masks can still hold keys set by earlier
                // applications.
                fieldProblems = checkNonWinterManureApps2015(inputs.Field, local.isCafo, local.isGrazing, local.isCompostOrTreated, local.kOnly, inputs.theCropYear.CropYear, fieldRestrictions, local.appSeason, fieldProblems);

                // if any groupings exist, check...
                if (fieldProblems.Problems590Mask > 0 || local.isCafo && fieldProblems.ProblemsCafoMask > 0)
                {
                    fieldProblems.HasAppProblems |= setRestrictionProblem(local.nutSources, local.fertSources, local.appType, local.appTypeN, local.appTypeP2O5);
                    return Result;
                }

            }
            else if (!local.isManure)
            {
                // fertilizer
                var crop1 = SnapPlus.GetLookup.Data.getA2809Crop(inputs.theCropYear.CropName, inputs.theCropYear.CropYear, 1);
                var crop2 = SnapPlus.GetLookup.Data.getA2809Crop(inputs.theCropYear.CropName, inputs.theCropYear.CropYear, 2);
                var hasCorn = Parsers.Data.IsCorn(crop1) || Parsers.Data.IsCorn(crop2);
                // The fall case needs any N on a fall seeded crop with season code 0. The corn
                // case needs a corn A2809 crop in either position, incorporation code 2 and season
                // code 2.
                var hasFallApp = (local.fertSources.N > 0 && Lists.Data.GetSeasonCode(local.appSeason).Equals(0) && SnapPlus.GetLookup.Data.isFallSeededCrop(inputs.theCropYear.CropName));
                var hasCornApp = (hasCorn && local.incorp.Equals(2) && Lists.Data.GetSeasonCode(local.appSeason).Equals(2));

                // A temporary fertilizer application covering 100 percent of the field, with
                // applied rate equal to the entered rate, is run through calcFertilizerCredit to
                // get its N.
                var tempFertApp = new FertilizerApps()
                {
                    Rate = local.appRate,
                    sourceID = local.fertSources.ID,
                    CropYear = inputs.theCropYear.CropYear,
                    Season = local.appSeason,
                    PercentOfField = 100,
                };
                tempFertApp.AppliedRate = tempFertApp.Rate;
                var noCredit = calcFertilizerCredit(16, tempFertApp);
                // Math.Round without a mode rounds halves to even. So 20.5 lb N rounds to 20 and
                // keeps the corn case, while 20.6 rounds to 21 and drops it.
                if (Math.Round(noCredit.N) > 20)
                {
                    // 01/06/2019 Added test to see if N applications afre too high. If any app is over 20 lb of N shouldn't check for incorporated application
                    hasCornApp = false;
                }

                // if any test/fail criteria exist, check...
                fieldProblems = checkNonWinterFertilizerApps2015(inputs.Field, inputs.MapRestrictions, local.isCafo, local.kOnly, hasFallApp, hasCornApp, inputs.theCropYear.CropYear, fieldRestrictions, local.appSeason, fieldProblems);
            }

            return Result;
        }//isConduitsToGroundWaterProblem

        bool isWinterAppRestrictionProblem(ComplianceInputParams inputs,
                                           TProblemsWithApplications local,
                                           ref AbstractSnapPlusModel.FieldRestrictionProblems fieldProblems)
        {
            bool Result = false;
            // Only winter manure is checked. Grazing skips the detailed winter helper, the
            // pre-2018 slope test, and the local prohibition and CAFO tests. It still gets the
            // practice mask guidance and the 7000 liquid rate test.
            if (local.isWinterApp && local.isManure)
            {
                var fieldRestrictions = inputs.FieldRestrictions;

                string local_msg = "";
                bool doWinterChecks = !local.isGrazing;
                // Key 4 of the crop year's winter spreading practices mask sets 590 guidance key
                // 2048 without adding an application problem.
                if (SnapMath.isMaskKeySet(inputs.theCropYear.WinterManureSpreadingPracticesMask, 4))
                {
                    fieldProblems.Guidance590Mask = SnapMath.SetMaskKey(fieldProblems.Guidance590Mask, 2048, true, ref local_msg);
                }
                if (doWinterChecks)
                {
                    // The winter helper receives the current problems by value and returns the
                    // updated set, which replaces fieldProblems.
                    fieldProblems = checkWinterAppsRestrictions2015(inputs.NutSources, inputs.ManureApps, inputs.theCropYear, inputs.prevCropYear, inputs.Field, inputs.FieldPlans, local.isCafo, fieldRestrictions, local.nutSources, local.fertSources, local.appType, local.appTypeN, local.appTypeP2O5, fieldProblems);
                }

                // 03/12/2018
                if (inputs.theCropYear.CropYear < 2018)
                {
                    if (doWinterChecks && fieldRestrictions.WinterSlope)
                    {
                        // Because && binds before ||, the slope flag is set when Contour is below
                        // 1, when Contour is 1 or more and slope is 9 or less, or when slope
                        // exceeds 12. Example: Contour 1 with slope 10 is not flagged, but Contour
                        // 0 with slope 5 is.
                        if (inputs.FieldPlans.Contour < 1 || inputs.FieldPlans.Contour >= 1 && inputs.Field.Slope <= 9 || inputs.Field.Slope > 12)
                        {
                            if (inputs.theCropYear.CropYear < 2018)
                            {
                                fieldProblems.WinterSlopeOver9or12 = true;
                                fieldProblems.HasAppProblems |= setRestrictionProblem(local.nutSources, local.fertSources, local.appType, local.appTypeN, local.appTypeP2O5);
                            }
                        }
                    }
                }

                // performanceStandardsProblem gathers several winter findings, so
                // setRestrictionProblem is called at most once per application. A liquid rate
                // above 7000 counts even for grazing.
                bool performanceStandardsProblem = false;
                if (!local.isSolid && local.appRate > 7000)
                {

                    performanceStandardsProblem = true;
                    fieldProblems.WinterLiquidManureRateOver7000 = true;
                }

                if (doWinterChecks)
                {
                    if (fieldRestrictions.LocalProhibition)
                    {
                        performanceStandardsProblem = true;
                        fieldProblems.LocalWinterProhibition = true;
                    }
                    if (local.isCafo)
                    {
                        if ((fieldRestrictions.SWQMA || fieldRestrictions.CafoSWQMA))
                        {
                            performanceStandardsProblem = true;
                            fieldProblems.WinterSWQMA = true;
                        }
                        // Every non-grazed CAFO winter application sets HasCafoWinterManureApp.
                        // HasCafoWinterSolidManureApp is overwritten with this application's solid
                        // flag, so the last application checked decides its value.
                        fieldProblems.HasCafoWinterManureApp = true;
                        fieldProblems.HasCafoWinterSolidManureApp = local.isSolid;
                        // Non-solid CAFO manure under 12 percent dry matter is a problem. It also
                        // calls SetMaskKey with false on 590 guidance key 2048, the key that the
                        // practice mask and Well200 checks set with true.
                        if (local.nutSources.DM < 12 && !local.nutSources.IsSolid)
                        {
                            performanceStandardsProblem = true;
                            fieldProblems.WCSNoLiquidManureApplied = true;
                            string liquid_msg = "";
                            fieldProblems.Guidance590Mask = SnapMath.SetMaskKey(fieldProblems.Guidance590Mask, 2048, false, ref liquid_msg);

                        }
                        else if (local.nutSources.IsSolid)
                        {
                            // For solid manure, the outcome of the solid check is combined with any
                            // flag set earlier by LocalProhibition or SWQMA.
                            performanceStandardsProblem |= checkCafoWinterSolidManure(inputs, local.nutSources, ref fieldProblems);
                        }
                    }
                }

                if (performanceStandardsProblem)
                {
                    fieldProblems.HasAppProblems |= setRestrictionProblem(local.nutSources, local.fertSources, local.appType, local.appTypeN, local.appTypeP2O5);
                }
            }

            return Result;

        }//isWinterAppRestrictionProblem

        bool isSWQMAUnincorpProblem(ComplianceInputParams inputs,
                                    TProblemsWithApplications local,
                                    ref AbstractSnapPlusModel.FieldRestrictionProblems fieldProblems)
        {
            bool Result = false;

            // Grazing skips the SWQMA manure restriction lookup, which leaves the flag false for
            // both the rate and strategy checks. The order matters: the liquid rate check may set
            // ExcessSWQMARate, which the strategy check reads for CAFO handling.
            // getRunoffManagementInSWQMA runs last and replaces fieldProblems with its result.
            bool checkSWQMANonWinterUnincorp = false;
            if (!local.isGrazing)
            {
                checkSWQMANonWinterUnincorp = checkIsSWQMAManureRestriction(inputs, local.appSeason, local.incorp, inputs.isLongTermNoTill);
            }

            isSWQMALiquidRateProblem(inputs, local, checkSWQMANonWinterUnincorp, ref fieldProblems);
            isSWQMAStrategyProblem(inputs, local, checkSWQMANonWinterUnincorp, ref fieldProblems);

            fieldProblems = getRunoffManagementInSWQMA(inputs, local, fieldProblems);

            return Result;
        }//isSWQMAUnincorpProblem

        // 08/24/2020 check if unincorp apps exceed SWQMA rate limits
        bool isSWQMALiquidRateProblem(ComplianceInputParams inputs,
                                   TProblemsWithApplications local,
                                   bool checkSWQMANonWinterUnincorp,
                                  ref AbstractSnapPlusModel.FieldRestrictionProblems fieldProblems)
        {
            bool Result = false;
            // ExcessSWQMARate makes the rate check once per field: after one application exceeds
            // the limit, later ones are not tested.
            if (local.isManure && local.isSWQMA && !fieldProblems.ExcessSWQMARate)
            {
                // Liquid manure under the SWQMA restriction is compared with a maximum looked up
                // from farm, field, inputs.resultsR2, year and season. Rotational limits are
                // ignored when the field is not in rotation, and a negative maximum counts as
                // exceeded at any rate. Example: a maximum of 5000 and a rate of 6000 record 6000
                // and 5000 and set ExcessSWQMARate.
                if (!local.isSolid & checkSWQMANonWinterUnincorp)
                {
                    bool exceedsSWQMAAppLimit = false;
                    bool ignoreRotationalConstraint = !inputs.inRotation;
                    int season = Lists.Data.GetSeasonCode(local.appSeason);
                    double maxRateSWQMA = SnapPlus.GetData.Data.getMaxSurfaceLiquidManureRateInSWQMA(inputs.Farm, inputs.Field, inputs.resultsR2, inputs.theCropYear.CropYear, season, false, inputs.isLongTermNoTill, ignoreRotationalConstraint);
                    if (maxRateSWQMA < 0)
                    {
                        exceedsSWQMAAppLimit = true;
                        fieldProblems.WinterAppRate = local.appRate;
                        fieldProblems.WinterMaxRate = maxRateSWQMA;
                        fieldProblems.ExcessSWQMARate = true;
                        fieldProblems.HasAppProblems |= setRestrictionProblem(local.nutSources, local.fertSources, local.appType, local.appTypeN, local.appTypeP2O5);
                    }
                    else if (local.appRate > maxRateSWQMA)
                    {
                        exceedsSWQMAAppLimit = true;
                        fieldProblems.WinterAppRate = local.appRate;
                        fieldProblems.WinterMaxRate = maxRateSWQMA;
                        fieldProblems.ExcessSWQMARate = true;
                        fieldProblems.HasAppProblems |= setRestrictionProblem(local.nutSources, local.fertSources, local.appType, local.appTypeN, local.appTypeP2O5);
                    }

                    if (exceedsSWQMAAppLimit == true)
                    {
                        // Message code 5 with key LIQUID is looked up and appended to the CAFO
                        // details for CAFOs, or to the general details otherwise.
                        int strategyProblemMessageCode = 5; // LIQUID
                        string strategyCompareKey = "LIQUID";
                        string strategyProblemMessage = Lists.Data.GetStrategyProblemMessage(strategyProblemMessageCode, strategyCompareKey);

                        if (local.isCafo)
                        {
                            fieldProblems.CafoDetails += strategyProblemMessage;
                        }
                        else
                        {
                            fieldProblems.Details += strategyProblemMessage;
                        }
                        Result = true;
                    }
                }
                else if (local.incorp.Equals(0))
                {// 12/21/2020 no rotational restrictions on 2009 Building Strategies standard.
                    // Reached when the manure is solid or the SWQMA restriction did not apply, and
                    // only for incorporation code 0, where a fixed 12000 cap applies. Example: a
                    // rate of 13000 is flagged with a maximum of 12000, while 12000 itself is not.
                    // This branch sets ExcessSWQMAorTileRate rather than ExcessSWQMARate, so it
                    // can fire for several applications.
                    double maxLmForFarmer = 12000; // limit imposesd by farmer....
                    if (local.appRate > maxLmForFarmer)
                    {
                        fieldProblems.WinterAppRate = local.appRate;
                        fieldProblems.WinterMaxRate = maxLmForFarmer;
                        fieldProblems.ExcessSWQMAorTileRate = true;
                        fieldProblems.HasAppProblems |= setRestrictionProblem(local.nutSources, local.fertSources, local.appType, local.appTypeN, local.appTypeP2O5);
                        Result = true;
                    }
                }
            }

            return Result;
        }//isSWQMALiquidRateProblem

        // 08/24/2020   extracted from isSWQMAUnincorpProblem
        bool isSWQMAStrategyProblem(ComplianceInputParams inputs,
                                   TProblemsWithApplications local,
                                   bool checkSWQMANonWinterUnincorp,
                                  ref AbstractSnapPlusModel.FieldRestrictionProblems fieldProblems)
        {
            bool Result = false;
            // The conservation flag is set on local from contour code 2 or a filter strip, and it
            // is later ORed with the cover result.
            local.hasConservation = inputs.FieldPlans.Contour.Equals(2) || inputs.FieldPlans.FilterStrip > 0;
            var rotationStartYearWC = inputs.CropYears[0].CropYear;

            // The strategy checks run only while NoRunoffManagementSWQMA is unset, and only for
            // SWQMA applications that are under the restriction, in rotation and not kOnly.
            if (!fieldProblems.NoRunoffManagementSWQMA && local.isSWQMA && checkSWQMANonWinterUnincorp && inputs.inRotation && !local.kOnly)
            {
                string local_msg = "";
                var resultsR2 = inputs.resultsR2;
                var lastCropYear = inputs.prevCropYear;
                bool lastCropWasFallCover = SnapPlus.GetLookup.Data.isFallCoverCrop(lastCropYear.CropName);
                // get cover mask from compliance's model
                double d1 = 0, d2 = 0;
                bool d3 = false;
                // getSeasonCover fills d1, d2 and d3 by ref. Only d3 is read afterwards, both as a
                // conservation signal and as the gate for the residue branch.
                bool coverIsMultiCrop = getSeasonCover(local.appSeason, ref d1, ref d2, ref d3);
                bool theCropIsCoveredWithHighResidue = inputs.hasPractices;
                local.hasConservation |= d3;

                // A fall cover crop last year, or a fall seeded crop this year, sets d3 and ends
                // the strategy checks for this application with no problem.
                if (lastCropWasFallCover || inputs.isFallSeeded)
                {
                    d3 = true;
                }
                else if (!coverIsMultiCrop)
                {
                    // Without a multi-crop cover, Cover is set to -9999 even when conservation
                    // exists. Without conservation, the field is also marked as lacking runoff
                    // management. The Calculate Erosion prompt, worded for CAFO or non-CAFO, is
                    // then added to Details only if it is not already there.
                    fieldProblems.Cover = -9999;
                    if (!local.hasConservation)
                    {
                        fieldProblems.NoRunoffManagementSWQMA = true;
                        fieldProblems.Cover = -9999; // -9999 means need to calculateErosion(); to get results
                        if (!fieldProblems.Details.Contains("Calculate Erosion"))
                        {
                            if (local.isCafo)
                            {
                                fieldProblems.Details += "This field has conditions that require running the RUSLE2 erosion model to determine if one or more of the applications on this field follow the 590 standard and NR243. Click \"Calculate Erosion\" to update models.\r\n";
                            }
                            else
                            {
                                fieldProblems.Details += "This field has conditions that require running the RUSLE2 erosion model to determine if one or more of the applications on this field follow the 590 standard. Click \"Calculate Erosion\" to update models.\r\n";
                            }
                        }
                        Result = true;
                    }
                }
                else if (!d3 && !local.hasConservation)
                {
                    // For a CAFO with no excess SWQMA rate and not in long-term no-till, the peak
                    // rate routine applies unless the farm's SWQMA spreading strategy mask has key
                    // 4. In that case the INJECT_ONLY message (code 7) is added once to
                    // CafoDetails. Non-CAFO fields and the other CAFO cases keep
                    // usesPeakRateRoutine false and take the residue check below.
                    bool usesPeakRateRoutine = local.isCafo && !fieldProblems.ExcessSWQMARate && !inputs.isLongTermNoTill;
                    if (local.isCafo && !fieldProblems.ExcessSWQMARate && !inputs.isLongTermNoTill)
                    {
                        usesPeakRateRoutine = !SnapMath.isMaskKeySet(inputs.Farm.SWQMASpreadingStrategyMask, 4);
                        if(usesPeakRateRoutine)
                        {
                            int strategyProblemMessageCode = 7;
                            string strategyCompareKey = "INJECT_ONLY";
                            string strategyProblemMessage = Lists.Data.GetStrategyProblemMessage(strategyProblemMessageCode, strategyCompareKey);
                            if (!fieldProblems.CafoDetails.Contains(strategyProblemMessage))
                            {
                                fieldProblems.CafoDetails += strategyProblemMessage + "\r\n";
                            }
                            Result = true;
                        }
                       
                    }// end of CAFO
                    if (!usesPeakRateRoutine)
                    {
                        // Spring or summer applications on a crop with high residue practices
                        // clear the no-runoff flag; every other case sets it and reports a
                        // problem. Spring or summer without residue also sets 590 guidance key
                        // 1024, or 2097152 for long-term no-till, and records the no-till state.
                        if (local.isSpringOrSummerApp && theCropIsCoveredWithHighResidue)
                        {
                            fieldProblems.NoRunoffManagementSWQMA = false;
                        }
                        else
                        {
                            fieldProblems.NoRunoffManagementSWQMA = true;
                            Result = true;
                        }

                        // Check standards 
                        if (local.isSpringOrSummerApp && !theCropIsCoveredWithHighResidue)
                        {
                            if (local.isManure || local.isSolid)
                            {
                                int performanceStandardMask = 1024;
                                if (inputs.isLongTermNoTill)
                                {
                                    performanceStandardMask = 2097152;
                                }
                                fieldProblems.Guidance590Mask = SnapMath.SetMaskKey(fieldProblems.Guidance590Mask, performanceStandardMask, true, ref local_msg);
                                fieldProblems.StrategyUnicorpLongTermNoTill = inputs.isLongTermNoTill;
                                Result = true;
                            }

                        }

                    }// end !usesPeakRateRoutine


                }

            }// end performs checks on fields in SWQMA 
            return Result;
        }//isSWQMAStrategyProblem

        bool isCafoSoilTestPProblem(ComplianceInputParams inputs,
                                    TProblemsWithApplications local,
                                    ref AbstractSnapPlusModel.FieldRestrictionProblems fieldProblems)
        {
            bool Result = false;
            // Only non-grazed CAFO manure is tested. An average soil test P over 200 is flagged. A
            // value over 100 is flagged only when this crop year lies in the field plan's
            // rotation, from StartYear to StartYear plus RotationLength minus 1; for example, 2020
            // with length 4 covers 2020 to 2023.
            if (local.isCafo && local.isManure && !local.isGrazing)
            {
                int start = inputs.FieldPlans.StartYear;
                int end = inputs.FieldPlans.StartYear + inputs.FieldPlans.RotationLength - 1;
                var soilTextData = inputs.SoilTest;
                if (soilTextData.AvgP > 200)
                {
                    fieldProblems.IsSoilTstGT200ppm = true;
                    Result = true;
                }
                else if (soilTextData.AvgP > 100 && start <= inputs.theCropYear.CropYear && inputs.theCropYear.CropYear <= end)
                {
                    // Exemption from the 100 to 200 flag needs all three conditions. The crop year
                    // must fall in the P balance rotation window, and the P2O5 balance must be at
                    // or below minus the balance target. Average PI must also round away from zero
                    // to 6 or less: 6.4 passes, and 6.5 rounds to 7 and fails. Example: a balance
                    // of -30 with a target of 25 meets the second test.
                    if (inputs.FieldPlans.PBalStartYear <= inputs.theCropYear.CropYear && inputs.theCropYear.CropYear <= (inputs.FieldPlans.PBalStartYear + inputs.FieldPlans.PBalRotationLength - 1)
                        && inputs.FieldPlans.BalP2O5 <= -inputs.FieldPlans.BalTargetP2O5// This condition may not be true involving made up years...
                        && Math.Round(inputs.FieldPlans.AvgPI, MidpointRounding.AwayFromZero) <= 6)
                    {
                        // continue
                    }
                    else
                    {
                        fieldProblems.IsSoilTest100To200ppm = true;
                        Result = true;
                    }
                }
            }

            return Result;

        }//isCafoSoilTestPProblem

    }
}

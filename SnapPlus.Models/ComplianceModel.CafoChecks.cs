/*
 * Checks a field plan against CAFO manure rules and records what it finds in the
 * FieldRestrictionProblems passed by reference. One check picks a winter solid-manure flag from
 * the nutrient source's dry matter, the field slope, tillage and contour/strip status. Another
 * recomputes the Silurian-depth bits on the CAFO problem and warning masks for liquid manure
 * applications, and appends one message per problem bit to CafoDetails. A helper tests whether a
 * year falls outside a P-balance rotation window.
 */
using SnapPlus.Abstract;
using SnapPlus.DejaDAL;
using SnapPlus.Logging;
using SnapPlus.Utility;
using System;
using System.Collections.Generic;
using System.Linq;

namespace SnapPlus.Models
{
    public partial class ComplianceModel : SnapPlusModel<ComplianceInputParams, ComplianceResultParams>
    {
        #region Private Methods

        /// <summary>
        /// Sets at most one winter solid-manure flag and returns true when it does. The branches
        /// are tested in order and only the first match fires, so DM 15 on a 10% slope with poor
        /// tillage gets only the slope-over-9 flag. Flags already set on fieldProblems are never
        /// cleared here.
        /// </summary>
        private bool checkCafoWinterSolidManureSlope(ComplianceInputParams input, NutrientSources nutSources, ref AbstractSnapPlusModel.FieldRestrictionProblems fieldProblems)
        {
            bool rtn = false;
            // A null source, or one with an empty ID, returns false and leaves fieldProblems
            // untouched.
            if (nutSources == null || nutSources.ID.Equals(Guid.Empty))
            {
                return rtn;
            }
            else
            {
                // FieldPlans takes precedence and the active plan is the fallback; when both are
                // null no check runs.
                FieldPlans plans = input.FieldPlans == null ? input.FieldActivePlan : input.FieldPlans;
                if (plans == null)
                {
                    return rtn;
                }
                Fields field = input.Field;
                FieldRestrictions fRestrictions = input.FieldRestrictions;
                // Requires at least one crop year, and only the first one drives the tillage test.
                CropYears cropYr = input.CropYears[0];
                // Note the exact thresholds: the first test is 12 or more, the second is over 20
                // and the third is under 20. DM of exactly 20 meets neither of the last two, so DM
                // 20 on a 7% slope with good tillage sets no flag.
                bool hasMnAvailableDMGT12 = nutSources.DM >= 12;
                bool hasMnAvailableDMGT20 = nutSources.DM > 20;
                bool hasMnAvailableDMLT20 = nutSources.DM < 20;

                bool isContourStripField = checkContourFilterArea(plans, 1);

                // Long-term no-till counts as acceptable tillage; otherwise the tillage
                // abbreviation must be one of the four listed codes.
                bool isTillageOK = GetData.Data.isLongTermNoTill(cropYr);
                if (!isTillageOK)
                {
                    string tillage = GetLookup.Data.getCropData_TillageAbbr(cropYr.Tillage);
                    isTillageOK = tillage.Equals("FCD") || tillage.Equals("FCND") || tillage.Equals("FP") || tillage.Equals("None");
                }
                // The slope bands overlap at 6. With DM 25, slope 6 and poor tillage, the 2–6
                // branch fires first and sets WCSNoManureAppliedSlopeGT2, not the 6–9 flag.
                bool isSlopeGTE6LTE9 = field.Slope >= 6 && field.Slope <= 9;
                bool isSlopeLTE2 = field.Slope <= 2;
                bool isSlopeGT2LTE6 = field.Slope > 2 && field.Slope <= 6;
                bool isSlopeGT9 = field.Slope > 9;

                if (hasMnAvailableDMGT12 && isSlopeGT9)
                {
                    // Above 9% slope, DM of 12 or more is flagged whatever the tillage.
                    fieldProblems.WCSNoSolidManureAppliedSlopeGT9 = true;
                    rtn = true;
                }
                else if (hasMnAvailableDMGT12 && isSlopeLTE2 && !isTillageOK)
                {
                    fieldProblems.WCSNoManureAppliedTillage = true;
                    rtn = true;
                }
                else if (hasMnAvailableDMGT12 && isSlopeGT2LTE6 && !isTillageOK)
                {
                    fieldProblems.WCSNoManureAppliedSlopeGT2 = true;
                    rtn = true;
                }
                else if (hasMnAvailableDMGT20 && isSlopeGTE6LTE9 && !isTillageOK)
                {
                    fieldProblems.WCSNoManureAppliedSlopeGT6 = true;
                    rtn = true;
                }
                else
                {
                    // For DM 12+ on 2–6% slopes, reaching here means tillage is acceptable, since
                    // the earlier branch catches poor tillage. The test therefore reduces to the
                    // field not being contour/strip. The same reasoning holds for DM over 20 on
                    // slopes above 6 up to 9.
                    if (hasMnAvailableDMGT12 && isSlopeGT2LTE6 && (!isContourStripField || !isTillageOK))
                    {
                        fieldProblems.WCSNoManureAppliedSlopeGT2NoContour = true;
                        rtn = true;
                    }
                    else if (hasMnAvailableDMGT20 && isSlopeGTE6LTE9 && (!isContourStripField || !isTillageOK))
                    {
                        fieldProblems.WCSNoManureAppliedSlopeGT6NoContour = true;
                        rtn = true;
                    }
                    else if (hasMnAvailableDMLT20 && isSlopeGTE6LTE9)
                    {
                        // Any DM under 20, including under 12, on a 6–9% slope lands here when
                        // nothing earlier matched.
                        fieldProblems.WCSNoSolidManureDMLT20 = true;
                        rtn = true;
                    }
                }
            }
            return rtn;
        }

        /// <summary>
        /// Liquid manure only. Returns true unless an exception is caught, so the result reports
        /// whether the check ran, not whether a problem was found.
        /// </summary>
        private bool checkCafoSilurianLT20Feet(ComplianceInputParams input, ref AbstractSnapPlusModel.FieldRestrictionProblems fieldProblem)
        {
            bool rtn = true;
            string message = "";
            int warningOrProblem = 0;
            // The three problem bits and the one warning bit are cleared first, so a result from
            // an earlier call on the same fieldProblem does not survive.
            fieldProblem.ProblemsCafoMask = SnapMath.SetMaskKey(fieldProblem.ProblemsCafoMask, (int)RestrictionMaskCafoType.LT20FeetToSilurianUnincorp, false, ref message);
            fieldProblem.ProblemsCafoMask = SnapMath.SetMaskKey(fieldProblem.ProblemsCafoMask, (int)RestrictionMaskCafoType.LT20FeetToSilurianPretillage, false, ref message);
            fieldProblem.ProblemsCafoMask = SnapMath.SetMaskKey(fieldProblem.ProblemsCafoMask, (int)RestrictionMaskCafoType.LT20FeetToSilurianNotConsistant, false, ref message);
            fieldProblem.WarningsCafoMask = SnapMath.SetMaskKey(fieldProblem.WarningsCafoMask, (int)RestrictionMaskCafoType.LT20FeetToSilurianPretillageSoon, false, ref message);
            try
            {
                if (input.CropYears.Count == 0)
                {
                    return rtn;
                }
                else
                {
                    CropYears lastCrop = input.CropYears[0];

                    // This runs before the CAFO and year gate, so it runs for every non-empty crop
                    // list.
                    GetData.Data.UpdatePreTillageMasks(lastCrop);

                    // For non-CAFO plans or years before 2020, every warning bit is zeroed, not
                    // only the Silurian one. Problem bits other than the three cleared above stay.
                    if (!input.isCAFO || lastCrop.CropYear < 2020)
                    {
                        fieldProblem.WarningsCafoMask = 0;
                        return rtn;
                    }

                    //if Silurian doesnt apply to field return true
                    if (!GetData.Data.isSilurianRestriction(input.FieldRestrictions))
                    {
                        // The isMaskKeySet guard keeps the subtraction from running on a mask that
                        // lacks bit 2048, which would disturb other bits.
                        if (SnapMath.isMaskKeySet(input.FieldRestrictions.RestrictionMaskCafo, 2048).Equals(true))
                        {
                            input.FieldRestrictions.RestrictionMaskCafo -= 2048;
                        }
                    }
                    else
                    {
                        // With no non-solid applications the method returns true with the Silurian
                        // bits left cleared.
                        List<NutrientApps> manureApps = input.ManureApps.FindAll(f => f.IsSolid.Equals(false));
                        if (manureApps.Count.Equals(0))
                        {
                            return rtn;
                        }

                        // Each flag is one bit of SpreadingPracticesMask. For example, a mask of
                        // 130 holds 128 and 2, so fall priority and plant-using-manure are both
                        // true.
                        bool isPlantUsingManureSelected = SnapMath.isMaskKeySet(lastCrop.SpreadingPracticesMask, 2);
                        bool isWinterPrioritySelected = SnapMath.isMaskKeySet(lastCrop.SpreadingPracticesMask, 64);
                        bool isFallPrioritySelected = SnapMath.isMaskKeySet(lastCrop.SpreadingPracticesMask, 128);
                        bool isSummerPrioritySelected = SnapMath.isMaskKeySet(lastCrop.SpreadingPracticesMask, 256);
                        List<NutrientApps> manAppsUnincor = manureApps.FindAll(f => f.Incorp.Equals(0));

                        // Long-term no-till skips the unincorporated test entirely.
                        if (!input.isLongTermNoTill)
                        {
                            // Fall priority excuses every application, summer priority excuses
                            // season code 3 and winter priority excuses season code 2. The first
                            // application not excused sets the Unincorp bit and ends the loop.
                            foreach (NutrientApps nApp in manAppsUnincor)
                            {
                                if (isPlantUsingManureSelected || nApp.Incorp == 0)
                                {
                                    if (isFallPrioritySelected)
                                    {
                                        continue;
                                    }
                                    else if (isSummerPrioritySelected && nApp.SeasonCode.Equals(3))
                                    {
                                        continue;
                                    }
                                    else if (isWinterPrioritySelected && nApp.SeasonCode.Equals(2))
                                    {
                                        continue;
                                    }
                                }
                                fieldProblem.ProblemsCafoMask = SnapMath.SetMaskKey(fieldProblem.ProblemsCafoMask, (int)RestrictionMaskCafoType.LT20FeetToSilurianUnincorp, true, ref message);
                                break;
                            }
                        }

                        List<NutrientApps> manAppsIncor = manureApps.FindAll(f => f.Incorp != 0);
                        if (manAppsIncor.Count > 0)
                        {
                            // Without bit 1 in the spreading practices, any incorporated
                            // application is a Pretillage problem.
                            if (!SnapMath.isMaskKeySet(lastCrop.SpreadingPracticesMask, 1))
                            {
                                warningOrProblem = (int)RestrictionMaskCafoType.LT20FeetToSilurianPretillage;
                                fieldProblem.ProblemsCafoMask = SnapMath.SetMaskKey(fieldProblem.ProblemsCafoMask, warningOrProblem, true, ref message);
                            }
                            else
                            {
                                // A no-till or strip-till tillage (matched case-insensitively)
                                // gives NotConsistant. So does any incorporated application whose
                                // season fails isPreTillageValid. When neither occurs, only the
                                // PretillageSoon warning is set.
                                if (GetLookup.Data.isTillageNoTill(lastCrop.Tillage) || lastCrop.Tillage.StartsWith("Strip till", StringComparison.OrdinalIgnoreCase))
                                {
                                    warningOrProblem = (int)RestrictionMaskCafoType.LT20FeetToSilurianNotConsistant;
                                }
                                else
                                {
                                    foreach (NutrientApps manApp in manAppsIncor)
                                    {
                                        if (!isPreTillageValid(lastCrop, manApp.Season))
                                        {
                                            warningOrProblem = (int)RestrictionMaskCafoType.LT20FeetToSilurianNotConsistant;
                                            break;
                                        }
                                    }
                                }
                                // warningOrProblem is still 0 here only when no NotConsistant case
                                // was found on this path.
                                if (warningOrProblem > 0)
                                {
                                    fieldProblem.ProblemsCafoMask = SnapMath.SetMaskKey(fieldProblem.ProblemsCafoMask, warningOrProblem, true, ref message);
                                }
                                else
                                {
                                    fieldProblem.WarningsCafoMask = SnapMath.SetMaskKey(fieldProblem.WarningsCafoMask, (int)RestrictionMaskCafoType.LT20FeetToSilurianPretillageSoon, true, ref message);
                                }
                            }
                        }

                        // Any nonzero problem bit, including bits set elsewhere, enters this
                        // block. Each of the three Silurian bits then adds its own message.
                        if (!fieldProblem.ProblemsCafoMask.Equals(0))
                        {
                            {
                                warningOrProblem = (int)RestrictionMaskCafoType.LT20FeetToSilurianUnincorp;
                                String errorMsg = "COMPLIANCE_MASK_CAFO_LT_20FT_TO_SILURIAN_UNINCORPORATED";

                                if (SnapMath.isMaskKeySet(fieldProblem.ProblemsCafoMask, warningOrProblem))
                                {
                                    message = Utility.Lists.Data.GetComplianceMessage(warningOrProblem, errorMsg).Replace("..", ". ");
                                    // The Contains test keeps the same message from being appended
                                    // twice when the check reruns on one fieldProblem.
                                    if (!fieldProblem.CafoDetails.Contains(message))
                                    {
                                        fieldProblem.CafoDetails += "\r\n" + message;
                                    }
                                }
                                warningOrProblem = (int)RestrictionMaskCafoType.LT20FeetToSilurianPretillage;
                                errorMsg = "COMPLIANCE_MASK_CAFO_LT_20FT_TO_SILURIAN_SELECT_PRETILLAGE";

                                if (SnapMath.isMaskKeySet(fieldProblem.ProblemsCafoMask, warningOrProblem))
                                {
                                    message = Utility.Lists.Data.GetComplianceMessage(warningOrProblem, errorMsg).Replace("..", ". ");
                                    if (!fieldProblem.CafoDetails.Contains(message))
                                    {
                                        fieldProblem.CafoDetails += "\r\n" + message;
                                    }
                                }
                                warningOrProblem = (int)RestrictionMaskCafoType.LT20FeetToSilurianNotConsistant;
                                errorMsg = "COMPLIANCE_MASK_CAFO_LT_20FT_TO_SILURIAN_NOT_CONSISTENT";

                                if (SnapMath.isMaskKeySet(fieldProblem.ProblemsCafoMask, warningOrProblem))
                                {
                                    message = Utility.Lists.Data.GetComplianceMessage(warningOrProblem, errorMsg).Replace("..", ". ");
                                    if (!fieldProblem.CafoDetails.Contains(message))
                                    {
                                        fieldProblem.CafoDetails += "\r\n" + message;
                                    }
                                }

                                // Trim drops the leading CRLF left by the first append, and a
                                // single trailing CRLF is then added back.
                                fieldProblem.CafoDetails = fieldProblem.CafoDetails.Trim();
                                fieldProblem.CafoDetails += "\r\n";
                                // OR adds CAFORestricted and keeps any application problem flags
                                // already set.
                                fieldProblem.HasAppProblems |= NutrientAppType.CAFORestricted;
                            }
                        }
                    }
                }
            }
            catch (Exception e)
            {
                // The error is logged and false returned; any mask bits set before the exception
                // remain.
                Syslog.Log.WriteEntry(e.Message, this.className + "checkCafoSilurianLT20Feet()", Syslog.Log.Error);
                rtn = false;
            }
            return rtn;

        }

        /// <summary>
        /// Returns true when cropYear lies outside the inclusive window from pBalStartYear to
        /// pBalStartYear plus length minus 1, or when the length is not positive. With start 2021
        /// and length 4 the window is 2021–2024, so 2025 is outside and 2023 is inside.
        /// </summary>
        private bool isYearOutsideCafoPRotation(int cropYear, int pBalStartYear, int pBalRotationLength)
        {
            int balEndYear = pBalStartYear + (pBalRotationLength - 1);
            if (cropYear < pBalStartYear)
            {
                return true;
            }
            if (pBalRotationLength <= 0)
            {
                return true;
            }
            if (cropYear < pBalStartYear)
            {
                return false;
            }
            if (cropYear > balEndYear)
            {
                return true;
            }
            return false;
        }

        #endregion
    }
}

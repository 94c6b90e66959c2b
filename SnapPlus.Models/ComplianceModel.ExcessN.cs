/*
 * Partial ComplianceModel methods that decide whether a field's nitrogen applications exceed what
 * its crops and soil restrictions allow, and record the finding in an excessN passed by ref. Each
 * check reads ComplianceInputParams and precomputed totals (TFertAppInfo, TManureExcessInfo) and
 * compares applied N credits with crop allowables, N recommendations and restriction limits. On
 * failure a check raises excess.Level to unallowedProblem, keeps the largest overage in
 * excess.Value and ORs fertilizer or manure bits into excess.problemMask. All checks write into
 * the same excessN, so call order matters: getFertilizerExcessN_OnP_Soils does nothing once
 * excess.Value is positive, and getFallManureExcessN can wipe Problems and problemMask.
 * ValidateRotationalData gates on the rotation settings, and InitializeAppInfo totals fertilizer
 * credits.
 */
using SnapPlus.Abstract;
using SnapPlus.DejaDAL;
using SnapPlus.Utility;
using System;
using System.Collections.Generic;
using System.Linq;
using static SnapPlus.Models.AbstractSnapPlusModel;

namespace SnapPlus.Models
{
    using static SnapPlus.GetLookup;
    public partial class ComplianceModel : SnapPlusModel<ComplianceInputParams, ComplianceResultParams>
    {
        /// <summary>
        /// Flags spring or summer fertilizer N that is neither split nor under half the N need on
        /// fields whose N restriction contains "P". Returns true and appends its message only when
        /// it sets the FertApp bit; totalNeedsP2O5 and totalNeedsK2O are not read.
        /// </summary>
        private bool getFertilizerExcessN_OnP_Soils(double totalNeedsN, double totalNeedsP2O5, double totalNeedsK2O, ComplianceInputParams inputs, FieldRestrictions fldRestrictions, ref excessN excess)
        {
            bool rVal = false;
            bool ok2do = true;
            // Any of these ends the check with false: no fertilizer applications, no positive N
            // need, no crop years, an excess value already recorded by an earlier check, or an N
            // restriction string without "P".
            if (inputs.FertApps.Count == 0 || totalNeedsN <= 0 || inputs.CropYears.Count == 0 || excess.Value > 0 || !fldRestrictions.NRestriction.Contains("P"))
                ok2do = false;
            if (!ok2do)
                return rVal;
            // Only first crop years from 2018 on are checked; earlier years and fall-seeded first
            // crops set ok2do to false and return below.
            if (inputs.CropYears[0].CropYear < 2018)
                ok2do = false;
            string tstCrop = inputs.CropYears[0].CropName;
            if (Data.isFallSeededCrop(tstCrop))
                ok2do = false;
            // At least one application with the SPRING or SUMMER season code must exist, otherwise
            // there is nothing to test.
            var sprSummerApps = inputs.FertApps.FindAll(f => f.SeasonCode.Equals(SPRING) || f.SeasonCode.Equals(SUMMER));
            if (sprSummerApps.Count == 0)
                ok2do = false;
            if (!ok2do)
                return rVal;
            // Half the total N need is the target; for example a need of 160 lb gives a target of
            // 80.
            double targetN = totalNeedsN / 2;
            double junk1 = 0, junk2 = 0, junk3 = 0, junk4 = 0, junk5 = 0, junk6 = 0;
            // The total from getTotalnfromSpringFertilizerApps minus its fifth out value (junk5)
            // is the N compared with the target; junk1 and junk2 feed the split tests below, and
            // the other out values are not read.
            double totalAppliedN = getTotalNfromSpringFertilizerApps(inputs.FertSources, inputs.FertApps, out junk1, out junk2, out junk3, out junk4, out junk5, out junk6) - junk5;
            // True when junk5 alone is over the target or the remaining applied N is under it;
            // either case passes the check.
            bool sprLessthanTarget = (junk5 > targetN || totalAppliedN < targetN);
            // Both split tests need the remaining applied N above the target and a positive junk1
            // or junk2 value respectively.
            bool splitPre4Crop = junk1 > 0 && totalAppliedN > targetN;
            bool splitPost4Crop = junk2 > 0 && totalAppliedN > targetN;
            // Fails only when all three passing conditions are false. Trace: need 160, target 80,
            // remaining 150, junk5, junk1 and junk2 all 0 gives all three false, so the problem is
            // flagged; a junk1 of 30 would make splitPre4Crop true and the field passes.
            if (!sprLessthanTarget && !splitPre4Crop & !splitPost4Crop)
            {
                excess.problemMask |= NutrientAppType.FertApp;
                rVal = true;
                string msg = "Spring or summer N fertilizer applications on this field do not meet the requirements for highly permeable soils. Use one of these: split applications, a nitrification inhibitor with ammonium forms of N, or a slow - release N fertilizer. ";
                // The message is compared trimmed but appended with its trailing space and a CRLF,
                // so a repeat call does not add it twice.
                if (!excess.Problems.Contains(msg.Trim()))
                    excess.Problems += msg + "\r\n";
            }
            return rVal;
        }

        /// <summary>
        /// Checks fall manure (plus fall fertilizer N) on N-restricted soils against the
        /// restriction limit, sets the fall-manure and nitrification problem keys, and returns a
        /// flag built from get2015WPRNRestrictions and the checks below. fallManAppsN is recomputed
        /// here and handed back to the caller through ref.
        /// </summary>
        private bool getFallManureExcessN(ComplianceInputParams inputs, List<ManureAppParamsRec> manApps, bool isNRestrictedSoil, bool manureIsLimited, double cropAllowableN1and2, double fallP2O5, double fallFertAppsN, ref double fallManAppsN, ref excessN excess)
        {
            bool rVal = false;
            if (!isNRestrictedSoil) return rVal;   // not a restricted soil, nothing to do
            // With no crop years CropYears[0] below would throw, so the method returns false
            // first.
            if (inputs.CropYears.Count <= 0) return rVal;  // this is to keep Cropinformation compliance from failing
            CropYears crop1 = inputs.CropYears[0];
            if (manApps.Count == 0) return rVal;   // no manure applications, nothing to do
            FieldPlans fldPlan = inputs.FieldPlans;
            // Fall manure for the N total comes from inputs.ManureApps by the FALL season code,
            // while the dry-matter test below uses the manApps parameter and compares the season
            // text "Fall" case-insensitively.
            List<NutrientApps> fallMan = inputs.ManureApps.FindAll(delegate (NutrientApps item) { return item.SeasonCode.Equals(FALL); });
            fallManAppsN = 0;
            foreach (NutrientApps app in fallMan)
            {
                NPKValues creds = CalcManureCredit(app);
                // Each application's N credit is rounded away from zero before summing, then the
                // sum is rounded again; for example credits of 40.5 and 30.4 add as 41 + 30 = 71.
                fallManAppsN += Math.Round(creds.N, MidpointRounding.AwayFromZero);
            }
            fallManAppsN = Math.Round(fallManAppsN, MidpointRounding.AwayFromZero);
            double Problem_FallExcessValue = 0;
            double ExcessValue = 0;
            bool PlanIsDelayed = false;
            CropYears nextCrop = inputs.CropYears.Count > 1 ? inputs.CropYears[1] : null;
            string mask = "";
            // include case where only manure is in the field in the fall
            bool hasFallIncorporatedLessThan4manure = manApps.FindAll(f => !Data.isBiosolidGroup(f.ManureType)
                                                                 && !Data.isGrazingGroup(f.ManureType)
                                                                 && f.Season.Equals("Fall", StringComparison.OrdinalIgnoreCase)
                                                                 && f.Rate > 0
                                                                 && f.PctDryMatter <= 4).Count > 0;
            string RestrictionTypes = getComplianceNRestriction(inputs.Field, inputs.FieldRestrictions, inputs.FieldSoils);
            bool NRestrictionIsApparent = false;
            bool NRestrictionIsWs = false;
            bool excessNWspecialNeeded = false;
            bool NRestrictionIsP = false;
            bool NRestrictionIsR = false;
            bool NRestrictionIs1st15mi = false; //FogBugz 219752: FAST fall manure, the presence of a 590 restriction is limiting 
            // Starting limit for combined fall N; it is passed by ref to get2015WPRNRestrictions,
            // which may change it, and is set to 0 below when there is no fall manure N.
            double noManureN590Value = 120;
            // Fills all the restriction flags, PlanIsDelayed, noManureN590Value and rVal through
            // ref; Problem_FallExcessValue is still 0 at this call.
            int NRestrictionMask = get2015WPRNRestrictions(inputs.Field, crop1, nextCrop, hasFallIncorporatedLessThan4manure, RestrictionTypes,
                                         manApps, cropAllowableN1and2, Problem_FallExcessValue, fallManAppsN, inputs.NetRecN,
                                         ref NRestrictionIsApparent, ref NRestrictionIsWs, ref NRestrictionIsP, ref NRestrictionIsR, ref NRestrictionIs1st15mi, ref noManureN590Value,
                                         ref PlanIsDelayed, ref excessNWspecialNeeded, ref rVal);
            // The rVal set by get2015WPRNRestrictions survives only when excess.Level is nonzero
            // and the plan is not delayed.
            if (((excess.Level.Equals(0) || PlanIsDelayed) & rVal) == true)
                rVal = false;
            // manureIsLimited is a by-value parameter, so the assignments in this chain only steer
            // the guidance test below. A delayed plan counts as limited only when the net N rec is
            // above 1.
            if (PlanIsDelayed && inputs.NetRecN > 1)
            {
                manureIsLimited = true; // flagging delayed manure to not have excess software trip when scenario is crop kill
            }                                  //FogBugz 242735 don't limit when the N rec is 0 or 1
            else if (fallManAppsN <= 0)
            {
                // With no fall manure N the limit drops to 0, so any fall fertilizer N becomes
                // ExcessValue.
                noManureN590Value = 0; //FogBugz 242735 - if no manure, must remove manure N limit!
            }
            else if (NRestrictionIsP && !NRestrictionIs1st15mi) //FogBugz 242735 don't let delay guidance force incorrect failing
            {
                manureIsLimited = false;
            }
            // Example: 100 lb fall manure N plus 40 lb fall fertilizer N against a limit of 120
            // gives an ExcessValue of 20; at or under the limit it stays 0.
            if (fallManAppsN + fallFertAppsN > noManureN590Value) ExcessValue = (fallManAppsN + fallFertAppsN) - noManureN590Value;
            if (rVal && !manureIsLimited)
                excess.Guidance += SnapPlus.Utility.Lists.Data.GetGuidanceMessage(17, "GUIDANCE_MESSAGE_DELAY_FALL_MANURE", true);
            bool crop1_FallSeeded = Data.isFallSeededCrop(crop1.CropName);
            bool noFallApps_Has590 = false;
            // The else binds to the inner if: with no fall manure N, a fall-seeded crop is exempt
            // when fall fertilizer N is under the limit, and any other crop is exempt when fall
            // P2O5 was applied.
            if (fallManAppsN <= 0)
                if (crop1_FallSeeded)
                {
                    if (fallFertAppsN < noManureN590Value) noFallApps_Has590 = true;
                }
                else if (fallP2O5 > 0) noFallApps_Has590 = true;
            if (!noFallApps_Has590)
            {
                // Non-delayed plans are checked only when combined fall N is over the limit.
                if (PlanIsDelayed || ExcessValue > 0) //FogBugz 212445 exempt non-delayed fall manure from overapplication
                {
                    // Trace: ExcessValue 30 on a delayed plan gives Math.Max(-90, 30) = 30; a
                    // non-delayed plan gives Math.Max(0, 30) = 30.
                    Problem_FallExcessValue = Math.Max(PlanIsDelayed ? ExcessValue - 120 : 0, ExcessValue);  // we may have been delayed, but the only issue is the restricted N
                    // FallValue keeps the larger of any earlier fall value and this one, so a
                    // smaller result never lowers it.
                    excess.FallValue = Math.Max(excess.FallValue, Problem_FallExcessValue);
                    if (excess.FallValue > 0)
                    {
                        // Turns on the fall-manure key in Problems590Mask; the mask string
                        // returned through ref is not read afterwards.
                        excess.Problems590Mask = SnapMath.SetMaskKey(excess.Problems590Mask, (int)cComplianceProblems590.FallManureMaskKey, true, ref mask);
                        if (fallManAppsN > 0) excess.problemMask |= NutrientAppType.ManureApp;
                        if (fallFertAppsN > 0) excess.problemMask |= NutrientAppType.FertApp;
                        // Messages are added only when Problems (compared in lower case) holds
                        // none of these late-summer or 4% dry matter phrases, so a fall case
                        // already reported is not described twice.
                        if (!excess.Problems.ToLower().Contains("late-summer n ") && !excess.Problems.ToLower().Contains("late-summer and fall fertilizer n") && !excess.Problems.ToLower().Contains("4% dry matter "))
                        {
                            if (!String.IsNullOrWhiteSpace(RestrictionTypes))
                            {
                                //it is possible that NRestrictionIsApparent = 0, but has (P) & W restrictions
                                //FogBugz 248403 -- test the values & replace restictionTypes if needed so correct msg pops
                                string restrictionsToUse = RestrictionTypes;
                                // When the restriction is apparent, the text placed into the
                                // message is "W" if the Ws flag is also set and "P" otherwise,
                                // instead of the raw RestrictionTypes string.
                                if (NRestrictionIsApparent && NRestrictionIsWs)
                                {
                                    restrictionsToUse = "W";
                                }
                                else if (NRestrictionIsApparent)
                                {
                                    restrictionsToUse = "P";
                                }
                                string message = SnapPlus.Utility.Lists.Data.GetComplianceMessage((int)cComplianceMessages.FallManureOnPorR, "COMPLIANCE_MASK_FALL_MANURE_ON_P_OR_R");
                                // The compliance message holds the token <NRestrictions590>, which
                                // is replaced with the chosen restriction letters.
                                message = message.Replace("<NRestrictions590>", restrictionsToUse.Trim());
                                excess.Problems += message + "\r\n";
                            }
                            // The overage line is written once per Problems string; the format
                            // prints 1234.56 as "1,234.6".
                            if (!excess.Problems.Contains("Overapplication of"))
                            {
                                excess.Problems += "  Overapplication of " + Problem_FallExcessValue.ToString("###,###,##0.#") + " lbs N/acre.\r\n";
                            }
                        }
                        // Level is only ever raised here, never lowered.
                        excess.Level = Math.Max(excess.Level, (int)excessRptLevel.unallowedProblem);
                    }
                }
            }
            // WS should not be changed if the ExcessValue is zero (but not less than zero)
            if (NRestrictionIsWs)
            {
                // It's only a problem when the N restriction is solely WS
                if ((!NRestrictionIsApparent) && ((excess.problemMask & (NutrientAppType.Latesummerorfallmanureon4orristrictedsoilswned590 | NutrientAppType.Latesummerorfallsynfertilizeron4orristrictedsoilswned590)) == 0))
                { // if the restriction is (Ws) but not anymore, allow evaluation without problem type preset
                    excess.Level = (int)excessRptLevel.NOproblem;
                    excess.Problems = "";
                    excess.problemMask = 0;
                    rVal = false;
                }
            }
            // Nitrification is checked only when fall manure N exists and the restriction is
            // apparent; any fall manure application with Nitrification false fails.
            if (fallManAppsN > 0)
                if (NRestrictionIsApparent)
                {  // need to check the nitrifcation on all these; use a default value that will not render a message.
                    IList<NutrientApps> nonNoFertN = fallMan.FindAll(f => f.Nitrification == false);
                    if (nonNoFertN.Count > 0)
                    {
                        excessNWspecialNeeded = true;  // preset value
                        // The nitrification key is turned on in Problems590Mask; NRestrictionMask
                        // and excessNWspecialNeeded are updated locally and not returned.
                        excess.Problems590Mask = SnapMath.SetMaskKey(excess.Problems590Mask, (int)cComplianceProblems590.M590NitrificationKey, true, ref mask);
                        NRestrictionMask = SnapMath.SetMaskKey(NRestrictionMask, (int)cRestictions590.SpecialNitrification, false, ref mask);
                        rVal = true;
                        NRestrictionIsApparent = true;
                        excess.Problems += SnapPlus.Utility.Lists.Data.GetComplianceMessage((int)cComplianceMessages.Nitrification, "COMPLIANCE_MESSAGE_NITRIFICATION") + "\r\n";
                        // Unlike the fall overage above, this assigns Level outright rather than
                        // taking the maximum.
                        excess.Level = (int)excessRptLevel.unallowedProblem;
                        excess.problemMask |= NutrientAppType.ManureApp;
                    }
                }
            return rVal;
        }



        /// <summary>
        /// Returns false and marks the record badNPA when the rotation start year is 1981 or
        /// earlier; the caller can then skip the excess checks.
        /// </summary>
        private bool ValidateRotationalData(ComplianceInputParams inputs, ref excessN excess)
        {
            bool rVal = true;

            FieldPlans fldPlan = inputs.FieldPlans;
            int startYear = fldPlan.StartYear;
            int rotationLength = fldPlan.RotationLength;
            // Rotation length is clamped to the range 1 to 8 before the test below, so a stored 0
            // or 12 becomes 1 or 8.
            if (rotationLength < 1) rotationLength = 1;

            // fix for crazy rotaion length value

            if (rotationLength > 8) rotationLength = 8;    // lets hope we never have to look over 8 years

            // After the clamp only the start year can fail this test; the message reports the
            // clamped length, not the stored one.
            if (rotationLength <= 0 || startYear <= 1981)
            {
                excess.Level = (int)excessRptLevel.badNPA;
                excess.Problems += "*** Bad or missing rotation start year(" + startYear.ToString() + ")  or length(" + rotationLength.ToString() + ").  Cannot check for fertilizer N excess.\r\n";
                rVal = false;
            }

            return rVal;
        }

        /// <summary>
        /// Walks every fertilizer application once and totals its credits into a new TFertAppInfo;
        /// always returns true, so the useful result is the out parameter.
        /// </summary>
        private bool InitializeAppInfo(ComplianceInputParams inputs, double starter, out TFertAppInfo AppInfo)
        {
            bool rVal = true;
            AppInfo = new TFertAppInfo();

            foreach (FertilizerApps app in inputs.FertApps)
            {
                // Credits are computed with the CompNFasha method type, and both N and P2O5 are
                // taken from that one result.
                NPKValues creds = calcFertilizerCredit((int)methodTypes.CompNFasha, app);

                double credP = creds.P2O5;
                if (credP > 0)
                {
                    // Only applications with a positive P2O5 credit are listed; fall ones also add
                    // to fallP2O5, which getFallManureExcessN receives as fallP2O5.
                    AppInfo.fertAppsWithP2O5.Add(app);
                    if (app.SeasonCode.Equals(FALL))
                        AppInfo.fallP2O5 += credP;
                }

                double credN = creds.N;

                if (credN > 0)
                {
                    // Applications with zero or negative N credit add nothing to any N total.
                    AppInfo.calcPlanFertCreditN += credN;
                    AppInfo.fertAppsWithN.Add(app);

                    // noAppsOverStarter is cleared by one application whose rounded credit is over
                    // starter, or by the running spring sum passing it; with starter 20, two
                    // spring applications of 12 each pass singly but the sum 24 clears it.
                    if (Math.Round(credN) > starter) AppInfo.noAppsOverStarter = false;

                    if (app.SeasonCode.Equals(SPRING))
                    {
                        AppInfo.springN += credN;

                        if (Math.Round(AppInfo.springN) > starter) AppInfo.noAppsOverStarter = false;

                        // Spring N incorporated within four hours (either incorporation code) also
                        // counts as springStarterN, which the fertilizer check compares with
                        // rounded springN.
                        if (app.Incorp.Equals((int)cIncorporation.WithinFourHoursCrops) ||
                            app.Incorp.Equals((int)cIncorporation.WithinFourHours))
                        {
                            AppInfo.springStarterN += credN;
                        }
                    }
                    else AppInfo.notSpringN += credN;
                }
            }
            return rVal;
        }

        /// <summary>
        /// Compares fertilizer N credits, alone or with legume and manure credits, against crop
        /// allowables, N recs and fixed 70 lb legume allowances, choosing a branch by crop, starter
        /// size, MRTN and legume removal. Sets excess.Value to the largest overage found and
        /// returns true when a problem is flagged.
        /// </summary>
        private bool getFertilizerExcessN(
            ComplianceInputParams inputs, TFertAppInfo FertAppInfo,
            TManureExcessInfo ExcessInfo, ref excessN excess)
        {
            bool rVal = false;

            // Nothing is checked without a positive fertilizer N credit, so the method returns
            // false.
            if (ExcessInfo.fertNCredits > 0)
            {
                double Allowable = ExcessInfo.crop1Allowable + ExcessInfo.crop2Allowable;
                double twentyOverAllowable = ExcessInfo.crop1Allowable20Over + ExcessInfo.crop2Allowable20Over;
                string cropName = inputs.CropYears[0].CropName;
                int cropYear = inputs.CropYears[0].CropYear;
                double crop1Leg590 = 0, crop2Leg590 = 0, fert590 = 0;

                // totalN and totalP2O5 serve only the substitution test that replaces appliedN
                // with crop1Nrec in two branches below.
                double totalN = ExcessInfo.fertNCredits + ExcessInfo.legumeNCredits;
                double totalP2O5 = ExcessInfo.fertP2O5Credits + ExcessInfo.fertSCredits;

                // Corn under isCorn_2013 is treated like a legume here, which keeps it out of the
                // crop1Nrec substitution.
                bool hasLegume1 = (ExcessInfo.hasLegume1 || isCorn_2013(ExcessInfo.crop1, cropYear));  // force corn to be legume like

                double cornStarterN = 20;
                // Only corn gets the 20 lb starter allowance; for any other crop cornStarterN is
                // 0, so the starter branch is reached only when fertilizer N rounds to 0.
                if (!isCorn_2013(ExcessInfo.crop1, cropYear)) cornStarterN = 0;// corn's 20 lb N starter allowance, reset this to 0 for non-corn crops

                //FogBugz 273567: hard coded (trap) for pasture dry lot & exercise area to flag (display) as too much fertN applied
                if (cropName.Equals("Pasture, dry lot, exercise area", StringComparison.OrdinalIgnoreCase))
                {
                    // Any fertilizer N on this crop name is flagged, and the full fertilizer
                    // credit becomes excess.Value.
                    excess.Level = (int)excessRptLevel.unallowedProblem;
                    excess.problemMask |= NutrientAppType.FertApp;
                    excess.Value = ExcessInfo.fertNCredits;
                    rVal = true;
                }
                else if (Math.Round(ExcessInfo.fertNCredits) <= cornStarterN && FertAppInfo.notSpringN <= 0)
                {
                    // fertilizer N does not exceed the starter allowance
                    if (ExcessInfo.hasMRTN1 || ExcessInfo.hasMRTN2)
                    {
                        if (ExcessInfo.crop1LegRemoval > 0 || ExcessInfo.crop2LegRemoval > 0)
                        {
                            // Each crop with legume removal contributes 70 lb to the allowance
                            // used when no P2O5 or K2O fertilizer was credited.
                            crop1Leg590 = ExcessInfo.crop1LegRemoval > 0 ? 70 : 0;
                            crop2Leg590 = ExcessInfo.crop2LegRemoval > 0 ? 70 : 0;
                            double appliedN, limitN;
                            double overN = 0;
                            if (ExcessInfo.fertP2O5Credits.Equals(0.0) && ExcessInfo.fertK2OCredits.Equals(0.0))
                            {
                                // fert590 stays 0 when there is any P2O5 or K2O credit or when
                                // hasAnOnlyNFert reports an N-only fertilizer; otherwise it is at
                                // least 70.
                                fert590 = hasAnOnlyNFert(inputs.FertSources, inputs.FertApps) ? 0 : Math.Max(70, crop1Leg590 + crop2Leg590);
                            }
                            double legumeCropsNrec = (ExcessInfo.crop1LegRemoval > 0 ? ExcessInfo.crop1Nrec : 0) + (ExcessInfo.crop2LegRemoval > 0 ? ExcessInfo.crop2Nrec : 0);
                            appliedN = ExcessInfo.fertNCredits;
                            limitN = legumeCropsNrec + fert590;
                            // A true result here stops the second test, so rVal becomes true
                            // without setting excess.Value or Level.
                            rVal = Math.Round(FertAppInfo.springN) > FertAppInfo.springStarterN && appliedN + FertAppInfo.springN > limitN;
                            if (appliedN > limitN && !rVal)
                            {
                                // The reported overage is measured against the legume crops' N
                                // recs alone, without fert590.
                                appliedN = ExcessInfo.fertNCredits;
                                limitN = legumeCropsNrec;
                                overN = Math.Round(appliedN - limitN, 0, MidpointRounding.AwayFromZero);
                                excess.Value = Math.Max(excess.Value, overN);
                                excess.Level = (int)excessRptLevel.unallowedProblem;
                                rVal = true;
                            }
                        }
                        else
                        {
                            double appliedN, limitN;
                            double overN = 0;
                            appliedN = ExcessInfo.legumeNCredits + ExcessInfo.priorManureNCredits + ExcessInfo.currentManureNCredits;
                            // A specialNAllowable of -9999 leaves the combined crop allowable as
                            // the limit.
                            if (ExcessInfo.specialNAllowable != -9999)
                                limitN = ExcessInfo.specialNAllowable;
                            else
                                limitN = Allowable;
                            rVal = Math.Round(FertAppInfo.springN) > FertAppInfo.springStarterN && appliedN + FertAppInfo.springN > limitN;
                            if (appliedN > limitN && !rVal)
                            {
                                overN = Math.Round(appliedN - limitN, 0, MidpointRounding.AwayFromZero);
                                // Overages at or under nCushion are tolerated; nCushion is used
                                // this way throughout.
                                if (overN > ExcessInfo.nCushion)
                                {
                                    excess.Value = Math.Max(overN, excess.Value);
                                    excess.Level = (int)excessRptLevel.unallowedProblem;
                                    rVal = true;
                                }
                            }
                        }
                    }
                    else if (ExcessInfo.crop1LegRemoval > 0 || ExcessInfo.crop2LegRemoval > 0)
                    {
                        // For legume-removal crops the removal value replaces that crop's
                        // allowable in ExcessInfo, which the total-N test below then uses.
                        ExcessInfo.crop1Allowable = ExcessInfo.crop1LegRemoval > 0 ? ExcessInfo.crop1LegRemoval : ExcessInfo.crop1Allowable;
                        ExcessInfo.crop2Allowable = ExcessInfo.crop2LegRemoval > 0 ? ExcessInfo.crop2LegRemoval : ExcessInfo.crop2Allowable;
                        Allowable = ExcessInfo.crop1Allowable + ExcessInfo.crop2Allowable;
                        crop1Leg590 = ExcessInfo.crop1LegRemoval > 0 ? 70 : 0;
                        crop2Leg590 = ExcessInfo.crop2LegRemoval > 0 ? 70 : 0;
                        fert590 = hasAnOnlyNFert(inputs.FertSources, inputs.FertApps) ? 0 : Math.Max(70, crop1Leg590 + crop2Leg590);
                        double legumeCropsNrec = (ExcessInfo.crop1LegRemoval > 0 ? ExcessInfo.crop1Nrec : 0) + (ExcessInfo.crop2LegRemoval > 0 ? ExcessInfo.crop2Nrec : 0);
                        double appliedN = ExcessInfo.fertNCredits;
                        double limitN = legumeCropsNrec + fert590;
                        double overN;
                        // Two independent tests can each flag: fertilizer N alone against legume N
                        // recs plus fert590, then all N sources against the revised allowable with
                        // the cushion.
                        if (appliedN > limitN)
                        {
                            overN = Math.Round(appliedN - limitN, 0, MidpointRounding.AwayFromZero);
                            excess.Value = Math.Max(excess.Value, overN);
                            excess.Level = (int)excessRptLevel.unallowedProblem;
                            rVal = true;
                        }
                        appliedN = ExcessInfo.legumeNCredits + ExcessInfo.priorManureNCredits + ExcessInfo.currentManureNCredits + ExcessInfo.fertNCredits;
                        limitN = Allowable;
                        if (appliedN > limitN)
                        {
                            overN = Math.Round(appliedN - limitN, 0, MidpointRounding.AwayFromZero);
                            if (overN > ExcessInfo.nCushion)
                            {
                                excess.Value = Math.Max(excess.Value, overN);
                                excess.Level = (int)excessRptLevel.unallowedProblem;
                                rVal = true;
                            }
                        }
                    }
                    else
                    {
                        double appliedN, limitN;
                        double overN = 0;
                        appliedN = ExcessInfo.legumeNCredits + ExcessInfo.priorManureNCredits + ExcessInfo.currentManureNCredits + ExcessInfo.fertNCredits;
                        if (ExcessInfo.specialNAllowable20Over > 0)
                            limitN = ExcessInfo.specialNAllowable20Over;
                        else
                            limitN = twentyOverAllowable;
                        // When fertilizer N is zero the overage against the Allowable20Over limit
                        // is computed; otherwise 9999 makes Math.Min below fall to overAllowable.
                        double overTwentyOver = ExcessInfo.fertNCredits == 0 ? Math.Round(appliedN - limitN, 0, MidpointRounding.AwayFromZero) : 9999;
                        appliedN = ExcessInfo.legumeNCredits + ExcessInfo.priorManureNCredits + ExcessInfo.currentManureNCredits;
                        if (ExcessInfo.specialNAllowable != -9999)
                            limitN = ExcessInfo.specialNAllowable;
                        else
                            limitN = Allowable;
                        double overAllowable = Math.Round(appliedN - limitN, 0, MidpointRounding.AwayFromZero);
                        // The smaller of the two overages is reported, so a field fails only when
                        // it is over on both measures.
                        overN = Math.Min(overTwentyOver, overAllowable);
                        if (overN > ExcessInfo.nCushion)
                        {
                            excess.Value = Math.Max(excess.Value, overN);
                            excess.Level = (int)excessRptLevel.unallowedProblem;
                            rVal = true;
                        }
                    }
                    // Fertilizer N is zeroed in ExcessInfo once the starter branch has run.
                    ExcessInfo.fertNCredits = 0;
                }
                else if (ExcessInfo.hasMRTN1 || ExcessInfo.hasMRTN2)
                {
                    if (ExcessInfo.crop1LegRemoval > 0 || ExcessInfo.crop2LegRemoval > 0)
                    {
                        crop1Leg590 = ExcessInfo.crop1LegRemoval > 0 ? 70 : 0;
                        crop2Leg590 = ExcessInfo.crop2LegRemoval > 0 ? 70 : 0;
                        fert590 = hasAnOnlyNFert(inputs.FertSources, inputs.FertApps) ? 0 : Math.Max(70, crop1Leg590 + crop2Leg590);
                        double appliedN, limitN;
                        double overN = 0;
                        // A negative crop N rec counts as 0 in the sum.
                        double cropsNrec = (ExcessInfo.crop1Nrec >= 0 ? ExcessInfo.crop1Nrec : 0) + (ExcessInfo.crop2Nrec >= 0 ? ExcessInfo.crop2Nrec : 0);
                        appliedN = ExcessInfo.fertNCredits;
                        limitN = cropsNrec + fert590;
                        // Fertilizer N must exceed both the N recs plus fert590 and the N recs
                        // alone; the overage is then reported against the recs alone.
                        if (appliedN > limitN && ExcessInfo.fertNCredits > cropsNrec)
                        {
                            appliedN = ExcessInfo.fertNCredits;
                            limitN = cropsNrec;
                            overN = Math.Round(appliedN - limitN, 0, MidpointRounding.AwayFromZero);
                            excess.Value = Math.Max(excess.Value, overN);
                            excess.Level = (int)excessRptLevel.unallowedProblem;
                            rVal = true;
                        }
                        appliedN = ExcessInfo.legumeNCredits + ExcessInfo.priorManureNCredits + ExcessInfo.currentManureNCredits + ExcessInfo.fertNCredits;
                        // Crop 2's 70 lb legume allowance is added to the total allowable for this
                        // test.
                        limitN = Allowable + crop2Leg590;
                        if (appliedN > limitN)
                        {
                            overN = Math.Round(appliedN - limitN, 0, MidpointRounding.AwayFromZero);
                            if (overN > ExcessInfo.nCushion)
                            {
                                excess.Value = Math.Max(excess.Value, overN);
                                excess.Level = (int)excessRptLevel.unallowedProblem;
                                rVal = true;
                            }
                        }
                        appliedN = ExcessInfo.legumeNCredits + ExcessInfo.priorManureNCredits + ExcessInfo.fertNCredits;
                        // A third test compares legume, prior manure and fertilizer N, without
                        // current manure, with the N rec in resultsNM.
                        limitN = inputs.resultsNM.RecN;
                        if (appliedN > limitN)
                        {
                            overN = Math.Round(appliedN - limitN, 0, MidpointRounding.AwayFromZero);
                            if (overN > ExcessInfo.nCushion)
                            {
                                excess.Value = Math.Max(excess.Value, overN);
                                excess.Level = (int)excessRptLevel.unallowedProblem;
                                rVal = true;
                            }
                        }
                        // Whatever the three tests found, the reported excess never exceeds the
                        // fertilizer N credit itself.
                        if (excess.Value > ExcessInfo.fertNCredits)
                            excess.Value = ExcessInfo.fertNCredits;
                    }
                    else
                    {
                        double overN = 0;
                        double appliedN = ExcessInfo.legumeNCredits + ExcessInfo.priorManureNCredits + ExcessInfo.currentManureNCredits + ExcessInfo.fertNCredits;
                        double limitN;
                        if (ExcessInfo.specialNAllowable != -9999)
                            limitN = ExcessInfo.specialNAllowable;
                        else
                            limitN = Allowable;
                        // The equality holds only when prior and current manure credits sum to
                        // zero; then a non-legume crop with fertilizer N at or under its N rec and
                        // some P2O5 or S credit is measured at crop1Nrec instead.
                        if (!hasLegume1 && ExcessInfo.fertNCredits <= ExcessInfo.crop1Nrec && appliedN.Equals(totalN) && totalP2O5 > 0)
                            appliedN = ExcessInfo.crop1Nrec;
                        if (appliedN > limitN)
                        {
                            overN = Math.Round(appliedN - limitN, 0, MidpointRounding.AwayFromZero);
                            if (overN > ExcessInfo.nCushion)
                            {
                                excess.Value = Math.Max(overN, excess.Value);
                                excess.Level = (int)excessRptLevel.unallowedProblem;
                                rVal = true;
                            }
                        }
                    }
                }
                else if (ExcessInfo.crop1LegRemoval > 0 || ExcessInfo.crop2LegRemoval > 0)
                {
                    ExcessInfo.crop1Allowable = ExcessInfo.crop1LegRemoval > 0 ? ExcessInfo.crop1LegRemoval : ExcessInfo.crop1Allowable;
                    ExcessInfo.crop2Allowable = ExcessInfo.crop2LegRemoval > 0 ? ExcessInfo.crop2LegRemoval : ExcessInfo.crop2Allowable;
                    Allowable = ExcessInfo.crop1Allowable + ExcessInfo.crop2Allowable;
                    crop1Leg590 = ExcessInfo.crop1LegRemoval > 0 ? 70 : 0;
                    crop2Leg590 = ExcessInfo.crop2LegRemoval > 0 ? 70 : 0;
                    double appliedN, limitN;
                    double overN = 0;
                    fert590 = hasAnOnlyNFert(inputs.FertSources, inputs.FertApps) ? 0 : Math.Max(70, crop1Leg590 + crop2Leg590);
                    double cropsNrec = (ExcessInfo.crop1Nrec >= 0 ? ExcessInfo.crop1Nrec : 0) + (ExcessInfo.crop2Nrec >= 0 ? ExcessInfo.crop2Nrec : 0);
                    appliedN = ExcessInfo.fertNCredits;
                    limitN = cropsNrec + fert590;
                    // Here the cushion is added to the limit for the comparison, but the overage
                    // is measured from the limit without it.
                    if (appliedN > limitN + ExcessInfo.nCushion && ExcessInfo.fertNCredits > cropsNrec)
                    {
                        overN = Math.Round(appliedN - limitN, 0, MidpointRounding.AwayFromZero);
                        excess.Value = Math.Max(excess.Value, overN);
                        excess.Level = (int)excessRptLevel.unallowedProblem;
                        rVal = true;
                    }
                    appliedN = ExcessInfo.legumeNCredits + ExcessInfo.priorManureNCredits + ExcessInfo.currentManureNCredits + ExcessInfo.fertNCredits;
                    limitN = Allowable;
                    if (appliedN > limitN)
                    {
                        overN = Math.Round(appliedN - limitN, 0, MidpointRounding.AwayFromZero);
                        if (overN > ExcessInfo.nCushion)
                        {
                            excess.Value = Math.Max(excess.Value, overN);
                            excess.Level = (int)excessRptLevel.unallowedProblem;
                            rVal = true;
                        }
                    }
                }
                else
                {
                    double appliedN, limitN;
                    double overN = 0;
                    // The starter allowance is taken off fertilizer N before the totals; corn with
                    // 20 lb of fertilizer N, some of it outside spring, drops to 0 and gets a real
                    // overTwentyOver value.
                    ExcessInfo.fertNCredits -= cornStarterN;
                    appliedN = ExcessInfo.legumeNCredits + ExcessInfo.priorManureNCredits + ExcessInfo.currentManureNCredits + ExcessInfo.fertNCredits;
                    if (ExcessInfo.specialNAllowable20Over > 0)
                        limitN = ExcessInfo.specialNAllowable20Over;
                    else
                        limitN = twentyOverAllowable;
                    double overTwentyOver = ExcessInfo.fertNCredits == 0 ? Math.Round(appliedN - limitN, 0, MidpointRounding.AwayFromZero) : 9999;
                    appliedN = ExcessInfo.legumeNCredits + ExcessInfo.priorManureNCredits + ExcessInfo.currentManureNCredits + ExcessInfo.fertNCredits;
                    if (!hasLegume1 && ExcessInfo.fertNCredits <= ExcessInfo.crop1Nrec && appliedN.Equals(totalN) && totalP2O5 > 0)
                        appliedN = ExcessInfo.crop1Nrec;
                    if (ExcessInfo.specialNAllowable != -9999)
                        limitN = ExcessInfo.specialNAllowable;
                    else
                        limitN = Allowable + ExcessInfo.specialN;
                    double overAllowable = Math.Round(appliedN - limitN, 0, MidpointRounding.AwayFromZero);
                    overN = Math.Min(overTwentyOver, overAllowable);
                    if (overN > ExcessInfo.nCushion)
                    {
                        excess.Value = Math.Max(excess.Value, overN);
                        excess.Level = (int)excessRptLevel.unallowedProblem;
                        excess.problemMask |= NutrientAppType.FertApp;
                        rVal = true;
                    }
                }
                // The FertApp bit is set only when a problem was returned and the level is not
                // NOproblem.
                if (!excess.Level.Equals((int)excessRptLevel.NOproblem))
                {
                    if (rVal)
                        excess.problemMask |= NutrientAppType.FertApp;
                }
            }
            return rVal;
        }

        /// <summary>
        /// Checks current-season manure N credits, alone or with legume, prior manure and
        /// fertilizer credits, against crop allowables; the dry-lot pasture crop is handed to
        /// checkPastureDryLotManure.
        /// </summary>
        private bool getManureExcessN(ComplianceInputParams inputs, TManureExcessInfo ExcessInfo, ref excessN excess)
        {
            bool rVal = false;

            if (ExcessInfo.currentManureNCredits > 0)
            {
                if (ExcessInfo.hasMRTN1 || ExcessInfo.hasMRTN2)
                {
                    if (ExcessInfo.crop1LegRemoval > 0 || ExcessInfo.crop2LegRemoval > 0)
                    {
                        // The same legume-removal substitution as in the fertilizer check replaces
                        // each removing crop's allowable in ExcessInfo.
                        ExcessInfo.crop1Allowable = ExcessInfo.crop1LegRemoval > 0 ? ExcessInfo.crop1LegRemoval : ExcessInfo.crop1Allowable;
                        ExcessInfo.crop2Allowable = ExcessInfo.crop2LegRemoval > 0 ? ExcessInfo.crop2LegRemoval : ExcessInfo.crop2Allowable;
                        double appliedN, limitN;
                        double overN = 0;
                        // Negative allowables count as 0 in this sum.
                        double cropsAllowable = (ExcessInfo.crop1Allowable >= 0 ? ExcessInfo.crop1Allowable : 0) + (ExcessInfo.crop2Allowable >= 0 ? ExcessInfo.crop2Allowable : 0);
                        appliedN = ExcessInfo.currentManureNCredits;
                        limitN = cropsAllowable + ExcessInfo.nCushion;
                        // Current manure must exceed the allowables plus the cushion; the overage
                        // is then measured against the allowables alone. Example: allowables 100,
                        // cushion 10, manure 115 gives an overage of 15.
                        if (appliedN > limitN && ExcessInfo.currentManureNCredits > cropsAllowable)
                        {
                            appliedN = ExcessInfo.currentManureNCredits;
                            limitN = cropsAllowable;
                            overN = Math.Round(appliedN - limitN, 0, MidpointRounding.AwayFromZero);
                            excess.Value = Math.Max(excess.Value, overN);
                            excess.Level = (int)excessRptLevel.unallowedProblem;
                            rVal = true;
                        }
                        appliedN = ExcessInfo.legumeNCredits + ExcessInfo.priorManureNCredits + ExcessInfo.currentManureNCredits + ExcessInfo.fertNCredits;
                        limitN = ExcessInfo.crop1Allowable + ExcessInfo.crop2Allowable;
                        if (appliedN > limitN)
                        {
                            overN = Math.Round(appliedN - limitN, 0, MidpointRounding.AwayFromZero);
                            if (overN > ExcessInfo.nCushion)
                            {
                                excess.Value = Math.Max(excess.Value, overN);
                                excess.Level = (int)excessRptLevel.unallowedProblem;
                                rVal = true;
                            }
                        }
                    }
                    else
                    {
                        double overN = 0;
                        double appliedN = ExcessInfo.legumeNCredits + ExcessInfo.priorManureNCredits + ExcessInfo.currentManureNCredits + ExcessInfo.fertNCredits;
                        double limitN;
                        // A specialNAllowable above -9999 replaces the combined crop allowable.
                        if (ExcessInfo.specialNAllowable > -9999)
                            limitN = ExcessInfo.specialNAllowable;
                        else
                            limitN = ExcessInfo.crop1Allowable + ExcessInfo.crop2Allowable;
                        if (appliedN > limitN)
                        {
                            overN = Math.Round(appliedN - limitN, 0, MidpointRounding.AwayFromZero);
                            if (overN > ExcessInfo.nCushion)
                            {
                                // When there is no fertilizer N credit, any fertilizer N over the
                                // starter is added to the manure overage.
                                if (ExcessInfo.fertNCredits.Equals(0.0) && ExcessInfo.fertOverstarterNCredits > 0)
                                    overN += ExcessInfo.fertOverstarterNCredits;
                                excess.Value = Math.Max(overN, excess.Value);
                                excess.Level = (int)excessRptLevel.unallowedProblem;
                                rVal = true;
                            }
                        }
                    }
                }
                else if (ExcessInfo.crop1LegRemoval > 0 || ExcessInfo.crop2LegRemoval > 0)
                {
                    ExcessInfo.crop1Allowable = ExcessInfo.crop1LegRemoval > 0 ? ExcessInfo.crop1LegRemoval : ExcessInfo.crop1Allowable;
                    ExcessInfo.crop2Allowable = ExcessInfo.crop2LegRemoval > 0 ? ExcessInfo.crop2LegRemoval : ExcessInfo.crop2Allowable;
                    double appliedN, limitN;
                    double overN = 0;
                    double cropsAllowable = (ExcessInfo.crop1Allowable >= 0 ? ExcessInfo.crop1Allowable : 0) + (ExcessInfo.crop2Allowable >= 0 ? ExcessInfo.crop2Allowable : 0);
                    appliedN = ExcessInfo.currentManureNCredits;
                    limitN = cropsAllowable + ExcessInfo.nCushion;
                    if (appliedN > limitN && ExcessInfo.currentManureNCredits > cropsAllowable)
                    {
                        appliedN = ExcessInfo.currentManureNCredits;
                        limitN = cropsAllowable;
                        overN = Math.Round(appliedN - limitN, 0, MidpointRounding.AwayFromZero);
                        excess.Value = Math.Max(excess.Value, overN);
                        excess.Level = (int)excessRptLevel.unallowedProblem;
                        rVal = true;
                    }
                    appliedN = ExcessInfo.legumeNCredits + ExcessInfo.priorManureNCredits + ExcessInfo.currentManureNCredits + ExcessInfo.fertNCredits;
                    limitN = ExcessInfo.crop1Allowable + ExcessInfo.crop2Allowable;
                    if (appliedN > limitN)
                    {
                        overN = Math.Round(appliedN - limitN, 0, MidpointRounding.AwayFromZero);
                        if (overN > ExcessInfo.nCushion)
                        {
                            excess.Value = Math.Max(excess.Value, overN);
                            excess.Level = (int)excessRptLevel.unallowedProblem;
                            rVal = true;
                        }
                    }
                }
                else if (ExcessInfo.cropYear.CropName.Equals("Pasture, dry lot, exercise area", StringComparison.OrdinalIgnoreCase))
                {
                    rVal = checkPastureDryLotManure(inputs, ExcessInfo.currentManureNCredits, ExcessInfo.fertNCredits, ref excess);
                }
                else
                {
                    double limitN;
                    double overN = 0;
                    // Fertilizer N is left out here, and the limit is the Allowable20Over pair
                    // unless specialNAllowable20Over is positive.
                    double appliedN = ExcessInfo.legumeNCredits + ExcessInfo.priorManureNCredits + ExcessInfo.currentManureNCredits;
                    if (ExcessInfo.specialNAllowable20Over > 0)
                        limitN = ExcessInfo.specialNAllowable20Over;
                    else
                        limitN = ExcessInfo.crop1Allowable20Over + ExcessInfo.crop2Allowable20Over;
                    overN = Math.Round(appliedN - limitN, 0, MidpointRounding.AwayFromZero);
                    if (overN > ExcessInfo.nCushion)
                    {
                        excess.Value = Math.Max(excess.Value, overN);
                        excess.Level = (int)excessRptLevel.unallowedProblem;
                        rVal = true;
                    }
                }
                // Any level other than NOproblem or badNPA, including one set by an earlier check,
                // is raised to unallowedProblem; the ManureApp bit needs this check's own rVal.
                if (!excess.Level.Equals((int)excessRptLevel.NOproblem) && !excess.Level.Equals((int)excessRptLevel.badNPA))
                {
                    if (rVal)
                        excess.problemMask |= NutrientAppType.ManureApp;
                    excess.Level = (int)excessRptLevel.unallowedProblem;
                }
            }
            return rVal;
        }
    }
}

/*
 * Checks a crop year's nitrogen plan for overapplication and prepares the P2O5 figures used for
 * the rotation excess check. getExcessN bundles rounded credits, allowables and starter limits
 * into a TManureExcessInfo, then runs the fertilizer and manure checks, setExcessNotes, the fall
 * restrictions, the N on P soils check, the CAFO W/R soil rule and the hand-entered adjustment
 * note in that order. Each step takes the same excessN by ref and may append to Problems, raise
 * Level or set problem mask bits. The P2O5 helpers share one TInitAppsP2O5: InitFertApps fills the
 * seasonal buckets and InitManureApps sets rotationExcessP2O5, and InitStarter reads those buckets
 * and may zero that excess, so it only has effect when run after both.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using SnapPlus.Abstract;
using SnapPlus.Models;
using SnapPlus.Utility;

namespace SnapPlus.Models {
   public partial class ComplianceModel : SnapPlusModel<ComplianceInputParams, ComplianceResultParams> {

      /// <summary>
      /// Only acts once the level has reached SoilProhibited. It caps the reported excess at the N
      /// actually applied this year. For example, a value of 80 with 30 lbs manure and 40 lbs
      /// fertilizer credits becomes 70. It then picks the message wording and the problem mask bits
      /// from which sources are involved. On a legume crop carrying fertilizer N, a legume message
      /// replaces the generic text.
      /// </summary>
      private void setExcessNotes(SnapPlus.DejaDAL.CropYears cropYear, TManureExcessInfo ExcessInfo, bool manureIsProhibited, int hasLegume, ref bool fertExcess, ref bool manureExcess, ref excessN excess) {
         // A user-entered note is copied only when it has visible text, so a blank note leaves any
         // existing excess.Notes in place.
         if (!String.IsNullOrWhiteSpace(cropYear.ExcessNotesN)) {
            excess.Notes = cropYear.ExcessNotesN;
         }

         if (excess.Level >= (int)Levels.SoilProhibited) {
            // The cap uses current manure plus all fertilizer N. A value above that total is
            // lowered to it.
            if (excess.Value > ExcessInfo.currentManureNCredits + ExcessInfo.fertNCredits) {
               excess.Value = ExcessInfo.currentManureNCredits + ExcessInfo.fertNCredits;
            }
            // When the cap leaves nothing over, the level is cleared, and the whole message block
            // below is skipped.
            if (excess.Value <= 0.0) {
               excess.Level = 0;
            }

            if (excess.Level > 0) {
               string localProblems = @"Overapplication of XXXXX N of " + excess.Value.ToString("N0") + @" lbs N/acre. " + "\r\n";

               // Both flags are ORed into the caller's values, so a true from the earlier checks
               // is kept. A prohibited manure field counts as a manure excess even with zero
               // manure credits.
               manureExcess = manureExcess || ((ExcessInfo.currentManureNCredits > 0.0) || manureIsProhibited);
               fertExcess = fertExcess || ExcessInfo.fertOverstarterNCredits > 0.0;
               // With manure only, the placeholder becomes "manure", and with fertilizer only it
               // becomes "fertilizer". When both or neither are flagged, "XXXXX " is removed
               // together with its trailing space, giving "Overapplication of N of ...".
               if (manureExcess && (!fertExcess)) {
                  localProblems = localProblems.Replace("XXXXX", "manure");
               } else if ((!manureExcess) && (fertExcess)) {
                  localProblems = localProblems.Replace("XXXXX", "fertilizer");
               } else
                  localProblems = localProblems.Replace("XXXXX ", "");

               // ret becomes true only when fertilizer N was applied, and it is then kept only if
               // every named crop has an N removal lookup.
               bool ret = false;

               // if there is a legume then fertilizer N should be reduced or eliminated
               if ((hasLegume > 0) ) {
                  double fertNCredit = ExcessInfo.fertNCredits;
                  if (fertNCredit > 0) {
                     ret = true;

                     if (!String.IsNullOrWhiteSpace(ExcessInfo.crop1)) {
                        var cropData = SnapPlus.GetLookup.Data.getCropData_NRemoval2013(ExcessInfo.crop1);
                        // A null lookup for either named crop cancels the legume message, and the
                        // generic overapplication text is used instead.
                        ret = ret && (cropData != null);
                     }
                     if (!ExcessInfo.crop2.isEmptyOrNone()) {
                        var cropData = SnapPlus.GetLookup.Data.getCropData_NRemoval2013(ExcessInfo.crop2);
                        ret = ret && (cropData != null);
                     }

                     if (ret) {
                        // This assignment replaces the overapplication text rather than adding to
                        // it. Fertilizer is then always flagged for the mask.
                        localProblems = @"Reduce or eliminate fertilizer N application on this legume crop." + "\r\n";
                        fertExcess = true;
                     }
                  }
               }

               if (manureExcess) {
                  excess.problemMask |= NutrientAppType.ManureApp;
               }
               if (fertExcess) {
                  excess.problemMask |= NutrientAppType.FertApp;
               }


               // An extra CRLF follows each block, so successive problem blocks are separated by a
               // blank line.
               excess.Problems += localProblems + "\r\n";
            }
         }
      }

      /// <summary>
      /// Runs the fall fertilizer N check when the field is in an N restriction area or either flag
      /// is set. It runs the fall manure check only inside an N restriction area. getExcessN passes
      /// its restrictedForS and restrictedForWorR values into municipalWell and
      /// lessThan5ftToBedrock. The return value is the count of manure applications outside the
      /// grazing groups.
      /// </summary>
      private int getFallNRestrictions(ComplianceInputParams inputs, TManureExcessInfo ExcessInfo, bool municipalWell,
                                       bool lessThan5ftToBedrock, bool manureIsProhibited, double crop1Allowable,
                                       double crop2Allowable, double fallP2O5, ref excessN excess) {
         var theFieldRestrictions = inputs.FieldRestrictions;
         var manures = getManures(inputs.theCropYear, inputs.NutSources, inputs.BioSources, inputs.ManureApps);

         // Any NRestriction code other than empty or none puts the field in an N restriction area.
         bool inN_RestrictionArea = !theFieldRestrictions.NRestriction.isEmptyOrNone();
         bool swqma = theFieldRestrictions.SWQMA;
         if (Farm.IsCafo) {
            swqma |= theFieldRestrictions.CafoSWQMA;
         }

         double fertNCredit = 0;
         double fertOnMannureNCredit = 0;

         // The manure check compares fall manure against the combined allowable for both crops.
         double totalAllowable = crop1Allowable + crop2Allowable;

         if ((inN_RestrictionArea) || (municipalWell) || (lessThan5ftToBedrock)) {
            // fertNCredit is filled here and then handed to the manure check, so the fertilizer
            // check has to come first.
            getFallFertilizerExcessN(inputs, inN_RestrictionArea, municipalWell, lessThan5ftToBedrock, ref fertNCredit, ref excess);
         }
         if ((inN_RestrictionArea)) {
            getFallManureExcessN(inputs, manures, inN_RestrictionArea, manureIsProhibited, totalAllowable, fallP2O5, fertNCredit, ref fertOnMannureNCredit, ref excess);
         }

         // Grazing manure is excluded, so getCafoWRSoilRestrictions triggers only on applied
         // manure.
         var manApps = manures.FindAll(a => !(SnapPlus.GetLookup.Data.isGrazingGroup(a.ManureType)));

         return manApps.Count;
      }

      /// <summary>
      /// Applies only to CAFO fields that have a CafoNRestriction code and at least one non-grazing
      /// manure application, and only when the W/R flag from getExcessN is set. It sets the WorR
      /// bit in ProblemsCafoMask and flags manure. The level is raised to SoilProhibited when the
      /// field carries a W or R code without the matching soils flag, and to Legume otherwise.
      /// Math.Max means the level is never lowered.
      /// </summary>
      private void getCafoWRSoilRestrictions(ComplianceInputParams inputs, int manAppsCount, bool isCafoWorRrestricted, ref excessN excess) {
         var theFieldRestrictions = inputs.FieldRestrictions;
         string cantApplyOnSoilProblem = "";

         if (inputs.isCAFO)
            SnapPlus.GetData.Data.getNRestrictedSoilRestrictions(inputs.Field, inputs.FieldRestrictions, false, false, out cantApplyOnSoilProblem);

         if ((inputs.isCAFO) && (!theFieldRestrictions.CafoNRestriction.isEmptyOrNone()) && (manAppsCount > 0)) {
            string localProblems = "";
            if (isCafoWorRrestricted) {
               excess.ProblemsCafoMask = SnapPlus.Utility.SnapMath.SetMaskKey(excess.ProblemsCafoMask, (int)TProblemsCafo.WorR, true, ref localProblems);
               // W is tested before R. A field carrying both codes is judged on R only when the W
               // soils flag is set.
               if (theFieldRestrictions.CafoNRestriction.Contains("W") && (!theFieldRestrictions.CafoWSoils)) {
                  excess.Level = Math.Max(excess.Level, (int)Levels.SoilProhibited);
               } else if (theFieldRestrictions.CafoNRestriction.Contains("R") && (!theFieldRestrictions.CafoRSoils)) {
                  excess.Level = Math.Max(excess.Level, (int)Levels.SoilProhibited);
               } else
                  excess.Level = Math.Max(excess.Level, (int)Levels.Legume); // watch out here, this will show the Please override message

               excess.problemMask |= NutrientAppType.ManureApp;
            }
         }
      }

      /// <summary>
      /// When all three special N, P2O5 and K2O values are zero, the stored explanation is cleared.
      /// A stale note therefore does not outlive its adjustment.
      /// </summary>
      private void getHandEnteredAdjustments(bool hasAdjustments, ref SnapPlus.DejaDAL.CropYears theCropYear, ref excessN excess) {
         if (theCropYear.SpecialN == 0 && theCropYear.SpecialP2O5 == 0 && theCropYear.SpecialK2O == 0) {
            theCropYear.SpecialNeedsNote = "";
         }

         if (hasAdjustments) {
            // A blank note, or the bare label "Other (explain):" in any case, becomes the
            // "<missing>" form. For example, "  Other (explain):  " trims to the label and is
            // replaced.
            string specialNeedsNote = "Other (explain): <missing>";
            if (!String.IsNullOrWhiteSpace(theCropYear.SpecialNeedsNote)) {
               specialNeedsNote = theCropYear.SpecialNeedsNote.Trim();
            }
            if (specialNeedsNote.Equals("Other (explain):", StringComparison.OrdinalIgnoreCase)) {
               specialNeedsNote = "Other (explain): <missing>";
            }
            // theCropYear is passed by ref, so the normalized note is written back onto the
            // caller's crop year.
            theCropYear.SpecialNeedsNote = specialNeedsNote;
            excess.Problems += @"NOTE: This field has a hand-entered adjustment to the N recommendations with the following explanation: " + specialNeedsNote + "\r\n";
         }
      }

      /// <summary>
      /// Returns an empty result when rotation validation fails. Otherwise it derives credits,
      /// legume, corn and MRTN status, the starter allowance and allowables, stores them in
      /// ExcessInfo, and runs the excess checks in a fixed order. Later steps read the flags and
      /// level left by earlier ones.
      /// </summary>
      private excessN getExcessN(SnapPlus.DejaDAL.CropYears theCropYear, ComplianceInputParams inputs, bool hasAdjustments, bool manureIsProhibited,
                                 string a2809Crop1, double crop1Nrec, double crop1Allowable,
                                 string a2809Crop2, double crop2Nrec, double crop2Allowable) {
         // result
         excessN excess = new excessN();

         // Rotation data checks are done, get out here.
         if (!ValidateRotationalData(inputs, ref excess))
            return excess;

         // maxStarter is the 20 lb starter limit. useMaxStarter drops to 0 below unless the corn
         // starter conditions hold.
         double maxStarter = 20;
         double useMaxStarter = maxStarter; // if unknown then increases in acres below may wipe out max starter, if known then those wiped out credits can still be there. that is, if you enter 10 acres you should still get 20 lbs of starter on top of your application.

         Guid fieldID = theCropYear.fieldID;
         int cropYear = theCropYear.CropYear;
         string cropName = theCropYear.CropName.ToLower();
         string fieldName = inputs.Field.Name;
         bool thisCropNumInRotation = inputs.inRotation;
         int hasLegume = 0;
         bool hasLegume1 = false;
         bool hasMRTN1 = false;
         bool hasMRTN2 = false;
         double nCushion = 9;

         string crop1 = a2809Crop1.ToLower();
         string crop2 = a2809Crop2.ToLower();

         // The larger of the input and model fertilizer N credits is used, rounded away from zero.
         // For example, an input of 34.5 becomes 35, and a model value of 40.2 then raises it to
         // 40.
         double dPlanFertCreditN = Math.Round(inputs.PlanFertCreditN, 0, MidpointRounding.AwayFromZero);
         var resultN = inputs.resultsNM;
         // With no model results, a fresh record flagged InvalidModel stands in, so the later
         // reads from resultN take that record's default values.
         if (resultN == null) {
            resultN = new SnapPlus.DejaDAL.ModelResultsNM();
            { resultN.InvalidModel = true; }
         } else if (dPlanFertCreditN < resultN.PlanFertCreditN) {
            dPlanFertCreditN = Math.Round(resultN.PlanFertCreditN, 0, MidpointRounding.AwayFromZero);
         }
         double dPlanFertCreditP2O5 = Math.Round(resultN.PlanFertCreditP2O5, 0, MidpointRounding.AwayFromZero);
         double dPlanFertCreditK2O = Math.Round(resultN.PlanFertCreditK2O, 0, MidpointRounding.AwayFromZero);
         double dPlanFertCreditS = Math.Round(getFertCredit(inputs.Farm, inputs.Field.ID, cropYear, 4).S, 0, MidpointRounding.AwayFromZero);
         TFertAppInfo fertAppInfo;

         // Initialize local variables for manure/fert checks.
         InitializeAppInfo(inputs, maxStarter, out fertAppInfo);

         // hasLegume counts 0 to 2 legume crops. Crop 1 matches any legume type, while crop 2
         // matches only non-hay legumes.
         hasLegume = SnapPlus.GetLookup.Data.isA2809Legume(a2809Crop1, cropYear, LegumeType.All, SeedingYearType.BothSeedingAndEstablished) ? 1 : 0;
         hasLegume1 = SnapPlus.GetLookup.Data.isA2809Legume(a2809Crop1, cropYear, LegumeType.All, SeedingYearType.BothSeedingAndEstablished);

         hasLegume += SnapPlus.GetLookup.Data.isA2809Legume(a2809Crop2, cropYear, LegumeType.NonHay, SeedingYearType.BothSeedingAndEstablished) ? 1 : 0;
         bool hasLegume2 = SnapPlus.GetLookup.Data.isA2809Legume(a2809Crop2, cropYear, LegumeType.NonHay, SeedingYearType.BothSeedingAndEstablished);

         int manureAppCount = inputs.ManureApps.Count;
         int fertAppCount = inputs.FertApps.Count;

         // get number of fertilizer formulations on existing crop
         bool isCorn = Utility.Parsers.Data.IsCorn(crop1) || Utility.Parsers.Data.IsCorn(crop2);
         // Crop years before 2013 replace the corn test with the pre-2013 rule rather than adding
         // to it.
         if (theCropYear.CropYear < 2013) {
            isCorn = Utility.Parsers.Data.IsCornPre2013(crop1) || Utility.Parsers.Data.IsCornPre2013(crop2);
         }

         var yieldGoal = SnapPlus.Utility.Parsers.Data.getYieldGoalData(theCropYear.YieldGoal);
         // A missing average yield goal is logged with a stack trace, obtained by throwing and
         // catching locally. Processing then continues with the minimum yield values below.
         if (string.IsNullOrWhiteSpace(yieldGoal.Crop1.Ave)) {
            try { throw new Exception("for StackTrace"); } catch (Exception ex) { SnapPlus.Logging.Syslog.Log.WriteEntry("Problem with yield goal in crop " + theCropYear.CropName + " " + theCropYear.CropYear.ToString() + ex.StackTrace, SnapPlus.Logging.Syslog.Log.Error); };
         }
         double crop1LegRemoval = SnapPlus.GetLookup.Data.getCropData_NRemoval(a2809Crop1, theCropYear.CropYear, yieldGoal.Crop1.Min);
         double crop2LegRemoval = SnapPlus.GetLookup.Data.getCropData_NRemoval(a2809Crop2, theCropYear.CropYear, yieldGoal.Crop2.Min);

         // The 9 lb cushion is dropped for corn when both allowables are zero. This runs before
         // the -9999 values are turned into 0, so a -9999 allowable does not count as zero here.
         if (isCorn && crop1Allowable == 0 && crop2Allowable == 0) {
            nCushion = 0;
         }

         if (crop1Allowable <= -9999)
            crop1Allowable = 0;
         if (crop2Allowable <= -9999)
            crop2Allowable = 0;

         hasMRTN1 = SnapPlus.GetLookup.Data.getCropData_UsesCornMRTN(a2809Crop1, theCropYear.CropYear) || SnapPlus.GetLookup.Data.getCropData_UsesWheatMRTN(a2809Crop1, theCropYear.CropYear);
         hasMRTN2 = SnapPlus.GetLookup.Data.getCropData_UsesCornMRTN(a2809Crop2, theCropYear.CropYear) || SnapPlus.GetLookup.Data.getCropData_UsesWheatMRTN(a2809Crop2, theCropYear.CropYear);

         double legumeNCredits = Math.Round(resultN.Prior1LegumeCreditN, 0, MidpointRounding.AwayFromZero);

         // The prior manure credit is the first prior year's credit less the second prior year's.
         // For example, 45 and 15 give 30.
         double priorManureNCredits = Math.Round(resultN.Prior1ManureCreditN - resultN.Prior2ManureCreditN, 0, MidpointRounding.AwayFromZero);
         double currentManureNCredits = Math.Round(resultN.PlanManureCreditN, 0, MidpointRounding.AwayFromZero);

         List<string> conflictApps = new List<string>();

         // at least one starter app no more than maxStarter
         bool canHaveStarter = (fertAppInfo.springStarterN > 0) || (fertAppInfo.springN > 0 && Math.Round((double)fertAppInfo.springN) <= maxStarter);
         // Corn keeps the 20 lb starter allowance only when some spring N is within the limit, no
         // application exceeds it and the at-seeding starter total is at most 20. Otherwise no
         // starter N is excused.
         if (!(isCorn && canHaveStarter && fertAppInfo.noAppsOverStarter && Math.Round((double)fertAppInfo.springStarterN) <= maxStarter)) {
            useMaxStarter = 0;
         }

         double usersN = theCropYear.SpecialN;
         double totalRec = -9999;
         double maxAllowed = -9999;
         // A user special N other than 0 or -9999 sets the total need and a 20 percent ceiling.
         // For example, 150 gives 180. Otherwise both stay at -9999.
         if (!usersN.Equals(-9999) && !usersN.Equals(0)) {
            totalRec = resultN.TotalNeedsN;
            maxAllowed = totalRec * (1 + 0.20);
         }

         // N above the excused starter, floored at 0. For example, 35 lbs gives 15 with a 20 lb
         // allowance, and 35 when the allowance is 0.
         double fertOverstarterN = Math.Max(dPlanFertCreditN - useMaxStarter, 0);

         double crop1Allow20 = crop1Allowable;
         double crop2Allow20 = crop2Allowable;

         // The 20 percent margin applies only when no fertilizer N exceeds starter and neither
         // crop uses MRTN. For example, an allowable of 100 becomes 120.
         if ((fertOverstarterN <= 0) && (!hasMRTN1) && (!hasMRTN2)) { // has to be both - calc doesn't let a crop be irrigated and not irrigated
            crop1Allow20 = crop1Allowable * 1.20;
            crop2Allow20 = crop2Allowable * 1.20;
         }

         // For continuously stocked pasture, the legume credit is dropped when inputs.CropYears
         // has no second entry or that entry has no tillage.
         if (cropName.StartsWith("pasture, continuous stocking", StringComparison.OrdinalIgnoreCase)) {
            var cyNext = inputs.CropYears.Count > 1 ? inputs.CropYears[1] : null;
            if (cyNext == null || Utility.Parsers.Data.isEmptyOrNone(cyNext.Tillage))
               legumeNCredits = 0;
         }

         // Special Needs...
         double fertP2O5Credits = Math.Round(resultN.PlanFertCreditP2O5, 0, MidpointRounding.AwayFromZero);

         bool cafoRestrictedForWorR = false;
         bool restrictedForWorR = false;
         bool restrictedForS = false;
         var theFieldRestrictions = inputs.FieldRestrictions;
         // The 590 restriction mask bits and the CAFO W/R test apply only from the 2018 crop year.
         if (cropYear >= 2018) {
            restrictedForS = SnapPlus.Utility.SnapMath.isMaskKeySet(theFieldRestrictions.RestrictionMask590, (int)TProblemsOverapplication.restrictedForS);
            restrictedForWorR = (SnapPlus.Utility.SnapMath.isMaskKeySet(theFieldRestrictions.RestrictionMask590, (int)TProblemsOverapplication.restrictedForWorR));

            if (inputs.isCAFO) {
               // The CAFO W/R restriction counts only when manure N is planned this year and the
               // field has a W or R code without the matching soils flag.
               if ((currentManureNCredits) > 0) {
                  cafoRestrictedForWorR = ((theFieldRestrictions.CafoNRestriction.Contains("W") && (!theFieldRestrictions.CafoWSoils)) || (theFieldRestrictions.CafoNRestriction.Contains("R") && (!theFieldRestrictions.CafoRSoils)));
               } else
                  cafoRestrictedForWorR = false;
            }
         }

         // ExcessInfo carries the starter allowance as maxStarter, so the checks below use 0 when
         // the corn starter conditions failed.
         var ExcessInfo = new TManureExcessInfo();
         ExcessInfo.crop1 = crop1;
         ExcessInfo.crop2 = crop2;
         ExcessInfo.crop1Allowable = crop1Allowable;
         ExcessInfo.crop1Allowable20Over = crop1Allow20;
         ExcessInfo.crop1LegRemoval = crop1LegRemoval;
         ExcessInfo.crop1Nrec = crop1Nrec;
         ExcessInfo.crop2Allowable = crop2Allowable;
         ExcessInfo.crop2Allowable20Over = crop2Allow20;
         ExcessInfo.crop2LegRemoval = crop2LegRemoval;
         ExcessInfo.crop2Nrec = crop2Nrec;
         ExcessInfo.cropYear = theCropYear;
         ExcessInfo.currentManureNCredits = currentManureNCredits;
         ExcessInfo.fertK2OCredits = dPlanFertCreditK2O;
         ExcessInfo.fertNCredits = dPlanFertCreditN;
         ExcessInfo.fertP2O5Credits = fertP2O5Credits;
         ExcessInfo.fertSCredits = dPlanFertCreditS;
         ExcessInfo.fertOverstarterNCredits = fertOverstarterN;
         ExcessInfo.hasLegume1 = hasLegume1;
         ExcessInfo.hasMRTN1 = hasMRTN1;
         ExcessInfo.hasMRTN2 = hasMRTN2;
         ExcessInfo.legumeNCredits = legumeNCredits;
         ExcessInfo.maxStarter = useMaxStarter;
         ExcessInfo.nCushion = nCushion;
         ExcessInfo.priorManureNCredits = priorManureNCredits;
         ExcessInfo.specialN = usersN;
         ExcessInfo.specialNAllowable = totalRec;
         ExcessInfo.specialNAllowable20Over = maxAllowed;

         bool fertExcess = getFertilizerExcessN(inputs, fertAppInfo, ExcessInfo, ref excess);
         // if 1 or more apps have a fertilizer rate of just starter/zero/nothing
         // make sure any excess nitrogen is high enough not to rely on just the single starter rule.
         if (((Math.Round((double)fertAppInfo.springN) <= (double)useMaxStarter) && (Math.Round((double)fertAppInfo.springStarterN) < fertAppInfo.springN)) && fertExcess && (fertAppInfo.notSpringN <= 0) && (excess.Value.Equals(0))) {
            // Adds the starter message when all of these hold: spring N is within the allowance
            // but exceeds the at-seeding starter, a fertilizer excess was found, there is no
            // non-spring N and the excess value is still exactly zero. It then forces at least the
            // Mandatory level.
            excess.Problems += SnapPlus.Utility.Lists.Data.GetComplianceMessage((((int)TProblemsOverapplication.fert_starter)), "COMPLIANCE_MESSAGE_EXCESS_N_STARTER_FERTILIZER") + "\r\n";
            excess.problemMask |= NutrientAppType.FertApp;
            excess.Level = Math.Max(excess.Level, (int)Levels.Mandatory);
         }

         bool manureExcess = getManureExcessN(inputs, ExcessInfo, ref excess);

         // The rounded plan manure credit is reset here before setExcessNotes caps excess.Value
         // against it.
         ExcessInfo.currentManureNCredits = currentManureNCredits;

         // setExcessNotes runs after both excess checks, because it reads their flags and can set
         // them.
         setExcessNotes(theCropYear, ExcessInfo, manureIsProhibited, hasLegume, ref fertExcess, ref manureExcess, ref excess);

         // The returned count of non-grazing manure applications is what getCafoWRSoilRestrictions
         // later tests.
         int manAppsCount = getFallNRestrictions(inputs, ExcessInfo, restrictedForS, restrictedForWorR, manureIsProhibited,
                                                 ExcessInfo.crop1Allowable, ExcessInfo.crop2Allowable, fertAppInfo.fallP2O5,
                                                 ref excess);

         // Mask bits for fertilizer and manure are added only when some check left a nonzero
         // level.
         if (!excess.Level.Equals(0)) {
            if (fertExcess) { excess.problemMask |= NutrientAppType.FertApp; }
            if (manureExcess) { excess.problemMask |= NutrientAppType.ManureApp; }
         }

         //N on P soils 
         if (!fertExcess) {
            // The N on P soils check runs only when no fertilizer excess was found, and it uses
            // the model's total N, P2O5 and K2O needs.
            double TotalNeedsN = resultN.TotalNeedsN;
            double TotalNeedsP2O5 = resultN.TotalNeedsP2O5;
            double TotalNeedsK2O = resultN.TotalNeedsK2O;
            getFertilizerExcessN_OnP_Soils(TotalNeedsN, TotalNeedsP2O5, TotalNeedsK2O, inputs, theFieldRestrictions, ref excess);
         }

         getCafoWRSoilRestrictions(inputs, manAppsCount, cafoRestrictedForWorR, ref excess);

         // Runs last, so the adjustment note follows all other problem text.
         getHandEnteredAdjustments(hasAdjustments, ref theCropYear, ref excess);

         return excess;
      }

      /// <summary>
      /// Clamps the rotation length to 1 through 8 and returns the last rotation year. For example,
      /// a start of 2020 with length 4 gives 2023, and a length of 12 is clamped to 8, giving 2027.
      /// A start year of 1981 or earlier sets Mandatory, adds a message and returns false.
      /// </summary>
      private bool ValidateRotationalData(ComplianceInputParams inputs, out int startYear, out int rotationLength, out int endYear, ref excessP excess) {
         bool ret = true;

         var fieldPlans = inputs.FieldPlans;
         startYear = fieldPlans.StartYear;
         rotationLength = fieldPlans.RotationLength;
         if (rotationLength < 1) { rotationLength = 1; }
         if (rotationLength > 8) { rotationLength = 8; }
         endYear = startYear + rotationLength - 1;

         if (rotationLength <= 0 || startYear <= 1981) {
            excess.Level = (int)Levels.Mandatory;
            excess.Problems += @"*** Bad or missing rotation start year(" + startYear.ToString() + @")  or length(" + rotationLength.ToString() + @").  Cannot check for fertilizer P2O5 excess." + "\r\n";
            ret = false;
         }

         return ret;
      }

      /// <summary>
      /// Sums manure and fertilizer P2O5 applied from the rotation start through this crop year. It
      /// subtracts the recommended and hand-adjusted P2O5 for the whole rotation. For example, 120
      /// plus 60 applied against 150 recommended plus 10 adjusted gives an excess of 20. It always
      /// returns true.
      /// </summary>
      private bool InitManureApps(ComplianceInputParams inputs, int cropYear, int startYear, int endYear, ref TInitAppsP2O5 InitAppsP2O5) {
         string localClassName = className + "InitManureApps()";
         bool ret = true;

         ManureFertApps manureFertApps = new ManureFertApps();
         var resultsListNM = inputs.resultsListNM;
         var resultsNM = inputs.resultsNM;
         if (resultsNM == null || resultsNM.ID.Equals(Guid.Empty)) {
            resultsNM = resultsListNM.Find(f => f.cropYear.Equals(cropYear));
         }

         if (resultsNM == null) {
            resultsNM = new SnapPlus.DejaDAL.ModelResultsNM();
         }

         // With an empty results list none of the sums are assigned. The excess is then computed
         // from the new ManureFertApps values and whatever sums InitAppsP2O5 already holds.
         if (resultsListNM.Count > 0) {
            manureFertApps.Manure.P2O5 = resultsListNM.FindAll(r => (r.cropYear >= startYear) && (r.cropYear <= cropYear)).Sum(item => item.PlanManureCreditP2O5);
            manureFertApps.Fertilizer.P2O5 = resultsListNM.FindAll(r => (r.cropYear >= startYear) && (r.cropYear <= cropYear)).Sum(item => item.PlanFertCreditP2O5);
            // The needs run to endYear while the applications stop at cropYear, so early years are
            // measured against the full rotation need.
            InitAppsP2O5.sumRecP2O5 = resultsListNM.FindAll(r => (r.cropYear >= startYear) && (r.cropYear <= endYear)).Sum(item => item.RecP2O5);
            InitAppsP2O5.sumAdjP2O5 = inputs.CropYears.FindAll(r => (r.CropYear >= startYear) && (r.CropYear <= endYear)).Sum(item => item.SpecialP2O5);
            var excessAdj = inputs.CropYears.Find(r => ((r.CropYear >= startYear) && (r.CropYear <= endYear) && (r.SpecialP2O5 > 0)));
         }

         // Total rotation application of P2O5 less the recommended and adjusted P2O5.
         // NOTE: DO NOT USE  inputs.FertAndManRecP for the following!  It breaks with pasture or other crops with start year other than the first year.
         InitAppsP2O5.rotationExcessP2O5 = Math.Round(manureFertApps.Manure.P2O5 + manureFertApps.Fertilizer.P2O5 - (InitAppsP2O5.sumRecP2O5 + InitAppsP2O5.sumAdjP2O5), MidpointRounding.AwayFromZero);

         return ret;
      }

      /// <summary>
      /// Adds each fertilizer application's positive P2O5 to the spring, at-seeding starter or
      /// non-spring buckets and to the plan total. The plan total and starterConflict are reset,
      /// but the buckets add to existing values and noAppsOverStarter is only ever cleared. Always
      /// returns true.
      /// </summary>
      private bool InitFertApps(ComplianceInputParams inputs, int cropYear, int startYear, int endYear, ref TInitAppsP2O5 InitAppsP2O5) {

         string localClassName = className + "InitFertApps()";
         bool ret = true;

         InitAppsP2O5.calcPlanFertCreditP2O5 = 0;
         List<SnapPlus.DejaDAL.FertilizerApps> fertForStarter = new List<SnapPlus.DejaDAL.FertilizerApps>();

         // break starter and other application types up into seperate buckets for calculations below.
         InitAppsP2O5.starterConflict = false;
         foreach (var fertApp in inputs.FertApps) {
            double fertAppP2O5 = calcFertilizerCredit((int)GetFertilizerCredit.Group.ALLONLY, fertApp).P2O5;
            if (fertAppP2O5 > 0) {
               InitAppsP2O5.calcPlanFertCreditP2O5 += fertAppP2O5;
               fertForStarter.Add(fertApp);
               // noAppsOverStarter clears when one application, or the running spring total,
               // rounds above maxStarter. For example, spring apps of 12 and 10 against 20 each
               // pass alone, but the total of 22 clears it.
               if (Math.Round(fertAppP2O5) > InitAppsP2O5.maxStarter) {
                  InitAppsP2O5.noAppsOverStarter = false;
               }
               if (fertApp.SeasonCode.Equals(SPRING)) {
                  InitAppsP2O5.springP2O5 += fertAppP2O5;
                  if (Math.Round(InitAppsP2O5.springP2O5) > InitAppsP2O5.maxStarter)
                     InitAppsP2O5.noAppsOverStarter = false;

                  // Only spring applications incorporated at seeding count as starter P2O5.
                  if (fertApp.Incorp.Equals((int)Incorporation.At_seeding)) {
                     InitAppsP2O5.starterP2O5 += fertAppP2O5;
                  }
               } else {
                  InitAppsP2O5.notSpringP2O5 += fertAppP2O5;
               }
            }
         }
         return ret;
      }

      /// <summary>
      /// Decides whether starter P2O5 is excused for corn or potato and sets maxStarter to 0 when
      /// it is not. It loads the plan credits, soil test wording and crop removal, and may zero
      /// rotationExcessP2O5 or flag starterConflict. It relies on the buckets from InitFertApps and
      /// always returns true.
      /// </summary>
      private bool InitStarter(ComplianceInputParams inputs, int cropYear, string crop, ref TInitAppsP2O5 InitAppsP2O5) {
         string localClassName = className + "InitStarter()";
         bool ret = true;

         string crop1 = SnapPlus.GetLookup.Data.getA2809Crop(crop, cropYear, 1).ToLower();
         string crop2 = SnapPlus.GetLookup.Data.getA2809Crop(crop, cropYear, 2).ToLower();
         InitAppsP2O5.hasCorn = SnapPlus.Utility.Parsers.Data.IsCorn(crop1, crop2);
         InitAppsP2O5.hasPotato = crop1.StartsWith("potato", StringComparison.OrdinalIgnoreCase);
         // Potato crops switch to the potato starter limit before any starter test.
         if (InitAppsP2O5.hasPotato)
            InitAppsP2O5.maxStarter = InitAppsP2O5.maxStarterPotato;

         // at least one starter app no bigger than maxStarter
         bool canHaveStarter = (InitAppsP2O5.starterP2O5 > 0) || (InitAppsP2O5.springP2O5 > 0 && Math.Round((double)InitAppsP2O5.springP2O5) <= InitAppsP2O5.maxStarter);
         InitAppsP2O5.allowStarter = (InitAppsP2O5.hasPotato || InitAppsP2O5.hasCorn) && canHaveStarter && InitAppsP2O5.noAppsOverStarter
                                    && (Math.Round((double)InitAppsP2O5.starterP2O5) <= InitAppsP2O5.maxStarter);
         if (!InitAppsP2O5.allowStarter) {
            InitAppsP2O5.maxStarter = 0;
         }

         var resultsListNM = inputs.resultsListNM;
         // Without model results, a default record is used, so the plan credits read below take
         // its default values.
         var resultsNM = inputs.resultsNM ?? new SnapPlus.DejaDAL.ModelResultsNM();
         InitAppsP2O5.planFertCreditP2O5 = Math.Round(resultsNM.PlanFertCreditP2O5, MidpointRounding.AwayFromZero);
         InitAppsP2O5.planManureCreditP2O5 = Math.Round(resultsNM.PlanManureCreditP2O5, MidpointRounding.AwayFromZero);
         InitAppsP2O5.calcPlanFertCreditP2O5 = Math.Round(InitAppsP2O5.calcPlanFertCreditP2O5, MidpointRounding.AwayFromZero);
         // A mismatch between the model's and the recomputed fertilizer P2O5 is only logged as a
         // warning, and processing continues.
         if (!InitAppsP2O5.calcPlanFertCreditP2O5.Equals(InitAppsP2O5.planFertCreditP2O5)) {
            SnapPlus.Logging.Syslog.Log.WriteEntry("planFertCreditP2O5 (" + InitAppsP2O5.planFertCreditP2O5.ToString() + ") != calcPlanFertCreditP2O5(" + InitAppsP2O5.calcPlanFertCreditP2O5.ToString() + ")"
                                    , localClassName, 3, SnapPlus.Logging.Syslog.Log.Warning);
         }

         // There is no rotation excess when no fertilizer P2O5 is planned or when fertilizer plus
         // manure stay within this year's recommendation.
         if ((InitAppsP2O5.planFertCreditP2O5 <= 0) || ((InitAppsP2O5.planFertCreditP2O5 + InitAppsP2O5.planManureCreditP2O5) <= resultsNM.RecP2O5)) {
            InitAppsP2O5.rotationExcessP2O5 = 0;
         }

         // The soil interpretation comes from the list entry for this crop year. With no entry it
         // stays 0, and the message text stays empty.
         var resultsCropYearNM = resultsListNM.FirstOrDefault(item => item.cropYear == cropYear);
         InitAppsP2O5.soilInterpP = 0;
         if (resultsCropYearNM != null) {
            InitAppsP2O5.soilInterpP = resultsCropYearNM.SoilInterpP;
         }
         InitAppsP2O5.interpHigh = "";
         switch (InitAppsP2O5.soilInterpP) {
            case (int)SoilTestInterpretation.High:
               InitAppsP2O5.interpHigh = "High";
               break;
            case (int)SoilTestInterpretation.VeryHigh:
               InitAppsP2O5.interpHigh = "Very High";
               break;
            case (int)SoilTestInterpretation.ExcessivelyHigh:
               InitAppsP2O5.interpHigh = "Excessively High";
               break;
         }
         if (!String.IsNullOrWhiteSpace(InitAppsP2O5.interpHigh)) {
            InitAppsP2O5.interpHigh = @"The P2O5 soil test interpretation is " + InitAppsP2O5.interpHigh + " for this field. ";
         }

         InitAppsP2O5.cropRemovalP2O5 = 0;
         if (inputs.resultsNM != null) {
            if (resultsListNM.Count > 0) {
               try {
                  // FirstOrDefault yields null when no entry matches the year. The resulting
                  // exception is caught, and removal falls back to 0 with an error logged.
                  InitAppsP2O5.cropRemovalP2O5 = resultsListNM.FirstOrDefault(item => item.cropYear == cropYear).CropRemovalP2O5;
               } catch (Exception ex) {
                  InitAppsP2O5.cropRemovalP2O5 = 0;
                  SnapPlus.Logging.Syslog.Log.WriteEntry(ex.Message, localClassName, SnapPlus.Logging.Syslog.Log.Error);
               }
            }
         }

         if (InitAppsP2O5.allowStarter) {
            if (InitAppsP2O5.hasPotato) {
               // Potato starter is excused when the whole planned fertilizer P2O5 fits the limit
               // and there is no non-spring P2O5.
               if ((Math.Round((double)InitAppsP2O5.planFertCreditP2O5) <= (double)InitAppsP2O5.maxStarter) && (InitAppsP2O5.notSpringP2O5 <= 0)) {
                  InitAppsP2O5.rotationExcessP2O5 = 0;
               }
            } else if (InitAppsP2O5.hasCorn) {
               try {
                  if (cropYear < 2018) {
                     // Before 2018, corn starter is excused whenever the whole planned fertilizer
                     // P2O5 fits the limit.
                     if ((Math.Round((double)InitAppsP2O5.planFertCreditP2O5) <= InitAppsP2O5.maxStarter)) {
                        InitAppsP2O5.rotationExcessP2O5 = 0;
                     }
                  } else if ((Math.Round((double)InitAppsP2O5.springP2O5) <= InitAppsP2O5.maxStarter) && (InitAppsP2O5.starterP2O5 < InitAppsP2O5.springP2O5) && (InitAppsP2O5.notSpringP2O5 <= 0)) {
                     // From 2018, spring P2O5 within the limit but above the at-seeding starter,
                     // with no non-spring P2O5, flags a conflict and leaves the excess in place.
                     InitAppsP2O5.starterConflict = true;
                  } else if (Math.Round((double)InitAppsP2O5.starterP2O5) <= (double)InitAppsP2O5.maxStarter && (InitAppsP2O5.notSpringP2O5 <= 0)) {
                     InitAppsP2O5.rotationExcessP2O5 = 0;
                  }
               }
               catch (Exception ex) {
                  SnapPlus.Logging.Syslog.Log.WriteEntry(ex.Message, localClassName, SnapPlus.Logging.Syslog.Log.Error);
               }
            }
         }

         return ret;
      }
   }
}

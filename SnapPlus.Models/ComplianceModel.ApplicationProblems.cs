/*
 * Screens one manure or fertilizer application against a field's nutrient restrictions and records
 * any violations on a FieldRestrictionProblems object. checkManureAndFertApps builds a
 * TProblemsWithApplications snapshot of the application. getProblemsWithApplicationsInit then
 * completes that snapshot with farm, field, crop and seasonal cover facts. A fixed sequence of
 * rule checks runs next, each updating the same problems object by reference, and the spring 2015
 * WPR restrictions decide the final result. Separate helpers cover surface-water (SWQMA) runoff
 * management for unincorporated applications and fields where no acres are open to manure
 * spreading.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SnapPlus.Abstract;
using SnapPlus.Utility;
using SnapPlus.Models;
using SnapPlus.DejaDAL;

namespace SnapPlus.Models
{
    public partial class ComplianceModel : SnapPlusModel<ComplianceInputParams, ComplianceResultParams>
    {
        #region Problems with Manure and Fertilizer Applications
        /// <summary>
        /// Fills the derived flags and cover values of the snapshot passed by ref, overwriting
        /// several values the caller already set, so what this method computes is what the rule
        /// checks see. nutSources and appSeason must be non-null, because both are dereferenced
        /// without a check.
        /// </summary>
        private void getProblemsWithApplicationsInit(ComplianceInputParams inputs, String NRestrictionSoilCode, 
            ref TProblemsWithApplications problemLocal)
        {
            // Placeholder year and empty crop name, used only when there are no crop years.
            problemLocal.cropYear = 1980;
            problemLocal.CropName = "";
            if (inputs.CropYears.Count > 0)
            {
                problemLocal.cropYear = inputs.CropYears[0].CropYear;
                problemLocal.CropName = inputs.CropYears[0].CropName;
                if (inputs.prevCropYear != null)
                    problemLocal.prevCropName = inputs.prevCropYear.CropName;
                else
                    problemLocal.prevCropName = "";
            }
            // A field is treated as SWQMA when it is flagged SWQMA, or when a CAFO farm's field
            // carries the CAFO-specific SWQMA flag.
            SnapPlus.DejaDAL.Farms farm = inputs.Farm;
            problemLocal.isCafo = farm.IsCafo;
            DejaDAL.FieldRestrictions field = inputs.FieldRestrictions;
            Boolean swqma = field.SWQMA;
            if (farm.IsCafo) swqma = swqma || field.CafoSWQMA;
            problemLocal.isSWQMA = swqma;
            // For fertilizer, a nutrient with no positive amount in fertSources is set to None,
            // even if the caller marked it as an application from nutSources.
            if (!problemLocal.isManure && (problemLocal.fertSources != null))
            {
                if (problemLocal.fertSources.N <= 0)
                    problemLocal.appTypeN = NutrientAppType.None;
                if (problemLocal.fertSources.P2O5 <= 0)
                    problemLocal.appTypeP2O5 = NutrientAppType.None;
            }
            problemLocal.isCompostOrTreated = (problemLocal.nutSources.nutrientType.StartsWith("Compost", StringComparison.OrdinalIgnoreCase) ||
                problemLocal.nutSources.nutrientType.StartsWith("Treated", StringComparison.OrdinalIgnoreCase));
            // Season tests use case-insensitive prefixes, so "Winter", "winter app" and "WINT" all
            // count as winter. Any season other than spring sets isNotSpringApp.
            problemLocal.isWinterApp = problemLocal.appSeason.StartsWith("Wint", StringComparison.OrdinalIgnoreCase);
            problemLocal.isNotSpringApp = !problemLocal.appSeason.StartsWith("Sprin", StringComparison.OrdinalIgnoreCase);
            problemLocal.isSpringOrSummerApp = problemLocal.appSeason.StartsWith("Sprin", StringComparison.OrdinalIgnoreCase)
                || problemLocal.appSeason.StartsWith("Summ", StringComparison.OrdinalIgnoreCase);
            problemLocal.inRotation = inputs.inRotation;
            problemLocal.isGrazing = getIsGrazing(problemLocal.nutSources.nutrientType);
            // Incorporation codes 0 and 3 count as unincorporated. Code 2 counts as neither
            // incorporated nor unincorporated.
            problemLocal.isUnincorporated = problemLocal.incorp.Equals(0) ||
                problemLocal.incorp.Equals(3);
            problemLocal.isIncorporated = !problemLocal.isUnincorporated && !problemLocal.incorp.Equals(2)
                 && !problemLocal.incorp.Equals(2);
            problemLocal.isBiosolid = getIsBiosolid(problemLocal.nutSources.nutrientType);
            problemLocal.isUnincorpDryFert = (!problemLocal.isManure &&
                problemLocal.isSolid && problemLocal.isUnincorporated);
            // Contour code 2 or any positive filter strip counts as a conservation practice.
            problemLocal.hasConservation = inputs.FieldPlans.Contour.Equals(2) ||
                inputs.FieldPlans.FilterStrip > 0;
            problemLocal.isFertilizer = !problemLocal.isManure;
            // Cover-crop and fall-seeded status come from the previous crop's name, not from the
            // current crop.
            problemLocal.prevCoverCrop = (SnapPlus.GetLookup.Data.isFallCoverCrop(problemLocal.prevCropName));
            problemLocal.isFallSeeded = SnapPlus.GetLookup.Data.isFallSeededCrop(problemLocal.prevCropName);
            problemLocal.isSpringPlanted = !problemLocal.isFallSeeded;
            problemLocal.isFertilizer = !problemLocal.isManure;
            problemLocal.inRotation = inputs.inRotation;
            problemLocal.isLongTermNoTill = inputs.isLongTermNoTill;
            problemLocal.checkSWQMANonWinterUnincorp = checkIsSWQMAManureRestriction(inputs, problemLocal.appSeason,
                problemLocal.incorp, problemLocal.isLongTermNoTill);
            problemLocal.hasFilters = checkContourFilterArea(inputs.FieldPlans, 2);
            // restricted nutrient results (cover)
            inputs.resultsR2 = SnapPlus.GetData.Data.getModelResultsR2(inputs.Field.farmID, inputs.Field.ID, problemLocal.cropYear);
            Double surface = 0;
            Double canopy = 0;
            bool hasCover = false;
            // getSeasonCover supplies surface cover, canopy and a has-cover flag for the season,
            // and reports whether those erosion results are valid.
            bool areErosionResultsValid = getSeasonCover(problemLocal.appSeason, ref surface, 
                ref canopy, ref hasCover);
            // Season index is 2 for spring and 3 for summer. Every other season, winter included,
            // stays 0.
            int season = 0;
            if (problemLocal.isSpringApp)
                season = 2;
            if (problemLocal.isSummerApp)
                season = 3;
            // Falls back to the per-season cover lists when the erosion results are not valid and
            // the list is long enough. Example: summer uses index 3 and needs at least 4 entries.
            // With surface 0.25 and canopy 35, the canopy test passes, so hasCover is true.
            if (!areErosionResultsValid && inputs.coverCanopy.Count > season)
            {
                surface = inputs.coverSurface[season];
                canopy = inputs.coverCanopy[season];
                hasCover = ((surface >= 0.30) || (canopy >= 30.0));
                // A negative surface or canopy value in the fallback lists marks the erosion
                // results as not valid.
                areErosionResultsValid = (surface >= 0) && (canopy >= 0);
            }
            problemLocal.seasonCode = season;
            problemLocal.surface = surface;
            problemLocal.canopy = canopy;
            problemLocal.hasCover = hasCover;
            problemLocal.areErosionResultsValid = areErosionResultsValid;
        }

        /// <summary>
        /// Determines if there have been prohibited manure and fertilizer applications to the field.
        /// </summary>
        /// <param name="inputs">Input parameters for nutrient and field information</param>
        /// <param name="isManure">Is this nutrient in manure application?</param>
        /// <param name="appSeason">Application season of this application event</param>
        /// <param name="incorp">Incorporation time</param>
        /// <param name="isSolid">Is the application a solid application?</param>
        /// <param name="appRate">Application rate</param>
        /// <param name="kOnly">Is the fertlizer application a K-only fertilizer?</param>
        /// <param name="npkWinterCredit">Winter credit values</param>
        /// <param name="fieldProblems">Field for determining problems
        /// </param>
        private FieldRestrictionProblems checkManureAndFertApps(ComplianceInputParams inputs, Boolean isManure, String appSeason,
            int incorp, Boolean isSolid, Double appRate, Boolean kOnly,
            AbstractSnapPlus.NPKValues npkWinterCredit, NutrientSources nutSources, FertilizerSources fertSources,
            FieldRestrictionProblems fieldProblems)
        {
            // With no crop years, the argument is returned exactly as passed, even when it is
            // null.
            if (inputs.CropYears.Count <= 0)
                return fieldProblems;
            SnapPlus.DejaDAL.Farms farm = inputs.Farm;
            DejaDAL.FieldRestrictions field = inputs.FieldRestrictions;
            Boolean swqma = field.SWQMA;
            if (farm.IsCafo) swqma = swqma || field.CafoSWQMA;

            if (fieldProblems == null)
                fieldProblems = new FieldRestrictionProblems();
            // An application with a zero or negative rate is not checked, but the caller still
            // gets a non-null problems object.
            if (appRate <= 0)
                return fieldProblems;
            // Initial flags use exact season names and treat any nonzero incorporation code as
            // incorporated. getProblemsWithApplicationsInit later recomputes several of these with
            // its own rules.
            TProblemsWithApplications local = new TProblemsWithApplications()
            {
                cropYear = inputs.CropYears[0].CropYear,
                nutSources = nutSources,
                fertSources = fertSources,
                npkWinterCredit = npkWinterCredit,
                incorp = incorp,
                appRate = appRate,
                appSeason = appSeason,
                hasConservation = inputs.FieldPlans.Contour.Equals(2) ||
                                            inputs.FieldPlans.FilterStrip > 0,
                isCafo = farm.IsCafo,
                isManure = isManure,
                isGrazing = false,
                isBiosolid = false,
                isWinterApp = (appSeason.Equals("Winter", StringComparison.OrdinalIgnoreCase)),
                isIncorporated = (incorp != 0),
                isUnincorporated = (incorp == 0),
                isSolid = isSolid,
                isSWQMA = swqma,
                kOnly = kOnly,
                isFallApp = (appSeason.Equals("Fall", StringComparison.OrdinalIgnoreCase)),
                isSpringApp = (appSeason.Equals("Spring", StringComparison.OrdinalIgnoreCase)),
                isSummerApp = (appSeason.Equals("Summer", StringComparison.OrdinalIgnoreCase)),
                isFertilizer = !isManure,
                HasAppProblems = fieldProblems.HasAppProblems,
                CropName = inputs.CropYears[0].CropName
            };
            // This previous-crop name is later replaced by inputs.prevCropYear's name in
            // getProblemsWithApplicationsInit.
            if (inputs.CropYears.Count > 1)
            {
                local.prevCropName = inputs.CropYears[1].CropName;
            }
            // Manure always marks both the N and the P2O5 channels as manure applications. Grazing
            // and biosolid status are only looked up for manure.
            if (isManure)
            {
                local.isGrazing = getIsGrazing(nutSources.nutrientType);
                local.isBiosolid = getIsBiosolid(nutSources.nutrientType);
                local.appType = NutrientAppType.ManureApp;
                local.appTypeN = NutrientAppType.ManureApp;
                local.appTypeP2O5 = NutrientAppType.ManureP2O5App;
            }
            else
            {
                local.appType = NutrientAppType.FertApp;
                // For fertilizer, the N and P2O5 channels are switched on only when nutSources
                // reports a positive amount. When nutSources is null, both stay at their default.
                if (nutSources != null)
                {
                    if (nutSources.N > 0)
                        local.appTypeN = NutrientAppType.FertApp;
                    else
                        local.appTypeN = NutrientAppType.None;

                    if (nutSources.P2O5 > 0)
                        local.appTypeP2O5 = NutrientAppType.FertP2O5App;
                    else
                        local.appTypeP2O5 = NutrientAppType.None;
                }
            }
            // Must run before the rule checks, because they read the flags and cover values it
            // fills in.
            getProblemsWithApplicationsInit(inputs, fieldProblems.NRestrictionSoilCode, ref local);

            // Each check below can add problems, details or guidance to fieldProblems through the
            // ref parameter. Later checks see what earlier ones recorded.
            isNoTillProblem(inputs, local, ref fieldProblems);

            isGuidanceDrinkingWell(inputs, local, ref fieldProblems);

            isManureWithNRestrictionProblem(inputs, local, ref fieldProblems);
            
            isConduitsToGroundWaterProblem(inputs, local, ref fieldProblems);

            isWinterAppRestrictionProblem(inputs, local, ref fieldProblems);

            isSWQMAUnincorpProblem(inputs, local, ref fieldProblems);

            isCafoSoilTestPProblem(inputs, local, ref fieldProblems);

            // A missing fertSources counts as no fertilizer N. The WPR result replaces
            // fieldProblems.
            fieldProblems = setAppWPRRestrictions2015(inputs.theCropYear.CropYear, isManure, appSeason, (fertSources != null ? fertSources.N : 0),
                field, fieldProblems);

            return fieldProblems;
        }

        /// <summary>
        /// Decides whether SWQMA rules restrict an unincorporated, non-winter, non-grazing manure
        /// application. A null app or an app with an empty ID never triggers the restriction.
        /// </summary>
        private bool checkIsSWQMAManureRestriction(ComplianceInputParams inputs, NutrientApps app, Boolean isLongTermNoTill)
        {
            Boolean isManureRestriction = false;
            if (app == null || app.ID.Equals(System.Guid.Empty))
            {
                isLongTermNoTill = false;
                return (isManureRestriction);
            }
            SnapPlus.DejaDAL.Farms farm = inputs.Farm;
            DejaDAL.FieldRestrictions fieldR = inputs.FieldRestrictions;
            isLongTermNoTill = inputs.isLongTermNoTill;

            Boolean swqma = false;
            Boolean swqma2 = fieldR.SWQMA;
            if (inputs.Farm.IsCafo) swqma2 = swqma2 || fieldR.CafoSWQMA;
            // On a CAFO farm, a SWQMA field restricts the application only when the field is not
            // in long-term no-till and key 4 of the farm's spreading-strategy mask is set.
            if (swqma2)
            {
                swqma = true;
                if (farm.IsCafo)
                {
                    swqma = (!isLongTermNoTill &&
                        SnapMath.isMaskKeySet(farm.SWQMASpreadingStrategyMask, 4));
                }
            }

            // Season code 1 (winter) and grazing both exempt the application, and only
            // incorporation code 0 counts here.
            Boolean t1 = app.SeasonCode.Equals(1);
            Boolean t2 = getIsGrazing(inputs.NutSources, app);
            isManureRestriction = (swqma && !t1 && !t2 && app.Incorp.Equals(0));

            return (isManureRestriction);
        }

        /// <summary>
        /// Adapts a season name and incorporation code into a whole-field, non-solid NutrientApps
        /// record for the current crop year, then applies the record-based check. Grazing seasons
        /// return false right away.
        /// </summary>
        private Boolean checkIsSWQMAManureRestriction(ComplianceInputParams inputs, String appSeason, 
            int incorpCode, Boolean isLongTermNoTill)
        {
            SnapPlus.DejaDAL.FieldRestrictions fieldR = inputs.FieldRestrictions;
            SnapPlus.DejaDAL.CropYears cropYear = inputs.theCropYear;
            
            if (appSeason.StartsWith("Graz", StringComparison.OrdinalIgnoreCase))
                return false;
            SnapPlus.DejaDAL.NutrientApps nutrientApp = new DejaDAL.NutrientApps();
            int code = 0;
            // Maps the season name to a code: spring 2, summer 3, winter 1, and anything else,
            // such as fall, 0.
            if (appSeason.StartsWith("Spring", StringComparison.OrdinalIgnoreCase))
                code = 2;
            if (appSeason.StartsWith("Summer", StringComparison.OrdinalIgnoreCase))
                code = 3;
            if (appSeason.StartsWith("Winter", StringComparison.OrdinalIgnoreCase))
                 code= 1;
            nutrientApp.farmID = fieldR.farmID;
            nutrientApp.fieldID =fieldR.fieldID;
            nutrientApp.CropYear = cropYear.CropYear;
            nutrientApp.IsSolid = false;
            nutrientApp.Season = appSeason;
            nutrientApp.SeasonCode = code;
            nutrientApp.Incorp = incorpCode;
            nutrientApp.PercentOfField = 100;
            return checkIsSWQMAManureRestriction(inputs, nutrientApp, isLongTermNoTill);
        }
        
        /// <summary>
        /// Returns true when the application is exempt from the SWQMA runoff rule, and false only
        /// when every condition is met. Those conditions are: crop year 2018 or later, a SWQMA
        /// field, no grazing, not winter, not liquid fertilizer, not K-only, unincorporated, no
        /// contour filter area, no conservation practice, and valid erosion results with no cover.
        /// </summary>
        private Boolean getComplianceP22Problems(ComplianceInputParams inputs, TProblemsWithApplications localInputs)
        {
            Boolean fixedProblem = true;
            if (inputs.CropYears.Count < 1)
                return fixedProblem;
            if (localInputs.cropYear < 2018)
                return fixedProblem;
            if (!localInputs.isSWQMA)
                return fixedProblem;
            if (localInputs.isGrazing)
                return fixedProblem;
            if (localInputs.isWinterApp)
                return fixedProblem;
            // Fertilizer is exempt unless it is solid. Manure is held to the rule whether it is
            // solid or liquid.
            if (localInputs.isFertilizer && (!localInputs.isSolid))
                return fixedProblem;
            if (localInputs.kOnly)
                return fixedProblem;
            if (!localInputs.isUnincorporated)
                return fixedProblem;
            if (checkContourFilterArea(inputs.FieldPlans, 2))
                return fixedProblem;
            if (localInputs.hasConservation)
                 return fixedProblem;
            if (!localInputs.areErosionResultsValid || localInputs.hasCover)
                return fixedProblem;
            fixedProblem = false;
            return fixedProblem;
        }

        /// <summary>
        /// Records SWQMA runoff-management guidance or problems for an application that
        /// getComplianceP22Problems does not exempt. It proceeds only when runoff management is
        /// already flagged or the SWQMA manure restriction applies, and only when the field has no
        /// recorded practices.
        /// </summary>
        private FieldRestrictionProblems getRunoffManagementInSWQMA(ComplianceInputParams inputs,
            TProblemsWithApplications local, FieldRestrictionProblems fieldProblems)
        {
            if (inputs.CropYears.Count < 1)
                return fieldProblems;
            Boolean t1 = getComplianceP22Problems(inputs, local);
            if (t1)
                return fieldProblems;
            String doNotApply = "";
            Boolean problemLong = checkIsSWQMAManureRestriction(inputs, local.appSeason,
                local.incorp, local.isLongTermNoTill);
            if (!fieldProblems.NoRunoffManagementSWQMA && !problemLong)
                return fieldProblems;
            if (inputs.hasPractices)
                return fieldProblems;
            Boolean swqma = true;
            // A CAFO farm that has both key 4 of its spreading-strategy mask set and long-term
            // no-till skips this check.
            if (inputs.Farm.IsCafo)
            {
                Boolean farm = SnapMath.isMaskKeySet(inputs.Farm.SWQMASpreadingStrategyMask, 4);
                Boolean t = inputs.isLongTermNoTill;
                swqma = !(farm && t);
            }
            if (!swqma)
                return fieldProblems;
            // Long-term no-till guidance is the default key. Summer applications on long-term
            // no-till fields switch to the no-permanent-vegetated-buffer key.
            int mask = (int)PracticesSWQMA.SWQMALongTermNoTill;

            // Summer and fall fertilizer, or manure not already prohibited, is handled here. Other
            // seasons go to the rotation branch below.
            if (local.isSummerApp || local.isFallApp)
            {
                if (local.isFertilizer ||
                    (local.isManure && (!local.manureIsProhibited)))
                {
                    if (local.isSummerApp)
                    {
                        if (local.isLongTermNoTill)
                        {
                            mask = (int)PracticesSWQMA.NoPermanentVegBuffer;
                        }
                        fieldProblems.Guidance590Mask =
                            SnapMath.SetMaskKey(fieldProblems.Guidance590Mask, mask,
                            true, ref doNotApply);
                    }
                    else
                    {
                        // Fall application before a crop that is not fall-seeded clears the
                        // guidance key and records a high-erosion-season problem instead. Cover is
                        // the larger of surface cover in percent and canopy, so surface 0.4 with
                        // canopy 25 gives 40.
                        if (!local.isFallSeeded)
                        {
                            fieldProblems.Guidance590Mask =
                                    SnapMath.SetMaskKey(fieldProblems.Guidance590Mask, mask,
                                    false, ref doNotApply);
                            mask = (int)PracticesSWQMA.AppHighErosionPotentialSeason;
                            fieldProblems.Problems590Mask =
                                SnapMath.SetMaskKey(fieldProblems.Problems590Mask, mask,
                                true, ref doNotApply);

                            fieldProblems.HasAppProblems |= 
                            setRestrictionProblem(local.nutSources, local.fertSources,
                                local.appType, local.appTypeN, local.appTypeP2O5);
                            fieldProblems.Cover = Math.Max(local.surface * 100.0, local.canopy);
                        }
                        else
                        {
                            fieldProblems.Guidance590Mask = SnapMath.SetMaskKey(fieldProblems.Guidance590Mask, mask,
                                    true, ref doNotApply);
                        }
                    }
                }
            }
            else
            {
                // Outside summer and fall, guidance applies only to a field in rotation with no
                // cover, manure that is not prohibited and no excess SWQMA rate.
                if (inputs.inRotation && (!local.manureIsProhibited) &&
                    (!local.hasCover) && (!fieldProblems.ExcessSWQMARate))
                {
                    if (local.isFertilizer)
                    {
                        if (local.isLongTermNoTill && (!local.isFallApp))
                        {
                            mask = (int)PracticesSWQMA.NoPermanentVegBuffer;
                        }
                        fieldProblems.Guidance590Mask =
                            SnapMath.SetMaskKey(fieldProblems.Guidance590Mask, mask,
                            true, ref doNotApply);
                    }
                    else if (((!inputs.Farm.IsCafo) && (local.isSpringApp)) &&
                        local.isLongTermNoTill)
                    {
                        fieldProblems.StrategyUnicorpLongTermNoTill = true;
                    }
                }
            }
            // SetMaskKey reports keys it could not apply through doNotApply, and these are logged
            // as a warning for the field.
            if (!String.IsNullOrWhiteSpace(doNotApply))
            {
                Logging.Syslog.Log.WriteEntry(inputs.Field.Name + " manure: " + doNotApply, className + "checkManureAndFertApps", Logging.Syslog.Log.Warning);
            }
            return fieldProblems;
        }

        /// <summary>
        /// Flags the field when manure was applied but no acres are available for spreading. The
        /// field's acreage is checked first, then each application that has no applied acres.
        /// </summary>
        private FieldRestrictionProblems getFieldRestrictionProblemsManure(ComplianceInputParams inputs,
                FieldRestrictionProblems fieldProblems)
        {
            int cropYear = inputs.theCropYear.CropYear;
            SnapPlus.DejaDAL.Farms farm = inputs.Farm;
            SnapPlus.DejaDAL.Fields field = inputs.Field;
            SnapPlus.DejaDAL.NutrientSources ns = new SnapPlus.DejaDAL.NutrientSources();
            SnapPlus.DejaDAL.FertilizerSources fs = new SnapPlus.DejaDAL.FertilizerSources();
            String noManureAcres = "This field has no acres where manure may be spread";
            Boolean spreadableAcres = !SnapPlus.GetData.Data.areSpreadableAcres(farm.IsCafo, field);
            List<NutrientApps> apps = SnapPlus.GetData.Data.getNutrientApps(field.farmID, field.ID,
                    cropYear).FindAll(f => (f.AppliedRate > 0)).ToList();
            // CAFO farms measure the field with a different acreage code than other farms.
            double area = SnapPlus.GetData.Data.getFieldAcres(field, 21).Acres;
            if (farm.IsCafo)
                area = SnapPlus.GetData.Data.getFieldAcres(field, 13).Acres;
            // Below 0.1 acres the field counts as having no spreading area, and the
            // per-application check below is skipped.
            if (area < 0.1)
            {
                if (spreadableAcres && apps.Count > 0)
                {
                    // The Contains test keeps the message from being added twice, so Details must
                    // not be null.
                    if (!fieldProblems.Details.Contains(noManureAcres))
                    {
                        fieldProblems.Details = fieldProblems.Details + noManureAcres + " in any season." + Environment.NewLine; ;
                    }
                    fieldProblems.HasAppProblems |=
                    setRestrictionProblem(ns, fs, NutrientAppType.ManureApp, NutrientAppType.None, NutrientAppType.ManureP2O5App);
                }
                return fieldProblems;
            }
            // Collects applications with a positive rate, no applied acres and an acres code other
            // than 2.
            List<NutrientApps> apps2 = SnapPlus.GetData.Data.getNutrientApps(field.farmID, field.ID,
                    cropYear).FindAll(n => (n.AppliedAcres <= 0 &&
                    n.AppliedRate > 0 && (n.AcresCode != 2)));
            if (apps2.Count > 0)
            {
                // Decides the message suffix: " in any season" when both winter and non-winter
                // applications are present, " in winter" when only winter ones are, and no suffix
                // otherwise.
                Boolean winter = apps2.Find(a => a.SeasonCode.Equals(1)) != null;
                Boolean notWinter = apps2.Find(a => !a.SeasonCode.Equals(1)) != null;
                foreach (NutrientApps app in apps2)
                {
                    if (SnapPlus.GetData.Data.getSpreadableAcres(app) <= 0)
                    {
                        if (!fieldProblems.Details.Contains(noManureAcres))
                        {
                            if (notWinter && winter)
                            {
                                noManureAcres = noManureAcres + " in any season";
                            }
                            else if (winter)
                            {
                                noManureAcres = noManureAcres + " in winter";
                            }
                            noManureAcres = noManureAcres + ".";
                            fieldProblems.Details = fieldProblems.Details + noManureAcres + "\r\n";
                        }
                        fieldProblems.HasAppProblems |=
                        setRestrictionProblem(ns, fs, NutrientAppType.ManureApp, NutrientAppType.None, NutrientAppType.ManureP2O5App);
                        // One application with no spreadable acres is enough to record the
                        // problem, so the loop stops at the first one.
                        break;
                    }
                }
            }
            return fieldProblems;
        }
        #endregion
    }
}

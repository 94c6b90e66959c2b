/*
 * Works out the restriction problems for one field and its focused crop year from the manure and
 * fertilizer applications held in a ComplianceInputParams. getFieldRestrictionProblems starts from
 * what getFieldRestrictionProblemsManure returns. It walks the manure applications and then the
 * fertilizer applications, passing one FieldRestrictionProblems object through a chain of checks
 * that each return or update it. For CAFO farms in an SWQMA,
 * getSWQMAApplicationRestrictionProblems adds strategy text to CafoDetails, and
 * setRestrictionProblem combines NutrientAppType flags into HasAppProblems. It also writes back
 * into the inputs: application IsActive flags and bits of the shared FieldRestrictions masks.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SnapPlus;
using SnapPlus.DejaDAL;
using SnapPlus.Utility;
using static SnapPlus.Utility.SnapMath;
using static SnapPlus.Models.AbstractSnapPlusModel;
using static SnapPlus.Abstract.AbstractSnapPlus;
using SnapPlus.Abstract;

namespace SnapPlus.Models
{
    /// <summary>
    /// Prepare and Run  the Compliance Engine for Operator Compliance Guidance Models
    /// </summary>
    public partial class ComplianceModel : SnapPlusModel<ComplianceInputParams, ComplianceResultParams>
    {
        #region Restriction Problems
        /// <summary>
        /// Check and Set Field Problem Messages
        /// </summary>
        /// <param name="inputs">The Inputs</param>
        /// <returns>FieldRestrictionProblems</returns>
        private FieldRestrictionProblems getFieldRestrictionProblems(ComplianceInputParams inputs)
        {
            // The result object is built in stages and every stage returns the same object. After
            // the manure pass, the method sets the soil and under-application fields and runs the
            // per-application checks for both loops. It then runs the farm-wide CAFO checks,
            // clears messages for older crop years, and finally passes the collected flags to
            // setFieldRestrictionProblemMessages.
            FieldRestrictionProblems fieldProblems = new FieldRestrictionProblems();

            CropYears focusedCropYear = inputs.theCropYear;
            // The previous crop year is the entry whose CropYear is one less than the focused
            // year. Find returns null when there is none, and prevCropName then stays empty.
            CropYears prevCropYear = inputs.CropYears.Find(f => f.CropYear.Equals(focusedCropYear.CropYear - 1));

            List<NutrientApps> NutrientApps = inputs.ManureApps;
            List<FertilizerApps> FertApps = inputs.FertApps;

            Farms theFarm = inputs.Farm;
            Fields theField = inputs.Field;
            FieldRestrictions fieldRestrictions = inputs.FieldRestrictions;
            FieldPlans fieldPlans = inputs.FieldPlans;
            ModelResultsCompliance resultsCompliance = inputs.resultsCompliance;
            ModelResultsNM resultsNM = inputs.resultsNM;
            ModelResultsPI resultsPI = inputs.resultsPI;
            ModelResultsR2 resultsR2 = inputs.resultsR2;

            // errors collects text reported by SetMaskKey. It is not cleared inside the manure
            // loop, so once it is non-empty it is logged again after each later manure
            // application.
            string errors = "";

            #region Initializations

            NutrientSources nutSource = new NutrientSources();
            FertilizerSources fertSource = new FertilizerSources();

            // placeholderFert is passed as the fertilizer argument to the gully checks for manure
            // applications. It covers the whole field and is marked inactive before the loop.
            FertilizerApps placeholderFert = new FertilizerApps();
            placeholderFert.PercentOfField = 100;

            #endregion

            // Every later step builds on the object returned here, not on the empty one created
            // above.
            fieldProblems = getFieldRestrictionProblemsManure(inputs, fieldProblems);

            List<FieldProblems> FieldProblemList = new List<FieldProblems>();


            // The problem list is taken from the inputs only when there is at least one manure or
            // fertilizer application. Otherwise it stays an empty list, and neither gully check
            // can match.
            if (NutrientApps.Count > 0 || FertApps.Count > 0)
            {
                FieldProblemList = inputs.fieldProblemList;
            }

            getSeasonCover(DBConstants.tdSeasonSpring);

            string prevCropName = "";


            if (prevCropYear != null)
            {
                prevCropName = prevCropYear.CropName;
            }


            // An empty NRestriction code leaves both N-restriction fields as the manure pass set
            // them.
            if (fieldRestrictions.NRestriction.Length > 0)
            {
                fieldProblems.NRestrictedSoil = fieldRestrictions.NRestrictionSoilSymbol;
                fieldProblems.NRestrictionSoilCode = fieldRestrictions.NRestriction;
            }



            if (fieldRestrictions.CafoNRestriction.Length > 0)
            {
                // When no CAFO soil symbol is stored (empty or none), the symbol is looked up from
                // the field. The lookup is handed a copy of the restrictions, so whatever it
                // writes to that object does not reach fieldRestrictions.
                if (SnapPlus.Utility.Parsers.Data.isEmptyOrNone(fieldRestrictions.CafoNRestrictionSoilSymbol))
                {
                    FieldRestrictions tempRestrictions = new FieldRestrictions();
                    Classes.CopyTo(fieldRestrictions, tempRestrictions);
                    string NRestrictedSoilSymbol;

                    GetData.Data.getNRestrictedSoilRestrictions(inputs.Field, tempRestrictions, false, true, out NRestrictedSoilSymbol);

                    fieldProblems.CafoNRestrictedSoil = NRestrictedSoilSymbol;
                }
                else
                {
                    fieldProblems.CafoNRestrictedSoil = fieldRestrictions.CafoNRestrictionSoilSymbol;
                }

                fieldProblems.CafoNRestrictionSoilCode = fieldRestrictions.CafoNRestriction;
            }

            // A nutrient is flagged only when its net recommendation is below -50. For example,
            // NetRecN of -60 sets NUnderApplied to -60 and sets UnderApplied, while exactly -50
            // sets nothing. UnderApplied is shared by N, P2O5 and K2O, so any one of them sets it.
            if (inputs.NetRecN < -50)
            {
                fieldProblems.NUnderApplied = inputs.NetRecN;
                fieldProblems.UnderApplied = true;
            }

            if (inputs.NetRecP2O5 < -50)
            {
                fieldProblems.P2O5UnderApplied = inputs.NetRecP2O5;
                fieldProblems.UnderApplied = true;
            }

            if (inputs.NetRecK2O < -50)
            {
                fieldProblems.K2OUnderApplied = inputs.NetRecK2O;
                fieldProblems.UnderApplied = true;
            }

            NPKValues appliedNutrients = new NPKValues();

            #region 1. Get Spring Manure Credit
            // Credit from the manure applications with season code 1 is summed here. This one
            // total is passed to checkManureAndFertApps for every manure application below, not a
            // per-application value.
            foreach (NutrientApps app in NutrientApps)
            {
                if (app.SeasonCode.Equals(1))
                {
                    NPKValues manureCredit = CalcManureCredit(app);
                    appliedNutrients.N += manureCredit.N;
                    appliedNutrients.P2O5 += manureCredit.P2O5;
                    appliedNutrients.K2O += manureCredit.K2O;

                }
            }
            #endregion




            #region 2. Process Manure Applications
            // area is passed by reference to get2015WellRestrictions, so it accumulates across all
            // manure applications. It is reset to 0 before the fertilizer loop.
            double area = 0;
            // These counts drive isWinter and isSpring near the end. Grazing applications are
            // counted in total and when frozen; non-grazing applications are counted only when
            // frozen.
            int grazingAppCount = 0;
            int grazingSpringAppCount = 0;

            int nonGrazingAppCount = 0;
            bool hasSpringNonGrazingSolidApp = false;

            placeholderFert.IsActive = false;
            fertSource.IsActive = false;

            foreach (NutrientApps manApp in NutrientApps)
            {
                // An application counts as frozen when its season code is 1 or it is marked as
                // frozen ground. This choice decides between the Well200 check and the conduit
                // warning below.
                bool isFrozen = manApp.SeasonCode.Equals(1) || manApp.IsFrozenGround;
                manApp.IsActive = true;

                // An application whose sourceID matches no nutrient source is still marked active
                // but skips every check in this loop.
                nutSource = inputs.NutSources.Find(f => f.ID.Equals(manApp.sourceID));

                if (nutSource != null)
                {
                    // An application is grazing when the source's nutrient type is grazing or its
                    // incorporation code is 3. Grazing applications skip the Well50, Well200 and
                    // conduit checks but still reach the other checks.
                    bool isGrazingApp = getIsGrazing(nutSource.nutrientType) || manApp.Incorp.Equals(3);

                    if (isGrazingApp)
                    {
                        grazingAppCount++;

                        if (isFrozen)
                        {
                            grazingSpringAppCount++;
                        }
                    }
                    else
                    {
                        if (isFrozen)
                        {
                            // The OR keeps this flag true once any frozen non-grazing application
                            // is solid.
                            hasSpringNonGrazingSolidApp |= manApp.IsSolid;
                            nonGrazingAppCount++;
                        }
                    }

                    // A source with zero N and zero P2O5 but positive K2O is treated as K2O-based.
                    // For example, 0-0-60 gives true and 0-0-0 gives false.
                    bool isBasedOnK2O = nutSource.N.Equals(0) && nutSource.P2O5.Equals(0) && nutSource.K2O > 0;

                    fieldProblems = checkManureAndFertApps(inputs, true, manApp.Season, manApp.Incorp, manApp.IsSolid, manApp.AppliedRate, isBasedOnK2O, appliedNutrients, nutSource, fertSource, fieldProblems);

                    // The conduit tests depend on farm type, and each is false for the other type.
                    // A CAFO farm also counts the CAFO tile-buffer bit; a non-CAFO farm uses only
                    // the conduit mask and the 200 ft conduit bit of the 590 mask.
                    bool isCafoConduits = (theFarm.IsCafo && (fieldRestrictions.RestrictionMaskConduits > 0 || isMaskKeySet(fieldRestrictions.RestrictionMask590, DBConstants.msRestrictionMask_200FtCondit) || isMaskKeySet(fieldRestrictions.RestrictionMaskConduitsCafo, DBConstants.msRestrictionMask_TileBufferCafo)));
                    bool isConduits = (!theFarm.IsCafo && (fieldRestrictions.RestrictionMaskConduits > 0 || isMaskKeySet(fieldRestrictions.RestrictionMask590, DBConstants.msRestrictionMask_200FtCondit)));

                    // Well50 is flagged at most once, because the !fieldProblems.Well50 test stops
                    // later applications from adding the flags again. Only non-grazing
                    // applications in crop years before DatabaseVersion3 can set it.
                    if (!fieldProblems.Well50 && !isGrazingApp && fieldRestrictions.Well50)
                    {
                        if (manApp.CropYear < DBConstants.DatabaseVersion3)
                        {
                            fieldProblems.Well50 = true;

                            fieldProblems.HasAppProblems |= setRestrictionProblem(nutSource, fertSource, NutrientAppType.ManureApp, NutrientAppType.None, NutrientAppType.N);
                        }
                    }

                    if (isFrozen)
                    {
                        if (!isGrazingApp && !fieldProblems.Well200 && fieldRestrictions.Well200)
                        {
                            // fieldRestrictions is the same object as inputs.FieldRestrictions, so
                            // setting bit 4096 here changes the caller's restrictions and is seen
                            // by every later check.
                            fieldRestrictions.RestrictionMask590 = SetMaskKey(fieldRestrictions.RestrictionMask590, 4096, true, ref errors);
                            fieldProblems.Well200 = true;
                        }
                    }
                    else
                    {
                        // Non-frozen, non-grazing applications on a conduit field get the seepage
                        // impact-map warning. Both branches set the same bit, and farm type only
                        // selects which conduit test applies.
                        if (!isGrazingApp)
                        {
                            if (!theFarm.IsCafo & isConduits) //590
                            {
                                fieldProblems.Guidance590Mask = SetMaskKey(fieldProblems.Guidance590Mask, DBConstants.msWarning_590_AppliedSeepageImpactMap, true, ref errors);
                            }
                            else if (theFarm.IsCafo && isCafoConduits)
                            {
                                fieldProblems.Guidance590Mask = SetMaskKey(fieldProblems.Guidance590Mask, DBConstants.msWarning_590_AppliedSeepageImpactMap, true, ref errors);
                            }
                        }
                    }

                    // The checks update fieldProblems through the ref argument, so the return
                    // value is not needed here.
                    getSWQMAApplicationRestrictionProblems(inputs, manApp, ref fieldProblems);

                    // The cover for this application's season is passed into the 2015 restriction
                    // checks.
                    cover cover = getSeasonCover(manApp.Season);

                    nutSource.IsActive = true;

                    #region manure 2015 Restrictions
                    fieldProblems = get2015RestrictionProblems(theFarm.IsCafo, isFrozen, fieldRestrictions, cover, manApp, nutSource, fieldProblems);
                    #endregion

                    #region manure Well Restrictions
                    fieldProblems = get2015WellRestrictions(theFarm.IsCafo, focusedCropYear, fieldRestrictions, fertSource, nutSource, manApp.SeasonCode, manApp.AppliedRate, manApp.Incorp, fieldProblems, ref area);
                    #endregion

                    // The gully checks run only when the problem list holds the matching code. The
                    // manure application is paired with placeholderFert.
                    if (FieldProblemList.FindAll(f => f.ProblemCode.Equals(DBConstants.rtEphemeralGully)).Count > 0)
                    {
                        fieldProblems = getEphemeralChannel(fieldPlans, nutSource, manApp, fertSource, placeholderFert, prevCropName, focusedCropYear.CropName, resultsR2, fieldProblems);
                    }

                    if (FieldProblemList.FindAll(f => f.ProblemCode.Equals(DBConstants.rtGulleyErosion)).Count > 0)
                    {
                        fieldProblems = getGulleyErosion(fieldPlans, nutSource, manApp, fertSource, placeholderFert, prevCropName, focusedCropYear.CropName, resultsR2, fieldProblems);
                    }

                    if (!string.IsNullOrWhiteSpace(errors))
                    {
                        // Any SetMaskKey errors gathered so far are written to the system log as a
                        // warning, tagged with the field name.
                        SnapPlus.Logging.Syslog.Log.WriteEntry(theField.Name + " manure: " + errors, className + "getFieldRestrictionProblems", SnapPlus.Logging.Syslog.Log.Warning);
                    }

                }
            }
            #endregion

            #region 3. Process Fert Applications

            // For fertilizer applications the manure arguments are an inactive, empty nutrient
            // source and app1, an inactive application covering 100 percent of the field. This
            // mirrors placeholderFert in the manure loop.
            nutSource = new NutrientSources();
            nutSource.IsActive = false;

            NutrientApps app1 = new NutrientApps();
            app1.IsActive = false;
            app1.PercentOfField = 100;

            area = 0;

            foreach (FertilizerApps fertApp in FertApps)
            {
                fertApp.IsActive = true;

                // A fertilizer application with no matching source is marked active but is not
                // checked.
                fertSource = inputs.FertSources.Find(f => f.ID.Equals(fertApp.sourceID));

                if (fertSource != null)
                {

                    bool isBasedOnK2O = fertSource.N.Equals(0) && fertSource.P2O5.Equals(0) && fertSource.K2O > 0;

                    NPKValues fertCredit = new NPKValues();

                    // Only solid fertilizer earns a credit, computed as lime type 16. Liquid
                    // fertilizer passes a zero credit into the checks.
                    if (fertApp.IsSolid)
                    {
                        NPKValues limeCredit = CalcFertilizerCredit(DBConstants.srFertLimeType16, fertApp);
                        fertCredit.N += limeCredit.N;
                        fertCredit.P2O5 += limeCredit.P2O5;
                        fertCredit.K2O += limeCredit.K2O;
                    }

                    fieldProblems = checkManureAndFertApps(inputs, false, fertApp.Season, fertApp.Incorp, fertApp.IsSolid, fertApp.Rate, isBasedOnK2O, fertCredit, nutSource, fertSource, fieldProblems);

                    // IncorpNotPossibleNoTill is a field-level flag. Once any check sets it, each
                    // later fertilizer application with a positive rate adds the P2O5 and K2O
                    // flags for whichever of those nutrients its source contains.
                    if (fieldProblems.IncorpNotPossibleNoTill && fertApp.Rate > 0)
                    {
                        if (fertSource.P2O5 > 0)
                        {
                            fieldProblems.HasAppProblems |= NutrientAppType.FertP2O5App;
                        }

                        if (fertSource.K2O > 0)
                        {
                            fieldProblems.HasAppProblems |= NutrientAppType.FertK2OApp;
                        }
                    }

                    #region fertilizer Well Restrictions
                    fieldProblems = get2015WellRestrictions(theFarm.IsCafo, focusedCropYear, fieldRestrictions, fertSource, nutSource, fertApp.SeasonCode, fertApp.Rate, fertApp.Incorp, fieldProblems, ref area);
                    #endregion

                    if (FieldProblemList.FindAll(f => f.ProblemCode.Equals(DBConstants.rtEphemeralGully)).Count > 0)
                    {
                        fieldProblems = getEphemeralChannel(fieldPlans, nutSource, app1, fertSource, fertApp, prevCropName, focusedCropYear.CropName, resultsR2, fieldProblems);
                    }

                    if (FieldProblemList.FindAll(f => f.ProblemCode.Equals(DBConstants.rtGulleyErosion)).Count > 0)
                    {
                        fieldProblems = getGulleyErosion(fieldPlans, nutSource, app1, fertSource, fertApp, prevCropName, focusedCropYear.CropName, resultsR2, fieldProblems);
                    }
                }
            }
            #endregion

            bool hasSpringManure;
            bool hasWinterManure;
            bool hasManureAppsThisYear;

            // Of the three outputs, only hasManureAppsThisYear is used below.
            getNutrientAppTypes(inputs.NutSources, inputs.ManureApps, out hasSpringManure, out hasWinterManure, out hasManureAppsThisYear);

            #region Reset Masks
            // These three CAFO SWQMA problem bits are cleared before the CAFO block runs, so they
            // never carry over from the earlier steps into the final messages.
            fieldProblems.ProblemsCafoMask = SetMaskKey(fieldProblems.ProblemsCafoMask, DBConstants.msProblem_CafoA2_SWQMA, false, ref errors);
            fieldProblems.ProblemsCafoMask = SetMaskKey(fieldProblems.ProblemsCafoMask, DBConstants.msProblem_CafoD0_SWQMA_Unincorp, false, ref errors);
            fieldProblems.ProblemsCafoMask = SetMaskKey(fieldProblems.ProblemsCafoMask, DBConstants.msProblem_CafoB2_SWQMA, false, ref errors);
            #endregion

            #region CAFO and SWQMA Restrictions

            if (theFarm.IsCafo & hasManureAppsThisYear)
            {
                // appType keeps the current HasAppProblems when that value already compares as at
                // least ManureApp; otherwise it becomes ManureApp. Each check below ORs appType
                // with its extra flags. For example, with None so far, the R check adds
                // ManureApp|N.
                NutrientAppType appType = fieldProblems.HasAppProblems < NutrientAppType.ManureApp
                                                                        ? NutrientAppType.ManureApp
                                                                        : fieldProblems.HasAppProblems;

                // The R check fires when the CAFO N restriction code contains the letter R and the
                // field is not marked as having CAFO R soils. The W check below follows the same
                // pattern with W. The flag tests make each one fire only once.
                if (!fieldProblems.IsManureAppliedWithRRestriction && fieldRestrictions.CafoNRestriction.Contains("R") && !fieldRestrictions.CafoRSoils)
                {
                    fieldProblems.IsManureAppliedWithRRestriction = true;

                    fieldProblems.HasAppProblems |= setRestrictionProblem(appType, NutrientAppType.ManureApp, NutrientAppType.N);
                }

                if (!fieldProblems.IsManureAppliedWithWRestriction && fieldRestrictions.CafoNRestriction.Contains("W") && !fieldRestrictions.CafoWSoils)
                {
                    fieldProblems.IsManureAppliedWithWRestriction = true;

                    fieldProblems.HasAppProblems |= setRestrictionProblem(appType, NutrientAppType.ManureApp, NutrientAppType.N);
                }

                // Soil test P must be above 200 ppm, so exactly 200 does not count. Only ManureApp
                // is added here, because the last argument is None.
                if (!fieldProblems.IsSoilTstGT200ppm && inputs.SoilTest.AvgP > 200)
                {
                    fieldProblems.IsSoilTstGT200ppm = true;

                    fieldProblems.HasAppProblems |= setRestrictionProblem(appType, NutrientAppType.ManureApp, NutrientAppType.None);
                }

                // The farm has no spreading strategy chosen and the field lies in a state or CAFO
                // SWQMA.
                if (!fieldProblems.IsSWQMASpreadingStrategySelected && theFarm.SWQMASpreadingStrategyMask == 0)
                {

                    if (fieldRestrictions.SWQMA || fieldRestrictions.CafoSWQMA)
                    {
                        fieldProblems.IsSWQMASpreadingStrategySelected = true;

                        fieldProblems.HasAppProblems |= setRestrictionProblem(appType, NutrientAppType.ManureApp, NutrientAppType.N);
                    }
                }

                checkCafoSilurianLT20Feet(inputs, ref fieldProblems);
            }
            else
            {
                // Outside the CAFO path, the Silurian two-year bit is removed when it is set and
                // the Silurian LT20 bit is not. Subtracting is valid only because the bit was
                // tested first: a set bit loses exactly its own value and the other bits are left
                // alone.
                if (isMaskKeySet(inputs.FieldRestrictions.RestrictionMaskCafo, DBConstants.msCafoRestrictionSilurianLT20) == false)
                {
                    if (isMaskKeySet(inputs.FieldRestrictions.RestrictionMaskCafo, DBConstants.msCafoRestrictionSilurianTotalIn2Years) == true)
                    {
                        inputs.FieldRestrictions.RestrictionMaskCafo -= DBConstants.msCafoRestrictionSilurianTotalIn2Years;
                    }
                }
            }

            #endregion

            #region Clear 2017 Messages
            // For crop years before DatabaseVersion3, all guidance, warning and compliance masks
            // and the guidance message are cleared after every check has run. Only newer crop
            // years keep them.
            if (focusedCropYear.CropYear < DBConstants.DatabaseVersion3)
            {
                fieldProblems.GuidanceMessage = "";
                fieldProblems.Guidance590Mask = 0;
                fieldProblems.GuidanceCafoMask = 0;
                fieldProblems.Warnings590Mask = 0;
                fieldProblems.WarningsCafoMask = 0;

                fieldProblems.ComplianceMask = 0;
            }
            #endregion

            #region 2018 Set COllection Message for non manure apps
            bool isSpring = false;
            bool isWinter = false;
            bool isRotation = false;
            bool isManure = false;

            // Inside this block the count exceeds grazingAppCount, so isWinter is true whenever
            // any manure application is non-grazing. isSpring compares frozen non-grazing with
            // frozen grazing counts; for example, 2 against 1 gives true. isManure is true when
            // any manure application has a season code other than 1.
            if (NutrientApps.Count > 0)
            {
                if (grazingAppCount < NutrientApps.Count)
                {
                    isWinter = NutrientApps.Count > grazingAppCount;
                    isSpring = nonGrazingAppCount > grazingSpringAppCount;
                    isManure = NutrientApps.Find(f => !f.SeasonCode.Equals(1)) != null;

                    isRotation = isManure;
                }
            }


            if (FertApps.Count > 0)
            {
                // A fertilizer application with a season code other than 1 also sets isRotation.
                isRotation |= FertApps.Find(f => !f.SeasonCode.Equals(1)) != null;
            }

            // The multiple-collection warning is removed when there is no application outside
            // season code 1 or the crop year is older. errors is emptied first, so it holds only
            // what this call reports.
            if (!isRotation || focusedCropYear.CropYear < DBConstants.DatabaseVersion3)
            {
                int key = DBConstants.msWarning_590_SetMultipleCollection;
                errors = "";
                fieldProblems.Guidance590Mask = SetMaskKey(fieldProblems.Guidance590Mask, key, false, ref errors);
            }
            #endregion

            // isIncorp is true when any manure application has incorporation code 0.
            bool isIncorp = NutrientApps.Find(f => f.Incorp.Equals(0)) != null;
            bool isGraze = NutrientApps.Find(f => f.SeasonCode.Equals(1) && GetData.Data.getIsGrazing(f)) != null;
            bool isInjection = NutrientApps.Find(f => f.SeasonCode.Equals(1) && !GetData.Data.getIsGrazing(f)) != null;

            #region Reset hasSpringManure
            // When every season-code-1 manure application is grazing, the solid non-grazing flag
            // is cleared before the messages are built.
            if (isGraze && !isInjection)
            {
                hasSpringNonGrazingSolidApp = false;
            }
            #endregion

            #region Set Field Restriction Problem Messages
            // The message step receives both the flags derived after the loops and the model
            // results.
            fieldProblems = setFieldRestrictionProblemMessages(inputs.MapRestrictions, fieldProblems, theField, fieldPlans, fieldRestrictions, focusedCropYear, isIncorp, isWinter, hasSpringNonGrazingSolidApp, isSpring, isManure, resultsPI, resultsNM, resultsCompliance, theFarm.IsCafo);
            #endregion

            return fieldProblems;
        }


        /// <summary>
        /// getSWQMAApplicationRestrictionProblems
        /// </summary>
        /// <param name="inputs"></param>
        /// <param name="manApp"></param>
        /// <param name="fieldProblems"></param>
        /// <returns></returns>
        private FieldRestrictionProblems getSWQMAApplicationRestrictionProblems(ComplianceInputParams inputs, NutrientApps manApp, ref FieldRestrictionProblems fieldProblems)
        {
            //Nothing to check for an application without a rate
            if(manApp !=null)
            {
                // For one manure application, this adds CAFO SWQMA spreading-strategy problems or
                // the non-CAFO long-term no-till flag. It leaves fieldProblems unchanged when the
                // application's Rate is zero or negative, before crop year 2017, outside an SWQMA,
                // or for grazing. The check uses Rate, while later rate comparisons use
                // AppliedRate.
                if (manApp.Rate <= 0)
                {
                    return fieldProblems;
                }
            }

            //Check Inputs
            Farms theFarm = inputs.Farm;
            Fields theField = inputs.Field;
            FieldPlans fieldPlans = inputs.FieldPlans;
            FieldRestrictions fieldRestrictions = inputs.FieldRestrictions;

            CropYears focusedCropYear = inputs.theCropYear;

            // Crop years before 2017 return unchanged.
            int compliancePlanCropYearStart = 2017;

            if (focusedCropYear.CropYear < compliancePlanCropYearStart)
            {
                return fieldProblems;
            }

            bool isSWQMA = fieldRestrictions.SWQMA;
            // isAppliedInSWQMA already includes isSWQMA. The early return therefore happens only
            // when the field is not in a state SWQMA and is not a CAFO farm with a CAFO SWQMA.
            bool isAppliedInSWQMA = isSWQMA || (theFarm.IsCafo && fieldRestrictions.CafoSWQMA);

            if (!isSWQMA && !isAppliedInSWQMA)
            {
                return fieldProblems;
            }

            bool isFallCover = inputs.isFallCover;
            bool isFallSeeded = inputs.isFallSeeded;

            bool isCoverCropApplied = isFallCover | isFallSeeded;
            bool isLongTermNoTill = inputs.isLongTermNoTill;
            bool hasPractices = inputs.hasPractices;

            bool isAppWinter = manApp.SeasonCode.Equals(2);
            bool isAppSpring = manApp.SeasonCode.Equals(3);

            bool isCoverSpecified = false;

            // This flag is cleared on every call that gets this far, even before the grazing
            // return. A grazing application therefore leaves it false even if an earlier
            // application set it, and the caller's later SWQMA check reads that value.
            fieldProblems.IsSWQMASpreadingStrategySelected = false;

            //Check if grazing
            if (getIsGrazing(inputs.NutSources, manApp))
            {
                return fieldProblems;
            }


            // Non-CAFO farms always return from this block. From 2018 on, when there is no fall
            // cover or seeding and the application is unincorporated in season code 2 or 3, and
            // the field is neither perennial nor has practices, StrategyUnicorpLongTermNoTill is
            // set to isLongTermNoTill, which may be false.
            if (!theFarm.IsCafo)
            {
                if (focusedCropYear.CropYear < 2018)
                {
                    return fieldProblems;
                }

                double prevCropAverageYield = 0;
                double prevCropResidueLBSPerAcreTon = 0;
                bool isPerennial = false;

                isCoverSpecified = getSeasonCover(manApp.Season, ref prevCropAverageYield, ref prevCropResidueLBSPerAcreTon, ref isPerennial);

                if (!isCoverCropApplied)
                {
                    if (manApp.Incorp.Equals(0) && (isAppWinter || isAppSpring) && !isPerennial && !hasPractices)
                    {
                        fieldProblems.StrategyUnicorpLongTermNoTill = isLongTermNoTill;
                    }
                }

                return fieldProblems;
            }

            #region CAFO trumps SWQMA
            string problemMessage = "";
            int problemKey = -1;
            string errors = "";

            // A CAFO farm with no strategy chosen gets the key 0 message once, because it is
            // appended only when CafoDetails does not already contain it. The farm also gets the
            // ManureApp flag, and the method returns before any strategy test.
            if (theFarm.SWQMASpreadingStrategyMask == 0)
            {
                fieldProblems.HasAppProblems |= setRestrictionProblem(NutrientAppType.ManureApp, NutrientAppType.ManureApp, NutrientAppType.None);

                fieldProblems.IsSWQMASpreadingStrategySelected = true;

                problemKey = 0;
                errors = "NONE";

                problemMessage = Lists.Data.GetStrategyProblemMessage(problemKey, errors);

                if (!fieldProblems.CafoDetails.Contains(problemMessage))
                {
                    fieldProblems.CafoDetails += problemMessage + "\r\n";
                }


                fieldProblems.HasAppProblems |= setRestrictionProblem(NutrientAppType.ManureApp, NutrientAppType.ManureApp, NutrientAppType.None);
                return fieldProblems;
            }
            #endregion

            // On CAFO farms, applications with season code 1 return without a strategy message.
            if (manApp.SeasonCode.Equals(1))
            {
                return fieldProblems;
            }

            bool IsNoTill = GetLookup.Data.isTillageNoTill(focusedCropYear.Tillage);

            // Each strategy is one bit of the farm mask: 2, 4, 8, 16, 32 and 64.
            // isSWQMAResidueContourUIFSpecified below is true when any of 8 to 64 is set.
            bool isSWQMALongTermNoTillSpecified = isMaskKeySet(theFarm.SWQMASpreadingStrategyMask, 2);
            bool isSWQMALongTermNoTillUIFCropCoverSpecified = isMaskKeySet(theFarm.SWQMASpreadingStrategyMask, 4);
            bool isSWQMAResidueSpecified = isMaskKeySet(theFarm.SWQMASpreadingStrategyMask, 8);
            bool isSWQMAResidueUIFSpecified = isMaskKeySet(theFarm.SWQMASpreadingStrategyMask, 16);
            bool isSWQMAContourSpecified = isMaskKeySet(theFarm.SWQMASpreadingStrategyMask, 32);
            bool isSWQMAContourUIFSpecified = isMaskKeySet(theFarm.SWQMASpreadingStrategyMask, 64);

            bool isSWQMAResidueContourUIFSpecified = isSWQMAResidueSpecified | isSWQMAResidueUIFSpecified | isSWQMAContourSpecified | isSWQMAContourUIFSpecified;

            // These two compare the whole mask, not one bit. Mask 2 alone gives
            // isOnlyInjectOnlySpecified, and mask 4 alone gives
            // isLongTermNoTillUIFCropCoverSpecified. Mask 6 (2|4) makes both false but makes
            // isLongTermNoTillAndResidueOnly true, and mask 12 (4|8) makes
            // isOnlyLongTermNoTillUIFSpecified true.
            bool isOnlyInjectOnlySpecified = theFarm.SWQMASpreadingStrategyMask.Equals(2);
            bool isLongTermNoTillUIFCropCoverSpecified = theFarm.SWQMASpreadingStrategyMask.Equals(4);
            bool isLongTermNoTillAndResidueOnly = isSWQMALongTermNoTillSpecified && isSWQMALongTermNoTillUIFCropCoverSpecified && !isSWQMAResidueContourUIFSpecified;

            bool isOnlyLongTermNoTillUIFSpecified = !isSWQMALongTermNoTillSpecified && isSWQMALongTermNoTillUIFCropCoverSpecified && isSWQMAResidueContourUIFSpecified;
            // & binds tighter than &&, so all three terms must hold: neither bit 2 nor bit 4 is
            // set, but some bit from 8 to 64 is, as with mask 8.
            bool isNoStrategySpecified = !isSWQMALongTermNoTillSpecified && !isSWQMALongTermNoTillUIFCropCoverSpecified & isSWQMAResidueContourUIFSpecified;

            bool isSWQMAOutOfRotation = false;
            bool isOutOfRotation = !inputs.inRotation;
            double AllowedLiquidRate = double.MaxValue;

            // Solid applications keep AllowedLiquidRate at double.MaxValue, so
            // isSWQMAOutOfRotation is always true for them. Liquid applications compare against
            // the table rate; for example, allowed 5000 and applied 4000 gives true, while applied
            // 6000 gives false.
            if (!manApp.IsSolid)
            {
                AllowedLiquidRate = GetData.Data.getMaxSurfaceLiquidManureRateInSWQMA(theFarm, theField, inputs.resultsR2, manApp.CropYear, manApp.SeasonCode, true, isLongTermNoTill, isOutOfRotation);
            }

            if (manApp.AppliedRate <= AllowedLiquidRate)
            {
                isSWQMAOutOfRotation = true;
            }


            problemMessage = "";
            problemKey = -1;
            errors = "";

            // changedWordingPos stays -1 unless a message has its wording changed or a rate
            // inserted.
            int changedWordingPos = -1;

            // Incorporation codes 2 and 1 run the same tests; code 0 is unincorporated surface
            // application.
            switch (manApp.Incorp)
            {
                case 2:
                    {
                        // With mask exactly 4 on a field that is not long-term no-till, the key 9
                        // message is used, with "unincorporated" reworded for this application
                        // type.
                        if (isLongTermNoTillUIFCropCoverSpecified && !isLongTermNoTill)
                        {
                            problemKey = 9;
                            errors = "CAFO_LONG_TERM_NO_TILL_INJECT_ONLY_A";

                            problemMessage = Lists.Data.GetStrategyProblemMessage(problemKey, errors);
                            // The wording is changed for incorporated or injected applications.
                            // changedWordingPos marks where that wording starts so the text before it
                            // can be used as the duplicate key.
                            problemMessage = problemMessage.Replace("unincorporated", "incorporated or injected");
                            changedWordingPos = problemMessage.IndexOf("incorporated");
                        }
                        else if (isOnlyLongTermNoTillUIFSpecified)
                        {
                            // With bit 4 plus a residue or contour bit but not bit 2, a message
                            // appears only when the field is not long-term no-till. The wording is
                            // changed only when the crop year's tillage is no-till.
                            if (!isLongTermNoTill)
                            {
                                if (IsNoTill)
                                {
                                    problemKey = 11;
                                    errors = "CAFO_LONG_TERM_NO_TILL_INJECT_ONLY_D";

                                    problemMessage = Lists.Data.GetStrategyProblemMessage(problemKey, errors);
                                    problemMessage = problemMessage.Replace("unincorporated", "incorporated or injected");
                                    changedWordingPos = problemMessage.IndexOf("incorporated");
                                }
                                else
                                {
                                    problemKey = 11;
                                    errors = "CAFO_LONG_TERM_NO_TILL_INJECT_ONLY_D";

                                    problemMessage = Lists.Data.GetStrategyProblemMessage(problemKey, errors);
                                }
                            }
                        }
                        else if (isSWQMALongTermNoTillUIFCropCoverSpecified && !isSWQMALongTermNoTillSpecified && isLongTermNoTill)
                        {
                            problemKey = 11;
                            errors = "CAFO_LONG_TERM_NO_TILL_INJECT_ONLY_D";

                            problemMessage = Lists.Data.GetStrategyProblemMessage(problemKey, errors);
                        }
                        break;
                    }
                case 1:
                    {
                        // Same tests and keys as case 2.
                        if (isLongTermNoTillUIFCropCoverSpecified && !isLongTermNoTill)
                        {
                            problemKey = 9;
                            errors = "CAFO_LONG_TERM_NO_TILL_INJECT_ONLY_A";

                            problemMessage = Lists.Data.GetStrategyProblemMessage(problemKey, errors);
                            problemMessage = problemMessage.Replace("unincorporated", "incorporated or injected");
                            changedWordingPos = problemMessage.IndexOf("incorporated");
                        }
                        else if (isOnlyLongTermNoTillUIFSpecified)
                        {
                            if (!isLongTermNoTill)
                            {
                                if (IsNoTill)
                                {
                                    problemKey = 11;
                                    errors = "CAFO_LONG_TERM_NO_TILL_INJECT_ONLY_D";

                                    problemMessage = Lists.Data.GetStrategyProblemMessage(problemKey, errors);
                                    problemMessage = problemMessage.Replace("unincorporated", "incorporated or injected");
                                    changedWordingPos = problemMessage.IndexOf("incorporated");
                                }
                                else
                                {
                                    problemKey = 11;
                                    errors = "CAFO_LONG_TERM_NO_TILL_INJECT_ONLY_D";

                                    problemMessage = Lists.Data.GetStrategyProblemMessage(problemKey, errors);
                                }
                            }
                        }
                        else if (isSWQMALongTermNoTillUIFCropCoverSpecified && !isSWQMALongTermNoTillSpecified && isLongTermNoTill)
                        {
                            problemKey = 11;
                            errors = "CAFO_LONG_TERM_NO_TILL_INJECT_ONLY_D";

                            problemMessage = Lists.Data.GetStrategyProblemMessage(problemKey, errors);
                        }
                        break;
                    }
                case 0:
                    {
                        double prevCropAverageYield = 0;
                        double prevCropResidueLBSPerAcreTon = 0;
                        bool isPerennial = false;

                        isCoverSpecified = getSeasonCover(manApp.Season, ref prevCropAverageYield, ref prevCropResidueLBSPerAcreTon, ref isPerennial);


                        bool hasContourFilterArea = checkContourFilterArea(fieldPlans, 2);
                        // Season code 1 has already returned, so this flag depends on the RUSLE2
                        // model being valid and the field having no contour filter area.
                        bool isInvalidOutOfRotation = !inputs.resultsR2.InvalidModel && !hasContourFilterArea && !manApp.SeasonCode.Equals(1);

                        // The branches are tried in order and the first match decides the message.
                        // Mask 8 alone, with neither bit 2 nor bit 4, matches the first branch and
                        // gives no message.
                        if (isNoStrategySpecified)
                        {
                            problemMessage = "";
                        }
                        else if (isOnlyInjectOnlySpecified)
                        {
                            problemKey = 7;
                            errors = "INJECT_ONLY";

                            problemMessage = Lists.Data.GetStrategyProblemMessage(problemKey, errors);
                        }
                        else if (isLongTermNoTillUIFCropCoverSpecified && !isLongTermNoTill)
                        {
                            problemKey = 9;
                            errors = "CAFO_LONG_TERM_NO_TILL_INJECT_ONLY_A";

                            problemMessage = Lists.Data.GetStrategyProblemMessage(problemKey, errors);
                        }
                        else if (isLongTermNoTillAndResidueOnly && isLongTermNoTill)
                        {
                            // The residue branch acts when the crop is not perennial or the liquid
                            // rate is over the allowed rate. Non-perennial crops use key 4, or the
                            // fixed RUSLE2 text when no season cover is specified; perennial crops
                            // use key 10.
                            if (!isPerennial || !isSWQMAOutOfRotation)
                            {
                                bool isPre2018CropRes = false;

                                if (!isPerennial)
                                {
                                    isPre2018CropRes = !isCoverSpecified;
                                    problemKey = 4;
                                    errors = "RESIDUE";
                                }
                                else
                                {
                                    problemKey = 10;
                                    errors = "CAFO_LONG_TERM_NO_TILL_INJECT_ONLY_B";
                                }

                                if (isPre2018CropRes)
                                {
                                    problemMessage =
                                        "This field has conditions that require running the RUSLE2 erosion model to determine if one or more of the applications on this field follow the 590 standard and NR243. Click \"Calculate Erosion\" to update models.\r\n";
                                }
                                else if (problemKey >= 0)
                                {
                                    problemMessage = Lists.Data.GetStrategyProblemMessage(problemKey, errors);
                                }
                            }
                        }
                        else if (isSWQMALongTermNoTillUIFCropCoverSpecified && isLongTermNoTill)
                        {
                            bool isOutUnoinFarmSpecified = false;

                            if (!manApp.IsSolid)
                            {
                                isOutUnoinFarmSpecified = checkIsSWQMAManureRestriction(inputs, manApp, isLongTermNoTill);
                            }

                            bool isCoverDEFINED = isPerennial;

                            problemMessage = "";

                            // A valid RUSLE2 model on a non-perennial field without contour filter
                            // area gives key 9 and sets StrategyUnder30PercentResidue. The break
                            // leaves the switch, so the rate checks below are skipped.
                            if (isInvalidOutOfRotation && !isCoverDEFINED)
                            {
                                if (!manApp.SeasonCode.Equals(1))
                                {
                                    fieldProblems.StrategyUnder30PercentResidue = true;

                                    problemKey = 9;
                                    errors = "CAFO_LONG_TERM_NO_TILL_INJECT_ONLY_A";

                                    problemMessage = Lists.Data.GetStrategyProblemMessage(problemKey, errors);
                                    break;
                                }
                            }

                            if (!isSWQMAOutOfRotation)
                            {
                                // Over the allowed rate, an out-of-rotation field gives key 14.
                                // Otherwise the over-table flag is set, with key 9 for the
                                // long-term no-till masks and key 13 for the rest.
                                if (isInvalidOutOfRotation && isOutOfRotation)
                                {
                                    problemKey = 14;
                                    errors = "CAFO_LONG_TERM_NO_TILL_OUT_OF_ROTATION";

                                    problemMessage = Lists.Data.GetStrategyProblemMessage(problemKey, errors);
                                }
                                else if (manApp.AppliedRate > AllowedLiquidRate)
                                {
                                    fieldProblems.StrategyOverTable3LiquidRate = true;

                                    if (isLongTermNoTillUIFCropCoverSpecified || isLongTermNoTillAndResidueOnly)
                                    {
                                        problemKey = 9;
                                        errors = "CAFO_LONG_TERM_NO_TILL_INJECT_ONLY_A";

                                        problemMessage = Lists.Data.GetStrategyProblemMessage(problemKey, errors);
                                    }
                                    else
                                    {
                                        problemKey = 13;
                                        errors = "CAFO_LONG_TERM_NO_TILL_IN_ROTATION_HIGH";

                                        problemMessage = Lists.Data.GetStrategyProblemMessage(problemKey, errors);

                                        // The position is taken at XXXX before the rates are
                                        // inserted, so the duplicate check compares only the text
                                        // ahead of them. The format adds thousands separators and
                                        // no decimals; for example, allowed 6000 and applied 12500
                                        // become "6,000" and "12,500".
                                        changedWordingPos = problemMessage.IndexOf("XXXX");
                                        problemMessage = problemMessage.Replace("XXXX", AllowedLiquidRate.ToString("###,###,###,##0"));
                                        problemMessage = problemMessage.Replace("YYYY", manApp.AppliedRate.ToString("###,###,###,##0"));
                                    }
                                }
                            }
                            else
                            {
                                if (isInvalidOutOfRotation && !isCoverDEFINED)
                                {
                                    fieldProblems.StrategyOverTable3LiquidRate = true;

                                    if (isLongTermNoTillUIFCropCoverSpecified || isLongTermNoTillAndResidueOnly)
                                    {
                                        problemKey = 9;
                                        errors = "CAFO_LONG_TERM_NO_TILL_INJECT_ONLY_A";

                                        problemMessage = Lists.Data.GetStrategyProblemMessage(problemKey, errors);
                                    }
                                    else
                                    {
                                        problemKey = 12;
                                        errors = "CAFO_LONG_TERM_NO_TILL_IN_ROTATION_LOW";

                                        problemMessage = Lists.Data.GetStrategyProblemMessage(problemKey, errors);
                                    }
                                }
                            }
                        }
                        else if (!isSWQMAContourSpecified && isSWQMALongTermNoTillUIFCropCoverSpecified && !isLongTermNoTill)
                        {
                            // Bit 4 set, contour bit 32 not set, and a field that is not long-term
                            // no-till give key 1.
                            problemKey = 1;
                            errors = "NO_TILL";

                            problemMessage = Lists.Data.GetStrategyProblemMessage(problemKey, errors);
                        }

                        break;
                    }
            }

            if (!string.IsNullOrWhiteSpace(problemMessage))
            {
                // changedWordingPos starts at -1. It is moved back one place so the duplicate check uses
                // the text before the changed wording; a short or missing position (10 or less)
                // checks the whole message.
                changedWordingPos -= 1;

                if (changedWordingPos > 10)
                {
                    // For example, wording that starts at index 45 leaves 44 after the decrement,
                    // and those 44 characters are compared. Messages that differ only after that
                    // point count as already present.
                    string trimProblemMessage = problemMessage.Substring(0, changedWordingPos);

                    if (!fieldProblems.CafoDetails.Contains(trimProblemMessage))
                    {
                        fieldProblems.CafoDetails += problemMessage + "\r\n";
                    }
                }
                else
                {
                    if (!fieldProblems.CafoDetails.Contains(problemMessage))
                    {
                        fieldProblems.CafoDetails += problemMessage + "\r\n";
                    }
                }

                // Any message that survives, even one already present in CafoDetails, marks the
                // application with the ManureApp problem flag.
                fieldProblems.HasAppProblems |= setRestrictionProblem(NutrientAppType.ManureApp, NutrientAppType.ManureApp, NutrientAppType.None);
            }

            return fieldProblems;
        }

        /// <summary>
        /// setSTateRestriciton problem Message
        /// </summary>
        /// <param name="appType"></param>
        /// <param name="appTypeN"></param>
        /// <param name="appTypeP2O5"></param>
        /// <returns></returns>
        private NutrientAppType setRestrictionProblem(NutrientAppType appType, NutrientAppType appTypeN, NutrientAppType appTypeP2O5)
        {
            // The result is appType ORed with each of the other two flags that is not None. For
            // example, (ManureApp, ManureApp, N) gives ManureApp|N, and (ManureApp, ManureApp,
            // None) gives ManureApp.
            NutrientAppType problemType = NutrientAppType.None;
            problemType = appType;

            if (appTypeN != NutrientAppType.None)
            {
                problemType |= appTypeN;
            }

            if (appTypeP2O5 != NutrientAppType.None)
            {
                problemType |= appTypeP2O5;
            }

            return problemType;
        }
        #endregion

    }


}

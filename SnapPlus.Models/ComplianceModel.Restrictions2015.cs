/*
 * Evaluates nutrient-application restrictions for one field and crop year, turning soil, well,
 * conduit, buffer, slope and winter-practice data into bits and flags on FieldRestrictionProblems.
 * Most checks run only for crop year 2018 or later. Most helpers take a FieldRestrictionProblems,
 * set or clear bits through SetMaskKey and return the updated value for the caller to keep;
 * SetMaskKey fills a local tmpStr, which each method logs once as a warning before returning. The
 * fall-N helper differs: it reports through ref flags and a lowered manure-N limit, and returns a
 * mask of seasons it flagged. Blocks wrapped in try/catch log the exception to Syslog and keep
 * whatever was already decided.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using SnapPlus.DejaDAL;
using Syslog = SnapPlus.Logging.Syslog;

using SnapPlus.Abstract;
using SnapPlus.Models;
using SnapPlus.Utility;

namespace SnapPlus.Models
{
    public partial class ComplianceModel : SnapPlusModel<ComplianceInputParams, ComplianceResultParams>
    {
        /// <summary>
        /// Decides whether fall manure N on a field breaks the W/P/R soil rules and how far manure
        /// N must be capped. The ref flags and limitManureN are changed only when the crop year is
        /// 2018 or later; otherwise they are left as passed in and 0 is returned. The returned mask
        /// has only the ManureApps.Fall bit, set in the P/R branch below.
        /// </summary>
        private int get2015WPRNRestrictions(Fields field, CropYears theCropYear, CropYears prevCropYear, bool dmLessThan4, string NRestrictions590, List<ManureAppParamsRec> manApps, double cropAllowableN1and2, double fallOver120N, double fallManAppsN, double NetNrec,
                                             ref bool isWsoil, ref bool isPsoil, ref bool isRsoil, ref bool isWPsoil, ref bool isWRsoil,
                                             ref double limitManureN, ref bool isWProblem, ref bool isPRProblem, ref bool isWPRDelay)
        {
            // Season bits that are flagged as P/R problems; stays 0 unless the low-dry-matter P/R
            // case is hit.
            int mask = 0;
            string tmpStr = "";

            if (theCropYear.CropYear >= 2018)
            {
                // Fall, non-biosolid, non-grazing manure applications with a positive rate; an
                // empty list skips both problem branches below.
                List<ManureAppParamsRec> tmpWinterManApps = manApps.FindAll(f => GetLookup.Data.isBiosolidGroup(f.ManureType) == false && GetLookup.Data.isGrazingGroup(f.ManureType) == false &&
                                                f.Season.Equals("Fall", StringComparison.OrdinalIgnoreCase) && f.Rate > 0 );
                // Low-solids subset (4% dry matter or less). The nitrification-inhibitor and
                // incorporation tests below look only at this subset.
                List<ManureAppParamsRec> tmpWinterManApps4OrLessDM = tmpWinterManApps.FindAll(f => f.PctDryMatter <= 4);
                // True if any low-solids fall application used a nitrification inhibitor; null
                // from Find means none did.
                bool hasNIApp = tmpWinterManApps4OrLessDM.Find(f => f.NitrificationInhibitor == true) == null ? false : true;

                string tmpCurCrop = theCropYear.CropName.ToLower();
                string tmpPrevCrop = "";
                // With no previous crop year, the previous crop name stays empty, and that empty
                // name is what isFallCoverCrop checks.
                if (prevCropYear != null)
                    tmpPrevCrop = prevCropYear.CropName.ToLower();
                bool isFallSeededCrop = GetLookup.Data.isFallSeededCrop(tmpCurCrop);
                bool isFallCC = GetLookup.Data.isFallCoverCrop(tmpPrevCrop);
                bool isEstCC = isEstablishedCoverCrop(tmpCurCrop);
                // True when the crop name contains "establi" but isEstablishedCoverCrop rejected
                // it, which still counts toward the cover-crop or fall-seeded exemption below.
                bool isEstCCApp = tmpCurCrop.Contains("establi") && isEstCC == false;
                // Any one of these four cases lets a P/R soil use the 120 limit instead of 90.
                bool isFallAppToCCOrFallSeeded = isFallCC || isFallSeededCrop || isEstCC || isEstCCApp;

                // True if any low-solids fall application has Incorp equal to 0.
                bool hasincorpApp = tmpWinterManApps4OrLessDM.Find(f => f.Incorp.Equals(0)) == null ? false : true;

                // Fills all five soil flags from the field's map restrictions, so their incoming
                // ref values are not read.
                getMapFallRestrictedSoils(field.ID, NRestrictions590, out isWsoil, out isPsoil, out isRsoil, out isWPsoil, out isWRsoil);

                // Without W soil, the limit is lowered to the crop allowable N and never raised.
                // On W soil, with low solids, no inhibitor, no cover crop and no Incorp 0
                // application, it is set to 90, which can raise or lower it.
                if (isWsoil == false)
                    limitManureN = Math.Min(cropAllowableN1and2, limitManureN);

                else if (dmLessThan4 && !hasNIApp && !isEstCC && isFallCC == false && hasincorpApp == false)
                    limitManureN = 90;

                double _limitManureN = limitManureN;

                List<ManureAppParamsRec> tmpFallBiosolids = manApps.FindAll(f => GetLookup.Data.isBiosolidGroup(f.ManureType) == true &&
                                                f.Season.Equals("Fall", StringComparison.OrdinalIgnoreCase) && f.Rate > 0);

                // High-solids branch, taken when dmLessThan4 is false and fall manure or fall
                // biosolids exist.
                if (dmLessThan4 == false && (tmpWinterManApps.Count > 0 || tmpFallBiosolids.Count > 0))
                {
                    // W soil without P or R: a problem only when the net N recommendation is
                    // positive and fall manure N is over the limit.
                    if (isWsoil == true && !(isPsoil | isRsoil))
                    {
                        if (NetNrec > 0 && fallManAppsN > limitManureN)
                            isWProblem = true;
                    }
                    else if (isPsoil | isRsoil)
                    {
                        // P/R soil that is not under a fall cover crop or fall-seeded crop: flag
                        // the delay and cap at 90. Going over 90 is a problem here even when
                        // NetNrec is 0 or less. Example: 100 lb N is a problem here, but under a
                        // cover crop the cap is 120 and 100 passes.
                        if (isFallAppToCCOrFallSeeded == false)
                        {
                            isWPRDelay = true;
                            _limitManureN = 90;

                            if (fallManAppsN > _limitManureN)
                                isPRProblem = true;
                        }
                        else
                            _limitManureN = 120;

                        // Second test, applying to both P/R cases: a positive net N recommendation
                        // plus N above the cap from the block above.
                        if (NetNrec > 0 && fallManAppsN > _limitManureN)
                            isPRProblem = true;
                    }

                }
                else if (tmpWinterManApps.Count > 0)
                {
                    // Reached only when dmLessThan4 is true and fall non-biosolid manure exists,
                    // because the high-solids branch takes every other case with such manure. The
                    // W and P/R parts have separate try blocks, so a failure in one still runs the
                    // other.
                    try
                    {
                        if (isWsoil == true)
                        {
                            if (dmLessThan4 && !hasNIApp && !isEstCC && isFallCC == false && hasincorpApp == false &&
                                fallManAppsN >= 90 && fallManAppsN <= 120)
                            isWPRDelay = true;

                            // Exact comparison with 0: any nonzero fall N over 120 plus N above
                            // the limit marks a W problem.
                            if (fallOver120N.Equals(0) == false && fallManAppsN > limitManureN)
                                isWProblem = true;
                        }
                    }

                    catch (Exception ex)
                    {
                        Syslog.Log.WriteEntry(ex.Message, className + "get2015WPRNRestrictions(W)", Syslog.Log.Error);
                    }
                    try
                    {
                        // P/R soil without W: cap at 90, or at 120 when the fall cover-crop or
                        // fall-seeded exemption applies.
                        if (isWsoil == false && (isPsoil | isRsoil))
                        {
                            if (isFallAppToCCOrFallSeeded == false)
                                _limitManureN = 90;
                            else
                                _limitManureN = 120;
                            // dmLessThan4 is true on this path, so the delay flag is set.
                            isWPRDelay = dmLessThan4;
                            // Any fall N with no inhibitor and no Incorp 0 application marks the
                            // Fall season in the returned mask and a P/R problem, whatever the
                            // cap.
                            if (dmLessThan4 == true && fallManAppsN > 0 && hasNIApp == false &&
                                hasincorpApp == false)
                            {
                                mask = mask.SetMaskKey((int)ManureApps.Fall, true, ref tmpStr);
                                isPRProblem = true;
                            }

                            if (isFallAppToCCOrFallSeeded == false && fallManAppsN > _limitManureN)
                                isPRProblem = true;
                        }
                    }

                    catch (Exception ex)
                    {
                        Syslog.Log.WriteEntry(ex.Message, className + "get2015WPRNRestrictions(PR)", Syslog.Log.Error);
                    }
                }
                // Final limit is the smaller of the W-adjusted limit and the P/R cap. Example: 150
                // from the crop allowable and a P/R cap of 90 gives 90.
                limitManureN = Math.Min(limitManureN, _limitManureN);
            }

            if (string.IsNullOrWhiteSpace(tmpStr) == false)
                Syslog.Log.WriteEntry(tmpStr, className + "get2015WPRNRestrictions(PR)", Syslog.Log.Warning);
            return mask;
        }

        /// <summary>
        /// Checks one non-winter application against the 50 ft well or point-source buffer and sets
        /// the buffer guidance bit, in the CAFO mask or the 590 mask. starterLbsN is a running
        /// total carried by the caller across calls, so it adds up starter N from several
        /// applications.
        /// </summary>
        private FieldRestrictionProblems get2015WellRestrictions(bool isCafo, CropYears theCropYear, FieldRestrictions fldRestrictions, FertilizerSources fertSources, NutrientSources nutSource, int appSeason, double appRate, int appIncorp, FieldRestrictionProblems fieldProblems, ref double starterLbsN)
        {
            string className2 = className + "get2015WellRestrictions()";
            int cropYear = theCropYear.CropYear;
            bool well50 = fldRestrictions.Well50;
            // Season code 1 is treated as winter; winter applications are skipped.
            bool isWinter = appSeason.Equals(1);

            if (cropYear >= 2018 && well50 && isWinter == false)
            {
                bool isGuidanceProblem = false;
                bool isManure = false;
                bool isGrazing = false;
                bool isSolidFertOrManure = false;

                // A nutrient source counts as manure only when it is present and active. An
                // inactive source is treated like fertilizer, so it takes the corn-starter path
                // below.
                if (nutSource != null && nutSource.IsActive == true)
                {
                    isManure = nutSource == null ? false : true;
                    isGrazing = getIsGrazing(nutSource.nutrientType);
                    // Solid state is ORed from both sources, so a solid manure or a solid
                    // fertilizer makes the starter-N calculation skip the liquid-density factor.
                    isSolidFertOrManure |= nutSource.IsSolid;
                }

                if (fertSources != null)
                    isSolidFertOrManure |= fertSources.IsSolid;

                // Neither manure nor grazing means a fertilizer application.
                bool isSoil = isManure == false && isGrazing == false;

                try
                {
                    if (fldRestrictions.Well50 || fieldProblems.Guidance590Mask.isMaskKeySet((int)Complian590Guidance.PointSourceBuffer50) ||
                                                    fieldProblems.GuidanceCafoMask.isMaskKeySet((int)GuidanceCafo.CafoPointSourceBuffer50))
                    {
                        // Rates at or below this small floor are ignored, so near-zero
                        // applications raise no buffer guidance.
                        double minRate = 0.0049;

                        if (appRate > minRate)
                        {
                            isGuidanceProblem = true;

                            if (isSoil)
                            {
                                // The crop name is mapped twice, with 1 and 2 as the last
                                // argument, and Parsers.Data.IsCorn tests the pair to decide
                                // whether the corn-starter allowance applies.
                                string tmpCrop1 = GetLookup.Data.getA2809Crop(theCropYear.CropName, cropYear, 1);
                                string tmpCrop2 = GetLookup.Data.getA2809Crop(theCropYear.CropName, cropYear, 2);

                                if (Parsers.Data.IsCorn(tmpCrop1, tmpCrop2) == true)
                                {
                                    // Lbs N from the rate and the fertilizer N percentage.
                                    // Example: rate 100 and N 10 give 10; a liquid with
                                    // LiquidDensity 10 gives 100. fertSources must be non-null
                                    // here; otherwise the exception is caught and logged, and no
                                    // bit is set.
                                    double N = appRate * fertSources.N / 100;
                                    if (isSolidFertOrManure == false)
                                        N = N * fertSources.LiquidDensity;
                                    starterLbsN += N;
                                    // The allowance clears the problem only while the rounded
                                    // running total stays at 20 or less and appIncorp is 2.
                                    // Example: 19.6 rounds to 20 and passes; 20.6 rounds to 21 and
                                    // keeps the problem.
                                    if (Math.Round(starterLbsN) <= 20 && appIncorp.Equals(2))
                                        isGuidanceProblem = false;
                                }
                            }
                            else if (isGrazing)
                                isGuidanceProblem = false;

                            // Manure that is not grazing keeps the problem set; grazing and
                            // allowed starter N clear it before this point.
                            if (isGuidanceProblem)
                            {
                                string tmpStr = "";
                                // CAFO fields record the problem in the CAFO guidance mask, others
                                // in the 590 guidance mask; the other mask is left alone.
                                if (isCafo)
                                    fieldProblems.GuidanceCafoMask = fieldProblems.GuidanceCafoMask.SetMaskKey((int)GuidanceCafo.CafoPointSourceBuffer50, true, ref tmpStr);
                                else
                                    fieldProblems.Guidance590Mask = fieldProblems.Guidance590Mask.SetMaskKey((int)Complian590Guidance.PointSourceBuffer50, true, ref tmpStr);

                                if (string.IsNullOrWhiteSpace(tmpStr) == false)
                                    Syslog.Log.WriteEntry(tmpStr, className2, Syslog.Log.Warning);
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    Syslog.Log.WriteEntry(ex.Message, className2, Syslog.Log.Error);
                }
            }

            return fieldProblems;
        }

        /// <summary>
        /// Applies the 590 groundwater-conduit rules and the SWQMA or tile rate limit to a single
        /// manure application, for crop year 2018 or later.
        /// </summary>
        private FieldRestrictionProblems get2015RestrictionProblems(bool isCafo, bool isWinter, FieldRestrictions restrictions, cover theCover, NutrientApps manApp, NutrientSources nutSource, FieldRestrictionProblems fieldProblems)
        {
            string tmpStr = "";

            if (manApp.CropYear >= 2018)
            {
                // Three 590 factors (NonMetalicMineB, FractureBedRockF, SinkholesE) each trigger
                // the winter liquid-manure rule below.
                bool hasConduits590 = restrictions.RestrictionMask590.isMaskKeySet((int)Complian590RestrictionFactors.NonMetalicMineB);
                bool hasFracBedrock590 = restrictions.RestrictionMask590.isMaskKeySet((int)Complian590RestrictionFactors.FractureBedRockF);
                bool hasSinkHole590 = restrictions.RestrictionMask590.isMaskKeySet((int)Complian590RestrictionFactors.SinkholesE);

                if (hasConduits590 | hasFracBedrock590 | hasSinkHole590)
                {
                    if (isWinter && manApp.IsSolid == false)
                    {
                        // The bit is set for non-CAFO fields and cleared for CAFO fields. A CAFO
                        // field gets the February–March liquid prohibition flag instead.
                        fieldProblems.Guidance590Mask = fieldProblems.Guidance590Mask.SetMaskKey((int)Complian590Guidance.ConduitsGroundWaterF, !isCafo, ref tmpStr);
                        if (isCafo && manApp.IsSolid == false)
                            fieldProblems.FebruaryMarchLiquidManureProhibition = true;
                    }
                }

                if (manApp.IsSolid == false)
                {
                    try
                    {
                        bool hasOtherConduits = restrictions.RestrictionMask590.isMaskKeySet((int)Complian590RestrictionFactors.OtherConduitsG);

                        // Applies only to non-winter liquid manure in an SWQMA area or with other
                        // conduits, at 11% dry matter or less and an applied rate above 12000. The
                        // ExcessSWQMAorTileRate flag makes this fire once per
                        // FieldRestrictionProblems, even over several applications.
                        if (fieldProblems.ExcessSWQMAorTileRate == false && isWinter == false && (restrictions.SWQMA | hasOtherConduits) &&
                            nutSource.DM <= 11 && manApp.AppliedRate > 12000)
                        {
                            // Only applications with Incorp equal to 0 are flagged.
                            if (manApp.Incorp.Equals(0))
                            {
                                fieldProblems.ExcessSWQMAorTileRate = true;
                                FertilizerSources tmpFertSource = new FertilizerSources();  // dummy fert added to NPK type is correct
                                fieldProblems.HasAppProblems |= setRestrictionProblem(nutSource, tmpFertSource, NutrientAppType.ManureApp, NutrientAppType.None, NutrientAppType.ManureApp);
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        Syslog.Log.WriteEntry(ex.Message, className + "get2015RestrictionProblems(not winter)", Syslog.Log.Error);
                    }

                }

                else if (isWinter && manApp.IsSolid)
                {
                    // Winter solid manure: the CAFO groundwater bit is set for CAFO non-grazing
                    // manure and cleared in every other case, so each call overwrites its earlier
                    // state.
                    bool isGrazing = GetData.Data.getIsGrazing(manApp);

                    if (isCafo && isGrazing == false)
                        fieldProblems.GuidanceCafoMask =  fieldProblems.GuidanceCafoMask.SetMaskKey((int)GuidanceCafo.CafoGroundWaterInWinterG, true, ref tmpStr);
                    else
                        fieldProblems.GuidanceCafoMask = fieldProblems.GuidanceCafoMask.SetMaskKey((int)GuidanceCafo.CafoGroundWaterInWinterG, false, ref tmpStr);
                }
            }

            if (string.IsNullOrWhiteSpace(tmpStr) == false)
                Syslog.Log.WriteEntry(tmpStr, className + "get2015WellRestrictions", Syslog.Log.Warning);

            return fieldProblems;
        }

        /// <summary>
        /// Turns the share of a field covered by a buffer restriction into three nested distance
        /// flags. Area in sq ft is compared with a circle of radius 2*150 = 300 ft, about 282,743
        /// sq ft. Example: 20% of 40 acres is about 348,481 sq ft, about 123% of the circle, so all
        /// three flags are set. 2% of 40 acres is about 12.3%, so only is200ft is set.
        /// </summary>
        private void isInBuffer(double PercentOfField, double Acres, out bool is200ft, out bool is100ft, out bool is50ft)
        {
            is50ft = false;
            is100ft = false;
            is200ft =false;

            // Zero or negative coverage leaves all three flags false.
            if (PercentOfField <= 0)
                return;

            // convert percent of field to ft2
            double ftArea = ((PercentOfField / 100) * Acres) * 43560.078059659885;
            double sqFtCircle200 = Math.PI * Math.Pow(2 * 150, 2);
            if (sqFtCircle200 <= 0)
                return;
            double circlePercent = (ftArea / sqFtCircle200) * 100;

            is50ft = circlePercent >= 39.55;
            // The flags nest: is50ft implies is100ft, and either one implies is200ft.
            is100ft = (is50ft || circlePercent >= 29.15);
            is200ft = (is50ft || is100ft || circlePercent >= 10.83);
        }

        /// <summary>
        /// Sets 590 and CAFO guidance bits for non-winter manure from the field's spring, well,
        /// buffer and conduit restrictions; winter seasons return the input unchanged. The checks
        /// in the first block run for every crop year; the extra ones need 2018 or later. In this
        /// method bits are only set, except the CAFO DistanceN problem bit, which is cleared.
        /// </summary>
        private FieldRestrictionProblems checkNonWinterManureApps2015(Fields field, bool isCafo, bool isGrazing, bool isCompostOrTreated, bool kOnly, int cropYear, FieldRestrictions restrictions, string appSeason, FieldRestrictionProblems fieldProblems) // this metod called for every year regardless of whether or not thr is a manure app
        {
            string tmpStr = "";

            if (appSeason.Equals("Winter", StringComparison.OrdinalIgnoreCase))
                return fieldProblems;

            // Grazing skips every check in this method.
            if (isGrazing == false)
            {
                // Compost or treated material is exempt from the springs and seeps guidance, but
                // not from the well buffer.
                if (isCompostOrTreated == false && restrictions.RestrictionMask590.isMaskKeySet((int)Complian590RestrictionFactors.SpringsSeepsC))
                    fieldProblems.Guidance590Mask = fieldProblems.Guidance590Mask.SetMaskKey((int)Complian590Guidance.SpringsSeepsC, true, ref tmpStr);

                if (restrictions.Well50)
                    fieldProblems.Guidance590Mask = fieldProblems.Guidance590Mask.SetMaskKey((int)Complian590Guidance.PointSourceBuffer50, true, ref tmpStr);

                if (isCafo == false)
                {
                    if (restrictions.RestrictionMask590.isMaskKeySet((int)Complian590RestrictionFactors.BufferN) || restrictions.Well50)
                        fieldProblems.Guidance590Mask = fieldProblems.Guidance590Mask.SetMaskKey((int)Complian590Guidance.NonWinterPointSourceN, true, ref tmpStr);

                }
                else
                {
                    // CAFO fields clear the ProblemsCafo DistanceN bit and record the point-source
                    // issue as a 590 guidance bit.
                    if (restrictions.RestrictionMaskConduitsCafo.isMaskKeySet((int)ConduitsCafo.DistanceN) || restrictions.Well50)
                    {
                        fieldProblems.ProblemsCafoMask = fieldProblems.ProblemsCafoMask.SetMaskKey((int)ProblemsCafo.DistanceN, false, ref tmpStr);
                        fieldProblems.Guidance590Mask = fieldProblems.Guidance590Mask.SetMaskKey((int)Complian590Guidance.NonWinterPointSourceN, true, ref tmpStr);
                    }
                }
            }

            if (cropYear >= 2018)
            {
                // additional restrictions for certain years   
                try
                {
                    // Grazing and compost or treated material skip all of the 2018-or-later
                    // checks.
                    if (isGrazing == false && isCompostOrTreated == false)
                    {
                        // 590 throws out winter n p2o5 k if piped discharge or tile inlet within 200ft
                        // CP11 isn't as clear, 
                        bool tmpBool = restrictions.RestrictionMaskConduits.isMaskKeySet((int)Conduits.Tile200F);
                        // A tile within 200 ft is recorded under the SpringsSeepsC guidance bit.
                        if (tmpBool)
                            fieldProblems.Guidance590Mask = fieldProblems.Guidance590Mask.SetMaskKey((int)Complian590Guidance.SpringsSeepsC, tmpBool, ref tmpStr);

                        // - although 590 doesn't list this restrictions, CP-11 and CAFO do throw it out, physically can't apply without rigs coming onto conduit
                        tmpBool = restrictions.RestrictionMaskConduits.isMaskKeySet((int)Conduits.OtherConduitCompCover);
                        if (tmpBool)
                        {
                            // The conduit restriction goes to the CAFO buffer bit only for CAFO
                            // fall applications; CAFO spring or summer applications and all
                            // non-CAFO applications use the 590 buffer bit.
                            if (isCafo == true && appSeason.Equals("Fall", StringComparison.OrdinalIgnoreCase))
                                fieldProblems.GuidanceCafoMask = fieldProblems.GuidanceCafoMask.SetMaskKey((int)GuidanceCafo.CafoPointSourceBuffer50, tmpBool, ref tmpStr);
                            else
                                fieldProblems.Guidance590Mask = fieldProblems.Guidance590Mask.SetMaskKey((int)Complian590Guidance.PointSourceBuffer50, tmpBool, ref tmpStr);
                        }

                        // 590 closed tile inlet withing 35ft
                        tmpBool = restrictions.RestrictionMask590.isMaskKeySet((int)Complian590RestrictionFactors.ClosedTileInlet35D) == true ? true : false;
                        if (tmpBool)
                            fieldProblems.Guidance590Mask = fieldProblems.Guidance590Mask.SetMaskKey((int)Complian590Guidance.ClosedTileInlet35D, tmpBool, ref tmpStr);
                    }
                }

                catch (Exception ex)
                {
                    Syslog.Log.WriteEntry(ex.Message, className + "checkManureApps2015()", Syslog.Log.Error);
                }
            }

            if (string.IsNullOrWhiteSpace(tmpStr) == false)
                Syslog.Log.WriteEntry(tmpStr, className + "checkNonWinterManureApps2015", Syslog.Log.Warning);

            return fieldProblems;
        }

        /// <summary>
        /// Sets 590 guidance bits for non-winter fertilizer from springs, wells, point-source
        /// buffers and closed tile inlets. Applications with kOnly set and winter seasons return
        /// the input unchanged.
        /// </summary>
        private FieldRestrictionProblems checkNonWinterFertilizerApps2015(Fields field, List<mapRestrictions> mapRestrictions, bool isCafo, bool kOnly, bool isFallN, bool isCornStarter, int cropYear, FieldRestrictions restrictions, string appSeason, FieldRestrictionProblems fieldProblems)
        {
            if (kOnly)
                return fieldProblems;

            if (appSeason.Equals("Winter", StringComparison.OrdinalIgnoreCase))
                return fieldProblems;

            List<mapRestrictions> tmpRestrictions = mapRestrictions;
            bool isPSGuidanceProblem = false;

            string tmpStr = "";
            if (restrictions.RestrictionMask590.isMaskKeySet((int)Complian590RestrictionFactors.SpringsSeepsC))
                fieldProblems.Guidance590Mask = fieldProblems.Guidance590Mask.SetMaskKey((int)Complian590Guidance.SpringsSeepsC, true, ref tmpStr);

            if (restrictions.Well50)
                fieldProblems.Guidance590Mask = fieldProblems.Guidance590Mask.SetMaskKey((int)Complian590Guidance.PointSourceBuffer50, true, ref tmpStr);

            isPSGuidanceProblem = false;
            // CAFO fields also count an existing Problems590 PointSourceN10or200F bit as a
            // point-source problem.
            bool isProblem = fieldProblems.Guidance590Mask.isMaskKeySet((int)Complian590Guidance.NonWinterPointSourceN) || restrictions.Well50 ? true : false;         // we find out about Well200F restriiction in analyze, so assume yes if Well50

            if (isCafo)
                isProblem |= fieldProblems.Problems590Mask.isMaskKeySet((int)Problems590.PointSourceN10or200F);

            // With no point-source problem yet, buffer coverage from the map restrictions decides.
            if (isProblem == false)
            {
                // Only the map restriction codes listed here count as point-source buffers.
                List<mapRestrictions> pointSourceBuffers = tmpRestrictions.FindAll(f => (f.RestrictionCode.Equals(22) ||
                                                                        f.RestrictionCode.Equals(23) ||
                                                                        f.RestrictionCode.Equals(24) ||
                                                                        f.RestrictionCode.Equals(20))); // distance is covererd if we have SWQMA, runoff risk extremely high

                // Sorted by coverage, largest first, so only the buffer with the greatest
                // PercentOfField is tested. Any of its three distance flags is enough to raise the
                // guidance.
                pointSourceBuffers = pointSourceBuffers.OrderByDescending(o => o.PercentOfField).ToList();

                if (pointSourceBuffers.Count > 0)
                {
                    bool isbuffer200 = false;
                    bool isbuffer100 = false;
                    bool isbuffer50 = false;

                    // convert percent of field to ft2
                    isInBuffer(pointSourceBuffers[0].PercentOfField, field.Acres, out isbuffer200, out isbuffer100, out isbuffer50);

                    if (isbuffer50 | isbuffer100 | isbuffer200)
                        isPSGuidanceProblem = true;
                }
                else
                {
                    isPSGuidanceProblem = restrictions.Well50 && (restrictions.FracBedrock || restrictions.NonMetallicMine || restrictions.OtherConduit || restrictions.Sinkhole);
                }
            }
            else
                isPSGuidanceProblem = true;

            // "^wellOrPit50"
            if (isPSGuidanceProblem == true)
            {
                // The bit is only ever set here, never cleared, so a bit set by an earlier call
                // stays.
                fieldProblems.Guidance590Mask = fieldProblems.Guidance590Mask.SetMaskKey((int)Complian590Guidance.NonWinterPointSourceN, true, ref tmpStr);
            }

            if (cropYear >= 2018)
            {
                // additional restrictions for certain years         
                try
                {
                    // The closed-tile-inlet check needs crop year 2018 or later, as in the manure
                    // version.
                    bool tmpBool = restrictions.RestrictionMask590.isMaskKeySet((int)Complian590RestrictionFactors.ClosedTileInlet35D) == true ? true : false;
                    if (tmpBool)
                        fieldProblems.Guidance590Mask = fieldProblems.Guidance590Mask.SetMaskKey((int)Complian590Guidance.ClosedTileInlet35D, tmpBool, ref tmpStr);
                }

                catch (Exception ex)
                {
                    Syslog.Log.WriteEntry(ex.Message, className + "checkFertilizerApps2015()", Syslog.Log.Error);
                }
            }

            if (string.IsNullOrWhiteSpace(tmpStr) == false)
                Syslog.Log.WriteEntry(tmpStr, className + "checkNonWinterFertilizerApps2015", Syslog.Log.Warning);

            return fieldProblems;
        }

        /// <summary>
        /// Checks winter manure against the CP11 practice rules and the 590 and CAFO conduit rules,
        /// for crop year 2018 or later. Each CP11 practice that is invalid sets its
        /// ProblemsWinterMask bit and adds the application type to HasAppProblems through
        /// setRestrictionProblem.
        /// </summary>
        private FieldRestrictionProblems checkWinterAppsRestrictions2015(List<NutrientSources> manureSources, List<NutrientApps> manureApps, CropYears theCropYear, CropYears prevCropYear, Fields field, FieldPlans fieldPlan, bool IsCafo, FieldRestrictions restrictions, NutrientSources nutSources, FertilizerSources fertSources, NutrientAppType appType, NutrientAppType appTypeN, NutrientAppType appTypeP2O5, FieldRestrictionProblems fieldProblems)
        {
            string tmpStr = "";

            if (theCropYear.CropYear >= 2018)
            {
                try
                {
                    int iMask = 0;
                    // Fills iMask with the spreading practices found for this field and plan;
                    // count is the number of bits set among the first 64 keys.
                    GetWinterManureSpreadingPractices(field, fieldPlan, restrictions, theCropYear, prevCropYear, manureSources, manureApps, ref iMask);
                    int count = SnapMath.GetMaskKeys(iMask, 64).Count;

                    if (theCropYear.WinterManureSpreadingPracticesMask.isMaskKeySet((int)WinterManureApplicationPrac.StandingCorn))
                            count++;
                    if (theCropYear.WinterManureSpreadingPracticesMask.isMaskKeySet((int)WinterManureApplicationPrac.CropSeedlingOutEmerged))
                        count++;
                    if (theCropYear.WinterManureSpreadingPracticesMask.isMaskKeySet((int)WinterManureApplicationPrac.CanolaOrWinterSeededPerennialstlReseeding))
                        count++;

                    // The practice checks run only with concentrated flow or a slope above 6 on
                    // the model's own Field.
                    if (restrictions.ConcentratedFlow || (base.Field.Slope > 6))
                    {
                        int mask = theCropYear.WinterManureSpreadingPracticesMask;

                        // Each practice chosen in the crop year's mask is checked by its own
                        // isPracticeX_Valid; a chosen practice that fails sets its problem bit.
                        if (mask.isMaskKeySet((int)WinterManureApplicationPrac.GreaterThan30DaysTillPlanting))
                        {
                            if (isPracticeA_Valid(fieldPlan) == false)
                            {
                                fieldProblems.ProblemsWinterMask = fieldProblems.ProblemsWinterMask.SetMaskKey((int)CP11Winter.GreaterThan30DaysTillPlantingA, true, ref tmpStr);
                                fieldProblems.HasAppProblems |= setRestrictionProblem(nutSources, fertSources, appType, appTypeN, appTypeP2O5);
                            }
                        }

                        if (mask.isMaskKeySet((int)WinterManureApplicationPrac.CornInNortheastIowa))
                        {
                            if (isPracticeB_Valid(theCropYear, prevCropYear) == false)
                            {
                                fieldProblems.ProblemsWinterMask = fieldProblems.ProblemsWinterMask.SetMaskKey((int)CP11Winter.CornInNortheastIowaB, true, ref tmpStr);
                                fieldProblems.HasAppProblems |= setRestrictionProblem(nutSources, fertSources, appType, appTypeN, appTypeP2O5);
                            }
                        }

                        if (mask.isMaskKeySet((int)WinterManureApplicationPrac.LiquidManureNS100TotalNApied))
                        {
                            if (isPracticeE_Valid(manureSources, manureApps) == false)
                            {
                                fieldProblems.ProblemsWinterMask = fieldProblems.ProblemsWinterMask.SetMaskKey((int)CP11Winter.LiquidManureNSTotalN100E, true, ref tmpStr);
                                fieldProblems.HasAppProblems |= setRestrictionProblem(nutSources, fertSources, appType, appTypeN, appTypeP2O5);
                            }
                        }

                        // CP11
                        // - prohibition g is considered a more general statement of practice d
                        //  - the only instance g doesn't cover d is for a Hydrologic Unit Area west of a line drawn from Lansing to Ottumwa, and south of I-80
                        if (restrictions.ConcentratedFlow || (field.Slope > 6))
                        {
                            // cp-11                        
                            if (mask.isMaskKeySet((int)WinterManureApplicationPrac.IncorpConfinedDrainagePointAreaSetback300Winter))
                            {
                                // Practice G is tested again against the slope of the field
                                // parameter, not base.Field.
                                if (isPracticeG_Valid(field, fieldPlan, theCropYear) == false)
                                {
                                    fieldProblems.ProblemsWinterMask = fieldProblems.ProblemsWinterMask.SetMaskKey((int)CP11Winter.IncorpConfinedDrainagePointAreaSetback300WinterG, true, ref tmpStr);
                                    fieldProblems.HasAppProblems |= setRestrictionProblem(nutSources, fertSources, appType, appTypeN, appTypeP2O5);
                                }
                            }
                        }
                    }
                    bool isValid_CP11 = true;
                    if (IsCafo)
                    {
                        // For CAFO fields CP11 applies only if at least one manure application is
                        // solid. An all-liquid list, or an empty one, where 0 equals 0, turns it
                        // off.
                        isValid_CP11 = manureApps.FindAll(m => m.IsSolid == false).Count == manureApps.Count ? false : true;
                    }
                    if (isValid_CP11)
                    {
                        // Fewer than two qualifying practices on a field with concentrated flow or
                        // slope above 6 sets WinterManureNotPermitted. Two or more clear it, and
                        // on a low-risk field with fewer than two the bit is left as it was.
                        if (count < 2)
                        {
                            if (restrictions.ConcentratedFlow || (base.Field.Slope > 6))
                            {
                                fieldProblems.ProblemsWinterMask = fieldProblems.ProblemsWinterMask.SetMaskKey((int)CP11Winter.WinterManureNotPermitted, true, ref tmpStr);
                                fieldProblems.HasAppProblems |= setRestrictionProblem(nutSources, fertSources, appType, appTypeN, appTypeP2O5);
                            }
                        }
                        else
                        {
                            fieldProblems.ProblemsWinterMask = fieldProblems.ProblemsWinterMask.SetMaskKey((int)CP11Winter.WinterManureNotPermitted, false, ref tmpStr);
                        }
                    }

                    // (cp11/cafo) SWQMA                       
                    bool is590Winter300 = restrictions.RestrictionMaskWinter.isMaskKeySet((int)WinterRestrictionFactors.ConcentratedFlowOrSWQMAOrBuffer300);
                    // A CAFO field counts as CP11 SWQMA when it has concentrated flow or the
                    // CharacterRestriction factor.
                    bool isCP11SWQMA = IsCafo && restrictions.ConcentratedFlow;
                    isCP11SWQMA |= IsCafo && restrictions.RestrictionMaskCafo.isMaskKeySet((int)RestrictionFactorsCafo.CharacterRestriction);

                    bool is590Conduit50 = restrictions.RestrictionMask590.isMaskKeySet((int)Complian590RestrictionFactors.ClosedTileLine50H);
                    bool is590Spring = restrictions.RestrictionMask590.isMaskKeySet((int)Complian590RestrictionFactors.SpringsSeepsC);
                    bool is590TileInlet35 = restrictions.RestrictionMask590.isMaskKeySet((int)Complian590RestrictionFactors.ClosedTileInlet35D);
                   
                    if (IsCafo & isCP11SWQMA)
                    {
                        fieldProblems.Guidance590Mask = fieldProblems.Guidance590Mask.SetMaskKey((int)Complian590Guidance.ClosedTileLine50UnpermitedH, true, ref tmpStr);
                    }

                    // Of the factors tested here, only ClosedTileLine50H sets a bit; the others
                    // decide whether that test is reached.
                    if (is590Winter300 || is590Conduit50 || is590Spring || restrictions.Well50 || is590TileInlet35 ||
                        restrictions.Sinkhole || restrictions.FracBedrock || restrictions.Well200 || restrictions.NonMetallicMine || restrictions.OtherConduit)
                    {
                        if (is590Conduit50)
                            fieldProblems.Guidance590Mask = fieldProblems.Guidance590Mask.SetMaskKey((int)Complian590Guidance.ClosedTileLine50UnpermitedH, true, ref tmpStr);
                    }
                }

                catch (Exception ex)
                {
                    Syslog.Log.WriteEntry(ex.Message, className + "checkWinterAppsRestrictions2015()", Syslog.Log.Error);
                }
            }

            if (string.IsNullOrWhiteSpace(tmpStr) == false)
                Syslog.Log.WriteEntry(tmpStr, className + "checkWinterAppsRestrictions2015", Syslog.Log.Warning);

            return fieldProblems;
        }

        /// <summary>
        /// Sets or clears the RUSLE230 bit in ComplianceMask from the conservation soil loss and
        /// returns the matching message, or "" when the bit is cleared.
        /// </summary>
        private string checkForSoilLossCompliance(ComplianceInputParams input, ref FieldRestrictionProblems fieldProblems)
        {
            string issueMsg = "";
            string tmpStr = "";
            int mask = (int)Complian590Problems.RUSLE230;
            bool isCompliant = false;

            // The flag can be true only for a field in rotation with at least one manure or
            // fertilizer application and a soil loss of 0 or more; otherwise it stays false and
            // the bit is cleared.
            if (input.inRotation)
            {
                if (input.ManureApps.Count > 0 || input.FertApps.Count > 0)
                {
                    if (input.FieldPlans.ConsSoilLoss >= 0)
                    {
                        // Soil loss is rounded to one decimal before comparing with the tolerance.
                        // Example: 5.04 rounds to 5.0, which is not above a SoilT of 5, so false;
                        // 5.06 rounds to 5.1, so true.
                        isCompliant = Math.Round(input.FieldPlans.ConsSoilLoss, 1) > input.FieldPlans.SoilT;
                    }
                }
            }

            // SetMaskKey runs in both cases, so a false result clears any RUSLE230 bit left from
            // earlier.
            fieldProblems.ComplianceMask = fieldProblems.ComplianceMask.SetMaskKey(mask, isCompliant, ref tmpStr);
            if (isCompliant)
            {
                if (input.ManureApps.Count > 0)
                    fieldProblems.HasAppProblems |= NutrientAppType.ManureApp;

                if (input.FertApps.Count > 0)
                    fieldProblems.HasAppProblems |= NutrientAppType.FertApp;

                // The message is looked up by the RUSLE230 value and appended with CRLF only if
                // Details does not already contain it, so repeated calls add it once.
                issueMsg = Lists.Data.ComplianceMessages[mask];
                if (fieldProblems.Details.Contains(issueMsg) == false)
                    fieldProblems.Details += issueMsg + "\r\n";
            }

            return issueMsg;
        }

        /// <summary>
        /// Runs the CAFO winter solid-manure slope check only when every needed input is present.
        /// Each guard returns false without touching fieldProblems.
        /// </summary>
        private bool checkCafoWinterSolidManure(ComplianceInputParams input, NutrientSources nutSources, ref FieldRestrictionProblems fieldProblems)
        {
            bool isCAFOProblem = false;
            // Stops on a missing farm, an empty farm ID or a farm that is not CAFO; the later
            // guards need a solid nutrient source, a field, field restrictions and a first crop
            // year, each with a non-empty ID.
            if (input.Farm == null || input.Farm.ID.Equals(Guid.Empty) || input.Farm.IsCafo == false)
                return isCAFOProblem;
            if (nutSources == null || nutSources.ID.Equals(Guid.Empty) || nutSources.IsSolid == false)
                return isCAFOProblem;
            if (input.Field == null || input.Field.ID.Equals(Guid.Empty))
                return isCAFOProblem;
            if (input.FieldRestrictions == null || input.FieldRestrictions.ID.Equals(Guid.Empty))
                return isCAFOProblem;
            if (input.CropYears.Count == 0 || input.CropYears[0].ID.Equals(Guid.Empty))
                return isCAFOProblem;

            // With every guard passed, the result comes from checkCafoWinterSolidManureSlope,
            // which receives fieldProblems by reference and can update it.
            isCAFOProblem = checkCafoWinterSolidManureSlope(input, nutSources, ref fieldProblems);

            return isCAFOProblem;
        }
    }
}

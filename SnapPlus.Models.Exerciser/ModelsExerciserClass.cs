/*
 * Computes nitrogen recommendations for each active field and each of its crop years from 2018 on,
 * then shows them in the model grid. The grid shows either the raw results or their differences
 * from the simple nutrient-balance results already held. UpdateUWRecs drives the flow:
 * GetUWRecInputs builds one input per field and crop year in parallel, RunSerial turns each valid
 * input into an output through getRecommendations, and the sorted outputs are stored in
 * UWRecsResults. getRecommendations takes crop 1 figures from getNRecs and, when a second crop is
 * named, adds crop 2 figures from getNRecs2. Both paths adjust yield potential, irrigation and N
 * by soil group, organic matter and drainage.
 */
using System;
using SnapPlus.Logging;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using System.Threading.Tasks;
using System.Diagnostics;
using SnapPlus.DejaDAL;
using static SnapPlus.Logging.Syslog;
using SnapPlus.Models;
using SnapPlus.Utility;

namespace SnapPlus.Models.Exerciser
{
    public partial class ModelsExerciser : Form
    {

        #region "Compliance Recs"
        /// <summary>
        /// Recomputes UWRecsResults from the data currently loaded and times each stage; the
        /// timings stay in locals and are not displayed or returned.
        /// </summary>
        private void UpdateUWRecs()
        {
            // Only active fields count, and only crop years from 2018 on, sorted ascending so each
            // field's years are handed out in order.
            List<Fields> theFields = DataAccess.Data.FieldsList.FindAll(f => f.IsActive);
            List<CropYears> laterCropYears = DataAccess.Data.CropYearsList.FindAll(f => f.CropYear >= 2018).OrderBy(o => o.CropYear).ToList();

            // The input load is timed on its own so that its cost can be added to each run's time
            // in the per-field figures below.
            Stopwatch stopWatch = new Stopwatch();
            stopWatch.Start();
            ConcurrentBag<TUWRecsInput> theInputs = GetUWRecInputs(theFields, laterCropYears);
            stopWatch.Stop();
            long GetUWRecLoadTotalms = stopWatch.ElapsedMilliseconds;
            string GetUWRecLoadTotal = DateTimeUtil.getElapsedTimeStr(stopWatch);

            // This list is filled by a first pass that is only timed; the second pass below is the
            // one kept in UWRecsResults.
            List<TUWRecsOutput> theOutput = new List<TUWRecsOutput>();
            stopWatch.Restart();
            theOutput = RunSerial(theInputs);
            stopWatch.Stop();
            long RunSerialTime = stopWatch.ElapsedMilliseconds;
            string RunSerialTimeStr = DateTimeUtil.getElapsedTimeStr(stopWatch);

            stopWatch.Restart();
            UWRecsResults = RunSerial(theInputs);
            stopWatch.Stop();
            long RunParallelTime = stopWatch.ElapsedMilliseconds;
            string RunParallelTimeStr = DateTimeUtil.getElapsedTimeStr(stopWatch);

            // Average milliseconds per field, load time included; for example a 200 ms load and an
            // 800 ms run over 4 fields give 250. With no active fields, the double division yields
            // NaN or infinity rather than throwing.
            double RunSerialFieldTime = (double)(RunSerialTime + GetUWRecLoadTotalms) / theFields.Count;
            double RunParallelFieldTime = (double)(RunParallelTime + GetUWRecLoadTotalms) / theFields.Count;

            // An empty NutBalSimpleResults means there is nothing to compare against, so the raw
            // recs are shown; otherwise each rec is shown as a difference.
            if (NutBalSimpleResults.Count < 1)
                DisplayUWRecResults(UWRecsResults);
            else
                DisplayUWRecDifferences();
        }

        /// <summary>
        /// gets the data currently loaded into the Data Controllers
        /// that is needed for UWRec computation
        /// </summary>
        /// <returns></returns>
        private ConcurrentBag<TUWRecsInput> GetUWRecInputs(List<Fields> theFields, List<CropYears> laterCropYears)
        {
            // A ConcurrentBag is used because Parallel.ForEach adds from several threads at once;
            // the bag keeps no order, which is why the run methods sort their output.
            ConcurrentBag<TUWRecsInput> theInputs = new ConcurrentBag<TUWRecsInput>();
            Parallel.ForEach(theFields, field =>
            {
                // The rotation span runs from StartYear to StartYear + RotationLength - 1, so a
                // plan starting in 2018 with length 4 covers 2018 through 2021.
                FieldPlans fPlan = GetData.Data.getFieldPlans(field.farmID, field.ID);
                //we need all the cropYears later then the display cropYear
                List<CropYears> theYears = laterCropYears.FindAll(f => f.fieldID.Equals(field.ID));
                //now get the crops from the crop rotation
                List<CropYears> rotCropYears = GetData.Data.getCropYears(field.farmID, field.ID, fPlan.StartYear, fPlan.StartYear + fPlan.RotationLength - 1);
                // Each later crop year of the field yields one input, and all of them share the
                // same rotation crop-year list; a field with no year from 2018 on adds nothing.
                theYears.ForEach(cy =>
                {
                    TUWRecsInput theInput = new TUWRecsInput(field, cy, rotCropYears);
                    theInputs.Add(theInput);
                });
            });
            // The bag may come back empty if no field has a qualifying crop year.
            return theInputs;
        }

        /// <summary>
        /// runs the actual recs and returns the results
        /// </summary>
        private List<TUWRecsOutput> RunSerial(ConcurrentBag<TUWRecsInput> theConcurrentBag)
        {
            // Null or invalid inputs are skipped, so the output count can be lower than the input
            // count.
            List<TUWRecsInput> theInputs = theConcurrentBag.ToList();
            List<TUWRecsOutput> theOutputs = new List<TUWRecsOutput>();
            theInputs.ForEach(inputs =>
            {
                if (inputs != null && inputs.IsValidData)
                {
                    TUWRecsOutput outputs = getRecommendations(inputs);
                    theOutputs.Add(outputs);
                }
            });

            // Sorting by field name and then crop year gives a fixed order whatever order the bag
            // produced.
            return theOutputs.OrderBy(o => o.FieldName).ThenBy(o => o.CropYear).ToList(); ;
        }

        /// <summary>
        /// runs the actual recs and returns the results
        /// </summary>
        private List<TUWRecsOutput> RunParallel(ConcurrentBag<TUWRecsInput> theInputs)
        {
            // Outputs go into a ConcurrentBag because getRecommendations runs on several threads
            // here.
            ConcurrentBag<TUWRecsOutput> theOutputs = new ConcurrentBag<TUWRecsOutput>();
            Stopwatch stopWatch = new Stopwatch();
            stopWatch.Start();
            Parallel.ForEach(theInputs, inputs =>
            {
                if (inputs != null && inputs.IsValidData)
                {
                    TUWRecsOutput outputs = getRecommendations(inputs);
                    theOutputs.Add(outputs);
                }
            });

            // Uses the same sort as RunSerial, so both runs list their rows in matching order.
            return theOutputs.ToList().OrderBy(o => o.FieldName).ThenBy(o => o.CropYear).ToList(); ;
        }

        /// <summary>
        /// Crop 1 is always computed; crop 2 only changes RecN when a second crop is named.
        /// </summary>
        private TUWRecsOutput getRecommendations(TUWRecsInput inputs)
        {
            TUWRecsOutput theOutputs = getNRecs(inputs);// updates crop1 recommendations int theOutputs

            // A blank crop 2, or the text none in any letter case, means there is no second crop.
            bool crop2Exists = !string.IsNullOrWhiteSpace(inputs.A2809Crop2) && !inputs.A2809Crop2.Equals("none", StringComparison.OrdinalIgnoreCase);
            if (crop2Exists)
            {
                // adjust for crop 2, if neccesary, and add it to n rec
                theOutputs = getNRecs2(inputs, theOutputs);
                // Example: RecN1 120, RecN2 60 and a credit of 40 give 140. Because getNRecs2 caps
                // the credit at RecN2, crop 2 never lowers the total below RecN1.
                theOutputs.RecN = theOutputs.RecN1 + theOutputs.RecN2 - theOutputs.nCreditToCrop2;
            }
            else
                theOutputs.RecN = theOutputs.RecN1;

            return theOutputs;
        }

        void DisplayUWRecResults(List<TUWRecsOutput> outputs)
        {
            dataGridViewNutBalModel.DataBindings.Clear();
            dataGridViewNutBalModel.DataSource = null;
            dataGridViewNutBalModel.AutoGenerateColumns = true;
            dataGridViewNutBalModel.DataSource = outputs;
            dataGridViewNutBalModel.AutoGenerateColumns = true;
            dataGridViewNutBalModel.AutoResizeColumns(DataGridViewAutoSizeColumnsMode.AllCells);
            dataGridViewNutBalModel.Refresh();
        }
        /// <summary>
        /// Builds one row per stored rec, copied through Classes.CopyTo, with N, P and K replaced
        /// by the simple result minus the rec.
        /// </summary>
        void DisplayUWRecDifferences()
        {
            List<TUWRecsOutput> diffDisplay = new List<TUWRecsOutput>();
            foreach (TUWRecsOutput uwrec in UWRecsResults)
            {
                // Rows are matched on field name and crop year; Find takes the first match, or
                // null if none.
                NutBalModelResultSimple nbms = NutBalSimpleResults.ToList().Find(r => r.Field.Equals(uwrec.FieldName) && r.Year.Equals(uwrec.CropYear));
                TUWRecsOutput uwrd = new TUWRecsOutput();
                Classes.CopyTo(uwrec, uwrd);
                // With no matching simple result, the row is still shown, with NaN in N, P and K.
                if (nbms == null)
                {
                    uwrd.RecN = double.NaN;
                    uwrd.RecP = double.NaN;
                    uwrd.RecK = double.NaN;
                }
                else
                {
                    // Example: a simple RecN of 150 against a rec of 140 shows 10, so positive
                    // values mean the simple model asks for more.
                    uwrd.RecN = nbms.RecN - uwrec.RecN;
                    uwrd.RecP = nbms.RecP - uwrec.RecP;
                    uwrd.RecK = nbms.RecK - uwrec.RecK;
                }
                diffDisplay.Add(uwrd);
            }
            ;
            DisplayUWRecResults(diffDisplay);
        }

        private double getPRecs(int cropYear, string a2809Crop, string YieldGoalLow, int pkDemand, string pInterp, string SubsoilGroupP, double soilTestP)
        {
            // Returns 0 unless a crop is named, pkDemand is positive and YieldGoalLow is
            // non-empty; YieldGoalLow must not be null, since its Length is read.
            double pRec = 0;
            if (!string.IsNullOrWhiteSpace(a2809Crop) && (pkDemand > 0) && YieldGoalLow.Length > 0)
            {
                pRec = GetLookup.Data.getCropData_P2O5rec(a2809Crop, cropYear, YieldGoalLow, SubsoilGroupP, pInterp);
            }
            return pRec;
        }

        private double getKRecs(int cropYear, string a2809Crop, string YieldGoalLow, int pkDemand, string kInterp, string SubsoilGroup, double soilTestK)
        {
            // Uses the same guard as getPRecs and returns 0 when it fails.
            double kRec = 0;
            if (!string.IsNullOrWhiteSpace(a2809Crop) && (pkDemand > 0) && YieldGoalLow.Length > 0)
            {
                kRec = GetLookup.Data.getCropData_K2Orec(a2809Crop, cropYear, YieldGoalLow, SubsoilGroup, kInterp);
            }
            return kRec;
        }

        private TUWRecsOutput getNRecs(TUWRecsInput inputs)
        {
            // These fixed values feed only AllowableN; RecN uses the crop year's own price ratio
            // and MRTN range.
            const int MRTNRange = 2;
            const double PriceRatio = 0.05;

            TUWRecsOutput theOutputs = new TUWRecsOutput(inputs);
            // Yield potential must be adjusted first, because both lookups below read
            // YieldPotential1, YieldGoalLow1 and IsIrrigated from the output.
            theOutputs = getYieldPotentialCorn(inputs, theOutputs, 1);

            double RecN = GetLookup.Data.getCropData_Nrec
                (
                    inputs.A2809Crop1,
                    inputs.CropYear,
                    inputs.prevA2809Crop,
                    theOutputs.YieldGoalLow1,
                    theOutputs.IsIrrigated,
                    theOutputs.YieldPotential1,
                    inputs.SubsoilGroup,
                    inputs.SoilTest.AvgOM,
                    inputs.thisCropYear.PriceRatio,
                    inputs.thisCropYear.MRTNRange
                );

            // Apply 325, 326, 327, & 573 adjustments

            theOutputs.RecN1 = getNRecAdjustments(inputs, RecN);

            // AllowableN uses the same lookup with the fixed constants, and none of the soil
            // adjustments applied to RecN1.
            theOutputs.AllowableN = GetLookup.Data.getCropData_Nrec
                (
                    inputs.A2809Crop1,
                    inputs.CropYear,
                    inputs.prevA2809Crop,
                    theOutputs.YieldGoalLow1,
                    theOutputs.IsIrrigated,
                    theOutputs.YieldPotential1,
                    inputs.SubsoilGroup,
                    inputs.SoilTest.AvgOM,
                    PriceRatio,
                    MRTNRange
                );

            return theOutputs;
        }

        private TUWRecsOutput getYieldPotentialCorn(TUWRecsInput inputs, TUWRecsOutput outputs, int cropNumber)
        {
            string YieldPotential;
            bool isCorn = false;
            // For a non-corn crop, or a crop number other than 1 or 2, the output is returned
            // unchanged.
            if (cropNumber.Equals(1) && inputs.isCorn1)
            {
                isCorn = inputs.isCorn1;
                YieldPotential = outputs.YieldPotential1;
            }
            else if (cropNumber.Equals(2) && inputs.isCorn2)
            {
                isCorn = inputs.isCorn2;
                YieldPotential = outputs.YieldPotential2;
            }
            else
                return outputs; // N/A

            // Starts from the crop year's irrigation flag; only crop 1 writes the possibly changed
            // value back.
            bool IsIrrigated = inputs.thisCropYear.IsIrrigated;

            // Any exception, such as a missing soil record, is logged as a warning, and the output
            // is returned without changes.
            try
            {
                // change Yield Potential to "High" where conditions meet
                bool isWellOrTileDrained = inputs.Field.ArtificalDrainage > 0;
                // An M potential becomes H only when the field has artificial drainage, soil group
                // is L, the field is outside the tiled counties, drainage class is P or VP, AWC is
                // neither L nor VL, and bedrock depth is not S.
                if (isWellOrTileDrained && YieldPotential.Equals("M") &&
                // Make changes to corn yield potentials in tile and well drained soils
                    inputs.Soil.SoilGroup.Equals("L") &&
                    !inputs.isInTiledYieldPotentialCounties &&
                    (inputs.Soil.DrainageClassCode.Equals("P") || inputs.Soil.DrainageClassCode.Equals("VP")) &&
                    (!inputs.Soil.AWCCode.Equals("L") && !inputs.Soil.AWCCode.Equals("VL")) && !inputs.Soil.BedrockDepthCode.Equals("S"))
                {
                    YieldPotential = "H";

                }

                // The rules below run in order, and the GDD override comes last, so it turns any H
                // set above back to M.
                if (isCorn)
                {
                    // check for other adjustments

                    // irrigated exceptions
                    if (inputs.Soil.SoilGroup.Equals("S") && inputs.SoilTest.AvgOM >= 10.0 && inputs.SoilTest.AvgOM <= 20.0)
                        IsIrrigated = false;

                    // look more closely at Light soils
                    if (inputs.Soil.SoilGroup.Equals("L"))
                    {
                        // don't lower yield potential in tile drained acres and revised Efficiency by County data
                        if (inputs.thisCropYear.IsIrrigated && 
                            !inputs.isInTiledYieldPotentialCounties &&
                            inputs.Soil.YieldPotential.Equals("M") && (!inputs.Soil.DrainageClassCode.Equals("P") && !inputs.Soil.DrainageClassCode.Equals("VP")))
                            YieldPotential = "H";

                        // change based on Tiled flag in nmp
                        if (inputs.FieldPlan.Tiled > 0 && inputs.Soil.YieldPotential.Equals("M") && !inputs.Soil.BedrockDepthCode.Equals("S") &&
                            (!inputs.Soil.AWCCode.Equals("VL") && !inputs.Soil.AWCCode.Equals("L")))
                            YieldPotential = "H";
                             

                    }

                    // GDD exceptions
                    if (inputs.gddOverride && YieldPotential.Equals("H"))
                        YieldPotential = "M";
                }
            }
            catch (Exception ex)
            {
                SnapPlus.Logging.Syslog.Log.WriteEntry(ex.Message, "ModelExerciser::getYieldPotentialCorn()", SnapPlus.Logging.Syslog.Log.Warning);
                return outputs; // N/A
            }

            // Only crop 1 stores IsIrrigated; crop 2 later uses the value crop 1 left on the same
            // output.
            if (cropNumber.Equals(1))
            {
                outputs.YieldPotential1 = YieldPotential;
                outputs.IsIrrigated = IsIrrigated;

                // A second-crop seeding with a blank crop 1 yield goal gets 0, so later lookups
                // receive a non-blank goal.
                if (inputs.isSecondCropSeeding && string.IsNullOrWhiteSpace(inputs.YieldGoalLow1))
                    outputs.YieldGoalLow1 = "0";
            }
            else
            {
                outputs.YieldPotential2 = YieldPotential;
            }
            return outputs;
        }


        private double getNRecAdjustments(TUWRecsInput inputs, double RecN)
        {
            // A negative lookup result is passed through with no adjustment.
            if (RecN >= 0)
            {
                // Apply 325, 326, 327, & 573 adjustments
                if (inputs.isCorn1)
                {
                    // Corn on soil group S with organic matter above 20 gets a fixed 80, whatever
                    // the lookup returned.
                    if (inputs.Soil.SoilGroup.Equals("S") && inputs.SoilTest.AvgOM > 20.0)
                        RecN = 80.0;
                }
                else if (inputs.isWheat1)
                {
                    // For wheat only one branch applies: L below 2 percent OM adds 30 (60 becomes
                    // 90), L above 10 subtracts 30, and group O sets 0.
                    if (inputs.Soil.SoilGroup.Equals("L") && inputs.SoilTest.AvgOM < 2.0)
                        RecN += 30.0;
                    else if (inputs.Soil.SoilGroup.Equals("L") && inputs.SoilTest.AvgOM > 10.0)
                        RecN -= 30.0;
                    else if (inputs.Soil.SoilGroup.Equals("O"))
                        RecN = 0.0;
                }
            }
            return RecN;
        }

        // adjust for crop 2, if neccesary
        private TUWRecsOutput getNRecs2(TUWRecsInput inputs, TUWRecsOutput output)
        {
            // These constants feed only AllowableN2; the crop 2 RecN lookup uses the crop year's
            // values.
            const int MRTNRange = 2;
            const double PriceRatio = 0.05;

            // Crop 2 fields are reset first, so if the lookup returns a negative value they stay 0
            // and add nothing in getRecommendations.
            output.RecN2 = 0;
            output.RecP2 = 0;
            output.RecK2 = 0;
            output.AllowableN2 = 0;
            output.nCreditToCrop2 = 0;

            // define yield potentials
            output = getYieldPotentialCorn(inputs, output, 2);
            // Crop 2 counts as an MRTN crop when it is named in the MRTN 2013 list; crop 1 counts
            // as legume when it is in the small grain list or is one of the two silages below.
            bool isCrop2 = LookupDataAccess.Data.CropData_MRTN2013List.Find(c => c.Name.Equals(inputs.A2809Crop2, StringComparison.OrdinalIgnoreCase)) != null;
            bool isCrop1Legume = LookupDataAccess.Data.CropData_SmallGrainListList.Find(c => c.Name.Equals(inputs.A2809Crop1, StringComparison.OrdinalIgnoreCase)) != null;
            isCrop1Legume |= inputs.A2809Crop1.Equals("Rye winter silage", StringComparison.OrdinalIgnoreCase);
            isCrop1Legume |= inputs.A2809Crop1.Equals("Small grain silage", StringComparison.OrdinalIgnoreCase);
            bool isPrevCropLegume = LookupDataAccess.Data.CropData_SmallGrainListList.Find(c => c.Name.Equals(inputs.prevA2809Crop, StringComparison.OrdinalIgnoreCase)) != null;
            // prevA2809Crop must be non-null here, because ToLower and the Find comparison read
            // it.
            bool isPrevCropSoybean = inputs.prevA2809Crop.ToLower().Contains("soybean");

            double MRTNRangeUsed = inputs.thisCropYear.MRTNRange;
            double PriceRatioUsed = inputs.thisCropYear.PriceRatio;
            string prevCrop1 = inputs.prevA2809Crop;
            // Both branches set the same constants; only the crop passed to the lookup as previous
            // differs. It is last year's crop when crop 2 is MRTN and crop 1 is legume, and crop 1
            // otherwise.
            if (isCrop2 & isCrop1Legume)
            {  /*Crop 2 is MRTN and crop 1 is legume (Barley, Oats, & Wheat)*/
                MRTNRangeUsed = MRTNRange;
                PriceRatioUsed = PriceRatio;
                prevCrop1 = inputs.prevA2809Crop;
            }
            else
            {               /*Recommend N using 2015 calcs in nutbalmdl*/
                MRTNRangeUsed = MRTNRange;
                PriceRatioUsed = PriceRatio;
                prevCrop1 = inputs.A2809Crop1;
            }

            // Any crop 1 starting with Peas to uses last year's crop as the previous crop,
            // whichever branch ran above.
            if (inputs.A2809Crop1.StartsWith("Peas to"))
            {
                // this should fix a problem with peas to oats
                prevCrop1 = inputs.prevA2809Crop;
            }

            // get crop 2 recs
            double recNBeforeAdjust = GetLookup.Data.getCropData_Nrec(
                inputs.A2809Crop2,
                inputs.CropYear,
                prevCrop1,       /*A2809_Crop1*/
                output.YieldGoalLow2,
                output.IsIrrigated,
                output.YieldPotential2,
                inputs.SubsoilGroup,
                inputs.SoilTest.AvgOM,
                inputs.thisCropYear.PriceRatio,
                inputs.thisCropYear.MRTNRange);

            // The same soil and OM adjustments as for crop 1, written as separate checks; a
            // negative lookup leaves every crop 2 value at 0.
            if (recNBeforeAdjust >= 0)
            {
                // apply Nrec adjustments
                if (inputs.isCorn2)
                {
                    if (inputs.Soil.SoilGroup == "S" && inputs.SoilTest.AvgOM > 20)
                        recNBeforeAdjust = 80;
                }
                else if (inputs.isWheat2)
                {
                    if (inputs.Soil.SoilGroup == "L" && inputs.SoilTest.AvgOM < 2)
                        recNBeforeAdjust = recNBeforeAdjust + 30;

                    if (inputs.Soil.SoilGroup == "L" && inputs.SoilTest.AvgOM > 10)
                        recNBeforeAdjust = recNBeforeAdjust - 30;

                    if (inputs.Soil.SoilGroup == "O")
                        recNBeforeAdjust = 0;
                }

                // get final Nrec using crop credits
                output.RecN2 = recNBeforeAdjust;
                // The legume credit comes from crop 1, using this crop year's legume density and
                // regrowth.
                double nLegumeCredit = GetLookup.Data.getA2809LegumeCredit( // get legume credit for crop 2
                inputs.A2809Crop1,
                output.CropYear,
                inputs.thisCropYear.LegumeCreditDensity,
                inputs.thisCropYear.LegumeCreditRegrowth,
                true,
                inputs.SubsoilGroup);
                // The credit is capped at crop 2's N: a credit of 50 against RecN2 of 40 becomes
                // 40, so RecN2 minus the credit is never negative.
                nLegumeCredit = Math.Min(nLegumeCredit, output.RecN2);
                output.nCreditToCrop2 = nLegumeCredit;

                double allowableNReduction = GetLookup.Data.getCropData_Nrec(
                    inputs.A2809Crop2,
                    inputs.CropYear,
                    prevCrop1,
                    output.YieldGoalLow2,
                    output.IsIrrigated,
                    output.YieldPotential2,
                    inputs.SubsoilGroup,
                    inputs.SoilTest.AvgOM,
                    PriceRatio,
                    MRTNRange);

                // A negative allowable lookup leaves AllowableN2 at its reset value of 0.
                if (allowableNReduction >= 0)
                {
                    output.AllowableN2 = allowableNReduction;
                }
            }


            return output;
        }

        #endregion

    }

}

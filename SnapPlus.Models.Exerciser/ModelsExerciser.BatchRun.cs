/*
 * Sets up and runs one batch step of the models exerciser. Fields are first named after batch
 * rotation abbreviations. UpdateFieldApplications then matches each field back to its rotation by
 * that name or its notes, clears the field's old applications and writes new manure and fertilizer
 * applications, one crop year per crop. RunAll_Batch reports progress and an estimated finish
 * time, runs every model for the current farm, and turns the results into summary rows. It writes
 * those rows as one CSV file. The remaining helpers format elapsed times, work out manure rates,
 * count overwritten output files and log how many records went unmatched.
 */
using SnapPlus.DejaDAL;
using static SnapPlus.Logging.Syslog;
using SnapPlus.Models.DisplayResults;
using SnapPlus.Models.Exerciser.BatchProcesssing;
using SnapPlus.Utility;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using static SnapPlus.Abstract.AbstractSnapPlus;

namespace SnapPlus.Models.Exerciser
{

    public partial class ModelsExerciser : Form
    {
        /// <summary>
        /// For each field, clears its existing applications, looks up its batch rotation and writes
        /// applications crop by crop. TMDL runs use fixed manure rates and a P2O5 fertilizer
        /// amount. Other runs apply grazed manure, computed manure and the remaining synthetic
        /// need. All changes are saved once at the end.
        /// </summary>
        private void UpdateFieldApplications(Guid farmGUID, NutrientP_Spec p, ref List<Fields> lf)
        {
            BatchRunTmdl runTmdl = new BatchRunTmdl();
            foreach (Fields aField in lf)
            {
                // Existing applications for this field are deactivated and zeroed first, so
                // running the same field again replaces its applications instead of adding to
                // them; ClearFieldApps also saves on each call.
                this.ClearFieldApps(aField.ID);

                // The rotation is matched in three steps: exact name, then exact Notes, then a
                // name that starts with the abbreviation. BuildFieldNames gives names like
                // "CS_0003" with Notes "CS", so for those fields the Notes step is the one that
                // matches.
                TBatchRotationSource rr = BatchRotationSource.Find(src => src.RotationAbbr.Equals(aField.Name));
                if (rr == null)
                {
                    rr = BatchRotationSource.Find(src => src.RotationAbbr.Equals(aField.Notes));

                    if (rr == null)
                        rr = BatchRotationSource.Find(src => aField.Name.StartsWith(src.RotationAbbr));
                }
                // A field that matches no rotation keeps the cleared applications from above and
                // gets no new ones.
                if (rr == null)
                {
                    continue;
                }

                // Each crop in the rotation gets the next year, starting at 2020, so a three-crop
                // rotation uses 2020, 2021 and 2022.
                int cropyear = 2020;

                // A "dry lot" rotation counts as grazing. The non-TMDL branch then applies no
                // computed manure and sets the synthetic N and P needs to zero.
                bool isGrazing = rr.RotationName.ToLower().Contains("dry lot");

                bool no_fertilizer = p.percManure.Equals(0) && p.percSynthetic.Equals(0);

                if (isTmdlRun)
                    isGrazing = false;

                foreach (TBatchCropSource aCrop in rr.CropRotation)
                {
                    if (aCrop == null) continue;

                    if (isTmdlRun)
                    {
                        string mat;
                        float mrt;

                        // TMDL runs make one manure pass at percManure, or two passes at the first
                        // two rateManure entries when that list is not empty. For example,
                        // rateManure [1500, 20] gives one pass at 1500 and one at 20.
                        int bManure = 1;
                        if (p.rateManure.Count > 0)
                            bManure = 2;

                        for (int im = 0; im < bManure; im++)
                        {
                            mrt = p.percManure;
                            if (bManure > 1)
                                mrt = p.rateManure[im];

                            int spreadMethod = 0;
                            mat = string.Empty;

                            // The rate picks the material. A rate of 1000 or more is slurry with
                            // spread method slot 0. A rate above 0 and below 1000 is semi-solid
                            // with slot 1, or GRAZING_NAME when the grazing option is checked. A
                            // rate of zero or less leaves mat empty, so no manure is applied. For
                            // example, 1500 gives slurry and 20 gives semi-solid.
                            if (mrt >= 1000)
                            {
                                mat = "Dairy Slurry";
                                spreadMethod = this.SelectedSpreadMethods[0];
                            }
                            else if (mrt > 0)
                            {
                                mat = "Dairy Semi-solid";
                                spreadMethod = this.SelectedSpreadMethods[1];

                                if (rbManureGrazing.Checked)
                                {
                                    mat = GRAZING_NAME;
                                }
                            }
                            if (!string.IsNullOrWhiteSpace(mat))
                            {
                                foreach (string season in this.SelectedSeasons)
                                {
                                    int sprdMeth = spreadMethod;
                                    int spreadSeason;

                                    // Seasons map by prefix: F to 0, W to 1, Sp to 2, Su to 3, and
                                    // anything else to 4. Spring and summer both start with S, so
                                    // they need two letters. Winter applications always use spread
                                    // method 0, whatever the manure type selected.
                                    if (season.StartsWith("F")) spreadSeason = 0;
                                    else if (season.StartsWith("W"))
                                    {
                                        spreadSeason = 1;
                                        sprdMeth = 0;
                                    }
                                    else if (season.StartsWith("Sp")) spreadSeason = 2;
                                    else if (season.StartsWith("Su")) spreadSeason = 3;       //Summer
                                    else spreadSeason = 4;

                                    if (!mat.Equals("P2O5 0-46-0"))
                                    {
                                        runTmdl.ApplyManure(farmGUID, aField.ID,
                                                cropyear, spreadSeason, sprdMeth, mat, mrt);
                                    }
                                }
                            }

                            // Fertilizer P is applied only on the first manure pass, so a two-pass
                            // crop does not get the P2O5 twice.
                            if (im == 0 || bManure == 1)
                            {
                                float rate = 0;
                                // Apply fertzlizer P. Page 9 of document: Soil Amendments and Allowable Phosphorus Recommendations in High P Fields.pdf
                                //If commodity crop, then apply P. If commodity crop in small grain cover, still apply P
                                if ((aCrop.CropName.ToLower().Contains("corn grain") ||
                                        aCrop.CropName.ToLower().Contains("corn silage") ||
                                        rr.RotationName.ToLower().Contains("potato") ||
                                        rr.RotationName.ToLower().Contains("vegetable")))
                                {
                                    // The rotation's P2O5Fertilizer amount is applied only when it
                                    // is positive. It goes in season 2, which is spring in the
                                    // mapping above, with the third selected spread method.
                                    rate = (float)(rr.P2O5Fertilizer);
                                    if (rate > 0)
                                    {
                                        mat = "P2O5 0-46-0";
                                        int fertSpreadMethod = SelectedSpreadMethods[2];
                                        runTmdl.ApplyFertilizerP2O5(farmGUID, aField.ID, cropyear,
                                            2, fertSpreadMethod, mat, rate);
                                    }
                                }
                            }

                            mat = string.Empty;
                            mrt = 0;
                        }
                    }
                    else
                    {
                        // Outside TMDL runs, grazed manure is applied first. GrazedManureAmt is
                        // passed as the acres value, and applyGrazedManure can lower pNeed and
                        // nNeed through their ref arguments.
                        float pNeed = (float)aCrop.NeedsP;
                        float nNeed = (float)aCrop.NeedsN;
                        float aField1Acres = (float)aCrop.GrazedManureAmt;

                        this.applyGrazedManure(farmGUID, aField.ID, cropyear, aField1Acres, aCrop.GrazedFallOnly, ref pNeed, ref nNeed);


                        float gallonsOfManurePerAcreTotal = 0;
                        if (!isGrazing && p.percManure > 0)
                        {
                            // The manure amount is worked out from the crop's full P need, not
                            // from the need left after grazing. Grazing rotations and a zero
                            // manure share leave the amount at 0, and applySplitManure is still
                            // called with that 0.
                            float pNeedCopy = (float)aCrop.NeedsP;
                            gallonsOfManurePerAcreTotal = this.computeManureRequiredGallons(p.percManure, ref pNeedCopy, ref nNeed);
                        }
                        this.applySplitManure(farmGUID, aField.ID, cropyear, gallonsOfManurePerAcreTotal);

                        // adjust pNeed and nNeed based on application and remaining needed
                        if (!isGrazing)
                        {
                            // The synthetic P need replaces the value left after manure: the
                            // crop's P need times percSynthetic. For example, NeedsP 60 and
                            // percSynthetic 0.5 give 30. Grazing rotations pass zero N and P.
                            pNeed = (float)aCrop.NeedsP * p.percSynthetic;
                        }
                        else
                        {
                            pNeed = 0;
                            nNeed = 0;
                        }
                        this.applyFertilizer(farmGUID, aField.ID, cropyear, ref pNeed, ref nNeed);

                    }

                    cropyear++;
                }
            }
            // One save after all fields keeps the writes together; ClearFieldApps has already
            // saved each field's cleared state.
            DataAccess.Data.Save(false);
        }
        /// <summary>
        /// Total plans are soils times P specs. For example, BatchCount 7 with 4 soils and 6 specs
        /// gives "07 of 24  (4 soils * 6 p specs), …". The plural is dropped when a count is 1. The
        /// total is returned so RunAll_Batch can size its window and estimate.
        /// </summary>
        private double UpdateRotationDetails(bool display, out string msg)
        {
            double CropPlanCount = BatchSoilsCount * BatchNSpecCount;
            msg = BatchCount.ToString("00") + " of " + CropPlanCount.ToString("N0") + "  (" +
                BatchSoilsCount.ToString() + " soils * " + BatchNSpecCount.ToString() +
                " p specs), " + mCropRotationDef.Count().ToString() +
                " rotations. ";

            if (BatchSoilsCount == 1)
                msg = msg.Replace("soils", "soil");
            if (BatchNSpecCount == 1)
                msg = msg.Replace(" p specs", " p spec");

            if (display)
                this.SetBatchLabel(msg);

            return CropPlanCount;
        }

        /// <summary>
        /// Appends a time-to-completion and an estimated finish time to msg. Hours are counted from
        /// the total seconds, not from what is left after whole days, so long estimates show more
        /// than 24 hrs. For example, 1.39 hours gives 1 hr, 23 mins and 20 secs. Because the hours
        /// count is above zero, seconds are left out of the text.
        /// </summary>
        private void DisplayTimeToCompletion(double secondsToCompletionEstimate, ref string msg)
        {
            double days = secondsToCompletionEstimate / SECONDS_PER_DAY;
            int daysInt = (int)Math.Truncate(days);

            double hours = secondsToCompletionEstimate / SECONDS_PER_HOUR;
            int hoursInt = (int)Math.Truncate(hours);
            double hourFraction = hours - hoursInt;
            double minutes = hourFraction * 60;
            int minutesInt = (int)Math.Truncate(minutes);
            hourFraction = minutes - minutesInt;
            int secondsInt = (int)Math.Round(hourFraction * 60);

            string aMsg = "        TTC: ";

            if (daysInt > 0 || hoursInt > 0)
            {
                aMsg += hoursInt.ToString() + " hrs.  " + minutesInt.ToString() + " mins.  ";
                if (hoursInt == 1)
                    aMsg = aMsg.Replace("hrs.", "hr.");
            }
            else
            {
                aMsg += minutesInt.ToString() + " mins.  " + secondsInt.ToString() + " secs.  ";
                if (secondsInt == 1)
                    aMsg = aMsg.Replace("secs.", "sec.");
            }

            if (minutesInt == 1)
                aMsg = aMsg.Replace("mins.", "min.");

            // The end time is pushed forward by the same span either way: whole and part days when
            // the estimate is a day or more, otherwise hours. The weekday is added only when the
            // end falls on a later day of the year than now.
            DateTime endTime = DateTime.Now;
            int endTimeDayOfWeek = endTime.DayOfYear;
            if (days >= 1)
                endTime = endTime.AddDays(days);
            else
                endTime = endTime.AddHours(hours);

            msg += HALF_TAB + aMsg + "    ETC: " + endTime.ToShortTimeString();
            if (endTimeDayOfWeek < endTime.DayOfYear)
                msg += " on " + endTime.DayOfWeek.ToString();

        }

        /// <summary>
        /// Runs one batch iteration in this order: timing status, the progress label and estimate,
        /// BatchCount increment, stopping the database-update timer, running all models, collecting
        /// results, building summary rows, and writing the CSV.
        /// </summary>
        private void RunAll_Batch()
        {
            var source = "ModelsExerciser RunAll_Batch()";
            string msg;
            // A running batchTimer means an earlier iteration ran. Total elapsed time is printed,
            // and from the third iteration on, the time since the last one too. The first call
            // only starts the timer.
            if (batchTimer.IsRunning)
            {
                string extraMsg = "";
                if (BatchCount > 2)
                {
                    TimeSpan diff = batchTimer.Elapsed.Subtract(LastTimeSpan);
                    extraMsg = HALF_TAB + getElapsedTimeStr(diff, true);
                }
                LastTimeSpan = batchTimer.Elapsed;

                this.SetBatchStatus("     " + getElapsedTimeStr(batchTimer, false) + extraMsg + CRLF, true);
            }
            else
            {
                batchTimer.Restart();
            }
            this.SetBatchStatus("Starting " + BatchCount.ToString("00") + ":: " +
                                    System.DateTime.Now.ToString(TIME_FORMAT), true);

            // The lookup version year comes from the combo box text; Convert.ToInt32 throws if
            // that text is not a whole number.
            GetLookup.Data.A2809_VersionYear = Convert.ToInt32(this.comboBoxA2809_VersionYear.Text.ToString());
            BindingList<ModelsResultSimple> runAllResults = new BindingList<ModelsResultSimple>();

            var signpostUpdateRotationDetails = Log.Timer.ElapsedMilliseconds;
            double CropPlanCount = UpdateRotationDetails(false, out msg);

            // The rolling window of recent run times holds 3 entries for batches with fewer than
            // 15 plans, otherwise 5.
            if (CropPlanCount < 15)
                LastRunsMax = 3;
            else
                LastRunsMax = 5;


            // The first iteration clears the run history and restarts the per-run timer. Later
            // iterations start from the overall average: total batch seconds divided by
            // BatchCount.
            if (BatchCount <= 1)
            {
                LastRuns.Clear();
                batchRunTimer.Restart();
            }
            else
            {
                TimeSpan aTime = batchTotalTimer.Elapsed;
                double totalSeconds = aTime.TotalSeconds;
                double avgTimePerFieldPlan = totalSeconds / BatchCount;

                batchRunTimer.Stop();
                if (LastRuns.Count < LastRunsMax)
                {
                    LastRuns.Add(batchRunTimer.Elapsed.TotalSeconds);
                }
                else
                {
                    // Once the window is full, the slot at BatchCount modulo the window size is
                    // overwritten; for example, with a window of 5, BatchCount 12 writes slot 2.
                    int idx = BatchCount % LastRunsMax;
                    this.LastRuns[idx] = batchRunTimer.Elapsed.TotalSeconds;

                    double last10Run = 0;
                    foreach (double aLastRun in LastRuns)
                        last10Run += aLastRun;

                    var actualLastRunsAvg = last10Run / LastRunsMax;

                    // The window average only replaces the overall average when it is larger, so
                    // recent slow runs raise the estimate but fast ones never lower it.
                    if (actualLastRunsAvg > avgTimePerFieldPlan)
                        avgTimePerFieldPlan = Math.Max(actualLastRunsAvg, avgTimePerFieldPlan);
                }

                batchRunTimer.Restart();


                // No estimate is shown until more than a window's worth of iterations have run.
                // The remaining count includes the current plan: 24 plans at BatchCount 10 with a
                // 30-second average give 15 × 30 = 450 seconds.
                if (BatchCount > LastRunsMax)
                {
                    double secondsToCompletionEstimate = (CropPlanCount - BatchCount + 1) * avgTimePerFieldPlan;
                    DisplayTimeToCompletion(secondsToCompletionEstimate, ref msg);
                }
                else
                {
                    msg += "        TTC: calculating...";
                }

            }


            SetBatchLabel(msg);
            // BatchCount goes up only after the label is set, so the label shows the number of the
            // iteration about to run.
            BatchCount++;

            // end of data setup preparation, going to run the model - this means the DB is now complete and changes will be made to the DB 
            // (with the exception of field names, which are fixed when the DB was built)
            DBUpdateTimer.Stop();
            TimeSpan t = DBUpdateTimer.Elapsed;
            DBUpdateTimes.Add(t.TotalSeconds);


            // make sure next step has a reference to the farm
            Farms currentFarm = GetData.Data.getCurrentFarm();
            // Without a current farm the method returns here, before any model runs, CSV write or
            // cursor reset.
            if (currentFarm == null)
            {
                return;
            }

            // run! Run! RUN!
            ModelUtil aModelList = new ModelUtil();
            // Batch runs always force model updates, and compliance is skipped for TMDL and batch
            // runs. The lookup database path is set before the run so the models read the batch's
            // lookup file.
            aModelList.ForceUpdate = (this.checkBoxRunAllForceUpdate.Checked || this.isBatchRun) ? ModelUpdateType.Force: ModelUpdateType.Invalid;
            Paths.SnapPlusLookupDBFile = LookupDatabasePath;

            ModelUpdateTimer.Restart();
            aModelList.SkipComplianceModel = isTmdlRun || this.isBatchRun;
            aModelList.RunAllModels(currentFarm);
            ModelUpdateTimer.Stop();

            t = ModelUpdateTimer.Elapsed;
            ModelUpdateTimes.Add(t.TotalSeconds);

            // merge all the results into a single list of results
            List<ModelsResult> results = aModelList.Results;
            List<ModelsResult> Results = new List<ModelsResult>();
            // The count is taken before nulls are filtered out. If every entry was null, the
            // warning below reports how many nulls there were.
            int notNullResultCount = results.Count;
            results = results.FindAll(r => r != null);
            string lastFieldIDName = "na";

            if (results != null && results.Count > 0)
            {
                try
                {
                    for (int i = 0; i < results.Count; i++)
                    {
                        // lastFieldIDName holds the position, and later the field name, so the
                        // error logs can point to the result being handled when an exception
                        // happened.
                        lastFieldIDName = i.ToString() + " of " + results.Count.ToString();
                        var aResult = results[i];
                        if (aResult == null || aResult.FieldID.Equals(Guid.Empty))
                        {
                            continue;
                        }

                        if (string.IsNullOrWhiteSpace(aResult.FieldName))
                        {
                            // aResult.FieldName is not set up in the FarmData code, so look it up.
                            aResult.FieldName = GetData.Data.getFieldByID(aResult.FarmID, aResult.FieldID).Name;
                        }

                        //Filter null results from each of the ResultParams lists because if we have separate forms open for each
                        //result (one for each field) the model results for FarmObject are setup as a list and for some reason
                        //lists can shift/expand randomly with nulls inserted into earlier indexes, where there previously were
                        //no nulls.  This is why strange null errors kept randomly appearing
                        aResult.ComplianceResults = aResult.ComplianceResults.FindAll(r =>
                                r != null);
                        aResult.NutBalResults = aResult.NutBalResults.FindAll(r =>
                                r != null);
                        aResult.LimeRecResults = aResult.LimeRecResults.FindAll(r =>
                                r != null);
                        aResult.PIResults = aResult.PIResults.FindAll(r =>
                                r != null);
                        if (aResult.ErosionResult != null)
                        {
                            aResult.ErosionResult.AnnualResults = aResult.ErosionResult.AnnualResults.FindAll(r =>
                                r != null);
                        }

                        FieldPlans fp = GetData.Data.getFieldPlans(aResult.FarmID, aResult.FieldID);

                        lastFieldIDName = aResult.FieldName;

                        // Only results with an erosion result are kept; the rest are dropped here
                        // without a log entry.
                        if (aResult.ErosionResult != null)
                        {
                            try
                            {
                                Results.Add(aResult);
                            }
                            catch (Exception ex)
                            {
                                Log.WriteEntry("Add results (1) last field name: " + lastFieldIDName + CRLF + ex.Message, source, Log.Error);
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    Log.WriteEntry("No results (2) last field name: " + lastFieldIDName + CRLF + ex.Message, source, Log.Error);
                }
                // Rows come out sorted by field name. In TMDL runs RotationFertilizer is read by
                // row position in this sorted order.
                Results = Results.OrderBy(item => item.FieldName).ToList();
            }
            else
            {
                if (notNullResultCount > 0)
                    Log.WriteEntry("No results : " +
                        notNullResultCount.ToString() + " null results.", source, Log.Warning);
            }

            this.DumpRunAll = "";
            List<string> csvFiles = new List<string>();
            // Each kept result becomes one summary row. PI and nutrient values are averaged over
            // the plan's years, from StartYear to StartYear + RotationLength − 1; for example,
            // 2020 with length 3 covers 2020–2022.
            Results.ForEach(result =>
            {
                if (result.ErosionResult != null)
                {
                    FieldPlans fp = GetData.Data.getFieldPlans(result.FarmID, result.FieldID);
                    int startYear = fp.StartYear;
                    int endYear = fp.StartYear + fp.RotationLength - 1;

                    ModelsResultSimple aSRow = new ModelsResultSimple();

                    aSRow.Field = result.FieldName;
                    aSRow.SCI = result.ErosionResult.SoilConditioningIndex;
                    aSRow.FrostFreeCurve = result.ErosionResult.WISnapFrostFreeCN;
                    aSRow.STIR = result.ErosionResult.SoilTillageIntensityRating;
                    aSRow.Erosion = result.ErosionResult.AveSoilLoss;
                    aSRow.SoilT = result.ErosionResult.SoilT;

                    List<SnapPlusModelResult<PIInputParams, PIResultParams>> aPIResults;
                    // Average throws on an empty list, so a plan with no PI results in its year
                    // window ends up in the catch and gets NaN for both PI values.
                    try
                    {
                        aPIResults = new List<SnapPlusModelResult<PIInputParams, PIResultParams>>();
                        if (result.PIResults != null)
                        {
                            result.PIResults = result.PIResults.FindAll(r => r != null);
                            aPIResults = result.PIResults.FindAll(r => startYear <= r.Input.Year && r.Input.Year <= endYear);
                        }
                        aSRow.SolublePI = aPIResults.Average(item => item.Params.SolublePI);
                        aSRow.PI = aPIResults.Average(item => item.Params.TotalPI);
                    }
                    catch
                    {
                        aSRow.SolublePI = double.NaN;
                        aSRow.PI = double.NaN;
                    }

                    aSRow.NutBal = result.NutBalResults != null;
                    aSRow.LimeRec = result.LimeRecResults != null;
                    aSRow.Compliance = result.ComplianceResults != null;

                    NPKValues avgNPK = new NPKValues();
                    double NaN;
                    // N, P2O5 and K2O stay NaN when there are no nutrient balance results in the
                    // rotation years.
                    avgNPK.K2O = avgNPK.P2O5 = avgNPK.N = NaN = double.NaN;

                    // N, P2O5 and K2O are averaged only when at least one nutrient balance result
                    // falls inside the year window. Otherwise the NaN values format with "n0" as
                    // the culture's NaN symbol, for example "NaN/NaN/NaN".
                    if (result.NutBalResults != null && result.NutBalResults.Exists(r => r != null && startYear <= r.Input.Year && r.Input.Year <= endYear))
                    {
                        result.NutBalResults = result.NutBalResults.FindAll(r => r != null);

                        avgNPK.N = result.NutBalResults.FindAll(r => startYear <= r.Input.Year && r.Input.Year <= endYear).
                            Average(item => item.Params.TotalNeedsN);
                        avgNPK.P2O5 = result.NutBalResults.FindAll(r => startYear <= r.Input.Year && r.Input.Year <= endYear).
                            Average(item => item.Params.TotalNeedsP2O5);
                        avgNPK.K2O = result.NutBalResults.FindAll(r => startYear <= r.Input.Year && r.Input.Year <= endYear).
                            Average(item => item.Params.TotalNeedsK2O);
                    }

                    aSRow.NPKNeeds = avgNPK.N.ToString("n0") + "/" + avgNPK.P2O5.ToString("n0") + "/" + avgNPK.K2O.ToString("n0");

                    runAllResults.Add(aSRow);
                }
            }
                );

            // TMDL runs add FilterStrip and LbsP2O5 columns after Contour to match the extra
            // values in each TMDL line.
            string csvContents = "crop,cover,tillage,density,rotational,initialP,slope,OM,Erosion,SoilT,SolublePI,PI,SCI,ffCN,Contour\n";
            if (this.isTmdlRun)
                csvContents = csvContents.Replace("Contour", "Contour,FilterStrip,LbsP2O5");

            // Each field name is split on underscores and its segments become the leading CSV
            // columns. A name with more than 8 segments keeps every segment, so its row has extra
            // columns.
            var splitChar = new string[] { "_", };
            int j = 0;
            foreach (ModelsResultSimple s in runAllResults)
            {
                string updatedField = s.Field;
                var fieldSplits = updatedField.Split(splitChar, StringSplitOptions.None);
                // Names with fewer than 8 segments are padded to 8 with 99999 values, so that
                // segments 6 and 7 exist and parse. Padded slope and density come out as 9999.9.
                if (fieldSplits.Length < 8)
                {
                    string aAbbr = s.Field + "_99999_99999_99999_99999";
                    fieldSplits = aAbbr.Split(splitChar, StringSplitOptions.None).Take(8).ToArray();
                }

                // Segments 6 and 7 are read as tenths: "45" becomes 4.5. A non-numeric segment
                // makes float.Parse throw, and nothing in this method catches it.
                var slope = float.Parse(fieldSplits[6], CultureInfo.InvariantCulture.NumberFormat) / 10;
                var density = float.Parse(fieldSplits[7], CultureInfo.InvariantCulture.NumberFormat) / 10;

                fieldSplits[6] = slope.ToString("F1");
                fieldSplits[7] = density.ToString("F1");

                var f = string.Join(",", fieldSplits);
                string csvLine;
                // TMDL lines add the filter setting and this row's RotationFertilizer entry after
                // the contour setting; j moves forward one per row.
                if (this.isTmdlRun)
                    csvLine = string.Format("{0},{1},{2},{3},{4},{5},{6},{7},{8},{9}",
                        f, s.Erosion, s.SoilT, s.SolublePI, s.PI, s.SCI, s.FrostFreeCurve,
                        contourSetting, this.filterSetting, RotationFertilizer[j++]);
                else
                    csvLine = string.Format("{0},{1},{2},{3},{4},{5},{6},{7}",
                        f, s.Erosion, s.SoilT, s.SolublePI, s.PI, s.SCI, s.FrostFreeCurve, contourSetting);

                csvContents += csvLine + CRLF;
            }
            // The file name is the output folder plus mSaveCSV plus ".csv", with "$" replaced by
            // "." and "#" replaced by a space. StreamWriter replaces any existing file, and write
            // errors go only to the console.
            string filename = string.Format(this.BatchOutputs + "{0}.csv", this.mSaveCSV);
            try
            {
                filename = filename.Replace("$", ".");
                filename = filename.Replace("#", " ");
                var found = csvFiles.FindIndex(f => f.Equals(filename));
                if (found < 0)
                    csvFiles.Add(filename);
                else
                {
                    this.SetBatchStatus("Duplicate results.", true);
                }
                using (var outfile = new StreamWriter(filename))
                {
                    outfile.Write(csvContents);
                    outfile.Flush();
                }
            }
            catch (Exception EEError) { Console.Write(EEError.ToString()); }

            DoGarbageCollection();
            // Restores the normal cursor once the CSV has been written.
            SetCursor(Cursors.Default);

        }

        private void DoGarbageCollection()
        {
        }

        /// <summary>
        /// Counts output files and reports overwrites. File.Exists is checked, so it has to be
        /// called before the file is written. An empty filename counts nothing and returns whether
        /// any overwrite has happened so far. A non-empty name that already exists raises both
        /// counters and posts two status lines.
        /// </summary>
        private bool CheckOverWritten(string filename)
        {
            bool overwritten = false;
            bool fileWritten = !string.IsNullOrWhiteSpace(filename);
            if (fileWritten)
            {
                this.filesWritten++;
                if (File.Exists(filename))
                {
                    this.filesOverwritten++;
                    overwritten = true;
                }
            }
            else
                overwritten = this.filesOverwritten > 0;
            string str;
            if (fileWritten && overwritten)
            {
                str = CRLF +
    this.filesWritten.ToString() + " CSV Files written." +
    this.filesOverwritten.ToString() + " CSV Files over written";
                this.SetBatchStatus(str + this.getElapsedTimeStr(this.batchTotalTimer, false), true);
            }


            if (this.filesOverwritten > 0)
            {
                str = this.filesOverwritten.ToString() + " CSV Files over written. ";
                if (fileWritten)
                    str += "Latest: " + filename;
                this.SetBatchStatus(str + this.getElapsedTimeStr(this.batchTotalTimer, false), true);
            }
            return overwritten;
        }


        /// <summary>
        /// Formats the stopwatch's elapsed time through the TimeSpan overload below.
        /// </summary>
        private string getElapsedTimeStr(Stopwatch sw, bool minimal)
        {
            string res = this.getElapsedTimeStr(sw.Elapsed, minimal);
            return res;
        }

        /// <summary>
        /// More than 500 ms rounds the seconds up by one: 75.6 seconds gives "01m 16s". The minimal
        /// form, used for the time between iterations, keeps only seconds when the hours and
        /// minutes parts are zero, so 8.7 seconds gives "09s".
        /// </summary>
        private string getElapsedTimeStr(TimeSpan ts, bool minimal)
        {
            int r = 0;
            if (ts.Milliseconds > 500)
                r = 1;
            string res = "";
            if (ts.Days > 0)
                res = string.Format("{0}d {1:00}h {2:00}m {3:00}s",
                    ts.Days, ts.Hours, ts.Minutes, ts.Seconds + r);
            else if (ts.Hours > 0)
                res = string.Format("{0:00}h {1:00}m {2:00}s", ts.Hours, ts.Minutes, ts.Seconds + r);
            else
                res = string.Format("{0:00}m {1:00}s", ts.Minutes, ts.Seconds + r);

            if (minimal && ts.Hours <= 0 && ts.Minutes <= 0)
            {
                res = string.Format("{0:00}s", ts.Seconds + r);
            }
            return res;
        }

        /// <summary>
        /// With a batch manure source, the P to supply is m_P_rate × pNeed, divided by the source's
        /// P2O5 and multiplied by 1000. For example, 0.5 × 60 / 10 = 3, which gives 3000. Without a
        /// source, the fallback only changes pNeed and nNeed through its ref arguments, and this
        /// method returns 0. A rate of zero or less returns 0 straight away.
        /// </summary>
        private float computeManureRequiredGallons(float m_P_rate, ref float pNeed, ref float nNeed)
        {
            float gallonsOfManurePerAcre = 0;

            if (m_P_rate <= 0)
            {
                return gallonsOfManurePerAcre;
            }

            double totalN = 0, mP;
            if (BatchManureSource != null)
            {
                mP = m_P_rate * pNeed / BatchManureSource.P2O5;
                gallonsOfManurePerAcre = (float)mP * 1000;
                totalN = mP * (BatchManureSource.N / BatchManureSource.P2O5);
            }
            else
            {
                totalN = this.computeManureRequired(m_P_rate, ref pNeed, ref nNeed);
            }
            return (float)Math.Round(gallonsOfManurePerAcre);
        }
        
        /// <summary>
        /// Gives 333.3333 times the manure share of the P need, then lowers pNeed by that share.
        /// nNeed is lowered using the already lowered pNeed. For example, rate 0.5 and pNeed 60
        /// give about 10000, pNeed 30, and nNeed lowered by 0.5 × 30 × 1.3333 = 20. A pNeed of zero
        /// or less returns 0 and leaves both needs unchanged.
        /// </summary>
        private float computeManureRequired(float m_P_rate, ref float pNeed, ref float nNeed)
        {
            float gallonsOfManurePerAcre = 0;

            if (pNeed <= 0)
            {
                return gallonsOfManurePerAcre;
            }

            gallonsOfManurePerAcre = 333.3333f * (m_P_rate * pNeed);
            pNeed = pNeed - (m_P_rate * pNeed);
            nNeed = nNeed - (m_P_rate * pNeed) * 1.3333f;
            return gallonsOfManurePerAcre;
        }

        /// <summary>
        /// Guid.Empty clears every field's applications; any other ID clears only that field's.
        /// Entries are never removed from the lists. They are marked inactive and not actual, their
        /// amounts are set to zero and their coverage to 100 percent, and then the data is saved.
        /// </summary>
        private void ClearFieldApps(Guid fieldID)
        {
            if (fieldID.Equals(Guid.Empty))
            {
                // clear all crop applications from all fields in all plans.
                DataAccess.Data.NutrientAppsList.ForEach(a =>
                {
                    a.IsActive = false; a.IsActual = false;
                    a.AppliedAcres = a.AppliedRate = a.Rate = a.TotalApplied = 0;
                    a.PercentOfField = 100;
                });

                DataAccess.Data.FertilizerAppsList.ForEach(a =>
                {
                    a.IsActive = false; a.IsActual = false;
                    a.AppliedAcres = a.AppliedRate = a.Rate = a.TotalApplied = 0;
                    a.PercentOfField = 100;
                });
            }
            else
            {
                // clear all crop applications from all plans for this field (cropyear)
                List<NutrientApps> nAppsForField = DataAccess.Data.NutrientAppsList.FindAll(
                    delegate (NutrientApps m) { return m.fieldID.Equals(fieldID); });
                nAppsForField.ForEach(a =>
                {
                    a.IsActive = false; a.IsActual = false;
                    a.AppliedAcres = a.AppliedRate = a.Rate = a.TotalApplied = 0;
                    a.PercentOfField = 100;
                });

                List<FertilizerApps> fAppsForField = DataAccess.Data.FertilizerAppsList.FindAll(
                    delegate (FertilizerApps m) { return m.fieldID.Equals(fieldID); });
                fAppsForField.ForEach(a =>
                {
                    a.IsActive = false; a.IsActual = false;
                    a.AppliedAcres = a.AppliedRate = a.Rate = a.TotalApplied = 0;
                    a.PercentOfField = 100;
                });
            }

            DataAccess.Data.Save(false);
        }

        /// <summary>
        /// Every field is first deactivated, set to 1 acre and renamed to its position as four
        /// digits, starting at "0001". Each rotation then takes the next 9 fields, or 1 in TMDL
        /// runs, and renames them abbr_NNNN, with the abbreviation in Notes, and marks them active.
        /// For example, rotations CS and DL over 20 fields give CS_0001–CS_0009 and
        /// DL_0010–DL_0018, while fields 19 and 20 stay inactive. Assignment stops when the fields
        /// run out.
        /// </summary>
        private void BuildFieldNames()
        {
            int aNameCount = 1;
            DataAccess.Data.FieldsList.ForEach(f =>
            {
                f.IsActive = false;
                f.Acres = 1;
                f.DisplayIndex = aNameCount;

                f.Name = f.AlphaNumericName = aNameCount.ToString("0000");
                aNameCount++;
            });
            int cycles = 9;
            if (this.isTmdlRun)
                cycles = 1;
            int repeat = BatchRotationSource.Count * cycles;
            int totalFromSetup = DataAccess.Data.FieldsList.Count;
            int n = 0;
            foreach (TBatchRotationSource row in BatchRotationSource)
            {
                string abbr = row.RotationAbbr;
                for (int i = 0; i < cycles && n < totalFromSetup; i++)
                {
                    DataAccess.Data.FieldsList[n].Name = abbr + "_" + DataAccess.Data.FieldsList[n].Name;
                    DataAccess.Data.FieldsList[n].Notes = abbr;
                    DataAccess.Data.FieldsList[n].IsActive = true;
                    n++;
                    if (n >= totalFromSetup)
                        break;
                }
            }
        }

        /// <summary>
        /// Each of the five RefreshList overloads works the same way for its record type: it
        /// returns the list's count and logs an error under "buildMainDB()" when the count is above
        /// zero. The list's entries are not read.
        /// </summary>
        private int RefreshList(List<DejaDAL.Fields> newFields)
        {
            int noRecordsMatched = newFields.Count;
            if (noRecordsMatched > 0)
            {
                Log.WriteEntry(noRecordsMatched.ToString() + " Fields not found.",
                    "buildMainDB()", Log.Error);
            }
            return noRecordsMatched;
        }

        private int RefreshList(List<DejaDAL.FieldPlans> newPlans)
        {
            int noRecordsMatched = newPlans.Count;
            if (noRecordsMatched > 0)
            {
                Log.WriteEntry(noRecordsMatched.ToString() + " Fieldplans not found.",
                    "buildMainDB()", Log.Error);
            }
            return noRecordsMatched;

        }

        private int RefreshList(List<DejaDAL.SoilTests> newSoiltests)
        {
            int noRecordsMatched = newSoiltests.Count;
            if (noRecordsMatched > 0)
            {
                Log.WriteEntry(noRecordsMatched.ToString() + " Soiltests not found.",
                    "buildMainDB()", Log.Error);
            }
            return noRecordsMatched;
        }

        private int RefreshList(List<DejaDAL.SoilTestSamples> newSoilsamples)
        {
            int noRecordsMatched = newSoilsamples.Count;
            if (noRecordsMatched > 0)
            {
                Log.WriteEntry(noRecordsMatched.ToString() + " Soilsamples not found.",
                    "buildMainDB()", Log.Error);
            }
            return noRecordsMatched;
        }

        private int RefreshList(List<DejaDAL.CropYears> newCropyears)
        {
            int noRecordsMatched = newCropyears.Count;
            if (noRecordsMatched > 0)
            {
                Log.WriteEntry(noRecordsMatched.ToString() + " Cropyears not found.",
                    "buildMainDB()", Log.Error);
            }
            return noRecordsMatched;
        }
    }
}

/*
 * Runs the batch model exercise on a background thread. SetupBackGround prepares the run database
 * copy and the output folder on the UI thread, then starts a new BackgroundWorker. Its DoWork
 * handler loops over soil parameter bundles and nutrient P specs. For each soil,
 * UpdateFieldCharacteristics rewrites the field, soil test, sample and plan records. For each
 * spec, the handler sets the applications, builds the result name in mSaveCSV and invokes
 * RunAll_Batch on the UI thread. Unless the run is canceled, every file in the output folder is
 * then merged into one CSV, with the run parameters prefixed to each row. The Set* helpers reach
 * the UI through form.Invoke when form is set and discard any exception. Cancellation is shared
 * between the worker's pending request and the CancelAsync flag.
 */
namespace SnapPlus.Models.Exerciser
{
    using SnapPlus.Abstract;
    using SnapPlus.DejaDAL;
    using SnapPlus.Logging;
    using SnapPlus.Models.DisplayResults;
    using SnapPlus.Models.Exerciser.BatchProcesssing;
    using SnapPlus.Utility;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Drawing;
    using System.IO;
    using System.Linq;
    using System.Windows.Forms;

    public partial class ModelsExerciser : Form
    {
        /// <summary>
        /// Runs on the UI thread before any worker exists. It must run first because it sets form,
        /// which the Set* helpers and the worker use to reach the UI thread. Every early return
        /// leaves no worker started: Cancel in a prompt, an empty farm name, or a failed database
        /// setup.
        /// </summary>
        private void SetupBackGround()
        {
            form = this;
            TmdlUtilities.form = form;

            BatchMenuManureSynthetic.Enabled = true;

            //drylot skip if contour
            List<TBatchRotationSource> rdlLots = mCropRotationDef.FindAll(r => r.RotationName.ToLower().Contains("dry lot"));
            // True only when at least one rotation exists, every rotation name contains "dry lot"
            // in any letter case, and contour is checked. For example, 3 of 3 dry-lot rotations
            // with contour on gives true, and 2 of 3 gives false.
            bool uncheckContour = (rdlLots.Count > 0 && rdlLots.Count.Equals(mCropRotationDef.Count)) ? checkBoxContour.Checked : false;

            //uncheck Contour for Drylot and ask to select Cancel if you do not wish to do that
            if (uncheckContour)
            {
                string txt = "Contour is ON for a Dry Lot run." + CRLF +
                             "\tYes  - Turn contour OFF and continue" + CRLF +
                             "\tCancel - Cancel this run";
                // Any answer other than Cancel falls through, and contour is switched off before
                // the run continues.
                if (MessageBox.Show(form, txt, "Batch Run", MessageBoxButtons.OKCancel, MessageBoxIcon.Question).Equals(DialogResult.Cancel))
                    return;

                //drylot uncheck Contour
                checkBoxContour.Checked = false;
                checkBoxContour.Refresh();
            }

            //this is the farm:the folder
            string farmName = getBatchFarmName();
            // An empty or whitespace name ends setup with a canceled status line.
            if (String.IsNullOrWhiteSpace(farmName))
            {
                SetBatchStatus("Batch run canceled:: " + DateTime.Now.ToString() + CRLF2, true);
                return;
            }
            FarmName.Text = farmName;
            FieldCount.Text = mCropRotationDef.Count.ToString();
            FarmName.Refresh();
            FieldCount.Refresh();
            // The run database path is BatchRuntime, then the farm name, then this extension,
            // joined with no separator inserted. For farm North it is BatchRuntime +
            // "North.snapDb".
            string dbExt = ".snapDb";


            //BatchRuntime is the path to the run output folder
            //BatchGDBFile remains the database
            BatchRuntimeFarm = BatchRuntime + farmName + dbExt;

            //copy in the DB template
            File.Copy(BatchTemplateDBFile, BatchRuntimeFarm, true);

            //copy in the original GDB file
            if (isBatchRun)
            {
                // Batch runs restore the working GDB from its original copy, overwriting whatever
                // the previous run left there.
                File.Copy(BatchGDBFileOrig, BatchGDBFile, true);
            }
            //clean out in_Out dir
            try
            {
                // Files left here would be picked up by the merge at the end of DoWork, which
                // reads every file in this folder.
                string[] files2 = Directory.GetFiles(BatchOutputs);
                int cnt = files2.Length;

                if (cnt > 0)
                {
                    string txt = "There are " + cnt.ToString() + " files in the output folder." + CRLF +
                                 "If they are not deleted, they will be merged with the results of this run." + CRLF2 +
                                 "Delete all files now?";
                    // Yes deletes every file. No keeps them, so they join this run's merge. Cancel
                    // ends setup. Any exception in this block is discarded and setup continues.
                    DialogResult button = MessageBox.Show(txt, "Clear files in: " + BatchOutputs, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
                    if (button.Equals(DialogResult.Cancel))
                    {
                        SetBatchStatus("Batch canceled:: " + DateTime.Now.ToString() + CRLF2, true);
                        return;
                    }

                    if (button.Equals(DialogResult.Yes))
                    {
                        foreach (string file in files2)
                            File.Delete(file);
                    }
                }
            }
            catch (Exception) { }

            // Setup stops here when SetupDatabase reports failure, by which point the output
            // folder may already have been cleared.
            if (!SetupDatabase())
                return;

            SetBatchStatus(CRLF, true);
            FarmName.Text = farmName;
            FieldCount.Text = mCropRotationDef.Count.ToString();
            FarmName.Refresh();
            FieldCount.Refresh();

            // The cursor is set back to default around the start message, then to the wait cursor
            // for the length of the run.
            SetCursor(Cursors.Default);
            SetBatchStatus("Batch Start:: " + DateTime.Now.ToString() + CRLF, true);
            SetCursor(Cursors.WaitCursor);

            // A fresh worker is built for each run, so a handler detached by CancelBatchAsync on
            // an earlier worker does not affect this one. The form is passed as the argument that
            // DoWork reads back from e.Argument.
            backgroundWorker1 = new BackgroundWorker();
            backgroundWorker1.WorkerSupportsCancellation = true;
            backgroundWorker1.DoWork += new DoWorkEventHandler(BackgroundWorker1_DoWork);
            backgroundWorker1.RunWorkerAsync(this);
        }
        /// <summary>
        /// Must run on the UI thread, and EnableBatchTabs gets it there. In batch mode the batch
        /// tab is selected first and the model tabs are removed, leaving the batch page and, for
        /// TMDL runs, the TMDL setup page. Otherwise the batch and TMDL setup pages are removed.
        /// </summary>
        private void InvokeEnableBatchTabs(bool isBatch)
        {
            if (isBatch)
            {
                MainTab.SelectedTab = tabPageBatch;
                try
                {
                    //hide the selecting tab
                    MainTab.Appearance = TabAppearance.FlatButtons;
                    MainTab.SizeMode = TabSizeMode.Fixed;
                    MainTab.TabPages.Remove(tabRunAll);
                    MainTab.TabPages.Remove(tabErosion);
                    MainTab.TabPages.Remove(tabNutBal);
                    MainTab.TabPages.Remove(tabPIndex);
                    MainTab.TabPages.Remove(tabLimeRec);
                    MainTab.TabPages.Remove(tabCompliance);
                    MainTab.TabPages.Remove(tabPrecision);
                    MainTab.TabPages.Remove(tabPTrade);

                    //fix index page
                    if (!isTmdlRun)
                    {
                        // With fixed sizing, a one-pixel item height shrinks the tab headers when
                        // only the batch page is left.
                        MainTab.ItemSize = new Size(0, 1);
                        MainTab.TabPages.Remove(tabPageTmdlSetup);
                    }

                    TraceProgress("Success::InvokeEnableBatchTabs()", EventLogEntryType.Information);
                }
                catch (Exception except)
                {
                    TraceProgress("Failure::InvokeEnableBatchTabs()" + CRLF + except.Message, EventLogEntryType.Error);
                }
            }
            else
            {
                try
                {
                    MainTab.TabPages.Remove(tabPageBatch);
                    MainTab.TabPages.Remove(tabPageTmdlSetup);
                }
                catch (Exception e)
                {
                    Syslog.Log.WriteEntry(e.Message, "InvokeEnableBatchTabs", Syslog.Log.Error);
                }
            }
        }
        /// <summary>
        /// Calls InvokeEnableBatchTabs through form.Invoke when form is set, otherwise directly.
        /// Exceptions from either path are discarded.
        /// </summary>
        private void EnableBatchTabs(bool isBatch)
        {
            //use invoke to access the Windows UI thread
            try
            {
                if (form != null)
                {
                    Action act = () => InvokeEnableBatchTabs(isBatch);
                    form.Invoke(act);
                }
                else
                {
                    InvokeEnableBatchTabs(isBatch);
                }
            }
            catch (Exception) { }
        }

        /// <summary>
        /// Null or empty text clears the box whatever append says. Otherwise the text is appended
        /// or replaces the contents, and the caret is moved to the end and scrolled into view so
        /// the newest line stays visible.
        /// </summary>
        private void InvokeBatchStatus(string text, bool append)
        {
            if (string.IsNullOrEmpty(text))
            {
                BatchStatus.Text = "";
            }
            else
            {
                if (append)
                    BatchStatus.Text += text;
                else
                    BatchStatus.Text = text;

                //set cursor at end
                BatchStatus.SelectionStart = BatchStatus.TextLength;
                BatchStatus.Refresh();
                BatchStatus.ScrollToCaret();
            }
        }
        /// <summary>
        /// Callable from the worker thread. Invoke blocks until the UI thread has applied the text,
        /// so status lines appear in the order they were sent.
        /// </summary>
        private void SetBatchStatus(string text, bool append)
        {
            //use invoke to access the Windows UI thread
            try
            {
                if (form != null)
                {
                    Action act = () => InvokeBatchStatus(text, append);
                    form.Invoke(act);
                }
                else
                {
                    InvokeBatchStatus(text, append);
                }
            }
            catch (Exception) { }
        }
        private void InvokeBatchLabel(string text)
        {
            labelBatch.Text = text;
            labelBatch.Refresh();
        }
        /// <summary>
        /// Same marshaling pattern as SetBatchStatus, applied to the batch label.
        /// </summary>
        private void SetBatchLabel(string text)
        {
            //use invoke to access the Windows UI thread
            try
            {
                if (form != null)
                {
                    Action act = () => InvokeBatchLabel(text);
                    form.Invoke(act);
                }
                else
                {
                    InvokeBatchLabel(text);
                }
            }
            catch (Exception) { }
        }

        /// <summary>
        /// Shows the dialog modally, with this form as owner. It must run on the UI thread, which
        /// SetInputDlg arranges.
        /// </summary>
        private DialogResult InvokeInputBox(InputBox dlg)
        {
            DialogResult dr = dlg.ShowDialog(this);
            return dr;
        }
        /// <summary>
        /// Invoke is synchronous, so the lambda has assigned dr before it is returned. Any
        /// exception yields Cancel, which is also the starting value.
        /// </summary>
        private DialogResult SetInputDlg(InputBox dlg)
        {
            DialogResult dr = DialogResult.Cancel;
            try
            {
                if (form != null)
                {
                    Action act = () =>
                    {
                        dr = InvokeInputBox(dlg);
                    };
                    form.Invoke(act);
                }
                else
                {
                    dr = InvokeInputBox(dlg);
                }
            }
            catch (Exception) { dr = DialogResult.Cancel; }
            return dr;
        }

        private void InvokeButtonCancelVisible(bool visible)
        {
            buttonCancelRun.Visible = visible;
            buttonCancelRun.Refresh();
        }
        /// <summary>
        /// Same marshaling pattern as SetBatchStatus, applied to the cancel button's visibility.
        /// </summary>
        private void SetButtonCancelVisible(bool visible)
        {
            //use invoke to access the Windows UI thread
            try
            {
                if (form != null)
                {
                    Action act = () => InvokeButtonCancelVisible(visible);
                    form.Invoke(act);
                }
                else
                {
                    InvokeButtonCancelVisible(visible);
                }
            }
            catch (Exception) { }
        }

        /// <summary>
        /// Reports cancellation from either source: a pending request on backgroundWorker1 or the
        /// form's CancelAsync flag. It also sets the cursor each time it is called, to default when
        /// canceling and to wait otherwise, so every loop check refreshes the cursor.
        /// </summary>
        private bool IsCancelAsync()
        {
            bool cancel = backgroundWorker1.CancellationPending || this.CancelAsync;
            if (cancel)
                SetCursor(Cursors.Default);
            else
                SetCursor(Cursors.WaitCursor);
            return cancel;
        }
        /// <summary>
        /// The DoWork handler is detached before cancellation is requested, so a later
        /// RunWorkerAsync on this same worker would run nothing. The request only sets the pending
        /// flag. A handler already running keeps going until it reaches a return or a cancel check.
        /// </summary>
        private void CancelBatchAsync()
        {
            backgroundWorker1.DoWork -= new DoWorkEventHandler(BackgroundWorker1_DoWork);
            backgroundWorker1.CancelAsync();
            SetCursor(Cursors.Default);
        }

        /// <summary>
        /// Runs on the worker thread. It reaches the UI through the Set* helpers or form.Invoke,
        /// and RunAll_Batch is invoked on the UI thread once for each soil bundle and spec pair.
        /// The numbered comments below mark its stages.
        /// </summary>
        private void BackgroundWorker1_DoWork(object sender, DoWorkEventArgs e)
        {
            SetCursor(Cursors.WaitCursor);

            //get run save files
            string[] savedFiles = Directory.GetFiles(BatchOutputs);

            // This local form, read back from the RunWorkerAsync argument, hides the form field
            // inside this method and is used to invoke RunAll_Batch.
            ModelsExerciser form = (ModelsExerciser)e.Argument;
            SetButtonCancelVisible(true);

            Syslog.Log.WriteEntry(DateTimeUtil.GetDateStamp() + "\t::buildMainDB(" + BatchRuntimeFarm + ")", "Batch Processing(" + BatchTemplateDBFile + ")", Syslog.Log.Info);

            //1 - do the data bundles exist?
            ParamBundle[] vals = gridParamBundle();

            // Bundles come from the grid first, and from allParamBundle only when the grid gives
            // null. If both give null, the worker cancels itself and returns. A message box is
            // shown only when the soil grid is empty.
            if (vals == null)
            {
                vals = allParamBundle();
                if (vals == null)
                {
                    CancelBatchAsync();
                    SetBatchStatus(" No soils" + CRLF, true);

                    if (GridBatchSoilSource.Count == 0)
                        MessageBox.Show("No soils in the grid.", "Select Soils");

                    return;
                }
            }

            BatchSoilsCount = vals.Count();

            //2 - check for modifications to field characteristics

            //1/15/13: remove rot that includes drylots
            List<TBatchRotationSource> drylotRotation = mCropRotationDef.FindAll(r => r.RotationName.ToLower().Contains("dry lot"));
            NutrientP_Spec drylotSpec = null;
            // Dry-lot handling is skipped for TMDL runs. When every rotation is a dry lot, the
            // spec list is replaced by one zero-rate spec. When only some are, those rotations are
            // removed from mCropRotationDef, which shrinks the shared list for the rest of the
            // run, including UpdateFieldCharacteristics.
            if (drylotRotation.Count > 0 && !isTmdlRun)
            {
                if (drylotRotation.Count.Equals(mCropRotationDef.Count)) //must be all dry lot rotations
                {
                    drylotSpec = new NutrientP_Spec(0, 0);
                    BatchNutPSpecs.Clear();
                    BatchNutPSpecs.Add(drylotSpec);
                }
                else
                {
                    foreach (TBatchRotationSource rotation in drylotRotation)
                        mCropRotationDef.Remove(rotation);
                }
            }

            //set the global contour 
            if (checkBoxContour.Checked)
                contourSetting = (int)ContourType.Contour;
            else
                contourSetting = (int)ContourType.NoContour;

            // Filter strips start off, and only the TMDL branch below can turn them on.
            filterSetting = (int)FilterStripType.NoFilter;

            //TMDL run setup
            SeasonsAbbr = TmdlUtilities.GetAppSeasonsAbbr(isTmdlRun, checkedListBoxSeasons);
            IncorpAbbr = TmdlUtilities.GetAppIncorpAbbr(isTmdlRun, groupBoxManureSources, groupBoxSpreadLiquid, groupBoxSpreadSolid, groupBoxSpreadFert);

            // TMDL runs take contour, filter strip, spread method, season and manure rate choices
            // from their own controls, replacing the contour value taken from the checkbox above.
            if (isTmdlRun)
            {
                //setup for TMDL run - tmdlContour option
                if (rbContourNone.Checked) contourSetting = (int)ContourType.NoContour; else contourSetting = (int)ContourType.Contour;
                if (rbFilterStrip.Checked)

                {
                    filterSetting = (int)FilterStripType.Filter;
                    contourSetting = (int)ContourType.NoContour; //cannot have both filter and contour in SNAP
                }
                else filterSetting = (int)FilterStripType.NoFilter;

                // SelectedSpreadMethods always ends with three entries in a fixed order: liquid,
                // solid, then fertilizer. Each falls to its last option when neither of its first
                // two radios is checked.
                SelectedSpreadMethods.Clear();

                if (rbUnincorpLiquid.Checked) SelectedSpreadMethods.Add((int)SpreadType.NotIncorp); //"Not Incorporated"
                else if (rbIncorpLiquid.Checked) SelectedSpreadMethods.Add((int)SpreadType.Incorp); //"Incorporated"
                else SelectedSpreadMethods.Add((int)SpreadType.Injected); //"Injected"

                if (rbUnincorpSolid.Checked) SelectedSpreadMethods.Add((int)SpreadType.NotIncorp); //"Not Incorporated"
                else if (rbIncorpSolid.Checked) SelectedSpreadMethods.Add((int)SpreadType.Incorp); //"Incorporated"
                else SelectedSpreadMethods.Add((int)SpreadType.Plowdown); //"Plowdown"

                if (rbFertSurface.Checked) SelectedSpreadMethods.Add((int)SpreadType.NotIncorp); //"Not Incorporated"
                else if (rbFertIncorp.Checked) SelectedSpreadMethods.Add((int)SpreadType.Incorp); //"Incorporated"
                else SelectedSpreadMethods.Add((int)SpreadType.Injected); //"Injected"

                SelectedSeasons.Clear();
                foreach (var item in checkedListBoxSeasons.CheckedItems)
                {
                    SelectedSeasons.Add(item.ToString());
                }

                // Rates are collected liquid first, then solid, and unparsable or negative items
                // are skipped. Liquid rates are read when liquid or both is chosen. Solid rates
                // are read whenever liquid alone is not chosen, so a solid-only choice reads just
                // the solid list.
                SelectedManureRates.Clear();
                if (rbManureLiquid.Checked || rbManureBoth.Checked)
                {
                    //liquid manure first
                    foreach (var item in checkedListBoxRatesLiq.CheckedItems)
                    {
                        //add to anything for Liquid, the first part of the limit
                        float value;
                        if (float.TryParse(item.ToString(), out value))
                        {
                            //validate the rate
                            if (value >= 0f)
                                SelectedManureRates.Add(value);
                        }
                    }
                }

                if (!rbManureLiquid.Checked || rbManureBoth.Checked)
                {
                    //now solid manure rates
                    foreach (var item in checkedListBoxRatesSolid.CheckedItems) //this is the phosphorus rate
                    {
                        //add to anything for Solid, the second part of the limit
                        float value;
                        if (float.TryParse(item.ToString(), out value))
                        {
                            //validate the rate
                            if (value >= 0f)
                                SelectedManureRates.Add(value);
                        }
                    }
                }

                BatchNutPSpecs.Clear();
                if (rbManureBoth.Checked) //P is the second limiting factor
                {
                    // The "both" case needs at least one liquid rate and one solid rate checked.
                    // With fewer than two entries the run stops here.
                    if (SelectedManureRates.Count < 2)
                    {
                        SetBatchStatus(" Select a liquid and a solid manure rate" + CRLF, true);
                        SetButtonCancelVisible(false);
                        CancelBatchAsync();
                        return;
                    }
                    // Only the first two collected rates are used. With one liquid and one solid
                    // rate checked they come in that order, so 11 and 60 give one spec (11, 60,
                    // 0).
                    NutrientP_Spec spec = new NutrientP_Spec(this.SelectedManureRates[0], this.SelectedManureRates[1], 0);
                    BatchNutPSpecs.Add(spec);
                }
                else //P is the limiting factor - no applications for this run
                {
                    // Each rate becomes its own spec, so three checked rates mean three
                    // RunAll_Batch calls for every soil bundle.
                    for (int i = 0; i < SelectedManureRates.Count; i++)
                    {
                        NutrientP_Spec spec = new NutrientP_Spec(SelectedManureRates[i], 0);
                        BatchNutPSpecs.Add(spec);
                    }
                }

            }

            //if filter, clear contour
            DataAccess.Data.FieldPlansList.ForEach(p => p.Contour = contourSetting);
            // Every field plan gets the chosen contour and filter values before any spec runs. In
            // TMDL runs a filter strip has already forced contour to none.
            DataAccess.Data.FieldPlansList.ForEach(p => p.FilterStrip = filterSetting);

            //3 - apply the nutrient specs
            NutrientP_Spec[] specs;
            // Collected specs are copied in order. With none collected, a ladder of seven
            // manure/synthetic fractions is used, or a single zero spec when drylotSpec is set.
            if (BatchNutPSpecs.Count > 0)
            {
                specs = new NutrientP_Spec[BatchNutPSpecs.Count];
                for (int i = 0; i < BatchNutPSpecs.Count; i++)
                {
                    specs[i] = BatchNutPSpecs[i];
                }
            }
            else
            {
                if (drylotSpec == null)
                    specs = new NutrientP_Spec[]
                    {
                        new NutrientP_Spec (manure: 0.0f, synth: 0.0f),
                        new NutrientP_Spec (manure: 0.0f, synth: 1.0f),
                        new NutrientP_Spec (manure: 0.25f, synth: 0.5f),
                        new NutrientP_Spec (manure: 0.5f, synth: 0.0f),
                        new NutrientP_Spec (manure: 1.0f, synth: 0.0f),
                        new NutrientP_Spec (manure: 1.5f, synth: 0.0f),
                        new NutrientP_Spec (manure: 2.0f, synth: 0.0f),
                    };
                else
                    specs = new NutrientP_Spec[]
                    {
                        new NutrientP_Spec (manure: 0.0f, synth: 0f),
                    };
            }
            BatchNSpecCount = specs.Count();

            //4 - do it all
            BatchCount = 1;
            // Clearing CancelAsync here keeps a cancel left over from an earlier run from stopping
            // this one. BatchCount starts at 1 and is decremented after the loops.
            CancelAsync = false;
            batchTotalTimer.Restart();

            Stopwatch bTimer = new Stopwatch();
            bTimer.Start();

            //gather the file list
            NumberBatchGridRows();

            //grid number the soil rows from the batch file
            BatchValidate validator = new BatchValidate();

            //keep the computer awake for a long run
            SuspendSleepState();

            // Built after dry-lot rotations may have been removed, with one entry per remaining
            // rotation holding its P2O5 fertilizer value as text.
            RotationFertilizer.Clear();

            foreach (TBatchRotationSource src in mCropRotationDef)
            {
                //rotation P2O5 fertilizer
                RotationFertilizer.Add(src.P2O5Fertilizer.ToString());
            }

            // Each pass rebuilds the active fields for one soil, then runs every spec against
            // them. Cancellation is checked here before each soil and again in the inner loop
            // before each spec.
            foreach (ParamBundle val in vals)
            {
                if (IsCancelAsync())
                {
                    break;
                }

                SetBatchGridCurrentRow(val.county, val.soilSymbol, val.soilSeries);

                try
                {
                    // The three batch initial P values overwrite the bundle's first three entries.
                    // Any exception, such as a shorter array, is logged, the TMDL override below
                    // is then skipped, and the soil runs with the bundle as it stands.
                    val.InitialP[0] = (float)BatchInitialPValues[0];
                    val.InitialP[1] = (float)BatchInitialPValues[1];
                    val.InitialP[2] = (float)BatchInitialPValues[2];

                    if (isTmdlRun)
                    {
                        //TMDL run do not iterate over P rates for the soils, choose from radio button
                        float sp = 50.0f;
                        if (rbSoiltestP20.Checked) sp = 20;
                        if (rbSoiltestP35.Checked) sp = 35;
                        if (rbSoiltestP50.Checked) sp = 50;
                        if (rbSoiltestP75.Checked) sp = 75;
                        if (rbSoiltestP100.Checked) sp = 100;
                        if (rbSoiltestP200.Checked) sp = 200;

                        // TMDL runs replace the array with a single soil test P value, so
                        // UpdateFieldCharacteristics builds one P level. A later radio check
                        // overrides an earlier one, and 50 is used when none is checked.
                        val.InitialP = new float[1];
                        val.InitialP[0] = sp;
                    }
                }
                catch (Exception ex) { Syslog.Log.WriteEntry(ex.Message, "BatchInitialPValues", Syslog.Log.Error); }


                //this builds the field characteristics it is different from the DataAccessBase
                Guid farmGUID = GetData.Data.getCurrentFarmID();
                // These lists collect records created for this soil. newCropYears stays empty but
                // is refreshed with the others.
                List<SoilTests> newSoilTests = new List<SoilTests>();
                List<SoilTestSamples> newSoilSamples = new List<SoilTestSamples>();
                List<FieldPlans> newFieldPlans = new List<FieldPlans>();
                List<CropYears> newCropYears = new List<CropYears>(); //not used for batch runs here

                //set all active to false
                DataAccess.Data.FieldsList.ForEach(f => f.IsActive = false);

                //setup the field characteristics
                UpdateFieldCharacteristics(farmGUID, val, ref newFieldPlans, ref newSoilTests, ref newSoilSamples);

                // Every field was deactivated just before, so UpdateFieldCharacteristics can claim
                // inactive fields one at a time, and the spec loop then sees only the fields
                // claimed for this soil.
                RefreshList(newFieldPlans);
                RefreshList(newSoilTests);
                RefreshList(newSoilSamples);
                RefreshList(newCropYears);

                // batchRunTimer is restarted once per soil bundle, so it covers all of that soil's
                // specs.
                batchRunTimer.Restart();

                // This loop checks only the CancelAsync flag, not the worker's pending request. A
                // null spec is skipped only after the validator's saved applications have been
                // cleared.
                foreach (NutrientP_Spec spec in specs)
                {
                    if (CancelAsync)
                    {
                        break;
                    }

                    //reset saved values
                    validator.ClearApplications();

                    if (spec == null)
                        continue;

                    //get each ordered field from the rotation
                    farmGUID = GetData.Data.getCurrentFarmID();
                    // Only the fields activated for this soil are used, sorted by DisplayIndex, so
                    // UpdateFieldApplications sees them in display order.
                    List<Fields> fields = DataAccess.Data.FieldsList.OrderBy(o => o.DisplayIndex).ToList().FindAll(f => f.IsActive);

                    DBUpdateTimer.Restart();
                    //update the fields applications
                    UpdateFieldApplications(farmGUID, spec, ref fields);

                    // Underscores separate the parts of the result name. Dots and spaces in the
                    // soil series are swapped for $ and # here and swapped back in the merge, so
                    // "Bibb sandy loam" becomes "Bibb#sandy#loam".
                    string mapName = val.soilSeries.Replace(".", "$");
                    mapName = mapName.Replace(" ", "#");
                    string mapSymbol = getMapSymbol(val.soilSymbol);

                    //contour type is appended to csv file name - updated 6/16/2021
                    string cType = contourSetting.ToString();

                    //P manure % [0-50%] [0-100%]
                    int mPercManure = (int)(spec.percManure * 100.01f); //manure rates [0-50%]
                    // Fractions become whole percents by truncation. The factor just above 100
                    // lifts products that land slightly under a whole number: 0.25 gives 25.0025
                    // and truncates to 25, and 1.5 gives 150.
                    int mPercSynthetic = (int)(spec.percSynthetic * 100.01f); //fert rates

                    string mRatesManure = mPercManure.ToString();
                    string mPercSynth = mPercSynthetic.ToString();

                    // When the spec holds manure rates, TMDL names carry the first two joined by a
                    // dash, so 11 and 60 give "11-60". The incorporation abbreviation replaces the
                    // synthetic percent, and the contour part is extended with the filter setting
                    // and season abbreviation.
                    if (isTmdlRun)
                    {
                        //update 5/2/22 - manure rates are nutrient specific
                        if (spec.rateManure.Count > 0)
                        {
                            mRatesManure = spec.rateManure[0].ToString() + "-" + spec.rateManure[1].ToString();
                        }
                        else
                        {
                            mRatesManure = spec.percManure.ToString();
                        }

                        // Abbreviations computed before the loop are rebuilt from the controls if
                        // either came back empty or whitespace.
                        if (string.IsNullOrWhiteSpace(SeasonsAbbr) || string.IsNullOrWhiteSpace(IncorpAbbr))
                        {
                            IncorpAbbr = TmdlUtilities.GetAppIncorpAbbr(isTmdlRun, groupBoxManureSources, groupBoxSpreadLiquid, groupBoxSpreadSolid, groupBoxSpreadFert);
                            SeasonsAbbr = TmdlUtilities.GetAppSeasonsAbbr(isTmdlRun, checkedListBoxSeasons);
                        }

                        mPercSynth = IncorpAbbr;

                        cType = cType + filterSetting.ToString() + "_" + SeasonsAbbr;
                    }

                    // Set immediately before RunAll_Batch is invoked, in the pattern
                    // run_manure_synthetic_county_symbol_series_contour. For example, 50, 0,
                    // Cabarrus, map symbol BaB and series Bibb#sandy#loam give
                    // run_50_0_Cabarrus_BaB_Bibb#sandy#loam_ followed by the contour number.
                    mSaveCSV = string.Format("run_{0}_{1}_{2}_{3}_{4}_{5}",
                        mRatesManure, mPercSynth, val.county, mapSymbol, mapName, cType);

                    DBUpdateTimer.Restart();

                    // Invoke blocks until RunAll_Batch returns on the UI thread, so runs happen
                    // one at a time and the fields and name set above stay fixed for that run.
                    Action act = () => RunAll_Batch();
                    form.Invoke(act);
                }
            }
            BatchCount--;

            // The completion label is built from the rotation details text that
            // UpdateRotationDetails returns.
            UpdateRotationDetails(false, out string vals2);
            SetBatchLabel(vals2 + "        Completed: " + DateTime.Now.ToString());

            //batch total time
            batchTimer.Stop();
            // batchTimer is stopped, reported and reset here. bTimer, which covers the whole loop,
            // is reported separately below.
            SetBatchStatus("     " + getElapsedTimeStr(batchTimer, false) + CRLF, true); batchTimer.Reset();

            bTimer.Stop();
            Syslog.Log.WriteEntry(getElapsedTimeStr(bTimer, false) + "\t::ParamBundle", "Batch Processing(" + BatchRuntimeFarm + ")", Syslog.Log.Info);
            string bStr = DateTime.Now.ToString(TIME_FORMAT);

            SetBatchStatus("Completed:: " + bStr + HALF_TAB + getElapsedTimeStr(bTimer, false) + CRLF, true);

            //change the cursor to default
            SetCursor(Cursors.Default);

            //combine results into single CSV file for easy viewing in Excel
            //5/10/2021 - added cancel check here
            if (IsCancelAsync())
            {
                // A canceled run skips the merge and leaves the per-run files in the output folder
                // as they are.
                SetBatchStatus("\tBatch run canceled" + CRLF, true);
            }
            else
            {
                string mrgMsg = " completed.";
                bTimer.Restart();

                // The folder is read again, so the merge includes the files written by this run's
                // RunAll_Batch calls and any files kept at setup.
                savedFiles = Directory.GetFiles(BatchOutputs);
                bool headerLine = false;
                // The merged file is written to BatchResults, not the output folder, and replaces
                // any existing file of the same name.
                string resPath2 = BatchResults + @"Merged - " + BatchRunName + ".csv";

                using (StreamWriter merge = new StreamWriter(resPath2))
                {
                    char[] sep = new char[] { '_' };

                    foreach (string file in savedFiles)
                    {
                        //run_11_60_Cabarrus_BaB_Bibb sandy loam_0.csv
                        //run_mRatesManure_mPercSynth_county_mapSymbol_mapName.csv
                        string[] fields = file.Split(sep);

                        // The full path is split on underscores, and names with fewer than six
                        // parts are skipped. For run_50_0_Cabarrus_BaB_Bibb#sandy#loam_0.csv,
                        // parts 1 to 5 are manure, synthetic, county, symbol and series.
                        if (fields.Length < 6) //fewer than 6 name parts? continue
                            continue;

                        string mapName = fields[5];

                        //affect change in nutbal results manipulation that accomodates [] and () in soil series - 6/3/2023
                        mapName = mapName.Replace("$", ".");
                        mapName = mapName.Replace("#", " ");

                        //note that result files created with restricted/active criteria have more fields
                        string mapSymbol = getMapSymbol(fields[4]);
                        // These five values, ending with a comma, are prefixed to each data row of
                        // the current file.
                        string mParams = string.Format("{0},{1},{2},{3},{4},", fields[1], fields[2], fields[3], mapSymbol, mapName);

                        //result file was saved with active/restricted include the file name info in merged results
                        if (fields.Length == 8)
                        {
                            //use the active [a] or restricted [r] in the name, msut also drop the .csv 6/3/2023
                            string crit = "";
                            // An eighth name part, with .csv removed, becomes a criteria column
                            // placed after the synthetic value.
                            crit = fields[7].Replace(".csv", "");
                            mParams = string.Format("{0},{1},{2},{3},{4},{5},", fields[1], fields[2], crit, fields[3], mapSymbol, mapName);
                        }

                        //append all results files
                        try
                        {
                            string[] lines = File.ReadAllLines(file);

                            for (int line = 0; line < lines.Length; line++)
                            {
                                string readLine = lines[line];

                                // Only the first header read is written, prefixed with the
                                // parameter column names. Header lines of later files are skipped,
                                // and every other line gets the current file's parameters.
                                if (line == 0)
                                {
                                    if (headerLine)
                                        continue;

                                    readLine = "ManureApp,SyntheticApp,County,SoilSymbol,SoilSeries," + readLine;

                                    // In TMDL runs the SyntheticApp column name is replaced by two
                                    // names, SpreadMethods and Seasons.
                                    if (isTmdlRun)
                                    {
                                        //rename the SyntheticApp headers to include new TMDL input headers
                                        readLine = readLine.Replace("SyntheticApp", "SpreadMethods,Seasons");
                                    }

                                    headerLine = true;
                                }
                                else
                                {
                                    readLine = mParams + readLine;
                                }

                                merge.WriteLine(readLine);
                            }
                        }
                        catch (Exception ex) //catch file lock issues
                        {
                            //capture data
                            mrgMsg = " failed.";
                            // A file that cannot be read is logged and skipped, and the remaining
                            // files are still merged. The status line then reports failed.
                            Syslog.Log.WriteEntry("Merge failed on file:" + file + CRLF + ex.Message, "Merge Output Files", EventLogEntryType.Error);
                        }
                    }

                    merge.Flush();
                }

                DoGarbageCollection();

                // The count covers every file found in the folder, including those skipped for
                // short names or read failures.
                string mrgMsgEx = "Merge CSV :: " + savedFiles.Length.ToString() + mrgMsg;
                SetBatchStatus(mrgMsgEx + getElapsedTimeStr(batchTotalTimer, false), true);

                Syslog.Log.WriteEntry(mrgMsgEx + getElapsedTimeStr(bTimer, false), "Batch Processing(" + BatchRuntimeFarm + ")", Syslog.Log.Info);
            }

            SetCursor(Cursors.Default);
            // Cleanup runs whether or not the merge happened. The cancel button is hidden, and
            // CancelBatchAsync detaches the handler and requests a cancel that this method,
            // already at its end, does not act on.
            SetButtonCancelVisible(false);

            //force the background thread to Cancel
            CancelBatchAsync();

            SetCursor(Cursors.Default);

            batchTotalTimer.Reset();
            bTimer.Reset();

            //check for overwritten results
            CheckOverWritten("");

            SetCursor(Cursors.Default);
        }

        /// <summary>
        /// Claims one inactive field for each combination of slope, initial P and rotation, renames
        /// it and writes the slope, slope length, county and soil values. It then creates or
        /// updates the field's soil test, sample and field plan. New records go into the data lists
        /// and back to the caller through the ref lists. When no matching inactive field is left,
        /// that combination is skipped, so 3 slopes, 3 P values and 2 rotations need 9 matching
        /// inactive fields for each rotation.
        /// </summary>
        private void UpdateFieldCharacteristics(Guid farmGUID, ParamBundle val,
            ref List<FieldPlans> newFieldPlans, ref List<SoilTests> newSoilTests, ref List<SoilTestSamples> newSoilSamples)
        {
            //dimensions are slopes x P values x rotations
            int inx = -1;
            foreach (float slope in val.slopes)
            {
                inx++;

                if (IsCancelAsync())
                {
                    break;
                }

                // TMDL runs build fields for the second slope only, at index 1.
                if (isTmdlRun)
                    if (inx != 1) continue; // only create 1 slope for TMDL
                

                foreach (float P in val.InitialP)
                {
                    if (IsCancelAsync())
                    {
                        break;
                    }

                    foreach (TBatchRotationSource src in mCropRotationDef)
                    {
                        if (IsCancelAsync())
                        {
                            break;
                        }

                        // Active fields are excluded, so a field claimed for one combination is
                        // not claimed again for another combination of the same soil.
                        List<Fields> fields = DataAccess.Data.FieldsList.FindAll(f => f.Name.StartsWith(src.RotationAbbr) && !f.IsActive);

                        fields = fields.OrderBy(o => o.DisplayIndex).ToList();

                        if (fields.Count.Equals(0))
                        {
                            continue;
                        }

                        Fields field = fields[0];

                        //setup the field data - includes FieldPlans
                        //whenever slope length is changed for the same site, we require a new field for history

                        field.IsActive = true;
                        // The name records the combination as truncated whole numbers: P, slope
                        // times 10 and OM times 10. Abbreviation CS with P 35, slope 2.5 and OM
                        // 1.5 gives CS_35_25_15.
                        field.Name = src.RotationAbbr + string.Format("_{0}_{1}_{2}", (int)P, (int)(slope * 10), (int)(val.om * 10));

                        field.Slope = slope;
                        field.SlopeLength = val.slopeLen;
                        field.County = val.county;
                        field.SoilSymbol = field.SoilSymbolAg = val.soilSymbol;
                        field.SoilSeries = field.SoilSeriesAg = val.soilSeries;

                        //setup field data per field[ID]
                        bool isNew = false;
                        // One soil test per field. An existing test is found by field ID and
                        // updated in place; otherwise a new one is created, using the field's
                        // alphanumeric name as its lab number and lab name.
                        SoilTests soilTest = DataAccess.Data.SoilTestsList.Find(s => s.fieldID.Equals(field.ID));
                        if (soilTest == null)
                        {
                            isNew = true;
                            soilTest = new SoilTests();
                            soilTest.LabNumber = soilTest.LabName = field.AlphaNumericName;
                            soilTest.farmID = field.farmID;
                            soilTest.fieldID = field.ID;
                        }

                        //always update soilTest

                        //update pH
                        soilTest.PlowDepth = 6;
                        soilTest.SampleDensity = 1;
                        soilTest.FirstValidYear = 2020;
                        soilTest.TargetpH = 6;
                        soilTest.TestDate = 2020 + BatchTestMMDD;

                        // K and pH are fixed values. OM comes from the bundle, and P and raw P
                        // come from the current initial P level.
                        soilTest.AvgK = 110;
                        soilTest.AvgOM = val.om;
                        soilTest.AvgpH = 7;

                        soilTest.AvgP = P;
                        soilTest.AvgP_Raw = P;

                        if (isNew)
                        {
                            newSoilTests.Add(soilTest);
                            UpdateData.Data.AddToList(soilTest, false);
                            // The field's crop years are pointed at the new soil test's ID and
                            // test date.
                            DataAccess.Data.CropYearsList.FindAll(c => c.fieldID.Equals(field.ID)).ForEach(c => { c.soilTestID = soilTest.ID; c.soilTestDate = soilTest.TestDate; });
                        }

                        //setup sample data
                        SoilTestSamples sample = DataAccess.Data.SoilTestSamplesList.Find(s => s.fieldID.Equals(field.ID));

                        // The sample follows the same find-or-create pattern by field ID, then
                        // copies K, OM, pH and P from the soil test just set.
                        isNew = false;
                        if (sample == null)
                        {
                            isNew = true;
                            sample = new SoilTestSamples();
                            sample.testID = soilTest.ID;
                            sample.fieldID = soilTest.fieldID;
                            sample.farmID = soilTest.farmID;
                        }

                        sample.SoilSymbol = val.soilSymbol;

                        sample.K = soilTest.AvgK;
                        sample.OM = soilTest.AvgOM;
                        sample.pH = soilTest.AvgpH;
                        sample.P = soilTest.AvgP;

                        if (isNew)
                        {
                            newSoilSamples.Add(sample);
                            UpdateData.Data.AddToList(sample, false);
                        }

                        // A missing plan, or one with an empty ID, is created and added to the
                        // data list at once. Either way, RotationLength is set to the number of
                        // crops in the rotation.
                        FieldPlans plans = GetData.Data.getFieldPlans(farmGUID, field.ID);

                        if (plans == null || plans.ID.Equals(Guid.Empty))
                        {
                            isNew = true;
                            plans = new FieldPlans();
                            plans.fieldID = soilTest.fieldID;
                            plans.farmID = soilTest.farmID;
                            plans.StartYear = 2020;
                            UpdateData.Data.AddToList(plans, false);
                        }

                        //update rotation length
                        plans.RotationLength = src.CropRotation.Count;

                        // isNew is true when either the sample above or this plan was created, and
                        // in that case the plan is returned through newFieldPlans.
                        if (isNew)
                        {
                            newFieldPlans.Add(plans);
                        }
                    }
                }
            }
        }
    }
}

/*
 * Runs the nutrient models for the current farm from two buttons and shows their results in grids,
 * status text and dump windows. The LimeRec handler has the LimeRecModelManager update the farm's
 * active fields, then turns each result into a row with time, CPU and memory figures, plus one
 * summary row per result group and a final total. The run-all handler has a ModelUtil run every
 * model for the farm, fills in missing nutrient-balance results, and builds one summary row and
 * one text dump section per field. The three collections LimeRecSimpleResults, LimeRecModelResults
 * and DumpRunAll are filled by the run handlers and only read by the dump views, so a dump shows
 * only what the last run left in them.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using SnapPlus.Models.DisplayResults;
using SnapPlus.DejaDAL;
using SnapPlus.Utility;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Diagnostics;
using SnapPlus.Abstract;
using SnapPlus.Logging;

namespace SnapPlus.Models.Exerciser
{
    public partial class ModelsExerciser : System.Windows.Forms.Form
    {
        // UPDATE ALL button
        private void btnLimeRecUpdate_Click(object sender, EventArgs e)
        {
            // Convert.ToInt32 throws a FormatException when the combo box text is not a whole
            // number, and then nothing below runs.
            GetLookup.Data.A2809_VersionYear = Convert.ToInt32(comboBoxA2809_VersionYear.Text.ToString());
            // The grid is bound to the list before the list is cleared and refilled, so the column
            // names formatted below must exist on the bound row type.
            dataGridViewLimeRecModel.DataSource = this.LimeRecSimpleResults;

            dataGridViewLimeRecModel.AutoResizeColumns(DataGridViewAutoSizeColumnsMode.AllCells);
            dataGridViewLimeRecModel.AutoResizeRows(DataGridViewAutoSizeRowsMode.AllCells);

            dataGridViewLimeRecModel.Columns["Time"].DefaultCellStyle.Format = "n6";
            dataGridViewLimeRecModel.Columns["CPU"].DefaultCellStyle.Format = "n6";
            dataGridViewLimeRecModel.Columns["Mem"].DefaultCellStyle.Format = "n0";
            dataGridViewLimeRecModel.Columns["TargetPH"].DefaultCellStyle.Format = "n2";
            dataGridViewLimeRecModel.Columns["FieldLimeRec"].DefaultCellStyle.Format = "n2";
            dataGridViewLimeRecModel.Columns["AdjLimeRec"].DefaultCellStyle.Format = "n2";
            dataGridViewLimeRecModel.Columns["AppNI65"].DefaultCellStyle.Format = "n2";
            dataGridViewLimeRecModel.Columns["BalNI65"].DefaultCellStyle.Format = "n2";
            dataGridViewLimeRecModel.Columns["RecNI65"].DefaultCellStyle.Format = "n2";

            dataGridViewLimeRecModel.Columns["Notes"].DefaultCellStyle.WrapMode = DataGridViewTriState.True;
            dataGridViewLimeRecModel.Columns["Notes"].Width = 250;

            foreach (DataGridViewColumn col in dataGridViewLimeRecModel.Columns)
                col.SortMode = DataGridViewColumnSortMode.NotSortable;

            // get start time
            var timer = Stopwatch.StartNew();
            // The run time reported at the end is the Syslog timer's change since this point,
            // divided by 1000 to give seconds.
            var cpuTimer = Syslog.Log.Timer.ElapsedMilliseconds;

            runStatusLimeRecModel.Text = "Starting run at " + DateTime.Now.ToString() + CRLF;
            runStatusLimeRecModel.Refresh();

            List<LimeRecModelResultSimple> SimpleResults = new List<LimeRecModelResultSimple>();

            // Old rows and old clones are cleared before the farm is checked, so a run with no
            // current farm still leaves both lists empty.
            if (LimeRecSimpleResults.Count > 0)
                LimeRecSimpleResults.Clear();
            if (LimeRecModelResults.Count > 0)
                LimeRecModelResults.Clear();

            Process p = Process.GetCurrentProcess();

            // With no current farm the handler returns before the wait cursor is set and the grid
            // is hidden, so the form needs no restoring.
            DejaDAL.Farms farm = GetData.Data.getCurrentFarm();
            if (farm == null)
                return;

            // execute all of the models

            SetCursor(Cursors.WaitCursor);
            dataGridViewLimeRecModel.Visible = false;

            // Only fields with IsActive set are passed to the manager.
            List<DejaDAL.Fields> fields = GetData.Data.getFields(farm.ID).FindAll(f => f.IsActive).ToList();

            // A checked box gives Force. Otherwise Invalid is passed through unchanged.
            LimeRecModelManager.ForceUpdate = checkBoxLRForceUpdate.Checked ? ModelUpdateType.Force : ModelUpdateType.Invalid;

            // UpdateAll finishes before its Results are read below, so every timing taken in the
            // loop comes after the model work is done.
            LimeRecModelManager.UpdateAll(farm, fields);

            // Results is nested. Each outer value is one group of results, and this loop adds one
            // summary row per group after that group's own rows.
            foreach (var fieldResults in this.LimeRecModelManager.Results.Values)
            {
                double CPU = 0;
                double Mem = 0;
                double Time = 0;
                // Time is summed over the group, while CPU and Mem keep the largest value seen. If
                // a group is empty, its summary row has an empty Field and all zeros.
                String field = "";
                foreach (var result in fieldResults.Values)
                {
                    // Refresh is needed because Process caches its counters, and without it
                    // TotalProcessorTime and WorkingSet64 would repeat old values.
                    p.Refresh();
                    TimeSpan start_CPU = p.TotalProcessorTime;
                    double cpuModelStart = Syslog.Log.Timer.ElapsedMilliseconds;

                    LimeRecModelResultSimple prs = new LimeRecModelResultSimple();
                    prs.Field = result.Input.FieldName;
                    field = result.Input.FieldName + "-Avg";
                    prs.CropYear = result.Input.Year;
                    prs.HasPotatoes = result.Params.HasPotatoes;
                    prs.LastLimeYear = result.Params.LastLimeYear;
                    prs.TargetPH = result.Params.TargetpH;
                    prs.AdjLimeRec = result.Params.AdjLimeRec;
                    prs.FieldLimeRec = result.Params.FieldLimeRec;
                    prs.AppNI65 = result.Params.AppNI65;
                    prs.BalNI65 = result.Params.BalNI65;
                    prs.RecNI65 = result.Params.RecNI65;
                    prs.Status = result.Params.Status;
                    prs.Notes = result.Params.Notes;

                    // cpuModelStart is a double, so this is floating-point division. For example,
                    // 12 ms elapsed gives 0.012 s.
                    prs.Time = ((Syslog.Log.Timer.ElapsedMilliseconds - cpuModelStart) / 1000);
                    // Only the milliseconds part of the CPU TimeSpan is used, divided by 1000d.
                    // For example, 250 ms gives 0.25.
                    prs.CPU = (p.TotalProcessorTime.Subtract(start_CPU).Milliseconds) / 1000d;
                    // WorkingSet64 is a long, so this is whole-number division into MiB. For
                    // example, 157,286,400 bytes gives 150.
                    prs.Mem = p.WorkingSet64 / (1048576);

                    Time += prs.Time;
                    CPU = CPU > prs.CPU ? CPU : prs.CPU;
                    Mem = Mem > prs.Mem ? Mem : prs.Mem;

                    // Each result gets its own row only at verbosity 2 or above. Otherwise the
                    // grid shows only the group summaries and the total.
                    if (debugVerbosity.Value >= 2)
                        LimeRecSimpleResults.Add(prs);

                    // The dump view reads from these clones, so they are kept for every result
                    // whatever the verbosity.
                    var clone = (SnapPlusModelResult<LimeRecInputParams, LimeRecResultParams>)result.Clone();
                    LimeRecModelResults.Add(clone);
                }
                // The group row takes its name from the last result in the group plus "-Avg".
                LimeRecModelResultSimple fieldResult = new LimeRecModelResultSimple();
                fieldResult.Field = field;
                fieldResult.Time = Time;
                fieldResult.CPU = CPU;
                fieldResult.Mem = Mem;
                LimeRecSimpleResults.Add(fieldResult);
            }
            LimeRecModelResultSimple total = new LimeRecModelResultSimple();
            total.Field = "Total";
            foreach(DataGridViewRow row in dataGridViewLimeRecModel.Rows)
            {
                total.Time += Convert.ToDouble(row.Cells["Time"].Value);
                total.CPU += Convert.ToDouble(row.Cells["CPU"].Value);
            }
            LimeRecSimpleResults.Add(total);




            // The cursor and the grid's visibility are restored only on this path. The early
            // return above happens before either was changed.
            SetCursor(Cursors.Default);

            dataGridViewLimeRecModel.Refresh();
            dataGridViewLimeRecModel.Visible = true;

            runStatusLimeRecModel.Text += "Run finished at " + DateTime.Now.ToString() + CRLF;

            // end of 'Update All' code

            var LRModelResultsTime = this.LimeRecModelManager.Results.Values.Sum(item => item.Sum(rTime => rTime.Value.RunTime));
            // This sums the RunTime that the manager recorded for each result, across all groups,
            // to two decimals.
            runStatusLimeRecModel.Text += "LimeRec Time: " + LRModelResultsTime.ToString("n2") + CRLF;
            runStatusLimeRecModel.Text += "Run Time: " + ((Syslog.Log.Timer.ElapsedMilliseconds - cpuTimer) / 1000d).ToString() + " sec" + CRLF;
        }

        private void viewDumpLimeRec_Click(object sender, EventArgs e)
        {
            // The text is empty when no update has run, and the dump window then opens blank.
            String text = "";

            foreach (SnapPlusModelResult<LimeRecInputParams, LimeRecResultParams> result in LimeRecModelResults)
            {
                text += result.DumpToText() + CRLF2;
            }
            // The window opens modeless with this form as its owner, so the exerciser stays usable
            // while the dump is open.
            DisplayDump dumpForm = new DisplayDump(text);
            dumpForm.StartPosition = FormStartPosition.CenterParent;
            dumpForm.Show(this);
        }
        #region "RunAll Functions"

        public Double TotalNeedN { get; set; }

        private void btnRunAll_Click(object sender, EventArgs e)
        {
            var elapsedTime = Stopwatch.StartNew();
            // Each log entry shows the elapsedTime value since the last Restart, so each entry
            // times one step, not the whole run.
            Syslog.Log.WriteEntry(DateTimeUtil.getElapsedTimeStr(elapsedTime) + "\t::btnRunAll_Click(Start)", "Batch Processing(RunAll)", Syslog.Log.Info);
            GetLookup.Data.A2809_VersionYear = Convert.ToInt32(comboBoxA2809_VersionYear.Text.ToString());
            BindingList<ModelsResultSimple> runAllResults = new BindingList<ModelsResultSimple>();
            // Clearing the bindings and the data source first keeps the previous run's rows off
            // screen while this run works.
            dataGridViewRunAll.DataBindings.Clear();
            dataGridViewRunAll.DataSource = null;

            var timer = Stopwatch.StartNew();
            var cpuTimer = Syslog.Log.Timer.ElapsedMilliseconds;

            SetResultsText("Starting run at " + DateTime.Now.ToString() + CRLF, false);

            DejaDAL.Farms farm = GetData.Data.getCurrentFarm();
            if (farm == null)
                return;

            ModelUtil modelUtil = new ModelUtil();
            modelUtil.ForceUpdate = checkBoxRunAllForceUpdate.Checked ? ModelUpdateType.Force : ModelUpdateType.Invalid;
            // The lookup database path is put in Paths before RunAllModels is called, so it is set
            // for that run.
            Paths.SnapPlusLookupDBFile = LookupDatabasePath;

            Syslog.Log.WriteEntry(DateTimeUtil.getElapsedTimeStr(elapsedTime) + "\t::RunAllModels(Start)", "Batch Processing(RunAll)", Syslog.Log.Info);
            elapsedTime.Restart();
            modelUtil.RunAllModels(farm);
            Syslog.Log.WriteEntry(DateTimeUtil.getElapsedTimeStr(elapsedTime) + "\t::RunAllModels(End)", "Batch Processing(RunAll)", Syslog.Log.Info);
            elapsedTime.Restart();

            SetCursor(Cursors.WaitCursor);

            int nullCount = 0;
            List<ModelsResult> distinctResults = new List<ModelsResult>();

            // Null results are only counted. Every non-null result is kept, including more than
            // one result for the same FieldID.
            foreach (ModelsResult mr in modelUtil.Results)
            {
                if (mr == null) ++nullCount;
                else if (mr.NutBalResults == null || mr.NutBalResults.Count.Equals(0))
                {
                    // A result with no nutrient-balance entries takes the list from the first
                    // result for the same FieldID that has entries. For example, if field 7 has an
                    // empty result and a result with three entries, the empty one gets that
                    // three-entry list.
                    var notNullResult = modelUtil.Results.Find(f => f != null && f.FieldID.Equals(mr.FieldID) && f.NutBalResults != null && !f.NutBalResults.Count.Equals(0));
                    if (notNullResult != null)
                    {
                        mr.NutBalResults = notNullResult.NutBalResults;
                    }
                    distinctResults.Add(mr);

                }
                else distinctResults.Add(mr);
                            
            }


            Syslog.Log.WriteEntry(DateTimeUtil.getElapsedTimeStr(elapsedTime) + "\t::Process results", "Batch Processing(RunAll)", Syslog.Log.Info);
            elapsedTime.Restart();
            // The warning is written only when at least one null result was skipped, and it gives
            // the count against the full result total.
            if (nullCount > 0) Syslog.Log.WriteEntry(nullCount.ToString() + " of " + modelUtil.Results.Count.ToString() + " null UTIL results", "ModelsExerciser btnRunAll_Click()", Syslog.Log.Warning);

            nullCount = 0;
            distinctResults.ForEach(item =>
                { if (item != null) item.FieldName = GetData.Data.getFieldByID(item.FarmID, item.FieldID).Name; else nullCount++; });
            if (nullCount > 0) Syslog.Log.WriteEntry(nullCount.ToString() + " of " + distinctResults.Count.ToString() + " null modelResults", "ModelsExerciser btnRunAll_Click()", Syslog.Log.Warning);

            // The results are sorted by the field name looked up just above, which sets the order
            // of both the grid rows and the dump sections.
            List<ModelsResult> modelResults = distinctResults.OrderBy(item => item.FieldName).ToList();

            // Each model line shows its total run time, then its total save time, each summed over
            // all fields.
            RunStatus.Text += "Erosion Time: " + modelResults.Sum(r => r.ErosionRunTime).ToString();
            RunStatus.Text += " / " + modelResults.Sum(r => r.ErosionSaveTime).ToString() + " sec" + CRLF;

            RunStatus.Text += "PI Time: " + modelResults.Sum(r => r.PIRunTime).ToString();
            RunStatus.Text += " / " + modelResults.Sum(r => r.PISaveTime).ToString() + " sec" + CRLF;

            RunStatus.Text += "NutBal Time: " + modelResults.Sum(r => r.NutBalRunTime).ToString();
            RunStatus.Text += " / " + modelResults.Sum(r => r.NutBalSaveTime).ToString() + " sec" + CRLF;

            RunStatus.Text += "LimeRec Time: " + modelResults.Sum(r => r.LimeRecRunTime).ToString();
            RunStatus.Text += " /  " + modelResults.Sum(r => r.LimeRecSaveTime).ToString() + " sec" + CRLF;

            RunStatus.Text += "Compliance Time: " + modelResults.Sum(r => r.ComplianceRunTime).ToString();
            RunStatus.Text += " /  " + modelResults.Sum(r => r.ComplianceSaveTime).ToString() + " sec" + CRLF;

            RunStatus.Text += "Total Time: " + (modelResults.Sum(r => r.ErosionRunTime) +
                                                modelResults.Sum(r => r.PIRunTime) +
                                                modelResults.Sum(r => r.NutBalRunTime) +
                                                modelResults.Sum(r => r.LimeRecRunTime) +
                                                modelResults.Sum(r => r.ComplianceRunTime)).ToString() + "/" +
                                                (modelResults.Sum(r => r.ErosionSaveTime) +
                                                modelResults.Sum(r => r.PISaveTime) +
                                                modelResults.Sum(r => r.NutBalSaveTime) +
                                                modelResults.Sum(r => r.LimeRecSaveTime) +
                                                modelResults.Sum(r => r.ComplianceSaveTime)).ToString() + CRLF;
            // This is the wall time since the handler started, by the Syslog timer, not a sum of
            // the model times above.
            RunStatus.Text += "\r\nTotal Run Time: " + ((Syslog.Log.Timer.ElapsedMilliseconds - cpuTimer) / 1000d).ToString() + CRLF;
            RunStatus.Refresh();
            // Cleared here, then each field's section is appended, so the dump holds only this
            // run.
            DumpRunAll = "";
            modelResults.ForEach(result =>
                {
                    FieldPlans fieldPlans = GetData.Data.getFieldPlans(result.FarmID, result.FieldID);
                    int startYear = fieldPlans.StartYear;
                    // The rotation covers StartYear through StartYear + RotationLength - 1. For
                    // example, 2020 with length 4 gives 2020 to 2023.
                    int endYear = fieldPlans.StartYear + fieldPlans.RotationLength - 1;

                    // Only fields with an erosion result get a grid row and a dump section.
                    if (result.ErosionResult != null)
                    {
                        ModelsResultSimple mrs = new ModelsResultSimple();
                        mrs.Field = result.FieldName;
                        String erosDump = "";
                        // If any of these reads throws, the values set so far stay and the rest
                        // keep their defaults. For example, if the dump throws, Erosion and SoilT
                        // are set but the curve number, SCI and STIR are not.
                        try
                        {
                            mrs.Erosion = result.ErosionResult.AveSoilLoss;
                            mrs.SoilT = result.ErosionResult.SoilT;
                            erosDump = result.ErosionResult.DumpToText();

                            mrs.FrostFreeCurve = Math.Round(result.ErosionResult.WISnapFrostFreeCN, 2);
                            mrs.SCI = Math.Round(result.ErosionResult.SoilConditioningIndex, 2);
                            mrs.STIR = Math.Round(result.ErosionResult.SoilTillageIntensityRating, 2);
                        }
                        catch { }

                        mrs.PI = 0;
                        // Average throws on an empty sequence, so if no PI result falls in the
                        // rotation years, PI stays 0. A null PIResults list ends up the same way.
                        try
                        {
                            result.PIResults = result.PIResults.FindAll(r => r != null);
                            var correctRecords = result.PIResults.FindAll(r => r != null && startYear <= r.Input.Year && r.Input.Year <= endYear);
                            mrs.SolublePI = Math.Round(correctRecords.Average(item => item.Params.SolublePI), 2);
                            mrs.PI = Math.Round(correctRecords.Average(item => item.Params.TotalPI), 2);
                        }
                        catch { }
                        // True whenever the list exists, even if it has no entries.
                        mrs.NutBal = result.NutBalResults != null;
                        AbstractSnapPlus.NPKValues needN = new AbstractSnapPlus.NPKValues();
                        needN.N = needN.P2O5 = needN.K2O = 0;
                        // All three averages use the same year filter, so if no entries are in
                        // range, the first Average throws and N, P2O5 and K2O all stay 0.
                        try
                        {
                            result.NutBalResults = result.NutBalResults.FindAll(r => r != null);
                            needN.N = result.NutBalResults.FindAll(r => startYear <= r.Input.Year && r.Input.Year <= endYear).Average(item => item.Params.TotalNeedsN);
                            needN.P2O5 = result.NutBalResults.FindAll(r => startYear <= r.Input.Year && r.Input.Year <= endYear).Average(item => item.Params.TotalNeedsP2O5);
                            needN.K2O = result.NutBalResults.FindAll(r => startYear <= r.Input.Year && r.Input.Year <= endYear).Average(item => item.Params.TotalNeedsK2O);
                        }
                        catch { }

                        // Each need is rounded to a whole number with group separators. For
                        // example, 152.6, 40.2 and 80 give "153/40/80".
                        mrs.NPKNeeds = needN.N.ToString("n0") + "/" + needN.P2O5.ToString("n0") + "/" + needN.K2O.ToString("n0");
                        mrs.LimeRec = result.LimeRecResults != null;
                        mrs.Compliance = result.ComplianceResults != null;
                        runAllResults.Add(mrs);



                        String piDump = "";
                        try
                        {
                            // The PI and NutBal dumps cover every non-null entry, not only the
                            // rotation years. If a list is null, the exception is caught and that
                            // section stays empty.
                            result.PIResults.ForEach(item => piDump += item.DumpToText());
                        }
                        catch { }
                        String nutBalDump = "";
                        try
                        {
                            result.NutBalResults.ForEach(item => nutBalDump += item.DumpToText());

                        }
                        catch { }
                        // LimeRec and Compliance lists are null-checked instead of caught, so a
                        // null list just gives an empty section.
                        String limeRecDump = "";
                        if (result.LimeRecResults != null)
                            result.LimeRecResults.ForEach(item => limeRecDump += item.DumpToText());
                        string complianceDump = "";
                        if (result.ComplianceResults != null)
                            result.ComplianceResults.ForEach(item => complianceDump += item.DumpToText());
                        // Each field adds five banner-headed sections in a fixed order, so the
                        // dump repeats that block once per field.
                        DumpRunAll += "*************************\r\n" +
                                        "***   E R O S I O N   ***\r\n" +
                                        "*************************\r\n\r\n" +
                                        erosDump + CRLF2 +
                                        "****************\r\n" +
                                        "***   P I   ***\r\n" +
                                        "***************\r\n\r\n" +
                                        piDump + CRLF2 +
                                        "***********************\r\n" +
                                        "***   N u t B a l   ***\r\n" +
                                        "***********************\r\n\r\n" +
                                        nutBalDump + CRLF2 +
                                        "**************************\r\n" +
                                        "***   L I M E R E C   ***\r\n" +
                                        "*************************\r\n\r\n" +
                                        limeRecDump + CRLF2 +
                                        "********************************\r\n" +
                                        "***   C O M P L I A N C E   ***\r\n" +
                                        "*******************************\r\n\r\n" +
                                        complianceDump;
                    }
                });


            // The grid is hidden while it is bound and its named columns are formatted, then shown
            // again once it is ready.
            dataGridViewRunAll.Visible = false;
            dataGridViewRunAll.DataSource = runAllResults;

            dataGridViewRunAll.AutoResizeColumns(DataGridViewAutoSizeColumnsMode.DisplayedCells);
            dataGridViewRunAll.Columns["Erosion"].DefaultCellStyle.Format = "n2";
            dataGridViewRunAll.Columns["SoilT"].DefaultCellStyle.Format = "n0";
            dataGridViewRunAll.Columns["PI"].DefaultCellStyle.Format = "n2"; dataGridViewRunAll.Refresh();
            dataGridViewRunAll.Visible = true;


            SetCursor(Cursors.Default);

            RunStatus.Text += "\r\nRun finished at " + DateTime.Now.ToString() + CRLF;
            RunStatus.Text += "Time: " + ((Syslog.Log.Timer.ElapsedMilliseconds - cpuTimer) / 1000d).ToString() + " sec" + CRLF;
            Syslog.Log.WriteEntry(DateTimeUtil.getElapsedTimeStr(elapsedTime) + "\t::btnRunAll_Click(EOF)", "Batch Processing(RunAll)", Syslog.Log.Info);
            // When isCommandlineRun is set, the form closes itself after the run and its log
            // entry, so a batch call ends without user input.
            if (isCommandlineRun)
                CloseProgram();
        }

        private void CloseProgram() //Used to close the program if it was called with commandline parameters
        {
            Syslog.Log.WriteEntry("Commandline", "Close ModelExerciser", System.Diagnostics.EventLogEntryType.Information);
            Close();
        }

        private void viewDump_Click(object sender, EventArgs e)
        {
            // Shows the text built by the last run-all. Each click opens a new modeless window
            // owned by this form.
            DisplayDump dumpForm = new DisplayDump(DumpRunAll);
            dumpForm.StartPosition = FormStartPosition.CenterParent;
            dumpForm.Show(this);
        }
        #endregion

        private void startYear_ValueChanged(object sender, EventArgs e)
        {

        }
    }
}

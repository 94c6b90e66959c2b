/*
 * Runs the compliance and precision-recommendation models for the current farm and shows their
 * results in two grids on this form. The compliance run updates every active field, flattens each
 * result into a grid row with time, CPU and memory readings, then adds a per-field average row and
 * a grand total row. The precision run goes field by field and yield goal by yield goal,
 * re-running the model and turning each soil-test result into one sorted row. Each run first
 * clears the result lists left by the previous run and sets the shared A2809 version year from the
 * combo box. The stored compliance clones feed the dump window, and the precision grid can be
 * exported to CSV.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using System.Diagnostics;


using SnapPlus.DejaDAL;
using DejaVu;

using SnapPlus.Logging;


using SnapPlus.Utility;

namespace SnapPlus.Models.Exerciser
{
    public partial class ModelsExerciser : Form
    {
        /// <summary>
        /// Clicking this button runs a full compliance update and builds the grid. Results are
        /// fetched from ComplianceModelManager after UpdateAll fills it, and a clone of each is
        /// kept for viewDumpCompliance_Click.
        /// </summary>
        private void btnComplianceUpdate_Click(object sender, EventArgs e)
        {
            runStatusComplianceModel.Text += @"Run started at " + DateTime.Now.ToString() + CRLF;

            // Convert.ToInt32 throws a FormatException on non-numeric combo text, so a bad year
            // stops the run before the cursor or grid change.
            SnapPlus.GetLookup.Data.A2809_VersionYear = Convert.ToInt32(comboBoxA2809_VersionYear.Text.ToString());

            SetCursor(Cursors.WaitCursor);
            dataGridViewComplianceModel.Visible = false;
  
            // Binding before formatting is needed because the indexed columns below come from the
            // bound type's properties and only exist once the grid is bound.
            this.dataGridViewComplianceModel.DataSource = this.ComplianceSimpleResults;
            this.dataGridViewComplianceModel.AutoResizeColumns(DataGridViewAutoSizeColumnsMode.AllCells);
            this.dataGridViewComplianceModel.AutoResizeRows(DataGridViewAutoSizeRowsMode.AllCells);

            // "n4" shows four decimals with group separators, for example 1234.56789 as
            // 1,234.5679; the "n0" counts below show whole numbers only.
            this.dataGridViewComplianceModel.Columns["Time"].DefaultCellStyle.Format = "n4";
            this.dataGridViewComplianceModel.Columns["CPU"].DefaultCellStyle.Format = "n4";
            this.dataGridViewComplianceModel.Columns["Mem"].DefaultCellStyle.Format = "n0";
            this.dataGridViewComplianceModel.Columns["ExN"].DefaultCellStyle.Format = "n0";
            this.dataGridViewComplianceModel.Columns["ExFN"].DefaultCellStyle.Format = "n0";
            this.dataGridViewComplianceModel.Columns["ExNL"].DefaultCellStyle.Format = "n0";
            this.dataGridViewComplianceModel.Columns["ExP"].DefaultCellStyle.Format = "n0";
            this.dataGridViewComplianceModel.Columns["ExWP"].DefaultCellStyle.Format = "n0";
            this.dataGridViewComplianceModel.Columns["ExPL"].DefaultCellStyle.Format = "n0";

            this.dataGridViewComplianceModel.Columns["CafoProblems"].DefaultCellStyle.WrapMode = DataGridViewTriState.True;
            this.dataGridViewComplianceModel.Columns["CafoProblems"].Width = 200;
            this.dataGridViewComplianceModel.Columns["AppProblems"].DefaultCellStyle.WrapMode = DataGridViewTriState.True;
            this.dataGridViewComplianceModel.Columns["AppProblems"].Width = 200;
            this.dataGridViewComplianceModel.Columns["ExPProblems"].DefaultCellStyle.WrapMode = DataGridViewTriState.True;
            this.dataGridViewComplianceModel.Columns["ExPProblems"].Width = 200;
            this.dataGridViewComplianceModel.Columns["RestrictionProblems"].DefaultCellStyle.WrapMode = DataGridViewTriState.True;
            this.dataGridViewComplianceModel.Columns["RestrictionProblems"].Width = 200;
            this.dataGridViewComplianceModel.Columns["SpecialProblems"].DefaultCellStyle.WrapMode = DataGridViewTriState.True;
            this.dataGridViewComplianceModel.Columns["SpecialProblems"].Width = 200;
            this.dataGridViewComplianceModel.Columns["RotationalProblems"].DefaultCellStyle.WrapMode = DataGridViewTriState.True;
            this.dataGridViewComplianceModel.Columns["RotationalProblems"].Width = 200;

            // Sorting is turned off on every column so the rows stay in insertion order, with each
            // field's "-Avg" row after its detail rows and "Total" last.
            foreach (DataGridViewColumn col in dataGridViewComplianceModel.Columns)
            {
                col.SortMode = DataGridViewColumnSortMode.NotSortable;
            }
            long StartMS = Syslog.Log.Timer.ElapsedMilliseconds;
            // The grid is already bound to ComplianceSimpleResults, so clearing it here also
            // empties the visible rows from the previous run.
            if (ComplianceSimpleResults.Count > 0) this.ComplianceSimpleResults.Clear();
            if (this.ComplianceModelManager.Results.Count > 0) this.ComplianceModelManager.Results.Clear();
            if (this.ComplianceModelResults.Count > 0) this.ComplianceModelResults.Clear();

            dataGridViewComplianceModel.Refresh();

            Process proc = Process.GetCurrentProcess();

            Farms currentFarm = GetData.Data.getCurrentFarm();
            // With no current farm the handler returns here, and only the start line is written to
            // the run status.
            if (currentFarm == null) return;
            // Inactive fields are dropped before the update, so they get no rows.
            List<Fields> theFields = GetData.Data.getFields(currentFarm.ID).FindAll(f => f.IsActive == true).ToList();

            // When the box is checked every result is recomputed; otherwise the manager is given
            // ModelUpdateType.Invalid.
            this.ComplianceModelManager.ForceUpdate = (checkBoxComplianceForceUpdate.Checked == true) ? ModelUpdateType.Force : ModelUpdateType.Invalid;

            // UpdateAll fills Results as a collection of groups, and each group's Values holds the
            // individual model results walked below.
            ComplianceModelManager.UpdateAll(currentFarm, theFields);
            TotalNeedN = 0;
            double ExN = 0, ExP = 0, ExNC = 0, Time = 0, CPU = 0, Memory=0;
            ComplianceModelResultSimple totalRow;
            Fields fi;
            foreach (var stuff in ComplianceModelManager.Results.Values)
            {
                fi = new Fields();
                ExN = ExP = ExNC = Time = CPU = 0;
                // Each pass times only the copying of one result into a row, not the model
                // calculation, which UpdateAll already did.
                foreach (SnapPlusModelResult<ComplianceInputParams, ComplianceResultParams> theResult in stuff.Values)
                {
                    proc.Refresh();
                    TimeSpan startTime = proc.TotalProcessorTime;
                    long localstarttime = Syslog.Log.Timer.ElapsedTicks;
                    ComplianceModelResultSimple totals = new ComplianceModelResultSimple();
                    // fi keeps the field of the last result in the group, and its Name labels the
                    // group's "-Avg" row.
                    fi = GetData.Data.getFieldByID(theResult.Input.FarmID, theResult.Input.FieldID);
                    totals.Field = theResult.Input.FieldName;
                    totals.Year = theResult.Input.Year;
                    totals.ExN = theResult.Params.ExcessN;
                    totals.ExFN = theResult.Params.FallExcessN;
                    totals.ExNL = theResult.Params.ExcessLevelN;
                    totals.ExP = theResult.Params.ExcessP2O5;
                    totals.ExWP = theResult.Params.WinterExcessP2O5;
                    totals.ExPL = theResult.Params.ExcessLevelP2O5;
                    totals.HasProb = theResult.Params.HasRestrictionAppProblems;
                    totals.STestFew = theResult.Params.SoilTestSampleDensityTooFew;
                    totals.STestOld = theResult.Params.SoilTestDataTooOld;
                    totals.PI12 = theResult.Params.PIAnnual12;
                    totals.InvSL = theResult.Params.InvalidSoilLoss;
                    totals.InvPI = theResult.Params.InvalidPI;
                    totals.UnN = theResult.Params.UnderAppliedN;
                    totals.UnP = theResult.Params.UnderAppliedP2O5;
                    totals.UnK = theResult.Params.UnderAppliedK2O;
                    totals.WintAppSWQMA = theResult.Params.WinterAppliedSWQMA;
                    totals.AppSWQMA = theResult.Params.AppliedSWQMA;
                    totals.Well50 = theResult.Params.Well50;
                    totals.Well200 = theResult.Params.Well200;
                    totals.Sinkhole = theResult.Params.Sinkhole;
                    totals.FracBedRock = theResult.Params.FracBedRock;
                    totals.TileInlet = false;
                    totals.OtherConduit = theResult.Params.OtherConduit;
                    totals.LocalWintProhib = theResult.Params.LocalWinterProhibition;
                    totals.WintLiqMan7000 = theResult.Params.WinterLiquidManure7000;
                    totals.WintSlope9or12 = theResult.Params.WinterSlopeOver9or12;
                    totals.WintAppSWQMA = theResult.Params.WinterAppliedSWQMA;
                    totals.NoRunoffSWQMA = theResult.Params.NoRunoffManagementSWQMA;
                    totals.NRSoil = theResult.Params.NRestrictedSoil;
                    totals.NRSoilCode = theResult.Params.NRestrictionSoilCode;
                    totals.CafoNRSoil = theResult.Params.CafoNRestrictedSoil;
                    totals.CafoNRSoilCode = theResult.Params.CafoNRestrictionSoilCode;
                    totals.IsManureWithR = theResult.Params.IsManureAppliedWithRRestriction;
                    totals.IsManureWithW = theResult.Params.IsManureAppliedWithWRestriction;
                    totals.IncorpNotNoTill = theResult.Params.IncorpNotPossibleNoTill;
                    totals.CafoProblems = theResult.Params.CafoProblems;
                    totals.AppProblems = theResult.Params.AppProblems;
                    totals.ExPProblems = theResult.Params.ExcessProblemsP2O5;
                    totals.RestrictionProblems = theResult.Params.RestrictionProblems;
                    totals.SpecialProblems = theResult.Params.SpecialProblems;
                    totals.RotationalProblems = theResult.Params.RotationalProblems;
                    // The elapsed tick count of Syslog.Log.Timer is divided by one million; its
                    // unit depends on that timer's tick length.
                    totals.Time = (Syslog.Log.Timer.ElapsedTicks - localstarttime) / 1000000.0;
                    // TimeSpan ticks are 100 ns, so dividing by one million gives tenths of a
                    // second; 2,500,000 ticks (0.25 s of CPU) shows as 2.5.
                    totals.CPU = (proc.TotalProcessorTime.Subtract(startTime).Ticks) / 1000000.0;
                    // Integer division by 1,048,576 gives whole mebibytes; a 157,286,400-byte
                    // working set shows as 150.
                    totals.Mem = proc.WorkingSet64 / 1048576;
                    // Time and CPU are reset at the start of each field. Each field's "-Avg"
                    // row divides these running totals by that field's result count.
                    Time += totals.Time;
                    CPU += totals.CPU;
                    // Memory keeps the largest working-set reading seen so far.
                    Memory = (Memory > totals.Mem) ? Memory : totals.Mem;
                    // Detail rows are added only at verbosity 2 or higher; below that the grid
                    // holds just the "-Avg" rows and the "Total" row.
                    if (debugVerbosity.Value >= 2) { ComplianceSimpleResults.Add(totals); };
                    // The clone, not the manager's own object, goes into ComplianceModelResults,
                    // which the dump button reads after the run.
                    SnapPlusModelResult<ComplianceInputParams, ComplianceResultParams> temp = (SnapPlusModelResult<ComplianceInputParams, ComplianceResultParams>)theResult.Clone();
                    this.ComplianceModelResults.Add(temp);
                }
                ComplianceModelResultSimple totalCompliance = new ComplianceModelResultSimple();
                totalCompliance.Field = fi.Name + "-Avg";
                // The average divides by the group's result count; three results with a running
                // Time of 0.9 give 0.3.
                int cnt = stuff.Values.Count;
                totalCompliance.Time = Time / cnt;
                totalCompliance.CPU = CPU / cnt;
                ComplianceSimpleResults.Add(totalCompliance);
                dataGridViewComplianceModel.Refresh();
            }
            totalRow = new ComplianceModelResultSimple();
            totalRow.Field = "Total";
            // The total adds the Time and CPU cells of every row in the grid at this point, so it
            // covers the "-Avg" rows and, at verbosity 2 or more, the detail rows too.
            foreach (DataGridViewRow dgvr in dataGridViewComplianceModel.Rows)
            {
                totalRow.Time += Convert.ToDouble(dgvr.Cells["Time"].Value);
                totalRow.CPU += Convert.ToDouble(dgvr.Cells["CPU"].Value);
            }
            ComplianceSimpleResults.Add(totalRow);        
            SetCursor(Cursors.Default);
            dataGridViewComplianceModel.Refresh();
            dataGridViewComplianceModel.Visible = true;


            runStatusComplianceModel.Text += @"Run finished at " + DateTime.Now.ToString() + CRLF;
            // Sums RunTime over every result in every group of the manager's Results, giving the
            // time the models themselves report.
            double ComplianceTime = this.ComplianceModelManager.Results.Values.Sum(item => item.Sum(rTime => rTime.Value.RunTime));
            runStatusComplianceModel.Text += @"Compliance Time: " + ComplianceTime.ToString("n2") + CRLF;

            // The run time is elapsed milliseconds since StartMS divided by 1000, so 2500 ms shows
            // as 2.5 sec.
            runStatusComplianceModel.Text += @"Run Time: " + ((Syslog.Log.Timer.ElapsedMilliseconds - StartMS) / 1000.0).ToString() + " sec\r\n";
        }
        /// <summary>
        /// Joins the text dump of each compliance result stored by the last run, separated by
        /// CRLF2, and opens it in a modeless window owned by this form; with no stored results the
        /// window shows empty text.
        /// </summary>
        private void viewDumpCompliance_Click(object sender, EventArgs e)
        {
            string Txt = "";
            foreach (SnapPlusModelResult<ComplianceInputParams, ComplianceResultParams> tmp in this.ComplianceModelResults)
            {
                Txt += tmp.DumpToText() + CRLF2;
            }
            Models.DisplayResults.DisplayDump f2 = new Models.DisplayResults.DisplayDump(Txt);
            f2.StartPosition = FormStartPosition.CenterParent;
            f2.Show(this);
        }
        /// <summary>
        /// Clicking this button checks the start year, runs RunPrecisionModels for the current farm
        /// and binds its rows to the precision grid.
        /// </summary>
        private void btnPrecisionUpdate_Click(object sender, EventArgs e)
        {
            // Unbinding first clears the old rows while the results are rebuilt.
            dgvPrecisionRecsModel.DataSource = null;
            dgvPrecisionRecsModel.Refresh();
            int iCropYear = 0;

            // The decimal Value is parsed through its string form, so a value with a fractional
            // part fails the parse and the handler returns without a message.
            if (!int.TryParse(this.numericUpDownStartYear.Value.ToString(), out iCropYear))
                return;

            // Years before 2013 are rejected with a status message before any results are cleared.
            if (iCropYear < 2013)
            {
                runStatusPrecisionRecsModel.Text += @"Run aborted crop year < 2013" + "\r\n";
                return;
            }

            runStatusPrecisionRecsModel.Text += @"Run started at " + DateTime.Now.ToString() + CRLF;
            long StartMS = Syslog.Log.Timer.ElapsedMilliseconds;

            if (this.PrecisionRecsresults.Count > 0) this.PrecisionRecsresults.Clear();
            if (this.PrecisionRecsModelManager.Results.Count > 0) this.PrecisionRecsModelManager.Results.Clear();
            if (this.PrecisionRecsModelResults.Count > 0) this.PrecisionRecsModelResults.Clear();

            Farms currentFarm = GetData.Data.getCurrentFarm();
            // With no current farm the handler returns after the result lists have already been
            // cleared.
            if (currentFarm == null) return;

            List<Fields> theFields = GetData.Data.getFields(currentFarm.ID, true);
            SetCursor(Cursors.WaitCursor);
            this.dgvPrecisionRecsModel.Visible = false;
            // true makes RunPrecisionModels run every yield-goal range of each crop, not only the
            // crop year's own goal.
            bool allyields = true;

            // RunPrecisionModels clears, refills and returns this same PrecisionRecsresults list,
            // so the assignment hands the grid the object it fills.
            this.PrecisionRecsresults = RunPrecisionModels(currentFarm, theFields, iCropYear, allyields);
            this.dgvPrecisionRecsModel.DataSource = this.PrecisionRecsresults;
            // "N1" shows the NI65 and NI85 columns with one decimal, for example 42.37 as 42.4.
            this.dgvPrecisionRecsModel.Columns["NI65"].DefaultCellStyle.Format = "N1";
            this.dgvPrecisionRecsModel.Columns["NI85"].DefaultCellStyle.Format = "N1";

            SetCursor(Cursors.Default);
            dgvPrecisionRecsModel.Refresh();
            dgvPrecisionRecsModel.Visible = true;

            
            runStatusPrecisionRecsModel.Text += @"Run finished at " + DateTime.Now.ToString() + CRLF;
            runStatusPrecisionRecsModel.Text += @"PrecisionRecs Rows: " + this.PrecisionRecsresults.Count.ToString() + CRLF;
            double PrecisionTime = this.PrecisionRecsModelManager.Results.Values.Sum(item => item.Sum(rTime => rTime.Value.RunTime));
            runStatusPrecisionRecsModel.Text += @"PrecisionRecs Time: " + PrecisionTime.ToString("n2") + CRLF;
            runStatusPrecisionRecsModel.Text += @"Run Time: " + ((double)(Syslog.Log.Timer.ElapsedMilliseconds - StartMS) / 1000.0).ToString() + " sec\r\n";
        }
        /// <summary>
        /// For each field this finds the crop year and soil test, runs the precision model once per
        /// yield goal with cy.YieldGoal set to that goal, and adds one row per soil-test result of
        /// the crop year. The rows are sorted and copied into PrecisionRecsresults, which is
        /// returned.
        /// </summary>
        public BindingList<PrecisionRecsModelResultSimple> RunPrecisionModels(Farms farm, List<Fields> theFields, int theCropYear, bool allYields)
        {
            SnapPlus.GetLookup.Data.A2809_VersionYear = Convert.ToInt32(comboBoxA2809_VersionYear.Text.ToString());

            // Clearing here as well as in the button handler lets other callers start from empty
            // lists too.
            if (this.PrecisionRecsresults.Count > 0) this.PrecisionRecsresults.Clear();
            if (this.PrecisionRecsModelManager.Results.Count > 0) this.PrecisionRecsModelManager.Results.Clear();
            if (this.PrecisionRecsModelResults.Count > 0) this.PrecisionRecsModelResults.Clear();
            int cnt = 0;
            Process proc = Process.GetCurrentProcess();
            List<PrecisionRecsModelResultSimple> PrecisionRecsSimpleResults = new List<PrecisionRecsModelResultSimple>();
            foreach (Fields field in theFields)
            {
                CropYears cy = GetData.Data.getCropYear(field.farmID, field.ID, theCropYear);
                // A crop year with an empty Guid ID is taken as missing, and the field is skipped.
                if (cy.ID.Equals(Guid.Empty)) { continue; }

                SoilTests st = GetData.Data.getSoilTestByID(field.farmID, field.ID, cy.soilTestID);
                if (st.ID.Equals(Guid.Empty)) { continue; }

                // Together with the next check, this keeps only soil tests valid for the crop
                // year: FirstValidYear up to FirstValidYear + 3. A test first valid in 2014 covers
                // 2014 through 2017, so a 2018 crop year skips it.
                if (st.FirstValidYear > theCropYear) { continue; }
                if (!((st.FirstValidYear + 4) > theCropYear)) { continue; }

                // only These crops can be requested
                if (!cy.CropName.StartsWith("Corn") && !cy.CropName.Contains("popcorn") && !cy.CropName.StartsWith("Alfalfa") && !cy.CropName.StartsWith("Soybean") && !cy.CropName.StartsWith("Wheat")) { continue; }

                // dbID is the crop's A2809 key for the year and drives the yield-goal lookup.
                string dbID = GetLookup.Data.getA2809Crop(cy.CropName, theCropYear, 1);
                List<LookupDAL.CropData_YieldGoals2013> YGLookup = new List<LookupDAL.CropData_YieldGoals2013>();
                // With allYields every yield-goal entry of the crop is listed; otherwise only
                // entries matching the crop year's goal. Either way the lookup falls back to the
                // crop name when dbID is blank or finds nothing.
                if (allYields)
                {
                    YGLookup = GetLookup.Data.getCropData_YieldGoals2013(dbID);
                    if (string.IsNullOrWhiteSpace(dbID) || YGLookup.Count == 0) YGLookup = GetLookup.Data.getCropData_YieldGoals2013(cy.CropName);
                }
                else
                {
                    YGLookup = GetLookup.Data.getCropData_YieldGoals2013(dbID, cy.YieldGoal);
                    if (string.IsNullOrWhiteSpace(dbID) || YGLookup.Count == 0) YGLookup = GetLookup.Data.getCropData_YieldGoals2013(cy.CropName, cy.YieldGoal);
                }
                // The original goal is saved because the loop below overwrites cy.YieldGoal for
                // each run.
                string oldYG = cy.YieldGoal;
                foreach (var id in YGLookup)
                {
                    cnt++;
                    // The model reads its yield goal from the crop year, so setting it here drives
                    // this run.
                    cy.YieldGoal = id.YieldGoal;
                    this.PrecisionRecsModelManager.SetPlanYear(theCropYear);
                    // Results are cleared and the manager is re-initialised for this one field
                    // before each Update, so the loop below reads only this field's results for
                    // this yield goal.
                    this.PrecisionRecsModelManager.Results.Clear();
                    this.PrecisionRecsModelManager.ModelInit(farm, field);
                    this.PrecisionRecsModelManager.SoilLossOnlyMode = Utility.SnapPlusSettings.SoilLossOnlyMode;
                    this.PrecisionRecsModelManager.ForceUpdate = (checkBoxPrecisionRecsForceUpdate.Checked == true) ? ModelUpdateType.Force : ModelUpdateType.Invalid;
                    this.PrecisionRecsModelManager.Update();

                    foreach (Dictionary<int, SnapPlusModelResult<PrecisionRecsInputParams, PrecisionRecsResultParams>> fieldResults in this.PrecisionRecsModelManager.Results.Values)
                    {
                        foreach (SnapPlusModelResult<PrecisionRecsInputParams, PrecisionRecsResultParams> theResult in fieldResults.Values)
                        {
                            // Only results for the requested crop year become rows.
                            if (theResult.Input.Year.Equals(theCropYear))
                            {

                                SnapPlus.Models.PrecisionRecsResultParams x = theResult.Params;
                                // Each soil-test result in the model output becomes its own row.
                                foreach (var soilTestResult in x.SoilTestResults)
                                {
                                    PrecisionRecsModelResultSimple totals = new PrecisionRecsModelResultSimple();

                                    totals.Field = theResult.Input.FieldName;
                                    totals.Year = theResult.Input.Year;
                                    totals.TestDate = soilTestResult.SoilTestDate;
                                    totals.SampleName = soilTestResult.SoilTestName;
                                    totals.Crop = soilTestResult.Crop;
                                    // this is to get the full YieldGoal string in the table so we can break it out into parts
                                    string low = theResult.Input.Params.yieldGoalLow1;
                                    // The range entry is found by the model's low yield value;
                                    // with low "150" an entry "150-170" is chosen, and with no
                                    // match the row shows "Low is 150".
                                    int indx = YGLookup.FindIndex(Item => Item.YieldGoal.StartsWith(low));
                                    if (indx >= 0)
                                        totals.YieldRange = YGLookup[indx].YieldGoal;
                                    else
                                        totals.YieldRange = "Low is " + theResult.Input.Params.yieldGoalLow1.ToString();
                                    // A two-part range such as "150-170" gives YGLow 150, YGHigh
                                    // 170 and YG 160. Text without exactly one dash, like the "Low
                                    // is" form, leaves all three at their defaults, and a part
                                    // that fails to parse stays 0.
                                    string[] Yieldparts = totals.YieldRange.Split('-');
                                    if (Yieldparts.Length.Equals(2))
                                    {
                                        double yield = 0;
                                        if (Double.TryParse(Yieldparts[0], out yield))
                                            totals.YGLow = yield;

                                        yield = 0;
                                        if(Double.TryParse(Yieldparts[1], out yield))
                                            totals.YGHigh = yield;
                                        totals.YG = (totals.YGLow + totals.YGHigh) / 2;
                                    }
                                    totals.pkCropDemand = theResult.Input.Params.pkCropDemand1;
                                    totals.P2O5 = soilTestResult.NPK.P2O5;
                                    totals.K2O = soilTestResult.NPK.K2O;
                                    totals.NI65 = soilTestResult.NI65;
                                    totals.NI85 = soilTestResult.NI85;
                                    totals.Latitude = soilTestResult.Latitude;
                                    totals.Longitude = soilTestResult.Longitude;
                                    PrecisionRecsSimpleResults.Add(totals);
                                }
                            }
                        }
                    }   
                }
                // With allYields the crop year gets its saved goal back before Save is called for
                // this field.
                if (allYields)
                {
                    cy.YieldGoal = oldYG;
                }
                DataAccess.Data.Save();
            }

            // Rows are ordered by field, then sample name, then the yield-range text, which sorts
            // as strings.
            PrecisionRecsSimpleResults = PrecisionRecsSimpleResults.OrderBy(Item => Item.Field).ThenBy(Item => Item.SampleName).ThenBy(Item => Item.YieldRange).ToList();
            // The bound BindingList is cleared and refilled in place rather than replaced, so a
            // grid bound to it sees the new rows.
            this.PrecisionRecsresults.Clear();
            foreach (var Item in PrecisionRecsSimpleResults)
                this.PrecisionRecsresults.Add(Item);

            return this.PrecisionRecsresults;
        }
        private void btnViewDumpPrecision_Click(object sender, EventArgs e)
        {
        }
        /// <summary>
        /// Clicking Save writes the precision grid's current contents through
        /// exportDataGridViewToCSV.
        /// </summary>
        private void btnSave_Click(object sender, EventArgs e)
        {
            exportDataGridViewToCSV(this.dgvPrecisionRecsModel);
        }
    }
}

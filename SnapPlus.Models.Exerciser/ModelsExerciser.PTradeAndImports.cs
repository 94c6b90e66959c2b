/*
 * This code drives the PTrade model for the current farm and shows the results in a grid that can
 * be dumped as text or exported to CSV. It also loads field restrictions and fertilizer
 * applications from spreadsheet files into the in-memory data lists, and it ties soil test samples
 * to fields, deleting those that no longer match. btnPTradeUpdate_Click fills PTradeSimpleResults
 * and PTradeModelResults in step, one entry each per kept result year. viewDumpPTrade_Click and
 * btnSavePTrade_Click read those lists afterwards, and their buttons stay disabled until a run
 * finishes. The small get*Val helpers turn spreadsheet cell text into typed values, using false,
 * 0, an empty string or Guid.Empty when a value is blank or cannot be parsed.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.IO;
using System.Linq;
using System.Collections.Generic;
using System.Diagnostics;
using System.Text;
using System.Windows.Forms;

using SnapPlus.DejaDAL;
using SnapPlus.Logging;
using SnapPlus.Models;
using static SnapPlus.Logging.Syslog;
using SnapPlus.Utility;

namespace SnapPlus.Models.Exerciser
{
    public partial class ModelsExerciser : Form
    {
        /// <summary>
        /// CRLF ends each status line in the run text boxes; CRLF2 puts a blank line between dumped
        /// model results.
        /// </summary>
        private const string CRLF = "\r\n";
        private const string CRLF2 = "\r\n\r\n";

        /// <summary>
        /// The grid's data source: one simplified row per kept result year, cleared and refilled on
        /// every run.
        /// </summary>
        private BindingList<PTradeModelResultsSimple> PTradeSimpleResults;

        private NumericUpDown numericUpDownStartYear;
        private TextBox RunStatusErosionModel;
        private CheckBox distributedRun;
        private ComboBox comboBoxA2809_VersionYear;
        private Button btnSavePTrade;
        private Button viewDumpPTrade;
        private TextBox RunStatusPTradeModel;
        private DataGridView dgvPTradeModel;
        private CheckBox distributedRunPTrade;
        /// <summary>
        /// When checked, result years older than two years before the start year are kept in the
        /// grid instead of being skipped.
        /// </summary>
        private CheckBox ckboxShowAllYears;

        /// <summary>
        /// Full model results, added in the same order as the rows of PTradeSimpleResults, so dump
        /// entries line up with grid rows. btnPTradeUpdate_Click reads its Count without a null
        /// check, so it has to be assigned before the first run.
        /// </summary>
        private List<SnapPlusModelResult<PTradeInputParams, PTradeResultParams>> PTradeModelResults;


        /// <summary>
        /// Cleared at the start of every PTrade run, so it also has to be non-null before the first
        /// run.
        /// </summary>
        public List<R2ResultParams> Results;

        private string DumpResults;

        /// <summary>
        /// Spreadsheet paths read by GetFertilizerApplications and GetFieldRestrictions; if the
        /// file does not exist, those methods return 0 and change nothing.
        /// </summary>
        private string FertilizerFileName;
        private string RestrictionsFileName;

        /// <summary>
        /// Runs PTrade for every field of the current farm, taken in name order. It then flattens
        /// each field's per-year results into grid rows, filtered by the start year, and writes
        /// timing totals to the status box.
        /// </summary>
        private void btnPTradeUpdate_Click(object sender, EventArgs e)
        {
            // Convert.ToInt32 throws a FormatException if the combo text is not an integer, before
            // any state in this method has changed.
            SnapPlus.GetLookup.Data.A2809_VersionYear = Convert.ToInt32(comboBoxA2809_VersionYear.Text);

            // The column names used below are properties of PTradeModelResultsSimple; the grid
            // generates those columns from the bound list.
            dgvPTradeModel.DataSource = PTradeSimpleResults;
            dgvPTradeModel.AutoResizeColumns(System.Windows.Forms.DataGridViewAutoSizeColumnsMode.DisplayedCells);

            dgvPTradeModel.Columns["Year"].HeaderCell.Style.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dgvPTradeModel.Columns["Year"].DefaultCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;

            // "n2" shows two decimals with group separators, so 1234.5 displays as 1,234.50 in an
            // English culture.
            dgvPTradeModel.Columns["Acres"].DefaultCellStyle.Format = "n2";
            dgvPTradeModel.Columns["Acres"].DefaultCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dgvPTradeModel.Columns["Acres"].HeaderCell.Style.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;

            // Setup holds the single-character year marker set in the results loop below, so it is
            // centered.
            dgvPTradeModel.Columns["Setup"].DefaultCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dgvPTradeModel.Columns["Setup"].HeaderCell.Style.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;

            dgvPTradeModel.Columns["PTP"].DefaultCellStyle.Format = "n2";
            dgvPTradeModel.Columns["PTP"].DefaultCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dgvPTradeModel.Columns["PTP"].HeaderCell.Style.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;

            dgvPTradeModel.Columns["PI"].DefaultCellStyle.Format = "n2";
            dgvPTradeModel.Columns["PI"].DefaultCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dgvPTradeModel.Columns["PI"].HeaderCell.Style.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;

            dgvPTradeModel.Columns["SedimentRate"].DefaultCellStyle.Format = "n2";
            dgvPTradeModel.Columns["SedimentRate"].DefaultCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dgvPTradeModel.Columns["SedimentRate"].HeaderCell.Style.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;

            dgvPTradeModel.Columns["Field"].SortMode = DataGridViewColumnSortMode.Automatic;

            foreach (DataGridViewColumn column in dgvPTradeModel.Columns)
            {
                column.SortMode = DataGridViewColumnSortMode.NotSortable;
            }

            // Save and dump stay disabled while the result lists are rebuilt, and they are
            // re-enabled only at the end of a completed run.
            btnSavePTrade.Enabled = false;
            viewDumpPTrade.Enabled = false;

            DumpResults = "";

            // ms1 is read right after the stopwatch starts, so the final Run Time line measures
            // from this point.
            Stopwatch RunTimer = Stopwatch.StartNew();

            long ts1 = Syslog.Log.Timer.ElapsedMilliseconds;

            long ms1 = RunTimer.ElapsedMilliseconds;

            RunStatusPTradeModel.Text = "Starting run at " + DateTime.Now.ToString() + CRLF;
            RunStatusPTradeModel.Refresh();

            // The existing list is cleared rather than replaced, so a grid already bound to this
            // instance keeps tracking it.
            if (PTradeSimpleResults == null)
                PTradeSimpleResults = new BindingList<PTradeModelResultsSimple>();
            else
                PTradeSimpleResults.Clear();

            RunStatusErosionModel.Text = "Starting run at " + DateTime.Now.ToLongTimeString() + CRLF;
            RunStatusErosionModel.Refresh();

            // Restarts the shared log timer so that log entries written during this run measure
            // from here.
            Syslog.Log.Timer.Restart();

            Syslog.Log.WriteEntry(true,"****** Starting PTrade Run ******",2);

            // With no current farm the method returns at this point, and the save and dump buttons
            // stay disabled.
            Farms f = SnapPlus.GetData.Data.getCurrentFarm();
            if (f == null)
                return;

            SetCursor(Cursors.WaitCursor);

            // The grid is hidden while rows are added and is shown again after the loop.
            dgvPTradeModel.Visible = false;

            Results.Clear();

            string runName = distributedRunPTrade.Checked ? "Run Erosion Model Distributed" : "Run Erosion Model";

            // On a system where isWin7Plus is false, an error is logged and the distributed option
            // may be cleared, but the run still goes ahead.
            if (!SnapPlus.Utility.Files.isWin7Plus())
            {
                if( distributedRun.Checked) distributedRunPTrade.Checked = false;
                Syslog.Log.WriteEntry("Operating system not supported", "ModelUtil::RunAllModels()", Syslog.Log.Error);
            }

            // These settings must be made before RunAllPTrade; mUtil.Results is read after that
            // call returns.
            ModelUtil mUtil = new ModelUtil();
            mUtil.ForceUpdate = ModelUpdateType.Invalid;
            mUtil.DistributedRun = distributedRunPTrade.Checked;

            RunModels ru = new RunModels();

            
            // startYear is passed to the model and also drives the year filter and the Setup
            // marker below.
            int startYear = Convert.ToInt32(numericUpDownStartYear.Value);

            mUtil.RunAllPTrade(f, SnapPlus.GetData.Data.getFields(f.ID).OrderBy(x => x.Name).ToList(),startYear);

            List<PTradeModelResultsSimple> PTradeTotalResults = new List<PTradeModelResultsSimple>();

            if (PTradeSimpleResults.Count > 0) PTradeSimpleResults.Clear();
            if (PTradeModelResults.Count > 0) PTradeModelResults.Clear();

            Process currentProcess = Process.GetCurrentProcess();

            // Each element of mUtil.Results carries its own PTradeResults list; ptr collects those
            // lists, and the loop handles one inner list at a time.
            List<List<SnapPlusModelResult<PTradeInputParams, PTradeResultParams>>> ptr = mUtil.Results.Select(r => r.PTradeResults).ToList();
            foreach (var fieldResults in ptr)
            {
                double TotalPTP = 0.0;
                string fieldName = "";
                foreach (var mr in fieldResults)
                {
                    // With Show all years unchecked, startYear 2024 drops result years 2021 and
                    // earlier and keeps 2022 onward.
                    if (ckboxShowAllYears.CheckState != CheckState.Checked && mr.Input.Year < (startYear - 2))
                        continue;

                    currentProcess.Refresh();
                    TimeSpan ts2 = currentProcess.TotalProcessorTime;
                    long firstYearTs = Syslog.Log.Timer.ElapsedMilliseconds;


                    // Looks up the field plans for this result's farm and field IDs.
                    DejaDAL.FieldPlans fp = SnapPlus.GetData.Data.getFieldPlans(mr.Input.FarmID, mr.Input.FieldID);

                    PTradeModelResultsSimple saveRunResults = new PTradeModelResultsSimple();


                    // The field is looked up by the result's farm and field IDs, and its Name and
                    // Acres fill the row.
                    Fields field = SnapPlus.GetData.Data.getFieldByID(mr.Input.FarmID, mr.Input.FieldID);

                    saveRunResults.Field = field.Name;
                    saveRunResults.Acres = field.Acres;
                    // mr.Params is cast to PIResultParams for soil, slope and PI values; a
                    // different runtime type throws an InvalidCastException here.
                    saveRunResults.Soil = ((PIResultParams)mr.Params).Input.SoilSymbol;
                    saveRunResults.Slope = ((PIResultParams)mr.Params).Input.Slope;
                    saveRunResults.SlopeLen = ((PIResultParams)mr.Params).Input.SlopeLength;
                    fieldName = field.Name + "-Total";
                    saveRunResults.Year = ((PIResultParams)mr.Params).Input.PlanYear;

                    // With startYear 2024, year 2024 and later gets ' ', 2022–2023 gets 'X', and
                    // earlier years get '-'. The '-' marker only shows when all years are shown,
                    // because the filter above skips those years otherwise.
                    if (saveRunResults.Year >= startYear)
                        saveRunResults.Setup = ' ';
                    else if (saveRunResults.Year >= startYear - 2)
                        saveRunResults.Setup = 'X';
                    else
                        saveRunResults.Setup = '-';
                    // PTP comes from the base Params, while PI, sediment and soil loss come from
                    // the PI cast.
                    saveRunResults.PTP = mr.Params.PTP;
                    saveRunResults.PI = ((PIResultParams)mr.Params).TotalPI;
                    saveRunResults.SedimentRate = ((PIResultParams)mr.Params).Input.SedimentDeliveryTotal;
                    saveRunResults.SoilLoss = ((PIResultParams)mr.Params).Input.SoilLoss;

                    // Accumulates this field's PTP over the kept years; it restarts at 0.0 for
                    // each field.
                    TotalPTP += saveRunResults.PTP;

                    // Both lists are appended together so that index n in each refers to the same
                    // result.
                    PTradeSimpleResults.Add(saveRunResults);
                    PTradeModelResults.Add(mr);
                }

                PTradeModelResultsSimple saveRunTotalResults = new PTradeModelResultsSimple();
                saveRunTotalResults.Field = fieldName;
            }

            PTradeModelResultsSimple saveRunTotalResults2 = new PTradeModelResultsSimple();
            saveRunTotalResults2.Field = "Total";


            SetCursor(Cursors.Default);
            dgvPTradeModel.Refresh();
            dgvPTradeModel.Visible = true;

            RunStatusPTradeModel.Text += "Run finished at " + DateTime.Now.ToString() + CRLF;

            // Sums each result's ErosionRunTime, in whatever unit ModelUtil records, and prints it
            // with two decimals.
            double total = mUtil.Results.Sum(item => item.ErosionRunTime);
            RunStatusPTradeModel.Text += "Erosion Time: " + total.ToString("n2") + CRLF;

            total = mUtil.Results.Sum(item => item.PTradeRunTime);
            RunStatusPTradeModel.Text += "PTrade Time: " + total.ToString("n2") + CRLF;

            // Dividing by 1000.0 gives fractional seconds, so 12345 ms prints as 12.345 sec.
            RunStatusPTradeModel.Text += "Run Time: " + ((RunTimer.ElapsedMilliseconds - ms1) / 1000.0).ToString() + " sec\r\n";


            viewDumpPTrade.Enabled = true;
            btnSavePTrade.Enabled = true;
        }

        /// <summary>
        /// Joins the DumpToText output of every stored model result, in grid-row order, with a
        /// blank line between entries. It then opens the text in a DisplayDump window centered on
        /// this form.
        /// </summary>
        private void viewDumpPTrade_Click(object sender, EventArgs e)
        {
            string results = "";

            foreach (var item in PTradeModelResults)
                results = results + item.DumpToText() + CRLF2;

            SnapPlus.Models.DisplayResults.DisplayDump output = new SnapPlus.Models.DisplayResults.DisplayDump(results);
            output.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            // Show(this) opens the window without blocking, owned by this form.
            output.Show(this);
        }

        private void btnSavePTrade_Click(object sender, EventArgs e)
        {
            exportDataGridViewToCSV(dgvPTradeModel);
        }


        /// <summary>
        /// Builds a CSV with a header line of quoted column header texts, then one line per grid
        /// row with every cell quoted. It writes the file to the export directory and then shows a
        /// dialog with the path.
        /// </summary>
        private void exportDataGridViewToCSV(DataGridView dgv)
        {
            var csv = new StringBuilder();

            IEnumerable<DataGridViewColumn> columns = dgv.Columns.Cast<DataGridViewColumn>();

            csv.Append(string.Join(",", columns.Select(column => "\"" + column.HeaderText + "\"")));
            csv.AppendLine();
            foreach (DataGridViewRow row in dgv.Rows) {
                IEnumerable<DataGridViewCell> cells = row.Cells.Cast<DataGridViewCell>();
                // Value?.ToString() gives null for an empty cell, and concatenating null adds
                // nothing, so the cell is written as "".
                csv.Append(string.Join(",", cells.Select(cell => "\"" + cell.Value?.ToString() + "\"")));
                csv.AppendLine();
            }

            string output = csv.ToString();

            // The path is joined without a separator, so Paths.MyExportDir must end with one. The
            // name is the database file name without its extension, then the grid name, then a
            // date stamp, for example farm-dgvPTradeModel-<stamp>.csv.
            string filePath = Paths.MyExportDir + System.IO.Path.GetFileNameWithoutExtension(SnapPlus.GetData.Data.getDatabaseFileName()) + "-" + dgv.Name + "-" + DateTimeUtil.GetDateStamp() + ".csv";

                if (!string.IsNullOrEmpty(output))
                {
                    // The false argument means an existing file with the same name is overwritten
                    // rather than appended to.
                    using (var sw = new StreamWriter(filePath, false))
                    {
                        sw.Write(output);
                        sw.Flush();

                        // The path dialog is modal and opens inside the using block, so the file
                        // stays open until the dialog is closed.
                        FormLogSaveMessage fEM = new FormLogSaveMessage();
                        fEM.LinkLabelFilePath.Text = filePath;
                        fEM.ShowDialog(this);
                    }
                }
        }

        private void button1_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Reads the first sheet of RestrictionsFileName and, if it has exactly 29 columns,
        /// replaces FieldRestrictionsList. It adds one record for each row whose fieldID matches a
        /// loaded field and returns the number added. A row that fails to parse is logged and
        /// skipped.
        /// </summary>
        private int GetFieldRestrictions()
        {
            int cnt = 0;
            //         farmID   fieldID NRestriction        -CafoSWQMA   -CafoWSoils  -FracBedrock   -LocalProhibition -OtherConduit   -Sinkhole     -SWQMA     -Well50    -Well200        -WinterSlope  -NonMetallicMine CafoNRestriction CafoNRestrictionSoilSymb* -CafoDrainsTo303dW* RestrictionMask590 -RestrictionMaskWi* -CafoRSoils -RefreshSoilData -ConcentratedFlow
            string fname = RestrictionsFileName;
            // If the file is missing, the method returns 0 before the list is cleared, so existing
            // restrictions are kept.
            if (!System.IO.File.Exists(fname))
                return cnt;

            // Init runs before the connection string is built; sheet index 0 is loaded.
            ExcelData.Init();
            string connectionString = ExcelData.GetConnectionString(fname);
            DataTable dt = ExcelData.LoadXLS(fname, 0, connectionString);

            // Every imported record gets the current farm's ID; the sheet's farmID is only parsed
            // as a GUID.
            Guid FarmID = SnapPlus.GetData.Data.getCurrentFarmID();

            // Each i++ numbers the columns 0 to 28 in the declared order, so i ends at 29, the
            // count that the check below requires.
            int i = 0;
            int ID = i++;
            int farmID = i++;
            int fieldID = i++;
            int NRestriction = i++;          //0 - No Restriction, 1 - Restricted 
            int NRestrictionSoilSymbol = i++;
            int RestrictionProblems = i++;
            int RestrictionExplanations = i++;
            int CafoSWQMA = i++;
            int CafoWSoils = i++;
            int FracBedrock = i++;
            int LocalProhibition = i++;
            int OtherConduit = i++;
            int Sinkhole = i++;
            int SWQMA = i++;
            int Well50 = i++;
            int Well200 = i++;
            int WinterSlope = i++;
            int NonMetallicMine = i++;
            int CafoNRestriction = i++;       //0 - No Restriction, 1 - Restricted, 2 - N/A (all other cases)
            int CafoNRestrictionSoilSymbol = i++;
            int CafoDrainsTo303dWaters = i++;
            int RefreshSoilData = i++;
            int ConcentratedFlow = i++;
            int RestrictionMask590 = i++;
            int RestrictionMaskCafo = i++;
            int RestrictionMaskConduits = i++;
            int RestrictionMaskConduitsCafo = i++;
            int RestrictionMaskWinter = i++;
            int CafoRSoils = i++;        //0 - No Restriction, 1 - Restricted, 2 - N/A (all other NMU/UW cases)

            // The column count is checked before the list is cleared, so a sheet of the wrong
            // shape leaves the list unchanged.
            if (!dt.Columns.Count.Equals(29))
            {
                System.Windows.Forms.MessageBox.Show("Not 29 FieldRestriction columns. " + i.ToString());
                return cnt;
            }

            SnapPlus.DataAccess.Data.FieldRestrictionsList.Clear();

            // Each position is replaced by the column index found by header name; IndexOf returns
            // -1 for a missing header. Only farmID and fieldID are then read by index, and the
            // other columns are read by name.
            ID = dt.Columns.IndexOf("ID");
            farmID = dt.Columns.IndexOf("farmID");
            fieldID = dt.Columns.IndexOf("fieldID");
            NRestriction = dt.Columns.IndexOf("NRestriction");
            NRestrictionSoilSymbol = dt.Columns.IndexOf("NRestrictionSoilSymbol");
            RestrictionProblems = dt.Columns.IndexOf("RestrictionProblems");
            RestrictionExplanations = dt.Columns.IndexOf("RestrictionExplanations");
            CafoSWQMA = dt.Columns.IndexOf("CafoSWQMA");
            CafoWSoils = dt.Columns.IndexOf("CafoWSoils");
            FracBedrock = dt.Columns.IndexOf("FracBedrock");
            LocalProhibition = dt.Columns.IndexOf("LocalProhibition");
            OtherConduit = dt.Columns.IndexOf("OtherConduit");
            Sinkhole = dt.Columns.IndexOf("Sinkhole");
            SWQMA = dt.Columns.IndexOf("SWQMA");
            Well50 = dt.Columns.IndexOf("Well50");
            Well200 = dt.Columns.IndexOf("Well200");
            WinterSlope = dt.Columns.IndexOf("WinterSlope");
            NonMetallicMine = dt.Columns.IndexOf("NonMetallicMine");
            CafoNRestriction = dt.Columns.IndexOf("CafoNRestriction");
            CafoNRestrictionSoilSymbol = dt.Columns.IndexOf("CafoNRestrictionSoilSymbol");
            CafoDrainsTo303dWaters = dt.Columns.IndexOf("CafoDrainsTo303dWaters");
            RefreshSoilData = dt.Columns.IndexOf("RefreshSoilData");
            ConcentratedFlow = dt.Columns.IndexOf("ConcentratedFlow");
            RestrictionMask590 = dt.Columns.IndexOf("RestrictionMask590");
            RestrictionMaskCafo = dt.Columns.IndexOf("RestrictionMaskCafo");
            RestrictionMaskConduits = dt.Columns.IndexOf("RestrictionMaskConduits");
            RestrictionMaskConduitsCafo = dt.Columns.IndexOf("RestrictionMaskConduitsCafo");
            RestrictionMaskWinter = dt.Columns.IndexOf("RestrictionMaskWinter");
            CafoRSoils = dt.Columns.IndexOf("CafoRSoils");

            string name = "";

            foreach (DataRow row in dt.Rows)
            {
                try
                {
                    // new Guid throws a FormatException for text that is not a GUID; the catch
                    // below logs it and skips the row.
                    name = row["ID"].ToString();
                    Guid id = new Guid(name);

                    name = row[farmID].ToString();
                    Guid farmid = new Guid(name);

                    name = row[fieldID].ToString();
                    Guid fieldid = new Guid(name);

                    // A row whose fieldID matches no loaded field is skipped without being logged
                    // or counted.
                    Fields field = SnapPlus.DataAccess.Data.FieldsList.Find(f => f.ID.Equals(fieldid));
                    if (field == null)
                        continue;

                    DejaDAL.FieldRestrictions Restriction = new DejaDAL.FieldRestrictions();

                    Restriction.farmID = FarmID;
                    Restriction.fieldID = fieldid;

                    // Text columns are copied as read; the string indexer throws an
                    // ArgumentException if the sheet lacks that column name, which drops the row.
                    name = row["NRestriction"].ToString(); if (name != null) Restriction.NRestriction = name; else Restriction.NRestriction = "";
                    name = row["NRestrictionSoilSymbol"].ToString(); if (name != null) Restriction.NRestrictionSoilSymbol = name; else Restriction.NRestrictionSoilSymbol = "NONE";
                    name = row["RestrictionProblems"].ToString(); if (name != null) Restriction.RestrictionProblems = name; else Restriction.RestrictionProblems = "";
                    name = row["RestrictionExplanations"].ToString(); if (name != null) Restriction.RestrictionExplanations = name; else Restriction.RestrictionExplanations = "";
                    // getBoolVal accepts only "true" or "false", in any letter case; values such
                    // as 1, Yes or blank become false.
                    name = row["CafoSWQMA"].ToString(); Restriction.CafoSWQMA = getBoolVal(name);
                    name = row["CafoWSoils"].ToString(); Restriction.CafoWSoils = getBoolVal(name);
                    name = row["FracBedrock"].ToString(); Restriction.FracBedrock = getBoolVal(name);
                    name = row["LocalProhibition"].ToString(); Restriction.LocalProhibition = getBoolVal(name);
                    name = row["OtherConduit"].ToString(); Restriction.OtherConduit = getBoolVal(name);
                    name = row["Sinkhole"].ToString(); Restriction.Sinkhole = getBoolVal(name);
                    name = row["SWQMA"].ToString(); Restriction.SWQMA = getBoolVal(name);
                    name = row["Well50"].ToString(); Restriction.Well50 = getBoolVal(name);
                    name = row["Well200"].ToString(); Restriction.Well200 = getBoolVal(name);
                    name = row["WinterSlope"].ToString(); Restriction.WinterSlope = getBoolVal(name);
                    name = row["NonMetallicMine"].ToString(); Restriction.NonMetallicMine = getBoolVal(name);
                    name = row["CafoNRestriction"].ToString(); if (name != null) Restriction.CafoNRestriction = name; else Restriction.CafoNRestriction = "";
                    name = row["CafoNRestrictionSoilSymbol"].ToString(); if (name != null) Restriction.CafoNRestrictionSoilSymbol = name; else Restriction.CafoNRestrictionSoilSymbol = "None";
                    name = row["CafoDrainsTo303dWaters"].ToString(); Restriction.CafoDrainsTo303dWaters = getBoolVal(name);
                    name = row["RefreshSoilData"].ToString(); Restriction.RefreshSoilData = getBoolVal(name);
                    name = row["ConcentratedFlow"].ToString(); Restriction.ConcentratedFlow = getBoolVal(name);
                    name = row["CafoRSoils"].ToString(); Restriction.CafoRSoils = getBoolVal(name);
                    // Mask columns are parsed as integers, and blank or non-numeric text becomes
                    // 0.
                    name = row["RestrictionMask590"].ToString(); Restriction.RestrictionMask590 = getIntVal(name);
                    name = row["RestrictionMaskCafo"].ToString(); Restriction.RestrictionMaskCafo = getIntVal(name);
                    name = row["RestrictionMaskConduits"].ToString(); Restriction.RestrictionMaskConduits = getIntVal(name);
                    name = row["RestrictionMaskConduitsCafo"].ToString(); Restriction.RestrictionMaskConduitsCafo = getIntVal(name);
                    name = row["RestrictionMaskWinter"].ToString(); Restriction.RestrictionMaskWinter = getIntVal(name);

                    SnapPlus.DataAccess.Data.FieldRestrictionsList.Add(Restriction);

                    cnt++;
                }
                catch (Exception ex)
                {
                    // Only the exception message is logged, and the loop moves on to the next row.
                    Syslog.Log.WriteEntry("ModelExerciser:: GetFieldRestrictions - " + ex.Message, System.Diagnostics.EventLogEntryType.Error);
                }
            }

            // Returns the number of records added; the method does not call Save for the
            // restrictions.
            return cnt;
        }

        /// <summary>
        /// Reads the first sheet of FertilizerFileName and, if it has exactly 22 columns, replaces
        /// FertilizerAppsList. It adds one record for each row whose field and fertilizer source
        /// both exist, saves the list, and returns the number added.
        /// </summary>
        private int GetFertilizerApplications()
        {
            int cnt = 0;
            // farmID,fieldID,sourceID,sourceName,CropYear,IsSolid,SeasonCode,Season,Incorp,Rate,RateUnits,TotalApplied,Notes,IsActive,AppliedRate,AppliedAcres,IsActual,TimingCode,PercentOfField,appTime,AcresCode

            string fname = FertilizerFileName;
            if (!System.IO.File.Exists(fname))
                return cnt;

            ExcelData.Init();
            string connectionString = ExcelData.GetConnectionString(fname);
            DataTable dt = ExcelData.LoadXLS(fname, 0, connectionString);

            Guid FarmID = SnapPlus.GetData.Data.getCurrentFarmID();

            // Each i++ numbers the columns 0 to 21, and i ends at 22. These positions are not
            // replaced by header lookups, so most columns are read by fixed position, and the
            // sheet's column order must match this declaration order.
            int i = 0;
            int ID = i++;
            int farmID = i++;
            int fieldID = i++;
            int sourceID = i++;
            int sourceName = i++;
            int CropYear = i++;
            int SeasonCode = i++;
            int Season = i++;
            int IsSolid = i++;
            int Incorp = i++;
            int Rate = i++;
            int RateUnits = i++;
            int TotalApplied = i++;
            int Notes = i++;
            int IsActive = i++;
            int AppliedRate = i++;
            int AppliedAcres = i++;
            int IsActual = i++;
            int TimingCode = i++;
            int PercentOfField = i++;
            int appTime = i++;
            int AcresCode = i++;

            // The column count is checked before the list is cleared, so a sheet of the wrong
            // shape leaves existing applications unchanged.
            if (!dt.Columns.Count.Equals(22))
            {
                System.Windows.Forms.MessageBox.Show("Not 22 FertilizerApps columns. " + i.ToString());
                return cnt;
            }

            SnapPlus.DataAccess.Data.FertilizerAppsList.Clear();

            string name = "";

            foreach (DataRow row in dt.Rows)
            {
                try
                {
                    // ID is read by column name; the other GUIDs are read by position. Text that
                    // is not a GUID throws, and the catch below skips the row.
                    name = row["ID"].ToString();
                    Guid id = new Guid(name);

                    name = row[farmID].ToString();
                    Guid farmid = new Guid(name);

                    name = row[fieldID].ToString();
                    Guid fieldid = new Guid(name);

                    Fields field = SnapPlus.DataAccess.Data.FieldsList.Find(f => f.ID.Equals(fieldid));
                    if (field == null)
                    {
                        continue;
                    }

                    // A row whose sourceID is not in FertilizerSourcesList is skipped without
                    // being logged or counted.
                    name = row[sourceID].ToString();
                    Guid sourceid = new Guid(name);

                    DejaDAL.FertilizerSources source = SnapPlus.DataAccess.Data.FertilizerSourcesList.Find(f => f.ID.Equals(sourceid));

                    if (source == null)
                    {
                        continue;
                    }

                    DejaDAL.FertilizerApps Restriction = new DejaDAL.FertilizerApps();

                    Restriction.farmID = FarmID;
                    Restriction.fieldID = field.ID;

                    // Source name, crop year and solid flag come from the matched source record,
                    // not from the sheet's columns.
                    Restriction.sourceID = source.ID;
                    Restriction.sourceName = source.fertilizerName;
                    Restriction.CropYear = source.CropYear;
                    Restriction.IsSolid = source.IsSolid;

                    name = row[SeasonCode].ToString(); Restriction.SeasonCode = getIntVal(name);
                    // getStrVal trims the cell text, and a null cell gives an empty string.
                    Restriction.Season = getStrVal(row[Season]);
                    name = row[Incorp].ToString(); Restriction.Incorp = getIntVal(name);
                    // double.TryParse uses the current culture, so the decimal separator in the
                    // sheet must match it; unparsable text becomes 0.
                    name = row[Rate].ToString(); Restriction.Rate = getDoubleVal(name);
                    Restriction.RateUnits = getStrVal(row[RateUnits]);
                    name = row[TotalApplied].ToString(); Restriction.TotalApplied = getDoubleVal(name);
                    Restriction.Notes = getStrVal(row[Notes]);
                    name = row[IsActive].ToString(); Restriction.IsActive = getBoolVal(name);
                    name = row[AppliedRate].ToString(); Restriction.AppliedRate = getDoubleVal(name);
                    name = row[AppliedAcres].ToString(); Restriction.AppliedAcres = getDoubleVal(name);
                    name = row[IsActual].ToString(); Restriction.IsActual = getBoolVal(name);
                    name = row[TimingCode].ToString(); Restriction.TimingCode = getIntVal(name);
                    name = row[PercentOfField].ToString(); Restriction.PercentOfField = getDoubleVal(name);
                    Restriction.appTime = getStrVal(row[appTime]);
                    name = row[AcresCode].ToString(); Restriction.AcresCode = getIntVal(name);

                    // If AppliedRate or AppliedAcres is exactly 0, the record is reset: with Rate
                    // 5 and AppliedRate 0, Rate and TotalApplied become 0 and PercentOfField
                    // becomes 100.
                    if (Restriction.AppliedRate.Equals(0.0) || Restriction.AppliedAcres.Equals(0.0))
                    {
                        Restriction.Rate = 0.0;
                        Restriction.TotalApplied = 0.0;
                        Restriction.PercentOfField = 100.0;
                    }

                    SnapPlus.DataAccess.Data.FertilizerAppsList.Add(Restriction);

                    cnt++;
                }
                catch (Exception ex)
                {
                    Syslog.Log.WriteEntry("ModelExerciser:: GetFertilizerApplications - " + ex.Message, System.Diagnostics.EventLogEntryType.Error);
                }
            }

            // Saves after the loop, so the list as it stands, with any skipped rows left out, is
            // persisted.
            SnapPlus.DataAccess.Data.Save(typeof(DejaDAL.FertilizerApps), false);

            return cnt;
        }

        /// <summary>
        /// Walks every soil test sample. A sample whose test is missing is marked for deletion, and
        /// a test whose field is missing is marked along with its sample. Other samples are given
        /// the current farm ID and their test's field ID. Returns the number of samples marked for
        /// deletion.
        /// </summary>
        private int GetSoilTestSamplesFieldID()
        {
            List<DejaDAL.SoilTests> DeleteTests = new List<DejaDAL.SoilTests>();
            List<DejaDAL.SoilTestSamples> DeleteSamples = new List<DejaDAL.SoilTestSamples>();

            Guid CurrentFarmID = SnapPlus.GetData.Data.getCurrentFarmID();

            foreach (var sample in SnapPlus.DataAccess.Data.SoilTestSamplesList)
            {
                DejaDAL.SoilTests test = SnapPlus.DataAccess.Data.SoilTestsList.Find(s => s.ID.Equals(sample.testID));
                if (test == null)
                {
                    DeleteSamples.Add(sample);
                    continue;
                }

                Fields field = SnapPlus.DataAccess.Data.FieldsList.Find(s => s.ID.Equals(test.fieldID));
                if (field == null)
                {
                    DeleteTests.Add(test);
                    DeleteSamples.Add(sample);
                    continue;
                }

                sample.farmID = CurrentFarmID;
                sample.fieldID = field.ID;
            }

            // The count is taken from the collected list before the deletes run.
            int beforeCount = DeleteSamples.Count();

            // Deletions are applied after the loop, not while SoilTestSamplesList is being
            // enumerated; samples are removed and saved before tests.
            SnapPlus.DataAccess.Data.Delete(DeleteSamples);
            SnapPlus.DataAccess.Data.Save(typeof(DejaDAL.SoilTestSamples), false);

            SnapPlus.DataAccess.Data.Delete(DeleteTests);
            SnapPlus.DataAccess.Data.Save(typeof(DejaDAL.SoilTests), false);

            return beforeCount;
        }


        /// <summary>
        /// A null value gives Guid.Empty; anything else goes through the string overload.
        /// </summary>
        private Guid getGuidVal(object val)
        {
            Guid ID = Guid.Empty;
            if (val != null)
            {
                ID = getGuidVal(val.ToString());
            }
            return ID;
        }
        /// <summary>
        /// Blank or whitespace text gives Guid.Empty, but non-blank text that is not a GUID throws
        /// a FormatException because new Guid is used instead of TryParse.
        /// </summary>
        private Guid getGuidVal(string val)
        {
            Guid ID = Guid.Empty;

            if (!string.IsNullOrWhiteSpace(val))
            {
                ID = new Guid(val);
            }

            return ID;
        }
        /// <summary>
        /// A null value gives an empty string; DBNull.Value.ToString() is also empty, so empty
        /// cells give "" too.
        /// </summary>
        private string getStrVal(object val)
        {
            string str = "";
            if (val != null)
            {
                str = val.ToString().Trim();
            }
            return str;
        }
        /// <summary>
        /// A null value gives false; anything else goes through the string overload.
        /// </summary>
        private bool getBoolVal(object val)
        {
            bool ok = false;
            if (val != null)
            {
                ok = getBoolVal(val.ToString());
            }
            return ok;
        }
        /// <summary>
        /// Boolean.TryParse leaves ok false on failure, so any text other than true or false gives
        /// false.
        /// </summary>
        private bool getBoolVal(string val)
        {
            bool ok = false;

            if (val != null)
            {
                if (!Boolean.TryParse(val, out ok))
                    ok = false;
            }


            return ok;
        }
        /// <summary>
        /// A null value gives 0; anything else goes through the string overload.
        /// </summary>
        private int getIntVal(object val)
        {
            int num = 0;
            if (val != null)
            {
                num = getIntVal(val.ToString());
            }
            return num;
        }
        /// <summary>
        /// Blank text, "3.5", or a value beyond the Int32 range all fail to parse and give 0.
        /// </summary>
        private int getIntVal(string val)
        {
            int num = 0;

            if (!string.IsNullOrWhiteSpace(val))
            {
                if (!Int32.TryParse(val, out num))
                    num = 0;
            }

            return num;
        }
        /// <summary>
        /// Same rules as the int helpers, for 64-bit values: null, blank or unparsable text gives
        /// 0.
        /// </summary>
        private long getLongVal(object val)
        {
            long num = 0;
            if (val != null)
            {
                num = getLongVal(val.ToString());
            }
            return num;
        }
        private long getLongVal(string val)
        {
            long num = 0;

            if (!string.IsNullOrWhiteSpace(val))
            {
                if (!long.TryParse(val, out num))
                    num = 0;
            }

            return num;
        }
        private double getDoubleVal(object val)
        {
            double num = 0;
            if (val != null)
            {
                num = getDoubleVal(val.ToString());
            }
            return num;
        }
        /// <summary>
        /// Blank or unparsable text such as "abc" gives 0; parsing follows the current culture's
        /// number format.
        /// </summary>
        private double getDoubleVal(string val)
        {
            double num = 0;

            if (!string.IsNullOrWhiteSpace(val))
            {
                if (!double.TryParse(val, out num))
                    num = 0;
            }

            return num;
        }


        /// <summary>
        /// Hands the work to UpdateUWRecs.
        /// </summary>
        private void buttonNRecs_Click(object sender, EventArgs e)
        {
            UpdateUWRecs();
        }
    }
}

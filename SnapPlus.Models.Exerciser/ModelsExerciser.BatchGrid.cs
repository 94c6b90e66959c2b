
/*
 * Manages the batch soil grid of the models exerciser form and the batch menu commands around it.
 * GridBatchSoilSource is the list behind the grid, and row i of the grid is read and written as
 * entry i of that list. Picking a soil runs as a chain: county, then map symbol cell, then soil
 * series cell, then OM and slope cells. Each step fills its cell from county lookups and writes
 * the choice back to the list. The CellValueChanged handler is switched off while these cells are
 * rebuilt in code. The menu handlers set run options such as initial P, nutrient specs and
 * rotations, and report them in the batch status text.
 */
using SnapPlus.Models.Exerciser.BatchProcesssing;

using SnapPlus.Logging;
using SnapPlus.Utility;
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace SnapPlus.Models.Exerciser
{
    public partial class ModelsExerciser : Form
    {
        /// <summary>
        /// Rebuilds the grid from GridBatchSoilSource. The county column choices are a blank entry
        /// followed by theCounties. A new BindingSource is made on each call, so rows always match
        /// the current list. Column cells are then rebuilt row by row, the change handler is
        /// reattached and the rows are numbered.
        /// </summary>
        private void BindBatchGrid()
        {
            this.BatchCounty.DataSource = null;
            this.BatchCounty.Items.Clear();
            this.BatchCounty.Items.Add("");
            foreach (string s in theCounties)
            {
                this.BatchCounty.Items.Add(s);
            }

            this.dataGridViewBatch.DataBindings.Clear();

            this.dataGridViewBatch.DataSource = null;
            BindingSource bindingSource1 = new System.Windows.Forms.BindingSource();
            bindingSource1.DataSource = GridBatchSoilSource;
            dataGridViewBatch.AutoGenerateColumns = false;
            dataGridViewBatch.DataSource = bindingSource1;

            dataGridViewBatch.AutoGenerateColumns = false;
            dataGridViewBatch.Refresh();

            // The combo cells must be rebuilt after binding, because binding gives every row plain
            // column cells. They need per-row choice lists that depend on each row's county.
            LoadBatchComboBoxCells(dataGridViewBatch);
            EnableGridEvents(true);
            NumberBatchGridRows();
        }

        /// <summary>
        /// Always detaches the handler first, so calling with true more than once still leaves only
        /// one subscription. The calls do not nest: any inner EnableGridEvents(true) turns the
        /// handler back on for the caller too.
        /// </summary>
        private void EnableGridEvents(bool state)
        {
            dataGridViewBatch.CellValueChanged -= new System.Windows.Forms.DataGridViewCellEventHandler(dataGridViewBatch_CellValueChanged);
            if (state)
            {
                dataGridViewBatch.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(dataGridViewBatch_CellValueChanged);
            }
        }

        /// <summary>
        /// Only a symbol ending in "00" is changed. TrimEnd removes every trailing '0' and then
        /// "E2" is appended, so "XX00" becomes "XX" and then "XXE2". The result ends in "E2", so
        /// running it again on the same value changes nothing.
        /// </summary>
        private void TrimMapSymbol(ref string mapsymbol)
        {
            //if mapsymbol is XX00 it is XXE2
            if (!string.IsNullOrWhiteSpace(mapsymbol) && mapsymbol.EndsWith("00"))
            {
                mapsymbol = mapsymbol.TrimEnd('0');
                mapsymbol = mapsymbol.TrimEnd('0');
                mapsymbol = mapsymbol + "E2";
            }
        }
        /// <summary>
        /// Starts the cascade for a row whose county was just set. It checks that the given map
        /// symbol exists for that county in the "WI" symbol list. If the symbol is blank or
        /// unknown, both the symbol and the series are blanked before the symbol cell is built.
        /// </summary>
        private void LoadBatchCounty(DataGridViewRow row, string county, string mapsymbol, string soilseries)
        {
            char[] upperChars = "ABCDEFGHIJKLMNOPQRSTUVWXYZ".ToCharArray();

            EnableGridEvents(false);
            List<string> symbols = SnapPlus.GetLookup.Data.fillR2SoilSymbolList("WI", county);
            TrimMapSymbol(ref mapsymbol);

            if (string.IsNullOrWhiteSpace(mapsymbol) || symbols.FindIndex(m => m.Equals(mapsymbol)) < 0)
            {
                mapsymbol = "";
                soilseries = "";
            }

            LoadBatchMapSymbolCell(row, county, mapsymbol, soilseries);
            EnableGridEvents(true);
        }

        /// <summary>
        /// Replaces the row's map symbol cell with a combo cell that lists the county's symbols in
        /// natural order. It stores the chosen symbol back into the source list entry at row.Index.
        /// It then builds the series cell for the same row.
        /// </summary>
        private void LoadBatchMapSymbolCell(DataGridViewRow row, string county, string mapsymbol, string soilseries)
        {
            EnableGridEvents(false);

            DataGridViewComboBoxCell cell = new DataGridViewComboBoxCell();
            GridControl.SetComboBoxCell(ref cell);
            List<string> symbols = SnapPlus.GetLookup.Data.fillR2SoilSymbolList("WI", county);

            // NaturalSort calls Max on the lengths, and Max throws on an empty sequence, so an
            // empty lookup result is left unsorted.
            if (symbols.Count > 0)
                symbols = NaturalSort(symbols).ToList<string>();

            TrimMapSymbol(ref mapsymbol);

            // A combo cell's value has to be one of its items. When the symbol is blank or
            // unknown, an empty item is added first so the value "" is valid.
            if (string.IsNullOrWhiteSpace(mapsymbol) || symbols.FindIndex(m => m.Equals(mapsymbol)) < 0)
            {
                soilseries = "";
                mapsymbol = "";
                cell.Items.Add(mapsymbol);
            }

            foreach (string s in symbols)
                cell.Items.Add(s);

            cell.Value = mapsymbol;
            GridControl.ReplaceCell(row, BatchMapSymbol.Index, cell);
            // Keeps the backing list in step with the cell. Later steps and the duplicate count
            // read the list rather than the grid.
            GridBatchSoilSource[row.Index].MapSymbol = mapsymbol;
            LoadBatchSoilSeriesCell(row, county, mapsymbol, soilseries);
            EnableGridEvents(true);
        }

        /// <summary>
        /// Sorts strings so that runs of digits compare by number rather than by character. Each
        /// digit run is left-padded with spaces to the length of the longest string. Each non-digit
        /// run is left-padded with U+FFFF. For "A2" and "A10" (longest length 3), the digit parts
        /// become "  2" and " 10", so "A2" comes first. The input must not be empty, and the result
        /// is lazy and is sorted when it is enumerated.
        /// </summary>
        public IEnumerable<string> NaturalSort(IEnumerable<string> list)
        {
            int maxLen = list.Select(s => s.Length).Max();

            Func<string, char> PaddingChar = s => char.IsDigit(s[0]) ? ' ' : (char)0xffff;

            return list.Select(s =>
                        new
                        {
                            OrgStr = s,
                            SortStr = Regex.Replace(s, @"(\d+)|(\D+)", m => m.Value.PadLeft(maxLen, PaddingChar(m.Value)))
                        })
                    .OrderBy(x => x.SortStr)
                    .Select(x => x.OrgStr);
        }

        /// <summary>
        /// Replaces the row's series cell using the names the lookup gives for this county and map
        /// symbol. Exactly one name makes a read-only-looking text cell that holds that name,
        /// whatever was passed in. Any other count makes a combo cell. The final series is written
        /// to the source list, and the slope cells are then filled with update set to true.
        /// </summary>
        private void LoadBatchSoilSeriesCell(DataGridViewRow row, string county, string mapsymbol, string soilseries)
        {
            EnableGridEvents(false);

            List<string> series = SnapPlus.GetLookup.Data.fillR2SoilNameList("WI", county, mapsymbol);

            if (series.Count.Equals(1))
            {
                soilseries = series[0];
                DataGridViewTextBoxCell cell = new DataGridViewTextBoxCell();
                cell.Value = soilseries;
                GridControl.ReplaceCell(row, BatchSoilSeries.Index, cell);
            }
            else
            {
                DataGridViewComboBoxCell cell = new DataGridViewComboBoxCell();
                GridControl.SetComboBoxCell(ref cell);

                // With no series chosen, an empty first item gives the blank value a matching
                // entry. The names are sorted only when a series is already chosen.
                if (string.IsNullOrWhiteSpace(soilseries))
                {
                    soilseries = "";
                    cell.Items.Add(soilseries);
                }
                else
                    series.Sort();

                foreach (string s in series)
                    cell.Items.Add(s);

                cell.Value = soilseries;
                GridControl.ReplaceCell(row, BatchSoilSeries.Index, cell);
            }
            GridBatchSoilSource[row.Index].SoilSeries = soilseries;
            LoadBatchSlopeCells(row, county, mapsymbol, soilseries, true);
            EnableGridEvents(true);
        }

        /// <summary>
        /// Fills the OM and slope cells for a row, but only while the row's OM in the source list
        /// is not above zero. The update flag decides whether existing cell values may be
        /// overwritten. It is forced to true if any of the four slope cells is still empty.
        /// </summary>
        private void LoadBatchSlopeCells(DataGridViewRow row, string county, string mapsymbol, string soilseries, bool update)
        {
            EnableGridEvents(false);

            //if no slope length data we need to update the cells.  
            if (row.Cells[BatchSlopeLength.Index].Value == null)
                update = true;

            if (row.Cells[BatchSlopeMin.Index].Value == null)
                update = true;
            if (row.Cells[BatchSlope.Index].Value == null)
                update = true;

            if (row.Cells[BatchSlopeMax.Index].Value == null)
                update = true;

            double slopeLength = GridBatchSoilSource[row.Index].SlopeLength;
            double slopeMin = GridBatchSoilSource[row.Index].SlopeMin;
            double slope = GridBatchSoilSource[row.Index].Slope;
            double slopeMax = GridBatchSoilSource[row.Index].SlopeMax;
            double om = GridBatchSoilSource[row.Index].OM;



            if (om <= 0)
            {
                
                // Matches GDB soils by substring. The path must contain both the county and the
                // map symbol text, so one symbol can match several soil entries.
                List<TSoils> soils = GDBSoils.FindAll(s => s.path.Contains(county) && s.path.Contains(mapsymbol));

                if (soils.Count.Equals(1))
                {
                    om = soils[0].OM;
                }
                else if (soils.Count > 1)
                {
                    TSoils soil = soils.Find(s => s.path.ToLower().Contains(soilseries.ToLower()));
                    if (soil != null) om = soil.OM;
                    else
                    {
                        soil = soils.Find(s => s.filename.ToLower().Contains(soilseries.ToLower()));
                        if (soil != null) om = soil.OM;
                    }
                }
                else
                {
                    MessageBox.Show("Soil not found in RUSLE2 GDB soils: " + county + " " + mapsymbol + "\r\nNotify SnapPlus support about the missing soils data.\r\n\r\nHand enter the OM in the grid.");
                }
                // OM is written only when update is set and a positive value was found. Otherwise
                // the cell keeps whatever the user typed.
                if(update && om > 0) { 
                    row.Cells[BatchOM.Index].Value = om;
                }

                SnapPlus.LookupDAL.SoilsData_R2Soils r2item;
                // The R2 lookup supplies slope length and slope. A missing record is reported only
                // when a map symbol was given, so blank rows stay quiet.
                r2item = SnapPlus.GetLookup.Data.getR2Soil("WI", county, mapsymbol);
                if (r2item == null)
                {
                    if (!string.IsNullOrWhiteSpace(mapsymbol))
                        MessageBox.Show("Soil not found in R2 lookup: " + county + " " + mapsymbol + "\r\nNotify SnapPlus support about the missing R2 data.");
                }
                else
                {

                    //parse the R2 string for slope length and slope I.E. 0.5 feet (30 Percent - 35 Percent slope)
                    string[] split = r2item.R2String.Split(',');
                    double percentMin = -1;
                    double percentMax = -1;

                    // Only segments that contain lowercase "percent" are used. The first and third
                    // space-separated tokens are read as the minimum and maximum. A failed parse
                    // leaves 0. The minimum is then raised to at least 0.5, so tokens "0 - 2
                    // percent" give 0.5 and 2. Without such a segment, both stay at -1.
                    foreach (string s in split)
                    {
                        if (s.Contains("percent"))
                        {
                            string[] vals = s.Trim().Split(' ');
                            if (vals.Length > 2)
                            {
                                double.TryParse(vals[0], out percentMin);
                                double.TryParse(vals[2], out percentMax);
                                percentMin = Math.Max(0.5, percentMin);
                            }
                        }
                    }

                    if (update && r2item != null)
                    {
                        row.Cells[BatchSlopeLength.Index].Value = r2item.SlopeLength;
                        row.Cells[BatchSlope.Index].Value = r2item.Slope;
                        double minSlope;
                        double maxSlope = 0;

                        // The parsed range is used only if it exists and its maximum lies above
                        // the R2 slope. Otherwise the range is a band around the slope that widens
                        // as the slope grows. Slope 1 gives 0.5 to 2, slope 4 gives 2 to 6, slope
                        // 15 gives 10 to 20, slope 25 gives 15 to 35 and slope 40 gives 25 to 55.
                        if (percentMin > 0 && percentMax > r2item.Slope)
                        {
                            minSlope = percentMin;
                            maxSlope = percentMax;
                        }    
                        else if (r2item.Slope <= 2)
                        {
                            minSlope = Math.Max(.5,r2item.Slope - 1);
                            maxSlope = r2item.Slope + 1;
                        }
                        else if (r2item.Slope <= 6)
                        {
                            minSlope = r2item.Slope - 2;
                            maxSlope = r2item.Slope + 2;
                        }
                        else if (r2item.Slope <= 9)
                        {
                            minSlope = r2item.Slope - 3;
                            maxSlope = r2item.Slope + 3;
                        }
                        else if (r2item.Slope <= 12)
                        {
                            minSlope = r2item.Slope - 4;
                            maxSlope = r2item.Slope + 4;
                        }
                        else if (r2item.Slope <= 20)
                        {
                            minSlope = r2item.Slope - 5;
                            maxSlope = r2item.Slope + 5;
                        }
                        else if (r2item.Slope <= 30)
                        {
                            minSlope = r2item.Slope - 10;
                            maxSlope = r2item.Slope + 10;
                        }
                        else
                        {
                            minSlope = r2item.Slope - 15;
                            maxSlope = r2item.Slope + 15;
                        }
                        row.Cells[BatchSlopeMin.Index].Value = minSlope;
                        row.Cells[BatchSlopeMax.Index].Value = maxSlope;
                    }
                }
            }
            EnableGridEvents(true);
        }

        /// <summary>
        /// Rebuilds the symbol, series and slope cells for every grid row. It reads county, symbol
        /// and series from the list entry with the same index. The list must therefore have at
        /// least as many entries as the grid has rows, in the same order.
        /// </summary>
        private void LoadBatchComboBoxCells(DataGridView soilsGrid)
        {
            EnableGridEvents(false);
            List<string> symbols = new List<string>();
            List<string> series = new List<string>();

            for (int i = 0; i < soilsGrid.Rows.Count; i++)
            {
                DataGridViewRow row = soilsGrid.Rows[i];
                string county = GridBatchSoilSource[i].County;
                string mapsymbol = GridBatchSoilSource[i].MapSymbol;
                string soilseries = GridBatchSoilSource[i].SoilSeries;

                LoadBatchMapSymbolCell(row, county, mapsymbol, soilseries);

            }
            EnableGridEvents(true);
        }

        /// <summary>
        /// Has effect only for TMDL runs. It shows or hides the slope minimum, slope maximum and
        /// notes columns, and export uses it so those columns are visible while saving.
        /// </summary>
        private void SetBatchGridColumnVisible(bool visible)
        {
            if (isTmdlRun)
            {
                BatchSlopeMin.Visible = visible;
                BatchSlopeMax.Visible = visible;
                BatchNotes.Visible = visible;
            }
        }

        private void NumberBatchGridRows()
        {
            TmdlUtilities.NumberBatchGridRows(dataGridViewBatch);
        }

        /// <summary>
        /// The row is found by exact match on county, map symbol and series in the list. The first
        /// match wins, and FindIndex gives -1 when nothing matches.
        /// </summary>
        private void SetBatchGridCurrentRow(string county, string mapsymbol, string soilseries)
        {
            int index = GridBatchSoilSource.ToList().FindIndex(s => s.County.Equals(county) && s.MapSymbol.Equals(mapsymbol) && s.SoilSeries.Equals(soilseries));
            TmdlUtilities.SetBatchGridCurrentRow(dataGridViewBatch, index);
        }

        private void ModelsExerciser_HelpRequested(object sender, System.Windows.Forms.HelpEventArgs hlpevent)
        {
            ViewBatchHelp();
        }

        private void buttonRunBatch_Click(object sender, EventArgs e)
        {
            RunBatchProcess(sender, e);
        }

        /// <summary>
        /// Adds one soil row that uses the default county. When the grid is empty, the user first
        /// picks the counties. The first pick becomes the default, and the picks replace
        /// theCounties, which narrows the county column choices. With a single county, the user can
        /// load all of its soils instead, and then no blank row is added.
        /// </summary>
        private void buttonFieldAdd_Click(object sender, EventArgs e)
        {
            DataGridView gridView = this.dataGridViewBatch;

            if (gridView.Rows.Count.Equals(0))
            {
                DialogComboBox dialog = new DialogComboBox("Batch Counties", "Select the default counties", theCounties);
                if (dialog.ShowDialog(this).Equals(DialogResult.OK))
                {
                    List<string> selCounties = dialog.GetResults();
                    if(selCounties.Count > 0)
                        BatchDefaultCounty = selCounties[0];
                    theCounties = selCounties.ToList();

                    if (theCounties.Count.Equals(1))
                    {
                        BatchDefaultCounty = theCounties[0];
                        if (MessageBox.Show("Get all soils for " + BatchDefaultCounty + " county?", "Select", MessageBoxButtons.YesNo, MessageBoxIcon.Question).Equals(DialogResult.Yes))
                        {
                            GetAllSoilsInCounty(BatchDefaultCounty);
                            return;
                        }
                    }
                }
            }


            // The record goes into the list before rebinding, so the new grid row exists at
            // addIndex. It is then loaded with a blank symbol and series, which gives it the
            // county's full symbol list.
            TBatchSoilSource record = new TBatchSoilSource();
            record.County = BatchDefaultCounty;
            int addIndex = GridBatchSoilSource.Count;
            GridBatchSoilSource.Add(record);
            BindBatchGrid();

            DataGridViewRow newRow = null;
            if (addIndex < gridView.RowCount)
            {
                newRow = gridView.Rows[addIndex];
                LoadBatchCounty(newRow, record.County, "", "");
            }

            gridView.Refresh();
            gridView.Refresh();
        }

        /// <summary>
        /// With one selected row and a current row, the current row is removed. Otherwise the
        /// selected rows are removed from the last index to the first, so the indexes not yet
        /// removed stay valid.
        /// </summary>
        private void buttonFieldDelete_Click(object sender, EventArgs e)
        {
            DataGridView gridView = this.dataGridViewBatch;
            DataGridViewRow currentRow = gridView.CurrentRow;
            int selectedCount = gridView.SelectedRows.Count;

            if ((selectedCount == 1) && (currentRow != null))
            {
                int index = currentRow.Index;

                gridView.Rows.RemoveAt(index);
            }
            else
            {
                //trying to delete the multiple selected rows.
                for (int i = gridView.SelectedRows.Count - 1; i >= 0; i--)
                {
                    int index = gridView.SelectedRows[i].Index;

                    gridView.Rows.RemoveAt(index);
                }

            }

            // An empty grid resets the batch. The list is cleared, the default county is blanked
            // and the county choices go back to the full county list, undoing any narrowing made
            // when the first row was added.
            if (gridView.Rows.Count.Equals(0))
            {
                GridBatchSoilSource.Clear();
                this.BatchDefaultCounty = "";
                theCounties = SnapPlus.GetLookup.Data.fillCountyNamesList();
                SetBatchLabel("0 soils");
            }

                BindBatchGrid();
            DisplayNumberOfSoils();
        }

        private void buttonClearBatchStatus_Click(object sender, EventArgs e)
        {
            this.SetBatchStatus("", false);
        }

        private void buttonImport_Click(object sender, EventArgs e)
        {
            ImportCropsAndRotations(true);
        }

        /// <summary>
        /// Opens a file picker in the results folder with the most recently written CSV
        /// preselected. The chosen file is passed to Process.Start, which opens it with the program
        /// associated with its type.
        /// </summary>
        private void mergedToolStripMenuItem_Click(object sender, EventArgs e)
        {
            OpenFileDialog openFileDialog1 = new OpenFileDialog();
            openFileDialog1.InitialDirectory = BatchResults;

            DirectoryInfo dirInfo = new DirectoryInfo(BatchResults);
            FileInfo recentCSV = (from f in dirInfo.GetFiles("*.csv") orderby f.LastWriteTime descending select f).FirstOrDefault();

            if (recentCSV != null)
            {
                openFileDialog1.FileName = recentCSV.ToString();
            }
            if (openFileDialog1.ShowDialog() == DialogResult.OK) Process.Start(openFileDialog1.FileName);
        }

        private void BatchMenuImportBatch_Click(object sender, EventArgs e)
        {
            ImportBatchSoils();
        }

        private void BatchMenuDefaultSoils_Click(object sender, EventArgs e)
        {
            LoadDefaultSoils();
        }

        private void BatchMenuExportSoils(object sender, EventArgs e)
        {
            ExportBatchSoils();
        }

        private void BatchMenuNutrients_Click(object sender, EventArgs e)
        {
            SelectNutrientSpec();
        }

        private void BatchMenuRotations_Click(object sender, EventArgs e)
        {
            SelectRotations();
        }

        private void BatchMenuViewSyslog(object sender, EventArgs e)
        {
            ViewSyslog();
        }

        /// <summary>
        /// Sets the form's cancel flag, detaches the worker's DoWork handler and asks the worker to
        /// cancel. Any exception is ignored, and the cursor is reset in every case.
        /// </summary>
        private void BatchMenuCancel_Click(object sender, EventArgs e)
        {
            CancelAsync = true;
            try
            {
                backgroundWorker1.DoWork -= BackgroundWorker1_DoWork;
                backgroundWorker1.CancelAsync();
            }
            catch (Exception) { }
            finally { SetCursor(Cursors.Default); }
        }

        private void BatchMenuViewHelp_Click(object sender, EventArgs e)
        {
            ViewBatchHelp();
        }

        /// <summary>
        /// The two preset menu items each set three fixed initial P values, and any other sender
        /// opens the entry dialog. The status line reads indexes 0 to 2, so the list must hold at
        /// least three values. If the dialog is cancelled, the previous values are reported again.
        /// </summary>
        private void BatchMenuSetupInitialP_Click(object sender, EventArgs e)
        {
            if (sender == BatchMenuInitialP1)
            {
                BatchInitialPValues = new List<double>() { 25.0, 100.0, 175.0 };
            }
            else if (sender == BatchMenuInitialP2)
            {
                BatchInitialPValues = new List<double>() { 62.0, 137.0, 250.0 };
            }
            else
            {
                DialogInitialP dialog = new DialogInitialP();
                DialogResult Result = dialog.ShowDialog();
                if (Result == DialogResult.OK)
                {
                    BatchInitialPValues = dialog.GetResults();
                }
            }
            string status = "Initial P  " + BatchInitialPValues[0].ToString() + "-" + BatchInitialPValues[1].ToString() + "-" + BatchInitialPValues[2].ToString() + CRLF;
            SetBatchStatus(status, true);
        }

        private void RunBatch()
        {
            erosionRunType = ErosionModelRunType.Normal;
            SetupBackGround();
        }

        /// <summary>
        /// Builds the footer label and tooltip from the list. Rows are keyed by county, symbol and
        /// series, and every repeat after the first counts as a duplicate, so a key seen three
        /// times adds 2. The tooltip is cleared first so a stale duplicate list does not remain.
        /// </summary>
        private void DisplayNumberOfSoils()
        {
            toolTip1.SetToolTip(this.panelBatchFooter, "");

            List<string> mapsymb = new List<string>();
            List<string> duplicates = new List<string>();
            foreach (TBatchSoilSource source in GridBatchSoilSource)
            {
                string name = source.County + ", " + source.MapSymbol + ", " + source.SoilSeries;
                if (mapsymb.FindIndex(s => s.Equals(name)) < 0)
                    mapsymb.Add(name);
                else
                    duplicates.Add(name);
            }
            string tooltip = GridBatchSoilSource.Count.ToString() + " soils";

            if (duplicates.Count > 0)
            {
                tooltip += ", with " + duplicates.Count.ToString() + " duplicates.";
                // Turns the plural wording into the singular when there is exactly one duplicate.
                if (duplicates.Count == 1)
                    tooltip = tooltip.Replace("duplicates", "duplicate");

                string duplicateList = "Duplicates: ";
                foreach (string s in duplicates)
                {
                    duplicateList += s + ";  ";
                }
                toolTip1.SetToolTip(this.panelBatchFooter, duplicateList.Trim());

            }

            SetBatchLabel(tooltip);
        }

        /// <summary>
        /// Exports the grid to an xlsx file whose default name is built from BatchExportCounty. For
        /// TMDL runs the hidden columns are shown during the save and hidden again afterwards.
        /// </summary>
        private void ExportBatchSoils()
        {
            SaveFileDialog saveFileDialog = new SaveFileDialog();

            saveFileDialog.InitialDirectory = BatchInputs;
            saveFileDialog.FileName = "All " + BatchExportCounty + ".xlsx";
            saveFileDialog.Filter = "Excel Files(*.xlsx)| *.xlsx";


            DialogResult MyDialogResult = saveFileDialog.ShowDialog(this);
            if (MyDialogResult != DialogResult.OK)
                return;
            SetBatchGridColumnVisible(true);
            SnapPlus.Utility.SaveExcel.SaveGridToExcel(dataGridViewBatch, saveFileDialog.FileName, true);
            SetBatchGridColumnVisible(false);
        }

        /// <summary>
        /// Each display line is a manure percent and a synthetic percent. Choices are mapped back
        /// by their trimmed text. "0% … 0%" that does not end in "100%" gives (0,0), and "0% …
        /// 100%" gives (0,1). The other lines match by their leading percent, and "150%" does not
        /// start with "50%". Specs are added in this fixed order, whatever the selection order.
        /// </summary>
        private void SelectNutrientSpec()
        {
            List<string> specs = new List<string>();
            specs.Add("     0%            0%           ");
            specs.Add("     0%          100%           ");
            specs.Add("    25%           50%           ");
            specs.Add("    50%            0%           ");
            specs.Add("   100%            0%           ");
            specs.Add("   150%            0%           ");
            specs.Add("   200%            0%           ");

            DialogComboBox dialog = new DialogComboBox("P Specifications", "  Manure      Synthetic", specs);
            dialog.SetTopCaption("Select the specifications for the run");
            if (dialog.ShowDialog(this) == DialogResult.OK)
            {
                List<string> results = dialog.GetResults();
                if (results.Count > 0)
                {
                    // Existing specs are replaced only when something was selected. The status
                    // listing below always prints the current specs, multiplying the fractions by
                    // 100, so 0.25 prints as 25.
                    BatchNutPSpecs.Clear();
                    if (results.FindIndex(n => n.Trim().StartsWith("0%") && n.Trim().EndsWith("0%") && !n.Trim().EndsWith("100%")) >= 0)
                    {
                        NutrientP_Spec ns = new NutrientP_Spec(0, 0);
                        BatchNutPSpecs.Add(ns);
                    }
                    if (results.FindIndex(n => n.Trim().StartsWith("0%") && n.Trim().EndsWith("100%")) >= 0)
                    {
                        NutrientP_Spec ns = new NutrientP_Spec(0, 1);
                        BatchNutPSpecs.Add(ns);
                    }
                    if (results.FindIndex(n => n.Trim().StartsWith("25%")) >= 0)
                    {
                        NutrientP_Spec ns = new NutrientP_Spec(.25f, .5f);
                        BatchNutPSpecs.Add(ns);
                    }
                    if (results.FindIndex(n => n.Trim().StartsWith("50%")) >= 0)
                    {
                        NutrientP_Spec ns = new NutrientP_Spec(.5f, 0);
                        BatchNutPSpecs.Add(ns);
                    }
                    if (results.FindIndex(n => n.Trim().StartsWith("100%")) >= 0)
                    {
                        NutrientP_Spec ns = new NutrientP_Spec(1, 0);
                        BatchNutPSpecs.Add(ns);
                    }
                    if (results.FindIndex(n => n.Trim().StartsWith("150%")) >= 0)
                    {
                        NutrientP_Spec ns = new NutrientP_Spec(1.5f, 0);
                        BatchNutPSpecs.Add(ns);
                    }
                    if (results.FindIndex(n => n.Trim().StartsWith("200%")) >= 0)
                    {
                        NutrientP_Spec ns = new NutrientP_Spec(2, 0);
                        BatchNutPSpecs.Add(ns);
                    }
                }
            }

            SetBatchStatus("\r\nManure Fertilizer balance:\r\n", true);
            foreach (NutrientP_Spec spec in BatchNutPSpecs)
            {
                SetBatchStatus("  Manure " + (spec.percManure * 100f).ToString() + "%      Synthetic " + (spec.percSynthetic * 100f).ToString() + "%\r\n", true);
            }
        }

        /// <summary>
        /// Offers every rotation name from BatchRotationSource. The dialog height becomes twice its
        /// height less 30, so 230 becomes 400. The current choices are preselected only when they
        /// are a proper subset of all rotations.
        /// </summary>
        private void SelectRotations()
        {
            List<string> ROTATIONlist = new List<string>();
            foreach (TBatchRotationSource r in BatchRotationSource)
            {
                ROTATIONlist.Add(r.RotationName);
            }

            DialogComboBox dialog = new DialogComboBox("Batch Rotations", "Select the rotations for the batch run.", ROTATIONlist);
            dialog.Height = (dialog.Height - 30) * 2;

            if (SelectedRotations.Count < BatchRotationSource.Count)
            {
                List<string> currentSelections = new List<string>();
                foreach (BatchRotation r in SelectedRotations)
                {
                    currentSelections.Add(r.RotationName);
                }
                dialog.SetSelectedItems(currentSelections);
            }

            if (dialog.ShowDialog(this) == DialogResult.OK)
            {
                List<string> results = dialog.GetResults();

                SetBatchStatus("\r\nRotations:\r\n", true);

                // Both selection lists are rebuilt from scratch on OK. Each BatchRotation gets the
                // count after its definition is added, so the numbering starts at 1 and follows
                // selection order.
                mCropRotationDef.Clear();
                SelectedRotations.Clear();
                foreach (string name in results)
                {
                    TBatchRotationSource cr = BatchRotationSource.Find(r => r.RotationName.Equals(name));
                    if (cr != null)
                    {
                        SetBatchStatus("  " + cr?.ToString() + CRLF, true);
                        mCropRotationDef.Add(cr);
                        
                        BatchRotation newbr = new BatchRotation(mCropRotationDef.Count, cr.RotationName, cr.RotationAbbr);
                        SelectedRotations.Add(newbr);
                    }

                    else
                        SetBatchStatus("  Error: " + cr?.ToString() + CRLF, true);
                }

                FieldCount.Text = mCropRotationDef.Count.ToString();
                FieldCount.Refresh();
            }
        }

        /// <summary>
        /// A failure to open the help file is logged to the system log instead of being shown to
        /// the user.
        /// </summary>
        private void ViewBatchHelp()
        {
            try { System.Diagnostics.Process.Start(this.BatchHelpFile); }
            catch (Exception ex) { SnapPlus.Logging.Syslog.Log.WriteEntry(ex.Message, "View Batch Help", SnapPlus.Logging.Syslog.Log.Error); }
        }

        /// <summary>
        /// Looks for ViewLog.exe under the program path. An empty result means it was not found,
        /// and the user is told. A failure to start it is only logged.
        /// </summary>
        private void ViewSyslog()
        {
            SearchPath path = new SearchPath(Paths.ProgramPath);
            string app = path.GetFilePath("ViewLog.exe");
            if (app != "")
            {
                try
                {
                    Process.Start(app);
                }
                catch (System.Exception ex)
                {
                    string log = "Can't run ViewLog.exe.  " + ex.Message;
                    SnapPlus.Logging.Syslog.Log.WriteEntry(log, SnapPlus.Logging.Syslog.Log.Error);
                }
            }
            else
            {
                string caption = "View system log";
                string message = "Log viewer not installed: " + app;
                MessageBox.Show(this, message, caption);
            }
        }

        private void InitializeBatchGrid()
        {
            GridColors.SetGridColors(this.dataGridViewBatch);
            setBatchColumns(this.dataGridViewBatch);
        }

        /// <summary>
        /// Sets the value types of the numeric columns (slopes, initial P and OM) so they edit and
        /// sort as numbers. Format "###0.##" shows at most two decimals with no grouping, so
        /// 1234.567 displays as 1234.57. Only the notes column cannot be sorted.
        /// </summary>
        private void setBatchColumns(DataGridView control)
        {
            for (int i = 0; i < control.ColumnCount; i++)
            {
                if (i.Equals(BatchSlopeLength.Index) || i.Equals(BatchSlopeMin.Index) || i.Equals(BatchSlope.Index) || i.Equals(BatchSlopeMax.Index) || i.Equals(BatchInitialP.Index)
                    || i.Equals(BatchOM.Index))
                {

                    control.Columns[i].ValueType = typeof(double);
                    control.Columns[i].DefaultCellStyle.Format = "###0.##";
                }
                else
                {
                    control.Columns[i].ValueType = typeof(string);
                }
                if (i == BatchNotes.Index)
                    control.Columns[i].SortMode = DataGridViewColumnSortMode.NotSortable;
                else
                    control.Columns[i].SortMode = DataGridViewColumnSortMode.Automatic;
            }
        }
    }
}

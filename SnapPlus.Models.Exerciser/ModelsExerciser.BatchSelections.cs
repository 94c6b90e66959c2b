/*
 * Supports the batch-processing side of the exerciser form: sorting grid columns, importing GDB
 * soil records into GDBSoils, and the TMDL batch workflow. For a TMDL run, RunBatchProcess first
 * rebuilds the selection summary, which refreshes SeasonsAbbr and IncorpAbbr. It then runs the
 * validate helpers, whose newline-prefixed messages are joined, shown if present, and used to set
 * TmdlDataValid; settings are saved to the runtime folder before RunBatch starts. Menu handlers
 * save, restore and purge settings, rebuilding GridBatchSoilSource and mCropRotationDef from the
 * grid and the restored rotations. The manure scenario radio buttons decide which rate, spread and
 * season controls are enabled, titled and checked.
 */
#define COMPILING
#define FOCUS
#define TMDLEXPORT

#region using statements

using System;

using SnapPlus.Logging;
using System.IO;
using System.Data.Odbc;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Diagnostics;
using System.Reflection;
using System.ComponentModel;

using SnapPlus.Models.Exerciser.BatchProcesssing;
using static SnapPlus.Logging.Syslog;
using SnapPlus.Models.DisplayResults;


using SnapPlus.Abstract;
#endregion

namespace SnapPlus.Models.Exerciser
{
    public partial class ModelsExerciser : System.Windows.Forms.Form
    {
        /// <summary>
        /// Sorts a grid by one column and toggles the direction on each call, remembering the last
        /// direction in the column's Tag. The Tag must hold a SortOrder or null for the toggle to
        /// work.
        /// </summary>
        private void SortColumn(DataGridView control, int columnIndex)
        {
            // Validate sort column
            if (control.Rows.Count <= 1) return;
            // With zero or one row there is nothing to reorder, so the method returns before
            // touching the column. A negative index comes from header areas that are not a column.
            int sortColumnIndex = columnIndex;
            if (sortColumnIndex < 0) return;
            String columnName = control.Columns[sortColumnIndex].HeaderText;
            // Columns marked NotSortable get a message naming the header text instead of a sort.
            if (control.Columns[sortColumnIndex].SortMode.Equals(DataGridViewColumnSortMode.NotSortable))
            {
                MessageBox.Show(columnName + " is not a sortable column");
                return;
            } //if(control.Columns[sortColumnIndex].SortMode.Equals(System.Windows.Forms.DataGridViewColumnSortMode.NotSortable))

            //Do actual sorting
            // determine sort order
            try
            {
                // Only Automatic columns are sorted. Any other mode leaves sortOrder as None, and
                // None is then written back to the Tag below.
                SortOrder sortOrder = SortOrder.None;
                if (control.Columns[sortColumnIndex].SortMode == DataGridViewColumnSortMode.Automatic)
                {
                    // The stored Tag is read as the previous direction: null or anything other
                    // than Ascending counts as Descending.
                    if (control.Columns[sortColumnIndex].Tag == null) sortOrder = SortOrder.Descending;
                    else if (control.Columns[sortColumnIndex].Tag.Equals(SortOrder.Ascending)) sortOrder = SortOrder.Ascending;
                    else sortOrder = SortOrder.Descending;

                    // sortColumnIndex is copied from columnIndex, so this branch runs on every
                    // call and flips the stored direction. On a first click the Tag is null, so
                    // Descending flips to Ascending; the next click flips it back to Descending.
                    if (columnIndex == sortColumnIndex)
                    {
                        if (sortOrder == SortOrder.Ascending) sortOrder = SortOrder.Descending;
                        else sortOrder = SortOrder.Ascending;
                    } //if(columnIndex==sortColumnIndex)

                    switch (sortOrder)
                    {
                        case SortOrder.Ascending:
                            // Sorts through the DataGridView itself and sets the header glyph to
                            // match, so the arrow shown agrees with the row order.
                            control.Sort(control.Columns[sortColumnIndex],
                                System.ComponentModel.ListSortDirection.Ascending);
                            control.Columns[columnIndex].HeaderCell.SortGlyphDirection = SortOrder.Ascending;
                            break;
                        case SortOrder.Descending:
                            control.Sort(control.Columns[sortColumnIndex],
                                System.ComponentModel.ListSortDirection.Descending);
                            control.Columns[columnIndex].HeaderCell.SortGlyphDirection = SortOrder.Descending;
                            break;
                        case SortOrder.None:
                            break;
                    } //switch(sortOrder)

                } //if(control.SortMode.Equals(DataGridViewColumnSortMode.Automatic))
                // Stores the direction just applied so the next call can flip it.
                control.Columns[sortColumnIndex].Tag = sortOrder;
            }
            catch (Exception ex)
            {
                // Errors are logged with the control name joined to this suffix as the source,
                // rather than being shown to the user.
                string theMethodName = "_ColumnHeaderMouseClick";
                SnapPlus.Logging.Syslog.Log.WriteEntry(ex.Message, control.Name + theMethodName,
                    SnapPlus.Logging.Syslog.Log.Error);
            } //catch(Exception ex)
        } //SortColumn


        /// <summary>
        /// Fills GDBSoils from a batch file, one TSoils per usable row. Column 0 holds the path,
        /// column 1 the name, and column 2 an XML-like text block from which the filename,
        /// component key and organic matter value are cut.
        /// </summary>
        void GetGDBSoils(string filename)
        {
            // A missing file leaves GDBSoils untouched, because the Clear below is never reached.
            if (!File.Exists(filename)) return;
            int rowHeadersMissing;
            // The expected header count for the "GDB Soils" layout decides how GetBatchDataTable
            // reads the file. The table's own header count is then compared with it before any row
            // is used.
            string columnHeaders = getFileHeaders("GDB Soils", out rowHeadersMissing);
            System.Data.DataTable dtableSoils = GetBatchDataTable(filename, rowHeadersMissing);

            int headersMissing;
            string fileHeaders = getFileHeaders(dtableSoils, out headersMissing);
            int i = 0;
            int col = 0;
            int colPath = 1;
            int colData = 2;
            string temp = "";
            string OM = "ORGANIC_MATTER</Name><Data>";
            // Any earlier import is discarded, so the list holds only the rows from this file.
            GDBSoils.Clear();

            bool checkAll = false;
            string OM2 = "NASIS_OM_REP_HOR_1</Name><Data>";

            int mismatches = 0;
            // Rows are read only when the table has at least as many headers as the layout
            // expects. Otherwise GDBSoils stays empty.
            if (headersMissing >= rowHeadersMissing)
            {
                foreach (System.Data.DataRow row in dtableSoils.Rows)
                {
                    try
                    {
                        object o = row[col];
                        if (o != null)
                        {
                            string o1 = o.ToString();
                            // Header-like rows, where the first cell starts with "path" or equals
                            // "soils" in any letter case, are skipped.
                            if (o1.StartsWith("path"))
                            {
                                continue;
                            } //if(o1.StartsWith("path"))
                            if (o1.Equals("soils", StringComparison.OrdinalIgnoreCase))
                            {
                                continue;
                            } //if(o1.Equals("soils", StringComparison.OrdinalIgnoreCase))
                        } //if(o!=null)
                        if (o == null)
                        {
                            continue;
                        } //if(o==null)
                        else
                        {
                            // i counts rows that reach this point, including ones skipped later.
                            // It is used only to number the error message.
                            i++;
                            temp = o.ToString();
                            if (string.IsNullOrWhiteSpace(temp))
                            {
                                continue;
                            } //if(string.IsNullOrWhiteSpace(temp))
                            TSoils ts = new TSoils();
                            // Shortens the path. For example "soils\SSURGO\Dane County,
                            // Wisconsin\X" becomes "Dane,X".
                            ts.path = temp.Replace("soils\\SSURGO\\", "").Replace(" County, Wisconsin\\", ",");
                            o = row[colPath];
                            if (o == null)
                            {
                                continue;
                            } //if(o==null)
                            else
                            {
                                temp = o.ToString();
                                if (string.IsNullOrWhiteSpace(temp))
                                {
                                    continue;
                                } //if(string.IsNullOrWhiteSpace(temp))
                                ts.name = temp;
                                o = row[colData];
                                if (o == null)
                                {
                                    continue;
                                } //if(o==null)
                                else
                                {
                                    temp = o.ToString();
                                    if (string.IsNullOrWhiteSpace(temp))
                                    {
                                        continue;
                                    } //if(string.IsNullOrWhiteSpace(temp))
                                    // The data cell is plain text holding tags; every value below
                                    // is found by IndexOf and cut by Substring, so the exact tag
                                    // spelling matters.
                                    string X = temp;
                                    int nOM = X.IndexOf(OM);
                                    // A return here ends the whole import, not just this row, so
                                    // GDBSoils keeps only the soils added before this one.
                                    if (nOM < SELECTED_ACRES_SPREADABLE) return;
                                    int ilast = X.IndexOf("</Filename>");
                                    // The filename is all the text before the first "</Filename>"
                                    // tag.
                                    ts.filename = X.Substring(0, ilast);

                                    string keyMembers = "<Name>NASIS_COMPONENT_KEY</Name><Data>";
                                    int ni = X.IndexOf(keyMembers);
                                    if (ni > 0)
                                    {
                                        // Takes a window of the tag length (38 characters) plus 17
                                        // starting at the key tag. The key value and "</Data>"
                                        // must fit in those 17 characters for the closing tag to
                                        // be found. The stored key keeps the opening tags and ends
                                        // just after "</Data>" (ilast + 7).
                                        keyMembers = X.Substring(ni, keyMembers.Length + 17);
                                        ilast = keyMembers.IndexOf("</Data>");
                                        ts.componentKey = keyMembers.Substring(0, ilast + 7);
                                    }
                                    else
                                    {
                                        // A missing key only warns; the soil is still added, with
                                        // no componentKey set.
                                        MessageBox.Show("Component Key not found: " + ts.name);
                                    } //if(ni>0)

                                    int nOM2 = X.IndexOf(OM2);
                                    string X2 = X.Substring(nOM2, OM2.Length + SELECTED_ACRES_SPREADABLE);

                                    // Keeps the OM tag plus a fixed number of following
                                    // characters; that slice is stored as ts.data before being
                                    // stripped.
                                    X = X.Substring(nOM, OM.Length + SELECTED_ACRES_SPREADABLE);

                                    ts.data = X;
                                    // Strips the tag and then every character of "</Data>" and
                                    // "Unit", leaving only the number. For example
                                    // "ORGANIC_MATTER</Name><Data>2.5</Data>" becomes "2.5". If
                                    // parsing fails, ts.OM keeps its default.
                                    X = X.Replace(OM, "");
                                    X = X.Replace("<", "");
                                    X = X.Replace(">", "");
                                    X = X.Replace("/", "");
                                    X = X.Replace("D", "");
                                    X = X.Replace("a", "");
                                    X = X.Replace("t", "");
                                    X = X.Replace("U", "");
                                    X = X.Replace("n", "");
                                    X = X.Replace("i", "");
                                    double omValue = 0;
                                    if (Double.TryParse(X, out omValue)) ts.OM = omValue;
                                    // The soil is added whether or not the OM parse succeeded.
                                    GDBSoils.Add(ts);
                                    if (checkAll)
                                    {
                                        X2 = X2.Replace(OM2, "");
                                        X2 = X2.Replace("<", "");
                                        X2 = X2.Replace(">", "");
                                        X2 = X2.Replace("/", "");
                                        X2 = X2.Replace("D", "");
                                        X2 = X2.Replace("a", "");
                                        X2 = X2.Replace("t", "");
                                        X2 = X2.Replace("U", "");
                                        X2 = X2.Replace("n", "");
                                        X2 = X2.Replace("i", "");
                                        if (Double.TryParse(X2, out omValue))
                                        {
                                            if (!ts.OM.Equals(omValue))
                                            {
                                                mismatches++;
                                            } //if(!ts.OM.Equals(omValue))
                                        } //if(Double.TryParse(X2, out omValue))
                                    } //if(checkAll)
                                } //if(o==null) //O[colData]
                            } //if(o==null) //O[colPath]
                        } //if(o==null) //O[col]
                    } //try
                    catch (Exception ex)
                    {
                        // An exception affects only the current row: the message names the row
                        // count and the loop goes on with the next row.
                        MessageBox.Show(ex.Message, "Error:: Importing GDB soils (" + i.ToString() + ")");
                    } //catch(Exception ex)
                } //foreach(DataRow row in dtableSoils.Rows)
            } //if(headersMissing>=rowHeadersMissing)

            if (mismatches > 0)
            {
                MessageBox.Show(mismatches.ToString() +
                                " soils where there is an OM mismatch for the NASIS_OM_REP_HOR_1 and ORGANIC_MATER_OM values.");
            } //if(mismatches>0)

        } //GetGDBSoils

        /// <summary>
        /// Starts a batch run. A TMDL run first rebuilds the summary and validates, then saves
        /// settings and asks for confirmation. A non-TMDL run goes straight to the soil check.
        /// </summary>
        void RunBatchProcess(object sender, EventArgs e)
        {
            if (isTmdlRun)
            {
                // Rebuilding the summary refreshes SeasonsAbbr, which validateSeasonSelections
                // reads. When sender is the run menu item, the summary skips its own validation
                // and the explicit call below does it, so only one warning is shown.
                BatchMenuSeeSelection_Click(sender, e);
                validateSelections();
            } //if(isTmdlRun)
            else TmdlDataValid = true;

            if (TmdlDataValid)
            {
                DialogResult validSelections;
                if (isTmdlRun)
                {
                    // Settings are saved before the user confirms, so they are written even if the
                    // run is cancelled.
                    SaveRunSettings();
                    MainTab.SelectedTab = tabPageBatch;
                    validSelections =
                        MessageBox.Show("Continue to Run?", "Review selections on left", MessageBoxButtons.OKCancel,
                            MessageBoxIcon.Question);
                } //if(isTmdlRun)
                else validSelections = DialogResult.OK;

                if (validSelections == DialogResult.OK)
                {
                    // RunBatch runs only when VerifyBatchSoils returns true. Every path, cancelled
                    // or not, ends by restoring the default cursor.
                    if (VerifyBatchSoils())
                    {
                        RunBatch();
                        SetCursor(Cursors.Hand);
                    } //if(VerifyBatchSoils())
                } //if(validSelections==DialogResult.OK)
            } //if(TmdlDataValid)

            SetCursor(Cursors.Default);
        } //RunBatchProcess


        /// <summary>
        /// Rewrites a map symbol that ends in "E+04". For example "1.2E+04" becomes "1.2E2" and
        /// then "12E2" once the dot is removed. Any other symbol is returned unchanged.
        /// </summary>
        private string getMapSymbol(string inSymbol)
        {
            string temp = "E+04";
            if (!inSymbol.EndsWith(temp)) return inSymbol;

            string outSymbol = inSymbol.Replace(temp, "E2").Replace(".", "");
            return outSymbol;
        } //getMapSymbol

        private void RedirectBatchFiles(BatchInputFiles tmdlFiles)
        {
            // Prefixes the run name with "TMDL-" on each call, so calling twice gives
            // "TMDL-TMDL-…". It then points every batch path field at its TMDL counterpart.
            BatchRunName = "TMDL-" + BatchRunName;
            BatchFolder = tmdlFiles.TmdlFolder;
            BatchRuntime = tmdlFiles.TmdlRuntime;
            BatchInputs = tmdlFiles.TmdlInputs;
            BatchOutputs = tmdlFiles.TmdlOutputs;
            BatchResults = tmdlFiles.TmdlResults;
            BatchGDBPath = tmdlFiles.TmdlGDBPath;
            BatchGDBFileOrig = tmdlFiles.TmdlGDBFileOrig;
            BatchGDBFile = tmdlFiles.TmdlGDBFile;

            BatchGDBSoilsFile = tmdlFiles.TmdlGDBSoilsFile;
            BatchTemplateDBFile = tmdlFiles.TmdlBaseDBFile;

            BatchHelpFile = tmdlFiles.TmdlHelpFile;
            BatchLookupFile = tmdlFiles.TmdlLookupFile;
            BatchCropDefsFile = tmdlFiles.TmdlCropDefsFile;
            BatchRotDefsFile = tmdlFiles.TmdlRotDefsFile;
            BatchSoilDefsFile = tmdlFiles.TmdlSoilDefsFile;

            // Hides menu items that TMDL runs do not use. The first item of each rate list and of
            // the season list is checked as the starting selection.
            BatchMenuManureSynthetic.Visible = false;
            BatchMenuSelectInitialP.Visible = false;
            toolStripMenuItem6.Visible = false;
            toolStripMenuItem8.Visible = false;
            checkedListBoxRatesLiq.SetItemChecked(0, true);
            checkedListBoxRatesSolid.SetItemChecked(0, true);
            checkedListBoxSeasons.SetItemChecked(0, true);
        } //RedirectBatchFiles


        /// <summary>
        /// Collects the current TMDL selections as lines of text through TmdlFiles. A non-TMDL run
        /// gets an empty list.
        /// </summary>
        List<string> GetBatchSettings()
        {
            //Save settings used for Batch Process if TMDL Run
            List<string> selections = new List<string>();
            if (isTmdlRun)
            {
                // A blank farm name keeps the previous BatchRuntimeFarm rather than saving an
                // empty name.
                if (!string.IsNullOrWhiteSpace(FarmName.Text))
                {
                    BatchRuntimeFarm = FarmName.Text;
                } //if(!string.IsNullOrWhiteSpace(FarmName.Text))
                selections = TmdlFiles.SaveBatchSettings(BatchRuntimeFarm, dataGridViewBatch, SelectedRotations,
                    groupBoxContour, groupBoxSoilTestP, groupBoxManureSources, groupBoxSpreadLiquid, groupBoxSpreadSolid,
                    groupBoxSpreadFert, checkedListBoxRatesLiq, checkedListBoxRatesSolid, checkedListBoxSeasons);
            } //if(TMDL_RUN)
            return selections;

        } //GetBatchSettings


        void SaveRunSettings()
        {
            if (isTmdlRun)
            {
                List<string> batchSettings = GetBatchSettings();
                if (batchSettings.Count > 0)
                {
                    // The name is appended to BatchRuntime directly, so BatchRuntime must end with
                    // a path separator for the file to land inside that folder. Nothing is written
                    // when there are no settings.
                    string saveFile = BatchRuntime + "0.LastRunSettings.txt";
                    TmdlFiles.SaveToFile(saveFile, batchSettings);
                } //if(batchSettings.Count>0)
            } //if(TMDL_RUN)
        } //SaveRunSettings


        /// <summary>
        /// Rewrites the loaded-details label with a new soil count, keeping the crop and rotation
        /// counts already shown.
        /// </summary>
        private void UpdateLoadedDetails(int soilsCount)
        {
            //rotations
            List<string> dParts = new List<string>();
            // Pulls every whole-number word out of the label. "Loaded 120 soils, 15 crops and 30
            // rotations." yields 120, 15 and 30; words such as "soils," are not numbers and are
            // dropped.
            string[] loadedBatchParts = this.labelBatch.Text.Split(' ');
            foreach (string value in loadedBatchParts)
            {
                int test;
                if (int.TryParse(value, out test)) dParts.Add(value);
            }
            // The label changes only when exactly three numbers were found. With soilsCount 80 the
            // example becomes "Loaded 80 soils, 15 crops and 30 rotations. ". Any other count
            // leaves the label as it is.
            if (dParts.Count == 3)
            {
                string s = "Loaded " + soilsCount.ToString() + " soils, " + dParts[1] + " crops and " + dParts[2] +
                           " rotations. ";
                InitialLoadStatus = s;
                this.labelBatch.Text = s;
                this.labelBatch.Refresh();
            }
        } //UpdateLoadedDetails


        /// <summary>
        /// Lets the user pick one county from the lookup list and loads all of that county's soils.
        /// Cancelling the dialog leaves BatchExportCounty unchanged.
        /// </summary>
        private void BatchMenuSoilsCounty_Click(object sender, EventArgs e)
        {
            List<string> countyNames = GetLookup.Data.fillCountyNamesList();
            DialogComboBox dCountyName = new DialogComboBox("Wisconsin Counties",
                "Select one county for batch processing", countyNames);
            dCountyName.SetSelectionModeSingle();
            dCountyName.ResetWidth(600);
            if (dCountyName.ShowDialog() == DialogResult.OK)
            {
                BatchExportCounty = dCountyName.GetResult();
                GetAllSoilsInCounty(BatchExportCounty);
            } //if(dCounty.ShowDialog()==System.Windows.Forms.DialogResult.OK)
        } //BatchMenuSoilsCounty_Click

        /// <summary>
        /// Each validate helper returns an empty string when its group is complete, or one or more
        /// messages, each starting with "\r\n", so callers can join them.
        /// </summary>
        private string validateSoilSelections()
        {
            string sm = "";
            if (GridBatchSoilSource.Count < 1) sm += "\r\nMissing soils.";
            return sm;
        }

        private string validateRotationSelections()
        {
            string sm = "";
            if (SelectedRotations.Count < 1) sm += "\r\nNo rotations selected.";
            return sm;
        }

        private string validateSeasonSelections()
        {
            string sm = "";
            // Seasons are checked only when manure is applied, and only when TmdlUtilities reports
            // no selected items in groupBoxRatesLiquid itself.
            if (!rbNoManure.Checked)
            {
                List<string> selectedSeasons = TmdlUtilities.GetSelectedItems(groupBoxRatesLiquid);

                int cCount = selectedSeasons.Count;
                if (cCount <= 0)
                {
                    if (groupBoxRatesLiquid.Enabled)
                    {
                        selectedSeasons = TmdlUtilities.GetSelectedItems(checkedListBoxRatesLiq);
                        // A rate list whose only checked item is "0" means no application, so no
                        // seasons are needed. Any other checked rate needs SeasonsAbbr to be set
                        // and not "na".
                        if (selectedSeasons.Count == 1 && selectedSeasons[0].Equals("0"))
                        {
                        }
                        else if (selectedSeasons.Count > 0)
                        {
                            if (string.IsNullOrWhiteSpace(SeasonsAbbr) || SeasonsAbbr.Equals("na"))
                                sm += "\r\nMissing liquid app. seasons.";
                        } //if(selectedSeasons[0].Equals("0"))
                    } //if(groupBoxRatesLiquid.Enabled)

                    if (groupBoxRatesSolid.Enabled)
                    {
                        selectedSeasons = TmdlUtilities.GetSelectedItems(checkedListBoxRatesSolid);
                        if (selectedSeasons.Count == 1 && selectedSeasons[0].Equals("0"))
                        {
                        }
                        else if (selectedSeasons.Count > 0)
                        {
                            if (string.IsNullOrWhiteSpace(SeasonsAbbr) || SeasonsAbbr.Equals("na"))
                                sm += "\r\nMissing solid app. seasons.";
                        } //if(selectedSeasons[0].Equals("0"))
                    } //if(groupBoxRatesSolid.Enabled)
                    // With both manure types, separate liquid and solid messages are replaced by
                    // one general message.
                    if (rbManureBoth.Checked && !string.IsNullOrWhiteSpace(sm))
                    {
                        sm = "\r\nMissing application seasons.";
                    } //if(!string.IsNullOrWhiteSpace(sm))
                } //if(cCount<=0)
            } //if(rbNoManure.Checked)
            return sm;
        } //validateSeasonSelections

        /// <summary>
        /// Requires a spread method and at least one rate for liquid manure when the liquid rates
        /// group is enabled. A lone "0" rate skips the check.
        /// </summary>
        private string validateManureLiquidSelections()
        {
            string sm = "";
            if (groupBoxRatesLiquid.Enabled)
            {
                List<string> selectedSpread = TmdlUtilities.GetSelectedItems(groupBoxSpreadLiquid);
                List<string> selectedRates = TmdlUtilities.GetSelectedItems(checkedListBoxRatesLiq);
                bool unselectedRates = (selectedRates.Count == 1 && selectedRates[0].Equals("0"));
                if (!unselectedRates)
                {
                    if (rbBoth.Checked || rbManureLiquid.Checked)
                    {
                        if (!(selectedSpread.Count > 0)) sm += "\r\nMissing liquid spread method.";
                        if (!(selectedRates.Count > 0)) sm += "\r\nMissing liquid rates.";
                    } //if(rbBoth.Checked || rbManureLiquid.Checked)
                } //if(!unselectedRates)
            } //if(groupBoxRatesLiquid.Enabled)
            return sm;
        } //validateManureLiquidSelections

        private string validateManureSolidSelections()
        {
            string sm = "";
            if (groupBoxRatesSolid.Enabled)
            {
                List<string> selectedSpread = TmdlUtilities.GetSelectedItems(groupBoxSpreadSolid);
                List<string> selectedRates = TmdlUtilities.GetSelectedItems(checkedListBoxRatesSolid);
                bool unselectedRates = selectedRates.Count == 1 && selectedRates[0].Equals("0");
                if (!unselectedRates)
                {
                    // This check also applies whenever rbManureLiquid is not checked, not only
                    // when solid manure is chosen.
                    if (rbBoth.Checked || !rbManureLiquid.Checked)
                    {
                        if (!(selectedSpread.Count > 0)) sm += "\r\nMissing solid spread method.";
                        if (!(selectedRates.Count > 0)) sm += "\r\nMissing solid rates.";
                        if (rbManureGrazing.Checked)
                        {
                            // Grazing reuses the solid controls, so the messages are reworded; for
                            // example "Missing solid rates." becomes "Missing grazing rates.".
                            sm = sm.Replace("solid", "grazing");
                        } //if(rbManureGrazing.Checked)
                    } //if(rbBoth.Checked || !rbManureLiquid.Checked)
                } //if(!unselectedRates)
            } //if(groupBoxRatesSolid.Enabled)
            return sm;
        } //validateManureSolidSelections

        /// <summary>
        /// A fertilizer spread method is always required; it does not depend on the manure choice.
        /// </summary>
        private string validateFertilizerSolidSelections()
        {
            string sm = "";
            List<string> selectedSpread = TmdlUtilities.GetSelectedItems(groupBoxSpreadFert);
            if (!(selectedSpread.Count > 0)) sm += "\r\nMissing fertilizer spread method.";
            return sm;
        } //validateFertilizerSolidSelections

        /// <summary>
        /// Validates one group of batch selections.
        /// </summary>
        /// <param name="validationType"></param>
        /// <returns></returns>
        private string validateSelections(TValidationCodes validationType)
        {
            // Outside a TMDL run every group passes, because an empty string means valid.
            string sm = "";
            if (!isTmdlRun) return sm;
            switch (validationType)
            {
                case TValidationCodes.Soils:
                {
                    sm += validateSoilSelections();
                }
                    break;
                case TValidationCodes.Rotations:
                {
                    sm += validateRotationSelections();
                }
                    break;

                case TValidationCodes.Seasons:
                {
                    sm += validateSeasonSelections();
                }
                    break;

                case TValidationCodes.ManureSoild:
                {
                    sm += validateManureSolidSelections();
                }
                    break;

                case TValidationCodes.ManureLiquid:
                {
                    sm += validateManureLiquidSelections();
                }
                    break;

                case TValidationCodes.FertilizerSolid:
                {
                    sm += validateFertilizerSolidSelections();
                }
                    break;
            } //switch(validationType)
            return sm;
        } //validateSelections

        /// <summary>
        /// Validates all batch selections and shows missing inputs.
        /// </summary>
        private void validateSelections()
        {
            // Checks soils, seasons, liquid, solid and fertilizer groups, in that order, which is
            // the order the messages are listed in.
            string sm = "";
            sm += validateSelections(TValidationCodes.Soils);
            sm += validateSelections(TValidationCodes.Seasons);
            sm += validateSelections(TValidationCodes.ManureLiquid);
            sm += validateSelections(TValidationCodes.ManureSoild);
            sm += validateSelections(TValidationCodes.FertilizerSolid);

            //Show message
            sm = sm.Trim();
            TmdlDataValid = string.IsNullOrWhiteSpace(sm);
            if (!TmdlDataValid)
            {
                MessageBox.Show(sm, "Missing Inputs", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            else
            {
                // When everything is valid, the batch tab is selected so the summary is visible.
                MainTab.SelectedTab = tabPageBatch;
            } //if(!TmdlDataValid)
        } //validateSelections


        private void BatchMenuSeeSelection_Click(object sender, EventArgs e)
        {
            //See current selections
            List<string> items = new List<string>();
            // The abbreviations are recomputed before anything else, because the summary text and
            // validateSeasonSelections both read them.
            SeasonsAbbr = TmdlUtilities.GetAppSeasonsAbbr(isTmdlRun, checkedListBoxSeasons);
            IncorpAbbr = TmdlUtilities.GetAppIncorpAbbr(isTmdlRun, groupBoxManureSources, groupBoxSpreadLiquid,
                groupBoxSpreadSolid, groupBoxSpreadFert);
            // The summary is rebuilt from scratch each time. Sections for contour, soil test P,
            // seasons and source come first, then sections that depend on the manure choice.
            BatchStatus.Text = "";
            items = TmdlUtilities.GetSelectedItems(groupBoxContour);
            BatchStatus.Text +=
                TmdlUtilities.GetTitleAndValues("", "Countour / Filter strip\r\n", items);
            items = TmdlUtilities.GetSelectedItems(groupBoxSoilTestP);
            BatchStatus.Text += TmdlUtilities.GetTitleAndValues(CRLF2, "Soil Test P", items);
            items.Clear();
            BatchStatus.Text += TmdlUtilities.GetTitleAndValues(CRLF2, "App. seasons\t" + SeasonsAbbr, items);
            items = TmdlUtilities.GetSelectedItems(groupBoxManureSources);
            BatchStatus.Text += TmdlUtilities.GetTitleAndValues(CRLF2, "App. source", items);
            string title;

            if (rbManureBoth.Checked || rbManureLiquid.Checked)
            {
                items = TmdlUtilities.GetSelectedItems(groupBoxSpreadLiquid);
                BatchStatus.Text += TmdlUtilities.GetTitleAndValues(CRLF2, "Dairy slurry\r\n    Spread method", items);

                items = TmdlUtilities.GetSelectedItems(checkedListBoxRatesLiq);
                // Expands the checked rates with TmdlUtilities.GetMultiRates before they are
                // listed.
                items = TmdlUtilities.GetMultiRates(items, 5);
                title = "Rates";
                // With both manure types only one rate per list can be checked, so "Rates" becomes
                // "Rate".
                if (rbManureBoth.Checked) title = title.TrimEnd('s');
                // Drops a blank last entry while more than one entry remains. The check is
                // repeated so that up to two trailing blanks are removed from the liquid list.
                if (items.Count > 1)
                {
                    int t = items.Count - 1;
                    if (string.IsNullOrWhiteSpace(items[t])) items.RemoveAt(t);
                }

                if (items.Count > 1)
                {
                    int ii = items.Count - 1;
                    if (string.IsNullOrWhiteSpace(items[ii])) items.RemoveAt(ii);
                }

                // Records how many liquid rate entries are shown. The solid branch below
                // overwrites this value when it also runs.
                BatchNSpecCount = items.Count;

                BatchStatus.Text += TmdlUtilities.GetTitleAndValues("\r\n    ", title, items);
            } //if(rbManureBoth.Checked || rbManureLiquid.Checked)

            // Grazing shares the solid controls, so only the section title changes.
            if (rbManureBoth.Checked || rbManureSolid.Checked || rbManureGrazing.Checked)
            {
                if (!rbManureGrazing.Checked)
                    title = "Dairy semi-solid\r\n    Spread method";
                else
                    title = "Dairy grazing\r\n    Spread method";
                items = TmdlUtilities.GetSelectedItems(groupBoxSpreadSolid);
                BatchStatus.Text += TmdlUtilities.GetTitleAndValues(CRLF2, title, items);

                items = TmdlUtilities.GetSelectedItems(checkedListBoxRatesSolid);
                items = TmdlUtilities.GetMultiRates(items, 12);

                if (!rbManureGrazing.Checked)
                    title = "Rates";
                else
                    title = "Rates";
                if (rbManureBoth.Checked) title = title.TrimEnd('s');

                if (items.Count > 1)
                {
                    int t = items.Count - 1;
                    if (string.IsNullOrWhiteSpace(items[t])) items.RemoveAt(t);
                }

                BatchNSpecCount = items.Count;

                BatchStatus.Text += TmdlUtilities.GetTitleAndValues("\r\n    ", title, items);
            } //if(rbManureBoth.Checked || rbManureSolid.Checked || rbManureGrazing.Checked)

            // Fertilizer spread methods are listed for every scenario except grazing.
            if (!rbManureGrazing.Checked)
            {
                items = TmdlUtilities.GetSelectedItems(groupBoxSpreadFert);
                BatchStatus.Text += TmdlUtilities.GetTitleAndValues(CRLF2, "Fertilizer\r\n    Spread method", items);
            } //if(!rbManureGrazing.Checked)

            BatchStatus.Text += CRLF;
            //Do not validate on run - will restore invalid message
            if (sender != (object)runToolStripMenuItem) validateSelections();
        } //BatchMenuSeeSelection_Click


        /// <summary>
        /// Specific to Batch Processing
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ToolStripMenuSaveSettings_Click(object sender, EventArgs e)
        {
            //Write current settings to file to preload later.
            List<string> selections = GetBatchSettings();
            // Saves the selections under a file named after the trimmed farm name with a ".txt"
            // extension in the runtime folder.
            TmdlFiles.SaveFile(BatchRuntime, FarmName.Text.Trim(), ".txt", selections);
        } //ToolStripMenuSaveSettings_Click


        /// <summary>
        /// Reloads the last saved selections into the grid and controls, then rebuilds the
        /// in-memory soil and rotation lists from them.
        /// </summary>
        void ToolStripMenuRestoreSettings_Click(object sender, EventArgs e)
        {
            //Clear soils grid as graphic effect.
            GridBatchSoilSource.Clear();
            // Clearing the source and unbinding the grid empties the display before
            // RestoreBatchSettings refills it.
            dataGridViewBatch.DataSource = null;

            //Read in last run settings.
            string batchName;
            List<string> selectedSettings;
            List<string> selectedFields = TmdlFiles.RestoreBatchSettings(BatchRuntime, dataGridViewBatch,
                SelectedRotations, groupBoxContour, groupBoxSoilTestP, groupBoxManureSources, groupBoxSpreadLiquid,
                groupBoxSpreadSolid, groupBoxSpreadFert, checkedListBoxRatesLiq, checkedListBoxRatesSolid,
                checkedListBoxSeasons, out batchName, out selectedSettings);
            // An empty result means no settings file was found, and the form is left cleared.
            if (selectedFields.Count == 0) return; //Save default - no file exists.
            BatchRuntimeFarm = batchName;
            FarmName.Text = batchName;
            FarmName.Refresh();
            FieldCount.Text = selectedSettings.Count.ToString();
            FieldCount.Refresh();

            // Rebuilds mCropRotationDef by matching each restored rotation name to
            // BatchRotationSource. Names with no match are left out without a message.
            mCropRotationDef.Clear();
            double dValue;
            foreach (BatchRotation rot in SelectedRotations)
            {
                TBatchRotationSource BRRotation = this.BatchRotationSource.Find(delegate(TBatchRotationSource r)
                {
                    return r.RotationName.Equals(rot.RotationName);
                });
                if (BRRotation != null)
                {
                    mCropRotationDef.Add(BRRotation);
                } //if(BRRotation!=null)
            } //foreach(BatchRotation rot in SelectedRotations)

            // Reads each grid row back into a TBatchSoilSource, relying on the fixed column order
            // County, MapSymbol, SoilSeries, SlopeLength, SlopeMin, Slope, SlopeMax, InitialP, OM.
            // A cell that does not parse gives 0, since TryParse sets its output to 0 on failure.
            for (int rowCount = 0; rowCount < dataGridViewBatch.Rows.Count; rowCount++)
            {
                DataGridViewRow sRow = dataGridViewBatch.Rows[rowCount];
                TBatchSoilSource src = new TBatchSoilSource();
                int j = 0;
                src.County = sRow.Cells[j++].Value.ToString();
                src.MapSymbol = sRow.Cells[j++].Value.ToString();
                src.SoilSeries = sRow.Cells[j++].Value.ToString();
                double.TryParse(sRow.Cells[j++].Value.ToString(), out dValue);
                src.SlopeLength = dValue;
                double.TryParse(sRow.Cells[j++].Value.ToString(), out dValue);
                src.SlopeMin = dValue;
                double.TryParse(sRow.Cells[j++].Value.ToString(), out dValue);
                src.Slope = dValue;
                double.TryParse(sRow.Cells[j++].Value.ToString(), out dValue);
                src.SlopeMax = dValue;
                double.TryParse(sRow.Cells[j++].Value.ToString(), out dValue);
                src.InitialP = dValue;
                double.TryParse(sRow.Cells[j++].Value.ToString(), out dValue);
                src.OM = dValue;
                GridBatchSoilSource.Add(src);
            } //for(each row)

            // The default soils are loaded, then the controls are enabled for the restored
            // scenario, then the label is updated with the number of restored settings.
            LoadDefaultSoils(selectedSettings);
            UpdateGropBoxesEnabled();
            UpdateLoadedDetails(selectedSettings.Count);
        } //ToolStripMenuRestoreSettings_Click


        void purgeSoilSettingsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            //Clear soils grid as graphic effect.
            List<string> selectedSoils = TmdlFiles.PurgeOutputSoils(dataGridViewBatch);
            // After TmdlFiles purges soils from the grid, the rows are renumbered and the label's
            // soil count is set to the purged list's count.
            NumberBatchGridRows();
            UpdateLoadedDetails(selectedSoils.Count);
        } //purgeSoilSettingsToolStripMenuItem_Click


        void deleteRuntimeDatabasesToolStripMenuItem_Click(object sender, EventArgs e)
        {
            string errorMessage = TmdlFiles.PurgeRuntimeDatabases();
        } //deleteRuntimeDatabasesToolStripMenuItem_Click


        /// <summary>
        /// Compares the first two of the chosen result files. Choosing fewer than two shows
        /// nothing.
        /// </summary>
        void compareFilesToolStripMenuItem_Click(object sender, EventArgs e)
        {
            BatchValidate bv = new BatchValidate();
            OpenFileDialog fDialog = new OpenFileDialog();
            fDialog.Title = "Select two files to compare";
            fDialog.InitialDirectory = this.BatchResults;
            fDialog.Multiselect = true;
            fDialog.ShowDialog();
            if (fDialog.FileNames.Length > 1)
            {
                string file0 = fDialog.FileNames[0];
                string file1 = fDialog.FileNames[1];
                int fileLength;
                List<int> diff;
                bool b = bv.FileDiff(file0, file1, out fileLength, out diff);
                // The files count as the same only when FileDiff returns true and also reports
                // zero length and no differing lines.
                b &= fileLength.Equals(0) && diff.Count.Equals(0);
                string s = file0 + "\r\n && \r\n" + file1 + CRLF2;
                if (b)
                    s += "Are the same";
                else
                {
                    if (fileLength > 0 || diff.Count > 0)
                        s += diff.Count.ToString() + " lines are different::\r\n";
                    else
                        s += "No differences - but are different file lengths. ";
                    if (diff.Count > 0)
                    {
                        int n = 0;
                        // Lists the differing line numbers, ten per line: n is tested before it is
                        // incremented, so the tenth number triggers the break.
                        for (int i = 0; i < diff.Count; i++)
                        {
                            s += diff[i].ToString() + ", ";
                            if (n++ > 8)
                            {
                                s += CRLF;
                                n = 0;
                            } //if(n++>8)
                        } //for(int i=0; i<diff.Count; i++)
                    }
                } //if(b)
                // Trim removes the trailing space or line break and TrimEnd then removes the last
                // comma, so the list does not end with ", ".
                MessageBox.Show(s.Trim().TrimEnd(','), "File compare");
            } //if(fDialog.FileNames.Length>1)
        } //compareFilesToolStripMenuItem_Click


        /// <summary>
        /// Shows the names of the selected rotations in a dialog with selection turned off, so it
        /// is only for viewing.
        /// </summary>
        void viewRotationsToollStripMenuItem_Click(object sender, EventArgs e)
        {
            List<string> selectedRows = new List<string>();
            foreach (BatchRotation row in SelectedRotations)
            {
                selectedRows.Add(row.RotationName);
            }
            DialogComboBox dialogComboBox = new DialogComboBox("Selected Rotations", "", selectedRows);
            dialogComboBox.SetSelectionModeNone();
            dialogComboBox.ShowDialog();
        } //viewRotationsToollStripMenuItem_Click


        /// <summary>
        /// Toggles all application rates of the list.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ApplicationRates_DoubleClick(object sender, EventArgs e)
        {
            // Double-clicking a rate list checks every item when none are checked, and clears
            // every item otherwise.
            CheckedListBox clb = sender as CheckedListBox;
            List<string> items = TmdlUtilities.GetSelectedItems(clb);
            bool checkAll = items.Count.Equals(0);
            TmdlUtilities.SetAllItems(clb, checkAll);
        } //ApplicationRates_DoubleClick

        /// <summary>
        /// Resizes the form when the setup tab is selected.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void MainTab_Selected(object sender, TabControlEventArgs e)
        {
            // Only TMDL runs resize the form, and only when the setup tab becomes the selected
            // tab.
            if (isTmdlRun)
            {
                if (MainTab.SelectedTab == tabPageTmdlSetup)
                {
                    ModelsExerciser_Resize(sender, e);
                }
            } //if(TMDL_RUN)
        } //MainTab_Selected

        /// <summary>
        /// Matches enabled state, visibility and titles to the chosen manure scenario. Liquid
        /// controls are enabled for both or liquid manure; solid controls for both, solid or
        /// grazing.
        /// </summary>
        void UpdateGropBoxesEnabled()
        {
            //Simulate what SNAP convention is
            groupBoxRatesLiquid.Enabled = groupBoxSpreadLiquid.Enabled = rbManureBoth.Checked || rbManureLiquid.Checked;
            groupBoxRatesSolid.Enabled = groupBoxSpreadSolid.Enabled =
                rbManureBoth.Checked || rbManureSolid.Checked || rbManureGrazing.Checked;
            // With no manure, each rate list is cleared and only its first item is checked again.
            if (rbNoManure.Checked)
            {
                BatchUtilities batchUtilities = new BatchUtilities();
                batchUtilities.ClearSelectedItems(checkedListBoxRatesLiq);
                batchUtilities.ClearSelectedItems(checkedListBoxRatesSolid);
                checkedListBoxRatesLiq.SetItemChecked(0, true);
                checkedListBoxRatesSolid.SetItemChecked(0, true);
            }

            // Index 0 of the title arrays is used normally and index 1 for grazing. The grazing
            // spread button is moved to the position of the unincorporated button it replaces.
            string rateTitle = BatchRateTitle[0];
            string spreadTitle = BatchSpreadTitle[0];
            if (rbManureGrazing.Checked)
            {
                rbSpreadGrazing.Top = rbUnincorpSolid.Top;
                rateTitle = BatchRateTitle[1];
                spreadTitle = BatchSpreadTitle[1];
            } //if(rbManureGrazing.Checked)

            // Show or hide the grazing radio button
            rbIncorpSolid.Visible = !rbManureGrazing.Checked;
            rbUnincorpSolid.Visible = !rbManureGrazing.Checked;
            rbSpreadGrazing.Visible = rbManureGrazing.Checked;

            // Uncheck the grazing source when it is hidden
            if (!rbManureGrazing.Visible)
                rbManureGrazing.Checked = false;

            // The grazing spread method is the only choice when shown
            if (rbSpreadGrazing.Visible)
                rbSpreadGrazing.Checked = true;

            //Adjust titles - note this is a permanent change
            groupBoxRatesSolid.Text = rateTitle;
            // The titles set here remain until another scenario sets them again.
            groupBoxSpreadSolid.Text = spreadTitle;

            //Trim or expand label in case of 1 rate
            //Number of liquid rates
            if (!rbManureBoth.Checked)
            {
                // Any title text ending "rate)" becomes "rates)" unless both manure types are
                // chosen, when it goes back to "rate)". This matches the single rate allowed per
                // list in that case.
                groupBoxRatesLiquid.Text = groupBoxRatesLiquid.Text.Replace("rate)", "rates)");
                groupBoxRatesSolid.Text = groupBoxRatesSolid.Text.Replace("rate)", "rates)");
            } //if(!rbManureBoth.Checked)
            else
            {
                groupBoxRatesLiquid.Text = groupBoxRatesLiquid.Text.Replace("rates)", "rate)");
                groupBoxRatesSolid.Text = groupBoxRatesSolid.Text.Replace("rates)", "rate)");
            } //if(rbManureBoth.Checked)
        } //UpdateGropBoxesEnabled

        /// <summary>
        /// Switches the season list between the grazing pair and the four calendar seasons, and
        /// resets the rate lists for both manure types.
        /// </summary>
        void UpdateGroupBoxSelections()
        {
            //Add seasons to Grazing.
            if (rbManureGrazing.Checked)
            {
                rbSpreadGrazing.Top = rbUnincorpSolid.Top;
                // More than two items means the four-season list is still loaded. The checks are
                // cleared first, then the list is replaced with the grazing pair and its first
                // item is checked.
                if (checkedListBoxSeasons.Items.Count > 2)
                {
                    // CheckedIndices is copied into an ArrayList because unchecking an item
                    // changes that collection while it would be enumerated.
                    foreach (int indexChecked in new System.Collections.ArrayList(checkedListBoxSeasons.CheckedIndices))
                    {
                        checkedListBoxSeasons.SetItemChecked(indexChecked, false);
                    } //foreach
                    checkedListBoxSeasons.Items.Clear();
                    checkedListBoxSeasons.Items.Add("Grazing");
                    checkedListBoxSeasons.Items.Add("Winter");
                    checkedListBoxSeasons.Refresh();
                    checkedListBoxSeasons.SetItemChecked(0, true);
                } //if(checkedListBoxSeasons.Items.Count > 2)
            }
            else
            {
                // Two or fewer items means the grazing list is loaded. It is replaced with the
                // four seasons, Fall is checked, and the unincorporated solid spread is selected
                // again.
                if (checkedListBoxSeasons.Items.Count <= 2)
                {
                    foreach (int indexChecked in new System.Collections.ArrayList(checkedListBoxSeasons.CheckedIndices))
                    {
                        checkedListBoxSeasons.SetItemChecked(indexChecked, false);
                    } //foreach
                    rbUnincorpSolid.Checked = true;
                    checkedListBoxSeasons.Items.Clear();
                    checkedListBoxSeasons.Items.Add("Fall");
                    checkedListBoxSeasons.Items.Add("Winter");
                    checkedListBoxSeasons.Items.Add("Spring");
                    checkedListBoxSeasons.Items.Add("Summer");
                    checkedListBoxSeasons.Refresh();
                    checkedListBoxSeasons.SetItemChecked(0, true);
                } //if(checkedListBoxSeasons.Items.Count <= 2)
            } //if(rbManureGrazing.Checked)
            // With both manure types only the first rate of each list stays checked. This fits the
            // single-check rule kept by checkedListBoxRates_ItemCheck.
            if (rbManureBoth.Checked)
            {
                foreach (int indexChecked in new System.Collections.ArrayList(checkedListBoxRatesLiq.CheckedIndices))
                {
                    checkedListBoxRatesLiq.SetItemChecked(indexChecked, false);
                } //foreach
                checkedListBoxRatesLiq.SetItemChecked(0, true);

                foreach (int indexChecked in new System.Collections.ArrayList(checkedListBoxRatesSolid.CheckedIndices))
                {
                    checkedListBoxRatesSolid.SetItemChecked(indexChecked, false);
                } //foreach
                checkedListBoxRatesSolid.SetItemChecked(0, true);
            } //if(rbManureBoth.Checked)
        } //UpdateGroupBoxSelections

        private void rbApplicationScenarioClick(object sender, EventArgs e)
        {
            UpdateGropBoxesEnabled();
            UpdateGroupBoxSelections();
        } //rbApplicationScenarioClick


        /// <summary>
        /// While both manure types are chosen, each rate list acts as single-select. ItemCheck
        /// fires before the new state is applied, so any item already checked is the previous
        /// choice and is unchecked.
        /// </summary>
        private void checkedListBoxRates_ItemCheck(object sender, ItemCheckEventArgs e)
        {
            //Apply to Both Checklist boxes 
            if (rbManureBoth.Checked)
            {
                CheckedListBox clb = (CheckedListBox) sender;
                if (e.NewValue.Equals(CheckState.Checked) && clb.CheckedItems.Count > 0)
                {
                    // The handler is detached while unchecking so the change does not raise this
                    // handler again, then attached again for later clicks.
                    clb.ItemCheck -= new System.Windows.Forms.ItemCheckEventHandler(checkedListBoxRates_ItemCheck);
                    clb.SetItemChecked(clb.CheckedIndices[0], false);
                    clb.ItemCheck += new System.Windows.Forms.ItemCheckEventHandler(checkedListBoxRates_ItemCheck);
                }
            } //if(rbManureBoth.Checked)
        } //checkedListBoxRates_ItemCheck
    }
}

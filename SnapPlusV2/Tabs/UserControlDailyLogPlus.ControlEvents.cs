/*
 * Handles the daily log control's events: loading and showing it, tab selection and owner-drawn
 * tabs, the toolbar buttons, crop-year navigation, and the grid's click, validation and binding
 * events. Most handlers read or change GridDataSource, the bound list of NutrientDailyLog rows,
 * and reload it through RefreshDailyLog for the chosen crop year. Rows sent to applications are
 * tied to manure, fertilizer or lime applications through NutrientDailyLogXref records.
 * RemoveRowFromApplications undoes that link and buttonAddApps_Click makes it, and both pass the
 * changed applications to addNutrientAppEvents in a NutrientPlannerAppliedEventArgs. Several
 * handlers return early while RefreshingGrid, BindingGrid or one of the Disable flags is set.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using SnapPlusV2.Events;
using SnapPlus.DejaDAL;
using static SnapPlus.GetData;
using static SnapPlus.UpdateData;
using SnapPlus.Utility;
using SnapPlusV2.Dialogs;
using System.Linq;
using static SnapPlus.Logging.Syslog;
using static SnapPlus.RemoveData;

namespace SnapPlusV2.Tabs
{
    public partial class UserControlDailyLogPlus : UserControl
    {
        #region Daily Log

        /// <summary>
        /// Undoes the link between grid row rr and its applications. For each xref of the row's log
        /// entry it finds the manure, fertilizer or lime application and marks its field changed,
        /// then either deletes the application or takes the xref's amount off it. Returns false
        /// only for an out-of-range row; a row with no xrefs returns true with nothing saved. The
        /// changes are saved, then the row's xrefs are deleted and saved, and the collected changes
        /// are raised through addNutrientAppEvents.
        /// </summary>
        private bool RemoveRowFromApplications(int rr)
        {
            #region Validation
            if (rr < 0 || rr >= GridDataSource.Count) return false;
            #endregion Validation

            // Looked up by the row's farm and log ID; these same records are deleted after the
            // loop, once every application has been adjusted.
            List<NutrientDailyLogXref> getXrefs = SnapPlus.GetData.Data.getDailyLogXrefsByLogID(GridDataSource[rr].farmID, GridDataSource[rr].ID);
            if (getXrefs.Count == 0) return true;

            NutrientPlannerAppliedEventArgs naea = new NutrientPlannerAppliedEventArgs();
            foreach (NutrientDailyLogXref xref in getXrefs)
            {
                // One nutrientAppID is tried as manure, fertilizer and lime; the chain below uses
                // the first result with a non-empty ID, checked in that order.
                NutrientApps nutrient = SnapPlus.GetData.Data.getNutrientApp(xref.farmID, xref.nutrientAppID);
                FertilizerApps fertilizer = SnapPlus.GetData.Data.getFertilizerApp(xref.farmID, xref.nutrientAppID);
                LimeApps limes = SnapPlus.GetData.Data.getLimeApps(xref.farmID, xref.nutrientAppID);

                Fields field = null;
                Guid appID = Guid.Empty;

                // Find original field changed
                if (nutrient != null && !nutrient.ID.Equals(Guid.Empty))
                {
                    field = SnapPlus.GetData.Data.getFieldByID(nutrient.farmID, nutrient.fieldID);
                    // When the field lookup returns an empty ID there is no field left to update,
                    // so the application is deleted outright, recorded as deleted, and the xref is
                    // skipped.
                    if (field.ID.Equals(Guid.Empty))
                    {
                        SnapPlus.RemoveData.Data.DeleteFromList(nutrient);
                        naea.ManureAppsDeleted.Add(nutrient);
                        continue;
                    }
                    appID = nutrient.ID;
                }
                else if (fertilizer != null && !fertilizer.ID.Equals(Guid.Empty))
                {
                    field = SnapPlus.GetData.Data.getFieldByID(fertilizer.farmID, fertilizer.fieldID);
                    if (field.ID.Equals(Guid.Empty))
                    {
                        SnapPlus.RemoveData.Data.DeleteFromList(fertilizer);
                        naea.FertilizerAppsDeleted.Add(fertilizer);
                        continue;
                    }
                    appID = fertilizer.ID;
                }
                else if (limes != null && !limes.ID.Equals(Guid.Empty))
                {
                    field = SnapPlus.GetData.Data.getFieldByID(limes.farmID, limes.fieldID);
                    if (field.ID.Equals(Guid.Empty))
                    {
                        SnapPlus.RemoveData.Data.DeleteFromList(limes);
                        naea.LimeAppsDeleted.Add(limes);
                        continue;
                    }
                    appID = limes.ID;
                }
                else
                {
                    //field we can't find -> delete app
                    SnapPlus.RemoveData.Data.DeleteFromList( nutrient);
                    // None of the three lookups gave a non-empty ID, so all three results are
                    // passed to DeleteFromList and nothing is recorded in naea for this xref.
                    SnapPlus.RemoveData.Data.DeleteFromList(fertilizer);
                    SnapPlus.RemoveData.Data.DeleteFromList(limes);
                    continue;
                }

                //  this falls withing the IF ABOVE  but just in case...
                if ((Equals(field, null)) || field.ID.Equals(Guid.Empty))
                {
                    continue;
                }

                // The field is marked changed before the amount is touched, whether the
                // application is then reduced or deleted.
                FieldsTab.Data.AddToChangedFields(field);

                // The current row's xrefs are still stored at this point, as they are deleted only
                // after the loop. An empty result deletes the application found above.
                List<NutrientDailyLogXref> xrefs = SnapPlus.GetData.Data.getDailyLogXrefsByAppID(GridDataSource[rr].farmID, appID);

                if (xrefs.Count == 0)
                {
                    //delete appplication
                    if (!nutrient.ID.Equals(Guid.Empty))
                    {
                        SnapPlus.RemoveData.Data.DeleteFromList(nutrient);
                        naea.ManureAppsDeleted.Add(nutrient);
                    }
                    else if (!fertilizer.ID.Equals(Guid.Empty))
                    {
                        SnapPlus.RemoveData.Data.DeleteFromList(fertilizer);
                        naea.FertilizerAppsDeleted.Add(fertilizer);
                    }
                    else if (!limes.ID.Equals(Guid.Empty))
                    {
                        SnapPlus.RemoveData.Data.DeleteFromList(limes);
                        naea.LimeAppsDeleted.Add(limes);
                    }
                }
                else
                {
                    // Otherwise this xref's TotalApplied is subtracted from the application and a
                    // per-acre rate is recomputed from the field's farmed acres.
                    double acreage = SnapPlus.GetData.Data.getFarmedAcres(field);
                    if (nutrient != null && !nutrient.ID.Equals(Guid.Empty))
                    {
                        // Manure keeps a stored total. With TotalApplied 1000, an xref of 400 and
                        // 40 farmed acres, 600 remains and Rate becomes 15. Less than 0.1 left
                        // deletes it. With zero acres Rate is set to 0, which then falls under the
                        // 0.5 limit below and deletes it.
                        nutrient.TotalApplied -= xref.TotalApplied;
                        if (field.ID.Equals(Guid.Empty) || nutrient.TotalApplied < 0.1)
                        {
                            SnapPlus.RemoveData.Data.DeleteFromList(nutrient);
                            naea.ManureAppsDeleted.Add(nutrient);
                        }
                        else
                        {
                            if (acreage > 0)
                            {
                                nutrient.Rate = nutrient.TotalApplied / acreage;
                                naea.ManureAppsAdded.Add(nutrient);
                            }
                            else nutrient.Rate = 0;
                            // A Rate under 0.5 deletes the application even after it was put in
                            // ManureAppsAdded, so it then appears in both the added and the
                            // deleted lists.
                            if (nutrient.Rate < 0.5)
                            {
                                SnapPlus.RemoveData.Data.DeleteFromList(nutrient);
                                naea.ManureAppsDeleted.Add(nutrient);
                            }
                        }
                    }
                    else if (fertilizer != null && !fertilizer.ID.Equals(Guid.Empty))
                    {
                        // Fertilizer stores only a rate, so the total is rebuilt as acres times
                        // rate. For example, 40 acres at 5 gives 200; an xref of 50 leaves 150,
                        // and the new Rate is 3.75.
                        double total = acreage * fertilizer.Rate;
                        total -= xref.TotalApplied;
                        if (field.ID.Equals(Guid.Empty) || total < 0.1)
                        {
                            SnapPlus.RemoveData.Data.DeleteFromList(fertilizer);
                            naea.FertilizerAppsDeleted.Add(fertilizer);
                        }
                        else
                        {
                            fertilizer.Rate = total / acreage;
                            naea.FertilizerAppsAdded.Add(fertilizer);
                            // As with manure, a small remainder such as 10 over 40 acres (0.25)
                            // deletes the application after it was added to the Added list.
                            if (fertilizer.Rate < 0.5)
                            {
                                SnapPlus.RemoveData.Data.DeleteFromList(fertilizer);
                                naea.FertilizerAppsDeleted.Add(fertilizer);
                            }
                        }
                    }
                    else if (limes != null && !limes.ID.Equals(Guid.Empty))
                    {
                        // Lime uses the same acres-times-rate rebuild and the same 0.1 total and
                        // 0.5 rate limits as fertilizer.
                        double total = acreage * limes.Rate;
                        total -= xref.TotalApplied;
                        if (field.ID.Equals(Guid.Empty) || total < 0.1)
                        {
                            SnapPlus.RemoveData.Data.DeleteFromList(limes);
                            naea.LimeAppsDeleted.Add(limes);
                        }
                        else
                        {
                            limes.Rate = total / acreage;
                            naea.LimeAppsAdded.Add(limes);
                            if (limes.Rate < 0.5)
                            {
                                SnapPlus.RemoveData.Data.DeleteFromList(limes);
                                naea.LimeAppsDeleted.Add(limes);
                            }
                        }
                    }
                }
            }

            // The first save stores the application changes; the row's xrefs are then removed and
            // saved in a second pass.
            SnapPlus.DataAccess.Data.Save(false);

            // Removes the xrefs of the daily log
            SnapPlus.DataAccess.Data.Delete(getXrefs);

            SnapPlus.DataAccess.Data.Save(false);

            // The collected changes are raised only after both saves.
            addNutrientAppEvents(naea);
            return true;
        }

        /// <summary>
        /// Owner-draw handler for the class tabs, attached in the Load handler. It draws only the
        /// tab text, 3 pixels in from the tab's top-left corner: GrayText for disabled pages and
        /// the page's ForeColor otherwise.
        /// </summary>
        private void DisableTab_DrawItem(object sender, DrawItemEventArgs e)
        {
            TabControl tabs = sender as TabControl;
            TabPage page = tabs.TabPages[e.Index];
            if (!page.Enabled)
            {
                using (SolidBrush brush = new SolidBrush(SystemColors.GrayText))
                {
                    e.Graphics.DrawString(page.Text, page.Font, brush, e.Bounds.X + 3, e.Bounds.Y + 3);
                }
            }
            else
            {
                using (SolidBrush brush = new SolidBrush(page.ForeColor))
                {
                    e.Graphics.DrawString(page.Text, page.Font, brush, e.Bounds.X + 3, e.Bounds.Y + 3);
                }
            }
        }

        private void UserControlDailyLogPlus_HelpRequested(object sender, HelpEventArgs hlpevent)
        {
            // Topic identifier passed to HelpTopics.SnapPlusHelp for this control.
            string szTopic = "801";
            HelpTopics.SnapPlusHelp(this, szTopic);
        }

        private void UserControlDailyLogPlus_Load(object sender, EventArgs e)
        {
            // The collections are created first because later handlers, such as VisibleChanged,
            // read GridDataSource.Count without a null check.
            GridDataSource = new MySortableBindingList<NutrientDailyLog>();
            FieldNamesList = new List<string>();
            LimeAppliedEvents = new List<LimeAppsChangedEventArgs>();
            NutrientAppliedEvents = new List<NutrientPlannerAppliedEventArgs>();
            SoilConditionList = new List<string>();

            // The column layout is saved before the combo-box columns are set up; if that setup
            // fails, the error is logged and loading continues.
            SaveGridColumns();
            try
            {
                GridControl.SetComboBoxColumns(ref dataGridViewDailyLog);
            }
            catch (Exception exd)
            {
                SnapPlus.Logging.Syslog.Log.WriteEntry(exd.Message, "UserControlFarm UserControlManureAnalysisLog_Load()", SnapPlus.Logging.Syslog.Log.Error);
            }

            // Owner-draw mode makes DisableTab_DrawItem run and grey out disabled tabs;
            // tabControlClass_Selecting separately refuses to open them.
            tabControlClass.DrawMode = TabDrawMode.OwnerDrawFixed;
            tabControlClass.DrawItem += new DrawItemEventHandler(DisableTab_DrawItem);

            // Removes any subscription of the two validation handlers; in .NET, removing a
            // delegate that was never added has no effect.
            dataGridViewDailyLog.CellValidated -= new DataGridViewCellEventHandler(dataGridViewDailyLog_CellValidated);
            dataGridViewDailyLog.CellValidating -= new DataGridViewCellValidatingEventHandler(dataGridViewDailyLog_CellValidating);

            CurrentCropYear = SnapPlus.GetData.Data.getCurrentCropYear();
            FarmID = SnapPlus.GetData.Data.getCurrentFarmID();

            // The Ellipsis button is put in front of the current grid.
            buttonEllipse.Parent = dataGridViewDailyLog;
            dataGridViewDailyLog.CellPainting += new DataGridViewCellPaintingEventHandler(dataGridViewDailyLog_CellPainting);

        }

        /// <summary>
        /// Runs each time the control is shown, and does nothing while no farm database is active.
        /// It reloads the crop year and column layout, settles the Rate or Loads view, fills the
        /// crop year and application lists when they are empty, and reloads the log only when it
        /// holds no rows.
        /// </summary>
        private void UserControlDailyLogPlus_VisibleChanged(object sender, EventArgs e)
        {
            if (!Visible) return;

            if (SnapPlus.GetData.Data.isFarmDatabaseActive())
            {
                CurrentCropYear = SnapPlus.GetData.Data.getCurrentCropYear();
                RestoreGridColumns(false);

                if (Visible)
                {
                    // On a tab other than manure only the Rate view is allowed, so Rate is checked
                    // and Loads cleared.
                    setControlVisible(isManureTab());
                    if (!isManureTab())
                    {
                        radioButtonRate.Checked = true;
                        radioButtonLoads.Checked = false;
                    }

                    if (!radioButtonRate.Checked && !radioButtonLoads.Checked)
                        radioButtonRate.Checked = true;
                    else
                        setGridHeaders();
                }

                // A negative SelectedIndex means no crop year is selected yet.
                if (comboBoxCropYear.SelectedIndex < 0)
                    setComboBoxCropYear(Guid.Empty, 0);

                if (ColumnApplication.Items.Count == 0 && tabControlClass.SelectedTab != null)
                    fillCombColumnItems(tabControlClass.SelectedTab, CurrentCropYear);

                if (tabControlClass.SelectedTab != null)
                {
                    setControlVisible(isManureTab());
                    // Multiple row selection is allowed only on the manure tab.
                    dataGridViewDailyLog.MultiSelect = tabControlClass.SelectedTab.Equals(tabPageManure);
                }

                // Only refreshes the grid if the daily log is empty
                if (GridDataSource.Count <= 0)
                {
                    RefreshDailyLog(comboBoxCropYear.Text);
                }

                setCafoLabels();
            }
        }

        /// <summary>
        /// Restores the column layout and saves it again, then places groupBoxEditMode 2 pixels
        /// left of panelTopRight. The link label moves left by as much as the group box's left edge
        /// falls below 538: with the box at 500, over is 38 and the label goes to 435; at 538 or
        /// more it stays at 473.
        /// </summary>
        private void UserControlDailyLogPlus_Resize(object sender, EventArgs e)
        {
            RestoreGridColumns(false);
            SaveGridColumns();

            this.groupBoxEditMode.Left = this.panelTopRight.Left - this.groupBoxEditMode.Width - 2;
            int s = 473; // Hard-coded, position of linkLabelDragHose
            int over = 538 - this.groupBoxEditMode.Left;
            if (over > 0)
            {
                s -= over;
            }
            this.linkLabelDragHose.Left = s;
        }

        /// <summary>
        /// Cancels selection of disabled pages. Before an enabled page opens, RepairDailyLog runs
        /// with 0 for the manure tab or 1 for the fertilizer tab, with no repair for other tabs.
        /// The application list is then filled for the new page.
        /// </summary>
        private void tabControlClass_Selecting(object sender, TabControlCancelEventArgs e)
        {
            if (!e.TabPage.Enabled)
            {
                e.Cancel = true;
            }
            else
            {
                if (e.TabPage.Equals(tabPageManure)) RepairDailyLog(0);
                else if (e.TabPage.Equals(tabPageFertilizer)) RepairDailyLog(1);

                dataGridViewDailyLog.MultiSelect = e.TabPage.Equals(tabPageManure);
                fillCombColumnItems(e.TabPage, CurrentCropYear);
            }
        }

        /// <summary>
        /// Sends daily log rows to the applications. An empty grid only shows a message. With
        /// radioButtonAll checked, the user must confirm replacing what was sent before.
        /// addToApplications returns the report text, and a report containing OP_CANCELL ends the
        /// handler before any refresh.
        /// </summary>
        private void buttonAddApps_Click(object sender, EventArgs e)
        {
            string ss = "";
            NutrientPlannerAppliedEventArgs naea = new NutrientPlannerAppliedEventArgs();
            Farms farm = SnapPlus.GetData.Data.getCurrentFarm();
            int cnt = GridDataSource.Count;
            if (cnt <= 0)
            {
                ss = "No application records to send.";
                string caption = "Add Daily Log rows to applications.";
                // For farms that are not CAFO, the caption reads Record Log instead of Daily Log;
                // this file uses the same swap throughout.
                if (!SnapPlus.GetData.Data.isFarmCAFO()) caption = caption.Replace("Daily Log", "Record Log");

                System.Windows.Forms.MessageBox.Show(ss, caption);
                return;
            }
            if (radioButtonAll.Checked)
            {
                ss = "Replace all previously " +
                     "submitted daily log applications.\tContinue?";
                string caption = "Add Daily Log rows to applications.";
                if (!SnapPlus.GetData.Data.isFarmCAFO())
                {
                    caption = caption.Replace("Daily Log", "Record Log");
                    ss = ss.Replace("daily log", "record log");
                }

                if (System.Windows.Forms.MessageBox.Show(ss, caption,
                        MessageBoxButtons.OKCancel, MessageBoxIcon.Warning) != DialogResult.OK)
                    return;
            }

            int rr;
            string r = addToApplications(radioButtonAll.Checked, naea, out rr);
            if (r.Contains(OP_CANCELL)) return;

            // The grid is reloaded before the events are raised, so the count check below compares
            // against the reloaded rows.
            RefreshDailyLog(CurrentCropYear);
            addNutrientAppEvents(naea);
            ss = r;
            // A result reading "0 of" means nothing was sent, and a failed run is not a success
            // either, so neither is labelled a success.
            if (!r.Contains("0 of ") && !r.StartsWith("Operation failed")) ss = "Success - " + ss;

            // cnt was taken before sending. A different count after the reload, such as 12 rows
            // before and 10 after, is reported as entries moved to another crop year.
            if (cnt != GridDataSource.Count)
            {
                ss += "\r\n\r\nSome daily log entries have been moved to the crop year in which the applications were made.";
            }
            ActiveControl = dataGridViewDailyLog;

            if (!SnapPlus.GetData.Data.isFarmCAFO() && !string.IsNullOrEmpty(ss))
            {
                ss = ss.Replace("daily log", "record log");
            }

            System.Windows.Forms.MessageBox.Show(ss);
        }

        /// <summary>
        /// Exceptions from AddApplication are logged, not shown, so a failed add gives the user no
        /// message.
        /// </summary>
        private void buttonAdd_Click(object sender, EventArgs e)
        {
            try
            {
                AddApplication();
            }
            catch (Exception exc)
            {
                SnapPlus.Logging.Syslog.Log.WriteEntry(exc.Message, "DailyLog::AddApplication()", SnapPlus.Logging.Syslog.Log.Error);
            }
        }

        /// <summary>
        /// Shared by buttonDelete and another control: buttonDelete deletes the selected
        /// application, and any other sender deletes all of them. Either way the data is saved
        /// afterwards. An empty grid only shows a message.
        /// </summary>
        private void buttonDelete_Click(object sender, EventArgs e)
        {
            if (GridDataSource.Count <= 0)
            {
                string caption = "Delete Daily Log rows.";
                if (!SnapPlus.GetData.Data.isFarmCAFO()) caption = caption.Replace("Daily Log", "Record Log");
                string op = "    No records to Delete.    ";
                System.Windows.Forms.MessageBox.Show(op, caption);
                return;
            }

            if (sender == buttonDelete) DeleteApplication();
            else DeleteAllApplications();

            SnapPlus.UpdateData.Data.SaveToDatabase(false);
        }

        /// <summary>
        /// Opens the import dialog, preset to the current tab's class from GetTabClass. If records
        /// were imported with a crop year of at least Const.MIN_YEAR, that year is selected and
        /// loaded. A separate try block then reads the crop year limits again, refills the crop
        /// year list and repaints the grid, so it still runs when the first block logs an error.
        /// </summary>
        private void buttonImport_Click(object sender, EventArgs e)
        {
            int oldMin;
            int oldMax;
            SnapPlus.GetData.Data.getMinMaxCropYears(FarmID, Guid.Empty, out oldMin, out oldMax);

            DialogImportDailyLogPlus importDailyLog = new DialogImportDailyLogPlus();
            // The dialog reports progress through SetMainFormStatusText.
            importDailyLog.callbackDailyLogPlusImport = SetMainFormStatusText;

            int n = GetTabClass();
            importDailyLog.SetDefaultType(n);

            DialogResult dialogResult = importDailyLog.ShowDialog(this);
            DataGridView dgv = getControl();

            try
            {
                if (importDailyLog.RecordsImported > 0)
                {
                    if (importDailyLog.CropYear >= Const.MIN_YEAR)
                    {
                        setComboBoxCropYear(Guid.Empty, importDailyLog.CropYear);
                        RefreshDailyLog(importDailyLog.CropYear);
                    }
                }
                importDailyLog.Dispose();
            }
            catch (Exception exy)
            {
                SnapPlus.Logging.Syslog.Log.WriteEntry(exy.Message, "UserControlDailyLogPlus::buttonImport_Click()", SnapPlus.Logging.Syslog.Log.Warning);
            }

            try
            {
                int oldMxn = oldMin;
                int oldMxx = oldMax;
                SnapPlus.GetData.Data.getMinMaxCropYears(FarmID, Guid.Empty, out oldMxn, out oldMxx);
                fillCropYearItems(0);
                dgv.Refresh();
            }
            catch (Exception ecx)
            {
                SnapPlus.Logging.Syslog.Log.WriteEntry(ecx.Message, "UserControlDailyLogPlus::buttonImport_Click(01May13)", SnapPlus.Logging.Syslog.Log.Warning);
            }
        }

        /// <summary>
        /// Shared by the four navigation buttons: first and last jump to the ends, previous and
        /// next step by one, and the index is clamped to the list. With three years and the last
        /// one selected, Next gives 3, which is clamped to 2. The commit handler is called directly
        /// because setting SelectedIndex in code does not raise SelectionChangeCommitted.
        /// </summary>
        private void buttonNavigate_Click(object sender, EventArgs e)
        {
            // == -1 if count is 0
            int maxIndex = comboBoxCropYear.Items.Count - 1;
            if (maxIndex < 0) return;

            // SelectedIndex is -1 when nothing is selected; Previous then gives -2 and Next gives
            // 0, and both end at 0 after clamping.
            int i = comboBoxCropYear.SelectedIndex;
            if (sender == buttonFirstCropYear) i = 0;
            if (sender == buttonLastCropYear) i = maxIndex;
            if (sender == buttonPrevCropYear) i--;
            if (sender == buttonNextCropYear) i++;

            // If i = -1 -> No Rows -> i = 0
            if (i < 0) i = 0;
            if (i > maxIndex) i = maxIndex;
            comboBoxCropYear.SelectedItem = comboBoxCropYear.Items[i];
            comboBoxCropYear.SelectedIndex = i;
            comboBoxCropYear_SelectionChangeCommitted(sender, e);
        }

        private void buttonEllipse_Click(object sender, EventArgs e)
        {
            try
            {
                SourceCalculator();
            }
            catch (Exception exc)
            {
                SnapPlus.Logging.Syslog.Log.WriteEntry(exc.Message, "DailyLog::buttonEllipse_Click()", SnapPlus.Logging.Syslog.Log.Error);
            }
        }

        /// <summary>
        /// Reloads the log for the selected crop year, with CurrentCropYear passed to
        /// getSelectedCropYear.
        /// </summary>
        private void checkBoxDailyLogShowAll_CheckedChanged(object sender, EventArgs e)
        {
            int _cropYear = getSelectedCropYear(CurrentCropYear);

            RefreshDailyLog(_cropYear);
        }

        /// <summary>
        /// Skipped while the grid is refreshing or refresh is disabled, so no reload starts during
        /// a refresh.
        /// </summary>
        private void comboBoxCropYear_SelectionChangeCommitted(object sender, EventArgs e)
        {
            if (RefreshingGrid) return;
            if (DisableRefresh) return;

            setCafoLabels();

            RefreshDailyLog(comboBoxCropYear.SelectedItem.ToString());
        }

        /// <summary>
        /// Keeps Rate and Loads opposite each other. Both handlers are detached while one button is
        /// set from the other, so that change does not re-enter this method; they are reattached
        /// before the headers are redrawn.
        /// </summary>
        private void radioButtonReadOnly_CheckChanged(object sender, EventArgs e)
        {
            radioButtonRate.CheckedChanged -= radioButtonReadOnly_CheckChanged;
            radioButtonLoads.CheckedChanged -= radioButtonReadOnly_CheckChanged;

            if (sender == radioButtonRate) radioButtonLoads.Checked = !radioButtonRate.Checked;
            else radioButtonRate.Checked = !radioButtonLoads.Checked;

            radioButtonRate.CheckedChanged += radioButtonReadOnly_CheckChanged;
            radioButtonLoads.CheckedChanged += radioButtonReadOnly_CheckChanged;
            setGridHeaders();
        }

        /// <summary>
        /// BindingGrid stays set until the grid has at least as many rows as GridDataSource, or
        /// until the grid has no source or no data. loadAddedColumn runs only on the call where the
        /// flag changes from set to clear; later completions with the flag already clear do
        /// nothing.
        /// </summary>
        private void dataGridViewDailyLog_DataBindingComplete(object sender, DataGridViewBindingCompleteEventArgs e)
        {
            bool old = BindingGrid;
            DataGridView dataGridView = getControl();
            if (dataGridView.DataSource == null || GridDataSource.Count <= 0)
            {
                BindingGrid = false;
            }
            else
            {
                if (dataGridView.Rows.Count >= GridDataSource.Count) BindingGrid = false;
            }
            if (old && !BindingGrid)
            {
                loadAddedColumn();
            }
        }

        /// <summary>
        /// A click on the Notes cell of a bound row opens the notes dialog for that row, and OK
        /// writes the note to the bound row. Clicks on other cells or outside the bound rows do
        /// nothing.
        /// </summary>
        private void dataGridViewDailyLog_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            if (GridDataSource == null) return;

            DataGridView dg = sender as DataGridView;
            int cc = e.ColumnIndex;
            int rr = e.RowIndex;
            if (!SnapPlus.Utility.Controls.isValidGridCell(dg, cc, rr, GridDataSource.Count)) return;

            try
            {
                if (cc == ColumnNotes.Index)
                {
                    string sTitle = "Set Daily Log Notes";
                    if (!SnapPlus.GetData.Data.isFarmCAFO()) sTitle = sTitle.Replace("Daily Log", "Record Log");

                    string sNotes = GridDataSource[rr].Notes;
                    DialogEditNotes dlg = new DialogEditNotes();
                    dlg.SetTitle(sTitle);
                    dlg.SetHeader("Enter or edit notes.");
                    dlg.SetNote(sNotes);
                    DialogResult dResult = dlg.ShowDialog(this);
                    if (dResult == System.Windows.Forms.DialogResult.OK)
                    {
                        GridDataSource[rr].Notes = dlg.GetNote();
                        // The clicked cell is being edited (EditOnEnter): its editor takes the
                        // new note, or ending the edit writes the old text back.
                        dg.RefreshEdit();
                        dg.Refresh();
                    }
                    dlg.Dispose();
                }
            }
            catch (Exception exc)
            {
                SnapPlus.Logging.Syslog.Log.WriteEntry(exc.Message, "DailyLog::_CellClick()", SnapPlus.Logging.Syslog.Log.Error);
            }
        }

        /// <summary>
        /// Handles clicks on the Added check box. Checking it by hand is refused with
        /// ImportMessage. Unchecking asks to take the row back out of the applications. On OK,
        /// RemoveRowFromApplications runs, plannedAppID is cleared, and the row becomes editable
        /// while the Added cell becomes read-only. On Cancel the box stays checked and the row
        /// stays read-only.
        /// </summary>
        private void dataGridViewDailyLog_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            if (GridDataSource == null) return;

            int cc = e.ColumnIndex;
            int rr = e.RowIndex;

            DataGridView dg = sender as DataGridView;
            if (!SnapPlus.Utility.Controls.isValidGridCell(dg, cc, rr, GridDataSource.Count)) return;
            if (dg.CurrentCell == null) return;

            if (cc == ColumnAdded.Index)
            {
                // check is read before the pending edit is cancelled, so it holds the cell value
                // at the time of the click. The cancel and commit discard the check box's own
                // toggle, so only the value set below is kept.
                bool check = object.Equals(dg.CurrentCell.Value, ColumnAdded.TrueValue);
                dg.CancelEdit();
                dg.CommitEdit(DataGridViewDataErrorContexts.Commit);
                dg.Refresh();
                dg.CurrentCell.ReadOnly = false;

                if (!check)
                {
                    System.Windows.Forms.MessageBox.Show(ImportMessage,
                        "Checking 'Added' is not a user function.");
                }
                else if (System.Windows.Forms.MessageBox.Show("Remove log row from SnapPlus applications for edit.", 
                        "Remove log data from SnapPlus applications.", MessageBoxButtons.OKCancel) == DialogResult.OK)
                {
                    RemoveRowFromApplications(rr);
                    check = false;
                }

                if (check)
                {
                    dg.CurrentCell.Value = ColumnAdded.TrueValue;
                    dg.CurrentCell.ReadOnly = false;
                }
                else
                {
                    dg.CurrentCell.Value = ColumnAdded.FalseValue;
                    dg.CurrentCell.ReadOnly = true;
                }
                dg.CurrentRow.ReadOnly = check;
                if (!check)
                {
                    GridDataSource[rr].plannedAppID = Guid.Empty;
                }

                // Saved for every outcome, including Cancel and the refused check.
                SnapPlus.DataAccess.Data.Save(false);

                dg.CommitEdit(DataGridViewDataErrorContexts.Commit);
                dg.Refresh();
            }
        }

        /// <summary>
        /// Runs the field checks for a cell being left. Returns at once while the grid is empty,
        /// binding or refreshing, or while any Disable flag is set.
        /// </summary>
        private void dataGridViewDailyLog_CellValidating(object sender, DataGridViewCellValidatingEventArgs e)
        {
            #region validation

            if (GridDataSource == null) return;
            if (GridDataSource.Count == 0) return;
            if (BindingGrid) return;
            if (RefreshingGrid) return;
            if (DisableValidation || DisableRefresh || DisableRefreshDailyLog) return;

            DataGridView dg = sender as DataGridView;
            int cc = e.ColumnIndex;
            int rr = e.RowIndex;
            if (!SnapPlus.Utility.Controls.isValidGridCell(dg, cc, rr, GridDataSource.Count)) return;
            if (dg.Columns == null) return;
            if (dg.CurrentCell == null) return;
            if (e.FormattedValue == null) return;

            #endregion

            DataGridViewRow row = dg.Rows[rr];
            string s = string.Empty;
            string ss = string.Empty;

            try
            {
                s = e.FormattedValue.ToString();
                // validateCell gets a copy of the bound row rather than the row itself, and only
                // its message is used, shown through NotifyStatus. This handler never sets
                // e.Cancel, so a message does not keep the user in the cell.
                NutrientDailyLog newDataRow = new NutrientDailyLog();
                Classes.CopyTo(GridDataSource[rr], newDataRow);
                ss = validateCell(row, cc, s, ref newDataRow);
                NotifyStatus(ss.Trim());
            }
            catch (Exception exc)
            {
                SnapPlus.Logging.Syslog.Log.WriteEntry(exc.Message, "_CellValidating()", SnapPlus.Logging.Syslog.Log.Error);
            }
        }

        /// <summary>
        /// After an Acres Applied edit, recomputes the row's percent of field; other columns and
        /// the header row are ignored.
        /// </summary>
        private void dataGridViewDailyLog_CellValidated(object sender, DataGridViewCellEventArgs e)
        {
            int rr = e.RowIndex;
            int cc = e.ColumnIndex;
            if (rr < 0 || !cc.Equals(ColumnAcresApplied.Index)) return;

            SetPercentOfField(GridDataSource[rr]);
        }

        /// <summary>
        /// While the current cell is in the Driver column, the editing combo box is switched to
        /// DropDown style, which lets it accept typed text as well as list items.
        /// </summary>
        private void ComboBoxDriver_SelectedIndexChanged(object sender, EventArgs e)
        {
            DataGridView dgv = dataGridViewDailyLog;
            if (dgv.CurrentCell == null) return;

            int rr = dgv.CurrentCell.RowIndex;
            int cc = dgv.CurrentCell.ColumnIndex;

            if (cc == ColumnDriver.Index)
            {
                ComboBox cb = sender as ComboBox;
                if (cb == null) return;
                if (cb.DropDownStyle != ComboBoxStyle.DropDown)
                {
                    cb.DropDownStyle = ComboBoxStyle.DropDown;
                }
            }

        }

        #endregion Daily Log
    }
}

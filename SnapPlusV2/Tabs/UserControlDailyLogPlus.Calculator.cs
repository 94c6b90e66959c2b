/*
 * Releases the tab's designer components and holds a calculator that turns a total amount into a
 * rate per acre or a number of loads for the selected daily log row. SourceCalculator reads the
 * row under the grid's current cell from GridDataSource and checks field acres, applied acres,
 * spreader volume and source type in turn, stopping with a message at the first check that fails.
 * It then asks for a total and writes the result into that row. The rate and load helpers each
 * fill one column from values already stored in the same NutrientDailyLog object. Leaving the grid
 * saves data to the database.
 */
namespace SnapPlusV2.Tabs
{
    public partial class UserControlDailyLogPlus : System.Windows.Forms.UserControl
    {
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // Designer-owned components are released only on an explicit dispose, not from a
            // finalizer; the base control is disposed in both cases.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region not used
        private void disableCalculateButtons()
        {
            // The button is hidden only if it is showing, and Invalidate asks for a repaint of the
            // area it covered.
            if (this.buttonEllipse.Visible)
            {
                this.buttonEllipse.Visible = false;
                this.buttonEllipse.Invalidate();
            }
        }

        private void SourceCalculator()
        {
            // The grid's current row index is used directly as an index into GridDataSource, so
            // the grid rows and the list must stay in the same order.
            System.Windows.Forms.DataGridView dvg = this.dataGridViewDailyLog;
            if (dvg == null) return;
            if (dvg.CurrentRow == null) return;
            if (dvg.CurrentCell == null) return;
            int index = dvg.CurrentCell.RowIndex;
            if (index < 0 || index >= this.GridDataSource.Count) return;
            // The target column is Rate unless the loads option is checked; focus returns to this
            // column in the same row once a value is stored.
            int columnIndex = ColumnRate.Index;
            if (radioButtonLoads.Checked) columnIndex = ColumnLoads.Index;
            if (radioButtonRate.Checked && !columnIndex.Equals(ColumnRate.Index)) return;
            if (radioButtonLoads.Checked && !columnIndex.Equals(ColumnLoads.Index)) return;

            SnapPlus.DejaDAL.Fields field = SnapPlus.GetData.Data.getFieldByID(this.GridDataSource[index].farmID, this.GridDataSource[index].fieldID);
            SnapPlus.DejaDAL.NutrientDailyLog spreadableAcres = this.GridDataSource[index];
            // The row is passed by ref, so the call may update or replace what spreadableAcres
            // refers to before its fieldAcres is compared below.
            SnapPlus.GetData.Data.getDefaultSpreadableAcres(field, ref spreadableAcres);
            // On the grazing and lime tabs, the row's fieldAcres is reset to the field's farmed
            // acres whenever the two differ.
            if (getTabIndex().Equals(getTabIndex(this.tabPageGrazing)) || getTabIndex().Equals(getTabIndex(this.tabPageLime)))
            {
                if (!SnapPlus.GetData.Data.getFarmedAcres(field).Equals(spreadableAcres.fieldAcres))
                {
                    this.GridDataSource[index].fieldAcres = SnapPlus.GetData.Data.getFarmedAcres(field);
                }
            }

            #region field acres
            // The message starts with the date column's header and the row's AppDate so the user
            // can find the row; nothing in the row is changed.
            if (this.GridDataSource[index].fieldAcres <= 0)
            {
                string msg = dvg.Columns[SnapPlus.ReadOnlyVariables.Data_Date].HeaderText + " " + this.GridDataSource[index].AppDate + "\r\nThe field must have a size";
                string title = "Missing field acres";
                System.Windows.Forms.MessageBox.Show(msg, title);
                return;
            }
            double acres = this.GridDataSource[index].AcresApplied;
            if (acres <= 0)
            {
                string msg = dvg.Columns[SnapPlus.ReadOnlyVariables.Data_Date].HeaderText + " " + this.GridDataSource[index].AppDate + "\r\nThe applied acres must be more than 0";
                string title = "Missing spreadable acres";
                System.Windows.Forms.MessageBox.Show(msg, title);
                return;
            }
            #endregion
            #region source volume
            double volume = this.GridDataSource[index].SpreaderVolume;
            // Only the manure tab needs a spreader volume, and the user is asked for one when the
            // stored volume is 0.001 or less.
            if (getTabIndex().Equals(getTabIndex(this.tabPageManure)))
            {
                if (volume <= 0.001)
                {
                    #region spread volume

                    // The range comes from the class or the lowercased source type. For example,
                    // "Liquid Slurry" contains "liq", giving 0 to 100000000 gallons. If nothing
                    // matches, max stays 0 and units stays empty, so the dialog allows only 0.
                    double max = 0; string units = "";// amount 0 to maximum
                    string SourceType = this.GridDataSource[index].sourceType.ToLower();
                    string className = getClassIndex().ToString();
                    if (className == (SnapPlus.Utility.Lists.Data.DailyLogClasses["Fertilizer"]).ToString())
                    {
                        max = 10000;
                        units = "tons";
                    }
                    else if (SourceType.Contains("liq") || SourceType.Contains("slur"))
                    {
                        max = 100000000;
                        units = "gallons";
                    }
                    else if (SourceType.Contains("dry") || SourceType.Contains("solid") || SourceType.Contains("graz"))
                    {
                        max = 1000000;
                        units = "tons";
                    }
                    SnapPlusV2.Dialogs.DialogInputBox DialogInputBox = new SnapPlusV2.Dialogs.DialogInputBox("The spreader volume missing\r\nEnter volume 0 to " + max.ToString() + " " + units, "0", 0, max);
                    System.Windows.Forms.DialogResult ok = DialogInputBox.ShowDialog(this);
                    if (ok == System.Windows.Forms.DialogResult.OK)
                    {
                        volume = DialogInputBox.getDoubleValue();
                        // Only a positive entry is stored. A cancel or a 0 leaves volume at its
                        // old value, and the next check ends the method.
                        if (volume > 0) this.GridDataSource[index].SpreaderVolume = volume;
                    }
                    #endregion
                }
                if (volume <= 0) return;
            }
            #endregion

            #region source type
            string source = this.GridDataSource[index].sourceName;
            string sourceclass = this.GridDataSource[index].sourceClass.ToLower();
            string sourcetype = this.GridDataSource[index].sourceType.ToLower();
            // The type is lowercased above, so the matches below are not case sensitive. A blank
            // type stops the method with a message naming the source.
            if (string.IsNullOrWhiteSpace(sourcetype))
            {
                string msg = source + " is unknown. Select valid source.";
                System.Windows.Forms.MessageBox.Show(msg);
                return;
            }
            #endregion
            #region options
            if (getTabIndex().Equals(getTabIndex(this.tabPageGrazing)))
            {
                #region herd day calculator
                // On the grazing tab the volume is set to 1 and the grazing estimator opens
                // instead of the input box. Only herds for the row's crop year with a total daily
                // production above 0 count.
                this.GridDataSource[index].SpreaderVolume = 1;
                int year = this.GridDataSource[index].CropYear;
                System.Collections.Generic.List<SnapPlus.DejaDAL.GrazingHerds> herds = SnapPlus.GetData.Data.getGrazingHerds(System.Guid.Empty, year).FindAll(f => f.TotalDailyProduction > 0);
                if (herds.Count.Equals(0))
                {
                    string title = "No herds defined for " + year.ToString();
                    string msg = "To use the 'Grazing application rate estimator' with the daily log you must fully define your herds.\r\n\r\nGo to 'Nutrients|Grazing herd setup' to compete defining your herds for " + year.ToString() + ".\r\n\r\nNOTE: Herds with a 'Total daily production (all animals)' of 0 will not be available to the estimator.";
                    // Farms that are not CAFO see "record log" in place of "daily log" in the
                    // message.
                    if (!SnapPlus.GetData.Data.isFarmCAFO()) msg = msg.Replace("daily log", "record log");
                    System.Windows.Forms.MessageBox.Show(msg, title);
                    return;
                }
                // The dialog is placed at the control's horizontal centre and 10 pixels below its
                // top. The method returns after the dialog closes, whatever the result.
                int x_pos = this.Left + (this.Width / 2);
                int y_pos = this.Top + 10;   // move top
                SnapPlusV2.Dialogs.DialogGrazingEstimator DialogGrazingEstimator = new Dialogs.DialogGrazingEstimator(x_pos, y_pos);
                System.Windows.Forms.DialogResult dr = DialogGrazingEstimator.ShowDialog();
                return;
                #endregion
            }

            double value = 0;
            double maxAmount = 0;
            string type = "";
            // These are the same ranges as the volume prompt, except that an unmatched source type
            // ends the method here instead of showing a box limited to 0.
            int Class = getClassIndex();
            if (Class.Equals(SnapPlus.Utility.Lists.Data.DailyLogClasses["Fertilizer"]))
            {
                maxAmount = 10000;
                type = "tons";
            }
            else if (sourcetype.Contains("liq") || sourcetype.Contains("slur"))
            {
                maxAmount = 100000000;
                type = "gallons";
            }
            else if (sourcetype.Contains("dry") || sourcetype.Contains("solid") || sourcetype.Contains("graz"))
            {
                maxAmount = 1000000;
                type = "tons";
            }
            else return;
            string boxTitle = "Daily Log rate calculator";
            if (!SnapPlus.GetData.Data.isFarmCAFO()) boxTitle = boxTitle.Replace("Daily Log", "Record Log");
            string boxMsg = "Type in the total number of " + type + " to be applied to this field and the rate will be calculated.";
            // In loads mode "rate" becomes "load" in both texts, so the title reads "Daily Log
            // load calculator" and the message says the load will be calculated.
            if (radioButtonLoads.Checked)
            {
                boxTitle = boxTitle.Replace("rate", "load");
                boxMsg = boxMsg.Replace("rate", "load");
            }
            string defaultValue = value.ToString();
            SnapPlusV2.Dialogs.DialogInputBox dialogInputBox = new SnapPlusV2.Dialogs.DialogInputBox(boxTitle, boxMsg, defaultValue, 0, maxAmount);

            // A cancelled dialog is disposed and the row is left unchanged.
            if (!dialogInputBox.ShowDialog(this).Equals(System.Windows.Forms.DialogResult.OK)) dialogInputBox.Dispose();
            else
            {
                // The validation handlers are detached while CurrentCell is cleared so leaving the
                // edited cell does not run the grid's validation. Detaching before reattaching
                // keeps each handler subscribed once.
                this.dataGridViewDailyLog.CellValidated -= new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridViewDailyLog_CellValidated);
                this.dataGridViewDailyLog.CellValidating -= new System.Windows.Forms.DataGridViewCellValidatingEventHandler(this.dataGridViewDailyLog_CellValidating);
                dvg.CurrentCell = null;
                this.dataGridViewDailyLog.CellValidated += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridViewDailyLog_CellValidated);
                this.dataGridViewDailyLog.CellValidating += new System.Windows.Forms.DataGridViewCellValidatingEventHandler(this.dataGridViewDailyLog_CellValidating);

                value = dialogInputBox.getDoubleValue();

                if (radioButtonRate.Checked)
                {
                    // In rate mode the total is spread over the applied acres. For example, 20000
                    // gallons on 10 acres gives 2000, which passes through getAppliedRate before
                    // loads are worked out from the stored rate.
                    double total = getAppliedRate(value / acres);
                    this.GridDataSource[index].Rate = total;
                    this.GridDataSource[index].NumberOfLoads = calculateLoads(this.GridDataSource[index]);
                }
                else
                {
                    // In loads mode the total is divided by the spreader volume and passed through
                    // getAppliedLoads, and the rate is then worked back from the stored loads.
                    double total = getAppliedLoads(value / volume);
                    this.GridDataSource[index].NumberOfLoads = total;
                    this.GridDataSource[index].Rate = calculateRate(this.GridDataSource[index]);
                }
                // The grid is redrawn so both new values show, and the target cell of the same row
                // is selected again.
                dvg.Refresh();
                dvg.CurrentCell = dvg.Rows[index].Cells[columnIndex];
            }
            #endregion
        }

        /// <summary>
        /// Rate is volume times loads over applied acres; for example, 4000 gallons times 5 loads
        /// on 10 acres gives 2000. With acres at 0 or below, the stored Rate is kept. The result
        /// passes through getAppliedRate and is written back to obj before it is returned.
        /// </summary>
        private double calculateRate(SnapPlus.DejaDAL.NutrientDailyLog obj, bool isSolid)
        {
            #region rate
            double acres = obj.AcresApplied;
            double loads = obj.NumberOfLoads;
            double rate = obj.Rate;
            double volume = obj.SpreaderVolume;
            if (acres > 0)
            {
                rate = (volume) * loads / acres;
            }
            rate = getAppliedRate(rate);
            obj.Rate = rate;
            return rate;
            #endregion
        }
        /// <summary>
        /// Same computation as the overload above; SourceCalculator uses this one after storing a
        /// load count.
        /// </summary>
        private double calculateRate(SnapPlus.DejaDAL.NutrientDailyLog obj)
        {
            #region rate
            double acres = obj.AcresApplied;
            double loads = obj.NumberOfLoads;
            double rate = obj.Rate;
            double volume = obj.SpreaderVolume;
            if (acres > 0)
            {
                rate = (volume) * loads / acres;
            }
            rate = getAppliedRate(rate);
            obj.Rate = rate;
            return rate;
            #endregion
        }
        /// <summary>
        /// Loads are applied acres times rate over spreader volume; for example, 10 acres at 2000
        /// with a 4000 volume gives 5 loads. With a volume of 0 or below, the stored NumberOfLoads
        /// is kept. The result passes through getAppliedLoads and is written back to obj.
        /// </summary>
        private double calculateLoads(SnapPlus.DejaDAL.NutrientDailyLog obj)
        {
            #region loads
            double acres = obj.AcresApplied;
            double loads = obj.NumberOfLoads;
            double rate = obj.Rate;
            double volume = obj.SpreaderVolume;
            if (volume > 0)
            {
                loads = (acres) * rate / volume;
            }
            loads = getAppliedLoads(loads);
            obj.NumberOfLoads = loads;
            return loads;
            #endregion
        }

        private void groupBoxSendAll_HelpRequested(object sender, System.Windows.Forms.HelpEventArgs hlpevent)
        {
            // A help request on the group box opens a PDF with a fixed name from the documentation
            // folder.
            string path = SnapPlus.Utility.Paths.SnapPlusDocsDir + "Whats New in 14.1 Daily Log.PDF";
            SnapPlus.Utility.References.Open(path);
        }
        #endregion

        #region changed events
        private void dataGridViewDailyLog_Leave(object sender, System.EventArgs e)
        {
            // Leaving the grid saves the data, so edits made in the grid are stored once focus
            // moves elsewhere.
            SnapPlus.UpdateData.Data.SaveToDatabase(false);
        }
        #endregion
    }
}

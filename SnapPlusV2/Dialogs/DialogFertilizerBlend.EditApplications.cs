/*
 * Lets the user edit planned manure or fertilizer applications in a grid, delete planned
 * applications by season and crop year, and work out a quick blend from up to three fertilizers. A
 * grid cell click goes to editManure or editFertilizer depending on AllocateCode. Those methods
 * change the clicked application and can copy the same change to other applications of the same
 * source, after which the click handler saves. The delete handlers gather the touched fields into
 * the shared UpdateFields list, which the send and delete buttons then report on before closing.
 * The quick blend reads typed or listed formulations and pounds from the form and writes the
 * result to BlendSource.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using SnapPlus;
using SnapPlus.DejaDAL;
using SnapPlus.Utility;

namespace SnapPlusV2.Dialogs
{
    public partial class DialogFertilizerBlend : Form
    {
        #region Update Applications

        /// <summary>
        /// Edits one manure application row on a click in the season or rate column, or shows its
        /// notes. It returns true only when the clicked row's season or rate actually changed;
        /// clicks on other columns and out-of-range rows return false.
        /// </summary>
        private bool editManure(DataGridView control, int rr, int cc)
        {
            NutrientApps theApp;
            bool isUpdated = false;
            // The row index rr indexes both this list and the grid's rows, so the grid rows are
            // taken to be in the same order as the list.
            List<NutrientApps> gridDataSource = GridDataSourceManure;
            int nNC = 0; string NCStr = Lists.Data.NutrientClassStr[nNC];
            if (rr < 0 || rr >= gridDataSource.Count) return isUpdated;
            theApp = gridDataSource[rr];
            // Other applications that use the same source, leaving out the clicked one by its ID.
            // These are the candidates for the "update all" prompt.
            List<NutrientApps> sameApps = gridDataSource.FindAll(delegate (NutrientApps f) { return f.sourceID.Equals(theApp.sourceID) && !f.ID.Equals(theApp.ID); });
            bool isSolid = theApp.IsSolid;
            // A notes click only shows the text and reports no change.
            if (cc.Equals(ColumnNotes.Index))
            {
                MessageBox.Show(this, theApp.Notes);
                return isUpdated;
            }
            else if (cc.Equals(ColumnSeason.Index))
            {
                // Class index 0 picks the season list and label used for this dialog.
                List<string> thelist = Lists.Data.getSeasonsList(nNC);
                DialogComboBox db = new DialogComboBox(NCStr + " application season", "Select the season", thelist, false);
                if (db.ShowDialog() == DialogResult.OK)
                {
                    string result = db.getResult();
                    isUpdated = !theApp.Season.Equals(result);
                    // This filter runs before theApp.Season is overwritten, so it keeps only the
                    // partners that still share the old season. For example, if the row moves from
                    // Fall to Spring, only the other Fall applications of this source are offered
                    // the change.
                    sameApps = sameApps.FindAll(delegate (NutrientApps f) { return f.Season.Equals(theApp.Season); });
                    theApp.Season = result;
                    theApp.SeasonCode = Lists.Data.Seasons[result];
                    control.Rows[rr].Cells[cc].Value = result;
                    // The user is asked only when the value really changed and at least one
                    // partner exists. With one partner the text becomes "There is 1 '<source>'
                    // application." instead of the plural form.
                    if (isUpdated && sameApps.Count > 0)
                    {
                        string ss = "There are " + sameApps.Count.ToString() + " '" + theApp.sourceName + "' applications.";
                        System.Windows.Forms.DialogResult yesnoresult;
                        if (sameApps.Count == 1) ss = ss.Replace("applications", "application").Replace(" are ", " is ");
                        string ss2 = "Update all seasons to '" + result + "'";
                        yesnoresult = System.Windows.Forms.MessageBox.Show(this, ss, ss2, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                        if (yesnoresult.Equals(System.Windows.Forms.DialogResult.Yes))
                        {
                            // Each partner is found again in the grid by ID rather than by
                            // position, so its cell shows the new season even if its row is not
                            // next to the clicked one.
                            foreach (NutrientApps app in sameApps)
                            {
                                app.Season = result;
                                app.SeasonCode = Lists.Data.Seasons[result];
                                int rrr = gridDataSource.FindIndex(delegate (NutrientApps f) { return f.ID.Equals(app.ID); });  // gets the proper row
                                if (rrr >= 0)
                                    control.Rows[rrr].Cells[cc].Value = result;
                            }
                        }
                    }
                    control.Refresh();
                }
            }
            else if (cc.Equals(ColumnRate.Index))
            {
                double rate = theApp.AppliedRate;
                // The input box starts at the current rate and takes values from 0 up to three
                // times that rate. For example, a rate of 10 allows up to 30.
                DialogInputBox db = new DialogInputBox(NCStr + " application rate", "Enter rate: ", rate.ToString(), 0.0, rate * 3.0);
                // Solid manure rates are rounded to one decimal and liquid rates to whole numbers.
                int int1 = 1;
                if (!isSolid) int1 = 0;
                db.setRoundingDecimals(int1);
                if (db.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    rate = db.getDoubleValue();
                    isUpdated = !theApp.AppliedRate.Equals(rate);
                    // This matches partners on the old rate before it is replaced, so only
                    // applications that had the same rate as the clicked row are offered the new
                    // one.
                    sameApps = sameApps.FindAll(delegate (NutrientApps f) { return f.AppliedRate.Equals(theApp.AppliedRate); });
                    theApp.AppliedRate = rate;
                    // The total is kept in step with the rate. For example, 2.5 per acre on 40
                    // acres gives 100.
                    theApp.TotalApplied = theApp.AppliedRate * theApp.AppliedAcres;
                    control.Rows[rr].Cells[cc].Value = rate;
                    if (isUpdated && sameApps.Count > 0)
                    {
                        string ss = "There are " + sameApps.Count.ToString() + " '" + theApp.sourceName + "' applications.";
                        System.Windows.Forms.DialogResult yesnoresult;
                        if (sameApps.Count == 1) ss = ss.Replace("applications", "application").Replace(" are ", " is ");
                        string ss2 = "Update all rates to '" + rate.ToString() + "'";
                        yesnoresult = System.Windows.Forms.MessageBox.Show(this, ss, ss2, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                        if (yesnoresult.Equals(System.Windows.Forms.DialogResult.Yes))
                        {
                            foreach (NutrientApps app in sameApps)
                            {
                                app.AppliedRate = rate;
                                app.TotalApplied = app.AppliedRate * app.AppliedAcres;
                                int rrr = gridDataSource.FindIndex(delegate (NutrientApps f) { return f.ID.Equals(app.ID); });  // gets the proper row
                                if (rrr >= 0)
                                    control.Rows[rrr].Cells[cc].Value = rate;
                            }
                        }
                    }
                    control.Refresh();
                }
            }
            // The caller gets whether the clicked row itself changed. Partner updates do not
            // affect this value.
            return isUpdated;
        }

        /// <summary>
        /// Does the same season and rate editing as editManure for the fertilizer grid list, using
        /// class index 1. The row-range check, the partner matching on the old value, the yes/no
        /// prompt and the TotalApplied update follow the same steps.
        /// </summary>
        private bool editFertilizer(DataGridView control, int rr, int cc)
        {
            FertilizerApps theApp;
            bool isUpdated = false;
            List<FertilizerApps> gridDataSource = GridDataSource;
            int nNC = 1; string NCStr = Lists.Data.NutrientClassStr[nNC];
            if (rr < 0 || rr >= gridDataSource.Count) return isUpdated;
            theApp = gridDataSource[rr];
            List<FertilizerApps> sameApps = gridDataSource.FindAll(delegate (FertilizerApps f) { return f.sourceID.Equals(theApp.sourceID) && !f.ID.Equals(theApp.ID); });
            bool isSolid = theApp.IsSolid;
            // Notes are shown here without returning early. Since the notes column is not the
            // season or rate column, neither branch below runs and the method returns false.
            if (cc.Equals(ColumnNotes.Index))
            {
                MessageBox.Show(theApp.Notes);
            }
            if (cc.Equals(ColumnSeason.Index)
)
            {
                List<string> thelist = Lists.Data.getSeasonsList(nNC);
                DialogComboBox db = new DialogComboBox(NCStr + " application season", "Select the season", thelist, false);
                if (db.ShowDialog() == DialogResult.OK)
                {
                    string result = db.getResult();
                    isUpdated = !theApp.Season.Equals(result);
                    sameApps = sameApps.FindAll(delegate (FertilizerApps f) { return f.Season.Equals(theApp.Season); });
                    theApp.Season = result;
                    theApp.SeasonCode = Lists.Data.Seasons[result];
                    control.Rows[rr].Cells[cc].Value = result;
                    if (isUpdated && sameApps.Count > 0)
                    {
                        string ss = "There are " + sameApps.Count.ToString() + " '" + theApp.sourceName + "' applications.";
                        System.Windows.Forms.DialogResult yesnoresult;
                        if (sameApps.Count == 1) ss = ss.Replace("applications", "application").Replace(" are ", " is ");
                        string ss2 = "Update all seasons to '" + result + "'";
                        yesnoresult = System.Windows.Forms.MessageBox.Show(this, ss, ss2, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                        if (yesnoresult.Equals(System.Windows.Forms.DialogResult.Yes))
                        {
                            foreach (FertilizerApps app in sameApps)
                            {
                                app.Season = result;
                                app.SeasonCode = Lists.Data.Seasons[result];
                                int rrr = gridDataSource.FindIndex(delegate (FertilizerApps f) { return f.ID.Equals(app.ID); });  // gets the proper row
                                if (rrr >= 0)
                                    control.Rows[rrr].Cells[cc].Value = result;
                            }
                        }
                    }
                    control.Refresh();
                }
            }
            else if (cc.Equals(ColumnRate.Index))
            {
                double rate = theApp.AppliedRate;
                DialogInputBox db = new DialogInputBox(NCStr + " application rate", "Enter rate: ", rate.ToString(), 0.0, rate * 3.0);
                // Fertilizer rates are always rounded to one decimal, whatever IsSolid says.
                db.setRoundingDecimals(1);
                if (db.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    rate = db.getDoubleValue();
                    isUpdated = !theApp.AppliedRate.Equals(rate);
                    // Partners are matched on the rate the clicked row had before the edit, as in
                    // the manure path.
                    sameApps = sameApps.FindAll(delegate (FertilizerApps f) { return f.AppliedRate.Equals(theApp.AppliedRate); });
                    theApp.AppliedRate = rate;
                    theApp.TotalApplied = theApp.AppliedRate * theApp.AppliedAcres;
                    control.Rows[rr].Cells[cc].Value = rate;
                    if (isUpdated && sameApps.Count > 0)
                    {
                        string ss = "There are " + sameApps.Count.ToString() + " '" + theApp.sourceName + "' applications.";
                        System.Windows.Forms.DialogResult yesnoresult;
                        if (sameApps.Count == 1) ss = ss.Replace("applications", "application").Replace(" are ", " is ");
                        string ss2 = "Update all rates to '" + rate.ToString() + "'";
                        yesnoresult = System.Windows.Forms.MessageBox.Show(this, ss, ss2, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                        if (yesnoresult.Equals(System.Windows.Forms.DialogResult.Yes))
                        {
                            foreach (FertilizerApps app in sameApps)
                            {
                                app.AppliedRate = rate;
                                app.TotalApplied = app.AppliedRate * app.AppliedAcres;
                                int rrr = gridDataSource.FindIndex(delegate (FertilizerApps f) { return f.ID.Equals(app.ID); });  // gets the proper row
                                if (rrr >= 0)
                                    control.Rows[rrr].Cells[cc].Value = rate;
                            }
                        }
                    }
                    control.Refresh();
                }
            }
            return isUpdated;
        }

        /// <summary>
        /// Sends a click on a valid grid cell to the manure or fertilizer editor, then saves.
        /// </summary>
        private void dataGridViewFields_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            string st = className + "dataGridViewFields_CellClick";
            DataGridView gv = sender as DataGridView;
            if (!GridControl.isValidGridRowColunm(gv, e.RowIndex, e.ColumnIndex)) return;
            int rr = e.RowIndex; int cc = e.ColumnIndex;
            // AllocateCode 1 edits manure and 0 edits fertilizer. Any other code edits nothing,
            // but the save below still runs.
            if (AllocateCode.Equals(1)) editManure(gv, rr, cc);
            else if (AllocateCode.Equals(0)) editFertilizer(gv, rr, cc);
            // Saving happens after every valid click, whether or not anything changed and whether
            // or not the user cancelled a dialog.
            DataAccess.Data.Save(false);
        }

        /// <summary>
        /// Reacts to a committed season choice. Only comboBoxSeason changes the spread-area box,
        /// and the grid is rebuilt in every case where an item is selected.
        /// </summary>
        private void comboBoxSeason_SelectionChangeCommitted(object sender, EventArgs e)
        {
            ComboBox cb = sender as ComboBox;
            if (cb.SelectedItem == null) return;
            string ss = cb.SelectedItem.ToString();
            if (cb.Equals(comboBoxSeason))
            {
                // Winter turns off the spread-area choice and resets it to the first item, so no
                // other area can stay selected for winter.
                if (ss.Equals("Winter"))
                {
                    comboBoxSpreadArea.Enabled = false;
                    comboBoxSpreadArea.SelectedItem = comboBoxSpreadArea.Items[0];
                }
                else
                    comboBoxSpreadArea.Enabled = true;
            }
            // The grid is rebuilt after the spread-area state is set, so it reads the final combo
            // values.
            UpdateGrid();
        }

        /// <summary>
        /// Sends the planned applications. When any fields were updated, it reports the count and
        /// crop year and closes the dialog.
        /// </summary>
        private void buttonSend_Click(object sender, EventArgs e)
        {
            // Nothing is sent while SpreaderCapacity is below 1.
            if (SpreaderCapacity < 1) return;
            SendToApplications();
            if (UpdateFields.Count > 0)
            {
                string ss = "Added " + UpdateFields.Count.ToString() + " - " + CropYear.ToString() + " fertilizer planned applications.\r\n\r\n    The non-erosion models will now be run.";
                // The message is written for fertilizer and reworded to manure for code 1 or lime
                // for code 2.
                if (AllocateCode.Equals(1)) ss = ss.Replace("fertilizer", "manure");
                else if (AllocateCode.Equals(2)) ss = ss.Replace("fertilizer", "lime");    // lime
                MessageBox.Show(this, ss);
                Close();
            }
        }
        /// <summary>
        /// After an OK/Cancel confirmation, deletes the crop year's planned fertilizer applications
        /// for each checked season and adds every touched field to UpdateFields. Actual
        /// applications are never deleted.
        /// </summary>
        private void DeleteApplications_Fertilizers()
        {
            System.Windows.Forms.DialogResult dr;
            dr = System.Windows.Forms.MessageBox.Show("Delete " + CropYear.ToString() + " fertilizer planned applications", "Continue?", System.Windows.Forms.MessageBoxButtons.OKCancel);
            if (dr == System.Windows.Forms.DialogResult.OK)
            {
                List<Guid> fieldsToBeChanged;
                List<FertilizerApps> apps, sameApps;
                fieldsToBeChanged = new List<Guid>();
                // All fertilizer applications for the farm and crop year are loaded once, then
                // filtered for each checked season.
                apps = GetData.Data.getFertilizerApps(FarmID, CropYear);
                foreach (object ob in checkedListBoxDeleteSeasons.CheckedItems)
                {
                    string season = ob.ToString();
                    // Checked items that are not among the known season strings are skipped.
                    if (Lists.Data.SeasonStr.ContainsValue(season))
                    {
                        // Seasons are matched without regard to letter case; actual applications are kept.
                        sameApps = apps.FindAll(delegate (FertilizerApps Item) { return Item.Season.Equals(season, StringComparison.OrdinalIgnoreCase) && !Item.IsActual; });
                        foreach (FertilizerApps f in sameApps)
                        {
                            Guid ID;
                            // Find returns Guid.Empty when the field is not yet listed, so each
                            // field ID is added only once even if it has several deleted
                            // applications.
                            ID = fieldsToBeChanged.Find(delegate (Guid f2) { return f2.Equals(f.fieldID); });
                            if (ID.Equals(Guid.Empty))
                                fieldsToBeChanged.Add(f.fieldID);
                        }
                        // The matched applications for this season are removed before the next
                        // season is handled.
                        RemoveData.Data.DeleteFromList(sameApps);
                    }
                }
                // The deletions are saved before the fields are looked up and queued.
                DataAccess.Data.Save(false);
                foreach (Guid ID in fieldsToBeChanged)
                {
                    // A field already in UpdateFields is not added again. This matters when
                    // fertilizer, manure and lime deletions run one after another in the same
                    // click.
                    if (UpdateFields.FindIndex(delegate (Fields Item) { return Item.ID.Equals(ID); }) < 0)
                    {
                        Fields f = GetData.Data.getFieldByID(FarmID, ID);          //gets the existing fiels
                        UpdateFields.Add(f);                      //adds it to the list of fields to be updated
                    }
                }
                DataAccess.Data.Save(false);
            }
        }

        /// <summary>
        /// Works like the fertilizer deletion but on manure (nutrient) applications. It keeps
        /// actual applications, collects distinct field IDs, deletes by checked season and appends
        /// new fields to UpdateFields.
        /// </summary>
        private void DeleteApplications_Manure()
        {
            System.Windows.Forms.DialogResult dr;
            dr = System.Windows.Forms.MessageBox.Show(this, "Delete " + CropYear.ToString() + " manure planned applications", "Continue?", System.Windows.Forms.MessageBoxButtons.OKCancel);
            if (dr == System.Windows.Forms.DialogResult.OK)
            {
                List<Guid> fieldsToBeChanged;
                List<NutrientApps> apps, sameApps;
                fieldsToBeChanged = new List<Guid>();
                apps = GetData.Data.getNutrientApps(FarmID, CropYear);
                foreach (object ob in checkedListBoxDeleteSeasons.CheckedItems)
                {
                    string season = ob.ToString();
                    if (Lists.Data.SeasonStr.ContainsValue(season))
                    {
                        sameApps = apps.FindAll(delegate (NutrientApps Item) { return Item.Season.Equals(season, StringComparison.OrdinalIgnoreCase) && !Item.IsActual; });
                        foreach (NutrientApps f in sameApps)
                        {
                            Guid ID;
                            ID = fieldsToBeChanged.Find(delegate (Guid f2) { return f2.Equals(f.fieldID); });
                            if (ID.Equals(Guid.Empty))
                                fieldsToBeChanged.Add(f.fieldID);
                        }
                        RemoveData.Data.DeleteFromList(sameApps);
                    }
                }
                DataAccess.Data.Save(false);
                foreach (Guid ID in fieldsToBeChanged)
                {
                    if (UpdateFields.FindIndex(delegate (Fields Item) { return Item.ID.Equals(ID); }) < 0)
                    {
                        Fields f = GetData.Data.getFieldByID(FarmID, ID);          //gets the existing fiels
                        UpdateFields.Add(f);                      //adds it to the list of fields to be updated
                    }
                }
                DataAccess.Data.Save(false);
            }
        }
        /// <summary>
        /// Works like the fertilizer deletion but on lime applications, with the same confirmation,
        /// season matching, field collection and two saves.
        /// </summary>
        private void DeleteApplications_Lime()
        {
            System.Windows.Forms.DialogResult dr;
            dr = System.Windows.Forms.MessageBox.Show(this, "Delete " + CropYear.ToString() + " lime planned applications", "Continue?", System.Windows.Forms.MessageBoxButtons.OKCancel);
            if (dr == System.Windows.Forms.DialogResult.OK)
            {
                List<Guid> fieldsToBeChanged;
                List<LimeApps> apps, sameApps;
                fieldsToBeChanged = new List<Guid>();
                apps = GetData.Data.getLimeApps(FarmID, CropYear);
                foreach (object ob in checkedListBoxDeleteSeasons.CheckedItems)
                {
                    string season = ob.ToString();
                    if (Lists.Data.SeasonStr.ContainsValue(season))
                    {
                        sameApps = apps.FindAll(delegate (LimeApps Item) { return Item.Season.Equals(season, StringComparison.OrdinalIgnoreCase) && !Item.IsActual; });
                        foreach (LimeApps f in sameApps)
                        {
                            Guid ID;
                            ID = fieldsToBeChanged.Find(delegate (Guid f2) { return f2.Equals(f.fieldID); });
                            if (ID.Equals(Guid.Empty))
                                fieldsToBeChanged.Add(f.fieldID);
                        }
                        RemoveData.Data.DeleteFromList(sameApps);
                    }
                }
                DataAccess.Data.Save(false);
                foreach (Guid ID in fieldsToBeChanged)
                {
                    if (UpdateFields.FindIndex(delegate (Fields Item) { return Item.ID.Equals(ID); }) < 0)
                    {
                        Fields f = GetData.Data.getFieldByID(FarmID, ID);          //gets the existing fiels
                        UpdateFields.Add(f);                      //adds it to the list of fields to be updated
                    }
                }
                DataAccess.Data.Save(false);
            }
        }

        /// <summary>
        /// Checks the delete inputs, selects the chosen crop year, runs the deletion for each
        /// checked application type and reports the result. UpdateFields is emptied first, so the
        /// count reflects only this click.
        /// </summary>
        private void buttonDeletePlans_Click(object sender, EventArgs e)
        {
            UpdateFields.Clear();
            string ss = "";
            // The messages combine. If no type and no season are checked, the text becomes "No
            // application types or seasons have been selected."
            if (!this.checkBoxFertilizer.Checked && !this.checkBoxManure.Checked && !this.checkBoxLime.Checked)
            {
                ss = "No application types have been selected.";
            }
            if (this.checkedListBoxDeleteSeasons.CheckedItems.Count == 0)
            {
                if (String.IsNullOrWhiteSpace(ss)) ss = "No seasons have been selected.";
                else ss = ss.Replace("types", "types or seasons");
            }
            if (comboBoxDeleteCropYear.SelectedItem == null)
            {
                // A missing crop year is put in front of any other message, and any message stops
                // the deletion.
                ss = "Crop Year is null.\r\n" + ss;
            }
            if (!String.IsNullOrWhiteSpace(ss))
            {
                MessageBox.Show(this, ss);
                return;
            }
            int anInt = 0;
            // The crop year must parse as an integer. Otherwise the invalid text is shown and
            // nothing is deleted.
            if (int.TryParse(comboBoxDeleteCropYear.SelectedItem.ToString(), out anInt))
            {
                // The crop-year handler is detached while this combo is set from the delete combo,
                // then attached again, so it does not run for this change.
                comboBoxCropYear.SelectionChangeCommitted -= new System.EventHandler(this.comboBoxCropYear_SelectionChangeCommitted);
                comboBoxCropYear.SelectedItem = comboBoxDeleteCropYear.SelectedItem.ToString();
                comboBoxCropYear.SelectionChangeCommitted += new System.EventHandler(this.comboBoxCropYear_SelectionChangeCommitted);
                // Each checked type asks for its own confirmation, in the order fertilizer,
                // manure, lime, and all of them add to the same UpdateFields list.
                if (checkBoxFertilizer.Checked) DeleteApplications_Fertilizers();
                if (checkBoxManure.Checked) DeleteApplications_Manure();
                if (checkBoxLime.Checked) DeleteApplications_Lime();
                if (UpdateFields.Count > 0)
                {
                    // The number shown is UpdateFields.Count, which is the number of distinct
                    // fields gathered, not the number of applications.
                    MessageBox.Show(this, "Deleted " + UpdateFields.Count.ToString() + " - " + CropYear.ToString() + " planned applications.\r\n\r\nUpdate all fields will now be run");
                    this.Close();
                }
                else
                {
                    MessageBox.Show(this, "No planned applications found  " + UpdateFields.Count.ToString() + " in " + CropYear.ToString());

                }
            }
            else
                MessageBox.Show(this, "Invalid crop year " + comboBoxDeleteCropYear.SelectedItem.ToString());
        }
        #endregion

        #region Quick Blend

        /// <summary>
        /// Builds BlendSource as the pound-weighted analysis of up to three fertilizers and shows
        /// its N-P2O5-K2O-S name in listBoxQuick. Each fertilizer is either chosen from its combo
        /// or typed as a formulation, which fills slot 0 of its data source.
        /// </summary>
        private void CalculateQuickBlend()
        {
            listBoxQuick.Items.Clear();
            BlendSource = new FertilizerSources();
            BlendSource.ID = Guid.Empty;
            BlendSource.CropYear = CropYear;
            int aIndex1 = comboBoxFert1.SelectedIndex;
            int aIndex2 = comboBoxFert2.SelectedIndex;
            int aIndex3 = comboBoxFert3.SelectedIndex;
            // Slot 0 of each list is replaced with whatever was typed in the combo. When nothing
            // usable was typed, the slot holds a formulation with an empty farmID.
            if (aIndex1 <= 0) Fert1_DataSource[0] = getInputFormulation(comboBoxFert1);
            if (aIndex2 <= 0) Fert2_DataSource[0] = getInputFormulation(comboBoxFert2);
            if (aIndex3 <= 0) Fert3_DataSource[0] = getInputFormulation(comboBoxFert3);
            // A typed formulation that parsed to a nonzero analysis carries a non-empty farmID.
            // This turns an index of -1 or 0 into 0 so that the parsed slot is used. If the text
            // did not parse, as with the blank first entry, the index becomes -1 and that
            // fertilizer is left out.
            if (aIndex1 <= 0) aIndex1 = Fert1_DataSource[0].farmID.Equals(Guid.Empty) ? -1 : 0;
            if (aIndex2 <= 0) aIndex2 = Fert2_DataSource[0].farmID.Equals(Guid.Empty) ? -1 : 0;
            if (aIndex3 <= 0) aIndex3 = Fert3_DataSource[0].farmID.Equals(Guid.Empty) ? -1 : 0;
            TMinerals Numerator = new TMinerals();
            TMinerals Denominator = new TMinerals();
            TMinerals Fert = new TMinerals();
            double d;
            // The three pound boxes are stored in the P2O5, K2O and N fields of Denominator as
            // pounds of fertilizer 1, 2 and 3, not as nutrients. Text that cannot be parsed counts
            // as 0.
            if (double.TryParse(textBoxLbs1.Text, out d)) Denominator.P2O5 = d; else Denominator.P2O5 = 0.0;
            if (double.TryParse(textBoxLbs2.Text, out d)) Denominator.K2O = d; else Denominator.K2O = 0.0;
            if (double.TryParse(textBoxLbs3.Text, out d)) Denominator.N = d; else Denominator.N = 0.0;
            // Infinite, NaN or negative pounds are treated as 0, so they cannot make D negative or
            // unbounded.
            if (double.IsNaN(Denominator.P2O5) || double.IsInfinity(Denominator.P2O5)) Denominator.P2O5 = 0.0;
            if (double.IsNaN(Denominator.K2O) || double.IsInfinity(Denominator.K2O)) Denominator.K2O = 0.0;
            if (double.IsNaN(Denominator.N) || double.IsInfinity(Denominator.N)) Denominator.N = 0.0;
            if (Denominator.P2O5 < 0.0) Denominator.P2O5 = 0.0;
            if (Denominator.K2O < 0.0) Denominator.K2O = 0.0;
            if (Denominator.N < 0.0) Denominator.N = 0.0;
            // D is the total pounds of the inputs that are used. With zero total pounds the method
            // returns early and the list stays empty.
            double D = (aIndex1 >= 0 ? Denominator.P2O5 : 0.0) + (aIndex2 >= 0 ? Denominator.K2O : 0.0) + (aIndex3 >= 0 ? Denominator.N : 0.0);
            if (D <= 0.0) return;
            // Each used fertilizer adds pounds times its analysis fraction to every nutrient. For
            // example, 100 lbs of 10-20-10-0 adds N 10, P2O5 20 and K2O 10. Adding 50 lbs of
            // 0-0-60-0 as the second fertilizer brings K2O to 40, with D at 150.
            if (aIndex1 >= 0)
            {
                FertilizerSources f = Fert1_DataSource[aIndex1];
                Fert.N = f.N / 100.0;
                Fert.P2O5 = f.P2O5 / 100.0;
                Fert.K2O = f.K2O / 100.0;
                Fert.S = f.S / 100.0;
                Numerator.N += Denominator.P2O5 * Fert.N;
                Numerator.P2O5 += Denominator.P2O5 * Fert.P2O5;
                Numerator.K2O += Denominator.P2O5 * Fert.K2O;
                Numerator.S += Denominator.P2O5 * Fert.S;
            }
            else Denominator.P2O5 = 0.0;
            if (aIndex2 >= 0)
            {
                FertilizerSources f = Fert2_DataSource[aIndex2];
                FertilizersSelected.Add(f);
                Fert.N = f.N / 100.0;
                Fert.P2O5 = f.P2O5 / 100.0;
                Fert.K2O = f.K2O / 100.0;
                Fert.S = f.S / 100.0;
                Numerator.N += Denominator.K2O * Fert.N;
                Numerator.P2O5 += Denominator.K2O * Fert.P2O5;
                Numerator.K2O += Denominator.K2O * Fert.K2O;
                Numerator.S += Denominator.K2O * Fert.S;
            }
            Denominator.K2O = 0.0;
            if (aIndex3 >= 0)
            {
                FertilizerSources f = Fert3_DataSource[aIndex3];
                Fert.N = f.N / 100.0;
                Fert.P2O5 = f.P2O5 / 100.0;
                Fert.K2O = f.K2O / 100.0;
                Fert.S = f.S / 100.0;
                Numerator.N += Denominator.N * Fert.N;
                Numerator.P2O5 += Denominator.N * Fert.P2O5;
                Numerator.K2O += Denominator.N * Fert.K2O;
                Numerator.S += Denominator.N * Fert.S;
            }
            else Denominator.N = 0.0;
            int anInt = 0;
            TMinerals Blend = new TMinerals();
            // Each nutrient total is passed with D and zero to CalculatePercent to turn it into
            // the blend's analysis.
            Blend.N = CalculatePercent(Numerator.N, D, anInt);
            Blend.P2O5 = CalculatePercent(Numerator.P2O5, D, anInt);
            Blend.K2O = CalculatePercent(Numerator.K2O, D, anInt);
            Blend.S = CalculatePercent(Numerator.S, D, anInt);
            // Negative results are raised to zero before being stored on BlendSource.
            Blend.N = Math.Max(0.0, Blend.N);
            Blend.P2O5 = Math.Max(0.0, Blend.P2O5);
            Blend.K2O = Math.Max(0.0, Blend.K2O);
            Blend.S = Math.Max(0.0, Blend.S);
            this.BlendSource.P2O5 = Blend.P2O5;
            this.BlendSource.K2O = Blend.K2O;
            this.BlendSource.N = Blend.N;
            this.BlendSource.S = Blend.S;
            AdjustBlend();
            // The name has the form "(N-P2O5-K2O-S)", using each value's default ToString. This is
            // the same bracketed form that getInputFormulation parses.
            this.BlendSource.fertilizerName = "(" + this.BlendSource.N.ToString() + "-" + this.BlendSource.P2O5.ToString() + "-" + this.BlendSource.K2O.ToString() + "-" + this.BlendSource.S.ToString() + ")";
            listBoxQuick.Items.Add(this.BlendSource.fertilizerName);
            listBoxQuick.Refresh();
        }

        /// <summary>
        /// Raises any negative or zero nutrient on BlendSource to exactly zero.
        /// </summary>
        private void AdjustBlend()
        {
            if (BlendSource.N <= 0.0) BlendSource.N = 0.0;
            if (BlendSource.P2O5 <= 0.0) BlendSource.P2O5 = 0.0;
            if (BlendSource.K2O <= 0.0) BlendSource.K2O = 0.0;
            if (BlendSource.S <= 0.0) BlendSource.S = 0.0;
        }

        /// <summary>
        /// Opens the quick-blend tab and shows the option to create a blend source.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            tabControl1.SelectedTab = tabPageQuickBlend;
            checkBoxCreateBlendSource.Visible = true;
        }

        /// <summary>
        /// Accepts a blank box. Otherwise the text, with commas removed, must be a non-negative
        /// integer; if not, validation is cancelled and focus stays in the box, and if it is, the
        /// blend is recalculated.
        /// </summary>
        private void textBoxLbs1_Validating(object sender, CancelEventArgs e)
        {
            TextBox tb = sender as TextBox;
            if (String.IsNullOrWhiteSpace(tb.Text)) return;
            int anInt = 0;
            if (!int.TryParse(tb.Text.Replace(",", ""), out anInt)) e.Cancel = true;
            else if (anInt < 0) e.Cancel = true;
            else CalculateQuickBlend();
        }

        /// <summary>
        /// Parses a typed formulation such as "Custom (18-46-0)" into a new FertilizerSources for
        /// this crop year. The farmID is set to a fresh Guid only when N, P2O5 or K2O is positive,
        /// and callers use that as the sign of a usable entry. It never returns null.
        /// </summary>
        private FertilizerSources getInputFormulation(ComboBox cb)
        {
            FertilizerSources f = new FertilizerSources();
            f.farmID = Guid.Empty; f.ID = Guid.Empty;
            f.CropYear = this.CropYear;

            // Text is parsed only when no list entry past the first is selected and something was
            // typed.
            if (cb.SelectedIndex <= 0 && !String.IsNullOrWhiteSpace(cb.Text))
            {
                // format : (0-0-0-0)
                string ss = cb.Text;
                // Removing the closing bracket, angle brackets and the word "name" leaves "Custom
                // (18-46-0" for the split below.
                ss = ss.Replace(")", "");
                ss = ss.Replace("<", "");
                ss = ss.Replace(">", "");
                ss = ss.Replace("name", "");
                // Only the text after the first "(" is used, so "Custom (18-46-0" gives "18-46-0".
                // Text without "(" gives no formulation.
                string[] sa = ss.Split('(');
                if (sa.Length > 1)
                {
                    string[] vs = sa[1].Split('-');
                    // At least N, P2O5 and K2O are needed, and sulfur is read only when a fourth
                    // part exists. Parts that fail to parse, or are negative, count as 0.
                    if (vs.Length >= 3)
                    {
                        double N = 0.0, P2O5 = 0.0, K2O = 0.0, S = 0.0;
                        if (!double.TryParse(vs[0], out N)) N = 0.0;
                        if (!double.TryParse(vs[1], out P2O5)) P2O5 = 0.0;
                        if (!double.TryParse(vs[2], out K2O)) K2O = 0.0;
                        if (vs.Length >= 4)
                            if (!double.TryParse(vs[3], out S)) S = 0.0;
                        if (N < 0.0) N = 0.0;
                        if (P2O5 < 0.0) P2O5 = 0.0;
                        if (K2O < 0.0) K2O = 0.0;
                        if (S < 0.0) S = 0.0;
                        // A sulfur-only entry such as "(0-0-0-9)" is not marked, so the quick
                        // blend leaves it out.
                        if (N > 0.0 || P2O5 > 0.0 || K2O > 0.0)
                        {
                            f.farmID = Guid.NewGuid();
                            f.N = N; f.P2O5 = P2O5; f.K2O = K2O; f.S = S;
                        }
                    }
                }
            }
            // With no usable input, the result keeps empty IDs and zero nutrients.
            return f;
        }

        /// <summary>
        /// A committed fertilizer choice recalculates the blend right away.
        /// </summary>
        private void comboBoxFert1_SelectionChangeCommitted(object sender, EventArgs e)
        {
            CalculateQuickBlend();
        }

        private void buttonQuickCalc_Click(object sender, EventArgs e)
        {
            CalculateQuickBlend();
        }

        /// <summary>
        /// Turns the current blend into a fertilizer source.
        /// </summary>
        private void buttonCreateSource_Click(object sender, EventArgs e)
        {
            CreateBlendSource();
        }
        #endregion

        /// <summary>
        /// Disposes the designer component container only when called with disposing set to true,
        /// then lets the base Form release its own resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}

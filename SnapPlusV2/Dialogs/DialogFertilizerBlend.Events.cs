/*
 * Event handlers for a form that pages through a fixed tab sequence, picks fields by field, group
 * or subfarm, and recalculates fertilizer blend, manure or lime results. AllocateCode picks the
 * mode: 0 goes to blend updates, 1 to manure updates and 2 to lime updates. The handlers share
 * form state, above all TabSequence, SelectedFieldNames, UpdateFieldInGroup, BlendSource,
 * MinMaxValues and the spreader rate fields. These must be filled before the fertilizers page and
 * the update routines read them. Several handlers detach their own or related event handlers while
 * they change controls in code, then attach them again, so that those changes do not run the
 * handlers a second time.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;

using SnapPlus.DejaDAL;
using static SnapPlus.GetData;
using static SnapPlus.Logging.Syslog;
using SnapPlus.Utility;
using SnapPlus.UI.ControlLibrary;


namespace SnapPlusV2.Dialogs
{
    public partial class DialogFertilizerBlend : Form
    {
        
        /// <summary>
        /// Shared by the first, previous, next and last page buttons. The target index is found
        /// from the sender and clamped into TabSequence. Before the fertilizers page is shown,
        /// every chosen field must have a crop year record. After the switch, the spreader rate
        /// list is brought in line with the rate text box.
        /// </summary>
        private void buttonPage_Click(object sender, EventArgs e)
        {
            if (tabControl1.SelectedTab == null)
                return;
            // The delete and quick blend pages are handled apart from the sequence: any page
            // button pressed there returns to the first sequence page.
            if (tabControl1.SelectedTab.Equals(tabPageDelete) || tabControl1.SelectedTab.Equals(tabPageQuickBlend))
            {
                tabControl1.SelectedTab = TabSequence[0];
                checkBoxCreateBlendSource.Visible = false;
            }
            else
            {
                checkBoxCreateBlendSource.Visible = false;
                int iTabIndex = TabSequence.IndexOf(tabControl1.SelectedTab);
                // If the current page is not found in TabSequence, IndexOf returns -1 and no
                // navigation happens.
                if (iTabIndex >= 0)
                {
                    int sCount = TabSequence.Count - 1;
                    if (sender == buttonFirstPage) iTabIndex = 0;
                    if (sender == buttonPrevPage) iTabIndex--;
                    if (sender == buttonNextPage) iTabIndex++;
                    if (sender == buttonLastPage) iTabIndex = sCount;
                    // Clamps the index to the sequence. For example, with four pages sCount is 3;
                    // pressing Next on the last page gives 4, which is clamped back to 3, and
                    // Previous on the first page gives -1, which becomes 0.
                    if (iTabIndex <= 0) iTabIndex = 0; else if (iTabIndex >= sCount) iTabIndex = sCount;
                    // The first and previous buttons are hidden on the first page, and the next
                    // and last buttons on the last page.
                    buttonFirstPage.Visible = iTabIndex > 0;
                    buttonPrevPage.Visible = iTabIndex > 0;
                    buttonNextPage.Visible = iTabIndex < sCount;
                    buttonLastPage.Visible = iTabIndex < sCount;
                    // The crop year check runs on every move onto the fertilizers page, whichever
                    // button caused it.
                    if (TabSequence[iTabIndex] == tabPageFertilizers)
                    {
                        // UpdateFieldInGroup is rebuilt from scratch on each entry, so it holds
                        // only fields from the current group or subfarm choice.
                        UpdateFieldInGroup.Clear();
                        List<string> fieldNames = new List<string>();
                        string noCrops = "";
                        if (this.radioButtonGroups.Checked)
                        {
                            // Group mode: each field of each chosen group is checked. A field name
                            // already collected is skipped, so a field that belongs to two chosen
                            // groups is added once.
                            foreach (string name in this.dualListControlSelect.getSelectedList())
                            {
                                List<Fields> temp = SnapPlus.GetData.Data.getFieldsInGroup(Guid.Empty, name);
                                foreach (Fields f in temp)
                                {
                                    CropYears c = SnapPlus.GetData.Data.getCropYear(Guid.Empty, f.ID, CropYear);
                                    // A null crop year, or one with an empty ID, counts as no
                                    // cropping data. In this branch the group name, not the field
                                    // name, goes into the message list, once for each field
                                    // without data.
                                    if (c == null || c.ID.Equals(Guid.Empty))
                                        noCrops += name + ",";
                                    else if (fieldNames.Find(g => g.Equals(f.Name)) == null)
                                    {
                                        fieldNames.Add(f.Name);
                                        UpdateFieldInGroup.Add(f);
                                    }
                                }
                            }
                        }
                        else if (this.radioButtonSubfarms.Checked)
                        {
                            // Subfarm mode works like group mode, but names are added without
                            // checking for ones already collected.
                            foreach (string name in this.dualListControlSelect.getSelectedList())
                            {
                                List<Fields> temp = SnapPlus.GetData.Data.getFieldsInSubFarm(Guid.Empty, name).ToList();
                                foreach (Fields f in temp)
                                {
                                    CropYears c = SnapPlus.GetData.Data.getCropYear(Guid.Empty, f.ID, CropYear);
                                    if (c == null || c.ID.Equals(Guid.Empty)) 
                                        noCrops += name + ",";
                                    else
                                    {
                                        fieldNames.Add(f.Name);
                                        UpdateFieldInGroup.Add(f);
                                    }
                                }
                            }
                        }
                        else
                        {
                            // Field mode takes the chosen names as field names. UpdateFieldInGroup
                            // is not filled here, so it stays empty after the Clear above.
                            foreach (string fName in this.dualListControlSelect.getSelectedList())
                            {
                                Fields f = SnapPlus.GetData.Data.getFieldByName(Guid.Empty, fName);
                                CropYears c = SnapPlus.GetData.Data.getCropYear(Guid.Empty, f.ID, CropYear);
                                if (c == null || c.ID.Equals(Guid.Empty))
                                    noCrops += fName + ",";
                                else
                                    fieldNames.Add(f.Name);
                            }
                        }
                        // One or more missing crop years stop the move. The message is shown and
                        // the method returns before the page changes, so SelectedFieldNames keeps
                        // its earlier contents.
                        if (!string.IsNullOrWhiteSpace(noCrops))
                        {
                            // The trailing comma is trimmed. For example, a list of "North,South,"
                            // gives "No 2020 cropping data for fields: North,South" once the
                            // plural wording below is applied.
                            string text = "No " + CropYear.ToString() + " cropping data for field: " + noCrops.TrimEnd(',');

                            if (text.Contains(",")) text = text.Replace("field:", "fields:");
                            MessageBox.Show(this, text);
                            return;
                        }
                        // SelectedFieldNames is replaced only after every chosen item passed the
                        // crop year check.
                        SelectedFieldNames.Clear();
                        SelectedFieldNames.AddRange(fieldNames);
                    }
                    tabControl1.SelectedTab = TabSequence[iTabIndex];

                    if (tabControl1.SelectedTab == tabPageFertilizers)
                    {
                        // The check runs only when the spreader max-rate combo is shown, that is,
                        // when spreader rates apply to this page.
                        if (comboBoxMaxRate.Visible)
                        {
                            int min = -1;
                            // TryParse overwrites min: text that cannot be read leaves min at 0,
                            // not -1. Commas are stripped first, so "1,500" parses as 1500.
                            Int32.TryParse(textBoxMinRate.Text.Replace(",", ""), out min);
                            // Both lookups format with "N0" to match the combo items. maxIdx looks
                            // up the stored minimum rate, and max looks up the stored maximum
                            // rate. A missing entry for either, or a typed minimum that differs
                            // from the stored one, rebuilds the list.
                            int maxIdx = comboBoxMaxRate.Items.IndexOf(SpreaderMinRate.ToString("N0"));
                            int max = comboBoxMaxRate.Items.IndexOf(SpreaderMaxRate.ToString("N0"));
                            if (maxIdx < 0 || max < 0 || SpreaderMinRate != min)
                            {
                                // A typed minimum above MinRate is adopted as both the minimum and
                                // maximum spreader rate and saved. Anything else, including a
                                // value equal to MinRate or text that failed to parse, resets both
                                // rates to MinRate and rewrites the text box.
                                if (min > MinRate)
                                {
                                    SpreaderMinRate = min;
                                    SpreaderMaxRate = min;
                                    SaveSettings();
                                }
                                else
                                {
                                    SpreaderMinRate = MinRate;
                                    SpreaderMaxRate = MinRate;
                                    textBoxMinRate.Text = SpreaderMinRate.ToString("N0");
                                }
                                // The max-rate list is rebuilt from the new minimum before the
                                // manure results are recalculated for the current source.
                                LoadManureMaxRate(SpreaderMinRate);
                                UpdateManure(comboBoxSource.SelectedIndex);
                            }
                        }


                    }
                    else if (tabControl1.SelectedTab == tabPageAppsFert)
                    {
                        checkBoxCreateBlendSource.Visible = false;
                        List<string> sourceNames = new List<string>();
                        // Collects the distinct source names in column 1 of the fields grid.
                        // "None" and "Missing" are skipped, and the comparison ignores case, so
                        // "Urea" and "UREA" count as one name.
                        foreach (DataGridViewRow r in dataGridViewFields.Rows)
                        {
                            string theSource;
                            if (GridControl.getCellValueString(r.Cells[1], "", out theSource))
                            {
                                if (!theSource.Equals("None", StringComparison.OrdinalIgnoreCase)
                                    && !theSource.Equals("Missing", StringComparison.OrdinalIgnoreCase)
                                    && sourceNames.FindIndex(s => s.Equals(theSource, StringComparison.OrdinalIgnoreCase)) < 0)
                                    sourceNames.Add(theSource);
                            }
                        }
                        checkBoxCreateBlendSource.Visible = false;
                    }
                    // Whatever page was reached, the create-blend-source check box ends hidden
                    // after any move within the sequence.
                    checkBoxCreateBlendSource.Visible = false;
                }
            }
        }

        /// <summary>
        /// Pressing Enter in a text box moves focus to the minimum-needs radio button. Leaving the
        /// box this way raises its Leave and Validating handlers.
        /// </summary>
        private void textBox_KeyDown(object sender, KeyEventArgs e)
        {
            TextBox theBox = sender as TextBox;
            if (e.KeyCode == Keys.Return)
            {
                this.ActiveControl = radioButtonMinimumNeeds;
            }
        }

        /// <summary>
        /// Asks for a name, then finds or makes a fertilizer name and a solid fertilizer source for
        /// the current crop year that carry the blend's nutrients. Returns false when the prompt is
        /// cancelled, when the name is blank, or when a same-named source is liquid or already has
        /// applications this crop year. On success the data is saved and the quick fertilizer
        /// combos are rebound.
        /// </summary>
        private bool CreateBlendSource()
        {
            List<FertilizerNames> fNames = SnapPlus.GetData.Data.getFertilizerNames(Guid.Empty);
            List<FertilizerSources> fSources = SnapPlus.GetData.Data.getFertilizerSources(Guid.Empty, CropYear);
            List<FertilizerApps> fApps = SnapPlus.GetData.Data.getFertilizerApps(Guid.Empty, CropYear);
            // The nutrient label has the form " (N-P2O5-K2O)" using whole numbers; for example N
            // 10, P2O5 5 and K2O 30 give " (10-5-30)".
            string blendName = " (" + BlendSource.N.ToString("N0") + "-" + BlendSource.P2O5.ToString("N0") + "-" + BlendSource.K2O.ToString("N0") + ")";

            DialogInputBox inputBox = new DialogInputBox("Enter blend source name.", "");
            if (inputBox.ShowDialog(this) != DialogResult.OK)
            {
                inputBox.Dispose();
                return false;
            }
            string theName = inputBox.TheText.Trim();
            if (String.IsNullOrWhiteSpace(theName))
            {
                MessageBox.Show(this, "Name may not be blank.");
                return false;
            }
            FertilizerNames fName = new FertilizerNames();
            // Names are matched without regard to case. Typing "my blend" when "My Blend" exists
            // reuses the existing record and keeps its stored spelling.
            int fNameIndex = fNames.FindIndex(Item => Item.Name.Equals(theName, StringComparison.OrdinalIgnoreCase));
            if (fNameIndex >= 0)
            {
                // Use existing name
                theName = fNames[fNameIndex].Name;
                fName = fNames[fNameIndex];
            }
            else
            {
                // Create new name
                fName.farmID = FarmID;
                fName.Name = theName;
            }
            // The source and application lookups use the final name and the lists for the current
            // crop year only.
            int fSourceIndex = fSources.FindIndex(Item => Item.fertilizerName.Equals(theName, StringComparison.OrdinalIgnoreCase));
            int fAppIndex = fApps.FindIndex(Item => Item.sourceName.Equals(theName, StringComparison.OrdinalIgnoreCase));
            if (fSourceIndex >= 0)
            {
                // If the source is not solid or already has apps, exit
                if (!fSources[fSourceIndex].IsSolid || fAppIndex >= 0)
                {
                    MessageBox.Show(this, "This fertilizer source is already in use in " + CropYear.ToString());
                    return false;
                }
            }
            
            // These fields are set only after every check passed, so BlendSource is untouched on a
            // false return.
            BlendSource.ID = Guid.Empty;
            BlendSource.farmID = FarmID;
            BlendSource.CropYear = CropYear;
            
            // A new fertilizer name is added to the data before the source is built, and the new
            // source then takes fName.ID and fName.Name.
            if (fNameIndex < 0)
            {
                SnapPlus.UpdateData.Data.AddToList(fName, true);
            }

            if (fSourceIndex < 0)
            {
                // A new source gets a new Guid, is marked solid and is given a liquid density of
                // 1.0.
                BlendSource.ID = Guid.NewGuid();
                BlendSource.fertilizerID = fName.ID;
                BlendSource.fertilizerName = fName.Name;
                BlendSource.IsSolid = true;
                BlendSource.LiquidDensity = 1.0;
                BlendSource.CropYear = CropYear;
                SnapPlus.UpdateData.Data.AddToList(BlendSource, true);
            }
            else
            { 
                // An existing solid source with no applications this year is reused. Its N, P2O5,
                // K2O and S are overwritten with the blend values, and BlendSource then refers to
                // that list entry, so later changes to BlendSource change that entry.
                fSources[fSourceIndex].N = BlendSource.N;
                fSources[fSourceIndex].P2O5 = BlendSource.P2O5;
                fSources[fSourceIndex].K2O = BlendSource.K2O;
                fSources[fSourceIndex].S = BlendSource.S;
                BlendSource = fSources[fSourceIndex];
            }
            // Saving comes before the combo rebind so that the rebound lists can include the new
            // or updated source.
            SnapPlus.DataAccess.Data.Save(false);

            BindQuickFertilizerComboBoxes();
            return true;
        }

        /// <summary>
        /// The handler detaches itself first. When CreateBlendSource fails it unchecks the box, and
        /// with the handler detached that change does not run this code again.
        /// </summary>
        private void checkBoxShowBlend_CheckedChanged(object sender, EventArgs e)
        {
            checkBoxCreateBlendSource.CheckedChanged -= new System.EventHandler(checkBoxShowBlend_CheckedChanged);
            FertilizerSources exists = SnapPlus.GetData.Data.getFertilizerSourceByName(BlendSource.fertilizerName, CropYear);
            // A source is created only when the box is checked and either no source with the
            // blend's name exists this crop year or the blend still has the default name.
            if ((exists.ID.Equals(Guid.Empty) || BlendSource.fertilizerName.Equals(DEFAULT_FERTILIZER_NAME)) && checkBoxCreateBlendSource.Checked)
            {
                if (!CreateBlendSource())
                {
                    checkBoxCreateBlendSource.Checked = false;
                }
                // Every blend application row is pointed at BlendSource's ID and name. On failure
                // BlendSource is unchanged, so the rows take its existing values.
                foreach (FertilizerApps r in GridDataBlendSource)
                {
                    r.sourceID = BlendSource.ID;
                    r.sourceName = BlendSource.fertilizerName;
                }
            }
            UpdateGridFertilizer();
            checkBoxCreateBlendSource.CheckedChanged += new System.EventHandler(checkBoxShowBlend_CheckedChanged);
        }

        /// <summary>
        /// Opens the help topic that matches AllocateCode: 1 and 9 each have their own section, and
        /// every other code shares one.
        /// </summary>
        private void DialogFertilizerBlend_HelpButtonClicked(object sender, CancelEventArgs e)
        {
            string section = "";
            if (AllocateCode.Equals(1))
            {
                section = "143";
            }
            else if (AllocateCode.Equals(9))
            {
                section = "160";
            }
            else
            {
                section = "144";
            }
            HelpTopics.SnapPlusHelp(this, section);
            
        }
        /// <summary>
        /// Shows the delete group and jumps to the delete page. Any page button pressed there
        /// returns to the first sequence page.
        /// </summary>
        private void buttonDeleteApplications_Click(object sender, EventArgs e)
        {
            groupBoxDeletePlans.Visible = true;
            checkBoxCreateBlendSource.Visible = false;
            tabControl1.SelectedTab = tabPageDelete;
        }

        /// <summary>
        /// The order matters: the needs choice is set, the blend is recalculated from it, and then
        /// the grid is refreshed from the new blend.
        /// </summary>
        private void radioButtonMinimumNeeds_Click(object sender, EventArgs e)
        {
            SetNeedsSelected();
            UpdateBlend();
            UpdateGridFertilizer();
        }

        /// <summary>
        /// The check box acts as a button. It opens the spreader list, then is cleared so the next
        /// click works the same way.
        /// </summary>
        private void checkBoxRate_Click(object sender, EventArgs e)
        {
            Load_ManureSpreaders();
            checkBoxRate.Checked = false;
        }

        private void comboBoxSpreadArea_SelectionChangeCommitted(object sender, EventArgs e)
        {
            ComboBox c = sender as ComboBox;
            UpdateTotalAcres(c);
        }

        /// <summary>
        /// Opens a fixed help section for the spread area label.
        /// </summary>
        private void labelSpreadArea_Click(object sender, EventArgs e)
        {
            string section = "901";
            section = HelpTopics.SnapPlusHelp(this, section);
        }

        /// <summary>
        /// Commas are stripped, so "12,500" is stored as 12500. Text that cannot be parsed stores
        /// 0.
        /// </summary>
        private void textBoxTotalAvailable_Leave(object sender, EventArgs e)
        {
            int n = 0;
            Int32.TryParse(textBoxTotalAvailable.Text.Replace(",", ""), out n);
            ManureAvailable = n;
        }

        /// <summary>
        /// Shared Leave handler for the information boxes. Public info is updated first. In manure
        /// mode the total-available box also stores its parsed amount. Then manure (code 1) or the
        /// blend (code 0) is recalculated; other codes update only the info.
        /// </summary>
        private void textBoxInformation_Leave(object sender, EventArgs e)
        {
            UpdatePublicInfo();
            if (sender == textBoxTotalAvailable)
            {
                if (AllocateCode.Equals(1))
                {
                    int n = 0;
                    Int32.TryParse(textBoxTotalAvailable.Text.Replace(",", ""), out n);
                    ManureAvailable = n;
                }
            }

            if (AllocateCode.Equals(1))
                UpdateManure(comboBoxSource.SelectedIndex);
            else if (AllocateCode.Equals(0))
                UpdateBlend();
        }

        /// <summary>
        /// Enter (character 13) moves focus to the results list, which raises this box's Leave
        /// handler and so recalculates.
        /// </summary>
        private void textBoxInformation_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (Convert.ToInt32(e.KeyChar) == 13)
                this.ActiveControl = listBoxResults;
        }

        /// <summary>
        /// Shared by the main and delete crop year combos. WinForms raises SelectionChangeCommitted
        /// only for user changes, so mirroring the year into the other combo in code does not run
        /// this again. An item that is not an integer leaves CropYear unchanged, though the needs
        /// view is still disposed.
        /// </summary>
        private void comboBoxCropYear_SelectionChangeCommitted(object sender, EventArgs e)
        {
            ComboBox o = sender as ComboBox;
            DisposeOfViewNeeds();

            int n = 0;
            if (int.TryParse(o.SelectedItem.ToString(), out n))
            {
                CropYear = n;
                
                if (o.Equals(comboBoxCropYear))
                    comboBoxDeleteCropYear.SelectedItem = o.SelectedItem;
                if (o.Equals(comboBoxDeleteCropYear))
                    comboBoxCropYear.SelectedItem = o.SelectedItem;

                // Rebinds the combos of the current mode for the new year: fertilizer for 0,
                // manure for 1, lime for 2.
                if (AllocateCode.Equals(0))
                    BindFertilizerComboBoxes();
                else if (AllocateCode.Equals(1))
                    BindManureComboBoxes();
                else if (AllocateCode.Equals(2))
                    BindLimeComboBoxes();

                UpdateCropYearLabels();
            }
        }

        private void rbSelect_CheckChanged(object sender, EventArgs e)
        {
            UpdateDualList();
        }

        /// <summary>
        /// Only in field mode are the dual list contents copied into SelectedFieldNames and
        /// UnSelectedFieldNames and applied. In group or subfarm mode the list holds group or
        /// subfarm names, and the field lists are left as they were.
        /// </summary>
        private void dualListControl1_OnSelectedListChanged(object dualListControl, System.EventArgs e)
        {
            ArrayList selected = dualListControlSelect.getSelectedList();
            ArrayList unselected = dualListControlSelect.getUnselectedList();
            List<string> fieldIDs = new List<string>();
            if (radioButtonFields.Checked)
            {
                SelectedFieldNames.Clear();
                UnSelectedFieldNames.Clear();
                foreach (string s in selected)
                    SelectedFieldNames.Add(s);
                foreach (string s in unselected)
                    UnSelectedFieldNames.Add(s);
                foreach (string name in selected)
                    fieldIDs.Add(name);
                SetSelectedFields();
            }
        }

        /// <summary>
        /// Builds candidate fields from all fields or from the selected or unselected side of the
        /// dual list, keeping active fields only. It then asks getModelResultsRange which of them
        /// fall within the N, P2O5 and K2O bounds. Those fields become selected, every other active
        /// field name becomes unselected, and the dialog switches to field mode.
        /// </summary>
        private void buttonGetFields_Click(object sender, EventArgs e)
        {
            List<Fields> tempFields = new List<Fields>();
            ArrayList selected = dualListControlSelect.getSelectedList();
            ArrayList unselected = dualListControlSelect.getUnselectedList();
            List<string> fieldNames = SnapPlus.GetData.Data.fillActiveFieldsList(FarmID);
            // Names are sorted numerically by the Parsers utility, and this order sets the order
            // of the unselected names below.
            fieldNames = SnapPlus.Utility.Parsers.Data.SortNumericList(fieldNames);
            TheFieldNames.Clear();
            UnSelectedFieldNames.Clear();
            SelectedFieldNames.Clear();

            if (radioButtonAll.Checked)
            {
                foreach (string name in fieldNames)
                {
                    Fields f = SnapPlus.GetData.Data.getFieldByName(FarmID, name);
                    if (!f.ID.Equals(Guid.Empty) && f.IsActive)
                        tempFields.Add(f);
                }
            }
            else if (radioButtonSelected.Checked)
            {
                if (this.radioButtonFields.Checked)
                {
                    foreach (string name in selected)
                    {
                        Fields f = SnapPlus.GetData.Data.getFieldByName(FarmID, name);
                        if (!f.ID.Equals(Guid.Empty) && f.IsActive)
                            tempFields.Add(f);
                    }
                }
                else if (this.radioButtonGroups.Checked)
                {
                    // Per group, the active fields are sorted by name and appended. Fields in more
                    // than one chosen group are not merged.
                    foreach (string name in selected)
                    {
                        List<Fields> temp = SnapPlus.GetData.Data.getFieldsInGroup(FarmID, name);
                        temp = temp.FindAll(ff => ff.IsActive).OrderBy(ff => ff.Name).ToList();
                        tempFields.AddRange(temp);
                    }
                }
                else if (this.radioButtonSubfarms.Checked)
                {
                    foreach (string name in selected)
                    {
                        List<Fields> temp = SnapPlus.GetData.Data.getFieldsInSubFarm(FarmID, name).ToList();
                        temp = temp.FindAll(ff => ff.IsActive).OrderBy(ff => ff.Name).ToList();
                        tempFields.AddRange(temp);
                    }
                }
            }
            else if (radioButtonUnselected.Checked)
            {
                if (this.radioButtonFields.Checked)
                {
                    foreach (string name in unselected)
                    {
                        Fields f = SnapPlus.GetData.Data.getFieldByName(FarmID, name);
                        if (!f.ID.Equals(Guid.Empty) && f.IsActive)
                            tempFields.Add(f);
                    }
                }
                else if (this.radioButtonGroups.Checked)
                {
                    foreach (string name in unselected)
                    {
                        List<Fields> temp = SnapPlus.GetData.Data.getFieldsInGroup(FarmID, name);
                        temp = temp.FindAll(ff => ff.IsActive).OrderBy(ff => ff.Name).ToList();
                        tempFields.AddRange(temp);
                    }
                }
                else if (this.radioButtonSubfarms.Checked)
                {
                    foreach (string name in unselected)
                    {
                        List<Fields> temp = SnapPlus.GetData.Data.getFieldsInSubFarm(FarmID, name).ToList();
                        temp = temp.FindAll(ff => ff.IsActive).OrderBy(ff => ff.Name).ToList();
                        tempFields.AddRange(temp);
                    }
                }
            }

            // The range bounds come from MinMaxValues indexed by TReceiver, the same values the
            // min/max text boxes edit.
            TMinerals MinMineral = new TMinerals();
            MinMineral.N = MinMaxValues[(int)TReceiver.N].Min;
            MinMineral.P2O5 = MinMaxValues[(int)TReceiver.P2O5].Min;
            MinMineral.K2O = MinMaxValues[(int)TReceiver.K2O].Min;
            TMinerals MaxMineral = new TMinerals();
            MaxMineral.N = MinMaxValues[(int)TReceiver.N].Max;
            MaxMineral.P2O5 = MinMaxValues[(int)TReceiver.P2O5].Max;
            MaxMineral.K2O = MinMaxValues[(int)TReceiver.K2O].Max;

            TheFieldNames.Clear();
            UnSelectedFieldNames.Clear();
            SelectedFieldNames.Clear();
            List<ModelResultsNM> mR = getModelResultsRange(tempFields, MinMineral, MaxMineral);
            // Each model result's field is looked up by farm and field ID. Only fields that exist
            // and are active are marked selected.
            foreach (ModelResultsNM m in mR)
            {
                Fields temp = SnapPlus.GetData.Data.getFieldByID(m.farmID, m.fieldID);
                if (!temp.ID.Equals(Guid.Empty) && temp.IsActive)
                {
                    TheFieldNames.Add(temp.Name);
                    SelectedFieldNames.Add(temp.Name);
                }
            }
            // Every active field name not among the results goes to the unselected list.
            // TheFieldNames ends with the selected names first, then the rest in sorted order.
            foreach (string fieldName in fieldNames)
            {
                if (TheFieldNames.IndexOf(fieldName) < 0)
                {
                    UnSelectedFieldNames.Add(fieldName);
                    TheFieldNames.Add(fieldName);
                }
            }
            SetSelectedFields();
            // The radio button handlers are detached while field mode is checked, so
            // UpdateDualList does not rebuild the list that SetSelectedFields just filled. All
            // three are detached because checking one radio button also unchecks another.
            if (!radioButtonFields.Checked)
            {
                radioButtonFields.CheckedChanged -= new System.EventHandler(rbSelect_CheckChanged);
                radioButtonGroups.CheckedChanged -= new System.EventHandler(rbSelect_CheckChanged);
                radioButtonSubfarms.CheckedChanged -= new System.EventHandler(rbSelect_CheckChanged);
                radioButtonFields.Checked = true;
                radioButtonFields.CheckedChanged += new System.EventHandler(rbSelect_CheckChanged);
                radioButtonGroups.CheckedChanged += new System.EventHandler(rbSelect_CheckChanged);
                radioButtonSubfarms.CheckedChanged += new System.EventHandler(rbSelect_CheckChanged);
            }
        }

        /// <summary>
        /// A radio button used as a button: it opens the needs view when checked, then is cleared
        /// so it can be clicked again. The Checked test means a call made while it is unchecked
        /// does nothing.
        /// </summary>
        private void buttonViewNeeds_Click(object sender, EventArgs e)
        {
            RadioButton r = sender as RadioButton;
            if (r.Checked)
            {
                ViewNeeds();
                r.Checked = false;
            }
        }

        /// <summary>
        /// The nutrient is chosen by the end of the box name: N, P2O5 or K2O. Other boxes are
        /// ignored. Text that is not an integer cancels validation, which keeps focus in the box. A
        /// name containing "Min" sets the minimum; any other name sets the maximum.
        /// </summary>
        private void textBoxMinMax_Validating(object sender, CancelEventArgs e)
        {
            TextBox t = sender as TextBox;
            int index = -1;
            if (t.Name.EndsWith("N")) index = (int)TReceiver.N;
            else if (t.Name.EndsWith("P2O5")) index = (int)TReceiver.P2O5;
            else if (t.Name.EndsWith("K2O")) index = (int)TReceiver.K2O;
            else return;
            int i;
            string theT = t.Text;
            if (!Int32.TryParse(theT.Replace(",", ""), out i))
            {
                e.Cancel = true;
            }
            else
            {
                // Validation is detached from both boxes of the pair while RefreshMinMaxText
                // rewrites their text, then attached again.
                MinTextBoxes[index].Validating -= new System.ComponentModel.CancelEventHandler(this.textBoxMinMax_Validating);
                MaxTextBoxes[index].Validating -= new System.ComponentModel.CancelEventHandler(this.textBoxMinMax_Validating);
                if (t.Name.Contains("Min"))
                    MinMaxValues[index].Min = i;
                else
                    MinMaxValues[index].Max = i;
                RefreshMinMaxText(index);
                MinTextBoxes[index].Validating += new System.ComponentModel.CancelEventHandler(this.textBoxMinMax_Validating);
                MaxTextBoxes[index].Validating += new System.ComponentModel.CancelEventHandler(this.textBoxMinMax_Validating);
            }
        }

        /// <summary>
        /// Any exception from UpdateBlend is logged under this handler's name and does not reach
        /// the user.
        /// </summary>
        private void radioButtonFieldNeeds_Click(object sender, EventArgs e)
        {
            try
            {
                UpdateBlend();
            }
            catch (Exception ex)
            {
                Log.WriteEntry(ex.Message, "UpdateBlend-radioButtonFieldNeeds_Click", Log.Error);
            }
        }

        private void buttonClear_Click(object sender, EventArgs e)
        {
            comboBoxN.SelectedItem = "";
            comboBoxP2O5.SelectedItem = "";
            comboBoxK2O.SelectedItem = "";
            listBoxResults.Items.Clear();
        }
 
        private void comboBoxFertilizer_SelectionChangeCommitted(object sender, EventArgs e)
        {
            try
            {
                UpdatePublicInfo();
                UpdateBlend();
            }
            catch (Exception ex)
            {
                Log.WriteEntry(ex.Message, "UpdateBlend-comboBoxFertilizer_SelectionChangeCommitted", Log.Error);
            }
        }

        /// <summary>
        /// Acts only in manure mode (AllocateCode 1). The first choice replaces defaults; after
        /// that, defaults are replaced only when the previous source was solid. ManureAvailable is
        /// reset to -1 before defaults are loaded and the available amount is read again.
        /// </summary>
        private void comboBoxSource_SelectionChangeCommitted(object sender, EventArgs e)
        {
            if (comboBoxSource.SelectedItem == null)
                return;
            int iSourceIndex = comboBoxSource.Items.IndexOf(comboBoxSource.SelectedItem);
            if (iSourceIndex < 0) return;

            if (!AllocateCode.Equals(1)) return;

            bool replace = true;
            bool firstTime = ManureSelected == null;
            if (!firstTime)
                replace = ManureSelected.IsSolid;

            ManureAvailable = -1;
            ManureSelected = ManureList[iSourceIndex];
            Load_ManureDefaults(firstTime, replace, false);
            getAvailableManure();

            if (AllocateCode.Equals(1))
                UpdateManure(iSourceIndex);
            else
                UpdateLime(iSourceIndex);
        }

        /// <summary>
        /// Clamps the capacity, minimum rate, increment or total-available box into its range,
        /// where total available runs from 0 to 10,000,000. Decimal text is rounded to a whole
        /// number. For example, "12,345.6" in total available becomes 12346. Text that cannot be
        /// read resets to the minimum.
        /// </summary>
        private void textBoxSpreader_Validating(object sender, CancelEventArgs e)
        {
            TextBox t = sender as TextBox;
            if (t == null) return;

            int n, min, max;
            if (sender == textBoxCapacity)
            {
                min = MinCapacity;
                max = MaxCapacity;
                n = min;
            }
            else if (sender == textBoxMinRate)
            {
                min = MinRate;
                max = MaxRate;
                n = min;
            }
            else if (sender == textBoxIncRate)
            {
                min = MinRateInc;
                max = MaxRateInc;
                n = min;
            }
            else if (sender == textBoxTotalAvailable)
            {
                min = 0;
                max = 10000000;
                n = min;
            }
            else
                return;
            double d = -1;
            if (Int32.TryParse(t.Text.Replace(",", ""), out n))
            {
                // An integer inside the range keeps its typed text, commas included. Only an
                // integer outside the range has its text replaced.
                if (n < min)
                {
                    t.Text = min.ToString();
                    n = min;
                }
                if (n > max)
                {
                    t.Text = max.ToString();
                    n = max;
                }
            }
            else if (Double.TryParse(t.Text.Replace(",", ""), out d))
            {
                n = Convert.ToInt32(Math.Max(Math.Min(d, max), min));
                if (n < min)
                {
                    t.Text = min.ToString();
                    n = min;
                }
                else if (n > max)
                {
                    t.Text = max.ToString();
                    n = max;
                }
                else
                    t.Text = n.ToString();
            }
            else
            {
                n = min;
                t.Text = min.ToString();
            }

            // Only the three spreader values are stored here; the total-available amount is stored
            // by its Leave handlers. A new minimum rate also rebuilds the max-rate list.
            if (sender == textBoxCapacity)
            {
                SpreaderCapacity = n;
            }
            else if (sender == textBoxMinRate)
            {
                SpreaderMinRate = n;
                LoadManureMaxRate(SpreaderMinRate);
            }
            else if (sender == textBoxIncRate)
            {
                SpreaderIncRate = n;
            }
            // Settings are saved before the results are recalculated for the current mode. Errors
            // from the recalculation are logged, not shown.
            SaveSettings();
            try
            {
                if (AllocateCode.Equals(0))
                    UpdateBlend();
                else if (AllocateCode.Equals(1))
                    UpdateManure(comboBoxSource.SelectedIndex);
                else if (AllocateCode.Equals(2))
                    UpdateLime(comboBoxSource.SelectedIndex);
            }
            catch (Exception ex)
            {
                Log.WriteEntry(ex.Message, "Update-textBoxSpreader_Validating", Log.Error);
            }
        }

        private void comboBoxMaxRate_SelectionChangeCommitted(object sender, EventArgs e)
        {
            // With no item selected, the current maximum is kept. A selected item that does not
            // parse sets the maximum to 0, because TryParse writes 0 on failure.
            double n = SpreaderMaxRate;
            if (comboBoxMaxRate.SelectedItem != null)
                Double.TryParse(comboBoxMaxRate.SelectedItem.ToString().Replace(",", ""), out n);
            SpreaderMaxRate = n;
            UpdateManure(comboBoxSource.SelectedIndex);
        }

        /// <summary>
        /// Keeps the text between 0 and 1000; text that cannot be read becomes "0". Only the text
        /// is corrected here, then UpdateBlend runs, and its errors are logged.
        /// </summary>
        private void textBoxAvgRec_Validating(object sender, CancelEventArgs e)
        {
            TextBox t = sender as TextBox;
            if (t == null) return;
            int n;
            int min = 0;
            int max = 1000;

            if (Int32.TryParse(t.Text.Replace(",", ""), out n))
            {
                if (n < min)
                    t.Text = min.ToString();
                if (n > max)
                    t.Text = max.ToString();
            }
            else
            {
                t.Text = min.ToString();
            }
            try
            {
                UpdateBlend();
            }
            catch (Exception ex)
            {
                Log.WriteEntry(ex.Message, "UpdateBlend-textBoxAvgRec_Validating", Log.Error);
            }
        }

        /// <summary>
        /// A data error in a cell, where the column index is not -1, is cancelled. An error with no
        /// column has its exception turned off.
        /// </summary>
        private void dataGridViewFields_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {
            DataGridView dg = (DataGridView)sender;
            int col = e.ColumnIndex;
            int row = e.RowIndex;
            if (col != -1)
            {
                e.Cancel = true;
            }
            else
                e.ThrowException = false;
        }

    }
}

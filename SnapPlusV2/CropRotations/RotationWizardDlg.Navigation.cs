/*
 * Steps the rotation wizard forward and back through a step index, SeqIndex: 0, then 1, then the
 * chosen operation's own range SeqStart..SeqEnd, then the confirmation step 7. checkNextConditions
 * validates before each forward move, and setupForNextStep prepares the page about to be shown. At
 * step 7 the confirmation text and the affected field names are built. Applying runs finishIt,
 * passes the changed fields to the fields tab, raises the applied event and resets to step 0.
 * SeqName, the field selection lists, ChangedFields and FieldNamesUpdated are shared across these
 * methods.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using SnapPlus.DejaDAL;
using static SnapPlus.Logging.Syslog;
using SnapPlus.UI.ControlLibrary;
using SnapPlus.Utility;
using static SnapPlus.Utility.Parsers;
using static SnapPlus.Utility.Lists;
using SnapPlusV2.Events;
using static SnapPlus.GetData;
using static SnapPlus.UpdateData;
using SnapPlusV2.Dialogs;
using static SnapPlusV2.Tabs.FieldsTab;
using static SnapPlus.GetLookup;
using SnapPlusV2.Properties;

namespace SnapPlusV2.CropRotations
{
    public partial class RotationWizardDlg : Form
    {
        /// <summary>
        /// Handles both the Next button and the Apply &amp; Quit button, which tells them apart by
        /// sender. Below step 7 it only validates, advances the index and prepares the next page.
        /// At step 7 it commits the wizard's changes and then either resets to step 0 or, for Apply
        /// &amp; Quit, hides and closes the form.
        /// </summary>
        private void buttonNext_Click(object sender, EventArgs e)
        {
            
            // Validation failures leave SeqIndex untouched, so the current page stays on screen;
            // checkNextConditions has already shown any message.
            if (!checkNextConditions())
            {
                return;
            }
            // The same handler serves Apply & Quit, so the sender decides whether the dialog
            // closes after the changes are applied.
            bool aborting = (sender == buttonApplyQuit) ? true : false;
            
            if (SeqIndex == 7)
            {   // this is when things are actually processed
                // Refresh forces the label to paint now, because finishIt runs on the UI thread
                // and no paint messages are handled until it returns.
                labelProcessing.Visible = true;
                labelProcessing.Refresh();

                // Only an OK result resets the wizard for another operation. Any other result
                // closes the form, and execution then continues into the navigation code after
                // this block.
                if (this.finishIt() == System.Windows.Forms.DialogResult.OK)
                {
                    SeqIndex = 0;
                    buttonNext.Text = "Next";
                    buttonNext.Width = buttonCancel.Width;
                    buttonApplyQuit.Visible = false;
                    buttonBack.Enabled = false;
                    setSelectedTab(SeqIndex);

                    // Each name gathered at step 7 is resolved to a Fields record of this farm. It
                    // goes both into the event payload and into ChangedFields, which drops entries
                    // with an empty ID or a duplicate ID.
                    foreach (string fieldName in FieldNamesUpdated)
                    {
                        Fields aField = SnapPlus.GetData.Data.getFieldByName(FarmID, fieldName);
                        rotationChanges.FieldsList.Add(aField);
                        AddToChangedFields(aField);
                    }
                    // The de-duplicated set is handed to the fields tab's own changed-field list
                    // before the local copies are cleared for the next run.
                    foreach (Fields f in ChangedFields)
                    {
                        SnapPlusV2.Tabs.FieldsTab.Data.AddToChangedFields(f);
                    }

                    ChangedFields.Clear();
                    FieldNamesUpdated.Clear();

                    // The year span comes from MinCropYear and MaxCropYear, which setupForNextStep
                    // re-reads from the farm on every step.
                    rotationChanges.StartYear = MinCropYear;
                    rotationChanges.EndYear = MaxCropYear;
                    // For a delete, the payload lists the entries gathered in DeleteCropYearsList
                    // instead of the fields looked up by name above.
                    if (SeqName.Equals(TSeq.DeleteData))
                    {
                        rotationChanges.FieldsList.Clear();
                        rotationChanges.FieldsList.AddRange(DeleteCropYearsList);

                    }
                    DeleteCropYearsList.Clear();

                    if (aborting)
                    {
                        this.DialogResult = DialogResult.OK;
                        this.Hide();
                    }

                    // Listeners are only notified when at least one field was affected, so an
                    // apply that touched nothing raises no event.
                    if (rotationChanges.FieldsList.Count > 0)
                    {
                        OnRotationWizardApplied(rotationChanges);
                    }

                    // The selected list is emptied and both lists are reloaded from the farm's
                    // fields (as Refresh Fields does), so the next operation starts with no fields chosen.
                    selectedFields.Clear();
                    // After the lists are reloaded the wizard is put back on its first page; the
                    // Next button text and the Back button were already reset above.
                    refreshFieldNames();
                    SeqIndex = 0;
                    setSelectedTab(SeqIndex);

                    // Source names are purged and the step controls forget their saved inputs, so
                    // a following operation does not reuse the previous one's entries.
                    SnapPlus.UpdateData.Data.PurgeSourceNames();
                    ResetSavedData();
                    if (aborting) {
                        DialogResult = System.Windows.Forms.DialogResult.OK;
                        this.Hide();
                        Close();
                    }
                    return;
                }
                else
                {
                    Close();
                }
                labelProcessing.Visible = false;
                labelProcessing.Refresh();
            }   // end of actually dealing with the changes asked for
            buttonBack.Enabled = true;
            // Step 1 is the shared options page. From it, Next jumps to the first step of the
            // chosen operation rather than to 2. For example, with SeqStart 3 and SeqEnd 5 the
            // order is 1, 3, 4, 5 and then 7.
            if (SeqIndex == 1) SeqIndex = SeqStart;  // init multi step operations at their starting point
            else SeqIndex++;
            // Passing the operation's last step jumps straight to step 7. There Next becomes an
            // apply button and is widened to match Apply & Quit. The doubled ampersand shows as a
            // single "&" because a single one marks a keyboard mnemonic in WinForms button text.
            if (SeqIndex > SeqEnd)
            {
                buttonNext.Text = "Apply && Continue";
                buttonNext.Width = buttonApplyQuit.Width;
                buttonApplyQuit.Visible = true;
                SeqIndex = 7; // Index of final step.
            }
            else
            {
                buttonNext.Text = "Next";
                buttonNext.Width = buttonCancel.Width;
                buttonApplyQuit.Visible = false;
            }
            setupForNextStep();
            setSelectedTab(SeqIndex);
        }

        

        /// <summary>
        /// Mirrors the jumps made by Next. With SeqStart 3 and SeqEnd 5, Back goes 7, 5, 4, 3, 1,
        /// 0. At 0 the Back button is disabled. Every move back also rebuilds or collects the
        /// change step's control through setupForChange.
        /// </summary>
        private void buttonBack_Click(object sender, EventArgs e)
        {
            buttonNext.Text = "Next";
            buttonNext.Width = buttonCancel.Width;
            buttonApplyQuit.Visible = false;

            // Leaving the confirmation step returns to the operation's last real step, not to 6.
            if (SeqIndex == 7) SeqIndex = SeqEnd; // exited finish at step 7
            else if (SeqIndex == SeqStart) SeqIndex = 1;                // reentered after step 7 from step 3
            else SeqIndex--;
            // Clamps the index at the first page so repeated Back clicks cannot go negative.
            if (SeqIndex < 0) SeqIndex = 0;

            buttonBack.Enabled = SeqIndex > 0;
            setupForChange(false);
            setSelectedTab(SeqIndex);
            
        }

        /// <summary>
        /// Keeps the count captions of both lists current. These lists are locals and do not touch
        /// the form's selectedFields field.
        /// </summary>
        private void dualListControlFields_OnSelectedListChanged(object dualListControl, EventArgs e)
        {
            ArrayList selectedFields = dualListControlFields.getSelectedList();
            ArrayList unselectedFields = dualListControlFields.getUnselectedList();
            dualListControlFields.setSelectedLabel("Selected " + selectedFields.Count.ToString());
            dualListControlFields.setUnselectedLabel("Unselected " + unselectedFields.Count.ToString());
        }

        /// <summary>
        /// Shared by the start-year and end-year spinners. It keeps start no later than end by
        /// moving the other spinner to the value just entered. For example, raising start to 2015
        /// while end is 2012 sets end to 2015. The pair is then saved to the user settings.
        /// </summary>
        private void NumericUpDownChangeYear_ValueChanged(object sender, EventArgs e)
        {
            // Both handlers are detached first, so the Value assignments below do not call this
            // method again. Removing a freshly created delegate works because delegates compare
            // equal by target and method.
            numericUpDownChangeStart.ValueChanged -= new EventHandler(this.NumericUpDownChangeYear_ValueChanged);
            numericUpDownChangeEnd.ValueChanged -= new EventHandler(this.NumericUpDownChangeYear_ValueChanged);
            try
            {
                int start = (int)numericUpDownChangeStart.Value;
                int end = (int)numericUpDownChangeEnd.Value;

                if (sender == numericUpDownChangeStart && end < start) numericUpDownChangeEnd.Value = numericUpDownChangeStart.Value;
                if (sender == numericUpDownChangeEnd && end < start) numericUpDownChangeStart.Value = numericUpDownChangeEnd.Value;
                Properties.Settings.Default.RotationChangeStartYear = (int)numericUpDownChangeStart.Value;
                Properties.Settings.Default.RotationChangeEndYear = (int)numericUpDownChangeEnd.Value;
                Properties.Settings.Default.Save();
            }
            catch (Exception ex)
            {
                Log.WriteEntry(ex.Message, "Rotation Wizard NumericUpDownChangeYear_ValueChanged", Log.Error);
            }
            // Reattached after the try/catch, which logs and swallows errors, so the spinners keep
            // responding even when saving fails.
            numericUpDownChangeStart.ValueChanged += new EventHandler(this.NumericUpDownChangeYear_ValueChanged);
            numericUpDownChangeEnd.ValueChanged += new EventHandler(this.NumericUpDownChangeYear_ValueChanged);
        }

        

        private void comboBoxRotations_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Returns at once while DisableSubFarmEvents is set, which the code below sets during
            // programmatic changes to the combo boxes.
            if (DisableSubFarmEvents) return;
        }

        /// <summary>
        /// Opens the rotation editor on the rotation shown in the combo box. On OK it selects the
        /// rotation the editor ended on, adding the name if it is new, and reloads the rotation
        /// list. It also copies any manure and fertilizer sources created in the editor.
        /// </summary>
        private void buttonEditRotation_Click(object sender, EventArgs e)
        {
            ArrayList selectedList = dualListControlFields.getSelectedList();
            ArrayList unselectedList = dualListControlFields.getUnselectedList();

            RotationEditorDlg reDlg = new RotationEditorDlg(FarmID, comboBoxRotations.Text);
            if (reDlg.ShowDialog(this) == DialogResult.OK)
            {
                // Set while the combo box is changed in code, so selection-change handlers that
                // check the flag do nothing.
                DisableSubFarmEvents = true;
                string Name = reDlg.GetCurrentRotation();
                if (!string.IsNullOrWhiteSpace(Name))
                {
                    // A name not yet in the list is appended, and the new last index is selected.
                    int kx = comboBoxRotations.Items.IndexOf(Name);
                    if (kx < 0)
                    {
                        comboBoxRotations.Items.Add(Name);    // add it to the list of rotations
                        kx = comboBoxRotations.Items.Count - 1;
                    }
                    comboBoxRotations.SelectedItem = comboBoxRotations.Items[kx];
                    comboBoxRotations.Text = comboBoxRotations.Items[kx].ToString();
                }
                refreshRotations();
                DisableSubFarmEvents = false;
                // The lists are cleared before copying, so they hold only the sources from the
                // latest editor session.
                NewManureSources.Clear();
                foreach (NutrientSources ns in reDlg.NewManureSources) NewManureSources.Add(ns);
                NewFertilizerSources.Clear();
                foreach (FertilizerSources fs in reDlg.NewFertilizerSources) NewFertilizerSources.Add(fs);
            }
            // Forms shown with ShowDialog are not disposed when closed, so the editor is disposed
            // here explicitly.
            reDlg.Dispose();
        }

        /// <summary>
        /// The title-bar help button and F1 both open the same help topic.
        /// </summary>
        private void RotationWizardDlg_HelpButtonClicked(object sender, CancelEventArgs e)
        {
            string Topic = "604";  //it is important not to put in text around the number
            HelpTopics.SnapPlusHelp(this, Topic);
        }

        private void RotationWizardDlg_HelpRequested(object sender, HelpEventArgs hlpevent)
        {
            string Topic = "604";    //it is important not to put in text around the number
            HelpTopics.SnapPlusHelp(this, Topic);
        }

        /// <summary>
        /// Clears the saved inputs of each step control that exists; any that is still null is
        /// skipped.
        /// </summary>
        private void ResetSavedData()
        {
            if (addCropStep3 != null) addCropStep3.ResetSavedData();
            if (changeAppStep3 != null) changeAppStep3.ResetSavedData();
            if (changeCropStep3 != null) changeCropStep3.ResetSavedData();
        }

        /// <summary>
        /// Shows which filter is active, sub-farm or group. The active label is black and its combo
        /// box bold. The inactive label is grey, its combo box is regular and set back to its first
        /// item. The first entry of MultiSelectList is selected in the active combo box when it is
        /// listed there.
        /// </summary>
        private void ResetUsingSubFarms()
        {
            DisableSubFarmEvents = true;
            if (UsingSubFarm)
            {
                labelSubFarm.ForeColor = Color.Black;
                labelGroups.ForeColor = Color.LightGray;
                comboBoxSubFarms.Font = new Font(comboBoxSubFarms.Font, FontStyle.Bold);
                comboBoxGroups.Font = new Font(comboBoxGroups.Font, FontStyle.Regular);
                comboBoxGroups.SelectedItem = comboBoxGroups.Items[0];
                if (MultiSelectList.Count > 0)
                {
                    int k = comboBoxSubFarms.Items.IndexOf(MultiSelectList[0]);
                    if (k >= 0) comboBoxSubFarms.SelectedItem = comboBoxSubFarms.Items[k];
                }
            }
            else
            {
                labelSubFarm.ForeColor = Color.LightGray;
                labelGroups.ForeColor = Color.Black;
                comboBoxSubFarms.Font = new Font(comboBoxSubFarms.Font, FontStyle.Regular);
                comboBoxGroups.Font = new Font(comboBoxGroups.Font, FontStyle.Bold);
                comboBoxSubFarms.SelectedItem = comboBoxSubFarms.Items[0];
                if (MultiSelectList.Count > 0)
                {
                    int j = comboBoxGroups.Items.IndexOf(MultiSelectList[0]);
                    if (j >= 0) comboBoxGroups.SelectedItem = comboBoxGroups.Items[j];
                }
            }
            labelUseSubFarms.Visible = UsingSubFarm;
            labelUseGroups.Visible = !UsingSubFarm;
            DisableSubFarmEvents = false;
        }

        /// <summary>
        /// Returns false to keep Next from advancing. Step 0 never blocks; it only refreshes the
        /// title with the current farm name. Step 1 requires at least one selected field and, when
        /// adding data, a defined and selected rotation. Other steps pass.
        /// </summary>
        private bool checkNextConditions()
        {
            bool result = true;

            switch (SeqIndex)
            {
                case 0:
                    {
                        string CurrentFarmName;
                        try
                        {
                            CurrentFarmName = SnapPlus.GetData.Data.getCurrentFarmName();
                        }
                        catch { CurrentFarmName = "<>"; }
                        labelTitle.Text = SeqTitle + " for fields in: " + CurrentFarmName;
                        break;
                    }
                case 1:
                    {
                        string sMsg = "";
                        
                        if (radioButtonAddData.Checked)
                        {
                            if (comboBoxRotations.Items.Count == 0)
                            {
                                sMsg = "You must define rotation before you may continue.";
                                result = false;
                            }
                            else if (comboBoxRotations.Text.Equals("") || comboBoxRotations.SelectedIndex < 0)
                            {
                                sMsg = "You must select a rotation before you may continue.";
                                result = false;
                            }
                        }
                       
                        ArrayList selectedFields = dualListControlFields.getSelectedList();
                        if (selectedFields.Count == 0)
                        {
                            // When a rotation message is already present, a blank line separates
                            // it from the field message, so both problems appear in one message
                            // box.
                            if (!result) sMsg += "\r\n\r\n";
                            sMsg += "No fields are selected.\r\n\r\n" +
                                   "Please choose at least one field or click 'Cancel' to abort.";
                            result = false;
                        }
                        if (!result)
                            TopMostMessageBox.Show(this.Location, sMsg);

                        break;
                    }
                    
            }
            return result;
        }

        /// <summary>
        /// At steps up to 4 it puts a new instance of the chosen change control, crop or
        /// application, onto the step-3 tab page and initialises it with fresh inputs. Past step 4,
        /// which includes step 7, it only reads that control's results into the matching output
        /// field. IsNext is passed only to the crop variant's input builder.
        /// </summary>
        private void setupForChange(bool IsNext)
        {
            if (SeqIndex <= 4)
            {
                // Clearing first ensures the page holds only the control for the currently checked
                // radio button.
                tabPageRotationChangeStep3.Controls.Clear();

                if (radioButtonChangeCropping.Checked)
                {
                    TInputsChangeCropStep3 inputChangeCropStep3 = getChangeCropStep3Inputs(IsNext);
                    tabPageRotationChangeStep3.Controls.Add(changeCropStep3);
                    changeCropStep3.Dock = System.Windows.Forms.DockStyle.Fill;
                    changeCropStep3.Init(inputChangeCropStep3);
                }
                else
                {
                    TInputsChangeAppStep3 inputChangeAppStep3 = getChangeAppStep3Inputs();

                    tabPageRotationChangeStep3.Controls.Add(changeAppStep3);
                    changeAppStep3.Init(inputChangeAppStep3);
                    changeAppStep3.Dock = System.Windows.Forms.DockStyle.Fill;
                }
            }
            else
            {
                if (radioButtonChangeCropping.Checked) OutputsChangeCropStep3 = changeCropStep3.GetResults();
                else OutputsChangeAppStep3 = changeAppStep3.GetResults();
            }
        }

        /// <summary>
        /// Places the copy control on its tab page and initialises it while SeqIndex is 3 or lower.
        /// Returns false only when the prepared inputs have no years to copy. Above step 3 it does
        /// nothing and returns true.
        /// </summary>
        private bool setupForCopy()
        {
            bool result = true;
            if (SeqIndex <= 3)
            {
                tabPageCopyCropStep3.Controls.Clear();
                TCopyCroppingDataStep3 inputCopyCropStep3 = getCopyCropStep3Inputs();
                tabPageCopyCropStep3.Controls.Add(copyCropStep3);
                copyCropStep3.Dock = System.Windows.Forms.DockStyle.Fill;
                copyCropStep3.Init(inputCopyCropStep3);
                result = inputCopyCropStep3.NumberOfYears > 0;
            }
            return result;
        }

        /// <summary>
        /// Adds a field to ChangedFields unless it is null or has an empty ID, and skips it if a
        /// field with the same ID is already listed. Errors are logged, not thrown.
        /// </summary>
        private void AddToChangedFields(Fields field)
        {
            if (field == null || field.ID == null || field.ID.Equals(Guid.Empty)) return;
            try
            {
                if (ChangedFields.Count.Equals(0))
                {
                    ChangedFields.Add(field);
                }
                else
                {
                    Fields f = ChangedFields.Find(ff => (ff != null && ff.ID != null) && ff.ID.Equals(field.ID));
                    if (f == null) ChangedFields.Add(field);
                }
            }
            catch (Exception ex)
            {
                Log.WriteEntry(ex.Message, "Rotation Wizard  AddToChangedFields()", Log.Error);
            }
        }

        /// <summary>
        /// Blank names are ignored. Otherwise the trimmed name is looked up and passed to the
        /// Fields overload, which also drops lookups that return an empty ID.
        /// </summary>
        private void AddToChangedFields(string fieldName)
        {
            if (string.IsNullOrWhiteSpace(fieldName)) return;
            Fields field = SnapPlus.GetData.Data.getFieldByName(fieldName.Trim());
            AddToChangedFields(field);
        }

        /// <summary>
        /// Prepares the page for the new SeqIndex: options for step 1, the copy check for step 2,
        /// the confirmation text and affected fields for step 7, and then the chosen operation's
        /// step controls. Crop-year limits and field selections are refreshed first, so every
        /// branch sees current values. It returns false only when no valid rotation is selected for
        /// adding.
        /// </summary>
        private bool setupForNextStep()
        {
            bool result = true;

            SnapPlus.GetData.Data.getMinMaxCropYears(FarmID, Guid.Empty, out MinCropYear, out MaxCropYear);
            SaveFieldSelections();
            switch (SeqIndex)
            {
                case 1:
                    {
                        panelAddOptions.Visible = true;
                        panelWarning.Visible = true;
                        if (SeqName.Equals(TSeq.AddData))
                        {
                            tabControlRotationStep2Options.SelectedIndex = 0;
                        }
                        else if (SeqName.Equals(TSeq.ChangeData))
                        {
                            tabControlRotationStep2Options.SelectedIndex = 1;
                        }
                        else if (SeqName.Equals(TSeq.CopyCropping))
                        {
                            tabControlRotationStep2Options.SelectedIndex = 1;
                        }
                        else if (SeqName.Equals(TSeq.DeleteData))
                        {
                            tabControlRotationStep2Options.SelectedIndex = 2;
                            // The range is widened before Value is set, because a NumericUpDown
                            // throws when Value falls outside Minimum..Maximum. Only then is it
                            // narrowed to the farm's crop years, with the default start at the
                            // latest year.
                            numericUpDownDeleteStart.Minimum = Decimal.MinValue;
                            numericUpDownDeleteStart.Maximum = Decimal.MaxValue;
                            numericUpDownDeleteStart.Value = MaxCropYear;
                            numericUpDownDeleteStart.Minimum = MinCropYear;
                            numericUpDownDeleteStart.Maximum = MaxCropYear;
                        }
                        else  //Need to reset this to -1 if new wizard functionality is added
                        {
                            tabControlRotationStep2Options.SelectedIndex = -1;
                        }

                        if (SeqName.Equals(TSeq.ChangeData))
                        {
                            // Years outside 1981 to 2099 count as no crop data. Next is disabled,
                            // Back stays available, and the change-year spinners keep their
                            // previous ranges.
                            if (MinCropYear < 1981 || MinCropYear > 2099 || MaxCropYear < 1981 || MaxCropYear > 2099)
                            {
                                buttonBack.Enabled = true;
                                buttonNext.Enabled = false;
                                TopMostMessageBox.Show(this.Location, "No crop years found.");
                            }
                            else
                            {
                                // The same widen, set and narrow order as for the delete spinner,
                                // so setChangeStartEndYear can assign any year without an
                                // out-of-range exception.
                                numericUpDownChangeStart.Minimum = Decimal.MinValue;
                                numericUpDownChangeStart.Maximum = Decimal.MaxValue;
                                numericUpDownChangeEnd.Minimum = Decimal.MinValue;
                                numericUpDownChangeEnd.Maximum = Decimal.MaxValue;
                                setChangeStartEndYear(MinCropYear, MaxCropYear);
                                numericUpDownChangeStart.Minimum = MinCropYear;
                                numericUpDownChangeStart.Maximum = MaxCropYear;
                                numericUpDownChangeEnd.Minimum = MinCropYear;
                                numericUpDownChangeEnd.Maximum = MaxCropYear;
                            }
                        }
                        panelAddOptions.Visible = !SeqName.Equals(TSeq.CopyCropping);
                        panelWarning.Visible = (SeqName.Equals(TSeq.AddData));
                        // An option index of -1, the fallback for an unrecognised sequence, hides
                        // the options tab control entirely.
                        tabControlRotationStep2Options.Visible = (tabControlRotationStep2Options.SelectedIndex >= 0);

                        break;
                    }
                case 2:
                    {
                        if (SeqName.Equals(TSeq.CopyCropping))
                        {
                            // When there is nothing to copy, the index is stepped back, so the
                            // caller shows the previous page again.
                            if (!setupForCopy()) SeqIndex--;
                        }
                        break;
                    }
                case 7:
                    {
                        // The affected field names are rebuilt from scratch for every visit to the
                        // confirmation page, so going Back and forward does not accumulate stale
                        // names.
                        FieldNamesUpdated.Clear();
                        if (SeqName.Equals(TSeq.AddData))
                        {
                            labelConfirmCaption.Text = radioButtonAddData.Text;
                            if (radioButtonOverwrite.Checked)
                            {
                                textBoxConfirm.Text = "You are about to overwrite and add crop data to the " +
                                                     "following fields on this farm.\r\n\r\n";
                                textBoxConfirm.Text += "(Overwriting will delete existing nutrient applications and " +
                                                       "replace them with those specified in step 4.)";
                            }
                            else
                            {
                                textBoxConfirm.Text = "You are about to add crop data to the following fields without " +
                                                      "overwriting existing data";
                            }
                        }
                        else if (SeqName.Equals(TSeq.ChangeData))
                        {
                            labelConfirmCaption.Text = radioButtonChangeData.Text;
                            // The shared change caption is shortened to name only the kind of
                            // change being made, crop data or applications.
                            if (radioButtonChangeCropping.Checked) labelConfirmCaption.Text = labelConfirmCaption.Text.Replace("or applications ", "");
                            else labelConfirmCaption.Text = labelConfirmCaption.Text.Replace("crop data or ", "");
                            textBoxConfirm.Text = "You are about to change crop data on the following fields on this farm.";
                        }
                        else if (SeqName.Equals(TSeq.CopyCropping))
                        {
                            labelConfirmCaption.Text = radioButtonChangeData.Text;
                            textBoxConfirm.Text = "You are about to copy crop data for the following fields on this farm.";
                        }
                        else if (SeqName.Equals(TSeq.DeleteData))
                        {
                            labelConfirmCaption.Text = radioButtonDeleteData.Text;

                            if (radioButtonDeleteToEnd.Checked)
                                textBoxConfirm.Text = "You are about to delete crop data starting with " + numericUpDownDeleteStart.Value.ToString() + " through the end of your data for each of the following fields:";
                            else
                                textBoxConfirm.Text = "You are about to delete crop data from the beginning of your data through " + numericUpDownDeleteStart.Value.ToString() + " for each of the following fields:";
                        }
                        else if (SeqName.Equals(TSeq.EditData))
                        {
                            labelConfirmCaption.Text = radioButtonEditRotation.Text;
                            textBoxConfirm.Text = "You are about to change rotation settings data for each of the following fields:";
                        }
                        else if (SeqName.Equals(TSeq.EditMRTN))
                        {
                            labelConfirmCaption.Text = radioButtonEditMRTN.Text;
                            textBoxConfirm.Text = "You are about to change MRTN settings for each of the following fields:";
                        }
                        else
                        {
                            labelConfirmCaption.Text = "Confirm: What?";
                            textBoxConfirm.Text = "How did I get here?";
                        }

                        textBoxConfirm.Text += "\r\n\r\n";
                        // The three search-based operations, change cropping, copy cropping and
                        // change applications, take their fields from the step control's results
                        // and list them under a criteria heading. All other operations list the
                        // names from UpdateFieldNamesUpdated directly.
                        bool isMatchKind = false;
                        string meetsCriteria = "";
                        if (radioButtonChangeData.Checked && radioButtonChangeCropping.Checked)
                        {
                            isMatchKind = true;
                            OutputsChangeCropStep3 = changeCropStep3.GetResults();

                            foreach (CropYears cy in OutputsChangeCropStep3.CropYearMatches)
                            {
                                Fields field = SnapPlus.GetData.Data.getFieldByID(cy.farmID, cy.fieldID);
                                if (!field.ID.Equals(Guid.Empty)) AddToFieldNames(field.Name);
                            }
                        }
                        else if (radioButtonCopyCropping.Checked)
                        {
                            isMatchKind = true;
                            OutputsCopyCropStep3 = copyCropStep3.GetResults();
                            UpdateFieldNamesUpdated();
                        }
                        else if (radioButtonChangeData.Checked && radioButtonChangeApplication.Checked)
                        {
                            isMatchKind = true;
                            OutputsChangeAppStep3 = changeAppStep3.GetResults();

                            // When all three crop filters are "Any", the control's MeetsCriteria
                            // text is shown as is. Otherwise the fields are taken from the matched
                            // crop years.
                            if (OutputsChangeAppStep3.CurrentCrop.Equals("Any") && OutputsChangeAppStep3.Prior1Crop.Equals("Any") &&
                                OutputsChangeAppStep3.Prior2Crop.Equals("Any"))
                            {
                                meetsCriteria = OutputsChangeAppStep3.MeetsCriteria;
                                UpdateFieldNamesUpdated();
                            }
                            else
                            {
                                foreach (CropYears cy in OutputsChangeAppStep3.CropYearMatches)
                                {
                                    Fields field = SnapPlus.GetData.Data.getFieldByID(cy.farmID, cy.fieldID);
                                    if (!field.ID.Equals(Guid.Empty)) AddToFieldNames(field.Name);
                                }
                            }
                            
                        }
                        else
                        {
                            UpdateFieldNamesUpdated();
                        }
                        
                        // ChangedFields is rebuilt from the names shown, so it matches what the
                        // user confirms.
                        ChangedFields.Clear();
                        if (!isMatchKind)
                        {
                            int k = 0;
                            foreach (string fieldName in FieldNamesUpdated)
                            {
                                // Names after the first are preceded by a comma and a tab.
                                if (k++ > 0) textBoxConfirm.Text += ",\t";
                                textBoxConfirm.Text += fieldName;
                                AddToChangedFields(fieldName);
                            }
                        }
                        else
                        {
                            if (FieldNamesUpdated.Count > 0)
                            {
                                textBoxConfirm.Text += "These fields meet the search criteria:\r\n";
                                if (string.IsNullOrEmpty(meetsCriteria))
                                {
                                    int k = 0;
                                    foreach (string fieldName in FieldNamesUpdated)
                                    {
                                        if (k++ > 0) textBoxConfirm.Text += ",\t";
                                        textBoxConfirm.Text += fieldName;
                                        AddToChangedFields(fieldName);
                                    }
                                }
                                else
                                {
                                    // Only the second line of the criteria text is parsed for
                                    // field names. Tabs become semicolons, doubled ones are
                                    // collapsed, and the result is split. For example, a second
                                    // line "A\tB\r" trims to "A\tB", becomes "A;B", and adds A and
                                    // B.
                                    string[] lines = meetsCriteria.Split('\n');
                                    if (lines.Length > 1)
                                    {
                                        string aString = lines[1].Trim().Replace("\t", ";");
                                        aString = aString.Replace("\r\n", ";");
                                        aString = aString.Replace(";;", ";");
                                        string[] names = aString.Split(';');
                                        foreach (string name in names)
                                        {
                                            AddToChangedFields(name);
                                        }
                                    }
                                    textBoxConfirm.Text += meetsCriteria;
                                }
                            }
                            else
                            {
                                textBoxConfirm.Text += "NO fields meet the change search criteria.";
                            }
                        }
                        textBoxConfirm.Text += "\r\n\r\nClick 'Apply...' to proceed or 'Cancel' to abort.\r\n";
                        break;
                    }
            }

            switch (SeqName)
            {
                case TSeq.AddData:
                    {
                        List<RotationData> rotationDataList = new List<RotationData>();
                        // Rotation data is loaded only for steps 2 and 3. The selected combo index
                        // is also used as the index into RotationNamesList, so the two lists must
                        // be in the same order.
                        if (SeqIndex == 2 || SeqIndex == 3)
                        {
                            rotationDataList.Clear();
                            int j = comboBoxRotations.SelectedIndex;
                            if (j < 0 || j >= RotationNamesList.Count) return false;
                            Guid ID = RotationNamesList[j].ID;

                            rotationDataList = SnapPlus.GetData.Data.getRotationDataList(FarmID, ID);
                            List<string> CropAbbrev = getCropAbbrev(rotationDataList);

                            // Step 2 prepares the crop and field choices. Step 3 prepares the
                            // applications editor, pre-filled with the rotation's stored
                            // applications.
                            if (SeqIndex == 2)
                            {
                                TInputsAddStep3 inputAddStep3 = getAddStep3Inputs(FarmID, CropAbbrev);
                                addCropStep3.Init(inputAddStep3);
                            }
                            else if (SeqIndex == 3)
                            {
                                TInputsAddStep4 inputAddStep4 = getAddStep4Inputs(rotationDataList);
                                List<TInputsOutPutsAddStep4> outputsAddStep4 = getRotationApplications(rotationDataList);
                                addCropStep4.Init(FarmID, inputAddStep4, rotationDataList, outputsAddStep4);
                            }
                        }
                        break;
                    }
                case TSeq.ChangeData:
                    setupForChange(true);

                    break;
                case TSeq.EditData:
                    // Rotation and MRTN settings controls are initialised with the farm's
                    // crop-year span only up to step 4, not at confirmation.
                    if (SeqIndex <= 4)
                    {
                        editRotationSettingsStep3.Init(FarmID, MinCropYear, MaxCropYear);
                    }
                    break;
                case TSeq.EditMRTN:
                    if (SeqIndex <= 4)
                    {
                        editMRTNSettingsStep3.Init(MinCropYear, MaxCropYear);
                    }
                    break;
            }
            return result;
        }

        /// <summary>
        /// Turns each stored application of each rotation year into a step-4 row carrying crop,
        /// rate, rotation ids, timing and notes. Applications whose source no longer resolves to a
        /// record with a non-empty ID are skipped. Spread method and season are normalised through
        /// the Lists lookups.
        /// </summary>
        private List<TInputsOutPutsAddStep4> getRotationApplications(List<RotationData> rotationDataList)
        {
            List<string> InvalidCharList = SnapPlus.Utility.Parsers.Data.getInvalidCharacters();
            List<TInputsOutPutsAddStep4> outputsAddStep4 = new List<TInputsOutPutsAddStep4>();
            foreach (var rd in rotationDataList)
            {
                List<RotationApps> rotationAppsList = SnapPlus.GetData.Data.getRotationAppsList(FarmID, rd.ID);
                foreach (var ra in rotationAppsList)
                {
                    TInputsOutPutsAddStep4 outputsAddStep4Item = new TInputsOutPutsAddStep4();
                    outputsAddStep4Item.CropAbbrev = SnapPlus.GetLookup.Data.getCropAbbrev(rd.Crop);
                    outputsAddStep4Item.CropName = rd.Crop;
                    outputsAddStep4Item.Rate = ra.Rate;
                    outputsAddStep4Item.RotationID = ra.rotationID;
                    outputsAddStep4Item.RotYearID = ra.rotYearID;
                    outputsAddStep4Item.RotYear = rd.RotYear;
                    outputsAddStep4Item.AppNotes = ra.Notes;
                    outputsAddStep4Item.AppTime = ra.appTime;
                    bool NotGrazing = false;

                    // SourceClass containing "Fert" selects the fertilizer lookup; any other class
                    // is looked up as a nutrient source.
                    if (ra.SourceClass.Contains("Fert"))
                    {
                        FertilizerSources fs = SnapPlus.GetData.Data.getFertilizerSource(ra.farmID, ra.sourceID);
                        if (fs.ID.Equals(Guid.Empty)) continue;
                    }
                    else
                    {
                        NutrientSources ns = SnapPlus.GetData.Data.getNutrientSource(ra.farmID, ra.sourceID);
                        if (ns.ID.Equals(Guid.Empty)) continue;
                        // The flag named NotGrazing is true when the source's nutrient type is a
                        // key of ManureGrazingGroups. It is passed to both lookups below.
                        NotGrazing = SnapPlus.Utility.Lists.Data.ManureGrazingGroups.ContainsKey(ns.nutrientType);
                    }
                    outputsAddStep4Item.SourceID = ra.sourceID;
                    outputsAddStep4Item.SourceName = ra.sourceName;
                    outputsAddStep4Item.SourceClass = ra.SourceClass;
                    // The ref variables are read back after each call, so the code and season
                    // stored are whatever values the lookups leave in them.
                    int spread = ra.SpreadMethod;
                    outputsAddStep4Item.SpreadMethod = SnapPlus.Utility.Lists.Data.GetSpreadMethod(NotGrazing, ref spread);
                    outputsAddStep4Item.SpreadCode = spread;
                    string season = ra.Season;
                    outputsAddStep4Item.SeasonCode = SnapPlus.Utility.Lists.Data.GetSeasonCode(NotGrazing, ref season);
                    outputsAddStep4Item.Season = season;
                    outputsAddStep4Item.AcresCode = ra.AcresCode;

                    outputsAddStep4.Add(outputsAddStep4Item);
                }
            }
            return outputsAddStep4;
        }

        /// <summary>
        /// Builds the add-data step-3 inputs: the rotation's crop abbreviations, and for each
        /// selected field its name and its soil test dates, newest first. SoilTestDates holds one
        /// list per field, in the same order as FieldNames.
        /// </summary>
        private TInputsAddStep3 getAddStep3Inputs(Guid FarmID, List<string> CropAbbrev)
        {
            TInputsAddStep3 inputsAddStep3 = new TInputsAddStep3();

            inputsAddStep3.FarmID = FarmID;
            foreach (string abbrev in CropAbbrev)
            {
                inputsAddStep3.CropAbbrev.Add(abbrev);
            }

            // Field selections are saved again before the loop, so selectedFields reflects the
            // lists as they are now.
            SaveFieldSelections();
            foreach (string fieldName in selectedFields)
            {
                inputsAddStep3.FieldNames.Add(fieldName);
                Fields field = SnapPlus.GetData.Data.getFieldByName(FarmID, fieldName);
                List<SoilTests> soilTests = SnapPlus.GetData.Data.getSoilTests(FarmID, field.ID);

                List<string> dates = new List<string>();
                foreach (SoilTests soilTest in soilTests)
                {
                    // Each date is normalised on the fetched soil test object itself before being
                    // collected, so the sort works on the normalised strings.
                    soilTest.TestDate = SnapPlus.Utility.Parsers.Data.getDateFromDateTime(soilTest.TestDate);
                    dates.Add(soilTest.TestDate);
                }
                dates = SnapPlus.Utility.Parsers.Data.SortDesc(dates);
                inputsAddStep3.SoilTestDates.Add(dates);
            }
            return inputsAddStep3;
        }

    }
}

/*
 * Keeps a crop-year panel's crop, yield goal, tillage and soil test date combo boxes in step with
 * the shared dbCropYear record, and reruns the field's models when one of them changes. Each
 * SelectionChangeCommitted handler first calls RefreshDbCropYear, compares the new choice with the
 * stored value and, only on a difference, writes and saves it, raises a change event and calls
 * checkUpdateModels. checkUpdateModels saves, invalidates the PI, NutBal and compliance results
 * for a span of years, then reruns the non-erosion models while the NPK labels are suspended. The
 * Enter and Leave handlers publish the current crop year, recolour the panel and, on leave, copy
 * the combo texts back into dbCropYear and save. The model helpers share one shape: build a
 * RunModels in the configured soil-loss-only mode, report progress through
 * CropRotationYear_UpdateProgress ending with "Done" and -1, and return false instead of throwing
 * when a model fails.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Drawing;


using SnapPlus.Logging;
using static SnapPlus.Logging.Syslog;
using SnapPlus.Utility;
using SnapPlus.DejaDAL;

using SnapPlusV2.Events;
using static SnapPlusV2.Tabs.FieldsTab;

using SnapPlus.Models;
using SnapPlus.UI.ControlLibrary;
using System.Data.SqlClient;
using static SnapPlus.Models.ErosionModel;
using SnapPlus.Abstract;
using SnapPlusV2.Dialogs;
using System.Diagnostics;

namespace SnapPlusV2.Components
{
    public partial class CropRotationYear : UserControl
    {
        // --- Event Handlers ---

        /// <summary>
        /// Update the comboboxes to crop year settings and update model.
        /// </summary>
        private void updateComboBoxes()
        {
            // Declared outside the try blocks so each catch can log the index and count it
            // reached; both are reused for the tillage pass.
            int selectionIndex = 0;
            int count = 0;
            // Years below Const.MIN_YEAR return at once, leaving the combos and dbCropYear
            // untouched.
            if (CropYear < Const.MIN_YEAR) return;

            try
            {
                // Yield goals are matched through findComboBoxYieldGoalIndex, while tillage below
                // uses plain Items.IndexOf; a result of -1 falls through to clearing the
                // selection.
                selectionIndex = findComboBoxYieldGoalIndex(comboBoxYield, dbCropYear.YieldGoal);
                count = comboBoxYield.Items.Count;
                // A list with exactly one item is always selected, whatever was stored, so that
                // lone item is written back to the record below.
                if (count == 1) selectionIndex = 0;

                // The bounds check also rejects an index past the end, for example when the stored
                // goal was found in an older item list.
                if (selectionIndex > -1 && selectionIndex < comboBoxYield.Items.Count)
                {
                    comboBoxYield.SelectedIndex = selectionIndex;
                    comboBoxYield.SelectedItem = comboBoxYield.Items[selectionIndex];
                    comboBoxYield.Text = comboBoxYield.Items[selectionIndex].ToString();
                }
                else
                {
                    comboBoxYield.SelectedItem = null;
                    comboBoxYield.SelectedIndex = -1;
                    comboBoxYield.Text = "";
                }
                // The record is set from the combo text, so YieldGoal becomes the shown item or ""
                // when nothing matched; this method does not save it.
                dbCropYear.YieldGoal = comboBoxYield.Text;
            }
            catch (Exception ex)
            {
                // A failure is logged with the stored value and "[index/count]", for example
                // "[-1/0]" for an empty list, and the tillage pass still runs.
                Syslog.Log.WriteEntry("Problem updating YieldGoals selection " + dbCropYear.YieldGoal + "[" + selectionIndex + "/" + count + "] for field " +
                                      dbField.Name +
                                      " year " + this.CropYear +
                                      " :" + ex.Message + ex.StackTrace, Syslog.Log.Error);
            }

            try
            {
                // Tillage matches only when an item equals the stored string exactly; with one
                // item, index 0 is forced as for yield.
                selectionIndex = comboBoxTillage.Items.IndexOf(dbCropYear.Tillage);
                count = comboBoxTillage.Items.Count;
                if (count == 1) selectionIndex = 0;
                if (selectionIndex > -1 && selectionIndex < comboBoxTillage.Items.Count)
                {
                    comboBoxTillage.SelectedItem = comboBoxTillage.Items[selectionIndex];
                    comboBoxTillage.SelectedIndex = selectionIndex;
                    comboBoxTillage.Text = comboBoxTillage.SelectedItem.ToString();
                }
                else
                {
                    comboBoxTillage.SelectedItem = null;
                    comboBoxTillage.SelectedIndex = -1;
                    comboBoxTillage.Text = "";
                }
                // Same write-back as for yield: Tillage becomes the shown text or "" and is not
                // saved here.
                dbCropYear.Tillage = comboBoxTillage.Text;
            }
            catch (Exception ex)
            {
                Syslog.Log.WriteEntry("Problem updating Tillage selection " + dbCropYear.Tillage + "[" + selectionIndex + "/" + count + "] for field " +
                              dbField.Name +
                              " year " + this.CropYear +
                              " :" + ex.Message + ex.StackTrace, Syslog.Log.Error);
            }
        }

        /// <summary>
        /// Helper method for setting the label background colors.
        /// </summary>
        private void SetLabelTextColor()
        {
            // The active colour is used when the panel is active or when labelCropYear already
            // carries the active colour.
            System.Drawing.Color backColor = Const.INACTIVE_WINDOW;
            if (this.IsActive || labelCropYear.BackColor.Equals(Const.ACTIVE_WINDOW))
                backColor = Const.ACTIVE_WINDOW;

            List<ComboBox> comboBoxes = new List<ComboBox>();
            comboBoxes.Add(comboBoxCrop);
            comboBoxes.Add(comboBoxYield);
            comboBoxes.Add(comboBoxTillage);
            comboBoxes.Add(comboBoxSoilTestDate);

            foreach (ComboBox comboBox in comboBoxes)
            {
                comboBox.BackColor = backColor;
            }

            List<Label> myLabels = new List<Label>();
            myLabels.Add(labelLegumeCreditN);
            myLabels.Add(labelRecN);
            myLabels.Add(labelRecP2O5);
            myLabels.Add(labelRecK2O);
            myLabels.Add(labelManureN);
            myLabels.Add(labelManureP2O5);
            myLabels.Add(labelManureK2O);
            myLabels.Add(labelFertilizerN);
            myLabels.Add(labelFertilizerP2O5);
            myLabels.Add(labelFertilizerK2O);

            // Only labels currently in one of the two window colours are recoloured, so a label
            // given any other colour elsewhere keeps it.
            foreach (Label label in myLabels)
                if (label.BackColor.Equals(Const.ACTIVE_WINDOW) || label.BackColor.Equals(Const.INACTIVE_WINDOW))
                    label.BackColor = backColor;

            List<TextBox> textBoxesToColor = new List<TextBox>();
            textBoxesToColor.Add(textBoxLimeRec);
            textBoxesToColor.Add(textBoxMRTN);
            textBoxesToColor.Add(textBoxNotes);

            foreach (TextBox txtBox in textBoxesToColor)
            {
                txtBox.BackColor = backColor;
            }

            // The P-index dash labels turn Const.CONTROL_DARK when inactive instead of the
            // inactive window colour.
            foreach (Label label in labelsDashPI)
            {
                if (IsActive)
                    label.BackColor = backColor;
                else
                    label.BackColor = Const.CONTROL_DARK;
            }

            textBoxLimeRec.BackColor = backColor;
            textBoxNotes.BackColor = backColor;
            textBoxMRTN.BackColor = backColor;

            // UpdateTotalPI runs after all colours are set.
            this.UpdateTotalPI();            
        }

        /// <summary>
        /// Run the Non-Erosion model
        /// </summary>
        private bool updateNonErosionModel()
        {
            bool rtn = true;
            // Nothing runs unless the panel is initialised, enabled and IsValidCropYearInputs
            // accepts dbCropYear; in that case the method returns true without calling any model.
            if (Initialized && this.Enabled && checkInputs())
            {
                SnapPlus.Models.RunModels runModels = new RunModels(SnapPlusSettings.SoilLossOnlyMode);
                try
                {                    
                    // dbFarm and dbField are reloaded by ID before the run, so the shared fields
                    // also hold the freshly loaded records afterwards.
                    dbFarm = SnapPlus.GetData.Data.getFarmByID(myFarmID);
                    dbField = SnapPlus.GetData.Data.getFieldByID(myFarmID, myFieldID);
                    this.CropRotationYear_UpdateProgress("Running Non-Erosion Models...", 30);
                    runModels.RunNonErosionModels(dbFarm, dbField);
                    CropRotationYear_UpdateProgress("Done", -1);
                }
                catch (Exception ex)
                {
                    rtn = false;
                    SnapPlus.Logging.Syslog.Log.WriteEntry("Problem running Non-Erosion model: " + ex.Message, SnapPlus.Logging.Syslog.Log.Error);
                }
                // The manure and fertilizer labels are refreshed even when the model threw.
                this.refreshManureFertilizerLabels(true);               
            }
            return rtn;
        }

        /// <summary>
        /// Run the NutBal model
        /// </summary>
        private bool updateNutBalModel()
        {
            bool rtn = true;
            if (Initialized)
            {
                // Local farm and field copies are used here, so dbFarm and dbField are left as
                // they were.
                SnapPlus.DejaDAL.Farms startFarm = SnapPlus.GetData.Data.getFarmByID(myFarmID);
                SnapPlus.DejaDAL.Fields startField = SnapPlus.GetData.Data.getFieldByID(myFarmID, myFieldID);

                SnapPlus.Models.RunModels runModels = new RunModels(SnapPlusSettings.SoilLossOnlyMode);
                // ForceUpdate is set to ModelUpdateType.Force, as in the compliance and lime
                // helpers, but not in updateNonErosionModel.
                runModels.ForceUpdate = ModelUpdateType.Force;
                
                try
                {
                    CropRotationYear_UpdateProgress("Running NutBal...", 30);
                    // If RunNutBalModel throws, the resume and update label calls after it are
                    // skipped and control goes to the catch.
                    suspendNPKLabels();
                    runModels.RunNutBalModel(startFarm, startField);
                    resumeNPKLabels();
                    updateNPKLabels();
                }
                catch (Exception ex)
                {
                    rtn = false;
                    SnapPlus.Logging.Syslog.Log.WriteEntry("Problem running NutBal model: " + ex.Message + ex.StackTrace, SnapPlus.Logging.Syslog.Log.Error);
                }
                
                // Compliance runs in its own try, so it still runs after a NutBal failure; a
                // failure in either leaves the result false.
                try
                {
                    CropRotationYear_UpdateProgress("Running Compliance...", 50);
                    runModels.RunComplianceModel(startFarm, startField);
                }
                catch (Exception ex)
                {
                    rtn = false;
                    SnapPlus.Logging.Syslog.Log.WriteEntry("Problem running Compliance model: " + ex.Message, SnapPlus.Logging.Syslog.Log.Error);
                }

                // The data is saved once after both models, whether or not they succeeded.
                SnapPlus.DataAccess.Data.Save(false);
                CropRotationYear_UpdateProgress("Done", -1);
            }
            return rtn;
        }

        /// <summary>
        /// Run the Compliance Model
        /// </summary>
        private bool updateComplianceModel()
        {
            bool rtn = true;
            if (Initialized)
            {
                SnapPlus.Models.RunModels runModels = new RunModels(SnapPlusSettings.SoilLossOnlyMode);
                runModels.ForceUpdate = ModelUpdateType.Force;
                try
                {
                    this.CropRotationYear_UpdateProgress("Running Compliance...", 30);
                    // Farm and field are fetched inline by ID, without touching dbFarm or dbField.
                    runModels.RunComplianceModel(SnapPlus.GetData.Data.getFarmByID(myFarmID), SnapPlus.GetData.Data.getFieldByID(myFarmID, myFieldID));
                }
                catch (Exception ex)
                {
                    rtn = false;
                    SnapPlus.Logging.Syslog.Log.WriteEntry("Problem running Compliance model: " + ex.Message, SnapPlus.Logging.Syslog.Log.Error);
                }
                CropRotationYear_UpdateProgress("Done", -1);
            }
            return rtn;
        }

        /// <summary>
        /// Run the Lime Rec Model
        /// </summary>
        private bool updateLimeRecModel()
        {
            bool rtn = true;
            if (Initialized)
            {
                SnapPlus.Models.RunModels runModels = new RunModels(SnapPlusSettings.SoilLossOnlyMode);
                runModels.ForceUpdate = ModelUpdateType.Force;
                try
                {                    
                    this.CropRotationYear_UpdateProgress("Running LimeRec...", 30);
                    // Same pattern as the compliance helper, with the lime recommendation model.
                    runModels.RunLimeRecModel(SnapPlus.GetData.Data.getFarmByID(myFarmID), SnapPlus.GetData.Data.getFieldByID(myFarmID, myFieldID));
                }
                catch (Exception ex)
                {
                    rtn = false;
                    SnapPlus.Logging.Syslog.Log.WriteEntry("Problem running LimeRec model: " + ex.Message, SnapPlus.Logging.Syslog.Log.Error);
                }
                CropRotationYear_UpdateProgress("Done", -1);
            }
            return rtn;
        }

        /// <summary>
        /// Invalidate and run the models (Note: only NPK at this point)
        /// </summary>
        private void checkUpdateModels()
        {
            int first, last;
            // Only last is used here, as the upper bound of the invalidation loop.
            SnapPlus.GetData.Data.getMinMaxCropYears(dbField.farmID, dbField.ID, out first, out last);
            // Models are invalidated and the record saved before the managers are invalidated and
            // the models rerun.
            SnapPlus.UpdateData.Data.InvalidateModels(dbField, false, true);
            this.SaveDbCropYear();

            var piManager = new SnapPlus.Models.PIModelManager();
            var nutbalManager = new SnapPlus.Models.NutBalModelManager();
            var complianceManager = new SnapPlus.Models.ComplianceModelManager();

            // The loop starts at the plan's StartYear and runs to the last crop year from
            // getMinMaxCropYears, e.g. StartYear 2020 and last 2024 invalidates 2020 to 2024 in
            // all three managers.
            var startPlans = SnapPlus.GetData.Data.getFieldPlans(dbField.farmID, dbField.ID);
            int firstCropYear = startPlans.StartYear;
            int lastCropYear = firstCropYear + startPlans.RotationLength - 1;

            // Erosion and P-index are invalidated for the whole field before the per-year loop.
            SnapPlusV2.Tabs.FieldsTab.Data.InvalidateErosionModel(dbField);
            SnapPlusV2.Tabs.FieldsTab.Data.InvalidatePIndexModel(dbField);
            for (int i = firstCropYear; i <= last; ++i)
            {
                piManager.Invalidate(dbField, i);
                nutbalManager.Invalidate( dbField, i);
                complianceManager.Invalidate(dbField, i);
            }

            // The non-erosion run and RefreshModelResults both happen while the NPK labels are
            // suspended; the labels are resumed and updated only afterwards.
            suspendNPKLabels();
            updateNonErosionModel();

            // Update current labels
            this.RefreshModelResults();
            resumeNPKLabels();
            updateNPKLabels();
        }

        /// <summary>
        /// Helper method for validating inputs
        /// </summary>
        private bool checkInputs()
        {
            // Validation is delegated entirely to CheckData; updateNonErosionModel skips its run
            // when this returns false.
            return SnapPlus.CheckData.Data.IsValidCropYearInputs(dbCropYear);
        }

        /// <summary>
        /// Helper method for resetting the labels.
        /// </summary>
        private bool InvalidateLabelResults()
        {
            bool rtn = true;
            try
            {
                labelRecN.Text = "NA";
                labelRecP2O5.Text = "NA";
                labelRecK2O.Text = "NA";
                labelPriorP2O5.Text = "NA";
                labelPriorK2O.Text = "NA";
                labelAdjRecN.Text = "NA";
                labelAdjRecP2O5.Text = "NA";
                labelAdjRecK2O.Text = "NA";
                
                labelLegumeCreditN.Text = "NA";
                labelManureCreditN.Text = "NA";
                // Years before 2013 show "NA" for the manure P2O5 and K2O credits; 2013 and later
                // show "-".
                if (CropYear < 2013)
                {
                    labelManureCreditP2O5.Text = "NA";
                    labelManureCreditK2O.Text = "NA";
                }
                else
                {
                    labelManureCreditP2O5.Text = "-";
                    labelManureCreditK2O.Text = "-";
                }

                labelManureN.Text = "NA";
                labelManureP2O5.Text = "NA";
                labelManureK2O.Text = "NA";
                labelFertilizerN.Text = "NA";
                labelFertilizerP2O5.Text = "NA";
                labelFertilizerK2O.Text = "NA";

                labelTotalN.Text = "NA";
                labelTotalP2O5.Text = "NA";
                labelTotalK2O.Text = "NA";
                labelOverUnderN.Text = "NA";
                labelOverUnderP2O5.Text = "NA";
                labelOverUnderK2O.Text = "NA";

                labelTotalPI.Text = "NA";
                labelSolublePI.Text = "NA";
                labelParticulatePI.Text = "NA";
                // Acute winter loss shows "NA" only for CAFO farms and is blank otherwise; this
                // dereferences dbFarm.
                labelAcuteWinterLossPI.Text = dbFarm.IsCafo ? "NA" : "";
            }
            catch (Exception ex)
            {
                // An exception whose message contains "Cross-thread" is not logged and the result
                // stays true; any other failure is logged and returns false. Labels after the
                // failing one keep their old text.
                if (!ex.Message.Contains("Cross-thread"))
                {
                    rtn = false;
                    SnapPlus.Logging.Syslog.Log.WriteEntry(ex.Message, "CropRotationYear InvalidateLabelResults()", SnapPlus.Logging.Syslog.Log.Error);
                }
            }  
            return rtn;
        }

        /// <summary>
        /// Invalidate erosion model
        /// </summary>
        private void invalidateErosion()
        {
            // Passes true as the second flag, where checkUpdateModels passes false to the same
            // call.
            SnapPlus.UpdateData.Data.InvalidateModels(dbField, true, true);
        }

        /// <summary>
        /// Invalidate PIndex model
        /// </summary>
        private void invalidatePI()
        {
            // The PI labels are reset to "NA" first, using the same CAFO rule for acute winter
            // loss as InvalidateLabelResults.
            labelTotalPI.Text = "NA";
            labelParticulatePI.Text = "NA";
            labelSolublePI.Text = "NA";
            labelAcuteWinterLossPI.Text = dbFarm.IsCafo ? "NA" : "";

            SnapPlus.UpdateData.Data.InvalidateModels(dbField, true, true);
            
            var InvalidatePIModel = new SnapPlus.Models.PIModelManager();
            // This Invalidate overload takes only the field, unlike the per-year calls in
            // checkUpdateModels.
            InvalidatePIModel.Invalidate(dbField);            
        }

        /// <summary>
        /// Update Cafo STP100 labels
        /// </summary>
        private void updateCafoSTP100Labels()
        {
            // Non-CAFO farms return at once, leaving labelTotalPI's colour as it was.
            if (!dbFarm.IsCafo) return;
            bool curYear = CropYear.Equals(SnapPlus.GetData.Data.CurrentCropYear);
            // Refreshes the shared dbFieldPlan field before it is read for the rotation checks.
            dbFieldPlan = SnapPlus.GetData.Data.getFieldPlans(dbField.farmID, dbField.ID);
            // Rotation-based colours apply only when this panel is neither the current crop year
            // nor shown in the active colour; otherwise the label takes the active window colour.
            if (!curYear && labelCropYear.BackColor != Const.ACTIVE_WINDOW)
            {
                bool isRotation = SnapPlus.GetData.Data.InRotation(dbFieldPlan, CropYear);
                bool isPartofRotation = SnapPlus.GetData.Data.InPBalRotation(dbFieldPlan, CropYear);
                bool isCafoOrCafoSTP100 = SnapPlus.CheckData.Data.IsCafoSTP100(dbFieldPlan) && SnapPlus.CheckData.Data.HasManure(dbFieldPlan);
                Color labelCaptionColor = isRotation ? Const.COLOR_REQUIRED : Const.CONTROL_CAPTION;
                // The P-balance case overrides the rotation case: a year in rotation gets
                // COLOR_REQUIRED, but if it is also in the P-balance rotation on a CAFO STP100
                // plan with manure it gets ACTIVE_CAPTION; a year in neither rotation gets
                // CONTROL_CAPTION.
                labelCaptionColor = isPartofRotation && isCafoOrCafoSTP100 ? Const.ACTIVE_CAPTION : labelCaptionColor;
                labelTotalPI.BackColor = labelCaptionColor;
            }
            else
            {
                labelTotalPI.BackColor = Const.ACTIVE_WINDOW;
            }
        }

        /// <summary>
        /// Control enter for TinName CropRotationYear.cs.  This is the first control enter to get called.
        /// </summary>
        private bool enteringNotes;
        /// <summary>
        /// The enteringNotes flag is true only while ActiveControl is being set, so a nested Enter
        /// raised by that assignment finds it set and skips the body.
        /// </summary>
        private void CropRotationYear_Enter(object sender, EventArgs e)
        {
            // Under Mono, setting ActiveControl here fires Enter on this panel again.
            if (this.Enabled && !enteringNotes)
            {
                // The crop year is published, and the soil test date event raised, only when the
                // global current crop year differs from this panel's year, so re-entering the same
                // panel does not raise them again.
                if(!SnapPlus.GetData.Data.CurrentCropYear.Equals(dbCropYear.CropYear))
                {
                    this.OnCropRotationYearEnter(sender, dbCropYear.CropYear);
                    this.OnSoilTestDateChanged(sender);
                }
                // The flag is cleared right after the assignment, so the next genuine Enter runs
                // normally.
                enteringNotes = true;
                this.ActiveControl = textBoxNotes;
                enteringNotes = false;
                // Recolouring follows the focus change so the colours match the newly active
                // panel.
                SetLabelTextColor();
                ActualComboBoxesEnabled();
            }
        }

        /// <summary>
        /// Helper method
        /// </summary>
        private bool ActualComboBoxesEnabled()
        {
            // Returns true only for a CAFO farm whose crop year is at or before Parsers'
            // getCropYear(); in that case the combos keep their enabled state. Otherwise the three
            // combos are enabled and, when a record exists, both crop yields are set to -1.
            bool rtn = false;

            int maxCropYear = SnapPlus.Utility.Parsers.Data.getCropYear();
            if (dbFarm != null && dbFarm.IsCafo && CropYear <= maxCropYear)
            {
                rtn = true;                
            }
            else
            {
                comboBoxCrop.Enabled = true;
                comboBoxYield.Enabled = true;
                comboBoxTillage.Enabled = true;
                if (dbCropYear != null)
                {
                    dbCropYear.Crop1Yield = -1;
                    dbCropYear.Crop2Yield = -1;
                }
            }
            return rtn;
        }

        /// <summary>
        /// Control leave method for TinName CropRotationYear.cs.  This is the last control leave to get called.
        /// </summary>
        private void CropRotationYear_Leave(object sender, EventArgs e)
        {
            // A panel being taken off the crops tab (Mono leaves it on Controls.Clear) saves nothing:
            // its texts may be older than what a dialog (the rotation wizard) stored meanwhile.
            if (Parent == null) return;
            // The combo texts are copied verbatim, then the soil test ID is looked up from the
            // date text just stored.
            dbCropYear.CropName = comboBoxCrop.Text;
            dbCropYear.YieldGoal = comboBoxYield.Text;
            dbCropYear.Tillage = comboBoxTillage.Text;
            dbCropYear.soilTestDate = comboBoxSoilTestDate.Text;
            SoilTests sTest = SnapPlus.GetData.Data.getSoilTestByDate(dbCropYear.farmID, dbCropYear.fieldID, dbCropYear.soilTestDate);
            dbCropYear.soilTestID = sTest.ID;
            // Check that control was created, just in case.
            if (this.checkBoxIrrigated.Created)
                dbCropYear.IsIrrigated = this.checkBoxIrrigated.Checked;
            // Save(false) persists the combo texts copied above.
            SnapPlus.DataAccess.Data.Save(false);
            SetLabelTextColor();
        }

        /// <summary>
        /// Method for firing off the CropRotationYearsEntered event.
        /// </summary>
        public void OnCropRotationYearEnter(object sender, int cropYear)
        {
            // The global current crop year is set before handlers run, so any handler reading
            // CurrentCropYear sees the new year; the event args carry dbCropYear.CropYear, not the
            // cropYear argument.
            SnapPlus.GetData.Data.setCurrentCropYear(cropYear);
            // Copying the delegate to a local keeps the null check and the call on the same
            // handler list even if a subscriber detaches in between.
            EventHandler<CropRotationYearsEnteredEventArgs> handle = CropRotationYearsEntered;
            if (handle != null)
            {
                CropRotationYearsEnteredEventArgs e = new CropRotationYearsEnteredEventArgs(dbCropYear.CropYear);
                handle(sender, e);
            }
        }

        private void TextBox_MouseEnter(object sender, EventArgs e)
        {
            // Hovering focuses the text box only while labelCropYear shows the active colour, so
            // inactive panels do not take focus.
            if (labelCropYear.BackColor.Equals(Const.ACTIVE_WINDOW))
            {
                TextBox textBox = sender as TextBox;
                this.ActiveControl = textBox;
            }
        }

        /// <summary>
        /// Method for firing off the SoilTestDateChanged event.
        /// </summary>
        public void OnSoilTestDateChanged(object sender)
        {
            // Nothing is raised when no date is selected or the panel is disabled.
            if (comboBoxSoilTestDate.SelectedItem == null) return;
            if (!this.Enabled) return;
            EventHandler<SoilTestDateChangedEventArgs> handle = SoilTestDateChanged;
            if (handle != null)
            {
                string strSoiltestDate = comboBoxSoilTestDate.SelectedItem.ToString();
                // The soil test is looked up by the selected date text for this farm and field and
                // passed along with the panel's crop year.
                SnapPlus.DejaDAL.SoilTests tmpSoilTest = SnapPlus.GetData.Data.getSoilTestByDate(myFarmID, myFieldID, strSoiltestDate);
                SoilTestDateChangedEventArgs e = new SoilTestDateChangedEventArgs(dbCropYear.CropYear, tmpSoilTest);
                handle(sender, e);
            }
        }

        private void setCropYearEnter(object sender, EventArgs e)
        {
            // Routes any control's enter to OnCropRotationYearEnter with this panel's year.
            OnCropRotationYearEnter(sender, CropYear);
        }  

        private void ComboBox_MouseEnter(object sender, EventArgs e)
        {
            // Same hover rule as TextBox_MouseEnter, applied to combo boxes.
            if (labelCropYear.BackColor.Equals(Const.ACTIVE_WINDOW))
            {
                ComboBox comboBox = sender as ComboBox;
                this.ActiveControl = comboBox;
            }
        }

        /// <summary>
        /// Event handler for changing crop selection on this controller.
        /// </summary>
        private void comboBoxCrop_SelectionChangeCommitted(object sender, EventArgs e)
        {
            // Ignored while the item lists are being refilled, and when nothing is selected.
            if (DisableComboRefreshItemsEvent) return;
            if (comboBoxCrop.SelectedItem == null) return;

            // Update crop year.  This is easier to do when special needs are refreshed always.
            RefreshDbCropYear();

            string strCrop = comboBoxCrop.SelectedItem.ToString();
            // When the chosen crop equals the stored one, only the final SaveDbCropYear at the end
            // runs.
            if (!strCrop.Equals(dbCropYear.CropName))
            {
                // The current year's models are always invalidated on a crop change.
                SnapPlusV2.Tabs.FieldsTab.Data.InvalidateAllModels(dbField, dbCropYear.CropYear);
                // If either the old or the new crop uses MRTN or is a legume, the next two years
                // are also invalidated; changing 2021 where either crop is a legume invalidates
                // 2021, 2022 and 2023.
                bool onePastUsesMRTN = SnapPlus.GetLookup.Data.getCropData_UsesMRTN(dbCropYear.CropName, dbCropYear.CropYear)
                                    || SnapPlus.GetLookup.Data.getCropData_UsesMRTN(strCrop, dbCropYear.CropYear);
                bool onePastIsLegume = SnapPlus.GetLookup.Data.isLegume(dbCropYear.CropName, dbCropYear.CropYear, AbstractSnapPlus.LegumeType.All, AbstractSnapPlus.SeedingYearType.BothSeedingAndEstablished) 
                                    || SnapPlus.GetLookup.Data.isLegume(strCrop, dbCropYear.CropYear, AbstractSnapPlus.LegumeType.All, AbstractSnapPlus.SeedingYearType.BothSeedingAndEstablished);

                if (onePastUsesMRTN || onePastIsLegume)
                {
                    SnapPlusV2.Tabs.FieldsTab.Data.InvalidateAllModels(dbField, dbCropYear.CropYear + 1);
                    SnapPlusV2.Tabs.FieldsTab.Data.InvalidateAllModels(dbField, dbCropYear.CropYear + 2);
                }

                // Fire off crop changed event
                CropRotationYearChangedEventArgs cropYearChanges = null;
                try
                {
                    // The event args are built before the record changes, carrying the new crop
                    // name; if construction throws, cropYearChanges stays null and the event is
                    // skipped later.
                    cropYearChanges = new CropRotationYearChangedEventArgs(dbCropYear.fieldID, dbCropYear.CropYear);                    
                    cropYearChanges.FieldID = dbCropYear.fieldID;
                    cropYearChanges.CropName = strCrop;                    
                }
                catch (Exception doh)
                {
                    Syslog.Log.WriteEntry(doh.Message, "comboBoxCrop_SelectionChangeCommitted(cropYearChanges)", Syslog.Log.Error);                    
                }

                setTooltip(comboBoxCrop);
                // For special-needs crops a notice is shown, with ", established" removed from the
                // crop text in the message.
                if (SnapPlus.Utility.Lists.Data.SpecialNeedsCrops.ContainsKey(strCrop))
                {
                    string crop = comboBoxCrop.Text.Replace(", established", "");
                    MessageBox.Show(this, crop + " crops require tissue analysis for determining nutrient requirements.  \r\n\r\nEnter the appropiate recs in the special needs dialog box.");
                }

                // The new crop is saved before SetCropYearDefaults replaces dbCropYear with the
                // record it returns.
                dbCropYear.CropName = strCrop;
                SaveDbCropYear();

                // Reset some fields
                dbCropYear = SnapPlus.UpdateData.Data.SetCropYearDefaults(dbCropYear);

                // Tillage and yield goal are cleared so that updateComboBoxes, after the lists are
                // rebuilt for the new crop, finds no match and leaves them blank unless a list has
                // one item.
                dbCropYear.Tillage = "";
                dbCropYear.YieldGoal = "";
                // Null or whitespace-only note fields are normalised to "".
                if (string.IsNullOrWhiteSpace(dbCropYear.SpecialNeedsNote)) dbCropYear.SpecialNeedsNote = "";
                if (string.IsNullOrWhiteSpace(dbCropYear.Notes)) dbCropYear.Notes = "";
                if (string.IsNullOrWhiteSpace(dbCropYear.NotesRtf)) dbCropYear.NotesRtf = "";
                if (string.IsNullOrWhiteSpace(dbCropYear.ExcessNotesN)) dbCropYear.ExcessNotesN = "";
                if (string.IsNullOrWhiteSpace(dbCropYear.ExcessNotesNRtf)) dbCropYear.ExcessNotesNRtf = "";

                // If any special N, P2O5 or K2O amount is above zero, the user is asked only about
                // the note; the three amounts are zeroed and the rec label fonts set regular
                // whatever the answer.
                if (dbCropYear.SpecialK2O > 0 || dbCropYear.SpecialN > 0 || dbCropYear.SpecialP2O5 > 0)
                {
                    if (MessageBox.Show(this, "Clear special needs?\r\n\r\n" + dbCropYear.SpecialNeedsNote, "Special needs are defined", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                        dbCropYear.SpecialNeedsNote = "";
                    dbCropYear.SpecialK2O = 0;
                    dbCropYear.SpecialN = 0;
                    dbCropYear.SpecialP2O5 = 0;
                    labelRecK2O.Font = new Font(labelRecK2O.Font, FontStyle.Regular);
                    labelRecN.Font = new Font(labelRecN.Font, FontStyle.Regular);
                    labelRecP2O5.Font = new Font(labelRecP2O5.Font, FontStyle.Regular);
                }

                // The reset defaults and cleared values are saved before the neighbouring years
                // are checked.
                SaveDbCropYear();

                // Check crop sequence
                SnapPlus.DejaDAL.CropYears cropYear;
                string crop2 = "";
                string crop3 = dbCropYear.CropName;
                string result = "";
                // getPriceRatio is called on the record; its return value is not used here.
                SnapPlus.UpdateData.Data.getPriceRatio(dbCropYear);

                string crop4 = "";
                try
                {
                    // Neighbouring years are read by year; a record with Guid.Empty ID counts as
                    // absent and its crop name stays "". A non-blank result from isBadCropSequence
                    // is shown to the user.
                    cropYear = SnapPlus.GetData.Data.getCropYear(dbCropYear.farmID, dbCropYear.fieldID, dbCropYear.CropYear - 1);
                    if (!cropYear.ID.Equals(Guid.Empty)) crop2 = cropYear.CropName;

                    cropYear = SnapPlus.GetData.Data.getCropYear(dbCropYear.farmID, dbCropYear.fieldID, dbCropYear.CropYear + 1);
                    if (!cropYear.ID.Equals(Guid.Empty)) crop4 = cropYear.CropName;

                    result = SnapPlus.GetLookup.Data.isBadCropSequence(crop2, crop3, crop4);
                    if (!string.IsNullOrWhiteSpace(result))
                    {
                        MessageBox.Show(this, result);
                    }
                }
                catch (Exception doh)
                {
                    Syslog.Log.WriteEntry(doh.Message, "comboBoxCrop_SelectionChangeCommitted(theCropYear)", Syslog.Log.Error);
                    
                }
                
                // Check start / end crop
                string checkResult = SnapPlus.GetData.Data.validateStartAndEndCrops(dbField);
                // A non-blank result from validateStartAndEndCrops is shown as a message.
                if (!string.IsNullOrWhiteSpace(checkResult))
                {
                    MessageBox.Show(this, checkResult);
                }


                // Refresh MRTN data                
                try
                {
                    // Each following step has its own try, so a failure is logged and the later
                    // steps still run.
                    RefreshMRTN();
                }
                catch (Exception doh)
                {
                    Syslog.Log.WriteEntry(doh.Message, "comboBoxCrop_SelectionChangeCommitted(RefreshMRTN)", Syslog.Log.Error);
                    
                }

                try
                {                    
                    // The item lists are rebuilt first, then updateComboBoxes reselects against
                    // the cleared Tillage and YieldGoal.
                    refreshBindingLists();
                    updateComboBoxes();
                }
                catch (Exception doh)
                {
                    Syslog.Log.WriteEntry(doh.Message, "comboBoxCrop_SelectionChangeCommitted(refreshBindingLists)", Syslog.Log.Error);
                    
                }

                try
                {
                    // The change event is raised after the lists are refreshed and before the
                    // models are invalidated and rerun.
                    if (cropYearChanges != null) OnCropRotationYearChanged(cropYearChanges);
                }
                catch (Exception doh)
                {
                    Syslog.Log.WriteEntry(doh.Message, "comboBoxCrop_SelectionChangeCommitted(OnCropRotationYearChanged)", Syslog.Log.Error);                    
                }
                try
                {                    
                    // checkUpdateModels saves, invalidates the year span and reruns the
                    // non-erosion models.
                    checkUpdateModels();
                }
                catch (Exception doh)
                {
                    Syslog.Log.WriteEntry(doh.Message, "comboBoxCrop_SelectionChangeCommitted(checkUpdateModels)", Syslog.Log.Error);                    
                }                                
            }

            // This final save runs whether or not the crop changed.
            SaveDbCropYear();
        }

        /// <summary>
        /// Show dual crop dialog
        /// </summary>
        private void comboBoxYield_DropDown(object sender, EventArgs e)
        {
            ComboBox cbo = sender as ComboBox;
            string name1 = "";
            string name2 = "";
            //Check if this is a dual cropping year
            int dualCropYears = SnapPlus.GetLookup.Data.getA2809Crops(dbCropYear.CropName, out name1, out name2);
            bool secondCropSeeded = SnapPlus.GetLookup.Data.IsSecondCropSeeding(dbCropYear.CropName);
            if (dualCropYears > 1 && !secondCropSeeded)
            {
                //Get the current yield selection
                string yield1 = "";
                int selectionIndex = cbo.SelectedIndex;
                // The current selection, if valid, becomes the dialog's starting yield; otherwise
                // it starts from "".
                if (selectionIndex >= 0 && selectionIndex < cbo.Items.Count && cbo.SelectedItem != null) yield1 = cbo.SelectedItem.ToString();

                //Get the list of yield goals
                List<string> defaultListValues = new List<string>();
                List<string> yieldGoalList = SnapPlus.GetLookup.Data.fillYieldGoalList(dbCropYear.CropYear, dbCropYear.CropName, out defaultListValues);

                DialogDualCropYield dualYieldGoalDialog = new DialogDualCropYield(name1, name2, yield1, yieldGoalList, defaultListValues);
                if (dualYieldGoalDialog.ShowDialog(this) == DialogResult.OK)
                {
                    // On OK the combo is unbound and cleared so it holds only the dialog's
                    // combined YGStr, selected at index 0.
                    cbo.DataBindings.Clear();
                    cbo.DataSource = null;
                    cbo.Items.Clear();
                    cbo.Items.Add(dualYieldGoalDialog.YGStr);
                    cbo.SelectedIndex = 0;
                    cbo.SelectedItem = comboBoxYield.Items[0].ToString();

                    // The handler is called directly because setting the selection in code does
                    // not raise SelectionChangeCommitted.
                    comboBoxYield_SelectionChangeCommitted(sender, e);

                    this.ActiveControl = cbo;
                    // After focusing the combo, an Enter keystroke is queued to it.
                    SendKeys.Send("{ENTER}");
                }
                // The dialog is disposed whether it returned OK or not.
                dualYieldGoalDialog.Dispose();
            }
        }

        /// <summary>
        /// Event handler for changing yield selection on this controller.
        /// </summary>
        private void comboBoxYield_SelectionChangeCommitted(object sender, EventArgs e)
        {
            // Either suppression flag stops the handler, as does having no selection.
            if (DisableComboChangeEvent) return;
            if (DisableComboRefreshItemsEvent) return;
            if (comboBoxYield.SelectedItem == null) return;

            // strCrop holds the selected yield goal text, not a crop name.
            string strCrop = comboBoxYield.SelectedItem.ToString();
            setTooltip(comboBoxYield);
            RefreshDbCropYear();
            // Only a differing yield goal is saved, announced through the change event and
            // followed by a model rerun.
            if (!dbCropYear.YieldGoal.Equals(strCrop))
            {
                dbCropYear.YieldGoal = strCrop;

                //Fire off crop changed event
                SaveDbCropYear();
                CropRotationYearChangedEventArgs e2 = new CropRotationYearChangedEventArgs(dbCropYear.fieldID, dbCropYear.CropYear);
                e2.YieldGoal = dbCropYear.YieldGoal;
                OnCropRotationYearChanged(e2);
                checkUpdateModels();
            }
        }
        
        /// <summary>
        /// Event handler for changing tillage selection.
        /// </summary>
        private void comboBoxTillage_SelectionChangeCommitted(object sender, EventArgs e)
        {
            if (DisableComboChangeEvent) return;
            if (DisableComboRefreshItemsEvent) return;
            // Same suppression and null-selection rules as the yield handler.
            if (comboBoxTillage.SelectedItem == null) return;

            string selectedTillage = comboBoxTillage.SelectedItem.ToString();
            setTooltip(comboBoxTillage);
            RefreshDbCropYear();
            // Only a differing tillage is saved, announced and followed by checkUpdateModels.
            if (!dbCropYear.Tillage.Equals(selectedTillage))
            {
                dbCropYear.Tillage = selectedTillage;

                //Fire off crop changed event
                SaveDbCropYear();
                CropRotationYearChangedEventArgs e2 = new CropRotationYearChangedEventArgs(dbCropYear.fieldID, dbCropYear.CropYear);
                e2.Tillage = dbCropYear.Tillage;
                OnCropRotationYearChanged(e2);
                checkUpdateModels();
            }
        }

        /// <summary>
        /// Event handler for soil test date selection.
        /// </summary>
        private void comboBoxSoilTestDate_SelectionChangeCommitted(object sender, EventArgs e)
        {
            // Returns when there is no record or no selection.
            if (dbCropYear == null) return;
            if (comboBoxSoilTestDate.SelectedItem == null) return;

            try
            {
                string strSoiltestDate = comboBoxSoilTestDate.SelectedItem.ToString();
                RefreshDbCropYear();
                // The selected date is compared with the stored date after RefreshDbCropYear
                // reloads the record.
                if (!dbCropYear.soilTestDate.Equals(strSoiltestDate))
                {
                    // Make sure to get latest date as it could have changed    
                    SnapPlus.DejaDAL.SoilTests tmpSoilTest = SnapPlus.GetData.Data.getSoilTestByDate(myFarmID, myFieldID, strSoiltestDate);
                    // The record changes only when a soil test with a non-empty ID is found; the
                    // change event and model rerun still happen when it is not.
                    if ((tmpSoilTest != null) && !tmpSoilTest.ID.Equals(Guid.Empty))
                    {
                        dbCropYear.soilTestDate = tmpSoilTest.TestDate;
                        dbCropYear.soilTestID = tmpSoilTest.ID;
                        SaveDbCropYear();
                    }

                    //Fire off crop changed event
                    SnapPlusV2.Events.CropRotationYearChangedEventArgs e2 = new SnapPlusV2.Events.CropRotationYearChangedEventArgs(dbCropYear.fieldID, dbCropYear.CropYear);
                    // The event carries the selected date text, not the looked-up test.
                    e2.SoilTestDates = strSoiltestDate;
                    OnCropRotationYearChanged(e2);
                    checkUpdateModels();
                }
            }
            catch (Exception doh)
            {
                // Any failure in the lookup, event or model rerun is logged and swallowed.
                Syslog.Log.WriteEntry(doh.Message, "comboBoxSoilTestDate_SelectionChangeCommitted", Syslog.Log.Error);                
            }
        }

        /// <summary>
        /// Set tooltip for a combobox.
        /// </summary>
        /// <param name="control"></param>
        private void setTooltip(ComboBox control)
        {
            if (control != null)
            {
                // The old tooltip is cleared first; with no selection the tooltip text becomes "".
                tooltipCropping.SetToolTip(control, null);
                string result = "";
                if (control.SelectedItem != null) result = control.SelectedItem.ToString();
                // For the tillage combo the tooltip shows the number of passes from
                // getTillageNumberOfPasses instead of the item text.
                if (control == comboBoxTillage)
                {
                    string passes = "";
                    SnapPlus.GetLookup.Data.getTillageNumberOfPasses(result, out passes);
                    result = passes;
                }
                tooltipCropping.SetToolTip(control, result);
            }
        }
    }
}

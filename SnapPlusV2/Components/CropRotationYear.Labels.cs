/*
 * Fills, resets and recolours the controls that show one crop year of a field's rotation: the
 * crop, yield goal and tillage combo boxes, the result labels, the MRTN text box and the guidance
 * and is-actual buttons. GetModelData loads the model result sets for the farm, field and year,
 * then reruns the manure and fertilizer label handlers. refreshLabels and clearLabels either fill
 * or blank the display, depending on whether the control is enabled and the year is valid.
 * refreshBindingLists rebuilds the yield-goal and tillage lists from lookups for the crop and
 * county zone, and uses getYieldGoal to fit the stored yield goal to the new lists before saving.
 * State is shared through dbCropYear, dbField, dbFieldPlan and dbFarm, and through the
 * DisableComboChangeEvent, DisableComboRefreshItemsEvent and clearingText flags, which these
 * methods raise while they change controls and lower afterwards.
 */
using SnapPlus.Abstract;
using SnapPlus.DejaDAL;
using static SnapPlus.Logging.Syslog;
using SnapPlus.Utility;
using SnapPlusV2.Properties;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace SnapPlusV2.Components
{
    public partial class CropRotationYear : UserControl
    {
        /// <summary>
        /// Loads every model result set for this crop year and then refreshes the labels built from
        /// them. The guidance-button refresh at the end runs even when the year is missing or below
        /// Const.MIN_YEAR, so the icons stay in step with displayGuidance either way.
        /// </summary>
        public void GetModelData()
        {
            // Called for its side effects only: it recolours the PI labels and hides the is-actual
            // button when it does not apply. Its return value is not used here.
            RefreshButtonIsActual();

            if (dbCropYear != null && dbCropYear.CropYear >= Const.MIN_YEAR)
            {
                try
                {
                    // The five queries all use the same farm, field and year key. An exception in
                    // any of them skips the rest and the label refresh, and leaves the earlier
                    // result fields already replaced.
                    dbResultsNM = SnapPlus.GetData.Data.getModelResultsNM(dbCropYear.farmID, dbCropYear.fieldID, dbCropYear.CropYear);
                    dbResultsPI = SnapPlus.GetData.Data.getModelResultsPI(dbCropYear.farmID, dbCropYear.fieldID, dbCropYear.CropYear);
                    dbResultsLR = SnapPlus.GetData.Data.getModelResultsLR(dbCropYear.farmID, dbCropYear.fieldID, dbCropYear.CropYear);
                    dbResultsCompliance = SnapPlus.GetData.Data.getModelResultsCompliance(dbCropYear.farmID, dbCropYear.fieldID, dbCropYear.CropYear);
                    dbResultsR2 = SnapPlus.GetData.Data.getModelResultsR2(dbCropYear.farmID, dbCropYear.fieldID, dbCropYear.CropYear);
                    // Passing true makes the four manure and fertilizer TextChanged handlers run
                    // against the results just loaded.
                    refreshManureFertilizerLabels(true);
                }
                catch (Exception ex)
                {
                    // The crop-year label text goes into the log source, so each entry shows which
                    // year failed.
                    Log.WriteEntry(ex.Message, "GetModelData(" + labelCropYear.Text + ")", Log.Error);
                }
            }

            // A separate try, so a failure in the model loads above does not stop the icon update.
            try
            {
                refreshButtonIcons();
            }
            catch (Exception ex)
            {
                Log.WriteEntry(ex.Message, "GetModelData(" + labelCropYear.Text + ") set icon visiblity.", Log.Error);
            }
        }

        /// <summary>
        /// Fits the label inside its parent with a one-pixel margin on every side. Example: a
        /// 100x20 parent gives a 98x18 label at (1,1), so a one-pixel frame of the parent shows
        /// around it.
        /// </summary>
        private void ResetLabel(Label label)
        { //reset all labels
            label.Size = label.Parent.Size;
            // Docking is cleared so that the manual Left, Top and size below are not overridden by
            // dock layout.
            label.Dock = DockStyle.None;
            label.Left = 1;
            label.Top = 1;
            label.Height -= 2;
            label.Width -= 2;
        }

        /// <summary>
        /// Detaches all five handlers first and reattaches them only when state is true. Because
        /// removing a delegate that is not attached does nothing, repeated calls with true still
        /// leave one subscription per handler instead of stacking them.
        /// </summary>
        private void setEventsActive(bool state)
        {
            comboBoxCrop.SelectionChangeCommitted -= comboBoxCrop_SelectionChangeCommitted;
            comboBoxYield.SelectionChangeCommitted -= comboBoxYield_SelectionChangeCommitted;
            comboBoxTillage.SelectionChangeCommitted -= comboBoxTillage_SelectionChangeCommitted;
            comboBoxSoilTestDate.SelectionChangeCommitted -= comboBoxSoilTestDate_SelectionChangeCommitted;
            checkBoxIrrigated.CheckedChanged -= checkBoxIrrigated_CheckedChanged;

            if (state)
            {
                comboBoxCrop.SelectionChangeCommitted += comboBoxCrop_SelectionChangeCommitted;
                comboBoxYield.SelectionChangeCommitted += comboBoxYield_SelectionChangeCommitted;
                comboBoxTillage.SelectionChangeCommitted += comboBoxTillage_SelectionChangeCommitted;
                comboBoxSoilTestDate.SelectionChangeCommitted += comboBoxSoilTestDate_SelectionChangeCommitted;
                checkBoxIrrigated.CheckedChanged += checkBoxIrrigated_CheckedChanged;
            }
        }

        /// <summary>
        /// Returns true only when the control is enabled, the farm is loaded with a non-empty ID,
        /// the farm is CAFO, and CropYear lies between firstYear and the current crop year
        /// inclusive. In every other case it clears the tooltip, hides the is-actual button and
        /// calls ActualComboBoxesEnabled before returning false.
        /// </summary>
        private bool RefreshButtonIsActual()
        {
            int currentYear = SnapPlus.Utility.Parsers.Data.getCropYear();
            int firstYear = currentYear - 4;
            // The window reaches back four years, or further to the plan's StartYear if that is
            // earlier. Example: with current year Y and a plan starting at Y-6, every year from
            // Y-6 to Y passes; with a plan starting at Y-2, the years from Y-4 to Y pass. This
            // reads dbFieldPlan as it was before UpdateTotalPI below reloads it.
            firstYear = Math.Min(firstYear, dbFieldPlan.StartYear);
            bool refresh = (Enabled && dbFarm != null) && !dbFarm.ID.Equals(Guid.Empty) && (CropYear >= firstYear && CropYear <= currentYear);

            // Runs on every call, so the PI label colours refresh whether or not the button
            // applies.
            UpdateTotalPI();
            if (refresh && dbFarm.IsCafo)
                return true;

            toolTip1.SetToolTip(buttonIsActual, "");
            buttonIsActual.Visible = false;

            ActualComboBoxesEnabled();

            return false;
        }

        /// <summary>
        /// Sets the background of the total PI label from where this year sits in the field plan,
        /// then copies that colour to the soluble, particulate and acute winter loss PI labels.
        /// Each early return leaves all four colours as they were.
        /// </summary>
        public void UpdateTotalPI()
        {
            if (CropYear < Const.MIN_YEAR) return;
            if (!SnapPlus.GetData.Data.isFarmDatabaseActive()) return;
            if (dbField == null || dbField.ID.Equals(Guid.Empty)) return;

            bool isCurrentYear = CropYear.Equals(SnapPlus.GetData.Data.CurrentCropYear);
            // Reloads the field plan as a side effect. Later callers, such as the next
            // RefreshButtonIsActual, see this copy.
            dbFieldPlan = SnapPlus.GetData.Data.getFieldPlans(dbField.farmID, dbField.ID);
            if (dbFieldPlan == null || dbFieldPlan.ID.Equals(Guid.Empty)) return;

            bool isRotationYear = SnapPlus.GetData.Data.InRotation(dbFieldPlan, CropYear);
            bool isPRotationYear = SnapPlus.GetData.Data.InPBalRotation(dbFieldPlan, CropYear);
            // The ACTIVE_CAPTION colour below needs both of these checks to pass on the plan, and
            // the year must also be in the P-balance rotation.
            bool useActualP = SnapPlus.CheckData.Data.IsCafoSTP100(dbFieldPlan) && SnapPlus.CheckData.Data.HasManure(dbFieldPlan);

            // The branches are checked in order: current year or an active crop-year label first,
            // then a P-rotation year using actual P, then rotation years (INACTIVE_WINDOW), and
            // CONTROL_DARK for anything else.
            if (isCurrentYear || labelCropYear.BackColor == Const.ACTIVE_WINDOW)
            {
                labelTotalPI.BackColor = Const.ACTIVE_WINDOW;
            }
            else if (isPRotationYear && useActualP)
            {
                labelTotalPI.BackColor = Const.ACTIVE_CAPTION;
            }
            else
            {
                if (isRotationYear)
                    labelTotalPI.BackColor = Const.INACTIVE_WINDOW;
                else
                    labelTotalPI.BackColor = Const.CONTROL_DARK;
            }

            labelTotalPI.Refresh();

            // The three companion labels always take the total label's colour, so any change to
            // the branches above applies to all four.
            labelSolublePI.BackColor = labelTotalPI.BackColor;
            labelParticulatePI.BackColor = labelTotalPI.BackColor;
            labelAcuteWinterLossPI.BackColor = labelTotalPI.BackColor;

            labelSolublePI.Refresh();
            labelParticulatePI.Refresh();
            labelAcuteWinterLossPI.Refresh();
        }

        /// <summary>
        /// Updates the is-actual button and, for past and current years without an actual yield,
        /// marks both crop yields as -1. Nothing happens unless the farm and a valid crop year are
        /// loaded and RefreshButtonIsActual returns true.
        /// </summary>
        private void UpdateActualYield()
        {
            if (dbFarm == null)
                return;
            if (dbCropYear == null || dbCropYear.CropYear < Const.MIN_YEAR)
                return;

            // When this returns false, RefreshButtonIsActual has already hidden the button, so
            // returning here leaves it hidden.
            if (!RefreshButtonIsActual())
                return;

            int currentYear = SnapPlus.Utility.Parsers.Data.getCropYear();

            // Reaching this line needs a CAFO farm, so in practice visibility rests on the year
            // not being later than the current crop year.
            buttonIsActual.Visible = dbFarm.IsCafo && dbCropYear.CropYear <= currentYear;

            bool isActualYield = false;
            // The flag comes back through the out parameter. The button then shows the Circled_A
            // image on WhiteSmoke for an actual yield, or Circled_P on yellow otherwise.
            SnapPlus.GetData.Data.isActualYield(dbCropYear, out isActualYield);
            if (isActualYield)
            {
                buttonIsActual.BackColor = Color.WhiteSmoke;
                buttonIsActual.BackgroundImage = Resource1.Circled_A;
            }
            else
            {
                buttonIsActual.BackColor = Color.Yellow;
                buttonIsActual.BackgroundImage = Resource1.Circled_P;
            }

            // Writes -1 into both yields of the in-memory record whenever the yield is not actual,
            // or the farm is not CAFO, and the year is not in the future.
            if ((!isActualYield || !dbFarm.IsCafo) && dbCropYear.CropYear <= currentYear)
            {
                dbCropYear.Crop1Yield = -1;
                dbCropYear.Crop2Yield = -1;
            }

            UpdateYieldIsActualButton(isActualYield);
        }

        /// <summary>
        /// Selects the stored crop, yield goal and tillage in their combo boxes, and writes a
        /// replacement value back into dbCropYear when the stored one is not offered.
        /// DisableComboChangeEvent stays true for the whole method and is lowered at the end.
        /// </summary>
        private void InitializeComboBoxes()
        {
            DisableComboChangeEvent = true;

            // When the crop is not in a non-empty list, the stored name is blanked. When the list
            // is empty, the stored name is kept and index -1 leaves the box unselected.
            int i = comboBoxCrop.Items.IndexOf(dbCropYear.CropName);
            if (i < 0 && comboBoxCrop.Items.Count > 0)
            {
                i = -1;
                dbCropYear.CropName = "";
            }

            comboBoxCrop.SelectedIndex = i;
            if (i >= 0 && i < comboBoxCrop.Items.Count)
            {
                comboBoxCrop.SelectedItem = comboBoxCrop.Items[i];
                comboBoxCrop.Text = comboBoxCrop.Items[i].ToString();
            }
            else
                comboBoxCrop.Text = "";

            setTooltip(comboBoxCrop);

            // Matching is by range, not by text; see findComboBoxYieldGoalIndex. A stored goal
            // that is not blank but matches nothing falls back to the first item and overwrites
            // dbCropYear.YieldGoal.
            i = findComboBoxYieldGoalIndex(comboBoxYield, dbCropYear.YieldGoal);
            if (!String.IsNullOrWhiteSpace(dbCropYear.YieldGoal) && i < 0 && comboBoxYield.Items.Count > 0)
            {
                i = 0;
                dbCropYear.YieldGoal = comboBoxYield.Items[i].ToString();
            }

            // if there is only 1 yield goal, select that by default
            if (comboBoxYield.Items.Count == 1)
            {
                i = 0;
                dbCropYear.YieldGoal = comboBoxYield.Items[i].ToString();
            }

            // With no match and a blank stored goal, i stays -1 and the yield box selection is
            // left untouched.
            if (i >= 0 && i < comboBoxYield.Items.Count)
            {
                comboBoxYield.SelectedIndex = i;
                comboBoxYield.SelectedItem = comboBoxYield.Items[i];
                comboBoxYield.Text = comboBoxYield.Items[i].ToString();
                setTooltip(comboBoxYield);
            }

            // First an exact text match; if nothing matches, a non-empty stored tillage is
            // replaced by the first option. A single option always wins, as with yield goals.
            comboBoxTillage.SelectedIndex = comboBoxTillage.Items.IndexOf(dbCropYear.Tillage);
            i = comboBoxTillage.Items.IndexOf(dbCropYear.Tillage);
            if (dbCropYear.Tillage != "" && i < 0 && comboBoxTillage.Items.Count > 0)
            {
                i = 0;
                dbCropYear.Tillage = comboBoxTillage.Items[i].ToString();
            }

            // if there is only 1 tillage option, select that by default
            if (comboBoxTillage.Items.Count == 1)
            {
                i = 0;
                dbCropYear.Tillage = comboBoxTillage.Items[i].ToString();
            }

            if (i >= 0 && i < comboBoxTillage.Items.Count)
            {
                comboBoxTillage.SelectedIndex = i;
                comboBoxTillage.SelectedItem = comboBoxTillage.Items[i];
                comboBoxTillage.Text = comboBoxTillage.Items[i].ToString();
                setTooltip(comboBoxTillage);
            }

            // Any exception above would leave DisableComboChangeEvent set, because there is no
            // try/finally around the body.
            DisableComboChangeEvent = false;
        }

        /// <summary>
        /// Returns the index of the first list entry whose Crop1 range (Minimum to Maximum)
        /// contains the Minimum of the target goal, or -1 for a blank target, no match, or entries
        /// whose Crop1 is null. Example: a target of 150-170 matches an entry of 140-160, since 140
        /// &lt;= 150 &lt;= 160.
        /// </summary>
        private int findYieldGoalIndex(List<string> theList, string yieldGoalStr)
        {
            int i = -1;

            if (String.IsNullOrWhiteSpace(yieldGoalStr))
                return i;

            for (int j = 0; j < theList.Count; j++)
            {
                // The target is parsed again on each pass; the result is the same every time.
                AbstractSnapPlus.YieldGoalData yieldGoal = SnapPlus.Utility.Parsers.Data.getYieldGoalData(yieldGoalStr);
                AbstractSnapPlus.YieldGoalData thisYieldGoal = SnapPlus.Utility.Parsers.Data.getYieldGoalData(theList[j].ToString());
                if (thisYieldGoal.Crop1 != null && yieldGoal.Crop1 != null)
                {
                    if (thisYieldGoal.Crop1.Minimum <= yieldGoal.Crop1.Minimum &&
                        thisYieldGoal.Crop1.Maximum >= yieldGoal.Crop1.Minimum)
                    {
                        i = j;
                        break;
                    }
                }
            }

            return i;
        }

        /// <summary>
        /// Unlike findYieldGoalIndex, this checks whether each item's Crop1 Average falls within
        /// the target's Minimum to Maximum, and it does not short-circuit on a blank target.
        /// Example: an item averaging 155 matches a target of 150-170; an item averaging 175 does
        /// not. The first match wins.
        /// </summary>
        private int findComboBoxYieldGoalIndex(ComboBox comboBox, string yieldGoalStr)
        {
            int i = -1;

            for (int j = 0; j < comboBox.Items.Count; j++)
            {
                AbstractSnapPlus.YieldGoalData yieldGoal = SnapPlus.Utility.Parsers.Data.getYieldGoalData(yieldGoalStr);
                AbstractSnapPlus.YieldGoalData prevYieldGoal = SnapPlus.Utility.Parsers.Data.getYieldGoalData(comboBox.Items[j].ToString());
                if (prevYieldGoal.Crop1 != null && yieldGoal.Crop1 != null)
                {
                    if (prevYieldGoal.Crop1.Average >= yieldGoal.Crop1.Minimum &&
                        prevYieldGoal.Crop1.Average <= yieldGoal.Crop1.Maximum)
                    {
                        i = j;
                        break;
                    }
                }
            }

            return i;
        }

        /// <summary>
        /// Blanks every input control and resets the three label groups: labelsBlank become empty
        /// on ACTIVE_WINDOW, labelsDash show "-" on CONTROL_CAPTION, and labelsDashPI show "-" on
        /// CONTROL_CAPTION when active or CONTROL_DARK when not. It ends with a full Refresh and
        /// clearingText set to false.
        /// </summary>
        private void clearLabels()
        {
            clearingText = false;

            // Bindings are cleared before the items, so no binding writes back into a data source
            // while the lists empty.
            comboBoxCrop.DataBindings.Clear();
            comboBoxCrop.Items.Clear();
            comboBoxCrop.Text = "";

            comboBoxYield.DataBindings.Clear();
            comboBoxYield.Items.Clear();
            comboBoxYield.Text = "";

            comboBoxTillage.DataBindings.Clear();
            comboBoxTillage.Items.Clear();
            comboBoxTillage.Text = "";

            comboBoxSoilTestDate.DataBindings.Clear();
            comboBoxSoilTestDate.Items.Clear();
            comboBoxSoilTestDate.Text = "";

            // The handler is detached for the reset, so unchecking the box here does not run
            // checkBoxIrrigated_CheckedChanged; it is reattached right after.
            checkBoxIrrigated.CheckedChanged -= checkBoxIrrigated_CheckedChanged;
            checkBoxIrrigated.Checked = false;
            checkBoxIrrigated.CheckedChanged += checkBoxIrrigated_CheckedChanged;

            textBoxLimeRec.Text = "";
            textBoxMRTN.Visible = false;
            textBoxMRTN.Text = "";
            textBoxNotes.Text = "";

            comboBoxCrop.Refresh();
            comboBoxYield.Refresh();
            comboBoxTillage.Refresh();
            comboBoxSoilTestDate.Refresh();
            checkBoxIrrigated.Refresh();
            textBoxLimeRec.Refresh();
            textBoxMRTN.Refresh();
            textBoxNotes.Refresh();

            // clearingText is true during the label loops only when no compliance results are
            // loaded.
            clearingText = dbResultsCompliance == null;

            int i = 0;

            // Null entries are skipped. Each loop logs only its first exception, through the i++
            // == 0 test, and keeps going with the remaining labels.
            foreach (Label label in labelsBlank)
            {
                if (label == null) continue;

                try
                {
                    label.Text = "";
                    label.BackColor = Const.ACTIVE_WINDOW;
                    label.Refresh();
                }
                catch (Exception ex)
                {
                    if (i++ == 0) Log.WriteEntry(ex.Message, "CropRotationInfo::findComboBoxYieldGoalIndex(labelsBlank)", Log.Warning);
                }
            }

            i = 0;

            foreach (Label label in labelsDash)
            {
                if (label == null) continue;

                try
                {
                    label.Text = "-";
                    label.BackColor = Const.CONTROL_CAPTION;
                    label.Refresh();
                }
                catch (Exception ex)
                {
                    if (i++ == 0) Log.WriteEntry(ex.Message, "CropRotationInfo::findComboBoxYieldGoalIndex(labelsDash)", Log.Warning);
                }
            }

            i = 0;

            foreach (Label label in labelsDashPI)
            {
                if (label == null) continue;

                try
                {
                    label.Text = "-";
                    // The PI dash labels take the darker colour when the control is not active,
                    // while the other dash labels always use CONTROL_CAPTION.
                    if (this.IsActive)
                        label.BackColor = Const.CONTROL_CAPTION;
                    else
                        label.BackColor = Const.CONTROL_DARK;
                    label.Refresh();
                }
                catch (Exception ex)
                {
                    if (i++ == 0) Log.WriteEntry(ex.Message, "CropRotationInfo::findComboBoxYieldGoalIndex(labelsDashPI)", Log.Warning);
                }
            }

            // Runs after all three loops, so it sees the final text and background of every label.
            SetLabelTextColor();

            Refresh();

            clearingText = false;
        }

        /// <summary>
        /// Returns false and clears bindings and labels when the control is disabled or the year is
        /// below Const.MIN_YEAR. Otherwise it fills the MRTN box, notes and lime recommendation
        /// font, and returns true unless the first block logs an error.
        /// </summary>
        private bool refreshLabels(int cropYear)
        {
            bool refresh = false;

            if (this.Enabled == false || cropYear < Const.MIN_YEAR)
            {
                clearBindings();
                clearLabels();
                return refresh;
            }
            else
                refresh = true;

            try
            {
                RefreshMRTN();

                textBoxNotes.Text = displayNotes;
            }
            catch (Exception ex)
            {
                // Exceptions whose message contains "Cross-thread" are neither logged nor counted
                // as failures, so refresh stays true for them.
                if (!ex.Message.Contains("Cross-thread"))
                {
                    Log.WriteEntry("Problem refreshing CropRotationYear " + dbCropYear.CropYear.ToString() + " labels: " + ex.Message + ex.StackTrace, Log.Error);
                    refresh = false;
                }
            }

            try
            {
                // The lime recommendation is bold only in the first valid year of the soil test's
                // date range. A new Font is built on each call from the current one.
                int firstYear = SnapPlusV2.Tabs.SoilTestsTab.Data.getFirstValidYear(dbCropYear.soilTestDate);
                if (CropYear == firstYear)
                    textBoxLimeRec.Font = new Font(textBoxLimeRec.Font, FontStyle.Bold);
                else
                    textBoxLimeRec.Font = new Font(textBoxLimeRec.Font, FontStyle.Regular);
            }
            catch (Exception ex)
            {
                if (!ex.Message.Contains("Cross-thread"))
                    Log.WriteEntry("Problem refreshing CropRotationYear " + dbCropYear.CropYear.ToString() + " labels: " + ex.Message + ex.StackTrace, Log.Error);
            }

            return refresh;
        }

        /// <summary>
        /// With local false nothing runs and the method returns true. With local true, the four
        /// TextChanged handlers are called directly with an empty EventArgs, so whatever they
        /// compute is redone without the label text changing. The method returns false only when
        /// one of them throws.
        /// </summary>
        private bool refreshManureFertilizerLabels(bool local)
        {
            bool refresh = true;

            try
            {
                if (local)
                {
                    EventArgs e = new EventArgs();
                    labelManureN_TextChanged(labelManureN, e);
                    labelManureP2O5_TextChanged(labelManureP2O5, e);
                    labelFertilizerN_TextChanged(labelFertilizerN, e);
                    labelFertilizerP2O5_TextChanged(labelFertilizerP2O5, e);
                }
            }
            catch (Exception ex)
            {
                Log.WriteEntry(ex.Message, "CropRotationInfo::refreshManureFertilizerLabels()", Log.Warning);
                refresh = false;
            }

            return refresh;
        }

        /// <summary>
        /// Shows "priceRatio/range" in the MRTN box, for example "0.1/" followed by
        /// MRTNRangePointStr[1] when MRTNRange is 1. Any MRTNRange other than 0, 1 or 2 shows "?".
        /// </summary>
        private void RefreshMRTN()
        {
            string mrtnRange = "";
            switch (dbCropYear.MRTNRange)
            {
                case 0:
                    mrtnRange = SnapPlus.Utility.Lists.Data.MRTNRangePointStr[0];
                    break;
                case 1:
                    mrtnRange = SnapPlus.Utility.Lists.Data.MRTNRangePointStr[1];
                    break;
                case 2:
                    mrtnRange = SnapPlus.Utility.Lists.Data.MRTNRangePointStr[2];
                    break;
                default:
                    mrtnRange = "?";
                    break;
            }

            double priceRatio;

            // These two ratios keep three decimals; rounding them to two, like every other ratio,
            // would drop their third digit.
            if (dbCropYear.PriceRatio == 0.075 || dbCropYear.PriceRatio == 0.125)
                priceRatio = Math.Round(dbCropYear.PriceRatio, 3, MidpointRounding.AwayFromZero);
            else
                priceRatio = Math.Round(dbCropYear.PriceRatio, 2, MidpointRounding.AwayFromZero);

            textBoxMRTN.Text = priceRatio.ToString() + "/" + mrtnRange;

            bool hasCornMRTN = SnapPlus.CheckData.Data.HasCornMRTN(dbCropYear);
            bool hasWheatMRTN = SnapPlus.CheckData.Data.HasWheatMRTN(dbCropYear);
            // Only visibility depends on crop and year: corn MRTN from 2007 on, wheat MRTN from
            // 2013 on. The text is filled in even when the box stays hidden.
            textBoxMRTN.Visible = (hasCornMRTN && CropYear >= 2007) || (hasWheatMRTN && CropYear >= 2013);
        }

        /// <summary>
        /// Visibility changes and the repaint happen only when the button differs from
        /// displayGuidance, so repeat calls cost nothing.
        /// </summary>
        private void refreshButtonIcons()
        {
            if (buttonGuidance.Visible != displayGuidance)
            {
                buttonGuidance.Visible = displayGuidance;
                buttonGuidance.Refresh();
            }
        }

        /// <summary>
        /// Fits the stored yield goal to freshly loaded lists. theList holds the first-crop goals
        /// and theList2 the second-crop goals. The fitted goal is passed out through newYieldGoal
        /// (empty if none) and the possibly changed doubleCrop flag is returned. It may clear the
        /// caller's theList2 for second-crop seedings.
        /// </summary>
        private bool getYieldGoal(bool doubleCrop, bool isSecondCropSeeding, string cropName, List<string> theList, List<string> theList2, string theYieldGoal, string theTillage, out string newYieldGoal)
        {
            newYieldGoal = "";

            // A one-entry list decides everything. Example: ["X"] with ["Y"] gives "X/Y", and
            // ["X"] for a second-crop seeding gives "X" with doubleCrop false.
            if (theList.Count.Equals(1) && (isSecondCropSeeding || theList2.Count.Equals(1)))
            {
                if (isSecondCropSeeding)
                {
                    doubleCrop = false;
                    newYieldGoal = theList[0];
                }
                else
                {
                    newYieldGoal = theList[0] + "/" + theList2[0];
                }

                return doubleCrop;
            }
            else if (String.IsNullOrEmpty(theYieldGoal) && String.IsNullOrEmpty(theTillage))
                return doubleCrop;

            // Exact match first. A second-crop seeding with no match is still treated as found, at
            // index 0.
            int j = theList.FindIndex(q => q.Equals(theYieldGoal));
            if (isSecondCropSeeding && j < 0)
                j = 0;
            // | binds tighter than &&, so this reads j >= 0 && (!doubleCrop |
            // isSecondCropSeeding): an exact match is kept as is only for single crops or
            // seedings.
            if (j >= 0 && !doubleCrop | isSecondCropSeeding) // don't want mismatch between single and double crop
            {
                newYieldGoal = theYieldGoal;
                if (isSecondCropSeeding)
                {
                    doubleCrop = false;
                    // Emptying the caller's second list lets refreshBindingLists treat the seeding
                    // as a single crop.
                    theList2.Clear();
                    if (String.IsNullOrWhiteSpace(newYieldGoal))
                        newYieldGoal = theList[0];
                }
            }
            else
            {
                string yieldRange1 = "";
                string yieldRange2 = "";
                // Split always returns at least one element, so yieldParts[0] exists and the
                // Length check below always passes.
                string[] yieldParts = theYieldGoal.Split('/');
                // yieldParts2 holds the first goal part split at '-', so the prefix search below
                // matches on the stored range's lower bound.
                string[] yieldParts2 = yieldParts[0].Split('-');
                if (yieldParts.Length > 0)
                {
                    yieldRange1 = yieldParts[0];
                    // When the first part has no exact match, the first entry that starts with its
                    // text before '-' is used. Example: "150-170" not in the list matches an entry
                    // "150-175". With no prefix match, the unmatched stored part is kept as
                    // yieldRange1.
                    j = theList.FindIndex(y => y.Equals(yieldRange1));
                    if (j < 0)
                    {
                        if (yieldParts2.Length > 0)
                        {
                            j = theList.FindIndex(q => q.StartsWith(yieldParts2[0]));
                            if (j >= 0)
                                yieldRange1 = theList[j];
                        }
                    }

                    // The second-crop part is matched the same way against theList2. When the
                    // stored goal has no '/' part, a default is taken at index Count/3.
                    if (doubleCrop)
                    {
                        if (yieldParts.Length > 1)
                        {
                            yieldRange2 = yieldParts[1];
                            j = theList2.FindIndex(y => y.Equals(yieldRange2));
                            if (j < 0)
                            {
                                yieldParts2 = yieldRange2.Split('-');
                                if (yieldParts2.Length > 0)
                                {
                                    j = theList2.FindIndex(q => q.StartsWith(yieldParts2[0]));
                                    if (j >= 0)
                                        yieldRange2 = theList2[j];
                                }
                            }
                        }
                        else
                        {
                            // Example: 6 entries give index 2 and 2 entries give index 0; with 0
                            // entries, both tests fail and yieldRange2 stays empty.
                            int i2 = theList2.Count / 3;    // 3 = low/medium/high yield goal index for two crop ranges
                            if (i2 < theList2.Count)
                                yieldRange2 = theList2[i2];
                            else if (theList2.Count > 0)
                                yieldRange2 = theList2[0];
                        }
                    }

                    if (!String.IsNullOrWhiteSpace(yieldRange2))
                    {
                        newYieldGoal = yieldRange1 + "/" + yieldRange2;
                    }
                    else
                    {
                        newYieldGoal = yieldRange1;
                    }
                }

                // Only an empty result reaches these fallbacks, which happens when the first part
                // was empty and no second part was found.
                if (j >= 0 && String.IsNullOrEmpty(newYieldGoal))
                {
                    if (!String.IsNullOrWhiteSpace(yieldRange2))
                    {
                        newYieldGoal = yieldRange1 + "/" + yieldRange2;
                    }
                    else
                    {
                        newYieldGoal = yieldRange1;
                    }
                }
                else if (String.IsNullOrEmpty(newYieldGoal))
                {
                    // check for same crop name in already loaded crop years
                    CropYears tYear = SnapPlus.DataAccess.Data.CropYearsList.Find(c => c.CropName.Equals(dbCropYear.CropName) && c.CropYear.Equals(CropYear));
                    if (tYear != null)
                    {
                        newYieldGoal = tYear.YieldGoal;
                    }
                    else if (CropYear >= 2013 && CropYear - 1 >= 2013)
                    {
                        // This lookup only runs for years from 2014 on, since both tests must
                        // hold. The previous year is tried before the next one: for 2014, first
                        // 2013, then 2015.
                        tYear = SnapPlus.DataAccess.Data.CropYearsList.Find(c => c.CropName.Equals(dbCropYear.CropName) && c.CropYear.Equals(CropYear - 1));
                        if (tYear == null)
                            tYear = SnapPlus.DataAccess.Data.CropYearsList.Find(c => c.CropName.Equals(dbCropYear.CropName) && c.CropYear.Equals(CropYear + 1));
                        if (tYear != null)
                        {
                            newYieldGoal = tYear.YieldGoal;
                        }
                    }
                }
            }

            return doubleCrop;
        }

        /// <summary>
        /// Rebuilds the yield-goal and tillage combo boxes for the current crop, field zone and
        /// year, fits dbCropYear's stored values to them, and saves the record after each list.
        /// Returns false without changes when the control is not active or no crop year is loaded;
        /// otherwise it returns true.
        /// </summary>
        private bool refreshBindingLists()
        {
            if (!this.IsActive)
                return false;

            if (dbCropYear == null)
            {
                Log.WriteEntry("CropRotationYear::refreshBindingLists(dbCropYear is NULL)", Log.Error);

                return false;
            }

            // Brings dbCropYear up to date before the stored goal and tillage are read below.
            RefreshDbCropYear();

            List<string> theList = new List<string>();
            List<string> theList2 = new List<string>();

            // Raised for the whole rebuild and lowered only at the end. An exception outside the
            // inner try blocks would leave it raised.
            DisableComboRefreshItemsEvent = true;
            theList.Clear();

            // The zone is looked up from the field's county with the state fixed as "WI", and it
            // drives the yield-goal and tillage lookups below.
            fieldZone = SnapPlus.GetLookup.Data.getStatData_Zone("WI", dbField.County);

            string y1 = "", y2 = "";
            int n2809Rotations = SnapPlus.GetLookup.Data.getA2809Crops(dbCropYear.CropName, fieldZone, out y1, out y2);

            List<string> cropYieldGoals = null;
            List<string> yieldGoalList = SnapPlus.GetLookup.Data.fillYieldGoalList(dbCropYear.CropName, out cropYieldGoals);

            // theList gets the first-crop goals and theList2 any second-crop goals. A non-empty
            // theList2 means double crop; otherwise the R2 management record can still mark the
            // crop as double through A2809Crop2.
            theList = SnapPlus.GetLookup.Data.fillYieldGoalList(dbCropYear.CropYear, dbCropYear.CropName, fieldZone, out theList2);
            bool doubleCrop = theList2.Count > 0;

            if (!doubleCrop)
            {
                SnapPlus.LookupDAL.CropData_R2Management cropData_R2Management = SnapPlus.GetLookup.Data.getCropData_R2Management(dbCropYear.CropName);
                if (null != cropData_R2Management)
                {
                    doubleCrop = !SnapPlus.Utility.Parsers.Data.isEmptyOrNone(cropData_R2Management.A2809Crop2);
                }
            }

            string lastPart = "";
            string yieldGoalStr = dbCropYear.YieldGoal;
            string tillageStr = dbCropYear.Tillage;
            // The original goal is kept so the catch below can restore it if the rebuild fails and
            // leaves the goal blank.
            string savedYieldGoal = dbCropYear.YieldGoal;
            int yieldGoalIndex = -1;
            int tillageIndex = -1;

            try
            {
                // Each handler is detached while its box is emptied and reattached right after, so
                // the resets run without it.
                comboBoxYield.SelectionChangeCommitted -= comboBoxYield_SelectionChangeCommitted;
                comboBoxYield.Items.Clear();
                comboBoxYield.Text = "";
                comboBoxYield.SelectedItem = null;
                comboBoxYield.Refresh();
                comboBoxYield.SelectionChangeCommitted += comboBoxYield_SelectionChangeCommitted;

                comboBoxTillage.SelectionChangeCommitted -= comboBoxTillage_SelectionChangeCommitted;
                comboBoxTillage.Items.Clear();
                comboBoxTillage.Text = "";
                comboBoxTillage.SelectedItem = null;
                comboBoxTillage.Refresh();
                comboBoxTillage.SelectionChangeCommitted += comboBoxTillage_SelectionChangeCommitted;

                // Both stored values are blanked before fitting. The originals live on in
                // yieldGoalStr and tillageStr, and tillage is restored from tillageStr after the
                // yield goal is saved.
                dbCropYear.YieldGoal = "";
                dbCropYear.Tillage = "";

                bool isSecondCropSeeding = SnapPlus.GetLookup.Data.IsSecondCropSeeding(dbCropYear.CropName);

                string newYieldGoal;
                doubleCrop = getYieldGoal(doubleCrop, isSecondCropSeeding, dbCropYear.CropName, theList, theList2, yieldGoalStr, tillageStr, out newYieldGoal);

                lastPart = "Field:" + dbField.Name + ", " + dbCropYear.CropYear + ", " + dbCropYear.CropName + ", " + yieldGoalStr;
                dbCropYear.YieldGoal = newYieldGoal;
                yieldGoalStr = newYieldGoal;

                // Handles a double crop or seeding that is still without a goal after fitting.
                if (String.IsNullOrWhiteSpace(dbCropYear.YieldGoal) && (theList2.Count > 0 || doubleCrop))
                {
                    if (isSecondCropSeeding)
                    {
                        doubleCrop = false;
                        theList2.Clear();
                        // Seedings become single-crop and take the entry at Count/3, for example
                        // index 1 of 3 or 4 entries. With an empty theList, theList[0] throws and
                        // the catch below logs it and restores the saved goal.
                        int i2 = theList.Count / 3;    // 3 = low/medium/high yield goal index for two crop ranges
                        if (i2 < theList.Count)
                            newYieldGoal = theList[i2];
                        else
                            newYieldGoal = theList[0];

                        dbCropYear.YieldGoal = newYieldGoal;
                        yieldGoalStr = newYieldGoal;
                    }
                    else
                    {
                        // For other double crops, the first-crop list is cut down to just the
                        // current goal when that goal is not empty; otherwise the stored goal
                        // stays blank with no selection.
                        theList.Clear();
                        yieldGoalIndex = theList2.IndexOf(yieldGoalStr);
                        if (yieldGoalIndex >= 0)
                        {
                            theList.Add(yieldGoalStr);
                            yieldGoalIndex = 0;
                        }
                        else
                        {
                            if (!string.IsNullOrEmpty(yieldGoalStr))
                            {
                                theList.Add(yieldGoalStr);
                                yieldGoalIndex = 0;
                            }
                            else
                            {
                                dbCropYear.YieldGoal = "";
                                yieldGoalIndex = -1;
                            }
                        }
                    }
                }

                if (theList.Count == 0)
                    Log.WriteEntry("Problem yieldGoals list is empty:" + lastPart, 2, Log.Warning);
            }
            catch (Exception ex)
            {
                Log.WriteEntry("Problem with yieldGoals " + lastPart + ": " + ex.Message, Log.Error);
                // The original goal is put back only if nothing has been set yet, so a partly
                // fitted goal survives.
                if (String.IsNullOrWhiteSpace(dbCropYear.YieldGoal))
                    dbCropYear.YieldGoal = savedYieldGoal;
            }

            // The yield box is refilled from scratch here, whatever state the try block left it
            // in.
            yieldGoalIndex = -1;

            comboBoxYield.Items.Clear();

            // Double crops show one entry, the combined "first/second" goal, and select it. Single
            // crops list every goal and select only an exact match, with no selection otherwise.
            if (doubleCrop)
            {
                yieldGoalIndex = 0;
                comboBoxYield.Items.Add(dbCropYear.YieldGoal);
                comboBoxYield.SelectedItem = comboBoxYield.Items[yieldGoalIndex];
                comboBoxYield.SelectedIndex = yieldGoalIndex;
                comboBoxYield.Text = comboBoxYield.SelectedItem.ToString();
            }
            else                        // refresh combo and index
            {
                yieldGoalIndex = theList.FindIndex(y => y.Equals(dbCropYear.YieldGoal));
                foreach (string yg in theList)
                    comboBoxYield.Items.Add(yg);

                if (yieldGoalIndex >= 0 && yieldGoalIndex < comboBoxYield.Items.Count)
                {
                    try
                    {
                        comboBoxYield.SelectedItem = comboBoxYield.Items[yieldGoalIndex];
                        comboBoxYield.SelectedIndex = yieldGoalIndex;
                        comboBoxYield.Text = comboBoxYield.SelectedItem.ToString();
                    }
                    catch (Exception ex)
                    {
                        Log.WriteEntry("Problem setting yieldGoals " + lastPart + "[" + yieldGoalIndex.ToString() + "]: " + ex.Message, Log.Error);
                    }
                }
                else
                {
                    comboBoxYield.SelectedItem = null;
                    comboBoxYield.SelectedIndex = -1;
                    comboBoxYield.Text = "";
                }
            }

            // Saves the yield goal before tillage is worked out; the second SaveDbCropYear below
            // stores the tillage.
            SaveDbCropYear();

            dbCropYear.Tillage = tillageStr;
            theList.Clear();
            theList = SnapPlus.GetLookup.Data.getTillageNameListForCrop(dbCropYear.CropName, fieldZone);

            tillageIndex = theList.IndexOf(tillageStr);
            // The three alfalfa crops always end up with a single "None" tillage option, selected,
            // whatever the lookup returned.
            if (dbCropYear.CropName.Equals("Alfalfa") || dbCropYear.CropName.Equals("Alfalfa/Brome") || dbCropYear.CropName.Equals("Alfalfa/Grass"))
            {
                if (theList.IndexOf("None") < 0 || theList.Count > 1)
                {
                    theList.Clear();
                    theList.Add("None");
                }

                dbCropYear.Tillage = theList[0];
                tillageIndex = 0;
            }
            else if (tillageIndex < 0)
            {
                // Any other stored tillage that is not in the new list is cleared.
                dbCropYear.Tillage = "";
                tillageIndex = -1;
            }

            if (theList.Count == 0)
                Log.WriteEntry("Problem tillage list is empty: " + lastPart, 2, Log.Warning);

            // tillageIndex is taken again after sorting, so the index refers to the sorted
            // order.
            theList.Sort();
            tillageIndex = theList.IndexOf(dbCropYear.Tillage);
            comboBoxTillage.Items.Clear();
            foreach (string ci in theList)
                comboBoxTillage.Items.Add(ci);

            // Widens the drop-down to fit the new items.
            comboBoxTillage.DropDownWidth = SnapPlus.Utility.Controls.GetDropDownWidth(comboBoxTillage);

            if (tillageIndex >= 0 && tillageIndex < comboBoxTillage.Items.Count)
            {
                try
                {
                    comboBoxTillage.SelectedItem = comboBoxTillage.Items[tillageIndex];
                    comboBoxTillage.SelectedIndex = tillageIndex;
                    comboBoxTillage.Text = comboBoxTillage.SelectedItem.ToString();
                }
                catch (Exception ex)
                {
                    Log.WriteEntry("Problem setting tillage list " + theList + "[" + tillageIndex.ToString() + "]: " + ex.Message, Log.Error);
                }
            }
            else
            {
                comboBoxTillage.SelectedItem = null;
                comboBoxTillage.SelectedIndex = -1;
                comboBoxTillage.Text = "";
            }

            SaveDbCropYear();

            // Lowered only on the normal path; both early returns above happen before the flag is
            // raised.
            DisableComboRefreshItemsEvent = false;

            return true;
        }
    }
}

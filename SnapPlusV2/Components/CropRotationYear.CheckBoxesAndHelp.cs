/*
 * Keeps one crop-rotation year's shared dbCropYear record in step with user actions: soil-test
 * edits from another tab, toggling the "yield is actual" state on CAFO farms, and irrigation
 * changes. It also routes F1 help to topic keys and detaches result handlers on dispose. Changes
 * are either saved through the global data store (the actual-yield toggle) or reported outward
 * through OnCropRotationYearChanged (soil-test date and irrigation). The actual-yield toggle first
 * looks up dbCropYear again in Data.CropYearsList by ID, then flips its yields, then restyles the
 * button, then saves.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using static SnapPlus.DataAccess;
using SnapPlus.DejaDAL;
using static SnapPlus.Logging.Syslog;
using SnapPlus.Utility;
using SnapPlusV2.Events;

namespace SnapPlusV2.Components
{
    public partial class CropRotationYear : UserControl
    {
        public void SoilTestsTab_SoilTestsChanged(object sender, SoilTestsChangedEventArgs e)
        {
            if (dbCropYear == null)
                return;

            try
            {
                // Reacts only when the edited test is the one this year uses and the shown date
                // differs from the new one; the combo is rebound and the new date travels in the
                // event args.
                if (dbCropYear.soilTestID == e.ID)
                {
                    if (comboBoxSoilTestDate.SelectedItem != null
                        && comboBoxSoilTestDate.SelectedItem.ToString() != e.TestDate)
                    {
                        bindSoilTestDate();
                        var args = new CropRotationYearChangedEventArgs(dbCropYear.fieldID, dbCropYear.CropYear);
                        args.SoilTestDates = e.TestDate;
                        OnCropRotationYearChanged(args);
                    }
                }
            }
            catch (Exception ex)
            {
                // Failures are logged and swallowed, so an error here never reaches the tab that
                // raised the event.
                Log.WriteEntry(ex.Message, "SoilTestsTab_SoilTestsChanged", Log.Error);
            }
        }

        private void UpdateYieldIsActualButton(bool state)
        {
            // Runs before the guards, so combo state is refreshed even for non-CAFO farms or years
            // below Const.MIN_YEAR, where button styling is skipped.
            ActualComboBoxesEnabled();

            if (dbFarm == null || !dbFarm.IsCafo)
                return;

            if (dbCropYear == null || dbCropYear.CropYear < Const.MIN_YEAR)
                return;

            if (state)
            {
                toolTip1.SetToolTip(buttonIsActual, "Yield - confirmed as actual");
                buttonIsActual.BackColor = Color.WhiteSmoke;
                buttonIsActual.BackgroundImage = Properties.Resource1.Circled_A;
            }
            else
            {
                toolTip1.SetToolTip(buttonIsActual, "Yield - not confirmed");
                buttonIsActual.BackColor = Color.Yellow;
                buttonIsActual.BackgroundImage = Properties.Resource1.Circled_P;
            }

            buttonIsActual.Refresh();

            // A confirmed yield locks the crop, yield and tillage combos; an unconfirmed one
            // unlocks them.
            comboBoxCrop.Enabled = !state;
            comboBoxYield.Enabled = !state;
            comboBoxTillage.Enabled = !state;
        }

        private void RefreshDbCropYear()
        {
            if (dbFarm == null || dbCropYear == null || dbCropYear.ID.Equals(Guid.Empty))
                return;
            dbCropYear = SnapPlus.DataAccess.Data.CropYearsList.Find(c => c.ID.Equals(dbCropYear.ID));
        }

        private void SaveDbCropYear()
        {
            SnapPlus.DataAccess.Data.Save(typeof(CropYears), false);
        }

        private void checkBoxIsActual_CheckedChanged(object sender, EventArgs e)
        {
            double min = 0, max = 0;
            double goal = -1;

            if (!ActualComboBoxesEnabled())
                return;

            if (dbFarm == null || dbCropYear == null || dbCropYear.ID.Equals(Guid.Empty))
                return;

            RefreshDbCropYear();

            // The current state is derived from the record, not the checkbox: actual means a CAFO
            // farm with Crop1Yield of 0 or more. For example, Crop1Yield -1 on a CAFO farm gives
            // false, so the new state becomes true.
            bool bIsActual = dbFarm.IsCafo && dbCropYear.Crop1Yield >= 0;

            bIsActual = !bIsActual;
            if (bIsActual)
            {
                // Confirmed yields come from YieldGoal parsed for crop 1 and crop 2; crop 2 is
                // only parsed after crop 1 succeeds, and if crop 1 fails both yields keep their
                // values.
                if (SnapPlus.Utility.Parsers.Data.GetYieldValues(dbCropYear.YieldGoal, 1, out goal, out min, out max))
                {
                    dbCropYear.Crop1Yield = goal;
                    if (SnapPlus.Utility.Parsers.Data.GetYieldValues(dbCropYear.YieldGoal, 2, out goal, out min, out max))
                        dbCropYear.Crop2Yield = goal;
                }
            }
            else
            {
                dbCropYear.Crop1Yield = -1.0;
                dbCropYear.Crop2Yield = -1.0;
            }

            UpdateYieldIsActualButton(bIsActual);

            SaveDbCropYear();
        }

        private void checkBoxIrrigated_CheckedChanged(object sender, EventArgs e)
        {
            // Skips the work when the checkbox already matches the record, so setting it to the
            // stored value neither reruns the model nor raises the event.
            if (dbCropYear.IsIrrigated == checkBoxIrrigated.Checked)
                return;

            dbCropYear.IsIrrigated = checkBoxIrrigated.Checked;

            // The nutrient model is only rerun when checkInputs passes, but the change event is
            // raised either way.
            if (checkInputs())
                updateNutBalModel();

            var args = new CropRotationYearChangedEventArgs(dbCropYear.fieldID, dbCropYear.CropYear);
            args.IrrigationChanged = "changed";

            OnCropRotationYearChanged(args);
        }

        private void MainControl_HelpRequested(object sender, HelpEventArgs hlpevent)
        {
            string helpKey = "600";
            HelpTopics.SnapPlusHelp(this, helpKey);
        }

        private void comboBoxCrop_HelpRequested(object sender, HelpEventArgs hlpevent)
        {
            string helpKey = "601"; 

            // This handler is shared with the MRTN text box, which gets its own topic key.
            if ((object)sender == (object)textBoxMRTN)
                helpKey = "603";

            HelpTopics.SnapPlusHelp(this, helpKey);
        }

        private void comboBoxTillage_HelpRequested(object sender, HelpEventArgs hlpevent)
        {
            string helpKey = "602"; 
            HelpTopics.SnapPlusHelp(this, helpKey);
        }

        private void textBoxLimeRec_HelpRequested(object sender, HelpEventArgs hlpevent)
        {
            string helpKey = "625"; 
            HelpTopics.SnapPlusHelp(this, helpKey);
        }

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            // The model-result records outlive the panel: a disposed panel's handler would Invoke and throw.
            if (disposing && m_dbResultsNM != null) m_dbResultsNM.PropertyChanged -= dbResultsNM_PropertyChanged;
            if (disposing && m_dbResultsLR != null) m_dbResultsLR.PropertyChanged -= dbResultsLR_PropertyChanged;
            // The PI and compliance results are only dereferenced, not unsubscribed.
            if (disposing) { dbResultsPI = null; dbResultsCompliance = null; }
            base.Dispose(disposing);
        }
    }
}

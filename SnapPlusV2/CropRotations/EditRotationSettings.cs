/*
 * Provides a step-three panel for editing rotation settings across selected fields. Init stores
 * the farm, sets the start-year range and resets every choice to no change. GetResults later turns
 * the current selections into one result object, where -1 marks each setting left unchanged. Click
 * handlers keep in-field filter strips paired with on-contour contouring, showing a message and
 * switching contouring back when they disagree.
 */
using System;
using System.Windows.Forms;
using static SnapPlus.GetData;

namespace SnapPlusV2.CropRotations
{
    public partial class EditRotationSettings : UserControl
    {

        private Guid FarmID { get; set; }
        /// <summary>
        /// Rebuilt on each GetResults call, and the caller receives that same instance.
        /// </summary>
        private TOutputsEditRotationSettingsStep3 theResults { get; set; }
        private string NoChange = "No change";
        public EditRotationSettings()
        {
            InitializeComponent();
        }

        /// <summary>
        /// FarmID must be assigned before ResetControls runs, because it queries crop years for
        /// that farm and then replaces the minimum and maximum set here.
        /// </summary>
        public void Init(Guid farmID, int minYear, int maxYear)
        {
            FarmID = farmID;
            numericUpDownE3StartYear.Minimum = minYear;
            numericUpDownE3StartYear.Maximum = maxYear;
            numericUpDownE3StartYear.Value = minYear;
            ResetControls();
        }

        private void radioButtonE3InField_CheckedChanged(object sender, EventArgs e)
        {
            var rb = sender as RadioButton;
            if (rb.Checked) radioButtonE3OnContour.Checked = true;
        }

        private void radioButtonContouringNoChange_CheckedChanged(object sender, EventArgs e)
        {
            var rb = sender as RadioButton;
            if (rb.Checked) radioButtonE3FilterStripsNoChange.Checked = true;
        }

        private bool ResetControls()
        {
            // BInding pulls in 9999 year for start year - fix the max/min years to be relevant to the data
            int minYear = int.MinValue;
            int maxYear = int.MaxValue;
            // Both locals are out arguments, so their starting values are always overwritten; the
            // first out value becomes the spinner's Minimum and the second its Maximum.
            Data.getMinMaxCropYears(FarmID, Guid.Empty, out maxYear, out minYear);
            numericUpDownE3StartYear.Minimum = maxYear;
            numericUpDownE3StartYear.Maximum = minYear;

            comboBoxE3RotationLength.Items.Clear();

            comboBoxE3RotationLength.Items.Add(NoChange);
            // Item i holds the string i, which lets GetResults read the length straight from
            // SelectedIndex.
            for (var i = 1; i <= 8; i++) comboBoxE3RotationLength.Items.Add(i.ToString());
            comboBoxE3RotationLength.SelectedIndex = 0;
            checkBoxE3StartYear.Checked = true;
            radioButtonContouringNoChange.Checked = true;
            radioButtonE3FilterStripsNoChange.Checked = true;
            return true;
        }

        public TOutputsEditRotationSettingsStep3 GetResults()
        {
            theResults = new TOutputsEditRotationSettingsStep3();
            theResults.FarmID = FarmID;

            theResults.StartYear = -1;
            theResults.LengthInYears = -1;
            theResults.Contouring = -1;
            theResults.FilterStrips = -1;

            // Index 0 is No change; picking "3" gives SelectedIndex 3 and LengthInYears 3.
            if (comboBoxE3RotationLength.SelectedIndex > 0) theResults.LengthInYears = comboBoxE3RotationLength.SelectedIndex;
            if (!checkBoxE3StartYear.Checked) theResults.StartYear = Convert.ToInt32(numericUpDownE3StartYear.Value);
            // Contouring codes are 0 none, 1 on contour and 2 strip cropping; with No change
            // checked it stays -1.
            if (radioButtonE3ContourNone.Checked) theResults.Contouring = 0;
            else if (radioButtonE3OnContour.Checked) theResults.Contouring = 1;
            else if (radioButtonE3StripCropping.Checked) theResults.Contouring = 2;
            // Filter strip codes are 0 none, 1 field edge and 2 in-field.
            if (radioButtonE3StripsNone.Checked) theResults.FilterStrips = 0;
            else if (radioButtonE3FieldEdge.Checked) theResults.FilterStrips = 1;
            else if (radioButtonE3InField.Checked) theResults.FilterStrips = 2;
            return theResults;
        }

        /// <summary>
        /// Wired only to the in-field button; checking On contour unchecks the other contouring
        /// buttons because they share one group box.
        /// </summary>
        private void rbFilterStrips_Click(object sender, EventArgs e)
        {
            if (radioButtonE3InField.Checked && !radioButtonE3OnContour.Checked)
            {
                MessageBox.Show(" In-field filter strips require Contouring.");
                radioButtonE3OnContour.Checked = true;
            }
        }

        /// <summary>
        /// Wired to every contouring button except On contour, so picking another option while
        /// in-field strips are set is undone with a message.
        /// </summary>
        private void rbContouring_Click(object sender, EventArgs e)
        {
            if (radioButtonE3InField.Checked && !radioButtonE3OnContour.Checked)
            {
                MessageBox.Show("Your contouring selection is incompatible with In-field filter strips.");
                radioButtonE3OnContour.Checked = true;
            }
        }

        private void checkBoxE3StartYear_CheckedChanged(object sender, EventArgs e)
        {
            // The year can be edited only while No change is cleared.
            numericUpDownE3StartYear.Enabled = !checkBoxE3StartYear.Checked;
        }
    }
}

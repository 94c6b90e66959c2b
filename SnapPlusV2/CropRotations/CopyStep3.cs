/*
 * Runs the third step of a crop-data copy wizard. Init loads the year bounds and defaults from a
 * TCopyCroppingDataStep3, and GetResults writes the current control values back into that record.
 * The year spinners' change handlers keep the copy-to year after the source range and refresh a
 * summary label. The delete radio button switches the layout between copying and deleting
 * applications, and the delete checkboxes keep an "All" box consistent with the three individual
 * ones. Init must run before GetResults can return anything other than a blank record.
 */
using System;
using System.Windows.Forms;

namespace SnapPlusV2.CropRotations
{
    /// <summary>
    /// Step 3 of copying cropping data
    /// </summary>
    public partial class CopyStep3 : UserControl
    {
        private TCopyCroppingDataStep3 Inputs;      //Variables in the pending record
        private TCopyCroppingDataStep3 Outputs;     //Variables for the current record

        public CopyStep3()
        {
            InitializeComponent();
        }

        public void Init(TCopyCroppingDataStep3 inputs)
        {
            Inputs = inputs;
            Outputs = inputs;

            // The bounds are widened to 1800–4000 before Value is set, so a stored year outside
            // the previous bounds is not rejected, and then narrowed to the record's range.
            // Setting Value fires the start-year handler, which changes the copy-to spinner; the
            // copy-to block below then resets it.
            this.numericUpDownStartYear.Minimum = 1800;
            this.numericUpDownStartYear.Maximum = 4000;
            this.numericUpDownStartYear.Value = Inputs.StartYear;
            this.numericUpDownStartYear.Minimum = Inputs.MinYear;
            this.numericUpDownStartYear.Maximum = Inputs.MaxYear;

            // Resetting Minimum to 1800 undoes any higher minimum the start-year handler just
            // applied, so Inputs.CopyToYear can be assigned. The allowed range is shifted one year
            // later than the start-year range.
            this.numericUpDownCopyToYear.Minimum = 1800;
            this.numericUpDownCopyToYear.Maximum = 4000;
            this.numericUpDownCopyToYear.Value = Inputs.CopyToYear;
            this.numericUpDownCopyToYear.Minimum = Inputs.MinYear +1;
            this.numericUpDownCopyToYear.Maximum = Inputs.MaxYear +1;

            UpdateInfoLabel();
        }

        /// <summary>
        /// Builds the summary from the spinners alone, replacing any text already in the label.
        /// Example: start 2017 with 3 years gives end 2019 and "Copy crop years 2017 - 2019  to
        /// 2020" when copy-to is 2020, or "Delete applications 2017 thru 2019" in delete mode.
        /// </summary>
        private void UpdateInfoLabel()
        {
            int startYear   = Convert.ToInt32(this.numericUpDownStartYear.Value);
            int numYears    = Convert.ToInt32(this.numericUpDownNumberOfYears.Value);
            int endYear     = startYear + numYears - 1;
            int copyToYear  = Convert.ToInt32(this.numericUpDownCopyToYear.Value);

            string infoText = "Copy crop year";
            if (radioButtonDelete.Checked)
            {
                infoText = "Delete applications ";
                // With a single year the end year equals the start, so only the start year is
                // shown, e.g. "Delete applications in 2017".
                if (numYears == 1)
                    infoText = infoText + "in " + startYear.ToString();
                else
                    infoText =  infoText + startYear.ToString() + " thru " + endYear.ToString();
            }
            else
            {
                if (numYears == 1)
                    infoText = infoText + " " + startYear.ToString() + " to " + copyToYear.ToString();
                else
                    infoText = infoText + "s " + startYear.ToString() + " - " + endYear.ToString() + "  to  " + copyToYear.ToString();
            }
            this.labelInfo.Text = infoText;
        }

        /// <summary>
        /// Get the user selections
        /// </summary>
        /// <returns>TCopyCroppingDataStep3 results</returns>
        public TCopyCroppingDataStep3 GetResults()
        {
            // Before Init the record is null, so a new default record is returned and the controls
            // are not read.
            if( Outputs == null)
                return new TCopyCroppingDataStep3();

            Outputs.StartYear               = Convert.ToInt32(this.numericUpDownStartYear.Value);
            Outputs.NumberOfYears           = Convert.ToInt32(this.numericUpDownNumberOfYears.Value);
            Outputs.CopyToYear              = Convert.ToInt32(this.numericUpDownCopyToYear.Value);

            // Both copy options set CopyCrops; the delete option leaves CopyCrops and
            // CopyApplications false.
            Outputs.CopyCrops               = radioButtonCropsOnly.Checked || radioButtonCropsAndApps.Checked;
            Outputs.CopyApplications        = radioButtonCropsAndApps.Checked;

            // The delete flags are read from the checkboxes whichever operation is selected.
            Outputs.DeleteManure            = checkBoxManure.Checked;
            Outputs.DeleteFertilizer        = checkBoxFertilizer.Checked;
            Outputs.DeleteLime              = checkBoxLime.Checked;

            Outputs.OverwriteCropping       = checkBoxOverwrite.Checked;

            return Outputs;
        }

        /// <summary>
        /// Ticking or clearing "All" sets all three types to match. Clearing any single type clears
        /// "All", but ticking all three singly does not tick "All".
        /// </summary>
        private void CheckboxDelete_CheckStateChanged(object sender, EventArgs e)
        {
            CheckBox cb = sender as CheckBox;

            // Detach the handlers while the checkboxes are changed here so the changes don't fire this handler again
            checkBoxAll.CheckStateChanged           -= CheckboxDelete_CheckStateChanged;
            checkBoxManure.CheckStateChanged        -= CheckboxDelete_CheckStateChanged;
            checkBoxFertilizer.CheckStateChanged    -= CheckboxDelete_CheckStateChanged;
            checkBoxLime.CheckStateChanged          -= CheckboxDelete_CheckStateChanged;
                // The handler is only attached to the four checkboxes, so the cast gives a
                // CheckBox here.
                if (cb.Equals(checkBoxAll))
                {
                    checkBoxManure.Checked      = cb.Checked;
                    checkBoxFertilizer.Checked  = cb.Checked;
                    checkBoxLime.Checked        = cb.Checked;
                }
                else
                {
                    if (!cb.Checked)
                        checkBoxAll.Checked = false;
                }

            checkBoxAll.CheckStateChanged           += CheckboxDelete_CheckStateChanged;
            checkBoxManure.CheckStateChanged        += CheckboxDelete_CheckStateChanged;
            checkBoxFertilizer.CheckStateChanged    += CheckboxDelete_CheckStateChanged;
            checkBoxLime.CheckStateChanged          += CheckboxDelete_CheckStateChanged;
        }

        private void numericUpDownStartYear_ValueChanged(object sender, EventArgs e)
        {
            NumericUpDown nud = sender as NumericUpDown;
            int startYear       = Convert.ToInt32(nud.Value);
            int copyToYear      = Convert.ToInt32(this.numericUpDownCopyToYear.Value);

            try
            {
                // Moving Value to Maximum first means raising Minimum can't conflict with it. The
                // net result always resets copy-to to the first year after the source range, e.g.
                // start 2017 with 1 year gives 2018.
                this.numericUpDownCopyToYear.Value = this.numericUpDownCopyToYear.Maximum;
                // Math.Min keeps the new Minimum at or below Maximum, so the assignment cannot
                // fail near the top of the range.
                this.numericUpDownCopyToYear.Minimum = Math.Min(startYear + Convert.ToInt32(this.numericUpDownNumberOfYears.Value), Convert.ToInt32(this.numericUpDownCopyToYear.Maximum));
                this.numericUpDownCopyToYear.Value = this.numericUpDownCopyToYear.Minimum;
                UpdateInfoLabel();
            }
            catch (Exception ex)
            {
                // Any failure while adjusting the copy-to spinner is shown to the user instead of
                // being thrown out of the event.
                MessageBox.Show(ex.Message);
            }
        }

        private void numericUpDownNumberOfYears_ValueChanged(object sender, EventArgs e)
        {
            NumericUpDown nud = sender as NumericUpDown;
            int numYears    = Convert.ToInt32(this.numericUpDownNumberOfYears.Value);
            int startYear   = Convert.ToInt32(this.numericUpDownStartYear.Value);
            int copyToYear  = Convert.ToInt32(this.numericUpDownCopyToYear.Value);

            // Don't allow copy to years to overlap source years as they are available for change after each copy operation
            int copyToRangeStart = startYear + numYears;
            int max = Convert.ToInt32(this.numericUpDownCopyToYear.Maximum);
            if (copyToRangeStart > max)
                copyToRangeStart = max;

            try
            {
                // As in the start-year handler, Value is moved to Maximum before Minimum is
                // raised, and copy-to then lands on the new minimum.
                this.numericUpDownCopyToYear.Value = this.numericUpDownCopyToYear.Maximum;
                this.numericUpDownCopyToYear.Minimum = copyToRangeStart;
                
                this.numericUpDownCopyToYear.Value = this.numericUpDownCopyToYear.Minimum;
                UpdateInfoLabel();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// CheckedChanged fires both when delete is selected and when another radio button in the
        /// group takes the check, so the else branch restores the copy layout.
        /// </summary>
        private void DeleteApplications_CheckedChanged(object sender, EventArgs e)
        {
            if(radioButtonDelete.Checked)
            {   
                // Overwrite is cleared as well as disabled below, so GetResults never reports
                // overwrite in delete mode.
                this.checkBoxOverwrite.Checked = false;
                this.groupBoxApps.Text = groupBoxApps.Text.Replace("Copy to years", "From year");
                this.labelCopyToYear.ForeColor = System.Drawing.Color.Gray;
                this.labelNumberOfYears.Text = "Years to delete";
                this.labelInfo.Text = this.labelInfo.Text.Replace("Copy crop years", "Delete applications");
            }
            else
            {
                this.groupBoxApps.Text = groupBoxApps.Text.Replace("From year", "Copy to years");
                this.labelCopyToYear.ForeColor = System.Drawing.Color.Black;
                labelNumberOfYears.Text = "Years to copy";
                this.labelInfo.Text = this.labelInfo.Text.Replace("Delete applications", "Copy crop years");
            }
            UpdateInfoLabel();

            // In delete mode the copy-to year is hidden and disabled, since only the source range
            // is used.
            labelCopyToYear.Visible              = !radioButtonDelete.Checked;
            numericUpDownCopyToYear.Visible      = !radioButtonDelete.Checked;

            checkBoxOverwrite.Enabled           = !radioButtonDelete.Checked;
            numericUpDownCopyToYear.Enabled     = !radioButtonDelete.Checked;
        }

        private void numericUpDownCopyToYear_ValueChanged(object sender, EventArgs e)
        {
            // The copy-to year appears only in the copy-mode text, but the label is rebuilt on
            // every change so it stays current.
            UpdateInfoLabel();
        }
    }
}

namespace SnapPlus.Models.Exerciser
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Windows.Forms;

    using Models.Exerciser.BatchProcesssing;

    /// <summary>
    /// A UI in WinForms that will exercise all the models with the displays.
    /// </summary>
    public partial class ModelsExerciser : Form
    {
        /// <summary>
        /// An event to validate the database for adoption of a model.
        /// </summary>
        /// <param name="sender">Generic object sender.</param>
        /// <param name="e">The event argument for if Cancel was pressed.</param>
        private void buttonValidateTmdl_Click(object sender, EventArgs e)
        {
            // If this throws, the cursor has not yet been changed and stays as it was.
            this.init(this.BatchTemplateDBFile);

            // Set up valid selections.
            List<string> allowedAnimalTypes = new List<string>() { GRAZING_TYPE, "Dairy, slurry", "Dairy, semi-solid" };
            List<string> allowedFertilizerProducts = new List<string>() { "P2O5 0-46-0" };

            this.SetCursor(Cursors.WaitCursor);
            this.SetBatchStatus("Validating the database." + CRLF, true);

            // The main Batch File validator, collecting the validation errors.
            BatchValidate validator = new BatchValidate(
                this, 
                this.buttonCancelRun, 
                BatchTestMMDD, 
                2020, 
                allowedAnimalTypes, 
                allowedFertilizerProducts);

            // No separate run call follows the constructor; the elapsed time is read straight
            // after construction.
            this.SetBatchStatus(validator.ValidationTime + CRLF, true);

            this.SetCursor(Cursors.Default);
        }

        /// <summary>
        /// An event to run all majors models and display their results.
        /// </summary>
        /// <param name="sender">Generic object sender.</param>
        /// <param name="e">The event argument for if Cancel was pressed.</param>
        private void buttonRunTmdl_Click(object sender, EventArgs e)
        {
            this.RunBatchProcess(sender, e);
        }

        /// <summary>
        /// Set the farm name when changing the value in the entry box.
        /// </summary>
        /// <param name="sender">Generic object sender.</param>
        /// <param name="e">The event argument for if Cancel was pressed.</param>
        private void FarmName_Leave(object sender, EventArgs e)
        {
            // Leave fires only when focus moves off the box, so typed text is not stored until
            // then.
            this.BatchRuntimeFarm = this.FarmName.Text;
        }

        /// <summary>
        /// Reset the combobox grid after the timer is activated.
        /// </summary>
        /// <param name="sender">Generic object sender.</param>
        /// <param name="e">Event argument.</param>
        private void timerBatch_Tick(object sender, EventArgs e)
        {
            this.LoadBatchComboBoxCells(this.dataGridViewBatch);
            // Disabling the timer after the reload makes each enabling a single refresh. If the
            // reload throws, the timer stays enabled and retries on the next tick.
            this.timerBatch.Enabled = false;
        }
        
        /// <summary>
        /// Utilize an instance of the TMDL license and about window.
        /// </summary>
        /// <param name="sender">Generic event sender object.</param>
        /// <param name="e">Generic events.</param>
        private void toolStripMenuItemAbout_Click(object sender, EventArgs e)
        {
            TmdlUtilities.GetAbout(this.isTmdlRun);
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">True if managed resources should be disposed.</param>
        protected override void Dispose(bool disposing)
        {
            // Managed components are released only on the Dispose path, not from a finalizer. The
            // null check covers a form with no designer components.
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }

            // Runs whether or not components existed, so the form's own resources are always
            // released.
            base.Dispose(disposing);
        }
    }
}

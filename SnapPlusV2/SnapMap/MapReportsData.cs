/*
 * A fixed-size dialog that shows and collects the user's choices of which map report data to
 * upload and what to download. Init copies a flags object into the six check boxes and the two
 * radio groups. getResults reads the controls back into a new outputs object. Choosing non-field
 * features only disables the spreadable-acres group and forces its None button, so getResults then
 * reports spreadable acres as 0. Both help routes open the same help topic.
 */
using SnapPlusV2.Tabs;

namespace SnapPlusV2.SnapMap
{
    using SnapPlusV2.Dialogs;
    using System;
    using System.ComponentModel;
    using System.Windows.Forms;



    public partial class MapReportsData : Form
    {
        bool MyStatus = false;

        public MapReportsData()
        {
            InitializeComponent();
        }

        public bool Init(TReportDataInputs inputs)
        {
            bool status = true;

            // Indexes 0 to 5 follow the item order set in the designer; Init only checks boxes and
            // never unchecks one.
            if (inputs.Flags.Fields)
                this.checkedListBoxSelect.SetItemChecked(0, true);
            if (inputs.Flags.Applications)
                this.checkedListBoxSelect.SetItemChecked(1, true);
            if (inputs.Flags.TrueFalse)
                this.checkedListBoxSelect.SetItemChecked(2, true);
            if (inputs.Flags.Models)
                this.checkedListBoxSelect.SetItemChecked(3, true);
            if (inputs.Flags.PrecisionAg)
                this.checkedListBoxSelect.SetItemChecked(4, true);
            if (inputs.Flags.Labels)
                this.checkedListBoxSelect.SetItemChecked(5, true);
            // Codes 0 to 3 select None, Non-Winter, Winter and All; any other code selects All.
            switch (inputs.Flags.DownloadSpreadableAcres)
            {
                case 0: this.rbSpreadableNone.Checked = true; break;
                case 1: this.rbSpreadableNonWinter.Checked = true; break;
                case 2: this.rbSpreadableWinter.Checked = true; break;
                case 3: this.rbSpreadableAll.Checked = true; break;
                default: this.rbSpreadableAll.Checked = true; break;
            }
            // Setting a feature button raises FeatureDownload_CheckedChanged, so this switch runs
            // after the spreadable choice. For example, spreadable 3 with features 2 ends with the
            // group disabled and None checked. Code 0, or anything outside 1 to 3, selects All.
            switch (inputs.Flags.DownloadFeatures)
            {
                case 1: this.rbFeatureFields.Checked = true; break;
                case 2: this.rbFeatureOther.Checked = true; break;
                case 3: this.rbFeatureAll.Checked = true; break;
                default: this.rbFeatureAll.Checked = true; break;
            }

            MyStatus = status;
            return status;
        }

        public TReportDataOutputs getResults()
        {
            var safeResults = new TReportDataOutputs();
            // These values stay whenever no control overrides them; for example, with no checked
            // items every list flag is false.
            safeResults.Flags.Fields = false;          // Defaults
            safeResults.Flags.TrueFalse = false;
            safeResults.Flags.Applications = false;
            safeResults.Flags.Models = false;
            safeResults.Flags.Labels = false;
            safeResults.Flags.DownloadFeatures = 3;
            safeResults.Flags.DownloadSpreadableAcres = 0;
            try
            {
                // Items are matched by the start of their display text, so renaming an item in the
                // designer changes which flag it sets.
                foreach (var item in checkedListBoxSelect.CheckedItems)
                {  // Only checked items in list
                    String selected = (string)item;
                    // The item "All applications" sets Applications through its "All" prefix.
                    if (selected.StartsWith("Field"))
                        safeResults.Flags.Fields = true;
                    if (selected.StartsWith("Compliance"))
                        safeResults.Flags.TrueFalse = true;
                    if (selected.StartsWith("All"))
                        safeResults.Flags.Applications = true;
                    if (selected.StartsWith("Model"))
                        safeResults.Flags.Models = true;
                    if (selected.StartsWith("Soil"))
                        safeResults.Flags.PrecisionAg = true;
                    if (selected.StartsWith("Label"))
                        safeResults.Flags.Labels = true;
                }
                // The group is disabled only while the non-field option is chosen, so spreadable
                // acres are then reported as 0, whatever button is checked.
                if (groupBoxSpreadable.Enabled)
                {
                    if (rbSpreadableNone.Checked)
                        safeResults.Flags.DownloadSpreadableAcres = 0;
                    else
                    if (rbSpreadableNonWinter.Checked)
                        safeResults.Flags.DownloadSpreadableAcres = 1;
                    else
                    if (rbSpreadableWinter.Checked)
                        safeResults.Flags.DownloadSpreadableAcres = 2;
                    else
                    if (rbSpreadableAll.Checked)
                        safeResults.Flags.DownloadSpreadableAcres = 3;
                }
                else
                    safeResults.Flags.DownloadSpreadableAcres = 0;

                // If no feature button were checked, the default of 3 would stay.
                if (rbFeatureFields.Checked)
                    safeResults.Flags.DownloadFeatures = 1;
                else
                if (rbFeatureOther.Checked)
                    safeResults.Flags.DownloadFeatures = 2;
                else
                if (rbFeatureAll.Checked)
                    safeResults.Flags.DownloadFeatures = 3;
            }
            catch (Exception ex)
            {
                // On any exception, the caller gets null rather than partial results, after the
                // message is shown at this dialog's location.
                safeResults = null;
                TopMostMessageBox.Show(Location, ex.Message, this.Text);
            }
            return safeResults;
        }

        /// <summary>
        /// Runs for both the button losing the check and the one gaining it; the result depends
        /// only on the current state, so running twice is harmless. The handlers are detached while
        /// it runs and reattached at the end, so no feature button's CheckedChanged re-enters it.
        /// </summary>
        private void FeatureDownload_CheckedChanged(object sender, EventArgs e)
        {
            rbFeatureFields.CheckedChanged -= new System.EventHandler(this.FeatureDownload_CheckedChanged);
            rbFeatureOther.CheckedChanged -= new System.EventHandler(this.FeatureDownload_CheckedChanged);
            rbFeatureAll.CheckedChanged -= new System.EventHandler(this.FeatureDownload_CheckedChanged);

            // Enabled only for Fields only or All.
            groupBoxSpreadable.Enabled = (rbFeatureFields.Checked || rbFeatureAll.Checked);
            if (!groupBoxSpreadable.Enabled)
            {
                rbSpreadableNone.Checked = true;
            }
            rbFeatureFields.CheckedChanged += new System.EventHandler(this.FeatureDownload_CheckedChanged);
            rbFeatureOther.CheckedChanged += new System.EventHandler(this.FeatureDownload_CheckedChanged);
            rbFeatureAll.CheckedChanged += new System.EventHandler(this.FeatureDownload_CheckedChanged);
        }

        private void MapReportsData_HelpButtonClicked(object sender, System.ComponentModel.CancelEventArgs e)
        {
            string Topic = "352";
            SnapPlus.Utility.HelpTopics.SnapPlusHelp((Control)this, Topic);
        }

        /// <summary>
        /// Pressing F1 opens the same topic as the title-bar help button.
        /// </summary>
        private void MapReportsData_HelpRequested(object sender, HelpEventArgs hlpevent)
        {
            string Topic = "352";
            SnapPlus.Utility.HelpTopics.SnapPlusHelp((Control)this, Topic);
        }
    }

}

/*
 * Builds a form whose controls pick the fields, the source kinds and names, the seasons and a
 * daily-log copy for one crop year, and on OK packs these into Results. The field list follows the
 * radio buttons through FillCollection. The source list follows the Manure, Fertilizer and Lime
 * boxes through FillSources, which reads the crop year's sources of the current farm from the data
 * layer. Both lists are filled at the end of the constructor and rebuilt on each change, so ticks
 * made in a list before it is rebuilt are lost.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace SnapPlusV2.Dialogs
{
    /// <summary>
    /// Asks which planned applications of a crop year are marked actual (ImportDailyLog.
    /// SetIsActualApplication): the fields (all, or of chosen subfarms or groups), the kinds of
    /// source and their names, the seasons, and whether they are copied to the daily log.
    /// </summary>
    public class DialogSetActualApplication : Form
    {
        /// <summary>
        /// Created in the constructor with only the crop year set; the OK handler fills the other
        /// members.
        /// </summary>
        public TSetActualApplicationResults Results { get; private set; }

        private TSetActualApplicationInputs Inputs;
        private RadioButton radioButtonAllFields, radioButtonSubfarms, radioButtonGroups;
        private CheckedListBox checkedListBoxCollection, checkedListBoxSources;
        private CheckBox checkBoxManure, checkBoxFertilizer, checkBoxLime, checkBoxCopyToLog;
        private CheckBox checkBoxFall, checkBoxWinter, checkBoxSpring, checkBoxSummer, checkBoxGrazing;
        private Button buttonOK, buttonCancel;

        public DialogSetActualApplication(TSetActualApplicationInputs inputs)
        {
            Inputs = inputs;
            Results = new TSetActualApplicationResults() { CropYear = inputs.CropYear };
            // The radio buttons get a width: Mono does not size them (AutoSize kept 104 wide, each hid
            // the next one's circle and Groups hid the Manure check box).
            radioButtonAllFields = new RadioButton() { Text = "All fields", Checked = true, Location = new System.Drawing.Point(12, 10), Width = 85 };
            // Subfarms and Groups can be chosen only when the inputs hold such names; All fields
            // is checked by default.
            radioButtonSubfarms = new RadioButton() { Text = "Subfarms", Location = new System.Drawing.Point(100, 10), Width = 85, Enabled = inputs.SubfarmNames.Count > 0 };
            radioButtonGroups = new RadioButton() { Text = "Groups", Location = new System.Drawing.Point(190, 10), Width = 85, Enabled = inputs.GroupNames.Count > 0 };
            checkedListBoxCollection = new CheckedListBox() { Location = new System.Drawing.Point(12, 36), Size = new System.Drawing.Size(250, 120), CheckOnClick = true };
            // Only Manure starts checked, so the source list opens with the manure sources alone.
            checkBoxManure = new CheckBox() { Text = "Manure", Checked = true, Location = new System.Drawing.Point(280, 10), AutoSize = true };
            checkBoxFertilizer = new CheckBox() { Text = "Fertilizer", Location = new System.Drawing.Point(360, 10), AutoSize = true };
            checkBoxLime = new CheckBox() { Text = "Lime", Location = new System.Drawing.Point(450, 10), AutoSize = true };
            checkedListBoxSources = new CheckedListBox() { Location = new System.Drawing.Point(280, 36), Size = new System.Drawing.Size(250, 120), CheckOnClick = true };
            checkBoxFall = new CheckBox() { Text = "Fall", Checked = true, Location = new System.Drawing.Point(12, 166), AutoSize = true };
            checkBoxWinter = new CheckBox() { Text = "Winter", Checked = true, Location = new System.Drawing.Point(70, 166), AutoSize = true };
            checkBoxSpring = new CheckBox() { Text = "Spring", Checked = true, Location = new System.Drawing.Point(140, 166), AutoSize = true };
            checkBoxSummer = new CheckBox() { Text = "Summer", Checked = true, Location = new System.Drawing.Point(210, 166), AutoSize = true };
            checkBoxGrazing = new CheckBox() { Text = "Grazing", Checked = true, Location = new System.Drawing.Point(12, 196), AutoSize = true };
            checkBoxCopyToLog = new CheckBox() { Text = "Copy to the daily log", Checked = true, Location = new System.Drawing.Point(290, 166), AutoSize = true };
            buttonOK = new Button() { Text = "OK", Location = new System.Drawing.Point(374, 196), Width = 75 };
            buttonCancel = new Button() { Text = "Cancel", DialogResult = DialogResult.Cancel, Location = new System.Drawing.Point(455, 196), Width = 75 };
            // Switching radio buttons raises CheckedChanged on both the one leaving and the one
            // joining, so FillCollection runs twice per switch. Each run clears the list first, so
            // it ends up the same.
            foreach (RadioButton r in new[] { radioButtonAllFields, radioButtonSubfarms, radioButtonGroups }) r.CheckedChanged += (s, e) => FillCollection();
            // Toggling a kind rebuilds the whole source list, with every name ticked again.
            foreach (CheckBox c in new[] { checkBoxManure, checkBoxFertilizer, checkBoxLime }) c.CheckedChanged += (s, e) => FillSources();
            buttonOK.Click += buttonOK_Click;
            Controls.AddRange(new Control[] { radioButtonAllFields, radioButtonSubfarms, radioButtonGroups, checkedListBoxCollection, checkBoxManure, checkBoxFertilizer,
                checkBoxLime, checkedListBoxSources, checkBoxFall, checkBoxWinter, checkBoxSpring, checkBoxSummer, checkBoxGrazing, checkBoxCopyToLog, buttonOK, buttonCancel });
            AcceptButton = buttonOK;
            CancelButton = buttonCancel;
            ClientSize = new System.Drawing.Size(544, 230);
            Text = "Mark " + inputs.CropYear.ToString() + " planned applications actual";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MinimizeBox = false;
            MaximizeBox = false;
            // The lists are filled only now, after Inputs and every control are set, because both
            // fill methods read them.
            FillCollection();
            FillSources();
        }

        private void FillCollection()
        {
            checkedListBoxCollection.Items.Clear();
            // All fields gets an empty list: no collection names apply then, and the list is
            // disabled below.
            List<string> names = radioButtonSubfarms.Checked ? Inputs.SubfarmNames : radioButtonGroups.Checked ? Inputs.GroupNames : new List<string>();
            // Every name is added ticked, so choosing Subfarms selects all subfarms until some are
            // unticked.
            foreach (string name in names) checkedListBoxCollection.Items.Add(name, true);
            // Mono paints the last item added unticked though it is checked (and processed): the
            // whole list is repainted, here and in FillSources.
            checkedListBoxCollection.Invalidate();
            checkedListBoxCollection.Enabled = !radioButtonAllFields.Checked;
        }

        /// <summary>The source names of the crop year of the checked kinds, all checked.</summary>
        private void FillSources()
        {
            checkedListBoxSources.Items.Clear();
            Guid farmID = SnapPlus.GetData.Data.getCurrentFarmID();
            List<string> names = new List<string>();
            if (checkBoxManure.Checked) names.AddRange(SnapPlus.GetData.Data.getNutrientSources(farmID, Inputs.CropYear).Select(s => s.nutrientName));
            if (checkBoxFertilizer.Checked) names.AddRange(SnapPlus.GetData.Data.getFertilizerSources(farmID, Inputs.CropYear).Select(s => s.fertilizerName));
            if (checkBoxLime.Checked) names.AddRange(SnapPlus.GetData.Data.getLimeSources(farmID, Inputs.CropYear).Select(s => s.limeName));
            // A name used by more than one kind shows once; e.g. a manure and a fertilizer with
            // the same name give one entry. Names are sorted with the default string comparison.
            foreach (string name in names.Distinct().OrderBy(n => n)) checkedListBoxSources.Items.Add(name, true);
            checkedListBoxSources.Invalidate();
        }

        private void buttonOK_Click(object sender, EventArgs e)
        {
            // Only one radio button can be checked, and All fields is the fallback.
            Results.CollectionType = radioButtonSubfarms.Checked ? SetCollection.Subfarm : radioButtonGroups.Checked ? SetCollection.Group : SetCollection.AllFields;
            Results.CollectionNames = checkedListBoxCollection.CheckedItems.Cast<string>().ToList();
            // Kinds combine as flags: Manure and Lime checked give Manure | Lime, and none checked
            // gives None.
            Results.SourceType = (checkBoxManure.Checked ? SetSource.Manure : SetSource.None) | (checkBoxFertilizer.Checked ? SetSource.Fertilizer : SetSource.None) | (checkBoxLime.Checked ? SetSource.Lime : SetSource.None);
            Results.SourceNames = checkedListBoxSources.CheckedItems.Cast<string>().ToList();
            Results.Seasons = (checkBoxFall.Checked ? SetSeasons.Fall : SetSeasons.None) | (checkBoxWinter.Checked ? SetSeasons.Winter : SetSeasons.None)
                | (checkBoxSpring.Checked ? SetSeasons.Spring : SetSeasons.None) | (checkBoxSummer.Checked ? SetSeasons.Summer : SetSeasons.None)
                | (checkBoxGrazing.Checked ? SetSeasons.Grazing : SetSeasons.None);
            Results.CopyToDailyLog = checkBoxCopyToLog.Checked;
            // Unchecking all three kinds empties the source list, so that case is caught here too.
            // Results is already filled when the message shows; the dialog stays open, and the
            // next OK overwrites every member.
            if (Results.SourceNames.Count == 0 || Results.Seasons == SetSeasons.None)
            {
                MessageBox.Show(this, "Select at least one source and one season.", Text);
                return;
            }
            // buttonOK carries no DialogResult of its own, so only a passing check closes the
            // dialog.
            DialogResult = DialogResult.OK;
        }
    }
}

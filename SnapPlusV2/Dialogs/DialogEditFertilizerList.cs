/*
 * Shows the shared fertilizer list filtered by dry or liquid, and lets the user add, rename, edit,
 * save and delete custom entries. Load fills theUpDownControls, then Init loads the farm's own
 * sources and builds the list, then Bind ties the nutrient boxes to CurrentFertilizer. Picking a
 * list entry copies a standard, shared or farm fertilizer into CurrentFertilizer, and
 * SetControlValues pushes it into the controls. Edits flow back through UpdateCurrentValues, which
 * marks the object dirty. SaveChanged is the gate before any navigation, add or close: it prompts,
 * writes through SaveToShared and reports through handleSave. DisableControlChangedEvents and the
 * paired -=/+= handler swaps keep the code's own control updates from counting as user edits.
 */
namespace SnapPlusV2.Dialogs
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.Linq;
    using System.Windows.Forms;
    using SnapPlus.Utility;
    using SnapPlusV2.Properties;

    /// <summary>
    /// This form displays and allows editing of the SHARED fertilizer source formulations.
    /// These are stored in the SHARED (local) database.
    /// </summary>
    public partial class DialogEditFertilizerList : Form
    {
        #region "Events"

        public DialogEditFertilizerList()
        {
            // InitializeComponent has to run first, because InitNumericUpDown reaches into the
            // child controls of the up-down boxes it creates.
            this.InitializeComponent();
            // Replaced with an empty list here; getFarmFertilizers fills it when Init runs.
            this.farmSources = new List<SnapPlus.SharedDAL.FertilizerSources>();
            this.InitNumericUpDown();
        }

        #endregion "Events"

        #region "Properties"

        /// <summary>
        /// Set in Init from the current farm and passed with CropYear to getFertilizerSources,
        /// which finds this farm's own sources.
        /// </summary>
        private Guid FarmID { get; set; }

        /// <summary>Gets or sets the current cropyear.</summary>
        private int CropYear { get; set; }

        /// <summary>Gets or sets a value indicating whether gets set to true while setting. Ignores event processing quickly.</summary>
        private bool DisableControlChangedEvents { get; set; }

        /// <summary>Gets or sets the current fertilizer.</summary>
        private SnapPlus.SharedDAL.FertilizerSources CurrentFertilizer { get; set; }

        /// <summary>Gets or sets a value indicating whether the current fertilizer was newly added.</summary>
        private bool IsNewFertilizer { get; set; }

        #endregion "Properties"

        #region "Membervariables"

        /// <summary>Farm values for this farm fertilizer sources.</summary>
        private List<SnapPlus.SharedDAL.FertilizerSources> farmSources = new List<SnapPlus.SharedDAL.FertilizerSources>();

        /// <summary>
        /// Filled in the Load handler with all ten number boxes and passed as a group to
        /// SetNumericUpDownFormat in SetControlValues. InitNumericUpDown builds its own local list
        /// of the same name and does not touch this field.
        /// </summary>
        private List<NumericUpDown> theUpDownControls = new List<NumericUpDown>();

        /// <summary>
        /// Result of SaveToShared. handleSave turns each failure value into message text, and only
        /// success makes it return true; srcNull adds no reason after the "NOT saved" prefix.
        /// </summary>
        private enum SaveStatus : int
        {
            success = 1,
            srcNull = 0,
            exception = -1,
            name = -2,
            zeroes = -3,
        }

        #endregion "Membervariables"

        /// <summary>
        /// Called externally once per opening
        /// </summary>
        public void Init()
        {
            // A Guid.Empty ID acts as "nothing selected". SaveChanged then skips its prompt, and
            // SetControlValues blanks the name box.
            this.CurrentFertilizer = new SnapPlus.SharedDAL.FertilizerSources();
            this.CurrentFertilizer.ID = Guid.Empty;
            this.FarmID = SnapPlus.GetData.Data.getCurrentFarmID();
            this.CropYear = SnapPlus.GetData.Data.getCurrentCropYear();

            // A crop year below 1981 is replaced with the one from DateTimeUtil.getCropYear; a
            // stored 0, for example, becomes that year.
            if (this.CropYear < 1981)
            {
                int cropYear = SnapPlus.Utility.DateTimeUtil.getCropYear();
                this.CropYear = cropYear;
            }

            // Both flags start cleared for each opening, so a dialog that is reused does not carry
            // over suppression or a pending new entry.
            this.DisableControlChangedEvents = false;
            this.IsNewFertilizer = false;
            // Farm fertilizers must be loaded before the list is built, because
            // GetFertilizerSources places entries from farmSources under their own header at the
            // top.
            this.getFarmFertilizers();
            this.listBoxFertilizer.Items.Clear();
            this.GetFertilizerSources();
            // Overrides the designer caption at run time.
            this.checkBoxNitrification.Text = "NO₃ Inh.";
            // Save and Cancel stay off until a handler records an edit and enables them; rename
            // stays off until a non-standard entry is selected.
            this.buttonCancel.Enabled = false;
            this.buttonSave.Enabled = false;
            this.buttonEditName.Enabled = false;
        }

        private void InitNumericUpDown()
        {
            // Local list used only for this one-time setup, separate from the theUpDownControls
            // field.
            List<NumericUpDown> theUpDownControls = new List<NumericUpDown>();
            theUpDownControls.Add(this.numericUpDownDensity);
            theUpDownControls.Add(this.numericUpDownB);
            theUpDownControls.Add(this.numericUpDownCa);
            theUpDownControls.Add(this.numericUpDownK2O);
            theUpDownControls.Add(this.numericUpDownMg);
            theUpDownControls.Add(this.numericUpDownMn);
            theUpDownControls.Add(this.numericUpDownN);
            theUpDownControls.Add(this.numericUpDownP2O5);
            theUpDownControls.Add(this.numericUpDownS);
            theUpDownControls.Add(this.numericUpDownZn);

            // The panel colour is switched to white for the loop and put back afterwards.
            System.Drawing.Color origBackColor = this.panelFormulation.BackColor;
            this.panelFormulation.BackColor = Color.White;

            // Hide the up-dn arrows and fix the float digits
            foreach (NumericUpDown numericUpDownX in theUpDownControls)
            {
                // In a WinForms NumericUpDown, child 0 holds the arrow buttons and child 1 the
                // edit text box, so hiding child 0 leaves a plain numeric field.
                numericUpDownX.Controls[0].Visible = false;
                // Secondary nutrients get four characters, enough for a value such as "12.5".
                // Density is left out of both limits.
                if (numericUpDownX != this.numericUpDownDensity && numericUpDownX != this.numericUpDownN
                    && numericUpDownX != this.numericUpDownK2O && numericUpDownX != this.numericUpDownP2O5)
                {
                    ((TextBox)numericUpDownX.Controls[1]).MaxLength = 4;
                }

                // N, P2O5 and K2O take at most two characters, such as "46", which matches the
                // whole-number boxes set up in the designer.
                if (numericUpDownX == this.numericUpDownN || numericUpDownX == this.numericUpDownK2O
                    || numericUpDownX == this.numericUpDownP2O5)
                {
                    ((TextBox)numericUpDownX.Controls[1]).MaxLength = 2;
                }
            }

            this.panelFormulation.BackColor = origBackColor;
        }

        /// <summary>
        /// Bind the data
        /// </summary>
        private void Bind()
        {
            // The text box's binding count stands in for all ten bindings. A second binding to the
            // same property would throw, so the old ones are removed before rebinding.
            if (this.textBoxName.DataBindings.Count > 0)
            {
                this.textBoxName.DataBindings.Clear();

                this.numericUpDownN.DataBindings.Clear();
                this.numericUpDownP2O5.DataBindings.Clear();
                this.numericUpDownK2O.DataBindings.Clear();
                this.numericUpDownS.DataBindings.Clear();
                this.numericUpDownCa.DataBindings.Clear();
                this.numericUpDownMg.DataBindings.Clear();
                this.numericUpDownB.DataBindings.Clear();
                this.numericUpDownMn.DataBindings.Clear();
                this.numericUpDownZn.DataBindings.Clear();
            }

            // The bindings stay on the object held in CurrentFertilizer at this moment. Helpers
            // that copy into it in place, such as CopyTo and getFertilizerSourceCopy(name,
            // target), keep the bound object current.
            this.textBoxName.DataBindings.Add("Text", this.CurrentFertilizer, "Name");
            // With OnValidation, a nutrient box writes back to CurrentFertilizer only when it
            // validates, for example on leaving the box. Density has no binding;
            // UpdateCurrentValues reads it directly.
            this.numericUpDownN.DataBindings.Add("Value", this.CurrentFertilizer, "N", true, System.Windows.Forms.DataSourceUpdateMode.OnValidation);
            this.numericUpDownP2O5.DataBindings.Add("Value", this.CurrentFertilizer, "P2O5", true, System.Windows.Forms.DataSourceUpdateMode.OnValidation);
            this.numericUpDownK2O.DataBindings.Add("Value", this.CurrentFertilizer, "K2O", true, System.Windows.Forms.DataSourceUpdateMode.OnValidation);
            this.numericUpDownS.DataBindings.Add("Value", this.CurrentFertilizer, "S", true, System.Windows.Forms.DataSourceUpdateMode.OnValidation);
            this.numericUpDownCa.DataBindings.Add("Value", this.CurrentFertilizer, "Ca", true, System.Windows.Forms.DataSourceUpdateMode.OnValidation);
            this.numericUpDownMg.DataBindings.Add("Value", this.CurrentFertilizer, "Mg", true, System.Windows.Forms.DataSourceUpdateMode.OnValidation);
            this.numericUpDownB.DataBindings.Add("Value", this.CurrentFertilizer, "B", true, System.Windows.Forms.DataSourceUpdateMode.OnValidation);
            this.numericUpDownMn.DataBindings.Add("Value", this.CurrentFertilizer, "Mn", true, System.Windows.Forms.DataSourceUpdateMode.OnValidation);
            this.numericUpDownZn.DataBindings.Add("Value", this.CurrentFertilizer, "Zn", true, System.Windows.Forms.DataSourceUpdateMode.OnValidation);
        }

        private void DialogEditFertilizerList_Load(object sender, EventArgs e)
        {
            // Cleared first so that a second Load does not add the ten boxes twice.
            this.theUpDownControls.Clear();
            this.theUpDownControls.Add(this.numericUpDownB);
            this.theUpDownControls.Add(this.numericUpDownCa);
            this.theUpDownControls.Add(this.numericUpDownDensity);
            this.theUpDownControls.Add(this.numericUpDownK2O);
            this.theUpDownControls.Add(this.numericUpDownMg);
            this.theUpDownControls.Add(this.numericUpDownMn);
            this.theUpDownControls.Add(this.numericUpDownN);
            this.theUpDownControls.Add(this.numericUpDownP2O5);
            this.theUpDownControls.Add(this.numericUpDownS);
            this.theUpDownControls.Add(this.numericUpDownZn);
            // Init runs before Bind, so the bindings attach to the CurrentFertilizer that Init
            // created and the list selection has already filled.
            this.Init();
            this.Bind();
        }

        //// SECTION: Help support. ***********************************

        private void DialogEditFertilizerList_HelpButtonClicked(object sender, CancelEventArgs e)
        {
            // The keyword is passed unchanged to HelpTopics.SnapPlusHelp.
            string helpKeyword = "533"; // Shared fertilizer list
            HelpTopics.SnapPlusHelp(this, helpKeyword);
        }

        /// <summary>
        /// Show the on-line help for this form.
        /// </summary>
        /// <param name="sender">Not used</param>
        /// <param name="hlpevent">Not used</param>
        private void DialogEditFertilizerList_HelpRequested(object sender, HelpEventArgs hlpevent)
        {
            // F1 raises HelpRequested and opens the same topic as the title-bar button.
            string helpKeyword = "533"; // Shared fertilizer list
            HelpTopics.SnapPlusHelp(this, helpKeyword);
        }

        private void DialogEditFertilizerList_FormClosing(object sender, FormClosingEventArgs e)
        {
            // SaveChanged returns false only when the user chose to save and the save failed.
            // Cancelling the close leaves the entry on screen to be corrected; answering No
            // discards it and lets the form close.
            if (!this.SaveChanged())
            {
                e.Cancel = true;
            }
        }

        //// SECTION: Dialog events. ***********************************

        /// <summary>
        /// Stretch the value to look reasonable
        /// </summary>
        /// <param name="sender">the numericupdown for this event</param>
        /// <param name="e">not used</param>
        private void numericUpDown_ValueChanged(object sender, EventArgs e)
        {
            // Set while SetControlValues loads a fertilizer, so loading does not mark the entry
            // dirty or enable Save.
            if (this.DisableControlChangedEvents)
            {
                return;
            }

            NumericUpDown updown = (NumericUpDown)sender;

            // Number box may be incomplete
            if (string.IsNullOrWhiteSpace(updown.Value.ToString()))
            {
                return;
            }

            // The display is switched per value: 12.0 shows as "12" with zero places, and 12.5
            // keeps one place.
            double dd = (double)updown.Value;
            if (dd == Math.Round(dd))
            {
                updown.DecimalPlaces = 0;
            }
            else
            {
                updown.DecimalPlaces = 1;
            }

            // Any real edit enables Save and Cancel and copies every control into
            // CurrentFertilizer, which marks it dirty.
            this.buttonCancel.Enabled = true;
            this.buttonSave.Enabled = true;
            this.UpdateCurrentValues();
        }

        /// <summary>
        /// Handle mouse event so only set when clicked
        /// </summary>
        /// <param name="sender">the radio button sending the event</param>
        /// <param name="e">not used</param>
        private void radioButtonSelLiquid_MouseClick(object sender, EventArgs e)
        {
            RadioButton selected = (RadioButton)sender;
            RadioButton theOther = this.radioButtonSelDry;
            // When leaving the dry list, slow release is cleared and disabled with its handler
            // detached, so the change does not count as an edit. This runs before the save check
            // below.
            if (theOther.Checked)
            {
                this.checkBoxSlowRelease.CheckedChanged -= this.CheckBoxNI_SR_CheckChanged;
                this.checkBoxSlowRelease.Checked = false;
                this.checkBoxSlowRelease.Enabled = false;
                this.checkBoxSlowRelease.CheckedChanged += this.CheckBoxNI_SR_CheckChanged;
            }

            // AutoCheck is off on both list-type buttons, so nothing flips unless this code sets
            // it (Mono flips the clicked one before this handler: undone here). The switch happens
            // only when SaveChanged returns true, and it returns false only when a save was tried and failed.
            if (Type.GetType("Mono.Runtime") != null) selected.Checked = !selected.Checked;
            // Clicking the type already shown does nothing, because it is already checked.
            if (!selected.Checked)
            {
                // On success both buttons are set by hand, since AutoCheck is off, and the list is
                // rebuilt for the new type. That rebuild selects the header line at index 0.
                if (this.SaveChanged())
                {
                    selected.Checked = true;
                    this.radioButtonSelDry.Checked = false;
                    this.GetFertilizerSources();
                }
            }
        }

        /// <summary>
        /// Handle mouse event so only set when clicked
        /// </summary>
        /// <param name="sender">the radio button sending the event</param>
        /// <param name="e">not used</param>
        private void radioButtonSelDry_MouseClick(object sender, EventArgs e)
        {
            // Same flow as the liquid handler, without the slow-release step. The selection
            // handler sets slow release when an entry is loaded.
            RadioButton selected = (RadioButton)sender;
            RadioButton theOther = this.radioButtonSelLiquid;

            if (Type.GetType("Mono.Runtime") != null) selected.Checked = !selected.Checked;
            if (!selected.Checked)
            {
                if (this.SaveChanged())
                {
                    selected.Checked = true;
                    this.radioButtonSelLiquid.Checked = false;
                    this.GetFertilizerSources();
                }
            }
        }

        /// <summary>
        /// Handle either dry/liquid button change
        /// </summary>
        /// <param name="sender">The control sending the method</param>
        /// <param name="e">Arguements included with the event</param>
        private void radioButtonDry_CheckedChanged(object sender, EventArgs e)
        {
            // Both edit-panel type buttons use this handler, so one click runs it twice, once for
            // the button losing its check and once for the button gaining it. It is skipped while
            // SetControlValues loads values.
            if (this.DisableControlChangedEvents)
            {
                return;
            }

            RadioButton rdo = sender as RadioButton;
            if (rdo.Checked)
            {
                // Slow release is cleared without raising its handler. The dry branch below turns
                // it back on, so the end result is enabled for dry and disabled for liquid.
                this.checkBoxSlowRelease.CheckedChanged -= this.CheckBoxNI_SR_CheckChanged;
                this.checkBoxSlowRelease.Checked = false;
                this.checkBoxSlowRelease.Enabled = false;
                this.checkBoxSlowRelease.CheckedChanged += this.CheckBoxNI_SR_CheckChanged;
            }

            this.buttonCancel.Enabled = true;
            this.buttonSave.Enabled = true;
            // Bounds are widened before any new Value is set, so the assignment inside
            // ResetMinMaxDensity cannot fall outside the old range and throw.
            this.numericUpDownDensity.Minimum = decimal.MinValue;
            this.numericUpDownDensity.Maximum = decimal.MaxValue;

            if (this.radioButtonDry.Checked)
            {
                // Dry pins density to exactly 1, with a range of 1 to 1.
                this.ResetMinMaxDensity(1);
                this.checkBoxSlowRelease.Enabled = true;
            }
            else
            {
                // Switching to liquid always starts density at 11, inside the 5 to 13 range that
                // ResetMinMaxDensity then applies.
                this.ResetMinMaxDensity(11);
                this.checkBoxSlowRelease.Checked = false;
                this.checkBoxSlowRelease.Enabled = false;
            }

            // not kosher to just change it here.
            this.numericUpDownDensity.Enabled = this.radioButtonLiquid.Checked;

            // don't let the system decide, set it manually.
            double dd = (double)this.numericUpDownDensity.Value;
            // Same rule as numericUpDown_ValueChanged: 11 shows as "11", and 10.5 keeps one
            // decimal place.
            if (dd == Math.Round(dd))
            {
                this.numericUpDownDensity.DecimalPlaces = 0;
            }
            else
            {
                this.numericUpDownDensity.DecimalPlaces = 1;
            }

            // The type change is pushed into CurrentFertilizer and marks it dirty.
            this.UpdateCurrentValues();
        }

        /// <summary>
        /// Changed selected fertilizer name
        /// </summary>
        /// <param name="sender">Not used</param>
        /// <param name="e">Not used</param>
        private void listBoxFertilizer_SelectedValueChanged(object sender, EventArgs e)
        {
            // This runs before the new entry is loaded, so it tests the edit panel's type and the
            // fertilizer shown until now. Slow release is enabled only when both say dry.
            if (!this.radioButtonDry.Checked || !this.CurrentFertilizer.IsSolid)
            {
                this.checkBoxSlowRelease.CheckedChanged -= this.CheckBoxNI_SR_CheckChanged;
                this.checkBoxSlowRelease.Checked = false;
                this.checkBoxSlowRelease.Enabled = false;
                this.checkBoxSlowRelease.CheckedChanged += this.CheckBoxNI_SR_CheckChanged;
            }
            else if (this.radioButtonDry.Checked || this.CurrentFertilizer.IsSolid)
            {
                this.checkBoxSlowRelease.Enabled = true;
            }

            // If the current fertilizer has changed, prompt to save.
            // Only prompt once...
            // Do this first, prior to any repositioning the listbox, which calls this method
            if (!this.SaveChanged())
            {
                // A failed save has already put the old item back in the list with this handler
                // detached. Leaving here keeps that entry and its edits.
                return;
            }

            // Everything is locked until the kind of the new entry is known; the code further down
            // enables what applies.
            this.buttonDelete.Enabled = false;

            // Stop from trying to save.
            this.buttonCancel.Enabled = false;
            this.buttonSave.Enabled = false;
            this.buttonEditName.Enabled = false;
            this.panelFormulation.Enabled = false;
            bool isStandardFertilizer = false;
            bool isStandardSource = false;

            bool isFarmFert = false;
            ListBox listBox = sender as ListBox;
            int ii = listBox.SelectedIndex;

            // Nothing selected leaves all three flags false and skips every lookup. A header line
            // also leaves them false when none of the lookups finds its text.
            if (listBox != null && ii >= 0 && ii < listBox.Items.Count)
            {
                string name = listBox.Items[ii] as string;

                isStandardFertilizer = SnapPlus.GetShared.Data.isStandardFertilizer(name);

                // The lookup table is checked first. A hit is copied field by field because its
                // type differs (Density becomes LiquidDensity), and the nitrification and
                // slow-release flags are forced false.
                SnapPlus.LookupDAL.MiscData_SnapFertilizer standardFertilizer = SnapPlus.GetLookup.Data.getMiscData_Fertilizer(name);
                if (!standardFertilizer.ID.Equals(Guid.Empty))
                {
                    isStandardFertilizer = true;

                    // Copy into the generic format
                    this.CurrentFertilizer.ID = standardFertilizer.ID;
                    this.CurrentFertilizer.B = standardFertilizer.B;
                    this.CurrentFertilizer.Ca = standardFertilizer.Ca;
                    this.CurrentFertilizer.IsSolid = standardFertilizer.IsSolid;
                    this.CurrentFertilizer.K2O = standardFertilizer.K2O;
                    this.CurrentFertilizer.LiquidDensity = standardFertilizer.Density;
                    this.CurrentFertilizer.Mg = standardFertilizer.Mg;
                    this.CurrentFertilizer.Mn = standardFertilizer.Mn;
                    this.CurrentFertilizer.N = standardFertilizer.N;
                    this.CurrentFertilizer.Name = standardFertilizer.Name;
                    this.CurrentFertilizer.Nitrification = false;
                    this.CurrentFertilizer.P2O5 = standardFertilizer.P2O5;
                    this.CurrentFertilizer.S = standardFertilizer.S;
                    this.CurrentFertilizer.SlowRelease = false;
                    this.CurrentFertilizer.Zn = standardFertilizer.Zn;
                    isStandardSource = true;
                }
                else
                {
                    // Otherwise the shared store is searched by name and copied into
                    // CurrentFertilizer in place. The result says whether the name was found.
                    isStandardSource = SnapPlus.GetShared.Data.getFertilizerSourceCopy(name, this.CurrentFertilizer);
                }

                if (!isStandardSource)
                {
                    // Last comes the farm's own list, matched by name ignoring case. Such entries
                    // exist only in memory until saved to the shared store.
                    SnapPlus.SharedDAL.FertilizerSources fertilizerSource = this.farmSources.Find(f => f.Name.Equals(name, System.StringComparison.OrdinalIgnoreCase));
                    if (fertilizerSource != null)
                    {
                        Classes.CopyTo(fertilizerSource, this.CurrentFertilizer);
                        isStandardSource = true;
                        isFarmFert = true;
                    }
                }
            }

            // The note under the header tells the user which of the three kinds is showing.
            if (isStandardFertilizer)
            {
                this.labelEditing.Text = "NOTE: This is a standard fertilizer and may not be edited. You may make a copy with a different name.";
            }
            else if (isFarmFert)
            {
                this.labelEditing.Text = "NOTE: This fertilizer has not been shared yet. Click on the Save button to share this fertilizer.";
            }
            else
            {
                this.labelEditing.Text = "NOTE: Editing your shared fertilizers will not change the analysis for your farm fertilizer sources.";
            }

            // SetControlValues suppresses change events, so loading the entry does not look like
            // an edit.
            this.SetControlValues();

            // Editing is allowed only for a real entry (non-empty ID) that is not standard. Save,
            // Delete and Rename follow the same rule.
            this.panelFormulation.Enabled = !this.CurrentFertilizer.ID.Equals(Guid.Empty) && !isStandardFertilizer;
            this.panelSave.Enabled = this.panelFormulation.Enabled;
            this.buttonDelete.Enabled = this.panelFormulation.Enabled;
            this.buttonEditName.Enabled = this.panelFormulation.Enabled;
            // This must come after SetControlValues, which clears IsDirty. A farm entry is marked
            // dirty with Save enabled, so Save Edit can copy it into the shared store.
            if (isFarmFert)
            {
                // Must be editable if this is a farm fertilizer so you can
                // save it.  If it's a standard fertilizer another check will disable the panel.
                this.panelSave.Enabled = true;
                this.buttonSave.Enabled = true;
                this.CurrentFertilizer.IsDirty = true;
            }
            else
            {
                this.CurrentFertilizer.IsDirty = false;
            }

            // Whether to be able to change the density value
            this.numericUpDownDensity.Enabled = !this.CurrentFertilizer.IsSolid && !isStandardFertilizer;
            // Dry pins density to 1. For liquids the stored density is used, and the 5 to 13
            // bounds then clamp it, so a stored 3 shows as 5.
            if (this.radioButtonDry.Checked)
            {
                this.ResetMinMaxDensity(1);
            }
            else
            {
                this.ResetMinMaxDensity((decimal)this.CurrentFertilizer.LiquidDensity);
            }
        }

        /// <summary>Event arises if any check has changed</summary>
        private void CheckBoxNI_SR_CheckChanged(object sender, EventArgs e)
        {
            // Set state of check boxes.
            CheckBox chk = sender as CheckBox;

            // Get the twin to this.
            CheckBox twin = this.checkBoxSlowRelease;
            // Nitrification and slow release are treated as twins: whichever box was clicked, the
            // other one is the twin.
            if (chk.Equals(this.checkBoxSlowRelease))
            {
                twin = this.checkBoxNitrification;
            }

            // We UI also allows them both to be false.
            if (chk.Checked && twin.Checked)
            {
                // if you select an 'checked' checkbox, turn the other one off silently.
                // if the user has selected an unchecked checkbox, message them that they can't have both.
                MessageBox.Show(this, "You may not select Nitrification inhibitor AND Slow release.");
            }
            else if (chk.Checked)
            {
                // checking a fertilizer type (some are both)
                // Show the note
                SnapPlus.DejaDAL.FertilizerSources fs = new SnapPlus.DejaDAL.FertilizerSources();
                fs.IsSolid = this.CurrentFertilizer.IsSolid;
                fs.fertilizerName = this.CurrentFertilizer.Name;
                fs.N = this.CurrentFertilizer.N;
                fs.P2O5 = this.CurrentFertilizer.P2O5;
                fs.K2O = this.CurrentFertilizer.K2O;
                fs.S = this.CurrentFertilizer.S;
                fs.Nitrification = this.CurrentFertilizer.Nitrification;
                fs.SlowRelease = this.CurrentFertilizer.SlowRelease;
                // The second argument tells getPMessage whether the nitrification box was the one
                // clicked.
                string msg = SnapPlus.GetData.Data.getPMessage(fs, chk.Equals(this.checkBoxNitrification), true);
                string msgName = "Fertilizer - Nitrification Inhibitors";
                if (chk.Equals(this.checkBoxSlowRelease))
                {
                    msgName = "Fertilizer - Slow Release";
                }

                DialogResult dresult = MessageBox.Show(this, msg, msgName, MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk);
                // Yes opens the reference document from SnapPlus.Utility.References in a non-modal
                // browser dialog when the file exists. Otherwise the path is shown in a message.
                if (dresult == DialogResult.Yes)
                {
                    string urlFile = SnapPlus.Utility.References.NDSU_sf1581;
                    string title = "NDSU - Nitrogen Extenders and Additives.";
                    if (Files.FileExists(urlFile))
                    {
                        DialogBrowser dlgBrowser = new DialogBrowser();
                        dlgBrowser.StartPosition = FormStartPosition.CenterParent;
                        dlgBrowser.Init(title, urlFile);
                        dlgBrowser.Show(this);
                    }
                    else
                    {
                        MessageBox.Show(this, "URL not found: " + title + "\r\n\r\n" + urlFile);
                    }
                }
            }

            if (chk.Checked)
            {
                // The twin is cleared with its handler detached, so this method does not run again
                // for it.
                twin.CheckedChanged -= this.CheckBoxNI_SR_CheckChanged;
                twin.Checked = false;
                twin.CheckedChanged += this.CheckBoxNI_SR_CheckChanged;
            }

            this.buttonCancel.Enabled = true;
            this.buttonSave.Enabled = true;
            // Any checkbox change is recorded as an edit to CurrentFertilizer.
            this.UpdateCurrentValues();
        }

        /// <summary>
        /// add a custom fertilizer to the local database.
        /// </summary>
        /// <param name="sender">The control sending this methond</param>
        /// <param name="e">arguments included with this event.</param>
        private void buttonAdd_Click(object sender, EventArgs e)
        {
            // A pending edit is committed or discarded first. If that save fails, the add is
            // abandoned.
            if (!this.SaveChanged())
            {
                return;
            }

            // Use an existing fertilizer as a basis for the new custom fertilizer
            SnapPlus.SharedDAL.FertilizerSources newSource = new SnapPlus.SharedDAL.FertilizerSources();

            // Get a name for the new source
            if (!this.CurrentFertilizer.ID.Equals(Guid.Empty))
            {
                int ii = this.IndexOfFertilizer(this.CurrentFertilizer.Name);

                if (ii >= 0)
                {
                    Classes.CopyTo(this.CurrentFertilizer, newSource);
                }
            }

            newSource.Name = string.Empty;

            // Name the new fertilizer
            DialogInputBox inputBox = new DialogInputBox("Fertilizer Name", newSource.Name);
            if (inputBox.ShowDialog(this) == DialogResult.OK)
            {
                string name = inputBox.TheText.Trim();
                if (string.IsNullOrWhiteSpace(name))
                {
                    MessageBox.Show(this, "'The fertilizer name may not be blank.  Enter a different name.");
                    return;
                }

                // FertilizerExists searches the shared store only, so a farm-only name can be
                // reused here.
                bool fertExists = this.FertilizerExists(name);
                if (fertExists)
                {
                    MessageBox.Show(this, "'" + name + "' already exists.  Enter a different name.");
                    return;
                }


                // Handlers are detached so the list rebuild and the selections below do not prompt
                // to save or count as edits. They are re-attached at the end.
                this.RefreshFertilizerEventState(false);
                newSource.ID = Guid.NewGuid();
                newSource.Name = name;
                newSource.IsDirty = false;
                // The new entry's type follows the list filter, not the base fertilizer. The
                // nutrients come from CurrentFertilizer either way.
                newSource.IsSolid = this.radioButtonSelDry.Checked;
                newSource.N = CurrentFertilizer.N;
                newSource.P2O5 = CurrentFertilizer.P2O5;
                newSource.K2O = CurrentFertilizer.K2O;
                newSource.S = CurrentFertilizer.S;
                newSource.Mg = CurrentFertilizer.Mg;
                newSource.Ca = CurrentFertilizer.Ca;
                newSource.B = CurrentFertilizer.B;
                newSource.Mn = CurrentFertilizer.Mn;
                newSource.Zn = CurrentFertilizer.Zn;
                newSource.LiquidDensity = this.CurrentFertilizer.LiquidDensity;
                // Density is clamped by type: dry becomes 1, and a liquid at 3 becomes 5 or at 15
                // becomes 13.
                this.checkLiquidDensity(ref newSource);
                newSource.Nitrification = this.CurrentFertilizer.Nitrification;
                newSource.SlowRelease = this.CurrentFertilizer.SlowRelease;

                // When the name parses to three or more numbers, they replace the copied analysis.
                // A result of [10, 20, 30, 5] gives N=10, P2O5=20, K2O=30, S=5, and every other
                // nutrient is set to 0.
                List<double> ddd = SnapPlus.Utility.Parsers.Data.getFormulation(name);
                if (ddd.Count >= 3)
                {
                    newSource.S = 0;
                    newSource.Mg = 0;
                    newSource.Ca = 0;
                    newSource.B = 0;
                    newSource.Mn = 0;
                    newSource.Zn = 0;
                    newSource.N = ddd[0];
                    newSource.P2O5 = ddd[1];
                    newSource.K2O = ddd[2];
                    if (ddd.Count > 3)
                    {
                        newSource.S = ddd[3];
                    }
                }

                // The entry is added and saved before the rebuild, so GetFertilizerSources lists
                // it.
                SnapPlus.GetShared.Data.AddToList(newSource);
                SnapPlus.SharedDataAccess.Data.Save();

                newSource.IsDirty = false;
                this.GetFertilizerSources();

                // The index is looked up in the rebuilt list, and the stored object is read back
                // from the shared store by name.
                int jj = this.listBoxFertilizer.Items.IndexOf(name);
                SnapPlus.SharedDAL.FertilizerSources src = SnapPlus.GetShared.Data.getFertilizerSource(name);
                if (src != null)
                {
                    newSource = src;
                }

                newSource.IsDirty = false;
                this.CurrentFertilizer.IsDirty = false;
                if (jj >= 0 && newSource != null && !newSource.ID.Equals(Guid.Empty))
                {
                    // The stored entry is copied into CurrentFertilizer in place, so the bindings
                    // from Bind keep working, and then it is shown and selected.
                    bool isCopied = SnapPlus.GetShared.Data.getFertilizerSourceCopy(newSource.Name, this.CurrentFertilizer);
                    this.SetControlValues();
                    this.listBoxFertilizer.SelectedItem = this.listBoxFertilizer.Items[jj];
                }

                this.panelSave.Enabled = true;
                this.panelFormulation.Enabled = true;
                this.buttonCancel.Enabled = true;
                this.buttonSave.Enabled = true;
                // Set after GetFertilizerSources, which clears it. While it is true, Cancel Edit,
                // or answering No to the save prompt, deletes this entry from the store.
                this.IsNewFertilizer = true;
                try
                {
                    // The selection and the edit panel's type are set by hand while handlers are
                    // detached. Any exception here is ignored.
                    this.listBoxFertilizer.SelectedItem = name;
                    this.textBoxName.Text = name;
                    this.radioButtonDry.Checked = this.radioButtonSelDry.Checked;
                }
                catch (Exception)
                {
                }

                SnapPlus.SharedDataAccess.Data.Save();
                // A second Save records the final state before the handlers are re-attached.
                this.RefreshFertilizerEventState(true);
            }

            inputBox.Dispose();
        }

        private void RefreshFertilizerEventState(bool state)
        {
            // Every handler is removed first, so calling with true leaves exactly one subscription
            // of each; false leaves them all off. The slow-release handler is not managed here.
            this.listBoxFertilizer.SelectedValueChanged -= this.listBoxFertilizer_SelectedValueChanged;
            this.radioButtonDry.CheckedChanged -= this.radioButtonDry_CheckedChanged;
            this.radioButtonLiquid.CheckedChanged -= this.radioButtonDry_CheckedChanged;
            this.checkBoxNitrification.CheckedChanged -= this.CheckBoxNI_SR_CheckChanged;
            if (state)
            {
                this.listBoxFertilizer.SelectedValueChanged += this.listBoxFertilizer_SelectedValueChanged;
                this.radioButtonDry.CheckedChanged += this.radioButtonDry_CheckedChanged;
                this.radioButtonLiquid.CheckedChanged += this.radioButtonDry_CheckedChanged;
                this.checkBoxNitrification.CheckedChanged += this.CheckBoxNI_SR_CheckChanged;
            }
        }

        private void buttonDelete_Click(object sender, EventArgs e)
        {
            ListBox lb = this.listBoxFertilizer;
            // The list selection decides what is deleted, not CurrentFertilizer. The confirmation
            // text, however, uses CurrentFertilizer's name.
            int ii = lb.SelectedIndex;
            if (ii < 0)
            {
                return;
            }

            string name = lb.Items[ii] as string;
            bool isStandardFertilizer = SnapPlus.GetShared.Data.isStandardFertilizer(name);
            if (isStandardFertilizer)
            {
                MessageBox.Show(this, "Standard fertilizers may not be deleted.");
                return;
            }

            DialogResult result = MessageBox.Show(this, "Delete " + this.CurrentFertilizer.Name, "Delete shared fertilizer", MessageBoxButtons.OKCancel);
            if (result == DialogResult.OK)
            {
                int jj = this.IndexOfFertilizer(name);
                SnapPlus.SharedDAL.FertilizerSources src = SnapPlus.GetShared.Data.getFertilizerSource(name);

                // Only an entry found in the shared store is deleted and saved; a farm-only entry
                // is left alone.
                if (src != null && !src.ID.Equals(Guid.Empty))
                {
                    bool isCopied = SnapPlus.GetShared.Data.getFertilizerSourceCopy(string.Empty, this.CurrentFertilizer);
                    SnapPlus.GetShared.Data.DeleteFromDatabase(src);
                    SnapPlus.GetShared.Data.SaveToDatabase(typeof(SnapPlus.SharedDAL.FertilizerSources));
                    // The entry is removed from the list by hand, and the handlers are detached so
                    // the reselection below does not run the selection handler.
                    lb.Items.RemoveAt(ii);
                    this.listBoxFertilizer.SelectedValueChanged -= this.listBoxFertilizer_SelectedValueChanged;
                    this.radioButtonDry.CheckedChanged -= this.radioButtonDry_CheckedChanged;
                    this.radioButtonLiquid.CheckedChanged -= this.radioButtonDry_CheckedChanged;
                    this.checkBoxNitrification.CheckedChanged -= this.CheckBoxNI_SR_CheckChanged;
                    // The item that moved into the deleted slot is picked, skipping a header. With
                    // [H1, A, B, H2, C], deleting B (index 2) lands on H2, so the next item, C, is
                    // chosen.
                    if (ii < lb.Items.Count)
                    {
                        name = lb.Items[ii] as string;
                        if (name.StartsWith("-------") && name.EndsWith("-------"))
                        {
                            ii++;
                            if (!(ii < lb.Items.Count))
                            {
                                ii -= 2;
                            }

                            if (!(ii < 0))
                            {
                                name = lb.Items[ii] as string;
                            }
                        }
                    }
                    else
                    {
                        // When the last item was deleted, the one above it is selected.
                        ii--;
                        lb.SelectedItem = lb.Items[ii];
                        name = lb.Items[ii] as string;
                    }

                    // The chosen neighbour is copied into CurrentFertilizer in place.
                    bool isCopied2 = SnapPlus.GetShared.Data.getFertilizerSourceCopy(name, this.CurrentFertilizer);

                    if (this.CurrentFertilizer != null)
                    {
                        // The panel is editable unless the loaded entry is standard; Delete and
                        // Rename follow the panel's state.
                        this.panelFormulation.Enabled = !SnapPlus.GetShared.Data.isStandardFertilizer(this.CurrentFertilizer.Name);
                        try
                        {
                            // This selection runs with handlers detached, and any exception is
                            // logged as a warning instead of being shown.
                            this.listBoxFertilizer.SelectedItem = this.CurrentFertilizer.Name;
                        }
                        catch (Exception ex)
                        {
                            SnapPlus.Logging.Syslog.Log.WriteEntry(ex.Message, "DialogEditFertilizerList::buttonDelete_Click()", SnapPlus.Logging.Syslog.Log.Warning);
                        }
                    }
                    else
                    {
                        this.CurrentFertilizer = new SnapPlus.SharedDAL.FertilizerSources();
                        this.panelFormulation.Enabled = false;
                    }

                    this.buttonDelete.Enabled = this.panelFormulation.Enabled;
                    this.buttonEditName.Enabled = this.panelFormulation.Enabled;
                    // The loaded neighbour counts as unchanged before the handlers come back.
                    this.CurrentFertilizer.IsDirty = false;
                    this.RefreshFertilizerEventState(true);
                }
            }
        }

        /// <summary>
        /// Save the custom change to the database, and unselect the current selection
        /// </summary>
        /// <param name="sender">not used</param>
        /// <param name="e">not used</param>
        private void buttonSave_Click(object sender, EventArgs e)
        {
            // Index in the shared store for the current name; -1 makes SaveToShared append a new
            // entry.
            int ii = this.IndexOfFertilizer(this.CurrentFertilizer.Name);
            string msg = this.CurrentFertilizer.Name + ": ";

            SaveStatus result = this.SaveToShared(ii);
            // On failure handleSave has already shown the reason, and the entry stays on screen.
            if (!this.handleSave(result))
            {
                return;
            }

            this.IsNewFertilizer = false;
            // The edit panel's type buttons are synced to the saved type. The list is rebuilt for
            // the filter's type, so an entry saved as the other type appears only after switching
            // the filter.
            if (this.CurrentFertilizer.IsSolid && !this.radioButtonDry.Checked)
            {
                this.radioButtonDry.Checked = true;
            }
            else if (!this.CurrentFertilizer.IsSolid && !this.radioButtonLiquid.Checked)
            {
                this.radioButtonLiquid.Checked = true;
            }

            this.GetFertilizerSources();
        }

        /// <summary>
        /// Close the form, and set the DialogResult to OK
        /// </summary>
        /// <param name="sender">not used</param>
        /// <param name="e">not used</param>
        private void buttonClose_Click(object sender, EventArgs e)
        {
            // Close raises FormClosing, and SaveChanged can still cancel it if a requested save
            // fails.
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        /// <summary>
        /// Cancel the Add/Edit 
        /// </summary>
        /// <param name="sender">not used</param>
        /// <param name="e">not used</param>
        private void buttonCancel_Click(object sender, EventArgs e)
        {
            int ii = this.IndexOfFertilizer(this.CurrentFertilizer.Name);
            // For an entry just added, it is removed from the store and the index steps back one:
            // a new entry at index 5 is deleted and index 4 is loaded, while index 0 stays 0.
            if (this.IsNewFertilizer)
            {
                SnapPlus.GetShared.Data.DeleteFertilizerFromDatabase(ii);
                if (ii > 0)
                {
                    ii--;
                }
            }

            // The stored version is loaded, dropping the edits, and the form is refreshed; the
            // list rebuild then selects the header line at index 0.
            this.CurrentFertilizer = SnapPlus.GetShared.Data.getFertilizerSourceCopy(ii);
            this.SetControlValues();
            this.panelFormulation.Enabled = !this.CurrentFertilizer.ID.Equals(Guid.Empty);
            this.panelSave.Enabled = this.panelFormulation.Enabled;
            this.CurrentFertilizer.IsDirty = false;

            this.GetFertilizerSources();
        }

        /// <summary>
        /// Edit the name of the current fertilizer
        /// </summary>
        /// <param name="sender">not used</param>
        /// <param name="e">not used</param>
        private void buttonEditName_Click(object sender, EventArgs e)
        {
            ListBox lb = this.listBoxFertilizer;
            int ii = lb.SelectedIndex;
            if (ii < 0)
            {
                return;
            }

            string name = lb.Items[ii] as string;
            // Standard names are refused before any lookup.
            bool isStandardFert = SnapPlus.GetShared.Data.isStandardFertilizer(name);
            if (isStandardFert)
            {
                MessageBox.Show(this, "Standard fertilizers may not be edited.");
                return;
            }

            // jj is the index in the shared store and kk the index in the farm list; the farm
            // match here is case-sensitive. If neither is found, rename does nothing.
            int jj = this.IndexOfFertilizer(name);
            int kk = this.farmSources.FindIndex(f => f.Name.Equals(name));
            if (jj < 0 && kk < 0)
            {
                return;
            }

            DialogInputBox diag = new DialogInputBox("Edit shared fertilizer name", this.CurrentFertilizer.Name);
            if (diag.ShowDialog(this) == DialogResult.OK)
            {
                name = diag.TheText.Trim();
                diag.Dispose();

                // Validation
                if (string.IsNullOrWhiteSpace(name))
                {
                    MessageBox.Show(this, "The fertilizer name may not be blank.  Re-try");
                    return;
                }

                bool fertExists = this.FertilizerExists(name);
                if (fertExists)
                {
                    MessageBox.Show(this, "'" + name + "' already exists.  Enter a different name.");
                    return;
                }

                // A name identical to the current one is rejected after the existence check.
                if (this.CurrentFertilizer.Name.Equals(name))
                {
                    MessageBox.Show(this, "The source name is the same.  Re-try");
                    return;
                }

                // A shared entry is renamed in the store and saved at once. A farm-only entry is
                // renamed only in memory and reaches the store when it is saved.
                SnapPlus.SharedDAL.FertilizerSources newSrc = SnapPlus.GetShared.Data.getFertilizerSource(jj);
                if (newSrc != null)
                {
                    newSrc.Name = name;
                    this.CurrentFertilizer.Name = name;
                    SnapPlus.GetShared.Data.SaveToDatabase(typeof(SnapPlus.SharedDAL.FertilizerSources));
                    this.CurrentFertilizer.IsDirty = false;
                }
                else
                {
                    if (!(kk < 0))
                    {
                        newSrc = this.farmSources[kk];
                        newSrc.Name = name;
                    }

                    this.CurrentFertilizer.Name = name;
                    this.CurrentFertilizer.IsDirty = false;
                }

                // The list is rebuilt so the new name appears in its sorted place.
                this.GetFertilizerSources();
            }
        }

        /// <summary>Does nothing but clear the backcolor of the numeric up down box</summary>
        /// <param name="sender">the up/down box</param>
        /// <param name="e">not used</param>
        private void numericUpDown_Paint(object sender, PaintEventArgs e)
        {
            // Attached to every nutrient and density box. It fills the box surface with the system
            // window colour and then calls the form's OnPaint with the box's paint arguments.
            e.Graphics.Clear(System.Drawing.SystemColors.Window);
            base.OnPaint(e);
        }

        private void numericUpDownN_KeyUp(object sender, KeyEventArgs e)
        {
            NumericUpDown tparent = sender as NumericUpDown;
            // For this one key code the box resets to its Minimum, which is 0 for the nutrients;
            // any other key runs the shared validation helper.
            if (e.KeyValue == 109)
            {
                // If there's a minus sign leading the field, set it to the min (0) on exit.
                tparent.Value = tparent.Minimum;
            }
            else
            {
                // Validate the data when you stub your toe
                if (string.IsNullOrWhiteSpace(tparent.Value.ToString()))
                {
                    return;
                }

                // The number it returns is not used here.
                double rslt = SnapPlus.Utility.Controls.ValidateNumericUpDown(tparent, true);
            }
        }

        /// <summary>Total percentages in the formulation.</summary>
        /// <returns>The sum (in decimal format) of the formulation percentages</returns>
        private decimal getSum()
        {
            // Density is left out. N 10 + P2O5 20 + K2O 30 + S 5 gives 65, within the 100 limit
            // checked in numericUpDown_Validating.
            decimal sum = this.numericUpDownN.Value;
            sum += this.numericUpDownP2O5.Value;
            sum += this.numericUpDownK2O.Value;
            sum += this.numericUpDownS.Value;
            sum += this.numericUpDownMg.Value;
            sum += this.numericUpDownCa.Value;
            sum += this.numericUpDownB.Value;
            sum += this.numericUpDownMn.Value;
            sum += this.numericUpDownZn.Value;
            return sum;
        }

        /// <summary>Assure a rational double when they leave the control</summary>
        /// <param name="sender">numeric updown from which this event originated</param>
        /// <param name="e">arguements w this event (not used)</param>
        private void numericUpDown_Validating(object sender, CancelEventArgs e)
        {
            NumericUpDown theCtrl = sender as NumericUpDown;
            // Setting Maximum and then Minimum makes Value actually change, so the text is
            // rewritten to the minimum even when Value already equals it. Each assignment also
            // raises ValueChanged, which records an edit.
            if (theCtrl.Value == 0)
            {
                theCtrl.Value = theCtrl.Maximum;
                theCtrl.Value = theCtrl.Minimum;
            }
            else
            {
                // Whole-formulation check: with N at 46, entering 60 in P2O5 gives 106, so the
                // message is shown and P2O5 is reset to its minimum.
                if (this.getSum() > 100)
                {
                    MessageBox.Show(this, "Total nutrients exceed 100%.");
                    theCtrl.Value = theCtrl.Maximum;
                    theCtrl.Value = theCtrl.Minimum;
                }
                else
                {
                    if (string.IsNullOrWhiteSpace(theCtrl.Text))
                    {
                        theCtrl.Text = Convert.ToString(theCtrl.Value);
                    }
                    else
                    {
                        SnapPlus.Utility.Controls.SetNumericUpDownFormat(theCtrl);
                        // The value is rounded to the box's decimal places after
                        // SetNumericUpDownFormat has run, with halves going away from zero: 12.25
                        // at one place becomes 12.3.
                        theCtrl.Value = Math.Round(theCtrl.Value, theCtrl.DecimalPlaces, MidpointRounding.AwayFromZero);
                    }
                }
            }
        }

        /// <summary>
        /// Get a list of extant fertilizers for this farm.
        /// </summary>
        private void getFarmFertilizers()
        {
            // The farm's sources for the current farm and crop year are read from the farm data,
            // not the shared store.
            List<SnapPlus.DejaDAL.FertilizerSources> dejaSrcs = SnapPlus.GetData.Data.getFertilizerSources(this.FarmID, this.CropYear);
            this.farmSources.Clear();

            foreach (SnapPlus.DejaDAL.FertilizerSources dejaSrc in dejaSrcs)
            {
                SnapPlus.SharedDAL.FertilizerSources shareSrc = SnapPlus.GetShared.Data.getFertilizerSource(dejaSrc.fertilizerName);
                // A farm source whose name already exists in the shared store is skipped; only
                // unshared ones are kept.
                if (shareSrc != null && !shareSrc.ID.Equals(Guid.Empty))
                {
                    continue;
                }

                SnapPlus.SharedDAL.FertilizerSources srcSrc = new SnapPlus.SharedDAL.FertilizerSources();
                srcSrc.Name = dejaSrc.fertilizerName;
                // Each kept source is converted field by field into the shared type, keeping its
                // dirty flag and clamping its density the same way as added fertilizers.
                srcSrc.IsDirty = dejaSrc.IsDirty;
                srcSrc.IsSolid = dejaSrc.IsSolid;
                srcSrc.LiquidDensity = dejaSrc.LiquidDensity;
                this.checkLiquidDensity(ref srcSrc);
                srcSrc.Nitrification = dejaSrc.Nitrification;
                srcSrc.SlowRelease = dejaSrc.SlowRelease;
                srcSrc.N = dejaSrc.N;
                srcSrc.P2O5 = dejaSrc.P2O5;
                srcSrc.K2O = dejaSrc.K2O;
                srcSrc.S = dejaSrc.S;
                srcSrc.Mg = dejaSrc.Mg;
                srcSrc.Ca = dejaSrc.Ca;
                srcSrc.B = dejaSrc.B;
                srcSrc.Mn = dejaSrc.Mn;
                srcSrc.Zn = dejaSrc.Zn;
                this.farmSources.Add(srcSrc);
            }

            if (this.farmSources.Count > 0)
            {
                // Sorted by name, so the reverse insertion in GetFertilizerSources lists them in
                // ascending order.
                this.farmSources = this.farmSources.OrderBy(o => o.Name).ToList();
            }
        }

        /// <summary>Selects the proper fertilizer from the list and updates controls.</summary>
        /// <returns>Index of source selected.</returns>
        private int GetFertilizerSources()
        {
            // Rebuilding the list ends any pending new-entry state.
            this.IsNewFertilizer = false;

            List<string> nameList = new List<string>();
            this.listBoxFertilizer.Items.Clear();
            // Only sources whose IsSolid matches the filter's Dry button are listed; the type name
            // also fills the headers.
            bool wantDry = this.radioButtonSelDry.Checked;
            string dryLiquid = "dry";
            if (!wantDry)
            {
                dryLiquid = "liquid";
            }

            List<SnapPlus.SharedDAL.FertilizerSources> srcs = SnapPlus.GetShared.Data.getFertilizers();
            foreach (SnapPlus.SharedDAL.FertilizerSources src in srcs)
            {
                if (string.IsNullOrWhiteSpace(src.Name))
                {
                    continue;
                }

                // Standard names go straight into the list, and custom shared names are collected
                // for sorting. Duplicates and blank names are dropped.
                if (src.IsSolid == wantDry)
                {
                    if (SnapPlus.GetShared.Data.isStandardFertilizer(src.Name))
                    {
                        if (this.listBoxFertilizer.Items.IndexOf(src.Name) < 0)
                        {
                            this.listBoxFertilizer.Items.Add(src.Name);
                        }
                    }
                    else
                    {
                        if (nameList.IndexOf(src.Name) < 0)
                        {
                            nameList.Add(src.Name);
                        }
                    }
                }
            }

            // The common header always goes in, so the list is never empty. With standard Urea,
            // shared A and B, and farm F, the final order is: farm header, F, shared header, A, B,
            // common header, Urea.
            const string Common = "------- Common xxxx fertilizers -------";
            string theName = Common.Replace("xxxx", dryLiquid);
            this.listBoxFertilizer.Items.Insert(0, theName);

            if (nameList.Count > 0)
            {
                nameList.Sort();
                // Inserting at index 0 from last to first keeps the sorted names in ascending
                // order. A name already listed as standard is not repeated.
                for (int jj = nameList.Count - 1; !(jj < 0); jj--)
                {
                    if (this.listBoxFertilizer.Items.IndexOf(nameList[jj]) < 0)
                    {
                        this.listBoxFertilizer.Items.Insert(0, nameList[jj]);
                    }
                }

                const string SharedFertilizerHeader = "------- Shared xxxx fertilizers -------";
                theName = SharedFertilizerHeader.Replace("xxxx", dryLiquid);
                this.listBoxFertilizer.Items.Insert(0, theName);
            }

            if (this.farmSources.Count > 0)
            {
                int xx = 0;
                if (this.farmSources.Count > 0)
                {
                    // farm has been updated..........
                    for (int ii = this.farmSources.Count - 1; !(ii < 0); ii--)
                    {
                        SnapPlus.SharedDAL.FertilizerSources srcFarm = this.farmSources[ii];

                        // only care about this type
                        if (this.radioButtonSelDry.Checked == srcFarm.IsSolid)
                        {
                            if (this.listBoxFertilizer.Items.IndexOf(srcFarm.Name) < 0)
                            {
                                this.listBoxFertilizer.Items.Insert(0, srcFarm.Name);
                                xx++;
                            }
                        }
                    }

                    // The farm header is added only when at least one farm entry of this type was
                    // inserted.
                    if (xx > 0)
                    {
                        const string FarmFertilizerHeader = "-------- Farm xxxx fertilizers --------";
                        theName = FarmFertilizerHeader.Replace("xxxx", dryLiquid);
                        this.listBoxFertilizer.Items.Insert(0, theName);
                    }
                }
            }

            if (!(this.listBoxFertilizer.Items.Count < 0))
            {
                // Index 0 is always a header line. Selecting it raises SelectedValueChanged unless
                // that handler is detached, which runs the save prompt and locks the edit panel.
                this.listBoxFertilizer.SelectedIndex = 0;
            }

            // not kosher to just change it here.
            this.numericUpDownDensity.Enabled = this.radioButtonSelLiquid.Checked;

            // Returns the selected index, which is 0 after a rebuild.
            int nn = this.listBoxFertilizer.SelectedIndex;

            return nn;
        }

        /// <summary>
        /// Test for fertilizer exists
        /// </summary>
        /// <param name="theName">fertilizer name</param>
        /// <returns>Return true if found</returns>
        public bool FertilizerExists(string theName)
        {
            // True when the name is in the shared store; farm-only names do not count.
            return this.IndexOfFertilizer(theName) >= 0;
        }

        /// <summary>Get an index into the shared list of fertilizers
        /// </summary>
        /// <param name="theName">Fertilizer name of interest.</param>
        /// <returns>The index of the fertilizer, or -1 of not a currently listed fertilizer</returns>
        public int IndexOfFertilizer(string theName)
        {
            // The index refers to the shared store's list, which SaveToShared, getFertilizerSource
            // and DeleteFertilizerFromDatabase all use, not to the position in the list box.
            return SnapPlus.GetShared.Data.IndexOfFertilizerName(theName);
        }

        /// <summary>
        /// Prompt to save any changed
        /// </summary>
        /// <returns>Return true if handled</returns>
        private bool SaveChanged()
        {
            // Returns true when there is nothing to save, when the user answers No, or when the
            // save succeeds. It returns false only after Yes followed by a failed save, and
            // callers use that to stay on the current entry.
            bool isSaved = true;

            // If there's a change, and a valid name, prompt to save
            if (!this.CurrentFertilizer.ID.Equals(Guid.Empty))
            {
                // See if the name has changed (save)
                int ii = this.IndexOfFertilizer(this.CurrentFertilizer.Name);
                // A prompt needs both a dirty entry and its name in the shared store, so a
                // farm-only entry (index -1) is never offered here.
                if (this.CurrentFertilizer.IsDirty && !(ii < 0))
                {
                    string caption = "Save fertilizer formulation";
                    string msg = this.CurrentFertilizer.Name + " has changed.\r\n\r\nSave edits?";

                    DialogResult rslt = MessageBox.Show(this, msg, caption, MessageBoxButtons.YesNo);
                    if (rslt == DialogResult.Yes)
                    {
                        SaveStatus result = this.SaveToShared(ii);
                        if (this.handleSave(result))
                        {
                            this.CurrentFertilizer.IsDirty = false;
                        }
                        else
                        {
                            // The old item is reselected with the handler detached, so this prompt
                            // does not run again when the selection goes back.
                            this.listBoxFertilizer.SelectedValueChanged -= this.listBoxFertilizer_SelectedValueChanged;
                            this.listBoxFertilizer.SelectedItem = this.CurrentFertilizer.Name;
                            this.listBoxFertilizer.SelectedValueChanged += this.listBoxFertilizer_SelectedValueChanged;
                            isSaved = false;
                        }
                    }
                    else if (rslt == DialogResult.No)
                    {
                        if (this.IsNewFertilizer)
                        {
                            // Answering No on a just-added entry removes it from the store and
                            // from the list.
                            SnapPlus.GetShared.Data.DeleteFertilizerFromDatabase(ii);

                            int jj = this.listBoxFertilizer.Items.IndexOf(this.CurrentFertilizer.Name);
                            this.listBoxFertilizer.Items.RemoveAt(jj);
                        }

                        // The stored version at that index replaces CurrentFertilizer, dropping
                        // the unsaved edits.
                        this.CurrentFertilizer = SnapPlus.GetShared.Data.getFertilizerSourceCopy(ii);
                        this.CurrentFertilizer.IsDirty = false;
                    }
                }
            }

            return isSaved;
        }

        /// <summary>
        /// Update the current fertilizer from the fields (before saving
        /// </summary>
        /// <returns>True if success</returns>
        private bool UpdateCurrentValues()
        {
            // Every control is copied back, including the name text and the unbound density box.
            this.CurrentFertilizer.Name = this.textBoxName.Text;
            this.CurrentFertilizer.IsSolid = this.radioButtonDry.Checked;
            this.CurrentFertilizer.LiquidDensity = (double)this.numericUpDownDensity.Value;
            this.CurrentFertilizer.N = (double)this.numericUpDownN.Value;
            this.CurrentFertilizer.P2O5 = (double)this.numericUpDownP2O5.Value;
            this.CurrentFertilizer.K2O = (double)this.numericUpDownK2O.Value;
            this.CurrentFertilizer.S = (double)this.numericUpDownS.Value;
            this.CurrentFertilizer.Mg = (double)this.numericUpDownMg.Value;
            this.CurrentFertilizer.Ca = (double)this.numericUpDownCa.Value;
            this.CurrentFertilizer.B = (double)this.numericUpDownB.Value;
            this.CurrentFertilizer.Mn = (double)this.numericUpDownMn.Value;
            this.CurrentFertilizer.Zn = (double)this.numericUpDownZn.Value;
            this.CurrentFertilizer.Nitrification = this.checkBoxNitrification.Checked;
            // Slow release is forced off for liquids and whenever nitrification is set, which
            // keeps the two flags exclusive in the data.
            if (this.CurrentFertilizer.Nitrification || !this.CurrentFertilizer.IsSolid)
            {
                this.CurrentFertilizer.SlowRelease = false;
            }
            else
            {
                this.CurrentFertilizer.SlowRelease = this.checkBoxSlowRelease.Checked;
            }

            // Any call counts as an edit. SetControlValues and the selection handler clear or set
            // IsDirty afterwards where loading should not count.
            this.CurrentFertilizer.IsDirty = true;
            return true;
        }

        /// <summary>
        /// Set the controls based on the selected fertilizer
        /// </summary>
        /// <returns>True if success</returns>
        private bool SetControlValues()
        {
            // With no entry selected, the current control values are first pulled into the object
            // and the name is blanked, so the boxes keep their numbers and the name box clears.
            if (this.CurrentFertilizer.ID.Equals(Guid.Empty))
            {
                this.UpdateCurrentValues();
                this.CurrentFertilizer.Name = string.Empty;
            }

            // Suppresses ValueChanged and the type handler until this load finishes.
            this.DisableControlChangedEvents = true;
            this.textBoxName.Text = this.CurrentFertilizer.Name;
            this.radioButtonDry.Checked = this.CurrentFertilizer.IsSolid;
            this.radioButtonLiquid.Checked = !this.CurrentFertilizer.IsSolid;
            // Density bounds are set before the nutrient values. A liquid at 10.2 stays 10.2; one
            // stored at 20 is clamped to 13 by the new Maximum.
            this.ResetMinMaxDensity((decimal)this.CurrentFertilizer.LiquidDensity);

            // Casting a double to decimal or setting a value outside a box's range throws. An N of
            // 90 exceeds the box's Maximum of 85, so that assignment fails and the rest of this
            // block is skipped.
            try
            {
                this.numericUpDownN.Value = (decimal)this.CurrentFertilizer.N;
                this.numericUpDownP2O5.Value = (decimal)this.CurrentFertilizer.P2O5;
                this.numericUpDownK2O.Value = (decimal)this.CurrentFertilizer.K2O;
                this.numericUpDownS.Value = (decimal)this.CurrentFertilizer.S;
                this.numericUpDownMg.Value = (decimal)this.CurrentFertilizer.Mg;
                this.numericUpDownCa.Value = (decimal)this.CurrentFertilizer.Ca;
                this.numericUpDownB.Value = (decimal)this.CurrentFertilizer.B;
                this.numericUpDownMn.Value = (decimal)this.CurrentFertilizer.Mn;
                this.numericUpDownZn.Value = (decimal)this.CurrentFertilizer.Zn;
                this.checkBoxNitrification.CheckedChanged -= this.CheckBoxNI_SR_CheckChanged;
                this.checkBoxSlowRelease.CheckedChanged -= this.CheckBoxNI_SR_CheckChanged;
                this.checkBoxNitrification.Checked = this.CurrentFertilizer.Nitrification;
                // The same exclusivity rule as in UpdateCurrentValues, applied to the checkboxes
                // with their handlers detached.
                if (this.CurrentFertilizer.Nitrification || !this.CurrentFertilizer.IsSolid)
                {
                    this.checkBoxSlowRelease.Checked = false;
                }
                else
                {
                    this.checkBoxSlowRelease.Checked = this.CurrentFertilizer.SlowRelease;
                }

                this.checkBoxNitrification.CheckedChanged += this.CheckBoxNI_SR_CheckChanged;
                this.checkBoxSlowRelease.CheckedChanged += this.CheckBoxNI_SR_CheckChanged;
            }
            catch
            {
            }

            // Applies the shared display format to all ten boxes after their values are set.
            SnapPlus.Utility.Controls.SetNumericUpDownFormat(this.theUpDownControls);
            this.DisableControlChangedEvents = false;
            // Loading an entry does not count as an edit.
            this.CurrentFertilizer.IsDirty = false;
            return true;
        }

        /// <summary>Keep fertilizer liquid density within reason.   Called for added fertilizer</summary>
        /// <param name="src">Fertilizer source</param>
        private void checkLiquidDensity(ref SnapPlus.SharedDAL.FertilizerSources src)
        {
            // Dry densities are fixed at 1. A liquid at 3 becomes 5, one at 14.2 becomes 13, and
            // 8.5 is kept.
            if (src.IsSolid)
            {
                src.LiquidDensity = 1;
            }
            else
            {
                if (src.LiquidDensity < 5)
                {
                    src.LiquidDensity = 5;
                }
                else if (src.LiquidDensity > 13)
                {
                    src.LiquidDensity = 13;
                }
            }
        }

        /// <summary>
        /// Reset the Min/max values of the control based on dry or liquid
        /// Note, density might be out-of-bounds and MUST be set before the increment/decimalvalue
        /// of the control are set.
        /// </summary>
        /// <param name="value">Value based on interval</param>
        private void ResetMinMaxDensity(decimal value)
        {
            // Widening first lets the Value assignment below succeed whatever the old bounds were.
            this.numericUpDownDensity.Minimum = decimal.MinValue;
            this.numericUpDownDensity.Maximum = decimal.MaxValue;

            if (this.radioButtonDry.Checked)
            {
                // Dry ignores the argument and pins the box to exactly 1.
                this.numericUpDownDensity.Value = 1;
                this.numericUpDownDensity.Minimum = 1;
                this.numericUpDownDensity.Maximum = 1;
            }
            else
            {
                // For liquids the value is set before the bounds. The WinForms box then clamps it
                // when Minimum rises above it or Maximum falls below it, so 3 becomes 5.
                this.numericUpDownDensity.Value = value;
                this.numericUpDownDensity.Minimum = 5;
                this.numericUpDownDensity.Maximum = 13;
            }
        }

        /// <summary>Save the current fertilizer source to the SHARED (SQLite) FertilizerSources list and to the database</summary>
        /// <param name="ii">index 0 based of the source from the database (-1 then put at end of list)</param>
        /// <returns>The status of the save</returns>
        private SaveStatus SaveToShared(int ii)
        {
            SaveStatus result = SaveStatus.success;

            SnapPlus.SharedDAL.FertilizerSources newSrc = null;

            // The name comes from the text box, not from CurrentFertilizer; a blank name fails
            // with SaveStatus.name before anything is read.
            string theName = this.textBoxName.Text;
            if (string.IsNullOrWhiteSpace(theName))
            {
                result = SaveStatus.name;
            }
            else
            {
                try
                {
                    // An index of -1 means no shared entry yet; otherwise the shared object at
                    // that index is edited in place.
                    newSrc = ii < 0 ? null : SnapPlus.GetShared.Data.getFertilizerSource(ii);
                    double density = Convert.ToDouble(this.numericUpDownDensity.Value);
                    double nn = Convert.ToDouble(this.numericUpDownN.Value);
                    double pp = Convert.ToDouble(this.numericUpDownP2O5.Value);
                    double kk = Convert.ToDouble(this.numericUpDownK2O.Value);
                    double ss = Convert.ToDouble(this.numericUpDownS.Value);
                    double cal = Convert.ToDouble(this.numericUpDownCa.Value);
                    double mg = Convert.ToDouble(this.numericUpDownMg.Value);
                    double bb = Convert.ToDouble(this.numericUpDownB.Value);
                    double mn = Convert.ToDouble(this.numericUpDownMn.Value);
                    double zn = Convert.ToDouble(this.numericUpDownZn.Value);
                    // All nine nutrients at zero fails with SaveStatus.zeroes whatever the
                    // density. This return skips the database write at the end.
                    if (nn.Equals(0) && pp.Equals(0) && kk.Equals(0) && ss.Equals(0) && cal.Equals(0) && mg.Equals(0) && bb.Equals(0) && mn.Equals(0) && zn.Equals(0))
                    {
                        return SaveStatus.zeroes;
                    }

                    // A farm entry with the same name (case-sensitive) is used when there is no
                    // shared one. It is appended to the shared store and dropped from farmSources
                    // below.
                    int jj = this.farmSources.FindIndex(f => f.Name.Equals(theName));
                    if (newSrc == null && !(jj < 0))
                    {
                        newSrc = this.farmSources[jj];
                    }

                    // Any object that is not already in the store forces the index to -1, so the
                    // step below appends it.
                    if (newSrc == null || ii < 0)
                    {
                        if (newSrc == null)
                        {
                            newSrc = new SnapPlus.SharedDAL.FertilizerSources();
                        }

                        ii = -1;
                    }

                    newSrc.Name = this.textBoxName.Text;
                    newSrc.IsSolid = this.radioButtonDry.Checked;
                    newSrc.LiquidDensity = density;
                    newSrc.N = nn;
                    newSrc.P2O5 = pp;
                    newSrc.K2O = kk;
                    newSrc.S = ss;
                    newSrc.Ca = cal;
                    newSrc.Mg = mg;
                    newSrc.B = bb;
                    newSrc.Mn = mn;
                    newSrc.Zn = zn;
                    newSrc.Nitrification = this.checkBoxNitrification.Checked;
                    // Slow release is kept only for a dry fertilizer without nitrification.
                    if (!newSrc.IsSolid || newSrc.Nitrification)
                    {
                        newSrc.SlowRelease = false;
                    }
                    else
                    {
                        newSrc.SlowRelease = this.checkBoxSlowRelease.Checked;
                    }

                    newSrc.IsDirty = true;
                    if (ii < 0)
                    {
                        SnapPlus.GetShared.Data.AddToList(newSrc);
                    }

                    // The saved values are copied into CurrentFertilizer in place, and it becomes
                    // clean.
                    Classes.CopyTo(newSrc, this.CurrentFertilizer);
                    this.CurrentFertilizer.IsDirty = false;
                    if (!(jj < 0))
                    {
                        this.farmSources.RemoveAt(jj);
                    }
                }
                catch (Exception ex)
                {
                    // Any exception is logged and reported as SaveStatus.exception; the database
                    // write is then skipped.
                    SnapPlus.Logging.Syslog.Log.WriteEntry(ex.Message, "DialogEditFertilizerList.cs::SaveToShared()", SnapPlus.Logging.Syslog.Log.Error);
                    result = SaveStatus.exception;
                }
            }

            if (result.Equals(SaveStatus.success))
            {
                if (newSrc != null)
                {
                    // On success the whole FertilizerSources table in the shared store is written.
                    SnapPlus.GetShared.Data.SaveToDatabase(typeof(SnapPlus.SharedDAL.FertilizerSources));
                }
                else
                {
                    result = SaveStatus.srcNull;
                }
            }

            return result;
        }

        /// <summary>
        /// Display the aftermath of a saved source
        /// </summary>
        /// <param name="result">the status of the save</param>
        /// <returns>True for SUCCCESS</returns>
        private bool handleSave(SaveStatus result)
        {
            bool isSaved = false;

            // Every outcome shows a message box, including success; the message starts with the
            // fertilizer name.
            string msg = this.CurrentFertilizer.Name + ": ";

            if (result.Equals(SaveStatus.success))
            {
                msg += "Saved to shared DB; ";
                isSaved = true;
            }
            else
            {
                msg += "NOT saved to shared DB: ";
                // Blank name, all-zero percentages and exception each add a reason. srcNull ends
                // after the prefix.
                if (result.Equals(SaveStatus.name))
                {
                    msg += "The fertilizer name is blank.";
                }
                else if (result.Equals(SaveStatus.zeroes))
                {
                    msg += "All percentages are zero.";
                }
                else if (result.Equals(SaveStatus.exception))
                {
                    msg += "An exception - See syslog for error and report to support@nutrient-planner.example";
                }
            }

            MessageBox.Show(this, msg);

            return isSaved;
        }
    }
}

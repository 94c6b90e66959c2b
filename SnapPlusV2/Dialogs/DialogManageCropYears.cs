/*
 * Turns a field's first and last crop year into bounded choices for adding, copying, deleting,
 * building a rotation or placing a saved rotation. Init, InitPasteCropYear and then the Load
 * handler set the year bounds, fill the rotation list and restore the last-used tab, in that
 * order. After that, control events drive a few private helpers that clamp ranges and rebuild
 * summary labels. These helpers share MinCropYear, MaxCropYear, MaxLength, MaxBuffer, copyForward
 * and theRotations. Many handlers detach themselves or their sibling controls while they move
 * values, so those assignments do not fire back into the same logic. getResults reports by the tab
 * selected at close, while getResultsRotation reads the insert controls whatever the tab.
 */
using static SnapPlus.Logging.Syslog;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using SnapPlus.Utility;

namespace SnapPlusV2.Dialogs
{
    /// <summary>
    /// Modal dialog that edits the crop years of one field. The caller calls Init (and
    /// InitPasteCropYear for the rotation tab), shows the dialog, then reads the outcome through
    /// getResults or getResultsRotation. Which operation applies is decided by the tab that is
    /// selected when the dialog closes.
    /// </summary>
    public class DialogManageCropYears : System.Windows.Forms.Form
    {
        private Panel panelRange;
        private Panel panelFooter;
        private Button buttonOk;
        private Button buttonCancel;
        private Label labelRotation;
        /// <summary>
        /// The selected page decides which operation getResults reports, and its index is written
        /// to settings on every change.
        /// </summary>
        private TabControl tabControl1;
        private TabPage tabPageDelete;
        /// <summary>
        /// UpdateNumericUpDown ranges this control from 1 to MaxLength, the field's year count.
        /// </summary>
        private NumericUpDown numericUpDownDelete;
        private Label labelSelectDelete;
        private Label labelDeleteWarning;
        private TabPage tabPageAdd;
        /// <summary>
        /// UpdateNumericUpDown ranges this control from 1 to MaxBuffer.
        /// </summary>
        private NumericUpDown numericUpDownAdd;
        private Label labelSelectAdd;
        private TabPage tabPageCopy;
        private Label labelAdd;
        private GroupBox groupBox1;
        private RadioButton radioButtonAddBefore;
        private RadioButton radioButtonAddAfter;
        private Label labelDelete;
        private GroupBox groupBoxDelete;
        private RadioButton radioButtonDeleteToEnd;
        private RadioButton radioButtonDeleteFromStart;
        private GroupBox groupBox2;
        /// <summary>
        /// Going by their designer text, checkBox1 is Nutrient, checkBox2 Fertilizer and checkBox3
        /// Lime.
        /// </summary>
        private CheckBox checkBox3;
        private CheckBox checkBox2;
        private CheckBox checkBox1;
        private GroupBox groupBoxCopyPanel;
        private Label labelCopy2Year;
        private Label labelRangeEnd;
        private Label labelRangeStart;
        /// <summary>
        /// Its bounds shift with the copy direction and the selected range each time
        /// UpdateCopyToParameters runs.
        /// </summary>
        private NumericUpDown numericUpDownCopyTo;
        private NumericUpDown numericUpDownEnd;
        private NumericUpDown numericUpDownStart;
        private TabPage tabPageCreate;
        private GroupBox groupBox3;
        private CheckBox checkBoxRotFertilizer;
        private CheckBox checkBoxRotNutrient;
        private GroupBox groupBox4;
        private Label label3;
        private Label label4;
        /// <summary>
        /// When the user edits the create range, numericUpDownRot_ValueChanged keeps it ordered and
        /// walks it back to 8 years.
        /// </summary>
        private NumericUpDown numericUpDownRotEnd;
        private NumericUpDown numericUpDownRotStart;
        private Label labelInfo;
        private TabPage tabPageInsertRotation;
        private GroupBox groupBoxInsertAtYear;
        private Label labelPasteRotationAtYear;
        /// <summary>
        /// The year the rotation goes before, after or over, bounded by MinCropYear and MaxCropYear
        /// once InitPasteCropYear runs.
        /// </summary>
        private NumericUpDown numericUpDownInsertAt;
        private GroupBox groupBoxInsertRotation;
        private Label labelSelectRotation;
        /// <summary>
        /// InitPasteCropYear binds this to a list of names, not rotation objects, so its text is a
        /// bare name.
        /// </summary>
        private ComboBox comboBoxRotations;
        private Label labelPasteRotation;
        private GroupBox groupBoxWhen;
        private RadioButton radioButtonInsertAfter;
        private RadioButton radioButtonInsertBefore;
        /// <summary>
        /// Starts checked in the designer, so the insert tab opens in paste-over mode with the
        /// Before/After group hidden.
        /// </summary>
        private CheckBox checkBoxOverwrite;
        private CheckBox checkBoxCopyForward;
        private GroupBox groupBoxRotation;
        /// <summary>
        /// Both sit in groupBoxRotation, which the designer hides, yet InitPasteCropYear still
        /// seeds them and getResultsRotation still reads them.
        /// </summary>
        private NumericUpDown numericUpDownInsertStartRotation;
        private NumericUpDown numericUpDownInsertLengthRotation;
        private Label labelRotationLength;
        private Label labelStartRotation;
        /// <summary>
        /// Init draws this warning red when the field has actual applications; otherwise it keeps
        /// its designer color.
        /// </summary>
        private Label labelActual;
        /// <summary>
        /// These defaults only hold until Init runs. Init overwrites all three range values from
        /// the field's real first and last year.
        /// </summary>
        private int MinCropYear = 2100;
        private int MaxCropYear = 2100;
        private int MaxLength = 100;
        /// <summary>
        /// Upper bound for the add count, copied from Init's buffer argument; until then the add
        /// limit is 1.
        /// </summary>
        private int MaxBuffer = 1;
        private Label label1;
        /// <summary>
        /// Stays -1 until a rotation is picked in the combo box. After that it holds that
        /// rotation's length.
        /// </summary>
        private int RotationLength = -1;
        /// <summary>
        /// Prefix for log entries, normally followed by the method name.
        /// </summary>
        private string className = "DialogManageCropYears:: ";

        /// <summary>
        /// InitPasteCropYear replaces this with the caller's list. While it is empty,
        /// tabControl1_Selected keeps OK disabled on the insert tab.
        /// </summary>
        private List<TManageCropYearsRotation> theRotations = new List<TManageCropYearsRotation>();
        /// <summary>
        /// Index 0 holds the forward copy title and index 1 the backward one; Init fills it and
        /// checkBoxCopyForward_CheckedChanged reads it.
        /// </summary>
        private List<string> title = new List<string>();
        /// <summary>
        /// Mirrors checkBoxCopyForward, which the designer sets checked, and picks the copy-to
        /// window that the two copy helpers apply.
        /// </summary>
        private bool copyForward = true;
        /// <summary>
        /// Dispose releases this container only when it is not null.
        /// </summary>
        private IContainer components = null;

        /// <summary>
        /// Only builds the controls; the year bounds keep their field defaults until Init is
        /// called.
        /// </summary>
        public DialogManageCropYears()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Sets the field's year span, then seeds every numeric control from it. Must be called
        /// before the dialog is shown, because the year bounds used by all tabs come from here. The
        /// copy and create ranges start at startYear and run for length years. For example,
        /// startYear 2018 with length 3 gives 2018 to 2020, and copy-to starts at 2021.
        /// </summary>
        public void Init(string fieldName, int minYear, int maxYear, int startYear, int length, bool areActuals, int buffer)
        {
            // Cleared first so that a repeated Init does not append a second pair, which would
            // leave the wrong titles at indexes 0 and 1.
            title.Clear();
            title.Add("I want to copy the year range to the end of the rotation");
            title.Add("I want to copy the year range before the start of the rotation");

            // The panel gets the forward title here, matching copyForward's starting value of
            // true.
            groupBoxCopyPanel.Text = title[0];
            groupBoxCopyPanel.Refresh();

            MinCropYear = minYear;
            MaxCropYear = maxYear;
            // Inclusive count of existing years. For example, 2015 to 2024 gives 10. This is the
            // most years the delete control allows.
            MaxLength = MaxCropYear - MinCropYear + 1;
            MaxBuffer = buffer;

            // Example header: Field 'North' existing crop years 2015 to 2024.
            labelRotation.Text = "Field '" + fieldName + "' existing crop years " + minYear.ToString() + " to " + maxYear.ToString();

            if (areActuals)
                labelActual.ForeColor = Color.Red;

            // Last year of the range is startYear + length - 1, because length counts startYear
            // itself.
            InitializeNumericUpDown(startYear, startYear + length - 1);

            // The add and delete bounds are not set here. UpdateNumericUpDown applies them when a
            // tab is selected, which the Load handler triggers.
            UpdateLabels(numericUpDownAdd);
            // Needed because InitializeNumericUpDown seeded the copy controls with their handlers
            // detached, so the copy summary was not rebuilt.
            UpdateInfoLabel();
        }

        /// <summary>
        /// Re-ranges whichever count control belongs to the visible tab. Adding is capped at
        /// MaxBuffer years; deleting is capped at the field's year count.
        /// </summary>
        private void UpdateNumericUpDown()
        {
            // Every tab other than delete re-ranges the add control, including the copy, create
            // and insert tabs.
            NumericUpDown control = numericUpDownAdd;

            if (tabControl1.SelectedTab != null && tabControl1.SelectedTab == tabPageDelete)
                control = numericUpDownDelete;

            // Handlers are detached so the bound and value changes below do not re-enter
            // UpdateLabels halfway through.
            numericUpDownAdd.ValueChanged -= numericUpDownAdd_ValueChanged;
            numericUpDownDelete.ValueChanged -= numericUpDownDelete_ValueChanged;

            // Saved before the bounds move, because changing Maximum can clamp Value.
            decimal currentValue = control.Value;

            // Widen the range first, then narrow it. Setting Minimum above the current Maximum, or
            // the reverse, would drag the other bound and clamp Value in between.
            control.Minimum = 0;
            control.Maximum = 9999;
            // Minimum ends at 1, so neither count can be zero.
            control.Minimum = 1;

            // The add control is capped at MaxBuffer; the delete control falls through to
            // MaxLength.
            if (control == numericUpDownAdd)
            {
                control.Maximum = MaxBuffer;
            }
            else 
            {
                control.Maximum = MaxLength; 
            }

            // Uses the value saved before the bounds changed. Setting Maximum has already clamped
            // Value to the new top, but a value that was out of range is sent back to 1 instead.
            // For example, 5 with a buffer of 3 becomes 1, not 3.
            if (currentValue > control.Maximum)
                control.Value = 1;

            // Re-attached before UpdateLabels runs. If UpdateLabels resets an unparsable value to
            // Minimum, the handler runs it once more with a parsable value.
            numericUpDownAdd.ValueChanged += numericUpDownAdd_ValueChanged;
            numericUpDownDelete.ValueChanged += numericUpDownDelete_ValueChanged;

            // The delete sentence is rebuilt on the delete tab and the add sentence on any other
            // tab.
            UpdateLabels(control);
        }

        /// <summary>
        /// Seeds the copy and create ranges without firing their handlers. In each block Minimum is
        /// set first, then Value, then Maximum. A NumericUpDown throws if Value is assigned outside
        /// its current bounds, so this order matters.
        /// </summary>
        private void InitializeNumericUpDown(int startYear, int endYear)
        {
            // The designer attaches these handlers, so they are detached here to stop seeding from
            // running UpdateCopyToParameters against half-set bounds.
            numericUpDownStart.ValueChanged -= numericUpDownCopy_ValueChanged;
            numericUpDownEnd.ValueChanged -= numericUpDownCopy_ValueChanged;
            numericUpDownCopyTo.ValueChanged -= numericUpDownCopy_ValueChanged;

            numericUpDownStart.Minimum = MinCropYear;
            numericUpDownEnd.Minimum = MinCropYear;
            // Copy-to begins as the year right after the selected range, which is the forward-copy
            // default.
            numericUpDownCopyTo.Minimum = endYear + 1;

            numericUpDownStart.Value = startYear;
            numericUpDownEnd.Value = endYear;
            numericUpDownCopyTo.Value = (endYear + 1);

            numericUpDownStart.Maximum = MaxCropYear;
            numericUpDownEnd.Maximum = MaxCropYear;
            // One past the last year, so a forward copy can land right after the field ends, for
            // example 2025 when the last year is 2024.
            numericUpDownCopyTo.Maximum = MaxCropYear + 1;

            // The copy handlers go back on before the create controls are seeded. The two groups
            // never touch each other's controls, so the order is harmless.
            numericUpDownStart.ValueChanged += numericUpDownCopy_ValueChanged;
            numericUpDownEnd.ValueChanged += numericUpDownCopy_ValueChanged;
            numericUpDownCopyTo.ValueChanged += numericUpDownCopy_ValueChanged;

            // The create range gets the same span. Its handler is detached while seeding, so the
            // 8-year limit is not applied to these starting values.
            numericUpDownRotStart.ValueChanged -= numericUpDownRot_ValueChanged;
            numericUpDownRotEnd.ValueChanged -= numericUpDownRot_ValueChanged;

            numericUpDownRotStart.Minimum = MinCropYear;
            numericUpDownRotEnd.Minimum = MinCropYear;

            numericUpDownRotStart.Value = startYear;
            numericUpDownRotEnd.Value = endYear;

            numericUpDownRotStart.Maximum = MaxCropYear;
            numericUpDownRotEnd.Maximum = MaxCropYear;

            numericUpDownRotStart.ValueChanged += numericUpDownRot_ValueChanged;
            numericUpDownRotEnd.ValueChanged += numericUpDownRot_ValueChanged;
        }

        /// <summary>
        /// Rewrites the add or delete summary sentence for the control's current value. Any
        /// exception is logged and otherwise ignored.
        /// </summary>
        private void UpdateLabels(NumericUpDown control)
        {
            try
            {
                int value;
                // Parsing fails for a fractional value such as "2.5", and possibly under a culture
                // whose decimal text does not parse as an int. In that case the control is forced
                // back to its Minimum.
                if (!int.TryParse(control.Value.ToString(), out value))
                {
                    // Setting Value here raises ValueChanged, which calls this method again with a
                    // value that parses.
                    control.Value = control.Minimum;
                    value = (int)control.Minimum;
                }

                string valueStr = value.ToString();
                string year = "year";

                // On the delete tab the delete control is described whatever control was passed
                // in.
                if (tabControl1.SelectedTab != null && tabControl1.SelectedTab == tabPageDelete)
                    control = numericUpDownDelete;

                // Uses "year" only for exactly 1; 0 and every other count get "years".
                if (!(value == 1))
                    year += "s";

                // Control does not override Equals, so this is a reference comparison and only the
                // delete control takes this branch.
                if (control.Equals(numericUpDownDelete))
                {
                    // If neither delete radio is checked, the old sentence stays. A click on an
                    // add radio clears both delete radios.
                    if (radioButtonDeleteFromStart.Checked)
                    {
                        labelDelete.Text = "Delete " + valueStr + " " + year + " from the beginning.";
                    }
                    else if (radioButtonDeleteToEnd.Checked)
                    {
                        labelDelete.Text = "Delete " + valueStr + " " + year + " from the end.";
                    }
                    labelDelete.Refresh();
                    // The data-loss warning is shown only while the delete sentence is the one
                    // being described.
                    labelDeleteWarning.Visible = true;
                    labelDeleteWarning.Refresh();
                }
                else
                {
                    // Hidden for every tab other than delete.
                    labelDeleteWarning.Visible = false;

                    // Same rule as delete: a click on a delete radio clears both add radios, and
                    // then the previous add sentence stays.
                    if (radioButtonAddBefore.Checked)
                    {
                        labelAdd.Text = "Add " + valueStr + " previous " + year + ".";
                    }
                    else if (radioButtonAddAfter.Checked)
                    {
                        labelAdd.Text = "Add " + valueStr + " " + year + " after last year.";
                    }
                    labelAdd.Refresh();
                }
            }
            catch (Exception ex)
            {
                // Errors only reach the log, and the labels keep whatever text they already had.
                Log.WriteEntry(ex.Message, className + "UpdateLabels()", Log.Error);
            }
        }

        /// <summary>
        /// Lets the copy handlers be muted while this code moves the copy controls itself. Every
        /// false call must be matched by a true call, or the handlers stay off or get added twice.
        /// </summary>
        private void enableCopyToNumericUpDownEvents(bool state)
        {
            if (state)
            {
                numericUpDownStart.ValueChanged += numericUpDownCopy_ValueChanged;
                numericUpDownEnd.ValueChanged += numericUpDownCopy_ValueChanged;
                numericUpDownCopyTo.ValueChanged += numericUpDownCopy_ValueChanged;
            }
            else
            {
                numericUpDownStart.ValueChanged -= numericUpDownCopy_ValueChanged;
                numericUpDownEnd.ValueChanged -= numericUpDownCopy_ValueChanged;
                numericUpDownCopyTo.ValueChanged -= numericUpDownCopy_ValueChanged;
            }
        }

        /// <summary>
        /// Keeps the copy range ordered and clamps copy-to into the window allowed for the current
        /// direction. The control passed in is the one the user changed; null means only the
        /// direction changed.
        /// </summary>
        private void UpdateCopyToParameters(NumericUpDown control)
        {
            // Muted first because each Value assignment below would otherwise call back into this
            // method.
            enableCopyToNumericUpDownEvents(false);

            // These are read again after the ordering rule, because that rule may move either
            // control.
            decimal copyFromStart = numericUpDownStart.Value;
            decimal copyFromEnd = numericUpDownEnd.Value;

            if (control != null)
            {
                // Start was raised past end, so end follows start. If end is already at the last
                // year it cannot move, so start is pulled back to it instead.
                if (control.Equals(numericUpDownStart))
                {
                    if (copyFromStart > copyFromEnd)
                    {
                        // MaxCropYear converts implicitly to decimal, so the Equals(decimal)
                        // overload applies and this is a plain numeric test.
                        if (copyFromEnd.Equals(MaxCropYear))
                            numericUpDownStart.Value = MaxCropYear;
                        else
                            numericUpDownEnd.Value = copyFromStart;
                    }
                }
                else if (control.Equals(numericUpDownEnd))
                {
                    // Mirror rule for end: when end drops below start, start follows end, unless
                    // start is pinned at the first year.
                    if (copyFromEnd < copyFromStart)
                    {
                        if (copyFromStart.Equals(MinCropYear))
                            numericUpDownEnd.Value = MinCropYear;
                        else
                            numericUpDownStart.Value = copyFromEnd;
                    }
                }
            }

            // Opens a wide temporary range so the Value assignment below cannot throw against
            // stale bounds. The real bounds are applied afterwards.
            numericUpDownCopyTo.Minimum = 1981;
            numericUpDownCopyTo.Maximum = 2099;

            // start may have been modified
            copyFromStart = numericUpDownStart.Value;
            copyFromEnd = numericUpDownEnd.Value;
            // Inclusive length. For example, 2018 to 2020 gives 3.
            decimal copyLength = (copyFromEnd - copyFromStart) + 1;

            // Forward copy targets run from the year after the range up to one past the last
            // existing year.
            decimal minValue = copyFromEnd + 1;
            // For example, a range of 2018 to 2020 with last year 2024 allows copy-to from 2021 to
            // 2025.
            decimal maxValue = MaxCropYear + 1;
            if (!copyForward)
            {
                // Backward copy, where copy-to is the first year of the target block. For example,
                // with first year 2015 and range 2016 to 2017 (length 2), min = 2013 and max =
                // 2014, so the block ends before the range starts.
                minValue = MinCropYear - copyLength;
                maxValue = copyFromStart - copyLength;
            }

            // Make sure that the copy to year is valid.
            decimal value = numericUpDownCopyTo.Value;
            // Value is clamped before the bounds are narrowed, for the same reason as the wide
            // range above: the new bounds must never exclude the current Value.
            if (value < minValue)
                value = minValue;
            if (value > maxValue)
                value = maxValue;
            numericUpDownCopyTo.Value = value;

            numericUpDownCopyTo.Minimum = minValue;
            numericUpDownCopyTo.Maximum = maxValue;

            // Turned back on before ValidateCopyToParameters, which mutes and restores the
            // handlers itself.
            enableCopyToNumericUpDownEvents(true);

            // Its return value is not used here; only the corrections it makes to the control
            // matter.
            ValidateCopyToParameters();
            // Runs last so the summary text shows the ordered range and the clamped copy-to year.
            UpdateInfoLabel();
        }

        /// <summary>
        /// Re-checks copy-to against the direction's limits and pulls it back when it is outside
        /// them. Returns false whenever a correction changed the control.
        /// </summary>
        private bool ValidateCopyToParameters()
        {
            // Stays true when no correction was needed.
            bool state = true;

            enableCopyToNumericUpDownEvents(false);

            decimal copyFromStart = numericUpDownStart.Value;
            decimal copyFromEnd = numericUpDownEnd.Value;
            decimal copyTo = numericUpDownCopyTo.Value;
            decimal copyLength = (copyFromEnd - copyFromStart) + 1;

            if (copyForward)
            {
                // A forward target may be at most one year past the last existing year.
                if (copyTo > MaxCropYear + 1)
                {
                    state = false;
                    copyTo = MaxCropYear + 1;
                    numericUpDownCopyTo.Value = copyTo;
                    // Maximum is set after Value, which already equals it, and then Minimum
                    // narrows to the year after the range.
                    numericUpDownCopyTo.Maximum = copyTo;

                    numericUpDownCopyTo.Minimum = copyFromEnd + 1;
                }
                else if (copyTo <= copyFromEnd)
                {
                    copyTo = copyFromEnd + 1;
                }    
            }
            else
            {
                // A backward block must not start earlier than the first year minus its length.
                if (copyTo < MinCropYear - copyLength)
                {
                    state = false;
                    copyTo = MinCropYear - copyLength;
                    numericUpDownCopyTo.Value = copyTo;
                    numericUpDownCopyTo.Minimum = copyTo;
                    // Example: first year 2015 and range 2016 to 2017. A copy-to below 2013
                    // becomes 2013, with bounds 2013 to 2015.
                    numericUpDownCopyTo.Maximum = copyFromStart - 1;
                }
                else if (copyTo > copyFromStart - copyLength)
                {
                    state = false;
                    copyTo = copyFromStart - copyLength; 
                    numericUpDownCopyTo.Value = copyTo;
                }
            }

            enableCopyToNumericUpDownEvents(true);

            // A caller that ignores the result still gets the corrected control.
            return state;
        }

        /// <summary>
        /// Rebuilds the insert/paste wording from the overwrite box, the before/after choice, the
        /// selected rotation and the target year. The "When" group is shown only when not
        /// overwriting.
        /// </summary>
        private void UpdatePasteRotationText()
        {
            // Before and After only matter when inserting, so the group is hidden in overwrite
            // mode.
            groupBoxWhen.Visible = !checkBoxOverwrite.Checked;

            // Uses the combo's text rather than its selection, so the wording follows whatever
            // name the combo shows.
            var rotation = comboBoxRotations.Text;
            var ypr = (int)numericUpDownInsertAt.Value;
            // Starts from the current texts so the word swaps below act on whatever the titles
            // already say.
            var title1 = groupBoxInsertRotation.Text;
            var title2 = labelPasteRotationAtYear.Text;
            var title3 = labelPasteRotation.Text;

            // No rotation with that exact name gives null, and then no length suffix is shown.
            var r = theRotations.Find(t => t.Name.Equals(rotation));
            var lenStr = "";
            if (r != null) lenStr = " (len=" + r.Length + ")";

            // Blank text replaces only the status line; the group title and year label keep their
            // current wording.
            if (string.IsNullOrWhiteSpace(comboBoxRotations.Text))
            {
                title3 = "No rotations available. To create a rotation go to the tools menu - Rotation Editor.";
            }
            else if (checkBoxOverwrite.Checked)
            {
                // Titles are toggled by word swaps, so these texts must keep the words "insert",
                // "paste" and "before" for the swaps to apply.
                title1 = title1.Replace("insert", "paste");
                title2 = "Paste over";
                // In overwrite mode the year shown is one later when After is checked. Checking
                // overwrite forces Before, so this applies only if After is set afterwards.
                if (radioButtonInsertAfter.Checked)
                    ypr++;
                title3 = "Paste rotation '" + rotation + "'" + lenStr + " over crop year " + ypr;
            }
            else
            {
                title1 = title1.Replace("paste", "insert");
                // Reset to "Insert before" each time, so toggling After on and off never has to
                // undo an earlier swap.
                title2 = "Insert before";
                title3 = "Insert rotation '" + rotation + "'" + lenStr + " before crop year " + ypr;
                // Example: rotation 'A' of length 2, year 2021 and After checked reads "Insert
                // rotation 'A' (len=2) after crop year 2021".
                if (radioButtonInsertAfter.Checked)
                {
                    title2 = title2.Replace("before", "after");
                    title3 = title3.Replace("before", "after");
                }
            }

            groupBoxInsertRotation.Text = title1;
            labelPasteRotation.Text = title3;
            labelPasteRotationAtYear.Text = title2;
            groupBoxInsertRotation.Refresh();
            labelPasteRotation.Refresh();
            labelPasteRotationAtYear.Refresh();

        }

        /// <summary>
        /// Loads the rotation list and seeds the insert controls. Must run after Init, because the
        /// year bounds come from MinCropYear and MaxCropYear.
        /// </summary>
        public void InitPasteCropYear(int rotStartYear, int rotLength, int currentYear, List<TManageCropYearsRotation> rotationList)
        {
            // Only the reference is stored. Name lookups in UpdatePasteRotationText and the combo
            // handler search this same list.
            theRotations = rotationList;
            List<string> rotationStrList = new List<string>();
            // Names are bound rather than objects, so the combo text is the rotation name that
            // getResultsRotation returns.
            foreach(var r in rotationList)
                rotationStrList.Add(r.Name);

            // The data source is cleared first so the new name list replaces the old binding
            // rather than being added to it.
            comboBoxRotations.DataSource = null;
            comboBoxRotations.DataBindings.Clear();
            comboBoxRotations.DataSource = rotationStrList;

            try
            {
                // If any assignment in this block throws, such as a currentYear outside the bounds
                // in force, the rest of the block is skipped and the error is logged.
                numericUpDownInsertAt.Minimum = MinCropYear;
                numericUpDownInsertAt.Value = currentYear;
                numericUpDownInsertAt.Maximum = MaxCropYear;

                numericUpDownInsertStartRotation.Minimum = MinCropYear;
                numericUpDownInsertStartRotation.Value = rotStartYear;
                // One past the last year, matching copy-to's forward limit.
                numericUpDownInsertStartRotation.Maximum = MaxCropYear + 1;
                // Length is clamped to 1 through 8, matching the length control's designer range,
                // so the Value assignment does not throw.
                if (rotLength < 1) rotLength = 1;
                else if (rotLength > 8) rotLength = 8;
                numericUpDownInsertLengthRotation.Value = rotLength;
            }
            catch (Exception ex)
            {
                // Logged under the class prefix alone, with no method name after it.
                Log.WriteEntry(ex.Message, className ?? "", Log.Error);
            }

            // With no rotations the insert tab is disabled and shows a warning.
            // tabControl1_Selected also keeps OK disabled on that tab.
            if (rotationStrList.Count.Equals(0))
            {
                groupBoxInsertAtYear.Enabled = false;
                groupBoxInsertRotation.Enabled = false;
                labelPasteRotation.Text = "There are no active rotations.";
                labelPasteRotation.BackColor = Color.Red;
            }

            // The overwrite box is hidden when there is nothing to paste.
            checkBoxOverwrite.Visible = (!rotationStrList.Count.Equals(0));

            // When the combo text is blank, as with no rotations, this replaces the text set above
            // with the Rotation Editor hint, while the red background stays.
            UpdatePasteRotationText();
        }

        /// <summary>
        /// Returns the chosen rotation name, which is empty if none is chosen. The out parameters
        /// carry the overwrite flag, the start year and the length from their controls.
        /// </summary>
        public string getResultsRotation(out bool overwrite, out int rotStartYear, out int rotLength)
        {
            // The values are read from the controls as they stand, with no range check. The length
            // is whatever the 1-to-8 control holds.
            rotStartYear = (int)numericUpDownInsertStartRotation.Value;
            rotLength = (int)numericUpDownInsertLengthRotation.Value;
            overwrite = checkBoxOverwrite.Checked;
            // Text rather than SelectedItem, so this is the name the combo displays.
            return comboBoxRotations.Text;
        }

        /// <summary>
        /// Lists every year affected by the add or delete tab. The list is empty if no tab is
        /// selected, or if neither radio in the tab matched, because startYear then stays
        /// int.MaxValue.
        /// </summary>
        public List<int> getResults()
        {
            // An empty list means there is nothing to add or delete. The caller gets no years
            // rather than an error.
            List<int> years = new List<int>();

            if (tabControl1.SelectedTab == null)
                return years;

            // Sentinels: if no branch assigns these, startYear stays int.MaxValue, which fails the
            // < 2100 check.
            int startYear = int.MaxValue;
            int lastYear = int.MinValue;
            int length;

            var selTab = tabControl1.SelectedTab;
            NumericUpDown control = null;
            // The copy, create and insert tabs match no branch here, so they also give an empty
            // list.
            if (selTab.Equals(tabPageAdd))
            {
                control = numericUpDownAdd;
                length = System.Convert.ToInt32(control.Value);
                // For example, adding 3 before a first year of 2015 gives 2012 through 2014.
                if (radioButtonAddBefore.Checked)
                {
                    startYear = MinCropYear - length;
                    lastYear = MinCropYear - 1;
                }
                else if (radioButtonAddAfter.Checked)
                {
                    startYear = MaxCropYear + 1;
                    lastYear = MaxCropYear + length;
                }
            }
            else if (selTab.Equals(tabPageDelete))
            {
                control = numericUpDownDelete;
                length = System.Convert.ToInt32(control.Value);
                if (radioButtonDeleteToEnd.Checked)
                {
                    // For example, deleting 3 at the end with a last year of 2024 gives 2022
                    // through 2024.
                    startYear = MaxCropYear - length + 1;
                    lastYear = MaxCropYear;
                }
                else if (radioButtonDeleteFromStart.Checked)
                {
                    // For example, deleting 2 from the start with a first year of 2015 gives 2015
                    // and 2016.
                    startYear = MinCropYear;
                    lastYear = MinCropYear + length - 1;
                }
            }

            // Years are emitted only when startYear is below 2100. For example, adding 2 after a
            // last year of 2024 gives 2025 and 2026.
            if (startYear < 2100)
            {
                // The loop is inclusive. If lastYear is below startYear, nothing is added.
                for (int i = startYear; i <= lastYear; i++)
                    years.Add(i);
            }

            return years;
        }

        /// <summary>
        /// Reports the operation chosen by the selected tab, together with its year range.
        /// includeApps is filled only on the copy tab, in the order Nutrient, Fertilizer, Lime, and
        /// on the create tab, in the order Nutrient, Fertilizer.
        /// </summary>
        public STCropYears getResults(out int startYear, out int lastYear, out int copyToYear, out List<bool> includeApps)
        {
            // The outputs start as sentinels, so a tab or radio that sets nothing ends as
            // Undefined through the range check at the end.
            startYear = int.MaxValue;
            lastYear = int.MinValue;
            copyToYear = int.MinValue;
            includeApps = new List<bool>();

            // Read up front and read again in the add and delete branches; no other tab uses
            // length.
            int length = System.Convert.ToInt32(numericUpDownAdd.Value);
            STCropYears action = STCropYears.Undefined;
            // Each branch below compares the selected page against one tab to pick the action.
            var selTab = tabControl1.SelectedTab;
            NumericUpDown control = null;
            if (selTab.Equals(tabPageAdd))
            {
                action = STCropYears.Add;
                control = numericUpDownAdd;
                length = System.Convert.ToInt32(control.Value);
                if (radioButtonAddBefore.Checked)
                {
                    startYear = MinCropYear - length;
                    // For example, adding 3 before a first year of 2015 reports start 2012 and
                    // last 2014.
                    lastYear = MinCropYear - 1;
                }
                else if (radioButtonAddAfter.Checked)
                {
                    startYear = MaxCropYear + 1;
                    lastYear = MaxCropYear + length;
                }
            }
            else if (selTab.Equals(tabPageDelete))
            {
                action = STCropYears.Delete;
                control = numericUpDownDelete;
                length = System.Convert.ToInt32(control.Value);
                if (radioButtonDeleteToEnd.Checked)
                {
                    // Deleting n years at the end removes the last n years. For example, n = 2
                    // with a last year of 2024 removes 2023 and 2024.
                    startYear = MaxCropYear - length + 1;
                    lastYear = MaxCropYear;
                }
                else if (radioButtonDeleteFromStart.Checked)
                {
                    // Deleting n years from the start removes the first n years. For example, n =
                    // 2 with a first year of 2015 removes 2015 and 2016.
                    startYear = MinCropYear;
                    lastYear = MinCropYear + length - 1;
                }
            }
            else if (selTab.Equals(tabPageCopy))
            {
                action = STCropYears.Copy;
                // Copy reports the range as chosen, with the target year in copyToYear. The block
                // length is lastYear - startYear + 1.
                startYear = System.Convert.ToInt32(numericUpDownStart.Value);
                lastYear = System.Convert.ToInt32(numericUpDownEnd.Value);
                copyToYear = System.Convert.ToInt32(numericUpDownCopyTo.Value);

                if (checkBox1.Checked)
                    includeApps.Add(true);
                else
                    includeApps.Add(false);

                if (checkBox2.Checked)
                    includeApps.Add(true);
                else
                    includeApps.Add(false);

                if (checkBox3.Checked)
                    includeApps.Add(true);
                else
                    includeApps.Add(false);
            }
            else if (selTab.Equals(tabPageCreate))
            {
                action = STCropYears.Create;
                // Create reports only the range and two flags; copyToYear keeps its sentinel,
                // which the final check ignores.
                startYear = System.Convert.ToInt32(numericUpDownRotStart.Value);
                lastYear = System.Convert.ToInt32(numericUpDownRotEnd.Value);

                if (checkBoxRotNutrient.Checked)
                    includeApps.Add(true);
                else
                    includeApps.Add(false);

                if (checkBoxRotFertilizer.Checked)
                    includeApps.Add(true);
                else
                    includeApps.Add(false);
            }
            else if (selTab.Equals(tabPageInsertRotation))
            {
                action = STCropYears.InsertRotation;
                // Insert reports a pair of years, not the rotation. The name and length come from
                // getResultsRotation.
                var y = System.Convert.ToInt32(numericUpDownInsertAt.Value);
                // Inserting returns the pair of neighbouring years the rotation goes between:
                // Before y gives y-1 to y, and After gives y to y+1.
                if (radioButtonInsertBefore.Checked)
                {
                    startYear = y - 1;
                    lastYear = y;
                }
                else
                {
                    startYear = y;
                    lastYear = y + 1;
                }
            }

            // Any range reaching 1980 or earlier, or 2100 or later, turns the result into
            // Undefined. This includes the untouched sentinels.
            if ((startYear <= 1980) || (lastYear >= 2100))
                action = STCropYears.Undefined;

            return action;
        }

        /// <summary>
        /// Fires when the user changes tabs. The Load handler also calls it directly with null
        /// event arguments, and the body never reads e.
        /// </summary>
        private void tabControl1_Selected(object sender, TabControlEventArgs e)
        {
            if (tabControl1.SelectedTab != null)
            {
                // The chosen tab is saved in settings so the dialog reopens on the same tab.
                Properties.Settings.Default.ManageCropYearsTabIndex = tabControl1.SelectedIndex;

                if (tabControl1.SelectedTab.Equals(tabPageInsertRotation)) // Don't enable OK button if no rotations are available.
                    buttonOk.Enabled = (theRotations.Count > 0);
                else
                    buttonOk.Enabled = true;
                buttonOk.Refresh();

                // Re-ranges the count control for the new tab, which also rebuilds its summary
                // sentence.
                UpdateNumericUpDown();
            }
        }

        /// <summary>
        /// Restores the saved tab. An index outside the tab list throws; that is caught and logged
        /// as a warning, and the designer's tab is kept.
        /// </summary>
        private void DialogManageCropYears_Load(object sender, EventArgs e)
        {
            try
            {
                int tabIndex = Properties.Settings.Default.ManageCropYearsTabIndex;
                tabControl1.SelectedTab = tabControl1.TabPages[tabIndex];
                // Called directly because assigning SelectedTab does not raise Selected when that
                // tab is already selected.
                tabControl1_Selected(sender, null);
            }
            catch (Exception ex)
            {
                Log.WriteEntry(ex.Message, className + "DialogManageCropYears_Load()", Log.Warning);
            }
        }

        /// <summary>
        /// The title-bar help button and the HelpRequested event open different topic ids. Both go
        /// through HelpTopics.SnapPlusHelp with this form as owner.
        /// </summary>
        private void DialogManageCropYears_HelpButtonClicked(object sender, CancelEventArgs e)
        {
            string topic = "679";
            HelpTopics.SnapPlusHelp(this, topic);
        }

        private void DialogManageCropYears_HelpRequested(object sender, HelpEventArgs hlpevent)
        {
            string topic = "672";
            HelpTopics.SnapPlusHelp(this, topic);
        }

        /// <summary>
        /// The add and delete radios sit in separate group boxes, so Windows Forms does not make
        /// them mutually exclusive. Choosing one side clears the other side's radios, with handlers
        /// detached so clearing them does not recurse here.
        /// </summary>
        private void radioButton_CheckedChanged(object sender, EventArgs e)
        {
            NumericUpDown control = numericUpDownAdd;

            // Radios that share a group box raise CheckedChanged for both the newly checked and
            // the newly cleared one, so one click runs this method twice.
            if (sender == radioButtonAddAfter || sender == radioButtonAddBefore)
            {
                control = numericUpDownDelete;

                radioButtonDeleteToEnd.CheckedChanged -= radioButton_CheckedChanged;
                radioButtonDeleteFromStart.CheckedChanged -= radioButton_CheckedChanged;

                radioButtonDeleteToEnd.Checked = false;
                radioButtonDeleteFromStart.Checked = false;

                radioButtonDeleteToEnd.CheckedChanged += radioButton_CheckedChanged;
                radioButtonDeleteFromStart.CheckedChanged += radioButton_CheckedChanged;
            }
            else
            {
                radioButtonAddBefore.CheckedChanged -= radioButton_CheckedChanged;
                radioButtonAddAfter.CheckedChanged -= radioButton_CheckedChanged;

                radioButtonAddBefore.Checked = false;
                radioButtonAddAfter.Checked = false;

                radioButtonAddBefore.CheckedChanged += radioButton_CheckedChanged;
                radioButtonAddAfter.CheckedChanged += radioButton_CheckedChanged;
            }

            UpdateLabels(control);
            // UpdateNumericUpDown then rebuilds the sentence for the control that belongs to the
            // visible tab.
            UpdateNumericUpDown();
        }

        /// <summary>
        /// Also fires when UpdateLabels or UpdateNumericUpDown changes the value itself, as long as
        /// the handler is attached.
        /// </summary>
        private void numericUpDownAdd_ValueChanged(object sender, EventArgs e)
        {
            NumericUpDown control = sender as NumericUpDown;
            UpdateLabels(control);
        }

        private void numericUpDownDelete_ValueChanged(object sender, EventArgs e)
        {
            NumericUpDown control = sender as NumericUpDown;
            UpdateLabels(control);
        }

        /// <summary>
        /// Text example: a range of 2018 to 2020 with copy-to 2021 reads "Copy 3 crop years 2018 -
        /// 2020  to  2021".
        /// </summary>
        private void UpdateInfoLabel()
        {
            // Reads the controls directly, so it must run after any clamping for the text to
            // match.
            int start = System.Convert.ToInt32(numericUpDownStart.Value);
            int end = System.Convert.ToInt32(numericUpDownEnd.Value);
            int range = (end - start) + 1;
            int copyToYear = System.Convert.ToInt32(numericUpDownCopyTo.Value);

            string label = "Copy " + range.ToString() + " crop year";
            // One year drops the dash form. For example, 2018 with copy-to 2021 reads "Copy 1 crop
            // year 2018 to 2021".
            if (range == 1)
            {
                label += " " + start.ToString() + " to " + copyToYear;
            }
            else
            {
                label += "s " + start.ToString() + " - " + end.ToString() + "  to  " + copyToYear;
            }

            labelInfo.Text = label;
        }

        /// <summary>
        /// The sender is the copy control that changed. UpdateCopyToParameters uses it to decide
        /// which end of the range follows the other.
        /// </summary>
        private void numericUpDownCopy_ValueChanged(object sender, EventArgs e)
        {
            NumericUpDown control = sender as NumericUpDown;
            UpdateCopyToParameters(control);
        }

        /// <summary>
        /// Keeps the create range ordered and no longer than 8 years. Start may equal end, giving a
        /// one-year rotation.
        /// </summary>
        private void numericUpDownRot_ValueChanged(object sender, EventArgs e)
        {
            try
            {
                NumericUpDown control = sender as NumericUpDown;

                decimal start = numericUpDownRotStart.Value;
                decimal end = numericUpDownRotEnd.Value;
                // Taken from the values before any correction. For example, 2017 to 2025 gives 9.
                int range = (int)(end - start) + 1;

                if (control.Equals(numericUpDownRotEnd))
                {
                    if (end <= start)
                    {
                        // Setting Value raises ValueChanged again, and the second pass finds end
                        // equal to start and does nothing.
                        control.Value = start;
                    }
                    else if (range > 8)
                    {
                        // A range over 8 is walked back one year at a time. Each decrement raises
                        // ValueChanged again until the range is 8 or less. For example, start 2017
                        // with end set to 2025 (9 years) ends at 2024.
                        numericUpDownRotEnd.Value--;
                    }
                }
                else if (control.Equals(numericUpDownRotStart))
                {
                    // Mirror of the end rules: a start at or above end snaps to end.
                    if (start >= end)
                    {
                        control.Value = end;
                    }
                    else if (range > 8)
                    {
                        // Each increment re-enters this handler until the range is 8. For example,
                        // end 2024 with start set to 2015 (10 years) stops at 2017.
                        numericUpDownRotStart.Value++;
                    }
                }
            }
            catch (Exception ex)
            {
                Log.WriteEntry(ex.Message, className + "numericUpDownRot_ValueChanged()", Log.Error);
            }
        }

        /// <summary>
        /// Shared handler for every insert-tab control.
        /// </summary>
        private void pasteRotationControl_ValueChanged(object sender, EventArgs e)
        {
            // The combo is wired through both SelectionChangeCommitted and SelectedValueChanged,
            // so one pick can run this branch twice, setting the same values.
            if (sender == comboBoxRotations)
            {
                if (comboBoxRotations.SelectedItem != null)
                {
                    // SelectedItem is the bound name string, and the rotation is found by exact
                    // name.
                    var r = theRotations.Find(f => f.Name.Equals(comboBoxRotations.SelectedItem.ToString()));
                    if (r != null)
                    {
                        // RotationLength records the rotation's length even when the length
                        // control cannot take it.
                        RotationLength = r.Length;
                        // A rotation length is copied to the length control only if it is between
                        // 1 and that control's Maximum; otherwise the old value stays.
                        if(r.Length > 0 && r.Length <= numericUpDownInsertLengthRotation.Maximum)
                            numericUpDownInsertLengthRotation.Value = r.Length;
                    }
                }
            }
            else if(sender == checkBoxOverwrite)
            {
                // Unchecking overwrite changes no radio, so the earlier Before or After choice
                // reappears with the When group.
                if (checkBoxOverwrite.Checked)
                {
                    radioButtonInsertBefore.CheckedChanged -= pasteRotationControl_ValueChanged;
                    radioButtonInsertAfter.CheckedChanged -= pasteRotationControl_ValueChanged;

                    // Overwrite always works from Before. The radios are set with handlers
                    // detached, and UpdatePasteRotationText below refreshes the text once.
                    radioButtonInsertBefore.Checked = true;
                    radioButtonInsertAfter.Checked = false;

                    radioButtonInsertBefore.CheckedChanged += pasteRotationControl_ValueChanged;
                    radioButtonInsertAfter.CheckedChanged += pasteRotationControl_ValueChanged;
                }
            }

            // Every sender ends here, including the radios and the year control, to rebuild the
            // wording.
            UpdatePasteRotationText();
        }

        /// <summary>
        /// The Nutrient box on the create tab opens the same topic id as the title-bar help button.
        /// </summary>
        private void checkBoxRotNutrient_HelpRequested(object sender, HelpEventArgs hlpevent)
        {
            string topic = "679";
            HelpTopics.SnapPlusHelp(this, topic);
        }

        /// <summary>
        /// Switching direction swaps the group title and recomputes the copy-to window. Init must
        /// have filled title first.
        /// </summary>
        private void checkBoxCopyForward_CheckedChanged(object sender, EventArgs e)
        {
            // checkBoxCopyForward is the only control wired to this handler, so the cast holds.
            copyForward = ((CheckBox)sender).Checked;
            if (copyForward)
                groupBoxCopyPanel.Text = title[0];
            else
                groupBoxCopyPanel.Text = title[1];
            groupBoxCopyPanel.Refresh();

            // Passing null makes UpdateCopyToParameters skip the range-ordering rule and only
            // recompute the copy-to window.
            UpdateCopyToParameters(null);
        }

        /// <summary>
        /// Releases the components container, then lets the base Form dispose its child controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Adds the tabs in the order Add, Copy, Delete, Create, Insert Rotation, and the saved tab
        /// index refers to that order. The designer year bounds of 2000 to 2050 and count Maximum
        /// of 16 hold only until Init, InitPasteCropYear and UpdateNumericUpDown replace them.
        /// radioButtonAddAfter and radioButtonDeleteFromStart both start checked, because each
        /// Checked is set before its handler is attached. The copy controls get their ValueChanged
        /// handlers here, which is why InitializeNumericUpDown detaches them before seeding.
        /// </summary>
        private void InitializeComponent()
        {
            panelRange = new Panel();
            tabControl1 = new TabControl();
            tabPageAdd = new TabPage();
            labelAdd = new Label();
            groupBox1 = new GroupBox();
            radioButtonAddBefore = new RadioButton();
            radioButtonAddAfter = new RadioButton();
            numericUpDownAdd = new NumericUpDown();
            labelSelectAdd = new Label();
            tabPageCopy = new TabPage();
            label1 = new Label();
            groupBox2 = new GroupBox();
            checkBox3 = new CheckBox();
            checkBox2 = new CheckBox();
            checkBox1 = new CheckBox();
            groupBoxCopyPanel = new GroupBox();
            checkBoxCopyForward = new CheckBox();
            labelInfo = new Label();
            labelCopy2Year = new Label();
            labelRangeEnd = new Label();
            labelRangeStart = new Label();
            numericUpDownCopyTo = new NumericUpDown();
            numericUpDownEnd = new NumericUpDown();
            numericUpDownStart = new NumericUpDown();
            tabPageDelete = new TabPage();
            labelDelete = new Label();
            groupBoxDelete = new GroupBox();
            radioButtonDeleteToEnd = new RadioButton();
            radioButtonDeleteFromStart = new RadioButton();
            numericUpDownDelete = new NumericUpDown();
            labelSelectDelete = new Label();
            labelDeleteWarning = new Label();
            tabPageCreate = new TabPage();
            labelActual = new Label();
            groupBox3 = new GroupBox();
            checkBoxRotFertilizer = new CheckBox();
            checkBoxRotNutrient = new CheckBox();
            groupBox4 = new GroupBox();
            label3 = new Label();
            label4 = new Label();
            numericUpDownRotEnd = new NumericUpDown();
            numericUpDownRotStart = new NumericUpDown();
            tabPageInsertRotation = new TabPage();
            checkBoxOverwrite = new CheckBox();
            groupBoxInsertAtYear = new GroupBox();
            groupBoxWhen = new GroupBox();
            radioButtonInsertAfter = new RadioButton();
            radioButtonInsertBefore = new RadioButton();
            labelPasteRotationAtYear = new Label();
            numericUpDownInsertAt = new NumericUpDown();
            groupBoxInsertRotation = new GroupBox();
            groupBoxRotation = new GroupBox();
            numericUpDownInsertStartRotation = new NumericUpDown();
            numericUpDownInsertLengthRotation = new NumericUpDown();
            labelRotationLength = new Label();
            labelStartRotation = new Label();
            labelSelectRotation = new Label();
            comboBoxRotations = new ComboBox();
            labelPasteRotation = new Label();
            labelRotation = new Label();
            panelFooter = new Panel();
            buttonOk = new Button();
            buttonCancel = new Button();
            panelRange.SuspendLayout();
            tabControl1.SuspendLayout();
            tabPageAdd.SuspendLayout();
            groupBox1.SuspendLayout();
            ((ISupportInitialize)numericUpDownAdd).BeginInit();
            tabPageCopy.SuspendLayout();
            groupBox2.SuspendLayout();
            groupBoxCopyPanel.SuspendLayout();
            ((ISupportInitialize)numericUpDownCopyTo).BeginInit();
            ((ISupportInitialize)numericUpDownEnd).BeginInit();
            ((ISupportInitialize)numericUpDownStart).BeginInit();
            tabPageDelete.SuspendLayout();
            groupBoxDelete.SuspendLayout();
            ((ISupportInitialize)numericUpDownDelete).BeginInit();
            tabPageCreate.SuspendLayout();
            groupBox3.SuspendLayout();
            groupBox4.SuspendLayout();
            ((ISupportInitialize)numericUpDownRotEnd).BeginInit();
            ((ISupportInitialize)numericUpDownRotStart).BeginInit();
            tabPageInsertRotation.SuspendLayout();
            groupBoxInsertAtYear.SuspendLayout();
            groupBoxWhen.SuspendLayout();
            ((ISupportInitialize)numericUpDownInsertAt).BeginInit();
            groupBoxInsertRotation.SuspendLayout();
            groupBoxRotation.SuspendLayout();
            ((ISupportInitialize)numericUpDownInsertStartRotation).BeginInit();
            ((ISupportInitialize)numericUpDownInsertLengthRotation).BeginInit();
            panelFooter.SuspendLayout();
            SuspendLayout();
            // 
            // panelRange
            // 
            panelRange.Controls.Add(tabControl1);
            panelRange.Controls.Add(labelRotation);
            panelRange.Dock = DockStyle.Fill;
            panelRange.Location = new Point(0, 0);
            panelRange.Name = "panelRange";
            panelRange.Size = new Size(522, 279);
            panelRange.TabIndex = 1;
            // 
            // tabControl1
            // 
            tabControl1.Controls.Add(tabPageAdd);
            tabControl1.Controls.Add(tabPageCopy);
            tabControl1.Controls.Add(tabPageDelete);
            tabControl1.Controls.Add(tabPageCreate);
            tabControl1.Controls.Add(tabPageInsertRotation);
            tabControl1.Dock = DockStyle.Fill;
            tabControl1.Location = new Point(0, 25);
            tabControl1.Name = "tabControl1";
            tabControl1.SelectedIndex = 0;
            tabControl1.Size = new Size(522, 254);
            tabControl1.TabIndex = 5;
            tabControl1.Selected += tabControl1_Selected;
            // 
            // tabPageAdd
            // 
            tabPageAdd.BackColor = SystemColors.ActiveBorder;
            tabPageAdd.Controls.Add(labelAdd);
            tabPageAdd.Controls.Add(groupBox1);
            tabPageAdd.Controls.Add(numericUpDownAdd);
            tabPageAdd.Controls.Add(labelSelectAdd);
            tabPageAdd.Location = new Point(4, 25);
            tabPageAdd.Name = "tabPageAdd";
            tabPageAdd.Padding = new Padding(3);
            tabPageAdd.Size = new Size(514, 225);
            tabPageAdd.TabIndex = 1;
            tabPageAdd.Text = "Add crop years";
            // 
            // labelAdd
            // 
            labelAdd.Dock = DockStyle.Top;
            labelAdd.Font = new Font("Arial", 9.75F, FontStyle.Bold, GraphicsUnit.Point, 0);
            labelAdd.Location = new Point(3, 52);
            labelAdd.Name = "labelAdd";
            labelAdd.Size = new Size(508, 30);
            labelAdd.TabIndex = 13;
            labelAdd.Text = "Add xx years the end of the rotation";
            labelAdd.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // groupBox1
            // 
            groupBox1.Controls.Add(radioButtonAddBefore);
            groupBox1.Controls.Add(radioButtonAddAfter);
            groupBox1.Dock = DockStyle.Top;
            groupBox1.Location = new Point(3, 3);
            groupBox1.Name = "groupBox1";
            groupBox1.Size = new Size(508, 49);
            groupBox1.TabIndex = 12;
            groupBox1.TabStop = false;
            groupBox1.Text = "I want to:";
            // 
            // radioButtonAddBefore
            // 
            radioButtonAddBefore.AutoSize = true;
            radioButtonAddBefore.Font = new Font("Arial", 9.75F, FontStyle.Bold, GraphicsUnit.Point, 0);
            radioButtonAddBefore.Location = new Point(237, 21);
            radioButtonAddBefore.Name = "radioButtonAddBefore";
            radioButtonAddBefore.Size = new Size(147, 20);
            radioButtonAddBefore.TabIndex = 11;
            radioButtonAddBefore.Text = "Add previous years";
            radioButtonAddBefore.UseVisualStyleBackColor = true;
            radioButtonAddBefore.CheckedChanged += radioButton_CheckedChanged;
            // 
            // radioButtonAddAfter
            // 
            radioButtonAddAfter.AutoSize = true;
            radioButtonAddAfter.Checked = true;
            radioButtonAddAfter.Font = new Font("Arial", 9.75F, FontStyle.Bold, GraphicsUnit.Point, 0);
            radioButtonAddAfter.Location = new Point(7, 20);
            radioButtonAddAfter.Name = "radioButtonAddAfter";
            radioButtonAddAfter.Size = new Size(133, 20);
            radioButtonAddAfter.TabIndex = 10;
            radioButtonAddAfter.TabStop = true;
            radioButtonAddAfter.Text = "Add years to end";
            radioButtonAddAfter.UseVisualStyleBackColor = true;
            radioButtonAddAfter.CheckedChanged += radioButton_CheckedChanged;
            // 
            // numericUpDownAdd
            // 
            numericUpDownAdd.Location = new Point(167, 90);
            numericUpDownAdd.Maximum = 16;
            numericUpDownAdd.Minimum = 1;
            numericUpDownAdd.Name = "numericUpDownAdd";
            numericUpDownAdd.Size = new Size(80, 22);
            numericUpDownAdd.TabIndex = 5;
            numericUpDownAdd.TextAlign = HorizontalAlignment.Center;
            numericUpDownAdd.Value = 1;
            numericUpDownAdd.ValueChanged += numericUpDownAdd_ValueChanged;
            // 
            // labelSelectAdd
            // 
            labelSelectAdd.Location = new Point(13, 89);
            labelSelectAdd.Name = "labelSelectAdd";
            labelSelectAdd.Size = new Size(156, 20);
            labelSelectAdd.TabIndex = 7;
            labelSelectAdd.Text = "Select number of years:";
            labelSelectAdd.TextAlign = ContentAlignment.MiddleRight;
            // 
            // tabPageCopy
            // 
            tabPageCopy.BackColor = SystemColors.ActiveBorder;
            tabPageCopy.Controls.Add(label1);
            tabPageCopy.Controls.Add(groupBox2);
            tabPageCopy.Controls.Add(groupBoxCopyPanel);
            tabPageCopy.Location = new Point(4, 25);
            tabPageCopy.Name = "tabPageCopy";
            tabPageCopy.Padding = new Padding(3);
            tabPageCopy.Size = new Size(514, 225);
            tabPageCopy.TabIndex = 2;
            tabPageCopy.Text = "Copy crop years";
            // 
            // label1
            // 
            label1.AutoSize = true;
            label1.Location = new Point(50, 183);
            label1.Name = "label1";
            label1.Size = new Size(427, 32);
            label1.TabIndex = 17;
            label1.Text = "Important: If there are actual partial field applications in the copied years,\r\nchecking Nutrients will cause incorrect application rates.";
            label1.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // groupBox2
            // 
            groupBox2.Controls.Add(checkBox3);
            groupBox2.Controls.Add(checkBox2);
            groupBox2.Controls.Add(checkBox1);
            groupBox2.Dock = DockStyle.Top;
            groupBox2.Location = new Point(3, 108);
            groupBox2.Name = "groupBox2";
            groupBox2.Size = new Size(508, 64);
            groupBox2.TabIndex = 13;
            groupBox2.TabStop = false;
            groupBox2.Text = "I want to copy applications:";
            // 
            // checkBox3
            // 
            checkBox3.AutoSize = true;
            checkBox3.Location = new Point(284, 28);
            checkBox3.Name = "checkBox3";
            checkBox3.Size = new Size(55, 20);
            checkBox3.TabIndex = 2;
            checkBox3.Text = "Lime";
            checkBox3.UseVisualStyleBackColor = true;
            // 
            // checkBox2
            // 
            checkBox2.AutoSize = true;
            checkBox2.Location = new Point(158, 28);
            checkBox2.Name = "checkBox2";
            checkBox2.Size = new Size(77, 20);
            checkBox2.TabIndex = 1;
            checkBox2.Text = "Fertilizer";
            checkBox2.UseVisualStyleBackColor = true;
            // 
            // checkBox1
            // 
            checkBox1.AutoSize = true;
            checkBox1.Location = new Point(15, 28);
            checkBox1.Name = "checkBox1";
            checkBox1.Size = new Size(72, 20);
            checkBox1.TabIndex = 0;
            checkBox1.Text = "Nutrient";
            checkBox1.UseVisualStyleBackColor = true;
            // 
            // groupBoxCopyPanel
            // 
            groupBoxCopyPanel.Controls.Add(checkBoxCopyForward);
            groupBoxCopyPanel.Controls.Add(labelInfo);
            groupBoxCopyPanel.Controls.Add(labelCopy2Year);
            groupBoxCopyPanel.Controls.Add(labelRangeEnd);
            groupBoxCopyPanel.Controls.Add(labelRangeStart);
            groupBoxCopyPanel.Controls.Add(numericUpDownCopyTo);
            groupBoxCopyPanel.Controls.Add(numericUpDownEnd);
            groupBoxCopyPanel.Controls.Add(numericUpDownStart);
            groupBoxCopyPanel.Dock = DockStyle.Top;
            groupBoxCopyPanel.Location = new Point(3, 3);
            groupBoxCopyPanel.Name = "groupBoxCopyPanel";
            groupBoxCopyPanel.Size = new Size(508, 105);
            groupBoxCopyPanel.TabIndex = 12;
            groupBoxCopyPanel.TabStop = false;
            groupBoxCopyPanel.Text = "I want to copy the year range into the rotation";
            // 
            // checkBoxCopyForward
            // 
            checkBoxCopyForward.AutoSize = true;
            checkBoxCopyForward.Checked = true;
            checkBoxCopyForward.CheckState = CheckState.Checked;
            checkBoxCopyForward.Location = new Point(23, 21);
            checkBoxCopyForward.Name = "checkBoxCopyForward";
            checkBoxCopyForward.Size = new Size(102, 20);
            checkBoxCopyForward.TabIndex = 16;
            checkBoxCopyForward.Text = "Copy forward";
            checkBoxCopyForward.UseVisualStyleBackColor = true;
            checkBoxCopyForward.CheckedChanged += checkBoxCopyForward_CheckedChanged;
            // 
            // labelInfo
            // 
            labelInfo.Dock = DockStyle.Bottom;
            labelInfo.ForeColor = Color.SeaGreen;
            labelInfo.Location = new Point(3, 86);
            labelInfo.Name = "labelInfo";
            labelInfo.Size = new Size(502, 16);
            labelInfo.TabIndex = 15;
            labelInfo.Text = "Copy crop years";
            labelInfo.TextAlign = ContentAlignment.TopCenter;
            // 
            // labelCopy2Year
            // 
            labelCopy2Year.AutoSize = true;
            labelCopy2Year.Location = new Point(370, 32);
            labelCopy2Year.Name = "labelCopy2Year";
            labelCopy2Year.Size = new Size(82, 16);
            labelCopy2Year.TabIndex = 14;
            labelCopy2Year.Text = "Copy to year";
            // 
            // labelRangeEnd
            // 
            labelRangeEnd.AutoSize = true;
            labelRangeEnd.Location = new Point(237, 32);
            labelRangeEnd.Name = "labelRangeEnd";
            labelRangeEnd.Size = new Size(70, 16);
            labelRangeEnd.TabIndex = 13;
            labelRangeEnd.Text = "Range end";
            // 
            // labelRangeStart
            // 
            labelRangeStart.AutoSize = true;
            labelRangeStart.Location = new Point(128, 32);
            labelRangeStart.Name = "labelRangeStart";
            labelRangeStart.Size = new Size(75, 16);
            labelRangeStart.TabIndex = 12;
            labelRangeStart.Text = "Range start";
            // 
            // numericUpDownCopyTo
            // 
            numericUpDownCopyTo.Location = new Point(373, 51);
            numericUpDownCopyTo.Maximum = 2050;
            numericUpDownCopyTo.Minimum = 2000;
            numericUpDownCopyTo.Name = "numericUpDownCopyTo";
            numericUpDownCopyTo.Size = new Size(80, 22);
            numericUpDownCopyTo.TabIndex = 11;
            numericUpDownCopyTo.TextAlign = HorizontalAlignment.Center;
            numericUpDownCopyTo.Value = 2018;
            numericUpDownCopyTo.ValueChanged += numericUpDownCopy_ValueChanged;
            // 
            // numericUpDownEnd
            // 
            numericUpDownEnd.Location = new Point(239, 51);
            numericUpDownEnd.Maximum = 2050;
            numericUpDownEnd.Minimum = 2000;
            numericUpDownEnd.Name = "numericUpDownEnd";
            numericUpDownEnd.Size = new Size(80, 22);
            numericUpDownEnd.TabIndex = 10;
            numericUpDownEnd.TextAlign = HorizontalAlignment.Center;
            numericUpDownEnd.Value = 2018;
            numericUpDownEnd.ValueChanged += numericUpDownCopy_ValueChanged;
            // 
            // numericUpDownStart
            // 
            numericUpDownStart.Location = new Point(130, 51);
            numericUpDownStart.Maximum = 2050;
            numericUpDownStart.Minimum = 2000;
            numericUpDownStart.Name = "numericUpDownStart";
            numericUpDownStart.Size = new Size(80, 22);
            numericUpDownStart.TabIndex = 9;
            numericUpDownStart.TextAlign = HorizontalAlignment.Center;
            numericUpDownStart.Value = 2018;
            numericUpDownStart.ValueChanged += numericUpDownCopy_ValueChanged;
            // 
            // tabPageDelete
            // 
            tabPageDelete.BackColor = SystemColors.ActiveBorder;
            tabPageDelete.Controls.Add(labelDelete);
            tabPageDelete.Controls.Add(groupBoxDelete);
            tabPageDelete.Controls.Add(numericUpDownDelete);
            tabPageDelete.Controls.Add(labelSelectDelete);
            tabPageDelete.Controls.Add(labelDeleteWarning);
            tabPageDelete.Location = new Point(4, 25);
            tabPageDelete.Name = "tabPageDelete";
            tabPageDelete.Padding = new Padding(3);
            tabPageDelete.Size = new Size(514, 225);
            tabPageDelete.TabIndex = 0;
            tabPageDelete.Text = "Delete crop years";
            // 
            // labelDelete
            // 
            labelDelete.Dock = DockStyle.Top;
            labelDelete.Font = new Font("Arial", 9.75F, FontStyle.Bold, GraphicsUnit.Point, 0);
            labelDelete.Location = new Point(3, 52);
            labelDelete.Name = "labelDelete";
            labelDelete.Size = new Size(508, 30);
            labelDelete.TabIndex = 12;
            labelDelete.Text = "Delete xx years the end of the rotation";
            labelDelete.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // groupBoxDelete
            // 
            groupBoxDelete.Controls.Add(radioButtonDeleteToEnd);
            groupBoxDelete.Controls.Add(radioButtonDeleteFromStart);
            groupBoxDelete.Dock = DockStyle.Top;
            groupBoxDelete.Location = new Point(3, 3);
            groupBoxDelete.Name = "groupBoxDelete";
            groupBoxDelete.Size = new Size(508, 49);
            groupBoxDelete.TabIndex = 11;
            groupBoxDelete.TabStop = false;
            groupBoxDelete.Text = "I want to:";
            // 
            // radioButtonDeleteToEnd
            // 
            radioButtonDeleteToEnd.AutoSize = true;
            radioButtonDeleteToEnd.Location = new Point(241, 19);
            radioButtonDeleteToEnd.Name = "radioButtonDeleteToEnd";
            radioButtonDeleteToEnd.Size = new Size(139, 20);
            radioButtonDeleteToEnd.TabIndex = 8;
            radioButtonDeleteToEnd.Text = "Delete years at end";
            radioButtonDeleteToEnd.UseVisualStyleBackColor = true;
            radioButtonDeleteToEnd.CheckedChanged += radioButton_CheckedChanged;
            // 
            // radioButtonDeleteFromStart
            // 
            radioButtonDeleteFromStart.AutoSize = true;
            radioButtonDeleteFromStart.Checked = true;
            radioButtonDeleteFromStart.Location = new Point(11, 19);
            radioButtonDeleteFromStart.Name = "radioButtonDeleteFromStart";
            radioButtonDeleteFromStart.Size = new Size(162, 20);
            radioButtonDeleteFromStart.TabIndex = 7;
            radioButtonDeleteFromStart.TabStop = true;
            radioButtonDeleteFromStart.Text = "Delete years from start ";
            radioButtonDeleteFromStart.UseVisualStyleBackColor = true;
            radioButtonDeleteFromStart.CheckedChanged += radioButton_CheckedChanged;
            // 
            // numericUpDownDelete
            // 
            numericUpDownDelete.Location = new Point(167, 90);
            numericUpDownDelete.Maximum = 16;
            numericUpDownDelete.Minimum = 1;
            numericUpDownDelete.Name = "numericUpDownDelete";
            numericUpDownDelete.Size = new Size(80, 22);
            numericUpDownDelete.TabIndex = 8;
            numericUpDownDelete.TextAlign = HorizontalAlignment.Center;
            numericUpDownDelete.Value = 1;
            numericUpDownDelete.ValueChanged += numericUpDownDelete_ValueChanged;
            // 
            // labelSelectDelete
            // 
            labelSelectDelete.Location = new Point(13, 89);
            labelSelectDelete.Name = "labelSelectDelete";
            labelSelectDelete.Size = new Size(156, 20);
            labelSelectDelete.TabIndex = 9;
            labelSelectDelete.Text = "Select number of years:";
            labelSelectDelete.TextAlign = ContentAlignment.MiddleRight;
            // 
            // labelDeleteWarning
            // 
            labelDeleteWarning.Dock = DockStyle.Bottom;
            labelDeleteWarning.Font = new Font("Arial", 9.75F, FontStyle.Bold, GraphicsUnit.Point, 0);
            labelDeleteWarning.ForeColor = Color.Firebrick;
            labelDeleteWarning.Location = new Point(3, 162);
            labelDeleteWarning.Name = "labelDeleteWarning";
            labelDeleteWarning.Size = new Size(508, 60);
            labelDeleteWarning.TabIndex = 4;
            labelDeleteWarning.Text = "Note:  Deleteing crop years will delete all data, including  applications, associated with this field and crop year.";
            labelDeleteWarning.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // tabPageCreate
            // 
            tabPageCreate.BackColor = SystemColors.ActiveBorder;
            tabPageCreate.Controls.Add(labelActual);
            tabPageCreate.Controls.Add(groupBox3);
            tabPageCreate.Controls.Add(groupBox4);
            tabPageCreate.Location = new Point(4, 25);
            tabPageCreate.Name = "tabPageCreate";
            tabPageCreate.Padding = new Padding(3);
            tabPageCreate.Size = new Size(514, 225);
            tabPageCreate.TabIndex = 3;
            tabPageCreate.Text = "Create rotation";
            // 
            // labelActual
            // 
            labelActual.AutoSize = true;
            labelActual.Location = new Point(50, 168);
            labelActual.Name = "labelActual";
            labelActual.Size = new Size(403, 32);
            labelActual.TabIndex = 16;
            labelActual.Text = "Important: If there are actual partial field applications in this rotation, \r\nchecking Nutrients will cause incorrect application rates.";
            labelActual.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // groupBox3
            // 
            groupBox3.Controls.Add(checkBoxRotFertilizer);
            groupBox3.Controls.Add(checkBoxRotNutrient);
            groupBox3.Dock = DockStyle.Top;
            groupBox3.Location = new Point(3, 92);
            groupBox3.Name = "groupBox3";
            groupBox3.Size = new Size(508, 64);
            groupBox3.TabIndex = 15;
            groupBox3.TabStop = false;
            groupBox3.Text = "I want to include applications:";
            // 
            // checkBoxRotFertilizer
            // 
            checkBoxRotFertilizer.AutoSize = true;
            checkBoxRotFertilizer.Location = new Point(252, 28);
            checkBoxRotFertilizer.Name = "checkBoxRotFertilizer";
            checkBoxRotFertilizer.Size = new Size(77, 20);
            checkBoxRotFertilizer.TabIndex = 1;
            checkBoxRotFertilizer.Text = "Fertilizer";
            checkBoxRotFertilizer.UseVisualStyleBackColor = true;
            // 
            // checkBoxRotNutrient
            // 
            checkBoxRotNutrient.AutoSize = true;
            checkBoxRotNutrient.Location = new Point(109, 28);
            checkBoxRotNutrient.Name = "checkBoxRotNutrient";
            checkBoxRotNutrient.Size = new Size(72, 20);
            checkBoxRotNutrient.TabIndex = 0;
            checkBoxRotNutrient.Text = "Nutrient";
            checkBoxRotNutrient.UseVisualStyleBackColor = true;
            checkBoxRotNutrient.HelpRequested += checkBoxRotNutrient_HelpRequested;
            // 
            // groupBox4
            // 
            groupBox4.Controls.Add(label3);
            groupBox4.Controls.Add(label4);
            groupBox4.Controls.Add(numericUpDownRotEnd);
            groupBox4.Controls.Add(numericUpDownRotStart);
            groupBox4.Dock = DockStyle.Top;
            groupBox4.Location = new Point(3, 3);
            groupBox4.Name = "groupBox4";
            groupBox4.Size = new Size(508, 89);
            groupBox4.TabIndex = 14;
            groupBox4.TabStop = false;
            groupBox4.Text = "I want to create a rotation from the year range:";
            // 
            // label3
            // 
            label3.AutoSize = true;
            label3.Location = new Point(229, 27);
            label3.Name = "label3";
            label3.Size = new Size(81, 16);
            label3.TabIndex = 13;
            label3.Text = "Rotation end";
            // 
            // label4
            // 
            label4.AutoSize = true;
            label4.Location = new Point(107, 27);
            label4.Name = "label4";
            label4.Size = new Size(86, 16);
            label4.TabIndex = 12;
            label4.Text = "Rotation start";
            // 
            // numericUpDownRotEnd
            // 
            numericUpDownRotEnd.Location = new Point(231, 46);
            numericUpDownRotEnd.Maximum = 2050;
            numericUpDownRotEnd.Minimum = 2000;
            numericUpDownRotEnd.Name = "numericUpDownRotEnd";
            numericUpDownRotEnd.Size = new Size(80, 22);
            numericUpDownRotEnd.TabIndex = 10;
            numericUpDownRotEnd.TextAlign = HorizontalAlignment.Center;
            numericUpDownRotEnd.Value = 2021;
            numericUpDownRotEnd.ValueChanged += numericUpDownRot_ValueChanged;
            // 
            // numericUpDownRotStart
            // 
            numericUpDownRotStart.Location = new Point(109, 46);
            numericUpDownRotStart.Maximum = 2050;
            numericUpDownRotStart.Minimum = 2000;
            numericUpDownRotStart.Name = "numericUpDownRotStart";
            numericUpDownRotStart.Size = new Size(80, 22);
            numericUpDownRotStart.TabIndex = 9;
            numericUpDownRotStart.TextAlign = HorizontalAlignment.Center;
            numericUpDownRotStart.Value = 2017;
            numericUpDownRotStart.ValueChanged += numericUpDownRot_ValueChanged;
            // 
            // tabPageInsertRotation
            // 
            tabPageInsertRotation.BackColor = SystemColors.ActiveBorder;
            tabPageInsertRotation.Controls.Add(checkBoxOverwrite);
            tabPageInsertRotation.Controls.Add(groupBoxInsertAtYear);
            tabPageInsertRotation.Controls.Add(groupBoxInsertRotation);
            tabPageInsertRotation.Location = new Point(4, 25);
            tabPageInsertRotation.Name = "tabPageInsertRotation";
            tabPageInsertRotation.Padding = new Padding(3);
            tabPageInsertRotation.Size = new Size(514, 225);
            tabPageInsertRotation.TabIndex = 4;
            tabPageInsertRotation.Text = "Insert Rotation";
            // 
            // checkBoxOverwrite
            // 
            checkBoxOverwrite.AutoSize = true;
            checkBoxOverwrite.Checked = true;
            checkBoxOverwrite.CheckState = CheckState.Checked;
            checkBoxOverwrite.Location = new Point(309, 199);
            checkBoxOverwrite.Name = "checkBoxOverwrite";
            checkBoxOverwrite.Size = new Size(158, 20);
            checkBoxOverwrite.TabIndex = 16;
            checkBoxOverwrite.Text = "Overwrite existing data";
            checkBoxOverwrite.UseVisualStyleBackColor = true;
            checkBoxOverwrite.CheckedChanged += pasteRotationControl_ValueChanged;
            // 
            // groupBoxInsertAtYear
            // 
            groupBoxInsertAtYear.Controls.Add(groupBoxWhen);
            groupBoxInsertAtYear.Controls.Add(labelPasteRotationAtYear);
            groupBoxInsertAtYear.Controls.Add(numericUpDownInsertAt);
            groupBoxInsertAtYear.Dock = DockStyle.Top;
            groupBoxInsertAtYear.Location = new Point(3, 104);
            groupBoxInsertAtYear.Name = "groupBoxInsertAtYear";
            groupBoxInsertAtYear.Size = new Size(508, 89);
            groupBoxInsertAtYear.TabIndex = 15;
            groupBoxInsertAtYear.TabStop = false;
            // 
            // groupBoxWhen
            // 
            groupBoxWhen.Controls.Add(radioButtonInsertAfter);
            groupBoxWhen.Controls.Add(radioButtonInsertBefore);
            groupBoxWhen.Location = new Point(29, 21);
            groupBoxWhen.Name = "groupBoxWhen";
            groupBoxWhen.Size = new Size(200, 60);
            groupBoxWhen.TabIndex = 14;
            groupBoxWhen.TabStop = false;
            groupBoxWhen.Text = "Insert";
            // 
            // radioButtonInsertAfter
            // 
            radioButtonInsertAfter.AutoSize = true;
            radioButtonInsertAfter.Location = new Point(104, 26);
            radioButtonInsertAfter.Name = "radioButtonInsertAfter";
            radioButtonInsertAfter.Size = new Size(53, 20);
            radioButtonInsertAfter.TabIndex = 1;
            radioButtonInsertAfter.Text = "After";
            radioButtonInsertAfter.UseVisualStyleBackColor = true;
            radioButtonInsertAfter.CheckedChanged += pasteRotationControl_ValueChanged;
            // 
            // radioButtonInsertBefore
            // 
            radioButtonInsertBefore.AutoSize = true;
            radioButtonInsertBefore.Checked = true;
            radioButtonInsertBefore.Location = new Point(17, 24);
            radioButtonInsertBefore.Name = "radioButtonInsertBefore";
            radioButtonInsertBefore.Size = new Size(63, 20);
            radioButtonInsertBefore.TabIndex = 0;
            radioButtonInsertBefore.TabStop = true;
            radioButtonInsertBefore.Text = "Before";
            radioButtonInsertBefore.UseVisualStyleBackColor = true;
            radioButtonInsertBefore.CheckedChanged += pasteRotationControl_ValueChanged;
            // 
            // labelPasteRotationAtYear
            // 
            labelPasteRotationAtYear.Location = new Point(291, 28);
            labelPasteRotationAtYear.Name = "labelPasteRotationAtYear";
            labelPasteRotationAtYear.Size = new Size(110, 16);
            labelPasteRotationAtYear.TabIndex = 13;
            labelPasteRotationAtYear.Text = "Insert year";
            labelPasteRotationAtYear.TextAlign = ContentAlignment.TopCenter;
            // 
            // numericUpDownInsertAt
            // 
            numericUpDownInsertAt.Location = new Point(306, 47);
            numericUpDownInsertAt.Maximum = 2050;
            numericUpDownInsertAt.Minimum = 2000;
            numericUpDownInsertAt.Name = "numericUpDownInsertAt";
            numericUpDownInsertAt.Size = new Size(80, 22);
            numericUpDownInsertAt.TabIndex = 10;
            numericUpDownInsertAt.TextAlign = HorizontalAlignment.Center;
            numericUpDownInsertAt.Value = 2021;
            numericUpDownInsertAt.ValueChanged += pasteRotationControl_ValueChanged;
            // 
            // groupBoxInsertRotation
            // 
            groupBoxInsertRotation.Controls.Add(groupBoxRotation);
            groupBoxInsertRotation.Controls.Add(labelSelectRotation);
            groupBoxInsertRotation.Controls.Add(comboBoxRotations);
            groupBoxInsertRotation.Controls.Add(labelPasteRotation);
            groupBoxInsertRotation.Dock = DockStyle.Top;
            groupBoxInsertRotation.Location = new Point(3, 3);
            groupBoxInsertRotation.Name = "groupBoxInsertRotation";
            groupBoxInsertRotation.Size = new Size(508, 101);
            groupBoxInsertRotation.TabIndex = 13;
            groupBoxInsertRotation.TabStop = false;
            groupBoxInsertRotation.Text = "I want to paste a rotation";
            // 
            // groupBoxRotation
            // 
            groupBoxRotation.Controls.Add(numericUpDownInsertStartRotation);
            groupBoxRotation.Controls.Add(numericUpDownInsertLengthRotation);
            groupBoxRotation.Controls.Add(labelRotationLength);
            groupBoxRotation.Controls.Add(labelStartRotation);
            groupBoxRotation.Font = new Font("Arial", 9.75F, FontStyle.Regular, GraphicsUnit.Point, 0);
            groupBoxRotation.Location = new Point(451, 30);
            groupBoxRotation.Name = "groupBoxRotation";
            groupBoxRotation.Size = new Size(200, 60);
            groupBoxRotation.TabIndex = 24;
            groupBoxRotation.TabStop = false;
            groupBoxRotation.Text = "Rotation Settings";
            groupBoxRotation.Visible = false;
            // 
            // numericUpDownInsertStartRotation
            // 
            numericUpDownInsertStartRotation.Location = new Point(48, 25);
            numericUpDownInsertStartRotation.Maximum = 2050;
            numericUpDownInsertStartRotation.Minimum = 2000;
            numericUpDownInsertStartRotation.Name = "numericUpDownInsertStartRotation";
            numericUpDownInsertStartRotation.Size = new Size(55, 22);
            numericUpDownInsertStartRotation.TabIndex = 28;
            numericUpDownInsertStartRotation.TextAlign = HorizontalAlignment.Center;
            numericUpDownInsertStartRotation.Value = 2021;
            // 
            // numericUpDownInsertLengthRotation
            // 
            numericUpDownInsertLengthRotation.Location = new Point(146, 25);
            numericUpDownInsertLengthRotation.Maximum = 8;
            numericUpDownInsertLengthRotation.Minimum = 1;
            numericUpDownInsertLengthRotation.Name = "numericUpDownInsertLengthRotation";
            numericUpDownInsertLengthRotation.Size = new Size(40, 22);
            numericUpDownInsertLengthRotation.TabIndex = 26;
            numericUpDownInsertLengthRotation.TextAlign = HorizontalAlignment.Center;
            numericUpDownInsertLengthRotation.Value = 8;
            // 
            // labelRotationLength
            // 
            labelRotationLength.AutoSize = true;
            labelRotationLength.Location = new Point(109, 27);
            labelRotationLength.Name = "labelRotationLength";
            labelRotationLength.Size = new Size(41, 16);
            labelRotationLength.TabIndex = 25;
            labelRotationLength.Text = "Years";
            labelRotationLength.TextAlign = ContentAlignment.TopCenter;
            // 
            // labelStartRotation
            // 
            labelStartRotation.AutoSize = true;
            labelStartRotation.Location = new Point(15, 28);
            labelStartRotation.Name = "labelStartRotation";
            labelStartRotation.Size = new Size(36, 16);
            labelStartRotation.TabIndex = 24;
            labelStartRotation.Text = "Start";
            labelStartRotation.TextAlign = ContentAlignment.TopCenter;
            // 
            // labelSelectRotation
            // 
            labelSelectRotation.Location = new Point(130, 30);
            labelSelectRotation.Name = "labelSelectRotation";
            labelSelectRotation.Size = new Size(240, 16);
            labelSelectRotation.TabIndex = 17;
            labelSelectRotation.Text = "Select rotation to insert";
            labelSelectRotation.TextAlign = ContentAlignment.TopCenter;
            // 
            // comboBoxRotations
            // 
            comboBoxRotations.FormattingEnabled = true;
            comboBoxRotations.Location = new Point(130, 49);
            comboBoxRotations.Name = "comboBoxRotations";
            comboBoxRotations.Size = new Size(240, 24);
            comboBoxRotations.TabIndex = 16;
            comboBoxRotations.SelectionChangeCommitted += pasteRotationControl_ValueChanged;
            comboBoxRotations.SelectedValueChanged += pasteRotationControl_ValueChanged;
            // 
            // labelPasteRotation
            // 
            labelPasteRotation.Dock = DockStyle.Bottom;
            labelPasteRotation.ForeColor = Color.SeaGreen;
            labelPasteRotation.Location = new Point(3, 82);
            labelPasteRotation.Name = "labelPasteRotation";
            labelPasteRotation.Size = new Size(502, 16);
            labelPasteRotation.TabIndex = 15;
            labelPasteRotation.Text = "Paste rotation";
            labelPasteRotation.TextAlign = ContentAlignment.TopCenter;
            // 
            // labelRotation
            // 
            labelRotation.Dock = DockStyle.Top;
            labelRotation.Location = new Point(0, 0);
            labelRotation.Name = "labelRotation";
            labelRotation.Size = new Size(522, 25);
            labelRotation.TabIndex = 2;
            labelRotation.Text = "Field ";
            labelRotation.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // panelFooter
            // 
            panelFooter.Controls.Add(buttonOk);
            panelFooter.Controls.Add(buttonCancel);
            panelFooter.Dock = DockStyle.Bottom;
            panelFooter.Location = new Point(0, 279);
            panelFooter.Name = "panelFooter";
            panelFooter.Size = new Size(522, 40);
            panelFooter.TabIndex = 2;
            // 
            // buttonOk
            // 
            buttonOk.DialogResult = DialogResult.OK;
            buttonOk.Location = new Point(240, 6);
            buttonOk.Name = "buttonOk";
            buttonOk.Size = new Size(75, 25);
            buttonOk.TabIndex = 10;
            buttonOk.Text = "OK";
            buttonOk.UseVisualStyleBackColor = true;
            // 
            // buttonCancel
            // 
            buttonCancel.DialogResult = DialogResult.Cancel;
            buttonCancel.Location = new Point(435, 6);
            buttonCancel.Name = "buttonCancel";
            buttonCancel.Size = new Size(75, 25);
            buttonCancel.TabIndex = 20;
            buttonCancel.Text = "Cancel";
            buttonCancel.UseVisualStyleBackColor = true;
            // 
            // DialogManageCropYears
            // 
            AcceptButton = buttonOk;
            AutoScaleDimensions = new SizeF(7F, 16F);
            AutoScaleMode = AutoScaleMode.Font;
            CancelButton = buttonCancel;
            ClientSize = new Size(522, 319);
            Controls.Add(panelRange);
            Controls.Add(panelFooter);
            Font = new Font("Arial", 9.75F, FontStyle.Regular, GraphicsUnit.Point, 0);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            HelpButton = true;
            Icon = Properties.Resources.SnapPlus;
            Margin = new Padding(3, 4, 3, 4);
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "DialogManageCropYears";
            StartPosition = FormStartPosition.CenterParent;
            Text = "crop years";
            HelpButtonClicked += DialogManageCropYears_HelpButtonClicked;
            Load += DialogManageCropYears_Load;
            HelpRequested += DialogManageCropYears_HelpRequested;
            panelRange.ResumeLayout(false);
            tabControl1.ResumeLayout(false);
            tabPageAdd.ResumeLayout(false);
            groupBox1.ResumeLayout(false);
            groupBox1.PerformLayout();
            ((ISupportInitialize)numericUpDownAdd).EndInit();
            tabPageCopy.ResumeLayout(false);
            tabPageCopy.PerformLayout();
            groupBox2.ResumeLayout(false);
            groupBox2.PerformLayout();
            groupBoxCopyPanel.ResumeLayout(false);
            groupBoxCopyPanel.PerformLayout();
            ((ISupportInitialize)numericUpDownCopyTo).EndInit();
            ((ISupportInitialize)numericUpDownEnd).EndInit();
            ((ISupportInitialize)numericUpDownStart).EndInit();
            tabPageDelete.ResumeLayout(false);
            groupBoxDelete.ResumeLayout(false);
            groupBoxDelete.PerformLayout();
            ((ISupportInitialize)numericUpDownDelete).EndInit();
            tabPageCreate.ResumeLayout(false);
            tabPageCreate.PerformLayout();
            groupBox3.ResumeLayout(false);
            groupBox3.PerformLayout();
            groupBox4.ResumeLayout(false);
            groupBox4.PerformLayout();
            ((ISupportInitialize)numericUpDownRotEnd).EndInit();
            ((ISupportInitialize)numericUpDownRotStart).EndInit();
            tabPageInsertRotation.ResumeLayout(false);
            tabPageInsertRotation.PerformLayout();
            groupBoxInsertAtYear.ResumeLayout(false);
            groupBoxWhen.ResumeLayout(false);
            groupBoxWhen.PerformLayout();
            ((ISupportInitialize)numericUpDownInsertAt).EndInit();
            groupBoxInsertRotation.ResumeLayout(false);
            groupBoxRotation.ResumeLayout(false);
            groupBoxRotation.PerformLayout();
            ((ISupportInitialize)numericUpDownInsertStartRotation).EndInit();
            ((ISupportInitialize)numericUpDownInsertLengthRotation).EndInit();
            panelFooter.ResumeLayout(false);
            ResumeLayout(false);
        }
    }
}

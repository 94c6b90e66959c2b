/*
 * Lets the user pick items from three dual-list controls and copy them to, or delete them from, a
 * range of plan years. The items are animal types, pits and spreaders in manure-production mode,
 * and nutrient sources, fertilizers and herds otherwise. Init validates the years and item counts,
 * loads de-duplicated items into the lists, sets the year spinners and returns whether loading
 * finished. Captions are rebuilt by UpdateLabelNotes whenever the copy/delete choice changes.
 * Clicking OK gathers the spinner values and selected items into TheOutputs and closes with
 * DialogResult.OK only when they pass its checks.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using SnapPlus.UI.ControlLibrary;

namespace SnapPlusV2.Dialogs
{
    /// <summary>
    /// Overview of Dialog.
    /// </summary>
    public class DialogCopyNutrientSources : Form
    {
        private Panel panelHeader;
        private GroupBox groupBoxCopyRemove;
        private RadioButton radioButtonDelete;
        private RadioButton radioButtonCopy;
        private Panel panelFooter;
        private Button buttonOk;
        private Button buttonCancel;
        /// <summary>
        /// Holds animal types in manure-production mode and nutrient sources otherwise, as
        /// UpdateGroupBoxLabels shows.
        /// </summary>
        private DualListControl dualListControlManure;
        private CheckBox checkBoxCopyValues;
        /// <summary>
        /// Holds pits in manure-production mode and fertilizers otherwise.
        /// </summary>
        private DualListControl dualListControlFertilizer;
        /// <summary>
        /// Holds spreaders in manure-production mode and herds otherwise.
        /// </summary>
        private DualListControl dualListControlHerd;
        private Panel panelRange;
        private NumericUpDown numericUpDownEnd;
        private Label labelEnd;
        private NumericUpDown numericUpDownStart;
        private Label labelStartYear;
        private CheckBox checkBoxOverwrite;
        private Label labelNotes;
        private ToolTip toolTip1;
        /// <summary>
        /// Becomes true only when Init loads every list and spinner without an exception; Init
        /// returns this value.
        /// </summary>
        private bool Initialized { get; set; }
        /// <summary>
        /// After Init this is the caller's own object, so the min/max swap in Init also changes the
        /// caller's values.
        /// </summary>
        private TCopyNutrientSourcesInputsOutputs MyInputs { get; set; }
        /// <summary>
        /// Replaced with a fresh object on each Init and filled by buttonOk_Click; read it only
        /// after an OK result.
        /// </summary>
        public TCopyNutrientSourcesInputsOutputs TheOutputs { get; set; }

        private IContainer components = null;

        public DialogCopyNutrientSources()
        {
            InitializeComponent();
            Initialized = false;
            // These empty objects give the help handlers and caption code a non-null MyInputs
            // before Init is called.
            MyInputs = new TCopyNutrientSourcesInputsOutputs();
            TheOutputs = new TCopyNutrientSourcesInputsOutputs();
        }

        /// <summary>
        /// Returns false and leaves the lists unloaded if any validation check fails or loading
        /// throws; a message box explains each failure.
        /// </summary>
        public bool Init(TCopyNutrientSourcesInputsOutputs inputs)
        {
            Initialized = false;
            MyInputs = inputs;
            TheOutputs = new TCopyNutrientSourcesInputsOutputs();

            // Orders the range so the checks below compare correctly, e.g. MinYear 2020 and
            // MaxYear 2015 become 2015 and 2020.
            if (MyInputs.MinYear > MyInputs.MaxYear)
            {
                int tmp = MyInputs.MinYear;
                MyInputs.MinYear = MyInputs.MaxYear;
                MyInputs.MaxYear = tmp;
            }

            // Setting the opposite value first makes sure CheckedChanged fires, because assigning
            // the value a radio button already has raises no event.
            radioButtonCopy.Checked = !MyInputs.CopySources;    // trigger value change event
            radioButtonCopy.Checked = MyInputs.CopySources;
            checkBoxCopyValues.Checked = MyInputs.CopyValues;
            checkBoxOverwrite.Checked = MyInputs.Overwrite;

            string range;
            string message;
            range = "  Range is " + MyInputs.MinYear.ToString() + " to " + MyInputs.MaxYear.ToString();
            message = "  CropYear=" + MyInputs.CropYear.ToString() + range;
            // Checks run in order, and only the first failure is reported: the 1981–2099 bounds,
            // then crop year below the range, then a single-year range, then no items at all.
            if (MyInputs.CropYear < 1981 || MyInputs.MinYear < 1981 || MyInputs.MaxYear > 2099)
            {
                MessageBox.Show(this, "Invalid input: Years out of range." + message);
            }
            else if (MyInputs.CropYear < MyInputs.MinYear || MyInputs.MinYear > MyInputs.MaxYear)
            {
                MessageBox.Show(this, "Invalid input: Crop Year out of range." + message);
            }
            else if (MyInputs.CropYear == MyInputs.MinYear & MyInputs.CropYear == MyInputs.MaxYear) // no destination
            {
                MessageBox.Show(this, "Invalid input: Only one year." + message);
            }
            else if (MyInputs.Manures.Count <= 0 && MyInputs.Fertilizers.Count <= 0 && MyInputs.Herds.Count <= 0)
            {
                MessageBox.Show(this, "Missing input: No items to move.");
            }
            else
            {
                // Seeds the outputs from the current checkboxes; buttonOk_Click reads them again
                // before closing.
                TheOutputs.CopySources = radioButtonCopy.Checked;
                TheOutputs.CopyValues = checkBoxCopyValues.Checked;
                TheOutputs.Overwrite = checkBoxOverwrite.Checked;

                try
                {
                    // reset labels
                    dualListControlManure.removeSearchBar();
                    dualListControlFertilizer.removeSearchBar();
                    dualListControlHerd.removeSearchBar();
                    dualListControlManure.setSelectedLabel("");
                    dualListControlFertilizer.setSelectedLabel("");
                    dualListControlHerd.setSelectedLabel("");

                    // Each list is loaded with this empty ArrayList plus the de-duplicated items
                    // from the matching input list.
                    ArrayList empty = new ArrayList();
                    ArrayList allItems = new ArrayList();
                    // allItems is reused for all three lists, so it is cleared before each one is
                    // filled.
                    allItems.Clear();
                    // IndexOf performs a linear, case-sensitive duplicate check, so inputs "A",
                    // "B", "A" load as "A", "B".
                    foreach (String manureSource in MyInputs.Manures)
                        if (allItems.IndexOf(manureSource) < 0)
                            allItems.Add(manureSource);
                    dualListControlManure.loadLists(empty, allItems);

                    allItems.Clear();
                    foreach (String manureSource in MyInputs.Fertilizers)
                        if (allItems.IndexOf(manureSource) < 0)
                            allItems.Add(manureSource);
                    dualListControlFertilizer.loadLists(empty, allItems);

                    allItems.Clear();
                    foreach (String manureSource in MyInputs.Herds)
                        if (allItems.IndexOf(manureSource) < 0)
                            allItems.Add(manureSource);
                    dualListControlHerd.loadLists(empty, allItems);

                    // Start defaults to the year after the crop year, capped at the spinner's
                    // current Maximum (2050 from the designer on the first call). The range is
                    // then widened to include it. Example: CropYear 2018 with range 2015–2018
                    // gives start 2019, so both spinners span 2015–2019.
                    int start = MyInputs.CropYear + 1;
                    if (start > numericUpDownStart.Maximum) start = (int)numericUpDownStart.Maximum;
                    int min = MyInputs.MinYear;
                    int max = MyInputs.MaxYear;
                    if (start < min) min = start;
                    if (start > max) max = start;
                    // The bounds are widened before Value is assigned, because NumericUpDown
                    // throws when Value lies outside Minimum..Maximum. Narrowing afterwards keeps
                    // the value, since min ≤ start ≤ max.
                    numericUpDownStart.Minimum = 1981;
                    numericUpDownStart.Maximum = 2099;
                    numericUpDownStart.Value = start;
                    numericUpDownStart.Minimum = min;
                    numericUpDownStart.Maximum = max;

                    numericUpDownEnd.Minimum = 1981;
                    numericUpDownEnd.Maximum = 2099;
                    // The end year defaults to the last year of the widened range.
                    numericUpDownEnd.Value = max;
                    numericUpDownEnd.Minimum = min;
                    numericUpDownEnd.Maximum = max;

                    UpdateLabelNotes();
                    Initialized = true;
                }
                catch (Exception ex)
                {
                    if (MyInputs.IsManureProduction)
                    {
                        MessageBox.Show(this, "Init failure: Copy Manure Production - " + ex.Message);
                    }
                    else
                    {
                        MessageBox.Show(this, "Init failure: Copy Nutrient Sources - " + ex.Message);
                    }
                }
            }

            return Initialized;
        }

        /// <summary>
        /// Refreshes the captions and always returns true.
        /// </summary>
        private bool SetupLabels()
        {
            bool rv = true;
            UpdateLabelNotes();
            return rv;
        }

        /// <summary>
        /// Each caption is rebuilt from a template containing the placeholder "xxxx" instead of
        /// editing its current text. Because of this, toggling between copy and delete repeatedly
        /// never stacks replacements.
        /// </summary>
        private void UpdateLabelNotes()
        {
            // setup default strings
            groupBoxCopyRemove.Text = "I want to copy " + MyInputs.CropYear.ToString() + " xxxx to the selected years.";
            radioButtonCopy.Text = "Copy xxxx";
            radioButtonDelete.Text = "Delete xxxx";
            labelStartYear.Text = "Copy xxxx to years starting with";
            labelNotes.Text = "All of the selected xxxx will be copied to the years selected, when you click OK.";
            checkBoxOverwrite.Text = "Overwrite all xxxx from selected animal types when copying.";

            // setup for what type
            string type;
            if (MyInputs.IsManureProduction) type = "manure production"; else type = "nutrient sources";
            groupBoxCopyRemove.Text =  groupBoxCopyRemove.Text.Replace("xxxx", type);
            radioButtonCopy.Text =     radioButtonCopy.Text.Replace("xxxx", type);
            radioButtonDelete.Text =   radioButtonDelete.Text.Replace("xxxx", type);
            labelStartYear.Text =      labelStartYear.Text.Replace("xxxx", type);
            labelNotes.Text =          labelNotes.Text.Replace("xxxx", type);
            checkBoxOverwrite.Text =   checkBoxOverwrite.Text.Replace("xxxx", type);
            // Delete mode swaps the verbs and prepositions. For example, "Copy manure production
            // to years starting with" becomes "Delete manure production from years starting with".
            // The group box replaces " to the " rather than " to ", so the "want to" earlier in
            // its sentence is left alone.
            if (!radioButtonCopy.Checked)
            {
                groupBoxCopyRemove.Text = groupBoxCopyRemove.Text.Replace(" copy ", " delete ").Replace(" to the ", " from the ");
                labelStartYear.Text =     labelStartYear.Text.Replace("Copy ", "Delete ").Replace(" to ", " from ");
                labelNotes.Text =         labelNotes.Text.Replace("copied to ", "deleted from ");
                // For nutrient sources the note is replaced outright, to say that linked
                // applications are deleted as well.
                if (!MyInputs.IsManureProduction) labelNotes.Text = "All applications associated with these nutrient sources will be deleted along with the sources, in the years selected, when you click OK.";
            }
            // Overwrite applies only when copying, and copying commercial values applies only to
            // nutrient sources in copy mode.
            checkBoxOverwrite.Visible = radioButtonCopy.Checked;
            checkBoxCopyValues.Visible = (!MyInputs.IsManureProduction && radioButtonCopy.Checked);
            
            UpdateGroupBoxLabels();
        }

        // update dualList Unselected list labels
        private void UpdateGroupBoxLabels()
        {
            if (MyInputs.IsManureProduction)
            {
                if (radioButtonCopy.Checked)
                {
                    dualListControlManure.setUnselectedLabel("Select animal types to copy.");
                    dualListControlFertilizer.setUnselectedLabel("Select pits to copy.");
                    dualListControlHerd.setUnselectedLabel("Select spreaders to copy.");
                }
                else
                {
                    dualListControlManure.setUnselectedLabel("Select animal types to delete.");
                    dualListControlFertilizer.setUnselectedLabel("Select pits to delete.");
                    dualListControlHerd.setUnselectedLabel("Select spreaders to delete.");
                }
            }
            else
            {
                if (radioButtonCopy.Checked)
                {
                    dualListControlManure.setUnselectedLabel("Select nutrient sources to copy.");
                    dualListControlFertilizer.setUnselectedLabel("Select fertilizers to copy.");
                    dualListControlHerd.setUnselectedLabel("Select herds to copy.");
                }
                else
                {
                    dualListControlManure.setUnselectedLabel("Select nutrient sources to delete.");
                    dualListControlFertilizer.setUnselectedLabel("Select fertilizers to delete.");
                    dualListControlHerd.setUnselectedLabel("Select herds to delete.");
                }
            }
        }

        /// <summary>
        /// Validates the selection and closes with DialogResult.OK only when it passes; otherwise
        /// it shows a message and the dialog stays open.
        /// </summary>
        private void buttonOk_Click(object sender, EventArgs e)
        {
            TheOutputs.CropYear = MyInputs.CropYear;
            TheOutputs.MinYear = (int)numericUpDownStart.Value;
            TheOutputs.MaxYear = (int)numericUpDownEnd.Value;
            TheOutputs.CopyValues = checkBoxCopyValues.Checked;
            TheOutputs.CopySources = radioButtonCopy.Checked;
            TheOutputs.Overwrite = checkBoxOverwrite.Checked;

            // The lists are cleared so that clicking OK again after a rejected attempt does not
            // add the same items twice.
            TheOutputs.Manures.Clear();
            TheOutputs.Fertilizers.Clear();
            TheOutputs.Herds.Clear();

            // get selected lists
            ArrayList selected = dualListControlManure.getSelectedList();
            foreach (string s in selected)
                TheOutputs.Manures.Add(s);

            selected = dualListControlFertilizer.getSelectedList();
            foreach (string s in selected)
                TheOutputs.Fertilizers.Add(s);

            selected = dualListControlHerd.getSelectedList();
            foreach (string s in selected)
                TheOutputs.Herds.Add(s);

            // make sure start <= end
            if (TheOutputs.MinYear > TheOutputs.MaxYear)
            {
                int tmp = TheOutputs.MinYear;
                TheOutputs.MinYear = TheOutputs.MaxYear;
                TheOutputs.MaxYear = tmp;
            }

            // The crop-year-only range is rejected only in copy mode; a delete may target just the
            // crop year.
            if ((radioButtonCopy.Checked && TheOutputs.CropYear.Equals(TheOutputs.MinYear) && TheOutputs.CropYear.Equals(TheOutputs.MaxYear)))
            {
                string range = "  Range is " + TheOutputs.MinYear.ToString() + " to " + TheOutputs.MaxYear.ToString();
                string message = "  CropYear=" + MyInputs.CropYear.ToString() + range;
                MessageBox.Show(this, "Invalid years:" + message);
            }
            else if (TheOutputs.Manures.Count <= 0 && TheOutputs.Fertilizers.Count <= 0 && TheOutputs.Herds.Count <= 0)
            {
                MessageBox.Show(this, "Missing output: No items selected to move.");
            }
            else
            {
                // Cancel needs no handler, because its DialogResult property already closes the
                // form with Cancel.
                this.DialogResult = DialogResult.OK;
                this.Close();
            }
        }

        private void radioButtonCopy_CheckedChanged(object sender, EventArgs e)
        {
            UpdateLabelNotes();
        }

        /// <summary>
        /// The help button and F1 (the handler below) both open the same help topic string, chosen
        /// by mode.
        /// </summary>
        private void DialogCopyNutrientSources_HelpButtonClicked(object sender, CancelEventArgs e)
        {
            string topic = "";
            if (MyInputs.IsManureProduction)
                topic = "540";
            else
                topic = "532";
            SnapPlus.Utility.HelpTopics.SnapPlusHelp(this, topic);
        }

        private void DialogCopyNutrientSources_HelpRequested(object sender, HelpEventArgs hlpevent)
        {
            string topic = "";
            if (MyInputs.IsManureProduction)
                topic = "540";
            else
                topic = "532";
            SnapPlus.Utility.HelpTopics.SnapPlusHelp(this, topic);
        }

        /// <summary>
        /// F1 on the overwrite checkbox explains the matching rules only in manure-production mode;
        /// in the other mode it does nothing.
        /// </summary>
        private void checkBoxOverwrite_HelpRequested(object sender, HelpEventArgs hlpevent)
        {
            if (MyInputs.IsManureProduction)
                MessageBox.Show(this,
                    "------ Overwrite existing sources with the same name ------\r\n\r\n" +
                    "If checked, then any existing manure production sources in the destination plan years with the same values for\r\n" +
                    "\t. Animal Type and Size\r\n" +
                    "\t. Subfarm\r\n" +
                    "\t. Barn name\r\n" +
                    "\t. Present In Winter\r\n" +
                    "\t. and similar % collected\r\n" +
                    "OR Pits and Spreaders with the same name will be changed to have the new data.\t\r\n\r\n" +
                    "Otherwise, manure production sources that are not similar and \r\n" +
                    "Pit and Spreader names that do not exist\r\n" +
                    "will be added to the selected plan year.");
        }

        /// <summary>
        /// Disposes the component container holding the tooltip, then the form's controls through
        /// the base class.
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
        /// Builds the layout. Docked controls are added in reverse, so the header, then the footer,
        /// then the three lists stack top-down, and panelRange fills what remains.
        /// checkBoxCopyValues is placed absolutely rather than docked. Spinner bounds and values
        /// here are defaults that Init replaces.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            this.panelHeader = new Panel();
            this.groupBoxCopyRemove = new GroupBox();
            this.radioButtonDelete = new RadioButton();
            this.radioButtonCopy = new RadioButton();
            this.panelFooter = new Panel();
            this.buttonOk = new Button();
            this.buttonCancel = new Button();
            this.dualListControlManure = new DualListControl();
            this.checkBoxCopyValues = new CheckBox();
            this.dualListControlFertilizer = new DualListControl();
            this.dualListControlHerd = new DualListControl();
            this.panelRange = new Panel();
            this.checkBoxOverwrite = new CheckBox();
            this.labelNotes = new Label();
            this.numericUpDownEnd = new NumericUpDown();
            this.labelEnd = new Label();
            this.numericUpDownStart = new NumericUpDown();
            this.labelStartYear = new Label();
            this.toolTip1 = new ToolTip(this.components);
            this.panelHeader.SuspendLayout();
            this.groupBoxCopyRemove.SuspendLayout();
            this.panelFooter.SuspendLayout();
            this.panelRange.SuspendLayout();
            ((ISupportInitialize)(this.numericUpDownEnd)).BeginInit();
            ((ISupportInitialize)(this.numericUpDownStart)).BeginInit();
            this.SuspendLayout();
            // 
            // panelHeader
            // 
            this.panelHeader.Controls.Add(this.groupBoxCopyRemove);
            this.panelHeader.Dock = DockStyle.Top;
            this.panelHeader.Location = new Point(0, 0);
            this.panelHeader.Name = "panelHeader";
            this.panelHeader.Size = new Size(537, 84);
            this.panelHeader.TabIndex = 1;
            // 
            // groupBoxCopyRemove
            // 
            this.groupBoxCopyRemove.Controls.Add(this.radioButtonDelete);
            this.groupBoxCopyRemove.Controls.Add(this.radioButtonCopy);
            this.groupBoxCopyRemove.Font = new Font("Arial", 9.75F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.groupBoxCopyRemove.Location = new Point(44, 11);
            this.groupBoxCopyRemove.Name = "groupBoxCopyRemove";
            this.groupBoxCopyRemove.Size = new Size(450, 58);
            this.groupBoxCopyRemove.TabIndex = 0;
            this.groupBoxCopyRemove.TabStop = false;
            this.groupBoxCopyRemove.Text = "I want to:";
            // 
            // radioButtonDelete
            // 
            this.radioButtonDelete.AutoSize = true;
            this.radioButtonDelete.Location = new Point(243, 21);
            this.radioButtonDelete.Name = "radioButtonDelete";
            this.radioButtonDelete.Size = new Size(119, 20);
            this.radioButtonDelete.TabIndex = 1;
            this.radioButtonDelete.Text = "Delete sources";
            this.toolTip1.SetToolTip(this.radioButtonDelete, "Delete the  selected nutrient sources from the years selected.");
            this.radioButtonDelete.UseVisualStyleBackColor = true;
            // 
            // radioButtonCopy
            // 
            this.radioButtonCopy.AutoSize = true;
            this.radioButtonCopy.Checked = true;
            this.radioButtonCopy.Font = new Font("Arial", 9.75F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.radioButtonCopy.Location = new Point(18, 22);
            this.radioButtonCopy.Name = "radioButtonCopy";
            this.radioButtonCopy.Size = new Size(110, 20);
            this.radioButtonCopy.TabIndex = 0;
            this.radioButtonCopy.TabStop = true;
            this.radioButtonCopy.Text = "Copy sources";
            this.toolTip1.SetToolTip(this.radioButtonCopy, "Copy the selected nutrient sources to the years selected");
            this.radioButtonCopy.UseVisualStyleBackColor = true;
            this.radioButtonCopy.CheckedChanged += new EventHandler(this.radioButtonCopy_CheckedChanged);
            // 
            // panelFooter
            // 
            this.panelFooter.Controls.Add(this.buttonOk);
            this.panelFooter.Controls.Add(this.buttonCancel);
            this.panelFooter.Dock = DockStyle.Bottom;
            this.panelFooter.Location = new Point(0, 673);
            this.panelFooter.Name = "panelFooter";
            this.panelFooter.Size = new Size(537, 40);
            this.panelFooter.TabIndex = 0;
            // 
            // buttonOk
            // 
            this.buttonOk.Location = new Point(231, 5);
            this.buttonOk.Name = "buttonOk";
            this.buttonOk.Size = new Size(75, 25);
            this.buttonOk.TabIndex = 10;
            this.buttonOk.Text = "OK";
            this.buttonOk.UseVisualStyleBackColor = true;
            this.buttonOk.Click += new EventHandler(this.buttonOk_Click);
            // 
            // buttonCancel
            // 
            this.buttonCancel.DialogResult = DialogResult.Cancel;
            this.buttonCancel.Location = new Point(429, 5);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new Size(75, 25);
            this.buttonCancel.TabIndex = 20;
            this.buttonCancel.Text = "Cancel";
            this.buttonCancel.UseVisualStyleBackColor = true;
            // 
            // dualListControlManure
            // 
            this.dualListControlManure.Dock = DockStyle.Top;
            this.dualListControlManure.EnableToolTips = false;
            this.dualListControlManure.Location = new Point(0, 84);
            this.dualListControlManure.Name = "dualListControlManure";
            this.dualListControlManure.Size = new Size(537, 161);
            this.dualListControlManure.TabIndex = 2;
            // 
            // checkBoxCopyValues
            // 
            this.checkBoxCopyValues.AutoSize = true;
            this.checkBoxCopyValues.Checked = true;
            this.checkBoxCopyValues.CheckState = CheckState.Checked;
            this.checkBoxCopyValues.Location = new Point(308, 86);
            this.checkBoxCopyValues.Name = "checkBoxCopyValues";
            this.checkBoxCopyValues.Size = new Size(168, 20);
            this.checkBoxCopyValues.TabIndex = 9;
            this.checkBoxCopyValues.Text = "Copy commercial values";
            this.checkBoxCopyValues.UseVisualStyleBackColor = true;
            // 
            // dualListControlFertilizer
            // 
            this.dualListControlFertilizer.Dock = DockStyle.Top;
            this.dualListControlFertilizer.EnableToolTips = false;
            this.dualListControlFertilizer.Location = new Point(0, 245);
            this.dualListControlFertilizer.Name = "dualListControlFertilizer";
            this.dualListControlFertilizer.Size = new Size(537, 155);
            this.dualListControlFertilizer.TabIndex = 3;
            // 
            // dualListControlHerd
            // 
            this.dualListControlHerd.Dock = DockStyle.Top;
            this.dualListControlHerd.EnableToolTips = false;
            this.dualListControlHerd.Location = new Point(0, 400);
            this.dualListControlHerd.Name = "dualListControlHerd";
            this.dualListControlHerd.Size = new Size(537, 155);
            this.dualListControlHerd.TabIndex = 4;
            // 
            // panelRange
            // 
            this.panelRange.Controls.Add(this.checkBoxOverwrite);
            this.panelRange.Controls.Add(this.labelNotes);
            this.panelRange.Controls.Add(this.numericUpDownEnd);
            this.panelRange.Controls.Add(this.labelEnd);
            this.panelRange.Controls.Add(this.numericUpDownStart);
            this.panelRange.Controls.Add(this.labelStartYear);
            this.panelRange.Dock = DockStyle.Fill;
            this.panelRange.Location = new Point(0, 555);
            this.panelRange.Name = "panelRange";
            this.panelRange.Size = new Size(537, 118);
            this.panelRange.TabIndex = 5;
            // 
            // checkBoxOverwrite
            // 
            this.checkBoxOverwrite.AutoSize = true;
            this.checkBoxOverwrite.Location = new Point(12, 99);
            this.checkBoxOverwrite.Name = "checkBoxOverwrite";
            this.checkBoxOverwrite.Size = new Size(304, 20);
            this.checkBoxOverwrite.TabIndex = 7;
            this.checkBoxOverwrite.Text = "Overwrite existing sources with the same name.";
            this.checkBoxOverwrite.UseVisualStyleBackColor = true;
            this.checkBoxOverwrite.HelpRequested += new HelpEventHandler(this.checkBoxOverwrite_HelpRequested);
            // 
            // labelNotes
            // 
            this.labelNotes.Font = new Font("Arial", 9.75F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.labelNotes.Location = new Point(30, 59);
            this.labelNotes.Name = "labelNotes";
            this.labelNotes.Size = new Size(475, 35);
            this.labelNotes.TabIndex = 5;
            this.labelNotes.Text = "All applications associated with these sources will be deleted along with the sources, in the years selected, when you click OK.";
            this.labelNotes.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // numericUpDownEnd
            // 
            this.numericUpDownEnd.Location = new Point(316, 34);
            this.numericUpDownEnd.Maximum = new decimal(new int[] { 2050, 0, 0, 0 });
            this.numericUpDownEnd.Minimum = new decimal(new int[] { 1980, 0, 0, 0 });
            this.numericUpDownEnd.Name = "numericUpDownEnd";
            this.numericUpDownEnd.Size = new Size(128, 22);
            this.numericUpDownEnd.TabIndex = 6;
            this.numericUpDownEnd.TextAlign = HorizontalAlignment.Center;
            this.numericUpDownEnd.Value = new decimal(new int[] { 2018, 0, 0, 0 });
            // 
            // labelEnd
            // 
            this.labelEnd.Location = new Point(305, -2);
            this.labelEnd.Name = "labelEnd";
            this.labelEnd.Size = new Size(139, 34);
            this.labelEnd.TabIndex = 2;
            this.labelEnd.Text = "and ending with (including)";
            this.labelEnd.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // numericUpDownStart
            // 
            this.numericUpDownStart.Location = new Point(99, 34);
            this.numericUpDownStart.Maximum = new decimal(new int[] { 2050, 0, 0, 0 });
            this.numericUpDownStart.Minimum = new decimal(new int[] { 1980, 0, 0, 0 });
            this.numericUpDownStart.Name = "numericUpDownStart";
            this.numericUpDownStart.Size = new Size(128, 22);
            this.numericUpDownStart.TabIndex = 5;
            this.numericUpDownStart.TextAlign = HorizontalAlignment.Center;
            this.numericUpDownStart.Value = new decimal(new int[] { 2018, 0, 0, 0 });
            // 
            // labelStartYear
            // 
            this.labelStartYear.Location = new Point(88, -2);
            this.labelStartYear.Name = "labelStartYear";
            this.labelStartYear.Size = new Size(139, 34);
            this.labelStartYear.TabIndex = 0;
            this.labelStartYear.Text = "Copy data to years starting with";
            this.labelStartYear.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // DialogCopyNutrientSources
            // 
            this.AutoScaleDimensions = new SizeF(7F, 16F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(537, 713);
            this.Controls.Add(this.panelRange);
            this.Controls.Add(this.dualListControlHerd);
            this.Controls.Add(this.dualListControlFertilizer);
            this.Controls.Add(this.checkBoxCopyValues);
            this.Controls.Add(this.dualListControlManure);
            this.Controls.Add(this.panelFooter);
            this.Controls.Add(this.panelHeader);
            this.Font = new Font("Arial", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = FormBorderStyle.Fixed3D;
            this.HelpButton = true;
            this.Icon = SnapPlusV2.Properties.Resources.SnapPlus;
            this.Margin = new Padding(3, 4, 3, 4);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DialogCopyNutrientSources";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Copy Nutrient Sources";
            this.HelpButtonClicked += new CancelEventHandler(this.DialogCopyNutrientSources_HelpButtonClicked);
            this.HelpRequested += new HelpEventHandler(this.DialogCopyNutrientSources_HelpRequested);
            this.panelHeader.ResumeLayout(false);
            this.groupBoxCopyRemove.ResumeLayout(false);
            this.groupBoxCopyRemove.PerformLayout();
            this.panelFooter.ResumeLayout(false);
            this.panelRange.ResumeLayout(false);
            this.panelRange.PerformLayout();
            ((ISupportInitialize)(this.numericUpDownEnd)).EndInit();
            ((ISupportInitialize)(this.numericUpDownStart)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}

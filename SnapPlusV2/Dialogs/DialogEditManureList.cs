/*
 * Shows a farm's nutrient source names, split into a manure list and a biosolid list, and lets the
 * user rename a source or change its nutrient group. On Load, Init fills the group combo for the
 * crop year, and Bind then FillList populate the list box, select the first entry and copy its
 * record into CurrentName. BindingData is raised whenever code sets control values, so the
 * selection and click handlers ignore those changes. Rename and group edits go through
 * NutrientSourcesTab and are recorded in changedFields and NamesChanged, which the caller can read
 * after the dialog closes.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using SnapPlus.DejaDAL;
using static SnapPlus.Logging.Syslog;
using SnapPlus.LookupDAL;
using SnapPlus.Utility;
using SnapPlusV2.Tabs;

namespace SnapPlusV2.Dialogs
{
    public class DialogEditManureList : Form
    {
        //Control the default behaviour of controls changing, so that we can bind properly to the data.
        bool BindingData = true;
        
        /// <summary>
        /// Set by the constructor and again by Init. Guid.Empty means no farm is selected, and the
        /// edit controls are then disabled.
        /// </summary>
        Guid FarmID;
        int CropYear;
        List<string> ManureGroups;
        /// <summary>
        /// Working copy of the selected source. CopyToCurrentName overwrites its fields in place,
        /// so this object is never replaced after Init. An ID of Guid.Empty means nothing has been
        /// selected yet.
        /// </summary>
        NutrientNames CurrentName;

        /// <summary>
        /// Collects the fields touched by a rename or a group change. It is passed by ref, so the
        /// callee may replace the list object.
        /// </summary>
        public List<Fields> changedFields = new List<Fields>();
        /// <summary>
        /// Becomes true only after a rename passes every check and is applied.
        /// </summary>
        public Boolean NamesChanged = false;

        /// <summary>
        /// Only stores the arguments. The lookups and list filling wait until the Load event.
        /// </summary>
        public DialogEditManureList(Guid farmID, int theCropYear)
        {
            InitializeComponent();
            FarmID = farmID;
            CropYear = theCropYear;
        }

        void Init(Guid farmID, int theCropYear)
        {
            try
            {
                // Each load starts with an empty change list.
                changedFields.Clear();
                FarmID = farmID;
                CropYear = theCropYear;
                // Groups are appended to the combo without clearing it first, so this fill expects
                // Init to run once per form instance.
                ManureGroups = SnapPlus.GetLookup.Data.fillManureGroupsList(CropYear);
                foreach (string s in ManureGroups)
                    comboBoxManureGroup.Items.Add(s);
                // Widens the drop-down so the longest group name fits.
                comboBoxManureGroup.DropDownWidth = SnapPlus.Utility.Controls.GetDropDownWidth(comboBoxManureGroup);
                CurrentName = new NutrientNames();
                CurrentName.ID = Guid.Empty;
                
                textBoxNote.Text = "Note: Modifying the source name or nutrient group will change those data for ALL cropping years.\r\n";
                textBoxNote.Text += "\r\n";
                textBoxNote.Text += "Modifying the nutrient group for a named source will affect model results.\r\n";
                textBoxNote.Text += "\r\n";
                textBoxNote.Text += "If you require a similar source from a different group, you are encouraged to ADD a new source with that nutrient group.";

                // Manure is the default view. It is set before Bind so that FillList filters for
                // manure.
                radioButtonSelManure.Checked = true;

                // With no farm, Bind is skipped, so the list stays empty and the panels are
                // disabled.
                if (farmID.Equals(Guid.Empty))
                {
                    //Disable form controls when no farm is selected.
                    panelHeader.Enabled = false;
                    panelFormulation.Enabled = false;
                    groupBoxShowType.Enabled = false;
                }
                else
                {
                    //Databind to all the controls on the form.
                    Bind();
                }
            }
            catch (Exception e)
            {
                // Failures are logged, not rethrown, so the dialog still opens, possibly half
                // filled.
                Log.WriteEntry("Error Initializing:" + e.Message, "DialogEditManureList::Init()", Log.Error);
            }
        }

        void Bind()
        {
            // FillList also raises and lowers this flag itself, so the flag is false when Bind
            // returns.
            BindingData = true;
            // Drops any data bindings. FillList assigns the control values directly instead.
            textBoxName.DataBindings.Clear();
            comboBoxManureGroup.DataBindings.Clear();

            FillList();
            
            BindingData = false;
        }

        void DialogEditManureList_Load(object sender, EventArgs e)
        {
            //Set active control to button to avoid combobox initiated events firing before correct event.
            //Note Load event fires before control is shown, so all bound controls must be set to the correct values.
            ActiveControl = buttonAdd;
            // Runs on Load rather than in the constructor, so the controls exist and are set
            // before the form is first shown.
            Init(FarmID, CropYear);
        }

        private void radioButtonSelManure_Click(object sender, EventArgs e)
        {
            // Both radio buttons share this handler. The sender sets the button text, and FillList
            // filters by whichever button is Checked.
            if (BindingData) return;

            if (sender == radioButtonSelManure)
                buttonAdd.Text = "Add a new manure";
            else
                buttonAdd.Text = "Add a new biosolid";

            FillList();
        }

        private void listBoxManures_SelectedValueChanged(object sender, EventArgs e)
        {
            if (BindingData) return;

            // The index is -1 when nothing is selected, for example after FillList empties the
            // list.
            Int32 i = listBoxManures.SelectedIndex;
            if (i < 0 || i >= listBoxManures.Items.Count)
                return;

            // Raised while the detail controls are refreshed, so that handlers checking it stay
            // idle during the update.
            BindingData = true;
            String name = listBoxManures.Items[i].ToString();
            // The record is found by farm and display name, so names are treated as the key within
            // a farm.
            NutrientNames nutName = SnapPlus.GetData.Data.getNutrientName(FarmID, name);

            if (nutName != null)
            {
                CopyToCurrentName(nutName);

                textBoxName.Text = CurrentName.Name;
                comboBoxManureGroup.SelectedItem = CurrentName.NutrientType;
            }

            BindingData = false;
        }

        private void buttonEditName_Click(object sender, EventArgs e)
        {
            // The input box starts with the current name. The dialog is disposed only on the OK
            // path below.
            DialogInputBox dlg = new DialogInputBox("Modify nutrient source name", CurrentName.Name);
            if (dlg.ShowDialog(this) == DialogResult.OK)
            {
                String newName = dlg.TheText.Trim();
                dlg.Dispose();

                //Check for name already exists with a different nutrient type or solid/liquid state.
                NutrientSources originalSource = SnapPlus.GetData.Data.getNutrientSourcesByName(CurrentName.Name);
                // A null result or a Guid.Empty ID means the new name is not taken yet.
                NutrientSources existingSource = SnapPlus.GetData.Data.getNutrientSourcesByName(newName);

                var sTitle = "Edit nutrient source name";
                var sMsg = "";
                // Rejects the rename when the original source cannot be found. When the target
                // name already exists, it also rejects a differing manure type or a differing
                // solid/liquid state. An existing source that matches on both passes on to
                // UpdateSourceName.
                if (originalSource == null || originalSource.ID.Equals(Guid.Empty))
                {
                    sMsg = "Original nutrient source '" + CurrentName.Name + ", not found.";
                }
                else if (existingSource != null && !existingSource.ID.Equals(Guid.Empty))
                {
                    var originalType = "";
                    // The type is resolved from the 2013 table first, then from the older table,
                    // and stays "" if neither has it. If both sides stay "", they compare equal
                    // and the check moves on to the solid/liquid tests.
                    MiscData_ManureNutrient2013 mnOrg = SnapPlus.GetLookup.Data.getMiscData_ManureNutrient2013(originalSource.nutrientType);
                    if (mnOrg != null)
                        originalType = mnOrg.ManureType;
                    else
                    {
                        MiscData_ManureNutrient mn = SnapPlus.GetLookup.Data.getMiscData_ManureNutrient(originalSource.nutrientType);
                        if (mn != null)
                            originalType = mn.ManureType;
                    }

                    var existingType = "";
                    MiscData_ManureNutrient2013 mnExt = SnapPlus.GetLookup.Data.getMiscData_ManureNutrient2013(existingSource.nutrientType);
                    if (mnExt != null)
                        existingType = mnExt.ManureType;
                    else
                    {
                        MiscData_ManureNutrient mn = SnapPlus.GetLookup.Data.getMiscData_ManureNutrient(existingSource.nutrientType);
                        if (mn != null)
                            existingType = mn.ManureType;
                    }

                    // Type names are compared without regard to case, so "Dairy" and "dairy" count
                    // as a match.
                    if (!originalType.Equals(existingType, StringComparison.OrdinalIgnoreCase))
                    {
                        sTitle += " type mismatch.";
                        sMsg = "Destination manure is '" + existingType + "'.\r\nThe original source manure is '" + originalType + ".";
                    }
                    else if (originalSource.IsSolid && !existingSource.IsSolid)
                    {
                        sTitle += " solid/liquid mismatch.";
                        sMsg = "Destination source name '" + existingSource.nutrientName + "' already exists as a liquid.\r\n\tThe original source '" + originalSource.nutrientName + "' is a solid.";
                    }
                    else if (!originalSource.IsSolid && existingSource.IsSolid)
                    {
                        sTitle += " solid/liquid mismatch.";
                        sMsg = "Destination source name '" + existingSource.nutrientName + "' already exists as a solid.\r\n\tThe original source '" + originalSource.nutrientName + "' is a liquid.";
                    }
                }

                // Any non-blank message means the rename was rejected. The user is told why, and
                // nothing is changed.
                if (!string.IsNullOrWhiteSpace(sMsg))
                {
                    sMsg += "\r\n\r\nEnter a different name.";
                    MessageBox.Show(this, sMsg, sTitle);
                    return;
                }

                // The rename applies to all crop years, as the note text warns. The fields it
                // affects are appended through the ref list.
                NutrientSourcesTab.Data.UpdateSourceName(CurrentName, newName, ref changedFields);

                NamesChanged = true;
                // Rebinding rebuilds the list and reselects its first item, so the renamed entry
                // does not stay selected.
                Bind();
            }
        }

        private void buttonAdd_Click(object sender, EventArgs e)
        {
            // The add button is hidden in the designer, so this handler runs only if something
            // makes it visible.
            List<string> sourceNames = new List<string>();
            List<string> manureGroups = new List<string>();
            // The add dialog receives the names in the current view only, plus every group listed
            // in the combo.
            foreach (var source in listBoxManures.Items)
                sourceNames.Add(source.ToString());

            foreach (var group in comboBoxManureGroup.Items)
                manureGroups.Add(group.ToString());

            DialogAddNutrientName dlg = new DialogAddNutrientName(sourceNames, manureGroups);

            if (dlg.ShowDialog(this) == DialogResult.OK)
            {
                NutrientNames nut = new NutrientNames();
                nut.Name = dlg.SourceName;
                nut.NutrientType = dlg.ManureGroup;

                // The new name is queued, then saved at once. The list box is not refreshed here.
                SnapPlus.UpdateData.Data.AddToList(nut, true);
                SnapPlus.UpdateData.Data.SaveToDatabase(typeof(NutrientNames));
            }
            // The dialog is disposed whether or not the user confirmed.
            dlg.Dispose();
        }

        private void comboBoxManureGroup_SelectionChangeCommitted(object sender, EventArgs e)
        {
            if (BindingData) return;

            // Takes the displayed text of the chosen group and trims it. A blank result is
            // ignored.
            var newGroup = comboBoxManureGroup.GetItemText(comboBoxManureGroup.SelectedItem);
            Parsers.Data.TrimIt(ref newGroup);
            if (string.IsNullOrWhiteSpace(newGroup))
                return;

            NutrientSourcesTab.Data.ModifySourceNutrientType(CurrentName, newGroup, true, ref changedFields);

            // Re-reads the stored record so CurrentName reflects the group just written.
            NutrientNames nutName = SnapPlus.GetData.Data.getNutrientName(FarmID, CurrentName.Name);
            if (nutName != null)
            {
                CopyToCurrentName(nutName);
                if (changedFields != null)
                {
                    // Each changed field is forwarded to FieldsTab so that tab knows which fields
                    // need updating.
                    foreach (Fields f in changedFields)
                        FieldsTab.Data.AddToChangedFields(f);
                }
            }
        }

        /// <summary>
        /// Copies into the existing CurrentName instead of replacing it. IsDirty is cleared because
        /// the copy matches the stored record. A null argument leaves CurrentName untouched.
        /// </summary>
        void CopyToCurrentName(NutrientNames nutName)
        {
            if (nutName != null)
            {
                CurrentName.ID = nutName.ID;
                CurrentName.farmID = nutName.farmID;
                CurrentName.Name = nutName.Name;
                CurrentName.NutrientType = nutName.NutrientType;
                CurrentName.IsDirty = false;
            }
        }

        /// <summary>
        /// Add manures or biosolids to the list
        /// </summary>
        void FillList()
        {
            // Sets the flag itself, so the radio handler can call FillList directly without extra
            // guarding.
            BindingData = true;

            listBoxManures.Items.Clear();

            List<NutrientNames> nutNames = SnapPlus.GetData.Data.getNutrientNames(FarmID);

            // A null result leaves the list empty and returns before the purge and the detail
            // updates.
            if (nutNames == null) return;

            SnapPlus.UpdateData.Data.PurgeSourceNames();

            // ManureBiosolidGroups holds the biosolid groups. The manure view shows every name
            // whose group is not a key there, and the biosolid view shows the rest, so each name
            // appears in exactly one view.
            if (radioButtonSelManure.Checked)
            {
                foreach (NutrientNames name in nutNames)
                {
                    if (!Lists.Data.ManureBiosolidGroups.ContainsKey(name.NutrientType))
                    {
                        listBoxManures.Items.Add(name.Name);
                    }
                }
            }
            else
            {
                foreach (NutrientNames name in nutNames)
                {
                    if (Lists.Data.ManureBiosolidGroups.ContainsKey(name.NutrientType))
                    {
                        listBoxManures.Items.Add(name.Name);
                    }
                }
            }

            // The first item is selected automatically and its details are loaded. The
            // SelectedValueChanged event this raises returns at once, because BindingData is still
            // true.
            if (listBoxManures.Items.Count > 0)
            {
                String name = listBoxManures.Items[0].ToString();
                NutrientNames nutName = SnapPlus.GetData.Data.getNutrientName(FarmID, name);

                if (nutName != null)
                {
                    CopyToCurrentName(nutName);

                    listBoxManures.SelectedIndex = 0;
                    listBoxManures.SelectedItem = listBoxManures.Items[0];

                    textBoxName.Text = CurrentName.Name;
                    comboBoxManureGroup.SelectedItem = CurrentName.NutrientType;
                }
            }
            else
            {
                // With no items, the selection and detail controls are cleared, so no stale source
                // stays on screen.
                listBoxManures.SelectedIndex = -1;
                listBoxManures.SelectedItem = null;
                textBoxName.Text = "";
                comboBoxManureGroup.SelectedItem = null;
            }

            // The name box and group combo are usable only when there is a source to edit.
            textBoxName.Enabled = (listBoxManures.Items.Count > 0);
            comboBoxManureGroup.Enabled = (listBoxManures.Items.Count > 0);

            BindingData = false;
        }

        #region Help

        void DialogEditManureList_HelpButtonClicked(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // The title-bar help button and F1 open the same help topic.
            String topic = "546";
            HelpTopics.SnapPlusHelp(this, topic);
        }

        void DialogEditManureList_HelpRequested(object sender, HelpEventArgs hlpevent)
        {
            String topic = "546";
            HelpTopics.SnapPlusHelp(this, topic);
        }

        #endregion //Help

        #region Windows Form Designer generated code

        private System.ComponentModel.IContainer components = null;

        private System.Windows.Forms.Panel panelSave;
        private System.Windows.Forms.Panel panelHeader;
        private System.Windows.Forms.Panel panelLeft;
        private System.Windows.Forms.ListBox listBoxManures;
        private System.Windows.Forms.GroupBox groupBoxShowType;
        private System.Windows.Forms.RadioButton radioButtonSelManure;
        private System.Windows.Forms.RadioButton radioButtonSelBiosolids;
        private System.Windows.Forms.Button buttonAdd;
        private System.Windows.Forms.Button buttonClose;
        private System.Windows.Forms.Panel panelFormulation;
        private System.Windows.Forms.Label labelName;
        private System.Windows.Forms.TextBox textBoxName;
        private System.Windows.Forms.ComboBox comboBoxManureGroup;
        private System.Windows.Forms.Label labelType;
        private System.Windows.Forms.TextBox textBoxNote;
        private System.Windows.Forms.Button buttonEditName;
        private System.Windows.Forms.ToolTip toolTip1;

        /// <summary>
        /// Releases the designer's component container, which holds the tooltip, then the form
        /// itself.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the layout and wires the handlers. Close carries DialogResult.Cancel, so clicking
        /// it ends a modal ShowDialog.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DialogEditManureList));
            this.panelSave = new System.Windows.Forms.Panel();
            this.buttonClose = new System.Windows.Forms.Button();
            this.panelHeader = new System.Windows.Forms.Panel();
            this.buttonAdd = new System.Windows.Forms.Button();
            this.panelLeft = new System.Windows.Forms.Panel();
            this.listBoxManures = new System.Windows.Forms.ListBox();
            this.groupBoxShowType = new System.Windows.Forms.GroupBox();
            this.radioButtonSelBiosolids = new System.Windows.Forms.RadioButton();
            this.radioButtonSelManure = new System.Windows.Forms.RadioButton();
            this.panelFormulation = new System.Windows.Forms.Panel();
            this.buttonEditName = new System.Windows.Forms.Button();
            this.textBoxNote = new System.Windows.Forms.TextBox();
            this.labelType = new System.Windows.Forms.Label();
            this.comboBoxManureGroup = new System.Windows.Forms.ComboBox();
            this.labelName = new System.Windows.Forms.Label();
            this.textBoxName = new System.Windows.Forms.TextBox();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.panelSave.SuspendLayout();
            this.panelHeader.SuspendLayout();
            this.panelLeft.SuspendLayout();
            this.groupBoxShowType.SuspendLayout();
            this.panelFormulation.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelSave
            // 
            this.panelSave.Controls.Add(this.buttonClose);
            this.panelSave.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelSave.Location = new System.Drawing.Point(0, 436);
            this.panelSave.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.panelSave.Name = "panelSave";
            this.panelSave.Size = new System.Drawing.Size(550, 40);
            this.panelSave.TabIndex = 3;
            // 
            // buttonClose
            // 
            this.buttonClose.AllowDrop = true;
            this.buttonClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonClose.Location = new System.Drawing.Point(444, 12);
            this.buttonClose.Name = "buttonClose";
            this.buttonClose.Size = new System.Drawing.Size(75, 25);
            this.buttonClose.TabIndex = 20;
            this.buttonClose.Text = "Close";
            this.buttonClose.UseVisualStyleBackColor = true;
            // 
            // panelHeader
            // 
            this.panelHeader.Controls.Add(this.buttonAdd);
            this.panelHeader.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelHeader.Location = new System.Drawing.Point(0, 0);
            this.panelHeader.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.panelHeader.Name = "panelHeader";
            this.panelHeader.Size = new System.Drawing.Size(550, 50);
            this.panelHeader.TabIndex = 2;
            // 
            // buttonAdd
            // 
            this.buttonAdd.Image = ((System.Drawing.Image)(resources.GetObject("buttonAdd.Image")));
            this.buttonAdd.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.buttonAdd.Location = new System.Drawing.Point(224, 19);
            this.buttonAdd.Name = "buttonAdd";
            this.buttonAdd.Size = new System.Drawing.Size(150, 26);
            this.buttonAdd.TabIndex = 0;
            this.buttonAdd.Text = "Add a new manure";
            this.buttonAdd.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.buttonAdd.UseVisualStyleBackColor = true;
            this.buttonAdd.Visible = false;
            this.buttonAdd.Click += new System.EventHandler(this.buttonAdd_Click);
            // 
            // panelLeft
            // 
            this.panelLeft.Controls.Add(this.listBoxManures);
            this.panelLeft.Controls.Add(this.groupBoxShowType);
            this.panelLeft.Dock = System.Windows.Forms.DockStyle.Left;
            this.panelLeft.Location = new System.Drawing.Point(0, 50);
            this.panelLeft.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.panelLeft.Name = "panelLeft";
            this.panelLeft.Size = new System.Drawing.Size(207, 386);
            this.panelLeft.TabIndex = 4;
            // 
            // listBoxManures
            // 
            this.listBoxManures.Dock = System.Windows.Forms.DockStyle.Fill;
            this.listBoxManures.FormattingEnabled = true;
            this.listBoxManures.ItemHeight = 16;
            this.listBoxManures.Location = new System.Drawing.Point(0, 71);
            this.listBoxManures.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.listBoxManures.Name = "listBoxManures";
            this.listBoxManures.Size = new System.Drawing.Size(207, 315);
            this.listBoxManures.TabIndex = 3;
            this.listBoxManures.SelectedValueChanged += new System.EventHandler(this.listBoxManures_SelectedValueChanged);
            // 
            // groupBoxShowType
            // 
            this.groupBoxShowType.Controls.Add(this.radioButtonSelBiosolids);
            this.groupBoxShowType.Controls.Add(this.radioButtonSelManure);
            this.groupBoxShowType.Dock = System.Windows.Forms.DockStyle.Top;
            this.groupBoxShowType.Location = new System.Drawing.Point(0, 0);
            this.groupBoxShowType.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.groupBoxShowType.Name = "groupBoxShowType";
            this.groupBoxShowType.Padding = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.groupBoxShowType.Size = new System.Drawing.Size(207, 71);
            this.groupBoxShowType.TabIndex = 0;
            this.groupBoxShowType.TabStop = false;
            this.groupBoxShowType.Text = "Show sources of type";
            // 
            // radioButtonSelBiosolids
            // 
            this.radioButtonSelBiosolids.AutoSize = true;
            this.radioButtonSelBiosolids.Location = new System.Drawing.Point(122, 33);
            this.radioButtonSelBiosolids.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.radioButtonSelBiosolids.Name = "radioButtonSelBiosolids";
            this.radioButtonSelBiosolids.Size = new System.Drawing.Size(79, 20);
            this.radioButtonSelBiosolids.TabIndex = 2;
            this.radioButtonSelBiosolids.Text = "Biosolids";
            this.radioButtonSelBiosolids.UseVisualStyleBackColor = true;
            this.radioButtonSelBiosolids.Click += new System.EventHandler(this.radioButtonSelManure_Click);
            // 
            // radioButtonSelManure
            // 
            this.radioButtonSelManure.AutoSize = true;
            this.radioButtonSelManure.Checked = true;
            this.radioButtonSelManure.Location = new System.Drawing.Point(22, 33);
            this.radioButtonSelManure.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.radioButtonSelManure.Name = "radioButtonSelManure";
            this.radioButtonSelManure.Size = new System.Drawing.Size(69, 20);
            this.radioButtonSelManure.TabIndex = 1;
            this.radioButtonSelManure.TabStop = true;
            this.radioButtonSelManure.Text = "Manure";
            this.radioButtonSelManure.UseVisualStyleBackColor = true;
            this.radioButtonSelManure.Click += new System.EventHandler(this.radioButtonSelManure_Click);
            // 
            // panelFormulation
            // 
            this.panelFormulation.Controls.Add(this.buttonEditName);
            this.panelFormulation.Controls.Add(this.textBoxNote);
            this.panelFormulation.Controls.Add(this.labelType);
            this.panelFormulation.Controls.Add(this.comboBoxManureGroup);
            this.panelFormulation.Controls.Add(this.labelName);
            this.panelFormulation.Controls.Add(this.textBoxName);
            this.panelFormulation.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelFormulation.Location = new System.Drawing.Point(207, 50);
            this.panelFormulation.Name = "panelFormulation";
            this.panelFormulation.Size = new System.Drawing.Size(343, 386);
            this.panelFormulation.TabIndex = 5;
            // 
            // buttonEditName
            // 
            this.buttonEditName.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonEditName.Image = ((System.Drawing.Image)(resources.GetObject("buttonEditName.Image")));
            this.buttonEditName.Location = new System.Drawing.Point(292, 215);
            this.buttonEditName.Name = "buttonEditName";
            this.buttonEditName.Size = new System.Drawing.Size(26, 26);
            this.buttonEditName.TabIndex = 4;
            this.buttonEditName.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.toolTip1.SetToolTip(this.buttonEditName, "Edit the source name");
            this.buttonEditName.UseVisualStyleBackColor = true;
            this.buttonEditName.Click += new System.EventHandler(this.buttonEditName_Click);
            // 
            // textBoxNote
            // 
            this.textBoxNote.Location = new System.Drawing.Point(17, 7);
            this.textBoxNote.Multiline = true;
            this.textBoxNote.Name = "textBoxNote";
            this.textBoxNote.ReadOnly = true;
            this.textBoxNote.Size = new System.Drawing.Size(305, 175);
            this.textBoxNote.TabIndex = 25;
            this.textBoxNote.TabStop = false;
            this.textBoxNote.Text = "Note: <see code for text>";
            // 
            // labelType
            // 
            this.labelType.AutoSize = true;
            this.labelType.Location = new System.Drawing.Point(20, 251);
            this.labelType.Name = "labelType";
            this.labelType.Size = new System.Drawing.Size(172, 16);
            this.labelType.TabIndex = 24;
            this.labelType.Text = "Modify source nutrient group";
            // 
            // comboBoxManureGroup
            // 
            this.comboBoxManureGroup.DropDownHeight = 200;
            this.comboBoxManureGroup.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxManureGroup.FormattingEnabled = true;
            this.comboBoxManureGroup.IntegralHeight = false;
            this.comboBoxManureGroup.Location = new System.Drawing.Point(17, 270);
            this.comboBoxManureGroup.Name = "comboBoxManureGroup";
            this.comboBoxManureGroup.Size = new System.Drawing.Size(305, 24);
            this.comboBoxManureGroup.TabIndex = 6;
            this.comboBoxManureGroup.SelectionChangeCommitted += new System.EventHandler(this.comboBoxManureGroup_SelectionChangeCommitted);
            // 
            // labelName
            // 
            this.labelName.AutoSize = true;
            this.labelName.Location = new System.Drawing.Point(20, 196);
            this.labelName.Name = "labelName";
            this.labelName.Size = new System.Drawing.Size(85, 16);
            this.labelName.TabIndex = 3;
            this.labelName.Text = "Source name";
            // 
            // textBoxName
            // 
            this.textBoxName.CausesValidation = false;
            this.textBoxName.Location = new System.Drawing.Point(17, 215);
            this.textBoxName.Name = "textBoxName";
            this.textBoxName.ReadOnly = true;
            this.textBoxName.Size = new System.Drawing.Size(271, 22);
            this.textBoxName.TabIndex = 5;
            this.textBoxName.TabStop = false;
            // 
            // DialogEditManureList
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(550, 476);
            this.Controls.Add(this.panelFormulation);
            this.Controls.Add(this.panelLeft);
            this.Controls.Add(this.panelSave);
            this.Controls.Add(this.panelHeader);
            this.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
            this.HelpButton = true;
            this.Icon = global::SnapPlusV2.Properties.Resources.SnapPlus;
            this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DialogEditManureList";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Edit or Merge Manure/Biosolid Names";
            this.HelpButtonClicked += new System.ComponentModel.CancelEventHandler(this.DialogEditManureList_HelpButtonClicked);
            this.Load += new System.EventHandler(this.DialogEditManureList_Load);
            this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.DialogEditManureList_HelpRequested);
            this.panelSave.ResumeLayout(false);
            this.panelHeader.ResumeLayout(false);
            this.panelLeft.ResumeLayout(false);
            this.groupBoxShowType.ResumeLayout(false);
            this.groupBoxShowType.PerformLayout();
            this.panelFormulation.ResumeLayout(false);
            this.panelFormulation.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion
    }
}

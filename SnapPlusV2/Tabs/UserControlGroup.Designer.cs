namespace SnapPlusV2.Tabs
{
    partial class UserControlGroup
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UserControlGroup));
            this.panelGroupHeader = new System.Windows.Forms.Panel();
            this.buttonEditName = new System.Windows.Forms.Button();
            this.labelGroupSelect = new System.Windows.Forms.Label();
            this.comboBoxSelectGroup = new System.Windows.Forms.ComboBox();
            this.buttonGroupDelete = new System.Windows.Forms.Button();
            this.buttonGroupAdd = new System.Windows.Forms.Button();
            this.GroupBuilderHolderPanel = new System.Windows.Forms.Panel();
            this.buttonQueryBuilder = new System.Windows.Forms.Button();
            this.panelSubfarmLeft = new System.Windows.Forms.Panel();
            this.panelGroupNotes = new System.Windows.Forms.Panel();
            this.textBoxGroupNotes = new System.Windows.Forms.TextBox();
            this.panelGroupNotesHeader = new System.Windows.Forms.Panel();
            this.checkBoxShowInactive = new System.Windows.Forms.CheckBox();
            this.buttonClearGroupCriteria = new System.Windows.Forms.Button();
            this.labelSubfarmNotes = new System.Windows.Forms.Label();
            this.dualListControlGroupFields = new SnapPlus.UI.ControlLibrary.DualListControl();
            this.panelGroupHeaderLeft = new System.Windows.Forms.Panel();
            this.labelGroupSelectFields = new System.Windows.Forms.Label();
            this.panelSubfarmRight = new System.Windows.Forms.Panel();
            this.panelGroupBuild = new System.Windows.Forms.Panel();
            this.panelGroupSelect = new System.Windows.Forms.Panel();
            this.panelGDD = new System.Windows.Forms.Panel();
            this.label1 = new System.Windows.Forms.Label();
            this.btnAboutGDDOverride = new System.Windows.Forms.Button();
            this.checkBoxGDDOverride = new System.Windows.Forms.CheckBox();
            this.panelGroupSelectYearsHeader = new System.Windows.Forms.Panel();
            this.textBoxSelectedYears = new System.Windows.Forms.TextBox();
            this.buttonSelectYears = new System.Windows.Forms.Button();
            this.panelGroupSelectYears = new System.Windows.Forms.Panel();
            this.checkBoxSearchSelected = new System.Windows.Forms.CheckBox();
            this.buttonGroupFind = new System.Windows.Forms.Button();
            this.labelGroupSearch = new System.Windows.Forms.Label();
            this.panel3 = new System.Windows.Forms.Panel();
            this.labelNote2 = new System.Windows.Forms.Label();
            this.labelNote1 = new System.Windows.Forms.Label();
            this.panel2 = new System.Windows.Forms.Panel();
            this.buttonSelectValues2 = new System.Windows.Forms.Button();
            this.labelValue2 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.comboBoxComparison2 = new System.Windows.Forms.ComboBox();
            this.label3 = new System.Windows.Forms.Label();
            this.comboBoxCriteria2 = new System.Windows.Forms.ComboBox();
            this.checkBoxCriteria2 = new System.Windows.Forms.CheckBox();
            this.textBoxValue2 = new System.Windows.Forms.TextBox();
            this.panel1 = new System.Windows.Forms.Panel();
            this.buttonSelectValues1 = new System.Windows.Forms.Button();
            this.labelValue1 = new System.Windows.Forms.Label();
            this.labelSelectCompare1 = new System.Windows.Forms.Label();
            this.comboBoxComparison1 = new System.Windows.Forms.ComboBox();
            this.labelCriteria1 = new System.Windows.Forms.Label();
            this.comboBoxCriteria1 = new System.Windows.Forms.ComboBox();
            this.checkBoxCriteria1 = new System.Windows.Forms.CheckBox();
            this.textBoxValue1 = new System.Windows.Forms.TextBox();
            this.panelGroupSoils = new System.Windows.Forms.Panel();
            this.groupBoxAndOr = new System.Windows.Forms.GroupBox();
            this.radioButtonOr = new System.Windows.Forms.RadioButton();
            this.radioButtonAnd = new System.Windows.Forms.RadioButton();
            this.panelNote = new System.Windows.Forms.Panel();
            this.labelNote = new System.Windows.Forms.Label();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.panelGroupHeader.SuspendLayout();
            this.GroupBuilderHolderPanel.SuspendLayout();
            this.panelSubfarmLeft.SuspendLayout();
            this.panelGroupNotes.SuspendLayout();
            this.panelGroupNotesHeader.SuspendLayout();
            this.panelGroupHeaderLeft.SuspendLayout();
            this.panelSubfarmRight.SuspendLayout();
            this.panelGroupBuild.SuspendLayout();
            this.panelGroupSelect.SuspendLayout();
            this.panelGDD.SuspendLayout();
            this.panelGroupSelectYearsHeader.SuspendLayout();
            this.panelGroupSelectYears.SuspendLayout();
            this.panel3.SuspendLayout();
            this.panel2.SuspendLayout();
            this.panel1.SuspendLayout();
            this.panelGroupSoils.SuspendLayout();
            this.groupBoxAndOr.SuspendLayout();
            this.panelNote.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelGroupHeader
            // 
            this.panelGroupHeader.Controls.Add(this.buttonEditName);
            this.panelGroupHeader.Controls.Add(this.labelGroupSelect);
            this.panelGroupHeader.Controls.Add(this.comboBoxSelectGroup);
            this.panelGroupHeader.Controls.Add(this.buttonGroupDelete);
            this.panelGroupHeader.Controls.Add(this.buttonGroupAdd);
            this.panelGroupHeader.Controls.Add(this.GroupBuilderHolderPanel);
            this.panelGroupHeader.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelGroupHeader.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.panelGroupHeader.Location = new System.Drawing.Point(0, 0);
            this.panelGroupHeader.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.panelGroupHeader.Name = "panelGroupHeader";
            this.panelGroupHeader.Size = new System.Drawing.Size(1027, 68);
            this.panelGroupHeader.TabIndex = 0;
            // 
            // buttonEditName
            // 
            this.buttonEditName.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonEditName.Image = ((System.Drawing.Image)(resources.GetObject("buttonEditName.Image")));
            this.buttonEditName.Location = new System.Drawing.Point(291, 26);
            this.buttonEditName.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.buttonEditName.Name = "buttonEditName";
            this.buttonEditName.Size = new System.Drawing.Size(26, 26);
            this.buttonEditName.TabIndex = 2;
            this.buttonEditName.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.toolTip1.SetToolTip(this.buttonEditName, "Edit group name");
            this.buttonEditName.UseVisualStyleBackColor = true;
            this.buttonEditName.Click += new System.EventHandler(this.buttonEditName_Click);
            // 
            // labelGroupSelect
            // 
            this.labelGroupSelect.Font = new System.Drawing.Font("Arial", 9.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelGroupSelect.Location = new System.Drawing.Point(80, 2);
            this.labelGroupSelect.Name = "labelGroupSelect";
            this.labelGroupSelect.Size = new System.Drawing.Size(206, 23);
            this.labelGroupSelect.TabIndex = 52;
            this.labelGroupSelect.Text = "Select Group";
            this.labelGroupSelect.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            // 
            // comboBoxSelectGroup
            // 
            this.comboBoxSelectGroup.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxSelectGroup.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.comboBoxSelectGroup.FormattingEnabled = true;
            this.comboBoxSelectGroup.Location = new System.Drawing.Point(80, 27);
            this.comboBoxSelectGroup.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.comboBoxSelectGroup.Name = "comboBoxSelectGroup";
            this.comboBoxSelectGroup.Size = new System.Drawing.Size(206, 24);
            this.comboBoxSelectGroup.TabIndex = 1;
            this.comboBoxSelectGroup.SelectionChangeCommitted += new System.EventHandler(this.comboBoxSelectGroup_SelectedIndexChanged);
            // 
            // buttonGroupDelete
            // 
            this.buttonGroupDelete.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonGroupDelete.Image = ((System.Drawing.Image)(resources.GetObject("buttonGroupDelete.Image")));
            this.buttonGroupDelete.Location = new System.Drawing.Point(347, 26);
            this.buttonGroupDelete.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.buttonGroupDelete.Name = "buttonGroupDelete";
            this.buttonGroupDelete.Size = new System.Drawing.Size(26, 26);
            this.buttonGroupDelete.TabIndex = 3;
            this.buttonGroupDelete.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.toolTip1.SetToolTip(this.buttonGroupDelete, "Delete selected group");
            this.buttonGroupDelete.UseVisualStyleBackColor = true;
            this.buttonGroupDelete.Click += new System.EventHandler(this.buttonGroupDelete_Click);
            // 
            // buttonGroupAdd
            // 
            this.buttonGroupAdd.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonGroupAdd.Image = ((System.Drawing.Image)(resources.GetObject("buttonGroupAdd.Image")));
            this.buttonGroupAdd.Location = new System.Drawing.Point(49, 26);
            this.buttonGroupAdd.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.buttonGroupAdd.Name = "buttonGroupAdd";
            this.buttonGroupAdd.Size = new System.Drawing.Size(26, 26);
            this.buttonGroupAdd.TabIndex = 0;
            this.buttonGroupAdd.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.toolTip1.SetToolTip(this.buttonGroupAdd, "Add new group");
            this.buttonGroupAdd.UseVisualStyleBackColor = true;
            this.buttonGroupAdd.Click += new System.EventHandler(this.buttonGroupAdd_Click);
            // 
            // GroupBuilderHolderPanel
            // 
            this.GroupBuilderHolderPanel.Controls.Add(this.buttonQueryBuilder);
            this.GroupBuilderHolderPanel.Dock = System.Windows.Forms.DockStyle.Right;
            this.GroupBuilderHolderPanel.Location = new System.Drawing.Point(775, 0);
            this.GroupBuilderHolderPanel.Name = "GroupBuilderHolderPanel";
            this.GroupBuilderHolderPanel.Size = new System.Drawing.Size(252, 68);
            this.GroupBuilderHolderPanel.TabIndex = 53;
            // 
            // buttonQueryBuilder
            // 
            this.buttonQueryBuilder.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(255)))), ((int)(((byte)(128)))));
            this.buttonQueryBuilder.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonQueryBuilder.Location = new System.Drawing.Point(26, 7);
            this.buttonQueryBuilder.Name = "buttonQueryBuilder";
            this.buttonQueryBuilder.Size = new System.Drawing.Size(203, 48);
            this.buttonQueryBuilder.TabIndex = 1;
            this.buttonQueryBuilder.Text = "Easy Group Builder";
            this.buttonQueryBuilder.UseVisualStyleBackColor = false;
            this.buttonQueryBuilder.Click += new System.EventHandler(this.buttonQueryBuilder_Click);
            // 
            // panelSubfarmLeft
            // 
            this.panelSubfarmLeft.AutoScroll = true;
            this.panelSubfarmLeft.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.panelSubfarmLeft.Controls.Add(this.panelGroupNotes);
            this.panelSubfarmLeft.Controls.Add(this.dualListControlGroupFields);
            this.panelSubfarmLeft.Controls.Add(this.panelGroupHeaderLeft);
            this.panelSubfarmLeft.Dock = System.Windows.Forms.DockStyle.Left;
            this.panelSubfarmLeft.Font = new System.Drawing.Font("Arial", 9.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.panelSubfarmLeft.Location = new System.Drawing.Point(0, 68);
            this.panelSubfarmLeft.Margin = new System.Windows.Forms.Padding(9, 10, 9, 10);
            this.panelSubfarmLeft.Name = "panelSubfarmLeft";
            this.panelSubfarmLeft.Padding = new System.Windows.Forms.Padding(9, 10, 9, 10);
            this.panelSubfarmLeft.Size = new System.Drawing.Size(420, 786);
            this.panelSubfarmLeft.TabIndex = 1;
            // 
            // panelGroupNotes
            // 
            this.panelGroupNotes.Controls.Add(this.textBoxGroupNotes);
            this.panelGroupNotes.Controls.Add(this.panelGroupNotesHeader);
            this.panelGroupNotes.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelGroupNotes.Location = new System.Drawing.Point(9, 419);
            this.panelGroupNotes.Margin = new System.Windows.Forms.Padding(4);
            this.panelGroupNotes.Name = "panelGroupNotes";
            this.panelGroupNotes.Size = new System.Drawing.Size(398, 353);
            this.panelGroupNotes.TabIndex = 1;
            // 
            // textBoxGroupNotes
            // 
            this.textBoxGroupNotes.Dock = System.Windows.Forms.DockStyle.Fill;
            this.textBoxGroupNotes.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.textBoxGroupNotes.Location = new System.Drawing.Point(0, 62);
            this.textBoxGroupNotes.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.textBoxGroupNotes.Multiline = true;
            this.textBoxGroupNotes.Name = "textBoxGroupNotes";
            this.textBoxGroupNotes.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.textBoxGroupNotes.Size = new System.Drawing.Size(398, 291);
            this.textBoxGroupNotes.TabIndex = 2;
            this.textBoxGroupNotes.TextChanged += new System.EventHandler(this.textBoxGroupNotes_Leave);
            // 
            // panelGroupNotesHeader
            // 
            this.panelGroupNotesHeader.Controls.Add(this.checkBoxShowInactive);
            this.panelGroupNotesHeader.Controls.Add(this.buttonClearGroupCriteria);
            this.panelGroupNotesHeader.Controls.Add(this.labelSubfarmNotes);
            this.panelGroupNotesHeader.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelGroupNotesHeader.Location = new System.Drawing.Point(0, 0);
            this.panelGroupNotesHeader.Margin = new System.Windows.Forms.Padding(4);
            this.panelGroupNotesHeader.Name = "panelGroupNotesHeader";
            this.panelGroupNotesHeader.Size = new System.Drawing.Size(398, 62);
            this.panelGroupNotesHeader.TabIndex = 0;
            // 
            // checkBoxShowInactive
            // 
            this.checkBoxShowInactive.AutoSize = true;
            this.checkBoxShowInactive.Location = new System.Drawing.Point(3, -3);
            this.checkBoxShowInactive.Name = "checkBoxShowInactive";
            this.checkBoxShowInactive.Size = new System.Drawing.Size(140, 20);
            this.checkBoxShowInactive.TabIndex = 0;
            this.checkBoxShowInactive.Text = "Show inactive fields";
            this.checkBoxShowInactive.UseVisualStyleBackColor = true;
            this.checkBoxShowInactive.Visible = false;
            this.checkBoxShowInactive.CheckedChanged += new System.EventHandler(this.checkBoxShowInactive_CheckedChanged);
            // 
            // buttonClearGroupCriteria
            // 
            this.buttonClearGroupCriteria.Location = new System.Drawing.Point(314, 31);
            this.buttonClearGroupCriteria.Name = "buttonClearGroupCriteria";
            this.buttonClearGroupCriteria.Size = new System.Drawing.Size(75, 23);
            this.buttonClearGroupCriteria.TabIndex = 1;
            this.buttonClearGroupCriteria.Text = "Clear";
            this.buttonClearGroupCriteria.UseVisualStyleBackColor = true;
            this.buttonClearGroupCriteria.Click += new System.EventHandler(this.buttonClearGroupCriteria_Click);
            // 
            // labelSubfarmNotes
            // 
            this.labelSubfarmNotes.Dock = System.Windows.Forms.DockStyle.Top;
            this.labelSubfarmNotes.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelSubfarmNotes.Location = new System.Drawing.Point(0, 0);
            this.labelSubfarmNotes.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.labelSubfarmNotes.Name = "labelSubfarmNotes";
            this.labelSubfarmNotes.Size = new System.Drawing.Size(398, 57);
            this.labelSubfarmNotes.TabIndex = 2;
            this.labelSubfarmNotes.Text = "Group selection criteria";
            this.labelSubfarmNotes.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // dualListControlGroupFields
            // 
            this.dualListControlGroupFields.Dock = System.Windows.Forms.DockStyle.Top;
            this.dualListControlGroupFields.Enabled = false;
            this.dualListControlGroupFields.EnableToolTips = false;
            this.dualListControlGroupFields.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.dualListControlGroupFields.Location = new System.Drawing.Point(9, 63);
            this.dualListControlGroupFields.Margin = new System.Windows.Forms.Padding(8, 6, 8, 6);
            this.dualListControlGroupFields.Name = "dualListControlGroupFields";
            this.dualListControlGroupFields.Size = new System.Drawing.Size(398, 356);
            this.dualListControlGroupFields.TabIndex = 0;
            this.dualListControlGroupFields.OnSelectedListChanged += new SnapPlus.UI.ControlLibrary.DualListControl.SelectedListChanged(this.dualListControlGroupFields_OnSelectedListChanged);
            // 
            // panelGroupHeaderLeft
            // 
            this.panelGroupHeaderLeft.Controls.Add(this.labelGroupSelectFields);
            this.panelGroupHeaderLeft.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelGroupHeaderLeft.Location = new System.Drawing.Point(9, 10);
            this.panelGroupHeaderLeft.Margin = new System.Windows.Forms.Padding(4);
            this.panelGroupHeaderLeft.Name = "panelGroupHeaderLeft";
            this.panelGroupHeaderLeft.Size = new System.Drawing.Size(398, 53);
            this.panelGroupHeaderLeft.TabIndex = 79;
            // 
            // labelGroupSelectFields
            // 
            this.labelGroupSelectFields.Dock = System.Windows.Forms.DockStyle.Top;
            this.labelGroupSelectFields.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelGroupSelectFields.Location = new System.Drawing.Point(0, 0);
            this.labelGroupSelectFields.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.labelGroupSelectFields.Name = "labelGroupSelectFields";
            this.labelGroupSelectFields.Size = new System.Drawing.Size(398, 50);
            this.labelGroupSelectFields.TabIndex = 68;
            this.labelGroupSelectFields.Text = "Selected fields for '...'";
            this.labelGroupSelectFields.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // panelSubfarmRight
            // 
            this.panelSubfarmRight.AutoScroll = true;
            this.panelSubfarmRight.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.panelSubfarmRight.Controls.Add(this.panelGroupBuild);
            this.panelSubfarmRight.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelSubfarmRight.Font = new System.Drawing.Font("Arial Narrow", 9.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.panelSubfarmRight.Location = new System.Drawing.Point(420, 68);
            this.panelSubfarmRight.Margin = new System.Windows.Forms.Padding(9, 10, 9, 10);
            this.panelSubfarmRight.Name = "panelSubfarmRight";
            this.panelSubfarmRight.Padding = new System.Windows.Forms.Padding(9, 10, 9, 10);
            this.panelSubfarmRight.Size = new System.Drawing.Size(607, 786);
            this.panelSubfarmRight.TabIndex = 2;
            // 
            // panelGroupBuild
            // 
            this.panelGroupBuild.Controls.Add(this.panelGroupSelect);
            this.panelGroupBuild.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelGroupBuild.Location = new System.Drawing.Point(9, 10);
            this.panelGroupBuild.Margin = new System.Windows.Forms.Padding(4);
            this.panelGroupBuild.Name = "panelGroupBuild";
            this.panelGroupBuild.Size = new System.Drawing.Size(585, 735);
            this.panelGroupBuild.TabIndex = 0;
            // 
            // panelGroupSelect
            // 
            this.panelGroupSelect.AutoScroll = true;
            this.panelGroupSelect.Controls.Add(this.panelGDD);
            this.panelGroupSelect.Controls.Add(this.panelGroupSelectYearsHeader);
            this.panelGroupSelect.Controls.Add(this.panel3);
            this.panelGroupSelect.Controls.Add(this.panel2);
            this.panelGroupSelect.Controls.Add(this.panel1);
            this.panelGroupSelect.Controls.Add(this.panelGroupSoils);
            this.panelGroupSelect.Controls.Add(this.panelNote);
            this.panelGroupSelect.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelGroupSelect.Location = new System.Drawing.Point(0, 0);
            this.panelGroupSelect.Margin = new System.Windows.Forms.Padding(4);
            this.panelGroupSelect.Name = "panelGroupSelect";
            this.panelGroupSelect.Size = new System.Drawing.Size(585, 735);
            this.panelGroupSelect.TabIndex = 78;
            // 
            // panelGDD
            // 
            this.panelGDD.Controls.Add(this.label1);
            this.panelGDD.Controls.Add(this.btnAboutGDDOverride);
            this.panelGDD.Controls.Add(this.checkBoxGDDOverride);
            this.panelGDD.Location = new System.Drawing.Point(9, 471);
            this.panelGDD.Name = "panelGDD";
            this.panelGDD.Size = new System.Drawing.Size(413, 85);
            this.panelGDD.TabIndex = 105;
            this.panelGDD.Visible = false;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new System.Drawing.Point(23, 11);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(375, 16);
            this.label1.TabIndex = 109;
            this.label1.Text = "You may choose to set the GDD override for this group of fields.";
            // 
            // btnAboutGDDOverride
            // 
            this.btnAboutGDDOverride.BackColor = System.Drawing.SystemColors.Info;
            this.btnAboutGDDOverride.FlatAppearance.BorderColor = System.Drawing.SystemColors.Highlight;
            this.btnAboutGDDOverride.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnAboutGDDOverride.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnAboutGDDOverride.ForeColor = System.Drawing.SystemColors.Highlight;
            this.btnAboutGDDOverride.Location = new System.Drawing.Point(240, 45);
            this.btnAboutGDDOverride.Name = "btnAboutGDDOverride";
            this.btnAboutGDDOverride.Size = new System.Drawing.Size(23, 23);
            this.btnAboutGDDOverride.TabIndex = 108;
            this.btnAboutGDDOverride.Text = "?";
            this.toolTip1.SetToolTip(this.btnAboutGDDOverride, "About GDD Override");
            this.btnAboutGDDOverride.UseVisualStyleBackColor = false;
            // 
            // checkBoxGDDOverride
            // 
            this.checkBoxGDDOverride.AutoSize = true;
            this.checkBoxGDDOverride.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.checkBoxGDDOverride.Location = new System.Drawing.Point(132, 48);
            this.checkBoxGDDOverride.Name = "checkBoxGDDOverride";
            this.checkBoxGDDOverride.Size = new System.Drawing.Size(106, 20);
            this.checkBoxGDDOverride.TabIndex = 107;
            this.checkBoxGDDOverride.Text = "GDD Override";
            this.toolTip1.SetToolTip(this.checkBoxGDDOverride, "Override GDD for high corn yields");
            this.checkBoxGDDOverride.UseVisualStyleBackColor = true;
            // 
            // panelGroupSelectYearsHeader
            // 
            this.panelGroupSelectYearsHeader.Controls.Add(this.textBoxSelectedYears);
            this.panelGroupSelectYearsHeader.Controls.Add(this.buttonSelectYears);
            this.panelGroupSelectYearsHeader.Controls.Add(this.panelGroupSelectYears);
            this.panelGroupSelectYearsHeader.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelGroupSelectYearsHeader.Location = new System.Drawing.Point(0, 324);
            this.panelGroupSelectYearsHeader.Margin = new System.Windows.Forms.Padding(4);
            this.panelGroupSelectYearsHeader.Name = "panelGroupSelectYearsHeader";
            this.panelGroupSelectYearsHeader.Size = new System.Drawing.Size(585, 111);
            this.panelGroupSelectYearsHeader.TabIndex = 2;
            // 
            // textBoxSelectedYears
            // 
            this.textBoxSelectedYears.Dock = System.Windows.Forms.DockStyle.Top;
            this.textBoxSelectedYears.Location = new System.Drawing.Point(167, 0);
            this.textBoxSelectedYears.Margin = new System.Windows.Forms.Padding(4);
            this.textBoxSelectedYears.Multiline = true;
            this.textBoxSelectedYears.Name = "textBoxSelectedYears";
            this.textBoxSelectedYears.ReadOnly = true;
            this.textBoxSelectedYears.Size = new System.Drawing.Size(418, 42);
            this.textBoxSelectedYears.TabIndex = 86;
            this.textBoxSelectedYears.Text = "no crop years have been selected.";
            // 
            // buttonSelectYears
            // 
            this.buttonSelectYears.Font = new System.Drawing.Font("Arial", 9.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonSelectYears.Location = new System.Drawing.Point(344, 50);
            this.buttonSelectYears.Margin = new System.Windows.Forms.Padding(4);
            this.buttonSelectYears.Name = "buttonSelectYears";
            this.buttonSelectYears.Size = new System.Drawing.Size(159, 25);
            this.buttonSelectYears.TabIndex = 3;
            this.buttonSelectYears.Text = "Select Crop Years for Search";
            this.buttonSelectYears.UseVisualStyleBackColor = true;
            this.buttonSelectYears.Click += new System.EventHandler(this.buttonSelectYears_Click);
            // 
            // panelGroupSelectYears
            // 
            this.panelGroupSelectYears.Controls.Add(this.checkBoxSearchSelected);
            this.panelGroupSelectYears.Controls.Add(this.buttonGroupFind);
            this.panelGroupSelectYears.Controls.Add(this.labelGroupSearch);
            this.panelGroupSelectYears.Dock = System.Windows.Forms.DockStyle.Left;
            this.panelGroupSelectYears.Location = new System.Drawing.Point(0, 0);
            this.panelGroupSelectYears.Margin = new System.Windows.Forms.Padding(4);
            this.panelGroupSelectYears.Name = "panelGroupSelectYears";
            this.panelGroupSelectYears.Size = new System.Drawing.Size(167, 111);
            this.panelGroupSelectYears.TabIndex = 83;
            // 
            // checkBoxSearchSelected
            // 
            this.checkBoxSearchSelected.AutoSize = true;
            this.checkBoxSearchSelected.Font = new System.Drawing.Font("Arial", 9.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.checkBoxSearchSelected.Location = new System.Drawing.Point(9, 85);
            this.checkBoxSearchSelected.Name = "checkBoxSearchSelected";
            this.checkBoxSearchSelected.Size = new System.Drawing.Size(155, 20);
            this.checkBoxSearchSelected.TabIndex = 4;
            this.checkBoxSearchSelected.Text = "Search selected fields";
            this.toolTip1.SetToolTip(this.checkBoxSearchSelected, "Search the selected fields for the criteria you select above");
            this.checkBoxSearchSelected.UseVisualStyleBackColor = true;
            this.checkBoxSearchSelected.Visible = false;
            this.checkBoxSearchSelected.CheckedChanged += new System.EventHandler(this.checkBoxSearchSelected_CheckedChanged);
            // 
            // buttonGroupFind
            // 
            this.buttonGroupFind.Font = new System.Drawing.Font("Arial", 9.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonGroupFind.Location = new System.Drawing.Point(24, 50);
            this.buttonGroupFind.Margin = new System.Windows.Forms.Padding(4);
            this.buttonGroupFind.Name = "buttonGroupFind";
            this.buttonGroupFind.Size = new System.Drawing.Size(116, 25);
            this.buttonGroupFind.TabIndex = 5;
            this.buttonGroupFind.Text = "Search";
            this.buttonGroupFind.UseVisualStyleBackColor = true;
            this.buttonGroupFind.Click += new System.EventHandler(this.buttonGroupFind_Click);
            // 
            // labelGroupSearch
            // 
            this.labelGroupSearch.Dock = System.Windows.Forms.DockStyle.Top;
            this.labelGroupSearch.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelGroupSearch.Location = new System.Drawing.Point(0, 0);
            this.labelGroupSearch.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.labelGroupSearch.Name = "labelGroupSearch";
            this.labelGroupSearch.Size = new System.Drawing.Size(167, 30);
            this.labelGroupSearch.TabIndex = 82;
            this.labelGroupSearch.Text = "Do search";
            this.labelGroupSearch.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // panel3
            // 
            this.panel3.Controls.Add(this.labelNote2);
            this.panel3.Controls.Add(this.labelNote1);
            this.panel3.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel3.Font = new System.Drawing.Font("Arial", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.panel3.Location = new System.Drawing.Point(0, 254);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(585, 70);
            this.panel3.TabIndex = 104;
            // 
            // labelNote2
            // 
            this.labelNote2.Dock = System.Windows.Forms.DockStyle.Top;
            this.labelNote2.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelNote2.Location = new System.Drawing.Point(0, 39);
            this.labelNote2.Name = "labelNote2";
            this.labelNote2.Size = new System.Drawing.Size(585, 24);
            this.labelNote2.TabIndex = 1;
            this.labelNote2.Text = "(You do not need to select crop years for the soil selection criteria, field tiled or subfarms.)";
            this.labelNote2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // labelNote1
            // 
            this.labelNote1.Dock = System.Windows.Forms.DockStyle.Top;
            this.labelNote1.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelNote1.Location = new System.Drawing.Point(0, 0);
            this.labelNote1.Name = "labelNote1";
            this.labelNote1.Size = new System.Drawing.Size(585, 39);
            this.labelNote1.TabIndex = 0;
            this.labelNote1.Text = "NOTE:  Each 'Search' will add to the already 'Selected' fields list.";
            this.labelNote1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.buttonSelectValues2);
            this.panel2.Controls.Add(this.labelValue2);
            this.panel2.Controls.Add(this.label2);
            this.panel2.Controls.Add(this.comboBoxComparison2);
            this.panel2.Controls.Add(this.label3);
            this.panel2.Controls.Add(this.comboBoxCriteria2);
            this.panel2.Controls.Add(this.checkBoxCriteria2);
            this.panel2.Controls.Add(this.textBoxValue2);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel2.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.panel2.Location = new System.Drawing.Point(0, 194);
            this.panel2.Margin = new System.Windows.Forms.Padding(4);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(585, 60);
            this.panel2.TabIndex = 2;
            // 
            // buttonSelectValues2
            // 
            this.buttonSelectValues2.Location = new System.Drawing.Point(301, 36);
            this.buttonSelectValues2.Name = "buttonSelectValues2";
            this.buttonSelectValues2.Size = new System.Drawing.Size(121, 23);
            this.buttonSelectValues2.TabIndex = 4;
            this.buttonSelectValues2.Text = "Select Values";
            this.toolTip1.SetToolTip(this.buttonSelectValues2, "Select from all values");
            this.buttonSelectValues2.UseVisualStyleBackColor = true;
            this.buttonSelectValues2.Click += new System.EventHandler(this.buttonSelectValues1_Click);
            // 
            // labelValue2
            // 
            this.labelValue2.AutoSize = true;
            this.labelValue2.Location = new System.Drawing.Point(302, 5);
            this.labelValue2.Name = "labelValue2";
            this.labelValue2.Size = new System.Drawing.Size(108, 16);
            this.labelValue2.TabIndex = 17;
            this.labelValue2.Text = "Compare to value";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(195, 5);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(77, 16);
            this.label2.TabIndex = 1;
            this.label2.Text = "Comparison";
            // 
            // comboBoxComparison2
            // 
            this.comboBoxComparison2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxComparison2.FormattingEnabled = true;
            this.comboBoxComparison2.Location = new System.Drawing.Point(193, 24);
            this.comboBoxComparison2.Name = "comboBoxComparison2";
            this.comboBoxComparison2.Size = new System.Drawing.Size(80, 24);
            this.comboBoxComparison2.TabIndex = 2;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(27, 5);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(109, 16);
            this.label3.TabIndex = 14;
            this.label3.Text = "(2) Select Criteria";
            // 
            // comboBoxCriteria2
            // 
            this.comboBoxCriteria2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxCriteria2.FormattingEnabled = true;
            this.comboBoxCriteria2.Location = new System.Drawing.Point(24, 24);
            this.comboBoxCriteria2.Name = "comboBoxCriteria2";
            this.comboBoxCriteria2.Size = new System.Drawing.Size(143, 24);
            this.comboBoxCriteria2.TabIndex = 0;
            this.comboBoxCriteria2.SelectionChangeCommitted += new System.EventHandler(this.comboBoxCriteria_SelectedIndexChanged);
            // 
            // checkBoxCriteria2
            // 
            this.checkBoxCriteria2.AutoSize = true;
            this.checkBoxCriteria2.Location = new System.Drawing.Point(435, 26);
            this.checkBoxCriteria2.Margin = new System.Windows.Forms.Padding(4);
            this.checkBoxCriteria2.Name = "checkBoxCriteria2";
            this.checkBoxCriteria2.Size = new System.Drawing.Size(68, 20);
            this.checkBoxCriteria2.TabIndex = 5;
            this.checkBoxCriteria2.Text = "Include";
            this.toolTip1.SetToolTip(this.checkBoxCriteria2, "Include in search");
            this.checkBoxCriteria2.UseVisualStyleBackColor = true;
            this.checkBoxCriteria2.CheckedChanged += new System.EventHandler(this.checkBoxCriteria1_CheckedChanged);
            // 
            // textBoxValue2
            // 
            this.textBoxValue2.Location = new System.Drawing.Point(300, 24);
            this.textBoxValue2.Margin = new System.Windows.Forms.Padding(4);
            this.textBoxValue2.Name = "textBoxValue2";
            this.textBoxValue2.Size = new System.Drawing.Size(121, 22);
            this.textBoxValue2.TabIndex = 3;
            this.textBoxValue2.Text = "50";
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.buttonSelectValues1);
            this.panel1.Controls.Add(this.labelValue1);
            this.panel1.Controls.Add(this.labelSelectCompare1);
            this.panel1.Controls.Add(this.comboBoxComparison1);
            this.panel1.Controls.Add(this.labelCriteria1);
            this.panel1.Controls.Add(this.comboBoxCriteria1);
            this.panel1.Controls.Add(this.checkBoxCriteria1);
            this.panel1.Controls.Add(this.textBoxValue1);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel1.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.panel1.Location = new System.Drawing.Point(0, 134);
            this.panel1.Margin = new System.Windows.Forms.Padding(4);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(585, 60);
            this.panel1.TabIndex = 1;
            // 
            // buttonSelectValues1
            // 
            this.buttonSelectValues1.Location = new System.Drawing.Point(300, 37);
            this.buttonSelectValues1.Name = "buttonSelectValues1";
            this.buttonSelectValues1.Size = new System.Drawing.Size(121, 23);
            this.buttonSelectValues1.TabIndex = 3;
            this.buttonSelectValues1.Text = "Select Values";
            this.toolTip1.SetToolTip(this.buttonSelectValues1, "Select from all values");
            this.buttonSelectValues1.UseVisualStyleBackColor = true;
            this.buttonSelectValues1.Click += new System.EventHandler(this.buttonSelectValues1_Click);
            // 
            // labelValue1
            // 
            this.labelValue1.AutoSize = true;
            this.labelValue1.Location = new System.Drawing.Point(303, 4);
            this.labelValue1.Name = "labelValue1";
            this.labelValue1.Size = new System.Drawing.Size(108, 16);
            this.labelValue1.TabIndex = 9;
            this.labelValue1.Text = "Compare to value";
            // 
            // labelSelectCompare1
            // 
            this.labelSelectCompare1.AutoSize = true;
            this.labelSelectCompare1.Location = new System.Drawing.Point(195, 4);
            this.labelSelectCompare1.Name = "labelSelectCompare1";
            this.labelSelectCompare1.Size = new System.Drawing.Size(77, 16);
            this.labelSelectCompare1.TabIndex = 8;
            this.labelSelectCompare1.Text = "Comparison";
            // 
            // comboBoxComparison1
            // 
            this.comboBoxComparison1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxComparison1.FormattingEnabled = true;
            this.comboBoxComparison1.Location = new System.Drawing.Point(193, 23);
            this.comboBoxComparison1.Name = "comboBoxComparison1";
            this.comboBoxComparison1.Size = new System.Drawing.Size(80, 24);
            this.comboBoxComparison1.TabIndex = 1;
            // 
            // labelCriteria1
            // 
            this.labelCriteria1.AutoSize = true;
            this.labelCriteria1.Location = new System.Drawing.Point(27, 4);
            this.labelCriteria1.Name = "labelCriteria1";
            this.labelCriteria1.Size = new System.Drawing.Size(109, 16);
            this.labelCriteria1.TabIndex = 6;
            this.labelCriteria1.Text = "(1) Select Criteria";
            // 
            // comboBoxCriteria1
            // 
            this.comboBoxCriteria1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxCriteria1.FormattingEnabled = true;
            this.comboBoxCriteria1.Location = new System.Drawing.Point(24, 23);
            this.comboBoxCriteria1.Name = "comboBoxCriteria1";
            this.comboBoxCriteria1.Size = new System.Drawing.Size(143, 24);
            this.comboBoxCriteria1.TabIndex = 0;
            this.comboBoxCriteria1.SelectionChangeCommitted += new System.EventHandler(this.comboBoxCriteria_SelectedIndexChanged);
            // 
            // checkBoxCriteria1
            // 
            this.checkBoxCriteria1.AutoSize = true;
            this.checkBoxCriteria1.Checked = true;
            this.checkBoxCriteria1.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxCriteria1.Location = new System.Drawing.Point(435, 25);
            this.checkBoxCriteria1.Margin = new System.Windows.Forms.Padding(4);
            this.checkBoxCriteria1.Name = "checkBoxCriteria1";
            this.checkBoxCriteria1.Size = new System.Drawing.Size(68, 20);
            this.checkBoxCriteria1.TabIndex = 4;
            this.checkBoxCriteria1.Text = "Include";
            this.toolTip1.SetToolTip(this.checkBoxCriteria1, "Include in search");
            this.checkBoxCriteria1.UseVisualStyleBackColor = true;
            this.checkBoxCriteria1.CheckedChanged += new System.EventHandler(this.checkBoxCriteria1_CheckedChanged);
            // 
            // textBoxValue1
            // 
            this.textBoxValue1.Location = new System.Drawing.Point(300, 23);
            this.textBoxValue1.Margin = new System.Windows.Forms.Padding(4);
            this.textBoxValue1.Name = "textBoxValue1";
            this.textBoxValue1.Size = new System.Drawing.Size(121, 22);
            this.textBoxValue1.TabIndex = 2;
            this.textBoxValue1.Text = "50";
            // 
            // panelGroupSoils
            // 
            this.panelGroupSoils.Controls.Add(this.groupBoxAndOr);
            this.panelGroupSoils.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelGroupSoils.Location = new System.Drawing.Point(0, 53);
            this.panelGroupSoils.Margin = new System.Windows.Forms.Padding(4);
            this.panelGroupSoils.Name = "panelGroupSoils";
            this.panelGroupSoils.Size = new System.Drawing.Size(585, 81);
            this.panelGroupSoils.TabIndex = 0;
            // 
            // groupBoxAndOr
            // 
            this.groupBoxAndOr.Controls.Add(this.radioButtonOr);
            this.groupBoxAndOr.Controls.Add(this.radioButtonAnd);
            this.groupBoxAndOr.Font = new System.Drawing.Font("Arial", 9.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupBoxAndOr.Location = new System.Drawing.Point(4, 4);
            this.groupBoxAndOr.Margin = new System.Windows.Forms.Padding(4);
            this.groupBoxAndOr.Name = "groupBoxAndOr";
            this.groupBoxAndOr.Padding = new System.Windows.Forms.Padding(4);
            this.groupBoxAndOr.Size = new System.Drawing.Size(384, 71);
            this.groupBoxAndOr.TabIndex = 0;
            this.groupBoxAndOr.TabStop = false;
            this.groupBoxAndOr.Text = "Your search results will meet:";
            // 
            // radioButtonOr
            // 
            this.radioButtonOr.AutoSize = true;
            this.radioButtonOr.Location = new System.Drawing.Point(180, 34);
            this.radioButtonOr.Name = "radioButtonOr";
            this.radioButtonOr.Size = new System.Drawing.Size(103, 20);
            this.radioButtonOr.TabIndex = 1;
            this.radioButtonOr.Text = "Either criteria";
            this.toolTip1.SetToolTip(this.radioButtonOr, "Search results must satisfy either criteria selected");
            this.radioButtonOr.UseVisualStyleBackColor = true;
            this.radioButtonOr.CheckedChanged += new System.EventHandler(this.radioButtonOr_CheckedChanged);
            // 
            // radioButtonAnd
            // 
            this.radioButtonAnd.AutoSize = true;
            this.radioButtonAnd.Checked = true;
            this.radioButtonAnd.Location = new System.Drawing.Point(25, 34);
            this.radioButtonAnd.Name = "radioButtonAnd";
            this.radioButtonAnd.Size = new System.Drawing.Size(96, 20);
            this.radioButtonAnd.TabIndex = 0;
            this.radioButtonAnd.TabStop = true;
            this.radioButtonAnd.Text = "Both criteria";
            this.toolTip1.SetToolTip(this.radioButtonAnd, "Search results must satisfy both criteria selected");
            this.radioButtonAnd.UseVisualStyleBackColor = true;
            // 
            // panelNote
            // 
            this.panelNote.Controls.Add(this.labelNote);
            this.panelNote.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelNote.Font = new System.Drawing.Font("Arial", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.panelNote.Location = new System.Drawing.Point(0, 0);
            this.panelNote.Name = "panelNote";
            this.panelNote.Size = new System.Drawing.Size(585, 53);
            this.panelNote.TabIndex = 94;
            // 
            // labelNote
            // 
            this.labelNote.Dock = System.Windows.Forms.DockStyle.Top;
            this.labelNote.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelNote.Location = new System.Drawing.Point(0, 0);
            this.labelNote.Name = "labelNote";
            this.labelNote.Size = new System.Drawing.Size(585, 39);
            this.labelNote.TabIndex = 0;
            this.labelNote.Text = "NOTE:  Add a group for each new search or select an existing group to modify.";
            this.labelNote.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // UserControlGroup
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.panelSubfarmRight);
            this.Controls.Add(this.panelSubfarmLeft);
            this.Controls.Add(this.panelGroupHeader);
            this.Margin = new System.Windows.Forms.Padding(4);
            this.Name = "UserControlGroup";
            this.Size = new System.Drawing.Size(1027, 854);
            this.Load += new System.EventHandler(this.UserControlGroup_Load);
            this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.UserControlGroup_HelpRequested);
            this.Resize += new System.EventHandler(this.UserControlGroup_Resize);
            this.panelGroupHeader.ResumeLayout(false);
            this.GroupBuilderHolderPanel.ResumeLayout(false);
            this.panelSubfarmLeft.ResumeLayout(false);
            this.panelGroupNotes.ResumeLayout(false);
            this.panelGroupNotes.PerformLayout();
            this.panelGroupNotesHeader.ResumeLayout(false);
            this.panelGroupNotesHeader.PerformLayout();
            this.panelGroupHeaderLeft.ResumeLayout(false);
            this.panelSubfarmRight.ResumeLayout(false);
            this.panelGroupBuild.ResumeLayout(false);
            this.panelGroupSelect.ResumeLayout(false);
            this.panelGDD.ResumeLayout(false);
            this.panelGDD.PerformLayout();
            this.panelGroupSelectYearsHeader.ResumeLayout(false);
            this.panelGroupSelectYearsHeader.PerformLayout();
            this.panelGroupSelectYears.ResumeLayout(false);
            this.panelGroupSelectYears.PerformLayout();
            this.panel3.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.panelGroupSoils.ResumeLayout(false);
            this.groupBoxAndOr.ResumeLayout(false);
            this.groupBoxAndOr.PerformLayout();
            this.panelNote.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.Panel panelGroupHeader;
        private System.Windows.Forms.Label labelGroupSelect;
        private System.Windows.Forms.ComboBox comboBoxSelectGroup;
        private System.Windows.Forms.Button buttonGroupDelete;
        private System.Windows.Forms.Button buttonGroupAdd;
        private System.Windows.Forms.Panel panelSubfarmLeft;
        private System.Windows.Forms.Panel panelGroupHeaderLeft;
        private System.Windows.Forms.Label labelGroupSelectFields;
        private System.Windows.Forms.Panel panelSubfarmRight;
        private System.Windows.Forms.Panel panelGroupBuild;
        private System.Windows.Forms.Panel panelGroupSelect;
        private SnapPlus.UI.ControlLibrary.DualListControl dualListControlGroupFields;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Label labelValue2;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.ComboBox comboBoxComparison2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.ComboBox comboBoxCriteria2;
        private System.Windows.Forms.CheckBox checkBoxCriteria2;
        private System.Windows.Forms.TextBox textBoxValue2;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Label labelValue1;
        private System.Windows.Forms.Label labelSelectCompare1;
        private System.Windows.Forms.ComboBox comboBoxComparison1;
        private System.Windows.Forms.Label labelCriteria1;
        private System.Windows.Forms.ComboBox comboBoxCriteria1;
        private System.Windows.Forms.CheckBox checkBoxCriteria1;
        private System.Windows.Forms.TextBox textBoxValue1;
        private System.Windows.Forms.Panel panelGroupSoils;
        private System.Windows.Forms.GroupBox groupBoxAndOr;
        private System.Windows.Forms.RadioButton radioButtonOr;
        private System.Windows.Forms.RadioButton radioButtonAnd;
        private System.Windows.Forms.Panel panelNote;
        private System.Windows.Forms.Label labelNote;
        private System.Windows.Forms.Button buttonSelectValues2;
        private System.Windows.Forms.Button buttonSelectValues1;
        private System.Windows.Forms.Panel panelGroupNotes;
        private System.Windows.Forms.TextBox textBoxGroupNotes;
        private System.Windows.Forms.Panel panelGroupNotesHeader;
        private System.Windows.Forms.Label labelSubfarmNotes;
        private System.Windows.Forms.Panel panelGroupSelectYearsHeader;
        private System.Windows.Forms.TextBox textBoxSelectedYears;
        private System.Windows.Forms.Button buttonSelectYears;
        private System.Windows.Forms.Panel panelGroupSelectYears;
        private System.Windows.Forms.Button buttonGroupFind;
        private System.Windows.Forms.Label labelGroupSearch;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.Label labelNote2;
        private System.Windows.Forms.Label labelNote1;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.Button buttonClearGroupCriteria;
        private System.Windows.Forms.CheckBox checkBoxSearchSelected;
        private System.Windows.Forms.Button buttonEditName;
        private System.Windows.Forms.CheckBox checkBoxShowInactive;
        private System.Windows.Forms.Button buttonQueryBuilder;
        private System.Windows.Forms.Panel panelGDD;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button btnAboutGDDOverride;
        private System.Windows.Forms.CheckBox checkBoxGDDOverride;
        private System.Windows.Forms.Panel GroupBuilderHolderPanel;
    }
}

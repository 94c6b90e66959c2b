using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using SnapPlus.Models;
using SnapPlus.UI.ControlLibrary;
using SnapPlus.Utility;
using SnapPlus.Abstract;
using Point = System.Drawing.Point;
using Size = System.Drawing.Size;
using Font = System.Drawing.Font;
using Color = System.Drawing.Color;

namespace SnapPlusV2.CropRotations
{
    public partial class RotationWizardDlg : Form
    {
        /// <summary>
        /// Builds the wizard pages as one tab control; step pages are switched in code, and
        /// Deselecting is handled so tab changes can be vetoed. Apply &amp; Exit shares the Next
        /// click handler, so both must route through the same validation.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(RotationWizardDlg));
            this.panelTitle = new Panel();
            this.labelTitle = new Label();
            this.panelFooter = new Panel();
            this.buttonApplyQuit = new Button();
            this.buttonCancel = new Button();
            this.buttonNext = new Button();
            this.buttonBack = new Button();
            this.tabControlMain = new TabControl();
            this.tabPageRotationStep1 = new TabPage();
            this.groupBoxOverwrite = new GroupBox();
            this.radioButtonDoNotOverwrite = new RadioButton();
            this.radioButtonOverwrite = new RadioButton();
            this.groupBoxOperations = new GroupBox();
            this.radioButtonCopyCropping = new RadioButton();
            this.radioButtonEditMRTN = new RadioButton();
            this.radioButtonEditRotation = new RadioButton();
            this.radioButtonDeleteData = new RadioButton();
            this.radioButtonChangeData = new RadioButton();
            this.radioButtonAddData = new RadioButton();
            this.panelPageHeader1 = new Panel();
            this.labelCaption1 = new Label();
            this.labelStep1 = new Label();
            this.tabPageRotationStep2 = new TabPage();
            this.panelSelectFields = new Panel();
            this.dualListControlFields = new DualListControl();
            this.labelChooseFields = new Label();
            this.panelSubfarm = new Panel();
            this.checkBoxMultiSelect = new CheckBox();
            this.labelUseGroups = new Label();
            this.labelUseSubFarms = new Label();
            this.comboBoxGroups = new ComboBox();
            this.labelGroups = new Label();
            this.buttonRotationsRefreshFields = new Button();
            this.comboBoxSubFarms = new ComboBox();
            this.labelSubFarm = new Label();
            this.panelWarning = new Panel();
            this.panelWarningText = new Panel();
            this.textBoxNutSourceInfo = new TextBox();
            this.panelAddOptions = new Panel();
            this.tabControlRotationStep2Options = new TabControl();
            this.tabPageAddOptions = new TabPage();
            this.panelRotationSelect = new Panel();
            this.textBoxNutSourceWarning = new TextBox();
            this.buttonEditRotation = new Button();
            this.comboBoxRotations = new ComboBox();
            this.labelRotationSelect = new Label();
            this.tabPageChangeOptions = new TabPage();
            this.panelChangeSelect = new Panel();
            this.numericUpDownChangeEnd = new NumericUpDown();
            this.numericUpDownChangeStart = new NumericUpDown();
            this.labelChangeEnd = new Label();
            this.labelChangeStart = new Label();
            this.groupBoxChangeType = new GroupBox();
            this.radioButtonChangeApplication = new RadioButton();
            this.radioButtonChangeCropping = new RadioButton();
            this.tabPageDeleteOptions = new TabPage();
            this.panelDeleteSelect = new Panel();
            this.textBoxDeleteWarning = new TextBox();
            this.numericUpDownDeleteStart = new NumericUpDown();
            this.labelDeleteStart = new Label();
            this.groupBoxDeleteTo = new GroupBox();
            this.radioButtonDeleteToBeginning = new RadioButton();
            this.radioButtonDeleteToEnd = new RadioButton();
            this.panelStep2 = new Panel();
            this.labelCaption2 = new Label();
            this.labelStep2 = new Label();
            this.tabPageRotationAddStep3 = new TabPage();
            this.tabPageRotationAddStep4 = new TabPage();
            this.tabPageRotationChangeStep3 = new TabPage();
            this.tabPageRotationEditStep3 = new TabPage();
            this.panelStepE3PickSettings = new Panel();
            this.labelEditCaption3 = new Label();
            this.labelEditStep3 = new Label();
            this.tabPageRotationMRTNStep3 = new TabPage();
            this.panelStepM3PickSettings = new Panel();
            this.labelMRTNCaption3 = new Label();
            this.labelMRTNStep3 = new Label();
            this.tabPageConfirm = new TabPage();
            this.labelStatus = new Label();
            this.checkBoxShowResults = new CheckBox();
            this.textBoxConfirm = new TextBox();
            this.panelConfirmEdit = new Panel();
            this.labelConfirmCaption = new Label();
            this.labelConfirmStep = new Label();
            this.tabPageCopyCropStep3 = new TabPage();
            this.tabPageEditFieldDataStep3 = new TabPage();
            this.dataGridViewTextBoxColumn1 = new DataGridViewTextBoxColumn();
            this.dataGridViewComboBoxColumn1 = new DataGridViewComboBoxColumn();
            this.dataGridViewComboBoxColumn2 = new DataGridViewComboBoxColumn();
            this.dataGridViewTextBoxColumn2 = new DataGridViewTextBoxColumn();
            this.dataGridViewComboBoxColumn3 = new DataGridViewComboBoxColumn();
            this.dataGridViewComboBoxColumn4 = new DataGridViewComboBoxColumn();
            this.dataGridViewComboBoxColumn5 = new DataGridViewComboBoxColumn();
            this.toolTip1 = new ToolTip(this.components);
            this.labelProcessing = new Label();
            this.panelTitle.SuspendLayout();
            this.panelFooter.SuspendLayout();
            this.tabControlMain.SuspendLayout();
            this.tabPageRotationStep1.SuspendLayout();
            this.groupBoxOverwrite.SuspendLayout();
            this.groupBoxOperations.SuspendLayout();
            this.panelPageHeader1.SuspendLayout();
            this.tabPageRotationStep2.SuspendLayout();
            this.panelSelectFields.SuspendLayout();
            this.panelSubfarm.SuspendLayout();
            this.panelWarning.SuspendLayout();
            this.panelWarningText.SuspendLayout();
            this.panelAddOptions.SuspendLayout();
            this.tabControlRotationStep2Options.SuspendLayout();
            this.tabPageAddOptions.SuspendLayout();
            this.panelRotationSelect.SuspendLayout();
            this.tabPageChangeOptions.SuspendLayout();
            this.panelChangeSelect.SuspendLayout();
            ((ISupportInitialize)(this.numericUpDownChangeEnd)).BeginInit();
            ((ISupportInitialize)(this.numericUpDownChangeStart)).BeginInit();
            this.groupBoxChangeType.SuspendLayout();
            this.tabPageDeleteOptions.SuspendLayout();
            this.panelDeleteSelect.SuspendLayout();
            ((ISupportInitialize)(this.numericUpDownDeleteStart)).BeginInit();
            this.groupBoxDeleteTo.SuspendLayout();
            this.panelStep2.SuspendLayout();
            this.tabPageRotationEditStep3.SuspendLayout();
            this.panelStepE3PickSettings.SuspendLayout();
            this.tabPageRotationMRTNStep3.SuspendLayout();
            this.panelStepM3PickSettings.SuspendLayout();
            this.tabPageConfirm.SuspendLayout();
            this.panelConfirmEdit.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelTitle
            // 
            this.panelTitle.Controls.Add(this.labelTitle);
            this.panelTitle.Dock = DockStyle.Top;
            this.panelTitle.Location = new Point(0, 0);
            this.panelTitle.Margin = new Padding(2, 4, 2, 4);
            this.panelTitle.Name = "panelTitle";
            this.panelTitle.Size = new Size(710, 42);
            this.panelTitle.TabIndex = 1;
            // 
            // labelTitle
            // 
            this.labelTitle.Dock = DockStyle.Fill;
            this.labelTitle.Font = new Font("Arial", 12F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.labelTitle.Location = new Point(0, 0);
            this.labelTitle.Margin = new Padding(2, 0, 2, 0);
            this.labelTitle.Name = "labelTitle";
            this.labelTitle.Size = new Size(710, 42);
            this.labelTitle.TabIndex = 0;
            this.labelTitle.Text = "The Rotation Wizard ";
            this.labelTitle.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // panelFooter
            // 
            this.panelFooter.Controls.Add(this.buttonApplyQuit);
            this.panelFooter.Controls.Add(this.buttonCancel);
            this.panelFooter.Controls.Add(this.buttonNext);
            this.panelFooter.Controls.Add(this.buttonBack);
            this.panelFooter.Dock = DockStyle.Bottom;
            this.panelFooter.Location = new Point(0, 607);
            this.panelFooter.Margin = new Padding(2, 4, 2, 4);
            this.panelFooter.Name = "panelFooter";
            this.panelFooter.Size = new Size(710, 50);
            this.panelFooter.TabIndex = 2;
            // 
            // buttonApplyQuit
            // 
            this.buttonApplyQuit.Location = new Point(300, 13);
            this.buttonApplyQuit.Margin = new Padding(2);
            this.buttonApplyQuit.Name = "buttonApplyQuit";
            this.buttonApplyQuit.Size = new Size(130, 25);
            this.buttonApplyQuit.TabIndex = 3;
            this.buttonApplyQuit.Text = "Apply && Exit";
            this.buttonApplyQuit.UseVisualStyleBackColor = true;
            this.buttonApplyQuit.Visible = false;
            this.buttonApplyQuit.Click += new EventHandler(this.buttonNext_Click);
            // 
            // buttonCancel
            // 
            this.buttonCancel.DialogResult = DialogResult.Cancel;
            this.buttonCancel.Location = new Point(516, 13);
            this.buttonCancel.Margin = new Padding(2);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new Size(80, 25);
            this.buttonCancel.TabIndex = 2;
            this.buttonCancel.Text = "Cancel";
            this.buttonCancel.UseVisualStyleBackColor = true;
            // 
            // buttonNext
            // 
            this.buttonNext.Location = new Point(130, 13);
            this.buttonNext.Margin = new Padding(2);
            this.buttonNext.Name = "buttonNext";
            this.buttonNext.Size = new Size(80, 25);
            this.buttonNext.TabIndex = 1;
            this.buttonNext.Text = "Next";
            this.buttonNext.UseVisualStyleBackColor = true;
            this.buttonNext.Click += new EventHandler(this.buttonNext_Click);
            // 
            // buttonBack
            // 
            this.buttonBack.Location = new Point(10, 13);
            this.buttonBack.Margin = new Padding(0);
            this.buttonBack.Name = "buttonBack";
            this.buttonBack.Size = new Size(80, 25);
            this.buttonBack.TabIndex = 0;
            this.buttonBack.Text = "Back";
            this.buttonBack.UseVisualStyleBackColor = true;
            this.buttonBack.Click += new EventHandler(this.buttonBack_Click);
            // 
            // tabControlMain
            // 
            this.tabControlMain.Appearance = TabAppearance.FlatButtons;
            this.tabControlMain.Controls.Add(this.tabPageRotationStep1);
            this.tabControlMain.Controls.Add(this.tabPageRotationStep2);
            this.tabControlMain.Controls.Add(this.tabPageRotationAddStep3);
            this.tabControlMain.Controls.Add(this.tabPageRotationAddStep4);
            this.tabControlMain.Controls.Add(this.tabPageRotationChangeStep3);
            this.tabControlMain.Controls.Add(this.tabPageRotationEditStep3);
            this.tabControlMain.Controls.Add(this.tabPageRotationMRTNStep3);
            this.tabControlMain.Controls.Add(this.tabPageConfirm);
            this.tabControlMain.Controls.Add(this.tabPageCopyCropStep3);
            this.tabControlMain.Controls.Add(this.tabPageEditFieldDataStep3);
            this.tabControlMain.Dock = DockStyle.Fill;
            this.tabControlMain.ItemSize = new Size(20, 20);
            this.tabControlMain.Location = new Point(0, 42);
            this.tabControlMain.Margin = new Padding(2);
            this.tabControlMain.Name = "tabControlMain";
            this.tabControlMain.SelectedIndex = 0;
            this.tabControlMain.Size = new Size(710, 565);
            this.tabControlMain.SizeMode = TabSizeMode.Fixed;
            this.tabControlMain.TabIndex = 3;
            this.tabControlMain.Deselecting += new TabControlCancelEventHandler(this.tabControlMain_Deselecting);
            // 
            // tabPageRotationStep1
            // 
            this.tabPageRotationStep1.AutoScroll = true;
            this.tabPageRotationStep1.BackColor = Color.WhiteSmoke;
            this.tabPageRotationStep1.BorderStyle = BorderStyle.FixedSingle;
            this.tabPageRotationStep1.Controls.Add(this.groupBoxOverwrite);
            this.tabPageRotationStep1.Controls.Add(this.groupBoxOperations);
            this.tabPageRotationStep1.Controls.Add(this.panelPageHeader1);
            this.tabPageRotationStep1.Location = new Point(4, 24);
            this.tabPageRotationStep1.Margin = new Padding(2);
            this.tabPageRotationStep1.Name = "tabPageRotationStep1";
            this.tabPageRotationStep1.Padding = new Padding(2);
            this.tabPageRotationStep1.Size = new Size(702, 537);
            this.tabPageRotationStep1.TabIndex = 0;
            this.tabPageRotationStep1.Text = "s1";
            // 
            // groupBoxOverwrite
            // 
            this.groupBoxOverwrite.Controls.Add(this.radioButtonDoNotOverwrite);
            this.groupBoxOverwrite.Controls.Add(this.radioButtonOverwrite);
            this.groupBoxOverwrite.Font = new Font("Arial", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.groupBoxOverwrite.Location = new Point(66, 326);
            this.groupBoxOverwrite.Margin = new Padding(2);
            this.groupBoxOverwrite.Name = "groupBoxOverwrite";
            this.groupBoxOverwrite.Padding = new Padding(2);
            this.groupBoxOverwrite.Size = new Size(525, 102);
            this.groupBoxOverwrite.TabIndex = 2;
            this.groupBoxOverwrite.TabStop = false;
            this.groupBoxOverwrite.Text = "Overwrite existing season crop data for selected fields?";
            // 
            // radioButtonDoNotOverwrite
            // 
            this.radioButtonDoNotOverwrite.AutoSize = true;
            this.radioButtonDoNotOverwrite.Location = new Point(15, 60);
            this.radioButtonDoNotOverwrite.Margin = new Padding(2);
            this.radioButtonDoNotOverwrite.Name = "radioButtonDoNotOverwrite";
            this.radioButtonDoNotOverwrite.Size = new Size(42, 20);
            this.radioButtonDoNotOverwrite.TabIndex = 1;
            this.radioButtonDoNotOverwrite.Text = "No";
            this.radioButtonDoNotOverwrite.UseVisualStyleBackColor = true;
            // 
            // radioButtonOverwrite
            // 
            this.radioButtonOverwrite.AutoSize = true;
            this.radioButtonOverwrite.Checked = true;
            this.radioButtonOverwrite.Location = new Point(15, 25);
            this.radioButtonOverwrite.Margin = new Padding(0);
            this.radioButtonOverwrite.Name = "radioButtonOverwrite";
            this.radioButtonOverwrite.Size = new Size(279, 20);
            this.radioButtonOverwrite.TabIndex = 0;
            this.radioButtonOverwrite.TabStop = true;
            this.radioButtonOverwrite.Text = "Yes (Click 'Yes' for initial use on new fields.)";
            this.radioButtonOverwrite.UseVisualStyleBackColor = true;
            // 
            // groupBoxOperations
            // 
            this.groupBoxOperations.Controls.Add(this.radioButtonCopyCropping);
            this.groupBoxOperations.Controls.Add(this.radioButtonEditMRTN);
            this.groupBoxOperations.Controls.Add(this.radioButtonEditRotation);
            this.groupBoxOperations.Controls.Add(this.radioButtonDeleteData);
            this.groupBoxOperations.Controls.Add(this.radioButtonChangeData);
            this.groupBoxOperations.Controls.Add(this.radioButtonAddData);
            this.groupBoxOperations.Font = new Font("Arial", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.groupBoxOperations.Location = new Point(66, 58);
            this.groupBoxOperations.Margin = new Padding(2);
            this.groupBoxOperations.Name = "groupBoxOperations";
            this.groupBoxOperations.Padding = new Padding(2);
            this.groupBoxOperations.Size = new Size(525, 243);
            this.groupBoxOperations.TabIndex = 1;
            this.groupBoxOperations.TabStop = false;
            this.groupBoxOperations.Text = "I'd like to";
            // 
            // radioButtonCopyCropping
            // 
            this.radioButtonCopyCropping.AutoSize = true;
            this.radioButtonCopyCropping.Location = new Point(15, 95);
            this.radioButtonCopyCropping.Margin = new Padding(2);
            this.radioButtonCopyCropping.Name = "radioButtonCopyCropping";
            this.radioButtonCopyCropping.Size = new Size(285, 20);
            this.radioButtonCopyCropping.TabIndex = 5;
            this.radioButtonCopyCropping.Text = "Copy crop and application data to crop years";
            this.radioButtonCopyCropping.UseVisualStyleBackColor = true;
            this.radioButtonCopyCropping.CheckedChanged += new EventHandler(this.radioButtonMode_CheckedChanged);
            // 
            // radioButtonEditMRTN
            // 
            this.radioButtonEditMRTN.AutoSize = true;
            this.radioButtonEditMRTN.Location = new Point(15, 200);
            this.radioButtonEditMRTN.Margin = new Padding(2);
            this.radioButtonEditMRTN.Name = "radioButtonEditMRTN";
            this.radioButtonEditMRTN.Size = new Size(170, 20);
            this.radioButtonEditMRTN.TabIndex = 4;
            this.radioButtonEditMRTN.Text = "Edit MRTN data for fields";
            this.radioButtonEditMRTN.UseVisualStyleBackColor = true;
            this.radioButtonEditMRTN.CheckedChanged += new EventHandler(this.radioButtonMode_CheckedChanged);
            // 
            // radioButtonEditRotation
            // 
            this.radioButtonEditRotation.AutoSize = true;
            this.radioButtonEditRotation.Location = new Point(15, 165);
            this.radioButtonEditRotation.Margin = new Padding(2);
            this.radioButtonEditRotation.Name = "radioButtonEditRotation";
            this.radioButtonEditRotation.Size = new Size(208, 20);
            this.radioButtonEditRotation.TabIndex = 3;
            this.radioButtonEditRotation.Text = "Edit rotational settings for fields";
            this.radioButtonEditRotation.UseVisualStyleBackColor = true;
            this.radioButtonEditRotation.CheckedChanged += new EventHandler(this.radioButtonMode_CheckedChanged);
            // 
            // radioButtonDeleteData
            // 
            this.radioButtonDeleteData.AutoSize = true;
            this.radioButtonDeleteData.Location = new Point(15, 130);
            this.radioButtonDeleteData.Margin = new Padding(2);
            this.radioButtonDeleteData.Name = "radioButtonDeleteData";
            this.radioButtonDeleteData.Size = new Size(275, 20);
            this.radioButtonDeleteData.TabIndex = 2;
            this.radioButtonDeleteData.Text = "Delete crop and application data from fields";
            this.radioButtonDeleteData.UseVisualStyleBackColor = true;
            this.radioButtonDeleteData.CheckedChanged += new EventHandler(this.radioButtonMode_CheckedChanged);
            // 
            // radioButtonChangeData
            // 
            this.radioButtonChangeData.AutoSize = true;
            this.radioButtonChangeData.Location = new Point(15, 60);
            this.radioButtonChangeData.Margin = new Padding(2);
            this.radioButtonChangeData.Name = "radioButtonChangeData";
            this.radioButtonChangeData.Size = new Size(317, 20);
            this.radioButtonChangeData.TabIndex = 1;
            this.radioButtonChangeData.Text = "Change existing crop data or applications for fields";
            this.radioButtonChangeData.UseVisualStyleBackColor = true;
            this.radioButtonChangeData.CheckedChanged += new EventHandler(this.radioButtonMode_CheckedChanged);
            // 
            // radioButtonAddData
            // 
            this.radioButtonAddData.AutoSize = true;
            this.radioButtonAddData.Checked = true;
            this.radioButtonAddData.Location = new Point(15, 25);
            this.radioButtonAddData.Margin = new Padding(0);
            this.radioButtonAddData.Name = "radioButtonAddData";
            this.radioButtonAddData.Size = new Size(247, 20);
            this.radioButtonAddData.TabIndex = 0;
            this.radioButtonAddData.TabStop = true;
            this.radioButtonAddData.Text = "Add crop and application data to fields";
            this.radioButtonAddData.UseVisualStyleBackColor = true;
            this.radioButtonAddData.CheckedChanged += new EventHandler(this.radioButtonMode_CheckedChanged);
            // 
            // panelPageHeader1
            // 
            this.panelPageHeader1.Controls.Add(this.labelCaption1);
            this.panelPageHeader1.Controls.Add(this.labelStep1);
            this.panelPageHeader1.Dock = DockStyle.Top;
            this.panelPageHeader1.Location = new Point(2, 2);
            this.panelPageHeader1.Margin = new Padding(2);
            this.panelPageHeader1.Name = "panelPageHeader1";
            this.panelPageHeader1.Size = new Size(696, 42);
            this.panelPageHeader1.TabIndex = 0;
            // 
            // labelCaption1
            // 
            this.labelCaption1.AutoSize = true;
            this.labelCaption1.Font = new Font("Arial", 11.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.labelCaption1.Location = new Point(90, 13);
            this.labelCaption1.Margin = new Padding(2, 0, 2, 0);
            this.labelCaption1.Name = "labelCaption1";
            this.labelCaption1.Size = new Size(221, 17);
            this.labelCaption1.TabIndex = 3;
            this.labelCaption1.Text = "Choose which operations to do...";
            // 
            // labelStep1
            // 
            this.labelStep1.Font = new Font("Arial", 12F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.labelStep1.Location = new Point(2, 2);
            this.labelStep1.Margin = new Padding(2, 0, 2, 0);
            this.labelStep1.Name = "labelStep1";
            this.labelStep1.Size = new Size(80, 38);
            this.labelStep1.TabIndex = 2;
            this.labelStep1.Text = "Step 1";
            this.labelStep1.TextAlign = ContentAlignment.MiddleRight;
            // 
            // tabPageRotationStep2
            // 
            this.tabPageRotationStep2.AutoScroll = true;
            this.tabPageRotationStep2.BackColor = Color.WhiteSmoke;
            this.tabPageRotationStep2.BorderStyle = BorderStyle.FixedSingle;
            this.tabPageRotationStep2.Controls.Add(this.panelSelectFields);
            this.tabPageRotationStep2.Controls.Add(this.panelWarning);
            this.tabPageRotationStep2.Controls.Add(this.panelAddOptions);
            this.tabPageRotationStep2.Controls.Add(this.panelStep2);
            this.tabPageRotationStep2.Location = new Point(4, 24);
            this.tabPageRotationStep2.Margin = new Padding(2);
            this.tabPageRotationStep2.Name = "tabPageRotationStep2";
            this.tabPageRotationStep2.Padding = new Padding(2);
            this.tabPageRotationStep2.Size = new Size(702, 537);
            this.tabPageRotationStep2.TabIndex = 1;
            this.tabPageRotationStep2.Text = "s2";
            // 
            // panelSelectFields
            // 
            this.panelSelectFields.Controls.Add(this.dualListControlFields);
            this.panelSelectFields.Controls.Add(this.labelChooseFields);
            this.panelSelectFields.Controls.Add(this.panelSubfarm);
            this.panelSelectFields.Dock = DockStyle.Fill;
            this.panelSelectFields.Location = new Point(2, 204);
            this.panelSelectFields.Name = "panelSelectFields";
            this.panelSelectFields.Size = new Size(696, 329);
            this.panelSelectFields.TabIndex = 42;
            // 
            // dualListControlFields
            // 
            this.dualListControlFields.Dock = DockStyle.Fill;
            this.dualListControlFields.EnableToolTips = false;
            this.dualListControlFields.Font = new Font("Arial", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.dualListControlFields.Location = new Point(0, 98);
            this.dualListControlFields.Margin = new Padding(5);
            this.dualListControlFields.Name = "dualListControlFields";
            this.dualListControlFields.Size = new Size(696, 231);
            this.dualListControlFields.TabIndex = 49;
            this.dualListControlFields.OnSelectedListChanged += new DualListControl.SelectedListChanged(this.dualListControlFields_OnSelectedListChanged);
            // 
            // labelChooseFields
            // 
            this.labelChooseFields.Dock = DockStyle.Top;
            this.labelChooseFields.Font = new Font("Arial", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.labelChooseFields.Location = new Point(0, 61);
            this.labelChooseFields.Margin = new Padding(2, 0, 2, 0);
            this.labelChooseFields.Name = "labelChooseFields";
            this.labelChooseFields.Size = new Size(696, 37);
            this.labelChooseFields.TabIndex = 48;
            this.labelChooseFields.Text = "Choose which fields to include in this operation...";
            this.labelChooseFields.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // panelSubfarm
            // 
            this.panelSubfarm.Controls.Add(this.checkBoxMultiSelect);
            this.panelSubfarm.Controls.Add(this.labelUseGroups);
            this.panelSubfarm.Controls.Add(this.labelUseSubFarms);
            this.panelSubfarm.Controls.Add(this.comboBoxGroups);
            this.panelSubfarm.Controls.Add(this.labelGroups);
            this.panelSubfarm.Controls.Add(this.buttonRotationsRefreshFields);
            this.panelSubfarm.Controls.Add(this.comboBoxSubFarms);
            this.panelSubfarm.Controls.Add(this.labelSubFarm);
            this.panelSubfarm.Dock = DockStyle.Top;
            this.panelSubfarm.Location = new Point(0, 0);
            this.panelSubfarm.Name = "panelSubfarm";
            this.panelSubfarm.Size = new Size(696, 61);
            this.panelSubfarm.TabIndex = 47;
            // 
            // checkBoxMultiSelect
            // 
            this.checkBoxMultiSelect.AutoSize = true;
            this.checkBoxMultiSelect.Location = new Point(355, 37);
            this.checkBoxMultiSelect.Name = "checkBoxMultiSelect";
            this.checkBoxMultiSelect.Size = new Size(214, 20);
            this.checkBoxMultiSelect.TabIndex = 58;
            this.checkBoxMultiSelect.Text = "Multi select Subfarms or Groups";
            this.checkBoxMultiSelect.UseVisualStyleBackColor = true;
            this.checkBoxMultiSelect.Visible = false;
            // 
            // labelUseGroups
            // 
            this.labelUseGroups.AutoSize = true;
            this.labelUseGroups.Font = new Font("Arial", 14F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.labelUseGroups.Location = new Point(259, 33);
            this.labelUseGroups.Name = "labelUseGroups";
            this.labelUseGroups.Size = new Size(17, 22);
            this.labelUseGroups.TabIndex = 57;
            this.labelUseGroups.Text = "*";
            this.labelUseGroups.Visible = false;
            // 
            // labelUseSubFarms
            // 
            this.labelUseSubFarms.AutoSize = true;
            this.labelUseSubFarms.Font = new Font("Arial", 14F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.labelUseSubFarms.Location = new Point(259, 5);
            this.labelUseSubFarms.Name = "labelUseSubFarms";
            this.labelUseSubFarms.Size = new Size(17, 22);
            this.labelUseSubFarms.TabIndex = 56;
            this.labelUseSubFarms.Text = "*";
            // 
            // comboBoxGroups
            // 
            this.comboBoxGroups.DropDownStyle = ComboBoxStyle.DropDownList;
            this.comboBoxGroups.FormattingEnabled = true;
            this.comboBoxGroups.IntegralHeight = false;
            this.comboBoxGroups.Location = new Point(116, 33);
            this.comboBoxGroups.Margin = new Padding(2);
            this.comboBoxGroups.MaxDropDownItems = 16;
            this.comboBoxGroups.Name = "comboBoxGroups";
            this.comboBoxGroups.Size = new Size(140, 24);
            this.comboBoxGroups.TabIndex = 55;
            this.comboBoxGroups.SelectionChangeCommitted += new EventHandler(this.comboBoxGroup_SelectedValueChanged);
            // 
            // labelGroups
            // 
            this.labelGroups.Font = new Font("Arial", 11.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.labelGroups.Location = new Point(8, 33);
            this.labelGroups.Margin = new Padding(2, 0, 2, 0);
            this.labelGroups.Name = "labelGroups";
            this.labelGroups.Size = new Size(108, 18);
            this.labelGroups.TabIndex = 54;
            this.labelGroups.Text = "Group:";
            this.labelGroups.TextAlign = ContentAlignment.MiddleRight;
            // 
            // buttonRotationsRefreshFields
            // 
            this.buttonRotationsRefreshFields.Font = new Font("Arial", 11.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.buttonRotationsRefreshFields.Location = new Point(355, 3);
            this.buttonRotationsRefreshFields.Name = "buttonRotationsRefreshFields";
            this.buttonRotationsRefreshFields.Size = new Size(129, 24);
            this.buttonRotationsRefreshFields.TabIndex = 53;
            this.buttonRotationsRefreshFields.Text = "Refresh Fields";
            this.toolTip1.SetToolTip(this.buttonRotationsRefreshFields, "Refresh the unselected fields list");
            this.buttonRotationsRefreshFields.UseVisualStyleBackColor = true;
            this.buttonRotationsRefreshFields.Click += new EventHandler(this.buttonRotationsRefreshFields_Click);
            // 
            // comboBoxSubFarms
            // 
            this.comboBoxSubFarms.DropDownStyle = ComboBoxStyle.DropDownList;
            this.comboBoxSubFarms.FormattingEnabled = true;
            this.comboBoxSubFarms.IntegralHeight = false;
            this.comboBoxSubFarms.Location = new Point(116, 5);
            this.comboBoxSubFarms.Margin = new Padding(2);
            this.comboBoxSubFarms.MaxDropDownItems = 16;
            this.comboBoxSubFarms.Name = "comboBoxSubFarms";
            this.comboBoxSubFarms.Size = new Size(140, 24);
            this.comboBoxSubFarms.TabIndex = 51;
            this.comboBoxSubFarms.SelectionChangeCommitted += new EventHandler(this.comboBoxGroup_SelectedValueChanged);
            this.comboBoxSubFarms.VisibleChanged += new EventHandler(this.comboBoxSubFarms_VisibleChanged);
            // 
            // labelSubFarm
            // 
            this.labelSubFarm.Font = new Font("Arial", 11.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.labelSubFarm.Location = new Point(8, 5);
            this.labelSubFarm.Margin = new Padding(2, 0, 2, 0);
            this.labelSubFarm.Name = "labelSubFarm";
            this.labelSubFarm.Size = new Size(108, 18);
            this.labelSubFarm.TabIndex = 50;
            this.labelSubFarm.Text = "Subfarm:";
            this.labelSubFarm.TextAlign = ContentAlignment.MiddleRight;
            // 
            // panelWarning
            // 
            this.panelWarning.AutoScroll = true;
            this.panelWarning.Controls.Add(this.panelWarningText);
            this.panelWarning.Dock = DockStyle.Top;
            this.panelWarning.Location = new Point(2, 144);
            this.panelWarning.Name = "panelWarning";
            this.panelWarning.Size = new Size(696, 60);
            this.panelWarning.TabIndex = 41;
            // 
            // panelWarningText
            // 
            this.panelWarningText.Controls.Add(this.textBoxNutSourceInfo);
            this.panelWarningText.Location = new Point(12, 3);
            this.panelWarningText.Name = "panelWarningText";
            this.panelWarningText.Size = new Size(595, 51);
            this.panelWarningText.TabIndex = 0;
            // 
            // textBoxNutSourceInfo
            // 
            this.textBoxNutSourceInfo.BorderStyle = BorderStyle.None;
            this.textBoxNutSourceInfo.Font = new Font("Arial", 11.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.textBoxNutSourceInfo.Location = new Point(22, 6);
            this.textBoxNutSourceInfo.Margin = new Padding(2);
            this.textBoxNutSourceInfo.Multiline = true;
            this.textBoxNutSourceInfo.Name = "textBoxNutSourceInfo";
            this.textBoxNutSourceInfo.ReadOnly = true;
            this.textBoxNutSourceInfo.Size = new Size(533, 38);
            this.textBoxNutSourceInfo.TabIndex = 9;
            this.textBoxNutSourceInfo.Text = "If new crop years are being created, all the nutrient sources that are in the last year in the farm will be created in the new years.";
            // 
            // panelAddOptions
            // 
            this.panelAddOptions.Controls.Add(this.tabControlRotationStep2Options);
            this.panelAddOptions.Dock = DockStyle.Top;
            this.panelAddOptions.Location = new Point(2, 44);
            this.panelAddOptions.Name = "panelAddOptions";
            this.panelAddOptions.Size = new Size(696, 100);
            this.panelAddOptions.TabIndex = 40;
            // 
            // tabControlRotationStep2Options
            // 
            this.tabControlRotationStep2Options.Appearance = TabAppearance.FlatButtons;
            this.tabControlRotationStep2Options.Controls.Add(this.tabPageAddOptions);
            this.tabControlRotationStep2Options.Controls.Add(this.tabPageChangeOptions);
            this.tabControlRotationStep2Options.Controls.Add(this.tabPageDeleteOptions);
            this.tabControlRotationStep2Options.DrawMode = TabDrawMode.OwnerDrawFixed;
            this.tabControlRotationStep2Options.ItemSize = new Size(0, 1);
            this.tabControlRotationStep2Options.Location = new Point(-2, -4);
            this.tabControlRotationStep2Options.Name = "tabControlRotationStep2Options";
            this.tabControlRotationStep2Options.SelectedIndex = 0;
            this.tabControlRotationStep2Options.Size = new Size(609, 109);
            this.tabControlRotationStep2Options.TabIndex = 8;
            // 
            // tabPageAddOptions
            // 
            this.tabPageAddOptions.AutoScroll = true;
            this.tabPageAddOptions.BackColor = SystemColors.Control;
            this.tabPageAddOptions.Controls.Add(this.panelRotationSelect);
            this.tabPageAddOptions.Location = new Point(4, 5);
            this.tabPageAddOptions.Name = "tabPageAddOptions";
            this.tabPageAddOptions.Padding = new Padding(3);
            this.tabPageAddOptions.Size = new Size(601, 100);
            this.tabPageAddOptions.TabIndex = 0;
            this.tabPageAddOptions.Text = "A2";
            // 
            // panelRotationSelect
            // 
            this.panelRotationSelect.BorderStyle = BorderStyle.Fixed3D;
            this.panelRotationSelect.Controls.Add(this.textBoxNutSourceWarning);
            this.panelRotationSelect.Controls.Add(this.buttonEditRotation);
            this.panelRotationSelect.Controls.Add(this.comboBoxRotations);
            this.panelRotationSelect.Controls.Add(this.labelRotationSelect);
            this.panelRotationSelect.Location = new Point(5, 5);
            this.panelRotationSelect.Margin = new Padding(2);
            this.panelRotationSelect.Name = "panelRotationSelect";
            this.panelRotationSelect.Size = new Size(560, 90);
            this.panelRotationSelect.TabIndex = 7;
            // 
            // textBoxNutSourceWarning
            // 
            this.textBoxNutSourceWarning.BorderStyle = BorderStyle.None;
            this.textBoxNutSourceWarning.Font = new Font("Arial", 11.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.textBoxNutSourceWarning.Location = new Point(25, 61);
            this.textBoxNutSourceWarning.Margin = new Padding(2);
            this.textBoxNutSourceWarning.Multiline = true;
            this.textBoxNutSourceWarning.Name = "textBoxNutSourceWarning";
            this.textBoxNutSourceWarning.ReadOnly = true;
            this.textBoxNutSourceWarning.Size = new Size(492, 23);
            this.textBoxNutSourceWarning.TabIndex = 47;
            this.textBoxNutSourceWarning.Text = resources.GetString("textBoxNutSourceWarning.Text");
            this.textBoxNutSourceWarning.Visible = false;
            // 
            // buttonEditRotation
            // 
            this.buttonEditRotation.Font = new Font("Arial", 11.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.buttonEditRotation.Location = new Point(369, 28);
            this.buttonEditRotation.Margin = new Padding(2);
            this.buttonEditRotation.Name = "buttonEditRotation";
            this.buttonEditRotation.Size = new Size(129, 24);
            this.buttonEditRotation.TabIndex = 6;
            this.buttonEditRotation.Text = "Edit Rotations";
            this.buttonEditRotation.UseVisualStyleBackColor = true;
            this.buttonEditRotation.Click += new EventHandler(this.buttonEditRotation_Click);
            // 
            // comboBoxRotations
            // 
            this.comboBoxRotations.DropDownStyle = ComboBoxStyle.DropDownList;
            this.comboBoxRotations.Font = new Font("Arial", 11.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.comboBoxRotations.FormattingEnabled = true;
            this.comboBoxRotations.IntegralHeight = false;
            this.comboBoxRotations.Location = new Point(35, 28);
            this.comboBoxRotations.Margin = new Padding(2);
            this.comboBoxRotations.MaxDropDownItems = 16;
            this.comboBoxRotations.Name = "comboBoxRotations";
            this.comboBoxRotations.Size = new Size(288, 25);
            this.comboBoxRotations.TabIndex = 5;
            this.comboBoxRotations.SelectedIndexChanged += new EventHandler(this.comboBoxRotations_SelectedIndexChanged);
            // 
            // labelRotationSelect
            // 
            this.labelRotationSelect.Dock = DockStyle.Top;
            this.labelRotationSelect.Font = new Font("Arial", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.labelRotationSelect.Location = new Point(0, 0);
            this.labelRotationSelect.Margin = new Padding(2, 0, 2, 0);
            this.labelRotationSelect.Name = "labelRotationSelect";
            this.labelRotationSelect.Size = new Size(556, 21);
            this.labelRotationSelect.TabIndex = 4;
            this.labelRotationSelect.Text = "Choose a rotation to apply to each of the selected fields...";
            this.labelRotationSelect.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // tabPageChangeOptions
            // 
            this.tabPageChangeOptions.AutoScroll = true;
            this.tabPageChangeOptions.BackColor = SystemColors.Control;
            this.tabPageChangeOptions.Controls.Add(this.panelChangeSelect);
            this.tabPageChangeOptions.Location = new Point(4, 5);
            this.tabPageChangeOptions.Name = "tabPageChangeOptions";
            this.tabPageChangeOptions.Padding = new Padding(3);
            this.tabPageChangeOptions.Size = new Size(601, 100);
            this.tabPageChangeOptions.TabIndex = 1;
            this.tabPageChangeOptions.Text = "C2";
            // 
            // panelChangeSelect
            // 
            this.panelChangeSelect.BorderStyle = BorderStyle.Fixed3D;
            this.panelChangeSelect.Controls.Add(this.numericUpDownChangeEnd);
            this.panelChangeSelect.Controls.Add(this.numericUpDownChangeStart);
            this.panelChangeSelect.Controls.Add(this.labelChangeEnd);
            this.panelChangeSelect.Controls.Add(this.labelChangeStart);
            this.panelChangeSelect.Controls.Add(this.groupBoxChangeType);
            this.panelChangeSelect.Font = new Font("Arial", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.panelChangeSelect.Location = new Point(5, 5);
            this.panelChangeSelect.Margin = new Padding(2);
            this.panelChangeSelect.Name = "panelChangeSelect";
            this.panelChangeSelect.Size = new Size(560, 90);
            this.panelChangeSelect.TabIndex = 8;
            // 
            // numericUpDownChangeEnd
            // 
            this.numericUpDownChangeEnd.Location = new Point(479, 58);
            this.numericUpDownChangeEnd.Maximum = new decimal(new int[] { 2020, 0, 0, 0 });
            this.numericUpDownChangeEnd.Minimum = new decimal(new int[] { 2000, 0, 0, 0 });
            this.numericUpDownChangeEnd.Name = "numericUpDownChangeEnd";
            this.numericUpDownChangeEnd.Size = new Size(61, 26);
            this.numericUpDownChangeEnd.TabIndex = 4;
            this.numericUpDownChangeEnd.Value = new decimal(new int[] { 2017, 0, 0, 0 });
            this.numericUpDownChangeEnd.ValueChanged += new EventHandler(this.NumericUpDownChangeYear_ValueChanged);
            // 
            // numericUpDownChangeStart
            // 
            this.numericUpDownChangeStart.Location = new Point(182, 58);
            this.numericUpDownChangeStart.Maximum = new decimal(new int[] { 2020, 0, 0, 0 });
            this.numericUpDownChangeStart.Minimum = new decimal(new int[] { 2000, 0, 0, 0 });
            this.numericUpDownChangeStart.Name = "numericUpDownChangeStart";
            this.numericUpDownChangeStart.Size = new Size(61, 26);
            this.numericUpDownChangeStart.TabIndex = 3;
            this.numericUpDownChangeStart.Value = new decimal(new int[] { 2017, 0, 0, 0 });
            this.numericUpDownChangeStart.ValueChanged += new EventHandler(this.NumericUpDownChangeYear_ValueChanged);
            // 
            // labelChangeEnd
            // 
            this.labelChangeEnd.AutoSize = true;
            this.labelChangeEnd.Location = new Point(271, 60);
            this.labelChangeEnd.Name = "labelChangeEnd";
            this.labelChangeEnd.Size = new Size(199, 18);
            this.labelChangeEnd.TabIndex = 2;
            this.labelChangeEnd.Text = "Make changes through year";
            // 
            // labelChangeStart
            // 
            this.labelChangeStart.AutoSize = true;
            this.labelChangeStart.Location = new Point(9, 60);
            this.labelChangeStart.Name = "labelChangeStart";
            this.labelChangeStart.Size = new Size(169, 18);
            this.labelChangeStart.TabIndex = 1;
            this.labelChangeStart.Text = "Start changes with year";
            // 
            // groupBoxChangeType
            // 
            this.groupBoxChangeType.Controls.Add(this.radioButtonChangeApplication);
            this.groupBoxChangeType.Controls.Add(this.radioButtonChangeCropping);
            this.groupBoxChangeType.Location = new Point(10, 3);
            this.groupBoxChangeType.Name = "groupBoxChangeType";
            this.groupBoxChangeType.Size = new Size(530, 48);
            this.groupBoxChangeType.TabIndex = 0;
            this.groupBoxChangeType.TabStop = false;
            this.groupBoxChangeType.Text = "Change which type of data";
            // 
            // radioButtonChangeApplication
            // 
            this.radioButtonChangeApplication.AutoSize = true;
            this.radioButtonChangeApplication.Checked = true;
            this.radioButtonChangeApplication.Font = new Font("Arial", 11.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.radioButtonChangeApplication.Location = new Point(264, 25);
            this.radioButtonChangeApplication.Name = "radioButtonChangeApplication";
            this.radioButtonChangeApplication.Size = new Size(96, 21);
            this.radioButtonChangeApplication.TabIndex = 1;
            this.radioButtonChangeApplication.TabStop = true;
            this.radioButtonChangeApplication.Text = "Application";
            this.radioButtonChangeApplication.UseVisualStyleBackColor = true;
            // 
            // radioButtonChangeCropping
            // 
            this.radioButtonChangeCropping.AutoSize = true;
            this.radioButtonChangeCropping.Checked = true;
            this.radioButtonChangeCropping.Font = new Font("Arial", 11.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.radioButtonChangeCropping.Location = new Point(6, 25);
            this.radioButtonChangeCropping.Name = "radioButtonChangeCropping";
            this.radioButtonChangeCropping.Size = new Size(117, 21);
            this.radioButtonChangeCropping.TabIndex = 0;
            this.radioButtonChangeCropping.TabStop = true;
            this.radioButtonChangeCropping.Text = "Cropping data";
            this.radioButtonChangeCropping.UseVisualStyleBackColor = true;
            // 
            // tabPageDeleteOptions
            // 
            this.tabPageDeleteOptions.AutoScroll = true;
            this.tabPageDeleteOptions.BackColor = SystemColors.Control;
            this.tabPageDeleteOptions.Controls.Add(this.panelDeleteSelect);
            this.tabPageDeleteOptions.Location = new Point(4, 5);
            this.tabPageDeleteOptions.Name = "tabPageDeleteOptions";
            this.tabPageDeleteOptions.Padding = new Padding(3);
            this.tabPageDeleteOptions.Size = new Size(601, 100);
            this.tabPageDeleteOptions.TabIndex = 2;
            this.tabPageDeleteOptions.Text = "D2";
            // 
            // panelDeleteSelect
            // 
            this.panelDeleteSelect.BorderStyle = BorderStyle.Fixed3D;
            this.panelDeleteSelect.Controls.Add(this.textBoxDeleteWarning);
            this.panelDeleteSelect.Controls.Add(this.numericUpDownDeleteStart);
            this.panelDeleteSelect.Controls.Add(this.labelDeleteStart);
            this.panelDeleteSelect.Controls.Add(this.groupBoxDeleteTo);
            this.panelDeleteSelect.Font = new Font("Arial", 11.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.panelDeleteSelect.Location = new Point(5, 5);
            this.panelDeleteSelect.Margin = new Padding(2);
            this.panelDeleteSelect.Name = "panelDeleteSelect";
            this.panelDeleteSelect.Size = new Size(560, 90);
            this.panelDeleteSelect.TabIndex = 8;
            // 
            // textBoxDeleteWarning
            // 
            this.textBoxDeleteWarning.Font = new Font("Arial", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.textBoxDeleteWarning.Location = new Point(262, 41);
            this.textBoxDeleteWarning.Multiline = true;
            this.textBoxDeleteWarning.Name = "textBoxDeleteWarning";
            this.textBoxDeleteWarning.ReadOnly = true;
            this.textBoxDeleteWarning.Size = new Size(287, 42);
            this.textBoxDeleteWarning.TabIndex = 6;
            this.textBoxDeleteWarning.Text = "All crop and application data will be deleted for each of the fields you have selected.";
            // 
            // numericUpDownDeleteStart
            // 
            this.numericUpDownDeleteStart.Font = new Font("Arial", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.numericUpDownDeleteStart.Location = new Point(263, 14);
            this.numericUpDownDeleteStart.Maximum = new decimal(new int[] { 2020, 0, 0, 0 });
            this.numericUpDownDeleteStart.Minimum = new decimal(new int[] { 2000, 0, 0, 0 });
            this.numericUpDownDeleteStart.Name = "numericUpDownDeleteStart";
            this.numericUpDownDeleteStart.Size = new Size(61, 26);
            this.numericUpDownDeleteStart.TabIndex = 5;
            this.numericUpDownDeleteStart.Value = new decimal(new int[] { 2012, 0, 0, 0 });
            // 
            // labelDeleteStart
            // 
            this.labelDeleteStart.AutoSize = true;
            this.labelDeleteStart.Font = new Font("Arial", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.labelDeleteStart.Location = new Point(330, 16);
            this.labelDeleteStart.Name = "labelDeleteStart";
            this.labelDeleteStart.Size = new Size(173, 18);
            this.labelDeleteStart.TabIndex = 4;
            this.labelDeleteStart.Text = "Start deletions with year";
            // 
            // groupBoxDeleteTo
            // 
            this.groupBoxDeleteTo.Controls.Add(this.radioButtonDeleteToBeginning);
            this.groupBoxDeleteTo.Controls.Add(this.radioButtonDeleteToEnd);
            this.groupBoxDeleteTo.Font = new Font("Arial", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.groupBoxDeleteTo.Location = new Point(10, 3);
            this.groupBoxDeleteTo.Name = "groupBoxDeleteTo";
            this.groupBoxDeleteTo.Size = new Size(233, 80);
            this.groupBoxDeleteTo.TabIndex = 1;
            this.groupBoxDeleteTo.TabStop = false;
            this.groupBoxDeleteTo.Text = "Delete from start year to";
            // 
            // radioButtonDeleteToBeginning
            // 
            this.radioButtonDeleteToBeginning.AutoSize = true;
            this.radioButtonDeleteToBeginning.Checked = true;
            this.radioButtonDeleteToBeginning.Font = new Font("Arial", 11.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.radioButtonDeleteToBeginning.Location = new Point(6, 51);
            this.radioButtonDeleteToBeginning.Name = "radioButtonDeleteToBeginning";
            this.radioButtonDeleteToBeginning.Size = new Size(90, 21);
            this.radioButtonDeleteToBeginning.TabIndex = 1;
            this.radioButtonDeleteToBeginning.TabStop = true;
            this.radioButtonDeleteToBeginning.Text = "Beginning";
            this.radioButtonDeleteToBeginning.UseVisualStyleBackColor = true;
            // 
            // radioButtonDeleteToEnd
            // 
            this.radioButtonDeleteToEnd.AutoSize = true;
            this.radioButtonDeleteToEnd.Checked = true;
            this.radioButtonDeleteToEnd.Font = new Font("Arial", 11.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.radioButtonDeleteToEnd.Location = new Point(6, 25);
            this.radioButtonDeleteToEnd.Name = "radioButtonDeleteToEnd";
            this.radioButtonDeleteToEnd.Size = new Size(52, 21);
            this.radioButtonDeleteToEnd.TabIndex = 0;
            this.radioButtonDeleteToEnd.TabStop = true;
            this.radioButtonDeleteToEnd.Text = "End";
            this.radioButtonDeleteToEnd.UseVisualStyleBackColor = true;
            // 
            // panelStep2
            // 
            this.panelStep2.Controls.Add(this.labelCaption2);
            this.panelStep2.Controls.Add(this.labelStep2);
            this.panelStep2.Dock = DockStyle.Top;
            this.panelStep2.Location = new Point(2, 2);
            this.panelStep2.Margin = new Padding(2);
            this.panelStep2.Name = "panelStep2";
            this.panelStep2.Size = new Size(696, 42);
            this.panelStep2.TabIndex = 1;
            // 
            // labelCaption2
            // 
            this.labelCaption2.Font = new Font("Arial", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.labelCaption2.Location = new Point(90, 13);
            this.labelCaption2.Margin = new Padding(2, 0, 2, 0);
            this.labelCaption2.Name = "labelCaption2";
            this.labelCaption2.Size = new Size(479, 18);
            this.labelCaption2.TabIndex = 3;
            this.labelCaption2.Text = "Select a rotation and the fields you'd like to add to it...";
            // 
            // labelStep2
            // 
            this.labelStep2.Font = new Font("Arial", 12F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.labelStep2.Location = new Point(2, 2);
            this.labelStep2.Margin = new Padding(2, 0, 2, 0);
            this.labelStep2.Name = "labelStep2";
            this.labelStep2.Size = new Size(80, 38);
            this.labelStep2.TabIndex = 2;
            this.labelStep2.Text = "Step 2";
            this.labelStep2.TextAlign = ContentAlignment.MiddleRight;
            // 
            // tabPageRotationAddStep3
            // 
            this.tabPageRotationAddStep3.AutoScroll = true;
            this.tabPageRotationAddStep3.BackColor = Color.WhiteSmoke;
            this.tabPageRotationAddStep3.BorderStyle = BorderStyle.FixedSingle;
            this.tabPageRotationAddStep3.Location = new Point(4, 24);
            this.tabPageRotationAddStep3.Margin = new Padding(2);
            this.tabPageRotationAddStep3.Name = "tabPageRotationAddStep3";
            this.tabPageRotationAddStep3.Padding = new Padding(2);
            this.tabPageRotationAddStep3.Size = new Size(702, 537);
            this.tabPageRotationAddStep3.TabIndex = 2;
            this.tabPageRotationAddStep3.Text = "a3";
            // 
            // tabPageRotationAddStep4
            // 
            this.tabPageRotationAddStep4.AutoScroll = true;
            this.tabPageRotationAddStep4.BackColor = Color.WhiteSmoke;
            this.tabPageRotationAddStep4.BorderStyle = BorderStyle.FixedSingle;
            this.tabPageRotationAddStep4.Location = new Point(4, 24);
            this.tabPageRotationAddStep4.Margin = new Padding(2);
            this.tabPageRotationAddStep4.Name = "tabPageRotationAddStep4";
            this.tabPageRotationAddStep4.Padding = new Padding(2);
            this.tabPageRotationAddStep4.Size = new Size(702, 537);
            this.tabPageRotationAddStep4.TabIndex = 3;
            this.tabPageRotationAddStep4.Text = "a4";
            // 
            // tabPageRotationChangeStep3
            // 
            this.tabPageRotationChangeStep3.AutoScroll = true;
            this.tabPageRotationChangeStep3.Location = new Point(4, 24);
            this.tabPageRotationChangeStep3.Name = "tabPageRotationChangeStep3";
            this.tabPageRotationChangeStep3.Padding = new Padding(3);
            this.tabPageRotationChangeStep3.Size = new Size(702, 537);
            this.tabPageRotationChangeStep3.TabIndex = 5;
            this.tabPageRotationChangeStep3.Text = "c3";
            this.tabPageRotationChangeStep3.UseVisualStyleBackColor = true;
            // 
            // tabPageRotationEditStep3
            // 
            this.tabPageRotationEditStep3.AutoScroll = true;
            this.tabPageRotationEditStep3.Controls.Add(this.panelStepE3PickSettings);
            this.tabPageRotationEditStep3.Location = new Point(4, 24);
            this.tabPageRotationEditStep3.Name = "tabPageRotationEditStep3";
            this.tabPageRotationEditStep3.Padding = new Padding(3);
            this.tabPageRotationEditStep3.Size = new Size(702, 537);
            this.tabPageRotationEditStep3.TabIndex = 10;
            this.tabPageRotationEditStep3.Text = "e3";
            this.tabPageRotationEditStep3.UseVisualStyleBackColor = true;
            // 
            // panelStepE3PickSettings
            // 
            this.panelStepE3PickSettings.Controls.Add(this.labelEditCaption3);
            this.panelStepE3PickSettings.Controls.Add(this.labelEditStep3);
            this.panelStepE3PickSettings.Dock = DockStyle.Top;
            this.panelStepE3PickSettings.Location = new Point(3, 3);
            this.panelStepE3PickSettings.Margin = new Padding(2);
            this.panelStepE3PickSettings.Name = "panelStepE3PickSettings";
            this.panelStepE3PickSettings.Size = new Size(696, 42);
            this.panelStepE3PickSettings.TabIndex = 3;
            // 
            // labelEditCaption3
            // 
            this.labelEditCaption3.AutoSize = true;
            this.labelEditCaption3.Font = new Font("Arial", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.labelEditCaption3.Location = new Point(90, 13);
            this.labelEditCaption3.Margin = new Padding(2, 0, 2, 0);
            this.labelEditCaption3.Name = "labelEditCaption3";
            this.labelEditCaption3.Size = new Size(414, 18);
            this.labelEditCaption3.TabIndex = 3;
            this.labelEditCaption3.Text = "Pick the settings to change for the fields you have selected.";
            // 
            // labelEditStep3
            // 
            this.labelEditStep3.Font = new Font("Arial", 12F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.labelEditStep3.Location = new Point(2, 2);
            this.labelEditStep3.Margin = new Padding(2, 0, 2, 0);
            this.labelEditStep3.Name = "labelEditStep3";
            this.labelEditStep3.Size = new Size(80, 38);
            this.labelEditStep3.TabIndex = 2;
            this.labelEditStep3.Text = "Step 3";
            this.labelEditStep3.TextAlign = ContentAlignment.MiddleRight;
            // 
            // tabPageRotationMRTNStep3
            // 
            this.tabPageRotationMRTNStep3.AutoScroll = true;
            this.tabPageRotationMRTNStep3.Controls.Add(this.panelStepM3PickSettings);
            this.tabPageRotationMRTNStep3.Location = new Point(4, 24);
            this.tabPageRotationMRTNStep3.Name = "tabPageRotationMRTNStep3";
            this.tabPageRotationMRTNStep3.Padding = new Padding(3);
            this.tabPageRotationMRTNStep3.Size = new Size(702, 537);
            this.tabPageRotationMRTNStep3.TabIndex = 13;
            this.tabPageRotationMRTNStep3.Text = "m3";
            this.tabPageRotationMRTNStep3.UseVisualStyleBackColor = true;
            // 
            // panelStepM3PickSettings
            // 
            this.panelStepM3PickSettings.Controls.Add(this.labelMRTNCaption3);
            this.panelStepM3PickSettings.Controls.Add(this.labelMRTNStep3);
            this.panelStepM3PickSettings.Dock = DockStyle.Top;
            this.panelStepM3PickSettings.Location = new Point(3, 3);
            this.panelStepM3PickSettings.Margin = new Padding(2);
            this.panelStepM3PickSettings.Name = "panelStepM3PickSettings";
            this.panelStepM3PickSettings.Size = new Size(696, 42);
            this.panelStepM3PickSettings.TabIndex = 3;
            // 
            // labelMRTNCaption3
            // 
            this.labelMRTNCaption3.AutoSize = true;
            this.labelMRTNCaption3.Font = new Font("Arial", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.labelMRTNCaption3.Location = new Point(90, 13);
            this.labelMRTNCaption3.Margin = new Padding(2, 0, 2, 0);
            this.labelMRTNCaption3.Name = "labelMRTNCaption3";
            this.labelMRTNCaption3.Size = new Size(414, 18);
            this.labelMRTNCaption3.TabIndex = 3;
            this.labelMRTNCaption3.Text = "Pick the settings to change for the fields you have selected.";
            // 
            // labelMRTNStep3
            // 
            this.labelMRTNStep3.Font = new Font("Arial", 12F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.labelMRTNStep3.Location = new Point(2, 2);
            this.labelMRTNStep3.Margin = new Padding(2, 0, 2, 0);
            this.labelMRTNStep3.Name = "labelMRTNStep3";
            this.labelMRTNStep3.Size = new Size(80, 38);
            this.labelMRTNStep3.TabIndex = 2;
            this.labelMRTNStep3.Text = "Step 3";
            this.labelMRTNStep3.TextAlign = ContentAlignment.MiddleRight;
            // 
            // tabPageConfirm
            // 
            this.tabPageConfirm.AutoScroll = true;
            this.tabPageConfirm.Controls.Add(this.labelProcessing);
            this.tabPageConfirm.Controls.Add(this.labelStatus);
            this.tabPageConfirm.Controls.Add(this.checkBoxShowResults);
            this.tabPageConfirm.Controls.Add(this.textBoxConfirm);
            this.tabPageConfirm.Controls.Add(this.panelConfirmEdit);
            this.tabPageConfirm.Location = new Point(4, 24);
            this.tabPageConfirm.Name = "tabPageConfirm";
            this.tabPageConfirm.Padding = new Padding(3);
            this.tabPageConfirm.Size = new Size(702, 537);
            this.tabPageConfirm.TabIndex = 15;
            this.tabPageConfirm.Text = "Confirm";
            this.tabPageConfirm.UseVisualStyleBackColor = true;
            // 
            // labelStatus
            // 
            this.labelStatus.AutoSize = true;
            this.labelStatus.Location = new Point(268, 494);
            this.labelStatus.Name = "labelStatus";
            this.labelStatus.Size = new Size(73, 16);
            this.labelStatus.TabIndex = 6;
            this.labelStatus.Text = "labelStatus";
            // 
            // checkBoxShowResults
            // 
            this.checkBoxShowResults.AutoSize = true;
            this.checkBoxShowResults.Location = new Point(64, 493);
            this.checkBoxShowResults.Name = "checkBoxShowResults";
            this.checkBoxShowResults.Size = new Size(102, 20);
            this.checkBoxShowResults.TabIndex = 5;
            this.checkBoxShowResults.Text = "Show results";
            this.checkBoxShowResults.UseVisualStyleBackColor = true;
            // 
            // textBoxConfirm
            // 
            this.textBoxConfirm.Location = new Point(64, 76);
            this.textBoxConfirm.Multiline = true;
            this.textBoxConfirm.Name = "textBoxConfirm";
            this.textBoxConfirm.ReadOnly = true;
            this.textBoxConfirm.Size = new Size(447, 389);
            this.textBoxConfirm.TabIndex = 4;
            // 
            // panelConfirmEdit
            // 
            this.panelConfirmEdit.Controls.Add(this.labelConfirmCaption);
            this.panelConfirmEdit.Controls.Add(this.labelConfirmStep);
            this.panelConfirmEdit.Dock = DockStyle.Top;
            this.panelConfirmEdit.Location = new Point(3, 3);
            this.panelConfirmEdit.Margin = new Padding(2);
            this.panelConfirmEdit.Name = "panelConfirmEdit";
            this.panelConfirmEdit.Size = new Size(696, 42);
            this.panelConfirmEdit.TabIndex = 3;
            // 
            // labelConfirmCaption
            // 
            this.labelConfirmCaption.AutoSize = true;
            this.labelConfirmCaption.Font = new Font("Arial", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.labelConfirmCaption.Location = new Point(90, 13);
            this.labelConfirmCaption.Margin = new Padding(2, 0, 2, 0);
            this.labelConfirmCaption.Name = "labelConfirmCaption";
            this.labelConfirmCaption.Size = new Size(347, 18);
            this.labelConfirmCaption.TabIndex = 3;
            this.labelConfirmCaption.Text = "Edit required information for each field selected...";
            // 
            // labelConfirmStep
            // 
            this.labelConfirmStep.Font = new Font("Arial", 12F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.labelConfirmStep.Location = new Point(2, 2);
            this.labelConfirmStep.Margin = new Padding(2, 0, 2, 0);
            this.labelConfirmStep.Name = "labelConfirmStep";
            this.labelConfirmStep.Size = new Size(80, 38);
            this.labelConfirmStep.TabIndex = 2;
            this.labelConfirmStep.Text = "Confirm";
            this.labelConfirmStep.TextAlign = ContentAlignment.MiddleRight;
            // 
            // tabPageCopyCropStep3
            // 
            this.tabPageCopyCropStep3.AutoScroll = true;
            this.tabPageCopyCropStep3.Location = new Point(4, 24);
            this.tabPageCopyCropStep3.Name = "tabPageCopyCropStep3";
            this.tabPageCopyCropStep3.Padding = new Padding(3);
            this.tabPageCopyCropStep3.Size = new Size(702, 537);
            this.tabPageCopyCropStep3.TabIndex = 16;
            this.tabPageCopyCropStep3.Text = "b3";
            this.tabPageCopyCropStep3.UseVisualStyleBackColor = true;
            // 
            // tabPageEditFieldDataStep3
            // 
            this.tabPageEditFieldDataStep3.AutoScroll = true;
            this.tabPageEditFieldDataStep3.Location = new Point(4, 24);
            this.tabPageEditFieldDataStep3.Name = "tabPageEditFieldDataStep3";
            this.tabPageEditFieldDataStep3.Padding = new Padding(3);
            this.tabPageEditFieldDataStep3.Size = new Size(702, 537);
            this.tabPageEditFieldDataStep3.TabIndex = 17;
            this.tabPageEditFieldDataStep3.Text = "Edit field practices";
            this.tabPageEditFieldDataStep3.UseVisualStyleBackColor = true;
            // 
            // dataGridViewTextBoxColumn1
            // 
            this.dataGridViewTextBoxColumn1.Frozen = true;
            this.dataGridViewTextBoxColumn1.HeaderText = "Field name";
            this.dataGridViewTextBoxColumn1.Name = "dataGridViewTextBoxColumn1";
            this.dataGridViewTextBoxColumn1.ReadOnly = true;
            this.dataGridViewTextBoxColumn1.Width = 125;
            // 
            // dataGridViewComboBoxColumn1
            // 
            this.dataGridViewComboBoxColumn1.HeaderText = "Start year";
            this.dataGridViewComboBoxColumn1.MinimumWidth = 68;
            this.dataGridViewComboBoxColumn1.Name = "dataGridViewComboBoxColumn1";
            this.dataGridViewComboBoxColumn1.Resizable = DataGridViewTriState.True;
            this.dataGridViewComboBoxColumn1.SortMode = DataGridViewColumnSortMode.Automatic;
            this.dataGridViewComboBoxColumn1.Width = 68;
            // 
            // dataGridViewComboBoxColumn2
            // 
            this.dataGridViewComboBoxColumn2.HeaderText = "Year in rotation";
            this.dataGridViewComboBoxColumn2.MinimumWidth = 68;
            this.dataGridViewComboBoxColumn2.Name = "dataGridViewComboBoxColumn2";
            this.dataGridViewComboBoxColumn2.Resizable = DataGridViewTriState.True;
            this.dataGridViewComboBoxColumn2.SortMode = DataGridViewColumnSortMode.Automatic;
            this.dataGridViewComboBoxColumn2.Width = 68;
            // 
            // dataGridViewTextBoxColumn2
            // 
            this.dataGridViewTextBoxColumn2.HeaderText = "Number of rotations";
            this.dataGridViewTextBoxColumn2.MinimumWidth = 68;
            this.dataGridViewTextBoxColumn2.Name = "dataGridViewTextBoxColumn2";
            this.dataGridViewTextBoxColumn2.Resizable = DataGridViewTriState.True;
            this.dataGridViewTextBoxColumn2.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.dataGridViewTextBoxColumn2.Width = 68;
            // 
            // dataGridViewComboBoxColumn3
            // 
            this.dataGridViewComboBoxColumn3.HeaderText = "Soil test date";
            this.dataGridViewComboBoxColumn3.MinimumWidth = 68;
            this.dataGridViewComboBoxColumn3.Name = "dataGridViewComboBoxColumn3";
            this.dataGridViewComboBoxColumn3.Width = 68;
            // 
            // dataGridViewComboBoxColumn4
            // 
            this.dataGridViewComboBoxColumn4.HeaderText = "Contoured";
            this.dataGridViewComboBoxColumn4.Items.AddRange(new object[] {
            "None",
            "On-contour",
            "Strip cropping"});
            this.dataGridViewComboBoxColumn4.MinimumWidth = 68;
            this.dataGridViewComboBoxColumn4.Name = "dataGridViewComboBoxColumn4";
            this.dataGridViewComboBoxColumn4.Width = 68;
            // 
            // dataGridViewComboBoxColumn5
            // 
            this.dataGridViewComboBoxColumn5.HeaderText = "Filter Strips";
            this.dataGridViewComboBoxColumn5.Items.AddRange(new object[] {
            "None",
            "Edge-of-field",
            "In-field"});
            this.dataGridViewComboBoxColumn5.MinimumWidth = 68;
            this.dataGridViewComboBoxColumn5.Name = "dataGridViewComboBoxColumn5";
            this.dataGridViewComboBoxColumn5.Width = 68;
            // 
            // labelProcessing
            // 
            this.labelProcessing.AutoSize = true;
            this.labelProcessing.Location = new Point(268, 510);
            this.labelProcessing.Name = "labelProcessing";
            this.labelProcessing.Size = new Size(138, 16);
            this.labelProcessing.TabIndex = 7;
            this.labelProcessing.Text = "Processing changes...";
            this.labelProcessing.Visible = false;
            // 
            // RotationWizardDlg
            // 
            this.AutoScaleMode = AutoScaleMode.None;
            this.ClientSize = new Size(710, 657);
            this.Controls.Add(this.tabControlMain);
            this.Controls.Add(this.panelFooter);
            this.Controls.Add(this.panelTitle);
            this.Font = new Font("Arial", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = FormBorderStyle.Fixed3D;
            this.HelpButton = true;
            this.Icon = SnapPlusV2.Properties.Resources.SnapPlus;
            this.Margin = new Padding(2, 4, 2, 4);
            this.MaximizeBox = false;
            this.MaximumSize = new Size(730, 700);
            this.MinimizeBox = false;
            this.MinimumSize = new Size(730, 700);
            this.Name = "RotationWizardDlg";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "SnapPlus Rotation Wizard";
            this.HelpButtonClicked += new CancelEventHandler(this.RotationWizardDlg_HelpButtonClicked);
            this.FormClosing += new FormClosingEventHandler(this.RotationWizardDlg_FormClosing);
            this.Load += new EventHandler(this.RotationWizardDlg_Load);
            this.Shown += new EventHandler(this.RotationWizardDlg_Shown);
            this.HelpRequested += new HelpEventHandler(this.RotationWizardDlg_HelpRequested);
            this.panelTitle.ResumeLayout(false);
            this.panelFooter.ResumeLayout(false);
            this.tabControlMain.ResumeLayout(false);
            this.tabPageRotationStep1.ResumeLayout(false);
            this.groupBoxOverwrite.ResumeLayout(false);
            this.groupBoxOverwrite.PerformLayout();
            this.groupBoxOperations.ResumeLayout(false);
            this.groupBoxOperations.PerformLayout();
            this.panelPageHeader1.ResumeLayout(false);
            this.panelPageHeader1.PerformLayout();
            this.tabPageRotationStep2.ResumeLayout(false);
            this.panelSelectFields.ResumeLayout(false);
            this.panelSubfarm.ResumeLayout(false);
            this.panelSubfarm.PerformLayout();
            this.panelWarning.ResumeLayout(false);
            this.panelWarningText.ResumeLayout(false);
            this.panelWarningText.PerformLayout();
            this.panelAddOptions.ResumeLayout(false);
            this.tabControlRotationStep2Options.ResumeLayout(false);
            this.tabPageAddOptions.ResumeLayout(false);
            this.panelRotationSelect.ResumeLayout(false);
            this.panelRotationSelect.PerformLayout();
            this.tabPageChangeOptions.ResumeLayout(false);
            this.panelChangeSelect.ResumeLayout(false);
            this.panelChangeSelect.PerformLayout();
            ((ISupportInitialize)(this.numericUpDownChangeEnd)).EndInit();
            ((ISupportInitialize)(this.numericUpDownChangeStart)).EndInit();
            this.groupBoxChangeType.ResumeLayout(false);
            this.groupBoxChangeType.PerformLayout();
            this.tabPageDeleteOptions.ResumeLayout(false);
            this.panelDeleteSelect.ResumeLayout(false);
            this.panelDeleteSelect.PerformLayout();
            ((ISupportInitialize)(this.numericUpDownDeleteStart)).EndInit();
            this.groupBoxDeleteTo.ResumeLayout(false);
            this.groupBoxDeleteTo.PerformLayout();
            this.panelStep2.ResumeLayout(false);
            this.tabPageRotationEditStep3.ResumeLayout(false);
            this.panelStepE3PickSettings.ResumeLayout(false);
            this.panelStepE3PickSettings.PerformLayout();
            this.tabPageRotationMRTNStep3.ResumeLayout(false);
            this.panelStepM3PickSettings.ResumeLayout(false);
            this.panelStepM3PickSettings.PerformLayout();
            this.tabPageConfirm.ResumeLayout(false);
            this.tabPageConfirm.PerformLayout();
            this.panelConfirmEdit.ResumeLayout(false);
            this.panelConfirmEdit.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}

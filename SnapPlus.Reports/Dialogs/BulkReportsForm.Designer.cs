namespace SnapPlus.Reports.Dialogs
{
    partial class BulkReportsForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(BulkReportsForm));
            this.panel1 = new System.Windows.Forms.Panel();
            this.lblTitle = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.btnRun = new System.Windows.Forms.Button();
            this.panel3 = new System.Windows.Forms.Panel();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabPageReports = new System.Windows.Forms.TabPage();
            this.treeViewReports = new SnapPlus.UI.ControlLibrary.TreeViewDB();
            this.panel7 = new System.Windows.Forms.Panel();
            this.buttonCAFO = new System.Windows.Forms.Button();
            this.button590 = new System.Windows.Forms.Button();
            this.panel2 = new System.Windows.Forms.Panel();
            this.panel8 = new System.Windows.Forms.Panel();
            this.buttonClear = new System.Windows.Forms.Button();
            this.panel4 = new System.Windows.Forms.Panel();
            this.btnNext = new System.Windows.Forms.Button();
            this.tabPageParams = new System.Windows.Forms.TabPage();
            this.panelParameters = new System.Windows.Forms.Panel();
            this.panelPreparer = new System.Windows.Forms.Panel();
            this.preparerComboBox1 = new SnapPlus.Reports.Dialogs.PreparerComboBox();
            this.panelCollection = new System.Windows.Forms.Panel();
            this.mySubFarmComboBox1 = new SnapPlus.Reports.Dialogs.mySubFarmComboBox();
            this.panelZip = new System.Windows.Forms.Panel();
            this.checkBoxZip = new System.Windows.Forms.CheckBox();
            this.panelSaveLocation = new System.Windows.Forms.Panel();
            this.buttonFileName = new System.Windows.Forms.Button();
            this.labelSaveLocation = new System.Windows.Forms.Label();
            this.textBoxSaveLoc = new System.Windows.Forms.TextBox();
            this.panelOtherLbl = new System.Windows.Forms.Panel();
            this.label5 = new System.Windows.Forms.Label();
            this.panelAnnualSoil = new System.Windows.Forms.Panel();
            this.checkBoxFieldNotesSL = new System.Windows.Forms.CheckBox();
            this.checkBoxSpringRes = new System.Windows.Forms.CheckBox();
            this.label10 = new System.Windows.Forms.Label();
            this.panelSpreadingPlan = new System.Windows.Forms.Panel();
            this.checkBoxCost = new System.Windows.Forms.CheckBox();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.radioBtnSeparated = new System.Windows.Forms.RadioButton();
            this.radioBtnConsolidated = new System.Windows.Forms.RadioButton();
            this.label9 = new System.Windows.Forms.Label();
            this.panelSoilTestLog = new System.Windows.Forms.Panel();
            this.checkBoxOverdue = new System.Windows.Forms.CheckBox();
            this.checkBoxPrevSample = new System.Windows.Forms.CheckBox();
            this.label8 = new System.Windows.Forms.Label();
            this.panelSoilTestSum = new System.Windows.Forms.Panel();
            this.checkBoxYearNeeded = new System.Windows.Forms.CheckBox();
            this.checkBoxSamples = new System.Windows.Forms.CheckBox();
            this.checkBoxRecent = new System.Windows.Forms.CheckBox();
            this.checkBoxShortVersion = new System.Windows.Forms.CheckBox();
            this.label7 = new System.Windows.Forms.Label();
            this.panelCAFOSpreading = new System.Windows.Forms.Panel();
            this.comboBoxManure = new System.Windows.Forms.ComboBox();
            this.labelLM = new System.Windows.Forms.Label();
            this.checkBoxDNRfields = new System.Windows.Forms.CheckBox();
            this.label12 = new System.Windows.Forms.Label();
            this.panelFieldNotes590 = new System.Windows.Forms.Panel();
            this.label13 = new System.Windows.Forms.Label();
            this.checkBoxFieldNotes = new System.Windows.Forms.CheckBox();
            this.panelCompliance = new System.Windows.Forms.Panel();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.radioBtnBoth = new System.Windows.Forms.RadioButton();
            this.radioBtnPI = new System.Windows.Forms.RadioButton();
            this.radioBtnP = new System.Windows.Forms.RadioButton();
            this.label4 = new System.Windows.Forms.Label();
            this.panelReportLbl = new System.Windows.Forms.Panel();
            this.label6 = new System.Windows.Forms.Label();
            this.panelDY = new System.Windows.Forms.Panel();
            this.label3 = new System.Windows.Forms.Label();
            this.numUpDownDY = new System.Windows.Forms.NumericUpDown();
            this.labelDT = new System.Windows.Forms.Label();
            this.panelEY = new System.Windows.Forms.Panel();
            this.numUpDownEY = new System.Windows.Forms.NumericUpDown();
            this.labelEY = new System.Windows.Forms.Label();
            this.panelSY = new System.Windows.Forms.Panel();
            this.numUpDownSY = new System.Windows.Forms.NumericUpDown();
            this.labelSY = new System.Windows.Forms.Label();
            this.panelDatesLbl = new System.Windows.Forms.Panel();
            this.label1 = new System.Windows.Forms.Label();
            this.panel6 = new System.Windows.Forms.Panel();
            this.label11 = new System.Windows.Forms.Label();
            this.panel5 = new System.Windows.Forms.Panel();
            this.btnBack = new System.Windows.Forms.Button();
            this.panel1.SuspendLayout();
            this.panel3.SuspendLayout();
            this.tabControl1.SuspendLayout();
            this.tabPageReports.SuspendLayout();
            this.panel7.SuspendLayout();
            this.panel2.SuspendLayout();
            this.panel8.SuspendLayout();
            this.panel4.SuspendLayout();
            this.tabPageParams.SuspendLayout();
            this.panelParameters.SuspendLayout();
            this.panelPreparer.SuspendLayout();
            this.panelCollection.SuspendLayout();
            this.panelZip.SuspendLayout();
            this.panelSaveLocation.SuspendLayout();
            this.panelOtherLbl.SuspendLayout();
            this.panelAnnualSoil.SuspendLayout();
            this.panelSpreadingPlan.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.panelSoilTestLog.SuspendLayout();
            this.panelSoilTestSum.SuspendLayout();
            this.panelCAFOSpreading.SuspendLayout();
            this.panelFieldNotes590.SuspendLayout();
            this.panelCompliance.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.panelReportLbl.SuspendLayout();
            this.panelDY.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numUpDownDY)).BeginInit();
            this.panelEY.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numUpDownEY)).BeginInit();
            this.panelSY.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numUpDownSY)).BeginInit();
            this.panelDatesLbl.SuspendLayout();
            this.panel6.SuspendLayout();
            this.panel5.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.lblTitle);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(368, 43);
            this.panel1.TabIndex = 0;
            // 
            // lblTitle
            // 
            this.lblTitle.AutoSize = true;
            this.lblTitle.Font = new System.Drawing.Font("Microsoft Sans Serif", 20F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblTitle.Location = new System.Drawing.Point(3, 9);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new System.Drawing.Size(170, 31);
            this.lblTitle.TabIndex = 0;
            this.lblTitle.Text = "Bulk Reports";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Dock = System.Windows.Forms.DockStyle.Top;
            this.label2.Font = new System.Drawing.Font("Arial", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label2.Location = new System.Drawing.Point(0, 0);
            this.label2.Name = "label2";
            this.label2.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.label2.Size = new System.Drawing.Size(268, 17);
            this.label2.TabIndex = 1;
            this.label2.Text = "Select the reports you want to run below";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // btnRun
            // 
            this.btnRun.Location = new System.Drawing.Point(87, 42);
            this.btnRun.Name = "btnRun";
            this.btnRun.Size = new System.Drawing.Size(172, 23);
            this.btnRun.TabIndex = 0;
            this.btnRun.Text = "Run Reports";
            this.btnRun.UseVisualStyleBackColor = true;
            this.btnRun.Click += new System.EventHandler(this.btnRun_Click);
            // 
            // panel3
            // 
            this.panel3.Controls.Add(this.tabControl1);
            this.panel3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel3.Location = new System.Drawing.Point(0, 43);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(368, 538);
            this.panel3.TabIndex = 2;
            // 
            // tabControl1
            // 
            this.tabControl1.Appearance = System.Windows.Forms.TabAppearance.FlatButtons;
            this.tabControl1.Controls.Add(this.tabPageReports);
            this.tabControl1.Controls.Add(this.tabPageParams);
            this.tabControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControl1.ItemSize = new System.Drawing.Size(0, 1);
            this.tabControl1.Location = new System.Drawing.Point(0, 0);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(368, 538);
            this.tabControl1.SizeMode = System.Windows.Forms.TabSizeMode.Fixed;
            this.tabControl1.TabIndex = 1;
            // 
            // tabPageReports
            // 
            this.tabPageReports.Controls.Add(this.treeViewReports);
            this.tabPageReports.Controls.Add(this.panel7);
            this.tabPageReports.Controls.Add(this.panel2);
            this.tabPageReports.Controls.Add(this.panel8);
            this.tabPageReports.Controls.Add(this.panel4);
            this.tabPageReports.Location = new System.Drawing.Point(4, 5);
            this.tabPageReports.Name = "tabPageReports";
            this.tabPageReports.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageReports.Size = new System.Drawing.Size(360, 529);
            this.tabPageReports.TabIndex = 0;
            this.tabPageReports.Text = "tabPage1";
            this.tabPageReports.UseVisualStyleBackColor = true;
            // 
            // treeViewReports
            // 
            this.treeViewReports.CheckBoxes = true;
            this.treeViewReports.Dock = System.Windows.Forms.DockStyle.Fill;
            this.treeViewReports.Location = new System.Drawing.Point(3, 61);
            this.treeViewReports.Name = "treeViewReports";
            this.treeViewReports.Size = new System.Drawing.Size(354, 389);
            this.treeViewReports.TabIndex = 3;
            this.treeViewReports.AfterCheck += new System.Windows.Forms.TreeViewEventHandler(this.treeViewReports_AfterCheck);
            // 
            // panel7
            // 
            this.panel7.Controls.Add(this.buttonCAFO);
            this.panel7.Controls.Add(this.button590);
            this.panel7.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel7.Location = new System.Drawing.Point(3, 26);
            this.panel7.Name = "panel7";
            this.panel7.Size = new System.Drawing.Size(354, 35);
            this.panel7.TabIndex = 4;
            // 
            // buttonCAFO
            // 
            this.buttonCAFO.Location = new System.Drawing.Point(172, 6);
            this.buttonCAFO.Name = "buttonCAFO";
            this.buttonCAFO.Size = new System.Drawing.Size(169, 23);
            this.buttonCAFO.TabIndex = 1;
            this.buttonCAFO.Text = "CAFO Compliance Defaults";
            this.buttonCAFO.UseVisualStyleBackColor = true;
            this.buttonCAFO.Click += new System.EventHandler(this.buttonCAFO_Click);
            // 
            // button590
            // 
            this.button590.Location = new System.Drawing.Point(5, 6);
            this.button590.Name = "button590";
            this.button590.Size = new System.Drawing.Size(161, 23);
            this.button590.TabIndex = 0;
            this.button590.Text = "590 Compliance Defaults";
            this.button590.UseVisualStyleBackColor = true;
            this.button590.Click += new System.EventHandler(this.button590_Click);
            // 
            // panel2
            // 
            this.panel2.BackColor = System.Drawing.SystemColors.Control;
            this.panel2.Controls.Add(this.label2);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel2.Location = new System.Drawing.Point(3, 3);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(354, 23);
            this.panel2.TabIndex = 2;
            // 
            // panel8
            // 
            this.panel8.Controls.Add(this.buttonClear);
            this.panel8.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel8.Location = new System.Drawing.Point(3, 450);
            this.panel8.Name = "panel8";
            this.panel8.Size = new System.Drawing.Size(354, 27);
            this.panel8.TabIndex = 2;
            // 
            // buttonClear
            // 
            this.buttonClear.Dock = System.Windows.Forms.DockStyle.Fill;
            this.buttonClear.Location = new System.Drawing.Point(0, 0);
            this.buttonClear.Name = "buttonClear";
            this.buttonClear.Size = new System.Drawing.Size(354, 27);
            this.buttonClear.TabIndex = 0;
            this.buttonClear.Text = "Clear Selection";
            this.buttonClear.UseVisualStyleBackColor = true;
            this.buttonClear.Click += new System.EventHandler(this.buttonClear_Click);
            // 
            // panel4
            // 
            this.panel4.BackColor = System.Drawing.SystemColors.Control;
            this.panel4.Controls.Add(this.btnNext);
            this.panel4.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel4.Location = new System.Drawing.Point(3, 477);
            this.panel4.Name = "panel4";
            this.panel4.Size = new System.Drawing.Size(354, 49);
            this.panel4.TabIndex = 1;
            // 
            // btnNext
            // 
            this.btnNext.Location = new System.Drawing.Point(87, 13);
            this.btnNext.Name = "btnNext";
            this.btnNext.Size = new System.Drawing.Size(172, 23);
            this.btnNext.TabIndex = 1;
            this.btnNext.Text = "Next";
            this.btnNext.UseVisualStyleBackColor = true;
            this.btnNext.Click += new System.EventHandler(this.buttonNext_Click);
            // 
            // tabPageParams
            // 
            this.tabPageParams.Controls.Add(this.panelParameters);
            this.tabPageParams.Controls.Add(this.panel6);
            this.tabPageParams.Controls.Add(this.panel5);
            this.tabPageParams.Location = new System.Drawing.Point(4, 5);
            this.tabPageParams.Name = "tabPageParams";
            this.tabPageParams.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageParams.Size = new System.Drawing.Size(360, 529);
            this.tabPageParams.TabIndex = 1;
            this.tabPageParams.Text = "tabPage2";
            this.tabPageParams.UseVisualStyleBackColor = true;
            // 
            // panelParameters
            // 
            this.panelParameters.AutoScroll = true;
            this.panelParameters.BackColor = System.Drawing.SystemColors.Window;
            this.panelParameters.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panelParameters.Controls.Add(this.panelPreparer);
            this.panelParameters.Controls.Add(this.panelCollection);
            this.panelParameters.Controls.Add(this.panelZip);
            this.panelParameters.Controls.Add(this.panelSaveLocation);
            this.panelParameters.Controls.Add(this.panelOtherLbl);
            this.panelParameters.Controls.Add(this.panelAnnualSoil);
            this.panelParameters.Controls.Add(this.panelSpreadingPlan);
            this.panelParameters.Controls.Add(this.panelSoilTestLog);
            this.panelParameters.Controls.Add(this.panelSoilTestSum);
            this.panelParameters.Controls.Add(this.panelCAFOSpreading);
            this.panelParameters.Controls.Add(this.panelFieldNotes590);
            this.panelParameters.Controls.Add(this.panelCompliance);
            this.panelParameters.Controls.Add(this.panelReportLbl);
            this.panelParameters.Controls.Add(this.panelDY);
            this.panelParameters.Controls.Add(this.panelEY);
            this.panelParameters.Controls.Add(this.panelSY);
            this.panelParameters.Controls.Add(this.panelDatesLbl);
            this.panelParameters.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelParameters.Location = new System.Drawing.Point(3, 26);
            this.panelParameters.Name = "panelParameters";
            this.panelParameters.Size = new System.Drawing.Size(354, 425);
            this.panelParameters.TabIndex = 7;
            // 
            // panelPreparer
            // 
            this.panelPreparer.BackColor = System.Drawing.SystemColors.Window;
            this.panelPreparer.Controls.Add(this.preparerComboBox1);
            this.panelPreparer.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelPreparer.Location = new System.Drawing.Point(0, 981);
            this.panelPreparer.Name = "panelPreparer";
            this.panelPreparer.Size = new System.Drawing.Size(335, 139);
            this.panelPreparer.TabIndex = 7;
            this.panelPreparer.Visible = false;
            // 
            // preparerComboBox1
            // 
            this.preparerComboBox1.Location = new System.Drawing.Point(47, 21);
            this.preparerComboBox1.Name = "preparerComboBox1";
            this.preparerComboBox1.Size = new System.Drawing.Size(235, 102);
            this.preparerComboBox1.TabIndex = 0;
            // 
            // panelCollection
            // 
            this.panelCollection.BackColor = System.Drawing.SystemColors.Window;
            this.panelCollection.Controls.Add(this.mySubFarmComboBox1);
            this.panelCollection.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelCollection.Location = new System.Drawing.Point(0, 869);
            this.panelCollection.Name = "panelCollection";
            this.panelCollection.Size = new System.Drawing.Size(335, 112);
            this.panelCollection.TabIndex = 6;
            this.panelCollection.Visible = false;
            // 
            // mySubFarmComboBox1
            // 
            this.mySubFarmComboBox1.Location = new System.Drawing.Point(47, 17);
            this.mySubFarmComboBox1.Name = "mySubFarmComboBox1";
            this.mySubFarmComboBox1.Size = new System.Drawing.Size(234, 92);
            this.mySubFarmComboBox1.TabIndex = 1;
            // 
            // panelZip
            // 
            this.panelZip.BackColor = System.Drawing.SystemColors.Window;
            this.panelZip.Controls.Add(this.checkBoxZip);
            this.panelZip.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelZip.Location = new System.Drawing.Point(0, 835);
            this.panelZip.Name = "panelZip";
            this.panelZip.Size = new System.Drawing.Size(335, 34);
            this.panelZip.TabIndex = 16;
            this.panelZip.Visible = false;
            // 
            // checkBoxZip
            // 
            this.checkBoxZip.AutoSize = true;
            this.checkBoxZip.Location = new System.Drawing.Point(47, 11);
            this.checkBoxZip.Name = "checkBoxZip";
            this.checkBoxZip.Size = new System.Drawing.Size(160, 17);
            this.checkBoxZip.TabIndex = 0;
            this.checkBoxZip.Text = "Create ZIPfile with all reports";
            this.checkBoxZip.UseVisualStyleBackColor = true;
            // 
            // panelSaveLocation
            // 
            this.panelSaveLocation.BackColor = System.Drawing.SystemColors.Window;
            this.panelSaveLocation.Controls.Add(this.buttonFileName);
            this.panelSaveLocation.Controls.Add(this.labelSaveLocation);
            this.panelSaveLocation.Controls.Add(this.textBoxSaveLoc);
            this.panelSaveLocation.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelSaveLocation.Location = new System.Drawing.Point(0, 773);
            this.panelSaveLocation.Name = "panelSaveLocation";
            this.panelSaveLocation.Size = new System.Drawing.Size(335, 62);
            this.panelSaveLocation.TabIndex = 18;
            this.panelSaveLocation.Visible = false;
            // 
            // buttonFileName
            // 
            this.buttonFileName.Image = ((System.Drawing.Image)(resources.GetObject("buttonFileName.Image")));
            this.buttonFileName.Location = new System.Drawing.Point(288, 20);
            this.buttonFileName.Name = "buttonFileName";
            this.buttonFileName.Size = new System.Drawing.Size(26, 26);
            this.buttonFileName.TabIndex = 4;
            this.buttonFileName.UseVisualStyleBackColor = true;
            this.buttonFileName.Click += new System.EventHandler(this.buttonFileName_Click);
            // 
            // labelSaveLocation
            // 
            this.labelSaveLocation.AutoSize = true;
            this.labelSaveLocation.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelSaveLocation.Location = new System.Drawing.Point(44, 5);
            this.labelSaveLocation.Name = "labelSaveLocation";
            this.labelSaveLocation.Size = new System.Drawing.Size(97, 16);
            this.labelSaveLocation.TabIndex = 3;
            this.labelSaveLocation.Text = "Save Location:";
            // 
            // textBoxSaveLoc
            // 
            this.textBoxSaveLoc.Enabled = false;
            this.textBoxSaveLoc.Location = new System.Drawing.Point(65, 24);
            this.textBoxSaveLoc.Name = "textBoxSaveLoc";
            this.textBoxSaveLoc.Size = new System.Drawing.Size(217, 20);
            this.textBoxSaveLoc.TabIndex = 1;
            // 
            // panelOtherLbl
            // 
            this.panelOtherLbl.BackColor = System.Drawing.Color.CadetBlue;
            this.panelOtherLbl.Controls.Add(this.label5);
            this.panelOtherLbl.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelOtherLbl.Location = new System.Drawing.Point(0, 739);
            this.panelOtherLbl.Name = "panelOtherLbl";
            this.panelOtherLbl.Size = new System.Drawing.Size(335, 34);
            this.panelOtherLbl.TabIndex = 10;
            this.panelOtherLbl.Visible = false;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.label5.Font = new System.Drawing.Font("Arial", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label5.Location = new System.Drawing.Point(0, 17);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(126, 17);
            this.label5.TabIndex = 0;
            this.label5.Text = "Other Parameters";
            // 
            // panelAnnualSoil
            // 
            this.panelAnnualSoil.BackColor = System.Drawing.SystemColors.Window;
            this.panelAnnualSoil.Controls.Add(this.checkBoxFieldNotesSL);
            this.panelAnnualSoil.Controls.Add(this.checkBoxSpringRes);
            this.panelAnnualSoil.Controls.Add(this.label10);
            this.panelAnnualSoil.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelAnnualSoil.Location = new System.Drawing.Point(0, 673);
            this.panelAnnualSoil.Name = "panelAnnualSoil";
            this.panelAnnualSoil.Size = new System.Drawing.Size(335, 66);
            this.panelAnnualSoil.TabIndex = 15;
            this.panelAnnualSoil.Visible = false;
            // 
            // checkBoxFieldNotesSL
            // 
            this.checkBoxFieldNotesSL.AutoSize = true;
            this.checkBoxFieldNotesSL.Location = new System.Drawing.Point(47, 23);
            this.checkBoxFieldNotesSL.Name = "checkBoxFieldNotesSL";
            this.checkBoxFieldNotesSL.Size = new System.Drawing.Size(112, 17);
            this.checkBoxFieldNotesSL.TabIndex = 2;
            this.checkBoxFieldNotesSL.Text = "Include field notes";
            this.checkBoxFieldNotesSL.UseVisualStyleBackColor = true;
            // 
            // checkBoxSpringRes
            // 
            this.checkBoxSpringRes.AutoSize = true;
            this.checkBoxSpringRes.Location = new System.Drawing.Point(47, 46);
            this.checkBoxSpringRes.Name = "checkBoxSpringRes";
            this.checkBoxSpringRes.Size = new System.Drawing.Size(197, 17);
            this.checkBoxSpringRes.TabIndex = 1;
            this.checkBoxSpringRes.Text = "Include spring surface residue cover";
            this.checkBoxSpringRes.UseVisualStyleBackColor = true;
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Font = new System.Drawing.Font("Arial", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label10.Location = new System.Drawing.Point(21, 3);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(116, 17);
            this.label10.TabIndex = 0;
            this.label10.Text = "Annual Soil Loss";
            // 
            // panelSpreadingPlan
            // 
            this.panelSpreadingPlan.BackColor = System.Drawing.SystemColors.Window;
            this.panelSpreadingPlan.Controls.Add(this.checkBoxCost);
            this.panelSpreadingPlan.Controls.Add(this.groupBox2);
            this.panelSpreadingPlan.Controls.Add(this.label9);
            this.panelSpreadingPlan.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelSpreadingPlan.Location = new System.Drawing.Point(0, 570);
            this.panelSpreadingPlan.Name = "panelSpreadingPlan";
            this.panelSpreadingPlan.Size = new System.Drawing.Size(335, 103);
            this.panelSpreadingPlan.TabIndex = 14;
            this.panelSpreadingPlan.Visible = false;
            // 
            // checkBoxCost
            // 
            this.checkBoxCost.AutoSize = true;
            this.checkBoxCost.Location = new System.Drawing.Point(47, 79);
            this.checkBoxCost.Name = "checkBoxCost";
            this.checkBoxCost.Size = new System.Drawing.Size(108, 17);
            this.checkBoxCost.TabIndex = 9;
            this.checkBoxCost.Text = "Include cost data";
            this.checkBoxCost.UseVisualStyleBackColor = true;
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.radioBtnSeparated);
            this.groupBox2.Controls.Add(this.radioBtnConsolidated);
            this.groupBox2.Location = new System.Drawing.Point(27, 23);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(217, 50);
            this.groupBox2.TabIndex = 8;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Manure and Fertilizer Apps";
            // 
            // radioBtnSeparated
            // 
            this.radioBtnSeparated.AutoSize = true;
            this.radioBtnSeparated.Location = new System.Drawing.Point(20, 19);
            this.radioBtnSeparated.Name = "radioBtnSeparated";
            this.radioBtnSeparated.Size = new System.Drawing.Size(74, 17);
            this.radioBtnSeparated.TabIndex = 9;
            this.radioBtnSeparated.Text = "Separated";
            this.radioBtnSeparated.UseVisualStyleBackColor = true;
            // 
            // radioBtnConsolidated
            // 
            this.radioBtnConsolidated.AutoSize = true;
            this.radioBtnConsolidated.Location = new System.Drawing.Point(115, 19);
            this.radioBtnConsolidated.Name = "radioBtnConsolidated";
            this.radioBtnConsolidated.Size = new System.Drawing.Size(86, 17);
            this.radioBtnConsolidated.TabIndex = 11;
            this.radioBtnConsolidated.Text = "Consolidated";
            this.radioBtnConsolidated.UseVisualStyleBackColor = true;
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Font = new System.Drawing.Font("Arial", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label9.Location = new System.Drawing.Point(21, 3);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(107, 17);
            this.label9.TabIndex = 0;
            this.label9.Text = "Spreading Plan";
            // 
            // panelSoilTestLog
            // 
            this.panelSoilTestLog.BackColor = System.Drawing.SystemColors.Window;
            this.panelSoilTestLog.Controls.Add(this.checkBoxOverdue);
            this.panelSoilTestLog.Controls.Add(this.checkBoxPrevSample);
            this.panelSoilTestLog.Controls.Add(this.label8);
            this.panelSoilTestLog.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelSoilTestLog.Location = new System.Drawing.Point(0, 503);
            this.panelSoilTestLog.Name = "panelSoilTestLog";
            this.panelSoilTestLog.Size = new System.Drawing.Size(335, 67);
            this.panelSoilTestLog.TabIndex = 13;
            this.panelSoilTestLog.Visible = false;
            // 
            // checkBoxOverdue
            // 
            this.checkBoxOverdue.AutoSize = true;
            this.checkBoxOverdue.Location = new System.Drawing.Point(47, 46);
            this.checkBoxOverdue.Name = "checkBoxOverdue";
            this.checkBoxOverdue.Size = new System.Drawing.Size(143, 17);
            this.checkBoxOverdue.TabIndex = 2;
            this.checkBoxOverdue.Text = "Report overdue soil tests";
            this.checkBoxOverdue.UseVisualStyleBackColor = true;
            // 
            // checkBoxPrevSample
            // 
            this.checkBoxPrevSample.AutoSize = true;
            this.checkBoxPrevSample.Location = new System.Drawing.Point(47, 23);
            this.checkBoxPrevSample.Name = "checkBoxPrevSample";
            this.checkBoxPrevSample.Size = new System.Drawing.Size(254, 17);
            this.checkBoxPrevSample.TabIndex = 1;
            this.checkBoxPrevSample.Text = "Include previous sample number and plow depth";
            this.checkBoxPrevSample.UseVisualStyleBackColor = true;
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Font = new System.Drawing.Font("Arial", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label8.Location = new System.Drawing.Point(21, 3);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(145, 17);
            this.label8.TabIndex = 0;
            this.label8.Text = "Soil Test Sample Log";
            // 
            // panelSoilTestSum
            // 
            this.panelSoilTestSum.BackColor = System.Drawing.SystemColors.Window;
            this.panelSoilTestSum.Controls.Add(this.checkBoxYearNeeded);
            this.panelSoilTestSum.Controls.Add(this.checkBoxSamples);
            this.panelSoilTestSum.Controls.Add(this.checkBoxRecent);
            this.panelSoilTestSum.Controls.Add(this.checkBoxShortVersion);
            this.panelSoilTestSum.Controls.Add(this.label7);
            this.panelSoilTestSum.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelSoilTestSum.Location = new System.Drawing.Point(0, 394);
            this.panelSoilTestSum.Name = "panelSoilTestSum";
            this.panelSoilTestSum.Size = new System.Drawing.Size(335, 109);
            this.panelSoilTestSum.TabIndex = 12;
            this.panelSoilTestSum.Visible = false;
            // 
            // checkBoxYearNeeded
            // 
            this.checkBoxYearNeeded.AutoSize = true;
            this.checkBoxYearNeeded.Checked = true;
            this.checkBoxYearNeeded.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxYearNeeded.Location = new System.Drawing.Point(47, 89);
            this.checkBoxYearNeeded.Name = "checkBoxYearNeeded";
            this.checkBoxYearNeeded.Size = new System.Drawing.Size(171, 17);
            this.checkBoxYearNeeded.TabIndex = 4;
            this.checkBoxYearNeeded.Text = "Include year soil test is needed";
            this.checkBoxYearNeeded.UseVisualStyleBackColor = true;
            // 
            // checkBoxSamples
            // 
            this.checkBoxSamples.AutoSize = true;
            this.checkBoxSamples.Location = new System.Drawing.Point(47, 69);
            this.checkBoxSamples.Name = "checkBoxSamples";
            this.checkBoxSamples.Size = new System.Drawing.Size(102, 17);
            this.checkBoxSamples.TabIndex = 3;
            this.checkBoxSamples.Text = "Include samples";
            this.checkBoxSamples.UseVisualStyleBackColor = true;
            // 
            // checkBoxRecent
            // 
            this.checkBoxRecent.AutoSize = true;
            this.checkBoxRecent.Location = new System.Drawing.Point(47, 46);
            this.checkBoxRecent.Name = "checkBoxRecent";
            this.checkBoxRecent.Size = new System.Drawing.Size(104, 17);
            this.checkBoxRecent.TabIndex = 2;
            this.checkBoxRecent.Text = "Most recent only";
            this.checkBoxRecent.UseVisualStyleBackColor = true;
            // 
            // checkBoxShortVersion
            // 
            this.checkBoxShortVersion.AutoSize = true;
            this.checkBoxShortVersion.Checked = true;
            this.checkBoxShortVersion.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxShortVersion.Location = new System.Drawing.Point(47, 23);
            this.checkBoxShortVersion.Name = "checkBoxShortVersion";
            this.checkBoxShortVersion.Size = new System.Drawing.Size(88, 17);
            this.checkBoxShortVersion.TabIndex = 1;
            this.checkBoxShortVersion.Text = "Short version";
            this.checkBoxShortVersion.UseVisualStyleBackColor = true;
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Font = new System.Drawing.Font("Arial", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label7.Location = new System.Drawing.Point(21, 3);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(131, 17);
            this.label7.TabIndex = 0;
            this.label7.Text = "Soil Test Summary";
            // 
            // panelCAFOSpreading
            // 
            this.panelCAFOSpreading.BackColor = System.Drawing.SystemColors.Window;
            this.panelCAFOSpreading.Controls.Add(this.comboBoxManure);
            this.panelCAFOSpreading.Controls.Add(this.labelLM);
            this.panelCAFOSpreading.Controls.Add(this.checkBoxDNRfields);
            this.panelCAFOSpreading.Controls.Add(this.label12);
            this.panelCAFOSpreading.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelCAFOSpreading.Location = new System.Drawing.Point(0, 319);
            this.panelCAFOSpreading.Name = "panelCAFOSpreading";
            this.panelCAFOSpreading.Size = new System.Drawing.Size(335, 75);
            this.panelCAFOSpreading.TabIndex = 17;
            this.panelCAFOSpreading.Visible = false;
            // 
            // comboBoxManure
            // 
            this.comboBoxManure.FormattingEnabled = true;
            this.comboBoxManure.Location = new System.Drawing.Point(191, 25);
            this.comboBoxManure.Name = "comboBoxManure";
            this.comboBoxManure.Size = new System.Drawing.Size(121, 21);
            this.comboBoxManure.TabIndex = 3;
            // 
            // labelLM
            // 
            this.labelLM.AutoSize = true;
            this.labelLM.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelLM.Location = new System.Drawing.Point(44, 26);
            this.labelLM.Name = "labelLM";
            this.labelLM.Size = new System.Drawing.Size(141, 16);
            this.labelLM.TabIndex = 2;
            this.labelLM.Text = "Liquid Manure Source:";
            // 
            // checkBoxDNRfields
            // 
            this.checkBoxDNRfields.AutoSize = true;
            this.checkBoxDNRfields.Location = new System.Drawing.Point(47, 52);
            this.checkBoxDNRfields.Name = "checkBoxDNRfields";
            this.checkBoxDNRfields.Size = new System.Drawing.Size(147, 17);
            this.checkBoxDNRfields.TabIndex = 1;
            this.checkBoxDNRfields.Text = "DNR approved fields only";
            this.checkBoxDNRfields.UseVisualStyleBackColor = true;
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Font = new System.Drawing.Font("Arial", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label12.Location = new System.Drawing.Point(21, 3);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(198, 17);
            this.label12.TabIndex = 0;
            this.label12.Text = "CAFO Emergency Spreading";
            // 
            // panelFieldNotes590
            // 
            this.panelFieldNotes590.BackColor = System.Drawing.SystemColors.Window;
            this.panelFieldNotes590.Controls.Add(this.label13);
            this.panelFieldNotes590.Controls.Add(this.checkBoxFieldNotes);
            this.panelFieldNotes590.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelFieldNotes590.Location = new System.Drawing.Point(0, 271);
            this.panelFieldNotes590.Name = "panelFieldNotes590";
            this.panelFieldNotes590.Size = new System.Drawing.Size(335, 48);
            this.panelFieldNotes590.TabIndex = 11;
            this.panelFieldNotes590.Visible = false;
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Font = new System.Drawing.Font("Arial", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label13.Location = new System.Drawing.Point(21, 3);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(215, 17);
            this.label13.TabIndex = 1;
            this.label13.Text = "Field Data and 590 Assessment";
            // 
            // checkBoxFieldNotes
            // 
            this.checkBoxFieldNotes.AutoSize = true;
            this.checkBoxFieldNotes.Location = new System.Drawing.Point(47, 23);
            this.checkBoxFieldNotes.Name = "checkBoxFieldNotes";
            this.checkBoxFieldNotes.Size = new System.Drawing.Size(112, 17);
            this.checkBoxFieldNotes.TabIndex = 0;
            this.checkBoxFieldNotes.Text = "Include field notes";
            this.checkBoxFieldNotes.UseVisualStyleBackColor = true;
            // 
            // panelCompliance
            // 
            this.panelCompliance.BackColor = System.Drawing.SystemColors.Window;
            this.panelCompliance.Controls.Add(this.groupBox1);
            this.panelCompliance.Controls.Add(this.label4);
            this.panelCompliance.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelCompliance.Location = new System.Drawing.Point(0, 190);
            this.panelCompliance.Name = "panelCompliance";
            this.panelCompliance.Size = new System.Drawing.Size(335, 81);
            this.panelCompliance.TabIndex = 8;
            this.panelCompliance.Visible = false;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.radioBtnBoth);
            this.groupBox1.Controls.Add(this.radioBtnPI);
            this.groupBox1.Controls.Add(this.radioBtnP);
            this.groupBox1.Location = new System.Drawing.Point(27, 23);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(232, 50);
            this.groupBox1.TabIndex = 8;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "590 Soil Test P or PI";
            // 
            // radioBtnBoth
            // 
            this.radioBtnBoth.AutoSize = true;
            this.radioBtnBoth.Checked = true;
            this.radioBtnBoth.Location = new System.Drawing.Point(170, 19);
            this.radioBtnBoth.Name = "radioBtnBoth";
            this.radioBtnBoth.Size = new System.Drawing.Size(47, 17);
            this.radioBtnBoth.TabIndex = 12;
            this.radioBtnBoth.TabStop = true;
            this.radioBtnBoth.Text = "Both";
            this.radioBtnBoth.UseVisualStyleBackColor = true;
            // 
            // radioBtnPI
            // 
            this.radioBtnPI.AutoSize = true;
            this.radioBtnPI.Location = new System.Drawing.Point(20, 19);
            this.radioBtnPI.Name = "radioBtnPI";
            this.radioBtnPI.Size = new System.Drawing.Size(35, 17);
            this.radioBtnPI.TabIndex = 9;
            this.radioBtnPI.Text = "PI";
            this.radioBtnPI.UseVisualStyleBackColor = true;
            // 
            // radioBtnP
            // 
            this.radioBtnP.AutoSize = true;
            this.radioBtnP.Location = new System.Drawing.Point(76, 19);
            this.radioBtnP.Name = "radioBtnP";
            this.radioBtnP.Size = new System.Drawing.Size(76, 17);
            this.radioBtnP.TabIndex = 11;
            this.radioBtnP.Text = "Soil Test P";
            this.radioBtnP.UseVisualStyleBackColor = true;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Font = new System.Drawing.Font("Arial", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label4.Location = new System.Drawing.Point(21, 3);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(132, 17);
            this.label4.TabIndex = 0;
            this.label4.Text = "Compliance Check";
            // 
            // panelReportLbl
            // 
            this.panelReportLbl.BackColor = System.Drawing.Color.CadetBlue;
            this.panelReportLbl.Controls.Add(this.label6);
            this.panelReportLbl.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelReportLbl.Location = new System.Drawing.Point(0, 156);
            this.panelReportLbl.Name = "panelReportLbl";
            this.panelReportLbl.Size = new System.Drawing.Size(335, 34);
            this.panelReportLbl.TabIndex = 9;
            this.panelReportLbl.Visible = false;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.label6.Font = new System.Drawing.Font("Arial", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label6.Location = new System.Drawing.Point(0, 17);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(190, 17);
            this.label6.TabIndex = 0;
            this.label6.Text = "Report-Specific Parameters";
            // 
            // panelDY
            // 
            this.panelDY.BackColor = System.Drawing.SystemColors.Window;
            this.panelDY.Controls.Add(this.label3);
            this.panelDY.Controls.Add(this.numUpDownDY);
            this.panelDY.Controls.Add(this.labelDT);
            this.panelDY.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelDY.Location = new System.Drawing.Point(0, 98);
            this.panelDY.Name = "panelDY";
            this.panelDY.Size = new System.Drawing.Size(335, 58);
            this.panelDY.TabIndex = 4;
            this.panelDY.Visible = false;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(35, 27);
            this.label3.MaximumSize = new System.Drawing.Size(270, 0);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(261, 26);
            this.label3.TabIndex = 2;
            this.label3.Text = "*all reports that require just one year or that drill into an additional year wil" +
    "l use this year";
            this.label3.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // numUpDownDY
            // 
            this.numUpDownDY.Location = new System.Drawing.Point(97, 6);
            this.numUpDownDY.Name = "numUpDownDY";
            this.numUpDownDY.Size = new System.Drawing.Size(78, 20);
            this.numUpDownDY.TabIndex = 1;
            this.numUpDownDY.ValueChanged += new System.EventHandler(this.DY_ValueChanged);
            // 
            // labelDT
            // 
            this.labelDT.AutoSize = true;
            this.labelDT.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelDT.Location = new System.Drawing.Point(21, 6);
            this.labelDT.Name = "labelDT";
            this.labelDT.Size = new System.Drawing.Size(75, 16);
            this.labelDT.TabIndex = 0;
            this.labelDT.Text = "Plan Year:*";
            // 
            // panelEY
            // 
            this.panelEY.BackColor = System.Drawing.SystemColors.Window;
            this.panelEY.Controls.Add(this.numUpDownEY);
            this.panelEY.Controls.Add(this.labelEY);
            this.panelEY.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelEY.Location = new System.Drawing.Point(0, 66);
            this.panelEY.Name = "panelEY";
            this.panelEY.Size = new System.Drawing.Size(335, 32);
            this.panelEY.TabIndex = 3;
            this.panelEY.Visible = false;
            // 
            // numUpDownEY
            // 
            this.numUpDownEY.Location = new System.Drawing.Point(97, 6);
            this.numUpDownEY.Name = "numUpDownEY";
            this.numUpDownEY.Size = new System.Drawing.Size(78, 20);
            this.numUpDownEY.TabIndex = 1;
            this.numUpDownEY.ValueChanged += new System.EventHandler(this.EY_ValueChanged);
            // 
            // labelEY
            // 
            this.labelEY.AutoSize = true;
            this.labelEY.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelEY.Location = new System.Drawing.Point(21, 6);
            this.labelEY.Name = "labelEY";
            this.labelEY.Size = new System.Drawing.Size(67, 16);
            this.labelEY.TabIndex = 0;
            this.labelEY.Text = "End Year:";
            // 
            // panelSY
            // 
            this.panelSY.BackColor = System.Drawing.SystemColors.Window;
            this.panelSY.Controls.Add(this.numUpDownSY);
            this.panelSY.Controls.Add(this.labelSY);
            this.panelSY.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelSY.Location = new System.Drawing.Point(0, 34);
            this.panelSY.Name = "panelSY";
            this.panelSY.Size = new System.Drawing.Size(335, 32);
            this.panelSY.TabIndex = 2;
            this.panelSY.Visible = false;
            // 
            // numUpDownSY
            // 
            this.numUpDownSY.Location = new System.Drawing.Point(97, 6);
            this.numUpDownSY.Name = "numUpDownSY";
            this.numUpDownSY.Size = new System.Drawing.Size(78, 20);
            this.numUpDownSY.TabIndex = 1;
            this.numUpDownSY.ValueChanged += new System.EventHandler(this.SY_ValueChanged);
            // 
            // labelSY
            // 
            this.labelSY.AutoSize = true;
            this.labelSY.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelSY.Location = new System.Drawing.Point(21, 6);
            this.labelSY.Name = "labelSY";
            this.labelSY.Size = new System.Drawing.Size(70, 16);
            this.labelSY.TabIndex = 0;
            this.labelSY.Text = "Start Year:";
            // 
            // panelDatesLbl
            // 
            this.panelDatesLbl.BackColor = System.Drawing.Color.CadetBlue;
            this.panelDatesLbl.Controls.Add(this.label1);
            this.panelDatesLbl.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelDatesLbl.Location = new System.Drawing.Point(0, 0);
            this.panelDatesLbl.Name = "panelDatesLbl";
            this.panelDatesLbl.Size = new System.Drawing.Size(335, 34);
            this.panelDatesLbl.TabIndex = 1;
            this.panelDatesLbl.Visible = false;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.label1.Font = new System.Drawing.Font("Arial", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new System.Drawing.Point(0, 17);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(131, 17);
            this.label1.TabIndex = 0;
            this.label1.Text = "Choose your dates";
            // 
            // panel6
            // 
            this.panel6.Controls.Add(this.label11);
            this.panel6.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel6.Location = new System.Drawing.Point(3, 3);
            this.panel6.Name = "panel6";
            this.panel6.Size = new System.Drawing.Size(354, 23);
            this.panel6.TabIndex = 1;
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Dock = System.Windows.Forms.DockStyle.Top;
            this.label11.Font = new System.Drawing.Font("Arial", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label11.Location = new System.Drawing.Point(0, 0);
            this.label11.Name = "label11";
            this.label11.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.label11.Size = new System.Drawing.Size(255, 17);
            this.label11.TabIndex = 2;
            this.label11.Text = "Enter values for the parameters below";
            this.label11.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // panel5
            // 
            this.panel5.BackColor = System.Drawing.SystemColors.Control;
            this.panel5.Controls.Add(this.btnBack);
            this.panel5.Controls.Add(this.btnRun);
            this.panel5.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel5.Location = new System.Drawing.Point(3, 451);
            this.panel5.Name = "panel5";
            this.panel5.Size = new System.Drawing.Size(354, 75);
            this.panel5.TabIndex = 0;
            // 
            // btnBack
            // 
            this.btnBack.Location = new System.Drawing.Point(87, 13);
            this.btnBack.Name = "btnBack";
            this.btnBack.Size = new System.Drawing.Size(172, 23);
            this.btnBack.TabIndex = 1;
            this.btnBack.Text = "Back";
            this.btnBack.UseVisualStyleBackColor = true;
            this.btnBack.Click += new System.EventHandler(this.btnBack_Click);
            // 
            // BulkReportsForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(368, 581);
            this.Controls.Add(this.panel3);
            this.Controls.Add(this.panel1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "BulkReportsForm";
            this.Text = "Bulk Reports";
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.panel3.ResumeLayout(false);
            this.tabControl1.ResumeLayout(false);
            this.tabPageReports.ResumeLayout(false);
            this.panel7.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.panel8.ResumeLayout(false);
            this.panel4.ResumeLayout(false);
            this.tabPageParams.ResumeLayout(false);
            this.panelParameters.ResumeLayout(false);
            this.panelPreparer.ResumeLayout(false);
            this.panelCollection.ResumeLayout(false);
            this.panelZip.ResumeLayout(false);
            this.panelZip.PerformLayout();
            this.panelSaveLocation.ResumeLayout(false);
            this.panelSaveLocation.PerformLayout();
            this.panelOtherLbl.ResumeLayout(false);
            this.panelOtherLbl.PerformLayout();
            this.panelAnnualSoil.ResumeLayout(false);
            this.panelAnnualSoil.PerformLayout();
            this.panelSpreadingPlan.ResumeLayout(false);
            this.panelSpreadingPlan.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.panelSoilTestLog.ResumeLayout(false);
            this.panelSoilTestLog.PerformLayout();
            this.panelSoilTestSum.ResumeLayout(false);
            this.panelSoilTestSum.PerformLayout();
            this.panelCAFOSpreading.ResumeLayout(false);
            this.panelCAFOSpreading.PerformLayout();
            this.panelFieldNotes590.ResumeLayout(false);
            this.panelFieldNotes590.PerformLayout();
            this.panelCompliance.ResumeLayout(false);
            this.panelCompliance.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.panelReportLbl.ResumeLayout(false);
            this.panelReportLbl.PerformLayout();
            this.panelDY.ResumeLayout(false);
            this.panelDY.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numUpDownDY)).EndInit();
            this.panelEY.ResumeLayout(false);
            this.panelEY.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numUpDownEY)).EndInit();
            this.panelSY.ResumeLayout(false);
            this.panelSY.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numUpDownSY)).EndInit();
            this.panelDatesLbl.ResumeLayout(false);
            this.panelDatesLbl.PerformLayout();
            this.panel6.ResumeLayout(false);
            this.panel6.PerformLayout();
            this.panel5.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.Button btnRun;
        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage tabPageReports;
        private System.Windows.Forms.Panel panel4;
        private System.Windows.Forms.Button btnNext;
        private System.Windows.Forms.TabPage tabPageParams;
        private System.Windows.Forms.Panel panel5;
        private System.Windows.Forms.Label lblTitle;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Button btnBack;
        private SnapPlus.UI.ControlLibrary.TreeViewDB treeViewReports;
        private System.Windows.Forms.Panel panelDY;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.NumericUpDown numUpDownDY;
        private System.Windows.Forms.Label labelDT;
        private System.Windows.Forms.Panel panelEY;
        private System.Windows.Forms.NumericUpDown numUpDownEY;
        private System.Windows.Forms.Label labelEY;
        private System.Windows.Forms.Panel panelSY;
        private System.Windows.Forms.NumericUpDown numUpDownSY;
        private System.Windows.Forms.Label labelSY;
        private System.Windows.Forms.Panel panelDatesLbl;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Panel panelParameters;
        private System.Windows.Forms.Panel panelPreparer;
        private PreparerComboBox preparerComboBox1;
        private System.Windows.Forms.Panel panelCollection;
        private mySubFarmComboBox mySubFarmComboBox1;
        private System.Windows.Forms.Panel panelCompliance;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.GroupBox groupBox1;
        public System.Windows.Forms.RadioButton radioBtnBoth;
        public System.Windows.Forms.RadioButton radioBtnPI;
        public System.Windows.Forms.RadioButton radioBtnP;
        private System.Windows.Forms.Panel panelReportLbl;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Panel panelFieldNotes590;
        private System.Windows.Forms.CheckBox checkBoxFieldNotes;
        private System.Windows.Forms.Panel panelOtherLbl;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Panel panelSoilTestSum;
        private System.Windows.Forms.CheckBox checkBoxShortVersion;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.CheckBox checkBoxYearNeeded;
        private System.Windows.Forms.CheckBox checkBoxSamples;
        private System.Windows.Forms.CheckBox checkBoxRecent;
        private System.Windows.Forms.Panel panelSoilTestLog;
        private System.Windows.Forms.CheckBox checkBoxOverdue;
        private System.Windows.Forms.CheckBox checkBoxPrevSample;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Panel panelSpreadingPlan;
        private System.Windows.Forms.GroupBox groupBox2;
        public System.Windows.Forms.RadioButton radioBtnSeparated;
        public System.Windows.Forms.RadioButton radioBtnConsolidated;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.CheckBox checkBoxCost;
        private System.Windows.Forms.Panel panelAnnualSoil;
        private System.Windows.Forms.CheckBox checkBoxSpringRes;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.Panel panelZip;
        private System.Windows.Forms.CheckBox checkBoxZip;
        private System.Windows.Forms.Panel panel6;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.Panel panelCAFOSpreading;
        private System.Windows.Forms.CheckBox checkBoxDNRfields;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.Panel panel7;
        private System.Windows.Forms.Button buttonCAFO;
        private System.Windows.Forms.Button button590;
        private System.Windows.Forms.CheckBox checkBoxFieldNotesSL;
        private System.Windows.Forms.Panel panel8;
        private System.Windows.Forms.Button buttonClear;
        private System.Windows.Forms.Label labelLM;
        private System.Windows.Forms.ComboBox comboBoxManure;
        private System.Windows.Forms.Panel panelSaveLocation;
        private System.Windows.Forms.TextBox textBoxSaveLoc;
        private System.Windows.Forms.Label labelSaveLocation;
        private System.Windows.Forms.Button buttonFileName;
    }
}

namespace SnapPlusV2.CropRotations
{
    partial class ChangeStep3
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

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.panelButtons = new System.Windows.Forms.Panel();
            this.comboBoxCropPrior2 = new System.Windows.Forms.ComboBox();
            this.comboBoxCropPrior1 = new System.Windows.Forms.ComboBox();
            this.comboBoxCropIs = new System.Windows.Forms.ComboBox();
            this.labelPriorCrop2 = new System.Windows.Forms.Label();
            this.labelPriorCrop = new System.Windows.Forms.Label();
            this.labelCropIs = new System.Windows.Forms.Label();
            this.panelCaption = new System.Windows.Forms.Panel();
            this.labelCaption = new System.Windows.Forms.Label();
            this.labelCaptionStep = new System.Windows.Forms.Label();
            this.panelCheckSeq = new System.Windows.Forms.Panel();
            this.buttonCheckForSequence = new System.Windows.Forms.Button();
            this.labelSelectedYears = new System.Windows.Forms.Label();
            this.panelChanges = new System.Windows.Forms.Panel();
            this.labelResetTillage = new System.Windows.Forms.Label();
            this.labelResetYield = new System.Windows.Forms.Label();
            this.panelLegumeData = new System.Windows.Forms.Panel();
            this.comboBoxStandHeight = new System.Windows.Forms.ComboBox();
            this.labelStandHeight = new System.Windows.Forms.Label();
            this.comboBoxStandDensity = new System.Windows.Forms.ComboBox();
            this.labelStandDensity = new System.Windows.Forms.Label();
            this.labelOnly = new System.Windows.Forms.Label();
            this.labelLegumeCredit = new System.Windows.Forms.Label();
            this.textBoxSeasonNotes = new System.Windows.Forms.TextBox();
            this.comboBoxSoilTestDate = new System.Windows.Forms.ComboBox();
            this.labelSoilTestDate = new System.Windows.Forms.Label();
            this.comboBoxTillage = new System.Windows.Forms.ComboBox();
            this.labelTillage = new System.Windows.Forms.Label();
            this.comboBoxYieldGoal = new System.Windows.Forms.ComboBox();
            this.labelYieldGoal = new System.Windows.Forms.Label();
            this.comboBoxSeasonNotes = new System.Windows.Forms.ComboBox();
            this.comboBoxIrrigation = new System.Windows.Forms.ComboBox();
            this.comboBoxCropTo = new System.Windows.Forms.ComboBox();
            this.labelSeasonNotes = new System.Windows.Forms.Label();
            this.labelIrrigation = new System.Windows.Forms.Label();
            this.labelCropTo = new System.Windows.Forms.Label();
            this.labelChangeTo = new System.Windows.Forms.Label();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.panelButtons.SuspendLayout();
            this.panelCaption.SuspendLayout();
            this.panelCheckSeq.SuspendLayout();
            this.panelChanges.SuspendLayout();
            this.panelLegumeData.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelButtons
            // 
            this.panelButtons.Controls.Add(this.comboBoxCropPrior2);
            this.panelButtons.Controls.Add(this.comboBoxCropPrior1);
            this.panelButtons.Controls.Add(this.comboBoxCropIs);
            this.panelButtons.Controls.Add(this.labelPriorCrop2);
            this.panelButtons.Controls.Add(this.labelPriorCrop);
            this.panelButtons.Controls.Add(this.labelCropIs);
            this.panelButtons.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelButtons.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.panelButtons.Location = new System.Drawing.Point(0, 52);
            this.panelButtons.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.panelButtons.Name = "panelButtons";
            this.panelButtons.Size = new System.Drawing.Size(650, 60);
            this.panelButtons.TabIndex = 10;
            // 
            // comboBoxCropPrior2
            // 
            this.comboBoxCropPrior2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxCropPrior2.FormattingEnabled = true;
            this.comboBoxCropPrior2.IntegralHeight = false;
            this.comboBoxCropPrior2.Location = new System.Drawing.Point(442, 25);
            this.comboBoxCropPrior2.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.comboBoxCropPrior2.MaxDropDownItems = 10;
            this.comboBoxCropPrior2.Name = "comboBoxCropPrior2";
            this.comboBoxCropPrior2.Size = new System.Drawing.Size(174, 24);
            this.comboBoxCropPrior2.TabIndex = 5;
            this.comboBoxCropPrior2.SelectionChangeCommitted += new System.EventHandler(this.comboBoxPriorCropIs_SelectionChangeCommitted);
            // 
            // comboBoxCropPrior1
            // 
            this.comboBoxCropPrior1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxCropPrior1.FormattingEnabled = true;
            this.comboBoxCropPrior1.IntegralHeight = false;
            this.comboBoxCropPrior1.Location = new System.Drawing.Point(230, 25);
            this.comboBoxCropPrior1.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.comboBoxCropPrior1.MaxDropDownItems = 10;
            this.comboBoxCropPrior1.Name = "comboBoxCropPrior1";
            this.comboBoxCropPrior1.Size = new System.Drawing.Size(174, 24);
            this.comboBoxCropPrior1.TabIndex = 4;
            this.comboBoxCropPrior1.SelectionChangeCommitted += new System.EventHandler(this.comboBoxPriorCropIs_SelectionChangeCommitted);
            // 
            // comboBoxCropIs
            // 
            this.comboBoxCropIs.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxCropIs.FormattingEnabled = true;
            this.comboBoxCropIs.IntegralHeight = false;
            this.comboBoxCropIs.Location = new System.Drawing.Point(17, 25);
            this.comboBoxCropIs.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.comboBoxCropIs.MaxDropDownItems = 10;
            this.comboBoxCropIs.Name = "comboBoxCropIs";
            this.comboBoxCropIs.Size = new System.Drawing.Size(174, 24);
            this.comboBoxCropIs.TabIndex = 3;
            this.comboBoxCropIs.SelectionChangeCommitted += new System.EventHandler(this.comboBoxCropTo_SelectionChangeCommitted);
            // 
            // labelPriorCrop2
            // 
            this.labelPriorCrop2.AutoSize = true;
            this.labelPriorCrop2.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelPriorCrop2.Location = new System.Drawing.Point(439, 2);
            this.labelPriorCrop2.Name = "labelPriorCrop2";
            this.labelPriorCrop2.Size = new System.Drawing.Size(154, 16);
            this.labelPriorCrop2.TabIndex = 2;
            this.labelPriorCrop2.Text = "and two year prior crop is";
            // 
            // labelPriorCrop
            // 
            this.labelPriorCrop.AutoSize = true;
            this.labelPriorCrop.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelPriorCrop.Location = new System.Drawing.Point(228, 2);
            this.labelPriorCrop.Name = "labelPriorCrop";
            this.labelPriorCrop.Size = new System.Drawing.Size(101, 16);
            this.labelPriorCrop.TabIndex = 1;
            this.labelPriorCrop.Text = "and prior crop is";
            // 
            // labelCropIs
            // 
            this.labelCropIs.AutoSize = true;
            this.labelCropIs.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelCropIs.Location = new System.Drawing.Point(14, 2);
            this.labelCropIs.Name = "labelCropIs";
            this.labelCropIs.Size = new System.Drawing.Size(49, 16);
            this.labelCropIs.TabIndex = 0;
            this.labelCropIs.Text = "Crop is";
            // 
            // panelCaption
            // 
            this.panelCaption.Controls.Add(this.labelCaption);
            this.panelCaption.Controls.Add(this.labelCaptionStep);
            this.panelCaption.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelCaption.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.panelCaption.Location = new System.Drawing.Point(0, 0);
            this.panelCaption.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.panelCaption.Name = "panelCaption";
            this.panelCaption.Size = new System.Drawing.Size(650, 52);
            this.panelCaption.TabIndex = 9;
            // 
            // labelCaption
            // 
            this.labelCaption.AutoSize = true;
            this.labelCaption.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelCaption.Location = new System.Drawing.Point(105, 16);
            this.labelCaption.Name = "labelCaption";
            this.labelCaption.Size = new System.Drawing.Size(225, 18);
            this.labelCaption.TabIndex = 3;
            this.labelCaption.Text = "Change cropping data where ...";
            // 
            // labelCaptionStep
            // 
            this.labelCaptionStep.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelCaptionStep.Location = new System.Drawing.Point(2, 2);
            this.labelCaptionStep.Name = "labelCaptionStep";
            this.labelCaptionStep.Size = new System.Drawing.Size(93, 47);
            this.labelCaptionStep.TabIndex = 2;
            this.labelCaptionStep.Text = "Step 3";
            this.labelCaptionStep.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // panelCheckSeq
            // 
            this.panelCheckSeq.Controls.Add(this.buttonCheckForSequence);
            this.panelCheckSeq.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelCheckSeq.Location = new System.Drawing.Point(0, 112);
            this.panelCheckSeq.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.panelCheckSeq.Name = "panelCheckSeq";
            this.panelCheckSeq.Size = new System.Drawing.Size(650, 37);
            this.panelCheckSeq.TabIndex = 13;
            // 
            // buttonCheckForSequence
            // 
            this.buttonCheckForSequence.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonCheckForSequence.Location = new System.Drawing.Point(17, 6);
            this.buttonCheckForSequence.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.buttonCheckForSequence.Name = "buttonCheckForSequence";
            this.buttonCheckForSequence.Size = new System.Drawing.Size(599, 25);
            this.buttonCheckForSequence.TabIndex = 12;
            this.buttonCheckForSequence.Text = "-- Check for this crop sequence in the fields and years selected --";
            this.buttonCheckForSequence.UseVisualStyleBackColor = true;
            this.buttonCheckForSequence.Click += new System.EventHandler(this.buttonCheckForSequence_Click);
            // 
            // labelSelectedYears
            // 
            this.labelSelectedYears.Dock = System.Windows.Forms.DockStyle.Top;
            this.labelSelectedYears.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelSelectedYears.Location = new System.Drawing.Point(0, 149);
            this.labelSelectedYears.Name = "labelSelectedYears";
            this.labelSelectedYears.Size = new System.Drawing.Size(650, 37);
            this.labelSelectedYears.TabIndex = 14;
            this.labelSelectedYears.Text = "The selected years are";
            this.labelSelectedYears.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // panelChanges
            // 
            this.panelChanges.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panelChanges.Controls.Add(this.labelResetTillage);
            this.panelChanges.Controls.Add(this.labelResetYield);
            this.panelChanges.Controls.Add(this.panelLegumeData);
            this.panelChanges.Controls.Add(this.textBoxSeasonNotes);
            this.panelChanges.Controls.Add(this.comboBoxSoilTestDate);
            this.panelChanges.Controls.Add(this.labelSoilTestDate);
            this.panelChanges.Controls.Add(this.comboBoxTillage);
            this.panelChanges.Controls.Add(this.labelTillage);
            this.panelChanges.Controls.Add(this.comboBoxYieldGoal);
            this.panelChanges.Controls.Add(this.labelYieldGoal);
            this.panelChanges.Controls.Add(this.comboBoxSeasonNotes);
            this.panelChanges.Controls.Add(this.comboBoxIrrigation);
            this.panelChanges.Controls.Add(this.comboBoxCropTo);
            this.panelChanges.Controls.Add(this.labelSeasonNotes);
            this.panelChanges.Controls.Add(this.labelIrrigation);
            this.panelChanges.Controls.Add(this.labelCropTo);
            this.panelChanges.Controls.Add(this.labelChangeTo);
            this.panelChanges.Location = new System.Drawing.Point(6, 188);
            this.panelChanges.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.panelChanges.Name = "panelChanges";
            this.panelChanges.Size = new System.Drawing.Size(610, 373);
            this.panelChanges.TabIndex = 15;
            // 
            // labelResetTillage
            // 
            this.labelResetTillage.AutoSize = true;
            this.labelResetTillage.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelResetTillage.ForeColor = System.Drawing.Color.Red;
            this.labelResetTillage.Location = new System.Drawing.Point(104, 202);
            this.labelResetTillage.Name = "labelResetTillage";
            this.labelResetTillage.Size = new System.Drawing.Size(82, 16);
            this.labelResetTillage.TabIndex = 21;
            this.labelResetTillage.Text = "Must select.";
            this.toolTip1.SetToolTip(this.labelResetTillage, "You must select a tillage for the new crop.");
            this.labelResetTillage.Visible = false;
            // 
            // labelResetYield
            // 
            this.labelResetYield.AutoSize = true;
            this.labelResetYield.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelResetYield.ForeColor = System.Drawing.Color.Red;
            this.labelResetYield.Location = new System.Drawing.Point(104, 123);
            this.labelResetYield.Name = "labelResetYield";
            this.labelResetYield.Size = new System.Drawing.Size(82, 16);
            this.labelResetYield.TabIndex = 20;
            this.labelResetYield.Text = "Must select.";
            this.toolTip1.SetToolTip(this.labelResetYield, "You must select a yield goal for the new crop.");
            this.labelResetYield.Visible = false;
            // 
            // panelLegumeData
            // 
            this.panelLegumeData.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.panelLegumeData.Controls.Add(this.comboBoxStandHeight);
            this.panelLegumeData.Controls.Add(this.labelStandHeight);
            this.panelLegumeData.Controls.Add(this.comboBoxStandDensity);
            this.panelLegumeData.Controls.Add(this.labelStandDensity);
            this.panelLegumeData.Controls.Add(this.labelOnly);
            this.panelLegumeData.Controls.Add(this.labelLegumeCredit);
            this.panelLegumeData.Location = new System.Drawing.Point(197, 108);
            this.panelLegumeData.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.panelLegumeData.Name = "panelLegumeData";
            this.panelLegumeData.Size = new System.Drawing.Size(174, 240);
            this.panelLegumeData.TabIndex = 19;
            // 
            // comboBoxStandHeight
            // 
            this.comboBoxStandHeight.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxStandHeight.DropDownWidth = 180;
            this.comboBoxStandHeight.FormattingEnabled = true;
            this.comboBoxStandHeight.Items.AddRange(new object[] {
            "No change"});
            this.comboBoxStandHeight.Location = new System.Drawing.Point(10, 191);
            this.comboBoxStandHeight.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.comboBoxStandHeight.MaxDropDownItems = 10;
            this.comboBoxStandHeight.Name = "comboBoxStandHeight";
            this.comboBoxStandHeight.Size = new System.Drawing.Size(151, 24);
            this.comboBoxStandHeight.TabIndex = 19;
            // 
            // labelStandHeight
            // 
            this.labelStandHeight.AutoSize = true;
            this.labelStandHeight.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelStandHeight.Location = new System.Drawing.Point(7, 169);
            this.labelStandHeight.Name = "labelStandHeight";
            this.labelStandHeight.Size = new System.Drawing.Size(81, 16);
            this.labelStandHeight.TabIndex = 18;
            this.labelStandHeight.Text = "Stand height";
            // 
            // comboBoxStandDensity
            // 
            this.comboBoxStandDensity.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxStandDensity.DropDownWidth = 250;
            this.comboBoxStandDensity.FormattingEnabled = true;
            this.comboBoxStandDensity.Items.AddRange(new object[] {
            "No change"});
            this.comboBoxStandDensity.Location = new System.Drawing.Point(10, 114);
            this.comboBoxStandDensity.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.comboBoxStandDensity.MaxDropDownItems = 10;
            this.comboBoxStandDensity.Name = "comboBoxStandDensity";
            this.comboBoxStandDensity.Size = new System.Drawing.Size(151, 24);
            this.comboBoxStandDensity.TabIndex = 17;
            // 
            // labelStandDensity
            // 
            this.labelStandDensity.AutoSize = true;
            this.labelStandDensity.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelStandDensity.Location = new System.Drawing.Point(7, 92);
            this.labelStandDensity.Name = "labelStandDensity";
            this.labelStandDensity.Size = new System.Drawing.Size(88, 16);
            this.labelStandDensity.TabIndex = 16;
            this.labelStandDensity.Text = "Stand density";
            // 
            // labelOnly
            // 
            this.labelOnly.Dock = System.Windows.Forms.DockStyle.Top;
            this.labelOnly.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelOnly.Location = new System.Drawing.Point(0, 39);
            this.labelOnly.Name = "labelOnly";
            this.labelOnly.Size = new System.Drawing.Size(170, 39);
            this.labelOnly.TabIndex = 6;
            this.labelOnly.Text = "( Only available with a prior legume crop )";
            this.labelOnly.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // labelLegumeCredit
            // 
            this.labelLegumeCredit.Dock = System.Windows.Forms.DockStyle.Top;
            this.labelLegumeCredit.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelLegumeCredit.Location = new System.Drawing.Point(0, 0);
            this.labelLegumeCredit.Name = "labelLegumeCredit";
            this.labelLegumeCredit.Size = new System.Drawing.Size(170, 39);
            this.labelLegumeCredit.TabIndex = 5;
            this.labelLegumeCredit.Text = "Legume Credit Data";
            this.labelLegumeCredit.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // textBoxSeasonNotes
            // 
            this.textBoxSeasonNotes.Location = new System.Drawing.Point(384, 108);
            this.textBoxSeasonNotes.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.textBoxSeasonNotes.Multiline = true;
            this.textBoxSeasonNotes.Name = "textBoxSeasonNotes";
            this.textBoxSeasonNotes.Size = new System.Drawing.Size(168, 240);
            this.textBoxSeasonNotes.TabIndex = 18;
            // 
            // comboBoxSoilTestDate
            // 
            this.comboBoxSoilTestDate.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxSoilTestDate.FormattingEnabled = true;
            this.comboBoxSoilTestDate.Items.AddRange(new object[] {
            "No change",
            "Most recent in year range",
            "Most recent available"});
            this.comboBoxSoilTestDate.Location = new System.Drawing.Point(10, 301);
            this.comboBoxSoilTestDate.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.comboBoxSoilTestDate.MaxDropDownItems = 10;
            this.comboBoxSoilTestDate.Name = "comboBoxSoilTestDate";
            this.comboBoxSoilTestDate.Size = new System.Drawing.Size(174, 24);
            this.comboBoxSoilTestDate.TabIndex = 17;
            // 
            // labelSoilTestDate
            // 
            this.labelSoilTestDate.AutoSize = true;
            this.labelSoilTestDate.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelSoilTestDate.Location = new System.Drawing.Point(7, 279);
            this.labelSoilTestDate.Name = "labelSoilTestDate";
            this.labelSoilTestDate.Size = new System.Drawing.Size(85, 16);
            this.labelSoilTestDate.TabIndex = 16;
            this.labelSoilTestDate.Text = "Soil test date";
            // 
            // comboBoxTillage
            // 
            this.comboBoxTillage.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxTillage.FormattingEnabled = true;
            this.comboBoxTillage.Items.AddRange(new object[] {
            "No change"});
            this.comboBoxTillage.Location = new System.Drawing.Point(10, 224);
            this.comboBoxTillage.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.comboBoxTillage.MaxDropDownItems = 10;
            this.comboBoxTillage.Name = "comboBoxTillage";
            this.comboBoxTillage.Size = new System.Drawing.Size(174, 24);
            this.comboBoxTillage.TabIndex = 15;
            // 
            // labelTillage
            // 
            this.labelTillage.AutoSize = true;
            this.labelTillage.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelTillage.Location = new System.Drawing.Point(7, 202);
            this.labelTillage.Name = "labelTillage";
            this.labelTillage.Size = new System.Drawing.Size(45, 16);
            this.labelTillage.TabIndex = 14;
            this.labelTillage.Text = "Tillage";
            // 
            // comboBoxYieldGoal
            // 
            this.comboBoxYieldGoal.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxYieldGoal.FormattingEnabled = true;
            this.comboBoxYieldGoal.Items.AddRange(new object[] {
            "No change"});
            this.comboBoxYieldGoal.Location = new System.Drawing.Point(10, 145);
            this.comboBoxYieldGoal.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.comboBoxYieldGoal.MaxDropDownItems = 10;
            this.comboBoxYieldGoal.Name = "comboBoxYieldGoal";
            this.comboBoxYieldGoal.Size = new System.Drawing.Size(174, 24);
            this.comboBoxYieldGoal.TabIndex = 13;
            this.comboBoxYieldGoal.DropDown += new System.EventHandler(this.comboBoxYieldGoal_DropDown);
            // 
            // labelYieldGoal
            // 
            this.labelYieldGoal.AutoSize = true;
            this.labelYieldGoal.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelYieldGoal.Location = new System.Drawing.Point(7, 123);
            this.labelYieldGoal.Name = "labelYieldGoal";
            this.labelYieldGoal.Size = new System.Drawing.Size(65, 16);
            this.labelYieldGoal.TabIndex = 12;
            this.labelYieldGoal.Text = "Yield goal";
            // 
            // comboBoxSeasonNotes
            // 
            this.comboBoxSeasonNotes.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxSeasonNotes.FormattingEnabled = true;
            this.comboBoxSeasonNotes.IntegralHeight = false;
            this.comboBoxSeasonNotes.Items.AddRange(new object[] {
            "No change",
            "Replace existing",
            "Add to existing"});
            this.comboBoxSeasonNotes.Location = new System.Drawing.Point(384, 65);
            this.comboBoxSeasonNotes.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.comboBoxSeasonNotes.MaxDropDownItems = 10;
            this.comboBoxSeasonNotes.Name = "comboBoxSeasonNotes";
            this.comboBoxSeasonNotes.Size = new System.Drawing.Size(174, 24);
            this.comboBoxSeasonNotes.TabIndex = 11;
            // 
            // comboBoxIrrigation
            // 
            this.comboBoxIrrigation.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxIrrigation.FormattingEnabled = true;
            this.comboBoxIrrigation.IntegralHeight = false;
            this.comboBoxIrrigation.Items.AddRange(new object[] {
            "No change",
            "Irrigated",
            "Not irrigated"});
            this.comboBoxIrrigation.Location = new System.Drawing.Point(197, 65);
            this.comboBoxIrrigation.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.comboBoxIrrigation.MaxDropDownItems = 10;
            this.comboBoxIrrigation.Name = "comboBoxIrrigation";
            this.comboBoxIrrigation.Size = new System.Drawing.Size(174, 24);
            this.comboBoxIrrigation.TabIndex = 10;
            // 
            // comboBoxCropTo
            // 
            this.comboBoxCropTo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxCropTo.FormattingEnabled = true;
            this.comboBoxCropTo.IntegralHeight = false;
            this.comboBoxCropTo.Items.AddRange(new object[] {
            "No change"});
            this.comboBoxCropTo.Location = new System.Drawing.Point(10, 65);
            this.comboBoxCropTo.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.comboBoxCropTo.MaxDropDownItems = 10;
            this.comboBoxCropTo.Name = "comboBoxCropTo";
            this.comboBoxCropTo.Size = new System.Drawing.Size(174, 24);
            this.comboBoxCropTo.TabIndex = 9;
            this.comboBoxCropTo.SelectionChangeCommitted += new System.EventHandler(this.comboBoxCropTo_SelectionChangeCommitted);
            // 
            // labelSeasonNotes
            // 
            this.labelSeasonNotes.AutoSize = true;
            this.labelSeasonNotes.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelSeasonNotes.Location = new System.Drawing.Point(380, 43);
            this.labelSeasonNotes.Name = "labelSeasonNotes";
            this.labelSeasonNotes.Size = new System.Drawing.Size(88, 16);
            this.labelSeasonNotes.TabIndex = 8;
            this.labelSeasonNotes.Text = "Season notes";
            // 
            // labelIrrigation
            // 
            this.labelIrrigation.AutoSize = true;
            this.labelIrrigation.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelIrrigation.Location = new System.Drawing.Point(195, 43);
            this.labelIrrigation.Name = "labelIrrigation";
            this.labelIrrigation.Size = new System.Drawing.Size(57, 16);
            this.labelIrrigation.TabIndex = 7;
            this.labelIrrigation.Text = "Irrigation";
            // 
            // labelCropTo
            // 
            this.labelCropTo.AutoSize = true;
            this.labelCropTo.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelCropTo.Location = new System.Drawing.Point(7, 43);
            this.labelCropTo.Name = "labelCropTo";
            this.labelCropTo.Size = new System.Drawing.Size(35, 16);
            this.labelCropTo.TabIndex = 6;
            this.labelCropTo.Text = "Crop";
            // 
            // labelChangeTo
            // 
            this.labelChangeTo.AutoSize = true;
            this.labelChangeTo.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelChangeTo.Location = new System.Drawing.Point(29, 16);
            this.labelChangeTo.Name = "labelChangeTo";
            this.labelChangeTo.Size = new System.Drawing.Size(196, 18);
            this.labelChangeTo.TabIndex = 4;
            this.labelChangeTo.Text = "Change cropping data to ...";
            // 
            // ChangeStep3
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panelChanges);
            this.Controls.Add(this.labelSelectedYears);
            this.Controls.Add(this.panelCheckSeq);
            this.Controls.Add(this.panelButtons);
            this.Controls.Add(this.panelCaption);
            this.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.Name = "ChangeStep3";
            this.Size = new System.Drawing.Size(650, 579);
            this.VisibleChanged += new System.EventHandler(this.ChangeStep3_VisibleChanged);
            this.panelButtons.ResumeLayout(false);
            this.panelButtons.PerformLayout();
            this.panelCaption.ResumeLayout(false);
            this.panelCaption.PerformLayout();
            this.panelCheckSeq.ResumeLayout(false);
            this.panelChanges.ResumeLayout(false);
            this.panelChanges.PerformLayout();
            this.panelLegumeData.ResumeLayout(false);
            this.panelLegumeData.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel panelButtons;
        private System.Windows.Forms.ComboBox comboBoxCropPrior2;
        private System.Windows.Forms.ComboBox comboBoxCropPrior1;
        private System.Windows.Forms.ComboBox comboBoxCropIs;
        private System.Windows.Forms.Label labelPriorCrop2;
        private System.Windows.Forms.Label labelPriorCrop;
        private System.Windows.Forms.Label labelCropIs;
        private System.Windows.Forms.Panel panelCaption;
        private System.Windows.Forms.Label labelCaption;
        private System.Windows.Forms.Label labelCaptionStep;
        private System.Windows.Forms.Panel panelCheckSeq;
        private System.Windows.Forms.Button buttonCheckForSequence;
        private System.Windows.Forms.Label labelSelectedYears;
        private System.Windows.Forms.Panel panelChanges;
        private System.Windows.Forms.TextBox textBoxSeasonNotes;
        private System.Windows.Forms.ComboBox comboBoxSoilTestDate;
        private System.Windows.Forms.Label labelSoilTestDate;
        private System.Windows.Forms.ComboBox comboBoxTillage;
        private System.Windows.Forms.Label labelTillage;
        private System.Windows.Forms.ComboBox comboBoxYieldGoal;
        private System.Windows.Forms.Label labelYieldGoal;
        private System.Windows.Forms.ComboBox comboBoxSeasonNotes;
        private System.Windows.Forms.ComboBox comboBoxIrrigation;
        private System.Windows.Forms.ComboBox comboBoxCropTo;
        private System.Windows.Forms.Label labelSeasonNotes;
        private System.Windows.Forms.Label labelIrrigation;
        private System.Windows.Forms.Label labelCropTo;
        private System.Windows.Forms.Label labelChangeTo;
        private System.Windows.Forms.Panel panelLegumeData;
        private System.Windows.Forms.ComboBox comboBoxStandHeight;
        private System.Windows.Forms.Label labelStandHeight;
        private System.Windows.Forms.ComboBox comboBoxStandDensity;
        private System.Windows.Forms.Label labelStandDensity;
        private System.Windows.Forms.Label labelOnly;
        private System.Windows.Forms.Label labelLegumeCredit;
        private System.Windows.Forms.Label labelResetTillage;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.Label labelResetYield;
    }
}

namespace SnapPlusV2.Dialogs
{
    public partial class DialogEditFertilizerList
    {
        /// <summary>Required designer variable.</summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>Clean up any resources being used.</summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DialogEditFertilizerList));
            this.panelHeader = new System.Windows.Forms.Panel();
            this.buttonDelete = new System.Windows.Forms.Button();
            this.labelEditing = new System.Windows.Forms.Label();
            this.buttonAdd = new System.Windows.Forms.Button();
            this.panelFooter = new System.Windows.Forms.Panel();
            this.panelSave = new System.Windows.Forms.Panel();
            this.buttonSave = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.buttonClose = new System.Windows.Forms.Button();
            this.panelLeft = new System.Windows.Forms.Panel();
            this.labelNutrientValues = new System.Windows.Forms.Label();
            this.listBoxFertilizer = new System.Windows.Forms.ListBox();
            this.groupBoxShowType = new System.Windows.Forms.GroupBox();
            this.radioButtonSelLiquid = new System.Windows.Forms.RadioButton();
            this.radioButtonSelDry = new System.Windows.Forms.RadioButton();
            this.panelFormulation = new System.Windows.Forms.Panel();
            this.checkBoxSlowRelease = new System.Windows.Forms.CheckBox();
            this.checkBoxNitrification = new System.Windows.Forms.CheckBox();
            this.buttonEditName = new System.Windows.Forms.Button();
            this.labelDensity = new System.Windows.Forms.Label();
            this.numericUpDownDensity = new System.Windows.Forms.NumericUpDown();
            this.labelZn = new System.Windows.Forms.Label();
            this.numericUpDownZn = new System.Windows.Forms.NumericUpDown();
            this.labelMn = new System.Windows.Forms.Label();
            this.numericUpDownMn = new System.Windows.Forms.NumericUpDown();
            this.labelB = new System.Windows.Forms.Label();
            this.numericUpDownB = new System.Windows.Forms.NumericUpDown();
            this.labelCa = new System.Windows.Forms.Label();
            this.numericUpDownCa = new System.Windows.Forms.NumericUpDown();
            this.label4 = new System.Windows.Forms.Label();
            this.numericUpDownMg = new System.Windows.Forms.NumericUpDown();
            this.labelS = new System.Windows.Forms.Label();
            this.numericUpDownS = new System.Windows.Forms.NumericUpDown();
            this.labelK2O = new System.Windows.Forms.Label();
            this.numericUpDownK2O = new System.Windows.Forms.NumericUpDown();
            this.labelP2O5 = new System.Windows.Forms.Label();
            this.numericUpDownP2O5 = new System.Windows.Forms.NumericUpDown();
            this.labelFormulation = new System.Windows.Forms.Label();
            this.labelN = new System.Windows.Forms.Label();
            this.numericUpDownN = new System.Windows.Forms.NumericUpDown();
            this.labelName = new System.Windows.Forms.Label();
            this.textBoxName = new System.Windows.Forms.TextBox();
            this.groupBoxSelectType = new System.Windows.Forms.GroupBox();
            this.radioButtonLiquid = new System.Windows.Forms.RadioButton();
            this.radioButtonDry = new System.Windows.Forms.RadioButton();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.panelHeader.SuspendLayout();
            this.panelFooter.SuspendLayout();
            this.panelSave.SuspendLayout();
            this.panelLeft.SuspendLayout();
            this.groupBoxShowType.SuspendLayout();
            this.panelFormulation.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)this.numericUpDownDensity).BeginInit();
            ((System.ComponentModel.ISupportInitialize)this.numericUpDownZn).BeginInit();
            ((System.ComponentModel.ISupportInitialize)this.numericUpDownMn).BeginInit();
            ((System.ComponentModel.ISupportInitialize)this.numericUpDownB).BeginInit();
            ((System.ComponentModel.ISupportInitialize)this.numericUpDownCa).BeginInit();
            ((System.ComponentModel.ISupportInitialize)this.numericUpDownMg).BeginInit();
            ((System.ComponentModel.ISupportInitialize)this.numericUpDownS).BeginInit();
            ((System.ComponentModel.ISupportInitialize)this.numericUpDownK2O).BeginInit();
            ((System.ComponentModel.ISupportInitialize)this.numericUpDownP2O5).BeginInit();
            ((System.ComponentModel.ISupportInitialize)this.numericUpDownN).BeginInit();
            this.groupBoxSelectType.SuspendLayout();
            this.SuspendLayout();

            // panelHeader
            this.panelHeader.Controls.Add(this.buttonDelete);
            this.panelHeader.Controls.Add(this.labelEditing);
            this.panelHeader.Controls.Add(this.buttonAdd);
            this.panelHeader.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelHeader.Location = new System.Drawing.Point(0, 0);
            this.panelHeader.Name = "panelHeader";
            this.panelHeader.Size = new System.Drawing.Size(584, 50);
            this.panelHeader.TabIndex = 0;

            // buttonDelete
            this.buttonDelete.Location = new System.Drawing.Point(115, 12);
            this.buttonDelete.Name = "buttonDelete";
            this.buttonDelete.Size = new System.Drawing.Size(75, 25);
            this.buttonDelete.TabIndex = 1;
            this.buttonDelete.Text = "Delete";
            this.toolTip1.SetToolTip(this.buttonDelete, "Delete selected shared fertilizer");
            this.buttonDelete.UseVisualStyleBackColor = true;
            this.buttonDelete.Click += new System.EventHandler(this.buttonDelete_Click);

            // labelEditing
            this.labelEditing.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.labelEditing.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelEditing.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.labelEditing.Location = new System.Drawing.Point(230, 1);
            this.labelEditing.Name = "labelEditing";
            this.labelEditing.Size = new System.Drawing.Size(351, 46);
            this.labelEditing.TabIndex = 2;
            this.labelEditing.Text = "NOTE: Editing your shared fertilizers (top of list) will not change the analysis for your farm fertilizer sources.";
            this.labelEditing.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;

            // buttonAdd
            this.buttonAdd.Location = new System.Drawing.Point(10, 12);
            this.buttonAdd.Name = "buttonAdd";
            this.buttonAdd.Size = new System.Drawing.Size(75, 25);
            this.buttonAdd.TabIndex = 0;
            this.buttonAdd.Text = "Add New";
            this.toolTip1.SetToolTip(this.buttonAdd, "Add new shared fertilizer");
            this.buttonAdd.UseVisualStyleBackColor = true;
            this.buttonAdd.Click += new System.EventHandler(this.buttonAdd_Click);

            // panelFooter
            this.panelFooter.Controls.Add(this.panelSave);
            this.panelFooter.Controls.Add(this.buttonClose);
            this.panelFooter.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelFooter.Location = new System.Drawing.Point(0, 471);
            this.panelFooter.Name = "panelFooter";
            this.panelFooter.Size = new System.Drawing.Size(584, 40);
            this.panelFooter.TabIndex = 3;

            // panelSave
            this.panelSave.Controls.Add(this.buttonSave);
            this.panelSave.Controls.Add(this.buttonCancel);
            this.panelSave.Dock = System.Windows.Forms.DockStyle.Right;
            this.panelSave.Location = new System.Drawing.Point(230, 0);
            this.panelSave.Name = "panelSave";
            this.panelSave.Size = new System.Drawing.Size(354, 40);
            this.panelSave.TabIndex = 1;

            // buttonSave
            this.buttonSave.Location = new System.Drawing.Point(45, 8);
            this.buttonSave.Name = "buttonSave";
            this.buttonSave.Size = new System.Drawing.Size(85, 25);
            this.buttonSave.TabIndex = 0;
            this.buttonSave.Text = "Save Edit";
            this.toolTip1.SetToolTip(this.buttonSave, "Save edits to this fertilizer");
            this.buttonSave.UseVisualStyleBackColor = true;
            this.buttonSave.Click += new System.EventHandler(this.buttonSave_Click);

            // buttonCancel
            this.buttonCancel.Location = new System.Drawing.Point(228, 8);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(85, 25);
            this.buttonCancel.TabIndex = 1;
            this.buttonCancel.Text = "Cancel Edit";
            this.toolTip1.SetToolTip(this.buttonCancel, "Cancel edits for this fertilizer");
            this.buttonCancel.UseVisualStyleBackColor = true;
            this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);

            // buttonClose
            this.buttonClose.AllowDrop = true;
            this.buttonClose.Location = new System.Drawing.Point(26, 5);
            this.buttonClose.Name = "buttonClose";
            this.buttonClose.Size = new System.Drawing.Size(85, 25);
            this.buttonClose.TabIndex = 0;
            this.buttonClose.Text = "Close Form";
            this.buttonClose.UseVisualStyleBackColor = true;
            this.buttonClose.Click += new System.EventHandler(this.buttonClose_Click);

            // panelLeft
            this.panelLeft.Controls.Add(this.labelNutrientValues);
            this.panelLeft.Controls.Add(this.listBoxFertilizer);
            this.panelLeft.Controls.Add(this.groupBoxShowType);
            this.panelLeft.Dock = System.Windows.Forms.DockStyle.Left;
            this.panelLeft.Location = new System.Drawing.Point(0, 50);
            this.panelLeft.Name = "panelLeft";
            this.panelLeft.Size = new System.Drawing.Size(230, 421);
            this.panelLeft.TabIndex = 1;

            // labelNutrientValues
            this.labelNutrientValues.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.labelNutrientValues.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelNutrientValues.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelNutrientValues.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.labelNutrientValues.Location = new System.Drawing.Point(0, 310);
            this.labelNutrientValues.Name = "labelNutrientValues";
            this.labelNutrientValues.Size = new System.Drawing.Size(230, 111);
            this.labelNutrientValues.TabIndex = 2;
            this.labelNutrientValues.Text = "NOTE: Fertilizers added to this list will be available to all farms on your computer.  Standard fertilizers may not be edited.";
            this.labelNutrientValues.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;

            // listBoxFertilizer
            this.listBoxFertilizer.Dock = System.Windows.Forms.DockStyle.Top;
            this.listBoxFertilizer.FormattingEnabled = true;
            this.listBoxFertilizer.ItemHeight = 16;
            this.listBoxFertilizer.Location = new System.Drawing.Point(0, 50);
            this.listBoxFertilizer.Name = "listBoxFertilizer";
            this.listBoxFertilizer.Size = new System.Drawing.Size(230, 260);
            this.listBoxFertilizer.TabIndex = 1;
            this.listBoxFertilizer.SelectedValueChanged += new System.EventHandler(this.listBoxFertilizer_SelectedValueChanged);

            // groupBoxShowType
            this.groupBoxShowType.Controls.Add(this.radioButtonSelLiquid);
            this.groupBoxShowType.Controls.Add(this.radioButtonSelDry);
            this.groupBoxShowType.Dock = System.Windows.Forms.DockStyle.Top;
            this.groupBoxShowType.Location = new System.Drawing.Point(0, 0);
            this.groupBoxShowType.Name = "groupBoxShowType";
            this.groupBoxShowType.Size = new System.Drawing.Size(230, 50);
            this.groupBoxShowType.TabIndex = 0;
            this.groupBoxShowType.TabStop = false;
            this.groupBoxShowType.Text = "Show fertilizers of type";

            // radioButtonSelLiquid
            this.radioButtonSelLiquid.AutoCheck = false;
            this.radioButtonSelLiquid.AutoSize = true;
            this.radioButtonSelLiquid.Location = new System.Drawing.Point(127, 21);
            this.radioButtonSelLiquid.Name = "radioButtonSelLiquid";
            this.radioButtonSelLiquid.Size = new System.Drawing.Size(60, 20);
            this.radioButtonSelLiquid.TabIndex = 1;
            this.radioButtonSelLiquid.Text = "Liquid";
            this.radioButtonSelLiquid.UseVisualStyleBackColor = true;
            this.radioButtonSelLiquid.MouseClick += new System.Windows.Forms.MouseEventHandler(this.radioButtonSelLiquid_MouseClick);

            // radioButtonSelDry
            this.radioButtonSelDry.AutoCheck = false;
            this.radioButtonSelDry.AutoSize = true;
            this.radioButtonSelDry.Checked = true;
            this.radioButtonSelDry.Location = new System.Drawing.Point(26, 21);
            this.radioButtonSelDry.Name = "radioButtonSelDry";
            this.radioButtonSelDry.Size = new System.Drawing.Size(46, 20);
            this.radioButtonSelDry.TabIndex = 0;
            this.radioButtonSelDry.TabStop = true;
            this.radioButtonSelDry.Text = "Dry";
            this.radioButtonSelDry.UseVisualStyleBackColor = true;
            this.radioButtonSelDry.MouseClick += new System.Windows.Forms.MouseEventHandler(this.radioButtonSelDry_MouseClick);

            // panelFormulation
            this.panelFormulation.Controls.Add(this.checkBoxSlowRelease);
            this.panelFormulation.Controls.Add(this.checkBoxNitrification);
            this.panelFormulation.Controls.Add(this.buttonEditName);
            this.panelFormulation.Controls.Add(this.labelDensity);
            this.panelFormulation.Controls.Add(this.numericUpDownDensity);
            this.panelFormulation.Controls.Add(this.labelZn);
            this.panelFormulation.Controls.Add(this.numericUpDownZn);
            this.panelFormulation.Controls.Add(this.labelMn);
            this.panelFormulation.Controls.Add(this.numericUpDownMn);
            this.panelFormulation.Controls.Add(this.labelB);
            this.panelFormulation.Controls.Add(this.numericUpDownB);
            this.panelFormulation.Controls.Add(this.labelCa);
            this.panelFormulation.Controls.Add(this.numericUpDownCa);
            this.panelFormulation.Controls.Add(this.label4);
            this.panelFormulation.Controls.Add(this.numericUpDownMg);
            this.panelFormulation.Controls.Add(this.labelS);
            this.panelFormulation.Controls.Add(this.numericUpDownS);
            this.panelFormulation.Controls.Add(this.labelK2O);
            this.panelFormulation.Controls.Add(this.numericUpDownK2O);
            this.panelFormulation.Controls.Add(this.labelP2O5);
            this.panelFormulation.Controls.Add(this.numericUpDownP2O5);
            this.panelFormulation.Controls.Add(this.labelFormulation);
            this.panelFormulation.Controls.Add(this.labelN);
            this.panelFormulation.Controls.Add(this.numericUpDownN);
            this.panelFormulation.Controls.Add(this.labelName);
            this.panelFormulation.Controls.Add(this.textBoxName);
            this.panelFormulation.Controls.Add(this.groupBoxSelectType);
            this.panelFormulation.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelFormulation.Location = new System.Drawing.Point(230, 50);
            this.panelFormulation.Name = "panelFormulation";
            this.panelFormulation.Size = new System.Drawing.Size(354, 421);
            this.panelFormulation.TabIndex = 2;

            // checkBoxSlowRelease
            this.checkBoxSlowRelease.AutoSize = true;
            this.checkBoxSlowRelease.Location = new System.Drawing.Point(242, 386);
            this.checkBoxSlowRelease.Name = "checkBoxSlowRelease";
            this.checkBoxSlowRelease.Size = new System.Drawing.Size(101, 20);
            this.checkBoxSlowRelease.TabIndex = 26;
            this.checkBoxSlowRelease.Text = "Slow release";
            this.toolTip1.SetToolTip(this.checkBoxSlowRelease, "Contains a nitrification inhibitor");
            this.checkBoxSlowRelease.UseVisualStyleBackColor = true;

            // checkBoxNitrification
            this.checkBoxNitrification.AutoSize = true;
            this.checkBoxNitrification.Location = new System.Drawing.Point(32, 386);
            this.checkBoxNitrification.Name = "checkBoxNitrification";
            this.checkBoxNitrification.Size = new System.Drawing.Size(91, 20);
            this.checkBoxNitrification.TabIndex = 25;
            this.checkBoxNitrification.Text = "Nitrification";
            this.toolTip1.SetToolTip(this.checkBoxNitrification, "Contains a nitrification inhibitor");
            this.checkBoxNitrification.UseVisualStyleBackColor = true;
            this.checkBoxNitrification.CheckedChanged += new System.EventHandler(this.CheckBoxNI_SR_CheckChanged);

            // buttonEditName
            this.buttonEditName.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonEditName.Image = ((System.Drawing.Image)(resources.GetObject("buttonEditName.Image")));
            this.buttonEditName.Location = new System.Drawing.Point(284, 25);
            this.buttonEditName.Name = "buttonEditName";
            this.buttonEditName.Size = new System.Drawing.Size(26, 26);
            this.buttonEditName.TabIndex = 1;
            this.buttonEditName.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.toolTip1.SetToolTip(this.buttonEditName, "Edit the fertilizer name");
            this.buttonEditName.UseVisualStyleBackColor = true;
            this.buttonEditName.Click += new System.EventHandler(this.buttonEditName_Click);

            // labelDensity
            this.labelDensity.Location = new System.Drawing.Point(208, 65);
            this.labelDensity.Name = "labelDensity";
            this.labelDensity.Size = new System.Drawing.Size(134, 16);
            this.labelDensity.TabIndex = 24;
            this.labelDensity.Text = "Density lbs/gal";
            this.labelDensity.TextAlign = System.Drawing.ContentAlignment.BottomCenter;

            // numericUpDownDensity
            this.numericUpDownDensity.DecimalPlaces = 1;
            this.numericUpDownDensity.Location = new System.Drawing.Point(242, 84);
            this.numericUpDownDensity.Maximum = new decimal(new int[] { 50, 0, 0, 0 });
            this.numericUpDownDensity.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.numericUpDownDensity.Name = "numericUpDownDensity";
            this.numericUpDownDensity.Size = new System.Drawing.Size(72, 22);
            this.numericUpDownDensity.TabIndex = 3;
            this.numericUpDownDensity.Value = new decimal(new int[] { 1, 0, 0, 0 });
            this.numericUpDownDensity.ValueChanged += new System.EventHandler(this.numericUpDown_ValueChanged);
            this.numericUpDownDensity.Paint += new System.Windows.Forms.PaintEventHandler(this.numericUpDown_Paint);
            this.numericUpDownDensity.KeyUp += new System.Windows.Forms.KeyEventHandler(this.numericUpDownN_KeyUp);

            // labelZn
            this.labelZn.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelZn.Location = new System.Drawing.Point(245, 332);
            this.labelZn.Name = "labelZn";
            this.labelZn.Size = new System.Drawing.Size(69, 16);
            this.labelZn.TabIndex = 19;
            this.labelZn.Text = "Zn %";
            this.labelZn.TextAlign = System.Drawing.ContentAlignment.BottomCenter;

            // numericUpDownZn
            this.numericUpDownZn.DecimalPlaces = 1;
            this.numericUpDownZn.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.numericUpDownZn.Location = new System.Drawing.Point(242, 348);
            this.numericUpDownZn.Maximum = new decimal(new int[] { 85, 0, 0, 0 });
            this.numericUpDownZn.Name = "numericUpDownZn";
            this.numericUpDownZn.Size = new System.Drawing.Size(72, 22);
            this.numericUpDownZn.TabIndex = 12;
            this.numericUpDownZn.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.numericUpDownZn.ValueChanged += new System.EventHandler(this.numericUpDown_ValueChanged);
            this.numericUpDownZn.Paint += new System.Windows.Forms.PaintEventHandler(this.numericUpDown_Paint);
            this.numericUpDownZn.KeyUp += new System.Windows.Forms.KeyEventHandler(this.numericUpDownN_KeyUp);
            this.numericUpDownZn.Validating += new System.ComponentModel.CancelEventHandler(this.numericUpDown_Validating);

            // labelMn
            this.labelMn.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelMn.Location = new System.Drawing.Point(245, 288);
            this.labelMn.Name = "labelMn";
            this.labelMn.Size = new System.Drawing.Size(69, 16);
            this.labelMn.TabIndex = 20;
            this.labelMn.Text = "Mn %";
            this.labelMn.TextAlign = System.Drawing.ContentAlignment.BottomCenter;

            // numericUpDownMn
            this.numericUpDownMn.DecimalPlaces = 1;
            this.numericUpDownMn.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.numericUpDownMn.Location = new System.Drawing.Point(242, 306);
            this.numericUpDownMn.Maximum = new decimal(new int[] { 85, 0, 0, 0 });
            this.numericUpDownMn.Name = "numericUpDownMn";
            this.numericUpDownMn.Size = new System.Drawing.Size(72, 22);
            this.numericUpDownMn.TabIndex = 11;
            this.numericUpDownMn.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.numericUpDownMn.ValueChanged += new System.EventHandler(this.numericUpDown_ValueChanged);
            this.numericUpDownMn.Paint += new System.Windows.Forms.PaintEventHandler(this.numericUpDown_Paint);
            this.numericUpDownMn.KeyUp += new System.Windows.Forms.KeyEventHandler(this.numericUpDownN_KeyUp);
            this.numericUpDownMn.Validating += new System.ComponentModel.CancelEventHandler(this.numericUpDown_Validating);

            // labelB
            this.labelB.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelB.Location = new System.Drawing.Point(245, 246);
            this.labelB.Name = "labelB";
            this.labelB.Size = new System.Drawing.Size(69, 16);
            this.labelB.TabIndex = 21;
            this.labelB.Text = "B %";
            this.labelB.TextAlign = System.Drawing.ContentAlignment.BottomCenter;

            // numericUpDownB
            this.numericUpDownB.DecimalPlaces = 1;
            this.numericUpDownB.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.numericUpDownB.Location = new System.Drawing.Point(242, 264);
            this.numericUpDownB.Maximum = new decimal(new int[] { 85, 0, 0, 0 });
            this.numericUpDownB.Name = "numericUpDownB";
            this.numericUpDownB.Size = new System.Drawing.Size(72, 22);
            this.numericUpDownB.TabIndex = 10;
            this.numericUpDownB.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.numericUpDownB.ValueChanged += new System.EventHandler(this.numericUpDown_ValueChanged);
            this.numericUpDownB.Paint += new System.Windows.Forms.PaintEventHandler(this.numericUpDown_Paint);
            this.numericUpDownB.KeyUp += new System.Windows.Forms.KeyEventHandler(this.numericUpDownN_KeyUp);
            this.numericUpDownB.Validating += new System.ComponentModel.CancelEventHandler(this.numericUpDown_Validating);

            // labelCa
            this.labelCa.Location = new System.Drawing.Point(245, 204);
            this.labelCa.Name = "labelCa";
            this.labelCa.Size = new System.Drawing.Size(69, 16);
            this.labelCa.TabIndex = 22;
            this.labelCa.Text = "Ca %";
            this.labelCa.TextAlign = System.Drawing.ContentAlignment.BottomCenter;

            // numericUpDownCa
            this.numericUpDownCa.DecimalPlaces = 1;
            this.numericUpDownCa.Location = new System.Drawing.Point(242, 222);
            this.numericUpDownCa.Maximum = new decimal(new int[] { 85, 0, 0, 0 });
            this.numericUpDownCa.Name = "numericUpDownCa";
            this.numericUpDownCa.Size = new System.Drawing.Size(72, 22);
            this.numericUpDownCa.TabIndex = 9;
            this.numericUpDownCa.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.numericUpDownCa.ValueChanged += new System.EventHandler(this.numericUpDown_ValueChanged);
            this.numericUpDownCa.Paint += new System.Windows.Forms.PaintEventHandler(this.numericUpDown_Paint);
            this.numericUpDownCa.KeyUp += new System.Windows.Forms.KeyEventHandler(this.numericUpDownN_KeyUp);
            this.numericUpDownCa.Validating += new System.ComponentModel.CancelEventHandler(this.numericUpDown_Validating);

            // label4
            this.label4.Location = new System.Drawing.Point(245, 162);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(69, 16);
            this.label4.TabIndex = 23;
            this.label4.Text = "Mg %";
            this.label4.TextAlign = System.Drawing.ContentAlignment.BottomCenter;

            // numericUpDownMg
            this.numericUpDownMg.DecimalPlaces = 1;
            this.numericUpDownMg.Location = new System.Drawing.Point(242, 180);
            this.numericUpDownMg.Maximum = new decimal(new int[] { 85, 0, 0, 0 });
            this.numericUpDownMg.Name = "numericUpDownMg";
            this.numericUpDownMg.Size = new System.Drawing.Size(72, 22);
            this.numericUpDownMg.TabIndex = 8;
            this.numericUpDownMg.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.numericUpDownMg.ValueChanged += new System.EventHandler(this.numericUpDown_ValueChanged);
            this.numericUpDownMg.Paint += new System.Windows.Forms.PaintEventHandler(this.numericUpDown_Paint);
            this.numericUpDownMg.KeyUp += new System.Windows.Forms.KeyEventHandler(this.numericUpDownN_KeyUp);
            this.numericUpDownMg.Validating += new System.ComponentModel.CancelEventHandler(this.numericUpDown_Validating);

            // labelS
            this.labelS.Location = new System.Drawing.Point(35, 330);
            this.labelS.Name = "labelS";
            this.labelS.Size = new System.Drawing.Size(69, 16);
            this.labelS.TabIndex = 18;
            this.labelS.Text = "S %";
            this.labelS.TextAlign = System.Drawing.ContentAlignment.BottomCenter;

            // numericUpDownS
            this.numericUpDownS.DecimalPlaces = 1;
            this.numericUpDownS.Location = new System.Drawing.Point(32, 348);
            this.numericUpDownS.Maximum = new decimal(new int[] { 98, 0, 0, 0 });
            this.numericUpDownS.Name = "numericUpDownS";
            this.numericUpDownS.Size = new System.Drawing.Size(72, 22);
            this.numericUpDownS.TabIndex = 7;
            this.numericUpDownS.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.numericUpDownS.ValueChanged += new System.EventHandler(this.numericUpDown_ValueChanged);
            this.numericUpDownS.Paint += new System.Windows.Forms.PaintEventHandler(this.numericUpDown_Paint);
            this.numericUpDownS.KeyUp += new System.Windows.Forms.KeyEventHandler(this.numericUpDownN_KeyUp);
            this.numericUpDownS.Validating += new System.ComponentModel.CancelEventHandler(this.numericUpDown_Validating);

            // labelK2O
            this.labelK2O.Location = new System.Drawing.Point(35, 275);
            this.labelK2O.Name = "labelK2O";
            this.labelK2O.Size = new System.Drawing.Size(69, 16);
            this.labelK2O.TabIndex = 17;
            this.labelK2O.Text = "K2O %";
            this.labelK2O.TextAlign = System.Drawing.ContentAlignment.BottomCenter;

            // numericUpDownK2O
            this.numericUpDownK2O.BackColor = System.Drawing.SystemColors.HighlightText;
            this.numericUpDownK2O.Location = new System.Drawing.Point(32, 293);
            this.numericUpDownK2O.Maximum = new decimal(new int[] { 85, 0, 0, 0 });
            this.numericUpDownK2O.Name = "numericUpDownK2O";
            this.numericUpDownK2O.Size = new System.Drawing.Size(72, 22);
            this.numericUpDownK2O.TabIndex = 6;
            this.numericUpDownK2O.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.numericUpDownK2O.ValueChanged += new System.EventHandler(this.numericUpDown_ValueChanged);
            this.numericUpDownK2O.Paint += new System.Windows.Forms.PaintEventHandler(this.numericUpDown_Paint);
            this.numericUpDownK2O.KeyUp += new System.Windows.Forms.KeyEventHandler(this.numericUpDownN_KeyUp);
            this.numericUpDownK2O.Validating += new System.ComponentModel.CancelEventHandler(this.numericUpDown_Validating);

            // labelP2O5
            this.labelP2O5.Location = new System.Drawing.Point(35, 218);
            this.labelP2O5.Name = "labelP2O5";
            this.labelP2O5.Size = new System.Drawing.Size(69, 16);
            this.labelP2O5.TabIndex = 16;
            this.labelP2O5.Text = "P2O5 %";
            this.labelP2O5.TextAlign = System.Drawing.ContentAlignment.BottomCenter;

            // numericUpDownP2O5
            this.numericUpDownP2O5.BackColor = System.Drawing.SystemColors.HighlightText;
            this.numericUpDownP2O5.Location = new System.Drawing.Point(32, 236);
            this.numericUpDownP2O5.Maximum = new decimal(new int[] { 85, 0, 0, 0 });
            this.numericUpDownP2O5.Name = "numericUpDownP2O5";
            this.numericUpDownP2O5.Size = new System.Drawing.Size(72, 22);
            this.numericUpDownP2O5.TabIndex = 5;
            this.numericUpDownP2O5.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.numericUpDownP2O5.ValueChanged += new System.EventHandler(this.numericUpDown_ValueChanged);
            this.numericUpDownP2O5.Paint += new System.Windows.Forms.PaintEventHandler(this.numericUpDown_Paint);
            this.numericUpDownP2O5.KeyUp += new System.Windows.Forms.KeyEventHandler(this.numericUpDownN_KeyUp);
            this.numericUpDownP2O5.Validating += new System.ComponentModel.CancelEventHandler(this.numericUpDown_Validating);

            // labelFormulation
            this.labelFormulation.Location = new System.Drawing.Point(32, 135);
            this.labelFormulation.Name = "labelFormulation";
            this.labelFormulation.Size = new System.Drawing.Size(282, 17);
            this.labelFormulation.TabIndex = 14;
            this.labelFormulation.Text = "Fertilizer formulation in %";
            this.labelFormulation.TextAlign = System.Drawing.ContentAlignment.TopCenter;

            // labelN
            this.labelN.Location = new System.Drawing.Point(35, 162);
            this.labelN.Name = "labelN";
            this.labelN.Size = new System.Drawing.Size(69, 16);
            this.labelN.TabIndex = 15;
            this.labelN.Text = "N %";
            this.labelN.TextAlign = System.Drawing.ContentAlignment.BottomCenter;

            // numericUpDownN
            this.numericUpDownN.BackColor = System.Drawing.SystemColors.HighlightText;
            this.numericUpDownN.Location = new System.Drawing.Point(32, 180);
            this.numericUpDownN.Maximum = new decimal(new int[] { 85, 0, 0, 0 });
            this.numericUpDownN.Name = "numericUpDownN";
            this.numericUpDownN.Size = new System.Drawing.Size(72, 22);
            this.numericUpDownN.TabIndex = 4;
            this.numericUpDownN.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.numericUpDownN.ValueChanged += new System.EventHandler(this.numericUpDown_ValueChanged);
            this.numericUpDownN.Paint += new System.Windows.Forms.PaintEventHandler(this.numericUpDown_Paint);
            this.numericUpDownN.KeyUp += new System.Windows.Forms.KeyEventHandler(this.numericUpDownN_KeyUp);
            this.numericUpDownN.Validating += new System.ComponentModel.CancelEventHandler(this.numericUpDown_Validating);

            // labelName
            this.labelName.AutoSize = true;
            this.labelName.Location = new System.Drawing.Point(35, 7);
            this.labelName.Name = "labelName";
            this.labelName.Size = new System.Drawing.Size(94, 16);
            this.labelName.TabIndex = 13;
            this.labelName.Text = "Fertilizer name";

            // textBoxName
            this.textBoxName.Location = new System.Drawing.Point(32, 26);
            this.textBoxName.Name = "textBoxName";
            this.textBoxName.ReadOnly = true;
            this.textBoxName.Size = new System.Drawing.Size(246, 22);
            this.textBoxName.TabIndex = 0;

            // groupBoxSelectType
            this.groupBoxSelectType.Controls.Add(this.radioButtonLiquid);
            this.groupBoxSelectType.Controls.Add(this.radioButtonDry);
            this.groupBoxSelectType.Location = new System.Drawing.Point(32, 58);
            this.groupBoxSelectType.Name = "groupBoxSelectType";
            this.groupBoxSelectType.Size = new System.Drawing.Size(160, 57);
            this.groupBoxSelectType.TabIndex = 2;
            this.groupBoxSelectType.TabStop = false;
            this.groupBoxSelectType.Text = "Fertilizer type";

            // radioButtonLiquid
            this.radioButtonLiquid.AutoSize = true;
            this.radioButtonLiquid.Location = new System.Drawing.Point(83, 26);
            this.radioButtonLiquid.Name = "radioButtonLiquid";
            this.radioButtonLiquid.Size = new System.Drawing.Size(60, 20);
            this.radioButtonLiquid.TabIndex = 1;
            this.radioButtonLiquid.Text = "Liquid";
            this.radioButtonLiquid.UseVisualStyleBackColor = true;
            this.radioButtonLiquid.CheckedChanged += new System.EventHandler(this.radioButtonDry_CheckedChanged);

            // radioButtonDry
            this.radioButtonDry.AutoSize = true;
            this.radioButtonDry.Checked = true;
            this.radioButtonDry.Location = new System.Drawing.Point(16, 26);
            this.radioButtonDry.Name = "radioButtonDry";
            this.radioButtonDry.Size = new System.Drawing.Size(46, 20);
            this.radioButtonDry.TabIndex = 0;
            this.radioButtonDry.TabStop = true;
            this.radioButtonDry.Text = "Dry";
            this.radioButtonDry.UseVisualStyleBackColor = true;
            this.radioButtonDry.CheckedChanged += new System.EventHandler(this.radioButtonDry_CheckedChanged);

            // DialogEditFertilizerList
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(584, 511);
            this.Controls.Add(this.panelFormulation);
            this.Controls.Add(this.panelLeft);
            this.Controls.Add(this.panelFooter);
            this.Controls.Add(this.panelHeader);
            this.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.HelpButton = true;
            this.Icon = global::SnapPlusV2.Properties.Resources.SnapPlus;
            this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DialogEditFertilizerList";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Edit Shared Fertilizer List";
            this.HelpButtonClicked += new System.ComponentModel.CancelEventHandler(this.DialogEditFertilizerList_HelpButtonClicked);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.DialogEditFertilizerList_FormClosing);
            this.Load += new System.EventHandler(this.DialogEditFertilizerList_Load);
            this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.DialogEditFertilizerList_HelpRequested);
            this.panelHeader.ResumeLayout(false);
            this.panelFooter.ResumeLayout(false);
            this.panelSave.ResumeLayout(false);
            this.panelLeft.ResumeLayout(false);
            this.groupBoxShowType.ResumeLayout(false);
            this.groupBoxShowType.PerformLayout();
            this.panelFormulation.ResumeLayout(false);
            this.panelFormulation.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)this.numericUpDownDensity).EndInit();
            ((System.ComponentModel.ISupportInitialize)this.numericUpDownZn).EndInit();
            ((System.ComponentModel.ISupportInitialize)this.numericUpDownMn).EndInit();
            ((System.ComponentModel.ISupportInitialize)this.numericUpDownB).EndInit();
            ((System.ComponentModel.ISupportInitialize)this.numericUpDownCa).EndInit();
            ((System.ComponentModel.ISupportInitialize)this.numericUpDownMg).EndInit();
            ((System.ComponentModel.ISupportInitialize)this.numericUpDownS).EndInit();
            ((System.ComponentModel.ISupportInitialize)this.numericUpDownK2O).EndInit();
            ((System.ComponentModel.ISupportInitialize)this.numericUpDownP2O5).EndInit();
            ((System.ComponentModel.ISupportInitialize)this.numericUpDownN).EndInit();
            this.groupBoxSelectType.ResumeLayout(false);
            this.groupBoxSelectType.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.Panel panelHeader;
        private System.Windows.Forms.Button buttonAdd;
        private System.Windows.Forms.Panel panelFooter;
        private System.Windows.Forms.Panel panelLeft;
        private System.Windows.Forms.ListBox listBoxFertilizer;
        private System.Windows.Forms.GroupBox groupBoxShowType;
        private System.Windows.Forms.RadioButton radioButtonSelLiquid;
        private System.Windows.Forms.RadioButton radioButtonSelDry;
        private System.Windows.Forms.Panel panelFormulation;
        private System.Windows.Forms.Label labelDensity;
        private System.Windows.Forms.NumericUpDown numericUpDownDensity;
        private System.Windows.Forms.Label labelZn;
        private System.Windows.Forms.NumericUpDown numericUpDownZn;
        private System.Windows.Forms.Label labelMn;
        private System.Windows.Forms.NumericUpDown numericUpDownMn;
        private System.Windows.Forms.Label labelB;
        private System.Windows.Forms.NumericUpDown numericUpDownB;
        private System.Windows.Forms.Label labelCa;
        private System.Windows.Forms.NumericUpDown numericUpDownCa;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.NumericUpDown numericUpDownMg;
        private System.Windows.Forms.Label labelS;
        private System.Windows.Forms.NumericUpDown numericUpDownS;
        private System.Windows.Forms.Label labelK2O;
        private System.Windows.Forms.NumericUpDown numericUpDownK2O;
        private System.Windows.Forms.Label labelP2O5;
        private System.Windows.Forms.NumericUpDown numericUpDownP2O5;
        private System.Windows.Forms.Label labelFormulation;
        private System.Windows.Forms.Label labelN;
        private System.Windows.Forms.NumericUpDown numericUpDownN;
        private System.Windows.Forms.Label labelName;
        private System.Windows.Forms.TextBox textBoxName;
        private System.Windows.Forms.GroupBox groupBoxSelectType;
        private System.Windows.Forms.RadioButton radioButtonLiquid;
        private System.Windows.Forms.RadioButton radioButtonDry;
        private System.Windows.Forms.Button buttonClose;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.Label labelEditing;
        private System.Windows.Forms.Label labelNutrientValues;
        private System.Windows.Forms.Panel panelSave;
        private System.Windows.Forms.Button buttonSave;
        private System.Windows.Forms.Button buttonCancel;
        private System.Windows.Forms.Button buttonDelete;
        private System.Windows.Forms.Button buttonEditName;
        private System.Windows.Forms.CheckBox checkBoxNitrification;
        private System.Windows.Forms.CheckBox checkBoxSlowRelease;
    }
}

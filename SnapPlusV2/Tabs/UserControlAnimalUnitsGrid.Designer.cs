namespace SnapPlusV2.Tabs
{
    partial class UserControlAnimalUnitsGrid
    {
        private System.Windows.Forms.Panel panelAU_00BorderLeft;
        private System.Windows.Forms.Button buttonAU_Copy;
        private System.Windows.Forms.Panel panelAnimalUnits29;
        private System.Windows.Forms.Panel panelAU_Title;
        private System.Windows.Forms.Label labelAU_Title;
        private System.Windows.Forms.Panel panelHeader;
        private System.Windows.Forms.Panel panelAU_AnimalType;
        private System.Windows.Forms.Label labelAU_AnimalType;
        private System.Windows.Forms.Panel panelAU_AnimalUnits;
        private System.Windows.Forms.Panel panelAU_Mixed;
        private System.Windows.Forms.Label labelAU_HeaderI;
        private System.Windows.Forms.Panel panelAnimalUnits_Fed;
        private System.Windows.Forms.Panel panelAU_NonMixed;
        private System.Windows.Forms.Label labelAU_HeaderII;
        private System.Windows.Forms.Panel panelGrids;
        private System.Windows.Forms.Label labelFedNumbers;
        private System.Windows.Forms.DataGridView dataGridViewAUFed;
        private System.Windows.Forms.DataGridView dataGridViewAU;
        private System.Windows.Forms.Panel panelTotal;
        private System.Windows.Forms.Label labelAU_Total;
        private System.Windows.Forms.Panel panelTotal_Mixed;
        private System.Windows.Forms.Panel panelTotal_NonMixed;
        private System.Windows.Forms.Label labelAU_TotalI;
        private System.Windows.Forms.Label labelAU_TotalII;
        private System.Windows.Forms.Label labelAU_TotalIAddAll;
        private System.Windows.Forms.Label labelAU_TotalMixed;
        private System.Windows.Forms.Label labelAU_TotalIIEnter2;
        private System.Windows.Forms.Label labelAU_TotalIIEnter1;
        private System.Windows.Forms.Label labelAU_TotalNonMixed;
        private System.Windows.Forms.LinkLabel linkNR243AnimalUnitsWorksheet;
        private System.Windows.Forms.Label labelCropYear;
        private System.Windows.Forms.Panel panelAU_G;
        private System.Windows.Forms.Label textBoxAU_G;
        private System.Windows.Forms.Panel panelAU_F;
        private System.Windows.Forms.Label textBoxAU_F;
        private System.Windows.Forms.Panel panelAU_E;
        private System.Windows.Forms.Label textBoxAU_E;
        private System.Windows.Forms.Panel panelAU_D;
        private System.Windows.Forms.Label textBoxAU_D;
        private System.Windows.Forms.Panel panelAU_C;
        private System.Windows.Forms.Label textBoxAU_C;
        private System.Windows.Forms.Panel panelAU_B;
        private System.Windows.Forms.Label textBoxAU_B;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnAnimalType;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnStateFactor;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnStateNumber;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnStateUnits;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnFedFactor;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnFedNumber;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnFedUnits;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.Button buttonDeleteAll;

        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UserControlAnimalUnitsGrid));
            System.Windows.Forms.DataGridViewCellStyle styleFedFactor = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle styleFedNumber = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle styleFedUnits = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle styleAnimalType = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle styleStateFactor = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle styleStateNumber = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle styleStateUnits = new System.Windows.Forms.DataGridViewCellStyle();
            this.panelAU_00BorderLeft = new System.Windows.Forms.Panel();
            this.buttonDeleteAll = new System.Windows.Forms.Button();
            this.buttonAU_Copy = new System.Windows.Forms.Button();
            this.panelAnimalUnits29 = new System.Windows.Forms.Panel();
            this.linkNR243AnimalUnitsWorksheet = new System.Windows.Forms.LinkLabel();
            this.labelCropYear = new System.Windows.Forms.Label();
            this.panelAU_Title = new System.Windows.Forms.Panel();
            this.labelAU_Title = new System.Windows.Forms.Label();
            this.panelHeader = new System.Windows.Forms.Panel();
            this.panelAnimalUnits_Fed = new System.Windows.Forms.Panel();
            this.panelAU_G = new System.Windows.Forms.Panel();
            this.textBoxAU_G = new System.Windows.Forms.Label();
            this.panelAU_F = new System.Windows.Forms.Panel();
            this.textBoxAU_F = new System.Windows.Forms.Label();
            this.panelAU_E = new System.Windows.Forms.Panel();
            this.textBoxAU_E = new System.Windows.Forms.Label();
            this.panelAU_NonMixed = new System.Windows.Forms.Panel();
            this.labelAU_HeaderII = new System.Windows.Forms.Label();
            this.panelAU_AnimalUnits = new System.Windows.Forms.Panel();
            this.panelAU_D = new System.Windows.Forms.Panel();
            this.textBoxAU_D = new System.Windows.Forms.Label();
            this.panelAU_C = new System.Windows.Forms.Panel();
            this.textBoxAU_C = new System.Windows.Forms.Label();
            this.panelAU_B = new System.Windows.Forms.Panel();
            this.textBoxAU_B = new System.Windows.Forms.Label();
            this.panelAU_Mixed = new System.Windows.Forms.Panel();
            this.labelAU_HeaderI = new System.Windows.Forms.Label();
            this.panelAU_AnimalType = new System.Windows.Forms.Panel();
            this.labelAU_AnimalType = new System.Windows.Forms.Label();
            this.panelGrids = new System.Windows.Forms.Panel();
            this.labelFedNumbers = new System.Windows.Forms.Label();
            this.dataGridViewAUFed = new System.Windows.Forms.DataGridView();
            this.ColumnFedFactor = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnFedNumber = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnFedUnits = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewAU = new System.Windows.Forms.DataGridView();
            this.ColumnAnimalType = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnStateFactor = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnStateNumber = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnStateUnits = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.panelTotal = new System.Windows.Forms.Panel();
            this.labelAU_Total = new System.Windows.Forms.Label();
            this.panelTotal_Mixed = new System.Windows.Forms.Panel();
            this.labelAU_TotalIAddAll = new System.Windows.Forms.Label();
            this.labelAU_TotalMixed = new System.Windows.Forms.Label();
            this.labelAU_TotalI = new System.Windows.Forms.Label();
            this.panelTotal_NonMixed = new System.Windows.Forms.Panel();
            this.labelAU_TotalIIEnter2 = new System.Windows.Forms.Label();
            this.labelAU_TotalIIEnter1 = new System.Windows.Forms.Label();
            this.labelAU_TotalNonMixed = new System.Windows.Forms.Label();
            this.labelAU_TotalII = new System.Windows.Forms.Label();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.panelAU_00BorderLeft.SuspendLayout();
            this.panelAnimalUnits29.SuspendLayout();
            this.panelAU_Title.SuspendLayout();
            this.panelHeader.SuspendLayout();
            this.panelAnimalUnits_Fed.SuspendLayout();
            this.panelAU_G.SuspendLayout();
            this.panelAU_F.SuspendLayout();
            this.panelAU_E.SuspendLayout();
            this.panelAU_NonMixed.SuspendLayout();
            this.panelAU_AnimalUnits.SuspendLayout();
            this.panelAU_D.SuspendLayout();
            this.panelAU_C.SuspendLayout();
            this.panelAU_B.SuspendLayout();
            this.panelAU_Mixed.SuspendLayout();
            this.panelAU_AnimalType.SuspendLayout();
            this.panelGrids.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewAUFed)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewAU)).BeginInit();
            this.panelTotal.SuspendLayout();
            this.panelTotal_Mixed.SuspendLayout();
            this.panelTotal_NonMixed.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelAU_00BorderLeft
            // 
            this.panelAU_00BorderLeft.Controls.Add(this.buttonDeleteAll);
            this.panelAU_00BorderLeft.Controls.Add(this.buttonAU_Copy);
            this.panelAU_00BorderLeft.Dock = System.Windows.Forms.DockStyle.Left;
            this.panelAU_00BorderLeft.Location = new System.Drawing.Point(0, 0);
            this.panelAU_00BorderLeft.Name = "panelAU_00BorderLeft";
            this.panelAU_00BorderLeft.Size = new System.Drawing.Size(139, 560);
            this.panelAU_00BorderLeft.TabIndex = 4;
            // 
            // buttonDeleteAll
            // 
            this.buttonDeleteAll.Font = new System.Drawing.Font("Arial", 9.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonDeleteAll.Image = ((System.Drawing.Image)(resources.GetObject("buttonDeleteAll.Image")));
            this.buttonDeleteAll.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.buttonDeleteAll.Location = new System.Drawing.Point(21, 191);
            this.buttonDeleteAll.Name = "buttonDeleteAll";
            this.buttonDeleteAll.Size = new System.Drawing.Size(100, 26);
            this.buttonDeleteAll.TabIndex = 23;
            this.buttonDeleteAll.Text = "Delete all";
            this.buttonDeleteAll.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.toolTip1.SetToolTip(this.buttonDeleteAll, "Delete all log entries");
            this.buttonDeleteAll.UseVisualStyleBackColor = true;
            this.buttonDeleteAll.Click += new System.EventHandler(this.buttonAU_DeleteAll_Click);
            // 
            // buttonAU_Copy
            // 
            this.buttonAU_Copy.Location = new System.Drawing.Point(18, 40);
            this.buttonAU_Copy.Name = "buttonAU_Copy";
            this.buttonAU_Copy.Size = new System.Drawing.Size(103, 72);
            this.buttonAU_Copy.TabIndex = 22;
            this.buttonAU_Copy.Text = "Copy from Livestock Estimator";
            this.toolTip1.SetToolTip(this.buttonAU_Copy, "Copy from Nutrient sources");
            this.buttonAU_Copy.UseVisualStyleBackColor = true;
            this.buttonAU_Copy.Click += new System.EventHandler(this.buttonAU_Copy_Click);
            // 
            // panelAnimalUnits29
            // 
            this.panelAnimalUnits29.BackColor = System.Drawing.SystemColors.Control;
            this.panelAnimalUnits29.Controls.Add(this.linkNR243AnimalUnitsWorksheet);
            this.panelAnimalUnits29.Controls.Add(this.labelCropYear);
            this.panelAnimalUnits29.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelAnimalUnits29.Location = new System.Drawing.Point(139, 0);
            this.panelAnimalUnits29.Name = "panelAnimalUnits29";
            this.panelAnimalUnits29.Size = new System.Drawing.Size(809, 40);
            this.panelAnimalUnits29.TabIndex = 7;
            // 
            // linkNR243AnimalUnitsWorksheet
            // 
            this.linkNR243AnimalUnitsWorksheet.Location = new System.Drawing.Point(112, 7);
            this.linkNR243AnimalUnitsWorksheet.Name = "linkNR243AnimalUnitsWorksheet";
            this.linkNR243AnimalUnitsWorksheet.Size = new System.Drawing.Size(214, 26);
            this.linkNR243AnimalUnitsWorksheet.TabIndex = 12;
            this.linkNR243AnimalUnitsWorksheet.TabStop = true;
            this.linkNR243AnimalUnitsWorksheet.Text = "NR243 Animal Units Worksheet";
            this.linkNR243AnimalUnitsWorksheet.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.linkNR243AnimalUnitsWorksheet.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkNR243AnimalUnitsWorksheet_LinkClicked);
            // 
            // labelCropYear
            // 
            this.labelCropYear.AutoSize = true;
            this.labelCropYear.Location = new System.Drawing.Point(514, 12);
            this.labelCropYear.Name = "labelCropYear";
            this.labelCropYear.Size = new System.Drawing.Size(180, 16);
            this.labelCropYear.TabIndex = 11;
            this.labelCropYear.Text = "The crop year is not available.";
            // 
            // panelAU_Title
            // 
            this.panelAU_Title.BackColor = System.Drawing.Color.Gainsboro;
            this.panelAU_Title.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panelAU_Title.Controls.Add(this.labelAU_Title);
            this.panelAU_Title.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelAU_Title.Location = new System.Drawing.Point(139, 40);
            this.panelAU_Title.Name = "panelAU_Title";
            this.panelAU_Title.Size = new System.Drawing.Size(809, 21);
            this.panelAU_Title.TabIndex = 8;
            // 
            // labelAU_Title
            // 
            this.labelAU_Title.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelAU_Title.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelAU_Title.Location = new System.Drawing.Point(0, 0);
            this.labelAU_Title.Name = "labelAU_Title";
            this.labelAU_Title.Size = new System.Drawing.Size(807, 19);
            this.labelAU_Title.TabIndex = 0;
            this.labelAU_Title.Text = "Animal Unit Calculations: Current Number of AUs On Operation";
            this.labelAU_Title.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // panelHeader
            // 
            this.panelHeader.Controls.Add(this.panelAnimalUnits_Fed);
            this.panelHeader.Controls.Add(this.panelAU_AnimalUnits);
            this.panelHeader.Controls.Add(this.panelAU_AnimalType);
            this.panelHeader.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelHeader.Location = new System.Drawing.Point(139, 61);
            this.panelHeader.Name = "panelHeader";
            this.panelHeader.Size = new System.Drawing.Size(809, 51);
            this.panelHeader.TabIndex = 9;
            // 
            // panelAnimalUnits_Fed
            // 
            this.panelAnimalUnits_Fed.Controls.Add(this.panelAU_G);
            this.panelAnimalUnits_Fed.Controls.Add(this.panelAU_F);
            this.panelAnimalUnits_Fed.Controls.Add(this.panelAU_E);
            this.panelAnimalUnits_Fed.Controls.Add(this.panelAU_NonMixed);
            this.panelAnimalUnits_Fed.Dock = System.Windows.Forms.DockStyle.Left;
            this.panelAnimalUnits_Fed.Location = new System.Drawing.Point(538, 0);
            this.panelAnimalUnits_Fed.Name = "panelAnimalUnits_Fed";
            this.panelAnimalUnits_Fed.Size = new System.Drawing.Size(268, 51);
            this.panelAnimalUnits_Fed.TabIndex = 9;
            // 
            // panelAU_G
            // 
            this.panelAU_G.BackColor = System.Drawing.Color.Gainsboro;
            this.panelAU_G.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panelAU_G.Controls.Add(this.textBoxAU_G);
            this.panelAU_G.Dock = System.Windows.Forms.DockStyle.Left;
            this.panelAU_G.Location = new System.Drawing.Point(178, 21);
            this.panelAU_G.Name = "panelAU_G";
            this.panelAU_G.Size = new System.Drawing.Size(89, 30);
            this.panelAU_G.TabIndex = 14;
            // 
            // textBoxAU_G
            // 
            this.textBoxAU_G.BackColor = System.Drawing.Color.Gainsboro;
            this.textBoxAU_G.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.textBoxAU_G.Location = new System.Drawing.Point(-1, -1);
            this.textBoxAU_G.Name = "textBoxAU_G";
            this.textBoxAU_G.Size = new System.Drawing.Size(89, 30);
            this.textBoxAU_G.TabIndex = 9;
            this.textBoxAU_G.Text = "g. Number of AU's";
            this.textBoxAU_G.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // panelAU_F
            // 
            this.panelAU_F.BackColor = System.Drawing.Color.Gainsboro;
            this.panelAU_F.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panelAU_F.Controls.Add(this.textBoxAU_F);
            this.panelAU_F.Dock = System.Windows.Forms.DockStyle.Left;
            this.panelAU_F.Location = new System.Drawing.Point(89, 21);
            this.panelAU_F.Name = "panelAU_F";
            this.panelAU_F.Size = new System.Drawing.Size(89, 30);
            this.panelAU_F.TabIndex = 13;
            // 
            // textBoxAU_F
            // 
            this.textBoxAU_F.BackColor = System.Drawing.Color.Gainsboro;
            this.textBoxAU_F.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.textBoxAU_F.Location = new System.Drawing.Point(-1, -1);
            this.textBoxAU_F.Name = "textBoxAU_F";
            this.textBoxAU_F.Size = new System.Drawing.Size(89, 30);
            this.textBoxAU_F.TabIndex = 9;
            this.textBoxAU_F.Text = "f. Current      Number";
            this.textBoxAU_F.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // panelAU_E
            // 
            this.panelAU_E.BackColor = System.Drawing.Color.Gainsboro;
            this.panelAU_E.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panelAU_E.Controls.Add(this.textBoxAU_E);
            this.panelAU_E.Dock = System.Windows.Forms.DockStyle.Left;
            this.panelAU_E.Location = new System.Drawing.Point(0, 21);
            this.panelAU_E.Name = "panelAU_E";
            this.panelAU_E.Size = new System.Drawing.Size(89, 30);
            this.panelAU_E.TabIndex = 12;
            // 
            // textBoxAU_E
            // 
            this.textBoxAU_E.BackColor = System.Drawing.Color.Gainsboro;
            this.textBoxAU_E.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.textBoxAU_E.Location = new System.Drawing.Point(-1, -1);
            this.textBoxAU_E.Name = "textBoxAU_E";
            this.textBoxAU_E.Size = new System.Drawing.Size(68, 30);
            this.textBoxAU_E.TabIndex = 9;
            this.textBoxAU_E.Text = "e. Equiv factor";
            this.textBoxAU_E.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // panelAU_NonMixed
            // 
            this.panelAU_NonMixed.BackColor = System.Drawing.Color.Transparent;
            this.panelAU_NonMixed.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panelAU_NonMixed.Controls.Add(this.labelAU_HeaderII);
            this.panelAU_NonMixed.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelAU_NonMixed.Location = new System.Drawing.Point(0, 0);
            this.panelAU_NonMixed.Name = "panelAU_NonMixed";
            this.panelAU_NonMixed.Size = new System.Drawing.Size(268, 21);
            this.panelAU_NonMixed.TabIndex = 5;
            // 
            // labelAU_HeaderII
            // 
            this.labelAU_HeaderII.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelAU_HeaderII.Location = new System.Drawing.Point(0, 0);
            this.labelAU_HeaderII.Name = "labelAU_HeaderII";
            this.labelAU_HeaderII.Size = new System.Drawing.Size(266, 19);
            this.labelAU_HeaderII.TabIndex = 0;
            this.labelAU_HeaderII.Text = "II .Non-Mixed Animal Units";
            this.labelAU_HeaderII.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // panelAU_AnimalUnits
            // 
            this.panelAU_AnimalUnits.Controls.Add(this.panelAU_D);
            this.panelAU_AnimalUnits.Controls.Add(this.panelAU_C);
            this.panelAU_AnimalUnits.Controls.Add(this.panelAU_B);
            this.panelAU_AnimalUnits.Controls.Add(this.panelAU_Mixed);
            this.panelAU_AnimalUnits.Dock = System.Windows.Forms.DockStyle.Left;
            this.panelAU_AnimalUnits.Location = new System.Drawing.Point(270, 0);
            this.panelAU_AnimalUnits.Name = "panelAU_AnimalUnits";
            this.panelAU_AnimalUnits.Size = new System.Drawing.Size(268, 51);
            this.panelAU_AnimalUnits.TabIndex = 8;
            // 
            // panelAU_D
            // 
            this.panelAU_D.BackColor = System.Drawing.Color.Gainsboro;
            this.panelAU_D.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panelAU_D.Controls.Add(this.textBoxAU_D);
            this.panelAU_D.Dock = System.Windows.Forms.DockStyle.Left;
            this.panelAU_D.Location = new System.Drawing.Point(178, 21);
            this.panelAU_D.Name = "panelAU_D";
            this.panelAU_D.Size = new System.Drawing.Size(89, 30);
            this.panelAU_D.TabIndex = 11;
            // 
            // textBoxAU_D
            // 
            this.textBoxAU_D.BackColor = System.Drawing.Color.Gainsboro;
            this.textBoxAU_D.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.textBoxAU_D.Location = new System.Drawing.Point(-1, -1);
            this.textBoxAU_D.Name = "textBoxAU_D";
            this.textBoxAU_D.Size = new System.Drawing.Size(89, 30);
            this.textBoxAU_D.TabIndex = 9;
            this.textBoxAU_D.Text = "d. Number of AU's";
            this.textBoxAU_D.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // panelAU_C
            // 
            this.panelAU_C.BackColor = System.Drawing.Color.Gainsboro;
            this.panelAU_C.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panelAU_C.Controls.Add(this.textBoxAU_C);
            this.panelAU_C.Dock = System.Windows.Forms.DockStyle.Left;
            this.panelAU_C.Location = new System.Drawing.Point(89, 21);
            this.panelAU_C.Name = "panelAU_C";
            this.panelAU_C.Size = new System.Drawing.Size(89, 30);
            this.panelAU_C.TabIndex = 10;
            // 
            // textBoxAU_C
            // 
            this.textBoxAU_C.BackColor = System.Drawing.Color.Gainsboro;
            this.textBoxAU_C.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.textBoxAU_C.Location = new System.Drawing.Point(-1, -1);
            this.textBoxAU_C.Name = "textBoxAU_C";
            this.textBoxAU_C.Size = new System.Drawing.Size(89, 30);
            this.textBoxAU_C.TabIndex = 9;
            this.textBoxAU_C.Text = "c. Current      Number";
            this.textBoxAU_C.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // panelAU_B
            // 
            this.panelAU_B.BackColor = System.Drawing.Color.Gainsboro;
            this.panelAU_B.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panelAU_B.Controls.Add(this.textBoxAU_B);
            this.panelAU_B.Dock = System.Windows.Forms.DockStyle.Left;
            this.panelAU_B.Location = new System.Drawing.Point(0, 21);
            this.panelAU_B.Name = "panelAU_B";
            this.panelAU_B.Size = new System.Drawing.Size(89, 30);
            this.panelAU_B.TabIndex = 9;
            // 
            // textBoxAU_B
            // 
            this.textBoxAU_B.BackColor = System.Drawing.Color.Gainsboro;
            this.textBoxAU_B.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.textBoxAU_B.Location = new System.Drawing.Point(-1, -1);
            this.textBoxAU_B.Name = "textBoxAU_B";
            this.textBoxAU_B.Size = new System.Drawing.Size(89, 30);
            this.textBoxAU_B.TabIndex = 9;
            this.textBoxAU_B.Text = "b. Equiv factor";
            this.textBoxAU_B.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // panelAU_Mixed
            // 
            this.panelAU_Mixed.BackColor = System.Drawing.Color.Transparent;
            this.panelAU_Mixed.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panelAU_Mixed.Controls.Add(this.labelAU_HeaderI);
            this.panelAU_Mixed.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelAU_Mixed.Location = new System.Drawing.Point(0, 0);
            this.panelAU_Mixed.Name = "panelAU_Mixed";
            this.panelAU_Mixed.Size = new System.Drawing.Size(268, 21);
            this.panelAU_Mixed.TabIndex = 5;
            // 
            // labelAU_HeaderI
            // 
            this.labelAU_HeaderI.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelAU_HeaderI.Location = new System.Drawing.Point(0, 0);
            this.labelAU_HeaderI.Name = "labelAU_HeaderI";
            this.labelAU_HeaderI.Size = new System.Drawing.Size(266, 19);
            this.labelAU_HeaderI.TabIndex = 0;
            this.labelAU_HeaderI.Text = "I .Mixed Animal Units";
            this.labelAU_HeaderI.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // panelAU_AnimalType
            // 
            this.panelAU_AnimalType.BackColor = System.Drawing.Color.Gainsboro;
            this.panelAU_AnimalType.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panelAU_AnimalType.Controls.Add(this.labelAU_AnimalType);
            this.panelAU_AnimalType.Dock = System.Windows.Forms.DockStyle.Left;
            this.panelAU_AnimalType.Location = new System.Drawing.Point(0, 0);
            this.panelAU_AnimalType.Name = "panelAU_AnimalType";
            this.panelAU_AnimalType.Size = new System.Drawing.Size(270, 51);
            this.panelAU_AnimalType.TabIndex = 7;
            // 
            // labelAU_AnimalType
            // 
            this.labelAU_AnimalType.AutoSize = true;
            this.labelAU_AnimalType.Location = new System.Drawing.Point(90, 19);
            this.labelAU_AnimalType.Name = "labelAU_AnimalType";
            this.labelAU_AnimalType.Size = new System.Drawing.Size(79, 16);
            this.labelAU_AnimalType.TabIndex = 1;
            this.labelAU_AnimalType.Text = "Animal Type";
            // 
            // panelGrids
            // 
            this.panelGrids.Controls.Add(this.labelFedNumbers);
            this.panelGrids.Controls.Add(this.dataGridViewAUFed);
            this.panelGrids.Controls.Add(this.dataGridViewAU);
            this.panelGrids.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelGrids.Location = new System.Drawing.Point(139, 112);
            this.panelGrids.Name = "panelGrids";
            this.panelGrids.Size = new System.Drawing.Size(809, 381);
            this.panelGrids.TabIndex = 11;
            // 
            // labelFedNumbers
            // 
            this.labelFedNumbers.BackColor = System.Drawing.Color.Gainsboro;
            this.labelFedNumbers.Font = new System.Drawing.Font("Arial", 6.75F, (System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Italic), System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelFedNumbers.Location = new System.Drawing.Point(540, 20);
            this.labelFedNumbers.Name = "labelFedNumbers";
            this.labelFedNumbers.Size = new System.Drawing.Size(264, 17);
            this.labelFedNumbers.TabIndex = 11;
            this.labelFedNumbers.Text = "Fed numbers in this column comply with 40 CFRs 122.23";
            this.labelFedNumbers.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.toolTip1.SetToolTip(this.labelFedNumbers, "Fed numbers in this column comply with 40 CFRs 122.23");
            // 
            // dataGridViewAUFed
            // 
            this.dataGridViewAUFed.AllowUserToAddRows = false;
            this.dataGridViewAUFed.AllowUserToDeleteRows = false;
            this.dataGridViewAUFed.AllowUserToOrderColumns = true;
            this.dataGridViewAUFed.AllowUserToResizeColumns = false;
            this.dataGridViewAUFed.AllowUserToResizeRows = false;
            this.dataGridViewAUFed.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridViewAUFed.ColumnHeadersVisible = false;
            this.dataGridViewAUFed.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ColumnFedFactor,
            this.ColumnFedNumber,
            this.ColumnFedUnits});
            this.dataGridViewAUFed.Dock = System.Windows.Forms.DockStyle.Left;
            this.dataGridViewAUFed.Location = new System.Drawing.Point(538, 0);
            this.dataGridViewAUFed.MultiSelect = false;
            this.dataGridViewAUFed.Name = "dataGridViewAUFed";
            this.dataGridViewAUFed.ReadOnly = true;
            this.dataGridViewAUFed.RowHeadersVisible = false;
            this.dataGridViewAUFed.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.dataGridViewAUFed.Size = new System.Drawing.Size(267, 381);
            this.dataGridViewAUFed.TabIndex = 8;
            this.dataGridViewAUFed.SelectionChanged += new System.EventHandler(this.dataGridViewAUFed_SelectionChanged);
            // 
            // ColumnFedFactor
            // 
            styleFedFactor.BackColor = System.Drawing.Color.Lavender;
            this.ColumnFedFactor.DefaultCellStyle = styleFedFactor;
            this.ColumnFedFactor.HeaderText = "Factor";
            this.ColumnFedFactor.Name = "ColumnFedFactor";
            this.ColumnFedFactor.ReadOnly = true;
            this.ColumnFedFactor.Width = 87;
            // 
            // ColumnFedNumber
            // 
            styleFedNumber.BackColor = System.Drawing.Color.Lavender;
            this.ColumnFedNumber.DefaultCellStyle = styleFedNumber;
            this.ColumnFedNumber.HeaderText = "Number";
            this.ColumnFedNumber.Name = "ColumnFedNumber";
            this.ColumnFedNumber.ReadOnly = true;
            this.ColumnFedNumber.Width = 89;
            // 
            // ColumnFedUnits
            // 
            styleFedUnits.BackColor = System.Drawing.Color.Lavender;
            this.ColumnFedUnits.DefaultCellStyle = styleFedUnits;
            this.ColumnFedUnits.HeaderText = "Units";
            this.ColumnFedUnits.Name = "ColumnFedUnits";
            this.ColumnFedUnits.ReadOnly = true;
            this.ColumnFedUnits.Width = 89;
            // 
            // dataGridViewAU
            // 
            this.dataGridViewAU.AllowUserToAddRows = false;
            this.dataGridViewAU.AllowUserToDeleteRows = false;
            this.dataGridViewAU.AllowUserToOrderColumns = true;
            this.dataGridViewAU.AllowUserToResizeColumns = false;
            this.dataGridViewAU.AllowUserToResizeRows = false;
            this.dataGridViewAU.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridViewAU.ColumnHeadersVisible = false;
            this.dataGridViewAU.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ColumnAnimalType,
            this.ColumnStateFactor,
            this.ColumnStateNumber,
            this.ColumnStateUnits});
            this.dataGridViewAU.Dock = System.Windows.Forms.DockStyle.Left;
            this.dataGridViewAU.Location = new System.Drawing.Point(0, 0);
            this.dataGridViewAU.MultiSelect = false;
            this.dataGridViewAU.Name = "dataGridViewAU";
            this.dataGridViewAU.RowHeadersVisible = false;
            this.dataGridViewAU.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.dataGridViewAU.Size = new System.Drawing.Size(538, 381);
            this.dataGridViewAU.TabIndex = 7;
            this.dataGridViewAU.CellEndEdit += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridViewAU_CellEndEdit);
            this.dataGridViewAU.SelectionChanged += new System.EventHandler(this.dataGridViewAU_SelectionChanged);
            this.dataGridViewAU.Leave += new System.EventHandler(this.dataGridViewAU_Leave);
            // 
            // ColumnAnimalType
            // 
            styleAnimalType.BackColor = System.Drawing.Color.Lavender;
            this.ColumnAnimalType.DefaultCellStyle = styleAnimalType;
            this.ColumnAnimalType.HeaderText = "ColumnAnimalType";
            this.ColumnAnimalType.Name = "ColumnAnimalType";
            this.ColumnAnimalType.ReadOnly = true;
            this.ColumnAnimalType.Width = 268;
            // 
            // ColumnStateFactor
            // 
            styleStateFactor.BackColor = System.Drawing.Color.Lavender;
            this.ColumnStateFactor.DefaultCellStyle = styleStateFactor;
            this.ColumnStateFactor.HeaderText = "ColumnStateFactor";
            this.ColumnStateFactor.Name = "ColumnStateFactor";
            this.ColumnStateFactor.ReadOnly = true;
            this.ColumnStateFactor.Width = 89;
            // 
            // ColumnStateNumber
            // 
            styleStateNumber.Format = "N0";
            styleStateNumber.NullValue = null;
            this.ColumnStateNumber.DefaultCellStyle = styleStateNumber;
            this.ColumnStateNumber.HeaderText = "ColumnStateNumber";
            this.ColumnStateNumber.Name = "ColumnStateNumber";
            this.ColumnStateNumber.Width = 89;
            // 
            // ColumnStateUnits
            // 
            styleStateUnits.BackColor = System.Drawing.Color.Lavender;
            this.ColumnStateUnits.DefaultCellStyle = styleStateUnits;
            this.ColumnStateUnits.HeaderText = "ColumnStateUnits";
            this.ColumnStateUnits.Name = "ColumnStateUnits";
            this.ColumnStateUnits.ReadOnly = true;
            this.ColumnStateUnits.Width = 89;
            // 
            // panelTotal
            // 
            this.panelTotal.Controls.Add(this.labelAU_Total);
            this.panelTotal.Dock = System.Windows.Forms.DockStyle.Left;
            this.panelTotal.Location = new System.Drawing.Point(139, 493);
            this.panelTotal.Name = "panelTotal";
            this.panelTotal.Size = new System.Drawing.Size(270, 67);
            this.panelTotal.TabIndex = 12;
            // 
            // labelAU_Total
            // 
            this.labelAU_Total.Dock = System.Windows.Forms.DockStyle.Top;
            this.labelAU_Total.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelAU_Total.Location = new System.Drawing.Point(0, 0);
            this.labelAU_Total.Name = "labelAU_Total";
            this.labelAU_Total.Size = new System.Drawing.Size(270, 30);
            this.labelAU_Total.TabIndex = 1;
            this.labelAU_Total.Text = "Total Animal Units:";
            this.labelAU_Total.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // panelTotal_Mixed
            // 
            this.panelTotal_Mixed.Controls.Add(this.labelAU_TotalIAddAll);
            this.panelTotal_Mixed.Controls.Add(this.labelAU_TotalMixed);
            this.panelTotal_Mixed.Controls.Add(this.labelAU_TotalI);
            this.panelTotal_Mixed.Dock = System.Windows.Forms.DockStyle.Left;
            this.panelTotal_Mixed.Location = new System.Drawing.Point(409, 493);
            this.panelTotal_Mixed.Name = "panelTotal_Mixed";
            this.panelTotal_Mixed.Size = new System.Drawing.Size(268, 67);
            this.panelTotal_Mixed.TabIndex = 13;
            // 
            // labelAU_TotalIAddAll
            // 
            this.labelAU_TotalIAddAll.Dock = System.Windows.Forms.DockStyle.Top;
            this.labelAU_TotalIAddAll.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelAU_TotalIAddAll.Location = new System.Drawing.Point(0, 30);
            this.labelAU_TotalIAddAll.Name = "labelAU_TotalIAddAll";
            this.labelAU_TotalIAddAll.Size = new System.Drawing.Size(268, 24);
            this.labelAU_TotalIAddAll.TabIndex = 9;
            this.labelAU_TotalIAddAll.Text = "(add all rows above)";
            this.labelAU_TotalIAddAll.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // labelAU_TotalMixed
            // 
            this.labelAU_TotalMixed.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelAU_TotalMixed.Location = new System.Drawing.Point(203, 0);
            this.labelAU_TotalMixed.Name = "labelAU_TotalMixed";
            this.labelAU_TotalMixed.Size = new System.Drawing.Size(60, 30);
            this.labelAU_TotalMixed.TabIndex = 8;
            this.labelAU_TotalMixed.Text = "0";
            this.labelAU_TotalMixed.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // labelAU_TotalI
            // 
            this.labelAU_TotalI.Dock = System.Windows.Forms.DockStyle.Top;
            this.labelAU_TotalI.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelAU_TotalI.Location = new System.Drawing.Point(0, 0);
            this.labelAU_TotalI.Name = "labelAU_TotalI";
            this.labelAU_TotalI.Size = new System.Drawing.Size(268, 30);
            this.labelAU_TotalI.TabIndex = 7;
            this.labelAU_TotalI.Text = "Total Mixed Animal Units = ";
            this.labelAU_TotalI.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // panelTotal_NonMixed
            // 
            this.panelTotal_NonMixed.Controls.Add(this.labelAU_TotalIIEnter2);
            this.panelTotal_NonMixed.Controls.Add(this.labelAU_TotalIIEnter1);
            this.panelTotal_NonMixed.Controls.Add(this.labelAU_TotalNonMixed);
            this.panelTotal_NonMixed.Controls.Add(this.labelAU_TotalII);
            this.panelTotal_NonMixed.Dock = System.Windows.Forms.DockStyle.Left;
            this.panelTotal_NonMixed.Location = new System.Drawing.Point(677, 493);
            this.panelTotal_NonMixed.Name = "panelTotal_NonMixed";
            this.panelTotal_NonMixed.Size = new System.Drawing.Size(268, 67);
            this.panelTotal_NonMixed.TabIndex = 14;
            // 
            // labelAU_TotalIIEnter2
            // 
            this.labelAU_TotalIIEnter2.Dock = System.Windows.Forms.DockStyle.Top;
            this.labelAU_TotalIIEnter2.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelAU_TotalIIEnter2.Location = new System.Drawing.Point(0, 45);
            this.labelAU_TotalIIEnter2.Name = "labelAU_TotalIIEnter2";
            this.labelAU_TotalIIEnter2.Size = new System.Drawing.Size(268, 18);
            this.labelAU_TotalIIEnter2.TabIndex = 17;
            this.labelAU_TotalIIEnter2.Text = "any row above: DO NOT add the totals)";
            this.labelAU_TotalIIEnter2.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // labelAU_TotalIIEnter1
            // 
            this.labelAU_TotalIIEnter1.Dock = System.Windows.Forms.DockStyle.Top;
            this.labelAU_TotalIIEnter1.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelAU_TotalIIEnter1.Location = new System.Drawing.Point(0, 30);
            this.labelAU_TotalIIEnter1.Name = "labelAU_TotalIIEnter1";
            this.labelAU_TotalIIEnter1.Size = new System.Drawing.Size(268, 15);
            this.labelAU_TotalIIEnter1.TabIndex = 16;
            this.labelAU_TotalIIEnter1.Text = "(Enter the single highest number from";
            this.labelAU_TotalIIEnter1.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // labelAU_TotalNonMixed
            // 
            this.labelAU_TotalNonMixed.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelAU_TotalNonMixed.Location = new System.Drawing.Point(203, 0);
            this.labelAU_TotalNonMixed.Name = "labelAU_TotalNonMixed";
            this.labelAU_TotalNonMixed.Size = new System.Drawing.Size(60, 30);
            this.labelAU_TotalNonMixed.TabIndex = 14;
            this.labelAU_TotalNonMixed.Text = "0";
            this.labelAU_TotalNonMixed.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // labelAU_TotalII
            // 
            this.labelAU_TotalII.Dock = System.Windows.Forms.DockStyle.Top;
            this.labelAU_TotalII.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelAU_TotalII.Location = new System.Drawing.Point(0, 0);
            this.labelAU_TotalII.Name = "labelAU_TotalII";
            this.labelAU_TotalII.Size = new System.Drawing.Size(268, 30);
            this.labelAU_TotalII.TabIndex = 12;
            this.labelAU_TotalII.Text = "Total Non-Mixed Animal Units = ";
            this.labelAU_TotalII.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // UserControlAnimalUnitsGrid
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.panelTotal_NonMixed);
            this.Controls.Add(this.panelTotal_Mixed);
            this.Controls.Add(this.panelTotal);
            this.Controls.Add(this.panelGrids);
            this.Controls.Add(this.panelHeader);
            this.Controls.Add(this.panelAU_Title);
            this.Controls.Add(this.panelAnimalUnits29);
            this.Controls.Add(this.panelAU_00BorderLeft);
            this.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.Name = "UserControlAnimalUnitsGrid";
            this.Size = new System.Drawing.Size(948, 560);
            this.Load += new System.EventHandler(this.UserControlAnimalUnitsGrid_Load);
            this.VisibleChanged += new System.EventHandler(this.UserControlAnimalUnitsGrid_VisibleChanged);
            this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.UserControlAnimalUnitsGrid_HelpRequested);
            this.panelAU_00BorderLeft.ResumeLayout(false);
            this.panelAnimalUnits29.ResumeLayout(false);
            this.panelAnimalUnits29.PerformLayout();
            this.panelAU_Title.ResumeLayout(false);
            this.panelHeader.ResumeLayout(false);
            this.panelAnimalUnits_Fed.ResumeLayout(false);
            this.panelAU_G.ResumeLayout(false);
            this.panelAU_F.ResumeLayout(false);
            this.panelAU_E.ResumeLayout(false);
            this.panelAU_NonMixed.ResumeLayout(false);
            this.panelAU_AnimalUnits.ResumeLayout(false);
            this.panelAU_D.ResumeLayout(false);
            this.panelAU_C.ResumeLayout(false);
            this.panelAU_B.ResumeLayout(false);
            this.panelAU_Mixed.ResumeLayout(false);
            this.panelAU_AnimalType.ResumeLayout(false);
            this.panelAU_AnimalType.PerformLayout();
            this.panelGrids.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewAUFed)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewAU)).EndInit();
            this.panelTotal.ResumeLayout(false);
            this.panelTotal_Mixed.ResumeLayout(false);
            this.panelTotal_NonMixed.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}

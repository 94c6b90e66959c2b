namespace SnapPlusV2.Tabs
{
    partial class UserControlSoilTest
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
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle6 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle7 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle8 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle9 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle10 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle11 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle12 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle13 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle14 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle15 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle16 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle17 = new System.Windows.Forms.DataGridViewCellStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UserControlSoilTest));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle18 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle19 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle20 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle21 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle22 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle23 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle24 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle25 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle26 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle27 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle28 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle29 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle30 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle31 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle32 = new System.Windows.Forms.DataGridViewCellStyle();
            this.panelSoilTestTop = new System.Windows.Forms.Panel();
            this.labelSoilTestField = new System.Windows.Forms.Label();
            this.labelSoilTestHistory = new System.Windows.Forms.Label();
            this.panelSoilTestUL = new System.Windows.Forms.Panel();
            this.panelSoilTestCritical = new System.Windows.Forms.Panel();
            this.labelSoilTestCritical = new System.Windows.Forms.Label();
            this.labelSoilTestCriticalHeader = new System.Windows.Forms.Label();
            this.panelSoilTestCounty = new System.Windows.Forms.Panel();
            this.labelSoilTestCounty = new System.Windows.Forms.Label();
            this.labelSoilTestCounty1 = new System.Windows.Forms.Label();
            this.panelSoilTestTexture = new System.Windows.Forms.Panel();
            this.labelSoilTestTexture = new System.Windows.Forms.Label();
            this.labelSoilTestTexture1 = new System.Windows.Forms.Label();
            this.panelSoilTestFertility = new System.Windows.Forms.Panel();
            this.labelSoilTestFertility = new System.Windows.Forms.Label();
            this.labelSoilTestFertility1 = new System.Windows.Forms.Label();
            this.panelSoilTestSoilSym = new System.Windows.Forms.Panel();
            this.labelSoilTestSoilSym = new System.Windows.Forms.Label();
            this.labelSoilTestSoilSymbol1 = new System.Windows.Forms.Label();
            this.panelSoilTestSoilName = new System.Windows.Forms.Panel();
            this.labelSoilTestSoilName = new System.Windows.Forms.Label();
            this.labelSoilTestSoilName1 = new System.Windows.Forms.Label();
            this.panelSoilTestSlope = new System.Windows.Forms.Panel();
            this.labelSoilTestSlope = new System.Windows.Forms.Label();
            this.labelSoilTestSlope1 = new System.Windows.Forms.Label();
            this.panelSoilTestAcres = new System.Windows.Forms.Panel();
            this.labelSoilTestAcres = new System.Windows.Forms.Label();
            this.labelSoilTestAcres1 = new System.Windows.Forms.Label();
            this.splitContainerSoilTest = new System.Windows.Forms.SplitContainer();
            this.dataGridViewSoilTests = new System.Windows.Forms.DataGridView();
            this.SoilTestSampleDate = new SnapPlus.UI.CustomColumn.CalendarColumn();
            this.SoilTestLabName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.SoilTestLabNumber = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.SoilTestPlowDepth = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.SoilTestDensity = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.SoilTestAvgPH = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.SoilTestAvgOM = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.SoilTestAvgP = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.SoilTestAvgK = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.SoilTestAvgCA = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.SoilTestAvgMG = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.SoilTestAvgB = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.SoilTestAvgMN = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.SoilTestAvgZN = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.SoilTestAvgS = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.SoilTestAvgCEC = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.panelSoilTestPage = new System.Windows.Forms.Panel();
            this.panelSoilTest = new System.Windows.Forms.Panel();
            this.buttonSoilTestAdd = new System.Windows.Forms.Button();
            this.buttonSoilTestDelete = new System.Windows.Forms.Button();
            this.buttonSoilTestImport = new System.Windows.Forms.Button();
            this.dataGridViewSoilSamples = new System.Windows.Forms.DataGridView();
            this.panelNutrientCenter = new System.Windows.Forms.Panel();
            this.panelSoilTestSample = new System.Windows.Forms.Panel();
            this.labelSoilTestDate = new System.Windows.Forms.Label();
            this.labelSoilTestSamples = new System.Windows.Forms.Label();
            this.buttonSoilTestSampleDelete = new System.Windows.Forms.Button();
            this.buttonSoilTestSampleAdd = new System.Windows.Forms.Button();
            this.panelSoilTestsRequired = new System.Windows.Forms.Panel();
            this.buttonSoil = new System.Windows.Forms.Button();
            this.labelSoilSampleNonResponsive = new System.Windows.Forms.Label();
            this.labelSoilSampleCount = new System.Windows.Forms.Label();
            this.labelSoilSampleRec = new System.Windows.Forms.Label();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.SoilSampleName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.SoilSamplePh = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.SoilSampleOM = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.SoilSampleP = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.SoilSampleK = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.SoilSampleBpH = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.SoilSampleCa = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.SoilSampleMg = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.SoilSampleB = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.SoilSampleMn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.SoilSampleZn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.SoilSampleS = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.SoilSampleCEC = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.SoilSampleNotes = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.panelSoilTestTop.SuspendLayout();
            this.panelSoilTestUL.SuspendLayout();
            this.panelSoilTestCritical.SuspendLayout();
            this.panelSoilTestCounty.SuspendLayout();
            this.panelSoilTestTexture.SuspendLayout();
            this.panelSoilTestFertility.SuspendLayout();
            this.panelSoilTestSoilSym.SuspendLayout();
            this.panelSoilTestSoilName.SuspendLayout();
            this.panelSoilTestSlope.SuspendLayout();
            this.panelSoilTestAcres.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerSoilTest)).BeginInit();
            this.splitContainerSoilTest.Panel1.SuspendLayout();
            this.splitContainerSoilTest.Panel2.SuspendLayout();
            this.splitContainerSoilTest.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewSoilTests)).BeginInit();
            this.panelSoilTestPage.SuspendLayout();
            this.panelSoilTest.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewSoilSamples)).BeginInit();
            this.panelNutrientCenter.SuspendLayout();
            this.panelSoilTestSample.SuspendLayout();
            this.panelSoilTestsRequired.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelSoilTestTop
            // 
            this.panelSoilTestTop.Controls.Add(this.labelSoilTestField);
            this.panelSoilTestTop.Controls.Add(this.labelSoilTestHistory);
            this.panelSoilTestTop.Controls.Add(this.panelSoilTestUL);
            this.panelSoilTestTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelSoilTestTop.Location = new System.Drawing.Point(0, 0);
            this.panelSoilTestTop.Name = "panelSoilTestTop";
            this.panelSoilTestTop.Size = new System.Drawing.Size(994, 75);
            this.panelSoilTestTop.TabIndex = 0;
            // 
            // labelSoilTestField
            // 
            this.labelSoilTestField.AutoSize = true;
            this.labelSoilTestField.Font = new System.Drawing.Font("Arial", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelSoilTestField.ForeColor = System.Drawing.SystemColors.ControlText;
            this.labelSoilTestField.Location = new System.Drawing.Point(200, 6);
            this.labelSoilTestField.Name = "labelSoilTestField";
            this.labelSoilTestField.Size = new System.Drawing.Size(85, 18);
            this.labelSoilTestField.TabIndex = 1;
            this.labelSoilTestField.Text = "Field name";
            this.labelSoilTestField.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // labelSoilTestHistory
            // 
            this.labelSoilTestHistory.AutoSize = true;
            this.labelSoilTestHistory.Font = new System.Drawing.Font("Arial", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelSoilTestHistory.ForeColor = System.Drawing.SystemColors.ControlText;
            this.labelSoilTestHistory.Location = new System.Drawing.Point(19, 6);
            this.labelSoilTestHistory.Name = "labelSoilTestHistory";
            this.labelSoilTestHistory.Size = new System.Drawing.Size(181, 18);
            this.labelSoilTestHistory.TabIndex = 0;
            this.labelSoilTestHistory.Text = "Soil test history for field:";
            this.labelSoilTestHistory.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // panelSoilTestUL
            // 
            this.panelSoilTestUL.Controls.Add(this.panelSoilTestCritical);
            this.panelSoilTestUL.Controls.Add(this.panelSoilTestCounty);
            this.panelSoilTestUL.Controls.Add(this.panelSoilTestTexture);
            this.panelSoilTestUL.Controls.Add(this.panelSoilTestFertility);
            this.panelSoilTestUL.Controls.Add(this.panelSoilTestSoilSym);
            this.panelSoilTestUL.Controls.Add(this.panelSoilTestSoilName);
            this.panelSoilTestUL.Controls.Add(this.panelSoilTestSlope);
            this.panelSoilTestUL.Controls.Add(this.panelSoilTestAcres);
            this.panelSoilTestUL.Dock = System.Windows.Forms.DockStyle.Right;
            this.panelSoilTestUL.Location = new System.Drawing.Point(258, 0);
            this.panelSoilTestUL.Name = "panelSoilTestUL";
            this.panelSoilTestUL.Size = new System.Drawing.Size(736, 75);
            this.panelSoilTestUL.TabIndex = 1;
            // 
            // panelSoilTestCritical
            // 
            this.panelSoilTestCritical.Controls.Add(this.labelSoilTestCritical);
            this.panelSoilTestCritical.Controls.Add(this.labelSoilTestCriticalHeader);
            this.panelSoilTestCritical.Location = new System.Drawing.Point(266, 1);
            this.panelSoilTestCritical.Name = "panelSoilTestCritical";
            this.panelSoilTestCritical.Size = new System.Drawing.Size(75, 75);
            this.panelSoilTestCritical.TabIndex = 45;
            // 
            // labelSoilTestCritical
            // 
            this.labelSoilTestCritical.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelSoilTestCritical.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelSoilTestCritical.Location = new System.Drawing.Point(0, 38);
            this.labelSoilTestCritical.Name = "labelSoilTestCritical";
            this.labelSoilTestCritical.Size = new System.Drawing.Size(75, 37);
            this.labelSoilTestCritical.TabIndex = 40;
            this.labelSoilTestCritical.Text = "Critical:";
            this.labelSoilTestCritical.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // labelSoilTestCriticalHeader
            // 
            this.labelSoilTestCriticalHeader.Dock = System.Windows.Forms.DockStyle.Top;
            this.labelSoilTestCriticalHeader.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelSoilTestCriticalHeader.Location = new System.Drawing.Point(0, 0);
            this.labelSoilTestCriticalHeader.Name = "labelSoilTestCriticalHeader";
            this.labelSoilTestCriticalHeader.Size = new System.Drawing.Size(75, 38);
            this.labelSoilTestCriticalHeader.TabIndex = 39;
            this.labelSoilTestCriticalHeader.Text = "Field Soils:";
            this.labelSoilTestCriticalHeader.TextAlign = System.Drawing.ContentAlignment.BottomRight;
            // 
            // panelSoilTestCounty
            // 
            this.panelSoilTestCounty.Controls.Add(this.labelSoilTestCounty);
            this.panelSoilTestCounty.Controls.Add(this.labelSoilTestCounty1);
            this.panelSoilTestCounty.Location = new System.Drawing.Point(2, 2);
            this.panelSoilTestCounty.Name = "panelSoilTestCounty";
            this.panelSoilTestCounty.Size = new System.Drawing.Size(95, 71);
            this.panelSoilTestCounty.TabIndex = 44;
            // 
            // labelSoilTestCounty
            // 
            this.labelSoilTestCounty.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelSoilTestCounty.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelSoilTestCounty.Location = new System.Drawing.Point(0, 38);
            this.labelSoilTestCounty.Name = "labelSoilTestCounty";
            this.labelSoilTestCounty.Size = new System.Drawing.Size(95, 33);
            this.labelSoilTestCounty.TabIndex = 2;
            this.labelSoilTestCounty.Text = "Dane";
            this.labelSoilTestCounty.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // labelSoilTestCounty1
            // 
            this.labelSoilTestCounty1.Dock = System.Windows.Forms.DockStyle.Top;
            this.labelSoilTestCounty1.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelSoilTestCounty1.Location = new System.Drawing.Point(0, 0);
            this.labelSoilTestCounty1.Name = "labelSoilTestCounty1";
            this.labelSoilTestCounty1.Size = new System.Drawing.Size(95, 38);
            this.labelSoilTestCounty1.TabIndex = 0;
            this.labelSoilTestCounty1.Text = "County";
            this.labelSoilTestCounty1.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            // 
            // panelSoilTestTexture
            // 
            this.panelSoilTestTexture.Controls.Add(this.labelSoilTestTexture);
            this.panelSoilTestTexture.Controls.Add(this.labelSoilTestTexture1);
            this.panelSoilTestTexture.Location = new System.Drawing.Point(637, 1);
            this.panelSoilTestTexture.Name = "panelSoilTestTexture";
            this.panelSoilTestTexture.Size = new System.Drawing.Size(98, 71);
            this.panelSoilTestTexture.TabIndex = 43;
            // 
            // labelSoilTestTexture
            // 
            this.labelSoilTestTexture.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelSoilTestTexture.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelSoilTestTexture.Location = new System.Drawing.Point(0, 38);
            this.labelSoilTestTexture.Name = "labelSoilTestTexture";
            this.labelSoilTestTexture.Size = new System.Drawing.Size(98, 33);
            this.labelSoilTestTexture.TabIndex = 1;
            this.labelSoilTestTexture.Text = "silt loam";
            this.labelSoilTestTexture.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // labelSoilTestTexture1
            // 
            this.labelSoilTestTexture1.Dock = System.Windows.Forms.DockStyle.Top;
            this.labelSoilTestTexture1.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelSoilTestTexture1.Location = new System.Drawing.Point(0, 0);
            this.labelSoilTestTexture1.Name = "labelSoilTestTexture1";
            this.labelSoilTestTexture1.Size = new System.Drawing.Size(98, 38);
            this.labelSoilTestTexture1.TabIndex = 0;
            this.labelSoilTestTexture1.Text = "Soil Texture";
            this.labelSoilTestTexture1.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            // 
            // panelSoilTestFertility
            // 
            this.panelSoilTestFertility.Controls.Add(this.labelSoilTestFertility);
            this.panelSoilTestFertility.Controls.Add(this.labelSoilTestFertility1);
            this.panelSoilTestFertility.Location = new System.Drawing.Point(549, 1);
            this.panelSoilTestFertility.Name = "panelSoilTestFertility";
            this.panelSoilTestFertility.Size = new System.Drawing.Size(87, 71);
            this.panelSoilTestFertility.TabIndex = 42;
            // 
            // labelSoilTestFertility
            // 
            this.labelSoilTestFertility.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelSoilTestFertility.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelSoilTestFertility.Location = new System.Drawing.Point(0, 38);
            this.labelSoilTestFertility.Name = "labelSoilTestFertility";
            this.labelSoilTestFertility.Size = new System.Drawing.Size(87, 33);
            this.labelSoilTestFertility.TabIndex = 1;
            this.labelSoilTestFertility.Text = "C";
            this.labelSoilTestFertility.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // labelSoilTestFertility1
            // 
            this.labelSoilTestFertility1.Dock = System.Windows.Forms.DockStyle.Top;
            this.labelSoilTestFertility1.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelSoilTestFertility1.Location = new System.Drawing.Point(0, 0);
            this.labelSoilTestFertility1.Name = "labelSoilTestFertility1";
            this.labelSoilTestFertility1.Size = new System.Drawing.Size(87, 38);
            this.labelSoilTestFertility1.TabIndex = 0;
            this.labelSoilTestFertility1.Text = "Subsoil Fertility";
            this.labelSoilTestFertility1.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            // 
            // panelSoilTestSoilSym
            // 
            this.panelSoilTestSoilSym.Controls.Add(this.labelSoilTestSoilSym);
            this.panelSoilTestSoilSym.Controls.Add(this.labelSoilTestSoilSymbol1);
            this.panelSoilTestSoilSym.Location = new System.Drawing.Point(454, 1);
            this.panelSoilTestSoilSym.Name = "panelSoilTestSoilSym";
            this.panelSoilTestSoilSym.Size = new System.Drawing.Size(93, 71);
            this.panelSoilTestSoilSym.TabIndex = 41;
            // 
            // labelSoilTestSoilSym
            // 
            this.labelSoilTestSoilSym.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelSoilTestSoilSym.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelSoilTestSoilSym.Location = new System.Drawing.Point(0, 38);
            this.labelSoilTestSoilSym.Name = "labelSoilTestSoilSym";
            this.labelSoilTestSoilSym.Size = new System.Drawing.Size(93, 33);
            this.labelSoilTestSoilSym.TabIndex = 1;
            this.labelSoilTestSoilSym.Text = "KnB";
            this.labelSoilTestSoilSym.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // labelSoilTestSoilSymbol1
            // 
            this.labelSoilTestSoilSymbol1.Dock = System.Windows.Forms.DockStyle.Top;
            this.labelSoilTestSoilSymbol1.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelSoilTestSoilSymbol1.Location = new System.Drawing.Point(0, 0);
            this.labelSoilTestSoilSymbol1.Name = "labelSoilTestSoilSymbol1";
            this.labelSoilTestSoilSymbol1.Size = new System.Drawing.Size(93, 38);
            this.labelSoilTestSoilSymbol1.TabIndex = 0;
            this.labelSoilTestSoilSymbol1.Text = "Soil Symbol";
            this.labelSoilTestSoilSymbol1.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            // 
            // panelSoilTestSoilName
            // 
            this.panelSoilTestSoilName.Controls.Add(this.labelSoilTestSoilName);
            this.panelSoilTestSoilName.Controls.Add(this.labelSoilTestSoilName1);
            this.panelSoilTestSoilName.Location = new System.Drawing.Point(342, 1);
            this.panelSoilTestSoilName.Name = "panelSoilTestSoilName";
            this.panelSoilTestSoilName.Size = new System.Drawing.Size(111, 71);
            this.panelSoilTestSoilName.TabIndex = 40;
            // 
            // labelSoilTestSoilName
            // 
            this.labelSoilTestSoilName.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelSoilTestSoilName.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelSoilTestSoilName.Location = new System.Drawing.Point(0, 38);
            this.labelSoilTestSoilName.Name = "labelSoilTestSoilName";
            this.labelSoilTestSoilName.Size = new System.Drawing.Size(111, 33);
            this.labelSoilTestSoilName.TabIndex = 1;
            this.labelSoilTestSoilName.Text = "KEWAUNEE";
            this.labelSoilTestSoilName.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // labelSoilTestSoilName1
            // 
            this.labelSoilTestSoilName1.Dock = System.Windows.Forms.DockStyle.Top;
            this.labelSoilTestSoilName1.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelSoilTestSoilName1.Location = new System.Drawing.Point(0, 0);
            this.labelSoilTestSoilName1.Name = "labelSoilTestSoilName1";
            this.labelSoilTestSoilName1.Size = new System.Drawing.Size(111, 38);
            this.labelSoilTestSoilName1.TabIndex = 0;
            this.labelSoilTestSoilName1.Text = "Soil Name";
            this.labelSoilTestSoilName1.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            // 
            // panelSoilTestSlope
            // 
            this.panelSoilTestSlope.Controls.Add(this.labelSoilTestSlope);
            this.panelSoilTestSlope.Controls.Add(this.labelSoilTestSlope1);
            this.panelSoilTestSlope.Location = new System.Drawing.Point(184, 1);
            this.panelSoilTestSlope.Name = "panelSoilTestSlope";
            this.panelSoilTestSlope.Size = new System.Drawing.Size(82, 70);
            this.panelSoilTestSlope.TabIndex = 39;
            // 
            // labelSoilTestSlope
            // 
            this.labelSoilTestSlope.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelSoilTestSlope.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelSoilTestSlope.Location = new System.Drawing.Point(0, 38);
            this.labelSoilTestSlope.Name = "labelSoilTestSlope";
            this.labelSoilTestSlope.Size = new System.Drawing.Size(82, 32);
            this.labelSoilTestSlope.TabIndex = 1;
            this.labelSoilTestSlope.Text = "4%";
            this.labelSoilTestSlope.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // labelSoilTestSlope1
            // 
            this.labelSoilTestSlope1.Dock = System.Windows.Forms.DockStyle.Top;
            this.labelSoilTestSlope1.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelSoilTestSlope1.Location = new System.Drawing.Point(0, 0);
            this.labelSoilTestSlope1.Name = "labelSoilTestSlope1";
            this.labelSoilTestSlope1.Size = new System.Drawing.Size(82, 38);
            this.labelSoilTestSlope1.TabIndex = 0;
            this.labelSoilTestSlope1.Text = "Slope";
            this.labelSoilTestSlope1.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            // 
            // panelSoilTestAcres
            // 
            this.panelSoilTestAcres.Controls.Add(this.labelSoilTestAcres);
            this.panelSoilTestAcres.Controls.Add(this.labelSoilTestAcres1);
            this.panelSoilTestAcres.Location = new System.Drawing.Point(102, 1);
            this.panelSoilTestAcres.Name = "panelSoilTestAcres";
            this.panelSoilTestAcres.Size = new System.Drawing.Size(82, 71);
            this.panelSoilTestAcres.TabIndex = 38;
            // 
            // labelSoilTestAcres
            // 
            this.labelSoilTestAcres.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelSoilTestAcres.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelSoilTestAcres.Location = new System.Drawing.Point(0, 38);
            this.labelSoilTestAcres.Name = "labelSoilTestAcres";
            this.labelSoilTestAcres.Size = new System.Drawing.Size(82, 33);
            this.labelSoilTestAcres.TabIndex = 1;
            this.labelSoilTestAcres.Text = "5.0";
            this.labelSoilTestAcres.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // labelSoilTestAcres1
            // 
            this.labelSoilTestAcres1.Dock = System.Windows.Forms.DockStyle.Top;
            this.labelSoilTestAcres1.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelSoilTestAcres1.Location = new System.Drawing.Point(0, 0);
            this.labelSoilTestAcres1.Name = "labelSoilTestAcres1";
            this.labelSoilTestAcres1.Size = new System.Drawing.Size(82, 38);
            this.labelSoilTestAcres1.TabIndex = 0;
            this.labelSoilTestAcres1.Text = "Acres";
            this.labelSoilTestAcres1.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            // 
            // splitContainerSoilTest
            // 
            this.splitContainerSoilTest.BackColor = System.Drawing.SystemColors.HotTrack;
            this.splitContainerSoilTest.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.splitContainerSoilTest.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainerSoilTest.Location = new System.Drawing.Point(0, 75);
            this.splitContainerSoilTest.Name = "splitContainerSoilTest";
            this.splitContainerSoilTest.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitContainerSoilTest.Panel1
            // 
            this.splitContainerSoilTest.Panel1.BackColor = System.Drawing.SystemColors.Control;
            this.splitContainerSoilTest.Panel1.Controls.Add(this.dataGridViewSoilTests);
            this.splitContainerSoilTest.Panel1.Controls.Add(this.panelSoilTestPage);
            // 
            // splitContainerSoilTest.Panel2
            // 
            this.splitContainerSoilTest.Panel2.BackColor = System.Drawing.SystemColors.Control;
            this.splitContainerSoilTest.Panel2.Controls.Add(this.dataGridViewSoilSamples);
            this.splitContainerSoilTest.Panel2.Controls.Add(this.panelNutrientCenter);
            this.splitContainerSoilTest.Size = new System.Drawing.Size(994, 740);
            this.splitContainerSoilTest.SplitterDistance = 162;
            this.splitContainerSoilTest.TabIndex = 1;
            this.splitContainerSoilTest.SplitterMoved += new System.Windows.Forms.SplitterEventHandler(this.splitContainerSoilTest_SplitterMoved);
            // 
            // dataGridViewSoilTests
            // 
            this.dataGridViewSoilTests.AllowUserToAddRows = false;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridViewSoilTests.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.dataGridViewSoilTests.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridViewSoilTests.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.SoilTestSampleDate,
            this.SoilTestLabName,
            this.SoilTestLabNumber,
            this.SoilTestPlowDepth,
            this.SoilTestDensity,
            this.SoilTestAvgPH,
            this.SoilTestAvgOM,
            this.SoilTestAvgP,
            this.SoilTestAvgK,
            this.SoilTestAvgCA,
            this.SoilTestAvgMG,
            this.SoilTestAvgB,
            this.SoilTestAvgMN,
            this.SoilTestAvgZN,
            this.SoilTestAvgS,
            this.SoilTestAvgCEC});
            this.dataGridViewSoilTests.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dataGridViewSoilTests.EditMode = System.Windows.Forms.DataGridViewEditMode.EditOnEnter;
            this.dataGridViewSoilTests.Location = new System.Drawing.Point(0, 40);
            this.dataGridViewSoilTests.MultiSelect = false;
            this.dataGridViewSoilTests.Name = "dataGridViewSoilTests";
            this.dataGridViewSoilTests.RowHeadersWidth = 30;
            this.dataGridViewSoilTests.RowTemplate.Height = 24;
            this.dataGridViewSoilTests.Size = new System.Drawing.Size(990, 118);
            this.dataGridViewSoilTests.TabIndex = 1;
            this.dataGridViewSoilTests.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridViewSoilTests_CellValueChanged);
            this.dataGridViewSoilTests.ColumnHeaderMouseClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dataGridViewSoilSamples_ColumnHeaderMouseClick);
            this.dataGridViewSoilTests.ColumnWidthChanged += new System.Windows.Forms.DataGridViewColumnEventHandler(this.dataGridViewSoilTests_ColumnWidthChanged);
            this.dataGridViewSoilTests.CurrentCellDirtyStateChanged += new System.EventHandler(this.dataGridViewSoilTests_CurrentCellDirtyStateChanged);
            this.dataGridViewSoilTests.DataError += new System.Windows.Forms.DataGridViewDataErrorEventHandler(this.dataGridViewSoilTests_DataError);
            this.dataGridViewSoilTests.RowEnter += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridViewSoilTests_RowEnter);
            this.dataGridViewSoilTests.RowHeaderMouseClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dataGridViewSoilSamples_RowHeaderMouseClick);
            this.dataGridViewSoilTests.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.UserControlSoilTest_HelpRequested);
            // 
            // SoilTestSampleDate
            // 
            this.SoilTestSampleDate.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.SoilTestSampleDate.DataPropertyName = "TestDate";
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.SoilTestSampleDate.DefaultCellStyle = dataGridViewCellStyle2;
            this.SoilTestSampleDate.HeaderText = "Test Date";
            this.SoilTestSampleDate.MinimumWidth = 20;
            this.SoilTestSampleDate.Name = "SoilTestSampleDate";
            this.SoilTestSampleDate.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.SoilTestSampleDate.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            // 
            // SoilTestLabName
            // 
            this.SoilTestLabName.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.SoilTestLabName.DataPropertyName = "LabName";
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.SoilTestLabName.DefaultCellStyle = dataGridViewCellStyle3;
            this.SoilTestLabName.HeaderText = "Soil Test Lab";
            this.SoilTestLabName.MinimumWidth = 20;
            this.SoilTestLabName.Name = "SoilTestLabName";
            // 
            // SoilTestLabNumber
            // 
            this.SoilTestLabNumber.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.SoilTestLabNumber.DataPropertyName = "LabNumber";
            dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.SoilTestLabNumber.DefaultCellStyle = dataGridViewCellStyle4;
            this.SoilTestLabNumber.HeaderText = "Lab Number";
            this.SoilTestLabNumber.MinimumWidth = 20;
            this.SoilTestLabNumber.Name = "SoilTestLabNumber";
            this.SoilTestLabNumber.Width = 70;
            // 
            // SoilTestPlowDepth
            // 
            this.SoilTestPlowDepth.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.SoilTestPlowDepth.DataPropertyName = "PlowDepth";
            dataGridViewCellStyle5.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle5.Format = "#0.#";
            dataGridViewCellStyle5.NullValue = "0.0";
            this.SoilTestPlowDepth.DefaultCellStyle = dataGridViewCellStyle5;
            this.SoilTestPlowDepth.HeaderText = "Plow Depth (inches)";
            this.SoilTestPlowDepth.MinimumWidth = 20;
            this.SoilTestPlowDepth.Name = "SoilTestPlowDepth";
            this.SoilTestPlowDepth.Width = 60;
            // 
            // SoilTestDensity
            // 
            this.SoilTestDensity.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.SoilTestDensity.DataPropertyName = "SampleDensity";
            dataGridViewCellStyle6.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle6.Format = "F3";
            dataGridViewCellStyle6.NullValue = "0";
            this.SoilTestDensity.DefaultCellStyle = dataGridViewCellStyle6;
            this.SoilTestDensity.HeaderText = "Samples per Acre";
            this.SoilTestDensity.MinimumWidth = 20;
            this.SoilTestDensity.Name = "SoilTestDensity";
            this.SoilTestDensity.ReadOnly = true;
            this.SoilTestDensity.Visible = false;
            this.SoilTestDensity.Width = 70;
            // 
            // SoilTestAvgPH
            // 
            this.SoilTestAvgPH.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.SoilTestAvgPH.DataPropertyName = "AvgpH";
            dataGridViewCellStyle7.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle7.Format = "F1";
            dataGridViewCellStyle7.NullValue = "0";
            this.SoilTestAvgPH.DefaultCellStyle = dataGridViewCellStyle7;
            this.SoilTestAvgPH.HeaderText = "Avg pH";
            this.SoilTestAvgPH.MinimumWidth = 20;
            this.SoilTestAvgPH.Name = "SoilTestAvgPH";
            this.SoilTestAvgPH.ReadOnly = true;
            this.SoilTestAvgPH.Width = 50;
            // 
            // SoilTestAvgOM
            // 
            this.SoilTestAvgOM.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.SoilTestAvgOM.DataPropertyName = "AvgOM";
            dataGridViewCellStyle8.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle8.Format = "F1";
            dataGridViewCellStyle8.NullValue = "0";
            this.SoilTestAvgOM.DefaultCellStyle = dataGridViewCellStyle8;
            this.SoilTestAvgOM.HeaderText = "Avg OM (%)";
            this.SoilTestAvgOM.MinimumWidth = 20;
            this.SoilTestAvgOM.Name = "SoilTestAvgOM";
            this.SoilTestAvgOM.ReadOnly = true;
            this.SoilTestAvgOM.Width = 50;
            // 
            // SoilTestAvgP
            // 
            this.SoilTestAvgP.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.SoilTestAvgP.DataPropertyName = "AvgP";
            dataGridViewCellStyle9.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle9.Format = "F0";
            this.SoilTestAvgP.DefaultCellStyle = dataGridViewCellStyle9;
            this.SoilTestAvgP.HeaderText = "Avg P (ppm)";
            this.SoilTestAvgP.MinimumWidth = 20;
            this.SoilTestAvgP.Name = "SoilTestAvgP";
            this.SoilTestAvgP.ReadOnly = true;
            this.SoilTestAvgP.Width = 50;
            // 
            // SoilTestAvgK
            // 
            this.SoilTestAvgK.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.SoilTestAvgK.DataPropertyName = "AvgK";
            dataGridViewCellStyle10.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle10.Format = "F0";
            this.SoilTestAvgK.DefaultCellStyle = dataGridViewCellStyle10;
            this.SoilTestAvgK.HeaderText = "Avg K (ppm)";
            this.SoilTestAvgK.MinimumWidth = 20;
            this.SoilTestAvgK.Name = "SoilTestAvgK";
            this.SoilTestAvgK.ReadOnly = true;
            this.SoilTestAvgK.Width = 50;
            // 
            // SoilTestAvgCA
            // 
            this.SoilTestAvgCA.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.SoilTestAvgCA.DataPropertyName = "AvgCa";
            dataGridViewCellStyle11.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle11.Format = "F1";
            dataGridViewCellStyle11.NullValue = "0";
            this.SoilTestAvgCA.DefaultCellStyle = dataGridViewCellStyle11;
            this.SoilTestAvgCA.HeaderText = "Avg Ca (ppm)";
            this.SoilTestAvgCA.MinimumWidth = 20;
            this.SoilTestAvgCA.Name = "SoilTestAvgCA";
            this.SoilTestAvgCA.ReadOnly = true;
            this.SoilTestAvgCA.Width = 50;
            // 
            // SoilTestAvgMG
            // 
            this.SoilTestAvgMG.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.SoilTestAvgMG.DataPropertyName = "AvgMg";
            dataGridViewCellStyle12.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle12.Format = "F1";
            dataGridViewCellStyle12.NullValue = "0";
            this.SoilTestAvgMG.DefaultCellStyle = dataGridViewCellStyle12;
            this.SoilTestAvgMG.HeaderText = "Avg Mg (ppm)";
            this.SoilTestAvgMG.MinimumWidth = 20;
            this.SoilTestAvgMG.Name = "SoilTestAvgMG";
            this.SoilTestAvgMG.ReadOnly = true;
            this.SoilTestAvgMG.Width = 50;
            // 
            // SoilTestAvgB
            // 
            this.SoilTestAvgB.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.SoilTestAvgB.DataPropertyName = "AvgB";
            dataGridViewCellStyle13.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle13.Format = "F1";
            dataGridViewCellStyle13.NullValue = "0";
            this.SoilTestAvgB.DefaultCellStyle = dataGridViewCellStyle13;
            this.SoilTestAvgB.HeaderText = "Avg B (ppm)";
            this.SoilTestAvgB.Name = "SoilTestAvgB";
            this.SoilTestAvgB.ReadOnly = true;
            this.SoilTestAvgB.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.SoilTestAvgB.Width = 50;
            // 
            // SoilTestAvgMN
            // 
            this.SoilTestAvgMN.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.SoilTestAvgMN.DataPropertyName = "AvgMn";
            dataGridViewCellStyle14.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle14.Format = "F1";
            dataGridViewCellStyle14.NullValue = "0";
            this.SoilTestAvgMN.DefaultCellStyle = dataGridViewCellStyle14;
            this.SoilTestAvgMN.HeaderText = "Avg Mn (ppm)";
            this.SoilTestAvgMN.MinimumWidth = 20;
            this.SoilTestAvgMN.Name = "SoilTestAvgMN";
            this.SoilTestAvgMN.ReadOnly = true;
            this.SoilTestAvgMN.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.SoilTestAvgMN.Width = 50;
            // 
            // SoilTestAvgZN
            // 
            this.SoilTestAvgZN.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.SoilTestAvgZN.DataPropertyName = "AvgZn";
            dataGridViewCellStyle15.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle15.Format = "F1";
            dataGridViewCellStyle15.NullValue = "0";
            this.SoilTestAvgZN.DefaultCellStyle = dataGridViewCellStyle15;
            this.SoilTestAvgZN.HeaderText = "Avg Zn (ppm)";
            this.SoilTestAvgZN.MinimumWidth = 20;
            this.SoilTestAvgZN.Name = "SoilTestAvgZN";
            this.SoilTestAvgZN.ReadOnly = true;
            this.SoilTestAvgZN.Width = 50;
            // 
            // SoilTestAvgS
            // 
            this.SoilTestAvgS.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.SoilTestAvgS.DataPropertyName = "AvgS";
            dataGridViewCellStyle16.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle16.Format = "F1";
            dataGridViewCellStyle16.NullValue = "0";
            this.SoilTestAvgS.DefaultCellStyle = dataGridViewCellStyle16;
            this.SoilTestAvgS.HeaderText = "Avg S (ppm)";
            this.SoilTestAvgS.MinimumWidth = 20;
            this.SoilTestAvgS.Name = "SoilTestAvgS";
            this.SoilTestAvgS.ReadOnly = true;
            this.SoilTestAvgS.Width = 50;
            // 
            // SoilTestAvgCEC
            // 
            this.SoilTestAvgCEC.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.SoilTestAvgCEC.DataPropertyName = "AvgCEC";
            dataGridViewCellStyle17.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle17.Format = "F1";
            dataGridViewCellStyle17.NullValue = "0";
            this.SoilTestAvgCEC.DefaultCellStyle = dataGridViewCellStyle17;
            this.SoilTestAvgCEC.HeaderText = "Avg CEC";
            this.SoilTestAvgCEC.MinimumWidth = 20;
            this.SoilTestAvgCEC.Name = "SoilTestAvgCEC";
            this.SoilTestAvgCEC.ReadOnly = true;
            this.SoilTestAvgCEC.Width = 50;
            // 
            // panelSoilTestPage
            // 
            this.panelSoilTestPage.Controls.Add(this.panelSoilTest);
            this.panelSoilTestPage.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelSoilTestPage.Location = new System.Drawing.Point(0, 0);
            this.panelSoilTestPage.Name = "panelSoilTestPage";
            this.panelSoilTestPage.Size = new System.Drawing.Size(990, 40);
            this.panelSoilTestPage.TabIndex = 0;
            // 
            // panelSoilTest
            // 
            this.panelSoilTest.Controls.Add(this.buttonSoilTestAdd);
            this.panelSoilTest.Controls.Add(this.buttonSoilTestDelete);
            this.panelSoilTest.Controls.Add(this.buttonSoilTestImport);
            this.panelSoilTest.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelSoilTest.Location = new System.Drawing.Point(0, 0);
            this.panelSoilTest.Name = "panelSoilTest";
            this.panelSoilTest.Size = new System.Drawing.Size(990, 40);
            this.panelSoilTest.TabIndex = 0;
            this.panelSoilTest.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.UserControlSoilTest_HelpRequested);
            // 
            // buttonSoilTestAdd
            // 
            this.buttonSoilTestAdd.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonSoilTestAdd.Image = ((System.Drawing.Image)(resources.GetObject("buttonSoilTestAdd.Image")));
            this.buttonSoilTestAdd.Location = new System.Drawing.Point(60, 9);
            this.buttonSoilTestAdd.Name = "buttonSoilTestAdd";
            this.buttonSoilTestAdd.Size = new System.Drawing.Size(26, 26);
            this.buttonSoilTestAdd.TabIndex = 0;
            this.buttonSoilTestAdd.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.toolTip1.SetToolTip(this.buttonSoilTestAdd, "Add new soil test");
            this.buttonSoilTestAdd.UseVisualStyleBackColor = true;
            this.buttonSoilTestAdd.Click += new System.EventHandler(this.buttonSoilTestAdd_Click);
            // 
            // buttonSoilTestDelete
            // 
            this.buttonSoilTestDelete.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonSoilTestDelete.Image = ((System.Drawing.Image)(resources.GetObject("buttonSoilTestDelete.Image")));
            this.buttonSoilTestDelete.Location = new System.Drawing.Point(120, 9);
            this.buttonSoilTestDelete.Name = "buttonSoilTestDelete";
            this.buttonSoilTestDelete.Size = new System.Drawing.Size(26, 26);
            this.buttonSoilTestDelete.TabIndex = 1;
            this.buttonSoilTestDelete.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.toolTip1.SetToolTip(this.buttonSoilTestDelete, "Delete selected soil test");
            this.buttonSoilTestDelete.UseVisualStyleBackColor = true;
            this.buttonSoilTestDelete.Click += new System.EventHandler(this.buttonSoilTestDelete_Click);
            // 
            // buttonSoilTestImport
            // 
            this.buttonSoilTestImport.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonSoilTestImport.Image = ((System.Drawing.Image)(resources.GetObject("buttonSoilTestImport.Image")));
            this.buttonSoilTestImport.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.buttonSoilTestImport.Location = new System.Drawing.Point(361, 9);
            this.buttonSoilTestImport.Name = "buttonSoilTestImport";
            this.buttonSoilTestImport.Size = new System.Drawing.Size(149, 25);
            this.buttonSoilTestImport.TabIndex = 2;
            this.buttonSoilTestImport.Text = "Import Soil Test";
            this.buttonSoilTestImport.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.buttonSoilTestImport.UseVisualStyleBackColor = true;
            this.buttonSoilTestImport.Click += new System.EventHandler(this.buttonSoilTestImport_Click);
            // 
            // dataGridViewSoilSamples
            // 
            this.dataGridViewSoilSamples.AllowUserToAddRows = false;
            this.dataGridViewSoilSamples.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            dataGridViewCellStyle18.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle18.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle18.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle18.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle18.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle18.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle18.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridViewSoilSamples.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle18;
            this.dataGridViewSoilSamples.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridViewSoilSamples.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.SoilSampleName,
            this.SoilSamplePh,
            this.SoilSampleOM,
            this.SoilSampleP,
            this.SoilSampleK,
            this.SoilSampleBpH,
            this.SoilSampleCa,
            this.SoilSampleMg,
            this.SoilSampleB,
            this.SoilSampleMn,
            this.SoilSampleZn,
            this.SoilSampleS,
            this.SoilSampleCEC,
            this.SoilSampleNotes});
            this.dataGridViewSoilSamples.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dataGridViewSoilSamples.EditMode = System.Windows.Forms.DataGridViewEditMode.EditOnEnter;
            this.dataGridViewSoilSamples.Location = new System.Drawing.Point(0, 80);
            this.dataGridViewSoilSamples.MultiSelect = false;
            this.dataGridViewSoilSamples.Name = "dataGridViewSoilSamples";
            this.dataGridViewSoilSamples.RowHeadersWidth = 30;
            this.dataGridViewSoilSamples.RowTemplate.Height = 24;
            this.dataGridViewSoilSamples.Size = new System.Drawing.Size(990, 490);
            this.dataGridViewSoilSamples.TabIndex = 1;
            this.dataGridViewSoilSamples.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridViewSoilSamples_CellClick_1);
            this.dataGridViewSoilSamples.CellValidated += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridViewSoilSamples_CellValidated);
            this.dataGridViewSoilSamples.CellValidating += new System.Windows.Forms.DataGridViewCellValidatingEventHandler(this.dataGridViewSoilTestsSamples_CellValidating);
            this.dataGridViewSoilSamples.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridViewSoilTestsSampls_CellValueChanged);
            this.dataGridViewSoilSamples.ColumnHeaderMouseClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dataGridViewSoilSamples_ColumnHeaderMouseClick);
            this.dataGridViewSoilSamples.ColumnWidthChanged += new System.Windows.Forms.DataGridViewColumnEventHandler(this.dataGridViewSoilTests_ColumnWidthChanged);
            this.dataGridViewSoilSamples.DataBindingComplete += new System.Windows.Forms.DataGridViewBindingCompleteEventHandler(this.dataGridViewSoilSamples_DataBindingComplete);
            this.dataGridViewSoilSamples.DataError += new System.Windows.Forms.DataGridViewDataErrorEventHandler(this.dataGridViewSoilTestSamples_DataError);
            this.dataGridViewSoilSamples.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.UserControlSoilTest_HelpRequested);
            // 
            // panelNutrientCenter
            // 
            this.panelNutrientCenter.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.panelNutrientCenter.Controls.Add(this.panelSoilTestSample);
            this.panelNutrientCenter.Controls.Add(this.buttonSoilTestSampleDelete);
            this.panelNutrientCenter.Controls.Add(this.buttonSoilTestSampleAdd);
            this.panelNutrientCenter.Controls.Add(this.panelSoilTestsRequired);
            this.panelNutrientCenter.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelNutrientCenter.Location = new System.Drawing.Point(0, 0);
            this.panelNutrientCenter.Name = "panelNutrientCenter";
            this.panelNutrientCenter.Size = new System.Drawing.Size(990, 80);
            this.panelNutrientCenter.TabIndex = 0;
            this.panelNutrientCenter.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.UserControlSoilTest_HelpRequested);
            // 
            // panelSoilTestSample
            // 
            this.panelSoilTestSample.Controls.Add(this.labelSoilTestDate);
            this.panelSoilTestSample.Controls.Add(this.labelSoilTestSamples);
            this.panelSoilTestSample.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelSoilTestSample.Location = new System.Drawing.Point(0, 0);
            this.panelSoilTestSample.Name = "panelSoilTestSample";
            this.panelSoilTestSample.Size = new System.Drawing.Size(514, 41);
            this.panelSoilTestSample.TabIndex = 7;
            // 
            // labelSoilTestDate
            // 
            this.labelSoilTestDate.AutoSize = true;
            this.labelSoilTestDate.Font = new System.Drawing.Font("Arial", 9.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelSoilTestDate.ForeColor = System.Drawing.SystemColors.ControlText;
            this.labelSoilTestDate.Location = new System.Drawing.Point(291, 16);
            this.labelSoilTestDate.Name = "labelSoilTestDate";
            this.labelSoilTestDate.Size = new System.Drawing.Size(72, 16);
            this.labelSoilTestDate.TabIndex = 29;
            this.labelSoilTestDate.Text = "2013-05-28";
            this.labelSoilTestDate.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // labelSoilTestSamples
            // 
            this.labelSoilTestSamples.AutoSize = true;
            this.labelSoilTestSamples.Font = new System.Drawing.Font("Arial", 9.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelSoilTestSamples.ForeColor = System.Drawing.SystemColors.ControlText;
            this.labelSoilTestSamples.Location = new System.Drawing.Point(17, 16);
            this.labelSoilTestSamples.Name = "labelSoilTestSamples";
            this.labelSoilTestSamples.Size = new System.Drawing.Size(262, 16);
            this.labelSoilTestSamples.TabIndex = 28;
            this.labelSoilTestSamples.Text = "Individual soil test samples for test date:";
            this.labelSoilTestSamples.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // buttonSoilTestSampleDelete
            // 
            this.buttonSoilTestSampleDelete.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonSoilTestSampleDelete.Image = ((System.Drawing.Image)(resources.GetObject("buttonSoilTestSampleDelete.Image")));
            this.buttonSoilTestSampleDelete.Location = new System.Drawing.Point(120, 47);
            this.buttonSoilTestSampleDelete.Name = "buttonSoilTestSampleDelete";
            this.buttonSoilTestSampleDelete.Size = new System.Drawing.Size(26, 26);
            this.buttonSoilTestSampleDelete.TabIndex = 1;
            this.toolTip1.SetToolTip(this.buttonSoilTestSampleDelete, "Delete selected sample");
            this.buttonSoilTestSampleDelete.UseVisualStyleBackColor = true;
            this.buttonSoilTestSampleDelete.Click += new System.EventHandler(this.buttonSoilTestSampleDelete_Click);
            // 
            // buttonSoilTestSampleAdd
            // 
            this.buttonSoilTestSampleAdd.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonSoilTestSampleAdd.Image = ((System.Drawing.Image)(resources.GetObject("buttonSoilTestSampleAdd.Image")));
            this.buttonSoilTestSampleAdd.Location = new System.Drawing.Point(60, 47);
            this.buttonSoilTestSampleAdd.Name = "buttonSoilTestSampleAdd";
            this.buttonSoilTestSampleAdd.Size = new System.Drawing.Size(26, 26);
            this.buttonSoilTestSampleAdd.TabIndex = 0;
            this.toolTip1.SetToolTip(this.buttonSoilTestSampleAdd, "Add new sample");
            this.buttonSoilTestSampleAdd.UseVisualStyleBackColor = true;
            this.buttonSoilTestSampleAdd.Click += new System.EventHandler(this.buttonSoilTestSampleAdd_Click);
            // 
            // panelSoilTestsRequired
            // 
            this.panelSoilTestsRequired.Controls.Add(this.buttonSoil);
            this.panelSoilTestsRequired.Controls.Add(this.labelSoilSampleNonResponsive);
            this.panelSoilTestsRequired.Controls.Add(this.labelSoilSampleCount);
            this.panelSoilTestsRequired.Controls.Add(this.labelSoilSampleRec);
            this.panelSoilTestsRequired.Dock = System.Windows.Forms.DockStyle.Right;
            this.panelSoilTestsRequired.Location = new System.Drawing.Point(514, 0);
            this.panelSoilTestsRequired.Name = "panelSoilTestsRequired";
            this.panelSoilTestsRequired.Size = new System.Drawing.Size(472, 76);
            this.panelSoilTestsRequired.TabIndex = 6;
            this.panelSoilTestsRequired.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.UserControlSoilTest_HelpRequested);
            // 
            // buttonSoil
            // 
            this.buttonSoil.Image = ((System.Drawing.Image)(resources.GetObject("buttonSoil.Image")));
            this.buttonSoil.Location = new System.Drawing.Point(5, 16);
            this.buttonSoil.Name = "buttonSoil";
            this.buttonSoil.Size = new System.Drawing.Size(26, 26);
            this.buttonSoil.TabIndex = 37;
            this.buttonSoil.UseVisualStyleBackColor = true;
            this.buttonSoil.Visible = false;
            this.buttonSoil.Click += new System.EventHandler(this.buttonSoil_Click);
            // 
            // labelSoilSampleNonResponsive
            // 
            this.labelSoilSampleNonResponsive.Font = new System.Drawing.Font("Arial", 9.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelSoilSampleNonResponsive.ForeColor = System.Drawing.SystemColors.ControlText;
            this.labelSoilSampleNonResponsive.Location = new System.Drawing.Point(0, 24);
            this.labelSoilSampleNonResponsive.Name = "labelSoilSampleNonResponsive";
            this.labelSoilSampleNonResponsive.Size = new System.Drawing.Size(450, 16);
            this.labelSoilSampleNonResponsive.TabIndex = 36;
            this.labelSoilSampleNonResponsive.Text = "xx  are required if a non-responsive soil/rotation.";
            this.labelSoilSampleNonResponsive.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.labelSoilSampleNonResponsive.Visible = false;
            // 
            // labelSoilSampleCount
            // 
            this.labelSoilSampleCount.AutoSize = true;
            this.labelSoilSampleCount.Font = new System.Drawing.Font("Arial", 9.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelSoilSampleCount.ForeColor = System.Drawing.SystemColors.ControlText;
            this.labelSoilSampleCount.Location = new System.Drawing.Point(100, 59);
            this.labelSoilSampleCount.Name = "labelSoilSampleCount";
            this.labelSoilSampleCount.Size = new System.Drawing.Size(112, 16);
            this.labelSoilSampleCount.TabIndex = 35;
            this.labelSoilSampleCount.Text = "Sample Count: xx";
            this.labelSoilSampleCount.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // labelSoilSampleRec
            // 
            this.labelSoilSampleRec.Font = new System.Drawing.Font("Arial", 9.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelSoilSampleRec.ForeColor = System.Drawing.SystemColors.ControlText;
            this.labelSoilSampleRec.Location = new System.Drawing.Point(0, 3);
            this.labelSoilSampleRec.Name = "labelSoilSampleRec";
            this.labelSoilSampleRec.Size = new System.Drawing.Size(450, 16);
            this.labelSoilSampleRec.TabIndex = 33;
            this.labelSoilSampleRec.Text = "xx  soil test samples are required at 5 acres per sample.";
            this.labelSoilSampleRec.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.labelSoilSampleRec.Visible = false;
            // 
            // SoilSampleName
            // 
            this.SoilSampleName.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.SoilSampleName.DataPropertyName = "Name";
            dataGridViewCellStyle19.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.SoilSampleName.DefaultCellStyle = dataGridViewCellStyle19;
            this.SoilSampleName.HeaderText = "Sample ID";
            this.SoilSampleName.MinimumWidth = 20;
            this.SoilSampleName.Name = "SoilSampleName";
            this.SoilSampleName.Width = 60;
            // 
            // SoilSamplePh
            // 
            this.SoilSamplePh.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.SoilSamplePh.DataPropertyName = "pH";
            dataGridViewCellStyle20.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle20.Format = "F1";
            dataGridViewCellStyle20.NullValue = "0";
            this.SoilSamplePh.DefaultCellStyle = dataGridViewCellStyle20;
            this.SoilSamplePh.HeaderText = "pH";
            this.SoilSamplePh.MinimumWidth = 20;
            this.SoilSamplePh.Name = "SoilSamplePh";
            this.SoilSamplePh.Width = 60;
            // 
            // SoilSampleOM
            // 
            this.SoilSampleOM.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.SoilSampleOM.DataPropertyName = "OM";
            dataGridViewCellStyle21.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle21.Format = "F1";
            dataGridViewCellStyle21.NullValue = "0";
            this.SoilSampleOM.DefaultCellStyle = dataGridViewCellStyle21;
            this.SoilSampleOM.HeaderText = "OM (%)";
            this.SoilSampleOM.MinimumWidth = 20;
            this.SoilSampleOM.Name = "SoilSampleOM";
            this.SoilSampleOM.Width = 60;
            // 
            // SoilSampleP
            // 
            this.SoilSampleP.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.SoilSampleP.DataPropertyName = "P";
            dataGridViewCellStyle22.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle22.Format = "F0";
            dataGridViewCellStyle22.NullValue = "0";
            this.SoilSampleP.DefaultCellStyle = dataGridViewCellStyle22;
            this.SoilSampleP.HeaderText = "P (ppm)";
            this.SoilSampleP.MinimumWidth = 20;
            this.SoilSampleP.Name = "SoilSampleP";
            this.SoilSampleP.Width = 60;
            // 
            // SoilSampleK
            // 
            this.SoilSampleK.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.SoilSampleK.DataPropertyName = "K";
            dataGridViewCellStyle23.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle23.Format = "F0";
            dataGridViewCellStyle23.NullValue = "0";
            this.SoilSampleK.DefaultCellStyle = dataGridViewCellStyle23;
            this.SoilSampleK.HeaderText = "K (ppm)";
            this.SoilSampleK.MinimumWidth = 20;
            this.SoilSampleK.Name = "SoilSampleK";
            this.SoilSampleK.Width = 60;
            // 
            // SoilSampleBpH
            // 
            this.SoilSampleBpH.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.SoilSampleBpH.DataPropertyName = "BpH";
            dataGridViewCellStyle24.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle24.Format = "F1";
            dataGridViewCellStyle24.NullValue = "0";
            this.SoilSampleBpH.DefaultCellStyle = dataGridViewCellStyle24;
            this.SoilSampleBpH.HeaderText = "BpH";
            this.SoilSampleBpH.MinimumWidth = 20;
            this.SoilSampleBpH.Name = "SoilSampleBpH";
            this.SoilSampleBpH.Width = 60;
            // 
            // SoilSampleCa
            // 
            this.SoilSampleCa.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.SoilSampleCa.DataPropertyName = "Ca";
            dataGridViewCellStyle25.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle25.Format = "F1";
            dataGridViewCellStyle25.NullValue = "0";
            this.SoilSampleCa.DefaultCellStyle = dataGridViewCellStyle25;
            this.SoilSampleCa.HeaderText = "Ca (ppm)";
            this.SoilSampleCa.MinimumWidth = 20;
            this.SoilSampleCa.Name = "SoilSampleCa";
            this.SoilSampleCa.Width = 60;
            // 
            // SoilSampleMg
            // 
            this.SoilSampleMg.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.SoilSampleMg.DataPropertyName = "Mg";
            dataGridViewCellStyle26.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle26.Format = "F1";
            dataGridViewCellStyle26.NullValue = "0";
            this.SoilSampleMg.DefaultCellStyle = dataGridViewCellStyle26;
            this.SoilSampleMg.HeaderText = "Mg (ppm)";
            this.SoilSampleMg.MinimumWidth = 20;
            this.SoilSampleMg.Name = "SoilSampleMg";
            this.SoilSampleMg.Width = 60;
            // 
            // SoilSampleB
            // 
            this.SoilSampleB.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.SoilSampleB.DataPropertyName = "B";
            dataGridViewCellStyle27.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle27.Format = "F1";
            dataGridViewCellStyle27.NullValue = "0";
            this.SoilSampleB.DefaultCellStyle = dataGridViewCellStyle27;
            this.SoilSampleB.HeaderText = "B (ppm)";
            this.SoilSampleB.MinimumWidth = 20;
            this.SoilSampleB.Name = "SoilSampleB";
            this.SoilSampleB.Width = 60;
            // 
            // SoilSampleMn
            // 
            this.SoilSampleMn.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.SoilSampleMn.DataPropertyName = "Mn";
            dataGridViewCellStyle28.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle28.Format = "F1";
            dataGridViewCellStyle28.NullValue = "0";
            this.SoilSampleMn.DefaultCellStyle = dataGridViewCellStyle28;
            this.SoilSampleMn.HeaderText = "Mn (ppm)";
            this.SoilSampleMn.MinimumWidth = 20;
            this.SoilSampleMn.Name = "SoilSampleMn";
            this.SoilSampleMn.Width = 60;
            // 
            // SoilSampleZn
            // 
            this.SoilSampleZn.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.SoilSampleZn.DataPropertyName = "Zn";
            dataGridViewCellStyle29.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle29.Format = "F1";
            dataGridViewCellStyle29.NullValue = "0";
            this.SoilSampleZn.DefaultCellStyle = dataGridViewCellStyle29;
            this.SoilSampleZn.HeaderText = "Zn (ppm)";
            this.SoilSampleZn.MinimumWidth = 20;
            this.SoilSampleZn.Name = "SoilSampleZn";
            this.SoilSampleZn.Width = 60;
            // 
            // SoilSampleS
            // 
            this.SoilSampleS.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.SoilSampleS.DataPropertyName = "S";
            dataGridViewCellStyle30.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle30.Format = "F1";
            dataGridViewCellStyle30.NullValue = "0";
            this.SoilSampleS.DefaultCellStyle = dataGridViewCellStyle30;
            this.SoilSampleS.HeaderText = "S (ppm)";
            this.SoilSampleS.MinimumWidth = 20;
            this.SoilSampleS.Name = "SoilSampleS";
            this.SoilSampleS.Width = 60;
            // 
            // SoilSampleCEC
            // 
            this.SoilSampleCEC.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.SoilSampleCEC.DataPropertyName = "CEC";
            dataGridViewCellStyle31.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle31.Format = "F1";
            dataGridViewCellStyle31.NullValue = "0";
            this.SoilSampleCEC.DefaultCellStyle = dataGridViewCellStyle31;
            this.SoilSampleCEC.HeaderText = "CEC";
            this.SoilSampleCEC.MinimumWidth = 20;
            this.SoilSampleCEC.Name = "SoilSampleCEC";
            this.SoilSampleCEC.Width = 60;
            // 
            // SoilSampleNotes
            // 
            this.SoilSampleNotes.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.SoilSampleNotes.DataPropertyName = "Notes";
            dataGridViewCellStyle32.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            this.SoilSampleNotes.DefaultCellStyle = dataGridViewCellStyle32;
            this.SoilSampleNotes.HeaderText = "Notes";
            this.SoilSampleNotes.MinimumWidth = 10;
            this.SoilSampleNotes.Name = "SoilSampleNotes";
            this.SoilSampleNotes.ReadOnly = true;
            this.SoilSampleNotes.Width = 60;
            // 
            // UserControlSoilTest
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.splitContainerSoilTest);
            this.Controls.Add(this.panelSoilTestTop);
            this.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.Name = "UserControlSoilTest";
            this.Size = new System.Drawing.Size(994, 815);
            this.Load += new System.EventHandler(this.UserControlSoilTest_Load);
            this.VisibleChanged += new System.EventHandler(this.UserControlSoilTest_VisibleChanged);
            this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.UserControlSoilTest_HelpRequested);
            this.Resize += new System.EventHandler(this.UserControlSoilTest_Resize);
            this.panelSoilTestTop.ResumeLayout(false);
            this.panelSoilTestTop.PerformLayout();
            this.panelSoilTestUL.ResumeLayout(false);
            this.panelSoilTestCritical.ResumeLayout(false);
            this.panelSoilTestCounty.ResumeLayout(false);
            this.panelSoilTestTexture.ResumeLayout(false);
            this.panelSoilTestFertility.ResumeLayout(false);
            this.panelSoilTestSoilSym.ResumeLayout(false);
            this.panelSoilTestSoilName.ResumeLayout(false);
            this.panelSoilTestSlope.ResumeLayout(false);
            this.panelSoilTestAcres.ResumeLayout(false);
            this.splitContainerSoilTest.Panel1.ResumeLayout(false);
            this.splitContainerSoilTest.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerSoilTest)).EndInit();
            this.splitContainerSoilTest.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewSoilTests)).EndInit();
            this.panelSoilTestPage.ResumeLayout(false);
            this.panelSoilTest.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewSoilSamples)).EndInit();
            this.panelNutrientCenter.ResumeLayout(false);
            this.panelSoilTestSample.ResumeLayout(false);
            this.panelSoilTestSample.PerformLayout();
            this.panelSoilTestsRequired.ResumeLayout(false);
            this.panelSoilTestsRequired.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel panelSoilTestTop;
        private System.Windows.Forms.Label labelSoilTestField;
        private System.Windows.Forms.Label labelSoilTestHistory;
        private System.Windows.Forms.Panel panelSoilTestUL;
        private System.Windows.Forms.Panel panelSoilTestCritical;
        private System.Windows.Forms.Label labelSoilTestCritical;
        private System.Windows.Forms.Label labelSoilTestCriticalHeader;
        private System.Windows.Forms.Panel panelSoilTestCounty;
        private System.Windows.Forms.Label labelSoilTestCounty;
        private System.Windows.Forms.Label labelSoilTestCounty1;
        private System.Windows.Forms.Panel panelSoilTestTexture;
        private System.Windows.Forms.Label labelSoilTestTexture;
        private System.Windows.Forms.Label labelSoilTestTexture1;
        private System.Windows.Forms.Panel panelSoilTestFertility;
        private System.Windows.Forms.Label labelSoilTestFertility;
        private System.Windows.Forms.Label labelSoilTestFertility1;
        private System.Windows.Forms.Panel panelSoilTestSoilSym;
        private System.Windows.Forms.Label labelSoilTestSoilSym;
        private System.Windows.Forms.Label labelSoilTestSoilSymbol1;
        private System.Windows.Forms.Panel panelSoilTestSoilName;
        private System.Windows.Forms.Label labelSoilTestSoilName;
        private System.Windows.Forms.Label labelSoilTestSoilName1;
        private System.Windows.Forms.Panel panelSoilTestSlope;
        private System.Windows.Forms.Label labelSoilTestSlope;
        private System.Windows.Forms.Label labelSoilTestSlope1;
        private System.Windows.Forms.Panel panelSoilTestAcres;
        private System.Windows.Forms.Label labelSoilTestAcres;
        private System.Windows.Forms.Label labelSoilTestAcres1;
        private System.Windows.Forms.SplitContainer splitContainerSoilTest;
        private System.Windows.Forms.DataGridView dataGridViewSoilTests;
        private System.Windows.Forms.Panel panelSoilTestPage;
        private System.Windows.Forms.Panel panelSoilTest;
        private System.Windows.Forms.Button buttonSoilTestAdd;
        private System.Windows.Forms.Button buttonSoilTestDelete;
        private System.Windows.Forms.Button buttonSoilTestImport;
        private System.Windows.Forms.DataGridView dataGridViewSoilSamples;
        private System.Windows.Forms.Panel panelNutrientCenter;
        private System.Windows.Forms.Panel panelSoilTestSample;
        private System.Windows.Forms.Label labelSoilTestDate;
        private System.Windows.Forms.Label labelSoilTestSamples;
        private System.Windows.Forms.Button buttonSoilTestSampleDelete;
        private System.Windows.Forms.Button buttonSoilTestSampleAdd;
        private System.Windows.Forms.Panel panelSoilTestsRequired;
        private System.Windows.Forms.Button buttonSoil;
        private System.Windows.Forms.Label labelSoilSampleNonResponsive;
        private System.Windows.Forms.Label labelSoilSampleCount;
        private System.Windows.Forms.Label labelSoilSampleRec;
        private System.Windows.Forms.ToolTip toolTip1;
        private SnapPlus.UI.CustomColumn.CalendarColumn SoilTestSampleDate;
        private System.Windows.Forms.DataGridViewTextBoxColumn SoilTestLabName;
        private System.Windows.Forms.DataGridViewTextBoxColumn SoilTestLabNumber;
        private System.Windows.Forms.DataGridViewTextBoxColumn SoilTestPlowDepth;
        private System.Windows.Forms.DataGridViewTextBoxColumn SoilTestDensity;
        private System.Windows.Forms.DataGridViewTextBoxColumn SoilTestAvgPH;
        private System.Windows.Forms.DataGridViewTextBoxColumn SoilTestAvgOM;
        private System.Windows.Forms.DataGridViewTextBoxColumn SoilTestAvgP;
        private System.Windows.Forms.DataGridViewTextBoxColumn SoilTestAvgK;
        private System.Windows.Forms.DataGridViewTextBoxColumn SoilTestAvgCA;
        private System.Windows.Forms.DataGridViewTextBoxColumn SoilTestAvgMG;
        private System.Windows.Forms.DataGridViewTextBoxColumn SoilTestAvgB;
        private System.Windows.Forms.DataGridViewTextBoxColumn SoilTestAvgMN;
        private System.Windows.Forms.DataGridViewTextBoxColumn SoilTestAvgZN;
        private System.Windows.Forms.DataGridViewTextBoxColumn SoilTestAvgS;
        private System.Windows.Forms.DataGridViewTextBoxColumn SoilTestAvgCEC;
        private System.Windows.Forms.DataGridViewTextBoxColumn SoilSampleName;
        private System.Windows.Forms.DataGridViewTextBoxColumn SoilSamplePh;
        private System.Windows.Forms.DataGridViewTextBoxColumn SoilSampleOM;
        private System.Windows.Forms.DataGridViewTextBoxColumn SoilSampleP;
        private System.Windows.Forms.DataGridViewTextBoxColumn SoilSampleK;
        private System.Windows.Forms.DataGridViewTextBoxColumn SoilSampleBpH;
        private System.Windows.Forms.DataGridViewTextBoxColumn SoilSampleCa;
        private System.Windows.Forms.DataGridViewTextBoxColumn SoilSampleMg;
        private System.Windows.Forms.DataGridViewTextBoxColumn SoilSampleB;
        private System.Windows.Forms.DataGridViewTextBoxColumn SoilSampleMn;
        private System.Windows.Forms.DataGridViewTextBoxColumn SoilSampleZn;
        private System.Windows.Forms.DataGridViewTextBoxColumn SoilSampleS;
        private System.Windows.Forms.DataGridViewTextBoxColumn SoilSampleCEC;
        private System.Windows.Forms.DataGridViewTextBoxColumn SoilSampleNotes;
    }
}

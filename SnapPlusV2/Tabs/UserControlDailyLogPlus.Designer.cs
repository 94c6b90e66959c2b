using SnapPlus.UI.CustomColumn;
namespace SnapPlusV2.Tabs
{
    partial class UserControlDailyLogPlus
    {
        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UserControlDailyLogPlus));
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
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.radioButtonAll = new System.Windows.Forms.RadioButton();
            this.radioButtonUnchecked = new System.Windows.Forms.RadioButton();
            this.buttonAddApps = new System.Windows.Forms.Button();
            this.buttonDeleteAll = new System.Windows.Forms.Button();
            this.buttonDelete = new System.Windows.Forms.Button();
            this.buttonAdd = new System.Windows.Forms.Button();
            this.linkLabelDragHose = new System.Windows.Forms.LinkLabel();
            this.buttonLastCropYear = new System.Windows.Forms.Button();
            this.buttonNextCropYear = new System.Windows.Forms.Button();
            this.buttonPrevCropYear = new System.Windows.Forms.Button();
            this.buttonFirstCropYear = new System.Windows.Forms.Button();
            this.comboBoxCropYear = new System.Windows.Forms.ComboBox();
            this.checkBoxDailyLogShowAll = new System.Windows.Forms.CheckBox();
            this.buttonEllipse = new System.Windows.Forms.Button();
            this.buttonImport = new System.Windows.Forms.Button();
            this.panelDailyLogFooter = new System.Windows.Forms.Panel();
            this.panelShowAll = new System.Windows.Forms.Panel();
            this.groupBoxAddApps = new System.Windows.Forms.GroupBox();
            this.panelDailyLogTop = new System.Windows.Forms.Panel();
            this.groupBoxEditMode = new System.Windows.Forms.GroupBox();
            this.radioButtonRate = new System.Windows.Forms.RadioButton();
            this.radioButtonLoads = new System.Windows.Forms.RadioButton();
            this.linkLabelNotice = new System.Windows.Forms.LinkLabel();
            this.panelTopRight = new System.Windows.Forms.Panel();
            this.panelDailyLogHeaderRight = new System.Windows.Forms.Panel();
            this.labelDalyLogIncorporated = new System.Windows.Forms.Label();
            this.labelDailyLog243 = new System.Windows.Forms.Label();
            this.labelDailyLog590 = new System.Windows.Forms.Label();
            this.labelDailyLog = new System.Windows.Forms.Label();
            this.labelDailyLogStateOf = new System.Windows.Forms.Label();
            this.labelCropYear = new System.Windows.Forms.Label();
            this.tabControlClass = new System.Windows.Forms.TabControl();
            this.tabPageManure = new System.Windows.Forms.TabPage();
            this.dataGridViewDailyLog = new System.Windows.Forms.DataGridView();
            this.ColumnAdded = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.ColumnApplicationDate = new SnapPlus.UI.CustomColumn.CalendarColumn();
            this.ColumnCropYear = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.ColumnSeason = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.ColumnDriver = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.ColumnFieldName = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.ColumnSpreadableAcres = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnAcresApplied = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnNutrientSource = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.ColumnNutrientType = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnNO3Inhib = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.ColumnSpreaderVolume = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnLoads = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnRate = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnSoilConditions = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.ColumnWeather = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnApplication = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.ColumnNotes = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.tabPageFertilizer = new System.Windows.Forms.TabPage();
            this.tabPageLime = new System.Windows.Forms.TabPage();
            this.tabPageGrazing = new System.Windows.Forms.TabPage();
            this.calendarColumn1 = new SnapPlus.UI.CustomColumn.CalendarColumn();
            this.dataGridViewComboBoxColumn1 = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.dataGridViewComboBoxColumn2 = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.dataGridViewComboBoxColumn3 = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.dataGridViewComboBoxColumn4 = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.dataGridViewTextBoxColumn1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewComboBoxColumn5 = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.dataGridViewTextBoxColumn3 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn4 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn5 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn6 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewComboBoxColumn6 = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.dataGridViewTextBoxColumn7 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewComboBoxColumn7 = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.dataGridViewTextBoxColumn8 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.panelDailyLogFooter.SuspendLayout();
            this.panelShowAll.SuspendLayout();
            this.groupBoxAddApps.SuspendLayout();
            this.panelDailyLogTop.SuspendLayout();
            this.groupBoxEditMode.SuspendLayout();
            this.panelTopRight.SuspendLayout();
            this.panelDailyLogHeaderRight.SuspendLayout();
            this.tabControlClass.SuspendLayout();
            this.tabPageManure.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewDailyLog)).BeginInit();
            this.SuspendLayout();
            // 
            // radioButtonAll
            // 
            this.radioButtonAll.Location = new System.Drawing.Point(135, 19);
            this.radioButtonAll.Name = "radioButtonAll";
            this.radioButtonAll.Size = new System.Drawing.Size(79, 20);
            this.radioButtonAll.TabIndex = 1;
            this.radioButtonAll.TabStop = true;
            this.radioButtonAll.Text = "Send All";
            this.toolTip1.SetToolTip(this.radioButtonAll, "Import all rows refreshing the \'Added\' checked rows.");
            this.radioButtonAll.UseVisualStyleBackColor = true;
            this.radioButtonAll.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.groupBoxSendAll_HelpRequested);
            // 
            // radioButtonUnchecked
            // 
            this.radioButtonUnchecked.AutoSize = true;
            this.radioButtonUnchecked.Checked = true;
            this.radioButtonUnchecked.Location = new System.Drawing.Point(12, 19);
            this.radioButtonUnchecked.Name = "radioButtonUnchecked";
            this.radioButtonUnchecked.Size = new System.Drawing.Size(119, 20);
            this.radioButtonUnchecked.TabIndex = 0;
            this.radioButtonUnchecked.TabStop = true;
            this.radioButtonUnchecked.Text = "Unchecked only";
            this.toolTip1.SetToolTip(this.radioButtonUnchecked, "Import unchecked \'Added\' rows only.");
            this.radioButtonUnchecked.UseVisualStyleBackColor = true;
            this.radioButtonUnchecked.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.groupBoxSendAll_HelpRequested);
            // 
            // buttonAddApps
            // 
            this.buttonAddApps.Location = new System.Drawing.Point(454, 16);
            this.buttonAddApps.Name = "buttonAddApps";
            this.buttonAddApps.Size = new System.Drawing.Size(150, 26);
            this.buttonAddApps.TabIndex = 4;
            this.buttonAddApps.Text = "Send to Applications";
            this.toolTip1.SetToolTip(this.buttonAddApps, "Using \'File | Save snapshot\' is always a good idea.");
            this.buttonAddApps.UseVisualStyleBackColor = true;
            this.buttonAddApps.Click += new System.EventHandler(this.buttonAddApps_Click);
            this.buttonAddApps.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.groupBoxSendAll_HelpRequested);
            // 
            // buttonDeleteAll
            // 
            this.buttonDeleteAll.Font = new System.Drawing.Font("Arial", 9.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonDeleteAll.Image = ((System.Drawing.Image)(resources.GetObject("buttonDeleteAll.Image")));
            this.buttonDeleteAll.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.buttonDeleteAll.Location = new System.Drawing.Point(275, 89);
            this.buttonDeleteAll.Name = "buttonDeleteAll";
            this.buttonDeleteAll.Size = new System.Drawing.Size(100, 26);
            this.buttonDeleteAll.TabIndex = 12;
            this.buttonDeleteAll.Text = "Delete all";
            this.buttonDeleteAll.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.toolTip1.SetToolTip(this.buttonDeleteAll, "Delete all log entries.");
            this.buttonDeleteAll.UseVisualStyleBackColor = true;
            this.buttonDeleteAll.Click += new System.EventHandler(this.buttonDelete_Click);
            // 
            // buttonDelete
            // 
            this.buttonDelete.Font = new System.Drawing.Font("Arial", 9.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonDelete.Image = ((System.Drawing.Image)(resources.GetObject("buttonDelete.Image")));
            this.buttonDelete.Location = new System.Drawing.Point(120, 89);
            this.buttonDelete.Name = "buttonDelete";
            this.buttonDelete.Size = new System.Drawing.Size(26, 26);
            this.buttonDelete.TabIndex = 10;
            this.toolTip1.SetToolTip(this.buttonDelete, "Delete the selected log entry.");
            this.buttonDelete.UseVisualStyleBackColor = true;
            this.buttonDelete.Click += new System.EventHandler(this.buttonDelete_Click);
            // 
            // buttonAdd
            // 
            this.buttonAdd.Font = new System.Drawing.Font("Arial", 9.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonAdd.Image = ((System.Drawing.Image)(resources.GetObject("buttonAdd.Image")));
            this.buttonAdd.Location = new System.Drawing.Point(60, 89);
            this.buttonAdd.Name = "buttonAdd";
            this.buttonAdd.Size = new System.Drawing.Size(26, 26);
            this.buttonAdd.TabIndex = 2;
            this.toolTip1.SetToolTip(this.buttonAdd, "Add new log record");
            this.buttonAdd.UseVisualStyleBackColor = true;
            this.buttonAdd.Click += new System.EventHandler(this.buttonAdd_Click);
            // 
            // linkLabelDragHose
            // 
            this.linkLabelDragHose.AutoSize = true;
            this.linkLabelDragHose.Location = new System.Drawing.Point(473, 100);
            this.linkLabelDragHose.Name = "linkLabelDragHose";
            this.linkLabelDragHose.Size = new System.Drawing.Size(65, 16);
            this.linkLabelDragHose.TabIndex = 67;
            this.linkLabelDragHose.TabStop = true;
            this.linkLabelDragHose.Text = "drag hose";
            this.toolTip1.SetToolTip(this.linkLabelDragHose, "Suggestions for drag hose applications");
            this.linkLabelDragHose.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabelDocument_LinkClicked);
            // 
            // buttonLastCropYear
            // 
            this.buttonLastCropYear.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("buttonLastCropYear.BackgroundImage")));
            this.buttonLastCropYear.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.buttonLastCropYear.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonLastCropYear.Location = new System.Drawing.Point(136, 45);
            this.buttonLastCropYear.Name = "buttonLastCropYear";
            this.buttonLastCropYear.Size = new System.Drawing.Size(36, 18);
            this.buttonLastCropYear.TabIndex = 72;
            this.toolTip1.SetToolTip(this.buttonLastCropYear, "Last year");
            this.buttonLastCropYear.UseVisualStyleBackColor = true;
            this.buttonLastCropYear.Click += new System.EventHandler(this.buttonNavigate_Click);
            // 
            // buttonNextCropYear
            // 
            this.buttonNextCropYear.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.buttonNextCropYear.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonNextCropYear.Image = ((System.Drawing.Image)(resources.GetObject("buttonNextCropYear.Image")));
            this.buttonNextCropYear.Location = new System.Drawing.Point(98, 45);
            this.buttonNextCropYear.Name = "buttonNextCropYear";
            this.buttonNextCropYear.Size = new System.Drawing.Size(34, 18);
            this.buttonNextCropYear.TabIndex = 71;
            this.toolTip1.SetToolTip(this.buttonNextCropYear, "Next year");
            this.buttonNextCropYear.UseVisualStyleBackColor = true;
            this.buttonNextCropYear.Click += new System.EventHandler(this.buttonNavigate_Click);
            // 
            // buttonPrevCropYear
            // 
            this.buttonPrevCropYear.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.buttonPrevCropYear.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonPrevCropYear.Image = ((System.Drawing.Image)(resources.GetObject("buttonPrevCropYear.Image")));
            this.buttonPrevCropYear.Location = new System.Drawing.Point(60, 45);
            this.buttonPrevCropYear.Name = "buttonPrevCropYear";
            this.buttonPrevCropYear.Size = new System.Drawing.Size(34, 18);
            this.buttonPrevCropYear.TabIndex = 70;
            this.toolTip1.SetToolTip(this.buttonPrevCropYear, "Previous year");
            this.buttonPrevCropYear.UseVisualStyleBackColor = true;
            this.buttonPrevCropYear.Click += new System.EventHandler(this.buttonNavigate_Click);
            // 
            // buttonFirstCropYear
            // 
            this.buttonFirstCropYear.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("buttonFirstCropYear.BackgroundImage")));
            this.buttonFirstCropYear.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.buttonFirstCropYear.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonFirstCropYear.Location = new System.Drawing.Point(22, 45);
            this.buttonFirstCropYear.Name = "buttonFirstCropYear";
            this.buttonFirstCropYear.Size = new System.Drawing.Size(34, 18);
            this.buttonFirstCropYear.TabIndex = 69;
            this.toolTip1.SetToolTip(this.buttonFirstCropYear, "First year");
            this.buttonFirstCropYear.UseVisualStyleBackColor = true;
            this.buttonFirstCropYear.Click += new System.EventHandler(this.buttonNavigate_Click);
            // 
            // comboBoxCropYear
            // 
            this.comboBoxCropYear.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxCropYear.Font = new System.Drawing.Font("Arial", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.comboBoxCropYear.FormattingEnabled = true;
            this.comboBoxCropYear.Location = new System.Drawing.Point(95, 14);
            this.comboBoxCropYear.Name = "comboBoxCropYear";
            this.comboBoxCropYear.Size = new System.Drawing.Size(77, 25);
            this.comboBoxCropYear.TabIndex = 68;
            this.comboBoxCropYear.SelectionChangeCommitted += new System.EventHandler(this.comboBoxCropYear_SelectionChangeCommitted);
            // 
            // checkBoxDailyLogShowAll
            // 
            this.checkBoxDailyLogShowAll.AutoSize = true;
            this.checkBoxDailyLogShowAll.Checked = true;
            this.checkBoxDailyLogShowAll.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxDailyLogShowAll.Location = new System.Drawing.Point(9, 21);
            this.checkBoxDailyLogShowAll.Name = "checkBoxDailyLogShowAll";
            this.checkBoxDailyLogShowAll.Size = new System.Drawing.Size(116, 20);
            this.checkBoxDailyLogShowAll.TabIndex = 6;
            this.checkBoxDailyLogShowAll.Text = "Show All Fields";
            this.toolTip1.SetToolTip(this.checkBoxDailyLogShowAll, "Show the selected field or all fields");
            this.checkBoxDailyLogShowAll.UseVisualStyleBackColor = true;
            this.checkBoxDailyLogShowAll.CheckedChanged += new System.EventHandler(this.checkBoxDailyLogShowAll_CheckedChanged);
            // 
            // buttonEllipse
            // 
            this.buttonEllipse.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonEllipse.Location = new System.Drawing.Point(12, 91);
            this.buttonEllipse.Name = "buttonEllipse";
            this.buttonEllipse.Size = new System.Drawing.Size(24, 23);
            this.buttonEllipse.TabIndex = 75;
            this.buttonEllipse.Text = "...";
            this.buttonEllipse.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.toolTip1.SetToolTip(this.buttonEllipse, "Calculate using total amount spread.");
            this.buttonEllipse.UseVisualStyleBackColor = true;
            this.buttonEllipse.Visible = false;
            this.buttonEllipse.Click += new System.EventHandler(this.buttonEllipse_Click);
            // 
            // buttonImport
            // 
            this.buttonImport.Font = new System.Drawing.Font("Arial", 9.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonImport.Image = ((System.Drawing.Image)(resources.GetObject("buttonImport.Image")));
            this.buttonImport.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.buttonImport.Location = new System.Drawing.Point(51, 19);
            this.buttonImport.Name = "buttonImport";
            this.buttonImport.Size = new System.Drawing.Size(166, 26);
            this.buttonImport.TabIndex = 57;
            this.buttonImport.Text = "Import Daily Log File";
            this.buttonImport.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.buttonImport.UseVisualStyleBackColor = true;
            this.buttonImport.Click += new System.EventHandler(this.buttonImport_Click);
            // 
            // panelDailyLogFooter
            // 
            this.panelDailyLogFooter.Controls.Add(this.panelShowAll);
            this.panelDailyLogFooter.Controls.Add(this.groupBoxAddApps);
            this.panelDailyLogFooter.Controls.Add(this.buttonAddApps);
            this.panelDailyLogFooter.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelDailyLogFooter.Location = new System.Drawing.Point(0, 567);
            this.panelDailyLogFooter.Name = "panelDailyLogFooter";
            this.panelDailyLogFooter.Size = new System.Drawing.Size(1091, 56);
            this.panelDailyLogFooter.TabIndex = 4;
            // 
            // panelShowAll
            // 
            this.panelShowAll.Controls.Add(this.checkBoxDailyLogShowAll);
            this.panelShowAll.Dock = System.Windows.Forms.DockStyle.Right;
            this.panelShowAll.Location = new System.Drawing.Point(934, 0);
            this.panelShowAll.Name = "panelShowAll";
            this.panelShowAll.Size = new System.Drawing.Size(157, 56);
            this.panelShowAll.TabIndex = 61;
            // 
            // groupBoxAddApps
            // 
            this.groupBoxAddApps.Controls.Add(this.radioButtonAll);
            this.groupBoxAddApps.Controls.Add(this.radioButtonUnchecked);
            this.groupBoxAddApps.Dock = System.Windows.Forms.DockStyle.Left;
            this.groupBoxAddApps.Location = new System.Drawing.Point(0, 0);
            this.groupBoxAddApps.Name = "groupBoxAddApps";
            this.groupBoxAddApps.Size = new System.Drawing.Size(220, 56);
            this.groupBoxAddApps.TabIndex = 3;
            this.groupBoxAddApps.TabStop = false;
            this.groupBoxAddApps.Text = "Add to field applications";
            this.groupBoxAddApps.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.groupBoxSendAll_HelpRequested);
            // 
            // panelDailyLogTop
            // 
            this.panelDailyLogTop.Controls.Add(this.buttonEllipse);
            this.panelDailyLogTop.Controls.Add(this.groupBoxEditMode);
            this.panelDailyLogTop.Controls.Add(this.buttonLastCropYear);
            this.panelDailyLogTop.Controls.Add(this.buttonNextCropYear);
            this.panelDailyLogTop.Controls.Add(this.buttonPrevCropYear);
            this.panelDailyLogTop.Controls.Add(this.buttonFirstCropYear);
            this.panelDailyLogTop.Controls.Add(this.comboBoxCropYear);
            this.panelDailyLogTop.Controls.Add(this.linkLabelDragHose);
            this.panelDailyLogTop.Controls.Add(this.linkLabelNotice);
            this.panelDailyLogTop.Controls.Add(this.panelTopRight);
            this.panelDailyLogTop.Controls.Add(this.labelDailyLog);
            this.panelDailyLogTop.Controls.Add(this.labelDailyLogStateOf);
            this.panelDailyLogTop.Controls.Add(this.buttonDeleteAll);
            this.panelDailyLogTop.Controls.Add(this.labelCropYear);
            this.panelDailyLogTop.Controls.Add(this.buttonDelete);
            this.panelDailyLogTop.Controls.Add(this.buttonAdd);
            this.panelDailyLogTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelDailyLogTop.Location = new System.Drawing.Point(0, 0);
            this.panelDailyLogTop.Name = "panelDailyLogTop";
            this.panelDailyLogTop.Size = new System.Drawing.Size(1091, 120);
            this.panelDailyLogTop.TabIndex = 3;
            // 
            // groupBoxEditMode
            // 
            this.groupBoxEditMode.Controls.Add(this.radioButtonRate);
            this.groupBoxEditMode.Controls.Add(this.radioButtonLoads);
            this.groupBoxEditMode.Location = new System.Drawing.Point(653, 68);
            this.groupBoxEditMode.Name = "groupBoxEditMode";
            this.groupBoxEditMode.Size = new System.Drawing.Size(170, 49);
            this.groupBoxEditMode.TabIndex = 73;
            this.groupBoxEditMode.TabStop = false;
            this.groupBoxEditMode.Text = "Select editing column";
            // 
            // radioButtonRate
            // 
            this.radioButtonRate.AutoSize = true;
            this.radioButtonRate.Location = new System.Drawing.Point(101, 22);
            this.radioButtonRate.Name = "radioButtonRate";
            this.radioButtonRate.Size = new System.Drawing.Size(53, 20);
            this.radioButtonRate.TabIndex = 72;
            this.radioButtonRate.Text = "Rate";
            this.radioButtonRate.UseVisualStyleBackColor = true;
            this.radioButtonRate.CheckedChanged += new System.EventHandler(this.radioButtonReadOnly_CheckChanged);
            // 
            // radioButtonLoads
            // 
            this.radioButtonLoads.AutoSize = true;
            this.radioButtonLoads.Location = new System.Drawing.Point(22, 22);
            this.radioButtonLoads.Name = "radioButtonLoads";
            this.radioButtonLoads.Size = new System.Drawing.Size(61, 20);
            this.radioButtonLoads.TabIndex = 71;
            this.radioButtonLoads.Text = "Loads";
            this.radioButtonLoads.UseVisualStyleBackColor = true;
            this.radioButtonLoads.CheckedChanged += new System.EventHandler(this.radioButtonReadOnly_CheckChanged);
            // 
            // linkLabelNotice
            // 
            this.linkLabelNotice.AutoSize = true;
            this.linkLabelNotice.Location = new System.Drawing.Point(473, 57);
            this.linkLabelNotice.Name = "linkLabelNotice";
            this.linkLabelNotice.Size = new System.Drawing.Size(65, 16);
            this.linkLabelNotice.TabIndex = 66;
            this.linkLabelNotice.TabStop = true;
            this.linkLabelNotice.Text = "dnr notice";
            this.linkLabelNotice.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabelDocument_LinkClicked);
            // 
            // panelTopRight
            // 
            this.panelTopRight.Controls.Add(this.buttonImport);
            this.panelTopRight.Controls.Add(this.panelDailyLogHeaderRight);
            this.panelTopRight.Dock = System.Windows.Forms.DockStyle.Right;
            this.panelTopRight.Location = new System.Drawing.Point(826, 0);
            this.panelTopRight.Name = "panelTopRight";
            this.panelTopRight.Size = new System.Drawing.Size(265, 120);
            this.panelTopRight.TabIndex = 65;
            // 
            // panelDailyLogHeaderRight
            // 
            this.panelDailyLogHeaderRight.Controls.Add(this.labelDalyLogIncorporated);
            this.panelDailyLogHeaderRight.Controls.Add(this.labelDailyLog243);
            this.panelDailyLogHeaderRight.Controls.Add(this.labelDailyLog590);
            this.panelDailyLogHeaderRight.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelDailyLogHeaderRight.Location = new System.Drawing.Point(0, 63);
            this.panelDailyLogHeaderRight.Name = "panelDailyLogHeaderRight";
            this.panelDailyLogHeaderRight.Size = new System.Drawing.Size(265, 57);
            this.panelDailyLogHeaderRight.TabIndex = 56;
            // 
            // labelDalyLogIncorporated
            // 
            this.labelDalyLogIncorporated.AutoSize = true;
            this.labelDalyLogIncorporated.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelDalyLogIncorporated.Location = new System.Drawing.Point(19, 4);
            this.labelDalyLogIncorporated.Name = "labelDalyLogIncorporated";
            this.labelDalyLogIncorporated.Size = new System.Drawing.Size(244, 15);
            this.labelDalyLogIncorporated.TabIndex = 2;
            this.labelDalyLogIncorporated.Text = "Manure Application - Select Incorporated :";
            // 
            // labelDailyLog243
            // 
            this.labelDailyLog243.AutoSize = true;
            this.labelDailyLog243.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelDailyLog243.Location = new System.Drawing.Point(48, 41);
            this.labelDailyLog243.Name = "labelDailyLog243";
            this.labelDailyLog243.Size = new System.Drawing.Size(194, 15);
            this.labelDailyLog243.TabIndex = 1;
            this.labelDailyLog243.Text = "243 - Incorporated within 48 hours";
            // 
            // labelDailyLog590
            // 
            this.labelDailyLog590.AutoSize = true;
            this.labelDailyLog590.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelDailyLog590.Location = new System.Drawing.Point(48, 23);
            this.labelDailyLog590.Name = "labelDailyLog590";
            this.labelDailyLog590.Size = new System.Drawing.Size(194, 15);
            this.labelDailyLog590.TabIndex = 0;
            this.labelDailyLog590.Text = "590 - Incorporated within 72 hours";
            // 
            // labelDailyLog
            // 
            this.labelDailyLog.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelDailyLog.Location = new System.Drawing.Point(326, 1);
            this.labelDailyLog.Name = "labelDailyLog";
            this.labelDailyLog.Size = new System.Drawing.Size(359, 38);
            this.labelDailyLog.TabIndex = 63;
            this.labelDailyLog.Text = "Nutrient application records";
            this.labelDailyLog.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // labelDailyLogStateOf
            // 
            this.labelDailyLogStateOf.Location = new System.Drawing.Point(326, 38);
            this.labelDailyLogStateOf.Name = "labelDailyLogStateOf";
            this.labelDailyLogStateOf.Size = new System.Drawing.Size(359, 16);
            this.labelDailyLogStateOf.TabIndex = 60;
            this.labelDailyLogStateOf.Text = "State of Wisconsin Department of Natural Resources  ";
            this.labelDailyLogStateOf.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // labelCropYear
            // 
            this.labelCropYear.Font = new System.Drawing.Font("Arial", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelCropYear.Location = new System.Drawing.Point(6, 15);
            this.labelCropYear.Name = "labelCropYear";
            this.labelCropYear.Size = new System.Drawing.Size(83, 20);
            this.labelCropYear.TabIndex = 57;
            this.labelCropYear.Text = "Crop Year";
            this.labelCropYear.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // tabControlClass
            // 
            this.tabControlClass.Appearance = System.Windows.Forms.TabAppearance.FlatButtons;
            this.tabControlClass.Controls.Add(this.tabPageManure);
            this.tabControlClass.Controls.Add(this.tabPageFertilizer);
            this.tabControlClass.Controls.Add(this.tabPageLime);
            this.tabControlClass.Controls.Add(this.tabPageGrazing);
            this.tabControlClass.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControlClass.Location = new System.Drawing.Point(0, 120);
            this.tabControlClass.Name = "tabControlClass";
            this.tabControlClass.SelectedIndex = 0;
            this.tabControlClass.Size = new System.Drawing.Size(1091, 447);
            this.tabControlClass.TabIndex = 5;
            this.tabControlClass.Selecting += new System.Windows.Forms.TabControlCancelEventHandler(this.tabControlClass_Selecting);
            // 
            // tabPageManure
            // 
            this.tabPageManure.Controls.Add(this.dataGridViewDailyLog);
            this.tabPageManure.Location = new System.Drawing.Point(4, 28);
            this.tabPageManure.Name = "tabPageManure";
            this.tabPageManure.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageManure.Size = new System.Drawing.Size(1083, 415);
            this.tabPageManure.TabIndex = 0;
            this.tabPageManure.Text = "Manure";
            this.tabPageManure.UseVisualStyleBackColor = true;
            // 
            // dataGridViewDailyLog
            // 
            this.dataGridViewDailyLog.AllowUserToAddRows = false;
            this.dataGridViewDailyLog.AllowUserToDeleteRows = false;
            this.dataGridViewDailyLog.AllowUserToResizeRows = false;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridViewDailyLog.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.dataGridViewDailyLog.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridViewDailyLog.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ColumnAdded,
            this.ColumnApplicationDate,
            this.ColumnCropYear,
            this.ColumnSeason,
            this.ColumnDriver,
            this.ColumnFieldName,
            this.ColumnSpreadableAcres,
            this.ColumnAcresApplied,
            this.ColumnNutrientSource,
            this.ColumnNutrientType,
            this.ColumnNO3Inhib,
            this.ColumnSpreaderVolume,
            this.ColumnLoads,
            this.ColumnRate,
            this.ColumnSoilConditions,
            this.ColumnWeather,
            this.ColumnApplication,
            this.ColumnNotes});
            this.dataGridViewDailyLog.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dataGridViewDailyLog.EditMode = System.Windows.Forms.DataGridViewEditMode.EditOnEnter;
            this.dataGridViewDailyLog.Location = new System.Drawing.Point(3, 3);
            this.dataGridViewDailyLog.MultiSelect = false;
            this.dataGridViewDailyLog.Name = "dataGridViewDailyLog";
            this.dataGridViewDailyLog.RowTemplate.Height = 24;
            this.dataGridViewDailyLog.Size = new System.Drawing.Size(1077, 409);
            this.dataGridViewDailyLog.TabIndex = 6;
            this.dataGridViewDailyLog.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridViewDailyLog_CellClick);
            this.dataGridViewDailyLog.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridViewDailyLog_CellContentClick);
            this.dataGridViewDailyLog.CellLeave += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridViewDailyLog_CellLeave);
            this.dataGridViewDailyLog.CellValidated += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridViewDailyLog_CellValidated);
            this.dataGridViewDailyLog.CellValidating += new System.Windows.Forms.DataGridViewCellValidatingEventHandler(this.dataGridViewDailyLog_CellValidating);
            this.dataGridViewDailyLog.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridViewDailyLog_CellValueChanged);
            this.dataGridViewDailyLog.ColumnHeaderMouseClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dataGridViewDailyLog_ColumnHeaderMouseClick);
            this.dataGridViewDailyLog.ColumnWidthChanged += new System.Windows.Forms.DataGridViewColumnEventHandler(this.dataGridViewDailyLog_ColumnWidthChanged);
            this.dataGridViewDailyLog.CurrentCellDirtyStateChanged += new System.EventHandler(this.dataGridViewDailyLog_CurrentCellDirtyStateChanged);
            this.dataGridViewDailyLog.DataBindingComplete += new System.Windows.Forms.DataGridViewBindingCompleteEventHandler(this.dataGridViewDailyLog_DataBindingComplete);
            this.dataGridViewDailyLog.DataError += new System.Windows.Forms.DataGridViewDataErrorEventHandler(this.dataGridViewImport_DataError);
            this.dataGridViewDailyLog.EditingControlShowing += new System.Windows.Forms.DataGridViewEditingControlShowingEventHandler(this.dataGridViewDailyLog_EditingControlShowing);
            this.dataGridViewDailyLog.RowHeaderMouseClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dataGridViewDailyLog_RowHeaderMouseClick);
            this.dataGridViewDailyLog.RowValidating += new System.Windows.Forms.DataGridViewCellCancelEventHandler(this.dataGridViewDailyLog_RowValidating);
            this.dataGridViewDailyLog.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.dataGridViewDailyLog_HelpRequested);
            this.dataGridViewDailyLog.Enter += new System.EventHandler(this.dataGridViewDailyLog_Enter);
            this.dataGridViewDailyLog.Leave += new System.EventHandler(this.dataGridViewDailyLog_Leave);
            // 
            // ColumnAdded
            // 
            this.ColumnAdded.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle2.NullValue = "0";
            this.ColumnAdded.DefaultCellStyle = dataGridViewCellStyle2;
            this.ColumnAdded.FalseValue = "0";
            this.ColumnAdded.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.ColumnAdded.HeaderText = "Added";
            this.ColumnAdded.MinimumWidth = 25;
            this.ColumnAdded.Name = "ColumnAdded";
            this.ColumnAdded.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.ColumnAdded.ToolTipText = "Already added to applications.";
            this.ColumnAdded.TrueValue = "1";
            this.ColumnAdded.Width = 30;
            // 
            // ColumnApplicationDate
            // 
            this.ColumnApplicationDate.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.ColumnApplicationDate.DataPropertyName = "AppDate";
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.ColumnApplicationDate.DefaultCellStyle = dataGridViewCellStyle3;
            this.ColumnApplicationDate.FillWeight = 1F;
            this.ColumnApplicationDate.HeaderText = "Application Date";
            this.ColumnApplicationDate.MinimumWidth = 50;
            this.ColumnApplicationDate.Name = "ColumnApplicationDate";
            this.ColumnApplicationDate.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.ColumnApplicationDate.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            // 
            // ColumnCropYear
            // 
            this.ColumnCropYear.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.ColumnCropYear.DataPropertyName = "CropYear";
            dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle4.Format = "F0";
            dataGridViewCellStyle4.NullValue = "1980";
            this.ColumnCropYear.DefaultCellStyle = dataGridViewCellStyle4;
            this.ColumnCropYear.HeaderText = "Crop Year";
            this.ColumnCropYear.MinimumWidth = 50;
            this.ColumnCropYear.Name = "ColumnCropYear";
            this.ColumnCropYear.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.ColumnCropYear.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            this.ColumnCropYear.Width = 50;
            // 
            // ColumnSeason
            // 
            this.ColumnSeason.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.ColumnSeason.DataPropertyName = "Season";
            dataGridViewCellStyle5.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.ColumnSeason.DefaultCellStyle = dataGridViewCellStyle5;
            this.ColumnSeason.HeaderText = "Season";
            this.ColumnSeason.MinimumWidth = 50;
            this.ColumnSeason.Name = "ColumnSeason";
            this.ColumnSeason.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.ColumnSeason.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            this.ColumnSeason.Width = 50;
            // 
            // ColumnDriver
            // 
            this.ColumnDriver.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.ColumnDriver.DataPropertyName = "DriverName";
            dataGridViewCellStyle6.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.ColumnDriver.DefaultCellStyle = dataGridViewCellStyle6;
            this.ColumnDriver.DisplayStyle = System.Windows.Forms.DataGridViewComboBoxDisplayStyle.Nothing;
            this.ColumnDriver.FillWeight = 1F;
            this.ColumnDriver.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.ColumnDriver.HeaderText = "Driver";
            this.ColumnDriver.MinimumWidth = 40;
            this.ColumnDriver.Name = "ColumnDriver";
            this.ColumnDriver.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.ColumnDriver.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            this.ColumnDriver.Width = 50;
            // 
            // ColumnFieldName
            // 
            this.ColumnFieldName.AutoComplete = false;
            this.ColumnFieldName.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.ColumnFieldName.DataPropertyName = "fieldName";
            dataGridViewCellStyle7.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.ColumnFieldName.DefaultCellStyle = dataGridViewCellStyle7;
            this.ColumnFieldName.FillWeight = 1F;
            this.ColumnFieldName.HeaderText = "Field Name";
            this.ColumnFieldName.MaxDropDownItems = 15;
            this.ColumnFieldName.MinimumWidth = 50;
            this.ColumnFieldName.Name = "ColumnFieldName";
            this.ColumnFieldName.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.ColumnFieldName.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            this.ColumnFieldName.Width = 50;
            // 
            // ColumnSpreadableAcres
            // 
            this.ColumnSpreadableAcres.DataPropertyName = "fieldAcres";
            dataGridViewCellStyle8.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle8.Format = "##########0.0#";
            dataGridViewCellStyle8.NullValue = "0.01";
            this.ColumnSpreadableAcres.DefaultCellStyle = dataGridViewCellStyle8;
            this.ColumnSpreadableAcres.HeaderText = "Acres Available";
            this.ColumnSpreadableAcres.MinimumWidth = 40;
            this.ColumnSpreadableAcres.Name = "ColumnSpreadableAcres";
            this.ColumnSpreadableAcres.ReadOnly = true;
            this.ColumnSpreadableAcres.Width = 50;
            // 
            // ColumnAcresApplied
            // 
            this.ColumnAcresApplied.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.ColumnAcresApplied.DataPropertyName = "AcresApplied";
            dataGridViewCellStyle9.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle9.Format = "N2";
            dataGridViewCellStyle9.NullValue = "0";
            this.ColumnAcresApplied.DefaultCellStyle = dataGridViewCellStyle9;
            this.ColumnAcresApplied.FillWeight = 1F;
            this.ColumnAcresApplied.HeaderText = "Acres Applied";
            this.ColumnAcresApplied.MinimumWidth = 40;
            this.ColumnAcresApplied.Name = "ColumnAcresApplied";
            this.ColumnAcresApplied.Width = 50;
            // 
            // ColumnNutrientSource
            // 
            this.ColumnNutrientSource.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.ColumnNutrientSource.DataPropertyName = "sourceName";
            dataGridViewCellStyle10.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.ColumnNutrientSource.DefaultCellStyle = dataGridViewCellStyle10;
            this.ColumnNutrientSource.FillWeight = 1F;
            this.ColumnNutrientSource.HeaderText = "Nutrient Source";
            this.ColumnNutrientSource.MinimumWidth = 50;
            this.ColumnNutrientSource.Name = "ColumnNutrientSource";
            this.ColumnNutrientSource.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.ColumnNutrientSource.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            this.ColumnNutrientSource.Width = 80;
            // 
            // ColumnNutrientType
            // 
            this.ColumnNutrientType.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.ColumnNutrientType.DataPropertyName = "sourceType";
            this.ColumnNutrientType.FillWeight = 1F;
            this.ColumnNutrientType.HeaderText = "Nutrient Type";
            this.ColumnNutrientType.MinimumWidth = 50;
            this.ColumnNutrientType.Name = "ColumnNutrientType";
            this.ColumnNutrientType.ReadOnly = true;
            this.ColumnNutrientType.Width = 66;
            // 
            // ColumnNO3Inhib
            // 
            this.ColumnNO3Inhib.DataPropertyName = "Nitrification";
            this.ColumnNO3Inhib.HeaderText = "NO3 Inh.";
            this.ColumnNO3Inhib.Name = "ColumnNO3Inhib";
            this.ColumnNO3Inhib.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.ColumnNO3Inhib.Width = 35;
            // 
            // ColumnSpreaderVolume
            // 
            this.ColumnSpreaderVolume.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.ColumnSpreaderVolume.DataPropertyName = "SpreaderVolume";
            dataGridViewCellStyle11.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle11.Format = "##,###,##0.#";
            dataGridViewCellStyle11.NullValue = "0";
            this.ColumnSpreaderVolume.DefaultCellStyle = dataGridViewCellStyle11;
            this.ColumnSpreaderVolume.FillWeight = 1F;
            this.ColumnSpreaderVolume.HeaderText = "Spreader Volume";
            this.ColumnSpreaderVolume.MinimumWidth = 40;
            this.ColumnSpreaderVolume.Name = "ColumnSpreaderVolume";
            this.ColumnSpreaderVolume.Width = 60;
            // 
            // ColumnLoads
            // 
            this.ColumnLoads.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.ColumnLoads.DataPropertyName = "NumberOfLoads";
            dataGridViewCellStyle12.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle12.Format = "##,###,##0.##";
            dataGridViewCellStyle12.NullValue = "0";
            this.ColumnLoads.DefaultCellStyle = dataGridViewCellStyle12;
            this.ColumnLoads.FillWeight = 1F;
            this.ColumnLoads.HeaderText = "# Loads";
            this.ColumnLoads.MinimumWidth = 40;
            this.ColumnLoads.Name = "ColumnLoads";
            this.ColumnLoads.Width = 60;
            // 
            // ColumnRate
            // 
            this.ColumnRate.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.ColumnRate.DataPropertyName = "Rate";
            dataGridViewCellStyle13.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle13.Format = "##,###,##0.##";
            dataGridViewCellStyle13.NullValue = "0";
            this.ColumnRate.DefaultCellStyle = dataGridViewCellStyle13;
            this.ColumnRate.FillWeight = 1F;
            this.ColumnRate.HeaderText = "Spreader Rate (units/acre)";
            this.ColumnRate.MinimumWidth = 40;
            this.ColumnRate.Name = "ColumnRate";
            this.ColumnRate.Width = 66;
            // 
            // ColumnSoilConditions
            // 
            this.ColumnSoilConditions.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.ColumnSoilConditions.DataPropertyName = "SoilConditions";
            dataGridViewCellStyle14.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.ColumnSoilConditions.DefaultCellStyle = dataGridViewCellStyle14;
            this.ColumnSoilConditions.FillWeight = 1F;
            this.ColumnSoilConditions.HeaderText = "Soil Conditions";
            this.ColumnSoilConditions.Items.AddRange(new object[] {
            "Saturated",
            "Non-Saturated",
            "Frozen",
            "Snow"});
            this.ColumnSoilConditions.MinimumWidth = 50;
            this.ColumnSoilConditions.Name = "ColumnSoilConditions";
            this.ColumnSoilConditions.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.ColumnSoilConditions.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            this.ColumnSoilConditions.Width = 70;
            // 
            // ColumnWeather
            // 
            this.ColumnWeather.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.ColumnWeather.DataPropertyName = "Weather";
            dataGridViewCellStyle15.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            this.ColumnWeather.DefaultCellStyle = dataGridViewCellStyle15;
            this.ColumnWeather.FillWeight = 1F;
            this.ColumnWeather.HeaderText = "Weather** During Application (temp & precipitation)";
            this.ColumnWeather.MinimumWidth = 40;
            this.ColumnWeather.Name = "ColumnWeather";
            this.ColumnWeather.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.ColumnWeather.Width = 80;
            // 
            // ColumnApplication
            // 
            this.ColumnApplication.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.ColumnApplication.DataPropertyName = "Application";
            dataGridViewCellStyle16.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.ColumnApplication.DefaultCellStyle = dataGridViewCellStyle16;
            this.ColumnApplication.FillWeight = 1F;
            this.ColumnApplication.HeaderText = "Application Method";
            this.ColumnApplication.MinimumWidth = 50;
            this.ColumnApplication.Name = "ColumnApplication";
            this.ColumnApplication.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.ColumnApplication.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            this.ColumnApplication.Width = 80;
            // 
            // ColumnNotes
            // 
            this.ColumnNotes.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.ColumnNotes.DataPropertyName = "Notes";
            dataGridViewCellStyle17.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.ColumnNotes.DefaultCellStyle = dataGridViewCellStyle17;
            this.ColumnNotes.HeaderText = "Notes";
            this.ColumnNotes.MinimumWidth = 10;
            this.ColumnNotes.Name = "ColumnNotes";
            this.ColumnNotes.Width = 40;
            // 
            // tabPageFertilizer
            // 
            this.tabPageFertilizer.Location = new System.Drawing.Point(4, 25);
            this.tabPageFertilizer.Name = "tabPageFertilizer";
            this.tabPageFertilizer.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageFertilizer.Size = new System.Drawing.Size(1083, 418);
            this.tabPageFertilizer.TabIndex = 1;
            this.tabPageFertilizer.Text = "Fertilizer";
            this.tabPageFertilizer.UseVisualStyleBackColor = true;
            // 
            // tabPageLime
            // 
            this.tabPageLime.Location = new System.Drawing.Point(4, 25);
            this.tabPageLime.Name = "tabPageLime";
            this.tabPageLime.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageLime.Size = new System.Drawing.Size(1083, 418);
            this.tabPageLime.TabIndex = 2;
            this.tabPageLime.Text = "Lime";
            this.tabPageLime.UseVisualStyleBackColor = true;
            // 
            // tabPageGrazing
            // 
            this.tabPageGrazing.Location = new System.Drawing.Point(4, 25);
            this.tabPageGrazing.Name = "tabPageGrazing";
            this.tabPageGrazing.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageGrazing.Size = new System.Drawing.Size(1083, 418);
            this.tabPageGrazing.TabIndex = 3;
            this.tabPageGrazing.Text = "Grazing";
            this.tabPageGrazing.UseVisualStyleBackColor = true;
            // 
            // calendarColumn1
            // 
            this.calendarColumn1.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.calendarColumn1.DataPropertyName = "AppDate";
            dataGridViewCellStyle18.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.calendarColumn1.DefaultCellStyle = dataGridViewCellStyle18;
            this.calendarColumn1.FillWeight = 1F;
            this.calendarColumn1.HeaderText = "Application Date";
            this.calendarColumn1.MinimumWidth = 50;
            this.calendarColumn1.Name = "calendarColumn1";
            this.calendarColumn1.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.calendarColumn1.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            // 
            // dataGridViewComboBoxColumn1
            // 
            this.dataGridViewComboBoxColumn1.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.dataGridViewComboBoxColumn1.DataPropertyName = "CropYear";
            dataGridViewCellStyle19.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle19.Format = "F0";
            dataGridViewCellStyle19.NullValue = "1980";
            this.dataGridViewComboBoxColumn1.DefaultCellStyle = dataGridViewCellStyle19;
            this.dataGridViewComboBoxColumn1.HeaderText = "Crop Year";
            this.dataGridViewComboBoxColumn1.MinimumWidth = 50;
            this.dataGridViewComboBoxColumn1.Name = "dataGridViewComboBoxColumn1";
            this.dataGridViewComboBoxColumn1.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridViewComboBoxColumn1.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            this.dataGridViewComboBoxColumn1.Width = 50;
            // 
            // dataGridViewComboBoxColumn2
            // 
            this.dataGridViewComboBoxColumn2.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.dataGridViewComboBoxColumn2.DataPropertyName = "Season";
            dataGridViewCellStyle20.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.dataGridViewComboBoxColumn2.DefaultCellStyle = dataGridViewCellStyle20;
            this.dataGridViewComboBoxColumn2.HeaderText = "Season";
            this.dataGridViewComboBoxColumn2.MinimumWidth = 50;
            this.dataGridViewComboBoxColumn2.Name = "dataGridViewComboBoxColumn2";
            this.dataGridViewComboBoxColumn2.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridViewComboBoxColumn2.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            this.dataGridViewComboBoxColumn2.Width = 50;
            // 
            // dataGridViewComboBoxColumn3
            // 
            this.dataGridViewComboBoxColumn3.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.dataGridViewComboBoxColumn3.DataPropertyName = "DriverName";
            dataGridViewCellStyle21.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.dataGridViewComboBoxColumn3.DefaultCellStyle = dataGridViewCellStyle21;
            this.dataGridViewComboBoxColumn3.DisplayStyle = System.Windows.Forms.DataGridViewComboBoxDisplayStyle.Nothing;
            this.dataGridViewComboBoxColumn3.FillWeight = 1F;
            this.dataGridViewComboBoxColumn3.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.dataGridViewComboBoxColumn3.HeaderText = "Driver";
            this.dataGridViewComboBoxColumn3.MinimumWidth = 40;
            this.dataGridViewComboBoxColumn3.Name = "dataGridViewComboBoxColumn3";
            this.dataGridViewComboBoxColumn3.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridViewComboBoxColumn3.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            this.dataGridViewComboBoxColumn3.Width = 50;
            // 
            // dataGridViewComboBoxColumn4
            // 
            this.dataGridViewComboBoxColumn4.AutoComplete = false;
            this.dataGridViewComboBoxColumn4.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.dataGridViewComboBoxColumn4.DataPropertyName = "fieldName";
            dataGridViewCellStyle22.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.dataGridViewComboBoxColumn4.DefaultCellStyle = dataGridViewCellStyle22;
            this.dataGridViewComboBoxColumn4.FillWeight = 1F;
            this.dataGridViewComboBoxColumn4.HeaderText = "Field Name";
            this.dataGridViewComboBoxColumn4.MaxDropDownItems = 15;
            this.dataGridViewComboBoxColumn4.MinimumWidth = 50;
            this.dataGridViewComboBoxColumn4.Name = "dataGridViewComboBoxColumn4";
            this.dataGridViewComboBoxColumn4.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridViewComboBoxColumn4.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            this.dataGridViewComboBoxColumn4.Width = 50;
            // 
            // dataGridViewTextBoxColumn1
            // 
            this.dataGridViewTextBoxColumn1.DataPropertyName = "fieldAcres";
            dataGridViewCellStyle23.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle23.Format = "##########0.0#";
            dataGridViewCellStyle23.NullValue = "0.01";
            this.dataGridViewTextBoxColumn1.DefaultCellStyle = dataGridViewCellStyle23;
            this.dataGridViewTextBoxColumn1.HeaderText = "Acres Available";
            this.dataGridViewTextBoxColumn1.MinimumWidth = 40;
            this.dataGridViewTextBoxColumn1.Name = "dataGridViewTextBoxColumn1";
            this.dataGridViewTextBoxColumn1.ReadOnly = true;
            this.dataGridViewTextBoxColumn1.Width = 50;
            // 
            // dataGridViewTextBoxColumn2
            // 
            this.dataGridViewTextBoxColumn2.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.dataGridViewTextBoxColumn2.DataPropertyName = "AcresApplied";
            dataGridViewCellStyle24.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle24.Format = "N2";
            dataGridViewCellStyle24.NullValue = "0";
            this.dataGridViewTextBoxColumn2.DefaultCellStyle = dataGridViewCellStyle24;
            this.dataGridViewTextBoxColumn2.FillWeight = 1F;
            this.dataGridViewTextBoxColumn2.HeaderText = "Acres Applied";
            this.dataGridViewTextBoxColumn2.MinimumWidth = 40;
            this.dataGridViewTextBoxColumn2.Name = "dataGridViewTextBoxColumn2";
            this.dataGridViewTextBoxColumn2.Width = 50;
            // 
            // dataGridViewComboBoxColumn5
            // 
            this.dataGridViewComboBoxColumn5.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.dataGridViewComboBoxColumn5.DataPropertyName = "sourceName";
            dataGridViewCellStyle25.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.dataGridViewComboBoxColumn5.DefaultCellStyle = dataGridViewCellStyle25;
            this.dataGridViewComboBoxColumn5.FillWeight = 1F;
            this.dataGridViewComboBoxColumn5.HeaderText = "Nutrient Source";
            this.dataGridViewComboBoxColumn5.MinimumWidth = 50;
            this.dataGridViewComboBoxColumn5.Name = "dataGridViewComboBoxColumn5";
            this.dataGridViewComboBoxColumn5.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridViewComboBoxColumn5.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            this.dataGridViewComboBoxColumn5.Width = 80;
            // 
            // dataGridViewTextBoxColumn3
            // 
            this.dataGridViewTextBoxColumn3.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.dataGridViewTextBoxColumn3.DataPropertyName = "sourceType";
            this.dataGridViewTextBoxColumn3.FillWeight = 1F;
            this.dataGridViewTextBoxColumn3.HeaderText = "Nutrient Type";
            this.dataGridViewTextBoxColumn3.MinimumWidth = 50;
            this.dataGridViewTextBoxColumn3.Name = "dataGridViewTextBoxColumn3";
            this.dataGridViewTextBoxColumn3.ReadOnly = true;
            this.dataGridViewTextBoxColumn3.Width = 66;
            // 
            // dataGridViewTextBoxColumn4
            // 
            this.dataGridViewTextBoxColumn4.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.dataGridViewTextBoxColumn4.DataPropertyName = "SpreaderVolume";
            dataGridViewCellStyle26.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle26.Format = "##,###,##0.#";
            dataGridViewCellStyle26.NullValue = "0";
            this.dataGridViewTextBoxColumn4.DefaultCellStyle = dataGridViewCellStyle26;
            this.dataGridViewTextBoxColumn4.FillWeight = 1F;
            this.dataGridViewTextBoxColumn4.HeaderText = "Spreader Volume";
            this.dataGridViewTextBoxColumn4.MinimumWidth = 40;
            this.dataGridViewTextBoxColumn4.Name = "dataGridViewTextBoxColumn4";
            this.dataGridViewTextBoxColumn4.Width = 60;
            // 
            // dataGridViewTextBoxColumn5
            // 
            this.dataGridViewTextBoxColumn5.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.dataGridViewTextBoxColumn5.DataPropertyName = "NumberOfLoads";
            dataGridViewCellStyle27.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle27.Format = "##,###,##0.##";
            dataGridViewCellStyle27.NullValue = "0";
            this.dataGridViewTextBoxColumn5.DefaultCellStyle = dataGridViewCellStyle27;
            this.dataGridViewTextBoxColumn5.FillWeight = 1F;
            this.dataGridViewTextBoxColumn5.HeaderText = "# Loads";
            this.dataGridViewTextBoxColumn5.MinimumWidth = 40;
            this.dataGridViewTextBoxColumn5.Name = "dataGridViewTextBoxColumn5";
            this.dataGridViewTextBoxColumn5.Width = 60;
            // 
            // dataGridViewTextBoxColumn6
            // 
            this.dataGridViewTextBoxColumn6.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.dataGridViewTextBoxColumn6.DataPropertyName = "Rate";
            dataGridViewCellStyle28.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle28.Format = "##,###,##0.##";
            dataGridViewCellStyle28.NullValue = "0";
            this.dataGridViewTextBoxColumn6.DefaultCellStyle = dataGridViewCellStyle28;
            this.dataGridViewTextBoxColumn6.FillWeight = 1F;
            this.dataGridViewTextBoxColumn6.HeaderText = "Spreader Rate (units/acre)";
            this.dataGridViewTextBoxColumn6.MinimumWidth = 40;
            this.dataGridViewTextBoxColumn6.Name = "dataGridViewTextBoxColumn6";
            this.dataGridViewTextBoxColumn6.Width = 66;
            // 
            // dataGridViewComboBoxColumn6
            // 
            this.dataGridViewComboBoxColumn6.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.dataGridViewComboBoxColumn6.DataPropertyName = "SoilConditions";
            dataGridViewCellStyle29.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.dataGridViewComboBoxColumn6.DefaultCellStyle = dataGridViewCellStyle29;
            this.dataGridViewComboBoxColumn6.FillWeight = 1F;
            this.dataGridViewComboBoxColumn6.HeaderText = "Soil Conditions";
            this.dataGridViewComboBoxColumn6.Items.AddRange(new object[] {
            "Saturated",
            "Non-Saturated",
            "Frozen",
            "Snow"});
            this.dataGridViewComboBoxColumn6.MinimumWidth = 50;
            this.dataGridViewComboBoxColumn6.Name = "dataGridViewComboBoxColumn6";
            this.dataGridViewComboBoxColumn6.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridViewComboBoxColumn6.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            this.dataGridViewComboBoxColumn6.Width = 70;
            // 
            // dataGridViewTextBoxColumn7
            // 
            this.dataGridViewTextBoxColumn7.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.dataGridViewTextBoxColumn7.DataPropertyName = "Weather";
            dataGridViewCellStyle30.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            this.dataGridViewTextBoxColumn7.DefaultCellStyle = dataGridViewCellStyle30;
            this.dataGridViewTextBoxColumn7.FillWeight = 1F;
            this.dataGridViewTextBoxColumn7.HeaderText = "Weather** During Application (temp & precipitation)";
            this.dataGridViewTextBoxColumn7.MinimumWidth = 40;
            this.dataGridViewTextBoxColumn7.Name = "dataGridViewTextBoxColumn7";
            this.dataGridViewTextBoxColumn7.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridViewTextBoxColumn7.Width = 80;
            // 
            // dataGridViewComboBoxColumn7
            // 
            this.dataGridViewComboBoxColumn7.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.dataGridViewComboBoxColumn7.DataPropertyName = "Application";
            dataGridViewCellStyle31.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.dataGridViewComboBoxColumn7.DefaultCellStyle = dataGridViewCellStyle31;
            this.dataGridViewComboBoxColumn7.FillWeight = 1F;
            this.dataGridViewComboBoxColumn7.HeaderText = "Application";
            this.dataGridViewComboBoxColumn7.MinimumWidth = 50;
            this.dataGridViewComboBoxColumn7.Name = "dataGridViewComboBoxColumn7";
            this.dataGridViewComboBoxColumn7.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridViewComboBoxColumn7.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            this.dataGridViewComboBoxColumn7.Width = 80;
            // 
            // dataGridViewTextBoxColumn8
            // 
            this.dataGridViewTextBoxColumn8.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.dataGridViewTextBoxColumn8.DataPropertyName = "Notes";
            dataGridViewCellStyle32.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.dataGridViewTextBoxColumn8.DefaultCellStyle = dataGridViewCellStyle32;
            this.dataGridViewTextBoxColumn8.HeaderText = "Notes";
            this.dataGridViewTextBoxColumn8.MinimumWidth = 10;
            this.dataGridViewTextBoxColumn8.Name = "dataGridViewTextBoxColumn8";
            this.dataGridViewTextBoxColumn8.Width = 40;
            // 
            // UserControlDailyLogPlus
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.tabControlClass);
            this.Controls.Add(this.panelDailyLogFooter);
            this.Controls.Add(this.panelDailyLogTop);
            this.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.Name = "UserControlDailyLogPlus";
            this.Size = new System.Drawing.Size(1091, 623);
            this.Load += new System.EventHandler(this.UserControlDailyLogPlus_Load);
            this.VisibleChanged += new System.EventHandler(this.UserControlDailyLogPlus_VisibleChanged);
            this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.UserControlDailyLogPlus_HelpRequested);
            this.Resize += new System.EventHandler(this.UserControlDailyLogPlus_Resize);
            this.panelDailyLogFooter.ResumeLayout(false);
            this.panelShowAll.ResumeLayout(false);
            this.panelShowAll.PerformLayout();
            this.groupBoxAddApps.ResumeLayout(false);
            this.groupBoxAddApps.PerformLayout();
            this.panelDailyLogTop.ResumeLayout(false);
            this.panelDailyLogTop.PerformLayout();
            this.groupBoxEditMode.ResumeLayout(false);
            this.groupBoxEditMode.PerformLayout();
            this.panelTopRight.ResumeLayout(false);
            this.panelDailyLogHeaderRight.ResumeLayout(false);
            this.panelDailyLogHeaderRight.PerformLayout();
            this.tabControlClass.ResumeLayout(false);
            this.tabPageManure.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewDailyLog)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.RadioButton radioButtonAll;
        private System.Windows.Forms.RadioButton radioButtonUnchecked;
        private System.Windows.Forms.Button buttonAddApps;
        private System.Windows.Forms.Button buttonDeleteAll;
        private System.Windows.Forms.Button buttonDelete;
        private System.Windows.Forms.Button buttonAdd;
        private System.Windows.Forms.LinkLabel linkLabelDragHose;
        private System.Windows.Forms.Button buttonLastCropYear;
        private System.Windows.Forms.Button buttonNextCropYear;
        private System.Windows.Forms.Button buttonPrevCropYear;
        private System.Windows.Forms.Button buttonFirstCropYear;
        private System.Windows.Forms.ComboBox comboBoxCropYear;
        private System.Windows.Forms.CheckBox checkBoxDailyLogShowAll;
        private System.Windows.Forms.Button buttonEllipse;
        private System.Windows.Forms.Button buttonImport;
        private System.Windows.Forms.Panel panelDailyLogFooter;
        private System.Windows.Forms.Panel panelShowAll;
        private System.Windows.Forms.GroupBox groupBoxAddApps;
        private System.Windows.Forms.Panel panelDailyLogTop;
        private System.Windows.Forms.GroupBox groupBoxEditMode;
        private System.Windows.Forms.RadioButton radioButtonRate;
        private System.Windows.Forms.RadioButton radioButtonLoads;
        private System.Windows.Forms.LinkLabel linkLabelNotice;
        private System.Windows.Forms.Panel panelTopRight;
        private System.Windows.Forms.Panel panelDailyLogHeaderRight;
        private System.Windows.Forms.Label labelDalyLogIncorporated;
        private System.Windows.Forms.Label labelDailyLog243;
        private System.Windows.Forms.Label labelDailyLog590;
        private System.Windows.Forms.Label labelDailyLog;
        private System.Windows.Forms.Label labelDailyLogStateOf;
        private System.Windows.Forms.Label labelCropYear;
        private System.Windows.Forms.TabControl tabControlClass;
        private System.Windows.Forms.TabPage tabPageManure;
        private System.Windows.Forms.DataGridView dataGridViewDailyLog;
        private System.Windows.Forms.DataGridViewCheckBoxColumn ColumnAdded;
        private SnapPlus.UI.CustomColumn.CalendarColumn ColumnApplicationDate;
        private System.Windows.Forms.DataGridViewComboBoxColumn ColumnCropYear;
        private System.Windows.Forms.DataGridViewComboBoxColumn ColumnSeason;
        private System.Windows.Forms.DataGridViewComboBoxColumn ColumnDriver;
        private System.Windows.Forms.DataGridViewComboBoxColumn ColumnFieldName;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnSpreadableAcres;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnAcresApplied;
        private System.Windows.Forms.DataGridViewComboBoxColumn ColumnNutrientSource;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnNutrientType;
        private System.Windows.Forms.DataGridViewCheckBoxColumn ColumnNO3Inhib;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnSpreaderVolume;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnLoads;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnRate;
        private System.Windows.Forms.DataGridViewComboBoxColumn ColumnSoilConditions;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnWeather;
        private System.Windows.Forms.DataGridViewComboBoxColumn ColumnApplication;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnNotes;
        private System.Windows.Forms.TabPage tabPageFertilizer;
        private System.Windows.Forms.TabPage tabPageLime;
        private System.Windows.Forms.TabPage tabPageGrazing;
        private SnapPlus.UI.CustomColumn.CalendarColumn calendarColumn1;
        private System.Windows.Forms.DataGridViewComboBoxColumn dataGridViewComboBoxColumn1;
        private System.Windows.Forms.DataGridViewComboBoxColumn dataGridViewComboBoxColumn2;
        private System.Windows.Forms.DataGridViewComboBoxColumn dataGridViewComboBoxColumn3;
        private System.Windows.Forms.DataGridViewComboBoxColumn dataGridViewComboBoxColumn4;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn1;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn2;
        private System.Windows.Forms.DataGridViewComboBoxColumn dataGridViewComboBoxColumn5;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn3;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn4;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn5;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn6;
        private System.Windows.Forms.DataGridViewComboBoxColumn dataGridViewComboBoxColumn6;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn7;
        private System.Windows.Forms.DataGridViewComboBoxColumn dataGridViewComboBoxColumn7;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn8;
    }
}

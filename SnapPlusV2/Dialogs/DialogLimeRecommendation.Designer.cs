namespace SnapPlusV2.Dialogs
{
  partial class DialogLimeRecommendation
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
      this.components = new System.ComponentModel.Container();
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DialogLimeRecommendation));
      System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
      System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
      System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
      System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
      System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
      this.buttonAdd = new System.Windows.Forms.Button();
      this.buttonDelete = new System.Windows.Forms.Button();
      this.buttonDeleteAll = new System.Windows.Forms.Button();
      this.panelFooter = new System.Windows.Forms.Panel();
      this.labelApplied = new System.Windows.Forms.Label();
      this.label1 = new System.Windows.Forms.Label();
      this.labelLimeRecStatus = new System.Windows.Forms.Label();
      this.labelTargetPH = new System.Windows.Forms.Label();
      this.buttonClose = new System.Windows.Forms.Button();
      this.labelApplicationsYear = new System.Windows.Forms.Label();
      this.panelLeft = new System.Windows.Forms.Panel();
      this.textBoxNotes = new System.Windows.Forms.TextBox();
      this.panelLR = new System.Windows.Forms.Panel();
      this.panel3039 = new System.Windows.Forms.Panel();
      this.labelLR3039 = new System.Windows.Forms.Label();
      this.label3039 = new System.Windows.Forms.Label();
      this.panel2029 = new System.Windows.Forms.Panel();
      this.labelLR2029 = new System.Windows.Forms.Label();
      this.label2029 = new System.Windows.Forms.Label();
      this.textBoxNIRange = new System.Windows.Forms.TextBox();
      this.panel100Plus = new System.Windows.Forms.Panel();
      this.labelLR100 = new System.Windows.Forms.Label();
      this.label100 = new System.Windows.Forms.Label();
      this.panel9099 = new System.Windows.Forms.Panel();
      this.labelLR9099 = new System.Windows.Forms.Label();
      this.label9099 = new System.Windows.Forms.Label();
      this.panel8089 = new System.Windows.Forms.Panel();
      this.labelLR8089 = new System.Windows.Forms.Label();
      this.label8089 = new System.Windows.Forms.Label();
      this.panel7079 = new System.Windows.Forms.Panel();
      this.labelLR7079 = new System.Windows.Forms.Label();
      this.label7079 = new System.Windows.Forms.Label();
      this.panel6069 = new System.Windows.Forms.Panel();
      this.labelLR6069 = new System.Windows.Forms.Label();
      this.label6069 = new System.Windows.Forms.Label();
      this.panel5059 = new System.Windows.Forms.Panel();
      this.labelLR5059 = new System.Windows.Forms.Label();
      this.label5059 = new System.Windows.Forms.Label();
      this.panel40_49 = new System.Windows.Forms.Panel();
      this.labelLR4049 = new System.Windows.Forms.Label();
      this.label4049 = new System.Windows.Forms.Label();
      this.textBoxLimeRec = new System.Windows.Forms.TextBox();
      this.labelSoilTestDate = new System.Windows.Forms.Label();
      this.labelRecommendations = new System.Windows.Forms.Label();
      this.panelAppGrids = new System.Windows.Forms.Panel();
      this.dataGridViewLimeApps = new System.Windows.Forms.DataGridView();
      this.ColumnName = new System.Windows.Forms.DataGridViewComboBoxColumn();
      this.ColumnCropYear = new System.Windows.Forms.DataGridViewComboBoxColumn();
      this.ColumnSeason = new System.Windows.Forms.DataGridViewComboBoxColumn();
      this.ColumnNI = new System.Windows.Forms.DataGridViewComboBoxColumn();
      this.ColumnRate = new System.Windows.Forms.DataGridViewTextBoxColumn();
      this.ColumnTotal = new System.Windows.Forms.DataGridViewTextBoxColumn();
      this.ColumnActual = new System.Windows.Forms.DataGridViewCheckBoxColumn();
      this.dataGridViewBioApps = new System.Windows.Forms.DataGridView();
      this.ColumnBioSource = new System.Windows.Forms.DataGridViewTextBoxColumn();
      this.ColumnBioCropYear = new System.Windows.Forms.DataGridViewTextBoxColumn();
      this.ColumnBioSeason = new System.Windows.Forms.DataGridViewTextBoxColumn();
      this.ColumnBioNI = new System.Windows.Forms.DataGridViewTextBoxColumn();
      this.ColumnBioRate = new System.Windows.Forms.DataGridViewTextBoxColumn();
      this.ColumnBioTotal = new System.Windows.Forms.DataGridViewTextBoxColumn();
      this.labelField = new System.Windows.Forms.Label();
      this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
      this.panelFooter.SuspendLayout();
      this.panelLeft.SuspendLayout();
      this.panelLR.SuspendLayout();
      this.panel3039.SuspendLayout();
      this.panel2029.SuspendLayout();
      this.panel100Plus.SuspendLayout();
      this.panel9099.SuspendLayout();
      this.panel8089.SuspendLayout();
      this.panel7079.SuspendLayout();
      this.panel6069.SuspendLayout();
      this.panel5059.SuspendLayout();
      this.panel40_49.SuspendLayout();
      this.panelAppGrids.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.dataGridViewLimeApps)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.dataGridViewBioApps)).BeginInit();
      this.SuspendLayout();
      // 
      // buttonAdd
      // 
      this.buttonAdd.Image = ((System.Drawing.Image)(resources.GetObject("buttonAdd.Image")));
      this.buttonAdd.Location = new System.Drawing.Point(312, 65);
      this.buttonAdd.Name = "buttonAdd";
      this.buttonAdd.Size = new System.Drawing.Size(26, 26);
      this.buttonAdd.TabIndex = 0;
      this.toolTip1.SetToolTip(this.buttonAdd, "Add a lime application");
      this.buttonAdd.UseVisualStyleBackColor = true;
      this.buttonAdd.Click += new System.EventHandler(this.buttonAdd_Click);
      // 
      // buttonDelete
      // 
      this.buttonDelete.Image = ((System.Drawing.Image)(resources.GetObject("buttonDelete.Image")));
      this.buttonDelete.Location = new System.Drawing.Point(372, 65);
      this.buttonDelete.Name = "buttonDelete";
      this.buttonDelete.Size = new System.Drawing.Size(26, 26);
      this.buttonDelete.TabIndex = 1;
      this.toolTip1.SetToolTip(this.buttonDelete, "Delete the selected  lime application");
      this.buttonDelete.UseVisualStyleBackColor = true;
      this.buttonDelete.Click += new System.EventHandler(this.buttonDelete_Click);
      // 
      // buttonDeleteAll
      // 
      this.buttonDeleteAll.Image = ((System.Drawing.Image)(resources.GetObject("buttonDeleteAll.Image")));
      this.buttonDeleteAll.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
      this.buttonDeleteAll.Location = new System.Drawing.Point(665, 65);
      this.buttonDeleteAll.Name = "buttonDeleteAll";
      this.buttonDeleteAll.Size = new System.Drawing.Size(96, 26);
      this.buttonDeleteAll.TabIndex = 3;
      this.buttonDeleteAll.Text = "Delete All";
      this.buttonDeleteAll.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
      this.buttonDeleteAll.UseVisualStyleBackColor = true;
      this.buttonDeleteAll.Click += new System.EventHandler(this.buttonDeleteAll_Click);
      // 
      // panelFooter
      // 
      this.panelFooter.Controls.Add(this.labelApplied);
      this.panelFooter.Controls.Add(this.label1);
      this.panelFooter.Controls.Add(this.labelLimeRecStatus);
      this.panelFooter.Controls.Add(this.labelTargetPH);
      this.panelFooter.Controls.Add(this.buttonClose);
      this.panelFooter.Dock = System.Windows.Forms.DockStyle.Bottom;
      this.panelFooter.Location = new System.Drawing.Point(0, 422);
      this.panelFooter.Name = "panelFooter";
      this.panelFooter.Size = new System.Drawing.Size(849, 70);
      this.panelFooter.TabIndex = 4;
      // 
      // labelApplied
      // 
      this.labelApplied.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.labelApplied.Location = new System.Drawing.Point(563, 10);
      this.labelApplied.Name = "labelApplied";
      this.labelApplied.Size = new System.Drawing.Size(209, 18);
      this.labelApplied.TabIndex = 9;
      this.labelApplied.Text = "Tons applied @ 65 NI: 0";
      this.labelApplied.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
      // 
      // label1
      // 
      this.label1.AutoSize = true;
      this.label1.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.label1.Location = new System.Drawing.Point(376, 11);
      this.label1.Name = "label1";
      this.label1.Size = new System.Drawing.Size(115, 16);
      this.label1.TabIndex = 8;
      this.label1.Text = "Lime Rec Status:";
      // 
      // labelLimeRecStatus
      // 
      this.labelLimeRecStatus.AutoSize = true;
      this.labelLimeRecStatus.BackColor = System.Drawing.SystemColors.Highlight;
      this.labelLimeRecStatus.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.labelLimeRecStatus.ForeColor = System.Drawing.SystemColors.HighlightText;
      this.labelLimeRecStatus.Location = new System.Drawing.Point(497, 8);
      this.labelLimeRecStatus.Margin = new System.Windows.Forms.Padding(3);
      this.labelLimeRecStatus.Name = "labelLimeRecStatus";
      this.labelLimeRecStatus.Padding = new System.Windows.Forms.Padding(2);
      this.labelLimeRecStatus.Size = new System.Drawing.Size(48, 20);
      this.labelLimeRecStatus.TabIndex = 7;
      this.labelLimeRecStatus.Text = "status";
      // 
      // labelTargetPH
      // 
      this.labelTargetPH.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.labelTargetPH.Location = new System.Drawing.Point(6, 5);
      this.labelTargetPH.Name = "labelTargetPH";
      this.labelTargetPH.Size = new System.Drawing.Size(235, 27);
      this.labelTargetPH.TabIndex = 6;
      this.labelTargetPH.Text = "Average ph 6.6      Target pH 7.02";
      this.labelTargetPH.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
      // 
      // buttonClose
      // 
      this.buttonClose.DialogResult = System.Windows.Forms.DialogResult.OK;
      this.buttonClose.Location = new System.Drawing.Point(697, 37);
      this.buttonClose.Name = "buttonClose";
      this.buttonClose.Size = new System.Drawing.Size(75, 25);
      this.buttonClose.TabIndex = 20;
      this.buttonClose.Text = "Close";
      this.buttonClose.UseVisualStyleBackColor = true;
      // 
      // labelApplicationsYear
      // 
      this.labelApplicationsYear.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.labelApplicationsYear.Location = new System.Drawing.Point(271, 27);
      this.labelApplicationsYear.Name = "labelApplicationsYear";
      this.labelApplicationsYear.Size = new System.Drawing.Size(488, 22);
      this.labelApplicationsYear.TabIndex = 5;
      this.labelApplicationsYear.Text = "Lime Applications - 1999";
      this.labelApplicationsYear.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
      // 
      // panelLeft
      // 
      this.panelLeft.Controls.Add(this.textBoxNotes);
      this.panelLeft.Controls.Add(this.panelLR);
      this.panelLeft.Controls.Add(this.labelSoilTestDate);
      this.panelLeft.Controls.Add(this.labelRecommendations);
      this.panelLeft.Location = new System.Drawing.Point(0, 0);
      this.panelLeft.Name = "panelLeft";
      this.panelLeft.Size = new System.Drawing.Size(265, 421);
      this.panelLeft.TabIndex = 6;
      // 
      // textBoxNotes
      // 
      this.textBoxNotes.BackColor = System.Drawing.SystemColors.ControlLightLight;
      this.textBoxNotes.Dock = System.Windows.Forms.DockStyle.Fill;
      this.textBoxNotes.Location = new System.Drawing.Point(0, 49);
      this.textBoxNotes.Multiline = true;
      this.textBoxNotes.Name = "textBoxNotes";
      this.textBoxNotes.ReadOnly = true;
      this.textBoxNotes.ScrollBars = System.Windows.Forms.ScrollBars.Both;
      this.textBoxNotes.Size = new System.Drawing.Size(265, 146);
      this.textBoxNotes.TabIndex = 77;
      this.textBoxNotes.TabStop = false;
      this.textBoxNotes.Text = "Notes";
      // 
      // panelLR
      // 
      this.panelLR.Controls.Add(this.panel3039);
      this.panelLR.Controls.Add(this.panel2029);
      this.panelLR.Controls.Add(this.textBoxNIRange);
      this.panelLR.Controls.Add(this.panel100Plus);
      this.panelLR.Controls.Add(this.panel9099);
      this.panelLR.Controls.Add(this.panel8089);
      this.panelLR.Controls.Add(this.panel7079);
      this.panelLR.Controls.Add(this.panel6069);
      this.panelLR.Controls.Add(this.panel5059);
      this.panelLR.Controls.Add(this.panel40_49);
      this.panelLR.Controls.Add(this.textBoxLimeRec);
      this.panelLR.Dock = System.Windows.Forms.DockStyle.Bottom;
      this.panelLR.Location = new System.Drawing.Point(0, 195);
      this.panelLR.Name = "panelLR";
      this.panelLR.Size = new System.Drawing.Size(265, 226);
      this.panelLR.TabIndex = 76;
      // 
      // panel3039
      // 
      this.panel3039.Controls.Add(this.labelLR3039);
      this.panel3039.Controls.Add(this.label3039);
      this.panel3039.Location = new System.Drawing.Point(57, 63);
      this.panel3039.Name = "panel3039";
      this.panel3039.Size = new System.Drawing.Size(120, 20);
      this.panel3039.TabIndex = 97;
      // 
      // labelLR3039
      // 
      this.labelLR3039.Dock = System.Windows.Forms.DockStyle.Fill;
      this.labelLR3039.Location = new System.Drawing.Point(59, 0);
      this.labelLR3039.Name = "labelLR3039";
      this.labelLR3039.Size = new System.Drawing.Size(61, 20);
      this.labelLR3039.TabIndex = 9;
      this.labelLR3039.Text = "na";
      this.labelLR3039.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
      // 
      // label3039
      // 
      this.label3039.Dock = System.Windows.Forms.DockStyle.Left;
      this.label3039.Location = new System.Drawing.Point(0, 0);
      this.label3039.Name = "label3039";
      this.label3039.Size = new System.Drawing.Size(59, 20);
      this.label3039.TabIndex = 8;
      this.label3039.Text = "30-39";
      this.label3039.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
      // 
      // panel2029
      // 
      this.panel2029.Controls.Add(this.labelLR2029);
      this.panel2029.Controls.Add(this.label2029);
      this.panel2029.Location = new System.Drawing.Point(57, 42);
      this.panel2029.Name = "panel2029";
      this.panel2029.Size = new System.Drawing.Size(120, 20);
      this.panel2029.TabIndex = 96;
      // 
      // labelLR2029
      // 
      this.labelLR2029.Dock = System.Windows.Forms.DockStyle.Fill;
      this.labelLR2029.Location = new System.Drawing.Point(59, 0);
      this.labelLR2029.Name = "labelLR2029";
      this.labelLR2029.Size = new System.Drawing.Size(61, 20);
      this.labelLR2029.TabIndex = 9;
      this.labelLR2029.Text = "na";
      this.labelLR2029.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
      // 
      // label2029
      // 
      this.label2029.Dock = System.Windows.Forms.DockStyle.Left;
      this.label2029.Location = new System.Drawing.Point(0, 0);
      this.label2029.Name = "label2029";
      this.label2029.Size = new System.Drawing.Size(59, 20);
      this.label2029.TabIndex = 8;
      this.label2029.Text = "20-29";
      this.label2029.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
      // 
      // textBoxNIRange
      // 
      this.textBoxNIRange.BackColor = System.Drawing.SystemColors.Control;
      this.textBoxNIRange.BorderStyle = System.Windows.Forms.BorderStyle.None;
      this.textBoxNIRange.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.textBoxNIRange.Location = new System.Drawing.Point(60, 6);
      this.textBoxNIRange.Multiline = true;
      this.textBoxNIRange.Name = "textBoxNIRange";
      this.textBoxNIRange.Size = new System.Drawing.Size(51, 36);
      this.textBoxNIRange.TabIndex = 95;
      this.textBoxNIRange.Text = "NI Range";
      this.textBoxNIRange.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
      // 
      // panel100Plus
      // 
      this.panel100Plus.Controls.Add(this.labelLR100);
      this.panel100Plus.Controls.Add(this.label100);
      this.panel100Plus.Location = new System.Drawing.Point(57, 210);
      this.panel100Plus.Name = "panel100Plus";
      this.panel100Plus.Size = new System.Drawing.Size(120, 20);
      this.panel100Plus.TabIndex = 94;
      // 
      // labelLR100
      // 
      this.labelLR100.Dock = System.Windows.Forms.DockStyle.Fill;
      this.labelLR100.Location = new System.Drawing.Point(59, 0);
      this.labelLR100.Name = "labelLR100";
      this.labelLR100.Size = new System.Drawing.Size(61, 20);
      this.labelLR100.TabIndex = 11;
      this.labelLR100.Text = "na";
      this.labelLR100.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
      // 
      // label100
      // 
      this.label100.Dock = System.Windows.Forms.DockStyle.Left;
      this.label100.Location = new System.Drawing.Point(0, 0);
      this.label100.Name = "label100";
      this.label100.Size = new System.Drawing.Size(59, 20);
      this.label100.TabIndex = 10;
      this.label100.Text = "100+";
      this.label100.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
      // 
      // panel9099
      // 
      this.panel9099.Controls.Add(this.labelLR9099);
      this.panel9099.Controls.Add(this.label9099);
      this.panel9099.Location = new System.Drawing.Point(57, 189);
      this.panel9099.Name = "panel9099";
      this.panel9099.Size = new System.Drawing.Size(120, 20);
      this.panel9099.TabIndex = 93;
      // 
      // labelLR9099
      // 
      this.labelLR9099.Dock = System.Windows.Forms.DockStyle.Fill;
      this.labelLR9099.Location = new System.Drawing.Point(59, 0);
      this.labelLR9099.Name = "labelLR9099";
      this.labelLR9099.Size = new System.Drawing.Size(61, 20);
      this.labelLR9099.TabIndex = 11;
      this.labelLR9099.Text = "na";
      this.labelLR9099.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
      // 
      // label9099
      // 
      this.label9099.Dock = System.Windows.Forms.DockStyle.Left;
      this.label9099.Location = new System.Drawing.Point(0, 0);
      this.label9099.Name = "label9099";
      this.label9099.Size = new System.Drawing.Size(59, 20);
      this.label9099.TabIndex = 10;
      this.label9099.Text = "90-99";
      this.label9099.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
      // 
      // panel8089
      // 
      this.panel8089.Controls.Add(this.labelLR8089);
      this.panel8089.Controls.Add(this.label8089);
      this.panel8089.Location = new System.Drawing.Point(57, 168);
      this.panel8089.Name = "panel8089";
      this.panel8089.Size = new System.Drawing.Size(120, 20);
      this.panel8089.TabIndex = 92;
      // 
      // labelLR8089
      // 
      this.labelLR8089.Dock = System.Windows.Forms.DockStyle.Fill;
      this.labelLR8089.Location = new System.Drawing.Point(59, 0);
      this.labelLR8089.Name = "labelLR8089";
      this.labelLR8089.Size = new System.Drawing.Size(61, 20);
      this.labelLR8089.TabIndex = 11;
      this.labelLR8089.Text = "na";
      this.labelLR8089.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
      // 
      // label8089
      // 
      this.label8089.Dock = System.Windows.Forms.DockStyle.Left;
      this.label8089.Location = new System.Drawing.Point(0, 0);
      this.label8089.Name = "label8089";
      this.label8089.Size = new System.Drawing.Size(59, 20);
      this.label8089.TabIndex = 10;
      this.label8089.Text = "80-89";
      this.label8089.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
      // 
      // panel7079
      // 
      this.panel7079.Controls.Add(this.labelLR7079);
      this.panel7079.Controls.Add(this.label7079);
      this.panel7079.Location = new System.Drawing.Point(57, 147);
      this.panel7079.Name = "panel7079";
      this.panel7079.Size = new System.Drawing.Size(120, 20);
      this.panel7079.TabIndex = 91;
      // 
      // labelLR7079
      // 
      this.labelLR7079.Dock = System.Windows.Forms.DockStyle.Fill;
      this.labelLR7079.Location = new System.Drawing.Point(59, 0);
      this.labelLR7079.Name = "labelLR7079";
      this.labelLR7079.Size = new System.Drawing.Size(61, 20);
      this.labelLR7079.TabIndex = 11;
      this.labelLR7079.Text = "na";
      this.labelLR7079.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
      // 
      // label7079
      // 
      this.label7079.Dock = System.Windows.Forms.DockStyle.Left;
      this.label7079.Location = new System.Drawing.Point(0, 0);
      this.label7079.Name = "label7079";
      this.label7079.Size = new System.Drawing.Size(59, 20);
      this.label7079.TabIndex = 10;
      this.label7079.Text = "70-79";
      this.label7079.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
      // 
      // panel6069
      // 
      this.panel6069.Controls.Add(this.labelLR6069);
      this.panel6069.Controls.Add(this.label6069);
      this.panel6069.Location = new System.Drawing.Point(57, 126);
      this.panel6069.Name = "panel6069";
      this.panel6069.Size = new System.Drawing.Size(120, 20);
      this.panel6069.TabIndex = 90;
      // 
      // labelLR6069
      // 
      this.labelLR6069.BackColor = System.Drawing.SystemColors.ControlLight;
      this.labelLR6069.Dock = System.Windows.Forms.DockStyle.Fill;
      this.labelLR6069.Location = new System.Drawing.Point(59, 0);
      this.labelLR6069.Name = "labelLR6069";
      this.labelLR6069.Size = new System.Drawing.Size(61, 20);
      this.labelLR6069.TabIndex = 11;
      this.labelLR6069.Text = "na";
      this.labelLR6069.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
      // 
      // label6069
      // 
      this.label6069.BackColor = System.Drawing.SystemColors.ControlLight;
      this.label6069.Dock = System.Windows.Forms.DockStyle.Left;
      this.label6069.Location = new System.Drawing.Point(0, 0);
      this.label6069.Name = "label6069";
      this.label6069.Size = new System.Drawing.Size(59, 20);
      this.label6069.TabIndex = 10;
      this.label6069.Text = "60-69";
      this.label6069.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
      // 
      // panel5059
      // 
      this.panel5059.Controls.Add(this.labelLR5059);
      this.panel5059.Controls.Add(this.label5059);
      this.panel5059.Location = new System.Drawing.Point(57, 105);
      this.panel5059.Name = "panel5059";
      this.panel5059.Size = new System.Drawing.Size(120, 20);
      this.panel5059.TabIndex = 89;
      // 
      // labelLR5059
      // 
      this.labelLR5059.Dock = System.Windows.Forms.DockStyle.Fill;
      this.labelLR5059.Location = new System.Drawing.Point(59, 0);
      this.labelLR5059.Name = "labelLR5059";
      this.labelLR5059.Size = new System.Drawing.Size(61, 20);
      this.labelLR5059.TabIndex = 11;
      this.labelLR5059.Text = "na";
      this.labelLR5059.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
      // 
      // label5059
      // 
      this.label5059.Dock = System.Windows.Forms.DockStyle.Left;
      this.label5059.Location = new System.Drawing.Point(0, 0);
      this.label5059.Name = "label5059";
      this.label5059.Size = new System.Drawing.Size(59, 20);
      this.label5059.TabIndex = 10;
      this.label5059.Text = "50-59";
      this.label5059.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
      // 
      // panel40_49
      // 
      this.panel40_49.Controls.Add(this.labelLR4049);
      this.panel40_49.Controls.Add(this.label4049);
      this.panel40_49.Location = new System.Drawing.Point(57, 84);
      this.panel40_49.Name = "panel40_49";
      this.panel40_49.Size = new System.Drawing.Size(120, 20);
      this.panel40_49.TabIndex = 88;
      // 
      // labelLR4049
      // 
      this.labelLR4049.Dock = System.Windows.Forms.DockStyle.Fill;
      this.labelLR4049.Location = new System.Drawing.Point(59, 0);
      this.labelLR4049.Name = "labelLR4049";
      this.labelLR4049.Size = new System.Drawing.Size(61, 20);
      this.labelLR4049.TabIndex = 9;
      this.labelLR4049.Text = "na";
      this.labelLR4049.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
      // 
      // label4049
      // 
      this.label4049.Dock = System.Windows.Forms.DockStyle.Left;
      this.label4049.Location = new System.Drawing.Point(0, 0);
      this.label4049.Name = "label4049";
      this.label4049.Size = new System.Drawing.Size(59, 20);
      this.label4049.TabIndex = 8;
      this.label4049.Text = "40-49";
      this.label4049.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
      // 
      // textBoxLimeRec
      // 
      this.textBoxLimeRec.BackColor = System.Drawing.SystemColors.Control;
      this.textBoxLimeRec.BorderStyle = System.Windows.Forms.BorderStyle.None;
      this.textBoxLimeRec.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.textBoxLimeRec.Location = new System.Drawing.Point(114, 6);
      this.textBoxLimeRec.Multiline = true;
      this.textBoxLimeRec.Name = "textBoxLimeRec";
      this.textBoxLimeRec.Size = new System.Drawing.Size(69, 36);
      this.textBoxLimeRec.TabIndex = 87;
      this.textBoxLimeRec.Text = "Lime Rec Tons/acre";
      this.textBoxLimeRec.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
      // 
      // labelSoilTestDate
      // 
      this.labelSoilTestDate.Dock = System.Windows.Forms.DockStyle.Top;
      this.labelSoilTestDate.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.labelSoilTestDate.Location = new System.Drawing.Point(0, 27);
      this.labelSoilTestDate.Name = "labelSoilTestDate";
      this.labelSoilTestDate.Size = new System.Drawing.Size(265, 22);
      this.labelSoilTestDate.TabIndex = 73;
      this.labelSoilTestDate.Text = "Soil Test Date 2012-12-31";
      this.labelSoilTestDate.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
      // 
      // labelRecommendations
      // 
      this.labelRecommendations.Dock = System.Windows.Forms.DockStyle.Top;
      this.labelRecommendations.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.labelRecommendations.Location = new System.Drawing.Point(0, 0);
      this.labelRecommendations.Name = "labelRecommendations";
      this.labelRecommendations.Size = new System.Drawing.Size(265, 27);
      this.labelRecommendations.TabIndex = 72;
      this.labelRecommendations.Text = "No Lime Recommendations";
      this.labelRecommendations.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
      // 
      // panelAppGrids
      // 
      this.panelAppGrids.Controls.Add(this.dataGridViewLimeApps);
      this.panelAppGrids.Controls.Add(this.dataGridViewBioApps);
      this.panelAppGrids.Location = new System.Drawing.Point(267, 97);
      this.panelAppGrids.Name = "panelAppGrids";
      this.panelAppGrids.Size = new System.Drawing.Size(580, 318);
      this.panelAppGrids.TabIndex = 7;
      // 
      // dataGridViewLimeApps
      // 
      this.dataGridViewLimeApps.AllowUserToAddRows = false;
      this.dataGridViewLimeApps.AllowUserToDeleteRows = false;
      this.dataGridViewLimeApps.AllowUserToResizeRows = false;
      this.dataGridViewLimeApps.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
      this.dataGridViewLimeApps.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ColumnName,
            this.ColumnCropYear,
            this.ColumnSeason,
            this.ColumnNI,
            this.ColumnRate,
            this.ColumnTotal,
            this.ColumnActual});
      this.dataGridViewLimeApps.Dock = System.Windows.Forms.DockStyle.Fill;
      this.dataGridViewLimeApps.EditMode = System.Windows.Forms.DataGridViewEditMode.EditOnEnter;
      this.dataGridViewLimeApps.Location = new System.Drawing.Point(0, 0);
      this.dataGridViewLimeApps.Name = "dataGridViewLimeApps";
      this.dataGridViewLimeApps.RowHeadersWidth = 30;
      this.dataGridViewLimeApps.Size = new System.Drawing.Size(580, 162);
      this.dataGridViewLimeApps.TabIndex = 2;
      this.dataGridViewLimeApps.CellEndEdit += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridViewLimeApps_CellEndEdit);
      this.dataGridViewLimeApps.CellLeave += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridViewLimeApps_CellEndEdit);
      this.dataGridViewLimeApps.CellValidated += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridViewLimeApps_CellValidated);
      this.dataGridViewLimeApps.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridViewLimeApps_CellValueChanged);
      this.dataGridViewLimeApps.CurrentCellDirtyStateChanged += new System.EventHandler(this.dataGridViewLimeApps_CurrentCellDirtyStateChanged);
      this.dataGridViewLimeApps.DataBindingComplete += new System.Windows.Forms.DataGridViewBindingCompleteEventHandler(this.dataGridViewLimeApps_DataBindingComplete);
      this.dataGridViewLimeApps.DataError += new System.Windows.Forms.DataGridViewDataErrorEventHandler(this.dataGridViewLimeApps_DataError);
      this.dataGridViewLimeApps.RowLeave += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridViewLimeApps_RowLeave);
      this.dataGridViewLimeApps.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.dataGridViewLimeApps_HelpRequested);
      // 
      // ColumnName
      // 
      this.ColumnName.DataPropertyName = "sourceName";
      this.ColumnName.HeaderText = "Lime Source Name";
      this.ColumnName.Name = "ColumnName";
      this.ColumnName.Resizable = System.Windows.Forms.DataGridViewTriState.True;
      this.ColumnName.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
      this.ColumnName.Width = 120;
      // 
      // ColumnCropYear
      // 
      this.ColumnCropYear.HeaderText = "Crop Year";
      this.ColumnCropYear.Name = "ColumnCropYear";
      this.ColumnCropYear.Resizable = System.Windows.Forms.DataGridViewTriState.True;
      this.ColumnCropYear.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
      this.ColumnCropYear.Width = 60;
      // 
      // ColumnSeason
      // 
      this.ColumnSeason.DataPropertyName = "Season";
      this.ColumnSeason.DropDownWidth = 80;
      this.ColumnSeason.HeaderText = "Season";
      this.ColumnSeason.Name = "ColumnSeason";
      this.ColumnSeason.Resizable = System.Windows.Forms.DataGridViewTriState.True;
      this.ColumnSeason.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
      this.ColumnSeason.Width = 80;
      // 
      // ColumnNI
      // 
      dataGridViewCellStyle1.NullValue = null;
      this.ColumnNI.DefaultCellStyle = dataGridViewCellStyle1;
      this.ColumnNI.DropDownWidth = 50;
      this.ColumnNI.HeaderText = "NI";
      this.ColumnNI.Name = "ColumnNI";
      this.ColumnNI.Resizable = System.Windows.Forms.DataGridViewTriState.True;
      this.ColumnNI.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
      this.ColumnNI.Width = 80;
      // 
      // ColumnRate
      // 
      this.ColumnRate.DataPropertyName = "Rate";
      dataGridViewCellStyle2.Format = "######0.##";
      dataGridViewCellStyle2.NullValue = "0";
      this.ColumnRate.DefaultCellStyle = dataGridViewCellStyle2;
      this.ColumnRate.HeaderText = "Rate (tons/acre)";
      this.ColumnRate.Name = "ColumnRate";
      this.ColumnRate.Width = 75;
      // 
      // ColumnTotal
      // 
      this.ColumnTotal.DataPropertyName = "TotalAt65NI";
      dataGridViewCellStyle3.Format = "######0.##";
      dataGridViewCellStyle3.NullValue = "0";
      this.ColumnTotal.DefaultCellStyle = dataGridViewCellStyle3;
      this.ColumnTotal.HeaderText = "Total tons @ 65 NI";
      this.ColumnTotal.Name = "ColumnTotal";
      this.ColumnTotal.ReadOnly = true;
      this.ColumnTotal.Width = 75;
      // 
      // ColumnActual
      // 
      this.ColumnActual.DataPropertyName = "IsActual";
      this.ColumnActual.HeaderText = "Actual";
      this.ColumnActual.MinimumWidth = 50;
      this.ColumnActual.Name = "ColumnActual";
      this.ColumnActual.Resizable = System.Windows.Forms.DataGridViewTriState.True;
      this.ColumnActual.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
      this.ColumnActual.Width = 55;
      // 
      // dataGridViewBioApps
      // 
      this.dataGridViewBioApps.AllowUserToAddRows = false;
      this.dataGridViewBioApps.AllowUserToDeleteRows = false;
      this.dataGridViewBioApps.AllowUserToResizeRows = false;
      this.dataGridViewBioApps.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
      this.dataGridViewBioApps.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ColumnBioSource,
            this.ColumnBioCropYear,
            this.ColumnBioSeason,
            this.ColumnBioNI,
            this.ColumnBioRate,
            this.ColumnBioTotal});
      this.dataGridViewBioApps.Dock = System.Windows.Forms.DockStyle.Bottom;
      this.dataGridViewBioApps.EditMode = System.Windows.Forms.DataGridViewEditMode.EditOnEnter;
      this.dataGridViewBioApps.Location = new System.Drawing.Point(0, 162);
      this.dataGridViewBioApps.Name = "dataGridViewBioApps";
      this.dataGridViewBioApps.RowHeadersWidth = 30;
      this.dataGridViewBioApps.Size = new System.Drawing.Size(580, 156);
      this.dataGridViewBioApps.TabIndex = 4;
      // 
      // ColumnBioSource
      // 
      this.ColumnBioSource.DataPropertyName = "sourceName";
      this.ColumnBioSource.HeaderText = "Biosolid Source Name";
      this.ColumnBioSource.Name = "ColumnBioSource";
      this.ColumnBioSource.ReadOnly = true;
      this.ColumnBioSource.Resizable = System.Windows.Forms.DataGridViewTriState.True;
      this.ColumnBioSource.Width = 120;
      // 
      // ColumnBioCropYear
      // 
      this.ColumnBioCropYear.DataPropertyName = "CropYear";
      this.ColumnBioCropYear.HeaderText = "Crop Year";
      this.ColumnBioCropYear.Name = "ColumnBioCropYear";
      this.ColumnBioCropYear.ReadOnly = true;
      this.ColumnBioCropYear.Resizable = System.Windows.Forms.DataGridViewTriState.True;
      this.ColumnBioCropYear.Width = 60;
      // 
      // ColumnBioSeason
      // 
      this.ColumnBioSeason.DataPropertyName = "Season";
      this.ColumnBioSeason.HeaderText = "Season";
      this.ColumnBioSeason.Name = "ColumnBioSeason";
      this.ColumnBioSeason.ReadOnly = true;
      this.ColumnBioSeason.Resizable = System.Windows.Forms.DataGridViewTriState.True;
      this.ColumnBioSeason.Width = 80;
      // 
      // ColumnBioNI
      // 
      this.ColumnBioNI.DataPropertyName = "NI";
      this.ColumnBioNI.HeaderText = "NI";
      this.ColumnBioNI.Name = "ColumnBioNI";
      this.ColumnBioNI.ReadOnly = true;
      this.ColumnBioNI.Resizable = System.Windows.Forms.DataGridViewTriState.True;
      this.ColumnBioNI.Width = 80;
      // 
      // ColumnBioRate
      // 
      this.ColumnBioRate.DataPropertyName = "Rate";
      dataGridViewCellStyle4.Format = "######0.##";
      dataGridViewCellStyle4.NullValue = "0";
      this.ColumnBioRate.DefaultCellStyle = dataGridViewCellStyle4;
      this.ColumnBioRate.HeaderText = "Rate (tons/acre)";
      this.ColumnBioRate.Name = "ColumnBioRate";
      this.ColumnBioRate.ReadOnly = true;
      this.ColumnBioRate.Width = 75;
      // 
      // ColumnBioTotal
      // 
      this.ColumnBioTotal.DataPropertyName = "TotalAt65NI";
      dataGridViewCellStyle5.Format = "######0.##";
      dataGridViewCellStyle5.NullValue = "0";
      this.ColumnBioTotal.DefaultCellStyle = dataGridViewCellStyle5;
      this.ColumnBioTotal.HeaderText = "Total tons @ 65 NI";
      this.ColumnBioTotal.Name = "ColumnBioTotal";
      this.ColumnBioTotal.ReadOnly = true;
      this.ColumnBioTotal.Width = 75;
      // 
      // labelField
      // 
      this.labelField.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.labelField.Location = new System.Drawing.Point(255, 2);
      this.labelField.Name = "labelField";
      this.labelField.Size = new System.Drawing.Size(525, 21);
      this.labelField.TabIndex = 9;
      this.labelField.Text = "field name";
      this.labelField.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
      // 
      // DialogLimeRecommendation
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 16F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.ClientSize = new System.Drawing.Size(849, 492);
      this.Controls.Add(this.labelField);
      this.Controls.Add(this.panelAppGrids);
      this.Controls.Add(this.panelLeft);
      this.Controls.Add(this.labelApplicationsYear);
      this.Controls.Add(this.panelFooter);
      this.Controls.Add(this.buttonDeleteAll);
      this.Controls.Add(this.buttonDelete);
      this.Controls.Add(this.buttonAdd);
      this.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
      this.HelpButton = true;
      this.Icon = global::SnapPlusV2.Properties.Resources.SnapPlus;
      this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
      this.MaximizeBox = false;
      this.MinimizeBox = false;
      this.Name = "DialogLimeRecommendation";
      this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
      this.Text = "Lime Recommendations";
      this.HelpButtonClicked += new System.ComponentModel.CancelEventHandler(this.DialogLimeRecommendation_HelpButtonClicked);
      this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.DialogLimeRecommendation_FormClosed);
      this.Load += new System.EventHandler(this.DialogLimeRecommendation_Load);
      this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.DialogLimeRecommendation_HelpRequested);
      this.panelFooter.ResumeLayout(false);
      this.panelFooter.PerformLayout();
      this.panelLeft.ResumeLayout(false);
      this.panelLeft.PerformLayout();
      this.panelLR.ResumeLayout(false);
      this.panelLR.PerformLayout();
      this.panel3039.ResumeLayout(false);
      this.panel2029.ResumeLayout(false);
      this.panel100Plus.ResumeLayout(false);
      this.panel9099.ResumeLayout(false);
      this.panel8089.ResumeLayout(false);
      this.panel7079.ResumeLayout(false);
      this.panel6069.ResumeLayout(false);
      this.panel5059.ResumeLayout(false);
      this.panel40_49.ResumeLayout(false);
      this.panelAppGrids.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this.dataGridViewLimeApps)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.dataGridViewBioApps)).EndInit();
      this.ResumeLayout(false);

    }

    #endregion

    private System.Windows.Forms.Button buttonAdd;
    private System.Windows.Forms.Button buttonDelete;
    private System.Windows.Forms.Button buttonDeleteAll;
    private System.Windows.Forms.Panel panelFooter;
    private System.Windows.Forms.Label labelApplicationsYear;
    private System.Windows.Forms.Button buttonClose;
    private System.Windows.Forms.Panel panelLeft;
    private System.Windows.Forms.Label labelSoilTestDate;
    private System.Windows.Forms.Label labelRecommendations;
    private System.Windows.Forms.Label labelTargetPH;
    private System.Windows.Forms.Panel panelAppGrids;
    private System.Windows.Forms.DataGridView dataGridViewLimeApps;
    private System.Windows.Forms.DataGridView dataGridViewBioApps;
    private System.Windows.Forms.Label labelField;
    private System.Windows.Forms.Label label1;
    private System.Windows.Forms.Label labelLimeRecStatus;
    private System.Windows.Forms.TextBox textBoxNotes;
    private System.Windows.Forms.Panel panelLR;
    private System.Windows.Forms.TextBox textBoxNIRange;
    private System.Windows.Forms.Panel panel100Plus;
    private System.Windows.Forms.Label labelLR100;
    private System.Windows.Forms.Label label100;
    private System.Windows.Forms.Panel panel9099;
    private System.Windows.Forms.Label labelLR9099;
    private System.Windows.Forms.Label label9099;
    private System.Windows.Forms.Panel panel8089;
    private System.Windows.Forms.Label labelLR8089;
    private System.Windows.Forms.Label label8089;
    private System.Windows.Forms.Panel panel7079;
    private System.Windows.Forms.Label labelLR7079;
    private System.Windows.Forms.Label label7079;
    private System.Windows.Forms.Panel panel6069;
    private System.Windows.Forms.Label labelLR6069;
    private System.Windows.Forms.Label label6069;
    private System.Windows.Forms.Panel panel5059;
    private System.Windows.Forms.Label labelLR5059;
    private System.Windows.Forms.Label label5059;
    private System.Windows.Forms.Panel panel40_49;
    private System.Windows.Forms.Label labelLR4049;
    private System.Windows.Forms.Label label4049;
    private System.Windows.Forms.TextBox textBoxLimeRec;
    private System.Windows.Forms.ToolTip toolTip1;
    private System.Windows.Forms.Panel panel3039;
    private System.Windows.Forms.Label labelLR3039;
    private System.Windows.Forms.Label label3039;
    private System.Windows.Forms.Panel panel2029;
    private System.Windows.Forms.Label labelLR2029;
    private System.Windows.Forms.Label label2029;
    private System.Windows.Forms.Label labelApplied;
    private System.Windows.Forms.DataGridViewTextBoxColumn ColumnBioSource;
    private System.Windows.Forms.DataGridViewTextBoxColumn ColumnBioCropYear;
    private System.Windows.Forms.DataGridViewTextBoxColumn ColumnBioSeason;
    private System.Windows.Forms.DataGridViewTextBoxColumn ColumnBioNI;
    private System.Windows.Forms.DataGridViewTextBoxColumn ColumnBioRate;
    private System.Windows.Forms.DataGridViewTextBoxColumn ColumnBioTotal;
    private System.Windows.Forms.DataGridViewComboBoxColumn ColumnName;
    private System.Windows.Forms.DataGridViewComboBoxColumn ColumnCropYear;
    private System.Windows.Forms.DataGridViewComboBoxColumn ColumnSeason;
    private System.Windows.Forms.DataGridViewComboBoxColumn ColumnNI;
    private System.Windows.Forms.DataGridViewTextBoxColumn ColumnRate;
    private System.Windows.Forms.DataGridViewTextBoxColumn ColumnTotal;
    private System.Windows.Forms.DataGridViewCheckBoxColumn ColumnActual;
  }
}

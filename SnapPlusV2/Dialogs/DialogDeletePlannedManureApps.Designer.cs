namespace SnapPlusV2.Dialogs
  {
  partial class DialogDeletePlannedManureApps
    {
    private System.ComponentModel.IContainer components = null;

    private System.Windows.Forms.GroupBox groupBox1;
    private System.Windows.Forms.TextBox textBoxHeader;
    private System.Windows.Forms.Panel panelFooter;
    private System.Windows.Forms.Button buttonOK;
    private System.Windows.Forms.TextBox textBoxPlans;
    private System.Windows.Forms.CheckBox checkBoxLime;
    private System.Windows.Forms.CheckBox checkBoxFertilizer;
    private System.Windows.Forms.CheckBox checkBoxBiosolid;
    private System.Windows.Forms.CheckBox checkBoxGrazing;
    private System.Windows.Forms.CheckBox checkBoxManure;
    private System.Windows.Forms.Button buttonCancel;
    private System.Windows.Forms.CheckBox checkBoxAll;
    private System.Windows.Forms.CheckBox checkBoxDeleteWinter;
    private System.Windows.Forms.CheckBox checkBoxDeleteGrazing;
    private System.Windows.Forms.CheckBox checkBoxDeleteSummer;
    private System.Windows.Forms.CheckBox checkBoxDeleteSpring;
    private System.Windows.Forms.CheckBox checkBoxDeleteFall;
    private System.Windows.Forms.CheckBox checkBoxDeleteAllSeasons;
    private System.Windows.Forms.Label labelNote;

    protected override void Dispose(bool disposing)
      {
      if (disposing && (components != null))
        {
        components.Dispose();
        }
      base.Dispose(disposing);
      }

    #region Windows Form Designer generated code

    private void InitializeComponent()
      {
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DialogDeletePlannedManureApps));
      this.groupBox1 = new System.Windows.Forms.GroupBox();
      this.checkBoxDeleteWinter = new System.Windows.Forms.CheckBox();
      this.checkBoxDeleteGrazing = new System.Windows.Forms.CheckBox();
      this.checkBoxDeleteSummer = new System.Windows.Forms.CheckBox();
      this.checkBoxDeleteSpring = new System.Windows.Forms.CheckBox();
      this.checkBoxDeleteFall = new System.Windows.Forms.CheckBox();
      this.checkBoxLime = new System.Windows.Forms.CheckBox();
      this.checkBoxFertilizer = new System.Windows.Forms.CheckBox();
      this.checkBoxBiosolid = new System.Windows.Forms.CheckBox();
      this.checkBoxGrazing = new System.Windows.Forms.CheckBox();
      this.checkBoxManure = new System.Windows.Forms.CheckBox();
      this.textBoxHeader = new System.Windows.Forms.TextBox();
      this.panelFooter = new System.Windows.Forms.Panel();
      this.labelNote = new System.Windows.Forms.Label();
      this.buttonCancel = new System.Windows.Forms.Button();
      this.buttonOK = new System.Windows.Forms.Button();
      this.textBoxPlans = new System.Windows.Forms.TextBox();
      this.checkBoxAll = new System.Windows.Forms.CheckBox();
      this.checkBoxDeleteAllSeasons = new System.Windows.Forms.CheckBox();
      this.groupBox1.SuspendLayout();
      this.panelFooter.SuspendLayout();
      this.SuspendLayout();
      // 
      // groupBox1
      // 
      this.groupBox1.Controls.Add(this.checkBoxDeleteWinter);
      this.groupBox1.Controls.Add(this.checkBoxDeleteGrazing);
      this.groupBox1.Controls.Add(this.checkBoxDeleteSummer);
      this.groupBox1.Controls.Add(this.checkBoxDeleteSpring);
      this.groupBox1.Controls.Add(this.checkBoxDeleteFall);
      this.groupBox1.Controls.Add(this.checkBoxLime);
      this.groupBox1.Controls.Add(this.checkBoxFertilizer);
      this.groupBox1.Controls.Add(this.checkBoxBiosolid);
      this.groupBox1.Controls.Add(this.checkBoxGrazing);
      this.groupBox1.Controls.Add(this.checkBoxManure);
      this.groupBox1.Location = new System.Drawing.Point(44, 186);
      this.groupBox1.Name = "groupBox1";
      this.groupBox1.Size = new System.Drawing.Size(658, 140);
      this.groupBox1.TabIndex = 0;
      this.groupBox1.TabStop = false;
      this.groupBox1.Text = "Select which planned applications and seasons to remove for these fields in this crop year.";
      // 
      // checkBoxDeleteWinter
      // 
      this.checkBoxDeleteWinter.AutoSize = true;
      this.checkBoxDeleteWinter.Location = new System.Drawing.Point(489, 60);
      this.checkBoxDeleteWinter.Name = "checkBoxDeleteWinter";
      this.checkBoxDeleteWinter.Size = new System.Drawing.Size(65, 20);
      this.checkBoxDeleteWinter.TabIndex = 6;
      this.checkBoxDeleteWinter.Text = "Winter";
      this.checkBoxDeleteWinter.UseVisualStyleBackColor = true;
      this.checkBoxDeleteWinter.Click += new System.EventHandler(this.checkBoxDeleteFall_Click);
      // 
      // checkBoxDeleteGrazing
      // 
      this.checkBoxDeleteGrazing.AutoSize = true;
      this.checkBoxDeleteGrazing.Location = new System.Drawing.Point(580, 35);
      this.checkBoxDeleteGrazing.Name = "checkBoxDeleteGrazing";
      this.checkBoxDeleteGrazing.Size = new System.Drawing.Size(72, 20);
      this.checkBoxDeleteGrazing.TabIndex = 9;
      this.checkBoxDeleteGrazing.Text = "Grazing";
      this.checkBoxDeleteGrazing.UseVisualStyleBackColor = true;
      this.checkBoxDeleteGrazing.Click += new System.EventHandler(this.checkBoxDeleteFall_Click);
      // 
      // checkBoxDeleteSummer
      // 
      this.checkBoxDeleteSummer.AutoSize = true;
      this.checkBoxDeleteSummer.Location = new System.Drawing.Point(489, 112);
      this.checkBoxDeleteSummer.Name = "checkBoxDeleteSummer";
      this.checkBoxDeleteSummer.Size = new System.Drawing.Size(76, 20);
      this.checkBoxDeleteSummer.TabIndex = 8;
      this.checkBoxDeleteSummer.Text = "Summer";
      this.checkBoxDeleteSummer.UseVisualStyleBackColor = true;
      this.checkBoxDeleteSummer.Click += new System.EventHandler(this.checkBoxDeleteFall_Click);
      // 
      // checkBoxDeleteSpring
      // 
      this.checkBoxDeleteSpring.AutoSize = true;
      this.checkBoxDeleteSpring.Location = new System.Drawing.Point(489, 86);
      this.checkBoxDeleteSpring.Name = "checkBoxDeleteSpring";
      this.checkBoxDeleteSpring.Size = new System.Drawing.Size(64, 20);
      this.checkBoxDeleteSpring.TabIndex = 7;
      this.checkBoxDeleteSpring.Text = "Spring";
      this.checkBoxDeleteSpring.UseVisualStyleBackColor = true;
      this.checkBoxDeleteSpring.Click += new System.EventHandler(this.checkBoxDeleteFall_Click);
      // 
      // checkBoxDeleteFall
      // 
      this.checkBoxDeleteFall.AutoSize = true;
      this.checkBoxDeleteFall.Location = new System.Drawing.Point(489, 35);
      this.checkBoxDeleteFall.Name = "checkBoxDeleteFall";
      this.checkBoxDeleteFall.Size = new System.Drawing.Size(48, 20);
      this.checkBoxDeleteFall.TabIndex = 5;
      this.checkBoxDeleteFall.Text = "Fall";
      this.checkBoxDeleteFall.UseVisualStyleBackColor = true;
      this.checkBoxDeleteFall.Click += new System.EventHandler(this.checkBoxDeleteFall_Click);
      // 
      // checkBoxLime
      // 
      this.checkBoxLime.AutoSize = true;
      this.checkBoxLime.Location = new System.Drawing.Point(264, 70);
      this.checkBoxLime.Name = "checkBoxLime";
      this.checkBoxLime.Size = new System.Drawing.Size(102, 20);
      this.checkBoxLime.TabIndex = 3;
      this.checkBoxLime.Text = "Planned lime";
      this.checkBoxLime.UseVisualStyleBackColor = true;
      this.checkBoxLime.CheckedChanged += new System.EventHandler(this.checkBoxManure_CheckedChanged);
      // 
      // checkBoxFertilizer
      // 
      this.checkBoxFertilizer.AutoSize = true;
      this.checkBoxFertilizer.Location = new System.Drawing.Point(264, 35);
      this.checkBoxFertilizer.Name = "checkBoxFertilizer";
      this.checkBoxFertilizer.Size = new System.Drawing.Size(123, 20);
      this.checkBoxFertilizer.TabIndex = 1;
      this.checkBoxFertilizer.Text = "Planned fertilizer";
      this.checkBoxFertilizer.UseVisualStyleBackColor = true;
      this.checkBoxFertilizer.CheckedChanged += new System.EventHandler(this.checkBoxManure_CheckedChanged);
      // 
      // checkBoxBiosolid
      // 
      this.checkBoxBiosolid.AutoSize = true;
      this.checkBoxBiosolid.Location = new System.Drawing.Point(16, 70);
      this.checkBoxBiosolid.Name = "checkBoxBiosolid";
      this.checkBoxBiosolid.Size = new System.Drawing.Size(129, 20);
      this.checkBoxBiosolid.TabIndex = 2;
      this.checkBoxBiosolid.Text = "Planned biosolids";
      this.checkBoxBiosolid.UseVisualStyleBackColor = true;
      this.checkBoxBiosolid.CheckedChanged += new System.EventHandler(this.checkBoxManure_CheckedChanged);
      // 
      // checkBoxGrazing
      // 
      this.checkBoxGrazing.AutoSize = true;
      this.checkBoxGrazing.Location = new System.Drawing.Point(264, 105);
      this.checkBoxGrazing.Name = "checkBoxGrazing";
      this.checkBoxGrazing.Size = new System.Drawing.Size(120, 20);
      this.checkBoxGrazing.TabIndex = 4;
      this.checkBoxGrazing.Text = "Planned grazing";
      this.checkBoxGrazing.UseVisualStyleBackColor = true;
      this.checkBoxGrazing.CheckedChanged += new System.EventHandler(this.checkBoxManure_CheckedChanged);
      // 
      // checkBoxManure
      // 
      this.checkBoxManure.AutoSize = true;
      this.checkBoxManure.Location = new System.Drawing.Point(16, 35);
      this.checkBoxManure.Name = "checkBoxManure";
      this.checkBoxManure.Size = new System.Drawing.Size(191, 20);
      this.checkBoxManure.TabIndex = 0;
      this.checkBoxManure.Text = "Planned mechanical manure";
      this.checkBoxManure.UseVisualStyleBackColor = true;
      this.checkBoxManure.CheckedChanged += new System.EventHandler(this.checkBoxManure_CheckedChanged);
      // 
      // textBoxHeader
      // 
      this.textBoxHeader.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.textBoxHeader.Location = new System.Drawing.Point(24, 13);
      this.textBoxHeader.Multiline = true;
      this.textBoxHeader.Name = "textBoxHeader";
      this.textBoxHeader.ReadOnly = true;
      this.textBoxHeader.Size = new System.Drawing.Size(698, 60);
      this.textBoxHeader.TabIndex = 4;
      this.textBoxHeader.TabStop = false;
      this.textBoxHeader.Text = resources.GetString("textBoxHeader.Text");
      // 
      // panelFooter
      // 
      this.panelFooter.Controls.Add(this.labelNote);
      this.panelFooter.Controls.Add(this.buttonCancel);
      this.panelFooter.Controls.Add(this.buttonOK);
      this.panelFooter.Dock = System.Windows.Forms.DockStyle.Bottom;
      this.panelFooter.Location = new System.Drawing.Point(0, 359);
      this.panelFooter.Name = "panelFooter";
      this.panelFooter.Size = new System.Drawing.Size(752, 40);
      this.panelFooter.TabIndex = 3;
      // 
      // labelNote
      // 
      this.labelNote.Location = new System.Drawing.Point(125, 9);
      this.labelNote.Name = "labelNote";
      this.labelNote.Size = new System.Drawing.Size(496, 21);
      this.labelNote.TabIndex = 3;
      this.labelNote.Text = "No delete source type selection made.";
      this.labelNote.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
      // 
      // buttonCancel
      // 
      this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
      this.buttonCancel.Location = new System.Drawing.Point(627, 8);
      this.buttonCancel.Name = "buttonCancel";
      this.buttonCancel.Size = new System.Drawing.Size(75, 25);
      this.buttonCancel.TabIndex = 20;
      this.buttonCancel.Text = "Cancel";
      this.buttonCancel.UseVisualStyleBackColor = true;
      // 
      // buttonOK
      // 
      this.buttonOK.Location = new System.Drawing.Point(44, 8);
      this.buttonOK.Name = "buttonOK";
      this.buttonOK.Size = new System.Drawing.Size(75, 25);
      this.buttonOK.TabIndex = 19;
      this.buttonOK.Text = "Ok";
      this.buttonOK.UseVisualStyleBackColor = true;
      this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
      // 
      // textBoxPlans
      // 
      this.textBoxPlans.BorderStyle = System.Windows.Forms.BorderStyle.None;
      this.textBoxPlans.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.textBoxPlans.Location = new System.Drawing.Point(104, 79);
      this.textBoxPlans.Multiline = true;
      this.textBoxPlans.Name = "textBoxPlans";
      this.textBoxPlans.ReadOnly = true;
      this.textBoxPlans.Size = new System.Drawing.Size(535, 97);
      this.textBoxPlans.TabIndex = 5;
      this.textBoxPlans.Text = resources.GetString("textBoxPlans.Text");
      // 
      // checkBoxAll
      // 
      this.checkBoxAll.AutoSize = true;
      this.checkBoxAll.Location = new System.Drawing.Point(188, 332);
      this.checkBoxAll.Name = "checkBoxAll";
      this.checkBoxAll.Size = new System.Drawing.Size(82, 20);
      this.checkBoxAll.TabIndex = 10;
      this.checkBoxAll.Text = "Select All";
      this.checkBoxAll.UseVisualStyleBackColor = true;
      this.checkBoxAll.Visible = false;
      this.checkBoxAll.CheckedChanged += new System.EventHandler(this.checkBoxAll_CheckedChanged);
      // 
      // checkBoxDeleteAllSeasons
      // 
      this.checkBoxDeleteAllSeasons.AutoSize = true;
      this.checkBoxDeleteAllSeasons.Location = new System.Drawing.Point(496, 332);
      this.checkBoxDeleteAllSeasons.Name = "checkBoxDeleteAllSeasons";
      this.checkBoxDeleteAllSeasons.Size = new System.Drawing.Size(137, 20);
      this.checkBoxDeleteAllSeasons.TabIndex = 11;
      this.checkBoxDeleteAllSeasons.Text = "Delete All Seasons";
      this.checkBoxDeleteAllSeasons.UseVisualStyleBackColor = true;
      this.checkBoxDeleteAllSeasons.Click += new System.EventHandler(this.checkBoxDeleteAllSeasons_Click);
      // 
      // DialogDeletePlannedManureApps
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 16F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.ClientSize = new System.Drawing.Size(752, 399);
      this.Controls.Add(this.checkBoxDeleteAllSeasons);
      this.Controls.Add(this.checkBoxAll);
      this.Controls.Add(this.textBoxPlans);
      this.Controls.Add(this.panelFooter);
      this.Controls.Add(this.textBoxHeader);
      this.Controls.Add(this.groupBox1);
      this.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
      this.HelpButton = true;
      this.Icon = SnapPlusV2.Properties.Resources.SnapPlus;
      this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
      this.MaximizeBox = false;
      this.MinimizeBox = false;
      this.Name = "DialogDeletePlannedManureApps";
      this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
      this.Text = "Remove Planned Manure Applications";
      this.HelpButtonClicked += new System.ComponentModel.CancelEventHandler(this.DialogDeletePlannedManureApps_HelpButtonClicked);
      this.Load += new System.EventHandler(this.DialogDeletePlannedManureApps_Load);
      this.groupBox1.ResumeLayout(false);
      this.groupBox1.PerformLayout();
      this.panelFooter.ResumeLayout(false);
      this.ResumeLayout(false);
      this.PerformLayout();
      }

    #endregion
    }
  }

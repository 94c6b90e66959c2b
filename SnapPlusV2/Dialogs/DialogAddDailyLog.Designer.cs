namespace SnapPlusV2.Dialogs
{
    partial class DialogAddDailyLog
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
            this.dateTimePickerAppDate = new System.Windows.Forms.DateTimePicker();
            this.labelApplicationDate = new System.Windows.Forms.Label();
            this.labelFieldName = new System.Windows.Forms.Label();
            this.labelDriver = new System.Windows.Forms.Label();
            this.comboBoxDriver = new System.Windows.Forms.ComboBox();
            this.labelAcresApplied = new System.Windows.Forms.Label();
            this.numericUpDownAcresApplied = new System.Windows.Forms.NumericUpDown();
            this.comboBoxManureSource = new System.Windows.Forms.ComboBox();
            this.labelManureSource = new System.Windows.Forms.Label();
            this.numericUpDownSpreaderVolume = new System.Windows.Forms.NumericUpDown();
            this.labelSpreaderVolume = new System.Windows.Forms.Label();
            this.numericUpDownNumberOfLoads = new System.Windows.Forms.NumericUpDown();
            this.labelNumberOfLoads = new System.Windows.Forms.Label();
            this.comboBoxFieldID = new System.Windows.Forms.ComboBox();
            this.comboBoxSoilConditions = new System.Windows.Forms.ComboBox();
            this.labelSoilConditions = new System.Windows.Forms.Label();
            this.textBoxWeather = new System.Windows.Forms.TextBox();
            this.labelWeather = new System.Windows.Forms.Label();
            this.comboBoxApplication = new System.Windows.Forms.ComboBox();
            this.labelApplication = new System.Windows.Forms.Label();
            this.labelNotes = new System.Windows.Forms.Label();
            this.textBoxNotes = new System.Windows.Forms.TextBox();
            this.panelButtons = new System.Windows.Forms.Panel();
            this.buttonAccept = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.panelNotice = new System.Windows.Forms.Panel();
            this.labelNote2 = new System.Windows.Forms.Label();
            this.labelNote1 = new System.Windows.Forms.Label();
            this.labelNotice = new System.Windows.Forms.Label();
            this.buttonDragHose = new System.Windows.Forms.Button();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.label1 = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownAcresApplied)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownSpreaderVolume)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownNumberOfLoads)).BeginInit();
            this.panelButtons.SuspendLayout();
            this.panelNotice.SuspendLayout();
            this.SuspendLayout();
            // 
            // dateTimePickerAppDate
            // 
            this.dateTimePickerAppDate.CustomFormat = "yyyy-MM-dd";
            this.dateTimePickerAppDate.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dateTimePickerAppDate.Location = new System.Drawing.Point(37, 59);
            this.dateTimePickerAppDate.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.dateTimePickerAppDate.MaxDate = new System.DateTime(2100, 12, 31, 0, 0, 0, 0);
            this.dateTimePickerAppDate.MinDate = new System.DateTime(1981, 1, 1, 0, 0, 0, 0);
            this.dateTimePickerAppDate.Name = "dateTimePickerAppDate";
            this.dateTimePickerAppDate.Size = new System.Drawing.Size(180, 22);
            this.dateTimePickerAppDate.TabIndex = 0;
            this.dateTimePickerAppDate.Value = new System.DateTime(2013, 5, 1, 0, 0, 0, 0);
            // 
            // labelApplicationDate
            // 
            this.labelApplicationDate.AutoSize = true;
            this.labelApplicationDate.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelApplicationDate.Location = new System.Drawing.Point(34, 39);
            this.labelApplicationDate.Name = "labelApplicationDate";
            this.labelApplicationDate.Size = new System.Drawing.Size(113, 16);
            this.labelApplicationDate.TabIndex = 2;
            this.labelApplicationDate.Text = "Application Date";
            // 
            // labelFieldName
            // 
            this.labelFieldName.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelFieldName.Location = new System.Drawing.Point(341, 15);
            this.labelFieldName.Name = "labelFieldName";
            this.labelFieldName.Size = new System.Drawing.Size(100, 40);
            this.labelFieldName.TabIndex = 4;
            this.labelFieldName.Text = "Field ID (Names)";
            this.labelFieldName.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            // 
            // labelDriver
            // 
            this.labelDriver.Location = new System.Drawing.Point(229, 39);
            this.labelDriver.Name = "labelDriver";
            this.labelDriver.Size = new System.Drawing.Size(100, 16);
            this.labelDriver.TabIndex = 7;
            this.labelDriver.Text = "Driver";
            this.labelDriver.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            // 
            // comboBoxDriver
            // 
            this.comboBoxDriver.FormattingEnabled = true;
            this.comboBoxDriver.Location = new System.Drawing.Point(229, 58);
            this.comboBoxDriver.Name = "comboBoxDriver";
            this.comboBoxDriver.Size = new System.Drawing.Size(100, 24);
            this.comboBoxDriver.TabIndex = 2;
            // 
            // labelAcresApplied
            // 
            this.labelAcresApplied.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelAcresApplied.Location = new System.Drawing.Point(456, 15);
            this.labelAcresApplied.Name = "labelAcresApplied";
            this.labelAcresApplied.Size = new System.Drawing.Size(75, 41);
            this.labelAcresApplied.TabIndex = 9;
            this.labelAcresApplied.Text = "Acres Applied";
            this.labelAcresApplied.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            // 
            // numericUpDownAcresApplied
            // 
            this.numericUpDownAcresApplied.DecimalPlaces = 2;
            this.numericUpDownAcresApplied.Location = new System.Drawing.Point(456, 58);
            this.numericUpDownAcresApplied.Maximum = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            this.numericUpDownAcresApplied.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            131072});
            this.numericUpDownAcresApplied.Name = "numericUpDownAcresApplied";
            this.numericUpDownAcresApplied.Size = new System.Drawing.Size(75, 22);
            this.numericUpDownAcresApplied.TabIndex = 4;
            this.numericUpDownAcresApplied.Value = new decimal(new int[] {
            1,
            0,
            0,
            131072});
            this.numericUpDownAcresApplied.Paint += new System.Windows.Forms.PaintEventHandler(this.NumericUpDown_Paint);
            // 
            // comboBoxManureSource
            // 
            this.comboBoxManureSource.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxManureSource.FormattingEnabled = true;
            this.comboBoxManureSource.Location = new System.Drawing.Point(550, 58);
            this.comboBoxManureSource.Name = "comboBoxManureSource";
            this.comboBoxManureSource.Size = new System.Drawing.Size(100, 24);
            this.comboBoxManureSource.TabIndex = 5;
            // 
            // labelManureSource
            // 
            this.labelManureSource.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelManureSource.Location = new System.Drawing.Point(550, 15);
            this.labelManureSource.Name = "labelManureSource";
            this.labelManureSource.Size = new System.Drawing.Size(100, 40);
            this.labelManureSource.TabIndex = 11;
            this.labelManureSource.Text = "Manure Source";
            this.labelManureSource.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            // 
            // numericUpDownSpreaderVolume
            // 
            this.numericUpDownSpreaderVolume.DecimalPlaces = 1;
            this.numericUpDownSpreaderVolume.Location = new System.Drawing.Point(666, 57);
            this.numericUpDownSpreaderVolume.Maximum = new decimal(new int[] {
            5000000,
            0,
            0,
            0});
            this.numericUpDownSpreaderVolume.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numericUpDownSpreaderVolume.Name = "numericUpDownSpreaderVolume";
            this.numericUpDownSpreaderVolume.Size = new System.Drawing.Size(75, 22);
            this.numericUpDownSpreaderVolume.TabIndex = 6;
            this.numericUpDownSpreaderVolume.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numericUpDownSpreaderVolume.Paint += new System.Windows.Forms.PaintEventHandler(this.NumericUpDown_Paint);
            // 
            // labelSpreaderVolume
            // 
            this.labelSpreaderVolume.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelSpreaderVolume.Location = new System.Drawing.Point(666, 15);
            this.labelSpreaderVolume.Name = "labelSpreaderVolume";
            this.labelSpreaderVolume.Size = new System.Drawing.Size(75, 41);
            this.labelSpreaderVolume.TabIndex = 13;
            this.labelSpreaderVolume.Text = "Spreader Volume";
            this.labelSpreaderVolume.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            // 
            // numericUpDownNumberOfLoads
            // 
            this.numericUpDownNumberOfLoads.DecimalPlaces = 1;
            this.numericUpDownNumberOfLoads.Location = new System.Drawing.Point(758, 58);
            this.numericUpDownNumberOfLoads.Maximum = new decimal(new int[] {
            5000000,
            0,
            0,
            0});
            this.numericUpDownNumberOfLoads.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numericUpDownNumberOfLoads.Name = "numericUpDownNumberOfLoads";
            this.numericUpDownNumberOfLoads.Size = new System.Drawing.Size(75, 22);
            this.numericUpDownNumberOfLoads.TabIndex = 7;
            this.numericUpDownNumberOfLoads.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numericUpDownNumberOfLoads.Paint += new System.Windows.Forms.PaintEventHandler(this.NumericUpDown_Paint);
            // 
            // labelNumberOfLoads
            // 
            this.labelNumberOfLoads.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelNumberOfLoads.Location = new System.Drawing.Point(757, 7);
            this.labelNumberOfLoads.Name = "labelNumberOfLoads";
            this.labelNumberOfLoads.Size = new System.Drawing.Size(76, 48);
            this.labelNumberOfLoads.TabIndex = 15;
            this.labelNumberOfLoads.Text = "Number Of Loads";
            this.labelNumberOfLoads.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            // 
            // comboBoxFieldID
            // 
            this.comboBoxFieldID.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxFieldID.FormattingEnabled = true;
            this.comboBoxFieldID.Location = new System.Drawing.Point(341, 57);
            this.comboBoxFieldID.Name = "comboBoxFieldID";
            this.comboBoxFieldID.Size = new System.Drawing.Size(100, 24);
            this.comboBoxFieldID.TabIndex = 3;
            this.comboBoxFieldID.SelectionChangeCommitted += new System.EventHandler(this.comboBoxFieldID_SelectionChangeCommitted);
            // 
            // comboBoxSoilConditions
            // 
            this.comboBoxSoilConditions.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxSoilConditions.FormattingEnabled = true;
            this.comboBoxSoilConditions.Location = new System.Drawing.Point(229, 124);
            this.comboBoxSoilConditions.Name = "comboBoxSoilConditions";
            this.comboBoxSoilConditions.Size = new System.Drawing.Size(100, 24);
            this.comboBoxSoilConditions.TabIndex = 8;
            this.comboBoxSoilConditions.SelectionChangeCommitted += new System.EventHandler(this.comboBoxSoilConditions_SelectionChangeCommitted);
            // 
            // labelSoilConditions
            // 
            this.labelSoilConditions.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelSoilConditions.Location = new System.Drawing.Point(229, 85);
            this.labelSoilConditions.Name = "labelSoilConditions";
            this.labelSoilConditions.Size = new System.Drawing.Size(100, 38);
            this.labelSoilConditions.TabIndex = 18;
            this.labelSoilConditions.Text = "Soil Conditions *";
            this.labelSoilConditions.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // textBoxWeather
            // 
            this.textBoxWeather.Location = new System.Drawing.Point(343, 126);
            this.textBoxWeather.Name = "textBoxWeather";
            this.textBoxWeather.Size = new System.Drawing.Size(100, 22);
            this.textBoxWeather.TabIndex = 9;
            // 
            // labelWeather
            // 
            this.labelWeather.Location = new System.Drawing.Point(340, 108);
            this.labelWeather.Name = "labelWeather";
            this.labelWeather.Size = new System.Drawing.Size(103, 16);
            this.labelWeather.TabIndex = 21;
            this.labelWeather.Text = "Weather **";
            this.labelWeather.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // comboBoxApplication
            // 
            this.comboBoxApplication.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxApplication.FormattingEnabled = true;
            this.comboBoxApplication.Location = new System.Drawing.Point(456, 126);
            this.comboBoxApplication.Name = "comboBoxApplication";
            this.comboBoxApplication.Size = new System.Drawing.Size(100, 24);
            this.comboBoxApplication.TabIndex = 10;
            this.comboBoxApplication.SelectionChangeCommitted += new System.EventHandler(this.comboBoxApplication_SelectionChangeCommitted);
            // 
            // labelApplication
            // 
            this.labelApplication.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelApplication.Location = new System.Drawing.Point(456, 108);
            this.labelApplication.Name = "labelApplication";
            this.labelApplication.Size = new System.Drawing.Size(100, 16);
            this.labelApplication.TabIndex = 22;
            this.labelApplication.Text = "Application";
            this.labelApplication.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // labelNotes
            // 
            this.labelNotes.Location = new System.Drawing.Point(566, 107);
            this.labelNotes.Name = "labelNotes";
            this.labelNotes.Size = new System.Drawing.Size(267, 16);
            this.labelNotes.TabIndex = 25;
            this.labelNotes.Text = "Notes";
            this.labelNotes.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // textBoxNotes
            // 
            this.textBoxNotes.Location = new System.Drawing.Point(569, 126);
            this.textBoxNotes.Name = "textBoxNotes";
            this.textBoxNotes.Size = new System.Drawing.Size(264, 22);
            this.textBoxNotes.TabIndex = 11;
            // 
            // panelButtons
            // 
            this.panelButtons.Controls.Add(this.buttonAccept);
            this.panelButtons.Controls.Add(this.buttonCancel);
            this.panelButtons.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelButtons.Location = new System.Drawing.Point(0, 362);
            this.panelButtons.Name = "panelButtons";
            this.panelButtons.Size = new System.Drawing.Size(848, 40);
            this.panelButtons.TabIndex = 26;
            // 
            // buttonAccept
            // 
            this.buttonAccept.BackColor = System.Drawing.SystemColors.Control;
            this.buttonAccept.Location = new System.Drawing.Point(381, 5);
            this.buttonAccept.Name = "buttonAccept";
            this.buttonAccept.Size = new System.Drawing.Size(87, 27);
            this.buttonAccept.TabIndex = 12;
            this.buttonAccept.Text = "Accept";
            this.buttonAccept.UseVisualStyleBackColor = false;
            this.buttonAccept.Click += new System.EventHandler(this.buttonAccept_Click);
            // 
            // buttonCancel
            // 
            this.buttonCancel.BackColor = System.Drawing.SystemColors.Control;
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.Location = new System.Drawing.Point(744, 5);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(87, 27);
            this.buttonCancel.TabIndex = 13;
            this.buttonCancel.Text = "Cancel";
            this.buttonCancel.UseVisualStyleBackColor = false;
            // 
            // panelNotice
            // 
            this.panelNotice.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panelNotice.Controls.Add(this.labelNote2);
            this.panelNotice.Controls.Add(this.labelNote1);
            this.panelNotice.Controls.Add(this.labelNotice);
            this.panelNotice.Location = new System.Drawing.Point(30, 160);
            this.panelNotice.Name = "panelNotice";
            this.panelNotice.Size = new System.Drawing.Size(800, 200);
            this.panelNotice.TabIndex = 27;
            // 
            // labelNote2
            // 
            this.labelNote2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelNote2.Location = new System.Drawing.Point(0, 140);
            this.labelNote2.Name = "labelNote2";
            this.labelNote2.Size = new System.Drawing.Size(798, 58);
            this.labelNote2.TabIndex = 33;
            this.labelNote2.Text = "Note 2: Set in init()";
            this.labelNote2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // labelNote1
            // 
            this.labelNote1.Dock = System.Windows.Forms.DockStyle.Top;
            this.labelNote1.Location = new System.Drawing.Point(0, 80);
            this.labelNote1.Name = "labelNote1";
            this.labelNote1.Size = new System.Drawing.Size(798, 60);
            this.labelNote1.TabIndex = 32;
            this.labelNote1.Text = "Note 1: Set in init()";
            this.labelNote1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // labelNotice
            // 
            this.labelNotice.Dock = System.Windows.Forms.DockStyle.Top;
            this.labelNotice.Location = new System.Drawing.Point(0, 0);
            this.labelNotice.Name = "labelNotice";
            this.labelNotice.Size = new System.Drawing.Size(798, 80);
            this.labelNotice.TabIndex = 31;
            this.labelNotice.Text = "Notice: Set in Init()";
            this.labelNotice.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // buttonDragHose
            // 
            this.buttonDragHose.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonDragHose.Location = new System.Drawing.Point(37, 124);
            this.buttonDragHose.Name = "buttonDragHose";
            this.buttonDragHose.Size = new System.Drawing.Size(100, 25);
            this.buttonDragHose.TabIndex = 30;
            this.buttonDragHose.TabStop = false;
            this.buttonDragHose.Text = "Help";
            this.toolTip1.SetToolTip(this.buttonDragHose, "Drag hose applications: Set the 'Spreader Volume' to 1 and set the 'Number of Loads'  to the total number of gallons applied on the field.");
            this.buttonDragHose.UseVisualStyleBackColor = true;
            this.buttonDragHose.Click += new System.EventHandler(this.buttonDragHose_Click);
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(38, 105);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(99, 18);
            this.label1.TabIndex = 30;
            this.label1.Text = "Drag Hose";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // DialogAddDailyLog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(848, 402);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.buttonDragHose);
            this.Controls.Add(this.panelNotice);
            this.Controls.Add(this.panelButtons);
            this.Controls.Add(this.labelNotes);
            this.Controls.Add(this.textBoxNotes);
            this.Controls.Add(this.comboBoxApplication);
            this.Controls.Add(this.labelApplication);
            this.Controls.Add(this.labelWeather);
            this.Controls.Add(this.textBoxWeather);
            this.Controls.Add(this.comboBoxSoilConditions);
            this.Controls.Add(this.labelSoilConditions);
            this.Controls.Add(this.comboBoxFieldID);
            this.Controls.Add(this.numericUpDownNumberOfLoads);
            this.Controls.Add(this.labelNumberOfLoads);
            this.Controls.Add(this.numericUpDownSpreaderVolume);
            this.Controls.Add(this.labelSpreaderVolume);
            this.Controls.Add(this.comboBoxManureSource);
            this.Controls.Add(this.labelManureSource);
            this.Controls.Add(this.numericUpDownAcresApplied);
            this.Controls.Add(this.labelAcresApplied);
            this.Controls.Add(this.comboBoxDriver);
            this.Controls.Add(this.labelDriver);
            this.Controls.Add(this.labelFieldName);
            this.Controls.Add(this.labelApplicationDate);
            this.Controls.Add(this.dateTimePickerAppDate);
            this.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.HelpButton = true;
            this.Icon = global::SnapPlusV2.Properties.Resources.SnapPlus;
            this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DialogAddDailyLog";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Daily Spreading Log Entry";
            this.HelpButtonClicked += new System.ComponentModel.CancelEventHandler(this.DialogAddDailyLog_HelpButtonClicked);
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownAcresApplied)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownSpreaderVolume)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownNumberOfLoads)).EndInit();
            this.panelButtons.ResumeLayout(false);
            this.panelNotice.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private System.Windows.Forms.DateTimePicker dateTimePickerAppDate;
        private System.Windows.Forms.Label labelApplicationDate;
        private System.Windows.Forms.Label labelFieldName;
        private System.Windows.Forms.Label labelDriver;
        private System.Windows.Forms.ComboBox comboBoxDriver;
        private System.Windows.Forms.Label labelAcresApplied;
        private System.Windows.Forms.NumericUpDown numericUpDownAcresApplied;
        private System.Windows.Forms.ComboBox comboBoxManureSource;
        private System.Windows.Forms.Label labelManureSource;
        private System.Windows.Forms.NumericUpDown numericUpDownSpreaderVolume;
        private System.Windows.Forms.Label labelSpreaderVolume;
        private System.Windows.Forms.NumericUpDown numericUpDownNumberOfLoads;
        private System.Windows.Forms.Label labelNumberOfLoads;
        private System.Windows.Forms.ComboBox comboBoxFieldID;
        private System.Windows.Forms.ComboBox comboBoxSoilConditions;
        private System.Windows.Forms.Label labelSoilConditions;
        private System.Windows.Forms.TextBox textBoxWeather;
        private System.Windows.Forms.Label labelWeather;
        private System.Windows.Forms.ComboBox comboBoxApplication;
        private System.Windows.Forms.Label labelApplication;
        private System.Windows.Forms.Label labelNotes;
        private System.Windows.Forms.TextBox textBoxNotes;
        private System.Windows.Forms.Panel panelButtons;
        private System.Windows.Forms.Button buttonAccept;
        private System.Windows.Forms.Button buttonCancel;
        private System.Windows.Forms.Panel panelNotice;
        private System.Windows.Forms.Label labelNotice;
        private System.Windows.Forms.Label labelNote2;
        private System.Windows.Forms.Label labelNote1;
        private System.Windows.Forms.Button buttonDragHose;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.Label label1;
    }
}

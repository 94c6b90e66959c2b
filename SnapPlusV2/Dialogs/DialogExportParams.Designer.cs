using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace SnapPlusV2.Dialogs
{
    /// <summary>
    /// This class provides user the ability to select year(s) before exporting report.
    /// </summary>
    public class DialogExportParams : Form
    {
        private GroupBox groupBoxYears;
        private RadioButton radioButtonAll;
        private RadioButton radioButtonSelect;
        private Panel panelSelect;
        private NumericUpDown numericUpDownEnd;
        private Label labelEnd;
        private Label labelStart;
        private NumericUpDown numericUpDownStart;
        private Panel panelFoot;
        private Button buttonAccept;
        private Button buttonCancel;

        public int StartYear = 1980;
        public int EndYear = 1980;

        private System.ComponentModel.IContainer components = null;

        public DialogExportParams()
        {
            InitializeComponent();
        }

        /// <summary>
        ///  Initialize the dialog who will appear to user to fill export parameters
        /// </summary>
        /// <param name="min"> minimum for year selection </param>
        /// <param name="max">maximum for year selection</param>
        /// <param name="cropYear">cropYear which will be selected by default</param>
        /// <returns> if there is an exception(usually due to invalid parameters), return false
        /// indicate initialization failed otherwise return true</returns>
        public bool Init(int min, int max, int cropYear)
        {
            bool initFlag = true;

            cropYear = SnapPlus.Utility.DateTimeUtil.getBoundedYear(cropYear);
            min = SnapPlus.Utility.DateTimeUtil.getBoundedYear(min);
            max = SnapPlus.Utility.DateTimeUtil.getBoundedYear(max);

            if (min > max)
            {
                int temp = min;
                min = max;
                max = temp;
            }
            if (cropYear < min)
                cropYear = min;
            else if (cropYear > max)
                cropYear = max;
            try
            {
                numericUpDownStart.Minimum = 0;
                numericUpDownStart.Maximum = 9999;
                numericUpDownStart.Value = cropYear;
                numericUpDownStart.Minimum = min;
                numericUpDownStart.Maximum = max;

                numericUpDownEnd.Minimum = 0;
                numericUpDownEnd.Maximum = 9999;
                numericUpDownEnd.Value = cropYear;
                numericUpDownEnd.Minimum = min;
                numericUpDownEnd.Maximum = max;
            }
            catch (Exception exception)
            {
                MessageBox.Show(this, exception.Message);
                initFlag = false;
            }
            return initFlag;
        }

        /// <summary>
        /// set parameter property after user clicked Accept button
        /// </summary>
        /// <param name="theList">selected years</param>
        /// <returns> true if all years is slelcted, false if year range is selected</returns>
        public bool getResults(out List<int> theList)
        {
            if (radioButtonAll.Checked)
            {
                StartYear = Convert.ToInt32(numericUpDownStart.Minimum);
                EndYear = Convert.ToInt32(numericUpDownStart.Maximum);
            }
            else
            {
                StartYear = Convert.ToInt32(numericUpDownStart.Value);
                EndYear = Convert.ToInt32(numericUpDownEnd.Value);
            }
            if (StartYear > EndYear)
            {
                int temp = StartYear;
                StartYear = EndYear;
                EndYear = temp;
            }

            theList = new List<int>();

            for (int i = StartYear; i <= EndYear; i++)
                theList.Add(i);

            return radioButtonAll.Checked;
        }

        private void radioButton_CheckedChanged(object sender, EventArgs e)
        {
            panelSelect.Enabled = radioButtonSelect.Checked;
        }

        private void numericUpDownStart_ValueChanged(object sender, EventArgs e)
        {
            numericUpDownEnd.ValueChanged
                -= new EventHandler(numericUpDownEnd_ValueChanged);
            if (numericUpDownStart.Value > numericUpDownEnd.Value)
                numericUpDownEnd.Value = numericUpDownStart.Value;

            numericUpDownEnd.ValueChanged 
                += new EventHandler(numericUpDownEnd_ValueChanged);
        }

        private void numericUpDownEnd_ValueChanged(object sender, EventArgs e)
        {
            numericUpDownStart.ValueChanged 
                -= new EventHandler(numericUpDownStart_ValueChanged);
            if (numericUpDownEnd.Value < numericUpDownStart.Value)
                numericUpDownStart.Value = numericUpDownEnd.Value;
            numericUpDownStart.ValueChanged 
                += new EventHandler(numericUpDownStart_ValueChanged);
        }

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
            this.groupBoxYears = new System.Windows.Forms.GroupBox();
            this.radioButtonSelect = new System.Windows.Forms.RadioButton();
            this.radioButtonAll = new System.Windows.Forms.RadioButton();
            this.panelSelect = new System.Windows.Forms.Panel();
            this.numericUpDownEnd = new System.Windows.Forms.NumericUpDown();
            this.labelEnd = new System.Windows.Forms.Label();
            this.labelStart = new System.Windows.Forms.Label();
            this.numericUpDownStart = new System.Windows.Forms.NumericUpDown();
            this.panelFoot = new System.Windows.Forms.Panel();
            this.buttonAccept = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.groupBoxYears.SuspendLayout();
            this.panelSelect.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownEnd)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownStart)).BeginInit();
            this.panelFoot.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBoxYears
            // 
            this.groupBoxYears.Controls.Add(this.radioButtonSelect);
            this.groupBoxYears.Controls.Add(this.radioButtonAll);
            this.groupBoxYears.Dock = System.Windows.Forms.DockStyle.Top;
            this.groupBoxYears.Location = new System.Drawing.Point(0, 0);
            this.groupBoxYears.Name = "groupBoxYears";
            this.groupBoxYears.Size = new System.Drawing.Size(331, 62);
            this.groupBoxYears.TabIndex = 0;
            this.groupBoxYears.TabStop = false;
            this.groupBoxYears.Text = "Select Year Option";
            // 
            // radioButtonSelect
            // 
            this.radioButtonSelect.AutoSize = true;
            this.radioButtonSelect.Location = new System.Drawing.Point(185, 22);
            this.radioButtonSelect.Name = "radioButtonSelect";
            this.radioButtonSelect.Size = new System.Drawing.Size(100, 20);
            this.radioButtonSelect.TabIndex = 1;
            this.radioButtonSelect.Text = "Select Years";
            this.radioButtonSelect.UseVisualStyleBackColor = true;
            // 
            // radioButtonAll
            // 
            this.radioButtonAll.AutoSize = true;
            this.radioButtonAll.Checked = true;
            this.radioButtonAll.Location = new System.Drawing.Point(21, 22);
            this.radioButtonAll.Name = "radioButtonAll";
            this.radioButtonAll.Size = new System.Drawing.Size(78, 20);
            this.radioButtonAll.TabIndex = 0;
            this.radioButtonAll.TabStop = true;
            this.radioButtonAll.Text = "All Years";
            this.radioButtonAll.UseVisualStyleBackColor = true;
            this.radioButtonAll.CheckedChanged += new System.EventHandler(this.radioButton_CheckedChanged);
            // 
            // panelSelect
            // 
            this.panelSelect.Controls.Add(this.numericUpDownEnd);
            this.panelSelect.Controls.Add(this.labelEnd);
            this.panelSelect.Controls.Add(this.labelStart);
            this.panelSelect.Controls.Add(this.numericUpDownStart);
            this.panelSelect.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelSelect.Enabled = false;
            this.panelSelect.Location = new System.Drawing.Point(0, 62);
            this.panelSelect.Name = "panelSelect";
            this.panelSelect.Size = new System.Drawing.Size(331, 100);
            this.panelSelect.TabIndex = 1;
            // 
            // numericUpDownEnd
            // 
            this.numericUpDownEnd.Location = new System.Drawing.Point(181, 49);
            this.numericUpDownEnd.Maximum = new decimal(new int[] {
            2300,
            0,
            0,
            0});
            this.numericUpDownEnd.Minimum = new decimal(new int[] {
            1980,
            0,
            0,
            0});
            this.numericUpDownEnd.Name = "numericUpDownEnd";
            this.numericUpDownEnd.Size = new System.Drawing.Size(120, 22);
            this.numericUpDownEnd.TabIndex = 5;
            this.numericUpDownEnd.Value = new decimal(new int[] {
            2014,
            0,
            0,
            0});
            this.numericUpDownEnd.ValueChanged += new System.EventHandler(this.numericUpDownEnd_ValueChanged);
            // 
            // labelEnd
            // 
            this.labelEnd.AutoSize = true;
            this.labelEnd.Location = new System.Drawing.Point(178, 30);
            this.labelEnd.Name = "labelEnd";
            this.labelEnd.Size = new System.Drawing.Size(61, 16);
            this.labelEnd.TabIndex = 7;
            this.labelEnd.Text = "End Year";
            // 
            // labelStart
            // 
            this.labelStart.AutoSize = true;
            this.labelStart.Location = new System.Drawing.Point(30, 30);
            this.labelStart.Name = "labelStart";
            this.labelStart.Size = new System.Drawing.Size(66, 16);
            this.labelStart.TabIndex = 6;
            this.labelStart.Text = "Start Year";
            // 
            // numericUpDownStart
            // 
            this.numericUpDownStart.Location = new System.Drawing.Point(33, 49);
            this.numericUpDownStart.Maximum = new decimal(new int[] {
            2300,
            0,
            0,
            0});
            this.numericUpDownStart.Minimum = new decimal(new int[] {
            1980,
            0,
            0,
            0});
            this.numericUpDownStart.Name = "numericUpDownStart";
            this.numericUpDownStart.Size = new System.Drawing.Size(120, 22);
            this.numericUpDownStart.TabIndex = 4;
            this.numericUpDownStart.Value = new decimal(new int[] {
            2014,
            0,
            0,
            0});
            this.numericUpDownStart.ValueChanged += new System.EventHandler(this.numericUpDownStart_ValueChanged);
            // 
            // panelFoot
            // 
            this.panelFoot.Controls.Add(this.buttonAccept);
            this.panelFoot.Controls.Add(this.buttonCancel);
            this.panelFoot.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelFoot.Location = new System.Drawing.Point(0, 162);
            this.panelFoot.Name = "panelFoot";
            this.panelFoot.Size = new System.Drawing.Size(331, 40);
            this.panelFoot.TabIndex = 0;
            // 
            // buttonAccept
            // 
            this.buttonAccept.BackColor = System.Drawing.SystemColors.Control;
            this.buttonAccept.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.buttonAccept.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonAccept.ForeColor = System.Drawing.SystemColors.ControlText;
            this.buttonAccept.Location = new System.Drawing.Point(22, 8);
            this.buttonAccept.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.buttonAccept.Name = "buttonAccept";
            this.buttonAccept.Size = new System.Drawing.Size(75, 25);
            this.buttonAccept.TabIndex = 10;
            this.buttonAccept.Text = "Accept";
            this.buttonAccept.UseVisualStyleBackColor = false;
            // 
            // buttonCancel
            // 
            this.buttonCancel.BackColor = System.Drawing.SystemColors.Control;
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonCancel.ForeColor = System.Drawing.SystemColors.ControlText;
            this.buttonCancel.Location = new System.Drawing.Point(233, 8);
            this.buttonCancel.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(75, 25);
            this.buttonCancel.TabIndex = 20;
            this.buttonCancel.Text = "Cancel";
            this.buttonCancel.UseVisualStyleBackColor = false;
            // 
            // DialogExportParams
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(331, 202);
            this.Controls.Add(this.panelFoot);
            this.Controls.Add(this.panelSelect);
            this.Controls.Add(this.groupBoxYears);
            this.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = global::SnapPlusV2.Properties.Resources.SnapPlus;
            this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DialogExportParams";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Export Parameters";
            this.groupBoxYears.ResumeLayout(false);
            this.groupBoxYears.PerformLayout();
            this.panelSelect.ResumeLayout(false);
            this.panelSelect.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownEnd)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownStart)).EndInit();
            this.panelFoot.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
    }
}

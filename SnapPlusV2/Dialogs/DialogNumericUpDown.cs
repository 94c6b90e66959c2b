/*
 * Asks for one number within a range at a given precision and, after the dialog closes, gives it
 * back as a double or as a rounded int.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace SnapPlusV2.Dialogs
{
    /// <summary>
    /// Asks for a number between a minimum and a maximum, with the given decimal places.
    /// </summary>
    public class DialogNumericUpDown : Form
    {
        private Label labelCaption = new Label();
        private NumericUpDown numericUpDown = new NumericUpDown();
        private Button buttonOK = new Button();
        private Button buttonCancel = new Button();

        public DialogNumericUpDown(string title, string caption, double min, double max, double value, int decimals)
        {
            InitializeComponent();
            this.Text = title;
            labelCaption.Text = caption;
            numericUpDown.DecimalPlaces = decimals;
            // Steps by one unit of the last decimal place: 2 decimals give 0.01, and 0 decimals
            // give 1.
            numericUpDown.Increment = (decimal)Math.Pow(10, -decimals);
            numericUpDown.Minimum = (decimal)min;
            numericUpDown.Maximum = (decimal)max;
            // The start value is clamped into the range, so 150 with a range of 0 to 100 shows
            // 100.
            numericUpDown.Value = (decimal)Math.Min(Math.Max(value, min), max);
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            labelCaption.SetBounds(12, 9, 260, 20);
            numericUpDown.SetBounds(12, 34, 260, 20);
            buttonOK.Text = "OK";
            buttonOK.DialogResult = DialogResult.OK;
            buttonOK.SetBounds(106, 68, 80, 25);
            buttonCancel.Text = "Cancel";
            buttonCancel.DialogResult = DialogResult.Cancel;
            buttonCancel.SetBounds(192, 68, 80, 25);
            this.ClientSize = new Size(284, 104);
            this.Controls.AddRange(new Control[] { labelCaption, numericUpDown, buttonOK, buttonCancel });
            this.AcceptButton = buttonOK;
            this.CancelButton = buttonCancel;
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.ResumeLayout(false);
        }

        public double getDoubleResult()
        {
            return (double)numericUpDown.Value;
        }

        public int getIntegerResult()
        {
            // Math.Round on a decimal rounds halves to even: 2.5 gives 2, and 3.5 gives 4.
            return (int)Math.Round(numericUpDown.Value);
        }
    }
}

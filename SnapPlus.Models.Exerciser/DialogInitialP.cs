/*
 * A fixed-size dialog with three whole-number boxes, prefilled with 25, 100 and 175. After OK it
 * returns the values in row order as doubles.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace SnapPlus.Models.Exerciser
{
    /// <summary>
    /// Asks for the three initial soil test P values of a batch run.
    /// </summary>
    public class DialogInitialP : Form
    {
        private NumericUpDown[] values = new NumericUpDown[3];
        private Button buttonOK = new Button();
        private Button buttonCancel = new Button();

        public DialogInitialP()
        {
            this.SuspendLayout();
            double[] defaults = { 25.0, 100.0, 175.0 };
            for (int i = 0; i < values.Length; i++)
            {
                Label label = new Label();
                label.Text = "Initial P " + (i + 1).ToString();
                // Rows are 30 pixels apart, so row 0 sits at y 14 and row 2 at y 74, which keeps
                // the buttons at y 110 clear of them.
                label.SetBounds(12, 14 + 30 * i, 90, 20);
                values[i] = new NumericUpDown();
                // Maximum is raised before Value is set because NumericUpDown's default maximum of
                // 100 would reject the default 175. The minimum stays at its default of 0.
                values[i].Maximum = 1000;
                values[i].DecimalPlaces = 0;
                values[i].Value = (decimal)defaults[i];
                values[i].SetBounds(110, 12 + 30 * i, 80, 20);
                this.Controls.Add(label);
                this.Controls.Add(values[i]);
            }
            buttonOK.Text = "OK";
            buttonOK.DialogResult = DialogResult.OK;
            buttonOK.SetBounds(20, 110, 80, 25);
            buttonCancel.Text = "Cancel";
            buttonCancel.DialogResult = DialogResult.Cancel;
            buttonCancel.SetBounds(110, 110, 80, 25);
            this.Controls.Add(buttonOK);
            this.Controls.Add(buttonCancel);
            this.ClientSize = new Size(210, 150);
            this.AcceptButton = buttonOK;
            this.CancelButton = buttonCancel;
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.Text = "Initial P";
            this.StartPosition = FormStartPosition.CenterParent;
            this.ResumeLayout(false);
        }

        public List<double> GetResults()
        {
            List<double> result = new List<double>();
            // There is one value per box in the order of the three rows, and the values are read
            // whether or not OK was pressed.
            foreach (NumericUpDown value in values)
                result.Add((double)value.Value);
            return result;
        }
    }
}

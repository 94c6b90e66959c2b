using System;
using System.Windows.Forms;

namespace SnapPlusV2.Dialogs
{
    /// <summary>
    /// The first-year available N of a high NH4-N liquid manure that is injected or incorporated
    /// within an hour: all of the ammonium N plus a quarter of the organic N (total N less NH4-N),
    /// the rule SnapMath.getNInjectFromNH4 applies. The form shows the figures of the last
    /// calculation.
    /// </summary>
    public class DialogCalculateHighNH4_N : Form
    {
        private const double OrganicNAvailable = 0.25;
        private Label labelCalculation;
        private Button buttonOK;

        public DialogCalculateHighNH4_N()
        {
            labelCalculation = new Label() { AutoSize = true, Location = new System.Drawing.Point(12, 12) };
            buttonOK = new Button() { Text = "OK", DialogResult = DialogResult.OK, Location = new System.Drawing.Point(200, 90), Width = 75 };
            Controls.Add(labelCalculation);
            Controls.Add(buttonOK);
            AcceptButton = buttonOK;
            ClientSize = new System.Drawing.Size(288, 124);
            Text = "High NH4-N manure available N";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MinimizeBox = false;
            MaximizeBox = false;
        }

        /// <summary>
        /// Available N (same units as the inputs). NH4-N above total N counts as total N.
        /// </summary>
        public double calculateAvailableN(double totalN, double NH4)
        {
            double nh4 = Math.Min(Math.Max(NH4, 0.0), Math.Max(totalN, 0.0));
            double organicN = Math.Max(totalN, 0.0) - nh4;
            double availableN = nh4 + OrganicNAvailable * organicN;
            labelCalculation.Text = "Total N: " + totalN.ToString("F1") + "\r\nNH4-N: " + nh4.ToString("F1") +
                "\r\nOrganic N: " + organicN.ToString("F1") + " x " + OrganicNAvailable.ToString("F2") +
                "\r\nAvailable N: " + availableN.ToString("F1");
            return availableN;
        }
    }
}

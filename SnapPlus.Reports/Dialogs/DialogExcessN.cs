/*
 * Builds a fixed confirmation dialog in code: a wrapped message above OK and Cancel, closing with
 * the result of the button used.
 */
using System.Windows.Forms;

namespace SnapPlus.Reports.Dialogs
{
    /// <summary>
    /// Warns that the nutrient management plan has fields with N applied over the recommendation;
    /// OK shows the report, Cancel does not.
    /// </summary>
    public class DialogExcessN : Form
    {
        public DialogExcessN()
        {
            Text = "SnapPlus Excess N";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            AutoSize = true;
            AutoSizeMode = AutoSizeMode.GrowAndShrink;
            FlowLayoutPanel panel = new FlowLayoutPanel { FlowDirection = FlowDirection.TopDown, AutoSize = true };
            // A maximum height of 0 caps only the width, so the auto-sized label wraps at 420
            // pixels and grows downward.
            panel.Controls.Add(new Label { AutoSize = true, MaximumSize = new System.Drawing.Size(420, 0),
                Text = "Some fields have more N planned than recommended (excess N). The report marks them and includes the field notes." });
            Button ok = new Button { Text = "OK", DialogResult = DialogResult.OK };
            Button cancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel };
            FlowLayoutPanel buttons = new FlowLayoutPanel { AutoSize = true };
            buttons.Controls.Add(ok);
            buttons.Controls.Add(cancel);
            panel.Controls.Add(buttons);
            Controls.Add(panel);
            // Enter maps to OK and Escape to Cancel; both buttons carry a DialogResult, so
            // clicking either closes a modal dialog with that result.
            AcceptButton = ok;
            CancelButton = cancel;
        }
    }
}

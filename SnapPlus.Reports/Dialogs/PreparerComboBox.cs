/*
 * Shows a preparer drop-down filled from the current farm's contact names and keeps the shared
 * SnapReportsSettings.PreparerValue equal to its selection. The constructor only builds the
 * layout, so populateComboBox must be called to fill the list. After that, each change of
 * selection rewrites the shared value.
 */
using System;
using System.Linq;
using System.Windows.Forms;

namespace SnapPlus.Reports.Dialogs
{
    /// <summary>
    /// Picks who prepared the report from the farm's contacts; the choice goes to
    /// SnapReportsSettings.PreparerValue.
    /// </summary>
    public class PreparerComboBox : UserControl
    {
        private readonly ComboBox comboBoxPreparer = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Width = 200 };

        public PreparerComboBox()
        {
            FlowLayoutPanel panel = new FlowLayoutPanel { Dock = DockStyle.Fill, FlowDirection = FlowDirection.TopDown };
            panel.Controls.Add(new Label { Text = "Prepared by:", AutoSize = true });
            panel.Controls.Add(comboBoxPreparer);
            Controls.Add(panel);
            comboBoxPreparer.SelectedIndexChanged += (s, e) => SnapReportsSettings.PreparerValue = (string)comboBoxPreparer.SelectedItem;
        }

        /// <summary>
        /// Lists the farm's contacts and selects the farm's preparer.
        /// </summary>
        public void populateComboBox()
        {
            comboBoxPreparer.Items.Clear();
            DejaDAL.Farms farm = GetData.Data.getCurrentFarm();
            if (farm == null) return;
            // Blank names are skipped and duplicates dropped, so IndexOf below finds at most one
            // entry per name.
            foreach (string name in GetData.Data.getContactNames(farm.ID).Select(c => c.FullName).Where(n => !string.IsNullOrWhiteSpace(n)).Distinct())
                comboBoxPreparer.Items.Add(name);

            DejaDAL.ContactNames preparer = GetData.Data.getPreparerInfo();
            int index = (preparer == null) ? -1 : comboBoxPreparer.Items.IndexOf(preparer.FullName);
            // Falls back to the first contact when the farm's preparer is missing or unlisted, and
            // to none on an empty list. For example, contacts A and B with preparer C select A.
            comboBoxPreparer.SelectedIndex = (index >= 0) ? index : (comboBoxPreparer.Items.Count > 0 ? 0 : -1);
            // Set directly, because an empty list stays at index -1 and raises no change event.
            SnapReportsSettings.PreparerValue = (string)comboBoxPreparer.SelectedItem;
        }
    }
}

/*
 * Lets the user choose the whole farm, one sub-farm or one group for a report. The three radio
 * buttons sit in the first column of a three-row table, with the two drop-down lists beside the
 * sub-farm and group rows; sharing one container makes the buttons exclusive. Each list is enabled
 * only while its radio button is checked. Callers fill the lists through setComboBoxCollection and
 * read the choice from SubFarmMode and the public combo boxes.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using SnapPlus.ReportDAL;

namespace SnapPlus.Reports.Dialogs
{
    /// <summary>
    /// Picks what a report covers: the whole farm (SubFarmMode 0), a sub-farm (1) or a group (2).
    /// </summary>
    public class mySubFarmComboBox : UserControl
    {
        private readonly RadioButton radioFarm = new RadioButton { Text = "Whole farm", Checked = true, AutoSize = true };
        private readonly RadioButton radioSubFarm = new RadioButton { Text = "Sub-farm", AutoSize = true };
        private readonly RadioButton radioGroup = new RadioButton { Text = "Group", AutoSize = true };
        public ComboBox comboBoxSubFarm = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Width = 150, Enabled = false };
        public ComboBox comboBoxGroup = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Width = 150, Enabled = false };

        public mySubFarmComboBox()
        {
            TableLayoutPanel table = new TableLayoutPanel { ColumnCount = 2, RowCount = 3, Dock = DockStyle.Fill };
            table.Controls.Add(radioFarm, 0, 0);
            table.Controls.Add(radioSubFarm, 0, 1);
            table.Controls.Add(comboBoxSubFarm, 1, 1);
            table.Controls.Add(radioGroup, 0, 2);
            table.Controls.Add(comboBoxGroup, 1, 2);
            Controls.Add(table);
            // CheckedChanged fires on uncheck as well as check, so each list is disabled again
            // when the user moves to another choice.
            radioSubFarm.CheckedChanged += (s, e) => comboBoxSubFarm.Enabled = radioSubFarm.Checked;
            radioGroup.CheckedChanged += (s, e) => comboBoxGroup.Enabled = radioGroup.Checked;
        }

        public int SubFarmMode
        {
            // Returns 1 or 2 for the checked sub-farm or group button and 0 otherwise, which
            // includes whole farm.
            get { return radioSubFarm.Checked ? 1 : radioGroup.Checked ? 2 : 0; }
        }

        /// <summary>
        /// Lists the farm's sub-farms and groups; a choice with none stays disabled.
        /// </summary>
        public void setComboBoxCollection(List<SubFarm> subFarms, List<Groups> groups)
        {
            // Blank names are dropped and repeats collapsed, e.g. "A", "", "A", "B" lists "A",
            // "B".
            comboBoxSubFarm.DataSource = subFarms.Select(s => s.subfarm).Where(s => !string.IsNullOrWhiteSpace(s)).Distinct().ToList();
            comboBoxGroup.DataSource = groups.Select(g => g.groupName).Where(g => !string.IsNullOrWhiteSpace(g)).Distinct().ToList();
            // With an empty list, that choice cannot be picked at all.
            radioSubFarm.Enabled = comboBoxSubFarm.Items.Count > 0;
            radioGroup.Enabled = comboBoxGroup.Items.Count > 0;
        }
    }
}

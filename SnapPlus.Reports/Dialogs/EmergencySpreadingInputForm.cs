using System.Windows.Forms;
using SnapPlus.Models;

namespace SnapPlus.Reports.Dialogs
{
    /// <summary>
    /// Input of the CAFO emergency spreading report: year, the liquid manure, DNR approved fields.
    /// </summary>
    public class EmergencySpreadingInputForm : ReportInputDialog
    {
        public ComboBox comboBoxManure = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Width = 200 };
        private readonly CheckBox checkBoxDNR = new CheckBox { Text = "DNR approved fields only", AutoSize = true };

        public EmergencySpreadingInputForm(string reportTitle)
            : base(reportTitle, new[] { "Crop Year:" }, true, true)
        {
            AddInput("Liquid manure:", comboBoxManure);
            AddInput(checkBoxDNR);
            setManureCombo();
            SY.ValueChanged += (s, e) => setManureCombo();
            Finish();
        }

        public bool IsDNRApprovedOnly()
        {
            return checkBoxDNR.Checked;
        }

        /// <summary>
        /// The liquid sources (DM under 12) of the year, as the bulk reports list them; a
        /// placeholder when there are none.
        /// </summary>
        private void setManureCombo()
        {
            comboBoxManure.Items.Clear();
            foreach (DejaDAL.NutrientSources source in GetData.Data.getNutrientSources(System.Guid.Empty, (int)SY.Value))
            {
                if (source.DM < 12) comboBoxManure.Items.Add(source.nutrientName);
            }
            if (comboBoxManure.Items.Count <= 0)
                comboBoxManure.Items.Add("Test Liquid Manure");
            comboBoxManure.SelectedIndex = 0;
        }
    }
}

/*
 * Lets the user pick a crop category for a field summary chart, titled from the ReportType name of
 * the chart index; the choice is read from selCropCategory after OK.
 */
using System.Windows.Forms;
using SnapPlus.Models;

namespace SnapPlus.Reports.Dialogs
{
    /// <summary>
    /// Input of the field summary chart: the crop category.
    /// </summary>
    public class ChartInputform : ReportInputDialog
    {
        public string selCropCategory;
        private readonly ComboBox comboBoxCategory = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Width = 200 };

        public ChartInputform(int chartIndex)
            : base("SnapPlus " + ((SnapPlus.Reports.ReportType)chartIndex).ToString(), new string[0], false, false)
        {
            DejaDAL.Farms farm = GetData.Data.getCurrentFarm();
            if (farm != null)
                comboBoxCategory.Items.AddRange(GetData.Data.fillCropCategoriesList(farm.ID).ToArray());
            // With no current farm or no categories, the list stays empty and nothing is selected.
            if (comboBoxCategory.Items.Count > 0) comboBoxCategory.SelectedIndex = 0;
            AddInput("Crop category:", comboBoxCategory);
            Finish();
        }

        protected override bool Accept()
        {
            selCropCategory = (string)comboBoxCategory.SelectedItem;
            // A null selection makes Accept return false, so OK leaves the dialog open.
            return selCropCategory != null;
        }
    }
}

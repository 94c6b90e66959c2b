using System;
using System.Windows.Forms;

namespace SnapPlusV2.Components
{
    /// <summary>
    /// Makes the read-only bindings of the crop year panel's model result labels. A format "nvN"
    /// shows a number with N decimals when it is zero or more, "ERR" for a failed value (negative
    /// infinity or below -9999) and "NA" for any other negative value, as updateNPKLabelRec does.
    /// </summary>
    public class BindingModel
    {
        public static readonly BindingModel Do = new BindingModel();

        public Binding getBinding(string propertyName, object dataSource, string dataMember, string format)
        {
            Binding binding = new Binding(propertyName, dataSource, dataMember, true, DataSourceUpdateMode.Never);
            string numberFormat = format.StartsWith("nv") ? "n" + format.Substring(2) : format;
            binding.Format += (sender, e) =>
            {
                if (e.Value == null || e.Value is DBNull)
                {
                    e.Value = "";
                    return;
                }
                double value = Convert.ToDouble(e.Value);
                e.Value = value >= 0 ? value.ToString(numberFormat) : (double.IsNegativeInfinity(value) || value < -9999 ? "ERR" : "NA");
            };
            return binding;
        }
    }
}

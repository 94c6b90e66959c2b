/*
 * Tests whether a nutrient daily log's fieldID equals this control's current FieldID.
 */
using System;
using System.Windows.Forms;

namespace SnapPlusV2.Tabs
{
    public partial class UserControlDailyLogPlus : UserControl
    {
        private bool IsCurrentFieldLog(SnapPlus.DejaDAL.NutrientDailyLog f)
        {
            return f.fieldID.Equals(FieldID);
        }
    }



}

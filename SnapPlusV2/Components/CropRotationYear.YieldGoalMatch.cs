/*
 * Checks whether a given yield goal string equals the stored crop year's yield goal.
 */
using System;
using System.Windows.Forms;
namespace SnapPlusV2.Components
{
    public partial class CropRotationYear : UserControl
    {
        /// <summary>
        /// Throws NullReferenceException when yieldGoal is null, since Equals is called on it.
        /// </summary>
        private bool IsCurrentYieldGoal(string yieldGoal) => yieldGoal.Equals(dbCropYear.YieldGoal);
    }
}

using System;
using SnapPlus.DejaDAL;

namespace SnapPlusV2.Events
{
    /// <summary>
    /// types of events that happen in the grid on the main form
    /// </summary>
    public class NutRecDetailsChangedEventArgs : EventArgs
    {
        /// <summary>
        /// The crop year with the N, P2O5 and K2O values, which default to 0.
        /// </summary>
        public CropYears CropYear;
        public double N, P2O5, K2O;

        public NutRecDetailsChangedEventArgs()
        {
        }
    }
}

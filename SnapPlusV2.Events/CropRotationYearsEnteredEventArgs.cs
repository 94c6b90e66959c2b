/*
 * Notice that carries only a crop year, set through the constructor.
 */
using System;

namespace SnapPlusV2.Events
{
    public class CropRotationYearsEnteredEventArgs : EventArgs
    {
        public int CropYear;

        public CropRotationYearsEnteredEventArgs(int cropYear)
        {
            this.CropYear = cropYear;
        }
    }
}

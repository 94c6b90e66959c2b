/*
 * Ties a crop year to the soil test record whose date changed; the single constructor sets both
 * values.
 */
using System;
using SnapPlus.DejaDAL;

namespace SnapPlusV2.Events
{
    public class SoilTestDateChangedEventArgs : EventArgs
    {
        public SoilTests SoilTest;
        public Int32 CropYear;

        public SoilTestDateChangedEventArgs(Int32 cropYear, SoilTests soilTest)
        {
            this.CropYear = cropYear;
            this.SoilTest = soilTest;
        }
    }
}

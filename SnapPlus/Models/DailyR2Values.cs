/*
 * Plain holder of public fields for curve number, surface and canopy cover, a cover date and
 * spring surface residue cover.
 */
namespace SnapPlus.Models
{
    public class DailyR2Values
    {
        public double CurveNumber;
        public double SurfaceCover;
        public double CanopyCover;
        public string CoverDate;
        public double SpringSurfaceResidueCover;

        #region ctor
        public DailyR2Values() { }
        #endregion
    }
} // EONamespace

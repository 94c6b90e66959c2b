/*
 * Carries the options for copying cropping data. These are a year range, which years to copy and
 * where to copy them, whether crops and applications are copied, which kinds of application to
 * delete, and whether existing cropping is overwritten.
 */
namespace SnapPlusV2.CropRotations
{
    public class TCopyCroppingDataStep3
    {
        public int MinYear { get; set; }
        public int MaxYear { get; set; }
        public int StartYear { get; set; }
        public int NumberOfYears { get; set; }
        public int CopyToYear { get; set; }

        public bool CopyCrops { get; set; }
        public bool CopyApplications { get; set; }

        public bool DeleteManure { get; set; }
        public bool DeleteFertilizer { get; set; }
        public bool DeleteLime { get; set; }

        public bool OverwriteCropping { get; set; }

        public TCopyCroppingDataStep3() 
        {
            // By default a single year, 2018, is copied to 2019. Both years fall inside the 2017
            // to 2050 range.
            MinYear = 2017;
            MaxYear = 2050;
            StartYear = 2018;
            NumberOfYears = 1;
            CopyToYear = 2019;
            CopyCrops = true;
            CopyApplications = true;
            DeleteManure = false;
            DeleteFertilizer = false;
            DeleteLime = false;
            OverwriteCropping = false;
        }
    }
}

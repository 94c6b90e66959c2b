/*
 * Records the results of the first screen of the add step for one field. These are the start year,
 * the year within the rotation, the number of rotations, the soil test date, and the contour and
 * filter strip choices. A dirty flag is kept alongside them.
 */
using SnapPlus.Utility;

namespace SnapPlusV2.CropRotations
{
    public class TOutputsAddStep3
    {
        //is it the same as it was the first time they selected Step 3
        public bool IsDirty { get; set; }

        //first screen
        public string FieldName { get; set; }
        public int StartYear { get; set; }
        public int YearInRotation { get; set; }
        public int NumberOfRotations { get; set; }
        public string SoilTestDate { get; set; }
        public string Contoured { get; set; }
        public string FilterStrips { get; set; }

        public TOutputsAddStep3()
        {
            IsDirty = false;

            // A placeholder name stands until a field is chosen.
            FieldName = "<missing>";
            // Uses whatever DateTimeUtil.getCropYear returns when the object is built, so the
            // default depends on when the object is built.
            StartYear = DateTimeUtil.getCropYear();
            YearInRotation = 1;
            NumberOfRotations = 1;
            SoilTestDate = "";
            Contoured = "None";
            FilterStrips = "None";
        }
    }
}

/*
 * Inputs for the change-crops step. These are the farm ID, the field names, the crop names, a
 * start and end year, and the names of the current crop and the two prior crops.
 */
using System;
using System.Collections.Generic;

namespace SnapPlusV2.CropRotations
{
    public class TInputsChangeCropStep3
    {
        public System.Guid FarmID { get; set; }
        public List<string> FieldNames { get; set; }
        public List<string> CropNames { get; set; }
        public int StartYear { get; set; }
        public int EndYear { get; set; }
        public string CropIs { get; set; }
        public string CropPrior1 { get; set; }
        public string CropPrior2 { get; set; }

        public TInputsChangeCropStep3()
        {
            FarmID = Guid.Empty;
            // Both lists start empty rather than null, and both years start at 0.
            FieldNames = new List<string>();
            CropNames = new List<string>();
            StartYear = 0;
            EndYear = 0;
            CropIs = "";
            CropPrior1 = "";
            CropPrior2 = "";
        }
    }
}

/*
 * Inputs for the change-applications step. These are the farm ID, the names of the fields
 * involved, a start and end year, and whether existing applications are deleted. They also hold
 * the names of the current crop and the two prior crops.
 */
using System;
using System.Collections.Generic;

namespace SnapPlusV2.CropRotations
{
    public class TInputsChangeAppStep3
    {
        public System.Guid FarmID { get; set; }
        public List<string> FieldNames { get; set; }
        public int StartYear { get; set; }
        public int EndYear { get; set; }
        public bool DeleteExisting { get; set; }
        public string CropIs { get; set; }
        public string CropPrior1 { get; set; }
        public string CropPrior2 { get; set; }

        public TInputsChangeAppStep3()
        {
            FarmID = Guid.Empty;
            // The field list starts empty rather than null, so callers can add to it straight
            // away.
            FieldNames = new List<string>();
            StartYear = 0;
            EndYear = 0;
            DeleteExisting = false;
            CropIs = "";
            CropPrior1 = "";
            CropPrior2 = "";
        }
    }
}

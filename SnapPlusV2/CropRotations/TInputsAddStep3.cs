/*
 * Input data for the add step: the farm ID, its field names, soil test dates and crop
 * abbreviations.
 */
using System;
using System.Collections.Generic;

namespace SnapPlusV2.CropRotations
{
    public class TInputsAddStep3
    {
        public System.Guid FarmID { get; set; }
        public List<string> FieldNames { get; set; }
        /// <summary>
        /// A list of lists, so each inner list can hold several date strings. The constructor
        /// creates only the empty outer list.
        /// </summary>
        public List<List<string>> SoilTestDates { get; set; }
        public List<string> CropAbbrev { get; set;}

        public TInputsAddStep3()
        {
            FarmID = Guid.Empty;
            FieldNames = new List<string>();
            SoilTestDates = new List<List<string>>();
            CropAbbrev = new List<string>();
        }
    }
}

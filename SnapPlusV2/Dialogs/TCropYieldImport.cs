/*
 * Holds one row of a crop yield import, pairing the field and crop data in the plan with the
 * harvest values read in, the chosen crop and units, and flags that record whether parts of the
 * row are valid. The constructor fills defaults so a new row starts marked valid, dated today and
 * tied to no field.
 */
using System;
using System.Collections.Generic;

namespace SnapPlusV2.Dialogs
{
    public class TCropYieldImport
    {
        public Guid FieldID { get; set; }
        public string FieldNameAlphaNumeric { get; set; }
        public string FieldName { get; set; }
        public int CropYear { get; set; }

        public double CroppingAcres { get; set; }
        public string CropName { get; set; }
        public double Crop1Yield { get; set; }
        public double Crop2Yield { get; set; }
        public string YieldGoal { get; set; }

        public string HarvestDate { get; set; }
        public double HarvestArea { get; set; }
        public string HarvestCropName { get; set; }
        public double HarvestYield { get; set; }
        public string HarvestUnits { get; set; }

        public int SnapA2809Crop1or2 { get; set; }
        public string SnapA2809Crop { get; set; }
        public double SnapYield { get; set; }
        public string SnapUnits { get; set; }

        public List<string> SnapA2809Crops { get; set; }
        public List<string> SnapA2809Units { get; set; }

        /// <summary>
        /// These flags are public fields, not properties, and the constructor leaves them false, so
        /// each stays false until something sets it.
        /// </summary>
        public bool validFieldName;
        public bool validCropName;
        public bool validYield;
        public bool validUnits;
        public bool sameCropName;

       

        public string HarvestYieldGoal { get; set; }

        public bool validRow;

        public TCropYieldImport()
        {
            FieldID = Guid.Empty;
            // Year and date text come from the local clock when the row is built, so both describe
            // the day the row was made, with the date as yyyy-MM-dd.
            CropYear = DateTime.Now.Year;
            CroppingAcres = 0;
            FieldName = "";
            CropName = "";
            YieldGoal = "";

            HarvestDate = DateTime.Now.ToString("yyyy-MM-dd");
            HarvestArea = 0;
            HarvestCropName = "";
            HarvestYield = 0;
            HarvestUnits = "";

            SnapYield = 0;
            SnapUnits = "";

            // Defaults to 1, and the property itself does not limit which values can be stored.
            SnapA2809Crop1or2 = 1;
            SnapA2809Crop = "";

            SnapA2809Crops = new List<string>();
            SnapA2809Units = new List<string>();  

            // This is the only flag the constructor sets to true, so a row counts as valid until
            // something sets it false.
            validRow = true;
        }
    }



}

/*
 * Holds one row of a spreadable acres import: the field, the crop year, several acre totals, and
 * spreadable and prohibited acres, including the 25 ft and 100 ft variants and winter spreadable
 * acres. Two lists of per-cell flags record which cells are valid and which carry a warning.
 */
using System;
using System.Collections.Generic;

namespace SnapPlusV2.Dialogs
{
    public class TSpreadableAcresImport
    {
        public Guid FieldID { get; set; }
        public int CropYear { get; set; }
        public string FieldNameAlphaNumeric { get; set; }
        public string FieldName { get; set; }
        public double FieldAcres { get; set; }
        public double TotalAcres { get; set; }
        public double FSAAcres { get; set; }
        public double CroppingAcres { get; set; }

        public double SpreadableAcres { get; set; }
        public double ProhibitedAcres { get; set; }
        public double SpreadableAcres25ft { get; set; }
        public double ProhibitedAcres25ft { get; set; }
        public double SpreadableAcres100ft { get; set; }
        public double ProhibitedAcres100ft { get; set; }
        public double WinterSpreadableAcres { get; set; }
        public List<bool> validCell { get; set; }
        public List<bool> warningCell { get; set; }

        public TSpreadableAcresImport()
        {
            FieldID = Guid.Empty;    
            CropYear = DateTime.Now.Year;
            validCell = new List<bool>();
            warningCell = new List<bool>();
            // Both lists get 50 entries, all valid and none warned, so any index from 0 to 49 can
            // be read or set without adding, while a higher index throws.
            for (int iIndex = 0; iIndex < 50; iIndex++)
            {
                validCell.Add(true);
                warningCell.Add(false);
            }
        }
    }
}

using System;
using System.Collections.Generic;

namespace SnapPlusV2.Dialogs
{
    /// <summary>
    /// One soil sample row of a lab file (import) or of a soil test export, in the column order of
    /// DialogImportSoilTest.SoilSampleColumns. Text values default to empty, numbers to 0;
    /// validCell holds one flag per column, all valid.
    /// </summary>
    public class SoilSampleImport
    {
        public string LabName { get; set; }
        public string LabNum { get; set; }
        public string SampleDate { get; set; }
        public string FarmName { get; set; }
        public string FsaFarm { get; set; }
        public string FieldName { get; set; }
        public string AlphaNumericName { get; set; }
        public double SizeAcres { get; set; }
        public double PlowDepth { get; set; }
        public string SampleName { get; set; }
        public double pH { get; set; }
        public double OM { get; set; }
        public double P { get; set; }
        public double K { get; set; }
        public double BpH { get; set; }
        public double Ca { get; set; }
        public double Mg { get; set; }
        public double B { get; set; }
        public double Mn { get; set; }
        public double Zn { get; set; }
        public double S { get; set; }
        public double CEC { get; set; }
        public double Cu { get; set; }
        public double Fe { get; set; }
        /// <summary>Location of the sample (0 when the file has none or it lies outside the state).</summary>
        public double Latitude { get; set; }
        public double Longitude { get; set; }
        public List<bool> validCell { get; set; }

        public SoilSampleImport()
        {
            LabName = "";
            LabNum = "";
            SampleDate = "";
            FarmName = "";
            FsaFarm = "";
            FieldName = "";
            AlphaNumericName = "";
            SampleName = "";
            validCell = new List<bool>();
            for (int iIndex = 0; iIndex < (int)DialogImportSoilTest.SoilSampleColumns.MAX; iIndex++)
                validCell.Add(true);
        }
    }
}

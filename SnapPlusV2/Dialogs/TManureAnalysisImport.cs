/*
 * Holds one manure analysis row for import: lab and sample details, the farm and source it belongs
 * to, notes, and the measured values as doubles. With no constructor, the strings start null,
 * SourceID starts as Guid.Empty and every value starts at zero.
 */
using System;

namespace SnapPlusV2.Dialogs
{
    public class TManureAnalysisImport
    {
        public string LabName { get; set; }
        public string LabNumber { get; set; }
        public string AnalysisDate { get; set; }
        public string SampleDate { get; set; }
        public string SampleNumber { get; set; }
        public string FarmName { get; set; }
		public Guid SourceID { get; set; }
        public string SourceName { get; set; }
        public string SourceType { get; set; }
		public string Notes { get; set; }
        public double DM { get; set; }
        public double TotalN { get; set; }
        public double NH4 { get; set; }
        public double N { get; set; }
        public double NIncorp { get; set; }
        public double NInject { get; set; }
        public double P2O5 { get; set; }
        public double K2O { get; set; }
        public double S { get; set; }

	}

}

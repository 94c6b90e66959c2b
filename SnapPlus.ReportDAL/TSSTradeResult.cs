/*
 * Row of the TSS per acre report built by getTSSData. It holds field and soil identity and
 * sediment delivery for clay and silt. TSSperAcre comes from getTSStonPerAcre, and TSS is
 * TSSperAcre times Acres.
 */
using System;

namespace SnapPlus.ReportDAL
{
    public class TSSTradeResult
    {
        public string Farm { get; set; }
        public string Field { get; set; }
        public Guid FieldID { get; set; }
        public string County { get; set; }
        public string SoilSymbol { get; set; }
        public string SoilSeries { get; set; }
        public double Acres { get; set; }
        public int CropYear { get; set; }
        public double SedDeliveryClay { get; set; }
        public double SedDeliverySilt { get; set; }
        public string SlopeLengthToWater { get; set; }
        public double TSS { get; set; }
        public double TSSperAcre { get; set; }
    }
}

using SnapPlus.BasicDAL;

namespace SnapPlus.ReportDAL
{
    /// <summary>
    /// This class returns the generic cropping summary data and is used by both report 2 and 3.
    /// </summary>
    /// <remarks>
    /// 6/21/11 - Created.
    /// 8/29/11 - Renamed from farm yearly summaries.
    /// </remarks>
    public class CroppingSummary : CropYears
    {
        /// <summary>
        /// Carried per row so each field summary can be printed with or without the CAFO wording
        /// without another farm lookup.
        /// </summary>
        public bool isFarmCafo { get; set; }

        public string fieldName { get; set; }

        public string cropName { get; set; }
       
        public string concFlowNotes { get; set; }

        public string narrativeNotes { get; set; }

        public double fieldAcres { get; set; }

        public string county { get; set; }

        public string soilSeriesAg { get; set; }

        public string soilSymbolAg { get; set; }

        public string soilSeries { get; set; }

        public string soilSymbol { get; set; }

        public double slope { get; set; }

        public string contour { get; set; }

        public string filter { get; set; }

        public string reportPeriod { get; set; }

        public string soilGroup { get; set; }

        public string soilTexture { get; set; }

       
        public string fieldRes { get; set; }

        public double soilLoss { get; set; }

        // 8/30/11 - Added fields to store actual T value of field, average PI, sci, and soil test averages.
        public double fieldT { get; set; }

        public double rotAvgPI { get; set; }

        public double SCI { get; set; }

        public double avgpH { get; set; }

        public double avgOM { get; set; }

        public double avgP { get; set; }

        public double avgK { get; set; }

        // 1/31/12 - Needed for new Report 3 startYear.  These added to pass existing info to form.
        public int startYear { get; set; }

        /// <summary>
        /// Kept apart from startYear so the form receives both the field's own start year and the
        /// year the report begins.
        /// </summary>
        public int reportStartYear { get; set; }

        // 4/18/18 - Report 2 and 3
        public int rotLength { get; set; }

        //4/8/15 - Used for Report 3 to sort fields by subfarm.
        public string subfarm { get; set; }

        //4/8/15 - Used for Report 3 and is needed to print output with little to no change.
        public double dbResultsNM_TotalRec_N { get; set; }

        /// <summary>
        /// These recommended totals are passed already computed so Report 3 can print them
        /// directly.
        /// </summary>
        public double dbResultsNM_TotalRec_P2O5 { get; set; }

        public double dbResultsNM_TotalRec_K2O { get; set; }

        //Below values are needed to add pre-constructed values into the Report 3 before printing.
        //They are a part of a larger group that is not passed in, so constructed values are passed instead.
        public string labelLimeStatus { get; set; }

        public double labelPriorN { get; set; }

        public double labelPriorP2O5 { get; set; }

        public double labelPriorK2O { get; set; }

        public double labelAdjRecN { get; set; }

        public double labelAdjRecP2O5 { get; set; }

        public double labelAdjRecK2O { get; set; }

        public double labelLegumeCreditN { get; set; }

        public double labelManureCreditN { get; set; }

        public double labelManureCreditP2O5 { get; set; }

        public double labelManureCreditK2O { get; set; }

        public double labelManureN { get; set; }

        public double labelManureP2O5 { get; set; }

        public double labelManureK2O { get; set; }

        public double labelFertilizerN { get; set; }

        public double labelFertilizerP2O5 { get; set; }

        public double labelFertilizerK2O { get; set; }

        public double labelTotalN { get; set; }

        public double labelTotalP2O5 { get; set; }

        public double labelTotalK2O { get; set; }

        /// <summary>
        /// Over/under values are expected to be the totals compared against the adjusted
        /// recommendations, with sign showing excess or shortfall.
        /// </summary>
        public double labelOverUnderN { get; set; }

        public double labelOverUnderP2O5 { get; set; }

        public double labelOverUnderK2O { get; set; }

        public double labelTotalPI { get; set; }

        public double labelParticulatePI { get; set; }

        public double labelSolublePI { get; set; }

        public double labelAcuteWinterLossPI { get; set; }

        public double labelP2O5Removal { get; set; }

        public double labelP2O5Balance { get; set; }

        public double labelK2ORemoval { get; set; }

        public double labelK2OBalance { get; set; }

        //Added to keep the warning message that gets assigned to textbox.
        public string textBoxRotationMessage { get; set; }

        /// <summary>
        /// Together these carry the P balance start year and number of years chosen on the form
        /// into the report.
        /// </summary>
        public int numericUpDownPBalStart { get; set; }

        public int textBoxPBalYears { get; set; }

        /// <summary>
        /// Stored as text, so the ratio prints exactly as entered or displayed.
        /// </summary>
        public string MRTNpriceRatio { get; set; }
    }
}

using System.Windows.Forms;
using SnapPlus.Reports;



namespace SnapPlus.Reports
{
    public enum ExcelReportFormatType
    {
        Data,
        Report
    };
    /// <summary>
    /// Several names share a value: SoilTestPByFieldAcresPieChart and
    /// DrillDownSoilTestSummarySamples are both 0, and the column chart and EZSpreadingReport are
    /// both 1. As a result, casting or switching on the number cannot tell these reports apart.
    /// </summary>
    public enum ReportType
    {
        SoilTestPByFieldAcresPieChart = 0,
        SoilTestPByFieldAcresColumnChart = 1,
        DrillDownSoilTestSummarySamples = 0,
        CropCategoryFieldSummary = 2,
        EZSpreadingReport = 1
    }

    
}

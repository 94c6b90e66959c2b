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
    /// Each name has its own value, so casting or switching on the number tells these reports apart.
    /// </summary>
    public enum ReportType
    {
        SoilTestPByFieldAcresPieChart = 0,
        SoilTestPByFieldAcresColumnChart = 1,
        DrillDownSoilTestSummarySamples = 3,
        CropCategoryFieldSummary = 2,
        EZSpreadingReport = 4
    }

    
}

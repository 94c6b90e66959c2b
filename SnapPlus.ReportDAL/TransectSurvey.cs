/*
 * Row of the transect survey and daily soil result reports. getTransectSurvey fills it from stored
 * survey results, and SoilDailyResultsReportData fills it from a fresh soil model run. Name comes
 * from the inherited Fields base, and only the first method sets Subfarm.
 */
using System.Data.SqlClient;
using SnapPlus.BasicDAL;


namespace SnapPlus.ReportDAL
{
    public class TransectSurvey : SnapPlus.BasicDAL.Fields
    {
        public string Farm { get; set; }
        public string Subfarm { get; set; }
        public int CropYear { get; set; }
        public string Crop { get; set; }
        public string Tillage { get; set; }
        public double SoilLoss { get; set; }
        public double SpringSurfaceResidueCover { get; set; }
        public double FieldT { get; set; }
        public bool Irrigated { get; set; }
        public string Contour { get; set; }
        public string FilterStrip { get; set; }
        public string YearNotes { get; set; }
    }
}

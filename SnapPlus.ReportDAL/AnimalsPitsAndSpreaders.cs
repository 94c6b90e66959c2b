/*
 * Row type for the animals, pits and spreaders report. It adds annual and total tons and gallons
 * to the inherited production members.
 */
using SnapPlus;
using System.Data.SqlClient;
using SnapPlus.BasicDAL;


namespace SnapPlus.ReportDAL
{
    public class AnimalsPitsAndSpreaders : SnapPlus.BasicDAL.NutrientProduction
    {
        public double annualTons { get; set; }
        public double annualGallons { get; set; }
        public double totalTons { get; set; }
        public double totalGallons { get; set; }
    }
}

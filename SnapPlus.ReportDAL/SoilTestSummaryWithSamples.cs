using System;
using SnapPlus.BasicDAL;

namespace SnapPlus.ReportDAL
{
    /// <summary>
    /// This table has a sum of the nutrient values
    /// as well as the records associated with the soil test sampling.
    /// </summary>
    public class SoilTestSummaryWithSamples : SoilTestSamples
    {
        /// <summary>
        /// subfarm of the field
        /// </summary>
        public string subfarm { get; set; }
        /// <summary>
        /// Name of the farm
        /// </summary>
        public String fName { get; set; }
        /// <summary>
        /// Field Guid
        /// </summary>
        public Guid fldID { get; set; }
        /// <summary>
        /// Acres of the current field.
        /// </summary>
        public Double fieldAcres { get; set; }
        /// <summary>
        /// Symbol of the soil series
        /// </summary>
        public String soilMapSymbol { get; set; }
        /// <summary>
        /// Name of the soil series
        /// </summary>
        public String soilName { get; set; }

        /// <summary>
        /// Date of the soil sample
        /// </summary>
        public String soilTstDate { get; set; }
        /// <summary>
        /// Id of the soil test
        /// </summary>
        public Guid soilTstID { get; set; }
        /// <summary>
        /// Name of the soil sample lab
        /// </summary>
        public String soilTstLab { get; set; }
        /// <summary>
        /// Number of the lab sample
        /// </summary>
        public String labNumber { get; set; }
        /// <summary>
        /// Sum of the pH
        /// </summary>
        public Double sumpH { get; set; }
        /// <summary>
        /// sum of the OM values
        /// </summary>
        public Double sumOM { get; set; }

        /// <summary>
        /// sum of the P values
        /// </summary>
        public Double sumP { get; set; }
        /// <summary>
        /// sum of the K values
        /// </summary>
        public Double sumK { get; set; }
        /// <summary>
        /// sum of the Ca values
        /// </summary>
        public Double sumCa { get; set; }
        /// <summary>
        /// sum of the Mg values
        /// </summary>
        public Double sumMg { get; set; }
        /// <summary>
        /// sum of the B values
        /// </summary>
        public Double sumB { get; set; }
        /// <summary>
        /// sum of the Mn values
        /// </summary>
        public Double sumMn { get; set; }
        /// <summary>
        /// sum of the Zn values
        /// </summary>
        public Double sumZn { get; set; }
        /// <summary>
        /// sum of the S values
        /// </summary>
        public Double sumS { get; set; }
        /// <summary>
        /// sum of the CEC values
        /// </summary>
        public Double sumCEC { get; set; }
        /// <summary>
        /// Actual number of soil samples taken
        /// </summary>
        public int actualSamples { get; set; }
        /// <summary>
        /// Getting techincal on this... This is the recomendedSamples
        /// </summary>
        public int recSamples { get; set; }


        /// <summary>
        /// pH of the current sample
        /// </summary>
        public double ph { get; set; }
        /// <summary>
        /// Buffer pH of the current sample
        /// </summary>
        public double Bph { get; set; }

        /// <summary>
        /// Phosphorus of the current sample
        /// </summary>
        public double sTstp { get; set; }
        /// <summary>
        /// Potassium of the current sample
        /// </summary>
        public double sTstk { get; set; }
        /// <summary>
        /// Sulfur of the current sample
        /// </summary>
        public double sTsts { get; set; }
        /// <summary>
        /// CEC of the current sample
        /// </summary>
        public double sTstCEC { get; set; }
        /// <summary>
        /// OM of the current sample
        /// </summary>
        public double sTstOM { get; set; }
        /// <summary>
        /// Calcium of the current sample
        /// </summary>
        public double sTstCa { get; set; }
        /// <summary>
        /// Magnesium of the current sample
        /// </summary>
        public double sTstMg { get; set; }
        /// <summary>
        /// Boron of the current sample
        /// </summary>
        public double sTstB { get; set; }
        /// <summary>
        /// Manganese of the current sample
        /// </summary>
        public double sTstMn { get; set; }
        /// <summary>
        /// Zinc of the current sample
        /// </summary>
        public double sTstZn { get; set; }
        /// <summary>
        /// ID for the row in the table
        /// </summary>
        public String sampleID { get; set; }
    }
}

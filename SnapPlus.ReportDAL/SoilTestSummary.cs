using System;
using SnapPlus.DejaDAL;

namespace SnapPlus.ReportDAL
{
    /// <summary>
    /// Stores the summary of soil tests (combines all values for the dates in the soil tests)
    /// </summary>
    public class SoilTestSummary : Fields
    {
        /// <summary>
        /// The field name
        /// </summary>
        public string subfarm { get; set; }

        /// <summary>
        /// cropyear 
        /// </summary>
        public int cropYear { get; set; }


        /// <summary>
        /// Needs a new soil test
        /// </summary>
        public string needsNewSoilTest { get; set; }

        /// <summary>
        /// Soil Test Date
        /// </summary>
        public string soilTstDate { get; set; }
        /// <summary>
        /// Soil Test Lab
        /// </summary>
        public string soilTstLab { get; set; }
        /// <summary>
        /// soil test lab number
        /// </summary>
        public string labNumber { get; set; }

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
        /// Y or N, field name is sample density
        /// </summary>
        public string sampleDensity { get; set; }
        /// <summary>
        /// Alphanumeric name of the field
        /// </summary>
        public string fieldAlphaNumericName { get; set; }
    }
}

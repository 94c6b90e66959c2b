/*
 * Builds one crop definition from a batch input DataRow by reading columns by position, in the
 * order CropSystem, CropName, Tillage, YieldGoal, LegumeCredit, Nneeds, Pneeds, GrazingDays,
 * P2O5Fert. It also turns the yield range text into a numeric midpoint. Numeric columns go through
 * TryParse, so unparseable text leaves the property at zero. An exception while reading is logged
 * and stops further reading, but values assigned before it are kept.
 */
using System;
using System.Collections.Generic;
using System.Data;
using static SnapPlus.Logging.Syslog;

namespace SnapPlus.Models.Exerciser.BatchProcesssing
{
    //-------------------
    public class CropDefinition
    {
        public int ID { get; set; }
        public string CropSystem { get; set; }
        public string CropName { get; set; }
        public string Tillage { get; set; }
        public string Yield
        {
            get { return yieldgoal; }
            set { yieldgoal = value; setYieldMidRange(yieldgoal); }
        }
        public int LegumeCredit { get; set; }
        public double Nneeds { get; set; }
        public double Pneeds { get; set; }
        public double GrazingDays { get; set; }
        public double P2O5Fert { get; set; }
        public double yieldMidRange { get; set; }

        private string yieldgoal = "";
        private List<string> columnNames = new List<string>() { "CropSystem", "CropName", "Tillage", "YieldGoal", "LegumeCredit", "Nneeds", "Pneeds", "GrazingDays", "P2O5Fert" };


        public CropDefinition(int id, DataRow dr)
        {
            ID = id;
            int val;
            double val2;
            // Starts at -1 because each read pre-increments it, so the first column read is index
            // 0.
            int colIndex = -1;

            try
            {
                if (dr[++colIndex] != null) CropSystem = dr[colIndex].ToString();
                if (dr[++colIndex] != null) CropName = dr[colIndex].ToString();
                if (dr[++colIndex] != null) Tillage = dr[colIndex].ToString();
                // Assigning through the Yield setter also fills yieldMidRange.
                if (dr[++colIndex] != null) Yield = dr[colIndex].ToString();
                if (dr[++colIndex] != null) if (Int32.TryParse(dr[colIndex].ToString(), out val)) LegumeCredit = val;
                if (dr[++colIndex] != null) if (Double.TryParse(dr[colIndex].ToString(), out val2)) Nneeds = val2;
                if (dr[++colIndex] != null) if (Double.TryParse(dr[colIndex].ToString(), out val2)) Pneeds = val2;
                // Parsed as an integer, so text such as "2.5" fails and GrazingDays stays 0.
                if (dr[++colIndex] != null) if (Int32.TryParse(dr[colIndex].ToString(), out val)) GrazingDays = val;
                if (dr[++colIndex] != null) if (Double.TryParse(dr[colIndex].ToString(), out val2)) P2O5Fert = val2;
          
            }
            catch (Exception ex)
            {
                // A row with fewer than nine columns lands here when the indexer throws, and the
                // properties after that column keep their defaults.
                Log.WriteEntry("BatchInputFiles::CropDefinition()", ex.Message, Log.Error);
            }
        }


        /// <summary>
        /// Uses the same rule as BatchCrop. "20-30" gives 25, a single number is used as is, and a
        /// blank or unparseable first part gives 0.
        /// </summary>
        private void setYieldMidRange(string yield)
        {
            yieldMidRange = 0.0;
            if (string.IsNullOrWhiteSpace(yield))
                return;
            String[] s = yield.Split('-');
            if (s.Length == 0) return;
            double v;
            if (!double.TryParse(s[0], out v)) return;
            yieldMidRange = v;
            if (s.Length > 1)
            {
                double v2;
                if (!double.TryParse(s[1], out v2)) return;
                yieldMidRange = Math.Round((v + v2) / 2, 1);
            }
        }
    }

    //--------------------------------------
}

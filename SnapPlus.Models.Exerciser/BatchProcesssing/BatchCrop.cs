/*
 * Holds one crop of a batch rotation: its year, name, abbreviation and tillage, a list of manure
 * applications, and a yield range text from which a numeric midpoint is derived. Setting Yield,
 * including in the constructor, reparses the text, so yieldMidRange follows each new Yield value.
 */
using System;
using System.Collections.Generic;

namespace SnapPlus.Models.Exerciser.BatchProcesssing
{
    //-------------------
    public class BatchCrop
    {
        public int ID { get; set; }
        public int CropYear { get; set; }
        public string CropName { get; set; }
        public string CropAbbr { get; set; }
        public string Yield
        {
            get { return yieldgoal; }
            set { yieldgoal = value; setYieldMidRange(yieldgoal); }
        }
        public double yieldMidRange { get; set; }
        public string Tillage { get; set; }
        public List<BatchManureApplication> ManureApplications { get; set; }

         private string yieldgoal = "";

        public BatchCrop(int cropyear, string cropname, string cropabbr, string yieldrange, string tillage)
        {
            // Created first, so the list starts empty rather than null.
            ManureApplications = new List<BatchManureApplication>();
            CropYear = cropyear;
            CropName = cropname;
            CropAbbr = cropabbr;
            Yield = yieldrange;
            Tillage = tillage;
 
        }


        /// <summary>
        /// Splits on '-' and averages the first two numbers, rounded to one decimal. "40-55" gives
        /// 47.5 and "150" gives 150. "40-x" keeps 40, and a blank or unparseable first part gives
        /// 0. Parts after the second are ignored.
        /// </summary>
        private void setYieldMidRange(string yield)
        {
            yieldMidRange = 0.0;
            if (string.IsNullOrWhiteSpace(yield))
                return;
            String[] s = yield.Split('-');
            if (s.Length == 0) return;
            double v;
            if (!double.TryParse (s[0], out v)) return;
            yieldMidRange = v;
            if (s.Length > 1)
            {
                double v2;
                if (!double.TryParse(s[1], out v2)) return;
                yieldMidRange = Math.Round((v + v2) / 2, 1);
            }
        }

    }
    //----------------
}

/*
 * Holds the inputs for one field's erosion model run: location, soil, slope segments, contour and
 * filter strip settings, rotation years, and R2 operation, management and attribute text.
 * hasMissingData checks the required text values before a run. DumpToText renders everything as a
 * plain-text report. getR2Slopes converts slope records into R2SlopeParams, and Clone gives a copy
 * whose attribute map and main lists can be changed without touching the original.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using SnapPlus;
using SnapPlus.Abstract;

namespace SnapPlus.Models
{
    [Serializable]
    public class R2InputParams : AbstractSnapPlusModel, ICloneable
    {
        public Guid FarmID;
        public string FarmName;
        public Guid FieldID;
        public string FieldName;
        public string State;
        public string County;
        
        public string Zone;
        public string SoilSymbol;
        public string SoilName;
        public int Contour;
        public int FilterStrip;
        public int SegmentCount;
        public int SequenceLength;
        
        public SnapPlus.ErosionModelRunType ModelRunType;
        /// <summary>
        /// Slope segments in order; DumpToText reads the first entry unconditionally and reads a
        /// second one only when it is present.
        /// </summary>
        public List<R2SlopeParams> Slopes = new List<R2SlopeParams>();
        public List<R2AnnualInputParams> AnnualInputs = new List<R2AnnualInputParams>();

        /// <summary>
        /// Defaults to the erosion model type, so a new instance is already marked as an erosion
        /// input.
        /// </summary>
        public Models.SnapPlusModelType ModelType = Models.SnapPlusModelType.Erosion;
        /// <summary>
        /// Attribute name/value pairs kept in sorted key order, which is the order DumpToText
        /// prints them in.
        /// </summary>
        public SortedDictionary<string, string> R2Attrs = new SortedDictionary<string, string>();
        public string RotStartDate = "";
        public List<string> R2Operations = new List<string>();
        public List<string> R2Managements = new List<string>();

        public R2InputParams()
        {
        }

        /// <summary>
        /// Returns a message naming the first required value that is blank or reads "missing" in
        /// any letter case, or an empty string when all are present. The checks run in a fixed
        /// order: state, county, soil symbol, soil name, then crop and tillage for each rotation
        /// year. Only the first problem is reported, so State = "MISSING" returns "Missing state"
        /// even if the county is also blank.
        /// </summary>
        public string hasMissingData()
        {
            if ((string.IsNullOrWhiteSpace(State)) || (State.ToLower() == "missing")) { return "Missing state"; }
            if ((string.IsNullOrWhiteSpace(County)) || (County.ToLower() == "missing")) { return "Missing county"; }
            if ((string.IsNullOrWhiteSpace(SoilSymbol)) || (SoilSymbol.ToLower() == "missing")) { return "Missing soil symbol"; }
            if ((string.IsNullOrWhiteSpace(SoilName)) || (SoilName.ToLower() == "missing")) { return "Missing soil name"; }

            // Rotation years are checked in list order, and the message identifies the year
            // through its CropYear value.
            foreach (R2AnnualInputParams rip in AnnualInputs)
            {
                if ((string.IsNullOrWhiteSpace(rip.Crop)) || (rip.Crop.ToLower() == "missing")) { return "Missing crop needed from " + rip.CropYear.ToString(); }
                if ((string.IsNullOrWhiteSpace(rip.Tillage)) || (rip.Tillage.ToLower() == "missing")) { return "Missing tillage needed from " + rip.CropYear.ToString(); }
            }

            return "";  // all data present
        }

        /// <summary>
        /// Builds a CRLF-separated text report: a title from the farm and field names, the site and
        /// soil settings, and the R2 operation, management and attribute lines. It then writes one
        /// block per rotation year, with that year's manure applications. Slopes must hold at least
        /// one entry.
        /// </summary>
        public string DumpToText()
        {
            R2InputParams rip = this;
            string strRes = "";
            const string CRLF = "\r\n";
            string strTitle = "";
            int i = 0;

            if (rip != null)
            {
                strTitle = rip.FarmName + "." + rip.FieldName;
                string strTemp = "";

                // Header:
                for (int ct = 0; ct < strTitle.Length; ct++)
                {
                    // Adds one "=" per title character, so "Farm.North" (10 characters) gets an
                    // underline of ten "=" signs.
                    strTemp += "=";
                }

                strRes += "*** " + strTitle + " ***" + CRLF;
                strRes += "    " + strTemp + "    " + CRLF;
                strRes += "County: " + rip.County + CRLF;
                strRes += "Soil: " + rip.SoilSymbol + CRLF;
                // The first segment is printed as slope:length.
                strRes += "Slope: " + rip.Slopes[0].SegmentSlope.ToString() + ":" + rip.Slopes[0].SegmentLength.ToString() + CRLF;
                if (rip.Slopes.Count > 1)
                {
                    strRes += "Slope2: " + rip.Slopes[1].SegmentSlope.ToString() + ":" + rip.Slopes[1].SegmentLength.ToString() + CRLF;
                }
                strRes += "Contour: " + rip.Contour.ToString() + CRLF;
                strRes += "FilterStrip: " + rip.FilterStrip.ToString() + CRLF;
                strRes += "SequenceLength: " + rip.SequenceLength.ToString() + CRLF;
                strRes += "Zone: " + rip.Zone + CRLF;
                strRes += "RotStartDate: " + rip.RotStartDate + CRLF;

                strRes += "R2 OPERATIONS:" + CRLF;
                // A null list is skipped, leaving just the section heading in the report.
                if (rip.R2Operations != null)
                {
                    foreach (string strR2op in rip.R2Operations)
                    {
                        strRes += strR2op + CRLF;
                    }
                }

                strRes += "R2 MANAGEMENTS:" + CRLF;
                if (rip.R2Managements != null)
                {
                    foreach (string strR2mg in rip.R2Managements)
                    {
                        strRes += strR2mg + CRLF;
                    }
                }

                strRes += CRLF;
                strRes += "R2 ATTRIBUTES:" + CRLF;
                foreach (string attrName in rip.R2Attrs.Keys)
                {
                    strRes += attrName + " = " + rip.R2Attrs[attrName] + CRLF;
                }

                strRes += CRLF;
                strRes += "ROTATIONS[" + rip.AnnualInputs.Count + "]:" + CRLF;

                i = 1;

                // First pass: finds the longest public field name across all manure application
                // records, so every label in the second pass can be padded to the same width.
                int fieldNameLength = 0;
                foreach (R2AnnualInputParams annualInput in rip.AnnualInputs)
                {
                    foreach (ManureAppParamsRec app in annualInput.ManureApps)
                    {
                        foreach (System.Reflection.FieldInfo fi in app.GetType().GetFields())
                        {
                            fieldNameLength = Math.Max(fieldNameLength, fi.Name.Length);
                        }
                    }
                }

                // i numbers the rotation years from 1 for the Year[n] label, while CropYear shows
                // the stored year value.
                foreach (R2AnnualInputParams ai in rip.AnnualInputs)
                {
                    strRes += "Year[" + i.ToString() + "]: " + ai.CropYear.ToString() + CRLF;
                    strRes += "Crop: " + ai.Crop + CRLF;
                    strRes += "Tillage: " + ai.Tillage + CRLF;
                    strRes += "Yield: " + ai.YieldGoal.Crop1.Minimum.ToString() + "/" + ai.YieldGoal.Crop1.Maximum.ToString() + CRLF;
                    strRes += "Yield2: " + ai.YieldGoal.Crop2.Minimum.ToString() + "/" + ai.YieldGoal.Crop2.Maximum.ToString() + CRLF;
                    // The null-conditional call adds nothing after the label when CoverDate is
                    // null.
                    strRes += "CoverDate: " + ai.CoverDate?.ToString() + CRLF;

                    foreach (AbstractSnapPlusModel.ManureAppParamsRec apr in ai.ManureApps)
                    {
                        strRes += "Manure App: " + CRLF;

                        foreach (FieldInfo fieldInfo in apr.GetType().GetFields())
                        {
                            // Right-aligns the field name in a column fieldNameLength wide,
                            // followed by a space. With width 10, "Rate" becomes six spaces,
                            // "Rate" and a space, then the value.
                            strTitle = String.Format("{0," + fieldNameLength.ToString() + "} ", fieldInfo.Name);
                            strRes += strTitle + fieldInfo.GetValue(apr) + CRLF;
                        }
                    }

                    strRes += CRLF;
                    i++;
                }
            }

            return (strRes);
        }

        /// <summary>
        /// Converts each slope record into a new R2SlopeParams through ImportSlopeRec, keeping the
        /// input order. The list is returned, and Slopes on this object is left unchanged.
        /// </summary>
        public List<R2SlopeParams> getR2Slopes(List<SnapPlus.Abstract.AbstractSnapPlus.SlopeRec> slopes)
        {
            List<R2SlopeParams> r2slopes = new List<R2SlopeParams>();

            foreach (SnapPlus.Abstract.AbstractSnapPlus.SlopeRec slopeRec in slopes)
            {
                R2SlopeParams r2slope = new R2SlopeParams();

                r2slope.ImportSlopeRec(slopeRec);

                r2slopes.Add(r2slope);
            }

            return (r2slopes);
        }

        #region ICloneable Members

        /// <summary>
        /// Shallow-copies every field, then replaces the attribute map and the operations, rotation
        /// and slope lists with new collections holding the same items. Adding or removing entries
        /// in those collections on the copy leaves this object's collections as they were.
        /// </summary>
        public object Clone()
        {
            R2InputParams ret = (R2InputParams)base.MemberwiseClone();

            ret.R2Attrs = new SortedDictionary<string, string>(this.R2Attrs);
            ret.R2Operations = new List<string>(this.R2Operations);
            ret.AnnualInputs = new List<R2AnnualInputParams>(this.AnnualInputs);
            ret.Slopes = new List<R2SlopeParams>(this.Slopes);

            return (ret);
        }

        #endregion
    }
}

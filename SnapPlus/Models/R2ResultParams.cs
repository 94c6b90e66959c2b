/*
 * Holds the outcome of one erosion model run: soil loss, conditioning and tillage indices,
 * sediment delivery by particle class, soil factors, run timing and status, the per-year results,
 * and the R2InputParams that produced them. DumpToText turns all of it into one plain-text report
 * in three parts: an input header, the result fields listed by reflection, and the full input
 * detail. Each part sits in try blocks, so a failure in one part does not stop the rest. Clone
 * copies the input through its own Clone and gives the annual result list a new collection.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using SnapPlus.Abstract;

namespace SnapPlus.Models
{
    [Serializable]
    public class R2ResultParams : AbstractSnapPlusModel, ICloneable
    {
        // This is the annual result record
        public List<R2AnnualResultParams> AnnualResults = new List<R2AnnualResultParams>();
        public string SoilSymbol;

        public double ManagementDuration;

        public double MAN_PIECE_SED_DELIVERY;
        public double SLOPE_DEGRAD;

        public double AveSoilLoss;
        public double SoilConditioningIndex;
        public double SoilTillageIntensityRating;

        public double SedimentDeliveryTotal;
        public double SedimentDeliveryClay;
        public double SedimentDeliverySilt;
        public double SedimentDeliverySand;
        public double SedimentDeliverySmallAgg;
        public double SedimentDeliveryLargeAgg;
        public double SmallSedimentFraction;

        public double WISnapFrostFreeCN;
        public double NetCFactor;
        public double SoilT;
        public double SoilK;
        public string SoilTexture;
        public double RunTime;
        public double ProcessorTime;
        public long PeakMemory;
        public string CoreName;
        public int RunStatus;
        public string RunLog;
        public RunLogEntry LogEntry;
        /// <summary>
        /// The inputs for this run; DumpToText prints its input sections only when this is set, and
        /// Clone requires it to be non-null.
        /// </summary>
        public R2InputParams Input;

        public SnapPlus.ErosionModelRunType ModelRunType;

        /// <summary>
        /// Builds a CRLF-separated report. Each field value is printed with a format chosen by its
        /// declared type. All labels share one column width, taken from the longest public field
        /// name on this class and on the annual result records.
        /// </summary>
        public string DumpToText()
        {
            string strRes = "";
            const string CRLF = "\r\n";
            string strTitle = "";
            int i = 0;
            double dblV;

            if (this.Input != null)
            {
                // An exception anywhere in this header, such as an empty Slopes list, is written
                // to the system log as an error. The report then continues with the results
                // section, keeping the header lines already added.
                try
                {
                    strTitle = this.Input.FarmName + "." + this.Input.FieldName;
                    string strTemp = "";

                    // Header:
                    for (int ct = 0; ct < strTitle.Length; ct++)
                    {
                        strTemp += "=";
                    }

                    strRes += "*** " + strTitle + " ***" + CRLF;
                    strRes += "    " + strTemp + "    " + CRLF;
                    strRes += "County: " + this.Input.County + CRLF;
                    strRes += "Zone: " + this.Input.Zone + CRLF;
                    strRes += "RotStartDate: " + this.Input.RotStartDate + CRLF;
                    strRes += "Soil: " + this.Input.SoilSymbol + CRLF;
                    strRes += "Slope: " + Input.Slopes[0].SegmentSlope.ToString() + CRLF;
                    if (this.Input.Slopes.Count > 1)
                    {
                        strRes += "Slope2: " + this.Input.Slopes[1].SegmentSlope.ToString() + CRLF;
                    }
                    strRes += "Contour: " + this.Input.Contour.ToString() + CRLF;
                    strRes += "FilterStrip: " + this.Input.FilterStrip.ToString() + CRLF;
                    strRes += "SegmentCount: " + this.Input.SegmentCount.ToString() + CRLF;
                    strRes += "SequenceLength: " + this.Input.SequenceLength.ToString() + CRLF;
                }
                catch (Exception ex)
                {
                    SnapPlus.Logging.Syslog.Log.WriteEntry("Problem in Input: " + ex.Message, SnapPlus.Logging.Syslog.Log.Error);
                }
            }

            strRes += CRLF;

            strRes += "    R E S U L T S" + CRLF;
            strRes += "    =============" + CRLF;

            // GetFields with no arguments returns the public fields, which supply the values
            // listed in the RESULTS section.
            FieldInfo[] rFields = this.GetType().GetFields();

            // The width starts at zero and grows to the longest name among this class's fields and
            // every annual result's fields, so results and per-year values line up in one column.
            int fieldNameLength = 0;
            foreach (FieldInfo fi in rFields)
            {
                fieldNameLength = Math.Max(fieldNameLength, fi.Name.Length);
            }

            foreach (R2AnnualResultParams ayrp in this.AnnualResults)
            {
                foreach (System.Reflection.FieldInfo fi in ayrp.GetType().GetFields())
                {
                    fieldNameLength = Math.Max(fieldNameLength, fi.Name.Length);
                }
            }

            foreach (FieldInfo fieldInfo in rFields)
            {
                // AnnualResults and Input are printed in their own sections below, so they are
                // left out here.
                if ((fieldInfo.Name != "AnnualResults") && (fieldInfo.Name != "Input"))
                {
                    try
                    {
                        string val;
                        // Values are formatted by field type. Doubles use "n15", with group
                        // separators and 15 decimals (in an en-US culture 1234.5 prints as
                        // 1,234.500000000000000). Int32 uses "n0" (12345 prints as 12,345). Long
                        // is printed as is, and the two enum types print as their numeric value.
                        if (fieldInfo.FieldType == typeof(double))
                        {
                            dblV = (double)fieldInfo.GetValue(this);
                            val = dblV.ToString("n15");
                        }
                        else if (fieldInfo.FieldType == typeof(Int32))
                        {
                            val = ((Int32)fieldInfo.GetValue(this)).ToString("n0");
                        }
                        else if (fieldInfo.FieldType == typeof(long))
                        {
                            val = ((long)fieldInfo.GetValue(this)).ToString();
                        }
                        else if (fieldInfo.FieldType == typeof(SnapPlus.ErosionModelRunType))
                        {
                            val = ((Int32)fieldInfo.GetValue(this)).ToString();
                        }
                        else if (fieldInfo.FieldType == typeof(SnapPlus.Abstract.AbstractSnapPlus.SoilTestInterpretation))
                        {
                            val = ((Int32)fieldInfo.GetValue(this)).ToString();
                        }
                        else
                        {
                            // Any other field is cast to string; a non-null value of another type
                            // makes the cast throw, and the catch below drops that field's line
                            // without logging.
                            val = (string)fieldInfo.GetValue(this);
                        }

                        strTitle = String.Format("{0," + fieldNameLength.ToString() + "} ", fieldInfo.Name);
                        strRes += strTitle + val + CRLF;
                    }
                    catch
                    {
                        // ignore
                    }
                }
            }

            // j numbers the years from 1 and advances only after all of a year's fields have been
            // written.
            int j = 1;
            foreach (R2AnnualResultParams ayrp in this.AnnualResults)
            {
                // An exception abandons the rest of that year without logging, but the lines
                // already added for it stay in the report.
                try
                {
                    strRes += CRLF;
                    strRes += "Year[" + j.ToString() + "]:" + CRLF;

                    foreach (FieldInfo fieldInfo in ayrp.GetType().GetFields())
                    {
                        string val;

                        // Same type-based formatting as the result fields above, extended to
                        // UInt16 and Guid.
                        if (fieldInfo.FieldType == typeof(double))
                        {
                            dblV = (double)fieldInfo.GetValue(ayrp);
                            val = dblV.ToString("n15");
                        }
                        else if (fieldInfo.FieldType == typeof(Int32))
                        {
                            val = ((Int32)fieldInfo.GetValue(ayrp)).ToString("n0");
                        }
                        else if (fieldInfo.FieldType == typeof(UInt16))
                        {
                            val = ((ushort)fieldInfo.GetValue(ayrp)).ToString();
                        }
                        else if (fieldInfo.FieldType == typeof(long))
                        {
                            val = ((long)fieldInfo.GetValue(ayrp)).ToString();
                        }
                        else if (fieldInfo.FieldType == typeof(Guid))
                        {
                            val = ((Guid)fieldInfo.GetValue(ayrp)).ToString();
                        }
                        else
                        {
                            val = (string)fieldInfo.GetValue(ayrp);
                        }

                        strTitle = String.Format("{0," + fieldNameLength.ToString() + "} ", fieldInfo.Name);
                        strRes += strTitle + val + CRLF;
                    }

                    j++;
                }
                catch
                {
                    // ignore
                }
            }

            // The input detail lists operations, managements, attributes and rotation years. Each
            // of the first three sections has its own try block, so a failure in one does not
            // suppress the others.
            if (this.Input != null)
            {
                strRes += CRLF;
                strRes += "    I N P U T S" + CRLF;
                strRes += "    ===========" + CRLF;
                strRes += CRLF;

                try
                {
                    strRes += "R2 OPERATIONS:" + CRLF;
                    if (this.Input.R2Operations != null)
                    {
                        foreach (string strR2op in this.Input.R2Operations)
                        {
                            strRes += strR2op + CRLF;
                        }
                    }
                }
                catch
                {
                    // ignore
                }

                try
                {
                    strRes += CRLF;
                    strRes += "R2 MANAGEMENTS:" + CRLF;
                    if (this.Input.R2Managements != null)
                    {
                        foreach (string strR2mg in this.Input.R2Managements)
                        {
                            strRes += strR2mg + CRLF;
                        }
                    }
                }
                catch
                {
                    // ignore
                }

                try
                {
                    strRes += CRLF;
                    strRes += "R2 ATTRIBUTES:" + CRLF;
                    // Keys come out in sorted order because R2Attrs is a SortedDictionary.
                    foreach (string attrName in this.Input.R2Attrs.Keys)
                    {
                        strRes += attrName + " = " + this.Input.R2Attrs[attrName] + CRLF;
                    }
                }
                catch
                {
                    // ignore
                }

                strRes += CRLF;
                strRes += "ROTATIONS[" + this.Input.AnnualInputs.Count + "]:" + CRLF;

                i = 1;
                foreach (R2AnnualInputParams ai in this.Input.AnnualInputs)
                {
                    // A failing rotation year is logged with the exception message and its
                    // remaining lines are skipped. i is not advanced, so the next year gets the
                    // same Year[n] label.
                    try
                    {
                        strRes += "Year[" + i.ToString() + "]: " + ai.CropYear.ToString() + CRLF;
                        strRes += "Crop: " + ai.Crop + CRLF;
                        strRes += "Tillage: " + ai.Tillage + CRLF;
                        strRes += "Yield: " + ai.YieldGoal.Crop1.Minimum.ToString() + "/" + ai.YieldGoal.Crop1.Maximum.ToString() + CRLF;
                        strRes += "Yield2: " + ai.YieldGoal.Crop2.Minimum.ToString() + "/" + ai.YieldGoal.Crop2.Maximum.ToString() + CRLF;
                        // CoverDate is read as four indexed entries. With fewer than four, the
                        // indexer throws, and the catch after this block logs it.
                        strRes += "CoverDate[0]: " + ai.CoverDate[0] + CRLF;
                        strRes += "CoverDate[1]: " + ai.CoverDate[1] + CRLF;
                        strRes += "CoverDate[2]: " + ai.CoverDate[2] + CRLF;
                        strRes += "CoverDate[3]: " + ai.CoverDate[3] + CRLF;

                        foreach (AbstractSnapPlusModel.ManureAppParamsRec apr in ai.ManureApps)
                        {
                            strRes += "Manure App: " + CRLF;

                            foreach (FieldInfo fieldInfo in apr.GetType().GetFields())
                            {
                                // Manure labels use the width computed from the result fields, not
                                // from the manure record fields.
                                strTitle = String.Format("{0," + fieldNameLength.ToString() + "} ", fieldInfo.Name);
                                strRes += strTitle + fieldInfo.GetValue(apr) + CRLF;
                            }
                        }

                        strRes += CRLF;

                        i++;
                    }
                    catch (Exception ex)
                    {
                        SnapPlus.Logging.Syslog.Log.WriteEntry("Problem in Input.AnnualInputs:" + ex.Message, SnapPlus.Logging.Syslog.Log.Error);
                    }
                }
            }

            strRes += "   End " + strTitle + " Results" + CRLF;
            strRes += CRLF;

            return (strRes);
        }

        #region ICloneable Members

        /// <summary>
        /// MemberwiseClone shares every reference field, so Input is cloned through
        /// R2InputParams.Clone and AnnualResults gets a new list holding the same items. Input must
        /// be set, or the Clone call on it throws.
        /// </summary>
        public object Clone()
        {
            R2ResultParams ret = (R2ResultParams)base.MemberwiseClone();

            ret.Input = (R2InputParams)this.Input.Clone();
            ret.AnnualResults = new List<R2AnnualResultParams>(this.AnnualResults);

            return (ret);
        }

        #endregion
    }
}

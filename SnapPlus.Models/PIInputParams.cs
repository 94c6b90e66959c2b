using System;
using System.Collections.Generic;
using System.Reflection;
using SnapPlus.Utility;

namespace SnapPlus.Models
{
    /// <summary>
    /// Input parameters for the PI model
    /// </summary>
    public class PIInputParams : AbstractSnapPlusModel, ICloneable
    {
        /// <summary>
        /// Bray P1 of the surface layer before any materials are applied
        /// </summary>
        public double InitialPlowLayerBrayP;
        /// <summary>
        /// Total P from fertilizer and manure added to the surface
        /// </summary>
        public double TotalAddedSurfaceP;
        /// <summary>
        /// The Stage I and II fall applications
        /// </summary>
        public double FallTotalAddedSurfaceP;
        /// <summary>
        /// Total P from fertilizer and manure incorporated into the bulk soil
        /// </summary>
        public double BulkSoilTotalP;
        /// <summary>
        /// Surface Bray P1 after application.
        /// </summary>
        public double AdjSurfaceBrayP1;
        /// <summary>
        /// Surface Bray after Stage I and II application in fall.
        /// </summary>
        public double AdjFallSurfaceBrayP1;
        /// <summary>
        /// Plow layer Bray after application.
        /// </summary>
        public double AdjPlowBrayP1 = -9999;
        public List<FertAppParamsRec> FertilizerList; // List of fertilizer applications.
        public List<ManureAppParamsRec> ManureList; // List of manure applications.
        public List<SlopeRec> SlopeList; // List of field slope segments

        // Field info
        public string FarmName; // Name of the farm planning is done for
        public Guid FarmID; // ID of the farm
        public string FieldName; // Name of field 
        public Guid FieldID; // ID of field

        public int PlanYear; // The year of the model run
        public bool InRotation; // Whether or not the field has been accepted into the crop rotation
        public Guid CropYearID;
        public string State; // Field state
        public string BelowFieldSlope; // Slope of the field below the planned field      
        public string BelowFieldSlopeLength; // Length of the field below the planned field

        // Hydrology & Erosion
        public double CN; // Curve number
        public double CNFall; // Curve number for Fall
        public double CNSpring; // Curve number for Spring
        public double CNSummer; // Curve number for Summer
        public double SedimentDeliveryClay; // Sediment delivery for clay particles
        public double SedimentDeliverySilt; // Sediment delivery for silt particles
        public double SedimentDeliverySand; // Sediment delivery for sand particles
        public double SedimentDeliverySmallAgg; // Sediment delivery for small aggregate particles
        public double SedimentDeliveryLargeAgg; // Sediment delivery for large aggregate particles
        public double SedimentDeliveryTotal; // Sediment delivery for all particles
        public double SoilLoss; // Soil loss
        // Soils
        public string County; // Field county (soil-related)
        public string SoilSymbol; // Soil symbol (soil-related)
        public string SoilSeries; // Soil series (soil-related)
        public string SoilFertilityGroup; // Soil fertility group (soil-related)
        public string SoilGroup; // Soil group (soil-related)
        // Slope, Tillage, and Erosion Reduction
        public double Slope; // Field slope (could consist of more than one segment; if more than one segment, the slope is averaged)
        public double SlopeLength; // Length of the field (could consist of more than one segment; if more than one segment, the length is averaged)
        public int Contour; // Specifies if the field is plowed contour
        public int FilterStrip; // Whether or not there is filter strip at the bottom of the field
        public string CurrentTillage; // Tillage rotation (or lack of) field is given
        public string PreviousYearTillage; // Tillage previous year was done
        public int TillageThisYear; // Tillage this year
        public int TillageNextYear; // Tillage next year

        public string Season; // Fall, spring, etc...

        // Runoff Ratios. These need to be set to some small value for the ratios of runoff to rainfall 
        // for manure and fertilizer so that they have no effect on transport, but still have some
        // minimal effect on pollutant accumulation/release in the soils
        public double RunoffToRainfallRatioFall;
        public double RunoffToRainfallRatioWinter;
        public double RunoffToRainfallRatioSpring;
        public double RunoffToRainfallRatioSummer;

        // Soluble P's
        public double SolublePManureFall;
        public double SolublePManureWinter;
        public double SolublePManureSpring;
        public double SolublePManureSummer;
        public double SolublePFertFall;
        public double SolublePFertWinter;
        public double SolublePFertSpring;
        public double SolublePFertSummer;
        public double SolublePFrozenManureFall;
        public double SolublePFrozenManureWinter;
        public double SolublePFrozenManureSpring;
        public double SolublePFrozenManureSummer;

        public double SolubleCarryoverPFall;
        public double SolubleCarryoverPWinter;

        public double PrevInitialBrayP;
        public PIBrayResultParams ResultsBrayP1;

        public double TPDF;

        public PIInputParams()
            : base()
        {

        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="inputParams">Input parameters to copy from</param>
        public PIInputParams(object inputParams)
        {
            Type ThisType = this.GetType();
            // Fields are read by name from the PTradeInputParams type, so the argument should be
            // an instance of that type. Each value is written to the field of the same name on
            // this object.
            FieldInfo[] fiFrom = Type.GetType("SnapPlus.Models.PTradeInputParams").GetFields();
            foreach (FieldInfo fromField in fiFrom)
            {
                // The field named Input is never copied, so this object does not pick up that
                // value from the source.
                if (fromField.Name != "Input")
                {
                    object oValue = fromField.GetValue(inputParams);
                    // GetField returns null when this class has no field of that name, and
                    // SetValue on null throws. The empty catch then skips that field, as it does
                    // for any type mismatch, so only fields present on both types with compatible
                    // types are copied.
                    FieldInfo toField = ThisType.GetField(fromField.Name);
                    try
                    {
                        toField.SetValue(this, oValue);
                    }
                    catch
                    {
                    }
                }
            }
        }

        #region ICloneable Members

        /// <summary>
        /// Clone the input params
        /// </summary>
        /// <returns>Cloned object</returns>
        public object Clone()
        {
            // MemberwiseClone copies every field, so without the next three lines the copy would
            // share the three lists with the original.
            PIInputParams Copy = (PIInputParams)this.MemberwiseClone();
            // Each list gets a new List, so adding or removing items on the copy leaves the
            // original's list unchanged. The records themselves are not cloned, so both lists hold
            // the same record objects.
            Copy.FertilizerList = new List<FertAppParamsRec>(this.FertilizerList);
            Copy.ManureList = new List<ManureAppParamsRec>(this.ManureList);
            Copy.SlopeList = new List<SlopeRec>(this.SlopeList);

            return Copy;
        }

        #endregion

        /// <summary>
        /// This function will serialize all input parameters to a single string value.
        /// </summary>
        /// <returns>All the environment information and data for fields, manures, and fertilizers.</returns>
        public string DumpToText()
        {
            string str = "";
            string NewLine = "\r\n";
            string Tab = "\t";

            // Field names are padded to the length of the longest one so the values line up in one
            // column.
            FieldInfo[] Fields = this.GetType().GetFields();
            int MaxLen = 0;
            foreach (FieldInfo fi in Fields)
            {
                MaxLen = Math.Max(MaxLen, fi.Name.Length);
            }

            foreach (FieldInfo fi in Fields)
            {
                // The lists and ResultsBrayP1 are skipped here because they are written in their
                // own sections below. Fields inherited from the base class are included if they
                // are public.
                if (fi.Name != "Params" && fi.Name != "FertilizerList" && fi.Name != "ManureList" && fi.Name != "SlopeList" && fi.Name != "ResultsBrayP1")
                {
                    object obj = fi.GetValue(this);
                    str += getDisplayValue(fi.Name, MaxLen, obj);
                }
            }

            str += "::Fertilizers::" + NewLine;
            // MaxLen keeps its value from the field pass, so it only grows when a fertilizer
            // source name is longer than every field name.
            foreach (FertAppParamsRec fertAppRec in this.FertilizerList)
            {
                // A null sourceName throws here, outside the try, and aborts the whole dump.
                MaxLen = Math.Max(MaxLen, fertAppRec.sourceName.Length);
            }
            // The extra 8 columns leave room for the " :: Year" suffix added to the source name.
            // For example, a 12-character name plus that 8-character suffix needs a width of 20.
            MaxLen += 8;

            foreach (FertAppParamsRec fertAppRec in this.FertilizerList)
            {
                // If one record fails, for example because its Incorp value is outside the label
                // array, it is left out of the text and the dump carries on with the next record.
                try
                {
                    str +=
                        string.Format("{0," + MaxLen.ToString() + "}", fertAppRec.sourceName + " :: Year") + Tab + fertAppRec.CropYear.ToString() + NewLine +
                        string.Format("{0," + MaxLen.ToString() + "}", "Season") + Tab + fertAppRec.Season + NewLine +
                        string.Format("{0," + MaxLen.ToString() + "}", "TotalP") + Tab + fertAppRec.TotalP.ToString() + NewLine +
                        string.Format("{0," + MaxLen.ToString() + "}", "Rate") + Tab + fertAppRec.Rate.ToString() + NewLine +
                        string.Format("{0," + MaxLen.ToString() + "}", "Units") + Tab + fertAppRec.RateUnits + NewLine +
                        string.Format("{0," + MaxLen.ToString() + "}", "Incorp") + Tab + Lists.Data.SpreadMethodFertilizerStr[fertAppRec.Incorp] + NewLine +
                        string.Format("{0," + MaxLen.ToString() + "}", "isSolid") + Tab + fertAppRec.isSolid.ToString() + NewLine +
                        string.Format("{0," + MaxLen.ToString() + "}", "FractionOnSurface") + Tab + fertAppRec.FractionOnSurface.ToString() + NewLine;
                }
                catch
                {
                }
            }

            str += "::Manures::" + NewLine;
            foreach (ManureAppParamsRec manureAppRec in this.ManureList)
            {
                // MaxLen already includes the 8 added for fertilizers, and manure names are
                // compared against that larger width.
                MaxLen = Math.Max(MaxLen, manureAppRec.SourceName.Length);
            }
            // The extra 14 columns are added on top of the fertilizer padding, so the manure rows
            // sit further right than the fertilizer rows.
            MaxLen += 14;

            foreach (ManureAppParamsRec manureAppRec in this.ManureList)
            {
                try
                {
                    str +=
                        string.Format("{0," + MaxLen.ToString() + "}", manureAppRec.SourceName + " :: Year") + Tab + manureAppRec.CropYear.ToString() + NewLine +
                        string.Format("{0," + MaxLen.ToString() + "}", "Season") + Tab + manureAppRec.Season + NewLine +
                        string.Format("{0," + MaxLen.ToString() + "}", "TotalP") + Tab + manureAppRec.TotalP.ToString() + NewLine +
                        string.Format("{0," + MaxLen.ToString() + "}", "Rate") + Tab + manureAppRec.Rate.ToString() + NewLine +
                        string.Format("{0," + MaxLen.ToString() + "}", "Units") + Tab + manureAppRec.Units + NewLine +
                        string.Format("{0," + MaxLen.ToString() + "}", "Incorp") + Tab + ((manureAppRec.Incorp == 3) ? "Grazing" : Lists.Data.SpreadMethodManureStr[manureAppRec.Incorp]) + NewLine +
                        string.Format("{0," + MaxLen.ToString() + "}", "PctSoluableP") + Tab + manureAppRec.PctSolubleP.ToString() + NewLine +
                        string.Format("{0," + MaxLen.ToString() + "}", "PctDryMatter") + Tab + manureAppRec.PctDryMatter.ToString() + NewLine +
                        string.Format("{0," + MaxLen.ToString() + "}", "FractionOnSurface") + Tab + manureAppRec.FractionOnSurface.ToString() + NewLine +
                        string.Format("{0," + MaxLen.ToString() + "}", "IncorpFactor1") + Tab + manureAppRec.IncorpFactor1.ToString() + NewLine +
                        string.Format("{0," + MaxLen.ToString() + "}", "IncorpFactor2") + Tab + manureAppRec.IncorpFactor2.ToString() + NewLine;
                }
                catch
                {
                }
            }

            str += "::Slopes::" + NewLine;
            foreach (SlopeRec rec in this.SlopeList)
            {
                // Each slope segment is written as one colon-separated line in the order slope,
                // length, depth, roughness.
                str += rec.SegmentSlope.ToString() + ":" + rec.SegmentLength.ToString() +
                    ":" + rec.SegmentDepth.ToString() + ":" + rec.SegmentRoughness.ToString() + NewLine;
            }

            str += "::ResultBrayP1::" + NewLine;
            // A null ResultsBrayP1 or a null Inputs throws at this point, so a dump is only
            // possible once a result with inputs has been assigned.
            FieldInfo[] fiResults = ResultsBrayP1.GetType().GetFields();
            FieldInfo[] fiResultsInputs = ResultsBrayP1.Inputs.GetType().GetFields();

            // reset maxlen
            MaxLen = 0;
            foreach (FieldInfo fi in fiResults)
            {
                MaxLen = Math.Max(MaxLen, fi.Name.Length);
            }
            foreach (FieldInfo fi in fiResultsInputs)
            {
                MaxLen = Math.Max(MaxLen, fi.Name.Length);
            }

            foreach (FieldInfo fi in fiResults)
            {
                // Inputs is skipped here because its own fields are listed in the section that
                // follows.
                if (fi.Name != "Inputs")
                {
                    string format = string.Format("{0," + MaxLen.ToString() + "} ", fi.Name);
                    // The null-conditional operator writes an empty value for a null field, so a
                    // null does not throw.
                    str += format + Tab + fi.GetValue(ResultsBrayP1)?.ToString() + NewLine;
                }
            }
            str += ":::ResultBrayP1 Inputs:::" + NewLine;
            foreach (FieldInfo fi in fiResultsInputs)
            {
                string format = string.Format("{0," + MaxLen.ToString() + "} ", fi.Name);
                str += format + Tab + fi.GetValue(ResultsBrayP1.Inputs)?.ToString() + NewLine;
            }

            return str;
        }
    }
}

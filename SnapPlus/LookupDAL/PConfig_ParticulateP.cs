/*
 * Holds one configuration row: a Guid key and a BulkSoilPUnits label, then seven numeric
 * coefficients. These are slope, intercept, adjusted and O-prefixed variants, buffer effectiveness
 * and a particulate correction. Clay, silt and large ratios follow, each paired with its own units
 * label. Setters turn null text into an empty string and mark the row dirty. The nested Mapper
 * reads each named column from an IDataRecord, using "" for missing text and 0 for missing or
 * empty numbers. It clears the dirty flag once all fifteen data properties are set. The nested
 * Reader hands out that private Mapper through GetMapper.
 */
using System;

using BasicDAL.Abstract;
using System.Data;


namespace SnapPlus.LookupDAL
{
    public class PConfig_ParticulateP : SnapPlusBase<PConfig_ParticulateP>
    {
        #region private member data
        /// <summary>
        /// A fresh random Guid, kept by Mapper when a stored ID of 36 or more characters fails to
        /// parse.
        /// </summary>
        private Guid m_ID = Guid.NewGuid();
        /// <summary>
        /// Units labels are stored as plain text. Nothing in this class converts or checks a number
        /// against its label.
        /// </summary>
        private string m_BulkSoilPUnits = "";
        private double m_SlopeOM;
        private double m_SlopeAdjP;
        private double m_Intercept;
        private double m_OSlopeAdjP;
        private double m_OIntercept;
        private double m_BufferEffectiveness;
        private double m_CorrectionParticulate;
        private string m_ClayRatioUnits = "";
        private double m_ClayRatio;
        private string m_SiltRatioUnits = "";
        private double m_SiltRatio;
        private string m_LargeRatioUnits = "";
        private double m_LargeRatio;
        /// <summary>
        /// True until Mapper finishes loading, so a row built with new counts as changed.
        /// </summary>
        private bool m_isDirty = true;
        #endregion

        #region constructor
        public PConfig_ParticulateP()
        {
        }
        #endregion

        #region properties
        /// <summary>
        /// Every data setter sets this to true, and Mapper clears it after loading. Callers may
        /// also set it directly.
        /// </summary>
        public bool IsDirty
        {
            get { return this.m_isDirty; }
            set { this.m_isDirty = value; }
        }

        public Guid ID
        {
            get
            {
                return this.m_ID;
            }
            set
            {
                string s = value.ToString();
                // Parsing the string form yields the same Guid, so ID always holds exactly the
                // assigned value.
                this.m_ID = System.Guid.Parse(s);
                this.IsDirty = true;
            }
        }

        public string BulkSoilPUnits
        {
            get
            {
                return this.m_BulkSoilPUnits;
            }
            set
            {
                // A null label is stored as "". Labels are never null, which Equals relies on when
                // comparing with ==.
                string val = value ?? "";
                this.m_BulkSoilPUnits = val;
                this.IsDirty = true;
            }
        }

        public double SlopeOM
        {
            get
            {
                return this.m_SlopeOM;
            }
            set
            {
                // The numeric setters store values as given, with no range check. Negative,
                // infinite or NaN coefficients are kept.
                this.m_SlopeOM = value;
                this.IsDirty = true;
            }
        }

        public double SlopeAdjP
        {
            get
            {
                return this.m_SlopeAdjP;
            }
            set
            {
                this.m_SlopeAdjP = value;
                this.IsDirty = true;
            }
        }

        public double Intercept
        {
            get
            {
                return this.m_Intercept;
            }
            set
            {
                this.m_Intercept = value;
                this.IsDirty = true;
            }
        }

        public double OSlopeAdjP
        {
            get
            {
                return this.m_OSlopeAdjP;
            }
            set
            {
                this.m_OSlopeAdjP = value;
                this.IsDirty = true;
            }
        }

        public double OIntercept
        {
            get
            {
                return this.m_OIntercept;
            }
            set
            {
                this.m_OIntercept = value;
                this.IsDirty = true;
            }
        }

        public double BufferEffectiveness
        {
            get
            {
                return this.m_BufferEffectiveness;
            }
            set
            {
                this.m_BufferEffectiveness = value;
                this.IsDirty = true;
            }
        }

        public double CorrectionParticulate
        {
            get
            {
                return this.m_CorrectionParticulate;
            }
            set
            {
                this.m_CorrectionParticulate = value;
                this.IsDirty = true;
            }
        }

        public string ClayRatioUnits
        {
            get
            {
                return this.m_ClayRatioUnits;
            }
            set
            {
                // Same null-to-empty rule as the other labels. The paired ClayRatio is independent
                // and is not touched when the label changes.
                string val = value ?? "";
                this.m_ClayRatioUnits = val;
                this.IsDirty = true;
            }
        }

        public double ClayRatio
        {
            get
            {
                return this.m_ClayRatio;
            }
            set
            {
                this.m_ClayRatio = value;
                this.IsDirty = true;
            }
        }

        public string SiltRatioUnits
        {
            get
            {
                return this.m_SiltRatioUnits;
            }
            set
            {
                string val = value ?? "";
                this.m_SiltRatioUnits = val;
                this.IsDirty = true;
            }
        }

        public double SiltRatio
        {
            get
            {
                return this.m_SiltRatio;
            }
            set
            {
                this.m_SiltRatio = value;
                this.IsDirty = true;
            }
        }

        public string LargeRatioUnits
        {
            get
            {
                return this.m_LargeRatioUnits;
            }
            set
            {
                string val = value ?? "";
                this.m_LargeRatioUnits = val;
                this.IsDirty = true;
            }
        }

        public double LargeRatio
        {
            get
            {
                return this.m_LargeRatio;
            }
            set
            {
                this.m_LargeRatio = value;
                this.IsDirty = true;
            }
        }
        #endregion

        #region validator
        /// <summary>
        /// Guarantees all four units labels are non-null afterwards. Numeric properties are not
        /// examined.
        /// </summary>
        public void Validate()
        {
            if (this.BulkSoilPUnits == null)
            {
                this.BulkSoilPUnits = "";
            }

            if (this.ClayRatioUnits == null)
            {
                this.ClayRatioUnits = "";
            }

            if (this.SiltRatioUnits == null)
            {
                this.SiltRatioUnits = "";
            }

            if (this.LargeRatioUnits == null)
            {
                this.LargeRatioUnits = "";
            }
        }
        #endregion

        #region BasicDAL.Abstract MEMBERS
        #region Equals and GetHashCode
        /// <summary>
        /// Compares the property values of this and another PConfig_ParticulateP.
        /// </summary>
        /// <param name="obj"></param>
        /// <returns>
        /// True when all property values are identical, otherwise false.
        /// </returns>
        public override bool Equals(object obj)
        {
            // Comparing GetType means an instance of a derived class never equals an instance of
            // this class, even with identical values.
            if (obj == null || this.GetType() != obj.GetType())
            {
                return false;
            }
            // Labels compare ordinally and case-sensitively, so "lb" and "LB" differ. Coefficients
            // compare with exact double equality, so 0.1 and 0.10000000000000001 match only if
            // they parse to the same double.
            return
                this.ID == ((PConfig_ParticulateP)obj).ID &&
                this.BulkSoilPUnits == ((PConfig_ParticulateP)obj).BulkSoilPUnits &&
                this.SlopeOM == ((PConfig_ParticulateP)obj).SlopeOM &&
                this.SlopeAdjP == ((PConfig_ParticulateP)obj).SlopeAdjP &&
                this.Intercept == ((PConfig_ParticulateP)obj).Intercept &&
                this.OSlopeAdjP == ((PConfig_ParticulateP)obj).OSlopeAdjP &&
                this.OIntercept == ((PConfig_ParticulateP)obj).OIntercept &&
                this.BufferEffectiveness == ((PConfig_ParticulateP)obj).BufferEffectiveness &&
                this.CorrectionParticulate == ((PConfig_ParticulateP)obj).CorrectionParticulate &&
                this.ClayRatioUnits == ((PConfig_ParticulateP)obj).ClayRatioUnits &&
                this.ClayRatio == ((PConfig_ParticulateP)obj).ClayRatio &&
                this.SiltRatioUnits == ((PConfig_ParticulateP)obj).SiltRatioUnits &&
                this.SiltRatio == ((PConfig_ParticulateP)obj).SiltRatio &&
                this.LargeRatioUnits == ((PConfig_ParticulateP)obj).LargeRatioUnits &&
                this.LargeRatio == ((PConfig_ParticulateP)obj).LargeRatio
            ;
        }

        /// <summary>
        /// Only the ID is hashed. This stays consistent with Equals because equal rows share an ID,
        /// but the ID must not change while the row is in a hash-based collection.
        /// </summary>
        public override int GetHashCode()
        {
            return this.ID.GetHashCode();
        }
        #endregion

        #region Mapper
        private class Mapper : MapperBase<PConfig_ParticulateP>
        {
            protected override PConfig_ParticulateP Map(IDataRecord record)
            {
                try
                {
                    PConfig_ParticulateP obj = new PConfig_ParticulateP();
                    string val; // scratch

                    val = null;
                    Guid guid;
                    try
                    {
                        // The catch below runs for a missing column or a null value. For the null
                        // case, ToString throws, and the catch then generates a new random Guid.
                        val = record["ID"].ToString();
                    }
                    catch
                    {
                        guid = System.Guid.NewGuid();
                        val = guid.ToString();
                    }
                    // A database null gives "", length 0, so it becomes the default Guid from new
                    // Guid(). A 32-digit hyphenless Guid is also under 36 characters and is
                    // replaced the same way.
                    if (val.Length < 36)
                    {
                        guid = new System.Guid();
                        val = guid.ToString();
                    }
                    // TryParse succeeds for every string built above. It fails only for a stored
                    // text of 36 or more characters that is not a Guid, and then the field
                    // initializer's random Guid stays.
                    if (System.Guid.TryParse(val, out guid))
                    {
                        obj.ID = guid;
                    }
                    // A text column is copied as read. A database null becomes "", and a missing
                    // column falls back to "".
                    try { val = record["BulkSoilPUnits"].ToString(); } catch { val = ""; }
                    obj.BulkSoilPUnits = val;
                    // A missing column yields "0" from 0.00.ToString(). A null column yields "",
                    // which the next line turns into "0". Both load as 0.0.
                    try { val = record["SlopeOM"].ToString(); } catch { val = 0.00.ToString(); }
                    if (val == "") val = "0";
                    // Parsed with the current culture, matching the culture ToString used when the
                    // column is numeric.
                    obj.SlopeOM = Convert.ToDouble(val);
                    try { val = record["SlopeAdjP"].ToString(); } catch { val = 0.00.ToString(); }
                    if (val == "") val = "0";
                    obj.SlopeAdjP = Convert.ToDouble(val);
                    try { val = record["Intercept"].ToString(); } catch { val = 0.00.ToString(); }
                    if (val == "") val = "0";
                    obj.Intercept = Convert.ToDouble(val);
                    try { val = record["OSlopeAdjP"].ToString(); } catch { val = 0.00.ToString(); }
                    if (val == "") val = "0";
                    obj.OSlopeAdjP = Convert.ToDouble(val);
                    try { val = record["OIntercept"].ToString(); } catch { val = 0.00.ToString(); }
                    if (val == "") val = "0";
                    obj.OIntercept = Convert.ToDouble(val);
                    try { val = record["BufferEffectiveness"].ToString(); } catch { val = 0.00.ToString(); }
                    if (val == "") val = "0";
                    obj.BufferEffectiveness = Convert.ToDouble(val);
                    try { val = record["CorrectionParticulate"].ToString(); } catch { val = 0.00.ToString(); }
                    if (val == "") val = "0";
                    obj.CorrectionParticulate = Convert.ToDouble(val);
                    // Each units label is read just before its ratio. The two columns are
                    // independent, so a missing label still loads the ratio.
                    try { val = record["ClayRatioUnits"].ToString(); } catch { val = ""; }
                    obj.ClayRatioUnits = val;
                    try { val = record["ClayRatio"].ToString(); } catch { val = 0.00.ToString(); }
                    if (val == "") val = "0";
                    obj.ClayRatio = Convert.ToDouble(val);
                    try { val = record["SiltRatioUnits"].ToString(); } catch { val = ""; }
                    obj.SiltRatioUnits = val;
                    try { val = record["SiltRatio"].ToString(); } catch { val = 0.00.ToString(); }
                    if (val == "") val = "0";
                    obj.SiltRatio = Convert.ToDouble(val);
                    try { val = record["LargeRatioUnits"].ToString(); } catch { val = ""; }
                    obj.LargeRatioUnits = val;
                    try { val = record["LargeRatio"].ToString(); } catch { val = 0.00.ToString(); }
                    if (val == "") val = "0";
                    // The last numeric column. Any FormatException here or above leaves the row
                    // unreturned and passes out through the outer catch.
                    obj.LargeRatio = Convert.ToDouble(val);

                    // Cleared after all setters have run, so a freshly loaded row reports no
                    // changes.
                    obj.IsDirty = false;
                    return obj;
                }
                catch
                {
                    // Rethrows unchanged, keeping the original exception type and stack trace for
                    // the caller.
                    throw;
                }
            }
        }
        #endregion
        #endregion

        #region Reader
        public class Reader : SnapPlusReaderBase<PConfig_ParticulateP>
        {
            #region Constructors
            public Reader() { }
            /// <summary>
            /// Sets the base reader's connection string. The parameterless constructor leaves it
            /// unset.
            /// </summary>
            public Reader(string connectionString)
            {
                this.ConnectionString = connectionString;
            }
            #endregion

            #region Methods
            protected override MapperBase<PConfig_ParticulateP> GetMapper()
            {
                // A new Mapper per call. It is stateless, so sharing or recreating it makes no
                // difference to the rows produced.
                return new PConfig_ParticulateP.Mapper();
            }
            #endregion
        }
        #endregion
    }
}

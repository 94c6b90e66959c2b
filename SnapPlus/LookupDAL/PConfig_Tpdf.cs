/*
 * Holds one row that maps a Slope text and a Distance text to a numeric Factor, keyed by a Guid
 * ID. Setters store null text as an empty string and mark the row dirty. The nested Mapper loads a
 * row from an IDataRecord with defaults for absent or empty columns and then clears the dirty
 * flag. The nested Reader supplies that private Mapper through GetMapper.
 */
using System;

using BasicDAL.Abstract;
using System.Data;


namespace SnapPlus.LookupDAL
{
    public class PConfig_Tpdf : SnapPlusBase<PConfig_Tpdf>
    {
        #region private member data
        /// <summary>
        /// A fresh random Guid, kept by Mapper when a stored ID of 36 or more characters does not
        /// parse.
        /// </summary>
        private Guid m_ID = Guid.NewGuid();
        /// <summary>
        /// Slope and Distance are text, not numbers. Any matching on them is by string, so "5" and
        /// "5.0" are different values.
        /// </summary>
        private string m_Slope = "";
        private string m_Distance = "";
        private double m_Factor;
        /// <summary>
        /// True at construction, so only rows produced by Mapper start out clean.
        /// </summary>
        private bool m_isDirty = true;
        #endregion

        #region constructor
        public PConfig_Tpdf()
        {
        }
        #endregion

        #region properties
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
                // Round-tripping through the string yields the identical Guid.
                this.m_ID = System.Guid.Parse(s);
                this.IsDirty = true;
            }
        }

        public string Slope
        {
            get
            {
                return this.m_Slope;
            }
            set
            {
                // Null becomes "", so Slope never holds null.
                string val = value ?? "";
                this.m_Slope = val;
                this.IsDirty = true;
            }
        }

        public string Distance
        {
            get
            {
                return this.m_Distance;
            }
            set
            {
                string val = value ?? "";
                this.m_Distance = val;
                this.IsDirty = true;
            }
        }

        public double Factor
        {
            get
            {
                return this.m_Factor;
            }
            set
            {
                this.m_Factor = value;
                this.IsDirty = true;
            }
        }
        #endregion

        #region validator
        /// <summary>
        /// Afterwards both Slope and Distance are non-null. Factor is not checked.
        /// </summary>
        public void Validate()
        {
            if (this.Slope == null)
            {
                this.Slope = "";
            }

            if (this.Distance == null)
            {
                this.Distance = "";
            }
        }
        #endregion

        #region BasicDAL.Abstract MEMBERS
        #region Equals and GetHashCode
        /// <summary>
        /// Compares the property values of this and another PConfig_Tpdf.
        /// </summary>
        /// <param name="obj"></param>
        /// <returns>
        /// True when all property values are identical, otherwise false.
        /// </returns>
        public override bool Equals(object obj)
        {
            if (obj == null || this.GetType() != obj.GetType())
            {
                return false;
            }
            // Slope and Distance compare as exact, case-sensitive strings. Factor compares with
            // exact double equality.
            return
                this.ID == ((PConfig_Tpdf)obj).ID &&
                this.Slope == ((PConfig_Tpdf)obj).Slope &&
                this.Distance == ((PConfig_Tpdf)obj).Distance &&
                this.Factor == ((PConfig_Tpdf)obj).Factor
            ;
        }

        public override int GetHashCode()
        {
            // Only the ID is hashed. Do not change it while the row is a key in a hash-based
            // collection.
            return this.ID.GetHashCode();
        }
        #endregion

        #region Mapper
        private class Mapper : MapperBase<PConfig_Tpdf>
        {
            protected override PConfig_Tpdf Map(IDataRecord record)
            {
                try
                {
                    PConfig_Tpdf obj = new PConfig_Tpdf();
                    string val; // scratch

                    val = null;
                    Guid guid;
                    try
                    {
                        // Throws for a missing column or a null value. The catch then supplies a
                        // new random Guid.
                        val = record["ID"].ToString();
                    }
                    catch
                    {
                        guid = System.Guid.NewGuid();
                        val = guid.ToString();
                    }
                    // A database null arrives as "" and becomes the default Guid from new Guid().
                    // Hyphenless 32-digit Guids are replaced too.
                    if (val.Length < 36)
                    {
                        guid = new System.Guid();
                        val = guid.ToString();
                    }
                    if (System.Guid.TryParse(val, out guid))
                    {
                        obj.ID = guid;
                    }
                    // Copied as text without trimming or conversion. A null or missing column
                    // gives "".
                    try { val = record["Slope"].ToString(); } catch { val = ""; }
                    obj.Slope = val;
                    try { val = record["Distance"].ToString(); } catch { val = ""; }
                    obj.Distance = val;
                    // Missing yields "0", null yields "" and then "0". Both make Factor 0.0, while
                    // non-numeric text throws FormatException.
                    try { val = record["Factor"].ToString(); } catch { val = 0.00.ToString(); }
                    if (val == "") val = "0";
                    obj.Factor = Convert.ToDouble(val);

                    // Cleared last, after the setters above have each set it.
                    obj.IsDirty = false;
                    return obj;
                }
                catch
                {
                    // Rethrows unchanged.
                    throw;
                }
            }
        }
        #endregion
        #endregion

        #region Reader
        public class Reader : SnapPlusReaderBase<PConfig_Tpdf>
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
            protected override MapperBase<PConfig_Tpdf> GetMapper()
            {
                // A new stateless Mapper for each call.
                return new PConfig_Tpdf.Mapper();
            }
            #endregion
        }
        #endregion
    }
}

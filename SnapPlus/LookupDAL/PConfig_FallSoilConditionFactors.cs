/*
 * Holds one row of fall soil condition factors: a Guid key, a tillage text, a contour flag, an
 * integer minimum slope and a winter runoff factor. Every data setter marks the row dirty. The
 * nested Mapper builds a row from an IDataRecord column by column. It uses defaults for columns
 * that are missing or empty, then clears the dirty flag. The nested Reader is the only way outside
 * code reaches that private Mapper, through its GetMapper override.
 */
using System;

using BasicDAL.Abstract;
using System.Data;


namespace SnapPlus.LookupDAL
{
    public class PConfig_FallSoilConditionFactors : SnapPlusBase<PConfig_FallSoilConditionFactors>
    {
        #region private member data
        /// <summary>
        /// Starts as a fresh random Guid, so a new row already has an ID. Mapper keeps this value
        /// when a stored ID of 36 or more characters fails to parse.
        /// </summary>
        private Guid m_ID = Guid.NewGuid();
        private string m_Tillage = "";
        private bool m_Contour;
        private int m_SlopeMin;
        private double m_WinterRunoffFactor;
        /// <summary>
        /// Starts true, so a newly constructed row counts as changed. Only Mapper sets it back to
        /// false, after loading.
        /// </summary>
        private bool m_isDirty = true;
        #endregion

        #region constructor
        public PConfig_FallSoilConditionFactors()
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
                // Parsing the string form gives back the same Guid, so the stored ID equals the
                // assigned value.
                this.m_ID = System.Guid.Parse(s);
                this.IsDirty = true;
            }
        }

        public string Tillage
        {
            get
            {
                return this.m_Tillage;
            }
            set
            {
                // Null becomes an empty string, so Tillage is never null after assignment and
                // Equals can compare it with ==.
                string val = value ?? "";
                this.m_Tillage = val;
                this.IsDirty = true;
            }
        }

        public bool Contour
        {
            get
            {
                return this.m_Contour;
            }
            set
            {
                this.m_Contour = value;
                this.IsDirty = true;
            }
        }

        public int SlopeMin
        {
            get
            {
                return this.m_SlopeMin;
            }
            set
            {
                this.m_SlopeMin = value;
                this.IsDirty = true;
            }
        }

        public double WinterRunoffFactor
        {
            get
            {
                return this.m_WinterRunoffFactor;
            }
            set
            {
                this.m_WinterRunoffFactor = value;
                this.IsDirty = true;
            }
        }
        #endregion

        #region validator
        public void Validate()
        {
            if (this.Tillage == null)
            {
                this.Tillage = "";
            }
        }
        #endregion

        #region BasicDAL.Abstract MEMBERS
        #region Equals and GetHashCode
        /// <summary>
        /// Compares the property values of this and another PConfig_FallSoilConditionFactors.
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
            return
                this.ID == ((PConfig_FallSoilConditionFactors)obj).ID &&
                this.Tillage == ((PConfig_FallSoilConditionFactors)obj).Tillage &&
                this.Contour == ((PConfig_FallSoilConditionFactors)obj).Contour &&
                this.SlopeMin == ((PConfig_FallSoilConditionFactors)obj).SlopeMin &&
                this.WinterRunoffFactor == ((PConfig_FallSoilConditionFactors)obj).WinterRunoffFactor
            ;
        }

        /// <summary>
        /// Hashes only the ID, which is enough because rows that are Equal must have equal IDs. Do
        /// not change ID while the row sits in a hash-based collection, or lookups will miss it.
        /// </summary>
        public override int GetHashCode()
        {
            return this.ID.GetHashCode();
        }
        #endregion

        #region Mapper
        private class Mapper : MapperBase<PConfig_FallSoilConditionFactors>
        {
            protected override PConfig_FallSoilConditionFactors Map(IDataRecord record)
            {
                try
                {
                    PConfig_FallSoilConditionFactors obj = new PConfig_FallSoilConditionFactors();
                    string val; // scratch

                    val = null;
                    Guid guid;
                    try
                    {
                        // The catch below runs if the indexer throws or the value is null. The
                        // IDataRecord indexer throws for a column name it does not have, and
                        // ToString on a null value throws. Either way the catch substitutes a new
                        // random Guid.
                        val = record["ID"].ToString();
                    }
                    catch
                    {
                        guid = System.Guid.NewGuid();
                        val = guid.ToString();
                    }
                    // A database null converts to "", so an empty ID lands here and becomes the
                    // default Guid from new Guid(). A 32-digit Guid without hyphens is also
                    // shorter than 36 and is replaced the same way.
                    if (val.Length < 36)
                    {
                        guid = new System.Guid();
                        val = guid.ToString();
                    }
                    // A string of 36 or more characters that is not a valid Guid fails here. The
                    // row then keeps the random Guid from its field initializer.
                    if (System.Guid.TryParse(val, out guid))
                    {
                        obj.ID = guid;
                    }
                    try { val = record["Tillage"].ToString(); } catch { val = ""; }
                    obj.Tillage = val;
                    // Convert.ToBoolean accepts only "True" or "False" text, ignoring case and
                    // surrounding white space. A column that yields "1" or "0" therefore throws
                    // FormatException. A missing or null column becomes "False".
                    try { val = record["Contour"].ToString(); } catch { val = false.ToString(); }
                    if (val == "") val = false.ToString();
                    obj.Contour = Convert.ToBoolean(val);
                    try { val = record["SlopeMin"].ToString(); } catch { val = 0.ToString(); }
                    if (val == "") val = "0";
                    // Convert.ToInt32 rejects text such as "2.5" with a FormatException, which
                    // passes out through the outer catch.
                    obj.SlopeMin = Convert.ToInt32(val);
                    try { val = record["WinterRunoffFactor"].ToString(); } catch { val = 0.00.ToString(); }
                    if (val == "") val = "0";
                    obj.WinterRunoffFactor = Convert.ToDouble(val);

                    // Each setter above set IsDirty, so it is cleared last to mark the freshly
                    // loaded row as unchanged.
                    obj.IsDirty = false;
                    return obj;
                }
                catch
                {
                    // Rethrows the exception unchanged, so a conversion error reaches the caller
                    // with its original stack trace.
                    throw;
                }
            }
        }
        #endregion
        #endregion

        #region Reader
        public class Reader : SnapPlusReaderBase<PConfig_FallSoilConditionFactors>
        {
            #region Constructors
            public Reader() { }
            /// <summary>
            /// Stores the connection string on the base reader. The parameterless constructor
            /// leaves it unset.
            /// </summary>
            public Reader(string connectionString)
            {
                this.ConnectionString = connectionString;
            }
            #endregion

            #region Methods
            protected override MapperBase<PConfig_FallSoilConditionFactors> GetMapper()
            {
                // Returns a new Mapper on each call. The mapper keeps no state between records.
                return new PConfig_FallSoilConditionFactors.Mapper();
            }
            #endregion
        }
        #endregion
    }
}

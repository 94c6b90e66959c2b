/*
 * Holds one row of phosphorus leaching figures: an ID plus infiltration percent, affinity and clay
 * percent. The private Mapper builds each record from a data row, and the nested Reader hands that
 * Mapper to its base reader so every loaded row goes through it. Equals compares the ID and all
 * three figures, while GetHashCode uses the ID alone. The Mapper clears IsDirty after a row
 * converts, and no setter here sets it back to true.
 */
using System;
using System.Data;
using BasicDAL.Abstract;
using SnapPlus.Utility;

namespace SnapPlus.LookupDAL
{
    /// <summary>
    /// Lookup record for phosphorus leaching settings: infiltration percent, affinity and clay
    /// percent.
    /// </summary>
    public class PConfig_LeachingP : SnapPlusBase<PConfig_LeachingP>
    {
        #region PRIVATE FIELDS
        /// <summary>
        /// Only the Mapper clears this flag. Because the setters below leave it alone, a loaded
        /// record edited in code still reports false.
        /// </summary>
        private bool m_isDirty = true;
/// <summary>
/// A new instance gets its own random ID, so two records built in code never compare equal.
/// </summary>
private Guid m_ID = Guid.NewGuid();
/// <summary>
/// Percent fields are stored as read. No range such as 0 to 100 is enforced here.
/// </summary>
private double m_InfiltrationPct;
private double m_Affinity;
private double m_PctClay;
        #endregion

        #region CONSTRUCTORS
        public PConfig_LeachingP() { }
        #endregion

        #region PUBLIC PROPERTIES
        public bool IsDirty
        {
            get { return this.m_isDirty; }
            set { this.m_isDirty = value; }
        }

        public Guid ID
        {
            get { return this.m_ID; }
            set
            {
                // Round-trips the Guid through its string form before storing it.
                string guid = value.ToString();
                this.m_ID = Guid.Parse(guid);
            }
        }

        public double InfiltrationPct
        {
            get { return this.m_InfiltrationPct; }
            set { this.m_InfiltrationPct = value; }
        }

        public double Affinity
        {
            get { return this.m_Affinity; }
            set { this.m_Affinity = value; }
        }

        public double PctClay
        {
            get { return this.m_PctClay; }
            set { this.m_PctClay = value; }
        }
        #endregion

        #region PUBLIC METHODS
        /// <summary>
        /// Empty because all fields are value types and can't be null.
        /// </summary>
        public void Validate()
        {
        }

        public override bool Equals(object obj)
        {
            if (obj == null || GetType() != obj.GetType())
            {
                return false;
            }

            // Requires the same ID as well as the same three figures, using exact double
            // comparison.
            return this.ID == ((PConfig_LeachingP)obj).ID && 
                   this.InfiltrationPct == ((PConfig_LeachingP)obj).InfiltrationPct && 
                   this.Affinity == ((PConfig_LeachingP)obj).Affinity && 
                   this.PctClay == ((PConfig_LeachingP)obj).PctClay;
        }

        /// <summary>
        /// Hashing only the ID stays consistent with Equals, because equal records always share an
        /// ID.
        /// </summary>
        public override int GetHashCode()
        {
            return this.ID.GetHashCode();
        }
        #endregion

        #region MAPPER
        private class Mapper : MapperBase<PConfig_LeachingP>
        {
            /// <summary>
            /// Fills the fields in column order from a fresh record whose random ID is kept unless
            /// parsing succeeds. A missing column falls back to a default, but non-numeric text in
            /// a figure column throws and fails the whole row.
            /// </summary>
            protected override PConfig_LeachingP Map(IDataRecord record)
            {
                try
                {
                    PConfig_LeachingP item = new PConfig_LeachingP();
                    string strVal = null;

                    #region SET PROPERTIES
                    // A DBNull ID gives an empty string, which the length check below then turns
                    // into Guid.Empty.
                    try { strVal = record["ID"].ToString(); }
                    catch
                    {
                        // Guid generation should never be needed, but it's there just in case.
                        strVal = Guid.NewGuid().ToString();
                    }
                    // An empty or short ID becomes Guid.Empty, so such rows share one hash bucket.
                    if (strVal.Length < 36)
                    {
                        Guid temp = new Guid();
                        strVal = temp.ToString();
                    }
                    Guid gval;
                    // Text of 36 or more characters that still isn't a valid Guid fails TryParse,
                    // so the constructor's random ID stays.
                    if (Guid.TryParse(strVal, out gval)) { item.ID = gval; }

                    try { strVal = record["InfiltrationPct"].ToString(); }
                    catch
                    {
                        strVal = (0d).ToString();
                    }
                    item.InfiltrationPct = string.IsNullOrEmpty(strVal) ? 0d : Convert.ToDouble(strVal);

                    try { strVal = record["Affinity"].ToString(); }
                    catch
                    {
                        strVal = (0d).ToString();
                    }
                    item.Affinity = string.IsNullOrEmpty(strVal) ? 0d : Convert.ToDouble(strVal);

                    try { strVal = record["PctClay"].ToString(); }
                    catch
                    {
                        strVal = (0d).ToString();
                    }
                    item.PctClay = string.IsNullOrEmpty(strVal) ? 0d : Convert.ToDouble(strVal);

                    #endregion

                    // Marked clean only after all three figures converted.
                    item.IsDirty = false;

                    return item;
                }
                catch { throw; }
            }
        }
        #endregion

        #region READER
        public class Reader : SnapPlusReaderBase<PConfig_LeachingP>
        {
            protected override MapperBase<PConfig_LeachingP> GetMapper()
            {
                // The base reader calls this to get the Mapper that turns each row into a record.
                MapperBase<PConfig_LeachingP> mapper = new Mapper();
                return mapper;
            }
            public Reader() { }
            /// <summary>
            /// Stores the connection string on the base reader, which uses it for the query.
            /// </summary>
            public Reader(string connectionString) { ConnectionString = connectionString; }
        }
        #endregion

    }
}

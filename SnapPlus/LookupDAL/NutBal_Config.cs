/*
 * Holds one configuration row of two double settings and two integer years, keyed by a Guid, and
 * builds such rows from database records. The nested Reader gives its base class the private
 * Mapper. Mapper's Map reads each column of an IDataRecord by name into a new object, falls back
 * to zero when a column can't be read or is empty, and marks the result clean. Objects made with
 * new start dirty with a random ID. Equals compares every field, while GetHashCode uses only ID,
 * so equal objects always hash alike.
 */
using System;
using System.Data;
using BasicDAL.Abstract;
using SnapPlus.Utility;

namespace SnapPlus.LookupDAL
{
    public class NutBal_Config : SnapPlusBase<NutBal_Config>
    {
        #region PRIVATE FIELDS
        /// <summary>
        /// New instances start dirty, and Map clears the flag once loading ends, so a mapped object
        /// reports clean until a caller sets the flag again.
        /// </summary>
        private bool m_isDirty = true;
/// <summary>
/// Random per instance, and Map overwrites it only when the ID column yields a parseable Guid.
/// </summary>
private Guid m_ID = Guid.NewGuid();
private double m_nCushion;
private double m_nStarter;
private int m_firstNFlagYear;
private int m_firstFieldFlagYear;
        #endregion

        #region CONSTRUCTORS
        public NutBal_Config() { }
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
            // The value is converted to its string form and parsed back, so the stored Guid equals
            // the one assigned.
            set
            {
                string guid = value.ToString();
                this.m_ID = Guid.Parse(guid);
            }
        }

        public double nCushion
        {
            get { return this.m_nCushion; }
            set { this.m_nCushion = value; }
        }

        public double nStarter
        {
            get { return this.m_nStarter; }
            set { this.m_nStarter = value; }
        }

        public int firstNFlagYear
        {
            get { return this.m_firstNFlagYear; }
            set { this.m_firstNFlagYear = value; }
        }

        public int firstFieldFlagYear
        {
            get { return this.m_firstFieldFlagYear; }
            set { this.m_firstFieldFlagYear = value; }
        }
        #endregion

        #region PUBLIC METHODS
        public void Validate()
        {
        }

        /// <summary>
        /// Matching runtime types are required, so an instance of a subclass never equals a base
        /// instance. The doubles compare with ==, so a NaN nCushion makes an object unequal even to
        /// itself.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj == null || GetType() != obj.GetType())
            {
                return false;
            }

            return this.ID == ((NutBal_Config)obj).ID && 
                   this.nCushion == ((NutBal_Config)obj).nCushion && 
                   this.nStarter == ((NutBal_Config)obj).nStarter && 
                   this.firstNFlagYear == ((NutBal_Config)obj).firstNFlagYear && 
                   this.firstFieldFlagYear == ((NutBal_Config)obj).firstFieldFlagYear;
        }

        /// <summary>
        /// Only ID feeds the hash, and Equals also requires matching IDs, so equal objects always
        /// produce the same hash.
        /// </summary>
        public override int GetHashCode()
        {
            return this.ID.GetHashCode();
        }
        #endregion

        #region MAPPER
        /// <summary>
        /// Private, so objects can only be mapped through Reader.
        /// </summary>
        private class Mapper : MapperBase<NutBal_Config>
        {
            protected override NutBal_Config Map(IDataRecord record)
            {
                try
                {
                    NutBal_Config item = new NutBal_Config();
                    string strVal = null;

                    #region SET PROPERTIES
                    try { strVal = record["ID"].ToString(); }
                    catch
                    {
                        // Guid generation should never be needed, but it's there just in case.
                        strVal = Guid.NewGuid().ToString();
                    }
                    // A short string, such as the empty string from a DBNull ID, becomes the
                    // default Guid so parsing succeeds. A 36-character or longer string that isn't
                    // a Guid fails TryParse, leaving the random ID from the field initializer.
                    if (strVal.Length < 36)
                    {
                        Guid temp = new Guid();
                        strVal = temp.ToString();
                    }
                    Guid gval;
                    if (Guid.TryParse(strVal, out gval)) { item.ID = gval; }

                    try { strVal = record["nCushion"].ToString(); }
                    catch
                    {
                        strVal = (0d).ToString();
                    }
                    item.nCushion = string.IsNullOrEmpty(strVal) ? 0d : Convert.ToDouble(strVal);

                    try { strVal = record["nStarter"].ToString(); }
                    catch
                    {
                        strVal = (0d).ToString();
                    }
                    item.nStarter = string.IsNullOrEmpty(strVal) ? 0d : Convert.ToDouble(strVal);

                    // A DBNull year yields an empty string, which becomes 0, as a missing column
                    // does.
                    try { strVal = record["firstNFlagYear"].ToString(); }
                    catch
                    {
                        strVal = (0).ToString();
                    }
                    // Text with a decimal part or outside the Int32 range throws here and fails
                    // the row.
                    item.firstNFlagYear = string.IsNullOrEmpty(strVal) ? 0 : Convert.ToInt32(strVal);

                    try { strVal = record["firstFieldFlagYear"].ToString(); }
                    catch
                    {
                        strVal = (0).ToString();
                    }
                    item.firstFieldFlagYear = string.IsNullOrEmpty(strVal) ? 0 : Convert.ToInt32(strVal);

                    #endregion

                    // This is set last because the property setters above leave the flag alone,
                    // and a freshly loaded object should not report unsaved changes.
                    item.IsDirty = false;

                    return item;
                }
                catch { throw; }
            }
        }
        #endregion

        #region READER
        /// <summary>
        /// Callers use this to load rows. Its only override supplies the Mapper, and the connection
        /// string is optional at construction.
        /// </summary>
        public class Reader : SnapPlusReaderBase<NutBal_Config>
        {
            protected override MapperBase<NutBal_Config> GetMapper()
            {
                MapperBase<NutBal_Config> mapper = new Mapper();
                return mapper;
            }
            public Reader() { }
            public Reader(string connectionString) { ConnectionString = connectionString; }
        }
        #endregion

    }
}

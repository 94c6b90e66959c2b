/*
 * Holds one configuration row of three text fields and a numeric Value, keyed by a Guid, and
 * builds such rows from database records. Reader supplies its base class with the private Mapper,
 * which reads each column by name into a new object and then marks it clean. Text columns fall
 * back to an empty string when they can't be read. The setters also turn null into an empty
 * string, so Season, Source and Pct are never null. Equals compares all five fields, and
 * GetHashCode uses ID alone.
 */
using System;
using System.Data;
using BasicDAL.Abstract;
using SnapPlus.Utility;

namespace SnapPlus.LookupDAL
{
    public class PConfig_AcuteLossWep : SnapPlusBase<PConfig_AcuteLossWep>
    {
        #region PRIVATE FIELDS
        /// <summary>
        /// True for objects built with new; Map sets it to false once a row is loaded.
        /// </summary>
        private bool m_isDirty = true;
/// <summary>
/// Random per instance; Map replaces it only when the ID column parses as a Guid.
/// </summary>
private Guid m_ID = Guid.NewGuid();
private string m_Season = "";
private string m_Source = "";
private string m_Pct = "";
private double m_Value;
        #endregion

        #region CONSTRUCTORS
        public PConfig_AcuteLossWep() { }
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
                // Formats and reparses the Guid, which stores a value equal to the one assigned.
                string guid = value.ToString();
                this.m_ID = Guid.Parse(guid);
            }
        }

        public string Season
        {
            get { return this.m_Season; }
            set
            {
                // Keeps the field non-null, so callers can read it without null checks; Source and
                // Pct follow the same rule.
                string strSeason = value == null ? "" : value;
                this.m_Season = strSeason;
            }
        }

        public string Source
        {
            get { return this.m_Source; }
            set
            {
                string strSource = value == null ? "" : value;
                this.m_Source = strSource;
            }
        }

        public string Pct
        {
            get { return this.m_Pct; }
            set
            {
                string strPct = value == null ? "" : value;
                this.m_Pct = strPct;
            }
        }

        public double Value
        {
            get { return this.m_Value; }
            set { this.m_Value = value; }
        }
        #endregion

        #region PUBLIC METHODS
        public void Validate()
        {
            if (Season == null) Season = "";
            if (Source == null) Source = "";
            if (Pct == null) Pct = "";
        }

        /// <summary>
        /// Strings compare ordinally and case-sensitively, so Season "Spring" and "spring" make two
        /// objects unequal even with the same ID.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj == null || GetType() != obj.GetType())
            {
                return false;
            }

            return this.ID == ((PConfig_AcuteLossWep)obj).ID && 
                   this.Season == ((PConfig_AcuteLossWep)obj).Season && 
                   this.Source == ((PConfig_AcuteLossWep)obj).Source && 
                   this.Pct == ((PConfig_AcuteLossWep)obj).Pct && 
                   this.Value == ((PConfig_AcuteLossWep)obj).Value;
        }

        /// <summary>
        /// Uses ID alone, which Equals also requires to match, so equal objects share a hash.
        /// </summary>
        public override int GetHashCode()
        {
            return this.ID.GetHashCode();
        }
        #endregion

        #region MAPPER
        /// <summary>
        /// Private, so only Reader can create it.
        /// </summary>
        private class Mapper : MapperBase<PConfig_AcuteLossWep>
        {
            protected override PConfig_AcuteLossWep Map(IDataRecord record)
            {
                try
                {
                    PConfig_AcuteLossWep item = new PConfig_AcuteLossWep();
                    string strVal = null;

                    #region SET PROPERTIES
                    try { strVal = record["ID"].ToString(); }
                    catch
                    {
                        // Guid generation should never be needed, but it's there just in case.
                        strVal = Guid.NewGuid().ToString();
                    }
                    // A DBNull ID gives an empty string, which is replaced by the default Guid. A
                    // longer string that fails TryParse leaves the random ID in place.
                    if (strVal.Length < 36)
                    {
                        Guid temp = new Guid();
                        strVal = temp.ToString();
                    }
                    Guid gval;
                    if (Guid.TryParse(strVal, out gval)) { item.ID = gval; }

                    // DBNull.ToString() returns an empty string, so a null cell and a missing
                    // column both give "".
                    try { strVal = record["Season"].ToString(); }
                    catch
                    {
                        strVal = "";
                    }
                    item.Season = strVal;

                    try { strVal = record["Source"].ToString(); }
                    catch
                    {
                        strVal = "";
                    }
                    item.Source = strVal;

                    // Pct keeps the column's text without numeric parsing, so "25" and "25.0" are
                    // different values to Equals.
                    try { strVal = record["Pct"].ToString(); }
                    catch
                    {
                        strVal = "";
                    }
                    item.Pct = strVal;

                    // Value is the only column here that can throw. Non-numeric text fails the
                    // row, while DBNull or a missing column becomes 0.
                    try { strVal = record["Value"].ToString(); }
                    catch
                    {
                        strVal = (0d).ToString();
                    }
                    item.Value = string.IsNullOrEmpty(strVal) ? 0d : Convert.ToDouble(strVal);

                    #endregion

                    // This is cleared after all setters run, so a mapped object reports no pending
                    // changes.
                    item.IsDirty = false;

                    return item;
                }
                catch { throw; }
            }
        }
        #endregion

        #region READER
        /// <summary>
        /// Entry point for loading rows. It only supplies the Mapper, and the connection string can
        /// be given at construction or left unset.
        /// </summary>
        public class Reader : SnapPlusReaderBase<PConfig_AcuteLossWep>
        {
            protected override MapperBase<PConfig_AcuteLossWep> GetMapper()
            {
                MapperBase<PConfig_AcuteLossWep> mapper = new Mapper();
                return mapper;
            }
            public Reader() { }
            public Reader(string connectionString) { ConnectionString = connectionString; }
        }
        #endregion

    }
}

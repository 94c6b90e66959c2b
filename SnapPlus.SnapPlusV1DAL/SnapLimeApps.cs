/*
 * Holds one SnapLimeApps record and loads such records from database rows. Each record is keyed by
 * client, farm, field and season year, and carries a name, season text, NI value and rate. The
 * nested Reader gives its base class a private Mapper. Map reads each column of an IDataRecord as
 * text, falls back to "" or zero where needed, converts the numbers and then clears IsDirty. Every
 * property setter sets IsDirty, so a record stays dirty from construction or any change until Map
 * or a caller resets it. Equals and GetHashCode both use all nine data fields.
 */
using System;
using System.Data;
using System.Data.Common;
using BasicDAL.Abstract;
 
 
namespace SnapPlus.SnapPlusV1DAL
{
    #region Layout
    public partial class SnapLimeApps : SnapPlusBase<SnapLimeApps>
    {
        #region Fields
        /// <summary>
        /// Starts true, so a newly constructed record counts as unsaved. Map sets it to false only
        /// after filling every field.
        /// </summary>
        private bool m_isDirty = true;
        /// <summary>
        /// String fields start as "" rather than null, so GetHashCode can call string members even
        /// on a fresh object.
        /// </summary>
        private string m_clientID = "";
        private string m_farmID = "";
        private string m_fieldID = "";
        private int m_seasonYear;
        private string m_limeAppID = "";
        private string m_limeAppName = "";
        private string m_limeAppSeason = "";
        private double m_limeAppNI;
        private double m_limeAppRate;
        #endregion
 
        #region Constructor(s)
        public SnapLimeApps()
        { }
        #endregion
 
        #region Properties
        /// <summary>
        /// The setter of every other property sets this to true, even when the new value equals the
        /// old one. Only explicit assignment clears it.
        /// </summary>
        public bool IsDirty
        {
            get
            {
                return m_isDirty;
            }
            set
            {
                m_isDirty = value;
            }
        }
        public string clientID
        {
            get
            {
                return m_clientID;
            }
            set
            {
                // Null is stored as "", which keeps every string field non-null for Equals and
                // GetHashCode.
                string temp = value ?? "";
                m_clientID = temp;
                this.IsDirty = true;           
            }
        }
        public string farmID
        {
            get
            {
                return m_farmID;
            }
            set
            {
                string temp = value ?? "";
                m_farmID = temp;
                this.IsDirty = true;           
            }
        }
        public string fieldID
        {
            get
            {
                return m_fieldID;
            }
            set
            {
                string temp = value ?? "";               
                m_fieldID = temp;
                this.IsDirty = true;           
            }
        }
        public int seasonYear
        { 
            get
            {
               return m_seasonYear;
            }
            set
            {
                m_seasonYear = value;
                this.IsDirty = true;           
            }
        }
        public string limeAppID
        {
            get
            {
                return m_limeAppID;
            }
            set
            {
                string temp = value ?? "";
                m_limeAppID = temp;
                this.IsDirty = true;           
            }
        }
        public string limeAppName
        {
            get
            {
                return m_limeAppName;
            }
            set
            {
                string temp = value ?? "";
                m_limeAppName = temp;
                this.IsDirty = true;           
            }
        }
        public string limeAppSeason
        {
            get
            {
                return m_limeAppSeason;
            }
            set
            {
                string temp = value ?? "";
                m_limeAppSeason = temp;
                this.IsDirty = true;           
            }
        }
        public double limeAppNI
        {
            get
            {
               return m_limeAppNI;
            }
            set
            {
                m_limeAppNI = value;
                this.IsDirty = true;           
            }
        }
        public double limeAppRate
        {
            get
            {
               return m_limeAppRate;
            }
            set
            {
                m_limeAppRate = value;
                this.IsDirty = true;           
            }
        }
        #endregion
 
        #region Methods
        /// <summary>
        /// Only the six string properties are checked, because seasonYear and the doubles are value
        /// types. Any assignment made here goes through a setter and marks the record dirty.
        /// </summary>
        public void Validate()
        {
            if (clientID == null)
                clientID = "";
            if (farmID == null)
                farmID = "";
            if (fieldID == null)
                fieldID = "";
            if (limeAppID == null)
                limeAppID = "";
            if (limeAppName == null)
                limeAppName = "";
            if (limeAppSeason == null)
                limeAppSeason = "";
        }
        /// <summary>
        /// The other object must have exactly the same runtime type. Strings compare by value, and
        /// the doubles use exact ==, so 0.1 + 0.2 and 0.3 count as different.
        /// </summary>
        public override bool Equals(Object obj)
        {
            if (obj == null || this.GetType() != obj.GetType()) return false;
            return (this.clientID == ((SnapLimeApps)obj).clientID &&
                    this.farmID == ((SnapLimeApps)obj).farmID &&
                    this.fieldID == ((SnapLimeApps)obj).fieldID &&
                    this.seasonYear == ((SnapLimeApps)obj).seasonYear &&
                    this.limeAppID == ((SnapLimeApps)obj).limeAppID &&
                    this.limeAppName == ((SnapLimeApps)obj).limeAppName &&
                    this.limeAppSeason == ((SnapLimeApps)obj).limeAppSeason &&
                    this.limeAppNI == ((SnapLimeApps)obj).limeAppNI &&
                    this.limeAppRate == ((SnapLimeApps)obj).limeAppRate);
        }
        /// <summary>
        /// XORs the hashes of the same nine fields that Equals compares, so equal records always
        /// hash alike. Changing a field after using the record as a hash key changes its hash.
        /// </summary>
        public override int GetHashCode()
        {
            return 0 ^ clientID.GetHashCode() ^ farmID.GetHashCode() ^ fieldID.GetHashCode() ^ seasonYear.GetHashCode() ^ limeAppID.GetHashCode() ^ limeAppName.GetHashCode() ^ limeAppSeason.GetHashCode() ^ limeAppNI.GetHashCode() ^ limeAppRate.GetHashCode();
        }
        #endregion
    }
    #endregion
 
    #region Mapper
    partial class SnapLimeApps
    {
        private class Mapper : MapperBase<SnapLimeApps>
        {
            /// <summary>
            /// When a column lookup throws, the value falls back to "" or zero. A DBNull column
            /// gives "" from ToString, which the numeric fields turn into "0". Conversion errors
            /// pass to the caller unchanged through the outer rethrow.
            /// </summary>
            protected override SnapLimeApps Map(IDataRecord record)
            {
                try
                {
                    SnapLimeApps item = new SnapLimeApps();
                    String val;
                    try { val = record["clientID"].ToString(); }
                    catch { val = ""; }
                    item.clientID = val;
                    try { val = record["farmID"].ToString(); }
                    catch { val = ""; }
                    item.farmID = val;
                    try { val = record["fieldID"].ToString(); }
                    catch { val = ""; }
                    item.fieldID = val;
                    // Example: a DBNull seasonYear gives "", becomes "0" and loads as 0. Text such
                    // as "abc" makes Convert.ToInt32 throw a FormatException.
                    try { val = record["seasonYear"].ToString(); }
                    catch { val = 0.ToString(); }
                    if (val == "") val = "0";
                   item.seasonYear = Convert.ToInt32(val);
                    try { val = record["limeAppID"].ToString(); }
                    catch { val = ""; }
                    item.limeAppID = val;
                    try { val = record["limeAppName"].ToString(); }
                    catch { val = ""; }
                    item.limeAppName = val;
                    try { val = record["limeAppSeason"].ToString(); }
                    catch { val = ""; }
                    item.limeAppSeason = val;
                    try { val = record["limeAppNI"].ToString(); }
                    catch { val = 0.0.ToString(); }
                    if (val == "") val = "0";
                    item.limeAppNI = Convert.ToDouble(val);
                    try { val = record["limeAppRate"].ToString(); }
                    catch { val = 0.0.ToString(); }
                    if (val == "") val = "0";
                    item.limeAppRate = Convert.ToDouble(val);
                     // Must come after all the setters, because each of them set IsDirty to true.
                     item.IsDirty = false;
                    return item;               
                }
                catch
                {
                  throw;
                }
            }
        }
        /// <summary>
        /// Loads SnapLimeApps objects by handing this file's private Mapper to the base reader
        /// through GetMapper.
        /// </summary>
        public class Reader : SnapPlusReaderBase<SnapLimeApps>
        {
            protected override MapperBase<SnapLimeApps> GetMapper()
            {
                return new SnapLimeApps.Mapper();
            }
            public Reader()
            { }
            /// <summary>
            /// Sets the base reader's ConnectionString from the argument.
            /// </summary>
            public Reader(string connectionString)
            {
                this.ConnectionString = connectionString;
            }
        }
    }
    #endregion
}

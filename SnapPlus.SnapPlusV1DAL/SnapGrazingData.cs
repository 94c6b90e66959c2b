/*
 * Holds one grazing record for a field and season, tracks whether it has changed since it was
 * loaded, and builds such records from data rows. The nested Reader gives the base reader a
 * private Mapper. That Mapper reads each column by name into a new instance through the public
 * setters and then clears the dirty flag. Equality and hashing cover the eleven data fields but
 * not the dirty flag, so a loaded copy and an edited copy with the same values compare equal. The
 * string setters keep string fields non-null, which the hash code depends on.
 */
using System;
using System.Data;
using BasicDAL.Abstract;

//PROGRAM DESCRIPTION
//
//DESCRIPTION: Class contains grazing data.
//
//ASSUMPTIONS: None
//

namespace SnapPlus.SnapPlusV1DAL
{
    public class SnapGrazingData : SnapPlusBase<SnapGrazingData>
    {
        #region Members
        private string m_fieldID = "";
        private int m_seasonYear = 0;
        private int m_grazingAppID = 0;
        private string m_clientID = "";
        private string m_farmID = "";
        private string m_grazingAnimalGroup = "";
        private string m_grazingAnimalType = "";
        private int m_grazingAnimalNumber = 0;
        private int m_grazingPaddockDays = 0;
        private int m_grazingPaddockPctTime = 0;
        private int m_grazingNumberOfPaddocks = 0;
        /// <summary>
        /// Starts true, so a freshly constructed item counts as changed; only an explicit set or
        /// the Mapper's final step clears it.
        /// </summary>
        private bool m_isDirty = true;
        #endregion
        public SnapGrazingData() : base() { }
        #region Properties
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
        public string fieldID
        {
            get
            {
                return m_fieldID;
            }
            set
            {
                // Null becomes "", so every string field stays non-null for Equals and
                // GetHashCode. Each setter also marks the item dirty, even when the new value
                // equals the old one.
                m_fieldID = value ?? ""; IsDirty = true;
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
                m_seasonYear = value; IsDirty = true;
            }
        }
        public int grazingAppID
        {
            get
            {
                return m_grazingAppID;
            }
            set
            {
                m_grazingAppID = value; IsDirty = true;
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
                m_clientID = value ?? ""; IsDirty = true;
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
                m_farmID = value ?? ""; IsDirty = true;
            }
        }
        public string grazingAnimalGroup
        {
            get
            {
                return m_grazingAnimalGroup;
            }
            set
            {
                m_grazingAnimalGroup = value ?? ""; IsDirty = true;
            }
        }
        public string grazingAnimalType
        {
            get
            {
                return m_grazingAnimalType;
            }
            set
            {
                m_grazingAnimalType = value ?? ""; IsDirty = true;
            }
        }
        public int grazingAnimalNumber
        {
            get
            {
                return m_grazingAnimalNumber;
            }
            set
            {
                m_grazingAnimalNumber = value; IsDirty = true;
            }
        }
        public int grazingPaddockDays
        {
            get
            {
                return m_grazingPaddockDays;
            }
            set
            {
                m_grazingPaddockDays = value; IsDirty = true;
            }
        }
        public int grazingPaddockPctTime
        {
            get
            {
                return m_grazingPaddockPctTime;
            }
            set
            {
                // Stored as given: no range is enforced on this or any other int setter, so
                // negative or very large values are kept.
                m_grazingPaddockPctTime = value; IsDirty = true;
            }
        }
        public int grazingNumberOfPaddocks
        {
            get
            {
                return m_grazingNumberOfPaddocks;
            }
            set
            {
                m_grazingNumberOfPaddocks = value; IsDirty = true;
            }
        }
        #endregion
        /// <summary>
        /// Replaces any null string property with "" through the setters, which also marks the item
        /// dirty whenever a replacement is made.
        /// </summary>
        public void Validate()
        {
            //
            // Make sure no nulls exist in string properties.  Replace with empty strings.
            //
            if (fieldID == null) { fieldID = ""; }
            if (clientID == null) { clientID = ""; }
            if (farmID == null) { farmID = ""; }
            if (grazingAnimalGroup == null) { grazingAnimalGroup = ""; }
            if (grazingAnimalType == null) { grazingAnimalType = ""; }
        }
        public override bool Equals(object obj)
        {
            // Comparing GetType exactly means a derived type never equals a base instance, even
            // with identical fields. IsDirty is left out, so load state does not affect equality.
            if (obj == null || this.GetType() != obj.GetType())
                return false;
            else
                return (fieldID == ((SnapGrazingData)obj).fieldID &&
                        seasonYear == ((SnapGrazingData)obj).seasonYear &&
                        grazingAppID == ((SnapGrazingData)obj).grazingAppID &&
                        clientID == ((SnapGrazingData)obj).clientID &&
                        farmID == ((SnapGrazingData)obj).farmID &&
                        grazingAnimalGroup == ((SnapGrazingData)obj).grazingAnimalGroup &&
                        grazingAnimalType == ((SnapGrazingData)obj).grazingAnimalType &&
                        grazingAnimalNumber == ((SnapGrazingData)obj).grazingAnimalNumber &&
                        grazingPaddockDays == ((SnapGrazingData)obj).grazingPaddockDays &&
                        grazingPaddockPctTime == ((SnapGrazingData)obj).grazingPaddockPctTime &&
                        grazingNumberOfPaddocks == ((SnapGrazingData)obj).grazingNumberOfPaddocks);
        }

        public override int GetHashCode()
        {
            // XORs the same eleven fields that Equals compares, so equal objects always hash
            // alike; the leading 0 changes nothing.
            return 0 ^
                   fieldID.GetHashCode() ^
                   seasonYear.GetHashCode() ^
                   grazingAppID.GetHashCode() ^
                   clientID.GetHashCode() ^
                   farmID.GetHashCode() ^
                   grazingAnimalGroup.GetHashCode() ^
                   grazingAnimalType.GetHashCode() ^
                   grazingAnimalNumber.GetHashCode() ^
                   grazingPaddockDays.GetHashCode() ^
                   grazingPaddockPctTime.GetHashCode() ^
                   grazingNumberOfPaddocks.GetHashCode();
        }

        #region Implementations

        /// <summary>
        /// Builds one SnapGrazingData from a row. Missing columns fall back to "" or 0. Integer
        /// columns holding a DBNull read as "" and are mapped to 0.
        /// </summary>
        private class Mapper : MapperBase<SnapGrazingData>
        {
            /// <summary>
            /// Fills the item through the public setters, so the null-to-"" rule and dirty marking
            /// apply during loading as well.
            /// </summary>
            protected override SnapGrazingData Map(IDataRecord record)
            {
                try
                {
                    SnapGrazingData item = new SnapGrazingData();
                    // One buffer is reused for every column; each try assigns it before use, so no
                    // value carries over from the previous column.
                    string recOrdStr = null;
                    // A missing column makes the indexer throw; the catch turns that into "" for
                    // string fields.
                    try { recOrdStr = record["fieldID"].ToString(); }
                    catch { recOrdStr = ""; }
                    item.fieldID = recOrdStr;
                    try { recOrdStr = record["seasonYear"].ToString(); }
                    catch { recOrdStr = (0).ToString(); }
                    // Text that is not a whole number, such as "abc", makes Convert.ToInt32 throw
                    // a FormatException. Nothing catches it per column, so it leaves Map through
                    // the outer rethrow.
                    item.seasonYear = recOrdStr == "" ? 0 : Convert.ToInt32(recOrdStr);
                    try { recOrdStr = record["grazingAppID"].ToString(); }
                    catch { recOrdStr = (0).ToString(); }
                    item.grazingAppID = recOrdStr == "" ? 0 : Convert.ToInt32(recOrdStr);
                    try { recOrdStr = record["clientID"].ToString(); }
                    catch { recOrdStr = ""; }
                    item.clientID = recOrdStr;
                    try { recOrdStr = record["farmID"].ToString(); }
                    catch { recOrdStr = ""; }
                    item.farmID = recOrdStr;
                    try { recOrdStr = record["grazingAnimalGroup"].ToString(); }
                    catch { recOrdStr = ""; }
                    item.grazingAnimalGroup = recOrdStr;
                    try { recOrdStr = record["grazingAnimalType"].ToString(); }
                    catch { recOrdStr = ""; }
                    item.grazingAnimalType = recOrdStr;
                    try { recOrdStr = record["grazingAnimalNumber"].ToString(); }
                    catch { recOrdStr = (0).ToString(); }
                    item.grazingAnimalNumber = recOrdStr == "" ? 0 : Convert.ToInt32(recOrdStr);
                    try { recOrdStr = record["grazingPaddockDays"].ToString(); }
                    catch { recOrdStr = (0).ToString(); }
                    item.grazingPaddockDays = recOrdStr == "" ? 0 : Convert.ToInt32(recOrdStr);
                    try { recOrdStr = record["grazingPaddockPctTime"].ToString(); }
                    catch { recOrdStr = (0).ToString(); }
                    item.grazingPaddockPctTime = recOrdStr == "" ? 0 : Convert.ToInt32(recOrdStr);
                    try { recOrdStr = record["grazingNumberOfPaddocks"].ToString(); }
                    catch { recOrdStr = (0).ToString(); }
                    item.grazingNumberOfPaddocks = recOrdStr == "" ? 0 : Convert.ToInt32(recOrdStr);
                    // This step must come last. Every setter above marked the item dirty, so
                    // clearing the flag here makes a freshly loaded row read as unchanged.
                    item.IsDirty = false;
                    return item;
                }
                catch { throw; }
            }
        }

        public class Reader : SnapPlusReaderBase<SnapGrazingData>
        {
            /// <summary>
            /// Returns a new private Mapper on each call, which is how this reader turns rows into
            /// SnapGrazingData.
            /// </summary>
            protected override MapperBase<SnapGrazingData> GetMapper()
            {
                return new SnapGrazingData.Mapper();
            }
            public Reader() { }
            /// <summary>
            /// Stores the given connection string on the base; the parameterless constructor sets
            /// no connection string here.
            /// </summary>
            public Reader(string connectionString)
            {
                base.ConnectionString = connectionString;
            }
        }
        #endregion
    }
}

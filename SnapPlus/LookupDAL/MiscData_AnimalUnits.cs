/*
 * Holds one row of an animal lookup table keyed by a Guid: three text descriptors (AnimalGroup,
 * AnimalName, AnimalLabel), an AnimalType, and two double factors, EqFactorNR243 and
 * EqFactorFederal. The nested Reader hands the private Mapper to its base reader, and the Mapper
 * builds each entity from an IDataRecord, using "" or 0 when a column is missing or null. Every
 * setter marks the entity dirty, and Map clears the flag after the last assignment. Equals covers
 * every persisted field, while GetHashCode relies on ID alone.
 */
using SnapPlus.Utility;
using System;

namespace SnapPlus.LookupDAL
{
    public class MiscData_AnimalUnits : SnapPlusBase<MiscData_AnimalUnits>
    {
        public MiscData_AnimalUnits() { }

        #region Persistable Properties

        /// <summary>
        /// True for a newly built instance. Map sets it to false after loading, and any setter call
        /// afterwards makes it true again.
        /// </summary>
        private bool m_isDirty = true;
        public bool IsDirty
        {
            set { m_isDirty = value; }
            get { return m_isDirty; }
        }

        /// <summary>
        /// Gets a random value on construction, which Map keeps when the stored ID cannot be
        /// parsed.
        /// </summary>
        private Guid m_ID = Guid.NewGuid();
        public Guid ID
        {
            // Converting to a string and parsing it back returns the same Guid. Then the entity is
            // marked dirty.
            set
            {
                string str = value.ToString();
                m_ID = Guid.Parse(str);
                IsDirty = true;
            }
            get { return m_ID; }
        }

        private string m_AnimalGroup = "";
        public string AnimalGroup
        {
            set
            {
                // A null is stored as "", so none of the string properties returns null.
                string str = value ?? ""; m_AnimalGroup = str;
                IsDirty = true;
            }
            get { return m_AnimalGroup; }
        }

        private string m_AnimalName = "";
        public string AnimalName
        {
            set
            {
                string str = value ?? ""; m_AnimalName = str;
                IsDirty = true;
            }
            get { return m_AnimalName; }
        }

        private string m_AnimalLabel = "";
        public string AnimalLabel
        {
            set
            {
                string str = value ?? ""; m_AnimalLabel = str;
                IsDirty = true;
            }
            get { return m_AnimalLabel; }
        }

        /// <summary>
        /// Like EqFactorFederal, this becomes 0 in Map when its column is missing or null, and it
        /// is compared with == in Equals.
        /// </summary>
        private double m_EqFactorNR243;
        public double EqFactorNR243
        {
            set
            {
                m_EqFactorNR243 = value;
                IsDirty = true;
            }
            get { return m_EqFactorNR243; }
        }

        private double m_EqFactorFederal;
        public double EqFactorFederal
        {
            set
            {
                m_EqFactorFederal = value;
                IsDirty = true;
            }
            get { return m_EqFactorFederal; }
        }

        private string m_AnimalType = "";
        public string AnimalType
        {
            set
            {
                string str = value ?? ""; m_AnimalType = str;
                IsDirty = true;
            }
            get { return m_AnimalType; }
        }
        #endregion // Persistable Properties

        public void Validate()
        {
            if (AnimalGroup == null) { AnimalGroup = ""; }
            if (AnimalName == null) { AnimalName = ""; }
            if (AnimalLabel == null) { AnimalLabel = ""; }
            if (AnimalType == null) { AnimalType = ""; }
        }

        #region Common Methods
        /// <summary>
        /// The string comparisons are ordinal and case-sensitive, so "Dairy" and "dairy" differ.
        /// IsDirty plays no part. A NaN in either factor makes the entity unequal even to itself.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj == null || this.GetType() != obj.GetType())
            {
                return false;
            }
            return this.ID == ((MiscData_AnimalUnits)obj).ID &&
                this.AnimalGroup == ((MiscData_AnimalUnits)obj).AnimalGroup &&
                this.AnimalName == ((MiscData_AnimalUnits)obj).AnimalName &&
                this.AnimalLabel == ((MiscData_AnimalUnits)obj).AnimalLabel &&
                this.EqFactorNR243 == ((MiscData_AnimalUnits)obj).EqFactorNR243 &&
                this.EqFactorFederal == ((MiscData_AnimalUnits)obj).EqFactorFederal &&
                this.AnimalType == ((MiscData_AnimalUnits)obj).AnimalType;
        }

        /// <summary>
        /// Matches Equals, since two equal entities always have the same ID and therefore the same
        /// hash.
        /// </summary>
        public override int GetHashCode()
        {
            return this.ID.GetHashCode();
        }
        #endregion


        #region Mapper

        private class Mapper : global::BasicDAL.Abstract.MapperBase<MiscData_AnimalUnits>
        {
            protected override MiscData_AnimalUnits Map(System.Data.IDataRecord record)
            {
                try
                {
                    MiscData_AnimalUnits ent = new MiscData_AnimalUnits();
                    string buf = null;
                    Guid parsedID;
                    // A missing ID column gives a random Guid. An empty or short string, as from
                    // DBNull, is replaced by the default Guid's text. Text that still fails to
                    // parse leaves the constructor's random ID.
                    try { buf = record["ID"].ToString(); }
                    catch { buf = Guid.NewGuid().ToString(); }
                    if (buf.Length < 36) { buf = new Guid().ToString(); }
                    if (Guid.TryParse(buf, out parsedID)) { ent.ID = parsedID; }
                    try { buf = record["AnimalGroup"].ToString(); }
                    catch { buf = ""; }
                    ent.AnimalGroup = buf;
                    try { buf = record["AnimalName"].ToString(); }
                    catch { buf = ""; }
                    ent.AnimalName = buf;
                    try { buf = record["AnimalLabel"].ToString(); }
                    catch { buf = ""; }
                    ent.AnimalLabel = buf;
                    try { buf = record["EqFactorNR243"].ToString(); }
                    catch { buf = (0).ToString(); }
                    // For example, a null EqFactorNR243 reads as "", becomes "0" and ends as 0.0.
                    // A stored 1.4 is written and parsed back in the current culture.
                    if (buf == "") { buf = "0"; }
                    ent.EqFactorNR243 = Convert.ToDouble(buf);
                    try { buf = record["EqFactorFederal"].ToString(); }
                    catch { buf = (0).ToString(); }
                    if (buf == "") { buf = "0"; }
                    ent.EqFactorFederal = Convert.ToDouble(buf);
                    try { buf = record["AnimalType"].ToString(); }
                    catch { buf = ""; }
                    ent.AnimalType = buf;
                    // Placed after every assignment because each setter call above set IsDirty to
                    // true.
                    ent.IsDirty = false;
                    return ent;
                }
                catch { throw; }
            }
        }
        #endregion Mapper


        #region Reader

        public class Reader : SnapPlusReaderBase<MiscData_AnimalUnits>
        {
            /// <summary>
            /// Gives the base reader the private Mapper, which it cannot create itself.
            /// </summary>
            protected override global::BasicDAL.Abstract.MapperBase<MiscData_AnimalUnits> GetMapper()
            {
                return new MiscData_AnimalUnits.Mapper();
            }

            public Reader() { }

            /// <summary>
            /// Sets the inherited ConnectionString. The parameterless constructor keeps whatever
            /// value the base class sets.
            /// </summary>
            public Reader(string connectionString)
            {
                ConnectionString = connectionString;
            }
        }
        #endregion // Reader

    }
}

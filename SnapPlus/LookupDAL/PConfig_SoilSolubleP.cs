/*
 * Holds one row pairing a RunoffName and a SubsoilFertilityGroup text with a numeric Runoff value,
 * keyed by a Guid ID. Setters turn null text into an empty string and flag the row as dirty. The
 * nested Mapper fills a row from an IDataRecord, defaulting missing or empty columns. It then
 * clears the dirty flag, and the nested Reader exposes that private Mapper through GetMapper.
 */
using System;

using BasicDAL.Abstract;
using System.Data;


namespace SnapPlus.LookupDAL
{
    public class PConfig_SoilSolubleP : SnapPlusBase<PConfig_SoilSolubleP>
    {
        #region private member data
        /// <summary>
        /// Random at construction. Mapper keeps it when a stored ID of 36 or more characters is not
        /// a valid Guid.
        /// </summary>
        private Guid m_ID = Guid.NewGuid();
        private string m_RunoffName = "";
        private string m_SubsoilFertilityGroup = "";
        private double m_Runoff;
        /// <summary>
        /// A new row starts dirty. Mapper is what resets it after filling a row from the database.
        /// </summary>
        private bool m_isDirty = true;
        #endregion

        #region constructor
        public PConfig_SoilSolubleP()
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
                // The string round trip returns the same Guid, so the stored value equals the
                // assigned one.
                this.m_ID = System.Guid.Parse(s);
                this.IsDirty = true;
            }
        }

        public string RunoffName
        {
            get
            {
                return this.m_RunoffName;
            }
            set
            {
                // Null is stored as "", keeping both text properties non-null for Equals.
                string val = value ?? "";
                this.m_RunoffName = val;
                this.IsDirty = true;
            }
        }

        public string SubsoilFertilityGroup
        {
            get
            {
                return this.m_SubsoilFertilityGroup;
            }
            set
            {
                string val = value ?? "";
                this.m_SubsoilFertilityGroup = val;
                this.IsDirty = true;
            }
        }

        public double Runoff
        {
            get
            {
                return this.m_Runoff;
            }
            set
            {
                this.m_Runoff = value;
                this.IsDirty = true;
            }
        }
        #endregion

        #region validator
        /// <summary>
        /// Ensures both text properties are non-null afterwards. Runoff is left as is.
        /// </summary>
        public void Validate()
        {
            if (this.RunoffName == null)
            {
                this.RunoffName = "";
            }

            if (this.SubsoilFertilityGroup == null)
            {
                this.SubsoilFertilityGroup = "";
            }
        }
        #endregion

        #region BasicDAL.Abstract MEMBERS
        #region Equals and GetHashCode
        /// <summary>
        /// Compares the property values of this and another PConfig_SoilSolubleP.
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
            // Text compares ordinally and case-sensitively, and Runoff with exact double equality.
            // Two rows differing only in the letter case of RunoffName are therefore not equal.
            return
                this.ID == ((PConfig_SoilSolubleP)obj).ID &&
                this.RunoffName == ((PConfig_SoilSolubleP)obj).RunoffName &&
                this.SubsoilFertilityGroup == ((PConfig_SoilSolubleP)obj).SubsoilFertilityGroup &&
                this.Runoff == ((PConfig_SoilSolubleP)obj).Runoff
            ;
        }

        public override int GetHashCode()
        {
            // Only the ID is hashed, which is consistent with Equals since equal rows share an ID.
            return this.ID.GetHashCode();
        }
        #endregion

        #region Mapper
        private class Mapper : MapperBase<PConfig_SoilSolubleP>
        {
            protected override PConfig_SoilSolubleP Map(IDataRecord record)
            {
                try
                {
                    PConfig_SoilSolubleP obj = new PConfig_SoilSolubleP();
                    string val; // scratch

                    val = null;
                    Guid guid;
                    try
                    {
                        // A missing column or a null value makes this throw. The catch then uses a
                        // new random Guid.
                        val = record["ID"].ToString();
                    }
                    catch
                    {
                        guid = System.Guid.NewGuid();
                        val = guid.ToString();
                    }
                    // An empty value from a database null becomes the default Guid from new
                    // Guid(). The same happens to a 32-digit Guid without hyphens.
                    if (val.Length < 36)
                    {
                        guid = new System.Guid();
                        val = guid.ToString();
                    }
                    if (System.Guid.TryParse(val, out guid))
                    {
                        obj.ID = guid;
                    }
                    // A null column becomes "" through ToString, the same as a missing column.
                    try { val = record["RunoffName"].ToString(); } catch { val = ""; }
                    obj.RunoffName = val;
                    try { val = record["SubsoilFertilityGroup"].ToString(); } catch { val = ""; }
                    obj.SubsoilFertilityGroup = val;
                    // Missing gives "0", null gives "" and then "0", so Runoff loads as 0.0 in
                    // both cases. Unparseable text throws FormatException out of Map.
                    try { val = record["Runoff"].ToString(); } catch { val = 0.00.ToString(); }
                    if (val == "") val = "0";
                    obj.Runoff = Convert.ToDouble(val);

                    // Reset after all setters ran, so the loaded row reports no changes.
                    obj.IsDirty = false;
                    return obj;
                }
                catch
                {
                    // Rethrows with the original stack trace.
                    throw;
                }
            }
        }
        #endregion
        #endregion

        #region Reader
        public class Reader : SnapPlusReaderBase<PConfig_SoilSolubleP>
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
            protected override MapperBase<PConfig_SoilSolubleP> GetMapper()
            {
                // Each call creates a new, stateless Mapper.
                return new PConfig_SoilSolubleP.Mapper();
            }
            #endregion
        }
        #endregion
    }
}

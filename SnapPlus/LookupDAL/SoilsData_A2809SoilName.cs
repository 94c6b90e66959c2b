/*
 * Holds one soil row, keyed by a Guid ID. It carries state abbreviation and name, soil name,
 * subsoil group, GDD and subsoil sulfur as text, and integer Corn and Alfalfa values. Every setter
 * marks the row dirty, and text setters store null as an empty string. The nested Mapper reads
 * these nine columns from an IDataRecord, defaulting absent text to "" and absent or empty
 * integers to 0, then clears the dirty flag. The nested Reader is how callers obtain that private
 * Mapper, through GetMapper.
 */
using System;

using BasicDAL.Abstract;
using System.Data;


namespace SnapPlus.LookupDAL
{
    public class SoilsData_A2809SoilName : SnapPlusBase<SoilsData_A2809SoilName>
    {
        #region private member data
        /// <summary>
        /// Random at construction. Mapper keeps it when a stored ID of 36 or more characters fails
        /// to parse.
        /// </summary>
        private Guid m_ID = Guid.NewGuid();
        private string m_StateAbbr = "";
        private string m_StateName = "";
        private string m_SoilName = "";
        private string m_SubsoilGroup = "";
        /// <summary>
        /// GDD is kept as text, not a number. Any value it holds is stored and compared as a
        /// string.
        /// </summary>
        private string m_GDD = "";
        private string m_SubsoilSulfur = "";
        /// <summary>
        /// Corn and Alfalfa are 32-bit integers. Mapper rejects fractional text for them with a
        /// FormatException.
        /// </summary>
        private int m_Corn;
        private int m_Alfalfa;
        /// <summary>
        /// Starts true. Mapper clears it once a row has been fully loaded.
        /// </summary>
        private bool m_isDirty = true;
        #endregion

        #region constructor
        public SoilsData_A2809SoilName()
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
                // The string round trip returns the same Guid, so ID equals what was assigned.
                this.m_ID = System.Guid.Parse(s);
                this.IsDirty = true;
            }
        }

        public string StateAbbr
        {
            get
            {
                return this.m_StateAbbr;
            }
            set
            {
                // Null becomes "". This applies alike to all six text properties.
                string val = value ?? "";
                this.m_StateAbbr = val;
                this.IsDirty = true;
            }
        }

        public string StateName
        {
            get
            {
                return this.m_StateName;
            }
            set
            {
                string val = value ?? "";
                this.m_StateName = val;
                this.IsDirty = true;
            }
        }

        public string SoilName
        {
            get
            {
                return this.m_SoilName;
            }
            set
            {
                string val = value ?? "";
                this.m_SoilName = val;
                this.IsDirty = true;
            }
        }

        public string SubsoilGroup
        {
            get
            {
                return this.m_SubsoilGroup;
            }
            set
            {
                string val = value ?? "";
                this.m_SubsoilGroup = val;
                this.IsDirty = true;
            }
        }

        public string GDD
        {
            get
            {
                return this.m_GDD;
            }
            set
            {
                string val = value ?? "";
                this.m_GDD = val;
                this.IsDirty = true;
            }
        }

        public string SubsoilSulfur
        {
            get
            {
                return this.m_SubsoilSulfur;
            }
            set
            {
                string val = value ?? "";
                this.m_SubsoilSulfur = val;
                this.IsDirty = true;
            }
        }

        public int Corn
        {
            get
            {
                return this.m_Corn;
            }
            set
            {
                this.m_Corn = value;
                this.IsDirty = true;
            }
        }

        public int Alfalfa
        {
            get
            {
                return this.m_Alfalfa;
            }
            set
            {
                this.m_Alfalfa = value;
                this.IsDirty = true;
            }
        }
        #endregion

        #region validator
        /// <summary>
        /// Makes all six text properties non-null. Corn and Alfalfa are not checked.
        /// </summary>
        public void Validate()
        {
            if (this.StateAbbr == null)
            {
                this.StateAbbr = "";
            }

            if (this.StateName == null)
            {
                this.StateName = "";
            }

            if (this.SoilName == null)
            {
                this.SoilName = "";
            }

            if (this.SubsoilGroup == null)
            {
                this.SubsoilGroup = "";
            }

            if (this.GDD == null)
            {
                this.GDD = "";
            }

            if (this.SubsoilSulfur == null)
            {
                this.SubsoilSulfur = "";
            }
        }
        #endregion

        #region BasicDAL.Abstract MEMBERS
        #region Equals and GetHashCode
        /// <summary>
        /// Compares the property values of this and another SoilsData_A2809SoilName.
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
            // All nine data properties must match. Text compares ordinally and case-sensitively,
            // so "WI" and "wi" in StateAbbr differ.
            return
                this.ID == ((SoilsData_A2809SoilName)obj).ID &&
                this.StateAbbr == ((SoilsData_A2809SoilName)obj).StateAbbr &&
                this.StateName == ((SoilsData_A2809SoilName)obj).StateName &&
                this.SoilName == ((SoilsData_A2809SoilName)obj).SoilName &&
                this.SubsoilGroup == ((SoilsData_A2809SoilName)obj).SubsoilGroup &&
                this.GDD == ((SoilsData_A2809SoilName)obj).GDD &&
                this.SubsoilSulfur == ((SoilsData_A2809SoilName)obj).SubsoilSulfur &&
                this.Corn == ((SoilsData_A2809SoilName)obj).Corn &&
                this.Alfalfa == ((SoilsData_A2809SoilName)obj).Alfalfa
            ;
        }

        public override int GetHashCode()
        {
            // Hashes only the ID, which equal rows always share.
            return this.ID.GetHashCode();
        }
        #endregion

        #region Mapper
        private class Mapper : MapperBase<SoilsData_A2809SoilName>
        {
            protected override SoilsData_A2809SoilName Map(IDataRecord record)
            {
                try
                {
                    SoilsData_A2809SoilName obj = new SoilsData_A2809SoilName();
                    string val; // scratch

                    val = null;
                    Guid guid;
                    try
                    {
                        // A missing column or null value throws here, and the catch substitutes a
                        // new random Guid.
                        val = record["ID"].ToString();
                    }
                    catch
                    {
                        guid = System.Guid.NewGuid();
                        val = guid.ToString();
                    }
                    // A database null yields "", which becomes the default Guid from new Guid(). A
                    // 32-digit Guid without hyphens is also shorter than 36 and is replaced.
                    if (val.Length < 36)
                    {
                        guid = new System.Guid();
                        val = guid.ToString();
                    }
                    // Fails only for text of 36 or more characters that is not a Guid, leaving the
                    // random Guid from construction.
                    if (System.Guid.TryParse(val, out guid))
                    {
                        obj.ID = guid;
                    }
                    // Text columns are copied untrimmed. A null column gives "" through ToString,
                    // and a missing one gives "" from the catch.
                    try { val = record["StateAbbr"].ToString(); } catch { val = ""; }
                    obj.StateAbbr = val;
                    try { val = record["StateName"].ToString(); } catch { val = ""; }
                    obj.StateName = val;
                    try { val = record["SoilName"].ToString(); } catch { val = ""; }
                    obj.SoilName = val;
                    try { val = record["SubsoilGroup"].ToString(); } catch { val = ""; }
                    obj.SubsoilGroup = val;
                    try { val = record["GDD"].ToString(); } catch { val = ""; }
                    obj.GDD = val;
                    try { val = record["SubsoilSulfur"].ToString(); } catch { val = ""; }
                    obj.SubsoilSulfur = val;
                    // A missing column yields "0". A null column yields "", which the next line
                    // maps straight to 0 without parsing.
                    try { val = record["Corn"].ToString(); } catch { val = 0.ToString(); }
                    // Text such as "12" becomes 12. Text such as "12.5" or out-of-range digits
                    // throws FormatException or OverflowException out of Map.
                    obj.Corn = val.Length == 0 ? 0 : Convert.ToInt32(val);
                    try { val = record["Alfalfa"].ToString(); } catch { val = 0.ToString(); }
                    obj.Alfalfa = val.Length == 0 ? 0 : Convert.ToInt32(val);

                    // Cleared after all nine setters ran, so the loaded row reports no changes.
                    obj.IsDirty = false;
                    return obj;
                }
                catch
                {
                    // Rethrows with the original exception and stack trace.
                    throw;
                }
            }
        }
        #endregion
        #endregion

        #region Reader
        public class Reader : SnapPlusReaderBase<SoilsData_A2809SoilName>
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
            protected override MapperBase<SoilsData_A2809SoilName> GetMapper()
            {
                // Each call returns a new Mapper. It holds no state, so every record maps
                // independently.
                return new SoilsData_A2809SoilName.Mapper();
            }
            #endregion
        }
        #endregion
    }
}

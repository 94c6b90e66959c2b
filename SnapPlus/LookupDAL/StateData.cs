/*
 * Holds one row of state lookup data (FIPS codes, names, abbreviation, zone, rain station, length
 * and acreage) and loads it from a data reader. The nested Reader hands a private Mapper to its
 * base class, and the Mapper fills each property through its setter, defaulting missing text to ""
 * and empty numbers to 0, then clears IsDirty last. Equality compares all properties, and hashing
 * uses ID alone.
 */
using System;
using System.Data;
using BasicDAL.Abstract;

namespace SnapPlus.LookupDAL
{
    /// <summary>
    /// Setters coalesce null strings to "" and set IsDirty, the same pattern the mapped rows rely
    /// on when they clear the flag after loading.
    /// </summary>
    public class StateData : SnapPlusBase<StateData>
    {

        /// <summary>
        /// True for a newly constructed instance, and false only after the Mapper finishes a row or
        /// a caller resets it.
        /// </summary>
        private bool m_isDirty = true;
        public bool IsDirty { get { return m_isDirty; } set { m_isDirty = value; } }

        private Guid m_ID = Guid.NewGuid();
        private string m_StateFIPS = "";
        private string m_StateName = "";
        private string m_StateAbbrev = "";
        private string m_Name = "";
        private int m_Zone = 0;
        private string m_RainbinStation = "";
        private string m_Fips = "";
        private int m_LengthInMeters = 0;
        private double m_Acreage = 0;


        public StateData() { }

        /// <summary>
        /// The Guid is stored after a round trip through its string form, which yields the same
        /// value, and the object is marked dirty.
        /// </summary>
        public Guid ID { get { return m_ID; } set { string tmp = value.ToString(); m_ID = System.Guid.Parse(tmp); IsDirty = true; } }
        public string StateFIPS { get { return m_StateFIPS; } set { string tmp = value ?? ""; m_StateFIPS = tmp; IsDirty = true; } }
        public string StateName { get { return m_StateName; } set { string tmp = value ?? ""; m_StateName = tmp; IsDirty = true; } }
        public string StateAbbrev { get { return m_StateAbbrev; } set { string tmp = value ?? ""; m_StateAbbrev = tmp; IsDirty = true; } }
        public string Name { get { return m_Name; } set { string tmp = value ?? ""; m_Name = tmp; IsDirty = true; } }
        public int Zone { get { return m_Zone; } set { m_Zone = value; IsDirty = true; } }
        public string RainbinStation { get { return m_RainbinStation; } set { string tmp = value ?? ""; m_RainbinStation = tmp; IsDirty = true; } }
        public string Fips { get { return m_Fips; } set { string tmp = value ?? ""; m_Fips = tmp; IsDirty = true; } }
        public int LengthInMeters { get { return m_LengthInMeters; } set { m_LengthInMeters = value; IsDirty = true; } }
        public double Acreage { get { return m_Acreage; } set { m_Acreage = value; IsDirty = true; } }

        /// <summary>
        /// Only null strings are replaced, and the replacement goes through the setter, so it marks
        /// the instance dirty.
        /// </summary>
        public void Validate()
        {
            if (this.StateFIPS == null) { this.StateFIPS = ""; }
            if (this.StateName == null) { this.StateName = ""; }
            if (this.StateAbbrev == null) { this.StateAbbrev = ""; }
            if (this.Name == null) { this.Name = ""; }
            if (this.RainbinStation == null) { this.RainbinStation = ""; }
            if (this.Fips == null) { this.Fips = ""; }
        }


        /// <summary>
        /// Exact runtime type is required, and all ten properties must match, with Acreage compared
        /// by == so NaN never matches.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj == null || GetType() != obj.GetType()) { return false; }

            return (this.ID == ((StateData)obj).ID &&
                    this.StateFIPS == ((StateData)obj).StateFIPS &&
                    this.StateName == ((StateData)obj).StateName &&
                    this.StateAbbrev == ((StateData)obj).StateAbbrev &&
                    this.Name == ((StateData)obj).Name &&
                    this.Zone == ((StateData)obj).Zone &&
                    this.RainbinStation == ((StateData)obj).RainbinStation &&
                    this.Fips == ((StateData)obj).Fips &&
                    this.LengthInMeters == ((StateData)obj).LengthInMeters &&
                    this.Acreage == ((StateData)obj).Acreage);
        }

        /// <summary>
        /// Consistent with Equals, since equal instances always share an ID.
        /// </summary>
        public override int GetHashCode()
        {
            return ID.GetHashCode();
        }



        private class Mapper : MapperBase<StateData>
        {
            protected override StateData Map(IDataRecord record)
            {
                try
                {
                    StateData tClass = new StateData();
                    string tString = null;

                    // Missing ID column gives a random Guid; a DBNull ID ("") is under 36
                    // characters and becomes the default Guid.
                    try { tString = record["ID"].ToString(); } catch { tString = Guid.NewGuid().ToString(); }
                    if (tString.Length < 36)
                    {
                        tString = new Guid().ToString();
                    }
                    Guid tmpGUID;
                    // Text that fails to parse keeps the constructor's random ID.
                    if (Guid.TryParse(tString, out tmpGUID)) { tClass.ID = tmpGUID; }

                    try { tString = record["StateFIPS"].ToString(); } catch { tString = ""; }
                    tClass.StateFIPS = tString;

                    try { tString = record["StateName"].ToString(); } catch { tString = ""; }
                    tClass.StateName = tString;

                    try { tString = record["StateAbbrev"].ToString(); } catch { tString = ""; }
                    tClass.StateAbbrev = tString;

                    try { tString = record["Name"].ToString(); } catch { tString = ""; }
                    tClass.Name = tString;

                    // DBNull gives "" for integer columns, replaced by "0" before conversion.
                    try { tString = record["Zone"].ToString(); } catch { tString = 0.ToString(); }
                    if (tString == "") { tString = "0"; }
                    tClass.Zone = Convert.ToInt32(tString);

                    try { tString = record["RainbinStation"].ToString(); } catch { tString = ""; }
                    tClass.RainbinStation = tString;

                    try { tString = record["Fips"].ToString(); } catch { tString = ""; }
                    tClass.Fips = tString;

                    // Convert.ToInt32 throws on decimal text like "3.5", so LengthInMeters must
                    // hold whole numbers.
                    try { tString = record["LengthInMeters"].ToString(); } catch { tString = 0.ToString(); }
                    if (tString == "") { tString = "0"; }
                    tClass.LengthInMeters = Convert.ToInt32(tString);

                    // Parsed with the current culture; empty text (DBNull) becomes 0.0.
                    try { tString = record["Acreage"].ToString(); } catch { tString = 0.0.ToString(); }
                    if (tString == "") { tString = "0"; }
                    tClass.Acreage = Convert.ToDouble(tString);

                    // Placed last because every setter above set IsDirty to true.
                    tClass.IsDirty = false;

                    return tClass;
                }
                catch
                {
                    // Rethrows unchanged, so a failed numeric conversion ends the whole row's
                    // mapping.
                    throw;
                }
            }
        }

        public class Reader : SnapPlusReaderBase<StateData>
        {
            public Reader() { }

            public Reader(string connectionString)
            {
                base.ConnectionString = connectionString;
            }

            /// <summary>
            /// Returns a new, stateless Mapper, which the base reader uses to turn records into
            /// StateData instances.
            /// </summary>
            protected override MapperBase<StateData> GetMapper()
            {
                return new Mapper();
            }
        }

    }
}

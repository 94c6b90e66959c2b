/*
 * Defines one SoilsData_A2809MapUnits lookup record of fifteen text columns and two integer keys,
 * ComponentKey and MapUnitKey. The private Mapper reads a record from each IDataRecord by column
 * name, giving "" to any unreadable text column and "0" to any unreadable key. The public Reader
 * supplies that Mapper to SnapPlusReaderBase. Map assigns everything through setters that each set
 * IsDirty, so it clears the flag as its last step. Equals compares every stored value, and
 * GetHashCode relies on ID alone, which keeps the two consistent.
 */
using System;
using System.Data;


using BasicDAL.Abstract;


namespace SnapPlus.LookupDAL
{
    public class SoilsData_A2809MapUnits : SnapPlusBase<SoilsData_A2809MapUnits>
    {
        /// <summary>
        /// A newly constructed record starts dirty; only Map, or a caller writing IsDirty directly,
        /// sets it to false.
        /// </summary>
        private bool m_isDirty = true;
        /// <summary>
        /// A random ID per instance, replaced in Map only when the row's ID text is at least 36
        /// characters long and parses as a Guid.
        /// </summary>
        private System.Guid m_ID = System.Guid.NewGuid();
        /// <summary>
        /// Each string field starts as "", so a record that was never loaded still returns empty
        /// strings rather than null.
        /// </summary>
        private string m_StateAbbr = "";
        private string m_StateName = "";
        private string m_County = "";
        private string m_SoilMU = "";
        private string m_SoilName = "";
        private string m_SoilGroup = "";
        private string m_YieldPotential = "";
        private string m_DrainageClassCode = "";
        private string m_AWCCode = "";
        private string m_BedrockDepthCode = "";
        private string m_SoilTempRegimeCode = "";
        private string m_DrainageClassString = "";
        private string m_AWCValInches = "";
        private string m_BedrockDepthValInches = "";
        private string m_SoilTempRegimeString = "";
        /// <summary>
        /// Both integer keys default to 0, the same value Map gives them for a missing or null
        /// column, so a 0 cannot tell an absent key from a stored zero.
        /// </summary>
        private int m_ComponentKey;
        private int m_MapUnitKey;
        public SoilsData_A2809MapUnits()
        {

        }


        /// <summary>
        /// Declared with no access modifier, so it is private to SoilsData_A2809MapUnits and
        /// reached only through Reader.GetMapper.
        /// </summary>
        class Mapper : MapperBase<SoilsData_A2809MapUnits>
        {

            /// <summary>
            /// Turns the current row into one record. Each text column is read with ToString, so a
            /// null column becomes "", and any column whose read throws gets "" or "0". A key that
            /// fails conversion throws, and the outer catch rethrows it to the reader.
            /// </summary>
            protected override SoilsData_A2809MapUnits Map(IDataRecord record)
            {
                try
                {
                    SoilsData_A2809MapUnits returnObj = new SoilsData_A2809MapUnits();
                    string temp = null;
                    Guid guid;

                    // When the ID column cannot be read, a new random Guid string takes its place,
                    // so the loaded record still gets a distinct ID.
                    try
                    {
                        temp = record["ID"].ToString();
                    }
                    catch
                    {
                        Guid tGUID = System.Guid.NewGuid();
                        temp = tGUID.ToString();
                    }

                    // A null ID reads as "", length 0, which is under 36, so the default Guid's
                    // text is parsed instead. A Guid column read as a Guid gives the 36-character
                    // hyphenated form and is kept.
                    if (temp.Length < 36)
                    {
                        temp = new Guid().ToString();
                    }

                    // A string of 36 or more characters that fails to parse leaves the ID set by
                    // the constructor.
                    if (Guid.TryParse(temp, out guid))
                    { returnObj.ID = guid; }

                    // Every text column follows this same pattern: read by name, "" on any
                    // exception, then assigned through a setter that also turns null into "".
                    try
                    { temp = record["StateAbbr"].ToString(); }
                    catch { temp = ""; }
                    returnObj.StateAbbr = temp;

                    try
                    { temp = record["StateName"].ToString(); }
                    catch { temp = ""; }
                    returnObj.StateName = temp;

                    try
                    { temp = record["County"].ToString(); }
                    catch { temp = ""; }
                    returnObj.County = temp;

                    try
                    { temp = record["SoilMU"].ToString(); }
                    catch { temp = ""; }
                    returnObj.SoilMU = temp;

                    try
                    { temp = record["SoilName"].ToString(); }
                    catch { temp = ""; }
                    returnObj.SoilName = temp;

                    try
                    { temp = record["SoilGroup"].ToString(); }
                    catch { temp = ""; }
                    returnObj.SoilGroup = temp;

                    try
                    { temp = record["YieldPotential"].ToString(); }
                    catch { temp = ""; }
                    returnObj.YieldPotential = temp;

                    try
                    { temp = record["DrainageClassCode"].ToString(); }
                    catch { temp = ""; }
                    returnObj.DrainageClassCode = temp;

                    try
                    { temp = record["AWCCode"].ToString(); }
                    catch { temp = ""; }
                    returnObj.AWCCode = temp;

                    try
                    { temp = record["BedrockDepthCode"].ToString(); }
                    catch { temp = ""; }
                    returnObj.BedrockDepthCode = temp;

                    try
                    { temp = record["SoilTempRegimeCode"].ToString(); }
                    catch { temp = ""; }
                    returnObj.SoilTempRegimeCode = temp;

                    try
                    { temp = record["DrainageClassString"].ToString(); }
                    catch { temp = ""; }
                    returnObj.DrainageClassString = temp;

                    try
                    { temp = record["AWCValInches"].ToString(); }
                    catch { temp = ""; }
                    // Inch values are kept as text exactly as read; Map does not parse them, so
                    // any number format in the column passes through unchanged.
                    returnObj.AWCValInches = temp;

                    try
                    { temp = record["BedrockDepthValInches"].ToString(); }
                    catch { temp = ""; }
                    returnObj.BedrockDepthValInches = temp;

                    try
                    { temp = record["SoilTempRegimeString"].ToString(); }
                    catch { temp = ""; }
                    returnObj.SoilTempRegimeString = temp;

                    // A missing column falls back to "0", and so does a null value, which gives an
                    // empty string.
                    try
                    { temp = record["ComponentKey"].ToString(); }
                    catch { temp = "0"; }
                    if (temp == "") { temp = "0"; }
                    // A key such as "1234" gives 1234, while "12.5" makes Convert.ToInt32 throw a
                    // FormatException and "3000000000" throws an OverflowException, since it
                    // exceeds the Int32 maximum of 2147483647. Either exception leaves Map.
                    returnObj.ComponentKey = Convert.ToInt32(temp);

                    try
                    { temp = record["MapUnitKey"].ToString(); }
                    catch { temp = "0"; }
                    if (temp == "") { temp = "0"; }
                    // Converted the same way as ComponentKey, so the same null, missing and
                    // overflow cases apply.
                    returnObj.MapUnitKey = Convert.ToInt32(temp);

                    // Each of the seventeen setter calls above set IsDirty to true, so clearing it
                    // must come last for a loaded row to read as unchanged.
                    returnObj.IsDirty = false;

                    return returnObj;
                }
                catch { throw; }

            }
        }

        /// <summary>
        /// Hands SnapPlusReaderBase this record's private Mapper.
        /// </summary>
        public class Reader : SnapPlusReaderBase<SoilsData_A2809MapUnits>
        {
            protected override MapperBase<SoilsData_A2809MapUnits> GetMapper()
            {
                return new SoilsData_A2809MapUnits.Mapper();
            }

            public Reader()
            {
            }

            /// <summary>
            /// Only stores the given string in the base class's ConnectionString; nothing here
            /// opens a connection.
            /// </summary>
            public Reader(string connectionString)
            {
                ConnectionString = connectionString;
            }
        }

        public bool IsDirty
        {
            get { return m_isDirty; }
            set { m_isDirty = value; }
        }

        public System.Guid ID
        {
            get { return m_ID; }
            // Round-trips the Guid through its string form and marks the record dirty even when
            // the new ID equals the current one.
            set { string s = value.ToString(); m_ID = System.Guid.Parse(s); IsDirty = true; }
        }

        public string StateAbbr
        {
            get { return m_StateAbbr; }
            // A null value is stored as "", and all fifteen string properties follow this rule, so
            // none of their getters returns null.
            set { if (value == null) { value = ""; } m_StateAbbr = value; IsDirty = true; }
        }

        public string StateName
        {
            get { return m_StateName; }
            set { if (value == null) { value = ""; } m_StateName = value; IsDirty = true; }
        }

        public string County
        {
            get { return m_County; }
            set { if (value == null) { value = ""; } m_County = value; IsDirty = true; }
        }

        public string SoilMU
        {
            get { return m_SoilMU; }
            set { if (value == null) { value = ""; } m_SoilMU = value; IsDirty = true; }
        }

        public string SoilName
        {
            get { return m_SoilName; }
            set { if (value == null) { value = ""; } m_SoilName = value; IsDirty = true; }
        }

        public string SoilGroup
        {
            get { return m_SoilGroup; }
            set { if (value == null) { value = ""; } m_SoilGroup = value; IsDirty = true; }
        }

        public string YieldPotential
        {
            get { return m_YieldPotential; }
            set { if (value == null) { value = ""; } m_YieldPotential = value; IsDirty = true; }
        }

        public string DrainageClassCode
        {
            get { return m_DrainageClassCode; }
            set { if (value == null) { value = ""; } m_DrainageClassCode = value; IsDirty = true; }
        }

        public string AWCCode
        {
            get { return m_AWCCode; }
            set { if (value == null) { value = ""; } m_AWCCode = value; IsDirty = true; }
        }

        public string BedrockDepthCode
        {
            get { return m_BedrockDepthCode; }
            set { if (value == null) { value = ""; } m_BedrockDepthCode = value; IsDirty = true; }
        }

        public string SoilTempRegimeCode
        {
            get { return m_SoilTempRegimeCode; }
            set { if (value == null) { value = ""; } m_SoilTempRegimeCode = value; IsDirty = true; }
        }

        public string DrainageClassString
        {
            get { return m_DrainageClassString; }
            set { if (value == null) { value = ""; } m_DrainageClassString = value; IsDirty = true; }
        }

        public string AWCValInches
        {
            get { return m_AWCValInches; }
            set { if (value == null) { value = ""; } m_AWCValInches = value; IsDirty = true; }
        }

        public string BedrockDepthValInches
        {
            get { return m_BedrockDepthValInches; }
            set { if (value == null) { value = ""; } m_BedrockDepthValInches = value; IsDirty = true; }
        }

        public string SoilTempRegimeString
        {
            get { return m_SoilTempRegimeString; }
            set { if (value == null) { value = ""; } m_SoilTempRegimeString = value; IsDirty = true; }
        }

        public int ComponentKey
        {
            get { return m_ComponentKey; }
            // Marks the record dirty on every assignment, including writing the same number again.
            set { m_ComponentKey = value; IsDirty = true; }
        }

        public int MapUnitKey
        {
            get { return m_MapUnitKey; }
            set { m_MapUnitKey = value; IsDirty = true; }
        }


        /// <summary>
        /// Every string field starts as "" and every string setter turns null into "". Any
        /// assignment made here goes through a setter and so also sets IsDirty.
        /// </summary>
        public void Validate()
        {
            if (StateAbbr == null) { StateAbbr = ""; }
            if (StateName == null) { StateName = ""; }
            if (County == null) { County = ""; }
            if (SoilMU == null) { SoilMU = ""; }
            if (SoilName == null) { SoilName = ""; }
            if (SoilGroup == null) { SoilGroup = ""; }
            if (YieldPotential == null) { YieldPotential = ""; }
            if (DrainageClassCode == null) { DrainageClassCode = ""; }
            if (AWCCode == null) { AWCCode = ""; }
            if (BedrockDepthCode == null) { BedrockDepthCode = ""; }
            if (SoilTempRegimeCode == null) { SoilTempRegimeCode = ""; }
            if (DrainageClassString == null) { DrainageClassString = ""; }
            if (AWCValInches == null) { AWCValInches = ""; }
            if (BedrockDepthValInches == null) { BedrockDepthValInches = ""; }
            if (SoilTempRegimeString == null) { SoilTempRegimeString = ""; }
        }

        /// <summary>
        /// Records are equal only when they have the exact same runtime type and match on ID and on
        /// all seventeen other values. Strings compare by content, so "" and a differently cased
        /// name count as different.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj == null || this.GetType() != obj.GetType())
            {
                return false;
            }

            return (ID == ((SoilsData_A2809MapUnits)obj).ID)
                &&(StateAbbr == ((SoilsData_A2809MapUnits)obj).StateAbbr)
                &&(StateName == ((SoilsData_A2809MapUnits)obj).StateName)
                &&(County == ((SoilsData_A2809MapUnits)obj).County)
                &&(SoilMU == ((SoilsData_A2809MapUnits)obj).SoilMU)
                &&(SoilName == ((SoilsData_A2809MapUnits)obj).SoilName)
                &&(SoilGroup == ((SoilsData_A2809MapUnits)obj).SoilGroup)
                &&(YieldPotential == ((SoilsData_A2809MapUnits)obj).YieldPotential)
                &&(DrainageClassCode == ((SoilsData_A2809MapUnits)obj).DrainageClassCode)
                &&(AWCCode == ((SoilsData_A2809MapUnits)obj).AWCCode)
                &&(BedrockDepthCode == ((SoilsData_A2809MapUnits)obj).BedrockDepthCode)
                &&(SoilTempRegimeCode == ((SoilsData_A2809MapUnits)obj).SoilTempRegimeCode)
                &&(DrainageClassString == ((SoilsData_A2809MapUnits)obj).DrainageClassString)
                &&(AWCValInches == ((SoilsData_A2809MapUnits)obj).AWCValInches)
                &&(BedrockDepthValInches == ((SoilsData_A2809MapUnits)obj).BedrockDepthValInches)
                &&(SoilTempRegimeString == ((SoilsData_A2809MapUnits)obj).SoilTempRegimeString)
                &&(ComponentKey == ((SoilsData_A2809MapUnits)obj).ComponentKey)
                &&(MapUnitKey == ((SoilsData_A2809MapUnits)obj).MapUnitKey);

        }

        /// <summary>
        /// Uses ID alone, so two equal records always share a hash; records that share an ID but
        /// differ elsewhere hash alike yet stay unequal.
        /// </summary>
        public override int GetHashCode()
        {
            return this.ID.GetHashCode();
        }
    }

}

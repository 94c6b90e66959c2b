/*
 * Holds one row of soil lookup data (state and county, map symbol, series, slope, texture, erosion
 * factors, keys and class strings) and loads it from a data reader. The nested Reader gives its
 * base class a private Mapper, and the Mapper turns each IDataRecord into a new instance by
 * assigning every property through its setter. Because each setter sets IsDirty to true, the
 * Mapper clears IsDirty only after the last column is read, so a freshly loaded object starts
 * clean. Equals compares every property, while GetHashCode uses only ID.
 */
using System;
using System.Data;
using BasicDAL.Abstract;

namespace SnapPlus.LookupDAL
{
    /// <summary>
    /// Each public setter marks the instance dirty, and each string setter turns null into an empty
    /// string, so the string getters return a non-null value after construction or assignment.
    /// </summary>
    public class SoilsData_R2Soils : SnapPlusBase<SoilsData_R2Soils>
    {
        /// <summary>
        /// Starts true, so an instance built with the constructor counts as unsaved until something
        /// sets this to false; the Mapper does so after loading.
        /// </summary>
        private bool m_isDirty = true;
        public bool IsDirty { get { return m_isDirty; } set { m_isDirty = value; } }

        /// <summary>
        /// Each new instance gets a fresh random ID; the Mapper replaces it only when the record's
        /// ID column yields a parsable string.
        /// </summary>
        private Guid m_ID = Guid.NewGuid();
        private string m_StateAbbr = "";
        private string m_StateName = "";
        private string m_County = "";
        private int m_Zone = 0;
        private string m_MapSymbol = "";
        private string m_SeriesName = "";
        private double m_Slope = 0;
        private double m_SlopeLength = 0;
        private string m_Texture = "";
        private string m_TechNoteRestrictions = "";
        private string m_TechNoteRestrictionsCAFO = "";
        private string m_R2String = "";
        private double m_T = 0;
        private double m_K = 0;
        private double m_Factor = 0;
        private double m_LS = 0;
        private double m_ErosionSensitivity = 0;
        private int m_ComponentKey = 0;
        private int m_MapUnitKey = 0;
        private int m_bedrock5ft = 0;
        private int m_shalsilurian = 0;
        private string m_TiledClass = "";
        private string m_HydroClass = "";

        public SoilsData_R2Soils() { }

        /// <summary>
        /// The value is turned into its string form and parsed back before it is stored, so the
        /// stored Guid equals the one passed in.
        /// </summary>
        public Guid ID { get { return m_ID; } set { string tmp = value.ToString(); m_ID = System.Guid.Parse(tmp); IsDirty = true; } }
        /// <summary>
        /// Coalescing here means assigning null stores "" and still marks the object dirty.
        /// </summary>
        public string StateAbbr { get { return m_StateAbbr; } set { string tmp = value ?? ""; m_StateAbbr = tmp; IsDirty = true; } }
        public string StateName { get { return m_StateName; } set { string tmp = value ?? ""; m_StateName = tmp; IsDirty = true; } }
        public string County { get { return m_County; } set { string tmp = value ?? ""; m_County = tmp; IsDirty = true; } }
        public int Zone { get { return m_Zone; } set { m_Zone = value; IsDirty = true; } }
        public string MapSymbol { get { return m_MapSymbol; } set { string tmp = value ?? ""; m_MapSymbol = tmp; IsDirty = true; } }
        public string SeriesName { get { return m_SeriesName; } set { string tmp = value ?? ""; m_SeriesName = tmp; IsDirty = true; } }
        public double Slope { get { return m_Slope; } set { m_Slope = value; IsDirty = true; } }
        public double SlopeLength { get { return m_SlopeLength; } set { m_SlopeLength = value; IsDirty = true; } }
        public string Texture { get { return m_Texture; } set { string tmp = value ?? ""; m_Texture = tmp; IsDirty = true; } }
        public string TechNoteRestrictions { get { return m_TechNoteRestrictions; } set { string tmp = value ?? ""; m_TechNoteRestrictions = tmp; IsDirty = true; } }
        public string TechNoteRestrictionsCAFO { get { return m_TechNoteRestrictionsCAFO; } set { string tmp = value ?? ""; m_TechNoteRestrictionsCAFO = tmp; IsDirty = true; } }
        public string R2String { get { return m_R2String; } set { string tmp = value ?? ""; m_R2String = tmp; IsDirty = true; } }
        public double T { get { return m_T; } set { m_T = value; IsDirty = true; } }
        public double K { get { return m_K; } set { m_K = value; IsDirty = true; } }
        public double Factor { get { return m_Factor; } set { m_Factor = value; IsDirty = true; } }
        public double LS { get { return m_LS; } set { m_LS = value; IsDirty = true; } }
        public double ErosionSensitivity { get { return m_ErosionSensitivity; } set { m_ErosionSensitivity = value; IsDirty = true; } }
        public int ComponentKey { get { return m_ComponentKey; } set { m_ComponentKey = value; IsDirty = true; } }
        public int MapUnitKey { get { return m_MapUnitKey; } set { m_MapUnitKey = value; IsDirty = true; } }
        public int bedrock5ft { get { return m_bedrock5ft; } set { m_bedrock5ft = value; IsDirty = true; } }
        public int shalsilurian { get { return m_shalsilurian; } set { m_shalsilurian = value; IsDirty = true; } }
        public string TiledClass { get { return m_TiledClass; } set { string tmp = value ?? ""; m_TiledClass = tmp; IsDirty = true; } }
        public string HydroClass { get { return m_HydroClass; } set { string tmp = value ?? ""; m_HydroClass = tmp; IsDirty = true; } }



        /// <summary>
        /// Replaces a null string property with "", and each such assignment goes through a setter,
        /// so it also sets IsDirty to true.
        /// </summary>
        public void Validate()
        {
            if (this.StateAbbr == null) { this.StateAbbr = ""; }
            if (this.StateName == null) { this.StateName = ""; }
            if (this.County == null) { this.County = ""; }
            if (this.MapSymbol == null) { this.MapSymbol = ""; }
            if (this.SeriesName == null) { this.SeriesName = ""; }
            if (this.Texture == null) { this.Texture = ""; }
            if (this.TechNoteRestrictions == null) { this.TechNoteRestrictions = ""; }
            if (this.TechNoteRestrictionsCAFO == null) { this.TechNoteRestrictionsCAFO = ""; }
            if (this.R2String == null) { this.R2String = ""; }
            if (this.TiledClass == null) { this.TiledClass = ""; }
            if (this.HydroClass == null) { this.HydroClass = ""; }
        }


        /// <summary>
        /// Returns false for null or for any other runtime type, including subclasses; otherwise
        /// every property, ID included, must match, so two rows with identical data but different
        /// IDs are not equal.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj == null || GetType() != obj.GetType()) { return false; }

            // Doubles are compared with ==, so a NaN in any of Slope, SlopeLength, T, K, Factor,
            // LS or ErosionSensitivity makes the objects unequal even to a copy of themselves.
            return (this.ID == ((SoilsData_R2Soils)obj).ID &&
                    this.StateAbbr == ((SoilsData_R2Soils)obj).StateAbbr &&
                    this.StateName == ((SoilsData_R2Soils)obj).StateName &&
                    this.County == ((SoilsData_R2Soils)obj).County &&
                    this.Zone == ((SoilsData_R2Soils)obj).Zone &&
                    this.MapSymbol == ((SoilsData_R2Soils)obj).MapSymbol &&
                    this.SeriesName == ((SoilsData_R2Soils)obj).SeriesName &&
                    this.Slope == ((SoilsData_R2Soils)obj).Slope &&
                    this.SlopeLength == ((SoilsData_R2Soils)obj).SlopeLength &&
                    this.Texture == ((SoilsData_R2Soils)obj).Texture &&
                    this.TechNoteRestrictions == ((SoilsData_R2Soils)obj).TechNoteRestrictions &&
                    this.TechNoteRestrictionsCAFO == ((SoilsData_R2Soils)obj).TechNoteRestrictionsCAFO &&
                    this.R2String == ((SoilsData_R2Soils)obj).R2String &&
                    this.T == ((SoilsData_R2Soils)obj).T &&
                    this.K == ((SoilsData_R2Soils)obj).K &&
                    this.Factor == ((SoilsData_R2Soils)obj).Factor &&
                    this.LS == ((SoilsData_R2Soils)obj).LS &&
                    this.ErosionSensitivity == ((SoilsData_R2Soils)obj).ErosionSensitivity &&
                    this.ComponentKey == ((SoilsData_R2Soils)obj).ComponentKey &&
                    this.MapUnitKey == ((SoilsData_R2Soils)obj).MapUnitKey &&
                    this.bedrock5ft == ((SoilsData_R2Soils)obj).bedrock5ft &&
                    this.shalsilurian == ((SoilsData_R2Soils)obj).shalsilurian &&
                    this.TiledClass == ((SoilsData_R2Soils)obj).TiledClass &&
                    this.HydroClass == ((SoilsData_R2Soils)obj).HydroClass);
        }

        /// <summary>
        /// Hashing only ID stays consistent with Equals, because equal objects must share an ID.
        /// </summary>
        public override int GetHashCode()
        {
            return ID.GetHashCode();
        }



        /// <summary>
        /// Private, so rows are read only through Reader, which is the one place that creates it.
        /// </summary>
        private class Mapper : MapperBase<SoilsData_R2Soils>
        {
            /// <summary>
            /// Each column is read in its own try block, so a column whose lookup throws falls back
            /// to a default ("" for text, "0" for numbers) instead of failing the row; only a
            /// conversion of the resulting text can make the whole method throw.
            /// </summary>
            protected override SoilsData_R2Soils Map(IDataRecord record)
            {
                try
                {
                    SoilsData_R2Soils tClass = new SoilsData_R2Soils();
                    // One buffer is reused for every column; each read overwrites it before use.
                    string tString = null;

                    // If the ID lookup throws, a new random Guid string is used, so the instance
                    // still gets a valid ID.
                    try { tString = record["ID"].ToString(); } catch { tString = Guid.NewGuid().ToString(); }
                    // A DBNull ID gives "" from ToString, which is shorter than the 36 characters
                    // of a hyphenated Guid; such short values are replaced with the default Guid's
                    // text, so the ID becomes the default Guid rather than the random one from the
                    // constructor.
                    if (tString.Length < 36)
                    {
                        tString = new Guid().ToString();
                    }
                    Guid tmpGUID;
                    // Text of 36 or more characters that does not parse leaves the constructor's
                    // random ID in place.
                    if (Guid.TryParse(tString, out tmpGUID)) { tClass.ID = tmpGUID; }

                    // DBNull gives "" here, so a null text column loads as an empty string.
                    try { tString = record["StateAbbr"].ToString(); } catch { tString = ""; }
                    tClass.StateAbbr = tString;

                    try { tString = record["StateName"].ToString(); } catch { tString = ""; }
                    tClass.StateName = tString;

                    try { tString = record["County"].ToString(); } catch { tString = ""; }
                    tClass.County = tString;

                    // Like the double columns, integer columns replace "" with "0". A DBNull
                    // value here reaches Convert.ToInt32 as "0".
                    try { tString = record["Zone"].ToString(); } catch { tString = 0.ToString(); }
                    if (tString == "") { tString = "0"; }
                    tClass.Zone = Convert.ToInt32(tString);

                    try { tString = record["MapSymbol"].ToString(); } catch { tString = ""; }
                    tClass.MapSymbol = tString;

                    try { tString = record["SeriesName"].ToString(); } catch { tString = ""; }
                    tClass.SeriesName = tString;

                    try { tString = record["Slope"].ToString(); } catch { tString = 0.0.ToString(); }
                    if (tString == "") { tString = "0"; }
                    tClass.Slope = Convert.ToDouble(tString);

                    try { tString = record["SlopeLength"].ToString(); } catch { tString = 0.0.ToString(); }
                    if (tString == "") { tString = "0"; }
                    tClass.SlopeLength = Convert.ToDouble(tString);

                    try { tString = record["Texture"].ToString(); } catch { tString = ""; }
                    tClass.Texture = tString;

                    try { tString = record["TechNoteRestrictions"].ToString(); } catch { tString = ""; }
                    tClass.TechNoteRestrictions = tString;

                    try { tString = record["TechNoteRestrictionsCAFO"].ToString(); } catch { tString = ""; }
                    tClass.TechNoteRestrictionsCAFO = tString;

                    try { tString = record["R2String"].ToString(); } catch { tString = ""; }
                    tClass.R2String = tString;

                    try { tString = record["T"].ToString(); } catch { tString = 0.0.ToString(); }
                    if (tString == "") { tString = "0"; }
                    tClass.T = Convert.ToDouble(tString);

                    try { tString = record["K"].ToString(); } catch { tString = 0.0.ToString(); }
                    if (tString == "") { tString = "0"; }
                    tClass.K = Convert.ToDouble(tString);

                    try { tString = record["Factor"].ToString(); } catch { tString = 0.0.ToString(); }
                    if (tString == "") { tString = "0"; }
                    tClass.Factor = Convert.ToDouble(tString);

                    try { tString = record["LS"].ToString(); } catch { tString = 0.0.ToString(); }
                    if (tString == "") { tString = "0"; }
                    tClass.LS = Convert.ToDouble(tString);

                    try { tString = record["ErosionSensitivity"].ToString(); } catch { tString = 0.0.ToString(); }
                    if (tString == "") { tString = "0"; }
                    tClass.ErosionSensitivity = Convert.ToDouble(tString);

                    // The integer keys use Convert.ToInt32, which throws on text with a decimal
                    // point such as "12.0" and on values outside the int range.
                    try { tString = record["ComponentKey"].ToString(); } catch { tString = 0.ToString(); }
                    if (tString == "") { tString = "0"; }
                    tClass.ComponentKey = Convert.ToInt32(tString);

                    try { tString = record["MapUnitKey"].ToString(); } catch { tString = 0.ToString(); }
                    if (tString == "") { tString = "0"; }
                    tClass.MapUnitKey = Convert.ToInt32(tString);

                    try { tString = record["bedrock5ft"].ToString(); } catch { tString = 0.ToString(); }
                    if (tString == "") { tString = "0"; }
                    tClass.bedrock5ft = Convert.ToInt32(tString);

                    try { tString = record["shalsilurian"].ToString(); } catch { tString = 0.ToString(); }
                    if (tString == "") { tString = "0"; }
                    tClass.shalsilurian = Convert.ToInt32(tString);

                    try { tString = record["TiledClass"].ToString(); } catch { tString = ""; }
                    tClass.TiledClass = tString;

                    try { tString = record["HydroClass"].ToString(); } catch { tString = ""; }
                    tClass.HydroClass = tString;

                    // Must come after every property assignment, because each setter sets IsDirty
                    // back to true.
                    tClass.IsDirty = false;

                    return tClass;
                }
                catch
                {
                    // Rethrows the original exception with its stack, so a bad numeric value
                    // surfaces to the reader's caller rather than yielding a partly filled object.
                    throw;
                }
            }
        }
        /// <summary>
        /// Supplies this type's Mapper to the shared reader base class; the constructor that takes
        /// a connection string stores it on the base class.
        /// </summary>
        public class Reader : SnapPlusReaderBase<SoilsData_R2Soils>
        {
            public Reader() { }

            public Reader(string connectionString)
            {
                base.ConnectionString = connectionString;
            }

            /// <summary>
            /// A new Mapper is returned on each call, and the Mapper holds no state between
            /// records.
            /// </summary>
            protected override MapperBase<SoilsData_R2Soils> GetMapper()
            {
                return new Mapper();
            }
        }
    }
}

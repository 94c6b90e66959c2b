/*
 * Defines one CropData_K2ORec lookup record holding text columns, a Low and High pair of doubles
 * and an integer Value. The private Mapper turns each IDataRecord into a record by reading columns
 * by name and defaulting those that cannot be read. The Reader hands that Mapper to
 * SnapPlusReaderBase. Because every setter marks the record dirty, Map resets IsDirty after the
 * last assignment. Equality covers all stored values, while hashing uses ID alone.
 */
using System;
using System.Data;


using BasicDAL.Abstract;


namespace SnapPlus.LookupDAL
{
    public class CropData_K2ORec : SnapPlusBase<CropData_K2ORec>
    {
        /// <summary>
        /// True for a new instance; Map clears it after loading, and any later setter call sets it
        /// again.
        /// </summary>
        private bool m_isDirty = true;
        /// <summary>
        /// A random ID per instance, kept by Map whenever the ID column gives no parseable string
        /// of 36 or more characters.
        /// </summary>
        private System.Guid m_ID = System.Guid.NewGuid();
        private string m_cropName = "";
        private string m_YieldGoal = "";
        private double m_Low;
        private double m_High;
        private string m_Units = "";
        private string m_SoilTestLevel = "";
        private string m_SubsoilGroup = "";
        private int m_Value;
        public CropData_K2ORec()
        {

        }


        /// <summary>
        /// Private nested class; only Reader creates it, through GetMapper.
        /// </summary>
        class Mapper : MapperBase<CropData_K2ORec>
        {
	        

	        /// <summary>
	        /// Reads one row into a new record. A column the record cannot supply gets "" or "0",
	        /// while conversion errors propagate, because the outer catch only rethrows.
	        /// </summary>
	        protected override CropData_K2ORec Map(IDataRecord record)
	        {
		        try
		        {
                    CropData_K2ORec returnObj = new CropData_K2ORec();
			        string temp = null;
			        Guid guid;

			        // An unreadable ID column is replaced by a newly generated Guid string.
			        try
			        {
				        temp = record["ID"].ToString();
			        }
			        catch
			        {
				        Guid tGUID = System.Guid.NewGuid();
				        temp = tGUID.ToString();
			        }

			        // A null ID gives an empty string of length 0, which is under 36, so the
			        // default Guid's text is parsed instead.
			        if (temp.Length < 36)
			        {
				        temp = new Guid().ToString();
			        }

			        // When parsing fails, the ID assigned by the constructor stays.
			        if (Guid.TryParse(temp, out guid))
			        { returnObj.ID = guid; }

			        try
			        { temp = record["cropName"].ToString(); }
			        catch { temp = ""; }
			        returnObj.cropName = temp;
       
			        try
			        { temp = record["YieldGoal"].ToString(); }
			        catch { temp = ""; }
			        returnObj.YieldGoal = temp;

                    try
                    { temp = record["Low"].ToString(); }
                    catch { temp = "0"; }
                    if (temp == "") { temp = "0"; }
                    returnObj.Low = Convert.ToDouble(temp);

                    try
                    { temp = record["High"].ToString(); }
                    catch { temp = "0"; }
                    if (temp == "") { temp = "0"; }
                    // High is read the same way as Low, and Map does not compare the two.
                    returnObj.High = Convert.ToDouble(temp);

			        try
			        { temp = record["Units"].ToString(); }
			        catch { temp = ""; }
			        returnObj.Units = temp;
       
			        try
			        { temp = record["SoilTestLevel"].ToString(); }
			        catch { temp = ""; }
			        returnObj.SoilTestLevel = temp;
       
			        try
			        { temp = record["SubsoilGroup"].ToString(); }
			        catch { temp = ""; }
			        returnObj.SubsoilGroup = temp;

                    // An empty string from a null column becomes "0", as for Low and High.
                    try
                    { temp = record["Value"].ToString(); }
                    catch { temp = "0"; }
                    if (temp == "") { temp = "0"; }
                    // Text that is not a whole number, such as "7.5", makes Convert.ToInt32 throw
                    // a FormatException, and values outside the Int32 range throw an
                    // OverflowException.
                    returnObj.Value = Convert.ToInt32(temp);

                    // Must come after every setter call above, since each one set IsDirty to true.
                    returnObj.IsDirty = false;

			        return returnObj;
		        }
		        catch { throw; }

	        }
        }

        /// <summary>
        /// Supplies this record's Mapper to the reader base; the string constructor only assigns
        /// ConnectionString.
        /// </summary>
        public class Reader : SnapPlusReaderBase<CropData_K2ORec>
        {
            protected override MapperBase<CropData_K2ORec> GetMapper()
            {
                return new CropData_K2ORec.Mapper();
            }

            public Reader()
            {
            }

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
            // Copies the value through its text form and marks the record dirty, even when the ID
            // is unchanged.
            set { string s = value.ToString(); m_ID = System.Guid.Parse(s); IsDirty = true; }
        }

        public string cropName
        {
            get { return m_cropName; }
            // Null becomes "", so the getter never returns null; the other string properties
            // follow the same rule.
            set { if (value == null) { value = ""; } m_cropName = value; IsDirty = true; }
        }

        public string YieldGoal
        {
            get { return m_YieldGoal; }
            set { if (value == null) { value = ""; } m_YieldGoal = value; IsDirty = true; }
        }

        public double Low
        {
            get { return m_Low; }
            set { m_Low = value; IsDirty = true; }
        }

        public double High
        {
            get { return m_High; }
            set { m_High = value; IsDirty = true; }
        }

        public string Units
        {
            get { return m_Units; }
            set { if (value == null) { value = ""; } m_Units = value; IsDirty = true; }
        }

        public string SoilTestLevel
        {
            get { return m_SoilTestLevel; }
            set { if (value == null) { value = ""; } m_SoilTestLevel = value; IsDirty = true; }
        }

        public string SubsoilGroup
        {
            get { return m_SubsoilGroup; }
            set { if (value == null) { value = ""; } m_SubsoilGroup = value; IsDirty = true; }
        }

        public int Value
        {
            get { return m_Value; }
            set { m_Value = value; IsDirty = true; }
        }


        /// <summary>
        /// Each string property already turns null into "" in its setter, and the fields start as
        /// "". Any assignment here would go through a setter and mark the record dirty.
        /// </summary>
        public void Validate()
        {
            if (cropName == null) { cropName = ""; }
            if (YieldGoal == null) { YieldGoal = ""; }
            if (Units == null) { Units = ""; }
            if (SoilTestLevel == null) { SoilTestLevel = ""; }
            if (SubsoilGroup == null) { SubsoilGroup = ""; }
        }

        /// <summary>
        /// Requires the exact same runtime type, then matches ID and every other value; Low and
        /// High compare as doubles with ==.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj == null || this.GetType() != obj.GetType())
            {
                return false;
            }

            return (ID == ((CropData_K2ORec)obj).ID)
                &&(cropName == ((CropData_K2ORec)obj).cropName)
                &&(YieldGoal == ((CropData_K2ORec)obj).YieldGoal)
                &&(Low == ((CropData_K2ORec)obj).Low)
                &&(High == ((CropData_K2ORec)obj).High)
                &&(Units == ((CropData_K2ORec)obj).Units)
                &&(SoilTestLevel == ((CropData_K2ORec)obj).SoilTestLevel)
                &&(SubsoilGroup == ((CropData_K2ORec)obj).SubsoilGroup)
                &&(Value == ((CropData_K2ORec)obj).Value);

        }

        /// <summary>
        /// Hashes ID alone, which stays consistent with Equals, since equal records always have
        /// equal IDs.
        /// </summary>
        public override int GetHashCode()
        {
            return this.ID.GetHashCode();
        }
    }

}

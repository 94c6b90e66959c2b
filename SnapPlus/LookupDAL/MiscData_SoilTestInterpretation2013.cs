/*
 * Defines one MiscData_SoilTestInterpretation2013 lookup record of four text columns and an
 * integer Low and High. The private Mapper builds a record from each IDataRecord, defaulting
 * unreadable columns to "" or "0". The Reader passes that Mapper to SnapPlusReaderBase. Map sets
 * every value through setters that mark the record dirty, then clears IsDirty at the end. Equals
 * compares all stored values; GetHashCode uses only ID.
 */
using System;
using System.Data;


using BasicDAL.Abstract;

namespace SnapPlus.LookupDAL
{
    public class MiscData_SoilTestInterpretation2013 : SnapPlusBase<MiscData_SoilTestInterpretation2013>
    {
        /// <summary>
        /// Starts true for a newly made record; Map resets it once loading is done.
        /// </summary>
        private bool m_isDirty = true;
        /// <summary>
        /// Each instance gets a random ID, which Map overwrites only with a Guid parsed from the
        /// row.
        /// </summary>
        private System.Guid m_ID = System.Guid.NewGuid();
        private string m_PKDemandLevel = "";
        private string m_SubsoilGroup = "";
        private string m_Symbol = "";
        private string m_Value = "";
        private int m_Low;
        private int m_High;
        public MiscData_SoilTestInterpretation2013()
        {

        }


        /// <summary>
        /// Private nested class, created only by Reader.GetMapper.
        /// </summary>
        class Mapper : MapperBase<MiscData_SoilTestInterpretation2013>
        {
	        

	        /// <summary>
	        /// Produces one record from the current row. Conversion errors on Low or High
	        /// propagate, since the outer catch only rethrows.
	        /// </summary>
	        protected override MiscData_SoilTestInterpretation2013 Map(IDataRecord record)
	        {
		        try
		        {
                    MiscData_SoilTestInterpretation2013 returnObj = new MiscData_SoilTestInterpretation2013();
			        string temp = null;
			        Guid guid;

			        // An ID column that cannot be read is replaced by a new random Guid string.
			        try
			        {
				        temp = record["ID"].ToString();
			        }
			        catch
			        {
				        Guid tGUID = System.Guid.NewGuid();
				        temp = tGUID.ToString();
			        }

			        // A null ID gives "", whose length 0 is below 36, so the default Guid's text
			        // is used instead.
			        if (temp.Length < 36)
			        {
				        temp = new Guid().ToString();
			        }

			        // If the text still does not parse, the constructor's random ID is kept.
			        if (Guid.TryParse(temp, out guid))
			        { returnObj.ID = guid; }

			        try
			        { temp = record["PKDemandLevel"].ToString(); }
			        catch { temp = ""; }
			        returnObj.PKDemandLevel = temp;
       
			        try
			        { temp = record["SubsoilGroup"].ToString(); }
			        catch { temp = ""; }
			        returnObj.SubsoilGroup = temp;
       
			        try
			        { temp = record["Symbol"].ToString(); }
			        catch { temp = ""; }
			        returnObj.Symbol = temp;
       
			        try
			        { temp = record["Value"].ToString(); }
			        catch { temp = ""; }
                    // Unlike the two numeric columns, Value is kept as text, so a null column
                    // simply becomes "".
                    returnObj.Value = temp;

                    // A null Low column gives an empty string, which reads as 0, as a missing
                    // column does.
                    try
                    { temp = record["Low"].ToString(); }
                    catch { temp = "0"; }
                    if (temp == "") { temp = "0"; }
                    // Text such as "3.5" makes Convert.ToInt32 throw a FormatException, and a
                    // number outside the Int32 range throws an OverflowException.
                    returnObj.Low = Convert.ToInt32(temp);

                    try
                    { temp = record["High"].ToString(); }
                    catch { temp = "0"; }
                    if (temp == "") { temp = "0"; }
                    // Read the same way as Low; Map does not check that Low is at most High.
                    returnObj.High = Convert.ToInt32(temp);

                    // Placed after the last setter, each of which marked the record dirty.
                    returnObj.IsDirty = false;

			        return returnObj;
		        }
		        catch { throw; }

	        }
        }

        /// <summary>
        /// Gives the reader base this record's Mapper; the string constructor only stores the
        /// connection string.
        /// </summary>
        public class Reader : SnapPlusReaderBase<MiscData_SoilTestInterpretation2013>
        {
            protected override MapperBase<MiscData_SoilTestInterpretation2013> GetMapper()
            {
                return new MiscData_SoilTestInterpretation2013.Mapper();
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
            // Passes the Guid through its string form and sets IsDirty even if the value is
            // unchanged.
            set { string s = value.ToString(); m_ID = System.Guid.Parse(s); IsDirty = true; }
        }

        public string PKDemandLevel
        {
            get { return m_PKDemandLevel; }
            // A null value is stored as "", so none of the four string properties returns null.
            set { if (value == null) { value = ""; } m_PKDemandLevel = value; IsDirty = true; }
        }

        public string SubsoilGroup
        {
            get { return m_SubsoilGroup; }
            set { if (value == null) { value = ""; } m_SubsoilGroup = value; IsDirty = true; }
        }

        public string Symbol
        {
            get { return m_Symbol; }
            set { if (value == null) { value = ""; } m_Symbol = value; IsDirty = true; }
        }

        public string Value
        {
            get { return m_Value; }
            set { if (value == null) { value = ""; } m_Value = value; IsDirty = true; }
        }

        public int Low
        {
            get { return m_Low; }
            set { m_Low = value; IsDirty = true; }
        }

        public int High
        {
            get { return m_High; }
            set { m_High = value; IsDirty = true; }
        }


        /// <summary>
        /// All four string fields start as "" and their setters replace null with "". Any
        /// assignment here goes through a setter and sets IsDirty.
        /// </summary>
        public void Validate()
        {
            if (PKDemandLevel == null) { PKDemandLevel = ""; }
            if (SubsoilGroup == null) { SubsoilGroup = ""; }
            if (Symbol == null) { Symbol = ""; }
            if (Value == null) { Value = ""; }
        }

        /// <summary>
        /// Needs the same runtime type and a match on ID and each of the six other values; strings
        /// compare by content.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj == null || this.GetType() != obj.GetType())
            {
                return false;
            }

            return (ID == ((MiscData_SoilTestInterpretation2013)obj).ID)
                &&(PKDemandLevel == ((MiscData_SoilTestInterpretation2013)obj).PKDemandLevel)
                &&(SubsoilGroup == ((MiscData_SoilTestInterpretation2013)obj).SubsoilGroup)
                &&(Symbol == ((MiscData_SoilTestInterpretation2013)obj).Symbol)
                &&(Value == ((MiscData_SoilTestInterpretation2013)obj).Value)
                &&(Low == ((MiscData_SoilTestInterpretation2013)obj).Low)
                &&(High == ((MiscData_SoilTestInterpretation2013)obj).High);

        }

        /// <summary>
        /// Hash from ID only, consistent with Equals because equal records have equal IDs.
        /// </summary>
        public override int GetHashCode()
        {
            return this.ID.GetHashCode();
        }
    }

}

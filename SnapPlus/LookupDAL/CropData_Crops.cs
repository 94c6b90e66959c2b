/*
 * Defines one crop lookup record with a private Mapper that builds it from an IDataRecord and a
 * public Reader that hands that Mapper to SnapPlusReaderBase. Map reads each column by name, puts
 * in a default when the column cannot be read, writes every value through the property setters,
 * and clears IsDirty last because each setter sets it. Equals compares every stored value, while
 * GetHashCode uses only ID.
 */
using System;
using System.Data;


using BasicDAL.Abstract;


namespace SnapPlus.LookupDAL
{
    public class CropData_Crops : SnapPlusBase<CropData_Crops>
    {
        /// <summary>
        /// Starts true so a newly constructed record counts as changed; only Map, or a caller, sets
        /// it back to false.
        /// </summary>
        private bool m_isDirty = true;
        /// <summary>
        /// Each new instance gets its own random ID, which Map replaces only when the ID column
        /// yields a parseable 36-character string.
        /// </summary>
        private System.Guid m_ID = System.Guid.NewGuid();
        private string m_Name = "";
        private int m_Code;
        private string m_YieldRange = "";
        private string m_ReportingMoistureContent = "";
        private double m_P2O5Removal;
        private double m_K2ORemoval;
        private int m_PKDemand;
        public CropData_Crops()
        {

        }


        /// <summary>
        /// Declared with no access modifier, so the class is private to CropData_Crops and is
        /// reached only through Reader.GetMapper.
        /// </summary>
        class Mapper : MapperBase<CropData_Crops>
        {
	        

	        /// <summary>
	        /// Turns the current row into one record. A column that throws on read gets a default,
	        /// but text that fails numeric conversion throws, and the outer catch rethrows it
	        /// unchanged to the caller.
	        /// </summary>
	        protected override CropData_Crops Map(IDataRecord record)
	        {
		        try
		        {
                    CropData_Crops returnObj = new CropData_Crops();
			        string temp = null;
			        Guid guid;

			        // When the ID column cannot be read, a fresh random Guid string stands in for
			        // it.
			        try
			        {
				        temp = record["ID"].ToString();
			        }
			        catch
			        {
				        Guid tGUID = System.Guid.NewGuid();
				        temp = tGUID.ToString();
			        }

			        // A null ID reads as an empty string, and anything shorter than the 36
			        // characters of a hyphenated Guid is swapped for the default Guid's text. For
			        // example, "" has length 0, so the record gets the default Guid instead of a
			        // random one.
			        if (temp.Length < 36)
			        {
				        temp = new Guid().ToString();
			        }

			        // A string of 36 or more characters that still fails to parse leaves the
			        // constructor's random ID in place.
			        if (Guid.TryParse(temp, out guid))
			        { returnObj.ID = guid; }

			        try
			        { temp = record["Name"].ToString(); }
			        catch { temp = ""; }
			        returnObj.Name = temp;
       
			        // As with the removal columns, a null Code becomes an empty string, which
			        // is read as 0.
			        try
			        { temp = record["Code"].ToString(); }
			        catch { temp = "0"; }
                    if (temp == "") { temp = "0"; }
                    // Text such as "12.5" makes Convert.ToInt32 throw a FormatException, which
                    // leaves Map and reaches the reader.
                    returnObj.Code = Convert.ToInt32(temp);

			        try
			        { temp = record["YieldRange"].ToString(); }
			        catch { temp = ""; }
			        returnObj.YieldRange = temp;
       
			        try
			        { temp = record["ReportingMoistureContent"].ToString(); }
			        catch { temp = ""; }
			        returnObj.ReportingMoistureContent = temp;

                    try
                    { temp = record["P2O5Removal"].ToString(); }
                    catch { temp = "0"; }
                    if (temp == "") { temp = "0"; }
                    returnObj.P2O5Removal = Convert.ToDouble(temp);

                    try
                    { temp = record["K2ORemoval"].ToString(); }
                    catch { temp = "0"; }
                    if (temp == "") { temp = "0"; }
                    returnObj.K2ORemoval = Convert.ToDouble(temp);

                    try
                    { temp = record["PKDemand"].ToString(); }
                    catch { temp = "0"; }
                    if (temp == "") { temp = "0"; }
                    returnObj.PKDemand = Convert.ToInt32(temp);

                    // Every setter above marked the record dirty, so this must run after the last
                    // assignment for a freshly loaded row to read as unchanged.
                    returnObj.IsDirty = false;

			        return returnObj;
		        }
		        catch { throw; }

	        }
        }

        /// <summary>
        /// Gives the reader base this class's private Mapper; the parameterless constructor leaves
        /// ConnectionString as the base sets it.
        /// </summary>
        public class Reader : SnapPlusReaderBase<CropData_Crops>
        {
            protected override MapperBase<CropData_Crops> GetMapper()
            {
                return new CropData_Crops.Mapper();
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
            // Round-trips the value through its text form and marks the record dirty even when the
            // new ID equals the old one.
            set { string s = value.ToString(); m_ID = System.Guid.Parse(s); IsDirty = true; }
        }

        public string Name
        {
            get { return m_Name; }
            // A null value is stored as an empty string, so the getter never returns null.
            set { if (value == null) { value = ""; } m_Name = value; IsDirty = true; }
        }

        public int Code
        {
            get { return m_Code; }
            set { m_Code = value; IsDirty = true; }
        }

        public string YieldRange
        {
            get { return m_YieldRange; }
            set { if (value == null) { value = ""; } m_YieldRange = value; IsDirty = true; }
        }

        public string ReportingMoistureContent
        {
            get { return m_ReportingMoistureContent; }
            set { if (value == null) { value = ""; } m_ReportingMoistureContent = value; IsDirty = true; }
        }

        public double P2O5Removal
        {
            get { return m_P2O5Removal; }
            set { m_P2O5Removal = value; IsDirty = true; }
        }

        public double K2ORemoval
        {
            get { return m_K2ORemoval; }
            set { m_K2ORemoval = value; IsDirty = true; }
        }

        public int PKDemand
        {
            get { return m_PKDemand; }
            set { m_PKDemand = value; IsDirty = true; }
        }


        /// <summary>
        /// The string fields start as empty strings and every string setter turns null into one.
        /// Any assignment made here goes through a setter and so also sets IsDirty.
        /// </summary>
        public void Validate()
        {
            if (Name == null) { Name = ""; }
            if (YieldRange == null) { YieldRange = ""; }
            if (ReportingMoistureContent == null) { ReportingMoistureContent = ""; }
        }

        /// <summary>
        /// Equal only for the exact same runtime type with matching ID and all other values;
        /// strings compare by value and doubles with ==.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj == null || this.GetType() != obj.GetType())
            {
                return false;
            }

            return (ID == ((CropData_Crops)obj).ID)
                &&(Name == ((CropData_Crops)obj).Name)
                &&(Code == ((CropData_Crops)obj).Code)
                &&(YieldRange == ((CropData_Crops)obj).YieldRange)
                &&(ReportingMoistureContent == ((CropData_Crops)obj).ReportingMoistureContent)
                &&(P2O5Removal == ((CropData_Crops)obj).P2O5Removal)
                &&(K2ORemoval == ((CropData_Crops)obj).K2ORemoval)
                &&(PKDemand == ((CropData_Crops)obj).PKDemand);

        }

        /// <summary>
        /// Uses only ID, so equal records share a hash. Records with the same ID but other
        /// differing values hash alike and still compare unequal.
        /// </summary>
        public override int GetHashCode()
        {
            return this.ID.GetHashCode();
        }
    }

}

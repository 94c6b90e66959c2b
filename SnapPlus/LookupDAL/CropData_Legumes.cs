/*
 * Defines one CropData_Legumes lookup record that mixes text, three booleans and three integers.
 * The private Mapper builds a record from an IDataRecord, with a default for any column it cannot
 * read. The Reader exposes that Mapper to SnapPlusReaderBase. Map assigns everything through the
 * setters, which all set IsDirty, and then clears the flag so a loaded row starts clean. Equals
 * compares every stored value; GetHashCode uses ID only.
 */
using System;
using System.Data;


using BasicDAL.Abstract;


namespace SnapPlus.LookupDAL
{
    public class CropData_Legumes : SnapPlusBase<CropData_Legumes>
    {
        /// <summary>
        /// A new record starts dirty; Map clears the flag once all columns are set.
        /// </summary>
        private bool m_isDirty = true;
        /// <summary>
        /// Random per instance until Map assigns an ID parsed from the row.
        /// </summary>
        private System.Guid m_ID = System.Guid.NewGuid();
        private string m_Legume = "";
        private bool m_IsHay;
        private bool m_IsSeeding;
        private string m_Density = "";
        private bool m_IsSandy;
        private int m_OverMin;
        private int m_NotOverMin;
        private int m_SecondYear;
        /// <summary>
        /// Leaves every field at its initializer: the ID is random, the strings are "", the
        /// booleans are false and the integers are 0.
        /// </summary>
        public CropData_Legumes()
        {

        }


        /// <summary>
        /// Private to this class, so rows reach it only through Reader.GetMapper.
        /// </summary>
        class Mapper : MapperBase<CropData_Legumes>
        {
	        

	        /// <summary>
	        /// Builds one record per row. Missing columns fall back to "", "False" or "0", but a
	        /// value that fails conversion throws, and the outer catch rethrows it as is.
	        /// </summary>
	        protected override CropData_Legumes Map(IDataRecord record)
	        {
		        try
		        {
                    CropData_Legumes returnObj = new CropData_Legumes();
			        string temp = null;
			        Guid guid;

			        // If the ID column cannot be read, a new random Guid string is used.
			        try
			        {
				        temp = record["ID"].ToString();
			        }
			        catch
			        {
				        Guid tGUID = System.Guid.NewGuid();
				        temp = tGUID.ToString();
			        }

			        // A null ID turns into "", which has length 0 and so is replaced by the
			        // default Guid's text. A readable Guid column gives the 36-character
			        // hyphenated form and passes through.
			        if (temp.Length < 36)
			        {
				        temp = new Guid().ToString();
			        }

			        // A string of 36 or more characters that does not parse keeps the ID the
			        // constructor generated.
			        if (Guid.TryParse(temp, out guid))
			        { returnObj.ID = guid; }

			        try
			        { temp = record["Legume"].ToString(); }
			        catch { temp = ""; }
			        returnObj.Legume = temp;
       
			        // Convert.ToBoolean accepts only "True" or "False" in any case; a bit column
			        // rendered as "1" throws, while an empty string from a null value reads as false.
			        try
			        { temp = record["IsHay"].ToString(); }
			        catch { temp = "False"; }
                    if (temp == "") { temp = "False"; }
                    // A missing IsHay column takes the "False" from the catch, so the flag reads
                    // false.
                    returnObj.IsHay = Convert.ToBoolean(temp);

			        try
			        { temp = record["IsSeeding"].ToString(); }
			        catch { temp = "False"; }
                    if (temp == "") { temp = "False"; }
                    // Read like IsHay: an unreadable or null column gives false.
                    returnObj.IsSeeding = Convert.ToBoolean(temp);

			        try
			        { temp = record["Density"].ToString(); }
			        catch { temp = ""; }
			        // Density stays as text; Map does not parse it.
			        returnObj.Density = temp;
       
			        try
			        { temp = record["IsSandy"].ToString(); }
			        catch { temp = "False"; }
                    if (temp == "") { temp = "False"; }
                    // Read the same way as the other flags: text other than true or false in any
                    // case makes Convert.ToBoolean throw.
                    returnObj.IsSandy = Convert.ToBoolean(temp);

                    // A missing column falls back to "0", and so does a null value, which gives an
                    // empty string.
                    try
                    { temp = record["OverMin"].ToString(); }
                    catch { temp = "0"; }
                    if (temp == "") { temp = "0"; }
                    // Text that is not a whole number, such as "2.5", makes Convert.ToInt32 throw
                    // a FormatException, which leaves Map.
                    returnObj.OverMin = Convert.ToInt32(temp);

                    try
                    { temp = record["NotOverMin"].ToString(); }
                    catch { temp = "0"; }
                    if (temp == "") { temp = "0"; }
                    returnObj.NotOverMin = Convert.ToInt32(temp);

                    try
                    { temp = record["SecondYear"].ToString(); }
                    catch { temp = "0"; }
                    if (temp == "") { temp = "0"; }
                    returnObj.SecondYear = Convert.ToInt32(temp);

                    // Runs last because each setter above set IsDirty back to true.
                    returnObj.IsDirty = false;

			        return returnObj;
		        }
		        catch { throw; }

	        }
        }

        /// <summary>
        /// Hands SnapPlusReaderBase this record's Mapper; the string constructor just sets
        /// ConnectionString.
        /// </summary>
        public class Reader : SnapPlusReaderBase<CropData_Legumes>
        {
            protected override MapperBase<CropData_Legumes> GetMapper()
            {
                return new CropData_Legumes.Mapper();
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
            // Round-trips the Guid through its string form and always marks the record dirty.
            set { string s = value.ToString(); m_ID = System.Guid.Parse(s); IsDirty = true; }
        }

        public string Legume
        {
            get { return m_Legume; }
            // Stores "" in place of null, so Legume is never null; Density follows the same rule.
            set { if (value == null) { value = ""; } m_Legume = value; IsDirty = true; }
        }

        public bool IsHay
        {
            get { return m_IsHay; }
            set { m_IsHay = value; IsDirty = true; }
        }

        public bool IsSeeding
        {
            get { return m_IsSeeding; }
            set { m_IsSeeding = value; IsDirty = true; }
        }

        public string Density
        {
            get { return m_Density; }
            set { if (value == null) { value = ""; } m_Density = value; IsDirty = true; }
        }

        public bool IsSandy
        {
            get { return m_IsSandy; }
            set { m_IsSandy = value; IsDirty = true; }
        }

        public int OverMin
        {
            get { return m_OverMin; }
            set { m_OverMin = value; IsDirty = true; }
        }

        public int NotOverMin
        {
            get { return m_NotOverMin; }
            set { m_NotOverMin = value; IsDirty = true; }
        }

        public int SecondYear
        {
            get { return m_SecondYear; }
            set { m_SecondYear = value; IsDirty = true; }
        }


        /// <summary>
        /// Both fields start as "" and both setters turn null into "". Any assignment made here
        /// also sets IsDirty.
        /// </summary>
        public void Validate()
        {
            if (Legume == null) { Legume = ""; }
            if (Density == null) { Density = ""; }
        }

        /// <summary>
        /// Exact runtime type required, then ID and all eight other values must match.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj == null || this.GetType() != obj.GetType())
            {
                return false;
            }

            return (ID == ((CropData_Legumes)obj).ID)
                &&(Legume == ((CropData_Legumes)obj).Legume)
                &&(IsHay == ((CropData_Legumes)obj).IsHay)
                &&(IsSeeding == ((CropData_Legumes)obj).IsSeeding)
                &&(Density == ((CropData_Legumes)obj).Density)
                &&(IsSandy == ((CropData_Legumes)obj).IsSandy)
                &&(OverMin == ((CropData_Legumes)obj).OverMin)
                &&(NotOverMin == ((CropData_Legumes)obj).NotOverMin)
                &&(SecondYear == ((CropData_Legumes)obj).SecondYear);

        }

        /// <summary>
        /// Only ID feeds the hash, so records that are equal share one, while records with the same
        /// ID but other differences still compare unequal.
        /// </summary>
        public override int GetHashCode()
        {
            return this.ID.GetHashCode();
        }
    }

}

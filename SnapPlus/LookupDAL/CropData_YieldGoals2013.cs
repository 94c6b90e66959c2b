/*
 * Holds one row of a crop yield-goal lookup (crop name, yield goal text, a low and high bound, and
 * units) and builds it from an IDataRecord. The nested Reader returns a private Mapper from
 * GetMapper, and Map reads each column by name, replacing missing or null text with "" and missing
 * or null numbers with 0 before clearing IsDirty. Objects created directly start dirty with a
 * random ID, and each data setter marks them dirty again.
 */
using System;
using System.Data;
using System.Data.Common;
using BasicDAL.Abstract;


namespace SnapPlus.LookupDAL
{
    public class CropData_YieldGoals2013 : SnapPlusBase<CropData_YieldGoals2013>
    {
        /// <summary>
        /// A new object is dirty until Map, or a caller, sets this false.
        /// </summary>
        private bool m_isDirty = true;
        private Guid m_ID = Guid.NewGuid();
        private string m_cropName = "";
        private string m_YieldGoal = "";
        private double m_Low = 0.0;
        private double m_High = 0.0;
        private string m_Units = "";

        public CropData_YieldGoals2013()
        {
        }

        #region Properties

        public bool IsDirty
        {
            get { return m_isDirty; }
            set { m_isDirty = value; }
        }

        public Guid ID
        {
            get { return m_ID; }
            // Round-tripping through the string form stores the same Guid and always marks the
            // object dirty.
            set { string tempString = value.ToString(); m_ID = Guid.Parse(tempString); IsDirty = true; }
        }

        public string cropName
        {
            get { return m_cropName; }
            set { string tempString = (value ?? ""); m_cropName = tempString; IsDirty = true; }
        }

        public string YieldGoal
        {
            get { return m_YieldGoal; }
            // Storing "" for null keeps YieldGoal, like cropName and Units, from ever returning
            // null through its setter.
            set { string tempString = (value ?? ""); m_YieldGoal = tempString; IsDirty = true; }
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
            set { string tempString = (value ?? ""); m_Units = tempString; IsDirty = true; }
        }

        #endregion

        public void Validate()
        {
            if (cropName == null) cropName = "";
            if (YieldGoal == null) YieldGoal = "";
            if (Units == null) Units = "";
        }

        /// <summary>
        /// Requires the exact same runtime type and equal ID, text fields, Low and High; IsDirty
        /// plays no part, and the doubles are compared exactly.
        /// </summary>
        public override bool Equals(Object obj)
        {
            if (obj == null || GetType() != obj.GetType()) { return false; }
            else
            { return (this.ID == ((CropData_YieldGoals2013)obj).ID && this.cropName == ((CropData_YieldGoals2013)obj).cropName && this.YieldGoal == ((CropData_YieldGoals2013)obj).YieldGoal && this.Low == ((CropData_YieldGoals2013)obj).Low && this.High == ((CropData_YieldGoals2013)obj).High && this.Units == ((CropData_YieldGoals2013)obj).Units); }
        }

        public override int GetHashCode()
        {
            // Only ID is hashed, which agrees with Equals because equal objects always have equal
            // IDs.
            return this.ID.GetHashCode();
        }

        private class Mapper : MapperBase<CropData_YieldGoals2013>
        {
            protected override CropData_YieldGoals2013 Map(IDataRecord record)
            {
                try
                {
                    CropData_YieldGoals2013 tempCropData_YieldGoals = new CropData_YieldGoals2013();
                    string temp = null;

                    // Any exception while reading the ID column yields a random Guid; a database
                    // null instead gives "", which the next line turns into Guid.Empty.
                    try { temp = record["ID"].ToString(); } catch { temp = Guid.NewGuid().ToString(); }
                    // Strings under 36 characters, the hyphenated Guid length, become Guid.Empty;
                    // if parsing still fails, the constructor's random ID remains.
                    if (temp.Length < 36) temp = Guid.Empty.ToString();
                    Guid tempID;
                    if (Guid.TryParse(temp, out tempID) == true) { tempCropData_YieldGoals.ID = tempID; }
                    try { temp = record["cropName"].ToString(); } catch { temp = ""; }
                    tempCropData_YieldGoals.cropName = temp;
                    // A missing column and a null both leave "", which the setter stores as is.
                    try { temp = record["YieldGoal"].ToString(); } catch { temp = ""; }
                    tempCropData_YieldGoals.YieldGoal = temp;
                    try { temp = record["Low"].ToString(); } catch { temp = (0.0).ToString(); }
             
                    if (temp == "") temp = "0";
                    tempCropData_YieldGoals.Low = Convert.ToDouble(temp);
                    try { temp = record["High"].ToString(); } catch { temp = (0.0).ToString(); }
                    if (temp == "") temp = "0";
                    tempCropData_YieldGoals.High = Convert.ToDouble(temp);
                    try { temp = record["Units"].ToString(); } catch { temp = ""; }
                    tempCropData_YieldGoals.Units = temp;

                    // Must run after the assignments above, each of which sets IsDirty to true.
                    tempCropData_YieldGoals.IsDirty = false;

                    return tempCropData_YieldGoals;
                }
                catch { throw; }
            }
        }

        public class Reader : SnapPlusReaderBase<CropData_YieldGoals2013>
        {
            protected override MapperBase<CropData_YieldGoals2013> GetMapper()
            {
                return new Mapper();
            }
            public Reader() : base() { }
            /// <summary>
            /// Stores the given connection string for the base reader's use; the parameterless
            /// constructor sets none.
            /// </summary>
            public Reader(string connectionString)
            {
                this.ConnectionString = connectionString;
            }
        }




    }
}

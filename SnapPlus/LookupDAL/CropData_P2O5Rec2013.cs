/*
 * Holds one row of a crop P2O5 recommendation lookup (crop name, yield goal text, a low and high
 * bound, units, soil test level and an integer Value) and builds it from an IDataRecord. The
 * nested Reader returns a private Mapper from GetMapper; Map reads each column by name, turns
 * missing or null text into "" and missing or null numbers into 0, then clears IsDirty. A
 * constructed object starts dirty with a random ID, and each data setter re-marks it dirty, so the
 * dirty flag tells loaded-and-untouched rows apart from new or edited ones.
 */
using System;
using System.Data;
using System.Data.Common;
using BasicDAL.Abstract;


namespace SnapPlus.LookupDAL
{
    public class CropData_P2O5Rec2013 : SnapPlusBase<CropData_P2O5Rec2013>
    {
        /// <summary>
        /// True from construction; Map sets it false only after every field is filled.
        /// </summary>
        private bool m_isDirty = true;
        private Guid m_ID = Guid.NewGuid();
        private string m_cropName = "";
        private string m_YieldGoal = "";
        private double m_Low = 0.0;
        private double m_High = 0.0;
        private string m_Units = "";
        private string m_SoilTestLevel = "";
        private int m_Value = 0;

        public CropData_P2O5Rec2013()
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
            // Parsing the value's own string form gives back the same Guid; the object is marked
            // dirty even when the ID is unchanged.
            set { string tempString = value.ToString(); m_ID = Guid.Parse(tempString); IsDirty = true; }
        }

        public string cropName
        {
            get { return m_cropName; }
            // This and the other string setters coalesce null to "", so the text properties never
            // return null through their setters.
            set { string tempString = (value ?? ""); m_cropName = tempString; IsDirty = true; }
        }

        public string YieldGoal
        {
            get { return m_YieldGoal; }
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

        public string SoilTestLevel
        {
            get { return m_SoilTestLevel; }
            set { string tempString = (value ?? ""); m_SoilTestLevel = tempString; IsDirty = true; }
        }

        public int Value
        {
            get { return m_Value; }
            set { m_Value = value; IsDirty = true; }
        }

        #endregion

        /// <summary>
        /// Replaces any null text field with an empty string; numeric fields and ID are left as
        /// they are.
        /// </summary>
        public void Validate()
        {
            if (cropName == null) cropName = "";
            if (YieldGoal == null) YieldGoal = "";
            if (Units == null) Units = "";
            if (SoilTestLevel == null) SoilTestLevel = "";
        }

        /// <summary>
        /// True only for an object of the exact same type whose ID, text fields, Low, High and
        /// Value all match; IsDirty is ignored, and Low and High must be exactly equal doubles.
        /// </summary>
        public override bool Equals(Object obj)
        {
            if (obj == null || GetType() != obj.GetType()) { return false; }
            else
            { return (this.ID == ((CropData_P2O5Rec2013)obj).ID && this.cropName == ((CropData_P2O5Rec2013)obj).cropName && this.YieldGoal == ((CropData_P2O5Rec2013)obj).YieldGoal && this.Low == ((CropData_P2O5Rec2013)obj).Low && this.High == ((CropData_P2O5Rec2013)obj).High && this.Units == ((CropData_P2O5Rec2013)obj).Units && this.SoilTestLevel == ((CropData_P2O5Rec2013)obj).SoilTestLevel && this.Value == ((CropData_P2O5Rec2013)obj).Value); }
        }

        public override int GetHashCode()
        {
            // Hashing ID only keeps equal objects in the same bucket, since Equals also requires
            // equal IDs.
            return this.ID.GetHashCode();
        }

        private class Mapper : MapperBase<CropData_P2O5Rec2013>
        {
            protected override CropData_P2O5Rec2013 Map(IDataRecord record)
            {
                try
                {
                    CropData_P2O5Rec2013 tempCropData_P2O5Rec = new CropData_P2O5Rec2013();
                    string temp = null;

                    // A failed column read yields a random Guid; a null yields "" and is turned
                    // into Guid.Empty by the next check.
                    try { temp = record["ID"].ToString(); } catch { temp = Guid.NewGuid().ToString(); }
                    // Anything shorter than the 36-character hyphenated form becomes Guid.Empty; a
                    // string of 36 or more that TryParse rejects leaves the constructor's random
                    // ID in place.
                    if (temp.Length < 36) temp = Guid.Empty.ToString();
                    Guid tempID;
                    if (Guid.TryParse(temp, out tempID) == true) { tempCropData_P2O5Rec.ID = tempID; }
                    try { temp = record["cropName"].ToString(); } catch { temp = ""; }
                    tempCropData_P2O5Rec.cropName = temp;
                    // Text columns need no empty check: a missing column gives "" from the catch,
                    // and DBNull.ToString() also gives "".
                    try { temp = record["YieldGoal"].ToString(); } catch { temp = ""; }
                    tempCropData_P2O5Rec.YieldGoal = temp;
                    try { temp = record["Low"].ToString(); } catch { temp = (0.0).ToString(); }
                    if (temp == "") temp = "0";
                    tempCropData_P2O5Rec.Low = Convert.ToDouble(temp);
                    try { temp = record["High"].ToString(); } catch { temp = (0.0).ToString(); }
                    if (temp == "") temp = "0";
                    tempCropData_P2O5Rec.High = Convert.ToDouble(temp);
                    try { temp = record["Units"].ToString(); } catch { temp = ""; }
                    tempCropData_P2O5Rec.Units = temp;
                    try { temp = record["SoilTestLevel"].ToString(); } catch { temp = ""; }
                    tempCropData_P2O5Rec.SoilTestLevel = temp;
                    try { temp = record["Value"].ToString(); } catch { temp = (0).ToString(); }
                    if (temp == "") temp = "0";
                    // Value is read as an integer, so a stored value such as "40.0" throws a
                    // FormatException instead of being rounded.
                    tempCropData_P2O5Rec.Value = Convert.ToInt32(temp);

                    // Clearing the flag last undoes the dirty marks set by every property
                    // assignment above.
                    tempCropData_P2O5Rec.IsDirty = false;

                    return tempCropData_P2O5Rec;
                }
                catch { throw; }
            }
        }

        public class Reader : SnapPlusReaderBase<CropData_P2O5Rec2013>
        {
            /// <summary>
            /// Each call returns a new Mapper; it holds no state of its own.
            /// </summary>
            protected override MapperBase<CropData_P2O5Rec2013> GetMapper()
            {
                return new Mapper();
            }
            public Reader() : base() { }
            /// <summary>
            /// Sets ConnectionString after the base constructor has run.
            /// </summary>
            public Reader(string connectionString)
            {
                this.ConnectionString = connectionString;
            }
        }




    }
}

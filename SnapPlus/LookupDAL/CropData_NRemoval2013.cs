/*
 * Holds one row of a crop NRemoval lookup (crop name, low and high yield goal, and two integer
 * NRemoval values) and builds it from an IDataRecord. The nested Reader supplies a private Mapper
 * through GetMapper, and Map reads each column by name, substitutes defaults for missing or empty
 * values, and clears IsDirty last so a freshly loaded row reads as unchanged. Objects made with
 * the constructor instead start dirty with a new random ID, and every setter except IsDirty marks
 * the object dirty again.
 */
using System;
using System.Data;
using System.Data.Common;
using BasicDAL.Abstract;


namespace SnapPlus.LookupDAL
{
    public class CropData_NRemoval2013 : SnapPlusBase<CropData_NRemoval2013>
    {
        /// <summary>
        /// Starts true so a constructed, never-loaded object counts as changed; only Map and a
        /// direct IsDirty assignment set it false.
        /// </summary>
        private bool m_isDirty = true;
        private Guid m_ID = Guid.NewGuid();
        private string m_cropName = "";
        private double m_YieldGoalLow = 0.0;
        private double m_YieldGoalHigh = 0.0;
        private int m_NRemoval = 0;
        private int m_NRemoval2017 = 0;

        public CropData_NRemoval2013()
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
            // Round-trips through the string form, which yields the same Guid; any assignment,
            // even of the current value, marks the object dirty.
            set { string tempString = value.ToString(); m_ID = Guid.Parse(tempString); IsDirty = true; }
        }

        public string cropName
        {
            get { return m_cropName; }
            // Null is stored as empty, so cropName never returns null through this setter.
            set { string tempString = (value ?? ""); m_cropName = tempString; IsDirty = true; }
        }

        public double YieldGoalLow
        {
            get { return m_YieldGoalLow; }
            set { m_YieldGoalLow = value; IsDirty = true; }
        }

        public double YieldGoalHigh
        {
            get { return m_YieldGoalHigh; }
            set { m_YieldGoalHigh = value; IsDirty = true; }
        }

        public int NRemoval
        {
            get { return m_NRemoval; }
            set { m_NRemoval = value; IsDirty = true; }
        }

        public int NRemoval2017
        {
            get { return m_NRemoval2017; }
            set { m_NRemoval2017 = value; IsDirty = true; }
        }

        #endregion

        public void Validate()
        {
            if (cropName == null) cropName = "";
        }

        /// <summary>
        /// Compares every data field except IsDirty and requires the exact same runtime type, so a
        /// subclass instance is never equal; doubles are compared with exact ==.
        /// </summary>
        public override bool Equals(Object obj)
        {
            if (obj == null || GetType() != obj.GetType()) { return false; }
            else
            { return (this.ID == ((CropData_NRemoval2013)obj).ID && this.cropName == ((CropData_NRemoval2013)obj).cropName && this.YieldGoalLow == ((CropData_NRemoval2013)obj).YieldGoalLow && this.YieldGoalHigh == ((CropData_NRemoval2013)obj).YieldGoalHigh && this.NRemoval == ((CropData_NRemoval2013)obj).NRemoval && this.NRemoval2017 == ((CropData_NRemoval2013)obj).NRemoval2017); }
        }

        public override int GetHashCode()
        {
            // Uses ID alone, which stays consistent with Equals because equal objects must share
            // an ID.
            return this.ID.GetHashCode();
        }

        private class Mapper : MapperBase<CropData_NRemoval2013>
        {
            protected override CropData_NRemoval2013 Map(IDataRecord record)
            {
                try
                {
                    CropData_NRemoval2013 tempCropData_NRemoval = new CropData_NRemoval2013();
                    string temp = null;

                    // Any exception from the column read (for example a missing ID column) falls
                    // back to a random Guid, while a database null becomes "" and is handled by
                    // the length check below.
                    try { temp = record["ID"].ToString(); } catch { temp = Guid.NewGuid().ToString(); }
                    // 36 is the length of the hyphenated Guid form; e.g. DBNull gives "" (length
                    // 0) and becomes Guid.Empty. If TryParse still fails, the constructor's random
                    // ID is kept.
                    if (temp.Length < 36) temp = Guid.Empty.ToString();
                    Guid tempID;
                    if (Guid.TryParse(temp, out tempID) == true) { tempCropData_NRemoval.ID = tempID; }
                    try { temp = record["cropName"].ToString(); } catch { temp = ""; }
                    tempCropData_NRemoval.cropName = temp;
                    try { temp = record["YieldGoalLow"].ToString(); } catch { temp = (0.0).ToString(); }
                    if (temp == "") temp = "0";
                    tempCropData_NRemoval.YieldGoalLow = Convert.ToDouble(temp);
                    try { temp = record["YieldGoalHigh"].ToString(); } catch { temp = (0.0).ToString(); }
                    if (temp == "") temp = "0";
                    tempCropData_NRemoval.YieldGoalHigh = Convert.ToDouble(temp);
                    try { temp = record["NRemoval"].ToString(); } catch { temp = (0).ToString(); }
                    if (temp == "") temp = "0";
                    // Convert.ToInt32 rejects text with a decimal point such as "12.5" with a
                    // FormatException, and values beyond the int range overflow.
                    tempCropData_NRemoval.NRemoval = Convert.ToInt32(temp);
                    try { temp = record["NRemoval2017"].ToString(); } catch { temp = (0).ToString(); }
                    if (temp == "") temp = "0";
                    tempCropData_NRemoval.NRemoval2017 = Convert.ToInt32(temp);

                    // Must come after all the setters above, since each of them sets IsDirty back
                    // to true.
                    tempCropData_NRemoval.IsDirty = false;

                    return tempCropData_NRemoval;
                }
                catch { throw; }
            }
        }

        public class Reader : SnapPlusReaderBase<CropData_NRemoval2013>
        {
            protected override MapperBase<CropData_NRemoval2013> GetMapper()
            {
                return new Mapper();
            }
            public Reader() : base() { }
            /// <summary>
            /// Only stores the connection string; the parameterless constructor leaves
            /// ConnectionString to the base class.
            /// </summary>
            public Reader(string connectionString)
            {
                this.ConnectionString = connectionString;
            }
        }




    }
}

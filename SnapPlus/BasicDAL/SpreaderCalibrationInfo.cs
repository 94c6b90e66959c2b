/*
 * Holds one calibration entry, with a farm ID, a source ID, size units and value, rate, date,
 * method and notes, and moves it between data rows, the shared in-memory list and saved storage.
 * The nested Reader hands a private Mapper to its base; the Mapper builds an instance from an
 * IDataRecord, applies defaults for unreadable or empty columns, and clears IsDirty, which every
 * setter otherwise raises. AddToList merges by ID into
 * BasicDataAccess.Data.SpreaderCalibrationInfoList, updating the first match in place through
 * CopyTo and deleting further duplicates. Equals compares every property, while GetHashCode uses
 * only ID.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;
using SnapPlus.Abstract;
using BasicDAL.Abstract;
using DejaVu;
using SnapPlus.Utility;
using static SnapPlus.Logging.Syslog;

namespace SnapPlus.BasicDAL
{
    public class SpreaderCalibrationInfo : SnapPlusBase<SpreaderCalibrationInfo>
    {
        #region "Constructors"
        public SpreaderCalibrationInfo() { }
        #endregion
        #region "Members"
        private bool m_isDirty = true;

        private Guid m_ID = Guid.NewGuid();
        private Guid m_farmID;
        private Guid m_sourceID;
        /// <summary>
        /// New instances start with "tons"; Validate and the Mapper use the same text as their
        /// fallback.
        /// </summary>
        private string m_SizeUnits= "tons";
        /// <summary>
        /// Size and rate start at 0, unlike text fields, which start empty.
        /// </summary>
        private double m_SizeValue;
        private double m_CalibrationRate;
        private string m_CalibrationDate= "";
        private string m_Method= "";
        private string m_Notes= "";
        #endregion
        #region "DAL Properties"
        public bool IsDirty { get { return m_isDirty; } set { m_isDirty = value; } }
        public Guid ID
        {
            get { return m_ID; }
            set
            {
                string tmp = value.ToString();
                m_ID = Guid.Parse(tmp);
                IsDirty = true;
            }
        }
        public Guid farmID
        {
            get { return m_farmID; }
            set
            {
                string tmp = value.ToString();
                m_farmID = Guid.Parse(tmp);
                IsDirty = true;
            }
        }
        public Guid sourceID
        {
            get { return m_sourceID; }
            set
            {
                string tmp = value.ToString();
                m_sourceID = Guid.Parse(tmp);
                IsDirty = true;
            }
        }
        /// <summary>
        /// Null is stored as an empty string, not as "tons"; only Validate turns empty units back
        /// into "tons".
        /// </summary>
        public string SizeUnits
        {
            get { return m_SizeUnits; }
            set
            {
                string tmp = value;
                if (tmp == null) { tmp = ""; }
                m_SizeUnits = tmp;
                IsDirty = true;
            }
        }
        public double SizeValue
        {
            get { return m_SizeValue; }
            set { m_SizeValue = value; IsDirty = true; }
        }
        public double CalibrationRate
        {
            get { return m_CalibrationRate; }
            set { m_CalibrationRate = value; IsDirty = true; }
        }
        public string CalibrationDate
        {
            get { return m_CalibrationDate; }
            set
            {
                string tmp = value;
                if (tmp == null) { tmp = ""; }
                m_CalibrationDate = tmp;
                IsDirty = true;
            }
        }
        public string Method
        {
            get { return m_Method; }
            set
            {
                string tmp = value;
                if (tmp == null) { tmp = ""; }
                m_Method = tmp;
                IsDirty = true;
            }
        }
        public string Notes
        {
            get { return m_Notes; }
            set
            {
                string tmp = value;
                if (tmp == null) { tmp = ""; }
                m_Notes = tmp;
                IsDirty = true;
            }
        }

        #endregion

        /// <summary>
        /// Empty units are reset to "tons"; the other strings are only replaced when null, so an
        /// empty date, method or notes stays empty.
        /// </summary>
        public void Validate()
        {
            if (this.SizeUnits == null) { this.SizeUnits = "tons"; }
            if (this.SizeUnits.Length == 0) { this.SizeUnits = "tons"; }
            if (this.CalibrationDate == null) { this.CalibrationDate = ""; }
            if (this.Method == null) { this.Method = ""; }
            if (this.Notes == null) { this.Notes = ""; }
        }
        public bool AddToList(SpreaderCalibrationInfo obj, bool save)
        {
            List<SpreaderCalibrationInfo> subset = new List<SpreaderCalibrationInfo>();
            // Matches on ID only; entries that share farm or source but have different IDs are all
            // kept.
            subset = BasicDataAccess.Data.SpreaderCalibrationInfoList.FindAll(f => f.ID.Equals(obj.ID));
            int count = subset.Count;
            if (count == 0) 
            {
                BasicDataAccess.Data.SpreaderCalibrationInfoList.Add(obj);
            }
            else 
            {
                SpreaderCalibrationInfo tmp = subset[0];
                // Passing the existing entry's ID keeps that entry's identity while taking every
                // other value from obj.
                tmp = obj.CopyTo(tmp.ID, tmp);
            }
            if (count > 0)
            {
                // Example: two entries with obj's ID give count 2; the first is updated, the
                // second deleted, and the type saved whether or not save is true.
                for (int i = 1; i < count; i++) { BasicDataAccess.Data.Delete(subset[i]); }
                BasicDataAccess.Data.Save(typeof(SpreaderCalibrationInfo));
            }

            if (save) { BasicDataAccess.Data.Save(typeof(SpreaderCalibrationInfo)); }

            // True only when obj was appended as a new entry.
            return count == 0;
        }
        public SpreaderCalibrationInfo CopyTo(Guid objID, SpreaderCalibrationInfo obj)
        {
            if (obj == null)
            { obj = new SpreaderCalibrationInfo(); }

            obj.ID = this.ID;
            obj.farmID = this.farmID;
            obj.sourceID = this.sourceID;
            obj.SizeUnits = this.SizeUnits;
            obj.SizeValue = this.SizeValue;
            obj.CalibrationRate = this.CalibrationRate;
            obj.CalibrationDate = this.CalibrationDate;
            obj.Method = this.Method;
            obj.Notes = this.Notes;
            // A non-empty objID replaces the ID copied from this instance.
            if (!objID.Equals(Guid.Empty)) { obj.ID = objID; }
            return obj;
        }
        public override bool Equals(Object obj)
        {
            if (obj == null || GetType() != obj.GetType()) { return false; }
            // Size and rate are compared with ==, so they must match exactly.
            return ID == ((SpreaderCalibrationInfo)obj).ID
                && farmID == ((SpreaderCalibrationInfo)obj).farmID
                && sourceID == ((SpreaderCalibrationInfo)obj).sourceID
                && SizeUnits == ((SpreaderCalibrationInfo)obj).SizeUnits
                && SizeValue == ((SpreaderCalibrationInfo)obj).SizeValue
                && CalibrationRate == ((SpreaderCalibrationInfo)obj).CalibrationRate
                && CalibrationDate == ((SpreaderCalibrationInfo)obj).CalibrationDate
                && Method == ((SpreaderCalibrationInfo)obj).Method
                && Notes == ((SpreaderCalibrationInfo)obj).Notes;
        }
        public override int GetHashCode()
        {
            return this.ID.GetHashCode();
        }
        private class Mapper : MapperBase<SpreaderCalibrationInfo>
        {
            protected override SpreaderCalibrationInfo Map(IDataRecord record)
            {
                try
                {
                    SpreaderCalibrationInfo obj = new SpreaderCalibrationInfo();
                    string tmpValue = null;
                    try { tmpValue = record["ID"].ToString(); }
                    catch { tmpValue = Guid.NewGuid().ToString(); }
                    if (tmpValue.Length < 36) { tmpValue = Guid.Empty.ToString(); }
                    Guid parseValue;
                    if (Guid.TryParse(tmpValue, out parseValue)) { obj.ID = parseValue; }
                    try { tmpValue = record["farmID"].ToString(); }
                    catch { tmpValue = Guid.Empty.ToString(); }
                    if (tmpValue.Length < 36) { tmpValue = Guid.Empty.ToString(); }
                    if (Guid.TryParse(tmpValue, out parseValue)) { obj.farmID = parseValue; }
                    try { tmpValue = record["sourceID"].ToString(); }
                    catch { tmpValue = Guid.Empty.ToString(); }
                    if (tmpValue.Length < 36) { tmpValue = Guid.Empty.ToString(); }
                    if (Guid.TryParse(tmpValue, out parseValue)) { obj.sourceID = parseValue; }
                    // An unreadable column falls back to "tons", but an empty value, including a
                    // database null, is stored as an empty string.
                    try { tmpValue = record["SizeUnits"].ToString(); }
                    catch { tmpValue = "tons"; }
                    obj.SizeUnits = tmpValue;
                    try { tmpValue = record["SizeValue"].ToString(); }
                    catch { tmpValue = "0"; }
                    if (tmpValue == "") { tmpValue = "0"; }
                    obj.SizeValue = Convert.ToDouble(tmpValue);
                    try { tmpValue = record["CalibrationRate"].ToString(); }
                    catch { tmpValue = "0"; }
                    if (tmpValue == "") { tmpValue = "0"; }
                    obj.CalibrationRate = Convert.ToDouble(tmpValue);
                    // The date is copied as text with no parsing or default.
                    try { tmpValue = record["CalibrationDate"].ToString(); }
                    catch { tmpValue = ""; }
                    obj.CalibrationDate = tmpValue;
                    try { tmpValue = record["Method"].ToString(); }
                    catch { tmpValue = ""; }
                    obj.Method = tmpValue;
                    try { tmpValue = record["Notes"].ToString(); }
                    catch { tmpValue = ""; }
                    obj.Notes = tmpValue;

                    // Cleared last because the setters above marked the object dirty.
                    obj.IsDirty = false;
                    return obj;
                }
                catch { throw; }


            }
        }
        /// <summary>
        /// Exposes the private Mapper through GetMapper so rows can be read as instances of this
        /// type.
        /// </summary>
        public class Reader : SnapPlusReaderBase<SpreaderCalibrationInfo>
        {
            protected override MapperBase<SpreaderCalibrationInfo> GetMapper()
            {
                return new Mapper();
            }
            public Reader() { }
            public Reader(string connectionString) { this.ConnectionString = connectionString; }
        }
    }
}

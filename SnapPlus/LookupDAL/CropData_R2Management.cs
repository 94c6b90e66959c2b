/*
 * Holds one crop management lookup row: a Guid ID, crop name and abbreviation, A2809Crop and
 * A2809Crop2, legumeCoverCrop, an integer Zone, tillage, two double yield factors and R2String.
 * Its nested Mapper reads those columns from an IDataRecord into a new instance. Each read that
 * throws, and each empty numeric value, falls back to "", "0" or a Guid default, and the instance
 * is marked clean at the end. Setters store "" for null and mark the record dirty, and Reader
 * supplies the Mapper to its base reader.
 */
using BasicDAL.Abstract;
using System;
using System.Data;

namespace SnapPlus.LookupDAL
{
    public class CropData_R2Management : SnapPlusBase<CropData_R2Management>
    {
        /// <summary>
        /// Starts true; only Map, or an explicit IsDirty assignment, makes a record clean.
        /// </summary>
        private Boolean m_isDirty = true;
        /// <summary>
        /// Each instance gets a new Guid here, which Map replaces when the ID column text parses.
        /// </summary>
        private Guid m_ID = Guid.NewGuid();
        private string m_CropName = "";
        private string m_CropAbbr = "";
        private string m_A2809Crop = "";
        private string m_A2809Crop2 = "";
        private string m_legumeCoverCrop = "";
        private int m_Zone;
        private string m_Tillage = "";
        private Double m_YieldFactor1;
        private Double m_YieldFactor2;
        private string m_R2String = "";
        public CropData_R2Management() { }

        public Boolean IsDirty
        {
            get { return m_isDirty; }
            set { m_isDirty = value; }
        }
        public Guid ID
        {
            get { return m_ID; }
            // Parses the value's string form back into a Guid, stores it and marks the record
            // dirty.
            set { m_ID = Guid.Parse(value.ToString()); IsDirty = true; }
        }
        public string CropName
        {
            get { return m_CropName; }
            // A null argument is saved as "", so with the "" initialiser CropName never returns
            // null; every string setter below follows this rule.
            set { m_CropName = value == null ? "" : value; IsDirty = true; }
        }
        public string CropAbbr
        {
            get { return m_CropAbbr; }
            set { m_CropAbbr = value == null ? "" : value; IsDirty = true; }
        }
        public string A2809Crop
        {
            get { return m_A2809Crop; }
            set { m_A2809Crop = value == null ? "" : value; IsDirty = true; }
        }
        public string A2809Crop2
        {
            get { return m_A2809Crop2; }
            set { m_A2809Crop2 = value == null ? "" : value; IsDirty = true; }
        }
        public string legumeCoverCrop
        {
            get { return m_legumeCoverCrop; }
            set { m_legumeCoverCrop = value == null ? "" : value; IsDirty = true; }
        }
        public int Zone
        {
            get { return m_Zone; }
            set { m_Zone = value; IsDirty = true; }
        }
        public string Tillage
        {
            get { return m_Tillage; }
            set { m_Tillage = value == null ? "" : value; IsDirty = true; }
        }
        public Double YieldFactor1
        {
            get { return m_YieldFactor1; }
            set { m_YieldFactor1 = value; IsDirty = true; }
        }
        public Double YieldFactor2
        {
            get { return m_YieldFactor2; }
            set { m_YieldFactor2 = value; IsDirty = true; }
        }
        public string R2String
        {
            get { return m_R2String; }
            set { m_R2String = value == null ? "" : value; IsDirty = true; }
        }
        /// <summary>
        /// Checks all seven string properties and sets any null one to ""; each assignment also
        /// sets IsDirty.
        /// </summary>
        public void Validate()
        {
            if (CropName == null)
            {
                CropName = "";
            }
            if (CropAbbr == null)
            {
                CropAbbr = "";
            }
            if (A2809Crop == null)
            {
                A2809Crop = "";
            }
            if (A2809Crop2 == null)
            {
                A2809Crop2 = "";
            }
            if (legumeCoverCrop == null)
            {
                legumeCoverCrop = "";
            }
            if (Tillage == null)
            {
                Tillage = "";
            }
            if (R2String == null)
            {
                R2String = "";
            }
        }
        /// <summary>
        /// Equal only for the same exact runtime type with all eleven properties, ID included,
        /// matching; IsDirty is ignored.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj == null || this.GetType() != obj.GetType())
            { return false; }
            return (this.ID == ((CropData_R2Management)obj).ID)
            && (this.CropName == ((CropData_R2Management)obj).CropName)
            && (this.CropAbbr == ((CropData_R2Management)obj).CropAbbr)
            && (this.A2809Crop == ((CropData_R2Management)obj).A2809Crop)
            && (this.A2809Crop2 == ((CropData_R2Management)obj).A2809Crop2)
            && (this.legumeCoverCrop == ((CropData_R2Management)obj).legumeCoverCrop)
            && (this.Zone == ((CropData_R2Management)obj).Zone)
            && (this.Tillage == ((CropData_R2Management)obj).Tillage)
            && (this.YieldFactor1 == ((CropData_R2Management)obj).YieldFactor1)
            && (this.YieldFactor2 == ((CropData_R2Management)obj).YieldFactor2)
            && (this.R2String == ((CropData_R2Management)obj).R2String);
        }
        /// <summary>
        /// Hashing on ID alone stays consistent with Equals, because equal records must have equal
        /// IDs.
        /// </summary>
        public override int GetHashCode()
        {
            return this.ID.GetHashCode();
        }
        class Mapper : MapperBase<CropData_R2Management>
        {
            /// <summary>
            /// Builds the instance in column order; the outer catch rethrows any failure unchanged.
            /// </summary>
            protected override CropData_R2Management Map(IDataRecord record)
            {
                try
                {
                    CropData_R2Management instance = new CropData_R2Management();
                    string buffer = null;
                    Guid parsedValue;
                    //Guid Column "ID"
					try { buffer = record["ID"].ToString(); }
					catch { buffer = Guid.NewGuid().ToString(); }
                    // Text under 36 characters, such as "" from a database null, is replaced with
                    // Guid.Empty before parsing.
                    if (buffer.Length < 36)
                    {
                        buffer = Guid.Empty.ToString();
                    }
					// Text of 36 or more characters that does not parse leaves the constructor's
					// ID in place.
					if (Guid.TryParse(buffer, out parsedValue))
                    {
                        instance.ID = parsedValue;
                    }
                    //String Column "CropName"
					try { buffer = record["CropName"].ToString(); }
					catch { buffer = ""; }
					// String columns need no empty check: a null column reads as "" and is stored
					// as "".
					instance.CropName = buffer;
                    //String Column "CropAbbr"
					try { buffer = record["CropAbbr"].ToString(); }
					catch { buffer = ""; }
					instance.CropAbbr = buffer;
                    //String Column "A2809Crop"
					try { buffer = record["A2809Crop"].ToString(); }
					catch { buffer = ""; }
					instance.A2809Crop = buffer;
                    //String Column "A2809Crop2"
					try { buffer = record["A2809Crop2"].ToString(); }
					catch { buffer = ""; }
					instance.A2809Crop2 = buffer;
                    //String Column "legumeCoverCrop"
					try { buffer = record["legumeCoverCrop"].ToString(); }
					catch { buffer = ""; }
					instance.legumeCoverCrop = buffer;
                    //Int32 Column "Zone"
					try { buffer = record["Zone"].ToString(); }
					catch { buffer = 0.ToString(); }
					// Zone is converted with Convert.ToInt32, so a null becomes 0, while text such
					// as "2a" throws FormatException.
					if (buffer == "") { buffer = "0"; }
					instance.Zone = Convert.ToInt32(buffer);
                    //String Column "Tillage"
					try { buffer = record["Tillage"].ToString(); }
					catch { buffer = ""; }
					instance.Tillage = buffer;
                    //Double Column "YieldFactor1"
					try { buffer = record["YieldFactor1"].ToString(); }
					catch { buffer = 0.0.ToString(); }
					// A null YieldFactor1 becomes "0" and maps to 0.0; parsing uses the current
					// culture, matching the ToString that filled buffer.
					if (buffer == "") { buffer = "0"; }
					instance.YieldFactor1 = Convert.ToDouble(buffer);
                    //Double Column "YieldFactor2"
					try { buffer = record["YieldFactor2"].ToString(); }
					catch { buffer = 0.0.ToString(); }
					// YieldFactor2 follows the same rule, so a row with only YieldFactor1 set to
					// 1.2 maps to 1.2 and 0.0.
					if (buffer == "") { buffer = "0"; }
					instance.YieldFactor2 = Convert.ToDouble(buffer);
                    //String Column "R2String"
					try { buffer = record["R2String"].ToString(); }
					catch { buffer = ""; }
					// R2String is stored as read, with "" for a null or unreadable column.
					instance.R2String = buffer;

                    // Each setter call above set IsDirty to true, so it is reset here after the
                    // last column.
                    instance.IsDirty = false;
                    return instance;
                }
                catch { throw; }
            }
        }
        public class Reader : SnapPlusReaderBase<CropData_R2Management>
        {
            /// <summary>
            /// Gives the base reader the Mapper it uses to convert each row.
            /// </summary>
            protected override MapperBase<CropData_R2Management> GetMapper() { return new Mapper(); }
            public Reader() : base() { }
            /// <summary>
            /// Runs the parameterless base constructor, then stores the string in the inherited
            /// ConnectionString property.
            /// </summary>
            public Reader(string connectionString) : base() { ConnectionString = connectionString; }
        }
    }
}

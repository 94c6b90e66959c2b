/*
 * Represents one crop recommendation row with a Guid ID, crop name, yield goal, a Low–High range
 * and its units, a soil test level, a subsoil group and an integer Value. The private Mapper
 * copies an IDataRecord into a new instance column by column, using "", "0" or a Guid default when
 * a column cannot be read or holds a database null. It then marks the instance clean. Setters keep
 * strings non-null and set IsDirty, and Reader exposes the Mapper to its base reader class.
 */
using BasicDAL.Abstract;
using System;
using System.Data;

namespace SnapPlus.LookupDAL
{
    public class CropData_P2O5Rec : SnapPlusBase<CropData_P2O5Rec>
    {
        /// <summary>
        /// True by default; a record counts as clean only after Map finishes or IsDirty is set to
        /// false directly.
        /// </summary>
        private Boolean m_isDirty = true;
        /// <summary>
        /// Replaced during mapping only when the ID column text is a parsable Guid.
        /// </summary>
        private Guid m_ID = Guid.NewGuid();
        private string m_cropName = "";
        private string m_YieldGoal = "";
        private Double m_Low;
        private Double m_High;
        private string m_Units = "";
        private string m_SoilTestLevel = "";
        private string m_SubsoilGroup = "";
        private int m_Value;
        public CropData_P2O5Rec() { }

        public Boolean IsDirty
        {
            get { return m_isDirty; }
            set { m_isDirty = value; }
        }
        public Guid ID
        {
            get { return m_ID; }
            // Round-trips the value through its string form with Guid.Parse, then marks the record
            // dirty.
            set { m_ID = Guid.Parse(value.ToString()); IsDirty = true; }
        }
        public string cropName
        {
            get { return m_cropName; }
            // Storing "" for null keeps cropName, like every string property here, from ever
            // returning null.
            set { m_cropName = value == null ? "" : value; IsDirty = true; }
        }
        public string YieldGoal
        {
            get { return m_YieldGoal; }
            set { m_YieldGoal = value == null ? "" : value; IsDirty = true; }
        }
        public Double Low
        {
            get { return m_Low; }
            set { m_Low = value; IsDirty = true; }
        }
        public Double High
        {
            get { return m_High; }
            set { m_High = value; IsDirty = true; }
        }
        public string Units
        {
            get { return m_Units; }
            set { m_Units = value == null ? "" : value; IsDirty = true; }
        }
        public string SoilTestLevel
        {
            get { return m_SoilTestLevel; }
            set { m_SoilTestLevel = value == null ? "" : value; IsDirty = true; }
        }
        public string SubsoilGroup
        {
            get { return m_SubsoilGroup; }
            set { m_SubsoilGroup = value == null ? "" : value; IsDirty = true; }
        }
        public int Value
        {
            get { return m_Value; }
            set { m_Value = value; IsDirty = true; }
        }
        /// <summary>
        /// Sets each null string property among the five to ""; the setter used also marks the
        /// record dirty.
        /// </summary>
        public void Validate()
        {
            if (cropName == null)
            {
                cropName = "";
            }
            if (YieldGoal == null)
            {
                YieldGoal = "";
            }
            if (Units == null)
            {
                Units = "";
            }
            if (SoilTestLevel == null)
            {
                SoilTestLevel = "";
            }
            if (SubsoilGroup == null)
            {
                SubsoilGroup = "";
            }
        }
        /// <summary>
        /// Requires the same exact runtime type and equal values in all nine properties, including
        /// ID.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj == null || this.GetType() != obj.GetType())
            { return false; }
            return (this.ID == ((CropData_P2O5Rec)obj).ID)
            && (this.cropName == ((CropData_P2O5Rec)obj).cropName)
            && (this.YieldGoal == ((CropData_P2O5Rec)obj).YieldGoal)
            && (this.Low == ((CropData_P2O5Rec)obj).Low)
            && (this.High == ((CropData_P2O5Rec)obj).High)
            && (this.Units == ((CropData_P2O5Rec)obj).Units)
            && (this.SoilTestLevel == ((CropData_P2O5Rec)obj).SoilTestLevel)
            && (this.SubsoilGroup == ((CropData_P2O5Rec)obj).SubsoilGroup)
            && (this.Value == ((CropData_P2O5Rec)obj).Value);
        }
        /// <summary>
        /// Uses ID alone, which agrees with Equals because matching records always share an ID.
        /// </summary>
        public override int GetHashCode()
        {
            return this.ID.GetHashCode();
        }
        class Mapper : MapperBase<CropData_P2O5Rec>
        {
            /// <summary>
            /// Any exception from a column conversion leaves through the outer catch, which
            /// rethrows it unchanged.
            /// </summary>
            protected override CropData_P2O5Rec Map(IDataRecord record)
            {
                try
                {
                    CropData_P2O5Rec instance = new CropData_P2O5Rec();
                    string buffer = null;
                    Guid parsedValue;
                    //Guid Column "ID"
					try { buffer = record["ID"].ToString(); }
					catch { buffer = Guid.NewGuid().ToString(); }
                    // A database null gives "" from ToString, which is under 36 characters, so the
                    // ID becomes Guid.Empty.
                    if (buffer.Length < 36)
                    {
                        buffer = Guid.Empty.ToString();
                    }
					// When this parse fails, the ID generated by the constructor is kept.
					if (Guid.TryParse(buffer, out parsedValue))
                    {
                        instance.ID = parsedValue;
                    }
                    //String Column "cropName"
					try { buffer = record["cropName"].ToString(); }
					catch { buffer = ""; }
					instance.cropName = buffer;
                    //String Column "YieldGoal"
					try { buffer = record["YieldGoal"].ToString(); }
					catch { buffer = ""; }
					instance.YieldGoal = buffer;
                    //Double Column "Low"
					try { buffer = record["Low"].ToString(); }
					catch { buffer = 0.0.ToString(); }
					if (buffer == "") { buffer = "0"; }
					instance.Low = Convert.ToDouble(buffer);
                    //Double Column "High"
					try { buffer = record["High"].ToString(); }
					catch { buffer = 0.0.ToString(); }
					if (buffer == "") { buffer = "0"; }
					// High gets the same treatment, so a row with a null High and a Low of 10 maps
					// to the range 10 to 0.
					instance.High = Convert.ToDouble(buffer);
                    //String Column "Units"
					try { buffer = record["Units"].ToString(); }
					catch { buffer = ""; }
					instance.Units = buffer;
                    //String Column "SoilTestLevel"
					try { buffer = record["SoilTestLevel"].ToString(); }
					catch { buffer = ""; }
					// SoilTestLevel is copied as text; a null or unreadable column gives "".
					instance.SoilTestLevel = buffer;
                    //String Column "SubsoilGroup"
					try { buffer = record["SubsoilGroup"].ToString(); }
					catch { buffer = ""; }
					instance.SubsoilGroup = buffer;
                    //Int32 Column "Value"
					try { buffer = record["Value"].ToString(); }
					catch { buffer = 0.ToString(); }
					// A null Value maps to 0; text that is not a whole number still throws
					// FormatException.
					if (buffer == "") { buffer = "0"; }
					instance.Value = Convert.ToInt32(buffer);

                    // Cleared after all assignments, because each setter call above turned IsDirty
                    // back on.
                    instance.IsDirty = false;
                    return instance;
                }
                catch { throw; }
            }
        }
        public class Reader : SnapPlusReaderBase<CropData_P2O5Rec>
        {
            /// <summary>
            /// Called by the base reader to obtain the Mapper it applies to each row.
            /// </summary>
            protected override MapperBase<CropData_P2O5Rec> GetMapper() { return new Mapper(); }
            public Reader() : base() { }
            /// <summary>
            /// The supplied connection string goes into the inherited ConnectionString property
            /// after the base constructor runs.
            /// </summary>
            public Reader(string connectionString) : base() { ConnectionString = connectionString; }
        }
    }
}

/*
 * Carries one crop lookup row: a Guid ID, year, name, price ratio, subsoil group, previous crop,
 * yield potential and the integers Min, Mrtn and Max. Setters keep the string properties non-null
 * and flag the record dirty. The private Mapper reads each column of an IDataRecord into a new
 * instance, with a default wherever a read throws or gives an empty value, and then marks the
 * result clean. Reader plugs that Mapper into its base reader, so rows come back from a query
 * already typed.
 */
using BasicDAL.Abstract;
using System;
using System.Linq;
using System.Data;

namespace SnapPlus.LookupDAL
{
    public class CropData_MRTN2011 : SnapPlusBase<CropData_MRTN2011>
    {
        /// <summary>
        /// True for any instance made in code; Map sets it to false once a row is fully loaded.
        /// </summary>
        private Boolean m_isDirty = true;
        /// <summary>
        /// The constructor's Guid survives mapping only when the ID column text cannot be parsed.
        /// </summary>
        private Guid m_ID = Guid.NewGuid();
        private int m_Year;
        private string m_Name = "";
        private Double m_PriceRatio;
        private string m_SubsoilGroup = "";
        private string m_PrevCrop = "";
        private string m_YieldPotential = "";
        private int m_Min;
        private int m_Mrtn;
        private int m_Max;
        public CropData_MRTN2011() { }

        public Boolean IsDirty
        {
            get { return m_isDirty; }
            set { m_isDirty = value; }
        }
        public Guid ID
        {
            get { return m_ID; }
            // Parses the Guid's string form back into a Guid before storing it, then flags the
            // record dirty.
            set { m_ID = Guid.Parse(value.ToString()); IsDirty = true; }
        }
        public int Year
        {
            get { return m_Year; }
            set { m_Year = value; IsDirty = true; }
        }
        public string Name
        {
            get { return m_Name; }
            // Null input becomes "", and the field starts as "", so Name never returns null.
            set { m_Name = value == null ? "" : value; IsDirty = true; }
        }
        public Double PriceRatio
        {
            get { return m_PriceRatio; }
            set { m_PriceRatio = value; IsDirty = true; }
        }
        public string SubsoilGroup
        {
            get { return m_SubsoilGroup; }
            set { m_SubsoilGroup = value == null ? "" : value; IsDirty = true; }
        }
        public string PrevCrop
        {
            get { return m_PrevCrop; }
            set { m_PrevCrop = value == null ? "" : value; IsDirty = true; }
        }
        public string YieldPotential
        {
            get { return m_YieldPotential; }
            set { m_YieldPotential = value == null ? "" : value; IsDirty = true; }
        }
        public int Min
        {
            get { return m_Min; }
            set { m_Min = value; IsDirty = true; }
        }
        public int Mrtn
        {
            get { return m_Mrtn; }
            set { m_Mrtn = value; IsDirty = true; }
        }
        public int Max
        {
            get { return m_Max; }
            set { m_Max = value; IsDirty = true; }
        }
        /// <summary>
        /// Replaces a null string property with ""; any replacement passes through a setter, so
        /// IsDirty becomes true.
        /// </summary>
        public void Validate()
        {
            if (Name == null)
            {
                Name = "";
            }
            if (SubsoilGroup == null)
            {
                SubsoilGroup = "";
            }
            if (PrevCrop == null)
            {
                PrevCrop = "";
            }
            if (YieldPotential == null)
            {
                YieldPotential = "";
            }
        }
        /// <summary>
        /// Compares every mapped property and ID, and requires the exact same runtime type, so a
        /// subclass instance never equals a base instance.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj == null || this.GetType() != obj.GetType())
            { return false; }
            return (this.ID == ((CropData_MRTN2011)obj).ID)
            && (this.Year == ((CropData_MRTN2011)obj).Year)
            && (this.Name == ((CropData_MRTN2011)obj).Name)
            && (this.PriceRatio == ((CropData_MRTN2011)obj).PriceRatio)
            && (this.SubsoilGroup == ((CropData_MRTN2011)obj).SubsoilGroup)
            && (this.PrevCrop == ((CropData_MRTN2011)obj).PrevCrop)
            && (this.YieldPotential == ((CropData_MRTN2011)obj).YieldPotential)
            && (this.Min == ((CropData_MRTN2011)obj).Min)
            && (this.Mrtn == ((CropData_MRTN2011)obj).Mrtn)
            && (this.Max == ((CropData_MRTN2011)obj).Max);
        }
        /// <summary>
        /// ID alone is enough for the hash, because two records that pass Equals always have the
        /// same ID.
        /// </summary>
        public override int GetHashCode()
        {
            return this.ID.GetHashCode();
        }
        class Mapper : MapperBase<CropData_MRTN2011>
        {
            /// <summary>
            /// Any exception from reading or converting a column propagates unchanged through the
            /// rethrow.
            /// </summary>
            protected override CropData_MRTN2011 Map(IDataRecord record)
            {
                try
                {
                    CropData_MRTN2011 instance = new CropData_MRTN2011();
                    string buffer = null;
                    Guid parsedValue;
                    //Guid Column "ID"
					try { buffer = record["ID"].ToString(); }
					catch { buffer = Guid.NewGuid().ToString(); }
                    // Shorter than 36 characters, including "" from a database null, means the ID
                    // is set to Guid.Empty.
                    if (buffer.Length < 36)
                    {
                        buffer = Guid.Empty.ToString();
                    }
					if (Guid.TryParse(buffer, out parsedValue))
                    {
                        instance.ID = parsedValue;
                    }
                    //Int32 Column "Year"
					try { buffer = record["Year"].ToString(); }
					catch { buffer = 0.ToString(); }
					// A database null reads as "", so it is turned into "0" first; Year is then 0
					// rather than an exception.
					if (buffer == "") { buffer = "0"; }
					instance.Year = Convert.ToInt32(buffer);
                    //String Column "Name"
					try { buffer = record["Name"].ToString(); }
					catch { buffer = ""; }
					instance.Name = buffer;
                    //Double Column "PriceRatio"
					try { buffer = record["PriceRatio"].ToString(); }
					catch { buffer = 0.0.ToString(); }
					// The empty check makes a null PriceRatio 0.0; text that is not a number in
					// the current culture still throws.
					if (buffer == "") { buffer = "0"; }
					instance.PriceRatio = Convert.ToDouble(buffer);
                    //String Column "SubsoilGroup"
					try { buffer = record["SubsoilGroup"].ToString(); }
					catch { buffer = ""; }
					instance.SubsoilGroup = buffer;
                    //String Column "PrevCrop"
					try { buffer = record["PrevCrop"].ToString(); }
					catch { buffer = ""; }
					instance.PrevCrop = buffer;
                    //String Column "YieldPotential"
					try { buffer = record["YieldPotential"].ToString(); }
					catch { buffer = ""; }
					instance.YieldPotential = buffer;
                    //Int32 Column "Min"
					try { buffer = record["Min"].ToString(); }
					catch { buffer = 0.ToString(); }
					if (buffer == "") { buffer = "0"; }
					// Min, Mrtn and Max follow the same rule: unreadable or null gives 0, for
					// example a null Max maps to 0.
					instance.Min = Convert.ToInt32(buffer);
                    //Int32 Column "Mrtn"
					try { buffer = record["Mrtn"].ToString(); }
					catch { buffer = 0.ToString(); }
					if (buffer == "") { buffer = "0"; }
					instance.Mrtn = Convert.ToInt32(buffer);
                    //Int32 Column "Max"
					try { buffer = record["Max"].ToString(); }
					catch { buffer = 0.ToString(); }
					if (buffer == "") { buffer = "0"; }
					instance.Max = Convert.ToInt32(buffer);

                    // The setters above each set IsDirty, so clearing it here, after all of them,
                    // is what marks the loaded row unchanged.
                    instance.IsDirty = false;
                    return instance;
                }
                catch { throw; }
            }
        }
        public class Reader : SnapPlusReaderBase<CropData_MRTN2011>
        {
            /// <summary>
            /// Returns a new Mapper on each call, and the base reader maps rows through it.
            /// </summary>
            protected override MapperBase<CropData_MRTN2011> GetMapper() { return new Mapper(); }
            public Reader() : base() { }
            /// <summary>
            /// Stores the connection string in the inherited ConnectionString property after the
            /// parameterless base constructor runs.
            /// </summary>
            public Reader(string connectionString) : base() { ConnectionString = connectionString; }
        }
    }
}

/*
 * Holds one SnapManureCollected record and loads such records from database rows. Each record is
 * keyed by client, farm, ID and plan year, and carries a name, units, a collectionType number,
 * Size, Loads, Total, PitSpreaderDate text and notes. The nested Reader gives its base class a
 * private Mapper. Map reads every column as text, substitutes "" or zero when a column can't be
 * read or holds DBNull, converts the numbers and finally clears IsDirty. Each property setter sets
 * IsDirty, so a record stays dirty from construction or any edit until Map or a caller resets it.
 * Equals and GetHashCode cover all twelve data fields.
 */
using System;
using System.Data;
using System.Data.Common;
using BasicDAL.Abstract;
 
 
namespace SnapPlus.SnapPlusV1DAL
{
    #region Layout
    public partial class SnapManureCollected : SnapPlusBase<SnapManureCollected>
    {
        #region Fields
        /// <summary>
        /// Starts true, so a newly constructed record counts as unsaved until Map, or a caller,
        /// clears it.
        /// </summary>
        private bool m_isDirty = true;
        /// <summary>
        /// All string fields start as "", so Equals and GetHashCode never meet a null string, even
        /// on a fresh object.
        /// </summary>
        private string m_ClientID = "";
        private string m_FarmID = "";
        private string m_ID = "";
        private string m_Name = "";
        private string m_Units = "";
        private int m_PlanYear;
        /// <summary>
        /// A plain int with no range or meaning applied in this class. A DBNull or unreadable
        /// column loads as 0.
        /// </summary>
        private int m_collectionType;
        private double m_Size;
        private double m_Loads;
        /// <summary>
        /// Kept as text: Map copies the column's ToString result unchanged. If the column holds a
        /// date, the stored text therefore follows the current culture's date format.
        /// </summary>
        private string m_PitSpreaderDate = "";
        /// <summary>
        /// Read from its own column. Nothing in this class derives it from Size and Loads, so it
        /// can disagree with them.
        /// </summary>
        private double m_Total;
        private string m_Notes = "";
        #endregion
 
        #region Constructor(s)
        public SnapManureCollected()
        { }
        #endregion
 
        #region Properties
        /// <summary>
        /// The setter of every other property sets this to true, even when the value doesn't
        /// change. Only explicit assignment sets it to false.
        /// </summary>
        public bool IsDirty
        {
            get
            {
                return m_isDirty;
            }
            set
            {
                m_isDirty = value;
            }
        }
        public string ClientID
        {
            get
            {
                return m_ClientID;
            }
            set
            {
                // Null becomes "", which keeps the string-field invariant that the hash and
                // equality code depend on.
                string temp = value ?? "";
                m_ClientID = temp;
                this.IsDirty = true;           
            }
        }
        public string FarmID
        {
            get
            {
                return m_FarmID;
            }
            set
            {
                string temp = value ?? "";
                m_FarmID = temp;
                this.IsDirty = true;           
            }
        }
        public string ID
        {
            get
            {
                return m_ID;
            }
            set
            {
                string temp = value ?? "";
                m_ID = temp;
                this.IsDirty = true;           
            }
        }
        public string Name
        {
            get
            {
                return m_Name;
            }
            set
            {
                string temp = value ?? "";
                m_Name = temp;
                this.IsDirty = true;           
            }
        }
        public string Units
        {
            get
            {
                return m_Units;
            }
            set
            {
                string temp = value ?? "";
                m_Units = temp;
                this.IsDirty = true;           
            }
        }
        public int PlanYear
        { 
            get
            {
               return m_PlanYear;
            }
            set
            {
                m_PlanYear = value;
                this.IsDirty = true;           
            }
        }
        public int collectionType
        { 
            get
            {
               return m_collectionType;
            }
            set
            {
                m_collectionType = value;
                this.IsDirty = true;           
            }
        }
        public double Size
        {
            get
            {
               return m_Size;
            }
            set
            {
                m_Size = value;
                this.IsDirty = true;           
            }
        }
        public double Loads
        {
            get
            {
               return m_Loads;
            }
            set
            {
                m_Loads = value;
                this.IsDirty = true;           
            }
        }
        public string PitSpreaderDate
        {
            get
            {
                return m_PitSpreaderDate;
            }
            set
            {
                string temp = value ?? "";              
                m_PitSpreaderDate = temp;
                this.IsDirty = true;           
            }
        }
        public double Total
        {
            get
            {
               return m_Total;
            }
            set
            {
                m_Total = value;
                this.IsDirty = true;           
            }
        }
        public string Notes
        {
            get
            {
                return m_Notes;
            }
            set
            {
                string temp = value ?? "";
                m_Notes = temp;
                this.IsDirty = true;           
            }
        }
        #endregion
 
        #region Methods
        /// <summary>
        /// Covers the seven string properties only, because the ints and doubles can't be null. Any
        /// assignment here goes through a setter and marks the record dirty.
        /// </summary>
        public void Validate()
        {
            if (ClientID == null)
                ClientID = "";
            if (FarmID == null)
                FarmID = "";
            if (ID == null)
                ID = "";
            if (Name == null)
                Name = "";
            if (Units == null)
                Units = "";
            if (PitSpreaderDate == null)
                PitSpreaderDate = "";
            if (Notes == null)
                Notes = "";
        }
        /// <summary>
        /// The other object must have exactly the same runtime type. All twelve fields are
        /// compared, with strings by value and doubles by exact ==, so records that differ only in
        /// Notes are not equal.
        /// </summary>
        public override bool Equals(Object obj)
        {
            if (obj == null || this.GetType() != obj.GetType()) return false;
            return (this.ClientID == ((SnapManureCollected)obj).ClientID &&
                    this.FarmID == ((SnapManureCollected)obj).FarmID &&
                    this.ID == ((SnapManureCollected)obj).ID &&
                    this.Name == ((SnapManureCollected)obj).Name &&
                    this.Units == ((SnapManureCollected)obj).Units &&
                    this.PlanYear == ((SnapManureCollected)obj).PlanYear &&
                    this.collectionType == ((SnapManureCollected)obj).collectionType &&
                    this.Size == ((SnapManureCollected)obj).Size &&
                    this.Loads == ((SnapManureCollected)obj).Loads &&
                    this.PitSpreaderDate == ((SnapManureCollected)obj).PitSpreaderDate &&
                    this.Total == ((SnapManureCollected)obj).Total &&
                    this.Notes == ((SnapManureCollected)obj).Notes);
        }
        /// <summary>
        /// XORs the hashes of the same fields Equals uses, so equal records always hash alike.
        /// Equal values in different fields cancel out: for example, PlanYear 5 and collectionType
        /// 5 hash to 5 and 5, and 5 ^ 5 is 0.
        /// </summary>
        public override int GetHashCode()
        {
            return 0 ^ ClientID.GetHashCode() ^ FarmID.GetHashCode() ^ ID.GetHashCode() ^ Name.GetHashCode() ^ Units.GetHashCode() ^ PlanYear.GetHashCode() ^ collectionType.GetHashCode() ^ Size.GetHashCode() ^ Loads.GetHashCode() ^ PitSpreaderDate.GetHashCode() ^ Total.GetHashCode() ^ Notes.GetHashCode();
        }
        #endregion
    }
    #endregion
 
    #region Mapper
    partial class SnapManureCollected
    {
        private class Mapper : MapperBase<SnapManureCollected>
        {
            /// <summary>
            /// Fields are filled one at a time in a fixed order. When a column lookup throws, the
            /// value falls back to "" or zero. A DBNull value gives "" from ToString, and the
            /// numeric fields turn that into "0". Text that doesn't convert still throws and
            /// reaches the caller unchanged.
            /// </summary>
            protected override SnapManureCollected Map(IDataRecord record)
            {
                try
                {
                    SnapManureCollected item = new SnapManureCollected();
                    String val;
                    try { val = record["ClientID"].ToString(); }
                    catch { val = ""; }
                    item.ClientID = val;
                    try { val = record["FarmID"].ToString(); }
                    catch { val = ""; }
                    item.FarmID = val;
                    try { val = record["ID"].ToString(); }
                    catch { val = ""; }
                    item.ID = val;
                    try { val = record["Name"].ToString(); }
                    catch { val = ""; }
                    item.Name = val;
                    try { val = record["Units"].ToString(); }
                    catch { val = ""; }
                    item.Units = val;
                    // Example: PlanYear holding DBNull gives "", which becomes "0" and loads as 0.
                    // A value of "2x" makes Convert.ToInt32 throw a FormatException.
                    try { val = record["PlanYear"].ToString(); }
                    catch { val = 0.ToString(); }
                    if (val == "") val = "0";
                   item.PlanYear = Convert.ToInt32(val);
                    try { val = record["collectionType"].ToString(); }
                    catch { val = 0.ToString(); }
                    if (val == "") val = "0";
                   item.collectionType = Convert.ToInt32(val);
                    try { val = record["Size"].ToString(); }
                    catch { val = 0.0.ToString(); }
                    if (val == "") val = "0";
                    item.Size = Convert.ToDouble(val);
                    try { val = record["Loads"].ToString(); }
                    catch { val = 0.0.ToString(); }
                    if (val == "") val = "0";
                    item.Loads = Convert.ToDouble(val);
                    try { val = record["PitSpreaderDate"].ToString(); }
                    catch { val = ""; }
                    item.PitSpreaderDate = val;
                    // Handled like Size and Loads: an unreadable or DBNull Total loads as 0.0.
                    try { val = record["Total"].ToString(); }
                    catch { val = 0.0.ToString(); }
                    if (val == "") val = "0";
                    item.Total = Convert.ToDouble(val);
                    try { val = record["Notes"].ToString(); }
                    catch { val = ""; }
                    item.Notes = val;
                     // Must run after every setter above, since each one set IsDirty to true.
                     item.IsDirty = false;
                    return item;               
                }
                catch
                {
                  throw;
                }
            }
        }
        /// <summary>
        /// Loads SnapManureCollected objects by supplying this file's private Mapper to the base
        /// reader through GetMapper.
        /// </summary>
        public class Reader : SnapPlusReaderBase<SnapManureCollected>
        {
            protected override MapperBase<SnapManureCollected> GetMapper()
            {
                return new SnapManureCollected.Mapper();
            }
            public Reader()
            { }
            /// <summary>
            /// Sets the base reader's ConnectionString from the argument.
            /// </summary>
            public Reader(string connectionString)
            {
                this.ConnectionString = connectionString;
            }
        }
    }
    #endregion
}

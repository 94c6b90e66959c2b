namespace SnapPlus.BasicDAL
{
    using BasicDAL;
    using System;
    using System.Collections.Generic;
    using System.Linq;

    /// <summary>
    /// Per-crop-year storage settings for one spreader on a farm. Every setter marks the record
    /// dirty, and a new instance starts dirty with a fresh ID. Equality compares every field, but
    /// the hash uses only ID.
    /// </summary>
    public class SpreaderSources : SnapPlusBase<SpreaderSources>
    {
        /// <summary>
        /// Starts true, so a record built in code counts as unsaved. Only the Mapper clears it
        /// after loading a row.
        /// </summary>
        private bool m_isDirty = true;


        // ---------------------------------------------
        private System.Guid m_ID = System.Guid.NewGuid();
        /// <summary>
        /// GUID key, doesn't really mean anything
        /// </summary>
        public System.Guid ID
        {
            // Round-tripping through a string still yields the same Guid. Any assignment marks the
            // record dirty, even when the value has not changed.
            set { String strTemp = value.ToString(); m_ID = System.Guid.Parse(strTemp); IsDirty = true; }
            get { return m_ID; }
        }

        private System.Guid m_farmID;
        /// <summary>
        /// GUID identification of parent farm
        /// </summary>
        public System.Guid farmID
        {
            set { String strTemp = value.ToString(); m_farmID = System.Guid.Parse(strTemp); IsDirty = true; }
            get { return m_farmID; }
        }

        private System.Guid m_spreaderID;
        /// <summary>
        /// GUID identification for spreader owning this storage config
        /// </summary>
        public System.Guid spreaderID
        {
            set { String strTemp = value.ToString(); m_spreaderID = System.Guid.Parse(strTemp); IsDirty = true; }
            get { return m_spreaderID; }
        }

        private String m_spreaderName = "";
        /// <summary>
        /// Name of spreader owning this storage config - only for view convenience, not really used by algorithms
        /// </summary>
        public String spreaderName
        {
            // A null is stored as "", so readers of spreaderName never see null.
            set { String strtemp = value == null ? "" : value; m_spreaderName = strtemp; IsDirty = true; }
            get { return m_spreaderName; }
        }

        /// <summary>
        /// Whether this storage config is currently active or not - manure from non-active ones will be assigned to the default storage
        /// </summary>
        private bool m_IsActive = true;
        /// <summary>
        /// Whether this storage config is currently active or not - manure from non-active ones will be assigned to the default storage
        /// </summary>
        public bool IsActive
        {
            set { m_IsActive = value; IsDirty = true; }
            get { return m_IsActive; }
        }

        /// <summary>
        /// Crop year associated with this storage configuration
        /// </summary>
        private int m_CropYear = 0;
        /// <summary>
        /// Crop year associated with this storage configuration
        /// </summary>
        public int CropYear
        {
            set { m_CropYear = value; IsDirty = true; }
            get { return m_CropYear; }
        }

        /// <summary>
        /// Usually tons, but does not have to be - string so that it can be exported/imported and pretty-printed
        /// </summary>
        private String m_StorageUnits = "tons";
        /// <summary>
        /// Usually tons, but does not have to be - string so that it can be exported/imported and pretty-printed
        /// </summary>
        public String StorageUnits
        {
            // A null is stored as "", not "tons". Only Validate and the Mapper's missing-column
            // fallback restore the "tons" default.
            set { String strCity = value == null ? "" : value; m_StorageUnits = strCity; IsDirty = true; }
            get { return m_StorageUnits; }
        }

        /// <summary>
        /// StorageUnits/year, imported and exported as StorageUnits
        /// </summary>
        private double m_StorageSize = 0.0;
        /// <summary>
        /// StorageUnits/year, imported and exported as StorageUnits
        /// </summary>
        public double StorageSize
        {
            set { m_StorageSize = value; IsDirty = true; }
            get { return m_StorageSize; }
        }

        /// <summary>
        /// Loads/year, imported and exported as StorageUnits
        /// </summary>
        private double m_LoadsPerYear = 0.0;
        /// <summary>
        /// Loads/year, imported and exported as StorageUnits
        /// </summary>
        public double LoadsPerYear
        {
            set { m_LoadsPerYear = value; IsDirty = true; }
            get { return m_LoadsPerYear; }
        }

        /// <summary>
        /// StorageUnits/year as calibrated with a temp export file, imported and exported as StorageUnits
        /// </summary>
        private double m_TotalPerYear = 0.0;
        /// <summary>
        /// StorageUnits/year as calibrated with a temp export file, imported and exported as StorageUnits
        /// </summary>
        public double TotalPerYear
        {
            set { m_TotalPerYear = value; IsDirty = true; }
            get { return m_TotalPerYear; }
        }

        /// <summary>
        /// tons/acre
        /// </summary>
        private double m_CalibrationRate = 0.0;
        /// <summary>
        /// tons/acre
        /// </summary>
        public double CalibrationRate
        {
            set { m_CalibrationRate = value; IsDirty = true; }
            get { return m_CalibrationRate; }
        }

        /// <summary>
        /// Date when calibration was done, stored as string so file can be imported and exported
        /// </summary>
        private String m_CalibrationDate = "";
        /// <summary>
        /// Date when calibration was done, stored as string so file can be imported and exported
        /// </summary>
        public String CalibrationDate
        {
            set { String strtemp = value == null ? "" : value; m_CalibrationDate = strtemp; IsDirty = true; }
            get { return m_CalibrationDate; }
        }

        public string CalibrationMethod
        {
            set
            {
                string tmp = value == null ? "" : value;
                m_CalibrationMethod = tmp;
                IsDirty = true;
            }
            get { return m_CalibrationMethod; }
        }
        private string m_CalibrationMethod = "";
        
        
        private string m_Notes = "";
        /// <summary>
        /// User notes
        /// </summary>
        public string Notes
        {
            set
            {
                string tmp = value == null ? "" : value;
                m_Notes = tmp;
                IsDirty = true;
            }
            get { return m_Notes; }
        }
        // ---------------------------------------------
        // end of property definitions
        // ---------------------------------------------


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

        /// <summary>
        /// Place-holder for old data that might not properly be blank strings
        /// </summary>
        public void Validate()
        {
            // Each setter already turns null into "", so the null checks never fire. The
            // empty-string lines reassign the same value, yet they still mark the record dirty.
            // Only StorageUnits actually changes here, from "" back to "tons".
            if (spreaderName == null) spreaderName = "";
            if (spreaderName.Length == 0) spreaderName = "";
            if (StorageUnits == null) StorageUnits = "tons";
            if (StorageUnits.Length == 0) StorageUnits = "tons";
            if (CalibrationDate == null) CalibrationDate = "";
            if (CalibrationDate.Length == 0) CalibrationDate = "";
            if (CalibrationMethod == null) CalibrationMethod = "";
            if (CalibrationMethod.Length == 0) CalibrationMethod = "";
            if (Notes == null) Notes = "";
            if (Notes.Length == 0) Notes = "";
        }

        /// <summary>
        /// Merges obj into the shared list by ID. The first match is overwritten in place and any
        /// later matches are deleted. The return value is true only when obj was added as new.
        /// </summary>
        public bool AddToList(SpreaderSources obj, bool save)
        {

            // This matches on ID alone, so a record with other field values but the same ID
            // replaces the stored one.
            List<SpreaderSources> items = BasicDataAccess.Data.SpreaderSourcesList.FindAll(delegate(SpreaderSources f) { return f.ID.Equals(obj.ID); });
            int n = items.Count;
            if (n == 0)
            {
                BasicDataAccess.Data.SpreaderSourcesList.Add(obj);
            }
            else
            {
                SpreaderSources genObj = items[0];
                // Passing the stored record's ID keeps that ID, unless it is Guid.Empty. The
                // stored record then also ends up dirty.
                genObj = obj.CopyTo(genObj.ID, genObj);
            }

            // protect against duplicates...we don't know how they happen, but this fixes them
            if (n > 0)
            {
                // This starts at 1 because items[0] is the copy that is kept. Every further match
                // with the same ID is deleted.
                for (int i = 1; i < n; i++)
                {
                    BasicDataAccess.Data.Delete(items[i]);
                }
                // This saves whenever a match was found, even when save is false. The next line can
                // then save a second time.
                BasicDataAccess.Data.Save(typeof(SpreaderSources));
            }

            if (save) BasicDataAccess.Data.Save(typeof(SpreaderSources));

            // The result is true for a new insert and false for an update.
            return n == 0;
        }

        /// <summary>
        /// Copies every field into obj, or into a new instance when obj is null. The result then
        /// gets objID, unless objID is Guid.Empty, in which case it keeps this record's ID.
        /// </summary>
        public SpreaderSources CopyTo(System.Guid objID, SpreaderSources obj)
        {
            if (obj == null) obj = new SpreaderSources();
            obj.ID           = ID;
            obj.farmID       = farmID;
            obj.spreaderID   = spreaderID;
            obj.spreaderName = spreaderName;
            obj.IsActive     = IsActive;
            obj.CropYear     = CropYear;
            obj.StorageUnits = StorageUnits;
            obj.StorageSize  = StorageSize;
            obj.LoadsPerYear = LoadsPerYear;
            obj.TotalPerYear = TotalPerYear;
            obj.CalibrationRate = CalibrationRate;
            obj.CalibrationDate = CalibrationDate;
            obj.CalibrationMethod = CalibrationMethod;
            obj.Notes        = Notes;

            // Guid.Empty means "keep the source ID". For example, CopyTo(Guid.Empty, null)
            // produces a duplicate with the same ID.
            if (!objID.Equals(System.Guid.Empty))
            {
                obj.ID = objID;
            }

            return obj;
        }

        /// <summary>
        /// Every field must match. Doubles are compared with exact ==, so 0.1+0.2 does not equal
        /// 0.3.
        /// </summary>
        public override bool Equals(object obj)
        {
            // see if it's a good object...
            if ((obj == null) || (this.GetType() != obj.GetType())) return false;

            return (this.ID            == ((SpreaderSources)obj).ID 
                 && this.farmID        == ((SpreaderSources)obj).farmID 
                 && this.spreaderID    == ((SpreaderSources)obj).spreaderID 
                 && this.spreaderName  == ((SpreaderSources)obj).spreaderName 
                 && this.IsActive      == ((SpreaderSources)obj).IsActive 
                 && this.CropYear      == ((SpreaderSources)obj).CropYear 
                 && this.StorageUnits  == ((SpreaderSources)obj).StorageUnits 
                 && this.StorageSize   == ((SpreaderSources)obj).StorageSize 
                 && this.LoadsPerYear  == ((SpreaderSources)obj).LoadsPerYear 
                 && this.TotalPerYear  == ((SpreaderSources)obj).TotalPerYear 
                 && this.CalibrationRate  == ((SpreaderSources)obj).CalibrationRate 
                 && this.CalibrationDate  == ((SpreaderSources)obj).CalibrationDate 
                 && this.CalibrationMethod  == ((SpreaderSources)obj).CalibrationMethod 
                 && this.Notes         == ((SpreaderSources)obj).Notes 
                );
        }

        public override int GetHashCode()
        {
            // Only ID is hashed. This stays consistent with Equals, because equal records always
            // share an ID.
            return ID.GetHashCode();
        }
        private class Mapper : global::BasicDAL.Abstract.MapperBase<SpreaderSources>
        {
            /// <summary>
            /// Builds a record from one row. A missing column falls back to a default. A value that
            /// is present but unparseable still throws.
            /// </summary>
            protected override SpreaderSources Map(System.Data.IDataRecord record)
            {
                try
                {
                    SpreaderSources obj = new SpreaderSources();
                    String strTemp = null;
                    Guid tempID;


                    /////////
                    try { strTemp = record["ID"].ToString(); }
                    catch { strTemp = System.Guid.NewGuid().ToString(); }

                    // Any text shorter than 36 characters, including DBNull's "", becomes
                    // Guid.Empty. A missing ID column gets a new random ID instead.
                    if (strTemp.Length < 36) strTemp = new Guid().ToString();

                    // When TryParse fails, ID keeps the random Guid from the constructor.
                    if (System.Guid.TryParse(strTemp, out tempID)) obj.ID = tempID;
                    /////////

                    /////////
                    try { strTemp = record["farmID"].ToString(); }
                    catch { strTemp = new Guid().ToString(); }

                    // An absent or short farmID becomes Guid.Empty, which leaves the record
                    // unlinked from any farm.
                    if (strTemp.Length < 36) strTemp = new Guid().ToString();

                    if (System.Guid.TryParse(strTemp, out tempID)) obj.farmID = tempID;
                    /////////

                    /////////
                    try { strTemp = record["spreaderID"].ToString(); }
                    catch { strTemp = new Guid().ToString(); }

                    if (strTemp.Length < 36) strTemp = new Guid().ToString();

                    if (System.Guid.TryParse(strTemp, out tempID)) obj.spreaderID = tempID;
                    /////////

                    /////////
                    try { strTemp = record["spreaderName"].ToString(); }
                    catch { strTemp = ""; }

                    obj.spreaderName = strTemp;
                    /////////

                    /////////
                    try { strTemp = record["IsActive"].ToString(); }
                    catch { strTemp = "true"; }

                    // Convert.ToBoolean accepts only "True" or "False", in any case. A DBNull
                    // gives "", which throws and fails the whole row.
                    obj.IsActive = System.Convert.ToBoolean(strTemp);
                    /////////

                    /////////
                    try { strTemp = record["CropYear"].ToString(); }
                    catch { strTemp = "0"; }
                    if (strTemp == "") strTemp = "0";

                    // A DBNull CropYear gives "", which becomes "0" here, the same as the
                    // doubles below.
                    obj.CropYear = System.Convert.ToInt32(strTemp);
                    /////////

                    /////////
                    try { strTemp = record["StorageUnits"].ToString(); }
                    catch { strTemp = "tons"; }

                    obj.StorageUnits = strTemp;
                    /////////

                    /////////
                    try { strTemp = record["StorageSize"].ToString(); }
                    catch { strTemp = "0"; }
                    if (strTemp == "") strTemp = "0";

                    obj.StorageSize = System.Convert.ToDouble(strTemp);
                    /////////

                    /////////
                    try { strTemp = record["LoadsPerYear"].ToString(); }
                    catch { strTemp = "0"; }
                    if (strTemp == "") strTemp = "0";

                    obj.LoadsPerYear = System.Convert.ToDouble(strTemp);
                    /////////

                    /////////
                    try { strTemp = record["TotalPerYear"].ToString(); }
                    catch { strTemp = "0"; }
                    if (strTemp == "") strTemp = "0";

                    obj.TotalPerYear = System.Convert.ToDouble(strTemp);
                    /////////

                    /////////
                    try { strTemp = record["CalibrationRate"].ToString(); }
                    catch { strTemp = "0"; }
                    if (strTemp == "") strTemp = "0";

                    obj.CalibrationRate = System.Convert.ToDouble(strTemp);
                    /////////

                    /////////
                    try { strTemp = record["CalibrationDate"].ToString(); }
                    catch { strTemp = ""; }

                    obj.CalibrationDate = strTemp;
                    /////////

                    /////////
                    try { strTemp = record["CalibrationMethod"].ToString(); }
                    catch { strTemp = ""; }

                    obj.CalibrationMethod = strTemp;
                    /////////

                    /////////
                    try { strTemp = record["Notes"].ToString(); }
                    catch { strTemp = ""; }

                    obj.Notes = strTemp;
                    /////////

                    obj.IsDirty = false;
                    // IsDirty was cleared just above because every setter call here had marked it
                    // true, so a freshly loaded row counts as unchanged.
                    return obj;
                }
                catch
                {
                    // This rethrows unchanged, so any parse failure aborts the row with its
                    // original stack trace.
                    throw;
                }
            }
        }
        public class Reader : SnapPlusReaderBase<SpreaderSources>
        {
            protected override global::BasicDAL.Abstract.MapperBase<SpreaderSources> GetMapper()
            {
                return new Mapper();
            }

            public Reader()
                : base()
            {

            }

            /// <summary>
            /// Uses the given connection string instead of the one set by the base constructor.
            /// </summary>
            public Reader(String connectionString)
                : base()
            {
                this.ConnectionString = connectionString;
            }
        }
    }
}

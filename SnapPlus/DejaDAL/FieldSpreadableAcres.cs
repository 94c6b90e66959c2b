/*
 * Holds one acres value for a field, crop year and season code, and loads such records from
 * database rows. Each value lives in an undo/redo wrapper. A setter stores only a changed value,
 * marks the object dirty and raises a change notification. The mapper fills a new instance through
 * those setters and then clears the dirty flag. AddToList merges an instance into the shared list
 * at DataAccess.Data, replacing entries with the same ID or with the same field, year and season.
 * It uses CopyTo, which carries every value across but keeps the target's ID.
 */
namespace SnapPlus.DejaDAL
{
    using System;
    using System.Data;
    using global::DejaDAL.Abstract;
    using SnapPlus.Utility;

    public class FieldSpreadableAcres : SnapPlusBase<FieldSpreadableAcres>
    {
        #region Internal Variables
        /// <summary>
        /// Starts true, but both constructors set it false through IsDirty, so a new instance
        /// begins clean.
        /// </summary>
        private bool m_isDirty = true;
        /// <summary>
        /// A new instance starts with a freshly generated ID, while the farm and field IDs start
        /// empty and the numbers start at zero.
        /// </summary>
        private DejaVu.UndoRedo<Guid> m_ID = new DejaVu.UndoRedo<Guid>("ID", Guid.NewGuid());
private DejaVu.UndoRedo<Guid> m_farmID = new DejaVu.UndoRedo<Guid>("farmID", Guid.Empty);
private DejaVu.UndoRedo<Guid> m_fieldID = new DejaVu.UndoRedo<Guid>("fieldID", Guid.Empty);
private DejaVu.UndoRedo<Boolean> m_IsLocked = new DejaVu.UndoRedo<Boolean>("IsLocked", false);
private DejaVu.UndoRedo<Int32> m_cropYear = new DejaVu.UndoRedo<Int32>("cropYear", 0);
private DejaVu.UndoRedo<Int32> m_SeasonCode = new DejaVu.UndoRedo<Int32>("SeasonCode", 0);
private DejaVu.UndoRedo<Double> m_Acres = new DejaVu.UndoRedo<Double>("Acres", 0);
        #endregion
        #region Constructors
        /// <summary>
        /// The mapper and CopyTo create instances through this constructor, so those instances have
        /// UndoVisible set to true.
        /// </summary>
        public FieldSpreadableAcres()
        {
            _FieldSpreadableAcres(true);
        }

        public FieldSpreadableAcres(Boolean type)
        {
            _FieldSpreadableAcres(type);
        }

        /// <summary>
        /// Shared by both constructors: it clears the dirty flag that the field initializer had set
        /// and stores the argument as UndoVisible.
        /// </summary>
        private void _FieldSpreadableAcres(Boolean type)
        {
            this.IsDirty = false;
            this.UndoVisible = type;
        }
        #endregion

        #region Properties
        /// <summary>
        /// Set from the constructor argument; each setter reads it to choose a branch.
        /// </summary>
        public Boolean UndoVisible { get; set; }

        /// <summary>
        /// Plain flag that raises no notification; a setter sets it true on a real change, and the
        /// mapper sets it false after loading.
        /// </summary>
        public Boolean IsDirty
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
        /// Only a value that differs from the current one is stored, then IsDirty becomes true and
        /// a change event for ID is raised. The value passes through its string form and
        /// Guid.Parse, which gives back the same Guid.
        /// </summary>
        public Guid ID
        {
            get
            {
                return m_ID.Value;
            }
            set
            {
                if (value != m_ID.Value)
                {

                    String val = value.ToString();

                    string objectName = this.GetType().Name + ".ID " + val;

                    if(UndoVisible && val != Guid.Empty.ToString())
                    {
                        m_ID.Value = Guid.Parse(val);
                        IsDirty = true;
                        OnPropertyChanged("ID");
                    }
                    else
                    {
                        m_ID.Value = Guid.Parse(val);
                        IsDirty = true;
                        OnPropertyChanged("ID");
                    }
                  
                }
            }
        }
        
        
        /// <summary>
        /// As with ID, an equal value is ignored. Mapping a row with an empty farmID therefore
        /// raises no event, since the field already starts at Guid.Empty.
        /// </summary>
        public Guid farmID
        {
            get
            {
                return m_farmID.Value;
            }
            set
            {
                if (value != m_farmID.Value)
                {

                    String val = value.ToString();

                    string objectName = this.GetType().Name + ".farmID " + val;

                    if(UndoVisible && val != Guid.Empty.ToString())
                    {
                        m_farmID.Value = Guid.Parse(val);
                        IsDirty = true;
                        OnPropertyChanged("farmID");
                    }
                    else
                    {
                        m_farmID.Value = Guid.Parse(val);
                        IsDirty = true;
                        OnPropertyChanged("farmID");
                    }
                  
                }
            }
        }
        
        
        public Guid fieldID
        {
            get
            {
                return m_fieldID.Value;
            }
            set
            {
                if (value != m_fieldID.Value)
                {

                    String val = value.ToString();

                    string objectName = this.GetType().Name + ".fieldID " + val;

                    if(UndoVisible && val != Guid.Empty.ToString())
                    {
                        m_fieldID.Value = Guid.Parse(val);
                        IsDirty = true;
                        OnPropertyChanged("fieldID");
                    }
                    else
                    {
                        m_fieldID.Value = Guid.Parse(val);
                        IsDirty = true;
                        OnPropertyChanged("fieldID");
                    }
                  
                }
            }
        }
        
        
        /// <summary>
        /// Boolean, integer and double values are stored directly, without the string round trip
        /// the Guid setters use.
        /// </summary>
        public Boolean IsLocked
        {
            get
            {
                return m_IsLocked.Value;
            }
            set
            {
                if (value != m_IsLocked.Value)
                {
                    String val = value.ToString();

                    string objectName = this.GetType().Name + ".IsLocked " + val;

                    if(UndoVisible )
                    {
                        m_IsLocked.Value = value;
                        IsDirty = true;
                        OnPropertyChanged("IsLocked");
                    }
                    else
                    {
                        m_IsLocked.Value = value;
                        IsDirty = true;
                        OnPropertyChanged("IsLocked");
                    }
                }
            }
        }
        
        
        public Int32 cropYear
        {
            get
            {
                return m_cropYear.Value;
            }
            set
            {
                if (value != m_cropYear.Value)
                {
                    String val = value.ToString();

                    string objectName = this.GetType().Name + ".cropYear " + val;

                    if(UndoVisible )
                    {
                        m_cropYear.Value = value;
                        IsDirty = true;
                        OnPropertyChanged("cropYear");
                    }
                    else
                    {
                        m_cropYear.Value = value;
                        IsDirty = true;
                        OnPropertyChanged("cropYear");
                    }
                }
            }
        }
        
        
        public Int32 SeasonCode
        {
            get
            {
                return m_SeasonCode.Value;
            }
            set
            {
                if (value != m_SeasonCode.Value)
                {
                    String val = value.ToString();

                    string objectName = this.GetType().Name + ".SeasonCode " + val;

                    if(UndoVisible )
                    {
                        m_SeasonCode.Value = value;
                        IsDirty = true;
                        OnPropertyChanged("SeasonCode");
                    }
                    else
                    {
                        m_SeasonCode.Value = value;
                        IsDirty = true;
                        OnPropertyChanged("SeasonCode");
                    }
                }
            }
        }
        
        
        /// <summary>
        /// Uses != on doubles, so any difference counts as a change. NaN never equals itself, so
        /// assigning NaN again marks the object dirty each time.
        /// </summary>
        public Double Acres
        {
            get
            {
                return m_Acres.Value;
            }
            set
            {
                if (value != m_Acres.Value)
                {
                    String val = value.ToString();

                    string objectName = this.GetType().Name + ".Acres " + val;

                    if(UndoVisible )
                    {
                        m_Acres.Value = value;
                        IsDirty = true;
                        OnPropertyChanged("Acres");
                    }
                    else
                    {
                        m_Acres.Value = value;
                        IsDirty = true;
                        OnPropertyChanged("Acres");
                    }
                }
            }
        }
        #endregion

        #region Methods
        public void Validate()
        {
        }

        /// <summary>
        /// Merges obj into the shared list and returns true only when no entry matched by ID or by
        /// field, crop year and season code. Example: the list holds A (ID1, field F, 2024, fall)
        /// and B (ID2, field F, 2024, fall), and obj is (ID1, field F, 2024, fall). Then dups is
        /// [A, B] and count is 2. A has both IDs matching, so obj is copied into A, B is deleted,
        /// the type is saved, and the method returns false. The field's other years and seasons
        /// are not matched.
        /// </summary>
        public Boolean AddToList(FieldSpreadableAcres obj, bool save)
        {
            // check to see if object already exists - if so, replace it
            System.Collections.Generic.List<FieldSpreadableAcres> dups = DataAccess.Data.FieldSpreadableAcresList.FindAll(delegate(FieldSpreadableAcres f) { return (f.ID.Equals(obj.ID)||(f.fieldID.Equals(obj.fieldID) && f.cropYear == obj.cropYear && f.SeasonCode == obj.SeasonCode)); });
            // count also decides the return value: zero means obj was appended with nothing to
            // replace.
            int count = dups.Count;
            int kept = -1;
            if (count == 0)
                DataAccess.Data.FieldSpreadableAcresList.Add(obj);
            else
            {
                // Only a match on both ID and field ID can receive the copy. An entry matched only
                // by field, year and season under another ID is not reused.
                int i = dups.FindIndex(delegate(FieldSpreadableAcres f) { return (f.ID.Equals(obj.ID) && (f.fieldID.Equals(obj.fieldID))); });
                // With no such match, or a match whose ID is empty, obj is appended and kept stays
                // -1, so every entry in dups is deleted below.
                if (i < 0 || dups[i]==null || dups[i].ID.Equals(Guid.Empty))
                    DataAccess.Data.FieldSpreadableAcresList.Add(obj);
                else
                {
                    // CopyTo keeps the existing entry's ID, so the list object stays in place
                    // while taking obj's other values.
                    obj.CopyTo(dups[i].ID, dups[i]);
                    kept = i;
                }
            }
            // Every match other than the one that received the copy is removed; an appended obj
            // replaces them all. A save follows any merge even when save is false.
            if (count > 0)
            {
                for (int i = 0; i < count; i++)
                    if (i != kept) DataAccess.Data.Delete(dups[i]);
                DataAccess.Data.Save(typeof(FieldSpreadableAcres), false);
            }
            if (save)
                DataAccess.Data.Save(typeof(FieldSpreadableAcres), false);
            // True only when nothing matched; an append that replaced matches still returns false.
            return (count == 0);
        }

        /// <summary>
        /// Copies each value onto obj, or onto a new instance when obj is null, then puts objID
        /// back as the ID unless objID is empty. Because each assignment goes through a setter,
        /// only differing values mark obj dirty. Example: CopyTo(Guid.Empty, null) yields a copy
        /// with this object's own ID.
        /// </summary>
        public  FieldSpreadableAcres CopyTo(Guid objID, FieldSpreadableAcres obj)
        {
            if (obj == null) obj = new FieldSpreadableAcres();
            obj.ID = this.ID;
            obj.farmID = this.farmID;
            obj.fieldID = this.fieldID;
            obj.IsLocked = this.IsLocked;
            obj.cropYear = this.cropYear;
            obj.SeasonCode = this.SeasonCode;
            obj.Acres = this.Acres;
            if (!objID.Equals(Guid.Empty))
                obj.ID = objID; // restore correct objID
            return obj;
        }
        #endregion

        #region Overrides
        /// <summary>
        /// Compares every stored value, including Acres by exact double equality.
        /// </summary>
        public override bool Equals(Object obj)
        {
            // If parameter is null return false.
            if (obj == null)
            {
                return false;
            }

            // If parameter is not of the same type return false.
            if (this.GetType() != obj.GetType())
            {
                return false;
            }

            // Return true if the fields match.
            return (this.ID == ((FieldSpreadableAcres)obj).ID)
                        && (this.farmID == ((FieldSpreadableAcres)obj).farmID)
                        && (this.fieldID == ((FieldSpreadableAcres)obj).fieldID)
                        && (this.IsLocked == ((FieldSpreadableAcres)obj).IsLocked)
                        && (this.cropYear == ((FieldSpreadableAcres)obj).cropYear)
                        && (this.SeasonCode == ((FieldSpreadableAcres)obj).SeasonCode)
                        && (this.Acres == ((FieldSpreadableAcres)obj).Acres);
        }

        /// <summary>
        /// Uses ID alone, which stays consistent with Equals because equal objects always share an
        /// ID.
        /// </summary>
        public override int GetHashCode()
        {
            return ID.GetHashCode();
        }
        #endregion

        /// <summary>
        /// Builds objects from rows through the property setters, so a value equal to the
        /// initializer's default leaves the field unchanged.
        /// </summary>
        class Mapper : MapperBase<FieldSpreadableAcres>
            {
            protected override FieldSpreadableAcres Map(IDataRecord record)
            {
             try
             {
                 FieldSpreadableAcres target = new FieldSpreadableAcres();
                 string val = null;
                 Guid guid;
                    // A missing ID column gives a new random ID. Text shorter than the 36
                    // characters of a hyphenated Guid, such as the empty text from a null column,
                    // gives Guid.Empty. Example: a null ID sets target.ID to Guid.Empty, replacing
                    // the random ID from the constructor.
                    try { val = record["ID"].ToString(); }
                    catch { guid = Guid.NewGuid(); val = guid.ToString(); }
                    if (val.Length < 36) { guid = Guid.Empty; val = guid.ToString(); }
                 if (Guid.TryParse(val, out guid)) { target.ID = guid; }
				    // A missing or short farm or field ID becomes Guid.Empty, which equals the
				    // initial value and so changes nothing.
				    try { val = record["farmID"].ToString(); }
				    catch { guid = Guid.Empty; val = guid.ToString(); }
                    if (val.Length < 36) { guid = Guid.Empty; val = guid.ToString(); }
				 if (Guid.TryParse(val, out guid)) { target.farmID = guid; }
				    try { val = record["fieldID"].ToString(); }
				    catch { guid = Guid.Empty; val = guid.ToString(); }
                    if (val.Length < 36) { guid = Guid.Empty; val = guid.ToString(); }
				 if (Guid.TryParse(val, out guid)) { target.fieldID = guid; }
				    // A null or missing IsLocked column falls back to false.
				    try { val = record["IsLocked"].ToString(); }
				    catch { val = "false"; }
                 if (val == "") { val = "false"; }
				 // Convert.ToBoolean accepts only true or false text in any case; other text
				 // throws, and the rethrow below passes the exception to the caller.
				 target.IsLocked = Convert.ToBoolean(val);
				    // As with IsLocked, empty text from a null column falls back here, in
				    // SeasonCode and in Acres, to 0.
				    try { val = record["cropYear"].ToString(); }
				    catch { val = "0"; }
                 if (val == "") { val = "0"; }
				 target.cropYear = Convert.ToInt32(val);
				    try { val = record["SeasonCode"].ToString(); }
				    catch { val = "0"; }
                 if (val == "") { val = "0"; }
				 target.SeasonCode = Convert.ToInt32(val);
				    try { val = record["Acres"].ToString(); }
				    catch { val = "0"; }
                 if (val == "") { val = "0"; }
				 target.Acres = Convert.ToDouble(val);
                    // Cleared last because each setter above marked the new object dirty.
                    target.IsDirty = false;

                    return target;

             }
             catch
             {
                 throw;
             }
            }

            /// <summary>
            /// Maps every remaining row in order. An exception from any row stops the loop and
            /// propagates, so no partial list is returned.
            /// </summary>
            public DejaVu.Collections.Generic.UndoRedoList<FieldSpreadableAcres> MapAll(System.Data.IDataReader reader)
        {
            DejaVu.Collections.Generic.UndoRedoList<FieldSpreadableAcres> oList = new DejaVu.Collections.Generic.UndoRedoList<FieldSpreadableAcres>();

                while (reader.Read())
                {
                    try
                    {
                        oList.Add(Map(reader));
                    }
                    catch
                    {
                        throw;
                    }
                }
                return oList;
            }
        }

        /// <summary>
        /// Supplies a new Mapper through GetMapper; the second constructor stores a connection
        /// string for the base reader.
        /// </summary>
        public class Reader : SnapPlusReaderBase<FieldSpreadableAcres>
        {
            protected override MapperBase<FieldSpreadableAcres> GetMapper()
            {
                return new Mapper();
            }
            public Reader() { }
            public Reader(string connectionString) { this.ConnectionString = connectionString; }
        }
    }
}

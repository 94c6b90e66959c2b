/*
 * Holds one rotation application record as a change-tracked entity whose fourteen values live in
 * DejaVu UndoRedo<T> wrappers. Each property setter ignores a value equal to the current one.
 * Otherwise it stores the new value, sets IsDirty and raises OnPropertyChanged, so every
 * assignment through a property marks the object dirty, including those made by CopyTo and by the
 * Mapper. The nested Mapper builds entities from data records with a fallback for each column and
 * clears IsDirty as its last step; Reader hands that Mapper to its base. AddToList merges an
 * entity into DataAccess.Data.RotationAppsList by ID, and CopyTo and Equals work field by field
 * over the same values.
 */
using System;
using System.Collections.Generic;
using System.Data;

using DejaVu;
using DejaVu.Collections.Generic;

namespace SnapPlus.DejaDAL {
    /// <summary>
    /// Each persisted value sits in an UndoRedo&lt;T&gt; field whose name string matches its
    /// property, its OnPropertyChanged name and the column the Mapper reads.
    /// </summary>
    public class RotationApps : SnapPlusBase<RotationApps> {
        /// <summary>
        /// Starts true, but both constructors clear it through _RotationApps, so a new object
        /// reports clean until a setter changes a value.
        /// </summary>
        private bool m_isDirty = true;
        
        /// <summary>
        /// ID defaults to a fresh random Guid, so each new object already has its own key; the
        /// other Guid fields start at new Guid(), which equals Guid.Empty.
        /// </summary>
        private UndoRedo<Guid> m_ID = new UndoRedo<Guid>("ID", Guid.NewGuid());
        private UndoRedo<Guid> m_farmID = new UndoRedo<Guid>("farmID", new Guid());
        private UndoRedo<Guid> m_rotationID = new UndoRedo<Guid>("rotationID", new Guid());
        private UndoRedo<Guid> m_rotYearID = new UndoRedo<Guid>("rotYearID", new Guid());
        private UndoRedo<Guid> m_sourceID = new UndoRedo<Guid>("sourceID", new Guid());
        private UndoRedo<String> m_sourceName = new UndoRedo<String>("sourceName", "");
        private UndoRedo<String> m_SourceClass = new UndoRedo<String>("SourceClass", "");
        private UndoRedo<Int32> m_SeasonCode = new UndoRedo<Int32>("SeasonCode", 0);
        /// <summary>
        /// Season defaults to "Fall", the same value Validate restores and the Mapper uses when the
        /// column is missing.
        /// </summary>
        private UndoRedo<String> m_Season = new UndoRedo<String>("Season", "Fall");
        /// <summary>
        /// AcresCode defaults to -1 rather than 0; the Mapper falls back to the same -1.
        /// </summary>
        private UndoRedo<Int32> m_AcresCode = new UndoRedo<Int32>("AcresCode", (-1));
        private UndoRedo<String> m_appTime = new UndoRedo<String>("appTime", "");
        private UndoRedo<Int32> m_SpreadMethod = new UndoRedo<Int32>("SpreadMethod", 0);
        private UndoRedo<Double> m_Rate = new UndoRedo<Double>("Rate", 0);
        private UndoRedo<String> m_Notes = new UndoRedo<String>("Notes", "");

        /// <summary>
        /// The parameterless form turns UndoVisible on; Mapper and CopyTo create entities this way.
        /// </summary>
        public RotationApps() {
            _RotationApps(true);
        }

        public RotationApps(bool type) {
            _RotationApps(type);
        }

        /// <summary>
        /// Shared by both constructors; clearing IsDirty here overrides the field initializer's
        /// true.
        /// </summary>
        private void _RotationApps(bool type) {
            IsDirty = false;
            UndoVisible = type;
        }

        /// <summary>
        /// Chooses which setter branch runs; the Guid setters also test the value against
        /// Guid.Empty.
        /// </summary>
        public bool UndoVisible { get; set; }

        public bool IsDirty {
            set { m_isDirty = value; }
            get { return m_isDirty; }
        }

        /// <summary>
        /// Guid setter pattern: return on an unchanged value, otherwise store it, mark dirty and
        /// notify; the other Guid properties follow the same steps.
        /// </summary>
        public Guid ID { 
            get { return m_ID.Value; } 
            set {
                // An equal value leaves IsDirty and listeners untouched, so assigning the current
                // ID again is a no-op.
                if (value == m_ID.Value) {
                    return;
                }

                // The value goes to its string form and back through Guid.Parse, which yields the
                // same Guid.
                String newVal = value.ToString();

                String msg = GetType().Name + ".ID " + newVal;

                // Both branches store the parsed value, set IsDirty and raise OnPropertyChanged,
                // so Guid.Empty is stored like any other Guid.
                if (UndoVisible && newVal != Guid.Empty.ToString()) {
                    m_ID.Value = Guid.Parse(newVal);

                    IsDirty = true;
                    
                    OnPropertyChanged("ID");
                } else {
                    m_ID.Value = Guid.Parse(newVal);

                    IsDirty = true;
                    
                    OnPropertyChanged("ID");
                }

                return;        
            }
        }
        
        public Guid farmID { 
            get { return m_farmID.Value; } 
            set {
                if (value == m_farmID.Value) {
                    return;
                }

                String newVal = value.ToString();

                String msg = GetType().Name + ".farmID " + newVal;

                if (UndoVisible && newVal != Guid.Empty.ToString()) {
                    m_farmID.Value = Guid.Parse(newVal);

                    IsDirty = true;
                    
                    OnPropertyChanged("farmID");
                } else {
                    m_farmID.Value = Guid.Parse(newVal);

                    IsDirty = true;
                    
                    OnPropertyChanged("farmID");
                }

                return;        
            }
        }
        
        public Guid rotationID { 
            get { return m_rotationID.Value; } 
            set {
                if (value == m_rotationID.Value) {
                    return;
                }

                String newVal = value.ToString();

                String msg = GetType().Name + ".rotationID " + newVal;

                if (UndoVisible && newVal != Guid.Empty.ToString()) {
                    m_rotationID.Value = Guid.Parse(newVal);

                    IsDirty = true;
                    
                    OnPropertyChanged("rotationID");
                } else {
                    m_rotationID.Value = Guid.Parse(newVal);

                    IsDirty = true;
                    
                    OnPropertyChanged("rotationID");
                }

                return;        
            }
        }
        
        public Guid rotYearID { 
            get { return m_rotYearID.Value; } 
            set {
                if (value == m_rotYearID.Value) {
                    return;
                }

                String newVal = value.ToString();

                String msg = GetType().Name + ".rotYearID " + newVal;

                if (UndoVisible && newVal != Guid.Empty.ToString()) {
                    m_rotYearID.Value = Guid.Parse(newVal);

                    IsDirty = true;
                    
                    OnPropertyChanged("rotYearID");
                } else {
                    m_rotYearID.Value = Guid.Parse(newVal);

                    IsDirty = true;
                    
                    OnPropertyChanged("rotYearID");
                }

                return;        
            }
        }
        
        public Guid sourceID { 
            get { return m_sourceID.Value; } 
            set {
                if (value == m_sourceID.Value) {
                    return;
                }

                String newVal = value.ToString();

                String msg = GetType().Name + ".sourceID " + newVal;

                if (UndoVisible && newVal != Guid.Empty.ToString()) {
                    m_sourceID.Value = Guid.Parse(newVal);

                    IsDirty = true;
                    
                    OnPropertyChanged("sourceID");
                } else {
                    m_sourceID.Value = Guid.Parse(newVal);

                    IsDirty = true;
                    
                    OnPropertyChanged("sourceID");
                }

                return;        
            }
        }
        
        /// <summary>
        /// String setters replace null with "" before storing, so a null assignment stores "".
        /// </summary>
        public String sourceName { 
            get { return m_sourceName.Value; } 
            set {
                if (value == m_sourceName.Value) {
                    return;
                }

                String newVal = value ?? "";

                String msg = GetType().Name + ".sourceName " + newVal;

                if (UndoVisible) {
                    m_sourceName.Value = newVal;

                    IsDirty = true;
                    
                    OnPropertyChanged("sourceName");
                } else {
                    m_sourceName.Value = newVal;

                    IsDirty = true;
                    
                    OnPropertyChanged("sourceName");
                }

                return;        
            }
        }
        
        public String SourceClass { 
            get { return m_SourceClass.Value; } 
            set {
                if (value == m_SourceClass.Value) {
                    return;
                }

                String newVal = value ?? "";

                String msg = GetType().Name + ".SourceClass " + newVal;

                if (UndoVisible) {
                    m_SourceClass.Value = newVal;

                    IsDirty = true;
                    
                    OnPropertyChanged("SourceClass");
                } else {
                    m_SourceClass.Value = newVal;

                    IsDirty = true;
                    
                    OnPropertyChanged("SourceClass");
                }

                return;        
            }
        }
        
        public Int32 SeasonCode { 
            get { return m_SeasonCode.Value; } 
            set {
                if (value == m_SeasonCode.Value) {
                    return;
                }

                Int32 newVal = value;

                String msg = GetType().Name + ".SeasonCode " + newVal;

                if (UndoVisible) {
                    m_SeasonCode.Value = newVal;

                    IsDirty = true;
                    
                    OnPropertyChanged("SeasonCode");
                } else {
                    m_SeasonCode.Value = newVal;

                    IsDirty = true;
                    
                    OnPropertyChanged("SeasonCode");
                }

                return;        
            }
        }
        
        /// <summary>
        /// Assigning null or "" stores "", not "Fall"; only Validate puts the default back.
        /// </summary>
        public String Season { 
            get { return m_Season.Value; } 
            set {
                if (value == m_Season.Value) {
                    return;
                }

                String newVal = value ?? "";

                String msg = GetType().Name + ".Season " + newVal;

                if (UndoVisible) {
                    m_Season.Value = newVal;

                    IsDirty = true;
                    
                    OnPropertyChanged("Season");
                } else {
                    m_Season.Value = newVal;

                    IsDirty = true;
                    
                    OnPropertyChanged("Season");
                }

                return;        
            }
        }
        
        /// <summary>
        /// Setting -1 on a new object returns early, because -1 is already the stored default.
        /// </summary>
        public Int32 AcresCode { 
            get { return m_AcresCode.Value; } 
            set {
                if (value == m_AcresCode.Value) {
                    return;
                }

                Int32 newVal = value;

                String msg = GetType().Name + ".AcresCode " + newVal;

                if (UndoVisible) {
                    m_AcresCode.Value = newVal;

                    IsDirty = true;
                    
                    OnPropertyChanged("AcresCode");
                } else {
                    m_AcresCode.Value = newVal;

                    IsDirty = true;
                    
                    OnPropertyChanged("AcresCode");
                }

                return;        
            }
        }
        
        public String appTime { 
            get { return m_appTime.Value; } 
            set {
                if (value == m_appTime.Value) {
                    return;
                }

                String newVal = value ?? "";

                String msg = GetType().Name + ".appTime " + newVal;

                if (UndoVisible) {
                    m_appTime.Value = newVal;

                    IsDirty = true;
                    
                    OnPropertyChanged("appTime");
                } else {
                    m_appTime.Value = newVal;

                    IsDirty = true;
                    
                    OnPropertyChanged("appTime");
                }

                return;        
            }
        }
        
        public Int32 SpreadMethod { 
            get { return m_SpreadMethod.Value; } 
            set {
                if (value == m_SpreadMethod.Value) {
                    return;
                }

                Int32 newVal = value;

                String msg = GetType().Name + ".SpreadMethod " + newVal;

                if (UndoVisible) {
                    m_SpreadMethod.Value = newVal;

                    IsDirty = true;
                    
                    OnPropertyChanged("SpreadMethod");
                } else {
                    m_SpreadMethod.Value = newVal;

                    IsDirty = true;
                    
                    OnPropertyChanged("SpreadMethod");
                }

                return;        
            }
        }
        
        /// <summary>
        /// Compared with ==, so only an exactly equal double skips the update.
        /// </summary>
        public Double Rate { 
            get { return m_Rate.Value; } 
            set {
                if (value == m_Rate.Value) {
                    return;
                }

                Double newVal = value;

                String msg = GetType().Name + ".Rate " + newVal;

                if (UndoVisible) {
                    m_Rate.Value = newVal;

                    IsDirty = true;
                    
                    OnPropertyChanged("Rate");
                } else {
                    m_Rate.Value = newVal;

                    IsDirty = true;
                    
                    OnPropertyChanged("Rate");
                }

                return;        
            }
        }
        
        public String Notes { 
            get { return m_Notes.Value; } 
            set {
                if (value == m_Notes.Value) {
                    return;
                }

                String newVal = value ?? "";

                String msg = GetType().Name + ".Notes " + newVal;

                if (UndoVisible) {
                    m_Notes.Value = newVal;

                    IsDirty = true;
                    
                    OnPropertyChanged("Notes");
                } else {
                    m_Notes.Value = newVal;

                    IsDirty = true;
                    
                    OnPropertyChanged("Notes");
                }

                return;        
            }
        }


        /// <summary>
        /// Fills empty text back to defaults through the setters. Season becomes "Fall" when it is
        /// null or empty; sourceName, SourceClass, appTime and Notes become "" when null.
        /// </summary>
        public void Validate() {
            if (sourceName == null) {
                sourceName = "";
            }

            if (SourceClass == null) {
                SourceClass = "";
            }

            if (Season == null) {
                Season = "Fall";
            }
            // After the null check, an empty Season is also reset, for example "" becomes "Fall",
            // which marks the object dirty.
            if (Season.Length == 0) {
                Season = "Fall";
            }

            if (appTime == null) {
                appTime = "";
            }
            if (appTime.Length == 0) {
                appTime = "";
            }

            if (Notes == null) {
                Notes = "";
            }
            if (Notes.Length == 0) {
                Notes = "";
            }

        }
        
        public bool AddToList(RotationApps obj, bool save) {
            // Inject object into list.
            List<RotationApps> search = DataAccess.Data.RotationAppsList.FindAll(delegate(RotationApps f) {
                // Matches on ID only, so several list entries with the same ID are all collected.
                return f.ID.Equals(obj.ID);
            });
            int count = search.Count;

            // No match: the passed object itself is appended to the shared list.
            if (count == 0) {
                DataAccess.Data.RotationAppsList.Add(obj);
            } else {
                // The first match stays in the list and receives obj's values, keeping its own ID
                // because tmp.ID is passed as objID; CopyTo returns the same instance, so the
                // entry is updated in place.
                RotationApps tmp = search[0];
                tmp = obj.CopyTo(tmp.ID, tmp);
            }

            if (count > 0) {
                // Later matches are removed starting at index 1. With three matches, search[0] is
                // updated and search[1] and search[2] are deleted.
                for (int i = 1; i < count; i++) {
                    DataAccess.Data.Delete(search[i]);
                }

                // Whenever a match existed, the list is saved even when save is false.
                DataAccess.Data.Save(typeof(RotationApps), false);
            }

            // With save true and an existing match, Save runs a second time.
            if (save) {
                DataAccess.Data.Save(typeof(RotationApps), false);
            }

            // True only when the object was newly added; false means an existing entry was
            // updated.
            return (count == 0);
        }
        
        /// <summary>
        /// Writes this object's values into obj through its setters, creating a new RotationApps
        /// when obj is null. Each changed value marks obj dirty and raises its change event.
        /// </summary>
        public RotationApps CopyTo(Guid objID, RotationApps obj) {
            if (obj == null) {
                obj = new RotationApps();
            }

            // ID is copied first so that objID can override it below; CopyTo(Guid.Empty, null)
            // therefore yields a copy that keeps this object's ID.
            obj.ID = ID;
            obj.farmID = farmID;
            obj.rotationID = rotationID;
            obj.rotYearID = rotYearID;
            obj.sourceID = sourceID;
            obj.sourceName = sourceName;
            obj.SourceClass = SourceClass;
            obj.SeasonCode = SeasonCode;
            obj.Season = Season;
            obj.AcresCode = AcresCode;
            obj.appTime = appTime;
            obj.SpreadMethod = SpreadMethod;
            obj.Rate = Rate;
            obj.Notes = Notes;

            // A non-empty objID replaces the copied ID, as AddToList does to keep the list entry's
            // key.
            if (!objID.Equals(Guid.Empty)) {
                obj.ID = objID;
            }

            return obj;
        }
        
        /// <summary>
        /// Equal only when the runtime types match and all fourteen values match; strings are
        /// compared by ordinal value.
        /// </summary>
        public override bool Equals(object obj) {
            if (obj == null || GetType() != obj.GetType())
                return false;

            return (
                ID.Equals(((RotationApps)obj).ID) &&
                farmID.Equals(((RotationApps)obj).farmID) &&
                rotationID.Equals(((RotationApps)obj).rotationID) &&
                rotYearID.Equals(((RotationApps)obj).rotYearID) &&
                sourceID.Equals(((RotationApps)obj).sourceID) &&
                sourceName.Equals(((RotationApps)obj).sourceName) &&
                SourceClass.Equals(((RotationApps)obj).SourceClass) &&
                SeasonCode.Equals(((RotationApps)obj).SeasonCode) &&
                Season.Equals(((RotationApps)obj).Season) &&
                AcresCode.Equals(((RotationApps)obj).AcresCode) &&
                appTime.Equals(((RotationApps)obj).appTime) &&
                SpreadMethod.Equals(((RotationApps)obj).SpreadMethod) &&
                Rate == ((RotationApps)obj).Rate &&
                Notes.Equals(((RotationApps)obj).Notes)
            );
        }

        /// <summary>
        /// Hashes only ID, which stays consistent with Equals because equal objects always share an
        /// ID.
        /// </summary>
        public override int GetHashCode() {
            return ID.GetHashCode();
        }

        /// <summary>
        /// Converts one data record into a RotationApps. Each column is read in its own try block,
        /// so a missing column, whose indexer throws, falls back to a default instead of failing
        /// the row.
        /// </summary>
        private class Mapper : global::DejaDAL.Abstract.MapperBase<RotationApps> {
            protected override RotationApps Map(IDataRecord record) {
                try {
                    RotationApps entity = new RotationApps();
                    String strGuid = null;
                    Guid outGuid;

                    // Only a missing ID column gets a new random Guid; the other Guid columns fall
                    // back to Guid.Empty.
                    try { strGuid = record["ID"].ToString(); } catch { strGuid = Guid.NewGuid().ToString(); }
                    // Text shorter than a 36-character hyphenated Guid becomes Guid.Empty. Both a
                    // DBNull value ("") and a 32-digit form without hyphens end up this way.
                    if (strGuid.Length < 36) { strGuid = (new Guid()).ToString(); }
                    // If parsing fails, the property keeps its constructor value: a random Guid
                    // for ID, Guid.Empty for the rest.
                    if (Guid.TryParse(strGuid, out outGuid)) { entity.ID = outGuid; }
                    try { strGuid = record["farmID"].ToString(); } catch { strGuid = (new Guid()).ToString(); }
                    if (strGuid.Length < 36) { strGuid = (new Guid()).ToString(); }
                    if (Guid.TryParse(strGuid, out outGuid)) { entity.farmID = outGuid; }
                    try { strGuid = record["rotationID"].ToString(); } catch { strGuid = (new Guid()).ToString(); }
                    if (strGuid.Length < 36) { strGuid = (new Guid()).ToString(); }
                    if (Guid.TryParse(strGuid, out outGuid)) { entity.rotationID = outGuid; }
                    try { strGuid = record["rotYearID"].ToString(); } catch { strGuid = (new Guid()).ToString(); }
                    if (strGuid.Length < 36) { strGuid = (new Guid()).ToString(); }
                    if (Guid.TryParse(strGuid, out outGuid)) { entity.rotYearID = outGuid; }
                    try { strGuid = record["sourceID"].ToString(); } catch { strGuid = (new Guid()).ToString(); }
                    if (strGuid.Length < 36) { strGuid = (new Guid()).ToString(); }
                    if (Guid.TryParse(strGuid, out outGuid)) { entity.sourceID = outGuid; }
                    // DBNull converts to "" through ToString, so null text columns load as "".
                    try { entity.sourceName = record["sourceName"].ToString(); } catch { entity.sourceName = ""; }
                    try { entity.SourceClass = record["SourceClass"].ToString(); } catch { entity.SourceClass = ""; }
                    String valSeasonCode = "0";
                    try { valSeasonCode = record["SeasonCode"].ToString(); } catch { valSeasonCode = "0"; }
                    if (valSeasonCode == "") { valSeasonCode = "0"; }
                    // A DBNull SeasonCode turns into "", which is mapped back to "0" as for Rate.
                    entity.SeasonCode = Convert.ToInt32(valSeasonCode);
                    // Only a missing column gives "Fall"; a DBNull Season loads as "".
                    try { entity.Season = record["Season"].ToString(); } catch { entity.Season = "Fall"; }
                    String valAcresCode = "-1";
                    try { valAcresCode = record["AcresCode"].ToString(); } catch { valAcresCode = "-1"; }
                    if (valAcresCode == "") { valAcresCode = "-1"; }
                    // Non-numeric text throws from Convert.ToInt32, and the outer catch rethrows
                    // it, so the whole row fails.
                    entity.AcresCode = Convert.ToInt32(valAcresCode);
                    try { entity.appTime = record["appTime"].ToString(); } catch { entity.appTime = ""; }
                    String valSpreadMethod = "0";
                    try { valSpreadMethod = record["SpreadMethod"].ToString(); } catch { valSpreadMethod = "0"; }
                    if (valSpreadMethod == "") { valSpreadMethod = "0"; }
                    entity.SpreadMethod = Convert.ToInt32(valSpreadMethod);
                    String valRate = "0";
                    try { valRate = record["Rate"].ToString(); } catch { valRate = "0"; }
                    if (valRate == "") { valRate = "0"; }
                    entity.Rate = Convert.ToDouble(valRate);
                    try { entity.Notes = record["Notes"].ToString(); } catch { entity.Notes = ""; }

                    // The setters above marked the entity dirty, so the flag is cleared last to
                    // show a freshly loaded object as clean.
                    entity.IsDirty = false;
                    return entity;
                } catch {
                    throw;
                }
            }

            /// <summary>
            /// Maps every remaining row in reader order. An exception from any row propagates, and
            /// the rows mapped so far are not returned.
            /// </summary>
            public UndoRedoList<RotationApps> MapAll(IDataReader reader) {
                UndoRedoList<RotationApps> records = new UndoRedoList<RotationApps>();
                while (reader.Read()) {
                    try {
                        records.Add(Map(reader));
                    } catch {
                        throw;
                    }
                }
                return records;
            }
        }

        /// <summary>
        /// Supplies this type's Mapper to SnapPlusReaderBase; the connection string constructor
        /// only sets ConnectionString.
        /// </summary>
        public class Reader : SnapPlusReaderBase<RotationApps> {
            protected override global::DejaDAL.Abstract.MapperBase<RotationApps> GetMapper() {
                return new Mapper();
            }

            public Reader() {
            }

            public Reader(string connectionString) {
                ConnectionString = connectionString;
            }
        }
    }
}

/*
 * Holds one rotation year record, including crop, yield goal, tillage and irrigation, as a
 * change-tracked entity whose eight values live in DejaVu UndoRedo<T> wrappers. Setters return on
 * an unchanged value and otherwise store it, set IsDirty and raise OnPropertyChanged, so CopyTo
 * and the Mapper mark objects dirty as they assign. The nested Mapper loads records with a
 * fallback for each column and clears IsDirty last, and Reader passes that Mapper to its base.
 * AddToList merges an entity into DataAccess.Data.RotationDataList by ID.
 */
using System;
using System.Collections.Generic;
using System.Data;

using DejaVu;
using DejaVu.Collections.Generic;

namespace SnapPlus.DejaDAL {
    /// <summary>
    /// Each UndoRedo&lt;T&gt; field's name string matches its property, its change notification and
    /// the column the Mapper reads.
    /// </summary>
    public class RotationData : SnapPlusBase<RotationData> {
        /// <summary>
        /// Starts true, but both constructors clear it through _RotationData.
        /// </summary>
        private bool m_isDirty = true;
        
        /// <summary>
        /// A new object gets a random ID; farmID and rotationID start at Guid.Empty.
        /// </summary>
        private UndoRedo<Guid> m_ID = new UndoRedo<Guid>("ID", Guid.NewGuid());
        private UndoRedo<Guid> m_farmID = new UndoRedo<Guid>("farmID", new Guid());
        private UndoRedo<Guid> m_rotationID = new UndoRedo<Guid>("rotationID", new Guid());
        /// <summary>
        /// RotYear defaults to 0, the same fallback the Mapper uses for a missing or null column.
        /// </summary>
        private UndoRedo<Int32> m_RotYear = new UndoRedo<Int32>("RotYear", 0);
        private UndoRedo<String> m_Crop = new UndoRedo<String>("Crop", "");
        private UndoRedo<String> m_YieldGoal = new UndoRedo<String>("YieldGoal", "");
        private UndoRedo<String> m_Tillage = new UndoRedo<String>("Tillage", "");
        /// <summary>
        /// Irrigated defaults to false, matching the Mapper's fallback.
        /// </summary>
        private UndoRedo<bool> m_Irrigated = new UndoRedo<bool>("Irrigated", false);

        /// <summary>
        /// Turns UndoVisible on; the Mapper and CopyTo create entities this way.
        /// </summary>
        public RotationData() {
            _RotationData(true);
        }

        public RotationData(bool type) {
            _RotationData(type);
        }

        /// <summary>
        /// Clears the dirty flag that the field initializer set to true.
        /// </summary>
        private void _RotationData(bool type) {
            IsDirty = false;
            UndoVisible = type;
        }

        public bool UndoVisible { get; set; }

        public bool IsDirty {
            set { m_isDirty = value; }
            get { return m_isDirty; }
        }

        /// <summary>
        /// Returns early on an unchanged Guid; otherwise the value round-trips through its string
        /// form, is stored, IsDirty is set and "ID" is raised.
        /// </summary>
        public Guid ID { 
            get { return m_ID.Value; } 
            set {
                if (value == m_ID.Value) {
                    return;
                }

                String newVal = value.ToString();

                String msg = GetType().Name + ".ID " + newVal;

                // Both branches store the value, mark dirty and notify, so Guid.Empty is stored
                // like any other Guid.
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
        
        /// <summary>
        /// An unchanged year leaves IsDirty and listeners untouched; any other value is stored and
        /// reported.
        /// </summary>
        public Int32 RotYear { 
            get { return m_RotYear.Value; } 
            set {
                if (value == m_RotYear.Value) {
                    return;
                }

                Int32 newVal = value;

                String msg = GetType().Name + ".RotYear " + newVal;

                if (UndoVisible) {
                    m_RotYear.Value = newVal;

                    IsDirty = true;
                    
                    OnPropertyChanged("RotYear");
                } else {
                    m_RotYear.Value = newVal;

                    IsDirty = true;
                    
                    OnPropertyChanged("RotYear");
                }

                return;        
            }
        }
        
        /// <summary>
        /// A null assignment stores "" through the coalesce below.
        /// </summary>
        public String Crop { 
            get { return m_Crop.Value; } 
            set {
                if (value == m_Crop.Value) {
                    return;
                }

                String newVal = value ?? "";

                String msg = GetType().Name + ".Crop " + newVal;

                if (UndoVisible) {
                    m_Crop.Value = newVal;

                    IsDirty = true;
                    
                    OnPropertyChanged("Crop");
                } else {
                    m_Crop.Value = newVal;

                    IsDirty = true;
                    
                    OnPropertyChanged("Crop");
                }

                return;        
            }
        }
        
        public String YieldGoal { 
            get { return m_YieldGoal.Value; } 
            set {
                if (value == m_YieldGoal.Value) {
                    return;
                }

                String newVal = value ?? "";

                String msg = GetType().Name + ".YieldGoal " + newVal;

                if (UndoVisible) {
                    m_YieldGoal.Value = newVal;

                    IsDirty = true;
                    
                    OnPropertyChanged("YieldGoal");
                } else {
                    m_YieldGoal.Value = newVal;

                    IsDirty = true;
                    
                    OnPropertyChanged("YieldGoal");
                }

                return;        
            }
        }
        
        public String Tillage { 
            get { return m_Tillage.Value; } 
            set {
                if (value == m_Tillage.Value) {
                    return;
                }

                String newVal = value ?? "";

                String msg = GetType().Name + ".Tillage " + newVal;

                if (UndoVisible) {
                    m_Tillage.Value = newVal;

                    IsDirty = true;
                    
                    OnPropertyChanged("Tillage");
                } else {
                    m_Tillage.Value = newVal;

                    IsDirty = true;
                    
                    OnPropertyChanged("Tillage");
                }

                return;        
            }
        }
        
        /// <summary>
        /// Only a true/false change stores the value and raises "Irrigated".
        /// </summary>
        public bool Irrigated { 
            get { return m_Irrigated.Value; } 
            set {
                if (value == m_Irrigated.Value) {
                    return;
                }

                bool newVal = value;

                String msg = GetType().Name + ".Irrigated " + newVal;

                if (UndoVisible) {
                    m_Irrigated.Value = newVal;

                    IsDirty = true;
                    
                    OnPropertyChanged("Irrigated");
                } else {
                    m_Irrigated.Value = newVal;

                    IsDirty = true;
                    
                    OnPropertyChanged("Irrigated");
                }

                return;        
            }
        }


        /// <summary>
        /// Resets Crop, YieldGoal and Tillage to "" when they are null, through the setters, so
        /// each reset marks the object dirty.
        /// </summary>
        public void Validate() {
            if (Crop == null) {
                Crop = "";
            }

            if (YieldGoal == null) {
                YieldGoal = "";
            }

            if (Tillage == null) {
                Tillage = "";
            }

        }
        
        /// <summary>
        /// Returns true when obj was appended and false when an entry with the same ID was updated
        /// instead.
        /// </summary>
        public bool AddToList(RotationData obj, bool save) {
            // Inject object into list.
            List<RotationData> search = DataAccess.Data.RotationDataList.FindAll(delegate(RotationData f) {
                // Every list entry whose ID equals obj's is collected.
                return f.ID.Equals(obj.ID);
            });
            int count = search.Count;

            // With no match, obj itself joins the shared list.
            if (count == 0) {
                DataAccess.Data.RotationDataList.Add(obj);
            } else {
                // The first match receives obj's values and keeps its own ID; CopyTo hands back
                // the same instance, so the list entry changes in place.
                RotationData tmp = search[0];
                tmp = obj.CopyTo(tmp.ID, tmp);
            }

            if (count > 0) {
                // Removes each duplicate after the first. With two matches, only search[1] is
                // deleted.
                for (int i = 1; i < count; i++) {
                    DataAccess.Data.Delete(search[i]);
                }

                // Runs whenever a match existed, regardless of save.
                DataAccess.Data.Save(typeof(RotationData), false);
            }

            // If a match existed, save true causes a second Save.
            if (save) {
                DataAccess.Data.Save(typeof(RotationData), false);
            }

            // true means a new entry was added.
            return (count == 0);
        }
        
        /// <summary>
        /// Copies all eight values into obj through its setters, creating a RotationData when obj
        /// is null; objID, if not Guid.Empty, then replaces the copied ID.
        /// </summary>
        public RotationData CopyTo(Guid objID, RotationData obj) {
            if (obj == null) {
                obj = new RotationData();
            }

            // ID is assigned before the override below. With objID Guid.Empty, the copy keeps this
            // object's ID.
            obj.ID = ID;
            obj.farmID = farmID;
            obj.rotationID = rotationID;
            obj.RotYear = RotYear;
            obj.Crop = Crop;
            obj.YieldGoal = YieldGoal;
            obj.Tillage = Tillage;
            obj.Irrigated = Irrigated;

            if (!objID.Equals(Guid.Empty)) {
                obj.ID = objID;
            }

            return obj;
        }
        
        /// <summary>
        /// True only for the same runtime type with all eight values equal.
        /// </summary>
        public override bool Equals(object obj) {
            if (obj == null || GetType() != obj.GetType())
                return false;

            return (
                ID.Equals(((RotationData)obj).ID) &&
                farmID.Equals(((RotationData)obj).farmID) &&
                rotationID.Equals(((RotationData)obj).rotationID) &&
                RotYear.Equals(((RotationData)obj).RotYear) &&
                Crop.Equals(((RotationData)obj).Crop) &&
                YieldGoal.Equals(((RotationData)obj).YieldGoal) &&
                Tillage.Equals(((RotationData)obj).Tillage) &&
                Irrigated.Equals(((RotationData)obj).Irrigated)
            );
        }

        /// <summary>
        /// Hashes only ID, consistent with Equals because equal objects share an ID.
        /// </summary>
        public override int GetHashCode() {
            return ID.GetHashCode();
        }

        /// <summary>
        /// Builds a RotationData from one record. Each column has its own try block, so a missing
        /// column falls back to a default instead of failing the row.
        /// </summary>
        private class Mapper : global::DejaDAL.Abstract.MapperBase<RotationData> {
            protected override RotationData Map(IDataRecord record) {
                try {
                    RotationData entity = new RotationData();
                    String strGuid = null;
                    Guid outGuid;

                    // A missing ID column yields a fresh random Guid; missing farmID or rotationID
                    // columns yield Guid.Empty.
                    try { strGuid = record["ID"].ToString(); } catch { strGuid = Guid.NewGuid().ToString(); }
                    // Text under 36 characters, such as "" from DBNull, is replaced by Guid.Empty.
                    if (strGuid.Length < 36) { strGuid = (new Guid()).ToString(); }
                    // Unparsable text of 36 or more characters leaves the property at its
                    // constructor value.
                    if (Guid.TryParse(strGuid, out outGuid)) { entity.ID = outGuid; }
                    try { strGuid = record["farmID"].ToString(); } catch { strGuid = (new Guid()).ToString(); }
                    if (strGuid.Length < 36) { strGuid = (new Guid()).ToString(); }
                    if (Guid.TryParse(strGuid, out outGuid)) { entity.farmID = outGuid; }
                    try { strGuid = record["rotationID"].ToString(); } catch { strGuid = (new Guid()).ToString(); }
                    if (strGuid.Length < 36) { strGuid = (new Guid()).ToString(); }
                    if (Guid.TryParse(strGuid, out outGuid)) { entity.rotationID = outGuid; }
                    String valRotYear = "0";
                    try { valRotYear = record["RotYear"].ToString(); } catch { valRotYear = "0"; }
                    // A DBNull RotYear reads as "" and is treated as zero.
                    if (valRotYear == "") { valRotYear = "0"; }
                    // Non-numeric text throws here and is rethrown, failing the whole row.
                    entity.RotYear = Convert.ToInt32(valRotYear);
                    // DBNull text columns load as "" through ToString.
                    try { entity.Crop = record["Crop"].ToString(); } catch { entity.Crop = ""; }
                    try { entity.YieldGoal = record["YieldGoal"].ToString(); } catch { entity.YieldGoal = ""; }
                    try { entity.Tillage = record["Tillage"].ToString(); } catch { entity.Tillage = ""; }
                    String valIrrigated = "false";
                    try { valIrrigated = record["Irrigated"].ToString(); } catch { valIrrigated = "false"; }
                    // Convert.ToBoolean accepts only "True"/"False" text, case-insensitive. A
                    // DBNull value ("") reads as false, and numeric text is true when nonzero.
                    if (valIrrigated == "") { valIrrigated = "false"; }
                    Int32 intIrrigated;
                    // Integer text becomes "True" or "False", for example "-1" becomes "True" and
                    // "0" becomes "False", so Convert.ToBoolean can read it.
                    if (Int32.TryParse(valIrrigated, out intIrrigated)) { valIrrigated = (intIrrigated != 0).ToString(); }
                    entity.Irrigated = Convert.ToBoolean(valIrrigated);

                    // Cleared last because each setter above set IsDirty to true.
                    entity.IsDirty = false;
                    return entity;
                } catch {
                    throw;
                }
            }

            /// <summary>
            /// Reads rows until the reader is exhausted; one failing row aborts the whole load.
            /// </summary>
            public UndoRedoList<RotationData> MapAll(IDataReader reader) {
                UndoRedoList<RotationData> records = new UndoRedoList<RotationData>();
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
        /// Gives SnapPlusReaderBase this type's Mapper; the second constructor only sets
        /// ConnectionString.
        /// </summary>
        public class Reader : SnapPlusReaderBase<RotationData> {
            protected override global::DejaDAL.Abstract.MapperBase<RotationData> GetMapper() {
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

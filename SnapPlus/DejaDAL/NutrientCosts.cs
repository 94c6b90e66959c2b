/*
 * A record of five double values (N, P2O5, K2O, S, CornGrain) keyed by an ID, a farmID and a
 * CropYear, with each field held in an UndoRedo wrapper. Every property setter acts only when the
 * new value differs from the stored one; it then stores the value, sets IsDirty and raises
 * OnPropertyChanged. AddToList merges an instance into the shared
 * DataAccess.Data.NutrientCostsList by ID, using CopyTo to overwrite an existing entry. The nested
 * Mapper builds instances from database rows, filling in defaults for missing or blank columns.
 * Reader hands that Mapper to its base reader.
 */
using DejaVu;
using DejaVu.Collections.Generic;
using DejaDAL;
using DejaDAL.Abstract;
using System;
using System.Collections.Generic;
using System.Data;
using System.Xml.Serialization;

namespace SnapPlus.DejaDAL
{
    public class NutrientCosts : SnapPlusBase<NutrientCosts>
    {
        /// <summary>
        /// Starts true, but every constructor clears it through _NutrientCosts. After that, only a
        /// setter that really changes a value sets it again.
        /// </summary>
        private bool m_isDirty = true;
        /// <summary>
        /// Each backing value is an UndoRedo named after its property. A new instance gets a fresh
        /// random ID, an empty farmID and zero for every number.
        /// </summary>
        private UndoRedo<System.Guid> m_ID = new UndoRedo<System.Guid>("ID", System.Guid.NewGuid());
        private UndoRedo<System.Guid> m_farmID = new UndoRedo<System.Guid>("farmID", System.Guid.Empty);
        private UndoRedo<int> m_CropYear = new UndoRedo<int>("CropYear", 0);
        private UndoRedo<double> m_N = new UndoRedo<double>("N", 0);
        private UndoRedo<double> m_P2O5 = new UndoRedo<double>("P2O5", 0);
        private UndoRedo<double> m_K2O = new UndoRedo<double>("K2O", 0);
        private UndoRedo<double> m_S = new UndoRedo<double>("S", 0);
        private UndoRedo<double> m_CornGrain = new UndoRedo<double>("CornGrain", 0);

        public NutrientCosts()
        {
            _NutrientCosts(true);
        }
        public NutrientCosts(bool type)
        {
            _NutrientCosts(type);
        }
        /// <summary>
        /// Shared constructor body. It runs after the field initializers, so a newly built object
        /// reads as clean. The parameterless constructor passes true for UndoVisible.
        /// </summary>
        private void _NutrientCosts(bool type)
        {
            IsDirty = false;
            UndoVisible = type;
        }

        #region Properties

        /// <summary>
        /// Set once by the constructor; each setter checks it to pick a branch.
        /// </summary>
        public bool UndoVisible { get; set; }
        public bool IsDirty { get { return m_isDirty; } set { m_isDirty = value; } }

        /// <summary>
        /// Assigning the Guid already held does nothing: IsDirty stays as it is and no change event
        /// is raised. A different value goes through ToString and Guid.Parse, so the stored Guid
        /// equals the one assigned.
        /// </summary>
        public System.Guid ID
        {
            get
            {
                return m_ID.Value;
            }
            set
            {
                if (value != m_ID.Value)
                {
                    string id_value = value.ToString();
                    string message = GetType().Name + ".ID " + id_value;
                    if (UndoVisible && id_value != System.Guid.Empty.ToString())
                    {
                        m_ID.Value = System.Guid.Parse(id_value);
                        this.IsDirty = true;
                        OnPropertyChanged("ID");
                    }
                    else
                    {
                        m_ID.Value = System.Guid.Parse(id_value);
                        this.IsDirty = true;
                        OnPropertyChanged("ID");
                    }
                }
            }
        }
        public System.Guid farmID
        {
            get
            {
                return m_farmID.Value;
            }
            set
            {
                if (value != m_farmID.Value)
                {
                    string farmID_value = value.ToString();
                    string message = GetType().Name + ".farmID " + farmID_value;
                    if (UndoVisible && farmID_value != System.Guid.Empty.ToString())
                    {
                        m_farmID.Value = System.Guid.Parse(farmID_value);
                        this.IsDirty = true;
                        OnPropertyChanged("farmID");
                    }
                    else
                    {
                        m_farmID.Value = System.Guid.Parse(farmID_value);
                        this.IsDirty = true;
                        OnPropertyChanged("farmID");
                    }
                }
            }
        }
        /// <summary>
        /// The numeric setters below follow the same pattern: compare, store, mark dirty, notify.
        /// For the double properties the comparison is exact, and NaN never equals itself, so
        /// assigning NaN again still marks the object dirty and raises the event.
        /// </summary>
        public int CropYear
        {
            get
            {
                return m_CropYear.Value;
            }
            set
            {
                if (value != m_CropYear.Value)
                {
                    string message = GetType().Name + ".CropYear " + value.ToString();
                    if (UndoVisible)
                    {
                        m_CropYear.Value = value;
                        this.IsDirty = true;
                        OnPropertyChanged("CropYear");
                    }
                    else
                    {
                        m_CropYear.Value = value;
                        this.IsDirty = true;
                        OnPropertyChanged("CropYear");
                    }
                }
            }
        }
        public double N
        {
            get
            {
                return m_N.Value;
            }
            set
            {
                if (value != m_N.Value)
                {
                    string message = GetType().Name + ".N " + value.ToString();
                    if (UndoVisible)
                    {
                        m_N.Value = value;
                        this.IsDirty = true;
                        OnPropertyChanged("N");
                    }
                    else
                    {
                        m_N.Value = value;
                        this.IsDirty = true;
                        OnPropertyChanged("N");
                    }
                }
            }
        }
        public double P2O5
        {
            get
            {
                return m_P2O5.Value;
            }
            set
            {
                if (value != m_P2O5.Value)
                {
                    string message = GetType().Name + ".P2O5 " + value.ToString();
                    if (UndoVisible)
                    {
                        m_P2O5.Value = value;
                        this.IsDirty = true;
                        OnPropertyChanged("P2O5");
                    }
                    else
                    {
                        m_P2O5.Value = value;
                        this.IsDirty = true;
                        OnPropertyChanged("P2O5");
                    }
                }
            }
        }
        public double K2O
        {
            get
            {
                return m_K2O.Value;
            }
            set
            {
                if (value != m_K2O.Value)
                {
                    string message = GetType().Name + ".K2O " + value.ToString();
                    if (UndoVisible)
                    {
                        m_K2O.Value = value;
                        this.IsDirty = true;
                        OnPropertyChanged("K2O");
                    }
                    else
                    {
                        m_K2O.Value = value;
                        this.IsDirty = true;
                        OnPropertyChanged("K2O");
                    }
                }
            }
        }
        public double S
        {
            get
            {
                return m_S.Value;
            }
            set
            {
                if (value != m_S.Value)
                {
                    string message = GetType().Name + ".S " + value.ToString();
                    if (UndoVisible)
                    {
                        m_S.Value = value;
                        this.IsDirty = true;
                        OnPropertyChanged("S");
                    }
                    else
                    {
                        m_S.Value = value;
                        this.IsDirty = true;
                        OnPropertyChanged("S");
                    }
                }
            }
        }
        public double CornGrain
        {
            get
            {
                return m_CornGrain.Value;
            }
            set
            {
                if (value != m_CornGrain.Value)
                {
                    string message = GetType().Name + ".CornGrain " + value.ToString();
                    if (UndoVisible)
                    {
                        m_CornGrain.Value = value;
                        this.IsDirty = true;
                        OnPropertyChanged("CornGrain");
                    }
                    else
                    {
                        m_CornGrain.Value = value;
                        this.IsDirty = true;
                        OnPropertyChanged("CornGrain");
                    }
                }
            }
        }

        #endregion

        #region Operational Methods

        public void Validate()
        {
            
        }
        /// <summary>
        /// Looks for every entry in the shared list whose ID matches obj.ID. With no match, obj
        /// itself is appended and the method returns true. Otherwise the first match is overwritten
        /// with obj's values and any further matches are deleted. For example, with three matches,
        /// list[0] is updated and list[1] and list[2] are removed. It returns false whenever an
        /// entry already existed.
        /// </summary>
        public bool AddToList(NutrientCosts obj, bool save)
        {
            List<NutrientCosts> list = DataAccess.Data.NutrientCostsList.FindAll(f => f.ID.Equals(obj.ID));
            int count = list.Count;
            if (count == 0)
            {
                DataAccess.Data.NutrientCostsList.Add(obj);
            }
            else
            {
                NutrientCosts nutrientCosts = (NutrientCosts)list[0];
                // The target's own ID is passed, so it keeps its identity. CopyTo changes list[0]
                // in place through its setters; reassigning the local variable does not change the
                // list.
                nutrientCosts = obj.CopyTo(nutrientCosts.ID, nutrientCosts);
            }
            if (count > 0)
            {
                for (int i = 1; i < count; i++)
                {
                    DataAccess.Data.Delete(list[i]);
                }
                // A save follows every merge into an existing entry. When save is true, another
                // save runs after it.
                DataAccess.Data.Save(typeof(NutrientCosts), false);
            }
            if (save) { DataAccess.Data.Save(typeof(NutrientCosts), false); }
            return count == 0;
        }
        /// <summary>
        /// Copies all eight properties through the target's setters. Any value that differs
        /// therefore marks the target dirty and raises its change events. A non-empty objID then
        /// replaces the copied ID; Guid.Empty keeps the source's ID. A null target is replaced by a
        /// new instance built with UndoVisible true.
        /// </summary>
        public NutrientCosts CopyTo(System.Guid objID, NutrientCosts obj)
        {
            if (obj == null) { obj = new NutrientCosts(); }
            obj.ID = ID;
            obj.farmID = farmID;
            obj.CropYear = CropYear;
            obj.N = N;
            obj.P2O5 = P2O5;
            obj.K2O = K2O;
            obj.S = S;
            obj.CornGrain = CornGrain;
            if (!objID.Equals(System.Guid.Empty))
            {
                obj.ID = objID;
            }
            return obj;
        }
        
        
        /// <summary>
        /// The runtime types must match exactly, so an instance of a derived type never equals a
        /// NutrientCosts. All eight properties must then be equal, with the doubles compared
        /// exactly.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj == null || GetType() != obj.GetType()) { return false; }
            return ID == ((NutrientCosts)obj).ID &&
    farmID == ((NutrientCosts)obj).farmID &&
    CropYear == ((NutrientCosts)obj).CropYear &&
    N == ((NutrientCosts)obj).N &&
    P2O5 == ((NutrientCosts)obj).P2O5 &&
    K2O == ((NutrientCosts)obj).K2O &&
    S == ((NutrientCosts)obj).S &&
    CornGrain == ((NutrientCosts)obj).CornGrain;
        }
        /// <summary>
        /// Uses only ID. Objects that are equal always share an ID, so equal objects give equal
        /// hashes.
        /// </summary>
        public override int GetHashCode()
        {
            return ID.GetHashCode();
        }

        #endregion

        #region Mapper
        /// <summary>
        /// Turns one data record into a clean NutrientCosts, with a fallback value for each column.
        /// </summary>
        private class Mapper : MapperBase<NutrientCosts>
        {
            
            protected override NutrientCosts Map(IDataRecord record)
            {
                try
                {
                    NutrientCosts item = new NutrientCosts();
                    string value = null;
                    System.Guid tempID;

                    // If reading the ID column throws (for example when the column is missing), a
                    // new random Guid is used. Text shorter than 36 characters, such as an empty
                    // string, becomes Guid.Empty. If TryParse fails, the random ID set by the
                    // constructor stays.
                    try { value = record["ID"].ToString(); } catch { value = System.Guid.NewGuid().ToString(); }
                    if (value.Length < 36) { value = System.Guid.Empty.ToString(); }
                    if (System.Guid.TryParse(value, out tempID)) { item.ID = tempID; }
    
                    // A missing, short or unparsable farmID leaves or sets Guid.Empty.
                    try { value = record["farmID"].ToString(); } catch { value = System.Guid.Empty.ToString(); }
                    if (value.Length < 36) { value = System.Guid.Empty.ToString(); }
                    if (System.Guid.TryParse(value, out tempID)) { item.farmID = tempID; }
    
                    // A missing column or empty text becomes 0. Non-numeric text such as "abc"
                    // makes Convert.ToInt32 throw, and the exception leaves Map.
                    try { value = record["CropYear"].ToString(); } catch { value = 0.ToString(); }
                    if (value == "") { value = 0.ToString(); }
                    item.CropYear = Convert.ToInt32(value);
    
                    try { value = record["N"].ToString(); } catch { value = 0.ToString(); }
                    if (value == "") { value = 0.ToString(); }
                    item.N = Convert.ToDouble(value);
    
                    try { value = record["P2O5"].ToString(); } catch { value = 0.ToString(); }
                    if (value == "") { value = 0.ToString(); }
                    item.P2O5 = Convert.ToDouble(value);
    
                    try { value = record["K2O"].ToString(); } catch { value = 0.ToString(); }
                    if (value == "") { value = 0.ToString(); }
                    item.K2O = Convert.ToDouble(value);
    
                    try { value = record["S"].ToString(); } catch { value = 0.ToString(); }
                    if (value == "") { value = 0.ToString(); }
                    item.S = Convert.ToDouble(value);
    
                    try { value = record["CornGrain"].ToString(); } catch { value = 0.ToString(); }
                    if (value == "") { value = 0.ToString(); }
                    item.CornGrain = Convert.ToDouble(value);
    
                    // This must come last, because every setter above marked the item dirty.
                    // Without it, freshly loaded rows would look modified.
                    item.IsDirty = false;
                    return item;
                }
                catch { throw; }
            }
            /// <summary>
            /// Reads rows until the reader is exhausted. If Map throws on any row, the loop stops
            /// and the exception propagates, so no partial list is returned.
            /// </summary>
            public UndoRedoList<NutrientCosts> MapAll(IDataReader reader)
            {
                UndoRedoList<NutrientCosts> list = new UndoRedoList<NutrientCosts>();
                while (reader.Read())
                {
                    try { list.Add(Map(reader)); }
                    catch { throw; }
                }
                return list;
            }
        }
        #endregion
        #region Reader

        /// <summary>
        /// Public reader that plugs the private Mapper into SnapPlusReaderBase.
        /// </summary>
        public class Reader : SnapPlusReaderBase<NutrientCosts>
        {
            protected override MapperBase<NutrientCosts> GetMapper()
            {
                return new Mapper();
            }

            public Reader()
                : base()
            { }
            /// <summary>
            /// Uses the base constructor and then overrides ConnectionString with the given value.
            /// </summary>
            public Reader(string connectionString)
                : base()
            {
                ConnectionString = connectionString;
            }
        }

        #endregion
    }
}

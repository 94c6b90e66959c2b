/*
 * Holds one lime source record for a farm: its ID, farm ID, the linked lime ID and name, an active
 * flag, a crop year and an NI value, each kept in an UndoRedo<T> wrapper. Setters store only real
 * changes, set IsDirty and raise OnPropertyChanged. AddToList merges an entry into
 * DataAccess.Data.LimeSourcesList by ID, using CopyTo to overwrite the first match and deleting
 * extra duplicates. The nested Mapper builds instances from database rows with per-column
 * fallbacks and then clears IsDirty. Reader hands that Mapper to the shared reader base.
 */
using DejaVu;
using DejaVu.Collections.Generic;
using SnapPlus.Abstract;
using System;
using System.Collections.Generic;
using System.Data;

namespace SnapPlus.DejaDAL
{
    public class LimeSources : SnapPlusBase<LimeSources>
    {
        /// <summary>
        /// Starts true, but every constructor runs _LimeSources, which sets it to false, so new
        /// instances begin clean.
        /// </summary>
        private bool m_isDirty = true;

        public LimeSources()
        {
            _LimeSources(true);
        }

        public LimeSources(bool type)
        {
            _LimeSources(type);
        }

        private void _LimeSources(bool type)
        {
            // The parameterless constructor passes true; only LimeSources(false) turns UndoVisible
            // off.
            IsDirty = false;
            UndoVisible = type;
        }

        public bool UndoVisible { get; set; }

        public bool IsDirty
        {
            get { return m_isDirty; }
            set { m_isDirty = value; }
        }

        /// <summary>
        /// Each instance gets a new random ID; Mapper or CopyTo replace it when a value is
        /// supplied.
        /// </summary>
        private UndoRedo<Guid> m_ID = new UndoRedo<Guid>("ID", Guid.NewGuid());
        public Guid ID
        {
            get
            {
                return m_ID.Value;
            }
            set
            {
                // An equal value is ignored, with no dirty flag and no notification. Otherwise the
                // Guid is round-tripped through ToString and Guid.Parse, which yields the same
                // value.
                if (value != m_ID.Value)
                {
                    string v = value.ToString();

                    string logMsg = GetType().Name + ".ID " + v;
                    // All three branches store the value, set IsDirty and raise
                    // OnPropertyChanged("ID"), so neither UndoVisible nor an empty Guid changes
                    // the outcome. The same holds for farmID and limeID below.
                    if (UndoVisible)
                    {
                        if (v == Guid.Empty.ToString())
                        {
                            m_ID.Value = Guid.Parse(v);
                            IsDirty = true;
                            OnPropertyChanged("ID");
                        }
                        else
                        {
                            m_ID.Value = Guid.Parse(v);
                            IsDirty = true;
                            OnPropertyChanged("ID");
                        }
                    }
                    else
                    {
                        m_ID.Value = Guid.Parse(v);
                        IsDirty = true;
                        OnPropertyChanged("ID");
                    }
                }
            }
        }

        private UndoRedo<Guid> m_farmID = new UndoRedo<Guid>("farmID", Guid.Empty);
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
                    string v = value.ToString();

                    string logMsg = GetType().Name + ".farmID " + v;
                    if (UndoVisible)
                    {
                        if (v == Guid.Empty.ToString())
                        {
                            m_farmID.Value = Guid.Parse(v);
                            IsDirty = true;
                            OnPropertyChanged("farmID");
                        }
                        else
                        {
                            m_farmID.Value = Guid.Parse(v);
                            IsDirty = true;
                            OnPropertyChanged("farmID");
                        }
                    }
                    else
                    {
                        m_farmID.Value = Guid.Parse(v);
                        IsDirty = true;
                        OnPropertyChanged("farmID");
                    }
                }
            }
        }

        /// <summary>
        /// Starts as Guid.Empty, as farmID does; Mapper also falls back to Guid.Empty for this
        /// column.
        /// </summary>
        private UndoRedo<Guid> m_limeID = new UndoRedo<Guid>("limeID", Guid.Empty);
        public Guid limeID
        {
            get
            {
                return m_limeID.Value;
            }
            set
            {
                if (value != m_limeID.Value)
                {
                    string v = value.ToString();

                    string logMsg = GetType().Name + ".limeID " + v;
                    if (UndoVisible)
                    {
                        if (v == Guid.Empty.ToString())
                        {
                            m_limeID.Value = Guid.Parse(v);
                            IsDirty = true;
                            OnPropertyChanged("limeID");
                        }
                        else
                        {
                            m_limeID.Value = Guid.Parse(v);
                            IsDirty = true;
                            OnPropertyChanged("limeID");
                        }
                    }
                    else
                    {
                        m_limeID.Value = Guid.Parse(v);
                        IsDirty = true;
                        OnPropertyChanged("limeID");
                    }
                }
            }
        }

        /// <summary>
        /// Defaults to an empty string, unlike LimeNames.Name, whose default is "missing".
        /// </summary>
        private UndoRedo<string> m_limeName = new UndoRedo<string>("limeName", "");
        public string limeName
        {
            get
            {
                return m_limeName.Value;
            }
            set
            {
                if (value != m_limeName.Value)
                {
                    // Null is stored as an empty string. The comparison runs on the raw value, so
                    // assigning null while limeName is already empty still marks the object dirty.
                    string v = value == null ? "" : value;

                    string logMsg = GetType().Name + ".limeName " + v;
                    if (UndoVisible)
                    {
                        m_limeName.Value = v;
                        IsDirty = true;
                        OnPropertyChanged("limeName");
                    }
                    else
                    {
                        m_limeName.Value = v;
                        IsDirty = true;
                        OnPropertyChanged("limeName");
                    }
                }
            }
        }

        /// <summary>
        /// New sources start active, and Mapper likewise treats a missing or empty column as true.
        /// </summary>
        private UndoRedo<bool> m_IsActive = new UndoRedo<bool>("IsActive", true);
        public bool IsActive
        {
            get
            {
                return m_IsActive.Value;
            }
            set
            {
                // A bool has no null case, so this setter stores the value as given.
                if (value != m_IsActive.Value)
                {
                    string logMsg = GetType().Name + ".IsActive " + value.ToString();
                    if (UndoVisible)
                    {
                        m_IsActive.Value = value;
                        IsDirty = true;
                        OnPropertyChanged("IsActive");
                    }
                    else
                    {
                        m_IsActive.Value = value;
                        IsDirty = true;
                        OnPropertyChanged("IsActive");
                    }
                }
            }
        }

        /// <summary>
        /// Stays 0 until set, and Mapper falls back to 0 for a missing or empty column.
        /// </summary>
        private UndoRedo<int> m_CropYear = new UndoRedo<int>("CropYear", 0);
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
                    string logMsg = GetType().Name + ".CropYear " + value.ToString();
                    if (UndoVisible)
                    {
                        m_CropYear.Value = value;
                        IsDirty = true;
                        OnPropertyChanged("CropYear");
                    }
                    else
                    {
                        m_CropYear.Value = value;
                        IsDirty = true;
                        OnPropertyChanged("CropYear");
                    }
                }
            }
        }

        /// <summary>
        /// Starts at 65. Mapper uses 65 only when the NI column is absent, while a NULL column
        /// value becomes 0.
        /// </summary>
        private UndoRedo<double> m_NI = new UndoRedo<double>("NI", 65);
        public double NI
        {
            get
            {
                return m_NI.Value;
            }
            set
            {
                // This is an exact double comparison, so any change, however small, counts. NaN is
                // never equal to anything, including a stored NaN, so assigning NaN always sets
                // IsDirty and raises the event.
                if (value != m_NI.Value)
                {
                    string logMsg = GetType().Name + ".NI " + value.ToString();
                    if (UndoVisible)
                    {
                        m_NI.Value = value;
                        IsDirty = true;
                        OnPropertyChanged("NI");
                    }
                    else
                    {
                        m_NI.Value = value;
                        IsDirty = true;
                        OnPropertyChanged("NI");
                    }
                }
            }
        }

        public void Validate()
        {
            // The setter never stores null, so this check changes nothing when limeName was set
            // through it.
            if (limeName == null) { limeName = ""; }
        }

        public bool AddToList(LimeSources obj, bool save)
        {
            // Matching is by ID only; farmID, limeID and the other fields play no part.
            List<LimeSources> lst = DataAccess.Data.LimeSourcesList.FindAll(f => f.ID.Equals(obj.ID));
            int cnt = lst.Count;
            if (cnt == 0)
            {
                DataAccess.Data.LimeSourcesList.Add(obj);
            }
            else
            {
                // The first match keeps its own ID and takes every other field from obj; obj
                // itself is not added to the list.
                LimeSources o = lst[0];
                o = obj.CopyTo(o.ID, o);
            }
            // Entries beyond the first match are deleted and the type is saved. For two matches,
            // one is updated, one is deleted and Save runs once here.
            if (cnt > 0)
            {
                for (int i = 1; i < cnt; i++) { DataAccess.Data.Delete(lst[i]); }
                DataAccess.Data.Save(typeof(LimeSources), false);
            }
            // With save true after a merge, Save runs a second time.
            if (save) { DataAccess.Data.Save(typeof(LimeSources), false); }
            // True only when obj was new to the list.
            return (cnt == 0);
        }

        public LimeSources CopyTo(Guid objID, LimeSources obj)
        {
            // A null target gets a fresh instance with UndoVisible true.
            if (obj == null) { obj = new LimeSources(); }
            obj.ID = this.ID;
            obj.farmID = this.farmID;
            obj.limeID = this.limeID;
            obj.limeName = this.limeName;
            obj.IsActive = this.IsActive;
            obj.CropYear = this.CropYear;
            obj.NI = this.NI;
            // Passing Guid.Empty keeps the source's ID on the copy; a non-empty objID, such as the
            // one AddToList passes, keeps the target's own ID instead.
            if (!objID.Equals(Guid.Empty)) { obj.ID = objID; } //used by clone feature only
            return obj;
        }

        /// <summary>
        /// Requires the exact runtime type and all seven fields to match. NI is compared with ==,
        /// so an instance holding NaN does not equal even itself.
        /// </summary>
        public override bool Equals(System.Object obj)
        {
            // If parameter is null return false.
            if (obj == null)
            {
                return false;
            }
            // If parameter is not of this type return false.
            if (this.GetType() != obj.GetType())
            {
                return false;
            }

            // Return true if the fields match:
            return (this.ID == ((LimeSources)obj).ID && this.farmID == ((LimeSources)obj).farmID && this.limeID == ((LimeSources)obj).limeID &&
                this.limeName == ((LimeSources)obj).limeName && this.IsActive == ((LimeSources)obj).IsActive && this.CropYear == ((LimeSources)obj).CropYear &&
                this.NI == ((LimeSources)obj).NI);
        }

        /// <summary>
        /// Uses ID alone, which equal objects always share, so the hash agrees with Equals;
        /// changing ID while the object is a key in a hashed collection moves it to a different
        /// hash.
        /// </summary>
        public override int GetHashCode()
        {
            return this.ID.GetHashCode();
        }

        /// <summary>
        /// Builds one instance per row through the normal setters, so the dirty flag is cleared
        /// only at the end of Map.
        /// </summary>
        private class Mapper : global::DejaDAL.Abstract.MapperBase<LimeSources>
        {
            protected override LimeSources Map(System.Data.IDataRecord record)
            {
                try
                {
                    LimeSources inst = new LimeSources();

                    string thisitem = null;
                    Guid guid;

                    //ID
                    try { thisitem = record["ID"].ToString(); } catch { thisitem = Guid.NewGuid().ToString(); }
                    // A NULL ID reads as an empty string and becomes Guid.Empty. A missing ID
                    // column gives a new Guid instead, and text of 36 or more characters that is
                    // not a Guid keeps the constructor's random ID.
                    if (thisitem.Length < Guid.Empty.ToString().Length) { thisitem = Guid.Empty.ToString(); }
                    if (Guid.TryParse(thisitem, out guid)) { inst.ID = guid; }

                    //farmID
                    try { thisitem = record["farmID"].ToString(); } catch { thisitem = Guid.Empty.ToString(); }
                    // Follows the ID rules, except that a missing farmID column also yields
                    // Guid.Empty.
                    if (thisitem.Length < Guid.Empty.ToString().Length) { thisitem = Guid.Empty.ToString(); }
                    if (Guid.TryParse(thisitem, out guid)) { inst.farmID = guid; }

                    //limeID
                    try { thisitem = record["limeID"].ToString(); } catch { thisitem = Guid.Empty.ToString(); }
                    // limeID follows the same rules as farmID.
                    if (thisitem.Length < Guid.Empty.ToString().Length) { thisitem = Guid.Empty.ToString(); }
                    if (Guid.TryParse(thisitem, out guid)) { inst.limeID = guid; }

                    //limeName
                    try { thisitem = record["limeName"].ToString(); } catch { thisitem = ""; }
                    // A missing column and a NULL value both end up as an empty string here.
                    inst.limeName = thisitem;

                    //IsActive
                    try { thisitem = record["IsActive"].ToString(); } catch { thisitem = "true"; }
                    // An empty value, as read from a NULL, counts as active, matching the field
                    // default.
                    if (thisitem == "") { thisitem = "true"; }
                    // Convert.ToBoolean accepts only "True" or "False" in any case, so a "1" or "0"
                    // value throws and stops the whole load.
                    inst.IsActive = Convert.ToBoolean(thisitem);

                    //CropYear
                    try { thisitem = record["CropYear"].ToString(); } catch { thisitem = "0"; }
                    if (thisitem == "") { thisitem = "0"; }
                    // A non-numeric value throws here; a missing column or empty value falls back
                    // to 0.
                    inst.CropYear = Convert.ToInt32(thisitem);

                    //NI
                    try { thisitem = record["NI"].ToString(); } catch { thisitem = "65"; }
                    // A missing column falls back to 65, but an empty value falls back to 0. For
                    // example, a NULL NI loads as 0, while a table without the column loads as 65.
                    if (thisitem == "") { thisitem = "0"; }
                    // Parsing follows the current culture's number format, so the decimal
                    // separator in the stored text must match it.
                    inst.NI = Convert.ToDouble(thisitem);

                    // Clears the dirty state that the setters above set, so loaded rows count as
                    // unchanged.
                    inst.IsDirty = false;

                    return inst;
                }
                catch { throw; }
            }

            public UndoRedoList<LimeSources> MapAll(IDataReader reader)
            {
                UndoRedoList<LimeSources> lst = new UndoRedoList<LimeSources>();
                while (reader.Read())
                {
                    // Any exception from Map propagates unchanged, so one bad row aborts the load
                    // and no partial list is returned.
                    try { lst.Add(Map(reader)); }
                    catch { throw; }
                }
                return lst;
            }
        }

        public class Reader : SnapPlusReaderBase<LimeSources>
        {
            /// <summary>
            /// Gives the reader base the private Mapper, which outside code cannot create itself.
            /// </summary>
            protected override global::DejaDAL.Abstract.MapperBase<LimeSources> GetMapper()
            {
                return new LimeSources.Mapper();
            }

            public Reader() { }

            public Reader(string connectionString)
            {
                // Only this overload sets ConnectionString; the parameterless one leaves it to the
                // base class.
                this.ConnectionString = connectionString;
            }
        }
    }
}

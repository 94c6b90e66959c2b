/*
 * Holds one named lime entry (an ID, a farm ID and a name), with each property value kept in an
 * UndoRedo<T> wrapper, and loads such entries from database records. Property setters store a
 * changed value, set IsDirty and raise OnPropertyChanged. AddToList merges an entry into
 * DataAccess.Data.LimeNamesList by ID, using CopyTo to overwrite an existing match. The nested
 * Mapper turns each IDataRecord into an instance, filling gaps with defaults, and clears IsDirty
 * afterwards so freshly loaded rows do not count as edits. Reader exposes that Mapper to the
 * shared reader base.
 */
using DejaVu;
using DejaVu.Collections.Generic;
using SnapPlus.Abstract;
using System;
using System.Collections.Generic;
using System.Data;

namespace SnapPlus.DejaDAL
{
    public class LimeNames : SnapPlusBase<LimeNames>
    {
        /// <summary>
        /// Starts true, but every constructor goes through _LimeNames, which resets it to false, so
        /// a newly built instance begins clean.
        /// </summary>
        private bool m_isDirty = true;

        public LimeNames()
        {
            _LimeNames(true);
        }

        public LimeNames(bool type)
        {
            _LimeNames(type);
        }

        private void _LimeNames(bool type)
        {
            // Both constructors share this path; the parameterless one passes true, so UndoVisible
            // is true unless a caller passes false.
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
        /// Each new instance gets its own random ID; Mapper and CopyTo overwrite it when a row or
        /// source supplies one.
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
                // Assigning the current value does nothing, with no dirty flag and no change
                // notification. Otherwise the Guid goes through ToString and Guid.Parse before
                // storage, which round-trips to the same value.
                if (value != m_ID.Value)
                {
                    string v = value.ToString();

                    string logMsg = GetType().Name + ".ID " + v;
                    // Every branch here stores the value, sets IsDirty and raises
                    // OnPropertyChanged("ID"), whether or not UndoVisible is set and whether or
                    // not the new ID is Guid.Empty; farmID below behaves the same way.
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
        /// Defaults to "missing", the same text that Validate and Mapper substitute for an absent
        /// name.
        /// </summary>
        private UndoRedo<string> m_Name = new UndoRedo<string>("Name", "missing");
        public string Name
        {
            get
            {
                return m_Name.Value;
            }
            set
            {
                if (value != m_Name.Value)
                {
                    // Null is stored as an empty string. The equality test runs on the raw value
                    // first, so assigning null while the name is already empty still counts as a
                    // change and sets IsDirty.
                    string v = value == null ? "" : value;

                    string logMsg = GetType().Name + ".Name " + v;
                    if (UndoVisible)
                    {
                        m_Name.Value = v;
                        IsDirty = true;
                        OnPropertyChanged("Name");
                    }
                    else
                    {
                        m_Name.Value = v;
                        IsDirty = true;
                        OnPropertyChanged("Name");
                    }
                }
            }
        }

        public void Validate()
        {
            // The setter never stores null, so in practice this restores "missing" only for an
            // empty name, and that assignment marks the object dirty.
            if (Name == null) { Name = "missing"; }
            if (Name.Length == 0) { Name = "missing"; }
        }

        public bool AddToList(LimeNames obj, bool save)
        {
            // Matches are found by ID alone, so an entry with the same ID has its farmID and Name
            // replaced.
            List<LimeNames> lst = DataAccess.Data.LimeNamesList.FindAll(f => f.ID.Equals(obj.ID));
            int cnt = lst.Count;
            if (cnt == 0)
            {
                DataAccess.Data.LimeNamesList.Add(obj);
            }
            else
            {
                // The first match keeps its own ID and receives obj's farmID and Name; obj itself
                // is not added to the list.
                LimeNames o = lst[0];
                o = obj.CopyTo(o.ID, o);
            }
            // Any further entries with the same ID are deleted and the type is saved. For example,
            // three matches leave the first updated, delete the other two and save once here.
            if (cnt > 0)
            {
                for (int i = 1; i < cnt; i++) { DataAccess.Data.Delete(lst[i]); }
                DataAccess.Data.Save(typeof(LimeNames), false);
            }
            // When save is true and a match existed, this is a second save of the same type.
            if (save) { DataAccess.Data.Save(typeof(LimeNames), false); }
            // True only when obj was newly added, false when it was merged into an existing entry.
            return (cnt == 0);
        }

        public LimeNames CopyTo(Guid objID, LimeNames obj)
        {
            // A null target gets a new instance with UndoVisible true.
            if (obj == null) { obj = new LimeNames(); }
            obj.ID = this.ID;
            obj.farmID = this.farmID;
            obj.Name = this.Name;
            // Passing Guid.Empty keeps the source's ID on the copy; any other objID replaces it,
            // which is how AddToList preserves the target's own ID.
            if (!objID.Equals(Guid.Empty)) { obj.ID = objID; } //used by clone feature only
            return obj;
        }

        /// <summary>
        /// Requires the exact same runtime type, so an instance of a derived type never equals a
        /// LimeNames, and then compares ID, farmID and Name.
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
            return (this.ID == ((LimeNames)obj).ID && this.farmID == ((LimeNames)obj).farmID && this.Name == ((LimeNames)obj).Name);
        }

        /// <summary>
        /// Uses only ID, which equal objects always share, so hashes stay consistent with Equals;
        /// changing ID while the object is a key in a hashed collection moves it to a different
        /// hash.
        /// </summary>
        public override int GetHashCode()
        {
            return this.ID.GetHashCode();
        }

        /// <summary>
        /// Converts a database row into an instance; fields are assigned through the normal
        /// setters, so the dirty flag is cleared only at the end.
        /// </summary>
        private class Mapper : global::DejaDAL.Abstract.MapperBase<LimeNames>
        {
            protected override LimeNames Map(System.Data.IDataRecord record)
            {
                try
                {
                    LimeNames inst = new LimeNames();

                    string thisitem = null;
                    Guid guid;

                    //ID
                    try { thisitem = record["ID"].ToString(); } catch { thisitem = Guid.NewGuid().ToString(); }
                    // A database NULL reads as an empty string and becomes Guid.Empty here,
                    // whereas a missing ID column gives a fresh Guid; text of 36 or more
                    // characters that fails TryParse leaves the constructor's random ID in place.
                    if (thisitem.Length < Guid.Empty.ToString().Length) { thisitem = Guid.Empty.ToString(); }
                    if (Guid.TryParse(thisitem, out guid)) { inst.ID = guid; }

                    //farmID
                    try { thisitem = record["farmID"].ToString(); } catch { thisitem = Guid.Empty.ToString(); }
                    // Same rules as ID, except that a missing farmID column also gives Guid.Empty.
                    if (thisitem.Length < Guid.Empty.ToString().Length) { thisitem = Guid.Empty.ToString(); }
                    if (Guid.TryParse(thisitem, out guid)) { inst.farmID = guid; }

                    //Name
                    try { thisitem = record["Name"].ToString(); } catch { thisitem = "missing"; }
                    // A missing column gives "missing", but a NULL value arrives as an empty
                    // string and is stored as is; Validate can replace it afterwards.
                    inst.Name = thisitem;

                    // The setters above marked the instance dirty; clearing the flag makes a
                    // freshly loaded row count as unchanged.
                    inst.IsDirty = false;

                    return inst;
                }
                catch { throw; }
            }

            public UndoRedoList<LimeNames> MapAll(IDataReader reader)
            {
                UndoRedoList<LimeNames> lst = new UndoRedoList<LimeNames>();
                while (reader.Read())
                {
                    // Any row that fails to map ends the whole load with its exception, and no
                    // partial list is returned.
                    try { lst.Add(Map(reader)); }
                    catch { throw; }
                }
                return lst;
            }
        }

        public class Reader : SnapPlusReaderBase<LimeNames>
        {
            /// <summary>
            /// Supplies the private Mapper to the reader base, which outside code cannot create
            /// directly.
            /// </summary>
            protected override global::DejaDAL.Abstract.MapperBase<LimeNames> GetMapper()
            {
                return new LimeNames.Mapper();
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

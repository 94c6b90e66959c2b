/*
 * A FarmFieldsXref record links a farm GUID to a field GUID under its own GUID ID, and each of the
 * three values is held in an UndoRedo wrapper. The setters change a value only when it differs,
 * then mark the object dirty and raise a property-changed notification. AddToList merges an object
 * into DataAccess.Data.FarmFieldsXrefList, removes competing entries and can save the list. The
 * nested Reader hands its base class a private Mapper that builds one object per data record and
 * clears the dirty flag after filling it.
 */
using System;
using System.Collections.Generic;
using System.Data;
using DejaDAL.Abstract;
using DejaVu.Collections.Generic;
using DejaVu;
using SnapPlus.DejaDAL;

namespace SnapPlus.DejaDAL
{
    public class FarmFieldsXref : SnapPlusBase<FarmFieldsXref>
    {
        #region Private Variables
        /// <summary>
        /// Starts true, but both constructors clear it through _FarmFieldsXref, so a new object
        /// counts as unchanged.
        /// </summary>
        private bool m_isDirty = true;
        /// <summary>
        /// The ID defaults to a fresh random GUID, so every new object is distinct; the farm and
        /// field IDs start as Guid.Empty.
        /// </summary>
        private UndoRedo<System.Guid> m_ID = new UndoRedo<System.Guid>("ID", System.Guid.NewGuid());
        private UndoRedo<System.Guid> m_farmID = new UndoRedo<System.Guid>("farmID", System.Guid.Empty);
        private UndoRedo<System.Guid> m_fieldID = new UndoRedo<System.Guid>("fieldID", System.Guid.Empty);
        #endregion

        #region Constructors
        /// <summary>
        /// Builds an object with UndoVisible set to true; the Mapper uses this constructor.
        /// </summary>
        public FarmFieldsXref()
        {
            _FarmFieldsXref(true);
        }

        public FarmFieldsXref(bool type)
        {
            _FarmFieldsXref(type);
        }

        /// <summary>
        /// Shared setup for both constructors: clears the dirty flag and stores the UndoVisible
        /// choice.
        /// </summary>
        private void _FarmFieldsXref(bool type)
        {
            this.IsDirty = false;
            this.UndoVisible = type;
        }
        #endregion

        #region Public Methods

        public bool UndoVisible { get; set; }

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
        public System.Guid ID
        {
            get
            {
                return m_ID.Value;
            }
            set
            {
                // Assigning the current value does nothing: no dirty flag and no notification. The
                // new value is turned into a string and parsed back with Guid.Parse, which returns
                // the same GUID.
                if (value != m_ID.Value)
                {
                    string val = value.ToString();
                    string fieldName = string.Concat(GetType().Name, ".ID ");
                    fieldName = string.Concat(fieldName, val);
                    if (UndoVisible && val != System.Guid.Empty.ToString())
                    {
                        m_ID.Value = System.Guid.Parse(val);
                        this.IsDirty = true;
                        OnPropertyChanged("ID");
                    }
                    else
                    {
                        m_ID.Value = System.Guid.Parse(val);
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
                    string val = value.ToString();
                    string fieldName = string.Concat(GetType().Name, ".farmID ");
                    fieldName = string.Concat(fieldName, val);
                    if (UndoVisible && val != System.Guid.Empty.ToString())
                    {
                        m_farmID.Value = System.Guid.Parse(val);
                        this.IsDirty = true;
                        OnPropertyChanged("farmID");
                    }
                    else
                    {
                        m_farmID.Value = System.Guid.Parse(val);
                        this.IsDirty = true;
                        OnPropertyChanged("farmID");
                    }
                }
            }
        }
        public System.Guid fieldID
        {
            get
            {
                return m_fieldID.Value;
            }
            set
            {
                if (value != m_fieldID.Value)
                {
                    string val = value.ToString();
                    string fieldName = string.Concat(GetType().Name, ".fieldID ");
                    fieldName = string.Concat(fieldName, val);
                    if (UndoVisible && val != System.Guid.Empty.ToString())
                    {
                        m_fieldID.Value = System.Guid.Parse(val);
                        this.IsDirty = true;
                        OnPropertyChanged("fieldID");
                    }
                    else
                    {
                        m_fieldID.Value = System.Guid.Parse(val);
                        this.IsDirty = true;
                        OnPropertyChanged("fieldID");
                    }
                }
            }
        }

        public void Validate()
        {
        }

        /// <summary>
        /// Adds the given FarmFieldsXref object to the list, or updates the matching entry.
        /// </summary>
        public bool AddToList(FarmFieldsXref obj, bool save)
        {
            // The candidates are entries that share this ID or this fieldID. A field that is
            // already linked under a different ID is therefore caught as well.
            List<FarmFieldsXref> objs = DataAccess.Data.FarmFieldsXrefList.FindAll(f => (f.ID.Equals(obj.ID) || f.fieldID.Equals(obj.fieldID)));
            int count = objs.Count;
            if (count == 0)
                DataAccess.Data.FarmFieldsXrefList.Add(obj);
            else
            {
                // A full match needs both the ID and the fieldID to be equal. For example, the
                // list holds A(ID1, field F) and B(ID2, field F), and obj is (ID2, F, farm X).
                // Then objs is [A, B] and i is 1, so B takes farm X and A is deleted below.
                int i = objs.FindIndex(f => (f.ID.Equals(obj.ID) && f.fieldID.Equals(obj.fieldID)));
                // When there is no full match, or the match has an empty ID, obj is appended as a
                // new entry.
                if (i < 0 || objs[i] == null || objs[i].ID.Equals(System.Guid.Empty))
                    DataAccess.Data.FarmFieldsXrefList.Add(obj);
                else
                {
                    FarmFieldsXref tmp = objs[i];
                    // Passing tmp.ID keeps the existing entry's ID while it takes farmID and
                    // fieldID from obj. CopyTo writes into tmp itself, so the entry in the list is
                    // updated in place.
                    tmp = obj.CopyTo(tmp.ID, tmp);
                }
            }

            // A save comes first, even when save is false, as each Delete reloads the list from the
            // database; then every candidate except one is deleted: the fully matching entry is
            // kept, or objs[0] when none matches fully.
            if (count > 0)
            {
                DataAccess.Data.Save(typeof(FarmFieldsXref), false);
                // When there is no full match, FindIndex returns -1 and Math.Max turns it into 0.
                int keep = Math.Max(0, objs.FindIndex(f => (f.ID.Equals(obj.ID) && f.fieldID.Equals(obj.fieldID))));
                for (int i = 0; i < count; i++)
                {
                    if (i != keep)
                        DataAccess.Data.Delete(objs[i]);
                }
            }

            if (save)
                DataAccess.Data.Save(typeof(FarmFieldsXref), false);

            // Returns true only when there were no candidates, so obj was appended and nothing was
            // deleted.
            return (count == 0 ? true : false);
        }
        /// <summary>
        /// Copies all three values into obj, or into a new instance when obj is null. It then
        /// replaces the ID with objID unless objID is Guid.Empty, so passing Guid.Empty keeps the
        /// source ID. Each assignment goes through a setter, which marks the target dirty when the
        /// value changes.
        /// </summary>
        public FarmFieldsXref CopyTo(System.Guid objID, FarmFieldsXref obj)
        {
            if (obj == null)
                obj = new FarmFieldsXref();
            obj.ID = ID;
            obj.farmID = farmID;
            obj.fieldID = fieldID;
            if (!objID.Equals(System.Guid.Empty))
                obj.ID = objID;
            return obj;
        }
        /// <summary>
        /// Equality needs the same runtime type and all three GUIDs to be equal.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj == null || GetType() != obj.GetType())
                return false;

            return ((this.ID == ((FarmFieldsXref)obj).ID) && (this.farmID == ((FarmFieldsXref)obj).farmID) && (this.fieldID == ((FarmFieldsXref)obj).fieldID));
        }
        /// <summary>
        /// The hash uses only the ID, so objects that are equal under Equals always get the same
        /// hash.
        /// </summary>
        public override int GetHashCode()
        {
            return this.ID.GetHashCode();
        }
        #endregion

        #region Mapper
        private class Mapper : global::DejaDAL.Abstract.MapperBase<FarmFieldsXref>
        {
            /// <summary>
            /// Each column is read separately. A column that cannot be parsed leaves that property
            /// at its default from construction.
            /// </summary>
            protected override FarmFieldsXref Map(IDataRecord record)
            {
                try
                {
                    FarmFieldsXref obj = new FarmFieldsXref();

                    #region ID
                    string val = null;
                    // An unreadable ID column gives a new random GUID, while the other two columns
                    // fall back to Guid.Empty. Any text shorter than the 36 characters of a GUID,
                    // such as the empty string from a database null, becomes Guid.Empty.
                    try { val = record["ID"].ToString(); } catch { val = System.Guid.NewGuid().ToString(); }
                    if (val.Length < 36) val = System.Guid.Empty.ToString();
                    System.Guid valGuid;
                    // When TryParse fails, the object keeps the random ID it was built with.
                    if (System.Guid.TryParse(val, out valGuid))
                    {
                        obj.ID = valGuid;
                    }
                    #endregion
                    #region farmID
                    val = null;
                    try { val = record["farmID"].ToString(); } catch { val = System.Guid.Empty.ToString(); }
                    if (val.Length < 36) val = System.Guid.Empty.ToString();
                    System.Guid valfarmID;
                    if (System.Guid.TryParse(val, out valfarmID))
                    {
                        obj.farmID = valfarmID;
                    }
                    #endregion
                    #region fieldID
                    val = null;
                    try { val = record["fieldID"].ToString(); } catch { val = System.Guid.Empty.ToString(); }
                    if (val.Length < 36) val = System.Guid.Empty.ToString();
                    System.Guid valfieldID;
                    if (System.Guid.TryParse(val, out valfieldID))
                    {
                        obj.fieldID = valfieldID;
                    }
                    #endregion

                    // The setters above marked the object dirty, so the flag is cleared here and a
                    // freshly loaded row counts as unchanged.
                    obj.IsDirty = false;
                    return obj;
                }
                catch
                {
                    throw;
                }
            }

            /// <summary>
            /// Reads forward until the reader is exhausted and adds one object per row. A failure
            /// while mapping any row is rethrown, and the partly built list is lost.
            /// </summary>
            public UndoRedoList<FarmFieldsXref> MapAll(IDataReader reader)
            {
                UndoRedoList<FarmFieldsXref> objs = new UndoRedoList<FarmFieldsXref>();
                while (reader.Read())
                {
                    try
                    {
                        #region properties
                        objs.Add(this.Map(reader));
                        #endregion
                    }
                    catch
                    {
                        throw;
                    }
                }
                return objs;
            }

        }
        #endregion

        #region Reader
        /// <summary>
        /// The base class gets its row mapping from GetMapper, which returns a new private Mapper
        /// on each call.
        /// </summary>
        public class Reader : SnapPlusReaderBase<FarmFieldsXref>
        {
            protected override global::DejaDAL.Abstract.MapperBase<FarmFieldsXref> GetMapper()
            {
                return new Mapper();
            }

            public Reader()
            : base()
            { }

            /// <summary>
            /// Stores the given connection string for the base class to use.
            /// </summary>
            public Reader(string connectionString)
            {
                this.ConnectionString = connectionString;
            }
        }
        #endregion
    }
}

/*
 * Holds one crop category record, whose ID, farm ID, name and notes are each stored in a DejaVu
 * UndoRedo wrapper. The setters ignore values equal to the current one; otherwise they store the
 * new value, set IsDirty and raise OnPropertyChanged. The nested Mapper fills instances from
 * database rows through those same setters and then clears IsDirty, so freshly loaded objects
 * start clean. Reader hands that Mapper to SnapPlusReaderBase. AddToList merges an instance into
 * the shared DataAccess.Data.CropCategoriesList, matching on ID and removing duplicate entries.
 */
using DejaDAL.Abstract;
using DejaVu;
using DejaVu.Collections.Generic;
using System;
using System.Collections.Generic;
using System.Data;

namespace SnapPlus.DejaDAL
{
    public class CropCategories : SnapPlusBase<CropCategories>
    {
        /// <summary>
        /// The field starts true, but both constructors run _CropCategories, which sets it to
        /// false, so a new object starts clean.
        /// </summary>
        private bool m_isDirty = true;
        /// <summary>
        /// Every new instance gets a fresh random ID, while farmID starts empty and Name starts as
        /// "missing", the same default that Validate restores.
        /// </summary>
        private UndoRedo<Guid> m_ID = new UndoRedo<Guid>("ID", Guid.NewGuid());
        private UndoRedo<Guid> m_farmID = new UndoRedo<Guid>("farmID", Guid.Empty);
        private UndoRedo<string> m_Name = new UndoRedo<string>("Name", "missing");
        private UndoRedo<string> m_Notes = new UndoRedo<string>("Notes", "");

        #region Class Setup

        /// <summary>
        /// base constructor
        /// </summary>
        public CropCategories()
        {
            _CropCategories(true);
        }
        /// <summary>
        /// The flag is stored as UndoVisible; in the setters shown here, both settings store the
        /// value, set IsDirty and raise the event in the same way.
        /// </summary>
        public CropCategories(bool type)
        {
            _CropCategories(type);
        }
        private void _CropCategories(bool type)
        {
            IsDirty = false;
            UndoVisible = type;
        }

        /// <summary>
        /// Determines if undo is on or off
        /// </summary>
        public bool UndoVisible { get; set; }

        /// <summary>
        /// Used to determine if anything has changed.
        /// </summary>
        public bool IsDirty
        {
            get { return m_isDirty; }
            set { m_isDirty = value; }
        }

        #endregion Class Setup

        #region Get/Set variables

        /// <summary>
        /// Primary key ID
        /// </summary>
        public Guid ID
        {
            get { return m_ID.Value; }
            set
            {
                // An equal value returns without setting IsDirty or raising PropertyChanged, so
                // setting a property to its current value is a no-op.
                if (value != m_ID.Value)
                {
                    string val = value.ToString();
                    string logValue = this.GetType().Name + ".ID " + val;

                    if (UndoVisible && (val != Guid.Empty.ToString()))
                    {
                        // The value is stored before OnPropertyChanged is raised, so handlers
                        // reading ID see the new value; Guid.Parse cannot fail here because val
                        // came from a Guid.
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
        /// Farm ID
        /// </summary>
        public Guid farmID
        {
            get { return m_farmID.Value; }
            set
            {
                if (value != m_farmID.Value)
                {
                    string val = value.ToString();
                    string logValue = this.GetType().Name + ".farmID " + val;

                    if (UndoVisible && (val != Guid.Empty.ToString()))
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

        public string Name
        {
            get { return m_Name.Value; }
            set
            {
                if (value != m_Name.Value)
                {
                    // A null value is stored as an empty string, so the Name getter does not
                    // return null for values set through this setter.
                    string val = (value == null) ? "" : value;
                    string logValue = this.GetType().Name + ".Name " + val;

                    if (UndoVisible)
                    {
                        m_Name.Value = val;

                        IsDirty = true;
                        OnPropertyChanged("Name");
                    }
                    else
                    {
                        m_Name.Value = val;

                        IsDirty = true;
                        OnPropertyChanged("Name");
                    }
                }
            }
        }

        public string Notes
        {
            get { return m_Notes.Value; }
            set
            {
                if (value != m_Notes.Value)
                {
                    // Notes follows the same rule as Name: null is stored as an empty string.
                    string val = (value == null) ? "" : value;
                    string logValue = this.GetType().Name + ".Notes " + val;

                    if (UndoVisible)
                    {
                        m_Notes.Value = val;

                        IsDirty = true;
                        OnPropertyChanged("Notes");
                    }
                    else
                    {
                        m_Notes.Value = val;

                        IsDirty = true;
                        OnPropertyChanged("Notes");
                    }
                }
            }
        }

        #endregion Get/Set variables

        /// <summary>
        /// Used to validate the properties before calling SQLite
        /// </summary>
        public void Validate()
        {
            // An empty or null Name is replaced with "missing" through the setter, which marks the
            // object dirty when the value actually changes.
            if (Name == null) { Name = "missing"; }
            if (Name.Length == 0) { Name = "missing"; }
            if (Notes == null) { Notes = ""; }
            if (Notes.Length == 0) { Notes = ""; }
        }

        /// <summary>
        /// Adds an object to the data list, or copies it onto the existing entry with the same ID
        /// </summary>
        public bool AddToList(CropCategories obj, bool save)
        {
            // Entries match on ID alone, not on the full Equals comparison below, so records with
            // the same ID but different fields still count as the same entry.
            List<CropCategories> items = DataAccess.Data.CropCategoriesList.FindAll(f => f.ID.Equals(obj.ID));
            int count = items.Count;

            // With no match, obj itself is added, so later changes to that reference are visible
            // through the shared list.
            if (count == 0)
            {
                DataAccess.Data.CropCategoriesList.Add(obj);
            }
            else
            {
                CropCategories item = items[0];
                // This copies obj's values onto the existing entry and keeps that entry's ID, so
                // the object already in the list is updated in place and obj is not added.
                obj.CopyTo(item.ID, item);
            }

            if (count > 0)
            {
                // Starting at index 1 keeps the first match and deletes every other entry with
                // that ID; for example, three matches leave items[0] updated and remove items[1]
                // and items[2].
                for (var i = 1; i < count; i++)
                {
                    DataAccess.Data.Delete(items[i]);
                }
                // This save runs whenever a match was found; if save is also true, a second save
                // follows on the next line.
                DataAccess.Data.Save(typeof(CropCategories), false);
            }

            if (save) { DataAccess.Data.Save(typeof(CropCategories), false); }

            // The return is true only when obj was newly added, and false when it was merged into
            // an existing entry.
            return (count == 0);
        }

        /// <summary>
        /// Copies current object to a new object and replaces the objID.
        /// </summary>
        /// <param name="objID">Replaces the current ID with the objID</param>
        /// <param name="obj">Current object to be copied from</param>
        /// <returns>An exact copy of the passed object</returns>
        public CropCategories CopyTo(Guid objID, CropCategories obj)
        {
            // A null target is replaced with a new instance that has UndoVisible on. Each
            // assignment below goes through the target's setters, so it is marked dirty only where
            // a value actually differs.
            if (obj == null) { obj = new CropCategories(); }

            obj.ID = this.ID;
            obj.farmID = this.farmID;
            obj.Name = this.Name;
            obj.Notes = this.Notes;

            // Guid.Empty means keep the source ID; any other objID overrides it, giving a copy
            // under a new key.
            if (!objID.Equals(Guid.Empty)) { obj.ID = objID; }

            return obj;
        }

        public override bool Equals(object obj)
        {
            //Check for null and compare run-time types.
            if ((obj == null) || this.GetType() != obj.GetType()) return false;

            // Equality compares all four fields, and the hash uses ID alone; this stays consistent
            // because equal objects always share an ID.
            return ((this.ID == ((CropCategories)obj).ID)
                    && (this.farmID == ((CropCategories)obj).farmID)
                    && (this.Name == ((CropCategories)obj).Name)
                    && (this.Notes == ((CropCategories)obj).Notes)
                    );
        }

        public override int GetHashCode()
        {
            return this.ID.GetHashCode();
        }

        private class Mapper : MapperBase<CropCategories>
        {
            protected override CropCategories Map(IDataRecord record)
            {
                try
                {
                    CropCategories item = new CropCategories();
                    Guid guid;
                    string str = null;

                    // A missing column makes the indexer throw, and the catch substitutes a new
                    // random ID. A DBNull value turns into "", which fails the 36-character check
                    // and becomes Guid.Empty.
                    try { str = record["ID"].ToString(); }
                    catch { str = Guid.NewGuid().ToString(); }
                    // 36 is the length of the hyphenated GUID text written by the SQL generators.
                    // If TryParse still fails on a 36-character string, item keeps the random ID
                    // the constructor gave it.
                    if (str.Length < 36) { str = Guid.Empty.ToString(); }
                    if (Guid.TryParse(str, out guid)) { item.ID = guid; }

                    try { str = record["farmID"].ToString(); }
                    catch { str = Guid.Empty.ToString(); }
                    if (str.Length < 36) { str = Guid.Empty.ToString(); }
                    if (Guid.TryParse(str, out guid)) { item.farmID = guid; }

                    // A missing column gives "missing", but a DBNull value gives "" through
                    // ToString; Validate later turns that into "missing".
                    try { str = record["Name"].ToString(); }
                    catch { str = "missing"; }
                    item.Name = str;

                    try { str = record["Notes"].ToString(); }
                    catch { str = ""; }
                    item.Notes = str;

                    // Mapping goes through the setters, which set IsDirty, so it is cleared here
                    // to mark the object as matching the database.
                    item.IsDirty = false;
                    return item;
                }
                catch
                {
                    throw;
                }
            }

            public UndoRedoList<CropCategories> MapAll(IDataReader reader)
            {
                UndoRedoList<CropCategories> items = new UndoRedoList<CropCategories>();
                // Rows are read until the reader is exhausted. An exception from any row
                // propagates and the partly filled list is discarded.
                while (reader.Read())
                {
                    try
                    {
                        items.Add(Map(reader));
                    }
                    catch
                    {
                        throw;
                    }
                }
                return items;
            }
        }

        public class Reader : SnapPlusReaderBase<CropCategories>
        {
            /// <summary>
            /// This supplies SnapPlusReaderBase with the private Mapper, which other code cannot
            /// reach directly.
            /// </summary>
            protected override MapperBase<CropCategories> GetMapper()
            {
                return new Mapper();
            }

            public Reader() { }

            public Reader(string connectionString)
            {
                // The parameterless constructor leaves ConnectionString to whatever
                // SnapPlusReaderBase provides.
                this.ConnectionString = connectionString;
            }
        }
    }
}

/*
 * Represents one named group tied to a farm, with an ID, farm ID, name, criteria and notes, each
 * held in an UndoRedo wrapper. Each property setter does nothing when the value is unchanged;
 * otherwise it stores the value, marks the object dirty and raises PropertyChanged. AddToList
 * merges an instance into the shared DataAccess.Data.GroupNamesList by ID: it copies into the
 * first match, deletes any further duplicates and saves. The nested Mapper builds instances from
 * data rows, falling back to defaults for each column, and Reader hands that Mapper to its base
 * class.
 */
using System;
using System.Data;
using System.Collections.Generic;
using DejaVu;
using DejaVu.Collections.Generic;
using DejaDAL.Abstract;

#pragma warning disable 1591 // Missing XML comment for publicly visible type or member

namespace SnapPlus.DejaDAL
{
    public class GroupNames : SnapPlusBase<GroupNames>
    {
        #region Declare Fields

        /// <summary>
        /// Starts true, but both constructors clear it through _GroupNames, so a new object begins
        /// clean.
        /// </summary>
        private bool m_isDirty = true;

        /// <summary>
        /// Every new instance gets a fresh random ID; Mapper and CopyTo overwrite it when they have
        /// one.
        /// </summary>
        private UndoRedo<Guid> m_ID = new UndoRedo<Guid>("ID", Guid.NewGuid());
        private UndoRedo<Guid> m_farmID = new UndoRedo<Guid>("farmID", Guid.Empty);
        /// <summary>
        /// "missing" is the same placeholder that Validate and Mapper use for an absent name.
        /// </summary>
        private UndoRedo<String> m_Name = new UndoRedo<String>("Name", "missing");
        private UndoRedo<String> m_Criteria = new UndoRedo<String>("Criteria", "");
        private UndoRedo<String> m_Notes = new UndoRedo<String>("Notes", "");

        #endregion

        #region Constructors

        public GroupNames()
        {
            _GroupNames(true);
        }
        public GroupNames(bool type)
        {
            _GroupNames(type);
        }

        /// <summary>
        /// Shared constructor body. The parameterless constructor passes true, so objects built by
        /// CopyTo and Mapper have UndoVisible set.
        /// </summary>
        private void _GroupNames(bool type)
        {
            IsDirty = false;
            UndoVisible = type;
        }

        //Undo Visible varlable to decide between controlling the undo or not.
        public Boolean UndoVisible { get; set; }

        public Boolean IsDirty
        {
            get { return m_isDirty; }
            set { m_isDirty = value; }
        }

        #endregion

        #region Methods

        public Guid ID
        {
            get { return m_ID.Value; }
            set
            {
                // Assigning the current value is a no-op, so IsDirty stays as it was and no event
                // fires. The value goes through ToString and Guid.Parse, which yields the same
                // Guid.
                if (value != m_ID.Value)
                {
                    String oValue = value.ToString();
    		        String logMessage = this.GetType().Name + ".ID " + oValue;
                    // Whichever branch runs, the new ID is stored, IsDirty is set and
                    // PropertyChanged is raised for "ID".
                    if (UndoVisible &&
                                 !( oValue == Guid.Empty.ToString()))
                        {
                            m_ID.Value = Guid.Parse(oValue);
                            IsDirty = true;
                            OnPropertyChanged("ID");
                            return;
                        }
                        m_ID.Value = Guid.Parse(oValue);
                        IsDirty = true;
                        OnPropertyChanged("ID");
                }
            }
        }

        public Guid farmID
        {
            get { return m_farmID.Value; }
            set
            {
                if (value != m_farmID.Value)
                {
                    String oValue = value.ToString();
    		        String logMessage = this.GetType().Name + ".farmID " + oValue;
                    // As with ID, both paths store the value, set IsDirty and raise "farmID".
                    if (UndoVisible &&
                                 !( oValue == Guid.Empty.ToString()))
                        {
                            m_farmID.Value = Guid.Parse(oValue);
                            IsDirty = true;
                            OnPropertyChanged("farmID");
                            return;
                        }
                        m_farmID.Value = Guid.Parse(oValue);
                        IsDirty = true;
                        OnPropertyChanged("farmID");
                }
            }
        }

        public String Name
        {
            get { return m_Name.Value; }
            set
            {
                if (value != m_Name.Value)
                {
                    // Null is stored as an empty string. For example, if Name is "" and null is
                    // assigned, the check above passes because null differs from "", so "" is
                    // stored again and IsDirty still becomes true.
                    String oValue = value ?? "";
    		        String logMessage = this.GetType().Name + ".Name " + oValue;
                    if (UndoVisible)
                    {
                        m_Name.Value = oValue;
                        IsDirty = true;
                        OnPropertyChanged("Name");
                        return;
                    }
                    m_Name.Value = oValue;
                    IsDirty = true;
                    OnPropertyChanged("Name");
                }
            }
        }

        public String Criteria
        {
            get { return m_Criteria.Value; }
            set
            {
                if (value != m_Criteria.Value)
                {
                    String oValue = value ?? "";
    		        String logMessage = this.GetType().Name + ".Criteria " + oValue;
                    if (UndoVisible)
                    {
                        m_Criteria.Value = oValue;
                        IsDirty = true;
                        OnPropertyChanged("Criteria");
                        return;
                    }
                    m_Criteria.Value = oValue;
                    IsDirty = true;
                    OnPropertyChanged("Criteria");
                }
            }
        }

        public String Notes
        {
            get { return m_Notes.Value; }
            set
            {
                if (value != m_Notes.Value)
                {
                    String oValue = value ?? "";
    		        String logMessage = this.GetType().Name + ".Notes " + oValue;
                    if (UndoVisible)
                    {
                        m_Notes.Value = oValue;
                        IsDirty = true;
                        OnPropertyChanged("Notes");
                        return;
                    }
                    m_Notes.Value = oValue;
                    IsDirty = true;
                    OnPropertyChanged("Notes");
                }
            }
        }

        /// <summary>
        /// Replaces a null or empty Name with "missing" and a null Criteria or Notes with "". These
        /// assignments go through the setters, so any change marks the object dirty.
        /// </summary>
        public void Validate()
        {
            if (Name == null)
            {
                Name = "missing";
            }
            // If Name was null, it was replaced just above, so reading Length here cannot throw.
            if (Name.Length == 0)
            {
                Name = "missing";
            }
            if (Criteria == null)
            {
                Criteria = "";
            }
            if (Notes == null)
            {
                Notes = "";
            }
        }

        /// <summary>
        /// Looks up every entry in the shared list with obj's ID. With no match, obj is appended
        /// and true is returned. Otherwise obj's fields are copied into the first match, which
        /// keeps its own ID, and false is returned.
        /// </summary>
        public bool AddToList(GroupNames obj, bool save)
        {
            List<GroupNames> list = DataAccess.Data.GroupNamesList.FindAll(
			                          delegate(GroupNames f) { return (f.ID.Equals(obj.ID)); });
            int match = list.Count;
            if (match == 0)
            {
                DataAccess.Data.GroupNamesList.Add(obj);
            }
            else
            {
                GroupNames obj2 = list[0];
                // CopyTo gets a non-null target, so it returns that same list entry, now carrying
                // obj's farmID, Name, Criteria and Notes.
                obj2 = obj.CopyTo(obj2.ID, obj2);
            }
            if (match > 0)
            {
                // Starts at 1 so the first match, which just received the copy, survives. For
                // example, with match 3, list[1] and list[2] are deleted.
                for (int i = 1; i < match; i++)
                {
                    DataAccess.Data.Delete(list[i]);
                }
                // This save runs whenever duplicates were merged, whatever the save flag. With
                // save true, Save is then called a second time below.
                DataAccess.Data.Save(typeof(GroupNames), false);
            }

            // Let's the caller save
            // This was added so that Import in DataAcces could take advantage of transactions when saving
            // Without this you get some weird foreign key issues
            if (save)
            {
                DataAccess.Data.Save(typeof(GroupNames), false);
            }
            // True only when obj was newly appended rather than merged.
            return (match == 0);
        }

        /// <summary>
        /// Copies all five fields into obj, creating a new GroupNames when obj is null. A non-empty
        /// objID then overrides the copied ID. For example, CopyTo(Guid.Empty, null) gives a new
        /// object with this object's ID.
        /// </summary>
        public GroupNames CopyTo(Guid objID, GroupNames obj)
        {
            if (obj == null)
            {
                obj = new GroupNames();
            }
            obj.ID = this.ID;
            obj.farmID = this.farmID;
            obj.Name = this.Name;
            obj.Criteria = this.Criteria;
            obj.Notes = this.Notes;
            if (!objID.Equals(Guid.Empty))
            {
                obj.ID = objID;
            }
            return obj;
        }

        public override bool Equals(object obj)
        {
            // Requires the exact same runtime type, so an instance of a derived type never equals
            // a plain GroupNames.
            if (obj == null || GetType() != obj.GetType())
            {
                return false;
            }
            // Equal only when all five fields match; the strings are compared by value with ==.
            return ( this.ID == ((GroupNames)obj).ID
                && this.farmID == ((GroupNames)obj).farmID
                && this.Name == ((GroupNames)obj).Name
                && this.Criteria == ((GroupNames)obj).Criteria
                && this.Notes == ((GroupNames)obj).Notes
                );
        }

        /// <summary>
        /// Uses ID alone. This stays consistent with Equals, because equal objects always share an
        /// ID.
        /// </summary>
        public override int GetHashCode()
        {
            return ID.GetHashCode();
        }

        #endregion

        #region Mapper

        private class Mapper : MapperBase<GroupNames>
        {
            /// <summary>
            /// Builds one GroupNames from the current row. A missing or unreadable column is caught
            /// per field and replaced with a default instead of failing the row.
            /// </summary>
            protected override GroupNames Map(IDataRecord record)
            {
                try
                {
                    GroupNames obj = new GroupNames();
                    String rv = null;
                    Guid rv2;
                    try
                    {
                        rv = record["ID"].ToString();
                    }
                    catch
                    {
                        // A row with no readable ID column gets a new random ID.
                        rv = Guid.NewGuid().ToString();
                    }
                    // 36 is the length of a hyphenated GUID string. Shorter text, such as "" from
                    // a database null, becomes Guid.Empty. If TryParse still fails, the object
                    // keeps the random ID from its constructor.
                    if (rv.Length < 36)
                    {
                        rv = Guid.Empty.ToString();
                    }
                    if (Guid.TryParse(rv, out rv2))
                    {
                        obj.ID = rv2;
                    }

                    try
                    {
                        rv = record["farmID"].ToString();
                    }
                    catch
                    {
                        // Here the fallback is Guid.Empty, not a new Guid, so an absent farm link
                        // reads as empty.
                        rv = Guid.Empty.ToString();
                    }
                    if (rv.Length < 36)
                    {
                        rv = Guid.Empty.ToString();
                    }
                    if (Guid.TryParse(rv, out rv2))
                    {
                        obj.farmID = rv2;
                    }

                    try
                    {
                        rv = record["Name"].ToString();
                    }
                    catch
                    {
                        rv = "missing";
                    }
                    // A database null gives "" through ToString; only an unreadable column gives
                    // "missing". Validate can turn the empty name into "missing".
                    obj.Name = rv;

                    try
                    {
                        rv = record["Criteria"].ToString();
                    }
                    catch
                    {
                        rv = "";
                    }
                    obj.Criteria = rv;

                    try
                    {
                        rv = record["Notes"].ToString();
                    }
                    catch
                    {
                        rv = "";
                    }
                    obj.Notes = rv;

                    // The setters above marked the object dirty, so the flag is cleared to make a
                    // freshly loaded row start clean.
                    obj.IsDirty = false;
                    return obj;
                }
                catch
                {
                    throw;
                }
            } //----protected override GroupNames Map(IDataRecord record)

            /// <summary>
            /// Maps every remaining row in reader order. An exception from any row propagates, and
            /// the rows mapped so far are discarded.
            /// </summary>
            public UndoRedoList<GroupNames> MapAll(IDataReader reader)
            {
                UndoRedoList<GroupNames> list = new UndoRedoList<GroupNames>();
                while (reader.Read())
                {
                    try
                    {
                        list.Add(Map(reader));
                    }
                    catch
                    {
                        throw;
                    }
                }
                return list;
            }
        }

        #endregion

        #region Reader

        /// <summary>
        /// Reads GroupNames rows by supplying the private Mapper to SnapPlusReaderBase through
        /// GetMapper.
        /// </summary>
        public class Reader : SnapPlusReaderBase<GroupNames>
        {

            protected override MapperBase<GroupNames> GetMapper()
            {
                return new Mapper();
            } //----protected override MapperBase<GroupNames> GetMapper()

            public Reader()
                : base()
            {
                // Handled by super class
            } //----public Reader() : base()

            public Reader(String connectionString)
                : this()
            {
                // Set after the parameterless constructor has run, so this value replaces whatever
                // the base set up.
                this.ConnectionString = connectionString;
            } //----public Reader(String connectionString) : this()

        }

        #endregion

    } //----public class GroupNames : SnapPlusBase<GroupNames>

}

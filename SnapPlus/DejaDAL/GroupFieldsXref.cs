/*
 * Holds one row of four Guids (ID, farmID, fieldID and groupID) in UndoRedo wrappers, and moves it
 * between a data reader, the shared DataAccess.Data.GroupFieldsXrefList and the store. The nested
 * Reader gets a Mapper whose Map parses each Guid column, substituting Guid.Empty for unreadable
 * or short text, and then clears IsDirty. AddToList merges by ID and fieldID together. It updates
 * the same-ID entry that also has obj's fieldID, or appends obj when none has it, then deletes
 * every other same-ID entry. Each setter acts only on a differing Guid, then sets IsDirty and
 * raises OnPropertyChanged.
 */
using System;
using System.Collections.Generic;
using System.Data;
using DejaDAL.Abstract;
using DejaVu;
using DejaVu.Collections.Generic;
using SnapPlus.Abstract;

namespace SnapPlus.DejaDAL
{
    public class GroupFieldsXref : SnapPlusBase<GroupFieldsXref>
    {
        /// <summary>
        /// Reset to false by both constructors; setters set it and the Mapper clears it after
        /// loading.
        /// </summary>
        private Boolean m_isDirty = true;

        public GroupFieldsXref() => _GroupFieldsXref(true);

        /// <summary>
        /// The flag given here becomes UndoVisible, which every setter tests; the parameterless
        /// form passes true.
        /// </summary>
        public GroupFieldsXref(Boolean type) => _GroupFieldsXref(type);

        private void _GroupFieldsXref(Boolean type)
        {
            this.IsDirty = false;
            UndoVisible = type;
        }

        public bool UndoVisible { get; set; }

        #region Properties 

        public Boolean IsDirty
        {
            get => m_isDirty;
            set => m_isDirty = value;
        }

        /// <summary>
        /// Only ID starts random; the other three Guids start as Guid.Empty.
        /// </summary>
        private UndoRedo<Guid> m_ID = new UndoRedo<Guid>("ID", Guid.NewGuid());
        public Guid ID
        {
            get => m_ID.Value;
            set
            {
                // Skipping equal values means that assigning the same Guid again raises no event
                // and leaves IsDirty alone.
                if (value != m_ID.Value)
                {
                    var newValue = value.ToString();
                    _ = $"{GetType().Name}.ID {newValue}";
    
                if (UndoVisible && newValue != Guid.Empty.ToString())
                {
                    m_ID.Value = Guid.Parse(newValue);
                    IsDirty = true;
                    OnPropertyChanged(nameof(ID));
                }
                else
                {
                    m_ID.Value = Guid.Parse(newValue);
                    IsDirty = true;
                    OnPropertyChanged(nameof(ID));
                }
                }
            }
        }
        private UndoRedo<Guid> m_farmID = new UndoRedo<Guid>("farmID", Guid.Empty);
        public Guid farmID
        {
            get => m_farmID.Value;
            set
            {
                if (value != m_farmID.Value)
                {
                    var newValue = value.ToString();
                    _ = $"{GetType().Name}.farmID {newValue}";
    
                if (UndoVisible && newValue != Guid.Empty.ToString())
                {
                    m_farmID.Value = Guid.Parse(newValue);
                    IsDirty = true;
                    OnPropertyChanged(nameof(farmID));
                }
                else
                {
                    m_farmID.Value = Guid.Parse(newValue);
                    IsDirty = true;
                    OnPropertyChanged(nameof(farmID));
                }
                }
            }
        }
        /// <summary>
        /// fieldID joins ID as the match key in AddToList.
        /// </summary>
        private UndoRedo<Guid> m_fieldID = new UndoRedo<Guid>("fieldID", Guid.Empty);
        public Guid fieldID
        {
            get => m_fieldID.Value;
            set
            {
                if (value != m_fieldID.Value)
                {
                    var newValue = value.ToString();
                    _ = $"{GetType().Name}.fieldID {newValue}";
    
                if (UndoVisible && newValue != Guid.Empty.ToString())
                {
                    m_fieldID.Value = Guid.Parse(newValue);
                    IsDirty = true;
                    OnPropertyChanged(nameof(fieldID));
                }
                else
                {
                    m_fieldID.Value = Guid.Parse(newValue);
                    IsDirty = true;
                    OnPropertyChanged(nameof(fieldID));
                }
                }
            }
        }
        private UndoRedo<Guid> m_groupID = new UndoRedo<Guid>("groupID", Guid.Empty);
        public Guid groupID
        {
            get => m_groupID.Value;
            set
            {
                if (value != m_groupID.Value)
                {
                    var newValue = value.ToString();
                    _ = $"{GetType().Name}.groupID {newValue}";
    
                if (UndoVisible && newValue != Guid.Empty.ToString())
                {
                    m_groupID.Value = Guid.Parse(newValue);
                    IsDirty = true;
                    OnPropertyChanged(nameof(groupID));
                }
                else
                {
                    m_groupID.Value = Guid.Parse(newValue);
                    IsDirty = true;
                    OnPropertyChanged(nameof(groupID));
                }
                }
            }
        }

        #endregion

        #region Internal

        public void Validate()
        {
        }

        /// <summary>
        /// Matches on ID, as a field can be linked to several groups. Returns true only when nothing
        /// matched, even though obj may still be appended in the else branch.
        /// </summary>
        public Boolean AddToList( GroupFieldsXref obj, Boolean save)
        {
                // Gathers every shared-list entry whose ID equals obj's.
                var items = DataAccess.Data.GroupFieldsXrefList.FindAll(f => f.ID.Equals(obj.ID));
    var count = items.Count;
    if (count == 0)
    {
       DataAccess.Data.GroupFieldsXrefList.Add(obj);
    }
    else
    {
        // Every entry in items already has obj's ID, so this finds the first one that also has
        // obj's fieldID.
        var foundItem = items.FindIndex(f => f.ID.Equals(obj.ID) && f.fieldID.Equals(obj.fieldID));
                // Appends obj beside the existing same-ID entries when none has its fieldID. The
                // Guid.Empty test can only succeed when obj's own ID is Guid.Empty.
                if (foundItem < 0 || items[foundItem] == null || items[foundItem].ID.Equals(Guid.Empty))
                {
                    DataAccess.Data.GroupFieldsXrefList.Add(obj);
                }
                else
                {
                    var item = items[foundItem];
                    // Overwrites the matching entry in place, keeping its ID.
                    item = obj.CopyTo(item.ID, item);
                }
    }
    if (count > 0)
    {
        // Every match except the one updated above (or the first, when obj was appended) is
        // deleted.
        var keep = items.FindIndex(f => f.ID.Equals(obj.ID) && f.fieldID.Equals(obj.fieldID) && !f.ID.Equals(Guid.Empty));
        // Example: with 3 matches and the fieldID match at index 2, keep is 2, so items[0] and
        // items[1] are deleted. With no fieldID match keep is 0, so items[1] and items[2] are
        // deleted and items[0] stays beside the appended obj.
        if (keep < 0) { keep = 0; }
        // Starts at 0 and skips only keep, since the kept entry need not be the first.
        for (var i = 0; i < count; i++)
        {
            if (i != keep)
            {
                DataAccess.Data.Delete(items[i]);
            }
        }
        // Saved whenever a match was found, even with save false.
        DataAccess.Data.Save(typeof(GroupFieldsXref));
    }
    
    if (save)
    {
        // With save true after a match, this is a second Save call.
        DataAccess.Data.Save(typeof(GroupFieldsXref));
    }

    return count == 0;

        }

        /// <summary>
        /// Copies all four Guids onto obj, or onto a new GroupFieldsXref when obj is null, and then
        /// gives it objID unless objID is Guid.Empty. Example: AddToList passes the target's own
        /// ID, which already equals obj's, so only farmID, fieldID and groupID can change.
        /// </summary>
        public GroupFieldsXref CopyTo(Guid objID, GroupFieldsXref obj)
        {
            if (obj == null)
            {
                obj = new GroupFieldsXref();
            }
            obj.ID = ID;
            obj.farmID = farmID;
            obj.fieldID = fieldID;
            obj.groupID = groupID;
            if (!objID.Equals(Guid.Empty))
            {
                obj.ID = objID;
            }
            return obj;
        }

        #endregion

        public override Boolean Equals(Object obj)
        {
            if (obj == null || GetType() != obj.GetType())
            {
                return false;
            }
            // Equal only when all four Guids match; GetHashCode below uses ID alone, which Equals
            // always requires.
            return (ID == ((GroupFieldsXref)obj).ID && farmID == ((GroupFieldsXref)obj).farmID && fieldID == ((GroupFieldsXref)obj).fieldID && groupID == ((GroupFieldsXref)obj).groupID  );
        }

        public override Int32 GetHashCode() => ID.GetHashCode();

        /// <summary>
        /// Builds GroupFieldsXref objects from data records; every column goes through the same
        /// read, length check and TryParse steps.
        /// </summary>
        private class Mapper : MapperBase<GroupFieldsXref>
        {
            override protected GroupFieldsXref Map(IDataRecord record )
            {
               try
               {
                        var resItem = new GroupFieldsXref();
        
                        var valAsStr = (string)null;
        
                    Guid valAsGuid;
                    try
                    {
                        valAsStr = record["ID"].ToString();
                    }
                    catch
                    {
                        // An unreadable ID column gets a random Guid string, while the other
                        // columns fall back to Guid.Empty.
                        valAsStr = Guid.NewGuid().ToString();
                    }
        
                    // Text under 36 characters, including "" from a database null, becomes
                    // Guid.Empty; a Guid in the hyphenated form is exactly 36 characters.
                    if (valAsStr.Length < 36) { valAsStr = Guid.Empty.ToString(); }
        
                    // If parsing fails, the constructor's random ID stays.
                    if (Guid.TryParse(valAsStr, out valAsGuid) == true) { resItem.ID = valAsGuid; }
                    try
                    {
                        valAsStr = record["farmID"].ToString();
                    }
                    catch
                    {
                        valAsStr = Guid.Empty.ToString();
                    }
        
                    if (valAsStr.Length < 36) { valAsStr = Guid.Empty.ToString(); }
        
                    if (Guid.TryParse(valAsStr, out valAsGuid) == true) { resItem.farmID = valAsGuid; }
                    try
                    {
                        valAsStr = record["fieldID"].ToString();
                    }
                    catch
                    {
                        valAsStr = Guid.Empty.ToString();
                    }
        
                    if (valAsStr.Length < 36) { valAsStr = Guid.Empty.ToString(); }
        
                    if (Guid.TryParse(valAsStr, out valAsGuid) == true) { resItem.fieldID = valAsGuid; }
                    try
                    {
                        valAsStr = record["groupID"].ToString();
                    }
                    catch
                    {
                        valAsStr = Guid.Empty.ToString();
                    }
        
                    if (valAsStr.Length < 36) { valAsStr = Guid.Empty.ToString(); }
        
                    // Unparseable groupID text leaves groupID at its initial Guid.Empty.
                    if (Guid.TryParse(valAsStr, out valAsGuid) == true) { resItem.groupID = valAsGuid; }

                        // Clears the dirty flag the setters raised while loading, so the row
                        // starts unchanged.
                        resItem.IsDirty = false;

                    return resItem;
               }
               catch
               {
                    throw;
               }
            }

            /// <summary>
            /// Reads until Read returns false, calling Map on the reader for each row; any
            /// exception from Map ends the read.
            /// </summary>
            public UndoRedoList<GroupFieldsXref> MapAll(IDataReader reader)
            {
                var items = new UndoRedoList<GroupFieldsXref>();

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

        public class Reader : SnapPlusReaderBase<GroupFieldsXref>
        {
            /// <summary>
            /// Supplies the base reader with a new Mapper on each call.
            /// </summary>
            override protected MapperBase<GroupFieldsXref> GetMapper()
            {
                return new Mapper();
            }

            public Reader() { }
            public Reader(string connectionString) { ConnectionString = connectionString; }
        }
    }
}

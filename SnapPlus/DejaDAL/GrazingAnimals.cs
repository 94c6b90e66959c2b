/*
 * Holds one grazing-animal row whose values live in UndoRedo wrappers, and moves it between a data
 * reader, the shared DataAccess.Data.GrazingAnimalsList and the store. The nested Reader gets a
 * Mapper. The Mapper's Map builds an instance from each IDataRecord, falling back to defaults, and
 * then clears IsDirty. AddToList merges an instance into the shared list by ID, using CopyTo to
 * overwrite an existing entry in place while keeping that entry's ID. Each setter stores a value,
 * sets IsDirty and raises OnPropertyChanged only when the value differs from the stored one.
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
    public class GrazingAnimals : SnapPlusBase<GrazingAnimals>
    {
        /// <summary>
        /// Starts true, but both constructors reset it to false, so a new instance is clean until a
        /// setter changes something.
        /// </summary>
        private Boolean m_isDirty = true;

        public GrazingAnimals() => _GrazingAnimals(true);

        public GrazingAnimals(Boolean type) => _GrazingAnimals(type);

        /// <summary>
        /// Runs after the field initializers, which put a random ID, empty Guid keys, an empty
        /// string and zeros straight into the wrappers without passing through the setters.
        /// </summary>
        private void _GrazingAnimals(Boolean type)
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

        private UndoRedo<Guid> m_ID = new UndoRedo<Guid>("ID", Guid.NewGuid());
        public Guid ID
        {
            get => m_ID.Value;
            set
            {
                // Assigning the stored Guid again does nothing: no store, no dirty flag, no event.
                if (value != m_ID.Value)
                {
                    // The Guid is turned into its string form and back with Guid.Parse, which
                    // yields the same value.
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
        /// <summary>
        /// Starts as Guid.Empty. The Mapper also stores Guid.Empty when the farmID column cannot be
        /// read or is shorter than 36 characters.
        /// </summary>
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
        private UndoRedo<Guid> m_herdID = new UndoRedo<Guid>("herdID", Guid.Empty);
        public Guid herdID
        {
            get => m_herdID.Value;
            set
            {
                if (value != m_herdID.Value)
                {
                    var newValue = value.ToString();
                    _ = $"{GetType().Name}.herdID {newValue}";
    
                if (UndoVisible && newValue != Guid.Empty.ToString())
                {
                    m_herdID.Value = Guid.Parse(newValue);
                    IsDirty = true;
                    OnPropertyChanged(nameof(herdID));
                }
                else
                {
                    m_herdID.Value = Guid.Parse(newValue);
                    IsDirty = true;
                    OnPropertyChanged(nameof(herdID));
                }
                }
            }
        }
        private UndoRedo<String> m_AnimalType = new UndoRedo<String>("AnimalType", "");
        public String AnimalType
        {
            get => m_AnimalType.Value;
            set
            {
                if (value != m_AnimalType.Value)
                {
                    // A null assignment is stored as an empty string.
                    var newValue = value ?? "";
                    _ = $"{GetType().Name}.AnimalType {newValue}";
    
                if (UndoVisible)
                {
                    m_AnimalType.Value = newValue;
                    IsDirty = true;
                    OnPropertyChanged(nameof(AnimalType));
                }
                else
                {
                    m_AnimalType.Value = newValue;
                    IsDirty = true;
                    OnPropertyChanged(nameof(AnimalType));
                }
                }
            }
        }
        private UndoRedo<Int32> m_NumberOfAnimals = new UndoRedo<Int32>("NumberOfAnimals", 0);
        public Int32 NumberOfAnimals
        {
            get => m_NumberOfAnimals.Value;
            set
            {
                if (value != m_NumberOfAnimals.Value)
                {
                    _ = $"{GetType().Name}.NumberOfAnimals {value.ToString()}";
    
                if (UndoVisible)
                {
                    m_NumberOfAnimals.Value = value;
                    IsDirty = true;
                    OnPropertyChanged(nameof(NumberOfAnimals));
                }
                else
                {
                    m_NumberOfAnimals.Value = value;
                    IsDirty = true;
                    OnPropertyChanged(nameof(NumberOfAnimals));
                }
                }
            }
        }
        /// <summary>
        /// Change detection here and in Equals uses exact double equality, so any numeric
        /// difference, however small, counts as a change.
        /// </summary>
        private UndoRedo<Double> m_DailyProduction = new UndoRedo<Double>("DailyProduction", 0);
        public Double DailyProduction
        {
            get => m_DailyProduction.Value;
            set
            {
                if (value != m_DailyProduction.Value)
                {
                    _ = $"{GetType().Name}.DailyProduction {value.ToString()}";
    
                if (UndoVisible)
                {
                    m_DailyProduction.Value = value;
                    IsDirty = true;
                    OnPropertyChanged(nameof(DailyProduction));
                }
                else
                {
                    m_DailyProduction.Value = value;
                    IsDirty = true;
                    OnPropertyChanged(nameof(DailyProduction));
                }
                }
            }
        }
        private UndoRedo<Double> m_TotalProduction = new UndoRedo<Double>("TotalProduction", 0);
        public Double TotalProduction
        {
            get => m_TotalProduction.Value;
            set
            {
                if (value != m_TotalProduction.Value)
                {
                    _ = $"{GetType().Name}.TotalProduction {value.ToString()}";
    
                if (UndoVisible)
                {
                    m_TotalProduction.Value = value;
                    IsDirty = true;
                    OnPropertyChanged(nameof(TotalProduction));
                }
                else
                {
                    m_TotalProduction.Value = value;
                    IsDirty = true;
                    OnPropertyChanged(nameof(TotalProduction));
                }
                }
            }
        }

        #endregion

        #region Internal

        /// <summary>
        /// Replaces a null AnimalType with an empty string through the setter, which also marks the
        /// object dirty.
        /// </summary>
        public void Validate()
        {
            if (AnimalType == null)
            {
                AnimalType = "";
            }
        }

        public Boolean AddToList( GrazingAnimals obj, Boolean save)
        {
                // Collects every entry in the shared list whose ID equals obj's.
                var items = DataAccess.Data.GrazingAnimalsList.FindAll(f => f.ID.Equals(obj.ID));
    var count = items.Count;
    // With no match, obj itself is appended, so the list holds that same instance.
    if (count == 0)
    {
       DataAccess.Data.GrazingAnimalsList.Add(obj);
    }
    else
    {
        // The first match is overwritten in place. Passing item.ID keeps the entry's own ID, and
        // because item is not null CopyTo fills it instead of creating a new object.
        var item = items[0];
        item = obj.CopyTo(item.ID, item);
    }
    if (count > 0)
    {
        // Starts at 1 so the updated entry survives: with 3 matches, items[1] and items[2] are
        // deleted and items[0] stays.
        for (var i = 1; i < count; i++)
        {
            DataAccess.Data.Delete(items[i]);
        }
        // A merge is saved here even when save is false.
        DataAccess.Data.Save(typeof(GrazingAnimals));
    }
    
    // With a match and save true, Save therefore runs twice.
    if (save)
    {
        DataAccess.Data.Save(typeof(GrazingAnimals));
    }

    // True only when obj was appended as a new entry; an update returns false.
    return count == 0;

        }

        /// <summary>
        /// Copies every property onto obj, creating a new instance when obj is null, then overrides
        /// the ID when objID is not Guid.Empty. Example: CopyTo(Guid.Empty, null) returns a new
        /// object with this object's ID and values, while CopyTo(x, target) fills target and leaves
        /// its ID as x. Setters on obj only act on differing values, so fields that already match
        /// leave it untouched.
        /// </summary>
        public GrazingAnimals CopyTo(Guid objID, GrazingAnimals obj)
        {
            if (obj == null)
            {
                obj = new GrazingAnimals();
            }
            obj.ID = ID;
            obj.farmID = farmID;
            obj.herdID = herdID;
            obj.AnimalType = AnimalType;
            obj.NumberOfAnimals = NumberOfAnimals;
            obj.DailyProduction = DailyProduction;
            obj.TotalProduction = TotalProduction;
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
            // Compares every property; strings use ordinal == and doubles use exact equality.
            return (ID == ((GrazingAnimals)obj).ID && farmID == ((GrazingAnimals)obj).farmID && herdID == ((GrazingAnimals)obj).herdID && AnimalType == ((GrazingAnimals)obj).AnimalType && NumberOfAnimals == ((GrazingAnimals)obj).NumberOfAnimals && DailyProduction == ((GrazingAnimals)obj).DailyProduction && TotalProduction == ((GrazingAnimals)obj).TotalProduction  );
        }

        /// <summary>
        /// Hashes only ID, which Equals also compares, so equal objects share a hash code.
        /// </summary>
        public override Int32 GetHashCode() => ID.GetHashCode();

        /// <summary>
        /// Turns data records into GrazingAnimals for the Reader. A column that cannot be read
        /// falls back to a default, but text that cannot be converted throws.
        /// </summary>
        private class Mapper : MapperBase<GrazingAnimals>
        {
            override protected GrazingAnimals Map(IDataRecord record )
            {
               try
               {
                        // Built with the parameterless constructor, so UndoVisible is true and ID
                        // is random until the column is applied.
                        var resItem = new GrazingAnimals();
        
                        var valAsStr = (string)null;
        
                    Guid valAsGuid;
                    try
                    {
                        // If the ID column cannot be read, a fresh random ID string stands in.
                        valAsStr = record["ID"].ToString();
                    }
                    catch
                    {
                        valAsStr = Guid.NewGuid().ToString();
                    }
        
                    // Text shorter than the 36-character hyphenated form becomes Guid.Empty. This
                    // covers the empty string a database null gives through ToString, and also a
                    // 32-digit form without hyphens.
                    if (valAsStr.Length < 36) { valAsStr = Guid.Empty.ToString(); }
        
                    // A string that is long enough but does not parse leaves the constructor's
                    // random ID in place.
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
                        valAsStr = record["herdID"].ToString();
                    }
                    catch
                    {
                        valAsStr = Guid.Empty.ToString();
                    }
        
                    if (valAsStr.Length < 36) { valAsStr = Guid.Empty.ToString(); }
        
                    if (Guid.TryParse(valAsStr, out valAsGuid) == true) { resItem.herdID = valAsGuid; }
                        try
                        {
                            resItem.AnimalType = record["AnimalType"].ToString();
                        }
                        catch
                        {
                            resItem.AnimalType = "";
                        }
                        try
                        {
                            valAsStr = record["NumberOfAnimals"].ToString();
                        }
                        catch
                        {
                            valAsStr = "0";
                        }
                        // Empty text becomes 0. Other non-numeric text makes Convert.ToInt32
                        // throw, and the exception leaves Map.
                        if (valAsStr == "") { valAsStr = "0"; }
                        resItem.NumberOfAnimals = Convert.ToInt32(valAsStr);
                        try
                        {
                            valAsStr = record["DailyProduction"].ToString();
                        }
                        catch
                        {
                            valAsStr = "0";
                        }
                        if (valAsStr == "") { valAsStr = "0"; }
                        resItem.DailyProduction = Convert.ToDouble(valAsStr);
                        try
                        {
                            valAsStr = record["TotalProduction"].ToString();
                        }
                        catch
                        {
                            valAsStr = "0";
                        }
                        if (valAsStr == "") { valAsStr = "0"; }
                        resItem.TotalProduction = Convert.ToDouble(valAsStr);

                        // Map's setter calls marked the object dirty; clearing the flag makes a
                        // freshly loaded row count as unchanged.
                        resItem.IsDirty = false;

                    return resItem;
               }
               catch
               {
                    throw;
               }
            }

            /// <summary>
            /// Maps rows until reader.Read returns false. An exception on any row ends the loop and
            /// no list is returned.
            /// </summary>
            public UndoRedoList<GrazingAnimals> MapAll(IDataReader reader)
            {
                var items = new UndoRedoList<GrazingAnimals>();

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

        /// <summary>
        /// Binds SnapPlusReaderBase to this type's Mapper; GetMapper returns a new Mapper on each
        /// call.
        /// </summary>
        public class Reader : SnapPlusReaderBase<GrazingAnimals>
        {
            override protected MapperBase<GrazingAnimals> GetMapper()
            {
                return new Mapper();
            }

            public Reader() { }
            public Reader(string connectionString) { ConnectionString = connectionString; }
        }
    }
}

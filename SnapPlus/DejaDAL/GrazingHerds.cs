/*
 * Holds one grazing-herd row (farm key, crop year, name, group and two totals) in UndoRedo
 * wrappers, and carries it between a data reader, the shared DataAccess.Data.GrazingHerdsList and
 * the store. Loading goes through the nested Reader, which gets a Mapper whose Map fills a new
 * instance column by column and then clears IsDirty. AddToList merges an instance into the shared
 * list by ID, copying its values onto the first matching entry with CopyTo and deleting any
 * further matches. Each setter acts only on a value that differs from the stored one, then sets
 * IsDirty and raises OnPropertyChanged.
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
    public class GrazingHerds : SnapPlusBase<GrazingHerds>
    {
        /// <summary>
        /// Overwritten with false by both constructors. Only setters set it true again, and the
        /// Mapper clears it after loading.
        /// </summary>
        private Boolean m_isDirty = true;

        /// <summary>
        /// The parameterless form turns UndoVisible on; CopyTo and the Mapper both create instances
        /// this way.
        /// </summary>
        public GrazingHerds() => _GrazingHerds(true);

        public GrazingHerds(Boolean type) => _GrazingHerds(type);

        private void _GrazingHerds(Boolean type)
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
        /// A fresh random ID per instance, so each new object has its own ID until one is assigned.
        /// </summary>
        private UndoRedo<Guid> m_ID = new UndoRedo<Guid>("ID", Guid.NewGuid());
        public Guid ID
        {
            get => m_ID.Value;
            set
            {
                // A repeated value is ignored entirely, so assigning the same Guid again does not
                // mark the object dirty.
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
        /// Starts at 0; an empty or unreadable CropYear column also yields 0 in the Mapper.
        /// </summary>
        private UndoRedo<Int32> m_CropYear = new UndoRedo<Int32>("CropYear", 0);
        public Int32 CropYear
        {
            get => m_CropYear.Value;
            set
            {
                if (value != m_CropYear.Value)
                {
                    _ = $"{GetType().Name}.CropYear {value.ToString()}";
    
                if (UndoVisible)
                {
                    m_CropYear.Value = value;
                    IsDirty = true;
                    OnPropertyChanged(nameof(CropYear));
                }
                else
                {
                    m_CropYear.Value = value;
                    IsDirty = true;
                    OnPropertyChanged(nameof(CropYear));
                }
                }
            }
        }
        private UndoRedo<String> m_HerdName = new UndoRedo<String>("HerdName", "");
        public String HerdName
        {
            get => m_HerdName.Value;
            set
            {
                if (value != m_HerdName.Value)
                {
                    // Null is stored as an empty string, so HerdName reads back as "" after a null
                    // assignment.
                    var newValue = value ?? "";
                    _ = $"{GetType().Name}.HerdName {newValue}";
    
                if (UndoVisible)
                {
                    m_HerdName.Value = newValue;
                    IsDirty = true;
                    OnPropertyChanged(nameof(HerdName));
                }
                else
                {
                    m_HerdName.Value = newValue;
                    IsDirty = true;
                    OnPropertyChanged(nameof(HerdName));
                }
                }
            }
        }
        private UndoRedo<String> m_AnimalGroup = new UndoRedo<String>("AnimalGroup", "");
        public String AnimalGroup
        {
            get => m_AnimalGroup.Value;
            set
            {
                if (value != m_AnimalGroup.Value)
                {
                    var newValue = value ?? "";
                    _ = $"{GetType().Name}.AnimalGroup {newValue}";
    
                if (UndoVisible)
                {
                    m_AnimalGroup.Value = newValue;
                    IsDirty = true;
                    OnPropertyChanged(nameof(AnimalGroup));
                }
                else
                {
                    m_AnimalGroup.Value = newValue;
                    IsDirty = true;
                    OnPropertyChanged(nameof(AnimalGroup));
                }
                }
            }
        }
        /// <summary>
        /// Double changes are detected by exact equality, the same test Equals applies.
        /// </summary>
        private UndoRedo<Double> m_TotalAnimalUnits = new UndoRedo<Double>("TotalAnimalUnits", 0);
        public Double TotalAnimalUnits
        {
            get => m_TotalAnimalUnits.Value;
            set
            {
                if (value != m_TotalAnimalUnits.Value)
                {
                    _ = $"{GetType().Name}.TotalAnimalUnits {value.ToString()}";
    
                if (UndoVisible)
                {
                    m_TotalAnimalUnits.Value = value;
                    IsDirty = true;
                    OnPropertyChanged(nameof(TotalAnimalUnits));
                }
                else
                {
                    m_TotalAnimalUnits.Value = value;
                    IsDirty = true;
                    OnPropertyChanged(nameof(TotalAnimalUnits));
                }
                }
            }
        }
        private UndoRedo<Double> m_TotalDailyProduction = new UndoRedo<Double>("TotalDailyProduction", 0);
        public Double TotalDailyProduction
        {
            get => m_TotalDailyProduction.Value;
            set
            {
                if (value != m_TotalDailyProduction.Value)
                {
                    _ = $"{GetType().Name}.TotalDailyProduction {value.ToString()}";
    
                if (UndoVisible)
                {
                    m_TotalDailyProduction.Value = value;
                    IsDirty = true;
                    OnPropertyChanged(nameof(TotalDailyProduction));
                }
                else
                {
                    m_TotalDailyProduction.Value = value;
                    IsDirty = true;
                    OnPropertyChanged(nameof(TotalDailyProduction));
                }
                }
            }
        }

        #endregion

        #region Internal

        /// <summary>
        /// Replaces a null HerdName or AnimalGroup with an empty string, each through its setter,
        /// so either replacement marks the object dirty.
        /// </summary>
        public void Validate()
        {
            if (HerdName == null)
            {
                HerdName = "";
            }
            if (AnimalGroup == null)
            {
                AnimalGroup = "";
            }
        }

        public Boolean AddToList( GrazingHerds obj, Boolean save)
        {
                // Finds every shared-list entry with obj's ID. There may be duplicates, and the
                // code below reduces them to one.
                var items = DataAccess.Data.GrazingHerdsList.FindAll(f => f.ID.Equals(obj.ID));
    var count = items.Count;
    // No match: obj itself joins the list and the method returns true.
    if (count == 0)
    {
       DataAccess.Data.GrazingHerdsList.Add(obj);
    }
    else
    {
        var item = items[0];
        // Overwrites the first match with obj's values while passing item.ID, so the entry keeps
        // its ID even though every other field now equals obj's.
        item = obj.CopyTo(item.ID, item);
    }
    if (count > 0)
    {
        // Deletes the extra matches from index 1 up; with 2 matches only items[1] is deleted.
        for (var i = 1; i < count; i++)
        {
            DataAccess.Data.Delete(items[i]);
        }
        // This save happens whenever a match was found, whatever the save argument.
        DataAccess.Data.Save(typeof(GrazingHerds));
    }
    
    // For a newly appended entry this is the only Save call, so passing false makes no Save call
    // for it.
    if (save)
    {
        DataAccess.Data.Save(typeof(GrazingHerds));
    }

    return count == 0;

        }

        /// <summary>
        /// Fills obj (or a new GrazingHerds when obj is null) with every property of this object,
        /// then replaces its ID with objID unless objID is Guid.Empty. Example: with objID =
        /// Guid.Empty the result is a clone sharing this object's ID. AddToList instead passes the
        /// target's own ID, so the target keeps its ID.
        /// </summary>
        public GrazingHerds CopyTo(Guid objID, GrazingHerds obj)
        {
            if (obj == null)
            {
                obj = new GrazingHerds();
            }
            // ID is assigned before the override below, so a target whose ID differs from both may
            // raise two ID change events.
            obj.ID = ID;
            obj.farmID = farmID;
            obj.CropYear = CropYear;
            obj.HerdName = HerdName;
            obj.AnimalGroup = AnimalGroup;
            obj.TotalAnimalUnits = TotalAnimalUnits;
            obj.TotalDailyProduction = TotalDailyProduction;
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
            // Every property takes part; HerdName and AnimalGroup compare ordinally and the
            // doubles compare exactly.
            return (ID == ((GrazingHerds)obj).ID && farmID == ((GrazingHerds)obj).farmID && CropYear == ((GrazingHerds)obj).CropYear && HerdName == ((GrazingHerds)obj).HerdName && AnimalGroup == ((GrazingHerds)obj).AnimalGroup && TotalAnimalUnits == ((GrazingHerds)obj).TotalAnimalUnits && TotalDailyProduction == ((GrazingHerds)obj).TotalDailyProduction  );
        }

        /// <summary>
        /// Built from ID alone, which is enough because Equals requires matching IDs.
        /// </summary>
        public override Int32 GetHashCode() => ID.GetHashCode();

        /// <summary>
        /// Reads one GrazingHerds per record with a fallback for each column. Unreadable columns
        /// take defaults, while text that Convert cannot handle throws out of Map.
        /// </summary>
        private class Mapper : MapperBase<GrazingHerds>
        {
            override protected GrazingHerds Map(IDataRecord record )
            {
               try
               {
                        var resItem = new GrazingHerds();
        
                        var valAsStr = (string)null;
        
                    Guid valAsGuid;
                    try
                    {
                        valAsStr = record["ID"].ToString();
                    }
                    catch
                    {
                        // An unreadable ID column gets a random Guid string, so the row still gets
                        // an ID.
                        valAsStr = Guid.NewGuid().ToString();
                    }
        
                    // Strings under 36 characters, such as "" from a database null, become
                    // Guid.Empty before parsing.
                    if (valAsStr.Length < 36) { valAsStr = Guid.Empty.ToString(); }
        
                    // A parsing failure keeps the random ID set by the constructor.
                    if (Guid.TryParse(valAsStr, out valAsGuid) == true) { resItem.ID = valAsGuid; }
                    try
                    {
                        valAsStr = record["farmID"].ToString();
                    }
                    catch
                    {
                        // An unreadable farmID becomes Guid.Empty rather than a random value.
                        valAsStr = Guid.Empty.ToString();
                    }
        
                    if (valAsStr.Length < 36) { valAsStr = Guid.Empty.ToString(); }
        
                    if (Guid.TryParse(valAsStr, out valAsGuid) == true) { resItem.farmID = valAsGuid; }
                        try
                        {
                            valAsStr = record["CropYear"].ToString();
                        }
                        catch
                        {
                            valAsStr = "0";
                        }
                        // Empty text becomes 0, so Convert.ToInt32 only throws on non-empty text
                        // that is not an integer.
                        if (valAsStr == "") { valAsStr = "0"; }
                        resItem.CropYear = Convert.ToInt32(valAsStr);
                        try
                        {
                            // A database null arrives here as an empty string through ToString.
                            resItem.HerdName = record["HerdName"].ToString();
                        }
                        catch
                        {
                            resItem.HerdName = "";
                        }
                        try
                        {
                            resItem.AnimalGroup = record["AnimalGroup"].ToString();
                        }
                        catch
                        {
                            resItem.AnimalGroup = "";
                        }
                        try
                        {
                            valAsStr = record["TotalAnimalUnits"].ToString();
                        }
                        catch
                        {
                            valAsStr = "0";
                        }
                        if (valAsStr == "") { valAsStr = "0"; }
                        resItem.TotalAnimalUnits = Convert.ToDouble(valAsStr);
                        try
                        {
                            valAsStr = record["TotalDailyProduction"].ToString();
                        }
                        catch
                        {
                            valAsStr = "0";
                        }
                        if (valAsStr == "") { valAsStr = "0"; }
                        resItem.TotalDailyProduction = Convert.ToDouble(valAsStr);

                        // The setter calls above left the object dirty, so a row that has just
                        // been loaded is reset to clean.
                        resItem.IsDirty = false;

                    return resItem;
               }
               catch
               {
                    throw;
               }
            }

            /// <summary>
            /// Calls Map on the reader itself for each row while Read returns true; one failing row
            /// aborts the whole read.
            /// </summary>
            public UndoRedoList<GrazingHerds> MapAll(IDataReader reader)
            {
                var items = new UndoRedoList<GrazingHerds>();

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

        public class Reader : SnapPlusReaderBase<GrazingHerds>
        {
            /// <summary>
            /// Gives the base reader a new Mapper each time it asks.
            /// </summary>
            override protected MapperBase<GrazingHerds> GetMapper()
            {
                return new Mapper();
            }

            public Reader() { }
            /// <summary>
            /// Stores the given connection string on the base reader.
            /// </summary>
            public Reader(string connectionString) { ConnectionString = connectionString; }
        }
    }
}

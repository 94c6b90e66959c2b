/*
 * Holds an ID and farmID, four name strings, a crop year, winter presence, animal count, day
 * count, solid and liquid collection percentages and annual tons and gallons, each in an UndoRedo
 * wrapper. Every setter stores a value only when it differs, then sets IsDirty and raises
 * OnPropertyChanged with the property's name. The nested Mapper converts IDataRecord rows into
 * instances, substituting per-column defaults for failed reads and empty numeric text and clearing
 * IsDirty at the end; Reader hands that Mapper to SnapPlusReaderBase. AddToList merges an instance
 * into DataAccess.Data.NutrientProductionList by ID through CopyTo and deletes extra entries with
 * the same ID.
 */
using DejaDAL.Abstract;
using DejaVu;
using DejaVu.Collections.Generic;
using System;
using System.Data;

namespace SnapPlus.DejaDAL
{
    public class NutrientProduction : SnapPlusBase<NutrientProduction>
    {

        #region properties

        /// <summary>
        /// Set from the constructor argument, true by default. Every setter branches on it, yet
        /// both branches assign, set IsDirty and raise the change, so it never alters what a setter
        /// stores.
        /// </summary>
        public bool UndoVisible { get; set; }

        /// <summary>
        /// Starts true but both constructors clear it, so a new object reads as clean until a
        /// setter changes a value. Mapper.Map clears it again after filling every property, because
        /// those assignments set it.
        /// </summary>
        private bool m_isDirty = true;
        public bool IsDirty { get { return m_isDirty; } set { m_isDirty = value; } }

        /// <summary>
        /// Each new instance gets a random ID, and farmID below starts as the empty Guid; Map
        /// overwrites the ID from the row unless the row's ID text fails to parse.
        /// </summary>
        private UndoRedo<Guid> m_ID = new UndoRedo<Guid>("ID", Guid.NewGuid());
        private UndoRedo<Guid> m_farmID = new UndoRedo<Guid>("farmID", new Guid());

        /// <summary>
        /// The four name strings default to "" and their setters turn null into "", so they never
        /// read as null.
        /// </summary>
        private UndoRedo<String> m_subFarmName = new UndoRedo<String>("subFarmName", "");
        private UndoRedo<String> m_barnName = new UndoRedo<String>("barnName", "");
        private UndoRedo<String> m_animalGroup = new UndoRedo<String>("animalGroup", "");
        private UndoRedo<String> m_animalType = new UndoRedo<String>("animalType", "");

        /// <summary>
        /// These defaults match Mapper's fallbacks: CropYear and AnimalNumber 0, NumberOfDays 365
        /// and PresentInWinter true, so a row whose reads all fail maps to the same values a new
        /// object has.
        /// </summary>
        private UndoRedo<Int32> m_CropYear = new UndoRedo<Int32>("CropYear", 0);
        private UndoRedo<Boolean> m_PresentInWinter = new UndoRedo<Boolean>("PresentInWinter", true);
        private UndoRedo<Int32> m_AnimalNumber = new UndoRedo<Int32>("AnimalNumber", 0);
        private UndoRedo<Int32> m_NumberOfDays = new UndoRedo<Int32>("NumberOfDays", 365);

        /// <summary>
        /// The four double fields start at 0; (double)(0m) converts decimal zero, which is 0.0.
        /// </summary>
        private UndoRedo<Double> m_PctCollectedAsSolid = new UndoRedo<Double>("PctCollectedAsSolid", (double)(0m));
        private UndoRedo<Double> m_PctCollectedAsLiquid = new UndoRedo<Double>("PctCollectedAsLiquid", (double)(0m));
        private UndoRedo<Double> m_AnnualTons = new UndoRedo<Double>("AnnualTons", (double)(0m));
        private UndoRedo<Double> m_AnnualGallons = new UndoRedo<Double>("AnnualGallons", (double)(0m));

        #endregion

        #region constructors

        public NutrientProduction()
        {
            _NutrientProduction(true);
        }

        public NutrientProduction(Boolean type)
        {
            _NutrientProduction(type);
        }

        /// <summary>
        /// Shared body of both constructors: clears IsDirty and stores the constructor's flag in
        /// UndoVisible.
        /// </summary>
        private void _NutrientProduction(Boolean type)
        {
            IsDirty = false;
            UndoVisible = type;
        }

        #endregion

        #region public Properties


        public Guid ID
        {
            get { return m_ID.Value; }
            set
            {
                // A repeat of the current Guid is ignored, so no event fires and IsDirty is left
                // as is. The Guid round-trips through ToString and Guid.Parse unchanged;
                // Guid.Empty fails the branch test and is stored by the else branch, so an ID can
                // be cleared.
                if (value != m_ID.Value)
                {
                    string val = value.ToString();
                    string logMsg = GetType().Name + ".ID " + val;
                    if (UndoVisible && val != Guid.Empty.ToString())
                    {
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

        public Guid farmID
        {
            get { return m_farmID.Value; }
            set
            {
                // Same rules as ID: only a different Guid is stored, Guid.Empty included, and each
                // stored change marks the object dirty and raises "farmID".
                if (value != m_farmID.Value)
                {
                    string val = value.ToString();
                    string logMsg = GetType().Name + ".farmID " + val;
                    if (UndoVisible && val != Guid.Empty.ToString())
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

        public String subFarmName
        {
            get { return m_subFarmName.Value; }
            set
            {
                // Compared before null is replaced: setting null while the value is "" still
                // passes the test, stores "" again, sets IsDirty and raises the change. The same
                // holds for barnName, animalGroup and animalType.
                if (value != m_subFarmName.Value)
                {
                    string val = value == null ? "" : value;
                    string logMsg = GetType().Name + ".subFarmName " + val;
                    if (UndoVisible)
                    {
                        m_subFarmName.Value = val;
                        IsDirty = true;
                        OnPropertyChanged("subFarmName");
                    }
                    else
                    {
                        m_subFarmName.Value = val;
                        IsDirty = true;
                        OnPropertyChanged("subFarmName");
                    }
                }
            }
        }

        public String barnName
        {
            get { return m_barnName.Value; }
            set
            {
                if (value != m_barnName.Value)
                {
                    string val = value == null ? "" : value;
                    string logMsg = GetType().Name + ".barnName " + val;
                    if (UndoVisible)
                    {
                        m_barnName.Value = val;
                        IsDirty = true;
                        OnPropertyChanged("barnName");
                    }
                    else
                    {
                        m_barnName.Value = val;
                        IsDirty = true;
                        OnPropertyChanged("barnName");
                    }
                }
            }
        }

        public String animalGroup
        {
            get { return m_animalGroup.Value; }
            set
            {
                if (value != m_animalGroup.Value)
                {
                    string val = value == null ? "" : value;
                    string logMsg = GetType().Name + ".animalGroup " + val;
                    if (UndoVisible)
                    {
                        m_animalGroup.Value = val;
                        IsDirty = true;
                        OnPropertyChanged("animalGroup");
                    }
                    else
                    {
                        m_animalGroup.Value = val;
                        IsDirty = true;
                        OnPropertyChanged("animalGroup");
                    }
                }
            }
        }

        public String animalType
        {
            get { return m_animalType.Value; }
            set
            {
                if (value != m_animalType.Value)
                {
                    string val = value == null ? "" : value;
                    string logMsg = GetType().Name + ".animalType " + val;
                    if (UndoVisible)
                    {
                        m_animalType.Value = val;
                        IsDirty = true;
                        OnPropertyChanged("animalType");
                    }
                    else
                    {
                        m_animalType.Value = val;
                        IsDirty = true;
                        OnPropertyChanged("animalType");
                    }
                }
            }
        }

        public Int32 CropYear
        {
            get { return m_CropYear.Value; }
            set
            {
                // Stored as given with no range check, so 0, the default, or a negative year is
                // kept.
                if (value != m_CropYear.Value)
                {
                    string val = value.ToString();
                    string logMsg = GetType().Name + ".CropYear " + val;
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

        public Boolean PresentInWinter
        {
            get { return m_PresentInWinter.Value; }
            set
            {
                if (value != m_PresentInWinter.Value)
                {
                    string val = value.ToString();
                    string logMsg = GetType().Name + ".PresentInWinter " + val;
                    if (UndoVisible)
                    {
                        m_PresentInWinter.Value = value;
                        IsDirty = true;
                        OnPropertyChanged("PresentInWinter");
                    }
                    else
                    {
                        m_PresentInWinter.Value = value;
                        IsDirty = true;
                        OnPropertyChanged("PresentInWinter");
                    }
                }
            }
        }

        public Int32 AnimalNumber
        {
            get { return m_AnimalNumber.Value; }
            set
            {
                // No lower bound is applied; any Int32, including negatives, is stored when it
                // differs.
                if (value != m_AnimalNumber.Value)
                {
                    string val = value.ToString();
                    string logMsg = GetType().Name + ".AnimalNumber " + val;
                    if (UndoVisible)
                    {
                        m_AnimalNumber.Value = value;
                        IsDirty = true;
                        OnPropertyChanged("AnimalNumber");
                    }
                    else
                    {
                        m_AnimalNumber.Value = value;
                        IsDirty = true;
                        OnPropertyChanged("AnimalNumber");
                    }
                }
            }
        }

        public Int32 NumberOfDays
        {
            get { return m_NumberOfDays.Value; }
            set
            {
                // Stored unchecked; the 365 default is not enforced as a maximum, so 400 or 0 is
                // kept.
                if (value != m_NumberOfDays.Value)
                {
                    string val = value.ToString();
                    string logMsg = GetType().Name + ".NumberOfDays " + val;
                    if (UndoVisible)
                    {
                        m_NumberOfDays.Value = value;
                        IsDirty = true;
                        OnPropertyChanged("NumberOfDays");
                    }
                    else
                    {
                        m_NumberOfDays.Value = value;
                        IsDirty = true;
                        OnPropertyChanged("NumberOfDays");
                    }
                }
            }
        }

        public Double PctCollectedAsSolid
        {
            get { return m_PctCollectedAsSolid.Value; }
            set
            {
                // Compared with !=, so NaN always counts as different: assigning NaN over NaN
                // still marks dirty and raises the change. This value and PctCollectedAsLiquid are
                // not checked against each other.
                if (value != m_PctCollectedAsSolid.Value)
                {
                    string val = value.ToString();
                    string logMsg = GetType().Name + ".PctCollectedAsSolid " + val;
                    if (UndoVisible)
                    {
                        m_PctCollectedAsSolid.Value = value;
                        IsDirty = true;
                        OnPropertyChanged("PctCollectedAsSolid");
                    }
                    else
                    {
                        m_PctCollectedAsSolid.Value = value;
                        IsDirty = true;
                        OnPropertyChanged("PctCollectedAsSolid");
                    }
                }
            }
        }

        public Double PctCollectedAsLiquid
        {
            get { return m_PctCollectedAsLiquid.Value; }
            set
            {
                if (value != m_PctCollectedAsLiquid.Value)
                {
                    string val = value.ToString();
                    string logMsg = GetType().Name + ".PctCollectedAsLiquid " + val;
                    if (UndoVisible)
                    {
                        m_PctCollectedAsLiquid.Value = value;
                        IsDirty = true;
                        OnPropertyChanged("PctCollectedAsLiquid");
                    }
                    else
                    {
                        m_PctCollectedAsLiquid.Value = value;
                        IsDirty = true;
                        OnPropertyChanged("PctCollectedAsLiquid");
                    }
                }
            }
        }

        public Double AnnualTons
        {
            get { return m_AnnualTons.Value; }
            set
            {
                // Set independently of AnimalNumber and NumberOfDays; nothing here derives it from
                // them.
                if (value != m_AnnualTons.Value)
                {
                    string val = value.ToString();
                    string logMsg = GetType().Name + ".AnnualTons " + val;
                    if (UndoVisible)
                    {
                        m_AnnualTons.Value = value;
                        IsDirty = true;
                        OnPropertyChanged("AnnualTons");
                    }
                    else
                    {
                        m_AnnualTons.Value = value;
                        IsDirty = true;
                        OnPropertyChanged("AnnualTons");
                    }
                }
            }
        }

        public Double AnnualGallons
        {
            get { return m_AnnualGallons.Value; }
            set
            {
                if (value != m_AnnualGallons.Value)
                {
                    string val = value.ToString();
                    string logMsg = GetType().Name + ".AnnualGallons " + val;
                    if (UndoVisible)
                    {
                        m_AnnualGallons.Value = value;
                        IsDirty = true;
                        OnPropertyChanged("AnnualGallons");
                    }
                    else
                    {
                        m_AnnualGallons.Value = value;
                        IsDirty = true;
                        OnPropertyChanged("AnnualGallons");
                    }
                }
            }
        }

        #endregion

        #region methods

        /// <summary>
        /// Replaces any null name string with ""; each replacement goes through the setter, so it
        /// marks the object dirty. Numeric fields are not checked.
        /// </summary>
        public void Validate()
        {
            if (subFarmName == null)
            {
                subFarmName = "";
            }
            if (barnName == null)
            {
                barnName = "";
            }
            if (animalGroup == null)
            {
                animalGroup = "";
            }
            if (animalType == null)
            {
                animalType = "";
            }
        }

        /// <summary>
        /// Merges obj into the shared NutrientProductionList by ID, independent of the instance it
        /// is called on, and returns true only when obj was appended. If entries with obj's ID
        /// exist, the first receives obj's values through CopyTo and keeps its own ID, the rest are
        /// deleted, and the type is saved. Example: two matches mean the first is updated, one is
        /// deleted, one save runs, and false is returned.
        /// </summary>
        public bool AddToList(NutrientProduction obj, bool save)
        {
            var listObj = DataAccess.Data.NutrientProductionList.FindAll(f => f.ID.Equals(obj.ID));
            int count = listObj.Count;
            if (count == 0)
                DataAccess.Data.NutrientProductionList.Add(obj);
            else
            {
                var listItem = listObj[0];
                // CopyTo writes into listItem itself, so the entry already in the list is updated
                // in place; the reassignment returns the same object.
                listItem = obj.CopyTo(listItem.ID, listItem);
            }
            if (count > 0)
            {
                // Starts at 1 so the updated first match survives.
                for (int i = 1; i < count; i++)
                {
                    DataAccess.Data.Delete(listObj[i]);
                }
                DataAccess.Data.Save(typeof(NutrientProduction), false);
            }
            // A further save when requested; on the merge path this follows the save already made.
            if (save)
                DataAccess.Data.Save(typeof(NutrientProduction), false);
            return count == 0;
        }

        /// <summary>
        /// Copies all fourteen properties from this instance into obj, or into a new
        /// NutrientProduction when obj is null. The ID is copied first and then replaced by objID
        /// unless objID is Guid.Empty; for example CopyTo(Guid.Empty, null) yields a new object
        /// with this instance's ID, while passing a target's own ID keeps that target's identity.
        /// Each assignment goes through a setter, so only values that change mark the target dirty.
        /// </summary>
        public NutrientProduction CopyTo(Guid objID, NutrientProduction obj)
        {
            if (obj == null)
                obj = new NutrientProduction();
            obj.ID = ID;
            obj.farmID = farmID;
            obj.subFarmName = subFarmName;
            obj.barnName = barnName;
            obj.animalGroup = animalGroup;
            obj.animalType = animalType;
            obj.CropYear = CropYear;
            obj.PresentInWinter = PresentInWinter;
            obj.AnimalNumber = AnimalNumber;
            obj.NumberOfDays = NumberOfDays;
            obj.PctCollectedAsSolid = PctCollectedAsSolid;
            obj.PctCollectedAsLiquid = PctCollectedAsLiquid;
            obj.AnnualTons = AnnualTons;
            obj.AnnualGallons = AnnualGallons;
            if (!Guid.Equals(objID, Guid.Empty))
                obj.ID = objID;
            return obj;
        }

        /// <summary>
        /// Requires the exact runtime type and equality of all fourteen properties. Doubles are
        /// compared with ==, so 0.1 + 0.2 and 0.3 differ, and two objects holding NaN in the same
        /// field are never equal.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj == null || GetType() != obj.GetType())
                return false;
            var other = (NutrientProduction)obj;
            return ID == other.ID
                && farmID == other.farmID
                && subFarmName == other.subFarmName
                && barnName == other.barnName
                && animalGroup == other.animalGroup
                && animalType == other.animalType
                && CropYear == other.CropYear
                && PresentInWinter == other.PresentInWinter
                && AnimalNumber == other.AnimalNumber
                && NumberOfDays == other.NumberOfDays
                && PctCollectedAsSolid == other.PctCollectedAsSolid
                && PctCollectedAsLiquid == other.PctCollectedAsLiquid
                && AnnualTons == other.AnnualTons
                && AnnualGallons == other.AnnualGallons;
        }

        /// <summary>
        /// Uses ID alone; equal objects have equal IDs, so they hash alike, while records that
        /// differ only outside ID share a bucket.
        /// </summary>
        public override int GetHashCode()
        {
            return ID.GetHashCode();
        }

        #endregion

        #region Mapper

        class Mapper : global::DejaDAL.Abstract.MapperBase<NutrientProduction>
        {
            /// <summary>
            /// Builds one instance from the current row. Each column is read in its own try, so a
            /// missing column or failed read falls back to a default instead of stopping the row;
            /// conversions outside those inner blocks, such as Convert.ToInt32 on non-numeric text,
            /// throw and leave through the outer rethrow.
            /// </summary>
            protected override NutrientProduction Map(IDataRecord record)
            {
                try
                {
                    var obj = new NutrientProduction();
                    string val = null;
                    Guid g;

                    try { val = record["ID"].ToString(); }
                    catch { val = Guid.NewGuid().ToString(); }
                    // A failed read yields a fresh random Guid. DBNull reads as "", shorter than
                    // the 36 characters of a hyphenated Guid, so it becomes the empty Guid and the
                    // ID is stored as empty. Text of 36 or more characters that TryParse rejects
                    // leaves the random ID from the constructor.
                    if (val.Length < 36)
                        val = new Guid().ToString();
                    if (Guid.TryParse(val, out g))
                        obj.ID = g;

                    try { val = record["farmID"].ToString(); }
                    catch { val = new Guid().ToString(); }
                    // Unlike ID, a failed farmID read also falls back to the empty Guid.
                    if (val.Length < 36)
                        val = new Guid().ToString();
                    if (Guid.TryParse(val, out g))
                        obj.farmID = g;

                    // A DBNull name column maps to ""; the setter then sees the same "" and
                    // changes nothing.
                    try { val = record["subFarmName"].ToString(); }
                    catch { val = ""; }
                    obj.subFarmName = val;

                    try { val = record["barnName"].ToString(); }
                    catch { val = ""; }
                    obj.barnName = val;

                    try { val = record["animalGroup"].ToString(); }
                    catch { val = ""; }
                    obj.animalGroup = val;

                    try { val = record["animalType"].ToString(); }
                    catch { val = ""; }
                    obj.animalType = val;

                    // Integer columns read as empty, such as DBNull, fall back to their defaults.
                    try { val = record["CropYear"].ToString(); }
                    catch { val = "0"; }
                    if (val == "") val = "0";
                    // Convert.ToInt32 uses the current culture and rejects decimals, so "2019"
                    // gives 2019 but "2019.0" throws.
                    obj.CropYear = Convert.ToInt32(val);

                    try { val = record["PresentInWinter"].ToString(); }
                    catch { val = "true"; }
                    // Convert.ToBoolean takes only True or False text, case-insensitive with
                    // surrounding space ignored; "" from DBNull or "1" throws rather than falling
                    // back to true.
                    obj.PresentInWinter = Convert.ToBoolean(val);

                    try { val = record["AnimalNumber"].ToString(); }
                    catch { val = "0"; }
                    if (val == "") val = "0";
                    obj.AnimalNumber = Convert.ToInt32(val);

                    try { val = record["NumberOfDays"].ToString(); }
                    catch { val = "365"; }
                    if (val == "") val = "365";
                    obj.NumberOfDays = Convert.ToInt32(val);

                    try { val = record["PctCollectedAsSolid"].ToString(); }
                    catch { val = "0"; }
                    if (val == "") val = "0";
                    obj.PctCollectedAsSolid = Convert.ToDouble(val);

                    try { val = record["PctCollectedAsLiquid"].ToString(); }
                    catch { val = "0"; }
                    if (val == "") val = "0";
                    obj.PctCollectedAsLiquid = Convert.ToDouble(val);

                    try { val = record["AnnualTons"].ToString(); }
                    catch { val = "0"; }
                    if (val == "") val = "0";
                    obj.AnnualTons = Convert.ToDouble(val);

                    try { val = record["AnnualGallons"].ToString(); }
                    catch { val = "0"; }
                    if (val == "") val = "0";
                    obj.AnnualGallons = Convert.ToDouble(val);

                    // Cleared last because each assignment above that changed a value set IsDirty.
                    obj.IsDirty = false;
                    return obj;
                }
                catch
                {
                    throw;
                }
            }

            /// <summary>
            /// Calls Map for each row until Read returns false; no rows give an empty list, and the
            /// first row that fails aborts the loop with its exception, discarding rows already
            /// mapped.
            /// </summary>
            public UndoRedoList<NutrientProduction> MapAll(IDataReader reader)
            {
                var list = new UndoRedoList<NutrientProduction>();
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

        public class Reader : SnapPlusReaderBase<NutrientProduction>
        {
            /// <summary>
            /// Returns a new nested Mapper for SnapPlusReaderBase.
            /// </summary>
            protected override global::DejaDAL.Abstract.MapperBase<NutrientProduction> GetMapper() { return new Mapper(); }

            public Reader() { }
            /// <summary>
            /// Stores the given connection string on the base class's ConnectionString.
            /// </summary>
            public Reader(string connectionString) { ConnectionString = connectionString; }
        }

        #endregion
    }
}

/*
 * Holds one animal-units record (farm, crop year, animal code and type, state and federal numbers
 * and units) whose fields sit in UndoRedo wrappers, plus code to merge it into the shared
 * DataAccess.Data.AnimalUnitsList and to build it from database rows. Each property setter does
 * nothing when the value is unchanged; otherwise it stores the value, marks the record dirty and
 * raises a property-changed notification. AddToList finds entries with the same ID and then either
 * appends the object or copies its values onto the first match, queuing any further matches for
 * deletion. The nested Mapper turns IDataRecord rows into clean records with per-column fallbacks,
 * and Reader hands that Mapper to its reader base.
 */
using DejaVu;
using DejaVu.Collections.Generic;
using System;
using System.Data;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Data.SQLite;

namespace SnapPlus.DejaDAL
{
    /// <summary>
    /// OnPropertyChanged, which every setter calls, is not declared here and so comes from the
    /// SnapPlusBase chain.
    /// </summary>
    public class AnimalUnits : SnapPlusBase<AnimalUnits>
    {
        #region " Constructor "

        /// <summary>
        /// CopyTo and the Mapper both use this constructor, so the objects they create start with
        /// UndoVisible true.
        /// </summary>
        public AnimalUnits()
        {
            _AnimalUnits(true);
        }

        public AnimalUnits(bool type)
        {
            _AnimalUnits(type);
        }

        /// <summary>
        /// Field initializers have already run when this executes, so a new record carries a random
        /// ID and default values yet reports IsDirty false until a setter runs.
        /// </summary>
        private void _AnimalUnits(bool type)
        {
            this.IsDirty = false;
            this.UndoVisible = type;
        }

        #endregion

        #region " Properties "

        /// <summary>
        /// Read by every setter to choose a branch.
        /// </summary>
        public bool UndoVisible { get; set; }

        /// <summary>
        /// The initial true never survives construction, because both constructors go through
        /// _AnimalUnits, which sets it to false.
        /// </summary>
        private bool m_isDirty = true;
        public bool IsDirty
        {
            get { return m_isDirty; }
            set { m_isDirty = value; }
        }
        #endregion

        #region " DejVu variables "

        /// <summary>
        /// Each new instance gets its own random Guid, so two fresh records differ by ID until one
        /// is assigned; CopyTo and the Mapper overwrite it.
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
                // Assigning the current value returns at once, so IsDirty and listeners are left
                // untouched.
                if (value != this.m_ID.Value)
                {
                    Guid val = value;
                    // The Guid round-trips through its standard 36-character string form, which
                    // Guid.Parse reads back to the same value.
                    string s = val.ToString();

                    //  Customize the following line for trace information ()
                    string traceValue = GetType().Name + ".ID " + s;
                    if (UndoVisible && s != Guid.Empty.ToString())
                    {
                        m_ID.Value = Guid.Parse(s);
                        IsDirty = true;
                        OnPropertyChanged("ID");
                    }
                    else
                    {
                        m_ID.Value = Guid.Parse(s);
                        IsDirty = true;
                        OnPropertyChanged("ID");
                    }
                }
            }
        }

        /// <summary>
        /// Unlike ID, farmID starts as new Guid(), which equals Guid.Empty, so a record has no farm
        /// until one is assigned.
        /// </summary>
        private UndoRedo<Guid> m_farmID = new UndoRedo<Guid>("farmID", new Guid());
        public Guid farmID
        {
            get
            {
                return m_farmID.Value;
            }
            set
            {
                if (value != this.m_farmID.Value)
                {
                    Guid val = value;
                    string s = val.ToString();

                    //  Customize the following line for trace information ()
                    string traceValue = GetType().Name + ".farmID " + s;
                    if (UndoVisible && s != Guid.Empty.ToString())
                    {
                        m_farmID.Value = Guid.Parse(s);
                        IsDirty = true;
                        OnPropertyChanged("farmID");
                    }
                    else
                    {
                        m_farmID.Value = Guid.Parse(s);
                        IsDirty = true;
                        OnPropertyChanged("farmID");
                    }
                }
            }
        }

        /// <summary>
        /// Integer fields start at 0, so a record built without the Mapper reports 0 for the crop
        /// year and every count.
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
                if (value != this.m_CropYear.Value)
                {

                    //  Customize the following line for trace information ()
                    string traceValue = GetType().Name + ".CropYear " + value;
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

        private UndoRedo<int> m_AnimalCode = new UndoRedo<int>("AnimalCode", 0);
        public int AnimalCode
        {
            get
            {
                return m_AnimalCode.Value;
            }
            set
            {
                if (value != this.m_AnimalCode.Value)
                {

                    //  Customize the following line for trace information ()
                    string traceValue = GetType().Name + ".AnimalCode " + value;
                    if (UndoVisible)
                    {
                        m_AnimalCode.Value = value;
                        IsDirty = true;
                        OnPropertyChanged("AnimalCode");
                    }
                    else
                    {
                        m_AnimalCode.Value = value;
                        IsDirty = true;
                        OnPropertyChanged("AnimalCode");
                    }
                }
            }
        }

        private UndoRedo<string> m_AnimalType = new UndoRedo<string>("AnimalType", "");
        public string AnimalType
        {
            get
            {
                return m_AnimalType.Value;
            }
            set
            {
                if (value != this.m_AnimalType.Value)
                {
                    // The null-coalescing step means this setter never stores null. For example,
                    // with the current value "", assigning null passes the inequality test, stores
                    // "" again, sets IsDirty and raises AnimalType.
                    string truncateValue = value as String ?? "";
                    // Customize the following line for trace information (ToString()).
                    string traceValue = GetType().Name + ".AnimalType " + truncateValue;
                    if (UndoVisible)
                    {
                        m_AnimalType.Value = truncateValue;
                        IsDirty = true;
                        OnPropertyChanged("AnimalType");
                    }
                    else
                    {
                        m_AnimalType.Value = truncateValue;
                        IsDirty = true;
                        OnPropertyChanged("AnimalType");
                    }
                }
            }
        }

        private UndoRedo<int> m_StateNumber = new UndoRedo<int>("StateNumber", 0);
        public int StateNumber
        {
            get
            {
                return m_StateNumber.Value;
            }
            set
            {
                if (value != this.m_StateNumber.Value)
                {

                    //  Customize the following line for trace information ()
                    string traceValue = GetType().Name + ".StateNumber " + value;
                    if (UndoVisible)
                    {
                        m_StateNumber.Value = value;
                        IsDirty = true;
                        OnPropertyChanged("StateNumber");
                    }
                    else
                    {
                        m_StateNumber.Value = value;
                        IsDirty = true;
                        OnPropertyChanged("StateNumber");
                    }
                }
            }
        }

        private UndoRedo<int> m_StateUnits = new UndoRedo<int>("StateUnits", 0);
        public int StateUnits
        {
            get
            {
                return m_StateUnits.Value;
            }
            set
            {
                if (value != this.m_StateUnits.Value)
                {

                    //  Customize the following line for trace information ()
                    string traceValue = GetType().Name + ".StateUnits " + value;
                    if (UndoVisible)
                    {
                        m_StateUnits.Value = value;
                        IsDirty = true;
                        OnPropertyChanged("StateUnits");
                    }
                    else
                    {
                        m_StateUnits.Value = value;
                        IsDirty = true;
                        OnPropertyChanged("StateUnits");
                    }
                }
            }
        }

        private UndoRedo<int> m_FederalNumber = new UndoRedo<int>("FederalNumber", 0);
        public int FederalNumber
        {
            get
            {
                return m_FederalNumber.Value;
            }
            set
            {
                if (value != this.m_FederalNumber.Value)
                {

                    //  Customize the following line for trace information ()
                    string traceValue = GetType().Name + ".FederalNumber " + value;
                    if (UndoVisible)
                    {
                        m_FederalNumber.Value = value;
                        IsDirty = true;
                        OnPropertyChanged("FederalNumber");
                    }
                    else
                    {
                        m_FederalNumber.Value = value;
                        IsDirty = true;
                        OnPropertyChanged("FederalNumber");
                    }
                }
            }
        }

        private UndoRedo<int> m_FederalUnits = new UndoRedo<int>("FederalUnits", 0);
        public int FederalUnits
        {
            get
            {
                return m_FederalUnits.Value;
            }
            set
            {
                if (value != this.m_FederalUnits.Value)
                {

                    //  Customize the following line for trace information ()
                    string traceValue = GetType().Name + ".FederalUnits " + value;
                    if (UndoVisible)
                    {
                        m_FederalUnits.Value = value;
                        IsDirty = true;
                        OnPropertyChanged("FederalUnits");
                    }
                    else
                    {
                        m_FederalUnits.Value = value;
                        IsDirty = true;
                        OnPropertyChanged("FederalUnits");
                    }
                }
            }
        }
        #endregion

        #region " Methods "
        /// <summary>
        /// Replaces a null AnimalType with "" through the setter, so the record is marked dirty
        /// only when a replacement happens.
        /// </summary>
        public void Validate() {
            if (this.AnimalType == null) this.AnimalType = "";
        }

        /// <summary>
        /// Returns true when obj was appended as new and false when it was merged. For example,
        /// with three list entries sharing obj.ID, obj's values are copied onto the first, the
        /// other two are passed to Delete, Save runs, and the result is false. With no match, obj
        /// is simply added. A true save argument adds one more Save call in either case.
        /// </summary>
        public bool AddToList(AnimalUnits obj, bool save)
        {
            // Matching is by ID alone. FindAll returns a separate List, so the loop below indexes
            // this snapshot rather than the shared list.
            List<AnimalUnits> items = DataAccess.Data.AnimalUnitsList.FindAll(f => f.ID.Equals(obj.ID));
            var count = items.Count;
            if (count == 0)
            {
                //add new as undo
                DataAccess.Data.AnimalUnitsList.Add(obj);
            }
            else
            {
                AnimalUnits d = items[0];
                // Passing d.ID keeps the existing entry's ID while every other field comes from
                // obj. CopyTo returns the same instance it was given, so the entry already in the
                // list is updated in place.
                d = obj.CopyTo(d.ID, d);

                if (count > 0)
                {
                    // Starting at index 1 spares the entry that just received obj's values.
                    for (int i = 1; i < count; i++)
                    {
                        //add to the stack for deleting later when save is called
                        DataAccess.Data.Delete(items[i]);
                    }
                    // Runs whenever duplicates were found, whatever the save argument says.
                    DataAccess.Data.Save(typeof(AnimalUnits), false);
                }
            }
            if (save)
            {
                DataAccess.Data.Save(typeof(AnimalUnits), false);
            }
            // count still holds the number of matches from before any merge or deletion.
            return (count == 0);
        }

        /// <summary>
        /// Copies all nine fields through the setters, so the target is marked dirty and raises a
        /// notification for each field that changed. A null target gets a new instance. A non-empty
        /// objID then replaces the copied ID: source ID A with objID B leaves the target with B,
        /// while objID equal to Guid.Empty leaves A.
        /// </summary>
        public AnimalUnits CopyTo(Guid objID, AnimalUnits obj)
        {

            if (obj == null)
            {
                obj = new AnimalUnits();
            }
            // ID is copied first and may be replaced at the end, so the target can raise two ID
            // notifications in one call.
            obj.ID = this.ID;
            obj.farmID = this.farmID;
            obj.CropYear = this.CropYear;
            obj.AnimalCode = this.AnimalCode;
            obj.AnimalType = this.AnimalType;
            obj.StateNumber = this.StateNumber;
            obj.StateUnits = this.StateUnits;
            obj.FederalNumber = this.FederalNumber;
            obj.FederalUnits = this.FederalUnits;

            if (!objID.Equals(Guid.Empty))
            {
                obj.ID = objID;
            }
            return obj;
        }

        /// <summary>
        /// Only an object of exactly the same runtime type can be equal, so an instance of a
        /// derived type never equals a base instance. The string comparison of AnimalType is by
        /// value.
        /// </summary>
        public override bool Equals(object obj)
        {
            // If parameter is null return false.
            if (obj == null || GetType() != obj.GetType())
            {
                return false;
            }

            if (this.ID != ((AnimalUnits)obj).ID) return false;
            if (this.farmID != ((AnimalUnits)obj).farmID) return false;
            if (this.CropYear != ((AnimalUnits)obj).CropYear) return false;
            if (this.AnimalCode != ((AnimalUnits)obj).AnimalCode) return false;
            if (this.AnimalType != ((AnimalUnits)obj).AnimalType) return false;
            if (this.StateNumber != ((AnimalUnits)obj).StateNumber) return false;
            if (this.StateUnits != ((AnimalUnits)obj).StateUnits) return false;
            if (this.FederalNumber != ((AnimalUnits)obj).FederalNumber) return false;
            if (this.FederalUnits != ((AnimalUnits)obj).FederalUnits) return false;

            return true;
        }

        /// <summary>
        /// Objects that are equal share an ID and so share a hash code. Assigning a new ID changes
        /// the hash code.
        /// </summary>
        public override int GetHashCode()
        {
            // Return the the ID for uniqueness.
            return ID.GetHashCode();
        }

        #endregion


        #region " Mapper "

        /// <summary>
        /// Converts one data row into an AnimalUnits. Each column is read inside its own try block,
        /// so a missing column falls back to a default instead of aborting the row.
        /// </summary>
        private class Mapper : global::DejaDAL.Abstract.MapperBase<AnimalUnits>
        {
            protected override AnimalUnits Map(IDataRecord record)
            {
                try
                {
                    var item = new AnimalUnits();
                    string s = null;

                    Guid guid;
                    try
                    {
                        // The IDataRecord indexer throws for an unknown column name. Here that
                        // fallback produces a new random Guid, whereas a missing farmID falls back
                        // to Guid.Empty.
                        s = record["ID"].ToString();
                    }
                    catch
                    {
                        s = Guid.NewGuid().ToString();
                    }
                    // Values shorter than 36 characters, such as the "" a DBNull converts to,
                    // become Guid.Empty, so a NULL ID column yields Guid.Empty. A longer string
                    // that TryParse rejects leaves the random Guid set by the constructor.
                    if (s.Length < 36) s = Guid.Empty.ToString();
                    if (Guid.TryParse(s, out guid))
                    {
                        item.ID = guid;
                    }

                    try
                    {
                        s = record["farmID"].ToString();
                    }
                    catch
                    {
                        s = Guid.Empty.ToString();
                    }
                    // A missing, NULL or short farmID gives Guid.Empty; an unparseable longer
                    // value leaves the default, which is also empty.
                    if (s.Length < 36) s = Guid.Empty.ToString();
                    if (Guid.TryParse(s, out guid))
                    {
                        item.farmID = guid;
                    }
                    //=========================================================================
                    // CropYear: Bank data type of int
                    //=========================================================================

                    try
                    {
                        s = record["CropYear"].ToString();
                    }
                    catch
                    {
                        s = 0.ToString();
                    }
                    // A missing column yields "0" and so 0. A NULL column converts to "", which
                    // Convert.ToInt32 rejects with a FormatException that ends Map. The same holds
                    // for the integer columns below.
                    item.CropYear = Convert.ToInt32(s);
                    //=========================================================================
                    // AnimalCode: Bank data type of int
                    //=========================================================================

                    try
                    {
                        s = record["AnimalCode"].ToString();
                    }
                    catch
                    {
                        s = 0.ToString();
                    }
                    item.AnimalCode = Convert.ToInt32(s);
                    //=========================================================================
                    // AnimalType
                    //=========================================================================

                    try
                    {
                        s = record["AnimalType"].ToString();
                    }
                    catch
                    {
                        s = (String.Empty);
                    }
                    // A NULL AnimalType arrives as "" and a missing one as String.Empty, so either
                    // way the field is empty rather than null.
                    item.AnimalType = s;
                    //=========================================================================
                    // StateNumber: Bank data type of int
                    //=========================================================================

                    try
                    {
                        s = record["StateNumber"].ToString();
                    }
                    catch
                    {
                        s = 0.ToString();
                    }
                    item.StateNumber = Convert.ToInt32(s);
                    //=========================================================================
                    // StateUnits: Bank data type of int
                    //=========================================================================

                    try
                    {
                        s = record["StateUnits"].ToString();
                    }
                    catch
                    {
                        s = 0.ToString();
                    }
                    item.StateUnits = Convert.ToInt32(s);
                    //=========================================================================
                    // FederalNumber: Bank data type of int
                    //=========================================================================

                    try
                    {
                        s = record["FederalNumber"].ToString();
                    }
                    catch
                    {
                        s = 0.ToString();
                    }
                    item.FederalNumber = Convert.ToInt32(s);
                    //=========================================================================
                    // FederalUnits: Bank data type of int
                    //=========================================================================

                    try
                    {
                        s = record["FederalUnits"].ToString();
                    }
                    catch
                    {
                        s = 0.ToString();
                    }
                    item.FederalUnits = Convert.ToInt32(s);
                    // Every assignment above went through a setter and marked the item dirty, so
                    // this reset makes a freshly loaded record start clean.
                    item.IsDirty = false;
                    return item;
                }
                catch
                {
                    throw;
                }
            }

            /// <summary>
            /// Reads the reader to its end and maps each row in order. An exception from Map
            /// propagates, so no partial list is returned. The reader is passed to Map as an
            /// IDataRecord, which IDataReader extends.
            /// </summary>
            public UndoRedoList<AnimalUnits> MapAll(IDataReader reader)
            {
                var items = new UndoRedoList<AnimalUnits>();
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
        #endregion

        #region " Reader "

        /// <summary>
        /// Supplies the private Mapper to the shared reader base, which has no other way to reach
        /// it. A new Mapper is created on each GetMapper call.
        /// </summary>
        public class Reader : SnapPlusReaderBase<AnimalUnits>
        {
            protected override global::DejaDAL.Abstract.MapperBase<AnimalUnits> GetMapper()
            {
                return new Mapper();
            }

            /// <summary>
            /// Leaves ConnectionString at whatever the base class provides.
            /// </summary>
            public Reader() { }

            /// <summary>
            /// Stores the given connection string on the base property before any read takes place.
            /// </summary>
            public Reader(string connectionString)
            {
                this.ConnectionString = connectionString;
            }

        }
        #endregion

    }
}

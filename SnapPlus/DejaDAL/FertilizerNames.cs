/*
 * Holds one named fertilizer entry for a farm, with two boolean flags, and keeps each data value
 * in an UndoRedo<T> wrapper. A property setter does something only when the new value differs from
 * the stored one: it logs the change through the base class, stores the value, sets IsDirty and
 * raises a property-change notification. AddToList merges an entity into the shared
 * DataAccess.Data.FertilizerNamesList by ID and then saves. CopyTo and Equals cover all five
 * fields. The nested Mapper turns each data row into an entity, using defaults for unreadable
 * columns and clearing IsDirty at the end, and Reader supplies that Mapper to its base.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using System.Data;

using DejaVu;
using DejaVu.Collections.Generic;

using DejaDAL.Abstract;

namespace SnapPlus.DejaDAL
{
    #region C# Source

    /// <summary>
    /// Class that represents the FertilizerNames data entity.
    /// </summary>
    public class FertilizerNames: SnapPlusBase<FertilizerNames>
    {   
        #region Attributes



        /// <summary>
        /// Starts as true, but both constructors clear it, so a new entity begins clean. It is a
        /// plain bool outside the UndoRedo wrappers.
        /// </summary>
        bool m_isDirty = true;
        /// <summary>
        /// A new entity gets a fresh random ID unless a setter, CopyTo or the Mapper replaces it.
        /// farmID starts empty, and Name starts as "missing", the same placeholder that Validate
        /// uses.
        /// </summary>
        private UndoRedo<Guid> m_ID = new UndoRedo<Guid>("ID", System.Guid.NewGuid());
        private UndoRedo<Guid> m_farmID = new UndoRedo<Guid>("farmID", System.Guid.Empty);
        private UndoRedo<String> m_Name = new UndoRedo<String>("Name", "missing");
        private UndoRedo<bool> m_Nitrification = new UndoRedo<bool>("Nitrification", false);
        private UndoRedo<bool> m_SlowRelease = new UndoRedo<bool>("SlowRelease", false);
        #endregion

		
		#region Constructors

        /// <summary>
        /// Constructor, undoable on/off
        /// </summary>
        public FertilizerNames():this(true)
        {
		}
        /// <summary>
        /// Constructor, undoable on/off
        /// </summary>
        /// <param name="type">undoable on/off</param>
		public FertilizerNames(bool type)
  		{
			_FertilizerNames(type);
		}
        /// <summary>
        /// Runs after the field initializers have set m_isDirty to true, and resets it so a newly
        /// built entity is not reported as changed.
        /// </summary>
        private void _FertilizerNames(bool type)
        {
            this.IsDirty = false;
            this.UndoVisible = type;
        }
		#endregion	

        #region Interface

        public Boolean UndoVisible { get; set; }

        /// <summary>
        /// Every property setter sets this to true when a value really changes. The constructors
        /// and Mapper.Map clear it.
        /// </summary>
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

        public Guid ID
        {
            get
            {
                return m_ID.Value;
            }
            set
            {
                // Assigning the current ID does nothing here: no log entry, no dirty flag and no
                // notification.
                if (value != m_ID.Value)
                {
                    // The Guid is turned into text for the log entry and parsed back before
                    // storing, so the stored value equals the one passed in.
                    String newID = value.ToString();
                    // The log text is the runtime type name, ".ID " and the new value in Guid text
                    // form.
                    logChange(this.GetType().Name + ".ID " + newID);
                    if (this.UndoVisible && newID != Guid.Empty.ToString())
                    {
                        m_ID.Value = Guid.Parse(newID);
                        this.IsDirty = true;
                        OnPropertyChanged("ID");
                    }
                    else
                    {
                        m_ID.Value = Guid.Parse(newID);
                        this.IsDirty = true;
                        OnPropertyChanged("ID");
                    }
                }
            }
        }
        public Guid farmID
        {
            get
            {
                return m_farmID.Value;
            }
            set
            {
                // Guid.Empty is accepted like any other farmID. Only an unchanged value is
                // ignored.
                if (value != m_farmID.Value)
                {
                    String newID = value.ToString();
                    logChange(this.GetType().Name + ".farmID " + newID);
                    if (this.UndoVisible && newID != Guid.Empty.ToString())
                    {
                        m_farmID.Value = Guid.Parse(newID);
                        this.IsDirty = true;
                        OnPropertyChanged("farmID");
                    }
                    else
                    {
                        m_farmID.Value = Guid.Parse(newID);
                        this.IsDirty = true;
                        OnPropertyChanged("farmID");
                    }
                }
            }
        }
        public String Name
        {
            get
            {
                return m_Name.Value;
            }
            set
            {
                if (value != m_Name.Value)
                {
                    // A null Name is stored as an empty string. The inequality test runs on the
                    // raw value, so setting null while Name is already "" still logs and marks the
                    // entity dirty.
                    String newName = value ?? ""; 
                    logChange(this.GetType().Name + ".Name " + newName);
                    if (this.UndoVisible)
                    {
                        m_Name.Value = newName;
                        this.IsDirty = true;
                        OnPropertyChanged("Name");
                    }
                    else
                    {
                        m_Name.Value = newName;
                        this.IsDirty = true;
                        OnPropertyChanged("Name");
                    }
                }
            }
        }
        public bool Nitrification
        {
            get
            {
                return m_Nitrification.Value;
            }
            set
            {
                if (value != m_Nitrification.Value)
                {
                    // The log text uses bool.ToString, so it ends in "True" or "False".
                    logChange(this.GetType().Name + ".Nitrification " + value.ToString());
                    if (this.UndoVisible)
                    {
                        m_Nitrification.Value = value;
                        this.IsDirty = true;
                        OnPropertyChanged("Nitrification");
                    }
                    else
                    {
                        m_Nitrification.Value = value;
                        this.IsDirty = true;
                        OnPropertyChanged("Nitrification");
                    }
                }
            }
        }
        public bool SlowRelease
        {
            get
            {
                return m_SlowRelease.Value;
            }
            set
            {
                if (value != m_SlowRelease.Value)
                {
                    logChange(this.GetType().Name + ".SlowRelease " + value.ToString());
                    if (this.UndoVisible)
                    {
                        m_SlowRelease.Value = value;
                        this.IsDirty = true;
                        OnPropertyChanged("SlowRelease");
                    }
                    else
                    {
                        m_SlowRelease.Value = value;
                        this.IsDirty = true;
                        OnPropertyChanged("SlowRelease");
                    }
                }
            }
        }
		
		#endregion
        public void Validate()
        {   
			#region "fertilizer"

            // The null test must come first because Name.Length would throw on null. Both
            // replacements go through the setter, so they log and mark the entity dirty.
            if (Name == null) Name = "missing";
            if (Name.Length == 0) Name = "missing";
            #endregion
        }
        /// <summary>
        /// Inserts obj into the shared list by ID, or merges it into an entry already there.
        /// Returns true only when obj was appended as a new entry.
        /// </summary>
        public bool AddToList(FertilizerNames obj, bool save)
        {
            // Collects every list entry that shares obj's ID, so any duplicates are found
            // together.
            var v1 = DataAccess.Data.FertilizerNamesList.FindAll(delegate(FertilizerNames f) { return f.ID.Equals(obj.ID) ; });
            int n = v1.Count;
            if (n == 0)
                DataAccess.Data.FertilizerNamesList.Add(obj);
            else
            {
                // The first match is updated in place. CopyTo writes obj's values into it and then
                // restores its own ID, so the object already in the list keeps its identity.
                // Assigning to v0 only rebinds the local variable.
                FertilizerNames v0 = v1[0];
                v0 = obj.CopyTo(v0.ID, v0);
            }
            // Example: three entries with obj's ID give n = 3. The first gets obj's values,
            // entries 1 and 2 are deleted, and the type is saved even when save is false.
            if (n > 0)
            {
                for (int i = 1; i < n; i++)
                    DataAccess.Data.Delete(v1[i]);
                DataAccess.Data.Save(typeof(FertilizerNames), false);
            }
            // When save is true and a match existed, Save runs a second time here.
            if (save)
                DataAccess.Data.Save(typeof(FertilizerNames), false);
            return n == 0;
        }
        /// <summary>
        /// Writes through the public setters, so each field that differs on the target is logged,
        /// marks the target dirty and raises its notification. A null target is replaced by a new
        /// undoable entity, which is returned.
        /// </summary>
        public FertilizerNames CopyTo(Guid objID, FertilizerNames obj)
        {
            if (obj == null) obj = new FertilizerNames();
            // ID is copied first. When objID is Guid.Empty the copied ID stays; any other objID
            // replaces it afterwards.
            obj.ID = this.ID;
            obj.farmID = this.farmID;
            obj.Name = this.Name;
            obj.Nitrification = this.Nitrification;
            obj.SlowRelease = this.SlowRelease;
            if (!objID.Equals(Guid.Empty)) obj.ID = objID; // used to change the ID for child objects
            return obj;
        }
        public override bool Equals(object obj)
        {
            // The runtime types must match exactly, so a subclass instance never equals a
            // FertilizerNames. Name is compared by string value.
            if (obj == null || GetType() != obj.GetType()) return false;
            return
                 this.ID == ((FertilizerNames)obj).ID &&
                this.farmID == ((FertilizerNames)obj).farmID &&
                this.Name == ((FertilizerNames)obj).Name &&
                this.Nitrification == ((FertilizerNames)obj).Nitrification &&
                this.SlowRelease == ((FertilizerNames)obj).SlowRelease;
        }
        public override int GetHashCode()
        {
            // Hashes only ID, which agrees with Equals because equal entities share an ID.
            // Changing ID changes the hash, so an entity should not get a new ID while it sits in
            // a hash-based collection.
            return ID.GetHashCode();
        }

        
		#region Mapper

        /// <summary>
        /// Each column read is wrapped so that a column that cannot be read falls back to a
        /// default. Text that cannot be converted still throws out of Map.
        /// </summary>
        class Mapper : MapperBase<FertilizerNames>
        {
            protected override FertilizerNames Map(IDataRecord record)
            {
                try
                {
			        // Built with the undoable constructor, so each assignment below goes through
			        // the logging setters.
			        FertilizerNames FertilizerNames = new FertilizerNames();
			        string sField = null;
                    Guid gField = new Guid();
		        
                    #region FertilizerNames

                    // A column that cannot be read gets a fresh random ID. A null value (DBNull
                    // prints as "") is shorter than 36 characters and becomes Guid.Empty, and so
                    // does a 32-digit Guid written without hyphens.
                    try { sField = record["ID"].ToString(); }
                    catch { sField = System.Guid.NewGuid().ToString(); }
                    if (sField.Length < 36) sField = Guid.Empty.ToString();
                    // If TryParse fails, the random ID from the constructor is kept.
                    if (Guid.TryParse(sField, out gField)) FertilizerNames.ID = gField;
                    
                    try { sField = record["farmID"].ToString(); }
                    catch { sField = Guid.Empty.ToString(); }
                    if (sField.Length < 36) sField = Guid.Empty.ToString();
                    if (Guid.TryParse(sField, out gField)) FertilizerNames.farmID = gField;
                     
				    try { sField = record["Name"].ToString(); }
                    catch { sField = "missing"; }
                    // A column that cannot be read gives "missing", but a null value gives "".
                    // Formatting with "{0}" returns the text unchanged.
                    FertilizerNames.Name = String.Format("{0}", sField);
					
				    try { sField = record["Nitrification"].ToString(); }
                    catch { sField = "false"; }
                    // Convert.ToBoolean accepts only "True" or "False" text in any case. A value
                    // such as "1", or a null read as "", throws FormatException, and Map rethrows
                    // it.
                    FertilizerNames.Nitrification = Convert.ToBoolean(sField);
					
				    try { sField = record["SlowRelease"].ToString(); }
                    catch { sField = "false"; }
                    FertilizerNames.SlowRelease = Convert.ToBoolean(sField);
					#endregion

				    // Clears the dirty flag that the setters above raised, so a row that has just
				    // been loaded counts as unchanged.
				    FertilizerNames.IsDirty = false;
				    
                    return FertilizerNames;
                }
                catch
                {
                    throw;
                }
            }
            /// <summary>
            /// Reads rows until the reader is exhausted and makes one entity per row. An exception
            /// on any row abandons the whole list.
            /// </summary>
            public UndoRedoList<FertilizerNames> MapAll(IDataReader reader)
            {
		        UndoRedoList<FertilizerNames> FertilizerNamesList = new UndoRedoList<FertilizerNames>();
                while (reader.Read())
                {
                    try
                    {
                        FertilizerNamesList.Add(Map(reader));
                    }
                    catch
                    {
                        throw;
                    }
                }
                return FertilizerNamesList;
            }
        }
		#endregion
		#region Reader

        /// <summary>
        /// Gives SnapPlusReaderBase the Mapper for this type. The second constructor puts the given
        /// text into ConnectionString.
        /// </summary>
        public class Reader : SnapPlusReaderBase<FertilizerNames>
        {   
            protected override MapperBase<FertilizerNames> GetMapper()
            {
                // Returns a new Mapper on each call.
                return new FertilizerNames.Mapper();
            }
            public Reader(): base() { }
            public Reader(string connectionString) : base() { this.ConnectionString = connectionString; }
        }
		
		#endregion
    }
    #endregion
}

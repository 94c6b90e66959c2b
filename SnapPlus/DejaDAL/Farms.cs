/*
 * Holds one farm record as a set of undo-tracked values and moves it between database rows, other
 * instances and a shared in-memory list. Every property setter ignores a value equal to the
 * current one; otherwise it logs the new value, stores it, sets IsDirty and raises a change
 * notification, and string setters store null as "". The nested Mapper builds an instance from a
 * data record column by column, substituting a fallback when a column can't be read, then clears
 * IsDirty. AddToList merges an instance into DataAccess.Data.FarmsList by ID using CopyTo, and
 * Equals compares every column while GetHashCode uses only ID.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using DejaDAL.Abstract;
using System.Data;
using DejaVu;
using DejaVu.Collections.Generic;
using Dapper;
using SnapPlus.Abstract;

namespace SnapPlus.DejaDAL {
    public class Farms: SnapPlusBase<Farms> {
        /// <summary>
        /// A parameterless construction passes true, so instances built by CopyTo and by the Mapper
        /// both have UndoVisible set.
        /// </summary>
        public Farms() {
            _Farms(true);
        }

        public Farms(Boolean type) {
            _Farms(type);
        }

        /// <summary>
        /// Field initializers run before this body, so an instance starts with m_isDirty true and
        /// this resets it to false; a fresh, unedited object is therefore not dirty.
        /// </summary>
        void _Farms(Boolean type) {
			this.IsDirty = false;
			this.UndoVisible = type;
        }

		/// <summary>
		/// Set only by the constructors here; each setter tests it before storing.
		/// </summary>
		public Boolean UndoVisible { get; set; }

		/// <summary>
		/// Any successful property assignment sets this to true, including assignments made by
		/// CopyTo, Validate and the Mapper, so readers must clear it after populating.
		/// </summary>
		private Boolean m_isDirty = true;
        public Boolean IsDirty {
            get { return m_isDirty; }
            set { m_isDirty = value; }
        }

#region Properties
		// <summary>
		// unique key value
		// </summary>
		private UndoRedo<Guid>  m_ID = new UndoRedo<Guid>("ID", Guid.NewGuid());
        /// <summary>
        /// The field default is Guid.NewGuid(), so every new instance gets its own key until a copy
        /// or a mapped row overwrites it.
        /// </summary>
        public Guid ID {
            get { return m_ID.Value; }
			set {
				if (value != m_ID.Value) {
					// The value is turned into text and parsed back with Guid.Parse before
					// storing; for any Guid this yields the same value.
					String s = value.ToString();
					Debug.WriteLine(GetType().Name + ".ID " + s);
					if (this.UndoVisible && s != Guid.Empty.ToString()) {
						m_ID.Value = Guid.Parse(s);
						this.IsDirty = true;
						OnPropertyChanged("ID");
					} else {
						m_ID.Value = Guid.Parse(s);
						this.IsDirty = true;
						OnPropertyChanged("ID");
					}
				}
			}
        }

		// <summary>
		// database table columns and their default values
		// </summary>
		private UndoRedo<String> m_Name = new UndoRedo<String>("Name", "missing");
        /// <summary>
        /// Default is "missing". Because the inequality test runs before null becomes "", assigning
        /// null while "" is stored still passes the test, stores "" again, sets IsDirty and raises
        /// the notification.
        /// </summary>
        public String Name {
            get { return m_Name.Value; }
			set {
				if (value != m_Name.Value) {
					String s = value;
					if (s == null) {
						s = "";
					}
					Debug.WriteLine(GetType().Name + ".Name " + s);
					if (this.UndoVisible) {
						m_Name.Value = s;
						this.IsDirty = true;
						OnPropertyChanged("Name");
					} else {
						m_Name.Value = s;
						this.IsDirty = true;
						OnPropertyChanged("Name");
					}
				}
			}
        }

		// <summary>
		// database table columns and their default values
		// </summary>
		private UndoRedo<String> m_CreateDate = new UndoRedo<String>("CreateDate", "1980-01-01");
        /// <summary>
        /// Kept as plain text with default "1980-01-01"; no date parsing or format check happens
        /// here, so any string is accepted.
        /// </summary>
        public String CreateDate {
            get { return m_CreateDate.Value; }
			set {
				if (value != m_CreateDate.Value) {
					String s = value;
					if (s == null) {
						s = "";
					}
					Debug.WriteLine(GetType().Name + ".CreateDate " + s);
					if (this.UndoVisible) {
						m_CreateDate.Value = s;
						this.IsDirty = true;
						OnPropertyChanged("CreateDate");
					} else {
						m_CreateDate.Value = s;
						this.IsDirty = true;
						OnPropertyChanged("CreateDate");
					}
				}
			}
        }

		// <summary>
		// database table columns and their default values
		// </summary>
		private UndoRedo<String> m_NarrativeDate = new UndoRedo<String>("NarrativeDate", "");
        public String NarrativeDate {
            get { return m_NarrativeDate.Value; }
			set {
				if (value != m_NarrativeDate.Value) {
					String s = value;
					if (s == null) {
						s = "";
					}
					Debug.WriteLine(GetType().Name + ".NarrativeDate " + s);
					if (this.UndoVisible) {
						m_NarrativeDate.Value = s;
						this.IsDirty = true;
						OnPropertyChanged("NarrativeDate");
					} else {
						m_NarrativeDate.Value = s;
						this.IsDirty = true;
						OnPropertyChanged("NarrativeDate");
					}
				}
			}
        }

		// <summary>
		// database table columns and their default values
		// </summary>
		private UndoRedo<String> m_FsaCode = new UndoRedo<String>("FsaCode", "");
        public String FsaCode {
            get { return m_FsaCode.Value; }
			set {
				if (value != m_FsaCode.Value) {
					String s = value;
					if (s == null) {
						s = "";
					}
					Debug.WriteLine(GetType().Name + ".FsaCode " + s);
					if (this.UndoVisible) {
						m_FsaCode.Value = s;
						this.IsDirty = true;
						OnPropertyChanged("FsaCode");
					} else {
						m_FsaCode.Value = s;
						this.IsDirty = true;
						OnPropertyChanged("FsaCode");
					}
				}
			}
        }

		// <summary>
		// database table columns and their default values
		// </summary>
		private UndoRedo<Int32> m_CommandLineMode = new UndoRedo<Int32>("CommandLineMode", 0);
        /// <summary>
        /// Stored as given with no range check; the Mapper fills it from the column text via
        /// Convert.ToInt32.
        /// </summary>
        public Int32 CommandLineMode {
            get { return m_CommandLineMode.Value; }
			set {
				if (value != m_CommandLineMode.Value) {
					Debug.WriteLine(GetType().Name + ".CommandLineMode " + value.ToString());
					if (this.UndoVisible) {
						m_CommandLineMode.Value = value;
						this.IsDirty = true;
						OnPropertyChanged("CommandLineMode");
					} else {
						m_CommandLineMode.Value = value;
						this.IsDirty = true;
						OnPropertyChanged("CommandLineMode");
					}
				}
			}
        }

		// <summary>
		// database table columns and their default values
		// </summary>
		private UndoRedo<Int32> m_ExtendedCredits = new UndoRedo<Int32>("ExtendedCredits", 0);
        public Int32 ExtendedCredits {
            get { return m_ExtendedCredits.Value; }
			set {
				if (value != m_ExtendedCredits.Value) {
					Debug.WriteLine(GetType().Name + ".ExtendedCredits " + value.ToString());
					if (this.UndoVisible) {
						m_ExtendedCredits.Value = value;
						this.IsDirty = true;
						OnPropertyChanged("ExtendedCredits");
					} else {
						m_ExtendedCredits.Value = value;
						this.IsDirty = true;
						OnPropertyChanged("ExtendedCredits");
					}
				}
			}
        }

		// <summary>
		// database table columns and their default values
		// </summary>
		private UndoRedo<Boolean> m_IsCafo = new UndoRedo<Boolean>("IsCafo", false);
        /// <summary>
        /// Boolean columns are read through Mapper.ParseBoolean, so stored text like "1", "0" or
        /// "True" all arrive here as bool.
        /// </summary>
        public Boolean IsCafo {
            get { return m_IsCafo.Value; }
			set {
				if (value != m_IsCafo.Value) {
					Debug.WriteLine(GetType().Name + ".IsCafo " + value.ToString());
					if (this.UndoVisible) {
						m_IsCafo.Value = value;
						this.IsDirty = true;
						OnPropertyChanged("IsCafo");
					} else {
						m_IsCafo.Value = value;
						this.IsDirty = true;
						OnPropertyChanged("IsCafo");
					}
				}
			}
        }

		// <summary>
		// database table columns and their default values
		// </summary>
		private UndoRedo<Int32> m_SWQMASpreadingStrategy = new UndoRedo<Int32>("SWQMASpreadingStrategy", 0);
        public Int32 SWQMASpreadingStrategy {
            get { return m_SWQMASpreadingStrategy.Value; }
			set {
				if (value != m_SWQMASpreadingStrategy.Value) {
					Debug.WriteLine(GetType().Name + ".SWQMASpreadingStrategy " + value.ToString());
					if (this.UndoVisible) {
						m_SWQMASpreadingStrategy.Value = value;
						this.IsDirty = true;
						OnPropertyChanged("SWQMASpreadingStrategy");
					} else {
						m_SWQMASpreadingStrategy.Value = value;
						this.IsDirty = true;
						OnPropertyChanged("SWQMASpreadingStrategy");
					}
				}
			}
        }

		// <summary>
		// database table columns and their default values
		// </summary>
		private UndoRedo<Int32> m_SWQMASpreadingStrategyP = new UndoRedo<Int32>("SWQMASpreadingStrategyP", 0);
        public Int32 SWQMASpreadingStrategyP {
            get { return m_SWQMASpreadingStrategyP.Value; }
			set {
				if (value != m_SWQMASpreadingStrategyP.Value) {
					Debug.WriteLine(GetType().Name + ".SWQMASpreadingStrategyP " + value.ToString());
					if (this.UndoVisible) {
						m_SWQMASpreadingStrategyP.Value = value;
						this.IsDirty = true;
						OnPropertyChanged("SWQMASpreadingStrategyP");
					} else {
						m_SWQMASpreadingStrategyP.Value = value;
						this.IsDirty = true;
						OnPropertyChanged("SWQMASpreadingStrategyP");
					}
				}
			}
        }

		// <summary>
		// database table columns and their default values
		// </summary>
		private UndoRedo<Int32> m_SWQMASpreadingStrategyMask = new UndoRedo<Int32>("SWQMASpreadingStrategyMask", 0);
        /// <summary>
        /// Held as a plain Int32 like the other integer columns; nothing in this class reads or
        /// tests individual bits.
        /// </summary>
        public Int32 SWQMASpreadingStrategyMask {
            get { return m_SWQMASpreadingStrategyMask.Value; }
			set {
				if (value != m_SWQMASpreadingStrategyMask.Value) {
					Debug.WriteLine(GetType().Name + ".SWQMASpreadingStrategyMask " + value.ToString());
					if (this.UndoVisible) {
						m_SWQMASpreadingStrategyMask.Value = value;
						this.IsDirty = true;
						OnPropertyChanged("SWQMASpreadingStrategyMask");
					} else {
						m_SWQMASpreadingStrategyMask.Value = value;
						this.IsDirty = true;
						OnPropertyChanged("SWQMASpreadingStrategyMask");
					}
				}
			}
        }

		// <summary>
		// database table columns and their default values
		// </summary>
		private UndoRedo<Int32> m_RateCalibrationMask = new UndoRedo<Int32>("RateCalibrationMask", 0);
        public Int32 RateCalibrationMask {
            get { return m_RateCalibrationMask.Value; }
			set {
				if (value != m_RateCalibrationMask.Value) {
					Debug.WriteLine(GetType().Name + ".RateCalibrationMask " + value.ToString());
					if (this.UndoVisible) {
						m_RateCalibrationMask.Value = value;
						this.IsDirty = true;
						OnPropertyChanged("RateCalibrationMask");
					} else {
						m_RateCalibrationMask.Value = value;
						this.IsDirty = true;
						OnPropertyChanged("RateCalibrationMask");
					}
				}
			}
        }

		// <summary>
		// database table columns and their default values
		// </summary>
		private UndoRedo<Int32> m_PManagementStrategy = new UndoRedo<Int32>("PManagementStrategy", 0);
        public Int32 PManagementStrategy {
            get { return m_PManagementStrategy.Value; }
			set {
				if (value != m_PManagementStrategy.Value) {
					Debug.WriteLine(GetType().Name + ".PManagementStrategy " + value.ToString());
					if (this.UndoVisible) {
						m_PManagementStrategy.Value = value;
						this.IsDirty = true;
						OnPropertyChanged("PManagementStrategy");
					} else {
						m_PManagementStrategy.Value = value;
						this.IsDirty = true;
						OnPropertyChanged("PManagementStrategy");
					}
				}
			}
        }

		// <summary>
		// database table columns and their default values
		// </summary>
		private UndoRedo<Boolean> m_SoilLossOnly = new UndoRedo<Boolean>("SoilLossOnly", false);
        public Boolean SoilLossOnly {
            get { return m_SoilLossOnly.Value; }
			set {
				if (value != m_SoilLossOnly.Value) {
					Debug.WriteLine(GetType().Name + ".SoilLossOnly " + value.ToString());
					if (this.UndoVisible) {
						m_SoilLossOnly.Value = value;
						this.IsDirty = true;
						OnPropertyChanged("SoilLossOnly");
					} else {
						m_SoilLossOnly.Value = value;
						this.IsDirty = true;
						OnPropertyChanged("SoilLossOnly");
					}
				}
			}
        }

		// <summary>
		// database table columns and their default values
		// </summary>
		private UndoRedo<String> m_ConcFlowNotes = new UndoRedo<String>("ConcFlowNotes", "");
        public String ConcFlowNotes {
            get { return m_ConcFlowNotes.Value; }
			set {
				if (value != m_ConcFlowNotes.Value) {
					String s = value;
					if (s == null) {
						s = "";
					}
					Debug.WriteLine(GetType().Name + ".ConcFlowNotes " + s);
					if (this.UndoVisible) {
						m_ConcFlowNotes.Value = s;
						this.IsDirty = true;
						OnPropertyChanged("ConcFlowNotes");
					} else {
						m_ConcFlowNotes.Value = s;
						this.IsDirty = true;
						OnPropertyChanged("ConcFlowNotes");
					}
				}
			}
        }

		// <summary>
		// database table columns and their default values
		// </summary>
		private UndoRedo<String> m_Notes = new UndoRedo<String>("Notes", "");
        public String Notes {
            get { return m_Notes.Value; }
			set {
				if (value != m_Notes.Value) {
					String s = value;
					if (s == null) {
						s = "";
					}
					Debug.WriteLine(GetType().Name + ".Notes " + s);
					if (this.UndoVisible) {
						m_Notes.Value = s;
						this.IsDirty = true;
						OnPropertyChanged("Notes");
					} else {
						m_Notes.Value = s;
						this.IsDirty = true;
						OnPropertyChanged("Notes");
					}
				}
			}
        }

		// <summary>
		// database table columns and their default values
		// </summary>
		private UndoRedo<String> m_ConcFlowNotesRtf = new UndoRedo<String>("ConcFlowNotesRtf", "");
        public String ConcFlowNotesRtf {
            get { return m_ConcFlowNotesRtf.Value; }
			set {
				if (value != m_ConcFlowNotesRtf.Value) {
					String s = value;
					if (s == null) {
						s = "";
					}
					Debug.WriteLine(GetType().Name + ".ConcFlowNotesRtf " + s);
					if (this.UndoVisible) {
						m_ConcFlowNotesRtf.Value = s;
						this.IsDirty = true;
						OnPropertyChanged("ConcFlowNotesRtf");
					} else {
						m_ConcFlowNotesRtf.Value = s;
						this.IsDirty = true;
						OnPropertyChanged("ConcFlowNotesRtf");
					}
				}
			}
        }

		// <summary>
		// database table columns and their default values
		// </summary>
		private UndoRedo<Boolean> m_IsSubfarm = new UndoRedo<Boolean>("IsSubfarm", false);
        public Boolean IsSubfarm {
            get { return m_IsSubfarm.Value; }
			set {
				if (value != m_IsSubfarm.Value) {
					Debug.WriteLine(GetType().Name + ".IsSubfarm " + value.ToString());
					if (this.UndoVisible) {
						m_IsSubfarm.Value = value;
						this.IsDirty = true;
						OnPropertyChanged("IsSubfarm");
					} else {
						m_IsSubfarm.Value = value;
						this.IsDirty = true;
						OnPropertyChanged("IsSubfarm");
					}
				}
			}
        }

		// <summary>
		// database table columns and their default values
		// </summary>
		private UndoRedo<String> m_CollectionName = new UndoRedo<String>("CollectionName", "");
        public String CollectionName {
            get { return m_CollectionName.Value; }
			set {
				if (value != m_CollectionName.Value) {
					String s = value;
					if (s == null) {
						s = "";
					}
					Debug.WriteLine(GetType().Name + ".CollectionName " + s);
					if (this.UndoVisible) {
						m_CollectionName.Value = s;
						this.IsDirty = true;
						OnPropertyChanged("CollectionName");
					} else {
						m_CollectionName.Value = s;
						this.IsDirty = true;
						OnPropertyChanged("CollectionName");
					}
				}
			}
        }

		// <summary>
		// database table columns and their default values
		// </summary>
		private UndoRedo<String> m_NotesRtf = new UndoRedo<String>("NotesRtf", "");
        public String NotesRtf {
            get { return m_NotesRtf.Value; }
			set {
				if (value != m_NotesRtf.Value) {
					String s = value;
					if (s == null) {
						s = "";
					}
					Debug.WriteLine(GetType().Name + ".NotesRtf " + s);
					if (this.UndoVisible) {
						m_NotesRtf.Value = s;
						this.IsDirty = true;
						OnPropertyChanged("NotesRtf");
					} else {
						m_NotesRtf.Value = s;
						this.IsDirty = true;
						OnPropertyChanged("NotesRtf");
					}
				}
			}
        }

#endregion

        // <summary>
        // set any non-null defaults that would be violated, i.e. value from the database does
        // not match, current values are null, etc
        // </summary>
        public void Validate() {
// Only Name and CreateDate treat an empty string as unset: "" becomes "missing" here, while the
// other string columns keep "" and only have null replaced.
if (Name == null) Name = "missing";
if (Name.Length == 0) Name = "missing";

// An empty CreateDate, such as one read from a null column, is restored to the field default
// "1980-01-01".
if (CreateDate == null) CreateDate = "1980-01-01";
if (CreateDate.Length == 0) CreateDate = "1980-01-01";

// Each of these goes through the setter, so a replacement sets IsDirty and raises a notification.
if (NarrativeDate == null) NarrativeDate = "";

if (FsaCode == null) FsaCode = "";

if (ConcFlowNotes == null) ConcFlowNotes = "";

if (Notes == null) Notes = "";

if (ConcFlowNotesRtf == null) ConcFlowNotesRtf = "";

if (CollectionName == null) CollectionName = "";

if (NotesRtf == null) NotesRtf = "";

        }

        // <summary>
        // add object to upstream list
        // <param name="obj">object to add to list</param>
        // <returns>true if object was inserted into list, false if object was updated instead</returns>
        // </summary>
        public Boolean AddToList(Farms obj, bool save) {

            // Collects every entry in the shared list whose ID matches obj.ID, so c counts
            // duplicates as well as the single expected match.
            List<Farms> l = DataAccess.Data.FarmsList.FindAll(delegate(Farms f) { return (f.ID.Equals(obj.ID)); });
			int c = l.Count;

			// object if not found in list, add it
			if (c == 0) {
				// The passed reference itself is stored, so later edits to obj show up in the
				// list.
				DataAccess.Data.FarmsList.Add(obj);
			} else {
            // found one so update its values with current instance
                Farms xobj = l[0];
                // Copies obj's values onto the first match while keeping that match's ID; its
                // setters mark it dirty only for properties that actually differ, and if obj is
                // that same entry nothing changes.
                xobj = obj.CopyTo(xobj.ID, xobj);
			}

			// if object was in list, remove extra instances
			if (c > 0) {
				// Starting at index 1 keeps the entry just updated. Example: with c = 3, l[1] and
				// l[2] are passed to DataAccess.Data.Delete and l[0] stays.
				for (int i = 1; i < c; i++) {
					DataAccess.Data.Delete(l[i]);
				}


				// Runs whenever a match existed, so with c > 0 and save true, Save is called here
				// and again below.
				DataAccess.Data.Save(typeof(Farms), false);
			}

			// save instance if requested
			if (save) {
				// With c = 0 and save false, the new object is only added to the list and not
				// saved.
				DataAccess.Data.Save(typeof(Farms), false);
			}

			// returns true if inserting at least one object, returns false if updated object insteab
			return c == 0;
        }

        // <summary>
        // copies the property values of the current object to the supplied object
        // <param name="objID">
        // key value of the object to copy to (may want to maintain same key while copying contents of an object in)</param>
        // <param name="obj">
        // object to copy to (may also want to create a new instance to copy to if in some situations)</param>
        // <returns>object instance that was copied to</returns>
        // </summary>
        public Farms CopyTo(Guid objID, Farms obj) {
            // A null target gets a fresh Farms, whose own random ID is overwritten by the copy
            // below.
            if (obj == null) {
                obj = new Farms();
            }

// ID is copied first so that, when objID is Guid.Empty, the result carries this object's key; a
// non-empty objID replaces it at the end.
obj.ID = this.ID;

// Each assignment goes through the target's setter, so only properties whose values differ mark
// the target dirty and raise notifications.
obj.Name = this.Name;

obj.CreateDate = this.CreateDate;

obj.NarrativeDate = this.NarrativeDate;

obj.FsaCode = this.FsaCode;

obj.CommandLineMode = this.CommandLineMode;

obj.ExtendedCredits = this.ExtendedCredits;

obj.IsCafo = this.IsCafo;

obj.SWQMASpreadingStrategy = this.SWQMASpreadingStrategy;

obj.SWQMASpreadingStrategyP = this.SWQMASpreadingStrategyP;

obj.SWQMASpreadingStrategyMask = this.SWQMASpreadingStrategyMask;

obj.RateCalibrationMask = this.RateCalibrationMask;

obj.PManagementStrategy = this.PManagementStrategy;

obj.SoilLossOnly = this.SoilLossOnly;

obj.ConcFlowNotes = this.ConcFlowNotes;

obj.Notes = this.Notes;

obj.ConcFlowNotesRtf = this.ConcFlowNotesRtf;

obj.IsSubfarm = this.IsSubfarm;

obj.CollectionName = this.CollectionName;

obj.NotesRtf = this.NotesRtf;

            
            // override key value if supplied
            if (!objID.Equals(Guid.Empty)) {
                // AddToList passes the existing entry's ID here, which keeps that entry's key
                // while its other values are replaced.
                obj.ID = objID;
            }

            return obj;
        }

        /// <summary>
        /// Requires the exact same runtime type, so an instance of a derived class never equals a
        /// Farms.
        /// </summary>
        public override bool Equals(object obj) {
			//Check for null and compare run-time types.
			if ((obj == null) || (GetType() != obj.GetType()))  {
				return false;
			}
			// Compares all 20 properties; strings use ordinal equality, so "Notes" and "notes"
			// differ.
			return ((ID == ((Farms)obj).ID) &&
              (Name == ((Farms)obj).Name) &&
              (CreateDate == ((Farms)obj).CreateDate) &&
              (NarrativeDate == ((Farms)obj).NarrativeDate) &&
              (FsaCode == ((Farms)obj).FsaCode) &&
              (CommandLineMode == ((Farms)obj).CommandLineMode) &&
              (ExtendedCredits == ((Farms)obj).ExtendedCredits) &&
              (IsCafo == ((Farms)obj).IsCafo) &&
              (SWQMASpreadingStrategy == ((Farms)obj).SWQMASpreadingStrategy) &&
              (SWQMASpreadingStrategyP == ((Farms)obj).SWQMASpreadingStrategyP) &&
              (SWQMASpreadingStrategyMask == ((Farms)obj).SWQMASpreadingStrategyMask) &&
              (RateCalibrationMask == ((Farms)obj).RateCalibrationMask) &&
              (PManagementStrategy == ((Farms)obj).PManagementStrategy) &&
              (SoilLossOnly == ((Farms)obj).SoilLossOnly) &&
              (ConcFlowNotes == ((Farms)obj).ConcFlowNotes) &&
              (Notes == ((Farms)obj).Notes) &&
              (ConcFlowNotesRtf == ((Farms)obj).ConcFlowNotesRtf) &&
              (IsSubfarm == ((Farms)obj).IsSubfarm) &&
              (CollectionName == ((Farms)obj).CollectionName) &&
              (NotesRtf == ((Farms)obj).NotesRtf));
        }

		/// <summary>
		/// Built from ID alone; equal objects always share an ID and so share a hash, while objects
		/// with the same ID but other differing columns share a hash without being equal.
		/// </summary>
		public override int GetHashCode()
		{
			return this.ID.GetHashCode();
		}

		private class Mapper: MapperBase<Farms> {


            /// <summary>
            /// Numeric text wins first: "1" and "-1" give true, "0" gives false. Blank or
            /// whitespace text gives false. Otherwise Convert.ToBoolean accepts "True" or "false"
            /// in any case and throws FormatException for text such as "yes", which escapes Map.
            /// </summary>
            private static Boolean ParseBoolean(String s) {
                Int32 n;
                if (Int32.TryParse(s, out n)) return n != 0;
                if (s.Trim().Length == 0) return false;
                return Convert.ToBoolean(s);
            }

            protected override Farms Map(System.Data.IDataRecord record) {
                try {
                    // The new instance starts with a random ID and the field defaults; each column
                    // below overwrites one property through its setter.
                    var instance = new Farms();

                    var s = "";

                    // If the column can't be read, a random key is used, so the row still gets a
                    // distinct ID.
                    try { s = record["ID"].ToString(); } catch {s = Guid.NewGuid().ToString(); }
// Text shorter than the 36-character hyphenated form is replaced by the text of new Guid().
// Example: a null column gives "" (length 0) and is replaced; a 32-digit unhyphenated Guid (length
// 32) is replaced too.
if (s.Length < 36) s = new Guid().ToString();
                    
Guid ID;
                    // If the text is 36 or more characters but not a valid Guid, TryParse fails
                    // and the instance keeps its random ID from construction.
                    if (Guid.TryParse(s, out ID)) {
                        instance.ID = ID;
                    }

                    // A null column gives "", which is stored as is; "missing" applies only when
                    // the column can't be read or when Validate runs later.
                    try { s = record["Name"].ToString(); } catch {s = "missing"; }
instance.Name = s;

                    // The column's text is stored unchanged, so whatever ToString produces for the
                    // column value becomes the CreateDate string.
                    try { s = record["CreateDate"].ToString(); } catch {s = "1980-01-01"; }
instance.CreateDate = s;

                    try { s = record["NarrativeDate"].ToString(); } catch {s = ""; }
instance.NarrativeDate = s;

                    try { s = record["FsaCode"].ToString(); } catch {s = ""; }
instance.FsaCode = s;

                    // A null integer column gives "", which is read as 0.
                    try { s = record["CommandLineMode"].ToString(); } catch {s = "0"; }
if (s.Length == 0) s = "0";



// Convert.ToInt32 throws for text such as "1.5" or values outside the Int32 range; the outer catch
// rethrows, so the whole row fails.
instance.CommandLineMode = Convert.ToInt32(s);

                    try { s = record["ExtendedCredits"].ToString(); } catch {s = "0"; }
if (s.Length == 0) s = "0";



// Same pattern as CommandLineMode: unreadable column or null gives "0", and invalid text throws
// out of Map.
instance.ExtendedCredits = Convert.ToInt32(s);

                    // Accepts "True" or "False" in any letter case, numeric text where non-zero
                    // is true, and "" from a null column as false.
                    try { s = record["IsCafo"].ToString(); } catch {s = "false"; }


// A missing column falls back to the text "false", which ParseBoolean turns into false.
instance.IsCafo = ParseBoolean(s);

                    try { s = record["SWQMASpreadingStrategy"].ToString(); } catch {s = "0"; }
if (s.Length == 0) s = "0";



// Integer columns from here to PManagementStrategy all follow the read, blank-to-"0",
// Convert.ToInt32 pattern.
instance.SWQMASpreadingStrategy = Convert.ToInt32(s);

                    try { s = record["SWQMASpreadingStrategyP"].ToString(); } catch {s = "0"; }
if (s.Length == 0) s = "0";



instance.SWQMASpreadingStrategyP = Convert.ToInt32(s);

                    try { s = record["SWQMASpreadingStrategyMask"].ToString(); } catch {s = "0"; }
if (s.Length == 0) s = "0";



instance.SWQMASpreadingStrategyMask = Convert.ToInt32(s);

                    try { s = record["RateCalibrationMask"].ToString(); } catch {s = "0"; }
if (s.Length == 0) s = "0";



instance.RateCalibrationMask = Convert.ToInt32(s);

                    try { s = record["PManagementStrategy"].ToString(); } catch {s = "0"; }
if (s.Length == 0) s = "0";



instance.PManagementStrategy = Convert.ToInt32(s);

                    try { s = record["SoilLossOnly"].ToString(); } catch {s = "false"; }


// Read through ParseBoolean like IsCafo, with "false" as the fallback when the column can't be
// read.
instance.SoilLossOnly = ParseBoolean(s);

                    try { s = record["ConcFlowNotes"].ToString(); } catch {s = ""; }
// Text columns accept whatever the column yields; a null column gives "" and no default
// substitution happens.
instance.ConcFlowNotes = s;

                    try { s = record["Notes"].ToString(); } catch {s = ""; }
instance.Notes = s;

                    try { s = record["ConcFlowNotesRtf"].ToString(); } catch {s = ""; }
instance.ConcFlowNotesRtf = s;

                    try { s = record["IsSubfarm"].ToString(); } catch {s = "false"; }


// Same ParseBoolean handling as the other boolean columns.
instance.IsSubfarm = ParseBoolean(s);

                    try { s = record["CollectionName"].ToString(); } catch {s = ""; }
instance.CollectionName = s;

                    try { s = record["NotesRtf"].ToString(); } catch {s = ""; }
instance.NotesRtf = s;
// Must come after every assignment above, since each setter set IsDirty to true; a freshly read
// row is then reported as unchanged.
instance.IsDirty = false;
                    return instance;
                } catch {
                    // Rethrows the original exception with its stack trace; any failure on a
                    // column leaves no partial instance returned.
                    throw;
                }
            }

            /// <summary>
            /// Reads rows until Read returns false, mapping each into a new instance in row order;
            /// an exception from any row propagates out and the partly built list is not returned.
            /// </summary>
            public UndoRedoList<Farms> MapAll(IDataReader reader) {
                var instances = new UndoRedoList<Farms>();
                while(reader.Read()) {
                    try {
                        instances.Add(Map(reader));
                    } catch { throw; }
                }

                return instances;
            }
        }

        /// <summary>
        /// Connects the generic reader base to the private Mapper by returning a new Mapper from
        /// GetMapper.
        /// </summary>
        public class Reader: SnapPlusReaderBase<Farms> {
			protected override MapperBase<Farms> GetMapper() { return new Mapper(); }

            public Reader(): base() {}

            /// <summary>
            /// The base constructor runs first, then this connection string is assigned to the base
            /// property.
            /// </summary>
            public Reader(String connectionString) {
                base.ConnectionString = connectionString;
            }
        }
    }
}

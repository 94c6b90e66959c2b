/*
 * Holds one sub-farm name and notes belonging to a farm. Each field sits in an undo/redo wrapper,
 * and each setter marks the object dirty and raises a property-changed notification. The nested
 * Reader hands the private Mapper to its base, and Mapper builds one instance per data row, then
 * clears IsDirty so loaded rows start clean. AddToList merges an instance into
 * DataAccess.Data.SubFarmNamesList by ID. It uses CopyTo to overwrite an existing entry and
 * removes surplus duplicates before saving.
 */
using System;
using System.Collections.Generic;
using System.Data;

namespace SnapPlus.DejaDAL
{
	public class SubFarmNames : SnapPlusBase<SubFarmNames>
	{
		
		#region Variable declarations

		/// <summary>
		/// Starts true, but every constructor clears it, so a new instance reports clean until a
		/// property actually changes.
		/// </summary>
		private bool m_isDirty = true;
		
		/// <summary>
		/// Each new instance gets a fresh ID; Mapper and CopyTo overwrite it when an ID is
		/// supplied.
		/// </summary>
		private DejaVu.UndoRedo<Guid> m_ID = new DejaVu.UndoRedo<Guid>("ID", Guid.NewGuid());
		private DejaVu.UndoRedo<Guid> m_farmID = new DejaVu.UndoRedo<Guid>("farmID", default(Guid));
		private DejaVu.UndoRedo<string> m_Name = new DejaVu.UndoRedo<string>("Name", "");
		private DejaVu.UndoRedo<string> m_Notes = new DejaVu.UndoRedo<string>("Notes", "");
		#endregion
		
		#region Variable definitions

		public SubFarmNames()
		{
			_SubFarmNames(true);
		}

		public SubFarmNames(bool type)
		{
			_SubFarmNames(type);
		}

		/// <summary>
		/// The parameterless constructor passes true, so instances built by Mapper and CopyTo have
		/// UndoVisible set.
		/// </summary>
		private void _SubFarmNames(bool type)
		{
			IsDirty = false;
			UndoVisible = type;
		}

		#endregion
			
		#region Public Methods

		public bool UndoVisible { get; set; }

		public bool IsDirty
		{
			get { return m_isDirty; }
			set { m_isDirty = value; }
		}

		public Guid ID {
			get {
	    		return m_ID.Value;
	    	} 
			set {
				// Only a real change is stored; assigning the current value does nothing. Both
				// branches below store the value, set IsDirty and notify, so UndoVisible does not
				// alter the outcome.
				if (value != m_ID.Value) {
					// Formatting to text and parsing back yields the same Guid, so the stored
					// value equals the one assigned.
					string tmp = value.ToString();
					System.Diagnostics.Debug.WriteLine(this.GetType().Name + ".ID " + tmp);
                    if (UndoVisible && tmp != Guid.Empty.ToString()) {
						m_ID.Value = Guid.Parse(tmp);
						IsDirty = true;
						OnPropertyChanged("ID");
						return;
					}
					m_ID.Value = Guid.Parse(tmp);
					IsDirty = true;
					OnPropertyChanged("ID");
				}
			} 
		}

		public Guid farmID {
			get {
	    		return m_farmID.Value;
	    	} 
			set {
				if (value != m_farmID.Value) {
					string tmp = value.ToString();
					System.Diagnostics.Debug.WriteLine(this.GetType().Name + ".farmID " + tmp);
                    if (UndoVisible && tmp != Guid.Empty.ToString()) {
						m_farmID.Value = Guid.Parse(tmp);
						IsDirty = true;
						OnPropertyChanged("farmID");
						return;
					}
					m_farmID.Value = Guid.Parse(tmp);
					IsDirty = true;
					OnPropertyChanged("farmID");
				}
			} 
		}

		public string Name {
			get {
	    		return m_Name.Value;
	    	}
			set {
				// The comparison runs before null is turned into "". Assigning null while Name is
				// already "" therefore still marks the object dirty and raises a change; Notes
				// behaves alike.
				if (value != m_Name.Value) {
					string tmp = value ?? "";
					System.Diagnostics.Debug.WriteLine(this.GetType().Name + ".Name " + tmp);
					if (UndoVisible) {
						m_Name.Value = tmp;
						IsDirty = true;
						OnPropertyChanged("Name");
						return;
					}
					m_Name.Value = tmp;
					IsDirty = true;
					OnPropertyChanged("Name");
				}
			}
		}

		public string Notes {
			get {
	    		return m_Notes.Value;
	    	}
			set {
				if (value != m_Notes.Value) {
					string tmp = value ?? "";
					System.Diagnostics.Debug.WriteLine(this.GetType().Name + ".Notes " + tmp);
					if (UndoVisible) {
						m_Notes.Value = tmp;
						IsDirty = true;
						OnPropertyChanged("Notes");
						return;
					}
					m_Notes.Value = tmp;
					IsDirty = true;
					OnPropertyChanged("Notes");
				}
			}
		}
		#endregion

		#region Additional methods

        /// <summary>
        /// Keeps Name and Notes non-null. Empty values are left as they are, unlike some sibling
        /// types that substitute a default.
        /// </summary>
        public void Validate() 
		{
			if (Name == null) {
				Name = "";
			}
			if (Notes == null) {
				Notes = "";
			}
		}
        /// <summary>
        /// Works only on obj; the instance it is called on is not read. Example: if the list holds
        /// two entries with obj's ID, the first receives obj's values, the second is deleted, the
        /// type is saved, and false is returned. With no match, obj is appended and true is
        /// returned.
        /// </summary>
        public bool AddToList(SubFarmNames obj, bool save)
        {
			List<SubFarmNames> objs = DataAccess.Data.SubFarmNamesList.FindAll(delegate(SubFarmNames f) { return f.ID.Equals(obj.ID); } );
			int count = objs.Count;
			if (count == 0) {
				DataAccess.Data.SubFarmNamesList.Add(obj);
			} else {
				SubFarmNames tmp = objs[0];
				tmp = obj.CopyTo(tmp.ID, tmp);
			}
			// This save runs on any match, so when save is also true the type is saved twice.
			if (count > 0) {
				for (int i = 1; i < count; i++) {
					DataAccess.Data.Delete(objs[i]);
				}
				DataAccess.Data.Save(typeof(SubFarmNames), false);
			}
			if (save) {
				DataAccess.Data.Save(typeof(SubFarmNames), false);
			}
			return count == 0;
        }
		/// <summary>
		/// Copies every field onto obj, or onto a new instance when obj is null, then replaces the
		/// copied ID with objID unless objID is Guid.Empty. CopyTo(Guid.Empty, null) thus yields a
		/// clone with the same ID. The target becomes dirty only if some field differed.
		/// </summary>
		public SubFarmNames CopyTo(Guid objID, SubFarmNames obj)
		{
			if (obj == null) {
				obj = new SubFarmNames();
			}
			obj.ID = ID;
			obj.farmID = farmID;
			obj.Name = Name;
			obj.Notes = Notes;
			
			if (!objID.Equals(Guid.Empty)) {
				obj.ID = objID;
			}

			return obj;
		}

		#endregion

        #region Inner classes

		private class Mapper : global::DejaDAL.Abstract.MapperBase<SubFarmNames>
		{
			/// <summary>
			/// For ID, a missing column gives a fresh Guid. A DB null (empty text) or text shorter
			/// than the 36-character hyphenated form gives Guid.Empty. Text that fails to parse
			/// leaves the constructor's new ID. farmID uses Guid.Empty in both fallback cases.
			/// </summary>
			protected override SnapPlus.DejaDAL.SubFarmNames Map(IDataRecord record)
			{
				try {
					SubFarmNames item = new SubFarmNames();
					string tmp = null;
					Guid tmpGuid;
					try {
						tmp = record["ID"].ToString();
					}
					catch {
						tmpGuid = Guid.NewGuid();
						tmp = tmpGuid.ToString();
					}
					if (tmp.Length < 36) {
						tmpGuid = Guid.Empty;
						tmp = tmpGuid.ToString();
					}
					if (Guid.TryParse(tmp, out tmpGuid)) item.ID = tmpGuid;
					try {
						tmp = record["farmID"].ToString();
					}
					catch {
						tmpGuid = Guid.Empty;
						tmp = tmpGuid.ToString();
					}
					if (tmp.Length < 36) {
						tmpGuid = Guid.Empty;
						tmp = tmpGuid.ToString();
					}
					if (Guid.TryParse(tmp, out tmpGuid)) item.farmID = tmpGuid;
					// For Name and Notes, a missing column and a DB null both give "".
					try {
						tmp = record["Name"].ToString();
					}
					catch {
						tmp = "";
					}
					item.Name = tmp;
					try {
						tmp = record["Notes"].ToString();
					}
					catch {
						tmp = "";
					}
					item.Notes = tmp;
					// The setters above marked the item dirty, so this reset is what makes loaded
					// rows start clean.
					item.IsDirty = false;
					return item;
				}
				catch {
					throw;
				}
			}

			/// <summary>
			/// Maps the remaining rows in reader order; an exception from any row ends the read and
			/// propagates to the caller.
			/// </summary>
			public DejaVu.Collections.Generic.UndoRedoList<SnapPlus.DejaDAL.SubFarmNames> MapAll(System.Data.IDataReader reader)
			{
				DejaVu.Collections.Generic.UndoRedoList<SubFarmNames> results = new DejaVu.Collections.Generic.UndoRedoList<SubFarmNames>();
				while (reader.Read()) {
					try {
						results.Add(Map(reader));
					}
					catch {
						throw;
					}
				}
				return results;
			}
		}

		public class Reader : SnapPlusReaderBase<SubFarmNames>
		{
			protected override global::DejaDAL.Abstract.MapperBase<SubFarmNames> GetMapper()
			{
				return new Mapper();
			}

			public Reader()
			{
			}
			public Reader(string connectionString) {
				ConnectionString = connectionString;
			}
		}

		#endregion

		public override bool Equals(object obj)
		{
			// If parameter is null or of another type return false.
			if (obj == null || GetType() != obj.GetType()) {
				return false;
			}
			SubFarmNames item = (SubFarmNames)obj;

			// Return true if the fields match:
            return	(ID == item.ID) &&
					(farmID == item.farmID) &&
					(Name == item.Name) &&
					(Notes == item.Notes);
		}

        public override int GetHashCode()
        {
            // Hashing only ID stays consistent with Equals, since objects that compare equal
            // always share an ID.
            return ID.GetHashCode();
        }
    }
}

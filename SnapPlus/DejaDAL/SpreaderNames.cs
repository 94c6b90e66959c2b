/*
 * Holds one spreader name belonging to a farm. Each field sits in an undo/redo wrapper, and each
 * setter marks the object dirty and raises a property-changed notification. The nested Reader
 * hands the private Mapper to its base, and Mapper builds one instance per data row, then clears
 * IsDirty so loaded rows start clean. AddToList merges an instance into
 * DataAccess.Data.SpreaderNamesList by ID. It uses CopyTo to overwrite an existing entry and
 * removes surplus duplicates before saving.
 */
using System;
using System.Collections.Generic;
using System.Data;

namespace SnapPlus.DejaDAL
{
	public class SpreaderNames : SnapPlusBase<SpreaderNames>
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
		private DejaVu.UndoRedo<string> m_Name = new DejaVu.UndoRedo<string>("Name", "missing");
		#endregion
		
		#region Variable definitions

		public SpreaderNames()
		{
			_SpreaderNames(true);
		}

		public SpreaderNames(bool type)
		{
			_SpreaderNames(type);
		}

		/// <summary>
		/// The parameterless constructor passes true, so instances built by Mapper and CopyTo have
		/// UndoVisible set.
		/// </summary>
		private void _SpreaderNames(bool type)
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
				// already "" therefore still marks the object dirty and raises a change.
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
		#endregion

		#region Additional methods

        /// <summary>
        /// Leaves Name non-empty: an empty value is replaced by "missing", the same default the
        /// field starts with.
        /// </summary>
        public void Validate() 
		{
			if (Name == null) {
				Name = "missing";
			}
			if (Name.Length == 0) {
				Name = "missing";
			}
		}
        /// <summary>
        /// Works only on obj; the instance it is called on is not read. Example: if the list holds
        /// three entries with obj's ID, the first receives obj's values, the other two are deleted,
        /// the type is saved, and false is returned. With no match, obj is appended and true is
        /// returned.
        /// </summary>
        public bool AddToList(SpreaderNames obj, bool save)
        {
			List<SpreaderNames> objs = DataAccess.Data.SpreaderNamesList.FindAll(delegate(SpreaderNames f) { return f.ID.Equals(obj.ID); } );
			int count = objs.Count;
			if (count == 0) {
				DataAccess.Data.SpreaderNamesList.Add(obj);
			} else {
				SpreaderNames tmp = objs[0];
				tmp = obj.CopyTo(tmp.ID, tmp);
			}
			// This save runs on any match, so when save is also true the type is saved twice.
			if (count > 0) {
				for (int i = 1; i < count; i++) {
					DataAccess.Data.Delete(objs[i]);
				}
				DataAccess.Data.Save(typeof(SpreaderNames), false);
			}
			if (save) {
				DataAccess.Data.Save(typeof(SpreaderNames), false);
			}
			return count == 0;
        }
		/// <summary>
		/// Copies every field onto obj, or onto a new instance when obj is null, then replaces the
		/// copied ID with objID unless objID is Guid.Empty. CopyTo(Guid.Empty, null) thus yields a
		/// clone with the same ID. Because setters act only on changed values, the target becomes
		/// dirty only if some field differed.
		/// </summary>
		public SpreaderNames CopyTo(Guid objID, SpreaderNames obj)
		{
			if (obj == null) {
				obj = new SpreaderNames();
			}
			obj.ID = ID;
			obj.farmID = farmID;
			obj.Name = Name;
			
			if (!objID.Equals(Guid.Empty)) {
				obj.ID = objID;
			}

			return obj;
		}

		#endregion

        #region Inner classes

		private class Mapper : global::DejaDAL.Abstract.MapperBase<SpreaderNames>
		{
			/// <summary>
			/// For ID, a missing column gives a fresh Guid. A DB null (empty text) or text shorter
			/// than the 36-character hyphenated form, such as the 32-digit form, gives Guid.Empty.
			/// Text that fails to parse leaves the constructor's new ID. farmID uses Guid.Empty in
			/// both fallback cases.
			/// </summary>
			protected override SnapPlus.DejaDAL.SpreaderNames Map(IDataRecord record)
			{
				try {
					SpreaderNames item = new SpreaderNames();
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
					try {
						tmp = record["Name"].ToString();
					}
					catch {
						// A missing Name column reads as "missing", while a DB null reads as ""
						// and is stored as such.
						tmp = "missing";
					}
					item.Name = tmp;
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
			public DejaVu.Collections.Generic.UndoRedoList<SnapPlus.DejaDAL.SpreaderNames> MapAll(System.Data.IDataReader reader)
			{
				DejaVu.Collections.Generic.UndoRedoList<SpreaderNames> results = new DejaVu.Collections.Generic.UndoRedoList<SpreaderNames>();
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

		public class Reader : SnapPlusReaderBase<SpreaderNames>
		{
			protected override global::DejaDAL.Abstract.MapperBase<SpreaderNames> GetMapper()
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
			SpreaderNames item = (SpreaderNames)obj;

			// Return true if the fields match:
            return	(ID == item.ID) &&
					(farmID == item.farmID) &&
					(Name == item.Name);
		}

        public override int GetHashCode()
        {
            // Hashing only ID stays consistent with Equals, since objects that compare equal
            // always share an ID.
            return ID.GetHashCode();
        }
    }
}

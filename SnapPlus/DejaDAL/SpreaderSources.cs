/*
 * Holds one spreader source for a farm. It links a spreader by ID and name and carries an active
 * flag, a crop year, and storage size and units. It also holds yearly loads and totals,
 * calibration rate, date and method, and notes. Each field sits in an undo/redo wrapper, and each
 * setter acts only on a changed value, marks the object dirty and raises a property-changed
 * notification. The nested Reader supplies the private Mapper, which converts each data row field
 * by field with fallbacks, then clears IsDirty. AddToList merges an instance into
 * DataAccess.Data.SpreaderSourcesList by ID through CopyTo, deleting surplus duplicates and
 * saving.
 */
using System;
using System.Collections.Generic;
using System.Data;

namespace SnapPlus.DejaDAL
{
	public class SpreaderSources : SnapPlusBase<SpreaderSources>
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
		private DejaVu.UndoRedo<Guid> m_spreaderID = new DejaVu.UndoRedo<Guid>("spreaderID", default(Guid));
		private DejaVu.UndoRedo<string> m_spreaderName = new DejaVu.UndoRedo<string>("spreaderName", "");
		/// <summary>
		/// New instances start active, with crop year 0. Validate and Mapper reuse the "tons" units
		/// default below.
		/// </summary>
		private DejaVu.UndoRedo<bool> m_IsActive = new DejaVu.UndoRedo<bool>("IsActive", true);
		private DejaVu.UndoRedo<int> m_CropYear = new DejaVu.UndoRedo<int>("CropYear", 0);
		private DejaVu.UndoRedo<string> m_StorageUnits = new DejaVu.UndoRedo<string>("StorageUnits", "tons");
		private DejaVu.UndoRedo<double> m_StorageSize = new DejaVu.UndoRedo<double>("StorageSize", 0);
		private DejaVu.UndoRedo<double> m_LoadsPerYear = new DejaVu.UndoRedo<double>("LoadsPerYear", 0);
		private DejaVu.UndoRedo<double> m_TotalPerYear = new DejaVu.UndoRedo<double>("TotalPerYear", 0);
		private DejaVu.UndoRedo<double> m_CalibrationRate = new DejaVu.UndoRedo<double>("CalibrationRate", 0);
		private DejaVu.UndoRedo<string> m_CalibrationDate = new DejaVu.UndoRedo<string>("CalibrationDate", "");
		private DejaVu.UndoRedo<string> m_CalibrationMethod = new DejaVu.UndoRedo<string>("CalibrationMethod", "");
		private DejaVu.UndoRedo<string> m_Notes = new DejaVu.UndoRedo<string>("Notes", "");
		#endregion
		
		#region Variable definitions

		public SpreaderSources()
		{
			_SpreaderSources(true);
		}

		public SpreaderSources(bool type)
		{
			_SpreaderSources(type);
		}

		/// <summary>
		/// The parameterless constructor passes true, so instances built by Mapper and CopyTo have
		/// UndoVisible set.
		/// </summary>
		private void _SpreaderSources(bool type)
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
				// alter the outcome. The other setters in this type follow the same pattern.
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

		public Guid spreaderID {
			get {
	    		return m_spreaderID.Value;
	    	} 
			set {
				if (value != m_spreaderID.Value) {
					string tmp = value.ToString();
					System.Diagnostics.Debug.WriteLine(this.GetType().Name + ".spreaderID " + tmp);
                    if (UndoVisible && tmp != Guid.Empty.ToString()) {
						m_spreaderID.Value = Guid.Parse(tmp);
						IsDirty = true;
						OnPropertyChanged("spreaderID");
						return;
					}
					m_spreaderID.Value = Guid.Parse(tmp);
					IsDirty = true;
					OnPropertyChanged("spreaderID");
				}
			} 
		}

		public string spreaderName {
			get {
	    		return m_spreaderName.Value;
	    	}
			set {
				// The comparison runs before null is turned into "". Assigning null while the
				// field is already "" therefore still marks the object dirty and raises a change;
				// the other text setters behave alike.
				if (value != m_spreaderName.Value) {
					string tmp = value ?? "";
					System.Diagnostics.Debug.WriteLine(this.GetType().Name + ".spreaderName " + tmp);
					if (UndoVisible) {
						m_spreaderName.Value = tmp;
						IsDirty = true;
						OnPropertyChanged("spreaderName");
						return;
					}
					m_spreaderName.Value = tmp;
					IsDirty = true;
					OnPropertyChanged("spreaderName");
				}
			}
		}

		public bool IsActive {
			get {
	    		return m_IsActive.Value;
	    	}
			set {
				if (value != m_IsActive.Value) {
					System.Diagnostics.Debug.WriteLine(this.GetType().Name + ".IsActive " + value.ToString());
					if (UndoVisible) {
						m_IsActive.Value = value;
						IsDirty = true;
						OnPropertyChanged("IsActive");
						return;
					}
					m_IsActive.Value = value;
					IsDirty = true;
					OnPropertyChanged("IsActive");
				}
			}
		}

		public int CropYear {
			get {
	    		return m_CropYear.Value;
	    	}
			set {
				if (value != m_CropYear.Value) {
					System.Diagnostics.Debug.WriteLine(this.GetType().Name + ".CropYear " + value.ToString());
					if (UndoVisible) {
						m_CropYear.Value = value;
						IsDirty = true;
						OnPropertyChanged("CropYear");
						return;
					}
					m_CropYear.Value = value;
					IsDirty = true;
					OnPropertyChanged("CropYear");
				}
			}
		}

		public string StorageUnits {
			get {
	    		return m_StorageUnits.Value;
	    	}
			set {
				if (value != m_StorageUnits.Value) {
					string tmp = value ?? "";
					System.Diagnostics.Debug.WriteLine(this.GetType().Name + ".StorageUnits " + tmp);
					if (UndoVisible) {
						m_StorageUnits.Value = tmp;
						IsDirty = true;
						OnPropertyChanged("StorageUnits");
						return;
					}
					m_StorageUnits.Value = tmp;
					IsDirty = true;
					OnPropertyChanged("StorageUnits");
				}
			}
		}

		public double StorageSize {
			get {
	    		return m_StorageSize.Value;
	    	}
			set {
				// Doubles are compared with !=, so assigning NaN while NaN is stored counts as a
				// change every time and keeps marking the object dirty.
				if (value != m_StorageSize.Value) {
					System.Diagnostics.Debug.WriteLine(this.GetType().Name + ".StorageSize " + value.ToString());
					if (UndoVisible) {
						m_StorageSize.Value = value;
						IsDirty = true;
						OnPropertyChanged("StorageSize");
						return;
					}
					m_StorageSize.Value = value;
					IsDirty = true;
					OnPropertyChanged("StorageSize");
				}
			}
		}

		public double LoadsPerYear {
			get {
	    		return m_LoadsPerYear.Value;
	    	}
			set {
				if (value != m_LoadsPerYear.Value) {
					System.Diagnostics.Debug.WriteLine(this.GetType().Name + ".LoadsPerYear " + value.ToString());
					if (UndoVisible) {
						m_LoadsPerYear.Value = value;
						IsDirty = true;
						OnPropertyChanged("LoadsPerYear");
						return;
					}
					m_LoadsPerYear.Value = value;
					IsDirty = true;
					OnPropertyChanged("LoadsPerYear");
				}
			}
		}

		public double TotalPerYear {
			get {
	    		return m_TotalPerYear.Value;
	    	}
			set {
				if (value != m_TotalPerYear.Value) {
					System.Diagnostics.Debug.WriteLine(this.GetType().Name + ".TotalPerYear " + value.ToString());
					if (UndoVisible) {
						m_TotalPerYear.Value = value;
						IsDirty = true;
						OnPropertyChanged("TotalPerYear");
						return;
					}
					m_TotalPerYear.Value = value;
					IsDirty = true;
					OnPropertyChanged("TotalPerYear");
				}
			}
		}

		public double CalibrationRate {
			get {
	    		return m_CalibrationRate.Value;
	    	}
			set {
				if (value != m_CalibrationRate.Value) {
					System.Diagnostics.Debug.WriteLine(this.GetType().Name + ".CalibrationRate " + value.ToString());
					if (UndoVisible) {
						m_CalibrationRate.Value = value;
						IsDirty = true;
						OnPropertyChanged("CalibrationRate");
						return;
					}
					m_CalibrationRate.Value = value;
					IsDirty = true;
					OnPropertyChanged("CalibrationRate");
				}
			}
		}

		public string CalibrationDate {
			get {
	    		return m_CalibrationDate.Value;
	    	}
			set {
				if (value != m_CalibrationDate.Value) {
					string tmp = value ?? "";
					System.Diagnostics.Debug.WriteLine(this.GetType().Name + ".CalibrationDate " + tmp);
					if (UndoVisible) {
						m_CalibrationDate.Value = tmp;
						IsDirty = true;
						OnPropertyChanged("CalibrationDate");
						return;
					}
					m_CalibrationDate.Value = tmp;
					IsDirty = true;
					OnPropertyChanged("CalibrationDate");
				}
			}
		}

		public string CalibrationMethod {
			get {
	    		return m_CalibrationMethod.Value;
	    	}
			set {
				if (value != m_CalibrationMethod.Value) {
					string tmp = value ?? "";
					System.Diagnostics.Debug.WriteLine(this.GetType().Name + ".CalibrationMethod " + tmp);
					if (UndoVisible) {
						m_CalibrationMethod.Value = tmp;
						IsDirty = true;
						OnPropertyChanged("CalibrationMethod");
						return;
					}
					m_CalibrationMethod.Value = tmp;
					IsDirty = true;
					OnPropertyChanged("CalibrationMethod");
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
        /// Only StorageUnits gets a default for an empty value, "tons". For the other text fields
        /// the checks only keep them non-null. Reassigning "" to a field that is already empty is a
        /// no-op in its setter.
        /// </summary>
        public void Validate() 
		{
			if (spreaderName == null) {
				spreaderName = "";
			}
			if (spreaderName.Length == 0) {
				spreaderName = "";
			}
			if (StorageUnits == null) {
				StorageUnits = "tons";
			}
			if (StorageUnits.Length == 0) {
				StorageUnits = "tons";
			}
			if (CalibrationDate == null) {
				CalibrationDate = "";
			}
			if (CalibrationDate.Length == 0) {
				CalibrationDate = "";
			}
			if (CalibrationMethod == null) {
				CalibrationMethod = "";
			}
			if (CalibrationMethod.Length == 0) {
				CalibrationMethod = "";
			}
			if (Notes == null) {
				Notes = "";
			}
			if (Notes.Length == 0) {
				Notes = "";
			}
		}
        /// <summary>
        /// Works only on obj; the instance it is called on is not read. Example: if the list holds
        /// three entries with obj's ID, the first receives obj's values, the other two are deleted,
        /// the type is saved, and false is returned. With no match, obj is appended and true is
        /// returned.
        /// </summary>
        public bool AddToList(SpreaderSources obj, bool save)
        {
			List<SpreaderSources> objs = DataAccess.Data.SpreaderSourcesList.FindAll(delegate(SpreaderSources f) { return f.ID.Equals(obj.ID); } );
			int count = objs.Count;
			if (count == 0) {
				DataAccess.Data.SpreaderSourcesList.Add(obj);
			} else {
				SpreaderSources tmp = objs[0];
				tmp = obj.CopyTo(tmp.ID, tmp);
			}
			// This save runs on any match, so when save is also true the type is saved twice.
			if (count > 0) {
				for (int i = 1; i < count; i++) {
					DataAccess.Data.Delete(objs[i]);
				}
				DataAccess.Data.Save(typeof(SpreaderSources), false);
			}
			if (save) {
				DataAccess.Data.Save(typeof(SpreaderSources), false);
			}
			return count == 0;
        }
		/// <summary>
		/// Copies all fields onto obj, or onto a new instance when obj is null, then replaces the
		/// copied ID with objID unless objID is Guid.Empty. CopyTo(Guid.Empty, null) thus yields a
		/// clone with the same ID. Because setters act only on changed values, the target becomes
		/// dirty only if some field differed.
		/// </summary>
		public SpreaderSources CopyTo(Guid objID, SpreaderSources obj)
		{
			if (obj == null) {
				obj = new SpreaderSources();
			}
			obj.ID = ID;
			obj.farmID = farmID;
			obj.spreaderID = spreaderID;
			obj.spreaderName = spreaderName;
			obj.IsActive = IsActive;
			obj.CropYear = CropYear;
			obj.StorageUnits = StorageUnits;
			obj.StorageSize = StorageSize;
			obj.LoadsPerYear = LoadsPerYear;
			obj.TotalPerYear = TotalPerYear;
			obj.CalibrationRate = CalibrationRate;
			obj.CalibrationDate = CalibrationDate;
			obj.CalibrationMethod = CalibrationMethod;
			obj.Notes = Notes;
			
			if (!objID.Equals(Guid.Empty)) {
				obj.ID = objID;
			}

			return obj;
		}

		#endregion

        #region Inner classes

		private class Mapper : global::DejaDAL.Abstract.MapperBase<SpreaderSources>
		{
			/// <summary>
			/// For ID, a missing column gives a fresh Guid. A DB null (empty text) or text shorter
			/// than the 36-character hyphenated form, such as the 32-digit form, gives Guid.Empty.
			/// Text that fails to parse leaves the constructor's new ID.
			/// </summary>
			protected override SnapPlus.DejaDAL.SpreaderSources Map(IDataRecord record)
			{
				try {
					SpreaderSources item = new SpreaderSources();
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
					// farmID and spreaderID fall back to Guid.Empty both for a missing column and
					// for short text. Since that equals their default, the setter then makes no
					// change.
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
						tmp = record["spreaderID"].ToString();
					}
					catch {
						tmpGuid = Guid.Empty;
						tmp = tmpGuid.ToString();
					}
					if (tmp.Length < 36) {
						tmpGuid = Guid.Empty;
						tmp = tmpGuid.ToString();
					}
					if (Guid.TryParse(tmp, out tmpGuid)) item.spreaderID = tmpGuid;
					// A missing spreaderName column and a DB null both give "".
					try {
						tmp = record["spreaderName"].ToString();
					}
					catch {
						tmp = "";
					}
					item.spreaderName = tmp;
					// A missing IsActive column counts as active. Convert.ToBoolean accepts only
					// true/false text in any letter case. A DB null (empty text) or a number such
					// as 1 throws FormatException, which leaves both Map and MapAll.
					try {
						tmp = record["IsActive"].ToString();
					}
					catch {
						tmp = "true";
					}
					item.IsActive = Convert.ToBoolean( tmp );
					// CropYear has no empty-text guard. A missing column gives 0, but a DB null
					// makes Convert.ToInt32 throw FormatException.
					try {
						tmp = record["CropYear"].ToString();
					}
					catch {
						tmp = "0";
					}
					item.CropYear = Convert.ToInt32( tmp );
					try {
						tmp = record["StorageUnits"].ToString();
					}
					catch {
						tmp = "tons";
					}
					item.StorageUnits = tmp;
					try {
						tmp = record["StorageSize"].ToString();
						if (tmp == "") tmp = "0";
					}
					catch {
						tmp = "0";
					}
					item.StorageSize = Convert.ToDouble( tmp );
					try {
						tmp = record["LoadsPerYear"].ToString();
						if (tmp == "") tmp = "0";
					}
					catch {
						tmp = "0";
					}
					item.LoadsPerYear = Convert.ToDouble( tmp );
					try {
						tmp = record["TotalPerYear"].ToString();
						if (tmp == "") tmp = "0";
					}
					catch {
						tmp = "0";
					}
					item.TotalPerYear = Convert.ToDouble( tmp );
					try {
						tmp = record["CalibrationRate"].ToString();
						if (tmp == "") tmp = "0";
					}
					catch {
						tmp = "0";
					}
					item.CalibrationRate = Convert.ToDouble( tmp );
					// The calibration date stays as text, so whatever the column holds is stored
					// unparsed. A missing column or a DB null gives "".
					try {
						tmp = record["CalibrationDate"].ToString();
					}
					catch {
						tmp = "";
					}
					item.CalibrationDate = tmp;
					try {
						tmp = record["CalibrationMethod"].ToString();
					}
					catch {
						tmp = "";
					}
					item.CalibrationMethod = tmp;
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
			/// Maps the remaining rows in reader order; an exception from any row, such as a bad
			/// IsActive or CropYear value, ends the read and propagates.
			/// </summary>
			public DejaVu.Collections.Generic.UndoRedoList<SnapPlus.DejaDAL.SpreaderSources> MapAll(System.Data.IDataReader reader)
			{
				DejaVu.Collections.Generic.UndoRedoList<SpreaderSources> results = new DejaVu.Collections.Generic.UndoRedoList<SpreaderSources>();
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

		/// <summary>
		/// Returns a new private Mapper from GetMapper. The second constructor stores the given
		/// text in the inherited ConnectionString property.
		/// </summary>
		public class Reader : SnapPlusReaderBase<SpreaderSources>
		{
			protected override global::DejaDAL.Abstract.MapperBase<SpreaderSources> GetMapper()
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

		/// <summary>
		/// Compares all fourteen stored fields with ==. String comparison is ordinal and
		/// case-sensitive, and a field holding NaN keeps two instances from ever comparing equal.
		/// </summary>
		public override bool Equals(object obj)
		{
			// If parameter is null or of another type return false.
			if (obj == null || GetType() != obj.GetType()) {
				return false;
			}
			SpreaderSources item = (SpreaderSources)obj;

			// Return true if the fields match:
            return	(ID == item.ID) &&
					(farmID == item.farmID) &&
					(spreaderID == item.spreaderID) &&
					(spreaderName == item.spreaderName) &&
					(IsActive == item.IsActive) &&
					(CropYear == item.CropYear) &&
					(StorageUnits == item.StorageUnits) &&
					(StorageSize == item.StorageSize) &&
					(LoadsPerYear == item.LoadsPerYear) &&
					(TotalPerYear == item.TotalPerYear) &&
					(CalibrationRate == item.CalibrationRate) &&
					(CalibrationDate == item.CalibrationDate) &&
					(CalibrationMethod == item.CalibrationMethod) &&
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

/*
 * Represents one map feature record. Each field is held in a DejaVu UndoRedo wrapper, so changes
 * made through the property setters can be undone and redone. Each setter ignores a value equal to
 * the stored one, sets IsDirty and raises a property-changed notification, and the text setters
 * turn null into an empty string. The nested Mapper builds instances from data records, filling
 * missing or NULL columns with the field defaults and clearing IsDirty at the end. Reader hands
 * that mapper to the shared reader base. AddToList merges an instance into the shared
 * mapFeaturesList by ID, while CopyTo, Equals and GetHashCode define copying and identity.
 */
using BasicDAL.Abstract;
using DejaVu;
using DejaVu.Collections.Generic;
using System;
using System.Collections.Generic;
using System.Data;

namespace SnapPlus.DejaDAL
{
	/// <summary>
	/// This object represents the properties and methods of a mapFeatures.
	/// </summary>
	public class mapFeatures : SnapPlusBase<mapFeatures>
	{
		#region Protected

		//Variables
		private bool m_isDirty = true;
		/// <summary>
		/// Each property is backed by an UndoRedo wrapper named after it. The second argument is
		/// the value a new object starts with, so every new instance gets a fresh random ID and a
		/// BufferFeet of -1. Mapper falls back to these same defaults when a column is missing.
		/// </summary>
		private UndoRedo<System.Guid> m_ID = new UndoRedo<System.Guid>("ID", System.Guid.NewGuid());
		private UndoRedo<string> m_SnapMapFarmID = new UndoRedo<string>("SnapMapFarmID", "");
		private UndoRedo<string> m_SnapMapPointID = new UndoRedo<string>("SnapMapPointID", "");
		private UndoRedo<bool> m_IsActive = new UndoRedo<bool>("IsActive", true);
		private UndoRedo<bool> m_HasChanged = new UndoRedo<bool>("HasChanged", true);
		private UndoRedo<bool> m_AutoBuffer = new UndoRedo<bool>("AutoBuffer", false);
		private UndoRedo<int> m_BufferFeet = new UndoRedo<int>("BufferFeet", -1);
		private UndoRedo<string> m_FeatureClass = new UndoRedo<string>("FeatureClass", "");
		private UndoRedo<int> m_FeatureCode = new UndoRedo<int>("FeatureCode", 0);
		private UndoRedo<string> m_FeatureType = new UndoRedo<string>("FeatureType", "");
		private UndoRedo<int> m_FeatureCategory = new UndoRedo<int>("FeatureCategory", 0);
		private UndoRedo<string> m_Name = new UndoRedo<string>("Name", "");
		private UndoRedo<string> m_Notes = new UndoRedo<string>("Notes", "");
		private UndoRedo<string> m_GeoFeature = new UndoRedo<string>("GeoFeature", "");
		#endregion
		#region Constructors

		/// <summary>
		/// Initializes a new instance of the <see cref="mapFeatures"/> class.
		/// </summary>
		public mapFeatures()
		{
			// The parameterless constructor, which Mapper and CopyTo use, turns UndoVisible on.
			this._mapFeatures(true);
		}

		public mapFeatures(bool type)
		{
			this._mapFeatures(type);
		}

		/// <summary>
		/// Shared constructor body. It clears IsDirty, which the field initializer starts as true,
		/// so a fresh object counts as clean until a setter runs.
		/// </summary>
		private void _mapFeatures(bool type)
		{
			IsDirty = false;
			UndoVisible = type;
		}
		#endregion
		#region Public
		public bool UndoVisible
		{
			get; set;
		}
		public bool IsDirty
		{
			get { return m_isDirty; }
			set { m_isDirty = value; }
		}
		public System.Guid ID
		{
			get { return m_ID.Value; }
			set
			{
				// Any different GUID is accepted, Guid.Empty included. The value is turned into
				// its string form and parsed back, which yields the same GUID; then IsDirty is set
				// and the ID change is raised.
				if (value != m_ID.Value)
				{
					string newIDStr = value.ToString();
					string str = newIDStr;

					if (UndoVisible && str != Guid.Empty.ToString())
					{
						this.m_ID.Value = System.Guid.Parse(newIDStr);

						this.IsDirty = true;
						this.OnPropertyChanged("ID");
					}
					else
					{
						this.m_ID.Value = System.Guid.Parse(newIDStr);

						this.IsDirty = true;
						this.OnPropertyChanged("ID");
					}
				}
			}
		}

		public string SnapMapFarmID
		{
			get { return m_SnapMapFarmID.Value; }
			set
			{
				// The comparison uses the incoming value before null is coerced. Assigning null
				// while the stored value is already empty therefore still passes, stores the empty
				// string again, marks the object dirty and raises the notification. The same holds
				// for every text property below.
				if (value != m_SnapMapFarmID.Value)
				{
					string newSnapMapFarmID = value ?? "";
					string str = GetType().Name + ".SnapMapFarmID " + newSnapMapFarmID;

					if (UndoVisible)
					{
						this.m_SnapMapFarmID.Value = newSnapMapFarmID;
						this.IsDirty = true;
						this.OnPropertyChanged("SnapMapFarmID");
					}
					else
					{
						this.m_SnapMapFarmID.Value = newSnapMapFarmID;
						this.IsDirty = true;
						this.OnPropertyChanged("SnapMapFarmID");
					}
				}
			}
		}

		public string SnapMapPointID
		{
			get { return m_SnapMapPointID.Value; }
			set
			{
				if (value != m_SnapMapPointID.Value)
				{
					string newSnapMapPointID = value ?? "";
					string str = GetType().Name + ".SnapMapPointID " + newSnapMapPointID;

					if (UndoVisible)
					{
						this.m_SnapMapPointID.Value = newSnapMapPointID;
						this.IsDirty = true;
						this.OnPropertyChanged("SnapMapPointID");
					}
					else
					{
						this.m_SnapMapPointID.Value = newSnapMapPointID;
						this.IsDirty = true;
						this.OnPropertyChanged("SnapMapPointID");
					}
				}
			}
		}

		public bool IsActive
		{
			get { return m_IsActive.Value; }
			set
			{
				// For value-typed properties the guard alone decides: assigning an equal value
				// leaves IsDirty and any listeners untouched.
				if (value != m_IsActive.Value)
				{
					bool newIsActive = value;
					string str = GetType().Name + ".IsActive " + newIsActive.ToString();

					if (UndoVisible)
					{
						this.m_IsActive.Value = newIsActive;
						this.IsDirty = true;
						this.OnPropertyChanged("IsActive");
					}
					else
					{
						this.m_IsActive.Value = newIsActive;
						this.IsDirty = true;
						this.OnPropertyChanged("IsActive");
					}
				}
			}
		}

		public bool HasChanged
		{
			get { return m_HasChanged.Value; }
			set
			{
				if (value != m_HasChanged.Value)
				{
					bool newHasChanged = value;
					string str = GetType().Name + ".HasChanged " + newHasChanged.ToString();

					if (UndoVisible)
					{
						this.m_HasChanged.Value = newHasChanged;
						this.IsDirty = true;
						this.OnPropertyChanged("HasChanged");
					}
					else
					{
						this.m_HasChanged.Value = newHasChanged;
						this.IsDirty = true;
						this.OnPropertyChanged("HasChanged");
					}
				}
			}
		}

		public bool AutoBuffer
		{
			get { return m_AutoBuffer.Value; }
			set
			{
				if (value != m_AutoBuffer.Value)
				{
					bool newAutoBuffer = value;
					string str = GetType().Name + ".AutoBuffer " + newAutoBuffer.ToString();

					if (UndoVisible)
					{
						this.m_AutoBuffer.Value = newAutoBuffer;
						this.IsDirty = true;
						this.OnPropertyChanged("AutoBuffer");
					}
					else
					{
						this.m_AutoBuffer.Value = newAutoBuffer;
						this.IsDirty = true;
						this.OnPropertyChanged("AutoBuffer");
					}
				}
			}
		}

		public int BufferFeet
		{
			get { return m_BufferFeet.Value; }
			set
			{
				// No range is enforced. Any int, the -1 default and other negatives included, is
				// stored as given.
				if (value != m_BufferFeet.Value)
				{
					int newBufferFeet = value;
					string str = GetType().Name + ".BufferFeet " + newBufferFeet.ToString();

					if (UndoVisible)
					{
						this.m_BufferFeet.Value = newBufferFeet;
						this.IsDirty = true;
						this.OnPropertyChanged("BufferFeet");
					}
					else
					{
						this.m_BufferFeet.Value = newBufferFeet;
						this.IsDirty = true;
						this.OnPropertyChanged("BufferFeet");
					}
				}
			}
		}

		public string FeatureClass
		{
			get { return m_FeatureClass.Value; }
			set
			{
				if (value != m_FeatureClass.Value)
				{
					string newFeatureClass = value ?? "";
					string str = GetType().Name + ".FeatureClass " + newFeatureClass;

					if (UndoVisible)
					{
						this.m_FeatureClass.Value = newFeatureClass;
						this.IsDirty = true;
						this.OnPropertyChanged("FeatureClass");
					}
					else
					{
						this.m_FeatureClass.Value = newFeatureClass;
						this.IsDirty = true;
						this.OnPropertyChanged("FeatureClass");
					}
				}
			}
		}

		public int FeatureCode
		{
			get { return m_FeatureCode.Value; }
			set
			{
				if (value != m_FeatureCode.Value)
				{
					int newFeatureCode = value;
					string str = GetType().Name + ".FeatureCode " + newFeatureCode.ToString();

					if (UndoVisible)
					{
						this.m_FeatureCode.Value = newFeatureCode;
						this.IsDirty = true;
						this.OnPropertyChanged("FeatureCode");
					}
					else
					{
						this.m_FeatureCode.Value = newFeatureCode;
						this.IsDirty = true;
						this.OnPropertyChanged("FeatureCode");
					}
				}
			}
		}

		public string FeatureType
		{
			get { return m_FeatureType.Value; }
			set
			{
				if (value != m_FeatureType.Value)
				{
					string newFeatureType = value ?? "";
					string str = GetType().Name + ".FeatureType " + newFeatureType;

					if (UndoVisible)
					{
						this.m_FeatureType.Value = newFeatureType;
						this.IsDirty = true;
						this.OnPropertyChanged("FeatureType");
					}
					else
					{
						this.m_FeatureType.Value = newFeatureType;
						this.IsDirty = true;
						this.OnPropertyChanged("FeatureType");
					}
				}
			}
		}

		public int FeatureCategory
		{
			get { return m_FeatureCategory.Value; }
			set
			{
				if (value != m_FeatureCategory.Value)
				{
					int newFeatureCategory = value;
					string str = GetType().Name + ".FeatureCategory " + newFeatureCategory.ToString();

					if (UndoVisible)
					{
						this.m_FeatureCategory.Value = newFeatureCategory;
						this.IsDirty = true;
						this.OnPropertyChanged("FeatureCategory");
					}
					else
					{
						this.m_FeatureCategory.Value = newFeatureCategory;
						this.IsDirty = true;
						this.OnPropertyChanged("FeatureCategory");
					}
				}
			}
		}

		public string Name
		{
			get { return m_Name.Value; }
			set
			{
				if (value != m_Name.Value)
				{
					string newName = value ?? "";
					string str = GetType().Name + ".Name " + newName;

					if (UndoVisible)
					{
						this.m_Name.Value = newName;
						this.IsDirty = true;
						this.OnPropertyChanged("Name");
					}
					else
					{
						this.m_Name.Value = newName;
						this.IsDirty = true;
						this.OnPropertyChanged("Name");
					}
				}
			}
		}

		public string Notes
		{
			get { return m_Notes.Value; }
			set
			{
				if (value != m_Notes.Value)
				{
					string newNotes = value ?? "";
					string str = GetType().Name + ".Notes " + newNotes;

					if (UndoVisible)
					{
						this.m_Notes.Value = newNotes;
						this.IsDirty = true;
						this.OnPropertyChanged("Notes");
					}
					else
					{
						this.m_Notes.Value = newNotes;
						this.IsDirty = true;
						this.OnPropertyChanged("Notes");
					}
				}
			}
		}

		public string GeoFeature
		{
			get { return m_GeoFeature.Value; }
			set
			{
				if (value != m_GeoFeature.Value)
				{
					string newGeoFeature = value ?? "";
					string str = GetType().Name + ".GeoFeature " + newGeoFeature;

					if (UndoVisible)
					{
						this.m_GeoFeature.Value = newGeoFeature;
						this.IsDirty = true;
						this.OnPropertyChanged("GeoFeature");
					}
					else
					{
						this.m_GeoFeature.Value = newGeoFeature;
						this.IsDirty = true;
						this.OnPropertyChanged("GeoFeature");
					}
				}
			}
		}

		/// <summary>
		/// Assignments go through the setters, which do nothing when the value is already empty. A
		/// record that already holds empty strings is therefore left unchanged and not marked
		/// dirty.
		/// </summary>
		public void Validate()
		{
			if (this.SnapMapFarmID == null) { this.SnapMapFarmID = ""; }
			if (this.SnapMapPointID == null) { this.SnapMapPointID = ""; }
			if (this.FeatureClass == null) { this.FeatureClass = ""; }
			if (this.FeatureClass.Length == 0) { this.FeatureClass = ""; }
			if (this.FeatureType == null) { this.FeatureType = ""; }
			if (this.FeatureType.Length == 0) { this.FeatureType = ""; }
			if (this.Name == null) { this.Name = ""; }
			if (this.Name.Length == 0) { this.Name = ""; }
			if (this.Notes == null) { this.Notes = ""; }
			if (this.Notes.Length == 0) { this.Notes = ""; }
			if (this.GeoFeature == null) { this.GeoFeature = ""; }
			if (this.GeoFeature.Length == 0) { this.GeoFeature = ""; }
		}

		/// <summary>
		/// Finds every entry in the shared list whose ID matches obj. With no match obj itself is
		/// appended. Otherwise obj's values are copied into the first match, and any further
		/// matches are deleted and the change saved. Example: three matches means entry 0 takes
		/// obj's values, entries 1 and 2 are deleted, Save runs, and the method returns false.
		/// </summary>
		public bool AddToList(mapFeatures obj, bool save)
		{
			List<mapFeatures> searchList = DataAccess.Data.mapFeaturesList.FindAll(f => f.ID.Equals(obj.ID));
			int slc = searchList.Count;
			if (slc == 0)
			{
				DataAccess.Data.mapFeaturesList.Add(obj);
			}
			else
			{
				mapFeatures itemToEdit = searchList[0];
				// CopyTo writes into itemToEdit in place and returns that same object, so the list
				// entry is updated rather than replaced. Passing the entry's own ID keeps that ID
				// on it.
				itemToEdit = obj.CopyTo(itemToEdit.ID, itemToEdit);
			}

			//check to make sure object is only in list one time
			if (slc > 0)
			{
				//delete additional items
				for (int i = 1; i < slc; i++) { DataAccess.Data.Delete(searchList[i]); }
				// This save runs whenever any match was found, even a single one, whatever the
				// save flag says.
				DataAccess.Data.Save(typeof(mapFeatures), false);
			}

			// When a match was found and save is true, Save is called a second time here.
			if (save) { DataAccess.Data.Save(typeof(mapFeatures), false); }

			// True only when obj itself was appended; false means an existing entry took over its
			// values.
			return (slc == 0);
		}

		/// <summary>
		/// Copies every property through the setters, so the target is marked dirty for each field
		/// that differs. A null target is replaced by a new object. The ID is copied first and then
		/// overwritten by objID unless objID is Guid.Empty; for example, CopyTo(Guid.Empty, null)
		/// yields a new object carrying this object's ID.
		/// </summary>
		public mapFeatures CopyTo(Guid objID, mapFeatures obj)
		{
			if (obj == null) { obj = new mapFeatures(); }
			obj.ID = this.ID;
			obj.SnapMapFarmID = this.SnapMapFarmID;
			obj.SnapMapPointID = this.SnapMapPointID;
			obj.IsActive = this.IsActive;
			obj.HasChanged = this.HasChanged;
			obj.AutoBuffer = this.AutoBuffer;
			obj.BufferFeet = this.BufferFeet;
			obj.FeatureClass = this.FeatureClass;
			obj.FeatureCode = this.FeatureCode;
			obj.FeatureType = this.FeatureType;
			obj.FeatureCategory = this.FeatureCategory;
			obj.Name = this.Name;
			obj.Notes = this.Notes;
			obj.GeoFeature = this.GeoFeature;

			if (objID != System.Guid.Empty) { obj.ID = objID; }

			return obj;
		}
		/// <summary>
		/// Two objects are equal only if every property matches, ID included. UndoVisible and
		/// IsDirty are not compared.
		/// </summary>
		public override bool Equals(object obj)
		{
			// If parameter is null return false.
			if (obj == null) { return false; }

			// If parameter cannot be cast to mapFeatures return false.
			if (this.GetType() != obj.GetType()) { return false; }

			// Return true if the fields match:
			return this.ID == ((mapFeatures)obj).ID
				&& this.SnapMapFarmID == ((mapFeatures)obj).SnapMapFarmID
				&& this.SnapMapPointID == ((mapFeatures)obj).SnapMapPointID
				&& this.IsActive == ((mapFeatures)obj).IsActive
				&& this.HasChanged == ((mapFeatures)obj).HasChanged
				&& this.AutoBuffer == ((mapFeatures)obj).AutoBuffer
				&& this.BufferFeet == ((mapFeatures)obj).BufferFeet
				&& this.FeatureClass == ((mapFeatures)obj).FeatureClass
				&& this.FeatureCode == ((mapFeatures)obj).FeatureCode
				&& this.FeatureType == ((mapFeatures)obj).FeatureType
				&& this.FeatureCategory == ((mapFeatures)obj).FeatureCategory
				&& this.Name == ((mapFeatures)obj).Name
				&& this.Notes == ((mapFeatures)obj).Notes
				&& this.GeoFeature == ((mapFeatures)obj).GeoFeature;
		}
		/// <summary>
		/// Hashing on ID alone stays consistent with Equals, because equal objects always share an
		/// ID. Objects differing only in other fields simply share a hash.
		/// </summary>
		public override int GetHashCode()
		{
			return this.ID.GetHashCode();
		}
		#endregion
		#region Private Static
		private class Mapper : global::DejaDAL.Abstract.MapperBase<mapFeatures>
		{
			/// <summary>
			/// Reads each column by name. A missing column makes the indexer throw, and the inner
			/// catch substitutes the field's default text. A database NULL converts to an empty
			/// string, which the checks after each read also treat as the default.
			/// </summary>
			protected override mapFeatures Map(IDataRecord record)
			{
				try
				{
					mapFeatures obj = new mapFeatures();
					string strTest = null;
					Guid tempGuid;

					// A missing ID column yields a fresh GUID. Text shorter than 36 characters,
					// such as the empty string from NULL, becomes Guid.Empty. Text of 36 or more
					// characters that fails to parse leaves the random ID the constructor
					// assigned.
					try { strTest = record["ID"].ToString(); }
					catch { Guid new_ID = Guid.NewGuid(); strTest = new_ID.ToString(); }
					if (strTest.Length < 36) { strTest = Guid.Empty.ToString(); }
					if (Guid.TryParse(strTest, out tempGuid)) { obj.ID = tempGuid; }

					try { strTest = record["SnapMapFarmID"].ToString(); }
					catch { strTest = ""; }
					// Text columns are stored as read, with NULL giving an empty string.
					obj.SnapMapFarmID = strTest;

					try { strTest = record["SnapMapPointID"].ToString(); }
					catch { strTest = ""; }
					obj.SnapMapPointID = strTest;

					try { strTest = record["IsActive"].ToString(); }
					catch { strTest = "true"; }
					// Convert.ToBoolean accepts only "True" or "False" in any case; a database
					// NULL gives "" and takes the field default, while a stored 0 or 1 throws and
					// the exception leaves Map through the rethrow below.
					obj.IsActive = strTest.Length == 0 ? true : Convert.ToBoolean(strTest);

					// Same conversion as IsActive: an empty value or a missing column gives true.
					try { strTest = record["HasChanged"].ToString(); }
					catch { strTest = "true"; }
					obj.HasChanged = strTest.Length == 0 ? true : Convert.ToBoolean(strTest);

					try { strTest = record["AutoBuffer"].ToString(); }
					catch { strTest = "false"; }
					// Here the fallback for an empty value or a missing column is false, matching
					// the field default.
					obj.AutoBuffer = strTest.Length == 0 ? false : Convert.ToBoolean(strTest);

					try { strTest = record["BufferFeet"].ToString(); }
					catch { strTest = "-1"; }
					// A non-numeric value throws here; a NULL or a missing column falls back to -1,
					// matching the field default.
					obj.BufferFeet = strTest.Length == 0 ? -1 : Convert.ToInt32(strTest);

					try { strTest = record["FeatureClass"].ToString(); }
					catch { strTest = ""; }
					obj.FeatureClass = strTest;

					try { strTest = record["FeatureCode"].ToString(); }
					catch { strTest = "0"; }
					// Integer columns go through Convert.ToInt32, so "12" gives 12 and non-numeric
					// text throws out of Map. An empty value or a missing column gives 0.
					obj.FeatureCode = strTest.Length == 0 ? 0 : Convert.ToInt32(strTest);

					try { strTest = record["FeatureType"].ToString(); }
					catch { strTest = ""; }
					obj.FeatureType = strTest;

					try { strTest = record["FeatureCategory"].ToString(); }
					catch { strTest = "0"; }
					obj.FeatureCategory = strTest.Length == 0 ? 0 : Convert.ToInt32(strTest);

					try { strTest = record["Name"].ToString(); }
					catch { strTest = ""; }
					obj.Name = strTest;

					try { strTest = record["Notes"].ToString(); }
					catch { strTest = ""; }
					obj.Notes = strTest;

					try { strTest = record["GeoFeature"].ToString(); }
					catch { strTest = ""; }
					obj.GeoFeature = strTest;

					// The setters above marked the object dirty. Clearing the flag last makes a
					// freshly loaded record count as unchanged.
					obj.IsDirty = false;


					return obj;
				}
				catch
				{
					// Any conversion failure reaches the caller of Map unchanged.
					throw;
				}

			}

			/// <summary>
			/// Advances the reader row by row and maps each row. The first failing row's exception
			/// propagates, and the rows already mapped are dropped along with the local list.
			/// </summary>
			public UndoRedoList<mapFeatures> MapAll(IDataReader reader)
			{
				UndoRedoList<mapFeatures> list = new UndoRedoList<mapFeatures>();
				while (reader.Read())
				{
					try
					{
						list.Add(Map(reader));
					}
					catch { throw; }
				}
				return list;
			}
		}
		#endregion
		/// <summary>
		/// Supplies Mapper to the reader base class. The string constructor sets the base
		/// ConnectionString, while the parameterless one leaves it to the base class.
		/// </summary>
		public class Reader : SnapPlusReaderBase<mapFeatures>
		{
			protected override global::DejaDAL.Abstract.MapperBase<mapFeatures> GetMapper()
			{
				return new mapFeatures.Mapper();
			}

			public Reader()
			{
			}

			public Reader(string connectionString)
			{
				base.ConnectionString = connectionString;
			}
		}
	}
}

/*
 * Holds one farm's map record as a set of properties whose values live in named UndoRedo wrappers.
 * Each setter acts only on a changed value, stores null strings as "", marks the object dirty and
 * raises a change notification. AddToList merges an instance into the shared
 * DataAccess.Data.mapFarmList by ID: it uses CopyTo to overwrite an existing entry and deletes
 * extra entries with the same ID. The nested Mapper builds instances from data records, fills
 * defaults for missing or null columns, and clears the dirty flag after loading. Reader hands that
 * mapper to its base reader class, and equality compares every property while the hash uses only
 * ID.
 */
using System;
using System.Collections.Generic;
using DejaVu;
using DejaVu.Collections.Generic;
using Dapper;
using DejaDAL.Abstract;

namespace SnapPlus.DejaDAL
{
    public class mapFarm : SnapPlusBase<mapFarm>
    {
		#region Constructor
		/// <summary>
		/// The parameterless constructor, which CopyTo and the mapper use, turns UndoVisible on;
		/// pass false to the other overload to turn it off.
		/// </summary>
		public mapFarm() { _mapFarm(true); }
		public mapFarm(bool type) { _mapFarm(type); }
		private void _mapFarm(bool type)
		{
			// Field initializers have already run by now, so m_isDirty starts true and m_ID
			// already holds a fresh Guid; clearing IsDirty here means a new instance is not dirty
			// until a property changes.
			this.IsDirty = false;
			this.UndoVisible = type;
		}
        #endregion

        #region Instance Variables
        private bool m_isDirty = true;
        /// <summary>
        /// Every new instance gets its own random ID until a setter, CopyTo or the mapper replaces
        /// it.
        /// </summary>
        private UndoRedo<System.Guid> m_ID = new UndoRedo<System.Guid>("ID", System.Guid.NewGuid());
		private UndoRedo<System.Guid> m_farmID = new UndoRedo<System.Guid>("farmID", System.Guid.Empty);
		private UndoRedo<String> m_SnapMapFarmID = new UndoRedo<String>("SnapMapFarmID", "");
		private UndoRedo<String> m_SnapPlusVersion = new UndoRedo<String>("SnapPlusVersion", "");
		/// <summary>
		/// HasChanged defaults to true, and the mapper uses the same default when the column is
		/// absent.
		/// </summary>
		private UndoRedo<Boolean> m_HasChanged = new UndoRedo<Boolean>("HasChanged", true);
		private UndoRedo<Boolean> m_IsCafo = new UndoRedo<Boolean>("IsCafo", false);
		private UndoRedo<String> m_FarmName = new UndoRedo<String>("FarmName", "");
		private UndoRedo<String> m_OwnerName = new UndoRedo<String>("OwnerName", "");
		private UndoRedo<String> m_GeocodeAddr = new UndoRedo<String>("GeocodeAddr", "");
		private UndoRedo<Double> m_FarmActiveAcres = new UndoRedo<Double>("FarmActiveAcres", 0);
		private UndoRedo<Double> m_FarmTotalAcres = new UndoRedo<Double>("FarmTotalAcres", 0);
		private UndoRedo<String> m_GeoFeature = new UndoRedo<String>("GeoFeature", "");
		private UndoRedo<Double> m_SnapMapActiveAcres = new UndoRedo<Double>("SnapMapActiveAcres", 0);
		private UndoRedo<Int32> m_SpreadableOptions = new UndoRedo<Int32>("SpreadableOptions", 0);
		private UndoRedo<Int32> m_FeaturesOptions = new UndoRedo<Int32>("FeaturesOptions", 0);
		private UndoRedo<String> m_Notes = new UndoRedo<String>("Notes", "");
        #endregion

        #region Instance Properties
		/// <summary>
		/// In every setter below, both branches store the value, set IsDirty and notify, so the
		/// result is the same whether UndoVisible is true or false.
		/// </summary>
		public bool UndoVisible { get; set; }
        public Boolean IsDirty 
		{ 
			get { return m_isDirty; } 
			set { m_isDirty = value; } 
		}
		public System.Guid ID {
			get { return m_ID.Value; }
			set {
				// Only a different Guid gets through; it is turned into text and parsed back,
				// which gives the same value, and then it is stored, the object is marked dirty
				// and "ID" is announced.
				if(value != m_ID.Value) {
					string sValue = value.ToString();
					string fId = String.Concat(GetType().Name, ".ID ", sValue);
					if (UndoVisible && (sValue != System.Guid.Empty.ToString())) {
						m_ID.Value = System.Guid.Parse(sValue);
						IsDirty = true;
						OnPropertyChanged("ID");
					}
					else {
						m_ID.Value = System.Guid.Parse(sValue);
						this.IsDirty = true;
						this.OnPropertyChanged("ID");
					}
				}
			}
		}
		public System.Guid farmID {
			get { return m_farmID.Value; }
			set {
				// Same pattern as ID; Guid.Empty is both the default and what the mapper stores
				// for a missing or short column.
				if(value != m_farmID.Value) {
					string sValue = value.ToString();
					string fId = String.Concat(GetType().Name, ".farmID ", sValue);
					if (UndoVisible && (sValue != System.Guid.Empty.ToString())) {
						m_farmID.Value = System.Guid.Parse(sValue);
						IsDirty = true;
						OnPropertyChanged("farmID");
					}
					else {
						m_farmID.Value = System.Guid.Parse(sValue);
						this.IsDirty = true;
						this.OnPropertyChanged("farmID");
					}
				}
			}
		}
		public String SnapMapFarmID {
			get { return m_SnapMapFarmID.Value; }
			set {
				if(value != m_SnapMapFarmID.Value) {
					// A null value is stored as "", so the getter never returns null. Setting null
					// over "" still passes the inequality test above, so "" is stored again and
					// the object is still marked dirty and notified.
					string sSnapMapFarmID_ = value ?? "";
					string fId = String.Concat(GetType().Name, ".SnapMapFarmID ", sSnapMapFarmID_);
					if (UndoVisible) {
						m_SnapMapFarmID.Value = sSnapMapFarmID_;
						IsDirty = true;
						OnPropertyChanged("SnapMapFarmID");
					}
					else {
						m_SnapMapFarmID.Value = sSnapMapFarmID_;
						this.IsDirty = true;
						this.OnPropertyChanged("SnapMapFarmID");
					}
				}
			}
		}
		public String SnapPlusVersion {
			get { return m_SnapPlusVersion.Value; }
			set {
				if(value != m_SnapPlusVersion.Value) {
					string sSnapPlusVersion_ = value ?? "";
					string fId = String.Concat(GetType().Name, ".SnapPlusVersion ", sSnapPlusVersion_);
					if (UndoVisible) {
						m_SnapPlusVersion.Value = sSnapPlusVersion_;
						IsDirty = true;
						OnPropertyChanged("SnapPlusVersion");
					}
					else {
						m_SnapPlusVersion.Value = sSnapPlusVersion_;
						this.IsDirty = true;
						this.OnPropertyChanged("SnapPlusVersion");
					}
				}
			}
		}
		public Boolean HasChanged {
			get { return m_HasChanged.Value; }
			set {
				// Value types compare directly, so assigning the current value changes nothing and
				// raises no notification.
				if(value != m_HasChanged.Value) {
					string fId = String.Concat(GetType().Name, ".HasChanged ", value.ToString());;
					if (UndoVisible) {
						m_HasChanged.Value = value;
						IsDirty = true;
						OnPropertyChanged("HasChanged");
					}
					else {
						m_HasChanged.Value = value;
						this.IsDirty = true;
						this.OnPropertyChanged("HasChanged");
					}
				}
			}
		}
		public Boolean IsCafo {
			get { return m_IsCafo.Value; }
			set {
				if(value != m_IsCafo.Value) {
					string fId = String.Concat(GetType().Name, ".IsCafo ", value.ToString());;
					if (UndoVisible) {
						m_IsCafo.Value = value;
						IsDirty = true;
						OnPropertyChanged("IsCafo");
					}
					else {
						m_IsCafo.Value = value;
						this.IsDirty = true;
						this.OnPropertyChanged("IsCafo");
					}
				}
			}
		}
		public String FarmName {
			get { return m_FarmName.Value; }
			set {
				if(value != m_FarmName.Value) {
					string sFarmName_ = value ?? "";
					string fId = String.Concat(GetType().Name, ".FarmName ", sFarmName_);
					if (UndoVisible) {
						m_FarmName.Value = sFarmName_;
						IsDirty = true;
						OnPropertyChanged("FarmName");
					}
					else {
						m_FarmName.Value = sFarmName_;
						this.IsDirty = true;
						this.OnPropertyChanged("FarmName");
					}
				}
			}
		}
		public String OwnerName {
			get { return m_OwnerName.Value; }
			set {
				if(value != m_OwnerName.Value) {
					string sOwnerName_ = value ?? "";
					string fId = String.Concat(GetType().Name, ".OwnerName ", sOwnerName_);
					if (UndoVisible) {
						m_OwnerName.Value = sOwnerName_;
						IsDirty = true;
						OnPropertyChanged("OwnerName");
					}
					else {
						m_OwnerName.Value = sOwnerName_;
						this.IsDirty = true;
						this.OnPropertyChanged("OwnerName");
					}
				}
			}
		}
		public String GeocodeAddr {
			get { return m_GeocodeAddr.Value; }
			set {
				if(value != m_GeocodeAddr.Value) {
					string sGeocodeAddr_ = value ?? "";
					string fId = String.Concat(GetType().Name, ".GeocodeAddr ", sGeocodeAddr_);
					if (UndoVisible) {
						m_GeocodeAddr.Value = sGeocodeAddr_;
						IsDirty = true;
						OnPropertyChanged("GeocodeAddr");
					}
					else {
						m_GeocodeAddr.Value = sGeocodeAddr_;
						this.IsDirty = true;
						this.OnPropertyChanged("GeocodeAddr");
					}
				}
			}
		}
		public Double FarmActiveAcres {
			get { return m_FarmActiveAcres.Value; }
			set {
				// For doubles, NaN != NaN is true, so assigning NaN always marks the object dirty
				// and notifies, even when NaN is already stored.
				if(value != m_FarmActiveAcres.Value) {
					string fId = String.Concat(GetType().Name, ".FarmActiveAcres ", value.ToString());;
					if (UndoVisible) {
						m_FarmActiveAcres.Value = value;
						IsDirty = true;
						OnPropertyChanged("FarmActiveAcres");
					}
					else {
						m_FarmActiveAcres.Value = value;
						this.IsDirty = true;
						this.OnPropertyChanged("FarmActiveAcres");
					}
				}
			}
		}
		public Double FarmTotalAcres {
			get { return m_FarmTotalAcres.Value; }
			set {
				if(value != m_FarmTotalAcres.Value) {
					string fId = String.Concat(GetType().Name, ".FarmTotalAcres ", value.ToString());;
					if (UndoVisible) {
						m_FarmTotalAcres.Value = value;
						IsDirty = true;
						OnPropertyChanged("FarmTotalAcres");
					}
					else {
						m_FarmTotalAcres.Value = value;
						this.IsDirty = true;
						this.OnPropertyChanged("FarmTotalAcres");
					}
				}
			}
		}
		public String GeoFeature {
			get { return m_GeoFeature.Value; }
			set {
				if(value != m_GeoFeature.Value) {
					string sGeoFeature_ = value ?? "";
					string fId = String.Concat(GetType().Name, ".GeoFeature ", sGeoFeature_);
					if (UndoVisible) {
						m_GeoFeature.Value = sGeoFeature_;
						IsDirty = true;
						OnPropertyChanged("GeoFeature");
					}
					else {
						m_GeoFeature.Value = sGeoFeature_;
						this.IsDirty = true;
						this.OnPropertyChanged("GeoFeature");
					}
				}
			}
		}
		public Double SnapMapActiveAcres {
			get { return m_SnapMapActiveAcres.Value; }
			set {
				if(value != m_SnapMapActiveAcres.Value) {
					string fId = String.Concat(GetType().Name, ".SnapMapActiveAcres ", value.ToString());;
					if (UndoVisible) {
						m_SnapMapActiveAcres.Value = value;
						IsDirty = true;
						OnPropertyChanged("SnapMapActiveAcres");
					}
					else {
						m_SnapMapActiveAcres.Value = value;
						this.IsDirty = true;
						this.OnPropertyChanged("SnapMapActiveAcres");
					}
				}
			}
		}
		public Int32 SpreadableOptions {
			get { return m_SpreadableOptions.Value; }
			set {
				if(value != m_SpreadableOptions.Value) {
					string fId = String.Concat(GetType().Name, ".SpreadableOptions ", value.ToString());;
					if (UndoVisible) {
						m_SpreadableOptions.Value = value;
						IsDirty = true;
						OnPropertyChanged("SpreadableOptions");
					}
					else {
						m_SpreadableOptions.Value = value;
						this.IsDirty = true;
						this.OnPropertyChanged("SpreadableOptions");
					}
				}
			}
		}
		public Int32 FeaturesOptions {
			get { return m_FeaturesOptions.Value; }
			set {
				if(value != m_FeaturesOptions.Value) {
					string fId = String.Concat(GetType().Name, ".FeaturesOptions ", value.ToString());;
					if (UndoVisible) {
						m_FeaturesOptions.Value = value;
						IsDirty = true;
						OnPropertyChanged("FeaturesOptions");
					}
					else {
						m_FeaturesOptions.Value = value;
						this.IsDirty = true;
						this.OnPropertyChanged("FeaturesOptions");
					}
				}
			}
		}
		public String Notes {
			get { return m_Notes.Value; }
			set {
				if(value != m_Notes.Value) {
					string sNotes_ = value ?? "";
					string fId = String.Concat(GetType().Name, ".Notes ", sNotes_);
					if (UndoVisible) {
						m_Notes.Value = sNotes_;
						IsDirty = true;
						OnPropertyChanged("Notes");
					}
					else {
						m_Notes.Value = sNotes_;
						this.IsDirty = true;
						this.OnPropertyChanged("Notes");
					}
				}
			}
        }
        
        #endregion
        #region Methods
		/// <summary>
		/// Makes every string property non-null. The setters only act on a different value, so
		/// assigning "" to a property that already holds "" neither marks the object dirty nor
		/// raises a notification.
		/// </summary>
		public void Validate()
		{
			if(SnapMapFarmID == null)
				SnapMapFarmID = "";
			if(SnapPlusVersion == null)
				SnapPlusVersion = "";
			if(FarmName == null)
				FarmName = "";
			if(FarmName.Length == 0)
				FarmName = "";
			if(OwnerName == null)
				OwnerName = "";
			if(OwnerName.Length == 0)
				OwnerName = "";
			if(GeocodeAddr == null)
				GeocodeAddr = "";
			if(GeocodeAddr.Length == 0)
				GeocodeAddr = "";
			if(GeoFeature == null)
				GeoFeature = "";
			if(GeoFeature.Length == 0)
				GeoFeature = "";
			if(Notes == null)
				Notes = "";
			if(Notes.Length == 0)
				Notes = "";
		}

        /// <summary>
        /// Finds every entry in DataAccess.Data.mapFarmList whose ID equals obj.ID; returns true
        /// only when none existed and obj was appended.
        /// </summary>
        public bool AddToList(mapFarm obj, bool save)
        {
			var obj_list = DataAccess.Data.mapFarmList.FindAll(f => f.ID.Equals(obj.ID));

			var count = obj_list.Count;
			if(count == 0)
			{
				DataAccess.Data.mapFarmList.Add(obj);
			}
			else
			{
				// The first match is updated in place with obj's values and keeps its own ID, so
				// that same list object stays in the list rather than obj.
				var _obj = obj_list[0];
				_obj=obj.CopyTo(_obj.ID,_obj);
			}
			// Later matches share the ID and are deleted, and the list is saved. For example,
			// three matches keep index 0, delete indexes 1 and 2, then save; a single match skips
			// the loop but still saves.
			if(count > 0)
			{
				for(int i = 1; i < count; i++)
				{
					DataAccess.Data.Delete(obj_list[i]);
				}
				DataAccess.Data.Save(typeof(mapFarm),false);
			}
			
			// The save flag controls only this save; an update to an existing entry has already
			// been saved above whatever its value.
			if(save)
			{
				DataAccess.Data.Save(typeof(mapFarm),false);
			}
			
			return count==0;
		}
		/// <summary>
		/// Copies every property onto obj through the setters, so obj is marked dirty and notified
		/// only for values that differ. A null obj is replaced by a new mapFarm with UndoVisible
		/// on.
		/// </summary>
		public mapFarm CopyTo(System.Guid objID, mapFarm obj)
        {
			if(obj == null)
				obj = new mapFarm();

			obj.ID = this.ID;
			obj.farmID = this.farmID;
			obj.SnapMapFarmID = this.SnapMapFarmID;
			obj.SnapPlusVersion = this.SnapPlusVersion;
			obj.HasChanged = this.HasChanged;
			obj.IsCafo = this.IsCafo;
			obj.FarmName = this.FarmName;
			obj.OwnerName = this.OwnerName;
			obj.GeocodeAddr = this.GeocodeAddr;
			obj.FarmActiveAcres = this.FarmActiveAcres;
			obj.FarmTotalAcres = this.FarmTotalAcres;
			obj.GeoFeature = this.GeoFeature;
			obj.SnapMapActiveAcres = this.SnapMapActiveAcres;
			obj.SpreadableOptions = this.SpreadableOptions;
			obj.FeaturesOptions = this.FeaturesOptions;
			obj.Notes = this.Notes;
			// The copied ID is then replaced by objID unless objID is Guid.Empty.
			// CopyTo(Guid.Empty, x) gives x this object's ID, while CopyTo(x.ID, x) leaves x's ID
			// where it started.
			if(!objID.Equals(System.Guid.Empty))
				obj.ID = objID;
			return obj;
        }
        #endregion

        #region Base Methods
		public override bool Equals(object obj)
        {
			// Comparing GetType rejects subclasses as well as unrelated types, so only objects of
			// exactly the same runtime type can be equal.
			if (obj == null || GetType() != obj.GetType()) 
			return false;
			// All sixteen properties must match. Strings compare by value and doubles with ==, so
			// two objects that both hold NaN in an acre field are not equal.
			return this.ID==((mapFarm)obj).ID
                   && this.farmID==((mapFarm)obj).farmID
                   && this.SnapMapFarmID==((mapFarm)obj).SnapMapFarmID
                   && this.SnapPlusVersion==((mapFarm)obj).SnapPlusVersion
                   && this.HasChanged==((mapFarm)obj).HasChanged
                   && this.IsCafo==((mapFarm)obj).IsCafo
                   && this.FarmName==((mapFarm)obj).FarmName
                   && this.OwnerName==((mapFarm)obj).OwnerName
                   && this.GeocodeAddr==((mapFarm)obj).GeocodeAddr
                   && this.FarmActiveAcres==((mapFarm)obj).FarmActiveAcres
                   && this.FarmTotalAcres==((mapFarm)obj).FarmTotalAcres
                   && this.GeoFeature==((mapFarm)obj).GeoFeature
                   && this.SnapMapActiveAcres==((mapFarm)obj).SnapMapActiveAcres
                   && this.SpreadableOptions==((mapFarm)obj).SpreadableOptions
                   && this.FeaturesOptions==((mapFarm)obj).FeaturesOptions
                   && this.Notes==((mapFarm)obj).Notes
             ;
        }

        public override int GetHashCode()
        {
			// Equal objects always share an ID, so hashing on ID alone stays consistent with
			// Equals. Changing ID on an object held as a key in a hashed collection changes its
			// hash.
			return this.ID.GetHashCode();
        }
        #endregion

        #region Mapper
        /// <summary>
        /// Each column is read by name. A missing column makes the indexer throw, and that is
        /// caught and replaced by a default.
        /// </summary>
        private class Mapper : MapperBase<mapFarm>
        {
            protected override mapFarm Map(System.Data.IDataRecord record)
            {
                try
                {
                    mapFarm entity = new mapFarm();
                    string _value = null;
                    Guid _guid;
                    #region Implementation
                    // A missing ID column yields a fresh random Guid. A null column, which DBNull
                    // turns into "", or any text shorter than the 36 characters of a hyphenated
                    // Guid becomes Guid.Empty.
                    try
						{ _value = record["ID"].ToString(); }
					catch 
					{ 
						_guid = System.Guid.NewGuid();
						_value = _guid.ToString(); 
					}
					if (_value.Length < 36)
					{ 
						_guid = System.Guid.Empty;
						_value = _guid.ToString(); 
					}
					// If the text is 36 or more characters but still fails to parse, the entity
					// keeps the random ID its constructor gave it.
					if (System.Guid.TryParse(_value, out _guid)) { entity.ID = _guid; }

					// farmID becomes Guid.Empty when its column is missing, null or shorter than
					// 36 characters.
					try
						{ _value = record["farmID"].ToString(); }
					catch 
					{ 
						_guid = System.Guid.Empty;
						_value = _guid.ToString(); 
					}
					if (_value.Length < 36)
					{ 
						_guid = System.Guid.Empty;
						_value = _guid.ToString(); 
					}
					if (System.Guid.TryParse(_value, out _guid)) { entity.farmID = _guid; }

					// String columns default to "" when missing, and a null column also becomes ""
					// through DBNull's ToString.
					try
						{ _value = record["SnapMapFarmID"].ToString(); }
					catch { _value = ""; }
					entity.SnapMapFarmID = _value;

					try
						{ _value = record["SnapPlusVersion"].ToString(); }
					catch { _value = ""; }
					entity.SnapPlusVersion = _value;

					// HasChanged and IsCafo fall back to "true" and "false" when the column is
					// missing; Convert.ToBoolean accepts the "True"/"False" text that a boolean
					// value produces.
					try
						{ _value = record["HasChanged"].ToString(); }
					catch { _value = "true"; }
					entity.HasChanged = System.Convert.ToBoolean(_value);

					try
						{ _value = record["IsCafo"].ToString(); }
					catch { _value = "false"; }
					entity.IsCafo = System.Convert.ToBoolean(_value);

					try
						{ _value = record["FarmName"].ToString(); }
					catch { _value = ""; }
					entity.FarmName = _value;

					try
						{ _value = record["OwnerName"].ToString(); }
					catch { _value = ""; }
					entity.OwnerName = _value;

					try
						{ _value = record["GeocodeAddr"].ToString(); }
					catch { _value = ""; }
					entity.GeocodeAddr = _value;

					try
						{ _value = record["FarmActiveAcres"].ToString(); }
					catch { _value = "0"; }
					if (_value == "")	{ _value = "0";	}
					entity.FarmActiveAcres = System.Convert.ToDouble(_value);

					try
						{ _value = record["FarmTotalAcres"].ToString(); }
					catch { _value = "0"; }
					if (_value == "")	{ _value = "0";	}
					entity.FarmTotalAcres = System.Convert.ToDouble(_value);

					try
						{ _value = record["GeoFeature"].ToString(); }
					catch { _value = ""; }
					entity.GeoFeature = _value;

					try
						{ _value = record["SnapMapActiveAcres"].ToString(); }
					catch { _value = "0"; }
					if (_value == "")	{ _value = "0";	}
					entity.SnapMapActiveAcres = System.Convert.ToDouble(_value);

					try
						{ _value = record["SpreadableOptions"].ToString(); }
					catch { _value = "0"; }
					// As with the acre columns, a null in SpreadableOptions or FeaturesOptions reads
					// as "0".
					if (_value == "")	{ _value = "0";	}
					entity.SpreadableOptions = System.Convert.ToInt32(_value);

					try
						{ _value = record["FeaturesOptions"].ToString(); }
					catch { _value = "0"; }
					if (_value == "")	{ _value = "0";	}
					entity.FeaturesOptions = System.Convert.ToInt32(_value);

					try
						{ _value = record["Notes"].ToString(); }
					catch { _value = ""; }
					entity.Notes = _value;


                    #endregion
					// Every setter call above marked the entity dirty, so the flag is cleared last
					// to make a freshly loaded row count as unchanged.
					entity.IsDirty = false;
                    return entity;
                }
                catch
                {
                    // The exception is rethrown unchanged, so a failed conversion in any column
                    // aborts the mapping of the whole row.
                    throw;
                }
            }
            /// <summary>
            /// Reads rows until the reader is exhausted. An exception from any row propagates and
            /// no list is returned, so one bad row fails the whole load.
            /// </summary>
            public UndoRedoList<mapFarm> MapAll(System.Data.IDataReader reader)
            {
                UndoRedoList<mapFarm> list = new UndoRedoList<mapFarm>();
                while (reader.Read())
                    try { list.Add(Map(reader)); }
                    catch { throw; }
                return list;
            }
        }
        #endregion

        #region Reader
        public class Reader : SnapPlusReaderBase<mapFarm>
        {
			/// <summary>
			/// Gives the base reader a new instance of the private Mapper on each call; this is how
			/// the nested mapper reaches the base reader class.
			/// </summary>
			protected override MapperBase<mapFarm> GetMapper()
            {
                return new Mapper();
            }
			public Reader() { }
			/// <summary>
			/// The parameterless constructor leaves ConnectionString to the base class, while this
			/// one sets it from the argument.
			/// </summary>
			public Reader(string connectionString) { ConnectionString = connectionString; }
        }
        #endregion
    }
}

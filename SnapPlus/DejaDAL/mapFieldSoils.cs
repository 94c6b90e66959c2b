/*
 * Holds one soil entry for a field, with every column kept in a DejaVu UndoRedo cell. Each
 * property setter does nothing when the new value equals the stored one. Otherwise it stores the
 * value, sets IsDirty and raises a change notification through OnPropertyChanged. The nested
 * Mapper builds instances from data rows, and Reader hands that Mapper to its base reader.
 * AddToList merges an instance into the shared DataAccess.Data.mapFieldSoilsList by copying values
 * onto an existing entry with CopyTo or by appending it, then removes extra ID matches and saves.
 */
namespace SnapPlus.DejaDAL
{
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Xml.Serialization;
    using global::DejaDAL.Abstract;
    using DejaVu;
    using DejaVu.Collections.Generic;
    
    /// <summary>
    /// Equality and hashing follow different keys: Equals compares all sixteen values, while
    /// GetHashCode uses only ID. This stays consistent because any two equal instances also share
    /// an ID.
    /// </summary>
    public class mapFieldSoils : SnapPlusBase<mapFieldSoils>
    {
        /// <summary>
        /// Every new instance gets a fresh GUID before any row is loaded. Mapper replaces it only
        /// when the row supplies text it can turn into a GUID.
        /// </summary>
        UndoRedo<Guid> m_ID                 = new UndoRedo<Guid>("ID", Guid.NewGuid());
        /// <summary>
        /// Stays Guid.Empty until a caller or the Mapper assigns the owning field's ID.
        /// </summary>
        UndoRedo<Guid> m_fieldID            = new UndoRedo<Guid>("fieldID", Guid.Empty);
        UndoRedo<String> m_SnapMapFarmID    = new UndoRedo<String>("SnapMapFarmID", "");
        UndoRedo<String> m_SnapMapFieldID   = new UndoRedo<String>("SnapMapFieldID", "");
        /// <summary>
        /// HasChanged is a stored column that starts true. It is separate from IsDirty, which
        /// tracks unsaved edits to this instance and is not stored in any of these cells.
        /// </summary>
        UndoRedo<Boolean> m_HasChanged      = new UndoRedo<Boolean>("HasChanged", true);
        /// <summary>
        /// County and SoilSymbol start as "missing", the same placeholder that Validate and the
        /// Mapper use for absent values.
        /// </summary>
        UndoRedo<String> m_County           = new UndoRedo<String>("County", "missing");
        UndoRedo<String> m_SoilSymbol       = new UndoRedo<String>("SoilSymbol", "missing");
        UndoRedo<Double> m_PercentOfField   = new UndoRedo<Double>("PercentOfField", 0.0);
        UndoRedo<String> m_SoilGroup        = new UndoRedo<String>("SoilGroup", "");
        UndoRedo<String> m_YieldPotential   = new UndoRedo<String>("YieldPotential", "");
        UndoRedo<Double> m_K                = new UndoRedo<Double>("K", 0.0);
        UndoRedo<Double> m_T                = new UndoRedo<Double>("T", 0.0);
        UndoRedo<String> m_NRestrictions    = new UndoRedo<String>("NRestrictions", "");
        UndoRedo<String> m_NRestrictionCAFO = new UndoRedo<String>("NRestrictionCAFO", "");
        UndoRedo<String> m_Notes            = new UndoRedo<String>("Notes", "");
        UndoRedo<String> m_GeoFeature       = new UndoRedo<String>("GeoFeature", "");
        
        /// <summary>
        /// The parameterless form turns UndoVisible on, so Mapper and CopyTo instances get that
        /// setting.
        /// </summary>
        public mapFieldSoils()
        {
			_mapFieldSoils(true);
        }
        
        public mapFieldSoils(bool type)
        {
        	_mapFieldSoils(type);
        }
        
        /// <summary>
        /// Field initializers run before this body, so m_isDirty starts true and is cleared here. A
        /// new instance is therefore clean even though its ID was just generated.
        /// </summary>
        void _mapFieldSoils(bool type)
        {
            IsDirty = false;
            this.UndoVisible = type;
        }
        
        /// <summary>
        /// The attribute targets the compiler-generated backing field, so serializers that honour
        /// NonSerialized skip the flag and it comes back false.
        /// </summary>
        [field: NonSerialized]
        public bool UndoVisible { get; set; }
        
        /// <summary>
        /// XmlIgnore on IsDirty keeps this edit-tracking flag out of XML output; only the column
        /// properties are written.
        /// </summary>
        bool m_isDirty = true;
		[XmlIgnore]
		public bool IsDirty
		{
			get { return m_isDirty; }
			set { m_isDirty = value; }
		}       
        
		/// <summary>
		/// Whether or not UndoVisible is set, and even for Guid.Empty, a differing ID is stored,
		/// marks the instance dirty and raises "ID". The ToString and Guid.Parse round trip yields
		/// the same GUID that was passed in.
		/// </summary>
		public Guid ID
		{
			get { return m_ID.Value; }
			set
			{
				if (value != m_ID.Value)
				{
					var newValue = value.ToString();
					var logMsg = GetType().Name + ".ID " + newValue;
					var defaultValue = newValue == Guid.Empty.ToString();
					if (UndoVisible && !defaultValue)
					{
						m_ID.Value = Guid.Parse(newValue);
						IsDirty = true;
						OnPropertyChanged("ID");						
					}
					else
					{
						m_ID.Value = Guid.Parse(newValue);
						IsDirty = true;
						OnPropertyChanged("ID");						
					}
				}						
			}
		}


		/// <summary>
		/// Same pattern as ID: a differing fieldID, Guid.Empty included, is stored, sets IsDirty
		/// and raises "fieldID".
		/// </summary>
		public Guid fieldID
		{
			get { return m_fieldID.Value; }
			set
			{
				if (value != m_fieldID.Value)
				{
					var newValue = value.ToString();
					var logMsg = GetType().Name + ".fieldID " + newValue;
					var defaultValue = newValue == Guid.Empty.ToString();
					if (UndoVisible && !defaultValue)
					{
						m_fieldID.Value = Guid.Parse(newValue);
						IsDirty = true;
						OnPropertyChanged("fieldID");						
					}
					else
					{
						m_fieldID.Value = Guid.Parse(newValue);
						IsDirty = true;
						OnPropertyChanged("fieldID");						
					}
				}						
			}
		}


		/// <summary>
		/// String setters store null as "", so the cells never hold null through a setter. The
		/// inequality test uses the raw value, so assigning null while "" is stored still rewrites
		/// "", sets IsDirty and raises the notification.
		/// </summary>
		public String SnapMapFarmID
		{
			get { return m_SnapMapFarmID.Value; }
			set
			{
				if (value != m_SnapMapFarmID.Value)
				{
					var newValue = value ?? "";					
					var logMsg = GetType().Name + ".SnapMapFarmID " + newValue;
					if (UndoVisible == true)
					{
						m_SnapMapFarmID.Value = newValue;
						IsDirty = true;
						OnPropertyChanged("SnapMapFarmID");						
					}
					else
					{
						m_SnapMapFarmID.Value = newValue;
						IsDirty = true;
						OnPropertyChanged("SnapMapFarmID");						
					}
				}						
			}
		}


		public String SnapMapFieldID
		{
			get { return m_SnapMapFieldID.Value; }
			set
			{
				if (value != m_SnapMapFieldID.Value)
				{
					var newValue = value ?? "";					
					var logMsg = GetType().Name + ".SnapMapFieldID " + newValue;
					if (UndoVisible == true)
					{
						m_SnapMapFieldID.Value = newValue;
						IsDirty = true;
						OnPropertyChanged("SnapMapFieldID");						
					}
					else
					{
						m_SnapMapFieldID.Value = newValue;
						IsDirty = true;
						OnPropertyChanged("SnapMapFieldID");						
					}
				}						
			}
		}


		/// <summary>
		/// Changing HasChanged also sets IsDirty, so the two flags move together on an edit but are
		/// cleared by different code.
		/// </summary>
		public Boolean HasChanged
		{
			get { return m_HasChanged.Value; }
			set
			{
				if (value != m_HasChanged.Value)
				{
					var newValue = value.ToString();
					var logMsg = GetType().Name + ".HasChanged " + newValue;
					if (UndoVisible == true)
					{
						m_HasChanged.Value = value;
						IsDirty = true;
						OnPropertyChanged("HasChanged");						
					}
					else
					{
						m_HasChanged.Value = value;
						IsDirty = true;
						OnPropertyChanged("HasChanged");						
					}
				}						
			}
		}


		public String County
		{
			get { return m_County.Value; }
			set
			{
				if (value != m_County.Value)
				{
					var newValue = value ?? "";					
					var logMsg = GetType().Name + ".County " + newValue;
					if (UndoVisible == true)
					{
						m_County.Value = newValue;
						IsDirty = true;
						OnPropertyChanged("County");						
					}
					else
					{
						m_County.Value = newValue;
						IsDirty = true;
						OnPropertyChanged("County");						
					}
				}						
			}
		}


		public String SoilSymbol
		{
			get { return m_SoilSymbol.Value; }
			set
			{
				if (value != m_SoilSymbol.Value)
				{
					var newValue = value ?? "";					
					var logMsg = GetType().Name + ".SoilSymbol " + newValue;
					if (UndoVisible == true)
					{
						m_SoilSymbol.Value = newValue;
						IsDirty = true;
						OnPropertyChanged("SoilSymbol");						
					}
					else
					{
						m_SoilSymbol.Value = newValue;
						IsDirty = true;
						OnPropertyChanged("SoilSymbol");						
					}
				}						
			}
		}


		/// <summary>
		/// Doubles are compared with !=. Assigning NaN therefore always counts as a change, because
		/// NaN never equals the stored NaN.
		/// </summary>
		public Double PercentOfField
		{
			get { return m_PercentOfField.Value; }
			set
			{
				if (value != m_PercentOfField.Value)
				{
					var newValue = value.ToString();
					var logMsg = GetType().Name + ".PercentOfField " + newValue;
					if (UndoVisible == true)
					{
						m_PercentOfField.Value = value;
						IsDirty = true;
						OnPropertyChanged("PercentOfField");						
					}
					else
					{
						m_PercentOfField.Value = value;
						IsDirty = true;
						OnPropertyChanged("PercentOfField");						
					}
				}						
			}
		}


		public String SoilGroup
		{
			get { return m_SoilGroup.Value; }
			set
			{
				if (value != m_SoilGroup.Value)
				{
					var newValue = value ?? "";					
					var logMsg = GetType().Name + ".SoilGroup " + newValue;
					if (UndoVisible == true)
					{
						m_SoilGroup.Value = newValue;
						IsDirty = true;
						OnPropertyChanged("SoilGroup");						
					}
					else
					{
						m_SoilGroup.Value = newValue;
						IsDirty = true;
						OnPropertyChanged("SoilGroup");						
					}
				}						
			}
		}


		public String YieldPotential
		{
			get { return m_YieldPotential.Value; }
			set
			{
				if (value != m_YieldPotential.Value)
				{
					var newValue = value ?? "";					
					var logMsg = GetType().Name + ".YieldPotential " + newValue;
					if (UndoVisible == true)
					{
						m_YieldPotential.Value = newValue;
						IsDirty = true;
						OnPropertyChanged("YieldPotential");						
					}
					else
					{
						m_YieldPotential.Value = newValue;
						IsDirty = true;
						OnPropertyChanged("YieldPotential");						
					}
				}						
			}
		}


		public Double K
		{
			get { return m_K.Value; }
			set
			{
				if (value != m_K.Value)
				{
					var newValue = value.ToString();
					var logMsg = GetType().Name + ".K " + newValue;
					if (UndoVisible == true)
					{
						m_K.Value = value;
						IsDirty = true;
						OnPropertyChanged("K");						
					}
					else
					{
						m_K.Value = value;
						IsDirty = true;
						OnPropertyChanged("K");						
					}
				}						
			}
		}


		public Double T
		{
			get { return m_T.Value; }
			set
			{
				if (value != m_T.Value)
				{
					var newValue = value.ToString();
					var logMsg = GetType().Name + ".T " + newValue;
					if (UndoVisible == true)
					{
						m_T.Value = value;
						IsDirty = true;
						OnPropertyChanged("T");						
					}
					else
					{
						m_T.Value = value;
						IsDirty = true;
						OnPropertyChanged("T");						
					}
				}						
			}
		}


		public String NRestrictions
		{
			get { return m_NRestrictions.Value; }
			set
			{
				if (value != m_NRestrictions.Value)
				{
					var newValue = value ?? "";					
					var logMsg = GetType().Name + ".NRestrictions " + newValue;
					if (UndoVisible == true)
					{
						m_NRestrictions.Value = newValue;
						IsDirty = true;
						OnPropertyChanged("NRestrictions");						
					}
					else
					{
						m_NRestrictions.Value = newValue;
						IsDirty = true;
						OnPropertyChanged("NRestrictions");						
					}
				}						
			}
		}


		public String NRestrictionCAFO
		{
			get { return m_NRestrictionCAFO.Value; }
			set
			{
				if (value != m_NRestrictionCAFO.Value)
				{
					var newValue = value ?? "";					
					var logMsg = GetType().Name + ".NRestrictionCAFO " + newValue;
					if (UndoVisible == true)
					{
						m_NRestrictionCAFO.Value = newValue;
						IsDirty = true;
						OnPropertyChanged("NRestrictionCAFO");						
					}
					else
					{
						m_NRestrictionCAFO.Value = newValue;
						IsDirty = true;
						OnPropertyChanged("NRestrictionCAFO");						
					}
				}						
			}
		}


		public String Notes
		{
			get { return m_Notes.Value; }
			set
			{
				if (value != m_Notes.Value)
				{
					var newValue = value ?? "";					
					var logMsg = GetType().Name + ".Notes " + newValue;
					if (UndoVisible == true)
					{
						m_Notes.Value = newValue;
						IsDirty = true;
						OnPropertyChanged("Notes");						
					}
					else
					{
						m_Notes.Value = newValue;
						IsDirty = true;
						OnPropertyChanged("Notes");						
					}
				}						
			}
		}


		public String GeoFeature
		{
			get { return m_GeoFeature.Value; }
			set
			{
				if (value != m_GeoFeature.Value)
				{
					var newValue = value ?? "";					
					var logMsg = GetType().Name + ".GeoFeature " + newValue;
					if (UndoVisible == true)
					{
						m_GeoFeature.Value = newValue;
						IsDirty = true;
						OnPropertyChanged("GeoFeature");						
					}
					else
					{
						m_GeoFeature.Value = newValue;
						IsDirty = true;
						OnPropertyChanged("GeoFeature");						
					}
				}						
			}
		}
		 

        /// <summary>
        /// Fills blank County and SoilSymbol with "missing". Because setters ignore equal values,
        /// reassigning "" to a field that already holds "" changes nothing and leaves IsDirty as it
        /// was. Only a County or SoilSymbol that is actually empty gets written, and that write
        /// marks the instance dirty.
        /// </summary>
        public void Validate()
        {
            if (SnapMapFarmID == null)
            {
                SnapMapFarmID = "";
            }
            if (SnapMapFieldID == null)
            {
                SnapMapFieldID = "";
            }
            if (County == null)
            {
                County = "missing";
            }
            if (County.Length == 0)
            {
                County = "missing";
            }
            if (SoilSymbol == null)
            {
                SoilSymbol = "missing";
            }
            if (SoilSymbol.Length == 0)
            {
                SoilSymbol = "missing";
            }
            if (SoilGroup == null)
            {
                SoilGroup = "";
            }
            if (SoilGroup.Length == 0)
            {
                SoilGroup = "";
            }
            if (YieldPotential == null)
            {
                YieldPotential = "";
            }
            if (YieldPotential.Length == 0)
            {
                YieldPotential = "";
            }
            if (NRestrictions == null)
            {
                NRestrictions = "";
            }
            if (NRestrictionCAFO == null)
            {
                NRestrictionCAFO = "";
            }
            if (Notes == null)
            {
                Notes = "";
            }
            if (Notes.Length == 0)
            {
                Notes = "";
            }
            if (GeoFeature == null)
            {
                GeoFeature = "";
            }
            if (GeoFeature.Length == 0)
            {
                GeoFeature = "";
            }
        } // end Validate()
        
		/// <summary>
		/// Merges obj into DataAccess.Data.mapFieldSoilsList. A candidate is any entry that shares
		/// the ID. Returns true only when no candidate existed and obj was
		/// appended as a new entry.
		/// </summary>
		public bool AddToList(mapFieldSoils obj, bool save)
		{
			// Works directly on the shared in-memory list, so additions and deletions here are
			// seen by every other user of DataAccess.Data.
			var sourceList = DataAccess.Data.mapFieldSoilsList;
			// A match by ID, so a different soil on the same field is not a candidate.
			// Example: two soils on one field plus a new third soil on that field gives count 0.
			var list = sourceList.FindAll(f => (f.ID.Equals(obj.ID)));
			// count is the number of entries with obj's ID. It decides the return value and
			// whether duplicates are removed.
			var count = list.Count;
			if (count == 0)
			{
				sourceList.Add(obj);
			}
			else
			{
				// An in-place update needs an entry that matches on both ID and fieldID. A match
				// on ID alone falls through to appending obj.
				var index = list.FindIndex(f => (f.ID.Equals(obj.ID) && f.fieldID.Equals(obj.fieldID)));
				// The update path needs an entry matching on both ID and fieldID that is not null
				// and does not carry Guid.Empty as its ID.
				if (index >= 0 && list[index] != null && list[index].ID.Equals(Guid.Empty) == false)
				{
					var copyguid = list[index].ID;
					var copy = list[index];
					// CopyTo writes obj's values through the setters of the existing list entry,
					// so that entry is updated in place. Passing the entry's own ID as copyguid
					// keeps that ID on it.
					copy = obj.CopyTo(copyguid, copy);
				}
				else
				{
					sourceList.Add(obj);
				}
			}
			if (count > 0)
			{
				// Every match after the first is deleted and then the type is saved. Example:
				// three entries sharing obj's ID give count 3, so list[1] and list[2] are deleted
				// while list[0] stays.
				for (var x = 1; x < count; x++)
				{
					DataAccess.Data.Delete(list[x]);
				}
				DataAccess.Data.Save(typeof(mapFieldSoils), false);
			}
			if (save == true)
			{
				DataAccess.Data.Save(typeof(mapFieldSoils), false);				
			}
			// True means obj itself was appended as a new entry. Any ID match gives false.
			return (count == 0);
		}

        /// <summary>
        /// Copies this instance's sixteen values onto obj, creating a new instance when obj is
        /// null. Values go through obj's setters, so obj only becomes dirty and raises
        /// notifications for values that actually differ. A non-empty objID then overrides the
        /// copied ID, while Guid.Empty leaves this.ID on obj.
        /// </summary>
        public mapFieldSoils CopyTo(Guid objID, mapFieldSoils obj)
        {
            if (obj == null)
            {
                obj = new mapFieldSoils();
            }
			obj.ID                  = this.ID;
			obj.fieldID             = this.fieldID;
			obj.SnapMapFarmID       = this.SnapMapFarmID;
			obj.SnapMapFieldID      = this.SnapMapFieldID;
			obj.HasChanged          = this.HasChanged;
			obj.County              = this.County;
			obj.SoilSymbol          = this.SoilSymbol;
			obj.PercentOfField      = this.PercentOfField;
			obj.SoilGroup           = this.SoilGroup;
			obj.YieldPotential      = this.YieldPotential;
			obj.K                   = this.K;
			obj.T                   = this.T;
			obj.NRestrictions       = this.NRestrictions;
			obj.NRestrictionCAFO    = this.NRestrictionCAFO;
			obj.Notes               = this.Notes;
			obj.GeoFeature          = this.GeoFeature;
			if (objID.Equals(Guid.Empty) == false) 
			{
				obj.ID = objID;
			}
            return obj;
        }
        
        public override bool Equals(Object obj)
        {
            // Check for null values and compare run-time types.
            if (obj == null || GetType() != obj.GetType())
            {
                return false;
            }
            else
            {
                // Strings are compared by value and doubles with ==, so an instance with a NaN in
                // PercentOfField, K or T is not equal even to itself.
                return this.ID == ((mapFieldSoils) obj).ID
				&& this.fieldID == ((mapFieldSoils) obj).fieldID
				&& this.SnapMapFarmID == ((mapFieldSoils) obj).SnapMapFarmID
				&& this.SnapMapFieldID == ((mapFieldSoils) obj).SnapMapFieldID
				&& this.HasChanged == ((mapFieldSoils) obj).HasChanged
				&& this.County == ((mapFieldSoils) obj).County
				&& this.SoilSymbol == ((mapFieldSoils) obj).SoilSymbol
				&& this.PercentOfField == ((mapFieldSoils) obj).PercentOfField
				&& this.SoilGroup == ((mapFieldSoils) obj).SoilGroup
				&& this.YieldPotential == ((mapFieldSoils) obj).YieldPotential
				&& this.K == ((mapFieldSoils) obj).K
				&& this.T == ((mapFieldSoils) obj).T
				&& this.NRestrictions == ((mapFieldSoils) obj).NRestrictions
				&& this.NRestrictionCAFO == ((mapFieldSoils) obj).NRestrictionCAFO
				&& this.Notes == ((mapFieldSoils) obj).Notes
				&& this.GeoFeature == ((mapFieldSoils) obj).GeoFeature;
            }
        }
        
        public override int GetHashCode()
        {
            // Hashing by ID alone means changing ID while the instance is a key in a hash-based
            // collection moves it to a different bucket.
            return this.ID.GetHashCode();
        }
        
		/// <summary>
		/// Turns data rows into instances. Every column read is guarded, so a missing column falls
		/// back to that column's default instead of failing.
		/// </summary>
		private class Mapper : MapperBase<mapFieldSoils>
		{
			protected override mapFieldSoils Map(IDataRecord record)
			{
				try
				{
					var obj					= new mapFieldSoils();
					string sValue			= null;
					Guid idValue;
                    try
                    {
                        // The indexer throws when the column is absent; in that case a new GUID is
                        // used.
                        sValue  = record["ID"].ToString(); 
                    }
                    catch
                    {
                        idValue = Guid.NewGuid();
                        sValue  = idValue.ToString();
                    }
                    // A GUID in its usual hyphenated text form is 36 characters. Shorter text,
                    // such as "" from a DBNull column, becomes Guid.Empty, and that then replaces
                    // the constructor's fresh ID. Longer text that does not parse leaves the fresh
                    // ID in place.
                    if (sValue.Length < 36)
                    {
                        idValue = Guid.Empty;
                        sValue  = idValue.ToString();
                    }
					if (Guid.TryParse(sValue, out idValue)) { obj.ID = idValue; }
                    try
                    {
                        // Unlike ID, a missing fieldID column falls back to Guid.Empty rather than
                        // a new GUID. Short text is also treated as empty.
                        sValue  = record["fieldID"].ToString(); 
                    }
                    catch
                    {
                        idValue = Guid.Empty;
                        sValue  = idValue.ToString();
                    }
                    if (sValue.Length < 36)
                    {
                        idValue = Guid.Empty;
                        sValue  = idValue.ToString();
                    }
					if (Guid.TryParse(sValue, out idValue)) { obj.fieldID = idValue; }
                    try { sValue = record["SnapMapFarmID"].ToString(); } catch { sValue = ""; }
					obj.SnapMapFarmID = sValue;
                    try { sValue = record["SnapMapFieldID"].ToString(); } catch { sValue = ""; }
					obj.SnapMapFieldID = sValue;
                    // A missing column reads as "true". A present but empty value reaches
                    // Convert.ToBoolean as "" and throws FormatException, which escapes Map.
                    try { sValue = record["HasChanged"].ToString(); } catch { sValue = "true"; }
					obj.HasChanged = Convert.ToBoolean(sValue);
                    try { sValue = record["County"].ToString(); } catch { sValue = "missing"; }
					obj.County = sValue;
                    try { sValue = record["SoilSymbol"].ToString(); } catch { sValue = "missing"; }
					obj.SoilSymbol = sValue;
                    try { sValue = record["PercentOfField"].ToString(); } catch { sValue = "0"; }
					if (sValue == "") {	sValue = "0"; }
					obj.PercentOfField = Convert.ToDouble(sValue);
                    try { sValue = record["SoilGroup"].ToString(); } catch { sValue = ""; }
					obj.SoilGroup = sValue;
                    try { sValue = record["YieldPotential"].ToString(); } catch { sValue = ""; }
					obj.YieldPotential = sValue;
                    try { sValue = record["K"].ToString(); } catch { sValue = "0"; }
					if (sValue == "") {	sValue = "0"; }
					obj.K = Convert.ToDouble(sValue);
                    try { sValue = record["T"].ToString(); } catch { sValue = "0"; }
					if (sValue == "") {	sValue = "0"; }
					obj.T = Convert.ToDouble(sValue);
                    try { sValue = record["NRestrictions"].ToString(); } catch { sValue = ""; }
					obj.NRestrictions = sValue;
                    try { sValue = record["NRestrictionCAFO"].ToString(); } catch { sValue = ""; }
					obj.NRestrictionCAFO = sValue;
                    try { sValue = record["Notes"].ToString(); } catch { sValue = ""; }
					obj.Notes = sValue;
                    try { sValue = record["GeoFeature"].ToString(); } catch { sValue = ""; }
					obj.GeoFeature = sValue;
					// The setters above marked the new instance dirty, so the flag is cleared last
					// to show a freshly loaded row as unchanged.
					obj.IsDirty = false;
					return obj;
				}
				catch
				{
					throw;
				}
			}

			/// <summary>
			/// Maps every remaining row in reader order. An exception from Map stops the loop and
			/// propagates, and the rows mapped so far are dropped with result.
			/// </summary>
			public UndoRedoList<mapFieldSoils> MapAll(IDataReader reader)
			{
				var result = new UndoRedoList<mapFieldSoils>();
				while (reader.Read()) {
					try
					{
						result.Add(((mapFieldSoils) Map(reader)));
					}
					catch
					{
						throw;
					}
				}
				return result;
			}
		} // end Mapper
		
		/// <summary>
		/// Gives SnapPlusReaderBase its row mapping for this type. The connection string overload
		/// only stores the string on the base class.
		/// </summary>
		public class Reader : SnapPlusReaderBase<mapFieldSoils> 
		{
			public Reader()
			{
			}
			
			public Reader(String connectionString)
			{
				base.ConnectionString = connectionString;
			}
			
			/// <summary>
			/// Each call gets its own Mapper; the Mapper keeps no state between rows.
			/// </summary>
			protected override MapperBase<mapFieldSoils> GetMapper()
			{
				return new Mapper();
			}
		} // end Reader
		
    } // end class
}

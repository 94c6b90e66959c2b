/*
 * Holds one map annotation record as an object whose eleven stored fields each sit in an UndoRedo
 * wrapper. Each setter stores only a changed value, sets IsDirty and raises PropertyChanged. The
 * nested Reader gives its base the private Mapper, which builds an instance from each data row,
 * fills missing or empty columns with defaults, and clears IsDirty at the end because every setter
 * sets it. AddToList merges an instance into the shared DataAccess.Data.mapAnnotationsList by ID,
 * copying values onto an existing entry through CopyTo rather than replacing it. Equals compares
 * every stored field while GetHashCode uses ID alone, so equal objects always hash alike.
 */
using System;
using System.Data;
using System.Collections.Generic;
using DejaDAL.Abstract;
using DejaVu;
using DejaVu.Collections.Generic;

namespace SnapPlus.DejaDAL
{
    public class mapAnnotations : SnapPlusBase<mapAnnotations>
    {

		#region Properties

		/// <summary>
		/// The constructors set this, and the default constructor, which the Mapper and CopyTo
		/// call, sets it to true. Whichever branch a setter below takes, the same three steps run:
		/// store the value, set IsDirty, raise PropertyChanged.
		/// </summary>
		public bool UndoVisible { get; set; }

        /// <summary>
        /// Starts true, but both constructors reset it to false, so a new object begins clean. Any
        /// setter that stores a changed value sets it back to true.
        /// </summary>
        private bool m_isDirty = true;
        public bool IsDirty
        {
            get { return m_isDirty; }
            set { m_isDirty = value; }
        }

        #region ID
		/// <summary>
		/// Each new instance gets a fresh random ID from this initializer. The Mapper and CopyTo
		/// overwrite it when they have a value to copy.
		/// </summary>
		private UndoRedo<Guid> m_ID = new UndoRedo<Guid>("ID", Guid.NewGuid());
		public Guid ID
		{
			get { return m_ID.Value; }
			set 
			{ 
				// Assigning the ID already held does nothing: no dirty flag and no
				// PropertyChanged. A new value is turned into text and parsed back with Guid.Parse
				// before it is stored.
				if(value != m_ID.Value)
                {
                    string val = value.ToString();
                    string s = this.GetType().Name + ".ID " + val;
                    // Guid.Empty goes to the second branch, which stores it the same way, so an
                    // empty ID can still be assigned.
                    if (this.UndoVisible && val != Guid.Empty.ToString())
                    {
                        m_ID.Value = Guid.Parse(val);
                        this.IsDirty = true;
                        this.OnPropertyChanged("ID");
                    }
                    else
                    {
                        m_ID.Value = Guid.Parse(val);
                        this.IsDirty = true;
                        this.OnPropertyChanged("ID");
                    }
                }
			}
		}

		#endregion

        #region SnapMapFarmID
		/// <summary>
		/// Starts as an empty string, and the setter stores null as "".
		/// </summary>
		private UndoRedo<string> m_SnapMapFarmID = new UndoRedo<string>("SnapMapFarmID", "");
		public string SnapMapFarmID
		{
			get { return m_SnapMapFarmID.Value; }
			set 
			{
                // The change test looks at the raw value. So assigning null while "" is held still
                // passes it, stores "" again, sets IsDirty and raises PropertyChanged.
                if (value != m_SnapMapFarmID.Value)
                {
                    string val = value == null ? "" : value.ToString();
                    string s = this.GetType().Name + ".SnapMapFarmID " + val;
                    if (this.UndoVisible)
                    {
                        m_SnapMapFarmID.Value = val;
                        this.IsDirty = true;
                        this.OnPropertyChanged("SnapMapFarmID");
                    }
                    else
                    {
                        m_SnapMapFarmID.Value = val;
                        this.IsDirty = true;
                        this.OnPropertyChanged("SnapMapFarmID");
                    }
                }
			}
		}

		#endregion

        #region snapmapfeatureid
		/// <summary>
		/// Same pattern as SnapMapFarmID: starts at "", and null is stored as "".
		/// </summary>
		private UndoRedo<string> m_snapmapfeatureid = new UndoRedo<string>("snapmapfeatureid", "");
		public string snapmapfeatureid
		{
			get { return m_snapmapfeatureid.Value; }
			set 
			{
                if (value != m_snapmapfeatureid.Value)
                {
                    string val = value == null ? "" : value.ToString();
                    string s = this.GetType().Name + ".snapmapfeatureid " + val;
                    if (this.UndoVisible)
                    {
                        m_snapmapfeatureid.Value = val;
                        this.IsDirty = true;
                        this.OnPropertyChanged("snapmapfeatureid");
                    }
                    else
                    {
                        m_snapmapfeatureid.Value = val;
                        this.IsDirty = true;
                        this.OnPropertyChanged("snapmapfeatureid");
                    }
                }
			}
		}

		#endregion

        #region IsActive
		/// <summary>
		/// New instances start active. The Mapper also falls back to true when the column is
		/// missing or empty.
		/// </summary>
		private UndoRedo<bool> m_IsActive = new UndoRedo<bool>("IsActive", true);
		public bool IsActive
		{
			get { return m_IsActive.Value; }
			set 
			{
                if (value != m_IsActive.Value)
                {
                    string s = this.GetType().Name + ".IsActive " + value.ToString();
                    if (this.UndoVisible)
                    {
                        m_IsActive.Value = value;
                        this.IsDirty = true;
                        this.OnPropertyChanged("IsActive");
                    }
                    else
                    {
                        m_IsActive.Value = value;
                        this.IsDirty = true;
                        this.OnPropertyChanged("IsActive");
                    }
                }
			}
		}

		#endregion

        #region HasChanged
		/// <summary>
		/// Starts true like IsActive, and the Mapper uses true as its fallback here too.
		/// </summary>
		private UndoRedo<bool> m_HasChanged = new UndoRedo<bool>("HasChanged", true);
		public bool HasChanged
		{
			get { return m_HasChanged.Value; }
			set 
			{
                if (value != m_HasChanged.Value)
                {
                    string s = this.GetType().Name + ".HasChanged " + value.ToString();
                    if (this.UndoVisible)
                    {
                        m_HasChanged.Value = value;
                        this.IsDirty = true;
                        this.OnPropertyChanged("HasChanged");
                    }
                    else
                    {
                        m_HasChanged.Value = value;
                        this.IsDirty = true;
                        this.OnPropertyChanged("HasChanged");
                    }
                }
			}
		}

		#endregion

        #region rotation
		/// <summary>
		/// -1 is both the starting value and the Mapper's fallback for a missing or empty column.
		/// So -1 can come either from a new object or from a row without a rotation value.
		/// </summary>
		private UndoRedo<int> m_rotation = new UndoRedo<int>("rotation", -1);
		public int rotation
		{
			get { return m_rotation.Value; }
			set 
			{
                if (value != m_rotation.Value)
                {
                    string s = this.GetType().Name + ".rotation " + value.ToString();
                    if (this.UndoVisible)
                    {
                        m_rotation.Value = value;
                        this.IsDirty = true;
                        this.OnPropertyChanged("rotation");
                    }
                    else
                    {
                        m_rotation.Value = value;
                        this.IsDirty = true;
                        this.OnPropertyChanged("rotation");
                    }
                }
			}
		}

		#endregion

        #region fontsize
		/// <summary>
		/// Same -1 start and fallback as rotation.
		/// </summary>
		private UndoRedo<int> m_fontsize = new UndoRedo<int>("fontsize", -1);
		public int fontsize
		{
			get { return m_fontsize.Value; }
			set 
			{
                if (value != m_fontsize.Value)
                {
                    string s = this.GetType().Name + ".fontsize " + value.ToString();
                    if (this.UndoVisible)
                    {
                        m_fontsize.Value = value;
                        this.IsDirty = true;
                        this.OnPropertyChanged("fontsize");
                    }
                    else
                    {
                        m_fontsize.Value = value;
                        this.IsDirty = true;
                        this.OnPropertyChanged("fontsize");
                    }
                }
			}
		}

		#endregion

        #region FeatureClass
		/// <summary>
		/// This and the string fields after it follow the SnapMapFarmID pattern: "" at start, and
		/// null stored as "".
		/// </summary>
		private UndoRedo<string> m_FeatureClass = new UndoRedo<string>("FeatureClass", "");
		public string FeatureClass
		{
			get { return m_FeatureClass.Value; }
			set 
			{
                if (value != m_FeatureClass.Value)
                {
                    string val = value == null ? "" : value.ToString();
                    string s = this.GetType().Name + ".FeatureClass " + val;
                    if (this.UndoVisible)
                    {
                        m_FeatureClass.Value = val;
                        this.IsDirty = true;
                        this.OnPropertyChanged("FeatureClass");
                    }
                    else
                    {
                        m_FeatureClass.Value = val;
                        this.IsDirty = true;
                        this.OnPropertyChanged("FeatureClass");
                    }
                }
			}
		}

		#endregion

        #region annotext
		private UndoRedo<string> m_annotext = new UndoRedo<string>("annotext", "");
		public string annotext
		{
			get { return m_annotext.Value; }
			set 
			{
                if (value != m_annotext.Value)
                {
                    string val = value == null ? "" : value.ToString();
                    string s = this.GetType().Name + ".annotext " + val;
                    if (this.UndoVisible)
                    {
                        m_annotext.Value = val;
                        this.IsDirty = true;
                        this.OnPropertyChanged("annotext");
                    }
                    else
                    {
                        m_annotext.Value = val;
                        this.IsDirty = true;
                        this.OnPropertyChanged("annotext");
                    }
                }
			}
		}

		#endregion

        #region Notes
		private UndoRedo<string> m_Notes = new UndoRedo<string>("Notes", "");
		public string Notes
		{
			get { return m_Notes.Value; }
			set 
			{
                if (value != m_Notes.Value)
                {
                    string val = value == null ? "" : value.ToString();
                    string s = this.GetType().Name + ".Notes " + val;
                    if (this.UndoVisible)
                    {
                        m_Notes.Value = val;
                        this.IsDirty = true;
                        this.OnPropertyChanged("Notes");
                    }
                    else
                    {
                        m_Notes.Value = val;
                        this.IsDirty = true;
                        this.OnPropertyChanged("Notes");
                    }
                }
			}
		}

		#endregion

        #region GeoFeature
		private UndoRedo<string> m_GeoFeature = new UndoRedo<string>("GeoFeature", "");
		public string GeoFeature
		{
			get { return m_GeoFeature.Value; }
			set 
			{
                if (value != m_GeoFeature.Value)
                {
                    string val = value == null ? "" : value.ToString();
                    string s = this.GetType().Name + ".GeoFeature " + val;
                    if (this.UndoVisible)
                    {
                        m_GeoFeature.Value = val;
                        this.IsDirty = true;
                        this.OnPropertyChanged("GeoFeature");
                    }
                    else
                    {
                        m_GeoFeature.Value = val;
                        this.IsDirty = true;
                        this.OnPropertyChanged("GeoFeature");
                    }
                }
			}
		}

		#endregion

        #endregion

        #region Constructors

		/// <summary>
		/// The Mapper and CopyTo call this constructor, so the objects they create have UndoVisible
		/// true.
		/// </summary>
		public mapAnnotations()
		{
            _mapAnnotations(true);
		}

		public mapAnnotations(bool type)
		{
            _mapAnnotations(type);
		}
		
		/// <summary>
		/// Runs after the field initializers, so it overrides the true start value of m_isDirty and
		/// leaves a fresh object clean.
		/// </summary>
		private void _mapAnnotations(bool type)
		{
			this.IsDirty = false;
			this.UndoVisible = type;
		}

		#endregion

        #region Validation

		/// <summary>
		/// Replaces null with "" in each string property through its setter, and a replacement
		/// raises PropertyChanged and sets IsDirty. Value-type fields are not checked.
		/// </summary>
		public void Validate()
		{
			if(this.SnapMapFarmID == null) this.SnapMapFarmID = "";
			if(this.snapmapfeatureid == null) this.snapmapfeatureid = "";
			if(this.FeatureClass == null) this.FeatureClass = "";
			if(this.FeatureClass == "") this.FeatureClass = "";
			if(this.annotext == null) this.annotext = "";
			if(this.annotext == "") this.annotext = "";
			if(this.Notes == null) this.Notes = "";
			if(this.Notes == "") this.Notes = "";
			if(this.GeoFeature == null) this.GeoFeature = "";
			if(this.GeoFeature == "") this.GeoFeature = "";
		}

		#endregion

        #region Saving
		
		/// <summary>
		/// Will update the item in the Data collection if it exists, add it otherwise.
		/// </summary>
		/// <param name="obj"></param>
		/// <param name="save"></param>
		/// <returns></returns>
		public bool AddToList(mapAnnotations obj, bool save)
		{
			// Looks up by ID, not by reference. It works on obj rather than on the instance it is
			// called on, and collects every match so duplicates can be found.
			List<mapAnnotations> ret = DataAccess.Data.mapAnnotationsList.FindAll(delegate(mapAnnotations f)
				{
					return f.ID.Equals(obj.ID);
				} );
			int val = ret.Count;
			// Not found: obj itself joins the list, and the method returns true.
			if(val == 0)
			{
				DataAccess.Data.mapAnnotationsList.Add(obj);
			}
			else
			{
				// Found: the first match keeps its identity and its ID and takes obj's other
				// values through CopyTo. It raises PropertyChanged for each field that differs.
				mapAnnotations item = ret[0];
				// We need to copy over the values, so that references to these objects
				//    in other parts of the system are still valid.
				item = obj.CopyTo(item.ID, item);
			}

			// Delete any duplicates, if they exist
			if(val > 0)
			{
				// Starts at 1 to keep the updated first match. Example: with three matches, ret[1]
				// and ret[2] are deleted, then the type is saved once here.
				for(int i=1;i<val;i++)
				{
					DataAccess.Data.Delete(ret[i]);
				}
				DataAccess.Data.Save(typeof(mapAnnotations), false);
			}

			// This save is separate from the one above, so with save true and an existing match,
			// Save runs twice.
			if(save) DataAccess.Data.Save(typeof(mapAnnotations), false);

			// True means obj was added as a new entry; false means an existing entry was updated.
			return val == 0;
		}

		#endregion

        #region Copying

		/// <summary>
		/// Copies every stored field from this instance onto obj, and creates a new instance when
		/// obj is null. Because the setters are used, only differing values raise PropertyChanged
		/// and mark obj dirty. Example: CopyTo(Guid.Empty, null) returns a new object with this
		/// object's ID, and CopyTo(x, target) leaves target with this object's values but ID x.
		/// </summary>
		public mapAnnotations CopyTo(Guid objID, mapAnnotations obj)
		{
			if(obj == null)
			{
				obj = new mapAnnotations();
			}
			obj.ID = this.ID;
			obj.SnapMapFarmID = this.SnapMapFarmID;
			obj.snapmapfeatureid = this.snapmapfeatureid;
			obj.IsActive = this.IsActive;
			obj.HasChanged = this.HasChanged;
			obj.rotation = this.rotation;
			obj.fontsize = this.fontsize;
			obj.FeatureClass = this.FeatureClass;
			obj.annotext = this.annotext;
			obj.Notes = this.Notes;
			obj.GeoFeature = this.GeoFeature;
			// The ID is copied first and then overridden, so a non-empty objID wins and Guid.Empty
			// keeps this object's ID.
			if(!objID.Equals(Guid.Empty))
			{
				obj.ID = objID;
			}
			return obj;
		}

		#endregion

        #region Comparison

		/// <summary>
		/// GetType must match exactly, so a subclass instance never equals a mapAnnotations.
		/// UndoVisible and IsDirty are not compared.
		/// </summary>
		public override bool Equals(object obj) 
		{
			if (obj == null || GetType() != obj.GetType()) 
			{
				return false;
			} 
			mapAnnotations toCompare = (mapAnnotations)obj;
		    // Strings compare by value with ==, so two objects mapped from the same row compare
		    // equal.
		    return (ID == toCompare.ID
                    && SnapMapFarmID == toCompare.SnapMapFarmID
                    && snapmapfeatureid == toCompare.snapmapfeatureid
                    && IsActive == toCompare.IsActive
                    && HasChanged == toCompare.HasChanged
                    && rotation == toCompare.rotation
                    && fontsize == toCompare.fontsize
                    && FeatureClass == toCompare.FeatureClass
                    && annotext == toCompare.annotext
                    && Notes == toCompare.Notes
                    && GeoFeature == toCompare.GeoFeature
                    );
		}

		/// <summary>
		/// Uses only ID, which Equals also compares, so equal objects share a hash. Objects with
		/// the same ID but other differing fields share a hash without being equal.
		/// </summary>
		public override int GetHashCode() 
		{
		    return this.ID.GetHashCode();
		}

		#endregion

        /// <summary>
        /// Supplies the base reader with this type's Mapper. When a connection string is given, it
        /// is stored on the base.
        /// </summary>
        public class Reader : SnapPlus.DejaDAL.SnapPlusReaderBase<mapAnnotations>
        {
			#region Constructors

			public Reader()
			{
			}
			public Reader(string connectionString)
			{
				this.ConnectionString = connectionString;
			}

			#endregion

            #region Factory Methods

            protected override MapperBase<mapAnnotations> GetMapper()
            {
                return new mapAnnotations.Mapper();
            }

            #endregion
        }
        private class Mapper : MapperBase<mapAnnotations>
        {
            /// <summary>
            /// Builds one instance from the current row. Each column is read inside its own try, so
            /// a read that throws falls back to a default instead of failing the row. A NULL value
            /// reads as "" through DBNull.ToString.
            /// </summary>
            protected override mapAnnotations Map(IDataRecord record)
            {
                try
                {
                    mapAnnotations item = new mapAnnotations();
                    Guid guid;
				    string s = null;
				    try { s = record["ID"].ToString(); }
				    catch { s = Guid.NewGuid().ToString(); }
				    // A missing ID column gives a fresh random GUID, and text shorter than 36
				    // characters, such as "" from a NULL, becomes Guid.Empty. If TryParse rejects
				    // longer text, the item keeps the random ID from its initializer.
				    if(s.Length < 36) s = Guid.Empty.ToString();
				    if (Guid.TryParse(s, out guid)) item.ID = guid;
				    // String columns take the text as is, or "" when the read throws; a NULL also
				    // arrives as "".
				    try { s = record["SnapMapFarmID"].ToString(); }
				    catch { s = ""; }
				    item.SnapMapFarmID = s;
				    try { s = record["snapmapfeatureid"].ToString(); }
				    catch { s = ""; }
				    item.snapmapfeatureid = s;
				    try { s = record["IsActive"].ToString(); }
				    catch { s = "true"; }
				    // Convert.ToBoolean accepts only "True" or "False" in any letter case. Any
				    // other non-empty column text throws here, and the catch below rethrows it.
				    if (s == "") s = "true";
				    item.IsActive = Convert.ToBoolean(s);
				    // HasChanged follows the same rules as IsActive: true when the column is
				    // missing or empty.
				    try { s = record["HasChanged"].ToString(); }
				    catch { s = "true"; }
				    if (s == "") s = "true";
				    item.HasChanged = Convert.ToBoolean(s);
				    try { s = record["rotation"].ToString(); }
				    catch { s = "-1"; }
				    // If the column text is not an integer, Convert.ToInt32 throws. A row with a
				    // null value reads as an empty string and falls back to -1.
				    if (s == "") s = "-1";
				    item.rotation = Convert.ToInt32(s);
				    try { s = record["fontsize"].ToString(); }
				    catch { s = "-1"; }
				    // fontsize follows the rotation rules: -1 for a missing or empty column.
				    if (s == "") s = "-1";
				    item.fontsize = Convert.ToInt32(s);
				    try { s = record["FeatureClass"].ToString(); }
				    catch { s = ""; }
				    item.FeatureClass = s;
				    try { s = record["annotext"].ToString(); }
				    catch { s = ""; }
				    item.annotext = s;
				    try { s = record["Notes"].ToString(); }
				    catch { s = ""; }
				    item.Notes = s;
				    try { s = record["GeoFeature"].ToString(); }
				    catch { s = ""; }
				    item.GeoFeature = s;
                    // Every setter above set IsDirty, so it is cleared last to leave a freshly
                    // read item clean.
                    item.IsDirty = false;
                    return item;
                }
                catch
                {
                    throw;
                }
            }

            /// <summary>
            /// Reads rows until the reader is exhausted and maps each in order. An exception from
            /// Map ends the loop and leaves the method, so no partial list is returned.
            /// </summary>
            public UndoRedoList<mapAnnotations> MapAll(IDataReader reader)
            {
                UndoRedoList<mapAnnotations> ret = new UndoRedoList<mapAnnotations>();
                while (reader.Read())
                {
                    try
                    {
                        ret.Add(this.Map((IDataRecord)reader));
                    }
                    catch
                    {
                        throw;
                    }
                }
                return ret;
            }

        }
    }
}

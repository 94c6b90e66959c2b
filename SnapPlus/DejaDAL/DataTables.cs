/*
 * Maps rows from two database tables onto editable objects, one type per table, with each column
 * value held in a DejaVu.UndoRedo field behind a property setter that acts only when the value
 * differs, sets IsDirty and calls OnPropertyChanged. Rows come in through a nested Reader, whose
 * GetMapper hands out a private Mapper; MapAll walks an IDataReader and Map turns each record into
 * an object, using a default whenever reading a column throws, and then clears IsDirty. AddToList
 * merges an object into the matching shared list on DataAccess.Data: it updates the first match
 * through CopyTo, passes any further matches to Delete, and then calls Save. Equals compares every
 * property, while GetHashCode uses ID alone.
 */
#pragma warning disable 1591

namespace SnapPlus.DejaDAL
{
	using System;
	using System.Collections.Generic;
	using System.Data;
	using System.Linq;
    using System.Collections.Concurrent;


    //#############################################################################
    #region mapSoilSamplePoints
    public class mapSoilSamplePoints : SnapPlusBase<mapSoilSamplePoints>
	{
        //This class is a mapping of the Soil Sample Points table
        #region private variables

        //object has been tampered with
        private bool m_isDirty = true;
		/// <summary>
		/// Each new instance draws a fresh random ID. farmID and fieldID start at Guid.Empty, since
		/// new System.Guid() equals Guid.Empty, and every string starts as empty text rather than
		/// null.
		/// </summary>
		private DejaVu.UndoRedo<System.Guid> m_ID = new DejaVu.UndoRedo<System.Guid>("ID", System.Guid.NewGuid());
		private DejaVu.UndoRedo<System.Guid> m_farmID = new DejaVu.UndoRedo<System.Guid>("farmID", new System.Guid());
		private DejaVu.UndoRedo<System.Guid> m_fieldID = new DejaVu.UndoRedo<System.Guid>("fieldID", new System.Guid());
		private DejaVu.UndoRedo<string> m_SnapMapFarmID = new DejaVu.UndoRedo<string>("SnapMapFarmID", "");
		private DejaVu.UndoRedo<string> m_SnapMapFieldID = new DejaVu.UndoRedo<string>("SnapMapFieldID", "");
		private DejaVu.UndoRedo<string> m_SnapMapFeatureID = new DejaVu.UndoRedo<string>("SnapMapFeatureID", "");
		private DejaVu.UndoRedo<string> m_SnapMapUniqueID = new DejaVu.UndoRedo<string>("SnapMapUniqueID", "");
		/// <summary>
		/// HasChanged starts as true, and Map also falls back to true when the HasChanged column
		/// cannot be read.
		/// </summary>
		private DejaVu.UndoRedo<bool> m_HasChanged = new DejaVu.UndoRedo<bool>("HasChanged", true);
		private DejaVu.UndoRedo<string> m_SampleName = new DejaVu.UndoRedo<string>("SampleName", "");
		private DejaVu.UndoRedo<string> m_SoilSymbol = new DejaVu.UndoRedo<string>("SoilSymbol", "");
		private DejaVu.UndoRedo<string> m_Notes = new DejaVu.UndoRedo<string>("Notes", "");
		private DejaVu.UndoRedo<string> m_GeoFeature = new DejaVu.UndoRedo<string>("GeoFeature", "");

		#endregion private variables

		#region constructor         
		/// <summary>
		/// The parameterless form passes true, so objects built here have UndoVisible set. That
		/// includes every object Map creates and the one CopyTo creates when it is given null.
		/// </summary>
		public mapSoilSamplePoints(): this(true)
		{
		}
		public mapSoilSamplePoints(bool type)
		{
			//c'tor
			_mapSoilSamplePoints(type);
		}

		/// <summary>
		/// Clears IsDirty, which the field initializer sets to true, so a newly built object starts
		/// out unmodified. It then stores the flag passed in as UndoVisible.
		/// </summary>
		private void _mapSoilSamplePoints(bool type)
		{
			IsDirty = false;
			UndoVisible = type;
		}
		#endregion constructor

		#region static variables

		/// <summary>
		/// The setters below read this flag to pick a branch. In each shown setter, both branches
		/// store the value, set IsDirty and raise the change notice.
		/// </summary>
		public bool UndoVisible { get; set; }
		/// <summary>
		/// Any setter that stores a new value sets this to true. The constructor and the end of Map
		/// set it back to false.
		/// </summary>
		public bool IsDirty { get { return m_isDirty; } set { m_isDirty = value; } }

		#endregion static variables
		#region properties
		public System.Guid ID
		{
			get
			{
				//get ID for mapSoilSamplePoints
				return m_ID.Value;
			}
			set
			{
				// Assigning the value already held does nothing: IsDirty is not set and no change
				// notice is raised, so copying identical data onto an object stays silent.
				if (value != m_ID.Value)
				{
					// Validation done here.  This is because MainForm can have its temporary string
					// representation of a Guid.
					string tempStr = value.ToString();
					// Formatting the Guid and parsing it back gives the same Guid. isNew is true
					// only for Guid.Empty, for example when an ID is cleared.
					bool isNew = tempStr == System.Guid.Empty.ToString() ? true : false;
					if (UndoVisible && !isNew)
					{
						m_ID.Value = Guid.Parse(tempStr);
						IsDirty = true;
						this.OnPropertyChanged("ID");
					}
					else
					{
						// Whichever branch runs, the outcome is the same, so Guid.Empty is stored,
						// marked dirty and notified like any other value.
						m_ID.Value = Guid.Parse(tempStr);
						IsDirty = true;
						this.OnPropertyChanged("ID");
					}
				}
			}
		}
		public System.Guid farmID
		{
			get
			{
				//get farmID for mapSoilSamplePoints
				return m_farmID.Value;
			}
			set
			{
				// Uses the same change check and text round trip as ID. Setting farmID back to
				// Guid.Empty is accepted and marks the object dirty.
				if (value != m_farmID.Value)
				{
					// Validation done here.  This is because MainForm can have its temporary string
					// representation of a Guid.
					string tempStr = value.ToString();
					bool isNew = tempStr == System.Guid.Empty.ToString() ? true : false;
					if (UndoVisible && !isNew)
					{
						m_farmID.Value = Guid.Parse(tempStr);
						IsDirty = true;
						this.OnPropertyChanged("farmID");
					}
					else
					{
						m_farmID.Value = Guid.Parse(tempStr);
						IsDirty = true;
						this.OnPropertyChanged("farmID");
					}
				}
			}
		}
		public System.Guid fieldID
		{
			get
			{
				//get fieldID for mapSoilSamplePoints
				return m_fieldID.Value;
			}
			set
			{
				// fieldID is part of the match key in AddToList, together with ID. Changing it on
				// an object already in the shared list changes which entries a later AddToList
				// call treats as the same record.
				if (value != m_fieldID.Value)
				{
					// Validation done here.  This is because MainForm can have its temporary string
					// representation of a Guid.
					string tempStr = value.ToString();
					bool isNew = tempStr == System.Guid.Empty.ToString() ? true : false;
					if (UndoVisible && !isNew)
					{
						m_fieldID.Value = Guid.Parse(tempStr);
						IsDirty = true;
						this.OnPropertyChanged("fieldID");
					}
					else
					{
						m_fieldID.Value = Guid.Parse(tempStr);
						IsDirty = true;
						this.OnPropertyChanged("fieldID");
					}
				}
			}
		}
		public string SnapMapFarmID
		{
			get
			{
				//get SnapMapFarmID for mapSoilSamplePoints
				return m_SnapMapFarmID.Value;
			}
			set
			{
                // A null value differs from the stored empty string, so it passes this test and is
                // then stored as empty text. These string properties therefore never hold null
                // when set through here. Assigning null while the value is already empty still
                // sets IsDirty and raises a notice, even though the stored text stays the same.
                if (value != m_SnapMapFarmID.Value)
                {
                    string tempValue = value ?? "";
                    if (UndoVisible)
                    {
                        m_SnapMapFarmID.Value = tempValue;
                        IsDirty = true;
                        this.OnPropertyChanged("SnapMapFarmID");
                    }
                    else
                    {
                        m_SnapMapFarmID.Value = tempValue;
                        IsDirty = true;
                        this.OnPropertyChanged("SnapMapFarmID");
                    }
                }
            }
		}
		public string SnapMapFieldID
		{
			get
			{
				//get SnapMapFieldID for mapSoilSamplePoints
				return m_SnapMapFieldID.Value;
			}
			set
			{
                if (value != m_SnapMapFieldID.Value)
                {
                    string tempValue = value ?? "";
                    if (UndoVisible)
                    {
                        m_SnapMapFieldID.Value = tempValue;
                        IsDirty = true;
                        this.OnPropertyChanged("SnapMapFieldID");
                    }
                    else
                    {
                        m_SnapMapFieldID.Value = tempValue;
                        IsDirty = true;
                        this.OnPropertyChanged("SnapMapFieldID");
                    }
                }
            }
		}
		public string SnapMapFeatureID
		{
			get
			{
				//get SnapMapFeatureID for mapSoilSamplePoints
				return m_SnapMapFeatureID.Value;
			}
			set
			{
                if (value != m_SnapMapFeatureID.Value)
                {
                    string tempValue = value ?? "";
                    if (UndoVisible)
                    {
                        m_SnapMapFeatureID.Value = tempValue;
                        IsDirty = true;
                        this.OnPropertyChanged("SnapMapFeatureID");
                    }
                    else
                    {
                        m_SnapMapFeatureID.Value = tempValue;
                        IsDirty = true;
                        this.OnPropertyChanged("SnapMapFeatureID");
                    }
                }
            }
		}
		public string SnapMapUniqueID
		{
			get
			{
				//get SnapMapUniqueID for mapSoilSamplePoints
				return m_SnapMapUniqueID.Value;
			}
			set
			{
                if (value != m_SnapMapUniqueID.Value)
                {
                    // SnapMapUniqueID is copied and compared like the other strings. It takes no
                    // part in AddToList matching, which uses only ID and fieldID.
                    string tempValue = value ?? "";
                    if (UndoVisible)
                    {
                        m_SnapMapUniqueID.Value = tempValue;
                        IsDirty = true;
                        this.OnPropertyChanged("SnapMapUniqueID");
                    }
                    else
                    {
                        m_SnapMapUniqueID.Value = tempValue;
                        IsDirty = true;
                        this.OnPropertyChanged("SnapMapUniqueID");
                    }
                }
            }
		}
		public bool HasChanged
		{
			get
			{
				//get HasChanged for mapSoilSamplePoints
				return m_HasChanged.Value;
			}
			set
			{
				// Only a real change to HasChanged marks the object dirty. Setting HasChanged also
				// sets IsDirty, but setting IsDirty never touches HasChanged.
				if (value != m_HasChanged.Value)
				{
					if (UndoVisible)
					{
						m_HasChanged.Value = value;
						IsDirty = true;
						this.OnPropertyChanged("HasChanged");
					}
					else
					{
						m_HasChanged.Value = value;
						IsDirty = true;
						this.OnPropertyChanged("HasChanged");
					}
				}
			}
		}
		public string SampleName
		{
			get
			{
				//get SampleName for mapSoilSamplePoints
				return m_SampleName.Value;
			}
			set
			{
                if (value != m_SampleName.Value)
                {
                    string tempValue = value ?? "";
                    if (UndoVisible)
                    {
                        m_SampleName.Value = tempValue;
                        IsDirty = true;
                        this.OnPropertyChanged("SampleName");
                    }
                    else
                    {
                        m_SampleName.Value = tempValue;
                        IsDirty = true;
                        this.OnPropertyChanged("SampleName");
                    }
                }
            }
		}
		public string SoilSymbol
		{
			get
			{
				//get SoilSymbol for mapSoilSamplePoints
				return m_SoilSymbol.Value;
			}
			set
			{
                if (value != m_SoilSymbol.Value)
                {
                    string tempValue = value ?? "";
                    if (UndoVisible)
                    {
                        m_SoilSymbol.Value = tempValue;
                        IsDirty = true;
                        this.OnPropertyChanged("SoilSymbol");
                    }
                    else
                    {
                        m_SoilSymbol.Value = tempValue;
                        IsDirty = true;
                        this.OnPropertyChanged("SoilSymbol");
                    }
                }
            }
		}
		public string Notes
		{
			get
			{
				//get Notes for mapSoilSamplePoints
				return m_Notes.Value;
			}
			set
			{
                if (value != m_Notes.Value)
                {
                    string tempValue = value ?? "";
                    if (UndoVisible)
                    {
                        m_Notes.Value = tempValue;
                        IsDirty = true;
                        this.OnPropertyChanged("Notes");
                    }
                    else
                    {
                        m_Notes.Value = tempValue;
                        IsDirty = true;
                        this.OnPropertyChanged("Notes");
                    }
                }
            }
		}
		public string GeoFeature
		{
			get
			{
				//get GeoFeature for mapSoilSamplePoints
				return m_GeoFeature.Value;
			}
			set
			{
                if (value != m_GeoFeature.Value)
                {
                    string tempValue = value ?? "";
                    if (UndoVisible)
                    {
                        m_GeoFeature.Value = tempValue;
                        IsDirty = true;
                        this.OnPropertyChanged("GeoFeature");
                    }
                    else
                    {
                        m_GeoFeature.Value = tempValue;
                        IsDirty = true;
                        this.OnPropertyChanged("GeoFeature");
                    }
                }
            }
		}

		#endregion properties
        #region validate
        //===================================================================
       public void Validate()
        {
            // Each string that reads null is replaced through its setter, so a replacement sets
            // IsDirty and raises a change notice just like an edit.
            if (SnapMapFarmID == null)
            {
                SnapMapFarmID = "";
            }
            if (SnapMapFieldID == null)
            {
                SnapMapFieldID = "";
            }
            if (SnapMapFeatureID == null)
            {
                SnapMapFeatureID = "";
            }
            if (SnapMapUniqueID == null)
            {
                SnapMapUniqueID = "";
            }
            if (SampleName == null)
            {
                SampleName = "";
            }
            if (SoilSymbol == null)
            {
                SoilSymbol = "";
            }
            if (Notes == null)
            {
                Notes = "";
            }
            // Runs after the null check above, so Notes is not null here and reading Length cannot
            // throw.
            if (Notes.Length == 0)
            {
                Notes = "";
            }
            if (GeoFeature == null)
            {
                GeoFeature = "";
            }
            // Same ordering as for Notes: the null check comes first, so GeoFeature is not null
            // when Length is read.
            if (GeoFeature.Length == 0)
            {
                GeoFeature = "";
            }
        }
        #endregion validate

        //--------------------------------------------------------------------
        #region AddToList
        public bool AddToList(mapSoilSamplePoints obj, bool save)
        {
            // Collect every entry that shares both the ID and the fieldID with obj, so other
            // points on the same field are not treated as the same record.
            List<mapSoilSamplePoints> m = DataAccess.Data.mapSoilSamplePointsList.FindAll(delegate (mapSoilSamplePoints f)
                 {
                     return f.ID.Equals(obj.ID) && f.fieldID.Equals(obj.fieldID);
                 });
            // m should have at most 1 match.  But, sometimes multiple "matches" happen.
            // The reason is that the data has part keys, and one of the keys are empty
            //
            int count = m.Count;
            // With no match, obj itself goes into the shared list rather than a copy, and the
            // method later returns true.
            if (count == 0)
            {
                DataAccess.Data.mapSoilSamplePointsList.Add(obj);
            }
            else
            {
                // Every element of m already passes this same test, so when m is not empty the
                // search returns its first element, index 0.
                int index = m.FindIndex(delegate (mapSoilSamplePoints f)
                {
                    return f.ID.Equals(obj.ID) && f.fieldID.Equals(obj.fieldID);
                });
                // If the first match is null or has an Empty ID, obj is appended next to it
                // instead of being copied into it. count is still above zero in that case, so the
                // method returns false.
                if (index < 0 || m[index] == null || m[index].ID.Equals(System.Guid.Empty))
                {
                    DataAccess.Data.mapSoilSamplePointsList.Add(obj);
                }
                else
                {
                    mapSoilSamplePoints o = m[index];
                    // CopyTo writes obj's values into the entry that is already in the list,
                    // through that entry's setters, and keeps the entry's own ID. The list holds
                    // that same object, so the update shows there at once.
                    o = obj.CopyTo(o.ID, o);
                }
            }
            // Example: three matches leave m[0] updated, pass m[1] and m[2] to Delete, and then
            // call Save once. With a single match the loop body never runs, but Save is still
            // called.
            if (count > 0)
            {
                // need to erase them from the database
                for (int i = 1; i < count; i++)
                {
                    DataAccess.Data.Delete(m[i]);
                }
                DataAccess.Data.Save(typeof(mapSoilSamplePoints), false);
            }
            // When save is true, Save also runs here, whether or not a match was found.
            if (save)
            {
                DataAccess.Data.Save(typeof(mapSoilSamplePoints), false);
            }

            // True means nothing matched and obj was added as a new entry. False means at least
            // one match existed, even when obj was appended in the null or Empty-ID case.
            return count == 0;
        }
        #endregion AddToList
        #region copyTo
        /// <summary>
        /// Returns obj, or a new instance when obj is null, filled with this object's property
        /// values. The values go through the setters, so only properties that differ mark the
        /// destination dirty and raise notices.
        /// </summary>
        public mapSoilSamplePoints CopyTo(System.Guid objID, mapSoilSamplePoints obj)
        {
            //copies all properties from current live mapSoilSamplePoints into the parameter value
            if (obj == null)
            {
                obj = new mapSoilSamplePoints();
            }

            // ID is copied first and may be replaced below. The destination ends with objID when
            // objID is not Empty, and with this.ID otherwise.
            obj.ID = this.ID;
            obj.farmID = this.farmID;
            obj.fieldID = this.fieldID;
            obj.SnapMapFarmID = this.SnapMapFarmID;
            obj.SnapMapFieldID = this.SnapMapFieldID;
            obj.SnapMapFeatureID = this.SnapMapFeatureID;
            obj.SnapMapUniqueID = this.SnapMapUniqueID;
            obj.HasChanged = this.HasChanged;
            obj.SampleName = this.SampleName;
            obj.SoilSymbol = this.SoilSymbol;
            obj.Notes = this.Notes;
            obj.GeoFeature = this.GeoFeature;

            // Guid of destination object
            if (!objID.Equals(System.Guid.Empty))
            {
                obj.ID = objID;
            }
            return obj;
        }
        #endregion copyTo
        //--------------------------------------------------------------
        #region Equals
        public override bool Equals(object obj)
        {
            bool ret = true;
            // If parameter is null return false.
            if (obj == null || this.GetType() != obj.GetType())
            {
                // The GetType test also makes an instance of a derived type unequal to a base
                // instance holding the same values.
                ret = false;
            }
            else
            {
                // Value equality over all twelve properties, with strings compared by content. Two
                // objects with the same ID and fieldID but different Notes are not equal, even
                // though AddToList treats them as the same record.
                ret = (this.ID == ((mapSoilSamplePoints)obj).ID &&
                        this.farmID == ((mapSoilSamplePoints)obj).farmID &&
                        this.fieldID == ((mapSoilSamplePoints)obj).fieldID &&
                        this.SnapMapFarmID == ((mapSoilSamplePoints)obj).SnapMapFarmID &&
                        this.SnapMapFieldID == ((mapSoilSamplePoints)obj).SnapMapFieldID &&
                        this.SnapMapFeatureID == ((mapSoilSamplePoints)obj).SnapMapFeatureID &&
                        this.SnapMapUniqueID == ((mapSoilSamplePoints)obj).SnapMapUniqueID &&
                        this.HasChanged == ((mapSoilSamplePoints)obj).HasChanged &&
                        this.SampleName == ((mapSoilSamplePoints)obj).SampleName &&
                        this.SoilSymbol == ((mapSoilSamplePoints)obj).SoilSymbol &&
                        this.Notes == ((mapSoilSamplePoints)obj).Notes &&
                        this.GeoFeature == ((mapSoilSamplePoints)obj).GeoFeature );

            }
            return ret;
        }
        #endregion Equals
        #region hash
        public override int GetHashCode()
        {
            // Hashes ID alone, which keeps equal objects on equal hashes because Equals requires
            // equal IDs. An object's ID must stay fixed while the object is held in a hash-based
            // set or dictionary.
            return this.ID.GetHashCode();

        }
        #endregion hash
        #region Mapper
        /// <summary>
        /// Mapper for the [mapSoilSamplePoints] table
        /// </summary>
        private class Mapper : global::DejaDAL.Abstract.MapperBase<mapSoilSamplePoints>
        {
            /// <summary>
            /// Overridden method to map certain fields into the corresponding properties
            /// </summary>
            /// <param name="record">Datareader containing the row from database</param>
            /// <returns>Populated object of mapSoilSamplePoints</returns>
            //--------------------------------------------------------------------
            #region map
            protected override mapSoilSamplePoints Map(System.Data.IDataRecord record)
            {
                try
                {
                    // Built with the parameterless constructor, so it starts with a random ID.
                    // Each column is then assigned through the public setters.
                    mapSoilSamplePoints theRecord = new mapSoilSamplePoints();

                    System.Guid tempGuid;
                    System.Guid val;

                    string o = null;

                    // ID
                    try
                    {
                        // If the indexer throws, for example for a column name the record lacks,
                        // the catch supplies a default. A DBNull cell becomes empty text, which
                        // the length test below handles.
                        o = record["ID"].ToString();
                    }
                    catch
                    {
                        // Only the ID fallback makes a fresh random Guid, so a row read without an
                        // ID column still gets its own identity. The other Guid columns fall back
                        // to Guid.Empty.
                        tempGuid = System.Guid.NewGuid();
                        o = tempGuid.ToString();
                    }
                    // A Guid in its standard hyphenated form is 36 characters long, so shorter
                    // text becomes Guid.Empty. Example: a null ID cell gives empty text, hence
                    // Guid.Empty, which the setter stores in place of the constructor's random ID.
                    if (o.Length < 36)
                    {
                        tempGuid = System.Guid.Empty;
                        o = tempGuid.ToString();
                    }
                    // Text of 36 or more characters that still fails to parse leaves the property
                    // as it was: the constructor's random Guid for ID, and Guid.Empty for the
                    // other Guid columns.
                    if (Guid.TryParse(o, out val))
                    {
                        theRecord.ID = val;
                    }
                    // farmID
                    try
                    {
                        o = record["farmID"].ToString();
                    }
                    catch
                    {
                        tempGuid = System.Guid.Empty;
                        o = tempGuid.ToString();
                    }
                    if (o.Length < 36)
                    {
                        tempGuid = System.Guid.Empty;
                        o = tempGuid.ToString();
                    }
                    if (Guid.TryParse(o, out val))
                    {
                        theRecord.farmID = val;
                    }
                    // fieldID
                    try
                    {
                        o = record["fieldID"].ToString();
                    }
                    catch
                    {
                        tempGuid = System.Guid.Empty;
                        o = tempGuid.ToString();
                    }
                    if (o.Length < 36)
                    {
                        tempGuid = System.Guid.Empty;
                        o = tempGuid.ToString();
                    }
                    if (Guid.TryParse(o, out val))
                    {
                        theRecord.fieldID = val;
                    }
                    // SnapMapFarmID
                    try
                    {
                        // String columns are taken as text. A missing column becomes empty, and a
                        // null cell also becomes empty through DBNull's text.
                        o = record["SnapMapFarmID"].ToString();
                    }
                    catch
                    {
                        o = "";
                    }
                    theRecord.SnapMapFarmID = o;
                    // SnapMapFieldID
                    try
                    {
                        o = record["SnapMapFieldID"].ToString();
                    }
                    catch
                    {
                        o = "";
                    }
                    theRecord.SnapMapFieldID = o;
                    // SnapMapFeatureID
                    try
                    {
                        o = record["SnapMapFeatureID"].ToString();
                    }
                    catch
                    {
                        o = "";
                    }
                    theRecord.SnapMapFeatureID = o;
                    // SnapMapUniqueID
                    try
                    {
                        o = record["SnapMapUniqueID"].ToString();
                    }
                    catch
                    {
                        o = "";
                    }
                    theRecord.SnapMapUniqueID = o;
                    // HasChanged
                    try
                    {
                        o = record["HasChanged"].ToString();
                    }
                    catch
                    {
                        o = true.ToString();
                    }
                    // Convert.ToBoolean accepts only the words True and False, ignoring case. The
                    // fallback is true's own text, so a missing column parses to true. Any other
                    // text, including the empty text of a null cell, throws FormatException, which
                    // reaches the caller through the outer rethrow.
                    theRecord.HasChanged = Convert.ToBoolean(o);
                    // SampleName
                    try
                    {
                        o = record["SampleName"].ToString();
                    }
                    catch
                    {
                        o = "";
                    }
                    theRecord.SampleName = o;
                    // SoilSymbol
                    try
                    {
                        o = record["SoilSymbol"].ToString();
                    }
                    catch
                    {
                        o = "";
                    }
                    theRecord.SoilSymbol = o;
                    // Notes
                    try
                    {
                        o = record["Notes"].ToString();
                    }
                    catch
                    {
                        o = "";
                    }
                    theRecord.Notes = o;
                    // GeoFeature
                    try
                    {
                        o = record["GeoFeature"].ToString();
                    }
                    catch
                    {
                        o = "";
                    }
                    theRecord.GeoFeature = o;

                    // The setter calls above set IsDirty, so clearing it last makes a freshly
                    // loaded row count as unmodified.
                    theRecord.IsDirty = false;
                    return theRecord;
                }
                catch
                {
                    // Rethrows the exception unchanged with its original stack trace, so one
                    // failing row ends the whole read.
                    throw;
                }
            }
            #endregion map

            //--------------------------------------------------------------
            #region MapAll
            /// <summary>
            /// Overridden method to loop through all rows and call Map() for each row
            /// </summary>
            /// <param name="reader">Datareader containing multiple rows from database</param>
            /// <returns>Populated collection of mapSoilSamplePoints</returns>
            public DejaVu.Collections.Generic.UndoRedoList<mapSoilSamplePoints> MapAll(System.Data.IDataReader reader)
            {
                // An empty reader gives an empty list.
                DejaVu.Collections.Generic.UndoRedoList<mapSoilSamplePoints> collection = new DejaVu.Collections.Generic.UndoRedoList<mapSoilSamplePoints>();
                // The reader itself is passed to Map as the current record, since IDataReader
                // extends IDataRecord. Each Read call moves to the next row until it returns
                // false.
                while (reader.Read())
                {
                    try
                    {
                        collection.Add(Map(reader));
                    }
                    catch
                    {
                        // A row that throws stops the loop and the exception leaves MapAll, so no
                        // partial collection is returned.
                        throw;
                    }
                }
                return collection;
            }
            #endregion MapAll
        }
        #endregion Mapper
        #region Reader
        /// <summary>
        /// The new modifier hides the Reader member inherited through the base class, so
        /// mapSoilSamplePoints.Reader names this nested type.
        /// </summary>
        public new class Reader : SnapPlusReaderBase<mapSoilSamplePoints>
        {
            /// <summary>
            /// Overridden method to return an instance of Mapper
            /// </summary>
            /// <returns>Instance of mapSoilSamplePoints.Mapper object</returns>
            //-------------------------------------------------------------------
            #region GetMapper
            protected override global::DejaDAL.Abstract.MapperBase<mapSoilSamplePoints> GetMapper()
            {
                // Returns a fresh Mapper on each call. Mapper is private, so this override hands
                // it out typed as MapperBase.
                return new mapSoilSamplePoints.Mapper();
            }
            #endregion GetMapper
            //------------------------------------------------------------------
            #region Constructors

            /// <summary>
            /// Default constructor for this class.
            /// </summary>
            public Reader() { }

            /// <summary>
            /// Constructor for this class
            /// </summary>
            /// <param name="connectionString">The connection string for reading the
            /// proper database for this instantiation.</param>
            public Reader(string connectionString)
            {
                // Stores the connection string on the base reader. The default constructor leaves
                // that value as the base sets it.
                base.ConnectionString = connectionString;
            }
            #endregion Constructors
        }
        #endregion Reader
        //--------------------------------------------------------------

        //# # # # # # # # # # # # # # Derived User Code Starts # # # # # # # # # # # # # #


        //# # # # # # # # # # # # # # Derived User Code Ends # # # # # # # # # # # # # #
    }
    #endregion mapSoilSamplePoints
    //------------------------------------------------------------------------------
    #region mapSpreadableAcres
    public class mapSpreadableAcres : SnapPlusBase<mapSpreadableAcres>
	{
        //This class is a mapping of the Spreadable Acres table
        #region private variables

        //object has been tampered with
        private bool m_isDirty = true;
		/// <summary>
		/// As in the soil sample type, ID starts random and the other Guids start at Guid.Empty.
		/// IsLocked starts false, and cropYear, SeasonCode and Acres start at zero.
		/// </summary>
		private DejaVu.UndoRedo<System.Guid> m_ID = new DejaVu.UndoRedo<System.Guid>("ID", System.Guid.NewGuid());
		private DejaVu.UndoRedo<System.Guid> m_farmID = new DejaVu.UndoRedo<System.Guid>("farmID", new System.Guid());
		private DejaVu.UndoRedo<System.Guid> m_mapID = new DejaVu.UndoRedo<System.Guid>("mapID", new System.Guid());
		private DejaVu.UndoRedo<bool> m_IsLocked = new DejaVu.UndoRedo<bool>("IsLocked", false);
		private DejaVu.UndoRedo<int> m_cropYear = new DejaVu.UndoRedo<int>("cropYear", 0);
		private DejaVu.UndoRedo<int> m_SeasonCode = new DejaVu.UndoRedo<int>("SeasonCode", 0);
		private DejaVu.UndoRedo<double> m_Acres = new DejaVu.UndoRedo<double>("Acres", 0);

		#endregion private variables

		#region constructor         
		/// <summary>
		/// The parameterless form passes true, so every object built by Map, or by CopyTo when
		/// given null, has UndoVisible set.
		/// </summary>
		public mapSpreadableAcres(): this(true)
		{
		}
		public mapSpreadableAcres(bool type)
		{
			//c'tor
			_mapSpreadableAcres(type);
		}

		private void _mapSpreadableAcres(bool type)
		{
			// Clears IsDirty, which the field initializer sets to true, so a newly built object
			// starts out unmodified.
			IsDirty = false;
			UndoVisible = type;
		}
		#endregion constructor

		#region static variables

		public bool UndoVisible { get; set; }
		public bool IsDirty { get { return m_isDirty; } set { m_isDirty = value; } }

		#endregion static variables
		#region properties
		public System.Guid ID
		{
			get
			{
				//get ID for mapSpreadableAcres
				return m_ID.Value;
			}
			set
			{
				// Only a value that differs from the stored ID is stored. Whichever branch runs,
				// Guid.Empty is accepted and marks the object dirty like any other value.
				if (value != m_ID.Value)
				{
					// Validation done here.  This is because MainForm can have its temporary string
					// representation of a Guid.
					string tempStr = value.ToString();
					bool isNew = tempStr == System.Guid.Empty.ToString() ? true : false;
					if (UndoVisible && !isNew)
					{
						m_ID.Value = Guid.Parse(tempStr);
						IsDirty = true;
						this.OnPropertyChanged("ID");
					}
					else
					{
						m_ID.Value = Guid.Parse(tempStr);
						IsDirty = true;
						this.OnPropertyChanged("ID");
					}
				}
			}
		}
		public System.Guid farmID
		{
			get
			{
				//get farmID for mapSpreadableAcres
				return m_farmID.Value;
			}
			set
			{
				if (value != m_farmID.Value)
				{
					// Validation done here.  This is because MainForm can have its temporary string
					// representation of a Guid.
					string tempStr = value.ToString();
					bool isNew = tempStr == System.Guid.Empty.ToString() ? true : false;
					if (UndoVisible && !isNew)
					{
						m_farmID.Value = Guid.Parse(tempStr);
						IsDirty = true;
						this.OnPropertyChanged("farmID");
					}
					else
					{
						m_farmID.Value = Guid.Parse(tempStr);
						IsDirty = true;
						this.OnPropertyChanged("farmID");
					}
				}
			}
		}
		public System.Guid mapID
		{
			get
			{
				//get mapID for mapSpreadableAcres
				return m_mapID.Value;
			}
			set
			{
				if (value != m_mapID.Value)
				{
					// Validation done here.  This is because MainForm can have its temporary string
					// representation of a Guid.
					string tempStr = value.ToString();
					bool isNew = tempStr == System.Guid.Empty.ToString() ? true : false;
					if (UndoVisible && !isNew)
					{
						m_mapID.Value = Guid.Parse(tempStr);
						IsDirty = true;
						this.OnPropertyChanged("mapID");
					}
					else
					{
						m_mapID.Value = Guid.Parse(tempStr);
						IsDirty = true;
						this.OnPropertyChanged("mapID");
					}
				}
			}
		}
		public bool IsLocked
		{
			get
			{
				//get IsLocked for mapSpreadableAcres
				return m_IsLocked.Value;
			}
			set
			{
				// Setting IsLocked changes only this flag. None of the shown setters read it
				// before storing a value.
				if (value != m_IsLocked.Value)
				{
					if (UndoVisible)
					{
						m_IsLocked.Value = value;
						IsDirty = true;
						this.OnPropertyChanged("IsLocked");
					}
					else
					{
						m_IsLocked.Value = value;
						IsDirty = true;
						this.OnPropertyChanged("IsLocked");
					}
				}
			}
		}
		public int cropYear
		{
			get
			{
				//get cropYear for mapSpreadableAcres
				return m_cropYear.Value;
			}
			set
			{
				// Uses the same change test as the other properties: assigning the current year
				// again leaves IsDirty and the notices untouched.
				if (value != m_cropYear.Value)
				{
					if (UndoVisible)
					{
						m_cropYear.Value = value;
						IsDirty = true;
						this.OnPropertyChanged("cropYear");
					}
					else
					{
						m_cropYear.Value = value;
						IsDirty = true;
						this.OnPropertyChanged("cropYear");
					}
				}
			}
		}
		public int SeasonCode
		{
			get
			{
				//get SeasonCode for mapSpreadableAcres
				return m_SeasonCode.Value;
			}
			set
			{
				if (value != m_SeasonCode.Value)
				{
					if (UndoVisible)
					{
						m_SeasonCode.Value = value;
						IsDirty = true;
						this.OnPropertyChanged("SeasonCode");
					}
					else
					{
						m_SeasonCode.Value = value;
						IsDirty = true;
						this.OnPropertyChanged("SeasonCode");
					}
				}
			}
		}
		public double Acres
		{
			get
			{
				//get Acres for mapSpreadableAcres
				return m_Acres.Value;
			}
			set
			{
				// Any difference counts as a change here, however small, so 2.5 followed by
				// 2.5000001 sets IsDirty.
				if (value != m_Acres.Value)
				{
					if (UndoVisible)
					{
						m_Acres.Value = value;
						IsDirty = true;
						this.OnPropertyChanged("Acres");
					}
					else
					{
						m_Acres.Value = value;
						IsDirty = true;
						this.OnPropertyChanged("Acres");
					}
				}
			}
		}

		#endregion properties
        #region validate
        /// <summary>
        /// Has no body. This type has no string properties that would need null replaced with empty
        /// text.
        /// </summary>
        public void Validate()
        {
        }
        #endregion validate

        //--------------------------------------------------------------------
        #region AddToList
        public bool AddToList(mapSpreadableAcres obj, bool save)
        {
            // Matches on ID alone, so every list entry carrying obj's ID counts toward the merge.
            List<mapSpreadableAcres> m = DataAccess.Data.mapSpreadableAcresList.FindAll(delegate (mapSpreadableAcres f)
                 {
                     return f.ID.Equals(obj.ID);
                 });
            // m should have at most 1 match.  But, sometimes multiple "matches" happen.
            // The reason is that the data has part keys, and one of the keys are empty
            //
            int count = m.Count;
            if (count == 0)
            {
                DataAccess.Data.mapSpreadableAcresList.Add(obj);
            }
            else
            {
                // The first match takes obj's values through CopyTo and keeps its own ID. The list
                // holds that same object, so the update shows there at once.
                mapSpreadableAcres o = m[0];
                o = obj.CopyTo(o.ID, o);
            }
            // Example: two matches leave m[0] updated, pass m[1] to Delete, and then call Save
            // once.
            if (count > 0)
            {
                // need to erase them from the database
                for (int i = 1; i < count; i++)
                {
                    DataAccess.Data.Delete(m[i]);
                }
                DataAccess.Data.Save(typeof(mapSpreadableAcres), false);
            }
            if (save)
            {
                DataAccess.Data.Save(typeof(mapSpreadableAcres), false);
            }

            // True means nothing matched and obj itself was added. False means an existing entry
            // was updated.
            return count == 0;
        }
        #endregion AddToList
        #region copyTo
        public mapSpreadableAcres CopyTo(System.Guid objID, mapSpreadableAcres obj)
        {
            //copies all properties from current live mapSpreadableAcres into the parameter value
            if (obj == null)
            {
                obj = new mapSpreadableAcres();
            }

            // Copying goes through the setters, so only properties that differ mark the
            // destination dirty. ID is replaced below when objID is not Empty.
            obj.ID = this.ID;
            obj.farmID = this.farmID;
            obj.mapID = this.mapID;
            obj.IsLocked = this.IsLocked;
            obj.cropYear = this.cropYear;
            obj.SeasonCode = this.SeasonCode;
            obj.Acres = this.Acres;

            // Guid of destination object
            if (!objID.Equals(System.Guid.Empty))
            {
                obj.ID = objID;
            }
            return obj;
        }
        #endregion copyTo
        //--------------------------------------------------------------
        #region Equals
        public override bool Equals(object obj)
        {
            bool ret = true;
            // If parameter is null return false.
            if (obj == null || this.GetType() != obj.GetType())
            {
                ret = false;
            }
            else
            {
                // Value equality over all seven properties. Acres is compared with ==, so two
                // acreages differing in the last digit count as unequal.
                ret = (this.ID == ((mapSpreadableAcres)obj).ID &&
                        this.farmID == ((mapSpreadableAcres)obj).farmID &&
                        this.mapID == ((mapSpreadableAcres)obj).mapID &&
                        this.IsLocked == ((mapSpreadableAcres)obj).IsLocked &&
                        this.cropYear == ((mapSpreadableAcres)obj).cropYear &&
                        this.SeasonCode == ((mapSpreadableAcres)obj).SeasonCode &&
                        this.Acres == ((mapSpreadableAcres)obj).Acres );

            }
            return ret;
        }
        #endregion Equals
        #region hash
        public override int GetHashCode()
        {
            // Hashes ID alone; equal objects always share an ID, so they also share a hash.
            return this.ID.GetHashCode();

        }
        #endregion hash
        #region Mapper
        /// <summary>
        /// Mapper for the [mapSpreadableAcres] table
        /// </summary>
        private class Mapper : global::DejaDAL.Abstract.MapperBase<mapSpreadableAcres>
        {
            /// <summary>
            /// Overridden method to map certain fields into the corresponding properties
            /// </summary>
            /// <param name="record">Datareader containing the row from database</param>
            /// <returns>Populated object of mapSpreadableAcres</returns>
            //--------------------------------------------------------------------
            #region map
            protected override mapSpreadableAcres Map(System.Data.IDataRecord record)
            {
                try
                {
                    mapSpreadableAcres theRecord = new mapSpreadableAcres();

                    System.Guid tempGuid;
                    System.Guid val;

                    string o = null;

                    // ID
                    try
                    {
                        o = record["ID"].ToString();
                    }
                    catch
                    {
                        // Only the ID fallback makes a fresh random Guid. farmID and mapID fall
                        // back to Guid.Empty.
                        tempGuid = System.Guid.NewGuid();
                        o = tempGuid.ToString();
                    }
                    // Text shorter than the 36-character hyphenated Guid form, such as the empty
                    // text of a null cell, becomes Guid.Empty.
                    if (o.Length < 36)
                    {
                        tempGuid = System.Guid.Empty;
                        o = tempGuid.ToString();
                    }
                    if (Guid.TryParse(o, out val))
                    {
                        theRecord.ID = val;
                    }
                    // farmID
                    try
                    {
                        o = record["farmID"].ToString();
                    }
                    catch
                    {
                        tempGuid = System.Guid.Empty;
                        o = tempGuid.ToString();
                    }
                    if (o.Length < 36)
                    {
                        tempGuid = System.Guid.Empty;
                        o = tempGuid.ToString();
                    }
                    if (Guid.TryParse(o, out val))
                    {
                        theRecord.farmID = val;
                    }
                    // mapID
                    try
                    {
                        o = record["mapID"].ToString();
                    }
                    catch
                    {
                        tempGuid = System.Guid.Empty;
                        o = tempGuid.ToString();
                    }
                    if (o.Length < 36)
                    {
                        tempGuid = System.Guid.Empty;
                        o = tempGuid.ToString();
                    }
                    if (Guid.TryParse(o, out val))
                    {
                        theRecord.mapID = val;
                    }
                    // IsLocked
                    try
                    {
                        o = record["IsLocked"].ToString();
                    }
                    catch
                    {
                        // The fallback is false's own text, so a missing IsLocked column parses to
                        // false.
                        o = false.ToString();
                    }
                    theRecord.IsLocked = Convert.ToBoolean(o);
                    // cropYear
                    try
                    {
                        o = record["cropYear"].ToString();
                    }
                    catch
                    {
                        o = 0.ToString();
                    }
                    // Convert.ToInt32 parses the text with the current culture. The fallback text
                    // parses to zero.
                    theRecord.cropYear = Convert.ToInt32(o);
                    // SeasonCode
                    try
                    {
                        o = record["SeasonCode"].ToString();
                    }
                    catch
                    {
                        o = 0.ToString();
                    }
                    theRecord.SeasonCode = Convert.ToInt32(o);
                    // Acres
                    try
                    {
                        o = record["Acres"].ToString();
                    }
                    catch
                    {
                        o = 0.ToString();
                    }
                    // Acres turns empty text, such as from a null cell, into 0, so a null Acres
                    // loads as 0.0.
                    if (o == "")
                    {
                        o = 0.ToString();
                    }
                    theRecord.Acres = Convert.ToDouble(o);

                    // The setter calls above set IsDirty, so clearing it last makes a freshly
                    // loaded row count as unmodified.
                    theRecord.IsDirty = false;
                    return theRecord;
                }
                catch
                {
                    throw;
                }
            }
            #endregion map

            //--------------------------------------------------------------
            #region MapAll
            /// <summary>
            /// Overridden method to loop through all rows and call Map() for each row
            /// </summary>
            /// <param name="reader">Datareader containing multiple rows from database</param>
            /// <returns>Populated collection of mapSpreadableAcres</returns>
            public DejaVu.Collections.Generic.UndoRedoList<mapSpreadableAcres> MapAll(System.Data.IDataReader reader)
            {
                DejaVu.Collections.Generic.UndoRedoList<mapSpreadableAcres> collection = new DejaVu.Collections.Generic.UndoRedoList<mapSpreadableAcres>();
                while (reader.Read())
                {
                    try
                    {
                        // The reader is passed to Map as the current record. A row that throws
                        // stops the loop, so no partial list is returned.
                        collection.Add(Map(reader));
                    }
                    catch
                    {
                        throw;
                    }
                }
                return collection;
            }
            #endregion MapAll
        }
        #endregion Mapper
        #region Reader
        /// <summary>
        /// The new modifier hides the inherited Reader member, so mapSpreadableAcres.Reader names
        /// this nested type.
        /// </summary>
        public new class Reader : SnapPlusReaderBase<mapSpreadableAcres>
        {
            /// <summary>
            /// Overridden method to return an instance of Mapper
            /// </summary>
            /// <returns>Instance of mapSpreadableAcres.Mapper object</returns>
            //-------------------------------------------------------------------
            #region GetMapper
            protected override global::DejaDAL.Abstract.MapperBase<mapSpreadableAcres> GetMapper()
            {
                // Returns a fresh Mapper on each call, typed as MapperBase because Mapper itself
                // is private.
                return new mapSpreadableAcres.Mapper();
            }
            #endregion GetMapper
            //------------------------------------------------------------------
            #region Constructors

            /// <summary>
            /// Default constructor for this class.
            /// </summary>
            public Reader() { }

            /// <summary>
            /// Constructor for this class
            /// </summary>
            /// <param name="connectionString">The connection string for reading the
            /// proper database for this instantiation.</param>
            public Reader(string connectionString)
            {
                // Stores the connection string on the base reader for later reads.
                base.ConnectionString = connectionString;
            }
            #endregion Constructors
        }
        #endregion Reader
        //--------------------------------------------------------------

        //# # # # # # # # # # # # # # Derived User Code Starts # # # # # # # # # # # # # #


        //# # # # # # # # # # # # # # Derived User Code Ends # # # # # # # # # # # # # #
    }
    #endregion mapSpreadableAcres
    //-----------------------------------------------------------------------------
}
#pragma warning restore 1591

/*
 * Holds one polygon feature row as an in-memory object, builds it from a data record, and merges
 * it into the shared BasicDataAccess.Data.mapPolygonFeaturesList. Every property setter marks the
 * object dirty, and each string setter turns null into an empty string. The nested Mapper reads an
 * IDataRecord column by column, using a fallback value for any column it cannot read, and clears
 * IsDirty at the end. Reader supplies that Mapper through GetMapper. AddToList relies on CopyTo to
 * overwrite an existing entry that has the same ID. Equals compares every stored property, while
 * GetHashCode uses only the ID.
 */
namespace SnapPlus.BasicDAL
{
    using System;
    using System.Collections.Generic;
    using System.Data;
    using global::BasicDAL.Abstract;

    public class mapPolygonFeatures : SnapPlusBase<mapPolygonFeatures>
    {
        public mapPolygonFeatures()
		{
			
		}

		/// <summary>
		/// Starts true, so an object built in code counts as unsaved until something clears it;
		/// Mapper.Map sets it false after loading all columns.
		/// </summary>
		private bool m_isDirty = true;

        /// <summary>
        /// A plain flag with no side effects of its own; every other property setter sets it to
        /// true, even when the new value equals the old one.
        /// </summary>
        public bool IsDirty
        {
            get { return this.m_isDirty; }
            set { this.m_isDirty = value; }
        }

        // Change tracking fields

        private Guid m_ID = Guid.NewGuid();
        private string m_SnapMapFarmID = "";
        private string m_SnapMapFeatureID = "";
        private bool m_IsActive = true;
        private bool m_DrainsToNavigableWaters = false;
        /// <summary>
        /// Starts true, which matches the Mapper fallback for HasChanged; this is a stored column,
        /// separate from IsDirty, although its setter also marks the object dirty.
        /// </summary>
        private bool m_HasChanged = true;
        private bool m_AutoBuffer = false;
        /// <summary>
        /// Defaults to -1, the same value Mapper falls back to when the BufferFeet column cannot be
        /// read.
        /// </summary>
        private int m_BufferFeet = -1;
        private string m_FeatureClass = "";
        private int m_FeatureCode = 0;
        private string m_FeatureType = "";
        private int m_FeatureCategory = 0;
        private double m_FeatureValue = 0;
        /// <summary>
        /// Defaults to 1, matching the Mapper fallback for an unreadable seasonCode column.
        /// </summary>
        private int m_seasonCode = 1;
        private int m_SnapConstant = 0;
        private string m_Name = "";
        private string m_Notes = "";
        private string m_GeoFeature = "";


        public Guid ID
        {
            get { return this.m_ID; }
            set
            {
                // The value goes to its string form and back through Guid.Parse, so the stored ID
                // equals the one given.
                string newGUID = value.ToString();
                this.m_ID = Guid.Parse(newGUID);
                this.IsDirty = true;
            }
        }

        public string SnapMapFarmID
        {
            get { return this.m_SnapMapFarmID; }
            set
            {
				// Null becomes an empty string; together with the "" initializers this keeps every
				// string getter in the class from returning null.
				string newString = value==null?"":value;
                this.m_SnapMapFarmID = newString;
                this.IsDirty = true;
            }
        }

        public string SnapMapFeatureID
        {
            get { return this.m_SnapMapFeatureID; }
            set
            {
				string newString = value==null?"":value;
                this.m_SnapMapFeatureID = newString;
                this.IsDirty = true;
            }
        }

        public bool IsActive
        {
            get { return this.m_IsActive; }
            set
            {
                this.m_IsActive = value;
                this.IsDirty = true;
            }
        }

        public bool DrainsToNavigableWaters
        {
            get { return this.m_DrainsToNavigableWaters; }
            set
            {
                this.m_DrainsToNavigableWaters = value;
                this.IsDirty = true;
            }
        }

        public bool HasChanged
        {
            get { return this.m_HasChanged; }
            set
            {
                this.m_HasChanged = value;
                this.IsDirty = true;
            }
        }

        public bool AutoBuffer
        {
            get { return this.m_AutoBuffer; }
            set
            {
                this.m_AutoBuffer = value;
                this.IsDirty = true;
            }
        }

        public int BufferFeet
        {
            get { return this.m_BufferFeet; }
            set
            {
                this.m_BufferFeet = value;
                this.IsDirty = true;
            }
        }

        public string FeatureClass
        {
            get { return this.m_FeatureClass; }
            set
            {
				string newString = value==null?"":value;
                this.m_FeatureClass = newString;
                this.IsDirty = true;
            }
        }

        public int FeatureCode
        {
            get { return this.m_FeatureCode; }
            set
            {
                this.m_FeatureCode = value;
                this.IsDirty = true;
            }
        }

        public string FeatureType
        {
            get { return this.m_FeatureType; }
            set
            {
				string newString = value==null?"":value;
                this.m_FeatureType = newString;
                this.IsDirty = true;
            }
        }
		
		
        public int FeatureCategory
        {
            get { return this.m_FeatureCategory; }
            set
            {
                this.m_FeatureCategory = value;
                this.IsDirty = true;
            }
        }

        public double FeatureValue
        {
            get { return this.m_FeatureValue; }
            set
            {
                this.m_FeatureValue = value;
                this.IsDirty = true;
            }
        }
		
		
        public int seasonCode
        {
            get { return this.m_seasonCode; }
            set
            {
                this.m_seasonCode = value;
                this.IsDirty = true;
            }
        }
		
        public int SnapConstant
        {
            get { return this.m_SnapConstant; }
            set
            {
                this.m_SnapConstant = value;
                this.IsDirty = true;
            }
        }

        public string Name
        {
            get { return this.m_Name; }
            set
            {
				string newString = value==null?"":value;
                this.m_Name = newString;
                this.IsDirty = true;
            }
        }

        public string Notes
        {
            get { return this.m_Notes; }
            set
            {
				string newString = value==null?"":value;
                this.m_Notes = newString;
                this.IsDirty = true;
            }
        }

    public string GeoFeature
        {
            get { return this.m_GeoFeature; }
            set
            {
				string newString = value==null?"":value;
                this.m_GeoFeature = newString;
                this.IsDirty = true;
            }
        }

		/// <summary>
		/// Each reassignment goes through a setter, so any branch that fires sets IsDirty true; the
		/// Length checks fire for any empty FeatureClass, FeatureType, Name, Notes or GeoFeature,
		/// so calling this on an object just loaded by Mapper with one of those empty marks it
		/// dirty again.
		/// </summary>
		public void Validate()
		{
			if (SnapMapFarmID == null) SnapMapFarmID = "";
			if (SnapMapFeatureID == null) SnapMapFeatureID = "";
			if (FeatureClass == null) FeatureClass = "";
			if (FeatureClass.Length == 0) FeatureClass = "";
			if (FeatureType == null) FeatureType = "";
			if (FeatureType.Length == 0) FeatureType = "";
			if (Name == null) Name = "";
			if (Name.Length == 0) Name = "";
			if (Notes == null) Notes = "";
			if (Notes.Length == 0) Notes = "";
			if (GeoFeature == null) GeoFeature = "";
			if (GeoFeature.Length == 0) GeoFeature = "";

			
		}

        /// <summary>
        /// Returns true only when no entry in the shared list had obj's ID and obj itself was
        /// added. Otherwise the first match is overwritten in place and every other match is
        /// deleted. For example, three entries with obj's ID leave entry 0 updated, entries 1 and 2
        /// deleted, Save called, and a false return.
        /// </summary>
        public bool AddToList(mapPolygonFeatures obj, Boolean save)
        {
            Int32 i = 0;
            // FindAll returns a new list that holds the same instances as the shared list, so
            // changing an item here changes the shared entry.
            List<mapPolygonFeatures> mapPolygonFeaturesObjList = BasicDataAccess.Data.mapPolygonFeaturesList.FindAll(f => f.ID.Equals(obj.ID));

            Int32 idxcnt = mapPolygonFeaturesObjList.Count;
            if (idxcnt == 0)
            {
                BasicDataAccess.Data.mapPolygonFeaturesList.Add(obj);
            }
            else
            {
                // CopyTo writes obj's values into this existing instance through its setters,
                // which marks it dirty; the ID stays the same because the match was found by that
                // ID.
                mapPolygonFeatures foundObj = mapPolygonFeaturesObjList[0];
                //save the foundObjID for new foundObj and then copy all over it.
                foundObj = obj.CopyTo(foundObj.ID, foundObj);
                //leave the ID alone.
            }

            //delete any extra items found.
            if (idxcnt > 0)
            {
                for (i = 1; i < idxcnt; i++)
                {
                    // Deleting through the data layer does not shrink this local sublist, so the
                    // loop still visits indexes 1 to idxcnt - 1.
                    BasicDataAccess.Data.Delete(mapPolygonFeaturesObjList[i]);
                }
                // Called whenever any match existed, whatever the save flag says; when save is
                // also true, the Save below runs as well.
                BasicDataAccess.Data.Save(typeof(mapPolygonFeatures));
            }

            //save the new data to the db if told to do so
            if (save == true)
            {
                // For a brand-new entry this is the only Save call, so with save false the added
                // object is only in the in-memory list.
                BasicDataAccess.Data.Save(typeof(mapPolygonFeatures));
            }

            // True means obj itself was inserted; false means an existing entry took obj's values.
            return (idxcnt == 0);
        }

		/// <summary>
		/// Copies every stored property of this object onto obj, or onto a new instance when obj is
		/// null, and returns the target; every setter marks the target dirty. A non-empty objID
		/// then replaces the copied ID, so CopyTo(Guid.Empty, null) gives a clone with the same ID,
		/// while CopyTo(otherId, null) gives a copy under otherId.
		/// </summary>
		public mapPolygonFeatures CopyTo(Guid objID, mapPolygonFeatures obj)
        {
            if (obj == null)
            {
                obj = new mapPolygonFeatures();
            }
            obj.ID = this.ID;
			obj.SnapMapFarmID = this.SnapMapFarmID;
			obj.SnapMapFeatureID = this.SnapMapFeatureID;
			obj.IsActive = this.IsActive;
			obj.DrainsToNavigableWaters = this.DrainsToNavigableWaters;
			obj.HasChanged = this.HasChanged;
			obj.AutoBuffer = this.AutoBuffer;
			obj.BufferFeet = this.BufferFeet;
			obj.FeatureClass = this.FeatureClass;
			obj.FeatureCode = this.FeatureCode;
			obj.FeatureType = this.FeatureType;
			obj.FeatureCategory = this.FeatureCategory;
			obj.FeatureValue = this.FeatureValue;
			obj.seasonCode = this.seasonCode;
			obj.SnapConstant = this.SnapConstant;
			obj.Name = this.Name;
			obj.Notes = this.Notes;
			obj.GeoFeature = this.GeoFeature;
	if (!objID.Equals(Guid.Empty))  
			{
				obj.ID = objID; 
			}
			return obj;
        }

        /// <summary>
        /// Requires the exact same runtime type and compares all eighteen stored properties;
        /// IsDirty is left out, so an unsaved copy and the loaded original with the same values are
        /// equal.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj == null || this.GetType() != obj.GetType())
            {
                return false;
            }
            else
            {
                return (
                       this.ID == ((mapPolygonFeatures)obj).ID &&
					   this.SnapMapFarmID == ((mapPolygonFeatures)obj).SnapMapFarmID &&
					   this.SnapMapFeatureID == ((mapPolygonFeatures)obj).SnapMapFeatureID &&
					   this.IsActive == ((mapPolygonFeatures)obj).IsActive &&
					   this.DrainsToNavigableWaters == ((mapPolygonFeatures)obj).DrainsToNavigableWaters &&
					   this.HasChanged == ((mapPolygonFeatures)obj).HasChanged &&
					   this.AutoBuffer == ((mapPolygonFeatures)obj).AutoBuffer &&
					   this.BufferFeet == ((mapPolygonFeatures)obj).BufferFeet &&
					   this.FeatureClass == ((mapPolygonFeatures)obj).FeatureClass &&
					   this.FeatureCode == ((mapPolygonFeatures)obj).FeatureCode &&
					   this.FeatureType == ((mapPolygonFeatures)obj).FeatureType &&
					   this.FeatureCategory == ((mapPolygonFeatures)obj).FeatureCategory &&
					   this.FeatureValue == ((mapPolygonFeatures)obj).FeatureValue &&
					   this.seasonCode == ((mapPolygonFeatures)obj).seasonCode &&
					   this.SnapConstant == ((mapPolygonFeatures)obj).SnapConstant &&
					   this.Name == ((mapPolygonFeatures)obj).Name &&
					   this.Notes == ((mapPolygonFeatures)obj).Notes &&
					   this.GeoFeature == ((mapPolygonFeatures)obj).GeoFeature);
            }
        }

        /// <inheritdoc />
        public override int GetHashCode()
        {
            // Hashing only the ID keeps the Equals contract, because objects that compare equal
            // share an ID and therefore a hash code.
            return this.ID.GetHashCode();
        }

        /// <summary>
        /// Each column is read inside its own try, and a read that throws, such as the indexer
        /// failing on a column the record lacks, leaves the fallback value written in the catch.
        /// Every value passes through a setter, so the dirty flag can be cleared only at the very
        /// end.
        /// </summary>
        private class Mapper : MapperBase<mapPolygonFeatures>
        {
            protected override mapPolygonFeatures Map(IDataRecord record)
            {
                try
                {
                    mapPolygonFeatures obj = new mapPolygonFeatures();
					
					String tbl = null;
					Guid idx;
					
					
					
					//
					//  get a current ID if one does not exist
					//
					try
					{
						// If the ID column cannot be read, the catch below supplies a new random
						// ID.
						tbl = record["ID"].ToString();
					}
					catch
					{
						idx = Guid.NewGuid();
						tbl = idx.ToString();
					}
					//d4b91c32-1df9-4bf2-a227-7766e60f1abc
					if (tbl.Length < 36)
					{
						// Text shorter than the 36-character hyphenated GUID form, such as the
						// empty string a null column gives, becomes Guid.Empty.
						idx = Guid.Empty;
						tbl = idx.ToString();
					}

					// If text of 36 or more characters fails to parse, obj keeps the random ID
					// from its field initializer.
					if (Guid.TryParse(tbl, out idx))
					{
						obj.ID = idx;
					}
					
	
				try
					{
						// Every fallback from here on matches the field initializer, so a record
						// missing a column yields the same value as a new object.
						tbl = record["SnapMapFarmID"].ToString();
					}
					catch
					{
						tbl = "";
					}
					obj.SnapMapFarmID = tbl;

				try
					{
						tbl = record["SnapMapFeatureID"].ToString();
					}
					catch
					{
						tbl = "";
					}
					obj.SnapMapFeatureID = tbl;

				try
					{
						tbl = record["IsActive"].ToString();
					}
					catch
					{
						tbl = "true";
					}
                // Convert.ToBoolean parses the column text or the fallback, accepting True or
                // False in any letter case.
                obj.IsActive = System.Convert.ToBoolean(tbl);

				try
					{
						tbl = record["DrainsToNavigableWaters"].ToString();
					}
					catch
					{
						tbl = "false";
					}
					obj.DrainsToNavigableWaters = System.Convert.ToBoolean(tbl);

				try
					{
						tbl = record["HasChanged"].ToString();
					}
					catch
					{
						tbl = "true";
					}
					obj.HasChanged = System.Convert.ToBoolean(tbl);

				try
					{
						tbl = record["AutoBuffer"].ToString();
					}
					catch
					{
						tbl = "false";
					}
                obj.AutoBuffer = System.Convert.ToBoolean(tbl);
				try
					{
						tbl = record["BufferFeet"].ToString();
					}
					catch
					{
						tbl = "-1";
					}
                obj.BufferFeet = System.Convert.ToInt32(tbl);
				try
					{
						tbl = record["FeatureClass"].ToString();
					}
					catch
					{
						tbl = "";
					}
					obj.FeatureClass = tbl;
				try
					{
						tbl = record["FeatureCode"].ToString();
					}
					catch
					{
						tbl = "0";
					}
                obj.FeatureCode = System.Convert.ToInt32(tbl);
				try
					{
						tbl = record["FeatureType"].ToString();
					}
					catch
					{
						tbl = "";
					}
					obj.FeatureType = tbl;
				try
					{
						tbl = record["FeatureCategory"].ToString();
					}
					catch
					{
						tbl = "0";
					}
                obj.FeatureCategory = System.Convert.ToInt32(tbl);
				try
					{
						tbl = record["FeatureValue"].ToString();
					}
					catch
					{
						tbl = "0";
					}
                // An empty string, which is what a null column produces, is turned into 0 before
                // conversion, so a null FeatureValue loads as 0.
                if (tbl == "")
                {
                    tbl = "0";
                }
                obj.FeatureValue = System.Convert.ToDouble(tbl);
				try
					{
						tbl = record["seasonCode"].ToString();
					}
					catch
					{
						tbl = "1";
					}
                obj.seasonCode = System.Convert.ToInt32(tbl);
				try
					{
						tbl = record["SnapConstant"].ToString();
					}
					catch
					{
						tbl = "0";
					}
                obj.SnapConstant = System.Convert.ToInt32(tbl);
				try
					{
						tbl = record["Name"].ToString();
					}
					catch
					{
						tbl = "";
					}
					obj.Name = tbl;
				try
					{
						tbl = record["Notes"].ToString();
					}
					catch
					{
						tbl = "";
					}
					obj.Notes = tbl;
				try
					{
						tbl = record["GeoFeature"].ToString();
					}
					catch
					{
						tbl = "";
					}
					obj.GeoFeature = tbl;
				
					// Cleared last because every setter above set it true; a freshly loaded object
					// therefore reports no unsaved changes.
					obj.IsDirty = false;
					return obj;
				}
				catch
				{
					// Any conversion failure is rethrown unchanged to the caller.
					throw;	
				}
	
}

}

		/// <summary>
		/// Supplies Mapper to its base class through GetMapper. The parameterless constructor
		/// leaves ConnectionString as the base sets it, and the other constructor overwrites it
		/// after the base constructor runs.
		/// </summary>
		public class Reader : SnapPlusReaderBase<mapPolygonFeatures>
        {
			protected override MapperBase<mapPolygonFeatures> GetMapper()
			{
				return new Mapper();
			}

			public Reader() : base()
			{
			}
			public Reader(string connectionString) : base()
			{
				base.ConnectionString = connectionString;
			}

		}

       

    }

}

/*
 * Holds one restriction row linked to a field, builds it from a data record, and merges it into
 * the shared BasicDataAccess.Data.mapRestrictionsList. Every setter marks the object dirty, and
 * each string setter turns null into an empty string. Mapper reads each column with its own
 * fallback and clears IsDirty at the end, and Reader supplies that Mapper through GetMapper.
 * AddToList finds entries by ID, then uses fieldID to choose between overwriting one through
 * CopyTo and adding obj, and deletes the surplus ID matches. Equals compares every stored
 * property, while GetHashCode uses only the ID.
 */
namespace SnapPlus.BasicDAL
{
    using System;
    using System.Collections.Generic;
    using System.Data;
    using global::BasicDAL.Abstract;

    public class mapRestrictions : SnapPlusBase<mapRestrictions>
    {
        public mapRestrictions()
		{
			
		}

		/// <summary>
		/// Starts true, so a restriction built in code counts as unsaved; Mapper.Map sets it false
		/// after loading.
		/// </summary>
		private bool m_isDirty = true;

        public bool IsDirty
        {
            get { return this.m_isDirty; }
            set { this.m_isDirty = value; }
        }

        // Change tracking fields

        private Guid m_ID = Guid.NewGuid();
        /// <summary>
        /// Has no initializer, so it starts as Guid.Empty, the same value Mapper uses when the
        /// fieldID column is missing or its text is too short.
        /// </summary>
        private Guid m_fieldID;
        private string m_SnapMapFarmID = "";
        private string m_SnapMapFieldID = "";
        private bool m_IsActive = true;
        private bool m_IsLocked = false;
        /// <summary>
        /// Starts true, which matches the Mapper fallback for HasChanged; this stored flag is
        /// separate from IsDirty.
        /// </summary>
        private bool m_HasChanged = true;
        private int m_RestrictionCode = 0;
        private bool m_DrainsToNavWater = false;
        private double m_PercentOfField = 0;
        private double m_Acres = 0;
        private double m_DistanceToField = 0;
        private int m_ConduitMask = 0;
        private string m_ConduitName = "";
        private string m_Notes = "";
        private string m_GeoFeature = "";


        public Guid ID
        {
            get { return this.m_ID; }
            set
            {
                // The value goes to its string form and back through Guid.Parse, so the stored ID
                // equals the one given; the fieldID setter below works the same way.
                string newGUID = value.ToString();
                this.m_ID = Guid.Parse(newGUID);
                this.IsDirty = true;
            }
        }

        public Guid fieldID
        {
            get { return this.m_fieldID; }
            set
            {
                string newGUID = value.ToString();
                this.m_fieldID = Guid.Parse(newGUID);
                this.IsDirty = true;
            }
        }

        public string SnapMapFarmID
        {
            get { return this.m_SnapMapFarmID; }
            set
            {
				// Null becomes an empty string; with the "" initializers, the string getters here
				// never return null.
				string newString = value==null?"":value;
                this.m_SnapMapFarmID = newString;
                this.IsDirty = true;
            }
        }

        public string SnapMapFieldID
        {
            get { return this.m_SnapMapFieldID; }
            set
            {
				string newString = value==null?"":value;
                this.m_SnapMapFieldID = newString;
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

        public bool IsLocked
        {
            get { return this.m_IsLocked; }
            set
            {
                this.m_IsLocked = value;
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

        public int RestrictionCode
        {
            get { return this.m_RestrictionCode; }
            set
            {
                this.m_RestrictionCode = value;
                this.IsDirty = true;
            }
        }

        public bool DrainsToNavWater
        {
            get { return this.m_DrainsToNavWater; }
            set
            {
                this.m_DrainsToNavWater = value;
                this.IsDirty = true;
            }
        }

        public double PercentOfField
        {
            get { return this.m_PercentOfField; }
            set
            {
                this.m_PercentOfField = value;
                this.IsDirty = true;
            }
        }

        public double Acres
        {
            get { return this.m_Acres; }
            set
            {
                this.m_Acres = value;
                this.IsDirty = true;
            }
        }

        public double DistanceToField
        {
            get { return this.m_DistanceToField; }
            set
            {
                this.m_DistanceToField = value;
                this.IsDirty = true;
            }
        }

        public int ConduitMask
        {
            get { return this.m_ConduitMask; }
            set
            {
                this.m_ConduitMask = value;
                this.IsDirty = true;
            }
        }

        public string ConduitName
        {
            get { return this.m_ConduitName; }
            set
            {
				string newString = value==null?"":value;
                this.m_ConduitName = newString;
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
		/// Each reassignment goes through a setter, so any branch that fires marks the object
		/// dirty. Empty-string checks exist only for Notes and GeoFeature, so either of them being
		/// empty is enough to set IsDirty true.
		/// </summary>
		public void Validate()
		{
			if (SnapMapFarmID == null) SnapMapFarmID = "";
			if (SnapMapFieldID == null) SnapMapFieldID = "";
			if (ConduitName == null) ConduitName = "";
			if (Notes == null) Notes = "";
			if (Notes.Length == 0) Notes = "";
			if (GeoFeature == null) GeoFeature = "";
			if (GeoFeature.Length == 0) GeoFeature = "";

			
		}

        /// <summary>
        /// Matches entries by ID, so the field's other restrictions are not matches. If none match,
        /// obj is added and the method returns true. If some match, only an entry with both the
        /// same ID and the same fieldID is updated in place. Otherwise obj is added anyway, and the
        /// method still returns false.
        /// </summary>
        public bool AddToList(mapRestrictions obj, Boolean save)
        {
            Int32 i = 0;
            // FindAll's sublist holds the same instances as the shared list, so CopyTo below
            // changes the shared entry directly, while reordering the sublist leaves the shared
            // list's order alone.
            List<mapRestrictions> mapRestrictionsObjList = BasicDataAccess.Data.mapRestrictionsList.FindAll(f => f.ID.Equals(obj.ID));

            Int32 idxcnt = mapRestrictionsObjList.Count;
            if (idxcnt == 0)
            {
                BasicDataAccess.Data.mapRestrictionsList.Add(obj);
            }
            else
            {
                // Searches only the ID matches, so a hit needs the same fieldID as well. For
                // example, with matches A on field F1 and B on field F2, and obj on F2, foundIndex
                // is 1.
                Int32 foundIndex = mapRestrictionsObjList.FindIndex(f => (f.ID.Equals(obj.ID) && f.fieldID.Equals(obj.fieldID)));
                // A found match whose ID is Guid.Empty is not overwritten; obj is added next to it
                // instead.
                if (foundIndex < 0 || mapRestrictionsObjList[foundIndex] == null || (mapRestrictionsObjList[foundIndex].ID.Equals(System.Guid.Empty)))
                    BasicDataAccess.Data.mapRestrictionsList.Add(obj);
                else
                {
                    // CopyTo is given the match's own ID, which already equals obj.ID, so the
                    // entry keeps its ID while taking obj's other values, fieldID included.
                    mapRestrictions foundObj = mapRestrictionsObjList[foundIndex];
                    //save the foundObjID for new foundObj and then copy all over it.
                    foundObj = obj.CopyTo(foundObj.ID, foundObj);
                    //leave the ID alone.
                    mapRestrictionsObjList[foundIndex] = mapRestrictionsObjList[0];
                    // Swapping the updated entry to index 0 keeps it out of the deletion loop,
                    // which starts at 1. In the example, B moves to index 0 and A, now at index 1,
                    // is deleted.
                    mapRestrictionsObjList[0] = foundObj;
                }
            }

            //delete any extra items found.
            if (idxcnt > 0)
            {
                // This deletes every match after the first in the sublist. The entry just updated
                // was moved first, so it is kept.
                for (i = 1; i < idxcnt; i++)
                {
                    // When obj was added instead, the sublist holds only old entries, so the first
                    // old match survives next to obj and the others are deleted.
                    BasicDataAccess.Data.Delete(mapRestrictionsObjList[i]);
                }
                // Called whenever any ID match existed, whatever the save flag says.
                BasicDataAccess.Data.Save(typeof(mapRestrictions));
            }

            //save the new data to the db if told to do so
            if (save == true)
            {
                // For a brand-new entry this is the only Save call; with save false the added
                // object exists only in the in-memory list.
                BasicDataAccess.Data.Save(typeof(mapRestrictions));
            }

            return (idxcnt == 0);
        }

		/// <summary>
		/// Copies all sixteen stored properties, fieldID included, onto obj, or onto a new instance
		/// when obj is null; each setter marks the target dirty.
		/// </summary>
		public mapRestrictions CopyTo(Guid objID, mapRestrictions obj)
        {
            if (obj == null)
            {
                obj = new mapRestrictions();
            }
            obj.ID = this.ID;
			obj.fieldID = this.fieldID;
			obj.SnapMapFarmID = this.SnapMapFarmID;
			obj.SnapMapFieldID = this.SnapMapFieldID;
			obj.IsActive = this.IsActive;
			obj.IsLocked = this.IsLocked;
			obj.HasChanged = this.HasChanged;
			obj.RestrictionCode = this.RestrictionCode;
			obj.DrainsToNavWater = this.DrainsToNavWater;
			obj.PercentOfField = this.PercentOfField;
			obj.Acres = this.Acres;
			obj.DistanceToField = this.DistanceToField;
			obj.ConduitMask = this.ConduitMask;
			obj.ConduitName = this.ConduitName;
			obj.Notes = this.Notes;
			obj.GeoFeature = this.GeoFeature;
	// A non-empty objID overrides the copied ID, while Guid.Empty keeps this object's ID, so
	// CopyTo(Guid.Empty, null) returns a clone.
	if (!objID.Equals(Guid.Empty))  
			{
				obj.ID = objID; 
			}
			return obj;
        }

        /// <summary>
        /// Requires the same runtime type and equal values for all sixteen stored properties, with
        /// the three doubles compared by ==; IsDirty is not part of the comparison.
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
                       this.ID == ((mapRestrictions)obj).ID &&
                       this.fieldID == ((mapRestrictions)obj).fieldID &&
					   this.SnapMapFarmID == ((mapRestrictions)obj).SnapMapFarmID &&
					   this.SnapMapFieldID == ((mapRestrictions)obj).SnapMapFieldID &&
					   this.IsActive == ((mapRestrictions)obj).IsActive &&
					   this.IsLocked == ((mapRestrictions)obj).IsLocked &&
					   this.HasChanged == ((mapRestrictions)obj).HasChanged &&
					   this.RestrictionCode == ((mapRestrictions)obj).RestrictionCode &&
					   this.DrainsToNavWater == ((mapRestrictions)obj).DrainsToNavWater &&
					   this.PercentOfField == ((mapRestrictions)obj).PercentOfField &&
					   this.Acres == ((mapRestrictions)obj).Acres &&
					   this.DistanceToField == ((mapRestrictions)obj).DistanceToField &&
					   this.ConduitMask == ((mapRestrictions)obj).ConduitMask &&
					   this.ConduitName == ((mapRestrictions)obj).ConduitName &&
					   this.Notes == ((mapRestrictions)obj).Notes &&
					   this.GeoFeature == ((mapRestrictions)obj).GeoFeature);
            }
        }

        /// <inheritdoc />
        public override int GetHashCode()
        {
            // Hashing only the ID stays consistent with Equals, since equal objects always share
            // an ID.
            return this.ID.GetHashCode();
        }

        /// <summary>
        /// Each column is read in its own try, so a column the record lacks gets the fallback from
        /// the catch instead of stopping the load. Values pass through setters, so the dirty flag
        /// is cleared only after every column has been set.
        /// </summary>
        private class Mapper : MapperBase<mapRestrictions>
        {
            protected override mapRestrictions Map(IDataRecord record)
            {
                try
                {
                    mapRestrictions obj = new mapRestrictions();
					
					String tbl = null;
					Guid idx;
					
					
					
					//
					//  get a current ID if one does not exist
					//
					try
					{
						// If the ID column cannot be read, the catch supplies a new random ID.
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
						// empty string from a null column, becomes Guid.Empty.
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
						tbl = record["fieldID"].ToString();
					}
					catch
					{
						// A missing fieldID column gives Guid.Empty rather than a new GUID, unlike
						// the ID column above.
						idx = Guid.Empty;
						tbl = idx.ToString();
					}
					//d4b91c32-1df9-4bf2-a227-7766e60f1abc
					if (tbl.Length < 36)
					{
						idx = Guid.Empty;
						tbl = idx.ToString();
					}

					// If long text fails to parse, fieldID keeps its default of Guid.Empty.
					if (Guid.TryParse(tbl, out idx))
					{
						obj.fieldID = idx;
					}
					
				try
					{
						// Every fallback from here on matches the field initializer, so a missing
						// column loads the same value a new object has.
						tbl = record["SnapMapFarmID"].ToString();
					}
					catch
					{
						tbl = "";
					}
					obj.SnapMapFarmID = tbl;

				try
					{
						tbl = record["SnapMapFieldID"].ToString();
					}
					catch
					{
						tbl = "";
					}
					obj.SnapMapFieldID = tbl;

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
						tbl = record["IsLocked"].ToString();
					}
					catch
					{
						tbl = "false";
					}
					obj.IsLocked = System.Convert.ToBoolean(tbl);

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
						tbl = record["RestrictionCode"].ToString();
					}
					catch
					{
						tbl = "0";
					}
                obj.RestrictionCode = System.Convert.ToInt32(tbl);
				try
					{
						tbl = record["DrainsToNavWater"].ToString();
					}
					catch
					{
						tbl = "false";
					}
					obj.DrainsToNavWater = System.Convert.ToBoolean(tbl);

				try
					{
						tbl = record["PercentOfField"].ToString();
					}
					catch
					{
						tbl = "0";
					}
                // An empty string, as a null column produces, becomes 0 before conversion; Acres
                // and DistanceToField below get the same treatment.
                if (tbl == "")
                {
                    tbl = "0";
                }
                obj.PercentOfField = System.Convert.ToDouble(tbl);
				try
					{
						tbl = record["Acres"].ToString();
					}
					catch
					{
						tbl = "0";
					}
                if (tbl == "")
                {
                    tbl = "0";
                }
                obj.Acres = System.Convert.ToDouble(tbl);
				try
					{
						tbl = record["DistanceToField"].ToString();
					}
					catch
					{
						tbl = "0";
					}
                if (tbl == "")
                {
                    tbl = "0";
                }
                obj.DistanceToField = System.Convert.ToDouble(tbl);
				try
					{
						tbl = record["ConduitMask"].ToString();
					}
					catch
					{
						tbl = "0";
					}
                obj.ConduitMask = System.Convert.ToInt32(tbl);
				try
					{
						tbl = record["ConduitName"].ToString();
					}
					catch
					{
						tbl = "";
					}
					obj.ConduitName = tbl;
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
				
					// Cleared last because every setter above set it true; a freshly loaded
					// restriction reports no unsaved changes.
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
		/// Supplies Mapper to its base class through GetMapper, so each row this reader returns is
		/// built by Mapper.Map.
		/// </summary>
		public class Reader : SnapPlusReaderBase<mapRestrictions>
        {
			protected override MapperBase<mapRestrictions> GetMapper()
			{
				return new Mapper();
			}

			public Reader() : base()
			{
			}
			public Reader(string connectionString) : base()
			{
				// Set after the base constructor has run, so this value replaces whatever
				// connection string the base assigned.
				base.ConnectionString = connectionString;
			}

		}

       

    }

}

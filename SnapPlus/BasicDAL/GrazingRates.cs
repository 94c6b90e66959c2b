/*
 * Holds one grazing-rate record in memory, tracks whether it has changed since it was loaded, and
 * merges it into the shared list held by BasicDataAccess.Data. Every data property setter marks
 * the record dirty. The nested Mapper builds a record from a data row, falling back to a default
 * for each column, and clears the dirty flag last. The nested Reader hands that Mapper to its base
 * reader. AddToList finds existing entries by ID, overwrites the first through CopyTo and deletes
 * later duplicates.
 */
using System;
using System.Data;
using System.Collections.Generic;

using BasicDAL.Abstract;
using DejaDAL;


namespace SnapPlus.BasicDAL
{
    public class GrazingRates : SnapPlusBase<GrazingRates>
    {
        #region Auto Properties
        /// <summary>
        /// Starts true so a newly constructed record counts as unsaved; the Mapper sets it back to
        /// false once a loaded record is fully filled.
        /// </summary>
        bool m_isDirty =  true;
        /// <summary>
        /// Each instance gets its own random ID, which stays unless a setter, the Mapper or CopyTo
        /// replaces it.
        /// </summary>
        Guid m_ID =  Guid.NewGuid();
        Guid m_farmID;
		/// <summary>
		/// The string fields start empty, and their setters turn null into "", so Name and HerdName
		/// never hold null when set through the properties.
		/// </summary>
		string m_Name = "";
        bool m_UseHerd;
		string m_HerdName = "";
		Guid m_HerdID;
		int m_CropYear;
		double m_TotalLbsPerDay;
		double m_PastureSize;
		int m_GrazingDays;
		int m_PercentTimeGrazed;
		double m_ApplicationRate;
        #endregion

        #region Auto Properties AccessorsMutators
        /// <summary>
        /// A plain flag: setting it has no other effect, unlike the data setters below, which all
        /// set it to true.
        /// </summary>
        public bool IsDirty
        {
            get
            {
                return m_isDirty;
            }
            set
            {
                m_isDirty = value;
            }
        }
        public Guid ID
        {
            get
            {
                return m_ID;
            }
            set
            {
                // Formats the value and parses it back; a Guid always formats to text that
                // Guid.Parse accepts, so the stored ID equals the value given.
                string s = value.ToString();
                m_ID = Guid.Parse(s);
                this.IsDirty = true;
            }
        }
        public Guid farmID
        {
            get
            {
                return m_farmID;
            }
            set
            {
                string s = value.ToString();
                m_farmID = Guid.Parse(s);
                this.IsDirty = true;
            }
        }
		public string Name
		{
			get
			{
				return m_Name;
			}
			set
			{
				string s = value ?? "";
				m_Name = s;
				this.IsDirty = true;
			}
		}
		public bool UseHerd
		{
			get
			{
				return m_UseHerd;
			}
			set
			{
				m_UseHerd = value;
				this.IsDirty = true;
			}
		}
		public string HerdName
		{
			get
			{
				return m_HerdName;
			}
			set
			{
				string s = value ?? "";
				m_HerdName = s;
				this.IsDirty = true;
			}
		}
		public Guid HerdID
		{
			get
			{
				return m_HerdID;
			}
			set
			{
				string s = value.ToString();
				m_HerdID = Guid.Parse(s);
				this.IsDirty = true;
			}
		}
		public int CropYear
		{
			get
			{
				return m_CropYear;
			}
			set
			{
				m_CropYear = value;
				this.IsDirty = true;
			}
		}
		public double TotalLbsPerDay
		{
			get
			{
				return m_TotalLbsPerDay;
			}
			set
			{
				m_TotalLbsPerDay = value;
				this.IsDirty = true;
			}
		}
		public double PastureSize
		{
			get
			{
				return m_PastureSize;
			}
			set
			{
				m_PastureSize = value;
				this.IsDirty = true;
			}
		}
		public int GrazingDays
		{
			get
			{
				return m_GrazingDays;
			}
			set
			{
				m_GrazingDays = value;
				this.IsDirty = true;
			}
		}
		public int PercentTimeGrazed
		{
			get
			{
				return m_PercentTimeGrazed;
			}
			set
			{
				m_PercentTimeGrazed = value;
				this.IsDirty = true;
			}
		}
		public double ApplicationRate
		{
			get
			{
				return m_ApplicationRate;
			}
			set
			{
				m_ApplicationRate = value;
				this.IsDirty = true;
			}
		}
        #endregion




		#region Methods
		public void Validate()
		{
			if (this.Name == null)
			{
				this.Name = "";
			}
			if (this.HerdName == null)
			{
				this.HerdName = "";
			}
		}

		/// <summary>
		/// Returns true only when obj was appended as a new entry. Example: if the list already
		/// holds three records with obj's ID, the first takes obj's values and keeps its ID, the
		/// other two are deleted, the list is saved, and the method returns false.
		/// </summary>
		public bool AddToList(GrazingRates obj, bool save)
		{
			//Update or Insert list - only return true to save if it is not already exists
			List<GrazingRates> tList = BasicDataAccess.Data.GrazingRatesList.FindAll(delegate(GrazingRates f) { return f.ID.Equals(obj.ID); });
		
			int cnt = tList.Count;
			if (cnt == 0)
			{
				BasicDataAccess.Data.GrazingRatesList.Add(obj);
			}
			else
			{
				// CopyTo writes into the existing list entry, so the entry changes in place;
				// reassigning the local savedObj does not alter the list.
				GrazingRates savedObj = (GrazingRates)tList[0];
				savedObj = obj.CopyTo(savedObj.ID, savedObj);
			}
			// Duplicates are removed from index 1 on, keeping the entry that was just updated.
			// This save runs whenever a match existed, even when save is false.
			if (cnt > 0)//cleanup old duplicate ids 
			{
				for (int k = 1; k < cnt; k++)
				{
					BasicDataAccess.Data.Delete(tList[k]);
				}
				BasicDataAccess.Data.Save(typeof(GrazingRates));
			}

			//save master list
			if (save)
			{
				BasicDataAccess.Data.Save(typeof(GrazingRates));
			}
			return cnt == 0; 
		}

		/// <summary>
		/// A null target gets a new instance. Each assignment goes through a setter, so the target
		/// always ends up dirty. Example: CopyTo(Guid.Empty, null) returns a clone with this
		/// record's ID, while CopyTo(x, target) gives target this record's data under ID x.
		/// </summary>
		public GrazingRates CopyTo(Guid objID, GrazingRates obj)
		{
			if (obj == null)
			{
				obj = new GrazingRates();
			}
			obj.ID = this.ID;
			obj.farmID = this.farmID;
			obj.Name = this.Name;
			obj.UseHerd = this.UseHerd;
			obj.HerdName = this.HerdName;
			obj.HerdID = this.HerdID;
			obj.CropYear = this.CropYear;
			obj.TotalLbsPerDay = this.TotalLbsPerDay;
			obj.PastureSize = this.PastureSize;
			obj.GrazingDays = this.GrazingDays;
			obj.PercentTimeGrazed = this.PercentTimeGrazed;
			obj.ApplicationRate = this.ApplicationRate;

			if (!objID.Equals(Guid.Empty))
			{
				obj.ID = objID;
			}
			return obj;
		}
		#endregion

        #region OverRides
        public override bool Equals(object obj)
        {
            // Requires the exact same runtime type, so an instance of a derived type never equals
            // a GrazingRates.
            if (obj == null || GetType() != obj.GetType())
            {
                return false;
            }

            // Compares all twelve stored values. Doubles use ==, so a NaN in any double field
            // makes two records unequal.
            return ((this.ID == ((GrazingRates)obj).ID)
            && (this.farmID == ((GrazingRates)obj).farmID)
            && (this.Name == ((GrazingRates)obj).Name)
            && (this.UseHerd == ((GrazingRates)obj).UseHerd)
            && (this.HerdName == ((GrazingRates)obj).HerdName)
            && (this.HerdID == ((GrazingRates)obj).HerdID)
            && (this.CropYear == ((GrazingRates)obj).CropYear)
            && (this.TotalLbsPerDay == ((GrazingRates)obj).TotalLbsPerDay)
            && (this.PastureSize == ((GrazingRates)obj).PastureSize)
            && (this.GrazingDays == ((GrazingRates)obj).GrazingDays)
            && (this.PercentTimeGrazed == ((GrazingRates)obj).PercentTimeGrazed)
            && (this.ApplicationRate == ((GrazingRates)obj).ApplicationRate)
            );
        }

        public override int GetHashCode()
        {
            // Hashes the ID only, which Equals also compares, so equal records always share a hash
            // code.
            return ID.GetHashCode();
        }
        #endregion

        #region Mapper
        /// <summary>
        /// Builds a record from one row. Each column is read inside its own try, so a missing
        /// column gets a default value instead of failing the row.
        /// </summary>
        private class Mapper : global::BasicDAL.Abstract.MapperBase<GrazingRates>
        {
            protected override GrazingRates Map(IDataRecord record)
            {
                try
                {
                    GrazingRates aGrazingRates = new GrazingRates();
                    string s = null;
                    Guid gTest;

                    // A missing ID column gives a fresh random Guid.
                    try
                    {
                        s = record["ID"].ToString();
                    }
                    catch
                    {
                        s = Guid.NewGuid().ToString();
                    }
                    // A short string, such as the empty text of a null cell, becomes Guid.Empty,
                    // so a null ID loads as Guid.Empty rather than a random value. A long
                    // unparsable string leaves the random ID set by the constructor.
                    if (s.Length < 36)
                    {
                        s = (new Guid()).ToString();
                    }
                    if (Guid.TryParse(s, out gTest))
                    {
                        aGrazingRates.ID = gTest;
                    }

                    // farmID follows the same rules, except that a missing column also gives
                    // Guid.Empty. Unparsable text leaves the field at its default, which is also
                    // Guid.Empty.
                    try
                    {
                        s = record["farmID"].ToString();
                    }
                    catch
                    {
                        s = (new Guid()).ToString();
                    }
                    if (s.Length < 36)
                    {
                        s = (new Guid()).ToString();
                    }
                    if (Guid.TryParse(s, out gTest))
                    {
                        aGrazingRates.farmID = gTest;
                    }

                    try
                    {
	                    s = record["Name"].ToString();
                    }
                    catch
                    {
                        s = "";
                    }
                    aGrazingRates.Name = s;

                    // A missing or empty column reads as false. Otherwise Convert.ToBoolean
                    // accepts only "True" or "False" in any case, so text like "1" throws a
                    // FormatException.
                    try
                    {
	                    s = record["UseHerd"].ToString();
                    }
                    catch
                    {
	                    s = bool.FalseString;
                    }
                    if (s == "")
                    {
                        s = bool.FalseString;
                    }
                    aGrazingRates.UseHerd = System.Convert.ToBoolean(s);
                
                    try
                    {
	                    s = record["HerdName"].ToString();
                    }
                    catch
                    {
                        s = "";
                    }
                    aGrazingRates.HerdName = s;

                    // Same fallbacks as farmID: a missing, short or unparsable value leaves HerdID
                    // as Guid.Empty.
                    try
                    {
	                    s = record["HerdID"].ToString();
                    }
                    catch
                    {
                        s = (new Guid()).ToString();
                    }
                    if (s.Length < 36)
                    {
                        s = (new Guid()).ToString();
                    }
                    if (Guid.TryParse(s, out gTest))
                    {
                        aGrazingRates.HerdID = gTest;
                    }

                    // A missing or empty column gives 0. Non-numeric text throws from
                    // Convert.ToInt32, and the outer catch rethrows it, so one bad cell fails the
                    // whole row.
                    try
                    {
	                    s = record["CropYear"].ToString();
                    }
                    catch
                    {
	                    s = "0";
                    }
                    if (s == "")
                    {
                        s = "0";
                    }
                    aGrazingRates.CropYear = System.Convert.ToInt32(s);

                    // The doubles are parsed with the current culture. The fallback
                    // (0.0).ToString() is "0", the same text as the empty-cell case.
                    try
                    {
	                    s = record["TotalLbsPerDay"].ToString();
                    }
                    catch
                    {
	                    s = (0.0).ToString();
                    }
                    if (s == "")
                    {
	                    s = "0";
                    }
                    aGrazingRates.TotalLbsPerDay = System.Convert.ToDouble(s);

                    try
                    {
	                    s = record["PastureSize"].ToString();
                    }
                    catch
                    {
	                    s = (0.0).ToString();
                    }
                    if (s == "")
                    {
	                    s = "0";
                    }
                    aGrazingRates.PastureSize = System.Convert.ToDouble(s);

                    // GrazingDays and PercentTimeGrazed follow the same int rules as CropYear. No
                    // range is enforced, so a percentage above 100 loads as stored.
                    try
                    {
	                    s = record["GrazingDays"].ToString();
                    }
                    catch
                    {
	                    s = (0).ToString();
                    }
                    if (s == "")
                    {
                        s = "0";
                    }
                    aGrazingRates.GrazingDays = System.Convert.ToInt32(s);

                    try
                    {
	                    s = record["PercentTimeGrazed"].ToString();
                    }
                    catch
                    {
	                    s = (0).ToString();
                    }
                    if (s == "")
                    {
                        s = "0";
                    }
                    aGrazingRates.PercentTimeGrazed = System.Convert.ToInt32(s);

                    try
                    {
	                    s = record["ApplicationRate"].ToString();
                    }
                    catch
                    {
	                    s = (0.0).ToString();
                    }
                    if (s == "")
                    {
	                    s = "0";
                    }
                    aGrazingRates.ApplicationRate = System.Convert.ToDouble(s);

                    // Must come last, because every setter called above set the flag to true; a
                    // freshly loaded record would otherwise look modified.
                    aGrazingRates.IsDirty = false;
                    return aGrazingRates;
                }
                catch
                {
                    // A bare throw passes the exception on with its original stack trace, so
                    // callers see where the conversion failed.
                    throw;
                }
            }
        }
        #endregion


        #region Reader
        /// <summary>
        /// Supplies the private Mapper to the base reader, which is the only way rows become
        /// GrazingRates objects outside this class.
        /// </summary>
        public class Reader : SnapPlusReaderBase<BasicDAL.GrazingRates>
        {
            protected override global::BasicDAL.Abstract.MapperBase<BasicDAL.GrazingRates> GetMapper()
            {
                return new BasicDAL.GrazingRates.Mapper();
            }
            public Reader()
            {
            }
            /// <summary>
            /// Stores the given connection string on the base class; the parameterless constructor
            /// leaves that property as the base sets it.
            /// </summary>
            public Reader(string connectionString)
            {
                this.ConnectionString = connectionString;
            }
        }
        #endregion
    }
}

/*
 * Holds one row with four Guids (ID, farmID, dailyLogID, nutrientAppID), a crop year, season,
 * import date, user name and notes text, a total applied amount, and two flags, with a dirty flag
 * raised by every setter. The nested Mapper fills an instance from an IDataRecord, using a
 * fallback for each missing or null column, and clears the flag last. Reader gives its base class
 * that Mapper. AddToList merges an instance into BasicDataAccess.Data.NutrientDailyLogXrefList by
 * ID through CopyTo, and Equals compares all twelve fields while GetHashCode uses ID.
 */
using System;
using System.Collections.Generic;
using DejaDAL;
using System.Data;

namespace SnapPlus.BasicDAL
{
	public class NutrientDailyLogXref : SnapPlusBase<NutrientDailyLogXref>
	{
        #region Private Elements

        /// <summary>
        /// Starts true; Map clears it after its setters have all set it to true.
        /// </summary>
        private bool m_isDirty = true;
        /// <summary>
        /// Each instance starts with a fresh Guid; Map replaces it unless the record's ID text is
        /// at least 36 characters and fails to parse.
        /// </summary>
        private Guid m_ID = Guid.NewGuid();
        private Guid m_farmID;
        private Guid m_dailyLogID;
		private Guid m_nutrientAppID;
		private Int32 m_CropYear;
		/// <summary>
		/// Map uses the same text defaults as Season, ImportDate and UserName when a column is
		/// missing, and Validate restores them when the text is empty.
		/// </summary>
		private String m_Season = "Fall";
		/// <summary>
		/// The import date is held as text, so Map stores the column's ToString output in whatever
		/// format that produces.
		/// </summary>
		private String m_ImportDate = "1980-01-01";
		private String m_UserName = "missing";
		private Double m_TotalApplied;
		private String m_Notes = "";
		/// <summary>
		/// IsActual starts false and IsActive starts true; Map uses the same values when those
		/// columns are missing.
		/// </summary>
		private Boolean m_IsActual;
		private Boolean m_IsActive = true;
		#endregion

        #region Constructor(s)

		public NutrientDailyLogXref() : base() { }

        #endregion

        #region Public Properties

        public Boolean IsDirty { get { return m_isDirty; } set { m_isDirty = value; } }

		public Guid ID
        {
            get
            {
                return m_ID;
            }
            set
            {
				// Formats the Guid and parses it back, which keeps the same value, then raises the
				// dirty flag.
				string str1 = value.ToString();
				m_ID = Guid.Parse(str1);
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
				string str1 = value.ToString();
				m_farmID = Guid.Parse(str1);
                this.IsDirty = true;
            }
        }

        public Guid dailyLogID
        {
            get
            {
                return m_dailyLogID;
            }
            set
            {
				string str1 = value.ToString();
				m_dailyLogID = Guid.Parse(str1);
                this.IsDirty = true;
            }
        }

        public Guid nutrientAppID
        {
            get
            {
                return m_nutrientAppID;
            }
            set
            {
				string str1 = value.ToString();
				m_nutrientAppID = Guid.Parse(str1);
                this.IsDirty = true;
            }
        }

        public Int32 CropYear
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

		public String Season 
        {
            get
            {
                return m_Season;
            }
            set
            {
				// Null becomes empty text; an empty Season stays empty until Validate turns it
				// into Fall.
				if(value == null)
					value = "";

				string str1 = value;
				m_Season = str1;
                this.IsDirty = true;
            }
        }

		public String ImportDate 
        {
            get
            {
                return m_ImportDate;
            }
            set
            {
				if(value == null)
					value = "";

				string str1 = value;
				m_ImportDate = str1;
                this.IsDirty = true;
            }
        }

		public String UserName 
        {
            get
            {
                return m_UserName;
            }
            set
            {
				if(value == null)
					value = "";

				string str1 = value;
				m_UserName = str1;
                this.IsDirty = true;
            }
        }

        public Double TotalApplied
        {
            get
            {
                return m_TotalApplied;
            }
            set
            {
                m_TotalApplied = value;
                this.IsDirty = true;
            }
        }

		public String Notes 
        {
            get
            {
                return m_Notes;
            }
            set
            {
				if(value == null)
					value = "";

				string str1 = value;
				m_Notes = str1;
                this.IsDirty = true;
            }
        }

        public Boolean IsActual
        {
            get
            {
                return m_IsActual;
            }
            set
            {
                m_IsActual = value;
                this.IsDirty = true;
            }
        }

        public Boolean IsActive  
        {
            get
            {
                return m_IsActive;
            }
            set
            {
                m_IsActive = value;
                this.IsDirty = true;
            }
        }


        #endregion

        #region Internal Mapping

		private class Mapper : global::BasicDAL.Abstract.MapperBase<NutrientDailyLogXref>
		{
			protected override NutrientDailyLogXref Map(IDataRecord record)
			{
				try
				{
					NutrientDailyLogXref obj = new NutrientDailyLogXref();

					string s = null;
					Guid result;
		
					#region ID
				
				try
				{
          			// A missing ID column makes the indexer throw, and the catch supplies a new
          			// Guid. A DBNull ID gives empty text, which the length check turns into the
          			// default Guid.
          			s = record["ID"].ToString();
				}
				catch { Guid tmp = System.Guid.NewGuid(); s = tmp.ToString(); }

                if (s.Length < 36) { Guid tmpID = default(Guid); s = tmpID.ToString(); }

				if(Guid.TryParse(s, out result))
					obj.ID = result;

				#endregion
		
					#region farmID
				
				try
				{
          			s = record["farmID"].ToString();
				}
				catch { Guid tmp = default(Guid); s = tmp.ToString(); }

                // farmID falls back to the default Guid when the column is missing or its text is
                // shorter than 36 characters.
                if (s.Length < 36) { Guid tmpID = default(Guid); s = tmpID.ToString(); }

				if(Guid.TryParse(s, out result))
					obj.farmID = result;

				#endregion
		
					#region dailyLogID
				
				try
				{
          			s = record["dailyLogID"].ToString();
				}
				catch { Guid tmp = default(Guid); s = tmp.ToString(); }

                if (s.Length < 36) { Guid tmpID = default(Guid); s = tmpID.ToString(); }

				// dailyLogID follows the same fallbacks as farmID.
				if(Guid.TryParse(s, out result))
					obj.dailyLogID = result;

				#endregion
		
					#region nutrientAppID
				
				try
				{
          			s = record["nutrientAppID"].ToString();
				}
				catch { Guid tmp = default(Guid); s = tmp.ToString(); }

                if (s.Length < 36) { Guid tmpID = default(Guid); s = tmpID.ToString(); }

				// nutrientAppID follows the same fallbacks as farmID.
				if(Guid.TryParse(s, out result))
					obj.nutrientAppID = result;

				#endregion
		
					#region CropYear
				try
				{
          			s = record["CropYear"].ToString();
				}
				catch { s = (0).ToString(); }

				// A DBNull CropYear gives "", which falls back to 0 as TotalApplied does.
				if (s == "") { s = "0"; }

				// Text that is not a whole number, or a value outside Int32 range, makes
				// Convert.ToInt32 throw; the outer catch rethrows, so Map fails for the row.
				obj.CropYear = Convert.ToInt32(s);

				#endregion
		
					#region Season
				
				try
				{
          			s = record["Season"].ToString();
				}
				catch { s = "Fall"; }

				// A missing column gives Fall, but DBNull gives empty text; Validate later makes
				// both Fall.
				obj.Season = s;

				#endregion
		
					#region ImportDate
				
				try
				{
          			s = record["ImportDate"].ToString();
				}
				catch { s = "1980-01-01"; }

				// A missing column gets the same default as the field; DBNull leaves empty text
				// until Validate runs.
				obj.ImportDate = s;

				#endregion
		
					#region UserName
				
				try
				{
          			s = record["UserName"].ToString();
				}
				catch { s = "missing"; }

				// As with Season, only a missing column gets the default here; a DBNull user name
				// stays empty.
				obj.UserName = s;

				#endregion
		
					#region TotalApplied
				try
				{
          			s = record["TotalApplied"].ToString();
				}
				catch { s = (0).ToString(); }

                if (s == "") { s = "0"; }

				obj.TotalApplied = Convert.ToDouble(s);

				#endregion
		
					#region Notes
				
				try
				{
          			s = record["Notes"].ToString();
				}
				catch { s = ""; }

				// A missing column and a DBNull value both give empty Notes.
				obj.Notes = s;

				#endregion
		
					#region IsActual
				try
				{
          			s = record["IsActual"].ToString();
				}
				catch { s = (false).ToString(); }

				// Convert.ToBoolean accepts only "True" or "False" text, which is what a bool
				// column gives through ToString; DBNull gives "", which falls back to false.
				if (s == "") { s = (false).ToString(); }

				obj.IsActual = Convert.ToBoolean(s);

				#endregion
		
					#region IsActive
				
				try
				{
          			s = record["IsActive"].ToString();
				}
				catch { s = (true).ToString(); }

				// A missing column falls back to true, matching the field's initial value; the
				// text read here goes to Convert.ToBoolean with no empty-text step.
				obj.IsActive = Convert.ToBoolean(s);
				#endregion

					// Cleared last because every setter above set the flag to true.
					obj.IsDirty = false;

					return obj;
				}
				catch
				{
					// Rethrows unchanged, so any conversion failure propagates out of Map.
					throw;
				}
			}
		}

        public class Reader : SnapPlusReaderBase<NutrientDailyLogXref>
        {
             public Reader() : base() { }

             /// <summary>
             /// Sets the base ConnectionString after the parameterless base constructor runs.
             /// </summary>
             public Reader(String connectionString) : base() { base.ConnectionString = connectionString; }

            #region Internal Implementation

            protected override global::BasicDAL.Abstract.MapperBase<NutrientDailyLogXref> GetMapper()
            {
                // Each call returns a new Mapper, so this Reader's rows are built by Map above.
                return new NutrientDailyLogXref.Mapper();
            }

            #endregion
        }

        #endregion

        #region Public Methods

        public void Validate()
        {
            // Empty or null Season, ImportDate and UserName go back to their field defaults; Notes
            // gets only a null guard, so empty notes stay empty.
            if (Season == null)
                Season = "Fall";
            if (Season.Length == 0)
                Season = "Fall";

            if (ImportDate == null)
                ImportDate = "1980-01-01";
            if (ImportDate.Length == 0)
                ImportDate = "1980-01-01";

            if (UserName == null)
                UserName = "missing";
            if (UserName.Length == 0)
                UserName = "missing";

            if (Notes == null)
                Notes = "";


        }

        /// <summary>
        /// Returns true only when no entry in the shared list had obj's ID and obj was appended.
        /// With matches, the first entry takes obj's values, later ones are deleted, and the type
        /// is saved even when save is false. Example: one match means an update, no deletes, one
        /// Save, and a second Save if save is true.
        /// </summary>
        public Boolean AddToList(NutrientDailyLogXref obj, bool save)
        {
            List<NutrientDailyLogXref> listNutrientDailyLogXref = BasicDataAccess.Data.NutrientDailyLogXrefList.FindAll(delegate(NutrientDailyLogXref f) { return f.ID.Equals(obj.ID); });
            int n = listNutrientDailyLogXref.Count;

            if (n == 0)
            {
                // first
                BasicDataAccess.Data.NutrientDailyLogXrefList.Add(obj);
            }
            else
            {
                // update
                NutrientDailyLogXref objLogEntry = listNutrientDailyLogXref[0];
                // CopyTo keeps the existing entry's ID and writes into that same instance, so the
                // list entry is updated where it stands.
                objLogEntry = obj.CopyTo(objLogEntry.ID, objLogEntry);
            }

            if (n > 0)
            {
                // Starting at 1 keeps the updated first match; each further entry with the same ID
                // goes to Data.Delete.
                for (int i = 1; i < n; i++)
                    BasicDataAccess.Data.Delete(listNutrientDailyLogXref[i]);

                // Runs whenever a match existed, independent of the save argument.
                BasicDataAccess.Data.Save(typeof(NutrientDailyLogXref));
            }

            if (save)
                BasicDataAccess.Data.Save(typeof(NutrientDailyLogXref));
            // False means an existing entry was updated rather than a new one added.
            return ( n == 0 );
        }

        // copy this obj to a target obj
        public NutrientDailyLogXref CopyTo(Guid objID, NutrientDailyLogXref obj)
        {
            // A null target gets a new instance, so callers must use the returned object.
            if (obj == null)
                obj = new NutrientDailyLogXref();

            obj.ID = this.ID;
            obj.farmID = this.farmID;
            obj.dailyLogID = this.dailyLogID;
            obj.nutrientAppID = this.nutrientAppID;
            obj.CropYear = this.CropYear;
            obj.Season = this.Season;
            obj.ImportDate = this.ImportDate;
            obj.UserName = this.UserName;
            obj.TotalApplied = this.TotalApplied;
            obj.Notes = this.Notes;
            obj.IsActual = this.IsActual;
            obj.IsActive = this.IsActive;


            // A non-empty objID replaces the copied ID, while Guid.Empty keeps this.ID. The target
            // ends dirty because every setter ran.
            if (!objID.Equals(Guid.Empty))
                obj.ID = objID;

            return obj;
        }

        #endregion

        #region Overrides

        public override bool Equals(object obj)
        {
            // check if types are equaly ...
            if (obj == default(NutrientDailyLogXref) || GetType() != obj.GetType())
                return false;

            // TotalApplied uses exact double equality, so amounts that differ only in their last
            // bits, or a NaN amount, make two objects unequal. Strings compare by value.
            return (this.ID == ((NutrientDailyLogXref)obj).ID) &&
(this.farmID == ((NutrientDailyLogXref)obj).farmID) &&
(this.dailyLogID == ((NutrientDailyLogXref)obj).dailyLogID) &&
(this.nutrientAppID == ((NutrientDailyLogXref)obj).nutrientAppID) &&
(this.CropYear == ((NutrientDailyLogXref)obj).CropYear) &&
(this.Season == ((NutrientDailyLogXref)obj).Season) &&
(this.ImportDate == ((NutrientDailyLogXref)obj).ImportDate) &&
(this.UserName == ((NutrientDailyLogXref)obj).UserName) &&
(this.TotalApplied == ((NutrientDailyLogXref)obj).TotalApplied) &&
(this.Notes == ((NutrientDailyLogXref)obj).Notes) &&
(this.IsActual == ((NutrientDailyLogXref)obj).IsActual) &&
(this.IsActive == ((NutrientDailyLogXref)obj).IsActive) && true;
            }

        public override int GetHashCode()
        {
            // Hashes ID only, which stays consistent with Equals because equal objects share an
            // ID.
            return ID.GetHashCode();
        }

        #endregion
    }
}

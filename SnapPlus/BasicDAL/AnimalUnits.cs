/*
 * Holds one row with two Guid keys (ID and farmID), a crop year, an animal code, type text, and
 * four integer state and federal figures, with a dirty flag raised by every setter. The nested
 * Mapper reads each column from an IDataRecord, using fallbacks for missing or null values, and
 * clears the flag last. Reader hands that Mapper to its base class. AddToList merges an instance
 * into the shared BasicDataAccess.Data.AnimalUnitsList by ID through CopyTo and deletes duplicate
 * entries. Equals compares all nine fields, while GetHashCode uses ID only.
 */
using System;
using System.Collections.Generic;
using DejaDAL;
using System.Data;

namespace SnapPlus.BasicDAL
{
	public class AnimalUnits : SnapPlusBase<AnimalUnits>
	{
        #region Private Elements

        /// <summary>
        /// Starts true, so new instances count as unsaved; Map clears it once every field is set.
        /// </summary>
        private bool m_isDirty = true;
        /// <summary>
        /// Fresh per instance. Map overwrites it unless the record's ID text is at least 36
        /// characters and still fails Guid.TryParse.
        /// </summary>
        private Guid m_ID = Guid.NewGuid();
        private Guid m_farmID;
        private Int32 m_CropYear;
        private Int32 m_AnimalCode;
        /// <summary>
        /// Defaults to empty text, and both the setter and Validate keep it non-null rather than
        /// substituting another value.
        /// </summary>
        private String m_AnimalType = "";
        private Int32 m_StateNumber;
		private Int32 m_StateUnits;
		private Int32 m_FederalNumber;
		private Int32 m_FederalUnits;
		#endregion

        #region Constructor(s)

		public AnimalUnits() : base() { }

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
				// Formats the Guid and parses it back, which yields the same value, then raises
				// the dirty flag.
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

        public Int32 AnimalCode
        {
            get
            {
                return m_AnimalCode;
            }
            set
            {
                m_AnimalCode = value;
                this.IsDirty = true;
            }
        }

		public String AnimalType 
        {
            get
            {
                return m_AnimalType;
            }
            set
            {
				// Null becomes empty text, so AnimalType is never null after assignment.
				if(value == null)
					value = "";

				string str1 = value;
				m_AnimalType = str1;
                this.IsDirty = true;
            }
        }

        public Int32 StateNumber
        {
            get
            {
                return m_StateNumber;
            }
            set
            {
                m_StateNumber = value;
                this.IsDirty = true;
            }
        }

        public Int32 StateUnits
        {
            get
            {
                return m_StateUnits;
            }
            set
            {
                m_StateUnits = value;
                this.IsDirty = true;
            }
        }

        public Int32 FederalNumber
        {
            get
            {
                return m_FederalNumber;
            }
            set
            {
                m_FederalNumber = value;
                this.IsDirty = true;
            }
        }

        public Int32 FederalUnits
        {
            get
            {
                return m_FederalUnits;
            }
            set
            {
                m_FederalUnits = value;
                this.IsDirty = true;
            }
        }


        #endregion

        #region Internal Mapping

		/// <summary>
		/// Builds one record per row. A missing numeric column gives 0, and a DBNull numeric value
		/// gives "", which is also read as 0. IsDirty is cleared last.
		/// </summary>
		private class Mapper : global::BasicDAL.Abstract.MapperBase<AnimalUnits>
		{
			protected override AnimalUnits Map(IDataRecord record)
			{
				try
				{
					AnimalUnits obj = new AnimalUnits();

					string s = null;
					Guid result;
		
					#region ID
				
				try
				{
          			// A missing ID column makes the indexer throw, and the catch supplies a new
          			// Guid. A DBNull ID gives empty text, which the length check below turns into
          			// the default Guid.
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

                // farmID falls back to the default Guid both when the column is missing and when
                // its text is shorter than 36 characters.
                if (s.Length < 36) { Guid tmpID = default(Guid); s = tmpID.ToString(); }

				if(Guid.TryParse(s, out result))
					obj.farmID = result;

				#endregion
		
					#region CropYear
				try
				{
          			s = record["CropYear"].ToString();
				}
				catch { s = (0).ToString(); }

				// Empty text maps to 0. Other text goes to Convert.ToInt32, which throws on text
				// that is not a whole number, such as 12.5; the outer catch rethrows, so Map fails
				// for that row.
				obj.CropYear = s.Length == 0 ? 0 : Convert.ToInt32(s);

				#endregion
		
					#region AnimalCode
				try
				{
          			s = record["AnimalCode"].ToString();
				}
				catch { s = (0).ToString(); }

				// Uses the same empty-to-zero rule as CropYear, reading its own column.
				obj.AnimalCode = s.Length == 0 ? 0 : Convert.ToInt32(s);

				#endregion
		
					#region AnimalType
				
				try
				{
          			s = record["AnimalType"].ToString();
				}
				catch { s = ""; }

				// A missing column and a DBNull value both end as empty text.
				obj.AnimalType = s;

				#endregion
		
					#region StateNumber
				try
				{
          			s = record["StateNumber"].ToString();
				}
				catch { s = (0).ToString(); }

				// A value outside Int32 range, for example a large 64-bit column value, makes
				// Convert.ToInt32 throw OverflowException, which also ends Map for the row.
				obj.StateNumber = s.Length == 0 ? 0 : Convert.ToInt32(s);

				#endregion
		
					#region StateUnits
				try
				{
          			s = record["StateUnits"].ToString();
				}
				catch { s = (0).ToString(); }

				// StateUnits, FederalNumber and FederalUnits each read their own column with the
				// same fallbacks as StateNumber.
				obj.StateUnits = s.Length == 0 ? 0 : Convert.ToInt32(s);

				#endregion
		
					#region FederalNumber
				try
				{
          			s = record["FederalNumber"].ToString();
				}
				catch { s = (0).ToString(); }

				obj.FederalNumber = s.Length == 0 ? 0 : Convert.ToInt32(s);

				#endregion
		
					#region FederalUnits
				try
				{
          			s = record["FederalUnits"].ToString();
				}
				catch { s = (0).ToString(); }

				obj.FederalUnits = s.Length == 0 ? 0 : Convert.ToInt32(s);
				#endregion

					// Each setter above set the flag to true, so it is cleared only after all of
					// them have run.
					obj.IsDirty = false;

					return obj;
				}
				catch
				{
					// Rethrows without change, so parse and conversion failures leave Map.
					throw;
				}
			}
		}

        public class Reader : SnapPlusReaderBase<AnimalUnits>
        {
             public Reader() : base() { }

             /// <summary>
             /// The connection string is assigned after the parameterless base constructor has run.
             /// </summary>
             public Reader(String connectionString) : base() { base.ConnectionString = connectionString; }

            #region Internal Implementation

            protected override global::BasicDAL.Abstract.MapperBase<AnimalUnits> GetMapper()
            {
                // Each call returns a new Mapper, which turns the rows this Reader reads into
                // AnimalUnits objects.
                return new AnimalUnits.Mapper();
            }

            #endregion
        }

        #endregion

        #region Public Methods

        public void Validate()
        {
            // Only null is replaced; empty type text is left as it is, unlike
            // AnimalGroups.Validate, which turns empty into None.
            if (AnimalType == null)
                AnimalType = "";


        }

        /// <summary>
        /// Looks up every entry in the shared AnimalUnitsList with obj's ID. With none, obj is
        /// appended and the method returns true. With matches, the first one takes obj's values and
        /// the rest are deleted. Example: two matches mean one update, one Delete and one Save, and
        /// the method returns false.
        /// </summary>
        public Boolean AddToList(AnimalUnits obj, bool save)
        {
            List<AnimalUnits> listAnimalUnits = BasicDataAccess.Data.AnimalUnitsList.FindAll(delegate(AnimalUnits f) { return f.ID.Equals(obj.ID); });
            int n = listAnimalUnits.Count;

            if (n == 0)
            {
                // first
                BasicDataAccess.Data.AnimalUnitsList.Add(obj);
            }
            else
            {
                // update
                AnimalUnits objLogEntry = listAnimalUnits[0];
                // CopyTo writes into the existing list entry and keeps that entry's ID, so no new
                // object replaces it in the list.
                objLogEntry = obj.CopyTo(objLogEntry.ID, objLogEntry);
            }

            if (n > 0)
            {
                // The loop starts at 1 so that the first match, now holding obj's values, is kept;
                // each later duplicate goes to Data.Delete.
                for (int i = 1; i < n; i++)
                    BasicDataAccess.Data.Delete(listAnimalUnits[i]);

                // Saves whenever a match existed, whatever save says; with save true, Save then
                // runs a second time just below.
                BasicDataAccess.Data.Save(typeof(AnimalUnits));
            }

            if (save)
                BasicDataAccess.Data.Save(typeof(AnimalUnits));
            // True only when obj was appended as a new entry.
            return ( n == 0 );
        }

        // copy this obj to a target obj
        public AnimalUnits CopyTo(Guid objID, AnimalUnits obj)
        {
            // A null target is replaced by a new instance, so callers must use the return value.
            if (obj == null)
                obj = new AnimalUnits();

            obj.ID = this.ID;
            obj.farmID = this.farmID;
            obj.CropYear = this.CropYear;
            obj.AnimalCode = this.AnimalCode;
            obj.AnimalType = this.AnimalType;
            obj.StateNumber = this.StateNumber;
            obj.StateUnits = this.StateUnits;
            obj.FederalNumber = this.FederalNumber;
            obj.FederalUnits = this.FederalUnits;


            // Guid.Empty means keep the copied this.ID; any other objID replaces it. The target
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
            if (obj == default(AnimalUnits) || GetType() != obj.GetType())
                return false;

            // Reached only for a non-null object of the same runtime type; all nine fields must
            // match, and strings compare by value.
            return (this.ID == ((AnimalUnits)obj).ID) &&
(this.farmID == ((AnimalUnits)obj).farmID) &&
(this.CropYear == ((AnimalUnits)obj).CropYear) &&
(this.AnimalCode == ((AnimalUnits)obj).AnimalCode) &&
(this.AnimalType == ((AnimalUnits)obj).AnimalType) &&
(this.StateNumber == ((AnimalUnits)obj).StateNumber) &&
(this.StateUnits == ((AnimalUnits)obj).StateUnits) &&
(this.FederalNumber == ((AnimalUnits)obj).FederalNumber) &&
(this.FederalUnits == ((AnimalUnits)obj).FederalUnits) && true;
            }

        public override int GetHashCode()
        {
            // Hashes ID only; objects that are equal share an ID, so this stays consistent with
            // Equals.
            return ID.GetHashCode();
        }

        #endregion
    }
}

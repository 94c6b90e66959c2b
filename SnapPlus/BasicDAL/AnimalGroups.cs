/*
 * Holds one row made of an ID, a farm ID, and group and type text, with a dirty flag that every
 * property setter raises. The nested Mapper builds an instance from an IDataRecord, using
 * fallbacks for missing or null columns, and clears the flag last. Reader supplies that Mapper to
 * its base class. AddToList merges an instance into the shared
 * BasicDataAccess.Data.AnimalGroupsList by ID, using CopyTo to overwrite an existing entry. Equals
 * compares every field, while GetHashCode uses ID alone.
 */
using System;
using System.Collections.Generic;
using DejaDAL;
using System.Data;

namespace SnapPlus.BasicDAL
{
	public class AnimalGroups : SnapPlusBase<AnimalGroups>
	{
        #region Private Elements

        /// <summary>
        /// Starts true, so a new instance counts as unsaved; Map clears it after all of its setters
        /// have run.
        /// </summary>
        private bool m_isDirty = true;
        /// <summary>
        /// Each instance gets a fresh Guid here. Map keeps it only when the record's ID text is at
        /// least 36 characters long and still fails to parse.
        /// </summary>
        private Guid m_ID = Guid.NewGuid();
        private Guid m_farmID;
		private String m_AnimalGroup = "None";
		private String m_AnimalType = "None";
		#endregion

        #region Constructor(s)

		public AnimalGroups() : base() { }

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
				// Formats the Guid as text and parses it back, which gives the same value, then
				// marks the object dirty.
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

		public String AnimalGroup 
        {
            get
            {
                return m_AnimalGroup;
            }
            set
            {
				// Null is stored as empty text, so the getter never returns null; Validate later
				// turns empty text into None.
				if(value == null)
					value = "";

				string str1 = value;
				m_AnimalGroup = str1;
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
				if(value == null)
					value = "";

				string str1 = value;
				m_AnimalType = str1;
                this.IsDirty = true;
            }
        }


        #endregion

        #region Internal Mapping

		private class Mapper : global::BasicDAL.Abstract.MapperBase<AnimalGroups>
		{
			protected override AnimalGroups Map(IDataRecord record)
			{
				try
				{
					AnimalGroups obj = new AnimalGroups();

					string s = null;
					Guid result;
		
					#region ID
				
				try
				{
          			// IDataRecord's indexer throws for an unknown column name, so a missing ID
          			// column lands in the catch and gets a new Guid.
          			s = record["ID"].ToString();
				}
				catch { Guid tmp = System.Guid.NewGuid(); s = tmp.ToString(); }

                // A DBNull ID gives empty text. Any text shorter than a Guid's 36-character form
                // is replaced by the default Guid, so such a row ends with Guid.Empty rather than
                // the constructor's ID.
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

                // Unlike ID, a missing farmID column already falls back to the default Guid, so
                // farmID ends as Guid.Empty whether the column is missing or null.
                if (s.Length < 36) { Guid tmpID = default(Guid); s = tmpID.ToString(); }

				if(Guid.TryParse(s, out result))
					obj.farmID = result;

				#endregion
		
				#region AnimalGroup
				
				try
				{
          			s = record["AnimalGroup"].ToString();
				}
				catch { s = "None"; }

				// DBNull gives empty text here, not None; only a missing column gets None, and
				// Validate later gives both cases the same value.
				obj.AnimalGroup = s;

				#endregion
		
					#region AnimalType
				
				try
				{
          			s = record["AnimalType"].ToString();
				}
				catch { s = "None"; }

				obj.AnimalType = s;
				#endregion

					// Every setter above raised the dirty flag, so clearing it must come last.
					obj.IsDirty = false;

					return obj;
				}
				catch
				{
					// Rethrows unchanged, so a failure anywhere in Map propagates to its caller.
					throw;
				}
			}
		}

        public class Reader : SnapPlusReaderBase<AnimalGroups>
        {
             public Reader() : base() { }

             /// <summary>
             /// The parameterless base constructor runs first, then the given connection string is
             /// assigned to the base ConnectionString.
             /// </summary>
             public Reader(String connectionString) : base() { base.ConnectionString = connectionString; }

            #region Internal Implementation

            protected override global::BasicDAL.Abstract.MapperBase<AnimalGroups> GetMapper()
            {
                // Returns a new Mapper on each call, so rows read through this Reader are built by
                // Map above.
                return new AnimalGroups.Mapper();
            }

            #endregion
        }

        #endregion

        #region Public Methods

        public void Validate()
        {
            // Null or empty text becomes None, which matches the field defaults and the Mapper's
            // fallback for a missing column.
            if (AnimalGroup == null)
                AnimalGroup = "None";
            if (AnimalGroup.Length == 0)
                AnimalGroup = "None";

            if (AnimalType == null)
                AnimalType = "None";
            if (AnimalType.Length == 0)
                AnimalType = "None";


        }

        /// <summary>
        /// Returns true only when no entry with obj's ID existed and obj was appended. Otherwise
        /// obj's fields are copied onto the first match, every later match is deleted, and the type
        /// is saved even when save is false. Example: with three matches, the first is updated, two
        /// are deleted and Save runs; with save true, a second Save follows.
        /// </summary>
        public Boolean AddToList(AnimalGroups obj, bool save)
        {
            List<AnimalGroups> listAnimalGroups = BasicDataAccess.Data.AnimalGroupsList.FindAll(delegate(AnimalGroups f) { return f.ID.Equals(obj.ID); });
            int n = listAnimalGroups.Count;

            if (n == 0)
            {
                // first
                BasicDataAccess.Data.AnimalGroupsList.Add(obj);
            }
            else
            {
                // update
                AnimalGroups objLogEntry = listAnimalGroups[0];
                // Passing the match's own ID keeps its identity, and CopyTo writes into that same
                // instance, so the list entry itself changes.
                objLogEntry = obj.CopyTo(objLogEntry.ID, objLogEntry);
            }

            if (n > 0)
            {
                for (int i = 1; i < n; i++)
                    BasicDataAccess.Data.Delete(listAnimalGroups[i]);

                BasicDataAccess.Data.Save(typeof(AnimalGroups));
            }

            if (save)
                BasicDataAccess.Data.Save(typeof(AnimalGroups));
            return ( n == 0 );
        }

        // copy this obj to a target obj
        public AnimalGroups CopyTo(Guid objID, AnimalGroups obj)
        {
            // A null target gets a new instance, so callers must use the returned object.
            if (obj == null)
                obj = new AnimalGroups();

            obj.ID = this.ID;
            obj.farmID = this.farmID;
            obj.AnimalGroup = this.AnimalGroup;
            obj.AnimalType = this.AnimalType;


            // A non-empty objID replaces the copied ID, while Guid.Empty keeps this.ID. Because
            // every setter runs, the target ends up dirty.
            if (!objID.Equals(Guid.Empty))
                obj.ID = objID;

            return obj;
        }

        #endregion

        #region Overrides

        public override bool Equals(object obj)
        {
            // check if types are equaly ...
            if (obj == default(AnimalGroups) || GetType() != obj.GetType())
                return false;

            // Reached only for a non-null object of the same runtime type; strings compare by
            // value.
            return (this.ID == ((AnimalGroups)obj).ID) &&
(this.farmID == ((AnimalGroups)obj).farmID) &&
(this.AnimalGroup == ((AnimalGroups)obj).AnimalGroup) &&
(this.AnimalType == ((AnimalGroups)obj).AnimalType) && true;
            }

        public override int GetHashCode()
        {
            // Uses ID alone, which stays consistent with Equals because equal objects share an ID.
            return ID.GetHashCode();
        }

        #endregion
    }
}

/*
 * Holds a fertilizer name record made of an ID, a farm ID, a name and two flags, and tracks
 * unsaved changes through IsDirty, which every other property setter sets to true. The private
 * Mapper builds an instance from a data record, fills in defaults for columns it cannot read or
 * finds empty, and clears IsDirty at the end. Reader hands that mapper to its reader base.
 * AddToList merges an instance into BasicDataAccess.Data.FertilizerNamesList by ID and uses CopyTo
 * to overwrite an existing match.
 */
using System;
using System.Collections.Generic;
using System.Data;

namespace SnapPlus.BasicDAL
{	
	public class FertilizerNames : SnapPlusBase<FertilizerNames>
	{
		/// <summary>
		/// Starts true, so a newly built object counts as unsaved; each setter below sets it to
		/// true again, even when the new value equals the old one.
		/// </summary>
		private bool m_isDirty = true;
		
		public bool IsDirty
		{
			get { return m_isDirty; }
			set { m_isDirty = value; }
		}

		/// <summary>
		/// Each new instance gets a fresh random ID, so two objects built without an explicit ID
		/// never share one.
		/// </summary>
		private Guid m_ID = Guid.NewGuid();
		public Guid ID
		{
			get { return m_ID; }
			// Parsing the Guid's own string gives back an equal Guid, so the stored value matches
			// the one assigned; what the setter adds is marking the object dirty.
			set { Guid newV = Guid.Parse(value.ToString()); m_ID = newV; IsDirty = true; }
		}

		private Guid m_farmID;
		public Guid farmID
		{
			get { return m_farmID; }
			set { Guid newV = Guid.Parse(value.ToString()); m_farmID = newV; IsDirty = true; }
		}

		/// <summary>
		/// "missing" is the placeholder name in this class: it is the initial value, Validate's
		/// replacement for an empty name and Mapper's value when the column cannot be read.
		/// </summary>
		private string m_Name = "missing";
		public string Name
		{
			get { return m_Name; }
			// Null is stored as an empty string, so Name read after any assignment is never null.
			set { String temp = value  ??  ""; m_Name = temp; IsDirty = true; }
		}

		private bool m_Nitrification;
		public bool Nitrification
		{
			get { return m_Nitrification; }
			set { m_Nitrification = value; IsDirty = true; }
		}

		private bool m_SlowRelease;
		public bool SlowRelease
		{
			get { return m_SlowRelease; }
			set { m_SlowRelease = value; IsDirty = true; }
		}

		/// <summary>
		/// Replacements go through the setter, so calling Validate on an object with an empty name
		/// also marks it dirty.
		/// </summary>
		public void Validate()
		{
			if (this.Name == null) this.Name = "missing";
			if (this.Name.Length == 0) this.Name = "missing";
		}

		/// <summary>
		/// Finds every entry in the shared list with obj's ID. With no match, obj itself is added
		/// and the method returns true. Otherwise obj's values are copied into the first match,
		/// every later match is passed to Delete, Save is called for the type, and the method
		/// returns false. For example, three matches leave one updated entry and two deletions.
		/// </summary>
		public bool AddToList(FertilizerNames obj, bool save)
		{
			// FindAll returns a new list, so deleting its later entries does not shift the indexes
			// the loop below walks.
			List<FertilizerNames> list = BasicDataAccess.Data.FertilizerNamesList.FindAll(delegate(FertilizerNames f)
			{
				return f.ID.Equals(obj.ID);
			});

			int listCount = list.Count;
            if (listCount == 0)
                {
                    BasicDataAccess.Data.FertilizerNamesList.Add(obj);
                }
            else
                {
                    FertilizerNames data = list[0];
                    // Passing data.ID keeps the existing entry's own ID while every other field is
                    // copied in and the entry is marked dirty.
                    obj.CopyTo(data.ID, data);
                }
            if (listCount > 0)
            {
                // Starts at 1 so the first match, just updated, is kept.
                for (int i = 1; i < listCount; i++)
                {
                    BasicDataAccess.Data.Delete(list[i]);
                }
                BasicDataAccess.Data.Save(typeof(FertilizerNames));
            }
            if (save)
            {
                BasicDataAccess.Data.Save(typeof(FertilizerNames));
            }
            return (listCount == 0);
    }

		//--------------------------------------------------------------------
		public FertilizerNames CopyTo(Guid objID, FertilizerNames obj)
		{
			// With a null target a new object is created and returned, so callers must use the
			// return value. Fields are copied first and objID is applied last: Guid.Empty keeps
			// the source's ID, and any other value replaces it.
			if (obj == null) obj = new FertilizerNames();

			obj.ID = this.ID;
			obj.farmID = this.farmID;
			obj.Name = this.Name;
			obj.Nitrification = this.Nitrification;
			obj.SlowRelease = this.SlowRelease;
			if (!objID.Equals(Guid.Empty)) obj.ID = objID;
		
			return obj;
		}
		
		//--------------------------------------------------------------------
		public override bool Equals(Object obj) 
		{
			 	//Check for null and compare run-time types.
				if (obj == null || GetType() != obj.GetType()) return false;

            // Compares every stored field, with Name compared by string value, while GetHashCode
            // uses only ID; objects equal here therefore always share a hash code.
            return ((
				 this.ID ==	((FertilizerNames) obj).ID &&
				 this.farmID ==	((FertilizerNames) obj).farmID &&
				 this.Name ==	((FertilizerNames) obj).Name &&
				 this.Nitrification ==	((FertilizerNames) obj).Nitrification &&
				 this.SlowRelease ==	((FertilizerNames) obj).SlowRelease 
			));
		}
		
		public override int GetHashCode()
		{
			return this.ID.GetHashCode();
		}

		private class Mapper : global::BasicDAL.Abstract.MapperBase<FertilizerNames>
		{
			protected override FertilizerNames Map(IDataRecord record)
            {
				try
				{
					FertilizerNames obj = new FertilizerNames();

					String ss = null;
					Guid tGuid;

					// If reading the column throws, a fresh Guid is used; a DBNull value gives an
					// empty string, which the length check turns into Guid.Empty. A string of 36
					// or more characters that still fails TryParse leaves the constructor's random
					// ID in place.
					try { ss = record["ID"].ToString(); }
					catch { tGuid = Guid.NewGuid(); ss = tGuid.ToString(); }
					if (ss.Length < 36) { tGuid = Guid.Empty; ss = tGuid.ToString(); }
					if (Guid.TryParse(ss, out tGuid)) obj.ID = tGuid;
					// farmID follows the same steps but falls back to Guid.Empty on a read
					// failure, which is also the field's default when TryParse fails.
					try { ss = record["farmID"].ToString(); }
					catch { tGuid = Guid.Empty; ss = tGuid.ToString(); }
					if (ss.Length < 36) { tGuid = Guid.Empty; ss = tGuid.ToString(); }
					if (Guid.TryParse(ss, out tGuid)) obj.farmID = tGuid;
					// A DBNull name becomes an empty string here; only a failed read gives
					// "missing".
					try { ss = record["Name"].ToString(); }
					catch { ss = "missing"; }
					obj.Name = ss;
					try { ss = record["Nitrification"].ToString(); }
					catch { ss = "false"; }
					// DBNull reads as an empty string, which Convert.ToBoolean rejects, so it
					// becomes false; "True" and "False" parse in any letter case.
					if (ss == "") ss = "false";
					obj.Nitrification = Convert.ToBoolean(ss);
					try { ss = record["SlowRelease"].ToString(); }
					catch { ss = "false"; }
					if (ss == "") ss = "false";
					obj.SlowRelease = Convert.ToBoolean(ss);

					// Cleared last because each setter call above marked the object dirty.
					obj.IsDirty = false;

					return (obj);
				}
				catch
				{
					// Rethrows with the original stack, so any conversion error reaches the caller
					// of Map unchanged.
					throw;
				}
			}
		}

		/// <summary>
		/// GetMapper gives SnapPlusReaderBase a new private Mapper, so outside code reaches the
		/// mapping only through Reader; the second constructor stores the connection string on the
		/// base.
		/// </summary>
		public class Reader : SnapPlusReaderBase<FertilizerNames>
		{
			protected override global::BasicDAL.Abstract.MapperBase<FertilizerNames> GetMapper()
			{
				 return new Mapper();
			}

			public Reader()
			{
			}

			public Reader(string connectionString)
			{
				base.ConnectionString = connectionString;
			}
		}
	}
}

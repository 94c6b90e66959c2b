/*
 * Holds one named nutrient entry with its farm, type and nitrification flag, and moves it between
 * storage and memory. The Reader's Mapper fills each object from a row, uses defaults for missing
 * columns and clears IsDirty; the setters mark it dirty again. AddToList merges an object into the
 * shared in-memory list by ID. It overwrites the first match in place through CopyTo and deletes
 * any others.
 */
using System;
using System.Collections.Generic;
using System.Data;

using BasicDAL.Abstract;

namespace SnapPlus.BasicDAL
{
	public class NutrientNames : SnapPlusBase<NutrientNames> {

		private bool m_isDirty = true;
		private Guid m_ID = Guid.NewGuid();
		private Guid m_farmID;
		/// <summary>
		/// The text missing is the default name here, in Validate, and in the Mapper when the Name
		/// column is absent.
		/// </summary>
		private String m_Name = "missing";
		private String m_NutrientType = "";
		private bool m_Nitrification;

		public NutrientNames() { }

		public bool IsDirty {
			get { return m_isDirty; }
			set { m_isDirty = value; }
		}

		public Guid ID {
			get { return m_ID; }
			set {
				String w = value.ToString();
				m_ID = Guid.Parse(w);
				IsDirty = true;
			} }

		public Guid farmID {
			get { return m_farmID; }
			set {
				String w = value.ToString();
				m_farmID = Guid.Parse(w);
				IsDirty = true;
			} }

		public String Name {
			get { return m_Name; }
			set {
				String w = value ?? "";
				m_Name = w;
				IsDirty = true;
			} }

		public String NutrientType {
			get { return m_NutrientType; }
			set {
				String w = value ?? "";
				m_NutrientType = w;
				IsDirty = true;
			} }

		public bool Nitrification {
			get { return m_Nitrification; }
			set {
				m_Nitrification = value;
				IsDirty = true;
			} }

		/// <summary>
		/// Only an empty Name is replaced, with missing, because the setter already stores null as
		/// an empty string.
		/// </summary>
		public void Validate() {
			if (Name == null) { Name = "missing"; }
			if (Name.Length == 0) { Name = "missing"; }
			if (NutrientType == null) { NutrientType = ""; }
		}

		/// <summary>
		/// Matches by ID alone, with no field check. The first match is overwritten in place with
		/// obj's data and kept, and later matches are deleted. True is returned only when obj was
		/// appended. Any match forces a save even when save is false.
		/// </summary>
		public bool AddToList(NutrientNames obj, bool save) {
			List<NutrientNames> list = BasicDataAccess.Data.NutrientNamesList.FindAll(delegate(NutrientNames f)
			{
				return f.ID.Equals(obj.ID);
			});
			int count = list.Count;
			if (count == 0) {
				BasicDataAccess.Data.NutrientNamesList.Add(obj);
			} else {
				NutrientNames existing = list[0];
				// CopyTo changes the existing object itself, so the shared list entry is updated
				// without being replaced, and it becomes dirty.
				existing = obj.CopyTo(existing.ID, existing);
			}
			if (count > 0) {
				for (int i = 1; i < count; i++) {
					BasicDataAccess.Data.Delete(list[i]);
				}
				BasicDataAccess.Data.Save(typeof(NutrientNames));
			}
			if (save) { BasicDataAccess.Data.Save(typeof(NutrientNames)); }
			return (count == 0);
		}

		public NutrientNames CopyTo(Guid objID, NutrientNames obj) {
			if (obj == null) { obj = new NutrientNames(); }
			obj.ID = this.ID;
			obj.farmID = this.farmID;
			obj.Name = this.Name;
			obj.NutrientType = this.NutrientType;
			obj.Nitrification = this.Nitrification;
			if (!objID.Equals(Guid.Empty)) { obj.ID = objID; }
			return obj;
		}

		public override bool Equals(Object obj) {
			// Check for null values and compare run-time types.
			if (obj == null || this.GetType() != obj.GetType()) { return false; }

			// Compares the data fields but not IsDirty.
			return (this.ID == ((NutrientNames)obj).ID) 
				&& (this.farmID == ((NutrientNames)obj).farmID) 
				&& (this.Name == ((NutrientNames)obj).Name) 
				&& (this.NutrientType == ((NutrientNames)obj).NutrientType) 
				&& (this.Nitrification == ((NutrientNames)obj).Nitrification) 
			;
		}

		/// <summary>
		/// Hashes only the ID, which all equal objects share.
		/// </summary>
		public override int GetHashCode() {
            return this.ID.GetHashCode();
		}

		private class Mapper : MapperBase<NutrientNames> {
			protected override NutrientNames Map(IDataRecord record) {
				try {
					NutrientNames tmp = new NutrientNames();
					String s = null;
					Guid g;

					// A missing ID column yields a random ID. A value under 36 characters yields
					// Guid.Empty, and unparsable text leaves the constructor's random ID.
					try { s = record["ID"].ToString(); } catch { s = Guid.NewGuid().ToString(); }
					if (s.Length < 36) { s = new Guid().ToString(); };
					if (Guid.TryParse(s, out g)) { tmp.ID = g; }

					try { s = record["farmID"].ToString(); } catch { s = new Guid().ToString(); }
					if (s.Length < 36) { s = new Guid().ToString(); };
					if (Guid.TryParse(s, out g)) { tmp.farmID = g; }

					try { s = record["Name"].ToString(); } catch { s = "missing"; }
					tmp.Name = s;

					try { s = record["NutrientType"].ToString(); } catch { s = ""; }
					tmp.NutrientType = s;

					try { s = record["Nitrification"].ToString(); } catch { s = "false"; }
					// Convert.ToBoolean throws on text other than True or False, and the outer
					// catch rethrows that exception.
					tmp.Nitrification = Convert.ToBoolean(s);

					// Cleared last because each setter above marked the object dirty.
					tmp.IsDirty = false;
					return tmp;
				} catch {
					throw;
				}
			}
		}
		public class Reader : SnapPlusReaderBase<NutrientNames> {
			protected override MapperBase<NutrientNames> GetMapper() {
				return new Mapper();
			}
			public Reader() { }
			public Reader(String connectionString) {
				base.ConnectionString = connectionString;
			}
		}
	}
}

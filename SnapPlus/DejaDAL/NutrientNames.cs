/*
 * Holds a record with an ID, an owning farmID, a Name, a NutrientType and a Nitrification flag,
 * each kept in an UndoRedo wrapper. Setters store only changed values, set IsDirty and raise
 * OnPropertyChanged. The nested Mapper builds instances from IDataRecord rows with per-column
 * fallbacks and clears IsDirty at the end, and Reader supplies that Mapper to SnapPlusReaderBase.
 * AddToList merges an instance into DataAccess.Data.NutrientNamesList by ID, using CopyTo to
 * overwrite an existing entry.
 */
using DejaDAL.Abstract;
using DejaVu;
using DejaVu.Collections.Generic;
using System;
using System.Data;

namespace SnapPlus.DejaDAL
{
	public class NutrientNames : SnapPlusBase<NutrientNames>
	{

		#region properties

		public bool UndoVisible { get; set; }

		/// <summary>
		/// Starts true, but each constructor clears it; setters that change a value set it again,
		/// and Mapper.Map clears it after loading a row.
		/// </summary>
		private bool m_isDirty = true;
		public bool IsDirty { get { return m_isDirty; } set { m_isDirty = value; } }

		private UndoRedo<Guid> m_ID = new UndoRedo<Guid>("ID", Guid.NewGuid());
		private UndoRedo<Guid> m_farmID = new UndoRedo<Guid>("farmID", new Guid());

		private UndoRedo<String> m_Name = new UndoRedo<String>("Name", "missing");
		private UndoRedo<String> m_NutrientType = new UndoRedo<String>("NutrientType", "");

		private UndoRedo<Boolean> m_Nitrification = new UndoRedo<Boolean>("Nitrification", false);

		#endregion

		#region constructors

		public NutrientNames()
		{
			_NutrientNames(true);
		}

		public NutrientNames(Boolean type)
		{
			_NutrientNames(type);
		}

		private void _NutrientNames(Boolean type)
		{
			IsDirty = false;
			UndoVisible = type;
		}

		#endregion

		#region public Properties


		public Guid ID
		{
			get { return m_ID.Value; }
			set
			{
				// Assigning the current Guid does nothing, so no change event fires and IsDirty
				// stays as it was; Guid.Empty is stored like any other value, whichever branch
				// runs.
				if (value != m_ID.Value)
				{
					string val = value.ToString();
					string logMsg = GetType().Name + ".ID " + val;
					if (UndoVisible && val != Guid.Empty.ToString())
					{
						m_ID.Value = Guid.Parse(val);
						IsDirty = true;
						OnPropertyChanged("ID");
					}
					else
					{
						m_ID.Value = Guid.Parse(val);
						IsDirty = true;
						OnPropertyChanged("ID");
					}
				}
			}
		}

		public Guid farmID
		{
			get { return m_farmID.Value; }
			set
			{
				if (value != m_farmID.Value)
				{
					string val = value.ToString();
					string logMsg = GetType().Name + ".farmID " + val;
					if (UndoVisible && val != Guid.Empty.ToString())
					{
						m_farmID.Value = Guid.Parse(val);
						IsDirty = true;
						OnPropertyChanged("farmID");
					}
					else
					{
						m_farmID.Value = Guid.Parse(val);
						IsDirty = true;
						OnPropertyChanged("farmID");
					}
				}
			}
		}

		public String Name
		{
			get { return m_Name.Value; }
			set
			{
				if (value != m_Name.Value)
				{
					// Null is stored as "", so Name never reads as null after a set; an empty Name
					// stays until Validate replaces it.
					string val = value == null ? "" : value;
					string logMsg = GetType().Name + ".Name " + val;
					if (UndoVisible)
					{
						m_Name.Value = val;
						IsDirty = true;
						OnPropertyChanged("Name");
					}
					else
					{
						m_Name.Value = val;
						IsDirty = true;
						OnPropertyChanged("Name");
					}
				}
			}
		}

		public String NutrientType
		{
			get { return m_NutrientType.Value; }
			set
			{
				if (value != m_NutrientType.Value)
				{
					string val = value == null ? "" : value;
					string logMsg = GetType().Name + ".NutrientType " + val;
					if (UndoVisible)
					{
						m_NutrientType.Value = val;
						IsDirty = true;
						OnPropertyChanged("NutrientType");
					}
					else
					{
						m_NutrientType.Value = val;
						IsDirty = true;
						OnPropertyChanged("NutrientType");
					}
				}
			}
		}

		public Boolean Nitrification
		{
			get { return m_Nitrification.Value; }
			set
			{
				if (value != m_Nitrification.Value)
				{
					string val = value.ToString();
					string logMsg = GetType().Name + ".Nitrification " + val;
					if (UndoVisible)
					{
						m_Nitrification.Value = value;
						IsDirty = true;
						OnPropertyChanged("Nitrification");
					}
					else
					{
						m_Nitrification.Value = value;
						IsDirty = true;
						OnPropertyChanged("Nitrification");
					}
				}
			}
		}

		#endregion

		#region methods

		public void Validate()
		{
			if (Name == null)
			{
				Name = "missing";
			}
			// An empty Name, for example from a DBNull column, becomes "missing"; this goes
			// through the setter, so it sets IsDirty.
			if (Name.Length == 0)
			{
				Name = "missing";
			}
			if (NutrientType == null)
			{
				NutrientType = "";
			}
		}

		/// <summary>
		/// Merges obj into the shared list by ID and returns true only when obj was appended. With
		/// matches, obj's fields are copied into the first match, which keeps its own ID; later
		/// matches are deleted and the type is saved, and saved again when save is true. Example:
		/// three matches update the first and delete two.
		/// </summary>
		public bool AddToList(NutrientNames obj, bool save)
		{
			var listObj = DataAccess.Data.NutrientNamesList.FindAll(f => f.ID.Equals(obj.ID));
			int count = listObj.Count;
			if (count == 0)
				DataAccess.Data.NutrientNamesList.Add(obj);
			else
			{
				var listItem = listObj[0];
				listItem = obj.CopyTo(listItem.ID, listItem);
			}
			if (count > 0)
			{
				for (int i = 1; i < count; i++)
				{
					DataAccess.Data.Delete(listObj[i]);
				}
				DataAccess.Data.Save(typeof(NutrientNames), false);
			}
			if (save)
				DataAccess.Data.Save(typeof(NutrientNames), false);
			return count == 0;
		}

		/// <summary>
		/// Copies every field into obj, creating a new instance when obj is null; a non-empty objID
		/// then replaces the copied ID, while Guid.Empty keeps this instance's ID.
		/// </summary>
		public NutrientNames CopyTo(Guid objID, NutrientNames obj)
		{
			if (obj == null)
				obj = new NutrientNames();
			obj.ID = ID;
			obj.farmID = farmID;
			obj.Name = Name;
			obj.NutrientType = NutrientType;
			obj.Nitrification = Nitrification;
			if (!Guid.Equals(objID, Guid.Empty))
				obj.ID = objID;
			return obj;
		}

		public override bool Equals(object obj)
		{
			if (obj == null || GetType() != obj.GetType())
				return false;
			var other = (NutrientNames)obj;
			return ID == other.ID
				&& farmID == other.farmID
				&& Name == other.Name
				&& NutrientType == other.NutrientType
				&& Nitrification == other.Nitrification;
		}

		/// <summary>
		/// Hashes only ID; objects that Equals reports equal share an ID, so they share a hash.
		/// </summary>
		public override int GetHashCode()
		{
			return ID.GetHashCode();
		}

		#endregion

		#region Mapper

		class Mapper : global::DejaDAL.Abstract.MapperBase<NutrientNames>
		{
			protected override NutrientNames Map(IDataRecord record)
			{
				try
				{
					var obj = new NutrientNames();
					string val = null;
					Guid g;

					try { val = record["ID"].ToString(); }
					catch { val = Guid.NewGuid().ToString(); }
					// DBNull reads as "", which is under the 36 characters of a hyphenated Guid,
					// so it becomes the empty Guid; text of 36 or more characters that still fails
					// TryParse leaves the constructor's random ID.
					if (val.Length < 36)
						val = new Guid().ToString();
					if (Guid.TryParse(val, out g))
						obj.ID = g;

					try { val = record["farmID"].ToString(); }
					catch { val = new Guid().ToString(); }
					if (val.Length < 36)
						val = new Guid().ToString();
					if (Guid.TryParse(val, out g))
						obj.farmID = g;

					// A DBNull Name maps to "", not "missing"; only a failed column read yields
					// "missing".
					try { val = record["Name"].ToString(); }
					catch { val = "missing"; }
					obj.Name = val;

					try { val = record["NutrientType"].ToString(); }
					catch { val = ""; }
					obj.NutrientType = val;

					try { val = record["Nitrification"].ToString(); }
					catch { val = "false"; }
					// Convert.ToBoolean accepts only True or False text, ignoring case and
					// surrounding space; other text, including "", throws out of Map.
					obj.Nitrification = Convert.ToBoolean(val);

					// Reset last because the property setters above set IsDirty.
					obj.IsDirty = false;
					return obj;
				}
				catch
				{
					throw;
				}
			}

			/// <summary>
			/// Maps rows until Read returns false; an empty reader yields an empty list, and a row
			/// that fails to map stops the whole read.
			/// </summary>
			public UndoRedoList<NutrientNames> MapAll(IDataReader reader)
			{
				var list = new UndoRedoList<NutrientNames>();
				while (reader.Read())
				{
					try { list.Add(Map(reader)); }
					catch { throw; }
				}
				return list;
			}
		}

		#endregion

		#region Reader

		public class Reader : SnapPlusReaderBase<NutrientNames>
		{
			protected override global::DejaDAL.Abstract.MapperBase<NutrientNames> GetMapper() { return new Mapper(); }

			public Reader() { }
			public Reader(string connectionString) { ConnectionString = connectionString; }
		}

		#endregion
	}
}

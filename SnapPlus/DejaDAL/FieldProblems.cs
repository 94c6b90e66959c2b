/*
 * Holds one field problem record and loads such records from data rows. A record has Guid links to
 * a farm, a field and a map restriction, a start and a fixed year, a problem code, and plain and
 * RTF notes. Each property keeps its value in an UndoRedo wrapper. On a real change, the setter
 * logs through LOG.Down, sets IsDirty and raises OnPropertyChanged. The nested Mapper reads every
 * column with a fallback, fills a new instance through these setters and then clears IsDirty, and
 * Reader supplies that Mapper to its base. AddToList merges a record into
 * DataAccess.Data.FieldProblemsList by copying into one matching entry through CopyTo and deleting
 * the other matches.
 */
#pragma warning disable 1591 // Missing XML comment for publicly visible type or member
#region USINGS
using System;
using System.Collections.Generic;
using System.Data;
using DejaVu;
using DejaVu.Collections.Generic;
using DejaDAL.Abstract;
#endregion USINGS
namespace SnapPlus.DejaDAL
{
	/// <summary>
	/// FieldProblems
	/// </summary>
	public class FieldProblems : SnapPlusBase<FieldProblems>
	{
		#region Properties
		/// <summary>
		/// Allow Undo operation
		/// </summary>
		public bool UndoVisible { get; set; }

		/// <summary>
		/// Starts true, but both constructors reset it to false, so only later property changes
		/// mark a record dirty.
		/// </summary>
		private bool m_isDirty = true;
		/// <summary>
		/// IsDirty
		/// </summary>
		public bool IsDirty
		{
			get { return m_isDirty; }
			set { m_isDirty = value; }
		}

		/// <summary>
		/// A new instance gets a random ID; the other Guid fields start at Guid.Empty.
		/// </summary>
		private UndoRedo<Guid> m_ID = new UndoRedo<Guid>("ID", Guid.NewGuid());
		/// <summary>
		/// ID
		/// </summary>
		public Guid ID
		{
			get { return m_ID.Value; }
			set
			{
				// Assigning the value already held does nothing. Either branch below stores the
				// value, sets IsDirty and raises OnPropertyChanged, whatever UndoVisible holds.
				// The Guid goes to text for the log and is parsed back unchanged.
				if (value != m_ID.Value)
				{
					string strValue = value.ToString();
					LOG.Down(GetType().Name + ".ID " + strValue);
					if (UndoVisible && strValue != Guid.Empty.ToString())
					{
						m_ID.Value = Guid.Parse(strValue);
						IsDirty = true;
						OnPropertyChanged("ID");
					}
					else
					{
						m_ID.Value = Guid.Parse(strValue);
						IsDirty = true;
						OnPropertyChanged("ID");
					}
				}
			}
		}
		private UndoRedo<Guid> m_farmID = new UndoRedo<Guid>("farmID", Guid.Empty);
		/// <summary>
		/// farmID
		/// </summary>
		public Guid farmID
		{
			get { return m_farmID.Value; }
			set
			{
				if (value != m_farmID.Value)
				{
					string strValue = value.ToString();
					LOG.Down(GetType().Name + ".farmID " + strValue);
					if (UndoVisible && strValue != Guid.Empty.ToString())
					{
						m_farmID.Value = Guid.Parse(strValue);
						IsDirty = true;
						OnPropertyChanged("farmID");
					}
					else
					{
						m_farmID.Value = Guid.Parse(strValue);
						IsDirty = true;
						OnPropertyChanged("farmID");
					}
				}
			}
		}
		private UndoRedo<Guid> m_fieldID = new UndoRedo<Guid>("fieldID", Guid.Empty);
		/// <summary>
		/// fieldID
		/// </summary>
		public Guid fieldID
		{
			get { return m_fieldID.Value; }
			set
			{
				if (value != m_fieldID.Value)
				{
					string strValue = value.ToString();
					LOG.Down(GetType().Name + ".fieldID " + strValue);
					if (UndoVisible && strValue != Guid.Empty.ToString())
					{
						m_fieldID.Value = Guid.Parse(strValue);
						IsDirty = true;
						OnPropertyChanged("fieldID");
					}
					else
					{
						m_fieldID.Value = Guid.Parse(strValue);
						IsDirty = true;
						OnPropertyChanged("fieldID");
					}
				}
			}
		}
		private UndoRedo<Guid> m_mapRestrictionID = new UndoRedo<Guid>("mapRestrictionID", Guid.Empty);
		/// <summary>
		/// mapRestrictionID
		/// </summary>
		public Guid mapRestrictionID
		{
			get { return m_mapRestrictionID.Value; }
			set
			{
				if (value != m_mapRestrictionID.Value)
				{
					string strValue = value.ToString();
					LOG.Down(GetType().Name + ".mapRestrictionID " + strValue);
					if (UndoVisible && strValue != Guid.Empty.ToString())
					{
						m_mapRestrictionID.Value = Guid.Parse(strValue);
						IsDirty = true;
						OnPropertyChanged("mapRestrictionID");
					}
					else
					{
						m_mapRestrictionID.Value = Guid.Parse(strValue);
						IsDirty = true;
						OnPropertyChanged("mapRestrictionID");
					}
				}
			}
		}
		/// <summary>
		/// Integer fields start at 0 and store the assigned value directly, with no text round
		/// trip. Both branches do the same work.
		/// </summary>
		private UndoRedo<Int32> m_StartYear = new UndoRedo<Int32>("StartYear", 0);
		/// <summary>
		/// StartYear
		/// </summary>
		public Int32 StartYear
		{
			get { return m_StartYear.Value; }
			set
			{
				if (value != m_StartYear.Value)
				{
					LOG.Down(GetType().Name + ".StartYear " + value.ToString());
					if (UndoVisible)
					{
						m_StartYear.Value = value;
						IsDirty = true;
						OnPropertyChanged("StartYear");
					}
					else
					{
						m_StartYear.Value = value;
						IsDirty = true;
						OnPropertyChanged("StartYear");
					}
				}
			}
		}
		private UndoRedo<Int32> m_FixedYear = new UndoRedo<Int32>("FixedYear", 0);
		/// <summary>
		/// FixedYear
		/// </summary>
		public Int32 FixedYear
		{
			get { return m_FixedYear.Value; }
			set
			{
				if (value != m_FixedYear.Value)
				{
					LOG.Down(GetType().Name + ".FixedYear " + value.ToString());
					if (UndoVisible)
					{
						m_FixedYear.Value = value;
						IsDirty = true;
						OnPropertyChanged("FixedYear");
					}
					else
					{
						m_FixedYear.Value = value;
						IsDirty = true;
						OnPropertyChanged("FixedYear");
					}
				}
			}
		}
		private UndoRedo<Int32> m_ProblemCode = new UndoRedo<Int32>("ProblemCode", 0);
		/// <summary>
		/// ProblemCode
		/// </summary>
		public Int32 ProblemCode
		{
			get { return m_ProblemCode.Value; }
			set
			{
				if (value != m_ProblemCode.Value)
				{
					LOG.Down(GetType().Name + ".ProblemCode " + value.ToString());
					if (UndoVisible)
					{
						m_ProblemCode.Value = value;
						IsDirty = true;
						OnPropertyChanged("ProblemCode");
					}
					else
					{
						m_ProblemCode.Value = value;
						IsDirty = true;
						OnPropertyChanged("ProblemCode");
					}
				}
			}
		}
		/// <summary>
		/// Starts as empty text rather than null.
		/// </summary>
		private UndoRedo<String> m_Notes = new UndoRedo<String>("Notes", "");
		/// <summary>
		/// Notes
		/// </summary>
		public String Notes
		{
			get { return m_Notes.Value; }
			set
			{
				// The guard compares the incoming value. Assigning null while "" is stored
				// therefore passes the guard and stores "" again, which still sets IsDirty and
				// raises the notification.
				if (value != m_Notes.Value)
				{
					string strValue = value ?? "";
					LOG.Down(GetType().Name + ".Notes " + strValue);
					if (UndoVisible)
					{
						m_Notes.Value = strValue;
						IsDirty = true;
						OnPropertyChanged("Notes");
					}
					else
					{
						m_Notes.Value = strValue;
						IsDirty = true;
						OnPropertyChanged("Notes");
					}
				}
			}
		}
		/// <summary>
		/// Handles null the same way Notes does, storing empty text.
		/// </summary>
		private UndoRedo<String> m_NotesRtf = new UndoRedo<String>("NotesRtf", "");
		/// <summary>
		/// NotesRtf
		/// </summary>
		public String NotesRtf
		{
			get { return m_NotesRtf.Value; }
			set
			{
				if (value != m_NotesRtf.Value)
				{
					string strValue = value ?? "";
					LOG.Down(GetType().Name + ".NotesRtf " + strValue);
					if (UndoVisible)
					{
						m_NotesRtf.Value = strValue;
						IsDirty = true;
						OnPropertyChanged("NotesRtf");
					}
					else
					{
						m_NotesRtf.Value = strValue;
						IsDirty = true;
						OnPropertyChanged("NotesRtf");
					}
				}
			}
		}
		#endregion Properties
		#region Methods
		/// <summary>
		/// Default Constructor
		/// </summary>
		public FieldProblems()
		{
			_FieldProblems(true);
		}
		public FieldProblems(bool type)
		{
			_FieldProblems(type);
		}
		/// <summary>
		/// Shared by both constructors. The parameterless one passes true, so UndoVisible is on
		/// unless false is given.
		/// </summary>
		private void _FieldProblems(bool type)
		{
			IsDirty = false;
			UndoVisible = type;
		} //End of _FieldProblems

		/// <summary>
		/// When a note is null, the assignment goes through its setter and so also marks the record
		/// dirty.
		/// </summary>
		public void Validate()
		{
			if (Notes == null) { Notes = ""; }
			if (NotesRtf == null) { NotesRtf = ""; }
		} //End of Validate

		/// <summary>
		/// A record counts as a match when it shares the ID with obj, as a field can have several
		/// problems. It returns true only when there were no matches at all.
		/// </summary>
		public bool AddToList(FieldProblems obj, bool save)
		{
			List<FieldProblems> matches = DataAccess.Data.FieldProblemsList.FindAll(f => f.ID.Equals(obj.ID));
			int matchCount = matches.Count;
			int keep = 0;
			if (matchCount == 0)
			{
				DataAccess.Data.FieldProblemsList.Add(obj);
			}
			else
			{
				// Among the ID matches, the first whose fieldID also equals obj.fieldID is updated
				// in place. When none is found, or that entry is null or has an empty ID, obj is
				// added as a new entry and keep stays 0. For example, with two ID matches where
				// only matches[1] shares the fieldID, matches[1] gets obj's values, keep becomes
				// 1, and matches[0] is deleted below.
				int ii = matches.FindIndex(f => f.ID.Equals(obj.ID) && f.fieldID.Equals(obj.fieldID));
				if (ii < 0 || matches[ii] == null || matches[ii].ID.Equals(Guid.Empty))
				{
					DataAccess.Data.FieldProblemsList.Add(obj);
				}
				else
				{
					FieldProblems m = matches[ii];
					keep = ii;
					// Passing m.ID keeps the entry's own ID while every other field is copied from
					// obj.
					m = obj.CopyTo(m.ID, m);
				}
			}
			// This delete loop skips the entry just updated in place, or matches[0] when none was
			// updated. Every other match is deleted. The list is then saved regardless of the save
			// flag.
			if (matchCount > 0)
			{
				//if more than one match remove others
				for (int i = 0; i < matchCount; i++)
				{
					if (i == keep)
					{
						continue;
					}
					DataAccess.Data.Delete(matches[i]);
				}
				DataAccess.Data.Save(typeof(FieldProblems), false);
			}
			if (save)
			{
				// With save true, the type is saved a second time here after the save above.
				DataAccess.Data.Save(typeof(FieldProblems), false);
			}
			return matchCount == 0;
		} //End of AddToList

		/// <summary>
		/// Copies all nine values into obj, or into a new instance when obj is null. It then
		/// replaces the ID with objID unless objID is Guid.Empty. The notes pass through their
		/// setters, so a null source note arrives as empty text. Only differing fields mark obj
		/// dirty.
		/// </summary>
		public FieldProblems CopyTo(Guid objID, FieldProblems obj)
		{
			if (obj == null)
			{
				obj = new FieldProblems();
			}
			obj.ID = ID;
			obj.farmID = farmID;
			obj.fieldID = fieldID;
			obj.mapRestrictionID = mapRestrictionID;
			obj.StartYear = StartYear;
			obj.FixedYear = FixedYear;
			obj.ProblemCode = ProblemCode;
			obj.Notes = Notes;
			obj.NotesRtf = NotesRtf;
			if (!objID.Equals(Guid.Empty))
			{//change to new id
				obj.ID = objID;
			}
			return obj;
		} //End of CopyTo

		/// <summary>
		/// All nine fields must match and the runtime types must be identical; the notes compare as
		/// text by value.
		/// </summary>
		public override bool Equals(object obj)
		{
			if (obj == null || GetType() != obj.GetType())
			{
				return false;
			}
			return ID == ((FieldProblems)obj).ID &&
			       farmID == ((FieldProblems)obj).farmID &&
			       fieldID == ((FieldProblems)obj).fieldID &&
			       mapRestrictionID == ((FieldProblems)obj).mapRestrictionID &&
			       StartYear == ((FieldProblems)obj).StartYear &&
			       FixedYear == ((FieldProblems)obj).FixedYear &&
			       ProblemCode == ((FieldProblems)obj).ProblemCode &&
			       Notes == ((FieldProblems)obj).Notes &&
			       NotesRtf == ((FieldProblems)obj).NotesRtf;
		} //End of Equals

		/// <summary>
		/// Hashing on ID alone agrees with Equals, because equal records always share an ID.
		/// </summary>
		public override int GetHashCode()
		{
			return ID.GetHashCode();
		} //End of GetHashCode
		#endregion Methods
		/// <summary>
		/// Builds one record per data row. Each Guid column is read as text, with a fallback when
		/// the column cannot be read. Text shorter than the 36-character hyphenated Guid form
		/// becomes Guid.Empty, including the empty text a DBNull gives. Only text that
		/// Guid.TryParse accepts is assigned.
		/// </summary>
		private class Mapper : MapperBase<FieldProblems>
		{
			protected override FieldProblems Map(IDataRecord record)
			{
				try
				{
					FieldProblems p = new FieldProblems();
					string strValue = null;
					Guid tryValue;
					try
					{
						strValue = record["ID"].ToString();
					}
					catch
					{
						// An unreadable ID column yields a new random ID rather than Guid.Empty.
						strValue = Guid.NewGuid().ToString();
					}
					// For example, a 32-digit Guid written without hyphens is shorter than 36 and
					// is read as Guid.Empty.
					if (strValue.Length < 36)
					{
						strValue = Guid.Empty.ToString();
					}
					if (Guid.TryParse(strValue, out tryValue))
					{
						p.ID = tryValue;
					}
					try
					{
						strValue = record["farmID"].ToString();
					}
					catch
					{
						strValue = Guid.Empty.ToString();
					}
					if (strValue.Length < 36)
					{
						strValue = Guid.Empty.ToString();
					}
					if (Guid.TryParse(strValue, out tryValue))
					{
						p.farmID = tryValue;
					}
					try
					{
						strValue = record["fieldID"].ToString();
					}
					catch
					{
						strValue = Guid.Empty.ToString();
					}
					if (strValue.Length < 36)
					{
						strValue = Guid.Empty.ToString();
					}
					if (Guid.TryParse(strValue, out tryValue))
					{
						p.fieldID = tryValue;
					}
					try
					{
						strValue = record["mapRestrictionID"].ToString();
					}
					catch
					{
						strValue = Guid.Empty.ToString();
					}
					if (strValue.Length < 36)
					{
						strValue = Guid.Empty.ToString();
					}
					if (Guid.TryParse(strValue, out tryValue))
					{
						p.mapRestrictionID = tryValue;
					}
					// A missing column falls back to "0". Text that is present but not numeric,
					// empty text included, makes Convert.ToInt32 throw, and the exception leaves
					// Map.
					try {
						strValue = record["StartYear"].ToString();
					} catch {
						strValue = "0";
					}
					p.StartYear = Convert.ToInt32(strValue);
					try {
						strValue = record["FixedYear"].ToString();
					} catch {
						strValue = "0";
					}
					p.FixedYear = Convert.ToInt32(strValue);
					try {
						strValue = record["ProblemCode"].ToString();
					} catch {
						strValue = "0";
					}
					p.ProblemCode = Convert.ToInt32(strValue);
					// A missing column gives empty text, and a DBNull value also reads as empty
					// text.
					try {
						strValue = record["Notes"].ToString();
					} catch {
						strValue = "";
					}
					p.Notes = strValue;
					try {
						strValue = record["NotesRtf"].ToString();
					} catch {
						strValue = "";
					}
					p.NotesRtf = strValue;
					// The setters above marked the record dirty; a freshly loaded record is reset
					// to clean.
					p.IsDirty = false;
					return p;
				}
				catch
				{
					throw;
				}
			} //End of Map

			/// <summary>
			/// Reads rows until the reader is exhausted. An exception from any row leaves the
			/// method, and the rows mapped so far are not returned.
			/// </summary>
			public UndoRedoList<FieldProblems> MapAll(IDataReader reader)
			{
				UndoRedoList<FieldProblems> p = new UndoRedoList<FieldProblems>();
				while (reader.Read())
				{
					try
					{
						p.Add(Map(reader));
					}
					catch
					{
						throw;
					}
				}
				return p;
			} //End of MapAll
		} //End of FieldProblems Mapper
		public class Reader : SnapPlusReaderBase<FieldProblems>
		{
			/// <summary>
			/// Supplies the private Mapper to the SnapPlusReaderBase base class.
			/// </summary>
			protected override MapperBase<FieldProblems> GetMapper()
			{
				return new Mapper();
			} //End of GetMapper

			/// <summary>
			/// Default Constructor
			/// </summary>
			public Reader()
			{
			} //End of Reader

			/// <summary>
			/// Constructor
			/// </summary>
			/// <param name="connectionString">DB connection string</param>
			public Reader(string connectionString)
			{
				ConnectionString = connectionString;
			} //End of Reader
		} //End of FieldProblems Reader
	}
}
#pragma warning restore 1591 // Missing XML comment for publicly visible type or member

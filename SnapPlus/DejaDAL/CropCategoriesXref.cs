/*
 * Holds one cross-reference record that links a farm, a crop category and a selected crop, each as
 * a Guid, under its own Guid ID, and loads such records from data rows. Every property keeps its
 * value in an UndoRedo wrapper. When a value really changes, the setter logs through LOG.Down,
 * sets IsDirty and raises OnPropertyChanged. The nested Mapper builds instances from IDataRecord
 * rows through those setters and then clears IsDirty, and Reader supplies that Mapper to its base.
 * AddToList merges a record into DataAccess.Data.CropCategoriesXrefList by ID, using CopyTo to
 * overwrite an existing entry.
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
	/// CropCategoriesXref
	/// </summary>
	public class CropCategoriesXref : SnapPlusBase<CropCategoriesXref>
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
				// Assigning the value already held does nothing: no log entry, no dirty flag and
				// no notification. Either branch below stores the value, sets IsDirty and raises
				// OnPropertyChanged, whatever UndoVisible holds. The Guid goes to text for the log
				// and is parsed back, so the stored value equals the one assigned.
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
				// Same change guard and update as ID. Guid.Empty is stored through the else
				// branch.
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
		private UndoRedo<Guid> m_cropCategoryID = new UndoRedo<Guid>("cropCategoryID", Guid.Empty);
		/// <summary>
		/// cropCategoryID
		/// </summary>
		public Guid cropCategoryID
		{
			get { return m_cropCategoryID.Value; }
			set
			{
				if (value != m_cropCategoryID.Value)
				{
					string strValue = value.ToString();
					LOG.Down(GetType().Name + ".cropCategoryID " + strValue);
					if (UndoVisible && strValue != Guid.Empty.ToString())
					{
						m_cropCategoryID.Value = Guid.Parse(strValue);
						IsDirty = true;
						OnPropertyChanged("cropCategoryID");
					}
					else
					{
						m_cropCategoryID.Value = Guid.Parse(strValue);
						IsDirty = true;
						OnPropertyChanged("cropCategoryID");
					}
				}
			}
		}
		private UndoRedo<Guid> m_selectedCropID = new UndoRedo<Guid>("selectedCropID", Guid.Empty);
		/// <summary>
		/// selectedCropID
		/// </summary>
		public Guid selectedCropID
		{
			get { return m_selectedCropID.Value; }
			set
			{
				if (value != m_selectedCropID.Value)
				{
					string strValue = value.ToString();
					LOG.Down(GetType().Name + ".selectedCropID " + strValue);
					if (UndoVisible && strValue != Guid.Empty.ToString())
					{
						m_selectedCropID.Value = Guid.Parse(strValue);
						IsDirty = true;
						OnPropertyChanged("selectedCropID");
					}
					else
					{
						m_selectedCropID.Value = Guid.Parse(strValue);
						IsDirty = true;
						OnPropertyChanged("selectedCropID");
					}
				}
			}
		}
		#endregion Properties
		#region Methods
		/// <summary>
		/// Default Constructor
		/// </summary>
		public CropCategoriesXref()
		{
			_CropCategoriesXref(true);
		}
		public CropCategoriesXref(bool type)
		{
			_CropCategoriesXref(type);
		}
		/// <summary>
		/// Shared by both constructors. The parameterless one passes true, so UndoVisible is on
		/// unless false is given.
		/// </summary>
		private void _CropCategoriesXref(bool type)
		{
			IsDirty = false;
			UndoVisible = type;
		} //End of _CropCategoriesXref

		/// <summary>
		/// Has no checks, since every field here is a Guid value type and cannot be null.
		/// </summary>
		public void Validate()
		{
		} //End of Validate

		/// <summary>
		/// Finds every list entry whose ID equals obj.ID. With none, obj itself is added and true
		/// is returned. Otherwise obj's values are copied into the first match, which keeps its own
		/// ID, and false is returned. For example, three matches leave matches[0] updated and pass
		/// matches[1] and matches[2] to DataAccess.Data.Delete.
		/// </summary>
		public bool AddToList(CropCategoriesXref obj, bool save)
		{
			List<CropCategoriesXref> matches = DataAccess.Data.CropCategoriesXrefList.FindAll(f => f.ID.Equals(obj.ID));
			int matchCount = matches.Count;
			if (matchCount == 0)
			{
				DataAccess.Data.CropCategoriesXrefList.Add(obj);
			}
			else
			{
				CropCategoriesXref m = matches[0];
				// CopyTo writes into m and returns that same object, so the list entry changes in
				// place.
				m = obj.CopyTo(m.ID, m);
			}
			if (matchCount > 0)
			{
				//if more than one match remove others
				for (int i = 1; i < matchCount; i++)
				{
					DataAccess.Data.Delete(matches[i]);
				}
				// Whenever a match existed the type is saved here, and a true save flag saves it
				// again below. When obj was newly added, only the flag decides.
				DataAccess.Data.Save(typeof(CropCategoriesXref), false);
			}
			if (save)
			{
				DataAccess.Data.Save(typeof(CropCategoriesXref), false);
			}
			return matchCount == 0;
		} //End of AddToList

		/// <summary>
		/// Copies this record's four Guids into obj, or into a new instance when obj is null. It
		/// then replaces the ID with objID unless objID is Guid.Empty. The target setters skip
		/// unchanged values, so only differing fields mark obj dirty.
		/// </summary>
		public CropCategoriesXref CopyTo(Guid objID, CropCategoriesXref obj)
		{
			if (obj == null)
			{
				obj = new CropCategoriesXref();
			}
			obj.ID = ID;
			obj.farmID = farmID;
			obj.cropCategoryID = cropCategoryID;
			obj.selectedCropID = selectedCropID;
			if (!objID.Equals(Guid.Empty))
			{//change to new id
				obj.ID = objID;
			}
			return obj;
		} //End of CopyTo

		/// <summary>
		/// Equal only when the runtime types match exactly and all four Guids match.
		/// </summary>
		public override bool Equals(object obj)
		{
			if (obj == null || GetType() != obj.GetType())
			{
				return false;
			}
			return ID == ((CropCategoriesXref)obj).ID &&
			       farmID == ((CropCategoriesXref)obj).farmID &&
			       cropCategoryID == ((CropCategoriesXref)obj).cropCategoryID &&
			       selectedCropID == ((CropCategoriesXref)obj).selectedCropID;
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
		private class Mapper : MapperBase<CropCategoriesXref>
		{
			protected override CropCategoriesXref Map(IDataRecord record)
			{
				try
				{
					CropCategoriesXref p = new CropCategoriesXref();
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
						strValue = record["cropCategoryID"].ToString();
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
						p.cropCategoryID = tryValue;
					}
					try
					{
						strValue = record["selectedCropID"].ToString();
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
						p.selectedCropID = tryValue;
					}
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
			public UndoRedoList<CropCategoriesXref> MapAll(IDataReader reader)
			{
				UndoRedoList<CropCategoriesXref> p = new UndoRedoList<CropCategoriesXref>();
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
		} //End of CropCategoriesXref Mapper
		public class Reader : SnapPlusReaderBase<CropCategoriesXref>
		{
			/// <summary>
			/// Supplies the private Mapper to the SnapPlusReaderBase base class.
			/// </summary>
			protected override MapperBase<CropCategoriesXref> GetMapper()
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
		} //End of CropCategoriesXref Reader
	}
}
#pragma warning restore 1591 // Missing XML comment for publicly visible type or member

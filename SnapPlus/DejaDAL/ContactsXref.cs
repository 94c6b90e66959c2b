using System;
using System.Collections.Generic;
using System.Linq;
using DejaVu;
using DejaVu.Collections.Generic;
using DejaDAL.Abstract;
using System.Data;
using System.Data.SqlClient;

namespace SnapPlus.DejaDAL
{
	/// <summary>
	/// Link record tying a contact to a farm and to a parent record, all by Guid. Undo/redo and
	/// dirty marking work the same way as in ContactNames.
	/// </summary>
	public class ContactsXref : SnapPlusBase<ContactsXref>
	{
		private bool m_isDirty = true;

		/// <summary>
		/// A new link gets its own Guid at once. The three link Guids start as all-zero until they
		/// are assigned.
		/// </summary>
		DejaVu.UndoRedo<Guid> m_ID = new DejaVu.UndoRedo<Guid>("ID",Guid.NewGuid());   ///<summary>ID string back from sql</summary>
		DejaVu.UndoRedo<Guid> m_farmID = new DejaVu.UndoRedo<Guid>("farmID",new Guid());   ///<summary>farmID string back from sql</summary>
		DejaVu.UndoRedo<Guid> m_contactID = new DejaVu.UndoRedo<Guid>("contactID",new Guid());   ///<summary>contactID string back from sql</summary>
		DejaVu.UndoRedo<Guid> m_parentID = new DejaVu.UndoRedo<Guid>("parentID",new Guid());   ///<summary>parentID string back from sql</summary>

		public ContactsXref()
		{
			 _ContactsXref(true);
		}

		public ContactsXref(bool type)
		{
			 _ContactsXref(type);
		}

		/// <summary>
		/// Clears IsDirty, which the field starts as true, so a new link is clean until it is
		/// edited.
		/// </summary>
		private void _ContactsXref(bool type)
		{
			IsDirty = false;
			UndoVisible = type;
		}

		#region public
		///<summary>Set type of undo.</summary>
		public bool UndoVisible { get; set; }

		///<summary>a dirty flag for saving object.</summary>
		public bool IsDirty
		{
			get { return m_isDirty; }
			set { m_isDirty = value; } // never used as an undo/redo
		}

		///<summary>ID string back from sql</summary>
		public Guid ID
		{
			get { return m_ID.Value; }
			// Assigning the value already held leaves IsDirty and PropertyChanged untouched. The
			// all-zero Guid is stored like any other value.
			set
			{
				if (value != m_ID.Value)
				{
					string val = value.ToString(); //.ToString() to test for just zero's default Guid.Empty not Empty

					if (UndoVisible && val != Guid.Empty.ToString())
					{
						m_ID.Value = Guid.Parse(val);
						IsDirty = true; OnPropertyChanged("ID");
					}
					else
					{
						m_ID.Value = Guid.Parse(val);
						IsDirty = true; OnPropertyChanged("ID");
					}
				}
			}
		}

		///<summary>farmID string back from sql</summary>
		public Guid farmID
		{
			get { return m_farmID.Value; }
			set
			{
				if (value != m_farmID.Value)
				{
					string val = value.ToString(); //.ToString() to test for just zero's default Guid.Empty not Empty

					if (UndoVisible && val != Guid.Empty.ToString())
					{
						m_farmID.Value = Guid.Parse(val);
						IsDirty = true; OnPropertyChanged("farmID");
					}
					else
					{
						m_farmID.Value = Guid.Parse(val);
						IsDirty = true; OnPropertyChanged("farmID");
					}
				}
			}
		}

		///<summary>contactID string back from sql</summary>
		public Guid contactID
		{
			get { return m_contactID.Value; }
			set
			{
				if (value != m_contactID.Value)
				{
					string val = value.ToString(); //.ToString() to test for just zero's default Guid.Empty not Empty

					if (UndoVisible && val != Guid.Empty.ToString())
					{
						m_contactID.Value = Guid.Parse(val);
						IsDirty = true; OnPropertyChanged("contactID");
					}
					else
					{
						m_contactID.Value = Guid.Parse(val);
						IsDirty = true; OnPropertyChanged("contactID");
					}
				}
			}
		}

		///<summary>parentID string back from sql</summary>
		public Guid parentID
		{
			get { return m_parentID.Value; }
			set
			{
				if (value != m_parentID.Value)
				{
					string val = value.ToString(); //.ToString() to test for just zero's default Guid.Empty not Empty

					if (UndoVisible && val != Guid.Empty.ToString())
					{
						m_parentID.Value = Guid.Parse(val);
						IsDirty = true; OnPropertyChanged("parentID");
					}
					else
					{
						m_parentID.Value = Guid.Parse(val);
						IsDirty = true; OnPropertyChanged("parentID");
					}
				}
			}
		}

		/// <summary>
		/// A link has no text fields, so there is nothing to replace here.
		/// </summary>
		public void Validate()
		{
		}

		/// <summary>
		/// Merges obj into the shared link list by ID and returns true only when it was appended.
		/// Otherwise the first match takes obj's values but keeps its own ID, later matches are
		/// deleted, and the type is saved.
		/// </summary>
		public bool AddToList(ContactsXref obj,bool save)
		{
			List<ContactsXref> matches = DataAccess.Data.ContactsXrefList.FindAll(
				delegate(ContactsXref f)
					{
						return f.ID.Equals(obj.ID);
					});
			int cnt = matches.Count;

			if (cnt == 0)
			{
				DataAccess.Data.ContactsXrefList.Add(obj);
			}
			else
			{
				ContactsXref c = matches[0]; //Should only one, but if multiple we only care about the first.
				c = obj.CopyTo(c.ID,c);
			}

			if (cnt > 0)
			{
				for (int i = 1; i < cnt; i++) //Start at 1 to leave first record for ID table.
				{
					DataAccess.Data.Delete(matches[i]);
				}

				DataAccess.Data.Save(typeof(ContactsXref), false);
			}

			if (save)
				DataAccess.Data.Save(typeof(ContactsXref), false);

			return cnt == 0;
		}

		/// <summary>
		/// Mostly a helper function in copying an object values back and forth between the typed object in busines rules and this DAL object.
		/// </summary>
		/// <param name="objID">Omit is set to anything other than Guid.Empty it will override the ID property of the target object.</param>
		/// <param name="obj">Target object. If null thef a new object is created.</param>
		public ContactsXref CopyTo(Guid objID, ContactsXref obj)
		{
			if (obj == null)
			{
				obj = new ContactsXref();
			}

			// always copy the ID to the new object
			obj.ID = this.ID;

			obj.farmID = this.farmID;
			obj.contactID = this.contactID;
			obj.parentID = this.parentID;

			// override the ID if the Omit value set
			if (!objID.Equals(Guid.Empty))
				obj.ID = objID;
			return obj;
		}
		#endregion

		#region Decendent Class
		private class Mapper : MapperBase<ContactsXref>
		{
			protected override ContactsXref Map(IDataRecord record)
			{
				try
				{					
					ContactsXref c = new ContactsXref();
					string newVal = null;
					Guid guid;

					// A missing ID column gives a fresh Guid. A null value, or anything shorter
					// than 36 characters, gives the all-zero Guid.
					try { newVal = record["ID"].ToString(); }
					catch { newVal = Guid.NewGuid().ToString(); }
					if (newVal.Length < 36) { newVal = new Guid().ToString(); }
					if (Guid.TryParse(newVal, out guid)){ c.ID = guid; }

					try { newVal = record["farmID"].ToString(); }
					catch { newVal = new Guid().ToString(); }
					if (newVal.Length < 36) { newVal = new Guid().ToString(); }
					if (Guid.TryParse(newVal, out guid)) { c.farmID = guid; }

					// A missing or null contactID or parentID leaves the link pointing at the
					// all-zero Guid.
					try { newVal = record["contactID"].ToString(); }
					catch { newVal = new Guid().ToString(); }
					if (newVal.Length < 36) { newVal = new Guid().ToString(); }
					if (Guid.TryParse(newVal, out guid)) { c.contactID = guid; }

					try { newVal = record["parentID"].ToString(); }
					catch { newVal = new Guid().ToString(); }
					if (newVal.Length < 36) { newVal = new Guid().ToString(); }
					if (Guid.TryParse(newVal, out guid)) { c.parentID = guid; }

					// Loading went through the setters. Clearing the flag here stops a freshly
					// read link from counting as changed.
					c.IsDirty = false;
					return c;
				}
				catch { throw; }
			}

			public UndoRedoList<ContactsXref> MapAll(IDataReader reader)
			{
				UndoRedoList<ContactsXref> objList = new UndoRedoList<ContactsXref>();
				while (reader.Read())
				{
					try{ objList.Add(this.Map(reader));}
					catch{ throw;}
				}
				return objList;
			}
		}

		public class Reader : SnapPlusReaderBase<ContactsXref>
		{
			protected override MapperBase<ContactsXref> GetMapper()
			{
				return new Mapper();
			}

			public Reader() : base() { }
			public Reader(string connectionString) : base()
			{
			   this.ConnectionString = connectionString;
			}
		}
		#endregion
		#region Equals
		/// <summary>
		/// Checks to see if two instances are equal, based on their object values.
		/// </summary>
		public override bool Equals(object obj)
		{
			if (obj == null || GetType() != obj.GetType())
				return false;

			// Equal only when the ID and all three link Guids match, so two links with the same
			// targets but different IDs are not equal.
			return (ID == ((ContactsXref)obj).ID
				 && farmID == ((ContactsXref)obj).farmID
				 && contactID == ((ContactsXref)obj).contactID
				 && parentID == ((ContactsXref)obj).parentID
				);
		}

		/// <summary>
		/// Auto generated GetHashCode method.
		/// </summary>
		public override int GetHashCode()
		{ 
			// Based on the ID alone, which matches Equals because equal links always share an ID.
			return this.ID.GetHashCode();                  
		}

		#endregion

	}
}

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
	/// Record for one contact person of a farm. Every field is kept in a DejaVu UndoRedo holder so
	/// edits can be undone and redone, and every change marks the record for saving through
	/// IsDirty.
	/// </summary>
	public class ContactNames : SnapPlusBase<ContactNames>
	{
		/// <summary>
		/// Starts as true, but both constructors clear it, so a new record only becomes dirty once
		/// a property is changed.
		/// </summary>
		private bool m_isDirty = true;

		/// <summary>
		/// A new record gets a fresh Guid at once, so two unsaved records never share an ID before
		/// the database supplies one.
		/// </summary>
		DejaVu.UndoRedo<Guid> m_ID = new DejaVu.UndoRedo<Guid>("ID",Guid.NewGuid());   ///<summary>ID string back from sql</summary>
		/// <summary>
		/// Defaults to the all-zero Guid until a farm is assigned.
		/// </summary>
		DejaVu.UndoRedo<Guid> m_farmID = new DejaVu.UndoRedo<Guid>("farmID",new Guid());   ///<summary>farmID string back from sql</summary>
		DejaVu.UndoRedo<int> m_TypeMask = new DejaVu.UndoRedo<int>("TypeMask",0);   ///<summary>TypeMask int back from sql</summary>
		DejaVu.UndoRedo<string> m_FirstName = new DejaVu.UndoRedo<string>("FirstName","");   ///<summary>FirstName string back from sql</summary>
		DejaVu.UndoRedo<string> m_LastName = new DejaVu.UndoRedo<string>("LastName","");   ///<summary>LastName string back from sql</summary>
		DejaVu.UndoRedo<string> m_FullName = new DejaVu.UndoRedo<string>("FullName","");   ///<summary>FullName string back from sql</summary>
		DejaVu.UndoRedo<string> m_OrgName = new DejaVu.UndoRedo<string>("OrgName","");   ///<summary>OrgName string back from sql</summary>
		DejaVu.UndoRedo<string> m_License = new DejaVu.UndoRedo<string>("License","");   ///<summary>License string back from sql</summary>
		DejaVu.UndoRedo<string> m_Addr1 = new DejaVu.UndoRedo<string>("Addr1","");   ///<summary>Addr1 string back from sql</summary>
		DejaVu.UndoRedo<string> m_Addr2 = new DejaVu.UndoRedo<string>("Addr2","");   ///<summary>Addr2 string back from sql</summary>
		DejaVu.UndoRedo<string> m_City = new DejaVu.UndoRedo<string>("City","");   ///<summary>City string back from sql</summary>
		DejaVu.UndoRedo<string> m_StateAbbr = new DejaVu.UndoRedo<string>("StateAbbr","");   ///<summary>StateAbbr string back from sql</summary>
		DejaVu.UndoRedo<string> m_County = new DejaVu.UndoRedo<string>("County","");   ///<summary>County string back from sql</summary>
		DejaVu.UndoRedo<string> m_ZipCode = new DejaVu.UndoRedo<string>("ZipCode","");   ///<summary>ZipCode string back from sql</summary>
		DejaVu.UndoRedo<string> m_Phone1 = new DejaVu.UndoRedo<string>("Phone1","");   ///<summary>Phone1 string back from sql</summary>
		DejaVu.UndoRedo<string> m_Phone2 = new DejaVu.UndoRedo<string>("Phone2","");   ///<summary>Phone2 string back from sql</summary>
		DejaVu.UndoRedo<string> m_Cell = new DejaVu.UndoRedo<string>("Cell","");   ///<summary>Cell string back from sql</summary>
		DejaVu.UndoRedo<string> m_Fax = new DejaVu.UndoRedo<string>("Fax","");   ///<summary>Fax string back from sql</summary>
		DejaVu.UndoRedo<string> m_Email = new DejaVu.UndoRedo<string>("Email","");   ///<summary>Email string back from sql</summary>
		DejaVu.UndoRedo<string> m_Url = new DejaVu.UndoRedo<string>("Url","");   ///<summary>Url string back from sql</summary>
		DejaVu.UndoRedo<string> m_Notes = new DejaVu.UndoRedo<string>("Notes","");   ///<summary>Notes string back from sql</summary>

		/// <summary>
		/// Same as ContactNames(true).
		/// </summary>
		public ContactNames()
		{
			 _ContactNames(true);
		}

		public ContactNames(bool type)
		{
			 _ContactNames(type);
		}

		/// <summary>
		/// Shared by both constructors. It clears IsDirty because the field starts as true.
		/// </summary>
		private void _ContactNames(bool type)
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
			// Assigning the value the record already holds does nothing: IsDirty stays as it is
			// and no PropertyChanged is raised.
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
			// A Guid can never be null, so the all-zero Guid is accepted and stored like any other
			// value.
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

		///<summary>TypeMask int back from sql</summary>
		public int TypeMask
		{
			get { return m_TypeMask.Value; }
			set
			{
				if (value != m_TypeMask.Value)
				{
					string val = value.ToString();

					if (UndoVisible)
					{
						m_TypeMask.Value = value;
						IsDirty = true; OnPropertyChanged("TypeMask");
					}
					else
					{
						m_TypeMask.Value = value;
						IsDirty = true; OnPropertyChanged("TypeMask");
					}
				}
			}
		}

		///<summary>FirstName string back from sql</summary>
		public string FirstName
		{
			get { return m_FirstName.Value; }
			// Null is stored as "", so the getter never returns null once a value has been set.
			// Setting null on a field that already holds "" counts as a change, stores "" again
			// and still marks the record dirty.
			set
			{
				if (value != m_FirstName.Value)
				{
					string val = value ?? "";

					if (UndoVisible)
					{
						m_FirstName.Value = val;
						IsDirty = true; OnPropertyChanged("FirstName");
					}
					else
					{
						m_FirstName.Value = val;
						IsDirty = true; OnPropertyChanged("FirstName");
					}
				}
			}
		}

		///<summary>LastName string back from sql</summary>
		public string LastName
		{
			get { return m_LastName.Value; }
			set
			{
				if (value != m_LastName.Value)
				{
					string val = value ?? "";

					if (UndoVisible)
					{
						m_LastName.Value = val;
						IsDirty = true; OnPropertyChanged("LastName");
					}
					else
					{
						m_LastName.Value = val;
						IsDirty = true; OnPropertyChanged("LastName");
					}
				}
			}
		}

		///<summary>FullName string back from sql</summary>
		public string FullName
		{
			get { return m_FullName.Value; }
			set
			{
				if (value != m_FullName.Value)
				{
					string val = value ?? "";

					if (UndoVisible)
					{
						m_FullName.Value = val;
						IsDirty = true; OnPropertyChanged("FullName");
					}
					else
					{
						m_FullName.Value = val;
						IsDirty = true; OnPropertyChanged("FullName");
					}
				}
			}
		}

		///<summary>OrgName string back from sql</summary>
		public string OrgName
		{
			get { return m_OrgName.Value; }
			set
			{
				if (value != m_OrgName.Value)
				{
					string val = value ?? "";

					if (UndoVisible)
					{
						m_OrgName.Value = val;
						IsDirty = true; OnPropertyChanged("OrgName");
					}
					else
					{
						m_OrgName.Value = val;
						IsDirty = true; OnPropertyChanged("OrgName");
					}
				}
			}
		}

		///<summary>License string back from sql</summary>
		public string License
		{
			get { return m_License.Value; }
			set
			{
				if (value != m_License.Value)
				{
					string val = value ?? "";

					if (UndoVisible)
					{
						m_License.Value = val;
						IsDirty = true; OnPropertyChanged("License");
					}
					else
					{
						m_License.Value = val;
						IsDirty = true; OnPropertyChanged("License");
					}
				}
			}
		}

		///<summary>Addr1 string back from sql</summary>
		public string Addr1
		{
			get { return m_Addr1.Value; }
			set
			{
				if (value != m_Addr1.Value)
				{
					string val = value ?? "";

					if (UndoVisible)
					{
						m_Addr1.Value = val;
						IsDirty = true; OnPropertyChanged("Addr1");
					}
					else
					{
						m_Addr1.Value = val;
						IsDirty = true; OnPropertyChanged("Addr1");
					}
				}
			}
		}

		///<summary>Addr2 string back from sql</summary>
		public string Addr2
		{
			get { return m_Addr2.Value; }
			set
			{
				if (value != m_Addr2.Value)
				{
					string val = value ?? "";

					if (UndoVisible)
					{
						m_Addr2.Value = val;
						IsDirty = true; OnPropertyChanged("Addr2");
					}
					else
					{
						m_Addr2.Value = val;
						IsDirty = true; OnPropertyChanged("Addr2");
					}
				}
			}
		}

		///<summary>City string back from sql</summary>
		public string City
		{
			get { return m_City.Value; }
			set
			{
				if (value != m_City.Value)
				{
					string val = value ?? "";

					if (UndoVisible)
					{
						m_City.Value = val;
						IsDirty = true; OnPropertyChanged("City");
					}
					else
					{
						m_City.Value = val;
						IsDirty = true; OnPropertyChanged("City");
					}
				}
			}
		}

		///<summary>StateAbbr string back from sql</summary>
		public string StateAbbr
		{
			get { return m_StateAbbr.Value; }
			set
			{
				if (value != m_StateAbbr.Value)
				{
					string val = value ?? "";

					if (UndoVisible)
					{
						m_StateAbbr.Value = val;
						IsDirty = true; OnPropertyChanged("StateAbbr");
					}
					else
					{
						m_StateAbbr.Value = val;
						IsDirty = true; OnPropertyChanged("StateAbbr");
					}
				}
			}
		}

		///<summary>County string back from sql</summary>
		public string County
		{
			get { return m_County.Value; }
			set
			{
				if (value != m_County.Value)
				{
					string val = value ?? "";

					if (UndoVisible)
					{
						m_County.Value = val;
						IsDirty = true; OnPropertyChanged("County");
					}
					else
					{
						m_County.Value = val;
						IsDirty = true; OnPropertyChanged("County");
					}
				}
			}
		}

		///<summary>ZipCode string back from sql</summary>
		public string ZipCode
		{
			get { return m_ZipCode.Value; }
			set
			{
				if (value != m_ZipCode.Value)
				{
					string val = value ?? "";

					if (UndoVisible)
					{
						m_ZipCode.Value = val;
						IsDirty = true; OnPropertyChanged("ZipCode");
					}
					else
					{
						m_ZipCode.Value = val;
						IsDirty = true; OnPropertyChanged("ZipCode");
					}
				}
			}
		}

		///<summary>Phone1 string back from sql</summary>
		public string Phone1
		{
			get { return m_Phone1.Value; }
			set
			{
				if (value != m_Phone1.Value)
				{
					string val = value ?? "";

					if (UndoVisible)
					{
						m_Phone1.Value = val;
						IsDirty = true; OnPropertyChanged("Phone1");
					}
					else
					{
						m_Phone1.Value = val;
						IsDirty = true; OnPropertyChanged("Phone1");
					}
				}
			}
		}

		///<summary>Phone2 string back from sql</summary>
		public string Phone2
		{
			get { return m_Phone2.Value; }
			set
			{
				if (value != m_Phone2.Value)
				{
					string val = value ?? "";

					if (UndoVisible)
					{
						m_Phone2.Value = val;
						IsDirty = true; OnPropertyChanged("Phone2");
					}
					else
					{
						m_Phone2.Value = val;
						IsDirty = true; OnPropertyChanged("Phone2");
					}
				}
			}
		}

		///<summary>Cell string back from sql</summary>
		public string Cell
		{
			get { return m_Cell.Value; }
			set
			{
				if (value != m_Cell.Value)
				{
					string val = value ?? "";

					if (UndoVisible)
					{
						m_Cell.Value = val;
						IsDirty = true; OnPropertyChanged("Cell");
					}
					else
					{
						m_Cell.Value = val;
						IsDirty = true; OnPropertyChanged("Cell");
					}
				}
			}
		}

		///<summary>Fax string back from sql</summary>
		public string Fax
		{
			get { return m_Fax.Value; }
			set
			{
				if (value != m_Fax.Value)
				{
					string val = value ?? "";

					if (UndoVisible)
					{
						m_Fax.Value = val;
						IsDirty = true; OnPropertyChanged("Fax");
					}
					else
					{
						m_Fax.Value = val;
						IsDirty = true; OnPropertyChanged("Fax");
					}
				}
			}
		}

		///<summary>Email string back from sql</summary>
		public string Email
		{
			get { return m_Email.Value; }
			set
			{
				if (value != m_Email.Value)
				{
					string val = value ?? "";

					if (UndoVisible)
					{
						m_Email.Value = val;
						IsDirty = true; OnPropertyChanged("Email");
					}
					else
					{
						m_Email.Value = val;
						IsDirty = true; OnPropertyChanged("Email");
					}
				}
			}
		}

		///<summary>Url string back from sql</summary>
		public string Url
		{
			get { return m_Url.Value; }
			set
			{
				if (value != m_Url.Value)
				{
					string val = value ?? "";

					if (UndoVisible)
					{
						m_Url.Value = val;
						IsDirty = true; OnPropertyChanged("Url");
					}
					else
					{
						m_Url.Value = val;
						IsDirty = true; OnPropertyChanged("Url");
					}
				}
			}
		}

		///<summary>Notes string back from sql</summary>
		public string Notes
		{
			get { return m_Notes.Value; }
			set
			{
				if (value != m_Notes.Value)
				{
					string val = value ?? "";

					if (UndoVisible)
					{
						m_Notes.Value = val;
						IsDirty = true; OnPropertyChanged("Notes");
					}
					else
					{
						m_Notes.Value = val;
						IsDirty = true; OnPropertyChanged("Notes");
					}
				}
			}
		}

		/// <summary>
		/// Makes sure every text field holds a string rather than null. Each assignment goes
		/// through the setter, so a field that really was null is replaced with "" and the record
		/// is marked dirty.
		/// </summary>
		public void Validate()
		{
			if (FirstName == null)
				FirstName = "";
			if (LastName == null)
				LastName = "";
			if (FullName == null)
				FullName = "";
			if (OrgName == null)
				OrgName = "";
			if (License == null)
				License = "";
			if (Addr1 == null)
				Addr1 = "";
			if (Addr2 == null)
				Addr2 = "";
			if (City == null)
				City = "";
			if (StateAbbr == null)
				StateAbbr = "";
			if (County == null)
				County = "";
			if (ZipCode == null)
				ZipCode = "";
			if (Phone1 == null)
				Phone1 = "";
			if (Phone2 == null)
				Phone2 = "";
			if (Cell == null)
				Cell = "";
			if (Fax == null)
				Fax = "";
			if (Email == null)
				Email = "";
			if (Url == null)
				Url = "";
			if (Notes == null)
				Notes = "";
		}

		/// <summary>
		/// Merges obj into the shared ContactNames list, matching by ID. It returns true only when
		/// obj was appended as a new entry, and false when an existing entry was updated instead.
		/// </summary>
		public bool AddToList(ContactNames obj,bool save)
		{
			// Every entry with the same ID is collected, in list order, so duplicates can be
			// handled below.
			List<ContactNames> matches = DataAccess.Data.ContactNamesList.FindAll(
				delegate(ContactNames f)
					{
						return f.ID.Equals(obj.ID);
					});
			int cnt = matches.Count;

			if (cnt == 0)
			{
				DataAccess.Data.ContactNamesList.Add(obj);
			}
			else
			{
				// The first match keeps its identity. Passing c.ID to CopyTo makes sure the copy
				// cannot replace that ID, and only the fields that differ mark c dirty.
				ContactNames c = matches[0]; //Should only one, but if multiple we only care about the first.
				c = obj.CopyTo(c.ID,c);
			}

			// With duplicates, everything after the first match is deleted and the type is saved
			// right away. For example, with 3 matches, matches[1] and matches[2] are deleted and matches[0]
			// stays.
			if (cnt > 0)
			{
				for (int i = 1; i < cnt; i++) //Start at 1 to leave first record for ID table.
				{
					DataAccess.Data.Delete(matches[i]);
				}

				DataAccess.Data.Save(typeof(ContactNames), false);
			}

			// When an existing entry was updated and save is true, the type is saved a second
			// time.
			if (save)
				DataAccess.Data.Save(typeof(ContactNames), false);

			return cnt == 0;
		}

		/// <summary>
		/// Mostly a helper function in copying an object values back and forth between the typed object in busines rules and this DAL object.
		/// </summary>
		/// <param name="objID">Omit is set to anything other than Guid.Empty it will override the ID property of the target object.</param>
		/// <param name="obj">Target object. If null thef a new object is created.</param>
		public ContactNames CopyTo(Guid objID, ContactNames obj)
		{
			if (obj == null)
			{
				obj = new ContactNames();
			}

			// always copy the ID to the new object
			obj.ID = this.ID;

			// farmID is copied even when it is the all-zero Guid, so the target's farm link is
			// overwritten with "no farm".
			obj.farmID = this.farmID;
			obj.TypeMask = this.TypeMask;
			obj.FirstName = this.FirstName;
			obj.LastName = this.LastName;
			obj.FullName = this.FullName;
			obj.OrgName = this.OrgName;
			obj.License = this.License;
			obj.Addr1 = this.Addr1;
			obj.Addr2 = this.Addr2;
			obj.City = this.City;
			obj.StateAbbr = this.StateAbbr;
			obj.County = this.County;
			obj.ZipCode = this.ZipCode;
			obj.Phone1 = this.Phone1;
			obj.Phone2 = this.Phone2;
			obj.Cell = this.Cell;
			obj.Fax = this.Fax;
			obj.Email = this.Email;
			obj.Url = this.Url;
			obj.Notes = this.Notes;

			// override the ID if the Omit value set
			if (!objID.Equals(Guid.Empty))
				obj.ID = objID;
			// This is the same instance that was passed in, unless obj was null and a new one was
			// created.
			return obj;
		}
		#endregion

		#region Decendent Class
		/// <summary>
		/// Turns one database row into a ContactNames. A column that is missing or unreadable falls
		/// back to a default instead of failing the row.
		/// </summary>
		private class Mapper : MapperBase<ContactNames>
		{
			protected override ContactNames Map(IDataRecord record)
			{
				try
				{					
					ContactNames c = new ContactNames();
					string newVal = null;
					Guid guid;

					// A missing ID column gives the record a brand-new Guid, so rows read this way
					// cannot collide with each other.
					try { newVal = record["ID"].ToString(); }
					catch { newVal = Guid.NewGuid().ToString(); }
					// Any text shorter than the 36-character Guid form becomes the all-zero Guid.
					// A database null, which reads as "", gives Guid.Empty. Text that is 36
					// characters or longer but does not parse leaves the ID the constructor
					// generated.
					if (newVal.Length < 36) { newVal = new Guid().ToString(); }
					if (Guid.TryParse(newVal, out guid)){ c.ID = guid; }

					try { newVal = record["farmID"].ToString(); }
					catch { newVal = new Guid().ToString(); }
					if (newVal.Length < 36) { newVal = new Guid().ToString(); }
					if (Guid.TryParse(newVal, out guid)) { c.farmID = guid; }

					try { newVal = record["TypeMask"].ToString(); }
					catch { newVal = "0"; }
					// Convert.ToInt32 throws on text that is not a number. The exception leaves
					// Map, so the whole read stops.
					c.TypeMask = Convert.ToInt32(newVal);

					try { newVal = record["FirstName"].ToString(); }
					catch { newVal = ""; }
					c.FirstName = newVal;

					try { newVal = record["LastName"].ToString(); }
					catch { newVal = ""; }
					c.LastName = newVal;

					try { newVal = record["FullName"].ToString(); }
					catch { newVal = ""; }
					c.FullName = newVal;

					try { newVal = record["OrgName"].ToString(); }
					catch { newVal = ""; }
					c.OrgName = newVal;

					try { newVal = record["License"].ToString(); }
					catch { newVal = ""; }
					c.License = newVal;

					try { newVal = record["Addr1"].ToString(); }
					catch { newVal = ""; }
					c.Addr1 = newVal;

					try { newVal = record["Addr2"].ToString(); }
					catch { newVal = ""; }
					c.Addr2 = newVal;

					try { newVal = record["City"].ToString(); }
					catch { newVal = ""; }
					c.City = newVal;

					try { newVal = record["StateAbbr"].ToString(); }
					catch { newVal = ""; }
					c.StateAbbr = newVal;

					try { newVal = record["County"].ToString(); }
					catch { newVal = ""; }
					c.County = newVal;

					try { newVal = record["ZipCode"].ToString(); }
					catch { newVal = ""; }
					c.ZipCode = newVal;

					try { newVal = record["Phone1"].ToString(); }
					catch { newVal = ""; }
					c.Phone1 = newVal;

					try { newVal = record["Phone2"].ToString(); }
					catch { newVal = ""; }
					c.Phone2 = newVal;

					try { newVal = record["Cell"].ToString(); }
					catch { newVal = ""; }
					c.Cell = newVal;

					try { newVal = record["Fax"].ToString(); }
					catch { newVal = ""; }
					c.Fax = newVal;

					try { newVal = record["Email"].ToString(); }
					catch { newVal = ""; }
					c.Email = newVal;

					try { newVal = record["Url"].ToString(); }
					catch { newVal = ""; }
					c.Url = newVal;

					try { newVal = record["Notes"].ToString(); }
					catch { newVal = ""; }
					c.Notes = newVal;

					// The setters above marked the record dirty. It is cleared here so a record
					// that was just loaded does not count as needing a save.
					c.IsDirty = false;
					return c;
				}
				catch { throw; }
			}

			/// <summary>
			/// Reads every remaining row of reader. One row that fails to map aborts the whole
			/// list, and no partial result is returned.
			/// </summary>
			public UndoRedoList<ContactNames> MapAll(IDataReader reader)
			{
				UndoRedoList<ContactNames> objList = new UndoRedoList<ContactNames>();
				while (reader.Read())
				{
					try{ objList.Add(this.Map(reader));}
					catch{ throw;}
				}
				return objList;
			}
		}

		public class Reader : SnapPlusReaderBase<ContactNames>
		{
			protected override MapperBase<ContactNames> GetMapper()
			{
				return new Mapper();
			}

			public Reader() : base() { }
			/// <summary>
			/// Uses the given connection string instead of the base class default.
			/// </summary>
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

			// Two records are equal only when all 21 fields match. String fields are compared by
			// value, case included.
			return (ID == ((ContactNames)obj).ID
				 && farmID == ((ContactNames)obj).farmID
				 && TypeMask == ((ContactNames)obj).TypeMask
				 && FirstName == ((ContactNames)obj).FirstName
				 && LastName == ((ContactNames)obj).LastName
				 && FullName == ((ContactNames)obj).FullName
				 && OrgName == ((ContactNames)obj).OrgName
				 && License == ((ContactNames)obj).License
				 && Addr1 == ((ContactNames)obj).Addr1
				 && Addr2 == ((ContactNames)obj).Addr2
				 && City == ((ContactNames)obj).City
				 && StateAbbr == ((ContactNames)obj).StateAbbr
				 && County == ((ContactNames)obj).County
				 && ZipCode == ((ContactNames)obj).ZipCode
				 && Phone1 == ((ContactNames)obj).Phone1
				 && Phone2 == ((ContactNames)obj).Phone2
				 && Cell == ((ContactNames)obj).Cell
				 && Fax == ((ContactNames)obj).Fax
				 && Email == ((ContactNames)obj).Email
				 && Url == ((ContactNames)obj).Url
				 && Notes == ((ContactNames)obj).Notes
				);
		}

		/// <summary>
		/// Auto generated GetHashCode method.
		/// </summary>
		public override int GetHashCode()
		{ 
			// Uses only the ID, which stays consistent with Equals because equal records always
			// share an ID. Changing ID while the record sits in a hashed collection makes it
			// impossible to find there.
			return this.ID.GetHashCode();                  
		}

		#endregion

	}
}

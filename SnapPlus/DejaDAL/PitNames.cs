/*
 * Holds a pit name record, an ID, farm ID and Name, each in an UndoRedo<T> field behind a property
 * that marks the record dirty and raises OnPropertyChanged when its value changes. The private
 * Mapper builds one instance per row, putting defaults in place of blank or missing columns, and
 * Reader passes it to SnapPlusReaderBase. AddToList merges a record into
 * DataAccess.Data.PitNamesList by ID through CopyTo, deleting extra matches, and Validate keeps
 * Name from being null or empty.
 */
using System;
using System.Data;
using System.Collections.Generic;

using DejaVu;
using DejaVu.Collections.Generic;

using DejaDAL.Abstract;

namespace SnapPlus.DejaDAL
{
    #region PitNames

    #region PitNames PitNames
    
    public class PitNames : SnapPlusBase<PitNames>
    {

        #region [ Constructors ]

        public PitNames()
        {
            _PitNames(true);
        }

        public PitNames(bool type)
        {
            _PitNames(type);
        }

        /// <summary>
        /// Both constructors call this after the field initializers, so new instances report
        /// IsDirty false even though m_isDirty starts true.
        /// </summary>
        private void _PitNames(bool type)
        {
            IsDirty = false;
            UndoVisible = type;
        }

        #endregion

        #region [ Internal Variables ]

        private bool m_isDirty = true;
        /// <summary>
        /// Fresh random ID per instance; farmID starts as the empty Guid and Name as "missing", the
        /// same fallback that Mapper and Validate use.
        /// </summary>
        private UndoRedo<Guid> m_ID = new UndoRedo<Guid>("ID", Guid.NewGuid());
        private UndoRedo<Guid> m_farmID = new UndoRedo<Guid>("farmID", new Guid());
        private UndoRedo<string> m_Name = new UndoRedo<string>("Name", "missing");

        #endregion

        #region [ Properties ]

        public bool UndoVisible { get; set; }

        public bool IsDirty
        {
            get
            {
                return m_isDirty;
            }

            set
            {
                m_isDirty = value;
            }
        }

        public Guid ID
        {
            get
            {
                return m_ID.Value;
            }

            set
            {
                if ( value == m_ID.Value ) return;
                string val = value.ToString();
                string msg = this.GetType().Name + ".ID " + val;
                if (UndoVisible && (val != ( new Guid()).ToString() ) ) { m_ID.Value = Guid.Parse( val); IsDirty = true; OnPropertyChanged("ID"); return; } else { m_ID.Value = Guid.Parse( val); IsDirty = true; OnPropertyChanged("ID"); return; }
            
            }
        }

        public Guid farmID
        {
            get
            {
                return m_farmID.Value;
            }

            set
            {
                if ( value == m_farmID.Value ) return;
                string val = value.ToString();
                string msg = this.GetType().Name + ".farmID " + val;
                if (UndoVisible && (val != ( new Guid()).ToString() ) ) { m_farmID.Value = Guid.Parse( val); IsDirty = true; OnPropertyChanged("farmID"); return; } else { m_farmID.Value = Guid.Parse( val); IsDirty = true; OnPropertyChanged("farmID"); return; }
            
            }
        }

        public string Name
        {
            get
            {
                return m_Name.Value;
            }

            // Null becomes "" rather than "missing"; Validate later turns that "" into "missing".
            // The equality test sees null, not "", so assigning null over "" still marks the
            // record dirty.
            set
            {
                if ( value == m_Name.Value ) return; 
                string val = (value ?? "");
                string msg = this.GetType().Name + ".Name " + val;
                if (UndoVisible) { m_Name.Value = val; IsDirty = true; OnPropertyChanged("Name"); return; } else { m_Name.Value = val; IsDirty = true; OnPropertyChanged("Name"); return; }
            }
        }

        #endregion

        #region [ Mapper ]

        private class Mapper : MapperBase<PitNames>
        {
            protected override PitNames Map(IDataRecord record)
            {
                try
                {
                    PitNames item = new PitNames();
                    string val = null;
                    Guid gid;
                    // Blank ID text, shorter than 36 characters, becomes the empty Guid, while a
                    // missing column yields a random one; text that fails TryParse leaves the
                    // constructor's ID.
                    try { val = record["ID"].ToString(); }
                    catch { val =  (Guid.NewGuid()).ToString(); }
                    if (val.Length < 36) { val = ( new Guid()).ToString(); }
                    if (Guid.TryParse(val, out gid)) { item.ID = gid; }
                    try { val = record["farmID"].ToString(); }
                    catch { val =  ( new Guid()).ToString(); }
                    if (val.Length < 36) { val = ( new Guid()).ToString(); }
                    if (Guid.TryParse(val, out gid)) { item.farmID = gid; }
                    // Only a missing column gives "missing"; a DBNull Name reads as "" and stays
                    // "" until Validate runs.
                    try { val = record["Name"].ToString(); } catch { val = "missing";  }
                    item.Name = val;
                    // Clears the dirty marks the setters left, so a freshly read row starts clean.
                    item.IsDirty = false;
                    return item;
                }
                catch
                {
                    throw;
                }
            }
            /// <summary>
            /// An empty reader gives an empty list; an exception from any row propagates and the
            /// partial list is not returned.
            /// </summary>
            public UndoRedoList<PitNames> MapAll(IDataReader reader)
            {
                var list = new UndoRedoList<PitNames>();
                while (reader.Read())
                {
                    try
                    {
                        list.Add(Map(reader));
                    }
                    catch
                    {
                        throw;
                    }
                }
                return list;
            }

        }

        #endregion

        #region [ Reader ]

        /// <summary>
        /// Hands the private Mapper to SnapPlusReaderBase; the parameterless form sets no
        /// connection string of its own.
        /// </summary>
        public class Reader : SnapPlusReaderBase<PitNames>
        {
            protected override MapperBase<PitNames> GetMapper()
            {
                return new PitNames.Mapper();
            }

            public Reader() { }

            public Reader(string connectionString)
            {
                 base.ConnectionString = connectionString;
            }

        }

        #endregion

        #region [ CRUD Functions ] 

        /// <summary>
        /// Null and empty Name both become "missing"; the null test must come first because
        /// Name.Length would throw on null.
        /// </summary>
        public void Validate()
        {
            if (Name == null) { Name = "missing"; }
            if (Name.Length == 0) { Name = "missing"; }
        }

		/// <summary>
		/// With no ID match obj is added and true is returned. Otherwise the first match takes
		/// obj's values and keeps its ID, later matches go to Delete and PitNames is saved, a
		/// second time when save is true.
		/// </summary>
		public bool AddToList(PitNames obj, bool save)
		{
			List<PitNames> found = DataAccess.Data.PitNamesList.FindAll(delegate(PitNames f) { return f.ID.Equals(obj.ID); });

			int CountFound = found.Count;
			if (CountFound == 0)
			{
				DataAccess.Data.PitNamesList.Add(obj);
			}
			else
			{
				PitNames o = found[0];
				o = obj.CopyTo(o.ID, o);
			}

			if (CountFound > 0)
			{
				for(int i = 1; i < CountFound; i++)
				{
					DataAccess.Data.Delete ( found[i] );
				}
				DataAccess.Data.Save(typeof(PitNames), false);
			}

			if (save)
			{
				DataAccess.Data.Save(typeof(PitNames), false);
			}

			return  ( CountFound == 0 );
		}

        /// <summary>
        /// Copies ID, farmID and Name through obj's setters, making a default instance when obj is
        /// null; a non-empty objID then overrides the copied ID.
        /// </summary>
        public PitNames CopyTo(Guid objID, PitNames obj)
        {
            if (obj == null) { obj = new PitNames(); }

            obj.ID = this.ID;
            obj.farmID = this.farmID;
            obj.Name = this.Name;

            if (!objID.Equals(Guid.Empty) ) { obj.ID = objID; }

            return obj;
        }

        /// <summary>
        /// Needs the exact runtime type, then equal ID, farmID and Name; UndoVisible and IsDirty
        /// are ignored.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj == null || this.GetType() != obj.GetType()) { return false; }

            PitNames o = (PitNames)obj;
            return
                ID == o.ID &&
                farmID == o.farmID &&
                Name == o.Name;
        }

        /// <summary>
        /// ID alone, consistent with Equals; changing ID while the object sits in a hashed
        /// collection leaves it under its old hash.
        /// </summary>
        public override int GetHashCode()
        {
            return ID.GetHashCode();
        }

        #endregion

    }

    #endregion

    #endregion

}

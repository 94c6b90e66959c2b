/*
 * Holds one map difference record: two GUIDs (ID and parentID), columnIndex and columnName, and
 * the flags Different, Dismissed and Locked. Each of its seven stored fields sits in an UndoRedo
 * wrapper whose setter stores only a changed value, sets IsDirty and raises PropertyChanged. The
 * nested Reader passes its base the private Mapper, which builds instances from data rows and
 * clears IsDirty afterwards. AddToList merges an instance into DataAccess.Data.mapDifferencesList
 * by ID, copying values onto an existing entry with CopyTo. Equality covers every stored field,
 * while the hash uses ID only.
 */
using System;
using System.Data;
using System.Collections.Generic;
using DejaDAL.Abstract;
using DejaVu;
using DejaVu.Collections.Generic;

namespace SnapPlus.DejaDAL
{
    public class mapDifferences : SnapPlusBase<mapDifferences>
    {

		#region Properties

		public bool UndoVisible { get; set; }

        /// <summary>
        /// Starts true, but the constructors reset it to false. A setter that stores a changed
        /// value sets it true again.
        /// </summary>
        private bool m_isDirty = true;
        public bool IsDirty
        {
            get { return m_isDirty; }
            set { m_isDirty = value; }
        }

        #region ID
		/// <summary>
		/// Each instance gets a fresh random ID unless the Mapper or CopyTo overwrites it.
		/// </summary>
		private UndoRedo<Guid> m_ID = new UndoRedo<Guid>("ID", Guid.NewGuid());
		public Guid ID
		{
			get { return m_ID.Value; }
			set 
			{ 
				// Assigning the same ID is ignored. A new one is stored after a round trip through
				// text and Guid.Parse, and Guid.Empty takes the second branch to the same result.
				if(value != m_ID.Value)
                {
                    string val = value.ToString();
                    string s = this.GetType().Name + ".ID " + val;
                    if (this.UndoVisible && val != Guid.Empty.ToString())
                    {
                        m_ID.Value = Guid.Parse(val);
                        this.IsDirty = true;
                        this.OnPropertyChanged("ID");
                    }
                    else
                    {
                        m_ID.Value = Guid.Parse(val);
                        this.IsDirty = true;
                        this.OnPropertyChanged("ID");
                    }
                }
			}
		}

		#endregion

        #region parentID
		/// <summary>
		/// Unlike ID, parentID starts as Guid.Empty, and the Mapper also falls back to Guid.Empty.
		/// </summary>
		private UndoRedo<Guid> m_parentID = new UndoRedo<Guid>("parentID", Guid.Empty);
		public Guid parentID
		{
			get { return m_parentID.Value; }
			set 
			{ 
				if(value != m_parentID.Value)
                {
                    string val = value.ToString();
                    string s = this.GetType().Name + ".parentID " + val;
                    if (this.UndoVisible && val != Guid.Empty.ToString())
                    {
                        m_parentID.Value = Guid.Parse(val);
                        this.IsDirty = true;
                        this.OnPropertyChanged("parentID");
                    }
                    else
                    {
                        m_parentID.Value = Guid.Parse(val);
                        this.IsDirty = true;
                        this.OnPropertyChanged("parentID");
                    }
                }
			}
		}

		#endregion

        #region columnIndex
		/// <summary>
		/// Starts at 0, which is also the Mapper's fallback when the column read throws.
		/// </summary>
		private UndoRedo<int> m_columnIndex = new UndoRedo<int>("columnIndex", 0);
		public int columnIndex
		{
			get { return m_columnIndex.Value; }
			set 
			{
                if (value != m_columnIndex.Value)
                {
                    string s = this.GetType().Name + ".columnIndex " + value.ToString();
                    if (this.UndoVisible)
                    {
                        m_columnIndex.Value = value;
                        this.IsDirty = true;
                        this.OnPropertyChanged("columnIndex");
                    }
                    else
                    {
                        m_columnIndex.Value = value;
                        this.IsDirty = true;
                        this.OnPropertyChanged("columnIndex");
                    }
                }
			}
		}

		#endregion

        #region columnName
		/// <summary>
		/// Starts at "", and assigning null stores "". Because the change test sees null first,
		/// assigning null while "" is held still sets IsDirty and raises PropertyChanged.
		/// </summary>
		private UndoRedo<string> m_columnName = new UndoRedo<string>("columnName", "");
		public string columnName
		{
			get { return m_columnName.Value; }
			set 
			{
                if (value != m_columnName.Value)
                {
                    string val = value == null ? "" : value.ToString();
                    string s = this.GetType().Name + ".columnName " + val;
                    if (this.UndoVisible)
                    {
                        m_columnName.Value = val;
                        this.IsDirty = true;
                        this.OnPropertyChanged("columnName");
                    }
                    else
                    {
                        m_columnName.Value = val;
                        this.IsDirty = true;
                        this.OnPropertyChanged("columnName");
                    }
                }
			}
		}

		#endregion

        #region Different
		/// <summary>
		/// Different, Dismissed and Locked all start false, matching the Mapper's fallbacks for a
		/// read that throws.
		/// </summary>
		private UndoRedo<bool> m_Different = new UndoRedo<bool>("Different", false);
		public bool Different
		{
			get { return m_Different.Value; }
			set 
			{
                if (value != m_Different.Value)
                {
                    string s = this.GetType().Name + ".Different " + value.ToString();
                    if (this.UndoVisible)
                    {
                        m_Different.Value = value;
                        this.IsDirty = true;
                        this.OnPropertyChanged("Different");
                    }
                    else
                    {
                        m_Different.Value = value;
                        this.IsDirty = true;
                        this.OnPropertyChanged("Different");
                    }
                }
			}
		}

		#endregion

        #region Dismissed
		private UndoRedo<bool> m_Dismissed = new UndoRedo<bool>("Dismissed", false);
		public bool Dismissed
		{
			get { return m_Dismissed.Value; }
			set 
			{
                if (value != m_Dismissed.Value)
                {
                    string s = this.GetType().Name + ".Dismissed " + value.ToString();
                    if (this.UndoVisible)
                    {
                        m_Dismissed.Value = value;
                        this.IsDirty = true;
                        this.OnPropertyChanged("Dismissed");
                    }
                    else
                    {
                        m_Dismissed.Value = value;
                        this.IsDirty = true;
                        this.OnPropertyChanged("Dismissed");
                    }
                }
			}
		}

		#endregion

        #region Locked
		private UndoRedo<bool> m_Locked = new UndoRedo<bool>("Locked", false);
		public bool Locked
		{
			get { return m_Locked.Value; }
			set 
			{
                if (value != m_Locked.Value)
                {
                    string s = this.GetType().Name + ".Locked " + value.ToString();
                    if (this.UndoVisible)
                    {
                        m_Locked.Value = value;
                        this.IsDirty = true;
                        this.OnPropertyChanged("Locked");
                    }
                    else
                    {
                        m_Locked.Value = value;
                        this.IsDirty = true;
                        this.OnPropertyChanged("Locked");
                    }
                }
			}
		}

		#endregion

        #endregion

        #region Constructors

		/// <summary>
		/// The Mapper and CopyTo use this constructor, so the objects they create have UndoVisible
		/// true.
		/// </summary>
		public mapDifferences()
		{
            _mapDifferences(true);
		}

		public mapDifferences(bool type)
		{
            _mapDifferences(type);
		}
		
		/// <summary>
		/// Runs after the field initializers and leaves a new object clean, with IsDirty false.
		/// </summary>
		private void _mapDifferences(bool type)
		{
			this.IsDirty = false;
			this.UndoVisible = type;
		}

		#endregion

        #region Validation

		/// <summary>
		/// Only columnName is checked here: a null becomes "" through the setter.
		/// </summary>
		public void Validate()
		{
			if(this.columnName == null) this.columnName = "";
			if(this.columnName == "") this.columnName = "";
		}

		#endregion

        #region Saving
		
		/// <summary>
		/// Will update the item in the Data collection if it exists, add it otherwise.
		/// </summary>
		/// <param name="obj"></param>
		/// <param name="save"></param>
		/// <returns></returns>
		public bool AddToList(mapDifferences obj, bool save)
		{
			// Matches by ID in the shared list and works on obj, not on the instance it is called
			// on.
			List<mapDifferences> ret = DataAccess.Data.mapDifferencesList.FindAll(delegate(mapDifferences f)
				{
					return f.ID.Equals(obj.ID);
				} );
			int val = ret.Count;
			if(val == 0)
			{
				DataAccess.Data.mapDifferencesList.Add(obj);
			}
			else
			{
				// Passing item.ID keeps the first match's ID, which the lookup has already made
				// equal to obj's.
				mapDifferences item = ret[0];
				// We need to copy over the values, so that references to these objects
				//    in other parts of the system are still valid.
				item = obj.CopyTo(item.ID, item);
			}

			// Delete any duplicates, if they exist
			if(val > 0)
			{
				// Every match after the first is deleted. With two matches, one delete runs and
				// then one save, and when save is true another save follows.
				for(int i=1;i<val;i++)
				{
					DataAccess.Data.Delete(ret[i]);
				}
				DataAccess.Data.Save(typeof(mapDifferences), false);
			}

			if(save) DataAccess.Data.Save(typeof(mapDifferences), false);

			// True only when obj was newly added to the list.
			return val == 0;
		}

		#endregion

        #region Copying

		/// <summary>
		/// Copies all seven fields onto obj, or onto a new instance when obj is null. A non-empty
		/// objID then replaces the copied ID, while Guid.Empty keeps this object's ID.
		/// </summary>
		public mapDifferences CopyTo(Guid objID, mapDifferences obj)
		{
			if(obj == null)
			{
				obj = new mapDifferences();
			}
			obj.ID = this.ID;
			obj.parentID = this.parentID;
			obj.columnIndex = this.columnIndex;
			obj.columnName = this.columnName;
			obj.Different = this.Different;
			obj.Dismissed = this.Dismissed;
			obj.Locked = this.Locked;
			if(!objID.Equals(Guid.Empty))
			{
				obj.ID = objID;
			}
			return obj;
		}

		#endregion

        #region Comparison

		/// <summary>
		/// Requires the exact same runtime type and equal values in all seven stored fields.
		/// UndoVisible and IsDirty are ignored.
		/// </summary>
		public override bool Equals(object obj) 
		{
			if (obj == null || GetType() != obj.GetType()) 
			{
				return false;
			} 
			mapDifferences toCompare = (mapDifferences)obj;
		    return (ID == toCompare.ID
                    && parentID == toCompare.parentID
                    && columnIndex == toCompare.columnIndex
                    && columnName == toCompare.columnName
                    && Different == toCompare.Different
                    && Dismissed == toCompare.Dismissed
                    && Locked == toCompare.Locked
                    );
		}

		/// <summary>
		/// Uses ID alone, so equal objects hash alike.
		/// </summary>
		public override int GetHashCode() 
		{
		    return this.ID.GetHashCode();
		}

		#endregion

        /// <summary>
        /// Hands the base reader this type's Mapper. The optional connection string is stored on
        /// the base.
        /// </summary>
        public class Reader : SnapPlus.DejaDAL.SnapPlusReaderBase<mapDifferences>
        {
			#region Constructors

			public Reader()
			{
			}
			public Reader(string connectionString)
			{
				this.ConnectionString = connectionString;
			}

			#endregion

            #region Factory Methods

            protected override MapperBase<mapDifferences> GetMapper()
            {
                return new mapDifferences.Mapper();
            }

            #endregion
        }
        private class Mapper : MapperBase<mapDifferences>
        {
            /// <summary>
            /// Builds one instance from the current row. Each column is read in its own try, so a
            /// read that throws falls back to a default.
            /// </summary>
            protected override mapDifferences Map(IDataRecord record)
            {
                try
                {
                    mapDifferences item = new mapDifferences();
                    Guid guid;
				    string s = null;
				    try { s = record["ID"].ToString(); }
				    catch { s = Guid.NewGuid().ToString(); }
				    // A missing ID column yields a random GUID, and text under 36 characters, such
				    // as "" from a NULL, yields Guid.Empty. Longer text that TryParse rejects
				    // leaves the initializer's random ID.
				    if(s.Length < 36) s = Guid.Empty.ToString();
				    if (Guid.TryParse(s, out guid)) item.ID = guid;
				    // parentID uses the same length and parse steps but falls back to Guid.Empty
				    // when the read throws. If TryParse fails, it stays Guid.Empty from its
				    // initializer.
				    try { s = record["parentID"].ToString(); }
				    catch { s = Guid.Empty.ToString(); }
				    if(s.Length < 36) s = Guid.Empty.ToString();
				    if (Guid.TryParse(s, out guid)) item.parentID = guid;
				    // A missing column gives 0. There is no empty-string fallback here, so a NULL
				    // reads as "" and Convert.ToInt32 throws FormatException, which leaves Map.
				    try { s = record["columnIndex"].ToString(); }
				    catch { s = "0"; }
				    item.columnIndex = Convert.ToInt32(s);
				    try { s = record["columnName"].ToString(); }
				    catch { s = ""; }
				    item.columnName = s;
				    // Convert.ToBoolean accepts "True" or "False" in any letter case. A NULL reads
				    // as "" and throws, while a missing column gives false. Dismissed and Locked
				    // below work the same way.
				    try { s = record["Different"].ToString(); }
				    catch { s = "false"; }
				    item.Different = Convert.ToBoolean(s);
				    try { s = record["Dismissed"].ToString(); }
				    catch { s = "false"; }
				    item.Dismissed = Convert.ToBoolean(s);
				    try { s = record["Locked"].ToString(); }
				    catch { s = "false"; }
				    item.Locked = Convert.ToBoolean(s);
                    // Cleared last because each setter above set it.
                    item.IsDirty = false;
                    return item;
                }
                catch
                {
                    throw;
                }
            }

            /// <summary>
            /// Maps rows in reader order. The first exception from Map leaves the method, and no
            /// list is returned.
            /// </summary>
            public UndoRedoList<mapDifferences> MapAll(IDataReader reader)
            {
                UndoRedoList<mapDifferences> ret = new UndoRedoList<mapDifferences>();
                while (reader.Read())
                {
                    try
                    {
                        ret.Add(this.Map((IDataRecord)reader));
                    }
                    catch
                    {
                        throw;
                    }
                }
                return ret;
            }

        }
    }
}

/*
 * Holds a site record, made up only of an ID and a name, in UndoRedo-backed fields with a dirty
 * flag. Setters ignore equal values and otherwise store the value, set IsDirty and raise a
 * property-change notification. AddToList merges a site into DataAccess.Data.SitesList by ID
 * through CopyTo, deletes duplicate entries and saves. The nested Reader uses a private Mapper
 * that builds a Sites per row and marks it clean.
 */
using DejaDAL.Abstract;
using DejaVu;
using DejaVu.Collections.Generic;
using System;
using System.Data;


namespace SnapPlus.DejaDAL
{
#region Sites Definition ---------------------------------------------------------------
public class Sites : SnapPlusBase<Sites>
{
    #region Private Fields ------------------------------------------------------------------
    /// <summary>
    /// Both constructors reset this to false before the object is used.
    /// </summary>
    private bool m_isDirty = true;

    /// <summary>
    /// Random per instance until mapping or CopyTo assigns a known ID.
    /// </summary>
    private UndoRedo<System.Guid> m_ID = new UndoRedo<System.Guid>("ID", System.Guid.NewGuid());
    private UndoRedo<string> m_Name = new UndoRedo<string>("Name", "missing");

    #endregion

    #region Constructors --------------------------------------------------------------------
	public Sites()
    {
        _Sites(true);
    }

    public Sites(bool type)
	{
		_Sites(type);
	}

    /// <summary>
    /// Marks the new object clean and stores type as UndoVisible.
    /// </summary>
    private void _Sites(bool type)
    {
        this.IsDirty = false;
		UndoVisible = type;
    }

    #endregion

    #region Properties ----------------------------------------------------------------------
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

    public System.Guid ID
    {
        get
        {
            return m_ID.Value;
        }

        // Skips equal values; any other Guid, including Guid.Empty, is stored, flagged dirty and
        // announced, whatever UndoVisible is.
        set
        {
            if (value == m_ID.Value)
                return;

            String name = value.ToString();

            if(UndoVisible && name != System.Guid.Empty.ToString())
            {
                m_ID.Value = System.Guid.Parse(name);
                IsDirty = true;
                OnPropertyChanged("ID");
                return;
            }

            m_ID.Value = System.Guid.Parse(name);
            IsDirty = true;
            OnPropertyChanged("ID");
        }
    }

    public string Name
    {
        get
        {
            return m_Name.Value;
        }

        // null is stored as "", and assigning null over "" still counts as a change.
        set
        {
            if (value == m_Name.Value)
                return;

            String name = value ?? "";

            if(UndoVisible)
            {
                m_Name.Value = name;
                IsDirty = true;
                OnPropertyChanged("Name");
                return;
            }

            m_Name.Value = name;
            IsDirty = true;
            OnPropertyChanged("Name");
        }
    }

    #endregion

    #region Functions -----------------------------------------------------------------------
    /// <summary>
    /// Turns an empty Name into "missing" via the setter, which marks the object dirty.
    /// </summary>
    public void Validate()
    {
        if (this.Name == null) this.Name = "missing";
        if (this.Name.Length == 0) this.Name = "missing";
    }

    /// <summary>
    /// Appends obj to DataAccess.Data.SitesList and returns true when no entry has its ID.
    /// Otherwise it copies obj's Name onto the first match, deletes the rest, saves and returns
    /// false. A match always causes a save, and save true causes another one.
    /// </summary>
    public bool AddToList(Sites obj, bool save)
    {
        System.Collections.Generic.List<Sites> result = DataAccess.Data.
            SitesList.FindAll(delegate(Sites f) { return f.ID.Equals(obj.ID); });
        int count = result.Count;
        if (count == 0)
            DataAccess.Data.SitesList.Add(obj);
        else
        {
            Sites update = result[0];
            update = obj.CopyTo(update.ID, update);
        }

        if(count > 0)
        {
            for(int delIndex = 1; delIndex < count; delIndex++)
            {
                DataAccess.Data.Delete(result[delIndex]);
            }
            DataAccess.Data.Save(typeof(Sites), false);
        }

        if(save) DataAccess.Data.Save(typeof(Sites), false);

        return (count == 0);
    }

    /// <summary>
    /// Copies ID and Name onto obj, creating a new Sites if obj is null. A non-empty objID
    /// overrides the copied ID.
    /// </summary>
    public Sites CopyTo(System.Guid objID, Sites obj)
    {
        if (obj == null) obj = new Sites();
        obj.ID = ID;
        obj.Name = Name;

        if (!objID.Equals(System.Guid.Empty)) obj.ID = objID;

        return obj;
    }

    #endregion

    #region Overrides -----------------------------------------------------------------------
    /// <summary>
    /// Requires the same runtime type, the same ID and the same case-sensitive Name.
    /// </summary>
    public override bool Equals(object obj)
    {
        if (obj == null || GetType() != obj.GetType()) return false;
        return this.ID == ((Sites)obj).ID &&
            this.Name == ((Sites)obj).Name;
    }

    /// <summary>
    /// Hashing only ID agrees with Equals, since equal sites share an ID.
    /// </summary>
    public override int GetHashCode()
    {
        return this.ID.GetHashCode();
    }

    #endregion

    #region Mapper Definition ---------------------------------------------------------------
    private class Mapper : MapperBase<Sites>
    {
        protected override Sites Map(IDataRecord record)
        {
            try
            {
                Sites result = new Sites();

                string stringValue = null;
                System.Guid guidvalue;

                // A missing ID column gets a new random Guid; text shorter than the 36-character
                // Guid form, such as "" from a null, becomes Guid.Empty.
                try {stringValue = record["ID"].ToString();}
                catch {stringValue = System.Guid.NewGuid().ToString();};
                if(stringValue.Length < 36) {stringValue = System.Guid.Empty.ToString();}
                if(System.Guid.TryParse(stringValue, out guidvalue)) result.ID = guidvalue;

                // A null Name column gives "", not "missing"; only a missing column uses the
                // placeholder.
                try {stringValue = record["Name"].ToString();}
                catch {stringValue = "missing";};
                result.Name = stringValue;

                // Undoes the dirty flag set by the assignments above, so loaded sites start
                // unchanged.
                result.IsDirty = false;
                return result;
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Maps every remaining row; a failure in any row ends the read with the exception.
        /// </summary>
        public UndoRedoList<Sites> MapAll(IDataReader reader)
        {
            UndoRedoList<Sites> result = new UndoRedoList<Sites>();
            while (reader.Read())
            {
                try
                {
                    result.Add(Map(reader));
                }
                catch
                {
                    throw;
                }
            }
            return result;
        }
    }
    #endregion

    #region Reader Definition ---------------------------------------------------------------
    public class Reader : SnapPlusReaderBase<Sites>
    {
        protected override MapperBase<Sites> GetMapper()
        {
            return new Mapper();
        }

        public Reader() : base() {}
        public Reader(string connectionString) { base.ConnectionString = connectionString; }
    }
    #endregion
}
#endregion Sites Definition ------------------------------------------------------------

}

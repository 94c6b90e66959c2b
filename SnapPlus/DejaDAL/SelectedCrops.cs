/*
 * Holds a crop name chosen for a farm, identified by its own ID and a farm ID, with
 * UndoRedo-backed fields and a dirty flag. Each setter ignores equal values; otherwise it stores
 * the new value, sets IsDirty and raises a property-change notification. AddToList merges a record
 * into DataAccess.Data.SelectedCropsList by ID, updating the first match through CopyTo and
 * deleting any extra matches. The nested Reader relies on a private Mapper that reads each row,
 * fills defaults for unreadable columns and clears IsDirty.
 */
using DejaDAL.Abstract;
using DejaVu;
using DejaVu.Collections.Generic;
using System;
using System.Data;


namespace SnapPlus.DejaDAL
{
#region SelectedCrops Definition ---------------------------------------------------------------
public class SelectedCrops : SnapPlusBase<SelectedCrops>
{
    #region Private Fields ------------------------------------------------------------------
    /// <summary>
    /// Overwritten with false by both constructors.
    /// </summary>
    private bool m_isDirty = true;

    /// <summary>
    /// New objects start with a random ID, which mapping or CopyTo may replace.
    /// </summary>
    private UndoRedo<System.Guid> m_ID = new UndoRedo<System.Guid>("ID", System.Guid.NewGuid());
    private UndoRedo<System.Guid> m_farmID = new UndoRedo<System.Guid>("farmID", System.Guid.Empty);
    /// <summary>
    /// "None" also replaces an empty cropName in Validate and a missing cropName column in the
    /// mapper.
    /// </summary>
    private UndoRedo<string> m_cropName = new UndoRedo<string>("cropName", "None");

    #endregion

    #region Constructors --------------------------------------------------------------------
	public SelectedCrops()
    {
        _SelectedCrops(true);
    }

    public SelectedCrops(bool type)
	{
		_SelectedCrops(type);
	}

    /// <summary>
    /// Clears the dirty flag once the field initialisers have run and stores type in UndoVisible.
    /// </summary>
    private void _SelectedCrops(bool type)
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

        // Setting the current ID again returns early, with no notification. The string round trip
        // through Guid.Parse gives back the same Guid.
        set
        {
            if (value == m_ID.Value)
                return;

            String name = value.ToString();

            // The two branches do the same work, so UndoVisible and Guid.Empty make no difference
            // to what is stored.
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

    public System.Guid farmID
    {
        get
        {
            return m_farmID.Value;
        }

        // Like ID: any different Guid, including Guid.Empty, is stored, marked dirty and announced
        // as "farmID".
        set
        {
            if (value == m_farmID.Value)
                return;

            String name = value.ToString();

            if(UndoVisible && name != System.Guid.Empty.ToString())
            {
                m_farmID.Value = System.Guid.Parse(name);
                IsDirty = true;
                OnPropertyChanged("farmID");
                return;
            }

            m_farmID.Value = System.Guid.Parse(name);
            IsDirty = true;
            OnPropertyChanged("farmID");
        }
    }

    public string cropName
    {
        get
        {
            return m_cropName.Value;
        }

        // A null value is kept as "", so the getter never returns null after this setter runs;
        // null over an existing "" still flags a change.
        set
        {
            if (value == m_cropName.Value)
                return;

            String name = value ?? "";

            if(UndoVisible)
            {
                m_cropName.Value = name;
                IsDirty = true;
                OnPropertyChanged("cropName");
                return;
            }

            m_cropName.Value = name;
            IsDirty = true;
            OnPropertyChanged("cropName");
        }
    }

    #endregion

    #region Functions -----------------------------------------------------------------------
    /// <summary>
    /// Sets "None" whenever cropName is empty. The change goes through the setter, so the object
    /// becomes dirty.
    /// </summary>
    public void Validate()
    {
        if (this.cropName == null) this.cropName = "None";
        if (this.cropName.Length == 0) this.cropName = "None";
    }

    /// <summary>
    /// Returns true only if obj had no ID match and was appended to
    /// DataAccess.Data.SelectedCropsList; the calling instance is not read. Otherwise the first
    /// match is overwritten with obj's values and any further matches are deleted. Example: count 1
    /// means one in-place update, no deletions, a save and a false result.
    /// </summary>
    public bool AddToList(SelectedCrops obj, bool save)
    {
        System.Collections.Generic.List<SelectedCrops> result = DataAccess.Data.
            SelectedCropsList.FindAll(delegate(SelectedCrops f) { return f.ID.Equals(obj.ID); });
        int count = result.Count;
        if (count == 0)
            DataAccess.Data.SelectedCropsList.Add(obj);
        else
        {
            SelectedCrops update = result[0];
            update = obj.CopyTo(update.ID, update);
        }

        if(count > 0)
        {
            for(int delIndex = 1; delIndex < count; delIndex++)
            {
                DataAccess.Data.Delete(result[delIndex]);
            }
            // Saves whenever a match existed, even with save false; save true adds a second save.
            DataAccess.Data.Save(typeof(SelectedCrops), false);
        }

        if(save) DataAccess.Data.Save(typeof(SelectedCrops), false);

        return (count == 0);
    }

    /// <summary>
    /// Copies ID, farmID and cropName onto obj, creating a new SelectedCrops if obj is null. A
    /// non-empty objID then replaces the copied ID. Only fields that differ mark obj dirty, because
    /// the setters skip equal values.
    /// </summary>
    public SelectedCrops CopyTo(System.Guid objID, SelectedCrops obj)
    {
        if (obj == null) obj = new SelectedCrops();
        obj.ID = ID;
        obj.farmID = farmID;
        obj.cropName = cropName;

        if (!objID.Equals(System.Guid.Empty)) obj.ID = objID;

        return obj;
    }

    #endregion

    #region Overrides -----------------------------------------------------------------------
    public override bool Equals(object obj)
    {
        if (obj == null || GetType() != obj.GetType()) return false;
        // Equal only for the same runtime type with matching ID, farmID and case-sensitive
        // cropName.
        return this.ID == ((SelectedCrops)obj).ID &&
            this.farmID == ((SelectedCrops)obj).farmID &&
            this.cropName == ((SelectedCrops)obj).cropName;
    }

    /// <summary>
    /// ID-only hash; consistent with Equals because equal objects share an ID.
    /// </summary>
    public override int GetHashCode()
    {
        return this.ID.GetHashCode();
    }

    #endregion

    #region Mapper Definition ---------------------------------------------------------------
    private class Mapper : MapperBase<SelectedCrops>
    {
        protected override SelectedCrops Map(IDataRecord record)
        {
            try
            {
                SelectedCrops result = new SelectedCrops();

                string stringValue = null;
                System.Guid guidvalue;

                // A missing column gives a new Guid; anything shorter than the 36-character Guid
                // form, including "" from a null, becomes Guid.Empty.
                try {stringValue = record["ID"].ToString();}
                catch {stringValue = System.Guid.NewGuid().ToString();};
                if(stringValue.Length < 36) {stringValue = System.Guid.Empty.ToString();}
                if(System.Guid.TryParse(stringValue, out guidvalue)) result.ID = guidvalue;

                try {stringValue = record["farmID"].ToString();}
                catch {stringValue = System.Guid.Empty.ToString();};
                if(stringValue.Length < 36) {stringValue = System.Guid.Empty.ToString();}
                if(System.Guid.TryParse(stringValue, out guidvalue)) result.farmID = guidvalue;

                // A null column becomes "" through ToString; only a missing column gives "None".
                try {stringValue = record["cropName"].ToString();}
                catch {stringValue = "None";};
                result.cropName = stringValue;

                // Resets the dirty flag that the property assignments above have set.
                result.IsDirty = false;
                return result;
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Collects one SelectedCrops per row; any exception while mapping aborts the read and
        /// propagates.
        /// </summary>
        public UndoRedoList<SelectedCrops> MapAll(IDataReader reader)
        {
            UndoRedoList<SelectedCrops> result = new UndoRedoList<SelectedCrops>();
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
    public class Reader : SnapPlusReaderBase<SelectedCrops>
    {
        protected override MapperBase<SelectedCrops> GetMapper()
        {
            // Supplies the Mapper that the base reader uses for SelectedCrops rows.
            return new Mapper();
        }

        public Reader() : base() {}
        public Reader(string connectionString) { base.ConnectionString = connectionString; }
    }
    #endregion
}
#endregion SelectedCrops Definition ------------------------------------------------------------

}

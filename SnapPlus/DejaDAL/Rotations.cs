/*
 * Holds one rotation record (an ID, a farm ID, a name and a system flag) with change tracking, and
 * loads such records from a data reader. Each property setter ignores a value equal to the current
 * one; otherwise it stores the value, sets IsDirty and raises a property-change notification.
 * AddToList merges a record into the shared DataAccess.Data.RotationsList by ID. It uses CopyTo to
 * overwrite the first match and deletes any further matches before saving. The nested Reader gives
 * its base class a private Mapper, which builds one Rotations per row, substitutes defaults for
 * unreadable columns and clears IsDirty so loaded rows start clean.
 */
using DejaDAL.Abstract;
using DejaVu;
using DejaVu.Collections.Generic;
using System;
using System.Data;


namespace SnapPlus.DejaDAL
{
#region Rotations Definition ---------------------------------------------------------------
public class Rotations : SnapPlusBase<Rotations>
{
    #region Private Fields ------------------------------------------------------------------
    /// <summary>
    /// Starts true, but both constructors reset it to false, so only later property changes or
    /// explicit assignments mark the object dirty.
    /// </summary>
    private bool m_isDirty = true;

    /// <summary>
    /// Each new instance gets a fresh random ID; the mapper and CopyTo overwrite it when a stored
    /// or source ID is available.
    /// </summary>
    private UndoRedo<System.Guid> m_ID = new UndoRedo<System.Guid>("ID", System.Guid.NewGuid());
    private UndoRedo<System.Guid> m_farmID = new UndoRedo<System.Guid>("farmID", System.Guid.Empty);
    /// <summary>
    /// "missing" is also the text that Validate puts in place of an empty name and that the mapper
    /// uses when the Name column can't be read.
    /// </summary>
    private UndoRedo<string> m_Name = new UndoRedo<string>("Name", "missing");
    private UndoRedo<bool> m_IsSystem = new UndoRedo<bool>("IsSystem", false);

    #endregion

    #region Constructors --------------------------------------------------------------------
	public Rotations()
    {
        _Rotations(true);
    }

    /// <summary>
    /// type becomes UndoVisible; the parameterless constructor passes true.
    /// </summary>
    public Rotations(bool type)
	{
		_Rotations(type);
	}

    /// <summary>
    /// Runs after the field initialisers, so construction itself does not leave the object flagged
    /// as changed.
    /// </summary>
    private void _Rotations(bool type)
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

        // Re-assigning the current ID returns early, with no dirty flag and no notification. The
        // Guid is turned into a string and parsed back, which gives the same value.
        set
        {
            if (value == m_ID.Value)
                return;

            String name = value.ToString();

            // Both branches store the value, set IsDirty and notify, so the result is the same
            // whatever UndoVisible is and even when the new ID is Guid.Empty.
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

        // Same pattern as ID: every real change, including one to Guid.Empty, is stored, flagged
        // dirty and announced as "farmID".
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

    public string Name
    {
        get
        {
            return m_Name.Value;
        }

        // Null is stored as "", so this setter never makes Name null. Assigning null while Name is
        // already "" still counts as a change, because null does not equal "".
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

    public bool IsSystem
    {
        get
        {
            return m_IsSystem.Value;
        }

        set
        {
            if (value == m_IsSystem.Value)
                return;

            if(UndoVisible)
            {
                m_IsSystem.Value = value;
                IsDirty = true;
                OnPropertyChanged("IsSystem");
                return;
            }

            m_IsSystem.Value = value;
            IsDirty = true;
            OnPropertyChanged("IsSystem");
        }
    }

    #endregion

    #region Functions -----------------------------------------------------------------------
    /// <summary>
    /// Replaces an empty Name with "missing" through the setter, so a repair also marks the object
    /// dirty.
    /// </summary>
    public void Validate()
    {
        if (this.Name == null) this.Name = "missing";
        if (this.Name.Length == 0) this.Name = "missing";
    }

    /// <summary>
    /// Merges obj into DataAccess.Data.RotationsList by ID and returns true only when obj was
    /// appended as a new entry; the instance the method is called on is not read. Example: three
    /// entries share obj.ID, so count is 3. The first entry takes obj's values, the other two are
    /// deleted, the list is saved and the result is false.
    /// </summary>
    public bool AddToList(Rotations obj, bool save)
    {
        System.Collections.Generic.List<Rotations> result = DataAccess.Data.
            RotationsList.FindAll(delegate(Rotations f) { return f.ID.Equals(obj.ID); });
        int count = result.Count;
        if (count == 0)
            DataAccess.Data.RotationsList.Add(obj);
        else
        {
            Rotations update = result[0];
            // CopyTo writes into update and returns that same object, so reassigning update only
            // refreshes the local reference.
            update = obj.CopyTo(update.ID, update);
        }

        if(count > 0)
        {
            for(int delIndex = 1; delIndex < count; delIndex++)
            {
                DataAccess.Data.Delete(result[delIndex]);
            }
            // Any match triggers this save even when save is false; with save true the list is
            // then saved a second time.
            DataAccess.Data.Save(typeof(Rotations), false);
        }

        if(save) DataAccess.Data.Save(typeof(Rotations), false);

        return (count == 0);
    }

    /// <summary>
    /// Copies every field onto obj and returns it, creating a new Rotations (UndoVisible true) when
    /// obj is null. A non-empty objID then replaces the copied ID, while CopyTo(Guid.Empty, null)
    /// gives a clone with the same ID. Because the setters skip equal values, only fields that
    /// really differ mark obj dirty.
    /// </summary>
    public Rotations CopyTo(System.Guid objID, Rotations obj)
    {
        if (obj == null) obj = new Rotations();
        obj.ID = ID;
        obj.farmID = farmID;
        obj.Name = Name;
        obj.IsSystem = IsSystem;

        if (!objID.Equals(System.Guid.Empty)) obj.ID = objID;

        return obj;
    }

    #endregion

    #region Overrides -----------------------------------------------------------------------
    /// <summary>
    /// Requires the exact same runtime type and all four fields equal.
    /// </summary>
    public override bool Equals(object obj)
    {
        if (obj == null || GetType() != obj.GetType()) return false;
        return this.ID == ((Rotations)obj).ID &&
            this.farmID == ((Rotations)obj).farmID &&
            this.Name == ((Rotations)obj).Name &&
            this.IsSystem == ((Rotations)obj).IsSystem;
    }

    /// <summary>
    /// Uses only ID, which stays consistent with Equals because objects that compare equal always
    /// share an ID.
    /// </summary>
    public override int GetHashCode()
    {
        return this.ID.GetHashCode();
    }

    #endregion

    #region Mapper Definition ---------------------------------------------------------------
    private class Mapper : MapperBase<Rotations>
    {
        protected override Rotations Map(IDataRecord record)
        {
            try
            {
                Rotations result = new Rotations();

                string stringValue = null;
                System.Guid guidvalue;

                // A missing column makes the lookup throw, and this fallback supplies a new random
                // ID.
                try {stringValue = record["ID"].ToString();}
                catch {stringValue = System.Guid.NewGuid().ToString();};
                // A hyphenated Guid is 36 characters, so shorter text, such as the "" that a
                // database null gives through ToString, becomes Guid.Empty. If TryParse still
                // fails, the constructor's random ID stays.
                if(stringValue.Length < 36) {stringValue = System.Guid.Empty.ToString();}
                if(System.Guid.TryParse(stringValue, out guidvalue)) result.ID = guidvalue;

                try {stringValue = record["farmID"].ToString();}
                catch {stringValue = System.Guid.Empty.ToString();};
                if(stringValue.Length < 36) {stringValue = System.Guid.Empty.ToString();}
                if(System.Guid.TryParse(stringValue, out guidvalue)) result.farmID = guidvalue;

                try {stringValue = record["Name"].ToString();}
                catch {stringValue = "missing";};
                // A null Name column arrives as "" rather than "missing"; only a missing column
                // gets the placeholder.
                result.Name = stringValue;

                try {stringValue = record["IsSystem"].ToString();}
                catch {stringValue = "false";};
                // Convert.ToBoolean accepts "True" or "False" in any letter case. Other text, such
                // as "1" or the "" from a null column, throws a FormatException that propagates
                // out of Map.
                result.IsSystem = System.Convert.ToBoolean(stringValue);

                // The setters above marked the object dirty, so this reset makes a freshly loaded
                // row count as unchanged.
                result.IsDirty = false;
                return result;
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Reads rows until the reader is exhausted; an exception from any row propagates, and the
        /// partly filled list is never returned.
        /// </summary>
        public UndoRedoList<Rotations> MapAll(IDataReader reader)
        {
            UndoRedoList<Rotations> result = new UndoRedoList<Rotations>();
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
    public class Reader : SnapPlusReaderBase<Rotations>
    {
        /// <summary>
        /// Supplies the base reader with the row mapper it needs to turn query results into
        /// Rotations objects.
        /// </summary>
        protected override MapperBase<Rotations> GetMapper()
        {
            return new Mapper();
        }

        public Reader() : base() {}
        /// <summary>
        /// Sets ConnectionString only after the base constructor has run.
        /// </summary>
        public Reader(string connectionString) { base.ConnectionString = connectionString; }
    }
    #endregion
}
#endregion Rotations Definition ------------------------------------------------------------

}

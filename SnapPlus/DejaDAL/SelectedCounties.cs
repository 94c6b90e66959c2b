/*
 * Holds one county selection for a farm: a state FIPS code, a state abbreviation, a county FIPS
 * code and a county name, each kept in an UndoRedo wrapper. Setters ignore unchanged values and
 * otherwise store the value, set IsDirty and raise a property-change notification; a null string
 * is stored as "". AddToList merges a record into DataAccess.Data.SelectedCountiesList by ID:
 * CopyTo updates the first match in place, further matches are deleted and the list is saved. Rows
 * loaded through the nested Reader pass through the private Mapper, which fills each column with a
 * default when it can't be read and then clears IsDirty.
 */
using DejaDAL.Abstract;
using DejaVu;
using DejaVu.Collections.Generic;
using System;
using System.Data;


namespace SnapPlus.DejaDAL
{
#region SelectedCounties Definition ---------------------------------------------------------------
public class SelectedCounties : SnapPlusBase<SelectedCounties>
{
    #region Private Fields ------------------------------------------------------------------
    /// <summary>
    /// Both constructors set this to false, so the initial true is never observed from outside.
    /// </summary>
    private bool m_isDirty = true;

    /// <summary>
    /// A fresh random ID for every new instance; mapping and CopyTo replace it with a stored or
    /// source ID.
    /// </summary>
    private UndoRedo<System.Guid> m_ID = new UndoRedo<System.Guid>("ID", System.Guid.NewGuid());
    private UndoRedo<System.Guid> m_farmID = new UndoRedo<System.Guid>("farmID", System.Guid.Empty);
    /// <summary>
    /// The three code fields default to "", while countyName defaults to "None", the same
    /// placeholder Validate and the mapper use.
    /// </summary>
    private UndoRedo<string> m_stateFIPS = new UndoRedo<string>("stateFIPS", "");
    private UndoRedo<string> m_stateAbbr = new UndoRedo<string>("stateAbbr", "");
    private UndoRedo<string> m_countyFIPS = new UndoRedo<string>("countyFIPS", "");
    private UndoRedo<string> m_countyName = new UndoRedo<string>("countyName", "None");

    #endregion

    #region Constructors --------------------------------------------------------------------
	public SelectedCounties()
    {
        _SelectedCounties(true);
    }

    /// <summary>
    /// type is stored in UndoVisible; the parameterless constructor uses true.
    /// </summary>
    public SelectedCounties(bool type)
	{
		_SelectedCounties(type);
	}

    /// <summary>
    /// Runs after the field initialisers and leaves a new object marked as unchanged.
    /// </summary>
    private void _SelectedCounties(bool type)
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

        // An equal value returns early, so no dirty flag or notification is raised. Formatting the
        // Guid and parsing it back yields the same value.
        set
        {
            if (value == m_ID.Value)
                return;

            String name = value.ToString();

            // Either path stores the value, sets IsDirty and notifies, so UndoVisible and an empty
            // Guid do not change the outcome.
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

        // Follows the ID setter; a change to Guid.Empty is stored and announced like any other.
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

    public string stateFIPS
    {
        get
        {
            return m_stateFIPS.Value;
        }

        // null becomes "", so the stored code is never null. Assigning null while the field
        // already holds "" still marks the object dirty, because null does not equal "".
        set
        {
            if (value == m_stateFIPS.Value)
                return;

            String name = value ?? "";

            if(UndoVisible)
            {
                m_stateFIPS.Value = name;
                IsDirty = true;
                OnPropertyChanged("stateFIPS");
                return;
            }

            m_stateFIPS.Value = name;
            IsDirty = true;
            OnPropertyChanged("stateFIPS");
        }
    }

    public string stateAbbr
    {
        get
        {
            return m_stateAbbr.Value;
        }

        // As with stateFIPS, null is stored as "" and every real change raises "stateAbbr".
        set
        {
            if (value == m_stateAbbr.Value)
                return;

            String name = value ?? "";

            if(UndoVisible)
            {
                m_stateAbbr.Value = name;
                IsDirty = true;
                OnPropertyChanged("stateAbbr");
                return;
            }

            m_stateAbbr.Value = name;
            IsDirty = true;
            OnPropertyChanged("stateAbbr");
        }
    }

    public string countyFIPS
    {
        get
        {
            return m_countyFIPS.Value;
        }

        // Follows the same rule: null is saved as "", and an unchanged value is ignored.
        set
        {
            if (value == m_countyFIPS.Value)
                return;

            String name = value ?? "";

            if(UndoVisible)
            {
                m_countyFIPS.Value = name;
                IsDirty = true;
                OnPropertyChanged("countyFIPS");
                return;
            }

            m_countyFIPS.Value = name;
            IsDirty = true;
            OnPropertyChanged("countyFIPS");
        }
    }

    public string countyName
    {
        get
        {
            return m_countyName.Value;
        }

        // null becomes "" here too, not "None"; only Validate turns an empty name into "None".
        set
        {
            if (value == m_countyName.Value)
                return;

            String name = value ?? "";

            if(UndoVisible)
            {
                m_countyName.Value = name;
                IsDirty = true;
                OnPropertyChanged("countyName");
                return;
            }

            m_countyName.Value = name;
            IsDirty = true;
            OnPropertyChanged("countyName");
        }
    }

    #endregion

    #region Functions -----------------------------------------------------------------------
    /// <summary>
    /// Because the setters already turn null into "", the three null tests only run against
    /// whatever the getters return. The final test is what turns an empty countyName into "None",
    /// and doing so through the setter marks the object dirty.
    /// </summary>
    public void Validate()
    {
        if (this.stateFIPS == null) this.stateFIPS = "";
        if (this.stateAbbr == null) this.stateAbbr = "";
        if (this.countyFIPS == null) this.countyFIPS = "";
        if (this.countyName == null) this.countyName = "None";
        if (this.countyName.Length == 0) this.countyName = "None";
    }

    /// <summary>
    /// Looks up every entry of DataAccess.Data.SelectedCountiesList whose ID equals obj.ID; the
    /// calling instance is not read. With no match, obj itself is appended and the method returns
    /// true. Otherwise the first match takes obj's values, the rest are deleted, and the result is
    /// false. Example: two entries share the ID, count is 2, the second is deleted and the first is
    /// updated.
    /// </summary>
    public bool AddToList(SelectedCounties obj, bool save)
    {
        System.Collections.Generic.List<SelectedCounties> result = DataAccess.Data.
            SelectedCountiesList.FindAll(delegate(SelectedCounties f) { return f.ID.Equals(obj.ID); });
        int count = result.Count;
        if (count == 0)
            DataAccess.Data.SelectedCountiesList.Add(obj);
        else
        {
            SelectedCounties update = result[0];
            // CopyTo mutates update in place and returns it, so this assignment changes only the
            // local variable.
            update = obj.CopyTo(update.ID, update);
        }

        if(count > 0)
        {
            for(int delIndex = 1; delIndex < count; delIndex++)
            {
                DataAccess.Data.Delete(result[delIndex]);
            }
            // Saving here happens whenever a match existed, whatever save says; with save true, a
            // second save follows.
            DataAccess.Data.Save(typeof(SelectedCounties), false);
        }

        if(save) DataAccess.Data.Save(typeof(SelectedCounties), false);

        return (count == 0);
    }

    /// <summary>
    /// Copies all six fields onto obj, creating a new SelectedCounties with UndoVisible true when
    /// obj is null. A non-empty objID then overrides the copied ID, so passing Guid.Empty keeps the
    /// source's ID. The setters skip equal values, so only differing fields mark obj dirty.
    /// </summary>
    public SelectedCounties CopyTo(System.Guid objID, SelectedCounties obj)
    {
        if (obj == null) obj = new SelectedCounties();
        obj.ID = ID;
        obj.farmID = farmID;
        obj.stateFIPS = stateFIPS;
        obj.stateAbbr = stateAbbr;
        obj.countyFIPS = countyFIPS;
        obj.countyName = countyName;

        if (!objID.Equals(System.Guid.Empty)) obj.ID = objID;

        return obj;
    }

    #endregion

    #region Overrides -----------------------------------------------------------------------
    /// <summary>
    /// Requires the same runtime type and equality of all six fields; the string fields are
    /// compared with ordinal, case-sensitive ==.
    /// </summary>
    public override bool Equals(object obj)
    {
        if (obj == null || GetType() != obj.GetType()) return false;
        return this.ID == ((SelectedCounties)obj).ID &&
            this.farmID == ((SelectedCounties)obj).farmID &&
            this.stateFIPS == ((SelectedCounties)obj).stateFIPS &&
            this.stateAbbr == ((SelectedCounties)obj).stateAbbr &&
            this.countyFIPS == ((SelectedCounties)obj).countyFIPS &&
            this.countyName == ((SelectedCounties)obj).countyName;
    }

    /// <summary>
    /// Only ID feeds the hash; equal objects always share an ID, so this matches Equals.
    /// </summary>
    public override int GetHashCode()
    {
        return this.ID.GetHashCode();
    }

    #endregion

    #region Mapper Definition ---------------------------------------------------------------
    private class Mapper : MapperBase<SelectedCounties>
    {
        /// <summary>
        /// Builds one SelectedCounties from the current row. A column that can't be looked up
        /// throws and falls back to a default, while a database null becomes "" through ToString.
        /// </summary>
        protected override SelectedCounties Map(IDataRecord record)
        {
            try
            {
                SelectedCounties result = new SelectedCounties();

                string stringValue = null;
                System.Guid guidvalue;

                // A missing ID column gets a new random Guid here; text under 36 characters, such
                // as "" from a null, is then forced to Guid.Empty.
                try {stringValue = record["ID"].ToString();}
                catch {stringValue = System.Guid.NewGuid().ToString();};
                if(stringValue.Length < 36) {stringValue = System.Guid.Empty.ToString();}
                if(System.Guid.TryParse(stringValue, out guidvalue)) result.ID = guidvalue;

                // A missing or short farmID becomes Guid.Empty; if TryParse rejects a 36-or-longer
                // string, farmID keeps its default, Guid.Empty.
                try {stringValue = record["farmID"].ToString();}
                catch {stringValue = System.Guid.Empty.ToString();};
                if(stringValue.Length < 36) {stringValue = System.Guid.Empty.ToString();}
                if(System.Guid.TryParse(stringValue, out guidvalue)) result.farmID = guidvalue;

                try {stringValue = record["stateFIPS"].ToString();}
                catch {stringValue = "";};
                result.stateFIPS = stringValue;

                try {stringValue = record["stateAbbr"].ToString();}
                catch {stringValue = "";};
                result.stateAbbr = stringValue;

                try {stringValue = record["countyFIPS"].ToString();}
                catch {stringValue = "";};
                result.countyFIPS = stringValue;

                // A null countyName column yields "" here, not "None"; only a missing column
                // receives the placeholder.
                try {stringValue = record["countyName"].ToString();}
                catch {stringValue = "None";};
                result.countyName = stringValue;

                // Clears the dirty flag that the setter calls above have set, so the loaded record
                // starts unchanged.
                result.IsDirty = false;
                return result;
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Adds one mapped object per row. The first row that fails stops the loop, and the
        /// exception reaches the caller with no list returned.
        /// </summary>
        public UndoRedoList<SelectedCounties> MapAll(IDataReader reader)
        {
            UndoRedoList<SelectedCounties> result = new UndoRedoList<SelectedCounties>();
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
    public class Reader : SnapPlusReaderBase<SelectedCounties>
    {
        /// <summary>
        /// Gives the base reader the private Mapper that converts rows into SelectedCounties.
        /// </summary>
        protected override MapperBase<SelectedCounties> GetMapper()
        {
            return new Mapper();
        }

        public Reader() : base() {}
        /// <summary>
        /// Assigns the connection string after the base constructor has run.
        /// </summary>
        public Reader(string connectionString) { base.ConnectionString = connectionString; }
    }
    #endregion
}
#endregion SelectedCounties Definition ------------------------------------------------------------

}

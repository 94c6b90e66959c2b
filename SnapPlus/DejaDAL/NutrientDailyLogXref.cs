/*
 * Holds one record linking a farm, a daily log and a nutrient application with its crop year,
 * season, import details, amount applied and two flags, and moves it between database rows and the
 * shared in-memory list. Values sit in UndoRedo holders behind setters that act only on a real
 * change: they store the value, set IsDirty and raise a property-changed notification. The nested
 * Reader supplies the private Mapper, which builds one object per row, falls back to defaults for
 * unreadable columns and clears the dirty flag at the end. AddToList merges an object into
 * DataAccess.Data.NutrientDailyLogXrefList by ID, using CopyTo to overwrite an existing entry.
 */
namespace SnapPlus.DejaDAL
{
    using System;
    using System.Collections.Generic;
    using System.Data;

    using DejaVu;
    using DejaVu.Collections.Generic;
    using global::DejaDAL.Abstract;


    using global::SnapPlus.Abstract;

    public class NutrientDailyLogXref  : SnapPlusBase<global::SnapPlus.DejaDAL.NutrientDailyLogXref>
    {
        /// <summary>
        /// The constructor sets this back to false at once, so a new object starts clean and
        /// becomes dirty only when a setter stores a changed value.
        /// </summary>
        private bool m_isDirty = true;  //by default, all objects need to be saved at outset -- they do not exist in database file yet

        /// <summary>
        /// Each new instance gets a fresh random ID; the other starting values here are also what
        /// the Mapper stores when a column cannot be read, and the string ones are what Validate
        /// restores.
        /// </summary>
        private UndoRedo<System.Guid> m_ID = new UndoRedo<System.Guid>("ID", System.Guid.NewGuid());
        private UndoRedo<System.Guid> m_farmID = new UndoRedo<System.Guid>("farmID", System.Guid.Empty);
        private UndoRedo<System.Guid> m_dailyLogID = new UndoRedo<System.Guid>("dailyLogID", System.Guid.Empty);
        private UndoRedo<System.Guid> m_nutrientAppID = new UndoRedo<System.Guid>("nutrientAppID", System.Guid.Empty);
        private UndoRedo<Int32> m_CropYear = new UndoRedo<Int32>("CropYear", 0);
        private UndoRedo<String> m_Season = new UndoRedo<String>("Season", "Fall");
        private UndoRedo<string> m_ImportDate = new UndoRedo<string>("ImportDate", "1980-01-01");
        private UndoRedo<string> m_UserName = new UndoRedo<string>("UserName", "missing");
        private UndoRedo<Double> m_TotalApplied = new UndoRedo<Double>("TotalApplied", 0);
        private UndoRedo<String> m_Notes = new UndoRedo<String>("Notes", "");
        private UndoRedo<Boolean> m_IsActual = new UndoRedo<Boolean>("IsActual", false);
        private UndoRedo<Boolean> m_IsActive = new UndoRedo<Boolean>("IsActive", true);

        public NutrientDailyLogXref() { _NutrientDailyLogXref(true); }
        public NutrientDailyLogXref(bool type) { _NutrientDailyLogXref(type); }
        /// <summary>
        /// Both constructors route here, and the parameterless one turns UndoVisible on.
        /// </summary>
        private void _NutrientDailyLogXref(bool type)
        {
            IsDirty = false;
            UndoVisible = type;
        }

        #region public properties
        /// <summary>
        /// Every setter tests this flag, but both of its branches do the same work, so it does not
        /// change what a setter stores.
        /// </summary>
        public bool UndoVisible { get; set; }

        public bool IsDirty
        {
            get { return m_isDirty; }
            set { m_isDirty = value; }
        }

        public System.Guid ID
        {
            get { return m_ID.Value; }
            set
            {
                // Assigning the ID the object already holds does nothing: IsDirty keeps its value
                // and no notification fires.
                if (value != m_ID.Value)
                {
                    // Formatting to the 36-character string and parsing it back with Guid.Parse
                    // yields the same Guid, so the stored value equals the one assigned,
                    // Guid.Empty included.
                    System.String st = value.ToString();

                    if (UndoVisible == true && st != System.Guid.Empty.ToString())
                    {
                        m_ID.Value = System.Guid.Parse(st);
                        IsDirty = true;
                        OnPropertyChanged("ID");
                    }
                    else
                    {
                        m_ID.Value = System.Guid.Parse(st);
                        IsDirty = true;
                        OnPropertyChanged("ID");
                    }
                }
            }
        }

        public System.Guid farmID
        {
            get { return m_farmID.Value; }
            set
            {
                // Same change-only rule as ID; Guid.Empty is accepted, and it is what the Mapper
                // stores when this column is missing or empty.
                if (value != m_farmID.Value)
                {
                    System.String st = value.ToString();

                    if (UndoVisible == true && st != System.Guid.Empty.ToString())
                    {
                        m_farmID.Value = System.Guid.Parse(st);
                        IsDirty = true;
                        OnPropertyChanged("farmID");
                    }
                    else
                    {
                        m_farmID.Value = System.Guid.Parse(st);
                        IsDirty = true;
                        OnPropertyChanged("farmID");
                    }
                }
            }
        }

        public System.Guid dailyLogID
        {
            get { return m_dailyLogID.Value; }
            set
            {
                if (value != m_dailyLogID.Value)
                {
                    System.String st = value.ToString();

                    if (UndoVisible == true && st != System.Guid.Empty.ToString())
                    {
                        m_dailyLogID.Value = System.Guid.Parse(st);
                        IsDirty = true;
                        OnPropertyChanged("dailyLogID");
                    }
                    else
                    {
                        m_dailyLogID.Value = System.Guid.Parse(st);
                        IsDirty = true;
                        OnPropertyChanged("dailyLogID");
                    }
                }
            }
        }

        public System.Guid nutrientAppID
        {
            get { return m_nutrientAppID.Value; }
            set
            {
                if (value != m_nutrientAppID.Value)
                {
                    System.String st = value.ToString();

                    if (UndoVisible == true && st != System.Guid.Empty.ToString())
                    {
                        m_nutrientAppID.Value = System.Guid.Parse(st);
                        IsDirty = true;
                        OnPropertyChanged("nutrientAppID");
                    }
                    else
                    {
                        m_nutrientAppID.Value = System.Guid.Parse(st);
                        IsDirty = true;
                        OnPropertyChanged("nutrientAppID");
                    }
                }
            }
        }

        public Int32 CropYear
        {
            get { return m_CropYear.Value; }
            set
            {
                // Any int is stored as given with no range check; 0 is both the default and the
                // Mapper's value for an empty column.
                if (value != m_CropYear.Value)
                {
                    if (UndoVisible == true)
                    {
                        m_CropYear.Value = value;
                        IsDirty = true;
                        OnPropertyChanged("CropYear");
                    }
                    else
                    {
                        m_CropYear.Value = value;
                        IsDirty = true;
                        OnPropertyChanged("CropYear");
                    }
                }
            }
        }

        public String Season
        {
            get { return m_Season.Value; }
            set
            {
                // The test uses the raw value before null becomes "", so assigning null while the
                // field already holds "" still stores "", marks the object dirty and raises the
                // notification.
                if (value != m_Season.Value)
                {
                    System.String st = value == null ? "" : value;

                    if (UndoVisible == true)
                    {
                        m_Season.Value = st;
                        IsDirty = true;
                        OnPropertyChanged("Season");
                    }
                    else
                    {
                        m_Season.Value = st;
                        IsDirty = true;
                        OnPropertyChanged("Season");
                    }
                }
            }
        }

        public String ImportDate
        {
            get { return m_ImportDate.Value; }
            set
            {
                // Kept as plain text; no date format is checked here or in Validate, which only
                // replaces an empty value.
                if (value != m_ImportDate.Value)
                {
                    System.String st = value == null ? "" : value;

                    if (UndoVisible == true)
                    {
                        m_ImportDate.Value = st;
                        IsDirty = true;
                        OnPropertyChanged("ImportDate");
                    }
                    else
                    {
                        m_ImportDate.Value = st;
                        IsDirty = true;
                        OnPropertyChanged("ImportDate");
                    }
                }
            }
        }

        public String UserName
        {
            get { return m_UserName.Value; }
            set
            {
                if (value != m_UserName.Value)
                {
                    System.String st = value == null ? "" : value;

                    if (UndoVisible == true)
                    {
                        m_UserName.Value = st;
                        IsDirty = true;
                        OnPropertyChanged("UserName");
                    }
                    else
                    {
                        m_UserName.Value = st;
                        IsDirty = true;
                        OnPropertyChanged("UserName");
                    }
                }
            }
        }

        public Double TotalApplied
        {
            get { return m_TotalApplied.Value; }
            set
            {
                // Exact double comparison, so any tiny difference counts as a change; assigning
                // NaN always counts as a change because NaN never equals itself.
                if (value != m_TotalApplied.Value)
                {
                    if (UndoVisible == true)
                    {
                        m_TotalApplied.Value = value;
                        IsDirty = true;
                        OnPropertyChanged("TotalApplied");
                    }
                    else
                    {
                        m_TotalApplied.Value = value;
                        IsDirty = true;
                        OnPropertyChanged("TotalApplied");
                    }
                }
            }
        }

        public String Notes
        {
            get { return m_Notes.Value; }
            set
            {
                if (value != m_Notes.Value)
                {
                    System.String st = value == null ? "" : value;

                    if (UndoVisible == true)
                    {
                        m_Notes.Value = st;
                        IsDirty = true;
                        OnPropertyChanged("Notes");
                    }
                    else
                    {
                        m_Notes.Value = st;
                        IsDirty = true;
                        OnPropertyChanged("Notes");
                    }
                }
            }
        }

        public Boolean IsActual
        {
            get { return m_IsActual.Value; }
            set
            {
                if (value != m_IsActual.Value)
                {
                    if (UndoVisible == true)
                    {
                        m_IsActual.Value = value;
                        IsDirty = true;
                        OnPropertyChanged("IsActual");
                    }
                    else
                    {
                        m_IsActual.Value = value;
                        IsDirty = true;
                        OnPropertyChanged("IsActual");
                    }
                }
            }
        }

        public Boolean IsActive
        {
            get { return m_IsActive.Value; }
            set
            {
                // Defaults to true, unlike IsActual, and the Mapper gives an empty column the same
                // true.
                if (value != m_IsActive.Value)
                {
                    if (UndoVisible == true)
                    {
                        m_IsActive.Value = value;
                        IsDirty = true;
                        OnPropertyChanged("IsActive");
                    }
                    else
                    {
                        m_IsActive.Value = value;
                        IsDirty = true;
                        OnPropertyChanged("IsActive");
                    }
                }
            }
        }
        #endregion

        #region Helper Functions
        /// <summary>
        /// Each replacement goes through a setter, so it marks the object dirty. For example, a row
        /// whose Season column is null loads as "" and stays that way until this call sets it to
        /// "Fall".
        /// </summary>
        public void Validate()
        {
            if (Season == null) Season = "Fall"; if (Season.Length == 0) Season = "Fall";
            if (ImportDate == null) ImportDate = "1980-01-01"; if (ImportDate.Length == 0) ImportDate = "1980-01-01";
            if (UserName == null) UserName = "missing"; if (UserName.Length == 0) UserName = "missing";
            if (Notes == null) Notes = "";
        }
        /// <summary>
        /// Works only on obj and the shared list, not on the instance it is called on. Entries are
        /// matched by ID; with no match obj itself is added, otherwise obj's values are copied into
        /// the first match.
        /// </summary>
        public Boolean AddToList(NutrientDailyLogXref obj, Boolean save)
        {
            List<NutrientDailyLogXref> found = DataAccess.Data.NutrientDailyLogXrefList.FindAll(delegate(NutrientDailyLogXref f) { return f.ID.Equals(obj.ID); });
            Int32 cnt = found.Count;
            if (cnt == 0)
            {
                DataAccess.Data.NutrientDailyLogXrefList.Add(obj);
            }
            else
            {
                NutrientDailyLogXref parm = found[0];
                // CopyTo writes into the list entry in place and returns that same object, so the
                // list keeps its original entry with the new values.
                parm = obj.CopyTo(parm.ID, parm);
            }
            // Every match after the first is deleted and the type saved, leaving one entry per ID.
            // Example: three matches mean found[0] is updated, found[1] and found[2] are deleted,
            // and Save runs; with save also true, Save runs twice.
            if (cnt > 0)
            {
                for (Int32 i = 1; i < cnt; i++) { DataAccess.Data.Delete(found[i]); }
                DataAccess.Data.Save(typeof(NutrientDailyLogXref), false);
            }
            if (save == true) DataAccess.Data.Save(typeof(NutrientDailyLogXref), false);
            
            // True means obj was new to the list; false means an existing entry was updated.
            return (cnt == 0);
        }

        /// <summary>
        /// Copies each stored property into obj through its setters, so the target becomes dirty
        /// and raises a notification for every value that differs; UndoVisible and IsDirty are not
        /// copied. A null obj is replaced by a fresh instance. objID then decides the final ID:
        /// Guid.Empty keeps this.ID, any other Guid overrides it, which is how AddToList keeps the
        /// existing entry's ID.
        /// </summary>
        public NutrientDailyLogXref CopyTo(System.Guid objID, NutrientDailyLogXref obj)
        {
            if (obj == null) obj = new NutrientDailyLogXref();

            obj.ID = this.ID;
            obj.farmID = this.farmID;
            obj.dailyLogID = this.dailyLogID;
            obj.nutrientAppID = this.nutrientAppID;
            obj.CropYear = this.CropYear;
            obj.Season = this.Season;
            obj.ImportDate = this.ImportDate;
            obj.UserName = this.UserName;
            obj.TotalApplied = this.TotalApplied;
            obj.Notes = this.Notes;
            obj.IsActual = this.IsActual;
            obj.IsActive = this.IsActive;

            if (!objID.Equals(System.Guid.Empty)) obj.ID = objID;

            return obj;
        }
        /// <summary>
        /// Equal only when both are exactly this type and all twelve stored properties match;
        /// IsDirty and UndoVisible are ignored, and a NaN TotalApplied makes an object unequal even
        /// to itself.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj == null || GetType() != obj.GetType()) return false;

            return (this.ID == ((NutrientDailyLogXref)obj).ID) && (this.farmID == ((NutrientDailyLogXref)obj).farmID) && (this.dailyLogID == ((NutrientDailyLogXref)obj).dailyLogID) && (this.nutrientAppID == ((NutrientDailyLogXref)obj).nutrientAppID) && (this.CropYear == ((NutrientDailyLogXref)obj).CropYear) && (this.Season == ((NutrientDailyLogXref)obj).Season) && (this.ImportDate == ((NutrientDailyLogXref)obj).ImportDate) && (this.UserName == ((NutrientDailyLogXref)obj).UserName) && (this.TotalApplied == ((NutrientDailyLogXref)obj).TotalApplied) && (this.Notes == ((NutrientDailyLogXref)obj).Notes) && (this.IsActual == ((NutrientDailyLogXref)obj).IsActual) && (this.IsActive == ((NutrientDailyLogXref)obj).IsActive);
        }
        /// <summary>
        /// Uses ID alone, which agrees with Equals because equal objects share an ID. Changing ID
        /// while the object sits in a hashed collection changes its hash.
        /// </summary>
        public override int GetHashCode()
        {
            return ID.GetHashCode();
        }
        #endregion

        #region Mapper
        /// <summary>
        /// Turns database rows into objects; reached only through Reader.GetMapper because the
        /// class is private.
        /// </summary>
        private class Mapper : MapperBase<NutrientDailyLogXref>
        {
            /// <summary>
            /// Map a single value from the datareader
            /// </summary>
            protected override NutrientDailyLogXref Map(IDataRecord record)
            {
                try
                {
                    // The parameterless constructor gives every loaded object UndoVisible on and
                    // the defaults that stay in place when a column cannot be parsed.
                    global::SnapPlus.DejaDAL.NutrientDailyLogXref _con = new global::SnapPlus.DejaDAL.NutrientDailyLogXref();
                    String st = null;
                    Guid ok;

                    // If reading ID throws, a fresh random ID is used. Text shorter than 36
                    // characters, such as the "" from a null column or a 32-digit form without
                    // hyphens, becomes Guid.Empty, which the setter stores over the constructor's
                    // random ID. Text of 36 or more characters that fails TryParse leaves the
                    // random ID in place.
                    try { st = record["ID"].ToString(); } catch { st = System.Guid.NewGuid().ToString(); } if (st.Length < 36) st = System.Guid.Empty.ToString();
                    if (System.Guid.TryParse(st, out ok) == true) _con.ID = ok;
                     
                    // Same rules for the linked IDs, except that a failed read falls back to
                    // Guid.Empty instead of a new Guid.
                    try { st = record["farmID"].ToString(); } catch { st = System.Guid.Empty.ToString(); } if (st.Length < 36) st = System.Guid.Empty.ToString();
                    if (System.Guid.TryParse(st, out ok) == true) _con.farmID = ok;
                     
                    try { st = record["dailyLogID"].ToString(); } catch { st = System.Guid.Empty.ToString(); } if (st.Length < 36) st = System.Guid.Empty.ToString();
                    if (System.Guid.TryParse(st, out ok) == true) _con.dailyLogID = ok;
                     
                    try { st = record["nutrientAppID"].ToString(); } catch { st = System.Guid.Empty.ToString(); } if (st.Length < 36) st = System.Guid.Empty.ToString();
                    if (System.Guid.TryParse(st, out ok) == true) _con.nutrientAppID = ok;

                    // Empty text from a null column becomes 0; other non-numeric text makes
                    // Convert.ToInt32 throw, and that exception leaves Map and MapAll and ends the
                    // read.
                    try { st = record["CropYear"].ToString(); } catch { st = "0"; } if (st == "") st = "0";
                    _con.CropYear = System.Convert.ToInt32(st);

                    // Only a failed read gets "Fall"; a null column gives "", which the setter
                    // stores, so the object holds an empty Season until Validate runs.
                    try { st = record["Season"].ToString(); } catch { st = "Fall"; }
                    _con.Season = st;

                    try { st = record["ImportDate"].ToString(); } catch { st = "1980-01-01"; }
                    _con.ImportDate = st;

                    try { st = record["UserName"].ToString(); } catch { st = "missing"; }
                    _con.UserName = st;

                    try { st = record["TotalApplied"].ToString(); } catch { st = "0"; } if (st == "") st = "0";
                    _con.TotalApplied = System.Convert.ToDouble(st);

                    try { st = record["Notes"].ToString(); } catch { st = ""; }
                    _con.Notes = st;

                    // Convert.ToBoolean only accepts "True" or "False" in any case, so a DBNull
                    // ("") falls back to the default and a stored 0/1 is turned into text first.
                    try { st = record["IsActual"].ToString(); } catch { st = "false"; } if (st == "" || st == "0") st = "false"; else if (st == "1") st = "true";
                    _con.IsActual = System.Convert.ToBoolean(st);

                    // Same handling as IsActual with the opposite default: a failed read, an empty
                    // value or "1" gives true, "0" gives false, and other text such as "2" throws.
                    try { st = record["IsActive"].ToString(); } catch { st = "true"; } if (st == "" || st == "1") st = "true"; else if (st == "0") st = "false";
                    _con.IsActive = System.Convert.ToBoolean(st);

                    // The setters marked the object dirty while it was filled; clearing the flag
                    // makes a freshly loaded row count as unchanged.
                    _con.IsDirty = false;
                    return _con;
                }
                catch { throw; }
            }

            /// <summary>
            /// Map all the values from the reader into a collection
            /// </summary>
            public UndoRedoList<NutrientDailyLogXref> MapAll(IDataReader reader)
            {
                // Rows are mapped in reader order, and an empty reader yields an empty list; an
                // exception from any row propagates, so no partial list is returned.
                UndoRedoList<NutrientDailyLogXref> items = new UndoRedoList<NutrientDailyLogXref>();

                while (reader.Read())
                {
                    try { items.Add(this.Map(reader)); } catch { throw; }
                }
                return items;
            }   
        }
        #endregion

        #region Reader
        /// <summary>
        /// Hands the private Mapper to SnapPlusReaderBase. The parameterless constructor leaves
        /// ConnectionString as the base sets it, and the other assigns the given string.
        /// </summary>
        public class Reader : SnapPlusReaderBase<NutrientDailyLogXref>
        {
            protected override MapperBase<NutrientDailyLogXref> GetMapper()
            {
                return new NutrientDailyLogXref.Mapper();
            }
            public Reader()
            {
            }
            public Reader(string connectionString)
            {
                base.ConnectionString = connectionString;
            }
        }
        #endregion
    }
}

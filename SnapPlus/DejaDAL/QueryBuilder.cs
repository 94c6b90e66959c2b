/*
 * Holds one stored query record (an ID, a group ID, the query text and a name) and moves it
 * between database rows and the shared QueryBuilderList. It follows the same pattern as
 * NutrientDailyLogXref: setters act only on a real change, store through UndoRedo holders, set
 * IsDirty and raise a property-changed notification. The nested Reader hands out a private Mapper
 * that fills one object per row and clears the dirty flag, and AddToList merges by ID through
 * CopyTo. The query text is only stored and compared here, never run.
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

    public class QueryBuilder  : SnapPlusBase<global::SnapPlus.DejaDAL.QueryBuilder>
    {
        /// <summary>
        /// The constructor resets this to false, so an object becomes dirty only after a setter
        /// stores a changed value.
        /// </summary>
        private bool m_isDirty = true;  //by default, all objects need to be saved at outset -- they do not exist in database file yet

        /// <summary>
        /// Only ID gets a non-empty default, a fresh random Guid per instance; the Mapper falls
        /// back to these same values for unreadable columns.
        /// </summary>
        private UndoRedo<System.Guid> m_ID = new UndoRedo<System.Guid>("ID", System.Guid.NewGuid());
        private UndoRedo<System.Guid> m_groupID = new UndoRedo<System.Guid>("groupID", System.Guid.Empty);
        private UndoRedo<String> m_Query = new UndoRedo<String>("Query", "");
        private UndoRedo<String> m_Name = new UndoRedo<String>("Name", "");

        public QueryBuilder() { _QueryBuilder(true); }
        public QueryBuilder(bool type) { _QueryBuilder(type); }
        /// <summary>
        /// The parameterless constructor turns UndoVisible on.
        /// </summary>
        private void _QueryBuilder(bool type)
        {
            IsDirty = false;
            UndoVisible = type;
        }

        #region public properties
        /// <summary>
        /// Tested by every setter, but both branches store the same value, so it does not change
        /// the result.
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
                // Assigning the current ID does nothing; a different one, Guid.Empty included, is
                // stored unchanged after the string round trip.
                if (value != m_ID.Value)
                {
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

        public System.Guid groupID
        {
            get { return m_groupID.Value; }
            set
            {
                // Guid.Empty is accepted and is what the Mapper stores for a missing or empty
                // groupID column.
                if (value != m_groupID.Value)
                {
                    System.String st = value.ToString();

                    if (UndoVisible == true && st != System.Guid.Empty.ToString())
                    {
                        m_groupID.Value = System.Guid.Parse(st);
                        IsDirty = true;
                        OnPropertyChanged("groupID");
                    }
                    else
                    {
                        m_groupID.Value = System.Guid.Parse(st);
                        IsDirty = true;
                        OnPropertyChanged("groupID");
                    }
                }
            }
        }

        public String Query
        {
            get { return m_Query.Value; }
            set
            {
                // Null is compared before becoming "", so assigning null over an empty Query still
                // marks the object dirty.
                if (value != m_Query.Value)
                {
                    System.String st = value == null ? "" : value;

                    if (UndoVisible == true)
                    {
                        m_Query.Value = st;
                        IsDirty = true;
                        OnPropertyChanged("Query");
                    }
                    else
                    {
                        m_Query.Value = st;
                        IsDirty = true;
                        OnPropertyChanged("Query");
                    }
                }
            }
        }

        public String Name
        {
            get { return m_Name.Value; }
            set
            {
                if (value != m_Name.Value)
                {
                    System.String st = value == null ? "" : value;

                    if (UndoVisible == true)
                    {
                        m_Name.Value = st;
                        IsDirty = true;
                        OnPropertyChanged("Name");
                    }
                    else
                    {
                        m_Name.Value = st;
                        IsDirty = true;
                        OnPropertyChanged("Name");
                    }
                }
            }
        }
        #endregion

        #region Helper Functions
        /// <summary>
        /// Unlike NutrientDailyLogXref.Validate, no default replaces an empty Query or Name, so ""
        /// is a valid stored value for both.
        /// </summary>
        public void Validate()
        {
            if (Query == null) Query = "";
            if (Name == null) Name = "";
        }
        /// <summary>
        /// Matches list entries by obj's ID: with none, obj is added and true is returned;
        /// otherwise the first match gets obj's values, keeping its own ID, and the result is
        /// false.
        /// </summary>
        public Boolean AddToList(QueryBuilder obj, Boolean save)
        {
            List<QueryBuilder> found = DataAccess.Data.QueryBuilderList.FindAll(delegate(QueryBuilder f) { return f.ID.Equals(obj.ID); });
            Int32 cnt = found.Count;
            if (cnt == 0)
            {
                DataAccess.Data.QueryBuilderList.Add(obj);
            }
            else
            {
                QueryBuilder parm = found[0];
                parm = obj.CopyTo(parm.ID, parm);
            }
            if (cnt > 0)
            {
                // Later matches are deleted and the type saved. Example: two matches mean found[1]
                // is deleted; with save true, Save then runs a second time.
                for (Int32 i = 1; i < cnt; i++) { DataAccess.Data.Delete(found[i]); }
                DataAccess.Data.Save(typeof(QueryBuilder), false);
            }
            if (save == true) DataAccess.Data.Save(typeof(QueryBuilder), false);
            
            return (cnt == 0);
        }

        /// <summary>
        /// Copies all four properties through the setters, marking the target dirty for each
        /// change; a null obj becomes a new instance, and a non-empty objID overrides the copied
        /// ID.
        /// </summary>
        public QueryBuilder CopyTo(System.Guid objID, QueryBuilder obj)
        {
            if (obj == null) obj = new QueryBuilder();

            obj.ID = this.ID;
            obj.groupID = this.groupID;
            obj.Query = this.Query;
            obj.Name = this.Name;

            if (!objID.Equals(System.Guid.Empty)) obj.ID = objID;

            return obj;
        }
        /// <summary>
        /// Equal only when the types match exactly and all four stored properties match; IsDirty
        /// and UndoVisible are ignored.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj == null || GetType() != obj.GetType()) return false;

            return (this.ID == ((QueryBuilder)obj).ID) && (this.groupID == ((QueryBuilder)obj).groupID) && (this.Query == ((QueryBuilder)obj).Query) && (this.Name == ((QueryBuilder)obj).Name);
        }
        /// <summary>
        /// ID alone, which agrees with Equals because equal objects share an ID.
        /// </summary>
        public override int GetHashCode()
        {
            return ID.GetHashCode();
        }
        #endregion

        #region Mapper
        private class Mapper : MapperBase<QueryBuilder>
        {
            /// <summary>
            /// Map a single value from the datareader
            /// </summary>
            protected override QueryBuilder Map(IDataRecord record)
            {
                try
                {
                    global::SnapPlus.DejaDAL.QueryBuilder _con = new global::SnapPlus.DejaDAL.QueryBuilder();
                    String st = null;
                    Guid ok;

                    // A failed read gives a random ID; text under 36 characters, such as the ""
                    // from a null column, becomes Guid.Empty and replaces the constructor's ID.
                    try { st = record["ID"].ToString(); } catch { st = System.Guid.NewGuid().ToString(); } if (st.Length < 36) st = System.Guid.Empty.ToString();
                    if (System.Guid.TryParse(st, out ok) == true) _con.ID = ok;
                     
                    try { st = record["groupID"].ToString(); } catch { st = System.Guid.Empty.ToString(); } if (st.Length < 36) st = System.Guid.Empty.ToString();
                    if (System.Guid.TryParse(st, out ok) == true) _con.groupID = ok;

                    // A null Query or Name column reads as "" and is stored as empty text.
                    try { st = record["Query"].ToString(); } catch { st = ""; }
                    _con.Query = st;

                    try { st = record["Name"].ToString(); } catch { st = ""; }
                    _con.Name = st;

                    // Loading went through the setters, which marked the object dirty; clearing
                    // the flag makes a loaded row count as unchanged.
                    _con.IsDirty = false;
                    return _con;
                }
                catch { throw; }
            }

            /// <summary>
            /// Map all the values from the reader into a collection
            /// </summary>
            public UndoRedoList<QueryBuilder> MapAll(IDataReader reader)
            {
                // Rows are mapped in reader order; an exception from any row propagates, so no
                // partial list is returned.
                UndoRedoList<QueryBuilder> items = new UndoRedoList<QueryBuilder>();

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
        /// Supplies the private Mapper to SnapPlusReaderBase; only the second constructor sets
        /// ConnectionString.
        /// </summary>
        public class Reader : SnapPlusReaderBase<QueryBuilder>
        {
            protected override MapperBase<QueryBuilder> GetMapper()
            {
                return new QueryBuilder.Mapper();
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

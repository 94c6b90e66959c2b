/*
 * Holds a named query text with a group ID and moves it between data rows, the shared in-memory
 * list and saved storage. A private Mapper, reached through the nested Reader, builds instances
 * from IDataRecord rows and clears IsDirty afterwards, while every setter raises it. AddToList
 * merges by ID into BasicDataAccess.Data.QueryBuilderList, updating the first match in place
 * through CopyTo and deleting any further duplicates.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;
using SnapPlus.Abstract;
using BasicDAL.Abstract;
using DejaVu;
using SnapPlus.Utility;
using static SnapPlus.Logging.Syslog;

namespace SnapPlus.BasicDAL
{
    public class QueryBuilder : SnapPlusBase<QueryBuilder>
    {
        #region "Constructors"
        public QueryBuilder() { }
        #endregion
        #region "Members"
        /// <summary>
        /// True for new instances; only the Mapper clears it after loading a row.
        /// </summary>
        private bool m_isDirty = true;

        private Guid m_ID = Guid.NewGuid();
        private Guid m_groupID;
        private string m_Query= "";
        private string m_Name= "";
        #endregion
        #region "DAL Properties"
        public bool IsDirty { get { return m_isDirty; } set { m_isDirty = value; } }
        public Guid ID
        {
            get { return m_ID; }
            set
            {
                string tmp = value.ToString();
                m_ID = Guid.Parse(tmp);
                IsDirty = true;
            }
        }
        public Guid groupID
        {
            get { return m_groupID; }
            set
            {
                string tmp = value.ToString();
                m_groupID = Guid.Parse(tmp);
                IsDirty = true;
            }
        }
        public string Query
        {
            get { return m_Query; }
            set
            {
                string tmp = value;
                if (tmp == null) { tmp = ""; }
                m_Query = tmp;
                IsDirty = true;
            }
        }
        public string Name
        {
            get { return m_Name; }
            set
            {
                string tmp = value;
                if (tmp == null) { tmp = ""; }
                m_Name = tmp;
                IsDirty = true;
            }
        }

        #endregion

        public void Validate()
        {
            if (this.Query == null) { this.Query = ""; }
            if (this.Name == null) { this.Name = ""; }
        }
        public bool AddToList(QueryBuilder obj, bool save)
        {
            List<QueryBuilder> subset = new List<QueryBuilder>();
            // Entries are matched on ID alone, so two objects with different IDs are always kept
            // side by side.
            subset = BasicDataAccess.Data.QueryBuilderList.FindAll(f => f.ID.Equals(obj.ID));
            int count = subset.Count;
            if (count == 0) 
            {
                BasicDataAccess.Data.QueryBuilderList.Add(obj);
            }
            else 
            {
                // The first match is updated in place and keeps its own ID; obj is not inserted.
                QueryBuilder tmp = subset[0];
                tmp = obj.CopyTo(tmp.ID, tmp);
            }
            if (count > 0)
            {
                // Starts at 1, so every duplicate after the kept first entry is deleted; e.g.
                // three matches delete the second and third, then the type is saved even when save
                // is false.
                for (int i = 1; i < count; i++) { BasicDataAccess.Data.Delete(subset[i]); }
                BasicDataAccess.Data.Save(typeof(QueryBuilder));
            }

            if (save) { BasicDataAccess.Data.Save(typeof(QueryBuilder)); }

            // True only when obj was appended as a new entry.
            return count == 0;
        }
        /// <summary>
        /// Copies all four properties onto obj, or onto a new instance when obj is null, then
        /// applies objID if it is not Guid.Empty.
        /// </summary>
        public QueryBuilder CopyTo(Guid objID, QueryBuilder obj)
        {
            if (obj == null)
            { obj = new QueryBuilder(); }

            obj.ID = this.ID;
            obj.groupID = this.groupID;
            obj.Query = this.Query;
            obj.Name = this.Name;
            if (!objID.Equals(Guid.Empty)) { obj.ID = objID; }
            return obj;
        }
        public override bool Equals(Object obj)
        {
            if (obj == null || GetType() != obj.GetType()) { return false; }
            return ID == ((QueryBuilder)obj).ID
                && groupID == ((QueryBuilder)obj).groupID
                && Query == ((QueryBuilder)obj).Query
                && Name == ((QueryBuilder)obj).Name;
        }
        public override int GetHashCode()
        {
            return this.ID.GetHashCode();
        }
        private class Mapper : MapperBase<QueryBuilder>
        {
            protected override QueryBuilder Map(IDataRecord record)
            {
                try
                {
                    QueryBuilder obj = new QueryBuilder();
                    string tmpValue = null;
                    // Same ID rule as the other mappers: unreadable gives a new Guid, text under
                    // 36 characters gives Guid.Empty, unparsable text keeps the constructor's
                    // random ID.
                    try { tmpValue = record["ID"].ToString(); }
                    catch { tmpValue = Guid.NewGuid().ToString(); }
                    if (tmpValue.Length < 36) { tmpValue = Guid.Empty.ToString(); }
                    Guid parseValue;
                    if (Guid.TryParse(tmpValue, out parseValue)) { obj.ID = parseValue; }
                    try { tmpValue = record["groupID"].ToString(); }
                    catch { tmpValue = Guid.Empty.ToString(); }
                    if (tmpValue.Length < 36) { tmpValue = Guid.Empty.ToString(); }
                    if (Guid.TryParse(tmpValue, out parseValue)) { obj.groupID = parseValue; }
                    try { tmpValue = record["Query"].ToString(); }
                    catch { tmpValue = ""; }
                    obj.Query = tmpValue;
                    try { tmpValue = record["Name"].ToString(); }
                    catch { tmpValue = ""; }
                    obj.Name = tmpValue;

                    // Cleared after all the setters have run, so a loaded row starts out clean.
                    obj.IsDirty = false;
                    return obj;
                }
                catch { throw; }


            }
        }
        public class Reader : SnapPlusReaderBase<QueryBuilder>
        {
            protected override MapperBase<QueryBuilder> GetMapper()
            {
                return new Mapper();
            }
            public Reader() { }
            public Reader(string connectionString) { this.ConnectionString = connectionString; }
        }
    }
}

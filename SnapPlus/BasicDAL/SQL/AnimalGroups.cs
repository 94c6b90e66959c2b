/*
 * Builds SQLite statement strings for the AnimalGroups table from SnapPlus.BasicDAL.AnimalGroups
 * objects: a create script, a base SELECT, a sort clause, an upsert, two update forms and two
 * delete forms. Every generator is static and only returns text; none of them opens a connection
 * or runs a statement. The constructor gathers the generators into a getSql object exposed as
 * SqlItem, so shared data-access code can reach this table's SQL through one object. Insert and
 * update paths call the entity's Validate before reading any field.
 */
using System;
using System.Collections.Generic;
using System.Text;


namespace SnapPlus.BasicDAL.SQL
{
    public class AnimalGroups
    {
        #region "Properties"
        private getSql _sqlItem;
        public getSql SqlItem
        {
            get { return _sqlItem; }
            set { _sqlItem = value; }
        }
        public static string CommandText
        {
            get
            {
                return "SELECT * FROM AnimalGroups";
            }
        }
        #endregion
        #region "Methods"
        public AnimalGroups()
        {
            // The bundle is filled in a local that shares the field's name and is published
            // through SqlItem only after every delegate is set, so the property never exposes a
            // half-filled object.
            getSql _sqlItem = new getSql();
            _sqlItem.CommandText = CommandText;
            _sqlItem.Create = getSqlCreate;
            _sqlItem.OrderBy = getSqlOrderBy;
            _sqlItem.DeleteAll = getSqlDeleteAll;
            _sqlItem.DeleteAllByID = getSqlDeleteByID;
            _sqlItem.Insert = getSqlInsert;
            _sqlItem.UpdateWhere = getSqlUpdateWhere;
            _sqlItem.UpdateByID = getSqlUpdateByID;
            SqlItem = _sqlItem;
        }
        /// <summary>
        /// IF NOT EXISTS lets this run against a database that already has the table. AnimalGroup
        /// and AnimalType fall back to 'None' when a row omits them, and farmID must match an
        /// existing Farms row whenever foreign keys are enforced, so Farms has to be created first.
        /// </summary>
        public static string getSqlCreate()
        {
            return
                 "" +
                 "CREATE TABLE IF NOT EXISTS AnimalGroups (" +
                 "    ID				Guid," +
                 "farmID			Guid Not Null," +
                 "AnimalGroup		Text 	 Not Null Default 'None'," +
                 "AnimalType		Text 	 Not Null Default 'None'," +
                 "CONSTRAINT pk_ID  		PRIMARY KEY (ID)," +
                 "CONSTRAINT fk_farmID	FOREIGN KEY (farmID)	REFERENCES Farms(ID))" +
                 ";";

        }
        /// <summary>
        /// The clause has no leading space, so the caller must put one between CommandText and this
        /// text.
        /// </summary>
        public static string getSqlOrderBy()
        {
            return

            "" +
            "ORDER BY AnimalGroup";

        }
        /// <summary>
        /// Dispatches on the exact runtime type: a single AnimalGroups or a List of them. Any other
        /// type, including a subclass or an array, yields an empty string, and a null argument
        /// throws at GetType.
        /// </summary>
        public static string getSqlInsert(object obj)
        {
            string strReturn = "";
            Type t = obj.GetType();
            if (t.Equals(typeof(SnapPlus.BasicDAL.AnimalGroups)))
            {
                strReturn = getSqlInsert((SnapPlus.BasicDAL.AnimalGroups)obj);

            }
            else if (t.Equals(typeof(List<SnapPlus.BasicDAL.AnimalGroups>)))
            {
                strReturn = getSqlInsert((List<SnapPlus.BasicDAL.AnimalGroups>)obj);
            }
            return strReturn;
        }
        public static string getSqlInsert(List<SnapPlus.BasicDAL.AnimalGroups> dbObjs)
        {
            // Capacity is only a starting size and the builder grows as needed: 150 items start at
            // 200 characters, 201 items at 2048.
            int capacity = 200;
            if (dbObjs.Count > 200) { capacity = 2048; }
            StringBuilder sbReturn = new StringBuilder("", capacity);
            foreach (SnapPlus.BasicDAL.AnimalGroups dbObj in dbObjs)
            {
                // Statements are joined with no separator, each already ending in ';', so two
                // items give 'INSERT ...);INSERT ...);' as one batch. An empty list gives an empty
                // string.
                sbReturn.Append(getSqlInsert(dbObj, dbObj.IsDirty));
            }
            return sbReturn.ToString();
        }
        public static string getSqlInsert(SnapPlus.BasicDAL.AnimalGroups dbObj)
        {
            string strReturn = "";
            dbObj.Validate();
            try
            {
                // INSERT OR REPLACE makes this an upsert: a row with the same ID is replaced
                // rather than raising a primary-key error.
                strReturn = "INSERT OR REPLACE INTO AnimalGroups";
                strReturn = strReturn + " (ID,farmID,AnimalGroup,AnimalType)";
                strReturn = strReturn + " VALUES (";

                strReturn = strReturn + " '" + dbObj.ID.ToString() + "'";
                strReturn = strReturn + ",'" + dbObj.farmID.ToString() + "'";
                // Doubling single quotes keeps the text inside its literal, e.g. Heifer's becomes
                // 'Heifer''s'. A null AnimalGroup or AnimalType throws here, and the bare catch
                // passes that exception on unchanged.
                strReturn = strReturn + ",'" + dbObj.AnimalGroup.Replace("'", "''") + "'";
                strReturn = strReturn + ",'" + dbObj.AnimalType.Replace("'", "''") + "'";
                strReturn = strReturn + ");";
            }
            catch { throw; }
            return strReturn;
        }
        public static string getSqlInsert(SnapPlus.BasicDAL.AnimalGroups dbObj, bool IsDirty)
        {
            string strReturn = "";
            dbObj.Validate();
            try
            {
                strReturn = "INSERT OR REPLACE INTO AnimalGroups";
                strReturn = strReturn + " (ID,farmID,AnimalGroup,AnimalType)";
                strReturn = strReturn + " VALUES (";

                strReturn = strReturn + " '" + dbObj.ID.ToString() + "'";
                strReturn = strReturn + ",'" + dbObj.farmID.ToString() + "'";
                strReturn = strReturn + ",'" + dbObj.AnimalGroup.Replace("'", "''") + "'";
                strReturn = strReturn + ",'" + dbObj.AnimalType.Replace("'", "''") + "'";
                strReturn = strReturn + ");";
            }
            catch { throw; }
            return strReturn;
        }
        public static string getSqlUpdateWhere(object obj, string WhereSql)
        {
            return getSqlUpdateWhere((SnapPlus.BasicDAL.AnimalGroups)obj, WhereSql);
        }
        public static string getSqlUpdateWhere(SnapPlus.BasicDAL.AnimalGroups dbObj, string WhereSql)
        {
            string strReturn = "";
            dbObj.Validate();
            // A null WhereSql throws at Trim. Blank text selects the row by ID; text containing
            // 'where' anywhere, in any case, is used as given; anything else gets 'WHERE ' in
            // front.
            WhereSql = WhereSql.Trim();
            if (WhereSql.Length == 0)
            {
                WhereSql = "WHERE (ID='" + dbObj.ID.ToString() + "');";
            }
            else if (!WhereSql.ToLower().Contains("where"))
            {
                WhereSql = "WHERE " + WhereSql;
            }
            // Example: farmID='x' becomes WHERE farmID='x' and then ' WHERE farmID='x';', appended
            // directly after the last SET assignment.
            WhereSql = " " + WhereSql + ";";
            try
            {
                strReturn = "UPDATE AnimalGroups SET ";
                strReturn = strReturn + " farmID='" + dbObj.farmID.ToString() + "'";
                strReturn = strReturn + ",AnimalGroup='" + dbObj.AnimalGroup.Replace("'", "''") + "'";
                strReturn = strReturn + ",AnimalType='" + dbObj.AnimalType.Replace("'", "''") + "'";
                strReturn = strReturn + WhereSql;
            }
            catch { throw; }
            return strReturn;
        }
        public static string getSqlUpdateByID(object obj)
        {
            return getSqlUpdateByID((SnapPlus.BasicDAL.AnimalGroups)obj);
        }
        /// <summary>
        /// Uses the same SET list as getSqlUpdateWhere but always matches the object's own ID. ID
        /// is never in SET, so neither update form changes a row's key, and an ID with no row
        /// changes nothing.
        /// </summary>
        public static string getSqlUpdateByID(SnapPlus.BasicDAL.AnimalGroups dbObj)
        {
            string strReturn = "";
            dbObj.Validate();
            try
            {
                strReturn = "UPDATE AnimalGroups SET ";
                strReturn = strReturn + " farmID='" + dbObj.farmID.ToString() + "'";
                strReturn = strReturn + ",AnimalGroup='" + dbObj.AnimalGroup.Replace("'", "''") + "'";
                strReturn = strReturn + ",AnimalType='" + dbObj.AnimalType.Replace("'", "''") + "'";
                strReturn = strReturn + " WHERE (ID='" + dbObj.ID.ToString() + "');";
            }
            catch { throw; }
            return strReturn;
        }
        public static string getSqlDeleteAll()
        {
            return "DELETE FROM AnimalGroups";
        }
        public static string getSqlDeleteByID(object obj)
        {
            return getSqlDeleteByID((SnapPlus.BasicDAL.AnimalGroups)obj);
        }
        /// <summary>
        /// Unlike insert and update, delete skips Validate and reads only ID.
        /// </summary>
        public static string getSqlDeleteByID(SnapPlus.BasicDAL.AnimalGroups dbObj)
        {
            string strReturn = "";
            try
            {
                strReturn = "DELETE FROM AnimalGroups WHERE (ID='" + dbObj.ID.ToString() + "');";
            }
            catch { throw; }
            return strReturn;
        }
        #endregion

    }
}

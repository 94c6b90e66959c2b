/*
 * Builds the SQLite statement text for the AnimalGroups table, where each row holds a group name
 * and an animal type for one farm and is keyed by a GUID. The constructor puts the static builders
 * into a getSql object, which it exposes through SqlItem. Each builder works only from its
 * arguments. Insert and update builders call Validate on the data object before reading it. They
 * write every value inline as a literal: GUIDs through ToString, and text in single quotes with
 * any embedded quote doubled.
 */
using DejaVu;
using DejaVu.Collections.Generic;
using SnapPlus.SQL;
using System;
using System.Text;

namespace SnapPlus.DejaDAL.SQL
{
    /// <summary>
    /// Inside this namespace the plain name AnimalGroups means this builder class, so the data type
    /// has to be written as SnapPlus.DejaDAL.AnimalGroups.
    /// </summary>
    public class AnimalGroups
    {
        private getSql _sqlItem;
        public AnimalGroups()
        {
            getSql SelectSql = new getSql();
            SelectSql.CommandText = CommandText;
            SelectSql.Create = getSqlCreate;
            SelectSql.OrderBy = getSqlOrderBy;
            SelectSql.DeleteAll = getSqlDeleteAll;
            SelectSql.DeleteAllByID = getSqlDeleteByID;
            SelectSql.Insert = getSqlInsert;
            SelectSql.UpdateWhere = getSqlUpdateWhere;
            SelectSql.UpdateByID = getSqlUpdateByID;

            SqlItem = SelectSql;
        }
        public getSql SqlItem
        {
            get { return _sqlItem; }
            set { _sqlItem = value; }
        }
        public static string CommandText
        {
            get { return "SELECT * FROM AnimalGroups"; }
        }
        /// <summary>
        /// IF NOT EXISTS makes a repeat call do nothing when the table already exists, so its rows
        /// and column layout are left as they are. The tabs inside the pieces are only whitespace
        /// to SQLite.
        /// </summary>
        public static string getSqlCreate()
        {
            string Sql = "";
            Sql += "CREATE TABLE IF NOT EXISTS AnimalGroups (";
            Sql += "    ID\t\t\t\tGuid,";
            Sql += "farmID\t\t\tGuid Not Null,";
            Sql += "AnimalGroup\t\tText \t Not Null Default 'None',";
            Sql += "AnimalType\t\tText \t Not Null Default 'None',";
            Sql += "CONSTRAINT pk_ID  \t\tPRIMARY KEY (ID),";
            Sql += "CONSTRAINT fk_farmID\tFOREIGN KEY (farmID)\tREFERENCES Farms(ID))";
            Sql += ";";
            return Sql;
        }
        public static string getSqlOrderBy()
        {
            string SQLString = "";
            SQLString += "ORDER BY AnimalGroup";
            return SQLString;
        }
        /// <summary>
        /// Chooses the overload by exact runtime type, so a subclass of either type, or any other
        /// type, gives an empty string. A null argument throws at GetType.
        /// </summary>
        public static string getSqlInsert(object obj)
        {
            string Sql = "";
            Type type = obj.GetType();

            if (type.Equals(typeof(SnapPlus.DejaDAL.AnimalGroups)))
            {
                Sql = getSqlInsert((SnapPlus.DejaDAL.AnimalGroups)obj);
            }
            else if (type.Equals(typeof(UndoRedoList<SnapPlus.DejaDAL.AnimalGroups>)))
            {
                Sql = getSqlInsert((UndoRedoList<SnapPlus.DejaDAL.AnimalGroups>)obj);
            }

            return Sql;
        }
        /// <summary>
        /// Joins one statement per dirty row into one script, and each statement already ends in
        /// ';'. Clean rows add nothing, so an empty or all-clean list returns an empty string. The
        /// 200 or 2048 is only the starting capacity, and the builder grows past it.
        /// </summary>
        public static string getSqlInsert(UndoRedoList<SnapPlus.DejaDAL.AnimalGroups> dbObjs)
        {
            int sbCap = 200;
            if (dbObjs.Count > 200) sbCap = 2048;
            StringBuilder sbSQL = new StringBuilder("", sbCap);
            foreach (SnapPlus.DejaDAL.AnimalGroups dbObj in dbObjs)
            {
                sbSQL.Append(getSqlInsert(dbObj, dbObj.IsDirty));
            }

            return sbSQL.ToString();
        }
        /// <summary>
        /// Always writes a statement, whether or not the object is dirty. INSERT OR REPLACE
        /// overwrites any row that already has this ID, so one statement serves both new and
        /// changed rows.
        /// </summary>
        public static string getSqlInsert(SnapPlus.DejaDAL.AnimalGroups dbObj)
        {
            string Sql = "";

            dbObj.Validate();

            try
            {
                Sql = "INSERT OR REPLACE INTO AnimalGroups";

                Sql += " (ID,farmID,AnimalGroup,AnimalType)";
                Sql += " VALUES (";

                Sql += " '" + dbObj.ID.ToString() + "'";
                Sql += ",'" + dbObj.farmID.ToString() + "'";
                // Doubling quotes keeps the text a valid SQL literal: Cow's becomes 'Cow''s'. A
                // null text field throws NullReferenceException here.
                Sql += ",'" + dbObj.AnimalGroup.Replace("'", "''") + "'";
                Sql += ",'" + dbObj.AnimalType.Replace("'", "''") + "'";
                Sql += ");";
            }
            catch
            {
                throw;
            }

            return Sql;
        }
        /// <summary>
        /// Writes the same statement as the one-argument overload, but only when the object's own
        /// IsDirty is true; otherwise it returns an empty string. Validate runs either way.
        /// </summary>
        public static string getSqlInsert(SnapPlus.DejaDAL.AnimalGroups dbObj, bool IsDirty)
        {
            string Sql = "";

            dbObj.Validate();

            try
            {
                if (dbObj.IsDirty)
                {
                    Sql = "INSERT OR REPLACE INTO AnimalGroups";

                    Sql += " (ID,farmID,AnimalGroup,AnimalType)";
                    Sql += " VALUES (";

                    Sql += " '" + dbObj.ID.ToString() + "'";
                    Sql += ",'" + dbObj.farmID.ToString() + "'";
                    Sql += ",'" + dbObj.AnimalGroup.Replace("'", "''") + "'";
                    Sql += ",'" + dbObj.AnimalType.Replace("'", "''") + "'";
                    Sql += ");";
                }
            }
            catch
            {
                throw;
            }

            return Sql;
        }

        public static string getSqlUpdateWhere(object obj, string WhereSql)
        {
            return getSqlUpdateWhere((SnapPlus.DejaDAL.AnimalGroups)obj, WhereSql);
        }
        public static string getSqlUpdateWhere(SnapPlus.DejaDAL.AnimalGroups dbObj, string WhereSql)
        {
            string Sql = "";

            dbObj.Validate();

            // Check WHERE clause:
            WhereSql = WhereSql.Trim();
            // Empty or whitespace-only text falls back to matching this object's ID. Other text
            // gets WHERE put in front of it unless "where" appears anywhere in it, in any case.
            // Example: "  farmID='abc' " trims to "farmID='abc'", becomes "WHERE farmID='abc'",
            // and after the next step reads " WHERE farmID='abc';".
            if (WhereSql.Length == 0)
            {
                WhereSql = "WHERE (ID='" + dbObj.ID.ToString() + "');";
            }
            else
            {
                if (!WhereSql.ToLower().Contains("where"))
                {
                    WhereSql = "WHERE " + WhereSql;
                }
            }
            // The leading space keeps the clause apart from the last SET value.
            WhereSql = " " + WhereSql + ";";

            try
            {
                Sql = "UPDATE AnimalGroups SET ";

                Sql += " farmID='" + dbObj.farmID.ToString() + "'";
                Sql += ",AnimalGroup='" + dbObj.AnimalGroup.Replace("'", "''") + "'";
                Sql += ",AnimalType='" + dbObj.AnimalType.Replace("'", "''") + "'";

                Sql += WhereSql;
            }
            catch
            {
                throw;
            }

            return Sql;
        }
        public static string getSqlUpdateByID(object obj)
        {
            return getSqlUpdateByID((SnapPlus.DejaDAL.AnimalGroups)obj);
        }
        /// <summary>
        /// Updates every non-key column of the row with this ID. If no such row exists, nothing
        /// changes and nothing is inserted.
        /// </summary>
        public static string getSqlUpdateByID(SnapPlus.DejaDAL.AnimalGroups dbObj)
        {
            string Sql = "";

            dbObj.Validate();

            try
            {
                Sql = "UPDATE AnimalGroups SET ";

                Sql += " farmID='" + dbObj.farmID.ToString() + "'";
                Sql += ",AnimalGroup='" + dbObj.AnimalGroup.Replace("'", "''") + "'";
                Sql += ",AnimalType='" + dbObj.AnimalType.Replace("'", "''") + "'";

                Sql += " WHERE (ID='" + dbObj.ID.ToString() + "');";
            }
            catch
            {
                throw;
            }

            return Sql;
        }
        /// <summary>
        /// There is no WHERE, so this removes every row in the table. Unlike the other statements,
        /// it has no closing semicolon.
        /// </summary>
        public static string getSqlDeleteAll()
        {
            return "DELETE FROM AnimalGroups";
        }
        public static string getSqlDeleteByID(object obj)
        {
            return getSqlDeleteByID((SnapPlus.DejaDAL.AnimalGroups)obj);
        }
        /// <summary>
        /// Does not call Validate, so only ID is read.
        /// </summary>
        public static string getSqlDeleteByID(SnapPlus.DejaDAL.AnimalGroups dbObj)
        {
            string Sql = "";

            try
            {
                Sql = "DELETE FROM AnimalGroups WHERE (ID='" + dbObj.ID.ToString() + "');";
            }
            catch
            {
                throw;
            }

            return Sql;
        }
    }
}

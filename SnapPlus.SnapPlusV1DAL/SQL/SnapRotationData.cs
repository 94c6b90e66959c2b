/*
 * Generates SQLite statement text for the SnapRotationData table from
 * SnapPlus.SnapPlusV1DAL.SnapRotationData objects: create, select-all, insert for one object or a
 * list, filtered update, and delete-all. Builders are static, return strings and execute nothing.
 * A getSql bundle built in the constructor and exposed through SqlItem lets shared code call them
 * through delegates. Row builders call Validate before reading fields, single-quote text with
 * quotes doubled, and write the RotIrrigated flag as 1 or 0.
 */
using System;
using System.Data.SQLite;
using System.Text;
using SnapPlus.SnapPlusV1DAL;
using SnapPlus.SQL;

namespace SnapPlus.SnapPlusV1DAL.SQL
{
    /// <summary>
    /// Instances exist only to carry the SqlItem bundle; no row data is stored here.
    /// </summary>
    public class SnapRotationData
    {
        private getSql _sqlItem;

        // Constructor
        public SnapRotationData()
        {
            // Qualifying with the class name binds the same static members as the unqualified
            // form, and the overload matching each getSql delegate type is chosen.
            getSql sqlItem = new getSql
            {
                CommandText = SnapRotationData.CommandText,
                Create = SnapRotationData.getSqlCreate,
                OrderBy = SnapRotationData.getSqlOrderBy,
                DeleteAll = SnapRotationData.getSqlDeleteAll,
                DeleteAllByID = SnapRotationData.getSqlDeleteByID,
                Insert = SnapRotationData.getSqlInsert,
                UpdateWhere = SnapRotationData.getSqlUpdateWhere,
                UpdateByID = SnapRotationData.getSqlUpdateByID
            };
            SqlItem = sqlItem;
        }
        
        public getSql SqlItem
        {
            get
            {
                return _sqlItem;
            }
            set
            {
                _sqlItem = value;
            }
        }
        
        /// <summary>
        /// Six columns. RotIrrigated is declared BOOLEAN, which SQLite stores with NUMERIC
        /// affinity, so the builders write it as an integer.
        /// </summary>
        public static string getSqlCreate()
        {
            string sqlStr = "";

            sqlStr = sqlStr + "CREATE TABLE IF NOT EXISTS SnapRotationData (";
            sqlStr = sqlStr + "RotationID TEXT,";
            sqlStr = sqlStr + "RotYear INTEGER,";
            sqlStr = sqlStr + "RotCrop TEXT,";
            sqlStr = sqlStr + "RotYieldGoal TEXT,";
            sqlStr = sqlStr + "RotTillage TEXT,";
            sqlStr = sqlStr + "RotIrrigated BOOLEAN)";
            sqlStr = sqlStr + ";";

            return sqlStr;
        }

        public static string CommandText
        {
            get
            {
                return "SELECT * FROM SnapRotationData";
            }
        }

        public static string getSqlOrderBy()
        {
            string sqlStr = "";

            return sqlStr;
        }

        /// <summary>
        /// Matches only the exact element or exact List type and returns an empty string for
        /// anything else. A null obj throws at GetType.
        /// </summary>
        public static string getSqlInsert(object obj)
        {
            string sqlStr = "";

            Type type = obj.GetType();

            if (type.Equals(typeof(SnapPlus.SnapPlusV1DAL.SnapRotationData)))
            {
                sqlStr = getSqlInsert((SnapPlus.SnapPlusV1DAL.SnapRotationData)obj);
            }
            else if (type.Equals(typeof(System.Collections.Generic.List<SnapPlus.SnapPlusV1DAL.SnapRotationData>)))
            {
                sqlStr = getSqlInsert((System.Collections.Generic.List<SnapPlus.SnapPlusV1DAL.SnapRotationData>)obj);
            }

            return sqlStr;
        }
        public static string getSqlInsert(System.Collections.Generic.List<SnapPlus.SnapPlusV1DAL.SnapRotationData> dbObjs)
        {
            // Starting capacity only. For example, 201 rows start at 2048 characters, 5 rows at
            // 200, and the builder grows as needed.
            int SQLSize = 200;
            if (dbObjs.Count > 200) { SQLSize = 2048; }
            StringBuilder sb = new StringBuilder("", SQLSize);
            foreach (SnapPlus.SnapPlusV1DAL.SnapRotationData dbObj in dbObjs)
            {
                // Statements are concatenated in list order, each ending in ";". An empty list
                // yields an empty string.
                sb.Append(getSqlInsert(dbObj, dbObj.IsDirty));
            }
            return sb.ToString();
        }

        /// <summary>
        /// Validate runs before the fields are read. The three text fields after RotationID are
        /// quoted the same way, so a'b is written as 'a''b'. A null text field throws
        /// NullReferenceException at Replace.
        /// </summary>
        public static string getSqlInsert(SnapPlus.SnapPlusV1DAL.SnapRotationData dbObj)
        {
            string sqlStr = "";

            dbObj.Validate();

            try
            {

                // With OR REPLACE, SQLite removes a row that conflicts on a unique constraint
                // before inserting.
                sqlStr = "INSERT OR REPLACE INTO SnapRotationData";
                sqlStr = sqlStr + " (RotationID,RotYear,RotCrop,RotYieldGoal,RotTillage,RotIrrigated)";
                sqlStr = sqlStr + " VALUES (";
                sqlStr = sqlStr + " '" + dbObj.RotationID.Replace("'", "''") + "'";  // Replace ' with ''
                sqlStr = sqlStr + "," + dbObj.RotYear.ToString();
                sqlStr = sqlStr + ",'" + dbObj.RotCrop.Replace("'", "''") + "'";  // Replace ' with ''
                sqlStr = sqlStr + ",'" + dbObj.RotYieldGoal.Replace("'", "''") + "'";  // Replace ' with ''
                sqlStr = sqlStr + ",'" + dbObj.RotTillage.Replace("'", "''") + "'";  // Replace ' with ''
                // Convert.ToInt32 maps true to 1 and false to 0, so the literal is a bare integer,
                // not TRUE or FALSE.
                sqlStr = sqlStr + "," + Convert.ToInt32(dbObj.RotIrrigated).ToString();
                sqlStr = sqlStr + ");";

            }
            catch
            {
                // Rethrows the original exception with its stack trace.
                throw;
            }
            return sqlStr;
        }
        /// <summary>
        /// Produces the same text as the single-argument overload. The list builder calls this form
        /// per element.
        /// </summary>
        public static string getSqlInsert(SnapPlus.SnapPlusV1DAL.SnapRotationData dbObj, bool IsDirty)
        {
            string sqlStr = "";

            dbObj.Validate();

            try
            {

                sqlStr = "INSERT OR REPLACE INTO SnapRotationData";
                sqlStr = sqlStr + " (RotationID,RotYear,RotCrop,RotYieldGoal,RotTillage,RotIrrigated)";
                sqlStr = sqlStr + " VALUES (";
                sqlStr = sqlStr + " '" + dbObj.RotationID.Replace("'", "''") + "'";  // Replace ' with ''
                sqlStr = sqlStr + "," + dbObj.RotYear.ToString();
                sqlStr = sqlStr + ",'" + dbObj.RotCrop.Replace("'", "''") + "'";  // Replace ' with ''
                sqlStr = sqlStr + ",'" + dbObj.RotYieldGoal.Replace("'", "''") + "'";  // Replace ' with ''
                sqlStr = sqlStr + ",'" + dbObj.RotTillage.Replace("'", "''") + "'";  // Replace ' with ''
                sqlStr = sqlStr + "," + Convert.ToInt32(dbObj.RotIrrigated).ToString();
                sqlStr = sqlStr + ");";

            }
            catch
            {
                throw;
            }
            return sqlStr;
        }

        public static string getSqlUpdateWhere(object obj, string WhereSql)
        {
            return getSqlUpdateWhere((SnapPlus.SnapPlusV1DAL.SnapRotationData)obj, WhereSql);
        }
        /// <summary>
        /// Produces an empty string for a blank clause; otherwise it produces one UPDATE that
        /// rewrites all six columns of the matched rows.
        /// </summary>
        public static string getSqlUpdateWhere(SnapPlus.SnapPlusV1DAL.SnapRotationData dbObj, string WhereSql)
        {
            string sqlStr = "";

            dbObj.Validate();

            // A null clause throws at Trim.
            WhereSql = WhereSql.Trim();
            // Blank input returns early, so an UPDATE covering every row is never built.
            if (WhereSql.Length == 0)
            {
                // We require a where clause
                return sqlStr;
            }
            else
            {
                // The case-insensitive search matches "where" anywhere in the text.
                // "RotationID='R1'" becomes " WHERE RotationID='R1';", while text already
                // containing WHERE is only wrapped with a leading space and a trailing ";".
                if (!WhereSql.ToLower().Contains("where"))
                {
                    WhereSql = "WHERE " + WhereSql;
                }
                WhereSql = " " + WhereSql + ";";
            }

            try
            {

                // RotationID and RotYear are overwritten as well, so matched rows take all of
                // dbObj's values.
                sqlStr = "UPDATE SnapRotationData SET ";
                sqlStr = sqlStr + " RotationID='" + dbObj.RotationID.Replace("'", "''") + "'";  // Replace ' with ''
                sqlStr = sqlStr + ",RotYear=" + dbObj.RotYear.ToString();
                sqlStr = sqlStr + ",RotCrop='" + dbObj.RotCrop.Replace("'", "''") + "'";  // Replace ' with ''
                sqlStr = sqlStr + ",RotYieldGoal='" + dbObj.RotYieldGoal.Replace("'", "''") + "'";  // Replace ' with ''
                sqlStr = sqlStr + ",RotTillage='" + dbObj.RotTillage.Replace("'", "''") + "'";  // Replace ' with ''
                // Uses the same 1 or 0 encoding as the insert builders, so both paths store the
                // flag identically.
                sqlStr = sqlStr + ",RotIrrigated=" + Convert.ToInt32(dbObj.RotIrrigated).ToString();
                sqlStr = sqlStr + WhereSql;

            }
            catch
            {
                throw;
            }
            return sqlStr;
        }

        public static string getSqlUpdateByID(object obj)
        {
            return getSqlUpdateByID((SnapPlus.SnapPlusV1DAL.SnapRotationData)obj);
        }
        public static string getSqlUpdateByID(SnapPlus.SnapPlusV1DAL.SnapRotationData dbObj)
        {
            string sqlStr = "";

            return sqlStr;
        }

        public static string getSqlDeleteAll()
        {
            string sqlStr = "";

            // No filter: deletes every row and keeps the table.
            sqlStr = "DELETE FROM SnapRotationData";
            return sqlStr;
        }

        public static string getSqlDeleteByID(object obj)
        {
            return getSqlDeleteByID((SnapPlus.SnapPlusV1DAL.SnapRotationData)obj);
        }
        public static string getSqlDeleteByID(SnapPlus.SnapPlusV1DAL.SnapRotationData dbObj)
        {
            string sqlStr = "";

            return sqlStr;
        }
    }
}

/*
 * Builds SQLite statement text for the SnapAnimalUnits table from
 * SnapPlus.SnapPlusV1DAL.SnapAnimalUnits objects: a create statement, a select-all command,
 * inserts for one object or a list, a filtered update, and a delete of all rows. Every builder is
 * static and only returns a string, and no connection is opened here, so the caller runs the text.
 * The constructor packs these builders into a getSql instance kept in SqlItem, so shared code can
 * reach them without naming this table. Each row builder calls Validate on the object before
 * reading its fields. Values are written into the SQL as literals, with text fields single-quoted
 * and their quotes doubled.
 */
using System;
using System.Data.SQLite;
using System.Text;
using SnapPlus.SnapPlusV1DAL;
using SnapPlus.SQL;

namespace SnapPlus.SnapPlusV1DAL.SQL
{
    /// <summary>
    /// Holds no row data; the only per-instance state is the getSql bundle, and all builders are
    /// static.
    /// </summary>
    public class SnapAnimalUnits
    {
        private getSql _sqlItem;

        // Constructor
        public SnapAnimalUnits()
        {
            // The compiler binds each method group to the overload whose signature matches the
            // delegate type of the getSql member it is assigned to. CommandText is read once here,
            // so the bundle stores the string itself.
            getSql sqlItem = new getSql
            {
                CommandText = CommandText,
                Create = getSqlCreate,
                OrderBy = getSqlOrderBy,
                DeleteAll = getSqlDeleteAll,
                DeleteAllByID = getSqlDeleteByID,
                Insert = getSqlInsert,
                UpdateWhere = getSqlUpdateWhere,
                UpdateByID = getSqlUpdateByID
            };
            SqlItem = sqlItem;
        }

        /// <summary>
        /// Settable, so a caller can swap in a different builder bundle for this instance after
        /// construction.
        /// </summary>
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
        /// This column order defines the table, and the insert and update builders name the same
        /// eight columns explicitly. IF NOT EXISTS leaves an existing table untouched, so the
        /// statement can run more than once.
        /// </summary>
        public static string getSqlCreate()
        {
            string sqlStr = "";

            sqlStr = sqlStr + "CREATE TABLE IF NOT EXISTS SnapAnimalUnits (";
            sqlStr = sqlStr + "clientId TEXT,";
            sqlStr = sqlStr + "farmId TEXT,";
            sqlStr = sqlStr + "planYear INTEGER,";
            sqlStr = sqlStr + "animalType TEXT,";
            sqlStr = sqlStr + "animalNumber INTEGER,";
            sqlStr = sqlStr + "animalUnits INTEGER,";
            sqlStr = sqlStr + "animalNumberFed INTEGER,";
            sqlStr = sqlStr + "animalUnitsFed INTEGER)";
            sqlStr = sqlStr + ";";

            return sqlStr;
        }

        public static string CommandText
        {
            get
            {
                return "SELECT * FROM SnapAnimalUnits";
            }
        }

        public static string getSqlOrderBy()
        {
            string sqlStr = "";

            return sqlStr;
        }

        /// <summary>
        /// Uses exact type equality rather than an is-check, so a subclass or any other collection
        /// type matches neither branch and yields an empty string. A null obj throws at GetType.
        /// </summary>
        public static string getSqlInsert(object obj)
        {
            string sqlStr = "";

            Type type = obj.GetType();

            if (type.Equals(typeof(SnapPlus.SnapPlusV1DAL.SnapAnimalUnits)))
            {
                sqlStr = getSqlInsert((SnapPlus.SnapPlusV1DAL.SnapAnimalUnits)obj);
            }
            else if (type.Equals(typeof(System.Collections.Generic.List<SnapPlus.SnapPlusV1DAL.SnapAnimalUnits>)))
            {
                sqlStr = getSqlInsert((System.Collections.Generic.List<SnapPlus.SnapPlusV1DAL.SnapAnimalUnits>)obj);
            }

            return sqlStr;
        }
        public static string getSqlInsert(System.Collections.Generic.List<SnapPlus.SnapPlusV1DAL.SnapAnimalUnits> dbObjs)
        {
            // Capacity is only a starting size, because StringBuilder grows as needed. For
            // example, 250 rows start at 2048 characters and 10 rows start at 200.
            int SQLSize = 200;
            if (dbObjs.Count > 200) { SQLSize = 2048; }
            StringBuilder sb = new StringBuilder("", SQLSize);
            foreach (SnapPlus.SnapPlusV1DAL.SnapAnimalUnits dbObj in dbObjs)
            {
                // Each statement ends in ";", so the result is a batch of INSERTs in list order.
                // An empty list yields an empty string.
                sb.Append(getSqlInsert(dbObj, dbObj.IsDirty));
            }
            return sb.ToString();
        }
        /// <summary>
        /// Validate runs before any field is read. Text values are quoted with embedded quotes
        /// doubled, so a'b is written as 'a''b'. Replace is called directly on each text field, so
        /// a null one throws NullReferenceException.
        /// </summary>
        public static string getSqlInsert(SnapPlus.SnapPlusV1DAL.SnapAnimalUnits dbObj)
        {
            string sqlStr = "";

            dbObj.Validate();

            try
            {

                // With OR REPLACE, SQLite deletes any row that conflicts on a unique constraint
                // before inserting the new one.
                sqlStr = "INSERT OR REPLACE INTO SnapAnimalUnits";
                sqlStr = sqlStr + " (clientId,farmId,planYear,animalType,animalNumber,animalUnits,animalNumberFed,animalUnitsFed)";
                sqlStr = sqlStr + " VALUES (";
                sqlStr = sqlStr + " '" + dbObj.clientId.Replace("'", "''") + "'";
                sqlStr = sqlStr + ",'" + dbObj.farmId.Replace("'", "''") + "'";
                sqlStr = sqlStr + "," + dbObj.planYear.ToString();
                sqlStr = sqlStr + ",'" + dbObj.animalType.Replace("'", "''") + "'";
                sqlStr = sqlStr + "," + dbObj.animalNumber.ToString();
                sqlStr = sqlStr + "," + dbObj.animalUnits.ToString();
                sqlStr = sqlStr + "," + dbObj.animalNumberFed.ToString();
                sqlStr = sqlStr + "," + dbObj.animalUnitsFed.ToString();
                sqlStr = sqlStr + ");";

            }
            catch
            {
                // A bare throw rethrows the original exception with its stack trace intact.
                throw;
            }
            return sqlStr;
        }
        /// <summary>
        /// Builds the same statement text as the single-argument overload. This is the form the
        /// list builder calls for each element.
        /// </summary>
        public static string getSqlInsert(SnapPlus.SnapPlusV1DAL.SnapAnimalUnits dbObj, bool IsDirty)
        {
            string sqlStr = "";

            dbObj.Validate();

            try
            {

                sqlStr = "INSERT OR REPLACE INTO SnapAnimalUnits";
                sqlStr = sqlStr + " (clientId,farmId,planYear,animalType,animalNumber,animalUnits,animalNumberFed,animalUnitsFed)";
                sqlStr = sqlStr + " VALUES (";
                sqlStr = sqlStr + " '" + dbObj.clientId.Replace("'", "''") + "'";
                sqlStr = sqlStr + ",'" + dbObj.farmId.Replace("'", "''") + "'";
                sqlStr = sqlStr + "," + dbObj.planYear.ToString();
                sqlStr = sqlStr + ",'" + dbObj.animalType.Replace("'", "''") + "'";
                sqlStr = sqlStr + "," + dbObj.animalNumber.ToString();
                sqlStr = sqlStr + "," + dbObj.animalUnits.ToString();
                sqlStr = sqlStr + "," + dbObj.animalNumberFed.ToString();
                sqlStr = sqlStr + "," + dbObj.animalUnitsFed.ToString();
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
            return getSqlUpdateWhere((SnapPlus.SnapPlusV1DAL.SnapAnimalUnits)obj, WhereSql);
        }
        public static string getSqlUpdateWhere(SnapPlus.SnapPlusV1DAL.SnapAnimalUnits dbObj, string WhereSql)
        {
            string sqlStr = "";

            dbObj.Validate();

            // A null WhereSql throws here, at Trim.
            WhereSql = WhereSql.Trim();
            // Returning an empty string means an UPDATE with no filter, which would touch every
            // row, is never built.
            if (WhereSql.Length == 0)
            {
                // We require a where clause
                return sqlStr;
            }
            else
            {
                // The check is case-insensitive and matches "where" anywhere in the text. A clause
                // that contains it is used as is; otherwise "farmId='F1'" becomes " WHERE
                // farmId='F1';".
                if (!WhereSql.ToLower().Contains("where"))
                {
                    WhereSql = "WHERE " + WhereSql;
                }
                WhereSql = " " + WhereSql + ";";
            }

            try
            {

                // Every column is overwritten, including clientId, farmId and planYear, so each
                // matched row takes all of dbObj's values.
                sqlStr = "UPDATE SnapAnimalUnits SET ";
                sqlStr = sqlStr + " clientId='" + dbObj.clientId.Replace("'", "''") + "'";  // Replace ' with ''
                sqlStr = sqlStr + ",farmId='" + dbObj.farmId.Replace("'", "''") + "'";  // Replace ' with ''
                sqlStr = sqlStr + ",planYear=" + dbObj.planYear.ToString();
                sqlStr = sqlStr + ",animalType='" + dbObj.animalType.Replace("'", "''") + "'";  // Replace ' with ''
                sqlStr = sqlStr + ",animalNumber=" + dbObj.animalNumber.ToString();
                sqlStr = sqlStr + ",animalUnits=" + dbObj.animalUnits.ToString();
                sqlStr = sqlStr + ",animalNumberFed=" + dbObj.animalNumberFed.ToString();
                sqlStr = sqlStr + ",animalUnitsFed=" + dbObj.animalUnitsFed.ToString();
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
            return getSqlUpdateByID((SnapPlus.SnapPlusV1DAL.SnapAnimalUnits)obj);
        }
        public static string getSqlUpdateByID(SnapPlus.SnapPlusV1DAL.SnapAnimalUnits dbObj)
        {
            string sqlStr = "";

            return sqlStr;
        }

        public static string getSqlDeleteAll()
        {
            string sqlStr = "";

            // There is no WHERE clause, so this removes every row but keeps the table.
            sqlStr = "DELETE FROM SnapAnimalUnits";
            return sqlStr;
        }

        public static string getSqlDeleteByID(object obj)
        {
            return getSqlDeleteByID((SnapPlus.SnapPlusV1DAL.SnapAnimalUnits)obj);
        }
        public static string getSqlDeleteByID(SnapPlus.SnapPlusV1DAL.SnapAnimalUnits dbObj)
        {
            string sqlStr = "";

            return sqlStr;
        }
    }
}

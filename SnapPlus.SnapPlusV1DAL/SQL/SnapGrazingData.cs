/*
 * Builds SQLite statement text for the SnapGrazingData table from
 * SnapPlus.SnapPlusV1DAL.SnapGrazingData records. The constructor bundles the static generators
 * into a getSql item, so create, select, insert, update and delete text can be reached through one
 * object. Inserts pass through an object dispatcher, which sends a single record or a list to the
 * per-record builders. Each builder calls Validate on the record and then concatenates its eleven
 * columns in table order, doubling single quotes in text values. Updates are built only against a
 * caller-supplied condition, and both ByID builders return an empty string.
 */
using System;
using System.Collections.Generic;
using System.Text;
using SnapPlus.SQL;

using SnapPlus.SnapPlusV1DAL;

namespace SnapPlus.SnapPlusV1DAL.SQL
{
    /// <summary>
    /// Data access layer for the SnapGrazingData table
    /// </summary>
    public class SnapGrazingData
    {
        /// <summary>
        /// Constructor - Public to create new instance of an object
        /// </summary>
        public SnapGrazingData()
		{
            // Each getSql member is bound to a static method of this class. For an overloaded name
            // such as getSqlInsert or getSqlUpdateWhere, the compiler picks the overload whose
            // parameters match that member's type.
            getSql item = new getSql
            {
                CommandText = SnapGrazingData.CommandText,
                Create = SnapGrazingData.getSqlCreate,
                OrderBy = SnapGrazingData.getSqlOrderBy,
                DeleteAll = SnapGrazingData.getSqlDeleteAll,
                DeleteAllByID = SnapGrazingData.getSqlDeleteByID,
                Insert = SnapGrazingData.getSqlInsert,
                UpdateWhere = SnapGrazingData.getSqlUpdateWhere,
                UpdateByID = SnapGrazingData.getSqlUpdateByID
            };
            this.SqlItem = item;
		}

        /// <summary>
        /// Backing field for SqlItem. The constructor fills it, and the public setter can replace
        /// it afterwards.
        /// </summary>
        private getSql _sqlItem;

        /// <summary>
        /// Gets or sets the Sql Item
        /// </summary>
        public getSql SqlItem
        {
            get { return _sqlItem; }
            set { _sqlItem = value; }
        }

        /// <summary>
        /// Selects every column of every row, with no filter and no ordering.
        /// </summary>
        public static string CommandText
        {
            get
            {
                return "SELECT * FROM SnapGrazingData";
            }
        }

        /// <summary>
        /// IF NOT EXISTS makes this a no-op against a database that already has the table, even if
        /// that table's columns differ. The column order here is the order used by both insert
        /// builders and the update builder, so a new column has to be added in all four places.
        /// </summary>
        public static string getSqlCreate()
        {
            string sql = "";

            sql = sql + "CREATE TABLE IF NOT EXISTS "; 
            sql = sql + "SnapGrazingData (" ;
            sql = sql + "fieldID TEXT," ;
            sql = sql + "seasonYear INTEGER," ;
            sql = sql + "grazingAppID INTEGER," ;
            sql = sql + "clientID TEXT," ;
            sql = sql + "farmID TEXT," ;
            sql = sql + "grazingAnimalGroup TEXT," ;
            sql = sql + "grazingAnimalType TEXT," ;
            sql = sql + "grazingAnimalNumber INTEGER," ;
            sql = sql + "grazingPaddockDays INTEGER," ;
            sql = sql + "grazingPaddockPctTime INTEGER," ;
            sql = sql + "grazingNumberOfPaddocks INTEGER)" ;
            sql = sql + ";";
            return sql;
        }
        /// <summary>
        /// Always returns an empty string, so no ordering is supplied for this table.
        /// </summary>
        public static string getSqlOrderBy()
        {
            return "";
        }

        /// <summary>
        /// Generate the sql insert statement for obj
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public static string getSqlInsert(object obj)
        {            
            // Dispatch compares exact runtime types. A single record goes to the one-record
            // builder and a List of records goes to the list builder. Anything else, including a
            // derived type or another collection type, yields an empty string, and a null obj
            // throws at GetType.
            string sql = "";
            Type objType = obj.GetType();
            if (objType.Equals(typeof(SnapPlus.SnapPlusV1DAL.SnapGrazingData)))
            {
                sql = getSqlInsert((SnapPlus.SnapPlusV1DAL.SnapGrazingData)obj);
            }
            else if (objType.Equals(typeof(List<SnapPlus.SnapPlusV1DAL.SnapGrazingData>)))
            {
                sql = getSqlInsert((List<SnapPlus.SnapPlusV1DAL.SnapGrazingData>)obj);
            }
            return sql;
        }

        /// <summary>
        /// Concatenates one INSERT per record, each ending in its own semicolon, into a single
        /// multi-statement string. An empty list returns an empty string.
        /// </summary>
        public static string getSqlInsert(List<SnapPlus.SnapPlusV1DAL.SnapGrazingData> dbObjs)
        {
            // The capacity is only an initial buffer size, and the builder grows past it as
            // needed. For example, 150 records start at 200 characters and 201 records start at
            // 2048.
            int len = 200;
            if (dbObjs.Count > 200) len = 2048;
            StringBuilder sb = new StringBuilder("", len);
            foreach (SnapPlus.SnapPlusV1DAL.SnapGrazingData dbObj in dbObjs)
            {
                // The list path always goes through the two-argument overload, passing each
                // record's IsDirty flag.
                sb.Append(getSqlInsert(dbObj, dbObj.IsDirty));
            }
            return sb.ToString();
        }
        /// <summary>
        /// Validate runs before any field is read. Each single quote in a text field is doubled, so
        /// O'Neil is written as 'O''Neil'. Integers are written unquoted with ToString. A text
        /// field that is still null after Validate makes Replace throw NullReferenceException.
        /// </summary>
        public static string getSqlInsert(SnapPlus.SnapPlusV1DAL.SnapGrazingData dbObj)
        {
            string sql = "";
            dbObj.Validate();
            try
            {
                // OR REPLACE only replaces an existing row when a UNIQUE or PRIMARY KEY constraint
                // conflicts, and the definition in getSqlCreate declares none.
                sql = "INSERT OR REPLACE INTO SnapGrazingData";
                sql = sql + " (fieldID,seasonYear,grazingAppID,clientID,farmID,grazingAnimalGroup,grazingAnimalType,grazingAnimalNumber,grazingPaddockDays,grazingPaddockPctTime,grazingNumberOfPaddocks)";
                sql = sql + " VALUES (";

                sql = sql + " '" + dbObj.fieldID.Replace("'", "''") +"'";
                sql = sql + "," + dbObj.seasonYear.ToString();
                sql = sql + "," + dbObj.grazingAppID.ToString();
                sql = sql + ",'" + dbObj.clientID.Replace("'", "''") +"'";
                sql = sql + ",'" + dbObj.farmID.Replace("'", "''") +"'";
                sql = sql + ",'" + dbObj.grazingAnimalGroup.Replace("'", "''") +"'";
                sql = sql + ",'" + dbObj.grazingAnimalType.Replace("'", "''") +"'";
                sql = sql + "," + dbObj.grazingAnimalNumber.ToString();
                sql = sql + "," + dbObj.grazingPaddockDays.ToString();
                sql = sql + "," + dbObj.grazingPaddockPctTime.ToString();
                sql = sql + "," + dbObj.grazingNumberOfPaddocks.ToString();
                sql = sql + ");";
            }
            catch
            {
                // Rethrows the original exception unchanged, so a failure reaches the caller as if
                // there were no try block.
                throw;
            }
            return sql;
        }
        /// <summary>
        /// Produces the same column list and values, in the same order, as the one-argument
        /// overload. This is the form the list builder calls.
        /// </summary>
        public static string getSqlInsert(SnapPlus.SnapPlusV1DAL.SnapGrazingData dbObj, bool IsDirty)
        {


            string sql = "";
            dbObj.Validate();
            try
            {
                sql = "INSERT OR REPLACE INTO SnapGrazingData";
                sql = sql + " (fieldID,seasonYear,grazingAppID,clientID,farmID,grazingAnimalGroup,grazingAnimalType,grazingAnimalNumber,grazingPaddockDays,grazingPaddockPctTime,grazingNumberOfPaddocks)";
                sql = sql + " VALUES (";

                sql = sql + " '" + dbObj.fieldID.Replace("'", "''") +"'";
                sql = sql + "," + dbObj.seasonYear.ToString();
                sql = sql + "," + dbObj.grazingAppID.ToString();
                sql = sql + ",'" + dbObj.clientID.Replace("'", "''") +"'";
                sql = sql + ",'" + dbObj.farmID.Replace("'", "''") +"'";
                sql = sql + ",'" + dbObj.grazingAnimalGroup.Replace("'", "''") +"'";
                sql = sql + ",'" + dbObj.grazingAnimalType.Replace("'", "''") +"'";
                sql = sql + "," + dbObj.grazingAnimalNumber.ToString();
                sql = sql + "," + dbObj.grazingPaddockDays.ToString();
                sql = sql + "," + dbObj.grazingPaddockPctTime.ToString();
                sql = sql + "," + dbObj.grazingNumberOfPaddocks.ToString();
                sql = sql + ");";
            }
            catch
            {
                throw;
            }
            return sql;
        }

        /// <summary>
        /// Generates the update sql.
        /// <para>assumes that WhereSql contains the conmplete Where clause. With or without the leading WHERE</para>
        /// </summary>
        /// <param name="obj"></param>
        /// <param name="WhereSql"></param>
        /// <returns></returns>
        public static string getSqlUpdateWhere(object obj, string WhereSql)
        {            
            // The direct cast throws InvalidCastException for an object of another type. A null
            // obj passes the cast and then fails at Validate.
            return getSqlUpdateWhere((SnapPlus.SnapPlusV1DAL.SnapGrazingData)(obj), WhereSql);
        }

        /// <summary>
        /// Generates the update sql.
        /// <para>assumes that WhereSql contains the conmplete Where clause. With or without the leading WHERE</para>
        /// </summary>
        /// <param name="dbObj"></param>
        /// <param name="WhereSql"></param>
        /// <returns></returns>
        public static string getSqlUpdateWhere(SnapPlus.SnapPlusV1DAL.SnapGrazingData dbObj, string WhereSql)
        {
            string sql = "";
            dbObj.Validate();
            // The condition is trimmed, and an empty condition returns an empty string instead of
            // an unrestricted UPDATE. WHERE is prepended only when the text contains no "where" in
            // any letter case, and then a leading space and a closing semicolon are added. For
            // example, "  fieldID='F1' " becomes " WHERE fieldID='F1';".
            WhereSql = WhereSql.Trim();
            if (WhereSql.Length == 0) return sql;
            if (!WhereSql.ToLower().Contains("where")) WhereSql = "WHERE " + WhereSql;
            WhereSql = " " + WhereSql + ";";
            try
            {
                // Every column, fieldID included, is rewritten from the record's current values.
                sql = "UPDATE SnapGrazingData SET ";
                sql = sql + " fieldID='" + dbObj.fieldID.Replace("'", "''") + "'";
                sql = sql + ",seasonYear=" + dbObj.seasonYear.ToString();
                sql = sql + ",grazingAppID=" + dbObj.grazingAppID.ToString();
                sql = sql + ",clientID='" + dbObj.clientID.Replace("'", "''") + "'";
                sql = sql + ",farmID='" + dbObj.farmID.Replace("'", "''") + "'";
                sql = sql + ",grazingAnimalGroup='" + dbObj.grazingAnimalGroup.Replace("'", "''") + "'";
                sql = sql + ",grazingAnimalType='" + dbObj.grazingAnimalType.Replace("'", "''") + "'";
                sql = sql + ",grazingAnimalNumber=" + dbObj.grazingAnimalNumber.ToString();
                sql = sql + ",grazingPaddockDays=" + dbObj.grazingPaddockDays.ToString();
                sql = sql + ",grazingPaddockPctTime=" + dbObj.grazingPaddockPctTime.ToString();
                sql = sql + ",grazingNumberOfPaddocks=" + dbObj.grazingNumberOfPaddocks.ToString();

                sql = sql + WhereSql;
            }
            catch
            {
                throw;
            }
            return sql;
        }

        /// <summary>
        /// Uses the same direct cast as the object form of getSqlUpdateWhere.
        /// </summary>
        public static string getSqlUpdateByID(object obj)
        {
            return getSqlUpdateByID((SnapPlus.SnapPlusV1DAL.SnapGrazingData)(obj));
        }

        /// <summary>
        /// Returns an empty string for any record and does not call Validate.
        /// </summary>
        public static string getSqlUpdateByID(SnapPlus.SnapPlusV1DAL.SnapGrazingData dbObj)
        {
            string sql = "";
            return sql;
        }

        public static string getSqlDeleteAll()
        {
            // Removes every row but keeps the table itself.
            return "DELETE FROM SnapGrazingData";
        }
        /// <summary>
        /// Casts and delegates to the typed overload, which returns an empty string for any record.
        /// </summary>
        public static string getSqlDeleteByID(object obj)
        {
            return getSqlDeleteByID((SnapPlus.SnapPlusV1DAL.SnapGrazingData)(obj));
        }
        public static string getSqlDeleteByID(SnapPlus.SnapPlusV1DAL.SnapGrazingData dbObj)
        {
            string sql = "";
            return sql;
        }

    }

}

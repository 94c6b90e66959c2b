/*
 * Produces SQLite statement text for the LimeSources table and runs none of it. The constructor
 * stores delegates to the static builders on a getSql item, so generic code can get create, order,
 * insert, update and delete text through SqlItem without knowing this type. The insert and update
 * builders call Validate before writing values as literals: Guids and limeName go in single
 * quotes, booleans become 1 or 0, and NI is formatted by ToSQLiteRealString. The object overloads
 * only cast or dispatch to the typed ones.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using SnapPlus.BasicDAL;
using SnapPlus.SQL;
using SnapPlus.Utility;

namespace SnapPlus.BasicDAL.SQL
{
    public class LimeSources
    {
        // items ----------

        private getSql _sqlItem;

        public LimeSources()
        {
            // Each instance builds its own getSql, but the builders are static, so every
            // instance's item points at the same methods.
            getSql _sql = new getSql();

            _sql.CommandText = CommandText;
            _sql.Create = new Func<string>(getSqlCreate);
            _sql.OrderBy = new Func<string>(getSqlOrderBy);
            _sql.DeleteAll = new Func<string>(getSqlDeleteAll);
            // The single-row delete builder is stored in the DeleteAllByID slot; it removes one
            // row, matched on ID.
            _sql.DeleteAllByID = new Func<object, string>(getSqlDeleteByID);
            _sql.Insert = new Func<object, string>(getSqlInsert);
            _sql.UpdateWhere = new Func<object, string, string>(getSqlUpdateWhere);
            _sql.UpdateByID = new Func<object, string>(getSqlUpdateByID);

            this.SqlItem = _sql;

        }

        public getSql SqlItem
        {
            get { return _sqlItem; }
            set { _sqlItem = value; }
        }

        // constants ----------

        public static string CommandText { get { return "SELECT * FROM LimeSources"; } }

        // sql ----------

        public static string getSqlCreate()
        {
            string _sql = "";

            // IF NOT EXISTS lets this run on a file that already has the table; an existing table
            // keeps its old columns, so a column added here will not reach it.
            _sql = _sql + "CREATE TABLE IF NOT EXISTS LimeSources ("; ;
            _sql = _sql + "    ID				Guid,";
            _sql = _sql + "farmID			Guid Not Null,";
            _sql = _sql + "limeID			Guid Not Null,";
            _sql = _sql + "limeName		Text,";
            _sql = _sql + "IsActive        Boolean 	Not Null Default '1',";
            _sql = _sql + "CropYear		Integer Not Null Default '0',";
            // The default of 65 applies only when a statement leaves NI out; the builders here
            // always write it.
            _sql = _sql + "NI				Real		Not Null Default '65',";
            _sql = _sql + "CONSTRAINT pk_ID			PRIMARY KEY (ID),";
            _sql = _sql + "CONSTRAINT fk_farmID		FOREIGN KEY (farmID)	REFERENCES Farms(ID),";
            // Deleting a lime name also deletes its sources, while the farm key has no cascade.
            // SQLite enforces both keys only when the connection has foreign_keys switched on.
            _sql = _sql + "CONSTRAINT fk_limeID		FOREIGN KEY (limeID)	REFERENCES LimeNames(ID)	ON DELETE CASCADE)";
            _sql = _sql + ";";

            return _sql;

        }

        public static string getSqlOrderBy()
        {
            string _sql = "";

            _sql = _sql + "ORDER BY limeName";

            return _sql;
        }

        public static string getSqlInsert(object obj)
        {
            string _sql = "";

            Type objType = obj.GetType();

            // The match is on the exact runtime type, so a subclass or another collection type
            // returns an empty string, and a null obj throws at GetType.
            if (objType.Equals(typeof(SnapPlus.BasicDAL.LimeSources)))
            {
                _sql = getSqlInsert((SnapPlus.BasicDAL.LimeSources)obj);
            } else
            if (objType.Equals(typeof(List<SnapPlus.BasicDAL.LimeSources>)))
            {
                _sql = getSqlInsert((List<SnapPlus.BasicDAL.LimeSources>)obj);
            }

            return _sql;

        }

        public static string getSqlInsert(List<SnapPlus.BasicDAL.LimeSources> dbObjs)
        {
            int _startBytes = 200;

            // This is only the starting buffer size; the StringBuilder grows as the script gets
            // longer.
            if (dbObjs.Count > 200)
                _startBytes = 2048;

            StringBuilder _sqlBuilder = new StringBuilder("", _startBytes);

            foreach (SnapPlus.BasicDAL.LimeSources dbObj in dbObjs)
            {
                // Every item is written whatever its IsDirty value, and an empty list gives an
                // empty string.
                _sqlBuilder.Append(getSqlInsert(dbObj, dbObj.IsDirty));
            }

            return _sqlBuilder.ToString();
        }

        public static string getSqlInsert(SnapPlus.BasicDAL.LimeSources dbObj)
        {
            string _sql = "";

            // Validate runs before any text is built, so a failure there leaves no partial
            // statement.
            dbObj.Validate();

            try
            {
                // INSERT OR REPLACE overwrites any row with the same ID instead of failing on the
                // primary key.
                _sql = "INSERT OR REPLACE INTO LimeSources";
                // This column list and the VALUES below must stay in the same order and count.
                _sql = _sql + "" + " (ID,farmID,limeID,limeName,IsActive,CropYear,NI)";
                _sql = _sql + "" + " VALUES (";
                _sql = _sql + " " + "'" + dbObj.ID.ToString() + "'";
                _sql = _sql + "," + "'" + dbObj.farmID.ToString() + "'";
                _sql = _sql + "," + "'" + dbObj.limeID.ToString() + "'";
                // Quotes are doubled so O'Brien is written as 'O''Brien'; a null limeName throws
                // at Replace.
                _sql = _sql + "," + "'" + dbObj.limeName.Replace("'", "''") + "'";
                _sql = _sql + "," + Convert.ToInt32(dbObj.IsActive).ToString();
                _sql = _sql + "," + dbObj.CropYear.ToString();
                _sql = _sql + "," + dbObj.NI.ToSQLiteRealString();
                _sql = _sql + ");";

                }
            catch (Exception ex)
            {
                throw;
            }

            return _sql;

        }


        /// <summary>
        /// Builds the same statement as the one-argument overload; the batch insert passes each
        /// item's IsDirty flag here.
        /// </summary>
        public static string getSqlInsert(SnapPlus.BasicDAL.LimeSources dbObj, bool IsDirty)
        {
            string _sql = "";

            dbObj.Validate();


            try
            {
                _sql = "INSERT OR REPLACE INTO LimeSources";
                _sql = _sql + "" + " (ID,farmID,limeID,limeName,IsActive,CropYear,NI)";
                _sql = _sql + "" + " VALUES (";
                _sql = _sql + " " + "'" + dbObj.ID.ToString() + "'";
                _sql = _sql + "," + "'" + dbObj.farmID.ToString() + "'";
                _sql = _sql + "," + "'" + dbObj.limeID.ToString() + "'";
                _sql = _sql + "," + "'" + dbObj.limeName.Replace("'", "''") + "'";
                _sql = _sql + "," + Convert.ToInt32(dbObj.IsActive).ToString();
                _sql = _sql + "," + dbObj.CropYear.ToString();
                _sql = _sql + "," + dbObj.NI.ToSQLiteRealString();
                _sql = _sql + ");";

            }
            catch (Exception ex)
            {
                throw;
            }

            return _sql;

        }

        public static string getSqlUpdateWhere(object obj, string WhereSql)
        {
            return getSqlUpdateWhere((SnapPlus.BasicDAL.LimeSources)obj, WhereSql);
        }

        public static string getSqlUpdateWhere(SnapPlus.BasicDAL.LimeSources dbObj, string WhereSql)
        {
            string _sql = "";

            dbObj.Validate();

            // A null WhereSql throws here.
            WhereSql = WhereSql.Trim();
            // An empty condition matches this object's ID. A condition such as CropYear=2015
            // becomes WHERE CropYear=2015. Text containing "where" in any case, anywhere, is used
            // as given.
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
            // A semicolon is appended to the clause at this point in every case.
            WhereSql = " " + WhereSql + ";";

            try
            {
                // ID is left out of SET, so an update never changes a row's key.
                _sql = "UPDATE LimeSources SET ";
                _sql = _sql + " farmID='" + dbObj.farmID.ToString() + "'";
                _sql = _sql + ",limeID='" + dbObj.limeID.ToString() + "'";
                _sql = _sql + ",limeName='" + dbObj.limeName.Replace("'", "''") + "'";
                _sql = _sql + ",IsActive=" + Convert.ToInt32(dbObj.IsActive).ToString();
                _sql = _sql + ",CropYear=" + dbObj.CropYear.ToString();
                _sql = _sql + ",NI=" + dbObj.NI.ToSQLiteRealString();
                _sql = _sql + WhereSql;

            }
            catch (Exception ex)
            {
                throw;
            }

            return _sql;


        }

        public static string getSqlUpdateByID(object obj)
        {
            return getSqlUpdateByID((SnapPlus.BasicDAL.LimeSources)obj);
        }

        public static string getSqlUpdateByID(SnapPlus.BasicDAL.LimeSources dbObj)
        {
            string _sql = "";

            dbObj.Validate();

            try
            {
                _sql = "UPDATE LimeSources SET ";
                _sql = _sql + " farmID='" + dbObj.farmID.ToString() + "'";
                _sql = _sql + ",limeID='" + dbObj.limeID.ToString() + "'";
                _sql = _sql + ",limeName='" + dbObj.limeName.Replace("'", "''") + "'";
                _sql = _sql + ",IsActive=" + Convert.ToInt32(dbObj.IsActive).ToString();
                _sql = _sql + ",CropYear=" + dbObj.CropYear.ToString();
                _sql = _sql + ",NI=" + dbObj.NI.ToSQLiteRealString();
                // If no row has this ID, nothing changes and no row is added; the insert builder
                // covers that case.
                _sql = _sql + " WHERE (ID='" + dbObj.ID.ToString() + "');";

            }
            catch (Exception ex)
            {
                throw;
            }

            return _sql;


        }

        public static string getSqlDeleteAll()
        {
            // There is no WHERE clause, so this removes every lime source for all farms.
            string _sql = "DELETE FROM LimeSources";

            return _sql;
        }

        public static string getSqlDeleteByID(object obj)
        {
            return getSqlDeleteByID((SnapPlus.BasicDAL.LimeSources)obj);
        }

        public static string getSqlDeleteByID(SnapPlus.BasicDAL.LimeSources dbObj)
        {
            string _sql = "";

            try
            {
                // Only ID is read, and Validate is not called, so the other fields may hold any
                // value.
                _sql = "DELETE FROM LimeSources WHERE (ID='" + dbObj.ID.ToString() + "');";
            }
            catch (Exception ex)
            {
                throw;
            }

            return _sql;
        }

    }

}

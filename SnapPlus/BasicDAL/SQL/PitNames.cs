/*
 * Builds SQLite statement text for the PitNames table: the table definition, a default sort
 * clause, insert-or-replace, updates keyed on ID or on a caller-given WHERE clause, and deletes.
 * The constructor binds each static builder into a getSql item exposed through SqlItem, so callers
 * can reach them through delegates. The object-typed overloads cast or dispatch to the typed ones,
 * which call Validate before any text is built. Values are inlined as literals, with single quotes
 * in Name doubled.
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
    public class PitNames
    {
        // items ----------

        private getSql _sqlItem;

        public PitNames()
        {
            getSql _sql = new getSql();

            _sql.CommandText = CommandText;
            // Where a builder has several overloads, the compiler binds the one whose signature
            // matches the Func type of the slot.
            _sql.Create = new Func<string>(getSqlCreate);
            _sql.OrderBy = new Func<string>(getSqlOrderBy);
            _sql.DeleteAll = new Func<string>(getSqlDeleteAll);
            // This slot receives the delete that removes one row by ID, not the whole-table delete
            // bound just above.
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

        public static string CommandText { get { return "SELECT * FROM PitNames"; } }

        // sql ----------

        public static string getSqlCreate()
        {
            string _sql = "";

            // IF NOT EXISTS leaves an existing table untouched, so a column added here reaches
            // only new databases. The 'missing' default applies only when an insert omits Name,
            // and every insert here sets it.
            _sql = _sql + "CREATE TABLE IF NOT EXISTS PitNames ("; ;
            _sql = _sql + "    ID				Guid,";
            _sql = _sql + "farmID			Guid Not Null,";
            _sql = _sql + "Name			Text	Not Null Default 'missing',";
            _sql = _sql + "CONSTRAINT pk_ID		PRIMARY KEY (ID),";
            _sql = _sql + "CONSTRAINT fk_farmID	FOREIGN KEY (farmID)		REFERENCES Farms(ID))";
            _sql = _sql + ";";

            return _sql;

        }

        public static string getSqlOrderBy()
        {
            string _sql = "";

            // The clause has no leading space and no semicolon, so the caller must add the
            // separator when appending it to a SELECT.
            _sql = _sql + "ORDER BY Name";

            return _sql;
        }

        public static string getSqlInsert(object obj)
        {
            string _sql = "";

            Type objType = obj.GetType();

            // The match is on the exact runtime type, so a subclass or any other collection falls
            // through and an empty string is returned. A null obj throws at GetType.
            if (objType.Equals(typeof(SnapPlus.BasicDAL.PitNames)))
            {
                _sql = getSqlInsert((SnapPlus.BasicDAL.PitNames)obj);
            } else
            if (objType.Equals(typeof(List<SnapPlus.BasicDAL.PitNames>)))
            {
                _sql = getSqlInsert((List<SnapPlus.BasicDAL.PitNames>)obj);
            }

            return _sql;

        }

        public static string getSqlInsert(List<SnapPlus.BasicDAL.PitNames> dbObjs)
        {
            int _startBytes = 200;

            // This is only a starting capacity. Lists of 201 or more records start at 2048
            // characters, and the builder grows as needed.
            if (dbObjs.Count > 200)
                _startBytes = 2048;

            StringBuilder _sqlBuilder = new StringBuilder("", _startBytes);

            foreach (SnapPlus.BasicDAL.PitNames dbObj in dbObjs)
            {
                // Each statement ends in ';', giving one script with an INSERT per record. IsDirty
                // does not change the text, so every record is written. An empty list yields an
                // empty string.
                _sqlBuilder.Append(getSqlInsert(dbObj, dbObj.IsDirty));
            }

            return _sqlBuilder.ToString();
        }

        public static string getSqlInsert(SnapPlus.BasicDAL.PitNames dbObj)
        {
            string _sql = "";

            dbObj.Validate();

            try
            {
                // OR REPLACE replaces the whole row when the ID already exists, so one statement
                // serves both new and existing pits.
                _sql = "INSERT OR REPLACE INTO PitNames";
                _sql = _sql + "" + " (ID,farmID,Name)";
                _sql = _sql + "" + " VALUES (";
                _sql = _sql + " " + "'" + dbObj.ID.ToString() + "'";
                _sql = _sql + "," + "'" + dbObj.farmID.ToString() + "'";
                // Doubling quotes keeps Name one literal: Pit A's becomes 'Pit A''s'. A null Name
                // throws here.
                _sql = _sql + "," + "'" + dbObj.Name.Replace("'", "''") + "'";
                _sql = _sql + ");";

                }
            catch (Exception ex)
            {
                throw;
            }

            return _sql;

        }


        public static string getSqlInsert(SnapPlus.BasicDAL.PitNames dbObj, bool IsDirty)
        {
            string _sql = "";

            dbObj.Validate();


            try
            {
                _sql = "INSERT OR REPLACE INTO PitNames";
                _sql = _sql + "" + " (ID,farmID,Name)";
                _sql = _sql + "" + " VALUES (";
                _sql = _sql + " " + "'" + dbObj.ID.ToString() + "'";
                _sql = _sql + "," + "'" + dbObj.farmID.ToString() + "'";
                _sql = _sql + "," + "'" + dbObj.Name.Replace("'", "''") + "'";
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
            return getSqlUpdateWhere((SnapPlus.BasicDAL.PitNames)obj, WhereSql);
        }

        public static string getSqlUpdateWhere(SnapPlus.BasicDAL.PitNames dbObj, string WhereSql)
        {
            string _sql = "";

            dbObj.Validate();

            // A null WhereSql throws. Blank means this record's ID. Text lacking "where" in any
            // case gets WHERE prefixed, so "ID='x'" becomes " WHERE ID='x';". Text already
            // containing it is used as given.
            WhereSql = WhereSql.Trim();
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
            // The default ID clause already ends in ';', so that path ends in ';;', an empty
            // second statement.
            WhereSql = " " + WhereSql + ";";

            try
            {
                // ID is left out of the SET list, so an update never changes a row's key.
                _sql = "UPDATE PitNames SET ";
                _sql = _sql + " farmID='" + dbObj.farmID.ToString() + "'";
                _sql = _sql + ",Name='" + dbObj.Name.Replace("'", "''") + "'";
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
            return getSqlUpdateByID((SnapPlus.BasicDAL.PitNames)obj);
        }

        public static string getSqlUpdateByID(SnapPlus.BasicDAL.PitNames dbObj)
        {
            string _sql = "";

            dbObj.Validate();

            try
            {
                _sql = "UPDATE PitNames SET ";
                _sql = _sql + " farmID='" + dbObj.farmID.ToString() + "'";
                _sql = _sql + ",Name='" + dbObj.Name.Replace("'", "''") + "'";
                // If no stored ID text matches, zero rows change and the statement raises no
                // error.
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
            // There is no WHERE and no trailing semicolon, so every row is removed and the caller
            // must add any separator.
            string _sql = "DELETE FROM PitNames";

            return _sql;
        }

        public static string getSqlDeleteByID(object obj)
        {
            return getSqlDeleteByID((SnapPlus.BasicDAL.PitNames)obj);
        }

        public static string getSqlDeleteByID(SnapPlus.BasicDAL.PitNames dbObj)
        {
            string _sql = "";

            try
            {
                // Validate is not called here because only ID is read, so an object that would
                // fail validation can still be deleted.
                _sql = "DELETE FROM PitNames WHERE (ID='" + dbObj.ID.ToString() + "');";
            }
            catch (Exception ex)
            {
                throw;
            }

            return _sql;
        }

    }

}

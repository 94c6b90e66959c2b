/*
 * Builds the SQLite statements for the LimeApps table, where each row is one lime application tied
 * to a farm, a field and a lime source. The constructor puts the static builders into a getSql
 * item, so a caller holding only SqlItem can ask for the create, order, insert, update and delete
 * text. Insert and update builders call Validate on the record first, then put its values straight
 * into the SQL text. Text values have their single quotes doubled, booleans become 1 or 0, Guids
 * become quoted text, and reals go through ToSQLiteRealString.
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
    public class LimeApps
    {
        // items ----------

        private getSql _sqlItem;

        /// <summary>
        /// Each delegate is built from a static method of this class, so the getSql item holds no
        /// per-instance state and every LimeApps instance hands out the same SQL.
        /// </summary>
        public LimeApps()
        {
            getSql _sql = new getSql();

            _sql.CommandText = CommandText;
            _sql.Create = new Func<string>(getSqlCreate);
            _sql.OrderBy = new Func<string>(getSqlOrderBy);
            _sql.DeleteAll = new Func<string>(getSqlDeleteAll);
            // DeleteAllByID is wired to the single-record delete, so through this item it removes
            // one row by the record's ID, not a group of rows.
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

        public static string CommandText { get { return "SELECT * FROM LimeApps"; } }

        // sql ----------

        public static string getSqlCreate()
        {
            // Quoted defaults such as '0', '65' and '-1' are stored as numbers through SQLite's
            // type affinity on the Integer and Real columns.
            string _sql = "";

            _sql = _sql + "CREATE TABLE IF NOT EXISTS LimeApps ("; ;
            _sql = _sql + "    ID				Guid,";
            _sql = _sql + "farmID			Guid Not Null,";
            _sql = _sql + "fieldID			Guid Not Null,";
            _sql = _sql + "sourceID		Guid Not Null,";
            _sql = _sql + "sourceName		Text Not Null,";
            _sql = _sql + "CropYear		Integer Not Null Default '0',";
            _sql = _sql + "SeasonCode		Integer	 	Not Null Default '0',";
            _sql = _sql + "Season			Text		Not Null Default 'Fall',";
            _sql = _sql + "AcresCode		Integer		Not Null Default '-1',";
            _sql = _sql + "NI				Real		Not Null Default '65',";
            _sql = _sql + "Rate			Real		Not Null Default '0',";
            _sql = _sql + "TotalAt65NI		Real		Not Null Default '0',";
            _sql = _sql + "TotalApplied	Real	 	Default '0',";
            _sql = _sql + "AppliedRate		Real		Default '0',";
            _sql = _sql + "AppliedAcres	Real		Default '0',";
            _sql = _sql + "PercentOfField	Real		Default '100',";
            _sql = _sql + "Notes			Text,";
            _sql = _sql + "IsActual	 	Boolean		Not Null Default '0',";
            _sql = _sql + "IsActive	 	Boolean		Not Null Default '1',";
            _sql = _sql + "CONSTRAINT pk_ID			PRIMARY KEY (ID),";
            _sql = _sql + "CONSTRAINT fk_farmID		FOREIGN KEY (farmID)	REFERENCES Farms(ID),";
            // Deleting a field or a lime source also deletes its rows here, but deleting a farm
            // does not cascade. SQLite enforces these foreign keys only when foreign key support
            // is on for the connection.
            _sql = _sql + "CONSTRAINT fk_fieldID		FOREIGN KEY (fieldID)	REFERENCES Fields(ID)		ON DELETE CASCADE,";
            _sql = _sql + "CONSTRAINT fk_sourceID		FOREIGN KEY (sourceID)	REFERENCES LimeSources(ID)	ON DELETE CASCADE)";
            _sql = _sql + ";";

            return _sql;

        }

        /// <summary>
        /// The clause sorts rows by sourceName, then SeasonCode. It has no leading space, so the
        /// caller must add one before joining it to a query.
        /// </summary>
        public static string getSqlOrderBy()
        {
            string _sql = "";

            _sql = _sql + "ORDER BY sourceName,SeasonCode";

            return _sql;
        }

        /// <summary>
        /// Only an exact LimeApps type or List&lt;LimeApps&gt; is handled. Subclasses and other
        /// collections give an empty string. A null obj throws at GetType.
        /// </summary>
        public static string getSqlInsert(object obj)
        {
            string _sql = "";

            Type objType = obj.GetType();

            if (objType.Equals(typeof(SnapPlus.BasicDAL.LimeApps)))
            {
                _sql = getSqlInsert((SnapPlus.BasicDAL.LimeApps)obj);
            } else
            if (objType.Equals(typeof(List<SnapPlus.BasicDAL.LimeApps>)))
            {
                _sql = getSqlInsert((List<SnapPlus.BasicDAL.LimeApps>)obj);
            }

            return _sql;

        }

        /// <summary>
        /// The capacity is only a hint: 200 characters, or 2048 when there are more than 200
        /// records. An empty list gives an empty string.
        /// </summary>
        public static string getSqlInsert(List<SnapPlus.BasicDAL.LimeApps> dbObjs)
        {
            int _startBytes = 200;

            if (dbObjs.Count > 200)
                _startBytes = 2048;

            StringBuilder _sqlBuilder = new StringBuilder("", _startBytes);

            foreach (SnapPlus.BasicDAL.LimeApps dbObj in dbObjs)
            {
                // Each record adds one statement ending in ';'. The output does not change with
                // IsDirty, so every record in the list is written.
                _sqlBuilder.Append(getSqlInsert(dbObj, dbObj.IsDirty));
            }

            return _sqlBuilder.ToString();
        }

        /// <summary>
        /// Validate runs before any text is built, so an invalid record throws before any SQL is
        /// returned.
        /// </summary>
        public static string getSqlInsert(SnapPlus.BasicDAL.LimeApps dbObj)
        {
            string _sql = "";

            dbObj.Validate();

            try
            {
                // OR REPLACE replaces the whole row when the ID already exists, so every column is
                // overwritten with this record's values.
                _sql = "INSERT OR REPLACE INTO LimeApps";
                _sql = _sql + "" + " (ID,farmID,fieldID,sourceID,sourceName,CropYear,SeasonCode,Season,AcresCode,NI,Rate,TotalAt65NI,TotalApplied,AppliedRate,AppliedAcres,PercentOfField,Notes,IsActual,IsActive)";
                _sql = _sql + "" + " VALUES (";
                _sql = _sql + " " + "'" + dbObj.ID.ToString() + "'";
                _sql = _sql + "," + "'" + dbObj.farmID.ToString() + "'";
                _sql = _sql + "," + "'" + dbObj.fieldID.ToString() + "'";
                _sql = _sql + "," + "'" + dbObj.sourceID.ToString() + "'";
                // sourceName, Season and Notes must not be null, or Replace throws. Notes can be
                // null in the table, but here a null Notes fails instead of being written as NULL.
                _sql = _sql + "," + "'" + dbObj.sourceName.Replace("'", "''") + "'";
                _sql = _sql + "," + dbObj.CropYear.ToString();
                _sql = _sql + "," + dbObj.SeasonCode.ToString();
                _sql = _sql + "," + "'" + dbObj.Season.Replace("'", "''") + "'";
                _sql = _sql + "," + dbObj.AcresCode.ToString();
                _sql = _sql + "," + dbObj.NI.ToSQLiteRealString();
                _sql = _sql + "," + dbObj.Rate.ToSQLiteRealString();
                _sql = _sql + "," + dbObj.TotalAt65NI.ToSQLiteRealString();
                _sql = _sql + "," + dbObj.TotalApplied.ToSQLiteRealString();
                _sql = _sql + "," + dbObj.AppliedRate.ToSQLiteRealString();
                _sql = _sql + "," + dbObj.AppliedAcres.ToSQLiteRealString();
                _sql = _sql + "," + dbObj.PercentOfField.ToSQLiteRealString();
                _sql = _sql + "," + "'" + dbObj.Notes.Replace("'", "''") + "'";
                // IsActual and IsActive become 1 or 0 to match the column defaults '0' and '1'.
                _sql = _sql + "," + Convert.ToInt32(dbObj.IsActual).ToString();
                _sql = _sql + "," + Convert.ToInt32(dbObj.IsActive).ToString();
                _sql = _sql + ");";

                }
            catch (Exception ex)
            {
                throw;
            }

            return _sql;

        }


        /// <summary>
        /// Builds the same statement as the one-argument overload, column for column. The list
        /// builder calls this one.
        /// </summary>
        public static string getSqlInsert(SnapPlus.BasicDAL.LimeApps dbObj, bool IsDirty)
        {
            string _sql = "";

            dbObj.Validate();


            try
            {
                _sql = "INSERT OR REPLACE INTO LimeApps";
                _sql = _sql + "" + " (ID,farmID,fieldID,sourceID,sourceName,CropYear,SeasonCode,Season,AcresCode,NI,Rate,TotalAt65NI,TotalApplied,AppliedRate,AppliedAcres,PercentOfField,Notes,IsActual,IsActive)";
                _sql = _sql + "" + " VALUES (";
                _sql = _sql + " " + "'" + dbObj.ID.ToString() + "'";
                _sql = _sql + "," + "'" + dbObj.farmID.ToString() + "'";
                _sql = _sql + "," + "'" + dbObj.fieldID.ToString() + "'";
                _sql = _sql + "," + "'" + dbObj.sourceID.ToString() + "'";
                _sql = _sql + "," + "'" + dbObj.sourceName.Replace("'", "''") + "'";
                _sql = _sql + "," + dbObj.CropYear.ToString();
                _sql = _sql + "," + dbObj.SeasonCode.ToString();
                _sql = _sql + "," + "'" + dbObj.Season.Replace("'", "''") + "'";
                _sql = _sql + "," + dbObj.AcresCode.ToString();
                _sql = _sql + "," + dbObj.NI.ToSQLiteRealString();
                _sql = _sql + "," + dbObj.Rate.ToSQLiteRealString();
                _sql = _sql + "," + dbObj.TotalAt65NI.ToSQLiteRealString();
                _sql = _sql + "," + dbObj.TotalApplied.ToSQLiteRealString();
                _sql = _sql + "," + dbObj.AppliedRate.ToSQLiteRealString();
                _sql = _sql + "," + dbObj.AppliedAcres.ToSQLiteRealString();
                _sql = _sql + "," + dbObj.PercentOfField.ToSQLiteRealString();
                _sql = _sql + "," + "'" + dbObj.Notes.Replace("'", "''") + "'";
                _sql = _sql + "," + Convert.ToInt32(dbObj.IsActual).ToString();
                _sql = _sql + "," + Convert.ToInt32(dbObj.IsActive).ToString();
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
            return getSqlUpdateWhere((SnapPlus.BasicDAL.LimeApps)obj, WhereSql);
        }

        /// <summary>
        /// WhereSql is trimmed first, and a null value throws there. Blank text targets this
        /// record's ID. Text with no "where" in any letter case gets WHERE put in front. Any text
        /// that contains "where" anywhere, even inside a quoted value, is used as given.
        /// </summary>
        public static string getSqlUpdateWhere(SnapPlus.BasicDAL.LimeApps dbObj, string WhereSql)
        {
            string _sql = "";

            dbObj.Validate();

            WhereSql = WhereSql.Trim();
            if (WhereSql.Length == 0)
            {
                // This default already ends in ';', so after the next step the statement ends in
                // ';;'. SQLite reads the extra semicolon as an empty statement.
                WhereSql = "WHERE (ID='" + dbObj.ID.ToString() + "');";
            }
            else
            {
                if (!WhereSql.ToLower().Contains("where"))
                {
                    WhereSql = "WHERE " + WhereSql;
                }
            }
            // Example: "fieldID='abc'" becomes " WHERE fieldID='abc';", and "where CropYear=2"
            // becomes " where CropYear=2;".
            WhereSql = " " + WhereSql + ";";

            try
            {
                // ID is left out of the SET list, so the row keeps its key. A WHERE clause that
                // matches several rows gives all of them this record's values.
                _sql = "UPDATE LimeApps SET ";
                _sql = _sql + " farmID='" + dbObj.farmID.ToString() + "'";
                _sql = _sql + ",fieldID='" + dbObj.fieldID.ToString() + "'";
                _sql = _sql + ",sourceID='" + dbObj.sourceID.ToString() + "'";
                _sql = _sql + ",sourceName='" + dbObj.sourceName.Replace("'", "''") + "'";
                _sql = _sql + ",CropYear=" + dbObj.CropYear.ToString();
                _sql = _sql + ",SeasonCode=" + dbObj.SeasonCode.ToString();
                _sql = _sql + ",Season='" + dbObj.Season.Replace("'", "''") + "'";
                _sql = _sql + ",AcresCode=" + dbObj.AcresCode.ToString();
                _sql = _sql + ",NI=" + dbObj.NI.ToSQLiteRealString();
                _sql = _sql + ",Rate=" + dbObj.Rate.ToSQLiteRealString();
                _sql = _sql + ",TotalAt65NI=" + dbObj.TotalAt65NI.ToSQLiteRealString();
                _sql = _sql + ",TotalApplied=" + dbObj.TotalApplied.ToSQLiteRealString();
                _sql = _sql + ",AppliedRate=" + dbObj.AppliedRate.ToSQLiteRealString();
                _sql = _sql + ",AppliedAcres=" + dbObj.AppliedAcres.ToSQLiteRealString();
                _sql = _sql + ",PercentOfField=" + dbObj.PercentOfField.ToSQLiteRealString();
                _sql = _sql + ",Notes='" + dbObj.Notes.Replace("'", "''") + "'";
                _sql = _sql + ",IsActual=" + Convert.ToInt32(dbObj.IsActual).ToString();
                _sql = _sql + ",IsActive=" + Convert.ToInt32(dbObj.IsActive).ToString();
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
            return getSqlUpdateByID((SnapPlus.BasicDAL.LimeApps)obj);
        }

        /// <summary>
        /// Writes the same SET list as getSqlUpdateWhere, matched on this record's ID. If no row
        /// has that ID, nothing changes and no row is added.
        /// </summary>
        public static string getSqlUpdateByID(SnapPlus.BasicDAL.LimeApps dbObj)
        {
            string _sql = "";

            dbObj.Validate();

            try
            {
                _sql = "UPDATE LimeApps SET ";
                _sql = _sql + " farmID='" + dbObj.farmID.ToString() + "'";
                _sql = _sql + ",fieldID='" + dbObj.fieldID.ToString() + "'";
                _sql = _sql + ",sourceID='" + dbObj.sourceID.ToString() + "'";
                _sql = _sql + ",sourceName='" + dbObj.sourceName.Replace("'", "''") + "'";
                _sql = _sql + ",CropYear=" + dbObj.CropYear.ToString();
                _sql = _sql + ",SeasonCode=" + dbObj.SeasonCode.ToString();
                _sql = _sql + ",Season='" + dbObj.Season.Replace("'", "''") + "'";
                _sql = _sql + ",AcresCode=" + dbObj.AcresCode.ToString();
                _sql = _sql + ",NI=" + dbObj.NI.ToSQLiteRealString();
                _sql = _sql + ",Rate=" + dbObj.Rate.ToSQLiteRealString();
                _sql = _sql + ",TotalAt65NI=" + dbObj.TotalAt65NI.ToSQLiteRealString();
                _sql = _sql + ",TotalApplied=" + dbObj.TotalApplied.ToSQLiteRealString();
                _sql = _sql + ",AppliedRate=" + dbObj.AppliedRate.ToSQLiteRealString();
                _sql = _sql + ",AppliedAcres=" + dbObj.AppliedAcres.ToSQLiteRealString();
                _sql = _sql + ",PercentOfField=" + dbObj.PercentOfField.ToSQLiteRealString();
                _sql = _sql + ",Notes='" + dbObj.Notes.Replace("'", "''") + "'";
                _sql = _sql + ",IsActual=" + Convert.ToInt32(dbObj.IsActual).ToString();
                _sql = _sql + ",IsActive=" + Convert.ToInt32(dbObj.IsActive).ToString();
                _sql = _sql + " WHERE (ID='" + dbObj.ID.ToString() + "');";

            }
            catch (Exception ex)
            {
                throw;
            }

            return _sql;


        }

        /// <summary>
        /// Has no WHERE clause and no trailing semicolon. It removes every lime application of
        /// every farm.
        /// </summary>
        public static string getSqlDeleteAll()
        {
            string _sql = "DELETE FROM LimeApps";

            return _sql;
        }

        /// <summary>
        /// Any type other than LimeApps throws InvalidCastException at the cast.
        /// </summary>
        public static string getSqlDeleteByID(object obj)
        {
            return getSqlDeleteByID((SnapPlus.BasicDAL.LimeApps)obj);
        }

        /// <summary>
        /// Does not call Validate, so even an invalid record can be deleted. Only the ID is read.
        /// </summary>
        public static string getSqlDeleteByID(SnapPlus.BasicDAL.LimeApps dbObj)
        {
            string _sql = "";

            try
            {
                _sql = "DELETE FROM LimeApps WHERE (ID='" + dbObj.ID.ToString() + "');";
            }
            catch (Exception ex)
            {
                throw;
            }

            return _sql;
        }

    }

}

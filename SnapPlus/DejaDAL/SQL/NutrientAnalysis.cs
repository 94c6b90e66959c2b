/*
 * Builds SQLite command text for the NutrientAnalysis table: creating it, selecting all rows,
 * ordering, inserting, updating and deleting. The constructor hands each static builder to a
 * getSql object, kept in SqlItem, so callers can reach every builder through that one object. Each
 * row builder reads fields from a SnapPlus.DejaDAL.NutrientAnalysis object and writes the values
 * straight into the SQL text. Guids and strings are quoted, booleans become 0 or 1, and reals go
 * through SQLiteRealString. The builders keep no state between calls; each one returns a new
 * string.
 */
using System;
using SnapPlus.Utility;
using System.Data.Sql;
using System.Data.SqlTypes;
using SnapPlus.SQL;

namespace SnapPlus.DejaDAL.SQL
{
    public class NutrientAnalysis
    {
        /// <summary>
        /// Holds the getSql object that the constructor fills with this table's builders.
        /// </summary>
        private getSql _sqlItem;
        
        #region Constructors
        public NutrientAnalysis()
        {
            // Each assignment below passes a static method or value, not its result, so the SQL is
            // built only when the getSql object calls the builder.
            getSql _NutrientAnalysis = new getSql();
            _NutrientAnalysis.CommandText = CommandText;
            _NutrientAnalysis.Create = getSqlCreate;
            _NutrientAnalysis.OrderBy = getSqlOrderBy;
            _NutrientAnalysis.DeleteAll = getSqlDeleteAll;
            _NutrientAnalysis.DeleteAllByID = getSqlDeleteByID;
            _NutrientAnalysis.Insert = getSqlInsert;
            _NutrientAnalysis.UpdateWhere = getSqlUpdateWhere;
            _NutrientAnalysis.UpdateByID = getSqlUpdateByID;
            // Assigned last, so SqlItem exposes the object only after every builder has been
            // attached.
            SqlItem = _NutrientAnalysis;
        }
        #endregion
        
        #region Public Properties
        public getSql SqlItem
        {
            get { return _sqlItem; }
            set { _sqlItem = value; }
        }
        #endregion

        #region Public Attributes
        static public string CommandText
        {
            // Selects every column and every row, with no WHERE or ORDER BY clause; getSqlOrderBy
            // supplies ordering separately.
            get { return "SELECT * FROM NutrientAnalysis"; }
        }
        #endregion        
        #region sql commands
        static public string getSqlCreate()
        {
            string sqlCommand = "";
            // IF NOT EXISTS makes a second run against a database that already has the table leave
            // it unchanged. The tabs inside the definitions act only as whitespace.
            sqlCommand += "CREATE TABLE IF NOT EXISTS NutrientAnalysis (";
            sqlCommand += "    ID\t\t\t\tGuid,";
            sqlCommand += "farmID\t\t\tGuid Not Null,";
            sqlCommand += "sourceID\t\tGuid Not Null,";
            sqlCommand += "CropYear\t\tInteger Not Null Default '0',";
            sqlCommand += "IsActive\t\tBoolean\t\tNot Null Default '1',";
            sqlCommand += "IsSolid\t\t \tBoolean\t\tNot Null Default '1',";
            sqlCommand += "AnalysisLab\t\tText\t\tNot Null Default 'missing',";
            sqlCommand += "AnalysisDate\tText\t\tNot Null Default '1980-01-01',";
            sqlCommand += "SampleDate\t\tText\t\tNot Null Default '1980-01-01',";
            // The nutrient columns have defaults but no NOT NULL, so a row inserted without them
            // stores 0, while an explicit NULL is still accepted.
            sqlCommand += "N\t\t\t\tReal\t\tDefault '0',";
            sqlCommand += "NIncorp\t \t\tReal\t\tDefault '0',";
            sqlCommand += "NInject\t \t\tReal\t\tDefault '0',";
            sqlCommand += "P2O5\t\t\tReal\t\tDefault '0',";
            sqlCommand += "K2O\t\t\t\tReal\t\tDefault '0',";
            sqlCommand += "S\t\t\t\tReal\t\tDefault '0',";
            sqlCommand += "DM\t\t\t\tReal\t\tDefault '0',";
            sqlCommand += "Notes\t\t\tText,";
            // ID is the primary key. The INSERT OR REPLACE builders below depend on it to decide
            // whether an existing row gets overwritten.
            sqlCommand += "CONSTRAINT pk_ID\t\t\tPRIMARY KEY (ID),";
            sqlCommand += "CONSTRAINT fk_farmID\t\tFOREIGN KEY (farmID)\t\tREFERENCES Farms(ID),";
            // With ON DELETE CASCADE, deleting a NutrientSources row removes its analyses,
            // provided SQLite has foreign-key enforcement switched on for the connection.
            sqlCommand += "CONSTRAINT fk_sourceID\t\tFOREIGN KEY (sourceID)\t\tREFERENCES NutrientSources(ID)\tON DELETE CASCADE)";
            sqlCommand += ";";
            return sqlCommand;
        }
        static public string getSqlOrderBy()
        {
            string sqlCommand = "";
            // Returns the clause without a leading space, so whoever appends it to CommandText
            // must add the separator.
            sqlCommand += "ORDER BY SampleDate";
            return sqlCommand;
        }
        static public string getSqlInsert(object obj)
        {
            string sqlCommand = "";

            // The type check uses an exact match, so a subclass of either accepted type matches
            // neither branch.
            Type objType = obj.GetType();
            if (objType.Equals(typeof(SnapPlus.DejaDAL.NutrientAnalysis)))
            {
                sqlCommand = getSqlInsert((SnapPlus.DejaDAL.NutrientAnalysis)obj);
            }
            else if (objType.Equals(typeof(DejaVu.Collections.Generic.UndoRedoList<SnapPlus.DejaDAL.NutrientAnalysis>)))
            {
                sqlCommand = getSqlInsert((DejaVu.Collections.Generic.UndoRedoList<SnapPlus.DejaDAL.NutrientAnalysis>)obj);
            }
            // For any other type the result is an empty string rather than an exception.
            return sqlCommand;
        }
        static public string getSqlInsert(DejaVu.Collections.Generic.UndoRedoList<SnapPlus.DejaDAL.NutrientAnalysis> dbObjs)
        {
            string sqlCommand = "";
            SnapPlus.DejaDAL.NutrientAnalysis dbObj;
            // Concatenates one statement per item, each ending in ";", into a single batch. An
            // empty list, or a list with no dirty items, yields "".
            foreach (SnapPlus.DejaDAL.NutrientAnalysis _dbObj in dbObjs)
            {
                dbObj = (SnapPlus.DejaDAL.NutrientAnalysis)_dbObj;
                // Items whose IsDirty is false add an empty string, so only changed rows are
                // written.
                sqlCommand += getSqlInsert(dbObj, dbObj.IsDirty);
            }
            return sqlCommand;
        }
        static public string getSqlInsert(SnapPlus.DejaDAL.NutrientAnalysis dbObj)
        {
            string sqlCommand = "";
            // Validate runs before any text is built, so anything it throws stops the command from
            // being produced.
            dbObj.Validate();
            try
            {
                // INSERT OR REPLACE writes a new row, or replaces the whole row that already has
                // the same ID. This one statement therefore serves for both new and edited
                // objects.
                sqlCommand = "INSERT OR REPLACE INTO NutrientAnalysis";
                // The column list must stay in the same order as the values appended below; adding
                // a column means changing both.
                sqlCommand += " (ID,farmID,sourceID,CropYear,IsActive,IsSolid,AnalysisLab,AnalysisDate,SampleDate,N,NIncorp,NInject,P2O5,K2O,S,DM,Notes)";
                sqlCommand += " VALUES (";
                sqlCommand += " '" + dbObj.ID.ToString() + "'";
                sqlCommand += ",'" + dbObj.farmID.ToString() + "'";
                sqlCommand += ",'" + dbObj.sourceID.ToString() + "'";
                sqlCommand += "," + dbObj.CropYear.ToString();
                // Booleans are stored as integers, for example true becomes 1 and false becomes 0.
                sqlCommand += "," + Convert.ToInt32(dbObj.IsActive).ToString();
                sqlCommand += "," + Convert.ToInt32(dbObj.IsSolid).ToString();
                // Doubling each apostrophe keeps it inside the quoted literal, for example Lab's
                // becomes 'Lab''s'.
                sqlCommand += ",'" + dbObj.AnalysisLab.Replace("'", "''") + "'";
                sqlCommand += ",'" + dbObj.AnalysisDate.Replace("'", "''") + "'";
                sqlCommand += ",'" + dbObj.SampleDate.Replace("'", "''") + "'";
                // Reals are formatted by SQLiteRealString rather than ToString, so the number text
                // does not depend on the default culture format.
                sqlCommand += "," + SQLiteRealString.ToSQLiteRealString(dbObj.N);
                sqlCommand += "," + SQLiteRealString.ToSQLiteRealString(dbObj.NIncorp);
                sqlCommand += "," + SQLiteRealString.ToSQLiteRealString(dbObj.NInject);
                sqlCommand += "," + SQLiteRealString.ToSQLiteRealString(dbObj.P2O5);
                sqlCommand += "," + SQLiteRealString.ToSQLiteRealString(dbObj.K2O);
                sqlCommand += "," + SQLiteRealString.ToSQLiteRealString(dbObj.S);
                sqlCommand += "," + SQLiteRealString.ToSQLiteRealString(dbObj.DM);
                // Notes must be non-null here, since Replace is called on it directly.
                sqlCommand += ",'" + dbObj.Notes.Replace("'", "''") + "'";
                sqlCommand += ");";
            }
            catch 
            {
                throw;
            }

            return sqlCommand;
        }
        static public string getSqlInsert(SnapPlus.DejaDAL.NutrientAnalysis dbObj, bool IsDirty)
        {
            string sqlCommand = "";
            dbObj.Validate();
            try
            {
                // The decision reads dbObj.IsDirty itself. A clean object returns "" after
                // Validate has still been run on it.
                if (dbObj.IsDirty)
                {
                    sqlCommand = "INSERT OR REPLACE INTO NutrientAnalysis";
                    sqlCommand += " (ID,farmID,sourceID,CropYear,IsActive,IsSolid,AnalysisLab,AnalysisDate,SampleDate,N,NIncorp,NInject,P2O5,K2O,S,DM,Notes)";
                    sqlCommand += " VALUES (";
                    sqlCommand += " '" + dbObj.ID.ToString() + "'";
                    sqlCommand += ",'" + dbObj.farmID.ToString() + "'";
                    sqlCommand += ",'" + dbObj.sourceID.ToString() + "'";
                    sqlCommand += "," + dbObj.CropYear.ToString();
                    sqlCommand += "," + Convert.ToInt32(dbObj.IsActive).ToString();
                    sqlCommand += "," + Convert.ToInt32(dbObj.IsSolid).ToString();
                    sqlCommand += ",'" + dbObj.AnalysisLab.Replace("'", "''") + "'";
                    sqlCommand += ",'" + dbObj.AnalysisDate.Replace("'", "''") + "'";
                    sqlCommand += ",'" + dbObj.SampleDate.Replace("'", "''") + "'";
                    sqlCommand += "," + SQLiteRealString.ToSQLiteRealString(dbObj.N);
                    sqlCommand += "," + SQLiteRealString.ToSQLiteRealString(dbObj.NIncorp);
                    sqlCommand += "," + SQLiteRealString.ToSQLiteRealString(dbObj.NInject);
                    sqlCommand += "," + SQLiteRealString.ToSQLiteRealString(dbObj.P2O5);
                    sqlCommand += "," + SQLiteRealString.ToSQLiteRealString(dbObj.K2O);
                    sqlCommand += "," + SQLiteRealString.ToSQLiteRealString(dbObj.S);
                    sqlCommand += "," + SQLiteRealString.ToSQLiteRealString(dbObj.DM);
                    sqlCommand += ",'" + dbObj.Notes.Replace("'", "''") + "'";
                    sqlCommand += ");";
                }
            }
            catch 
            {
                throw;
            }

            return sqlCommand;
        }

        static public string getSqlUpdateWhere(object obj, string WhereSql)
        {
            // The cast throws if obj is not a NutrientAnalysis, unlike getSqlInsert(object), which
            // returns "".
            return getSqlUpdateWhere((SnapPlus.DejaDAL.NutrientAnalysis)obj, WhereSql);
        }
        static public string getSqlUpdateWhere(SnapPlus.DejaDAL.NutrientAnalysis dbObj, string WhereSql)
        {
            string sqlCommand = "";
            dbObj.Validate();
            // Trimming first means a whitespace-only filter counts as empty and falls back to
            // matching the object's ID.
            WhereSql = WhereSql.Trim();
            // The check for "where" ignores case. For example, "farmID='x'" becomes "WHERE
            // farmID='x'", while " where CropYear=2 " is kept as "where CropYear=2".
            if (WhereSql.Length == 0)
                WhereSql = "WHERE (ID='" + dbObj.ID.ToString() + "');";
            else if (!WhereSql.ToLower().Contains("where"))
                WhereSql = "WHERE " + WhereSql;
            // Adds the space that separates the clause from the SET list, plus the closing
            // semicolon. For example, "WHERE farmID='x'" becomes " WHERE farmID='x';".
            WhereSql = " " + WhereSql + ";";
            try
            {
                // ID is never in the SET list; it only identifies rows, through the WHERE text.
                sqlCommand =  "UPDATE NutrientAnalysis SET ";
                sqlCommand += " farmID='" + dbObj.farmID.ToString() + "'";
                sqlCommand += ",sourceID='" + dbObj.sourceID.ToString() + "'";
                sqlCommand += ",CropYear=" + dbObj.CropYear.ToString();
                sqlCommand += ",IsActive=" + Convert.ToInt32(dbObj.IsActive).ToString();
                sqlCommand += ",IsSolid=" + Convert.ToInt32(dbObj.IsSolid).ToString();
                sqlCommand += ",AnalysisLab='" + dbObj.AnalysisLab.Replace("'", "''") + "'";
                sqlCommand += ",AnalysisDate='" + dbObj.AnalysisDate.Replace("'", "''") + "'";
                sqlCommand += ",SampleDate='" + dbObj.SampleDate.Replace("'", "''") + "'";
                sqlCommand += ",N=" + SQLiteRealString.ToSQLiteRealString(dbObj.N);
                sqlCommand += ",NIncorp=" + SQLiteRealString.ToSQLiteRealString(dbObj.NIncorp);
                sqlCommand += ",NInject=" + SQLiteRealString.ToSQLiteRealString(dbObj.NInject);
                sqlCommand += ",P2O5=" + SQLiteRealString.ToSQLiteRealString(dbObj.P2O5);
                sqlCommand += ",K2O=" + SQLiteRealString.ToSQLiteRealString(dbObj.K2O);
                sqlCommand += ",S=" + SQLiteRealString.ToSQLiteRealString(dbObj.S);
                sqlCommand += ",DM=" + SQLiteRealString.ToSQLiteRealString(dbObj.DM);
                sqlCommand += ",Notes='" + dbObj.Notes.Replace("'", "''") + "'";
                sqlCommand += WhereSql;
                    }
            catch 
            {
                throw;
            }

            return sqlCommand;
        }
        static public string getSqlUpdateByID(object obj)
        {
            return getSqlUpdateByID((SnapPlus.DejaDAL.NutrientAnalysis)obj);
        }
        /// <summary>
        /// Builds the same SET list as getSqlUpdateWhere, but always targets the single row whose
        /// ID matches the object.
        /// </summary>
        static public string getSqlUpdateByID(SnapPlus.DejaDAL.NutrientAnalysis dbObj)
        {
            string sqlCommand = "";
            dbObj.Validate();
            try
            {
                sqlCommand = "UPDATE NutrientAnalysis SET ";
                sqlCommand += " farmID='" + dbObj.farmID.ToString() + "'";
                sqlCommand += ",sourceID='" + dbObj.sourceID.ToString() + "'";
                sqlCommand += ",CropYear=" + dbObj.CropYear.ToString();
                sqlCommand += ",IsActive=" + Convert.ToInt32(dbObj.IsActive).ToString();
                sqlCommand += ",IsSolid=" + Convert.ToInt32(dbObj.IsSolid).ToString();
                sqlCommand += ",AnalysisLab='" + dbObj.AnalysisLab.Replace("'", "''") + "'";
                sqlCommand += ",AnalysisDate='" + dbObj.AnalysisDate.Replace("'", "''") + "'";
                sqlCommand += ",SampleDate='" + dbObj.SampleDate.Replace("'", "''") + "'";
                sqlCommand += ",N=" + SQLiteRealString.ToSQLiteRealString(dbObj.N);
                sqlCommand += ",NIncorp=" + SQLiteRealString.ToSQLiteRealString(dbObj.NIncorp);
                sqlCommand += ",NInject=" + SQLiteRealString.ToSQLiteRealString(dbObj.NInject);
                sqlCommand += ",P2O5=" + SQLiteRealString.ToSQLiteRealString(dbObj.P2O5);
                sqlCommand += ",K2O=" + SQLiteRealString.ToSQLiteRealString(dbObj.K2O);
                sqlCommand += ",S=" + SQLiteRealString.ToSQLiteRealString(dbObj.S);
                sqlCommand += ",DM=" + SQLiteRealString.ToSQLiteRealString(dbObj.DM);
                sqlCommand += ",Notes='" + dbObj.Notes.Replace("'", "''") + "'";
                // Only the row with this exact ID is changed. If no row has that ID, the statement
                // succeeds and affects nothing.
                sqlCommand += " WHERE (ID='" + dbObj.ID.ToString() + "');";
            }
            catch 
            {
                throw;
            }
            
            return sqlCommand;
        }

        static public string getSqlDeleteAll()
        {
            // With no WHERE clause, this removes every analysis for every farm. It also has no
            // trailing semicolon, unlike the other builders.
            return "DELETE FROM NutrientAnalysis";
        }
        static public string getSqlDeleteByID(object obj)
        {
            // The cast throws if obj is not a NutrientAnalysis.
            return getSqlDeleteByID((SnapPlus.DejaDAL.NutrientAnalysis)obj);
        }
        static public string getSqlDeleteByID(SnapPlus.DejaDAL.NutrientAnalysis dbObj)
        {
            string sqlCommand = "";
            try
            {
                // Only the object's ID is read, and Validate is not called, so a deletion is built
                // even for an object that would fail validation.
                sqlCommand = "DELETE FROM NutrientAnalysis WHERE (ID='" + dbObj.ID.ToString() + "');";
            }
            catch 
            {
                throw;
            }
            
            return sqlCommand;
        }
        #endregion
    }
}

/*
 * Builds the SQLite statement text for the ModelResultsPI table from
 * SnapPlus.DejaDAL.ModelResultsPI objects: the table definition, a sort clause, inserts, updates
 * and deletes. The constructor gathers these static builders into one getSql object, so callers
 * can reach them through SqlItem instead of naming the methods. Each row builder calls Validate on
 * the object before writing any text and inlines the values straight into the statement. Text
 * columns are quoted, and single quotes in ModelUpdateDate are doubled. The list insert writes
 * statements only for objects whose IsDirty is true, so unchanged rows are skipped.
 */
using System;
using System.Text;
using DejaVu.Collections.Generic;


namespace SnapPlus.DejaDAL.SQL
{
  /// <summary>
  /// Stateless apart from the one getSql object; every builder is static and can be called without
  /// an instance.
  /// </summary>
  public class ModelResultsPI
  {
    /// <summary>
    /// Backing field for SqlItem, filled once by the constructor.
    /// </summary>
    private getSql _sqlItem;


    public ModelResultsPI()
    {
      try
      { 
        // The builders are assigned as method groups, not called here, so no SQL is produced until
        // the getSql object invokes them.
        getSql itm = new getSql(); 
        itm.CommandText = ModelResultsPI.CommandText;
        itm.Create = getSqlCreate;
        itm.OrderBy = getSqlOrderBy;
        itm.DeleteAll = getSqlDeleteAll;
        itm.DeleteAllByID = getSqlDeleteByID;
        itm.Insert = getSqlInsert;
        itm.UpdateWhere = getSqlUpdateWhere;
        itm.UpdateByID = getSqlUpdateByID;
        // Assigned only after every member is set, so SqlItem never holds a partly filled object.
        SqlItem = itm;
      }
      catch
      {
        throw;
      }
    }


    /// <summary>
    /// Public setter: a caller can replace the object the constructor built.
    /// </summary>
    public getSql SqlItem
    {
      get { return _sqlItem; }
      set { _sqlItem = value; }
    }


    /// <summary>
    /// Base SELECT for the table, returned without ORDER BY or a trailing semicolon so other
    /// clauses can be appended.
    /// </summary>
    public static String CommandText
    {
      get { return "SELECT * FROM ModelResultsPI"; }
    }


    /// <summary>
    /// IF NOT EXISTS makes this statement safe to run again on a database that already has the
    /// table.
    /// </summary>
    public static string getSqlCreate()
    {
      string sql = "";

      sql += "";
      sql += "CREATE TABLE IF NOT EXISTS ModelResultsPI (";
      sql += "    ID				Guid,";
      sql += "farmID			Guid Not Null,";
      sql += "fieldID			Guid Not Null,";
      sql += "cropYearID		Guid Not Null,";
      // Defaults apply only when an INSERT omits a column; the insert builders below always supply
      // every column, so these matter only for rows written elsewhere.
      sql += "cropYear		Integer 	Not Null Default '0',";
      // Every Real result column defaults to -9999.
      sql += "AdjSurfaceBrayP1		Real		Default '-9999',";
      sql += "AdjPlowBrayP1			Real		Default '-9999',";
      sql += "FallAdjSurfaceBrayP1	Real		Default '-9999',";
      sql += "BulkSoilTotalP			Real		Default '-9999',";
      sql += "SoilParticulate			Real		Default '-9999',";
      sql += "SoilSoluble				Real		Default '-9999',";
      sql += "ManureFrozen			Real		Default '-9999',";
      sql += "ManureNonFrozen			Real		Default '-9999',";
      sql += "Soluble					Real		Default '-9999',";
      sql += "Total					Real		Default '-9999',";
      sql += "RunoffSummer			Real		Default '-9999',";
      sql += "RunoffWinter			Real		Default '-9999',";
      sql += "SolubleAnnual			Real		Default '-9999',";
      sql += "SolubleSummer			Real		Default '-9999',";
      sql += "SolubleWinter			Real		Default '-9999',";
      sql += "SolublePCarryoverFall	Real		Default '-9999',";
      sql += "SolublePCarryoverWinter	Real		Default '-9999',";
      // A row with no explicit value starts flagged as invalid (1); the builders write false as 0.
      sql += "InvalidModel			Boolean		Default '1',";
      sql += "ModelUpdateDate			Text		Not Null Default '1980-01-01',";
      sql += "CONSTRAINT pk_ID			PRIMARY KEY (ID),";
      // Unlike the field and crop year keys, this key has no ON DELETE CASCADE, so a farm row
      // cannot simply take its results with it.
      sql += "CONSTRAINT fk_farmID		FOREIGN KEY (farmID)	REFERENCES Farms(ID),";
      // Deleting a field or a crop year also deletes its result rows, if SQLite foreign key
      // enforcement is on for the connection.
      sql += "CONSTRAINT fk_fieldID		FOREIGN KEY (fieldID)	REFERENCES Fields(ID)	ON DELETE CASCADE,";
      sql += "CONSTRAINT fk_cropYearID	FOREIGN KEY (cropYearID) REFERENCES CropYears(ID) ON DELETE CASCADE)";
      sql += ";";

      return sql;
    }


    /// <summary>
    /// Returns the clause with no leading space, so the caller must put a separator before it.
    /// </summary>
    public static string getSqlOrderBy()
    {
      string sql = "";

      sql += "";
      sql += "ORDER BY cropYear";

      return sql;
    }


    /// <summary>
    /// Dispatches on the exact runtime type, so a subclass of either type, or any other type, falls
    /// through and yields an empty string. A null obj throws at GetType.
    /// </summary>
    public static string getSqlInsert(Object obj)
    {
      string sql = "";
      Type objType = obj.GetType();

      if (objType.Equals(typeof(SnapPlus.DejaDAL.ModelResultsPI)))
        sql = getSqlInsert((SnapPlus.DejaDAL.ModelResultsPI)(obj));
      else if (objType.Equals(typeof(DejaVu.Collections.Generic.UndoRedoList<SnapPlus.DejaDAL.ModelResultsPI>)))
        sql = getSqlInsert((DejaVu.Collections.Generic.UndoRedoList<SnapPlus.DejaDAL.ModelResultsPI>)(obj));

      return sql;
    }


    /// <summary>
    /// Concatenates one statement per dirty object; an empty list, or one with no dirty objects,
    /// gives an empty string.
    /// </summary>
    public static string getSqlInsert(DejaVu.Collections.Generic.UndoRedoList<SnapPlus.DejaDAL.ModelResultsPI> dbObjs)
    {
      // Only the starting capacity; StringBuilder grows past it as needed, so the 200-item
      // threshold affects speed, not the output.
      Int32 capacity = 200;
      if (dbObjs.Count > 200)
        capacity = 2048;

      StringBuilder sqlResults = new StringBuilder("", capacity);

      foreach (SnapPlus.DejaDAL.ModelResultsPI dbObj in dbObjs)
      {
        // Passes each object's own dirty flag, so clean objects add nothing to the batch.
        sqlResults.Append(getSqlInsert(dbObj, dbObj.IsDirty));
      }

      return sqlResults.ToString();
    }


    /// <summary>
    /// Writes the statement whatever the dirty state. The column list and the VALUES list must stay
    /// in the same order, 24 entries each.
    /// </summary>
    public static string getSqlInsert(SnapPlus.DejaDAL.ModelResultsPI dbObj)
    {
      string sql = "";
      // Runs before the try block, so a failure in Validate leaves the method before any SQL is
      // built.
      dbObj.Validate();

      try
      {
        // OR REPLACE makes this an upsert on the primary key: a row with the same ID is replaced
        // rather than causing a constraint error.
        sql = "INSERT OR REPLACE INTO ModelResultsPI";
        sql += " (ID,farmID,fieldID,cropYearID,cropYear,AdjSurfaceBrayP1,AdjPlowBrayP1,FallAdjSurfaceBrayP1,BulkSoilTotalP,SoilParticulate,SoilSoluble,ManureFrozen,ManureNonFrozen,Soluble,Total,RunoffSummer,RunoffWinter,SolubleAnnual,SolubleSummer,SolubleWinter,SolublePCarryoverFall,SolublePCarryoverWinter,InvalidModel,ModelUpdateDate)";
        sql += " VALUES (";
        // Guid values are written as quoted text, matching how the WHERE clauses below compare ID.
        sql +=           " '" + dbObj.ID.ToString() + "'";
        sql +=           ",'" + dbObj.farmID.ToString() + "'";
        sql +=           ",'" + dbObj.fieldID.ToString() + "'";
        sql +=           ",'" + dbObj.cropYearID.ToString() + "'";
        // cropYear is an integer and goes in unquoted, e.g. 2015 gives ,2015.
        sql +=           "," + dbObj.cropYear.ToString();
        sql +=           "," + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.AdjSurfaceBrayP1);
        sql +=           "," + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.AdjPlowBrayP1);
        sql +=           "," + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.FallAdjSurfaceBrayP1);
        sql +=           "," + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.BulkSoilTotalP);
        sql +=           "," + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.SoilParticulate);
        sql +=           "," + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.SoilSoluble);
        sql +=           "," + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.ManureFrozen);
        sql +=           "," + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.ManureNonFrozen);
        sql +=           "," + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.Soluble);
        sql +=           "," + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.Total);
        sql +=           "," + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.RunoffSummer);
        sql +=           "," + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.RunoffWinter);
        sql +=           "," + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.SolubleAnnual);
        sql +=           "," + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.SolubleSummer);
        sql +=           "," + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.SolubleWinter);
        sql +=           "," + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.SolublePCarryoverFall);
        sql +=           "," + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.SolublePCarryoverWinter);
        // Convert.ToInt32 turns the boolean into 1 or 0 for the Boolean column.
        sql +=           "," + Convert.ToInt32((dbObj.InvalidModel)).ToString();
        // Doubling single quotes keeps the text inside one SQL literal, e.g. a value of 2020-01-01
        // 'x' becomes '2020-01-01 ''x'''.
        sql +=           ",'" + dbObj.ModelUpdateDate.Replace("'", "''") + "'";
        sql += ");";
      }
      catch
      {
        throw;
      }

      return sql;
    }


    /// <summary>
    /// Same statement as the single-object overload, but it is produced only for dirty objects; the
    /// list overload relies on this.
    /// </summary>
    public static string getSqlInsert(SnapPlus.DejaDAL.ModelResultsPI dbObj, Boolean IsDirty)
    {
      string sql = "";
      dbObj.Validate();

      try
      {
        // A clean object leaves sql empty, and the empty string is returned after Validate has
        // still run.
        if (dbObj.IsDirty)
        {
          sql = "INSERT OR REPLACE INTO ModelResultsPI";
          sql += " (ID,farmID,fieldID,cropYearID,cropYear,AdjSurfaceBrayP1,AdjPlowBrayP1,FallAdjSurfaceBrayP1,BulkSoilTotalP,SoilParticulate,SoilSoluble,ManureFrozen,ManureNonFrozen,Soluble,Total,RunoffSummer,RunoffWinter,SolubleAnnual,SolubleSummer,SolubleWinter,SolublePCarryoverFall,SolublePCarryoverWinter,InvalidModel,ModelUpdateDate)";
          sql += " VALUES (";
          sql +=           " '" + dbObj.ID.ToString() + "'";
          sql +=           ",'" + dbObj.farmID.ToString() + "'";
          sql +=           ",'" + dbObj.fieldID.ToString() + "'";
          sql +=           ",'" + dbObj.cropYearID.ToString() + "'";
          sql +=           "," + dbObj.cropYear.ToString();
          sql +=           "," + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.AdjSurfaceBrayP1);
          sql +=           "," + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.AdjPlowBrayP1);
          sql +=           "," + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.FallAdjSurfaceBrayP1);
          sql +=           "," + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.BulkSoilTotalP);
          sql +=           "," + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.SoilParticulate);
          sql +=           "," + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.SoilSoluble);
          sql +=           "," + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.ManureFrozen);
          sql +=           "," + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.ManureNonFrozen);
          sql +=           "," + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.Soluble);
          sql +=           "," + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.Total);
          sql +=           "," + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.RunoffSummer);
          sql +=           "," + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.RunoffWinter);
          sql +=           "," + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.SolubleAnnual);
          sql +=           "," + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.SolubleSummer);
          sql +=           "," + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.SolubleWinter);
          sql +=           "," + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.SolublePCarryoverFall);
          sql +=           "," + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.SolublePCarryoverWinter);
          sql +=           "," + Convert.ToInt32((dbObj.InvalidModel)).ToString();
          sql +=           ",'" + dbObj.ModelUpdateDate.Replace("'", "''") + "'";
          sql += ");";
        }
      }
      catch
      {
        throw;
      }

      return sql;
    }


    /// <summary>
    /// Direct cast: a non-ModelResultsPI argument throws InvalidCastException. A null argument
    /// passes the cast and then fails at Validate.
    /// </summary>
    public static string getSqlUpdateWhere(Object obj, string WhereSql)
    {
      return getSqlUpdateWhere((SnapPlus.DejaDAL.ModelResultsPI)obj, WhereSql);
    }


    /// <summary>
    /// Updates every column except ID using a caller-supplied filter. WhereSql must not be null,
    /// because Trim is called on it.
    /// </summary>
    public static string getSqlUpdateWhere(SnapPlus.DejaDAL.ModelResultsPI dbObj, String WhereSql)
    {
      string sql = "";
      dbObj.Validate();

      // Normalises the filter. Text that already contains "where" in any letter case is kept as
      // given; other text is prefixed. For example, "cropYear=2015" becomes " WHERE
      // cropYear=2015;".
      WhereSql = WhereSql.Trim();
      if (WhereSql.Length == 0)
        WhereSql = "WHERE (ID='" + dbObj.ID.ToString() + "');"; // The where clause is not optional when filtering on UNIQUE ID!
      else if (!WhereSql.ToLower().Contains("where"))
        WhereSql = "WHERE " + WhereSql;
      // Adds the leading space that separates the filter from the last SET item, and the closing
      // semicolon.
      WhereSql = " " + WhereSql + ";";

      try
      {
        // The SET list leaves out ID, so an update never changes a row's key.
        sql = "UPDATE ModelResultsPI SET ";
        sql += " farmID='" + dbObj.farmID.ToString() + "'";
        sql += ",fieldID='" + dbObj.fieldID.ToString() + "'";
        sql += ",cropYearID='" + dbObj.cropYearID.ToString() + "'";
        sql += ",cropYear=" + dbObj.cropYear.ToString();
        // Like the INSERT builders, the update builders write the Real columns with
        // ToSQLiteRealString, so the two paths must be kept in step if the
        // number format changes.
        sql += ",AdjSurfaceBrayP1=" + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.AdjSurfaceBrayP1);
        sql += ",AdjPlowBrayP1=" + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.AdjPlowBrayP1);
        sql += ",FallAdjSurfaceBrayP1=" + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.FallAdjSurfaceBrayP1);
        sql += ",BulkSoilTotalP=" + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.BulkSoilTotalP);
        sql += ",SoilParticulate=" + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.SoilParticulate);
        sql += ",SoilSoluble=" + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.SoilSoluble);
        sql += ",ManureFrozen=" + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.ManureFrozen);
        sql += ",ManureNonFrozen=" + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.ManureNonFrozen);
        sql += ",Soluble=" + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.Soluble);
        sql += ",Total=" + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.Total);
        sql += ",RunoffSummer=" + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.RunoffSummer);
        sql += ",RunoffWinter=" + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.RunoffWinter);
        sql += ",SolubleAnnual=" + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.SolubleAnnual);
        sql += ",SolubleSummer=" + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.SolubleSummer);
        sql += ",SolubleWinter=" + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.SolubleWinter);
        sql += ",SolublePCarryoverFall=" + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.SolublePCarryoverFall);
        sql += ",SolublePCarryoverWinter=" + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.SolublePCarryoverWinter);
        sql += ",InvalidModel=" + Convert.ToInt32((dbObj.InvalidModel)).ToString();
        sql += ",ModelUpdateDate='" + dbObj.ModelUpdateDate.Replace("'", "''") + "'";
        sql += WhereSql;
      }
      catch
      {
        throw;
      }

      return sql;
    }


    /// <summary>
    /// Same cast rule as the other Object overloads: a wrong type throws InvalidCastException, and
    /// null fails at Validate.
    /// </summary>
    public static string getSqlUpdateByID(Object obj)
    {
      return getSqlUpdateByID((SnapPlus.DejaDAL.ModelResultsPI)obj);
    }


    /// <summary>
    /// Like getSqlUpdateWhere, but it always filters on the object's own ID. If no row has that ID,
    /// the statement changes nothing, unlike the upsert in getSqlInsert.
    /// </summary>
    public static string getSqlUpdateByID(SnapPlus.DejaDAL.ModelResultsPI dbObj)
    {
      string sql = "";
      dbObj.Validate();

      try
      {
        sql = "UPDATE ModelResultsPI SET ";
        sql += " farmID='" + dbObj.farmID.ToString() + "'";
        sql += ",fieldID='" + dbObj.fieldID.ToString() + "'";
        sql += ",cropYearID='" + dbObj.cropYearID.ToString() + "'";
        sql += ",cropYear=" + dbObj.cropYear.ToString();
        sql += ",AdjSurfaceBrayP1=" + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.AdjSurfaceBrayP1);
        sql += ",AdjPlowBrayP1=" + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.AdjPlowBrayP1);
        sql += ",FallAdjSurfaceBrayP1=" + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.FallAdjSurfaceBrayP1);
        sql += ",BulkSoilTotalP=" + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.BulkSoilTotalP);
        sql += ",SoilParticulate=" + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.SoilParticulate);
        sql += ",SoilSoluble=" + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.SoilSoluble);
        sql += ",ManureFrozen=" + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.ManureFrozen);
        sql += ",ManureNonFrozen=" + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.ManureNonFrozen);
        sql += ",Soluble=" + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.Soluble);
        sql += ",Total=" + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.Total);
        sql += ",RunoffSummer=" + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.RunoffSummer);
        sql += ",RunoffWinter=" + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.RunoffWinter);
        sql += ",SolubleAnnual=" + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.SolubleAnnual);
        sql += ",SolubleSummer=" + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.SolubleSummer);
        sql += ",SolubleWinter=" + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.SolubleWinter);
        sql += ",SolublePCarryoverFall=" + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.SolublePCarryoverFall);
        sql += ",SolublePCarryoverWinter=" + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.SolublePCarryoverWinter);
        sql += ",InvalidModel=" + Convert.ToInt32((dbObj.InvalidModel)).ToString();
        sql += ",ModelUpdateDate='" + dbObj.ModelUpdateDate.Replace("'", "''") + "'";
        // ID is matched as quoted text, the same form getSqlInsert stores it in.
        sql += " WHERE (ID='" + dbObj.ID.ToString() + "');";
      }
      catch
      {
        throw;
      }

      return sql;
    }


    /// <summary>
    /// Returns the statement with no WHERE clause and no semicolon, so running it removes every row
    /// in the table.
    /// </summary>
    public static string getSqlDeleteAll()
    {
      string sql = "";

      sql = "DELETE FROM ModelResultsPI";

      return sql;
    }


    /// <summary>
    /// Direct cast: a wrong type throws InvalidCastException, and null throws when ID is read.
    /// </summary>
    public static string getSqlDeleteByID(Object obj)
    {
      return getSqlDeleteByID((SnapPlus.DejaDAL.ModelResultsPI)obj);
    }


    /// <summary>
    /// No Validate call here; only ID is read, so a row can be deleted even if its other values are
    /// not valid.
    /// </summary>
    public static string getSqlDeleteByID(SnapPlus.DejaDAL.ModelResultsPI dbObj)
    {
      string sql = "";

      try
      {
        // Removes at most one row, since ID is the primary key.
        sql = "DELETE FROM ModelResultsPI WHERE (ID='" + dbObj.ID.ToString() + "');";
      }
      catch
      {
        throw;
      }

      return sql;
    }
  }
}

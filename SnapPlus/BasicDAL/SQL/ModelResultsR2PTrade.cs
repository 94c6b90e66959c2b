/*
 * Builds the SQLite statement text for the ModelResultsR2PTrade table from ModelResultsR2PTrade
 * data objects: the table definition, a select, an order-by clause, inserts, updates and deletes.
 * The statements are returned as strings and never run here. The constructor collects the static
 * builders into one getSql bundle, so callers can fetch the SQL for this table without naming the
 * methods. Every row builder writes the same 26 columns in the same order, and values are written
 * into the text as literals rather than bound as parameters. Each statement for a single row ends
 * in a semicolon, so the results can be joined into a batch.
 */
using System;
using System.Text;
using System.Collections.Generic;
using SnapPlus.Abstract;

namespace SnapPlus.BasicDAL.SQL
{
  /// <summary>
  /// SQL builder for one table; all of its SQL is produced by static methods, and an instance only
  /// carries the getSql bundle that points at them.
  /// </summary>
  public class ModelResultsR2PTrade
  {
    public ModelResultsR2PTrade() 
    { 
      // Each property gets a method group or a string, so a caller holding SqlItem reaches the
      // same static builders listed below; DeleteAllByID is wired to the delete-by-ID builder.
      SqlItem = new getSql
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
    }
    /// <summary>
    /// Set by the constructor; replacing it changes which builders a holder of this instance
    /// reaches, not the static methods themselves.
    /// </summary>
    public getSql SqlItem { get => _sqlItem; set => _sqlItem = value; }
    private getSql _sqlItem;

    /// <summary>
    /// Unfiltered select of every column, with no trailing semicolon, so a caller can still append
    /// a WHERE or the clause from getSqlOrderBy.
    /// </summary>
    public static string CommandText { get { return ("SELECT * FROM ModelResultsR2PTrade"); } }

    public static string getSqlCreate()
    {
      // Numeric result columns default to -9999 when an insert leaves them out, and InvalidModel
      // defaults to '1'. Deleting a field or crop year row cascades to its rows here, while the
      // farm key has no ON DELETE action. IF NOT EXISTS makes a repeat call a no-op.
      return ("" +
"CREATE TABLE IF NOT EXISTS ModelResultsR2PTrade (" +
"    ID				Guid," +
"farmID			Guid Not Null," +
"fieldID			Guid Not Null," +
"cropYearID		Guid Not Null," +
"cropYear		Integer	 	Not Null Default '0'," +
"FrostFreeCN				Real		Default '-9999'," +
"FallCN					Real		Default '-9999'," +
"SpringCN				Real		Default '-9999'," +
"SummerCN				Real		Default '-9999'," +
"SoilLoss				Real		Default '-9999'," +
"SedDeliveryTotal		Real		Default '-9999'," +
"SedDeliveryClay			Real		Default '-9999'," +
"SedDeliverySilt			Real		Default '-9999'," +
"SedDeliverySand			Real		Default '-9999'," +
"SedDeliverySmallAgg		Real		Default '-9999'," +
"SedDeliveryLargeAgg		Real		Default '-9999'," +
"FallSurfaceCover		Real		Default '-9999'," +
"SpringSurfaceCover		Real		Default '-9999'," +
"SummerSurfaceCover		Real		Default '-9999'," +
"FallCanopyCover			Real		Default '-9999'," +
"SpringCanopyCover		Real		Default '-9999'," +
"SummerCanopyCover		Real		Default '-9999'," +
"SpringSurfaceResidueCover		Real		Default '-9999'," +
"InvalidModel			Boolean		Default '1'," +
"ModelUpdateDate			Text		Not Null Default '1980-01-01'," +
"SoilSymbol				Text		Default ''," +
"CONSTRAINT pk_ID			PRIMARY KEY (ID)," +
"CONSTRAINT fk_farmID		FOREIGN KEY (farmID)	REFERENCES Farms(ID)," +
"CONSTRAINT fk_fieldID		FOREIGN KEY (fieldID)	REFERENCES Fields(ID)	ON DELETE CASCADE,"+
"CONSTRAINT fk_cropYearID	FOREIGN KEY (cropYearID) REFERENCES CropYears(ID) ON DELETE CASCADE)"+
";");

    }
    /// <summary>
    /// Returns only the clause with no leading space, so the caller must put a separator between it
    /// and the statement it extends, for example CommandText + " " + getSqlOrderBy().
    /// </summary>
    public static string getSqlOrderBy()
    {
      return ("" +
"ORDER BY cropYear");

    }
    /// <summary>
    /// Untyped entry point used by the getSql bundle; it chooses an overload by the runtime type of
    /// obj.
    /// </summary>
    public static string getSqlInsert(Object obj)
    {
      string SQLString = "";
      // GetType on a null obj throws NullReferenceException before any check is made.
      System.Type objType = obj.GetType();
      // The test is exact type equality, so a subclass, an array or any collection other than
      // List<ModelResultsR2PTrade> matches neither branch and the method returns an empty string.
      if (objType.Equals(typeof(SnapPlus.BasicDAL.ModelResultsR2PTrade)))
      {
        SQLString = getSqlInsert((SnapPlus.BasicDAL.ModelResultsR2PTrade)obj);
      }
      else if (objType.Equals(typeof(List<SnapPlus.BasicDAL.ModelResultsR2PTrade>)))
      {
        SQLString = getSqlInsert((List<SnapPlus.BasicDAL.ModelResultsR2PTrade>)obj);
      }
      return SQLString;
    }
    /// <summary>
    /// Concatenates one INSERT OR REPLACE statement per element in list order, each ending in ';',
    /// so the result can run as a single batch; an empty list yields an empty string.
    /// </summary>
    public static string getSqlInsert(List<SnapPlus.BasicDAL.ModelResultsR2PTrade> dbObjs)
    {
      // Only the starting buffer size; StringBuilder grows as needed, so the 200/2048 switch
      // affects allocation, not the output.
      int capacity = 200;
      if (dbObjs.Count > 200) capacity = 2048;
      StringBuilder sb = new StringBuilder("", capacity);
      // Each element goes through the two-argument overload, passing its own IsDirty value.
      foreach (SnapPlus.BasicDAL.ModelResultsR2PTrade dbObj in dbObjs) sb.Append(getSqlInsert(dbObj, dbObj.IsDirty));
      return sb.ToString();
    }
    /// <summary>
    /// Produces one INSERT OR REPLACE statement for dbObj. The column list and the VALUES list are
    /// two parallel sequences of 26 items, so a column added, removed or moved in one must be
    /// changed at the same position in the other.
    /// </summary>
    public static string getSqlInsert(SnapPlus.BasicDAL.ModelResultsR2PTrade dbObj)
    {
      string SQLString = "";
      // Validate runs before any field is read, so if it changes or rejects the object, that
      // happens before the SQL text is built.
      dbObj.Validate();
      try
      {
        
        // In SQLite, OR REPLACE means that an existing row with the same ID is deleted and the new
        // one is inserted, so this call can create a row or overwrite one.
        SQLString = "INSERT OR REPLACE INTO ModelResultsR2PTrade";
        SQLString = SQLString + " (ID,farmID,fieldID,cropYearID,cropYear,FrostFreeCN,FallCN,SpringCN,SummerCN,SoilLoss,SedDeliveryTotal,SedDeliveryClay,SedDeliverySilt,SedDeliverySand,SedDeliverySmallAgg,SedDeliveryLargeAgg,FallSurfaceCover,SpringSurfaceCover,SummerSurfaceCover,FallCanopyCover,SpringCanopyCover,SummerCanopyCover,SpringSurfaceResidueCover,InvalidModel,ModelUpdateDate,SoilSymbol)";
        SQLString = SQLString + " VALUES (";
        // The four Guid keys are written as quoted strings in the Guid's default ToString form.
        SQLString = SQLString + " '" + dbObj.ID.ToString() + "'";
        SQLString = SQLString + ",'" + dbObj.farmID.ToString() + "'";
        SQLString = SQLString + ",'" + dbObj.fieldID.ToString() + "'";
        SQLString = SQLString + ",'" + dbObj.cropYearID.ToString() + "'";
        // cropYear is an integer and goes in unquoted.
        SQLString = SQLString + "," + dbObj.cropYear.ToString();
        // Every REAL column goes through ToSQLiteRealString, so numbers are formatted the same way
        // here and in both update builders.
        SQLString = SQLString + "," + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.FrostFreeCN);
        SQLString = SQLString + "," + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.FallCN);
        SQLString = SQLString + "," + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.SpringCN);
        SQLString = SQLString + "," + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.SummerCN);
        SQLString = SQLString + "," + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.SoilLoss);
        SQLString = SQLString + "," + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.SedDeliveryTotal);
        SQLString = SQLString + "," + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.SedDeliveryClay);
        SQLString = SQLString + "," + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.SedDeliverySilt);
        SQLString = SQLString + "," + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.SedDeliverySand);
        SQLString = SQLString + "," + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.SedDeliverySmallAgg);
        SQLString = SQLString + "," + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.SedDeliveryLargeAgg);
        SQLString = SQLString + "," + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.FallSurfaceCover);
        SQLString = SQLString + "," + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.SpringSurfaceCover);
        SQLString = SQLString + "," + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.SummerSurfaceCover);
        SQLString = SQLString + "," + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.FallCanopyCover);
        SQLString = SQLString + "," + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.SpringCanopyCover);
        SQLString = SQLString + "," + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.SummerCanopyCover);
        SQLString = SQLString + "," + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.SpringSurfaceResidueCover);
        // Convert.ToInt32 maps true to 1 and false to 0, the form SQLite stores for a Boolean
        // column.
        SQLString = SQLString + "," + Convert.ToInt32(dbObj.InvalidModel).ToString();
        // Doubling single quotes keeps the value inside one SQL string literal, so O'Neil becomes
        // 'O''Neil'. A null ModelUpdateDate or SoilSymbol throws NullReferenceException at the
        // Replace call.
        SQLString = SQLString + ",'" + dbObj.ModelUpdateDate.Replace("'", "''") + "'";
        SQLString = SQLString + ",'" + dbObj.SoilSymbol.Replace("'", "''") + "'";
        SQLString = SQLString + ");";
      }
      catch
      {
        // The bare rethrow passes any exception to the caller unchanged, with its original stack
        // trace.
        throw;
      }

      return (SQLString);

    }
    /// <summary>
    /// Builds exactly the same INSERT OR REPLACE text as the one-argument overload; the list
    /// overload calls this one with each element's IsDirty value.
    /// </summary>
    public static string getSqlInsert(SnapPlus.BasicDAL.ModelResultsR2PTrade dbObj, Boolean IsDirty)
    {
      string SQLString = "";
      dbObj.Validate();
      try
      {
        
        // The column order and the value quoting match the one-argument overload; keep the two in
        // step when columns change.
        SQLString = "INSERT OR REPLACE INTO ModelResultsR2PTrade";
        SQLString = SQLString + " (ID,farmID,fieldID,cropYearID,cropYear,FrostFreeCN,FallCN,SpringCN,SummerCN,SoilLoss,SedDeliveryTotal,SedDeliveryClay,SedDeliverySilt,SedDeliverySand,SedDeliverySmallAgg,SedDeliveryLargeAgg,FallSurfaceCover,SpringSurfaceCover,SummerSurfaceCover,FallCanopyCover,SpringCanopyCover,SummerCanopyCover,SpringSurfaceResidueCover,InvalidModel,ModelUpdateDate,SoilSymbol)";
        SQLString = SQLString + " VALUES (";
        SQLString = SQLString + " '" + dbObj.ID.ToString() + "'";
        SQLString = SQLString + ",'" + dbObj.farmID.ToString() + "'";
        SQLString = SQLString + ",'" + dbObj.fieldID.ToString() + "'";
        SQLString = SQLString + ",'" + dbObj.cropYearID.ToString() + "'";
        SQLString = SQLString + "," + dbObj.cropYear.ToString();
        SQLString = SQLString + "," + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.FrostFreeCN);
        SQLString = SQLString + "," + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.FallCN);
        SQLString = SQLString + "," + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.SpringCN);
        SQLString = SQLString + "," + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.SummerCN);
        SQLString = SQLString + "," + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.SoilLoss);
        SQLString = SQLString + "," + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.SedDeliveryTotal);
        SQLString = SQLString + "," + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.SedDeliveryClay);
        SQLString = SQLString + "," + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.SedDeliverySilt);
        SQLString = SQLString + "," + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.SedDeliverySand);
        SQLString = SQLString + "," + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.SedDeliverySmallAgg);
        SQLString = SQLString + "," + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.SedDeliveryLargeAgg);
        SQLString = SQLString + "," + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.FallSurfaceCover);
        SQLString = SQLString + "," + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.SpringSurfaceCover);
        SQLString = SQLString + "," + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.SummerSurfaceCover);
        SQLString = SQLString + "," + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.FallCanopyCover);
        SQLString = SQLString + "," + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.SpringCanopyCover);
        SQLString = SQLString + "," + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.SummerCanopyCover);
        SQLString = SQLString + "," + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.SpringSurfaceResidueCover);
        SQLString = SQLString + "," + Convert.ToInt32(dbObj.InvalidModel).ToString();
        SQLString = SQLString + ",'" + dbObj.ModelUpdateDate.Replace("'", "''") + "'";
        SQLString = SQLString + ",'" + dbObj.SoilSymbol.Replace("'", "''") + "'";
        SQLString = SQLString + ");";
      }
      catch
      {
        throw;
      }

      return (SQLString);

    }
    /// <summary>
    /// Direct cast: an argument of any other type throws InvalidCastException, and a null argument
    /// fails later at Validate.
    /// </summary>
    public static string getSqlUpdateWhere(Object obj, string WhereSql)
    {
      return(getSqlUpdateWhere((SnapPlus.BasicDAL.ModelResultsR2PTrade)obj,WhereSql));
    }
    /// <summary>
    /// Updates every column except ID, using the WHERE text supplied by the caller, or the row's
    /// own ID when that text is empty.
    /// </summary>
    public static string getSqlUpdateWhere(SnapPlus.BasicDAL.ModelResultsR2PTrade dbObj, string WhereSql)
    {
      string SQLString = "";
      dbObj.Validate();
      // A null WhereSql throws here, because Trim is called on it.
      WhereSql = WhereSql.Trim();
      // When the text is empty or only whitespace, the update falls back to matching this object's
      // ID.
      if (WhereSql.Length == 0)
      {
        WhereSql = "WHERE (ID='" + dbObj.ID.ToString() + "');";
      }
      else
      {
        // The check is a case-insensitive substring match, so "cropYear=2020" becomes "WHERE
        // cropYear=2020", while text that already contains "where" anywhere is left as it is. The
        // clause is appended exactly as given, with no quoting or escaping.
        if (!WhereSql.ToLower().Contains("where")) WhereSql = "WHERE "+WhereSql;
      }
      // The clause gets a leading space and a closing ';', so "WHERE cropYear=2020" ends the
      // statement as " WHERE cropYear=2020;".
      WhereSql = " " + WhereSql + ";";
      try
      {
        
        // ID is left out of SET, so an update never changes a row's key.
        SQLString = "UPDATE ModelResultsR2PTrade SET ";
        SQLString = SQLString + " farmID='" + dbObj.farmID.ToString() + "'";
        SQLString = SQLString + ",fieldID='" + dbObj.fieldID.ToString() + "'";
        SQLString = SQLString + ",cropYearID='" + dbObj.cropYearID.ToString() + "'";
        SQLString = SQLString + ",cropYear=" + dbObj.cropYear.ToString();
        SQLString = SQLString + ",FrostFreeCN=" + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.FrostFreeCN);
        SQLString = SQLString + ",FallCN=" + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.FallCN);
        SQLString = SQLString + ",SpringCN=" + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.SpringCN);
        SQLString = SQLString + ",SummerCN=" + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.SummerCN);
        SQLString = SQLString + ",SoilLoss=" + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.SoilLoss);
        SQLString = SQLString + ",SedDeliveryTotal=" + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.SedDeliveryTotal);
        SQLString = SQLString + ",SedDeliveryClay=" + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.SedDeliveryClay);
        SQLString = SQLString + ",SedDeliverySilt=" + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.SedDeliverySilt);
        SQLString = SQLString + ",SedDeliverySand=" + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.SedDeliverySand);
        SQLString = SQLString + ",SedDeliverySmallAgg=" + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.SedDeliverySmallAgg);
        SQLString = SQLString + ",SedDeliveryLargeAgg=" + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.SedDeliveryLargeAgg);
        SQLString = SQLString + ",FallSurfaceCover=" + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.FallSurfaceCover);
        SQLString = SQLString + ",SpringSurfaceCover=" + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.SpringSurfaceCover);
        SQLString = SQLString + ",SummerSurfaceCover=" + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.SummerSurfaceCover);
        SQLString = SQLString + ",FallCanopyCover=" + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.FallCanopyCover);
        SQLString = SQLString + ",SpringCanopyCover=" + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.SpringCanopyCover);
        SQLString = SQLString + ",SummerCanopyCover=" + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.SummerCanopyCover);
        SQLString = SQLString + ",SpringSurfaceResidueCover=" + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.SpringSurfaceResidueCover);
        SQLString = SQLString + ",InvalidModel=" + Convert.ToInt32(dbObj.InvalidModel).ToString();
        SQLString = SQLString + ",ModelUpdateDate='" + dbObj.ModelUpdateDate.Replace("'", "''") + "'";
        SQLString = SQLString + ",SoilSymbol='" + dbObj.SoilSymbol.Replace("'", "''") + "'";
        // The WHERE clause is appended last, so the statement applies to whichever rows it
        // matches, which can be many rows or none.
        SQLString = SQLString + WhereSql;
      }
      catch
      {
        throw;
      }

      return (SQLString);

    }
    /// <summary>
    /// Casts the untyped argument for the getSql bundle; any other type throws
    /// InvalidCastException.
    /// </summary>
    public static string getSqlUpdateByID(Object obj)
    {
      return(getSqlUpdateByID((SnapPlus.BasicDAL.ModelResultsR2PTrade)obj));
    }
    /// <summary>
    /// Same SET list as getSqlUpdateWhere, but always limited to the row whose ID equals dbObj.ID.
    /// Unlike an INSERT OR REPLACE, it changes nothing if that row does not exist.
    /// </summary>
    public static string getSqlUpdateByID(SnapPlus.BasicDAL.ModelResultsR2PTrade dbObj)
    {
      string SQLString = "";
      dbObj.Validate();
      try
      {
        
        SQLString = "UPDATE ModelResultsR2PTrade SET ";
        SQLString = SQLString + " farmID='" + dbObj.farmID.ToString() + "'";
        SQLString = SQLString + ",fieldID='" + dbObj.fieldID.ToString() + "'";
        SQLString = SQLString + ",cropYearID='" + dbObj.cropYearID.ToString() + "'";
        SQLString = SQLString + ",cropYear=" + dbObj.cropYear.ToString();
        SQLString = SQLString + ",FrostFreeCN=" + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.FrostFreeCN);
        SQLString = SQLString + ",FallCN=" + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.FallCN);
        SQLString = SQLString + ",SpringCN=" + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.SpringCN);
        SQLString = SQLString + ",SummerCN=" + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.SummerCN);
        SQLString = SQLString + ",SoilLoss=" + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.SoilLoss);
        SQLString = SQLString + ",SedDeliveryTotal=" + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.SedDeliveryTotal);
        SQLString = SQLString + ",SedDeliveryClay=" + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.SedDeliveryClay);
        SQLString = SQLString + ",SedDeliverySilt=" + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.SedDeliverySilt);
        SQLString = SQLString + ",SedDeliverySand=" + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.SedDeliverySand);
        SQLString = SQLString + ",SedDeliverySmallAgg=" + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.SedDeliverySmallAgg);
        SQLString = SQLString + ",SedDeliveryLargeAgg=" + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.SedDeliveryLargeAgg);
        SQLString = SQLString + ",FallSurfaceCover=" + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.FallSurfaceCover);
        SQLString = SQLString + ",SpringSurfaceCover=" + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.SpringSurfaceCover);
        SQLString = SQLString + ",SummerSurfaceCover=" + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.SummerSurfaceCover);
        SQLString = SQLString + ",FallCanopyCover=" + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.FallCanopyCover);
        SQLString = SQLString + ",SpringCanopyCover=" + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.SpringCanopyCover);
        SQLString = SQLString + ",SummerCanopyCover=" + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.SummerCanopyCover);
        SQLString = SQLString + ",SpringSurfaceResidueCover=" + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.SpringSurfaceResidueCover);
        SQLString = SQLString + ",InvalidModel=" + Convert.ToInt32(dbObj.InvalidModel).ToString();
        SQLString = SQLString + ",ModelUpdateDate='" + dbObj.ModelUpdateDate.Replace("'", "''") + "'";
        SQLString = SQLString + ",SoilSymbol='" + dbObj.SoilSymbol.Replace("'", "''") + "'";
        // The ID is quoted the same way as in the insert, so this filter compares against the text
        // stored there.
        SQLString = SQLString + " WHERE (ID='" + dbObj.ID.ToString() + "');";
      }
      catch
      {
        throw;
      }

      return (SQLString);

    }
    /// <summary>
    /// Has no WHERE and no semicolon, and empties the whole table.
    /// </summary>
    public static string getSqlDeleteAll()
    {

      return ("DELETE FROM ModelResultsR2PTrade");

    }
    /// <summary>
    /// Untyped entry point for the bundle's DeleteAllByID; the cast throws InvalidCastException for
    /// any other type.
    /// </summary>
    public static string getSqlDeleteByID(Object obj)
    {
      return(getSqlDeleteByID((SnapPlus.BasicDAL.ModelResultsR2PTrade)obj));
    }
   /// <summary>
   /// Reads only dbObj.ID and does not call Validate, so an object that would not pass validation
   /// can still be deleted by its key.
   /// </summary>
   public static string getSqlDeleteByID(SnapPlus.BasicDAL.ModelResultsR2PTrade dbObj)
    {
      string SQLString = "";
      try
      {
        // A null dbObj throws NullReferenceException here, and the catch below rethrows it to the
        // caller unchanged.
        SQLString = "DELETE FROM ModelResultsR2PTrade WHERE (ID='" + dbObj.ID.ToString() + "');";
      }
      catch
      {
        throw;
      }

      return (SQLString);
    }
  }
}

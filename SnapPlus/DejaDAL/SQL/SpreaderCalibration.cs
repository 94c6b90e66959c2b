/*
 * Builds SQLite statement strings for the SpreaderCalibration table from
 * SnapPlus.DejaDAL.SpreaderCalibration objects, and runs none of them. The constructor puts the
 * static builders into a getSql instance held in SqlItem, which callers use to reach each kind of
 * statement. Every insert and update path calls Validate first and then writes the same eleven
 * values in a fixed order. GUIDs and text are quoted, with each embedded quote doubled. IsActive
 * becomes 1 or 0, CropYear is written bare, and the two Real columns are formatted through
 * SQLiteRealString.ToSQLiteRealString.
 */
using System;
using SnapPlus.SQL;
using SnapPlus.Abstract;
using DejaVu.Collections.Generic;
using SnapPlus.Utility;

namespace SnapPlus.DejaDAL.SQL
{
  public class SpreaderCalibration
  {
    #region Variables.

    private getSql _sqlItem;

    #endregion Variables.

    #region Constructors.

    /// <summary>
    /// Each getSql member receives a static method group, so SqlItem holds no per-object data and
    /// any instance hands out the same builders.
    /// </summary>
    public SpreaderCalibration()
    {
      getSql sql = new getSql();

      sql.CommandText = CommandText;
      sql.Create = getSqlCreate;
      sql.OrderBy = getSqlOrderBy;
      sql.DeleteAll = getSqlDeleteAll;
      sql.DeleteAllByID = getSqlDeleteByID;
      sql.Insert = getSqlInsert;
      sql.UpdateWhere = getSqlUpdateWhere;
      sql.UpdateByID = getSqlUpdateByID;

      SqlItem = sql;
    }

    #endregion Constructors.

    #region Properties.

    public getSql SqlItem
    {
      get { return _sqlItem; }
      set { _sqlItem = value; }
    }

    public static string CommandText
    {
      get { return "SELECT * FROM SpreaderCalibration"; }
    }

    #endregion Properties.

    #region Methods.

    /// <summary>
    /// The Not Null columns get defaults for rows inserted without them: IsActive 1, CropYear 0,
    /// StorageUnits tons, StorageSize 0 and CalibrationRate 10. Only the spreaderID foreign key
    /// cascades, so deleting a SpreaderSources row deletes its calibrations, while farmID has no ON
    /// DELETE action.
    /// </summary>
    public static string getSqlCreate()
    {
      string sql = "";

      sql += "CREATE TABLE IF NOT EXISTS SpreaderCalibration (";
      sql += "    ID				Guid,";
      sql += "farmID			Guid Not Null,";
      sql += "spreaderID		Guid Not Null,";
      sql += "spreaderName	Text,";
      sql += "IsActive		Boolean Not Null Default '1',";
      sql += "CropYear		Integer Not Null Default '0',";
      sql += "StorageUnits	Text		Not Null Default 'tons',";
      sql += "StorageSize		Real		Not Null Default '0',";
      sql += "CalibrationRate	Real		Not Null Default '10',";
      sql += "CalibrationDate	Text,";
      sql += "Notes			Text,";
      sql += "CONSTRAINT pk_ID		PRIMARY KEY (ID),";
      sql += "CONSTRAINT fk_farmID	FOREIGN KEY (farmID)			REFERENCES Farms(ID),";
      sql += "CONSTRAINT fk_spreaderID	FOREIGN KEY (spreaderID)	REFERENCES SpreaderSources(ID)	ON DELETE CASCADE)";
      sql += ";";

      return sql;
    }

    /// <summary>
    /// Returned without a leading space, so the caller must separate it from the SELECT text it
    /// follows.
    /// </summary>
    public static string getSqlOrderBy()
    {
      string sql = "";

      sql += "ORDER BY spreaderName";

      return sql;
    }

    /// <summary>
    /// Chooses an overload by the exact runtime type. A single calibration and an UndoRedoList of
    /// them are handled, any other type returns an empty string, and a null obj throws from
    /// GetType.
    /// </summary>
    public static string getSqlInsert(object obj)
    {
      string sql = "";
      Type t = obj.GetType();

      if (t.Equals(typeof(SnapPlus.DejaDAL.SpreaderCalibration)))
      {
        sql = getSqlInsert((SnapPlus.DejaDAL.SpreaderCalibration)obj);
      }
      else if (t.Equals(typeof(UndoRedoList<SnapPlus.DejaDAL.SpreaderCalibration>)))
      {
        sql = getSqlInsert((UndoRedoList<SnapPlus.DejaDAL.SpreaderCalibration>)obj);
      }
      return sql;
    }

    /// <summary>
    /// Joins one statement for each dirty item with nothing between them beyond each statement's
    /// own semicolon. A list whose items are all clean gives an empty string.
    /// </summary>
    public static string getSqlInsert(UndoRedoList<SnapPlus.DejaDAL.SpreaderCalibration> dbObjs)
    {
      string sql = "";

      foreach (SnapPlus.DejaDAL.SpreaderCalibration obj in dbObjs)
      {
        sql += getSqlInsert(obj, obj.IsDirty);
      }

      return sql;
    }

    /// <summary>
    /// INSERT OR REPLACE makes this an upsert on ID, so an existing row with the same ID is
    /// replaced whole. This overload ignores the dirty flag.
    /// </summary>
    public static string getSqlInsert(SnapPlus.DejaDAL.SpreaderCalibration dbObj)
    {
      string sql = "";

      dbObj.Validate();

      try
      {
        sql = "INSERT OR REPLACE INTO SpreaderCalibration";
        // This column list fixes the order of the eleven values appended below. Adding or moving a
        // column means changing this list, the value sequence, the same pair in the dirty-gated
        // overload, and both UPDATE builders together.
        sql += " (ID,farmID,spreaderID,spreaderName,IsActive,CropYear,StorageUnits,StorageSize,CalibrationRate,CalibrationDate,Notes)";
        sql += " VALUES (";
        //sc.ID\t\txxx\t'{0}'
        sql += " '" + dbObj.ID.ToString() + "'";
        //sc.farmID\txxx\t'{0}'
        sql += ",'" + dbObj.farmID.ToString() + "'";
        //sc.spreaderID\txxx\t'{0}'
        sql += ",'" + dbObj.spreaderID.ToString() + "'";
        //sc.spreaderName\tText\tText\n
        sql += @",'" + dbObj.spreaderName.Replace(@"'", @"''") + @"'";
        //IsActive\tBoolean\tBoolean\tNot Null Default '1'
        sql += "," + Convert.ToInt32(dbObj.IsActive).ToString();
        //CropYear\tInteger\tInteger\tNot Null Default '0'
        sql += "," + dbObj.CropYear.ToString();
        //StorageUnits\tText\tText\tNot Null Default 'tons'
        sql += @",'" + dbObj.StorageUnits.Replace(@"'", @"''") + @"'";
        //StorageSize\tReal\tDouble\tNot Null Default '0'
        sql += "," + SQLiteRealString.ToSQLiteRealString(dbObj.StorageSize);
        //CalibrationRate\tReal\tDouble\tNot Null Default '10'
        sql += "," + SQLiteRealString.ToSQLiteRealString(dbObj.CalibrationRate);
        //CalibrationDate\tText\tText
        sql += @",'" + dbObj.CalibrationDate.Replace(@"'", @"''") + @"'";
        //Notes\t\tText\tNText
        sql += @",'" + dbObj.Notes.Replace(@"'", @"''") + @"'";
        // Closes the VALUES list. A spreader named it's arrives here as 'it''s', and an inactive
        // row with CropYear 2 contributes ,0,2 to the list.
        sql += ");";
      }
      catch
      {
        throw;
      }

      return sql;
    }

    /// <summary>
    /// Gives the same text as the one-argument overload, but only when dbObj.IsDirty is true, and
    /// an empty string otherwise. This is what lets the list overload skip rows that need no write.
    /// </summary>
    public static string getSqlInsert(SnapPlus.DejaDAL.SpreaderCalibration dbObj, bool IsDirty)
    {
      string sql = "";

      dbObj.Validate();

      try
      {
        if (dbObj.IsDirty)
        {
          sql = "INSERT OR REPLACE INTO SpreaderCalibration";
          sql += " (ID,farmID,spreaderID,spreaderName,IsActive,CropYear,StorageUnits,StorageSize,CalibrationRate,CalibrationDate,Notes)";
          sql += " VALUES (";
          //sc.ID\t\txxx\t'{0}'
          sql += " '" + dbObj.ID.ToString() + "'";
          //sc.farmID\txxx\t'{0}'
          sql += ",'" + dbObj.farmID.ToString() + "'";
          //sc.spreaderID\txxx\t'{0}'
          sql += ",'" + dbObj.spreaderID.ToString() + "'";
          //sc.spreaderName\tText\tText\n
          sql += @",'" + dbObj.spreaderName.Replace(@"'", @"''") + @"'";
          //IsActive\tBoolean\tBoolean\tNot Null Default '1'
          sql += "," + Convert.ToInt32(dbObj.IsActive).ToString();
          //CropYear\tInteger\tInteger\tNot Null Default '0'
          sql += "," + dbObj.CropYear.ToString();
          //StorageUnits\tText\tText\tNot Null Default 'tons'
          sql += @",'" + dbObj.StorageUnits.Replace(@"'", @"''") + @"'";
          //StorageSize\tReal\tDouble\tNot Null Default '0'
          sql += "," + SQLiteRealString.ToSQLiteRealString(dbObj.StorageSize);
          //CalibrationRate\tReal\tDouble\tNot Null Default '10'
          sql += "," + SQLiteRealString.ToSQLiteRealString(dbObj.CalibrationRate);
          //CalibrationDate\tText\tText
          sql += @",'" + dbObj.CalibrationDate.Replace(@"'", @"''") + @"'";
          //Notes\t\tText\tNText
          sql += @",'" + dbObj.Notes.Replace(@"'", @"''") + @"'";
          sql += ");";
        }
      }
      catch
      {
        throw;
      }

      return sql;
    }

    public static string getSqlUpdateWhere(object obj, string WhereSql)
    {
      return getSqlUpdateWhere((SnapPlus.DejaDAL.SpreaderCalibration)obj, WhereSql);
    }

    /// <summary>
    /// An empty WhereSql after trimming falls back to the object's ID. A clause that lacks the word
    /// where in any case gets WHERE prefixed. For example, CropYear=2 becomes " WHERE CropYear=2;".
    /// The clause text is spliced in exactly as given.
    /// </summary>
    public static string getSqlUpdateWhere(SnapPlus.DejaDAL.SpreaderCalibration dbObj, string WhereSql)
    {
      string sql = "";

      dbObj.Validate();

      WhereSql = WhereSql.Trim();

      if (WhereSql.Length == 0)
      {
        WhereSql = @"WHERE (ID='" + dbObj.ID.ToString() + @"');";
      }
      else if (!WhereSql.ToLower().Contains("where"))
      {
        WhereSql = "WHERE " + WhereSql;
      }

      WhereSql = " " + WhereSql + ";";

      try
      {
        // Every column except ID is rewritten from the object, so the WHERE clause decides which
        // rows take all ten values, possibly many rows at once.
        sql = "UPDATE SpreaderCalibration SET ";
        //sc.farmID\txxx\t'{0}'
        sql += " farmID='" + dbObj.farmID.ToString() + "'";
        //sc.spreaderID\txxx\t'{0}'
        sql += ",spreaderID='" + dbObj.spreaderID.ToString() + "'";
        //sc.spreaderName\tText\tText\n
        sql += @",spreaderName='" + dbObj.spreaderName.Replace(@"'", @"''") + @"'";
        //IsActive\tBoolean\tBoolean\tNot Null Default '1'
        sql += ",IsActive=" + Convert.ToInt32(dbObj.IsActive).ToString();
        //CropYear\tInteger\tInteger\tNot Null Default '0'
        sql += ",CropYear=" + dbObj.CropYear.ToString();
        //StorageUnits\tText\tText\tNot Null Default 'tons'
        sql += @",StorageUnits='" + dbObj.StorageUnits.Replace(@"'", @"''") + @"'";
        //StorageSize\tReal\tDouble\tNot Null Default '0'
        sql += ",StorageSize=" + SQLiteRealString.ToSQLiteRealString(dbObj.StorageSize);
        //CalibrationRate\tReal\tDouble\tNot Null Default '10'
        sql += ",CalibrationRate=" + SQLiteRealString.ToSQLiteRealString(dbObj.CalibrationRate);
        //CalibrationDate\tText\tText
        sql += @",CalibrationDate='" + dbObj.CalibrationDate.Replace(@"'", @"''") + @"'";
        //Notes\t\tText\tNText
        sql += @",Notes='" + dbObj.Notes.Replace(@"'", @"''") + @"'";
        // WhereSql already carries its leading space and trailing semicolon from the normalisation
        // above.
        sql += WhereSql;
      }
      catch
      {
        throw;
      }

      return sql;
    }

    public static string getSqlUpdateByID(object obj)
    {
      return getSqlUpdateByID((SnapPlus.DejaDAL.SpreaderCalibration)obj);
    }

    /// <summary>
    /// Writes the same ten assignments as the where-based update but targets only the row whose ID
    /// matches. If no row matches, nothing is inserted.
    /// </summary>
    public static string getSqlUpdateByID(SnapPlus.DejaDAL.SpreaderCalibration dbObj)
    {
      string sql = "";

      dbObj.Validate();

      try
      {
        sql = "UPDATE SpreaderCalibration SET ";
        //sc.farmID\txxx\t'{0}'
        sql += " farmID='" + dbObj.farmID.ToString() + "'";
        //sc.spreaderID\txxx\t'{0}'
        sql += ",spreaderID='" + dbObj.spreaderID.ToString() + "'";
        //sc.spreaderName\tText\tText\n
        sql += @",spreaderName='" + dbObj.spreaderName.Replace(@"'", @"''") + @"'";
        //IsActive\tBoolean\tBoolean\tNot Null Default '1'
        sql += ",IsActive=" + Convert.ToInt32(dbObj.IsActive).ToString();
        //CropYear\tInteger\tInteger\tNot Null Default '0'
        sql += ",CropYear=" + dbObj.CropYear.ToString();
        //StorageUnits\tText\tText\tNot Null Default 'tons'
        sql += @",StorageUnits='" + dbObj.StorageUnits.Replace(@"'", @"''") + @"'";
        //StorageSize\tReal\tDouble\tNot Null Default '0'
        sql += ",StorageSize=" + SQLiteRealString.ToSQLiteRealString(dbObj.StorageSize);
        //CalibrationRate\tReal\tDouble\tNot Null Default '10'
        sql += ",CalibrationRate=" + SQLiteRealString.ToSQLiteRealString(dbObj.CalibrationRate);
        //CalibrationDate\tText\tText
        sql += @",CalibrationDate='" + dbObj.CalibrationDate.Replace(@"'", @"''") + @"'";
        //Notes\t\tText\tNText
        sql += @",Notes='" + dbObj.Notes.Replace(@"'", @"''") + @"'";
        sql += @" WHERE (ID='" + dbObj.ID.ToString() + @"');";
      }
      catch
      {
        throw;
      }

      return sql;
    }

    /// <summary>
    /// Empties the table with no condition. Calibration rows have no cascade of their own, so this
    /// touches only this table.
    /// </summary>
    public static string getSqlDeleteAll()
    {
      return "DELETE FROM SpreaderCalibration";
    }

    public static string getSqlDeleteByID(object obj)
    {
      return getSqlDeleteByID((SnapPlus.DejaDAL.SpreaderCalibration)obj);
    }

    /// <summary>
    /// Reads only ID and skips Validate, since no other field appears in the statement.
    /// </summary>
    public static string getSqlDeleteByID(SnapPlus.DejaDAL.SpreaderCalibration dbObj)
    {
      string sql = "";

      try
      {
        sql = "DELETE FROM SpreaderCalibration WHERE (ID='" + dbObj.ID.ToString() + "');";
      }
      catch
      {
        throw;
      }

      return sql;
    }

    #endregion Methods.
  }
}

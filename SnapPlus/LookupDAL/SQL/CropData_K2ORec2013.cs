/*
 * Builds SQLite statement text for the CropData_K2ORec2013 table from
 * SnapPlus.LookupDAL.CropData_K2ORec2013 records. The table has the same columns as
 * CropData_K2ORec except that SubsoilGroup is dropped. The constructor places the static builders
 * in a getSql object exposed as SqlItem. The insert and update builders validate the record, write
 * text values quoted with doubled single quotes, and format Low and High through SQLiteRealString.
 * Inserts use INSERT OR REPLACE keyed on ID, and updates and deletes match rows by ID.
 */
using System;
using System.Collections.Generic;

namespace SnapPlus.LookupDAL.SQL
{
/// <summary>
/// Holds only the SqlItem wiring. All statement building is done in static methods.
/// </summary>
public class CropData_K2ORec2013
{
  #region Fields

  /// <summary>
  /// Set once by the constructor to the delegate bundle. It can be replaced through the SqlItem
  /// setter.
  /// </summary>
  private getSql _sqlItem;

  #endregion Fields

  #region Constructors

  public CropData_K2ORec2013()
  {
    // Every delegate is bound to a static method of this class, so all SQL built through SqlItem
    // names the CropData_K2ORec2013 table.
    getSql sqlItem = new getSql();
    sqlItem.CommandText = CropData_K2ORec2013.CommandText;
    sqlItem.Create = CropData_K2ORec2013.getSqlCreate;
    sqlItem.OrderBy = CropData_K2ORec2013.getSqlOrderBy;
    sqlItem.DeleteAll = CropData_K2ORec2013.getSqlDeleteAll;
    sqlItem.DeleteAllByID = CropData_K2ORec2013.getSqlDeleteByID;
    sqlItem.Insert = CropData_K2ORec2013.getSqlInsert;
    sqlItem.UpdateWhere = CropData_K2ORec2013.getSqlUpdateWhere;
    sqlItem.UpdateByID = CropData_K2ORec2013.getSqlUpdateByID;
    SqlItem = sqlItem;
  }
  #endregion Constructors
  #region Properties
  public getSql SqlItem
  {
    get { return _sqlItem; }
    set { _sqlItem = value; }
  }
  public static string CommandText
  {
    // Reads all columns and rows of the table without any filter or sort.
    get { string sql = ""; sql += "SELECT * FROM CropData_K2ORec2013"; return sql; }
  }
  #endregion Properties

  #region Methods

  /// <summary>
  /// Creating only when absent makes repeated setup calls harmless. ID is the primary key that
  /// INSERT OR REPLACE matches on.
  /// </summary>
  public static string getSqlCreate()
  {
    string sql = "";
    sql += String.Concat
    (
      /*0 CREATE TABLE IF NOT EXISTS CropData_K2ORec2013 (*/     "CREATE TABLE IF NOT EXISTS CropData_K2ORec2013 (",
      /*1  ID Guid,*/                                            "ID Guid,",
      /*2  cropName Text,*/                                      "cropName Text,",
      /*3  YieldGoal Text,*/                                     "YieldGoal Text,",
      /*4  Low Real,*/                                           "Low Real,",
      /*5  High Real,*/                                          "High Real,",
      /*6  Units Text,*/                                         "Units Text,",
      /*7  SoilTestLevel Text,*/                                 "SoilTestLevel Text,",
      /*8  Value Integer,*/                                      "Value Integer,",
      /*9  CONSTRAINT pk_ID 	PRIMARY KEY (ID))*/                "CONSTRAINT pk_ID 	PRIMARY KEY (ID))"
    );
    sql += ";";
    return sql;
  }
  /// <summary>
  /// Empty result, meaning no ORDER BY is given for this table.
  /// </summary>
  public static string getSqlOrderBy()
  {
    string sql = "";
    return sql;
  }
  /// <summary>
  /// Chooses between a single record and a list by exact runtime type. Anything else, including a
  /// derived type, yields an empty string.
  /// </summary>
  public static string getSqlInsert(object obj)
  {
    string sql = "";
    Type objType = obj.GetType();
    if (objType.Equals(typeof(SnapPlus.LookupDAL.CropData_K2ORec2013))) { sql = CropData_K2ORec2013.getSqlInsert((SnapPlus.LookupDAL.CropData_K2ORec2013)(obj)); }
    else if (objType.Equals(typeof(List<SnapPlus.LookupDAL.CropData_K2ORec2013>))) { sql = CropData_K2ORec2013.getSqlInsert((List<SnapPlus.LookupDAL.CropData_K2ORec2013>)(obj)); }
    return sql;
  }
  public static string getSqlInsert(List<SnapPlus.LookupDAL.CropData_K2ORec2013> dbObjs)
  {
    // The starting capacity is 200 characters, or 2048 characters for lists over 200 records. The
    // builder expands beyond either.
    int max = 200; if (dbObjs.Count > 200) { max = 2048; }
    System.Text.StringBuilder sql = new System.Text.StringBuilder("", max);
    // Appends one complete INSERT statement per record, so a list of three records gives three
    // statements back to back.
    foreach (SnapPlus.LookupDAL.CropData_K2ORec2013 dbObj in dbObjs) { sql.Append(CropData_K2ORec2013.getSqlInsert(dbObj,dbObj.IsDirty)); }
    return sql.ToString();
  }
  /// <summary>
  /// The value order must match the eight-column list below. An added column must be placed in both
  /// lists, and in the CREATE text, at the same position.
  /// </summary>
  public static string getSqlInsert(SnapPlus.LookupDAL.CropData_K2ORec2013 dbObj)
  {
    string sql = "";
    // Validate is called before the statement text is built.
    dbObj.Validate();
    try
    {
      sql = "INSERT OR REPLACE INTO CropData_K2ORec2013";
      sql += " (ID,cropName,YieldGoal,Low,High,Units,SoilTestLevel,Value)";
      sql += " VALUES (";
      sql += " '" + dbObj.ID.ToString() + "'";
      sql += ",'" + dbObj.cropName.Replace("'", "''") + "'";
      // Replace turns each ' into '' so the value stays a single SQL string literal. Calling it on
      // a null string throws NullReferenceException.
      sql += ",'" + dbObj.YieldGoal.Replace("'", "''") + "'";
      sql += "," + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.Low) + "";
      sql += "," + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.High) + "";
      sql += ",'" + dbObj.Units.Replace("'", "''") + "'";
      sql += ",'" + dbObj.SoilTestLevel.Replace("'", "''") + "'";
      // Value is written unquoted from its ToString text.
      sql += "," + dbObj.Value.ToString() + "";
      sql += ");";
    }
    catch { throw; }
    return sql;
  }

  /// <summary>
  /// Produces the same text as the single-argument insert. The list overload passes each record's
  /// IsDirty flag here.
  /// </summary>
  public static string getSqlInsert(SnapPlus.LookupDAL.CropData_K2ORec2013 dbObj, bool IsDirty)
  {
    string sql = "";
    dbObj.Validate();
    try
    {
      sql = "INSERT OR REPLACE INTO CropData_K2ORec2013";
      sql += " (ID,cropName,YieldGoal,Low,High,Units,SoilTestLevel,Value)";
      sql += " VALUES (";
      sql += " '" + dbObj.ID.ToString() + "'";
      sql += ",'" + dbObj.cropName.Replace("'", "''") + "'";
      sql += ",'" + dbObj.YieldGoal.Replace("'", "''") + "'";
      sql += "," + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.Low) + "";
      sql += "," + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.High) + "";
      sql += ",'" + dbObj.Units.Replace("'", "''") + "'";
      sql += ",'" + dbObj.SoilTestLevel.Replace("'", "''") + "'";
      sql += "," + dbObj.Value.ToString() + "";
      sql += ");";
    }
    catch { throw; }
    return sql;
  }

  public static string getSqlUpdateWhere(object obj, string WhereSql)
  {
    // A mismatched type throws InvalidCastException. A null argument gets through the cast and
    // fails when Validate is called.
    return CropData_K2ORec2013.getSqlUpdateWhere((SnapPlus.LookupDAL.CropData_K2ORec2013)(obj), WhereSql);
  }
  public static string getSqlUpdateWhere(SnapPlus.LookupDAL.CropData_K2ORec2013 dbObj, string WhereSql)
  {
    string sql = "";
    dbObj.Validate();
    // The clause is trimmed first, so whitespace-only input counts as empty and gets a WHERE on
    // the record's ID. Input containing "where" in any case is kept as given. Anything else is
    // prefixed, so "Units='t'" becomes " WHERE Units='t';".
    WhereSql = WhereSql.Trim();
    if (WhereSql.Length == 0) { WhereSql = "WHERE (ID='" + dbObj.ID.ToString() + "');"; }
    else if (!WhereSql.ToLower().Contains("where")) { WhereSql = "WHERE " + WhereSql; }
    WhereSql = " " + WhereSql + ";";
    try
    {
      sql = "UPDATE CropData_K2ORec2013 SET ";
      sql += " cropName='" + dbObj.cropName.Replace("'", "''") + "'";
      sql += ",YieldGoal='" + dbObj.YieldGoal.Replace("'", "''") + "'";
      sql += ",Low=" + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.Low) + "";
      sql += ",High=" + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.High) + "";
      sql += ",Units='" + dbObj.Units.Replace("'", "''") + "'";
      sql += ",SoilTestLevel='" + dbObj.SoilTestLevel.Replace("'", "''") + "'";
      sql += ",Value=" + dbObj.Value.ToString() + "";
      sql += WhereSql;
    }
    catch { throw; }
    return sql;
  }

  public static string getSqlUpdateByID(object obj)
  {
    return CropData_K2ORec2013.getSqlUpdateByID((SnapPlus.LookupDAL.CropData_K2ORec2013)(obj));
  }
  /// <summary>
  /// Overwrites all non-key columns of the row whose ID matches the record. A missing row is not
  /// created.
  /// </summary>
  public static string getSqlUpdateByID(SnapPlus.LookupDAL.CropData_K2ORec2013 dbObj)
  {
    string sql = "";
    dbObj.Validate();
    try
    {
      sql = "UPDATE CropData_K2ORec2013 SET ";
      sql += " cropName='" + dbObj.cropName.Replace("'", "''") + "'";
      sql += ",YieldGoal='" + dbObj.YieldGoal.Replace("'", "''") + "'";
      sql += ",Low=" + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.Low) + "";
      sql += ",High=" + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.High) + "";
      sql += ",Units='" + dbObj.Units.Replace("'", "''") + "'";
      sql += ",SoilTestLevel='" + dbObj.SoilTestLevel.Replace("'", "''") + "'";
      sql += ",Value=" + dbObj.Value.ToString() + "";
      sql += " WHERE (ID='" + dbObj.ID.ToString() + "');";
    }
    catch { throw; }
    return sql;
  }

  public static string getSqlDeleteAll()
  {
    // Deletes every row of the table. No terminating semicolon is added.
    string sql = "DELETE FROM CropData_K2ORec2013";
    return sql;
  }
  public static string getSqlDeleteByID(object obj)
  {
    return CropData_K2ORec2013.getSqlDeleteByID((SnapPlus.LookupDAL.CropData_K2ORec2013)(obj));
  }
  /// <summary>
  /// Skips Validate and reads only the ID.
  /// </summary>
  public static string getSqlDeleteByID(SnapPlus.LookupDAL.CropData_K2ORec2013 dbObj)
  {
    string sql = "";
    try
    {
      sql = "DELETE FROM CropData_K2ORec2013 WHERE (ID='" + dbObj.ID.ToString() + "');";
    }
    catch { throw; }
    return sql;
  }
  #endregion Methods
}
}

/*
 * Builds SQLite statement text for the CropData_K2ORec table from
 * SnapPlus.LookupDAL.CropData_K2ORec records; it runs no SQL itself. The constructor puts the
 * static builders into a getSql object, and callers reach them through SqlItem. Every insert and
 * update builder calls Validate on the record first. It then writes text values as quoted literals
 * with single quotes doubled, and passes real values through SQLiteRealString. Inserts use INSERT
 * OR REPLACE, so writing the same ID again overwrites that row. Updates and deletes find their row
 * by ID.
 */
using System;
using System.Collections.Generic;

namespace SnapPlus.LookupDAL.SQL
{
/// <summary>
/// The class has no instance state except SqlItem, and every builder is static, so the builders can
/// also be called without creating an object.
/// </summary>
public class CropData_K2ORec
{
  #region Fields

  private getSql _sqlItem;

  #endregion Fields

  #region Constructors

  public CropData_K2ORec()
  {
    // Each delegate gets the overload of the method group whose signature matches that delegate,
    // so the object-taking overloads are the entry points used through SqlItem.
    getSql sqlItem = new getSql();
    sqlItem.CommandText = CropData_K2ORec.CommandText;
    sqlItem.Create = CropData_K2ORec.getSqlCreate;
    sqlItem.OrderBy = CropData_K2ORec.getSqlOrderBy;
    sqlItem.DeleteAll = CropData_K2ORec.getSqlDeleteAll;
    sqlItem.DeleteAllByID = CropData_K2ORec.getSqlDeleteByID;
    sqlItem.Insert = CropData_K2ORec.getSqlInsert;
    sqlItem.UpdateWhere = CropData_K2ORec.getSqlUpdateWhere;
    sqlItem.UpdateByID = CropData_K2ORec.getSqlUpdateByID;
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
    // Selects every column and row, with no WHERE or ORDER BY clause.
    get { string sql = ""; sql += "SELECT * FROM CropData_K2ORec"; return sql; }
  }
  #endregion Properties

  #region Methods

  /// <summary>
  /// IF NOT EXISTS lets this run against a database that already has the table without an error.
  /// The column order here matches the column list the insert builders write.
  /// </summary>
  public static string getSqlCreate()
  {
    string sql = "";
    sql += String.Concat
    (
      /*0 CREATE TABLE IF NOT EXISTS CropData_K2ORec (*/         "CREATE TABLE IF NOT EXISTS CropData_K2ORec (",
      /*1  ID Guid,*/                                            "ID Guid,",
      /*2  cropName Text,*/                                      "cropName Text,",
      /*3  YieldGoal Text,*/                                     "YieldGoal Text,",
      /*4  Low Real,*/                                           "Low Real,",
      /*5  High Real,*/                                          "High Real,",
      /*6  Units Text,*/                                         "Units Text,",
      /*7  SoilTestLevel Text,*/                                 "SoilTestLevel Text,",
      /*8  SubsoilGroup Text,*/                                  "SubsoilGroup Text,",
      /*9  Value Integer,*/                                      "Value Integer,",
      /*10 CONSTRAINT pk_ID 	PRIMARY KEY (ID))*/                 "CONSTRAINT pk_ID 	PRIMARY KEY (ID))"
    );
    sql += ";";
    return sql;
  }
  /// <summary>
  /// Returns an empty string, so this table supplies no ordering clause.
  /// </summary>
  public static string getSqlOrderBy()
  {
    string sql = "";
    return sql;
  }
  /// <summary>
  /// The check needs the exact runtime type, so a subclass or any other collection type matches
  /// neither branch and the result is an empty string. A null argument throws
  /// NullReferenceException at GetType.
  /// </summary>
  public static string getSqlInsert(object obj)
  {
    string sql = "";
    Type objType = obj.GetType();
    if (objType.Equals(typeof(SnapPlus.LookupDAL.CropData_K2ORec))) { sql = CropData_K2ORec.getSqlInsert((SnapPlus.LookupDAL.CropData_K2ORec)(obj)); }
    else if (objType.Equals(typeof(List<SnapPlus.LookupDAL.CropData_K2ORec>))) { sql = CropData_K2ORec.getSqlInsert((List<SnapPlus.LookupDAL.CropData_K2ORec>)(obj)); }
    return sql;
  }
  public static string getSqlInsert(List<SnapPlus.LookupDAL.CropData_K2ORec> dbObjs)
  {
    // This is only the StringBuilder's starting capacity; it grows as needed. An empty list
    // returns an empty string.
    int max = 200; if (dbObjs.Count > 200) { max = 2048; }
    System.Text.StringBuilder sql = new System.Text.StringBuilder("", max);
    // Each record adds its own statement ending in ";", so the result is one batch of statements
    // in list order.
    foreach (SnapPlus.LookupDAL.CropData_K2ORec dbObj in dbObjs) { sql.Append(CropData_K2ORec.getSqlInsert(dbObj,dbObj.IsDirty)); }
    return sql.ToString();
  }
  public static string getSqlInsert(SnapPlus.LookupDAL.CropData_K2ORec dbObj)
  {
    string sql = "";
    // Validate runs before any text is built, so a failure there produces no partial statement.
    dbObj.Validate();
    try
    {
      // Under SQLite's OR REPLACE, a row that already has this ID is deleted and the new one
      // inserted, so one call both adds and overwrites.
      sql = "INSERT OR REPLACE INTO CropData_K2ORec";
      sql += " (ID,cropName,YieldGoal,Low,High,Units,SoilTestLevel,SubsoilGroup,Value)";
      sql += " VALUES (";
      sql += " '" + dbObj.ID.ToString() + "'";
      // Doubling single quotes keeps the value inside its literal: O'Brien is written as
      // 'O''Brien'. A null text field throws NullReferenceException here.
      sql += ",'" + dbObj.cropName.Replace("'", "''") + "'";
      sql += ",'" + dbObj.YieldGoal.Replace("'", "''") + "'";
      // Real columns go in unquoted, in whatever text the SQLiteRealString helper returns.
      sql += "," + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.Low) + "";
      sql += "," + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.High) + "";
      sql += ",'" + dbObj.Units.Replace("'", "''") + "'";
      sql += ",'" + dbObj.SoilTestLevel.Replace("'", "''") + "'";
      sql += ",'" + dbObj.SubsoilGroup.Replace("'", "''") + "'";
      sql += "," + dbObj.Value.ToString() + "";
      sql += ");";
    }
    catch { throw; }
    return sql;
  }

  /// <summary>
  /// Builds exactly the same statement as the one-argument overload. The list overload calls this
  /// one with each record's IsDirty value.
  /// </summary>
  public static string getSqlInsert(SnapPlus.LookupDAL.CropData_K2ORec dbObj, bool IsDirty)
  {
    string sql = "";
    dbObj.Validate();
    try
    {
      sql = "INSERT OR REPLACE INTO CropData_K2ORec";
      sql += " (ID,cropName,YieldGoal,Low,High,Units,SoilTestLevel,SubsoilGroup,Value)";
      sql += " VALUES (";
      sql += " '" + dbObj.ID.ToString() + "'";
      sql += ",'" + dbObj.cropName.Replace("'", "''") + "'";
      sql += ",'" + dbObj.YieldGoal.Replace("'", "''") + "'";
      sql += "," + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.Low) + "";
      sql += "," + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.High) + "";
      sql += ",'" + dbObj.Units.Replace("'", "''") + "'";
      sql += ",'" + dbObj.SoilTestLevel.Replace("'", "''") + "'";
      sql += ",'" + dbObj.SubsoilGroup.Replace("'", "''") + "'";
      sql += "," + dbObj.Value.ToString() + "";
      sql += ");";
    }
    catch { throw; }
    return sql;
  }

  /// <summary>
  /// A non-null argument of another type throws InvalidCastException at this cast.
  /// </summary>
  public static string getSqlUpdateWhere(object obj, string WhereSql)
  {
    return CropData_K2ORec.getSqlUpdateWhere((SnapPlus.LookupDAL.CropData_K2ORec)(obj), WhereSql);
  }
  public static string getSqlUpdateWhere(SnapPlus.LookupDAL.CropData_K2ORec dbObj, string WhereSql)
  {
    string sql = "";
    dbObj.Validate();
    // Empty or blank text gives a WHERE on this record's ID. Text that contains "where" in any
    // letter case is used as it stands. Any other text gets "WHERE " in front, so "ID='x'" becomes
    // " WHERE ID='x';".
    WhereSql = WhereSql.Trim();
    if (WhereSql.Length == 0) { WhereSql = "WHERE (ID='" + dbObj.ID.ToString() + "');"; }
    else if (!WhereSql.ToLower().Contains("where")) { WhereSql = "WHERE " + WhereSql; }
    WhereSql = " " + WhereSql + ";";
    try
    {
      sql = "UPDATE CropData_K2ORec SET ";
      sql += " cropName='" + dbObj.cropName.Replace("'", "''") + "'";
      sql += ",YieldGoal='" + dbObj.YieldGoal.Replace("'", "''") + "'";
      sql += ",Low=" + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.Low) + "";
      sql += ",High=" + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.High) + "";
      sql += ",Units='" + dbObj.Units.Replace("'", "''") + "'";
      sql += ",SoilTestLevel='" + dbObj.SoilTestLevel.Replace("'", "''") + "'";
      sql += ",SubsoilGroup='" + dbObj.SubsoilGroup.Replace("'", "''") + "'";
      sql += ",Value=" + dbObj.Value.ToString() + "";
      sql += WhereSql;
    }
    catch { throw; }
    return sql;
  }

  public static string getSqlUpdateByID(object obj)
  {
    return CropData_K2ORec.getSqlUpdateByID((SnapPlus.LookupDAL.CropData_K2ORec)(obj));
  }
  /// <summary>
  /// Sets every column except ID. If no row has that ID, the UPDATE changes nothing and does not
  /// add a row, unlike the insert builders.
  /// </summary>
  public static string getSqlUpdateByID(SnapPlus.LookupDAL.CropData_K2ORec dbObj)
  {
    string sql = "";
    dbObj.Validate();
    try
    {
      sql = "UPDATE CropData_K2ORec SET ";
      sql += " cropName='" + dbObj.cropName.Replace("'", "''") + "'";
      sql += ",YieldGoal='" + dbObj.YieldGoal.Replace("'", "''") + "'";
      sql += ",Low=" + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.Low) + "";
      sql += ",High=" + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.High) + "";
      sql += ",Units='" + dbObj.Units.Replace("'", "''") + "'";
      sql += ",SoilTestLevel='" + dbObj.SoilTestLevel.Replace("'", "''") + "'";
      sql += ",SubsoilGroup='" + dbObj.SubsoilGroup.Replace("'", "''") + "'";
      sql += ",Value=" + dbObj.Value.ToString() + "";
      sql += " WHERE (ID='" + dbObj.ID.ToString() + "');";
    }
    catch { throw; }
    return sql;
  }

  public static string getSqlDeleteAll()
  {
    // Has no WHERE clause, so it removes every row, and it ends without a semicolon.
    string sql = "DELETE FROM CropData_K2ORec";
    return sql;
  }
  public static string getSqlDeleteByID(object obj)
  {
    return CropData_K2ORec.getSqlDeleteByID((SnapPlus.LookupDAL.CropData_K2ORec)(obj));
  }
  /// <summary>
  /// Does not call Validate, so the record only needs a usable ID.
  /// </summary>
  public static string getSqlDeleteByID(SnapPlus.LookupDAL.CropData_K2ORec dbObj)
  {
    string sql = "";
    try
    {
      sql = "DELETE FROM CropData_K2ORec WHERE (ID='" + dbObj.ID.ToString() + "');";
    }
    catch { throw; }
    return sql;
  }
  #endregion Methods
}
}

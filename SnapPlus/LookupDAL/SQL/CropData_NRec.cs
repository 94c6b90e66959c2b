/*
 * Builds SQLite statement text for the CropData_NRec table from SnapPlus.LookupDAL.CropData_NRec
 * records. Beside the yield-goal columns, this table carries SoilOMLow, SoilOMHigh, NRemoval,
 * SubsoilGroup and YieldClass. The constructor puts the static create, select, insert, update and
 * delete builders into a getSql object under SqlItem. The insert and update builders call
 * Validate, quote text values with single quotes doubled, and pass the four real columns through
 * SQLiteRealString. Inserts overwrite rows by ID through INSERT OR REPLACE, and updates and
 * deletes target rows by ID unless a WHERE clause is supplied.
 */
using System;
using System.Collections.Generic;

namespace SnapPlus.LookupDAL.SQL
{
/// <summary>
/// Carries no record data itself. Callers use the static builders or the delegates in SqlItem.
/// </summary>
public class CropData_NRec
{
  #region Fields

  private getSql _sqlItem;

  #endregion Fields

  #region Constructors

  public CropData_NRec()
  {
    // Each static builder is placed in the matching getSql slot. Inserts go to Insert, so callers
    // reach them through the object overload that picks a single record or a list.
    getSql sqlItem = new getSql();
    sqlItem.CommandText = CropData_NRec.CommandText;
    sqlItem.Create = CropData_NRec.getSqlCreate;
    sqlItem.OrderBy = CropData_NRec.getSqlOrderBy;
    sqlItem.DeleteAll = CropData_NRec.getSqlDeleteAll;
    sqlItem.DeleteAllByID = CropData_NRec.getSqlDeleteByID;
    sqlItem.Insert = CropData_NRec.getSqlInsert;
    sqlItem.UpdateWhere = CropData_NRec.getSqlUpdateWhere;
    sqlItem.UpdateByID = CropData_NRec.getSqlUpdateByID;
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
    // Returns the unfiltered, unordered SELECT of every column.
    get { string sql = ""; sql += "SELECT * FROM CropData_NRec"; return sql; }
  }
  #endregion Properties

  #region Methods

  /// <summary>
  /// Columns are declared in the order the inserts write them. Low, High, SoilOMLow and SoilOMHigh
  /// are Real, NRemoval and Value are Integer, and ID is the primary key.
  /// </summary>
  public static string getSqlCreate()
  {
    string sql = "";
    sql += String.Concat
    (
      /*0 CREATE TABLE IF NOT EXISTS CropData_NRec (*/            "CREATE TABLE IF NOT EXISTS CropData_NRec (",
      /*1  ID Guid,*/                                             "ID Guid,",
      /*2  cropName Text,*/                                       "cropName Text,",
      /*3  YieldGoal Text,*/                                      "YieldGoal Text,",
      /*4  Low Real,*/                                            "Low Real,",
      /*5  High Real,*/                                           "High Real,",
      /*6  Units Text,*/                                          "Units Text,",
      /*7  SoilOMLow Real,*/                                      "SoilOMLow Real,",
      /*8  SoilOMHigh Real,*/                                     "SoilOMHigh Real,",
      /*9  NRemoval Integer,*/                                    "NRemoval Integer,",
      /*10  SubsoilGroup Text,*/                                  "SubsoilGroup Text,",
      /*11  YieldClass Text,*/                                    "YieldClass Text,",
      /*12  Value Integer,*/                                      "Value Integer,",
      /*13 CONSTRAINT pk_ID 	PRIMARY KEY (ID))*/                 "CONSTRAINT pk_ID 	PRIMARY KEY (ID))"
    );
    sql += ";";
    return sql;
  }
  /// <summary>
  /// No ordering clause is given for this table.
  /// </summary>
  public static string getSqlOrderBy()
  {
    string sql = "";
    return sql;
  }
  /// <summary>
  /// Only an object whose type is exactly CropData_NRec or exactly List&lt;CropData_NRec&gt;
  /// produces SQL. Every other type returns an empty string, and null throws at GetType.
  /// </summary>
  public static string getSqlInsert(object obj)
  {
    string sql = "";
    Type objType = obj.GetType();
    if (objType.Equals(typeof(SnapPlus.LookupDAL.CropData_NRec))) { sql = CropData_NRec.getSqlInsert((SnapPlus.LookupDAL.CropData_NRec)(obj)); }
    else if (objType.Equals(typeof(List<SnapPlus.LookupDAL.CropData_NRec>))) { sql = CropData_NRec.getSqlInsert((List<SnapPlus.LookupDAL.CropData_NRec>)(obj)); }
    return sql;
  }
  public static string getSqlInsert(List<SnapPlus.LookupDAL.CropData_NRec> dbObjs)
  {
    // Picks a starting buffer size only. The output is not limited to it.
    int max = 200; if (dbObjs.Count > 200) { max = 2048; }
    System.Text.StringBuilder sql = new System.Text.StringBuilder("", max);
    // Concatenates one self-terminated INSERT per record into a single batch.
    foreach (SnapPlus.LookupDAL.CropData_NRec dbObj in dbObjs) { sql.Append(CropData_NRec.getSqlInsert(dbObj,dbObj.IsDirty)); }
    return sql.ToString();
  }
  /// <summary>
  /// The twelve values must follow the column list in order. SoilOMLow and SoilOMHigh use the real
  /// formatter, and NRemoval and Value are written as plain numbers.
  /// </summary>
  public static string getSqlInsert(SnapPlus.LookupDAL.CropData_NRec dbObj)
  {
    string sql = "";
    // Called before any text is built, so what Validate does to the record comes first.
    dbObj.Validate();
    try
    {
      // SQLite removes any existing row with the same ID before inserting, so this both adds and
      // replaces.
      sql = "INSERT OR REPLACE INTO CropData_NRec";
      sql += " (ID,cropName,YieldGoal,Low,High,Units,SoilOMLow,SoilOMHigh,NRemoval,SubsoilGroup,YieldClass,Value)";
      sql += " VALUES (";
      sql += " '" + dbObj.ID.ToString() + "'";
      // Each ' in the text is doubled so the literal stays closed. For example, a crop name of
      // Winter's is written as 'Winter''s'.
      sql += ",'" + dbObj.cropName.Replace("'", "''") + "'";
      sql += ",'" + dbObj.YieldGoal.Replace("'", "''") + "'";
      sql += "," + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.Low) + "";
      sql += "," + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.High) + "";
      sql += ",'" + dbObj.Units.Replace("'", "''") + "'";
      // The soil organic matter bounds are written unquoted, like Low and High.
      sql += "," + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.SoilOMLow) + "";
      sql += "," + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.SoilOMHigh) + "";
      sql += "," + dbObj.NRemoval.ToString() + "";
      sql += ",'" + dbObj.SubsoilGroup.Replace("'", "''") + "'";
      sql += ",'" + dbObj.YieldClass.Replace("'", "''") + "'";
      sql += "," + dbObj.Value.ToString() + "";
      sql += ");";
    }
    catch { throw; }
    return sql;
  }

  /// <summary>
  /// Same output as the one-argument insert. The list overload calls it, passing IsDirty.
  /// </summary>
  public static string getSqlInsert(SnapPlus.LookupDAL.CropData_NRec dbObj, bool IsDirty)
  {
    string sql = "";
    dbObj.Validate();
    try
    {
      sql = "INSERT OR REPLACE INTO CropData_NRec";
      sql += " (ID,cropName,YieldGoal,Low,High,Units,SoilOMLow,SoilOMHigh,NRemoval,SubsoilGroup,YieldClass,Value)";
      sql += " VALUES (";
      sql += " '" + dbObj.ID.ToString() + "'";
      sql += ",'" + dbObj.cropName.Replace("'", "''") + "'";
      sql += ",'" + dbObj.YieldGoal.Replace("'", "''") + "'";
      sql += "," + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.Low) + "";
      sql += "," + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.High) + "";
      sql += ",'" + dbObj.Units.Replace("'", "''") + "'";
      sql += "," + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.SoilOMLow) + "";
      sql += "," + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.SoilOMHigh) + "";
      sql += "," + dbObj.NRemoval.ToString() + "";
      sql += ",'" + dbObj.SubsoilGroup.Replace("'", "''") + "'";
      sql += ",'" + dbObj.YieldClass.Replace("'", "''") + "'";
      sql += "," + dbObj.Value.ToString() + "";
      sql += ");";
    }
    catch { throw; }
    return sql;
  }

  public static string getSqlUpdateWhere(object obj, string WhereSql)
  {
    // Casts the object directly, so a wrong type throws InvalidCastException.
    return CropData_NRec.getSqlUpdateWhere((SnapPlus.LookupDAL.CropData_NRec)(obj), WhereSql);
  }
  public static string getSqlUpdateWhere(SnapPlus.LookupDAL.CropData_NRec dbObj, string WhereSql)
  {
    string sql = "";
    dbObj.Validate();
    // After trimming, an empty clause becomes a WHERE on this record's ID. A clause whose
    // lowercase text contains "where" is used as is. Otherwise "WHERE " is prefixed, so
    // "YieldClass='A'" becomes " WHERE YieldClass='A';".
    WhereSql = WhereSql.Trim();
    if (WhereSql.Length == 0) { WhereSql = "WHERE (ID='" + dbObj.ID.ToString() + "');"; }
    else if (!WhereSql.ToLower().Contains("where")) { WhereSql = "WHERE " + WhereSql; }
    WhereSql = " " + WhereSql + ";";
    try
    {
      // The SET list covers all eleven non-key columns. The caller's clause decides which rows
      // take these values, so a broad clause writes them to many rows.
      sql = "UPDATE CropData_NRec SET ";
      sql += " cropName='" + dbObj.cropName.Replace("'", "''") + "'";
      sql += ",YieldGoal='" + dbObj.YieldGoal.Replace("'", "''") + "'";
      sql += ",Low=" + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.Low) + "";
      sql += ",High=" + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.High) + "";
      sql += ",Units='" + dbObj.Units.Replace("'", "''") + "'";
      sql += ",SoilOMLow=" + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.SoilOMLow) + "";
      sql += ",SoilOMHigh=" + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.SoilOMHigh) + "";
      sql += ",NRemoval=" + dbObj.NRemoval.ToString() + "";
      sql += ",SubsoilGroup='" + dbObj.SubsoilGroup.Replace("'", "''") + "'";
      sql += ",YieldClass='" + dbObj.YieldClass.Replace("'", "''") + "'";
      sql += ",Value=" + dbObj.Value.ToString() + "";
      sql += WhereSql;
    }
    catch { throw; }
    return sql;
  }

  public static string getSqlUpdateByID(object obj)
  {
    return CropData_NRec.getSqlUpdateByID((SnapPlus.LookupDAL.CropData_NRec)(obj));
  }
  /// <summary>
  /// Updates the row with the record's ID and leaves ID unchanged. If no row matches, nothing is
  /// written.
  /// </summary>
  public static string getSqlUpdateByID(SnapPlus.LookupDAL.CropData_NRec dbObj)
  {
    string sql = "";
    dbObj.Validate();
    try
    {
      sql = "UPDATE CropData_NRec SET ";
      sql += " cropName='" + dbObj.cropName.Replace("'", "''") + "'";
      sql += ",YieldGoal='" + dbObj.YieldGoal.Replace("'", "''") + "'";
      sql += ",Low=" + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.Low) + "";
      sql += ",High=" + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.High) + "";
      sql += ",Units='" + dbObj.Units.Replace("'", "''") + "'";
      sql += ",SoilOMLow=" + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.SoilOMLow) + "";
      sql += ",SoilOMHigh=" + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.SoilOMHigh) + "";
      sql += ",NRemoval=" + dbObj.NRemoval.ToString() + "";
      sql += ",SubsoilGroup='" + dbObj.SubsoilGroup.Replace("'", "''") + "'";
      sql += ",YieldClass='" + dbObj.YieldClass.Replace("'", "''") + "'";
      sql += ",Value=" + dbObj.Value.ToString() + "";
      sql += " WHERE (ID='" + dbObj.ID.ToString() + "');";
    }
    catch { throw; }
    return sql;
  }

  public static string getSqlDeleteAll()
  {
    // Deletes all rows. This text has no semicolon, unlike the other statements.
    string sql = "DELETE FROM CropData_NRec";
    return sql;
  }
  public static string getSqlDeleteByID(object obj)
  {
    return CropData_NRec.getSqlDeleteByID((SnapPlus.LookupDAL.CropData_NRec)(obj));
  }
  /// <summary>
  /// The only record-based builder that does not call Validate. It reads just the ID.
  /// </summary>
  public static string getSqlDeleteByID(SnapPlus.LookupDAL.CropData_NRec dbObj)
  {
    string sql = "";
    try
    {
      sql = "DELETE FROM CropData_NRec WHERE (ID='" + dbObj.ID.ToString() + "');";
    }
    catch { throw; }
    return sql;
  }
  #endregion Methods
}
}

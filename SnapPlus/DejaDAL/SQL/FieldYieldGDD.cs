/*
 * Builds SQLite statement strings for the FieldYieldGDD table from SnapPlus.DejaDAL.FieldYieldGDD
 * objects, and runs no SQL itself. The constructor puts the static builders into a getSql instance
 * exposed through SqlItem, so callers can get create, select, insert, update and delete text
 * through one object. Values are spliced straight into the text: GUIDs and Notes go inside single
 * quotes, each quote in Notes is doubled, and GDDOverride is written bare. Each insert and update
 * builder calls Validate on the object before reading its fields.
 */
using System;
using SnapPlus.SQL;
using SnapPlus.Abstract;
using DejaVu.Collections.Generic;
using SnapPlus.Utility;

namespace SnapPlus.DejaDAL.SQL
{
  public class FieldYieldGDD
  {
    #region Variables.

    private getSql _sqlItem;

    #endregion Variables.

    #region Constructors.

    public FieldYieldGDD()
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
      get { return "SELECT * FROM FieldYieldGDD"; }
    }

    #endregion Properties.

    #region Methods.

    /// <summary>
    /// Creates the table only when it is absent. ID is the primary key, and the cascading foreign
    /// key ties each row to a GroupNames row, so deleting that group row also deletes its rows
    /// here.
    /// </summary>
    public static string getSqlCreate()
    {
      string sql = "";

      sql += "CREATE TABLE IF NOT EXISTS FieldYieldGDD (";
      sql += "ID				Guid,";
      sql += "groupID			Guid,";
      sql += "GDDOverride		Integer	Default '0',";
      sql += "Notes			Text,";
      sql += "CONSTRAINT pk_ID " + "\t\tPRIMARY KEY (ID),";
      sql += "CONSTRAINT fk_groupID" + "\tFOREIGN KEY (groupID)" + "\tREFERENCES GroupNames(ID)" + "\tON DELETE CASCADE)";
      sql += ";";

      return sql;
    }

    /// <summary>
    /// No ordering is set for this table, so callers receive an empty clause.
    /// </summary>
    public static string getSqlOrderBy()
    {
      return "";
    }

    /// <summary>
    /// Dispatches on the exact runtime type, either one row or an UndoRedoList of rows. Any other
    /// type, including a subclass, returns an empty string, and a null obj throws from GetType.
    /// </summary>
    public static string getSqlInsert(object obj)
    {
      string sql = "";
      Type t = obj.GetType();

      if (t.Equals(typeof(SnapPlus.DejaDAL.FieldYieldGDD)))
      {
        sql = getSqlInsert((SnapPlus.DejaDAL.FieldYieldGDD)obj);
      }
      else if (t.Equals(typeof(UndoRedoList<SnapPlus.DejaDAL.FieldYieldGDD>)))
      {
        sql = getSqlInsert((UndoRedoList<SnapPlus.DejaDAL.FieldYieldGDD>)obj);
      }
      return sql;
    }

    /// <summary>
    /// Concatenates one statement for each dirty item. A list with no dirty items yields an empty
    /// string, and three dirty rows yield three INSERT statements back to back.
    /// </summary>
    public static string getSqlInsert(UndoRedoList<SnapPlus.DejaDAL.FieldYieldGDD> dbObjs)
    {
      string sql = "";

      foreach (SnapPlus.DejaDAL.FieldYieldGDD obj in dbObjs)
      {
        sql += getSqlInsert(obj, obj.IsDirty);
      }

      return sql;
    }

    /// <summary>
    /// INSERT OR REPLACE turns this into an upsert keyed on ID, so writing an existing ID replaces
    /// that row. This overload emits the statement whatever IsDirty holds.
    /// </summary>
    public static string getSqlInsert(SnapPlus.DejaDAL.FieldYieldGDD dbObj)
    {
      string sql = "";

      dbObj.Validate();

      try
      {
        sql = "INSERT OR REPLACE INTO FieldYieldGDD";
        sql += " (ID,groupID,GDDOverride,Notes)";
        sql += " VALUES (";
        //ID1\t\txxx\t'{0}'
        sql += " '" + dbObj.ID.ToString() + "'";
        //gr1.ID\t\txxx\t'{0}'
        sql += ",'" + dbObj.groupID.ToString() + "'";
        //GDDOverride\tInteger\tInteger\tDefault '0'
        sql += "," + dbObj.GDDOverride.ToString();
        //Notes\t\tText\tNText
        sql += @",'" + dbObj.Notes.Replace(@"'", @"''") + @"'";
        sql += ");";
      }
      catch
      {
        throw;
      }

      return sql;
    }

    /// <summary>
    /// Builds the same statement as the one-argument overload, but only when dbObj.IsDirty is true.
    /// A clean object yields an empty string, which is how the list overload skips rows that need
    /// no write.
    /// </summary>
    public static string getSqlInsert(SnapPlus.DejaDAL.FieldYieldGDD dbObj, bool IsDirty)
    {
      string sql = "";

      dbObj.Validate();

      try
      {
        if (dbObj.IsDirty)
        {
          sql = "INSERT OR REPLACE INTO FieldYieldGDD";
          sql += " (ID,groupID,GDDOverride,Notes)";
          sql += " VALUES (";
          //ID1\t\txxx\t'{0}'
          sql += " '" + dbObj.ID.ToString() + "'";
          //gr1.ID\t\txxx\t'{0}'
          sql += ",'" + dbObj.groupID.ToString() + "'";
          //GDDOverride\tInteger\tInteger\tDefault '0'
          sql += "," + dbObj.GDDOverride.ToString();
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
      return getSqlUpdateWhere((SnapPlus.DejaDAL.FieldYieldGDD)obj, WhereSql);
    }

    /// <summary>
    /// A blank WhereSql falls back to matching this object's ID. A clause without the word where,
    /// in any case, gets WHERE put in front. For example, ID='abc' becomes " WHERE ID='abc';" once
    /// the space and semicolon are added. The clause is appended as given.
    /// </summary>
    public static string getSqlUpdateWhere(SnapPlus.DejaDAL.FieldYieldGDD dbObj, string WhereSql)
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
        sql = "UPDATE FieldYieldGDD SET ";
        sql += " groupID='" + dbObj.groupID.ToString() + "'";
        sql += ",GDDOverride=" + dbObj.GDDOverride.ToString();
        sql += @",Notes='" + dbObj.Notes.Replace(@"'", @"''") + @"'";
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
      return getSqlUpdateByID((SnapPlus.DejaDAL.FieldYieldGDD)obj);
    }

    /// <summary>
    /// Rewrites every column except ID on the row whose ID matches. If no row has that ID, nothing
    /// changes and no row is created.
    /// </summary>
    public static string getSqlUpdateByID(SnapPlus.DejaDAL.FieldYieldGDD dbObj)
    {
      string sql = "";

      dbObj.Validate();

      try
      {
        sql = "UPDATE FieldYieldGDD SET ";
        sql += " groupID='" + dbObj.groupID.ToString() + "'";
        sql += ",GDDOverride=" + dbObj.GDDOverride.ToString();
        sql += @",Notes='" + dbObj.Notes.Replace(@"'", @"''") + @"'";
        sql += @" WHERE (ID='" + dbObj.ID.ToString() + @"');";
      }
      catch
      {
        throw;
      }

      return sql;
    }

    public static string getSqlDeleteAll()
    {
      return "DELETE FROM FieldYieldGDD";
    }

    public static string getSqlDeleteByID(object obj)
    {
      return getSqlDeleteByID((SnapPlus.DejaDAL.FieldYieldGDD)obj);
    }

    /// <summary>
    /// Deletes by primary key, reads nothing but ID, and does not call Validate.
    /// </summary>
    public static string getSqlDeleteByID(SnapPlus.DejaDAL.FieldYieldGDD dbObj)
    {
      string sql = "";

      try
      {
        sql = "DELETE FROM FieldYieldGDD WHERE (ID='" + dbObj.ID.ToString() + "');";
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

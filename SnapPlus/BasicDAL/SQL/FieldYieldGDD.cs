/*
 * Builds the SQL text for the FieldYieldGDD table as plain strings: its schema, a select-all
 * query, inserts, updates and deletes. Object values are written straight into the statement text,
 * with Guids and Notes quoted and GDDOverride unquoted. Each builder takes either the entity or an
 * untyped object. The constructor wraps the object-taking overloads in delegates on a getSql
 * instance exposed through SqlItem. The insert and update builders call the entity's Validate
 * before reading its fields.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BasicDAL;

namespace SnapPlus.BasicDAL.SQL
{
  public class FieldYieldGDD
  {
    public FieldYieldGDD()
    {
      getSql sqlItem = new getSql();
      // CommandText is a static property, so its text is read once here and stored as a string,
      // not as a delegate.
      sqlItem.CommandText = CommandText;
      sqlItem.Create = new Func<string>(getSqlCreate);
      sqlItem.OrderBy = new Func<string>(getSqlOrderBy);
      sqlItem.DeleteAll = new Func<string>(getSqlDeleteAll);
      // Overload resolution binds the object-taking versions here, because each delegate type
      // fixes its parameter as object; those versions cast or dispatch to the typed ones.
      sqlItem.DeleteAllByID = new Func<object, string>(getSqlDeleteByID);
      sqlItem.Insert = new Func<object, string>(getSqlInsert);
      sqlItem.UpdateWhere = new Func<object, string, string>(getSqlUpdateWhere);
      sqlItem.UpdateByID = new Func<object, string>(getSqlUpdateByID);

      SqlItem = sqlItem;
    }

    private getSql _sqlItem;
    public getSql SqlItem
    {
      get
      {
        return _sqlItem;
      }
      set
      {
        _sqlItem = value;
      }
    }
    public static string CommandText
    {
      get
      {
        string sSql = "SELECT * FROM FieldYieldGDD";

        return sSql;
      }
    }
    #region Static Methods
    public static string getSqlCreate()
    {
      string sSql = "";
      // ID is the primary key and GDDOverride defaults to 0. groupID references GroupNames(ID);
      // when SQLite foreign key enforcement is on, deleting that group row also deletes its
      // FieldYieldGDD rows. The tabs are only spacing, and IF NOT EXISTS makes the statement a
      // no-op on an existing table.
      sSql += "CREATE TABLE IF NOT EXISTS FieldYieldGDD (";
      sSql += "ID\t\t\t\tGuid,";
      sSql += "groupID\t\t\tGuid,";
      sSql += "GDDOverride\t\tInteger\tDefault '0',";
      sSql += "Notes\t\t\tText,";
      sSql += "CONSTRAINT pk_ID \t\tPRIMARY KEY (ID),";
      sSql += "CONSTRAINT fk_groupID\tFOREIGN KEY (groupID)\tREFERENCES GroupNames(ID)\tON DELETE CASCADE)";
      sSql += ";";
      return sSql;
    }
    /// <summary>
    /// An empty string means this table supplies no ordering clause.
    /// </summary>
    public static string getSqlOrderBy()
    {
      string sSql = "";
      return sSql;
    }
    public static string getSqlInsert(object obj)
    {
      string sSql = "";
      // Dispatch is on the exact runtime type, either a single entity or a List of them. Any other
      // type, including a subclass, yields an empty string, and a null argument throws
      // NullReferenceException at GetType.
      Type objType = obj.GetType();
      if (objType.Equals(typeof(BasicDAL.FieldYieldGDD)))
      {
        sSql = getSqlInsert((BasicDAL.FieldYieldGDD)obj);
      }
      else
      {
        if (objType.Equals(typeof(List<BasicDAL.FieldYieldGDD>)))
        {
          sSql = getSqlInsert((List<BasicDAL.FieldYieldGDD>)obj);
        }
      }
      return sSql;
    }
    
    public static string getSqlInsert(List<BasicDAL.FieldYieldGDD> dbObjs)
    {
      string sSql = "";
      // Each item adds one complete statement ending in ";", so the result is a batch of
      // statements; an empty list gives an empty string.
      foreach(BasicDAL.FieldYieldGDD fi in dbObjs)
      {
        sSql += getSqlInsert(fi, fi.IsDirty);
      }
      return sSql;
    }
    public static string getSqlInsert(BasicDAL.FieldYieldGDD dbObj)
    {
      //Make sure default values are set
      string sSql = "";
      dbObj.Validate();
      try
      {
        // INSERT OR REPLACE replaces any row with the same primary key ID, so one statement serves
        // new and already saved items. For GDDOverride 5 and Notes it's, the values read (
        // '<ID>','<groupID>',5,'it''s').
        sSql = "INSERT OR REPLACE INTO FieldYieldGDD";

        sSql += " (ID,groupID,GDDOverride,Notes)";
        sSql += " VALUES (";

        sSql = sSql + " '" + dbObj.ID.ToString() + "'";
        sSql = sSql + ",'" + dbObj.groupID.ToString() + "'";
        sSql = sSql + "," + dbObj.GDDOverride.ToString();
        // Each single quote in Notes is doubled so the text stays inside its quoted SQL literal.
        sSql = sSql + ",'" + dbObj.Notes.Replace("'", "''") + "'";
        sSql += ");";
      }
      catch { throw; }
      return sSql;
    }

    /// <summary>
    /// Called by the list overload for each item; builds the same statement text as the
    /// single-entity overload.
    /// </summary>
    public static string getSqlInsert(BasicDAL.FieldYieldGDD dbObj, bool IsDirty)
    {
      string sSql = "";
      //Make sure default values are set
      dbObj.Validate();
      try
      {
        sSql = "INSERT OR REPLACE INTO FieldYieldGDD";

        sSql += " (ID,groupID,GDDOverride,Notes)";
        sSql += " VALUES (";

        sSql = sSql + " '" + dbObj.ID.ToString() + "'";
        sSql = sSql + ",'" + dbObj.groupID.ToString() + "'";
        sSql = sSql + "," + dbObj.GDDOverride.ToString();
        sSql = sSql + ",'" + dbObj.Notes.Replace("'", "''") + "'";
        sSql += ");";
      }
      catch { throw; }
      return sSql;
    }
    public static string getSqlUpdateWhere(object obj, string WhereSql)
    {
      // The cast throws InvalidCastException when obj is not a BasicDAL FieldYieldGDD.
      return getSqlUpdateWhere((BasicDAL.FieldYieldGDD)obj, WhereSql);
    }
    
    public static string getSqlUpdateWhere(BasicDAL.FieldYieldGDD dbObj, string WhereSql)
    {
      string sSql = "";
      dbObj.Validate();
      // A null WhereSql throws at Trim, and an empty one targets this item's ID. Text that lacks
      // the word "where" in any letter case gets "WHERE " prefixed, so groupID='g' becomes " WHERE
      // groupID='g';".
      WhereSql = WhereSql.Trim();
      // Both branches end up with ";" added after them, so the ID default yields ";;".
      if (WhereSql.Length == 0) { WhereSql = "WHERE (ID='" + dbObj.ID.ToString() + "');"; }
      else
      {
        if (!WhereSql.ToLower().Contains("where")) { WhereSql = "WHERE " + WhereSql; }
      }
      WhereSql = " " + WhereSql + ";";
      try
      {
        // ID is not in the SET list, so an update never changes a row's key.
        sSql = "UPDATE FieldYieldGDD SET ";
        sSql = sSql + " groupID='" + dbObj.groupID.ToString() + "'";
        sSql = sSql + ",GDDOverride=" + dbObj.GDDOverride.ToString();
        sSql = sSql + ",Notes='" + dbObj.Notes.Replace("'", "''") + "'";
        sSql += WhereSql;
      }
      catch { throw; }
      return sSql;
    }
    public static string getSqlUpdateByID(object obj)
    {
      return getSqlUpdateByID((BasicDAL.FieldYieldGDD)obj);
    }

    public static string getSqlUpdateByID(BasicDAL.FieldYieldGDD dbObj)
    {
      string sSql = "";
      dbObj.Validate();
      try
      {
        sSql = "UPDATE FieldYieldGDD SET ";

        sSql = sSql + " groupID='" + dbObj.groupID.ToString() + "'";
        sSql = sSql + ",GDDOverride=" + dbObj.GDDOverride.ToString();
        sSql = sSql + ",Notes='" + dbObj.Notes.Replace("'", "''") + "'";

        // Because ID is the primary key, at most one row matches; if no row has that ID, nothing
        // is updated.
        sSql = sSql + " WHERE (ID='" + dbObj.ID.ToString() + "');";
      }
      catch { throw; }
      return sSql;
    }
    public static string getSqlDeleteAll()
    {
      // There is no WHERE clause and no trailing semicolon, so every row in the table is removed.
      string sSql = "DELETE FROM FieldYieldGDD";
      return sSql;
    }
    public static string getSqlDeleteByID(object obj)
    {
      return getSqlDeleteByID((BasicDAL.FieldYieldGDD)obj);
    }

    /// <summary>
    /// Unlike the insert and update builders, this does not call Validate, since it reads only the
    /// ID.
    /// </summary>
    public static string getSqlDeleteByID(BasicDAL.FieldYieldGDD dbObj)
    {
      string sSql = "";
      try
      {
        sSql = "DELETE FROM FieldYieldGDD WHERE (ID='" + dbObj.ID.ToString() + "');";
      }
      catch { throw; }
      return sSql;
    }
    #endregion //end Static Methods
  }
}

/*
 * Builds SQL text for the mapFarmXRef table from SnapPlus.SharedDAL.mapFarmXRef records and
 * exposes the builders through a getSql instance made in the constructor. Callers reach the static
 * methods as delegates stored in SqlItem. Object-typed overloads forward to the typed ones, which
 * call Validate and then join the column values into one statement. Guid columns are written from
 * ToString inside quotes, and every text column, the date-like ones included, has its single
 * quotes doubled before being quoted.
 */
using System;
using SnapPlus.SharedDAL;
using System.Text;
using System.Collections.Generic;
namespace SnapPlus.SharedDAL.SQL
{
public class mapFarmXRef
{
    /// <summary>
    /// Backing field for SqlItem. The constructor fills it, and the public setter can replace it.
    /// </summary>
    private getSql _sqlItem;
    public getSql SqlItem
    {
        get { return _sqlItem; }
        set { _sqlItem = value; }
    }

    public mapFarmXRef()
    {
        // When a name has several overloads, C# overload resolution binds the one whose signature
        // matches each getSql member's delegate type.
        getSql _Sql = new getSql
        {
            CommandText = mapFarmXRef.CommandText,
            Create = getSqlCreate,
            OrderBy = getSqlOrderBy,
            DeleteAll = getSqlDeleteAll,
            DeleteAllByID = getSqlDeleteByID,
            Insert = getSqlInsert,
            UpdateWhere = getSqlUpdateWhere,
            UpdateByID = getSqlUpdateByID,
        };
        SqlItem = _Sql;
    }

    #region Sql-Specific Methods
    /*
     * The following section contains sql-specific methods.
     * 
     * I pulled these out of the class so they could be ported
     * to other repositories with minimal changes to the class
     * itself.
     */
    public static string CommandText
    {
        get {
            return "SELECT * FROM mapFarmXRef";
        }
    }
    public static string getSqlCreate()
    {
        string sqlCmd = "";
        // ID and farmID are Guid columns. CreationDate, UpdateDate and UpdateBy are plain Text, so
        // they hold whatever strings the record carries. IF NOT EXISTS makes a repeat call do
        // nothing, and pk_ID makes ID the primary key.
        sqlCmd += "" +
            ("CREATE" + " TABLE " + "IF" + " NOT" + " EXISTS" + " mapFarmXRef" + " (") +
            "ID\t\t\t\tGuid," +
            "farmID\t\t\tGuid," +
            "SnapMapFarmID\tText," +
            "FarmName\t\tText," +
            "FileName\t\tText," +
            "FilePath\t\tText," +
            "OwnerName\t\tText," +
            "UserToken\t\tText," +
            "CreationDate\tText," +
            "UpdateDate\t\tText," +
            "UpdateBy\t\tText," +
            "CONSTRAINT pk_ID\t\t\t" + ("PRIMARY" + " KEY" + " (ID))") +
            ";";
        return sqlCmd;
    }
    public static string getSqlOrderBy()
    {
        // An empty string means no ORDER BY is applied, so rows come back in whatever order the
        // database returns them.
        return "";
    }

    // Insert
    public static string getSqlInsert(object obj)
    {
        string sqlCmd = "";
        // Only the exact runtime type matches. Any other type returns an empty string, and a null
        // argument throws NullReferenceException at GetType.
        if (obj.GetType().Equals(typeof(SnapPlus.SharedDAL.mapFarmXRef)))
        {
            sqlCmd = getSqlInsert((SnapPlus.SharedDAL.mapFarmXRef)obj);
        }
        else if (obj.GetType().Equals(typeof(List<SnapPlus.SharedDAL.mapFarmXRef>)))
        {
            sqlCmd = getSqlInsert((List<SnapPlus.SharedDAL.mapFarmXRef>)obj);
        }
        return sqlCmd;
    }
    public static string getSqlInsert(List<SnapPlus.SharedDAL.mapFarmXRef> dbObjs)
    {
        // The starting capacity hint is 200 characters, raised to 2048 for lists of more than 200
        // records. The builder grows beyond it as needed, and an empty list yields an empty
        // string.
        int maxCap = 200;
        if (dbObjs.Count > maxCap)
        {
            maxCap = 2048;
        }
        StringBuilder sqlCmd = new StringBuilder("", maxCap);
        foreach (var dbObj in dbObjs)
        {
            // Each record adds one complete INSERT OR REPLACE statement ending in a semicolon, in
            // list order.
            sqlCmd.Append(getSqlInsert(dbObj, dbObj.IsDirty));
        }
        return sqlCmd.ToString();
    }
    public static string getSqlInsert(SnapPlus.SharedDAL.mapFarmXRef dbObj)
    {
        string sqlCmd = "";
        dbObj.Validate();
        try
        {
            // This column order must match the value order below. INSERT OR REPLACE overwrites an
            // existing row with the same ID instead of failing.
            sqlCmd = "" +
                ("INSERT" + " OR" + " REPLACE" + " INTO" + " mapFarmXRef") +
                (" (ID,farmID,SnapMapFarmID,FarmName,FileName,FilePath,OwnerName,UserToken,CreationDate,UpdateDate,UpdateBy)");
            sqlCmd += " VALUES (";
            // farmID is a Guid written through ToString inside quotes. The other values are
            // strings with their quotes doubled, so a FilePath of C:\O'Neil becomes 'C:\O''Neil'.
            // A null string property throws NullReferenceException at Replace.
            sqlCmd +=
                " '" + dbObj.ID.ToString() + "'" +
                ",'" + dbObj.farmID.ToString() + "'" +
                ",'" + dbObj.SnapMapFarmID.Replace("'", "''") + "'" +
                ",'" + dbObj.FarmName.Replace("'", "''") + "'" +
                ",'" + dbObj.FileName.Replace("'", "''") + "'" +
                ",'" + dbObj.FilePath.Replace("'", "''") + "'" +
                ",'" + dbObj.OwnerName.Replace("'", "''") + "'" +
                ",'" + dbObj.UserToken.Replace("'", "''") + "'" +
                ",'" + dbObj.CreationDate.Replace("'", "''") + "'" +
                ",'" + dbObj.UpdateDate.Replace("'", "''") + "'" +
                ",'" + dbObj.UpdateBy.Replace("'", "''") + "'" +
                "";
            sqlCmd += ");";
        }
        catch
        {
            throw;
        }
        return sqlCmd;
    }
    /// <summary>
    /// Builds the same statement as the one-argument overload. The list overload calls this version
    /// once per record.
    /// </summary>
    public static string getSqlInsert(SnapPlus.SharedDAL.mapFarmXRef dbObj, bool IsDirty)
    {
        string sqlCmd = "";
        dbObj.Validate();
        try
        {
            sqlCmd = "" +
                ("INSERT" + " OR" + " REPLACE" + " INTO" + " mapFarmXRef") +
                (" (ID,farmID,SnapMapFarmID,FarmName,FileName,FilePath,OwnerName,UserToken,CreationDate,UpdateDate,UpdateBy)");
            sqlCmd += " VALUES (";
            sqlCmd +=
                " '" + dbObj.ID.ToString() + "'" +
                ",'" + dbObj.farmID.ToString() + "'" +
                ",'" + dbObj.SnapMapFarmID.Replace("'", "''") + "'" +
                ",'" + dbObj.FarmName.Replace("'", "''") + "'" +
                ",'" + dbObj.FileName.Replace("'", "''") + "'" +
                ",'" + dbObj.FilePath.Replace("'", "''") + "'" +
                ",'" + dbObj.OwnerName.Replace("'", "''") + "'" +
                ",'" + dbObj.UserToken.Replace("'", "''") + "'" +
                ",'" + dbObj.CreationDate.Replace("'", "''") + "'" +
                ",'" + dbObj.UpdateDate.Replace("'", "''") + "'" +
                ",'" + dbObj.UpdateBy.Replace("'", "''") + "'" +
                "";
            sqlCmd += ");";
        }
        catch
        {
            throw;
        }
        return sqlCmd;
    }

    // Updates
    public static string getSqlUpdateWhere(object obj, string WhereSql)
    {
        string sqlCmd = "";
        sqlCmd = getSqlUpdateWhere((SnapPlus.SharedDAL.mapFarmXRef)obj, WhereSql);
        return sqlCmd;
    }
    public static string getSqlUpdateWhere(SnapPlus.SharedDAL.mapFarmXRef dbObj, string WhereSql)
    {
        string sqlCmd = "";
        dbObj.Validate();
        // Empty text becomes WHERE (ID='<id>'). Text that lacks "where" in any letter case gets
        // WHERE prepended, so farmID='x' becomes WHERE farmID='x'. Otherwise the text is used as
        // given, unescaped.
        WhereSql = WhereSql.Trim(); // Remove leading and trailing space chars, if any
        if (WhereSql.Length == 0)
        {
            WhereSql = "" +
                ("WHERE" + " ") +
                ("(ID='" + dbObj.ID.ToString() + "');");
        }
        else if (!WhereSql.ToLower().Contains("where"))
        { // Add the "WHERE" if it is not there
            WhereSql = "" +
                ("WHERE") + " " +
                (WhereSql);
        }
        // Adds the separating space and the closing semicolon around the condition.
        WhereSql = " " + WhereSql + ";"; // Just put it all together
        try
        {
            sqlCmd = "" +
                ("UPDATE") + " " +
                ("mapFarmXRef") + " " +
                ("SET") + " " + "";
            // Every column except ID is rewritten from the record, including farmID and
            // CreationDate, so the caller must load the full record before updating it.
            sqlCmd +=
                " farmID='" + dbObj.farmID.ToString() + "'" +
                ",SnapMapFarmID='" + dbObj.SnapMapFarmID.Replace("'", "''") + "'" +
                ",FarmName='" + dbObj.FarmName.Replace("'", "''") + "'" +
                ",FileName='" + dbObj.FileName.Replace("'", "''") + "'" +
                ",FilePath='" + dbObj.FilePath.Replace("'", "''") + "'" +
                ",OwnerName='" + dbObj.OwnerName.Replace("'", "''") + "'" +
                ",UserToken='" + dbObj.UserToken.Replace("'", "''") + "'" +
                ",CreationDate='" + dbObj.CreationDate.Replace("'", "''") + "'" +
                ",UpdateDate='" + dbObj.UpdateDate.Replace("'", "''") + "'" +
                ",UpdateBy='" + dbObj.UpdateBy.Replace("'", "''") + "'" +
                "";
            sqlCmd += WhereSql;
        }
        catch
        {
            throw;
        }
        return sqlCmd;
    }

    // Updates
    public static string getSqlUpdateByID(object obj)
    {
        string sqlCmd = "";
        sqlCmd = getSqlUpdateByID((SnapPlus.SharedDAL.mapFarmXRef)obj);
        return sqlCmd;
    }
    public static string getSqlUpdateByID(SnapPlus.SharedDAL.mapFarmXRef dbObj)
    {
        string sqlCmd = "";
        dbObj.Validate();
        try
        {
            sqlCmd = "" +
                ("UPDATE") + " " +
                ("mapFarmXRef") + " " +
                ("SET") + " " + "";
            sqlCmd +=
                " farmID='" + dbObj.farmID.ToString() + "'" +
                ",SnapMapFarmID='" + dbObj.SnapMapFarmID.Replace("'", "''") + "'" +
                ",FarmName='" + dbObj.FarmName.Replace("'", "''") + "'" +
                ",FileName='" + dbObj.FileName.Replace("'", "''") + "'" +
                ",FilePath='" + dbObj.FilePath.Replace("'", "''") + "'" +
                ",OwnerName='" + dbObj.OwnerName.Replace("'", "''") + "'" +
                ",UserToken='" + dbObj.UserToken.Replace("'", "''") + "'" +
                ",CreationDate='" + dbObj.CreationDate.Replace("'", "''") + "'" +
                ",UpdateDate='" + dbObj.UpdateDate.Replace("'", "''") + "'" +
                ",UpdateBy='" + dbObj.UpdateBy.Replace("'", "''") + "'" +
                "";
            // Restricts the update to the row with this record's ID. If no row matches, nothing
            // changes.
            sqlCmd +=
                " WHERE" + " " +
                ("(ID='" + dbObj.ID.ToString() + "')") +
                ";";
        }
        catch
        {
            throw;
        }
        return sqlCmd;
    }

    // Delete Methods
    public static string getSqlDeleteAll()
    {
        string sqlCmd = "";
        // With no WHERE clause, this statement removes every row in the table.
        sqlCmd = "" +
            ("DELETE" + " FROM" + " mapFarmXRef") +
            "";
        return sqlCmd;
    }
    public static string getSqlDeleteByID(object obj)
    {
        string sqlCmd = "";
        sqlCmd = getSqlDeleteByID((SnapPlus.SharedDAL.mapFarmXRef)obj);
        return sqlCmd;
    }
    public static string getSqlDeleteByID(SnapPlus.SharedDAL.mapFarmXRef dbObj)
    {
        string sqlCmd = "";
        try
        {
            // Only ID is read and Validate is not called before building the delete statement.
            sqlCmd = "" +
                ("DELETE" + " FROM" + " mapFarmXRef") + " " +
                ("WHERE" + " ") +
                ("(ID='" + dbObj.ID.ToString() + "')") +
                ";";
        }
        catch
        {
            throw;
        }
        return sqlCmd;
    }
    #endregion // Sql-Specific Methods
}
}

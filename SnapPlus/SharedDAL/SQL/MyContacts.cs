/*
 * Builds SQL text for the MyContacts table from SnapPlus.SharedDAL.MyContacts records and hands
 * these builders to callers through a getSql instance. The constructor stores delegates to the
 * static methods in SqlItem. A caller holding only SqlItem can then create, select, order, insert,
 * update and delete rows without knowing the record type. Object-typed overloads cast or
 * type-check their argument and forward to the typed overloads. Those call Validate on the record
 * and then join the column values into one statement, quoting each text value and doubling any
 * single quote inside it.
 */
using System;
using SnapPlus.SharedDAL;
using System.Text;
using System.Collections.Generic;
namespace SnapPlus.SharedDAL.SQL
{
public class MyContacts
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

    public MyContacts()
    {
        // Each member gets a method group. Where several overloads share a name, C# overload
        // resolution picks the one that matches that getSql member's delegate signature, so the
        // getSql member types decide which Insert, UpdateWhere, UpdateByID and DeleteAllByID
        // overloads are bound.
        getSql _Sql = new getSql
        {
            CommandText = MyContacts.CommandText,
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
            // Selects every column with no WHERE or ORDER BY clause. The sort clause comes
            // separately from getSqlOrderBy.
            return "SELECT * FROM MyContacts";
        }
    }
    public static string getSqlCreate()
    {
        string sqlCmd = "";
        // The tabs and spaces in the column list are only whitespace to SQL. IF NOT EXISTS makes a
        // repeat call do nothing once the table exists. TypeMask defaults to 0 when an insert
        // leaves it out, and ID is the primary key named pk_ID, so two rows cannot share one ID.
        sqlCmd += "" +
            ("CREATE" + " TABLE " + "IF" + " NOT" + " EXISTS" + " MyContacts" + " (") +
            "    ID\t\t\t\tGuid," +
            "TypeMask\t\tInteger\t \t" + ("Default" + " '0'") + "," +
            "FirstName\t\tText," +
            "LastName\t\tText," +
            "FullName\t\tText," +
            "OrgName\t\t\tText," +
            "License\t\t\tText," +
            "Addr1\t\t\tText," +
            "Addr2\t\t\tText," +
            "City\t\t\tText," +
            "StateAbbr\t\tText," +
            "County\t\t\tText," +
            "ZipCode\t\t\tText," +
            "Phone1\t \t\tText," +
            "Phone2\t \t\tText," +
            "Cell\t\t\tText," +
            "Fax\t\t\t\tText," +
            "Email\t\t\tText," +
            "Url\t\t\t\tText," +
            "Notes\t\t\tText," +
            "CONSTRAINT pk_ID " + ("\t\tPRIMARY" + " KEY" + " (ID))") +
            ";";
        return sqlCmd;
    }
    public static string getSqlOrderBy()
    {
        string sqlCmd = "";
        // The clause has no leading space, so the caller must add a separator before joining it to
        // CommandText.
        sqlCmd +=
            "" + ("ORDER" + " BY" + " FullName") +
            "";
        return sqlCmd;
    }

    // Insert
    public static string getSqlInsert(object obj)
    {
        string sqlCmd = "";
        // GetType().Equals matches only the exact runtime type, so a subclass or any other
        // collection type falls through and the method returns an empty string. A null argument
        // throws NullReferenceException at GetType.
        if (obj.GetType().Equals(typeof(SnapPlus.SharedDAL.MyContacts)))
        {
            sqlCmd = getSqlInsert((SnapPlus.SharedDAL.MyContacts)obj);
        }
        else if (obj.GetType().Equals(typeof(List<SnapPlus.SharedDAL.MyContacts>)))
        {
            sqlCmd = getSqlInsert((List<SnapPlus.SharedDAL.MyContacts>)obj);
        }
        return sqlCmd;
    }
    public static string getSqlInsert(List<SnapPlus.SharedDAL.MyContacts> dbObjs)
    {
        // The capacity is only a starting hint: 200 characters, raised to 2048 when the list holds
        // more than 200 records. StringBuilder grows beyond it as needed, and an empty list yields
        // an empty string.
        int maxCap = 200;
        if (dbObjs.Count > maxCap)
        {
            maxCap = 2048;
        }
        StringBuilder sqlCmd = new StringBuilder("", maxCap);
        foreach (var dbObj in dbObjs)
        {
            // Statements are appended back to back, each ending in a semicolon, so the result is
            // one batch of INSERT OR REPLACE statements in list order.
            sqlCmd.Append(getSqlInsert(dbObj, dbObj.IsDirty));
        }
        return sqlCmd.ToString();
    }
    public static string getSqlInsert(SnapPlus.SharedDAL.MyContacts dbObj)
    {
        string sqlCmd = "";
        // Validate runs before any text is built, so anything it throws stops the statement from
        // being produced.
        dbObj.Validate();
        try
        {
            sqlCmd = "" +
                ("INSERT" + " OR" + " REPLACE" + " INTO" + " MyContacts") + "";
            // This column order must match the value order below. ID comes first and is not
            // escaped, since a Guid's text holds no quote characters.
            sqlCmd +=
                " (ID,TypeMask,FirstName,LastName,FullName,OrgName,License,Addr1,Addr2,City,StateAbbr,County,ZipCode,Phone1,Phone2,Cell,Fax,Email,Url,Notes)";
            sqlCmd += " VALUES (";
            // Each text value has its single quotes doubled so it stays one SQL literal: O'Brien
            // becomes 'O''Brien'. TypeMask is written unquoted as a number. A null text property
            // throws NullReferenceException at Replace.
            sqlCmd +=
                " '" + dbObj.ID.ToString() + "'" +
                "," + dbObj.TypeMask.ToString() +
                ",'" + dbObj.FirstName.Replace("'", "''") + "'" +
                ",'" + dbObj.LastName.Replace("'", "''") + "'" +
                ",'" + dbObj.FullName.Replace("'", "''") + "'" +
                ",'" + dbObj.OrgName.Replace("'", "''") + "'" +
                ",'" + dbObj.License.Replace("'", "''") + "'" +
                ",'" + dbObj.Addr1.Replace("'", "''") + "'" +
                ",'" + dbObj.Addr2.Replace("'", "''") + "'" +
                ",'" + dbObj.City.Replace("'", "''") + "'" +
                ",'" + dbObj.StateAbbr.Replace("'", "''") + "'" +
                ",'" + dbObj.County.Replace("'", "''") + "'" +
                ",'" + dbObj.ZipCode.Replace("'", "''") + "'" +
                ",'" + dbObj.Phone1.Replace("'", "''") + "'" +
                ",'" + dbObj.Phone2.Replace("'", "''") + "'" +
                ",'" + dbObj.Cell.Replace("'", "''") + "'" +
                ",'" + dbObj.Fax.Replace("'", "''") + "'" +
                ",'" + dbObj.Email.Replace("'", "''") + "'" +
                ",'" + dbObj.Url.Replace("'", "''") + "'" +
                ",'" + dbObj.Notes.Replace("'", "''") + "'" +
                "";
            sqlCmd += ");";
        }
        catch
        {
            throw;
        }
        return sqlCmd;
    }
    public static string getSqlInsert(SnapPlus.SharedDAL.MyContacts dbObj, bool IsDirty)
    {
        // Builds the same statement as the one-argument overload. The list overload calls this
        // version once per record.
        string sqlCmd = "";
        dbObj.Validate();
        try
        {
            // INSERT OR REPLACE replaces an existing row with the same primary key instead of
            // failing, so the statement acts as an upsert by ID.
            sqlCmd = "" +
                ("INSERT" + " OR" + " REPLACE" + " INTO" + " MyContacts") + "";
            sqlCmd +=
                " (ID,TypeMask,FirstName,LastName,FullName,OrgName,License,Addr1,Addr2,City,StateAbbr,County,ZipCode,Phone1,Phone2,Cell,Fax,Email,Url,Notes)";
            sqlCmd += " VALUES (";
            sqlCmd +=
                " '" + dbObj.ID.ToString() + "'" +
                "," + dbObj.TypeMask.ToString() +
                ",'" + dbObj.FirstName.Replace("'", "''") + "'" +
                ",'" + dbObj.LastName.Replace("'", "''") + "'" +
                ",'" + dbObj.FullName.Replace("'", "''") + "'" +
                ",'" + dbObj.OrgName.Replace("'", "''") + "'" +
                ",'" + dbObj.License.Replace("'", "''") + "'" +
                ",'" + dbObj.Addr1.Replace("'", "''") + "'" +
                ",'" + dbObj.Addr2.Replace("'", "''") + "'" +
                ",'" + dbObj.City.Replace("'", "''") + "'" +
                ",'" + dbObj.StateAbbr.Replace("'", "''") + "'" +
                ",'" + dbObj.County.Replace("'", "''") + "'" +
                ",'" + dbObj.ZipCode.Replace("'", "''") + "'" +
                ",'" + dbObj.Phone1.Replace("'", "''") + "'" +
                ",'" + dbObj.Phone2.Replace("'", "''") + "'" +
                ",'" + dbObj.Cell.Replace("'", "''") + "'" +
                ",'" + dbObj.Fax.Replace("'", "''") + "'" +
                ",'" + dbObj.Email.Replace("'", "''") + "'" +
                ",'" + dbObj.Url.Replace("'", "''") + "'" +
                ",'" + dbObj.Notes.Replace("'", "''") + "'" +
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
        sqlCmd = getSqlUpdateWhere((SnapPlus.SharedDAL.MyContacts)obj, WhereSql);
        return sqlCmd;
    }
    public static string getSqlUpdateWhere(SnapPlus.SharedDAL.MyContacts dbObj, string WhereSql)
    {
        string sqlCmd = "";
        dbObj.Validate();
        // There are three cases. Empty text becomes WHERE (ID='<id>') for this record. Text that
        // lacks "where" in any letter case gets WHERE prepended, so FullName='Ann' becomes WHERE
        // FullName='Ann'. Text that already contains it is used as given. The condition is not
        // escaped, so the caller must pass valid SQL.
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
        // The leading space separates the condition from the last SET value, and the semicolon
        // ends the statement.
        WhereSql = " " + WhereSql + ";"; // Just put it all together
        try
        {
            sqlCmd = "" +
                ("UPDATE") + " " +
                ("MyContacts") + " " +
                ("SET") + " " + "";
            // Every column except ID is overwritten from the record, so unchanged fields are
            // written back as they are and the key itself never changes.
            sqlCmd +=
                " TypeMask=" + dbObj.TypeMask.ToString() +
                ",FirstName='" + dbObj.FirstName.Replace("'", "''") + "'" +
                ",LastName='" + dbObj.LastName.Replace("'", "''") + "'" +
                ",FullName='" + dbObj.FullName.Replace("'", "''") + "'" +
                ",OrgName='" + dbObj.OrgName.Replace("'", "''") + "'" +
                ",License='" + dbObj.License.Replace("'", "''") + "'" +
                ",Addr1='" + dbObj.Addr1.Replace("'", "''") + "'" +
                ",Addr2='" + dbObj.Addr2.Replace("'", "''") + "'" +
                ",City='" + dbObj.City.Replace("'", "''") + "'" +
                ",StateAbbr='" + dbObj.StateAbbr.Replace("'", "''") + "'" +
                ",County='" + dbObj.County.Replace("'", "''") + "'" +
                ",ZipCode='" + dbObj.ZipCode.Replace("'", "''") + "'" +
                ",Phone1='" + dbObj.Phone1.Replace("'", "''") + "'" +
                ",Phone2='" + dbObj.Phone2.Replace("'", "''") + "'" +
                ",Cell='" + dbObj.Cell.Replace("'", "''") + "'" +
                ",Fax='" + dbObj.Fax.Replace("'", "''") + "'" +
                ",Email='" + dbObj.Email.Replace("'", "''") + "'" +
                ",Url='" + dbObj.Url.Replace("'", "''") + "'" +
                ",Notes='" + dbObj.Notes.Replace("'", "''") + "'" +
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
        sqlCmd = getSqlUpdateByID((SnapPlus.SharedDAL.MyContacts)obj);
        return sqlCmd;
    }
    public static string getSqlUpdateByID(SnapPlus.SharedDAL.MyContacts dbObj)
    {
        string sqlCmd = "";
        dbObj.Validate();
        try
        {
            sqlCmd = "" +
                ("UPDATE") + " " +
                ("MyContacts") + " " +
                ("SET") + " " + "";
            sqlCmd +=
                " TypeMask=" + dbObj.TypeMask.ToString() +
                ",FirstName='" + dbObj.FirstName.Replace("'", "''") + "'" +
                ",LastName='" + dbObj.LastName.Replace("'", "''") + "'" +
                ",FullName='" + dbObj.FullName.Replace("'", "''") + "'" +
                ",OrgName='" + dbObj.OrgName.Replace("'", "''") + "'" +
                ",License='" + dbObj.License.Replace("'", "''") + "'" +
                ",Addr1='" + dbObj.Addr1.Replace("'", "''") + "'" +
                ",Addr2='" + dbObj.Addr2.Replace("'", "''") + "'" +
                ",City='" + dbObj.City.Replace("'", "''") + "'" +
                ",StateAbbr='" + dbObj.StateAbbr.Replace("'", "''") + "'" +
                ",County='" + dbObj.County.Replace("'", "''") + "'" +
                ",ZipCode='" + dbObj.ZipCode.Replace("'", "''") + "'" +
                ",Phone1='" + dbObj.Phone1.Replace("'", "''") + "'" +
                ",Phone2='" + dbObj.Phone2.Replace("'", "''") + "'" +
                ",Cell='" + dbObj.Cell.Replace("'", "''") + "'" +
                ",Fax='" + dbObj.Fax.Replace("'", "''") + "'" +
                ",Email='" + dbObj.Email.Replace("'", "''") + "'" +
                ",Url='" + dbObj.Url.Replace("'", "''") + "'" +
                ",Notes='" + dbObj.Notes.Replace("'", "''") + "'" +
                "";
            // Only the row whose ID equals this record's is targeted. If no row matches, the
            // statement changes nothing.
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
        // With no WHERE and no trailing semicolon, this statement removes every row in the table.
        sqlCmd = "" +
            ("DELETE" + " FROM" + " MyContacts") +
            "";
        return sqlCmd;
    }
    public static string getSqlDeleteByID(object obj)
    {
        string sqlCmd = "";
        sqlCmd = getSqlDeleteByID((SnapPlus.SharedDAL.MyContacts)obj);
        return sqlCmd;
    }
    public static string getSqlDeleteByID(SnapPlus.SharedDAL.MyContacts dbObj)
    {
        string sqlCmd = "";
        try
        {
            // Only ID is read and Validate is not called, so a record needs just a valid ID to
            // produce this statement.
            sqlCmd = "" +
                ("DELETE" + " FROM" + " MyContacts") + " " +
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

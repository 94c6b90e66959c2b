/*
 * Builds SQLite statement text for the SnapFertilizerSources table from
 * SnapPlus.SnapPlusV1DAL.SnapFertilizerSources records, joining strings rather than using
 * parameters. The constructor packs the static builders into a getSql instance held in SqlItem, so
 * shared code can reach create, insert, update and delete text through that one object. An insert
 * request arrives as an object and is routed by exact runtime type to the single-record or List
 * overload. Each record is validated first; its text values then have single quotes doubled, and
 * its real values are formatted by SQLiteRealString.
 */
namespace SnapPlus.SnapPlusV1DAL.SQL
{
public class SnapFertilizerSources
{
    private getSql _sqlItem;

    public SnapFertilizerSources()
    {
        // Method groups such as getSqlCreate are stored here as references and nothing runs yet.
        // Where a builder has several overloads, C# overload resolution picks the one whose
        // signature fits each getSql member.
        getSql sqlItem = new getSql();
        sqlItem.CommandText = CommandText;
        sqlItem.Create = getSqlCreate;
        sqlItem.OrderBy = getSqlOrderBy;
        sqlItem.DeleteAll = getSqlDeleteAll;
        sqlItem.DeleteAllByID = getSqlDeleteByID;
        sqlItem.Insert = getSqlInsert;
        sqlItem.UpdateWhere = getSqlUpdateWhere;
        sqlItem.UpdateByID = getSqlUpdateByID;
        SqlItem = sqlItem;
    }

    public getSql SqlItem
    {
        get { return _sqlItem; }
        set { _sqlItem = value; }
    }

    // ***************************************************************
    public static string CommandText
    {
        get
        {
            // SELECT * returns columns in the table's declared order, which for a table made here
            // is the order in getSqlCreate.
            return "SELECT * FROM SnapFertilizerSources";
        }
    }

    // ***************************************************************
    public static string getSqlCreate()
    {
        string strSql = "";
        // IF NOT EXISTS lets this run against a database that already has the table, but that
        // table keeps its old layout, so a column added below never reaches it. No primary key or
        // UNIQUE constraint is declared.
        strSql += "CREATE TABLE IF NOT EXISTS SnapFertilizerSources (";
                          strSql += "ClientID TEXT,";            //SnapFertilizerSources_ClientID
                          strSql += "FarmID TEXT,";            //SnapFertilizerSources_FarmID
                          strSql += "planYear INTEGER,";            //SnapFertilizerSources_planYear
                          strSql += "fertName TEXT,";            //SnapFertilizerSources_fertName
                          strSql += "fertSolid BOOLEAN,";            //SnapFertilizerSources_fertSolid
                          strSql += "fertLiquidDensity FLOAT,";            //SnapFertilizerSources_fertLiquidDensity
                          strSql += "fertNpct FLOAT,";            //SnapFertilizerSources_fertNpct
                          strSql += "fertP2O5pct FLOAT,";            //SnapFertilizerSources_fertP2O5pct
                          strSql += "fertK2Opct FLOAT,";            //SnapFertilizerSources_fertK2Opct
                          strSql += "fertSpct FLOAT,";            //SnapFertilizerSources_fertSpct
                          strSql += "fertMgpct FLOAT,";            //SnapFertilizerSources_fertMgpct
                          strSql += "fertCapct FLOAT,";            //SnapFertilizerSources_fertCapct
                          strSql += "fertCost FLOAT)";            //SnapFertilizerSources_fertCost
        strSql += ";";
        return strSql;
    }

    // ***************************************************************
    public static string getSqlOrderBy()
    {
        // Empty, so no ORDER BY is added for this table.
        string strSql = "";
        return strSql;
    }

    // ***************************************************************
    public static string getSqlInsert(object obj)
    {
        string strSql = "";
        // GetType throws NullReferenceException on a null obj. Only exact types match: a subclass,
        // an array or another collection type falls through to the empty string.
        System.Type objType = obj.GetType();
        if (objType.Equals(typeof(SnapPlus.SnapPlusV1DAL.SnapFertilizerSources)))
        {
            strSql = getSqlInsert((SnapPlus.SnapPlusV1DAL.SnapFertilizerSources)obj);
        }
        else if (objType.Equals(typeof(System.Collections.Generic.List<SnapPlus.SnapPlusV1DAL.SnapFertilizerSources>)))
        {
            strSql = getSqlInsert((System.Collections.Generic.List<SnapPlus.SnapPlusV1DAL.SnapFertilizerSources>)obj);
        }

        return strSql;
    }

    // ***************************************************************
    public static string getSqlInsert(System.Collections.Generic.List<SnapPlus.SnapPlusV1DAL.SnapFertilizerSources> dbObjs)
    {
        //initialize the StringBuilder with a capacity.
        int Cap = 200;
        // This is only a starting capacity, since the builder grows as needed. For example, 150
        // records start at 200 characters and 201 records start at 2048.
        if (dbObjs.Count > 200)
        {
            Cap = 2048;
        }

        System.Text.StringBuilder sql = new System.Text.StringBuilder("", Cap);

        // Each record adds one statement ending in its own semicolon, so the result is a batch; an
        // empty list gives an empty string.
        foreach (SnapPlus.SnapPlusV1DAL.SnapFertilizerSources dbObj in dbObjs)
        {
            sql.Append(getSqlInsert(dbObj, dbObj.IsDirty));
        }

        return sql.ToString();
    }

    static public string getSqlInsert(SnapPlus.SnapPlusV1DAL.SnapFertilizerSources dbObj)
    {
        string strSql = "";
        // Validate runs before any field is read, and whatever it throws reaches the caller, since
        // the catch only rethrows.
        dbObj.Validate();
        try
        {
            // OR REPLACE only acts on a uniqueness conflict; the table from getSqlCreate declares
            // none, so each execution adds a row.
            strSql = "INSERT OR REPLACE INTO SnapFertilizerSources";
            strSql += " (ClientID,FarmID,planYear,fertName,fertSolid,fertLiquidDensity,fertNpct,fertP2O5pct,fertK2Opct,fertSpct,fertMgpct,fertCapct,fertCost)";
            strSql += " VALUES (";
            // Doubling quotes keeps text inside its literal, so Bob's Mix is written as 'Bob''s
            // Mix'. A null text field throws NullReferenceException from Replace.
            strSql += " '" + dbObj.ClientID.Replace("'", "''") + "'";
            strSql += ",'" + dbObj.FarmID.Replace("'", "''") + "'";
            strSql += "," + dbObj.planYear.ToString();
            strSql += ",'" + dbObj.fertName.Replace("'", "''") + "'";
            // Convert.ToInt32 gives 1 for true and 0 for false, and SQLite keeps the BOOLEAN
            // column's value as that integer.
            strSql += "," + System.Convert.ToInt32(dbObj.fertSolid).ToString();
            strSql += "," + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.fertLiquidDensity);
            strSql += "," + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.fertNpct);
            strSql += "," + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.fertP2O5pct);
            strSql += "," + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.fertK2Opct);
            strSql += "," + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.fertSpct);
            strSql += "," + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.fertMgpct);
            strSql += "," + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.fertCapct);
            strSql += "," + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.fertCost);
            strSql += ");";
        }
        catch
        {
            throw;
        }
        return strSql;
    }

    static public string getSqlInsert(SnapPlus.SnapPlusV1DAL.SnapFertilizerSources dbObj, bool IsDirty)
    {
        string strSql = "";
        // Writes the same statement as the single-argument overload; the List overload calls this
        // form with each record's IsDirty.
        dbObj.Validate();
        try
        {
            strSql = "INSERT OR REPLACE INTO SnapFertilizerSources";
            strSql += " (ClientID,FarmID,planYear,fertName,fertSolid,fertLiquidDensity,fertNpct,fertP2O5pct,fertK2Opct,fertSpct,fertMgpct,fertCapct,fertCost)";
            strSql += " VALUES (";
            strSql += " '" + dbObj.ClientID.Replace("'", "''") + "'";
            strSql += ",'" + dbObj.FarmID.Replace("'", "''") + "'";
            strSql += "," + dbObj.planYear.ToString();
            strSql += ",'" + dbObj.fertName.Replace("'", "''") + "'";
            strSql += "," + System.Convert.ToInt32(dbObj.fertSolid).ToString();
            strSql += "," + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.fertLiquidDensity);
            strSql += "," + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.fertNpct);
            strSql += "," + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.fertP2O5pct);
            strSql += "," + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.fertK2Opct);
            strSql += "," + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.fertSpct);
            strSql += "," + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.fertMgpct);
            strSql += "," + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.fertCapct);
            strSql += "," + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.fertCost);
            strSql += ");";
        }
        catch
        {
            throw;
        }
        return strSql;
    }

    // ***************************************************************
    public static string getSqlUpdateWhere(object obj, string WhereSql)
    {
        return getSqlUpdateWhere((SnapPlus.SnapPlusV1DAL.SnapFertilizerSources)obj, WhereSql);
    }

    public static string getSqlUpdateWhere(SnapPlus.SnapPlusV1DAL.SnapFertilizerSources dbObj, string WhereSql)
    {
        string strSql = "";
        dbObj.Validate();

        // Trimming first makes a WHERE of only spaces count as empty.
        WhereSql = WhereSql.Trim();
        // A blank WHERE returns an empty string instead of an UPDATE that would rewrite every row.
        if (WhereSql.Length == 0)
        {
            return strSql;
        }
        else if (!WhereSql.ToLower().Contains("where"))
        {
            // The prefix is added only when "where" appears nowhere in the text, in any case. For
            // example, ClientID='a' becomes WHERE ClientID='a', but fertName='Nowhere' gets no
            // prefix.
            WhereSql = "WHERE " + WhereSql;
        }
        // The space separates the clause from the last SET value. The semicolon is always added,
        // so a WHERE that already ends in one gets a second.
        WhereSql = " " + WhereSql + ";";

        try
        {
            // All thirteen columns are set, including ClientID, FarmID, planYear and fertName, so
            // every row the WHERE selects takes this record's values.
            strSql = "UPDATE SnapFertilizerSources SET ";
            strSql += " ClientID='" + dbObj.ClientID.Replace("'", "''") + "'";
            strSql += ",FarmID='" + dbObj.FarmID.Replace("'", "''") + "'";
            strSql += ",planYear=" + dbObj.planYear.ToString();
            strSql += ",fertName='" + dbObj.fertName.Replace("'", "''") + "'";
            strSql += ",fertSolid=" + System.Convert.ToInt32(dbObj.fertSolid).ToString();
            strSql += ",fertLiquidDensity=" + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.fertLiquidDensity);
            strSql += ",fertNpct=" + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.fertNpct);
            strSql += ",fertP2O5pct=" + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.fertP2O5pct);
            strSql += ",fertK2Opct=" + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.fertK2Opct);
            strSql += ",fertSpct=" + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.fertSpct);
            strSql += ",fertMgpct=" + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.fertMgpct);
            strSql += ",fertCapct=" + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.fertCapct);
            strSql += ",fertCost=" + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.fertCost);
            strSql += WhereSql;
        }
        catch
        {
            throw;
        }
        return strSql;
    }

    // ***************************************************************
    public static string getSqlUpdateByID(object obj)
    {
        // The cast throws InvalidCastException when obj is some other type.
        return getSqlUpdateByID((SnapPlus.SnapPlusV1DAL.SnapFertilizerSources)obj);
    }

    public static string getSqlUpdateByID(SnapPlus.SnapPlusV1DAL.SnapFertilizerSources dbObj)
    {
        // Returns an empty string for any record, so UpdateByID yields no statement for this
        // table.
        string strSql = "";
        return strSql;
    }

    // ************************************************************
    public static string getSqlDeleteAll()
    {
        // There is no WHERE clause, so this clears every row. Unlike the other builders, it has no
        // trailing semicolon.
        string strSql = "DELETE FROM SnapFertilizerSources";
        return strSql;
    }

    // ************************************************************
    public static string getSqlDeleteByID(object obj)
    {
        return getSqlDeleteByID((SnapPlus.SnapPlusV1DAL.SnapFertilizerSources)obj);
    }

    public static string getSqlDeleteByID(SnapPlus.SnapPlusV1DAL.SnapFertilizerSources dbObj)
    {
        string strSql = "";
        // Returns an empty string, so DeleteAllByID removes nothing for this table.
        return strSql;
    }
}
}

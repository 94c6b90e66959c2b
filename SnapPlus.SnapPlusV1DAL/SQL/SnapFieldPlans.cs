/*
 * Produces SQLite statement text for the SnapFieldPlans table from
 * SnapPlus.SnapPlusV1DAL.SnapFieldPlans records by concatenating literal values into the SQL. A
 * new instance stores references to its static builders in a getSql object exposed as SqlItem,
 * which is the only instance state; callers then use those members to create the table, insert
 * single records or lists, update rows chosen by a WHERE text, or clear the table. Every insert
 * and update calls the record's Validate before reading any field, and its exceptions pass to the
 * caller unchanged.
 */
namespace SnapPlus.SnapPlusV1DAL.SQL
{
public class SnapFieldPlans
{
    /// <summary>
    /// Filled by the constructor. The public setter lets a caller replace the whole bundle later.
    /// </summary>
    private getSql _sqlItem;

    public SnapFieldPlans()
    {
        // The overloaded builders resolve to whichever overload matches each getSql member's
        // signature; none of them run during construction.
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
            // Column order in the result follows the table definition, which is the order below
            // for a table created by getSqlCreate.
            return "SELECT * FROM SnapFieldPlans";
        }
    }

    // ***************************************************************
    public static string getSqlCreate()
    {
        string strSql = "";
        // Running this when the table already exists does nothing, so an older table keeps its
        // columns. The definition has no primary key or UNIQUE constraint.
        strSql += "CREATE TABLE IF NOT EXISTS SnapFieldPlans (";
                          strSql += "clientID TEXT,";            //SnapFieldPlans_clientID
                          strSql += "farmID TEXT,";            //SnapFieldPlans_farmID
                          strSql += "fieldID TEXT,";            //SnapFieldPlans_fieldID
                          strSql += "planYear INTEGER,";            //SnapFieldPlans_planYear
                          strSql += "fieldplanContoured INTEGER,";            //SnapFieldPlans_fieldplanContoured
                          strSql += "fieldplanTerraced INTEGER,";            //SnapFieldPlans_fieldplanTerraced
                          strSql += "fieldplanFilterstrip INTEGER,";            //SnapFieldPlans_fieldplanFilterstrip
                          strSql += "fieldplanTiled INTEGER,";            //SnapFieldPlans_fieldplanTiled
                          strSql += "fieldplanSoilT FLOAT,";            //SnapFieldPlans_fieldplanSoilT
                          strSql += "fieldplanSCI FLOAT,";            //SnapFieldPlans_fieldplanSCI
                          strSql += "fieldplanSTIR FLOAT,";            //SnapFieldPlans_fieldplanSTIR
                          strSql += "fieldplanConsSoilLoss FLOAT,";            //SnapFieldPlans_fieldplanConsSoilLoss
                          strSql += "fieldplanSedDelAve FLOAT,";            //SnapFieldPlans_fieldplanSedDelAve
                          strSql += "fieldplanSedDelClay FLOAT,";            //SnapFieldPlans_fieldplanSedDelClay
                          strSql += "fieldplanSedDelSilt FLOAT,";            //SnapFieldPlans_fieldplanSedDelSilt
                          strSql += "fieldplanSedDelSand FLOAT,";            //SnapFieldPlans_fieldplanSedDelSand
                          strSql += "fieldplanSedDelSmallAgg FLOAT,";            //SnapFieldPlans_fieldplanSedDelSmallAgg
                          // This line also closes the column list, so the next line only adds the
                          // statement terminator.
                          strSql += "fieldplanSedDelLargeAgg FLOAT)";            //SnapFieldPlans_fieldplanSedDelLargeAgg
        strSql += ";";
        return strSql;
    }

    // ***************************************************************
    public static string getSqlOrderBy()
    {
        // An empty string, so no ordering clause is used for this table.
        string strSql = "";
        return strSql;
    }

    // ***************************************************************
    public static string getSqlInsert(object obj)
    {
        string strSql = "";
        // A null obj throws NullReferenceException here. Matching is by exact type, so any type
        // other than a SnapFieldPlans record or a List of them returns an empty string.
        System.Type objType = obj.GetType();
        if (objType.Equals(typeof(SnapPlus.SnapPlusV1DAL.SnapFieldPlans)))
        {
            strSql = getSqlInsert((SnapPlus.SnapPlusV1DAL.SnapFieldPlans)obj);
        }
        else if (objType.Equals(typeof(System.Collections.Generic.List<SnapPlus.SnapPlusV1DAL.SnapFieldPlans>)))
        {
            strSql = getSqlInsert((System.Collections.Generic.List<SnapPlus.SnapPlusV1DAL.SnapFieldPlans>)obj);
        }

        return strSql;
    }

    // ***************************************************************
    public static string getSqlInsert(System.Collections.Generic.List<SnapPlus.SnapPlusV1DAL.SnapFieldPlans> dbObjs)
    {
        //initialize the StringBuilder with a capacity.
        int Cap = 200;
        // The capacity is just an initial size. For example, a 50-record list starts at 200
        // characters and a 300-record list at 2048; either grows as needed.
        if (dbObjs.Count > 200)
        {
            Cap = 2048;
        }

        System.Text.StringBuilder sql = new System.Text.StringBuilder("", Cap);

        // The statements are appended back to back, each with its own semicolon, so the caller
        // gets one batch. No records gives an empty string.
        foreach (SnapPlus.SnapPlusV1DAL.SnapFieldPlans dbObj in dbObjs)
        {
            sql.Append(getSqlInsert(dbObj, dbObj.IsDirty));
        }

        return sql.ToString();
    }

    static public string getSqlInsert(SnapPlus.SnapPlusV1DAL.SnapFieldPlans dbObj)
    {
        string strSql = "";
        // Validate is called before any value is read; because the catch below only rethrows, its
        // exceptions and any from building the text reach the caller.
        dbObj.Validate();
        try
        {
            // OR REPLACE replaces a row only when a uniqueness constraint conflicts, and the table
            // from getSqlCreate has none, so each run inserts a new row.
            strSql = "INSERT OR REPLACE INTO SnapFieldPlans";
            // The eighteen names here must stay in the same order as the eighteen values appended
            // below, because SQLite pairs them by position.
            strSql += " (clientID,farmID,fieldID,planYear,fieldplanContoured,fieldplanTerraced,fieldplanFilterstrip,fieldplanTiled,fieldplanSoilT,fieldplanSCI,fieldplanSTIR,fieldplanConsSoilLoss,fieldplanSedDelAve,fieldplanSedDelClay,fieldplanSedDelSilt,fieldplanSedDelSand,fieldplanSedDelSmallAgg,fieldplanSedDelLargeAgg)";
            strSql += " VALUES (";
            strSql += " '" + dbObj.clientID.Replace("'", "''") + "'";
            strSql += ",'" + dbObj.farmID.Replace("'", "''") + "'";
            // Quotes inside text are doubled, so a fieldID of North's Lot becomes 'North''s Lot'.
            // Replace throws NullReferenceException when a text field is null.
            strSql += ",'" + dbObj.fieldID.Replace("'", "''") + "'";
            strSql += "," + dbObj.planYear.ToString();
            // The four fieldplan flags are written unquoted with ToString, matching the INTEGER
            // columns in getSqlCreate.
            strSql += "," + dbObj.fieldplanContoured.ToString();
            strSql += "," + dbObj.fieldplanTerraced.ToString();
            strSql += "," + dbObj.fieldplanFilterstrip.ToString();
            strSql += "," + dbObj.fieldplanTiled.ToString();
            // Real values go through SQLiteRealString and are written unquoted.
            strSql += "," + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.fieldplanSoilT);
            strSql += "," + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.fieldplanSCI);
            strSql += "," + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.fieldplanSTIR);
            strSql += "," + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.fieldplanConsSoilLoss);
            strSql += "," + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.fieldplanSedDelAve);
            strSql += "," + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.fieldplanSedDelClay);
            strSql += "," + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.fieldplanSedDelSilt);
            strSql += "," + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.fieldplanSedDelSand);
            strSql += "," + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.fieldplanSedDelSmallAgg);
            strSql += "," + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.fieldplanSedDelLargeAgg);
            strSql += ");";
        }
        catch
        {
            throw;
        }
        return strSql;
    }

    static public string getSqlInsert(SnapPlus.SnapPlusV1DAL.SnapFieldPlans dbObj, bool IsDirty)
    {
        string strSql = "";
        // Produces the same text as the overload above; the List overload calls this one, passing
        // each record's IsDirty.
        dbObj.Validate();
        try
        {
            strSql = "INSERT OR REPLACE INTO SnapFieldPlans";
            strSql += " (clientID,farmID,fieldID,planYear,fieldplanContoured,fieldplanTerraced,fieldplanFilterstrip,fieldplanTiled,fieldplanSoilT,fieldplanSCI,fieldplanSTIR,fieldplanConsSoilLoss,fieldplanSedDelAve,fieldplanSedDelClay,fieldplanSedDelSilt,fieldplanSedDelSand,fieldplanSedDelSmallAgg,fieldplanSedDelLargeAgg)";
            strSql += " VALUES (";
            strSql += " '" + dbObj.clientID.Replace("'", "''") + "'";
            strSql += ",'" + dbObj.farmID.Replace("'", "''") + "'";
            strSql += ",'" + dbObj.fieldID.Replace("'", "''") + "'";
            strSql += "," + dbObj.planYear.ToString();
            strSql += "," + dbObj.fieldplanContoured.ToString();
            strSql += "," + dbObj.fieldplanTerraced.ToString();
            strSql += "," + dbObj.fieldplanFilterstrip.ToString();
            strSql += "," + dbObj.fieldplanTiled.ToString();
            strSql += "," + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.fieldplanSoilT);
            strSql += "," + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.fieldplanSCI);
            strSql += "," + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.fieldplanSTIR);
            strSql += "," + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.fieldplanConsSoilLoss);
            strSql += "," + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.fieldplanSedDelAve);
            strSql += "," + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.fieldplanSedDelClay);
            strSql += "," + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.fieldplanSedDelSilt);
            strSql += "," + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.fieldplanSedDelSand);
            strSql += "," + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.fieldplanSedDelSmallAgg);
            strSql += "," + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.fieldplanSedDelLargeAgg);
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
        return getSqlUpdateWhere((SnapPlus.SnapPlusV1DAL.SnapFieldPlans)obj, WhereSql);
    }

    public static string getSqlUpdateWhere(SnapPlus.SnapPlusV1DAL.SnapFieldPlans dbObj, string WhereSql)
    {
        string strSql = "";
        dbObj.Validate();

        // Trim runs before the length test, so a WHERE of only whitespace is treated as empty.
        WhereSql = WhereSql.Trim();
        // Empty WHERE text yields an empty string, so no unrestricted UPDATE is ever built here.
        // Validate has still run, so an invalid record throws anyway.
        if (WhereSql.Length == 0)
        {
            return strSql;
        }
        else if (!WhereSql.ToLower().Contains("where"))
        {
            // The test ignores case and looks anywhere in the text. For example, fieldID='f1'
            // becomes WHERE fieldID='f1', but a text holding somewhere gets no prefix.
            WhereSql = "WHERE " + WhereSql;
        }
        // The space keeps the clause apart from the last SET value. A semicolon is always
        // appended, so a WHERE ending in one gets two.
        WhereSql = " " + WhereSql + ";";

        try
        {
            // All eighteen columns are overwritten, including clientID, farmID, fieldID and
            // planYear, so the WHERE alone decides which rows receive these values.
            strSql = "UPDATE SnapFieldPlans SET ";
            strSql += " clientID='" + dbObj.clientID.Replace("'", "''") + "'";
            strSql += ",farmID='" + dbObj.farmID.Replace("'", "''") + "'";
            strSql += ",fieldID='" + dbObj.fieldID.Replace("'", "''") + "'";
            strSql += ",planYear=" + dbObj.planYear.ToString();
            strSql += ",fieldplanContoured=" + dbObj.fieldplanContoured.ToString();
            strSql += ",fieldplanTerraced=" + dbObj.fieldplanTerraced.ToString();
            strSql += ",fieldplanFilterstrip=" + dbObj.fieldplanFilterstrip.ToString();
            strSql += ",fieldplanTiled=" + dbObj.fieldplanTiled.ToString();
            strSql += ",fieldplanSoilT=" + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.fieldplanSoilT);
            strSql += ",fieldplanSCI=" + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.fieldplanSCI);
            strSql += ",fieldplanSTIR=" + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.fieldplanSTIR);
            strSql += ",fieldplanConsSoilLoss=" + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.fieldplanConsSoilLoss);
            strSql += ",fieldplanSedDelAve=" + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.fieldplanSedDelAve);
            strSql += ",fieldplanSedDelClay=" + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.fieldplanSedDelClay);
            strSql += ",fieldplanSedDelSilt=" + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.fieldplanSedDelSilt);
            strSql += ",fieldplanSedDelSand=" + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.fieldplanSedDelSand);
            strSql += ",fieldplanSedDelSmallAgg=" + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.fieldplanSedDelSmallAgg);
            strSql += ",fieldplanSedDelLargeAgg=" + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.fieldplanSedDelLargeAgg);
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
        // Casting throws InvalidCastException for any type other than a SnapFieldPlans record.
        return getSqlUpdateByID((SnapPlus.SnapPlusV1DAL.SnapFieldPlans)obj);
    }

    public static string getSqlUpdateByID(SnapPlus.SnapPlusV1DAL.SnapFieldPlans dbObj)
    {
        // Returns an empty string whatever the record holds, so UpdateByID gives no statement for
        // this table.
        string strSql = "";
        return strSql;
    }

    // ************************************************************
    public static string getSqlDeleteAll()
    {
        // Without a WHERE clause, every row is deleted. This statement has no semicolon, unlike
        // the insert and update text.
        string strSql = "DELETE FROM SnapFieldPlans";
        return strSql;
    }

    // ************************************************************
    public static string getSqlDeleteByID(object obj)
    {
        // A null obj passes the cast, and the typed overload never reads the record, so null
        // returns an empty string.
        return getSqlDeleteByID((SnapPlus.SnapPlusV1DAL.SnapFieldPlans)obj);
    }

    public static string getSqlDeleteByID(SnapPlus.SnapPlusV1DAL.SnapFieldPlans dbObj)
    {
        // Empty for every record, so DeleteAllByID deletes nothing from this table.
        string strSql = "";
        return strSql;
    }
}
}

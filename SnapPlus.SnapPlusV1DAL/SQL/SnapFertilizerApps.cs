/*
 * Builds SQLite statement text for the SnapFertilizerApps table and hands it to the data layer
 * through delegates that the constructor stores in a getSql value. The create, insert and
 * update-where methods produce real statements, while order-by, update-by-ID and delete-by-ID
 * return empty strings. Insert takes one record or a list and emits one ';'-terminated INSERT OR
 * REPLACE per record, each built only after that record's Validate call returns. Values are
 * written into the SQL text itself: text fields with single quotes doubled, booleans as 1 or 0,
 * and FLOAT fields through SQLiteRealString.
 */
namespace SnapPlus.SnapPlusV1DAL.SQL
{
public class SnapFertilizerApps
{
    private getSql _sqlItem;

    public SnapFertilizerApps()
    {
        // Each delegate points at the object-typed overload, so the data layer can pass any record
        // and the overload casts or dispatches it.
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
            return "SELECT * FROM SnapFertilizerApps";
        }
    }

    // ***************************************************************
    public static string getSqlCreate()
    {
        // The statement declares no primary key or unique column, so on a table it creates INSERT
        // OR REPLACE has nothing to conflict with and always adds a row. FLOAT columns get REAL
        // affinity and BOOLEAN columns numeric affinity. fertAppDate is TEXT and stores whatever
        // string the record holds, unformatted.
        string strSql = "";
        strSql += "CREATE TABLE IF NOT EXISTS SnapFertilizerApps (";
                          strSql += "clientID TEXT,";            //SnapFertilizerApps_clientID
                          strSql += "farmID TEXT,";            //SnapFertilizerApps_farmID
                          strSql += "fieldID TEXT,";            //SnapFertilizerApps_fieldID
                          strSql += "seasonYear INTEGER,";            //SnapFertilizerApps_seasonYear
                          strSql += "fertAppID INTEGER,";            //SnapFertilizerApps_fertAppID
                          strSql += "fertName TEXT,";            //SnapFertilizerApps_fertName
                          strSql += "fertAppDate TEXT,";            //SnapFertilizerApps_fertAppDate
                          strSql += "fertAppN FLOAT,";            //SnapFertilizerApps_fertAppN
                          strSql += "fertAppP2O5 FLOAT,";            //SnapFertilizerApps_fertAppP2O5
                          strSql += "fertAppK2O FLOAT,";            //SnapFertilizerApps_fertAppK2O
                          strSql += "fertAppIncorp INTEGER,";            //SnapFertilizerApps_fertAppIncorp
                          strSql += "fertAppRate FLOAT,";            //SnapFertilizerApps_fertAppRate
                          strSql += "fertAppRateUnits TEXT,";            //SnapFertilizerApps_fertAppRateUnits
                          strSql += "fertAppStarter BOOLEAN,";            //SnapFertilizerApps_fertAppStarter
                          strSql += "fertAppConfirmed BOOLEAN)";            //SnapFertilizerApps_fertAppConfirmed
        strSql += ";";
        return strSql;
    }

    // ***************************************************************
    public static string getSqlOrderBy()
    {
        string strSql = "";
        return strSql;
    }

    // ***************************************************************
    public static string getSqlInsert(object obj)
    {
        string strSql = "";
        // Dispatch is by exact runtime type, so a subclass or another collection type falls
        // through and returns an empty string. A null obj throws at GetType.
        System.Type objType = obj.GetType();
        if (objType.Equals(typeof(SnapPlus.SnapPlusV1DAL.SnapFertilizerApps)))
        {
            strSql = getSqlInsert((SnapPlus.SnapPlusV1DAL.SnapFertilizerApps)obj);
        }
        else if (objType.Equals(typeof(System.Collections.Generic.List<SnapPlus.SnapPlusV1DAL.SnapFertilizerApps>)))
        {
            strSql = getSqlInsert((System.Collections.Generic.List<SnapPlus.SnapPlusV1DAL.SnapFertilizerApps>)obj);
        }

        return strSql;
    }

    // ***************************************************************
    public static string getSqlInsert(System.Collections.Generic.List<SnapPlus.SnapPlusV1DAL.SnapFertilizerApps> dbObjs)
    {
        //initialize the StringBuilder with a capacity.
        int Cap = 200;
        // The capacity is only a starting size. Fifteen columns per record soon pass 2048
        // characters, and the builder grows as needed.
        if (dbObjs.Count > 200)
        {
            Cap = 2048;
        }

        System.Text.StringBuilder sql = new System.Text.StringBuilder("", Cap);

        foreach (SnapPlus.SnapPlusV1DAL.SnapFertilizerApps dbObj in dbObjs)
        {
            // The IsDirty overload does not read the flag, so every record in the list is written,
            // changed or not. An empty list gives an empty string.
            sql.Append(getSqlInsert(dbObj, dbObj.IsDirty));
        }

        return sql.ToString();
    }

    static public string getSqlInsert(SnapPlus.SnapPlusV1DAL.SnapFertilizerApps dbObj)
    {
        string strSql = "";
        // Validate runs before any text is built, so anything it throws surfaces before a
        // statement exists.
        dbObj.Validate();
        try
        {
            strSql = "INSERT OR REPLACE INTO SnapFertilizerApps";
            // The column order here must match the VALUES order below, field for field.
            strSql += " (clientID,farmID,fieldID,seasonYear,fertAppID,fertName,fertAppDate,fertAppN,fertAppP2O5,fertAppK2O,fertAppIncorp,fertAppRate,fertAppRateUnits,fertAppStarter,fertAppConfirmed)";
            strSql += " VALUES (";
            // Quotes are doubled, so a name such as Smith's becomes 'Smith''s'. Any null text
            // field throws NullReferenceException.
            strSql += " '" + dbObj.clientID.Replace("'", "''") + "'";
            strSql += ",'" + dbObj.farmID.Replace("'", "''") + "'";
            strSql += ",'" + dbObj.fieldID.Replace("'", "''") + "'";
            // seasonYear, fertAppID and fertAppIncorp go unquoted through ToString, which uses the
            // current culture.
            strSql += "," + dbObj.seasonYear.ToString();
            strSql += "," + dbObj.fertAppID.ToString();
            strSql += ",'" + dbObj.fertName.Replace("'", "''") + "'";
            strSql += ",'" + dbObj.fertAppDate.Replace("'", "''") + "'";
            // The four FLOAT fields go through ToSQLiteRealString rather than ToString. They are
            // written unquoted.
            strSql += "," + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.fertAppN);
            strSql += "," + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.fertAppP2O5);
            strSql += "," + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.fertAppK2O);
            strSql += "," + dbObj.fertAppIncorp.ToString();
            strSql += "," + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.fertAppRate);
            strSql += ",'" + dbObj.fertAppRateUnits.Replace("'", "''") + "'";
            // Convert.ToInt32 turns true into 1 and false into 0, which is what the BOOLEAN
            // columns hold.
            strSql += "," + System.Convert.ToInt32(dbObj.fertAppStarter).ToString();
            strSql += "," + System.Convert.ToInt32(dbObj.fertAppConfirmed).ToString();
            // The closing ';' lets the list overload join statements by plain concatenation.
            strSql += ");";
        }
        catch
        {
            throw;
        }
        return strSql;
    }

    static public string getSqlInsert(SnapPlus.SnapPlusV1DAL.SnapFertilizerApps dbObj, bool IsDirty)
    {
        string strSql = "";
        // This overload produces exactly the same text as the one-argument version, and IsDirty is
        // never read.
        dbObj.Validate();
        try
        {
            strSql = "INSERT OR REPLACE INTO SnapFertilizerApps";
            strSql += " (clientID,farmID,fieldID,seasonYear,fertAppID,fertName,fertAppDate,fertAppN,fertAppP2O5,fertAppK2O,fertAppIncorp,fertAppRate,fertAppRateUnits,fertAppStarter,fertAppConfirmed)";
            strSql += " VALUES (";
            strSql += " '" + dbObj.clientID.Replace("'", "''") + "'";
            strSql += ",'" + dbObj.farmID.Replace("'", "''") + "'";
            strSql += ",'" + dbObj.fieldID.Replace("'", "''") + "'";
            strSql += "," + dbObj.seasonYear.ToString();
            strSql += "," + dbObj.fertAppID.ToString();
            strSql += ",'" + dbObj.fertName.Replace("'", "''") + "'";
            strSql += ",'" + dbObj.fertAppDate.Replace("'", "''") + "'";
            strSql += "," + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.fertAppN);
            strSql += "," + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.fertAppP2O5);
            strSql += "," + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.fertAppK2O);
            strSql += "," + dbObj.fertAppIncorp.ToString();
            strSql += "," + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.fertAppRate);
            strSql += ",'" + dbObj.fertAppRateUnits.Replace("'", "''") + "'";
            strSql += "," + System.Convert.ToInt32(dbObj.fertAppStarter).ToString();
            strSql += "," + System.Convert.ToInt32(dbObj.fertAppConfirmed).ToString();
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
        // The cast throws InvalidCastException for any other type. A null obj passes the cast and
        // then throws at Validate.
        return getSqlUpdateWhere((SnapPlus.SnapPlusV1DAL.SnapFertilizerApps)obj, WhereSql);
    }

    public static string getSqlUpdateWhere(SnapPlus.SnapPlusV1DAL.SnapFertilizerApps dbObj, string WhereSql)
    {
        string strSql = "";
        dbObj.Validate();

        // Trimming before the length check makes a blank condition return an empty string rather
        // than an UPDATE with no WHERE. A null condition throws.
        WhereSql = WhereSql.Trim();
        if (WhereSql.Length == 0)
        {
            return strSql;
        }
        else if (!WhereSql.ToLower().Contains("where"))
        {
            WhereSql = "WHERE " + WhereSql;
        }
        // For example, "fertAppID = 3" becomes " WHERE fertAppID = 3;".
        WhereSql = " " + WhereSql + ";";

        try
        {
            strSql = "UPDATE SnapFertilizerApps SET ";
            // SET overwrites every column, including clientID, farmID, fieldID and fertAppID, so
            // every row the condition matches takes all of this record's values.
            strSql += " clientID='" + dbObj.clientID.Replace("'", "''") + "'";
            strSql += ",farmID='" + dbObj.farmID.Replace("'", "''") + "'";
            strSql += ",fieldID='" + dbObj.fieldID.Replace("'", "''") + "'";
            strSql += ",seasonYear=" + dbObj.seasonYear.ToString();
            strSql += ",fertAppID=" + dbObj.fertAppID.ToString();
            strSql += ",fertName='" + dbObj.fertName.Replace("'", "''") + "'";
            strSql += ",fertAppDate='" + dbObj.fertAppDate.Replace("'", "''") + "'";
            strSql += ",fertAppN=" + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.fertAppN);
            strSql += ",fertAppP2O5=" + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.fertAppP2O5);
            strSql += ",fertAppK2O=" + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.fertAppK2O);
            strSql += ",fertAppIncorp=" + dbObj.fertAppIncorp.ToString();
            strSql += ",fertAppRate=" + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.fertAppRate);
            strSql += ",fertAppRateUnits='" + dbObj.fertAppRateUnits.Replace("'", "''") + "'";
            strSql += ",fertAppStarter=" + System.Convert.ToInt32(dbObj.fertAppStarter).ToString();
            strSql += ",fertAppConfirmed=" + System.Convert.ToInt32(dbObj.fertAppConfirmed).ToString();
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
        // The cast still runs, so a wrong type throws even though the result is always empty.
        return getSqlUpdateByID((SnapPlus.SnapPlusV1DAL.SnapFertilizerApps)obj);
    }

    /// <summary>
    /// Always returns an empty string.
    /// </summary>
    public static string getSqlUpdateByID(SnapPlus.SnapPlusV1DAL.SnapFertilizerApps dbObj)
    {
        string strSql = "";
        return strSql;
    }

    // ************************************************************
    public static string getSqlDeleteAll()
    {
        // Removes every row in the table. Unlike the other statements, it has no trailing ';'.
        string strSql = "DELETE FROM SnapFertilizerApps";
        return strSql;
    }

    // ************************************************************
    public static string getSqlDeleteByID(object obj)
    {
        // The cast still throws for a wrong type before the empty result is returned.
        return getSqlDeleteByID((SnapPlus.SnapPlusV1DAL.SnapFertilizerApps)obj);
    }

    /// <summary>
    /// Always returns an empty string.
    /// </summary>
    public static string getSqlDeleteByID(SnapPlus.SnapPlusV1DAL.SnapFertilizerApps dbObj)
    {
        string strSql = "";
        return strSql;
    }
}
}

/*
 * Builds SQLite statement text for the SnapContacts table from SnapPlus.SnapPlusV1DAL.SnapContacts
 * entities: the table definition, a select of all rows, insert-or-replace statements for one
 * entity or a list, an update with a caller-supplied filter, and a delete of all rows. Every
 * builder is static and returns a string without touching a database. The constructor gathers the
 * builders into a getSql bundle reachable through SqlItem. All 21 columns are text, so every value
 * is embedded as a single-quoted literal with its quotes doubled.
 */
using System;
using System.Collections.Generic;
using SnapPlus.SnapPlusV1DAL;
using SnapPlus.SQL;

namespace SnapPlus.SnapPlusV1DAL.SQL
{
    /// <summary>
    /// An instance holds nothing but SqlItem. The statement builders are static and can be called
    /// directly.
    /// </summary>
    public class SnapContacts
    {
        public SnapContacts()
        {
            // Each getSql member receives one builder, and overload resolution picks the overload
            // that fits each member's delegate type. CommandText is copied once, at construction.
            this.SqlItem = new getSql
            {
                CommandText = CommandText,
                Create = getSqlCreate,
                OrderBy = getSqlOrderBy,
                DeleteAll = getSqlDeleteAll,
                DeleteAllByID = getSqlDeleteByID,
                Insert = getSqlInsert,
                UpdateWhere = getSqlUpdateWhere,
                UpdateByID = getSqlUpdateByID
            };
        }


        /// <summary>
        /// Backing field for SqlItem. The constructor sets it, and the public setter can replace
        /// it.
        /// </summary>
        private getSql _sqlItem;
        public getSql SqlItem { get { return _sqlItem; } set { _sqlItem = value; } }

        /// <summary>
        /// Has no ORDER BY, so the row order is whatever SQLite yields.
        /// </summary>
        public static string CommandText
        {
            get
            {
                string sqlText = "SELECT * FROM SnapContacts";
                return sqlText;

            }
        }
        /// <summary>
        /// Declares 21 TEXT columns. IF NOT EXISTS makes this a no-op on an existing table, so
        /// editing the list does not change a table that already exists. The same names, in the
        /// same order, appear in both insert builders and in the update.
        /// </summary>
        public static string getSqlCreate()
        {
            string sqlText = "";

            sqlText += "CREATE TABLE IF NOT EXISTS SnapContacts ("
            + "clientID TEXT,"
            + "farmID TEXT,"
            + "contactID TEXT,"
            + "contactTag TEXT,"
            + "contactNameFirst TEXT,"
            + "contactNameLast TEXT,"
            + "contactNameFull TEXT,"
            + "contactOrgName TEXT,"
            + "contactAddr1 TEXT,"
            + "contactAddr2 TEXT,"
            + "contactCity TEXT,"
            + "contactState TEXT,"
            + "contactCountry TEXT,"
            + "contactPostalCode TEXT,"
            + "contactPhone1 TEXT,"
            + "contactPhone2 TEXT,"
            + "contactPhone3 TEXT,"
            + "contactFax TEXT,"
            + "contactEmail TEXT,"
            + "contactUrl TEXT,"
            + "contactNotes TEXT)"
            + ";";

            return sqlText;
        }
        /// <summary>
        /// Returns an empty string, so no ordering clause is supplied.
        /// </summary>
        public static string getSqlOrderBy()
        {
            string sqlText = "";
            return sqlText;

        }
        /// <summary>
        /// Matches the exact runtime type only. A SnapContacts entity or a List of them is built,
        /// and any other type, including subclasses, returns an empty string. A null argument
        /// throws NullReferenceException at GetType.
        /// </summary>
        public static string getSqlInsert(object obj)
        {
            string sqlText = "";
            Type oType = obj.GetType();

            if (oType.Equals(typeof(SnapPlus.SnapPlusV1DAL.SnapContacts)))
            {
                sqlText = getSqlInsert((SnapPlus.SnapPlusV1DAL.SnapContacts)obj);
            }
            else if (oType.Equals(typeof(System.Collections.Generic.List<SnapPlus.SnapPlusV1DAL.SnapContacts>)))
            {
                sqlText = getSqlInsert((List<SnapPlus.SnapPlusV1DAL.SnapContacts>)obj);
            }
            return sqlText;
        }
        public static string getSqlInsert(List<SnapPlus.SnapPlusV1DAL.SnapContacts> dbObjs)
        {
            // Picks a starting capacity of 200, or 2048 once the list has more than 200 items; for
            // example, 201 items start at 2048. The builder still grows past that as needed.
            int itemCnt = 200;
            if (dbObjs.Count > itemCnt)
            {
                itemCnt = 2048;
            }

            System.Text.StringBuilder sqlText = new System.Text.StringBuilder("", itemCnt);

            // Appends one ";"-terminated statement per entity, so the output is a multi-statement
            // script. An empty list yields an empty string.
            foreach (SnapPlus.SnapPlusV1DAL.SnapContacts dbObj in dbObjs)
            {
                sqlText.Append(getSqlInsert(dbObj, dbObj.IsDirty));
            }
            return sqlText.ToString();
        }
        /// <summary>
        /// Emits one INSERT OR REPLACE statement, after Validate has run on the entity. The
        /// two-argument overload builds identical text, so both have to change together.
        /// </summary>
        public static string getSqlInsert(SnapPlus.SnapPlusV1DAL.SnapContacts dbObj)
        {
            string sqlText = "";
            dbObj.Validate();
            // The catch only rethrows, so any exception, such as a NullReferenceException from a
            // null field at Replace, reaches the caller unchanged.
            try
            {
                // The 21 names in the column list pair with the 21 values below by position.
                sqlText = "INSERT OR REPLACE INTO SnapContacts";
                sqlText += " (clientID,farmID,contactID,contactTag,contactNameFirst,contactNameLast,contactNameFull,contactOrgName,contactAddr1,contactAddr2,contactCity,contactState,contactCountry,contactPostalCode,contactPhone1,contactPhone2,contactPhone3,contactFax,contactEmail,contactUrl,contactNotes)";
                sqlText += " VALUES (";
                // Each value is quoted and has its single quotes doubled; for example x'y is
                // written as 'x''y'.
                sqlText += " '" + dbObj.clientID.Replace("'", "''") + "'";
                sqlText += ",'" + dbObj.farmID.Replace("'", "''") + "'";
                sqlText += ",'" + dbObj.contactID.Replace("'", "''") + "'";
                sqlText += ",'" + dbObj.contactTag.Replace("'", "''") + "'";
                sqlText += ",'" + dbObj.contactNameFirst.Replace("'", "''") + "'";
                sqlText += ",'" + dbObj.contactNameLast.Replace("'", "''") + "'";
                sqlText += ",'" + dbObj.contactNameFull.Replace("'", "''") + "'";
                sqlText += ",'" + dbObj.contactOrgName.Replace("'", "''") + "'";
                sqlText += ",'" + dbObj.contactAddr1.Replace("'", "''") + "'";
                sqlText += ",'" + dbObj.contactAddr2.Replace("'", "''") + "'";
                sqlText += ",'" + dbObj.contactCity.Replace("'", "''") + "'";
                sqlText += ",'" + dbObj.contactState.Replace("'", "''") + "'";
                sqlText += ",'" + dbObj.contactCountry.Replace("'", "''") + "'";
                sqlText += ",'" + dbObj.contactPostalCode.Replace("'", "''") + "'";
                sqlText += ",'" + dbObj.contactPhone1.Replace("'", "''") + "'";
                sqlText += ",'" + dbObj.contactPhone2.Replace("'", "''") + "'";
                sqlText += ",'" + dbObj.contactPhone3.Replace("'", "''") + "'";
                sqlText += ",'" + dbObj.contactFax.Replace("'", "''") + "'";
                sqlText += ",'" + dbObj.contactEmail.Replace("'", "''") + "'";
                sqlText += ",'" + dbObj.contactUrl.Replace("'", "''") + "'";
                sqlText += ",'" + dbObj.contactNotes.Replace("'", "''") + "'";
                sqlText += ");";
            }
            catch
            {
                throw;
            }
            return sqlText;
        }
        /// <summary>
        /// Builds exactly the same statement as the one-argument overload and is the form the list
        /// builder calls.
        /// </summary>
        public static string getSqlInsert(SnapPlus.SnapPlusV1DAL.SnapContacts dbObj, bool IsDirty)
        {
            string sqlText = "";
            dbObj.Validate();
            try
            {
                sqlText = "INSERT OR REPLACE INTO SnapContacts";
                sqlText += " (clientID,farmID,contactID,contactTag,contactNameFirst,contactNameLast,contactNameFull,contactOrgName,contactAddr1,contactAddr2,contactCity,contactState,contactCountry,contactPostalCode,contactPhone1,contactPhone2,contactPhone3,contactFax,contactEmail,contactUrl,contactNotes)";
                sqlText += " VALUES (";
                sqlText += " '" + dbObj.clientID.Replace("'", "''") + "'";
                sqlText += ",'" + dbObj.farmID.Replace("'", "''") + "'";
                sqlText += ",'" + dbObj.contactID.Replace("'", "''") + "'";
                sqlText += ",'" + dbObj.contactTag.Replace("'", "''") + "'";
                sqlText += ",'" + dbObj.contactNameFirst.Replace("'", "''") + "'";
                sqlText += ",'" + dbObj.contactNameLast.Replace("'", "''") + "'";
                sqlText += ",'" + dbObj.contactNameFull.Replace("'", "''") + "'";
                sqlText += ",'" + dbObj.contactOrgName.Replace("'", "''") + "'";
                sqlText += ",'" + dbObj.contactAddr1.Replace("'", "''") + "'";
                sqlText += ",'" + dbObj.contactAddr2.Replace("'", "''") + "'";
                sqlText += ",'" + dbObj.contactCity.Replace("'", "''") + "'";
                sqlText += ",'" + dbObj.contactState.Replace("'", "''") + "'";
                sqlText += ",'" + dbObj.contactCountry.Replace("'", "''") + "'";
                sqlText += ",'" + dbObj.contactPostalCode.Replace("'", "''") + "'";
                sqlText += ",'" + dbObj.contactPhone1.Replace("'", "''") + "'";
                sqlText += ",'" + dbObj.contactPhone2.Replace("'", "''") + "'";
                sqlText += ",'" + dbObj.contactPhone3.Replace("'", "''") + "'";
                sqlText += ",'" + dbObj.contactFax.Replace("'", "''") + "'";
                sqlText += ",'" + dbObj.contactEmail.Replace("'", "''") + "'";
                sqlText += ",'" + dbObj.contactUrl.Replace("'", "''") + "'";
                sqlText += ",'" + dbObj.contactNotes.Replace("'", "''") + "'";
                sqlText += ");";
            }
            catch
            {
                throw;
            }
            return sqlText;
        }
        /// <summary>
        /// Casts and forwards. A non-SnapContacts argument throws InvalidCastException rather than
        /// returning an empty string.
        /// </summary>
        public static string getSqlUpdateWhere(object obj, string WhereSql)
        {
            return getSqlUpdateWhere((SnapPlus.SnapPlusV1DAL.SnapContacts)obj, WhereSql);
        }
        /// <summary>
        /// Assigns all 21 columns, the identifying ones included, on every row matched by the
        /// filter. Validate runs first, even when the filter turns out to be blank.
        /// </summary>
        public static string getSqlUpdateWhere(SnapPlus.SnapPlusV1DAL.SnapContacts dbObj, string WhereSql)
        { 
            string sqlText = "";
            dbObj.Validate();
            WhereSql = WhereSql.Trim();
            // An empty filter after trimming returns an empty string, so this method never emits
            // an UPDATE that would touch every row.
            if (WhereSql.Length == 0)
            {
                return sqlText;
            }
            else
            {
                // A case-insensitive search for "where" anywhere in the text decides whether the
                // prefix is added; for example contactID='C7' becomes " WHERE contactID='C7';".
                if (!WhereSql.ToLower().Contains("where"))
                {
                    WhereSql = "WHERE " + WhereSql;
                }
            }
            // The space keeps the clause apart from the last quoted value, and the ";" closes the
            // statement.
            WhereSql = " " + WhereSql + ";";

            try
            {
                sqlText = "UPDATE SnapContacts SET ";
                sqlText += " clientID='" + dbObj.clientID.Replace("'", "''") + "'";
                sqlText += ",farmID='" + dbObj.farmID.Replace("'", "''") + "'";
                sqlText += ",contactID='" + dbObj.contactID.Replace("'", "''") + "'";
                sqlText += ",contactTag='" + dbObj.contactTag.Replace("'", "''") + "'";
                sqlText += ",contactNameFirst='" + dbObj.contactNameFirst.Replace("'", "''") + "'";
                sqlText += ",contactNameLast='" + dbObj.contactNameLast.Replace("'", "''") + "'";
                sqlText += ",contactNameFull='" + dbObj.contactNameFull.Replace("'", "''") + "'";
                sqlText += ",contactOrgName='" + dbObj.contactOrgName.Replace("'", "''") + "'";
                sqlText += ",contactAddr1='" + dbObj.contactAddr1.Replace("'", "''") + "'";
                sqlText += ",contactAddr2='" + dbObj.contactAddr2.Replace("'", "''") + "'";
                sqlText += ",contactCity='" + dbObj.contactCity.Replace("'", "''") + "'";
                sqlText += ",contactState='" + dbObj.contactState.Replace("'", "''") + "'";
                sqlText += ",contactCountry='" + dbObj.contactCountry.Replace("'", "''") + "'";
                sqlText += ",contactPostalCode='" + dbObj.contactPostalCode.Replace("'", "''") + "'";
                sqlText += ",contactPhone1='" + dbObj.contactPhone1.Replace("'", "''") + "'";
                sqlText += ",contactPhone2='" + dbObj.contactPhone2.Replace("'", "''") + "'";
                sqlText += ",contactPhone3='" + dbObj.contactPhone3.Replace("'", "''") + "'";
                sqlText += ",contactFax='" + dbObj.contactFax.Replace("'", "''") + "'";
                sqlText += ",contactEmail='" + dbObj.contactEmail.Replace("'", "''") + "'";
                sqlText += ",contactUrl='" + dbObj.contactUrl.Replace("'", "''") + "'";
                sqlText += ",contactNotes='" + dbObj.contactNotes.Replace("'", "''") + "'";
                // The filter is appended last, already padded and terminated.
                sqlText += WhereSql;

            }
            catch
            {
                throw;
            }
            return sqlText;
        }
        /// <summary>
        /// Casts and forwards. An argument of another type throws InvalidCastException.
        /// </summary>
        public static string getSqlUpdateByID(object obj)
        {
            return getSqlUpdateByID((SnapPlus.SnapPlusV1DAL.SnapContacts)obj);
        }
        public static string getSqlUpdateByID(SnapPlus.SnapPlusV1DAL.SnapContacts dbObj)
        {
            string sqlText = "";
            return sqlText;
        }
        /// <summary>
        /// The statement has no filter and deletes every row in the table.
        /// </summary>
        public static string getSqlDeleteAll()
        {
            return "DELETE FROM SnapContacts";            ;
        }
        /// <summary>
        /// Casts and forwards. An argument of another type throws InvalidCastException.
        /// </summary>
        public static string getSqlDeleteByID(object obj)
        {
            return getSqlDeleteByID((SnapPlus.SnapPlusV1DAL.SnapContacts)obj);
        }
        public static string getSqlDeleteByID(SnapPlus.SnapPlusV1DAL.SnapContacts dbObj) 
        {
            string sqlText = "";
            return sqlText;
        }
    }
}

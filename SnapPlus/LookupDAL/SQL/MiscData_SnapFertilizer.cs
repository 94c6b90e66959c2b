/*
 * Produces SQLite statement text for the MiscData_SnapFertilizer lookup table. Its rows hold a
 * name, a solid flag and ten Real columns. The constructor binds the static builders to a getSql
 * object exposed by SqlItem, and generic data-access code then calls through those delegates. The
 * insert, update and delete builders that accept object narrow it to the record type and defer to
 * typed overloads. Those overloads validate the record, escape text and format reals before
 * joining the statement.
 */
using System;

namespace SnapPlus.LookupDAL.SQL
{
    /// <summary>
    /// Builds the SQL statements for the MiscData_SnapFertilizer table and exposes them through a
    /// getSql item for the generic DAL.
    /// </summary>
    public class MiscData_SnapFertilizer
    {
        /// <summary>
        /// Set once in the constructor; the public setter lets a caller substitute another getSql.
        /// </summary>
        private getSql _sqlItem;

        /// <summary>
        /// Every getSql member gets a method group. Overload resolution against each member's
        /// delegate type decides which getSqlInsert, getSqlUpdateWhere, getSqlUpdateByID or
        /// getSqlDeleteByID form is stored.
        /// </summary>
        public MiscData_SnapFertilizer()
        {
            getSql oSql = new getSql();
            oSql.CommandText = CommandText;
            oSql.Create = getSqlCreate;
            oSql.OrderBy = getSqlOrderBy;
            oSql.DeleteAll = getSqlDeleteAll;
            oSql.DeleteAllByID = getSqlDeleteByID;
            oSql.Insert = getSqlInsert;
            oSql.UpdateWhere = getSqlUpdateWhere;
            oSql.UpdateByID = getSqlUpdateByID;
            SqlItem = oSql;
        }

        public getSql SqlItem
        {
            get { return _sqlItem; }
            set { _sqlItem = value; }
        }

        #region Static createSQL Methods
        public static string CommandText
        {
            get { return "SELECT * FROM MiscData_SnapFertilizer"; }
        }

        /// <summary>
        /// Running this again does nothing once the table exists, and it will not add columns to an
        /// older table. Declaring ID as the primary key is what lets INSERT OR REPLACE overwrite a
        /// fertilizer with the same ID rather than duplicating it.
        /// </summary>
        public static string getSqlCreate()
        {
            string sRet = "";
            sRet = sRet + "CREATE TABLE IF NOT EXISTS MiscData_SnapFertilizer (";
            sRet = sRet + "ID Guid,";
            sRet = sRet + "Name Text,";
            sRet = sRet + "IsSolid Boolean,";
            sRet = sRet + "Density Real,";
            sRet = sRet + "N Real,";
            sRet = sRet + "P2O5 Real,";
            sRet = sRet + "K2O Real,";
            sRet = sRet + "S Real,";
            sRet = sRet + "Mg Real,";
            sRet = sRet + "Ca Real,";
            sRet = sRet + "B Real,";
            sRet = sRet + "Mn Real,";
            sRet = sRet + "Zn Real,";
            sRet = sRet + "CONSTRAINT pk_ID \tPRIMARY KEY (ID))";
            sRet = sRet + ";";
            return sRet;
        }

        /// <summary>
        /// Empty: this table has no ordering.
        /// </summary>
        public static string getSqlOrderBy()
        {
            string sRet = "";
            return sRet;
        }

        /// <summary>
        /// Only an exact MiscData_SnapFertilizer or a List of them is handled. Every other runtime
        /// type falls through both type checks and returns an empty string. Passing null throws
        /// NullReferenceException from GetType.
        /// </summary>
        public static string getSqlInsert(object obj)
        {
            string sRet = "";
            System.Type oType = obj.GetType();
            if (oType.Equals(typeof(SnapPlus.LookupDAL.MiscData_SnapFertilizer)))
            {
                sRet = getSqlInsert((SnapPlus.LookupDAL.MiscData_SnapFertilizer)obj);
            }
            else if (oType.Equals(typeof(System.Collections.Generic.List<SnapPlus.LookupDAL.MiscData_SnapFertilizer>)))
            {
                sRet = getSqlInsert((System.Collections.Generic.List<SnapPlus.LookupDAL.MiscData_SnapFertilizer>)obj);
            }
            return sRet;
        }

        /// <summary>
        /// The result is every record's statement run together in list order, with no separator but
        /// each statement's own semicolon. An empty list returns an empty string, and an exception
        /// from any record ends the whole call.
        /// </summary>
        public static string getSqlInsert(System.Collections.Generic.List<SnapPlus.LookupDAL.MiscData_SnapFertilizer> dbObjs)
        {
            // This is only the initial StringBuilder size: 200 characters for up to 200 records
            // and 2048 beyond that. Longer output still fits.
            int iCapacity = 200;
            if (dbObjs.Count > 200)
            {
                iCapacity = 2048;
            }
            System.Text.StringBuilder sb = new System.Text.StringBuilder("", iCapacity);
            foreach (var o in dbObjs)
            {
                sb.Append(getSqlInsert(o, o.IsDirty));
            }
            return sb.ToString();
        }

        /// <summary>
        /// Validate runs first, before any property is read. An existing row with the same ID is
        /// deleted and this one written in its place.
        /// </summary>
        public static string getSqlInsert(SnapPlus.LookupDAL.MiscData_SnapFertilizer dbObj)
        {
            string sRet = "";
            dbObj.Validate();
            try
            {
                sRet = "INSERT OR REPLACE INTO MiscData_SnapFertilizer";
                // The column order here sets the order of the values appended below, so both must
                // change together.
                sRet = sRet + " (ID,Name,IsSolid,Density,N,P2O5,K2O,S,Mg,Ca,B,Mn,Zn)";
                sRet = sRet + " VALUES (";
                sRet = sRet + " '" + dbObj.ID.ToString() + "'";
                // Each single quote is doubled so the name stays one literal; a name such as
                // Grower's blend is written 'Grower''s blend'.
                sRet = sRet + ",'" + dbObj.Name.Replace("'", "''") + "'";
                // The bool becomes 1 for true and 0 for false.
                sRet = sRet + "," + Convert.ToInt32(dbObj.IsSolid).ToString();
                sRet = sRet + "," + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.Density);
                sRet = sRet + "," + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.N);
                sRet = sRet + "," + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.P2O5);
                sRet = sRet + "," + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.K2O);
                sRet = sRet + "," + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.S);
                sRet = sRet + "," + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.Mg);
                sRet = sRet + "," + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.Ca);
                sRet = sRet + "," + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.B);
                sRet = sRet + "," + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.Mn);
                sRet = sRet + "," + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.Zn);
                sRet = sRet + ");";
            }
            catch
            {
                throw;
            }
            return sRet;
        }

        /// <summary>
        /// This is the overload used by the list builder, once per record.
        /// </summary>
        public static string getSqlInsert(SnapPlus.LookupDAL.MiscData_SnapFertilizer dbObj, bool IsDirty)
        {
            string sRet = "";
            dbObj.Validate();
            try
            {
                sRet = "INSERT OR REPLACE INTO MiscData_SnapFertilizer";
                sRet = sRet + " (ID,Name,IsSolid,Density,N,P2O5,K2O,S,Mg,Ca,B,Mn,Zn)";
                sRet = sRet + " VALUES (";
                sRet = sRet + " '" + dbObj.ID.ToString() + "'";
                sRet = sRet + ",'" + dbObj.Name.Replace("'", "''") + "'";
                sRet = sRet + "," + Convert.ToInt32(dbObj.IsSolid).ToString();
                sRet = sRet + "," + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.Density);
                sRet = sRet + "," + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.N);
                sRet = sRet + "," + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.P2O5);
                sRet = sRet + "," + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.K2O);
                sRet = sRet + "," + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.S);
                sRet = sRet + "," + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.Mg);
                sRet = sRet + "," + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.Ca);
                sRet = sRet + "," + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.B);
                sRet = sRet + "," + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.Mn);
                sRet = sRet + "," + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.Zn);
                sRet = sRet + ");";
            }
            catch
            {
                throw;
            }
            return sRet;
        }

        /// <summary>
        /// Unchecked cast: a different type throws InvalidCastException before any SQL is built.
        /// </summary>
        public static string getSqlUpdateWhere(object obj, string WhereSql)
        {
            string sRet = "";
            sRet = getSqlUpdateWhere((SnapPlus.LookupDAL.MiscData_SnapFertilizer)obj, WhereSql);
            return sRet;
        }

        /// <summary>
        /// Writes every column but ID, which appears only in the condition. WhereSql is trimmed,
        /// given a WHERE prefix if needed and appended verbatim, so the caller quotes any values
        /// inside it.
        /// </summary>
        public static string getSqlUpdateWhere(SnapPlus.LookupDAL.MiscData_SnapFertilizer dbObj, string WhereSql)
        {
            string sRet = "";
            dbObj.Validate();
            WhereSql = WhereSql.Trim();
            // An empty clause falls back to this record's ID. A clause lacking the letters where,
            // in any case, gets WHERE put in front, so IsSolid=1 becomes WHERE IsSolid=1. A clause
            // that has them is left alone.
            if (WhereSql.Length == 0)
            {
                WhereSql = "WHERE (ID='" + dbObj.ID.ToString() + "');";
            }
            else if (!WhereSql.ToLower().Contains("where"))
            {
                WhereSql = "WHERE " + WhereSql;
            }
            // Adds the separating space and the closing semicolon.
            WhereSql = " " + WhereSql + ";";

            try
            {
                sRet = "UPDATE MiscData_SnapFertilizer SET ";
                sRet = sRet + " Name='" + dbObj.Name.Replace("'", "''") + "'";
                sRet = sRet + ",IsSolid=" + Convert.ToInt32(dbObj.IsSolid).ToString();
                // The culture-independent real format is used here, as in the insert path.
                sRet = sRet + ",Density=" + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.Density);
                sRet = sRet + ",N=" + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.N);
                sRet = sRet + ",P2O5=" + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.P2O5);
                sRet = sRet + ",K2O=" + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.K2O);
                sRet = sRet + ",S=" + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.S);
                sRet = sRet + ",Mg=" + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.Mg);
                sRet = sRet + ",Ca=" + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.Ca);
                sRet = sRet + ",B=" + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.B);
                sRet = sRet + ",Mn=" + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.Mn);
                sRet = sRet + ",Zn=" + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.Zn);
                sRet = sRet + WhereSql;
            }
            catch
            {
                throw;
            }
            return sRet;
        }

        public static string getSqlUpdateByID(object obj)
        {
            string sRet = "";
            sRet = getSqlUpdateByID((SnapPlus.LookupDAL.MiscData_SnapFertilizer)obj);
            return sRet;
        }

        /// <summary>
        /// Updates only the row whose ID matches this record. With no match, no row changes and
        /// none is added.
        /// </summary>
        public static string getSqlUpdateByID(SnapPlus.LookupDAL.MiscData_SnapFertilizer dbObj)
        {
            string sRet = "";
            dbObj.Validate();
            try
            {
                sRet = "UPDATE MiscData_SnapFertilizer SET ";
                sRet = sRet + " Name='" + dbObj.Name.Replace("'", "''") + "'";
                sRet = sRet + ",IsSolid=" + Convert.ToInt32(dbObj.IsSolid).ToString();
                sRet = sRet + ",Density=" + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.Density);
                sRet = sRet + ",N=" + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.N);
                sRet = sRet + ",P2O5=" + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.P2O5);
                sRet = sRet + ",K2O=" + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.K2O);
                sRet = sRet + ",S=" + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.S);
                sRet = sRet + ",Mg=" + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.Mg);
                sRet = sRet + ",Ca=" + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.Ca);
                sRet = sRet + ",B=" + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.B);
                sRet = sRet + ",Mn=" + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.Mn);
                sRet = sRet + ",Zn=" + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.Zn);
                sRet = sRet + " WHERE (ID='" + dbObj.ID.ToString() + "');";
            }
            catch
            {
                throw;
            }
            return sRet;
        }

        /// <summary>
        /// Clears every row, keeping the table and its schema.
        /// </summary>
        public static string getSqlDeleteAll()
        {
            string sRet = "";
            sRet = sRet + "DELETE FROM MiscData_SnapFertilizer";
            return sRet;
        }

        public static string getSqlDeleteByID(object obj)
        {
            string sRet = "";
            sRet = getSqlDeleteByID((SnapPlus.LookupDAL.MiscData_SnapFertilizer)obj);
            return sRet;
        }

        /// <summary>
        /// Needs only ID, and unlike insert and update it does not call Validate first.
        /// </summary>
        public static string getSqlDeleteByID(SnapPlus.LookupDAL.MiscData_SnapFertilizer dbObj)
        {
            string sRet = "";
            try
            {
                sRet = "DELETE FROM MiscData_SnapFertilizer WHERE (ID='" + dbObj.ID.ToString() + "');";
            }
            catch
            {
                throw;
            }
            return sRet;
        }
        #endregion
    }
}

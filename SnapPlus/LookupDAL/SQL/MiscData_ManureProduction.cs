/*
 * Turns MiscData_ManureProduction records into SQLite statement text for one lookup table: create,
 * select-all, insert, update and delete. The constructor plugs the static builders into a getSql
 * object held in SqlItem, so shared data-access code can reach them through its delegates without
 * knowing this table's columns. The builders that take object test or cast the type and hand off
 * to typed overloads. Those overloads run Validate, then read every field. Nothing touches a
 * database here; each method only returns a string.
 */
using System;

namespace SnapPlus.LookupDAL.SQL
{
    /// <summary>
    /// Builds the SQL statements for the MiscData_ManureProduction table and exposes them through a
    /// getSql item, so callers can work with this table without knowing its columns.
    /// </summary>
    public class MiscData_ManureProduction
    {
        /// <summary>
        /// Holds the getSql wired up by the constructor until SqlItem is set again.
        /// </summary>
        private getSql _sqlItem;

        /// <summary>
        /// For each delegate member, the compiler picks whichever overload of the named method fits
        /// that member's delegate type. CommandText is read once here, so the getSql holds the
        /// select text as a plain value.
        /// </summary>
        public MiscData_ManureProduction()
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
            get { return "SELECT * FROM MiscData_ManureProduction"; }
        }

        /// <summary>
        /// IF NOT EXISTS lets this run against a database that already has the table. An existing
        /// table keeps its old columns, so a column added here does not reach it. ID is declared as
        /// the primary key, which the INSERT OR REPLACE builders depend on.
        /// </summary>
        public static string getSqlCreate()
        {
            string sRet = "";
            sRet = sRet + "CREATE TABLE IF NOT EXISTS MiscData_ManureProduction (";
            sRet = sRet + "ID Guid,";
            sRet = sRet + "AnimalGroup Text,";
            sRet = sRet + "DilutionFactor Real,";
            sRet = sRet + "AnimalName Text,";
            sRet = sRet + "AnimalLabel Text,";
            sRet = sRet + "Weight Real,";
            sRet = sRet + "WeightUnits Text,";
            sRet = sRet + "EqFactor Real,";
            sRet = sRet + "EqFactorFederal Real,";
            sRet = sRet + "IsSolid Boolean,";
            sRet = sRet + "RateUnits Text,";
            sRet = sRet + "Rate Real,";
            sRet = sRet + "MWPSRate Real,";
            sRet = sRet + "CONSTRAINT pk_ID \tPRIMARY KEY (ID))";
            sRet = sRet + ";";
            return sRet;
        }

        /// <summary>
        /// Returns an empty string: this table defines no sort order.
        /// </summary>
        public static string getSqlOrderBy()
        {
            string sRet = "";
            return sRet;
        }

        /// <summary>
        /// Dispatches on the exact runtime type. Anything other than a single record or a List of
        /// them, including a subclass or an array, matches neither test and yields an empty string,
        /// not an error. A null obj throws at GetType.
        /// </summary>
        public static string getSqlInsert(object obj)
        {
            string sRet = "";
            System.Type oType = obj.GetType();
            if (oType.Equals(typeof(SnapPlus.LookupDAL.MiscData_ManureProduction)))
            {
                sRet = getSqlInsert((SnapPlus.LookupDAL.MiscData_ManureProduction)obj);
            }
            else if (oType.Equals(typeof(System.Collections.Generic.List<SnapPlus.LookupDAL.MiscData_ManureProduction>)))
            {
                sRet = getSqlInsert((System.Collections.Generic.List<SnapPlus.LookupDAL.MiscData_ManureProduction>)obj);
            }
            return sRet;
        }

        /// <summary>
        /// Joins one INSERT OR REPLACE per record, in list order, into one batch; each statement
        /// already ends in a semicolon. Three records give three statements back to back, and an
        /// empty list gives an empty string. The first record that throws stops the whole batch.
        /// </summary>
        public static string getSqlInsert(System.Collections.Generic.List<SnapPlus.LookupDAL.MiscData_ManureProduction> dbObjs)
        {
            // This is a starting size only, since the builder grows as needed: up to 200 records
            // start at 200 characters, and 201 or more start at 2048.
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
        /// Because ID is the primary key, a row already holding this ID is replaced whole instead
        /// of raising a key error. Validate runs before any field is read, so its exceptions come
        /// before any text is built.
        /// </summary>
        public static string getSqlInsert(SnapPlus.LookupDAL.MiscData_ManureProduction dbObj)
        {
            string sRet = "";
            dbObj.Validate();
            try
            {
                sRet = "INSERT OR REPLACE INTO MiscData_ManureProduction";
                // The VALUES below must follow this column order exactly. A new column has to be
                // added at the same position in both lists.
                sRet = sRet + " (ID,AnimalGroup,DilutionFactor,AnimalName,AnimalLabel,Weight,WeightUnits,EqFactor,EqFactorFederal,IsSolid,RateUnits,Rate,MWPSRate)";
                sRet = sRet + " VALUES (";
                sRet = sRet + " '" + dbObj.ID.ToString() + "'";
                // Doubling single quotes keeps the text inside its literal: Farmer's mix becomes
                // 'Farmer''s mix'. A null text field throws NullReferenceException here.
                sRet = sRet + ",'" + dbObj.AnimalGroup.Replace("'", "''") + "'";
                sRet = sRet + "," + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.DilutionFactor);
                sRet = sRet + ",'" + dbObj.AnimalName.Replace("'", "''") + "'";
                sRet = sRet + ",'" + dbObj.AnimalLabel.Replace("'", "''") + "'";
                sRet = sRet + "," + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.Weight);
                sRet = sRet + ",'" + dbObj.WeightUnits.Replace("'", "''") + "'";
                sRet = sRet + "," + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.EqFactor);
                sRet = sRet + "," + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.EqFactorFederal);
                // Convert.ToInt32 turns the bool into 1 or 0.
                sRet = sRet + "," + Convert.ToInt32(dbObj.IsSolid).ToString();
                sRet = sRet + ",'" + dbObj.RateUnits.Replace("'", "''") + "'";
                sRet = sRet + "," + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.Rate);
                sRet = sRet + "," + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.MWPSRate);
                sRet = sRet + ");";
            }
            catch
            {
                throw;
            }
            return sRet;
        }

        /// <summary>
        /// This is the overload the list builder calls for each record.
        /// </summary>
        public static string getSqlInsert(SnapPlus.LookupDAL.MiscData_ManureProduction dbObj, bool IsDirty)
        {
            string sRet = "";
            dbObj.Validate();
            try
            {
                sRet = "INSERT OR REPLACE INTO MiscData_ManureProduction";
                sRet = sRet + " (ID,AnimalGroup,DilutionFactor,AnimalName,AnimalLabel,Weight,WeightUnits,EqFactor,EqFactorFederal,IsSolid,RateUnits,Rate,MWPSRate)";
                sRet = sRet + " VALUES (";
                sRet = sRet + " '" + dbObj.ID.ToString() + "'";
                sRet = sRet + ",'" + dbObj.AnimalGroup.Replace("'", "''") + "'";
                sRet = sRet + "," + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.DilutionFactor);
                sRet = sRet + ",'" + dbObj.AnimalName.Replace("'", "''") + "'";
                sRet = sRet + ",'" + dbObj.AnimalLabel.Replace("'", "''") + "'";
                sRet = sRet + "," + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.Weight);
                sRet = sRet + ",'" + dbObj.WeightUnits.Replace("'", "''") + "'";
                sRet = sRet + "," + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.EqFactor);
                sRet = sRet + "," + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.EqFactorFederal);
                sRet = sRet + "," + Convert.ToInt32(dbObj.IsSolid).ToString();
                sRet = sRet + ",'" + dbObj.RateUnits.Replace("'", "''") + "'";
                sRet = sRet + "," + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.Rate);
                sRet = sRet + "," + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.MWPSRate);
                sRet = sRet + ");";
            }
            catch
            {
                throw;
            }
            return sRet;
        }

        /// <summary>
        /// Casts without a type test. A wrong type throws InvalidCastException, and a null reaches
        /// Validate and throws there.
        /// </summary>
        public static string getSqlUpdateWhere(object obj, string WhereSql)
        {
            string sRet = "";
            sRet = getSqlUpdateWhere((SnapPlus.LookupDAL.MiscData_ManureProduction)obj, WhereSql);
            return sRet;
        }

        /// <summary>
        /// Sets every column except ID, so an update never changes a row's key. Apart from trimming
        /// and a WHERE prefix, WhereSql is pasted in as given, so any quoting inside it is the
        /// caller's job.
        /// </summary>
        public static string getSqlUpdateWhere(SnapPlus.LookupDAL.MiscData_ManureProduction dbObj, string WhereSql)
        {
            string sRet = "";
            dbObj.Validate();
            WhereSql = WhereSql.Trim();
            // There are three cases. Empty text selects by this record's ID. Text without the word
            // where in any letter case, such as AnimalGroup='Dairy', becomes WHERE
            // AnimalGroup='Dairy'. Text that already contains it is kept as it is.
            if (WhereSql.Length == 0)
            {
                WhereSql = "WHERE (ID='" + dbObj.ID.ToString() + "');";
            }
            else if (!WhereSql.ToLower().Contains("where"))
            {
                WhereSql = "WHERE " + WhereSql;
            }
            // The leading space lets the clause follow the last SET item directly.
            WhereSql = " " + WhereSql + ";";

            try
            {
                sRet = "UPDATE MiscData_ManureProduction SET ";
                sRet = sRet + " AnimalGroup='" + dbObj.AnimalGroup.Replace("'", "''") + "'";
                // Reals go through ToSQLiteRealString, as the insert does, so the number text does
                // not depend on the current culture's decimal separator.
                sRet = sRet + ",DilutionFactor=" + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.DilutionFactor);
                sRet = sRet + ",AnimalName='" + dbObj.AnimalName.Replace("'", "''") + "'";
                sRet = sRet + ",AnimalLabel='" + dbObj.AnimalLabel.Replace("'", "''") + "'";
                sRet = sRet + ",Weight=" + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.Weight);
                sRet = sRet + ",WeightUnits='" + dbObj.WeightUnits.Replace("'", "''") + "'";
                sRet = sRet + ",EqFactor=" + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.EqFactor);
                sRet = sRet + ",EqFactorFederal=" + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.EqFactorFederal);
                sRet = sRet + ",IsSolid=" + Convert.ToInt32(dbObj.IsSolid).ToString();
                sRet = sRet + ",RateUnits='" + dbObj.RateUnits.Replace("'", "''") + "'";
                sRet = sRet + ",Rate=" + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.Rate);
                sRet = sRet + ",MWPSRate=" + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.MWPSRate);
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
            sRet = getSqlUpdateByID((SnapPlus.LookupDAL.MiscData_ManureProduction)obj);
            return sRet;
        }

        /// <summary>
        /// Uses the same SET list, with the condition fixed to this record's ID. If no row has that
        /// ID, nothing changes; unlike the insert, this never adds a row.
        /// </summary>
        public static string getSqlUpdateByID(SnapPlus.LookupDAL.MiscData_ManureProduction dbObj)
        {
            string sRet = "";
            dbObj.Validate();
            try
            {
                sRet = "UPDATE MiscData_ManureProduction SET ";
                sRet = sRet + " AnimalGroup='" + dbObj.AnimalGroup.Replace("'", "''") + "'";
                sRet = sRet + ",DilutionFactor=" + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.DilutionFactor);
                sRet = sRet + ",AnimalName='" + dbObj.AnimalName.Replace("'", "''") + "'";
                sRet = sRet + ",AnimalLabel='" + dbObj.AnimalLabel.Replace("'", "''") + "'";
                sRet = sRet + ",Weight=" + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.Weight);
                sRet = sRet + ",WeightUnits='" + dbObj.WeightUnits.Replace("'", "''") + "'";
                sRet = sRet + ",EqFactor=" + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.EqFactor);
                sRet = sRet + ",EqFactorFederal=" + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.EqFactorFederal);
                sRet = sRet + ",IsSolid=" + Convert.ToInt32(dbObj.IsSolid).ToString();
                sRet = sRet + ",RateUnits='" + dbObj.RateUnits.Replace("'", "''") + "'";
                sRet = sRet + ",Rate=" + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.Rate);
                sRet = sRet + ",MWPSRate=" + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.MWPSRate);
                sRet = sRet + " WHERE (ID='" + dbObj.ID.ToString() + "');";
            }
            catch
            {
                throw;
            }
            return sRet;
        }

        /// <summary>
        /// Has no WHERE, so every row is removed while the table itself stays.
        /// </summary>
        public static string getSqlDeleteAll()
        {
            string sRet = "";
            sRet = sRet + "DELETE FROM MiscData_ManureProduction";
            return sRet;
        }

        public static string getSqlDeleteByID(object obj)
        {
            string sRet = "";
            sRet = getSqlDeleteByID((SnapPlus.LookupDAL.MiscData_ManureProduction)obj);
            return sRet;
        }

        /// <summary>
        /// Reads only ID and skips Validate, so a record that fails validation can still be
        /// deleted. At most one row matches, since ID is the primary key.
        /// </summary>
        public static string getSqlDeleteByID(SnapPlus.LookupDAL.MiscData_ManureProduction dbObj)
        {
            string sRet = "";
            try
            {
                sRet = "DELETE FROM MiscData_ManureProduction WHERE (ID='" + dbObj.ID.ToString() + "');";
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

/*
 * Builds SQLite statement text for the CFactorLookup table as plain strings: a CREATE TABLE, a
 * base SELECT, insert-or-replace rows, updates and deletes. Every builder is static and returns
 * text without touching a database. The constructor only gathers the builders into a getSql object
 * exposed as SqlItem, so one object carries the whole set. The insert and update builders read a
 * SharedDAL.CFactorLookup entity and call its Validate first. They double single quotes in text
 * fields and pass CFactor through SQLiteRealString. Rows are keyed by the six text columns rather
 * than by ID, and this shapes how replace and update behave.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Linq;
using System.Linq.Expressions;
using System.Text;

namespace SnapPlus.SharedDAL.SQL
{
    /// <summary>
    /// The only instance state is the getSql bundle; all SQL generation is static, so the builders
    /// can be called without constructing this class.
    /// </summary>
    public class CFactorLookup
    {
        private getSql _sqlItem;
        public CFactorLookup()
        {
            // Each method group is converted to the delegate type of the matching getSql member,
            // so for overloaded names such as getSqlInsert the overload used is the one whose
            // signature fits that member. CommandText receives the current SELECT string.
            // DeleteAllByID is filled with the single-row delete builder, not getSqlDeleteAll.
            SqlItem = new getSql()
            {
                CommandText = CommandText,
                Create = getSqlCreate,
                OrderBy = getSqlOrderBy,
                DeleteAll = getSqlDeleteAll,
                DeleteAllByID = getSqlDeleteByID,
                Insert = getSqlInsert,
                UpdateWhere = getSqlUpdateWhere,
                UpdateByID = getSqlUpdateByID,
            };
        }

        /// <summary>
        /// The setter is public, so assigning a new getSql replaces the constructor's bundle for
        /// this instance only.
        /// </summary>
        public getSql SqlItem
        {
            get { return _sqlItem; }
            set { _sqlItem = value; }
        }

        public static string CommandText
        {
            // Selects every column with no ordering; ordering text comes separately from
            // getSqlOrderBy, which is empty for this table.
            get { return "SELECT * FROM CFactorLookup"; }
        }

        public static string getSqlCreate()
        {
            string result = "";
            // IF NOT EXISTS turns the statement into a no-op when the table already exists,
            // leaving that table's columns untouched. The tab characters inside the literals are
            // only whitespace to SQLite.
            result += "" + "CREATE TABLE IF NOT EXISTS CFactorLookup (";
            result = result + "ID\t\t\t\t\tGuid";
            result = result + "," +  "Crops\t\t\t\tText";
            result = result + "," +  "YieldGoal\t\t\tText";
            result = result + "," +  "Tillage\t\t\t\tText";
            result = result + "," +  "Manure\t\t\t\tText";
            result = result + "," +  "Slurry\t\t\t\tText";
            result = result + "," +  "Bedding\t\t\t\tText";
            // An insert that leaves CFactor out gets -9999, because the column is NOT NULL with
            // that default.
            result = result + "," +  "CFactor\t\t\tReal\t\tNot Null Default '-9999'";
            // The primary key is the six text columns together, not ID, so ID has no uniqueness
            // constraint, while two rows with the same six key values cannot coexist.
            result = result + "," + "CONSTRAINT pk_ID \tPRIMARY KEY (Crops,YieldGoal,Tillage,Manure,Slurry,Bedding))";
            result = result + ";";
            return result;
        }

        public static string getSqlOrderBy()
        {
            string result = "";
            // Returns an empty string, so a caller that appends it adds no ordering for this
            // table.
            result += "";
            return result;
        }


        public static string getSqlInsert(Object obj)
        {
            string result = "";

            // Dispatch compares exact runtime types. A null obj throws NullReferenceException at
            // GetType, and a subclass, an array or any other collection falls through and returns
            // an empty string.
            Type objType = obj.GetType();
            if(objType.Equals(typeof(SharedDAL.CFactorLookup)))
            {
                result = getSqlInsert((SharedDAL.CFactorLookup)obj);
            }
            else if(objType.Equals(typeof(List<SharedDAL.CFactorLookup>)))
            {
                result = getSqlInsert((List<SharedDAL.CFactorLookup>)obj);
            }
            return result;
        }

        public static string getSqlInsert(List<SharedDAL.CFactorLookup> dbObjs)
        {

            // Capacity is only the StringBuilder's starting size: 200 characters, or 2048 when
            // there are more than 200 items. The buffer grows as needed, and an empty list returns
            // an empty string.
            int _capacity = 200;
            if (dbObjs.Count > 200) { _capacity = 2048; }
            StringBuilder sb = new StringBuilder("", capacity: _capacity);
            foreach (SharedDAL.CFactorLookup dbObj in dbObjs)
            {
                // Each statement ends with ';', so appending them gives one batch of back-to-back
                // statements, one per entity in list order.
                sb.Append(getSqlInsert(dbObj, dbObj.IsDirty));
            }

            return sb.ToString();
        }

        public static string getSqlInsert(SharedDAL.CFactorLookup dbObj)
        {
            string result = "";
            
            // Validate runs before any text is built, so whatever it checks or throws prevents the
            // statement from being produced.
            dbObj.Validate();
            try
            {
                // OR REPLACE makes SQLite delete any existing row that clashes on the six-column
                // key before inserting. A row with the same key values but a different ID
                // therefore takes over that key.
                result = "INSERT OR REPLACE INTO CFactorLookup";
                result += " (ID,Crops,YieldGoal,Tillage,Manure,Slurry,Bedding,CFactor)";
                result += " VALUES (";

                result = result + " '" + dbObj.ID.ToString() + "'";
                // Doubling each single quote keeps the value inside its SQL literal: can't becomes
                // 'can''t'. A null text property throws NullReferenceException here.
                result = result + ",'" + dbObj.Crops.Replace("'", "''") + "'";
                result = result + ",'" + dbObj.YieldGoal.Replace("'", "''") + "'";
                result = result + ",'" + dbObj.Tillage.Replace("'", "''") + "'";
                result = result + ",'" + dbObj.Manure.Replace("'", "''") + "'";
                result = result + ",'" + dbObj.Slurry.Replace("'", "''") + "'";
                result = result + ",'" + dbObj.Bedding.Replace("'", "''") + "'";
                result = result + "," + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.CFactor);

                result += ");";
            }
            catch
            {
                throw;
            }
            return result;
        }
        /// <summary>
        /// Produces the same statement as the one-argument overload; this is the overload the list
        /// builder calls.
        /// </summary>
        public static string getSqlInsert(SharedDAL.CFactorLookup dbObj, bool IsDirty)
        {
            string result = "";
            
            dbObj.Validate();
            try
            {
                result = "INSERT OR REPLACE INTO CFactorLookup";
                result += " (ID,Crops,YieldGoal,Tillage,Manure,Slurry,Bedding,CFactor)";
                result += " VALUES (";

                result = result + " '" + dbObj.ID.ToString() + "'";
                result = result + ",'" + dbObj.Crops.Replace("'", "''") + "'";
                result = result + ",'" + dbObj.YieldGoal.Replace("'", "''") + "'";
                result = result + ",'" + dbObj.Tillage.Replace("'", "''") + "'";
                result = result + ",'" + dbObj.Manure.Replace("'", "''") + "'";
                result = result + ",'" + dbObj.Slurry.Replace("'", "''") + "'";
                result = result + ",'" + dbObj.Bedding.Replace("'", "''") + "'";
                result = result + "," + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.CFactor);

                result += ");";
            }
            catch
            {
                throw;
            }
            return result;
        }

        //Update functions
        public static string getSqlUpdateWhere(Object obj, string WhereSql)
        {
            return getSqlUpdateWhere((SharedDAL.CFactorLookup)obj, WhereSql);
        }
        public static string getSqlUpdateWhere(SharedDAL.CFactorLookup dbObj, string WhereSql)
        {
            string result = "";
            
            dbObj.Validate();
            // After Trim, empty text targets this entity's ID. Text that lacks the substring
            // "where", in any letter case, gets "WHERE " put in front, and anything else is used
            // as written. Example: "Crops='Corn'" becomes " WHERE Crops='Corn';". A null WhereSql
            // throws at Trim.
            WhereSql = WhereSql.Trim();
            if (WhereSql.Length == 0)
            {
                WhereSql = "WHERE (ID='" + dbObj.ID.ToString() + "');";
            }
            else if (!WhereSql.ToLower().Contains("where"))
            {
                WhereSql = "WHERE " + WhereSql;
            }
            WhereSql = " " + WhereSql + ";";
            try
            {
                // Every column except ID is set from the entity. If the clause matches more than
                // one row, they would all receive the same six key values, which the composite
                // primary key rejects.
                result = "UPDATE CFactorLookup SET ";
                result = result + " Crops='" + dbObj.Crops.Replace("'", "''") +  "'";
                result = result + ",YieldGoal='" + dbObj.YieldGoal.Replace("'", "''") +  "'";
                result = result + ",Tillage='" + dbObj.Tillage.Replace("'", "''") +  "'";
                result = result + ",Manure='" + dbObj.Manure.Replace("'", "''") +  "'";
                result = result + ",Slurry='" + dbObj.Slurry.Replace("'", "''") +  "'";
                result = result + ",Bedding='" + dbObj.Bedding.Replace("'", "''") +  "'";
                result = result + ",CFactor=" + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.CFactor);


                result += WhereSql;

            }
            catch
            {
                throw;
            }

            return result;
        }
        public static string getSqlUpdateByID(Object obj)
        {
            return getSqlUpdateByID((SharedDAL.CFactorLookup)obj);
        }
        public static string getSqlUpdateByID(SharedDAL.CFactorLookup dbObj)
        {
            string result = "";
            
            dbObj.Validate();
            try
            {
                // This is a plain UPDATE with no OR REPLACE. Changing the key columns to values
                // another row already holds fails on the primary key instead of replacing that
                // row.
                result = "UPDATE CFactorLookup SET ";
                result = result + " Crops='" + dbObj.Crops.Replace("'", "''") +  "'";
                result = result + ",YieldGoal='" + dbObj.YieldGoal.Replace("'", "''") +  "'";
                result = result + ",Tillage='" + dbObj.Tillage.Replace("'", "''") +  "'";
                result = result + ",Manure='" + dbObj.Manure.Replace("'", "''") +  "'";
                result = result + ",Slurry='" + dbObj.Slurry.Replace("'", "''") +  "'";
                result = result + ",Bedding='" + dbObj.Bedding.Replace("'", "''") +  "'";
                result = result + ",CFactor=" + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.CFactor);

                result = result + " WHERE (ID='" + dbObj.ID.ToString() + "');";

            }
            catch
            {
                throw;
            }

            return result;
        }

        //Delete Functions

        public static string getSqlDeleteAll()
        {
            // With no WHERE clause this removes every row but keeps the table.
            return "DELETE FROM CFactorLookup";
        }
        public static string getSqlDeleteByID(Object obj)
        {
            return getSqlDeleteByID((SharedDAL.CFactorLookup)obj);
        }
        public static string getSqlDeleteByID(SharedDAL.CFactorLookup dbObj)
        {
            // Only ID is read and Validate is not called, so the entity's other fields need not
            // pass validation for the row to be deleted.
            string result = "";
            try
            {
                result = "DELETE FROM CFactorLookup WHERE (ID='" + dbObj.ID.ToString() + "');";
            }
            catch
            {
                throw;
            }
            return result;
        }

        
    }
}

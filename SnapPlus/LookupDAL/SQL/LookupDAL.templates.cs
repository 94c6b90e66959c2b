/*
 * Builds SQLite statement text for three lookup tables, CropData_Tillage, CropData_TillageSeasons
 * and MiscData_AnimalUnits, with one helper class per table sharing its name with a record class
 * in SnapPlus.LookupDAL. Each helper's constructor packs its static builders into a getSql
 * instance, so a caller can create, fill, update, select from and clear a table through that one
 * object. Values are written straight into the statement text: text columns are quoted with
 * embedded single quotes doubled, numeric columns are bare, and the ID is quoted from its ToString
 * form. Insert and update builders call the record's Validate before building anything. Apart from
 * that getSql instance, the classes hold no state.
 */
using System;
using System.Collections.Generic;
using System.Dynamic;
using System.Linq;
using System.Text;
using System.Data.SQLite;
using System.Data.SqlClient;
using SnapPlus.SQL;



namespace SnapPlus.LookupDAL.SQL
{
    /// <summary>
    /// Holds the SQL text builders for the CropData_Tillage table, with columns ID, Season, Abbr
    /// and Name. Every member except SqlItem is static, so statements can be built without creating
    /// an instance.
    /// </summary>
    public class CropData_Tillage
    {
        #region Common Sql

        /// <summary>
        /// Backing field for SqlItem. The constructor sets it, and the public setter can replace
        /// it.
        /// </summary>
        private getSql _sqlItem;
        public getSql SqlItem { get { return _sqlItem; } set { _sqlItem = value; } }

        public CropData_Tillage()
        {
            // Binds each static builder to the matching getSql member. Where several overloads
            // exist, the compiler picks the one that fits that member's delegate type. CommandText
            // is copied here as a string value at construction, not bound as a method.
            SqlItem = new getSql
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
        /// Selects every column with *, so rows come back in table definition order: ID, Season,
        /// Abbr, Name.
        /// </summary>
        public static string CommandText
        {
			get
			{
                    return "SELECT * FROM CropData_Tillage";
			}
		}
		public static string getSqlCreate()
		{
			// IF NOT EXISTS lets this run against a database that already has the table without
			// failing. The primary key on ID is what lets the INSERT OR REPLACE builders below
			// overwrite a row with the same ID instead of adding a second one.
			return "" +
				   "CREATE TABLE IF NOT EXISTS CropData_Tillage (" +
				   "ID Guid," +
				   "Season Integer," +
				   "Abbr Text," +
				   "Name Text," +
				   "CONSTRAINT pk_ID \tPRIMARY KEY (ID)" +
				   ");" +
				   "";
		}
		public static string getSqlOrderBy()
		{
			// An empty string, so this table contributes no ordering text.
			return "";
		}

		public static string getSqlInsert(object obj)
		{
			string sql = "";
			// Dispatches on the exact runtime type, either a single record or a List of records.
			// Anything else falls through and returns an empty string, including a type derived
			// from either. A null obj throws at GetType.
			Type objType = obj.GetType();
            if (objType.Equals(typeof(SnapPlus.LookupDAL.CropData_Tillage)))
            {
                sql = getSqlInsert((SnapPlus.LookupDAL.CropData_Tillage)obj);
            }
            else if (objType.Equals(typeof(List<SnapPlus.LookupDAL.CropData_Tillage>)))
            {
                sql = getSqlInsert((List<SnapPlus.LookupDAL.CropData_Tillage>)obj);
            }
			return sql;
		}
        public static string getSqlInsert(List<SnapPlus.LookupDAL.CropData_Tillage> dbObjs)
        {
            // Capacity hint only: 200 characters, or 2048 when the list holds more than 200
            // records. For example, 250 records start at 2048, and the builder grows past either
            // size as needed. An empty list returns an empty string.
            int SBInitSize = 200;
            if (dbObjs.Count > SBInitSize) { SBInitSize = 2048; }
            StringBuilder s = new StringBuilder("", SBInitSize);
            foreach (SnapPlus.LookupDAL.CropData_Tillage o in dbObjs)
            {
                // Each record becomes its own complete statement ending in a semicolon, so the
                // result is a batch of statements in list order.
                s.Append(getSqlInsert(o, o.IsDirty));
            }
            return s.ToString();
        }
		public static string getSqlInsert(SnapPlus.LookupDAL.CropData_Tillage dbObj)
		{
			string sql = "";
			// Validate runs before any text is built, so whatever it throws reaches the caller and
			// no statement is produced.
			dbObj.Validate();
			try
			{
				// SQLite's INSERT OR REPLACE deletes any row whose ID conflicts before inserting,
				// so this one statement both adds new records and overwrites existing ones.
				sql = "INSERT OR REPLACE INTO CropData_Tillage";
					sql += " (ID"
							+ ",Season"
							+ ",Abbr"
							+ ",Name"
							+ ")";
					sql += " VALUES (";
					sql += " '" + dbObj.ID.ToString() + "'";
					// Season is written as an unquoted numeric literal, unlike the quoted ID
					// before it.
					sql += "," + dbObj.Season.ToString() + "";
					// Doubling single quotes keeps the value inside its literal, so Farmer's Mix
					// becomes 'Farmer''s Mix'. A null Abbr or Name throws NullReferenceException
					// at Replace, and the catch passes it on unchanged.
					sql += ",'" + dbObj.Abbr.Replace("'", "''") + "'";
					sql += ",'" + dbObj.Name.Replace("'", "''") + "'";
					sql += ");";
			}
			catch { throw; }
			return sql;
		}
		/// <summary>
		/// Produces the same statement as the single-argument overload. The list overload calls
		/// this one, passing each record's IsDirty value.
		/// </summary>
		public static string getSqlInsert(SnapPlus.LookupDAL.CropData_Tillage dbObj, bool IsDirty)
		{
			string sql = "";
			dbObj.Validate();
			try
			{
				sql = "INSERT OR REPLACE INTO CropData_Tillage";
					sql += " (ID"
							+ ",Season"
							+ ",Abbr"
							+ ",Name"
							+ ")";
					sql += " VALUES (";
					sql += " '" + dbObj.ID.ToString() + "'";
					sql += "," + dbObj.Season.ToString() + "";
					sql += ",'" + dbObj.Abbr.Replace("'", "''") + "'";
					sql += ",'" + dbObj.Name.Replace("'", "''") + "'";
					sql += ");";
			}
			catch { throw; }
			return sql;
		}
		public static string getSqlUpdateWhere(
				object obj, string WhereSql)
		{
			// Casts without a type check, so any argument that is not a CropData_Tillage throws
			// InvalidCastException.
			return getSqlUpdateWhere((SnapPlus.LookupDAL.CropData_Tillage)obj, WhereSql);
		}
		public static string getSqlUpdateWhere(
				SnapPlus.LookupDAL.CropData_Tillage dbObj, string WhereSql)
		{
			string sql = "";
			dbObj.Validate();
			// Normalizes the caller's clause. Blank text falls back to matching this record's ID.
			// Text that lacks the word where anywhere, compared case-insensitively, gets WHERE put
			// in front. A leading space and a trailing semicolon are then added. For example,
			// Season=2 becomes " WHERE Season=2;". A null WhereSql throws at Trim.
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
				// The SET list leaves out ID, so this statement never changes a row's key.
				sql = "UPDATE CropData_Tillage SET ";
					sql += " Season=" + dbObj.Season.ToString() + "";
					sql += ",Abbr='" + dbObj.Abbr.Replace("'", "''") + "'";
					sql += ",Name='" + dbObj.Name.Replace("'", "''") + "'";
				sql += WhereSql;
			}
			catch { throw; }
			return sql;
		}

		public static string getSqlUpdateByID(object obj)
		{
			return getSqlUpdateByID((SnapPlus.LookupDAL.CropData_Tillage)obj);
		}
		public static string getSqlUpdateByID(SnapPlus.LookupDAL.CropData_Tillage dbObj)
		{
			string sql = "";
			// Validated like the insert path. The WHERE clause is fixed to this record's ID, so
			// with the primary key at most one row changes.
			dbObj.Validate();
			try
			{
				sql = "UPDATE CropData_Tillage SET ";
					sql += " Season=" + dbObj.Season.ToString() + "";
					sql += ",Abbr='" + dbObj.Abbr.Replace("'", "''") + "'";
					sql += ",Name='" + dbObj.Name.Replace("'", "''") + "'";
					sql += " WHERE (ID='" + dbObj.ID.ToString() + "');";
			}
			catch { throw; }
			return sql;
		}

        public static string getSqlDeleteAll()
        {
            // Removes every row but keeps the table. Unlike the per-row statements, this one has
            // no trailing semicolon.
            return "DELETE FROM CropData_Tillage";
        }
        public static string getSqlDeleteByID(object obj)
        {
            return getSqlDeleteByID((SnapPlus.LookupDAL.CropData_Tillage)obj);
        }
        /// <summary>
        /// Unlike insert and update, delete skips Validate and reads only ID; a null dbObj throws
        /// there.
        /// </summary>
        public static string getSqlDeleteByID(SnapPlus.LookupDAL.CropData_Tillage dbObj)
        {
            string sql = "";
            try
            {
                sql = "DELETE FROM CropData_Tillage WHERE (ID='" + dbObj.ID.ToString() + "');";
            }
            catch { throw; }
            return sql;
        }
        #endregion
    }

    /// <summary>
    /// The same set of builders as CropData_Tillage, for the CropData_TillageSeasons table with
    /// columns ID, Code and TillageSeasons.
    /// </summary>
    public class CropData_TillageSeasons
    {
        #region Common Sql

        private getSql _sqlItem;
        public getSql SqlItem { get { return _sqlItem; } set { _sqlItem = value; } }

        public CropData_TillageSeasons()
        {
            // Wired the same way as the CropData_Tillage constructor, with each getSql member
            // bound to this class's overload of the matching builder.
            SqlItem = new getSql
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
        public static string CommandText
        {
			get
			{
                    return "SELECT * FROM CropData_TillageSeasons";
			}
		}
		public static string getSqlCreate()
		{
			// The same idempotent create as CropData_Tillage. The primary key on ID again backs
			// the INSERT OR REPLACE below.
			return "" +
				   "CREATE TABLE IF NOT EXISTS CropData_TillageSeasons (" +
				   "ID Guid," +
				   "Code Integer," +
				   "TillageSeasons Text," +
				   "CONSTRAINT pk_ID \tPRIMARY KEY (ID)" +
				   ");" +
				   "";
		}
		public static string getSqlOrderBy()
		{
			return "";
		}

		public static string getSqlInsert(object obj)
		{
			string sql = "";
			// Same exact-type dispatch. An unmatched type returns an empty string, and null throws
			// at GetType.
			Type objType = obj.GetType();
            if (objType.Equals(typeof(SnapPlus.LookupDAL.CropData_TillageSeasons)))
            {
                sql = getSqlInsert((SnapPlus.LookupDAL.CropData_TillageSeasons)obj);
            }
            else if (objType.Equals(typeof(List<SnapPlus.LookupDAL.CropData_TillageSeasons>)))
            {
                sql = getSqlInsert((List<SnapPlus.LookupDAL.CropData_TillageSeasons>)obj);
            }
			return sql;
		}
        public static string getSqlInsert(List<SnapPlus.LookupDAL.CropData_TillageSeasons> dbObjs)
        {
            // Same capacity rule: 200 characters, or 2048 once the list holds more than 200
            // records.
            int SBInitSize = 200;
            if (dbObjs.Count > SBInitSize) { SBInitSize = 2048; }
            StringBuilder s = new StringBuilder("", SBInitSize);
            foreach (SnapPlus.LookupDAL.CropData_TillageSeasons o in dbObjs)
            {
                s.Append(getSqlInsert(o, o.IsDirty));
            }
            return s.ToString();
        }
		public static string getSqlInsert(SnapPlus.LookupDAL.CropData_TillageSeasons dbObj)
		{
			string sql = "";
			// Validate runs first, so its exceptions stop the build.
			dbObj.Validate();
			try
			{
				sql = "INSERT OR REPLACE INTO CropData_TillageSeasons";
					sql += " (ID"
							+ ",Code"
							+ ",TillageSeasons"
							+ ")";
					sql += " VALUES (";
					sql += " '" + dbObj.ID.ToString() + "'";
					// Code is inlined bare as a number. TillageSeasons is quoted with its single
					// quotes doubled, and a null value throws at Replace.
					sql += "," + dbObj.Code.ToString() + "";
					sql += ",'" + dbObj.TillageSeasons.Replace("'", "''") + "'";
					sql += ");";
			}
			catch { throw; }
			return sql;
		}
		/// <summary>
		/// Same statement as the single-argument overload. It is reached from the list overload
		/// with each record's IsDirty value.
		/// </summary>
		public static string getSqlInsert(SnapPlus.LookupDAL.CropData_TillageSeasons dbObj, bool IsDirty)
		{
			string sql = "";
			dbObj.Validate();
			try
			{
				sql = "INSERT OR REPLACE INTO CropData_TillageSeasons";
					sql += " (ID"
							+ ",Code"
							+ ",TillageSeasons"
							+ ")";
					sql += " VALUES (";
					sql += " '" + dbObj.ID.ToString() + "'";
					sql += "," + dbObj.Code.ToString() + "";
					sql += ",'" + dbObj.TillageSeasons.Replace("'", "''") + "'";
					sql += ");";
			}
			catch { throw; }
			return sql;
		}
		public static string getSqlUpdateWhere(
				object obj, string WhereSql)
		{
			// Unchecked cast, so a wrong argument type throws InvalidCastException.
			return getSqlUpdateWhere((SnapPlus.LookupDAL.CropData_TillageSeasons)obj, WhereSql);
		}
		public static string getSqlUpdateWhere(
				SnapPlus.LookupDAL.CropData_TillageSeasons dbObj, string WhereSql)
		{
			string sql = "";
			dbObj.Validate();
			// Same clause rules as in CropData_Tillage. For example, Code=1 becomes " WHERE
			// Code=1;", and a blank clause targets this record's ID.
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
				// Only Code and TillageSeasons are set, so the key stays as it was.
				sql = "UPDATE CropData_TillageSeasons SET ";
					sql += " Code=" + dbObj.Code.ToString() + "";
					sql += ",TillageSeasons='" + dbObj.TillageSeasons.Replace("'", "''") + "'";
				sql += WhereSql;
			}
			catch { throw; }
			return sql;
		}

		public static string getSqlUpdateByID(object obj)
		{
			return getSqlUpdateByID((SnapPlus.LookupDAL.CropData_TillageSeasons)obj);
		}
		public static string getSqlUpdateByID(SnapPlus.LookupDAL.CropData_TillageSeasons dbObj)
		{
			string sql = "";
			dbObj.Validate();
			try
			{
				sql = "UPDATE CropData_TillageSeasons SET ";
					sql += " Code=" + dbObj.Code.ToString() + "";
					sql += ",TillageSeasons='" + dbObj.TillageSeasons.Replace("'", "''") + "'";
					// Fixed to this record's ID, so it touches at most the one matching row.
					sql += " WHERE (ID='" + dbObj.ID.ToString() + "');";
			}
			catch { throw; }
			return sql;
		}

        public static string getSqlDeleteAll()
        {
            // Clears every row but keeps the table.
            return "DELETE FROM CropData_TillageSeasons";
        }
        public static string getSqlDeleteByID(object obj)
        {
            return getSqlDeleteByID((SnapPlus.LookupDAL.CropData_TillageSeasons)obj);
        }
        /// <summary>
        /// No Validate here; only ID is read.
        /// </summary>
        public static string getSqlDeleteByID(SnapPlus.LookupDAL.CropData_TillageSeasons dbObj)
        {
            string sql = "";
            try
            {
                sql = "DELETE FROM CropData_TillageSeasons WHERE (ID='" + dbObj.ID.ToString() + "');";
            }
            catch { throw; }
            return sql;
        }
        #endregion
    }

    /// <summary>
    /// The same builders for the MiscData_AnimalUnits table, keyed by ID. It has four text columns,
    /// AnimalGroup, AnimalName, AnimalLabel and AnimalType, and two Real columns, EqFactorNR243 and
    /// EqFactorFederal.
    /// </summary>
    public class MiscData_AnimalUnits
    {
        #region Common Sql

        private getSql _sqlItem;
        public getSql SqlItem { get { return _sqlItem; } set { _sqlItem = value; } }

        public MiscData_AnimalUnits()
        {
            // Wired like the other two constructors, with overloads chosen by each getSql member's
            // delegate type.
            SqlItem = new getSql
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
        public static string CommandText
        {
			get
			{
                    return "SELECT * FROM MiscData_AnimalUnits";
			}
		}
		public static string getSqlCreate()
		{
			// Declares the two factor columns as Real. The insert and update builders write them
			// as bare numbers through ToSQLiteRealString.
			return "" +
				   "CREATE TABLE IF NOT EXISTS MiscData_AnimalUnits (" +
				   "ID Guid," +
				   "AnimalGroup Text," +
				   "AnimalName Text," +
				   "AnimalLabel Text," +
				   "EqFactorNR243 Real," +
				   "EqFactorFederal Real," +
				   "AnimalType Text," +
				   "CONSTRAINT pk_ID \tPRIMARY KEY (ID)" +
				   ");" +
				   "";
		}
		public static string getSqlOrderBy()
		{
			return "";
		}

		public static string getSqlInsert(object obj)
		{
			string sql = "";
			// Exact-type dispatch as above. Anything other than the record or a List of records
			// yields an empty string.
			Type objType = obj.GetType();
            if (objType.Equals(typeof(SnapPlus.LookupDAL.MiscData_AnimalUnits)))
            {
                sql = getSqlInsert((SnapPlus.LookupDAL.MiscData_AnimalUnits)obj);
            }
            else if (objType.Equals(typeof(List<SnapPlus.LookupDAL.MiscData_AnimalUnits>)))
            {
                sql = getSqlInsert((List<SnapPlus.LookupDAL.MiscData_AnimalUnits>)obj);
            }
			return sql;
		}
        public static string getSqlInsert(List<SnapPlus.LookupDAL.MiscData_AnimalUnits> dbObjs)
        {
            int SBInitSize = 200;
            // Capacity hint: 200 characters, or 2048 above 200 records. The loop below adds one
            // statement per record.
            if (dbObjs.Count > SBInitSize) { SBInitSize = 2048; }
            StringBuilder s = new StringBuilder("", SBInitSize);
            foreach (SnapPlus.LookupDAL.MiscData_AnimalUnits o in dbObjs)
            {
                s.Append(getSqlInsert(o, o.IsDirty));
            }
            return s.ToString();
        }
		public static string getSqlInsert(SnapPlus.LookupDAL.MiscData_AnimalUnits dbObj)
		{
			string sql = "";
			// Validation comes first, before any of the seven values is read.
			dbObj.Validate();
			try
			{
				sql = "INSERT OR REPLACE INTO MiscData_AnimalUnits";
					sql += " (ID"
							+ ",AnimalGroup"
							+ ",AnimalName"
							+ ",AnimalLabel"
							+ ",EqFactorNR243"
							+ ",EqFactorFederal"
							+ ",AnimalType"
							+ ")";
					sql += " VALUES (";
					sql += " '" + dbObj.ID.ToString() + "'";
					sql += ",'" + dbObj.AnimalGroup.Replace("'", "''") + "'";
					sql += ",'" + dbObj.AnimalName.Replace("'", "''") + "'";
					sql += ",'" + dbObj.AnimalLabel.Replace("'", "''") + "'";
					// Both factors go through ToSQLiteRealString and are written without quotes.
					// Every other value except ID is quoted text with doubled single quotes, and a
					// null text field throws at Replace.
					sql += "," + dbObj.EqFactorNR243.ToSQLiteRealString() + "";
					sql += "," + dbObj.EqFactorFederal.ToSQLiteRealString() + "";
					sql += ",'" + dbObj.AnimalType.Replace("'", "''") + "'";
					sql += ");";
			}
			catch { throw; }
			return sql;
		}
		/// <summary>
		/// Same statement as the single-argument overload. The list overload calls this one with
		/// each record's IsDirty value.
		/// </summary>
		public static string getSqlInsert(SnapPlus.LookupDAL.MiscData_AnimalUnits dbObj, bool IsDirty)
		{
			string sql = "";
			dbObj.Validate();
			try
			{
				sql = "INSERT OR REPLACE INTO MiscData_AnimalUnits";
					sql += " (ID"
							+ ",AnimalGroup"
							+ ",AnimalName"
							+ ",AnimalLabel"
							+ ",EqFactorNR243"
							+ ",EqFactorFederal"
							+ ",AnimalType"
							+ ")";
					sql += " VALUES (";
					sql += " '" + dbObj.ID.ToString() + "'";
					sql += ",'" + dbObj.AnimalGroup.Replace("'", "''") + "'";
					sql += ",'" + dbObj.AnimalName.Replace("'", "''") + "'";
					sql += ",'" + dbObj.AnimalLabel.Replace("'", "''") + "'";
					sql += "," + dbObj.EqFactorNR243.ToSQLiteRealString() + "";
					sql += "," + dbObj.EqFactorFederal.ToSQLiteRealString() + "";
					sql += ",'" + dbObj.AnimalType.Replace("'", "''") + "'";
					sql += ");";
			}
			catch { throw; }
			return sql;
		}
		public static string getSqlUpdateWhere(
				object obj, string WhereSql)
		{
			// Unchecked cast to MiscData_AnimalUnits.
			return getSqlUpdateWhere((SnapPlus.LookupDAL.MiscData_AnimalUnits)obj, WhereSql);
		}
		public static string getSqlUpdateWhere(
				SnapPlus.LookupDAL.MiscData_AnimalUnits dbObj, string WhereSql)
		{
			string sql = "";
			dbObj.Validate();
			// Same clause rules: blank text matches this record's ID, and text without where gets
			// WHERE prefixed. A space and a semicolon are then wrapped around it.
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
				// Overwrites all six non-key columns and leaves ID unchanged.
				sql = "UPDATE MiscData_AnimalUnits SET ";
					sql += " AnimalGroup='" + dbObj.AnimalGroup.Replace("'", "''") + "'";
					sql += ",AnimalName='" + dbObj.AnimalName.Replace("'", "''") + "'";
					sql += ",AnimalLabel='" + dbObj.AnimalLabel.Replace("'", "''") + "'";
					sql += ",EqFactorNR243=" + dbObj.EqFactorNR243.ToSQLiteRealString() + "";
					sql += ",EqFactorFederal=" + dbObj.EqFactorFederal.ToSQLiteRealString() + "";
					sql += ",AnimalType='" + dbObj.AnimalType.Replace("'", "''") + "'";
				sql += WhereSql;
			}
			catch { throw; }
			return sql;
		}

		public static string getSqlUpdateByID(object obj)
		{
			return getSqlUpdateByID((SnapPlus.LookupDAL.MiscData_AnimalUnits)obj);
		}
		public static string getSqlUpdateByID(SnapPlus.LookupDAL.MiscData_AnimalUnits dbObj)
		{
			string sql = "";
			dbObj.Validate();
			try
			{
				sql = "UPDATE MiscData_AnimalUnits SET ";
					sql += " AnimalGroup='" + dbObj.AnimalGroup.Replace("'", "''") + "'";
					sql += ",AnimalName='" + dbObj.AnimalName.Replace("'", "''") + "'";
					sql += ",AnimalLabel='" + dbObj.AnimalLabel.Replace("'", "''") + "'";
					sql += ",EqFactorNR243=" + dbObj.EqFactorNR243.ToSQLiteRealString() + "";
					sql += ",EqFactorFederal=" + dbObj.EqFactorFederal.ToSQLiteRealString() + "";
					sql += ",AnimalType='" + dbObj.AnimalType.Replace("'", "''") + "'";
					// Limited to this record's ID.
					sql += " WHERE (ID='" + dbObj.ID.ToString() + "');";
			}
			catch { throw; }
			return sql;
		}

        public static string getSqlDeleteAll()
        {
            // Clears every row but keeps the table.
            return "DELETE FROM MiscData_AnimalUnits";
        }
        public static string getSqlDeleteByID(object obj)
        {
            return getSqlDeleteByID((SnapPlus.LookupDAL.MiscData_AnimalUnits)obj);
        }
        /// <summary>
        /// Skips Validate. A null dbObj throws when ID is read.
        /// </summary>
        public static string getSqlDeleteByID(SnapPlus.LookupDAL.MiscData_AnimalUnits dbObj)
        {
            string sql = "";
            try
            {
                sql = "DELETE FROM MiscData_AnimalUnits WHERE (ID='" + dbObj.ID.ToString() + "');";
            }
            catch { throw; }
            return sql;
        }
        #endregion
    }
}

/*
 * Generates SQLite statement text for the SoilsData_R2Soils table, which has 24 columns: the ID
 * key plus soil location, classification, erosion factor and utility flag fields. The methods only
 * build strings and never execute them. The constructor bundles the builders into a getSql value
 * exposed through SqlItem. Object-typed insert, update and delete entry points cast or type-check,
 * then delegate to the typed overloads. Every column list, VALUES list and SET list follows the
 * order of the CREATE statement, so adding or removing a column means editing the create, both
 * insert builders and both update builders together.
 */
namespace SnapPlus.LookupDAL.SQL
{
	using System;
    using System.Collections.Generic;
	using System.ComponentModel;
	using System.Text;
   using System.Xml.Serialization;
    using SnapPlus.SQL;
	
	public class SoilsData_R2Soils
	{
        /// <summary>
        /// Backing field for SqlItem, set once by the constructor.
        /// </summary>
        getSql _sqlItem;

        public SoilsData_R2Soils()
        {
            // Builds a getSql whose delegate-like members point to this class's static builders.
            // The instance adds no state of its own, so any instance yields the same SQL.
            SqlItem = new getSql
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

        #region getSql
        public getSql SqlItem
        {
            get { return _sqlItem; }
            set { _sqlItem = value; }
        }

		/// <summary>
		/// Selects all 24 columns; callers get no ORDER BY because getSqlOrderBy returns empty
		/// text.
		/// </summary>
		public static string CommandText
		{
			get
			{
				return @"SELECT * FROM SoilsData_R2Soils";
			}
		}

        /// <summary>
        /// IF NOT EXISTS makes the create repeatable against an existing database. The declared
        /// types matter to SQLite only as affinity names, and the builders write Integer and Real
        /// columns as unquoted literals and Text and Guid columns as quoted ones.
        /// </summary>
        public static string getSqlCreate()
        {
            string sql = "";

            sql += "CREATE TABLE IF NOT EXISTS SoilsData_R2Soils (";
            sql += "ID Guid,"; // GUID
            sql += "StateAbbr Text,"; // State Abbreviation
            sql += "StateName Text,"; // State Name
            sql += "County Text,"; // County
            sql += "Zone Integer,"; // Zone
            sql += "MapSymbol Text,"; // MapSymbol
            sql += "SeriesName Text,"; // SeriesName
            sql += "Slope Real,"; // Slope
            sql += "SlopeLength Real,"; // SlopeLength
            sql += "Texture Text,"; // Texture
            sql += "TechNoteRestrictions Text,"; // TechNoteRestrictions
            sql += "TechNoteRestrictionsCAFO Text,"; // TechNoteRestrictions specific to CAFOs
            sql += "R2String Text,"; // R2 String
            sql += "T Real,"; // T
            sql += "K Real,"; // K
            sql += "Factor Real,"; // Factor
            sql += "LS Real,"; // LS
            sql += "ErosionSensitivity Real,"; // Erosion Sensitivity
            sql += "ComponentKey Integer,"; // Component
            sql += "MapUnitKey Integer,"; // Map Unit
            // bedrock5ft and shalsilurian are declared Integer, and the builders write them
            // unquoted through ToString.
            sql += "bedrock5ft Integer,"; // utility field to indicate bedrock 5ft boolean
            sql += "shalsilurian Integer,"; // utility field to indicate shal_silurian boolean
            sql += "TiledClass Text,"; // utility field to indicate tiled classes
            sql += "HydroClass Text,"; // utility field to indicate hydro classes that need to be considered for sub-surface drains and need more than R2
            // The primary key on ID is what lets INSERT OR REPLACE overwrite an existing row
            // instead of adding a duplicate.
            sql += "CONSTRAINT pk_ID \tPRIMARY KEY (ID))";
            sql += ";";

            return sql;
        }

        /// <summary>
        /// No ordering is supplied for this table, so the result order is whatever SQLite returns.
        /// </summary>
        public static string getSqlOrderBy()
        {
            string orderby = "";
            return orderby;
        }
		
		/// <summary>
		/// Dispatches on the exact runtime type: one SoilsData_R2Soils gives one statement, a
		/// List&lt;SoilsData_R2Soils&gt; gives a batch, and anything else gives an empty string. A
		/// null argument throws on GetType.
		/// </summary>
		public static string getSqlInsert(object obj)
		{
			string sql = "";
			Type type = obj.GetType();
			
			if (type.Equals(typeof(SnapPlus.LookupDAL.SoilsData_R2Soils)))
			{
				sql = getSqlInsert((SnapPlus.LookupDAL.SoilsData_R2Soils)obj);
			}
			else if (type.Equals(typeof(List<SnapPlus.LookupDAL.SoilsData_R2Soils>)))
			{
				sql = getSqlInsert((List<SnapPlus.LookupDAL.SoilsData_R2Soils>)obj);
			}
						
			// The caller receives an empty string when neither type matched, and no exception is
			// raised in that case.
			return sql;
		}

        /// <summary>
        /// Builds one script of concatenated INSERT OR REPLACE statements, one per element, in list
        /// order. An empty list returns an empty string.
        /// </summary>
        public static string getSqlInsert(List<SnapPlus.LookupDAL.SoilsData_R2Soils> dbObjs)
        {
            // Initial capacity is 200, raised to 2048 when there are more than 200 items. For
            // example, 10 items start at 200 and 5000 items start at 2048, and the builder then
            // grows on its own.
            int typicalBuilder = 200;
            if (dbObjs.Count > typicalBuilder)
                typicalBuilder = 2048; // used for large table population can be up to 70k records

            StringBuilder sb = new StringBuilder("",typicalBuilder);

            // Each item goes through Validate inside the per-item builder, so the first item that
            // fails stops the batch and no partial script is returned.
            foreach (var o in dbObjs)
            {
                sb.Append(getSqlInsert(o,o.IsDirty));
            }
            return sb.ToString();
        }
		
        /// <summary>
        /// Generates INSERT Sql for SoilsData_R2Soils object
        /// </summary>
        /// <param name="dbObj">SoilsData_R2Soils object</param>
        /// <returns>INSERT Sql</returns>
        public static string getSqlInsert(SnapPlus.LookupDAL.SoilsData_R2Soils dbObj)
        {
            string sql = "";
            // Validation happens before any string work, so its exceptions surface before any SQL
            // is assembled.
            dbObj.Validate();
            try
            {
                // INSERT OR REPLACE makes this an upsert keyed on ID: an existing row with the
                // same ID is replaced as a whole.
                sql = "INSERT OR REPLACE INTO SoilsData_R2Soils";
                // This column order must match the value order appended below; there are 24 names
                // and 24 values.
                sql += " (ID,StateAbbr,StateName,County,Zone,MapSymbol,SeriesName,Slope,SlopeLength,Texture,TechNoteRestrictions,TechNoteRestrictionsCAFO,R2String,T,K,Factor,LS,ErosionSensitivity,ComponentKey,MapUnitKey,bedrock5ft,shalsilurian,TiledClass,HydroClass)";
                sql += " VALUES (";
                // The Guid is written in its default string form inside quotes.
                sql += " '" + dbObj.ID.ToString() + "'";
                // Each text field has single quotes doubled so the value stays one SQL literal;
                // for example, it's becomes 'it''s'. A null text property makes Replace throw, and
                // no SQL is returned.
                sql += ",'" + dbObj.StateAbbr.Replace("'", "''") + "'";
                sql += ",'" + dbObj.StateName.Replace("'", "''") + "'";
                sql += ",'" + dbObj.County.Replace("'", "''") + "'";
                // Zone is written without quotes, matching its Integer column.
                sql += "," + dbObj.Zone.ToString();
                sql += ",'" + dbObj.MapSymbol.Replace("'", "''") + "'";
                sql += ",'" + dbObj.SeriesName.Replace("'", "''") + "'";
                // Real columns go through SQLiteRealString in the inserts and in the updates below;
                // keep both in mind when changing number formatting.
                sql += "," + SQLiteRealString.ToSQLiteRealString(dbObj.Slope);
                // SlopeLength is a Real column and uses the same formatter as Slope.
                sql += "," + SQLiteRealString.ToSQLiteRealString(dbObj.SlopeLength);
                // Texture and the three text fields after it are quoted and escaped the same way
                // as the location fields.
                sql += ",'" + dbObj.Texture.Replace("'", "''") + "'";
                sql += ",'" + dbObj.TechNoteRestrictions.Replace("'", "''") + "'";
                sql += ",'" + dbObj.TechNoteRestrictionsCAFO.Replace("'", "''") + "'";
                sql += ",'" + dbObj.R2String.Replace("'", "''") + "'";
                // T, K, Factor, LS and ErosionSensitivity are all Real columns, and each goes
                // through the same formatter.
                sql += "," + SQLiteRealString.ToSQLiteRealString(dbObj.T);
                sql += "," + SQLiteRealString.ToSQLiteRealString(dbObj.K);
                sql += "," + SQLiteRealString.ToSQLiteRealString(dbObj.Factor);
                sql += "," + SQLiteRealString.ToSQLiteRealString(dbObj.LS);
                sql += "," + SQLiteRealString.ToSQLiteRealString(dbObj.ErosionSensitivity);
                // The two key fields are written unquoted through ToString, matching their Integer
                // columns.
                sql += "," + dbObj.ComponentKey.ToString();
                sql += "," + dbObj.MapUnitKey.ToString();
                // Both utility flags are written with ToString and no quotes, so the column
                // receives whatever text their type produces.
                sql += "," + dbObj.bedrock5ft.ToString();
                sql += "," + dbObj.shalsilurian.ToString();
                sql += ",'" + dbObj.TiledClass.Replace("'", "''") + "'";
                sql += ",'" + dbObj.HydroClass.Replace("'", "''") + "'";
                // Closes the VALUES list; the trailing semicolon lets the list overload join
                // statements without adding separators.
                sql += ");";
            }
            catch
            {
                throw;
            }
            return sql;
        }

        /// <summary>
        /// Generates INSERT Sql for SoilsData_R2Soils object
        /// </summary>
        /// <param name="dbObj">SoilsData_R2Soils object</param>
        /// <returns>INSERT Sql</returns>
        public static string getSqlInsert(SnapPlus.LookupDAL.SoilsData_R2Soils dbObj,bool IsDirty)
        {
            string sql = "";
            // The list overload calls this version for every element. It validates first and then
            // emits the same 24-column statement as the single-argument overload.
            dbObj.Validate();
            try
            {
                // Keep this column and value list identical to the one above, or single and batch
                // inserts will write different data.
                sql = "INSERT OR REPLACE INTO SoilsData_R2Soils";
                sql += " (ID,StateAbbr,StateName,County,Zone,MapSymbol,SeriesName,Slope,SlopeLength,Texture,TechNoteRestrictions,TechNoteRestrictionsCAFO,R2String,T,K,Factor,LS,ErosionSensitivity,ComponentKey,MapUnitKey,bedrock5ft,shalsilurian,TiledClass,HydroClass)";
                sql += " VALUES (";
                sql += " '" + dbObj.ID.ToString() + "'";
                sql += ",'" + dbObj.StateAbbr.Replace("'", "''") + "'";
                sql += ",'" + dbObj.StateName.Replace("'", "''") + "'";
                sql += ",'" + dbObj.County.Replace("'", "''") + "'";
                sql += "," + dbObj.Zone.ToString();
                sql += ",'" + dbObj.MapSymbol.Replace("'", "''") + "'";
                sql += ",'" + dbObj.SeriesName.Replace("'", "''") + "'";
                sql += "," + SQLiteRealString.ToSQLiteRealString(dbObj.Slope);
                sql += "," + SQLiteRealString.ToSQLiteRealString(dbObj.SlopeLength);
                sql += ",'" + dbObj.Texture.Replace("'", "''") + "'";
                sql += ",'" + dbObj.TechNoteRestrictions.Replace("'", "''") + "'";
                sql += ",'" + dbObj.TechNoteRestrictionsCAFO.Replace("'", "''") + "'";
                sql += ",'" + dbObj.R2String.Replace("'", "''") + "'";
                sql += "," + SQLiteRealString.ToSQLiteRealString(dbObj.T);
                sql += "," + SQLiteRealString.ToSQLiteRealString(dbObj.K);
                sql += "," + SQLiteRealString.ToSQLiteRealString(dbObj.Factor);
                sql += "," + SQLiteRealString.ToSQLiteRealString(dbObj.LS);
                sql += "," + SQLiteRealString.ToSQLiteRealString(dbObj.ErosionSensitivity);
                sql += "," + dbObj.ComponentKey.ToString();
                sql += "," + dbObj.MapUnitKey.ToString();
                sql += "," + dbObj.bedrock5ft.ToString();
                sql += "," + dbObj.shalsilurian.ToString();
                sql += ",'" + dbObj.TiledClass.Replace("'", "''") + "'";
                sql += ",'" + dbObj.HydroClass.Replace("'", "''") + "'";
                sql += ");";
            }
            catch
            {
                throw;
            }
            return sql;
        }
		
        /// <summary>
        /// Generates UPDATE Sql for SoilsData_R2Soils object
        /// </summary>
        /// <param name="obj">SoilsData_R2Soils object</param>
        /// <param name="WhereSql">The WHERE Clause for the UPDATE</param>
        /// <returns>UPDATE Sql</returns>
        public static string getSqlUpdateWhere(object obj, string WhereSql)
        {
            // Casts without a type check, so a non-SoilsData_R2Soils argument throws
            // InvalidCastException.
            return getSqlUpdateWhere((SnapPlus.LookupDAL.SoilsData_R2Soils)obj, WhereSql);
        }
		
        /// <summary>
        /// Generates UPDATE Sql for SoilsData_R2Soils object
        /// </summary>
        /// <param name="dbObj">SoilsData_R2Soils object</param>
        /// <param name="WhereSql">The WHERE Clause for the UPDATE</param>
        /// <returns>UPDATE Sql</returns>
        public static string getSqlUpdateWhere(SnapPlus.LookupDAL.SoilsData_R2Soils dbObj, string WhereSql)
        {
            string sql = "";
            // Validate runs before the WHERE text is handled, so an object that fails validation
            // throws even when the clause is supplied.
            dbObj.Validate();

            // Trim throws on a null clause; whitespace-only input becomes empty and takes the ID
            // branch.
            WhereSql = WhereSql.Trim();
            if (WhereSql.Length == 0)
            {
                // With no caller clause, the update targets the row whose ID matches this object.
                WhereSql = "WHERE " + "(ID='" + dbObj.ID.ToString() + "');";
            }
            else
            {
                // This is a case-insensitive substring test, so WHERE is prefixed only when the
                // text contains no form of the word. For example, County='X' becomes WHERE
                // County='X'.
                if (!WhereSql.ToLower().Contains("where"))
                {
                    WhereSql = "WHERE " + WhereSql;
                }
            }
            // The leading space separates the clause from the last SET assignment, and the
            // trailing semicolon ends the statement.
            WhereSql = " " + WhereSql + ";";

            try
            {
                // The SET list covers all 23 non-key columns and leaves ID untouched. A clause
                // that matches many rows gives them all these same values.
                sql = "UPDATE SoilsData_R2Soils SET ";
                // Text values are quoted and have their single quotes doubled, as in the insert
                // builders.
                sql += " StateAbbr='" + dbObj.StateAbbr.Replace("'", "''") + "'";
                sql += ",StateName='" + dbObj.StateName.Replace("'", "''") + "'";
                sql += ",County='" + dbObj.County.Replace("'", "''") + "'";
                sql += ",Zone=" + dbObj.Zone.ToString();
                sql += ",MapSymbol='" + dbObj.MapSymbol.Replace("'", "''") + "'";
                sql += ",SeriesName='" + dbObj.SeriesName.Replace("'", "''") + "'";
                // Real columns are written unquoted through the same formatter as the inserts.
                sql += ",Slope=" + SQLiteRealString.ToSQLiteRealString(dbObj.Slope);
                sql += ",SlopeLength=" + SQLiteRealString.ToSQLiteRealString(dbObj.SlopeLength);
                sql += ",Texture='" + dbObj.Texture.Replace("'", "''") + "'";
                sql += ",TechNoteRestrictions='" + dbObj.TechNoteRestrictions.Replace("'", "''") + "'";
                sql += ",TechNoteRestrictionsCAFO='" + dbObj.TechNoteRestrictionsCAFO.Replace("'", "''") + "'";
                sql += ",R2String='" + dbObj.R2String.Replace("'", "''") + "'";
                sql += ",T=" + SQLiteRealString.ToSQLiteRealString(dbObj.T);
                sql += ",K=" + SQLiteRealString.ToSQLiteRealString(dbObj.K);
                sql += ",Factor=" + SQLiteRealString.ToSQLiteRealString(dbObj.Factor);
                sql += ",LS=" + SQLiteRealString.ToSQLiteRealString(dbObj.LS);
                sql += ",ErosionSensitivity=" + SQLiteRealString.ToSQLiteRealString(dbObj.ErosionSensitivity);
                sql += ",ComponentKey=" + dbObj.ComponentKey.ToString();
                sql += ",MapUnitKey=" + dbObj.MapUnitKey.ToString();
                sql += ",bedrock5ft=" + dbObj.bedrock5ft.ToString();
                sql += ",shalsilurian=" + dbObj.shalsilurian.ToString();
                sql += ",TiledClass='" + dbObj.TiledClass.Replace("'", "''") + "'";
                sql += ",HydroClass='" + dbObj.HydroClass.Replace("'", "''") + "'";
                // The processed clause is appended last, so anything the caller placed in it
                // becomes the statement's tail.
                sql += WhereSql;
            }
            catch
            {
                throw;
            }
            return sql;
        }
		
        /// <summary>
        /// Generates UPDATE Sql for SoilsData_R2Soils object
        /// </summary>
        /// <param name="obj">SoilsData_R2Soils object</param>
        /// <returns>UPDATE Sql</returns>
        public static string getSqlUpdateByID(object obj)
        {
            // An unchecked cast; any other type throws InvalidCastException.
            return getSqlUpdateByID((SnapPlus.LookupDAL.SoilsData_R2Soils)obj);
        }
		
        /// <summary>
        /// Generates UPDATE Sql for SoilsData_R2Soils object
        /// </summary>
        /// <param name="dbObj">SoilsData_R2Soils object</param>
        /// <returns>UPDATE Sql</returns>
        public static string getSqlUpdateByID(SnapPlus.LookupDAL.SoilsData_R2Soils dbObj)
        {
            string sql = "";
            // Validates before building, like the WHERE-based update.
            dbObj.Validate();
            try
            {
                // Writes the same 23 assignments as getSqlUpdateWhere, but always keys on ID.
                sql = "UPDATE SoilsData_R2Soils SET ";
                sql += " StateAbbr='" + dbObj.StateAbbr.Replace("'", "''") + "'";
                sql += ",StateName='" + dbObj.StateName.Replace("'", "''") + "'";
                sql += ",County='" + dbObj.County.Replace("'", "''") + "'";
                sql += ",Zone=" + dbObj.Zone.ToString();
                sql += ",MapSymbol='" + dbObj.MapSymbol.Replace("'", "''") + "'";
                sql += ",SeriesName='" + dbObj.SeriesName.Replace("'", "''") + "'";
                sql += ",Slope=" + SQLiteRealString.ToSQLiteRealString(dbObj.Slope);
                sql += ",SlopeLength=" + SQLiteRealString.ToSQLiteRealString(dbObj.SlopeLength);
                sql += ",Texture='" + dbObj.Texture.Replace("'", "''") + "'";
                sql += ",TechNoteRestrictions='" + dbObj.TechNoteRestrictions.Replace("'", "''") + "'";
                sql += ",TechNoteRestrictionsCAFO='" + dbObj.TechNoteRestrictionsCAFO.Replace("'", "''") + "'";
                sql += ",R2String='" + dbObj.R2String.Replace("'", "''") + "'";
                sql += ",T=" + SQLiteRealString.ToSQLiteRealString(dbObj.T);
                sql += ",K=" + SQLiteRealString.ToSQLiteRealString(dbObj.K);
                sql += ",Factor=" + SQLiteRealString.ToSQLiteRealString(dbObj.Factor);
                sql += ",LS=" + SQLiteRealString.ToSQLiteRealString(dbObj.LS);
                sql += ",ErosionSensitivity=" + SQLiteRealString.ToSQLiteRealString(dbObj.ErosionSensitivity);
                sql += ",ComponentKey=" + dbObj.ComponentKey.ToString();
                sql += ",MapUnitKey=" + dbObj.MapUnitKey.ToString();
                sql += ",bedrock5ft=" + dbObj.bedrock5ft.ToString();
                sql += ",shalsilurian=" + dbObj.shalsilurian.ToString();
                sql += ",TiledClass='" + dbObj.TiledClass.Replace("'", "''") + "'";
                sql += ",HydroClass='" + dbObj.HydroClass.Replace("'", "''") + "'";
                // Matches one row at most because ID is the primary key; if no row has this ID,
                // nothing changes.
                sql += " WHERE " + "(ID='" + dbObj.ID.ToString() + "');";
            }
            catch
            {
                throw;
            }
            return sql;
        }
		
		public static string getSqlDeleteAll()
        {
            string sql = "";
            // No WHERE clause, so every row in the table is removed; this builder adds no trailing
            // semicolon.
            sql = "DELETE FROM SoilsData_R2Soils";
            return sql;
        }
		
        /// <summary>
        /// Generates DELETE Sql for SoilsData_R2Soils object
        /// </summary>
        /// <param name="obj">SoilsData_R2Soils object</param>
        /// <returns>DELETE Sql</returns>
        public static string getSqlDeleteByID(object obj)
        {
            // Casts without checking; a wrong type throws InvalidCastException.
            return getSqlDeleteByID((SnapPlus.LookupDAL.SoilsData_R2Soils)obj);
        }
		
        /// <summary>
        /// Generates DELETE Sql for SoilsData_R2Soils object
        /// </summary>
        /// <param name="dbObj">SoilsData_R2Soils object</param>
        /// <returns>DELETE Sql</returns>
        public static string getSqlDeleteByID(SnapPlus.LookupDAL.SoilsData_R2Soils dbObj)
        {
            // Delete does not call Validate; only ID is read, so other property values do not
            // matter here.
            string sql = "";
            try
            {
                // Removes at most the one row whose ID equals this object's ID.
                sql = "DELETE FROM SoilsData_R2Soils WHERE " + "(ID='" + dbObj.ID.ToString() + "');";
            }
            catch
            {
                throw;
            }
            return sql;
        }
		
        #endregion
	}
}

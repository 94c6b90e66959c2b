using System;
using System.Text;
using SnapPlus.Utility;
using DejaVu.Collections.Generic;

namespace SnapPlus.DejaDAL.SQL
{
	/// <summary>
	/// This class will return specific T-SQL statements from the Table FieldProblems.
	/// </summary>
	public class FieldProblems
	{
		/// <summary>
		/// Holds the set of SQL builders wired up in the constructor, so callers can reach this
		/// table's statements through one getSql object instead of naming these static methods.
		/// </summary>
		private getSql _sqlItem;

		#region CONSTRUCTOR(S)

		/// <summary>
		/// This class will return specific T-SQL statements from the Table FieldProblems.
		/// </summary>
		public FieldProblems()
		{
			// Init some stuff
			getSql gsql = new getSql();
			// Each delegate is bound to a static method of this class, so every FieldProblems
			// instance yields the same statements; nothing here depends on instance state.
			gsql.CommandText = CommandText;
			gsql.Create = getSqlCreate;
			gsql.OrderBy = getSqlOrderBy;
			gsql.DeleteAll = getSqlDeleteAll;
			gsql.DeleteAllByID = getSqlDeleteByID;
			gsql.Insert = getSqlInsert;
			gsql.UpdateWhere = getSqlUpdateWhere;
			gsql.UpdateByID = getSqlUpdateByID;
			SqlItem = gsql;
		}

		#endregion

		#region PROPERTIES

			/// <summary>
			/// Return store SQL 
			/// </summary>
			public getSql SqlItem
			{
				get { return _sqlItem; }
				set { _sqlItem = value; }
			}

			/// <summary>
			/// Static and fixed, so it never carries a WHERE or ORDER BY; getSqlOrderBy returns an
			/// empty string and adds no ordering.
			/// </summary>
			public static string CommandText
			{
				get {return "SELECT * FROM FieldProblems";}
			}

		#endregion

		#region SQL.TABLE_METHODS


		/// <summary>
		/// Return a T-SQL string that will Create the Database Table on a SQLite Database.
		/// </summary>
		public static string getSqlCreate()
		{
			// Foreign keys are declared here, but SQLite only enforces them, and the cascade from
			// Fields, when foreign key support is switched on for the connection.
			string sql = "" +
				"CREATE TABLE IF NOT EXISTS FieldProblems ("+
				"ID				Guid,"+
				"farmID			Guid Not Null,"+
				"fieldID			Guid Not Null,"+
				"mapRestrictionID	Guid,"+
				"StartYear		Integer		Default '0',"+
				"FixedYear		Integer		Default '0',"+
				"ProblemCode		Integer		Default '0',"+
				"Notes			Text,"+
				"NotesRtf		Text,"+
				"CONSTRAINT pk_ID 		PRIMARY KEY (ID),"+
				"CONSTRAINT fk_farmID	FOREIGN KEY (farmID)	REFERENCES Farms(ID),"+
				"CONSTRAINT fk_fieldID	FOREIGN KEY (fieldID)	REFERENCES Fields(ID) ON DELETE CASCADE)";
			// The trailing semicolon lets this statement be joined with others into one batch.
			sql += ";";
			return sql;
		}

		#endregion

		#region SQL.STANDARD_METHODS

		/// <summary>
		/// Return a T-SQL string that will OrderBy the Database Table.
		/// </summary>
		public static string getSqlOrderBy()
		{
			return "";
		}

		/// <summary>
		/// Returns a T-SQL string that will Insert into Database
		/// </summary>
		/// <param name="obj">A Database Object or a Database Table Object</param>
		/// <returns>string</returns>
		public static string getSqlInsert(object obj)
		{
			string sql = "";
			
			Type t = obj.GetType();
			// Matches the exact runtime type, so a subclass of either type falls through both
			// branches and an empty string is returned.
			if(t.Equals(typeof(SnapPlus.DejaDAL.FieldProblems)))
			{
				sql = getSqlInsert((SnapPlus.DejaDAL.FieldProblems)obj);
			}
			else if(t.Equals(typeof(UndoRedoList<SnapPlus.DejaDAL.FieldProblems>)))
			{
				sql = getSqlInsert((UndoRedoList<SnapPlus.DejaDAL.FieldProblems>)obj);
			}
			
			return sql;
		}

		/// <summary>
		/// Returns a T-SQL string that will Insert into Database
		/// </summary>
		/// <param name="dbObjs">A Database Table Object</param>
		/// <returns>string</returns>
		public static string getSqlInsert(UndoRedoList<SnapPlus.DejaDAL.FieldProblems> dbObjs)
		{
			// Starting capacity only; the builder still grows past it as needed.
			int capacity = 200;
			if(dbObjs.Count > 200) capacity = 2048;
			StringBuilder sqlReturn = new StringBuilder("", capacity);

			foreach (SnapPlus.DejaDAL.FieldProblems	dbObj in dbObjs)
			{
				// Records whose IsDirty is false add nothing to the batch, so a list with no
				// changes yields an empty string.
				sqlReturn.Append(getSqlInsert(dbObj,dbObj.IsDirty));
			}
			return sqlReturn.ToString();
		}

		/// <summary>
		/// Returns a T-SQL string that will Insert into Database
		/// </summary>
		/// <param name="dbObj">A Database Object</param>
		/// <returns>string</returns>
		public static string getSqlInsert(SnapPlus.DejaDAL.FieldProblems dbObj)
		{
			string sql = "";
			// Validate runs before any text is built, so a failure there stops the statement from
			// being produced at all.
			dbObj.Validate();
			try
			{
				sql	= "INSERT OR REPLACE INTO FieldProblems";
				sql	+=  	" (ID,farmID,fieldID,mapRestrictionID,StartYear,FixedYear,ProblemCode,Notes,NotesRtf)";
				sql	+=  	" VALUES (";
				// Guids are written as quoted text, so lookups by ID elsewhere must compare
				// against the same string form.
				sql	= sql +	 " '"+dbObj.ID.ToString()+"'";
				sql	= sql +	",'"+dbObj.farmID.ToString()+"'";
				sql	= sql +	",'"+dbObj.fieldID.ToString()+"'";
				sql	= sql +	",'"+dbObj.mapRestrictionID.ToString()+"'";
				// Integers go in unquoted through ToString, so they carry no quote characters that
				// need doubling.
				sql	= sql +	","+dbObj.StartYear.ToString();
				sql	= sql +	","+dbObj.FixedYear.ToString();
				sql	= sql +	","+dbObj.ProblemCode.ToString();
				// Doubling single quotes keeps a note containing an apostrophe from ending the SQL
				// string literal early. A null Notes or NotesRtf throws here instead of writing
				// NULL.
				sql	= sql +	",'" + dbObj.Notes.Replace("'","''") + "'";
                sql	= sql +	",'" + dbObj.NotesRtf.Replace("'","''") + "'";
				// INSERT OR REPLACE replaces any existing row that has the same primary key, so
				// this single statement covers both new and changed records.
				sql	+=  	");";
			}
			catch	
			{
				throw;	
			}
			return sql;
		}			

		/// <summary>
		/// Returns a T-SQL string that will Insert into Database
		/// </summary>
		/// <param name="dbObj">A Database Object</param>
		/// <param name="IsDirty">Flag telling whether to get T-SQL</param>
		/// <returns>string</returns>
		public static string getSqlInsert(SnapPlus.DejaDAL.FieldProblems dbObj, bool IsDirty)
		{
			string sql = "";
			dbObj.Validate();
			try
			{
				// The IsDirty parameter is not read; the record's own IsDirty flag decides.
				// Validate still runs for clean records, even though no SQL comes back for them.
				if(dbObj.IsDirty)
				{
					sql	= "INSERT OR REPLACE INTO FieldProblems";
					sql	+=  	" (ID,farmID,fieldID,mapRestrictionID,StartYear,FixedYear,ProblemCode,Notes,NotesRtf)";
					sql	+=  	" VALUES (";
					sql	= sql +	 " '"+dbObj.ID.ToString()+"'";
					sql	= sql +	",'"+dbObj.farmID.ToString()+"'";
					sql	= sql +	",'"+dbObj.fieldID.ToString()+"'";
					sql	= sql +	",'"+dbObj.mapRestrictionID.ToString()+"'";
					sql	= sql +	","+dbObj.StartYear.ToString();
					sql	= sql +	","+dbObj.FixedYear.ToString();
					sql	= sql +	","+dbObj.ProblemCode.ToString();
					sql	= sql +	",'" + dbObj.Notes.Replace("'","''") + "'";
                    sql	= sql +	",'" + dbObj.NotesRtf.Replace("'","''") + "'";
					sql	+=  	");";
				}
			}
			catch	
			{
				throw;	
			}
			return sql;
		}			

        public static string getSqlUpdateWhere(object obj, string WhereSql)
        {
            return getSqlUpdateWhere((SnapPlus.DejaDAL.FieldProblems)obj,WhereSql);
        }
		/// <summary>
		/// Returns a T-SQL string that will Update a Record in Database
		/// </summary>
		/// <param name="dbObj">A Database Object</param>
		/// <param name="WhereSql">The Where Clause to search for records to update.</param>
		/// <returns>string</returns>
		public static string getSqlUpdateWhere(SnapPlus.DejaDAL.FieldProblems dbObj, string WhereSql)
		{
			string sql = "";
			dbObj.Validate();
			// Rules for WhereSql: an empty clause targets this record's ID; a clause without the
			// word "where" in any case gets it prefixed; otherwise it is used as written. A null
			// WhereSql throws on Trim.
			WhereSql = WhereSql.Trim();
			if (WhereSql.Length == 0)	      
			{
				// The default clause already ends in ';', and the line below adds another, giving
				// ";;" at the end.
				WhereSql = "WHERE (ID='"+dbObj.ID.ToString()+"');";
			}
			else if (!WhereSql.ToLower().Contains("where"))
			{
				WhereSql = "WHERE "+WhereSql;
			}
			// Example: "ID='x'" becomes " WHERE ID='x';".
			WhereSql = " "+WhereSql+";";
			try
			{
				sql = "UPDATE FieldProblems SET ";
				sql = sql +	 " farmID='"+dbObj.farmID.ToString()+"'";
				sql = sql +	",fieldID='"+dbObj.fieldID.ToString()+"'";
				sql = sql +	",mapRestrictionID='"+dbObj.mapRestrictionID.ToString()+"'";
				sql = sql +	",StartYear="+dbObj.StartYear.ToString();
				sql = sql +	",FixedYear="+dbObj.FixedYear.ToString();
				sql = sql +	",ProblemCode="+dbObj.ProblemCode.ToString();
				sql = sql +	",Notes='" + dbObj.Notes.Replace("'","''") + "'";
                sql = sql + ",NotesRtf='" + dbObj.NotesRtf.Replace("'","''") + "'";
				// ID is never in the SET list, so an update cannot change a record's primary key.
				sql += WhereSql;
			}
			catch
			{	
				throw;
			}
			return sql;
		}

        public static string getSqlUpdateByID(object obj)
        {
            return getSqlUpdateByID((SnapPlus.DejaDAL.FieldProblems)obj);
        }
		/// <summary>
		/// Returns a T-SQL string that will Update a Record in Database
		/// </summary>
		/// <param name="dbObj">A Database Object</param>
		/// <returns>string</returns>
		public static string getSqlUpdateByID(SnapPlus.DejaDAL.FieldProblems dbObj)
		{
			string sql = "";
			dbObj.Validate();
			try
			{
				sql = "UPDATE FieldProblems SET ";
				sql = sql +	 " farmID='"+dbObj.farmID.ToString()+"'";
				sql = sql +	",fieldID='"+dbObj.fieldID.ToString()+"'";
				sql = sql +	",mapRestrictionID='"+dbObj.mapRestrictionID.ToString()+"'";
				sql = sql +	",StartYear="+dbObj.StartYear.ToString();
				sql = sql +	",FixedYear="+dbObj.FixedYear.ToString();
				sql = sql +	",ProblemCode="+dbObj.ProblemCode.ToString();
				sql = sql +	",Notes='" + dbObj.Notes.Replace("'","''") + "'";
                sql = sql + ",NotesRtf='" + dbObj.NotesRtf.Replace("'","''") + "'";
				sql = sql +	" WHERE (ID='"+dbObj.ID.ToString()+"');";
			}
			catch
			{	
				throw;
			}
			return sql;
		}

		/// <summary>
		/// Get the Sql that will delete records
		/// </summary>
		public static string getSqlDeleteAll()
		{
			// No WHERE clause, so every row in the table is removed.
			return "DELETE FROM FieldProblems";
		}


        public static string getSqlDeleteByID(object obj)
        {
            return getSqlDeleteByID((SnapPlus.DejaDAL.FieldProblems)obj);
        }
        /// <summary>
		/// Returns a T-SQL string that will Delete records from Database
		/// </summary>
		/// <param name="dbObj">A Database Object</param>
		/// <returns>string</returns>
		public static string getSqlDeleteByID(SnapPlus.DejaDAL.FieldProblems dbObj)
		{
			string sql = "";
			try
			{
				// Unlike the insert and update builders, this one skips Validate, so a record that
				// fails validation can still be deleted.
				sql = "DELETE FROM FieldProblems WHERE (ID='"+dbObj.ID.ToString()+"');";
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

/*
 * Builds SQLite statement strings for the FieldRestrictions table by concatenating values from a
 * SnapPlus.DejaDAL.FieldRestrictions record or an UndoRedoList of them. The constructor packs the
 * static builders into a getSql instance, exposed through SqlItem, so callers reach this table's
 * create, select, insert, update and delete text through one object. Every record builder except
 * the delete builder calls Validate on the record first. Values are written as follows: text
 * inside single quotes with embedded quotes doubled, booleans as 1 or 0, and integer masks as
 * plain decimal text. Every column list and value list must stay in the same order as the columns
 * in getSqlCreate.
 */
using System;
using System.Text;
using SnapPlus.Utility;
using DejaVu.Collections.Generic;

namespace SnapPlus.DejaDAL.SQL
{
	/// <summary>
	/// This class will return specific T-SQL statements from the Table FieldRestrictions.
	/// </summary>
	public class FieldRestrictions
	{
		/// <summary>
		/// Backing field for SqlItem, set by the constructor to the bundle of this table's
		/// builders.
		/// </summary>
		private getSql _sqlItem;

		#region CONSTRUCTOR(S)

		/// <summary>
		/// This class will return specific T-SQL statements from the Table FieldRestrictions.
		/// </summary>
		public FieldRestrictions()
		{
			// Init some stuff
			getSql gsql = new getSql();
			// Reads CommandText once here, so the bundle holds the SELECT text captured at
			// construction.
			gsql.CommandText = CommandText;
			// Each assignment below is a method group conversion. Where a builder has several
			// overloads, the compiler binds the one whose parameters match the delegate type of
			// that getSql member.
			gsql.Create = getSqlCreate;
			gsql.OrderBy = getSqlOrderBy;
			gsql.DeleteAll = getSqlDeleteAll;
			// DeleteAllByID is bound to getSqlDeleteByID, which builds a statement for a single
			// row chosen by ID.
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

			public static string CommandText
			{
				// Selects every column with no WHERE or ORDER BY clause.
				get {return "SELECT * FROM FieldRestrictions";}
			}

		#endregion

		#region SQL.TABLE_METHODS

		/// <summary>
		/// Return a T-SQL string that will Create the Database Table on a SQLite Database.
		/// </summary>
		public static string getSqlCreate()
		{
			// Relies on SQLite's loose typing, so Guid and Boolean are accepted as declared type
			// names and defaults are quoted literals such as '0'. IF NOT EXISTS lets the statement
			// run again when the table already exists. When SQLite foreign key enforcement is on,
			// deleting a Fields row cascades to its restriction rows.
			string sql = "" +
				"CREATE TABLE IF NOT EXISTS FieldRestrictions ("+
				"ID				Guid,"+
				"farmID			Guid Not Null,"+
				"fieldID			Guid Not Null,"+
				"NRestriction				Text		Default '',"+
				"NRestrictionSoilSymbol		Text		Default 'None',"+
				"RestrictionProblems			Text,"+
				"RestrictionExplanations		Text,"+
				"RestrictionMask590		Integer		Default '0',"+
				"RestrictionMaskCafo		Integer		Default '0',"+
				"RestrictionMaskConduits	Integer		Default '0',"+
				"RestrictionMaskConduitsCafo	Integer		Default '0',"+
				"RestrictionMaskWinter	Integer		Default '0',"+
				"RefreshSoilData   		Boolean 	Not Null Default '1',"+
				"SWQMA					Boolean		Default '0',"+
				"ConcentratedFlow		Boolean		Default '0',"+
				"FracBedrock				Boolean		Default '0',"+
				"LocalProhibition		Boolean		Default '0',"+
				"OtherConduit			Boolean		Default '0',"+
				"NonMetallicMine			Boolean		Default '0',"+
				"Sinkhole				Boolean		Default '0',"+
				"Well50					Boolean		Default '0',"+
				"Well200					Boolean		Default '0',"+
				"WinterSlope				Boolean		Default '0',"+
				"CafoNRestriction		Text		Default '',"+
				"CafoNRestrictionSoilSymbol	Text	Default 'None',"+
				"CafoWSoils				Boolean		Default '0',"+
				"CafoRSoils				Boolean		Default '0',"+
				"CafoDrainsTo303dWaters	Boolean		Default '0',"+
				"CafoSWQMA				Boolean		Default '0',"+
				"CONSTRAINT pk_ID 		PRIMARY KEY (ID),"+
				"CONSTRAINT fk_farmID	FOREIGN KEY (farmID)	REFERENCES Farms(ID),"+
				"CONSTRAINT fk_fieldID	FOREIGN KEY (fieldID)	REFERENCES Fields(ID)	ON DELETE CASCADE)";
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
			// Empty, because this table defines no sort order.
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
			
			// Dispatch compares the exact runtime type, so a subclass of either type, or any other
			// object, matches neither branch and yields an empty string. A null obj throws
			// NullReferenceException at GetType.
			Type t = obj.GetType();
			if(t.Equals(typeof(SnapPlus.DejaDAL.FieldRestrictions)))
			{
				sql = getSqlInsert((SnapPlus.DejaDAL.FieldRestrictions)obj);
			}
			else if(t.Equals(typeof(UndoRedoList<SnapPlus.DejaDAL.FieldRestrictions>)))
			{
				sql = getSqlInsert((UndoRedoList<SnapPlus.DejaDAL.FieldRestrictions>)obj);
			}
			
			return sql;
		}

		/// <summary>
		/// Returns a T-SQL string that will Insert into Database
		/// </summary>
		/// <param name="dbObjs">A Database Table Object</param>
		/// <returns>string</returns>
		public static string getSqlInsert(UndoRedoList<SnapPlus.DejaDAL.FieldRestrictions> dbObjs)
		{
			// Capacity is only an initial hint: 200 characters for up to 200 records, 2048 above
			// that. The builder grows as needed, and the column list of a single statement is
			// already longer than 200 characters.
			int capacity = 200;
			if(dbObjs.Count > 200) capacity = 2048;
			StringBuilder sqlReturn = new StringBuilder("", capacity);

			foreach (SnapPlus.DejaDAL.FieldRestrictions	dbObj in dbObjs)
			{
				// Clean records contribute an empty string, so the result is one
				// semicolon-terminated INSERT per dirty record. An empty list, or one with no
				// dirty records, gives an empty string.
				sqlReturn.Append(getSqlInsert(dbObj,dbObj.IsDirty));
			}
			return sqlReturn.ToString();
		}

		/// <summary>
		/// Returns a T-SQL string that will Insert into Database
		/// </summary>
		/// <param name="dbObj">A Database Object</param>
		/// <returns>string</returns>
		public static string getSqlInsert(SnapPlus.DejaDAL.FieldRestrictions dbObj)
		{
			string sql = "";
			// Validate runs before any text is built; if it throws, the exception propagates and
			// no statement is returned.
			dbObj.Validate();

			try
			{
				// INSERT OR REPLACE makes this an upsert on the primary key: in SQLite an existing
				// row with the same ID is removed and the new values take its place.
				sql	= "INSERT OR REPLACE INTO FieldRestrictions";
				sql	+=  	" (ID,farmID,fieldID,NRestriction,NRestrictionSoilSymbol,RestrictionProblems,RestrictionExplanations,RestrictionMask590,RestrictionMaskCafo,RestrictionMaskConduits,RestrictionMaskConduitsCafo,RestrictionMaskWinter,RefreshSoilData,SWQMA,ConcentratedFlow,FracBedrock,LocalProhibition,OtherConduit,NonMetallicMine,Sinkhole,Well50,Well200,WinterSlope,CafoNRestriction,CafoNRestrictionSoilSymbol,CafoWSoils,CafoRSoils,CafoDrainsTo303dWaters,CafoSWQMA)";
				sql	+=  	" VALUES (";
				// Guids are written in their default hyphenated ToString form inside quotes, the
				// same text the WHERE clauses in this class compare against.
				sql	= sql +	 " '"+dbObj.ID.ToString()+"'";
				sql	= sql +	",'"+dbObj.farmID.ToString()+"'";
				sql	= sql +	",'"+dbObj.fieldID.ToString()+"'";
				// Text values double embedded single quotes, so it's becomes 'it''s'. A null text
				// property throws NullReferenceException at Replace.
				sql	= sql +	",'" + dbObj.NRestriction.Replace("'","''") + "'";
				sql	= sql +	",'" + dbObj.NRestrictionSoilSymbol.Replace("'","''") + "'";
				sql	= sql +	",'" + dbObj.RestrictionProblems.Replace("'","''") + "'";
				sql	= sql +	",'" + dbObj.RestrictionExplanations.Replace("'","''") + "'";
				// Masks go in unquoted as decimal integers, so a mask of 5 appends ,5.
				sql	= sql +	","+dbObj.RestrictionMask590.ToString();
				sql	= sql +	","+dbObj.RestrictionMaskCafo.ToString();
				sql	= sql +	","+dbObj.RestrictionMaskConduits.ToString();
				sql	= sql +	","+dbObj.RestrictionMaskConduitsCafo.ToString();
				sql	= sql +	","+dbObj.RestrictionMaskWinter.ToString();
				// Convert.ToInt32 turns each bool into 1 or 0, matching the '0' and '1' defaults
				// of the Boolean columns.
				sql	= sql +	","+Convert.ToInt32(dbObj.RefreshSoilData).ToString();
				sql	= sql +	","+Convert.ToInt32(dbObj.SWQMA).ToString();
				sql	= sql +	","+Convert.ToInt32(dbObj.ConcentratedFlow).ToString();
				sql	= sql +	","+Convert.ToInt32(dbObj.FracBedrock).ToString();
				sql	= sql +	","+Convert.ToInt32(dbObj.LocalProhibition).ToString();
				sql	= sql +	","+Convert.ToInt32(dbObj.OtherConduit).ToString();
				sql	= sql +	","+Convert.ToInt32(dbObj.NonMetallicMine).ToString();
				sql	= sql +	","+Convert.ToInt32(dbObj.Sinkhole).ToString();
				sql	= sql +	","+Convert.ToInt32(dbObj.Well50).ToString();
				sql	= sql +	","+Convert.ToInt32(dbObj.Well200).ToString();
				sql	= sql +	","+Convert.ToInt32(dbObj.WinterSlope).ToString();
				sql	= sql +	",'" + dbObj.CafoNRestriction.Replace("'","''") + "'";
				sql	= sql +	",'" + dbObj.CafoNRestrictionSoilSymbol.Replace("'","''") + "'";
				sql	= sql +	","+Convert.ToInt32(dbObj.CafoWSoils).ToString();
				sql	= sql +	","+Convert.ToInt32(dbObj.CafoRSoils).ToString();
				sql	= sql +	","+Convert.ToInt32(dbObj.CafoDrainsTo303dWaters).ToString();
				sql	= sql +	","+Convert.ToInt32(dbObj.CafoSWQMA).ToString();
				sql	+=  	");";
			}
			catch	
			{
				// Rethrows unchanged, so any failure while building reaches the caller with its
				// original stack trace.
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
		public static string getSqlInsert(SnapPlus.DejaDAL.FieldRestrictions dbObj, bool IsDirty)
		{
			string sql = "";
			dbObj.Validate();

			try
			{
				// The statement is produced only when the record reports itself dirty. Otherwise
				// the method returns an empty string, after Validate has still run.
				if(dbObj.IsDirty)
				{
					sql	= "INSERT OR REPLACE INTO FieldRestrictions";
					sql	+=  	" (ID,farmID,fieldID,NRestriction,NRestrictionSoilSymbol,RestrictionProblems,RestrictionExplanations,RestrictionMask590,RestrictionMaskCafo,RestrictionMaskConduits,RestrictionMaskConduitsCafo,RestrictionMaskWinter,RefreshSoilData,SWQMA,ConcentratedFlow,FracBedrock,LocalProhibition,OtherConduit,NonMetallicMine,Sinkhole,Well50,Well200,WinterSlope,CafoNRestriction,CafoNRestrictionSoilSymbol,CafoWSoils,CafoRSoils,CafoDrainsTo303dWaters,CafoSWQMA)";
					sql	+=  	" VALUES (";
					sql	= sql +	 " '"+dbObj.ID.ToString()+"'";
					sql	= sql +	",'"+dbObj.farmID.ToString()+"'";
					sql	= sql +	",'"+dbObj.fieldID.ToString()+"'";
					sql	= sql +	",'" + dbObj.NRestriction.Replace("'","''") + "'";
					sql	= sql +	",'" + dbObj.NRestrictionSoilSymbol.Replace("'","''") + "'";
					sql	= sql +	",'" + dbObj.RestrictionProblems.Replace("'","''") + "'";
					sql	= sql +	",'" + dbObj.RestrictionExplanations.Replace("'","''") + "'";
					sql	= sql +	","+dbObj.RestrictionMask590.ToString();
					sql	= sql +	","+dbObj.RestrictionMaskCafo.ToString();
					sql	= sql +	","+dbObj.RestrictionMaskConduits.ToString();
					sql	= sql +	","+dbObj.RestrictionMaskConduitsCafo.ToString();
					sql	= sql +	","+dbObj.RestrictionMaskWinter.ToString();
    				sql	= sql +	","+Convert.ToInt32(dbObj.RefreshSoilData).ToString();
					sql	= sql +	","+Convert.ToInt32(dbObj.SWQMA).ToString();
					sql	= sql +	","+Convert.ToInt32(dbObj.ConcentratedFlow).ToString();
					sql	= sql +	","+Convert.ToInt32(dbObj.FracBedrock).ToString();
					sql	= sql +	","+Convert.ToInt32(dbObj.LocalProhibition).ToString();
					sql	= sql +	","+Convert.ToInt32(dbObj.OtherConduit).ToString();
					sql	= sql +	","+Convert.ToInt32(dbObj.NonMetallicMine).ToString();
					sql	= sql +	","+Convert.ToInt32(dbObj.Sinkhole).ToString();
					sql	= sql +	","+Convert.ToInt32(dbObj.Well50).ToString();
					sql	= sql +	","+Convert.ToInt32(dbObj.Well200).ToString();
					sql	= sql +	","+Convert.ToInt32(dbObj.WinterSlope).ToString();
					sql	= sql +	",'" + dbObj.CafoNRestriction.Replace("'","''") + "'";
					sql	= sql +	",'" + dbObj.CafoNRestrictionSoilSymbol.Replace("'","''") + "'";
					sql	= sql +	","+Convert.ToInt32(dbObj.CafoWSoils).ToString();
					sql	= sql +	","+Convert.ToInt32(dbObj.CafoRSoils).ToString();
					sql	= sql +	","+Convert.ToInt32(dbObj.CafoDrainsTo303dWaters).ToString();
					sql	= sql +	","+Convert.ToInt32(dbObj.CafoSWQMA).ToString();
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
            // Casts without a type check, so any other object type throws InvalidCastException.
            return getSqlUpdateWhere((SnapPlus.DejaDAL.FieldRestrictions)obj,WhereSql);
        }
		/// <summary>
		/// Returns a T-SQL string that will Update a Record in Database
		/// </summary>
		/// <param name="dbObj">A Database Object</param>
		/// <param name="WhereSql">The Where Clause to search for records to update.</param>
		/// <returns>string</returns>
		public static string getSqlUpdateWhere(SnapPlus.DejaDAL.FieldRestrictions dbObj, string WhereSql)
		{
			string sql = "";
			dbObj.Validate();
			// Trim throws NullReferenceException on a null WhereSql, so callers pass an empty
			// string to mean match by this record's ID.
			WhereSql = WhereSql.Trim();
			// Empty input falls back to matching this record's ID.
			if (WhereSql.Length == 0)	      
			{
				WhereSql = "WHERE (ID='"+dbObj.ID.ToString()+"');";
			}
			else if (!WhereSql.ToLower().Contains("where"))
			{
				WhereSql = "WHERE "+WhereSql;
			}
			// The leading space separates the clause from the last SET item and the semicolon ends
			// the statement, so fieldID='abc' becomes " WHERE fieldID='abc';".
			WhereSql = " "+WhereSql+";";
			try
			{
				// SET lists every column except ID, so an update never changes the key. The WHERE
				// clause alone decides which rows receive these values, and that may be many rows.
				sql = "UPDATE FieldRestrictions SET ";
				sql = sql +	 " farmID='"+dbObj.farmID.ToString()+"'";
				sql = sql +	",fieldID='"+dbObj.fieldID.ToString()+"'";
				sql = sql +	",NRestriction='" + dbObj.NRestriction.Replace("'","''") + "'";
				sql = sql +	",NRestrictionSoilSymbol='" + dbObj.NRestrictionSoilSymbol.Replace("'","''") + "'";
				sql = sql +	",RestrictionProblems='" + dbObj.RestrictionProblems.Replace("'","''") + "'";
				sql = sql +	",RestrictionExplanations='" + dbObj.RestrictionExplanations.Replace("'","''") + "'";
				sql = sql +	",RestrictionMask590="+dbObj.RestrictionMask590.ToString();
				sql = sql +	",RestrictionMaskCafo="+dbObj.RestrictionMaskCafo.ToString();
				sql = sql +	",RestrictionMaskConduits="+dbObj.RestrictionMaskConduits.ToString();
				sql = sql +	",RestrictionMaskConduitsCafo="+dbObj.RestrictionMaskConduitsCafo.ToString();
				sql = sql +	",RestrictionMaskWinter="+dbObj.RestrictionMaskWinter.ToString();
				sql = sql +	",RefreshSoilData="+Convert.ToInt32(dbObj.RefreshSoilData).ToString();
				sql = sql +	",SWQMA="+Convert.ToInt32(dbObj.SWQMA).ToString();
				sql = sql +	",ConcentratedFlow="+Convert.ToInt32(dbObj.ConcentratedFlow).ToString();
				sql = sql +	",FracBedrock="+Convert.ToInt32(dbObj.FracBedrock).ToString();
				sql = sql +	",LocalProhibition="+Convert.ToInt32(dbObj.LocalProhibition).ToString();
				sql = sql +	",OtherConduit="+Convert.ToInt32(dbObj.OtherConduit).ToString();
				sql = sql +	",NonMetallicMine="+Convert.ToInt32(dbObj.NonMetallicMine).ToString();
				sql = sql +	",Sinkhole="+Convert.ToInt32(dbObj.Sinkhole).ToString();
				sql = sql +	",Well50="+Convert.ToInt32(dbObj.Well50).ToString();
				sql = sql +	",Well200="+Convert.ToInt32(dbObj.Well200).ToString();
				sql = sql +	",WinterSlope="+Convert.ToInt32(dbObj.WinterSlope).ToString();
				sql = sql +	",CafoNRestriction='" + dbObj.CafoNRestriction.Replace("'","''") + "'";
				sql = sql +	",CafoNRestrictionSoilSymbol='" + dbObj.CafoNRestrictionSoilSymbol.Replace("'","''") + "'";
				sql = sql +	",CafoWSoils="+Convert.ToInt32(dbObj.CafoWSoils).ToString();
				sql = sql +	",CafoRSoils="+Convert.ToInt32(dbObj.CafoRSoils).ToString();
				sql = sql +	",CafoDrainsTo303dWaters="+Convert.ToInt32(dbObj.CafoDrainsTo303dWaters).ToString();
				sql = sql +	",CafoSWQMA="+Convert.ToInt32(dbObj.CafoSWQMA).ToString();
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
            return getSqlUpdateByID((SnapPlus.DejaDAL.FieldRestrictions)obj);
        }
		/// <summary>
		/// Returns a T-SQL string that will Update a Record in Database
		/// </summary>
		/// <param name="dbObj">A Database Object</param>
		/// <returns>string</returns>
		public static string getSqlUpdateByID(SnapPlus.DejaDAL.FieldRestrictions dbObj)
		{
			string sql = "";
			dbObj.Validate();
			try
			{
				// Same SET list as getSqlUpdateWhere. When a column is added, keep this list in
				// step with that method, both INSERT builders and getSqlCreate.
				sql = "UPDATE FieldRestrictions SET ";
				sql = sql +	 " farmID='"+dbObj.farmID.ToString()+"'";
				sql = sql +	",fieldID='"+dbObj.fieldID.ToString()+"'";
				sql = sql +	",NRestriction='" + dbObj.NRestriction.Replace("'","''") + "'";
				sql = sql +	",NRestrictionSoilSymbol='" + dbObj.NRestrictionSoilSymbol.Replace("'","''") + "'";
				sql = sql +	",RestrictionProblems='" + dbObj.RestrictionProblems.Replace("'","''") + "'";
				sql = sql +	",RestrictionExplanations='" + dbObj.RestrictionExplanations.Replace("'","''") + "'";
				sql = sql +	",RestrictionMask590="+dbObj.RestrictionMask590.ToString();
				sql = sql +	",RestrictionMaskCafo="+dbObj.RestrictionMaskCafo.ToString();
				sql = sql +	",RestrictionMaskConduits="+dbObj.RestrictionMaskConduits.ToString();
				sql = sql +	",RestrictionMaskConduitsCafo="+dbObj.RestrictionMaskConduitsCafo.ToString();
				sql = sql +	",RestrictionMaskWinter="+dbObj.RestrictionMaskWinter.ToString();
				sql = sql +	",RefreshSoilData="+Convert.ToInt32(dbObj.RefreshSoilData).ToString();
				sql = sql +	",SWQMA="+Convert.ToInt32(dbObj.SWQMA).ToString();
				sql = sql +	",ConcentratedFlow="+Convert.ToInt32(dbObj.ConcentratedFlow).ToString();
				sql = sql +	",FracBedrock="+Convert.ToInt32(dbObj.FracBedrock).ToString();
				sql = sql +	",LocalProhibition="+Convert.ToInt32(dbObj.LocalProhibition).ToString();
				sql = sql +	",OtherConduit="+Convert.ToInt32(dbObj.OtherConduit).ToString();
				sql = sql +	",NonMetallicMine="+Convert.ToInt32(dbObj.NonMetallicMine).ToString();
				sql = sql +	",Sinkhole="+Convert.ToInt32(dbObj.Sinkhole).ToString();
				sql = sql +	",Well50="+Convert.ToInt32(dbObj.Well50).ToString();
				sql = sql +	",Well200="+Convert.ToInt32(dbObj.Well200).ToString();
				sql = sql +	",WinterSlope="+Convert.ToInt32(dbObj.WinterSlope).ToString();
				sql = sql +	",CafoNRestriction='" + dbObj.CafoNRestriction.Replace("'","''") + "'";
				sql = sql +	",CafoNRestrictionSoilSymbol='" + dbObj.CafoNRestrictionSoilSymbol.Replace("'","''") + "'";
				sql = sql +	",CafoWSoils="+Convert.ToInt32(dbObj.CafoWSoils).ToString();
				sql = sql +	",CafoRSoils="+Convert.ToInt32(dbObj.CafoRSoils).ToString();
				sql = sql +	",CafoDrainsTo303dWaters="+Convert.ToInt32(dbObj.CafoDrainsTo303dWaters).ToString();
				sql = sql +	",CafoSWQMA="+Convert.ToInt32(dbObj.CafoSWQMA).ToString();
				// Finds the row by the same quoted Guid text that the inserts write.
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
			// Has no WHERE clause, so running it removes every row. Unlike the per-record
			// statements, it has no trailing semicolon.
			return "DELETE FROM FieldRestrictions";
		}


        public static string getSqlDeleteByID(object obj)
        {
            // Casts as the other object wrappers do; an argument that is not a FieldRestrictions
            // record throws InvalidCastException.
            return getSqlDeleteByID((SnapPlus.DejaDAL.FieldRestrictions)obj);
        }
        /// <summary>
		/// Returns a T-SQL string that will Delete records from Database
		/// </summary>
		/// <param name="dbObj">A Database Object</param>
		/// <returns>string</returns>
		public static string getSqlDeleteByID(SnapPlus.DejaDAL.FieldRestrictions dbObj)
		{
			string sql = "";
			try
			{
				// Only ID is read and Validate is not called, so the statement depends on no other
				// field of the record.
				sql = "DELETE FROM FieldRestrictions WHERE (ID='"+dbObj.ID.ToString()+"');";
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

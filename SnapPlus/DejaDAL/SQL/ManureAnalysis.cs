/*
 * Builds the SQLite statements for the ManureAnalysis table as plain strings: the table
 * definition, a sort clause, inserts, updates and deletes. Each builder reads the fields of a
 * DejaDAL.ManureAnalysis record and writes them as literals straight into the SQL text, with
 * quotes doubled in text values. The constructor packs these static builders as delegates into a
 * getSql object, so other code can reach the table's SQL through SqlItem. Every builder that reads
 * record fields, except the delete, calls Validate on the record first, before it reads any field.
 */
using System;
using System.Data.SQLite;
using SnapPlus.Abstract;
using SnapPlus.DejaDAL;
using SnapPlus.SQL;
using DejaVu.Collections.Generic;

namespace SnapPlus.DejaDAL.SQL
{
	/// <summary>
	/// Has no state of its own beyond the getSql it builds; all SQL text comes from the static
	/// methods below.
	/// </summary>
	public class ManureAnalysis
	{
		#region Constructor
		/// <summary>
		/// Wires each static builder into the matching getSql delegate slot. The insert, update and
		/// delete slots take object and cast or type-check inside, so a caller with only an object
		/// reference can use them.
		/// </summary>
		public ManureAnalysis()
		{
			getSql	tmpSql	= new getSql();

			// CommandText is read once here and stored as a string value, not as a delegate like
			// the other slots.
			tmpSql.CommandText		= CommandText;
			tmpSql.Create			= new Func<string>(getSqlCreate);
			tmpSql.OrderBy			= new Func<string>(getSqlOrderBy);
			tmpSql.DeleteAll		= new Func<string>(getSqlDeleteAll);
			tmpSql.DeleteAllByID	= new Func<object,string>(getSqlDeleteByID);
			tmpSql.Insert			= new Func<object,string>(getSqlInsert);
			tmpSql.UpdateWhere		= new Func<object,string,string>(getSqlUpdateWhere);
			tmpSql.UpdateByID		= new Func<object,string>(getSqlUpdateByID);

			// Assigned last, so SqlItem only ever holds the fully wired getSql built by this
			// constructor unless a caller replaces it through the setter.
			SqlItem	= tmpSql;
		}
		#endregion

		#region Properties
		private getSql			_sqlItem;

		public getSql			SqlItem
		{
			get { return _sqlItem; }
			set {_sqlItem = value; }
		}

		public static string CommandText
		{
			get { return "SELECT * FROM ManureAnalysis"; }
		}
		#endregion

		#region Create SQL
		/// <summary>
		/// Returns one CREATE TABLE IF NOT EXISTS statement, so running it against a database that
		/// already has the table leaves that table and its rows as they are. ID is the primary key.
		/// Rows point at Farms(ID) and NutrientSources(ID), and deleting a nutrient source cascades
		/// to its analyses; SQLite enforces both only while its foreign key checking is switched
		/// on.
		/// </summary>
		public static string getSqlCreate()
		{
			string	tmpString	= "";

			tmpString	= tmpString + "CREATE TABLE IF NOT EXISTS ManureAnalysis (";
			tmpString	= tmpString + "    ID				Guid,";
			tmpString	= tmpString + "farmID			Guid Not Null,";
			tmpString	= tmpString + "sourceID		Guid Not Null,";
			tmpString	= tmpString + "sourceName		Text Not Null Default '',";
			// Defaults on the Integer and Boolean columns are written as quoted text such as '0'
			// and '1'; the column's type affinity turns them into numbers when stored.
			tmpString	= tmpString + "CropYear		Integer Not Null Default '0',";
			tmpString	= tmpString + "IsActive		Boolean		Not Null Default '1',";
			tmpString	= tmpString + "IsSolid		 	Boolean		Not Null Default '1',";
			tmpString	= tmpString + "IsAverage		Boolean		Not Null Default '0',";
			tmpString	= tmpString + "AnalysisLab		Text		Not Null Default '',";
			tmpString	= tmpString + "AnalysisNumber	Text		Not Null Default '',";
			// Dates are stored as text, with '1980-01-01' standing in when no value is given.
			tmpString	= tmpString + "AnalysisDate	Text		Not Null Default '1980-01-01',";
			tmpString	= tmpString + "SampleDate		Text		Not Null Default '1980-01-01',";
			tmpString	= tmpString + "SampleNumber	Text		Not Null Default '',";
			tmpString	= tmpString + "SeasonCode		Integer		Not Null Default '0',";
			// The nutrient columns have defaults but no Not Null, so unlike the text columns above
			// they may hold NULL.
			tmpString	= tmpString + "DM				Real		Default '0',";
			tmpString	= tmpString + "TotalN			Real		Default '0',";
			tmpString	= tmpString + "NH4				Real		Default '0',";
			tmpString	= tmpString + "N				Real		Default '0',";
			tmpString	= tmpString + "NIncorp	 		Real		Default '0',";
			tmpString	= tmpString + "NInject	 		Real		Default '0',";
			tmpString	= tmpString + "P2O5			Real		Default '0',";
			tmpString	= tmpString + "K2O				Real		Default '0',";
			tmpString	= tmpString + "S				Real		Default '0',";
			tmpString	= tmpString + "CollectorName	Text		Not Null Default '',";
			tmpString	= tmpString + "CollectionMethod	Integer	Not Null Default '0',";
			tmpString	= tmpString + "SOP				Text,";
			tmpString	= tmpString + "Notes			Text,";
			tmpString	= tmpString + "CONSTRAINT pk_ID			PRIMARY KEY (ID),";
			tmpString	= tmpString + "CONSTRAINT fk_farmID		FOREIGN KEY (farmID)		REFERENCES Farms(ID),";
			tmpString	= tmpString + "CONSTRAINT fk_sourceID		FOREIGN KEY (sourceID)		REFERENCES NutrientSources(ID)	ON DELETE CASCADE)";
			tmpString	= tmpString + ";";

			return tmpString;
		}
		#endregion

		#region OrderBy SQL
		/// <summary>
		/// Returns a clause that sorts by CropYear and then by SampleDate. SampleDate is text, so
		/// dates written in the year-month-day form of the default sort in date order within a
		/// year.
		/// </summary>
		public static string getSqlOrderBy()
		{
			string tmpString = "";

			tmpString	= tmpString + "ORDER BY CropYear,SampleDate";

			return tmpString;
		}
		#endregion

		#region Insert SQL
		/// <summary>
		/// Picks an overload by the argument's exact runtime type: a single record or an
		/// UndoRedoList of records. A subclass of either, or any other type, matches neither test,
		/// and the method returns an empty string without running any SQL.
		/// </summary>
		public static string getSqlInsert(object obj)
		{
			string	result	= "";
			Type	type	= obj.GetType();

			if (type.Equals(typeof(DejaDAL.ManureAnalysis)))
			{
				result	= getSqlInsert((DejaDAL.ManureAnalysis)obj);
			}
			else if (type.Equals(typeof(UndoRedoList<DejaDAL.ManureAnalysis>)))
			{
				result	= getSqlInsert((UndoRedoList<DejaDAL.ManureAnalysis>)obj);
			}
			return	result;
		}

		/// <summary>
		/// Joins one INSERT OR REPLACE statement for each record with IsDirty set. Records that are
		/// not dirty add an empty string, so a list with no dirty records gives an empty string.
		/// </summary>
		public static	string	getSqlInsert(UndoRedoList<DejaDAL.ManureAnalysis>	dbObjs)
		{
			// Only the builder's starting capacity depends on the count: 150 records start at 200
			// characters and 250 records at 2048. The StringBuilder grows past either size as
			// needed.
			int									intCapacity	= 200;

			if (dbObjs.Count	> 200)	intCapacity = 2048;

			System.Text.StringBuilder			tmpString		= new System.Text.StringBuilder("",intCapacity);

			foreach (DejaDAL.ManureAnalysis dbObj in dbObjs)
			{
				tmpString.Append(getSqlInsert(dbObj,dbObj.IsDirty));
			}

			return tmpString.ToString();
		}

		/// <summary>
		/// Writes every one of the 27 columns, whether or not the record is dirty. INSERT OR
		/// REPLACE means that if a row with the same ID exists, SQLite removes it and inserts this
		/// one in its place.
		/// </summary>
		public static string getSqlInsert(DejaDAL.ManureAnalysis dbObj)
		{
			string	result	= "";

			dbObj.Validate();

			try
			{
				result	= "INSERT OR REPLACE INTO ManureAnalysis";
				result	= result + " (ID,farmID,sourceID,sourceName,CropYear,IsActive,IsSolid,IsAverage,AnalysisLab,AnalysisNumber,AnalysisDate,SampleDate,SampleNumber,SeasonCode,DM,TotalN,NH4,N,NIncorp,NInject,P2O5,K2O,S,CollectorName,CollectionMethod,SOP,Notes)";
				result	= result + " VALUES (";
				// GUIDs, text and dates go in single quotes; text fields first have each '
				// doubled, so it's becomes 'it''s'.
				result	= result + " '" + dbObj.ID.ToString()						+ "'";
				result	= result + ",'" + dbObj.farmID.ToString()					+ "'";
				result	= result + ",'" + dbObj.sourceID.ToString()				+ "'";
				result	= result + ",'" + dbObj.sourceName.Replace("'","''")		+ "'";
				// Integers are written bare. Booleans pass through Convert.ToInt32, so true
				// becomes 1 and false becomes 0, matching the Boolean defaults in the table
				// definition.
				result	= result + "," + dbObj.CropYear.ToString();
				result	= result + "," + Convert.ToInt32(dbObj.IsActive).ToString();
				result	= result + "," + Convert.ToInt32(dbObj.IsSolid).ToString();
				result	= result + "," + Convert.ToInt32(dbObj.IsAverage).ToString();
				result	= result + ",'" + dbObj.AnalysisLab.Replace("'","''")	+ "'";
				result	= result + ",'" + dbObj.AnalysisNumber.Replace("'","''") + "'";
				result	= result + ",'" + dbObj.AnalysisDate.Replace("'","''")	+ "'";
				result	= result + ",'" + dbObj.SampleDate.Replace("'","''")	+ "'";
				result	= result + ",'" + dbObj.SampleNumber.Replace("'","''")	+ "'";
				result	= result + "," + dbObj.SeasonCode.ToString();
				// Each real goes through SQLiteRealString rather than plain ToString.
				result	= result + "," + SQLiteRealString.ToSQLiteRealString(dbObj.DM);
				result	= result + "," + SQLiteRealString.ToSQLiteRealString(dbObj.TotalN);
				result	= result + "," + SQLiteRealString.ToSQLiteRealString(dbObj.NH4);
				result	= result + "," + SQLiteRealString.ToSQLiteRealString(dbObj.N);
				result	= result + "," + SQLiteRealString.ToSQLiteRealString(dbObj.NIncorp);
				result	= result + "," + SQLiteRealString.ToSQLiteRealString(dbObj.NInject);
				result	= result + "," + SQLiteRealString.ToSQLiteRealString(dbObj.P2O5);
				result	= result + "," + SQLiteRealString.ToSQLiteRealString(dbObj.K2O);
				result	= result + "," + SQLiteRealString.ToSQLiteRealString(dbObj.S);
				result	= result + ",'" + dbObj.CollectorName.Replace("'","''")	+ "'";
				result	= result + "," + dbObj.CollectionMethod.ToString();
				result	= result + ",'" + dbObj.SOP.Replace("'","''")				+ "'";
				result	= result + ",'" + dbObj.Notes.Replace("'","''")			+ "'";
				result	= result + ");";
			}
			catch
			{
				throw;
			}
			return result;
		}

		/// <summary>
		/// Produces the same statement as the single-record insert above, but only when the
		/// record's own IsDirty property is true; otherwise it returns an empty string. The dirty
		/// test reads dbObj.IsDirty.
		/// </summary>
		public static string getSqlInsert(DejaDAL.ManureAnalysis dbObj,bool IsDirty)
		{
			string	result	= "";

			dbObj.Validate();

			try
			{
				if (dbObj.IsDirty)
				{
					result	= "INSERT OR REPLACE INTO ManureAnalysis";
					result	= result + " (ID,farmID,sourceID,sourceName,CropYear,IsActive,IsSolid,IsAverage,AnalysisLab,AnalysisNumber,AnalysisDate,SampleDate,SampleNumber,SeasonCode,DM,TotalN,NH4,N,NIncorp,NInject,P2O5,K2O,S,CollectorName,CollectionMethod,SOP,Notes)";
					result	= result + " VALUES (";
					result	= result + " '" + dbObj.ID.ToString()						+ "'";
					result	= result + ",'" + dbObj.farmID.ToString()					+ "'";
					result	= result + ",'" + dbObj.sourceID.ToString()				+ "'";
					result	= result + ",'" + dbObj.sourceName.Replace("'","''")		+ "'";
					result	= result + "," + dbObj.CropYear.ToString();
					result	= result + "," + Convert.ToInt32(dbObj.IsActive).ToString();
					result	= result + "," + Convert.ToInt32(dbObj.IsSolid).ToString();
					result	= result + "," + Convert.ToInt32(dbObj.IsAverage).ToString();
					result	= result + ",'" + dbObj.AnalysisLab.Replace("'","''")	+ "'";
					result	= result + ",'" + dbObj.AnalysisNumber.Replace("'","''")	+ "'";
					result	= result + ",'" + dbObj.AnalysisDate.Replace("'","''")	+ "'";
					result	= result + ",'" + dbObj.SampleDate.Replace("'","''")		+ "'";
					result	= result + ",'" + dbObj.SampleNumber.Replace("'","''")	+ "'";
					result	= result + "," + dbObj.SeasonCode.ToString();
					result	= result + "," + SQLiteRealString.ToSQLiteRealString(dbObj.DM);
					result	= result + "," + SQLiteRealString.ToSQLiteRealString(dbObj.TotalN);
					result	= result + "," + SQLiteRealString.ToSQLiteRealString(dbObj.NH4);
					result	= result + "," + SQLiteRealString.ToSQLiteRealString(dbObj.N);
					result	= result + "," + SQLiteRealString.ToSQLiteRealString(dbObj.NIncorp);
					result	= result + "," + SQLiteRealString.ToSQLiteRealString(dbObj.NInject);
					result	= result + "," + SQLiteRealString.ToSQLiteRealString(dbObj.P2O5);
					result	= result + "," + SQLiteRealString.ToSQLiteRealString(dbObj.K2O);
					result	= result + "," + SQLiteRealString.ToSQLiteRealString(dbObj.S);
					result	= result + ",'" + dbObj.CollectorName.Replace("'","''")	+ "'";
					result	= result + "," + dbObj.CollectionMethod.ToString();
					result	= result + ",'" + dbObj.SOP.Replace("'","''")				+ "'";
					result	= result + ",'" + dbObj.Notes.Replace("'","''")			+ "'";
					result	= result + ");";
				}
			}
			catch
			{
				throw;
			}
			return result;
		}
		#endregion

		#region Update SQL
		/// <summary>
		/// Casts the object to a ManureAnalysis record, so passing any other type throws an
		/// InvalidCastException.
		/// </summary>
		public static string getSqlUpdateWhere(object obj, string WhereSql)
		{
			return getSqlUpdateWhere((DejaDAL.ManureAnalysis)obj, WhereSql);
		}

		/// <summary>
		/// Updates the 26 columns other than ID for the rows picked by WhereSql. The WHERE text is
		/// trimmed first; if it is empty, the update targets the record's own ID.
		/// </summary>
		public static string getSqlUpdateWhere(DejaDAL.ManureAnalysis dbObj, string WhereSql)
		{
			string	result	= "";

			dbObj.Validate();

			WhereSql = WhereSql.Trim();
			if (WhereSql.Length == 0)
			{	//	Update on ID by default.
				WhereSql = "WHERE (ID='" + dbObj.ID.ToString() + "');";
			}
			else if (!WhereSql.ToLower().Contains("where"))
			{
				WhereSql = "WHERE " + WhereSql;
			}
			// The leading space keeps the WHERE from running into the last quoted value of the SET
			// list.
			WhereSql = " " + WhereSql + ";";

			try
			{
				result	= "UPDATE ManureAnalysis SET ";
				result	= result + " farmID='" + dbObj.farmID.ToString()					+ "'";
				result	= result + ",sourceID='" + dbObj.sourceID.ToString()				+ "'";
				result	= result + ",sourceName='" + dbObj.sourceName.Replace("'","''")		+ "'";
				result	= result + ",CropYear=" + dbObj.CropYear.ToString();
				result	= result + ",IsActive=" + Convert.ToInt32(dbObj.IsActive).ToString();
				result	= result + ",IsSolid=" + Convert.ToInt32(dbObj.IsSolid).ToString();
				result	= result + ",IsAverage=" + Convert.ToInt32(dbObj.IsAverage).ToString();
				result	= result + ",AnalysisLab='" + dbObj.AnalysisLab.Replace("'","''")	+ "'";
				result	= result + ",AnalysisNumber='" + dbObj.AnalysisNumber.Replace("'","''") + "'";
				result	= result + ",AnalysisDate='" + dbObj.AnalysisDate.Replace("'","''")	+ "'";
				result	= result + ",SampleDate='" + dbObj.SampleDate.Replace("'","''")	+ "'";
				result	= result + ",SampleNumber='" + dbObj.SampleNumber.Replace("'","''")	+ "'";
				result	= result + ",SeasonCode=" + dbObj.SeasonCode.ToString();
				// Reals here go through SQLiteRealString, the same as the insert, so they are
				// written in the form that helper produces for SQLite.
				result	= result + ",DM=" + SQLiteRealString.ToSQLiteRealString(dbObj.DM);
				result	= result + ",TotalN=" + SQLiteRealString.ToSQLiteRealString(dbObj.TotalN);
				result	= result + ",NH4=" + SQLiteRealString.ToSQLiteRealString(dbObj.NH4);
				result	= result + ",N=" + SQLiteRealString.ToSQLiteRealString(dbObj.N);
				result	= result + ",NIncorp=" + SQLiteRealString.ToSQLiteRealString(dbObj.NIncorp);
				result	= result + ",NInject=" + SQLiteRealString.ToSQLiteRealString(dbObj.NInject);
				result	= result + ",P2O5=" + SQLiteRealString.ToSQLiteRealString(dbObj.P2O5);
				result	= result + ",K2O=" + SQLiteRealString.ToSQLiteRealString(dbObj.K2O);
				result	= result + ",S=" + SQLiteRealString.ToSQLiteRealString(dbObj.S);
				result	= result + ",CollectorName='" + dbObj.CollectorName.Replace("'","''")	+ "'";
				result	= result + ",CollectionMethod=" + dbObj.CollectionMethod.ToString();
				result	= result + ",SOP='" + dbObj.SOP.Replace("'","''")			+ "'";
				result	= result + ",Notes='" + dbObj.Notes.Replace("'","''")		+ "'";
				result	= result + WhereSql;
			}
			catch
			{
				throw;
			}
			return result;
		}

		/// <summary>
		/// Casts the object to a ManureAnalysis record; any other type throws an
		/// InvalidCastException.
		/// </summary>
		public static string getSqlUpdateByID(object obj)
		{
			return getSqlUpdateByID((DejaDAL.ManureAnalysis)obj);
		}

		/// <summary>
		/// Writes the same SET list as getSqlUpdateWhere, always limited to the row whose ID
		/// matches the record. If no row has that ID, the statement changes nothing, unlike INSERT
		/// OR REPLACE, which would add the row.
		/// </summary>
		public static string getSqlUpdateByID(DejaDAL.ManureAnalysis dbObj)
		{
			string	result	= "";

			dbObj.Validate();

			try
			{
				result	= "UPDATE ManureAnalysis SET ";
				result	= result + " farmID='" + dbObj.farmID.ToString()		+ "'";
				result	= result + ",sourceID='" + dbObj.sourceID.ToString()	+ "'";
				result	= result + ",sourceName='" + dbObj.sourceName.Replace("'","''")		+ "'";
				result	= result + ",CropYear=" + dbObj.CropYear.ToString();
				result	= result + ",IsActive=" + Convert.ToInt32(dbObj.IsActive).ToString();
				result	= result + ",IsSolid=" + Convert.ToInt32(dbObj.IsSolid).ToString();
				result	= result + ",IsAverage=" + Convert.ToInt32(dbObj.IsAverage).ToString();
				result	= result + ",AnalysisLab='" + dbObj.AnalysisLab.Replace("'","''")	+ "'";
				result	= result + ",AnalysisNumber='" + dbObj.AnalysisNumber.Replace("'","''") + "'";
				result	= result + ",AnalysisDate='" + dbObj.AnalysisDate.Replace("'","''")	+ "'";
				result	= result + ",SampleDate='" + dbObj.SampleDate.Replace("'","''")	+ "'";
				result	= result + ",SampleNumber='" + dbObj.SampleNumber.Replace("'","''")	+ "'";
				result	= result + ",SeasonCode=" + dbObj.SeasonCode.ToString();
				result	= result + ",DM=" + SQLiteRealString.ToSQLiteRealString(dbObj.DM);
				result	= result + ",TotalN=" + SQLiteRealString.ToSQLiteRealString(dbObj.TotalN);
				result	= result + ",NH4=" + SQLiteRealString.ToSQLiteRealString(dbObj.NH4);
				result	= result + ",N=" + SQLiteRealString.ToSQLiteRealString(dbObj.N);
				result	= result + ",NIncorp=" + SQLiteRealString.ToSQLiteRealString(dbObj.NIncorp);
				result	= result + ",NInject=" + SQLiteRealString.ToSQLiteRealString(dbObj.NInject);
				result	= result + ",P2O5=" + SQLiteRealString.ToSQLiteRealString(dbObj.P2O5);
				result	= result + ",K2O=" + SQLiteRealString.ToSQLiteRealString(dbObj.K2O);
				result	= result + ",S=" + SQLiteRealString.ToSQLiteRealString(dbObj.S);
				result	= result + ",CollectorName='" + dbObj.CollectorName.Replace("'","''")	+ "'";
				result	= result + ",CollectionMethod=" + dbObj.CollectionMethod.ToString();
				result	= result + ",SOP='" + dbObj.SOP.Replace("'","''")		+ "'";
				result	= result + ",Notes='" + dbObj.Notes.Replace("'","''")	+ "'";
				result	= result + " WHERE (ID='" + dbObj.ID.ToString()			+ "');";
			}
			catch
			{
				throw;
			}
			return result;
		}
		#endregion

		#region Delete SQL
		/// <summary>
		/// Has no WHERE clause, so the statement removes every row in the table.
		/// </summary>
		public static string getSqlDeleteAll()
		{
			string	result	= "";

			result	= result + "DELETE FROM ManureAnalysis";
			return result;
		}

		/// <summary>
		/// Casts the object to a ManureAnalysis record; any other type throws an
		/// InvalidCastException.
		/// </summary>
		public static string getSqlDeleteByID(object obj)
		{
			return getSqlDeleteByID((DejaDAL.ManureAnalysis)obj);
		}

		/// <summary>
		/// Removes only the row with the record's ID. This builder does not call Validate, so a
		/// record can be deleted in any state its ID allows.
		/// </summary>
		public static string getSqlDeleteByID(DejaDAL.ManureAnalysis dbObj)
		{
			string	result	= "";

			try
			{
				result	= "DELETE FROM ManureAnalysis WHERE (ID='" + dbObj.ID.ToString() + "');";
			}
			catch
			{
				throw;
			}
			return result;
		}
		#endregion
	}
}

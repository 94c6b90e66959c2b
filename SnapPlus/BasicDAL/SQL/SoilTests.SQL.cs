/*
 * Builds SQLite statement text for the SoilTests table: the table definition, a base select, its
 * ordering, insert-or-replace, updates by a caller's WHERE clause or by ID, and deletes. The
 * constructor wires the static builders into a getSql instance exposed through SqlItem, so callers
 * can reach every statement through one object. Values are written into the text as literals:
 * Guids and strings go in single quotes with embedded quotes doubled, reals go through
 * SQLiteRealString, booleans become 0 or 1, and integers use ToString. Every insert and update
 * path calls Validate on the object before any text is built, and the list insert joins one
 * statement per object.
 */
using System.Collections.Generic;
using SnapPlus.Abstract;
using SnapPlus.Utility;
using SnapPlus.SQL;
using System;

namespace SnapPlus.BasicDAL.SQL
{
	/// <summary>
	/// Instances hold only SqlItem; every builder is static, so any statement can also be built
	/// without creating an instance.
	/// </summary>
	public class SoilTests
	{

		/// <summary>
		/// Backing field for SqlItem; the constructor fills it, and the setter can replace it
		/// later.
		/// </summary>
		private getSql _sqlItem;

		/// <summary>
		/// Constructor - set all the getSQL functions for this object
		/// </summary>
		public SoilTests()
		{
			// create the sql for this object
			getSql item = new getSql();

			// Each assignment hands a static method to a getSql member; where a method is
			// overloaded, the compiler picks the overload whose parameters match that member's
			// type. The overloads that take object are the ones that fit single-parameter object
			// members.
			item.CommandText = CommandText;
			item.Create = getSqlCreate;
			item.OrderBy = getSqlOrderBy;
			item.DeleteAll = getSqlDeleteAll;
			// DeleteAllByID is given the ID-based delete builder, not getSqlDeleteAll.
			item.DeleteAllByID = getSqlDeleteByID;
			item.Insert = getSqlInsert;
			item.UpdateWhere = getSqlUpdateWhere;
			item.UpdateByID = getSqlUpdateByID;

			// Assigned through the property, so whatever the setter does also applies to the
			// initial value.
			SqlItem = item;
		}

		public getSql SqlItem
		{
			get
			{
				return _sqlItem;
			}
			set
			{
				_sqlItem = value;
			}
		}

		/// <summary>
		/// Selects every column and every row; ordering is kept apart in getSqlOrderBy, so the two
		/// pieces are only combined by whoever joins them.
		/// </summary>
		static public string CommandText
		{
			get
			{
				return "SELECT * FROM SoilTests";
			}
		}

		/// <summary>
		/// Create Table
		/// </summary>
		static public string getSqlCreate()
		{
			 
			// The pieces are appended with no separator, so each column piece must end with its
			// own comma; the tabs inside the strings are only whitespace.
			string sql = "";
 

			// IF NOT EXISTS turns a second run into a no-op, so an existing table keeps its old
			// columns even when this definition changes.
			sql += "CREATE TABLE IF NOT EXISTS SoilTests (";
			sql += "    ID			Guid,";
			sql += "farmID			Guid Not Null,";
			sql += "fieldID			Guid Not Null,";
			sql += "TestDate		Text Not Null Default '1980-01-01',";
			sql += "LabName			Text,";
			sql += "LabNumber		Text,";
			// SQLite gives the Real columns REAL affinity, so a quoted default such as '0' is
			// stored as the number 0.0.
			sql += "SampleDensity		Real		Default '0',";
			sql += "PlowDepth		Real		Default '0',";
			sql += "AvgpH			Real		Default '0',";
			sql += "AvgOM			Real		Default '0',";
			sql += "AvgP			Real		Default '0',";
			sql += "AvgP_Raw		Real		Default '0',";
			sql += "AvgK			Real		Default '0',";
			sql += "AvgCa			Real		Default '0',";
			sql += "AvgMg			Real		Default '0',";
			sql += "AvgCEC			Real		Default '0',";
			sql += "AvgB			Real		Default '0',";
			sql += "AvgMn			Real		Default '0',";
			sql += "AvgZn			Real		Default '0',";
			sql += "AvgS			Real		Default '0',";
			sql += "AvgCu			Real		Default '0',";
			sql += "AvgFe			Real		Default '0',";
			sql += "AvgBpH			Real		Default '0',";
			sql += "AdjLimeRec		Real		Default '0',";
			sql += "FieldLimeRec	Real		Default '0',";
			// The Boolean type gets NUMERIC affinity in SQLite, and the insert and update builders
			// write 0 or 1 into this column.
			sql += "HasPotatoes		Boolean		Default '0',";
			sql += "LastLimeYear	Integer		Default '0',";
			sql += "MinApp			Real		Default '0',";
			sql += "TargetpH		Real		Default '0',";
			sql += "Notes			Text		Not Null Default '',";
			sql += "FirstValidYear		Integer		Default '0',";
			sql += "SpecialNotes		Text		Not Null Default '',";
  

 			// create the constraints
			sql += "CONSTRAINT pk_ID		PRIMARY KEY (ID),";
			// SQLite enforces these references only when foreign key checking is switched on for
			// the connection.
			sql += "CONSTRAINT fk_farmID	FOREIGN KEY (farmID)	REFERENCES Farms(ID),";
			// With enforcement on, deleting a Fields row also deletes its soil tests. The farmID
			// reference has no delete action. The closing parenthesis here ends the column and
			// constraint list.
			sql += "CONSTRAINT fk_fieldID	FOREIGN KEY (fieldID)	REFERENCES Fields(ID)	ON DELETE CASCADE)";
			sql += ";";  
	

			return sql;
		}


		static public string getSqlOrderBy()
		{
			// TestDate is Text, so DESC compares strings; dates sort newest first only when every
			// value keeps the fixed year-first form of the '1980-01-01' default.
			return "ORDER BY TestDate DESC";
		}

		/// <summary>
		/// Insert an obj
		/// </summary>
		static public string getSqlInsert(object obj)
		{
			// Stays empty when obj is neither a SoilTests nor a List of them. Type.Equals needs an
			// exact type match, so a subclass or any other collection type also yields an empty
			// string.
			string sql = "";

			// determine what type of object we are dealing with and pass the work off to
			// the appropriate tostring method for action.
			Type type = obj.GetType();
			// A null obj fails at GetType with a NullReferenceException before this check runs.
			if (type.Equals(typeof(BasicDAL.SoilTests)))
			{
				sql = getSqlInsert((BasicDAL.SoilTests)obj);
			}
			else if (type.Equals(typeof(List<BasicDAL.SoilTests>)))
			{
				sql = getSqlInsert((List<BasicDAL.SoilTests>) obj);
			}

			return sql;
		}

		/// <summary>
		/// Insert SQL for a list of objects
		/// </summary>
		static public string getSqlInsert(List<BasicDAL.SoilTests> dbObjs)
		{
			// set the capacity of the stringBuilder object to 2K if the number of objects is greater than 200 to speed up the work.
			int capacity = 200;
			// Sets only the initial capacity; the StringBuilder grows on its own, so the threshold
			// changes speed, not the result.
			if (dbObjs.Count > 200)
			{
				capacity = 2048;
			}
			System.Text.StringBuilder sql = new System.Text.StringBuilder("", capacity);

			// Each statement ends in ";", so the joined text is a script with one statement per
			// object in list order. An empty list returns "".
			foreach(BasicDAL.SoilTests dbObj in dbObjs)
			{
				sql.Append(getSqlInsert(dbObj, dbObj.IsDirty));
			}

			return sql.ToString();
		}

		/// <summary>
		/// Insert SQL for object
		/// </summary>
		static public string getSqlInsert(BasicDAL.SoilTests dbObj)
		{
			// Validate runs before any text is built, and anything it throws reaches the caller
			// unchanged.
			string sql = "";

			// run validation code on the object
			dbObj.Validate();

			try
			{

				// INSERT OR REPLACE deletes any existing row with the same ID, then inserts this
				// one, so one statement both adds new tests and overwrites saved ones.
				sql = "INSERT OR REPLACE INTO SoilTests";
				// The column list and the VALUES below must stay in the same order and count;
				// adding a field means editing both, here and in the other overload.
				sql += " (ID,farmID,fieldID,TestDate,LabName,LabNumber,SampleDensity,PlowDepth,AvgpH,AvgOM,AvgP,AvgP_Raw,AvgK,AvgCa,AvgMg,AvgCEC,AvgB,AvgMn,AvgZn,AvgS,AvgCu,AvgFe,AvgBpH,AdjLimeRec,FieldLimeRec,HasPotatoes,LastLimeYear,MinApp,TargetpH,Notes,FirstValidYear,SpecialNotes)"; 
				sql += " VALUES (";
				// Guid.ToString gives the hyphenated form, for example
				// 00000000-0000-0000-0000-000000000000, and the ID-based WHERE clauses match on
				// that same text.
				sql += " '" + dbObj.ID.ToString() + "'";
sql += ",'" + dbObj.farmID.ToString() + "'";
sql += ",'" + dbObj.fieldID.ToString() + "'";
// Doubling quotes keeps the literal closed: a name like O'Neil becomes 'O''Neil'. Each string
// field must be non-null, or Replace throws.
sql += ",'" + dbObj.TestDate.Replace("'", "''") + "'";
sql += ",'" + dbObj.LabName.Replace("'", "''") + "'";
sql += ",'" + dbObj.LabNumber.Replace("'", "''") + "'";
sql += "," + SQLiteRealString.ToSQLiteRealString(dbObj.SampleDensity);
sql += "," + SQLiteRealString.ToSQLiteRealString(dbObj.PlowDepth);
sql += "," + SQLiteRealString.ToSQLiteRealString(dbObj.AvgpH);
sql += "," + SQLiteRealString.ToSQLiteRealString(dbObj.AvgOM);
sql += "," + SQLiteRealString.ToSQLiteRealString(dbObj.AvgP);
sql += "," + SQLiteRealString.ToSQLiteRealString(dbObj.AvgP_Raw);
sql += "," + SQLiteRealString.ToSQLiteRealString(dbObj.AvgK);
sql += "," + SQLiteRealString.ToSQLiteRealString(dbObj.AvgCa);
sql += "," + SQLiteRealString.ToSQLiteRealString(dbObj.AvgMg);
sql += "," + SQLiteRealString.ToSQLiteRealString(dbObj.AvgCEC);
sql += "," + SQLiteRealString.ToSQLiteRealString(dbObj.AvgB);
sql += "," + SQLiteRealString.ToSQLiteRealString(dbObj.AvgMn);
sql += "," + SQLiteRealString.ToSQLiteRealString(dbObj.AvgZn);
sql += "," + SQLiteRealString.ToSQLiteRealString(dbObj.AvgS);
sql += "," + SQLiteRealString.ToSQLiteRealString(dbObj.AvgCu);
sql += "," + SQLiteRealString.ToSQLiteRealString(dbObj.AvgFe);
sql += "," + SQLiteRealString.ToSQLiteRealString(dbObj.AvgBpH);
sql += "," + SQLiteRealString.ToSQLiteRealString(dbObj.AdjLimeRec);
sql += "," + SQLiteRealString.ToSQLiteRealString(dbObj.FieldLimeRec);
// Convert.ToInt32 maps true to 1 and false to 0.
sql += "," + Convert.ToInt32(dbObj.HasPotatoes).ToString();
// Integers are written unquoted in their plain ToString form.
sql += "," + dbObj.LastLimeYear.ToString();
sql += "," + SQLiteRealString.ToSQLiteRealString(dbObj.MinApp);
sql += "," + SQLiteRealString.ToSQLiteRealString(dbObj.TargetpH);
sql += ",'" + dbObj.Notes.Replace("'", "''") + "'";
sql += "," + dbObj.FirstValidYear.ToString();
sql += ",'" + dbObj.SpecialNotes.Replace("'", "''") + "'";

				sql += ");";

			}
			catch
			{
				throw;
			}

			return sql;
		}


		static public string getSqlInsert(BasicDAL.SoilTests dbObj, bool IsDirty)
		{
			string sql = "";

			// run validation code on the object
			dbObj.Validate();

			try
			{

				// Builds the same statement as the single-argument overload; the list insert calls
				// this one for every item.
				sql = "INSERT OR REPLACE INTO SoilTests";
				sql += " (ID,farmID,fieldID,TestDate,LabName,LabNumber,SampleDensity,PlowDepth,AvgpH,AvgOM,AvgP,AvgP_Raw,AvgK,AvgCa,AvgMg,AvgCEC,AvgB,AvgMn,AvgZn,AvgS,AvgCu,AvgFe,AvgBpH,AdjLimeRec,FieldLimeRec,HasPotatoes,LastLimeYear,MinApp,TargetpH,Notes,FirstValidYear,SpecialNotes)"; 
				sql += " VALUES (";
				sql += " '" + dbObj.ID.ToString() + "'";
sql += ",'" + dbObj.farmID.ToString() + "'";
sql += ",'" + dbObj.fieldID.ToString() + "'";
sql += ",'" + dbObj.TestDate.Replace("'", "''") + "'";
sql += ",'" + dbObj.LabName.Replace("'", "''") + "'";
sql += ",'" + dbObj.LabNumber.Replace("'", "''") + "'";
sql += "," + SQLiteRealString.ToSQLiteRealString(dbObj.SampleDensity);
sql += "," + SQLiteRealString.ToSQLiteRealString(dbObj.PlowDepth);
sql += "," + SQLiteRealString.ToSQLiteRealString(dbObj.AvgpH);
sql += "," + SQLiteRealString.ToSQLiteRealString(dbObj.AvgOM);
sql += "," + SQLiteRealString.ToSQLiteRealString(dbObj.AvgP);
sql += "," + SQLiteRealString.ToSQLiteRealString(dbObj.AvgP_Raw);
sql += "," + SQLiteRealString.ToSQLiteRealString(dbObj.AvgK);
sql += "," + SQLiteRealString.ToSQLiteRealString(dbObj.AvgCa);
sql += "," + SQLiteRealString.ToSQLiteRealString(dbObj.AvgMg);
sql += "," + SQLiteRealString.ToSQLiteRealString(dbObj.AvgCEC);
sql += "," + SQLiteRealString.ToSQLiteRealString(dbObj.AvgB);
sql += "," + SQLiteRealString.ToSQLiteRealString(dbObj.AvgMn);
sql += "," + SQLiteRealString.ToSQLiteRealString(dbObj.AvgZn);
sql += "," + SQLiteRealString.ToSQLiteRealString(dbObj.AvgS);
sql += "," + SQLiteRealString.ToSQLiteRealString(dbObj.AvgCu);
sql += "," + SQLiteRealString.ToSQLiteRealString(dbObj.AvgFe);
sql += "," + SQLiteRealString.ToSQLiteRealString(dbObj.AvgBpH);
sql += "," + SQLiteRealString.ToSQLiteRealString(dbObj.AdjLimeRec);
sql += "," + SQLiteRealString.ToSQLiteRealString(dbObj.FieldLimeRec);
sql += "," + Convert.ToInt32(dbObj.HasPotatoes).ToString();
sql += "," + dbObj.LastLimeYear.ToString();
sql += "," + SQLiteRealString.ToSQLiteRealString(dbObj.MinApp);
sql += "," + SQLiteRealString.ToSQLiteRealString(dbObj.TargetpH);
sql += ",'" + dbObj.Notes.Replace("'", "''") + "'";
sql += "," + dbObj.FirstValidYear.ToString();
sql += ",'" + dbObj.SpecialNotes.Replace("'", "''") + "'";

				sql += ");";

			}
			catch
			{
				throw;
			}

			return sql;
		}


		/// <summary>
		/// Update Where SQL
		/// </summary>
		/// <returns>string</returns>
		static public string getSqlUpdateWhere(object obj, string WhereSql)
		{
			// The cast throws InvalidCastException when obj is not a SoilTests, and no SQL is
			// built.
			return getSqlUpdateWhere((BasicDAL.SoilTests)obj, WhereSql);
		}

	
		static public string getSqlUpdateWhere(BasicDAL.SoilTests dbObj, string WhereSql)
		{
			string sql = "";

			// process the key field - make sure that the object is valid
			dbObj.Validate();

			// Where clause processing
			WhereSql = WhereSql.Trim();
			// Trim runs first, so a clause of only spaces also falls back to matching on the
			// object's own ID.
			if (WhereSql.Length == 0)
			{
				// no where clause was passed, use the ID
				WhereSql = "WHERE (" + "ID" + "='" + dbObj.ID.ToString() + "');";
			}
			else
			{
				// check to see if the where clause contains the word where in it
				// if not add it to the beginning
				if (!WhereSql.ToLower().Contains("where"))
				{
					WhereSql = "WHERE " + WhereSql;
				}
			}
			// update the where clause with space characters and an ending ";"
			WhereSql = " " + WhereSql + ";";

			// build the actual SQL statement
			try
			{
				// ID is left out of the SET list, so an update never changes a row's key; the
				// WHERE clause alone picks the rows.
				sql = "UPDATE SoilTests SET ";

sql += " farmID='" + dbObj.farmID.ToString() + "'";
sql += ",fieldID='" + dbObj.fieldID.ToString() + "'";
sql += ",TestDate='" + dbObj.TestDate.Replace("'", "''") + "'";
sql += ",LabName='" + dbObj.LabName.Replace("'", "''") + "'";
sql += ",LabNumber='" + dbObj.LabNumber.Replace("'", "''") + "'";
sql += ",SampleDensity=" + SQLiteRealString.ToSQLiteRealString(dbObj.SampleDensity);
sql += ",PlowDepth=" + SQLiteRealString.ToSQLiteRealString(dbObj.PlowDepth);
sql += ",AvgpH=" + SQLiteRealString.ToSQLiteRealString(dbObj.AvgpH);
sql += ",AvgOM=" + SQLiteRealString.ToSQLiteRealString(dbObj.AvgOM);
sql += ",AvgP=" + SQLiteRealString.ToSQLiteRealString(dbObj.AvgP);
sql += ",AvgP_Raw=" + SQLiteRealString.ToSQLiteRealString(dbObj.AvgP_Raw);
sql += ",AvgK=" + SQLiteRealString.ToSQLiteRealString(dbObj.AvgK);
sql += ",AvgCa=" + SQLiteRealString.ToSQLiteRealString(dbObj.AvgCa);
sql += ",AvgMg=" + SQLiteRealString.ToSQLiteRealString(dbObj.AvgMg);
sql += ",AvgCEC=" + SQLiteRealString.ToSQLiteRealString(dbObj.AvgCEC);
sql += ",AvgB=" + SQLiteRealString.ToSQLiteRealString(dbObj.AvgB);
sql += ",AvgMn=" + SQLiteRealString.ToSQLiteRealString(dbObj.AvgMn);
sql += ",AvgZn=" + SQLiteRealString.ToSQLiteRealString(dbObj.AvgZn);
sql += ",AvgS=" + SQLiteRealString.ToSQLiteRealString(dbObj.AvgS);
sql += ",AvgCu=" + SQLiteRealString.ToSQLiteRealString(dbObj.AvgCu);
sql += ",AvgFe=" + SQLiteRealString.ToSQLiteRealString(dbObj.AvgFe);
sql += ",AvgBpH=" + SQLiteRealString.ToSQLiteRealString(dbObj.AvgBpH);
sql += ",AdjLimeRec=" + SQLiteRealString.ToSQLiteRealString(dbObj.AdjLimeRec);
sql += ",FieldLimeRec=" + SQLiteRealString.ToSQLiteRealString(dbObj.FieldLimeRec);
sql += ",HasPotatoes=" + Convert.ToInt32(dbObj.HasPotatoes).ToString();
sql += ",LastLimeYear=" + dbObj.LastLimeYear.ToString();
sql += ",MinApp=" + SQLiteRealString.ToSQLiteRealString(dbObj.MinApp);
sql += ",TargetpH=" + SQLiteRealString.ToSQLiteRealString(dbObj.TargetpH);
sql += ",Notes='" + dbObj.Notes.Replace("'", "''") + "'";
sql += ",FirstValidYear=" + dbObj.FirstValidYear.ToString();
sql += ",SpecialNotes='" + dbObj.SpecialNotes.Replace("'", "''") + "'";

				// WhereSql already starts with a space, which keeps it apart from the last SET
				// value.
				sql += WhereSql;
			}
			catch
			{
				throw;
			}

			return sql;
		}

	
		/// <summary>
		/// Update By ID SQL
		/// </summary>
		/// <returns>string</returns>
		static public string getSqlUpdateByID(object obj)
		{
			// Same cast as the other object overloads: anything but a SoilTests throws
			// InvalidCastException.
			return getSqlUpdateByID((BasicDAL.SoilTests)obj);
		}

		static public string getSqlUpdateByID(BasicDAL.SoilTests dbObj)
		{
			string sql = "";

			// process the key field - make sure that the object is valid
			dbObj.Validate();

			// build the actual SQL statement
			try
			{
				// The SET list must stay aligned with getSqlUpdateWhere's list and with the
				// table's columns.
				sql = "UPDATE SoilTests SET ";

sql += " farmID='" + dbObj.farmID.ToString() + "'";
sql += ",fieldID='" + dbObj.fieldID.ToString() + "'";
sql += ",TestDate='" + dbObj.TestDate.Replace("'", "''") + "'";
sql += ",LabName='" + dbObj.LabName.Replace("'", "''") + "'";
sql += ",LabNumber='" + dbObj.LabNumber.Replace("'", "''") + "'";
sql += ",SampleDensity=" + SQLiteRealString.ToSQLiteRealString(dbObj.SampleDensity);
sql += ",PlowDepth=" + SQLiteRealString.ToSQLiteRealString(dbObj.PlowDepth);
sql += ",AvgpH=" + SQLiteRealString.ToSQLiteRealString(dbObj.AvgpH);
sql += ",AvgOM=" + SQLiteRealString.ToSQLiteRealString(dbObj.AvgOM);
sql += ",AvgP=" + SQLiteRealString.ToSQLiteRealString(dbObj.AvgP);
sql += ",AvgP_Raw=" + SQLiteRealString.ToSQLiteRealString(dbObj.AvgP_Raw);
sql += ",AvgK=" + SQLiteRealString.ToSQLiteRealString(dbObj.AvgK);
sql += ",AvgCa=" + SQLiteRealString.ToSQLiteRealString(dbObj.AvgCa);
sql += ",AvgMg=" + SQLiteRealString.ToSQLiteRealString(dbObj.AvgMg);
sql += ",AvgCEC=" + SQLiteRealString.ToSQLiteRealString(dbObj.AvgCEC);
sql += ",AvgB=" + SQLiteRealString.ToSQLiteRealString(dbObj.AvgB);
sql += ",AvgMn=" + SQLiteRealString.ToSQLiteRealString(dbObj.AvgMn);
sql += ",AvgZn=" + SQLiteRealString.ToSQLiteRealString(dbObj.AvgZn);
sql += ",AvgS=" + SQLiteRealString.ToSQLiteRealString(dbObj.AvgS);
sql += ",AvgCu=" + SQLiteRealString.ToSQLiteRealString(dbObj.AvgCu);
sql += ",AvgFe=" + SQLiteRealString.ToSQLiteRealString(dbObj.AvgFe);
sql += ",AvgBpH=" + SQLiteRealString.ToSQLiteRealString(dbObj.AvgBpH);
sql += ",AdjLimeRec=" + SQLiteRealString.ToSQLiteRealString(dbObj.AdjLimeRec);
sql += ",FieldLimeRec=" + SQLiteRealString.ToSQLiteRealString(dbObj.FieldLimeRec);
sql += ",HasPotatoes=" + Convert.ToInt32(dbObj.HasPotatoes).ToString();
sql += ",LastLimeYear=" + dbObj.LastLimeYear.ToString();
sql += ",MinApp=" + SQLiteRealString.ToSQLiteRealString(dbObj.MinApp);
sql += ",TargetpH=" + SQLiteRealString.ToSQLiteRealString(dbObj.TargetpH);
sql += ",Notes='" + dbObj.Notes.Replace("'", "''") + "'";
sql += ",FirstValidYear=" + dbObj.FirstValidYear.ToString();
sql += ",SpecialNotes='" + dbObj.SpecialNotes.Replace("'", "''") + "'";

				// Matches exactly one row at most, since ID is the primary key. If no row has this
				// ID, the update changes nothing.
				sql += " WHERE (ID='" + dbObj.ID.ToString() + "');";
			}
			catch
			{
				throw;
			}

			return sql;
		}

			

		/// <summary>
		/// Delete all
		/// </summary>
		static public string getSqlDeleteAll()
		{
			string sql = "";

			// With no WHERE clause, this removes every soil test. The text has no closing
			// semicolon, unlike the other statements.
			sql = "DELETE FROM SoilTests";
			return sql;
		}
	
		/// <summary>
		/// Delete By ID SQL
		/// </summary>
		/// <returns>string</returns>
		static public string getSqlDeleteByID(object obj)
		{
			// The cast throws InvalidCastException for anything but a SoilTests.
			return getSqlDeleteByID((BasicDAL.SoilTests)obj);
		}

		static public string getSqlDeleteByID(BasicDAL.SoilTests dbObj)
		{
			string sql = "";
			// build the actual SQL statement
			try
			{
				// Only ID is read, and Validate is not called, so the object's other fields do not
				// affect the delete.
				sql = "DELETE FROM SoilTests WHERE (ID='" + dbObj.ID.ToString() + "');";
			}
			catch
			{
				throw;
			}

			return sql;
		}

	}
}

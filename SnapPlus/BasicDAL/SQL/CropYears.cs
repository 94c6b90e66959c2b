/*
 * Builds SQLite statement text for the CropYears table from SnapPlus.BasicDAL.CropYears records,
 * and bundles those builders into a getSql object. The constructor stores the static methods on
 * that object as delegates, so code holding a CropYears instance reaches the create, insert,
 * update and delete text through SqlItem without naming this class. Every value is spliced into
 * the text as a literal: strings and Guids go in single quotes with embedded quotes doubled, while
 * booleans, integers and reals go in bare. The column order is repeated by hand in the schema, in
 * both insert builders and in both update builders, so a column change must touch all of them.
 */
using System;
using System.Collections.Generic;
using System.Text;
using SnapPlus.SQL;																		

namespace SnapPlus.BasicDAL.SQL
{
	/// <summary>
	/// Holds no record data. Each instance only carries the getSql bundle built in its constructor,
	/// and all SQL text comes from the static methods.
	/// </summary>
	public class CropYears
	{
//--------------  Class Members:
		#region Class Members

		private getSql _sqlItem;

		/// <summary>
		/// Wires each static builder into a fresh getSql. CommandText is read once here as a string
		/// value, while the other builders are stored as method references and run only when the
		/// caller invokes them. For the overloaded builders bound here (getSqlInsert,
		/// getSqlUpdateByID, getSqlDeleteByID and getSqlUpdateWhere), the overload is chosen by the
		/// delegate signature of each receiving property.
		/// </summary>
		public CropYears()
		{
			getSql mSqlItem = new getSql();
			mSqlItem.CommandText = CropYears.CommandText;
			mSqlItem.Create = getSqlCreate;
			mSqlItem.OrderBy = getSqlOrderBy;
			mSqlItem.DeleteAll = getSqlDeleteAll;
			mSqlItem.DeleteAllByID = getSqlDeleteByID;
			mSqlItem.Insert = getSqlInsert;
			mSqlItem.UpdateWhere = getSqlUpdateWhere;
			mSqlItem.UpdateByID = getSqlUpdateByID;
			this.SqlItem = mSqlItem;
		}

		/// <summary>
		/// The public setter lets a caller swap in another bundle after construction, and nothing
		/// here checks the new value for null.
		/// </summary>
		public getSql SqlItem
		{
			get { return _sqlItem; }
			set { _sqlItem = value; }
		}

		/// <summary>
		/// Selects every column with no WHERE, ORDER BY or trailing semicolon, so clauses can be
		/// appended. getSqlOrderBy's text has no leading space, so a space must be placed between
		/// the two strings.
		/// </summary>
		public static string CommandText
		{
			get { return "SELECT * FROM CropYears"; }
		}
		
		#endregion

//--------------  Class Methods:
		#region Class Methods

		public static string getSqlCreate()
		{
		   // IF NOT EXISTS makes this statement do nothing on a database that already has the
		   // table, so columns added here do not reach existing tables. The tab runs are only
		   // layout inside the SQL. Quoted numeric defaults such as '0' are stored through SQLite
		   // column affinity. The fieldID cascade removes a field's crop years when that Fields
		   // row is deleted, provided SQLite foreign key enforcement is on.
		   return   "" +
 "CREATE TABLE IF NOT EXISTS CropYears ("+
 "    ID\t\t\t\tGuid,"+
 "farmID\t\t\t\tGuid Not Null,"+
 "fieldID\t\t\t\tGuid Not Null,"+
 "CropName\t\t\tText\t\tDefault 'None',"+
 "CropYear\t\t\tInteger\tNot Null Default '0',"+
 "IsActive\t\t\t\tBoolean\tDefault '1',"+
 "soilTestID\t\t\tGuid Not Null,"+
 "soilTestDate\t\t\tText Not Null \tDefault '1980-01-01',"+
 "YieldGoal\t\t\tText\t\tDefault 'None',"+
 "Crop1Yield\t\t\tReal\t\tDefault '-1',"+
 "Crop2Yield\t\t\tReal\t\tDefault '-1',"+
 "Tillage\t\t\t\tText\t\tDefault 'None',"+
 "IsIrrigated\t\t\tBoolean\t\tDefault '0',"+
 "LegumeCreditDensity\t\tInteger\t\tDefault '1',"+
 "LegumeCreditRegrowth\t\tInteger\t \tDefault '1',"+
 "AdditionalNCredit\t\tReal\t\tDefault '0',"+
 "SpecialN\t\t\tReal\t\tDefault '0',"+
 "SpecialP2O5\t\t\tReal\t\tDefault '0',"+
 "SpecialK2O\t\t\tReal\t\tDefault '0',"+
 "CropPrice\t\t\tReal\t\tDefault '0',"+
 "PriceN\t\t\t\tReal\t\tDefault '0',"+
 "PriceRatio\t\t\tReal\t\tDefault '0.05',"+
 "MRTNRange\t\t\tInteger\t \tDefault '1',"+
 "SpecialNeedsNote\t\tText\t\tNot Null Default '',"+
 "SpecialNeedsNoteRtf\t\tText\t\tNot Null Default '',"+
 "Notes\t\t\t\tText\t\tNot Null Default '',"+
 "NotesRtf\t\t\tText\t\tNot Null Default '',"+
 "ExcessNotesN\t\t\tText\t\tNot Null Default '',"+
 "ExcessNotesNRtf\t\t\tText\t\tNot Null Default '',"+
 "SpreadingPracticesMask \t\tInteger\t\tDefault '0',"+
 "WinterManureSpreadingPracticesMask Integer \tDefault '0',"+
 "InvalidModel\t\t\tInteger\t\tDefault '1',"+
 "ModelUpdateDate\t\t\tText\t\tNot Null Default '1980-01-01',"+
 "CONSTRAINT pk_ID\t\tPRIMARY KEY (ID),"+
 "CONSTRAINT fk_farmID\t\tFOREIGN KEY (farmID)\tREFERENCES Farms(ID),"+
 "CONSTRAINT fk_fieldID\t\tFOREIGN KEY (fieldID)\tREFERENCES Fields(ID)\tON DELETE CASCADE)" +
   ";"; 
		}

		public static string getSqlOrderBy()
		{
			// Returns only the clause, sorting by CropYear ascending. Rows that share a year come
			// back in no defined order.
			return "" +
 "ORDER BY CropYear"; 
		}

		public static string getSqlInsert(object obj)
		{
			string retVal = "";
			// A null obj throws here. The comparison below checks the exact runtime type, so
			// subclasses and other collection types match neither branch and the method returns an
			// empty string.
			Type ot = obj.GetType();

			if (ot == typeof(SnapPlus.BasicDAL.CropYears))
				retVal = getSqlInsert((SnapPlus.BasicDAL.CropYears)obj);
			else if (ot == typeof(List<SnapPlus.BasicDAL.CropYears>))
				retVal = getSqlInsert((List<SnapPlus.BasicDAL.CropYears>)obj);

			return retVal;
		}

		public static string getSqlInsert(List<SnapPlus.BasicDAL.CropYears> dbObjs)
		{
			// This is only a starting capacity: past 200 records the builder starts at 2048
			// characters and grows as needed. An empty list returns an empty string.
			int initSize = 200; if (dbObjs.Count > 200) initSize = 2048;
			StringBuilder sb = new StringBuilder("", initSize);;
			// Each record contributes one complete statement ending in ';'. Three records
			// therefore give a script of three INSERT OR REPLACE statements run back to back.
			foreach (SnapPlus.BasicDAL.CropYears dbObj in dbObjs)
				sb.Append(getSqlInsert(dbObj, dbObj.IsDirty));
			return sb.ToString();
		}

		public static string getSqlInsert(SnapPlus.BasicDAL.CropYears dbObj)
		{
			string sql = "";
			// Validate runs before any text is built, so anything it throws stops the insert
			// before a statement exists.
			dbObj.Validate();
			try
			{
				// With INSERT OR REPLACE, a row whose ID already exists is replaced rather than
				// rejected, so the same text serves for new and for existing records.
				sql = "INSERT OR REPLACE INTO CropYears";
				// The VALUES entries below must follow this column list exactly, one value per
				// column in the same order.
				sql += " (ID,farmID,fieldID,CropName,CropYear,IsActive,soilTestID,soilTestDate,YieldGoal,Crop1Yield,Crop2Yield,Tillage,IsIrrigated,LegumeCreditDensity,LegumeCreditRegrowth,AdditionalNCredit,SpecialN,SpecialP2O5,SpecialK2O,CropPrice,PriceN,PriceRatio,MRTNRange,SpecialNeedsNote,SpecialNeedsNoteRtf,Notes,NotesRtf,ExcessNotesN,ExcessNotesNRtf,SpreadingPracticesMask,WinterManureSpreadingPracticesMask,InvalidModel,ModelUpdateDate)";
				sql += " VALUES (";
				// Guids are written as quoted text in their hyphenated string form.
				sql += " '" + dbObj.ID.ToString() + "'";
				sql += ",'" + dbObj.farmID.ToString() + "'";
				sql += ",'" + dbObj.fieldID.ToString() + "'";
				// Doubling each single quote keeps it inside the SQL literal; for example, a
				// CropName of Farmer's Mix becomes 'Farmer''s Mix'. A null string field throws at
				// Replace instead of writing NULL.
				sql += ",'" + dbObj.CropName.Replace("'", "''") + "'";
				sql += "," + dbObj.CropYear.ToString();
				// Convert.ToInt32 turns the bool into 1 or 0, matching the Boolean column defaults
				// in the schema.
				sql += "," + Convert.ToInt32(dbObj.IsActive).ToString();
				sql += ",'" + dbObj.soilTestID.ToString() + "'";
				sql += ",'" + dbObj.soilTestDate.Replace("'", "''") + "'";
				sql += ",'" + dbObj.YieldGoal.Replace("'", "''") + "'";
				// Real values go through SQLiteRealString and are written unquoted, unlike the
				// plain ToString used for the integer columns.
				sql += "," + SQLiteRealString.ToSQLiteRealString(dbObj.Crop1Yield);
				sql += "," + SQLiteRealString.ToSQLiteRealString(dbObj.Crop2Yield);
				sql += ",'" + dbObj.Tillage.Replace("'", "''") + "'";
				sql += "," + Convert.ToInt32(dbObj.IsIrrigated).ToString();
				sql += "," + dbObj.LegumeCreditDensity.ToString();
				sql += "," + dbObj.LegumeCreditRegrowth.ToString();
				sql += "," + SQLiteRealString.ToSQLiteRealString(dbObj.AdditionalNCredit);
				sql += "," + SQLiteRealString.ToSQLiteRealString(dbObj.SpecialN);
				sql += "," + SQLiteRealString.ToSQLiteRealString(dbObj.SpecialP2O5);
				sql += "," + SQLiteRealString.ToSQLiteRealString(dbObj.SpecialK2O);
				sql += "," + SQLiteRealString.ToSQLiteRealString(dbObj.CropPrice);
				sql += "," + SQLiteRealString.ToSQLiteRealString(dbObj.PriceN);
				sql += "," + SQLiteRealString.ToSQLiteRealString(dbObj.PriceRatio);
				sql += "," + dbObj.MRTNRange.ToString();
				sql += ",'" + dbObj.SpecialNeedsNote.Replace("'", "''") + "'";
				sql += ",'" + dbObj.SpecialNeedsNoteRtf.Replace("'", "''") + "'";
				sql += ",'" + dbObj.Notes.Replace("'", "''") + "'";
				sql += ",'" + dbObj.NotesRtf.Replace("'", "''") + "'";
				sql += ",'" + dbObj.ExcessNotesN.Replace("'", "''") + "'";
				sql += ",'" + dbObj.ExcessNotesNRtf.Replace("'", "''") + "'";
				sql += "," + dbObj.SpreadingPracticesMask.ToString();
				sql += "," + dbObj.WinterManureSpreadingPracticesMask.ToString();
				sql += "," + dbObj.InvalidModel.ToString();
				sql += ",'" + dbObj.ModelUpdateDate.Replace("'", "''") + "'";
				sql += ");";
			}
			catch
			{ throw; }
			return sql;
		}
		
		/// <summary>
		/// This is the builder the list overload calls for every record. Its column list and value
		/// order must stay identical to the single-argument builder above.
		/// </summary>
		public static string getSqlInsert(SnapPlus.BasicDAL.CropYears dbObj, bool IsDirty)
		{
			string sql = "";
			dbObj.Validate();
			try
			{
				sql = "INSERT OR REPLACE INTO CropYears";
				sql += " (ID,farmID,fieldID,CropName,CropYear,IsActive,soilTestID,soilTestDate,YieldGoal,Crop1Yield,Crop2Yield,Tillage,IsIrrigated,LegumeCreditDensity,LegumeCreditRegrowth,AdditionalNCredit,SpecialN,SpecialP2O5,SpecialK2O,CropPrice,PriceN,PriceRatio,MRTNRange,SpecialNeedsNote,SpecialNeedsNoteRtf,Notes,NotesRtf,ExcessNotesN,ExcessNotesNRtf,SpreadingPracticesMask,WinterManureSpreadingPracticesMask,InvalidModel,ModelUpdateDate)";
				sql += " VALUES (";
				sql += " '" + dbObj.ID.ToString() + "'";
				sql += ",'" + dbObj.farmID.ToString() + "'";
				sql += ",'" + dbObj.fieldID.ToString() + "'";
				sql += ",'" + dbObj.CropName.Replace("'", "''") + "'";
				sql += "," + dbObj.CropYear.ToString();
				sql += "," + Convert.ToInt32(dbObj.IsActive).ToString();
				sql += ",'" + dbObj.soilTestID.ToString() + "'";
				sql += ",'" + dbObj.soilTestDate.Replace("'", "''") + "'";
				sql += ",'" + dbObj.YieldGoal.Replace("'", "''") + "'";
				sql += "," + SQLiteRealString.ToSQLiteRealString(dbObj.Crop1Yield);
				sql += "," + SQLiteRealString.ToSQLiteRealString(dbObj.Crop2Yield);
				sql += ",'" + dbObj.Tillage.Replace("'", "''") + "'";
				sql += "," + Convert.ToInt32(dbObj.IsIrrigated).ToString();
				sql += "," + dbObj.LegumeCreditDensity.ToString();
				sql += "," + dbObj.LegumeCreditRegrowth.ToString();
				sql += "," + SQLiteRealString.ToSQLiteRealString(dbObj.AdditionalNCredit);
				sql += "," + SQLiteRealString.ToSQLiteRealString(dbObj.SpecialN);
				sql += "," + SQLiteRealString.ToSQLiteRealString(dbObj.SpecialP2O5);
				sql += "," + SQLiteRealString.ToSQLiteRealString(dbObj.SpecialK2O);
				sql += "," + SQLiteRealString.ToSQLiteRealString(dbObj.CropPrice);
				sql += "," + SQLiteRealString.ToSQLiteRealString(dbObj.PriceN);
				sql += "," + SQLiteRealString.ToSQLiteRealString(dbObj.PriceRatio);
				sql += "," + dbObj.MRTNRange.ToString();
				sql += ",'" + dbObj.SpecialNeedsNote.Replace("'", "''") + "'";
				sql += ",'" + dbObj.SpecialNeedsNoteRtf.Replace("'", "''") + "'";
				sql += ",'" + dbObj.Notes.Replace("'", "''") + "'";
				sql += ",'" + dbObj.NotesRtf.Replace("'", "''") + "'";
				sql += ",'" + dbObj.ExcessNotesN.Replace("'", "''") + "'";
				sql += ",'" + dbObj.ExcessNotesNRtf.Replace("'", "''") + "'";
				sql += "," + dbObj.SpreadingPracticesMask.ToString();
				sql += "," + dbObj.WinterManureSpreadingPracticesMask.ToString();
				sql += "," + dbObj.InvalidModel.ToString();
				sql += ",'" + dbObj.ModelUpdateDate.Replace("'", "''") + "'";
				sql += ");";
			}
			catch
			{ throw; }
			return sql;
		}

		public static string getSqlUpdateWhere(object obj, string WhereSql)
		{
			// Casts without a type check, so an obj that is not a CropYears throws
			// InvalidCastException.
			return getSqlUpdateWhere((SnapPlus.BasicDAL.CropYears)obj, WhereSql);
		}
		
		public static string getSqlUpdateWhere(SnapPlus.BasicDAL.CropYears dbObj, string WhereSql)
		{
			string sql = "";
			dbObj.Validate();

			// Trimming first means a condition made only of spaces takes the ID fallback below.
			WhereSql = WhereSql.Trim();

			// An empty condition falls back to matching this record's ID. That fallback already
			// ends in ";", and a later line adds a second one, which SQLite reads as an empty
			// statement.
			if (WhereSql.Length == 0)
			    WhereSql = "WHERE (ID='" + dbObj.ID.ToString() + "');";
			else if (WhereSql.ToLower().Contains("where") == false)
			    WhereSql = "WHERE " + WhereSql;
			    
			// For example, 'CropYear=2020' becomes 'WHERE CropYear=2020' above and ' WHERE
			// CropYear=2020;' here. The 'where' test is case-insensitive and a plain substring
			// check, so any text already containing that word is used as given.
			WhereSql = " " + WhereSql + ";";

			try
			{
				// ID is left out of the SET list and only selects rows. Every row matched by
				// WhereSql receives this one record's values, so a broad condition writes
				// identical data into many rows.
				sql = "UPDATE CropYears SET ";
				sql += " farmID='" + dbObj.farmID.ToString() + "'";
				sql += ",fieldID='" + dbObj.fieldID.ToString() + "'";
				sql += ",CropName='" + dbObj.CropName.Replace("'", "''") + "'";
				sql += ",CropYear=" + dbObj.CropYear.ToString();
				sql += ",IsActive=" + Convert.ToInt32(dbObj.IsActive).ToString();
				sql += ",soilTestID='" + dbObj.soilTestID.ToString() + "'";
				sql += ",soilTestDate='" + dbObj.soilTestDate.Replace("'", "''") + "'";
				sql += ",YieldGoal='" + dbObj.YieldGoal.Replace("'", "''") + "'";
				sql += ",Crop1Yield=" + SQLiteRealString.ToSQLiteRealString(dbObj.Crop1Yield);
				sql += ",Crop2Yield=" + SQLiteRealString.ToSQLiteRealString(dbObj.Crop2Yield);
				sql += ",Tillage='" + dbObj.Tillage.Replace("'", "''") + "'";
				sql += ",IsIrrigated=" + Convert.ToInt32(dbObj.IsIrrigated).ToString();
				sql += ",LegumeCreditDensity=" + dbObj.LegumeCreditDensity.ToString();
				sql += ",LegumeCreditRegrowth=" + dbObj.LegumeCreditRegrowth.ToString();
				sql += ",AdditionalNCredit=" + SQLiteRealString.ToSQLiteRealString(dbObj.AdditionalNCredit);
				sql += ",SpecialN=" + SQLiteRealString.ToSQLiteRealString(dbObj.SpecialN);
				sql += ",SpecialP2O5=" + SQLiteRealString.ToSQLiteRealString(dbObj.SpecialP2O5);
				sql += ",SpecialK2O=" + SQLiteRealString.ToSQLiteRealString(dbObj.SpecialK2O);
				sql += ",CropPrice=" + SQLiteRealString.ToSQLiteRealString(dbObj.CropPrice);
				sql += ",PriceN=" + SQLiteRealString.ToSQLiteRealString(dbObj.PriceN);
				sql += ",PriceRatio=" + SQLiteRealString.ToSQLiteRealString(dbObj.PriceRatio);
				sql += ",MRTNRange=" + dbObj.MRTNRange.ToString();
				sql += ",SpecialNeedsNote='" + dbObj.SpecialNeedsNote.Replace("'", "''") + "'";
				sql += ",SpecialNeedsNoteRtf='" + dbObj.SpecialNeedsNoteRtf.Replace("'", "''") + "'";
				sql += ",Notes='" + dbObj.Notes.Replace("'", "''") + "'";
				sql += ",NotesRtf='" + dbObj.NotesRtf.Replace("'", "''") + "'";
				sql += ",ExcessNotesN='" + dbObj.ExcessNotesN.Replace("'", "''") + "'";
				sql += ",ExcessNotesNRtf='" + dbObj.ExcessNotesNRtf.Replace("'", "''") + "'";
				sql += ",SpreadingPracticesMask=" + dbObj.SpreadingPracticesMask.ToString();
				sql += ",WinterManureSpreadingPracticesMask=" + dbObj.WinterManureSpreadingPracticesMask.ToString();
				sql += ",InvalidModel=" + dbObj.InvalidModel.ToString();
				sql += ",ModelUpdateDate='" + dbObj.ModelUpdateDate.Replace("'", "''") + "'";
				sql += WhereSql;
			}
			catch
			{ throw; }
			return sql;
		}

		public static string getSqlUpdateByID(object obj)
		{
			// Uses the same unchecked cast as the object form of getSqlUpdateWhere.
			return getSqlUpdateByID((SnapPlus.BasicDAL.CropYears)obj);
		}
		
		public static string getSqlUpdateByID(SnapPlus.BasicDAL.CropYears dbObj)
		{
			string sql = "";
			dbObj.Validate();

			try
			{
				// Unlike INSERT OR REPLACE, an UPDATE whose ID matches no row changes nothing and
				// raises no error, so a record that was never inserted stays absent.
				sql = "UPDATE CropYears SET ";
				sql += " farmID='" + dbObj.farmID.ToString() + "'";
				sql += ",fieldID='" + dbObj.fieldID.ToString() + "'";
				sql += ",CropName='" + dbObj.CropName.Replace("'", "''") + "'";
				sql += ",CropYear=" + dbObj.CropYear.ToString();
				sql += ",IsActive=" + Convert.ToInt32(dbObj.IsActive).ToString();
				sql += ",soilTestID='" + dbObj.soilTestID.ToString() + "'";
				sql += ",soilTestDate='" + dbObj.soilTestDate.Replace("'", "''") + "'";
				sql += ",YieldGoal='" + dbObj.YieldGoal.Replace("'", "''") + "'";
				sql += ",Crop1Yield=" + SQLiteRealString.ToSQLiteRealString(dbObj.Crop1Yield);
				sql += ",Crop2Yield=" + SQLiteRealString.ToSQLiteRealString(dbObj.Crop2Yield);
				sql += ",Tillage='" + dbObj.Tillage.Replace("'", "''") + "'";
				sql += ",IsIrrigated=" + Convert.ToInt32(dbObj.IsIrrigated).ToString();
				sql += ",LegumeCreditDensity=" + dbObj.LegumeCreditDensity.ToString();
				sql += ",LegumeCreditRegrowth=" + dbObj.LegumeCreditRegrowth.ToString();
				sql += ",AdditionalNCredit=" + SQLiteRealString.ToSQLiteRealString(dbObj.AdditionalNCredit);
				sql += ",SpecialN=" + SQLiteRealString.ToSQLiteRealString(dbObj.SpecialN);
				sql += ",SpecialP2O5=" + SQLiteRealString.ToSQLiteRealString(dbObj.SpecialP2O5);
				sql += ",SpecialK2O=" + SQLiteRealString.ToSQLiteRealString(dbObj.SpecialK2O);
				sql += ",CropPrice=" + SQLiteRealString.ToSQLiteRealString(dbObj.CropPrice);
				sql += ",PriceN=" + SQLiteRealString.ToSQLiteRealString(dbObj.PriceN);
				sql += ",PriceRatio=" + SQLiteRealString.ToSQLiteRealString(dbObj.PriceRatio);
				sql += ",MRTNRange=" + dbObj.MRTNRange.ToString();
				sql += ",SpecialNeedsNote='" + dbObj.SpecialNeedsNote.Replace("'", "''") + "'";
				sql += ",SpecialNeedsNoteRtf='" + dbObj.SpecialNeedsNoteRtf.Replace("'", "''") + "'";
				sql += ",Notes='" + dbObj.Notes.Replace("'", "''") + "'";
				sql += ",NotesRtf='" + dbObj.NotesRtf.Replace("'", "''") + "'";
				sql += ",ExcessNotesN='" + dbObj.ExcessNotesN.Replace("'", "''") + "'";
				sql += ",ExcessNotesNRtf='" + dbObj.ExcessNotesNRtf.Replace("'", "''") + "'";
				sql += ",SpreadingPracticesMask=" + dbObj.SpreadingPracticesMask.ToString();
				sql += ",WinterManureSpreadingPracticesMask=" + dbObj.WinterManureSpreadingPracticesMask.ToString();
				sql += ",InvalidModel=" + dbObj.InvalidModel.ToString();
				sql += ",ModelUpdateDate='" + dbObj.ModelUpdateDate.Replace("'", "''") + "'";
				// Keying on ID, the primary key, limits the update to at most one row.
				sql += " WHERE (ID='" + dbObj.ID.ToString() + "');";
			}
			catch
			{ throw; }
			return sql;
		}

		public static string getSqlDeleteAll()
		{
			// Has no WHERE, so every CropYears row is removed. Unlike the by-ID builders, this
			// text has no trailing semicolon.
			return "DELETE FROM CropYears";
		}

		public static string getSqlDeleteByID(object obj)
		{
			// Uses an unchecked cast like the other object overloads. Unlike the insert and update
			// builders, neither delete builder calls Validate, so a record is deleted whatever its
			// field values.
			return getSqlDeleteByID((SnapPlus.BasicDAL.CropYears)obj);
		}
		
		public static string getSqlDeleteByID(SnapPlus.BasicDAL.CropYears dbObj)
		{
			string sql = "";
			try
			{
				// Matches on the primary key, so at most one row is removed. A null dbObj throws
				// here when its ID is read.
				sql = "DELETE FROM CropYears WHERE (ID='" + dbObj.ID.ToString() + "');";
			}
			catch
			{ throw; }
			return sql;
		}

		#endregion
	}
}

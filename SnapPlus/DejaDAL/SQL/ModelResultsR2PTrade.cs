/*
 * Generates SQLite statement text for the ModelResultsR2PTrade table from in-memory model objects:
 * table creation, ordering, insert-or-replace, updates and deletes. The constructor places these
 * static generators into a getSql instance as delegates, so code holding only that instance can
 * produce SQL for this table. Every generator builds text by string concatenation. Each returns
 * the SQL without running it. Quoted text values have single quotes doubled, GUIDs are written as
 * quoted strings, reals go through ToSQLiteRealString, and the boolean is written as 1 or 0. The
 * insert and update builders list the same 26 columns in the same order as the CREATE TABLE text,
 * so any added or renamed column has to be changed in every builder.
 */
using System;
using System.Text;
using SnapPlus.DejaDAL;
using SnapPlus.SQL;
using DejaVu;
using DejaVu.Collections.Generic;

namespace SnapPlus.DejaDAL.SQL
{
	/// <summary>
	/// Holds no per-row state; an instance only carries the getSql bundle that points back at the
	/// static methods below.
	/// </summary>
	public class ModelResultsR2PTrade
	{
		#region --- Class Variables --------------------------------------
		
		/// <summary>
		/// The delegate bundle handed out through SqlItem; it is filled once by the constructor and
		/// can be replaced through the setter.
		/// </summary>
		private getSql _sqlItem;

		#endregion

		#region --- Constructors -----------------------------------------

		/// <summary>
		/// Wires each getSql slot to a static generator. The SqlItem assignment comes last, so the
		/// property holds the fully populated bundle.
		/// </summary>
		public ModelResultsR2PTrade()
		{
			getSql f = new getSql();
			f.CommandText = CommandText;
			// Method groups are bound here; for parameterless slots only one overload fits.
			f.Create = new Func<string>(getSqlCreate);
			f.OrderBy = new Func<string>(getSqlOrderBy);
			f.DeleteAll = new Func<string>(getSqlDeleteAll);
			// Because the slot is Func<object, string>, the compiler picks the object overloads of
			// getSqlDeleteByID, getSqlInsert and getSqlUpdateByID. Those overloads cast or
			// dispatch to the typed versions.
			f.DeleteAllByID = new Func<object, string>(getSqlDeleteByID);
			f.Insert = new Func<object, string>(getSqlInsert);
			f.UpdateWhere = new Func<object, string, string>(getSqlUpdateWhere);
			f.UpdateByID = new Func<object, string>(getSqlUpdateByID);
			SqlItem = f;
		}
		#endregion

		#region --- Public Properties ------------------------------------

		/// <summary>
		/// Gets/sets the SQL command generators for this table
		/// </summary>
		public getSql SqlItem
		{
			get { return _sqlItem; }
			set { _sqlItem = value; }
		}

		/// <summary>
		/// A fresh constant string each time. It has no ORDER BY and no semicolon, so clauses such
		/// as getSqlOrderBy can be appended to it.
		/// </summary>
		public static string CommandText
		{
			get { return "SELECT * FROM ModelResultsR2PTrade"; }
		}

		#endregion
		#region --- Static Methods ---------------------------------------

		/// <summary>
		/// Returns the Sql Commands for the 'Create Table'
		/// NOTE: NO 'GO' put at end of this Sql!
		/// </summary>
		public static string getSqlCreate()
		{
			// Builds one CREATE TABLE IF NOT EXISTS statement, so running it against a database
			// that already has the table does nothing. The tabs are only whitespace inside the SQL
			// text.
			string sSql = "";
			sSql += "CREATE TABLE IF NOT EXISTS ModelResultsR2PTrade (";
			sSql += "    ID\t\t\t\tGuid,";
			sSql += "farmID\t\t\tGuid Not Null,";
			sSql += "fieldID\t\t\tGuid Not Null,";
			sSql += "cropYearID\t\tGuid Not Null,";
			sSql += "cropYear\t\tInteger\t \tNot Null Default '0',";
			// Every REAL column defaults to -9999. A row inserted without these columns will read
			// back -9999 rather than NULL.
			sSql += "FrostFreeCN\t\t\t\tReal\t\tDefault '-9999',";
			sSql += "FallCN\t\t\t\t\tReal\t\tDefault '-9999',";
			sSql += "SpringCN\t\t\t\tReal\t\tDefault '-9999',";
			sSql += "SummerCN\t\t\t\tReal\t\tDefault '-9999',";
			sSql += "SoilLoss\t\t\t\tReal\t\tDefault '-9999',";
			sSql += "SedDeliveryTotal\t\tReal\t\tDefault '-9999',";
			sSql += "SedDeliveryClay\t\t\tReal\t\tDefault '-9999',";
			sSql += "SedDeliverySilt\t\t\tReal\t\tDefault '-9999',";
			sSql += "SedDeliverySand\t\t\tReal\t\tDefault '-9999',";
			sSql += "SedDeliverySmallAgg\t\tReal\t\tDefault '-9999',";
			sSql += "SedDeliveryLargeAgg\t\tReal\t\tDefault '-9999',";
			sSql += "FallSurfaceCover\t\tReal\t\tDefault '-9999',";
			sSql += "SpringSurfaceCover\t\tReal\t\tDefault '-9999',";
			sSql += "SummerSurfaceCover\t\tReal\t\tDefault '-9999',";
			sSql += "FallCanopyCover\t\t\tReal\t\tDefault '-9999',";
			sSql += "SpringCanopyCover\t\tReal\t\tDefault '-9999',";
			sSql += "SummerCanopyCover\t\tReal\t\tDefault '-9999',";
			sSql += "SpringSurfaceResidueCover\t\tReal\t\tDefault '-9999',";
			// InvalidModel defaults to 1, so a row written without it is treated as invalid until
			// a true result is stored.
			sSql += "InvalidModel\t\t\tBoolean\t\tDefault '1',";
			sSql += "ModelUpdateDate\t\t\tText\t\tNot Null Default '1980-01-01',";
			sSql += "SoilSymbol\t\t\t\tText\t\tDefault '',";
			sSql += "CONSTRAINT pk_ID\t\t\tPRIMARY KEY (ID),";
			// Only the field and crop-year keys cascade on delete. Removing a Fields or CropYears
			// row also removes its rows here. The farm key has no ON DELETE clause.
			sSql += "CONSTRAINT fk_farmID\t\tFOREIGN KEY (farmID)\tREFERENCES Farms(ID),";
			sSql += "CONSTRAINT fk_fieldID\t\tFOREIGN KEY (fieldID)\tREFERENCES Fields(ID)\tON DELETE CASCADE,";
			sSql += "CONSTRAINT fk_cropYearID\tFOREIGN KEY (cropYearID) REFERENCES CropYears(ID) ON DELETE CASCADE)";
			sSql += ";";
			return sSql;
		}


		/// <summary>
		/// Returns the Sql Commands for the 'Order By'
		/// NOTE: NO 'GO' put at end of this Sql!
		/// </summary>
		public static string getSqlOrderBy()
		{
			string sSql = "";
			// A bare clause with no leading space or semicolon; any concatenation with CommandText
			// must supply the separating space.
			sSql += "ORDER BY cropYear";
			return sSql;
		}

		/// <summary>
		/// Returns the SQL Command for the "Insert into"
		/// </summary>
		public static string getSqlInsert(object obj)
		{
			string sSql = "";
			// obj.GetType() throws NullReferenceException for null input. Type.Equals matches the
			// exact type only, so a subclass or any other type falls through and yields an empty
			// string.
			Type type = obj.GetType();
			if (type.Equals(typeof(SnapPlus.DejaDAL.ModelResultsR2PTrade)))
			{
				// Dispatches to the single-object overload, which writes the row whatever its
				// dirty state.
				sSql = getSqlInsert((SnapPlus.DejaDAL.ModelResultsR2PTrade)obj);
			}
			else if (type.Equals(typeof(UndoRedoList<SnapPlus.DejaDAL.ModelResultsR2PTrade>)))
			{
				// Dispatches to the list overload, which only emits statements for rows marked
				// dirty.
				sSql = getSqlInsert((UndoRedoList<SnapPlus.DejaDAL.ModelResultsR2PTrade>)obj);
			}
			return sSql;
		}

		/// <summary>
		/// Returns the SQL Command for the "Insert Into"
		/// NOTE: NO 'GO' put at end of this Sql!
		/// </summary>
		public static string getSqlInsert(UndoRedoList<SnapPlus.DejaDAL.ModelResultsR2PTrade> dbObjs)
		{
			// This is only the starting buffer size. For example, 150 rows start at 200 chars and
			// 201 rows start at 2048. The StringBuilder still grows as needed.
			int capacity = 200;
			if (dbObjs.Count > capacity) capacity = 2048;
			StringBuilder sb = new StringBuilder("", capacity);
			foreach (SnapPlus.DejaDAL.ModelResultsR2PTrade t in dbObjs)
			{
				// Non-dirty rows contribute an empty string. An empty list, or a list with no
				// dirty rows, yields an empty result.
				sb.Append(getSqlInsert(t,t.IsDirty));
			}
			return sb.ToString();
		}

		/// <summary>
		/// Returns the SQL Command for a "Insert Into"
		/// NOTE: NO 'GO' put at end of this Sql!
		/// </summary>
		public static string getSqlInsert(SnapPlus.DejaDAL.ModelResultsR2PTrade dbObj)
		{
			string sSql = "";
			// Validate runs before any text is built, so anything it throws aborts the method with
			// no SQL returned.
			dbObj.Validate();
			try
			{
				// INSERT OR REPLACE in SQLite replaces any existing row with the same primary key
				// ID. The statement therefore serves both new and changed rows.
				sSql = "INSERT OR REPLACE INTO ModelResultsR2PTrade";
				sSql += " (ID,farmID,fieldID,cropYearID,cropYear,FrostFreeCN,FallCN,SpringCN,SummerCN,SoilLoss,SedDeliveryTotal,SedDeliveryClay,SedDeliverySilt,SedDeliverySand,SedDeliverySmallAgg,SedDeliveryLargeAgg,FallSurfaceCover,SpringSurfaceCover,SummerSurfaceCover,FallCanopyCover,SpringCanopyCover,SummerCanopyCover,SpringSurfaceResidueCover,InvalidModel,ModelUpdateDate,SoilSymbol)";
				sSql += " VALUES (";
				// Values must stay in the same order as the column list above. The four GUIDs are
				// quoted text, and cropYear is an unquoted integer.
				sSql += " '"+dbObj.ID.ToString()+"'";
				sSql += ",'"+dbObj.farmID.ToString()+"'";
				sSql += ",'"+dbObj.fieldID.ToString()+"'";
				sSql += ",'"+dbObj.cropYearID.ToString()+"'";
				sSql += ","+dbObj.cropYear.ToString()+"";
				sSql += ","+SQLiteRealString.ToSQLiteRealString(dbObj.FrostFreeCN)+"";
				sSql += ","+SQLiteRealString.ToSQLiteRealString(dbObj.FallCN)+"";
				sSql += ","+SQLiteRealString.ToSQLiteRealString(dbObj.SpringCN)+"";
				sSql += ","+SQLiteRealString.ToSQLiteRealString(dbObj.SummerCN)+"";
				sSql += ","+SQLiteRealString.ToSQLiteRealString(dbObj.SoilLoss)+"";
				sSql += ","+SQLiteRealString.ToSQLiteRealString(dbObj.SedDeliveryTotal)+"";
				sSql += ","+SQLiteRealString.ToSQLiteRealString(dbObj.SedDeliveryClay)+"";
				sSql += ","+SQLiteRealString.ToSQLiteRealString(dbObj.SedDeliverySilt)+"";
				sSql += ","+SQLiteRealString.ToSQLiteRealString(dbObj.SedDeliverySand)+"";
				sSql += ","+SQLiteRealString.ToSQLiteRealString(dbObj.SedDeliverySmallAgg)+"";
				sSql += ","+SQLiteRealString.ToSQLiteRealString(dbObj.SedDeliveryLargeAgg)+"";
				sSql += ","+SQLiteRealString.ToSQLiteRealString(dbObj.FallSurfaceCover)+"";
				sSql += ","+SQLiteRealString.ToSQLiteRealString(dbObj.SpringSurfaceCover)+"";
				sSql += ","+SQLiteRealString.ToSQLiteRealString(dbObj.SummerSurfaceCover)+"";
				sSql += ","+SQLiteRealString.ToSQLiteRealString(dbObj.FallCanopyCover)+"";
				sSql += ","+SQLiteRealString.ToSQLiteRealString(dbObj.SpringCanopyCover)+"";
				sSql += ","+SQLiteRealString.ToSQLiteRealString(dbObj.SummerCanopyCover)+"";
				sSql += ","+SQLiteRealString.ToSQLiteRealString(dbObj.SpringSurfaceResidueCover)+"";
				// Convert.ToInt32 turns the bool into 1 for true and 0 for false, matching the
				// Boolean column's stored form.
				sSql += ","+Convert.ToInt32(dbObj.InvalidModel).ToString()+"";
				// Doubling single quotes keeps the text inside one SQL literal; a value a'b is
				// written as 'a''b'. A null ModelUpdateDate or SoilSymbol throws
				// NullReferenceException here.
				sSql += ",'"+dbObj.ModelUpdateDate.Replace("'","''")+"'";
				sSql += ",'"+dbObj.SoilSymbol.Replace("'","''")+"'";
				sSql += ");";
					
			}
			catch
			{
				throw;
			}
			return sSql;
		}

		/// <summary>
		/// Returns the SQL Command for a "Insert Into"
		/// NOTE: NO 'GO' put at end of this Sql!
		/// </summary>
		public static string getSqlInsert(SnapPlus.DejaDAL.ModelResultsR2PTrade dbObj, bool IsDirty)
		{
			string sSql = "";
			dbObj.Validate();
			try
			{
				// The dirty test reads the object's own IsDirty property. When it is false, the
				// method returns an empty string after validation.
				if (dbObj.IsDirty)
				{
					sSql = "INSERT OR REPLACE INTO ModelResultsR2PTrade";
					sSql += " (ID,farmID,fieldID,cropYearID,cropYear,FrostFreeCN,FallCN,SpringCN,SummerCN,SoilLoss,SedDeliveryTotal,SedDeliveryClay,SedDeliverySilt,SedDeliverySand,SedDeliverySmallAgg,SedDeliveryLargeAgg,FallSurfaceCover,SpringSurfaceCover,SummerSurfaceCover,FallCanopyCover,SpringCanopyCover,SummerCanopyCover,SpringSurfaceResidueCover,InvalidModel,ModelUpdateDate,SoilSymbol)";
				sSql += " VALUES (";
					sSql += " '"+dbObj.ID.ToString()+"'";
					sSql += ",'"+dbObj.farmID.ToString()+"'";
					sSql += ",'"+dbObj.fieldID.ToString()+"'";
					sSql += ",'"+dbObj.cropYearID.ToString()+"'";
					sSql += ","+dbObj.cropYear.ToString()+"";
					sSql += ","+SQLiteRealString.ToSQLiteRealString(dbObj.FrostFreeCN)+"";
					sSql += ","+SQLiteRealString.ToSQLiteRealString(dbObj.FallCN)+"";
					sSql += ","+SQLiteRealString.ToSQLiteRealString(dbObj.SpringCN)+"";
					sSql += ","+SQLiteRealString.ToSQLiteRealString(dbObj.SummerCN)+"";
					sSql += ","+SQLiteRealString.ToSQLiteRealString(dbObj.SoilLoss)+"";
					sSql += ","+SQLiteRealString.ToSQLiteRealString(dbObj.SedDeliveryTotal)+"";
					sSql += ","+SQLiteRealString.ToSQLiteRealString(dbObj.SedDeliveryClay)+"";
					sSql += ","+SQLiteRealString.ToSQLiteRealString(dbObj.SedDeliverySilt)+"";
					sSql += ","+SQLiteRealString.ToSQLiteRealString(dbObj.SedDeliverySand)+"";
					sSql += ","+SQLiteRealString.ToSQLiteRealString(dbObj.SedDeliverySmallAgg)+"";
					sSql += ","+SQLiteRealString.ToSQLiteRealString(dbObj.SedDeliveryLargeAgg)+"";
					sSql += ","+SQLiteRealString.ToSQLiteRealString(dbObj.FallSurfaceCover)+"";
					sSql += ","+SQLiteRealString.ToSQLiteRealString(dbObj.SpringSurfaceCover)+"";
					sSql += ","+SQLiteRealString.ToSQLiteRealString(dbObj.SummerSurfaceCover)+"";
					sSql += ","+SQLiteRealString.ToSQLiteRealString(dbObj.FallCanopyCover)+"";
					sSql += ","+SQLiteRealString.ToSQLiteRealString(dbObj.SpringCanopyCover)+"";
					sSql += ","+SQLiteRealString.ToSQLiteRealString(dbObj.SummerCanopyCover)+"";
					sSql += ","+SQLiteRealString.ToSQLiteRealString(dbObj.SpringSurfaceResidueCover)+"";
					sSql += ","+Convert.ToInt32(dbObj.InvalidModel).ToString()+"";
					sSql += ",'"+dbObj.ModelUpdateDate.Replace("'","''")+"'";
					sSql += ",'"+dbObj.SoilSymbol.Replace("'","''")+"'";
					sSql += ");";
				}
			}
			catch
			{
				throw;
			}
			return sSql;
		}

		/// <summary>
		/// Returns the SQL Command for the 'Update'
		/// NOTE: NO 'GO' put at end of this Sql!
		/// </summary>
		public static string getSqlUpdateWhere(object obj, string WhereSql)
		{
			// The direct cast throws InvalidCastException when obj is not a ModelResultsR2PTrade,
			// and a null obj passes through to the typed overload.
			return getSqlUpdateWhere((SnapPlus.DejaDAL.ModelResultsR2PTrade)obj, WhereSql);
		}

		/// <summary>
		/// Returns the SQL Command for a 'Update'
		/// NOTE: NO 'GO' put at end of this Sql!
		/// </summary>
		public static string getSqlUpdateWhere(SnapPlus.DejaDAL.ModelResultsR2PTrade dbObj, string WhereSql)
		{
			string sSql = "";
			dbObj.Validate();
			// A null WhereSql throws on Trim. A blank one falls back to matching the object's own
			// ID.
			WhereSql = WhereSql.Trim();
			if (WhereSql.Length == 0)
			{
				WhereSql = "WHERE (ID='" + dbObj.ID.ToString() + "');";
			}
			else
			{
				// The test is a case-insensitive substring check. For example, "cropYear=2020"
				// becomes "WHERE cropYear=2020", while "where ID='x'" is kept as given.
				if (!WhereSql.ToLower().Contains("where")) WhereSql = "WHERE "+WhereSql;
			}
			// Adds the space that separates the clause from the SET list, and the statement's
			// closing semicolon.
			WhereSql = " "+WhereSql+";";
			try
			{
				// ID is left out of the SET list, so the primary key is never changed by this
				// update.
				sSql = "UPDATE ModelResultsR2PTrade SET ";
				sSql += " farmID='"+dbObj.farmID.ToString()+"'";
				sSql += ",fieldID='"+dbObj.fieldID.ToString()+"'";
				sSql += ",cropYearID='"+dbObj.cropYearID.ToString()+"'";
				sSql += ",cropYear="+dbObj.cropYear.ToString()+"";
				// Reals here go through ToSQLiteRealString, as on the insert path, so the text
				// written for the same value matches between insert and update.
				sSql += ",FrostFreeCN="+SQLiteRealString.ToSQLiteRealString(dbObj.FrostFreeCN)+"";
				sSql += ",FallCN="+SQLiteRealString.ToSQLiteRealString(dbObj.FallCN)+"";
				sSql += ",SpringCN="+SQLiteRealString.ToSQLiteRealString(dbObj.SpringCN)+"";
				sSql += ",SummerCN="+SQLiteRealString.ToSQLiteRealString(dbObj.SummerCN)+"";
				sSql += ",SoilLoss="+SQLiteRealString.ToSQLiteRealString(dbObj.SoilLoss)+"";
				sSql += ",SedDeliveryTotal="+SQLiteRealString.ToSQLiteRealString(dbObj.SedDeliveryTotal)+"";
				sSql += ",SedDeliveryClay="+SQLiteRealString.ToSQLiteRealString(dbObj.SedDeliveryClay)+"";
				sSql += ",SedDeliverySilt="+SQLiteRealString.ToSQLiteRealString(dbObj.SedDeliverySilt)+"";
				sSql += ",SedDeliverySand="+SQLiteRealString.ToSQLiteRealString(dbObj.SedDeliverySand)+"";
				sSql += ",SedDeliverySmallAgg="+SQLiteRealString.ToSQLiteRealString(dbObj.SedDeliverySmallAgg)+"";
				sSql += ",SedDeliveryLargeAgg="+SQLiteRealString.ToSQLiteRealString(dbObj.SedDeliveryLargeAgg)+"";
				sSql += ",FallSurfaceCover="+SQLiteRealString.ToSQLiteRealString(dbObj.FallSurfaceCover)+"";
				sSql += ",SpringSurfaceCover="+SQLiteRealString.ToSQLiteRealString(dbObj.SpringSurfaceCover)+"";
				sSql += ",SummerSurfaceCover="+SQLiteRealString.ToSQLiteRealString(dbObj.SummerSurfaceCover)+"";
				sSql += ",FallCanopyCover="+SQLiteRealString.ToSQLiteRealString(dbObj.FallCanopyCover)+"";
				sSql += ",SpringCanopyCover="+SQLiteRealString.ToSQLiteRealString(dbObj.SpringCanopyCover)+"";
				sSql += ",SummerCanopyCover="+SQLiteRealString.ToSQLiteRealString(dbObj.SummerCanopyCover)+"";
				sSql += ",SpringSurfaceResidueCover="+SQLiteRealString.ToSQLiteRealString(dbObj.SpringSurfaceResidueCover)+"";
				sSql += ",InvalidModel="+Convert.ToInt32(dbObj.InvalidModel).ToString()+"";
				sSql += ",ModelUpdateDate='"+dbObj.ModelUpdateDate.Replace("'","''")+"'";
				sSql += ",SoilSymbol='"+dbObj.SoilSymbol.Replace("'","''")+"'";
				// The WHERE text is appended as given, so its rows decide which records receive
				// every column value of dbObj.
				sSql += WhereSql;
			}
			catch
			{
				throw;
			}
			return sSql;
		}

		/// <summary>
		/// Returns the SQL Command for a 'ByID'
		/// NOTE: NO 'GO' put at end of this Sql!
		/// </summary>
		public static string getSqlUpdateByID(object obj)
		{
			// Like the update-where adapter, this casts without a type check.
			return getSqlUpdateByID((SnapPlus.DejaDAL.ModelResultsR2PTrade)obj);
		}
		/// <summary>
		/// Writes the same SET list as getSqlUpdateWhere, always keyed on dbObj.ID. An ID with no
		/// matching row updates nothing and raises no error.
		/// </summary>
		public static string getSqlUpdateByID(SnapPlus.DejaDAL.ModelResultsR2PTrade dbObj)
		{
			string sSql = "";
			dbObj.Validate();
			try
			{
				sSql = "UPDATE ModelResultsR2PTrade SET ";
				sSql += " farmID='" + dbObj.farmID.ToString() + "'";
				sSql += ",fieldID='" + dbObj.fieldID.ToString() + "'";
				sSql += ",cropYearID='" + dbObj.cropYearID.ToString() + "'";
				sSql += ",cropYear=" + dbObj.cropYear.ToString() + "";
				// Same as getSqlUpdateWhere: reals are formatted with ToSQLiteRealString here,
				// as in the inserts.
				sSql += ",FrostFreeCN=" + SQLiteRealString.ToSQLiteRealString(dbObj.FrostFreeCN) + "";
				sSql += ",FallCN=" + SQLiteRealString.ToSQLiteRealString(dbObj.FallCN) + "";
				sSql += ",SpringCN=" + SQLiteRealString.ToSQLiteRealString(dbObj.SpringCN) + "";
				sSql += ",SummerCN=" + SQLiteRealString.ToSQLiteRealString(dbObj.SummerCN) + "";
				sSql += ",SoilLoss=" + SQLiteRealString.ToSQLiteRealString(dbObj.SoilLoss) + "";
				sSql += ",SedDeliveryTotal=" + SQLiteRealString.ToSQLiteRealString(dbObj.SedDeliveryTotal) + "";
				sSql += ",SedDeliveryClay=" + SQLiteRealString.ToSQLiteRealString(dbObj.SedDeliveryClay) + "";
				sSql += ",SedDeliverySilt=" + SQLiteRealString.ToSQLiteRealString(dbObj.SedDeliverySilt) + "";
				sSql += ",SedDeliverySand=" + SQLiteRealString.ToSQLiteRealString(dbObj.SedDeliverySand) + "";
				sSql += ",SedDeliverySmallAgg=" + SQLiteRealString.ToSQLiteRealString(dbObj.SedDeliverySmallAgg) + "";
				sSql += ",SedDeliveryLargeAgg=" + SQLiteRealString.ToSQLiteRealString(dbObj.SedDeliveryLargeAgg) + "";
				sSql += ",FallSurfaceCover=" + SQLiteRealString.ToSQLiteRealString(dbObj.FallSurfaceCover) + "";
				sSql += ",SpringSurfaceCover=" + SQLiteRealString.ToSQLiteRealString(dbObj.SpringSurfaceCover) + "";
				sSql += ",SummerSurfaceCover=" + SQLiteRealString.ToSQLiteRealString(dbObj.SummerSurfaceCover) + "";
				sSql += ",FallCanopyCover=" + SQLiteRealString.ToSQLiteRealString(dbObj.FallCanopyCover) + "";
				sSql += ",SpringCanopyCover=" + SQLiteRealString.ToSQLiteRealString(dbObj.SpringCanopyCover) + "";
				sSql += ",SummerCanopyCover=" + SQLiteRealString.ToSQLiteRealString(dbObj.SummerCanopyCover) + "";
				sSql += ",SpringSurfaceResidueCover=" + SQLiteRealString.ToSQLiteRealString(dbObj.SpringSurfaceResidueCover) + "";
				sSql += ",InvalidModel=" + Convert.ToInt32(dbObj.InvalidModel).ToString() + "";
				sSql += ",ModelUpdateDate='" + dbObj.ModelUpdateDate.Replace("'", "''") + "'";
				sSql += ",SoilSymbol='" + dbObj.SoilSymbol.Replace("'", "''") + "'";
				// The ID appears only in the WHERE clause here, so an update can never move a row
				// to a different key.
				sSql += " WHERE (ID='" + dbObj.ID.ToString() + "');";
			}
			catch
			{
				throw;
			}
			return sSql;
		}

		/// <summary>
		/// Returns the SQL Command for the "Delete * From"
		/// NOTE: NO 'GO' put at end of this Sql!
		/// </summary>
		public static string getSqlDeleteAll()
		{
			string sSql = "";
			// There is no WHERE clause, so the statement clears every row of the table. Unlike the
			// other statements, it ends without a semicolon.
			sSql += "DELETE FROM ModelResultsR2PTrade";
			return sSql;
		}

		/// <summary>
		/// Casts without a type check, like the other object adapters, then builds the delete from
		/// the row's ID.
		/// </summary>
		public static string getSqlDeleteByID(object obj)
		{
			return getSqlDeleteByID((SnapPlus.DejaDAL.ModelResultsR2PTrade)obj);
		}

		/// <summary>
		/// Returns the SQL Command for the "Delete * From"
		/// NOTE: NO 'GO' put at end of this Sql!
		/// </summary>
		public static string getSqlDeleteByID(SnapPlus.DejaDAL.ModelResultsR2PTrade dbObj)
		{
			string sSql = "";
			try
			{
				// Only the ID is read and Validate is not called, so an object that would fail
				// validation can still be deleted.
				sSql = "DELETE FROM ModelResultsR2PTrade WHERE (ID='"+dbObj.ID.ToString()+"');";
			}
			catch
			{
				throw;
			}
			return sSql;
		}
		#endregion
	} // End of SQL class
}

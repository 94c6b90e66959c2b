/*
 * Builds SQLite statement text for the FarmPlans table, which holds one row per plan with its
 * farm, preparer, crop year, notes, and liquid-waste and hauling figures. The constructor
 * registers the static builders on a getSql instance exposed through SqlItem. Both insert builders
 * and both update builders write the same columns from a SnapPlus.DejaDAL.FarmPlans object. A
 * column added to CREATE TABLE must therefore also be added to all four builders, in matching
 * position. Text values have their single quotes doubled, integers are written bare, and reals
 * pass through ToSQLiteRealString; no statement is executed here.
 */
using System;
using System.Text;
using System.Data.SQLite;
using SnapPlus.Utility;
using SnapPlus.DejaDAL;
using SnapPlus.DejaDAL.SQL;
using DejaVu.Collections.Generic;
using SnapPlus.SQL;

namespace SnapPlus.DejaDAL.SQL
{
	public class FarmPlans
	{
		private getSql _sqlItem;
		
		/// <summary>
		/// CommandText is stored as a string value. The create, order, delete, insert and update
		/// members receive method references to the static builders of this class.
		/// </summary>
		public FarmPlans()
		{
			getSql ss = new getSql();
			ss.CommandText = CommandText; 
			ss.Create = getSqlCreate;
			ss.OrderBy = getSqlOrderBy;
			ss.DeleteAll = getSqlDeleteAll;
			ss.DeleteAllByID = getSqlDeleteByID;
			ss.Insert = getSqlInsert;
			ss.UpdateWhere = getSqlUpdateWhere;
			ss.UpdateByID = getSqlUpdateByID;
			
			SqlItem = ss;
		}
	public getSql SqlItem
	{
		get { return _sqlItem; }
		set { _sqlItem = value; }
	}
	public static string CommandText
	{
		get { return "SELECT * FROM FarmPlans"; }
	}
	public static string getSqlCreate()
	{
		string sql = "";
		try
		{
			// Every column except the key is Not Null with a default, so an insert naming fewer
			// columns still fills the rest; CropYear defaults to 2016 and the figures to 0. The
			// farm foreign key has no ON DELETE action, so while foreign key enforcement is on, a
			// farm that still has plans cannot be deleted.
			sql = ""
				+ "CREATE TABLE IF NOT EXISTS FarmPlans ("
				+ "ID				Guid,"
				+ "farmID			Guid Not Null,"
				+ "preparerID		Guid Not Null,"
				+ "preparerName		Text Not Null Default '',"
				+ "CropYear		Integer Not Null Default '2016',"
				+ "ConcFlowNotes		Text Not Null Default '',"
				+ "Notes			Text Not Null Default '',"
				+ "NotesRtf		Text  Not Null Default '',"
				+ "LiqWasteManure			Integer Not Null DEFAULT '0',"
				+ "LiqWasteWastewater		Integer Not Null DEFAULT '0',"
				+ "LiqWasteLeachate		Integer Not Null DEFAULT '0',"
				+ "LiqWasteStorageRunoff		Integer Not Null DEFAULT '0',"
				+ "LiqWasteFeedlotRunoff		Integer Not Null DEFAULT '0',"
				+ "LiqWastePrecip			Integer Not Null DEFAULT '0',"
				+ "LiqWasteStackRunoff		Integer Not Null DEFAULT '0',"
				+ "LiqWasteOffsite			Integer Not Null DEFAULT '0',"
				+ "LiqWasteOther			Integer Not Null DEFAULT '0',"
				+ "LiqWasteTotal			Integer Not Null DEFAULT '0',"
				+ "HaulGallonsApplied		Integer Not Null DEFAULT '0',"
				+ "HaulAverageYearlyAUs		Integer Not Null DEFAULT '0',"
				+ "HaulGalPerAUs			Real    Not Null DEFAULT '0',"
				+ "HaulCurrentYearAUs		Real    Not Null DEFAULT '0',"
				+ "HaulTotalAnnualLiquidWaste	Real    Not Null DEFAULT '0',"
				+ "CONSTRAINT pk_ID 	PRIMARY KEY (ID),"
				+ "CONSTRAINT fk_farmID	FOREIGN KEY (farmID)	REFERENCES Farms(ID))"
				;
		}
		catch
		{
			throw;
		}
		return sql+";";
	}
	/// <summary>
	/// Empty: no ordering clause is supplied for this table.
	/// </summary>
	public static string getSqlOrderBy()
	{
		return "";
	}
	public static string getSqlInsert(object obj)
	{
		string sql = "";
		Type objType = obj.GetType();
		// The type must match exactly. A subclass or any other type falls through both branches
		// and yields an empty string, so nothing is written.
		if (objType.Equals(typeof(SnapPlus.DejaDAL.FarmPlans)))
		{
			sql = getSqlInsert((SnapPlus.DejaDAL.FarmPlans)obj);
		}
		else if (objType.Equals(typeof(DejaVu.Collections.Generic.UndoRedoList<SnapPlus.DejaDAL.FarmPlans>)))
		{
			sql = getSqlInsert((DejaVu.Collections.Generic.UndoRedoList<SnapPlus.DejaDAL.FarmPlans>)obj);
		}

		return sql;
	}
	public static string getSqlInsert(DejaVu.Collections.Generic.UndoRedoList<SnapPlus.DejaDAL.FarmPlans> dbObjs)
	{
		// The capacity is only an initial hint, and the builder still grows past it. Clean rows
		// contribute empty strings, so a list of 250 rows with 3 dirty yields three INSERT
		// statements.
		int StartingSize = 200;
		if(dbObjs.Count > 200)
		{
			StartingSize = 2048;
		}
		
		StringBuilder sb = new StringBuilder("",StartingSize);
		foreach(SnapPlus.DejaDAL.FarmPlans dbObj in dbObjs)
		{
			sb.Append(getSqlInsert(dbObj, dbObj.IsDirty));
		}
		
		return sb.ToString();
	}
	public static string getSqlInsert(SnapPlus.DejaDAL.FarmPlans dbObj)
	{
		string sql = "";
		// Validate runs first, so anything it throws stops the build before text exists. INSERT OR
		// REPLACE overwrites a row that has the same ID instead of failing on the primary key.
		dbObj.Validate();
		try
		{
			sql = ""
				+ "INSERT OR REPLACE INTO FarmPlans"
			;
			// The column names and the VALUES entries below pair up by position, 23 of each.
			// Reordering or adding a name without doing the same to the values shifts every later
			// value into the wrong column.
			sql += ""
				+ " (ID,farmID,preparerID,preparerName,CropYear,ConcFlowNotes,Notes,NotesRtf,LiqWasteManure,LiqWasteWastewater,LiqWasteLeachate,LiqWasteStorageRunoff,LiqWasteFeedlotRunoff,LiqWastePrecip,LiqWasteStackRunoff,LiqWasteOffsite,LiqWasteOther,LiqWasteTotal,HaulGallonsApplied,HaulAverageYearlyAUs,HaulGalPerAUs,HaulCurrentYearAUs,HaulTotalAnnualLiquidWaste)"
			;
			sql += ""
				+ " VALUES ("
				;
				// Doubling single quotes keeps a text value inside its literal; notes reading it's
				// are written as 'it''s'. CropYear and the integer figures are unquoted ToString
				// output, while the three Real columns go through ToSQLiteRealString.
				sql = sql
						+ " '" + dbObj.ID.ToString() + "'"
						+ ",'" + dbObj.farmID.ToString() + "'"
						+ ",'" + dbObj.preparerID.ToString() + "'"
						+ ",'" + dbObj.preparerName.Replace("'","''") + "'"
						+ "," + dbObj.CropYear.ToString() + ""
						+ ",'" + dbObj.ConcFlowNotes.Replace("'","''") + "'"
						+ ",'" + dbObj.Notes.Replace("'","''") + "'"
						+ ",'" + dbObj.NotesRtf.Replace("'","''") + "'"
						+ "," + dbObj.LiqWasteManure.ToString() + ""
						+ "," + dbObj.LiqWasteWastewater.ToString() + ""
						+ "," + dbObj.LiqWasteLeachate.ToString() + ""
						+ "," + dbObj.LiqWasteStorageRunoff.ToString() + ""
						+ "," + dbObj.LiqWasteFeedlotRunoff.ToString() + ""
						+ "," + dbObj.LiqWastePrecip.ToString() + ""
						+ "," + dbObj.LiqWasteStackRunoff.ToString() + ""
						+ "," + dbObj.LiqWasteOffsite.ToString() + ""
						+ "," + dbObj.LiqWasteOther.ToString() + ""
						+ "," + dbObj.LiqWasteTotal.ToString() + ""
						+ "," + dbObj.HaulGallonsApplied.ToString() + ""
						+ "," + dbObj.HaulAverageYearlyAUs.ToString() + ""
						+ "," + dbObj.HaulGalPerAUs.ToSQLiteRealString() + ""
						+ "," + dbObj.HaulCurrentYearAUs.ToSQLiteRealString() + ""
						+ "," + dbObj.HaulTotalAnnualLiquidWaste.ToSQLiteRealString() + ""
				+ ")"
				+ ""
				;
		}
		catch
		{
			throw;
		}
		return sql + ";";
	}
	public static string getSqlInsert(SnapPlus.DejaDAL.FarmPlans dbObj,bool IsDirty)
	{
		string sql = "";
		dbObj.Validate();
		try
		{
			// The object's own IsDirty flag is tested. When it is false the method returns an
			// empty string, which lets the list overload skip unchanged plans.
			if(dbObj.IsDirty)
			{
				sql = ""
					+ "INSERT OR REPLACE INTO FarmPlans"
				;
				sql += ""
					+ " (ID,farmID,preparerID,preparerName,CropYear,ConcFlowNotes,Notes,NotesRtf,LiqWasteManure,LiqWasteWastewater,LiqWasteLeachate,LiqWasteStorageRunoff,LiqWasteFeedlotRunoff,LiqWastePrecip,LiqWasteStackRunoff,LiqWasteOffsite,LiqWasteOther,LiqWasteTotal,HaulGallonsApplied,HaulAverageYearlyAUs,HaulGalPerAUs,HaulCurrentYearAUs,HaulTotalAnnualLiquidWaste)"
				;
				sql += ""
					+ " VALUES ("
					;
					sql = sql
							+ " '" + dbObj.ID.ToString() + "'"
							+ ",'" + dbObj.farmID.ToString() + "'"
							+ ",'" + dbObj.preparerID.ToString() + "'"
							+ ",'" + dbObj.preparerName.Replace("'","''") + "'"
							+ "," + dbObj.CropYear.ToString() + ""
							+ ",'" + dbObj.ConcFlowNotes.Replace("'","''") + "'"
							+ ",'" + dbObj.Notes.Replace("'","''") + "'"
							+ ",'" + dbObj.NotesRtf.Replace("'","''") + "'"
							+ "," + dbObj.LiqWasteManure.ToString() + ""
							+ "," + dbObj.LiqWasteWastewater.ToString() + ""
							+ "," + dbObj.LiqWasteLeachate.ToString() + ""
							+ "," + dbObj.LiqWasteStorageRunoff.ToString() + ""
							+ "," + dbObj.LiqWasteFeedlotRunoff.ToString() + ""
							+ "," + dbObj.LiqWastePrecip.ToString() + ""
							+ "," + dbObj.LiqWasteStackRunoff.ToString() + ""
							+ "," + dbObj.LiqWasteOffsite.ToString() + ""
							+ "," + dbObj.LiqWasteOther.ToString() + ""
							+ "," + dbObj.LiqWasteTotal.ToString() + ""
							+ "," + dbObj.HaulGallonsApplied.ToString() + ""
							+ "," + dbObj.HaulAverageYearlyAUs.ToString() + ""
							+ "," + dbObj.HaulGalPerAUs.ToSQLiteRealString() + ""
							+ "," + dbObj.HaulCurrentYearAUs.ToSQLiteRealString() + ""
							+ "," + dbObj.HaulTotalAnnualLiquidWaste.ToSQLiteRealString() + ""
					+ ");"
					+ ""
					;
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
		return getSqlUpdateWhere((SnapPlus.DejaDAL.FarmPlans)obj, WhereSql);
	}
	public static string getSqlUpdateWhere(SnapPlus.DejaDAL.FarmPlans dbObj, string WhereSql)
	{
		string sql = "";
		dbObj.Validate();
		// A blank clause falls back to this plan's ID. Text with no "where" in any letter case
		// gets the keyword prefixed, so "farmID='x'" becomes " WHERE farmID='x';".
		WhereSql = WhereSql.Trim();
		if(WhereSql.Length == 0)
		{
			WhereSql = "WHERE (ID='" + dbObj.ID.ToString() + "');";
		}
		else if(!WhereSql.ToLower().Contains("where"))
		{
			WhereSql = "WHERE " + WhereSql;
			
		}		
		WhereSql = " " + WhereSql + ";";
		
		try
		{
			sql = ""
				+ "UPDATE FarmPlans SET "
				;
			// ID is left out of SET, so the row's key never changes; every other column is
			// rewritten from the object, whether or not it changed.
			sql = sql
					+ " farmID='" + dbObj.farmID.ToString() + "'"
					+ ",preparerID='" + dbObj.preparerID.ToString() + "'"
					+ ",preparerName='" + dbObj.preparerName.Replace("'","''") + "'"
					+ ",CropYear=" + dbObj.CropYear.ToString() + ""
					+ ",ConcFlowNotes='" + dbObj.ConcFlowNotes.Replace("'","''") + "'"
					+ ",Notes='" + dbObj.Notes.Replace("'","''") + "'"
					+ ",NotesRtf='" + dbObj.NotesRtf.Replace("'","''") + "'"
					+ ",LiqWasteManure=" + dbObj.LiqWasteManure.ToString() + ""
					+ ",LiqWasteWastewater=" + dbObj.LiqWasteWastewater.ToString() + ""
					+ ",LiqWasteLeachate=" + dbObj.LiqWasteLeachate.ToString() + ""
					+ ",LiqWasteStorageRunoff=" + dbObj.LiqWasteStorageRunoff.ToString() + ""
					+ ",LiqWasteFeedlotRunoff=" + dbObj.LiqWasteFeedlotRunoff.ToString() + ""
					+ ",LiqWastePrecip=" + dbObj.LiqWastePrecip.ToString() + ""
					+ ",LiqWasteStackRunoff=" + dbObj.LiqWasteStackRunoff.ToString() + ""
					+ ",LiqWasteOffsite=" + dbObj.LiqWasteOffsite.ToString() + ""
					+ ",LiqWasteOther=" + dbObj.LiqWasteOther.ToString() + ""
					+ ",LiqWasteTotal=" + dbObj.LiqWasteTotal.ToString() + ""
					+ ",HaulGallonsApplied=" + dbObj.HaulGallonsApplied.ToString() + ""
					+ ",HaulAverageYearlyAUs=" + dbObj.HaulAverageYearlyAUs.ToString() + ""
					+ ",HaulGalPerAUs=" + dbObj.HaulGalPerAUs.ToSQLiteRealString() + ""
					+ ",HaulCurrentYearAUs=" + dbObj.HaulCurrentYearAUs.ToSQLiteRealString() + ""
					+ ",HaulTotalAnnualLiquidWaste=" + dbObj.HaulTotalAnnualLiquidWaste.ToSQLiteRealString() + ""
			;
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
		return getSqlUpdateByID((SnapPlus.DejaDAL.FarmPlans)obj);
	}
	public static string getSqlUpdateByID(SnapPlus.DejaDAL.FarmPlans dbObj)
	{
		string sql = "";
		dbObj.Validate();
		try
		{
			sql = ""
				+ "UPDATE FarmPlans SET "
				;
			sql = sql
					+ " farmID='" + dbObj.farmID.ToString() + "'"
					+ ",preparerID='" + dbObj.preparerID.ToString() + "'"
					+ ",preparerName='" + dbObj.preparerName.Replace("'","''") + "'"
					+ ",CropYear=" + dbObj.CropYear.ToString() + ""
					+ ",ConcFlowNotes='" + dbObj.ConcFlowNotes.Replace("'","''") + "'"
					+ ",Notes='" + dbObj.Notes.Replace("'","''") + "'"
					+ ",NotesRtf='" + dbObj.NotesRtf.Replace("'","''") + "'"
					+ ",LiqWasteManure=" + dbObj.LiqWasteManure.ToString() + ""
					+ ",LiqWasteWastewater=" + dbObj.LiqWasteWastewater.ToString() + ""
					+ ",LiqWasteLeachate=" + dbObj.LiqWasteLeachate.ToString() + ""
					+ ",LiqWasteStorageRunoff=" + dbObj.LiqWasteStorageRunoff.ToString() + ""
					+ ",LiqWasteFeedlotRunoff=" + dbObj.LiqWasteFeedlotRunoff.ToString() + ""
					+ ",LiqWastePrecip=" + dbObj.LiqWastePrecip.ToString() + ""
					+ ",LiqWasteStackRunoff=" + dbObj.LiqWasteStackRunoff.ToString() + ""
					+ ",LiqWasteOffsite=" + dbObj.LiqWasteOffsite.ToString() + ""
					+ ",LiqWasteOther=" + dbObj.LiqWasteOther.ToString() + ""
					+ ",LiqWasteTotal=" + dbObj.LiqWasteTotal.ToString() + ""
					+ ",HaulGallonsApplied=" + dbObj.HaulGallonsApplied.ToString() + ""
					+ ",HaulAverageYearlyAUs=" + dbObj.HaulAverageYearlyAUs.ToString() + ""
					+ ",HaulGalPerAUs=" + dbObj.HaulGalPerAUs.ToSQLiteRealString() + ""
					+ ",HaulCurrentYearAUs=" + dbObj.HaulCurrentYearAUs.ToSQLiteRealString() + ""
					+ ",HaulTotalAnnualLiquidWaste=" + dbObj.HaulTotalAnnualLiquidWaste.ToSQLiteRealString() + ""
			;
			// Matching on the primary key limits the update to at most one row; if no row has this
			// ID, nothing changes.
			sql += " WHERE (ID='" + dbObj.ID.ToString() + "')"
				+ "";
		}
		catch
		{
			throw;
		}
		return sql + ";";
	}
	public static string getSqlDeleteAll()
	{
		return "DELETE FROM FarmPlans";
	}
	public static string getSqlDeleteByID(object obj)
	{
		return getSqlDeleteByID((SnapPlus.DejaDAL.FarmPlans)obj);
	}
	/// <summary>
	/// Only the plan row is removed. The farm it refers to is untouched, because the key runs from
	/// plans to farms.
	/// </summary>
	public static string getSqlDeleteByID(SnapPlus.DejaDAL.FarmPlans dbObj)
	{
    	string sql = "";
		try
		{
			sql = ""
				+ "DELETE FROM FarmPlans WHERE (ID='" + dbObj.ID.ToString() + "')"
				;
		}
		catch
		{
			throw;
		}
		return sql+";";
	}
	}
}

/*
 * Builds the SQL text for the Farms table, one row per farm with names, dates, notes and integer
 * or flag settings. As in the other table classes, the constructor wires the static builders into
 * the delegate slots of SqlItem. Insert and update text is assembled column by column from a
 * SnapPlus.BasicDAL.Farms object. Text values are quoted with embedded single quotes doubled,
 * numbers are written bare, and true/false values pass through Convert.ToInt32. The INSERT column
 * list and its VALUES must stay in step, and the UPDATE builders set those same columns except ID.
 */
using System;
using System.Collections.Generic;
using System.Text;

namespace SnapPlus.BasicDAL.SQL
{
	public class Farms
	{
		private getSql _sqlItem;

		public Farms()
		{
			// The object-typed slots bind to the object overloads, which hand Farms objects on to
			// the typed builders.
			getSql item = default(getSql);
			item.CommandText = Farms.CommandText;
			item.Create = new Func<string>(Farms.getSqlCreate);
			item.OrderBy = new Func<string>(Farms.getSqlOrderBy);
			item.DeleteAll = new Func<string>(Farms.getSqlDeleteAll);
			item.DeleteAllByID = new Func<object, string>(Farms.getSqlDeleteByID);
			item.Insert = new Func<object, string>(Farms.getSqlInsert);
			item.UpdateWhere = new Func<object, string, string>(Farms.getSqlUpdateWhere);
			item.UpdateByID = new Func<object, string>(Farms.getSqlUpdateByID);
			this.SqlItem = item;
		}

		public static string CommandText => "SELECT * FROM Farms";

		public getSql SqlItem { get => this._sqlItem; set => this._sqlItem = value; }

		/// <summary>
		/// Most integer and Boolean columns default to '0'. Name and CreateDate are Not Null with
		/// text defaults, so a row inserted without them still gets values, and pk_ID makes ID the
		/// primary key.
		/// </summary>
		public static string getSqlCreate() => "" + "CREATE TABLE IF NOT EXISTS Farms (" + "ID\t\t\t\tGuid," + "Name\t\t\t\tText \tNot Null \tDefault 'missing'," + "CreateDate\t\t\tText \tNot Null \tDefault '1980-01-01'," + "NarrativeDate\t\t\tText," + "FsaCode\t\t\t\tText," + "CommandLineMode\t\t\tInteger \t\tDefault '0'," + "ExtendedCredits\t\t\tInteger \t\tDefault '0'," + "IsCafo\t\t\t\tBoolean \t\tDefault '0'," + "SWQMASpreadingStrategy\t\tInteger Not Null \tDefault '0'," + "SWQMASpreadingStrategyP\t\tInteger Not Null \tDefault '0'," + "SWQMASpreadingStrategyMask \tInteger\t \t\tDefault '0'," + "RateCalibrationMask\t\tInteger\t \t\tDefault '0'," + "PManagementStrategy\t\tInteger\t \t\tDefault '0'," + "SoilLossOnly\t\t\tBoolean \t\tDefault '0'," + "ConcFlowNotes\t\t\tText," + "Notes\t\t\t\tText," + "ConcFlowNotesRtf\t\tText," + "IsSubfarm\t\t\tBoolean \t\tDefault '0'," + "CollectionName\t\t\tText," + "NotesRtf\t\t\tText," + "CONSTRAINT pk_ID \t\tPRIMARY KEY (ID))" + ";";

		/// <summary>
		/// The empty result means this table supplies no ORDER BY text.
		/// </summary>
		public static string getSqlOrderBy() => "";

		public static string getSqlInsert(object obj)
		{
			string text = "";
			// SQL is produced only for an exact Farms or List<Farms> runtime type. Any other type
			// returns an empty string, and a null argument throws at GetType.
			Type type = obj.GetType();
			if (type.Equals(typeof(SnapPlus.BasicDAL.Farms)))
			{
				text = Farms.getSqlInsert((SnapPlus.BasicDAL.Farms)obj);
			}
			else if (type.Equals(typeof(List<SnapPlus.BasicDAL.Farms>)))
			{
				text = Farms.getSqlInsert((List<SnapPlus.BasicDAL.Farms>)obj);
			}
			return text;
		}

		public static string getSqlInsert(List<SnapPlus.BasicDAL.Farms> dbObjs)
		{
			// The builder starts at 200 characters for up to 200 farms and at 2048 above that. It
			// grows past either size as needed, and an empty list yields an empty string.
			int capacity = 200;
			if (dbObjs.Count > 200)
			{
				capacity = 2048;
			}
			StringBuilder stringBuilder = new StringBuilder("", capacity);
			foreach (SnapPlus.BasicDAL.Farms dbObj in dbObjs)
			{
				// Each farm's INSERT is appended directly after the previous one's ';', giving one
				// multi-statement string.
				stringBuilder.Append(Farms.getSqlInsert(dbObj, dbObj.IsDirty));
			}
			return stringBuilder.ToString();
		}

		public static string getSqlInsert(SnapPlus.BasicDAL.Farms dbObj)
		{
			string result = "";
			// Validate is called before any text is built, and every insert and update builder in
			// this class does the same.
			dbObj.Validate();
			try
			{
				result = "INSERT OR REPLACE INTO Farms";
				// These twenty column names match the twenty values appended below, one for one.
				// Adding a column means adding it here, in VALUES, in the other insert overload
				// and in both update builders.
				result += " (ID,Name,CreateDate,NarrativeDate,FsaCode,CommandLineMode,ExtendedCredits,IsCafo,SWQMASpreadingStrategy,SWQMASpreadingStrategyP,SWQMASpreadingStrategyMask,RateCalibrationMask,PManagementStrategy,SoilLossOnly,ConcFlowNotes,Notes,ConcFlowNotesRtf,IsSubfarm,CollectionName,NotesRtf)";
				result += " VALUES (";
				result = result + " '" + dbObj.ID.ToString() + "'";
				// Doubling single quotes keeps text inside its literal, so a Name of Hill's End is
				// written as 'Hill''s End'. A null string property throws when Replace is called
				// on it.
				result = result + ",'" + dbObj.Name.Replace("'", "''") + "'";
				result = result + ",'" + dbObj.CreateDate.Replace("'", "''") + "'";
				result = result + ",'" + dbObj.NarrativeDate.Replace("'", "''") + "'";
				result = result + ",'" + dbObj.FsaCode.Replace("'", "''") + "'";
				// Numeric columns are written bare through ToString, with no quotes.
				result = result + "," + dbObj.CommandLineMode.ToString();
				result = result + "," + dbObj.ExtendedCredits.ToString();
				// Convert.ToInt32 turns a true/false value into 1 or 0, matching the '0' defaults
				// of the Boolean columns.
				result = result + "," + Convert.ToInt32(dbObj.IsCafo).ToString();
				result = result + "," + dbObj.SWQMASpreadingStrategy.ToString();
				result = result + "," + dbObj.SWQMASpreadingStrategyP.ToString();
				result = result + "," + dbObj.SWQMASpreadingStrategyMask.ToString();
				result = result + "," + dbObj.RateCalibrationMask.ToString();
				result = result + "," + dbObj.PManagementStrategy.ToString();
				result = result + "," + Convert.ToInt32(dbObj.SoilLossOnly).ToString();
				result = result + ",'" + dbObj.ConcFlowNotes.Replace("'", "''") + "'";
				result = result + ",'" + dbObj.Notes.Replace("'", "''") + "'";
				result = result + ",'" + dbObj.ConcFlowNotesRtf.Replace("'", "''") + "'";
				result = result + "," + Convert.ToInt32(dbObj.IsSubfarm).ToString();
				result = result + ",'" + dbObj.CollectionName.Replace("'", "''") + "'";
				result = result + ",'" + dbObj.NotesRtf.Replace("'", "''") + "'";
				result += ");";
			}
			catch
			{
				throw;
			}
			return result;
		}

		/// <summary>
		/// Builds the same statement as the single-argument overload; the list builder calls this
		/// one, passing each item's IsDirty.
		/// </summary>
		public static string getSqlInsert(SnapPlus.BasicDAL.Farms dbObj, bool IsDirty)
		{
			string result = "";
			dbObj.Validate();
			try
			{
				result = "INSERT OR REPLACE INTO Farms";
				result += " (ID,Name,CreateDate,NarrativeDate,FsaCode,CommandLineMode,ExtendedCredits,IsCafo,SWQMASpreadingStrategy,SWQMASpreadingStrategyP,SWQMASpreadingStrategyMask,RateCalibrationMask,PManagementStrategy,SoilLossOnly,ConcFlowNotes,Notes,ConcFlowNotesRtf,IsSubfarm,CollectionName,NotesRtf)";
				result += " VALUES (";
				result = result + " '" + dbObj.ID.ToString() + "'";
				result = result + ",'" + dbObj.Name.Replace("'", "''") + "'";
				result = result + ",'" + dbObj.CreateDate.Replace("'", "''") + "'";
				result = result + ",'" + dbObj.NarrativeDate.Replace("'", "''") + "'";
				result = result + ",'" + dbObj.FsaCode.Replace("'", "''") + "'";
				result = result + "," + dbObj.CommandLineMode.ToString();
				result = result + "," + dbObj.ExtendedCredits.ToString();
				result = result + "," + Convert.ToInt32(dbObj.IsCafo).ToString();
				result = result + "," + dbObj.SWQMASpreadingStrategy.ToString();
				result = result + "," + dbObj.SWQMASpreadingStrategyP.ToString();
				result = result + "," + dbObj.SWQMASpreadingStrategyMask.ToString();
				result = result + "," + dbObj.RateCalibrationMask.ToString();
				result = result + "," + dbObj.PManagementStrategy.ToString();
				result = result + "," + Convert.ToInt32(dbObj.SoilLossOnly).ToString();
				result = result + ",'" + dbObj.ConcFlowNotes.Replace("'", "''") + "'";
				result = result + ",'" + dbObj.Notes.Replace("'", "''") + "'";
				result = result + ",'" + dbObj.ConcFlowNotesRtf.Replace("'", "''") + "'";
				result = result + "," + Convert.ToInt32(dbObj.IsSubfarm).ToString();
				result = result + ",'" + dbObj.CollectionName.Replace("'", "''") + "'";
				result = result + ",'" + dbObj.NotesRtf.Replace("'", "''") + "'";
				result += ");";
			}
			catch
			{
				throw;
			}
			return result;
		}

		public static string getSqlUpdateWhere(object obj, string WhereSql) => Farms.getSqlUpdateWhere((SnapPlus.BasicDAL.Farms)obj, WhereSql);

		public static string getSqlUpdateWhere(SnapPlus.BasicDAL.Farms dbObj, string WhereSql)
		{
			string text = "";
			dbObj.Validate();
			// After trimming, empty text becomes a match on this farm's ID. Text with no 'where'
			// in any case, such as "IsCafo=1", becomes "WHERE IsCafo=1", and text that already
			// holds the word is kept as it is. A leading space and a closing ';' are then added.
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
				text = "UPDATE Farms SET ";
				// Every column except ID is set from the object's current values, in every row
				// that the clause matches.
				text = text + " Name='" + dbObj.Name.Replace("'", "''") + "'";
				text = text + ",CreateDate='" + dbObj.CreateDate.Replace("'", "''") + "'";
				text = text + ",NarrativeDate='" + dbObj.NarrativeDate.Replace("'", "''") + "'";
				text = text + ",FsaCode='" + dbObj.FsaCode.Replace("'", "''") + "'";
				text = text + ",CommandLineMode=" + dbObj.CommandLineMode.ToString();
				text = text + ",ExtendedCredits=" + dbObj.ExtendedCredits.ToString();
				text = text + ",IsCafo=" + Convert.ToInt32(dbObj.IsCafo).ToString();
				text = text + ",SWQMASpreadingStrategy=" + dbObj.SWQMASpreadingStrategy.ToString();
				text = text + ",SWQMASpreadingStrategyP=" + dbObj.SWQMASpreadingStrategyP.ToString();
				text = text + ",SWQMASpreadingStrategyMask=" + dbObj.SWQMASpreadingStrategyMask.ToString();
				text = text + ",RateCalibrationMask=" + dbObj.RateCalibrationMask.ToString();
				text = text + ",PManagementStrategy=" + dbObj.PManagementStrategy.ToString();
				text = text + ",SoilLossOnly=" + Convert.ToInt32(dbObj.SoilLossOnly).ToString();
				text = text + ",ConcFlowNotes='" + dbObj.ConcFlowNotes.Replace("'", "''") + "'";
				text = text + ",Notes='" + dbObj.Notes.Replace("'", "''") + "'";
				text = text + ",ConcFlowNotesRtf='" + dbObj.ConcFlowNotesRtf.Replace("'", "''") + "'";
				text = text + ",IsSubfarm=" + Convert.ToInt32(dbObj.IsSubfarm).ToString();
				text = text + ",CollectionName='" + dbObj.CollectionName.Replace("'", "''") + "'";
				text = text + ",NotesRtf='" + dbObj.NotesRtf.Replace("'", "''") + "'";
				text += WhereSql;
			}
			catch
			{
				throw;
			}
			return text;
		}

		public static string getSqlUpdateByID(object obj) => Farms.getSqlUpdateByID((SnapPlus.BasicDAL.Farms)obj);

		/// <summary>
		/// Uses the same SET list as the WHERE variant, but is always limited to the row whose ID
		/// matches this farm.
		/// </summary>
		public static string getSqlUpdateByID(SnapPlus.BasicDAL.Farms dbObj)
		{
			string text = "";
			dbObj.Validate();
			try
			{
				text = "UPDATE Farms SET ";
				text = text + " Name='" + dbObj.Name.Replace("'", "''") + "'";
				text = text + ",CreateDate='" + dbObj.CreateDate.Replace("'", "''") + "'";
				text = text + ",NarrativeDate='" + dbObj.NarrativeDate.Replace("'", "''") + "'";
				text = text + ",FsaCode='" + dbObj.FsaCode.Replace("'", "''") + "'";
				text = text + ",CommandLineMode=" + dbObj.CommandLineMode.ToString();
				text = text + ",ExtendedCredits=" + dbObj.ExtendedCredits.ToString();
				text = text + ",IsCafo=" + Convert.ToInt32(dbObj.IsCafo).ToString();
				text = text + ",SWQMASpreadingStrategy=" + dbObj.SWQMASpreadingStrategy.ToString();
				text = text + ",SWQMASpreadingStrategyP=" + dbObj.SWQMASpreadingStrategyP.ToString();
				text = text + ",SWQMASpreadingStrategyMask=" + dbObj.SWQMASpreadingStrategyMask.ToString();
				text = text + ",RateCalibrationMask=" + dbObj.RateCalibrationMask.ToString();
				text = text + ",PManagementStrategy=" + dbObj.PManagementStrategy.ToString();
				text = text + ",SoilLossOnly=" + Convert.ToInt32(dbObj.SoilLossOnly).ToString();
				text = text + ",ConcFlowNotes='" + dbObj.ConcFlowNotes.Replace("'", "''") + "'";
				text = text + ",Notes='" + dbObj.Notes.Replace("'", "''") + "'";
				text = text + ",ConcFlowNotesRtf='" + dbObj.ConcFlowNotesRtf.Replace("'", "''") + "'";
				text = text + ",IsSubfarm=" + Convert.ToInt32(dbObj.IsSubfarm).ToString();
				text = text + ",CollectionName='" + dbObj.CollectionName.Replace("'", "''") + "'";
				text = text + ",NotesRtf='" + dbObj.NotesRtf.Replace("'", "''") + "'";
				text = text + " WHERE (ID='" + dbObj.ID.ToString() + "');";
			}
			catch
			{
				throw;
			}
			return text;
		}

		/// <summary>
		/// With no WHERE clause this empties the whole Farms table.
		/// </summary>
		public static string getSqlDeleteAll() => "DELETE FROM Farms";

		public static string getSqlDeleteByID(object obj) => Farms.getSqlDeleteByID((SnapPlus.BasicDAL.Farms)obj);

		public static string getSqlDeleteByID(SnapPlus.BasicDAL.Farms dbObj)
		{
			string result = "";
			try
			{
				// Deleting needs only ID and skips Validate.
				result = "DELETE FROM Farms WHERE (ID='" + dbObj.ID.ToString() + "');";
			}
			catch
			{
				throw;
			}
			return result;
		}
	}
}

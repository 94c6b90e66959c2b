/*
 * Builds the SQLite statement text for the FieldPlans table: its schema, a base SELECT, inserts,
 * updates and deletes, each returned as a string for other code to run. The constructor packs
 * these static builders into a getSql instance exposed through SqlItem, so callers reach them
 * through that object's slots rather than by this class's name. Every insert and update builder
 * first calls Validate on the record, then concatenates its values straight into the statement,
 * doubling single quotes in text columns. The insert, update and create builders all name the same
 * 43 columns, so adding or renaming a column means editing each of them in step.
 */
using System;
using System.Linq;
using System.Text;
using System.Data.SQLite;
using SnapPlus.SQL;
using BasicDAL;
using DejaVu.Collections.Generic;


namespace SnapPlus.DejaDAL.SQL
{
  /// <summary>
  /// Holds no per-row data; every builder is static, and an instance exists only to carry the
  /// SqlItem bundle of those builders.
  /// </summary>
  public class FieldPlans
  {
    /// <summary>
    /// Backing store for SqlItem; it is set once in the constructor and can be replaced later
    /// through the public setter.
    /// </summary>
    private getSql _sqlItem;

    /// <summary>
    /// Each assignment turns a static method group into a delegate, and for the overloaded builders
    /// the compiler picks the overload whose parameter list matches that slot's delegate type.
    /// </summary>
    public FieldPlans()
    {
      getSql sqlItem = new getSql();

      // Copies the SELECT text itself, not a delegate, so the slot holds a fixed string.
      sqlItem.CommandText = CommandText;

      sqlItem.Create = getSqlCreate;
      sqlItem.OrderBy = getSqlOrderBy;
      sqlItem.DeleteAll = getSqlDeleteAll;
      // The DeleteAllByID slot receives the single-row delete that matches on the record's ID.
      sqlItem.DeleteAllByID = getSqlDeleteByID;
      sqlItem.Insert = getSqlInsert;
      sqlItem.UpdateWhere = getSqlUpdateWhere;
      sqlItem.UpdateByID = getSqlUpdateByID;

      // Stored only after every slot has been filled, so SqlItem is never seen half built.
      this.SqlItem = sqlItem;
    }

    /// <summary>
    /// Exposes the bundle built in the constructor; a caller that replaces it also replaces every
    /// builder this class supplied.
    /// </summary>
    public getSql SqlItem
    {
      get { return _sqlItem; }
      set { _sqlItem = value; }
    }
    /// <summary>
    /// SELECT * returns columns in the table's declared order, which for a table made by
    /// getSqlCreate is the order listed in that statement.
    /// </summary>
    public static string CommandText
    {
      get { return "SELECT * FROM FieldPlans"; }
    }

		#region override

		#region Create

		/// <summary>
		/// Returns one CREATE TABLE statement built by appending one column or constraint per line;
		/// nothing here runs it.
		/// </summary>
		public static string getSqlCreate()
		{
      // Setup SQL expression text:
      String SqlNonQuery = "";
      // IF NOT EXISTS lets the statement be run on every start-up without an error when the table
      // is already there, but it also means an existing table keeps its old columns.
      SqlNonQuery = SqlNonQuery + @"CREATE TABLE IF NOT EXISTS FieldPlans (";
      // ID has no Not Null of its own; it becomes the key through the pk_ID constraint at the end.
      SqlNonQuery = SqlNonQuery + @"ID				Guid,";
      SqlNonQuery = SqlNonQuery + @"farmID			Guid Not Null,";
      SqlNonQuery = SqlNonQuery + @"fieldID			Guid Not Null,";
      // The builders below always supply every column, so these defaults only take effect for rows
      // inserted by other statements that leave columns out.
      SqlNonQuery = SqlNonQuery + @"IsActive			Boolean 	Not Null Default '1',";
      SqlNonQuery = SqlNonQuery + @"StartYear			Integer	 	Not Null Default '0',";
      SqlNonQuery = SqlNonQuery + @"RotationLength		Integer	 	Not Null Default '6',";
      SqlNonQuery = SqlNonQuery + @"PBalStartYear		Integer		Not Null Default '0',";
      SqlNonQuery = SqlNonQuery + @"PBalRotationLength	Integer		Not Null Default '4',";
      SqlNonQuery = SqlNonQuery + @"FilterStrip			Integer		Not Null Default '0',";
      SqlNonQuery = SqlNonQuery + @"Contour				Integer	 	Not Null Default '0',";
      SqlNonQuery = SqlNonQuery + @"Tiled				Integer		Not Null Default '0',";
      SqlNonQuery = SqlNonQuery + @"HasPotatoes			Boolean 	Not Null Default '0',";
      SqlNonQuery = SqlNonQuery + @"TillageCode			Text Not Null Default '',";
      SqlNonQuery = SqlNonQuery + @"RotCode				Text Not Null Default '',";
      SqlNonQuery = SqlNonQuery + @"SoilT				Real		Not Null Default '0',";
      SqlNonQuery = SqlNonQuery + @"SoilK				Real		Not Null Default '0',";
      SqlNonQuery = SqlNonQuery + @"SoilTexture			Text Not Null Default '',";
      SqlNonQuery = SqlNonQuery + @"ConsSoilLoss		Real		Not Null Default '0',";
      // From CFactor through FertAppsK2O the REAL columns default to either 0 or -9999, and the
      // writers here pass the record's value unchanged whichever default applies.
      SqlNonQuery = SqlNonQuery + @"CFactor						Real		Not Null Default '-9999',";
      SqlNonQuery = SqlNonQuery + @"AvgPI						Real		Not Null Default '-9999',";
      SqlNonQuery = SqlNonQuery + @"AvgParticulatePI			Real		Not Null Default '-9999',";
      SqlNonQuery = SqlNonQuery + @"AvgSolublePI				Real		Not Null Default '-9999',";
      SqlNonQuery = SqlNonQuery + @"AvgFrozenSolublePI			Real		Not Null Default '-9999',";
      SqlNonQuery = SqlNonQuery + @"AvgNonFrozenSolublePI		Real		Not Null Default '-9999',";
      SqlNonQuery = SqlNonQuery + @"AvgSoilSolublePI			Real		Not Null Default '-9999',";
      // SedDeliveryTotal, SCI and STIR omit Not Null, so unlike their neighbours they can hold
      // NULL.
      SqlNonQuery = SqlNonQuery + @"SedDeliveryTotal	Real		Default '-9999',";
      SqlNonQuery = SqlNonQuery + @"SCI					Real		Default '-9999',";
      SqlNonQuery = SqlNonQuery + @"STIR				Real		Default '-9999',";
      SqlNonQuery = SqlNonQuery + @"BalP2O5				Real		Not Null Default '-9999',";
      SqlNonQuery = SqlNonQuery + @"BalTargetP2O5		Real		Not Null Default '-9999',";
      SqlNonQuery = SqlNonQuery + @"BalReqTestP2O5		Text 		Not Null Default '',";
      SqlNonQuery = SqlNonQuery + @"BalK2O				Real		Not Null Default '-9999',";
      SqlNonQuery = SqlNonQuery + @"RemovalP2O5			Real		Not Null Default '-9999',";
      SqlNonQuery = SqlNonQuery + @"RemovalK2O			Real		Not Null Default '-9999',";
      SqlNonQuery = SqlNonQuery + @"SoilTestP			Real		Not Null Default '0',";
      SqlNonQuery = SqlNonQuery + @"SoilTestPraw		Real		Not Null Default '0',";
      SqlNonQuery = SqlNonQuery + @"SoilTestK			Real		Not Null Default '0',";
      SqlNonQuery = SqlNonQuery + @"ManureAppsP2O5		Real		Not Null Default '0',";
      SqlNonQuery = SqlNonQuery + @"ManureAppsK2O		Real		Not Null Default '0',";
      SqlNonQuery = SqlNonQuery + @"FertAppsP2O5		Real		Not Null Default '0',";
      SqlNonQuery = SqlNonQuery + @"FertAppsK2O			Real		Not Null Default '0',";
      // InvalidModel also omits Not Null; the writers fill it from the record's InvalidModel
      // value.
      SqlNonQuery = SqlNonQuery + @"InvalidModel			Integer		Default '1',";
      // Stored as text; the writers put the record's ModelUpdateDate string in as-is, with only
      // its quotes doubled.
      SqlNonQuery = SqlNonQuery + @"ModelUpdateDate			Text		Not Null Default '1980-01-01',";
      SqlNonQuery = SqlNonQuery + @"CONSTRAINT pk_ID			PRIMARY KEY (ID),";
      // farmID has no ON DELETE action, so with SQLite foreign-key enforcement on, deleting a
      // Farms row that plans still point at is refused.
      SqlNonQuery = SqlNonQuery + @"CONSTRAINT fk_farmID		FOREIGN KEY (farmID)	REFERENCES Farms(ID),";
      // With foreign-key enforcement on, deleting a Fields row also deletes every plan whose
      // fieldID points at it; this line also closes the column list.
      SqlNonQuery = SqlNonQuery + @"CONSTRAINT fk_fieldID		FOREIGN KEY (fieldID)	REFERENCES Fields(ID)	ON DELETE CASCADE)";
      // The trailing semicolon ends the statement so its text can be joined with others.
      SqlNonQuery = SqlNonQuery + ";";
      return SqlNonQuery;

		}

		#endregion

    #region OrderBy

    /// <summary>
    /// Returns an empty string, so no ordering text is supplied for this table.
    /// </summary>
    public static string getSqlOrderBy()
		{
			return "";
		}

		#endregion

		#region Insert

		/// <summary>
		/// Dispatches on the exact runtime type: a subclass of either type matches neither branch,
		/// and any other object yields an empty string. A null argument throws at GetType.
		/// </summary>
		public static string getSqlInsert(object obj)
		{
			// This section converts returned types from BASIC into their indentified object types.
			String InsertSql = "";
			if (obj.GetType().Equals(typeof(SnapPlus.DejaDAL.FieldPlans)))
			{
				InsertSql = getSqlInsert((SnapPlus.DejaDAL.FieldPlans)obj);
			}
			else if (obj.GetType().Equals(typeof(UndoRedoList<SnapPlus.DejaDAL.FieldPlans>)))
			{
				// The list branch produces one statement per dirty record, concatenated.
				InsertSql = getSqlInsert((UndoRedoList<SnapPlus.DejaDAL.FieldPlans>)obj);
			}
			return InsertSql;

		}
		/// <summary>
		/// Joins the statements for every record in the list; an empty list, or one with no dirty
		/// records, returns an empty string.
		/// </summary>
		public static string getSqlInsert(UndoRedoList<SnapPlus.DejaDAL.FieldPlans> dbObjs)
		{
			// Only the starting buffer size depends on the count, since StringBuilder grows as
			// needed; for example 150 records start at 200 characters and 250 records start at
			// 2048.
			int capacity = 200;
			if (dbObjs.Count > 200)
				capacity = 2048;

			System.Text.StringBuilder InsertSql = new System.Text.StringBuilder("", capacity);
			foreach (SnapPlus.DejaDAL.FieldPlans dbObj in dbObjs)
			{
				// Clean records add an empty string, so only dirty records reach the result; each
				// statement ends in ';', so three dirty records give three INSERT statements back
				// to back.
				InsertSql.Append(getSqlInsert(dbObj, dbObj.IsDirty));
			}
			return InsertSql.ToString();
		}
		/// <summary>
		/// Builds the insert for one record whatever its dirty state, writing all 43 columns
		/// including ID.
		/// </summary>
		public static string getSqlInsert(SnapPlus.DejaDAL.FieldPlans dbObj)
		{
			string InsertSql = "";
			//Validate the object before writting to the database
			dbObj.Validate();
			try
			{
				// In SQLite, OR REPLACE deletes an existing row with the same ID before inserting,
				// so this statement serves for both new and existing plans.
				InsertSql = "INSERT OR REPLACE INTO FieldPlans";
				// The value list below must follow this column order exactly, one value per
				// column.
				InsertSql = InsertSql + " (ID,farmID,fieldID,IsActive,StartYear,RotationLength,PBalStartYear,PBalRotationLength,FilterStrip,Contour,Tiled,HasPotatoes,TillageCode,RotCode,SoilT,SoilK,SoilTexture,ConsSoilLoss,CFactor,AvgPI,AvgParticulatePI,AvgSolublePI,AvgFrozenSolublePI,AvgNonFrozenSolublePI,AvgSoilSolublePI,SedDeliveryTotal,SCI,STIR,BalP2O5,BalTargetP2O5,BalReqTestP2O5,BalK2O,RemovalP2O5,RemovalK2O,SoilTestP,SoilTestPraw,SoilTestK,ManureAppsP2O5,ManureAppsK2O,FertAppsP2O5,FertAppsK2O,InvalidModel,ModelUpdateDate)";
				InsertSql = InsertSql + " VALUES (";

				// Key columns are written as quoted strings from ToString on each ID.
				InsertSql = InsertSql + " '" + dbObj.ID.ToString() + "'";
				InsertSql = InsertSql + ",'" + dbObj.farmID.ToString() + "'";
				InsertSql = InsertSql + ",'" + dbObj.fieldID.ToString() + "'";
				// Booleans are written as 1 or 0 through Convert.ToInt32, matching the 0/1
				// defaults in the schema.
				InsertSql = InsertSql + "," + Convert.ToInt32(dbObj.IsActive).ToString();
				// Integer columns go in unquoted via ToString.
				InsertSql = InsertSql + "," + dbObj.StartYear.ToString();
				InsertSql = InsertSql + "," + dbObj.RotationLength.ToString();
				InsertSql = InsertSql + "," + dbObj.PBalStartYear.ToString();
				InsertSql = InsertSql + "," + dbObj.PBalRotationLength.ToString();
				InsertSql = InsertSql + "," + dbObj.FilterStrip.ToString();
				InsertSql = InsertSql + "," + dbObj.Contour.ToString();
				InsertSql = InsertSql + "," + dbObj.Tiled.ToString();
				InsertSql = InsertSql + "," + Convert.ToInt32(dbObj.HasPotatoes).ToString();
				// Doubling each single quote keeps it inside the SQL literal; a value a'b is
				// written as 'a''b'. The text fields must not be null, since Replace is called on
				// them directly.
				InsertSql = InsertSql + ",'" + dbObj.TillageCode.Replace("'", "''") + "'";
				InsertSql = InsertSql + ",'" + dbObj.RotCode.Replace("'", "''") + "'";
				// Every REAL column goes through SQLiteRealString.ToSQLiteRealString instead of
				// ToString, and its result is inserted unquoted.
				InsertSql = InsertSql + "," + SQLiteRealString.ToSQLiteRealString(dbObj.SoilT);
				InsertSql = InsertSql + "," + SQLiteRealString.ToSQLiteRealString(dbObj.SoilK);
				InsertSql = InsertSql + ",'" + dbObj.SoilTexture.Replace("'", "''") + "'";
				InsertSql = InsertSql + "," + SQLiteRealString.ToSQLiteRealString(dbObj.ConsSoilLoss);
				InsertSql = InsertSql + "," + SQLiteRealString.ToSQLiteRealString(dbObj.CFactor);
				InsertSql = InsertSql + "," + SQLiteRealString.ToSQLiteRealString(dbObj.AvgPI);
				InsertSql = InsertSql + "," + SQLiteRealString.ToSQLiteRealString(dbObj.AvgParticulatePI);
				InsertSql = InsertSql + "," + SQLiteRealString.ToSQLiteRealString(dbObj.AvgSolublePI);
				InsertSql = InsertSql + "," + SQLiteRealString.ToSQLiteRealString(dbObj.AvgFrozenSolublePI);
				InsertSql = InsertSql + "," + SQLiteRealString.ToSQLiteRealString(dbObj.AvgNonFrozenSolublePI);
				InsertSql = InsertSql + "," + SQLiteRealString.ToSQLiteRealString(dbObj.AvgSoilSolublePI);
				InsertSql = InsertSql + "," + SQLiteRealString.ToSQLiteRealString(dbObj.SedDeliveryTotal);
				InsertSql = InsertSql + "," + SQLiteRealString.ToSQLiteRealString(dbObj.SCI);
				InsertSql = InsertSql + "," + SQLiteRealString.ToSQLiteRealString(dbObj.STIR);
				InsertSql = InsertSql + "," + SQLiteRealString.ToSQLiteRealString(dbObj.BalP2O5);
				InsertSql = InsertSql + "," + SQLiteRealString.ToSQLiteRealString(dbObj.BalTargetP2O5);
				// BalReqTestP2O5 is the one text column among the balance values, so it is quoted
				// and escaped like the other text fields.
				InsertSql = InsertSql + ",'" + dbObj.BalReqTestP2O5.Replace("'", "''") + "'";
				InsertSql = InsertSql + "," + SQLiteRealString.ToSQLiteRealString(dbObj.BalK2O);
				InsertSql = InsertSql + "," + SQLiteRealString.ToSQLiteRealString(dbObj.RemovalP2O5);
				InsertSql = InsertSql + "," + SQLiteRealString.ToSQLiteRealString(dbObj.RemovalK2O);
				InsertSql = InsertSql + "," + SQLiteRealString.ToSQLiteRealString(dbObj.SoilTestP);
				InsertSql = InsertSql + "," + SQLiteRealString.ToSQLiteRealString(dbObj.SoilTestPraw);
				InsertSql = InsertSql + "," + SQLiteRealString.ToSQLiteRealString(dbObj.SoilTestK);
				InsertSql = InsertSql + "," + SQLiteRealString.ToSQLiteRealString(dbObj.ManureAppsP2O5);
				InsertSql = InsertSql + "," + SQLiteRealString.ToSQLiteRealString(dbObj.ManureAppsK2O);
				InsertSql = InsertSql + "," + SQLiteRealString.ToSQLiteRealString(dbObj.FertAppsP2O5);
				InsertSql = InsertSql + "," + SQLiteRealString.ToSQLiteRealString(dbObj.FertAppsK2O);
				InsertSql = InsertSql + "," + dbObj.InvalidModel.ToString();
				InsertSql = InsertSql + ",'" + dbObj.ModelUpdateDate.Replace("'", "''") + "'";
				// Closes the value list and ends the statement with ';', which lets the list
				// overload append statements back to back.
				InsertSql = InsertSql + ");";
			}
			catch
			{
				// Rethrows the caught exception unchanged, so failures reach the caller with their
				// original stack trace.
				throw;
			}
			return InsertSql;

		}

		/// <summary>
		/// Produces the same text as the single-record insert, but only when the record's IsDirty
		/// is true; otherwise it returns an empty string.
		/// </summary>
		public static string getSqlInsert(SnapPlus.DejaDAL.FieldPlans dbObj, bool IsDirty)
		{
			string InsertSql = "";
			//Validate the object before writting to the database
			dbObj.Validate();
			try
			{
				// The condition reads IsDirty from the record itself; the list overload passes
				// that same value, so the two agree on that path.
				if (dbObj.IsDirty) {
					InsertSql = "INSERT OR REPLACE INTO FieldPlans";
					InsertSql = InsertSql + " (ID,farmID,fieldID,IsActive,StartYear,RotationLength,PBalStartYear,PBalRotationLength,FilterStrip,Contour,Tiled,HasPotatoes,TillageCode,RotCode,SoilT,SoilK,SoilTexture,ConsSoilLoss,CFactor,AvgPI,AvgParticulatePI,AvgSolublePI,AvgFrozenSolublePI,AvgNonFrozenSolublePI,AvgSoilSolublePI,SedDeliveryTotal,SCI,STIR,BalP2O5,BalTargetP2O5,BalReqTestP2O5,BalK2O,RemovalP2O5,RemovalK2O,SoilTestP,SoilTestPraw,SoilTestK,ManureAppsP2O5,ManureAppsK2O,FertAppsP2O5,FertAppsK2O,InvalidModel,ModelUpdateDate)";
					InsertSql = InsertSql + " VALUES (";

					InsertSql = InsertSql + " '" + dbObj.ID.ToString() + "'";
					InsertSql = InsertSql + ",'" + dbObj.farmID.ToString() + "'";
					InsertSql = InsertSql + ",'" + dbObj.fieldID.ToString() + "'";
					InsertSql = InsertSql + "," + Convert.ToInt32(dbObj.IsActive).ToString();
					InsertSql = InsertSql + "," + dbObj.StartYear.ToString();
					InsertSql = InsertSql + "," + dbObj.RotationLength.ToString();
					InsertSql = InsertSql + "," + dbObj.PBalStartYear.ToString();
					InsertSql = InsertSql + "," + dbObj.PBalRotationLength.ToString();
					InsertSql = InsertSql + "," + dbObj.FilterStrip.ToString();
					InsertSql = InsertSql + "," + dbObj.Contour.ToString();
					InsertSql = InsertSql + "," + dbObj.Tiled.ToString();
					InsertSql = InsertSql + "," + Convert.ToInt32(dbObj.HasPotatoes).ToString();
					InsertSql = InsertSql + ",'" + dbObj.TillageCode.Replace("'", "''") + "'";
					InsertSql = InsertSql + ",'" + dbObj.RotCode.Replace("'", "''") + "'";
					InsertSql = InsertSql + "," + SQLiteRealString.ToSQLiteRealString(dbObj.SoilT);
					InsertSql = InsertSql + "," + SQLiteRealString.ToSQLiteRealString(dbObj.SoilK);
					InsertSql = InsertSql + ",'" + dbObj.SoilTexture.Replace("'", "''") + "'";
					InsertSql = InsertSql + "," + SQLiteRealString.ToSQLiteRealString(dbObj.ConsSoilLoss);
					InsertSql = InsertSql + "," + SQLiteRealString.ToSQLiteRealString(dbObj.CFactor);
					InsertSql = InsertSql + "," + SQLiteRealString.ToSQLiteRealString(dbObj.AvgPI);
					InsertSql = InsertSql + "," + SQLiteRealString.ToSQLiteRealString(dbObj.AvgParticulatePI);
					InsertSql = InsertSql + "," + SQLiteRealString.ToSQLiteRealString(dbObj.AvgSolublePI);
					InsertSql = InsertSql + "," + SQLiteRealString.ToSQLiteRealString(dbObj.AvgFrozenSolublePI);
					InsertSql = InsertSql + "," + SQLiteRealString.ToSQLiteRealString(dbObj.AvgNonFrozenSolublePI);
					InsertSql = InsertSql + "," + SQLiteRealString.ToSQLiteRealString(dbObj.AvgSoilSolublePI);
					InsertSql = InsertSql + "," + SQLiteRealString.ToSQLiteRealString(dbObj.SedDeliveryTotal);
					InsertSql = InsertSql + "," + SQLiteRealString.ToSQLiteRealString(dbObj.SCI);
					InsertSql = InsertSql + "," + SQLiteRealString.ToSQLiteRealString(dbObj.STIR);
					InsertSql = InsertSql + "," + SQLiteRealString.ToSQLiteRealString(dbObj.BalP2O5);
					InsertSql = InsertSql + "," + SQLiteRealString.ToSQLiteRealString(dbObj.BalTargetP2O5);
					InsertSql = InsertSql + ",'" + dbObj.BalReqTestP2O5.Replace("'", "''") + "'";
					InsertSql = InsertSql + "," + SQLiteRealString.ToSQLiteRealString(dbObj.BalK2O);
					InsertSql = InsertSql + "," + SQLiteRealString.ToSQLiteRealString(dbObj.RemovalP2O5);
					InsertSql = InsertSql + "," + SQLiteRealString.ToSQLiteRealString(dbObj.RemovalK2O);
					InsertSql = InsertSql + "," + SQLiteRealString.ToSQLiteRealString(dbObj.SoilTestP);
					InsertSql = InsertSql + "," + SQLiteRealString.ToSQLiteRealString(dbObj.SoilTestPraw);
					InsertSql = InsertSql + "," + SQLiteRealString.ToSQLiteRealString(dbObj.SoilTestK);
					InsertSql = InsertSql + "," + SQLiteRealString.ToSQLiteRealString(dbObj.ManureAppsP2O5);
					InsertSql = InsertSql + "," + SQLiteRealString.ToSQLiteRealString(dbObj.ManureAppsK2O);
					InsertSql = InsertSql + "," + SQLiteRealString.ToSQLiteRealString(dbObj.FertAppsP2O5);
					InsertSql = InsertSql + "," + SQLiteRealString.ToSQLiteRealString(dbObj.FertAppsK2O);
					InsertSql = InsertSql + "," + dbObj.InvalidModel.ToString();
					InsertSql = InsertSql + ",'" + dbObj.ModelUpdateDate.Replace("'", "''") + "'";
					InsertSql = InsertSql + ");";
				}
			}
			catch
			{
				throw;
			}
			return InsertSql;

		}

		#endregion

		#region Update

		/// <summary>
		/// Casts without checking, so a non-FieldPlans argument throws InvalidCastException before
		/// any SQL is built.
		/// </summary>
		public static string getSqlUpdateWhere(object obj, String WhereSql)
		{
			return getSqlUpdateWhere((SnapPlus.DejaDAL.FieldPlans)obj, WhereSql);
		}
		/// <summary>
		/// Builds an UPDATE of every column except ID, with a WHERE clause taken from the caller or
		/// built from the record's ID.
		/// </summary>
		public static string getSqlUpdateWhere(SnapPlus.DejaDAL.FieldPlans dbObj, string WhereSql)
		{
			string UpdateSql = "";
			//Validate the object before writting to the database
			dbObj.Validate();
			// automatically add the "WHERE" part to the sql clause:
			WhereSql = WhereSql.Trim();
			if (WhereSql.Length == 0)
			{
				WhereSql = "WHERE (" + "ID='" + dbObj.ID.ToString() + "');";
			}
			else if (!WhereSql.ToLower().Contains("where"))
			{
				WhereSql = "WHERE " + WhereSql;
			}
			// Adds the space that separates the clause from the SET list and ends the statement;
			// the clause ID='x' thus ends up as " WHERE ID='x';".
			WhereSql = " " + WhereSql + ";";
			try
			{
				// ID is not in the SET list because it identifies the row, and changing it here
				// would detach the row from its key.
				UpdateSql = "UPDATE FieldPlans SET ";
				UpdateSql = UpdateSql + " farmID='" + dbObj.farmID.ToString() + "'";
				UpdateSql = UpdateSql + ",fieldID='" + dbObj.fieldID.ToString() + "'";
				UpdateSql = UpdateSql + ",IsActive=" + Convert.ToInt32(dbObj.IsActive).ToString();
				UpdateSql = UpdateSql + ",StartYear=" + dbObj.StartYear.ToString();
				UpdateSql = UpdateSql + ",RotationLength=" + dbObj.RotationLength.ToString();
				UpdateSql = UpdateSql + ",PBalStartYear=" + dbObj.PBalStartYear.ToString();
				UpdateSql = UpdateSql + ",PBalRotationLength=" + dbObj.PBalRotationLength.ToString();
				UpdateSql = UpdateSql + ",FilterStrip=" + dbObj.FilterStrip.ToString();
				UpdateSql = UpdateSql + ",Contour=" + dbObj.Contour.ToString();
				UpdateSql = UpdateSql + ",Tiled=" + dbObj.Tiled.ToString();
				UpdateSql = UpdateSql + ",HasPotatoes=" + Convert.ToInt32(dbObj.HasPotatoes).ToString();
				UpdateSql = UpdateSql + ",TillageCode='" + dbObj.TillageCode.Replace("'", "''") + "'";
				UpdateSql = UpdateSql + ",RotCode='" + dbObj.RotCode.Replace("'", "''") + "'";
				UpdateSql = UpdateSql + ",SoilT=" + SQLiteRealString.ToSQLiteRealString(dbObj.SoilT);
				UpdateSql = UpdateSql + ",SoilK=" + SQLiteRealString.ToSQLiteRealString(dbObj.SoilK);
				UpdateSql = UpdateSql + ",SoilTexture='" + dbObj.SoilTexture.Replace("'", "''") + "'";
				UpdateSql = UpdateSql + ",ConsSoilLoss=" + SQLiteRealString.ToSQLiteRealString(dbObj.ConsSoilLoss);
				UpdateSql = UpdateSql + ",CFactor=" + SQLiteRealString.ToSQLiteRealString(dbObj.CFactor);
				UpdateSql = UpdateSql + ",AvgPI=" + SQLiteRealString.ToSQLiteRealString(dbObj.AvgPI);
				UpdateSql = UpdateSql + ",AvgParticulatePI=" + SQLiteRealString.ToSQLiteRealString(dbObj.AvgParticulatePI);
				UpdateSql = UpdateSql + ",AvgSolublePI=" + SQLiteRealString.ToSQLiteRealString(dbObj.AvgSolublePI);
				UpdateSql = UpdateSql + ",AvgFrozenSolublePI=" + SQLiteRealString.ToSQLiteRealString(dbObj.AvgFrozenSolublePI);
				UpdateSql = UpdateSql + ",AvgNonFrozenSolublePI=" + SQLiteRealString.ToSQLiteRealString(dbObj.AvgNonFrozenSolublePI);
				UpdateSql = UpdateSql + ",AvgSoilSolublePI=" + SQLiteRealString.ToSQLiteRealString(dbObj.AvgSoilSolublePI);
				UpdateSql = UpdateSql + ",SedDeliveryTotal=" + SQLiteRealString.ToSQLiteRealString(dbObj.SedDeliveryTotal);
				UpdateSql = UpdateSql + ",SCI=" + SQLiteRealString.ToSQLiteRealString(dbObj.SCI);
				UpdateSql = UpdateSql + ",STIR=" + SQLiteRealString.ToSQLiteRealString(dbObj.STIR);
				UpdateSql = UpdateSql + ",BalP2O5=" + SQLiteRealString.ToSQLiteRealString(dbObj.BalP2O5);
				UpdateSql = UpdateSql + ",BalTargetP2O5=" + SQLiteRealString.ToSQLiteRealString(dbObj.BalTargetP2O5);
				UpdateSql = UpdateSql + ",BalReqTestP2O5='" + dbObj.BalReqTestP2O5.Replace("'", "''") + "'";
				UpdateSql = UpdateSql + ",BalK2O=" + SQLiteRealString.ToSQLiteRealString(dbObj.BalK2O);
				UpdateSql = UpdateSql + ",RemovalP2O5=" + SQLiteRealString.ToSQLiteRealString(dbObj.RemovalP2O5);
				UpdateSql = UpdateSql + ",RemovalK2O=" + SQLiteRealString.ToSQLiteRealString(dbObj.RemovalK2O);
				UpdateSql = UpdateSql + ",SoilTestP=" + SQLiteRealString.ToSQLiteRealString(dbObj.SoilTestP);
				UpdateSql = UpdateSql + ",SoilTestPraw=" + SQLiteRealString.ToSQLiteRealString(dbObj.SoilTestPraw);
				UpdateSql = UpdateSql + ",SoilTestK=" + SQLiteRealString.ToSQLiteRealString(dbObj.SoilTestK);
				UpdateSql = UpdateSql + ",ManureAppsP2O5=" + SQLiteRealString.ToSQLiteRealString(dbObj.ManureAppsP2O5);
				UpdateSql = UpdateSql + ",ManureAppsK2O=" + SQLiteRealString.ToSQLiteRealString(dbObj.ManureAppsK2O);
				UpdateSql = UpdateSql + ",FertAppsP2O5=" + SQLiteRealString.ToSQLiteRealString(dbObj.FertAppsP2O5);
				UpdateSql = UpdateSql + ",FertAppsK2O=" + SQLiteRealString.ToSQLiteRealString(dbObj.FertAppsK2O);
				UpdateSql = UpdateSql + ",InvalidModel=" + dbObj.InvalidModel.ToString();
				UpdateSql = UpdateSql + ",ModelUpdateDate='" + dbObj.ModelUpdateDate.Replace("'", "''") + "'";
				// The WHERE text is appended without further checks, so the caller's clause
				// decides which rows change.
				UpdateSql = UpdateSql + WhereSql;
			}
			catch
			{
				throw;
			}
			return UpdateSql;

		}

		/// <summary>
		/// Casts without checking, so a non-FieldPlans argument throws InvalidCastException.
		/// </summary>
		public static string getSqlUpdateByID(object obj)
		{
			return getSqlUpdateByID((SnapPlus.DejaDAL.FieldPlans)obj);
		}
		/// <summary>
		/// Same SET list as the WHERE-based update, but always limited to the record's own ID; if
		/// no row has that ID the UPDATE changes nothing, unlike the INSERT OR REPLACE builders,
		/// which would create the row.
		/// </summary>
		public static string getSqlUpdateByID(SnapPlus.DejaDAL.FieldPlans dbObj)
		{
			string UpdateSql = "";
			//Validate the object before writting to the database
			dbObj.Validate();
			try
			{
				UpdateSql = "UPDATE FieldPlans SET ";
				UpdateSql = UpdateSql + " farmID='" + dbObj.farmID.ToString() + "'";
				UpdateSql = UpdateSql + ",fieldID='" + dbObj.fieldID.ToString() + "'";
				UpdateSql = UpdateSql + ",IsActive=" + Convert.ToInt32(dbObj.IsActive).ToString();
				UpdateSql = UpdateSql + ",StartYear=" + dbObj.StartYear.ToString();
				UpdateSql = UpdateSql + ",RotationLength=" + dbObj.RotationLength.ToString();
				UpdateSql = UpdateSql + ",PBalStartYear=" + dbObj.PBalStartYear.ToString();
				UpdateSql = UpdateSql + ",PBalRotationLength=" + dbObj.PBalRotationLength.ToString();
				UpdateSql = UpdateSql + ",FilterStrip=" + dbObj.FilterStrip.ToString();
				UpdateSql = UpdateSql + ",Contour=" + dbObj.Contour.ToString();
				UpdateSql = UpdateSql + ",Tiled=" + dbObj.Tiled.ToString();
				UpdateSql = UpdateSql + ",HasPotatoes=" + Convert.ToInt32(dbObj.HasPotatoes).ToString();
				UpdateSql = UpdateSql + ",TillageCode='" + dbObj.TillageCode.Replace("'", "''") + "'";
				UpdateSql = UpdateSql + ",RotCode='" + dbObj.RotCode.Replace("'", "''") + "'";
				UpdateSql = UpdateSql + ",SoilT=" + SQLiteRealString.ToSQLiteRealString(dbObj.SoilT);
				UpdateSql = UpdateSql + ",SoilK=" + SQLiteRealString.ToSQLiteRealString(dbObj.SoilK);
				UpdateSql = UpdateSql + ",SoilTexture='" + dbObj.SoilTexture.Replace("'", "''") + "'";
				UpdateSql = UpdateSql + ",ConsSoilLoss=" + SQLiteRealString.ToSQLiteRealString(dbObj.ConsSoilLoss);
				UpdateSql = UpdateSql + ",CFactor=" + SQLiteRealString.ToSQLiteRealString(dbObj.CFactor);
				UpdateSql = UpdateSql + ",AvgPI=" + SQLiteRealString.ToSQLiteRealString(dbObj.AvgPI);
				UpdateSql = UpdateSql + ",AvgParticulatePI=" + SQLiteRealString.ToSQLiteRealString(dbObj.AvgParticulatePI);
				UpdateSql = UpdateSql + ",AvgSolublePI=" + SQLiteRealString.ToSQLiteRealString(dbObj.AvgSolublePI);
				UpdateSql = UpdateSql + ",AvgFrozenSolublePI=" + SQLiteRealString.ToSQLiteRealString(dbObj.AvgFrozenSolublePI);
				UpdateSql = UpdateSql + ",AvgNonFrozenSolublePI=" + SQLiteRealString.ToSQLiteRealString(dbObj.AvgNonFrozenSolublePI);
				UpdateSql = UpdateSql + ",AvgSoilSolublePI=" + SQLiteRealString.ToSQLiteRealString(dbObj.AvgSoilSolublePI);
				UpdateSql = UpdateSql + ",SedDeliveryTotal=" + SQLiteRealString.ToSQLiteRealString(dbObj.SedDeliveryTotal);
				UpdateSql = UpdateSql + ",SCI=" + SQLiteRealString.ToSQLiteRealString(dbObj.SCI);
				UpdateSql = UpdateSql + ",STIR=" + SQLiteRealString.ToSQLiteRealString(dbObj.STIR);
				UpdateSql = UpdateSql + ",BalP2O5=" + SQLiteRealString.ToSQLiteRealString(dbObj.BalP2O5);
				UpdateSql = UpdateSql + ",BalTargetP2O5=" + SQLiteRealString.ToSQLiteRealString(dbObj.BalTargetP2O5);
				UpdateSql = UpdateSql + ",BalReqTestP2O5='" + dbObj.BalReqTestP2O5.Replace("'", "''") + "'";
				UpdateSql = UpdateSql + ",BalK2O=" + SQLiteRealString.ToSQLiteRealString(dbObj.BalK2O);
				UpdateSql = UpdateSql + ",RemovalP2O5=" + SQLiteRealString.ToSQLiteRealString(dbObj.RemovalP2O5);
				UpdateSql = UpdateSql + ",RemovalK2O=" + SQLiteRealString.ToSQLiteRealString(dbObj.RemovalK2O);
				UpdateSql = UpdateSql + ",SoilTestP=" + SQLiteRealString.ToSQLiteRealString(dbObj.SoilTestP);
				UpdateSql = UpdateSql + ",SoilTestPraw=" + SQLiteRealString.ToSQLiteRealString(dbObj.SoilTestPraw);
				UpdateSql = UpdateSql + ",SoilTestK=" + SQLiteRealString.ToSQLiteRealString(dbObj.SoilTestK);
				UpdateSql = UpdateSql + ",ManureAppsP2O5=" + SQLiteRealString.ToSQLiteRealString(dbObj.ManureAppsP2O5);
				UpdateSql = UpdateSql + ",ManureAppsK2O=" + SQLiteRealString.ToSQLiteRealString(dbObj.ManureAppsK2O);
				UpdateSql = UpdateSql + ",FertAppsP2O5=" + SQLiteRealString.ToSQLiteRealString(dbObj.FertAppsP2O5);
				UpdateSql = UpdateSql + ",FertAppsK2O=" + SQLiteRealString.ToSQLiteRealString(dbObj.FertAppsK2O);
				UpdateSql = UpdateSql + ",InvalidModel=" + dbObj.InvalidModel.ToString();
				UpdateSql = UpdateSql + ",ModelUpdateDate='" + dbObj.ModelUpdateDate.Replace("'", "''") + "'";
				// The row is picked only by ID, so the record's ID must match the stored row it is
				// meant to overwrite.
				UpdateSql = UpdateSql + " WHERE (" + "ID='" + dbObj.ID.ToString() + "');";
			}
			catch
			{
				throw;
			}
			return UpdateSql;
		}

		#endregion

	  #region Delete

		/// <summary>
		/// Has no WHERE clause, so running it removes every row in the table; unlike the other
		/// builders it ends without a semicolon.
		/// </summary>
		public static string getSqlDeleteAll()
		{
			return "DELETE FROM FieldPlans";
		}

		/// <summary>
		/// Casts without checking, so a non-FieldPlans argument throws InvalidCastException.
		/// </summary>
		public static string getSqlDeleteByID(object obj)
		{
			return getSqlDeleteByID((SnapPlus.DejaDAL.FieldPlans)obj);
		}
		/// <summary>
		/// Unlike the insert and update builders, this one does not call Validate; it needs only
		/// the record's ID.
		/// </summary>
		public static string getSqlDeleteByID(SnapPlus.DejaDAL.FieldPlans dbObj)
		{
			string DeleteSql = "";
			try
			{
				// Removes at most the one row whose key equals the record's ID, and with
				// foreign-key enforcement on, SQLite then applies any actions that other tables
				// declare on FieldPlans.
				DeleteSql = "DELETE FROM FieldPlans WHERE (" + "ID='" + dbObj.ID.ToString() + "');";
			}
			catch
			{
				throw;
			}
			return DeleteSql;
		}

		#endregion

		#endregion

  }
}

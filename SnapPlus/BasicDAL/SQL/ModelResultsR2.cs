/*
 * Builds the SQLite statement text for the ModelResultsR2 table: its schema, a full-row select, an
 * ordering clause, insert-or-replace, updates and deletes. The constructor gathers the static
 * builders into a getSql instance, exposed through SqlItem, so callers can reach them without
 * naming this class. Every builder that takes a record reads its values from a
 * SnapPlus.BasicDAL.ModelResultsR2 object, a different type with the same short name. The insert
 * and update builders call that object's Validate before reading any value. Nothing runs against a
 * database here; each method only returns a string.
 */
using System;
using System.Collections.Generic;
using SnapPlus.Abstract;
using SnapPlus.Utility;
using SnapPlus.SQL;

namespace SnapPlus.BasicDAL.SQL
{
    #region Serializable DB Class - ModelResultsR2

    /// <summary>
    /// Holds no row data itself. Its only instance state is the getSql bundle assembled in the
    /// constructor, and every SQL builder is static.
    /// </summary>
    public class ModelResultsR2
    {
        /// <summary>
        /// Backing field for SqlItem. The constructor sets it, and the public setter can replace
        /// it.
        /// </summary>
        private getSql _sqlItem;

        /// <summary>
        /// Method groups are assigned to the getSql members, so the delegate types declared on
        /// getSql decide which overload each member binds to.
        /// </summary>
        public ModelResultsR2()
        {
            getSql sqlItem = new getSql();

            // CommandText is a property, not a method, so its string value is stored here instead
            // of a delegate.
            sqlItem.CommandText = CommandText;
            sqlItem.Create = getSqlCreate;
            sqlItem.OrderBy = getSqlOrderBy;
            sqlItem.DeleteAll = getSqlDeleteAll;
            sqlItem.DeleteAllByID = getSqlDeleteByID;
            sqlItem.Insert = getSqlInsert;
            sqlItem.UpdateWhere = getSqlUpdateWhere;
            sqlItem.UpdateByID = getSqlUpdateByID;

            SqlItem = sqlItem;
        }

        #region Public Properties

        public getSql SqlItem
        {
            get { return _sqlItem; }
            set { _sqlItem = value; }
        }
        #endregion

        #region Public Methods

        /// <summary>
        /// Full select with no WHERE or ORDER BY. getSqlOrderBy returns a separate clause to add
        /// after it.
        /// </summary>
        public static string CommandText
        {
            get { return "SELECT * FROM ModelResultsR2"; }
        }

        /// <summary>
        /// CREATE TABLE IF NOT EXISTS makes this a no-op on a database that already has the table,
        /// so column changes made here never reach an existing table.
        /// </summary>
        public static string getSqlCreate()
        {
            string cmdText = "";
            cmdText += "CREATE TABLE IF NOT EXISTS ModelResultsR2 (";
            cmdText += "    ID				Guid,";
            // The three link columns are required. ID itself is constrained only as the primary
            // key.
            cmdText += "farmID			Guid Not Null,";
            cmdText += "fieldID			Guid Not Null,";
            cmdText += "cropYearID		Guid Not Null,";
            cmdText += "cropYear		Integer 	Not Null Default '0',";
            // Each measure column is a Real with a default of -9999. The default applies only to
            // inserts that leave the column out, and the insert builders below always supply every
            // column.
            cmdText += "FrostFreeCN				Real		Default '-9999',";
            cmdText += "FallCN					Real		Default '-9999',";
            cmdText += "SpringCN				Real		Default '-9999',";
            cmdText += "SummerCN				Real		Default '-9999',";
            cmdText += "SoilLoss				Real		Default '-9999',";
            cmdText += "SedDeliveryTotal		Real		Default '-9999',";
            cmdText += "SedDeliveryClay			Real		Default '-9999',";
            cmdText += "SedDeliverySilt			Real		Default '-9999',";
            cmdText += "SedDeliverySand			Real		Default '-9999',";
            cmdText += "SedDeliverySmallAgg		Real		Default '-9999',";
            cmdText += "SedDeliveryLargeAgg		Real		Default '-9999',";
            cmdText += "FallSurfaceCover		Real		Default '-9999',";
            cmdText += "SpringSurfaceCover		Real		Default '-9999',";
            cmdText += "SummerSurfaceCover		Real		Default '-9999',";
            cmdText += "FallCanopyCover			Real		Default '-9999',";
            cmdText += "SpringCanopyCover		Real		Default '-9999',";
            cmdText += "SummerCanopyCover		Real		Default '-9999',";
            cmdText += "SpringSurfaceResidueCover		Real		Default '-9999',";
            // Booleans are stored as integers. The builders write 1 or 0 through Convert.ToInt32.
            cmdText += "InvalidModel			Boolean		Default '1',";
            cmdText += "ModelUpdateDate			Text		Not Null Default '1980-01-01',";
            cmdText += "SoilSymbol		    	Text		Default '',";
            // Deleting a field or crop year row removes its ModelResultsR2 rows through the
            // cascades, but the farm link has no ON DELETE action. SQLite enforces these keys only
            // when foreign-key support is switched on for the connection.
            cmdText += "CONSTRAINT pk_ID			PRIMARY KEY (ID),";
            cmdText += "CONSTRAINT fk_farmID		FOREIGN KEY (farmID)	REFERENCES Farms(ID),";
            cmdText += "CONSTRAINT fk_fieldID		FOREIGN KEY (fieldID)	REFERENCES Fields(ID)	ON DELETE CASCADE,";
            cmdText += "CONSTRAINT fk_cropYearID	FOREIGN KEY (cropYearID) REFERENCES CropYears(ID) ON DELETE CASCADE)";
            cmdText += ";";

            return cmdText;

        }

        /// <summary>
        /// Returns just the clause with no leading space, so joining it to CommandText needs a
        /// separator. Rows with equal cropYear come back in no set order.
        /// </summary>
        public static string getSqlOrderBy()
        {
            return "ORDER BY cropYear";
        }

        /// <summary>
        /// Dispatches on the exact runtime type, either a single record or a List of records.
        /// Subclasses and any other type fall through and yield an empty string, and a null
        /// argument throws at GetType.
        /// </summary>
        public static string getSqlInsert(object obj)
        {
            string s = "";
            Type objType = obj.GetType();

            if (objType.Equals(typeof(SnapPlus.BasicDAL.ModelResultsR2)))
            {
                // The cast selects the typed single-record overload at compile time, so this does
                // not recurse into the object overload.
                s = getSqlInsert((SnapPlus.BasicDAL.ModelResultsR2)obj);
            }
            else if (objType.Equals(typeof(System.Collections.Generic.List<SnapPlus.BasicDAL.ModelResultsR2>)))
            {
                s = getSqlInsert((System.Collections.Generic.List<SnapPlus.BasicDAL.ModelResultsR2>)obj);
            }

            return s;
        }

        /// <summary>
        /// Concatenates one INSERT OR REPLACE per record, each with its own semicolon, into a
        /// single batch. An empty list gives an empty string, and a null list throws at Count.
        /// </summary>
        public static string getSqlInsert(List<SnapPlus.BasicDAL.ModelResultsR2> dbObjs)
        {
            // Sets only the starting capacity: 200 characters, or 2048 when there are more than
            // 200 records. The builder grows past it as needed, so the figure affects allocations,
            // not output.
            int cnt = 200;
            if (dbObjs.Count > 200) cnt = 2048;
            System.Text.StringBuilder s = new System.Text.StringBuilder("", cnt);

            foreach (SnapPlus.BasicDAL.ModelResultsR2 dbObj in dbObjs)
            {
                // Calls the two-argument overload, passing each record's IsDirty flag.
                s.Append(getSqlInsert(dbObj, dbObj.IsDirty));
            }

            return s.ToString();
        }


        /// <summary>
        /// Lists all 26 columns and gives the VALUES in the same order. A new column has to go into
        /// the column list and the value list together, in both insert builders, and into both
        /// update builders.
        /// </summary>
        public static string getSqlInsert(SnapPlus.BasicDAL.ModelResultsR2 dbObj)
        {
            // Validate all database properties prior to getSqlInsert;
            string cmdText = "";
            // Validate runs before any value is read. An exception from it leaves no statement
            // built.
            dbObj.Validate();

            try
            {
                // INSERT OR REPLACE makes this an upsert in SQLite. When ID matches an existing
                // row, that row is deleted and the new one inserted, so no column keeps its old
                // value.
                cmdText = "INSERT OR REPLACE INTO ModelResultsR2";
                cmdText += " (ID,farmID,fieldID,cropYearID,cropYear,FrostFreeCN,FallCN,SpringCN,SummerCN,SoilLoss,SedDeliveryTotal,SedDeliveryClay,SedDeliverySilt,SedDeliverySand,SedDeliverySmallAgg,SedDeliveryLargeAgg,FallSurfaceCover,SpringSurfaceCover,SummerSurfaceCover,FallCanopyCover,SpringCanopyCover,SummerCanopyCover,SpringSurfaceResidueCover,InvalidModel,ModelUpdateDate,SoilSymbol)";
                cmdText += " VALUES (";
                // Guids are written as quoted text in the default hyphenated ToString form.
                // cropYear goes in unquoted as an integer.
                cmdText += " '" + dbObj.ID.ToString() + "'";
                cmdText += ",'" + dbObj.farmID.ToString() + "'";
                cmdText += ",'" + dbObj.fieldID.ToString() + "'";
                cmdText += ",'" + dbObj.cropYearID.ToString() + "'";
                cmdText += "," + dbObj.cropYear.ToString();
				cmdText += "," + dbObj.FrostFreeCN.ToSQLiteRealString();
				cmdText += "," + dbObj.FallCN.ToSQLiteRealString();
				cmdText += "," + dbObj.SpringCN.ToSQLiteRealString();
				cmdText += "," + dbObj.SummerCN.ToSQLiteRealString();
				cmdText += "," + dbObj.SoilLoss.ToSQLiteRealString();
				cmdText += "," + dbObj.SedDeliveryTotal.ToSQLiteRealString();
				cmdText += "," + dbObj.SedDeliveryClay.ToSQLiteRealString();
				cmdText += "," + dbObj.SedDeliverySilt.ToSQLiteRealString();
				cmdText += "," + dbObj.SedDeliverySand.ToSQLiteRealString();
				cmdText += "," + dbObj.SedDeliverySmallAgg.ToSQLiteRealString();
				cmdText += "," + dbObj.SedDeliveryLargeAgg.ToSQLiteRealString();
				cmdText += "," + dbObj.FallSurfaceCover.ToSQLiteRealString();
				cmdText += "," + dbObj.SpringSurfaceCover.ToSQLiteRealString();
				cmdText += "," + dbObj.SummerSurfaceCover.ToSQLiteRealString();
				cmdText += "," + dbObj.FallCanopyCover.ToSQLiteRealString();
				cmdText += "," + dbObj.SpringCanopyCover.ToSQLiteRealString();
				cmdText += "," + dbObj.SummerCanopyCover.ToSQLiteRealString();
				cmdText += "," + dbObj.SpringSurfaceResidueCover.ToSQLiteRealString();
                // true becomes 1 and false becomes 0.
                cmdText += "," + Convert.ToInt32(dbObj.InvalidModel).ToString();
                // Single quotes inside the text are doubled for SQL literals, so a'b is written as
                // 'a''b'. A null ModelUpdateDate or SoilSymbol throws at Replace.
                cmdText += ",'" + dbObj.ModelUpdateDate.Replace("'", "''") + "'";
                cmdText += ",'" + dbObj.SoilSymbol.Replace("'", "''") + "'";
                cmdText += ")";
                cmdText += ";";
            }
            catch { throw; }

            return cmdText;
        }

        /// <summary>
        /// The list builder calls this form with each record's IsDirty flag. Its statement uses the
        /// same column order as the one-argument overload.
        /// </summary>
        public static string getSqlInsert(SnapPlus.BasicDAL.ModelResultsR2 dbObj, Boolean IsDirty)
        {
            // Validate all database properties prior to getSqlInsert;
            string cmdText = "";
            dbObj.Validate();

            try
            {
                cmdText = "INSERT OR REPLACE INTO ModelResultsR2";
                cmdText += " (ID,farmID,fieldID,cropYearID,cropYear,FrostFreeCN,FallCN,SpringCN,SummerCN,SoilLoss,SedDeliveryTotal,SedDeliveryClay,SedDeliverySilt,SedDeliverySand,SedDeliverySmallAgg,SedDeliveryLargeAgg,FallSurfaceCover,SpringSurfaceCover,SummerSurfaceCover,FallCanopyCover,SpringCanopyCover,SummerCanopyCover,SpringSurfaceResidueCover,InvalidModel,ModelUpdateDate,SoilSymbol)";
                cmdText += " VALUES (";
                cmdText += " '" + dbObj.ID.ToString() + "'";
                cmdText += ",'" + dbObj.farmID.ToString() + "'";
                cmdText += ",'" + dbObj.fieldID.ToString() + "'";
                cmdText += ",'" + dbObj.cropYearID.ToString() + "'";
                cmdText += "," + dbObj.cropYear.ToString();
				cmdText += "," + dbObj.FrostFreeCN.ToSQLiteRealString();
				cmdText += "," + dbObj.FallCN.ToSQLiteRealString();
				cmdText += "," + dbObj.SpringCN.ToSQLiteRealString();
				cmdText += "," + dbObj.SummerCN.ToSQLiteRealString();
				cmdText += "," + dbObj.SoilLoss.ToSQLiteRealString();
				cmdText += "," + dbObj.SedDeliveryTotal.ToSQLiteRealString();
				cmdText += "," + dbObj.SedDeliveryClay.ToSQLiteRealString();
				cmdText += "," + dbObj.SedDeliverySilt.ToSQLiteRealString();
				cmdText += "," + dbObj.SedDeliverySand.ToSQLiteRealString();
				cmdText += "," + dbObj.SedDeliverySmallAgg.ToSQLiteRealString();
				cmdText += "," + dbObj.SedDeliveryLargeAgg.ToSQLiteRealString();
				cmdText += "," + dbObj.FallSurfaceCover.ToSQLiteRealString();
				cmdText += "," + dbObj.SpringSurfaceCover.ToSQLiteRealString();
				cmdText += "," + dbObj.SummerSurfaceCover.ToSQLiteRealString();
				cmdText += "," + dbObj.FallCanopyCover.ToSQLiteRealString();
				cmdText += "," + dbObj.SpringCanopyCover.ToSQLiteRealString();
				cmdText += "," + dbObj.SummerCanopyCover.ToSQLiteRealString();
				cmdText += "," + dbObj.SpringSurfaceResidueCover.ToSQLiteRealString();
                cmdText += "," + Convert.ToInt32(dbObj.InvalidModel).ToString();
                cmdText += ",'" + dbObj.ModelUpdateDate.Replace("'", "''") + "'";
                cmdText += ",'" + dbObj.SoilSymbol.Replace("'", "''") + "'";
                cmdText += ")";
                cmdText += ";";
             }
            catch { throw; }

            return cmdText;
        }


        /// <summary>
        /// Casts and forwards the record. A value of another type throws InvalidCastException.
        /// </summary>
        public static string getSqlUpdateWhere(object obj, String WhereSql)
        {
            return getSqlUpdateWhere((SnapPlus.BasicDAL.ModelResultsR2)obj, WhereSql);
        }

        /// <summary>
        /// Sets every column except ID. The WHERE text is used as given and can match any number of
        /// rows.
        /// </summary>
        public static string getSqlUpdateWhere(SnapPlus.BasicDAL.ModelResultsR2 dbObj, String WhereSql)
        {
            string cmdText = "";
            dbObj.Validate();

            // Handles three cases. Blank text targets this record's ID. Text without the word
            // where, checked case-insensitively, gets a WHERE prefix, so "cropYear=2020" becomes
            // "WHERE cropYear=2020". Text that already contains where anywhere, even inside a
            // column name or a value, is left as it is. A null WhereSql throws at Trim.
            WhereSql = WhereSql.Trim();
            if (WhereSql.Length == 0) WhereSql = "WHERE (ID='" + dbObj.ID.ToString() + "');";
            else if (!WhereSql.ToLower().Contains("where")) WhereSql = "WHERE " + WhereSql;
            // Adds the space that separates the SET list from the condition, plus the closing
            // semicolon. For "cropYear=2020" the tail becomes " WHERE cropYear=2020;".
            WhereSql = " " + WhereSql + ";";

            try
            {
                cmdText = "UPDATE ModelResultsR2 SET ";
                cmdText = cmdText + " farmID='" + dbObj.farmID.ToString() + "'";
                cmdText = cmdText + ",fieldID='" + dbObj.fieldID.ToString() + "'";
                cmdText = cmdText + ",cropYearID='" + dbObj.cropYearID.ToString() + "'";
                cmdText = cmdText + ",cropYear=" + dbObj.cropYear.ToString();
                // These values are formatted with ToSQLiteRealString, as in the insert
                // builders.
                cmdText = cmdText + ",FrostFreeCN=" + dbObj.FrostFreeCN.ToSQLiteRealString();
                cmdText = cmdText + ",FallCN=" + dbObj.FallCN.ToSQLiteRealString();
                cmdText = cmdText + ",SpringCN=" + dbObj.SpringCN.ToSQLiteRealString();
                cmdText = cmdText + ",SummerCN=" + dbObj.SummerCN.ToSQLiteRealString();
                cmdText = cmdText + ",SoilLoss=" + dbObj.SoilLoss.ToSQLiteRealString();
                cmdText = cmdText + ",SedDeliveryTotal=" + dbObj.SedDeliveryTotal.ToSQLiteRealString();
                cmdText = cmdText + ",SedDeliveryClay=" + dbObj.SedDeliveryClay.ToSQLiteRealString();
                cmdText = cmdText + ",SedDeliverySilt=" + dbObj.SedDeliverySilt.ToSQLiteRealString();
                cmdText = cmdText + ",SedDeliverySand=" + dbObj.SedDeliverySand.ToSQLiteRealString();
                cmdText = cmdText + ",SedDeliverySmallAgg=" + dbObj.SedDeliverySmallAgg.ToSQLiteRealString();
                cmdText = cmdText + ",SedDeliveryLargeAgg=" + dbObj.SedDeliveryLargeAgg.ToSQLiteRealString();
                cmdText = cmdText + ",FallSurfaceCover=" + dbObj.FallSurfaceCover.ToSQLiteRealString();
                cmdText = cmdText + ",SpringSurfaceCover=" + dbObj.SpringSurfaceCover.ToSQLiteRealString();
                cmdText = cmdText + ",SummerSurfaceCover=" + dbObj.SummerSurfaceCover.ToSQLiteRealString();
                cmdText = cmdText + ",FallCanopyCover=" + dbObj.FallCanopyCover.ToSQLiteRealString();
                cmdText = cmdText + ",SpringCanopyCover=" + dbObj.SpringCanopyCover.ToSQLiteRealString();
                cmdText = cmdText + ",SummerCanopyCover=" + dbObj.SummerCanopyCover.ToSQLiteRealString();
                cmdText = cmdText + ",SpringSurfaceResidueCover=" + dbObj.SpringSurfaceResidueCover.ToSQLiteRealString();
                cmdText = cmdText + ",InvalidModel=" + Convert.ToInt32(dbObj.InvalidModel).ToString();
                cmdText = cmdText + ",ModelUpdateDate='" + dbObj.ModelUpdateDate.Replace("'", "''") + "'";
                cmdText = cmdText + ",SoilSymbol='" + dbObj.SoilSymbol.Replace("'", "''") + "'";
                // Appended last, so the condition follows the final SET assignment.
                cmdText = cmdText + WhereSql;
            }
            catch { throw; }

            return cmdText;
        }

        public static string getSqlUpdateByID(object obj)
        {
            return getSqlUpdateByID((SnapPlus.BasicDAL.ModelResultsR2)obj);
        }

        /// <summary>
        /// Uses the same SET list as getSqlUpdateWhere but is fixed to the record's own ID. If no
        /// row has that ID, SQLite updates nothing and reports no error, whereas the insert
        /// builders would add the row.
        /// </summary>
        public static string getSqlUpdateByID(SnapPlus.BasicDAL.ModelResultsR2 dbObj)
        {
            string cmdText = "";
            dbObj.Validate();

            try
            {
                cmdText = "UPDATE ModelResultsR2 SET ";
                cmdText = cmdText + " farmID='" + dbObj.farmID.ToString() + "'";
                cmdText = cmdText + ",fieldID='" + dbObj.fieldID.ToString() + "'";
                cmdText = cmdText + ",cropYearID='" + dbObj.cropYearID.ToString() + "'";
                cmdText = cmdText + ",cropYear=" + dbObj.cropYear.ToString();
                cmdText = cmdText + ",FrostFreeCN=" + dbObj.FrostFreeCN.ToSQLiteRealString();
                cmdText = cmdText + ",FallCN=" + dbObj.FallCN.ToSQLiteRealString();
                cmdText = cmdText + ",SpringCN=" + dbObj.SpringCN.ToSQLiteRealString();
                cmdText = cmdText + ",SummerCN=" + dbObj.SummerCN.ToSQLiteRealString();
                cmdText = cmdText + ",SoilLoss=" + dbObj.SoilLoss.ToSQLiteRealString();
                cmdText = cmdText + ",SedDeliveryTotal=" + dbObj.SedDeliveryTotal.ToSQLiteRealString();
                cmdText = cmdText + ",SedDeliveryClay=" + dbObj.SedDeliveryClay.ToSQLiteRealString();
                cmdText = cmdText + ",SedDeliverySilt=" + dbObj.SedDeliverySilt.ToSQLiteRealString();
                cmdText = cmdText + ",SedDeliverySand=" + dbObj.SedDeliverySand.ToSQLiteRealString();
                cmdText = cmdText + ",SedDeliverySmallAgg=" + dbObj.SedDeliverySmallAgg.ToSQLiteRealString();
                cmdText = cmdText + ",SedDeliveryLargeAgg=" + dbObj.SedDeliveryLargeAgg.ToSQLiteRealString();
                cmdText = cmdText + ",FallSurfaceCover=" + dbObj.FallSurfaceCover.ToSQLiteRealString();
                cmdText = cmdText + ",SpringSurfaceCover=" + dbObj.SpringSurfaceCover.ToSQLiteRealString();
                cmdText = cmdText + ",SummerSurfaceCover=" + dbObj.SummerSurfaceCover.ToSQLiteRealString();
                cmdText = cmdText + ",FallCanopyCover=" + dbObj.FallCanopyCover.ToSQLiteRealString();
                cmdText = cmdText + ",SpringCanopyCover=" + dbObj.SpringCanopyCover.ToSQLiteRealString();
                cmdText = cmdText + ",SummerCanopyCover=" + dbObj.SummerCanopyCover.ToSQLiteRealString();
                cmdText = cmdText + ",SpringSurfaceResidueCover=" + dbObj.SpringSurfaceResidueCover.ToSQLiteRealString();
                cmdText = cmdText + ",InvalidModel=" + Convert.ToInt32(dbObj.InvalidModel).ToString();
                cmdText = cmdText + ",ModelUpdateDate='" + dbObj.ModelUpdateDate.Replace("'", "''") + "'";
                cmdText = cmdText + ",SoilSymbol='" + dbObj.SoilSymbol.Replace("'", "''") + "'";
                // ID only selects the row and is never rewritten.
                cmdText = cmdText + " WHERE (ID='" + dbObj.ID.ToString() + "');";
            }
            catch { throw; }

            return cmdText;
        }

        /// <summary>
        /// Returns a DELETE with no condition and no trailing semicolon, so running it removes
        /// every row in the table.
        /// </summary>
        public static string getSqlDeleteAll()
        {
            return "DELETE FROM ModelResultsR2";
        }

        /// <summary>
        /// Casts and forwards the record. A null passes the cast and fails only when ID is read.
        /// </summary>
        public static string getSqlDeleteByID(object obj)
        {
            return getSqlDeleteByID((SnapPlus.BasicDAL.ModelResultsR2)obj);
        }

        /// <summary>
        /// Reads only ID and does not call Validate, so a record that would fail validation can
        /// still be deleted by ID.
        /// </summary>
        public static string getSqlDeleteByID(SnapPlus.BasicDAL.ModelResultsR2 dbObj)
        {
            string cmdText = "";

            try
            {
                cmdText = "DELETE FROM ModelResultsR2 WHERE (ID='" + dbObj.ID.ToString() + "');";
            }
            catch { throw; }

            return cmdText;
        }

        #endregion
    }
    #endregion
}

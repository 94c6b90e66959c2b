/*
 * Builds the SQLite statements for the RotationData table, which holds one row per year of a
 * rotation, as plain strings: the table definition, a SELECT, an ORDER BY fragment, INSERT OR
 * REPLACE, two UPDATE forms and two DELETE forms. Each builder is static and only returns text.
 * The constructor packs references to them into one getSql object so the table's SQL travels as a
 * single value. Object-typed overloads cast and pass the work to the typed overloads, and insert
 * and update call Validate on the row before reading its fields.
 */
using System;
using System.Collections.Generic;
using System.Data.SQLite;
using System.Text;

namespace SnapPlus.BasicDAL.SQL
{
    /// <summary>
    /// An instance exists only to carry SqlItem; the builders are static and can also be called on
    /// their own.
    /// </summary>
    public class RotationData
    {
        getSql _sqlItem;
        public RotationData()
        {
            // Each member of item stores a reference to a builder and does not call it; the
            // overload bound depends on that member's delegate type.
            getSql item = new getSql();
            item.CommandText = CommandText;
            item.Create = getSqlCreate;
            item.OrderBy = getSqlOrderBy;
            item.DeleteAll = getSqlDeleteAll;
            item.DeleteAllByID = getSqlDeleteByID;
            item.Insert = getSqlInsert;
            item.UpdateWhere = getSqlUpdateWhere;
            item.UpdateByID = getSqlUpdateByID;
            SqlItem = item;
        }

        public getSql SqlItem
        {
            get { return _sqlItem; }
            set { _sqlItem = value; }
        }

        public static string CommandText
        {
            // The ORDER BY fragment comes separately from getSqlOrderBy.
            get { return "SELECT * FROM RotationData"; }
        }

        public static string getSqlCreate()
        {
            string SQLText = "";
            // SQLite accepts Guid and Boolean as declared type names. The rotationID key cascades
            // deletes from Rotations when foreign keys are enabled on the connection, while farmID
            // has no delete action.
            SQLText += "CREATE TABLE IF NOT EXISTS RotationData (";
            SQLText += "    ID\t\t\t\tGuid,";
            SQLText += "farmID\t\t\tGuid Not Null,";
            SQLText += "rotationID\t\tGuid Not Null,";
            SQLText += "RotYear\t\t\tInteger\tNot Null,";
            SQLText += "Crop\t\t\tText,";
            SQLText += "YieldGoal\t\tText,";
            SQLText += "Tillage\t\t\tText,";
            SQLText += "Irrigated\t\tBoolean\t\tDefault '0',";
            SQLText += "CONSTRAINT pk_ID\t\t PRIMARY KEY (ID),";
            SQLText += "CONSTRAINT fk_farmID\t FOREIGN KEY (farmID)\t\tREFERENCES Farms(ID),";
            SQLText += "CONSTRAINT fk_rotationID FOREIGN KEY (rotationID)\tREFERENCES Rotations(ID)\tON DELETE CASCADE)";
            SQLText += ";";
            return SQLText;
        }

        public static string getSqlOrderBy()
        {
            string SQLText = "";
            // Rows sort by year, then by crop name. There is no leading space, so the caller must
            // add one when joining this to CommandText.
            SQLText += "ORDER BY RotYear,Crop";
            return SQLText;
        }

        public static string getSqlInsert(object obj)
        {
            string sql = "";

            System.Type type;
            // Only an exact RotationData or an exact List<RotationData> matches; anything else
            // returns "", and a null obj throws at GetType.
            type = obj.GetType();

            if (type.Equals(typeof(BasicDAL.RotationData)))
            {
                sql = getSqlInsert((BasicDAL.RotationData)obj);
            }
            else if (type.Equals(typeof(System.Collections.Generic.List<BasicDAL.RotationData>)))
            {
                sql = getSqlInsert((System.Collections.Generic.List<BasicDAL.RotationData>)obj);
            }
            return sql;
        }

        public static string getSqlInsert(List<BasicDAL.RotationData> dbObjs)
        {
            // Sets the starting capacity only: up to 200 rows start at 200 characters and larger
            // lists at 2048. The builder grows past either value as needed.
            int items = 200;
            if (dbObjs.Count > items)
                items = 2048;

            StringBuilder sb = new StringBuilder("", items);
            foreach (BasicDAL.RotationData dbObj in dbObjs)
            {
                // Each row adds one statement ending in ";", so the result is a script; an empty
                // list yields "".
                sb.Append(getSqlInsert(dbObj, dbObj.IsDirty));
            }
            return sb.ToString();
        }

        public static string getSqlInsert(BasicDAL.RotationData dbObj)
        {
            string SQLText = "";

            // Validate runs first, so if it throws, no SQL text is produced.
            dbObj.Validate();
            try
            {
                // On a clash with an existing ID, OR REPLACE replaces that row, so one statement
                // covers both new and edited rows.
                SQLText = "INSERT OR REPLACE INTO RotationData";
                SQLText += " (ID,farmID,rotationID,RotYear,Crop,YieldGoal,Tillage,Irrigated)";
                SQLText += " VALUES (";
                SQLText += " '" + dbObj.ID.ToString() + "'";
                SQLText += ",'" + dbObj.farmID.ToString() + "'";
                SQLText += ",'" + dbObj.rotationID.ToString() + "'";
                SQLText += "," + dbObj.RotYear.ToString();
                // Quotes are doubled so text stays inside its literal, e.g. it's becomes 'it''s';
                // a null Crop, YieldGoal or Tillage throws at Replace.
                SQLText += ",'" + dbObj.Crop.Replace("'", "''") + "'";
                SQLText += ",'" + dbObj.YieldGoal.Replace("'", "''") + "'";
                SQLText += ",'" + dbObj.Tillage.Replace("'", "''") + "'";
                // The bool is stored as 1 or 0, and RotYear above goes in unquoted as an integer.
                SQLText += "," + Convert.ToInt32(dbObj.Irrigated).ToString();
                SQLText += ");";

            }
            catch { throw; }

            return SQLText;
        }

        public static string getSqlInsert(BasicDAL.RotationData dbObj, bool IsDirty)
        {
            string SQLText = "";

            // Builds the same statement as the single-object overload; the list overload uses this
            // form for each row.
            dbObj.Validate();
            try
            {
                SQLText = "INSERT OR REPLACE INTO RotationData";
                SQLText += " (ID,farmID,rotationID,RotYear,Crop,YieldGoal,Tillage,Irrigated)";
                SQLText += " VALUES (";
                SQLText += " '" + dbObj.ID.ToString() + "'";
                SQLText += ",'" + dbObj.farmID.ToString() + "'";
                SQLText += ",'" + dbObj.rotationID.ToString() + "'";
                SQLText += "," + dbObj.RotYear.ToString();
                SQLText += ",'" + dbObj.Crop.Replace("'", "''") + "'";
                SQLText += ",'" + dbObj.YieldGoal.Replace("'", "''") + "'";
                SQLText += ",'" + dbObj.Tillage.Replace("'", "''") + "'";
                SQLText += "," + Convert.ToInt32(dbObj.Irrigated).ToString();
                SQLText += ");";

            }
            catch { throw; }

            return SQLText;
        }

        public static string getSqlUpdateWhere(object obj, string WhereSql)
        {
            // The cast throws InvalidCastException if obj is not a RotationData.
            return RotationData.getSqlUpdateWhere((BasicDAL.RotationData)obj, WhereSql);
        }

        public static string getSqlUpdateWhere(BasicDAL.RotationData dbObj, string WhereSql)
        {
            string SQLText = "";
            dbObj.Validate();

            // A blank clause becomes a match on this row's ID. Text without "where" in any case
            // gets WHERE in front, so "RotYear=2" becomes " WHERE RotYear=2;". Text that contains
            // "where" anywhere is kept as given. A null clause throws at Trim.
            WhereSql = WhereSql.Trim();
            if (WhereSql.Length == 0)
                WhereSql = "WHERE (ID='" + dbObj.ID.ToString() + "');";
            else if (!WhereSql.ToLower().Contains("where"))
                WhereSql = "WHERE " + WhereSql;

            WhereSql = " " + WhereSql + ";";

            try
            {
                SQLText = "UPDATE RotationData SET ";
                // ID is left out of the SET list, so the key never changes; all other columns are
                // overwritten.
                SQLText += " farmID='" + dbObj.farmID.ToString() + "'";
                SQLText += ",rotationID='" + dbObj.rotationID.ToString() + "'";
                SQLText += ",RotYear=" + dbObj.RotYear.ToString();
                SQLText += ",Crop='" + dbObj.Crop.Replace("'", "''") + "'";
                SQLText += ",YieldGoal='" + dbObj.YieldGoal.Replace("'", "''") + "'";
                SQLText += ",Tillage='" + dbObj.Tillage.Replace("'", "''") + "'";
                SQLText += ",Irrigated=" + Convert.ToInt32(dbObj.Irrigated).ToString();
                SQLText += WhereSql;
            }
            catch { throw; }

            return SQLText;
        }

        public static string getSqlUpdateByID(object obj)
        {
            return getSqlUpdateByID((BasicDAL.RotationData)obj);
        }

        public static string getSqlUpdateByID(BasicDAL.RotationData dbObj)
        {
            string SQLText = "";
            dbObj.Validate();

            try
            {
                // Sets the same columns as getSqlUpdateWhere but always limits the update to the
                // row with dbObj.ID.
                SQLText = "UPDATE RotationData SET ";
                SQLText += " farmID='" + dbObj.farmID.ToString() + "'";
                SQLText += ",rotationID='" + dbObj.rotationID.ToString() + "'";
                SQLText += ",RotYear=" + dbObj.RotYear.ToString();
                SQLText += ",Crop='" + dbObj.Crop.Replace("'", "''") + "'";
                SQLText += ",YieldGoal='" + dbObj.YieldGoal.Replace("'", "''") + "'";
                SQLText += ",Tillage='" + dbObj.Tillage.Replace("'", "''") + "'";
                SQLText += ",Irrigated=" + Convert.ToInt32(dbObj.Irrigated).ToString();
                SQLText += " WHERE (ID='" + dbObj.ID.ToString() + "');";
            }
            catch { throw; }

            return SQLText;
        }

        public static string getSqlDeleteAll()
        {
            string SQLText = "";
            // With no WHERE, every row goes; this string has no trailing ";".
            SQLText += "DELETE FROM RotationData";
            return SQLText;
        }

        public static string getSqlDeleteByID(object obj)
        {
            return getSqlDeleteByID((BasicDAL.RotationData)obj);
        }

        public static string getSqlDeleteByID(BasicDAL.RotationData dbObj)
        {
            string SQLText = "";
            try
            {
                // Reads only ID and skips Validate, so a row that fails validation can still be
                // deleted.
                SQLText = "DELETE FROM RotationData WHERE (ID='" + dbObj.ID.ToString() + "');";
            }
            catch { throw; }
            return SQLText;
        }
    }
}

/*
 * Generates the SQLite statements for the RotationCropData table, whose rows are keyed by ID and
 * carry a rotation year, crop, yield goal, tillage and irrigation flag. Static builders validate a
 * SnapPlus.SharedDAL.RotationCropData entity and write its values as literals. Text has its quotes
 * doubled, and Irrigated is written as 1 or 0. The constructor wraps the builders in a getSql
 * record that SQLookup registers under the entity type. The object-typed overloads forward to the
 * typed ones.
 */
using System;
using System.Text;
using System.Collections.Generic;

using SnapPlus.SQL;
using SnapPlus;

namespace SnapPlus.SharedDAL.SQL
{
    public class RotationCropData
    {
        private getSql _sqlItem;
        
        /// <summary>
        /// When the method groups are bound, the compiler picks the object overloads wherever a
        /// getSql field type takes an object argument.
        /// </summary>
        public RotationCropData()
        {
            getSql newItem = new getSql();
            newItem.CommandText = CommandText;
            newItem.Create = getSqlCreate;
            newItem.OrderBy = getSqlOrderBy;
            newItem.DeleteAll = getSqlDeleteAll;
            newItem.DeleteAllByID = getSqlDeleteByID;
            newItem.Insert = getSqlInsert;
            newItem.UpdateWhere = getSqlUpdateWhere;
            newItem.UpdateByID = getSqlUpdateByID;
            SqlItem = newItem;
        }
        
        #region Properties

        /// <summary>
        /// Because getSql is a struct value, the getter returns a copy of the stored bundle.
        /// </summary>
        public getSql SqlItem
        {
            get { return _sqlItem; }
            set { _sqlItem = value; }
        }
        
        public static string CommandText
        {
            get { return "SELECT * FROM RotationCropData"; }
        }

        #endregion
        
        #region Methods

        #region SQL

        /// <summary>
        /// The foreign key cascades from RotationNames. RotationApplications references this
        /// table's ID with its own cascade, so under SQLite foreign key enforcement, deleting a row
        /// here also removes its applications.
        /// </summary>
        public static string getSqlCreate()
        {
            string sql = "";
            sql = sql + "CREATE TABLE IF NOT EXISTS RotationCropData (";
            sql = sql + "    ID				Guid,";
            sql = sql + "farmID			Guid Not Null,";
            sql = sql + "rotationID		Guid Not Null,";
            sql = sql + "RotYear			Integer	Not Null,";
            sql = sql + "Crop			Text,";
            sql = sql + "YieldGoal		Text,";
            sql = sql + "Tillage			Text,";
            // SQLite accepts Boolean as a declared type; the insert and update builders store 1 or
            // 0 here.
            sql = sql + "Irrigated		Boolean		Default '0',";
            sql = sql + "CONSTRAINT pk_ID		 PRIMARY KEY (ID),";
	        sql = sql + "CONSTRAINT fk_rotationID FOREIGN KEY (rotationID)	REFERENCES RotationNames(ID)	ON DELETE CASCADE)";
            sql = sql + ";";
            return sql;
        }
       
        /// <summary>
        /// Sorts by year number first, then by Crop text within the same year.
        /// </summary>
        public static string getSqlOrderBy()
        {
            string sql = "";
            sql = sql + "ORDER BY RotYear,Crop";
            return sql;
        }

        #region SQL INSERT

        /// <summary>
        /// Only an exact match on the entity type or on a List of it produces SQL. Anything else
        /// returns an empty string, and null throws at GetType.
        /// </summary>
        public static string getSqlInsert(object obj)
        {
            string sql = "";
            Type objType = obj.GetType();
            if (objType.Equals(typeof(SnapPlus.SharedDAL.RotationCropData)))
            {
                sql = getSqlInsert((SnapPlus.SharedDAL.RotationCropData)obj);
            }
            else if (objType.Equals(typeof(List<SnapPlus.SharedDAL.RotationCropData>)))
            {
                sql = getSqlInsert((List<SnapPlus.SharedDAL.RotationCropData>)obj);
            }
            return sql;
        }
        
        /// <summary>
        /// Concatenates per-item statements that each end in a semicolon, so an empty list gives an
        /// empty string. The capacity is only an initial size hint.
        /// </summary>
        public static string getSqlInsert(List<SnapPlus.SharedDAL.RotationCropData> dbObjs)
        {
            int capacity = 200;
            if (dbObjs.Count > 200) capacity = 2048;
            StringBuilder sql = new StringBuilder("", capacity);
            foreach (SnapPlus.SharedDAL.RotationCropData dbObj in dbObjs)
            {
                sql.Append(getSqlInsert(dbObj,dbObj.IsDirty));
            }
            return sql.ToString();
        }
        
		/// <summary>
		/// Validate runs first, so invalid data throws before any SQL exists. INSERT OR REPLACE
		/// overwrites any row that shares the ID.
		/// </summary>
		public static string getSqlInsert(SnapPlus.SharedDAL.RotationCropData dbObj)
        {
            string sql = "";
			dbObj.Validate();
            try
            {
                sql = "INSERT OR REPLACE INTO RotationCropData";
                sql = sql + " (ID,farmID,rotationID,RotYear,Crop,YieldGoal,Tillage,Irrigated)";
                sql = sql + " VALUES (";
                sql = sql + " '" + dbObj.ID.ToString() + "'";
                sql = sql + ",'" + dbObj.farmID.ToString() + "'";
                sql = sql + ",'" + dbObj.rotationID.ToString() + "'";
                // RotYear is an integer and goes in unquoted.
                sql = sql + "," + dbObj.RotYear.ToString();
                sql = sql + ",'" + dbObj.Crop.Replace("'","''") + "'";
                sql = sql + ",'" + dbObj.YieldGoal.Replace("'","''") + "'";
                sql = sql + ",'" + dbObj.Tillage.Replace("'","''") + "'";
                // Convert.ToInt32 on a bool gives 1 for true and 0 for false, so an irrigated row
                // is written with a trailing ,1.
                sql = sql + "," + Convert.ToInt32(dbObj.Irrigated).ToString();
                sql = sql + ")";
                sql = sql + ";";
            }
            catch
            { throw; }
            return sql;
        }

		/// <summary>
		/// Builds the same statement as the single-argument overload and is the form the list
		/// overload calls.
		/// </summary>
		public static string getSqlInsert(SnapPlus.SharedDAL.RotationCropData dbObj, bool IsDirty)
        {
            string sql = "";
			dbObj.Validate();
            try
            {
                sql = "INSERT OR REPLACE INTO RotationCropData";
                sql = sql + " (ID,farmID,rotationID,RotYear,Crop,YieldGoal,Tillage,Irrigated)";
                sql = sql + " VALUES (";
                sql = sql + " '" + dbObj.ID.ToString() + "'";
                sql = sql + ",'" + dbObj.farmID.ToString() + "'";
                sql = sql + ",'" + dbObj.rotationID.ToString() + "'";
                sql = sql + "," + dbObj.RotYear.ToString();
                sql = sql + ",'" + dbObj.Crop.Replace("'","''") + "'";
                sql = sql + ",'" + dbObj.YieldGoal.Replace("'","''") + "'";
                sql = sql + ",'" + dbObj.Tillage.Replace("'","''") + "'";
                sql = sql + "," + Convert.ToInt32(dbObj.Irrigated).ToString();
                sql = sql + ")";
                sql = sql + ";";
            }
            catch
            { throw; }
            return sql;
        }

        #endregion SQL INSERT


        #region SQL UPDATE

        public static string getSqlUpdateWhere(object obj,string WhereSql)
        {
            return getSqlUpdateWhere((SnapPlus.SharedDAL.RotationCropData)obj,WhereSql);
        }
        
		/// <summary>
		/// Empty where text becomes a match on the entity's ID. Text that lacks "where" in any
		/// letter case gets a WHERE prefix; for example, "RotYear=2" becomes " WHERE RotYear=2;".
		/// The text is appended verbatim, so it must already be valid SQL.
		/// </summary>
		public static string getSqlUpdateWhere(SnapPlus.SharedDAL.RotationCropData dbObj,string WhereSql)
        {
            string sql = "";
			dbObj.Validate();
			WhereSql = WhereSql.Trim();
			if (WhereSql.Length == 0)
			{
				WhereSql = "WHERE (ID='" + dbObj.ID.ToString() + "');";
			}
			else
			{
				if (!WhereSql.ToLower().Contains("where")) WhereSql = "WHERE " + WhereSql; 
			}
			WhereSql = " " + WhereSql + ";";
            try
            {
                // ID is left out of SET, so updates never rewrite the key.
                sql = "UPDATE RotationCropData SET ";
                sql = sql + " farmID='" + dbObj.farmID.ToString() + "'";
                sql = sql + ",rotationID='" + dbObj.rotationID.ToString() + "'";
                sql = sql + ",RotYear=" + dbObj.RotYear.ToString();
                sql = sql + ",Crop='" + dbObj.Crop.Replace("'","''") + "'";
                sql = sql + ",YieldGoal='" + dbObj.YieldGoal.Replace("'","''") + "'";
                sql = sql + ",Tillage='" + dbObj.Tillage.Replace("'","''") + "'";
                sql = sql + ",Irrigated=" + Convert.ToInt32(dbObj.Irrigated).ToString();
                sql = sql + WhereSql;
            }
            catch
            { throw; }
            return sql;
        }

		public static string getSqlUpdateByID(object obj)
		{
			return getSqlUpdateByID((SnapPlus.SharedDAL.RotationCropData)obj);
		}
		
		/// <summary>
		/// Updates every non-key column of the single row whose ID matches the entity.
		/// </summary>
		public static string getSqlUpdateByID(SnapPlus.SharedDAL.RotationCropData dbObj)
        {
            string sql = "";
			dbObj.Validate();
            try
            {
                sql = "UPDATE RotationCropData SET ";
                sql = sql + " farmID='" + dbObj.farmID.ToString() + "'";
                sql = sql + ",rotationID='" + dbObj.rotationID.ToString() + "'";
                sql = sql + ",RotYear=" + dbObj.RotYear.ToString();
                sql = sql + ",Crop='" + dbObj.Crop.Replace("'","''") + "'";
                sql = sql + ",YieldGoal='" + dbObj.YieldGoal.Replace("'","''") + "'";
                sql = sql + ",Tillage='" + dbObj.Tillage.Replace("'","''") + "'";
                sql = sql + ",Irrigated=" + Convert.ToInt32(dbObj.Irrigated).ToString();
                sql = sql + " WHERE (ID='" + dbObj.ID.ToString() + "');";
            }
            catch
            { throw; }
            return sql;
        }
		
        #endregion SQL UPDATE


        #region SQL DELETE

        /// <summary>
        /// Removes every row. With cascades enforced, the dependent RotationApplications rows go
        /// too.
        /// </summary>
        public static string getSqlDeleteAll()
        {
            return "DELETE FROM RotationCropData";
        }
        
        public static string getSqlDeleteByID(object obj)
        {
            return getSqlDeleteByID((SnapPlus.SharedDAL.RotationCropData)obj);
        }
        
		/// <summary>
		/// Reads only the ID and skips Validate.
		/// </summary>
		public static string getSqlDeleteByID(SnapPlus.SharedDAL.RotationCropData dbObj)
        {
            string sql = "";
            try
            {
                sql = "DELETE FROM RotationCropData WHERE (ID='" + dbObj.ID.ToString() + "');";
            }
            catch
            { throw; }
            return sql;
        }
        
        #endregion SQL DELETE

        #endregion SQL

        #endregion Methods
    }
}

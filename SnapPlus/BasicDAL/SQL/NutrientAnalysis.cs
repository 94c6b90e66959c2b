/*
 * Builds SQLite statement text for the NutrientAnalysis table from entity objects. The constructor
 * wires the static builders into a getSql holder exposed as SqlItem, so code that holds only that
 * holder can create the table, select, order, insert, update and delete. Values are written
 * straight into the SQL text. Guids and text go in single quotes with embedded quotes doubled,
 * booleans are written as 0 or 1, and reals as SQLiteRealString or invariant-culture text. The
 * insert and update builders call Validate on the entity first, so empty lab and date text is
 * replaced before the statement is built.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

using BasicDAL.Abstract;
using SnapPlus.BasicDAL;
using SnapPlus.SQL;

namespace SnapPlus.BasicDAL.SQL
{
    public class NutrientAnalysis
    {
        /// <summary>
        /// The constructor fills this field, and the setter lets callers replace it.
        /// </summary>
        private getSql _sqlItem;

        #region Constructors

        public NutrientAnalysis()
        {
            // The method groups assigned below become the holder's delegates, while CommandText is
            // read once here as a plain string.
            getSql tmp = new getSql();
            tmp.CommandText = CommandText;
            tmp.Create = getSqlCreate;
            tmp.OrderBy = getSqlOrderBy;
            
            tmp.DeleteAll = getSqlDeleteAll;
            tmp.DeleteAllByID = getSqlDeleteByID;
            
            tmp.Insert = getSqlInsert;
            tmp.UpdateWhere = getSqlUpdateWhere;
            tmp.UpdateByID = getSqlUpdateByID;
            
            this.SqlItem = tmp;
        }

        #endregion

        #region Getters and Setters

        public getSql SqlItem
        {
            get { return _sqlItem; }
            set { _sqlItem = value; }
        }

        #endregion

        #region Functions
        
        /// <summary>
        /// Selects every column, so the Mapper can read each one by name whatever the column order;
        /// the ORDER BY text comes separately from getSqlOrderBy.
        /// </summary>
        public static String CommandText
        {
            get { return "SELECT * FROM NutrientAnalysis"; }
        }
        
        /// <summary>
        /// IF NOT EXISTS leaves an existing table unchanged. The column defaults repeat the
        /// entity's initial values and Validate's placeholders.
        /// </summary>
        public static string getSqlCreate()
        {
	        // establish a new empty string
	        string ret = "";
	        // compile the SQLite Command
            ret += "CREATE TABLE IF NOT EXISTS NutrientAnalysis (";
            ret += "    ID				Guid,";
            ret += "farmID			Guid Not Null,";
            ret += "sourceID		Guid Not Null,";
            ret += "CropYear		Integer Not Null Default '0',";
            ret += "IsActive		Boolean		Not Null Default '1',";
            ret += "IsSolid		 	Boolean		Not Null Default '1',";
            ret += "AnalysisLab		Text		Not Null Default 'missing',";
            ret += "AnalysisDate	Text		Not Null Default '1980-01-01',";
            ret += "SampleDate		Text		Not Null Default '1980-01-01',";
            ret += "N				Real		Default '0',";
            ret += "NIncorp		 	Real		Default '0',";
            ret += "NInject		 	Real		Default '0',";
            ret += "P2O5			Real		Default '0',";
            ret += "K2O				Real		Default '0',";
            ret += "S				Real		Default '0',";
            ret += "DM				Real		Default '0',";
            ret += "Notes			Text,";
            ret += "CONSTRAINT pk_ID			PRIMARY KEY (ID),";
            ret += "CONSTRAINT fk_farmID		FOREIGN KEY (farmID)		REFERENCES Farms(ID),";
            // ON DELETE CASCADE is on sourceID only. When SQLite foreign key enforcement is on,
            // deleting a NutrientSources row deletes its analyses, while the Farms reference has
            // no delete action.
            ret += "CONSTRAINT fk_sourceID		FOREIGN KEY (sourceID)		REFERENCES NutrientSources(ID)	ON DELETE CASCADE)";
            ret += ";";
	        // return the result
	        return ret;
        }
        
        public static string getSqlOrderBy()
        {
	        string ret = "";

	        // Sorts by the date text, so the order is by characters, and text in the "1980-01-01"
	        // form sorts chronologically.
	        ret += "ORDER BY SampleDate";

	        return ret;
        }
        
        public static string getSqlInsert(object obj)
        {
            string ret = "";
            // Dispatch is on the exact runtime type. Any other type, including subclasses or other
            // collection types, returns an empty string.
            System.Type type = obj.GetType();
            if (type.Equals(typeof(SnapPlus.BasicDAL.NutrientAnalysis)))
                ret = getSqlInsert((SnapPlus.BasicDAL.NutrientAnalysis)obj);
            else if (type.Equals(typeof(List<SnapPlus.BasicDAL.NutrientAnalysis>)))
                ret = getSqlInsert((List<SnapPlus.BasicDAL.NutrientAnalysis>)obj);
            return ret;
        }
        public static string getSqlInsert(List<SnapPlus.BasicDAL.NutrientAnalysis> dbObjs)
        {
	        string ret = "";
            // The statements are concatenated, each ending in a semicolon, so two objects give two
            // INSERT OR REPLACE statements in one string; an empty list gives an empty string.
            foreach (SnapPlus.BasicDAL.NutrientAnalysis dbObj in dbObjs)
            {
                ret += getSqlInsert(dbObj, dbObj.IsDirty);
            }
	        return ret;
        }
        public static string getSqlInsert(SnapPlus.BasicDAL.NutrientAnalysis dbObj)
        { return getSqlInsert(dbObj, true); }
        /// <summary>
        /// Validate changes the passed object itself before any field is read, so the text fields
        /// used below are never null.
        /// </summary>
        public static string getSqlInsert(SnapPlus.BasicDAL.NutrientAnalysis dbObj, bool IsDirty)
        {
	        // establish a new empty string
	        string ret="";

	        // correct any error
	        dbObj.Validate();
	        
	        try
	        {
		        // construct the insert SQL
		        ret = "INSERT OR REPLACE INTO NutrientAnalysis";
		        // INSERT OR REPLACE means a row that already has this ID as its primary key is
		        // replaced rather than the insert failing.
		        ret += " (ID,farmID,sourceID,CropYear,IsActive,IsSolid,AnalysisLab,AnalysisDate,SampleDate,N,NIncorp,NInject,P2O5,K2O,S,DM,Notes)";
		        // construct the values
		        ret += " VALUES (";
		        ret += " '" + dbObj.ID.ToString() + "'";
		        ret += ",'" + dbObj.farmID.ToString() + "'";
		        ret += ",'" + dbObj.sourceID.ToString() + "'";
		        ret += "," + dbObj.CropYear.ToString();
		        // Convert.ToInt32(bool) gives 1 for true and 0 for false, matching the Boolean
		        // column defaults of '1'.
		        ret += "," + Convert.ToInt32(dbObj.IsActive).ToString();  // bool2int
		        ret += "," + Convert.ToInt32(dbObj.IsSolid).ToString();  // bool2int
		        // Doubling single quotes keeps the text inside its literal, so Lab's is written as
		        // 'Lab''s'.
		        ret += ",'" + dbObj.AnalysisLab.Replace("'", "''") + "'";
		        ret += ",'" + dbObj.AnalysisDate.Replace("'", "''") + "'";
		        ret += ",'" + dbObj.SampleDate.Replace("'", "''") + "'";

		        // The reals here are formatted by SQLiteRealString, while the update builders use
		        // invariant-culture ToString.
		        ret += "," + SQLiteRealString.ToSQLiteRealString(dbObj.N);
		        ret += "," + SQLiteRealString.ToSQLiteRealString(dbObj.NIncorp);
		        ret += "," + SQLiteRealString.ToSQLiteRealString(dbObj.NInject);
		        ret += "," + SQLiteRealString.ToSQLiteRealString(dbObj.P2O5);
		        ret += "," + SQLiteRealString.ToSQLiteRealString(dbObj.K2O);
		        ret += "," + SQLiteRealString.ToSQLiteRealString(dbObj.S);
		        ret += "," + SQLiteRealString.ToSQLiteRealString(dbObj.DM);
		        ret += ",'" + dbObj.Notes.Replace("'", "''") + "'";
		        ret += ");";
	        }
	        catch
	        {
		        throw;
	        }
	        // return the result
	        return ret;
        }
        
        public static string getSqlUpdateWhere(object obj, string WhereSql)
        { return getSqlUpdateWhere((SnapPlus.BasicDAL.NutrientAnalysis)obj, WhereSql); }
        /// <summary>
        /// WhereSql must not be null, because Trim is called on it.
        /// </summary>
        public static string getSqlUpdateWhere(SnapPlus.BasicDAL.NutrientAnalysis dbObj, string WhereSql)
        {
	        // establish a new empty string
	        string ret="";

	        // correct any error
	        dbObj.Validate();
	        
	        // WhereSql must NOT BE EMPTY
	        WhereSql = WhereSql.Trim();
	        // An empty clause defaults to the object's own ID. Text that lacks the word "where" in
	        // any case gets the keyword put in front, so "CropYear=2020" becomes " WHERE
	        // CropYear=2020;".
	        if (WhereSql.Length == 0) WhereSql = "WHERE (ID='" + dbObj.ID.ToString() + "');"; 
	        else if (WhereSql.ToLower().Contains("where") == false) WhereSql = "WHERE " + WhereSql;
	        // and must end with a semicolon
	        WhereSql = " " + WhereSql + ";";
	        
	        try
            {
	            // construct the update statement
	            ret = "UPDATE NutrientAnalysis SET ";
	            // ID is left out of the SET list. The WHERE clause chooses the rows, and every
	            // other column on them is overwritten.
	            ret += " farmID='" + dbObj.farmID.ToString() + "'";
	            ret += ",sourceID='" + dbObj.sourceID.ToString() + "'";
	            ret += ",CropYear=" + dbObj.CropYear.ToString();
	            ret += ",IsActive=" + Convert.ToInt32(dbObj.IsActive).ToString();  // bool2int
	            ret += ",IsSolid=" + Convert.ToInt32(dbObj.IsSolid).ToString();  // bool2int
	            ret += ",AnalysisLab='" + dbObj.AnalysisLab.Replace("'", "''") + "'";
	            ret += ",AnalysisDate='" + dbObj.AnalysisDate.Replace("'", "''") + "'";
	            ret += ",SampleDate='" + dbObj.SampleDate.Replace("'", "''") + "'";
	            // InvariantCulture keeps '.' as the decimal separator whatever the thread culture,
	            // so 2.5 is written as 2.5 and never as 2,5.
	            ret += ",N=" + dbObj.N.ToString(CultureInfo.InvariantCulture);
	            ret += ",NIncorp=" + dbObj.NIncorp.ToString(CultureInfo.InvariantCulture);
	            ret += ",NInject=" + dbObj.NInject.ToString(CultureInfo.InvariantCulture);
	            ret += ",P2O5=" + dbObj.P2O5.ToString(CultureInfo.InvariantCulture);
	            ret += ",K2O=" + dbObj.K2O.ToString(CultureInfo.InvariantCulture);
	            ret += ",S=" + dbObj.S.ToString(CultureInfo.InvariantCulture);
	            ret += ",DM=" + dbObj.DM.ToString(CultureInfo.InvariantCulture);
	            ret += ",Notes='" + dbObj.Notes.Replace("'", "''") + "'";
	            ret += WhereSql;
            }
	        catch
	        {
		        throw;
	        }

	        // return the result
	        return ret;
        }
        
        /// <summary>
        /// The object overload casts directly, so an argument of any other type throws
        /// InvalidCastException.
        /// </summary>
        public static string getSqlUpdateByID(object obj)
        { return getSqlUpdateByID((SnapPlus.BasicDAL.NutrientAnalysis)obj); }
        public static string getSqlUpdateByID(SnapPlus.BasicDAL.NutrientAnalysis dbObj)
        {
            // establish a new empty string
	        string ret="";

	        // correct any error
	        dbObj.Validate();

	        // construct the update statement
	        try
	        {
		        ret = "UPDATE NutrientAnalysis SET ";
		        ret += " farmID='" + dbObj.farmID.ToString() + "'";
		        ret += ",sourceID='" + dbObj.sourceID.ToString() + "'";
		        ret += ",CropYear=" + dbObj.CropYear.ToString();
		        ret += ",IsActive=" + Convert.ToInt32(dbObj.IsActive).ToString();  // bool2int
		        ret += ",IsSolid=" + Convert.ToInt32(dbObj.IsSolid).ToString();  // bool2int
		        ret += ",AnalysisLab='" + dbObj.AnalysisLab.Replace("'", "''") + "'";
		        ret += ",AnalysisDate='" + dbObj.AnalysisDate.Replace("'", "''") + "'";
		        ret += ",SampleDate='" + dbObj.SampleDate.Replace("'", "''") + "'";
		        ret += ",N=" + dbObj.N.ToString(CultureInfo.InvariantCulture);
		        ret += ",NIncorp=" + dbObj.NIncorp.ToString(CultureInfo.InvariantCulture);
		        ret += ",NInject=" + dbObj.NInject.ToString(CultureInfo.InvariantCulture);
		        ret += ",P2O5=" + dbObj.P2O5.ToString(CultureInfo.InvariantCulture);
		        ret += ",K2O=" + dbObj.K2O.ToString(CultureInfo.InvariantCulture);
		        ret += ",S=" + dbObj.S.ToString(CultureInfo.InvariantCulture);
		        ret += ",DM=" + dbObj.DM.ToString(CultureInfo.InvariantCulture);
		        ret += ",Notes='" + dbObj.Notes.Replace("'", "''") + "'";
		        // The row is matched by ID only; if no row has that ID, the statement changes
		        // nothing.
		        ret += " WHERE (ID='" + dbObj.ID.ToString() + "');";
	        }
	        catch
	        {
		        throw;
	        }

	        // return the result
	        return ret;
        }

        /// <summary>
        /// Removes every row. This statement text has no trailing semicolon.
        /// </summary>
        public static string getSqlDeleteAll()
        {
	        // establish a new empty string
	        string ret = "DELETE FROM NutrientAnalysis";

	        // return the result
	        return ret;
        }
        
        public static string getSqlDeleteByID(object obj)
        { return getSqlDeleteByID((SnapPlus.BasicDAL.NutrientAnalysis)obj); }
        /// <summary>
        /// No Validate call is made here, since only ID goes into the statement.
        /// </summary>
        public static string getSqlDeleteByID(SnapPlus.BasicDAL.NutrientAnalysis dbObj)
        {
            // establish a new empty string
	        string ret = "";

	        // make the sql statement
	        try { ret = "DELETE FROM NutrientAnalysis WHERE (ID='" + dbObj.ID.ToString() + "');"; }
	        catch
	        { throw; }
	        // return the result
	        return ret;
        }

        #endregion
    }
}

/*
 * Builds SQLite statement text for the NutrientSources table, whose rows each belong to a farm and
 * point at one NutrientNames row while carrying a crop year, an active flag and a set of nutrient
 * amounts. The constructor fills a getSql object with the static builders and exposes it through
 * SqlItem. Insert has single, list and object-dispatch forms, update works by a caller's WHERE
 * clause or by ID, and delete removes every row or one by ID. Every value is inlined as a literal:
 * Guids and text quoted with quotes doubled, Booleans as 0 or 1, integers through ToString, and
 * each Double through SQLiteRealString. The insert and update builders validate the object first.
 */
using System;
using System.Data.SQLite;
using SnapPlus.DejaDAL;
using Dapper;
using SnapPlus.SQL;

namespace SnapPlus.DejaDAL.SQL
{
  public class NutrientSources
  {
    #pragma warning disable 0169 // disable the never used compiler warning
    /// <summary>
    /// Each builder is attached as a method-group delegate, so SqlItem carries references to the
    /// static methods below and no per-instance data.
    /// </summary>
    public NutrientSources( ){
        getSql _sql = new getSql();
        _sql.CommandText=CommandText;
        _sql.Create=getSqlCreate;
        _sql.OrderBy=getSqlOrderBy;
        _sql.DeleteAll=getSqlDeleteAll;
        _sql.DeleteAllByID=getSqlDeleteByID;
        _sql.Insert=getSqlInsert;
        _sql.UpdateWhere=getSqlUpdateWhere;
        _sql.UpdateByID=getSqlUpdateByID;

        SqlItem=_sql;  
    } 
    #pragma warning restore 0169

    private getSql _sqlItem;  
    
    public getSql SqlItem
    {
        get {
            return _sqlItem;
        }
        set {
            _sqlItem=value;
        }
    }
    
    public static string CommandText
    {
        get {
            // No WHERE clause, so this selects rows with IsActive 0 and rows from every crop year;
            // any filtering is left to the caller.
            return "SELECT * FROM NutrientSources";
        }
    }
		
   public static string getSqlCreate()
   {
      string vSql = "";

      // Build Table
		vSql = vSql + "CREATE TABLE IF NOT EXISTS NutrientSources (";
		vSql = vSql + "    ID				Guid";
		vSql = vSql + ",farmID			Guid Not Null";
		vSql = vSql + ",nutrientID		Guid Not Null";
		// nutrientName and nutrientType sit on the source row beside nutrientID and are written
		// from the object's own fields; these builders never read them from NutrientNames, so the
		// copies change only when a source is saved again.
		vSql = vSql + ",nutrientName	Text";
		vSql = vSql + ",nutrientType	Text";
		// Defaults are quoted strings; SQLite converts '0' and '1' to numbers under INTEGER, REAL
		// or NUMERIC affinity, so CropYear defaults to 0 and IsActive to 1.
		vSql = vSql + ",CropYear		Integer 	Not Null Default '0'";
		vSql = vSql + ",IsActive        Boolean 	Not Null Default '1'";
		// IsSolid has no Not Null, unlike IsActive; the builders here always write 0 or 1 into it.
		vSql = vSql + ",IsSolid			Boolean		Default '0'";
		vSql = vSql + ",N				Real		Default '0'";
		vSql = vSql + ",NIncorp	 		Real		Default '0'";
		vSql = vSql + ",NInject	 		Real		Default '0'";
		vSql = vSql + ",P2O5			Real		Default '0'";
		vSql = vSql + ",K2O				Real		Default '0'";
		vSql = vSql + ",S				Real		Default '0'";
		vSql = vSql + ",DM				Real		Default '0'";
		vSql = vSql + ",TotalAmount		Real		Default '0'";
		vSql = vSql + ",Units			Text		Default 'none'";
		// AnalysisDate is plain text; the builders copy the string as given, with no date parsing
		// or formatting.
		vSql = vSql + ",AnalysisDate	Text";
		vSql = vSql + ",CONSTRAINT pk_ID 			PRIMARY KEY (ID)";
		vSql = vSql + ",CONSTRAINT fk_farmID		FOREIGN KEY (farmID)	 REFERENCES Farms(ID)";
		// ON DELETE CASCADE removes a name's sources when that NutrientNames row is deleted, but
		// only with foreign keys enabled; farmID has no such action.
		vSql = vSql + ",CONSTRAINT fk_nutrientID 	FOREIGN KEY (nutrientID) REFERENCES NutrientNames(ID)	ON DELETE CASCADE)";
		vSql = vSql + ";";

      return vSql;
   }
   

    public static string getSqlOrderBy()
    {
		string vSql = "";

		// Sorts by name, then crop year: Dairy 2020, Dairy 2021, Swine 2019. No leading space is
		// included, so the caller adds one.
		vSql = vSql + "ORDER BY nutrientName,CropYear";
		
	    return vSql;
    }
    
    public static string getSqlInsert(object obj)
    {
	    string vSql="";
	    Type _type = obj.GetType();
	    
	    // The match is on the exact runtime type; a subclass or any other object returns an empty
	    // string.
	    if (_type.Equals(typeof(SnapPlus.DejaDAL.NutrientSources)))
	    {
	    	vSql=getSqlInsert((SnapPlus.DejaDAL.NutrientSources) obj);
	    }
	    else if (_type.Equals(typeof(DejaVu.Collections.Generic.UndoRedoList<SnapPlus.DejaDAL.NutrientSources>)))
	    {
	    	vSql=getSqlInsert((DejaVu.Collections.Generic.UndoRedoList<SnapPlus.DejaDAL.NutrientSources>) obj);
	    }

	    return vSql;
    }

    public static string getSqlInsert(DejaVu.Collections.Generic.UndoRedoList<SnapPlus.DejaDAL.NutrientSources> dbObjs)
    {
      // A single statement here already runs past 200 characters, so the builder usually grows
      // beyond its starting capacity.
      int vListSize=200;
      if(dbObjs.Count > 200) vListSize=2048;

      System.Text.StringBuilder vSb=new System.Text.StringBuilder("",vListSize);
      foreach (SnapPlus.DejaDAL.NutrientSources dbObj in dbObjs)
      {
	      // Each statement carries its own semicolon, so the result is a batch; clean items add
	      // nothing, and an empty list returns an empty string.
	      vSb.Append(getSqlInsert(dbObj,dbObj.IsDirty));
      } 
      
	  return vSb.ToString();
    }

    public static string getSqlInsert(SnapPlus.DejaDAL.NutrientSources dbObj)
    {
		string vSql = "";

		// Validate runs before any field is read, so any exception it raises stops the build.
		dbObj.Validate();	// Validate Object

      try {
		vSql = "INSERT OR REPLACE INTO NutrientSources";
		// The column list and the VALUES that follow must stay in the same order, 18 entries each.
		// Adding a column means editing both lists in all four write builders and the CREATE text.
		vSql = vSql + " (ID,farmID,nutrientID,nutrientName,nutrientType,CropYear,IsActive,IsSolid,N,NIncorp,NInject,P2O5,K2O,S,DM,TotalAmount,Units,AnalysisDate)";
		vSql = vSql + " VALUES (";
		vSql = vSql + " '" + dbObj.ID.ToString() + "'";		//(Guid)
		vSql = vSql + ",'" + dbObj.farmID.ToString() + "'";		//(Guid)
		vSql = vSql + ",'" + dbObj.nutrientID.ToString() + "'";		//(Guid)
		// Quotes are doubled so the literal stays closed; a null nutrientName, nutrientType, Units
		// or AnalysisDate throws here, because Replace is called on each.
		vSql = vSql + ",'" + dbObj.nutrientName.Replace("'","''") + "'";		//(String)
		vSql = vSql + ",'" + dbObj.nutrientType.Replace("'","''") + "'";		//(String)
		// CropYear is written bare, with no quotes, so it lands as an integer.
		vSql = vSql + "," + dbObj.CropYear.ToString();		//(Int32)
		// Convert.ToInt32 turns true into 1 and false into 0.
		vSql = vSql + "," + Convert.ToInt32(dbObj.IsActive).ToString();		//(Boolean)
		vSql = vSql + "," + Convert.ToInt32(dbObj.IsSolid).ToString();		//(Boolean)
		// Reals go through SQLiteRealString, the same formatting the update builders use.
		vSql = vSql + ","+ SQLiteRealString.ToSQLiteRealString(dbObj.N);		//(Double)
		vSql = vSql + ","+ SQLiteRealString.ToSQLiteRealString(dbObj.NIncorp);		//(Double)
		vSql = vSql + ","+ SQLiteRealString.ToSQLiteRealString(dbObj.NInject);		//(Double)
		vSql = vSql + ","+ SQLiteRealString.ToSQLiteRealString(dbObj.P2O5);		//(Double)
		vSql = vSql + ","+ SQLiteRealString.ToSQLiteRealString(dbObj.K2O);		//(Double)
		vSql = vSql + ","+ SQLiteRealString.ToSQLiteRealString(dbObj.S);		//(Double)
		vSql = vSql + ","+ SQLiteRealString.ToSQLiteRealString(dbObj.DM);		//(Double)
		vSql = vSql + ","+ SQLiteRealString.ToSQLiteRealString(dbObj.TotalAmount);		//(Double)
		vSql = vSql + ",'" + dbObj.Units.Replace("'","''") + "'";		//(String)
		vSql = vSql + ",'" + dbObj.AnalysisDate.Replace("'","''") + "'";		//(String)
		vSql = vSql + ");";

	   }
	   catch
	   { throw; }

	   	return vSql;
     }
    
    public static string getSqlInsert(SnapPlus.DejaDAL.NutrientSources dbObj, bool IsDirty)
    {
     string vSql = "";
     
     dbObj.Validate();	// Validate Object

      try {
	  // Only a dirty object yields a statement; a clean one is still validated and returns an
	  // empty string.
	  if(dbObj.IsDirty)
	  {
        vSql = "INSERT OR REPLACE INTO NutrientSources";
        vSql = vSql + " (ID,farmID,nutrientID,nutrientName,nutrientType,CropYear,IsActive,IsSolid,N,NIncorp,NInject,P2O5,K2O,S,DM,TotalAmount,Units,AnalysisDate)";
        vSql = vSql + " VALUES (";
        vSql = vSql + " '" + dbObj.ID.ToString() + "'";		//(Guid)
        vSql = vSql + ",'" + dbObj.farmID.ToString() + "'";		//(Guid)
        vSql = vSql + ",'" + dbObj.nutrientID.ToString() + "'";		//(Guid)
        vSql = vSql + ",'" + dbObj.nutrientName.Replace("'","''") + "'";		//(String)
        vSql = vSql + ",'" + dbObj.nutrientType.Replace("'","''") + "'";		//(String)
        vSql = vSql + "," + dbObj.CropYear.ToString();		//(Int32)
        vSql = vSql + "," + Convert.ToInt32(dbObj.IsActive).ToString();		//(Boolean)
        vSql = vSql + "," + Convert.ToInt32(dbObj.IsSolid).ToString();		//(Boolean)
        vSql = vSql + ","+SQLiteRealString.ToSQLiteRealString(dbObj.N);		//(Double)
        vSql = vSql + ","+SQLiteRealString.ToSQLiteRealString(dbObj.NIncorp);		//(Double)
        vSql = vSql + ","+SQLiteRealString.ToSQLiteRealString(dbObj.NInject);		//(Double)
        vSql = vSql + ","+SQLiteRealString.ToSQLiteRealString(dbObj.P2O5);		//(Double)
        vSql = vSql + ","+SQLiteRealString.ToSQLiteRealString(dbObj.K2O);		//(Double)
        vSql = vSql + ","+SQLiteRealString.ToSQLiteRealString(dbObj.S);		//(Double)
        vSql = vSql + ","+SQLiteRealString.ToSQLiteRealString(dbObj.DM);		//(Double)
        vSql = vSql + ","+SQLiteRealString.ToSQLiteRealString(dbObj.TotalAmount);		//(Double)
        vSql = vSql + ",'" + dbObj.Units.Replace("'","''") + "'";		//(String)
        vSql = vSql + ",'" + dbObj.AnalysisDate.Replace("'","''") + "'";		//(String)
        vSql = vSql + ");";
	  }
       }
       catch
       { throw; }
      
      return (vSql);
    }

	
    
    public static string getSqlUpdateWhere(object obj, string WhereSql)
    {

      // A null obj passes the cast and then fails in Validate; any other type throws
      // InvalidCastException.
      return getSqlUpdateWhere((SnapPlus.DejaDAL.NutrientSources) obj, WhereSql);
  
  	}
    
    public static string getSqlUpdateWhere(SnapPlus.DejaDAL.NutrientSources dbObj, string WhereSql)
    {
		string vSql = "";
		 
		 dbObj.Validate();	// Validate Object
		 
		 // A null WhereSql throws here.
		 WhereSql = WhereSql.Trim();
		 
		 if (WhereSql.Length == 0)
		 {
		 	// An empty clause targets the object's own row by ID.
		 	WhereSql="WHERE (ID='" + dbObj.ID.ToString() + "');";
		 }
		 else if (!(WhereSql.ToLower().Contains("where")))
		 {
		 	// The check is a case-insensitive substring match: CropYear=2021 becomes " WHERE
		 	// CropYear=2021;", while a clause containing "where" anywhere is used as written.
		 	WhereSql="WHERE " + WhereSql;
		 }
		 
		 // The leading space keeps the clause apart from the last SET value.
		 WhereSql=" " + WhereSql + ";";
		 
	     try {
		 
		vSql = "UPDATE NutrientSources SET ";
		// The SET list covers every column except ID, which only selects the rows.
		vSql = vSql +       " farmID='" + dbObj.farmID.ToString() + "'";		//(Guid)
		vSql = vSql + ",nutrientID='" + dbObj.nutrientID.ToString() + "'";		//(Guid)
		vSql = vSql + ",nutrientName='" + dbObj.nutrientName.Replace("'","''") + "'";		//(String)
		vSql = vSql + ",nutrientType='" + dbObj.nutrientType.Replace("'","''") + "'";		//(String)
		vSql = vSql + ",CropYear=" + dbObj.CropYear.ToString();		//(Int32)
		vSql = vSql + ",IsActive=" + Convert.ToInt32(dbObj.IsActive).ToString();		//(Boolean)
		vSql = vSql + ",IsSolid=" + Convert.ToInt32(dbObj.IsSolid).ToString();		//(Boolean)
		// Reals go through SQLiteRealString, as on the insert path, so the current culture's
		// decimal separator does not reach the SQL text.
		vSql = vSql + ",N=" + SQLiteRealString.ToSQLiteRealString(dbObj.N);		//(Double)
		vSql = vSql + ",NIncorp=" + SQLiteRealString.ToSQLiteRealString(dbObj.NIncorp);		//(Double)
		vSql = vSql + ",NInject=" + SQLiteRealString.ToSQLiteRealString(dbObj.NInject);		//(Double)
		vSql = vSql + ",P2O5=" + SQLiteRealString.ToSQLiteRealString(dbObj.P2O5);		//(Double)
		vSql = vSql + ",K2O=" + SQLiteRealString.ToSQLiteRealString(dbObj.K2O);		//(Double)
		vSql = vSql + ",S=" + SQLiteRealString.ToSQLiteRealString(dbObj.S);		//(Double)
		vSql = vSql + ",DM=" + SQLiteRealString.ToSQLiteRealString(dbObj.DM);		//(Double)
		vSql = vSql + ",TotalAmount=" + SQLiteRealString.ToSQLiteRealString(dbObj.TotalAmount);		//(Double)
		vSql = vSql + ",Units='" + dbObj.Units.Replace("'","''") + "'";		//(String)
		vSql = vSql + ",AnalysisDate='" + dbObj.AnalysisDate.Replace("'","''") + "'";		//(String)
		vSql = vSql + WhereSql;
		
	      }
	     catch
	     { throw; }

     	return vSql;
   }
    
    public static string getSqlUpdateByID(object obj)
    {

      return getSqlUpdateByID((SnapPlus.DejaDAL.NutrientSources) obj);
  
  	}
    
    public static string getSqlUpdateByID(SnapPlus.DejaDAL.NutrientSources dbObj)
    {
		string vSql = "";
		 
		 dbObj.Validate();	// Validate Object
		 
		 try {
		 
		vSql = "UPDATE NutrientSources SET ";
		vSql = vSql +       " farmID='" + dbObj.farmID.ToString() + "'";		//(Guid)
		vSql = vSql + ",nutrientID='" + dbObj.nutrientID.ToString() + "'";		//(Guid)
		vSql = vSql + ",nutrientName='" + dbObj.nutrientName.Replace("'","''") + "'";		//(String)
		vSql = vSql + ",nutrientType='" + dbObj.nutrientType.Replace("'","''") + "'";		//(String)
		vSql = vSql + ",CropYear=" + dbObj.CropYear.ToString();		//(Int32)
		vSql = vSql + ",IsActive=" + Convert.ToInt32(dbObj.IsActive).ToString();		//(Boolean)
		vSql = vSql + ",IsSolid=" + Convert.ToInt32(dbObj.IsSolid).ToString();		//(Boolean)
		// Same SQLiteRealString formatting as the update-where builder and the insert path.
		vSql = vSql + ",N=" + SQLiteRealString.ToSQLiteRealString(dbObj.N);		//(Double)
		vSql = vSql + ",NIncorp=" + SQLiteRealString.ToSQLiteRealString(dbObj.NIncorp);		//(Double)
		vSql = vSql + ",NInject=" + SQLiteRealString.ToSQLiteRealString(dbObj.NInject);		//(Double)
		vSql = vSql + ",P2O5=" + SQLiteRealString.ToSQLiteRealString(dbObj.P2O5);		//(Double)
		vSql = vSql + ",K2O=" + SQLiteRealString.ToSQLiteRealString(dbObj.K2O);		//(Double)
		vSql = vSql + ",S=" + SQLiteRealString.ToSQLiteRealString(dbObj.S);		//(Double)
		vSql = vSql + ",DM=" + SQLiteRealString.ToSQLiteRealString(dbObj.DM);		//(Double)
		vSql = vSql + ",TotalAmount=" + SQLiteRealString.ToSQLiteRealString(dbObj.TotalAmount);		//(Double)
		vSql = vSql + ",Units='" + dbObj.Units.Replace("'","''") + "'";		//(String)
		vSql = vSql + ",AnalysisDate='" + dbObj.AnalysisDate.Replace("'","''") + "'";		//(String)
		// Always targets the object's own ID.
		vSql = vSql + " WHERE (ID='" + dbObj.ID.ToString() + "');";
		
	      }
	     catch
	     { throw; }

     	return vSql;
   }
   
   
    public static string getSqlDeleteAll()
    {	
	    // No WHERE clause, so rows for all farms and crop years are removed; nothing cascades from
	    // this table, and NutrientNames rows are left in place.
	    return "DELETE FROM NutrientSources";
    }
    
    public static string getSqlDeleteByID(object obj)
    {
      return getSqlDeleteByID((SnapPlus.DejaDAL.NutrientSources) obj);
    }
    
    public static string getSqlDeleteByID(SnapPlus.DejaDAL.NutrientSources dbObj)
    {
    	string vSql="";

	    try {

		// Validate is not called and only ID is read. The ID text matches rows written by the
		// insert builders because both sides use Guid.ToString().
		vSql = "DELETE FROM NutrientSources WHERE (ID='" + dbObj.ID.ToString() + "');";	
	      }
	     catch
	     { throw; }

     return vSql;
    }
  }
}

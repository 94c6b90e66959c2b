/*
 * Builds SQLite statement text for the NutrientNames table as plain strings, with every value
 * written inline as a literal. The constructor gathers the static builders into one getSql object
 * exposed through SqlItem, and the static members can also be called directly. The insert and
 * update builders call the entity's Validate before reading any field, while the delete builders
 * read only the ID. Single quotes in text fields are doubled, Booleans become 0 or 1, and Guids
 * are written as quoted strings.
 */
using System;
using System.Data.SQLite;
using SnapPlus.DejaDAL;
using Dapper;

namespace SnapPlus.DejaDAL.SQL
{
  public class NutrientNames
  {
    #pragma warning disable 0169 // disable the never used compiler warning
    /// <summary>
    /// The builders are attached as method-group delegates, so SqlItem refers to the static methods
    /// below and holds no table state; every instance gets an equivalent getSql.
    /// </summary>
    public NutrientNames( ){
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
            return "SELECT * FROM NutrientNames";
        }
    }
		
   public static string getSqlCreate()
   {
      string vSql = "";

      // Build Table
		vSql = vSql + "CREATE TABLE IF NOT EXISTS NutrientNames (";
		// Column definitions are joined only by the leading comma on each fragment after the
		// first. A declared type of Guid or Boolean gives the column NUMERIC affinity under
		// SQLite's rules; Guid strings that do not parse as numbers stay stored as text.
		vSql = vSql + "    ID				Guid";
		vSql = vSql + ",farmID			Guid Not Null";
		vSql = vSql + ",Name			Text	Not Null Default 'missing'";
		vSql = vSql + ",NutrientType	Text";
		vSql = vSql + ",Nitrification   Boolean		Not Null Default '0'";
		vSql = vSql + ",CONSTRAINT pk_ID		PRIMARY KEY (ID)";
		// The foreign key ties each name to a row in Farms; SQLite checks it only when foreign-key
		// enforcement is on for the connection.
		vSql = vSql + ",CONSTRAINT fk_farmID	FOREIGN KEY (farmID)	REFERENCES Farms(ID))";
		vSql = vSql + ";";

      return vSql;
   }
   

    public static string getSqlOrderBy()
    {
		string vSql = "";

		// Returned without a leading space, so the caller must put whitespace between it and
		// CommandText or any WHERE clause.
		vSql = vSql + "ORDER BY Name";
		
	    return vSql;
    }
    
    public static string getSqlInsert(object obj)
    {
	    string vSql="";
	    Type _type = obj.GetType();
	    
	    // The match is on the exact runtime type, so a subclass or any other object falls through
	    // and the method returns an empty string.
	    if (_type.Equals(typeof(SnapPlus.DejaDAL.NutrientNames)))
	    {
	    	vSql=getSqlInsert((SnapPlus.DejaDAL.NutrientNames) obj);
	    }
	    else if (_type.Equals(typeof(DejaVu.Collections.Generic.UndoRedoList<SnapPlus.DejaDAL.NutrientNames>)))
	    {
	    	vSql=getSqlInsert((DejaVu.Collections.Generic.UndoRedoList<SnapPlus.DejaDAL.NutrientNames>) obj);
	    }

	    return vSql;
    }

    public static string getSqlInsert(DejaVu.Collections.Generic.UndoRedoList<SnapPlus.DejaDAL.NutrientNames> dbObjs)
    {
      // Capacity is only a starting hint; the builder grows past 200 or 2048 characters as needed.
      int vListSize=200;
      if(dbObjs.Count > 200) vListSize=2048;

      System.Text.StringBuilder vSb=new System.Text.StringBuilder("",vListSize);
      foreach (SnapPlus.DejaDAL.NutrientNames dbObj in dbObjs)
      {
	      // Each statement ends in a semicolon, so the result is a batch of statements back to
	      // back; clean items add nothing, and an empty list yields an empty string.
	      vSb.Append(getSqlInsert(dbObj,dbObj.IsDirty));
      } 
      
	  return vSb.ToString();
    }

    public static string getSqlInsert(SnapPlus.DejaDAL.NutrientNames dbObj)
    {
		string vSql = "";

		// Validate runs before any field is read, so any exception it raises stops the build.
		dbObj.Validate();	// Validate Object

      try {
		// INSERT OR REPLACE lets one call both add a new row and overwrite an existing row with
		// the same ID.
		vSql = "INSERT OR REPLACE INTO NutrientNames";
		vSql = vSql + " (ID,farmID,Name,NutrientType,Nitrification)";
		vSql = vSql + " VALUES (";
		vSql = vSql + " '" + dbObj.ID.ToString() + "'";		//(Guid)
		vSql = vSql + ",'" + dbObj.farmID.ToString() + "'";		//(Guid)
		// Doubling quotes keeps the literal closed: Farmer's mix becomes 'Farmer''s mix'. Replace
		// is called on Name and NutrientType, so both must be non-null here.
		vSql = vSql + ",'" + dbObj.Name.Replace("'","''") + "'";		//(String)
		vSql = vSql + ",'" + dbObj.NutrientType.Replace("'","''") + "'";		//(String)
		// Convert.ToInt32 turns true into 1 and false into 0.
		vSql = vSql + "," + Convert.ToInt32(dbObj.Nitrification).ToString();		//(Boolean)
		vSql = vSql + ");";

	   }
	   catch
	   { throw; }

	   	return vSql;
     }
    
    public static string getSqlInsert(SnapPlus.DejaDAL.NutrientNames dbObj, bool IsDirty)
    {
     string vSql = "";
     
     dbObj.Validate();	// Validate Object

      try {
	  // Only a dirty object produces a statement; a clean one is still validated but returns an
	  // empty string.
	  if(dbObj.IsDirty)
	  {
        vSql = "INSERT OR REPLACE INTO NutrientNames";
        vSql = vSql + " (ID,farmID,Name,NutrientType,Nitrification)";
        vSql = vSql + " VALUES (";
        vSql = vSql + " '" + dbObj.ID.ToString() + "'";		//(Guid)
        vSql = vSql + ",'" + dbObj.farmID.ToString() + "'";		//(Guid)
        vSql = vSql + ",'" + dbObj.Name.Replace("'","''") + "'";		//(String)
        vSql = vSql + ",'" + dbObj.NutrientType.Replace("'","''") + "'";		//(String)
        vSql = vSql + "," + Convert.ToInt32(dbObj.Nitrification).ToString();		//(Boolean)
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
      return getSqlUpdateWhere((SnapPlus.DejaDAL.NutrientNames) obj, WhereSql);
  
  	}
    
    public static string getSqlUpdateWhere(SnapPlus.DejaDAL.NutrientNames dbObj, string WhereSql)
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
		 	// The check is a case-insensitive substring match: Name='x' becomes " WHERE
		 	// Name='x';", while a clause containing "where" anywhere is used as written.
		 	WhereSql="WHERE " + WhereSql;
		 }
		 
		 WhereSql=" " + WhereSql + ";";
		 
	     try {
		 
		vSql = "UPDATE NutrientNames SET ";
		// ID is not in the SET list; it only selects the rows.
		vSql = vSql +       " farmID='" + dbObj.farmID.ToString() + "'";		//(Guid)
		vSql = vSql + ",Name='" + dbObj.Name.Replace("'","''") + "'";		//(String)
		vSql = vSql + ",NutrientType='" + dbObj.NutrientType.Replace("'","''") + "'";		//(String)
		vSql = vSql + ",Nitrification=" + Convert.ToInt32(dbObj.Nitrification).ToString();		//(Boolean)
		vSql = vSql + WhereSql;
		
	      }
	     catch
	     { throw; }

     	return vSql;
   }
    
    public static string getSqlUpdateByID(object obj)
    {

      return getSqlUpdateByID((SnapPlus.DejaDAL.NutrientNames) obj);
  
  	}
    
    public static string getSqlUpdateByID(SnapPlus.DejaDAL.NutrientNames dbObj)
    {
		string vSql = "";
		 
		 dbObj.Validate();	// Validate Object
		 
		 try {
		 
		vSql = "UPDATE NutrientNames SET ";
		vSql = vSql +       " farmID='" + dbObj.farmID.ToString() + "'";		//(Guid)
		vSql = vSql + ",Name='" + dbObj.Name.Replace("'","''") + "'";		//(String)
		vSql = vSql + ",NutrientType='" + dbObj.NutrientType.Replace("'","''") + "'";		//(String)
		vSql = vSql + ",Nitrification=" + Convert.ToInt32(dbObj.Nitrification).ToString();		//(Boolean)
		// Always targets the object's own ID, whatever other rows share its values.
		vSql = vSql + " WHERE (ID='" + dbObj.ID.ToString() + "');";
		
	      }
	     catch
	     { throw; }

     	return vSql;
   }
   
   
    public static string getSqlDeleteAll()
    {	
	    // No WHERE clause, so every row is removed. With foreign keys enabled, the ON DELETE
	    // CASCADE on NutrientSources.nutrientID also removes the sources that refer to these
	    // names.
	    return "DELETE FROM NutrientNames";
    }
    
    public static string getSqlDeleteByID(object obj)
    {
      return getSqlDeleteByID((SnapPlus.DejaDAL.NutrientNames) obj);
    }
    
    public static string getSqlDeleteByID(SnapPlus.DejaDAL.NutrientNames dbObj)
    {
    	string vSql="";

	    try {

		// Validate is not called and only ID is read, so the other fields do not affect the
		// statement.
		vSql = "DELETE FROM NutrientNames WHERE (ID='" + dbObj.ID.ToString() + "');";	
	      }
	     catch
	     { throw; }

     return vSql;
    }
  }
}

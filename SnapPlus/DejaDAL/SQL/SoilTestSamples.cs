/*
 * Builds SQLite statement text for the SoilTestSamples table: schema, base select, ordering,
 * insert-or-replace, update and delete. The constructor points the members of a getSql holder at
 * the static builders and exposes that holder through SqlItem. A single row is always written on
 * insert, while a list of rows becomes one batch that holds only its dirty rows. Values go into
 * the text as literals: GUIDs and strings in single quotes with embedded quotes doubled, and reals
 * through SQLiteRealString. The insert and update builders call Validate on the row first, but the
 * delete builders do not.
 */
using System;
using SnapPlus.Abstract;
using Dapper;
using System.Text;
namespace SnapPlus.DejaDAL.SQL 
{ 
	/// <summary>
	/// This builder shares its name with the row type in SnapPlus.DejaDAL. Inside this class a bare
	/// SoilTestSamples means the builder itself, so every reference to the data object is written
	/// fully qualified.
	/// </summary>
	public class SoilTestSamples 
	{ 
		/// <summary>
		/// Backing field for SqlItem. The constructor fills it, and the public setter can replace
		/// it.
		/// </summary>
		private getSql _sqlItem;

		public SoilTestSamples()
		{
			// Fills one getSql holder with method groups for the static builders below. Nothing in
			// the constructor touches a database.
			getSql _newSqlItem = new getSql();
			
			_newSqlItem.CommandText = CommandText;
			_newSqlItem.Create = getSqlCreate;
			_newSqlItem.OrderBy = getSqlOrderBy;
			_newSqlItem.DeleteAll = getSqlDeleteAll;
			_newSqlItem.DeleteAllByID = getSqlDeleteByID;
			_newSqlItem.Insert = getSqlInsert;
			_newSqlItem.UpdateWhere = getSqlUpdateWhere;
			_newSqlItem.UpdateByID = getSqlUpdateByID;
			SqlItem = _newSqlItem;
		} 
		#region "Properties"
			public getSql SqlItem
			{
				set { _sqlItem = value; }
				get { return _sqlItem; }
			}
		#endregion

		#region "fixed sql common to all DAL.SQLTable classes"
			/// <summary>
			/// Selects every column, with no WHERE or ORDER BY; getSqlOrderBy supplies the ordering
			/// text separately.
			/// </summary>
			public static string CommandText
			{
				get {return @"SELECT * FROM SoilTestSamples";}
			}
		#endregion

		/// <summary>
		/// returns the Create table SQL command string
		/// </summary>
		/// <returns>returns the Create table SQL command string as a text object</returns>
		public static string getSqlCreate()
		{
			// The pieces are joined with no newlines and only tabs inside each piece, so every
			// column definition must end with its own comma. ID is the primary key and the
			// conflict target of INSERT OR REPLACE. When SQLite foreign-key enforcement is on,
			// deleting a Fields or SoilTests row cascades to its samples; the Farms reference has
			// no cascade. The defaults are quoted as '0', which SQLite converts to 0.0 for these
			// Real columns.
			return @""
					+ @"CREATE TABLE IF NOT EXISTS SoilTestSamples ("
					+ @"    ID			Guid,"
					+ @"farmID			Guid Not Null,"
					+ @"fieldID			Guid Not Null,"
					+ @"testID			Guid Not Null,"
					+ @"Name			Text Not Null,"
					+ @"SourceData		Text		Not Null Default '',"
					+ @"pH			Real		Default '0',"
					+ @"OM			Real		Default '0',"
					+ @"P			Real		Default '0',"
					+ @"K			Real		Default '0',"
					+ @"Ca			Real		Default '0',"
					+ @"Mg			Real		Default '0',"
					+ @"CEC			Real		Default '0',"
					+ @"B			Real		Default '0',"
					+ @"Mn			Real		Default '0',"
					+ @"Zn			Real		Default '0',"
					+ @"S			Real		Default '0',"
					+ @"Cu			Real		Default '0',"
					+ @"Fe			Real		Default '0',"
					+ @"BpH			Real		Default '0',"
					+ @"LimeRec			Real		Default '0',"
					+ @"pkCropDemand		Real    	Not Null Default '0',"
					+ @"SoilSymbol		Text		Not Null Default '',"
					+ @"RecN			Real		Default '0',"
					+ @"RecP2O5			Real		Default '0',"
					+ @"RecK2O			Real		Default '0',"
					+ @"RecCrop2N		Real		Default '0',"
					+ @"RecCrop2P2O5		Real		Default '0',"
					+ @"RecCrop2K2O		Real		Default '0',"
					+ @"RecNI65			Real		Not Null Default '0',"
					+ @"RecNI85			Real		Not Null Default '0',"
					+ @"GeoFeature		Text		Not Null Default '',"
					+ @"Notes			Text		Not Null Default '',"
					+ @"CONSTRAINT pk_ID	PRIMARY KEY (ID),"
					+ @"CONSTRAINT fk_farmID	FOREIGN KEY (farmID)	REFERENCES Farms(ID),"
					+ @"CONSTRAINT fk_fieldID	FOREIGN KEY (fieldID)	REFERENCES Fields(ID)	ON DELETE CASCADE,"
					+ @"CONSTRAINT fk_testID	FOREIGN KEY (testID)	REFERENCES SoilTests(ID)	ON DELETE CASCADE)"
					+";";
		}

		/// <summary>
		/// returns the OrderBy clause for an sql statement
		/// </summary>
		/// <returns>returns the OrderBy clause for an sql statement as a text object</returns>
		public static string getSqlOrderBy()
		{
			// The text has no leading space, so whatever joins it to CommandText must add one,
			// e.g. "SELECT * FROM SoilTestSamples" + " " + "ORDER BY Name".
			return @""
					+ "ORDER BY Name";
		}
		
		/// <summary>
		/// returns the INSERT sql command text
		/// </summary>
		/// <returns>returns the INSERT sql command text as a text object</returns>
		public static string getSqlInsert(object obj)
		{
			string str="";
			// A null obj throws here from GetType.
			Type objType=obj.GetType();
			// Dispatch compares exact runtime types, so a subclass of either type matches nothing
			// and gets the empty string. A single row goes to the unconditional overload and is
			// written even when clean. A list goes through the dirty-only path.
			if (objType.Equals(typeof(SnapPlus.DejaDAL.SoilTestSamples)))
				str=getSqlInsert((SnapPlus.DejaDAL.SoilTestSamples)obj);
			else if (objType.Equals(typeof(DejaVu.Collections.Generic.UndoRedoList<SnapPlus.DejaDAL.SoilTestSamples>)))
				str=getSqlInsert((DejaVu.Collections.Generic.UndoRedoList<SnapPlus.DejaDAL.SoilTestSamples>)obj);
			return str;
		}
		
		/// <summary>
		/// returns the INSERT sql command text
		/// </summary>
		/// <returns>returns the INSERT sql command text as a text object</returns>
		public static string getSqlInsert(DejaVu.Collections.Generic.UndoRedoList<SnapPlus.DejaDAL.SoilTestSamples> dbObjs)
		{
			// This sets only the starting capacity: 200 chars for up to 200 rows and 2048 above
			// that. The StringBuilder grows as needed either way.
			int iSize=200;
			if (dbObjs.Count>200) {iSize=2048;}
			StringBuilder sbSql = new StringBuilder(@"",iSize);
			// Each statement ends with ';', so the result is a batch of INSERTs. A clean row adds
			// "", so an empty or all-clean list yields "".
			foreach (SnapPlus.DejaDAL.SoilTestSamples dbObj in dbObjs)
				sbSql.Append(getSqlInsert(dbObj,dbObj.IsDirty));
			return sbSql.ToString();
		}
		
		/// <summary>
		/// returns the INSERT sql command text
		/// </summary>
		/// <param name="dbObj">SoilTestSamples obj</param>
		/// <returns>returns the INSERT sql command text as a text object</returns>
		public static string getSqlInsert(SnapPlus.DejaDAL.SoilTestSamples dbObj)
		{
			string sqlInsert = @"";
			
			// Validate runs before the try and before any text is built, so its exceptions reach
			// the caller unchanged.
			dbObj.Validate();
			try
			{
				// If a row with this ID already exists, SQLite's OR REPLACE deletes it and inserts
				// this one. The same statement therefore serves new and changed rows.
				sqlInsert="INSERT OR REPLACE INTO SoilTestSamples";
				// The 33 names here must match the 33 values below one for one. Adding a column
				// means changing this list, the values, getSqlCreate and both UPDATE builders.
				sqlInsert+=" (ID,farmID,fieldID,testID,Name,SourceData,pH,OM,P,K,Ca,Mg,CEC,B,Mn,Zn,S,Cu,Fe,BpH,LimeRec,pkCropDemand,SoilSymbol,RecN,RecP2O5,RecK2O,RecCrop2N,RecCrop2P2O5,RecCrop2K2O,RecNI65,RecNI85,GeoFeature,Notes)";
				sqlInsert+=" VALUES (";
				// GUIDs are written as quoted text.
				sqlInsert+=" '"+dbObj.ID.ToString()+"'";
				sqlInsert+=",'"+dbObj.farmID.ToString()+"'";
				sqlInsert+=",'"+dbObj.fieldID.ToString()+"'";
				sqlInsert+=",'"+dbObj.testID.ToString()+"'";
				// Doubling single quotes keeps the text a valid SQL literal: Joe's field becomes
				// 'Joe''s field'. Replace throws if the property is null, so every string field
				// must be non-null.
				sqlInsert+=",'"+dbObj.Name.Replace("'","''")+"'";
				sqlInsert+=",'"+dbObj.SourceData.Replace("'","''")+"'";
				// Numbers go in unquoted, as formatted by SQLiteRealString.ToSQLiteRealString.
				sqlInsert+=","+SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.pH);
				sqlInsert+=","+SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.OM);
				sqlInsert+=","+SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.P);
				sqlInsert+=","+SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.K);
				sqlInsert+=","+SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.Ca);
				sqlInsert+=","+SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.Mg);
				sqlInsert+=","+SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.CEC);
				sqlInsert+=","+SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.B);
				sqlInsert+=","+SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.Mn);
				sqlInsert+=","+SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.Zn);
				sqlInsert+=","+SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.S);
				sqlInsert+=","+SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.Cu);
				sqlInsert+=","+SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.Fe);
				sqlInsert+=","+SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.BpH);
				sqlInsert+=","+SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.LimeRec);
				sqlInsert+=","+SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.pkCropDemand);
				sqlInsert+=",'"+dbObj.SoilSymbol.Replace("'","''")+"'";
				sqlInsert+=","+SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.RecN);
				sqlInsert+=","+SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.RecP2O5);
				sqlInsert+=","+SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.RecK2O);
				sqlInsert+=","+SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.RecCrop2N);
				sqlInsert+=","+SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.RecCrop2P2O5);
				sqlInsert+=","+SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.RecCrop2K2O);
				sqlInsert+=","+SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.RecNI65);
				sqlInsert+=","+SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.RecNI85);
				sqlInsert+=",'"+dbObj.GeoFeature.Replace("'","''")+"'";
				sqlInsert+=",'"+dbObj.Notes.Replace("'","''")+"'";
				sqlInsert+=");";
			}
			catch
			{
				// The bare throw rethrows the original exception with its stack trace kept; the
				// catch adds no handling.
				throw;
			}
			return sqlInsert;
		}

		/// <summary>
		/// Return the Insert SQL, but ONLY if isDirty is set true
		/// </summary>
		public static string getSqlInsert(SnapPlus.DejaDAL.SoilTestSamples dbObj,bool IsDirty)
		{
			string sqlInsert = @"";
			
			// Validate runs even for a clean row. An invalid clean row therefore still throws,
			// although it would add no text.
			dbObj.Validate();
			try
			{
				// Only a dirty row yields text. A clean row returns "", which the list overload
				// appends to no effect.
				if (dbObj.IsDirty)
				{
					sqlInsert="INSERT OR REPLACE INTO SoilTestSamples";
					sqlInsert+=" (ID,farmID,fieldID,testID,Name,SourceData,pH,OM,P,K,Ca,Mg,CEC,B,Mn,Zn,S,Cu,Fe,BpH,LimeRec,pkCropDemand,SoilSymbol,RecN,RecP2O5,RecK2O,RecCrop2N,RecCrop2P2O5,RecCrop2K2O,RecNI65,RecNI85,GeoFeature,Notes)";
					sqlInsert+=" VALUES (";
					sqlInsert+=" '"+dbObj.ID.ToString()+"'";
					sqlInsert+=",'"+dbObj.farmID.ToString()+"'";
					sqlInsert+=",'"+dbObj.fieldID.ToString()+"'";
					sqlInsert+=",'"+dbObj.testID.ToString()+"'";
					sqlInsert+=",'"+dbObj.Name.Replace("'","''")+"'";
					sqlInsert+=",'"+dbObj.SourceData.Replace("'","''")+"'";
					sqlInsert+=","+SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.pH);
					sqlInsert+=","+SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.OM);
					sqlInsert+=","+SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.P);
					sqlInsert+=","+SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.K);
					sqlInsert+=","+SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.Ca);
					sqlInsert+=","+SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.Mg);
					sqlInsert+=","+SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.CEC);
					sqlInsert+=","+SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.B);
					sqlInsert+=","+SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.Mn);
					sqlInsert+=","+SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.Zn);
					sqlInsert+=","+SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.S);
					sqlInsert+=","+SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.Cu);
					sqlInsert+=","+SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.Fe);
					sqlInsert+=","+SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.BpH);
					sqlInsert+=","+SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.LimeRec);
					sqlInsert+=","+SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.pkCropDemand);
					sqlInsert+=",'"+dbObj.SoilSymbol.Replace("'","''")+"'";
					sqlInsert+=","+SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.RecN);
					sqlInsert+=","+SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.RecP2O5);
					sqlInsert+=","+SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.RecK2O);
					sqlInsert+=","+SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.RecCrop2N);
					sqlInsert+=","+SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.RecCrop2P2O5);
					sqlInsert+=","+SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.RecCrop2K2O);
					sqlInsert+=","+SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.RecNI65);
					sqlInsert+=","+SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.RecNI85);
					sqlInsert+=",'"+dbObj.GeoFeature.Replace("'","''")+"'";
					sqlInsert+=",'"+dbObj.Notes.Replace("'","''")+"'";
					sqlInsert+=");";
				}
			}
			catch
			{
				throw;
			}
			return sqlInsert;
		}
		
		/// <summary>
		/// returns the UPDATE table by WHERE command string
		/// </summary>
		/// <returns>returns the UPDATE table by WHERE command string as a text object</returns>
		/// <param name="obj">SoilTestSamples obj</param>
		/// <param name="WhereSql">The Where part of the SQL statement</param>
		public static string getSqlUpdateWhere(object obj,string WhereSql)
		{
			// The cast throws InvalidCastException for any other type. A null passes the cast and
			// then fails at Validate.
			return getSqlUpdateWhere((SnapPlus.DejaDAL.SoilTestSamples)obj,WhereSql);
		}
		
		/// <summary>
		/// returns the UPDATE table by WHERE command string
		/// </summary>
		/// <returns>returns the UPDATE table by WHERE command string as a text object</returns>
		public static string getSqlUpdateWhere(SnapPlus.DejaDAL.SoilTestSamples dbObj,string WhereSql)
		{
			string sqlUpdate = @"";
			
			dbObj.Validate();
			// A null WhereSql throws here. If the trimmed text is empty, the WHERE matches the
			// row's ID. If it contains "where" anywhere, in any case, including inside a value or
			// name, it is used as given. Otherwise "WHERE " is put in front, so fieldID='abc'
			// becomes " WHERE fieldID='abc';".
			WhereSql=WhereSql.Trim();
			if (WhereSql.Length==0)
			{
				WhereSql="WHERE (ID='"+dbObj.ID.ToString()+"');";
			}
			else if (!WhereSql.ToLower().Contains("where"))
			{
				WhereSql="WHERE "+WhereSql;
			}
			// The leading space separates the clause from the last SET item, and the semicolon
			// ends the statement.
			WhereSql=" "+WhereSql+";";
			try
			{
				// Every column except ID is rewritten from the object, so any field left unset on
				// it overwrites the stored value.
				sqlUpdate = "UPDATE SoilTestSamples SET ";
				sqlUpdate += " farmID='"+dbObj.farmID.ToString()+"'";
				sqlUpdate+=",fieldID='"+dbObj.fieldID.ToString()+"'";
				sqlUpdate+=",testID='"+dbObj.testID.ToString()+"'";
				sqlUpdate+=",Name='"+dbObj.Name.Replace("'","''")+"'";
				sqlUpdate+=",SourceData='"+dbObj.SourceData.Replace("'","''")+"'";
				sqlUpdate+=",pH="+SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.pH);
				sqlUpdate+=",OM="+SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.OM);
				sqlUpdate+=",P="+SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.P);
				sqlUpdate+=",K="+SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.K);
				sqlUpdate+=",Ca="+SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.Ca);
				sqlUpdate+=",Mg="+SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.Mg);
				sqlUpdate+=",CEC="+SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.CEC);
				sqlUpdate+=",B="+SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.B);
				sqlUpdate+=",Mn="+SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.Mn);
				sqlUpdate+=",Zn="+SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.Zn);
				sqlUpdate+=",S="+SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.S);
				sqlUpdate+=",Cu="+SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.Cu);
				sqlUpdate+=",Fe="+SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.Fe);
				sqlUpdate+=",BpH="+SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.BpH);
				sqlUpdate+=",LimeRec="+SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.LimeRec);
				sqlUpdate+=",pkCropDemand="+SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.pkCropDemand);
				sqlUpdate+=",SoilSymbol='"+dbObj.SoilSymbol.Replace("'","''")+"'";
				sqlUpdate+=",RecN="+SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.RecN);
				sqlUpdate+=",RecP2O5="+SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.RecP2O5);
				sqlUpdate+=",RecK2O="+SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.RecK2O);
				sqlUpdate+=",RecCrop2N="+SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.RecCrop2N);
				sqlUpdate+=",RecCrop2P2O5="+SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.RecCrop2P2O5);
				sqlUpdate+=",RecCrop2K2O="+SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.RecCrop2K2O);
				sqlUpdate+=",RecNI65="+SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.RecNI65);
				sqlUpdate+=",RecNI85="+SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.RecNI85);
				sqlUpdate+=",GeoFeature='"+dbObj.GeoFeature.Replace("'","''")+"'";
				sqlUpdate+=",Notes='"+dbObj.Notes.Replace("'","''")+"'";
				sqlUpdate+=WhereSql;
			}
			catch
			{
				throw;
			}
			return sqlUpdate;
		}
		
		/// <summary>
		/// returns the UPDATE table by ID command string
		/// </summary>
		/// <returns>returns the UPDATE table by ID command string as a text object</returns>
		/// <param name="obj">SoilTestSamples obj</param>
		public static string getSqlUpdateByID(object obj)
		{
			// The cast throws for any other type, and a null fails at Validate.
			return getSqlUpdateByID((SnapPlus.DejaDAL.SoilTestSamples)obj);
		}
		
		/// <summary>
		/// returns the UPDATE table by ID command string
		/// </summary>
		/// <returns>returns the UPDATE table by ID command string as a text object</returns>
		public static string getSqlUpdateByID(SnapPlus.DejaDAL.SoilTestSamples dbObj)
		{
			string sqlUpdate = @"";

			dbObj.Validate();
			try
			{
				// Same SET list as getSqlUpdateWhere, but the WHERE is fixed to the row's ID, so
				// at most one row changes.
				sqlUpdate="UPDATE SoilTestSamples SET ";
				sqlUpdate += " farmID='"+dbObj.farmID.ToString()+"'";
				sqlUpdate+=",fieldID='"+dbObj.fieldID.ToString()+"'";
				sqlUpdate+=",testID='"+dbObj.testID.ToString()+"'";
				sqlUpdate+=",Name='"+dbObj.Name.Replace("'","''")+"'";
				sqlUpdate+=",SourceData='"+dbObj.SourceData.Replace("'","''")+"'";
				sqlUpdate+=",pH="+SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.pH);
				sqlUpdate+=",OM="+SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.OM);
				sqlUpdate+=",P="+SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.P);
				sqlUpdate+=",K="+SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.K);
				sqlUpdate+=",Ca="+SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.Ca);
				sqlUpdate+=",Mg="+SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.Mg);
				sqlUpdate+=",CEC="+SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.CEC);
				sqlUpdate+=",B="+SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.B);
				sqlUpdate+=",Mn="+SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.Mn);
				sqlUpdate+=",Zn="+SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.Zn);
				sqlUpdate+=",S="+SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.S);
				sqlUpdate+=",Cu="+SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.Cu);
				sqlUpdate+=",Fe="+SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.Fe);
				sqlUpdate+=",BpH="+SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.BpH);
				sqlUpdate+=",LimeRec="+SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.LimeRec);
				sqlUpdate+=",pkCropDemand="+SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.pkCropDemand);
				sqlUpdate+=",SoilSymbol='"+dbObj.SoilSymbol.Replace("'","''")+"'";
				sqlUpdate+=",RecN="+SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.RecN);
				sqlUpdate+=",RecP2O5="+SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.RecP2O5);
				sqlUpdate+=",RecK2O="+SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.RecK2O);
				sqlUpdate+=",RecCrop2N="+SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.RecCrop2N);
				sqlUpdate+=",RecCrop2P2O5="+SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.RecCrop2P2O5);
				sqlUpdate+=",RecCrop2K2O="+SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.RecCrop2K2O);
				sqlUpdate+=",RecNI65="+SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.RecNI65);
				sqlUpdate+=",RecNI85="+SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.RecNI85);
				sqlUpdate+=",GeoFeature='"+dbObj.GeoFeature.Replace("'","''")+"'";
				sqlUpdate+=",Notes='"+dbObj.Notes.Replace("'","''")+"'";
				sqlUpdate+=" WHERE (ID='"+dbObj.ID.ToString()+"');";
			}
			catch
			{
				throw;
			}
			return sqlUpdate;
		}
		
		/// <summary>
		/// returns the deleteAll command string
		/// </summary>
		/// <returns>returns the deleteAll command string as a text object</returns>
		public static string getSqlDeleteAll()
		{
			// No WHERE, so every row is removed. This text also has no trailing semicolon, unlike
			// the other builders.
			return @"DELETE FROM SoilTestSamples";
		}
		
		/// <summary>
		/// returns the DELETEbyID command string
		/// </summary>
		/// <returns>returns the deleteByID command string as a text object</returns>
		public static string getSqlDeleteByID(object obj)
		{
			// The cast throws InvalidCastException for any other type.
			return getSqlDeleteByID((SnapPlus.DejaDAL.SoilTestSamples)obj);
		}
		
		/// <summary>
		/// returns the DELETEbyID command string
		/// </summary>
		/// <returns>returns the deleteByID command string as a text object</returns>
		public static string getSqlDeleteByID(SnapPlus.DejaDAL.SoilTestSamples dbObj)
		{
			string sqlDelete = @"";

			try
			{
				// Only ID is read and Validate is not called, so a row that fails validation can
				// still be deleted. A null dbObj throws here.
				sqlDelete="DELETE FROM SoilTestSamples WHERE (ID='"+dbObj.ID.ToString()+"');";
			}
			catch
			{
				throw;
			}
			return sqlDelete;
		}
	} 
}

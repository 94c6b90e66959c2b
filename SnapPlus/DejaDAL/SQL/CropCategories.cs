using System;
using System.Linq;
using System.Text;
using SnapPlus.Abstract;
using Dapper;

namespace SnapPlus.DejaDAL.SQL
{ 
	public class CropCategories 
	{ 
		private getSql _sqlItem;

		public CropCategories()
		{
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
			public static string CommandText
			{
				get {return @"SELECT * FROM CropCategories";}
			}
		#endregion

		/// <summary>
		/// returns the Create table SQL command string
		/// </summary>
		/// <returns>returns the Create table SQL command string as a text object</returns>
		public static string getSqlCreate()
		{
			return @""
					+ @"CREATE TABLE IF NOT EXISTS CropCategories ("
					+ @"    ID				Guid,"
					+ @"farmID			Guid Not Null,"
					+ @"Name			Text Not Null Default 'missing',"
					+ @"Notes			Text	Not Null Default '',"
					+ @"CONSTRAINT pk_ID 		PRIMARY KEY (ID),"
					+ @"CONSTRAINT fk_farmID	FOREIGN KEY (farmID)	REFERENCES Farms(ID))"
					+";";
		}

		/// <summary>
		/// returns the OrderBy clause for an sql statement
		/// </summary>
		/// <returns>returns the OrderBy clause for an sql statement as a text object</returns>
		public static string getSqlOrderBy()
		{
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
			Type objType=obj.GetType();
			if (objType.Equals(typeof(SnapPlus.DejaDAL.CropCategories)))
				str=getSqlInsert((SnapPlus.DejaDAL.CropCategories)obj);
			else if (objType.Equals(typeof(DejaVu.Collections.Generic.UndoRedoList<SnapPlus.DejaDAL.CropCategories>)))
				str=getSqlInsert((DejaVu.Collections.Generic.UndoRedoList<SnapPlus.DejaDAL.CropCategories>)obj);
			return str;
		}
		
		/// <summary>
		/// returns the INSERT sql command text
		/// </summary>
		/// <returns>returns the INSERT sql command text as a text object</returns>
		public static string getSqlInsert(DejaVu.Collections.Generic.UndoRedoList<SnapPlus.DejaDAL.CropCategories> dbObjs)
		{
			int iSize=200;
			if (dbObjs.Count>200) {iSize=2048;}
			StringBuilder sbSql = new StringBuilder(@"",iSize);
			foreach (SnapPlus.DejaDAL.CropCategories dbObj in dbObjs)
				sbSql.Append(getSqlInsert(dbObj,dbObj.IsDirty));
			return sbSql.ToString();
		}
		
		/// <summary>
		/// returns the INSERT sql command text
		/// </summary>
		/// <param name="dbObj">CropCategories obj</param>
		/// <returns>returns the INSERT sql command text as a text object</returns>
		public static string getSqlInsert(SnapPlus.DejaDAL.CropCategories dbObj)
		{
			string sqlInsert = @"";
			
			dbObj.Validate();
			try
			{
				sqlInsert="INSERT OR REPLACE INTO CropCategories";
				sqlInsert+=" (ID,farmID,Name,Notes)";
				sqlInsert+=" VALUES (";
				sqlInsert+=" '"+dbObj.ID.ToString()+"'";
				sqlInsert+=",'"+dbObj.farmID.ToString()+"'";
				sqlInsert+=",'"+dbObj.Name.Replace("'","''")+"'";
				sqlInsert+=",'"+dbObj.Notes.Replace("'","''")+"'";
				sqlInsert+=");";
			}
			catch
			{
				throw;
			}
			return sqlInsert;
		}

		/// <summary>
		/// Return the Insert SQL, but ONLY if isDirty is set true
		/// </summary>
		public static string getSqlInsert(SnapPlus.DejaDAL.CropCategories dbObj,bool IsDirty)
		{
			string sqlInsert = @"";
			
			dbObj.Validate();
			try
			{
				if (dbObj.IsDirty)
				{
					sqlInsert="INSERT OR REPLACE INTO CropCategories";
					sqlInsert+=" (ID,farmID,Name,Notes)";
					sqlInsert+=" VALUES (";
					sqlInsert+=" '"+dbObj.ID.ToString()+"'";
					sqlInsert+=",'"+dbObj.farmID.ToString()+"'";
					sqlInsert+=",'"+dbObj.Name.Replace("'","''")+"'";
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
		/// <param name="obj">CropCategories obj</param>
		/// <param name="WhereSql">The Where part of the SQL statement</param>
		public static string getSqlUpdateWhere(object obj,string WhereSql)
		{
			return getSqlUpdateWhere((SnapPlus.DejaDAL.CropCategories)obj,WhereSql);
		}
		
		/// <summary>
		/// returns the UPDATE table by WHERE command string
		/// </summary>
		/// <returns>returns the UPDATE table by WHERE command string as a text object</returns>
		public static string getSqlUpdateWhere(SnapPlus.DejaDAL.CropCategories dbObj,string WhereSql)
		{
			string sqlUpdate = @"";
			
			dbObj.Validate();
			WhereSql=WhereSql.Trim();
			if (WhereSql.Length==0)
			{
				WhereSql="WHERE (ID='"+dbObj.ID.ToString()+"');";
			}
			else if (!WhereSql.ToLower().Contains("where"))
			{
				WhereSql="WHERE "+WhereSql;
			}
			WhereSql=" "+WhereSql+";";
			try
			{
				sqlUpdate = "UPDATE CropCategories SET ";
				sqlUpdate += " farmID='"+dbObj.farmID.ToString()+"'";
				sqlUpdate+=",Name='"+dbObj.Name.Replace("'","''")+"'";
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
		/// <param name="obj">CropCategories obj</param>
		public static string getSqlUpdateByID(object obj)
		{
			return getSqlUpdateByID((SnapPlus.DejaDAL.CropCategories)obj);
		}
		
		/// <summary>
		/// returns the UPDATE table by ID command string
		/// </summary>
		/// <returns>returns the UPDATE table by ID command string as a text object</returns>
		public static string getSqlUpdateByID(SnapPlus.DejaDAL.CropCategories dbObj)
		{
			string sqlUpdate = @"";

			dbObj.Validate();
			try
			{
				sqlUpdate="UPDATE CropCategories SET ";
				sqlUpdate += " farmID='"+dbObj.farmID.ToString()+"'";
				sqlUpdate+=",Name='"+dbObj.Name.Replace("'","''")+"'";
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
			return @"DELETE FROM CropCategories";
		}
		
		/// <summary>
		/// returns the DELETEbyID command string
		/// </summary>
		/// <returns>returns the deleteByID command string as a text object</returns>
		public static string getSqlDeleteByID(object obj)
		{
			return getSqlDeleteByID((SnapPlus.DejaDAL.CropCategories)obj);
		}
		
		/// <summary>
		/// returns the DELETEbyID command string
		/// </summary>
		/// <returns>returns the deleteByID command string as a text object</returns>
		public static string getSqlDeleteByID(SnapPlus.DejaDAL.CropCategories dbObj)
		{
			string sqlDelete = @"";

			try
			{
				sqlDelete="DELETE FROM CropCategories WHERE (ID='"+dbObj.ID.ToString()+"');";
			}
			catch
			{
				throw;
			}
			return sqlDelete;
		}
	} 
}

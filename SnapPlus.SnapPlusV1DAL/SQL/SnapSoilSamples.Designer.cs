namespace SnapPlus.SnapPlusV1DAL.SQL {
    using SnapPlus.SQL;
    using System;
    using System.Collections.Generic;
    using System.Data.SQLite;
    using System.Text;

    public class SnapSoilSamples {
		#region CONSTRUCTOR
		private getSql _sqlItem;

		public SnapSoilSamples() {
			getSql gsValue = new getSql();
			gsValue.CommandText		= CommandText;
			gsValue.Create			= getSqlCreate;
			gsValue.OrderBy			= getSqlOrderBy;
			gsValue.DeleteAll		= getSqlDeleteAll;
			gsValue.DeleteAllByID	= getSqlDeleteByID;
			gsValue.Insert			= f=>getSqlInsert(f);
			gsValue.UpdateWhere		= (f, w)=>getSqlUpdateWhere(f, w);
			gsValue.UpdateByID		= f => getSqlUpdateByID(f);
			SqlItem = gsValue;
		}
		#endregion CONSTRUCTOR

		#region PROPERTIES
		public getSql SqlItem {
			get { return _sqlItem; }
			set { _sqlItem = value; }
		}

		public static string CommandText {
			get {
				return "SELECT * FROM SnapSoilSamples";
			}
		}
		#endregion PROPERTIES

		#region OTHER METHODS
		public static string getSqlCreate() {
			string sqlString = "";
			sqlString += "CREATE TABLE IF NOT EXISTS SnapSoilSamples (";
			sqlString +=   "clientID TEXT,";
			sqlString += 	"farmID TEXT,";
			sqlString += 	"fieldID TEXT,";
			sqlString += 	"testID TEXT,";
			sqlString += 	"sampleID TEXT,";
			sqlString += 	"sampleNumber TEXT,";
			sqlString += 	"sampleLatitude FLOAT,";
			sqlString += 	"sampleLongitude FLOAT,";
			sqlString += 	"samplepH FLOAT,";
			sqlString += 	"sampleOM FLOAT,";
			sqlString += 	"sampleP FLOAT,";
			sqlString += 	"sampleK FLOAT,";
			sqlString += 	"sampleCa FLOAT,";
			sqlString += 	"sampleMg FLOAT,";
			sqlString += 	"sampleCEC FLOAT,";
			sqlString += 	"sampleB FLOAT,";
			sqlString += 	"sampleMn FLOAT,";
			sqlString += 	"sampleZ FLOAT,";
			sqlString += 	"sampleS FLOAT,";
			sqlString += 	"sampleCu FLOAT,";
			sqlString += 	"sampleFe FLOAT,";
			sqlString += 	"sampleBph FLOAT,";
			sqlString += 	"sampleNotes TEXT)";
			sqlString += ";";
			return sqlString;
		}

		public static string getSqlOrderBy() {
			return "";
		}

		public static string getSqlInsert(object obj) {
			string sqlString = "";
			Type type = obj.GetType();

			if (type.Equals(typeof(SnapPlus.SnapPlusV1DAL.SnapSoilSamples))) {
				sqlString = getSqlInsert((SnapPlus.SnapPlusV1DAL.SnapSoilSamples)obj);
			}
			else if (type.Equals(typeof(List<SnapPlus.SnapPlusV1DAL.SnapSoilSamples>))) {
				sqlString = getSqlInsert((List<SnapPlus.SnapPlusV1DAL.SnapSoilSamples>)obj);
			}
			return sqlString;
		}

		public static string getSqlInsert(List<SnapPlus.SnapPlusV1DAL.SnapSoilSamples> dbObjs) {
			int StringBuilderCapacity = dbObjs.Count > 200 ? 2048 : 200;
			StringBuilder sqlString = new StringBuilder("", StringBuilderCapacity);

			foreach (SnapPlus.SnapPlusV1DAL.SnapSoilSamples dbObj in dbObjs) {
				sqlString.Append(getSqlInsert(dbObj, dbObj.IsDirty));
			}
			return sqlString.ToString();
		}

		public static string getSqlInsert(SnapPlus.SnapPlusV1DAL.SnapSoilSamples dbObj) {
			string sqlString = "";

			dbObj.Validate();
			try {
			    sqlString  = "INSERT OR REPLACE INTO SnapSoilSamples";
				sqlString += " (clientID,farmID,fieldID,testID,sampleID,sampleNumber,sampleLatitude,sampleLongitude,samplepH,sampleOM,sampleP,sampleK,sampleCa,sampleMg,sampleCEC,sampleB,sampleMn,sampleZ,sampleS,sampleCu,sampleFe,sampleBph,sampleNotes)";
			    sqlString += " VALUES (";
					   sqlString += " '" + dbObj.clientID.Replace("'","''") + "'";
					   sqlString += ",'" + dbObj.farmID.Replace("'","''") + "'";
					   sqlString += ",'" + dbObj.fieldID.Replace("'","''") + "'";
					   sqlString += ",'" + dbObj.testID.Replace("'","''") + "'";
					   sqlString += ",'" + dbObj.sampleID.Replace("'","''") + "'";
					   sqlString += ",'" + dbObj.sampleNumber.Replace("'","''") + "'";
				sqlString += "," + SQLiteRealString.ToSQLiteRealString(dbObj.sampleLatitude);
				sqlString += "," + SQLiteRealString.ToSQLiteRealString(dbObj.sampleLongitude);
				sqlString += "," + SQLiteRealString.ToSQLiteRealString(dbObj.samplepH);
				sqlString += "," + SQLiteRealString.ToSQLiteRealString(dbObj.sampleOM);
				sqlString += "," + SQLiteRealString.ToSQLiteRealString(dbObj.sampleP);
				sqlString += "," + SQLiteRealString.ToSQLiteRealString(dbObj.sampleK);
				sqlString += "," + SQLiteRealString.ToSQLiteRealString(dbObj.sampleCa);
				sqlString += "," + SQLiteRealString.ToSQLiteRealString(dbObj.sampleMg);
				sqlString += "," + SQLiteRealString.ToSQLiteRealString(dbObj.sampleCEC);
				sqlString += "," + SQLiteRealString.ToSQLiteRealString(dbObj.sampleB);
				sqlString += "," + SQLiteRealString.ToSQLiteRealString(dbObj.sampleMn);
				sqlString += "," + SQLiteRealString.ToSQLiteRealString(dbObj.sampleZ);
				sqlString += "," + SQLiteRealString.ToSQLiteRealString(dbObj.sampleS);
				sqlString += "," + SQLiteRealString.ToSQLiteRealString(dbObj.sampleCu);
				sqlString += "," + SQLiteRealString.ToSQLiteRealString(dbObj.sampleFe);
				sqlString += "," + SQLiteRealString.ToSQLiteRealString(dbObj.sampleBph);
					   sqlString += ",'" + dbObj.sampleNotes.Replace("'","''") + "'";
			    sqlString += ");";
		    }
			catch {
				throw;
		    }
			return sqlString;
		}

		public static string getSqlInsert(SnapPlus.SnapPlusV1DAL.SnapSoilSamples dbObj, bool IsDirty) {
			string sqlString = "";

			dbObj.Validate();
			try {
			    sqlString  = "INSERT OR REPLACE INTO SnapSoilSamples";
				sqlString += " (clientID,farmID,fieldID,testID,sampleID,sampleNumber,sampleLatitude,sampleLongitude,samplepH,sampleOM,sampleP,sampleK,sampleCa,sampleMg,sampleCEC,sampleB,sampleMn,sampleZ,sampleS,sampleCu,sampleFe,sampleBph,sampleNotes)";
			    sqlString += " VALUES (";
					   sqlString += " '" + dbObj.clientID.Replace("'","''") + "'";
					   sqlString += ",'" + dbObj.farmID.Replace("'","''") + "'";
					   sqlString += ",'" + dbObj.fieldID.Replace("'","''") + "'";
					   sqlString += ",'" + dbObj.testID.Replace("'","''") + "'";
					   sqlString += ",'" + dbObj.sampleID.Replace("'","''") + "'";
					   sqlString += ",'" + dbObj.sampleNumber.Replace("'","''") + "'";
				sqlString += "," + SQLiteRealString.ToSQLiteRealString(dbObj.sampleLatitude);
				sqlString += "," + SQLiteRealString.ToSQLiteRealString(dbObj.sampleLongitude);
				sqlString += "," + SQLiteRealString.ToSQLiteRealString(dbObj.samplepH);
				sqlString += "," + SQLiteRealString.ToSQLiteRealString(dbObj.sampleOM);
				sqlString += "," + SQLiteRealString.ToSQLiteRealString(dbObj.sampleP);
				sqlString += "," + SQLiteRealString.ToSQLiteRealString(dbObj.sampleK);
				sqlString += "," + SQLiteRealString.ToSQLiteRealString(dbObj.sampleCa);
				sqlString += "," + SQLiteRealString.ToSQLiteRealString(dbObj.sampleMg);
				sqlString += "," + SQLiteRealString.ToSQLiteRealString(dbObj.sampleCEC);
				sqlString += "," + SQLiteRealString.ToSQLiteRealString(dbObj.sampleB);
				sqlString += "," + SQLiteRealString.ToSQLiteRealString(dbObj.sampleMn);
				sqlString += "," + SQLiteRealString.ToSQLiteRealString(dbObj.sampleZ);
				sqlString += "," + SQLiteRealString.ToSQLiteRealString(dbObj.sampleS);
				sqlString += "," + SQLiteRealString.ToSQLiteRealString(dbObj.sampleCu);
				sqlString += "," + SQLiteRealString.ToSQLiteRealString(dbObj.sampleFe);
				sqlString += "," + SQLiteRealString.ToSQLiteRealString(dbObj.sampleBph);
					   sqlString += ",'" + dbObj.sampleNotes.Replace("'","''") + "'";
			    sqlString += ");";
		    }
			catch {
				throw;
		    }
			return sqlString;
		}

		public static string getSqlUpdateWhere(object obj, string WhereSql) {
			return getSqlUpdateWhere((SnapPlus.SnapPlusV1DAL.SnapSoilSamples)obj, WhereSql);
		}

		public static string getSqlUpdateWhere(SnapPlus.SnapPlusV1DAL.SnapSoilSamples dbObj, string WhereSql) {
			string sqlString = "";

			dbObj.Validate();
			WhereSql = WhereSql.Trim();
			if (WhereSql.Length == 0) {
				return sqlString;
			}
			if (!WhereSql.ToLower().Contains("where")) {
				WhereSql = "WHERE " + WhereSql;
			}
			WhereSql = " " + WhereSql + ";";
			try {
				sqlString  = "UPDATE SnapSoilSamples SET ";
				sqlString += " clientID='" + dbObj.clientID.Replace("'","''") + "'";
				sqlString += ",farmID='" + dbObj.farmID.Replace("'","''") + "'";
				sqlString += ",fieldID='" + dbObj.fieldID.Replace("'","''") + "'";
				sqlString += ",testID='" + dbObj.testID.Replace("'","''") + "'";
				sqlString += ",sampleID='" + dbObj.sampleID.Replace("'","''") + "'";
				sqlString += ",sampleNumber='" + dbObj.sampleNumber.Replace("'","''") + "'";
				sqlString += ",sampleLatitude=" + SQLiteRealString.ToSQLiteRealString(dbObj.sampleLatitude);
				sqlString += ",sampleLongitude=" + SQLiteRealString.ToSQLiteRealString(dbObj.sampleLongitude);
				sqlString += ",samplepH=" + SQLiteRealString.ToSQLiteRealString(dbObj.samplepH);
				sqlString += ",sampleOM=" + SQLiteRealString.ToSQLiteRealString(dbObj.sampleOM);
				sqlString += ",sampleP=" + SQLiteRealString.ToSQLiteRealString(dbObj.sampleP);
				sqlString += ",sampleK=" + SQLiteRealString.ToSQLiteRealString(dbObj.sampleK);
				sqlString += ",sampleCa=" + SQLiteRealString.ToSQLiteRealString(dbObj.sampleCa);
				sqlString += ",sampleMg=" + SQLiteRealString.ToSQLiteRealString(dbObj.sampleMg);
				sqlString += ",sampleCEC=" + SQLiteRealString.ToSQLiteRealString(dbObj.sampleCEC);
				sqlString += ",sampleB=" + SQLiteRealString.ToSQLiteRealString(dbObj.sampleB);
				sqlString += ",sampleMn=" + SQLiteRealString.ToSQLiteRealString(dbObj.sampleMn);
				sqlString += ",sampleZ=" + SQLiteRealString.ToSQLiteRealString(dbObj.sampleZ);
				sqlString += ",sampleS=" + SQLiteRealString.ToSQLiteRealString(dbObj.sampleS);
				sqlString += ",sampleCu=" + SQLiteRealString.ToSQLiteRealString(dbObj.sampleCu);
				sqlString += ",sampleFe=" + SQLiteRealString.ToSQLiteRealString(dbObj.sampleFe);
				sqlString += ",sampleBph=" + SQLiteRealString.ToSQLiteRealString(dbObj.sampleBph);
				sqlString += ",sampleNotes='" + dbObj.sampleNotes.Replace("'","''") + "'";
				sqlString += WhereSql;
			}
			catch {
				throw;
			}
			return sqlString;
		}

		public static string getSqlUpdateByID(object obj) {
			return getSqlUpdateByID((SnapPlus.SnapPlusV1DAL.SnapSoilSamples)obj);
		}

		public static string getSqlUpdateByID(SnapPlus.SnapPlusV1DAL.SnapSoilSamples dbObj) {
			return "";
		}

		public static string getSqlDeleteAll() {
			return "DELETE FROM SnapSoilSamples";
		}

		public static string getSqlDeleteByID(object obj) {
			return getSqlDeleteByID((SnapPlus.SnapPlusV1DAL.SnapSoilSamples)obj);
		}

		public static string getSqlDeleteByID(SnapPlus.SnapPlusV1DAL.SnapSoilSamples dbObj) {
			return "";
		}
		#endregion OTHER METHODS
    }
}

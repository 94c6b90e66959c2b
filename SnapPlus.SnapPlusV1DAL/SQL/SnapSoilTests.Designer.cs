namespace SnapPlus.SnapPlusV1DAL.SQL {
    using SnapPlus.SQL;
    using System;
    using System.Collections.Generic;
    using System.Data.SQLite;
    using System.Text;

    public class SnapSoilTests {
		#region CONSTRUCTOR
		private getSql _sqlItem;

		public SnapSoilTests() {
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
				return "SELECT * FROM SnapSoilTests";
			}
		}
		#endregion PROPERTIES

		#region OTHER METHODS
		public static string getSqlCreate() {
			string sqlString = "";
			sqlString += "CREATE TABLE IF NOT EXISTS SnapSoilTests (";
			sqlString +=   "clientID TEXT,";
			sqlString += 	"farmID TEXT,";
			sqlString += 	"fieldID TEXT,";
			sqlString += 	"testID TEXT,";
			sqlString += 	"testDate DATETIME,";
			sqlString += 	"testLabID TEXT,";
			sqlString += 	"testLabSampleID TEXT,";
			sqlString += 	"testSampleDensity FLOAT,";
			sqlString += 	"testPlowDepth FLOAT,";
			sqlString += 	"testTargetpH FLOAT,";
			sqlString += 	"testLime1 FLOAT,";
			sqlString += 	"testLime2 FLOAT,";
			sqlString += 	"testAvepH FLOAT,";
			sqlString += 	"testAveOM FLOAT,";
			sqlString += 	"testAveP FLOAT,";
			sqlString += 	"testAveP_Raw FLOAT,";
			sqlString += 	"testAveK FLOAT,";
			sqlString += 	"testAveCa FLOAT,";
			sqlString += 	"testAveMg FLOAT,";
			sqlString += 	"testAveCEC FLOAT,";
			sqlString += 	"testAveB FLOAT,";
			sqlString += 	"testAveMn FLOAT,";
			sqlString += 	"testAveZ FLOAT,";
			sqlString += 	"testAveS FLOAT,";
			sqlString += 	"testAveCu FLOAT,";
			sqlString += 	"testAveFe FLOAT,";
			sqlString += 	"testAveBpH FLOAT,";
			sqlString += 	"testNotes TEXT)";
			sqlString += ";";
			return sqlString;
		}

		public static string getSqlOrderBy() {
			return "";
		}

		public static string getSqlInsert(object obj) {
			string sqlString = "";
			Type type = obj.GetType();

			if (type.Equals(typeof(SnapPlus.SnapPlusV1DAL.SnapSoilTests))) {
				sqlString = getSqlInsert((SnapPlus.SnapPlusV1DAL.SnapSoilTests)obj);
			}
			else if (type.Equals(typeof(List<SnapPlus.SnapPlusV1DAL.SnapSoilTests>))) {
				sqlString = getSqlInsert((List<SnapPlus.SnapPlusV1DAL.SnapSoilTests>)obj);
			}
			return sqlString;
		}

		public static string getSqlInsert(List<SnapPlus.SnapPlusV1DAL.SnapSoilTests> dbObjs) {
			int StringBuilderCapacity = dbObjs.Count > 200 ? 2048 : 200;
			StringBuilder sqlString = new StringBuilder("", StringBuilderCapacity);

			foreach (SnapPlus.SnapPlusV1DAL.SnapSoilTests dbObj in dbObjs) {
				sqlString.Append(getSqlInsert(dbObj, dbObj.IsDirty));
			}
			return sqlString.ToString();
		}

		public static string getSqlInsert(SnapPlus.SnapPlusV1DAL.SnapSoilTests dbObj) {
			string sqlString = "";

			dbObj.Validate();
			try {
			    sqlString  = "INSERT OR REPLACE INTO SnapSoilTests";
				sqlString += " (clientID,farmID,fieldID,testID,testDate,testLabID,testLabSampleID,testSampleDensity,testPlowDepth,testTargetpH,testLime1,testLime2,testAvepH,testAveOM,testAveP,testAveP_Raw,testAveK,testAveCa,testAveMg,testAveCEC,testAveB,testAveMn,testAveZ,testAveS,testAveCu,testAveFe,testAveBpH,testNotes)";
			    sqlString += " VALUES (";
					   sqlString += " '" + dbObj.clientID.Replace("'","''") + "'";
					   sqlString += ",'" + dbObj.farmID.Replace("'","''") + "'";
					   sqlString += ",'" + dbObj.fieldID.Replace("'","''") + "'";
					   sqlString += ",'" + dbObj.testID.Replace("'","''") + "'";
					   sqlString += ",'" + dbObj.testDate.ToString("yyyy-MM-dd HH:mm:ss") + "'";	// this Database type is not Nullable
					   sqlString += ",'" + dbObj.testLabID.Replace("'","''") + "'";
					   sqlString += ",'" + dbObj.testLabSampleID.Replace("'","''") + "'";
				sqlString += "," + SQLiteRealString.ToSQLiteRealString(dbObj.testSampleDensity);
				sqlString += "," + SQLiteRealString.ToSQLiteRealString(dbObj.testPlowDepth);
				sqlString += "," + SQLiteRealString.ToSQLiteRealString(dbObj.testTargetpH);
				sqlString += "," + SQLiteRealString.ToSQLiteRealString(dbObj.testLime1);
				sqlString += "," + SQLiteRealString.ToSQLiteRealString(dbObj.testLime2);
				sqlString += "," + SQLiteRealString.ToSQLiteRealString(dbObj.testAvepH);
				sqlString += "," + SQLiteRealString.ToSQLiteRealString(dbObj.testAveOM);
				sqlString += "," + SQLiteRealString.ToSQLiteRealString(dbObj.testAveP);
				sqlString += "," + SQLiteRealString.ToSQLiteRealString(dbObj.testAveP_Raw);
				sqlString += "," + SQLiteRealString.ToSQLiteRealString(dbObj.testAveK);
				sqlString += "," + SQLiteRealString.ToSQLiteRealString(dbObj.testAveCa);
				sqlString += "," + SQLiteRealString.ToSQLiteRealString(dbObj.testAveMg);
				sqlString += "," + SQLiteRealString.ToSQLiteRealString(dbObj.testAveCEC);
				sqlString += "," + SQLiteRealString.ToSQLiteRealString(dbObj.testAveB);
				sqlString += "," + SQLiteRealString.ToSQLiteRealString(dbObj.testAveMn);
				sqlString += "," + SQLiteRealString.ToSQLiteRealString(dbObj.testAveZ);
				sqlString += "," + SQLiteRealString.ToSQLiteRealString(dbObj.testAveS);
				sqlString += "," + SQLiteRealString.ToSQLiteRealString(dbObj.testAveCu);
				sqlString += "," + SQLiteRealString.ToSQLiteRealString(dbObj.testAveFe);
				sqlString += "," + SQLiteRealString.ToSQLiteRealString(dbObj.testAveBpH);
					   sqlString += ",'" + dbObj.testNotes.Replace("'","''") + "'";
			    sqlString += ");";
		    }
			catch {
				throw;
		    }
			return sqlString;
		}

		public static string getSqlInsert(SnapPlus.SnapPlusV1DAL.SnapSoilTests dbObj, bool IsDirty) {
			string sqlString = "";

			dbObj.Validate();
			try {
			    sqlString  = "INSERT OR REPLACE INTO SnapSoilTests";
				sqlString += " (clientID,farmID,fieldID,testID,testDate,testLabID,testLabSampleID,testSampleDensity,testPlowDepth,testTargetpH,testLime1,testLime2,testAvepH,testAveOM,testAveP,testAveP_Raw,testAveK,testAveCa,testAveMg,testAveCEC,testAveB,testAveMn,testAveZ,testAveS,testAveCu,testAveFe,testAveBpH,testNotes)";
			    sqlString += " VALUES (";
					   sqlString += " '" + dbObj.clientID.Replace("'","''") + "'";
					   sqlString += ",'" + dbObj.farmID.Replace("'","''") + "'";
					   sqlString += ",'" + dbObj.fieldID.Replace("'","''") + "'";
					   sqlString += ",'" + dbObj.testID.Replace("'","''") + "'";
					   sqlString += ",'" + dbObj.testDate.ToString("yyyy-MM-dd HH:mm:ss") + "'";	// this Database type is not Nullable
					   sqlString += ",'" + dbObj.testLabID.Replace("'","''") + "'";
					   sqlString += ",'" + dbObj.testLabSampleID.Replace("'","''") + "'";
				sqlString += "," + SQLiteRealString.ToSQLiteRealString(dbObj.testSampleDensity);
				sqlString += "," + SQLiteRealString.ToSQLiteRealString(dbObj.testPlowDepth);
				sqlString += "," + SQLiteRealString.ToSQLiteRealString(dbObj.testTargetpH);
				sqlString += "," + SQLiteRealString.ToSQLiteRealString(dbObj.testLime1);
				sqlString += "," + SQLiteRealString.ToSQLiteRealString(dbObj.testLime2);
				sqlString += "," + SQLiteRealString.ToSQLiteRealString(dbObj.testAvepH);
				sqlString += "," + SQLiteRealString.ToSQLiteRealString(dbObj.testAveOM);
				sqlString += "," + SQLiteRealString.ToSQLiteRealString(dbObj.testAveP);
				sqlString += "," + SQLiteRealString.ToSQLiteRealString(dbObj.testAveP_Raw);
				sqlString += "," + SQLiteRealString.ToSQLiteRealString(dbObj.testAveK);
				sqlString += "," + SQLiteRealString.ToSQLiteRealString(dbObj.testAveCa);
				sqlString += "," + SQLiteRealString.ToSQLiteRealString(dbObj.testAveMg);
				sqlString += "," + SQLiteRealString.ToSQLiteRealString(dbObj.testAveCEC);
				sqlString += "," + SQLiteRealString.ToSQLiteRealString(dbObj.testAveB);
				sqlString += "," + SQLiteRealString.ToSQLiteRealString(dbObj.testAveMn);
				sqlString += "," + SQLiteRealString.ToSQLiteRealString(dbObj.testAveZ);
				sqlString += "," + SQLiteRealString.ToSQLiteRealString(dbObj.testAveS);
				sqlString += "," + SQLiteRealString.ToSQLiteRealString(dbObj.testAveCu);
				sqlString += "," + SQLiteRealString.ToSQLiteRealString(dbObj.testAveFe);
				sqlString += "," + SQLiteRealString.ToSQLiteRealString(dbObj.testAveBpH);
					   sqlString += ",'" + dbObj.testNotes.Replace("'","''") + "'";
			    sqlString += ");";
		    }
			catch {
				throw;
		    }
			return sqlString;
		}

		public static string getSqlUpdateWhere(object obj, string WhereSql) {
			return getSqlUpdateWhere((SnapPlus.SnapPlusV1DAL.SnapSoilTests)obj, WhereSql);
		}

		public static string getSqlUpdateWhere(SnapPlus.SnapPlusV1DAL.SnapSoilTests dbObj, string WhereSql) {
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
				sqlString  = "UPDATE SnapSoilTests SET ";
				sqlString += " clientID='" + dbObj.clientID.Replace("'","''") + "'";
				sqlString += ",farmID='" + dbObj.farmID.Replace("'","''") + "'";
				sqlString += ",fieldID='" + dbObj.fieldID.Replace("'","''") + "'";
				sqlString += ",testID='" + dbObj.testID.Replace("'","''") + "'";
				sqlString += ",testDate='" + dbObj.testDate.ToString("yyyy-MM-dd HH:mm:ss") + "'";	// this Database type is not Nullable
				sqlString += ",testLabID='" + dbObj.testLabID.Replace("'","''") + "'";
				sqlString += ",testLabSampleID='" + dbObj.testLabSampleID.Replace("'","''") + "'";
				sqlString += ",testSampleDensity=" + SQLiteRealString.ToSQLiteRealString(dbObj.testSampleDensity);
				sqlString += ",testPlowDepth=" + SQLiteRealString.ToSQLiteRealString(dbObj.testPlowDepth);
				sqlString += ",testTargetpH=" + SQLiteRealString.ToSQLiteRealString(dbObj.testTargetpH);
				sqlString += ",testLime1=" + SQLiteRealString.ToSQLiteRealString(dbObj.testLime1);
				sqlString += ",testLime2=" + SQLiteRealString.ToSQLiteRealString(dbObj.testLime2);
				sqlString += ",testAvepH=" + SQLiteRealString.ToSQLiteRealString(dbObj.testAvepH);
				sqlString += ",testAveOM=" + SQLiteRealString.ToSQLiteRealString(dbObj.testAveOM);
				sqlString += ",testAveP=" + SQLiteRealString.ToSQLiteRealString(dbObj.testAveP);
				sqlString += ",testAveP_Raw=" + SQLiteRealString.ToSQLiteRealString(dbObj.testAveP_Raw);
				sqlString += ",testAveK=" + SQLiteRealString.ToSQLiteRealString(dbObj.testAveK);
				sqlString += ",testAveCa=" + SQLiteRealString.ToSQLiteRealString(dbObj.testAveCa);
				sqlString += ",testAveMg=" + SQLiteRealString.ToSQLiteRealString(dbObj.testAveMg);
				sqlString += ",testAveCEC=" + SQLiteRealString.ToSQLiteRealString(dbObj.testAveCEC);
				sqlString += ",testAveB=" + SQLiteRealString.ToSQLiteRealString(dbObj.testAveB);
				sqlString += ",testAveMn=" + SQLiteRealString.ToSQLiteRealString(dbObj.testAveMn);
				sqlString += ",testAveZ=" + SQLiteRealString.ToSQLiteRealString(dbObj.testAveZ);
				sqlString += ",testAveS=" + SQLiteRealString.ToSQLiteRealString(dbObj.testAveS);
				sqlString += ",testAveCu=" + SQLiteRealString.ToSQLiteRealString(dbObj.testAveCu);
				sqlString += ",testAveFe=" + SQLiteRealString.ToSQLiteRealString(dbObj.testAveFe);
				sqlString += ",testAveBpH=" + SQLiteRealString.ToSQLiteRealString(dbObj.testAveBpH);
				sqlString += ",testNotes='" + dbObj.testNotes.Replace("'","''") + "'";
				sqlString += WhereSql;
			}
			catch {
				throw;
			}
			return sqlString;
		}

		public static string getSqlUpdateByID(object obj) {
			return getSqlUpdateByID((SnapPlus.SnapPlusV1DAL.SnapSoilTests)obj);
		}

		public static string getSqlUpdateByID(SnapPlus.SnapPlusV1DAL.SnapSoilTests dbObj) {
			return "";
		}

		public static string getSqlDeleteAll() {
			return "DELETE FROM SnapSoilTests";
		}

		public static string getSqlDeleteByID(object obj) {
			return getSqlDeleteByID((SnapPlus.SnapPlusV1DAL.SnapSoilTests)obj);
		}

		public static string getSqlDeleteByID(SnapPlus.SnapPlusV1DAL.SnapSoilTests dbObj) {
			return "";
		}
		#endregion OTHER METHODS
    }
}

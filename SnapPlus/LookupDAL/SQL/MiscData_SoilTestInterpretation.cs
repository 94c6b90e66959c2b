/*
 * Generates SQLite statement text for the MiscData_SoilTestInterpretation lookup table, which has
 * four text columns plus an integer Low and High per row. The constructor hands the static
 * builders to a getSql object in SqlItem for shared data-access code to call. Object-typed entry
 * points defer to typed overloads, which validate the record and splice its values into the text.
 * No database work happens here.
 */
namespace SnapPlus.LookupDAL.SQL
{
    /// <summary>
    /// Builds the SQL statements for the MiscData_SoilTestInterpretation table and exposes them
    /// through a getSql item for the generic DAL.
    /// </summary>
    public class MiscData_SoilTestInterpretation
    {
        /// <summary>
        /// The getSql built in the constructor.
        /// </summary>
        private getSql _sqlItem;

        /// <summary>
        /// The compiler matches each method group to the delegate type of the getSql member it is
        /// assigned to, choosing among the overloads.
        /// </summary>
        public MiscData_SoilTestInterpretation()
        {
            getSql oSql = new getSql();
            oSql.CommandText = CommandText;
            oSql.Create = getSqlCreate;
            oSql.OrderBy = getSqlOrderBy;
            oSql.DeleteAll = getSqlDeleteAll;
            oSql.DeleteAllByID = getSqlDeleteByID;
            oSql.Insert = getSqlInsert;
            oSql.UpdateWhere = getSqlUpdateWhere;
            oSql.UpdateByID = getSqlUpdateByID;
            SqlItem = oSql;
        }

        public getSql SqlItem
        {
            get { return _sqlItem; }
            set { _sqlItem = value; }
        }

        #region Static createSQL Methods
        public static string CommandText
        {
            get { return "SELECT * FROM MiscData_SoilTestInterpretation"; }
        }

        /// <summary>
        /// Low and High are Integer columns; the rest, besides ID, are Text. IF NOT EXISTS leaves
        /// an existing table untouched, even if its columns differ.
        /// </summary>
        public static string getSqlCreate()
        {
            string sRet = "";
            sRet = sRet + "CREATE TABLE IF NOT EXISTS MiscData_SoilTestInterpretation (";
            sRet = sRet + "ID Guid,";
            sRet = sRet + "PKDemandLevel Text,";
            sRet = sRet + "SubsoilGroup Text,";
            sRet = sRet + "Symbol Text,";
            sRet = sRet + "Value Text,";
            sRet = sRet + "Low Integer,";
            sRet = sRet + "High Integer,";
            sRet = sRet + "CONSTRAINT pk_ID \tPRIMARY KEY (ID))";
            sRet = sRet + ";";
            return sRet;
        }

        public static string getSqlOrderBy()
        {
            string sRet = "";
            return sRet;
        }

        /// <summary>
        /// Dispatches on the exact type: a record or a List of records. Any other type returns an
        /// empty string, and a null throws at GetType.
        /// </summary>
        public static string getSqlInsert(object obj)
        {
            string sRet = "";
            System.Type oType = obj.GetType();
            if (oType.Equals(typeof(SnapPlus.LookupDAL.MiscData_SoilTestInterpretation)))
            {
                sRet = getSqlInsert((SnapPlus.LookupDAL.MiscData_SoilTestInterpretation)obj);
            }
            else if (oType.Equals(typeof(System.Collections.Generic.List<SnapPlus.LookupDAL.MiscData_SoilTestInterpretation>)))
            {
                sRet = getSqlInsert((System.Collections.Generic.List<SnapPlus.LookupDAL.MiscData_SoilTestInterpretation>)obj);
            }
            return sRet;
        }

        /// <summary>
        /// Writes one statement per record in list order, appended back to back; an empty list
        /// yields an empty string. Capacity starts at 200, or at 2048 above 200 records.
        /// </summary>
        public static string getSqlInsert(System.Collections.Generic.List<SnapPlus.LookupDAL.MiscData_SoilTestInterpretation> dbObjs)
        {
            int iCapacity = 200;
            if (dbObjs.Count > 200)
            {
                iCapacity = 2048;
            }
            System.Text.StringBuilder sb = new System.Text.StringBuilder("", iCapacity);
            foreach (var o in dbObjs)
            {
                sb.Append(getSqlInsert(o, o.IsDirty));
            }
            return sb.ToString();
        }

        /// <summary>
        /// Validate comes first. The ID primary key makes INSERT OR REPLACE overwrite a row with
        /// the same ID.
        /// </summary>
        public static string getSqlInsert(SnapPlus.LookupDAL.MiscData_SoilTestInterpretation dbObj)
        {
            string sRet = "";
            dbObj.Validate();
            try
            {
                sRet = "INSERT OR REPLACE INTO MiscData_SoilTestInterpretation";
                sRet = sRet + " (ID,PKDemandLevel,SubsoilGroup,Symbol,Value,Low,High)";
                sRet = sRet + " VALUES (";
                sRet = sRet + " '" + dbObj.ID.ToString() + "'";
                sRet = sRet + ",'" + dbObj.PKDemandLevel.Replace("'", "''") + "'";
                sRet = sRet + ",'" + dbObj.SubsoilGroup.Replace("'", "''") + "'";
                sRet = sRet + ",'" + dbObj.Symbol.Replace("'", "''") + "'";
                // Value is text in this table, so it is quoted and escaped like the other strings:
                // it's becomes 'it''s'.
                sRet = sRet + ",'" + dbObj.Value.Replace("'", "''") + "'";
                // Low and High are integers written with ToString and no quotes, so Low 10 and
                // High 20 end the list as ,10,20.
                sRet = sRet + "," + dbObj.Low.ToString();
                sRet = sRet + "," + dbObj.High.ToString();
                sRet = sRet + ");";
            }
            catch
            {
                throw;
            }
            return sRet;
        }

        /// <summary>
        /// Called once per record by the list builder.
        /// </summary>
        public static string getSqlInsert(SnapPlus.LookupDAL.MiscData_SoilTestInterpretation dbObj, bool IsDirty)
        {
            string sRet = "";
            dbObj.Validate();
            try
            {
                sRet = "INSERT OR REPLACE INTO MiscData_SoilTestInterpretation";
                sRet = sRet + " (ID,PKDemandLevel,SubsoilGroup,Symbol,Value,Low,High)";
                sRet = sRet + " VALUES (";
                sRet = sRet + " '" + dbObj.ID.ToString() + "'";
                sRet = sRet + ",'" + dbObj.PKDemandLevel.Replace("'", "''") + "'";
                sRet = sRet + ",'" + dbObj.SubsoilGroup.Replace("'", "''") + "'";
                sRet = sRet + ",'" + dbObj.Symbol.Replace("'", "''") + "'";
                sRet = sRet + ",'" + dbObj.Value.Replace("'", "''") + "'";
                sRet = sRet + "," + dbObj.Low.ToString();
                sRet = sRet + "," + dbObj.High.ToString();
                sRet = sRet + ");";
            }
            catch
            {
                throw;
            }
            return sRet;
        }

        /// <summary>
        /// Unchecked cast; another type throws InvalidCastException.
        /// </summary>
        public static string getSqlUpdateWhere(object obj, string WhereSql)
        {
            string sRet = "";
            sRet = getSqlUpdateWhere((SnapPlus.LookupDAL.MiscData_SoilTestInterpretation)obj, WhereSql);
            return sRet;
        }

        /// <summary>
        /// Updates every column but ID. WhereSql is appended as given after trimming, so any
        /// quoting inside it is the caller's job.
        /// </summary>
        public static string getSqlUpdateWhere(SnapPlus.LookupDAL.MiscData_SoilTestInterpretation dbObj, string WhereSql)
        {
            string sRet = "";
            dbObj.Validate();
            WhereSql = WhereSql.Trim();
            // Empty text matches this record's ID. Text without where in any case gets a WHERE
            // prefix, so High>50 becomes WHERE High>50. Text that contains where stays as written.
            if (WhereSql.Length == 0)
            {
                WhereSql = "WHERE (ID='" + dbObj.ID.ToString() + "');";
            }
            else if (!WhereSql.ToLower().Contains("where"))
            {
                WhereSql = "WHERE " + WhereSql;
            }
            WhereSql = " " + WhereSql + ";";

            try
            {
                sRet = "UPDATE MiscData_SoilTestInterpretation SET ";
                sRet = sRet + " PKDemandLevel='" + dbObj.PKDemandLevel.Replace("'", "''") + "'";
                sRet = sRet + ",SubsoilGroup='" + dbObj.SubsoilGroup.Replace("'", "''") + "'";
                sRet = sRet + ",Symbol='" + dbObj.Symbol.Replace("'", "''") + "'";
                sRet = sRet + ",Value='" + dbObj.Value.Replace("'", "''") + "'";
                sRet = sRet + ",Low=" + dbObj.Low.ToString();
                sRet = sRet + ",High=" + dbObj.High.ToString();
                sRet = sRet + WhereSql;
            }
            catch
            {
                throw;
            }
            return sRet;
        }

        public static string getSqlUpdateByID(object obj)
        {
            string sRet = "";
            sRet = getSqlUpdateByID((SnapPlus.LookupDAL.MiscData_SoilTestInterpretation)obj);
            return sRet;
        }

        /// <summary>
        /// Changes only the row with this record's ID, and adds none if no such row exists.
        /// </summary>
        public static string getSqlUpdateByID(SnapPlus.LookupDAL.MiscData_SoilTestInterpretation dbObj)
        {
            string sRet = "";
            dbObj.Validate();
            try
            {
                sRet = "UPDATE MiscData_SoilTestInterpretation SET ";
                sRet = sRet + " PKDemandLevel='" + dbObj.PKDemandLevel.Replace("'", "''") + "'";
                sRet = sRet + ",SubsoilGroup='" + dbObj.SubsoilGroup.Replace("'", "''") + "'";
                sRet = sRet + ",Symbol='" + dbObj.Symbol.Replace("'", "''") + "'";
                sRet = sRet + ",Value='" + dbObj.Value.Replace("'", "''") + "'";
                sRet = sRet + ",Low=" + dbObj.Low.ToString();
                sRet = sRet + ",High=" + dbObj.High.ToString();
                sRet = sRet + " WHERE (ID='" + dbObj.ID.ToString() + "');";
            }
            catch
            {
                throw;
            }
            return sRet;
        }

        /// <summary>
        /// No condition, so it removes all rows.
        /// </summary>
        public static string getSqlDeleteAll()
        {
            string sRet = "";
            sRet = sRet + "DELETE FROM MiscData_SoilTestInterpretation";
            return sRet;
        }

        public static string getSqlDeleteByID(object obj)
        {
            string sRet = "";
            sRet = getSqlDeleteByID((SnapPlus.LookupDAL.MiscData_SoilTestInterpretation)obj);
            return sRet;
        }

        /// <summary>
        /// Uses ID only and does not call Validate.
        /// </summary>
        public static string getSqlDeleteByID(SnapPlus.LookupDAL.MiscData_SoilTestInterpretation dbObj)
        {
            string sRet = "";
            try
            {
                sRet = "DELETE FROM MiscData_SoilTestInterpretation WHERE (ID='" + dbObj.ID.ToString() + "');";
            }
            catch
            {
                throw;
            }
            return sRet;
        }
        #endregion
    }
}

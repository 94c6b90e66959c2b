/*
 * Builds the SQLite statement text for the BiosolidSources table, whose rows are keyed by a Guid
 * ID and tie a farm and a nutrient source to a crop year with a set of numeric values and one text
 * field. The constructor packs the static builders into a getSql item as delegates. Shared code
 * can then create, query, insert, update and delete through SqlItem without knowing this row type.
 * The object-taking overloads are the ones those delegates reach, and they cast or dispatch to the
 * typed overloads. Every value is written into the SQL as a literal rather than bound as a
 * parameter, so the quoting of each value matters.
 */
using System;
using Dapper;
using System.Text;
using DejaVu.Collections.Generic;
using SnapPlus.DejaDAL;
using SnapPlus.DejaDAL.SQL;
using SnapPlus.SQL;

namespace SnapPlus.DejaDAL.SQL
{
    /// <summary>
    /// Instances only carry the delegate bundle; all SQL building lives in static methods that can
    /// also be called directly.
    /// </summary>
    public class BiosolidSources
    {
        public BiosolidSources()
        {
            // Each constructor call builds its own getSql item; nothing is shared between
            // instances.
            getSql item=new getSql();

            // CommandText is copied once as a string value, while the other members are delegates
            // that run each time SQL is needed.
            item.CommandText = CommandText;
            item.Create = new Func<string>(getSqlCreate);
            item.OrderBy = new Func<string>(getSqlOrderBy);
            item.DeleteAll = new Func<string>(getSqlDeleteAll);
            // DeleteAllByID is wired to the single-row delete by ID, not to getSqlDeleteAll.
            item.DeleteAllByID = new Func<object, string>(getSqlDeleteByID);
            item.Insert = new Func<object, string>(getSqlInsert);
            // UpdateWhere and UpdateByID both reach the object overloads, which cast to
            // SnapPlus.DejaDAL.BiosolidSources and throw InvalidCastException for any other type.
            item.UpdateWhere = new Func<object, string, string>(getSqlUpdateWhere);
            item.UpdateByID = new Func<object, string>(getSqlUpdateByID);

            SqlItem = item;
        }

        private getSql _sqlItem;
        /// <summary>
        /// Settable, so a caller can swap the delegate bundle after construction; nothing in this
        /// class reads it again.
        /// </summary>
        public getSql SqlItem { get { return _sqlItem; } set { _sqlItem = value; } }

        public static string CommandText
        {
            // Selects all columns with no WHERE; the ORDER BY from getSqlOrderBy is kept separate
            // for the caller to append.
            get { return "SELECT * FROM BiosolidSources"; }
        }
        public static string getSqlCreate()
        {
            // IF NOT EXISTS makes this a no-op on a database that already has the table, so column
            // changes made here do not reach existing files. Deleting a NutrientSources row
            // cascades to its rows here, while farmID has no cascade; SQLite applies both
            // constraints only when foreign-key enforcement is on for the connection. A column
            // added here must also be added to both insert builders and both update builders, in
            // the same position in the column list and the values list.
            return "" +
                  "CREATE TABLE IF NOT EXISTS BiosolidSources (" +
                  "   ID				Guid," +
                  "farmID			Guid Not Null," +
                  "sourceID		Guid Not Null," +
                  "CropYear		Integer Not Null Default '0'," +
                  "SolidUnits			Integer	 	Default '0'," +
                  "Density				Real		Default '0'," +
                  "PctSolids			Real		Default '0'," +
                  "TKN					Real		Default '0'," +
                  "NH4					Real		Default '0'," +
                  "OrgN				Real		Default '0'," +
                  "TP					Real		Default '0'," +
                  "TRK					Real		Default '0'," +
                  "NI					Text Not Null Default 'NA'," +
                  "FirstYearNSurface	Real		Default '0'," +
                  "FirstYearNIncorp	Real		Default '0'," +
                  "FirstYearNInject	Real		Default '0'," +
                  "SecondYearN			Real		Default '0'," +
                  "ThirdYearN			Real		Default '0'," +
                  "FirstYearP2O5		Real		Default '0'," +
                  "SecondYearP2O5		Real		Default '0'," +
                  "ThirdYearP2O5	 	Real		Default '0'," +
                  "FirstYearK2O		Real		Default '0'," +
                  "SecondYearK2O	 	Real		Default '0'," +
                  "ThirdYearK2O		Real		Default '0'," +
                  "CONSTRAINT pk_ID 			PRIMARY KEY (ID)," +
                  "CONSTRAINT fk_farmID		FOREIGN KEY (farmID)	REFERENCES Farms(ID)," +
                  "CONSTRAINT fk_sourceID 	    FOREIGN KEY (sourceID)	REFERENCES NutrientSources(ID)	ON DELETE CASCADE)" +
                  ";";
        }

        public static string getSqlOrderBy()
        {
            // Returned with no leading space, so the caller must separate it from the SQL before
            // it.
            return "" +
                  "ORDER BY CropYear";
        }

        public static string getSqlInsert(object obj)
        {
            string sqlInsert = "";
            // A null obj throws here, from GetType.
            Type type = obj.GetType();
            // The match is on the exact runtime type, so a subclass or any other list type matches
            // neither branch and the method returns an empty string.
            if (type.Equals(typeof(SnapPlus.DejaDAL.BiosolidSources)))
            {
                sqlInsert = getSqlInsert((SnapPlus.DejaDAL.BiosolidSources)obj);
            }
            else if (type.Equals(typeof(UndoRedoList<SnapPlus.DejaDAL.BiosolidSources>)))
            {
                // For a list, only dirty rows produce statements; see the list overload.
                sqlInsert = getSqlInsert((UndoRedoList<SnapPlus.DejaDAL.BiosolidSources>)obj);
            }
            return sqlInsert;
        }

        public static string getSqlInsert(UndoRedoList<SnapPlus.DejaDAL.BiosolidSources> dbObjs)
        {
            // This sets only the StringBuilder's starting capacity; it still grows as needed, so
            // the 200-item threshold affects allocation, not output.
            int Size = 200;
            if (dbObjs.Count > 200) Size = 2048;
            StringBuilder sqlInsert = new StringBuilder("", Size);
            foreach (SnapPlus.DejaDAL.BiosolidSources dbObj in dbObjs)
            {
                // The two-argument overload returns an empty string for a row whose IsDirty is
                // false, so clean rows add nothing, and an empty or all-clean list yields an empty
                // string. Each statement ends with a semicolon, giving a batch such as "INSERT
                // ...;INSERT ...;".
                sqlInsert.Append(getSqlInsert(dbObj, dbObj.IsDirty));
            }
            return sqlInsert.ToString();
        }

        public static string getSqlInsert(SnapPlus.DejaDAL.BiosolidSources dbObj)
        {
            string sqlInsert = "";
            // Validate runs before any text is built, so a row it rejects produces no statement.
            dbObj.Validate();
            try
            {
                // OR REPLACE makes SQLite delete an existing row with the same primary key ID and
                // insert this one, so the statement serves for both new and changed rows.
                sqlInsert = "INSERT OR REPLACE INTO BiosolidSources";
                sqlInsert += " (ID,farmID,sourceID,CropYear,SolidUnits,Density,PctSolids,TKN,NH4,OrgN,TP,TRK,NI,FirstYearNSurface,FirstYearNIncorp,FirstYearNInject,SecondYearN,ThirdYearN,FirstYearP2O5,SecondYearP2O5,ThirdYearP2O5,FirstYearK2O,SecondYearK2O,ThirdYearK2O)";
                sqlInsert += " VALUES (";
                // Guids are written as quoted text in their default ToString form, the same form
                // the update and delete WHERE clauses compare against.
                sqlInsert += " '" + dbObj.ID.ToString() + "'";
                sqlInsert += ",'" + dbObj.farmID.ToString() + "'";
                sqlInsert += ",'" + dbObj.sourceID.ToString() + "'";
                // Integer columns are written with plain ToString and no quotes.
                sqlInsert += "," + dbObj.CropYear.ToString();
                sqlInsert += "," + dbObj.SolidUnits.ToString();
                sqlInsert += "," + dbObj.Density.ToSQLiteRealString();
                sqlInsert += "," + dbObj.PctSolids.ToSQLiteRealString();
                sqlInsert += "," + dbObj.TKN.ToSQLiteRealString();
                sqlInsert += "," + dbObj.NH4.ToSQLiteRealString();
                sqlInsert += "," + dbObj.OrgN.ToSQLiteRealString();
                sqlInsert += "," + dbObj.TP.ToSQLiteRealString();
                sqlInsert += "," + dbObj.TRK.ToSQLiteRealString();
                // NI is the only text column. Each single quote is doubled so the value stays
                // inside its literal, e.g. it's becomes 'it''s'. NI must be non-null here because
                // Replace is called on it.
                sqlInsert += ",'" + dbObj.NI.Replace("'", "''") + "'";
                sqlInsert += "," + dbObj.FirstYearNSurface.ToSQLiteRealString();
                sqlInsert += "," + dbObj.FirstYearNIncorp.ToSQLiteRealString();
                sqlInsert += "," + dbObj.FirstYearNInject.ToSQLiteRealString();
                sqlInsert += "," + dbObj.SecondYearN.ToSQLiteRealString();
                sqlInsert += "," + dbObj.ThirdYearN.ToSQLiteRealString();
                sqlInsert += "," + dbObj.FirstYearP2O5.ToSQLiteRealString();
                sqlInsert += "," + dbObj.SecondYearP2O5.ToSQLiteRealString();
                sqlInsert += "," + dbObj.ThirdYearP2O5.ToSQLiteRealString();
                sqlInsert += "," + dbObj.FirstYearK2O.ToSQLiteRealString();
                sqlInsert += "," + dbObj.SecondYearK2O.ToSQLiteRealString();
                sqlInsert += "," + dbObj.ThirdYearK2O.ToSQLiteRealString();
                sqlInsert += ");";
            }
            catch
            {
                throw;
            }

            return sqlInsert;
        }

        /// <summary>
        /// Produces the same statement as the one-argument overload, but only for a dirty row.
        /// Validate still runs for a clean row before the empty string is returned.
        /// </summary>
        public static string getSqlInsert(SnapPlus.DejaDAL.BiosolidSources dbObj, bool IsDirty)
        {
            string sqlInsert = "";
            dbObj.Validate();
            try
            {
                if (dbObj.IsDirty)
                {
                    sqlInsert = "INSERT OR REPLACE INTO BiosolidSources";
                    sqlInsert += " (ID,farmID,sourceID,CropYear,SolidUnits,Density,PctSolids,TKN,NH4,OrgN,TP,TRK,NI,FirstYearNSurface,FirstYearNIncorp,FirstYearNInject,SecondYearN,ThirdYearN,FirstYearP2O5,SecondYearP2O5,ThirdYearP2O5,FirstYearK2O,SecondYearK2O,ThirdYearK2O)";
                    sqlInsert += " VALUES (";
                    sqlInsert += " '" + dbObj.ID.ToString() + "'";
                    sqlInsert += ",'" + dbObj.farmID.ToString() + "'";
                    sqlInsert += ",'" + dbObj.sourceID.ToString() + "'";
                    sqlInsert += "," + dbObj.CropYear.ToString();
                    sqlInsert += "," + dbObj.SolidUnits.ToString();
                    sqlInsert += "," + dbObj.Density.ToSQLiteRealString();
                    sqlInsert += "," + dbObj.PctSolids.ToSQLiteRealString();
                    sqlInsert += "," + dbObj.TKN.ToSQLiteRealString();
                    sqlInsert += "," + dbObj.NH4.ToSQLiteRealString();
                    sqlInsert += "," + dbObj.OrgN.ToSQLiteRealString();
                    sqlInsert += "," + dbObj.TP.ToSQLiteRealString();
                    sqlInsert += "," + dbObj.TRK.ToSQLiteRealString();
                    sqlInsert += ",'" + dbObj.NI.Replace("'", "''") + "'";
                    sqlInsert += "," + dbObj.FirstYearNSurface.ToSQLiteRealString();
                    sqlInsert += "," + dbObj.FirstYearNIncorp.ToSQLiteRealString();
                    sqlInsert += "," + dbObj.FirstYearNInject.ToSQLiteRealString();
                    sqlInsert += "," + dbObj.SecondYearN.ToSQLiteRealString();
                    sqlInsert += "," + dbObj.ThirdYearN.ToSQLiteRealString();
                    sqlInsert += "," + dbObj.FirstYearP2O5.ToSQLiteRealString();
                    sqlInsert += "," + dbObj.SecondYearP2O5.ToSQLiteRealString();
                    sqlInsert += "," + dbObj.ThirdYearP2O5.ToSQLiteRealString();
                    sqlInsert += "," + dbObj.FirstYearK2O.ToSQLiteRealString();
                    sqlInsert += "," + dbObj.SecondYearK2O.ToSQLiteRealString();
                    sqlInsert += "," + dbObj.ThirdYearK2O.ToSQLiteRealString();
                    sqlInsert += ");";
                }
            }
            catch
            {
                throw;
            }

            return sqlInsert;
        }

        /// <summary>
        /// Entry reached through the UpdateWhere delegate; casts and forwards.
        /// </summary>
        public static string getSqlUpdateWhere(object obj, string WhereSql)
        {
            return getSqlUpdateWhere((SnapPlus.DejaDAL.BiosolidSources)obj, WhereSql);
        }

        public static string getSqlUpdateWhere(SnapPlus.DejaDAL.BiosolidSources dbObj, string WhereSql)
        {
            string sqlUpdate = "";
            dbObj.Validate();
            // The condition is normalized in three cases. Empty after trimming: a WHERE on this
            // row's ID is used. Text without the word where in any letter case: WHERE is prefixed,
            // so TKN=0 becomes " WHERE TKN=0;". Text already containing where: kept as given, e.g.
            // "where ID='x'" becomes " where ID='x';". The clause is inserted verbatim, so a
            // caller-built condition must quote its own values.
            WhereSql = WhereSql.Trim();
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
                // Every column except ID is overwritten, so a condition matching several rows sets
                // all of them to this object's values.
                sqlUpdate = "UPDATE BiosolidSources SET ";
                sqlUpdate += " farmID='" + dbObj.farmID.ToString() + "'";
                sqlUpdate += ",sourceID='" + dbObj.sourceID.ToString() + "'";
                sqlUpdate += ",CropYear=" + dbObj.CropYear.ToString();
                sqlUpdate += ",SolidUnits=" + dbObj.SolidUnits.ToString();
                // Real values here are written with ToSQLiteRealString, as in the inserts, so
                // their text does not come from the current culture's number format.
                sqlUpdate += ",Density=" + dbObj.Density.ToSQLiteRealString();
                sqlUpdate += ",PctSolids=" + dbObj.PctSolids.ToSQLiteRealString();
                sqlUpdate += ",TKN=" + dbObj.TKN.ToSQLiteRealString();
                sqlUpdate += ",NH4=" + dbObj.NH4.ToSQLiteRealString();
                sqlUpdate += ",OrgN=" + dbObj.OrgN.ToSQLiteRealString();
                sqlUpdate += ",TP=" + dbObj.TP.ToSQLiteRealString();
                sqlUpdate += ",TRK=" + dbObj.TRK.ToSQLiteRealString();
                sqlUpdate += ",NI='" + dbObj.NI.Replace("'", "''") + "'";
                sqlUpdate += ",FirstYearNSurface=" + dbObj.FirstYearNSurface.ToSQLiteRealString();
                sqlUpdate += ",FirstYearNIncorp=" + dbObj.FirstYearNIncorp.ToSQLiteRealString();
                sqlUpdate += ",FirstYearNInject=" + dbObj.FirstYearNInject.ToSQLiteRealString();
                sqlUpdate += ",SecondYearN=" + dbObj.SecondYearN.ToSQLiteRealString();
                sqlUpdate += ",ThirdYearN=" + dbObj.ThirdYearN.ToSQLiteRealString();
                sqlUpdate += ",FirstYearP2O5=" + dbObj.FirstYearP2O5.ToSQLiteRealString();
                sqlUpdate += ",SecondYearP2O5=" + dbObj.SecondYearP2O5.ToSQLiteRealString();
                sqlUpdate += ",ThirdYearP2O5=" + dbObj.ThirdYearP2O5.ToSQLiteRealString();
                sqlUpdate += ",FirstYearK2O=" + dbObj.FirstYearK2O.ToSQLiteRealString();
                sqlUpdate += ",SecondYearK2O=" + dbObj.SecondYearK2O.ToSQLiteRealString();
                sqlUpdate += ",ThirdYearK2O=" + dbObj.ThirdYearK2O.ToSQLiteRealString();
                sqlUpdate += WhereSql;
            }
            catch
            {
                throw;
            }

            return sqlUpdate;
        }

        /// <summary>
        /// Entry reached through the UpdateByID delegate; casts and forwards.
        /// </summary>
        public static string getSqlUpdateByID(object obj)
        {
            return getSqlUpdateByID((SnapPlus.DejaDAL.BiosolidSources)obj);
        }

        public static string getSqlUpdateByID(SnapPlus.DejaDAL.BiosolidSources dbObj)
        {
            string sqlUpdate = "";
            dbObj.Validate();
            try
            {
                // Uses the same SET list as getSqlUpdateWhere; keep the two in step when columns
                // change.
                sqlUpdate = "UPDATE BiosolidSources SET ";
                sqlUpdate += " farmID='" + dbObj.farmID.ToString() + "'";
                sqlUpdate += ",sourceID='" + dbObj.sourceID.ToString() + "'";
                sqlUpdate += ",CropYear=" + dbObj.CropYear.ToString();
                sqlUpdate += ",SolidUnits=" + dbObj.SolidUnits.ToString();
                sqlUpdate += ",Density=" + dbObj.Density.ToSQLiteRealString();
                sqlUpdate += ",PctSolids=" + dbObj.PctSolids.ToSQLiteRealString();
                sqlUpdate += ",TKN=" + dbObj.TKN.ToSQLiteRealString();
                sqlUpdate += ",NH4=" + dbObj.NH4.ToSQLiteRealString();
                sqlUpdate += ",OrgN=" + dbObj.OrgN.ToSQLiteRealString();
                sqlUpdate += ",TP=" + dbObj.TP.ToSQLiteRealString();
                sqlUpdate += ",TRK=" + dbObj.TRK.ToSQLiteRealString();
                sqlUpdate += ",NI='" + dbObj.NI.Replace("'", "''") + "'";
                sqlUpdate += ",FirstYearNSurface=" + dbObj.FirstYearNSurface.ToSQLiteRealString();
                sqlUpdate += ",FirstYearNIncorp=" + dbObj.FirstYearNIncorp.ToSQLiteRealString();
                sqlUpdate += ",FirstYearNInject=" + dbObj.FirstYearNInject.ToSQLiteRealString();
                sqlUpdate += ",SecondYearN=" + dbObj.SecondYearN.ToSQLiteRealString();
                sqlUpdate += ",ThirdYearN=" + dbObj.ThirdYearN.ToSQLiteRealString();
                sqlUpdate += ",FirstYearP2O5=" + dbObj.FirstYearP2O5.ToSQLiteRealString();
                sqlUpdate += ",SecondYearP2O5=" + dbObj.SecondYearP2O5.ToSQLiteRealString();
                sqlUpdate += ",ThirdYearP2O5=" + dbObj.ThirdYearP2O5.ToSQLiteRealString();
                sqlUpdate += ",FirstYearK2O=" + dbObj.FirstYearK2O.ToSQLiteRealString();
                sqlUpdate += ",SecondYearK2O=" + dbObj.SecondYearK2O.ToSQLiteRealString();
                sqlUpdate += ",ThirdYearK2O=" + dbObj.ThirdYearK2O.ToSQLiteRealString();
                // The row is found by its ID, which this statement never changes; if no row has
                // that ID, nothing is updated.
                sqlUpdate += " WHERE (ID='" + dbObj.ID.ToString() + "');";
            }
            catch
            {
                throw;
            }

            return sqlUpdate;
        }

        public static string getSqlDeleteAll()
        {
            // Removes every row of the table, with no WHERE and no trailing semicolon.
            return "DELETE FROM BiosolidSources";
        }

        public static string getSqlDeleteByID(object obj)
        {
            // Reached through the DeleteAllByID delegate.
            return getSqlDeleteByID((SnapPlus.DejaDAL.BiosolidSources)obj);
        }

        public static string getSqlDeleteByID(SnapPlus.DejaDAL.BiosolidSources dbObj)
        {
            string sqlDelete = "";
            try
            {
                // Unlike the insert and update builders, this makes no Validate call; only the ID
                // is read.
                sqlDelete = "DELETE FROM BiosolidSources WHERE (ID='" + dbObj.ID.ToString() + "');";
            }
            catch
            {
                throw;
            }

            return sqlDelete;
        }
    }
}

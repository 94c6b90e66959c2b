/*
 * Builds SQLite command strings for the FertilizerSources table, whose rows tie a fertilizer from
 * FertilizerNames to a farm and crop year. They carry flags, density, nutrient amounts and costs.
 * Each instance places the static builders into a getSql object exposed through SqlItem, and
 * callers reach the table through that object's delegates. Insert and update builders call
 * Validate first, then splice every value into the text. Quotes in fertilizerName are doubled,
 * booleans are written as 1 or 0, Real columns are formatted by
 * SQLiteRealString.ToSQLiteRealString and Integer columns by ToString. Inserts take a single
 * entity or an UndoRedoList, where only dirty entries produce statements.
 */
using System;
using System.Linq;
using System.Text;
using System.Xml.Serialization;

using DejaVu.Collections.Generic;

using SnapPlus.SQL;
using SnapPlus.DejaDAL;

namespace SnapPlus.DejaDAL.SQL
{
    public class FertilizerSources
    {
        /// <summary>
        /// Backing field for SqlItem; the constructor fills it and the public setter can replace
        /// it.
        /// </summary>
        private getSql _sqlItem;

        public FertilizerSources()
        {
            // Each method group binds to the overload that fits the matching getSql delegate type;
            // CommandText is stored as its current string value.
            getSql i = new getSql();
            i.CommandText = CommandText;
            i.Create = getSqlCreate;
            i.OrderBy = getSqlOrderBy;
            i.DeleteAll = getSqlDeleteAll;
            i.DeleteAllByID = getSqlDeleteByID;
            i.Insert = getSqlInsert;
            i.UpdateWhere = getSqlUpdateWhere;
            i.UpdateByID = getSqlUpdateByID;
            SqlItem = i;
        }

        public getSql SqlItem
        {
            get { return _sqlItem; }
            set { _sqlItem = value; }
        }
 
        public static string CommandText
        {
            get { return "SELECT * FROM " + "FertilizerSources"; }
        }

        public static string getSqlCreate()
        {
            string Command = "";
            // The tabs and spaces inside the column definitions are only whitespace to SQL and
            // have no effect on the schema.
            Command += "" + "CREATE TABLE IF NOT EXISTS " + "FertilizerSources" + " (";
            Command += "    " + "ID\t\t\t\tGuid," + "";
            Command += "" + "farmID\t\t\tGuid Not Null," + "";
            Command += "" + "fertilizerID\tGuid Not Null," + "";
            // fertilizerName is the only data column without Not Null; the builders below still
            // call Replace on it, so it must be non-null when they run.
            Command += "" + "fertilizerName\tText," + "";
            // A row with no crop year given gets 0, and omitted rows start active and solid,
            // because IsActive and IsSolid default to 1.
            Command += "" + "CropYear\t\tInteger Not Null Default '0'," + "";
            Command += "" + "IsActive\t \tBoolean\t\tNot Null Default '1'," + "";
            Command += "" + "IsSolid\t\t \tBoolean\t\tNot Null Default '1'," + "";
            Command += "" + "Nitrification   Boolean\t\tNot Null Default '0'," + "";
            Command += "" + "SlowRelease \tBoolean\t\tNot Null Default '0'," + "";
            // LiquidDensity defaults to 1 while every nutrient and cost column defaults to 0.
            Command += "" + "LiquidDensity\tReal\t\tDefault '1'," + "";
            Command += "" + "N\t\t\t\tReal\t\tDefault '0'," + "";
            Command += "" + "P2O5\t\t\tReal\t\tDefault '0'," + "";
            Command += "" + "K2O\t\t\t\tReal\t\tDefault '0'," + "";
            Command += "" + "S\t\t\t\tReal\t\tDefault '0'," + "";
            Command += "" + "Mg\t\t \t\tReal\t\tDefault '0'," + "";
            Command += "" + "Ca\t\t \t\tReal\t\tDefault '0'," + "";
            Command += "" + "B\t\t \t\tReal\t\tDefault '0'," + "";
            Command += "" + "Mn\t\t \t\tReal\t\tDefault '0'," + "";
            Command += "" + "Zn\t\t \t\tReal\t\tDefault '0'," + "";
            Command += "" + "Cost\t\t\tReal\t\tDefault '0'," + "";
            Command += "" + "SelectedUnits\tInteger\t\tDefault '0'," + "";
            Command += "" + "SelectedCost\tReal\t\tDefault '0'," + "";
            Command += "" + "CONSTRAINT pk_ID\t\t\tPRIMARY KEY (ID)," + "";
            Command += "" + "CONSTRAINT fk_farmID\t\tFOREIGN KEY (farmID)\t\tREFERENCES Farms(ID)," + "";
            // Where the database enforces foreign keys, deleting a FertilizerNames row also
            // deletes every source row that references it; the farm link has no cascade.
            Command += "" + "CONSTRAINT fk_fertilizerID \tFOREIGN KEY (fertilizerID)\tREFERENCES FertilizerNames(ID)\tON DELETE CASCADE)" + "";
            Command += ";";
            return Command;
        }

        public static string getSqlOrderBy()
        {
            string Command = "";
            // Orders by the stored copy of the fertilizer name, not by a join to FertilizerNames;
            // only the clause is returned, with no leading space.
            Command += "" + "ORDER BY fertilizerName" + "";
            return Command;
        }

        public static string getSqlInsert(object obj)
        {
            string Command = "";
            // Only exact type matches are handled: a single entity or an UndoRedoList of them.
            // Anything else returns "", and a null obj throws NullReferenceException at GetType.
            Type tObj = obj.GetType();
            if (tObj.Equals(typeof(SnapPlus.DejaDAL.FertilizerSources)))
            {
                Command = getSqlInsert((SnapPlus.DejaDAL.FertilizerSources)obj);
            }
            else if (tObj.Equals(typeof(UndoRedoList<SnapPlus.DejaDAL.FertilizerSources>)))
            {
                Command = getSqlInsert((UndoRedoList<SnapPlus.DejaDAL.FertilizerSources>)obj);
            }
            return Command;
        }
        public static string getSqlInsert(UndoRedoList<SnapPlus.DejaDAL.FertilizerSources> dbObjs)
        {
            // Starting size only: a list of 250 entries begins with 2048 characters, a list of 10
            // with 200, and the builder grows past either as needed.
            int BuilderCapacity = 200;
            if (dbObjs.Count > 200)
                BuilderCapacity = 2048;
            StringBuilder Command = new StringBuilder("", BuilderCapacity);
            foreach (SnapPlus.DejaDAL.FertilizerSources dbObj in dbObjs)
                Command.Append(getSqlInsert(dbObj, dbObj.IsDirty));
            return Command.ToString();
        }
        public static string getSqlInsert(SnapPlus.DejaDAL.FertilizerSources dbObj)
        {
            string Command = "";
            // Validate runs before any text is built; an exception from it reaches the caller and
            // nothing is returned.
            dbObj.Validate();
            try
            {
                // INSERT OR REPLACE upserts on the primary key ID, so writing an entity that
                // already has a row replaces that whole row.
                Command = "" + "INSERT OR REPLACE INTO " + "FertilizerSources";
                // The 22 column names here must stay in the same order as the 22 values appended
                // below, since values are matched to columns by position.
                Command += " (" + "ID,farmID,fertilizerID,fertilizerName,CropYear,IsActive,IsSolid,Nitrification,SlowRelease,LiquidDensity,N,P2O5,K2O,S,Mg,Ca,B,Mn,Zn,Cost,SelectedUnits,SelectedCost" + ")";
                Command += " VALUES (";
                Command += " '" + dbObj.ID.ToString() + "'";
                Command += ",'" + dbObj.farmID.ToString() + "'";
                Command += ",'" + dbObj.fertilizerID.ToString() + "'";
                // Doubling single quotes keeps the name a single SQL literal: Farmer's Blend
                // becomes 'Farmer''s Blend'.
                Command += ",'" + dbObj.fertilizerName.Replace("'", "''") + "'";
                Command += "," + dbObj.CropYear.ToString();
                // Convert.ToInt32 turns each bool into 1 or 0, the same encoding as the schema
                // defaults.
                Command += "," + Convert.ToInt32(dbObj.IsActive).ToString();
                Command += "," + Convert.ToInt32(dbObj.IsSolid).ToString();
                Command += "," + Convert.ToInt32(dbObj.Nitrification).ToString();
                Command += "," + Convert.ToInt32(dbObj.SlowRelease).ToString();
                // Every Real column goes through SQLiteRealString.ToSQLiteRealString rather than a
                // plain ToString call.
                Command += "," + SQLiteRealString.ToSQLiteRealString(dbObj.LiquidDensity);
                Command += "," + SQLiteRealString.ToSQLiteRealString(dbObj.N);
                Command += "," + SQLiteRealString.ToSQLiteRealString(dbObj.P2O5);
                Command += "," + SQLiteRealString.ToSQLiteRealString(dbObj.K2O);
                Command += "," + SQLiteRealString.ToSQLiteRealString(dbObj.S);
                Command += "," + SQLiteRealString.ToSQLiteRealString(dbObj.Mg);
                Command += "," + SQLiteRealString.ToSQLiteRealString(dbObj.Ca);
                Command += "," + SQLiteRealString.ToSQLiteRealString(dbObj.B);
                Command += "," + SQLiteRealString.ToSQLiteRealString(dbObj.Mn);
                Command += "," + SQLiteRealString.ToSQLiteRealString(dbObj.Zn);
                Command += "," + SQLiteRealString.ToSQLiteRealString(dbObj.Cost);
                // SelectedUnits and CropYear fill Integer columns and are written with plain
                // ToString.
                Command += "," + dbObj.SelectedUnits.ToString();
                Command += "," + SQLiteRealString.ToSQLiteRealString(dbObj.SelectedCost);
                Command += ");";
            }
            catch { throw; }
            return Command;
        }
        public static string getSqlInsert(SnapPlus.DejaDAL.FertilizerSources dbObj, bool IsDirty)
        {
            string Command = "";
            dbObj.Validate();
            try
            {
                // Output depends on the entity's own IsDirty property; a clean entity gives an
                // empty string, which lets the list overload skip it.
                if (dbObj.IsDirty)
                {
                    Command = "" + "INSERT OR REPLACE INTO " + "FertilizerSources";
                    Command += " (" + "ID,farmID,fertilizerID,fertilizerName,CropYear,IsActive,IsSolid,Nitrification,SlowRelease,LiquidDensity,N,P2O5,K2O,S,Mg,Ca,B,Mn,Zn,Cost,SelectedUnits,SelectedCost" + ")";
                    Command += " VALUES (";
                    Command += " '" + dbObj.ID.ToString() + "'";
                    Command += ",'" + dbObj.farmID.ToString() + "'";
                    Command += ",'" + dbObj.fertilizerID.ToString() + "'";
                    Command += ",'" + dbObj.fertilizerName.Replace("'", "''") + "'";
                    Command += "," + dbObj.CropYear.ToString();
                    Command += "," + Convert.ToInt32(dbObj.IsActive).ToString();
                    Command += "," + Convert.ToInt32(dbObj.IsSolid).ToString();
                    Command += "," + Convert.ToInt32(dbObj.Nitrification).ToString();
                    Command += "," + Convert.ToInt32(dbObj.SlowRelease).ToString();
                    Command += "," + SQLiteRealString.ToSQLiteRealString(dbObj.LiquidDensity);
                    Command += "," + SQLiteRealString.ToSQLiteRealString(dbObj.N);
                    Command += "," + SQLiteRealString.ToSQLiteRealString(dbObj.P2O5);
                    Command += "," + SQLiteRealString.ToSQLiteRealString(dbObj.K2O);
                    Command += "," + SQLiteRealString.ToSQLiteRealString(dbObj.S);
                    Command += "," + SQLiteRealString.ToSQLiteRealString(dbObj.Mg);
                    Command += "," + SQLiteRealString.ToSQLiteRealString(dbObj.Ca);
                    Command += "," + SQLiteRealString.ToSQLiteRealString(dbObj.B);
                    Command += "," + SQLiteRealString.ToSQLiteRealString(dbObj.Mn);
                    Command += "," + SQLiteRealString.ToSQLiteRealString(dbObj.Zn);
                    Command += "," + SQLiteRealString.ToSQLiteRealString(dbObj.Cost);
                    Command += "," + dbObj.SelectedUnits.ToString();
                    Command += "," + SQLiteRealString.ToSQLiteRealString(dbObj.SelectedCost);
                    Command += ");";
                }
            }
            catch { throw; }
            return Command;
        }

        public static string getSqlUpdateWhere(object obj, string WhereSql)
        {
            return getSqlUpdateWhere((SnapPlus.DejaDAL.FertilizerSources)obj, WhereSql);
        }
        public static string getSqlUpdateWhere(SnapPlus.DejaDAL.FertilizerSources dbObj, string WhereSql)
        {
            string Command = "";
            dbObj.Validate();
            // Whitespace-only text counts as empty and the row is matched by ID. Text lacking
            // "where" in any letter case gets the keyword in front, so CropYear=2 becomes " WHERE
            // CropYear=2;". Text already containing "where" anywhere is used unchanged.
            WhereSql = WhereSql.Trim();
            if (WhereSql.Length == 0)
                WhereSql = "WHERE (ID='" + dbObj.ID.ToString() + "');";
            else if (!WhereSql.ToLower().Contains("where"))
                WhereSql = "WHERE " + WhereSql;
            WhereSql = " " + WhereSql + ";";
            try
            {
                // SET lists every column except ID, so an update rewrites all 21 data columns of
                // each matched row but never its key.
                Command = "" + "UPDATE " + "FertilizerSources" + " SET ";
                Command = Command + " farmID='" + dbObj.farmID.ToString() + "'";
                Command = Command + ",fertilizerID='" + dbObj.fertilizerID.ToString() + "'";
                Command = Command + ",fertilizerName='" + dbObj.fertilizerName.Replace("'", "''") + "'";
                Command = Command + ",CropYear=" + dbObj.CropYear.ToString();
                Command = Command + ",IsActive=" + Convert.ToInt32(dbObj.IsActive).ToString();
                Command = Command + ",IsSolid=" + Convert.ToInt32(dbObj.IsSolid).ToString();
                Command = Command + ",Nitrification=" + Convert.ToInt32(dbObj.Nitrification).ToString();
                Command = Command + ",SlowRelease=" + Convert.ToInt32(dbObj.SlowRelease).ToString();
                // Real values use the same SQLiteRealString formatting as the insert builders, so
                // a value is written identically whether it is inserted or updated.
                Command = Command + ",LiquidDensity=" + SQLiteRealString.ToSQLiteRealString(dbObj.LiquidDensity);
                Command = Command + ",N=" + SQLiteRealString.ToSQLiteRealString(dbObj.N);
                Command = Command + ",P2O5=" + SQLiteRealString.ToSQLiteRealString(dbObj.P2O5);
                Command = Command + ",K2O=" + SQLiteRealString.ToSQLiteRealString(dbObj.K2O);
                Command = Command + ",S=" + SQLiteRealString.ToSQLiteRealString(dbObj.S);
                Command = Command + ",Mg=" + SQLiteRealString.ToSQLiteRealString(dbObj.Mg);
                Command = Command + ",Ca=" + SQLiteRealString.ToSQLiteRealString(dbObj.Ca);
                Command = Command + ",B=" + SQLiteRealString.ToSQLiteRealString(dbObj.B);
                Command = Command + ",Mn=" + SQLiteRealString.ToSQLiteRealString(dbObj.Mn);
                Command = Command + ",Zn=" + SQLiteRealString.ToSQLiteRealString(dbObj.Zn);
                Command = Command + ",Cost=" + SQLiteRealString.ToSQLiteRealString(dbObj.Cost);
                Command = Command + ",SelectedUnits=" + dbObj.SelectedUnits.ToString();
                Command = Command + ",SelectedCost=" + SQLiteRealString.ToSQLiteRealString(dbObj.SelectedCost);
                Command += WhereSql;
            }
            catch { throw; }
            return Command;
        }

        public static string getSqlUpdateByID(object obj)
        {
            return getSqlUpdateByID((SnapPlus.DejaDAL.FertilizerSources)obj);
        }
        public static string getSqlUpdateByID(SnapPlus.DejaDAL.FertilizerSources dbObj)
        {
            string Command = "";
            dbObj.Validate();
            try
            {
                // Same SET list as the WHERE-based update, with the row always chosen by the
                // entity's own ID.
                Command = "" + "UPDATE " + "FertilizerSources" + " SET ";
                Command = Command + " farmID='" + dbObj.farmID.ToString() + "'";
                Command = Command + ",fertilizerID='" + dbObj.fertilizerID.ToString() + "'";
                Command = Command + ",fertilizerName='" + dbObj.fertilizerName.Replace("'", "''") + "'";
                Command = Command + ",CropYear=" + dbObj.CropYear.ToString();
                Command = Command + ",IsActive=" + Convert.ToInt32(dbObj.IsActive).ToString();
                Command = Command + ",IsSolid=" + Convert.ToInt32(dbObj.IsSolid).ToString();
                Command = Command + ",Nitrification=" + Convert.ToInt32(dbObj.Nitrification).ToString();
                Command = Command + ",SlowRelease=" + Convert.ToInt32(dbObj.SlowRelease).ToString();
                Command = Command + ",LiquidDensity=" + SQLiteRealString.ToSQLiteRealString(dbObj.LiquidDensity);
                Command = Command + ",N=" + SQLiteRealString.ToSQLiteRealString(dbObj.N);
                Command = Command + ",P2O5=" + SQLiteRealString.ToSQLiteRealString(dbObj.P2O5);
                Command = Command + ",K2O=" + SQLiteRealString.ToSQLiteRealString(dbObj.K2O);
                Command = Command + ",S=" + SQLiteRealString.ToSQLiteRealString(dbObj.S);
                Command = Command + ",Mg=" + SQLiteRealString.ToSQLiteRealString(dbObj.Mg);
                Command = Command + ",Ca=" + SQLiteRealString.ToSQLiteRealString(dbObj.Ca);
                Command = Command + ",B=" + SQLiteRealString.ToSQLiteRealString(dbObj.B);
                Command = Command + ",Mn=" + SQLiteRealString.ToSQLiteRealString(dbObj.Mn);
                Command = Command + ",Zn=" + SQLiteRealString.ToSQLiteRealString(dbObj.Zn);
                Command = Command + ",Cost=" + SQLiteRealString.ToSQLiteRealString(dbObj.Cost);
                Command = Command + ",SelectedUnits=" + dbObj.SelectedUnits.ToString();
                Command = Command + ",SelectedCost=" + SQLiteRealString.ToSQLiteRealString(dbObj.SelectedCost);
                // Matches at most one row, because ID is the primary key.
                Command = Command + " WHERE (ID='" + dbObj.ID.ToString() + "');";
            }
            catch { throw; }
            return Command;
        }

        public static string getSqlDeleteAll()
        {
            // Has no WHERE clause and no trailing semicolon; it removes every source row in the
            // table.
            return "DELETE FROM " + "FertilizerSources";
        }
        public static string getSqlDeleteByID(object obj)
        {
            return getSqlDeleteByID((SnapPlus.DejaDAL.FertilizerSources)obj);
        }
        public static string getSqlDeleteByID(SnapPlus.DejaDAL.FertilizerSources dbObj)
        {
            string Command = "";
            try
            {
                // Does not call Validate, so any entity with an ID can be deleted; removing a
                // source row does not touch its FertilizerNames row.
                Command = "" + "DELETE FROM " + "FertilizerSources" + " WHERE (ID='" + dbObj.ID.ToString() + "');";
            }
            catch { throw; }
            return Command;
        }
    }
}

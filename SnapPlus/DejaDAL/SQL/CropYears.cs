/*
 * Builds SQLite statement text for a CropYears table from CropYears data objects: table creation,
 * select, ordering, insert-or-replace, update and delete. The constructor binds the static
 * generators into a getSql item exposed through SqlItem, so code holding only that item can
 * produce CropYears SQL. Every generator that writes row values calls Validate on the object
 * first. It then concatenates each value as a literal: text with single quotes doubled, booleans
 * as 1 or 0, reals through ToSQLiteRealString, and Guids and integers through ToString. The
 * object-typed overloads cast or test the runtime type and forward to the typed ones; nothing here
 * executes SQL, every method only returns the text.
 */
namespace SnapPlus.DejaDAL.SQL
{
    using System;

    public class CropYears
    {
        /// <summary>
        /// Backing store for SqlItem; the constructor fills it, but the public setter lets callers
        /// replace it later.
        /// </summary>
        private getSql _sqlItem;

        public CropYears()
        {
            // Method groups are assigned rather than called, so each generator runs only when the
            // holder of the item invokes it. Note that DeleteAllByID is bound to the per-ID delete
            // generator, not to getSqlDeleteAll.
            var item = new getSql
            {
                CommandText = CommandText,
                Create = getSqlCreate,
                OrderBy = getSqlOrderBy,
                DeleteAll = getSqlDeleteAll,
                DeleteAllByID = getSqlDeleteByID,
                Insert = getSqlInsert,
                UpdateWhere = getSqlUpdateWhere,
                UpdateByID = getSqlUpdateByID,
            };
            // Goes through the property so the item lands in _sqlItem; SqlItem returns exactly
            // this instance until someone sets another.
            SqlItem = item;
        }

        // Expose the getSQL object.

        public getSql SqlItem
        {
            get
            {
                return _sqlItem;
            }
            set
            {
                _sqlItem = value;
            }
        }

        // Expose the CommandText property.

        public static string CommandText
        {
            get
            {
                // Carries no ORDER BY and no trailing space or semicolon. A caller combining it
                // with getSqlOrderBy must insert the space itself: "SELECT * FROM CropYears" + " "
                // + "ORDER BY CropYear".
                return "SELECT * FROM CropYears";
            }
        }

        // CREATE TABLE SQL string

        public static string getSqlCreate()
        {
            // The tabs are only whitespace inside the SQL. SQLite accepts declared type names such
            // as Guid and Boolean and maps them through type affinity. The quoted defaults like
            // '0' and '-1' are stored under that affinity, so Integer and Real columns receive
            // numbers.
            string rString = "";
            // IF NOT EXISTS lets this run at every startup: on an existing table the statement
            // does nothing instead of failing, which also means it never alters the columns of a
            // table created earlier.
            rString += "CREATE TABLE IF NOT EXISTS CropYears (";
            rString += "    ID\t\t\t\tGuid,";
            rString += "farmID\t\t\t\tGuid Not Null,";
            rString += "fieldID\t\t\t\tGuid Not Null,";
            rString += "CropName\t\t\tText\t\tDefault 'None',";
            rString += "CropYear\t\t\tInteger\tNot Null Default '0',";
            rString += "IsActive\t\t\t\tBoolean\tDefault '1',";
            rString += "soilTestID\t\t\tGuid Not Null,";
            rString += "soilTestDate\t\t\tText Not Null \tDefault '1980-01-01',";
            rString += "YieldGoal\t\t\tText\t\tDefault 'None',";
            rString += "Crop1Yield\t\t\tReal\t\tDefault '-1',";
            rString += "Crop2Yield\t\t\tReal\t\tDefault '-1',";
            rString += "Tillage\t\t\t\tText\t\tDefault 'None',";
            rString += "IsIrrigated\t\t\tBoolean\t\tDefault '0',";
            rString += "LegumeCreditDensity\t\tInteger\t\tDefault '1',";
            rString += "LegumeCreditRegrowth\t\tInteger\t \tDefault '1',";
            rString += "AdditionalNCredit\t\tReal\t\tDefault '0',";
            rString += "SpecialN\t\t\tReal\t\tDefault '0',";
            rString += "SpecialP2O5\t\t\tReal\t\tDefault '0',";
            rString += "SpecialK2O\t\t\tReal\t\tDefault '0',";
            rString += "CropPrice\t\t\tReal\t\tDefault '0',";
            rString += "PriceN\t\t\t\tReal\t\tDefault '0',";
            rString += "PriceRatio\t\t\tReal\t\tDefault '0.05',";
            rString += "MRTNRange\t\t\tInteger\t \tDefault '1',";
            rString += "SpecialNeedsNote\t\tText\t\tNot Null Default '',";
            rString += "SpecialNeedsNoteRtf\t\tText\t\tNot Null Default '',";
            rString += "Notes\t\t\t\tText\t\tNot Null Default '',";
            rString += "NotesRtf\t\t\tText\t\tNot Null Default '',";
            rString += "ExcessNotesN\t\t\tText\t\tNot Null Default '',";
            rString += "ExcessNotesNRtf\t\t\tText\t\tNot Null Default '',";
            rString += "SpreadingPracticesMask \t\tInteger\t\tDefault '0',";
            rString += "WinterManureSpreadingPracticesMask Integer \tDefault '0',";
            rString += "InvalidModel\t\t\tInteger\t\tDefault '1',";
            rString += "ModelUpdateDate\t\t\tText\t\tNot Null Default '1980-01-01',";
            // Table constraints must follow all column definitions, so new columns go above this
            // line. ID becomes the primary key here rather than on its column line.
            rString += "CONSTRAINT pk_ID\t\tPRIMARY KEY (ID),";
            rString += "CONSTRAINT fk_farmID\t\tFOREIGN KEY (farmID)\tREFERENCES Farms(ID),";
            // Only the fieldID reference cascades. Deleting a Fields row removes its CropYears
            // rows when SQLite foreign key enforcement is on, while farmID has no ON DELETE
            // action.
            rString += "CONSTRAINT fk_fieldID\t\tFOREIGN KEY (fieldID)\tREFERENCES Fields(ID)\tON DELETE CASCADE)";
            // The closing parenthesis sits on the previous line; this adds only the statement
            // terminator.
            rString += ";"; return rString;
        }

        // ORDER BY SQL string

        public static string getSqlOrderBy()
        {
            // Returned without a leading space, so callers must separate it from the preceding
            // SELECT text.
            return "ORDER BY CropYear";
        }

        // Insert SQL methods

        public static string getSqlInsert(object obj)
        {
            // Anything other than the two exact types below yields an empty string rather than an
            // error; a null obj throws at GetType.
            string rString = "";
            // Type.Equals matches the exact runtime type only, so a subclass of CropYears or of
            // the list type falls through to the empty result.
            Type type = obj.GetType();
            // A single object goes to the overload without a dirty check, so it is always written,
            // whereas the list path below writes only dirty items.
            if (type.Equals(typeof(SnapPlus.DejaDAL.CropYears))) { rString = getSqlInsert((SnapPlus.DejaDAL.CropYears)obj); }
            else if (type.Equals(typeof(DejaVu.Collections.Generic.UndoRedoList<SnapPlus.DejaDAL.CropYears>))) { rString = getSqlInsert((DejaVu.Collections.Generic.UndoRedoList<SnapPlus.DejaDAL.CropYears>)obj); }
            return rString;
        }

        public static string getSqlInsert(DejaVu.Collections.Generic.UndoRedoList<SnapPlus.DejaDAL.CropYears> dbObjs)
        {
            // The capacity is only the initial buffer size and StringBuilder grows past it as
            // needed. For example, 150 items start at 200 characters and 250 items start at 2048.
            int StringCapacity = 200;
            if (dbObjs.Count > 200) { StringCapacity = 2048; }
            System.Text.StringBuilder rString = new System.Text.StringBuilder("", StringCapacity);
            // Clean items contribute an empty string, so the result holds one statement per dirty
            // item, each ending in ";". An empty list, or one with no dirty items, returns "".
            // Validate still runs on every item, because it is called before the dirty check.
            foreach (SnapPlus.DejaDAL.CropYears dbObj in dbObjs) { rString.Append(getSqlInsert(dbObj, dbObj.IsDirty)); }
            return rString.ToString();
        }

        public static string getSqlInsert(SnapPlus.DejaDAL.CropYears dbObj)
        {
            string rString = "";

            // Runs before any field is read, so whatever Validate does to the object is reflected
            // in the statement.
            dbObj.Validate();

            try
            {
                // ID is the primary key, so an existing row with the same ID is deleted and
                // replaced by this one, making the statement work as both insert and update.
                rString = "INSERT OR REPLACE INTO CropYears";
                // The column order here must match the order of the values appended below, one for
                // one. Adding a column means changing getSqlCreate, this list, the values, and
                // both update methods together.
                rString += " (ID,farmID,fieldID,CropName,CropYear,IsActive,soilTestID,soilTestDate,YieldGoal,Crop1Yield,Crop2Yield,Tillage,IsIrrigated,LegumeCreditDensity,LegumeCreditRegrowth,AdditionalNCredit,SpecialN,SpecialP2O5,SpecialK2O,CropPrice,PriceN,PriceRatio,MRTNRange,SpecialNeedsNote,SpecialNeedsNoteRtf,Notes,NotesRtf,ExcessNotesN,ExcessNotesNRtf,SpreadingPracticesMask,WinterManureSpreadingPracticesMask,InvalidModel,ModelUpdateDate)";
                rString += " VALUES (";

                // Guids are written as quoted text, so the stored key is the ToString form, and
                // the WHERE clauses below compare against that same form.
                rString += " '" + dbObj.ID.ToString() + "'";
                rString += ",'" + dbObj.farmID.ToString() + "'";
                rString += ",'" + dbObj.fieldID.ToString() + "'";
                // Doubling single quotes keeps them inside the SQL literal: a crop name Farmer's
                // mix is written as 'Farmer''s mix'. A null string field makes Replace throw here.
                rString += ",'" + dbObj.CropName.Replace("'", "''") + "'";
                rString += "," + dbObj.CropYear.ToString();
                // Convert.ToInt32 turns true into 1 and false into 0, matching the Boolean
                // columns' '1' and '0' defaults.
                rString += "," + (Convert.ToInt32(dbObj.IsActive)).ToString();
                rString += ",'" + dbObj.soilTestID.ToString() + "'";
                rString += ",'" + dbObj.soilTestDate.Replace("'", "''") + "'";
                rString += ",'" + dbObj.YieldGoal.Replace("'", "''") + "'";
                // Real values go through the shared formatter and are written unquoted, unlike the
                // text columns.
                rString += "," + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.Crop1Yield);
                rString += "," + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.Crop2Yield);
                rString += ",'" + dbObj.Tillage.Replace("'", "''") + "'";
                rString += "," + (Convert.ToInt32(dbObj.IsIrrigated)).ToString();
                rString += "," + dbObj.LegumeCreditDensity.ToString();
                rString += "," + dbObj.LegumeCreditRegrowth.ToString();
                rString += "," + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.AdditionalNCredit);
                rString += "," + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.SpecialN);
                rString += "," + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.SpecialP2O5);
                rString += "," + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.SpecialK2O);
                rString += "," + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.CropPrice);
                rString += "," + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.PriceN);
                rString += "," + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.PriceRatio);
                rString += "," + dbObj.MRTNRange.ToString();
                rString += ",'" + dbObj.SpecialNeedsNote.Replace("'", "''") + "'";
                rString += ",'" + dbObj.SpecialNeedsNoteRtf.Replace("'", "''") + "'";
                rString += ",'" + dbObj.Notes.Replace("'", "''") + "'";
                rString += ",'" + dbObj.NotesRtf.Replace("'", "''") + "'";
                rString += ",'" + dbObj.ExcessNotesN.Replace("'", "''") + "'";
                rString += ",'" + dbObj.ExcessNotesNRtf.Replace("'", "''") + "'";
                rString += "," + dbObj.SpreadingPracticesMask.ToString();
                rString += "," + dbObj.WinterManureSpreadingPracticesMask.ToString();
                rString += "," + dbObj.InvalidModel.ToString();
                // ModelUpdateDate and soilTestDate are strings on the object and are written as
                // quoted text, matching their Text columns.
                rString += ",'" + dbObj.ModelUpdateDate.Replace("'", "''") + "'";
                // Each statement carries its own terminator so the list overload can concatenate
                // many of them into one batch.
                rString += ");"; //End
            }
            catch { throw; }
            return rString;
        }

        /// <summary>
        /// The decision below reads dbObj.IsDirty directly, so the IsDirty argument has no effect
        /// on the result; the list overload passes the same flag anyway.
        /// </summary>
        public static string getSqlInsert(SnapPlus.DejaDAL.CropYears dbObj, bool IsDirty)
        {
            string rString = "";

            dbObj.Validate();

            try
            {
                // A clean object returns an empty string even though Validate has already run on
                // it.
                if (dbObj.IsDirty == true)
                {
                    rString = "INSERT OR REPLACE INTO CropYears";
                    rString += " (ID,farmID,fieldID,CropName,CropYear,IsActive,soilTestID,soilTestDate,YieldGoal,Crop1Yield,Crop2Yield,Tillage,IsIrrigated,LegumeCreditDensity,LegumeCreditRegrowth,AdditionalNCredit,SpecialN,SpecialP2O5,SpecialK2O,CropPrice,PriceN,PriceRatio,MRTNRange,SpecialNeedsNote,SpecialNeedsNoteRtf,Notes,NotesRtf,ExcessNotesN,ExcessNotesNRtf,SpreadingPracticesMask,WinterManureSpreadingPracticesMask,InvalidModel,ModelUpdateDate)";
                    rString += " VALUES (";

                    rString += " '" + dbObj.ID.ToString() + "'";
                    rString += ",'" + dbObj.farmID.ToString() + "'";
                    rString += ",'" + dbObj.fieldID.ToString() + "'";
                    rString += ",'" + dbObj.CropName.Replace("'", "''") + "'";
                    rString += "," + dbObj.CropYear.ToString();
                    rString += "," + (Convert.ToInt32(dbObj.IsActive)).ToString();
                    rString += ",'" + dbObj.soilTestID.ToString() + "'";
                    rString += ",'" + dbObj.soilTestDate.Replace("'", "''") + "'";
                    rString += ",'" + dbObj.YieldGoal.Replace("'", "''") + "'";
                    rString += "," + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.Crop1Yield);
                    rString += "," + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.Crop2Yield);
                    rString += ",'" + dbObj.Tillage.Replace("'", "''") + "'";
                    rString += "," + (Convert.ToInt32(dbObj.IsIrrigated)).ToString();
                    rString += "," + dbObj.LegumeCreditDensity.ToString();
                    rString += "," + dbObj.LegumeCreditRegrowth.ToString();
                    rString += "," + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.AdditionalNCredit);
                    rString += "," + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.SpecialN);
                    rString += "," + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.SpecialP2O5);
                    rString += "," + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.SpecialK2O);
                    rString += "," + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.CropPrice);
                    rString += "," + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.PriceN);
                    rString += "," + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.PriceRatio);
                    rString += "," + dbObj.MRTNRange.ToString();
                    rString += ",'" + dbObj.SpecialNeedsNote.Replace("'", "''") + "'";
                    rString += ",'" + dbObj.SpecialNeedsNoteRtf.Replace("'", "''") + "'";
                    rString += ",'" + dbObj.Notes.Replace("'", "''") + "'";
                    rString += ",'" + dbObj.NotesRtf.Replace("'", "''") + "'";
                    rString += ",'" + dbObj.ExcessNotesN.Replace("'", "''") + "'";
                    rString += ",'" + dbObj.ExcessNotesNRtf.Replace("'", "''") + "'";
                    rString += "," + dbObj.SpreadingPracticesMask.ToString();
                    rString += "," + dbObj.WinterManureSpreadingPracticesMask.ToString();
                    rString += "," + dbObj.InvalidModel.ToString();
                    rString += ",'" + dbObj.ModelUpdateDate.Replace("'", "''") + "'";
                    rString += ");"; //End
                }
            }
            catch { throw; }
            return rString;
        }

        // Update Where SQL method

        public static string getSqlUpdateWhere(object obj, string WhereSql)
        {
            // A non-CropYears argument throws InvalidCastException here, before any SQL is built.
            return getSqlUpdateWhere((SnapPlus.DejaDAL.CropYears)obj, WhereSql);
        }

        // Update Where SQL method

        public static string getSqlUpdateWhere(SnapPlus.DejaDAL.CropYears dbObj, string WhereSql)
        {
            string rString = "";

            dbObj.Validate();

            // Trimming first means a clause of only spaces counts as empty. A null WhereSql throws
            // here.
            WhereSql = WhereSql.Trim();

            // With no clause given, the update targets only the row with this object's ID.
            if (WhereSql.Length == 0)
            {
                WhereSql = "WHERE (ID='" + dbObj.ID.ToString() + "');";
            }

            else if (!WhereSql.ToLower().Contains("where"))
            {
                // The test is a case-insensitive substring check, so any clause containing "where"
                // anywhere, even inside a quoted value, is left without the prefix. For example,
                // "CropYear=2020" becomes "WHERE CropYear=2020".
                WhereSql = "WHERE " + WhereSql;
            }

            // Adds the space that separates the clause from the last SET assignment and the
            // closing semicolon, giving " WHERE CropYear=2020;".
            WhereSql = " " + WhereSql + ";";

            try
            {
                // ID is left out of the SET list, so the key of matched rows never changes. Every
                // other column is overwritten from dbObj, including rows matched by a broad
                // clause.
                rString = "UPDATE CropYears SET ";
                rString += " farmID='" + dbObj.farmID.ToString() + "'";
                rString += ",fieldID='" + dbObj.fieldID.ToString() + "'";
                rString += ",CropName='" + dbObj.CropName.Replace("'", "''") + "'";
                rString += ",CropYear=" + dbObj.CropYear.ToString();
                rString += ",IsActive=" + (Convert.ToInt32(dbObj.IsActive)).ToString();
                rString += ",soilTestID='" + dbObj.soilTestID.ToString() + "'";
                rString += ",soilTestDate='" + dbObj.soilTestDate.Replace("'", "''") + "'";
                rString += ",YieldGoal='" + dbObj.YieldGoal.Replace("'", "''") + "'";
                rString += ",Crop1Yield=" + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.Crop1Yield);
                rString += ",Crop2Yield=" + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.Crop2Yield);
                rString += ",Tillage='" + dbObj.Tillage.Replace("'", "''") + "'";
                rString += ",IsIrrigated=" + (Convert.ToInt32(dbObj.IsIrrigated)).ToString();
                rString += ",LegumeCreditDensity=" + dbObj.LegumeCreditDensity.ToString();
                rString += ",LegumeCreditRegrowth=" + dbObj.LegumeCreditRegrowth.ToString();
                rString += ",AdditionalNCredit=" + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.AdditionalNCredit);
                rString += ",SpecialN=" + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.SpecialN);
                rString += ",SpecialP2O5=" + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.SpecialP2O5);
                rString += ",SpecialK2O=" + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.SpecialK2O);
                rString += ",CropPrice=" + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.CropPrice);
                rString += ",PriceN=" + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.PriceN);
                rString += ",PriceRatio=" + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.PriceRatio);
                rString += ",MRTNRange=" + dbObj.MRTNRange.ToString();
                rString += ",SpecialNeedsNote='" + dbObj.SpecialNeedsNote.Replace("'", "''") + "'";
                rString += ",SpecialNeedsNoteRtf='" + dbObj.SpecialNeedsNoteRtf.Replace("'", "''") + "'";
                rString += ",Notes='" + dbObj.Notes.Replace("'", "''") + "'";
                rString += ",NotesRtf='" + dbObj.NotesRtf.Replace("'", "''") + "'";
                rString += ",ExcessNotesN='" + dbObj.ExcessNotesN.Replace("'", "''") + "'";
                rString += ",ExcessNotesNRtf='" + dbObj.ExcessNotesNRtf.Replace("'", "''") + "'";
                rString += ",SpreadingPracticesMask=" + dbObj.SpreadingPracticesMask.ToString();
                rString += ",WinterManureSpreadingPracticesMask=" + dbObj.WinterManureSpreadingPracticesMask.ToString();
                rString += ",InvalidModel=" + dbObj.InvalidModel.ToString();
                rString += ",ModelUpdateDate='" + dbObj.ModelUpdateDate.Replace("'", "''") + "'";
                // Appending the prepared clause finishes the statement; nothing after this point
                // adds a terminator.
                rString += WhereSql;
            }
            catch { throw; }
            return rString;
        }

        // Update by ID SQL method

        public static string getSqlUpdateByID(object obj)
        {
            // Casts without a type check, so a wrong argument throws InvalidCastException.
            return getSqlUpdateByID((SnapPlus.DejaDAL.CropYears)obj);
        }

        // Update by ID SQL method

        public static string getSqlUpdateByID(SnapPlus.DejaDAL.CropYears dbObj)
        {
            string rString = "";

            // Validate runs here as in the insert path, but the delete-by-ID generator below skips
            // it.
            dbObj.Validate();

            try
            {
                // The assignments repeat those in getSqlUpdateWhere and must be kept in step with
                // them and with the insert column list.
                rString = "UPDATE CropYears SET ";
                rString += " farmID='" + dbObj.farmID.ToString() + "'";
                rString += ",fieldID='" + dbObj.fieldID.ToString() + "'";
                rString += ",CropName='" + dbObj.CropName.Replace("'", "''") + "'";
                rString += ",CropYear=" + dbObj.CropYear.ToString();
                rString += ",IsActive=" + (Convert.ToInt32(dbObj.IsActive)).ToString();
                rString += ",soilTestID='" + dbObj.soilTestID.ToString() + "'";
                rString += ",soilTestDate='" + dbObj.soilTestDate.Replace("'", "''") + "'";
                rString += ",YieldGoal='" + dbObj.YieldGoal.Replace("'", "''") + "'";
                rString += ",Crop1Yield=" + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.Crop1Yield);
                rString += ",Crop2Yield=" + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.Crop2Yield);
                rString += ",Tillage='" + dbObj.Tillage.Replace("'", "''") + "'";
                rString += ",IsIrrigated=" + (Convert.ToInt32(dbObj.IsIrrigated)).ToString();
                rString += ",LegumeCreditDensity=" + dbObj.LegumeCreditDensity.ToString();
                rString += ",LegumeCreditRegrowth=" + dbObj.LegumeCreditRegrowth.ToString();
                rString += ",AdditionalNCredit=" + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.AdditionalNCredit);
                rString += ",SpecialN=" + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.SpecialN);
                rString += ",SpecialP2O5=" + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.SpecialP2O5);
                rString += ",SpecialK2O=" + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.SpecialK2O);
                rString += ",CropPrice=" + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.CropPrice);
                rString += ",PriceN=" + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.PriceN);
                rString += ",PriceRatio=" + SnapPlus.SQL.SQLiteRealString.ToSQLiteRealString(dbObj.PriceRatio);
                rString += ",MRTNRange=" + dbObj.MRTNRange.ToString();
                rString += ",SpecialNeedsNote='" + dbObj.SpecialNeedsNote.Replace("'", "''") + "'";
                rString += ",SpecialNeedsNoteRtf='" + dbObj.SpecialNeedsNoteRtf.Replace("'", "''") + "'";
                rString += ",Notes='" + dbObj.Notes.Replace("'", "''") + "'";
                rString += ",NotesRtf='" + dbObj.NotesRtf.Replace("'", "''") + "'";
                rString += ",ExcessNotesN='" + dbObj.ExcessNotesN.Replace("'", "''") + "'";
                rString += ",ExcessNotesNRtf='" + dbObj.ExcessNotesNRtf.Replace("'", "''") + "'";
                rString += ",SpreadingPracticesMask=" + dbObj.SpreadingPracticesMask.ToString();
                rString += ",WinterManureSpreadingPracticesMask=" + dbObj.WinterManureSpreadingPracticesMask.ToString();
                rString += ",InvalidModel=" + dbObj.InvalidModel.ToString();
                rString += ",ModelUpdateDate='" + dbObj.ModelUpdateDate.Replace("'", "''") + "'";
                // Matching by ID updates at most one row; if no row has that ID, nothing changes
                // and no row is inserted, unlike the INSERT OR REPLACE path.
                rString += " WHERE (ID='" + dbObj.ID.ToString() + "');";
            }
            catch { throw; }
            return rString;
        }

        // Delete all SQL method

        public static string getSqlDeleteAll()
        {
            // Has no WHERE and no semicolon and removes every row. Through the fieldID cascade it
            // does not affect Fields, since the cascade runs only from Fields to CropYears.
            return "DELETE FROM CropYears";
        }

        // Delete by ID SQL method

        public static string getSqlDeleteByID(object obj)
        {
            // Casts without a type check; a non-CropYears argument throws InvalidCastException.
            return getSqlDeleteByID((SnapPlus.DejaDAL.CropYears)obj);
        }

        // Delete by ID SQL method

        public static string getSqlDeleteByID(SnapPlus.DejaDAL.CropYears dbObj)
        {
            string rString = "";

            try
            {
                // Reads only the ID and does not call Validate. Deleting a CropYears row does not
                // cascade anywhere in the schema created above.
                rString = "DELETE FROM CropYears WHERE (ID='" + dbObj.ID.ToString() + "');";
            }
            catch { throw; }
            return rString;
        }
    }
}

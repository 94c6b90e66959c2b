/*
 * Builds the SQL text for the Farms table: one row per farm, with its name, dates, notes and a set
 * of integer and boolean settings. The constructor exposes the builders through a getSql object.
 * The column list is written out five times (the create statement, two insert builders and two
 * update builders), and values are placed by position. A column added or reordered must therefore
 * change all five together. Text values are quoted with single quotes doubled, integers are
 * written with ToString, and booleans become 0 or 1. Nothing here executes SQL.
 */
namespace SnapPlus.DejaDAL.SQL
{
   public  class Farms
   {
      public Farms()
      {
         getSql sqlItem = new getSql();

         sqlItem.CommandText = CommandText;
         sqlItem.Create      = getSqlCreate;
         sqlItem.OrderBy     = getSqlOrderBy;
         sqlItem.DeleteAll   = getSqlDeleteAll;
         sqlItem.DeleteAllByID = getSqlDeleteByID;

         sqlItem.Insert      = getSqlInsert;
         sqlItem.UpdateWhere = getSqlUpdateWhere;
         sqlItem.UpdateByID  = getSqlUpdateByID;

         SqlItem = sqlItem;
      }

      /// <summary>
      /// Holds the getSql assembled in the constructor; SqlItem can replace it.
      /// </summary>
      getSql _sqlItem;

      public getSql SqlItem
      {
         get { return _sqlItem; }
         set { _sqlItem = value; }
      }

      #region-----( SQL COMMAND TEXTS )-------------------------------------------------

      public static string CommandText
      {
         get { return "SELECT * FROM Farms"; }
      }
      #endregion


      #region-----( SQL CREATE TABLE STATEMENT  )----------------------------------------

      public static string getSqlCreate()
      {
         string Sql = "";

         // IF NOT EXISTS skips creation when Farms already exists, so edits to this column list do
         // not alter an existing database's table.
         Sql += "" + "CREATE TABLE IF NOT EXISTS Farms (";

         Sql += "ID\t\t\t\tGuid,";
         // Column defaults apply only when an INSERT leaves the column out. The insert builders
         // below always supply every column, so these defaults never take effect for rows they
         // write.
         Sql += "Name\t\t\t\tText \tNot Null \tDefault 'missing',";
         Sql += "CreateDate\t\t\tText \tNot Null \tDefault '1980-01-01',";
         Sql += "NarrativeDate\t\t\tText,";
         Sql += "FsaCode\t\t\t\tText,";
         Sql += "CommandLineMode\t\t\tInteger \t\tDefault '0',";
         Sql += "ExtendedCredits\t\t\tInteger \t\tDefault '0',";
         // Boolean columns receive the integers 0 and 1 that the builders write.
         Sql += "IsCafo\t\t\t\tBoolean \t\tDefault '0',";
         Sql += "SWQMASpreadingStrategy\t\tInteger Not Null \tDefault '0',";
         Sql += "SWQMASpreadingStrategyP\t\tInteger Not Null \tDefault '0',";
         Sql += "SWQMASpreadingStrategyMask \tInteger\t \t\tDefault '0',";
         Sql += "RateCalibrationMask\t\tInteger\t \t\tDefault '0',";
         Sql += "PManagementStrategy\t\tInteger\t \t\tDefault '0',";
         Sql += "SoilLossOnly\t\t\tBoolean \t\tDefault '0',";
         Sql += "ConcFlowNotes\t\t\tText,";
         Sql += "Notes\t\t\t\tText,";
         Sql += "ConcFlowNotesRtf\t\tText,";
         Sql += "IsSubfarm\t\t\tBoolean \t\tDefault '0',";
         Sql += "CollectionName\t\t\tText,";
         Sql += "NotesRtf\t\t\tText,";

         Sql += "CONSTRAINT pk_ID \t\tPRIMARY KEY (ID))";
         Sql += ";";

         return Sql;
      }
      #endregion


      #region-----( SQL REMAINING STATEMENTS )------------------------------------------

      /// <summary>
      /// Returns no ordering text, so rows read through CommandText are not sorted by this class.
      /// </summary>
      public static string getSqlOrderBy()
      {
         return "";
      }

      #endregion


      #region-----( SQL INSERT  )------------------------------------------------------

      /// <summary>
      /// Only an exact Farms or UndoRedoList&lt;Farms&gt; produces SQL. Any other runtime type
      /// returns "", and a null argument throws on GetType.
      /// </summary>
      public static string getSqlInsert(object obj)
      {
         string  Sql = "";
         System.Type type = obj.GetType();

         if (type.Equals(typeof(SnapPlus.DejaDAL.Farms)))
            Sql = getSqlInsert((SnapPlus.DejaDAL.Farms)obj);
         else if (type.Equals(typeof(DejaVu.Collections.Generic.UndoRedoList<SnapPlus.DejaDAL.Farms>)))
            Sql = getSqlInsert((DejaVu.Collections.Generic.UndoRedoList<SnapPlus.DejaDAL.Farms>)obj);

         return Sql;
      }

      public static string getSqlInsert(DejaVu.Collections.Generic.UndoRedoList<SnapPlus.DejaDAL.Farms> dbObjs)
      {
         int cap;

         // This is starting capacity only: 200 for up to 200 farms and 2048 above that. The
         // builder grows past either.
         if (dbObjs.Count <= 200)
            cap = 200;
         else
            cap = 2048;

         System.Text.StringBuilder sb = new System.Text.StringBuilder("", cap);

         // Clean farms contribute "", so the output is one statement per dirty farm, in list
         // order, and an empty list gives "".
         foreach (SnapPlus.DejaDAL.Farms dbObj in dbObjs)
            sb.Append(getSqlInsert(dbObj, dbObj.IsDirty));

         return sb.ToString();
      }

      public static string getSqlInsert(SnapPlus.DejaDAL.Farms dbObj)
      {
         string Sql = "";

         dbObj.Validate();

         try
         {
            // INSERT OR REPLACE overwrites the row with the same ID instead of failing on the
            // primary key.
            Sql = "INSERT OR REPLACE INTO Farms";

            Sql += " (ID,Name,CreateDate,NarrativeDate,FsaCode,CommandLineMode,ExtendedCredits,IsCafo,SWQMASpreadingStrategy,SWQMASpreadingStrategyP,SWQMASpreadingStrategyMask,RateCalibrationMask,PManagementStrategy,SoilLossOnly,ConcFlowNotes,Notes,ConcFlowNotesRtf,IsSubfarm,CollectionName,NotesRtf)";

            Sql += " VALUES (";
            Sql += " '" + dbObj.ID.ToString() + "'";
            // Each text field is dereferenced, so a null one throws NullReferenceException. Quotes
            // are doubled, so a value like a'b is written as 'a''b' and stays one literal.
            Sql += ",'" + dbObj.Name.Replace("'", "''") + "'";
            Sql += ",'" + dbObj.CreateDate.Replace("'", "''") + "'";
            Sql += ",'" + dbObj.NarrativeDate.Replace("'", "''") + "'";
            Sql += ",'" + dbObj.FsaCode.Replace("'", "''") + "'";
            // Integer fields go in unquoted, with the value's text as the literal.
            Sql += "," + dbObj.CommandLineMode.ToString();
            Sql += "," + dbObj.ExtendedCredits.ToString();
            // Convert.ToInt32 turns true into 1 and false into 0, matching the Boolean columns'
            // '0' defaults.
            Sql += "," + System.Convert.ToInt32(dbObj.IsCafo).ToString();
            Sql += "," + dbObj.SWQMASpreadingStrategy.ToString();
            Sql += "," + dbObj.SWQMASpreadingStrategyP.ToString();
            Sql += "," + dbObj.SWQMASpreadingStrategyMask.ToString();
            Sql += "," + dbObj.RateCalibrationMask.ToString();
            Sql += "," + dbObj.PManagementStrategy.ToString();
            Sql += "," + System.Convert.ToInt32(dbObj.SoilLossOnly).ToString();
            Sql += ",'" + dbObj.ConcFlowNotes.Replace("'", "''") + "'";
            Sql += ",'" + dbObj.Notes.Replace("'", "''") + "'";
            Sql += ",'" + dbObj.ConcFlowNotesRtf.Replace("'", "''") + "'";
            Sql += "," + System.Convert.ToInt32(dbObj.IsSubfarm).ToString();
            Sql += ",'" + dbObj.CollectionName.Replace("'", "''") + "'";
            Sql += ",'" + dbObj.NotesRtf.Replace("'", "''") + "'";
            Sql += ");";

         }
         catch
         {
            throw;
         }

         return Sql;
      }

      public static string getSqlInsert(SnapPlus.DejaDAL.Farms dbObj, bool IsDirty)
      {
         string Sql = "";

         dbObj.Validate();

         try
         {
            // Reads the entity's IsDirty property. For a clean farm nothing is built and "" is
            // returned, which lets the list overload skip it.
            if (dbObj.IsDirty)
            {
               // Column and value order here must stay identical to getSqlInsert(Farms) and to the
               // create statement.
               Sql = "INSERT OR REPLACE INTO Farms";

               Sql += " (ID,Name,CreateDate,NarrativeDate,FsaCode,CommandLineMode,ExtendedCredits,IsCafo,SWQMASpreadingStrategy,SWQMASpreadingStrategyP,SWQMASpreadingStrategyMask,RateCalibrationMask,PManagementStrategy,SoilLossOnly,ConcFlowNotes,Notes,ConcFlowNotesRtf,IsSubfarm,CollectionName,NotesRtf)";

               Sql += " VALUES (";
               Sql += " '" + dbObj.ID.ToString() + "'";
               Sql += ",'" + dbObj.Name.Replace("'", "''") + "'";
               Sql += ",'" + dbObj.CreateDate.Replace("'", "''") + "'";
               Sql += ",'" + dbObj.NarrativeDate.Replace("'", "''") + "'";
               Sql += ",'" + dbObj.FsaCode.Replace("'", "''") + "'";
               Sql += "," + dbObj.CommandLineMode.ToString();
               Sql += "," + dbObj.ExtendedCredits.ToString();
               Sql += "," + System.Convert.ToInt32(dbObj.IsCafo).ToString();
               Sql += "," + dbObj.SWQMASpreadingStrategy.ToString();
               Sql += "," + dbObj.SWQMASpreadingStrategyP.ToString();
               Sql += "," + dbObj.SWQMASpreadingStrategyMask.ToString();
               Sql += "," + dbObj.RateCalibrationMask.ToString();
               Sql += "," + dbObj.PManagementStrategy.ToString();
               Sql += "," + System.Convert.ToInt32(dbObj.SoilLossOnly).ToString();
               Sql += ",'" + dbObj.ConcFlowNotes.Replace("'", "''") + "'";
               Sql += ",'" + dbObj.Notes.Replace("'", "''") + "'";
               Sql += ",'" + dbObj.ConcFlowNotesRtf.Replace("'", "''") + "'";
               Sql += "," + System.Convert.ToInt32(dbObj.IsSubfarm).ToString();
               Sql += ",'" + dbObj.CollectionName.Replace("'", "''") + "'";
               Sql += ",'" + dbObj.NotesRtf.Replace("'", "''") + "'";
               Sql += ");";

            }
         }
         catch
         {
            throw;
         }

         return Sql;
      }
      #endregion


      #region-----( SQL UPDATE )-------------------------------------------------------


      /// <summary>
      /// Casts to Farms, so an object of another type throws InvalidCastException.
      /// </summary>
      public static string getSqlUpdateWhere(object obj, string WhereSql)
      {
         return getSqlUpdateWhere((SnapPlus.DejaDAL.Farms)obj, WhereSql);
      }

      public static string getSqlUpdateWhere(SnapPlus.DejaDAL.Farms dbObj, string WhereSql)
      {
         string Sql = "";

         dbObj.Validate();

         // WhereSql must not be null. Empty text falls back to this farm's ID. Text with no
         // "where" in any case gets a prefix, so "IsSubfarm=1" ends up as " WHERE IsSubfarm=1;".
         // Text already containing the word is kept as given.
         WhereSql = WhereSql.Trim();
         if (WhereSql.Length == 0)
         {
            WhereSql = "WHERE (ID='" + dbObj.ID.ToString() + "');";
         }
         else
         {
            if (WhereSql.ToLower().Contains("where") == false)
               WhereSql = "WHERE " + WhereSql;
         }

         WhereSql = " " + WhereSql + ";";

         try
         {
            // ID is left out of SET, so the key cannot change through this update. With a broad
            // clause, every matching row receives this one farm's values.
            Sql = "UPDATE Farms SET ";

            Sql += " Name='" + dbObj.Name.Replace("'", "''") + "'";
            Sql += ",CreateDate='" + dbObj.CreateDate.Replace("'", "''") + "'";
            Sql += ",NarrativeDate='" + dbObj.NarrativeDate.Replace("'", "''") + "'";
            Sql += ",FsaCode='" + dbObj.FsaCode.Replace("'", "''") + "'";
            Sql += ",CommandLineMode=" + dbObj.CommandLineMode.ToString();
            Sql += ",ExtendedCredits=" + dbObj.ExtendedCredits.ToString();
            Sql += ",IsCafo=" + System.Convert.ToInt32(dbObj.IsCafo).ToString();
            Sql += ",SWQMASpreadingStrategy=" + dbObj.SWQMASpreadingStrategy.ToString();
            Sql += ",SWQMASpreadingStrategyP=" + dbObj.SWQMASpreadingStrategyP.ToString();
            Sql += ",SWQMASpreadingStrategyMask=" + dbObj.SWQMASpreadingStrategyMask.ToString();
            Sql += ",RateCalibrationMask=" + dbObj.RateCalibrationMask.ToString();
            Sql += ",PManagementStrategy=" + dbObj.PManagementStrategy.ToString();
            Sql += ",SoilLossOnly=" + System.Convert.ToInt32(dbObj.SoilLossOnly).ToString();
            Sql += ",ConcFlowNotes='" + dbObj.ConcFlowNotes.Replace("'", "''") + "'";
            Sql += ",Notes='" + dbObj.Notes.Replace("'", "''") + "'";
            Sql += ",ConcFlowNotesRtf='" + dbObj.ConcFlowNotesRtf.Replace("'", "''") + "'";
            Sql += ",IsSubfarm=" + System.Convert.ToInt32(dbObj.IsSubfarm).ToString();
            Sql += ",CollectionName='" + dbObj.CollectionName.Replace("'", "''") + "'";
            Sql += ",NotesRtf='" + dbObj.NotesRtf.Replace("'", "''") + "'";
            // The clause goes last, after NotesRtf, with the leading space and semicolon added
            // above.
            Sql += WhereSql;

         }
         catch
         {
            throw;
         }

         return Sql;
      }


      public static string getSqlUpdateByID(object obj)
      {
         return getSqlUpdateByID((SnapPlus.DejaDAL.Farms)obj);
      }


      /// <summary>
      /// Uses the same SET list as getSqlUpdateWhere, always limited to this farm's ID.
      /// </summary>
      public static string getSqlUpdateByID(SnapPlus.DejaDAL.Farms dbObj)
      {
         string Sql = "";

         dbObj.Validate();

         try
         {
            Sql = "UPDATE Farms SET ";
            Sql += " Name='" + dbObj.Name.Replace("'", "''") + "'";
            Sql += ",CreateDate='" + dbObj.CreateDate.Replace("'", "''") + "'";
            Sql += ",NarrativeDate='" + dbObj.NarrativeDate.Replace("'", "''") + "'";
            Sql += ",FsaCode='" + dbObj.FsaCode.Replace("'", "''") + "'";
            Sql += ",CommandLineMode=" + dbObj.CommandLineMode.ToString();
            Sql += ",ExtendedCredits=" + dbObj.ExtendedCredits.ToString();
            Sql += ",IsCafo=" + System.Convert.ToInt32(dbObj.IsCafo).ToString();
            Sql += ",SWQMASpreadingStrategy=" + dbObj.SWQMASpreadingStrategy.ToString();
            Sql += ",SWQMASpreadingStrategyP=" + dbObj.SWQMASpreadingStrategyP.ToString();
            Sql += ",SWQMASpreadingStrategyMask=" + dbObj.SWQMASpreadingStrategyMask.ToString();
            Sql += ",RateCalibrationMask=" + dbObj.RateCalibrationMask.ToString();
            Sql += ",PManagementStrategy=" + dbObj.PManagementStrategy.ToString();
            Sql += ",SoilLossOnly=" + System.Convert.ToInt32(dbObj.SoilLossOnly).ToString();
            Sql += ",ConcFlowNotes='" + dbObj.ConcFlowNotes.Replace("'", "''") + "'";
            Sql += ",Notes='" + dbObj.Notes.Replace("'", "''") + "'";
            Sql += ",ConcFlowNotesRtf='" + dbObj.ConcFlowNotesRtf.Replace("'", "''") + "'";
            Sql += ",IsSubfarm=" + System.Convert.ToInt32(dbObj.IsSubfarm).ToString();
            Sql += ",CollectionName='" + dbObj.CollectionName.Replace("'", "''") + "'";
            Sql += ",NotesRtf='" + dbObj.NotesRtf.Replace("'", "''") + "'";

            Sql += " WHERE (ID='" + dbObj.ID.ToString() + "');";

         }
         catch
         {
            throw;
         }

         return Sql;
      }
      #endregion



      #region-----( SQL DELETE  )------------------------------------------------------

      /// <summary>
      /// Has no WHERE, so every farm row is targeted. FarmSitesXref's farmID key has no ON DELETE
      /// action, so under foreign key enforcement this fails while any links remain.
      /// </summary>
      public static string getSqlDeleteAll()
      {
         string Sql;

         Sql = "DELETE FROM Farms";

         return Sql;
      }

      public static string getSqlDeleteByID(object obj)
      {
         return getSqlDeleteByID((SnapPlus.DejaDAL.Farms)obj);
      }

      /// <summary>
      /// Reads only ID and skips Validate, so the other fields need not be set.
      /// </summary>
      public static string getSqlDeleteByID(SnapPlus.DejaDAL.Farms  dbObj)
      {
         string Sql = "";

         try
         {
            Sql = "DELETE FROM Farms WHERE (ID='" + dbObj.ID.ToString() + "');";

         }
         catch
         {
            throw;
         }

         return Sql;
      }
      #endregion
   }
}

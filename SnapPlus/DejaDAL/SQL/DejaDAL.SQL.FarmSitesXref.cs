/*
 * Builds the SQL text for the FarmSitesXref table, where each row links one site ID to one farm
 * ID. The constructor exposes the builders through a getSql object by binding its delegates to
 * this class's static methods. Callers get strings only; nothing here runs a command. Inserts use
 * INSERT OR REPLACE, so one call covers both new and existing IDs. Updates target a row by ID or
 * by a caller's clause, and builders that read an entity's fields call Validate first, except the
 * delete-by-ID one.
 */
namespace SnapPlus.DejaDAL.SQL
{
   public  class FarmSitesXref
   {
      public FarmSitesXref()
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
      /// Holds the getSql assembled in the constructor; the public SqlItem setter can replace it.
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
         get { return "SELECT * FROM FarmSitesXref"; }
      }
      #endregion


      #region-----( SQL CREATE TABLE STATEMENT  )----------------------------------------

      public static string getSqlCreate()
      {
         string Sql = "";

         // IF NOT EXISTS makes this a no-op when the table already exists, so a column or
         // constraint added here never reaches a database that has the table. The tabs are only
         // whitespace.
         Sql += "" + "CREATE TABLE IF NOT EXISTS FarmSitesXref (";

         Sql += "ID\t\t\t\tGuid,";
         Sql += "siteID\t\t\tGuid Not Null,";
         Sql += "farmID\t\t\tGuid Not Null,";

         Sql += "CONSTRAINT pk_ID \t\tPRIMARY KEY (ID),";
         // When the database enforces foreign keys, deleting a Sites row also removes its link
         // rows. The farm key below has no ON DELETE action, so a Farms row that still has links
         // cannot be deleted under enforcement.
         Sql += "CONSTRAINT fk_siteID\tFOREIGN KEY (siteID)\tREFERENCES Sites(ID)\t ON DELETE CASCADE,";
         Sql += "CONSTRAINT fk_farmID\tFOREIGN KEY (farmID)\tREFERENCES Farms(ID))";
         Sql += ";";

         return Sql;
      }
      #endregion


      #region-----( SQL REMAINING STATEMENTS )------------------------------------------

      /// <summary>
      /// Returns no ORDER BY text, so rows read through CommandText are not sorted by this class.
      /// </summary>
      public static string getSqlOrderBy()
      {
         return "";
      }

      #endregion


      #region-----( SQL INSERT  )------------------------------------------------------

      /// <summary>
      /// Dispatches on the exact runtime type: a FarmSitesXref or an UndoRedoList of them. Any
      /// other type, including a subclass, gives the empty string, and a null argument throws on
      /// GetType.
      /// </summary>
      public static string getSqlInsert(object obj)
      {
         string  Sql = "";
         System.Type type = obj.GetType();

         if (type.Equals(typeof(SnapPlus.DejaDAL.FarmSitesXref)))
            Sql = getSqlInsert((SnapPlus.DejaDAL.FarmSitesXref)obj);
         else if (type.Equals(typeof(DejaVu.Collections.Generic.UndoRedoList<SnapPlus.DejaDAL.FarmSitesXref>)))
            Sql = getSqlInsert((DejaVu.Collections.Generic.UndoRedoList<SnapPlus.DejaDAL.FarmSitesXref>)obj);

         return Sql;
      }

      public static string getSqlInsert(DejaVu.Collections.Generic.UndoRedoList<SnapPlus.DejaDAL.FarmSitesXref> dbObjs)
      {
         // This is only the builder's starting size: 200 characters for up to 200 items and 2048
         // above that. It grows as needed either way.
         int cap;

         if (dbObjs.Count <= 200)
            cap = 200;
         else
            cap = 2048;

         System.Text.StringBuilder sb = new System.Text.StringBuilder("", cap);

         // Clean items add an empty string, so the result holds one statement per dirty item, in
         // list order. An empty or all-clean list yields "".
         foreach (SnapPlus.DejaDAL.FarmSitesXref dbObj in dbObjs)
            sb.Append(getSqlInsert(dbObj, dbObj.IsDirty));

         return sb.ToString();
      }

      public static string getSqlInsert(SnapPlus.DejaDAL.FarmSitesXref dbObj)
      {
         string Sql = "";

         dbObj.Validate();

         try
         {
            // Each Guid is written as quoted text in ID, siteID, farmID order. A row with the same
            // ID is replaced rather than rejected by the primary key.
            Sql = "INSERT OR REPLACE INTO FarmSitesXref";

            Sql += " (ID,siteID,farmID)";

            Sql += " VALUES (";
            Sql += " '" + dbObj.ID.ToString() + "'";
            Sql += ",'" + dbObj.siteID.ToString() + "'";
            Sql += ",'" + dbObj.farmID.ToString() + "'";
            Sql += ");";

         }
         catch
         {
            throw;
         }

         return Sql;
      }

      public static string getSqlInsert(SnapPlus.DejaDAL.FarmSitesXref dbObj, bool IsDirty)
      {
         string Sql = "";

         dbObj.Validate();

         try
         {
            // Reads the entity's own IsDirty property. When it is false, nothing is built and ""
            // is returned, which is how the list overload skips clean items.
            if (dbObj.IsDirty)
            {
               Sql = "INSERT OR REPLACE INTO FarmSitesXref";

               Sql += " (ID,siteID,farmID)";

               Sql += " VALUES (";
               Sql += " '" + dbObj.ID.ToString() + "'";
               Sql += ",'" + dbObj.siteID.ToString() + "'";
               Sql += ",'" + dbObj.farmID.ToString() + "'";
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
      /// Casts before delegating, so an object of another type throws InvalidCastException.
      /// </summary>
      public static string getSqlUpdateWhere(object obj, string WhereSql)
      {
         return getSqlUpdateWhere((SnapPlus.DejaDAL.FarmSitesXref)obj, WhereSql);
      }

      public static string getSqlUpdateWhere(SnapPlus.DejaDAL.FarmSitesXref dbObj, string WhereSql)
      {
         string Sql = "";

         dbObj.Validate();

         // WhereSql must not be null. Empty text falls back to matching this row's ID. Text with
         // no "where" in it, in any case, gets a prefix, so "farmID='x'" ends up as " WHERE
         // farmID='x';". Text that already contains the word is used as given.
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
            // ID is not in the SET list, so the key never changes through an update, and every row
            // the clause matches gets these two values.
            Sql = "UPDATE FarmSitesXref SET ";

            Sql += " siteID='" + dbObj.siteID.ToString() + "'";
            Sql += ",farmID='" + dbObj.farmID.ToString() + "'";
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
         return getSqlUpdateByID((SnapPlus.DejaDAL.FarmSitesXref)obj);
      }


      /// <summary>
      /// Uses the same SET list as getSqlUpdateWhere but is always keyed on the entity's ID, with
      /// no caller clause.
      /// </summary>
      public static string getSqlUpdateByID(SnapPlus.DejaDAL.FarmSitesXref dbObj)
      {
         string Sql = "";

         dbObj.Validate();

         try
         {
            Sql = "UPDATE FarmSitesXref SET ";
            Sql += " siteID='" + dbObj.siteID.ToString() + "'";
            Sql += ",farmID='" + dbObj.farmID.ToString() + "'";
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

      public static string getSqlDeleteAll()
      {
         string Sql;

         Sql = "DELETE FROM FarmSitesXref";

         return Sql;
      }

      public static string getSqlDeleteByID(object obj)
      {
         return getSqlDeleteByID((SnapPlus.DejaDAL.FarmSitesXref)obj);
      }

      /// <summary>
      /// Reads only ID, so Validate is not called and the other fields need not be set.
      /// </summary>
      public static string getSqlDeleteByID(SnapPlus.DejaDAL.FarmSitesXref  dbObj)
      {
         string Sql = "";

         try
         {
            Sql = "DELETE FROM FarmSitesXref WHERE (ID='" + dbObj.ID.ToString() + "');";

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

/*
 * Builds the SQL text for the Sites table, which holds only an ID and a name, and exposes the
 * builders through a getSql object set up by the constructor. Inserts replace any row with the
 * same ID, updates write the name keyed by ID or by a caller's clause, and deletes need just the
 * ID. FarmSitesXref's siteID refers to Sites(ID) with ON DELETE CASCADE, so removing a site also
 * removes its link rows when the database enforces foreign keys. No SQL is executed here.
 */
namespace SnapPlus.DejaDAL.SQL
{
   public  class Sites
   {
      public Sites()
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
      /// Holds the getSql made in the constructor; SqlItem can replace it.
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
         get { return "SELECT * FROM Sites"; }
      }
      #endregion


      #region-----( SQL CREATE TABLE STATEMENT  )----------------------------------------

      public static string getSqlCreate()
      {
         string Sql = "";

         // IF NOT EXISTS leaves an existing Sites table as it is, so changes here reach only
         // databases that lack the table.
         Sql += "" + "CREATE TABLE IF NOT EXISTS Sites (";

         Sql += "ID\t\t\t\tGuid,";
         // The 'missing' default is used only when an insert leaves Name out, which the builders
         // here never do.
         Sql += "Name\t\t\tText Not Null Default 'missing',";

         Sql += "CONSTRAINT pk_ID \t\tPRIMARY KEY (ID))";
         Sql += ";";

         return Sql;
      }
      #endregion


      #region-----( SQL REMAINING STATEMENTS )------------------------------------------

      public static string getSqlOrderBy()
      {
         return "";
      }

      #endregion


      #region-----( SQL INSERT  )------------------------------------------------------

      /// <summary>
      /// The exact runtime type decides: Sites or UndoRedoList&lt;Sites&gt; get SQL, any other type
      /// gets "", and null throws on GetType.
      /// </summary>
      public static string getSqlInsert(object obj)
      {
         string  Sql = "";
         System.Type type = obj.GetType();

         if (type.Equals(typeof(SnapPlus.DejaDAL.Sites)))
            Sql = getSqlInsert((SnapPlus.DejaDAL.Sites)obj);
         else if (type.Equals(typeof(DejaVu.Collections.Generic.UndoRedoList<SnapPlus.DejaDAL.Sites>)))
            Sql = getSqlInsert((DejaVu.Collections.Generic.UndoRedoList<SnapPlus.DejaDAL.Sites>)obj);

         return Sql;
      }

      public static string getSqlInsert(DejaVu.Collections.Generic.UndoRedoList<SnapPlus.DejaDAL.Sites> dbObjs)
      {
         int cap;

         // Sets only the builder's initial capacity: 200 for up to 200 sites and 2048 above that.
         // It grows as needed.
         if (dbObjs.Count <= 200)
            cap = 200;
         else
            cap = 2048;

         System.Text.StringBuilder sb = new System.Text.StringBuilder("", cap);

         // Clean sites add "", so the output is one statement per dirty site, in list order, and
         // an empty list gives "".
         foreach (SnapPlus.DejaDAL.Sites dbObj in dbObjs)
            sb.Append(getSqlInsert(dbObj, dbObj.IsDirty));

         return sb.ToString();
      }

      public static string getSqlInsert(SnapPlus.DejaDAL.Sites dbObj)
      {
         string Sql = "";

         dbObj.Validate();

         try
         {
            Sql = "INSERT OR REPLACE INTO Sites";

            Sql += " (ID,Name)";

            Sql += " VALUES (";
            Sql += " '" + dbObj.ID.ToString() + "'";
            // Doubling single quotes keeps a name like a'b as the single literal 'a''b'. A null
            // Name throws NullReferenceException.
            Sql += ",'" + dbObj.Name.Replace("'", "''") + "'";
            Sql += ");";

         }
         catch
         {
            throw;
         }

         return Sql;
      }

      public static string getSqlInsert(SnapPlus.DejaDAL.Sites dbObj, bool IsDirty)
      {
         string Sql = "";

         dbObj.Validate();

         try
         {
            // Uses the entity's IsDirty property, so a clean site yields "".
            if (dbObj.IsDirty)
            {
               Sql = "INSERT OR REPLACE INTO Sites";

               Sql += " (ID,Name)";

               Sql += " VALUES (";
               Sql += " '" + dbObj.ID.ToString() + "'";
               Sql += ",'" + dbObj.Name.Replace("'", "''") + "'";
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


      public static string getSqlUpdateWhere(object obj, string WhereSql)
      {
         // The cast throws InvalidCastException for anything that is not a Sites.
         return getSqlUpdateWhere((SnapPlus.DejaDAL.Sites)obj, WhereSql);
      }

      public static string getSqlUpdateWhere(SnapPlus.DejaDAL.Sites dbObj, string WhereSql)
      {
         string Sql = "";

         dbObj.Validate();

         // WhereSql must not be null. Empty text falls back to this site's ID. Text lacking
         // "where" in any case gets a prefix, so "Name='x'" becomes " WHERE Name='x';". Text that
         // contains the word is kept as given.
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
            Sql = "UPDATE Sites SET ";

            // Only Name is set, so ID stays fixed, and every row the clause matches gets this
            // name.
            Sql += " Name='" + dbObj.Name.Replace("'", "''") + "'";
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
         return getSqlUpdateByID((SnapPlus.DejaDAL.Sites)obj);
      }


      public static string getSqlUpdateByID(SnapPlus.DejaDAL.Sites dbObj)
      {
         string Sql = "";

         dbObj.Validate();

         try
         {
            Sql = "UPDATE Sites SET ";
            Sql += " Name='" + dbObj.Name.Replace("'", "''") + "'";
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
      /// Has no WHERE, so all sites go. Under foreign key enforcement, the cascade also clears
      /// every FarmSitesXref row that points at them.
      /// </summary>
      public static string getSqlDeleteAll()
      {
         string Sql;

         Sql = "DELETE FROM Sites";

         return Sql;
      }

      public static string getSqlDeleteByID(object obj)
      {
         return getSqlDeleteByID((SnapPlus.DejaDAL.Sites)obj);
      }

      /// <summary>
      /// Reads only ID and skips Validate. Under enforcement, the delete also removes this site's
      /// FarmSitesXref rows through the cascade.
      /// </summary>
      public static string getSqlDeleteByID(SnapPlus.DejaDAL.Sites  dbObj)
      {
         string Sql = "";

         try
         {
            Sql = "DELETE FROM Sites WHERE (ID='" + dbObj.ID.ToString() + "');";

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

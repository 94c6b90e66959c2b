using System;
using System.Data.SQLite;
using System.Text;
using SnapPlus.Logging;

namespace SnapPlus.DejaDAL
{
    /// <summary>
    /// The schema of a farm database: the CREATE statements of every table type in Data.Types,
    /// taken from the SQL classes through SQLookup.
    /// </summary>
    public static class CreateAllSql
    {
        /// <summary>
        /// The CREATE statements of all tables, in the order of Data.Types.
        /// </summary>
        public static string GetCreateAllTablesSql()
        {
            StringBuilder sql = new StringBuilder();
            foreach (Type type in Data.Types)
            {
                sql.Append(SQL.SQLookup.GetSql.Lookup[type].Create());
            }
            return sql.ToString();
        }

        /// <summary>
        /// Creates the database file when it is missing and creates every table in one
        /// transaction. Returns the number of tables, or -1 when the schema could not be created.
        /// </summary>
        public static int CreateTheDatabaseTables(string databaseFile)
        {
            int count = 0;
            try
            {
                using (SQLiteConnection connection = new SQLiteConnection("DATA SOURCE=" + databaseFile + ";foreign keys=false;"))
                {
                    connection.Open();
                    using (SQLiteTransaction transaction = connection.BeginTransaction())
                    {
                        foreach (Type type in Data.Types)
                        {
                            using (SQLiteCommand command = connection.CreateCommand())
                            {
                                command.Transaction = transaction;
                                command.CommandText = SQL.SQLookup.GetSql.Lookup[type].Create();
                                command.ExecuteNonQuery();
                                count++;
                            }
                        }
                        transaction.Commit();
                    }
                }
            }
            catch (Exception ex)
            {
                Syslog.Log.WriteEntry(ex.Message, "CreateAllSql.CreateTheDatabaseTables(" + databaseFile + ")", Syslog.Log.Error);
                count = -1;
            }
            return count;
        }
    }
}

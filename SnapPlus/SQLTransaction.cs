using System;
using System.Data.SQLite;
using static SnapPlus.Logging.Syslog;


namespace SnapPlus
{
    public class SQLTransaction
    {
        public int SetCacheSize(string connectionString)
        {
            // -10 is returned when any step throws, since the catch only logs.
            int i = -10;
            try
            {
                SQLiteConnection LocalDbEditConnection = new SQLiteConnection(connectionString);
                SQLiteCommand LocalDbEditCommand = LocalDbEditConnection.CreateCommand();
                LocalDbEditCommand.CommandText = "PRAGMA cache_size = 100000;";
                LocalDbEditCommand.Connection.Open();
                i = LocalDbEditCommand.ExecuteNonQuery();
                LocalDbEditConnection.Close();
                LocalDbEditConnection.Dispose();
            }
            catch (Exception x)
            {

                Log.WriteEntry("Error in SQL transaction: PRAGMA cache_size = 100000;:: " + x.Message + x.StackTrace, Log.Error);
            }
            return i;
        }
        public int Execute(string connectionString, string sqlText)
        {
            int i = 0;
            SQLiteConnection LocalDbEditConnection = null;

            try
            {
                LocalDbEditConnection = new SQLiteConnection(connectionString);
                SQLiteCommand LocalDbEditCommand = LocalDbEditConnection.CreateCommand();


              
                LocalDbEditCommand.CommandText = sqlText;
                LocalDbEditCommand.Connection.Open();
                // Every statement in sqlText runs in this one transaction, so a failure rolls back
                // all of them.
                LocalDbEditCommand.Transaction = LocalDbEditConnection.BeginTransaction();
                try
                {

                    i = LocalDbEditCommand.ExecuteNonQuery();
                    LocalDbEditCommand.Transaction.Commit();

                }
                catch (Exception x)
                {
                    LocalDbEditCommand.Transaction.Rollback();
                    // Only the message is carried over, so the outer catch logs this wrapper's
                    // stack trace.
                    throw new Exception("Error in SQL commit " + x.Message);
                }


                LocalDbEditConnection.Close();

            }
            catch (Exception x)
            {
                // The log keeps the first 50 characters and the rethrown message the first 500; a
                // 600-character text is cut to 50 and 500.
                string s = sqlText != null && sqlText.Length > 50 ? sqlText.Remove(50) : sqlText;
                Log.WriteEntry("Error in SQL transaction: " + s + ":: " + x.Message + x.StackTrace, Log.Error);
                throw new Exception("Error in SQL transaction: " + (sqlText != null && sqlText.Length > 500 ? sqlText.Remove(500) : sqlText));
            }
            finally
            {
                // Runs on success and failure; null when the constructor threw.
                if (LocalDbEditConnection != null)
                    LocalDbEditConnection.Dispose();
            }
            // Rows reported by ExecuteNonQuery.
            return i;
        }
    }
}

/*
 * Gives the object reader its connection by building a SQLite connection from a settable
 * connection string.
 */
using System;
using System.Data;
using System.Data.SQLite;

namespace DejaDAL.Abstract
{
    public abstract class ObjectReaderWithConnection<T> 
    : DejaDAL.Abstract.ObjectReaderBase<T>
    {

    /// <summary>
    /// Used when the parameterless constructor runs and ConnectionString is never set.
    /// </summary>
    private string m_connectionString = "Data Source=testDatabase.sqlite;";

        public ObjectReaderWithConnection()
        {
        }

        public ObjectReaderWithConnection( string connectionString)
        {
            ConnectionString = connectionString;
         }
         
        ~ObjectReaderWithConnection()
        {
            GC.SuppressFinalize(this);
        }

        public void Dispose()
        {
            GC.SuppressFinalize(this);
        }

        public string ConnectionString
        {
            get { return m_connectionString;}
            set { m_connectionString = value; }
        }
                                
        // Use the connection determined
        protected override IDbConnection GetConnection(){
            // Each call builds a new, unopened connection from the current string. Changing
            // ConnectionString therefore affects only connections built after the change.
            return new SQLiteConnection(m_connectionString);
        }
    }
}

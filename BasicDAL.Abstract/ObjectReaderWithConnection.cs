/*
 * Supplies the base reader class with SQLite connections built from a settable connection string.
 */
using System;
using System.Data;
using System.Data.SQLite;

namespace BasicDAL.Abstract
{
    public abstract class ObjectReaderWithConnection<T> : ObjectReaderBase<T>
    {
        ~ObjectReaderWithConnection()
        {
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Used unless ConnectionString is set before a connection is requested.
        /// </summary>
        private String m_connectionString = "Data Source=C:\\SnapPlus2\\MySnapPlusData\\New Folder.sqlite;";


        public String ConnectionString
        {
            get { return m_connectionString; }
            set { m_connectionString = value; }
        }

        /// <summary>
        /// Each call returns a new connection built from the string current at that moment.
        /// </summary>
        protected override IDbConnection GetConnection()
        {
            return new SQLiteConnection(m_connectionString);
        }
    }
}

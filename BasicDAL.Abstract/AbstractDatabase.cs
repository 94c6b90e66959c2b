/*
 * Holds one lazily created ADO.NET connection, of the provider type given by the generic
 * arguments, and hands out commands bound to it. Subclasses supply only the connection string. The
 * Connection property builds the connection on first use. The command-creating, transaction and
 * most execute methods open it if it is not already open, so callers never call Open themselves.
 * Commands come from GetSqlStringCommand or GetStoredProcedureCommand, take parameters through the
 * Add methods, then run through the Execute methods, optionally inside a transaction from
 * BeginTransaction. Dispose releases the shared connection.
 */
using System;
using System.Data;

namespace BasicDAL.Abstract
{
    /// <summary>
    /// CONNECTION_TYPE and ADAPTER_TYPE need parameterless constructors because the class creates
    /// both itself; COMMAND_TYPE is used only as a cast target in ExecuteDataSet.
    /// </summary>
    public abstract class AbstractDatabase<CONNECTION_TYPE, COMMAND_TYPE, ADAPTER_TYPE>
        : IDisposable
        where CONNECTION_TYPE : IDbConnection, new()
        where ADAPTER_TYPE : IDbDataAdapter, new()
        where COMMAND_TYPE : IDbCommand
    {
        #region Private Fields
        /// <summary>
        /// Shared by every command this instance creates; null until Connection is first read, and
        /// null again after Dispose.
        /// </summary>
        private IDbConnection internal_currentConnection = null;
        #endregion

        #region Abstract Methods
        /// <summary>
        /// Read only when Connection builds a connection, so later changes in a subclass do not
        /// reach an existing connection.
        /// </summary>
        protected abstract string GetConnectionString();
        #endregion

        #region Public Properties
        public IDbConnection Connection
        {
            get
            {
                if (null == internal_currentConnection)
                {
                    // After Dispose resets the field to null, the next read builds a fresh
                    // connection here.
                    internal_currentConnection = new CONNECTION_TYPE();
                    internal_currentConnection.ConnectionString = GetConnectionString();
                }
                return internal_currentConnection;
            }
        }
        #endregion

        #region Public Methods

        #region Base
        public IDbCommand GetSqlStringCommand(string sqlString)
        {
            if (Connection.State != ConnectionState.Open)
            {
                Connection.Open();
            }

            IDbCommand cmd = Connection.CreateCommand();
            cmd.CommandType = CommandType.Text;
            cmd.CommandText = sqlString;
            return cmd;
        }

        /// <summary>
        /// Arguments are formatted into the SQL text, not bound as command parameters; for example
        /// ("SELECT * FROM t WHERE id = {0}", 5) yields "SELECT * FROM t WHERE id = 5".
        /// </summary>
        public IDbCommand GetSqlStringCommand(string sqlStringFormat, params object[] args)
        {
            return GetSqlStringCommand(string.Format(sqlStringFormat, args));
        }

        public IDbCommand GetStoredProcedureCommand(string storedProcName)
        {
            if (Connection.State != ConnectionState.Open)
            {
                Connection.Open();
            }

            IDbCommand cmd = Connection.CreateCommand();
            cmd.CommandType = CommandType.StoredProcedure;
            cmd.CommandText = storedProcName;
            return cmd;
        }
        #endregion

        #region Add Parameters
        public IDbDataParameter AddInParameter(IDbCommand cmd, string paramName, DbType paramType, object value)
        {
            return AddParameter(cmd, paramName, paramType, ParameterDirection.Input, value);
        }

        /// <summary>
        /// Size is set after the parameter is already in cmd.Parameters, which works because
        /// AddParameter returns that same parameter object.
        /// </summary>
        public IDbDataParameter AddInParameter(IDbCommand cmd, string paramName, DbType paramType, int size, object value)
        {
            IDbDataParameter param = AddInParameter(cmd, paramName, paramType, value);
            param.Size = size;
            return param;
        }

        /// <summary>
        /// The value is stored even for an output parameter; read param.Value after execution to
        /// get the result.
        /// </summary>
        public IDbDataParameter AddOutParameter(IDbCommand cmd, string paramName, DbType paramType, object value)
        {
            return AddParameter(cmd, paramName, paramType, ParameterDirection.Output, value);
        }

        public IDbDataParameter AddParameter(IDbCommand cmd, string paramName, DbType paramType, ParameterDirection direction, object value)
        {
            IDbDataParameter param = cmd.CreateParameter();
            param.DbType = paramType;
            param.ParameterName = paramName;
            param.Value = value;
            param.Direction = direction;
            cmd.Parameters.Add(param);
            return param;
        }

        public IDbDataParameter AddParameter(IDbCommand cmd, string paramName, DbType paramType, ParameterDirection direction, int size, object value)
        {
            IDbDataParameter param = AddParameter(cmd, paramName, paramType, direction, value);
            param.Size = size;
            return param;
        }
        #endregion

        #region Execute Methods
        public int ExecuteNonQuery(IDbCommand cmd)
        {
            if (Connection.State != ConnectionState.Open)
            {
                Connection.Open();
            }
            return cmd.ExecuteNonQuery();
        }

        public int ExecuteNonQuery(IDbCommand cmd, IDbTransaction txn)
        {
            if (Connection.State != ConnectionState.Open)
            {
                Connection.Open();
            }
            // This assignment joins the command to txn, which is expected to come from
            // BeginTransaction on this same Connection.
            cmd.Transaction = txn;
            return cmd.ExecuteNonQuery();

        }

        public IDataReader ExecuteReader(IDbCommand cmd)
        {
            if (Connection.State != ConnectionState.Open)
            {
                Connection.Open();
            }
            return cmd.ExecuteReader();
        }

        public IDataReader ExecuteReader(IDbCommand cmd, CommandBehavior behavior)
        {
            if (Connection.State != ConnectionState.Open)
            {
                Connection.Open();
            }
            return cmd.ExecuteReader(behavior);
        }

        /// <summary>
        /// Takes DbCommand rather than IDbCommand, so a command from GetSqlStringCommand must be
        /// cast to DbCommand first.
        /// </summary>
        public T ExecuteScalar<T>(System.Data.Common.DbCommand cmd, T defaultValue)
        {
            if (Connection.State != ConnectionState.Open)
            {
                Connection.Open();
            }
            object val = cmd.ExecuteScalar();

            // A missing row (null) and SQL NULL (DBNull) both give defaultValue; for example,
            // ExecuteScalar<int>(cmd, 0) on an empty result returns 0.
            if (null == val || DBNull.Value == val)
            {
                return defaultValue;
            }
            else
            {
                // For a value type T the boxed type must match exactly, so a long result read as
                // int throws InvalidCastException.
                return (T)val;
            }
        }

        public DataSet ExecuteDataSet(IDbCommand cmd)
        {
            // A new adapter is made per call, and unlike the other execute methods no open-state
            // check runs before Fill.
            ADAPTER_TYPE adapter = new ADAPTER_TYPE();
            // Throws InvalidCastException if cmd is not a COMMAND_TYPE, such as a command from
            // another provider.
            adapter.SelectCommand = (COMMAND_TYPE)cmd;
            DataSet ds = new DataSet();
            adapter.Fill(ds);
            return ds;
        }

        #endregion

        #region Transaction
        public IDbTransaction BeginTransaction()
        {
            if (Connection.State != ConnectionState.Open)
            {
                Connection.Open();
            }
            // The caller owns the returned transaction and must commit or roll it back; each
            // command in it needs it assigned, as ExecuteNonQuery(cmd, txn) does.
            IDbTransaction txn = Connection.BeginTransaction();
            return txn;
        }
        #endregion

        #endregion

        #region Destructor
        ~AbstractDatabase()
        {
            // With disposing false the branch below is skipped, so finalization releases nothing
            // here.
            Dispose(false);
        }
        #endregion

        #region Dispose
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        private void Dispose(bool disposing)
        {
            // Only an explicit Dispose releases the connection; a second call finds the field null
            // and does nothing.
            if (disposing && internal_currentConnection != null)
            {
                internal_currentConnection.Dispose();
                internal_currentConnection = null;
            }
        }
        #endregion
    }
}

/*
 * Reads and writes rows of T through the ADO.NET interfaces, with a subclass supplying the
 * connection, query text and type, parameters, mapper and the SQL strings for create, insert,
 * update and delete. Each public method calls GetConnection, builds one command on it, opens the
 * connection if it is closed and closes it before returning. The read methods hand the data reader
 * to the mapper's MapAll and return its list, and the write methods return the summed
 * ExecuteNonQuery counts. The single-statement methods let exceptions propagate, while
 * ExecuteInsertAll, ExecuteUpdateAll and ExecuteDeleteAllByID catch a failing statement, roll back
 * and return 0.
 */
using System;
using System.Collections.Generic;
using System.Data;

namespace BasicDAL.Abstract
{
    /// <summary>
    /// Subclasses bind T to one table; all SQL text comes from the abstract members below, and only
    /// the Execute and ExecuteWhere reads attach parameters.
    /// </summary>
    public abstract class ObjectReaderBase<T> : IDisposable
    {
        protected abstract IDbConnection GetConnection();
        protected abstract String CommandText { get; }
        protected abstract CommandType CommandType { get; }
        /// <summary>
        /// Receives the command the parameters will be added to; each returned parameter is added
        /// in list order.
        /// </summary>
        protected abstract List<IDataParameter> GetParameters(IDbCommand command);
        protected abstract MapperBase<T> GetMapper();

        protected abstract String getSqlCreate();

        protected abstract String getSqlOrderBy();

        protected abstract String getSqlInsert(T dbObj);

        protected abstract String getSqlDeleteAll();
        protected abstract String getSqlDeleteWhere(T dbObj, String whereSql);
        protected abstract String getSqlDeleteByID(T dbObj);

        protected abstract String getSqlUpdateWhere(T dbObj, String whereSql);
        protected abstract String getSqlUpdateByID(T dbObj);

        /// <summary>
        /// ExecuteInsertAll builds its statements with getSqlInsert per object instead of calling
        /// this method.
        /// </summary>
        protected abstract List<String> getSqlInsertAll(List<T> dbObj);

        protected abstract List<String> getSqlDeleteAllByID(List<T> dbObj);

        protected abstract List<String> getSqlUpdateAllByID(List<T> dbObj);


        /// <summary>
        /// The finalizer and Dispose only suppress finalization and release nothing; every
        /// connection is closed inside the method that opened it.
        /// </summary>
        ~ObjectReaderBase()
        {
            GC.SuppressFinalize(this);
        }

        public void Dispose()
        {
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Opens the connection from GetConnection when it is closed and returns a transaction on
        /// it. The caller owns both and reaches the connection through the transaction's Connection
        /// property. The Execute methods call GetConnection again and do not receive this
        /// transaction.
        /// </summary>
        public IDbTransaction BeginTransaction()
        {
            IDbConnection conn = GetConnection();
            IDbCommand cmd = conn.CreateCommand();
            IDbTransaction txn = null;
            if (cmd.Connection.State != ConnectionState.Open)
            {
                cmd.Connection.Open();
                txn = conn.BeginTransaction();
            }
            else
            {
                txn = conn.BeginTransaction();
            }

            return txn;
        }

        public List<T> Execute()
        {
            using (IDbConnection conn = this.GetConnection())
            {
                IDbCommand cmd = conn.CreateCommand();
                cmd.Connection = conn;
                cmd.CommandText = this.CommandText;
                cmd.CommandType = this.CommandType;

                // Parameters are added to the command before it runs, so CommandText can refer to
                // them.
                List<IDataParameter> paramList = GetParameters(cmd);
                foreach (IDataParameter para in paramList)
                {
                    cmd.Parameters.Add(para);
                }

                try
                {
                    conn.Open();

                    using (IDataReader reader = cmd.ExecuteReader())
                    {
                        try
                        {
                            // MapAll returns a complete list before the using block disposes the
                            // reader, so the caller never sees the open reader.
                            return GetMapper().MapAll(reader);
                        }
                        catch
                        {
                            throw;
                        }
                    }
                }
                catch
                {
                    throw;
                }
                finally
                {
                    // Close runs on success and on failure; the using block then disposes the same
                    // connection.
                    conn.Close();
                }

            }
        }

        /// <summary>
        /// Same as ExecuteWhere.
        /// </summary>
        public List<T> Execute(String whereStatement)
        {
            return ExecuteWhere(whereStatement);
        }

        public List<T> ExecuteWhere(String whereStatement)
        {
            using (IDbConnection conn = this.GetConnection())
            {
                IDbCommand cmd = conn.CreateCommand();
                cmd.Connection = conn;
                // The where text is appended after one space with no checks, so the caller writes
                // the WHERE keyword. Example: "SELECT * FROM T" and "WHERE a = @a" give "SELECT *
                // FROM T WHERE a = @a", with @a still supplied by GetParameters.
                cmd.CommandText = this.CommandText + " " + whereStatement;
                cmd.CommandType = this.CommandType;

                List<IDataParameter> paramList = GetParameters(cmd);
                foreach (IDataParameter para in paramList)
                {
                    cmd.Parameters.Add(para);
                }

                try
                {
                    conn.Open();

                    using (IDataReader reader = cmd.ExecuteReader())
                    {
                        try
                        {
                            return GetMapper().MapAll(reader);
                        }
                        catch
                        {
                            throw;
                        }
                    }
                }
                catch (Exception)
                {
                    throw;
                }
                finally
                {
                    conn.Close();
                }
            }
        }

        public int ExecuteCreateTable()
        {
            IDbConnection conn = GetConnection();
            IDbCommand cmd = conn.CreateCommand();
            cmd.Connection = conn;
            cmd.CommandText = this.CommandText;
            cmd.CommandType = this.CommandType;

            // Replaces the CommandText set above; only the CommandType from this object carries
            // over.
            cmd.CommandText = getSqlCreate();

            // The connection is opened only when closed, but the finally below closes it in either
            // case.
            if (cmd.Connection.State != ConnectionState.Open)
            {
                cmd.Connection.Open();
            }

            int affectedRows;
            try
            {
                affectedRows = cmd.ExecuteNonQuery();
            }
            finally
            {
                conn.Close();
            }

            return affectedRows;
        }

        public int ExecuteInsert(T dbObj)
        {
            IDbConnection conn = GetConnection();
            IDbCommand cmd = conn.CreateCommand();
            cmd.Connection = conn;
            cmd.CommandText = this.CommandText;
            cmd.CommandType = this.CommandType;

            // No parameters are added, so getSqlInsert must put the values into the SQL text.
            cmd.CommandText = getSqlInsert(dbObj);

            if (cmd.Connection.State != ConnectionState.Open)
            {
                cmd.Connection.Open();
            }

            int affectedRows;
            try
            {
                affectedRows = cmd.ExecuteNonQuery();
            }
            finally
            {
                conn.Close();
            }

            return affectedRows;
        }

        public int ExecuteInsertAll(List<T> dbObj)
        {
            IDbConnection conn = GetConnection();
            IDbCommand cmd = conn.CreateCommand();
            cmd.Connection = conn;
            cmd.CommandType = this.CommandType;


            // A transaction is started only when this method opens the connection. If
            // GetConnection returns an open connection, the inserts run without one and the null
            // checks below skip commit and rollback.
            if (cmd.Connection.State != ConnectionState.Open)
            {
                cmd.Connection.Open();
                cmd.Transaction = conn.BeginTransaction();
            }
            int affectedRows = 0;
            try
            {
                // An empty list runs no statements, commits the empty transaction and returns 0.
                foreach (T obj in dbObj)
                {
                    cmd.CommandText = getSqlInsert(obj);
                    affectedRows += cmd.ExecuteNonQuery();
                }

                if (cmd.Transaction != null)
                {
                    cmd.Transaction.Commit();
                }
            }
            catch
            {
                if (cmd.Transaction != null)
                {
                    cmd.Transaction.Rollback();
                }
                // A failure discards the partial count and swallows the exception. Example: three
                // objects where the third insert fails roll back and return 0, not 2.
                affectedRows = 0;
            }

            // Reached after both commit and rollback, because the catch does not rethrow.
            conn.Close();

            return affectedRows;
        }

        public int ExecuteUpdate(T dbObj)
        {
            IDbConnection conn = GetConnection();
            IDbCommand cmd = conn.CreateCommand();
            cmd.Connection = conn;
            cmd.CommandType = this.CommandType;
            // Updates a single row selected by the ID that getSqlUpdateByID writes into the
            // statement.
            cmd.CommandText = getSqlUpdateByID(dbObj);

            if (cmd.Connection.State != ConnectionState.Open)
            {
                cmd.Connection.Open();
            }

            int affectedRows;
            try
            {
                affectedRows = cmd.ExecuteNonQuery();
            }
            finally
            {
                conn.Close();
            }

            return affectedRows;
        }

        public int ExecuteUpdateAll(List<T> dbObj)
        {
            IDbConnection conn = GetConnection();
            IDbCommand cmd = conn.CreateCommand();
            cmd.Connection = conn;
            cmd.CommandType = this.CommandType;

            if (cmd.Connection.State != ConnectionState.Open)
            {
                cmd.Connection.Open();
                cmd.Transaction = conn.BeginTransaction();
            }

            // The statements come from getSqlUpdateAllByID, so their number can differ from the
            // number of objects and the result counts rows, not objects.
            List<String> sqlCmdList = getSqlUpdateAllByID(dbObj);
            int affectedRows = 0;
            try
            {
                foreach (String sqlCmd in sqlCmdList)
                {
                    cmd.CommandText = sqlCmd;

                    // Opens the connection again if it has been closed before a statement runs.
                    if (cmd.Connection.State != ConnectionState.Open)
                    {
                        cmd.Connection.Open();
                    }

                    affectedRows += cmd.ExecuteNonQuery();
                }

                cmd.Transaction.Commit();
            }
            catch
            {
                cmd.Transaction.Rollback();
                // As in ExecuteInsertAll, the count is reset to 0 and the exception is not passed
                // on.
                affectedRows = 0;
            }

            conn.Close();

            return affectedRows;
        }

        public int ExecuteDeleteByID(T dbObj)
        {
            IDbConnection conn = GetConnection();
            IDbCommand cmd = conn.CreateCommand();
            cmd.Connection = conn;
            cmd.CommandType = this.CommandType;
            cmd.CommandText = getSqlDeleteByID(dbObj);

            if (cmd.Connection.State != ConnectionState.Open)
            {
                cmd.Connection.Open();
            }

            int affectedRows;
            try
            {
                affectedRows = cmd.ExecuteNonQuery();
            }
            finally
            {
                conn.Close();
            }

            return affectedRows;
        }

        public int ExecuteDeleteAll()
        {
            IDbConnection conn = GetConnection();
            IDbCommand cmd = conn.CreateCommand();
            cmd.Connection = conn;
            cmd.CommandType = this.CommandType;
            // Deletes every row through the single statement from getSqlDeleteAll.
            cmd.CommandText = getSqlDeleteAll();

            if (cmd.Connection.State != ConnectionState.Open)
            {
                cmd.Connection.Open();
                cmd.Transaction = conn.BeginTransaction();
            }

            int affectedRows;
            try
            {
                affectedRows = cmd.ExecuteNonQuery();

                if (cmd.Transaction != null)
                {
                    cmd.Transaction.Commit();
                }
            }
            catch
            {
                if (cmd.Transaction != null)
                {
                    cmd.Transaction.Rollback();
                }
                // Unlike the list methods, this one rethrows after rolling back, so callers see
                // the failure; the finally still closes the connection.
                throw;
            }
            finally
            {
                conn.Close();
            }

            return affectedRows;
        }

        public int ExecuteDeleteAllByID(List<T> dbObj)
        {
            // All delete statements are built before a connection is requested, so an exception
            // from getSqlDeleteByID leaves no connection open.
            List<String> sqlCmdList = new List<string>();

            foreach (T obj in dbObj)
            {
                sqlCmdList.Add(getSqlDeleteByID(obj));
            }

            IDbConnection conn = GetConnection();
            IDbCommand cmd = conn.CreateCommand();
            cmd.Connection = conn;
            cmd.CommandType = this.CommandType;

            if (cmd.Connection.State != ConnectionState.Open)
            {
                cmd.Connection.Open();
                cmd.Transaction = conn.BeginTransaction();
            }
            int affectedRows = 0;
            try
            {
                foreach (String sqlCmd in sqlCmdList)
                {
                    cmd.CommandText = sqlCmd;
                    affectedRows += cmd.ExecuteNonQuery();
                }

                cmd.Transaction.Commit();
            }
            catch
            {
                cmd.Transaction.Rollback();
                // Any failed delete rolls back the earlier ones in the transaction and returns 0.
                affectedRows = 0;
            }

            conn.Close();

            return affectedRows;
        }
    }
}

/*
 * Runs PostgreSQL commands through Npgsql in four result shapes: a streaming reader, a filled
 * DataSet, a single scalar value and a non-query. For each shape, thin overloads build a command
 * from SQL text plus an array or list of parameters, or create a connection from a string, and
 * then forward to one core method that takes the connection and command by ref. The core methods
 * open the connection only when needed, attach it to the command, run it, and close it unless
 * leaveConnOpen is true. All but one overload that creates its own connection leave leaveConnOpen
 * at its default of false, so that connection is released with or after the result. Non-query
 * calls that take SQL text go through the scalar path, so they run inside a transaction.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using Npgsql;

namespace CCC.Database
{
    /// <summary>
    /// Static database helpers. Overloads that take a connection string open their own connection.
    /// Overloads that take a connection by ref use the caller's, honouring leaveConnOpen.
    /// </summary>
    public abstract class SqlHelper:Common_Core_Classes.Logger
    {
        
        /// <summary>
        /// Opens its own connection. The returned reader closes it when the reader is disposed.
        /// </summary>
        public static NpgsqlDataReader GetReader(string connString, string commandText,
            NpgsqlParameter[] @params)
        {
            NpgsqlConnection connObj = new NpgsqlConnection(connString);
            NpgsqlCommand cmdObj = new NpgsqlCommand();
            cmdObj.CommandText = commandText;

            // The array and list overloads differ only in collection type. A null collection
            // throws in this foreach, while an empty one runs the SQL with no parameters.
            foreach (NpgsqlParameter param in @params)
            {
                cmdObj.Parameters.Add(param);
            }
            // No leaveConnOpen is passed, so the reader is opened with CloseConnection and
            // disposing it is what closes this local connection; a reader that is never disposed
            // keeps it open.
            return GetReader(ref connObj, ref cmdObj);
        }

        public static NpgsqlDataReader GetReader(string connString, string commandText, 
            System.Collections.Generic.List<NpgsqlParameter> @params)
        {
            NpgsqlConnection connObj = new NpgsqlConnection(connString);
            NpgsqlCommand cmdObj = new NpgsqlCommand();
            cmdObj.CommandText = commandText;

            foreach (NpgsqlParameter param in @params)
            {
                cmdObj.Parameters.Add(param);
            }
            return GetReader(ref connObj, ref cmdObj);
        }

        /// <summary>
        /// leaveConnOpen keeps the caller's connection usable after the reader is closed.
        /// </summary>
        public static NpgsqlDataReader GetReader(ref NpgsqlConnection connObj, string commandText,
            NpgsqlParameter[] @params, bool leaveConnOpen = false)
        {
            NpgsqlCommand cmdObj = new NpgsqlCommand();
            cmdObj.CommandText = commandText;

            foreach (NpgsqlParameter param in @params)
            {
                cmdObj.Parameters.Add(param);
            }
            // leaveConnOpen is forwarded unchanged, so with true the caller must close connObj
            // itself once the reader is done.
            return GetReader(ref connObj, ref cmdObj, leaveConnOpen);
        }

        public static NpgsqlDataReader GetReader(ref NpgsqlConnection connObj, string commandText,
            System.Collections.Generic.List<NpgsqlParameter> @params, bool leaveConnOpen = false)
        {
            NpgsqlCommand cmdObj = new NpgsqlCommand();
            cmdObj.CommandText = commandText;

            foreach (NpgsqlParameter param in @params)
            {
                cmdObj.Parameters.Add(param);
            }
            return GetReader(ref connObj, ref cmdObj, leaveConnOpen);
        }

        public static NpgsqlDataReader GetReader(string connString, ref NpgsqlCommand cmdObj)
        {
            // The caller's command keeps its text and parameters; the core method only overwrites
            // its Connection.
            NpgsqlConnection connObj = new NpgsqlConnection(connString);            
            return GetReader(ref connObj, ref cmdObj);
        }

        /// <summary>
        /// Core reader method that every GetReader overload reaches. An exception from Open is
        /// raised before the try, so it is neither logged nor followed by Close here.
        /// </summary>
        public static NpgsqlDataReader GetReader(ref NpgsqlConnection connObj, ref NpgsqlCommand cmdObj, bool leaveConnOpen = false)
        {
            // Open is called only when the connection is not already open, so a caller's open
            // connection is reused.
            if (connObj.FullState != ConnectionState.Open)
                connObj.Open();
            cmdObj.Connection = connObj;
            // Prepare needs the connection attached and open, so this must follow the two steps
            // above.
            try
            {
                cmdObj.Prepare();
                NpgsqlDataReader drObj = null;
                // With true, closing the reader leaves the connection open for later commands;
                // with false, the reader owns the connection and closes it.
                if (leaveConnOpen)
                    drObj = cmdObj.ExecuteReader();
                else
                    drObj = cmdObj.ExecuteReader(CommandBehavior.CloseConnection);
                // The reader is returned unread; the caller must iterate and dispose it.
                return drObj;
            }
            catch (Exception ex)
            {
                // On failure the connection is closed unless the caller owns it. The exception is
                // rethrown after logging.
                if (!leaveConnOpen)
                    connObj.Close();
                // A new Logger is created because this static method cannot call the inherited
                // instance ErrorLogger.
                Common_Core_Classes.Logger logger = new Common_Core_Classes.Logger();
                // With an inner exception, its full ToString, stack trace included, is logged;
                // otherwise only the outer message is.
                if (ex.InnerException != null)
                {
                    logger.ErrorLogger(" GetReader sqlhelper  inner exception: " + ex.InnerException.ToString());
                }
                else
                {
                    logger.ErrorLogger(" GetReader sqlhelper  exception: " + ex.Message);
                }
                // throw; rethrows the same exception, so the caller sees the original stack trace.
                throw;
            }
        }

        public static DataSet GetDataSet(string connString, string commandText,
            NpgsqlParameter[] @params)
        {
            // This connection is local, so the forwarded call's default of false is what closes it
            // after Fill.
            NpgsqlConnection connObj = new NpgsqlConnection(connString);
            NpgsqlCommand cmdObj = new NpgsqlCommand();
            cmdObj.CommandText = commandText;

            foreach (NpgsqlParameter param in @params)
            {
                cmdObj.Parameters.Add(param);
            }
            return GetDataSet(ref connObj, ref cmdObj);
        }

        public static DataSet GetDataSet(string connString, string commandText, 
            System.Collections.Generic.List<NpgsqlParameter> @params)
        {
            NpgsqlConnection connObj = new NpgsqlConnection(connString);
            NpgsqlCommand cmdObj = new NpgsqlCommand();
            cmdObj.CommandText = commandText;

            foreach (NpgsqlParameter param in @params)
            {
                cmdObj.Parameters.Add(param);
            }
            return GetDataSet(ref connObj, ref cmdObj);
        }

        /// <summary>
        /// With leaveConnOpen true the caller's connection stays open after Fill, so later calls
        /// can reuse it.
        /// </summary>
        public static DataSet GetDataSet(ref NpgsqlConnection connObj, string commandText,
            NpgsqlParameter[] @params, bool leaveConnOpen = false)
        {
            NpgsqlCommand cmdObj = new NpgsqlCommand();
            cmdObj.CommandText = commandText;

            foreach (NpgsqlParameter param in @params)
            {
                cmdObj.Parameters.Add(param);
            }
            return GetDataSet(ref connObj, ref cmdObj, leaveConnOpen);
        }

        public static DataSet GetDataSet(ref NpgsqlConnection connObj, string commandText,
            System.Collections.Generic.List<NpgsqlParameter> @params, bool leaveConnOpen = false)
        {
            NpgsqlCommand cmdObj = new NpgsqlCommand();
            cmdObj.CommandText = commandText;

            foreach (NpgsqlParameter param in @params)
            {
                cmdObj.Parameters.Add(param);
            }
            return GetDataSet(ref connObj, ref cmdObj, leaveConnOpen);
        }        

        public static DataSet GetDataSet(string connString, ref NpgsqlCommand cmdObj)
        {
            // The caller's command keeps its text and parameters; only its connection is replaced.
            NpgsqlConnection connObj = new NpgsqlConnection(connString);
            return GetDataSet(ref connObj, ref cmdObj);
        }

        /// <summary>
        /// Fill reads every row into memory, so the connection can be closed before returning.
        /// </summary>
        public static DataSet GetDataSet(ref NpgsqlConnection connObj, ref NpgsqlCommand cmdObj, 
            bool leaveConnOpen = false)
        {
            // Unlike the reader path, this check uses State and the command is not prepared.
            if (connObj.State != ConnectionState.Open)                
                    connObj.Open();            

            cmdObj.Connection = connObj;
            
            // The adapter reads through its SelectCommand; Fill puts each result set the command
            // returns into its own table in dsObj.
            NpgsqlDataAdapter daObj = new NpgsqlDataAdapter();
            DataSet dsObj = new DataSet();

            daObj.SelectCommand = cmdObj;
            try
            {
                daObj.Fill(dsObj);

            }
            finally
            {
                // The finally closes even when Fill throws, and that exception then propagates
                // without being logged here.
                if (!leaveConnOpen)
                    connObj.Close();
            }

            return dsObj;
        }

        public static object ExecuteScalar(string connString, string commandText,
            NpgsqlParameter[] @params)
        {
            NpgsqlConnection connObj = new NpgsqlConnection(connString);
            NpgsqlCommand cmdObj = new NpgsqlCommand();
            cmdObj.CommandText = commandText;

            foreach (NpgsqlParameter param in @params)
            {
                cmdObj.Parameters.Add(param);
            }
            // The default of false again means this local connection is closed after the commit.
            return ExecuteScalar(ref connObj, ref cmdObj);
        }

        public static object ExecuteScalar(string connString, string commandText, 
            System.Collections.Generic.List<NpgsqlParameter> @params)
        {
            NpgsqlConnection connObj = new NpgsqlConnection(connString);
            NpgsqlCommand cmdObj = new NpgsqlCommand();
            cmdObj.CommandText = commandText;

            foreach (NpgsqlParameter param in @params)
            {
                cmdObj.Parameters.Add(param);
            }
            return ExecuteScalar(ref connObj, ref cmdObj);
        }

        public static object ExecuteScalar(ref NpgsqlConnection connObj, string commandText,
            NpgsqlParameter[] @params, bool leaveConnOpen = false)
        {
            NpgsqlCommand cmdObj = new NpgsqlCommand();
            cmdObj.CommandText = commandText;

            foreach (NpgsqlParameter param in @params)
            {
                cmdObj.Parameters.Add(param);
            }
            // The command is new, but the connection and leaveConnOpen come from the caller.
            return ExecuteScalar(ref connObj, ref cmdObj, leaveConnOpen);
        }

        public static object ExecuteScalar(ref NpgsqlConnection connObj, string commandText, 
            System.Collections.Generic.List<NpgsqlParameter> @params, bool leaveConnOpen = false)
        {
            NpgsqlCommand cmdObj = new NpgsqlCommand();
            cmdObj.CommandText = commandText;

            foreach (NpgsqlParameter param in @params)
            {
                cmdObj.Parameters.Add(param);
            }
            return ExecuteScalar(ref connObj, ref cmdObj, leaveConnOpen);
        }

        public static object ExecuteScalar(string connString, ref NpgsqlCommand cmdObj)
        {
            NpgsqlConnection connObj = new NpgsqlConnection(connString);
            return ExecuteScalar(ref connObj, ref cmdObj);
        }

        /// <summary>
        /// The command runs inside a transaction that is committed right after the scalar is read.
        /// Commit is reached only if execution does not throw.
        /// </summary>
        public static object ExecuteScalar(ref NpgsqlConnection connObj, ref NpgsqlCommand cmdObj, 
            bool leaveConnOpen = false)
        {
            if (connObj.State != ConnectionState.Open)
                    connObj.Open();            

            cmdObj.Connection = connObj;

                // The transaction begins only after the connection is open, and it covers this one
                // command.
                NpgsqlTransaction transactionObj = connObj.BeginTransaction();            

            // The command must carry the transaction object as well as the connection in order to
            // run inside it.
            cmdObj.Transaction = transactionObj;

            object retObj = null;
            try
            {
                // ExecuteScalar gives the first column of the first row. With no rows it gives
                // null, and a SQL NULL comes back as DBNull.Value.
                retObj = cmdObj.ExecuteScalar();

                transactionObj.Commit();
            }
            catch
            {
                // The inner try makes sure the transaction is disposed and the connection closed
                // even if Rollback throws. In that case the Rollback exception leaves through the
                // finally and the rethrow below is not reached.
                try
                {
                    transactionObj.Rollback();
                }
                finally
                {
                    transactionObj.Dispose();
                    if (!leaveConnOpen)
                        connObj.Close();
                }
                // Otherwise the original exception is rethrown without being logged here.
                throw;
            }
            // On success the transaction is disposed after Commit, and the connection is then
            // closed unless the caller keeps it.
            transactionObj.Dispose();

            if (!leaveConnOpen)
            {
                connObj.Close();
            }
            return retObj;
        }
                
        /// <summary>
        /// These ExecuteNonQuery overloads route through ExecuteScalar, so they also run in a
        /// committed transaction and discard the result.
        /// </summary>
        public static void ExecuteNonQuery(string connString, string commandText,
            NpgsqlParameter[] @params)
        {
            // Each call opens its own connection, runs the command in a transaction, commits and
            // closes.
            NpgsqlConnection connObj = new NpgsqlConnection(connString);
            NpgsqlCommand cmdObj = new NpgsqlCommand();
            cmdObj.CommandText = commandText;

            foreach (NpgsqlParameter param in @params)
            {
                cmdObj.Parameters.Add(param);
            }
            // The scalar result is discarded, so these overloads give no row count; the
            // ref-command overload at the end returns one.
            ExecuteScalar(ref connObj, ref cmdObj);
        }

        public static void ExecuteNonQuery(string connString, string commandText, 
            System.Collections.Generic.List<NpgsqlParameter> @params)
        {
            NpgsqlConnection connObj = new NpgsqlConnection(connString);
            NpgsqlCommand cmdObj = new NpgsqlCommand();
            cmdObj.CommandText = commandText;

            foreach (NpgsqlParameter param in @params)
            {
                cmdObj.Parameters.Add(param);
            }
            ExecuteScalar(ref connObj, ref cmdObj);
        }        

        public static void ExecuteNonQuery(ref NpgsqlConnection connObj, string commandText,
            NpgsqlParameter[] @params, bool leaveConnOpen = false)
        {
            NpgsqlCommand cmdObj = new NpgsqlCommand();
            cmdObj.CommandText = commandText;

            foreach (NpgsqlParameter param in @params)
            {
                cmdObj.Parameters.Add(param);
            }
            // Because the call goes through ExecuteScalar, a transaction is begun on the caller's
            // connection for this command.
            ExecuteScalar(ref connObj, ref cmdObj, leaveConnOpen);
        }

        public static void ExecuteNonQuery(ref NpgsqlConnection connObj, string commandText, 
            System.Collections.Generic.List<NpgsqlParameter> @params, bool leaveConnOpen = false)
        {
            NpgsqlCommand cmdObj = new NpgsqlCommand();
            cmdObj.CommandText = commandText;

            foreach (NpgsqlParameter param in @params)
            {
                cmdObj.Parameters.Add(param);
            }
            ExecuteScalar(ref connObj, ref cmdObj, leaveConnOpen);
        }        

        /// <summary>
        /// Returns 1 on success. On failure it logs the command text and rethrows, so 0 never
        /// reaches the caller. The command is disposed only when the connection is closed here.
        /// </summary>
        public static int ExecuteNonQuery(string connString, NpgsqlCommand cmdObj, bool leaveConnOpen=false)
        {
            int successful = 0;
            // A connection is created on every call, so the State check below finds it closed and
            // opens it.
            NpgsqlConnection connObj = new NpgsqlConnection(connString);
            if (connObj.State != ConnectionState.Open)
                    connObj.Open();
            // With leaveConnOpen true this connection is still open after return and can be
            // reached only through cmdObj.Connection.
            cmdObj.Connection = connObj;
            try
            {
                // The command is prepared before it runs, as in GetReader.
                cmdObj.Prepare();
                cmdObj.ExecuteNonQuery();
                successful=1;
            }
            catch (Exception ex)
            {
                Common_Core_Classes.Logger logger = new Common_Core_Classes.Logger();
                if (ex.InnerException != null)
                {
                    logger.ErrorLogger("SQL Helper ExecuteNonQuery " + ex.Message + " Comand text: " + cmdObj.CommandText + " inner exception: " +
                        ex.InnerException.ToString());
                }
                else
                {
                    logger.ErrorLogger("SQL Helper ExecuteNonQuery " + ex.Message + " Comand text: " + cmdObj.CommandText);
                }
                // On failure the connection is closed whatever leaveConnOpen is, and the command
                // is not disposed.
                connObj.Close();

                
                successful = 0;
                throw;
            }
            if (!leaveConnOpen)
            {
                // This is the only place the command is disposed, so with leaveConnOpen true the
                // caller still holds both the command and the open connection.
                cmdObj.Dispose();
                connObj.Close();
            }
            return successful;
        }

        /// <summary>
        /// Returns the affected row count from the driver. No transaction is used.
        /// </summary>
        public static int ExecuteNonQuery(ref NpgsqlConnection connObj, ref NpgsqlCommand cmdObj, bool leaveConnOpen = false)
        {
            // This overload uses no transaction, no Prepare and no try, so the command runs
            // exactly as given.
            if (connObj.State != ConnectionState.Open)                
                    connObj.Open();
            
            cmdObj.Connection = connObj;
            int affectedrows = 0;

            // If execution throws, the method exits before the Close below, so the connection
            // stays open even when leaveConnOpen is false.
            affectedrows = cmdObj.ExecuteNonQuery();

            if (!leaveConnOpen)
            {
                connObj.Close();
            }
            // affectedrows is the driver's count passed straight through, unlike the fixed 1 of
            // the connection-string overload above.
            return affectedrows;
        }
    }
}

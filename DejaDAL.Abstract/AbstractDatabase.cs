/*
 * Wraps one lazily created connection of a provider-chosen type and builds text or
 * stored-procedure commands, parameters, readers, scalars, data sets and transactions on it. Most
 * helpers open the shared connection first if it is not open, so callers need not open it
 * themselves. The connection stays open until Dispose, which drops it so that the next access
 * builds a fresh one from GetConnectionString.
 */
using System;
using System.Data;
using System.Data.Common;

namespace DejaDAL.Abstract
{
  public abstract class AbstractDatabase<CONNECTION_TYPE, COMMAND_TYPE, ADAPTER_TYPE> : IDisposable
    where CONNECTION_TYPE : IDbConnection, new()
    where COMMAND_TYPE : IDbCommand
    where ADAPTER_TYPE : IDbDataAdapter, new()
  {
    /// <summary>
    /// Shared by every command this instance creates; it is null until Connection is first read,
    /// and null again after Dispose.
    /// </summary>
    private IDbConnection internal_currentConnection;

    /// <summary>
    /// Read only when the connection is first created, or when it is recreated after Dispose.
    /// </summary>
    protected abstract string GetConnectionString();

    public IDbConnection Connection
    {
      get
      {
        if (this.internal_currentConnection == null) {
          this.internal_currentConnection = new CONNECTION_TYPE();
          this.internal_currentConnection.ConnectionString = this.GetConnectionString();
        }

        return this.internal_currentConnection;
      }
    }

    public IDbCommand GetSqlStringCommand(string sqlString)
    {
      // Any state other than Open, such as Closed, leads to Open being called before the command
      // is created.
      if (this.Connection.State != ConnectionState.Open) this.Connection.Open();

      IDbCommand result = this.Connection.CreateCommand();
      result.CommandType = CommandType.Text;
      result.CommandText = sqlString;

      return result;
    }

    public IDbCommand GetSqlStringCommand(string sqlStringFormat, params object[] args)
    {
      // The args are spliced into the SQL text by string.Format, so "WHERE id = {0}" with 5 gives
      // "WHERE id = 5". A literal brace in the SQL must be doubled.
      return GetSqlStringCommand(string.Format(sqlStringFormat, args));
    }

    public IDbCommand GetStoredProcedureCommand(string storedProcName)
    {
      if (this.Connection.State != ConnectionState.Open) this.Connection.Open();

      IDbCommand result = this.Connection.CreateCommand();
      result.CommandType = CommandType.StoredProcedure;
      result.CommandText = storedProcName;

      return result;
    }

    public IDbDataParameter AddInParameter(IDbCommand cmd, string paramName, DbType paramType, object value)
    {
      return AddParameter(cmd, paramName, paramType, ParameterDirection.Input, value);
    }

    public IDbDataParameter AddInParameter(IDbCommand cmd, string paramName, DbType paramType, int size, object value)
    {
      IDbDataParameter parameter = this.AddInParameter(cmd, paramName, paramType, value);
      parameter.Size = size;
      return parameter;
    }

    /// <summary>
    /// The value is still assigned to this Output parameter. The result is read from the returned
    /// parameter's Value after the command runs.
    /// </summary>
    public IDbDataParameter AddOutParameter(IDbCommand cmd, string paramName, DbType paramType, object value)
    {
      return AddParameter(cmd, paramName, paramType, ParameterDirection.Output, value);
    }

    public IDbDataParameter AddParameter(IDbCommand cmd, string paramName, DbType paramType, ParameterDirection direction, object value)
    {
      IDbDataParameter parameter = cmd.CreateParameter();
      parameter.DbType = paramType;
      parameter.ParameterName = paramName;
      parameter.Value = value;
      parameter.Direction = direction;

      cmd.Parameters.Add(parameter);
      return parameter;
    }

    public IDbDataParameter AddParameter(IDbCommand cmd, string paramName, DbType paramType, ParameterDirection direction, int size, object value)
    {
      IDbDataParameter parameter = AddParameter(cmd, paramName, paramType, direction, value);
      parameter.Size = size;
      return parameter;
    }

    public int ExecuteNonQuery(IDbCommand cmd)
    {
      if (this.Connection.State != ConnectionState.Open) this.Connection.Open();
      return cmd.ExecuteNonQuery();
    }

    public int ExecuteNonQuery(IDbCommand cmd, IDbTransaction txn)
    {
      if (this.Connection.State != ConnectionState.Open) this.Connection.Open();

      // Attaching txn runs the command inside it. It is expected to come from BeginTransaction
      // below, so both use the same connection.
      cmd.Transaction = txn;
      return cmd.ExecuteNonQuery();
    }

    public IDataReader ExecuteReader(IDbCommand cmd)
    {
      if (this.Connection.State != ConnectionState.Open) this.Connection.Open();
      return cmd.ExecuteReader();
    }

    public IDataReader ExecuteReader(IDbCommand cmd, CommandBehavior behavior)
    {
      if (this.Connection.State != ConnectionState.Open) this.Connection.Open();
      return cmd.ExecuteReader(behavior);
    }

    /// <summary>
    /// Takes a DbCommand rather than an IDbCommand. Null or DBNull gives defaultValue. Otherwise
    /// (T) must unbox the exact type, so a boxed long read as int throws InvalidCastException.
    /// </summary>
    public T ExecuteScalar<T>(DbCommand cmd, T defaultValue)
    {
      if (this.Connection.State != ConnectionState.Open) this.Connection.Open();

      object value = cmd.ExecuteScalar();
      if (value == null || value == DBNull.Value) return defaultValue;
      return (T)value;
    }

    public DataSet ExecuteDataSet(IDbCommand cmd)
    {
      // A new adapter is made per call. The cast throws InvalidCastException unless cmd is a
      // COMMAND_TYPE.
      ADAPTER_TYPE adapter = new ADAPTER_TYPE();
      adapter.SelectCommand = (COMMAND_TYPE)cmd;

      DataSet dst = new DataSet();
      adapter.Fill(dst);
      return dst;
    }

    public IDbTransaction BeginTransaction()
    {
      if (this.Connection.State != ConnectionState.Open) this.Connection.Open();
      // The transaction belongs to the shared connection; pass it to ExecuteNonQuery(cmd, txn) to
      // enlist a command.
      return this.Connection.BeginTransaction();
    }

    ~AbstractDatabase()
    {
      this.Dispose();
    }

    public void Dispose()
    {
      // The null check makes a repeated Dispose do nothing. Resetting to null lets Connection
      // build a new connection later.
      if (this.internal_currentConnection != null)
      {
        this.internal_currentConnection.Dispose();
        this.internal_currentConnection = null;
      }
    }

  }

}

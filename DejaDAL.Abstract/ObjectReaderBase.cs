using System;
using System.Collections.Generic;
using System.Data;
using DejaVu.Collections.Generic;
using static SnapPlus.Logging.Syslog;

namespace DejaDAL.Abstract
{
  public abstract class ObjectReaderBase<T>
  {
    // Constant for pragma statement.
    private const string PRAGMA_foreign_keys_OFF = 
@"PRAGMA foreign_keys = OFF;";    
    
    protected abstract IDbConnection GetConnection();

    protected abstract string CommandText { get; }

    protected abstract CommandType CommandType { get; }

    protected abstract List<IDataParameter> GetParameters(IDbCommand command);

    protected abstract MapperBase<T> GetMapper();
    
    // SqlCreate method
    protected abstract string getSqlCreate();
    
    // SqlOrderBy method
    protected abstract string getSqlOrderBy();
    
    // SqlInsert method
    protected abstract string getSqlInsert(T dbObj);
    
    // SqlDeleteAll method
    protected abstract string getSqlDeleteAll();

    // SqlDeleteWhere method
    protected abstract string getSqlDeleteWhere(T dbObj, string whereSql);
    
    // SqlDeleteByID method
    protected abstract string getSqlDeleteByID( T dbObj );
    
    // SqlUpdateWhere method
    // The dbObj contains the values that will be updated. The WHERE clause uses
    // the whereSql.
    protected abstract string getSqlUpdateWhere(T dbObj, string whereSql);
    
    // SqlUpdateByID method
    protected abstract string getSqlUpdateByID( T dbObj );
    
    // SqlInsertAll method
    protected abstract List<string> getSqlInsertAll( 
      UndoRedoList<T> dbObj );

    // SqlDeleteAllByID method
    protected abstract List<string> getSqlDeleteAllByID( 
      UndoRedoList<T> dbObj );

    // SqlUpdateAllByID method
    protected abstract List<string> getSqlUpdateAllByID( 
      UndoRedoList<T> dbObj );

    ~ObjectReaderBase()
    {
      GC.SuppressFinalize(this);
    }

    public void Dispose()
    {
      GC.SuppressFinalize(this);
    }
    
    public IDbTransaction BeginTransaction()
    {
      var cn = this.GetConnection();
      var cmd = cn.CreateCommand();
      IDbTransaction txn = null;
      if (cmd.Connection.State != ConnectionState.Open)
      {
        cmd.Connection.Open();
        txn = cn.BeginTransaction();
      }
      else
      {
        txn = cn.BeginTransaction();
      }
      
      return txn;
    } // eof

    // Executes the reader. Can just return UndoRedoList<T> 
    public UndoRedoList<T> Execute()
    {
      using (var cn = GetConnection()) 
      {
        var cmd = cn.CreateCommand();
        cmd.Connection = cn;
        cmd.CommandText = this.CommandText;
        cmd.CommandType = this.CommandType;
        foreach( var param in this.GetParameters(cmd))
          cmd.Parameters.Add(param);
        try 
        {
          // Open connection
          cn.Open();
          using (var dr = cmd.ExecuteReader( )) 
          {
            try
            {
              return 
                this.GetMapper().MapAll(dr);
            }
            catch
            {
              throw;
            }
            finally
            {
              dr.Close( );
            }
          }
        }
        catch 
        {
          throw;
        }
        finally
        {
          cn.Close();
        }
      } // eof using
    } // eof Execute

    // Overload. Executes the reader based on a where statement.
    public UndoRedoList<T> Execute( string whereStatement )
    {
      return ExecuteWhere(whereStatement);
    } // eof Execute
    
    // Executes the reader based on a where statement.
    public UndoRedoList<T> ExecuteWhere( string whereStatement )
    {
      using (var cn = GetConnection()) 
      {
        var cmd = cn.CreateCommand();
        cmd.Connection = cn;
        cmd.CommandText = this.CommandText + " " + whereStatement;
        cmd.CommandType = this.CommandType;
        foreach( var param in this.GetParameters(cmd))
          cmd.Parameters.Add(param);
        try 
        {
          // Open connection
          cn.Open();
          using (var dr = cmd.ExecuteReader( )) 
          {
            try
            {
              return 
                this.GetMapper().MapAll(dr);
            }
            catch(Exception e)
            {
              Log.WriteEntry( 
                cmd.CommandText  +  Environment.NewLine + e.Message ,
                  "DejaDALObjectReaderBase::ExecuteWhere(0)",
                  Log.Error);
              throw;
            }
            finally
            {
              dr.Close( );
            }
          }
        }
        catch (Exception e2)
        {
          Log.WriteEntry(
           cmd.CommandText + Environment.NewLine + e2.Message + e2.StackTrace,
            "DejaDALObjectReaderBase::ExecuteWhere(1)",
            Log.Error);
          throw;
        }
        finally
        {
          cn.Close();
        }
      } // eof using
    } // eof ExecuteWhere

    // Executes Create Table SQL. No Parms.
    // Returned is the result of the executed statement.
    public int ExecuteCreateTable()
    {
      var cn = GetConnection();
      var cmd = cn.CreateCommand();
      cmd.Connection = cn;
      cmd.CommandText = this.CommandText;
      cmd.CommandType = this.CommandType;

      cmd.CommandText = this.getSqlCreate();

      if (cmd.Connection.State != ConnectionState.Open)
      {
        cmd.Connection.Open();
      }
      var returnInt = cmd.ExecuteNonQuery();
      cn.Close();
      return returnInt;
    } // eof ExecuteCreateTable

    // Executes Insert SQL. The T dbObj is the base object that will provide
    // the field and values for the SQL INSERT statement.
    // Performs a lot of logic based on POCOs of T.
    // Returned is the number of inserted rows.
    public int ExecuteInsert(T dbObj)
    {
      var cn = GetConnection();
      var cmd = cn.CreateCommand();
      cmd.Connection = cn;
      cmd.CommandText = this.CommandText;
      cmd.CommandType = this.CommandType;
      cmd.CommandText = this.getSqlInsert( dbObj );
      
      if (cmd.Connection.State != ConnectionState.Open)
      {
        cmd.Connection.Open();
      }
      try
      {
        return cmd.ExecuteNonQuery();
      }
      finally
      {
        cmd.Dispose();
        cn.Close();
      }
    } // eof ExecuteInsert

    // Executes All Inserts. 
    // NOTE: This function performs a lot of logic based on POCOs.
    // Please see getSqlInsert(...)
    // Returned is the count of inserted rows.
    public int ExecuteInsertAll(UndoRedoList<T> dbObj)
    {
      var cn = GetConnection();
      var cmd = cn.CreateCommand();
      cmd.Connection = cn;
      cmd.CommandType = this.CommandType;

      if (cmd.Connection.State != ConnectionState.Open)
      {
        cmd.Connection.Open();
        cmd.Transaction = cn.BeginTransaction();
      }
      
      if (cmd.Transaction == null)
        cmd.Transaction = cn.BeginTransaction();
      var rowsInserted = 0;
      try
      {
        foreach (var obj in dbObj)
        {
          cmd.CommandText = this.getSqlInsert(obj);
          rowsInserted += cmd.ExecuteNonQuery();
        }
        
        cmd.Transaction.Commit();

      }
      catch
      {
        cmd.Transaction.Rollback();
        rowsInserted = 0;
      }
      finally
      {
        cn.Close();
      }

      return rowsInserted;
    } // eof ExecuteInsertAll

    // Executes SQL Update. The T dbObj is the base object that will provide
    // the field and values for the SQL UPDATE statement.
    // Performs a lot of logic based on POCOs of T.
    // Returned is the number of updated rows.
    public int ExecuteUpdate(T dbObj)
    {
      var cn = GetConnection();
      var cmd = cn.CreateCommand();
      cmd.Connection = cn;
      cmd.CommandType = this.CommandType;
      
      // Use UPDATE by Primary Key
      cmd.CommandText = 
        PRAGMA_foreign_keys_OFF + this.getSqlUpdateByID(dbObj);
      
      if (cmd.Connection.State != ConnectionState.Open)
      {
        cmd.Connection.Open();
      }

      try
      {
        return cmd.ExecuteNonQuery();
      }
      finally
      {
        cmd.Dispose();
        cn.Close();
      }
    } // eof ExecuteUpdate

    // Executes All Updates. 
    // NOTE: This function performs a lot of logic based on POCOs.
    // Please see getSqlUpdateAllByID(...)
    // Returned is the count of Updated Rows.
    public int ExecuteUpdateAll(UndoRedoList<T> dbObj)
    {
      var cn = GetConnection();
      var cmd = cn.CreateCommand();
      cmd.Connection = cn;
      cmd.CommandType = this.CommandType;
      var sqlCmdList = this.getSqlUpdateAllByID(dbObj);
      sqlCmdList.Insert(0, PRAGMA_foreign_keys_OFF );
      var rowsInserted = 0;
      try
      {
        foreach (var commandText in sqlCmdList)
        {
          cmd.CommandText = commandText;
          if (cmd.Connection.State != ConnectionState.Open)
          {
            cmd.Connection.Open();
          }
          rowsInserted += cmd.ExecuteNonQuery();
        }
      }
      finally
      {
        cn.Close();
      }

      return rowsInserted;
    } // eof ExecuteUpdateAll

    // Executes Delete based on the Primary Key (PK) of T. 
    // The T dbObj is the base object that will provide the field and 
    // values for the SQL DELETE statement.
    // Performs a lot of logic based on POCOs of T.
    // Returned is the number of Deleted Rows.
    public int ExecuteDeleteByID(T dbObj)
    {
      var cn = GetConnection();
      var cmd = cn.CreateCommand();
      cmd.Connection = cn;
      cmd.CommandType = this.CommandType;
      cmd.CommandText = 
        PRAGMA_foreign_keys_OFF + this.getSqlDeleteByID( dbObj );
      
      if (cmd.Connection.State != ConnectionState.Open)
      {
        cmd.Connection.Open();
      }
      try
      {
        return cmd.ExecuteNonQuery();
      }
      finally
      {
        cmd.Dispose();
        cn.Close();
      }
    } // eof ExecuteDeleteByID

    // Executes Deleting All.
    // Returned is the number of Rows deleted.
    public int ExecuteDeleteAll( )
    {
      var cn = GetConnection();
      var cmd = cn.CreateCommand();
      cmd.Connection = cn;
      cmd.CommandType = this.CommandType;
      cmd.CommandText = 
        PRAGMA_foreign_keys_OFF + this.getSqlDeleteAll();
      
      if (cmd.Connection.State != ConnectionState.Open)
      {
        cmd.Connection.Open();
      }
      try
      {
        return cmd.ExecuteNonQuery();
      }
      finally
      {
        cmd.Dispose();
        cn.Close();
      }
    } // eof ExecuteDeleteAll

    // Executes All Deletes based on the Primary Key (PK) of T. 
    // NOTE: This function performs a lot of logic based on POCOs.
    // Please see getSqlDeleteByID(...)
    // Returned is the count of Deleted Rows.
    public int ExecuteDeleteAllByID(UndoRedoList<T> dbObj)
    {
      var list = new List<string>();
      list.Add(PRAGMA_foreign_keys_OFF);
      foreach (var obj in dbObj)
      {
        list.Add(this.getSqlDeleteByID(obj));
      }
      var cn = GetConnection();
      var cmd = cn.CreateCommand();
      cmd.Connection = cn;
      cmd.CommandType = this.CommandType;
      if (cmd.Connection.State != ConnectionState.Open)
      {
        cmd.Connection.Open();
        cmd.Transaction = cn.BeginTransaction();
      }

      var rowsAffected = 0;
      try
      {
        foreach (var deleteCommand in list)
        {
          cmd.CommandText = deleteCommand;
          rowsAffected += cmd.ExecuteNonQuery();
        }

        cmd.Transaction.Commit();

      }
      catch
      {
        cmd.Transaction.Rollback();
        rowsAffected = 0;
      }
      finally
      {
        cn.Close();
      }

      return rowsAffected;
    } // eof ExecuteDeleteAllByID
  }
}

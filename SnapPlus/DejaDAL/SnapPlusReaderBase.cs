/*
 * Every SQL hook of ObjectReaderWithConnection is answered by the SQLookup entry found under T's
 * type, so the reader keeps no SQL of its own. Single-record statements are built by that entry
 * from the record passed in. The list versions call those single-record hooks once per item of an
 * UndoRedoList and return the statements in list order. The only state is the cached type and,
 * with the second constructor, the connection string.
 */
using System;
using System.Collections.Generic;
using System.Data;
using DejaDAL.Abstract;
using DejaVu.Collections.Generic;

namespace SnapPlus.DejaDAL
{
    /// <summary>
    /// Reader of a farm database table: the SQL comes from the SQLookup entry of T, the records
    /// from the Mapper that T's Reader hands over in GetMapper.
    /// </summary>
    public abstract class SnapPlusReaderBase<T> : ObjectReaderWithConnection<T>
    {
        #region Constructors

        public SnapPlusReaderBase()
        {
        }

        public SnapPlusReaderBase(string connectionString)
        {
            // The connection string is stored on the base reader; the parameterless constructor
            // leaves it for the caller to set before any command runs.
            this.ConnectionString = connectionString;
        }
        #endregion

        /// <summary>
        /// Read once per reader and used by every hook as the key into SQLookup, so all statements
        /// of one reader come from the same entry.
        /// </summary>
        private Type _t = typeof(T);

        protected override CommandType CommandType
        {
            get { return CommandType.Text; }
        }

        protected override string CommandText
        {
            get { return SQL.SQLookup.GetSql.Lookup[_t].CommandText; }
        }

        /// <summary>
        /// The statements carry their values, so no parameters are bound.
        /// </summary>
        protected override List<IDataParameter> GetParameters(IDbCommand command)
        {
            return new List<IDataParameter>();
        }

        #region Helpers

        protected override string getSqlCreate()
        {
            return SQL.SQLookup.GetSql.Lookup[_t].Create();
        }

        protected override string getSqlOrderBy()
        {
            return SQL.SQLookup.GetSql.Lookup[_t].OrderBy();
        }

        protected override string getSqlInsert(T dbObj)
        {
            return SQL.SQLookup.GetSql.Lookup[_t].Insert(dbObj);
        }

        protected override string getSqlDeleteAll()
        {
            return SQL.SQLookup.GetSql.Lookup[_t].DeleteAll();
        }

        protected override string getSqlDeleteWhere(T dbObj, string whereSql)
        {
            return SQL.SQLookup.GetSql.Lookup[_t].DeleteWhere(dbObj, whereSql);
        }

        protected override string getSqlDeleteByID(T dbObj)
        {
            return SQL.SQLookup.GetSql.Lookup[_t].DeleteAllByID(dbObj);
        }

        protected override string getSqlUpdateWhere(T dbObj, string whereSql)
        {
            return SQL.SQLookup.GetSql.Lookup[_t].UpdateWhere(dbObj, whereSql);
        }

        protected override string getSqlUpdateByID(T dbObj)
        {
            return SQL.SQLookup.GetSql.Lookup[_t].UpdateByID(dbObj);
        }

        protected override List<string> getSqlInsertAll(UndoRedoList<T> dbObj)
        {
            // Yields one INSERT per record, e.g. three records give three statements; an empty
            // list gives an empty list, not null.
            var sql = new List<string>();
            foreach (var o in dbObj)
            {
                sql.Add(getSqlInsert(o));
            }
            return sql;
        }

        protected override List<string> getSqlDeleteAllByID(UndoRedoList<T> dbObj)
        {
            // Same pattern as the insert list, one delete statement per record.
            var sql = new List<string>();
            foreach (var o in dbObj)
            {
                sql.Add(getSqlDeleteByID(o));
            }
            return sql;
        }

        protected override List<string> getSqlUpdateAllByID(UndoRedoList<T> dbObj)
        {
            // Same pattern again, one update statement per record.
            var sql = new List<string>();
            foreach (var o in dbObj)
            {
                sql.Add(getSqlUpdateByID(o));
            }
            return sql;
        }

        #endregion
    }
}

using System;
using System.Collections.Generic;
using System.Data;
using BasicDAL.Abstract;

namespace SnapPlus.SnapPlusV1DAL
{
	/// <summary>
	/// Reader whose SQL is all taken from the SQLookup entry for T; T must have an entry there or
	/// every SQL member throws.
	/// </summary>
	public class SnapPlusReaderBase<T> : ObjectReaderWithConnection<T>
	{
		#region Constructors

		public SnapPlusReaderBase()
		{
		}

		public SnapPlusReaderBase(string connectionString)
		{
			this.ConnectionString = connectionString;
		}
		#endregion

		/// <summary>
		/// Key used for every SQLookup access below.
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
		/// Statements are plain text with values already embedded, so no parameters are bound.
		/// </summary>
		protected override List<IDataParameter> GetParameters(IDbCommand command)
		{
			return new List<IDataParameter>();
		}

		#region Helpers
		/// <summary>
		/// Record types override this with a mapper that copies their columns.
		/// </summary>
		protected override MapperBase<T> GetMapper()
		{
			return new SnapPlusMapperBase<T>();
		}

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

		/// <summary>
		/// Builds the delete for a single object by way of the lookup's DeleteAllByID.
		/// </summary>
		protected override string getSqlDeleteByID(T dbObj)
		{
			return SQL.SQLookup.GetSql.Lookup[_t].DeleteAllByID(dbObj);
		}

		protected override string getSqlUpdateWhere(T dbObj, string WhereSql)
		{
			return SQL.SQLookup.GetSql.Lookup[_t].UpdateWhere(dbObj, WhereSql);
		}

		protected override string getSqlUpdateByID(T dbObj)
		{
			return SQL.SQLookup.GetSql.Lookup[_t].UpdateByID(dbObj);

		}


		/// <summary>
		/// One INSERT per object, in list order; an empty list yields an empty list of statements.
		/// </summary>
		protected override List<string> getSqlInsertAll(List<T> dbObj)
		{
			var sql = new List<string>();
			foreach (var o in dbObj)
			{
				sql.Add(getSqlInsert(o));
			}
			return sql;
		}

		protected override List<string> getSqlDeleteAllByID(List<T> dbObj)
		{
			var sql = new List<string>();
			foreach (var o in dbObj)
			{
				sql.Add(getSqlDeleteByID(o));
			}
			return sql;
		}

		protected override List<string> getSqlUpdateAllByID(List<T> dbObj)
		{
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

/*
 * Supplies a generic reader whose command text and insert, update and delete statements all come
 * from a SQL lookup object found by reflection at run time. Each statement builder forwards to the
 * matching member of that entry, and the batch builders call the single-object builders once per
 * item. Commands run as plain text with no parameters, so any values must already be in the SQL
 * text. Derived readers that need real row data override GetMapper, because the default mapper
 * returns empty objects.
 */
using System;
using System.Collections.Generic;
using System.Data;
using BasicDAL.Abstract;

namespace SnapPlus
{
	/// <summary>
	/// Reader whose SQL is all taken from the SQLookup entry for T in the SQL folder of T's own
	/// namespace (SnapPlusV1DAL, LookupDAL, SharedDAL, BasicDAL); T must have an entry there or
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

		private Type _t = typeof(T);

		private getSql Sql
		{
			get
			{
				// Resolved on every access; for T in SnapPlus.SnapPlusV1DAL this loads
				// SnapPlus.SnapPlusV1DAL.SQL.SQLookup, and because throwOnError is true it throws
				// if that class is absent.
				Type lookup = _t.Assembly.GetType(_t.Namespace + ".SQL.SQLookup", true);
				object instance = lookup.GetProperty("GetSql").GetValue(null, null);
				return ((Dictionary<Type, getSql>)lookup.GetField("Lookup").GetValue(instance))[_t];
			}
		}

		protected override CommandType CommandType
		{
			get { return CommandType.Text; }
		}

		protected override string CommandText
		{
			get { return Sql.CommandText; }
		}

		protected override List<IDataParameter> GetParameters(IDbCommand command)
		{
			return new List<IDataParameter>();
		}

		#region Helpers
		protected override MapperBase<T> GetMapper()
		{
			return new SnapPlusV1DAL.SnapPlusMapperBase<T>();
		}

		protected override string getSqlCreate()
		{
			return Sql.Create();
		}

		protected override string getSqlOrderBy()
		{
			return Sql.OrderBy();
		}


		protected override string getSqlInsert(T dbObj)
		{
			return Sql.Insert(dbObj);
		}

		protected override string getSqlDeleteAll()
		{
			return Sql.DeleteAll();
		}

		protected override string getSqlDeleteWhere(T dbObj, string whereSql)
		{
			return Sql.DeleteWhere(dbObj, whereSql);
		}

		protected override string getSqlDeleteByID(T dbObj)
		{
			// The single-object delete is built by the entry's DeleteAllByID member.
			return Sql.DeleteAllByID(dbObj);
		}

		protected override string getSqlUpdateWhere(T dbObj, string WhereSql)
		{
			return Sql.UpdateWhere(dbObj, WhereSql);
		}

		protected override string getSqlUpdateByID(T dbObj)
		{
			return Sql.UpdateByID(dbObj);

		}


		protected override List<string> getSqlInsertAll(List<T> dbObj)
		{
			var sql = new List<string>();
			// One statement per object in list order; an empty list gives an empty list of
			// statements.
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

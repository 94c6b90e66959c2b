/*
 * Generic base classes that turn rows from a PostgreSQL reader into objects of type T. A
 * MapperBase subclass supplies Map for one record, and MapAll calls it once per row. A data access
 * class derives from SQLDALBase and supplies a current and a previous-version connection string.
 * Callers pass a prepared NpgsqlCommand and a mapper; each Find method opens a reader through
 * SqlHelper.GetReader, maps the rows and disposes the reader.
 */
using System;
using System.Data.SqlClient;
using NpgsqlTypes;
using Npgsql;
using System.Collections.ObjectModel;
using Common_Core_Classes;
using CCC.Database.Interfaces;
using System.Data;

/*
 * These are the base classes for each data access layer.
 * Minimizing the amount of repeated code to each DAL.
 */

namespace CCC.Database.Base
{
    public abstract class MapperBase<T>
    {
        /// <summary>
        /// Builds a new collection, and any exception from Map ends the loop and reaches the
        /// caller, so the rows already read are lost.
        /// </summary>
        public Collection<T> MapAll(IDataReader reader)
        {
            Collection<T> list = new Collection<T>();
            while (reader.Read())
            {
                try
                {
                    list.Add(this.Map(reader));
                }
                catch
                {
                    throw;
                }
            }
            return list;
        }

        /// <summary>
        /// Appends to a collection the caller owns. A row whose Map throws is logged and skipped,
        /// and reading goes on, so the result can hold fewer items than the query returned.
        /// </summary>
        public void MapAll(IDataReader reader, ref Collection<T> collection)
        {
            while (reader.Read())
            {
                try
                {
                    collection.Add(this.Map(reader));
                }
                catch(Exception ex)
                {
                    Logger log = new Logger();
                    log.ErrorLogger("mapperbase MapAll" + ex.Message);
                }
            }
        }

        public abstract T Map(IDataRecord record);
    }

    public abstract class SQLDALBase<T> : Logger, IDALBase<T>
    {
        public abstract string ConnectionString { get; }
        public abstract string ConnectionStringPV { get; }

        /// <summary>
        /// Returns the same coll instance it filled, with any items already in it kept ahead of the
        /// new rows.
        /// </summary>
        public Collection<T> FindBySQL(NpgsqlCommand sqlCmd, MapperBase<T> mapper, ref Collection<T> coll)
        {
            using (NpgsqlDataReader reader = SqlHelper.GetReader(ConnectionString, ref sqlCmd))
            {
                mapper.MapAll(reader, ref coll);
                reader.Close();
            }
            return coll;
        }
        /// <summary>
        /// Same as FindBySQL but reads through ConnectionStringPV.
        /// </summary>
        public Collection<T> FindBySQLPreviousVersion(NpgsqlCommand sqlCmd, MapperBase<T> mapper, ref Collection<T> coll)
        {
            using (NpgsqlDataReader reader = SqlHelper.GetReader(ConnectionStringPV, ref sqlCmd))
            {
                mapper.MapAll(reader, ref coll);
                reader.Close();
            }
            return coll;
        }

        public T FindByUniqueID(NpgsqlCommand sqlCmd, MapperBase<T> mapper)
        {
            T obj = default(T);
            using (NpgsqlDataReader reader = SqlHelper.GetReader(ConnectionString, ref sqlCmd))
            {
                // Each row overwrites obj, so with several rows the last one wins; with no rows
                // default(T) is returned.
                while (reader.Read())
                {
                    obj = mapper.Map(reader);
                }
                reader.Close();
            }
            return obj;
        }



        public T FindByUniqueIDPreviousVersion(NpgsqlCommand sqlCmd, MapperBase<T> mapper)
        {
            T obj = default(T);
            using (NpgsqlDataReader reader = SqlHelper.GetReader(ConnectionStringPV, ref sqlCmd))
            {
                while (reader.Read())
                {
                    obj = mapper.Map(reader);
                }
                reader.Close();
            }
            return obj;
        }
    }
}

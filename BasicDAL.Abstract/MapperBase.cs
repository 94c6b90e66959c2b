/*
 * Turns each row of a data reader into a T, with subclasses supplying the per-row Map.
 */
using System;
using System.Collections.Generic;
using System.Data;

namespace BasicDAL.Abstract
{
    public abstract class MapperBase<T>
    {
        protected abstract T Map(IDataRecord record);

        ~MapperBase()
        {
            GC.SuppressFinalize(this);
        }

        public void Dispose()
        {
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Reads until Read returns false, so an empty reader gives an empty list; the reader is
        /// left open, and any exception from Map propagates.
        /// </summary>
        public List<T> MapAll(IDataReader reader)
        {
            List<T> result = new List<T>();
            while (reader.Read())
            {
                try
                {
                    result.Add(Map(reader));
                }
                catch
                {
                    throw;
                }
            }

            return result;
        }
    }
}

/*
 * Contract for the generic data access base: two connection strings and four lookups that run a
 * prepared Npgsql command and map its rows to T through a MapperBase.
 */
using Npgsql;
using CCC.Database.Base;
using System.Collections.ObjectModel;


namespace CCC.Database.Interfaces
{
    public interface IDALBase<T>
    {
        string ConnectionString { get; }
        string ConnectionStringPV { get; }

        Collection<T> FindBySQL(NpgsqlCommand sqlCmd, MapperBase<T> mapper, ref Collection<T> coll);
        Collection<T> FindBySQLPreviousVersion(NpgsqlCommand sqlCmd, MapperBase<T> mapper, ref Collection<T> coll);
        T FindByUniqueID(NpgsqlCommand sqlCmd, MapperBase<T> mapper);
        T FindByUniqueIDPreviousVersion(NpgsqlCommand sqlCmd, MapperBase<T> mapper);
    }
}

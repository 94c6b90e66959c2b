using SW.Entities.Interfaces;

namespace CCC.Interfaces
{
    /// <summary>
    /// Contract for finding and saving land-use restriction records of one concrete type; the type
    /// parameter must implement ISoilRestriction so results can be passed back as restrict.
    /// </summary>
    public interface ISoilRestrictionBase<restriction> where restriction : ISoilRestriction
    {
        /// <summary>
        /// Connection string used by implementations; read-only here, so callers cannot change it
        /// through this contract.
        /// </summary>
        string ConnectionString { get; }

        /// <summary>
        /// Gets the restriction records that intersects with the passed soil polygon
        /// </summary>
        /// <param name="restrictionName">Restriction Name to look for</param>
        /// <param name="restrictionTable">The Brnach Database table name</param>
        /// <param name="SnapMapFieldID">The SnapMap Database field name</param>
        /// <param name="dbcon">The Branch Database name</param>
        /// <param name="restrict">The restriction details</param>
        /// <returns>a restriction object</returns>
        restriction getRestrictionIntersect(string restrictionName,
            string restrictionTable,
            string SnapMapFieldID,
            string dbcon, ISoilRestriction restrict);

        /// <summary>
        /// Saves restrict into the named branch table; the meaning of the returned int is set by
        /// each implementation.
        /// </summary>
        int saveRestriction(string restrictionTable, string dbcon, ISoilRestriction restrict);
    }
}

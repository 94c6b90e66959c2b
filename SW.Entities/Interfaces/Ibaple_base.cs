/*
 * Requires read-write baple_id and plan_id integer properties on implementers.
 */
namespace SW.Entities.Interfaces
{
    public interface Ibaple_base
    {
        int baple_id { get; set; }
        int plan_id { get; set; }

    }
}

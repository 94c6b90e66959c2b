/*
 * A single process-wide DataList instance, reached through GetList, holding a mutable Type-keyed
 * dictionary of objects.
 */
using System.Collections.Generic;

namespace SnapPlus.SharedDAL
{
    public class DataList
    {
        private DataList()
        {

        }

        public static DataList GetList { get { return instance; } }
        public Dictionary<System.Type, object> Lookup = new Dictionary<System.Type, object>();

        static readonly DataList instance = new DataList();

    }
}

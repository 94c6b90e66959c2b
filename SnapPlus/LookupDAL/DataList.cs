/*
 * A process-wide singleton holding a Type-keyed dictionary of arbitrary objects. It starts empty,
 * and callers fill and read Lookup.
 */
using System;
using System.Collections.Generic;
using System.Linq;


namespace SnapPlus.LookupDAL
{
    public class DataList 
    {
        private static readonly DataList instance = new DataList();
        public static DataList GetList { get { return instance; } }

        public Dictionary<Type, Object> Lookup = new Dictionary<Type, Object>();

        private DataList()
        {
        }
    }
}

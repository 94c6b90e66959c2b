using System;
using System.Collections.Generic;

namespace SnapPlus.BasicDAL
{
    /// <summary>
    /// get dictionary of classes
    /// </summary>
    public class DataList
    {
        /// <summary>
        /// instantiate the class for singleton
        /// </summary>
        public static DataList GetList { get { return instance; } }

        /// <summary>
        /// instantiated class added to the dictionary
        /// </summary>
        public Dictionary<Type, object> Lookup = new Dictionary<Type, object>();

        private DataList()
        {
        }
        private static readonly DataList instance = new DataList();
    }
}

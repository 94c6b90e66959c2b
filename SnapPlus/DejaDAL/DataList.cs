using System;
using System.Collections.Generic;

namespace SnapPlus.DejaDAL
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

        /// <summary>
        /// The constructor is private, so GetList is the only instance and the Lookup starts empty.
        /// </summary>
        private DataList()
        {
        }
        private static readonly DataList instance = new DataList();
    }
}

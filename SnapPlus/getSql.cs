/*
 * Bundle of one table's SELECT text and the delegates that produce its create, order, insert,
 * delete and update SQL strings.
 */
using System;

namespace SnapPlus
{
    public struct getSql
    {
        public string CommandText;
        public Func<string> Create;
        public Func<string> OrderBy;
        public Func<object, string> Insert;
        public Func<string> DeleteAll;
        public Func<object, string, string> DeleteWhere;
        public Func<object, string> DeleteAllByID;
        public Func<object, string, string> UpdateWhere;
        public Func<object, string> UpdateByID;
    }
}

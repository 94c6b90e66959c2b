/*
 * Defines getSql, one entity's bundle of SQL command text and delegates that build create,
 * order-by, insert, delete and update statements.
 */
using System;
using System.Data.SQLite;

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

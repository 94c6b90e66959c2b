/*
 * Declares an empty class with only a constructor, plus a finalizer and a Dispose method that both
 * call GC.SuppressFinalize.
 */
using SnapPlus.SnapPlusV1DAL;
using System;

namespace FF2TOSQLite.XRef
{
    class xref_FieldSlopes
    {
        public xref_FieldSlopes()
        {
        }
        ~xref_FieldSlopes()
        {
            GC.SuppressFinalize(this);
        }

        public void Dispose()
        {
            GC.SuppressFinalize(this);
        }
    }
}

/*
 * Holds only a lookup helper for animal-unit rows, plus the finalizer and Dispose pair that call
 * GC.SuppressFinalize.
 */
using SnapPlus.BasicDAL;
using SnapPlus.LookupDAL;
using SnapPlus.SnapPlusV1DAL;
using System;
using System.Collections.Generic;

namespace FF2TOSQLite.XRef
{
    class xref_GrazingData
    {
        public xref_GrazingData()
        {
        }
        ~xref_GrazingData()
        {
            GC.SuppressFinalize(this);
        }

        public void Dispose()
        {
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Exact, case-sensitive match on AnimalType; returns -1 when none matches.
        /// </summary>
        int getIndexOfType(List<MiscData_AnimalUnits> dbObjs, String name)
        {
            return dbObjs.FindIndex(Source => Source.AnimalType.Equals(name));
        }
    }
}

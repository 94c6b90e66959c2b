/*
 * Event data that carries a record count alongside a total record count.
 */
using System;

namespace SnapPlus
{
    public class DataAccessEventArgs : EventArgs
    {
        public int TotalRecordCount { get; set; }
        public int RecordCount { get; set; }
        public DataAccessEventArgs(int count, int totalCount)
        {
            RecordCount = count;
            TotalRecordCount = totalCount;
        }
    }
}

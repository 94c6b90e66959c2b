/*
 * Event arguments that carry a record count and a total record count.
 */
using System;

namespace SnapPlus
{
  public class BasicDataAccessEventArgs : EventArgs
  {
    public int TotalRecordCount
    { get; set; }

    public int RecordCount
    { get; set; }

    /// <summary>
    /// The constructor takes the record count first and the total second, the reverse of the
    /// property order.
    /// </summary>
    public BasicDataAccessEventArgs(int count, int totalCount)
    {
      RecordCount = count;
      TotalRecordCount = totalCount;
    }
  }
}

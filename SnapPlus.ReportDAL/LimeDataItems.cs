/*
 * Pairs a starting year with whether a lime application exists.
 */
using SnapPlus.DejaDAL;

namespace SnapPlus.ReportDAL
{
    class LimeDataItems
    {
        public int startYear;
        public bool limeAppExists;
    }
}

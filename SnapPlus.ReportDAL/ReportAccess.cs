/*
 * Eagerly created singleton exposed through the static Data property; the readonly field is set
 * once.
 */
using SnapPlus.DejaDAL;
using System.Data.SqlClient;

namespace SnapPlus.ReportDAL
{
    public sealed class ReportAccess
    {
        private static readonly ReportAccess instance = new ReportAccess();

        public static ReportAccess Data
        {
            get { return instance; }
        }
    }
}

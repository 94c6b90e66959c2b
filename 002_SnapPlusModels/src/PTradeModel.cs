using SnapPlus.Abstract;
using SnapPlus.DejaDAL;
using SnapPlus.GetData;
using SnapPlus.Logging.Syslog;


namespace SnapPlus.Models
{
    /// <summary>
    /// Holds the per-field trade state: the rotation start year plus a PI model instance that does
    /// the actual phosphorus index calculations.
    /// </summary>
    public class PTradeModel : SnapPlusModel<PTradeInputParams, PTradeResultParams>
    {

        public int PTradeStartYear;

        public PIModel PIModelTool;


        public PTradeModel() : base()
        {
            PIModelTool = new PIModel();            
        }  // end constructor

    }  // end class

}  // end namespace

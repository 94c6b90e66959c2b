using SnapPlus.Abstract;
using SnapPlus.DejaDAL;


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


        /// <summary>
        /// The trade inputs are the PI inputs of the same farm, field and year.
        /// </summary>
        public override PTradeInputParams getInputParams()
        {
            PIModelTool.Farm = Farm;
            PIModelTool.Field = Field;
            PIModelTool.CropYear = CropYear;

            return new PTradeInputParams(PIModelTool.getInputParams());
        }

    }  // end class

}  // end namespace

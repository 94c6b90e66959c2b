using SnapPlus.Abstract;
using SnapPlus.DejaDAL;

namespace SnapPlusV2.Dialogs
{
    /// <summary>
    /// Input data for DialogNutRecDetails: the crop year's one or two crops with their legume
    /// status, N credits and N recommendations, and the records they come from.
    /// </summary>
    public class TNutRecDetailInputs
    {
        public string Crop1 { get; set; } = "";
        public string Crop2 { get; set; } = "";
        public bool isDoubleCrop { get; set; }
        public bool Crop1IsLegume { get; set; }
        public bool Crop2IsLegume { get; set; }
        public double Crop1NCredit { get; set; }
        public double Crop2NCredit { get; set; }
        public double Crop1NRec { get; set; }
        public double Crop2NRec { get; set; }
        public double PriorCropLegumeCredit { get; set; }
        public CropYears CropYear { get; set; }
        public Fields Field { get; set; }
        public ModelResultsNM ResultsNM { get; set; }
    }

    /// <summary>
    /// Output of DialogNutRecDetails: the special-needs N, P2O5 and K2O adjustments and the note
    /// that explains them.
    /// </summary>
    public class TNutRecDetailOutputs
    {
        public AbstractSnapPlus.TNPKValues NPKAdjustments { get; set; } = new AbstractSnapPlus.TNPKValues();
        public string explainAdjustments { get; set; } = "";
    }
}

namespace SnapPlusV2.Dialogs
{
    /// <summary>
    /// Input data for the legume credit of a crop year: the crop, the prior year's crop, the
    /// prior year's stand density and regrowth codes and this year's additional N credit.
    /// </summary>
    public class LegumeCreditInputs
    {
        public string FieldName { get; set; } = "";
        public string CropName { get; set; } = "";
        public int CropYear { get; set; }
        public string LastCrop { get; set; } = "";
        public string LegumeCreditCrop { get; set; } = "";
        public int AddtionalLegCredit { get; set; }
        public int LegumeCreditDensity { get; set; }
        public int LegumeCreditRegrowth { get; set; }
    }

    /// <summary>
    /// Output of DialogLegumeCredit: density (0 good, 1 fair, 2 poor), regrowth (0 yes, 1 no) and
    /// the additional N credit.
    /// </summary>
    public class LegumeCreditOutputs
    {
        public int AdditionalLegCredit { get; set; }
        public int LegumeCreditDensity { get; set; }
        public int LegumeCreditRegrowth { get; set; }
    }
}

namespace SnapPlus.Models.Exerciser
{
    /// <summary>
    /// One row of the Run All grid and of a batch step's CSV: a field's erosion results, its
    /// rotation averages of P index and nutrient needs, and whether the other models gave results.
    /// </summary>
    public class ModelsResultSimple
    {
        public string Field { get; set; }
        public double Erosion { get; set; }
        public double SoilT { get; set; }
        public double SolublePI { get; set; }
        public double PI { get; set; }
        public double SCI { get; set; }
        public double STIR { get; set; }
        public double FrostFreeCurve { get; set; }
        public string NPKNeeds { get; set; }
        public bool NutBal { get; set; }
        public bool LimeRec { get; set; }
        public bool Compliance { get; set; }
    }

    /// <summary>
    /// One row of the compliance grid per field and year, with Time, CPU and Mem of the run; the
    /// "-Avg" and "Total" rows fill only Field, Time and CPU.
    /// </summary>
    public class ComplianceModelResultSimple
    {
        public string Field { get; set; }
        public int Year { get; set; }
        public double Time { get; set; }
        public double CPU { get; set; }
        public double Mem { get; set; }
        public double ExN { get; set; }
        public double ExFN { get; set; }
        public int ExNL { get; set; }
        public double ExP { get; set; }
        public double ExWP { get; set; }
        public int ExPL { get; set; }
        public int HasProb { get; set; }
        public int STestFew { get; set; }
        public bool STestOld { get; set; }
        public bool PI12 { get; set; }
        public bool InvSL { get; set; }
        public bool InvPI { get; set; }
        public bool UnN { get; set; }
        public bool UnP { get; set; }
        public bool UnK { get; set; }
        public bool WintAppSWQMA { get; set; }
        public bool AppSWQMA { get; set; }
        public bool Well50 { get; set; }
        public bool Well200 { get; set; }
        public bool Sinkhole { get; set; }
        public bool FracBedRock { get; set; }
        public bool TileInlet { get; set; }
        public bool OtherConduit { get; set; }
        public bool LocalWintProhib { get; set; }
        public bool WintLiqMan7000 { get; set; }
        public bool WintSlope9or12 { get; set; }
        public bool NoRunoffSWQMA { get; set; }
        public string NRSoil { get; set; }
        public string NRSoilCode { get; set; }
        public string CafoNRSoil { get; set; }
        public string CafoNRSoilCode { get; set; }
        public bool IsManureWithR { get; set; }
        public bool IsManureWithW { get; set; }
        public bool IncorpNotNoTill { get; set; }
        public string CafoProblems { get; set; }
        public string AppProblems { get; set; }
        public string ExPProblems { get; set; }
        public string RestrictionProblems { get; set; }
        public string SpecialProblems { get; set; }
        public string RotationalProblems { get; set; }
    }
}

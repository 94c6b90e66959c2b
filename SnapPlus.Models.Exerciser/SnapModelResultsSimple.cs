/*
 * Four plain result records with public auto-properties and no methods, checks or shared state.
 * Each names a Field as a string and returns its values exactly as set, so unset strings stay
 * null, numbers stay 0 and a char stays '\0'.
 */
using System.Windows.Forms;


namespace SnapPlus.Models.Exerciser
{
    /// <summary>
    /// Most values come in groups of three with N, P and K suffixes. CarryP, CarryK, PriorP and
    /// PriorK break that pattern with only P and K.
    /// </summary>
    public class NutBalModelResultSimple
    {
        public string Field { get; set; }
        public int Year { get; set; }
        public double RecN { get; set; }
        public double RecP { get; set; }
        public double RecK { get; set; }
        public double CredN { get; set; }
        public double CredP { get; set; }
        public double CredK { get; set; }
        public double RmvN { get; set; }
        public double RmvP { get; set; }
        public double RmvK { get; set; }
        public double NeedN { get; set; }
        public double NeedP { get; set; }
        public double NeedK { get; set; }
        public double NetN { get; set; }
        public double NetP { get; set; }
        public double NetK { get; set; }
        public double CarryP { get; set; }
        public double CarryK { get; set; }
        public double PriorP { get; set; }
        public double PriorK { get; set; }
        /// <summary>
        /// Time, CPU and Mem are the same three trailing doubles that R2ModelResultSimple ends
        /// with. The code fixes no unit or range for them.
        /// </summary>
        public double Time { get; set; }
        public double CPU { get; set; }
        public double Mem { get; set; }
    }

    public class PIModelResultSimple
    {
        public string Field { get; set; }
        public string Soil { get; set; }
        public int PlanYear { get; set; }
        public double PI { get; set; }
        public double PP { get; set; }
        public double SP { get; set; }
        public double SSP { get; set; }
        public double ANFP { get; set; }
        public double AFP { get; set; }
        public double TPDF { get; set; }
        public double Slope { get; set; }
        public string SoilFertGrp { get; set; }
        public string SoilGrp { get; set; }
        /// <summary>
        /// Contour and FilterStrip are ints rather than bools, so any integer can be stored, not
        /// just 0 or 1. R2ModelResultSimple uses the same pair.
        /// </summary>
        public int Contour { get; set; }
        public int FilterStrip { get; set; }
    }

    public class PTradeModelResultsSimple
    {
        public string Field { get; set; }
        public string Soil { get; set; }
        public double Slope { get; set; }
        public double SlopeLen { get; set; }
        public double Acres { get; set; }
        public int Year { get; set; }
        /// <summary>
        /// Setup is a single char, so only one character fits.
        /// </summary>
        public char Setup { get; set; }
        public double PTP { get; set; }
        public double PI { get; set; }
        public double SedimentRate { get; set; }
        public double SoilLoss { get; set; }
    }

    public class R2ModelResultSimple
    {
        public string Field { get; set; }
        public double T { get; set; }
        public double SoilLoss { get; set; }
        public double SedLoss { get; set; }
        public double C_Factor { get; set; }
        public double Slope { get; set; }
        public string Soil { get; set; }
        /// <summary>
        /// Years and NutApps are ints with no range check, so negative values can be stored.
        /// </summary>
        public int Years { get; set; }
        public int NutApps { get; set; }
        public int Contour { get; set; }
        public int FilterStrip { get; set; }
        public string Core { get; set; }

        public double Time { get; set; }
        public double CPU { get; set; }
        public double Mem { get; set; }
    }
}

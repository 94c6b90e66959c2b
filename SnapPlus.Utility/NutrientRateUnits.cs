/*
 * Per-acre rate unit codes from one; zero matches no member.
 */
namespace SnapPlus.Utility
{
    public enum NutrientRateUnits
    {
        TonsPerAcre = 1,
        GalPerAcre = 2,
        DryTonsPerAcre = 3,
        CuYdPerAcre = 4
    }
}

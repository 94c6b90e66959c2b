using SnapPlus.DejaDAL;

namespace SnapPlusV2.Events
{
    // Tirggered when any changes are made to a Nutrient source analysis
    public class NutrientSourceAnalysisChangedEventArgs
    {
        public NutrientSources NutrientSource;
        public double N, NIncorp, NInject, P2O5, K2O, DM;

        public NutrientSourceAnalysisChangedEventArgs()
        {
        }
    }
}

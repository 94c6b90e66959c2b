using System;
using SnapPlus.DejaDAL;

namespace SnapPlusV2.Events
{
    // --- FERTILIZER SOURCE ANALYSIS ---
    // Tirggered when any changes are made to a fertilizer source analysis
    // The N, P2O5, K2O and liquid density are updated 
    public class FertilizerSourceAnalysisChangedEventArgs : EventArgs
    {
        public Guid FieldID;
        public FertilizerSources FertilizerSource;
        public double N, P2O5, K2O, LiquidDensity;

        /// <summary>
        /// The parameterless form leaves FieldID as an empty Guid and the amounts at 0.
        /// </summary>
        public FertilizerSourceAnalysisChangedEventArgs()
        {
        }

        /// <summary>
        /// constructor that accept a field object
        /// </summary>
        /// <param name="field"></param>
        public FertilizerSourceAnalysisChangedEventArgs(Fields field)
        {
            this.FieldID = field.ID;
        }
    }
}

/*
 * Carries data into and out of the apply-fertilizer step. TInputsApplyFertilizer gathers the
 * field, plan, crop year, fertilizer source, nutrient needs, spreader rates and option flags.
 * TOutputsApplyFertilizer returns a status, the three nutrient totals, a FertilizerApps record and
 * a list of data-problem messages. Neither class does more than set defaults in its constructor.
 */
using System;
using System.Collections.Generic;
using SnapPlus.DejaDAL;
using SnapPlus.Utility;
using System.Windows.Forms;

namespace SnapPlusV2.ManureAllocator
{
    /// <summary>
    /// Allows the user to choose the required inputs for the Edit Nutrients...
    /// Apply Fertilizer screen.
    /// End Product - Choice of inputs.
    /// </summary>
    public class TInputsApplyFertilizer
    {
        /// <summary>
        /// Every bool option starts true in the constructor, so a caller that wants an option off
        /// must clear it.
        /// </summary>
        public bool SpreadForN { get; set; }
        public bool DontBlowP2O5 { get; set; }
        public bool ApplyToSeedingAlfalfa { get; set; }
        public bool ApplyToEstablishedAlfalfa { get; set; }
        public bool UseBadHay { get; set; }
        /// <summary>
        /// SpreadMethod and AcresCode are integer codes that start at 0.
        /// </summary>
        public int SpreadMethod { get; set; }
        public int AcresCode { get; set; }
        /// <summary>
        /// The record properties start as new empty instances rather than null, so they can be read
        /// before the caller assigns real data.
        /// </summary>
        public Fields Field { get; set; }
        public FieldPlans FieldPlan { get; set; }
        public CropYears CropYear { get; set; }
        public double TotalNeedsN { get; set; }
        public double TotalNeedsP2O5 { get; set; }
        public double TotalNeedsK2O { get; set; }
        public FertilizerSources FertilizerSource { get; set; }
        public double SpreaderRateMax { get; set; }
        public double SpreaderRateMin { get; set; }
        public double SpreaderRateFall { get; set; }
        public double Tolerance { get; set; }

        public TInputsApplyFertilizer()
        {
            // Setup the data
            SpreadForN = true;
            DontBlowP2O5 = true;
            ApplyToSeedingAlfalfa = true;
            ApplyToEstablishedAlfalfa = true;
            UseBadHay = true;
            SpreadMethod = 0;
            AcresCode = 0;
            Field = new Fields();
            FieldPlan = new FieldPlans();
            CropYear = new CropYears();
            TotalNeedsN = 0.0;
            TotalNeedsP2O5 = 0.0;
            TotalNeedsK2O = 0.0;
            FertilizerSource = new FertilizerSources();
            SpreaderRateMax = 0;
            SpreaderRateMin = 0;
            // Tolerance is the only numeric input that starts nonzero, at 1.0.
            Tolerance = 1.0;
        }
    }

    /// <summary>
    /// Allows the user to choose the the outputs for the Edit Nutrients...
    /// Apply Fertilizer screen.
    /// End Product - Outputs to the Edit Nutrients...Apply Fertilizer screen.
    /// </summary>
    public class TOutputsApplyFertilizer
    {
        /// <summary>
        /// Status starts false and stays false until whoever fills the result sets it.
        /// </summary>
        public bool Status { get; set; }
        public double TotalNeedsN { get; set; }
        public double TotalNeedsP2O5 { get; set; }
        public double TotalNeedsK2O { get; set; }
        public FertilizerApps Application { get; set; }
        public List<String> DataProblems { get; set; }

        public TOutputsApplyFertilizer()
        {
            Status = false;
            TotalNeedsN = 0.0;
            TotalNeedsP2O5 = 0.0;
            TotalNeedsK2O = 0.0;
            // Application starts null, unlike the input records, so readers must check it before
            // use.
            Application = null;
            // DataProblems starts as an empty list rather than null, so messages can be added
            // straight away.
            DataProblems = new List<String>();
        }
    }
}

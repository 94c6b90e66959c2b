/*
 * Carries data into and out of the apply-manure step, in the same shape as the fertilizer classes
 * but with a manure source. TInputsApplyManure gathers the field, plan, crop year, manure source,
 * nutrient needs, spreader rates and option flags. TOutputsApplyManure returns a status, legume
 * credits, the three nutrient totals, a NutrientApps record and a list of data-problem messages.
 * Constructors only set defaults.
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
    /// Apply Manure screen.
    /// End Product - Choice of inputs.
    /// </summary>
    public class TInputsApplyManure
    {
        /// <summary>
        /// All five bool options default to true, so the caller has to turn off any it does not
        /// want.
        /// </summary>
        public bool SpreadForN { get; set; }
        public bool DontBlowP2O5 { get; set; }
        public bool ApplyToSeedingAlfalfa { get; set; }
        public bool ApplyToEstablishedAlfalfa { get; set; }
        public bool UseBadHay { get; set; }
        public int SpreadMethod { get; set; }
        public int AcresCode { get; set; }
        /// <summary>
        /// Field, FieldPlan, CropYear and ManureSource start as new empty objects rather than null,
        /// so they can be read before real records are assigned.
        /// </summary>
        public Fields Field { get; set; }
        public FieldPlans FieldPlan { get; set; }
        public CropYears CropYear { get; set; }
        public double TotalNeedsN { get; set; }
        public double TotalNeedsP2O5 { get; set; }
        public double TotalNeedsK2O { get; set; }
        public NutrientSources ManureSource { get; set; }
        public double SpreaderRateMax { get; set; }
        public double SpreaderRateMin { get; set; }
        public double SpreaderRateFall { get; set; }
        public double Tolerance { get; set; }

        public TInputsApplyManure()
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
            ManureSource = new NutrientSources();
            SpreaderRateMax = 0;
            SpreaderRateMin = 0;
            // All three spreader rates start at 0; Tolerance is the one numeric input that starts
            // nonzero.
            SpreaderRateFall = 0;
            Tolerance = 1.0;
        }
    }

    /// <summary>
    /// Allows the user to choose the the outputs for the Edit Nutrients...
    /// Apply Manure screen.
    /// End Product - Outputs to the Edit Nutrients...Apply Manure screen.
    /// </summary>
    public class TOutputsApplyManure
    {
        public bool Status { get; set; }
        /// <summary>
        /// The two legume credit values are output-only and start at 0.0.
        /// </summary>
        public double LegumeCreditDensity { get; set; }
        public double LegumeCreditRegrowth { get; set; }
        public double TotalNeedsN { get; set; }
        public double TotalNeedsP2O5 { get; set; }
        public double TotalNeedsK2O { get; set; }
        public NutrientApps Application { get; set; }
        public List<String> DataProblems { get; set; }

        public TOutputsApplyManure()
        {
            Status = false;
            LegumeCreditDensity = 0.0;
            LegumeCreditRegrowth = 0.0;
            TotalNeedsN = 0.0;
            TotalNeedsP2O5 = 0.0;
            TotalNeedsK2O = 0.0;
            // Application starts null until a NutrientApps record is assigned, so check it before
            // use.
            Application = null;
            // DataProblems is an empty list rather than null, so messages can be added without a
            // null check.
            DataProblems = new List<String>();
        }
    }
}

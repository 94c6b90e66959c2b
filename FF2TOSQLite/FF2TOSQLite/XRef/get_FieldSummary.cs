using System;
using System.Collections.Generic;
using System.Linq;
using SnapPlus.BasicDAL;

namespace FF2TOSQLite.XRef
{
    /// <summary>
    /// Rotation summary of every field plan in a converted farm file: the P index parts and the
    /// sediment delivery of the crop years in the plan's rotation are averaged into the plan.
    /// </summary>
    class get_FieldSummary
    {
        public get_FieldSummary()
        {
        }

        // destructor
        ~get_FieldSummary()
        {
            GC.SuppressFinalize(this);
        }

        // Dispose implementation
        public void Dispose()
        {
            GC.SuppressFinalize(this);
        }

        // Reads the plans and the crop-year model results of the V2 file, averages the results of
        // the years StartYear .. StartYear + RotationLength - 1 of each plan's field and writes
        // the plans back; progressCount is set to the number of plans saved. The lookup source is
        // not needed for these averages.
        public int saveRotationResults(string V2_DataSource, string XML_DataSource, ref string progressCount)
        {
            List<FieldPlans> plans;
            List<ModelResultsPI> piResults;
            List<ModelResultsR2> r2Results;

            using (FieldPlans.Reader reader = new FieldPlans.Reader(V2_DataSource))
            {
                plans = reader.Execute();
            }
            using (ModelResultsPI.Reader reader = new ModelResultsPI.Reader(V2_DataSource))
            {
                piResults = reader.Execute();
            }
            using (ModelResultsR2.Reader reader = new ModelResultsR2.Reader(V2_DataSource))
            {
                r2Results = reader.Execute();
            }

            foreach (FieldPlans plan in plans)
            {
                int endYear = plan.StartYear + plan.RotationLength - 1;
                List<ModelResultsPI> pi = piResults.FindAll(f => f.fieldID.Equals(plan.fieldID) && f.cropYear >= plan.StartYear && f.cropYear <= endYear);
                List<ModelResultsR2> r2 = r2Results.FindAll(f => f.fieldID.Equals(plan.fieldID) && f.cropYear >= plan.StartYear && f.cropYear <= endYear);

                if (pi.Count > 0)
                {
                    plan.AvgPI = pi.Average(f => f.Total);
                    plan.AvgParticulatePI = pi.Average(f => f.SoilParticulate);
                    plan.AvgSolublePI = pi.Average(f => f.Soluble);
                    plan.AvgFrozenSolublePI = pi.Average(f => f.ManureFrozen);
                    plan.AvgNonFrozenSolublePI = pi.Average(f => f.ManureNonFrozen);
                    plan.AvgSoilSolublePI = pi.Average(f => f.SoilSoluble);
                }
                if (r2.Count > 0)
                {
                    plan.SedDeliveryTotal = r2.Average(f => f.SedDeliveryTotal);
                }
                plan.ModelUpdateDate = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
            }

            int saved = 0;
            if (plans.Count > 0)
            {
                using (FieldPlans.Reader reader = new FieldPlans.Reader(V2_DataSource))
                {
                    saved = reader.ExecuteUpdateAll(plans);
                }
            }
            progressCount = saved.ToString();

            return saved;
        }
    }
}

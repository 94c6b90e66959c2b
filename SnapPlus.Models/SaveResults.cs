/*
 * Saves a batch of model run results by giving each model's part of the results to that model's
 * manager through SaveModelResults. Save runs five savers (erosion, PI, nutrient balance, lime
 * recommendation and compliance) and returns true only if every one succeeds. Each saver catches
 * any exception and returns false instead of throwing it.
 */
using System.Collections.Generic;
using System.Linq;
using R2_Rusle_Lib;

namespace SnapPlus.Models
{
    public static class SaveResults
    {
        public static bool Save(this List<ModelsResult> results)
        {
            bool OK = true;

            // The single & evaluates every operand, so a failed erosion save still lets the later
            // four run; with && the first false would skip the rest.
            OK = SaveErosion(results)
               & SavePI(results)
               & SaveNutBal(results)
               & SaveLimeRec(results)
               & SaveCompliance(results);

            return OK;
        }

        public static bool SaveErosion(this List<ModelsResult> results)
        {
            bool OK = true;
            // Any exception from building the manager or saving is caught and becomes a false
            // return.
            try
            {
                using (ErosionModelManager EMM = new ErosionModelManager())
                {
                    // Only runs whose RunStatus is Success give an erosion result; three runs with
                    // one failure pass two results. The using block disposes the manager even when
                    // saving throws.
                    EMM.SaveModelResults((from item in results.FindAll(r => r.RunStatus == RunStatusType.Success) select item.ErosionResult).ToList());
                }
            }
            catch { OK = false; }
            return OK;
        }

        public static bool SavePI(this List<ModelsResult> results)
        {
            bool OK = true;
            try
            {
                PIModelManager PIMM = new PIModelManager();

                // Unlike erosion, this takes a result from every run, whatever its run status.
                PIMM.SaveModelResults((from item in results select item.PIResults).ToList());
            }
            catch { OK = false; }
            return OK;
        }

        public static bool SaveNutBal(this List<ModelsResult> results)
        {
            bool OK = true;
            try
            {
                NutBalModelManager NutBalMM = new NutBalModelManager();

                NutBalMM.SaveModelResults((from item in results select item.NutBalResults).ToList());
            }
            catch { OK = false; }
            return OK;
        }

        public static bool SaveLimeRec(this List<ModelsResult> results)
        {
            bool OK = true;
            try
            {
                LimeRecModelManager LimeRecMM = new LimeRecModelManager();

                LimeRecMM.SaveModelResults((from item in results select item.LimeRecResults).ToList());
            }
            catch { OK = false; }
            return OK;
        }

        public static bool SaveCompliance(this List<ModelsResult> results)
        {
            bool OK = true;
            try
            {
                ComplianceModelManager ComplianceMM = new ComplianceModelManager();

                ComplianceMM.SaveModelResults((from item in results select item.ComplianceResults).ToList());
            }
            catch { OK = false; }
            return OK;
        }
    }
}

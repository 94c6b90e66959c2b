/*
 * Reassigns the farm ID on the records of the DataAccess.Data lists named below so that they match
 * the ID returned by GetData.Data.getFarmID(), and returns a text report of what changed. The
 * method first checks that ID and, if the caller passes one, compares it with the caller's ID. It
 * then walks each list in a fixed order, overwriting every farmID that differs and logging a
 * zero-padded count for each list it changed. If anything was reported, a header line goes first,
 * and the data is saved through DataAccess.Data.Save(false) before the report is returned.
 */
using System;
using System.Collections.Generic;
using SnapPlus.Abstract;

namespace SnapPlus
{
    public partial class UpdateData : AbstractSnapPlus
    {
        /// <summary>
        /// inFarmID is used only for the mismatch check and is never the repair target; passing
        /// Guid.Empty skips that check. module is a caller label that prefixes the diagnostic and
        /// header lines. The returned list is empty when the farm ID is valid, no input mismatch is
        /// found and no record needs changing; the save still runs in that case.
        /// </summary>
        private List<string> RepairFarmIDs(Guid inFarmID, string module)
        {
            // Lines are collected in the order they are produced; the header is inserted ahead of
            // them at the end.
            List<string> RepairReport = new List<string>();
            // The target for all repairs comes from GetData, not from the parameter, so even when
            // inFarmID differs every record ends up set to this value.
            Guid farmId = GetData.Data.getFarmID();
            // An empty farm ID leaves nothing valid to repair toward. The method returns a
            // one-line report at once, touches no list and skips both the header and the save.
            if (farmId.Equals(Guid.Empty))
            {
                RepairReport.Add(module + " - RepairFarmIDs() - Invalid farm ID");
                return RepairReport;
            }
            else if (!inFarmID.Equals(Guid.Empty) && !farmId.Equals(inFarmID))
            {
                // The mismatch is recorded but does not stop the run. Because this line makes the
                // report non-empty, the header at the end is inserted even when no record needs
                // fixing.
                RepairReport.Add(module + " - RepairFarmIDs() - Input farm ID(" + inFarmID.ToString() + ") != farmID(" + farmId.ToString() + ")");
            }

            // D6 zero-pads each count to six digits, so 7 becomes 000007 and 1234 becomes 001234;
            // a count above 999999 prints with more digits.
            string outFormat = "D6";
            // The ForEach lambdas below capture cnt, so each cnt++ inside them increments this
            // local, which is why it can be read right after each call.
            int cnt = 0;

            // FindAll builds a separate list of the items whose farmID differs from farmId,
            // including any that hold Guid.Empty. ForEach then assigns farmId to each of them and
            // counts it. Each block that follows repeats this pattern for another list.
            DataAccess.Data.AnimalGroupsList.FindAll(Item => !Item.farmID.Equals(farmId)).ForEach(f => { f.farmID = farmId; cnt++; });
            // A line is written only for a list that had at least one changed item, so unaffected
            // lists leave no trace in the report; for example, 3 fixed animal groups give "000003
            // - AnimalGroups".
            if (cnt > 0)
            {
                RepairReport.Add(cnt.ToString(outFormat) + " - AnimalGroups");
            }
            // Resetting after every list keeps each count per list. Without the reset, later lines
            // would show running totals, and a list with no fixes would still get a line carrying
            // the earlier nonzero count.
            cnt = 0;

            // The lists are handled one after another and none uses another's result, so their
            // order decides only the order of lines in the report.
            DataAccess.Data.AnimalUnitsList.FindAll(Item => !Item.farmID.Equals(farmId)).ForEach(f => { f.farmID = farmId; cnt++; });
            if (cnt > 0)
            {
                RepairReport.Add(cnt.ToString(outFormat) + " - AnimalUnits");
            }
            cnt = 0;

            DataAccess.Data.ContactNamesList.FindAll(Item => !Item.farmID.Equals(farmId)).ForEach(f => { f.farmID = farmId; cnt++; });
            if (cnt > 0)
            {
                RepairReport.Add(cnt.ToString(outFormat) + " - ContactNames");
            }
            cnt = 0;

            DataAccess.Data.ContactsXrefList.FindAll(Item => !Item.farmID.Equals(farmId)).ForEach(f => { f.farmID = farmId; cnt++; });
            if (cnt > 0)
            {
                RepairReport.Add(cnt.ToString(outFormat) + " - ContactsXref");
            }
            cnt = 0;

            DataAccess.Data.CropCategoriesList.FindAll(Item => !Item.farmID.Equals(farmId)).ForEach(f => { f.farmID = farmId; cnt++; });
            if (cnt > 0)
            {
                RepairReport.Add(cnt.ToString(outFormat) + " - CropCategories");
            }
            cnt = 0;

            DataAccess.Data.CropCategoriesXrefList.FindAll(Item => !Item.farmID.Equals(farmId)).ForEach(f => { f.farmID = farmId; cnt++; });
            if (cnt > 0)
            {
                RepairReport.Add(cnt.ToString(outFormat) + " - CropCategoriesXref");
            }
            cnt = 0;


            DataAccess.Data.FarmFieldsXrefList.FindAll(Item => !Item.farmID.Equals(farmId)).ForEach(f => { f.farmID = farmId; cnt++; });
            if (cnt > 0)
            {
                RepairReport.Add(cnt.ToString(outFormat) + " - FarmFieldsXref");
            }
            cnt = 0;

            DataAccess.Data.FarmPlansList.FindAll(Item => !Item.farmID.Equals(farmId)).ForEach(f => { f.farmID = farmId; cnt++; });
            if (cnt > 0)
            {
                RepairReport.Add(cnt.ToString(outFormat) + " - FarmPlans");
            }
            cnt = 0;

            DataAccess.Data.FarmSitesXrefList.FindAll(Item => !Item.farmID.Equals(farmId)).ForEach(f => { f.farmID = farmId; cnt++; });
            if (cnt > 0)
            {
                RepairReport.Add(cnt.ToString(outFormat) + " - FarmSitesXref");
            }
            cnt = 0;

            DataAccess.Data.SelectedCropsList.FindAll(Item => !Item.farmID.Equals(farmId)).ForEach(f => { f.farmID = farmId; cnt++; });
            if (cnt > 0)
            {
                RepairReport.Add(cnt.ToString(outFormat) + " - SelectedCrops");
            }
            cnt = 0;

            DataAccess.Data.SelectedCountiesList.FindAll(Item => !Item.farmID.Equals(farmId)).ForEach(f => { f.farmID = farmId; cnt++; });
            if (cnt > 0)
            {
                RepairReport.Add(cnt.ToString(outFormat) + " - SelectedCounties");
            }
            cnt = 0;

            DataAccess.Data.FieldsList.FindAll(Item => !Item.farmID.Equals(farmId)).ForEach(f => { f.farmID = farmId; cnt++; });
            if (cnt > 0)
            {
                RepairReport.Add(cnt.ToString(outFormat) + " - Fields");
            }
            cnt = 0;

            DataAccess.Data.FieldPlansList.FindAll(Item => !Item.farmID.Equals(farmId)).ForEach(f => { f.farmID = farmId; cnt++; });
            if (cnt > 0)
            {
                RepairReport.Add(cnt.ToString(outFormat) + " - FieldPlans");
            }
            cnt = 0;

            DataAccess.Data.FieldProblemsList.FindAll(Item => !Item.farmID.Equals(farmId)).ForEach(f => { f.farmID = farmId; cnt++; });
            if (cnt > 0)
            {
                RepairReport.Add(cnt.ToString(outFormat) + " - FieldProblems");
            }
            cnt = 0;

            DataAccess.Data.FieldRestrictionsList.FindAll(Item => !Item.farmID.Equals(farmId)).ForEach(f => { f.farmID = farmId; cnt++; });
            if (cnt > 0)
            {
                RepairReport.Add(cnt.ToString(outFormat) + " - FieldRestrictions");
            }
            cnt = 0;

            DataAccess.Data.FieldSpreadableAcresList.FindAll(Item => !Item.farmID.Equals(farmId)).ForEach(f => { f.farmID = farmId; cnt++; });
            if (cnt > 0)
            {
                RepairReport.Add(cnt.ToString(outFormat) + " - FieldSpreadableAcres");
            }
            cnt = 0;

            DataAccess.Data.GrazingAnimalsList.FindAll(Item => !Item.farmID.Equals(farmId)).ForEach(f => { f.farmID = farmId; cnt++; });
            if (cnt > 0)
            {
                RepairReport.Add(cnt.ToString(outFormat) + " - GrazingAnimals");
            }
            cnt = 0;

            DataAccess.Data.GrazingHerdsList.FindAll(Item => !Item.farmID.Equals(farmId)).ForEach(f => { f.farmID = farmId; cnt++; });
            if (cnt > 0)
            {
                RepairReport.Add(cnt.ToString(outFormat) + " - GrazingHerds");
            }
            cnt = 0;

            DataAccess.Data.GrazingRatesList.FindAll(Item => !Item.farmID.Equals(farmId)).ForEach(f => { f.farmID = farmId; cnt++; });
            if (cnt > 0)
            {
                RepairReport.Add(cnt.ToString(outFormat) + " - GrazingRates");
            }
            cnt = 0;

            DataAccess.Data.GroupFieldsXrefList.FindAll(Item => !Item.farmID.Equals(farmId)).ForEach(f => { f.farmID = farmId; cnt++; });
            if (cnt > 0)
            {
                RepairReport.Add(cnt.ToString(outFormat) + " - GroupFieldsXref");
            }
            cnt = 0;

            DataAccess.Data.GroupNamesList.FindAll(Item => !Item.farmID.Equals(farmId)).ForEach(f => { f.farmID = farmId; cnt++; });
            if (cnt > 0)
            {
                RepairReport.Add(cnt.ToString(outFormat) + " - GroupNames");
            }
            cnt = 0;

            DataAccess.Data.SubFarmNamesList.FindAll(Item => !Item.farmID.Equals(farmId)).ForEach(f => { f.farmID = farmId; cnt++; });
            if (cnt > 0)
            {
                RepairReport.Add(cnt.ToString(outFormat) + " - SubFarmNames");
            }
            cnt = 0;

            DataAccess.Data.ManureAnalysisList.FindAll(Item => !Item.farmID.Equals(farmId)).ForEach(f => { f.farmID = farmId; cnt++; });
            if (cnt > 0)
            {
                RepairReport.Add(cnt.ToString(outFormat) + " - ManureAnalysis");
            }
            cnt = 0;

            DataAccess.Data.PitNamesList.FindAll(Item => !Item.farmID.Equals(farmId)).ForEach(f => { f.farmID = farmId; cnt++; });
            if (cnt > 0)
            {
                RepairReport.Add(cnt.ToString(outFormat) + " - PitNames");
            }
            cnt = 0;

            DataAccess.Data.PitSourcesList.FindAll(Item => !Item.farmID.Equals(farmId)).ForEach(f => { f.farmID = farmId; cnt++; });
            if (cnt > 0)
            {
                RepairReport.Add(cnt.ToString(outFormat) + " - PitSources");
            }
            cnt = 0;

            DataAccess.Data.SpreaderNamesList.FindAll(Item => !Item.farmID.Equals(farmId)).ForEach(f => { f.farmID = farmId; cnt++; });
            if (cnt > 0)
            {
                RepairReport.Add(cnt.ToString(outFormat) + " - SpreaderNames");
            }
            cnt = 0;

            DataAccess.Data.SpreaderSourcesList.FindAll(Item => !Item.farmID.Equals(farmId)).ForEach(f => { f.farmID = farmId; cnt++; });
            if (cnt > 0)
            {
                RepairReport.Add(cnt.ToString(outFormat) + " - SpreaderSources");
            }
            cnt = 0;

            DataAccess.Data.SpreaderCalibrationInfoList.FindAll(Item => !Item.farmID.Equals(farmId)).ForEach(f => { f.farmID = farmId; cnt++; });
            if (cnt > 0)
            {
                RepairReport.Add(cnt.ToString(outFormat) + " - SpreaderCalibrationInfo");
            }
            cnt = 0;

            DataAccess.Data.CropYearsList.FindAll(Item => !Item.farmID.Equals(farmId)).ForEach(f => { f.farmID = farmId; cnt++; });
            if (cnt > 0)
            {
                RepairReport.Add(cnt.ToString(outFormat) + " - CropYears");
            }
            cnt = 0;

            // The model result lists are handled the same way as the data lists, so their stored
            // rows are also tagged with the current farm ID.
            DataAccess.Data.ModelResultsComplianceList.FindAll(Item => !Item.farmID.Equals(farmId)).ForEach(f => { f.farmID = farmId; cnt++; });
            if (cnt > 0)
            {
                RepairReport.Add(cnt.ToString(outFormat) + " - ModelResultsCompliance");
            }
            cnt = 0;

            DataAccess.Data.ModelResultsLRList.FindAll(Item => !Item.farmID.Equals(farmId)).ForEach(f => { f.farmID = farmId; cnt++; });
            if (cnt > 0)
            {
                RepairReport.Add(cnt.ToString(outFormat) + " - ModelResultsLR");
            }
            cnt = 0;

            DataAccess.Data.ModelResultsPIList.FindAll(Item => !Item.farmID.Equals(farmId)).ForEach(f => { f.farmID = farmId; cnt++; });
            if (cnt > 0)
            {
                RepairReport.Add(cnt.ToString(outFormat) + " - ModelResultsPI");
            }
            cnt = 0;

            DataAccess.Data.ModelResultsR2List.FindAll(Item => !Item.farmID.Equals(farmId)).ForEach(f => { f.farmID = farmId; cnt++; });
            if (cnt > 0)
            {
                RepairReport.Add(cnt.ToString(outFormat) + " - ModelResultsR2");
            }
            cnt = 0;

            DataAccess.Data.ModelResultsR2PTradeList.FindAll(Item => !Item.farmID.Equals(farmId)).ForEach(f => { f.farmID = farmId; cnt++; });
            if (cnt > 0)
            {
                RepairReport.Add(cnt.ToString(outFormat) + " - ModelResultsR2PTrade");
            }
            cnt = 0;

            DataAccess.Data.RotationsList.FindAll(Item => !Item.farmID.Equals(farmId)).ForEach(f => { f.farmID = farmId; cnt++; });
            if (cnt > 0)
            {
                RepairReport.Add(cnt.ToString(outFormat) + " - Rotations");
            }
            cnt = 0;

            DataAccess.Data.RotationDataList.FindAll(Item => !Item.farmID.Equals(farmId)).ForEach(f => { f.farmID = farmId; cnt++; });
            if (cnt > 0)
            {
                RepairReport.Add(cnt.ToString(outFormat) + " - RotationData");
            }
            cnt = 0;

            DataAccess.Data.RotationAppsList.FindAll(Item => !Item.farmID.Equals(farmId)).ForEach(f => { f.farmID = farmId; cnt++; });
            if (cnt > 0)
            {
                RepairReport.Add(cnt.ToString(outFormat) + " - RotationApps");
            }
            cnt = 0;

            // From here through BiosolidSources the report labels have two spaces after the dash,
            // so any text matching on these lines must allow for that spacing.
            DataAccess.Data.FertilizerNamesList.FindAll(Item => !Item.farmID.Equals(farmId)).ForEach(f => { f.farmID = farmId; cnt++; });
            if (cnt > 0)
            {
                RepairReport.Add(cnt.ToString(outFormat) + " -  FertilizerNames");
            }
            cnt = 0;

            DataAccess.Data.FertilizerSourcesList.FindAll(Item => !Item.farmID.Equals(farmId)).ForEach(f => { f.farmID = farmId; cnt++; });
            if (cnt > 0)
            {
                RepairReport.Add(cnt.ToString(outFormat) + " -  FertilizerSources");
            }
            cnt = 0;

            DataAccess.Data.FertilizerAppsList.FindAll(Item => !Item.farmID.Equals(farmId)).ForEach(f => { f.farmID = farmId; cnt++; });
            if (cnt > 0)
            {
                RepairReport.Add(cnt.ToString(outFormat) + " -  FertilizerApps");
            }
            cnt = 0;

            DataAccess.Data.LimeNamesList.FindAll(Item => !Item.farmID.Equals(farmId)).ForEach(f => { f.farmID = farmId; cnt++; });
            if (cnt > 0)
            {
                RepairReport.Add(cnt.ToString(outFormat) + " -  LimeNames");
            }
            cnt = 0;

            DataAccess.Data.LimeSourcesList.FindAll(Item => !Item.farmID.Equals(farmId)).ForEach(f => { f.farmID = farmId; cnt++; });
            if (cnt > 0)
            {
                RepairReport.Add(cnt.ToString(outFormat) + " -  LimeSources");
            }
            cnt = 0;

            DataAccess.Data.LimeAppsList.FindAll(Item => !Item.farmID.Equals(farmId)).ForEach(f => { f.farmID = farmId; cnt++; });
            if (cnt > 0)
            {
                RepairReport.Add(cnt.ToString(outFormat) + " -  LimeApps");
            }
            cnt = 0;

            DataAccess.Data.NutrientNamesList.FindAll(Item => !Item.farmID.Equals(farmId)).ForEach(f => { f.farmID = farmId; cnt++; });
            if (cnt > 0)
            {
                RepairReport.Add(cnt.ToString(outFormat) + " -  NutrientNames");
            }
            cnt = 0;

            DataAccess.Data.NutrientSourcesList.FindAll(Item => !Item.farmID.Equals(farmId)).ForEach(f => { f.farmID = farmId; cnt++; });
            if (cnt > 0)
            {
                RepairReport.Add(cnt.ToString(outFormat) + " -  NutrientSources");
            }
            cnt = 0;

            DataAccess.Data.NutrientAppsList.FindAll(Item => !Item.farmID.Equals(farmId)).ForEach(f => { f.farmID = farmId; cnt++; });
            if (cnt > 0)
            {
                RepairReport.Add(cnt.ToString(outFormat) + " -  NutrientApps");
            }
            cnt = 0;

            DataAccess.Data.NutrientDailyLogXrefList.FindAll(Item => !Item.farmID.Equals(farmId)).ForEach(f => { f.farmID = farmId; cnt++; });
            if (cnt > 0)
            {
                RepairReport.Add(cnt.ToString(outFormat) + " -  NutrientDailyLogXref");
            }
            cnt = 0;

            DataAccess.Data.NutrientDailyLogList.FindAll(Item => !Item.farmID.Equals(farmId)).ForEach(f => { f.farmID = farmId; cnt++; });
            if (cnt > 0)
            {
                RepairReport.Add(cnt.ToString(outFormat) + " -  NutrientDailyLog");
            }
            cnt = 0;

            DataAccess.Data.NutrientProductionList.FindAll(Item => !Item.farmID.Equals(farmId)).ForEach(f => { f.farmID = farmId; cnt++; });
            if (cnt > 0)
            {
                RepairReport.Add(cnt.ToString(outFormat) + " -  NutrientProduction");
            }
            cnt = 0;

            DataAccess.Data.NutrientCostsList.FindAll(Item => !Item.farmID.Equals(farmId)).ForEach(f => { f.farmID = farmId; cnt++; });
            if (cnt > 0)
            {
                RepairReport.Add(cnt.ToString(outFormat) + " -  NutrientCosts");
            }
            cnt = 0;

            DataAccess.Data.BiosolidSourcesList.FindAll(Item => !Item.farmID.Equals(farmId)).ForEach(f => { f.farmID = farmId; cnt++; });
            if (cnt > 0)
            {
                RepairReport.Add(cnt.ToString(outFormat) + " -  BiosolidSources");
            }
            cnt = 0;

            // The soil test lists go back to the single-space label form used by the earlier
            // lists.
            DataAccess.Data.SoilTestsList.FindAll(Item => !Item.farmID.Equals(farmId)).ForEach(f => { f.farmID = farmId; cnt++; });
            if (cnt > 0)
            {
                RepairReport.Add(cnt.ToString(outFormat) + " - SoilTests");
            }
            cnt = 0;

            DataAccess.Data.SoilTestSamplesList.FindAll(Item => !Item.farmID.Equals(farmId)).ForEach(f => { f.farmID = farmId; cnt++; });
            if (cnt > 0)
            {
                RepairReport.Add(cnt.ToString(outFormat) + " - SoilTestSamples");
            }
            cnt = 0;

            // The header is added only when something else was reported, and Insert(0, ...) places
            // it above the mismatch line and all count lines. For example, a mismatch plus two
            // fixed Fields rows gives three lines: the header with farmId, then the mismatch line,
            // then "000002 - Fields".
            if (RepairReport.Count > 0)
            {
                RepairReport.Insert(0, module + " - RepairFarmIDs(" + farmId.ToString() + ")");
            }

            // Save(false) runs on every path that gets past the empty-ID check, whether or not any
            // record changed.
            DataAccess.Data.Save(false);
            // Callers get the report lines in order; an empty list means there was no mismatch and
            // nothing was repaired.
            return RepairReport;
        }
    }
}

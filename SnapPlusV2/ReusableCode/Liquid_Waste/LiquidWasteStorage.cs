/*
 * Builds a liquid waste storage workbook from an Excel template at strFile.
 * createLiquidWasteReport sums the farm plan's liquid waste volumes into a volumeTable and fetches
 * the active non-solid pit sources for the crop year. It writes both into the first sheet, then
 * computes hauling figures for the five prior years and writes them to the second sheet. Last, it
 * evaluates the formulas and writes the workbook back over the same path. getloadHaulingLogs also
 * creates or updates FarmPlans records for those years and saves them, and FillInHaulingCalc must
 * run after FillInLiquidWasteStorgeCalc because it saves the workbook that method returns.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using NPOI.XSSF.UserModel;
using System.IO;
using ReusableCode;
using GetData = SnapPlus.GetData;
using SnapPlus.DejaDAL;
using NPOI.SS.UserModel;
using SnapPlus.Utility;

namespace SnapPlusV2.ReusableCode.Liquid_Waste
{
    public class LiquidWasteStorage
    {
        //-------------------------------------------------------------
        // Load the liquid waste volumes of the farm plan into a volume table.
        //-------------------------------------------------------------
        public volumeTable loadVolumeTable(FarmPlans CurrentFarmPlan)
        {
            // intVal holds each category in turn so it can be stored and added to the running
            // total; for example, manure 1000, wastewater 500 and all others 0 give totalGallons
            // 1500.
            int intVal = 0;
            int totalVal = 0;
            volumeTable wasteTable = new volumeTable();

            intVal = CurrentFarmPlan.LiqWasteManure;
            wasteTable.LiqWasteManure = intVal;
            totalVal = totalVal + intVal;
            intVal = CurrentFarmPlan.LiqWasteWastewater;
            wasteTable.LiqWasteWastewater = intVal;
            totalVal = totalVal + intVal;
            intVal = CurrentFarmPlan.LiqWasteLeachate;
            wasteTable.LiqWasteLeachate = intVal;
            totalVal = totalVal + intVal;
            intVal = CurrentFarmPlan.LiqWasteStorageRunoff;
            wasteTable.LiqWasteStorageRunoff = intVal;
            totalVal = totalVal + intVal;
            intVal = CurrentFarmPlan.LiqWasteFeedlotRunoff;
            wasteTable.LiqWasteFeedlotRunoff = intVal;
            totalVal = totalVal + intVal;
            intVal = CurrentFarmPlan.LiqWastePrecip;
            wasteTable.LiqWastePrecip = intVal;
            totalVal = totalVal + intVal;
            intVal = CurrentFarmPlan.LiqWasteStackRunoff;
            wasteTable.LiqWasteStackRunoff = intVal;
            totalVal = totalVal + intVal;
            intVal = CurrentFarmPlan.LiqWasteOffsite;
            wasteTable.LiqWasteOffsite = intVal;
            totalVal = totalVal + intVal;
            intVal = CurrentFarmPlan.LiqWasteOther;
            wasteTable.LiqWasteOther = intVal;
            totalVal = totalVal + intVal;

            // totalGallons is set only here, and FillInLiquidWasteStorgeCalc never writes it to
            // the sheet.
            wasteTable.totalGallons = totalVal;
            return wasteTable;
        }
        //-------------------------------------------------------------
        public List<PitSources> getPitSourcesforYear(int CurrentCropYear)
        {
            // Guid.Empty is passed through as the first argument, and only sources that are both
            // active and not solid are kept.
            return SnapPlus.GetData.Data.getPitSources(Guid.Empty, CurrentCropYear).Where(x => x.IsActive && !x.IsSolid).ToList();
        }
        //-------------------------------------------------------------
        // Fill in the lwsCalc with actual data.
        public XSSFWorkbook FillInLiquidWasteStorgeCalc(string strFile,
                                                        volumeTable vt,
                                                        List<PitSources> liquidPitSources)
        {
            ISheet lwsCalc;
            XSSFWorkbook hssfwb;

            // The file is opened read-only and closed as soon as the workbook is loaded, so
            // FillInHaulingCalc can later recreate the same path with FileMode.Create.
            using (FileStream file = new FileStream(strFile, FileMode.Open, FileAccess.Read))
            {
                hssfwb = new XSSFWorkbook(file);
            }

            lwsCalc = hssfwb.GetSheetAt(0);
            // The nine volumes go to column B (index 1) of rows 5 to 13 (indices 4 to 12) in
            // switch order, so k = 0 puts manure in row 5. The template must already have these
            // rows and cells, since NPOI's GetRow and GetCell return null for ones that do not
            // exist.
            for (int k = 0; k < 9; k++)
            {
                ICell cell = lwsCalc.GetRow(k + 4).GetCell(1);

                switch (k)
                {
                    case 0:
                        cell.SetCellValue(vt.LiqWasteManure);
                        break;
                    case 1:
                        cell.SetCellValue(vt.LiqWasteWastewater);
                        break;
                    case 2:
                        cell.SetCellValue(vt.LiqWasteLeachate);
                        break;
                    case 3:
                        cell.SetCellValue(vt.LiqWasteStorageRunoff);
                        break;
                    case 4:
                        cell.SetCellValue(vt.LiqWasteFeedlotRunoff);
                        break;
                    case 5:
                        cell.SetCellValue(vt.LiqWastePrecip);
                        break;
                    case 6:
                        cell.SetCellValue(vt.LiqWasteStackRunoff);
                        break;
                    case 7:
                        cell.SetCellValue(vt.LiqWasteOffsite);
                        break;
                    case 8:
                        cell.SetCellValue(vt.LiqWasteOther);
                        break;
                }
            }

            // Liquid Pit sources to be placed starting at row 5
            int cnt = 4;
            foreach(PitSources ps in liquidPitSources)
            {
                IRow aRow = lwsCalc.GetRow(cnt);

                // Column indices 4 to 8 (E to I) receive total volume, solids storage,
                // precipitation, runoff and freeboard.
                for (int k = 4; k < 9; k++)
                {
                    ICell cell = aRow.GetCell(k);

                    switch (k)
                    {
                        case 4:
                            cell.SetCellValue(ps.LiqTotalVol);
                            break;
                        case 5:
                            cell.SetCellValue(ps.LiqSolidsStorage);
                            break;
                        case 6:
                            cell.SetCellValue(ps.LiqPrecip);
                            break;
                        case 7:
                            cell.SetCellValue(ps.LiqRunoff);
                            break;
                        case 8:
                            cell.SetCellValue(ps.LiqFreeboard);
                            break;
                    }
                }
                cnt++;
            }

            // Nothing is saved here; the caller passes the returned workbook to FillInHaulingCalc,
            // which writes it out.
            return hssfwb;
        }
        //-------------------------------------------------------------
        // Fill in the liquid waste storage calc.
        //-------------------------------------------------------------
        public void createLiquidWasteReport(string strFile, FarmPlans CurrentFarmPlan, int cy)
        {
            // The steps run in order: volumes and pit sources fill sheet one, then hauling logs
            // fill sheet two and the file is saved.
            LiquidWasteStorage lws = new LiquidWasteStorage();
            volumeTable vt = lws.loadVolumeTable(CurrentFarmPlan);
            List<PitSources> liquidPitSources = lws.getPitSourcesforYear(cy); 
            XSSFWorkbook hssfwb = lws.FillInLiquidWasteStorgeCalc(strFile, vt, liquidPitSources);
            // refresh is false, so stored hauling values are recomputed only where they are
            // missing or below 1.
            List<TFarmPlans> plans = lws.getloadHaulingLogs(cy, false);
            lws.FillInHaulingCalc(strFile, hssfwb, plans, cy, CurrentFarmPlan);
        }

        //-------------------------------------------------------------
        // Add some plan information
        //-------------------------------------------------------------
        public void FillInHaulingCalc(string strFile, XSSFWorkbook hssfwb, List<TFarmPlans> plans, int CurrentCropYear, FarmPlans CurrentFarmPlan)
        {
            ISheet haulingDetails;

            haulingDetails = hssfwb.GetSheetAt(1);

            int cnt = 4;
            // This drops the averaged summary entry that getloadHaulingLogs appends last, leaving
            // five yearly rows. It also changes the caller's list.
            plans.RemoveAt(plans.Count - 1);
            // The list runs from cropYear - 1 back to cropYear - 5, so row 5 holds the most recent
            // year.
            foreach (TFarmPlans aPlan in plans)
            {
                IRow aRow = haulingDetails.GetRow(cnt);
                aRow.GetCell(0).SetCellValue(aPlan.YearLabel);
                aRow.GetCell(1).SetCellValue(aPlan.HaulGallonsApplied);
                aRow.GetCell(2).SetCellValue(aPlan.HaulAverageYearlyAUs);
                aRow.GetCell(3).SetCellValue(aPlan.HaulGalPerAUs);
                cnt++;
            }

            ISheet liquidWasteSummary = hssfwb.GetSheetAt(0);
            // Row 2 column E gets the current-year animal units, and row 22 column B gets 1 or 2
            // depending on the setting.
            ICell aCell = liquidWasteSummary.GetRow(1).GetCell(4);
            aCell.SetCellValue(CurrentFarmPlan.HaulCurrentYearAUs);
            aCell = liquidWasteSummary.GetRow(21).GetCell(1);
            if (SnapPlusSettings.LiquidWasteStorageSourceNRCS)
                aCell.SetCellValue(1);
            else
                aCell.SetCellValue(2);
            
            // Formulas are evaluated first so the cached results match the new inputs.
            // FileMode.Create then truncates and replaces the template at strFile.
            XSSFFormulaEvaluator.EvaluateAllFormulaCells(hssfwb);
            using (FileStream file = new FileStream(strFile, FileMode.Create, FileAccess.Write))
                hssfwb.Write(file);

        }
        //-------------------------------------------------------------
        // Get Hauling logs for SP
        //-------------------------------------------------------------
        public List<TFarmPlans> getloadHaulingLogs(int cropYear, bool refresh)
        {
            Guid farmID = GetData.Data.getFarmID();
            List<TFarmPlans> tFarmPlans = new List<TFarmPlans>();
            //-------------------------------------------------------------
            List<Fields> fields = GetData.Data.getFields(farmID, true);
            // Applications are fetched once for the five years before cropYear, for example 2019
            // to 2023 for 2024, and then filtered per year inside the loop.
            List<NutrientApps> nutrientApps = GetData.Data.getHaulingLogNutrientApps(farmID, fields, cropYear - 5, cropYear - 1);
            int nonwhole;
            // Values below 1 are clamped to 0 here and in the loop.
            int animalUnits = GetData.Data.getAnimalUnits(Guid.Empty, cropYear, out nonwhole);

            if (animalUnits < 1)
                animalUnits = 0;
            // If cropYear has no plan, a new one is added with zero animal units. Its current-year
            // animal units are then filled in from animal units, as they are for an existing plan
            // when refresh is set or the stored value is below 1.
            FarmPlans cy5farmPlan = GetData.Data.getFarmPlan(cropYear);
            if (cy5farmPlan == null)
            {
                cy5farmPlan = new FarmPlans();
                cy5farmPlan.farmID = farmID;
                cy5farmPlan.CropYear = cropYear;
                cy5farmPlan.HaulCurrentYearAUs = 0;
                cy5farmPlan.HaulAverageYearlyAUs = 0;
                SnapPlus.UpdateData.Data.AddToList(cy5farmPlan, true);
            }
            if (refresh || cy5farmPlan.HaulCurrentYearAUs < 1)
                cy5farmPlan.HaulCurrentYearAUs = animalUnits;

            int totalGallonsApplied = 0;
            int totalAUs = 0;
            int aveGallonsApplied = 0;
            int aveAUs = 0;
            TFarmPlans tFarmPlan;
            // cy from 1 to 5 gives haulingYear from cropYear - 1 down to cropYear - 5.
            for (int cy = 1; cy <= 5; cy++)
            {
                int haulingYear = cropYear - cy;

                animalUnits = GetData.Data.getAnimalUnits(Guid.Empty, haulingYear, out nonwhole);
                if (animalUnits < 1)
                    animalUnits = 0;
                FarmPlans farmPlan = GetData.Data.getFarmPlan(haulingYear);
                // A new plan gets both animal unit fields from the year's animal units. An
                // existing plan is overwritten only when refresh is set or its stored current-year
                // value is below 1.
                if (farmPlan == null)
                {
                    farmPlan = new FarmPlans();
                    farmPlan.farmID = farmID;
                    farmPlan.CropYear = haulingYear;
                    farmPlan.HaulCurrentYearAUs = animalUnits;
                    farmPlan.HaulAverageYearlyAUs = animalUnits;
                    SnapPlus.UpdateData.Data.AddToList(farmPlan, true);
                }
                else
                {
                    if (refresh || farmPlan.HaulCurrentYearAUs < 1)
                    {
                        farmPlan.HaulCurrentYearAUs = animalUnits;
                        farmPlan.HaulAverageYearlyAUs = animalUnits;
                    }
                }

                double totalGallons = 0;
                // Gallons are recomputed when refresh is set, none are stored, or average animal
                // units are below 1. Only that year's applications whose source exists, has a
                // non-empty ID and a type not starting with "bios" (any case) count. For example,
                // 5000 × 10 acres plus 3000 × 4 acres gives 62000.
                if (refresh || farmPlan.HaulGallonsApplied <= 0 || farmPlan.HaulAverageYearlyAUs < 1)
                {
                    List<NutrientApps> tempNApps = nutrientApps.FindAll((NutrientApps m) => { return m.CropYear.Equals(haulingYear); });

                    foreach (NutrientApps nApps in tempNApps)
                    {
                        NutrientSources ns = GetData.Data.getNutrientSource(nApps.farmID, nApps.sourceID);
                        if (ns != null)
                        {
                            if (!ns.ID.Equals(Guid.Empty) && !ns.nutrientType.StartsWith("bios", StringComparison.OrdinalIgnoreCase))
                                totalGallons = totalGallons + (nApps.AppliedRate * nApps.AppliedAcres);
                        }
                    }
                    // Convert.ToInt32 rounds to the nearest integer (halves go to even) and throws
                    // on overflow.
                    farmPlan.HaulGallonsApplied = Convert.ToInt32(totalGallons);
                }
                // The division is integer before it is stored in the double, so 62000 / 150 gives
                // 413, not 413.33. A zero divisor yields 0 instead.
                if (farmPlan.HaulAverageYearlyAUs > 0)
                    farmPlan.HaulGalPerAUs = farmPlan.HaulGallonsApplied / farmPlan.HaulAverageYearlyAUs;
                else
                    farmPlan.HaulGalPerAUs = 0;

                tFarmPlan = new TFarmPlans();
                // Plan is set first because the setters below write through to it. The assigned
                // values therefore also land on farmPlan itself.
                tFarmPlan.Plan = farmPlan;
                tFarmPlan.YearLabel = haulingYear.ToString();
                tFarmPlan.CropYear = haulingYear;
                tFarmPlan.HaulGallonsApplied = farmPlan.HaulGallonsApplied;
                tFarmPlan.HaulAverageYearlyAUs = farmPlan.HaulAverageYearlyAUs;
                tFarmPlan.HaulGalPerAUs = farmPlan.HaulGalPerAUs;

                tFarmPlans.Add(tFarmPlan);
                // Only years with positive values are counted, so the averages below skip zero
                // years.
                if (tFarmPlan.HaulGallonsApplied > 0) 
                    aveGallonsApplied++;
                if (tFarmPlan.HaulAverageYearlyAUs > 0) 
                    aveAUs++;
                totalGallonsApplied = totalGallonsApplied + tFarmPlan.HaulGallonsApplied;
                totalAUs = totalAUs + tFarmPlan.HaulAverageYearlyAUs;

            }
            // This persists the FarmPlans changes and additions made above, including the cropYear
            // plan.
            SnapPlus.UpdateData.Data.SaveToDatabase(typeof(FarmPlans));
            //-------------------------------------------------------------

            tFarmPlan = new TFarmPlans();
            tFarmPlan.CropYear = cropYear;
            if (aveGallonsApplied > 0)
                totalGallonsApplied = totalGallonsApplied / aveGallonsApplied;
            if (aveAUs > 0)
                totalAUs = totalAUs / aveAUs;
            tFarmPlan.HaulGallonsApplied = totalGallonsApplied;
            tFarmPlan.HaulAverageYearlyAUs = totalAUs;
            tFarmPlans.Add(tFarmPlan);
            return tFarmPlans;
        }
    }
}

/*
 * Converts legacy season records into crop-year rows, plus five model-result rows per season (R2,
 * PI, NM, LR and compliance), all returned through out lists. A season is skipped if its client,
 * farm or field ID equals the empty-GUID string or its year is not positive. Each kept season
 * therefore adds exactly one entry to every one of the six lists, so the lists stay index-aligned.
 * Each model row copies the farm, field, crop-year ID and year from its crop-year row and starts
 * with InvalidModel set, so it must be built after that row.
 */
using System;
using System.Collections.Generic;
namespace FF2TOSQLite.XRef
{
	/// <summary>
	/// Holds no fields. Dispose and the finalizer only suppress finalization, so there is nothing
	/// to release.
	/// </summary>
	internal class xref_CropYears : IDisposable
	{
		~xref_CropYears()
		{
			GC.SuppressFinalize(this);
		}
		public xref_CropYears()
		{
		}
		public void Dispose()
		{
			GC.SuppressFinalize(this);
		}
		public bool GetInsertObjList(List<SnapPlus.SnapPlusV1DAL.SnapSeasons> dbObjList, List<SnapPlus.SnapPlusV1DAL.SnapSoilTests> soilTesList, out List<SnapPlus.BasicDAL.CropYears> dbObjs, out List<SnapPlus.BasicDAL.ModelResultsR2> dbObjsR2, out List<SnapPlus.BasicDAL.ModelResultsPI> dbObjsPI, out List<SnapPlus.BasicDAL.ModelResultsNM> dbObjsNM, out List<SnapPlus.BasicDAL.ModelResultsLR> dbObjsLR, out List<SnapPlus.BasicDAL.ModelResultsCompliance> dbObjsCompliance)
		{
			// IDs arrive as strings, so the empty check compares text against the default GUID's
			// string form rather than parsing.
			string empty = Guid.Empty.ToString();
			dbObjs = new List<SnapPlus.BasicDAL.CropYears>();
			dbObjsR2 = new List<SnapPlus.BasicDAL.ModelResultsR2>();
			dbObjsPI = new List<SnapPlus.BasicDAL.ModelResultsPI>();
			dbObjsNM = new List<SnapPlus.BasicDAL.ModelResultsNM>();
			dbObjsLR = new List<SnapPlus.BasicDAL.ModelResultsLR>();
			dbObjsCompliance = new List<SnapPlus.BasicDAL.ModelResultsCompliance>();
			foreach (SnapPlus.SnapPlusV1DAL.SnapSeasons current in dbObjList)
			{
				// The year must be strictly positive, so a season with year 0 is dropped here,
				// although fertilizer applications with year 0 are kept.
				if (!current.clientID.Equals(empty) && !current.farmID.Equals(empty) && !current.fieldID.Equals(empty) && current.seasonYear > 0)
				{
					// This rewrites the input record itself, so the caller's season object also
					// sees "Idle Land" afterwards. The match ignores case, so "IDLE LAND" also
					// becomes "Idle Land".
					if (current.seasonCrop.Equals("Idle land", StringComparison.OrdinalIgnoreCase))
					{
						current.seasonCrop = "Idle Land";
					}
					// Each ID string must parse as a GUID, including the plan soil-test ID, which
					// the filter above does not check. A malformed one makes the Guid constructor
					// throw and ends the whole call. The soil-test date is stored as yyyy-MM-dd
					// text.
					SnapPlus.BasicDAL.CropYears cropYears = new SnapPlus.BasicDAL.CropYears
					{
						farmID = new Guid(current.farmID),
						fieldID = new Guid(current.fieldID),
						soilTestID = new Guid(current.planSoilTestID),
						soilTestDate = current.planSoilTestDate.ToString("yyyy-MM-dd"),
						CropYear = current.seasonYear,
						CropName = current.seasonCrop
					};
					// This is a case-sensitive substring replacement, so "Wheat winter" anywhere
					// in the name is reordered but "wheat winter" is left as is.
					cropYears.CropName = cropYears.CropName.Replace("Wheat winter", "Winter wheat");
					cropYears.YieldGoal = current.seasonYieldGoal;
					cropYears.Tillage = current.seasonTillage;
					cropYears.IsIrrigated = current.seasonIrrigated;
					cropYears.LegumeCreditDensity = current.seasonLegumeCreditDensity;
					cropYears.LegumeCreditRegrowth = current.seasonLegumeCreditRegrowth;
					cropYears.AdditionalNCredit = current.seasonAdditionalNCredit;
					cropYears.SpecialN = current.seasonSpecialN;
					cropYears.SpecialP2O5 = current.seasonSpecialP;
					cropYears.SpecialK2O = current.seasonSpecialK;
					cropYears.CropPrice = current.seasonCropPrice;
					cropYears.PriceN = current.seasonNPrice;
					cropYears.PriceRatio = current.seasonPriceRatio;
					cropYears.MRTNRange = current.seasonMRTNRange;
					cropYears.SpecialNeedsNote = current.seasonSpecialNeedsNote;
					cropYears.Notes = current.seasonNotes;
					cropYears.ExcessNotesN = current.seasonNExcessNotes;
					dbObjs.Add(cropYears);
					// The model rows below take cropYearID from the ID this crop-year object holds
					// at this point, which is what links them to it. ModelUpdateDate is read from
					// DateTime.Now separately for each row, in the current culture's default
					// format.
					SnapPlus.BasicDAL.ModelResultsR2 modelResultsR = new SnapPlus.BasicDAL.ModelResultsR2
					{
						fieldID = cropYears.fieldID,
						farmID = cropYears.farmID,
						cropYearID = cropYears.ID,
						cropYear = cropYears.CropYear,
						InvalidModel = true,
						ModelUpdateDate = DateTime.Now.ToString()
					};
					// Any negative input becomes -9999.0, while zero and positive values pass
					// unchanged. For example, -0.5 is stored as -9999.0 and 0.0 stays 0.0. The
					// same rule is repeated for every R2 value and for the copied PI values.
					modelResultsR.FrostFreeCN = ((current.seasonFrostFreeCN < 0.0) ? -9999.0 : current.seasonFrostFreeCN);
					modelResultsR.FallCN = ((current.seasonFallCN < 0.0) ? -9999.0 : current.seasonFallCN);
					modelResultsR.SpringCN = ((current.seasonSpringCN < 0.0) ? -9999.0 : current.seasonSpringCN);
					modelResultsR.SummerCN = ((current.seasonSummerCN < 0.0) ? -9999.0 : current.seasonSummerCN);
					modelResultsR.SedDeliveryTotal = ((current.seasonSedDeliveryAve < 0.0) ? -9999.0 : current.seasonSedDeliveryAve);
					modelResultsR.SedDeliveryClay = ((current.seasonSedDeliveryClay < 0.0) ? -9999.0 : current.seasonSedDeliveryClay);
					modelResultsR.SedDeliverySilt = ((current.seasonSedDeliverySilt < 0.0) ? -9999.0 : current.seasonSedDeliverySilt);
					modelResultsR.SedDeliverySand = ((current.seasonSedDeliverySand < 0.0) ? -9999.0 : current.seasonSedDeliverySand);
					modelResultsR.SedDeliverySmallAgg = ((current.seasonSedDeliverySmallAgg < 0.0) ? -9999.0 : current.seasonSedDeliverySmallAgg);
					modelResultsR.SedDeliveryLargeAgg = ((current.seasonSedDeliveryLargeAgg < 0.0) ? -9999.0 : current.seasonSedDeliveryLargeAgg);
					modelResultsR.SoilLoss = ((current.seasonSoilLoss < 0.0) ? -9999.0 : current.seasonSoilLoss);
					modelResultsR.FallSurfaceCover = ((current.seasonFallSurfaceCover < 0.0) ? -9999.0 : current.seasonFallSurfaceCover);
					modelResultsR.SpringSurfaceCover = ((current.seasonSpringSurfaceCover < 0.0) ? -9999.0 : current.seasonSpringSurfaceCover);
					modelResultsR.SummerSurfaceCover = ((current.seasonSummerSurfaceCover < 0.0) ? -9999.0 : current.seasonSummerSurfaceCover);
					modelResultsR.FallCanopyCover = ((current.seasonFallCanopyCover < 0.0) ? -9999.0 : current.seasonFallCanopyCover);
					modelResultsR.SpringCanopyCover = ((current.seasonSpringCanopyCover < 0.0) ? -9999.0 : current.seasonSpringCanopyCover);
					modelResultsR.SummerCanopyCover = ((current.seasonSummerCanopyCover < 0.0) ? -9999.0 : current.seasonSummerCanopyCover);
					dbObjsR2.Add(modelResultsR);
					SnapPlus.BasicDAL.ModelResultsPI modelResultsPI = new SnapPlus.BasicDAL.ModelResultsPI
					{
						fieldID = cropYears.fieldID,
						farmID = cropYears.farmID,
						cropYearID = cropYears.ID,
						cropYear = cropYears.CropYear,
						InvalidModel = true,
						ModelUpdateDate = DateTime.Now.ToString()
					};
					modelResultsPI.AdjSurfaceBrayP1 = ((current.seasonAdjSurfaceBrayP1 < 0.0) ? -9999.0 : current.seasonAdjSurfaceBrayP1);
					modelResultsPI.AdjPlowBrayP1 = ((current.seasonAdjPlowBrayP1 < 0.0) ? -9999.0 : current.seasonAdjPlowBrayP1);
					modelResultsPI.FallAdjSurfaceBrayP1 = ((current.seasonFallAdjSurfaceBrayP1 < 0.0) ? -9999.0 : current.seasonFallAdjSurfaceBrayP1);
					modelResultsPI.BulkSoilTotalP = ((current.seasonBulkSoilTotalP < 0.0) ? -9999.0 : current.seasonBulkSoilTotalP);
					modelResultsPI.Total = ((current.seasonPITotal < 0.0) ? -9999.0 : current.seasonPITotal);
					modelResultsPI.SoilParticulate = ((current.seasonPISoilParticulate < 0.0) ? -9999.0 : current.seasonPISoilParticulate);
					modelResultsPI.SoilSoluble = ((current.seasonPISoilSoluble < 0.0) ? -9999.0 : current.seasonPISoilSoluble);
					modelResultsPI.ManureFrozen = ((current.seasonPIManureFrozen < 0.0) ? -9999.0 : current.seasonPIManureFrozen);
					modelResultsPI.ManureNonFrozen = ((current.seasonPIManureNonFrozen < 0.0) ? -9999.0 : current.seasonPIManureNonFrozen);
					modelResultsPI.Soluble = ((current.seasonPISoilSoluble < 0.0) ? -9999.0 : current.seasonPISoilSoluble);
					// These seven PI values have no source field and are always set to -9999.0,
					// the same value used above for negative inputs.
					modelResultsPI.SolubleAnnual = -9999.0;
					modelResultsPI.SolubleSummer = -9999.0;
					modelResultsPI.SolubleWinter = -9999.0;
					modelResultsPI.SolublePCarryoverFall = -9999.0;
					modelResultsPI.SolublePCarryoverWinter = -9999.0;
					modelResultsPI.RunoffSummer = -9999.0;
					modelResultsPI.RunoffWinter = -9999.0;
					dbObjsPI.Add(modelResultsPI);
					SnapPlus.BasicDAL.ModelResultsNM modelResultsNM = new SnapPlus.BasicDAL.ModelResultsNM
					{
						fieldID = cropYears.fieldID,
						farmID = cropYears.farmID,
						cropYearID = cropYears.ID,
						cropYear = cropYears.CropYear,
						InvalidModel = true,
						ModelUpdateDate = DateTime.Now.ToString()
					};
					// Nutrient results are copied as they are, with no negative-value replacement,
					// unlike the R2 and PI rows.
					modelResultsNM.RecN = current.seasonNRec;
					modelResultsNM.RecP2O5 = current.seasonPRec;
					modelResultsNM.RecK2O = current.seasonKRec;
					modelResultsNM.RecCrop2N = current.seasonNRecCrop2;
					modelResultsNM.RecCrop2P2O5 = current.seasonPRecCrop2;
					modelResultsNM.RecCrop2K2O = current.seasonKRecCrop2;
					modelResultsNM.PriorCarryoverP2O5 = current.seasonPCarryover;
					modelResultsNM.PriorCarryoverK2O = current.seasonKCarryover;
					modelResultsNM.CropRemovalP2O5 = current.seasonCropRemovalP;
					modelResultsNM.CropRemovalK2O = current.seasonCropRemovalK;
					modelResultsNM.BalP2O5 = current.seasonPBal;
					modelResultsNM.BalK2O = current.seasonKBal;
					modelResultsNM.NetRecN = current.seasonAdjNRec;
					modelResultsNM.NetRecP2O5 = current.seasonAdjPRec;
					modelResultsNM.NetRecK2O = current.seasonAdjKRec;
					modelResultsNM.TotalNeedsN = current.seasonNTotalNeeds;
					modelResultsNM.TotalNeedsP2O5 = current.seasonPTotalNeeds;
					modelResultsNM.TotalNeedsK2O = current.seasonKTotalNeeds;
					modelResultsNM.Prior1LegumeCreditN = current.seasonPriorLegumeCreditN;
					modelResultsNM.Prior2ManureCreditN = current.season2PriorManureCreditN;
					modelResultsNM.Prior2ManureCreditP2O5 = current.season2PriorManureCreditP;
					modelResultsNM.Prior2ManureCreditK2O = current.season2PriorManureCreditK;
					modelResultsNM.Prior1ManureCreditN = current.season1PriorManureCreditN;
					modelResultsNM.Prior1ManureCreditP2O5 = current.season1PriorManureCreditP;
					modelResultsNM.Prior1ManureCreditK2O = current.season1PriorManureCreditK;
					modelResultsNM.PlanManureCreditN = current.seasonPlanManureCreditN;
					modelResultsNM.PlanManureCreditP2O5 = current.seasonPlanManureCreditP;
					modelResultsNM.PlanManureCreditK2O = current.seasonPlanManureCreditK;
					modelResultsNM.PlanFertCreditN = current.seasonPlanFertCreditN;
					modelResultsNM.PlanFertCreditP2O5 = current.seasonPlanFertCreditP;
					modelResultsNM.PlanFertCreditK2O = current.seasonPlanFertCreditK;
					modelResultsNM.TotalCreditsN = current.seasonTotalCreditsN;
					modelResultsNM.TotalCreditsP2O5 = current.seasonTotalCreditsP;
					modelResultsNM.TotalCreditsK2O = current.seasonTotalCreditsK;
					// From crop year 2013 on, the second-prior manure P2O5 and K2O credits are
					// zeroed after copying, while the N credit is kept. A 2012 season keeps all
					// three; a 2013 season keeps only N. The totals copied above are not
					// recomputed.
					if (modelResultsNM.cropYear >= 2013)
					{
						modelResultsNM.Prior2ManureCreditK2O = 0.0;
						modelResultsNM.Prior2ManureCreditP2O5 = 0.0;
					}
					dbObjsNM.Add(modelResultsNM);
					// Applied amount and balance have no source, so both start at 0.0. Only the
					// recommendation is copied, and Status is the literal "NA".
					SnapPlus.BasicDAL.ModelResultsLR modelResultsLR = new SnapPlus.BasicDAL.ModelResultsLR
					{
						fieldID = cropYears.fieldID,
						farmID = cropYears.farmID,
						cropYearID = cropYears.ID,
						cropYear = cropYears.CropYear,
						InvalidModel = true,
						ModelUpdateDate = DateTime.Now.ToString(),
						AppNI65 = 0.0,
						BalNI65 = 0.0,
						RecNI65 = current.seasonLimeRec,
						Status = "NA"
					};
					dbObjsLR.Add(modelResultsLR);
					// The compliance row carries only the shared keys and the invalid flag; no
					// season values go into it.
					SnapPlus.BasicDAL.ModelResultsCompliance item = new SnapPlus.BasicDAL.ModelResultsCompliance
					{
						fieldID = cropYears.fieldID,
						farmID = cropYears.farmID,
						cropYearID = cropYears.ID,
						cropYear = cropYears.CropYear,
						InvalidModel = true,
						ModelUpdateDate = DateTime.Now.ToString()
					};
					dbObjsCompliance.Add(item);
				}
			}
			// No path returns false; bad ID strings throw instead.
			return true;
		}
	}
}

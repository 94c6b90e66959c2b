/*
 * Recomputes per-application acres, percent of field, rate and total for nutrient, fertilizer and
 * lime applications, and keeps a field's FieldSpreadableAcres rows consistent with one another.
 * Rate is derived as AppliedRate × (AppliedAcres / farmed acres) and TotalApplied as AppliedAcres
 * × AppliedRate. For actual applications, the linked daily log supplies acres or receives the
 * results. Methods that detect changes collect distinct field IDs or a flag and call
 * InvalidateFieldPlan for the affected fields. RefreshSpreadableAcres(field) and
 * RepairPercentOfField do not save, while RefreshSpreadableAcres() runs the per-field overload
 * over every field and then saves once.
 */
using SnapPlus.Abstract;
using SnapPlus.DejaDAL;
using static SnapPlus.Logging.Syslog;
using SnapPlus.Utility;
using static SnapPlus.Utility.Lists;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Caching;

namespace SnapPlus
{
	public partial class UpdateData : AbstractSnapPlus
	{
		/// <summary>
		/// Brings lime applications whose PercentOfField is not about 100 back in line with
		/// AppliedAcres over the field's farmed acres, and returns the number of distinct fields
		/// changed. Example: farmed 40, AppliedAcres 20, PercentOfField 80, AppliedRate 2 and Rate
		/// 1.6 give a percent of 0.5. Since 0.8 vs 0.5 and 1.6 vs 1.0 both differ by more than
		/// 0.01, PercentOfField becomes 50 and Rate 1.0.
		/// </summary>
		public int RefreshSpreadableActualRates(List<DejaDAL.LimeApps> apps)
		{
			// Holds each field ID at most once because of the FindIndex checks before each Add, so
			// the return value counts fields, not applications.
			List<Guid> changedFields = new List<Guid>();

			Guid farmID = GetData.Data.getCurrentFarmID();

			foreach (DejaDAL.LimeApps app in apps)
			{
				// Tiny acreage is snapped to zero, but this alone does not record the field, so it
				// is persisted only if another change triggers the save.
				if (app.AppliedAcres < 0.001)
				{
					app.AppliedAcres = 0.0;
				}

				double acres = GetData.Data.getFarmedAcres(app.fieldID);
				double percent = 1.0;

				// Applications at roughly 100 percent are left alone apart from the acreage clamp,
				// including their TotalApplied.
				if (Math.Abs(app.PercentOfField - 100.0) > 0.01)
				{
					percent = 0.0;

					// A field with no farmed acres yields a percent of 0 instead of dividing by
					// zero.
					if (acres > 0.0)
					{
						percent = app.AppliedAcres / acres;
					}


					// Rate and PercentOfField are rewritten only when both the percent and the
					// resulting rate drift by more than 0.01, so small noise does not mark a
					// field.
					if (Math.Abs((app.PercentOfField / 100.0) - percent) > 0.01)
					{
						double rate = app.AppliedRate * percent;

						if (Math.Abs(app.Rate - rate) > 0.01)
						{
							app.PercentOfField = (percent * 100.0);
							app.Rate = rate;

							if (changedFields.FindIndex(delegate (Guid p) { return p.Equals(app.fieldID); }) < 0)
							{
								changedFields.Add(app.fieldID);
							}
						}
					}

					// Independent of the rate check: TotalApplied is rebuilt from AppliedAcres ×
					// AppliedRate, rounded to 4 decimals away from zero, when it drifts by more
					// than 0.001.
					if (Math.Abs(app.TotalApplied - (app.AppliedAcres * app.AppliedRate)) > 0.001)
					{
						app.TotalApplied = Math.Round(app.AppliedAcres * app.AppliedRate, 4, MidpointRounding.AwayFromZero);

						if (changedFields.FindIndex(delegate (Guid p) { return p.Equals(app.fieldID); }) < 0)
						{
							changedFields.Add(app.fieldID);
						}
					}
				}
			}


			foreach (Guid fieldID in changedFields)
			{
				InvalidateFieldPlan(farmID, fieldID);
			}

			// Nothing is written when no field changed.
			if (changedFields.Count > 0)
			{
				DataAccess.Data.Save(typeof(FieldPlans), false);
				DataAccess.Data.Save(typeof(LimeApps), false);
			}

			return changedFields.Count;
		}

		/// <summary>
		/// Fills in Rate, PercentOfField and TotalApplied for nutrient, fertilizer and lime
		/// applications whose Rate is exactly 0 while AppliedRate is not, after first running
		/// RefreshSpreadablePlannedActualRates. Each application is compared with its expected
		/// acreage, and only mismatches record the field. The return value is the number of
		/// distinct fields recorded, and everything is saved once if any field was recorded.
		/// </summary>
		public int RefreshSpreadableRate()
		{
			Guid farmID = GetData.Data.getCurrentFarmID();

			List<Guid> changedFields = new List<Guid>();

			RefreshSpreadablePlannedActualRates();

			int i;
			double acres, spreadAcres, winterAcres;


			// Nutrient apps need only Rate == 0 and AppliedRate != 0; unlike fertilizer and lime
			// below, there is no minimum on AppliedAcres.
			List<DejaDAL.NutrientApps> nApps = DataAccess.Data.NutrientAppsList.FindAll(delegate (DejaDAL.NutrientApps m) { return m.Rate.Equals(0.0) && !m.AppliedRate.Equals(0.0); });

			for (i = 0; i < nApps.Count; i++)
			{
				DejaDAL.NutrientApps app = nApps[i];

				// getRate runs before the acreage is read, and app is passed by ref so the call
				// can modify or replace it.
				GetData.Data.getRate(ref app);


				acres = GetData.Data.getFarmedAcres(app.fieldID);

				if (app.AppliedAcres <= 0.001)
				{
					app.AppliedAcres = 0.0;
				}


				// Without farmed acres there is nothing to divide by, so the values are zeroed and
				// the field is not recorded.
				if (acres <= 0.001)
				{
					app.Rate = 0.0;
					app.PercentOfField = 0.0;
					app.TotalApplied = 0.0;
					continue;
				}


				spreadAcres = GetData.Data.getSpreadableAcres(app);

				winterAcres = (GetData.Data.getWinterManureAcres(app.fieldID));

				// For AcresCode 2 the expected acreage is farmed minus winter manure acres,
				// floored at 0; for example, 40 farmed and 12 winter gives 28.
				if (app.AcresCode == 2)
				{
					spreadAcres = acres - winterAcres;

					if (spreadAcres < 0.0)
						spreadAcres = 0.0;
				}

				double diff = Math.Abs(spreadAcres - app.AppliedAcres);

				double percent = 0.0;

				// AppliedAcres within 0.01 of the expected acreage counts as consistent: values
				// are recomputed in place, but the field is not recorded as changed.
				if (diff < 0.01)
				{
					NutrientDailyLogXref xref = null;
					NutrientDailyLog log = null;

					// For actual applications, when both the cross-reference and its daily log are
					// found, the log's AcresApplied overrides AppliedAcres.
					if (app.IsActual)
					{
						xref = GetData.Data.getDailyLogXrefByAppID(app.farmID, app.ID);

						if (xref != null)
						{
							log = GetData.Data.getDailyLog(xref.farmID, xref.dailyLogID);

							if (log != null)
							{
								app.AppliedAcres = log.AcresApplied;
							}
						}
					}

					// Below 0.01 acres, Rate, AppliedAcres and TotalApplied are zeroed.
					if (app.AppliedAcres < 0.01)
					{
						percent = (app.AppliedAcres / acres);
						app.Rate = 0.0;
						app.AppliedAcres = 0.0;
						app.TotalApplied = 0.0;
					}
					else
					{
						// Example: farmed 40, AppliedAcres 28 and AppliedRate 5 give a percent of
						// 0.7, Rate 3.5 and TotalApplied 140.
						percent = (app.AppliedAcres / acres);
						app.Rate = (app.AppliedRate * percent);
						app.TotalApplied = (app.AppliedRate * app.AppliedAcres);
					}

					app.PercentOfField = (100.0 * percent);

					// Results are pushed back to the cross-reference and daily log so they agree
					// with the application.
					if (xref != null)
					{
						xref.TotalApplied = app.TotalApplied;

						if (log != null)
						{
							log.PercentOfField = app.PercentOfField;
						}
					}

					// getDefaultSpreadableAcres runs after the recompute in both branches, with no
					// field passed.
					GetData.Data.getDefaultSpreadableAcres(null, ref app);
				}
				else
				{
					// A mismatch keeps the current AppliedAcres, recomputes from it and records
					// the field for invalidation.
					percent = (app.AppliedAcres / acres);
					app.PercentOfField = percent * 100.0;
					app.Rate = (app.AppliedRate * percent);
					app.TotalApplied = (app.AppliedRate * app.AppliedAcres);

					GetData.Data.getDefaultSpreadableAcres(null, ref app);

					if (changedFields.FindIndex(delegate (Guid p) { return p.Equals(app.fieldID); }) < 0)
					{
						changedFields.Add(app.fieldID);
					}
				}
			}


			// Fertilizer selection, like lime below, also requires AppliedAcres above 0.1.
			List<DejaDAL.FertilizerApps> fApps = DataAccess.Data.FertilizerAppsList.FindAll(delegate (DejaDAL.FertilizerApps m) { return m.Rate.Equals(0.0) && m.AppliedAcres > 0.1 && !m.AppliedRate.Equals(0.0); });

			for (i = 0; i < fApps.Count; i++)
			{
				DejaDAL.FertilizerApps app = fApps[i];

				acres = GetData.Data.getFarmedAcres(app.fieldID);

				if (acres <= 0.001)
				{
					app.Rate = 0.0;
					app.TotalApplied = 0.0;
					app.PercentOfField = 0.0;
					continue;
				}


				if (app.AppliedAcres <= 0.001)
				{
					app.AppliedAcres = 0.0;
				}

				// Unlike nutrient apps, spreadable acres here are looked up by field ID and
				// AcresCode.
				spreadAcres = GetData.Data.getSpreadableAcres(app.fieldID, app.AcresCode);

				winterAcres = (GetData.Data.getWinterManureAcres(app.fieldID));

				if (app.AcresCode == 2)
				{
					spreadAcres = acres - winterAcres;

					if (spreadAcres < 0.0)
						spreadAcres = 0.0;
				}

				double diff = Math.Abs(spreadAcres - app.AppliedAcres);

				double percent = 0.0;

				if (diff < 0.01)
				{
					NutrientDailyLogXref xref = null;
					NutrientDailyLog log = null;

					if (app.IsActual)
					{
						xref = GetData.Data.getDailyLogXrefByAppID(app.farmID, app.ID);

						if (xref != null)
						{
							log = GetData.Data.getDailyLog(xref.farmID, xref.dailyLogID);

							if (log != null)
							{
								app.AppliedAcres = log.AcresApplied;
							}
						}
					}

					// Zero or negative acres only clamp AppliedAcres; Rate and TotalApplied are
					// not recomputed, and PercentOfField gets 0 from the initial percent.
					if (app.AppliedAcres <= 0.0)
					{
						app.AppliedAcres = 0.0;
					}
					else
					{
						percent = (app.AppliedAcres / acres);
						app.Rate = app.AppliedRate * percent;
						app.TotalApplied = (app.AppliedRate * app.AppliedAcres);
					}

					app.PercentOfField = (100.0 * percent);

					if (xref != null)
					{
						xref.TotalApplied = app.TotalApplied;

						if (log != null)
						{
							log.PercentOfField = app.PercentOfField;
						}
					}

					GetData.Data.getDefaultSpreadableAcres(null, ref app);
				}
				else
				{
					percent = (app.AppliedAcres / acres);
					app.PercentOfField = percent * 100.0;
					app.Rate = (app.AppliedRate * percent);
					app.TotalApplied = (app.AppliedRate * app.AppliedAcres);

					GetData.Data.getDefaultSpreadableAcres(null, ref app);

					if (changedFields.FindIndex(delegate (Guid p) { return p.Equals(app.fieldID); }) < 0)
					{
						changedFields.Add(app.fieldID);
					}
				}
			}

			// Lime apps are checked against the full farmed acres, with no spreadable or winter
			// acreage and no getDefaultSpreadableAcres call.
			List<DejaDAL.LimeApps> lApps = DataAccess.Data.LimeAppsList.FindAll(delegate (DejaDAL.LimeApps m) { return m.Rate.Equals(0.0) && m.AppliedAcres > 0.1 && !m.AppliedRate.Equals(0.0); });


			foreach (DejaDAL.LimeApps app in lApps)
			{
				if (app.AppliedAcres <= 0.001)
				{
					app.Rate = 0.0;
					app.AppliedAcres = 0.0;
					app.PercentOfField = 0.0;
					continue;
				}

				acres = GetData.Data.getFarmedAcres(app.fieldID);



				if (acres <= 0.001)
				{
					app.Rate = 0.0;
					app.TotalApplied = 0.0;
					app.PercentOfField = 0.0;
					continue;
				}


				double diff = Math.Abs(acres - app.AppliedAcres);

				double percent = 0.0;

				if (diff < 0.01)
				{
					NutrientDailyLogXref xref = null;
					NutrientDailyLog log = null;

					if (app.IsActual)
					{
						xref = GetData.Data.getDailyLogXrefByAppID(app.farmID, app.ID);

						if (xref != null)
						{
							log = GetData.Data.getDailyLog(xref.farmID, xref.dailyLogID);

							if (log != null)
							{
								app.AppliedAcres = log.AcresApplied;
							}
						}
					}
					if (app.AppliedAcres < 0.001)
					{
						percent = 0.0;
						app.Rate = 0.0;
						app.AppliedAcres = 0.0;
						app.TotalApplied = 0.0;
					}
					else
					{
						percent = (app.AppliedAcres / acres);
						app.Rate = (app.AppliedRate * percent);
						app.TotalApplied = (app.AppliedRate * app.AppliedAcres);
					}

					app.PercentOfField = (100.0 * percent);

					if (xref != null)
					{
						xref.TotalApplied = app.TotalApplied;

						if (log != null)
						{
							log.PercentOfField = app.PercentOfField;
						}
					}
				}
				else
				{
					percent = (app.AppliedAcres / acres);
					app.PercentOfField = percent * 100.0;
					app.Rate = (app.AppliedRate * percent);
					app.TotalApplied = (app.AppliedRate * app.AppliedAcres);

					if (changedFields.FindIndex(delegate (Guid p) { return p.Equals(app.fieldID); }) < 0)
					{
						changedFields.Add(app.fieldID);
					}
				}
			}

			// Plans are invalidated only for recorded fields, and the save uses the untyped Save
			// overload rather than per-type saves.
			foreach (Guid fieldID in changedFields)
			{
				InvalidateFieldPlan(farmID, fieldID);
			}

			if (changedFields.Count > 0)
			{
				DataAccess.Data.Save(false);
			}

			return changedFields.Count;
		}

		/// <summary>
		/// Makes spreadable acres equal farmed minus prohibited when the three, rounded to 2
		/// decimals away from zero, disagree by more than 0.01. Example: farmed 40, spreadable 35
		/// and prohibited 3 differ by 2, so 37 is returned and isChanged is set. isChanged is only
		/// ever set to true, never cleared, so one flag collects results across calls. The returned
		/// value is rounded even when nothing is flagged, so 35.004 comes back as 35.
		/// </summary>
		public double AdjustSpreadableAcres(double farmedAcres, double spreadableAcres, double prohibitedAcres, ref bool isChanged)
		{
			farmedAcres = Math.Round(farmedAcres, 2, MidpointRounding.AwayFromZero);
			spreadableAcres = Math.Round(spreadableAcres, 2, MidpointRounding.AwayFromZero);
			prohibitedAcres = Math.Round(prohibitedAcres, 2, MidpointRounding.AwayFromZero);

			if ((Math.Abs(Math.Round(farmedAcres - (spreadableAcres + prohibitedAcres), 2, MidpointRounding.AwayFromZero)) > 0.01))
			{
				isChanged = true;

				spreadableAcres = farmedAcres - prohibitedAcres;
				spreadableAcres = Math.Round(spreadableAcres, 2, MidpointRounding.AwayFromZero);
			}

			return spreadableAcres;
		}

		/// <summary>
		/// Ensures the field has FieldSpreadableAcres rows for season codes 10 to 14 and 16 to 21,
		/// creating missing ones with AddNewSpreadable, then clamps and rebalances them. It returns
		/// 1 if anything changed and 0 otherwise, and it does not save. When something changed and
		/// the code 12 acreage is positive, every nutrient and fertilizer app of the field gets new
		/// AppliedAcres, with Rate, PercentOfField and TotalApplied recomputed against the code 12
		/// acres.
		/// </summary>
		public int RefreshSpreadableAcres(DejaDAL.Fields field)
		{
			int count = 0;

			Farms farm = GetData.Data.getCurrentFarm();

			bool isChanged = false;

			// Rows created by AddNewSpreadable are used through their return values, and creating
			// a row does not by itself set isChanged.
			List<FieldSpreadableAcres> Acres = GetData.Data.getSpreadableAcres(field);

			// Code 11 is only created when missing; its acreage is not read here.
			if (Acres.Find(p => p.SeasonCode == 11) == null)
			{
				AddNewSpreadable(field, 11);
			}

			FieldSpreadableAcres fieldAcres = Acres.Find(p => p.SeasonCode == 10);

			if (fieldAcres == null)
			{
				fieldAcres = AddNewSpreadable(field, 10);
			}


			FieldSpreadableAcres cropSeasonFarmedAcres = Acres.Find(p => p.SeasonCode == 12);

			if (cropSeasonFarmedAcres == null)
			{
				cropSeasonFarmedAcres = AddNewSpreadable(field, 12);
			}


			FieldSpreadableAcres seasonCalculatedAcres = Acres.Find(p => p.SeasonCode == 21);

			if (seasonCalculatedAcres == null)
			{
				seasonCalculatedAcres = AddNewSpreadable(field, 21);
			}


			FieldSpreadableAcres seasonProhibitedAcres = Acres.Find(p => p.SeasonCode == 20);

			if (seasonProhibitedAcres == null)
			{
				seasonProhibitedAcres = AddNewSpreadable(field, 20);
			}


			FieldSpreadableAcres seasonOtherRequirementAcres = Acres.Find(p => p.SeasonCode == 18);

			if (seasonOtherRequirementAcres == null)
			{
				seasonOtherRequirementAcres = AddNewSpreadable(field, 18);
			}


			// Code 12 acres may not exceed code 10 acres; for example, 42 against 40 is clamped to
			// 40.
			if (cropSeasonFarmedAcres.Acres > fieldAcres.Acres)
			{
				isChanged = true;
				cropSeasonFarmedAcres.Acres = fieldAcres.Acres;
			}

			// Order matters: code 21 is derived from the already clamped code 12 minus code 20,
			// and code 18 is then capped by that result.
			seasonCalculatedAcres.Acres = AdjustSpreadableAcres(cropSeasonFarmedAcres.Acres, seasonCalculatedAcres.Acres, seasonProhibitedAcres.Acres, ref isChanged);

			if (seasonOtherRequirementAcres.Acres > seasonCalculatedAcres.Acres)
			{
				isChanged = true;
				seasonOtherRequirementAcres.Acres = seasonCalculatedAcres.Acres;
			}


			FieldSpreadableAcres cropSeasonCalculatedAcres = Acres.Find(p => p.SeasonCode == 13);

			if (cropSeasonCalculatedAcres == null)
			{
				cropSeasonCalculatedAcres = AddNewSpreadable(field, 13);
			}


			FieldSpreadableAcres cropSeasonProhibitedAcres = Acres.Find(p => p.SeasonCode == 14);

			if (cropSeasonProhibitedAcres == null)
			{
				cropSeasonProhibitedAcres = AddNewSpreadable(field, 14);
			}


			FieldSpreadableAcres seasonSBSRTAcres = Acres.Find(p => p.SeasonCode == 16);

			if (seasonSBSRTAcres == null)
			{
				seasonSBSRTAcres = AddNewSpreadable(field, 16);
			}


			FieldSpreadableAcres seasonNotSpreadableAcres = Acres.Find(p => p.SeasonCode == 17);

			if (seasonNotSpreadableAcres == null)
			{
				seasonNotSpreadableAcres = AddNewSpreadable(field, 17);
			}


			FieldSpreadableAcres cropSeasonPasturedAcres = Acres.Find(p => p.SeasonCode == 19);

			if (cropSeasonPasturedAcres == null)
			{
				cropSeasonPasturedAcres = AddNewSpreadable(field, 19);
			}


			// Code 13 becomes code 12 minus code 14, and code 16 becomes code 12 minus code 17,
			// when inconsistent; code 19 is then capped by the new code 13.
			cropSeasonCalculatedAcres.Acres = AdjustSpreadableAcres(cropSeasonFarmedAcres.Acres, cropSeasonCalculatedAcres.Acres, cropSeasonProhibitedAcres.Acres, ref isChanged);

			seasonSBSRTAcres.Acres = AdjustSpreadableAcres(cropSeasonFarmedAcres.Acres, seasonSBSRTAcres.Acres, seasonNotSpreadableAcres.Acres, ref isChanged);

			if (cropSeasonPasturedAcres.Acres > cropSeasonCalculatedAcres.Acres)
			{
				isChanged = true;
				cropSeasonPasturedAcres.Acres = cropSeasonCalculatedAcres.Acres;
			}

			// Any one clamp or adjustment above invalidates the field plan and marks every
			// ModelResultsNM row of the field as InvalidModel.
			if (isChanged)
			{
				InvalidateFieldPlan(field.farmID, field.ID);

				foreach (ModelResultsNM modelResults in DataAccess.Data.ModelResultsNMList.FindAll(delegate (ModelResultsNM p) { return p.fieldID.Equals(field.ID); }))
				{
					modelResults.InvalidModel = true;
				}

				count++;



				// A zero code 12 acreage skips reassignment, which also keeps the nutrient percent
				// division below from dividing by zero.
				if (cropSeasonFarmedAcres.Acres > 0)
				{
					foreach (NutrientApps app in DataAccess.Data.NutrientAppsList.FindAll(delegate (DejaDAL.NutrientApps p) { return p.fieldID.Equals(field.ID); }))
					{
						bool isPracticeC = GetData.Data.isPracticeC_Valid(app);

						// CAFO farms draw from codes 19 and 13, and other farms from codes 18 and
						// 21. SeasonCode 1 takes the first code, halved when isPracticeC_Valid
						// holds; AcresCode 10 takes the second; anything else takes code 12 minus
						// the first.
						if (farm.IsCafo)
						{
							if (app.SeasonCode.Equals(1))
							{
								app.AppliedAcres = cropSeasonPasturedAcres.Acres;

								if (isPracticeC)
								{
									app.AppliedAcres *= 0.5;
								}
							}
							else
							{
								if (app.AcresCode.Equals(10))
								{
									app.AppliedAcres = cropSeasonCalculatedAcres.Acres;
								}
								else
								{
									app.AppliedAcres = cropSeasonFarmedAcres.Acres - cropSeasonPasturedAcres.Acres;
								}
							}
						}
						else
						{
							if (app.SeasonCode.Equals(1))
							{
								app.AppliedAcres = seasonOtherRequirementAcres.Acres;

								if (isPracticeC)
								{
									app.AppliedAcres *= 0.5;
								}
							}
							else
							{
								if (app.AcresCode.Equals(10))
								{
									app.AppliedAcres = seasonCalculatedAcres.Acres;
								}
								else
								{
									app.AppliedAcres = cropSeasonFarmedAcres.Acres - seasonOtherRequirementAcres.Acres;
								}
							}
						}

						// Example: AppliedAcres 30 of 40 code 12 acres with AppliedRate 4 gives
						// PercentOfField 75, Rate 3 and TotalApplied 120.
						double percent = app.AppliedAcres / cropSeasonFarmedAcres.Acres;

						app.PercentOfField = percent * 100.0;
						app.Rate = (app.AppliedRate * percent);
						app.TotalApplied = app.AppliedAcres * app.AppliedRate;
					}

					foreach (FertilizerApps app in DataAccess.Data.FertilizerAppsList.FindAll(delegate (DejaDAL.FertilizerApps p) { return p.fieldID.Equals(field.ID); }))
					{
						// AcresCode 0 takes code 13 for CAFO or code 21 otherwise, AcresCode 1
						// takes code 12 minus that value, and anything else takes code 12 minus
						// code 19 for CAFO or code 18 otherwise.
						if (farm.IsCafo)
						{
							if (app.AcresCode.Equals(0))
							{
								app.AppliedAcres = cropSeasonCalculatedAcres.Acres;
							}
							else if (app.AcresCode.Equals(1))
							{
								app.AppliedAcres = cropSeasonFarmedAcres.Acres - cropSeasonCalculatedAcres.Acres;
							}
							else
							{
								app.AppliedAcres = cropSeasonFarmedAcres.Acres - cropSeasonPasturedAcres.Acres;
							}
						}
						else
						{
							if (app.AcresCode.Equals(0))
							{
								app.AppliedAcres = seasonCalculatedAcres.Acres;
							}
							else if (app.AcresCode.Equals(1))
							{
								app.AppliedAcres = cropSeasonFarmedAcres.Acres - seasonCalculatedAcres.Acres;
							}
							else
							{
								app.AppliedAcres = cropSeasonFarmedAcres.Acres - seasonOtherRequirementAcres.Acres;
							}
						}

						double percent = 0.0;

						// Percent stays 0 when the code 12 acreage is positive but at most 0.001.
						if (cropSeasonFarmedAcres.Acres > 0.001)
						{
							percent = app.AppliedAcres / cropSeasonFarmedAcres.Acres;
						}


						app.PercentOfField = percent * 100.0;
						app.Rate = (app.AppliedRate * percent);
						app.TotalApplied = app.AppliedAcres * app.AppliedRate;
					}
				}
			}

			return count;
		}

		/// <summary>
		/// Repairs fertilizer, nutrient and lime apps where AppliedAcres, AppliedRate or
		/// TotalApplied is at most 0.001. Tiny values are snapped to 0, TotalApplied and
		/// PercentOfField are recomputed against farmed acres, Rate follows as AppliedRate ×
		/// PercentOfField / 100, and any linked daily log receives the new acres and percent.
		/// Nothing is saved here. The result is the sum of the three per-type counts.
		/// </summary>
		public int RepairPercentOfField()
		{
			int count = 0;

			foreach (DejaDAL.FertilizerApps app in DataAccess.Data.FertilizerAppsList.FindAll(delegate (DejaDAL.FertilizerApps f) { return (f.AppliedAcres <= 0.001 || f.AppliedRate <= 0.001 || f.TotalApplied <= 0.001); }))
			{
				// Originals are kept so the app can be counted afterward.
				double PercentOfField = app.PercentOfField;
				double TotalApplied = app.TotalApplied;
				double AppliedAcres = app.AppliedAcres;

				double acres = GetData.Data.getFarmedAcres(app.fieldID);

				if (app.AppliedAcres <= 0.001)
				{
					app.AppliedAcres = 0.0;
				}

				// With no farmed acres, TotalApplied and PercentOfField go to 0, so the shared
				// Rate line below also yields 0.
				if (acres <= 0.001)
				{
					app.TotalApplied = 0.0;
					app.PercentOfField = 0.0;
				}
				else
				{
					if (app.AppliedRate <= 0.001)
					{
						app.AppliedRate = 0.0;
					}

					// Example: AppliedAcres 0.0005 and AppliedRate 3 on 40 acres snap the acres to
					// 0, giving TotalApplied 0, PercentOfField 0 and Rate 0.
					app.TotalApplied = (app.AppliedAcres * app.AppliedRate);

					if (Math.Abs(app.TotalApplied) <= 0.001)
					{
						app.TotalApplied = 0.0;
					}

					app.PercentOfField = (app.AppliedAcres / acres) * 100.0;
				}

				app.Rate = app.AppliedRate * (app.PercentOfField / 100.0);

				// The cross-reference is found by nutrientAppID matching this app's ID, and the
				// log by the cross-reference's dailyLogID; if either is missing, no log is
				// touched.
				NutrientDailyLogXref xref = DataAccess.Data.NutrientDailyLogXrefList.Find(delegate (NutrientDailyLogXref x) { return x.nutrientAppID.Equals(app.ID); });

				if (xref != null)
				{
					NutrientDailyLog log = DataAccess.Data.NutrientDailyLogList.Find(delegate (NutrientDailyLog x) { return x.ID.Equals(xref.dailyLogID); });

					if (log != null)
					{
						log.AcresApplied = app.AppliedAcres;
						log.PercentOfField = app.PercentOfField;
					}
				}

				// Counted only when all three of PercentOfField, TotalApplied and AppliedAcres
				// differ exactly from their originals; an app that changes only one or two is not
				// counted.
				if (!PercentOfField.Equals(app.PercentOfField) && !TotalApplied.Equals(app.TotalApplied) && !AppliedAcres.Equals(app.AppliedAcres))
				{
					count++;
				}
			}


			int nCount = 0;

			foreach (DejaDAL.NutrientApps app in DataAccess.Data.NutrientAppsList.FindAll(delegate (DejaDAL.NutrientApps f) { return (f.AppliedAcres <= 0.001 || f.AppliedRate <= 0.001 || f.TotalApplied <= 0.001); }))
			{
				double PercentOfField = app.PercentOfField;
				double TotalApplied = app.TotalApplied;
				double AppliedAcres = app.AppliedAcres;

				double acres = GetData.Data.getFarmedAcres(app.fieldID);

				if (app.AppliedAcres <= 0.001)
				{
					app.AppliedAcres = 0.0;
				}

				// Nutrient apps on a field without farmed acres get PercentOfField 100, so Rate
				// below equals AppliedRate.
				if (acres <= 0.001)
				{
					app.TotalApplied = 0.0;
					app.PercentOfField = 100.0;
				}
				else
				{
					if (app.AppliedRate <= 0.001)
					{
						app.AppliedRate = 0.0;
					}

					app.TotalApplied = (app.AppliedAcres * app.AppliedRate);

					if (Math.Abs(app.TotalApplied) <= 0.001)
					{
						app.TotalApplied = 0.0;
					}

					app.PercentOfField = (app.AppliedAcres / acres) * 100.0;
				}

				app.Rate = app.AppliedRate * (app.PercentOfField / 100.0);

				NutrientDailyLogXref xref = DataAccess.Data.NutrientDailyLogXrefList.Find(delegate (NutrientDailyLogXref x) { return x.nutrientAppID.Equals(app.ID); });

				if (xref != null)
				{
					NutrientDailyLog log = DataAccess.Data.NutrientDailyLogList.Find(delegate (NutrientDailyLog x) { return x.ID.Equals(xref.dailyLogID); });

					if (log != null)
					{
						log.AcresApplied = app.AppliedAcres;
						log.PercentOfField = app.PercentOfField;
					}
				}

				if (!PercentOfField.Equals(app.PercentOfField) && !TotalApplied.Equals(app.TotalApplied) && !AppliedAcres.Equals(app.AppliedAcres))
				{
					nCount++;
				}
			}


			int lCount = 0;

			foreach (DejaDAL.LimeApps app in DataAccess.Data.LimeAppsList.FindAll(delegate (DejaDAL.LimeApps f) { return (f.AppliedAcres <= 0.001 || f.AppliedRate <= 0.001 || f.TotalApplied <= 0.001); }))
			{
				double PercentOfField = app.PercentOfField;
				double TotalApplied = app.TotalApplied;
				double AppliedAcres = app.AppliedAcres;

				double acres = GetData.Data.getFarmedAcres(app.fieldID);

				if (app.AppliedAcres <= 0.001)
				{
					app.AppliedAcres = 0.0;
				}

				if (acres <= 0.001)
				{
					app.TotalApplied = 0.0;
					app.PercentOfField = 0.0;
				}
				else
				{
					if (app.AppliedRate <= 0.001)
					{
						app.AppliedRate = 0.0;
					}

					if (app.AppliedAcres <= 0.001)
					{
						app.AppliedAcres = 0.0;
					}

					app.TotalApplied = (app.AppliedAcres * app.AppliedRate);

					if (Math.Abs(app.TotalApplied) <= 0.001)
					{
						app.TotalApplied = 0.0;
					}

					app.PercentOfField = (app.AppliedAcres / acres) * 100.0;
				}

				app.Rate = app.AppliedRate * (app.PercentOfField / 100.0);

				// Lime apps use the same cross-reference list and nutrientAppID lookup as the
				// other two types.
				NutrientDailyLogXref xref = DataAccess.Data.NutrientDailyLogXrefList.Find(delegate (NutrientDailyLogXref x) { return x.nutrientAppID.Equals(app.ID); });

				if (xref != null)
				{
					NutrientDailyLog log = DataAccess.Data.NutrientDailyLogList.Find(delegate (NutrientDailyLog x) { return x.ID.Equals(xref.dailyLogID); });

					if (log != null)
					{
						log.AcresApplied = app.AppliedAcres;
						log.PercentOfField = app.PercentOfField;
					}
				}

				if (!PercentOfField.Equals(app.PercentOfField) && !TotalApplied.Equals(app.TotalApplied) && !AppliedAcres.Equals(app.AppliedAcres))
				{
					lCount++;
				}
			}

			return count + nCount + lCount;
		}

		/// <summary>
		/// Runs the per-field refresh over every field, sums how many fields changed and saves once
		/// at the end, which persists the per-field edits.
		/// </summary>
		public int RefreshSpreadableAcres()
		{
			int count = 0;

			Farms farm = GetData.Data.getCurrentFarm();

			foreach (Fields field in DataAccess.Data.FieldsList)
			{
				count += RefreshSpreadableAcres(field);
			}

			DataAccess.Data.Save(false);

			return count;
		}

		/// <summary>
		/// Deletes FieldSpreadableAcres rows with an empty field ID and saves, then runs the field
		/// overload of RepairFieldSpreadableAcres and UpdateNoManureAcres for each field, and saves
		/// again.
		/// </summary>
		public int RepairFieldSpreadableAcres()
		{
			int count = 0;

			int cropYear = Parsers.Data.getCropYear();

			List<FieldSpreadableAcres> Acres = DataAccess.Data.FieldSpreadableAcresList.FindAll(delegate (FieldSpreadableAcres f) { return f.fieldID.Equals(Guid.Empty); });

			DataAccess.Data.Delete(Acres);
			DataAccess.Data.Save(false);

			string source = "DAL::UpdateData RepairFieldSpreadableAcres";

			Farms farm = GetData.Data.getCurrentFarm();

			foreach (Fields field in DataAccess.Data.FieldsList)
			{
				if (field != null)
				{
					// An exception for one field is logged as a warning with its message and the
					// source string, and the loop continues with the next field.
					try
					{
						RepairFieldSpreadableAcres(field);
						UpdateNoManureAcres(field, false);
					}
					catch (Exception ex)
					{
						Logging.Syslog.Log.WriteEntry(ex.Message, source, Logging.Syslog.Log.Warning);
					}
				}
			}

			DataAccess.Data.Save(false);

			return count;
		}

		/// <summary>
		/// For the field's fertilizer apps with AcresCode above 0, resets SeasonCode 1 to 0 and
		/// reruns getRate and getDefaultSpreadableAcres(field). Apps whose TotalApplied or
		/// AppliedAcres then moved by more than 0.1 are counted, and the field plan gets
		/// InvalidModel mask keys 4, 16 and 1 set. FertilizerApps are saved whether or not anything
		/// changed, and the return value counts apps, not fields.
		/// </summary>
		public int RepairFertilizerApps(DejaDAL.Fields field)
		{
			int count = 0;
			string invalid = "";
			string fields = "";

			List<FertilizerApps> apps = DataAccess.Data.FertilizerAppsList.FindAll(delegate (FertilizerApps f) { return f.fieldID.Equals(field.ID) && f.AcresCode > 0; });

			for (int i = 0; i < apps.Count; i++)
			{
				FertilizerApps app = apps[i];

				if (app.SeasonCode.Equals(1))
				{
					app.SeasonCode = 0;
					app.Season = Utility.Lists.Data.SeasonStr[0];
				}

				GetData.Data.getRate(ref app);

				// orgRate holds TotalApplied, not a rate; both baselines are taken after getRate,
				// so only changes made by getDefaultSpreadableAcres are measured.
				double orgRate = app.TotalApplied;
				double orgAcres = app.AppliedAcres;

				GetData.Data.getDefaultSpreadableAcres(field, ref app);

				// Example: TotalApplied 100 → 100.05 and AppliedAcres 20 → 18 give max(0.05, 2) =
				// 2, which exceeds 0.1, so the app is counted.
				if (Math.Max(Math.Abs(orgRate - app.TotalApplied), Math.Abs(orgAcres - app.AppliedAcres)) > 0.1)
				{
					FieldPlans plan = GetData.Data.getFieldPlans(app.farmID, app.fieldID);

					plan.InvalidModel = SnapMath.SetMaskKey(plan.InvalidModel, 4, true, ref invalid);
					plan.InvalidModel = SnapMath.SetMaskKey(plan.InvalidModel, 16, true, ref invalid);
					plan.InvalidModel = SnapMath.SetMaskKey(plan.InvalidModel, 1, true, ref invalid);

					count++;

					string method = app.Incorp.ToString();

					// Incorp is shown by its entry in SpreadMethodFertilizerStr when listed,
					// otherwise as its number.
					if (Utility.Lists.Data.SpreadMethodFertilizerStr.ContainsKey(app.Incorp))
					{
						method = Utility.Lists.Data.SpreadMethodFertilizerStr[app.Incorp];
					}

					fields += field.Name + ": year=" + app.CropYear + "; app.AcresCode=" + app.AcresCode + "; app.Acres=" + app.AppliedAcres + "; acres=" + orgAcres + "; " + method + "\r\n";
				}
			}

			DataAccess.Data.Save(typeof(FertilizerApps), false);

			return count;
		}



	}
}

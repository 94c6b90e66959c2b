/*
 * Builds and applies crop rotations for a field, and resets the dirty flag on stored model
 * results. CreateRotation reads a field's crop years, and optionally its manure and fertilizer
 * applications, into a new Rotations record with RotationData and RotationApps rows. CopyCropYears
 * copies a run of crop years to later years and can copy their applications, reusing or cloning
 * the sources for each target year. InsertRotation either shifts existing years later or
 * overwrites them, moves applications and sources to match, and clears model results. It then
 * resets the field plan, applies the rotation through UpdateRotation and validates the crop years.
 * All reads, additions and saves go through the shared GetData.Data, DataAccess.Data and
 * RemoveData.Data objects, with new records staged by AddToList before a save.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SnapPlus.Abstract;
using SnapPlus.Logging;
using SnapPlus.Utility;
using SnapPlus.DataClasses.DatabaseMaint;
using SnapPlus.DejaDAL;

namespace SnapPlus 
{
	/// <summary>
	///  Class with methods used to update data  
	/// </summary>
	public partial class UpdateData : AbstractSnapPlus
	{
		#region -- Methods --

		/// <summary>
		/// clears all model results
		/// </summary>
		/// <param name="isDirty"></param>
		/// 
		public void setModelResultsDirty(bool isDirty)
		{
			// Each of the six result lists is copied with ToList first, so setting IsDirty never
			// changes a collection while it is being enumerated. Only entries whose flag differs
			// from isDirty are touched.
			DataAccess.Data.ModelResultsLRList.ToList().Where(f => !f.IsDirty.Equals(isDirty)).ToList().ForEach(cc => { cc.IsDirty = isDirty; });
			DataAccess.Data.ModelResultsNMList.ToList().Where(f => !f.IsDirty.Equals(isDirty)).ToList().ForEach(cc => { cc.IsDirty = isDirty; });
			DataAccess.Data.ModelResultsPIList.ToList().Where(f => !f.IsDirty.Equals(isDirty)).ToList().ForEach(cc => { cc.IsDirty = isDirty; });
			DataAccess.Data.ModelResultsR2List.ToList().Where(f => !f.IsDirty.Equals(isDirty)).ToList().ForEach(cc => { cc.IsDirty = isDirty; });
			DataAccess.Data.ModelResultsR2PTradeList.ToList().Where(f => !f.IsDirty.Equals(isDirty)).ToList().ForEach(cc => { cc.IsDirty = isDirty; });
			DataAccess.Data.ModelResultsComplianceList.ToList().Where(f => !f.IsDirty.Equals(isDirty)).ToList().ForEach(cc => { cc.IsDirty = isDirty; });
		}

		/// <summary>
		/// sets up a new rotation using the plan information for the field specified
		/// </summary>
		/// <param name="field"></param>
		/// <param name="plan"></param>
		/// <param name="rotationName"></param>
		/// <param name="startYear"></param>
		/// <param name="endYear"></param>
		/// <param name="addManure"></param>
		/// <param name="addFertilizer"></param>
		public bool CreateRotation(Fields field, FieldPlans plan, string rotationName, int startYear, int endYear, bool addManure, bool addFertilizer)
		{
			// The result starts true, so a null field or plan, or one with an empty ID, returns
			// true without creating anything. Only an exception turns the result false.
			bool vRet = true;
			try
			{
				if (field == null || field.ID.Equals(Guid.Empty)) { return vRet; }
				if (plan == null || plan.ID.Equals(Guid.Empty)) { return vRet; }
				// ValidateFarmID may return a different farm ID than the field holds. In that case
				// a warning is logged and the field object's farmID is overwritten in memory
				// before any records are built.
				Guid farmID = ValidateFarmID(field.farmID, typeof(Fields));
				if (!farmID.Equals(field.farmID))
				{
					Syslog.Log.WriteEntry("Invalid farmID in field: '" + field.Name + "'", "CreateRotation()", Syslog.Log.Warning);
					field.farmID = farmID;
				}
				// A start or end year before 1980 counts as unset, and the plan's period is used
				// instead. For example, StartYear 2020 with RotationLength 4 gives the range 2020
				// to 2023.
				if (startYear < 1980 || endYear < 1980)
				{ // use rotation plan dates
					startYear = plan.StartYear;
					endYear = plan.StartYear + plan.RotationLength - 1;
				}
				// rot.ID is read after AddToList to link every RotationData and RotationApps row
				// to this rotation, so the rotation has to be added first.
				Rotations rot = new Rotations();
				rot.farmID = farmID;
				rot.Name = rotationName;
				AddToList(rot, true);

				List<CropYears> cropYears = GetData.Data.getCropYears(field.farmID, field.ID, startYear, endYear);
				for (int i = 0; i < cropYears.Count; i++)
				{
					CropYears year = cropYears[i];
					RotationData rot_item = new RotationData();
					rot_item.farmID = farmID;
					rot_item.rotationID = rot.ID;
					// Rotation years are numbered by position in the returned list, starting at 1,
					// not by calendar year.
					rot_item.RotYear = i + 1;
					rot_item.Crop = year.CropName;
					rot_item.YieldGoal = year.YieldGoal;
					rot_item.Tillage = year.Tillage;
					AddToList(rot_item, true);

					if (addManure)
					{ // add nutrient applications for this crop year
						// Applications are looked up for startYear + i rather than year.CropYear.
						// Positions match calendar years only when the crop-year list holds one
						// entry for each consecutive year starting at startYear.
						List<NutrientApps> apps = GetData.Data.getNutrientApps(field.farmID, field.ID, startYear + i);
						for (int j = 0; j < apps.Count; j++)
						{
							NutrientApps fApp = apps[j];
							RotationApps app = new RotationApps();
							app.farmID = farmID;
							app.appTime = fApp.appTime;
							app.Rate = fApp.AppliedRate;
							app.rotationID = rot.ID;
							app.rotYearID = rot_item.ID;
							app.Season = fApp.Season;
							app.SeasonCode = fApp.SeasonCode;
							// The source class depends on whether getIsGrazing reports the
							// application as grazing: index 0 when it does not and index 2 when it
							// does. Fertilizer applications below use index 1.
							if (!GetData.Data.getIsGrazing(fApp))
							{
								app.SourceClass = Lists.Data.NutrientClassStr[0];
							}
							else
							{
								app.SourceClass = Lists.Data.NutrientClassStr[2];
							}
							app.sourceID = fApp.sourceID;
							app.sourceName = fApp.sourceName;
							app.SpreadMethod = fApp.Incorp;
							AddToList(app, true);
						}
					}

					if (addFertilizer)
					{ // add fertilizer applications for this crop year
						List<FertilizerApps> fapps = GetData.Data.getFertilizerApps(field.farmID, field.ID, startYear + i);
						for (int j = 0; j < fapps.Count; j++)
						{
							FertilizerApps fApp = fapps[j];
							RotationApps app = new RotationApps();
							// After the validation step above, field.farmID equals farmID, so
							// fertilizer rows get the same farm ID as manure rows.
							app.farmID = field.farmID;
							app.appTime = fApp.appTime;
							app.Rate = fApp.AppliedRate;
							app.rotationID = rot.ID;
							app.rotYearID = rot_item.ID;
							app.Season = fApp.Season;
							app.SeasonCode = fApp.SeasonCode;
							app.SourceClass = Lists.Data.NutrientClassStr[1];
							app.sourceID = fApp.sourceID;
							app.sourceName = fApp.sourceName;
							app.SpreadMethod = fApp.Incorp;
							AddToList(app, true);
						}
					}
				}
			} catch(Exception e)
			{
				// Rows already passed to AddToList before the exception are not removed here. The
				// caller only sees false, and the message goes to the log.
				vRet = false;
				Syslog.Log.WriteEntry(e.Message, "DAL::UpdateData CreateRotation()", Syslog.Log.Error);
			}
			return vRet;
		}
		/// <summary>
		/// Copies crop years startYear through lastYear to consecutive years beginning at
		/// copyToYear, then saves. When copyApps has exactly three flags, it also copies manure,
		/// fertilizer and lime applications, replacing the applications already in each target
		/// year. The return value covers only the crop-year copy.
		/// </summary>
		public bool CopyCropYears(Fields field, int startYear, int lastYear, int copyToYear, List<bool> copyApps)
		{
			bool vRet = false;
			List<CropYears> cropYears = GetData.Data.getCropYears(field.farmID, field.ID, startYear, lastYear);
			int counter = 0;
			int copyYear = copyToYear;
			Guid farmID = ValidateFarmID(field.farmID, typeof(Fields));
			if (!farmID.Equals(field.farmID))
			{
				Syslog.Log.WriteEntry("Invalid farmID in field: '" + field.Name + "'", "CopyCropYears()", Syslog.Log.Warning);
				field.farmID = farmID;
			}
			foreach (CropYears year in cropYears)
			{
				// copyYear advances once per source year, so the years 2018, 2019 and 2020 copied
				// to 2030 land on 2030, 2031 and 2032.
				counter += CopyCropYearToYear(year, copyYear++, false);
			}
			SaveToDatabase(false);
			// The counts returned by CopyCropYearToYear are summed and compared with the size of
			// the range. For 2018 to 2020, the counter must reach 3 for the result to be true.
			vRet = counter == lastYear - startYear + 1; // copied all years specified
				// copy applications if selected
			if (copyApps.Count.Equals(3))
			{ // 0 = manure, 1 = fertilizer, 2 = lime
			  // copy crop year applications - manure
				copyYear = copyToYear;
				// copyYear was reset above and is advanced at the bottom of this loop, so it walks
				// the same target years as the crop-year copy.
				foreach (CropYears year in cropYears)
				{
					if (copyApps[0])
					{
						// The target year's existing manure applications are deleted before
						// copying, so repeating the copy replaces them instead of adding
						// duplicates.
						List<NutrientApps> apps = GetData.Data.getNutrientApps(field.farmID, field.ID, copyYear);
						RemoveData.Data.DeleteFromList(apps);
						apps = GetData.Data.getNutrientApps(field.farmID, field.ID, year.CropYear);
						foreach (NutrientApps app in apps)
						{
							NutrientSources src = GetData.Data.getNutrientSource(field.farmID, app.sourceID);
							BiosolidSources bioSrc = GetData.Data.getBiosolidSource(field.farmID, src.ID);
							// copy source
							NutrientSources source = GetData.Data.getNutrientSource(field.farmID, app.sourceName, copyYear);
							BiosolidSources bioSource = source == null ? null : GetData.Data.getBiosolidSource(field.farmID, source.ID);
							// A nutrient source with the same name that already exists in the
							// target year is reused. Otherwise the original source is cloned with
							// a new ID and the target crop year.
							if (source == null || source.ID.Equals(Guid.Empty))
							{
								source = new NutrientSources();
								src.CopyTo(Guid.Empty, source);
								source.ID = Guid.NewGuid();
								source.CropYear = copyYear;
								AddToList(source, false);
							}
							// A biosolid record is cloned only when the original source has one
							// and the target source does not. The clone is linked through sourceID
							// to the target nutrient source.
							if (bioSrc != null)
							{
								if (!bioSrc.ID.Equals(Guid.Empty))
								{
									if (bioSource == null || bioSource.ID.Equals(Guid.Empty))
									{
										bioSource = new BiosolidSources();
										bioSrc.CopyTo(Guid.Empty, bioSource);
										bioSource.ID = Guid.NewGuid();
										bioSource.CropYear = copyYear;
										bioSource.sourceID = source.ID;
										AddToList(bioSource, false);
									}
								}
							}
							// copy app
							NutrientApps newApp = new NutrientApps();
							// After CopyTo, the copied application gets a new ID, the target year
							// and the target source, and IsActual is cleared. Spreadable acres are
							// then reset from the field's defaults through the ref parameter.
							app.CopyTo(Guid.Empty, newApp);
							newApp.ID = Guid.NewGuid();
							newApp.CropYear = copyYear;
							newApp.sourceID = source.ID;
							newApp.IsActual = false;
							GetData.Data.getDefaultSpreadableAcres(field, ref newApp);
							AddToList(newApp, false);
						}
					}
					if (copyApps[1])
					{ // copy fertilizer applications
						List<FertilizerApps> apps = GetData.Data.getFertilizerApps(field.farmID, field.ID, copyYear);
						// The fertilizer branch deletes the target year's applications only when
						// there are some. The manure and lime branches call DeleteFromList
						// unconditionally.
						if (apps.Count > 0)
						{
							RemoveData.Data.DeleteFromList(apps);
						}
						apps = GetData.Data.getFertilizerApps(field.farmID, field.ID, year.CropYear);
						foreach (FertilizerApps app in apps)
						{
							FertilizerSources src = GetData.Data.getFertilizerSource(field.farmID, app.sourceID);
							// copy source
							FertilizerSources source = GetData.Data.getFertilizerSource(field.farmID, app.sourceName, copyYear);
							if (source == null || source.ID.Equals(Guid.Empty))
							{
								source = new FertilizerSources();
								src.CopyTo(Guid.Empty, source);
								source.ID = Guid.NewGuid();
								source.CropYear = copyYear;
								AddToList(source, false);
							}
							// copy app
							FertilizerApps newApp = new FertilizerApps();
							app.CopyTo(Guid.Empty, newApp);
							newApp.ID = Guid.NewGuid();
							newApp.CropYear = copyYear;
							newApp.sourceID = source.ID;
							newApp.IsActual = false;
							GetData.Data.getDefaultSpreadableAcres(field, ref newApp);
							AddToList(newApp, false);
						}
					}
					if (copyApps[2])
					{ // copy lime applications
						// Lime applications are copied like manure and fertilizer, except that
						// spreadable acres are not reset from the field defaults.
						List<LimeApps> apps = GetData.Data.getLimeApplications(field.farmID, field.ID, copyYear);
						RemoveData.Data.DeleteFromList(apps);
						apps = GetData.Data.getLimeApplications(field.farmID, field.ID, year.CropYear);
						foreach (LimeApps app in apps)
						{
							LimeSources src = GetData.Data.getLimeSource(field.farmID, app.sourceID);
							// copy source
							LimeSources source = GetData.Data.getLimeSource(field.farmID, app.sourceName, copyYear);
							if (source == null || source.ID.Equals(Guid.Empty))
							{
								source = new LimeSources();
								src.CopyTo(Guid.Empty, source);
								source.ID = Guid.NewGuid();
								source.CropYear = copyYear;
								AddToList(source, false);
							}
							// copy app
							LimeApps newApp = new LimeApps();
							app.CopyTo(Guid.Empty, newApp);
							newApp.ID = Guid.NewGuid();
							newApp.CropYear = copyYear;
							newApp.sourceID = source.ID;
							newApp.IsActual = false;
							AddToList(newApp, false);
						}
					}
					++copyYear;
				}
				// This second save is needed because the save above ran before any application or
				// source copies were added.
				SaveToDatabase(false);
			}
			return vRet;
		}
		/// <summary>
		/// Places a stored rotation into a field's crop years at insertBeforeYear. With overwrite
		/// false, existing years from insertBeforeYear on are shifted later by the rotation's
		/// length, together with their applications and sources, and model results in that span are
		/// deleted. In both modes the field plan is reset, UpdateRotation applies the rotation and
		/// the crop years are validated.
		/// </summary>
		public bool InsertRotation(Fields field, int rotStartYear, int rotLength, int insertBeforeYear, bool overwrite, Rotations rot)
		{
			Const.UpdateRotationMode insMode;
			if (overwrite)
			{ // this rotation replaces existing data
				insMode = Const.UpdateRotationMode.REPLACE;
			}
			else
			{ // existing crop years are pushed to the right
				insMode = Const.UpdateRotationMode.INSERT;
			}
			bool insert = !overwrite;
			bool vRetVal = false;
			int minCropYears, maxCropYears;
			GetData.Data.getMinMaxCropYears(field.farmID, field.ID, out minCropYears, out maxCropYears);
			List<RotationData> rotData = GetData.Data.getRotationDataList(field.farmID, rot.ID);
			// The number of years shifted is the count of RotationData rows stored for the
			// rotation, not the rotLength argument.
			int rotYears = rotData.Count;
			if (overwrite)
			{ // this rotation replaces existing data
				// For overwrite, inserting 4 years before 2022 with a last crop year of 2024 gives
				// Math.Max(2025, 2024) = 2025.
				maxCropYears = Math.Max(insertBeforeYear + rotYears - 1, maxCropYears);
			}
			else
			{ // existing crop years are pushed to the right
				// For insert, every later year moves right, so a last year of 2024 with 4 rotation
				// years becomes 2028. This widened bound is used for the application and
				// model-result queries below.
				maxCropYears += rotData.Count;
			}

			// this procedure assumes the use of a rotation plan that describes the rotation to be inserted for rotation length and start year
			// if 'overwrite' is true then copy all crops and applications into the new rotation and overwrite any that are there
			// if 'overwrite' is false then push the existing crop years to the right (insert)
			// insert: move fertilizer and manure applications and concentration factors to match new rotation
			// insert: clear model results from the insert year on

			if (insert)
			{ // this rotation moves other data to the right side
				// copy crop years
				List<CropYears> cropYears = GetData.Data.getCropYears(field.farmID, field.ID, insertBeforeYear, 2099);
				List<CropYears> overWrittenCropYears = new List<CropYears>();
				foreach (CropYears cropYear in cropYears)
				{
					if (overwrite)
					{
						overWrittenCropYears.Add(cropYear);
					}
					else
					{
						// Each crop year from insertBeforeYear through 2099 moves later by the
						// rotation length. With a 3-year rotation, 2022 becomes 2025.
						cropYear.CropYear += rotYears;
					}
				}
				RemoveData.Data.DeleteFromList(overWrittenCropYears);
				// The shifted crop years are saved before the application queries run.
				DataAccess.Data.Save(false);

				// copy fertilizer apps
				List<FertilizerApps> fertApps = GetData.Data.getFertilizerApps(field.farmID, field.ID, insertBeforeYear, maxCropYears);
				// The application list is read once before the loop, so each application fetched
				// moves exactly once, even when its new year falls inside the queried range.
				foreach (FertilizerApps fertApp in fertApps)
				{
					FertilizerSources fertSource = GetData.Data.getFertilizerSource(fertApp.farmID, fertApp.sourceID);
					// Applications whose source cannot be found are deleted instead of moved.
					if (fertSource == null || fertSource.ID.Equals(Guid.Empty))
					{
						RemoveData.Data.DeleteFromList(fertApp);
						continue;
					}
					// The application's new year is its old year plus the rotation length. The
					// source for that year is looked up by name and reused if present, or
					// otherwise cloned from the current source.
					int newCropYear = fertApp.CropYear + rotYears;
					FertilizerSources newFertSource = GetData.Data.getFertilizerSource(fertApp.farmID, newCropYear, fertApp.sourceName);
					if (newFertSource == null || newFertSource.ID.Equals(Guid.Empty))
					{
						newFertSource = new FertilizerSources();
						fertSource.CopyTo(Guid.Empty, newFertSource);
						newFertSource.ID = Guid.NewGuid();
						newFertSource.CropYear = newCropYear;
						AddToList(newFertSource, false);
					}
					else
					{ // source already exists - update the year
						newFertSource.CropYear = newCropYear;
					}
					fertApp.sourceID = newFertSource.ID;
					fertApp.CropYear = newFertSource.CropYear;
				}
				DataAccess.Data.Save(false);

				// copy nutrient apps
				List<NutrientApps> nutApps = GetData.Data.getNutrientApps(field.farmID, field.ID, insertBeforeYear, maxCropYears);
				foreach (NutrientApps nutApp in nutApps)
				{
					NutrientSources nutSource = GetData.Data.getNutrientSource(nutApp.farmID, nutApp.sourceID);
					if (nutSource == null || nutSource.ID.Equals(Guid.Empty))
					{
						RemoveData.Data.DeleteFromList(nutApp);
						continue;
					}
					int newCropYear = nutApp.CropYear + rotYears;
					NutrientSources newNutSource = GetData.Data.getNutrientSource(nutApp.farmID, nutApp.sourceName, newCropYear);
					if (newNutSource == null || newNutSource.ID.Equals(Guid.Empty))
					{
						newNutSource = new NutrientSources();
						nutSource.CopyTo(Guid.Empty, newNutSource);
						newNutSource.ID = Guid.NewGuid();
						newNutSource.CropYear = newCropYear;
						AddToList(newNutSource, false);
					}
					else
					{ // source already exists - update the year
						newNutSource.CropYear = newCropYear;
					}
					nutApp.sourceID = newNutSource.ID;
					nutApp.CropYear = newNutSource.CropYear;
					// copy biosolids sources
					BiosolidSources bioSource = GetData.Data.getBiosolidSource(nutApp.farmID, nutSource.ID);
					// A biosolid record is cloned for the new nutrient source only when none
					// already exists with the same name, type and year. The continue skips only
					// this cloning, because the application has already been re-pointed and moved.
					if (bioSource != null && !bioSource.ID.Equals(Guid.Empty))
					{
						BiosolidSources newBioSource = GetData.Data.getBiosolidSource(newNutSource.nutrientName, newNutSource.nutrientType, newNutSource.CropYear);
						if (newBioSource != null && newBioSource.ID != Guid.Empty)
						{ // already added this biosolids source - continue
							continue;
						}
						newBioSource = new BiosolidSources();
						bioSource.CopyTo(Guid.Empty, newBioSource);
						newBioSource.ID = Guid.NewGuid();
						newBioSource.sourceID = newNutSource.ID;
						newBioSource.CropYear = newNutSource.CropYear;
						AddToList(newBioSource, false);
					}
				}
				DataAccess.Data.Save(false);

				// copy lime apps
				List<LimeApps> limeApps = GetData.Data.getLimeApps(field.farmID, field.ID, insertBeforeYear, maxCropYears);
				foreach (LimeApps limeApp in limeApps)
				{
					LimeSources limeSource = GetData.Data.getLimeSource(limeApp.farmID, limeApp.sourceID);
					if (limeSource == null || limeSource.ID.Equals(Guid.Empty))
					{
						RemoveData.Data.DeleteFromList(limeApp);
						continue;
					}
					int newCropYear = limeApp.CropYear + rotYears;
					LimeSources newLimeSource = GetData.Data.getLimeSource(limeApp.farmID, newCropYear, limeApp.sourceName);
					if (newLimeSource == null || newLimeSource.ID.Equals(Guid.Empty))
					{
						newLimeSource = new LimeSources();
						limeSource.CopyTo(Guid.Empty, newLimeSource);
						newLimeSource.ID = Guid.NewGuid();
						newLimeSource.CropYear = newCropYear;
						AddToList(newLimeSource, false);
					}
					else
					{ // source already exists - update the year
						newLimeSource.CropYear = newCropYear;
					}
					limeApp.sourceID = newLimeSource.ID;
					limeApp.CropYear = newLimeSource.CropYear;
				}
				DataAccess.Data.Save(false);

				// clear model results where CY >= insertBeforeYear
				DataAccess.Data.Save(false);
				// Model results from insertBeforeYear to the widened last year are deleted for all
				// six result kinds, since they no longer match the shifted years.
				DataAccess.Data.Delete(GetData.Data.getModelResultsLR(field.farmID, field.ID, insertBeforeYear, maxCropYears));
				DataAccess.Data.Delete(GetData.Data.getModelResultsNM(field.farmID, field.ID, insertBeforeYear, maxCropYears));
				DataAccess.Data.Delete(GetData.Data.getModelResultsPI(field.farmID, field.ID, insertBeforeYear, maxCropYears));
				DataAccess.Data.Delete(GetData.Data.getModelResultsR2(field.farmID, field.ID, insertBeforeYear, maxCropYears));
				DataAccess.Data.Delete(GetData.Data.getModelResultsR2PTrade(field.farmID, field.ID, insertBeforeYear, maxCropYears));
				DataAccess.Data.Delete(GetData.Data.getModelResultsCompliance(field.farmID, field.ID, insertBeforeYear, maxCropYears));
				DataAccess.Data.Save(false);
			}
			// set field plan period to match rotation
			FieldPlans fPlan = GetData.Data.getFieldPlans(field.farmID, field.ID);
			// The plan is first set to the requested period so that UpdateRotation sees it. The
			// P-balance length is capped at 4, so a 6-year rotation gives 4 and a 3-year rotation
			// gives 3.
			fPlan.StartYear = rotStartYear;
			fPlan.RotationLength = rotLength;
			fPlan.PBalStartYear = rotStartYear;
			fPlan.PBalRotationLength = Math.Min(4, fPlan.RotationLength);
			DataAccess.Data.Save(false);

			// now update crop years to match rotation
			List<Fields> listFields = new List<Fields>();
			listFields.Add(field);
			// UpdateRotation receives a one-field list and the mode chosen from overwrite.
			UpdateRotation(listFields, rot.Name, insertBeforeYear, insMode);

			// check that all data are within the system period - delete if not
			GetData.Data.getMinMaxCropYears(field.farmID, field.ID, out minCropYears, out maxCropYears);
			// The plan's end year is clipped to the field's last crop year after the update. For
			// example, start 2020 and length 6 end in 2025; with a last crop year of 2023, the
			// length becomes 6 - 2 = 4. When planEndYear equals the last year, nothing is
			// subtracted.
			int planEndYear = rotStartYear + rotLength - 1;
			if (planEndYear >= maxCropYears)
			{
				rotLength -= planEndYear - maxCropYears;
			}
			fPlan = GetData.Data.getFieldPlans(field.farmID, field.ID);
			fPlan.StartYear = rotStartYear;
			fPlan.RotationLength = rotLength;
			fPlan.PBalStartYear = rotStartYear;
			fPlan.PBalRotationLength = Math.Min(4, fPlan.RotationLength);
			DataAccess.Data.Save(false);
			// ValidateCropYears runs last, after the plan has been saved with the clipped length.
			RepairDatabase repairDB = new RepairDatabase();
			repairDB.ValidateCropYears(field, false);
			return vRetVal;
		}
		/// <summary>
		/// sets field crop year information to match the specified rotation
		/// </summary>
		/// <param name="rotation"></param>
		/// <param name="updateList"></param>
		/// <param name="code"></param>
		/// <returns></returns>
		public List<string> UpdateRotation(Rotations rotation, List<TUpdateRotation> updateList, Const.UpdateRotationMode code)
		{
			// Failures are reported as messages in the returned list, not as exceptions. A valid
			// rotation with an empty updateList returns an empty list.
			List<string> listMsg = new List<string>(); // list of status messages
			if (rotation == null || rotation.ID.Equals(Guid.Empty))
			{ // they forgot to give us a rotation name
				if (rotation == null)
				{
					listMsg.Add("FAILURE: Rotation is null");
				}
				else
				{
					listMsg.Add("FAILURE: Rotation not found '" + rotation.Name + "'");
				}
				return listMsg;
			}
			// The rotation's data rows are read once and shared by every item in updateList.
			List<RotationData> rotDataList = GetData.Data.getRotationDataList(rotation.farmID, rotation.ID);
			if (rotDataList == null || rotDataList.Count.Equals(0))
			{
				listMsg.Add("FAILURE: Rotation data not found for '" + rotation.Name + "'");
				return listMsg;
			}
			List<string> temp = new List<string>();
			foreach (TUpdateRotation item in updateList)
			{
				// Each item is handled by the overload that takes the row list, and its messages
				// are appended in the order of updateList.
				temp = UpdateRotation(rotDataList, item, code);
				listMsg.AddRange(temp);
			}
			return listMsg;
		}
		#endregion
	}
}

using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;

using SnapPlus.DejaDAL;
using SnapPlus;
using static SnapPlus.Logging.Syslog;
using SnapPlusV2.Dialogs;
using SnapPlus.Utility;
using static SnapPlus.Utility.Parsers;

#pragma warning disable 1591

namespace SnapPlusV2.CropRotations
{
	public partial class RotationWizardDlg : Form
	{
		/// <summary>
		/// Fills empty crop years after endRot up to the field's last recorded crop year by
		/// repeating the rotation in dataList. Returns the sum of AddGapYearInRotation's results
		/// for those gap years, or 0 when there are no later years or the year after the rotation
		/// already has a crop.
		/// </summary>
		private int AddPostYearsForRotation(Fields theField, FieldPlans thePlan, int startRot, int endRot, int yearInRot, List<RotationData> dataList, out bool addedCropYear)
		{
			int rotation = 0;
			addedCropYear = false;

			List<CropYears> cropYears = SnapPlus.DataAccess.Data.CropYearsList.ToList().FindAll(yy => yy.fieldID.Equals(theField.ID) && yy.CropYear > endRot).OrderBy(o => o.CropYear).ToList();
			int max = cropYears.Count;

			// Without later crop years for this field there is nothing to fill, and indexing
			// cropYears[max - 1] below would fail.
			if (cropYears.Count.Equals(0)) return rotation;

			// Need to add these crops if another entry does not exists!
			CropYears cropYear = cropYears.Find(yy => yy.CropYear.Equals(endRot + 1));
			// Later years are filled only when the year straight after the rotation is missing or
			// has no crop. A named crop there means nothing further is added, even if later years
			// are empty.
			if (cropYear is CropYears && !cropYear.CropName.isEmptyOrNone())
				return rotation;

			int start = endRot + 1;
			int end = cropYears[max - 1].CropYear;
			int rotLength = dataList.Count;
			// Rotation years are 1-based, so yearInRot 1 maps to index 0. Adding rotLength - 1
			// leaves rotYear one step behind, so the first pass of the loop lands back on
			// yearInRot - 1 for endRot + 1 after the increment and modulo. Example: rotLength 3,
			// yearInRot 2 gives 1 + 2 = 3, and the first pass gives 4 % 3 = 1.
			int rotYear = (yearInRot - 1);
			rotYear += (rotLength - 1);

			// The rotation index advances every year, filled or not, so years that already have a
			// crop still keep the cycle aligned.
			for (int i = start; i <= end; i++)
			{
				rotYear++;
				rotYear %= rotLength;

				cropYear = cropYears.Find(yy => yy.CropYear.Equals(i));

				if (cropYear is null || cropYear.CropName.isEmptyOrNone())
				{
					rotation += this.AddGapYearInRotation(theField, thePlan, i, rotYear, dataList, ref cropYear, out bool addedThisYear);
					addedCropYear |= addedThisYear;
				}
			}

			return rotation;
		}

		/// <summary>
		/// New method that processes the rotation data and adds it to the field.
		/// </summary>
		/// <param name="theField">The field the rotation was applied to.</param>
		/// <param name="thePlans">The field plan that the rotation was applied to.</param>
		/// <param name="numberOfRotation">The number of rotations.</param>
		/// <param name="startYear">The starting year of the rotation.</param>
		/// <param name="yearInRotation">The particular year within the rotation the starting year started.</param>
		/// <param name="fldApps">Number of field applications.</param>
		/// <param name="fldCount">Counter for the number of field applications processed.</param>
		/// <param name="isNotified">Flag for if the user has been notified that a fertilizer source has been added to the DB.</param>
		/// <param name="manureSourceList">List of manure sources.</param>
		/// <param name="manureApps">List of manure applications.</param>
		/// <param name="fertSourceList">List of fertilizer sources.</param>
		/// <param name="fertilizerApps">List of fertilizer applications.</param>
		/// <returns>A boolean where TRUE means the processing was done with no errors.</returns>
		private bool ProcessRotationData(Fields theField, FieldPlans thePlans,
										 int numberOfRotation, int startYear, int yearInRotation,
										 ref int fldApps, ref int fldCount, ref bool isNotified,
										 ref List<NutrientSources> manureSourceList,
										 ref List<NutrientApps> manureApps,
										 ref List<SnapPlus.DejaDAL.FertilizerSources> fertSourceList,
										 ref List<FertilizerApps> fertilizerApps)
		{
			BiosolidSources biosource = null;
			bool resComplete = true; // The results of this processing. 
			string thisMethodName = "ProcessRotationData";

			List<TInputsOutPutsAddStep4> Step4Results = addCropStep4.getResults();

			foreach (var item in Step4Results)
			{
				int rotAppCropYear = 0;

				fldApps++;

				// Let's add these to the field
				rotAppCropYear = getRotationCropYear(startYear, numberOfRotation, thePlans.RotationLength, yearInRotation, item.RotYear);
				SnapPlusV2.Events.CropRotationYearChangedEventArgs myCropRotationArgs =
					new SnapPlusV2.Events.CropRotationYearChangedEventArgs(thePlans.fieldID, rotAppCropYear);
				rotationChanges.CropRotationYearArgs.Add(myCropRotationArgs);

				if (item.SourceClass.Contains("Fert"))
				{
					// #########  Fertilizer Data  ######################
					var fname = SnapPlus.GetData.Data.getFertilizerName(this.FarmID, item.SourceName);
					FertilizerSources thisFert = SnapPlus.GetData.Data.getFertilizerSource(this.FarmID, item.SourceName, rotAppCropYear);
					// An empty ID means there is no source for this crop year, so one has to be
					// built from shared data or copied from the farm's last source.
					bool clone = thisFert.ID.Equals(Guid.Empty);
					SnapPlus.SharedDAL.FertilizerSources sharedFert = SnapPlus.GetShared.Data.getFertilizerSource(item.SourceName);

					// Add missing info from shared database
					if (sharedFert is SnapPlus.SharedDAL.FertilizerSources && !sharedFert.ID.Equals(Guid.Empty)
						&& clone && !sharedFert.IsDirty)
					{
						if (fname is null || fname.ID.Equals(Guid.Empty))
						{
							fname = new SnapPlus.DejaDAL.FertilizerNames()
							{
								farmID = this.FarmID,
								Name = item.SourceName
							};
							
							try { SnapPlus.UpdateData.Data.AddToList(fname, false); }
							catch (Exception ex)
							{
								ErrorList.Add(" - Fertilizer Names (" + fldCount.ToString() + ") Failure.");
								Log.WriteEntry(ex.Message, ErrorList[ErrorList.Count - 1], Log.Error);
								resComplete = false;
							}
						}

						// A fresh ID keeps the later empty-ID test from skipping a source built
						// from shared data.
						thisFert.ID = Guid.NewGuid();
						thisFert.farmID = this.FarmID;
						thisFert.fertilizerID = fname.ID;
						thisFert.fertilizerName = fname.Name;
						
						thisFert = SnapPlus.GetShared.Data.GetSharedSourceAnalysis(thisFert, sharedFert);
					}
					else if (clone) // Do the business !
					{
						// Grab the last one in the field
						thisFert = SnapPlus.GetData.Data.getLastFertilizerSource(this.FarmID, item.SourceName, int.MaxValue);
					}

					// Skips the item when no source could be found or built, so no application is
					// created for it.
					if (thisFert.ID.Equals(Guid.Empty)) continue;

					// Are we cloning ?
					if (clone)
					{
						if (fname is null || fname.ID.Equals(Guid.Empty))
						{
							fname = new SnapPlus.DejaDAL.FertilizerNames()
							{
								farmID = this.FarmID,
								Name = item.SourceName
							};

							try { SnapPlus.UpdateData.Data.AddToList(fname, false); }
							catch (Exception ex)
							{
								ErrorList.Add(" - Fertilizer Names (" + fldCount.ToString() + ") Failure.");
								Log.WriteEntry(ex.Message, ErrorList[ErrorList.Count - 1], Log.Error);
								resComplete = false;
							}
						}

						SnapPlus.DejaDAL.FertilizerSources copySource = new SnapPlus.DejaDAL.FertilizerSources();
						Classes.CopyTo(thisFert, copySource);
						copySource.ID = Guid.NewGuid();
						copySource.CropYear = rotAppCropYear;
						// fname is read here in every cloning path. Its ID and name are stamped on
						// the copy for this crop year.
						copySource.fertilizerID = fname.ID;
						copySource.fertilizerName = fname.Name;
						
						try
						{
							SnapPlus.UpdateData.Data.AddToList(copySource, false);
							thisFert = copySource;
						}
						catch (Exception ex)
						{
							ErrorList.Add(" - Fertilizer sources (" + fldCount.ToString() + ") Failure.");
							Log.WriteEntry(ex.Message, ErrorList[ErrorList.Count - 1], Log.Error);
							resComplete = false;
						}

						// The user is told only once across all fields and items, because
						// isNotified is passed by reference.
						if (!isNotified)
						{
							isNotified = true;
							var message = $"Fertilizer source added: '{copySource.fertilizerName}' to {copySource.CropYear}";
							Log.WriteEntry(message, thisMethodName, Log.Info);
							TopMostMessageBox.Show(this.Location, message);
						}
					}

					// Check for the same fertilizer already added for this next crop as returns is added to DB above
					bool inList = false;
					// One entry per fertilizer name. A name already in the list keeps its first
					// source, even if that source belongs to another crop year.
					foreach (var fs in fertSourceList)
						if (fs.fertilizerName.Equals(thisFert.fertilizerName)) inList = true;
					if (!inList)
						fertSourceList.Add(thisFert);

					string etc = item.Season;
					int season = SnapPlus.Utility.Lists.Data.GetSeasonCode(false, ref etc);
					// An AcresCode of -1 is stored as 0 before the application is built.
					if (item.AcresCode.Equals(-1)) item.AcresCode = 0;
					FertilizerApps thisApp = SnapPlus.GetData.Data.createApplication(theField, thisFert, item.Rate, season, item.SpreadMethod, item.AcresCode, item.AppTime, item.AppNotes);
					fertilizerApps.Add(thisApp);
					myCropRotationArgs.NutrientApp = true;
				}
				else // #########  Manure Data  ######################
				{
					// #########  NutrientNames ######################
					var nname = SnapPlus.GetData.Data.getNutrientName(this.FarmID, item.SourceName);

					// #########  Manure Source ######################
					NutrientSources src = SnapPlus.GetData.Data.getNutrientSource(this.FarmID, item.SourceName, rotAppCropYear);
					// A null source is treated like a missing one so that cloning is tried.
					bool clone = src is null ? true : src.ID.Equals(Guid.Empty);

					// Do the business !
					if (clone)
					{
						// Grab the last one in the field
						src = SnapPlus.GetData.Data.getLastNutrientSource(this.FarmID, item.SourceName, Int32.MaxValue);
					}

					if ((src is null) || src.ID.Equals(Guid.Empty)) continue;

					if (clone)
					{
						// Work out if we are adding a nutrient name
						if (nname is null || nname.ID.Equals(Guid.Empty))
						{
							nname = new SnapPlus.DejaDAL.NutrientNames()
							{
								farmID = this.FarmID,
								Name = item.SourceName
							};
							try
							{
								SnapPlus.UpdateData.Data.AddToList(nname, false);
							}
							catch (Exception ex)
							{
								ErrorList.Add(" - Manure Names (" + fldCount.ToString() + ") Failure.");
								resComplete = false;
								Log.WriteEntry(ex.Message, ErrorList[ErrorList.Count - 1], Log.Error);
								resComplete = false;
							}
						}

						SnapPlus.DejaDAL.NutrientSources copySource = new SnapPlus.DejaDAL.NutrientSources();
						Classes.CopyTo(src, copySource);
						copySource.ID = Guid.NewGuid();
						copySource.CropYear = rotAppCropYear;
						// nname is read here in every cloning path. If the name lookup failed and
						// no name was created, this line is reached with nname null.
						copySource.nutrientID = nname.ID;
						copySource.nutrientName = nname.Name;

						try
						{
							SnapPlus.UpdateData.Data.AddToList(copySource, false);
							src = copySource;
						}
						catch (Exception ex)
						{
							ErrorList.Add(" - Manure Sources (" + fldCount.ToString() + ") Failure.");
							Log.WriteEntry(ex.Message, ErrorList[ErrorList.Count - 1], Log.Error);
							resComplete = false;
						}
					}

					// Record the nutrient in the list
					// Check for the same source isn't added for this additional crop in which case source is recorded from above
					if (manureSourceList.FindIndex(s => s.nutrientName.Equals(src.nutrientName)) < 0)
					{
						manureSourceList.Add(src);
					}

					// ##########  NutrientApps ########################
					// get season - Is the manure source a grazing manure ???
					bool grazingManure = SnapPlus.Utility.Lists.Data.ManureGrazingGroups.ContainsKey(src.nutrientType);
					string season = item.Season;
					int seasonCode = SnapPlus.Utility.Lists.Data.GetSeasonCode(grazingManure, ref season);

					// Create one
					NutrientApps onApp = SnapPlus.GetData.Data.createApplication(theField, src, item.Rate, seasonCode, item.SpreadMethod, item.AppTime, item.AppNotes, item.AcresCode, out biosource);

					if (onApp is null)
					{
						// Returns straight away and ends the whole loop. Applications already
						// added to the lists stay there.
						return false;
					}

					// Add the application to the list - for future use as we do generate the CROP output
					manureApps.Add(onApp);

					// biosource is passed by reference into createApplication, so it may carry a
					// value set on an earlier item.
					if (biosource != null)
						SnapPlus.UpdateData.Data.AddToList(biosource, false);

					myCropRotationArgs.NutrientApp = true;
					myCropRotationArgs.ManureApp = true;
				} // end else for manure sources and applications
			} // end of the foreach loop
			// Returns false if any add failed, even though later items were still processed.
			return resComplete;
		}
	}
}

/*
 * Saves the nutrient balance, lime and compliance model results, and runs the erosion model for a
 * farm's fields. Each save method first refreshes the shared Results list through getResults and
 * hands one per-model list to a model manager. It then updates the matching FieldPlans rows,
 * clearing one InvalidModel bit per model, and writes FieldPlans with SaveToDatabase. The erosion
 * path sets the shared ErosionRunType and runs an ErosionModelManager only on fields it reports as
 * invalid, serially or in several processes. It then adds results rebuilt from stored records for
 * every other field, and may briefly change the shared distributedRun flag.
 */
using static SnapPlus.GetData;
using static SnapPlus.Logging.Syslog;
using SnapPlus.Utility;
using System.Diagnostics;
using Syslog = SnapPlus.Logging.Syslog;

namespace SnapPlus.Models
{
	using DejaDAL;
	using System;
	using System.Collections.Generic;
	using System.Linq;

	/// <summary>
	/// The RunModels class functions are independent of the main form
	/// </summary>
	public partial class RunModels : AbstractSnapPlusModel
	{
		#region Private functions that save model results
		/// <summary>
		/// Save the NutBal results
		/// </summary>
		/// <returns>true if the save was successful</returns>
		private bool saveResultsNutBal()
		{
			// Starts true and is only cleared by a failure, so an error in either stage sticks
			// through the later &= step.
			bool result = true;
			string moduleName = "RunModels:: saveResultsNutBal()";
			try
			{
				// Save the NutBal results First
				this.Results = this.getResults("saveResultsNutBal", this.Results);
				// Each ModelsResult gives one NutBalResults entry, so the manager gets one list
				// per farm and field.
				result = new NutBalModelManager().SaveModelResults(this.Results.Select(item => item.NutBalResults).ToList());
			}
			catch (Exception ex)
			{
				result = false;
				Syslog.Log.WriteEntry("Problem saving NutBal (1) model results.\r\n" + ex.Message, moduleName, Syslog.Log.Error);
			}
			try
			{
				FieldPlans fieldPlan;
				// Loops over every result, including ones whose model save above failed, so
				// field-plan totals are still refreshed.
				foreach (ModelsResult result2 in Results)
				{
					if (result2 == null)
					{
						continue;
					}
					fieldPlan = Data.getFieldPlans(result2.FarmID, result2.FieldID);
					if (fieldPlan == null)
					{
						continue;
					}

					Farms f = Data.getFarmByID(fieldPlan.farmID);
					int firstYear = fieldPlan.StartYear;
					// The rotation covers StartYear through StartYear + RotationLength - 1, for
					// example StartYear 2020 and length 4 give years 2020 to 2023.
					int lastYear = fieldPlan.StartYear + fieldPlan.RotationLength - 1;
					if (result2.NutBalResults == null || result2.NutBalResults.Count <= 0)
					{
						continue;
					}

					// Dropping null entries here keeps the year filters and sums below from
					// reading r.Input or r.Params on a null.
					result2.NutBalResults = result2.NutBalResults.FindAll(r => r != null);

					// A failure here only skips this field's totals: it is logged, the loop goes
					// on and the database save below still runs.
					try
					{
						List<SnapPlusModelResult<NutBalInputParams, NutBalResultParams>> rotList = result2.NutBalResults.FindAll(r => firstYear <= r.Input.Year && r.Input.Year <= lastYear);
						// When the farm is null or not CAFO, the plain rotation window in the else
						// branch is used.
						if (f != null  &&  f.IsCafo)
						{
							List<SnapPlusModelResult<NutBalInputParams, NutBalResultParams>> rotList2 = rotList;
							// For CAFO fields that pass IsCafoSTP100 and have manure, the balance
							// and removal sums use the PBal window instead of the rotation window.
							if (CheckData.Data.IsCafoSTP100(fieldPlan) && CheckData.Data.HasManure(fieldPlan))
							{
								int firstCheckYear = fieldPlan.PBalStartYear;
								int lastCheckYear = fieldPlan.PBalStartYear + fieldPlan.PBalRotationLength - 1;
								rotList2 = result2.NutBalResults.FindAll(r => r != null && firstCheckYear <= r.Input.Year && r.Input.Year <= lastCheckYear);
							}
							// The P2O5 target is half the summed P2O5 crop removal when SoilTestP
							// is above 100, otherwise 0. For example, a removal sum of 200 gives
							// 100.
							fieldPlan.BalTargetP2O5 = ((fieldPlan.SoilTestP > 100.0) ? (rotList2.Sum((SnapPlusModelResult<NutBalInputParams, NutBalResultParams> nutBal) => nutBal.Params.CropRemovalP2O5) / 2.0) : 0.0 );
							fieldPlan.BalK2O = rotList2.Sum((SnapPlusModelResult<NutBalInputParams, NutBalResultParams> nutBal) => nutBal.Params.BalK2O);
							fieldPlan.BalP2O5 = rotList2.Sum((SnapPlusModelResult<NutBalInputParams, NutBalResultParams> nutBal) => nutBal.Params.BalP2O5);
							fieldPlan.RemovalK2O = rotList2.Sum((SnapPlusModelResult<NutBalInputParams, NutBalResultParams> nutBal) => nutBal.Params.CropRemovalK2O);
							fieldPlan.RemovalP2O5 = rotList2.Sum((SnapPlusModelResult<NutBalInputParams, NutBalResultParams> nutBal) => nutBal.Params.CropRemovalP2O5);
						}
						else
						{
							// Outside CAFO the divisor is 4, so the same removal sum of 200 gives
							// a target of 50. A SoilTestP of exactly 100 still gives 0.
							fieldPlan.BalTargetP2O5 = ((fieldPlan.SoilTestP > 100.0) ? (rotList.Sum((SnapPlusModelResult<NutBalInputParams, NutBalResultParams> nutBal) => nutBal.Params.CropRemovalP2O5) / 4.0) : 0.0 );
							fieldPlan.BalK2O = rotList.Sum((SnapPlusModelResult<NutBalInputParams, NutBalResultParams> nutBal) => nutBal.Params.BalK2O);
							fieldPlan.BalP2O5 = rotList.Sum((SnapPlusModelResult<NutBalInputParams, NutBalResultParams> nutBal) => nutBal.Params.BalP2O5);
							fieldPlan.RemovalK2O = rotList.Sum((SnapPlusModelResult<NutBalInputParams, NutBalResultParams> nutBal) => nutBal.Params.CropRemovalK2O);
							fieldPlan.RemovalP2O5 = rotList.Sum((SnapPlusModelResult<NutBalInputParams, NutBalResultParams> nutBal) => nutBal.Params.CropRemovalP2O5);
						}
						// Manure and fertilizer credits always add over the rotation window, even
						// when the CAFO branch used the PBal window above.
						fieldPlan.ManureAppsK2O = rotList.Sum((SnapPlusModelResult<NutBalInputParams, NutBalResultParams> nutBal) => nutBal.Params.PlanManureCreditK2O);
						fieldPlan.ManureAppsP2O5 = rotList.Sum((SnapPlusModelResult<NutBalInputParams, NutBalResultParams> nutBal) => nutBal.Params.PlanManureCreditP2O5);
						fieldPlan.FertAppsK2O = rotList.Sum((SnapPlusModelResult<NutBalInputParams, NutBalResultParams> nutBal) => nutBal.Params.PlanFertCreditK2O);
						fieldPlan.FertAppsP2O5 = rotList.Sum((SnapPlusModelResult<NutBalInputParams, NutBalResultParams> nutBal) => nutBal.Params.PlanFertCreditP2O5);
						fieldPlan.RotCode = Data.getRotationCropAbbrev(fieldPlan.farmID, fieldPlan.fieldID);
						fieldPlan.TillageCode = Data.getRotationTillageAbbrev(fieldPlan.farmID, fieldPlan.fieldID);
						// -0x5 is ~0x4 in two's complement, so only bit 0x4 of InvalidModel is
						// cleared and the other bits stay as they were.
						fieldPlan.InvalidModel &= -0x5;
						fieldPlan.ModelUpdateDate = DateTime.Now.ToString();
					}
					catch (Exception ex)
					{
						Syslog.Log.WriteEntry("Problem computing rotational values: " + ex.Message, Syslog.Log.Error);
					}
				}
				// SaveToDatabase counts as success when it returns 0 or more; a negative return
				// makes the method return false.
				result &= (UpdateData.Data.SaveToDatabase(typeof(FieldPlans)) >= 0);
			}
			catch (Exception ex)
			{
				result = false;
				Syslog.Log.WriteEntry("Problem saving FieldPlans NutBal (2) results.\r\n" + ex.Message, moduleName, Syslog.Log.Error);
			}

			return result;
		}

		/// <summary>
		/// Save the LimeRec results
		/// </summary>
		/// <returns>true if the save was successful</returns>
		private bool saveResultsLimeRec()
		{
			// Declared outside the lambda, so every ForEach call reuses and overwrites this one
			// variable.
			FieldPlans fieldPlan;
			string moduleName = "RunModels::saveResultsLimeRec() ";
			bool result = true;
			try
			{
				// Save the Lime results First
				this.Results = this.getResults("saveResultsLimeRec", this.Results);
				// As in the NutBal save, the manager gets one LimeRecResults entry per
				// ModelsResult.
				result = new LimeRecModelManager().SaveModelResults(this.Results.Select(item => item.LimeRecResults).ToList());
			}
			catch(NullReferenceException)
			{
				// A NullReferenceException is only logged at level 3 and leaves result true, so
				// this case counts as success.
				Syslog.Log.WriteEntry("No LimeRec model results", 3);
			}
			catch(Exception ex)
			{
				result = false;
				Syslog.Log.WriteEntry("Problem saving LimeRec (1) model results." + ex.Message, "RunModels:: saveResultsLimeRec()", Syslog.Log.Error);
			}
			try
			{
				// A null item in Results would throw here and end up in the catch below, which
				// sets result to false.
				this.Results.ForEach(delegate (ModelsResult item)
				{
					fieldPlan = Data.getFieldPlans(item.FarmID, item.FieldID);
					if (fieldPlan != null)
					{
						// Same rotation window as in the NutBal save; it limits which crop years
						// supply soil test dates.
						int firstYear = fieldPlan.StartYear;
						int lastYear = fieldPlan.StartYear + fieldPlan.RotationLength - 1;

						if (item.LimeRecResults != null)
						{
							SoilTests selectedSoilTest = null;
							if (Data.getSoilTestCount() >= 0)
							{
								try
								{
									// Find the most recent SoilTest name.
									List<string> dates = Data.getCropYears(item.FarmID, item.FieldID, firstYear, lastYear)
																.Select(cy => cy.soilTestDate).ToList();

									if (dates != null || dates.Count > 0)
									{
										// List<string>.Sort compares the date strings as text, so
										// Last() is the greatest string. That is the latest date
										// only if the stored format sorts by time.
										dates.Sort();
										if (dates.Count > 0)
										{
											selectedSoilTest = Data.getSoilTestByDate(item.FarmID, item.FieldID, dates.Last());
										}
									}
								}
								catch (Exception e)
								{
									// A failed lookup only logs a warning, leaves selectedSoilTest
									// null and keeps the old soil test values on the plan.
									Syslog.Log.WriteEntry(e.Message, moduleName + "Saving SoilTests", Syslog.Log.Warning);
								}
							}

							if (selectedSoilTest != null)
							{
								// Only a soil test with a non-empty ID replaces the plan's K, P
								// and raw P averages.
								if (!selectedSoilTest.ID.Equals(Guid.Empty))
								{
									fieldPlan.SoilTestK = selectedSoilTest.AvgK;
									fieldPlan.SoilTestP = selectedSoilTest.AvgP;
									fieldPlan.SoilTestPraw = selectedSoilTest.AvgP_Raw;
								}
							}
							// Bit 0x8 is cleared whenever LimeRec results exist, even when no soil
							// test was found and the soil values were left as they were.
							fieldPlan.InvalidModel &= ~0x8;
							fieldPlan.ModelUpdateDate = DateTime.Now.ToString();
						}
					}
				});
				result &= (UpdateData.Data.SaveToDatabase(typeof(FieldPlans)) >= 0);
			}
			catch (Exception ex)
			{
				result = false;
				Syslog.Log.WriteEntry("Problem saving FieldPlans LimeRec (2) results.\r\n" + ex.Message, moduleName, Syslog.Log.Error);
			}

			return result;
		}

		/// <summary>
		/// Save the Compliance results
		/// </summary>
		/// <returns>true if the save was successful</returns>
		private bool saveResultsCompliance()
		{
			bool result = true;
			try
			{
				// Save the Compliance results First
				this.Results = this.getResults("saveResultsCompliance", this.Results);
				// Same pattern as the other saves: a NullReferenceException counts as no results
				// and is not a failure.
				result = new ComplianceModelManager().SaveModelResults(this.Results.Select(item => item.ComplianceResults).ToList());
			}
			catch (NullReferenceException)
			{
				Syslog.Log.WriteEntry("No Compliance model results", 3);
			}
			catch (Exception ex)
			{
				result = false;
				Syslog.Log.WriteEntry("Problem saving Compliance (1) model results.\r\n" + ex.Message, "RunModels::saveResultsCompliance()", Syslog.Log.Error);
			}
			try
			{
				FieldPlans fieldPlan;
				this.Results.ForEach(delegate (ModelsResult item)
				{
					fieldPlan = Data.getFieldPlans(item.FarmID, item.FieldID);
					if (fieldPlan != null)
					{
						// Next update only if there  are Compliance Results
						if (item.ComplianceResults != null)
						{
							// Bit 0x10 is cleared only for a non-empty result list, so an empty
							// list leaves the field plan as it was.
							if (item.ComplianceResults.Count > 0)
							{
								fieldPlan.InvalidModel &= ~0x10;
								fieldPlan.ModelUpdateDate = DateTime.Now.ToString();
							}
						}
					}
				});
				// Writes every pending FieldPlans change, not only those made in this method.
				result &= (UpdateData.Data.SaveToDatabase(typeof(FieldPlans)) >= 0);
			}
			catch (Exception ex)
			{
				result = false;
				Syslog.Log.WriteEntry("Problem saving FieldPlans Compliance (2) results.\r\n" + ex.Message, "RunModels::saveResultsCompliance()", Syslog.Log.Error);
			}
			return result;
		}
		#endregion

		#region Public Model Functions  -  the views should call these


		/// <summary>
		/// Stores the run type in the shared ErosionRunType before the private overload reads it,
		/// then passes the configured R2 data directory and database.
		/// </summary>
		public List<R2ResultParams> 
			DoErosionModel(Farms farm, List<Fields> fields, ErosionModelRunType erosionModelType)
		{
			ErosionRunType = erosionModelType;
			return doErosionModel(farm, fields, R2DataDir, R2DataBase);
		}

		/// <summary>
		/// Single-field form: it returns the first result of the list-based run, or null when that
		/// run produced none.
		/// </summary>
		public R2ResultParams DoErosionModel(Farms farm, Fields field, ErosionModelRunType erosionModelType)
		{
			ErosionRunType = erosionModelType;
			return doErosionModel(farm, field, R2DataDir, R2DataBase);
		}

		/// <summary>
		/// Collects fields whose erosion model is invalid and builds inputs only for them, then
		/// runs them serially or in several processes. Every other field gets a result rebuilt from
		/// stored records. The returned list thus holds the results of the run plus one entry per
		/// non-R2 field and per unchanged valid field.
		/// </summary>
		private List<R2ResultParams> doErosionModel(Farms farm, List<Fields> fields, string dataDir, string dataBase)
		{
			long timer0 = Log.Timer.ElapsedMilliseconds;
			Process proc = Process.GetCurrentProcess();
			List<R2ResultParams> results = new List<R2ResultParams>();
			proc.Refresh();
			TimeSpan ts1 = proc.TotalProcessorTime;

			R2ResultParams result = new R2ResultParams(); 
			List<R2InputParams> inputs = new List<R2InputParams>(); 
			List<Fields> changedFields = new List<Fields>();

			// Turn off distributed runs if single field
			bool oldDistributed = distributedRun;
			// A single-field call always runs serially. The saved value is put back just before
			// the method returns.
			if (fields.Count.Equals(1))
			{
				distributedRun = false;
			}

			// erosionModelManager is a shared field. The using block disposes it when the block
			// ends, so it must not be used after this method.
			using (erosionModelManager = new ErosionModelManager(farm))
			{
				erosionModelManager.ForceUpdate = ForceUpdate;
				erosionModelManager.ModelRunType = ErosionRunType;
				if (ErosionRunType == ErosionModelRunType.Sequence  ||  ErosionRunType == ErosionModelRunType.Trade)
				{
					// StartYear is passed on only for Sequence and Trade runs; Normal runs leave
					// the manager's own value.
					erosionModelManager.StartYear = StartYear;
				}

				foreach (Fields field in fields)
				{
					// Fields that fail the R2 crop check are invalidated and skipped, so they
					// never get inputs. They are reported in the second loop with status -2.
					if (!base.isR2CropField(field))
					{
						erosionModelManager.Invalidate(field);
						continue;
					}
					if (erosionModelManager.IsInvalidModel(field))
					{
						// The Contains check keeps a field from being run twice when the same
						// field appears more than once in the list.
						if (!changedFields.Contains(field))
						{
							changedFields.Add(field);
						}
					}
				}

				foreach (Fields field in changedFields)
				{
					// Create the Erosion input params
					R2InputParams input = erosionModelManager.getR2Inputs(field);
					inputs.Add(input);
				}

				// Set up the run processes
				string erosionProgramExe = new SearchPath(ProgramPath).GetFilePath(runErosionModelExe);
				string message = distributedRun ? "Update soil erosion" : "Update soil erosion (not distributed)";
				message += ErosionRunType == ErosionModelRunType.Sequence ? " in sequence" :
						ErosionRunType == ErosionModelRunType.Trade ? " for trading" : "";

				long timer1 = Log.Timer.ElapsedMilliseconds;
				bool bDoDistributed = distributedRun;
				// Fewer than 5 inputs always run in one process, whatever distributedRun says; for
				// example 3 changed fields run serially.
				if (inputs.Count < 5)
				{
					bDoDistributed = false;
				}
				// Determine run method from user options.
				if (bDoDistributed)
				{
					// Run distributed - process Fields in multiple processes.  
					results = doRunErosionModelDistributed(message, erosionProgramExe, LookupDBPath, dataDir, dataBase, inputs);
				}
				else
				{
					// Run serial - process Fields in a single process.  
					results = doRunErosionModel(message, erosionProgramExe, LookupDBPath, dataDir, dataBase, inputs);
				}
				// The whole run time is added to the first result built below, then runTime is set
				// to 0 so later results only count their own time.
				long runTime = Log.Timer.ElapsedMilliseconds - timer1;
				foreach (Fields field in fields)
				{
					timer0 = Log.Timer.ElapsedMilliseconds;
					if (!base.isR2CropField(field))
					{
						result = new R2ResultParams();
						// The manager is set up again for this field and its result dictionary is
						// emptied before getR2Result, so no values from another field are carried
						// over.
						erosionModelManager.Init(LookupDBPath);
						erosionModelManager.ModelInit(farm, field);
						erosionModelManager.Results[field.ID] = new Dictionary<int, R2AnnualResultParams>();
						result = erosionModelManager.getR2Result(field);
						result.Input = erosionModelManager.getR2Inputs(field);
						result.AnnualResults = new List<R2AnnualResultParams>();
						if (ErosionRunType == ErosionModelRunType.Normal)
						{
							// Normal runs rebuild annual results from stored ModelResultsR2 rows;
							// Sequence and Trade runs below read ModelResultsR2PTrade rows.
							foreach (ModelResultsR2 dbResult in Data.getModelResultsR2(erosionModelManager.Model.Farm.ID, erosionModelManager.Model.Field.ID).ToList())
							{
								R2AnnualResultParams arResult = erosionModelManager.getR2AnnualResult(dbResult);
								result.AnnualResults.Add(arResult);
							}
						}
						else if (ErosionRunType == ErosionModelRunType.Sequence || ErosionRunType == ErosionModelRunType.Trade)
						{
							DataAccess.Data.ModelResultsR2PTradeList.FindAll(item => item.farmID == erosionModelManager.Model.Farm.ID &&
																					 item.fieldID == erosionModelManager.Model.Field.ID);

							foreach (ModelResultsR2PTrade dbResult in Data.getModelResultsR2PTrade(erosionModelManager.Model.Farm.ID, erosionModelManager.Model.Field.ID))
							{
								R2AnnualResultParams arResult = erosionModelManager.getR2AnnualResult(dbResult);
								result.AnnualResults.Add(arResult);
							}
						}
						// Milliseconds are turned into seconds. For example, 300 ms of local work
						// plus a run time of 12000 gives 12.3.
						result.RunTime = (Log.Timer.ElapsedMilliseconds - timer0 + runTime) / 1000.0;
						result.RunStatus = -2; // input not valid
						foreach (string cropTypeName in base.getR2InvalidCrops(field))
						{
							// One RunLog line is added for each crop from getR2InvalidCrops,
							// naming the field and that crop.
							result.RunLog += "Field: " + field.Name + " " + cropTypeName + " is not supported in Erosion or PI models.  Soil loss and P Index will be NA." + "\r\n";
						}
						results.Add(result);
						runTime = 0L;
					}
					else if (!changedFields.Exists(item => item.ID == field.ID))
					{
						// this check is required to process all fields when only one
						// field needs to change
						result = new R2ResultParams();
						erosionModelManager.Init(LookupDBPath);
						erosionModelManager.ModelInit(farm, field);
						erosionModelManager.Results[field.ID] = new Dictionary<int, R2AnnualResultParams>();
						result = erosionModelManager.getR2Result(field);
						result.Input = erosionModelManager.getR2Inputs(field);
						result.AnnualResults = new List<R2AnnualResultParams>();
						if (ErosionRunType == ErosionModelRunType.Normal)
						{
							foreach (ModelResultsR2 dbResult in Data.getModelResultsR2(erosionModelManager.Model.Farm.ID, erosionModelManager.Model.Field.ID).ToList())
							{
								R2AnnualResultParams arResult = erosionModelManager.getR2AnnualResult(dbResult);
								result.AnnualResults.Add(arResult);
							}
						}
						else if (ErosionRunType == ErosionModelRunType.Sequence || ErosionRunType == ErosionModelRunType.Trade)
						{
							DataAccess.Data.ModelResultsR2PTradeList.FindAll(item => item.farmID == erosionModelManager.Model.Farm.ID &&
																					 item.fieldID == erosionModelManager.Model.Field.ID);
							foreach (ModelResultsR2PTrade dbResult in Data.getModelResultsR2PTrade(erosionModelManager.Model.Farm.ID, erosionModelManager.Model.Field.ID).ToList())
							{
								R2AnnualResultParams arResult = erosionModelManager.getR2AnnualResult(dbResult);
								result.AnnualResults.Add(arResult);
							}
						}
						result.RunTime = (Log.Timer.ElapsedMilliseconds - timer0 + runTime) / 1000.0;
						// Status 2 marks a field whose stored results are still valid; non-R2
						// fields above get -2.
						result.RunStatus = 2; // valid
						results.Add(result);
						runTime = 0L;
					}
				}
			}
			// Reset to original run option
			distributedRun = oldDistributed;
			return results;
		}

		private R2ResultParams doErosionModel(Farms farm, Fields field, string dataDir, string dataBase)
		{
			List<Fields> fields = new List<Fields>();
			fields.Add(field);
			// Wraps the field in a one-item list so the single-field call follows the same path
			// and rules as the list call.
			return doErosionModel(farm, fields, dataDir, dataBase).FirstOrDefault();
		}
		#endregion
	}
}

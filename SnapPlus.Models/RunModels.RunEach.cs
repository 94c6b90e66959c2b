using System;
using System.Linq;
using System.Collections.Generic;
using System.Diagnostics;

using static SnapPlus.GetData;
using DaLib = SnapPlus.DejaDAL;
using SnapPlus.DejaDAL;
using SnapPlus.Logging;

namespace SnapPlus.Models
{
	public partial class RunModels: AbstractSnapPlusModel
	{
		#region RunErosionSeq function - 4

		/// <summary>
		/// Runs the erosion model for the farm's active fields, merges each field's status and log
		/// into its result, then saves. It returns true for a null farm or an empty field list
		/// without running anything.
		/// </summary>
		public bool RunErosionSeq(DaLib.Farms farm, List<DaLib.Fields> fields)
		{
			bool result = true;
			// if farm is null or have no fields then stop here
			if (farm == null || fields == null || fields.Count == 0) return result;

			// Log start
			Syslog.Log.WriteEntry(true, "Starting update all models for " + farm.Name, 1);

			// Sets the farm on the instance before the models run, since the shared helpers work
			// from this property.
			Farm = farm;
			// Create stop watch
			Stopwatch stopWatch = Stopwatch.StartNew();


			// Makes sure the Results list exists before it is searched or added to.
			AddResultsIfNeeded();

			// Create new stopwatch to time the process and get the values for this farm
			stopWatch = Stopwatch.StartNew();

			// Only active fields are modelled; inactive ones drop out before any model runs.
			fields = fields.FindAll(f => f.IsActive == true);

			updateProgress("Update soil erosion", -1, "Working ...", 10);

			foreach (var res in DoErosionModel(farm, fields, ErosionModelRunType.Normal))
			{
				if (res == null)
					continue;

				// Run this field again on its own
				R2ResultParams erosionResult = res;
				// A status of -100 marks a field the batch run could not finish; it is re-run
				// alone by reloading it from the data layer, and that single result replaces the
				// batch one for the rest of this loop.
				if (res.RunStatus == -100)
				{
					erosionResult = DoErosionModel(farm, Data.getFieldByID(farm.ID, res.Input.FieldID), ErosionModelRunType.Normal);
				}

				ModelsResult result1 = null;
				try
				{
					try
					{
						// Reuses the field's existing result so erosion output joins the status
						// and log already gathered for that field; a new result is added only when
						// none is found.
						result1 = Results.Find(item => item != null && item.FieldID == erosionResult.Input.FieldID);
					}
					catch (Exception ex)
					{
						result1 = null;
					}
					if (result1 == null)
					{
						result1 = new ModelsResult(farm.ID, erosionResult.Input.FieldID);
						Results.Add(result1);
					}

				}
				catch (Exception exc)
				{
					Syslog.Log.WriteEntry(exc.Message + "\r\n\r\n" + exc.StackTrace, "RunErosionSeq(Farm, List<Fields>) DoErosionModel() result.Input = null", Syslog.Log.Error);
					// If the lookup or the add throws, this field is skipped so one bad result
					// does not stop the other fields.
					continue;
				}
				result1.ErosionResult = erosionResult;
				// A status of -2 is copied through as it is instead of being folded into -1, so it
				// stays distinct in the combined result.
				if (erosionResult.RunStatus == -2)
				{
					result1.RunStatus = (RunStatusType)erosionResult.RunStatus;
				}
				else if (erosionResult.RunStatus < 0)
				{
					// Any other negative erosion status becomes at most -1 but keeps a lower
					// status already on the result, so an earlier, worse failure is not
					// overwritten by this generic one.
					result1.RunStatus = (RunStatusType)Math.Min(-1, (int)result1.RunStatus);
				}
				else if (erosionResult.RunStatus == 0)
				{
					result1.RunStatus = RunStatusType.Failure;
				}
				else if (erosionResult.RunStatus == 1)
				{
					result1.RunStatus = RunStatusType.Success;
				}
				else if (erosionResult.RunStatus == 2)
				{
					result1.RunStatus = RunStatusType.Warning;
				}
				else
				{
					// Statuses above 2 count as an undefined outcome: the result drops to at most
					// 0 and keeps any lower value already there.
					result1.RunStatus = (RunStatusType)Math.Min(0, (int)result1.RunStatus);
				}
				if (erosionResult.RunStatus < 0)
				{
					result1.RunLog += "Problem running RUSLE2 \r\n";
				}
				if (erosionResult.RunLog != null && erosionResult.RunLog != "")
				{
					result1.RunLog += erosionResult.RunLog + "\r\n";
				}
			}

			// Run and save times are kept only on the first result as a farm-wide figure, so every
			// timing write checks that at least one result exists.
			if (Results.Count > 0)
				Results[0].ErosionRunTime = stopWatch.ElapsedMilliseconds / 1000.0;

			// Stop Stopwatch and start again
			stopWatch = Stopwatch.StartNew();

			updateProgress("Update soil erosion", -1, "Saving...", 25);

			// Write data to database using stored procedures
			result &= saveResultsErosion();

			// Update Timings for saving
			if (Results.Count > 0)
				Results[0].ErosionSaveTime = stopWatch.ElapsedMilliseconds / 1000.0;

			if (processModel != null)
			{
				processModel.ProgressbarValue = 100;
				processModel.Title = "Update calculations";
				processModel.ProgressMessage = "Done...";
			}

			// Log end
			Syslog.Log.WriteEntry(true, "Finished update all models for " + farm.Name, 1);

			return result;
		}

		#endregion
		#region RunNonErosionModels function - 6

		/// <summary>
		/// Runs lime, nutrient balance and compliance in that order for the active fields, saving
		/// after each model. Each model's status and log merge into the field's single result, so a
		/// failure in any one of them lowers that field's status.
		/// </summary>
		public bool RunNonErosionModels(DaLib.Farms farm, List<DaLib.Fields> fields, int totalFields, ref int counter)
		{
			Syslog.Log.WriteEntry(true, "Starting RunNonErosionModels ", 2);
			bool result = true;
			// if farm is null or have no fields then stop here
			if (farm == null || fields == null || fields.Count == 0) return result;

			// Create new stopwatch to time the process and get the values for this farm
			Stopwatch stopWatch = Stopwatch.StartNew();

			fields = fields.FindAll(f => f.IsActive == true);

			// Add results object if needed
			AddResultsIfNeeded();


			// Do Lime Rec model
			Syslog.Log.WriteEntry(true, "Starting LimeRec ", 2);
			stopWatch = Stopwatch.StartNew();

			// Get progress status msg
			string OldProgresStatus = counter.ToString() + " of " + totalFields.ToString();
			// The counter is advanced by this farm's active field count before the models run, so
			// callers see a running total across farms. Starting at 3 with 2 active fields out of
			// 10, "Working" shows "3 of 10" and "Saving" shows "5 of 10".
			counter = counter + fields.Count;
			string ProgresStatus = counter.ToString() + " of " + totalFields.ToString();

			if (processModel != null)
			{
				processModel.Title = "Updating soil lime recommendations";
				processModel.Count = -1;
				processModel.ProgressMessage = "Working..." + OldProgresStatus;
				processModel.ProgressbarValue = 30;
			}

			// Get results from Model
			Dictionary<Guid, Dictionary<int, SnapPlusModelResult<LimeRecInputParams, LimeRecResultParams>>> limeRecResults = DoLimeRecModel(farm, fields);


			// For each field, create the results object and get its LimeRec Results
			foreach (Guid fieldID in limeRecResults.Keys)
			{

				var limeRes = limeRecResults[fieldID];
				ModelsResult aResult = new ModelsResult(farm.ID, fieldID);
				try
				{
					//If we already have a model result add the item otherwise add a fresh one
					aResult = Results.Find(item => item != null && item.FieldID == fieldID);
				}
				catch (Exception ex)
				{
					aResult = null;
				}
				aResult = aResult ?? new ModelsResult(farm.ID, fieldID);

				aResult.LimeRecResults = limeRes.Values.ToList();
				if(processModel != null) 
					processModel.ProgressbarValue = 15;

				// Add result log and runstatus to the total result object
				if (limeRes.Count > 0)
				{
					// The field's status only ever drops: the lowest status from any year of the
					// lime model wins over the current one. With a current 1 and years at 1 and
					// -1, the result is -1.
					aResult.RunStatus = (RunStatusType)Math.Min((int)aResult.RunStatus, limeRes.Min(item => (int)item.Value.RunStatus));
				}

				foreach (SnapPlusModelResult<LimeRecInputParams, LimeRecResultParams> res in aResult.LimeRecResults)
				{
					if (res.RunLog != null && res.RunLog != "")
					{
						aResult.RunLog += res.RunLog + "\r\n";
					}
				}

				// The result is added even when it was found in the list already, so the same
				// field can appear more than once in Results.
				Results.Add(aResult);

			}

			// Update Timings for runing of LimeRec
			if (Results.Count > 0)
				Results[0].LimeRecRunTime = stopWatch.ElapsedMilliseconds / 1000.0;


			// Update progress status for the saving
			if (processModel != null)
			{
				processModel.Title = "Updating soil lime recommendations";
				processModel.Count = -1;
				processModel.ProgressMessage = "Saving..." + ProgresStatus;
				processModel.ProgressbarValue = 35;
			}


			// Write data to database using stored procedures
			result &= saveResultsLimeRec();


			// Do the NutBal Model

			// Reset stop watch and start again
			stopWatch = Stopwatch.StartNew();


			if (processModel != null)
			{
				processModel.Title = "Updating nutrient calculations";
				processModel.Count = -1;
				processModel.ProgressMessage = "Working..." + OldProgresStatus;
				processModel.ProgressbarValue = 50;
			}

			Syslog.Log.WriteEntry(true, "Starting NutBal ", 2);
			// Get results from Model
			Dictionary<Guid, Dictionary<int, SnapPlusModelResult<NutBalInputParams, NutBalResultParams>>> nutBalResults = DoNutBalModel(farm, fields);


			// For each field, create the results object and get its NutRec Results
			foreach (Guid fieldID in nutBalResults.Keys)
			{
				var nutRes = nutBalResults[fieldID];
				ModelsResult result1 = new ModelsResult(farm.ID, fieldID);



				try
				{
					//If we already have a model result add the item otherwise add a fresh one
					result1 = Results.Find(item => item != null && item.FieldID == fieldID);
				}
				catch (Exception ex)
				{
					result1 = null;
				}
				result1 = result1 ?? new ModelsResult(farm.ID, fieldID);

				result1.NutBalResults = nutRes.Values.ToList();

				// Add result log and runstatus to the total result object
				if (nutRes.Count > 0)
				{
					// As with lime, the lowest status from any year wins, so a nutrient failure is
					// not hidden by an earlier success.
					result1.RunStatus = (RunStatusType)Math.Min((int)result1.RunStatus, nutRes.Min(item => (int)item.Value.RunStatus));
				}

				foreach (SnapPlusModelResult<NutBalInputParams, NutBalResultParams> res in result1.NutBalResults)
				{
					if (res.RunLog != null && res.RunLog != "")
					{
						result1.RunLog += res.RunLog + "\r\n";
					}
				}
				if(processModel != null) 
					processModel.ProgressbarValue = 50;
			}

			// Update timing for the running of the model
			if (Results.Count > 0)
				Results[0].NutBalRunTime = stopWatch.ElapsedMilliseconds / 1000.0;

			// Update progress status for saving
			if (processModel != null)
			{
				processModel.Title = "Updating nutrient calculations";
				processModel.Count = -1;
				processModel.ProgressMessage = "Saving..." + ProgresStatus;
				processModel.ProgressbarValue = 55;
			}

			// Write data to database using stored procedures
			result &= saveResultsNutBal();


			// Do the Compliance Model
			Syslog.Log.WriteEntry(true, "Starting Compliance ", 2);
			// Reset stop watch and start again
			stopWatch = Stopwatch.StartNew();

			// Update progres bar
			if (processModel != null)
			{
				processModel.Title = "Updating compliance checks";
				processModel.Count = -1;
				processModel.ProgressMessage = "Working..." + OldProgresStatus;
				processModel.ProgressbarValue = 80;
			}

			// Get results from Model
			Dictionary<Guid, Dictionary<int, SnapPlusModelResult<ComplianceInputParams, ComplianceResultParams>>> complianceResults = DoComplianceModel(farm, fields);


			// For each field, create the results object and get its compliance results
			foreach (Guid fieldID in complianceResults.Keys)
			{
				var compRes = complianceResults[fieldID];
				ModelsResult result1 = new ModelsResult(farm.ID, fieldID);

				try
				{
					//If we already have a model result add the item otherwise add a fresh one
					result1 = Results.Find(item => item != null && item.FieldID == fieldID);
				}
				catch (Exception ex)
				{
					result1 = null;
				}
				result1 = result1 ?? new ModelsResult(farm.ID, fieldID);

				result1.ComplianceResults = compRes.Values.ToList();

				// Add result log and runstatus to the total result object
				if (compRes.Count > 0)
				{
					// Compliance folds in the same way; a field's final status is the worst across
					// all models run on it.
					result1.RunStatus = (RunStatusType)Math.Min((int)result1.RunStatus, compRes.Min(item => (int)item.Value.RunStatus));
				}

				foreach (SnapPlusModelResult<ComplianceInputParams, ComplianceResultParams> res in result1.ComplianceResults)
				{
					if (res.RunLog != null && res.RunLog != "")
					{
						result1.RunLog += res.RunLog + "\r\n";
					}
				}
				if(processModel != null)
					processModel.ProgressbarValue = 90;
			}

			// Update timing for the running of the model
			if (Results.Count > 0)
				Results[0].ComplianceRunTime = stopWatch.ElapsedMilliseconds / 1000.0;

			// Update progress status for saving
			if (processModel != null)
			{
				processModel.Title = "Updating compliance checks";
				processModel.Count = -1;
				processModel.ProgressMessage = "Saving..." + ProgresStatus;
				processModel.ProgressbarValue = 85;
			}
			// Write data to database using stored procedures
			result &= saveResultsCompliance();

			if (processModel != null)
			{
				processModel.ProgressbarValue = 100;
				processModel.Title = "Update calculations";
				processModel.ProgressMessage = "Done..." + ProgresStatus;
			}

			return result;
		}

		/// <summary>
		/// Runs the non-erosion models for one field as a farm of one, with a total of 1 and a
		/// counter starting at 0.
		/// </summary>
		public bool RunNonErosionModels(DaLib.Farms farm, DaLib.Fields field)
		{
			// Update results count
			int counter = 0;
			Farm = farm;
			List<DaLib.Fields> fields = new List<DaLib.Fields>() { field };
			// Continue calling RunNonErosionModels routine
			return RunNonErosionModels(farm, fields, 1, ref counter);

		}


		#endregion
		#region RunPIModel function - 4

		/// <summary>
		/// Loads the farm's fields from the data layer and runs the phosphorus index on them.
		/// </summary>
		public bool RunPIModel(Farms farm)
		{
			List<Fields> farmFields = Data.getFields(farm.ID, true);
			return RunPIModel(farm, farmFields);
		}

		public bool RunPIModel(Farms farm, List<Fields> fields)
		{
			bool result = true;
			// if farm is null or have no fields then stop here
			if (farm == null || fields == null || fields.Count == 0) return result;

			// Create new stopwatch to time the process and get the values for this farm
			Stopwatch stopWatch = Stopwatch.StartNew();


			AddResultsIfNeeded();
			fields = fields.FindAll(f => f.IsActive == true);

			if (processModel != null)
			{
				processModel.Title = "Update Phosphorous Index";
				processModel.Count = -1;
				processModel.ProgressMessage = "Initializing...";
				processModel.ProgressbarValue = 25;
			}

			var piResults = DoPIModel(farm, fields);

			foreach (Guid fieldID in piResults.Keys)
			{
				// A fresh result is always created here without searching for an existing one, so
				// a field can gain a second result alongside its erosion or nutrient result.
				ModelsResult result1 = new ModelsResult(farm.ID, fieldID);
				var piRes = piResults[fieldID];
				result1.PIResults = piRes.Values.ToList();

				foreach (SnapPlusModelResult<PIInputParams, PIResultParams> res in result1.PIResults)
				{
					// Only entries with a non-empty log affect the status, so a failed year with
					// an empty log leaves the status unchanged.
					if (res.RunLog != "")
					{
						result1.RunStatus = (RunStatusType)Math.Min((int)res.RunStatus, (int)result1.RunStatus);
						result1.RunLog += res.RunLog;
					}

				}
				Results.Add(result1);
			}


			if (Results.Count > 0)
				Results[0].PIRunTime = stopWatch.ElapsedMilliseconds / 1000.0;

			// Write data to database using stored procedures
			result &= saveResultsPI();

			if (processModel != null)
			{
				processModel.ProgressbarValue = 100;
				processModel.ProgressMessage = "Done...";
			}

			return result;
		}

		/// <summary>
		/// Runs the phosphorus index for one field and records run and save times on that field's
		/// own result, not the farm-wide first entry.
		/// </summary>
		public bool RunPIModel(Farms farm, Fields field)
		{
			bool result = true;


			// Create new stopwatch to time the process and get the values for this farm
			Stopwatch stopWatch;

			// Create the actual result object for this field
			ModelsResult result1 = new ModelsResult(farm.ID, field.ID);

			AddResultsIfNeeded();
			Results.Add(result1);

			stopWatch = Stopwatch.StartNew();

			if (processModel != null)
			{
				processModel.Title = "Update Phosphorous Index";
				processModel.Count = -1;
				processModel.ProgressMessage = "Initializing...";
				processModel.ProgressbarValue = 25;
			}

			result1.PIResults = DoPIModel(farm, field).Values.ToList();

			foreach (SnapPlusModelResult<PIInputParams, PIResultParams> res in result1.PIResults)
			{
				if (res.RunLog != "")
				{
					result1.RunStatus = (RunStatusType)Math.Min((int)res.RunStatus, (int)result1.RunStatus);
					result1.RunLog += res.RunLog;
				}

			}


			result1.PIRunTime = stopWatch.ElapsedMilliseconds / 1000.0;

			// Reset stop watch and start again
			stopWatch = Stopwatch.StartNew();

			// Write data to database using stored procedures
			result &= saveResultsPI();

			// Update Timings for saving by field
			result1.PISaveTime = stopWatch.ElapsedMilliseconds / 1000.0;

			// Update timings for writing field plans
			// Reset stop watch and start again
			stopWatch = Stopwatch.StartNew();

			// The stopwatch is restarted just above with nothing in between, so this time is about
			// zero.
			result1.FieldPlansSavetime = stopWatch.ElapsedMilliseconds / 1000.0;

			if (processModel != null)
			{
				processModel.ProgressbarValue = 100;
				processModel.ProgressMessage = "Done...";
			}

			return result;
		}

		#endregion
		#region RunNutBalModel function - 4

		/// <summary>
		/// Runs nutrient balance for the active fields into new results without merging status or
		/// logs, then saves.
		/// </summary>
		public bool RunNutBalModel(Farms farm, List<Fields> fields)
		{
			bool result = true;
			// if farm is null or have no fields then stop here
			if (farm == null || fields == null || fields.Count == 0) return result;

			// Create new stopwatch to time the process and get the values for this farm
			Stopwatch stopWatch = Stopwatch.StartNew();


			AddResultsIfNeeded();
			// Unlike the other list overloads, null fields are filtered out here as well as
			// inactive ones.
			fields = fields.FindAll(f => f != null && f.IsActive == true);

			if (processModel != null)
			{
				processModel.Title = "Updating nutrient calculations";
				processModel.Count = -1;
				processModel.ProgressMessage = "Initializing...";
				processModel.ProgressbarValue = 25;
			}

			Dictionary<Guid, Dictionary<int, SnapPlusModelResult<NutBalInputParams, NutBalResultParams>>> results = DoNutBalModel(farm, fields);

			foreach (Guid fieldID in results.Keys)
			{
				ModelsResult result1 = new ModelsResult(farm.ID, fieldID);
				var res = results[fieldID];

				result1.NutBalResults = res.Values.ToList();

				Results.Add(result1);
			}

			if (Results.Count > 0)
				Results[0].NutBalRunTime = stopWatch.ElapsedMilliseconds / 1000.0;

			// Write data to database using stored procedures
			result &= saveResultsNutBal();

			if (processModel != null)
			{
				processModel.ProgressbarValue = 100;
				processModel.ProgressMessage = "Done...";
			}

			return result;
		}

		public bool RunNutBalModel(Farms farm, Fields field)
		{
			bool result = true;


			// Create new stopwatch to time the process and get the values for this farm
			Stopwatch stopWatch;

			// Create the actual result object for this field
			ModelsResult result1 = new ModelsResult(farm.ID, field.ID);

			AddResultsIfNeeded();

			Results.Add(result1);

			stopWatch = Stopwatch.StartNew();

			if (processModel != null)
			{
				processModel.Title = "Updating nutrient calculations";
				processModel.Count = -1;
				processModel.ProgressMessage = "Initializing...";
				processModel.ProgressbarValue = 25;
			}

			var res = DoNutBalModel(farm, field).Values.ToList();
			result1.NutBalResults = res;
			result1.NutBalRunTime = stopWatch.ElapsedMilliseconds / 1000.0;

			stopWatch = Stopwatch.StartNew();

			// Write data to database using stored procedures
			result &= saveResultsNutBal();

			// Update Timings for saving by field
			result1.NutBalSaveTime = stopWatch.ElapsedMilliseconds / 1000.0;

			// Update timings for writing field plans
			// Reset stop watch and start again
			stopWatch = Stopwatch.StartNew();

			result1.FieldPlansSavetime = stopWatch.ElapsedMilliseconds / 1000.0;

			if (processModel != null)
			{
				processModel.ProgressbarValue = 100;
				processModel.ProgressMessage = "Done...";
			}

			return result;
		}

		#endregion
		#region RunComplianceModel function - 4

		public bool RunComplianceModel(Farms farm)
		{
			List<Fields> farmFields = Data.getFields(farm.ID, true);
			return RunComplianceModel(farm, farmFields);
		}

		/// <summary>
		/// Merges compliance output into any existing result for the field, then appends that
		/// result again.
		/// </summary>
		public bool RunComplianceModel(Farms farm, List<Fields> fields)
		{
			bool result = true;
			// if farm is null or have no fields then stop here
			if (farm == null || fields == null || fields.Count == 0) return result;

			// Create new stopwatch to time the process and get the values for this farm
			Stopwatch stopWatch = Stopwatch.StartNew();


			AddResultsIfNeeded();
			fields = fields.FindAll(f => f.IsActive == true);
			if (processModel != null)
			{
				processModel.Title = "Update compliance checks";
				processModel.Count = -1;
				processModel.ProgressMessage = "Initializing...";
				processModel.ProgressbarValue = 25;
			}

			var compResults = DoComplianceModel(farm, fields);


			foreach (Guid fieldID in compResults.Keys)
			{
				var compRes = compResults[fieldID];
				ModelsResult result1 = new ModelsResult(farm.ID, fieldID);

				try
				{
					result1 = Results.Find(item => item != null && item.FieldID == fieldID);
				}
				catch (Exception ex)
				{
					result1 = null;
				}

				result1 = result1 ?? new ModelsResult(farm.ID, fieldID);

				result1.ComplianceResults = compRes.Values.ToList();
				Results.Add(result1);
			}


			if (Results.Count > 0)
				Results[0].ComplianceRunTime = stopWatch.ElapsedMilliseconds / 1000.0;

			// Write data to database using stored procedures
			result &= saveResultsCompliance();

			// Process completed
			return result;
		}

		public bool RunComplianceModel(Farms farm, Fields field)
		{
			bool result = true;


			// Create new stopwatch to time the process and get the values for this farm
			Stopwatch stopWatch;

			// Create the actual result object for this field
			ModelsResult result1 = new ModelsResult(farm.ID, field.ID);

			AddResultsIfNeeded();

			Results.Add(result1);

			stopWatch = Stopwatch.StartNew();

			if (processModel != null)
			{
				processModel.Title = "Update compliance checks";
				processModel.Count = -1;
				processModel.ProgressMessage = "Initializing...";
				processModel.ProgressbarValue = 25;
			}

			result1.ComplianceResults = DoComplianceModel(farm, field).Values.ToList();
			result1.ComplianceRunTime = stopWatch.ElapsedMilliseconds / 1000.0;


			stopWatch = Stopwatch.StartNew();

			// Write data to database using stored procedures
			result &= saveResultsCompliance();

			// Update Timings for saving by field
			result1.ComplianceSaveTime = stopWatch.ElapsedMilliseconds / 1000.0;

			// Update timings for writing field plans
			// Reset stop watch and start again
			stopWatch = Stopwatch.StartNew();

			result1.FieldPlansSavetime = stopWatch.ElapsedMilliseconds / 1000.0;

			if (processModel != null)
			{
				processModel.ProgressbarValue = 100;
				processModel.ProgressMessage = "Done...";
			}

			return result;
		}

		#endregion
		#region RunLimeRecModel function - 4

		/// <summary>
		/// There is no null or empty guard here, so the field list must not be null.
		/// </summary>
		public bool RunLimeRecModel(Farms farm, List<Fields> fields)
		{
			Farm = farm;
			bool result = true;

			AddResultsIfNeeded();
			fields = fields.FindAll(f => f.IsActive == true);

			// Create new stopwatch to time the process and get the values for this farm
			Stopwatch stopWatch = Stopwatch.StartNew();

			if (processModel != null)
			{
				processModel.Title = "Update soil lime recommendations";
				processModel.Count = -1;
				processModel.ProgressMessage = "Working...";
				processModel.ProgressbarValue = 25;
			}

			var limeRecResults = DoLimeRecModel(farm, fields);

			foreach (Guid fieldID in limeRecResults.Keys)
			{
				var limeRes = limeRecResults[fieldID];
				ModelsResult result1 = new ModelsResult(farm.ID, fieldID);

				try
				{
					result1 = Results.Find(item => item != null && item.FieldID == fieldID);
				}
				catch (Exception ex)
				{
					// If the lookup throws, a fresh result is used so the field still gets its
					// lime output.
					result1 = new ModelsResult(farm.ID, fieldID);
				}

				result1 = result1 ?? new ModelsResult(farm.ID, fieldID);

				result1.LimeRecResults = limeRes.Values.ToList();
				Results.Add(result1);
			}


			if (Results.Count > 0)
				Results[0].LimeRecRunTime = stopWatch.ElapsedMilliseconds / 1000.0;

			// Write data to database using stored procedures
			result &= saveResultsLimeRec();

			if (processModel != null)
			{
				processModel.ProgressbarValue = 100;
				processModel.Title = "Update calculations";
				processModel.ProgressMessage = "Done...";
			}
			// Process completed
			return result;
		}

		public bool RunLimeRecModel(Farms farm, Fields field)
		{
			Farm = farm;
			bool result = true;

			// Create new stopwatch to time the process and get the values for this farm
			Stopwatch stopWatch;

			// Create the actual result object for this field
			ModelsResult result1 = new ModelsResult(farm.ID, field.ID);
			AddResultsIfNeeded();
			Results.Add(result1);


			stopWatch = Stopwatch.StartNew();

			if (processModel != null)
			{
				processModel.Title = "Update soil lime recommendations";
				processModel.Count = -1;
				processModel.ProgressMessage = "Working...";
				processModel.ProgressbarValue = 25;
			}

			result1.LimeRecResults = DoLimeRecModel(farm, field).Values.ToList();
			result1.LimeRecRunTime = stopWatch.ElapsedMilliseconds / 1000.0;


			stopWatch = Stopwatch.StartNew();


			// Write data to database using stored procedures
			result &= saveResultsLimeRec();

			// Update Timings for saving by field
			result1.ComplianceSaveTime = stopWatch.ElapsedMilliseconds / 1000.0;

			if (processModel != null)
			{
				processModel.ProgressbarValue = 100;
				processModel.Title = "Update calculations";
				processModel.ProgressMessage = "Done...";
			}
			// Progress completed
			return result;
		}

	
		#endregion
		#region RunAllPTrade function - 4

		/// <summary>
		/// Loads the farm's fields from the data layer and runs the P-trade calculations from the
		/// given start year.
		/// </summary>
		public bool RunAllPTrade(Farms farm, int startYear)
		{
			List<Fields> farmFields = Data.getFields(farm.ID, true);
			return RunAllPTrade(farm, farmFields, startYear);
		}

		#endregion
	}
}

/*
 * Repairs for stored farm data that run against the entity lists held in DataAccess.Data: each
 * routine finds records matching a rule, rewrites or deletes them, and returns how many it
 * changed. Most routines save each changed entity type through DataAccess.Data.Save once the edits
 * are done. Several check DataAccess.Data.IsActive, the farm list or
 * GetData.Data.repairsThisVersion() first and return early. The tillage repair switches the lookup
 * database between the current file and its ".2015.sqlite" copy to translate abbreviations, then
 * switches back to the current file. RepairModelResults2019 counts its repairs as changes in list
 * sizes before and after each step it calls.
 */
using static SnapPlus.Logging.Syslog;
using SnapPlus.Utility;
using System;
using System.Collections.Generic;
using System.Linq;

namespace SnapPlus.DataClasses.DatabaseMaint
{
	public partial class RepairDatabase : Abstract.AbstractSnapPlus
	{
		/// <summary>
		/// Deletes and saves unusable selected crops, then returns only the count from
		/// ReplaceCropNames2016; the deletions are not added to the result.
		/// </summary>
		public int RepairCropNames2016() 
		{
			int repairCount = 0;
			if (!DataAccess.Data.IsActive) { return repairCount; }				// InitiateData has not been called
			if (DataAccess.Data.FarmsList.Count <= 0) { return repairCount; }     // There is no Snap Data to fix

            // Remove null crop names
            List<DejaDAL.SelectedCrops> selCrops = DataAccess.Data.SelectedCropsList.FindAll(delegate (DejaDAL.SelectedCrops f)
            {
                // A crop name counts as unusable if it is null, empty, whitespace or "none" in any
                // letter case.
                return (string.IsNullOrWhiteSpace(f.cropName) || f.cropName.Equals("none", StringComparison.OrdinalIgnoreCase));
            });
            DataAccess.Data.Delete(selCrops);
            DataAccess.Data.Save(typeof(DejaDAL.SelectedCrops), false);  


            return ReplaceCropNames2016("RepairCropNames2016", Lists.Data.cropNamesFrom2015, Lists.Data.cropNamesTo2016);
		}


		/// <summary>
		/// crops, searchList and replaceList are parallel: entry i of each belongs to the same
		/// crop, and searchList[i] and replaceList[i] are comma-separated abbreviations paired by
		/// position. replaceList[i] needs at least as many terms as searchList[i]; otherwise an
		/// index exception is caught and logged, and the count so far is returned.
		/// </summary>
		public int ReplaceTillageAbbr2016(string method, List<string> crops, List<string> searchList, List<string> replaceList)
		{
			int repairCount = 0;
			try
			{
				// The method name decides which lookup file each side is read from. A name
				// containing "TillageNames2015" reads the search terms from the current file and
				// the replacements from the 2015 file. Any other name, such as
				// "RepairTillageAbbr2016", does the reverse.
				if (method.Contains("TillageNames2015"))
				{
					if (!switchLookup(Paths.SnapPlusLookupDBFile)) { return repairCount; }			// Revert to current Lookup file;
				}
				else
				{
					if (!switchLookup(Paths.SnapPlusLookupDBFile.Replace(".sqlite", ".2015.sqlite"))) { return repairCount; }
				}

				// Each abbreviation is turned into its full tillage name, because CropYears and
				// RotationData store names, not abbreviations. For example, searchList[i] = "a,b"
				// gives searchStrsFrom[i] = [name of a, name of b].
				List<List<string>> searchStrsFrom = new List<List<string>>();
				for (int i = 0; i < crops.Count; i++)
				{
					List<string> searchNames = new List<string>();
					string[] terms = searchList[i].Split(new char[] { ',' });
					for (int z = 0; z < terms.Length; z++)
					{
						string searchNameFrom = GetLookup.Data.getCropData_TillageName(terms[z]);
						searchNames.Add(searchNameFrom);
					}
					searchStrsFrom.Add(searchNames);
				}

				// The lookup has to be switched before the replacement terms are read, so that the
				// same abbreviation can resolve to a different name in the other file.
				if (method.Contains("TillageNames2015"))
				{
					if (!switchLookup(Paths.SnapPlusLookupDBFile.Replace(".sqlite", ".2015.sqlite"))) { return repairCount; }
				}
				else
				{
					if (!switchLookup(Paths.SnapPlusLookupDBFile)) { return repairCount; }			// Revert to current Lookup file;
				}

				List<List<string>> searchStrsTo = new List<List<string>>();
				for (int i = 0; i < crops.Count; i++)
				{
					List<string> searchNames = new List<string>();
					string[] terms = replaceList[i].Split(new char[] { ',' });
					for (int z = 0; z < terms.Length; z++)
					{
						string searchNameTo = GetLookup.Data.getCropData_TillageName(terms[z]);
						searchNames.Add(searchNameTo);
					}
					searchStrsTo.Add(searchNames);
				}
				// Restores the current lookup file before any data is changed.
				switchLookup(Paths.SnapPlusLookupDBFile);

				int cntFieldPlans = 0;
				int cntRotationData = 0;
				for (int i = 0; i < crops.Count; i++)
				{
                    var cropMatch = new {
                        crop = crops[i],
                    };
                    string[] renameFrom = searchList[i].Split(new char[] { ',' });
					string[] renameTo = replaceList[i].Split(new char[] { ',' });
					// x indexes searchStrsFrom[i], searchStrsTo[i], renameFrom and renameTo alike,
					// since all four come from the same comma splits.
					for (int x = 0; x < searchStrsFrom[i].Count; x++)
					{
                        var tillageMatch = new {
							tillageFrom = searchStrsFrom[i][x]

                        };
                        string matchTo = searchStrsTo[i][x];

						// Only crop years whose crop and current tillage name both match exactly
						// are changed, so a second run finds nothing left to change.
						List<DejaDAL.CropYears> cropYears = DataAccess.Data.CropYearsList.FindAll(f => f.CropName.Equals(cropMatch.crop));
						cropYears = cropYears.FindAll(f => f.Tillage.Equals(tillageMatch.tillageFrom));
						foreach (DejaDAL.CropYears cY in cropYears)
						{
							cY.Tillage = matchTo;
							DejaDAL.FieldPlans fP = GetData.Data.getFieldPlans(Guid.Empty, cY.fieldID);
							if (fP != null)
							if (!fP.ID.Equals(Guid.Empty))
							{
								// The field plan keeps abbreviations in TillageCode, so the raw
								// abbreviation text is substituted there as a substring replace. A
								// plan is counted once for each matching crop year of its field.
								fP.TillageCode = fP.TillageCode.Replace(renameFrom[x], renameTo[x]);
								cntFieldPlans++;
							}
						}
						repairCount += cropYears.Count;

						// Rotation rows are matched on the same crop and old tillage name as crop
						// years and get the same new name.
						foreach (DejaDAL.RotationData rotData in DataAccess.Data.RotationDataList.FindAll(f => f.Crop.Equals(cropMatch.crop)).FindAll(f => f.Tillage.Equals(tillageMatch.tillageFrom)))
						{
							rotData.Tillage = matchTo;
							cntRotationData++;
						}
					}		// each x
				}      // each i
					   
				// Each type is saved only when it had changes. repairCount counts only crop years,
				// not field plans or rotations.
				if (cntFieldPlans > 0) { DataAccess.Data.Save(typeof(DejaDAL.FieldPlans), false); }          // Save changes
				if (cntRotationData > 0) { DataAccess.Data.Save(typeof(DejaDAL.RotationData), false); }              // Save changes
				if (repairCount > 0) { DataAccess.Data.Save(typeof(DejaDAL.CropYears), false); }              // Save changes
            }
            catch (Exception ex) { WriteToSysLog(ex.Message, method, Log.Error); }
			return repairCount;
		}    // ReplaceTillageAbbr2016



        /// <summary>
        /// New tillage rotation abbreviations effective in the 2016 crop year
        /// It will also update the field plans
        /// </summary>
        /// <returns></returns>
        public int RepairTillageAbbr2016()
		{
			int repairCount = 0;
			if (!DataAccess.Data.IsActive) { return repairCount; }							// InitiateData has not been called
			if (DataAccess.Data.FarmsList.Count <= 0) { return repairCount; } // There is no Snap Data to fix
			// The name passed in does not contain "TillageNames2015", so the 2015 abbreviations
			// are resolved in the 2015 lookup file and the 2016 ones in the current file.
			return ReplaceTillageAbbr2016("RepairTillageAbbr2016", Lists.Data.tillageCrops2016, Lists.Data.tillageAbbrFrom2015, Lists.Data.tillageAbbrTo2016);
		}    // RepairTillageAbbr2016


        /// <summary>
        /// Regenerate all field names, should be done with the 2017 version
        /// </summary>
        /// <returns></returns>
        private int RepairFieldNames2017()
        {
            // Always returns 0, whatever the two calls below change.
            int repairCount = 0;

            // Names are rebuilt before crop years are purged.
            UpdateData.Data.RepairAlphaNumericNames(false);
            UpdateData.Data.PurgeCropYears();
            return repairCount;
        }     // RepairFieldNames2017


        private int RepairFieldNames2018()
        {
            string lastCheck = "DatabaseMaint::RepairDatabase RepairFieldNames2018";
            int repairCount = 0;

            // Nothing runs unless at least one field has a DisplayIndex of 0 or below; when that
            // is true, every field is renamed and renumbered.
            if (DataAccess.Data.FieldsList.Count == 0) { return repairCount; }
            List <DejaDAL.Fields> missing = DataAccess.Data.FieldsList.FindAll(f => f.DisplayIndex <= 0);
            if (missing.Count == 0) { return repairCount; }

            string lastField = "";
            try
            {
                List<DejaDAL.Fields> badLst = new List<DejaDAL.Fields>();
                // The first pass recomputes AlphaNumericName from Name for each field and gathers
                // fields with an empty ID, which are counted and deleted.
                List<DejaDAL.Fields> fields = (from o in DataAccess.Data.FieldsList orderby o.AlphaNumericName select o).ToList();

                foreach (DejaDAL.Fields field in fields)
                {
                    if ((field==null) || (field.ID.Equals(Guid.Empty))) { badLst.Add(field); continue; }        // Actually cannot capture a Null Field here
                    // lastField records the field in progress for the error log: square brackets
                    // mark the renaming pass and angle brackets the numbering pass.
                    lastField = "[" + field.Name + "]";
                    field.AlphaNumericName = Utility.Parsers.Data.GetAlphaNumericString(field.Name);       // force update naming          
                 }

                repairCount += badLst.Count;
                RemoveData.Data.DeleteFromList(badLst);
                DataAccess.Data.Save(typeof(DejaDAL.Fields), false);
                // The list is sorted again using the names just rebuilt, so display order follows
                // the new AlphaNumericName values. Despite its name, missing now holds all fields.
                missing = (from o in DataAccess.Data.FieldsList orderby o.AlphaNumericName select o).ToList();

                int displayIndex = 1;
                foreach (DejaDAL.Fields field in missing)
                {
                    lastField = "<" + field.Name + ">";
                    // Only fields whose index actually changes are counted. For example, indexes
                    // 1, 0, 2 in sort order become 1, 2, 3, which counts 2 repairs.
                    if (!field.DisplayIndex.Equals(displayIndex)) { repairCount++; }
                    field.DisplayIndex = displayIndex++;
                }

                if (missing.Count > 0)
                {
                    DataAccess.Data.Save(typeof(DejaDAL.Fields), false);
                }
            }
            catch (Exception ex)
            {
                WriteToSysLog(ex.Message, lastCheck + " Last field: " + lastField, Log.Error);
            }
            return repairCount;
        }     // RepairFieldNames2018


        /// <summary>
        /// This method will turn off CAFO Conduits in the Restriction Maps when CAFO is off
        /// </summary>
        /// <returns></returns>
        private int RepairRestrictions2018()
        {
            int repairCount = 0;
            // CAFO status is read once from the current farm and applies to every restriction
            // record here.
            bool isCafo = GetData.Data.getCurrentFarm().IsCafo;

            // Only records with a conduit mask set are examined.
            List<DejaDAL.FieldRestrictions> recs = DataAccess.Data.FieldRestrictionsList.FindAll(f => (f.RestrictionMaskConduits > 0) || (f.RestrictionMaskConduitsCafo > 0));
            foreach (DejaDAL.FieldRestrictions r in recs)
            { 
                // Records whose field cannot be found are skipped and left as they are.
                if (GetData.Data.getFieldByID(r.farmID, r.fieldID).ID.Equals(Guid.Empty)) { continue; }       // Orphaned           
                if (! isCafo)
                {
                    // A repair is counted only when a CAFO mask was actually nonzero, but both
                    // CAFO masks are cleared either way.
                    if ((r.RestrictionMaskCafo != 0) || (r.RestrictionMaskConduitsCafo != 0)) { repairCount++; }
                    r.RestrictionMaskCafo = 0;
                    r.RestrictionMaskConduitsCafo = 0;
                }        // not CAFO
                // A field with no map restrictions has its conduit masks cleared, and this always
                // counts a repair. One record can therefore add 2 to the total.
                if (GetData.Data.getMapRestrictions(r.fieldID, "").Count.Equals(0))
                {
                    r.RestrictionMaskConduits = 0;
                    r.RestrictionMaskConduitsCafo = 0;
                    repairCount++;
                    if (!GetData.Data.getCurrentFarm().IsCafo) { r.RestrictionMaskCafo     = 0;  }
                }
            }
            if (repairCount > 0)
            {
                DataAccess.Data.Save(typeof(DejaDAL.FieldRestrictions), false);
            }
            // N restrictions are recalculated even when nothing was repaired.
            UpdateData.Data.UpdateNRestrictions(true);
            return repairCount;
        }     // RepairRestrictions2018
      

        public int RepairNoManureAcres2018()
        {
            int repairCount = 0;
            // Iterates over a copy of the field list, because UpdateNoManureAcres can change
            // FieldsList while the loop runs.
            foreach (DejaDAL.Fields fld in DataAccess.Data.FieldsList.ToList())   // because of “collection was modified”
            {
                if (UpdateData.Data.UpdateNoManureAcres(fld, false))
                {
                    repairCount++;
                }
            }
            if (repairCount > 0)
            {
                // The per-field updates change spreadable-acre records, so FieldSpreadableAcres is
                // the type saved.
                DataAccess.Data.Save(typeof(DejaDAL.FieldSpreadableAcres), false);
            }
            return repairCount;
        }       // RepairNoManureAcres2018()


        private int RepairModelResults2019()
        {
            // -1 means the repair was not run: either the data is inactive or repairs have already
            // been attempted on this load. 0 means it ran and found nothing.
            int repairCount = -1;
            if (!DataAccess.Data.IsActive) { return repairCount; }              // InitiateData has not been called

            if (GetData.Data.repairsThisVersion() > 1) { return repairCount; }  // Repairs have already been attempted on this load

            string lastCheck = "DatabaseMaint::RepairDatabase  - RepairModelResults2019()";
            // Takes a snapshot of the counts of the nine lists before any step runs. Each step's
            // effect is measured as the sum of absolute count changes, so additions and removals
            // both count.
            int cPlans = DataAccess.Data.FieldPlansList.Count;
            int cRestriction = DataAccess.Data.FieldRestrictionsList.Count;
            int cCropYears = DataAccess.Data.CropYearsList.Count;
            int cResCompliance = DataAccess.Data.ModelResultsComplianceList.Count;
            int cResLowReleaseRate = DataAccess.Data.ModelResultsLRList.Count;
            int cResN = DataAccess.Data.ModelResultsNMList.Count;
            int cResPI = DataAccess.Data.ModelResultsPIList.Count;
            int cResR2 = DataAccess.Data.ModelResultsR2List.Count;
            int cResR2PTrade = DataAccess.Data.ModelResultsR2PTradeList.Count;

            repairCount = 0;
            int delta = 0;

            try
            {
                RepairOrphans();
                delta += Math.Abs(cPlans - DataAccess.Data.FieldPlansList.Count);
                delta += Math.Abs(cRestriction - DataAccess.Data.FieldRestrictionsList.Count);
                delta += Math.Abs(cCropYears - DataAccess.Data.CropYearsList.Count);
                delta += Math.Abs(cResCompliance - DataAccess.Data.ModelResultsComplianceList.Count);
                delta += Math.Abs(cResLowReleaseRate - DataAccess.Data.ModelResultsLRList.Count);
                delta += Math.Abs(cResN - DataAccess.Data.ModelResultsNMList.Count);
                delta += Math.Abs(cResPI - DataAccess.Data.ModelResultsPIList.Count) ;
                delta += Math.Abs(cResR2 - DataAccess.Data.ModelResultsR2List.Count);
                delta += Math.Abs(cResR2PTrade - DataAccess.Data.ModelResultsR2PTradeList.Count);

                if (delta > 0)
                {
                    // The baseline is re-read after a change so the next step's delta measures
                    // only that step.
                    Log.WriteEntry(delta.ToString() + " - RepairOrphans() records removed.", lastCheck, Log.Warning);
                    cPlans = DataAccess.Data.FieldPlansList.Count;
                    cRestriction = DataAccess.Data.FieldRestrictionsList.Count;
                    cCropYears = DataAccess.Data.CropYearsList.Count;
                    cResCompliance = DataAccess.Data.ModelResultsComplianceList.Count;
                    cResLowReleaseRate = DataAccess.Data.ModelResultsLRList.Count;
                    cResN = DataAccess.Data.ModelResultsNMList.Count;
                    cResPI = DataAccess.Data.ModelResultsPIList.Count;
                    cResR2 = DataAccess.Data.ModelResultsR2List.Count;
                    cResR2PTrade = DataAccess.Data.ModelResultsR2PTradeList.Count;
                    repairCount += delta;                  
                }
                 
                ValidateCropYears();
                delta = 0;
                delta += Math.Abs(cPlans - DataAccess.Data.FieldPlansList.Count);
                delta += Math.Abs(cRestriction - DataAccess.Data.FieldRestrictionsList.Count);
                delta += Math.Abs(cCropYears - DataAccess.Data.CropYearsList.Count);
                delta += Math.Abs(cResCompliance - DataAccess.Data.ModelResultsComplianceList.Count);
                delta += Math.Abs(cResLowReleaseRate - DataAccess.Data.ModelResultsLRList.Count);
                delta += Math.Abs(cResN - DataAccess.Data.ModelResultsNMList.Count);
                delta += Math.Abs(cResPI - DataAccess.Data.ModelResultsPIList.Count);
                delta += Math.Abs(cResR2 - DataAccess.Data.ModelResultsR2List.Count);
                delta += Math.Abs(cResR2PTrade - DataAccess.Data.ModelResultsR2PTradeList.Count);
                if (delta > 0)
                {
                    Log.WriteEntry(delta.ToString() + " - ValidateCropYears() records added.", lastCheck, Log.Warning);
                    cPlans = DataAccess.Data.FieldPlansList.Count;
                    cRestriction = DataAccess.Data.FieldRestrictionsList.Count;
                    cCropYears = DataAccess.Data.CropYearsList.Count;
                    cResCompliance = DataAccess.Data.ModelResultsComplianceList.Count;
                    cResLowReleaseRate = DataAccess.Data.ModelResultsLRList.Count;
                    cResN = DataAccess.Data.ModelResultsNMList.Count;
                    cResPI = DataAccess.Data.ModelResultsPIList.Count;
                    cResR2 = DataAccess.Data.ModelResultsR2List.Count;
                    cResR2PTrade = DataAccess.Data.ModelResultsR2PTradeList.Count;
                    repairCount += delta;                  
                }


                // Checks crop years against the average size of the six model-result lists, using
                // integer division. For example, 10 crop years with result lists of 10 each gives
                // 60 / 6 = 10, so no duplicate repair is triggered; lists of 12, 10, 10, 10, 10,
                // 10 give 62 / 6 = 10 as well.
                bool repairDup = (cCropYears != (cResCompliance + cResLowReleaseRate + cResN + cResPI + cResR2 + cResR2PTrade) / 6);

                // Duplicates are repaired when an earlier step changed anything or when the counts
                // disagree. The non-short-circuit | evaluates both operands, but both are plain
                // bools.
                if ((repairCount > 0) | repairDup)
                {
                    RepairDuplicates();
                    delta = 0;
                    delta += Math.Abs(cPlans - DataAccess.Data.FieldPlansList.Count);
                    delta += Math.Abs(cRestriction - DataAccess.Data.FieldRestrictionsList.Count);
                    delta += Math.Abs(cCropYears - DataAccess.Data.CropYearsList.Count);
                    delta += Math.Abs(cResCompliance - DataAccess.Data.ModelResultsComplianceList.Count);
                    delta += Math.Abs(cResLowReleaseRate - DataAccess.Data.ModelResultsLRList.Count);
                    delta += Math.Abs(cResN - DataAccess.Data.ModelResultsNMList.Count);
                    delta += Math.Abs(cResPI - DataAccess.Data.ModelResultsPIList.Count);
                    delta += Math.Abs(cResR2 - DataAccess.Data.ModelResultsR2List.Count);
                    delta += Math.Abs(cResR2PTrade - DataAccess.Data.ModelResultsR2PTradeList.Count);
                    if (delta > 0)
                    {
                        Log.WriteEntry(delta.ToString() + " - RepairDuplicates() records removed.", lastCheck, Log.Warning);
                        repairCount += delta;
                    }
                }
            }
            catch (Exception ex)
            {
                // An exception stops the remaining steps, and the count gathered so far is
                // returned.
                Log.WriteEntry(ex.Message, lastCheck, Log.Error);
            }
            
            return repairCount;
        } // RepairModelResults2019


        private int RepairFields2019()
        {
            int repairCount = 0;
            // Skipped, with 0 returned, when repairs have already been attempted on this load.
            if (GetData.Data.repairsThisVersion() > 1) { return repairCount; }  // Repairs have already been attempted on this load

            string fldName = "None";
            // Soil symbols that begin with "Multi" or "Unlist" in any case are replaced with
            // "None". Each list is counted on its own, so a record matching on both symbols adds
            // 2.
            List<DejaDAL.FieldRestrictions> cafoRestrictions= DataAccess.Data.FieldRestrictionsList.FindAll(f => f.CafoNRestrictionSoilSymbol.StartsWith("Multi", StringComparison.OrdinalIgnoreCase) || f.CafoNRestrictionSoilSymbol.StartsWith("Unlist", StringComparison.OrdinalIgnoreCase));
            repairCount += cafoRestrictions.Count;
            foreach (DejaDAL.FieldRestrictions c in cafoRestrictions)
            {
                c.CafoNRestrictionSoilSymbol = fldName;
            }

            List<DejaDAL.FieldRestrictions> nRestrictions = DataAccess.Data.FieldRestrictionsList.FindAll(f => f.NRestrictionSoilSymbol.StartsWith("Multi", StringComparison.OrdinalIgnoreCase) || f.NRestrictionSoilSymbol.StartsWith("Unlist", StringComparison.OrdinalIgnoreCase));
            repairCount += nRestrictions.Count;
            foreach (DejaDAL.FieldRestrictions c in nRestrictions)
            {
                c.NRestrictionSoilSymbol = fldName;
            }

            return repairCount;
        } // RepairFields2019

        private int RepairFieldPlans2019()
        {
            int repairCount = 0;
            // When there are no more plans than fields, the method returns 0 without looking for
            // duplicates per field.
            if (DataAccess.Data.FieldPlansList.Count <= DataAccess.Data.FieldsList.Count)
            {
                return repairCount;
            }
            List<DejaDAL.FieldPlans> badFieldPlansList = new List<DejaDAL.FieldPlans>();
            foreach (DejaDAL.Fields field in DataAccess.Data.FieldsList)
            {
                // Sorts a field's plans by latest StartYear, then by longest RotationLength. The
                // first plan is kept and every other one is deleted. For example, plans starting
                // 2018 with length 4, 2020 with length 3 and 2020 with length 5 keep 2020 with
                // length 5 and delete 2.
                List<DejaDAL.FieldPlans> furthestAheadList = (from o in DataAccess.Data.FieldPlansList.FindAll(f => f.fieldID == field.ID) orderby o.StartYear descending, o.RotationLength descending select o).ToList();
                if(furthestAheadList.Count > 1)
                {
                    for(int i = 1; i < furthestAheadList.Count; i++)
                    {
                        repairCount++;
                        badFieldPlansList.Add(furthestAheadList[i]);
                    }
                }
            }

            if(repairCount > 0)
            {
                // The log entry names RepairFields2019() as its source, not this method.
                Log.WriteEntry("Duplicate Field plans records deleted: " + repairCount.ToString(), "RepairFields2019()", Log.Warning);
            }

            if(badFieldPlansList.Count > 0)
            {
                DataAccess.Data.Delete(badFieldPlansList);
                DataAccess.Data.Save(typeof(DejaDAL.FieldPlans), false);
            }

            return repairCount;
        }

        private int RepairRotations2019()
        {
            int repairCount = 0;
            // verifyRotations is called with its repair flag true and returns text describing the
            // problems, or an empty string when there are none.
            string result = GetData.Data.verifyRotations("RepairRotations2019", true, null);
            if (!string.IsNullOrWhiteSpace(result))
            {
                // The count is the number of '.'-separated pieces in the text. For example, "x.y."
                // splits into "x", "y" and "", giving 3.
                repairCount = result.Split('.').Length;
            }
            return repairCount;
        } // RepairRotations2019

        private int RepairMRTN2019()
        {
            // Selects crop years from 2020 onward that have corn MRTN and an MRTN range of 1.
            List<DejaDAL.CropYears> badMRTNRanges = DataAccess.Data.CropYearsList.FindAll(c => c.CropYear >= 2020 && CheckData.Data.HasCornMRTN(c) && c.MRTNRange.Equals(1));
            // All or nothing: if any selected record has a price ratio other than exactly 0.05,
            // nothing is changed and 0 is returned.
            if (badMRTNRanges.Count.Equals(0) || badMRTNRanges.Find(c=>!c.PriceRatio.Equals(0.05)) !=null)
            {
                return 0;
            }

            // Every selected record is set to 0.1 in memory. This method does not call Save.
            badMRTNRanges.ForEach(c => c.PriceRatio = 0.1);
            return badMRTNRanges.Count;
        } // RepairMRTN2019

        private int RepairYYYY2019()
        {
            // Does no work and always returns 0.
            int repairCount = 0;

            return repairCount;
        }     // RepairYYYY2019


        private int RepairZZZZ2019()
        {
            // Does no work and always returns 0.
            int repairCount = 0;

            return repairCount;
        }     // RepairZZZZ2019


    }      // RepairDatabase
}        // namespace

/*
 * Splits one field into a requested number of sub-fields and copies its dependent records to each
 * of them with new IDs. The copied records are problems, spreadable acres, plans, restrictions,
 * map data, soil tests and samples, crop years, nutrient, fertilizer and lime applications, and
 * daily log entries with their cross references. The copy loop collects everything in local lists,
 * and those lists are appended to the shared DataAccess lists and saved only after the loop
 * finishes without an exception. The remaining methods count fields, total active or inactive
 * acres and find a field's index. They also return fields sorted by alphanumeric name, and pick
 * active fields in transition counties for GDD, optionally narrowed to a group or sub-farm.
 */
#region

using System;
using System.Collections.Generic;
using System.Linq;
using SnapPlus.Abstract;
using SnapPlus.DejaDAL;
using static SnapPlus.Logging.Syslog;
using SnapPlus.Utility;

#endregion

namespace SnapPlus
{
    public partial class GetData : AbstractSnapPlus
    {
        /// <summary>
        /// Method to Split a field into several 'sub-fields'  Equip and water data fields are also copied.
        /// </summary>
        /// <param name="theField"></param>
        /// <param name="theCount"></param>
        /// <returns></returns>
        public List<Fields> SplitFieldAndData(Fields theField, int theCount)
        {

            // Every failure path returns this list while it is still empty, and success returns
            // nFields instead, so callers can treat an empty result as failure. A count of zero or
            // less also gives an empty result, because the copy loop never runs, but the save at
            // the end still happens.
            List<Fields> newFields = new List<Fields>();

            // Refreshes the source field's spreadable acres before getSpreadableAcres reads them
            // below, so each split copy starts from current figures.
            UpdateData.Data.RefreshSpreadableAcres(theField);

            var returnStr = "";
            var farmID = theField.farmID;
            var fieldID = theField.ID;
            // An empty ID or a blank name stops the split before anything is looked up or created.
            if (fieldID.Equals(Guid.Empty) || string.IsNullOrWhiteSpace(theField.Name))
            {
                returnStr = "Failure: Invalid field ID or Name";
                Log.WriteEntry(returnStr, nameof(SplitFieldAndData), Log.Warning);
                return newFields;
            }

            //Find an unused name...
            var findX = -1;
            // Each pattern is tried in order, with xxx replaced by S and a two-digit number. For a
            // field named North split 3 ways, the first pattern tests North [S01], North [S02] and
            // North [S03]. The first pattern with no clash for every number is used.
            var testStr = new List<string> {" [xxx]", " (xxx)", " <xxx>", " {xxx}", "-xxx"};
            var aX = 0;
            foreach (string col in testStr)
            {
                var useIt = true;
                for (var fieldNum = 1; fieldNum <= theCount; fieldNum++)
                {
                    var testName = theField.Name + col.Replace("xxx", "S"+fieldNum.ToString().PadLeft(2,'0'));
                    // The clash check covers the whole FieldsList, not just this farm, and ignores
                    // case, so NORTH [S02] in any farm rules out that pattern.
                    if (DataAccess.Data.FieldsList.Find(f => f.Name.Equals(testName, StringComparison.OrdinalIgnoreCase)) != null)
                    {
                        useIt = false; break;
                    }
                }

                if (useIt)
                {
                    findX = aX;
                    break;
                }
                aX++;
            }

            // All five patterns clashed for at least one number, so no suffix can be used.
            if (findX < 0)
            {
                returnStr = "Failure: Name conflict for '" + theField.Name + "'- try renaming the field and try again.";
                Log.WriteEntry(returnStr, nameof(SplitFieldAndData), Log.Warning);
                return newFields;
            }

            var newFieldNameEnd = testStr[findX];

            var nFields = new List<Fields>();                       // New fields
            var nPlans = new List<FieldPlans>();                    // New field plans list
            var nRestrictions = new List<FieldRestrictions>();      // New field restrictions list
            var nProblems = new List<FieldProblems>();              // New Problems list
            // These problems are read once here and copied again inside the loop for each new
            // field.
            var nOldProblems = getFieldProblems(theField.ID);       // Get the current problems from the database
            var nSpreadable = new List<FieldSpreadableAcres>();     // New Spreadable Acres list
            // The same spreadable records are divided by the count for every new field further
            // down.
            var nOldSpreadable = getSpreadableAcres(theField);      // get the current spreadable record from the database SEE below for new field
            var nMaps = new List<mapFields>();                      // New map data list
            var nFarmsXref = new List<FarmFieldsXref>();            // New Field Cross reference to farms
            var nIDXRef = new List<IDXRefRecord>();                 // Cross reference between original field and new fields
            var nIDXRefDates = new List<IDXRefRecord>();            // Cross Reference between original Soil Test id and date and split soil test id and date

            // Soil tests, samples and crop years of the original field are gathered once and
            // copied once per new field.
            var nSolTsts = DataAccess.Data.SoilTestsList.FindAll(f => f.fieldID.Equals(fieldID)); 
            var nSolSmples = DataAccess.Data.SoilTestSamplesList.FindAll(f => f.fieldID.Equals(fieldID));
            var nYears = DataAccess.Data.CropYearsList.FindAll(f => f.fieldID.Equals(fieldID));

            // Maps each old nutrient, fertilizer or lime application ID to its copy. Every new
            // field adds entries for the same old IDs, so FindLast returns the copy made for the
            // field currently being built.
            var nAppIdxRefs = new List<IDXRefRecord>();

            // Only applications with a positive Rate are copied. Zero-rate applications are not
            // carried to the new fields.
            var oldNutAps = DataAccess.Data.NutrientAppsList.FindAll(f => f.fieldID.Equals(fieldID) && f.Rate > 0);
            var oldFertAps = DataAccess.Data.FertilizerAppsList.FindAll(f => f.fieldID.Equals(fieldID) && f.Rate > 0);
            var oldLmeAps = DataAccess.Data.LimeAppsList.FindAll(f => f.fieldID.Equals(fieldID) && f.Rate > 0);

            // Daily log entries need both a positive Rate and a positive SpreaderVolume to be
            // copied.
            var oldDailyLogApps =
                DataAccess.Data.NutrientDailyLogList.FindAll(f => f.fieldID.Equals(fieldID) && f.Rate > 0 && f.SpreaderVolume > 0);
            // Keeps only the log cross references whose dailyLogID belongs to one of the selected
            // log entries.
            var dailyLogXrefs = DataAccess.Data.NutrientDailyLogXrefList.FindAll(f =>
                oldDailyLogApps.FindIndex(a => a.ID.Equals(f.dailyLogID)) >= 0);

            var nSolTsts2 = new List<SoilTests>();               // New Soil tests - we have to do this in stages
            var nSolSmples2 = new List<SoilTestSamples>();      // New Soil tests
            var nYears2 = new List<CropYears>();                // New Crop Years

            var nNutAps = new List<NutrientApps>();                   // New nut applications
            var nFertAps = new List<FertilizerApps>();               // New Fertilizer Applications
            var nLmeAps = new List<LimeApps>();                     // New Lime Applications
            var nLogAps = new List<NutrientDailyLog>();               // New Applications
            var nLogAppsXrefs = new List<NutrientDailyLogXref>();      // New Applications Xrefs

            var oldPlans = getFieldPlans(farmID, fieldID);
            // An empty ID means no stored plan was found. A blank plan tied to the original field
            // is used instead, so each new field still gets one.
            if (oldPlans.ID.Equals(Guid.Empty))
            {
                oldPlans = new FieldPlans {farmID = theField.farmID, fieldID = theField.ID};
            }
            var oldRestrict = getFieldRestrictions(farmID, fieldID);
            // Same fallback for restrictions: a blank record stands in when none is stored.
            if (oldRestrict.ID.Equals(Guid.Empty))
            {
                oldRestrict = new FieldRestrictions {farmID = theField.farmID, fieldID = theField.ID};
            }

            // Uses the version string of the first database version record, or the current year
            // when there are none, for the map farm update.
            var dbVers = getDatabaseVersions(false);     //always use refreshed data
            string yr = DateTime.Now.Year.ToString();
            if (dbVers.Count > 0)
            {
                yr = dbVers[0].Version;
            }
            var snf = UpdateData.Data.UpdateSnapMapFarm(yr);
            var mpf = getMapField(fieldID);     // Find the map field..
            // When the field has no map record, one is built from the field's own values and added
            // to the data before the copy loop. It is added outside the try, so it remains even if
            // the split fails later.
            if (mpf == null || mpf.ID.Equals(Guid.Empty)) // search didn't find or we need to create if there isn't one
            {
                mpf = new mapFields
                {
                    SnapMapFarmID = snf.SnapMapFarmID, farmID = theField.farmID, fieldID = theField.ID,
                    IsLocked = theField.IsLocked, Acres = theField.Acres,
                    BelowFieldSlopeToWater = theField.SlopeToWater, County = theField.County,
                    DistanceToPerennialWater = theField.SlopeLengthToWater, DistToWaterFeet = 0,
                    GeoFeature = "", SoilSymbol = theField.SoilSymbol, SoilSymbolAg = theField.SoilSymbolAg,
                    SubfarmName = theField.subFarmName
                };
                UpdateData.Data.AddToList(mpf, true);
            }

            // New acres come from the farmed acres, not theField.Acres, and are rounded to 2
            // places. For 10 farmed acres split 3 ways, each field gets 3.33, which totals 9.99,
            // so the bump is +0.01 and the first field gets 3.34. For 20 acres split 3 ways, each
            // gets 6.67, which totals 20.01, so the first gets 6.66.
            double acreCount = theCount;
            var farmAcres = getFarmedAcres(theField);
            var newAcres = Math.Round(farmAcres / acreCount, 2);
            double acreBump = 0;

            // Shares below 0.1 are raised to 0.1 without a bump. For example, 0.2 acres split 3
            // ways gives 0.1 per field, 0.3 in total.
            if (newAcres < 0.1)
            {
                newAcres = 0.1;
            }
            else if ((newAcres*acreCount) < farmAcres)
            {
                acreBump = 0.01;
            }
            else if ((newAcres*acreCount) > farmAcres)
            {
                acreBump = -0.01;
            }


            try
            {
                for (var fieldX = 1; fieldX <= theCount; fieldX++)
                {
                    var newField = new Fields();
                    // Each new field starts as a copy of the original. Its ID, acres, names, label
                    // and lock flag are then overridden.
                    Classes.CopyTo(theField, newField);
                    newField.ID = Guid.NewGuid();
                    newField.Acres = newAcres;
                    // Only the first sub-field absorbs the rounding bump, so the others keep
                    // identical acreage.
                    if (fieldX == 1) { newField.Acres += acreBump; }
                    
                    //Edit the field name
                    newField.Name = theField.Name + newFieldNameEnd.Replace("xxx", "S"+fieldX.ToString().PadLeft(2,'0'));
                    // getFields sorts on AlphaNumericName, so this keeps the new names in sorted
                    // listings.
                    newField.AlphaNumericName = Parsers.Data.GetAlphaNumericString(newField.Name);
                    // Only occurrences of the original name inside the label are replaced. A label
                    // that doesn't contain the name stays as it was.
                    newField.Label = theField.Label.Replace(theField.Name, newField.Name);
                    newField.IsLocked = false;

                    //Make the new Problem...
                    foreach (FieldProblems prbItem in nOldProblems)
                    {
                        var prb = new FieldProblems();
                        Classes.CopyTo(prbItem, prb);
                        prb.ID = Guid.NewGuid();
                        prb.fieldID = newField.ID;
                        nProblems.Add(prb);
                    }

                    //Make the new Spreadable... (we split it into all the new fields
                    foreach (FieldSpreadableAcres spItem in nOldSpreadable)
                    {
                        var spr = new FieldSpreadableAcres();
                        Classes.CopyTo(spItem, spr);
                        spr.ID = Guid.NewGuid();
                        spr.fieldID = newField.ID;
                        // Each copy gets the original spreadable acres divided by the count and
                        // rounded to 2 places, with no bump. For example, 25 acres split 4 ways
                        // gives 6.25. The refresh after saving recomputes them per field.
                        spr.Acres = Math.Round(spr.Acres/theCount, 2);
                        spr.IsLocked = false;
                        nSpreadable.Add(spr);
                    }

                    //Make the cross references to farm/field
                    var xref = new FarmFieldsXref {farmID = newField.farmID, fieldID = newField.ID};

                    //Fix up the field Plan
                    var newPlan = new FieldPlans();
                    Classes.CopyTo(oldPlans, newPlan);
                    newPlan.ID = Guid.NewGuid();
                    newPlan.fieldID = newField.ID;

                    //Fix up the restrictions
                    var newRestrict = new FieldRestrictions();
                    Classes.CopyTo(oldRestrict, newRestrict);
                    newRestrict.fieldID = newField.ID;
                    newRestrict.ID = Guid.NewGuid();

                    //Fix up the map
                    var newMap = new mapFields();
                    // The map copy keeps the source's farm and soil data. SnapMapFieldID and
                    // GeoFeature are cleared because the new field has no shape of its own yet.
                    Classes.CopyTo(mpf, newMap);
                    newMap.fieldID = newField.ID;
                    newMap.ID = Guid.NewGuid();
                    newMap.SnapMapFieldID = "";
                    newMap.IsActive = true;
                    newMap.IsLocked = false;
                    newMap.Name = newField.Name;
                    newMap.GeoFeature = "";

                    // Build cross reference to fieldName
                    var idxRef = new IDXRefRecord {oldID = fieldID, newID = newField.ID, Data = newField.Name};
                    nIDXRef.Add(idxRef);

                    nFields.Add(newField);
                    nPlans.Add(newPlan);
                    nRestrictions.Add(newRestrict);
                    nFarmsXref.Add(xref);
                    nMaps.Add(newMap);

                    ///////////////////////////////////////////
                    // SoilTests & Soil Samples
                    foreach (SoilTests oldTest in nSolTsts)
                    {
                        var newTest = new SoilTests();
                        // Every new field gets its own copy of every soil test, and the test's
                        // notes are replaced by a split message.
                        Classes.CopyTo(oldTest, newTest);
                        newTest.ID = Guid.NewGuid();
                        newTest.farmID = farmID;
                        newTest.fieldID = newField.ID;
                        newTest.Notes = "Split field " + theField.Name + " into " + theCount + " fields.";
                        nSolTsts2.Add(newTest);

                        // Samples are matched to their test by testID, so each copied sample is
                        // re-linked to the copied test below.
                        var oldSamples = nSolSmples.FindAll(s => s.testID.Equals(oldTest.ID));
                        // Add it to the idx refs for Crop Years as they destroy the link for the older dates, so we want to
                        // preserve the soil test date with the change
                        var idxRefDate = new IDXRefRecord {oldID = oldTest.ID, newID = newTest.ID, Data = oldTest.TestDate};
                        // Entries accumulate across all new fields, and the crop-year lookup uses
                        // FindLast to reach this field's copy of a test.
                        nIDXRefDates.Add(idxRefDate);

                        foreach (SoilTestSamples oldSample in oldSamples)
                        {
                            var tmpSoilSmpl = new SoilTestSamples();
                            Classes.CopyTo(oldSample, tmpSoilSmpl);
                            tmpSoilSmpl.ID = Guid.NewGuid();
                            tmpSoilSmpl.farmID = farmID;
                            tmpSoilSmpl.fieldID = newField.ID;
                            tmpSoilSmpl.testID = newTest.ID;
                            // SourceData is rebuilt from the old sample through
                            // getSoilSampleSourceData rather than taken from the property copy.
                            tmpSoilSmpl.SourceData = getSoilSampleSourceData(oldSample);
                            nSolSmples2.Add(tmpSoilSmpl);
                        }
                    }

                    ///////////////////////////////////////////
                    // Crop Years
                    foreach (CropYears crpYear in nYears)
                    {
                        var newCropy = new CropYears();
                        Classes.CopyTo(crpYear, newCropy);
                        newCropy.ID = Guid.NewGuid();
                        // update the data...
                        newCropy.farmID = farmID;
                        newCropy.fieldID = newField.ID;

                        // if we found an xref with data, then we can grab the date, if not, then we drop back
                        // to a new guid and empty date..
                        var idxTstXref = nIDXRefDates.FindLast(s => s.oldID.Equals(crpYear.soilTestID));
                        if (idxTstXref != null)
                        {
                            newCropy.soilTestID = idxTstXref.newID;
                            newCropy.soilTestDate = idxTstXref.Data;
                        }
                        else
                        {
                            newCropy.soilTestID = Guid.NewGuid();   // just so we have a new value
                            newCropy.soilTestDate = "";
                        }

                        nYears2.Add(newCropy);
                    }

                    //////////////////////////////////
                    // Nutrient Apps
                    var rate = Math.Round(Convert.ToDouble(theCount), 0, MidpointRounding.AwayFromZero);
                    foreach (NutrientApps thisApp in oldNutAps)
                    {
                        var newApp = new NutrientApps();
                        Classes.CopyTo(thisApp, newApp);
                        newApp.ID = Guid.NewGuid();
                        newApp.fieldID = newField.ID;
                        // Copied applications are created inactive.
                        newApp.IsActive = false;
                        //Rate is correct
                        //Applied Rate is correct
                        newApp.AppliedAcres = Math.Round(newApp.AppliedAcres/rate, 2, MidpointRounding.AwayFromZero);
                        newApp.TotalApplied = newApp.AppliedAcres*newApp.AppliedRate;
                        // When Rate and AppliedRate differ by more than 0.5, Rate becomes
                        // AppliedRate scaled by PercentOfField. For example, 4000 at 50 percent
                        // gives 2000. Otherwise Rate is set equal to AppliedRate.
                        if (Math.Abs(newApp.AppliedRate - newApp.Rate) > 0.5)
                        {
                            newApp.Rate = thisApp.AppliedRate*(thisApp.PercentOfField/100); // recalc when percent is set
                        }
                        else
                        {
                            newApp.Rate = thisApp.AppliedRate;
                        }

                        nNutAps.Add(newApp);
                        var appIdxRef = new IDXRefRecord {oldID = thisApp.ID, newID = newApp.ID};
                        nAppIdxRefs.Add(appIdxRef);
                    }

                    //////////////////////////////////
                    // Fert Apps
                    foreach (FertilizerApps thisApp in oldFertAps)
                    {
                        var newApp = new FertilizerApps();
                        Classes.CopyTo(thisApp, newApp);
                        newApp.ID = Guid.NewGuid();
                        newApp.fieldID = newField.ID;
                        newApp.IsActive = false;
                        // Unlike nutrient apps, the applied rate and percent are assigned
                        // explicitly, and the acres are divided from the original record's values.
                        newApp.AppliedRate = thisApp.AppliedRate;
                        newApp.AppliedAcres = Math.Round(thisApp.AppliedAcres/rate, 2, MidpointRounding.AwayFromZero);
                        newApp.TotalApplied = newApp.AppliedAcres*newApp.AppliedRate;
                        newApp.PercentOfField = thisApp.PercentOfField;
                        // Same Rate rule as nutrient applications, based on the copied AppliedRate
                        // and Rate.
                        if (Math.Abs(newApp.AppliedRate - newApp.Rate) > 0.5)
                        {
                            newApp.Rate = thisApp.AppliedRate*(thisApp.PercentOfField/100);  // recalc when percent is set
                        }
                        else
                        {
                            newApp.Rate = thisApp.AppliedRate;
                        }

                        nFertAps.Add(newApp);
                        var appIdxRef = new IDXRefRecord {oldID = thisApp.ID, newID = newApp.ID};
                        nAppIdxRefs.Add(appIdxRef);
                    }

                    //////////////////////////////////
                    // Lime Apps
                    foreach (LimeApps thisApp in oldLmeAps)
                    {
                        var newApp = new LimeApps();
                        Classes.CopyTo(thisApp, newApp);
                        newApp.ID = Guid.NewGuid();
                        newApp.fieldID = newField.ID;
                        newApp.IsActive = false;
                        // Lime copies are forced to 100 percent of the field, with Rate equal to
                        // AppliedRate and no percent scaling.
                        newApp.AppliedAcres = Math.Round(newApp.AppliedAcres/rate, 2, MidpointRounding.AwayFromZero);
                        newApp.TotalApplied = newApp.AppliedAcres*newApp.AppliedRate;
                        newApp.PercentOfField = 100;
                        newApp.Rate = newApp.AppliedRate;
                        nLmeAps.Add(newApp);
                        var appIdxRef = new IDXRefRecord {oldID = thisApp.ID, newID = newApp.ID};
                        nAppIdxRefs.Add(appIdxRef);
                    }

                    //////////////////////////////////
                    // Daily Application Apps
                    foreach (NutrientDailyLog thisApp in oldDailyLogApps)
                    {
                        var newApp = new NutrientDailyLog();
                        Classes.CopyTo(thisApp, newApp);
                        newApp.ID = Guid.NewGuid();
                        newApp.fieldID = newField.ID;
                        newApp.fieldName = newField.Name;
                        // The copied entry is detached from any planned application.
                        newApp.plannedAppID = Guid.Empty;
                        // Acres and loads are divided by the count without rounding, unlike the
                        // application acres above. For example, 5 loads split 2 ways gives 2.5.
                        newApp.AcresApplied = newApp.AcresApplied/rate;
                        newApp.NumberOfLoads = newApp.NumberOfLoads/rate;
                        nLogAps.Add(newApp);
                        foreach (NutrientDailyLogXref oldXref in dailyLogXrefs.FindAll(x => x.dailyLogID.Equals(thisApp.ID)))
                        {
                            var newXref = new NutrientDailyLogXref();
                            Classes.CopyTo(oldXref, newXref);
                            newXref.ID = Guid.NewGuid();
                            newXref.dailyLogID = newApp.ID;
                            // The copy links to this field's copy of the application, and its total
                            // is divided as the entry's acres are.
                            newXref.nutrientAppID = nAppIdxRefs.FindLast(r => r.oldID.Equals(oldXref.nutrientAppID))?.newID ?? Guid.Empty;
                            newXref.TotalApplied = newXref.TotalApplied/rate;
                            nLogAppsXrefs.Add(newXref);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Lists built so far are discarded and the empty list is returned, so the shared
                // lists get none of the split's new records.
                returnStr = "Failure: Split field - " + ex.Message;
                Log.WriteEntry(returnStr, nameof(SplitFieldAndData), Log.Error);
                return newFields;
            }

            //Add them all to the DB
            DataAccess.Data.FieldsList.AddRange(nFields);
            DataAccess.Data.FieldProblemsList.AddRange(nProblems);
            DataAccess.Data.FieldSpreadableAcresList.AddRange(nSpreadable);
            DataAccess.Data.FieldPlansList.AddRange(nPlans);
            DataAccess.Data.FieldRestrictionsList.AddRange(nRestrictions);
            DataAccess.Data.mapFieldsList.AddRange(nMaps);
            DataAccess.Data.FarmFieldsXrefList.AddRange(nFarmsXref);
            DataAccess.Data.SoilTestsList.AddRange(nSolTsts2);
            DataAccess.Data.SoilTestSamplesList.AddRange(nSolSmples2);
            DataAccess.Data.CropYearsList.AddRange(nYears2);
            DataAccess.Data.NutrientAppsList.AddRange(nNutAps);
            DataAccess.Data.FertilizerAppsList.AddRange(nFertAps);
            DataAccess.Data.LimeAppsList.AddRange(nLmeAps);
            DataAccess.Data.NutrientDailyLogList.AddRange(nLogAps);
            DataAccess.Data.NutrientDailyLogXrefList.AddRange(nLogAppsXrefs);

            // Refresh spreadable acres on all new fields
            foreach (Fields f in nFields)
            {
                // Recomputes spreadable acres for each new field from the records just added,
                // replacing the divided values.
                UpdateData.Data.RefreshSpreadableAcres(f);
            }

            DataAccess.Data.Save(false); // just logging the changes for this one
            // The new fields are returned in suffix order, S01 first.
            return nFields;
        }


        /// <summary>
        /// Returns the total number of fields across all farms, or -1 when reading the count
        /// throws.
        /// </summary>
        public int getFieldListCount()
        {
            var r = -1;
            try
            {
                r = DataAccess.Data.FieldsList.Count;
            }
            catch (Exception)
            {
            }
            return r;
        }


        /// <summary>
        /// Sums over every active field with non-negative Acres, across all farms. farmed chooses
        /// getFarmedAcres over the stored Acres, and cnt counts the fields summed. An inactive
        /// database gives 0 and a count of 0.
        /// </summary>
        public double GetFarmAcres(bool farmed, out int cnt)
        {
            double nResult = 0;
            cnt = 0;

            if (!isDatabaseActive())
            {
                return nResult;
            }
            List<Fields> res =
                DataAccess.Data.FieldsList.FindAll(
                    Item => Item.Acres >= 0 && Item.IsActive);
            foreach (Fields theField in res)
            {
                cnt += 1;
                if (farmed)
                {
                    nResult += getFarmedAcres(theField);
                }
                else
                {
                    nResult += theField.Acres;
                }
            }
            return nResult;
        }


        /// <summary>
        /// Same totals as GetFarmAcres, but over inactive fields with non-negative Acres.
        /// </summary>
        public double GetFarmInactiveAcres(bool farmed, out int cnt)
        {
            double nResult = 0;

            cnt = 0;
            if (!isDatabaseActive())
            {
                return nResult;
            }
            List<Fields> res =
                DataAccess.Data.FieldsList.FindAll(
                    Item => Item.Acres >= 0 && !Item.IsActive);
            foreach (Fields theField in res)
            {
                cnt += 1;
                if (farmed)
                {
                    nResult += getFarmedAcres(theField);
                }
                else
                {
                    nResult += theField.Acres;
                }
            }
            return nResult;
        }

        /// <summary>
        /// farmID is first passed through getFarmID. The result is the field's position in
        /// FieldsList, or -1 when there is no match or the database is inactive.
        /// </summary>
        public int IndexOfField(Guid farmID, Guid ID)
        {
            if (!isDatabaseActive())
            {
                return -1;
            }
            farmID = getFarmID(farmID);
            return DataAccess.Data.FieldsList.FindIndex(f => f.farmID.Equals(farmID) && f.ID.Equals(ID));
        }

        /// <summary>
        /// Matches the name ignoring case within the resolved farm. The first match wins if names
        /// repeat.
        /// </summary>
        public int IndexOfField(Guid farmID, string name)
        {
            if (!isDatabaseActive())
            {
                return -1;
            }
            farmID = getFarmID(farmID);
            return
                    DataAccess.Data.FieldsList.FindIndex(
                        f => f.farmID.Equals(farmID) && f.Name.Equals(name, StringComparison.OrdinalIgnoreCase));
        }


        /// <summary>
        /// returns sorted list of fields.
        /// returns empty list if database not defined.
        /// </summary>
        /// <param name="farmID"></param>
        /// <param name="activeState"></param>
        /// <returns></returns>
        public List<Fields> getFields(Guid farmID, bool activeState)
        {
            farmID = getFarmID(farmID);
            List<Fields> rList = new List<Fields>();
            if (!isDatabaseActive())
            {
                return rList;
            }
            // Filters only by IsActive equal to activeState and orders by AlphaNumericName.
            rList = (
                from n in DataAccess.Data.FieldsList.FindAll(f => f.IsActive.Equals(activeState))
                orderby n.AlphaNumericName
                select n
                ).ToList();
            return rList;
        }


        /// <summary>
        /// returns sorted list of week zero fields to send to gdd.
        /// </summary>
        public List<Fields> getGDDFields()
        {
            List<Fields> aResult = new List<Fields>();

            if (!isDatabaseActive())
            {
                return aResult;
            }

            // get action list
            aResult = getFields(Guid.Empty, true).FindAll(f => Lists.Data.AllTransitionCountyNames.IndexOf(f.County) >= 0);
            return aResult;
        }

        /// <summary>
        /// returns sorted list of week zero fields to send to gdd.
        /// </summary>
        public List<Fields> getGDDFields(Guid sourceID)
        {
            List<Fields> fResult = new List<Fields>();

            if (!isDatabaseActive())
            {
                return fResult;
            }

            // get action list
            var theFields = getFields(Guid.Empty, true).FindAll(f => Lists.Data.AllTransitionCountyNames.IndexOf(f.County) >= 0);
            var farmID = getFarmID();
            // When the source is the current farm, every transition-county field is returned as
            // is.
            if (sourceID.Equals(farmID))
            {
                return theFields;
            }

            fResult.Clear();

            // first add the Farms
            foreach (Fields field in getFieldsInGroup(farmID, sourceID).FindAll(f => theFields.Find(o => o.ID.Equals(f.ID)) != null))
            {
                if (fResult.Find(f => f.ID.Equals(field.ID)) == null)
                {
                    fResult.Add(field);
                }
            }

            // now add the subFarm
            SubFarmNames name = getSubFarmName(farmID, sourceID);
            // A missing sub-farm or one with an empty ID adds nothing. Otherwise its fields are
            // appended with the same county filter and duplicate check.
            if (name != null)
            {
                if (!name.ID.Equals(Guid.Empty))
                {
                    foreach (
                        Fields field in
                            getFieldsInSubFarm(farmID, name.Name).FindAll(f => theFields.Find(o => o.ID.Equals(f.ID)) != null))
                    {
                        if (fResult.Find(f => f.ID.Equals(field.ID)) == null)
                        {
                            fResult.Add(field);
                        }
                    }
                }
            }
            return fResult;
        }
    }
}

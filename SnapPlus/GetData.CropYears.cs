/*
 * Runs queries over the in-memory crop-year list in DataAccess.Data. The results can be filtered
 * by field, farm, year range, soil test, crop name or irrigation, and most are ordered by crop
 * year. Two search methods build on these records: getCropSequence matches each field's years
 * against wanted current and prior crops, and getAppChangeRateMatches finds nutrient and
 * fertilizer applications that fit a season or spread method/rate change. Both load crop years
 * from two years before the start year so prior crops can be looked up, then sort the matching
 * field names with SortNumericList and build a tab-separated summary text. Some overloads catch
 * and log exceptions to Syslog and return an empty list, while others let exceptions propagate.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SnapPlus.Abstract;
using SnapPlus.DejaDAL;
using SnapPlus.Utility;

namespace SnapPlus
{
    public partial class GetData : AbstractSnapPlus
    {
        /// <summary>
        /// Returns every crop year of the field in ascending year order and reports the first and
        /// last year through the out values. For example, stored years 2021, 2019 and 2020 come
        /// back as 2019..2021, with firstYear 2019 and lastYear 2021. Only this overload checks
        /// isDatabaseActive first.
        /// </summary>
        public List<CropYears> getCropYears(Guid fieldID, out int firstYear, out int lastYear)
        {
            var returnList = new List<CropYears>();
            // Both out values must be set before the early return, so 0 stands for no data when
            // the database is inactive or the field has no records.
            firstYear = lastYear = 0;

            if (!isDatabaseActive()) return returnList;

            returnList = DataAccess.Data.CropYearsList.FindAll(f => f.fieldID.Equals(fieldID)).OrderBy(o => o.CropYear).ToList();

            var numberOfItems = returnList.Count;
            if (numberOfItems > 0)
            {
                // The list is sorted ascending, so its first and last entries hold the smallest
                // and largest years.
                firstYear = returnList[0].CropYear;
                lastYear = returnList[numberOfItems - 1].CropYear;
            }

            return returnList;
        }

        /// <summary>
        /// Returns the field's crop years whose year lies in the inclusive range, sorted by year.
        /// If filtering throws, the message is logged under className plus the method label and the
        /// empty list is returned.
        /// </summary>
        public List<CropYears> getCropYears(Guid farmID, Guid fieldID, int firstYear, int lastYear)
        {
            const string methodName = "getCropYears(firstYear to lastYear)";
            farmID = getFarmID(farmID);

            var returnList = new List<CropYears>();
            // Both bounds go by reference to SnapMath.getMinMax before the inclusive filter below
            // reads them.
            SnapMath.getMinMax(ref firstYear, ref lastYear);

            try
            {
                returnList = DataAccess.Data.CropYearsList.FindAll(Item => Item.fieldID.Equals(fieldID)
                                                                      && Item.CropYear >= firstYear && Item.CropYear <= lastYear).OrderBy(Item => Item.CropYear).ToList();
            }
            catch (Exception ex)
            {
                var message = ex.Message;
                Logging.Syslog.Log.WriteEntry(message, className + methodName, Logging.Syslog.Log.Error);
            }

            return returnList;
        }

        /// <summary>
        /// Same range filter as the single-field overload, but a record matches when its fieldID is
        /// found in fieldIDs by a linear IndexOf. There is no try/catch here, so exceptions from
        /// the query reach the caller.
        /// </summary>
        public List<CropYears> getCropYears(Guid farmID, List<Guid> fieldIDs, int firstYear, int lastYear)
        {
            farmID = getFarmID(farmID);

            SnapMath.getMinMax(ref firstYear, ref lastYear);
            return DataAccess.Data.CropYearsList.FindAll(f => fieldIDs.IndexOf(f.fieldID) >= 0
                                                                  && f.CropYear >= firstYear && f.CropYear <= lastYear).OrderBy(o => o.CropYear).ToList();
        }

        /// <summary>
        /// Returns all of the field's crop years sorted by year; an exception is logged and gives
        /// an empty list.
        /// </summary>
        public List<CropYears> getCropYears(Guid farmID, Guid fieldID)
        {
            const string methodName = "getCropYears()";
            farmID = getFarmID(farmID);

            var returnList = new List<CropYears>();
            try
            {
                returnList = DataAccess.Data.CropYearsList.FindAll(Item => Item.fieldID.Equals(fieldID)).OrderBy(Item => Item.CropYear).ToList();
            }
            catch (Exception ex)
            {
                var message = ex.Message;
                Logging.Syslog.Log.WriteEntry(message, className + methodName, Logging.Syslog.Log.Error);
            }

            return returnList;
        }

        /// <summary>
        /// Narrows the field's crop years to those whose soilTestID equals the given one, sorted by
        /// year. Errors are logged the same way as in the other overloads.
        /// </summary>
        public List<CropYears> getCropYears(Guid farmID, Guid fieldID, Guid soilTestID)
        {
            farmID = getFarmID(farmID);
            const string methodName = "getCropYears()";
            var returnList = new List<CropYears>();
            try
            {
                returnList = DataAccess.Data.CropYearsList.FindAll(Item => Item.fieldID.Equals(fieldID) && Item.soilTestID.Equals(soilTestID)).OrderBy(Item => Item.CropYear).ToList();
            }
            catch (Exception ex)
            {
                var message = ex.Message;
                Logging.Syslog.Log.WriteEntry(message, className + methodName, Logging.Syslog.Log.Error);
            }

            return returnList;
        }

        /// <summary>
        /// Matches farm, exact year and crop name with string.Equals, which is ordinal and
        /// case-sensitive. The result keeps the order of the stored list and is not sorted.
        /// </summary>
        public List<CropYears> getCropYears(Guid farmID, int year, string crop)
        {
            farmID = getFarmID(farmID);

            return DataAccess.Data.CropYearsList.FindAll(f => (f.farmID.Equals(farmID)) && (f.CropYear.Equals(year)) && f.CropName.Equals(crop));
        }

        /// <summary>
        /// Returns crop years from StartYear..EndYear on the named fields whose own crop and the
        /// crops at the one and two earlier positions match the wanted crops. results receives a
        /// count sentence followed by the sorted matching field names.
        /// </summary>
        public List<CropYears> getCropSequence(Guid farmID, List<string> fieldNames, int StartYear, int EndYear, string currentCrop, string Prior1Crop, string Prior2Crop, List<string> CurrentCrops, List<string> Prior1Crops, List<string> Prior2Crops, out string results)
        {
            farmID = getFarmID(farmID);
            results = "";
            var allCropYears = new List<CropYears>();
            SnapMath.getMinMax(ref StartYear, ref EndYear);

            var fieldNameList = new List<string>();

            // "Any" and "Multiple" clear the single-crop criterion to empty; the matching list can
            // still supply wanted crops for that position.
            if (currentCrop.Equals("Any") || currentCrop.Equals("Multiple"))
                currentCrop = "";
            if (Prior1Crop.Equals("Any") || Prior1Crop.Equals("Multiple"))
                Prior1Crop = "";
            if (Prior2Crop.Equals("Any") || Prior2Crop.Equals("Multiple"))
                Prior2Crop = "";
            // A position is tested only when it has a non-blank single crop or a non-empty list.
            var doCrop = (!string.IsNullOrWhiteSpace(currentCrop) || CurrentCrops.Count > 0);
            var doPrior1Crop = (!string.IsNullOrWhiteSpace(Prior1Crop) || Prior1Crops.Count > 0);
            var doPrior2Crop = (!string.IsNullOrWhiteSpace(Prior2Crop) || Prior2Crops.Count > 0);

            // Loads from two years before StartYear so prior crops exist for the first years. For
            // example, StartYear 2020 loads 2018 onward. Each record's field is resolved through
            // getFieldByID, and its name is checked against fieldNames.
            var queryCropYears = DataAccess.Data.CropYearsList.FindAll(f => fieldNames.IndexOf(getFieldByID(f.farmID, f.fieldID).Name) >= 0
                                                                            && f.CropYear >= StartYear - 2 && f.CropYear <= EndYear);

            // Without any crop criterion no look-back is needed, so the extra earlier years are
            // dropped.
            if (!doCrop && !doPrior1Crop && !doPrior2Crop)
                queryCropYears = queryCropYears.FindAll(c => c.CropYear >= StartYear);

            foreach (var fieldName in fieldNames)
            {
                var fld = getFieldByName(farmID, fieldName);
                // Names that resolve to an empty ID, or to an inactive field, are skipped.
                if (fld.ID.Equals(Guid.Empty) || !fld.IsActive) continue;
                // Priors are earlier positions in this year-ordered list, not fixed year offsets.
                // With records 2018 and 2020, the 2020 entry's prior1 is 2018.
                var fillUnder = queryCropYears.FindAll(f => f.fieldID.Equals(fld.ID)).OrderBy(o => o.CropYear).ToList();
                var stepIndex = -1;
                foreach (var cy in fillUnder)
                {
                    stepIndex++;
                    // stepIndex has already advanced, so records before StartYear still count as
                    // prior positions while not being returned.
                    if (cy.CropYear < StartYear) continue;
                    // With no criteria, every year from StartYear on matches and its field is
                    // listed.
                    if (!doCrop && !doPrior1Crop && !doPrior2Crop)
                    {
                        if (fieldNameList.FindIndex(f => f.Equals(fld.Name, StringComparison.OrdinalIgnoreCase)) < 0)
                            fieldNameList.Add(fld.Name);
                        allCropYears.Add(cy);
                        continue;
                    }

                    // A position with no criterion starts as passing. A wanted prior with no
                    // earlier record keeps false, so that year is rejected.
                    var isCurrentCropOK = !doCrop;
                    var isPrior1CropOK = !doPrior1Crop;
                    var isPrior2CropOK = !doPrior2Crop;
                    var currentIndex = stepIndex;
                    var prior1Index = stepIndex - 1;
                    var prior2Index = stepIndex - 2;

                    if (doCrop && currentIndex >= 0)
                    {
                        var referenceCrop = fillUnder[currentIndex].CropName;
                        // The crop matches if it equals the single crop or appears in the list;
                        // both comparisons are case-sensitive.
                        isCurrentCropOK = currentCrop.Equals(referenceCrop) || CurrentCrops.IndexOf(referenceCrop) >= 0;
                    }
                    if (doPrior1Crop && prior1Index >= 0)
                    {
                        var referenceCrop = fillUnder[prior1Index].CropName;
                        isPrior1CropOK = Prior1Crop.Equals(referenceCrop) || Prior1Crops.IndexOf(referenceCrop) >= 0;
                    }
                    if (doPrior2Crop && prior2Index >= 0)
                    {
                        var referenceCrop = fillUnder[prior2Index].CropName;
                        isPrior2CropOK = Prior2Crop.Equals(referenceCrop) || Prior2Crops.IndexOf(referenceCrop) >= 0;
                    }
                    if (!isCurrentCropOK || !isPrior1CropOK || !isPrior2CropOK) continue;

                    // Each field name is listed once, compared without regard to case.
                    if (fieldNameList.FindIndex(f => f.Equals(fld.Name, StringComparison.OrdinalIgnoreCase)) < 0)
                        fieldNameList.Add(fld.Name);
                    allCropYears.Add(cy);
                }
            }

            fieldNameList = Utility.Parsers.Data.SortNumericList(fieldNameList);

            // The template's opening is rewritten by count: none keeps "No fields match...", one
            // gives "One field matches...", and 3 gives "3 fields match...". Each name is then
            // appended followed by a tab.
            results = "No fields match the current crop sequence.\r\n";
            if (fieldNameList.Count > 0)
            {
                if (fieldNameList.Count == 1)
                    results = results.Replace("No fields match", "One field matches");
                else
                    results = results.Replace("No fields", fieldNameList.Count + " fields");
            }
            // ReSharper disable once LoopCanBeConvertedToQuery
            foreach (var field in fieldNameList)
                results += field + "\t";

            return allCropYears;
        }

        /// <summary>
        /// Finds applications on the named fields whose source and season, or source, season,
        /// incorporation and rate, match each change, limited to the wanted crop sequence. It
        /// returns the related crop years once each. theApplicationIDs may hold the same ID more
        /// than once when an application matches several changes.
        /// </summary>
        public List<CropYears> getAppChangeRateMatches(Guid farmID, List<string> fieldNames, int StartYear, int EndYear, string cropName, string prior1Crop, string prior2Crop, bool isEditSeason, string changeToSeason, List<TApplicationChanges> theChanges, out List<Guid> theApplicationIDs, out string results)
        {
            farmID = getFarmID(farmID);
            results = "";
            var allCropYears = new List<CropYears>();
            theApplicationIDs = new List<Guid>();
            SnapMath.getMinMax(ref StartYear, ref EndYear);

            var fieldNameList = new List<string>();

            // Crop years start two years early for the prior-crop checks, while applications are
            // limited to StartYear..EndYear and ordered by year.
            var queryCropYears = DataAccess.Data.CropYearsList.FindAll(f => fieldNames.IndexOf(getFieldByID(f.farmID, f.fieldID).Name) >= 0
                                                                            && f.CropYear >= StartYear - 2 && f.CropYear <= EndYear);

            var queryNApps = DataAccess.Data.NutrientAppsList.FindAll(f => fieldNames.IndexOf(getFieldByID(f.farmID, f.fieldID).Name) >= 0
                                                                          && f.CropYear >= StartYear && f.CropYear <= EndYear).OrderBy(o => o.CropYear).ToList();

            var queryFApps = DataAccess.Data.FertilizerAppsList.FindAll(f => fieldNames.IndexOf(getFieldByID(f.farmID, f.fieldID).Name) >= 0
                                                                             && f.CropYear >= StartYear && f.CropYear <= EndYear).OrderBy(o => o.CropYear).ToList();

            // A blank crop criterion becomes "Any", which every check below treats as matching any
            // crop.
            if (string.IsNullOrWhiteSpace(cropName)) cropName = "Any";
            if (string.IsNullOrWhiteSpace(prior1Crop)) prior1Crop = "Any";
            if (string.IsNullOrWhiteSpace(prior2Crop)) prior2Crop = "Any";

            foreach (var Name in fieldNames)
            {
                var fld = getFieldByName(farmID, Name);
                if (fld == null) continue;
                if (fld.ID.Equals(Guid.Empty) || !fld.IsActive) continue;
                var fillUnderNApps = queryNApps.FindAll(f => f.fieldID.Equals(fld.ID));
                var fillUnderFApps = queryFApps.FindAll(f => f.fieldID.Equals(fld.ID));
                var appCount = 0;
                foreach (var change in theChanges)
                {
                    var spreadMethodText = change.SpreadMethod;
                    // spreadMethodText is a local copy passed by ref, so change.SpreadMethod
                    // itself is not reassigned by this call.
                    var incorpCode = Utility.Lists.Data.GetSpreadMethodCode(change.isManure, change.isGrazing, ref spreadMethodText);
                    var seasonCode = Utility.Lists.Data.GetSeasonCode(change.isGrazing, change.Season);
                    var changeToSeasonCode = Utility.Lists.Data.GetSeasonCode(change.isGrazing, changeToSeason);
                    // For grazing, every season code other than 1 becomes 4. For example, code 2
                    // is compared as 4.
                    if (change.isGrazing)
                    {
                        if (!seasonCode.Equals(1)) seasonCode = 4;
                        if (!changeToSeasonCode.Equals(1)) changeToSeasonCode = 4;
                    }

                    // Season editing matches on source and season only; incorporation and rate are
                    // not compared.
                    if (isEditSeason)
                    {
                        if (change.isManure)
                        {
                            foreach (var app in fillUnderNApps.FindAll(f => f.fieldID.Equals(fld.ID) &&
                                                                            f.CropYear >= StartYear && f.CropYear <= EndYear &&
                                                                            f.sourceName.Equals(change.SourceName) &&
                                                                            f.SeasonCode.Equals(seasonCode)))
                            {
                                var cy = queryCropYears.Find(f => f.fieldID.Equals(app.fieldID) && f.CropYear.Equals(app.CropYear));
                                var cy1 = queryCropYears.Find(f => f.fieldID.Equals(app.fieldID) && f.CropYear.Equals(app.CropYear - 1));
                                var cy2 = queryCropYears.Find(f => f.fieldID.Equals(app.fieldID) && f.CropYear.Equals(app.CropYear - 2));
                                // In this manure path a missing current crop year still passes
                                // when cropName is "Any". Its application ID is recorded, but no
                                // crop year is added.
                                if (cropName.Equals("Any") || (cy != null && cy.CropName.Equals(cropName)))
                                {
                                    if (prior1Crop.Equals("Any") || (cy1 != null && cy1.CropName.Equals(prior1Crop)))
                                    {
                                        if (prior2Crop.Equals("Any") || (cy2 != null && cy2.CropName.Equals(prior2Crop)))
                                        {
                                            appCount++;
                                            theApplicationIDs.Add(app.ID);
                                            // allCropYears is kept free of duplicates by comparing
                                            // IDs.
                                            if (cy != null && allCropYears.Find(c => c.ID.Equals(cy.ID)) == null)
                                                allCropYears.Add(cy);
                                        }
                                    }
                                }
                            }
                            // Manure changes skip the fertilizer matching below.
                            continue;
                        }

                        // Fertilizer season matching, unlike the manure path, requires a crop-year
                        // record for the application's own year.
                        foreach (var app in fillUnderFApps.FindAll(f => f.fieldID.Equals(fld.ID) &&
                                                                        f.sourceName.Equals(change.SourceName) &&
                                                                        f.SeasonCode.Equals(seasonCode)))
                        {
                            var cy = queryCropYears.Find(f => f.fieldID.Equals(app.fieldID) && f.CropYear.Equals(app.CropYear));
                            var cy1 = queryCropYears.Find(f => f.fieldID.Equals(app.fieldID) && f.CropYear.Equals(app.CropYear - 1));
                            var cy2 = queryCropYears.Find(f => f.fieldID.Equals(app.fieldID) && f.CropYear.Equals(app.CropYear - 2));
                            if (cy == null) continue;
                            if (!cropName.Equals("Any") && !cy.CropName.Equals(cropName)) continue;
                            if (!prior1Crop.Equals("Any") && (cy1 == null || !cy1.CropName.Equals(prior1Crop))) continue;
                            if (!prior2Crop.Equals("Any") && (cy2 == null || !cy2.CropName.Equals(prior2Crop))) continue;

                            appCount++;
                            theApplicationIDs.Add(app.ID);
                            if (allCropYears.Find(c => c.ID.Equals(cy.ID)) == null)
                                allCropYears.Add(cy);
                        }
                        continue;
                    }

                    // Rate/method matching picks manure applications with the same field, source,
                    // season and incorporation code whose Rate is not equal to change.Rate.
                    if (change.isManure)
                    {
                        foreach (var app in fillUnderNApps.FindAll(f =>
                         {
                             if (!f.fieldID.Equals(fld.ID) || !f.sourceName.Equals(change.SourceName)) return false;
                             if (!f.SeasonCode.Equals(seasonCode) || !f.Incorp.Equals(incorpCode)) return false;
                             return !f.Rate.Equals(change.Rate);
                         }))
                        {
                            var cy = queryCropYears.Find(f => f.fieldID.Equals(app.fieldID) && f.CropYear.Equals(app.CropYear));
                            var cy1 = queryCropYears.Find(f => f.fieldID.Equals(app.fieldID) && f.CropYear.Equals(app.CropYear - 1));
                            var cy2 = queryCropYears.Find(f => f.fieldID.Equals(app.fieldID) && f.CropYear.Equals(app.CropYear - 2));
                            if (cy == null) continue;
                            if (!cropName.Equals("Any") && !cy.CropName.Equals(cropName)) continue;
                            if (!prior1Crop.Equals("Any") && (cy1 == null || !cy1.CropName.Equals(prior1Crop))) continue;
                            if (!prior2Crop.Equals("Any") && (cy2 == null || !cy2.CropName.Equals(prior2Crop))) continue;

                            theApplicationIDs.Add(app.ID);
                            if (allCropYears.Find(c => c.ID.Equals(cy.ID)) == null)
                                allCropYears.Add(cy);
                            // Names are compared case-sensitively here, unlike in getCropSequence.
                            if (fieldNameList.FindIndex(f => f.Equals(Name)) < 0)
                                fieldNameList.Add(Name);
                        }
                        continue;
                    }

                    // The fieldID test is left out because fillUnderFApps already holds only this
                    // field's applications.
                    foreach (var app in fillUnderFApps.FindAll(f =>
                     {
                         if (!f.sourceName.Equals(change.SourceName)) return false;
                         if (!f.SeasonCode.Equals(seasonCode) || !f.Incorp.Equals(incorpCode)) return false;
                         return !f.Rate.Equals(change.Rate);
                     }))
                    {
                        var cy = queryCropYears.Find(f => f.fieldID.Equals(app.fieldID) && f.CropYear.Equals(app.CropYear));
                        var cy1 = queryCropYears.Find(f => f.fieldID.Equals(app.fieldID) && f.CropYear.Equals(app.CropYear - 1));
                        var cy2 = queryCropYears.Find(f => f.fieldID.Equals(app.fieldID) && f.CropYear.Equals(app.CropYear - 2));
                        if (cy == null) continue;
                        if (!cropName.Equals("Any") && !cy.CropName.Equals(cropName)) continue;
                        if (!prior1Crop.Equals("Any") && (cy1 == null || !cy1.CropName.Equals(prior1Crop))) continue;
                        if (!prior2Crop.Equals("Any") && (cy2 == null || !cy2.CropName.Equals(prior2Crop))) continue;

                        theApplicationIDs.Add(app.ID);
                        if (allCropYears.Find(c => c.ID.Equals(cy.ID)) == null)
                            allCropYears.Add(cy);
                        if (fieldNameList.FindIndex(f => f.Equals(Name)) < 0)
                            fieldNameList.Add(Name);
                    }
                }
            }

            fieldNameList = Utility.Parsers.Data.SortNumericList(fieldNameList);

            // The wording follows the mode. For example, two fields in season mode give "2 fields
            // match the application season characteristics." followed by the names, each ending in
            // a tab.
            var searchingText = "season";
            if (!isEditSeason)
                searchingText = "spread method / rate";
            results = "No fields match the application " + searchingText + " characteristics.\r\n";
            if (fieldNameList.Count > 0)
            {
                if (fieldNameList.Count == 1)
                    results = results.Replace("No fields match", "One field matches");
                else
                    results = results.Replace("No fields", fieldNameList.Count + " fields");
            }

            foreach (var yr in fieldNameList)
                results += yr + "\t";

            return allCropYears;
        }

        /// <summary>
        /// Returns the resolved farm's crop years whose IsIrrigated equals the flag, in stored
        /// order, unsorted.
        /// </summary>
        public List<CropYears> getCropYearsIrrigated(Guid farmID, bool isIrrigated)
        {
            farmID = getFarmID(farmID);
            return DataAccess.Data.CropYearsList.FindAll(f => f.farmID.Equals(farmID) && f.IsIrrigated.Equals(isIrrigated));
        }

        /// <summary>
        /// Returns the earliest and latest application years in 1981..2099 of farmID's nutrient
        /// applications. With no applications minYear stays int.MaxValue and maxYear int.MinValue,
        /// and the method returns false.
        /// </summary>
        public bool getMinMaxNutrientApplications(Guid farmID, out int minYear, out int maxYear)
        {
            farmID = getFarmID(farmID);
            minYear = int.MaxValue;
            maxYear = int.MinValue;
            // Sorting by year lets the first and last entries give the minimum and maximum.
            var foundItems = DataAccess.Data.NutrientAppsList.FindAll(Item => Item.farmID.Equals(farmID) && Item.CropYear >= 1981 && Item.CropYear <= 2099).OrderBy(Item => Item.CropYear).ToList();
            var numberOfItems = foundItems.Count;
            if (numberOfItems > 0)
            {
                minYear = foundItems[0].CropYear;
                maxYear = foundItems[numberOfItems - 1].CropYear;
            }

            // This is true exactly when minYear <= maxYear, which holds as soon as one record was
            // found.
            return !(minYear > maxYear || maxYear < minYear);
        }
    }
}

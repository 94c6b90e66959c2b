/*
 * Answers questions about farm planning data by filtering the in-memory lists held by
 * DataAccess.Data: year ranges of nutrient sources and crop years, dirty counts, the next crop
 * year, legume credit, default tillage and yield goal, long-term no-till, spreading-practice mask
 * bits, field slopes and model validity. Most methods pass the farm ID through getFarmID, select
 * records with FindAll delegates, sort by CropYear and read the first and last entries.
 * getDefaultTillage and getDefaultYieldGoal share a search order: a single lookup value or the
 * given value if it is listed, then another year of the same field and crop, then the nearest
 * earlier and later years of that crop elsewhere, then a lookup fallback. UpdatePreTillageMasks
 * writes bits into CropYears.SpreadingPracticesMask in place; its private list overload can then
 * save the CropYears table through UpdateData.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using System.Data;

using SnapPlus.Abstract;
using SnapPlus.DejaDAL;
using static SnapPlus.Logging.Syslog;
using SnapPlus.Utility;

namespace SnapPlus
{
    public partial class GetData : AbstractSnapPlus
    {
        /// <summary>
        /// Returns true if there is at least one NutrientSources in the Database,

        /// and sets minYear to the lowest year found and maxYear to the highest year found

        /// </summary>

        /// <param name="minYear">Lowest year with data</param>

        /// <param name="maxYear">Highest year with data</param>
        /// <returns>True if data was found</returns>
        public bool getMinMaxNutrientSources(Guid farmID, out int minYear, out int maxYear)
        {
            // The farm ID passed in is replaced by whatever getFarmID returns, and that value is
            // what the filters below compare against.
            farmID = getFarmID(farmID);
            // The outputs start at opposite extremes so any real year narrows them. If nothing is
            // found, minYear stays above maxYear and the final test returns false.
            minYear = int.MaxValue;
            maxYear = int.MinValue;
            List<NutrientSources> nutrientSources = DataAccess.Data.NutrientSourcesList.FindAll(delegate (NutrientSources Item)
            {
                // Only crop years from 1981 through 2099 count, so years outside that span never
                // widen the range.
                return (Item.farmID.Equals(farmID) && Item.CropYear >= 1981 && Item.CropYear <= 2099);
            }).OrderBy(o => o.CropYear).ToList();

            int count = nutrientSources.Count;
            if (count > 0)
            {
                // The list is sorted ascending, so the first entry holds the lowest year and the
                // last entry the highest.
                minYear = nutrientSources[0].CropYear;
                maxYear = nutrientSources[count - 1].CropYear;
            }
            // Fertilizer sources widen the same range. For example, nutrient sources covering 2015
            // to 2018 and fertilizer sources covering 2012 to 2016 give 2012 to 2018.
            List<FertilizerSources> fertSources = DataAccess.Data.FertilizerSourcesList.FindAll(delegate (FertilizerSources Item)
            {
                return (Item.farmID.Equals(farmID) && Item.CropYear >= 1981 && Item.CropYear <= 2099);
            }).OrderBy(o => o.CropYear).ToList();

            count = fertSources.Count;
            if (count > 0)
            {
                // Math.Min and Math.Max also work when no nutrient sources were found, because the
                // starting extremes always lose the comparison.
                minYear = Math.Min(minYear, fertSources[0].CropYear);
                maxYear = Math.Max(maxYear, fertSources[count - 1].CropYear);
            }

            // Min < MaxInt and Max > MinInt means there is some data
            bool results = (minYear <= maxYear
                         && maxYear >= minYear);

            // True only when at least one record from either list fell inside the year window.
            return results;
        } // END getMinMaxNutrientSources

        /// <summary>
        /// Returns true if there is CropYears data in the Database,

        /// and sets minYear to the lowest year found and maxYear to the highest year found

        /// </summary>

        /// <param name="minYear">Lowest year with data</param>

        /// <param name="maxYear">Highest year with data</param>
        /// <returns>True if data was found</returns>
        public bool getMinMaxCropYears(Guid farmID, Guid fieldID, out int minYear, out int maxYear)
        {
            // The resolved farm ID is used only for the field lookup in the warning below; neither
            // crop-year filter compares it.
            farmID = getFarmID(farmID);
            minYear = int.MaxValue;
            maxYear = int.MinValue;
            try
            {
                List<CropYears> cropYears;
                int count;
                // An empty field ID asks for the range across the crop years of every active field
                // in FieldsList, filtered by field activity and year alone.
                if (fieldID.Equals(Guid.Empty))
                {
                    List<Guid> activeIDs = DataAccess.Data.FieldsList.FindAll(delegate (Fields f) { return f.IsActive; } ).Select(s => s.ID).ToList();
                    cropYears = DataAccess.Data.CropYearsList.FindAll(delegate (CropYears f)
                    {
                        return activeIDs.IndexOf(f.fieldID) >= 0 && f.CropYear >= 1981 && f.CropYear <= 2099;
                    }).OrderBy(c => c.CropYear).ToList();
                }
                else
                {
                    // A specific field is first checked for having any crop years at all,
                    // regardless of year.
                    List<CropYears> fieldCropYears = DataAccess.Data.CropYearsList.ToList().FindAll(delegate (CropYears f) { return f.fieldID.Equals(fieldID); });
                    // A field with no crop years logs a warning naming the field and returns
                    // false, leaving both outputs at their starting extremes.
                    if (fieldCropYears.Count == 0)
                    {
                        // ignore this field, no crop years
                        Fields theField = getFieldByID(farmID, fieldID);
                        string theMessage = "Problem finding min/max year: Field '" + theField.Name + "' has no crop years.";
                        Log.WriteEntry(theMessage, className + "getMinMaxCropYears()", Log.Warning);
                        return false;
                    }
                    // The year window is applied second, so a field whose only years fall outside
                    // 1981 to 2099 returns false without a warning.
                    cropYears = fieldCropYears.FindAll(delegate (CropYears Item)
                    {
                        return Item.fieldID.Equals(fieldID) && Item.CropYear >= 1981 && Item.CropYear <= 2099;
                    }).OrderBy(o => o.CropYear).ToList();
                }
                count = cropYears.Count;
                if (count > 0)
                {
                    minYear = cropYears[0].CropYear;
                    maxYear = cropYears[count - 1].CropYear;
                }
            }
            catch (Exception ex)
            {
                // On an exception the error is logged and the outputs keep whatever was set before
                // it. The result is true only if both bounds had already been assigned.
                string theMessage = "Problem finding min/max year: " + ex.Message;
                Log.WriteEntry(theMessage, Log.Error);
            }
            // Min < MaxInt and Max > MinInt means there is some data
            bool results = (minYear <= maxYear
                         && maxYear >= minYear);

            return results;
        } // END getMinMaxCropYears - FieldID

        /// <summary>
        /// For a list of fields this computes four bounds from each field's own range. minYear is
        /// the earliest first year, maxYear the latest last year, maxMinYear the latest first year
        /// and minMaxYear the earliest last year. For example, fields spanning 2015 to 2020 and
        /// 2017 to 2022 give 2015, 2022, 2017 and 2020.
        /// </summary>
        public bool getMinMaxCropYears(List<Fields> fields, out int minYear, out int maxYear, out int maxMinYear, out int minMaxYear)
        {
            minYear = int.MaxValue;
            maxYear = int.MinValue;
            maxMinYear = int.MinValue;
            minMaxYear = int.MaxValue;
            try
            {
                foreach (Fields f in fields)
                {
                    int mi = int.MaxValue;
                    int ma = int.MinValue;
                    // Each field is queried with its own farm ID. A field without usable years
                    // comes back with the starting extremes, which the range checks below reject.
                    getMinMaxCropYears(f.farmID, f.ID, out mi, out ma);
                    // The 1980 to 2100 bounds filter out the int.MaxValue and int.MinValue results
                    // of fields that had no data.
                    if (mi > 1980 && mi < 2100)
                    {
                        minYear = Math.Min(minYear, mi);
                        maxMinYear = Math.Max(maxMinYear, mi);
                    }
                    if (ma > 1980 && ma < 2100)
                    {
                        maxYear = Math.Max(maxYear, ma);
                        minMaxYear = Math.Min(minMaxYear, ma);
                    }
                }
            }
            catch (Exception ex)
            {
                string theMessage = "Problem finding min/max year: " + ex.Message;
                Log.WriteEntry(theMessage, className + "getMinMaxCropYears(List<fields>)", Log.Error);
            }
            // Min < MaxInt and Max > MinInt means there is some data
            bool results = (minYear <= maxYear
                         && maxYear >= minYear);

            // The result depends only on minYear and maxYear. maxMinYear can exceed minMaxYear
            // when field ranges do not overlap: 2010 to 2012 and 2015 to 2018 give 2015 and 2012,
            // and the method still returns true.
            return results;
        } // END getMinMaxCropYears - fields

        /// <summary>
        /// Returns the number of CropYears that are dirty

        /// </summary>

        /// <returns>Count of dirty CropYears</returns>
        public int getCropYearsDirty(Guid farmID, bool isDirty)
        {
            farmID = getFarmID(farmID);
            // Counts the farm's crop years whose IsDirty matches the argument, so passing false
            // counts the clean ones instead.
            return DataAccess.Data.CropYearsList.FindAll(delegate (CropYears f)
            {
                return f.farmID.Equals(farmID) && f.IsDirty.Equals(isDirty);
            }).Count;
        } // END getCropYearsDirty

        /// <summary>Returns the index of the next CropYear, Or -1 if it is last CropYear in the list</summary>
        /// <returns></returns>
        public Int32 IndexOfNextCropYear(Guid farmID, Guid fieldID, int cropYear)
        {
            farmID = getFarmID(farmID);

            // The candidates are all years of the field, sorted ascending; the result is the index
            // of the first later year, or -1 when no later year exists.
            int results = -1;
            // Only the field ID selects the years here. The returned index refers to this sorted
            // list, not to CropYearsList.
            List<CropYears> theYears = DataAccess.Data.CropYearsList.FindAll(delegate (CropYears f)
            {
                return f.fieldID.Equals(fieldID);
            }).OrderBy(o => o.CropYear).ToList();
            if (theYears.Count > 0)
            {
                // FindIndex returns the first later year, even when the given year is not itself
                // in the list. For example, years 2018, 2019 and 2021 with cropYear 2019 or 2020
                // give 2, and with cropYear 2021 give -1.
                results = theYears.FindIndex(delegate (CropYears f)
                {
                    return f.CropYear > cropYear;
                });
            }
            return results;
        } // END IndexOfNextCropYear

        /// <summary>
        /// Returns the maximum amount of credit for additional legume credit
        /// </summary>
        /// <param name="farmID"></param>
        /// <param name="fieldID"></param>
        /// <param name="cropYear"></param>
        /// <returns></returns>
        public double getExtraLegumeCredit(Guid farmID, Guid fieldID, int cropYear)
        {
            double result = 0;
            farmID = getFarmID(farmID);

            // Find returns the first matching record in list order; a missing crop year leaves the
            // result at 0.
            CropYears theCropYear = DataAccess.Data.CropYearsList.Find(delegate (CropYears Item)
            {
                return Item.fieldID.Equals(fieldID)
                       && Item.CropYear.Equals(cropYear);
            }); // END cropYear - find

            if (theCropYear != null)
            {
                result = theCropYear.AdditionalNCredit;
                // A negative AdditionalNCredit is reported as 0, so callers never receive a
                // negative credit.
                if (result < 0)
                {
                    result = 0;
                }
            }
            return result;
        } // END getExtraLegumeCredit


        // ******************************

        public List<CropYears> getBlankTillages()
        {
            // Returns crop years from all farms and fields whose yield goal or tillage is null,
            // empty or whitespace, so a record missing either one qualifies.
            return DataAccess.Data.CropYearsList.FindAll(delegate (CropYears c)
            {
                return string.IsNullOrWhiteSpace(c.YieldGoal) || string.IsNullOrWhiteSpace(c.Tillage);
            });
        } // END getBlankTillages

        // ******************************

        public string getTillage(Guid fieldID, int cropYear)
        {
            string results = "";
            try
            {
                // The empty result stands for both a missing crop year and a swallowed exception.
                // A found record returns its Tillage exactly as stored.
                CropYears theCropYear = DataAccess.Data.CropYearsList.Find(delegate (CropYears Item)
                {
                    return Item.fieldID.Equals(fieldID)
                           && Item.CropYear.Equals(cropYear);
                });
                if (theCropYear != null)
                {
                    results = theCropYear.Tillage;
                }
            }
            catch { }
            return results;
        } // END getTillage

        /// <summary>
        /// Returns a default tillage based on ...

        /// 1. The only tillage for the crop, or the given tillage if it is allowed for the crop

        /// 2. Another crop year of the current field & crop

        /// 3. The nearest previous, then next, crop year of the crop

        /// 4. None, No Till or the first tillage for the crop

        /// </summary>
        /// <returns></returns>
        public string getDefaultTillage(CropYears theCropYear, string theTillage)
        {
            string result = "";

            // A null crop year, or one with an empty ID, gets no default.
            if ((theCropYear == null) || (theCropYear.ID.Equals(Guid.Empty)))

                return result;
            int cropYear = theCropYear.CropYear;

            // Crop years before 2013 also get no default, and the history search below likewise
            // ignores records before 2013.
            if (cropYear < 2013)

                return result;
            string rotationCrop = theCropYear.CropName;

            Guid fieldID = theCropYear.fieldID;
            // The tillage names allowed for the crop decide the first two choices and the final
            // fallback.
            List<string> theTillageList = GetLookup.Data.getTillageNameListForCrop(rotationCrop, 4);
            // A crop with a single allowed tillage gets that one whatever tillage was passed in.
            if (theTillageList.Count == 1)
            {
                result = theTillageList[0];
            }
            else
            {
                // The given tillage is kept only on an exact, case-sensitive match with a listed
                // name.
                int thisTill = theTillageList.IndexOf(theTillage);
                if (thisTill >= 0)
                {
                    result = theTillageList[thisTill];
                }
                // else - could not find the tillage in the list
            }
            if (!String.IsNullOrWhiteSpace(result))
                return result;

            try
            {
                CropYears aCropYear = null;

                // get cropYears with crop name, greater than year 2012 and has tillage
                List<CropYears> cropYrList = DataAccess.Data.CropYearsList.FindAll(
                    delegate (CropYears f)
                    {
                        // This candidate list spans every farm and field: records from 2013 on
                        // with the same crop name and a non-blank tillage, sorted by year.
                        return f.CropYear >= 2013
                            && f.CropName.Equals(rotationCrop)
                            && !String.IsNullOrWhiteSpace(f.Tillage);
                    })
                    .OrderBy(o => o.CropYear)
                    .ToList();

                // The same field's other years take priority. Find returns the first qualifying
                // record in list order, which is not necessarily the nearest year.
                aCropYear = DataAccess.Data.CropYearsList.Find(
                    delegate (CropYears f)
                    {
                        if (f.fieldID.Equals(fieldID)

                              && !f.CropYear.Equals(cropYear)

                              && f.CropName.Equals(rotationCrop)) {
                            return !String.IsNullOrWhiteSpace(f.Tillage);

                        }

                        return false;
                    });
                // no need to report missing crop year, this is a convenience function
                if (aCropYear != null)
                {
                    return aCropYear.Tillage;

                }
                // The search window defaults to five years on either side of the crop year. When
                // the candidate list has more than one entry it is replaced by the list's full
                // span; a single candidate at 2030 for crop year 2020 stays outside 2015 to 2025
                // and is not reached.
                int minYear = theCropYear.CropYear - 5;

                int maxYear = theCropYear.CropYear + 5;
                if (cropYrList.Count > 1)
                {
                    int cIdx = cropYrList.Count - 1;
                    minYear = cropYrList[0].CropYear;
                    maxYear = cropYrList[cIdx].CropYear;
                }
                // Scanning down starts at the crop year itself, so a record of that same year wins
                // first, including this crop year's own record if it already has a tillage. For
                // example, for 2020 with candidates at 2017 and 2022, the result comes from 2017.
                for (int i = cropYear; i >= minYear; --i)
                {
                    aCropYear = cropYrList.Find(delegate (CropYears f)
                    {

                        return f.CropYear.Equals(i);
                    });

                    if (aCropYear != null)
                    {
                        result = aCropYear.Tillage;

                        break;
                    }
                }

                if (string.IsNullOrWhiteSpace(result))
                {

                    // Later years are tried only when no earlier or same-year candidate was found.
                    for (int i = cropYear + 1; i <= maxYear; ++i)
                    {

                        aCropYear = cropYrList.Find(delegate (CropYears f)
                        {
                            return f.CropYear.Equals(i);

                        });

                        if (aCropYear != null)
                        {
                            result = aCropYear.Tillage;
                            break;

                        }

                    }
                }
            }
            catch (Exception ex)
            {
                // An exception clears the result, so the lookup fallback below still runs.
                result = "";

                Log.WriteEntry(ex.Message, "getDefaultTillage(" + theTillage + ")", Log.Error);

            }
            // The last resort prefers "None", then "No Till", then the first allowed tillage for
            // the crop.
            if (string.IsNullOrWhiteSpace(result))
            {
                if (theTillageList.Contains("None"))
                {
                    result = "None";
                }
                else if (theTillageList.Contains("No Till"))
                {
                    result = "No Till";
                }
                else
                {
                    result = theTillageList[0];
                }
            }
            return result;
        } // END getDefaultTillage

        public string getDefaultYieldGoal(CropYears theCropYear, string theYield)
        {
            string result = "";

            if (theCropYear == null || theCropYear.ID.Equals(Guid.Empty))

                return result;
            int cropYear = theCropYear.CropYear;

            if (cropYear < 2013)

                return result;
            string rotationCrop = theCropYear.CropName;

            Guid fieldID = theCropYear.fieldID;
            List<string> theSecondList = new List<string>();
            // fillYieldGoalList replaces theSecondList through its out parameter, so the list
            // created just above is discarded.
            List<string> theYieldList = GetLookup.Data.fillYieldGoalList(rotationCrop, out theSecondList);
            int count = theYieldList.Count;
            // A single yield goal with no second list is returned as is.
            if (count.Equals(1) && theSecondList.Count.Equals(0))
            {
                result = theYieldList[0];
            }
            else if (theSecondList.Count.Equals(0))
            {
                int thisYield = theYieldList.IndexOf(theYield);

                if (thisYield >= 0)
                {
                    result = theYieldList[thisYield];
                }
                // else - could not find the yield goal in the list
            }
            // This check uses IsNullOrEmpty, so a whitespace-only list entry would be returned as
            // is.
            if (!string.IsNullOrEmpty(result))
                return result;

            try
            {
                List<CropYears> cropYrList = DataAccess.Data.CropYearsList.FindAll(delegate (CropYears f)
                {
                    return f.CropYear >= 2013 && f.CropName.Equals(rotationCrop) && !String.IsNullOrWhiteSpace(f.YieldGoal);

                }).OrderBy(o => o.CropYear).ToList();
                CropYears aCropYear = null;
                // The same field's other years with a yield goal take priority, as in
                // getDefaultTillage.
                aCropYear = DataAccess.Data.CropYearsList.Find(delegate (CropYears f)
                {
                    return f.fieldID.Equals(fieldID)
                           && !f.CropYear.Equals(cropYear)

                           && f.CropName.Equals(rotationCrop)

                           && !String.IsNullOrWhiteSpace(f.YieldGoal);
                });
                // no need to report missing crop year, this is a convenience function
                if (aCropYear != null)
                {
                    return aCropYear.YieldGoal;
                }
 
                // Unlike getDefaultTillage, the wider search drops this field's own records before
                // the window is computed. The crop year's own yield goal therefore cannot be
                // picked up.
                cropYrList = cropYrList.FindAll(delegate (CropYears f) { return !f.fieldID.Equals(fieldID); });
                int minYear = theCropYear.CropYear - 5;
                int maxYear = theCropYear.CropYear + 5;
                if (cropYrList.Count > 1)
                {
                    int cIdx = cropYrList.Count - 1;
                    minYear = cropYrList[0].CropYear;
                    maxYear = cropYrList[cIdx].CropYear;
                }
                for (int i = cropYear; i >= minYear; --i)
                {
                    aCropYear = cropYrList.Find(delegate (CropYears f)
                    {
                        return f.CropYear.Equals(i);
                    });
                    if (aCropYear != null)
                    {
                        result = aCropYear.YieldGoal;
                        break;
                    }
                }
                if (String.IsNullOrWhiteSpace(result))
                {
                    for (int i = cropYear + 1; i <= maxYear; ++i)
                    {
                        aCropYear = cropYrList.Find(delegate (CropYears f)
                        {
                            return f.CropYear.Equals(i);

                        });

                        if (aCropYear != null)
                        {
                            result = aCropYear.YieldGoal;

                            break;
                        }

                    }
                }
                // Without history, the second yield entry is used when there are at least two,
                // otherwise the first. The second list's second or only entry is then appended
                // after a slash. For example, yields 100, 150 and 200 with a second list of 2 and
                // 3 give "150/3".
                if (String.IsNullOrWhiteSpace(result))
                {
                    if (theYieldList.Count > 1)

                    {
                        result = theYieldList[1];
                    }
                    else
                    {
                        result = theYieldList[0];
                    }
                    if (theSecondList.Count > 1)

                    {
                        result = result + "/" + theSecondList[1];
                    }

                    else if (theSecondList.Count > 0)
                    {

                        result = result + "/" + theSecondList[0];
                    }

                }
            }
            catch (Exception ex)
            {
                // Because the fallback sits inside the try, an exception returns an empty string
                // here rather than a lookup value.
                result = "";

                Log.WriteEntry(ex.Message, "getDefaultYieldGoal(" + theYield + ")", Log.Error);

            }
            return result;
        } // END getDefaultYieldGoal

        public bool isLongTermNoTill(CropYears cropYear)
        {
            bool result = false;
            if (cropYear != null)
            {
                if (!cropYear.ID.Equals(Guid.Empty))
                {
                    // no till restriction: the current and the three previous years' tillage are all no till
                    int numberOfPreviousYears = 3;
                    // The window covers the crop year and the three before it. For example, 2021
                    // checks 2018 to 2021, so four no-till years are required.
                    int firstYear = cropYear.CropYear - numberOfPreviousYears;
                    int lastYear = cropYear.CropYear;

                    int requiredCount = (lastYear - firstYear) + 1;

                    // The count comparison means any missing year in the window fails the test,
                    // just as a year with tillage does.
                    List<CropYears> previousCropYears = GetData.Data.getCropYears(cropYear.farmID, cropYear.fieldID, firstYear, lastYear);
                    List<CropYears> noTillCropYears = previousCropYears.FindAll(delegate (CropYears f)
                    {
                        // GetLookup.Data.isTillageNoTill decides for each record whether its
                        // tillage counts as no-till.
                        return GetLookup.Data.isTillageNoTill(f.Tillage);
                    });

                    result = noTillCropYears.Count >= requiredCount;
                }
            }
            return result;
        } // END isLongTermNoTill

        public bool UpdatePreTillageMasks(CropYears theCropYear)
        {
            // Crop years that are null, unsaved or not tied to a field are rejected before any
            // mask bit changes.
            if (theCropYear == null || theCropYear.ID.Equals(Guid.Empty) || theCropYear.fieldID.Equals(Guid.Empty))

                return false;
            try
            {
                string temp = "";

                bool isSilurian = false;
                bool alwaysHas5Percent = false;

                bool springBefore4_1 = false;
                bool fallCultBefore4_8 = false;
                bool noTillFalseDate = false;
                bool nutrientCrop = false;
                bool nonFallSeededCrop = false;

                bool tillageNone = false;

                bool noEquivalentCrop = false;

                // The flags are computed only for a CAFO farm and crop years from 2020 on.
                // Otherwise every flag stays false, so every bit written below is cleared.
                if (getCurrentFarm().IsCafo && theCropYear.CropYear >= 2020)
                {
                    string cropName = theCropYear.CropName;
                    string tillageType = theCropYear.Tillage;

                    FieldRestrictions restrictions = GetData.Data.getFieldRestrictions(theCropYear.farmID, theCropYear.fieldID);

                    isSilurian = GetData.Data.isSilurianRestriction(restrictions);
                    // A null Tillage or CropName throws in this block, and the catch returns false
                    // before any mask bit has been written.
                    tillageNone = tillageType.Equals("none", StringComparison.OrdinalIgnoreCase);

                    bool isFallSeeded = GetLookup.Data.isFallSeededCrop(cropName);
                    // Crop names beginning with Winter count the same as fall-seeded crops for
                    // this flag.
                    alwaysHas5Percent = (cropName.StartsWith("Winter", StringComparison.OrdinalIgnoreCase) || isFallSeeded);
                    string equiv = GetLookup.Data.getA2809Crop(cropName, theCropYear.CropYear, 2).ToLower();
                    // This flag is true when isEmptyOrNone rejects the equivalent crop name, so
                    // tillage none sets springBefore4_1 only when isEmptyOrNone accepts it.
                    noEquivalentCrop = !(Parsers.Data.isEmptyOrNone(equiv));
                    // Because alwaysHas5Percent already includes fall-seeded crops, this works out
                    // to the inverse of alwaysHas5Percent.
                    nonFallSeededCrop = (!isFallSeeded && !alwaysHas5Percent);

                    springBefore4_1 = alwaysHas5Percent || (tillageNone && !noEquivalentCrop);
                    // Tillage names starting with Spring set the flag written to bit 0x04, and
                    // names starting with Fall cult set the one written to bit 0x08.
                    fallCultBefore4_8 = tillageType.StartsWith("Spring", StringComparison.OrdinalIgnoreCase);
                    noTillFalseDate = tillageType.StartsWith("Fall cult", StringComparison.OrdinalIgnoreCase);
                    // This flag is true for tillages the lookup classifies as no-till and for
                    // names beginning with Strip till.
                    nutrientCrop = (GetLookup.Data.isTillageNoTill(tillageType) || tillageType.StartsWith("Strip till", StringComparison.OrdinalIgnoreCase));
                }
                else
                {
                    // Bit 0x01 is cleared only on this path; the CAFO path leaves whatever value
                    // it already had.
                    theCropYear.SpreadingPracticesMask = SnapMath.SetMaskKey(theCropYear.SpreadingPracticesMask, 0x01, false, ref temp);
                }

                // Each SetMaskKey result is written back at once, so each later call builds on the
                // bits already set. temp is passed by reference and not read afterwards.
                theCropYear.SpreadingPracticesMask = SnapMath.SetMaskKey(theCropYear.SpreadingPracticesMask, 0x0400, isSilurian, ref temp);

                theCropYear.SpreadingPracticesMask = SnapMath.SetMaskKey(theCropYear.SpreadingPracticesMask, 0x02, springBefore4_1, ref temp);

                theCropYear.SpreadingPracticesMask = SnapMath.SetMaskKey(theCropYear.SpreadingPracticesMask, 0x04, fallCultBefore4_8, ref temp);

                theCropYear.SpreadingPracticesMask = SnapMath.SetMaskKey(theCropYear.SpreadingPracticesMask, 0x08, noTillFalseDate, ref temp);

                theCropYear.SpreadingPracticesMask = SnapMath.SetMaskKey(theCropYear.SpreadingPracticesMask, 0x10, nutrientCrop, ref temp);

                theCropYear.SpreadingPracticesMask = SnapMath.SetMaskKey(theCropYear.SpreadingPracticesMask, 0x40, alwaysHas5Percent, ref temp);

                theCropYear.SpreadingPracticesMask = SnapMath.SetMaskKey(theCropYear.SpreadingPracticesMask, 0x80, tillageNone, ref temp);

                theCropYear.SpreadingPracticesMask = SnapMath.SetMaskKey(theCropYear.SpreadingPracticesMask, 0x100, nonFallSeededCrop, ref temp);

            }

            catch (Exception ex)

            {

                // On an exception the error is logged and false is returned, but bits already
                // written to the mask stay changed.
                Log.WriteEntry(ex.Message, className + "UpdatePreTillageMasks(CropYears)", Log.Error);

                return false;

            }
            return true;
        } // END UpdatePreTillageMasks

        private bool UpdatePreTillageMasks(List<CropYears> theCropYears, bool save)
        {
            try
            {
                // The result of each per-crop-year update is ignored, so one failure does not stop
                // the rest or prevent the save.
                foreach (CropYears cropYear in theCropYears)
                {
                    UpdatePreTillageMasks(cropYear);
                }
                if (save)
                {
                    // The save covers the CropYears type as a whole, not just the crop years
                    // passed in.
                    UpdateData.Data.SaveToDatabase(typeof(CropYears));
                }
            }
            catch (Exception ex)
            {
                Log.WriteEntry(ex.Message, className + "UpdatePreTillageMasks(List<CropYears> )", Log.Error);
                return false;
            }
            return true;
        } // END UpdatePreTillageMasks

        /// <summary>Sets outputs for an established legume and returns true if the new crop qualifies for legume credits</summary>
        public bool hasLegumeCredits(CropYears lastCropYear, CropYears dbCropYear, out string LegumeCreditCrop, out bool isEstablishedForageLegume)
        {
            // Both crop years are dereferenced without checks, so neither may be null. All out
            // values are set here before any rule is applied.
            bool lastCropIsForageLegume = GetLookup.Data.isLegume(lastCropYear.CropName, lastCropYear.CropYear, AbstractSnapPlus.LegumeType.All, AbstractSnapPlus.SeedingYearType.Established);

            LegumeCreditCrop = GetLookup.Data.getLegumeCreditCrop(lastCropYear.CropName, lastCropYear.CropYear, AbstractSnapPlus.LegumeType.All, AbstractSnapPlus.SeedingYearType.Established);

            isEstablishedForageLegume = GetLookup.Data.isLegume(dbCropYear.CropName, dbCropYear.CropYear, AbstractSnapPlus.LegumeType.Hay, AbstractSnapPlus.SeedingYearType.Seeding);

            // The local flag collects reasons credits do not apply, and the method returns its
            // negation. It starts true when the last crop is not an established legume, has no
            // credit crop, or the new crop is itself a seeding-year hay legume.
            bool hasLegumeCredits = (!lastCropIsForageLegume
                                     || String.IsNullOrWhiteSpace(LegumeCreditCrop)
                                     || (lastCropIsForageLegume && isEstablishedForageLegume)) ;

            // if current crop starts with corn, and last crop is soybeans, legume credits do not apply

            // check if new crop is corn
            String eqCrop = GetLookup.Data.getA2809Crop(dbCropYear.CropName, dbCropYear.CropYear, 1);

            // Wheat-prefixed equivalents also count as corn for this rule.
            bool isCorn = eqCrop.StartsWith("corn", StringComparison.OrdinalIgnoreCase) || eqCrop.StartsWith("wheat", StringComparison.OrdinalIgnoreCase);
            

            // check is last crop is soybeans
            eqCrop = GetLookup.Data.getA2809Crop(lastCropYear.CropName, lastCropYear.CropYear, 1);
            bool isSoybeans = eqCrop.StartsWith("Soy", StringComparison.OrdinalIgnoreCase);
            // for the rule for corn and soybeans, legume credits do not apply
            if (isCorn && isSoybeans)
            {
                // A corn or wheat crop following soybeans gets no legume credit.
                hasLegumeCredits = true;
            }

            // check for an established forage legume - check if last crop has forage
            String cclEq = GetLookup.Data.getA2809Crop(lastCropYear.CropName, lastCropYear.CropYear, 3);
            // A last crop with a non-empty forage equivalent followed by a seeding-year hay legume
            // also gets no credit.
            if ((!Parsers.Data.isEmptyOrNone(cclEq)) && isEstablishedForageLegume)
            {
                hasLegumeCredits = true;
            }

            // True only when none of the exclusions applied. For example, an established legume
            // with a credit crop followed by corn gives true.
            return !hasLegumeCredits;
        } // END hasLegumeCredits


        /// <summary>

        /// Returns a List of filled fields SlopeRec
        /// </summary>
        /// <param name="fieldID"></param>
        /// <returns></returns>
        public List<SlopeRec> getSlopes(Guid fieldID)
        {
            // we need a FindAll to return List<Fields> and not type <Fields> in ilist

            List<Fields> fieldsList = DataAccess.Data.FieldsList.FindAll(delegate (Fields Item)
            {
                // Inactive fields, and fields without a positive slope and slope length, give an
                // empty list. Each record that passes becomes one segment with zero roughness and
                // depth.
                return Item.ID.Equals(fieldID)
                    && Item.IsActive
                    && Item.Slope > 0
                    && Item.SlopeLength > 0;
            }); // END theField - find
            List<SlopeRec> results = new List<SlopeRec>();
            foreach (Fields theField in fieldsList)
            {
                // should only be one returned if IsActive is true
                if (theField != null)
                {
                    SlopeRec thisSlope = new SlopeRec();
                    thisSlope.SegmentSlope = theField.Slope;

                    thisSlope.SegmentLength = theField.SlopeLength;

                    thisSlope.SegmentRoughness = 0.0;

                    thisSlope.SegmentDepth = 0.0;
                    results.Add(thisSlope);

                }
            }
            return results;

        } // END getSlopes

        // *******************************

        public bool ValidateModelData(Fields field)
        {
            FieldPlans fieldPlan = GetData.Data.getFieldPlans(field.farmID, field.ID);

            List<CropYears> cropYears = GetData.Data.getCropYears(field.farmID, field.ID);

            // The field plan's InvalidModel flag must be 0. With no crop years, that flag alone
            // decides the result.
            bool results = fieldPlan.InvalidModel.Equals(0);

            if (cropYears.Count > 0 && results)
            {
                // just check that there is buildup credit if you have applications
                foreach (CropYears crop in cropYears)
                {
                    ModelResultsNM modelResultsNM = GetData.Data.getModelResultsNM(fieldPlan.farmID, fieldPlan.fieldID, crop.CropYear);
                    List<NutrientApps> nutrientApps = GetData.Data.getNutrientApps(fieldPlan.farmID, fieldPlan.fieldID, crop.CropYear);
                    List<FertilizerApps> fertilizerApps = GetData.Data.getFertilizerApps(fieldPlan.farmID, fieldPlan.fieldID, crop.CropYear);

                    // Each crop year's model result replaces the running value, and the loop stops
                    // at the first failing year.
                    results = !modelResultsNM.InvalidModel;
                    if (results)
                    {
                        // An application counts only when both its rate and its applied acres are
                        // positive. Manure applied with no positive manure N credit fails the
                        // year.
                        if (nutrientApps.FindAll(f => f.Rate > 0.0 && f.AppliedAcres > 0.0).Count > 0 && modelResultsNM.PlanManureCreditN <= 0.0)
                            results = false;
                    }
                    if (results)
                    {
                        // Fertilizer applied fails the year only when all three fertilizer
                        // credits, N, P2O5 and K2O, are zero or less.
                        if (fertilizerApps.FindAll(f => f.Rate > 0.0 && f.AppliedAcres > 0.0).Count > 0 && modelResultsNM.PlanFertCreditN <= 0.0 && modelResultsNM.PlanFertCreditP2O5 <= 0.0 && modelResultsNM.PlanFertCreditK2O <= 0.0)
                            results = false;
                    }
                    if (!results)
                        break;
                }
            }
            return results;
        } // END ValidateModelData

        public List<ModelResultsLR> getModelResultsLR(Guid farmID, Guid fieldID, int firstYear, int lastYear)
        {
            string methodName = "getModelResultsLR(firstYear to lastYear)";

            List<ModelResultsLR> results = new List<ModelResultsLR>();
            // Both bounds go by reference to SnapMath.getMinMax, and the filter treats whatever
            // values come back as an inclusive range.
            SnapMath.getMinMax(ref firstYear, ref lastYear);
            // Only the field ID and the year range select records; the resolved farm ID is not
            // compared.
            farmID = getFarmID(farmID);
            try
            {
                results = DataAccess.Data.ModelResultsLRList.FindAll(delegate (ModelResultsLR Item)
                {
                    return Item.fieldID.Equals(fieldID)
                           && Item.cropYear >= firstYear && Item.cropYear <= lastYear;
                }).OrderBy(o => o.cropYear).ToList();
            }
            catch (Exception ex)
            {
                // On an exception the error is logged and the empty list created above is
                // returned.
                string theMessage = ex.Message;
                Log.WriteEntry(theMessage, className + methodName, Log.Error);
            }
            return results;
        } // END getModelResultsLR

        // ******************************

    }
}

/*
 * Reads and maintains per-field records for a farm: compliance, R2 and R2 P-trade model-result
 * rows, the winter manure spreading practices (letters a to g held as bits in a crop year's mask),
 * and lime names and sources. The single-year model-result getters also delete rows whose crop
 * year no longer exists and then save, so a read can write to the store. Practice checking runs
 * through GetWinterManureSpreadingPractices. It gathers restrictions, the field plan, this year's
 * and last year's crop years, and the sources and applications, then calls the isPractice*_Valid
 * tests to set mask bits. Message builders turn those masks and compliance flags into user-facing
 * text, and most single-row getters return a new row with ID Guid.Empty instead of null when
 * nothing matches.
 */
using SnapPlus.Abstract;
using SnapPlus.DejaDAL;
using static SnapPlus.Logging.Syslog;
using System;
using System.Collections.Generic;
using System.Linq;
using SnapPlus.Utility;

namespace SnapPlus
{
    public partial class GetData : AbstractSnapPlus
    {
        /// <summary>
        /// Returns the compliance row for one field and crop year, or a new row whose ID is
        /// Guid.Empty when none survives, so callers should test the ID rather than null. Rows
        /// whose cropYearID has no match in CropYearsList are deleted from the store and saved
        /// before the result is chosen; if several rows remain, the first in list order wins.
        /// </summary>
        public ModelResultsCompliance getModelResultsCompliance(Guid farmID, Guid fieldID, int cropYear)
        {
            farmID = getFarmID(farmID);
            ModelResultsCompliance row = new ModelResultsCompliance();
            row.ID = Guid.Empty;

            // Matches on all three keys; the nested ifs fall through to false when farm or field
            // differ.
            List<ModelResultsCompliance> rows = DataAccess.Data.ModelResultsComplianceList.FindAll(item =>
            {
                if (item.farmID.Equals(farmID))
                    if (item.fieldID.Equals(fieldID))
                        return item.cropYear.Equals(cropYear);
                return false;
            });

            List<ModelResultsCompliance> removeChildren = new List<ModelResultsCompliance>();
            // Walks backward so RemoveAt(i) only shifts entries already visited; a forward loop
            // would skip the element after each removal.
            for (int i = rows.Count - 1; i >= 0; i--) // index i
            {
                ModelResultsCompliance row2 = rows[i];
                // Each row costs a linear scan of CropYearsList, so the whole check is rows times
                // crop years.
                CropYears cropYearRow = DataAccess.Data.CropYearsList.Find(item =>
                {
                    return item.ID.Equals(row2.cropYearID);
                });

                if (cropYearRow == null) //parent missing.
                {
                    rows.RemoveAt(i);
                    removeChildren.Add(row2);
                    continue;
                }
            }

            // The store is touched only when orphans were found; otherwise this getter is
            // read-only.
            if (removeChildren.Count > 0)
            {
                // Orphans were already dropped from the returned set above; here they are also
                // removed from the data store and persisted with Save(false).
                DataAccess.Data.Delete(removeChildren);
                DataAccess.Data.Save(false);

                if (rows.Count > 0)
                {
                    DataAccess.Data.Save(false); //parent may have been deleted.
                }
            }
            // After cleanup, only rows with a live parent crop year can be returned.
            if (rows.Count > 0)
            {
                row = rows[0];
            }

            return row;
        }
        /// <summary>
        /// Returns every compliance row for the field across all crop years; an empty fieldID
        /// yields an empty list without searching.
        /// </summary>
        public List<ModelResultsCompliance> getModelResultsCompliance(Guid farmID, Guid fieldID)
        {
            List<ModelResultsCompliance> rows = new List<ModelResultsCompliance>();
            farmID = getFarmID(farmID);
            if (!fieldID.Equals(Guid.Empty))
            {
                rows = DataAccess.Data.ModelResultsComplianceList.FindAll(item =>
                {
                    return item.farmID.Equals(farmID) && item.fieldID.Equals(fieldID);
                });
            }
            return rows;
        }
        /// <summary>
        /// Same lookup and orphan cleanup as the compliance getter, for R2 rows: rows with no
        /// matching crop year are deleted and saved, and the first survivor or a blank row with ID
        /// Guid.Empty is returned.
        /// </summary>
        public ModelResultsR2 getModelResultsR2(Guid farmID, Guid fieldID, int cropYear)
        {
            farmID = getFarmID(farmID);
            ModelResultsR2 row = new ModelResultsR2();
            row.ID = Guid.Empty;

            List<ModelResultsR2> rows = DataAccess.Data.ModelResultsR2List.FindAll(item =>
            {
                if (item.farmID.Equals(farmID))
                    if (item.fieldID.Equals(fieldID))
                        return item.cropYear.Equals(cropYear);
                return false;
            });

            // Backward walk for the same reason as above: removals must not shift unvisited rows.
            List<ModelResultsR2> removeChildren = new List<ModelResultsR2>();
            for (int i = rows.Count - 1; i >= 0; i--) // index i
            {
                ModelResultsR2 row2 = rows[i];
                CropYears cropYearRow = DataAccess.Data.CropYearsList.Find(item =>
                {
                    return item.ID.Equals(row2.cropYearID);
                });

                if (cropYearRow == null) //parent missing.
                {
                    rows.RemoveAt(i);
                    removeChildren.Add(row2);
                    continue;
                }
            }

            if (removeChildren.Count > 0)
            {
                DataAccess.Data.Delete(removeChildren);
                DataAccess.Data.Save(false);
            }

            if (rows.Count > 0)
            {
                row = rows[0];
            }

            return row;
        }
        /// <summary>
        /// Returns R2 rows for the field over all years, matching on fieldID alone; an empty
        /// fieldID returns an empty list.
        /// </summary>
        public List<ModelResultsR2> getModelResultsR2(Guid farmID, Guid fieldID)
        {
            List<ModelResultsR2> rows = new List<ModelResultsR2>();
            farmID = getFarmID(farmID);
            if (!fieldID.Equals(Guid.Empty))
            {
                rows = DataAccess.Data.ModelResultsR2List.FindAll(Item =>
                {
                    return Item.fieldID.Equals(fieldID);
                });
            }
            return rows;
        }

        /// <summary>
        /// R2 P-trade counterpart of the single-year getter: filters by farm, field and year,
        /// deletes and saves rows whose crop year is gone, and returns the first remaining row or a
        /// blank one with ID Guid.Empty.
        /// </summary>
        public ModelResultsR2PTrade getModelResultsR2PTrade(Guid farmID, Guid fieldID, int cropYear)
        {
            farmID = getFarmID(farmID);
            ModelResultsR2PTrade row = new ModelResultsR2PTrade();
            row.ID = Guid.Empty;

            List<ModelResultsR2PTrade> rows = DataAccess.Data.ModelResultsR2PTradeList.FindAll(item =>
            {
                if (item.farmID.Equals(farmID))
                    if (item.fieldID.Equals(fieldID))
                        return item.cropYear.Equals(cropYear);
                return false;
            });

            // Collected orphans are deleted in one batch after the loop, not inside it.
            List<ModelResultsR2PTrade> removeChildren = new List<ModelResultsR2PTrade>();
            for (int i = rows.Count - 1; i >= 0; i--) // index i
            {
                ModelResultsR2PTrade row2 = rows[i];
                CropYears cropYearRow = DataAccess.Data.CropYearsList.Find(item =>
                {
                    return item.ID.Equals(row2.cropYearID);
                });

                if (cropYearRow == null) //parent missing.
                {
                    rows.RemoveAt(i);
                    removeChildren.Add(row2);
                    continue;
                }
            }

            if (removeChildren.Count > 0)
            {
                DataAccess.Data.Delete(removeChildren);
                DataAccess.Data.Save(false);
            }

            if (rows.Count > 0)
            {
                row = rows[0];
            }

            return row;
        }
        /// <summary>
        /// All P-trade rows for the field, keyed on fieldID only; Guid.Empty as fieldID
        /// short-circuits to an empty list.
        /// </summary>
        public List<ModelResultsR2PTrade> getModelResultsR2PTrade(Guid farmID, Guid fieldID)
        {
            List<ModelResultsR2PTrade> rows = new List<ModelResultsR2PTrade>();
            farmID = getFarmID(farmID);
            if (!fieldID.Equals(Guid.Empty))
            {
                rows = DataAccess.Data.ModelResultsR2PTradeList.FindAll(Item =>
                {
                    return Item.fieldID.Equals(fieldID);
                });
            }
            return rows;
        }
        /// <summary>
        /// Computes the winter practice mask for one field and year and returns practice
        /// descriptions. The out mask starts from the crop year's stored
        /// WinterManureSpreadingPracticesMask, and the overload below only sets further bits on it,
        /// so stored selections carry through. Descriptions are listed only when getAll is true,
        /// slope exceeds 6 or the field has concentrated flow; otherwise the list is empty but mask
        /// is still filled.
        /// </summary>
        public List<string> GetWinterManureSpreadingPractices(Fields field, int theYear, bool getAll, out int mask)
        {
            List<string> list = new List<string>();

            FieldRestrictions restrictions = Data.getFieldRestrictions(field.farmID, field.ID);
            FieldPlans plans = Data.getFieldPlans(field.farmID, field.ID);
            CropYears cropYear = Data.getCropYear(field.farmID, field.ID, theYear);
            // The prior year (theYear - 1) is fetched so practice b can inspect the previous crop;
            // sources and applications come from the current crop year.
            CropYears priorCropYear = Data.getCropYear(field.farmID, field.ID, theYear - 1);
            List<NutrientSources> manureSources = Data.getNutrientSources(field.farmID, cropYear.CropYear);
            List<NutrientApps> manureApps = Data.getNutrientApps(field.farmID, field.ID, cropYear.CropYear);

            mask = cropYear.WinterManureSpreadingPracticesMask;
            // Passed by ref so the bits set by the overload reach the out parameter.
            GetWinterManureSpreadingPractices(field, plans, restrictions, cropYear, priorCropYear, manureSources, manureApps, ref mask);


            if (getAll || field.Slope > 6 || restrictions.ConcentratedFlow)
            {
                // Converts the set bits into keys with SnapMath.GetMaskKeys (the g key constant is
                // passed in) and maps each key to its description; a key missing from
                // WinterSpreadingPractices throws here, whereas
                // getWinterManureSpreadingPracticeMessages checks ContainsKey first.
                List<int> practiceKeys = SnapMath.GetMaskKeys(mask, Lists.MASK_WINTER_MANURE_SPREADING_PRACTICE_G);
                foreach (int key in practiceKeys)
                {
                    list.Add(Lists.Data.WinterSpreadingPractices[key]);
                }
            }

            return list;
        }
        /// <summary>
        /// Sets practice bits on mask for each test that passes: a from the field plan, b from this
        /// and last year's crop, and e and g only when the field has concentrated flow or slope
        /// above 6. Bits are only ever set with true here, never cleared, so a bit already in the
        /// incoming mask stays. Text returned through strCheck by SetMaskKey is logged once as a
        /// warning at the end.
        /// </summary>
        public void GetWinterManureSpreadingPractices(Fields field, FieldPlans fieldPlan, FieldRestrictions restrictions
            , CropYears cropYear, CropYears prevCropYear, List<NutrientSources> manureSources, List<NutrientApps> manureApps, ref int mask)
        {
            System.Guid farmID = restrictions.farmID;
            System.Guid fieldID = restrictions.fieldID;

            // Accumulates any text SetMaskKey reports across all the calls below.
            string strCheck = "";

            //a - Valid if field plan includes Contour (2 icons) or Contour filter (2 icons); 
            if (isPracticeA_Valid(fieldPlan))
            {
                int key = Lists.MASK_WINTER_MANURE_SPREADING_PRACTICE_A;
                mask = SnapMath.SetMaskKey(mask, key, true, ref strCheck);
            }

            //b - Valid if current tillage is not fall tillage and the prior year crop is not a forage, silage, stover, straw or baled stalks
            if (isPracticeB_Valid(cropYear, prevCropYear))
            {
                int key = Lists.MASK_WINTER_MANURE_SPREADING_PRACTICE_B;
                mask = SnapMath.SetMaskKey(mask, key , true, ref strCheck);
            }

            //e and g are checked with concentrated flow or slope > 6
            if (restrictions.ConcentratedFlow || field.Slope > 6)
            {
                if (isPracticeE_Valid(manureSources, manureApps))
                {
                    int key = Lists.MASK_WINTER_MANURE_SPREADING_PRACTICE_E;
                    mask = SnapMath.SetMaskKey(mask, key, true, ref strCheck);
                }

                if (isPracticeG_Valid(field, fieldPlan, cropYear))
                {
                    int key = Lists.MASK_WINTER_MANURE_SPREADING_PRACTICE_G;
                    mask = SnapMath.SetMaskKey(mask, key, true, ref strCheck);
                }
            }

            // Whitespace-only text counts as nothing to report.
            if (!string.IsNullOrWhiteSpace(strCheck))
            {
                Logging.Syslog.Log.WriteEntry(strCheck, "GetData: GetWinterManureSpreadingPractices", Logging.Syslog.Log.Warning);
            }
        }
        /// <summary>
        /// Practice a: true only for a plan that exists (non-null, non-empty ID) and passes
        /// checkContourFilterArea type 4, that is Contour equal to 2 or FilterStrip equal to 2.
        /// Example: Contour 1 with FilterStrip 2 gives true; Contour 1 with FilterStrip 1 gives
        /// false.
        /// </summary>
        public bool isPracticeA_Valid(FieldPlans fieldPlan)
        {
            bool retVal = false;
            if (fieldPlan == null || fieldPlan.ID.Equals(Guid.Empty))
            {
                return retVal;
            }
            retVal = checkContourFilterArea(fieldPlan, 4);
            return retVal;
        }
        /// <summary>
        /// Treats tillage as fall when it starts with "Fall" or "crop 1: Fall", or contains "1:
        /// fall" anywhere, all without regard to case; the contains test already covers the second
        /// prefix. Expects a non-null string.
        /// </summary>
        private bool IsFallTillage(string Tillage)
        {
            return Tillage.StartsWith("Fall", StringComparison.OrdinalIgnoreCase) ||
                   Tillage.StartsWith("crop 1: Fall", StringComparison.OrdinalIgnoreCase) ||
                   Tillage.ToLower().Contains("1: fall");//starts with, as tillage records may be changed to use names from past years - ie -, "Crop 1: Fall - Low Disturbance Soil Injection"
        }
        /// <summary>
        /// Practice b: false when either crop year is missing, when current tillage is fall, or
        /// when the prior crop counts as forage; true otherwise. A prior crop name ending in "Baled
        /// stalks" is forage outright; otherwise getA2809Crop with argument 2 is tried, and only if
        /// that is empty or none is argument 1 checked, with alfalfa, red clover and trefoil added
        /// to the forage words.
        /// </summary>
        public bool isPracticeB_Valid(CropYears cy, CropYears priorCropYear)
        {
            bool retVal = false;
            if (cy == null || cy.ID.Equals(Guid.Empty))
            {
                return retVal;
            }
            if (priorCropYear == null || priorCropYear.ID.Equals(Guid.Empty))
            {
                return retVal;
            }

            if (IsFallTillage(cy.Tillage))
            {
                return retVal;
            }

            // Case-insensitive suffix test, so a name such as "Corn, Baled stalks" is forage
            // without any lookup.
            bool isForage = priorCropYear.CropName.EndsWith("Baled stalks", StringComparison.OrdinalIgnoreCase);
            if (!isForage)
            {
                // Lower-cased so the EndsWith tests below match regardless of case; a result
                // ending "Silage" becomes "silage" and marks the prior crop as forage.
                string r1 = GetLookup.Data.getA2809Crop(priorCropYear.CropName, priorCropYear.CropYear, 2).ToLower();
                if (!Parsers.Data.isEmptyOrNone(r1))
                {
                    isForage = (r1.EndsWith("forage") || r1.EndsWith("silage") || r1.EndsWith("stover") || r1.EndsWith("straw"));
                }
                else
                {
                    // Fallback used when the first lookup is empty or none; an empty r2 matches
                    // none of the words and so yields not forage.
                    string r2 = GetLookup.Data.getA2809Crop(priorCropYear.CropName, priorCropYear.CropYear, 1).ToLower();
                    isForage = r2.EndsWith("forage") || r2.EndsWith("silage") || r2.EndsWith("stover") || r2.EndsWith("straw") || r2.Contains("alfalfa") || r2.Contains("red clover") || r2.Contains("trefoil");
                }
            }
            // b holds only when the prior crop is not forage.
            retVal = !isForage;
            return retVal;
        }
        /// <summary>
        /// Practice c for one application: false for null, for grazing applications, or for any
        /// season other than before January; otherwise the answer comes from the crop year's stored
        /// c bit via the CropYears overload.
        /// </summary>
        public bool isPracticeC_Valid(NutrientApps app)
        {
            bool retVal = false;
            if (app == null)
            {
                return retVal;
            }
            if (!getIsGrazing(app))
            {
                if (app.SeasonCode.Equals(Lists.SEASON_BEFORE_JANUARY))//1
                {
                    retVal = isPracticeC_Valid(getCropYear(app.farmID, app.fieldID, app.CropYear));
                }
            }
            return retVal;
        }
        public bool isPracticeC_Valid(Guid fieldID, int theCropYear)
        {
            return isPracticeC_Valid(getCropYear(Guid.Empty, fieldID, theCropYear));
        }
        /// <summary>
        /// Practice c is not computed from field data; it reads bit 4 ('c') from the stored mask,
        /// and only when slope is at least 6 or the field has concentrated flow. A slope of exactly
        /// 6 reaches the mask check here.
        /// </summary>
        public bool isPracticeC_Valid(CropYears cropYear)
        {
            Fields field = Data.getFieldByID(cropYear.farmID, cropYear.fieldID);
            FieldRestrictions restrictions = Data.getFieldRestrictions(cropYear.farmID, cropYear.fieldID);
            if (field.Slope < 6.0 && !restrictions.ConcentratedFlow)
            {
                return false;
            }
            return SnapMath.isMaskKeySet(cropYear.WinterManureSpreadingPracticesMask, 4);//'c'
        }
        /// <summary>
        /// e Valid if there is at least one manure application before January with a rate, and none of them
        /// applies more than 30 lb P2O5 or more than 3500 gal/ac (liquid or slurry)
        /// </summary>
        public bool isPracticeE_Valid(List<NutrientSources> manureSources, List<NutrientApps> manureApps)
        {
            // Counts applications with a rate and those over a limit; the result needs at least
            // one of the first and none of the second.
            bool retVal = false;
            int countOfAppsWithRate = 0;
            int countOfAppsWithTooMuchP2O5 = 0;

            // Reassigning the parameter narrows only this method's local list; FindAll returns a
            // new list and leaves the caller's list unchanged.
            manureApps = manureApps.FindAll(f => (f.SeasonCode.Equals(Lists.SEASON_BEFORE_JANUARY) && f.AppliedRate > 0.0));//1, watch for zeroes in apprate.

            foreach (NutrientApps app in manureApps)
            {
                NutrientSources manureSource = manureSources.Find(f => f.ID.Equals(app.sourceID));
                // Applications whose source is missing, is a grazing type, or belongs to the
                // biosolid group are skipped and count toward neither total, so a list of only
                // such applications returns false.
                if (manureSource == null || manureSource.nutrientType.EndsWith("grazing", StringComparison.OrdinalIgnoreCase) || GetLookup.Data.isBiosolidGroup(manureSource.nutrientType))
                {
                    continue;
                }

                // Example: a liquid application at 3000 with source P2O5 of 8 gives 24000 / 1000 =
                // 24, under 30; at 5000 with the same source it gives 40 and fails. A solid
                // application at 4 with P2O5 of 10 gives 40 and fails.
                double P2O5 = app.AppliedRate * manureSource.P2O5;
                if (!app.IsSolid) //slurry and liquid applications
                {
                    P2O5 /= 1000.0;
                }
                // Counted before the limit checks, so an over-limit application still counts as
                // having a rate.
                countOfAppsWithRate++;
                if (P2O5 > 30.0)
                {
                    countOfAppsWithTooMuchP2O5++;
                    continue;
                }

                // Non-solid applications also fail above 3500 even when their P2O5 is under 30;
                // the earlier continue means each application adds at most one to the over-limit
                // count.
                if (!app.IsSolid)
                {
                    if (app.AppliedRate > 3500.0)
                    {
                        countOfAppsWithTooMuchP2O5++;
                        continue;
                    }
                }
            }

            //1 or more manure applications each with rate greater than 0 and none containing Phosphorus (P2O5) greater than 30 pounds
            if (countOfAppsWithRate > 0 && countOfAppsWithTooMuchP2O5.Equals(0))
            {
                retVal = true;
            }

            return retVal;
        }

        /// <summary>
        /// Practice g: needs a field, plan and crop year that exist, Contour above 0, a tillage
        /// containing "fall" in any case, and slope below 6.
        /// </summary>
        public bool isPracticeG_Valid(Fields field, FieldPlans plans, CropYears cropYear)
        {
            bool retVal = false;
            if (field == null || field.ID.Equals(Guid.Empty))
            {
                return retVal;
            }
            if (plans == null || plans.ID.Equals(Guid.Empty))
            {
                return retVal;
            }
            if (cropYear == null || cropYear.ID.Equals(Guid.Empty))
            {
                return retVal;
            }

            // Broader than IsFallTillage: any occurrence of "fall" counts.
            bool isFall = cropYear.Tillage.ToLower().Contains("fall");
            if (plans.Contour > 0 & isFall && field.Slope < 6.0)
            {
                retVal = true;
            }
            return retVal;
        }
        /// <summary>
        /// Type selects the rule: 1 any nonzero Contour, 2 any nonzero FilterStrip, 3 Contour equal
        /// to 2 or any nonzero FilterStrip, 4 Contour or FilterStrip equal to 2. Any other type
        /// returns false. fieldPlans must not be null.
        /// </summary>
        public bool checkContourFilterArea(FieldPlans fieldPlans, int type)
        {
            bool retVal = false;
            switch (type)
            {
                case 1:
                    retVal = !fieldPlans.Contour.Equals(0);
                    break;
                case 2:
                    retVal = !fieldPlans.FilterStrip.Equals(0);
                    break;
                case 3:
                    retVal = fieldPlans.Contour.Equals(2) || !fieldPlans.FilterStrip.Equals(0);
                    break;
                case 4:
                    retVal = fieldPlans.Contour.Equals(2) || fieldPlans.FilterStrip.Equals(2);
                    break;
            }
            return retVal;
        }
        /// <summary>
        /// True when the field plan has a nonzero FilterStrip (type 2) or a cover crop rule holds:
        /// last year's crop is a fall cover crop or late-summer seeded, or this year's crop is fall
        /// seeded. A missing field, crop year or plan returns false before any lookup.
        /// </summary>
        public bool fieldHasPractices(Fields field, CropYears cropYear)
        {
            bool hasPractices = false;
            if (field == null || field.ID.Equals(Guid.Empty))
            {
                return hasPractices;
            }
            if (cropYear == null || cropYear.ID.Equals(Guid.Empty))
            {
                return hasPractices;
            }
            FieldPlans fieldPlans = getFieldPlans(field.farmID, field.ID);
            if (fieldPlans == null || fieldPlans.ID.Equals(Guid.Empty))
            {
                return hasPractices;
            }
            bool contourChecked = checkContourFilterArea(fieldPlans, 2);
            string curCrop = cropYear.CropName;
            string prevCrop = "";
            CropYears prevcropYears = Data.getCropYear(field.farmID, field.ID, cropYear.CropYear - 1);
            if (prevcropYears != null)
            {
                if (!prevcropYears.ID.Equals(Guid.Empty))
                {
                    prevCrop = prevcropYears.CropName;
                }
            }
            // A prior crop named "None" in any case is cleared so it is looked up as empty; a
            // missing prior crop year also leaves it empty.
            if (prevCrop.Equals("None", StringComparison.OrdinalIgnoreCase))
            {
                prevCrop = "";
            }
            bool isCoverCrop = GetLookup.Data.isFallCoverCrop(prevCrop) || GetLookup.Data.isLateSummerSeeded(prevCrop) || GetLookup.Data.isFallSeededCrop(curCrop);
            hasPractices = contourChecked || isCoverCrop;
            return hasPractices;
        }
        /// <summary>
        /// Reads the stored mask for the field and year, with Guid.Empty passed as the farm, and
        /// formats it with the int overload.
        /// </summary>
        public string getWinterManureSpreadingPracticeMessages(Guid fieldID, int cropYear)
        {
            int mask = getCropYear(Guid.Empty, fieldID, cropYear).WinterManureSpreadingPracticesMask;
            return getWinterManureSpreadingPracticeMessages(mask);
        }
        /// <summary>
        /// Each set key found in WinterSpreadingPractices adds its description followed by a blank
        /// line; keys not in the dictionary are skipped. Example: bits for a and e give the a and e
        /// descriptions, each followed by \n\n, with the trailing separator kept. Mask 0 returns an
        /// empty string.
        /// </summary>
        public string getWinterManureSpreadingPracticeMessages(int mask)
        {
            string winterPracticeMessage = "";
            List<int> practiceKeys = SnapMath.GetMaskKeys(mask, Lists.MASK_WINTER_MANURE_SPREADING_PRACTICE_G);
            foreach (int key in practiceKeys)
            {
                if (Lists.Data.WinterSpreadingPractices.ContainsKey(key))
                {
                    var practice = Lists.Data.WinterSpreadingPractices[key];
                    winterPracticeMessage = $"{winterPracticeMessage}{practice}\n\n";
                }
            }

            return winterPracticeMessage;
        }
        /// <summary>
        /// Builds one text of winter compliance problems, entries separated by blank lines, with
        /// the final separator removed. isProblem is only ever set to true, never reset, so the
        /// caller must start it at false; a null comp or rest each adds a missing-record line and
        /// counts as a problem.
        /// </summary>
        public string getWinterComplianceMessages(Guid fieldID, ModelResultsCompliance comp, FieldRestrictions rest, ref bool isProblem)
        {
            string problemMessage = "";
            string newLine = "\n\n";

            if (comp == null) { problemMessage += "Missing compliance record" + newLine; }
            if (rest == null) { problemMessage += "Missing restrictions record" + newLine; }
            if (comp != null)
            {
                // Bit 1024 of ProblemsWinterMask is reported through GetComplianceMessage with key
                // 256 and the named constant.
                if (SnapMath.isMaskKeySet(comp.ProblemsWinterMask, 1024))
                {
                    problemMessage += $"{Lists.Data.GetComplianceMessage(256, "COMPLIANCE_MASK_TOO_FEW_WINTER_PRACTICES")}{newLine}";
                }
                // Bits 1, 2, 16 and 64 are reported as the letters a, b, e and g, in that order,
                // on one line. Example: bits 1 and 16 give "Selected winter spreading practices
                // not followed: a, e".
                if (SnapMath.isMaskKeySet(comp.ProblemsWinterMask, 1)
                    || SnapMath.isMaskKeySet(comp.ProblemsWinterMask, 2)
                    || SnapMath.isMaskKeySet(comp.ProblemsWinterMask, 16)
                    || SnapMath.isMaskKeySet(comp.ProblemsWinterMask, 64))
                {
                    problemMessage += "Selected winter spreading practices not followed: ";
                    if (SnapMath.isMaskKeySet(comp.ProblemsWinterMask, 1))
                    {
                        problemMessage += "a, ";
                    }
                    if (SnapMath.isMaskKeySet(comp.ProblemsWinterMask, 2))
                    {
                        problemMessage += "b, ";
                    }
                    if (SnapMath.isMaskKeySet(comp.ProblemsWinterMask, 16))
                    {
                        problemMessage += "e, ";
                    }
                    if (SnapMath.isMaskKeySet(comp.ProblemsWinterMask, 64))
                    {
                        problemMessage += "g, ";
                    }
                    // Inside this block at least one letter with ", " was always appended, so
                    // removing two characters drops exactly the last separator.
                    problemMessage = problemMessage.Remove(problemMessage.Length - 2); //remove the trailing ', '
                    problemMessage += newLine;
                }
                if (comp.LocalWinterProhibition)
                {
                    problemMessage += $"County prohibition{newLine}";
                }
                if (comp.WinterLiquidManure7000)
                {
                    problemMessage += $"Rate > 7000{newLine}";
                }
                if (comp.WinterExcessP2O5 > 0.0)
                {
                    problemMessage += $"P2O5 too high{newLine}";
                }
            }
            // Only the final entry's separator is removed; inner blank lines stay, and an empty
            // text skips this.
            if (problemMessage.EndsWith("\n\n"))
            {
                problemMessage = problemMessage.Remove(problemMessage.Length - 2);
            }
            if (!string.IsNullOrEmpty(problemMessage))
            {
                isProblem = true;
            }
            return problemMessage;
        }
        /// <summary>
        /// Returns the selected practice letters from the stored mask in order a to g; bits 1 and
        /// 16 give "ae". The out value lists letters of practices computed as met but not selected.
        /// GetWinterManureSpreadingPractices is called with getAll true, so its list is filled
        /// whatever the slope. That list is built from a mask already holding the stored bits, so
        /// selected letters appear in it too and are filtered out by the Contains test.
        /// </summary>
        public string getWinterPracticesFollowed(Fields field, CropYears cropYear, bool fullNote, out string practicesFollowedButNotSelected)
        {
            practicesFollowedButNotSelected = "";

            int acceptable = 0;
            List<string> practices = Data.GetWinterManureSpreadingPractices(field, cropYear.CropYear, true, out acceptable);

            string practicesSelected = "";
            if (SnapMath.isMaskKeySet(cropYear.WinterManureSpreadingPracticesMask, 1))//'a'
            {
                practicesSelected = $"{practicesSelected}a";
            }
            if (SnapMath.isMaskKeySet(cropYear.WinterManureSpreadingPracticesMask, 2))//'b'
            {
                practicesSelected = $"{practicesSelected}b";
            }
            if (SnapMath.isMaskKeySet(cropYear.WinterManureSpreadingPracticesMask, 4))//'c'
            {
                practicesSelected = $"{practicesSelected}c";
            }
            if (SnapMath.isMaskKeySet(cropYear.WinterManureSpreadingPracticesMask, 8))//'d'
            {
                practicesSelected = $"{practicesSelected}d";
            }
            if (SnapMath.isMaskKeySet(cropYear.WinterManureSpreadingPracticesMask, 16))//'e'
            {
                practicesSelected = $"{practicesSelected}e";
            }
            if (SnapMath.isMaskKeySet(cropYear.WinterManureSpreadingPracticesMask, 32))//'f'
            {
                practicesSelected = $"{practicesSelected}f";
            }
            if (SnapMath.isMaskKeySet(cropYear.WinterManureSpreadingPracticesMask, 64))//'g'
            {
                practicesSelected = $"{practicesSelected}g";
            }

            foreach (string s in practices)
            {
                // The first character of each description is taken as its letter, so descriptions
                // must start with the practice letter in the same lower case used for the selected
                // letters.
                string letter = s.Substring(0, 1);
                if (!practicesSelected.Contains(letter))
                {
                    practicesFollowedButNotSelected = $"{practicesFollowedButNotSelected}{letter}, ";
                }
            }

            // Example: unselected b and e build "b, e, "; Trim gives "b, e," and TrimEnd(',')
            // gives "b, e". A single e ends as "e".
            practicesFollowedButNotSelected = practicesFollowedButNotSelected.Trim();
            practicesFollowedButNotSelected = practicesFollowedButNotSelected.TrimEnd(',');

            // With fullNote the bare letters become a sentence, plural when a comma shows more
            // than one letter; without it the caller gets a value such as "b, e" as is.
            if (fullNote && !string.IsNullOrEmpty(practicesFollowedButNotSelected))
            {
                if (practicesFollowedButNotSelected.Contains(","))
                {
                    practicesFollowedButNotSelected = $"Note: Practices ({practicesFollowedButNotSelected}) are being followed but have not been checked.";
                }
                else
                {
                    practicesFollowedButNotSelected = $"Note: Practice ({practicesFollowedButNotSelected}) is being followed but has not been checked.";
                }
            }

            return practicesSelected;
        }
        /// <summary>
        /// Returns the index in LimeSourcesList of the first source matching farm, year and name
        /// (case-insensitive), or -1 when none does, as FindIndex does.
        /// </summary>
        public int getLimeSourceIndex(Guid farmID, string sourceName, int cropYear)
        {
            farmID = getFarmID(farmID);
            return DataAccess.Data.LimeSourcesList.FindIndex(item =>
            {
                return (item.farmID.Equals(farmID) && item.limeName.Equals(sourceName, StringComparison.OrdinalIgnoreCase) && item.CropYear.Equals(cropYear));
            });
        }
        /// <summary>
        /// Distinct lime source names for the farm and year, sorted by SortNumericList; years
        /// before 1981 use getLimeNamesList instead.
        /// </summary>
        public List<string> fillLimeNamesList(Guid farmID, int cropYear)
        {
            farmID = getFarmID(farmID);
            if (cropYear < 1981)
            {
                return getLimeNamesList(farmID);
            }

            string MethodName = "fillLimeNamesList";

            List<string> list = new List<string>();
            try
            {
                // GroupBy uses the default string comparer, so names differing only in case stay
                // separate entries; the first source of each group is kept.
                List<LimeSources> grListSources = DataAccess.Data.LimeSourcesList.FindAll(item => item.farmID.Equals(farmID) && item.CropYear.Equals(cropYear))
                                                       .GroupBy(g => g.limeName)
                                                       .Select(g => g.First()).ToList();
                foreach (var s1 in grListSources)
                {
                    list.Add(s1.limeName);
                }
                list = Parsers.Data.SortNumericList(list);
            }
            catch (Exception exc)
            {
                // Any exception is logged with its message, and the method then returns whatever
                // list it holds, possibly empty.
                Logging.Syslog.Log.WriteEntry(exc.Message, MethodName, Logging.Syslog.Log.Error);
            }
            return list;
        }
        /// <summary>
        /// Non-blank names from LimeNamesList, deduplicated by exact name and sorted with
        /// SortNumericList.
        /// </summary>
        public List<string> getLimeNamesList(Guid farmID)
        {
            farmID = getFarmID(farmID);

            List<LimeNames> gr = DataAccess.Data.LimeNamesList.FindAll(Item => !string.IsNullOrWhiteSpace(Item.Name))
                                                              .GroupBy(g => g.Name).Select(g => g.First()).ToList();
            List<string> List = new List<string>();
            foreach (var s in gr)
            {
                List.Add(s.Name);
            }

            List = Parsers.Data.SortNumericList(List);
            return List;
        }
        /// <summary>
        /// Same deduplication by exact name, but limited to the farm and returning the LimeNames
        /// rows themselves.
        /// </summary>
        public List<LimeNames> getLimeNames(Guid farmID)
        {
            farmID = getFarmID(farmID);
            return DataAccess.Data.LimeNamesList.FindAll(f => f.farmID.Equals(farmID) && !string.IsNullOrWhiteSpace(f.Name))
                                                .GroupBy(g => g.Name).Select(g => g.First()).ToList();
        }
        /// <summary>
        /// Trims the name in place, then matches case-insensitively within the farm; no match
        /// returns a new row with ID Guid.Empty rather than null.
        /// </summary>
        public LimeNames getLimeName(Guid farmID, string theName)
        {
            farmID = getFarmID(farmID);
            Parsers.Data.TrimIt(ref theName);
            LimeNames row = DataAccess.Data.LimeNamesList.Find(f => f.farmID.Equals(farmID) && f.Name.Equals(theName, StringComparison.OrdinalIgnoreCase));
            if (row == null)
            {
                row = new LimeNames();
                row.ID = System.Guid.Empty;
            }
            return row;
        }
        /// <summary>
        /// Unlike the name overload, no match returns null, since List.Find yields the default.
        /// </summary>
        public LimeNames getLimeName(Guid farmID, Guid ID)
        {
            farmID = getFarmID(farmID);
            return DataAccess.Data.LimeNamesList.Find(f => f.farmID.Equals(farmID) && f.ID.Equals(ID));
        }
        /// <summary>
        /// Trims the name, then matches farm, crop year and name case-insensitively; the first
        /// match wins and no match returns a new row with ID Guid.Empty.
        /// </summary>
        public LimeSources getLimeSource(Guid farmID, string theName, int cropYear)
        {
            farmID = getFarmID(farmID);
            Parsers.Data.TrimIt(ref theName);
            LimeSources row = DataAccess.Data.LimeSourcesList.Find(f => f.farmID.Equals(farmID) && f.CropYear.Equals(cropYear) && f.limeName.Equals(theName, StringComparison.OrdinalIgnoreCase));
            if (row == null)
            {
                row = new LimeSources();
                row.ID = System.Guid.Empty;
            }
            return row;
        }
    }
}

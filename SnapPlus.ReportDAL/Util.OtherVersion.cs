/*
 * Gathers the data behind several farm reports from the GetData.Data store and from model runs.
 * Animals, pits and spreaders rows merge nutrient production, pit sources and season code 1
 * nutrient applications for one crop year. Guidance text comes from joining a field's restrictions
 * to matching manure guidance rows. The P trade and TSS tables run the P trade module on saved
 * data and read field, plan and crop year records for each kept result. Advisory messages and the
 * soil listing combine advisory masks, compliance results and shared restriction helpers, which
 * the small string builders at the end turn into report text.
 */
using DocumentFormat.OpenXml.Packaging;
using SnapPlus.Abstract;
using SnapPlus.DAL;
using SnapPlus.DejaDAL;
using SnapPlus.Models;
using SnapPlus.Models.P;
using SnapPlus.Models.PI;
using SnapPlus.Models.PTrade;
using SnapPlus.Models.Util;
using SnapPlus.Utility;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;

namespace SnapPlus.ReportDAL
{
    public static partial class Util
    {

        #region Animals, pits and spreaders
        /// <summary>
        /// Concatenates the three sources in order: animal rows first, then pit rows, then spread
        /// manure source rows, so the report lists them in that sequence.
        /// </summary>
        public static List<AnimalsPitsAndSpreaders> getAnimalPitsAndSpreadersReportData( int farmID, int cropYear)
        {
            List<AnimalsPitsAndSpreaders> theData = new List<AnimalsPitsAndSpreaders>();

            theData = theData.Concat(getSnapPlusAnimals(farmID, cropYear)).ToList();
            theData = theData.Concat(getSnapPlusPits(farmID, cropYear)).ToList();
            theData = theData.Concat(getSnapPlusAppliedManure(farmID, cropYear)).ToList();

            return theData;
        }
        
        /// <summary>
        /// Keeps production rows for the crop year with a positive day count, so animal groups with
        /// zero days never reach the totals.
        /// </summary>
        public static List<AnimalsPitsAndSpreaders> getSnapPlusAnimals(int farmID, int cropYear)
        {
            List<SnapPlus.DejaDAL.NutrientProduction> animals = GetData.Data.NutrientProductions.Where(f => f.CropYear.Equals(cropYear) && f.NumberOfDays > 0).ToList<SnapPlus.DejaDAL.NutrientProduction>();
            return getAnimalTotals(animals);
        }

        /// <summary>
        /// Pits with zero loads per year are dropped here. getPitTotals depends on this because it
        /// divides by LoadsPerYear.
        /// </summary>
        public static List<AnimalsPitsAndSpreaders> getSnapPlusPits(int farmID, int cropYear)
        {
            List<SnapPlus.DejaDAL.PitSources> pits = GetData.Data.PitSources.Where(f => f.CropYear.Equals(cropYear) && f.LoadsPerYear > 0).ToList<SnapPlus.DejaDAL.PitSources>();
            return getPitTotals(pits);
        }

        /// <summary>
        /// Builds rows for manure sources applied in season code 1 of the crop year. One base row
        /// per source comes from all such applications. For sources on active fields, an extra row
        /// is added when the largest transfer num exceeds the joined pair count from
        /// getAPAsCommonWithSpreader. A source can therefore appear twice in the output.
        /// </summary>
        public static List<AnimalsPitsAndSpreaders> getSnapPlusAppliedManure(int farmID, int cropYear)
        {
            List<SnapPlus.DejaDAL.Fields> theFields = GetData.Data.Fields.Where(f => f.IsActive).ToList<SnapPlus.DejaDAL.Fields>();
            // ANAs covers applications on every field, active or not. APAs below uses the same
            // filter limited to fields in theFields.
            List<SnapPlus.DejaDAL.NutrientApps> ANAs = GetData.Data.NutrientApps.Where(f => f.CropYear.Equals(cropYear) && f.SeasonCode.Equals(1) && f.Rate > 0).ToList<SnapPlus.DejaDAL.NutrientApps>();
            // theFields.Find runs a linear scan of the active fields once per application.
            List<SnapPlus.DejaDAL.NutrientApps> APAs = GetData.Data.NutrientApps.Where(f => (theFields.Find(m => m.ID.Equals(f.fieldID)) != null) && f.CropYear.Equals(cropYear) && f.SeasonCode.Equals(1) && f.Rate > 0).ToList<SnapPlus.DejaDAL.NutrientApps>();

            List<SnapPlus.DejaDAL.ManureTransfers> MTs = GetData.Data.ManureTransfers.Where(f => f.CropYear.Equals(cropYear)).ToList<SnapPlus.DejaDAL.ManureTransfers>();

            // Base rows: one per source, with the summed application acres of that source.
            List<APAsCommon> theAPAsCommon = getAPAsCommon(ANAs);

            double spreaderAcresNotApplied;
            // Each source's row from the first half is compared with the same source's row from the
            // inner-join half. With no spring apps for the year nothing is added.
            List<APAsCommon> getSpreaderAcres = getAPAsCommonWithSpreader(APAs, MTs);
            // The first half of getSpreaderAcres groups APAs by sourceID, so its row count equals
            // this distinct count.
            int firstHalfCount = APAs.Select(o => o.sourceID).Distinct().Count();

            for (int i = 0; i < firstHalfCount; i++)
            {
            // Element i comes from the grouped left join; the matching inner-join row, if any,
            // follows the first half.
            double spreadAcres = getSpreaderAcres[i].Acres;
            APAsCommon onRow = getSpreaderAcres.Skip(firstHalfCount).FirstOrDefault(o => o.NutrientSource == getSpreaderAcres[i].NutrientSource);
            // A source with no transfers has 0 on both sides and adds nothing.
            double spreadAcresOn = onRow != null ? onRow.Acres : 0;

            // Example: a source with 2 applications and 3 transfer rows whose largest num is 10
            // gives 2 × 3 = 6 joined pairs. Since 10 > 6, a row with Acres 4 is added.
            if (spreadAcres > spreadAcresOn)
            {
                spreaderAcresNotApplied = spreadAcres - spreadAcresOn;

                APAsCommon a = new APAsCommon();
                a.NutrientSource = getSpreaderAcres[i].NutrientSource;
                a.Acres = spreaderAcresNotApplied;
                theAPAsCommon.Add(a); // add spreader APAs to the complete applied APAs
            }
            }



            // Only NutrientSource reaches the report row. The Acres values above decide how many
            // rows a source gets, not any printed number, and -1 fills the head and volume
            // columns.
            return theAPAsCommon.Select(o => new AnimalsPitsAndSpreaders { animalGroup = o.NutrientSource , numberHead = -1 , numberHeadNRCS = -1 , numberOfDays = 365, annualGallons = -1, annualTons = -1, totalGallons = -1, totalTons = -1}).ToList<AnimalsPitsAndSpreaders>();
        }

        /// <summary>
        /// Keeps only rows with SystemGenerated 0. The totals are the storage values times
        /// NumberOfDays; for example, 120 days at 50 gallons gives totalGallons 6000.
        /// </summary>
        private static List<AnimalsPitsAndSpreaders> getAnimalTotals(List<SnapPlus.DejaDAL.NutrientProduction> animals)
        {
            
            List<AnimalsPitsAndSpreaders> nutEsts = animals.Where(o => o.SystemGenerated == 0).Select(o =>
            new AnimalsPitsAndSpreaders
            {
                animalGroup = o.animalGroup,
                animalType = o.animalType,
                numberHead = o.numberOfHead,
                numberHeadNRCS = o.numberOfHeadNRCS,
                numberOfDays = o.NumberOfDays,
                annualGallons = o.storageGallons,
                annualTons = o.storageTons,
                totalGallons = o.NumberOfDays * o.storageGallons,
                totalTons = o.NumberOfDays * o.storageTons
            }).ToList<AnimalsPitsAndSpreaders>();

            return nutEsts;
        }

        /// <summary>
        /// Keeps only rows with SystemGenerated 0 and turns yearly pit amounts into per-load
        /// values. numberOfDays is 365 divided by loads, the annual columns are yearly amounts
        /// divided by loads, and the totals keep the yearly amounts. Example: 4 loads and 20000
        /// gallons give 91 days and 5000 gallons per load.
        /// </summary>
        private static List<AnimalsPitsAndSpreaders> getPitTotals(List<SnapPlus.DejaDAL.PitSources> pits)
        {
           List<AnimalsPitsAndSpreaders> nutEsts = pits.Where(o => o.SystemGenerated == 0).Select(o =>
            new AnimalsPitsAndSpreaders
            {
                animalGroup = o.pitName,
                animalType = o.pitSize,
                numberHead = -1,
                numberHeadNRCS = -1,
                numberOfDays = Convert.ToInt32( 365/o.LoadsPerYear),
                annualGallons = o.annualGallonsInGallons/o.LoadsPerYear,
                annualTons = o.annualTonsInTons/o.LoadsPerYear,
                totalGallons = o.annualGallonsInGallons,
                totalTons = o.annualTonsInTons
            }).ToList<AnimalsPitsAndSpreaders>();

            return nutEsts;
        }
        
        /// <summary>
        /// Groups by sourceID and sums acres. The key is the ID text with dashes removed, so it
        /// compares equal to keys built in getAPAsCommonWithSpreader.
        /// </summary>
        private static List<APAsCommon> getAPAsCommon(List<SnapPlus.DejaDAL.NutrientApps> APAs)
        {
            return APAs.GroupBy(x => x.sourceID).Select(grp => new APAsCommon
                                    {
                                        NutrientSource = getRawStringValueWithRemoveChars(grp.First().sourceID.ToString()),
                                        Acres = grp.Sum(o => o.acres)
                                    }).ToList<APAsCommon>();
        }
        
        /// <summary>
        /// List of list is not used. Final query return i.e first query return must be same with second return types (SpreadersInSeason)
        /// </summary>
        /// <param name="APAs"></param>
        /// <param name="MTs"></param>
        /// <returns></returns>
        private static List<APAsCommon> getAPAsCommonWithSpreader(List<SnapPlus.DejaDAL.NutrientApps> APAs, List<SnapPlus.DejaDAL.ManureTransfers> MTs)
        {
            // Returns two halves in one list. The first half has one row per source in APAs, with
            // Acres set to the largest transfer num (0 with no transfer). The second half has one
            // row per source with transfers, with Acres equal to its joined pair count.
            // getSnapPlusAppliedManure relies on this order and on the first half's length.
            return (from appA in APAs
                    group appA by appA.sourceID into g
                    join manureT in MTs on g.Key equals manureT.sourceID into ps
                    from p in ps.DefaultIfEmpty()
                    group p by g.Key into mGroupByApp
                    select new APAsCommon
                    {
                        // In the Max below, e is null for a source without transfers because of
                        // DefaultIfEmpty, and such a source scores 0.
                        NutrientSource = getRawStringValueWithRemoveChars(mGroupByApp.Key.ToString()),
                        Acres = mGroupByApp.Max(e => e == null ? 0 : Convert.ToDouble(e.num))
                    }).ToList()

                       .Concat(from appA in APAs
                               join manureT in MTs on appA.sourceID equals manureT.sourceID
                               group manureT by appA.sourceID into g
                               group g by g.Key into rGroupByAppSlect
                               select new APAsCommon
                               {
                                   // The next line counts joined pairs, so both lists multiply: 3
                                   // applications and 2 transfers of one source give 6.
                                   NutrientSource = getRawStringValueWithRemoveChars(rGroupByAppSlect.Key.ToString()),
                                   Acres = rGroupByAppSlect.First().Count()
                               }).ToList(); // This is same type with the previous query return
        }

        /// <summary>
        /// Remove the dashes of the source id
        /// </summary>
        /// <param name="itext"></param>
        /// <returns></returns>
        private static string getRawStringValueWithRemoveChars(string itext)
        {
            // Keys built here from the same ID text always come out identical, so rows from the
            // different queries above can be matched by NutrientSource.
            return itext.Replace("-", "");
        }
        
        /// <summary>
        /// Returns the shortfall and never goes below zero: 5 and 3 give 2, while 3 and 5 give 0.
        /// </summary>
        private static int getNumOfTheSpreaderNotApplied(int apasCount, int atasCount)
        {
            if (apasCount > atasCount)
                return apasCount - atasCount;
            else
                return 0;
        }

        #endregion Animals, pits and spreaders

        #region check list report

        /// <summary>
        /// Returns one line of guidance text. With no guidance row the result is "Unrestricted",
        /// and GuidanceAll equal to "Surf." is used as is. Otherwise winter, fall, then
        /// spring/summer text is chosen by the first flag equal to 1, and no flag also gives
        /// "Unrestricted". With at most one entry, Distinct and the CRLF join return that entry
        /// unchanged.
        /// </summary>
        public static string getGuidanceText(Guid fieldID, int cropYear)
        {
            List<string> entries = new List<string>();

            // A mask with key 2 suppresses all guidance for the field, so the result is an empty
            // string rather than "Unrestricted".
            if (!GetData.Data.AdvisoryMasks.Where(f => f.maskKey == 2 && f.fieldID.Equals(fieldID)).Any())
            {
                string restText = null;

                Guidance theData = getGuidance(fieldID, cropYear);
                if (theData != null)
                {
                    if (theData.GuidanceAll == "Surf.")
                    {
                        restText = theData.GuidanceAll;
                    }
                    else
                    {
                        if (theData.WinterRestricted == 1)
                            restText = theData.GuidanceWinter.Trim();
                        else if (theData.FallRestricted == 1)
                            restText = theData.GuidanceFall.Trim();
                        else if (theData.SpringSummerRestricted == 1)
                            restText = theData.GuidanceSpring.Trim();
                    }
                }
                // Both a missing guidance row and a row with no season flag set land here.
                if (restText == null)
                {
                    // no restictions
                    entries.Add("Unrestricted");
                }
                else
                {
                    // restrictions
                    entries.Add(restText.Trim());
                }
            }

            return string.Join("\r\n", entries.Distinct());
        }

        /// <summary>
        /// Separate list of every restriction that applies for plotting using the mask for different crop years
        /// </summary>
        /// <param name="fieldID"></param>
        /// <returns></returns>
        public static List<string> getRestrictedPeriods(Guid fieldID, int cropYear)
        {
            // Uses the same selection as getGuidanceText but returns the list itself. It is empty
            // when a mask with key 2 exists and holds one entry otherwise.
            List<string> entries = new List<string>();

            if (!GetData.Data.AdvisoryMasks.Where(f => f.maskKey == 2 && f.fieldID.Equals(fieldID)).Any())
            {
                string restText = null;

                Guidance theData = getGuidance(fieldID, cropYear);
                if (theData != null)
                {
                    if (theData.GuidanceAll == "Surf.")
                    {
                        restText = theData.GuidanceAll;
                    }
                    else
                    {
                        if (theData.WinterRestricted == 1)
                            restText = theData.GuidanceWinter.Trim();
                        else if (theData.FallRestricted == 1)
                            restText = theData.GuidanceFall.Trim();
                        else if (theData.SpringSummerRestricted == 1)
                            restText = theData.GuidanceSpring.Trim();
                    }
                }

                if (restText == null)
                {
                    // no restictions
                    entries.Add("Unrestricted");
                }
                else
                {
                    // restrictions
                    entries.Add(restText.Trim());
                }
            }

            return entries;
        }

        /// <summary>
        /// Inner joins the field, its crop year row for cropYear, its restriction rows, and
        /// guidance rows whose seventeen key members all match. Returns the first result ordered by
        /// field name then guidance year, or null when any join finds nothing. The summer and
        /// all-season texts both copy the spring water quality value.
        /// </summary>
        public static Guidance getGuidance(Guid fieldID, int cropYear)
        {
                    return (from nf in GetData.Data.Fields.Where(f => f.ID.Equals(fieldID))
                            join nd in GetData.Data.CropYears.Where(f => f.CropYear.Equals(cropYear)) on nf.ID equals nd.fieldID
                            join fr in GetData.Data.FieldRestrictions on nf.ID equals fr.fieldID
                            join cndata in GetData.Data.ManureGuidance on new
                            {
                                // Members pair by name in both anonymous types. The restriction
                                // side's pH and OM values pair with the guidance side's below and
                                // above values as listed, and the water quality texts are part of
                                // the key too.
                                springSummerRestricted = fr.springSummerRestricted,
                                fallRestricted = fr.fallRestricted,
                                winterRestricted = fr.winterRestricted,
                                slopeGreaterThan6 = fr.slopeGreaterThan6,
                                resPHHigh = fr.restrictedPHHigh390,
                                cropYear = nd.CropYear,
                                resPHMed = fr.restrictedPHMedium390,
                                resOMHigh = fr.restrictedOMHigh390,
                                resOMMed = fr.restrictedOMMedium390,
                                springWaterQuality = fr.springWaterQuality,
                                stRiparianBuffer = fr.stRiparianBuffer,
                                coveredAndVegetatedBufferCode = fr.coveredAndVegetatedBufferCode,
                                fallWaterQuality = fr.fallWaterQuality,
                                aerialPhotoBasedBuffers = fr.aerialPhotoBasedBuffers,
                                coveredAndVegetatedBuffer = fr.coveredAndVegetatedBuffer,
                                winterWaterQuality = fr.winterWaterQuality,
                                uSEPABasedBuffers = fr.uSEPABasedBuffers
                            } equals new
                            {
                                // coveredKey is compared with both covered buffer members, so a
                                // row matches only when the field's buffer code and buffer value
                                // both equal it.
                                springSummerRestricted = cndata.springSummerRestricted,
                                fallRestricted = cndata.fallRestricted,
                                winterRestricted = cndata.winterRestricted,
                                slopeGreaterThan6 = cndata.slopeGreaterThan6,
                                resPHHigh = cndata.restrictedBelowPH,
                                cropYear = cndata.cropYear,
                                resPHMed = cndata.restrictedAbovePH,
                                resOMHigh = cndata.restrictedBelowOm,
                                resOMMed = cndata.restrictedAboveOM,
                                springWaterQuality = cndata.springWaterQuality,
                                stRiparianBuffer = cndata.grassBufferKey,
                                coveredAndVegetatedBufferCode = cndata.coveredKey,
                                fallWaterQuality = cndata.fallWaterQuality,
                                aerialPhotoBasedBuffers = cndata.aerialBufferKey,
                                coveredAndVegetatedBuffer = cndata.coveredKey,
                                winterWaterQuality = cndata.winterWaterQuality,
                                uSEPABasedBuffers = cndata.usepaBufferKey
                            }
                            orderby nf.Name, cndata.cropYear ascending
                            select new Guidance
                            {
                                // Farm and Field are looked up again by fieldID with First. The
                                // join above already requires the field, but the farm lookup
                                // throws if its farmID has no farm.
                                Farm = GetData.Data.Farms.Where(f => f.ID.Equals(GetData.Data.Fields.First(m => m.ID.Equals(fieldID)).farmID)).First().Name,
                                Field = GetData.Data.Fields.Where(f => f.ID.Equals(fieldID)).First().Name,
                                FieldID = nf.ID,
                                CropYear = cndata.cropYear,
                                GuidanceSpring = cndata.springWaterQuality,
                                GuidanceFall = cndata.fallWaterQuality,
                                GuidanceSummer = cndata.springWaterQuality,
                                GuidanceWinter = cndata.winterWaterQuality,
                                GuidanceAll = cndata.springWaterQuality,
                            }).FirstOrDefault();
            
        }


        #endregion

        #region transect survey
        /// <summary>
        /// Crop years are joined on field and year value. Each field plan adds another copy.
        /// </summary>
        public static List<TransectSurvey> getTransectSurvey()
        {
            // Each survey result is joined to its field, to the crop year row with the same field
            // and year, and to every field plan of that field. Farm and Subfarm are looked up per
            // row through the field's farmID and subfarmID, and First throws when either is
            // missing.
            var fs = from s in GetData.Data.TransectSurveyResults
                     join fld in GetData.Data.Fields on s.FieldID equals fld.ID
                     join cp in GetData.Data.CropYears on new { F = s.FieldID, Y = s.CropYear } equals new { F = cp.fieldID, Y = cp.CropYear }
                     join trans in GetData.Data.FieldPlans on s.FieldID equals trans.FieldID
                     select new TransectSurvey()
                     {
                         Farm = GetData.Data.Farms.Where(f => f.ID.Equals(GetData.Data.Fields.First(m => m.ID.Equals(s.FieldID)).farmID)).First().Name,
                         Subfarm = GetData.Data.Subfarms.Where(m => m.ID.Equals(GetData.Data.Fields.First(f => f.ID.Equals(s.FieldID)).subfarmID)).First().name,
                         Name = fld.Name,
                         CropYear = cp.CropYear,
                         Crop = cp.CropName,
                         Tillage = cp.Tillage,
                         SoilLoss = s.soilLoss,
                         SpringSurfaceResidueCover = s.springSurfaceResidueCover,
                         FieldT = cp.FieldT,
                         Irrigated = cp.Irrigated,
                         Contour = trans.Contour,
                         FilterStrip = trans.FilterStrip,
                         YearNotes = cp.YearNotes
                     };

            return (fs.ToList<TransectSurvey>());

        }
        #endregion transect survey

        #region PTrade report

        /// <summary>
        /// Runs the P trade module on saved data for the given fields. It keeps results whose plan
        /// year is at least startYear and whose PTP is not negative, then builds a row from the
        /// field, field plan and crop year records. Returns the five highest PTP rows.
        /// </summary>
        public static List<PTradeResult> getPtradeData(int startYear, Farms theFarm, List<Fields> fields)
        {
            List<PTradeResult> results = new List<PTradeResult>();

            List<SnapPlusModelResult<PTradeInputParams, PTradeResultParams>> mr
                            = Abstract.PTrade.ModuleRun(
                                SnapPlusRunType.Saved,
                                theFarm,
                                fields,
                                new List<int>(),
                                new List<CropYears>(),
                                SharedMethods.MaxActiveCropYear(theFarm),
                                new bool[] { false, false },
                                null);

            // Each kept result looks up its field and field plan by farm and field IDs, and its
            // crop year by those IDs plus the result year.
            mr.ForEach(r =>
            {
                if (r.Input.Params.PlanYear >= startYear && r.Params.PTP >= 0)
                {
                    PTradeResult result = new PTradeResult();

                    Fields theField = GetData.Data.getFieldByID(r.Input.FarmID, r.Input.FieldID);
                    FieldPlans theFieldPlan = GetData.Data.getFieldPlans(r.Input.FarmID, r.Input.FieldID);
                    CropYears theCropYear = GetData.Data.getCropYear(r.Input.FarmID, r.Input.FieldID, r.Input.Year);

                    result.County = theField.County;
                    result.Farm = theFarm.Name;
                    result.Field = theField.Name;
                    result.FieldID = r.Input.FieldID;
                    result.SoilSymbol = r.Params.Input.SoilSymbol;
                    result.SoilSeries = r.Params.Input.SoilSeries;
                    result.Slope = theField.Slope;
                    result.SlopeLength = theField.SlopeLength;
                    result.BelowFieldSlope = theField.SlopeToWater;
                    result.BelowFieldSlopeLength = theField.SlopeLengthToWater;
                    result.Contour = theFieldPlan.Contour;
                    result.FilterStrip = theFieldPlan.FilterStrip;
                    // Tiled is true for any positive ArtificalDrainage value.
                    result.Tiled = theField.ArtificalDrainage > 0;
                    result.Irrigated = theCropYear.IsIrrigated;
                    result.Acres = theField.Acres;
                    result.Crop = theCropYear.CropName;
                    result.Tillage = theCropYear.Tillage;

                    result.Year = r.Input.Year;
                    result.PTP = Math.Max(0, r.Params.PTP);
                    
                    result.SoilGroup = r.Input.Params.ResultsBrayP1.Inputs.SoilFertilityGroup;
                    result.SoilTestOM = r.Input.Params.ResultsBrayP1.Inputs.TestOM;
                    result.SoilTestP = r.Input.Params.ResultsBrayP1.Inputs.TestP;

                    result.SoilLoss = r.Input.Params.SedimentDeliveryTotal;


                    results.Add(result);
                }
            });

            // TotalAcres sums every kept row, not just the five, so a field kept for three years
            // adds its acres three times. AnyStripCrop is true when any kept filter strip contains
            // 4X or 2M in any case.
            return results.OrderByDescending(g => g.PTP).Take(5).Select(n => { n.TotalAcres = results.Sum(s => s.Acres); n.AnyStripCrop = results.Any(t => t.FilterStrip.ToUpper().Contains("4X") || t.FilterStrip.ToUpper().Contains("2M")); return n; }).ToList();
        }

        /// <summary>
        /// Builds the same rows with the same filter as getPtradeData. It returns all of them
        /// sorted by PTP descending and leaves TotalAcres and AnyStripCrop unset.
        /// </summary>
        public static List<PTradeResult> getTotalAcres(int startYear, Farms theFarm, List<Fields> fields)
        {
            List<PTradeResult> results = new List<PTradeResult>();

            List<SnapPlusModelResult<PTradeInputParams, PTradeResultParams>> mr
                            = Abstract.PTrade.ModuleRun(
                                SnapPlusRunType.Saved,
                                theFarm,
                                fields,
                                new List<int>(),
                                new List<CropYears>(),
                                SharedMethods.MaxActiveCropYear(theFarm),
                                new bool[] { false, false },
                                null);

            mr.ForEach(r =>
            {
                if (r.Input.Params.PlanYear >= startYear && r.Params.PTP >= 0)
                {
                    PTradeResult result = new PTradeResult();

                    Fields theField = GetData.Data.getFieldByID(r.Input.FarmID, r.Input.FieldID);
                    FieldPlans theFieldPlan = GetData.Data.getFieldPlans(r.Input.FarmID, r.Input.FieldID);
                    CropYears theCropYear = GetData.Data.getCropYear(r.Input.FarmID, r.Input.FieldID, r.Input.Year);

                    result.County = theField.County;
                    result.Farm = theFarm.Name;
                    result.Field = theField.Name;
                    result.FieldID = r.Input.FieldID;
                    result.SoilSymbol = r.Params.Input.SoilSymbol;
                    result.SoilSeries = r.Params.Input.SoilSeries;
                    result.Slope = theField.Slope;
                    result.SlopeLength = theField.SlopeLength;
                    result.BelowFieldSlope = theField.SlopeToWater;
                    result.BelowFieldSlopeLength = theField.SlopeLengthToWater;
                    result.Contour = theFieldPlan.Contour;
                    result.FilterStrip = theFieldPlan.FilterStrip;
                    result.Tiled = theField.ArtificalDrainage > 0;
                    result.Irrigated = theCropYear.IsIrrigated;
                    result.Acres = theField.Acres;
                    result.Crop = theCropYear.CropName;
                    result.Tillage = theCropYear.Tillage;

                    result.Year = r.Input.Year;
                    result.PTP = Math.Max(0, r.Params.PTP);

                    result.SoilGroup = r.Input.Params.ResultsBrayP1.Inputs.SoilFertilityGroup;
                    result.SoilTestOM = r.Input.Params.ResultsBrayP1.Inputs.TestOM;
                    result.SoilTestP = r.Input.Params.ResultsBrayP1.Inputs.TestP;

                    result.SoilLoss = r.Input.Params.SedimentDeliveryTotal;


                    results.Add(result);
                }
            });

            return results.OrderByDescending(g => g.PTP).ToList();
        }

        /// <summary>
        /// Builds the same rows with the same filter again, returned in ModuleRun's result order
        /// with no sorting or totals.
        /// </summary>
        public static List<PTradeResult> getPtradeFieldData(int startYear, Farms theFarm, List<Fields> fields)
        {
            List<PTradeResult> results = new List<PTradeResult>();

            List<SnapPlusModelResult<PTradeInputParams, PTradeResultParams>> mr
                            = Abstract.PTrade.ModuleRun(
                                SnapPlusRunType.Saved,
                                theFarm,
                                fields,
                                new List<int>(),
                                new List<CropYears>(),
                                SharedMethods.MaxActiveCropYear(theFarm),
                                new bool[] { false, false },
                                null);

            mr.ForEach(r =>
            {
                if (r.Input.Params.PlanYear >= startYear && r.Params.PTP >= 0)
                {
                    PTradeResult result = new PTradeResult();

                    Fields theField = GetData.Data.getFieldByID(r.Input.FarmID, r.Input.FieldID);
                    FieldPlans theFieldPlan = GetData.Data.getFieldPlans(r.Input.FarmID, r.Input.FieldID);
                    CropYears theCropYear = GetData.Data.getCropYear(r.Input.FarmID, r.Input.FieldID, r.Input.Year);

                    result.County = theField.County;
                    result.Farm = theFarm.Name;
                    result.Field = theField.Name;
                    result.FieldID = r.Input.FieldID;
                    result.SoilSymbol = r.Params.Input.SoilSymbol;
                    result.SoilSeries = r.Params.Input.SoilSeries;
                    result.Slope = theField.Slope;
                    result.SlopeLength = theField.SlopeLength;
                    result.BelowFieldSlope = theField.SlopeToWater;
                    result.BelowFieldSlopeLength = theField.SlopeLengthToWater;
                    result.Contour = theFieldPlan.Contour;
                    result.FilterStrip = theFieldPlan.FilterStrip;
                    result.Tiled = theField.ArtificalDrainage > 0;
                    result.Irrigated = theCropYear.IsIrrigated;
                    result.Acres = theField.Acres;
                    result.Crop = theCropYear.CropName;
                    result.Tillage = theCropYear.Tillage;

                    result.Year = r.Input.Year;
                    result.PTP = Math.Max(0, r.Params.PTP);

                    result.SoilGroup = r.Input.Params.ResultsBrayP1.Inputs.SoilFertilityGroup;
                    result.SoilTestOM = r.Input.Params.ResultsBrayP1.Inputs.TestOM;
                    result.SoilTestP = r.Input.Params.ResultsBrayP1.Inputs.TestP;

                    result.SoilLoss = r.Input.Params.SedimentDeliveryTotal;


                    results.Add(result);
                }
            });

            return results;
        }
        #endregion PTrade report

        #region TSS/Acre

        /// <summary>
        /// Uses the same module run and filter as the P trade reads. TSSperAcre divides clay plus
        /// silt sediment delivery by the adjustment for the field's slope length to water, and TSS
        /// scales that by field acres.
        /// </summary>
        public static List<TSSTradeResult> getTSSData(int startYear, Farms theFarm, List<Fields> fields)
        {
            List<TSSTradeResult> results = new List<TSSTradeResult>();

            List<SnapPlusModelResult<PTradeInputParams, PTradeResultParams>> mr
                            = Abstract.PTrade.ModuleRun(
                                SnapPlusRunType.Saved,
                                theFarm,
                                fields,
                                new List<int>(),
                                new List<CropYears>(),
                                SharedMethods.MaxActiveCropYear(theFarm),
                                new bool[] { false, false },
                                null);

            mr.ForEach(r =>
            {
                if (r.Input.Params.PlanYear >= startYear && r.Params.PTP >= 0)
                {
                    TSSTradeResult result = new TSSTradeResult();

                    Fields theField = GetData.Data.getFieldByID(r.Input.FarmID, r.Input.FieldID);
                    CropYears theCropYear = GetData.Data.getCropYear(r.Input.FarmID, r.Input.FieldID, r.Input.Year);

                    result.County = theField.County;
                    result.Farm = theFarm.Name;
                    result.Field = theField.Name;
                    result.FieldID = r.Input.FieldID;
                    result.SoilSymbol = r.Params.Input.SoilSymbol;
                    result.SoilSeries = r.Params.Input.SoilSeries;
                    result.CropYear = r.Input.Year;
                    result.SlopeLengthToWater = theField.SlopeLengthToWater;
                    result.SedDeliveryClay = r.Params.Input.SedimentDeliveryClay;
                    result.SedDeliverySilt = r.Params.Input.SedimentDeliverySilt;
                    result.Acres = theField.Acres;

                    result.TSSperAcre = getTSStonPerAcre(result.SedDeliveryClay, result.SedDeliverySilt, result.SlopeLengthToWater);
                    // Example: clay 2 and silt 1 with an adjustment of 3 give 1 per acre, and a 40
                    // acre field then has TSS 40.
                    result.TSS = result.TSSperAcre * result.Acres;

                    results.Add(result);
                }
            });

            return results;
        }

        #endregion

        #region Advisory Messages
        /// <summary>
        /// For each field the inner loop breaks after crop year index 0, so a field gets one row
        /// when the project has any crop year. A field with a mask key of 0 or 2 gets key 0 with a
        /// fixed incomplete text. A non-empty compliance message gives key 1, and anything else
        /// gives key -1 with an empty message. cropYears always lists every project year joined by
        /// commas.
        /// </summary>
        public static List<ComplianceAdvisoryMessages> GetFormattedRestrictions(SnapPlusProject currentProject)
        {
            List<ComplianceAdvisoryMessages> modelResults = new List<ComplianceAdvisoryMessages>();

            foreach (Fields f in currentProject.Fields)
            {
                // This test does not depend on the field, so it fires on the first field and hands
                // the whole result to GetComplianceMsgs. With no fields it is never reached and
                // the empty list is returned.
                if (currentProject.info.userName == "maryland")
                {
                    return GetComplianceMsgs(currentProject);
                }
                else
                {
                    for (int i = 0; i < currentProject.CropYears.Length; i++)
                    {
                        // The mask test ignores the crop year, so a masked field is reported as
                        // incomplete for all years.
                        if (GetData.Data.AdvisoryMasks.Where(m => m.maskKey == 0 || m.maskKey == 2).Where(m => m.fieldID == f.ID).Any())
                        {
                            modelResults.Add(new ComplianceAdvisoryMessages
                            {
                                fieldName = f.Name,
                                cropYears = string.Join(",", currentProject.CropYears),
                                maskKey = 0,
                                advisoryMsg = "Not used. Field may be incomplete."
                            });
                            break;
                        }
                        else if (GetData.Data.ModelResultsCompliances.Where(comp =>
                          comp.fieldID == f.ID && comp.cropYear == currentProject.CropYears[i] && !String.IsNullOrEmpty(comp.GuidanceMessage)).Any())
                        {
                            modelResults.Add(new ComplianceAdvisoryMessages
                            {
                                fieldName = f.Name,
                                cropYears = string.Join(",", currentProject.CropYears),
                                maskKey = 1,
                                advisoryMsg = GetData.Data.ModelResultsCompliances.Where(comp =>
                              comp.fieldID == f.ID && comp.cropYear == currentProject.CropYears[i]).First().GuidanceMessage
                            });
                            break;
                        }
                        else
                        {
                            modelResults.Add(new ComplianceAdvisoryMessages
                            {
                                fieldName = f.Name,
                                cropYears = string.Join(",", currentProject.CropYears),
                                maskKey = -1,
                                advisoryMsg = ""
                            });
                            break;
                        }
                    }
                }
            }
            return modelResults;
        }

        /// <summary>
        /// Their is only one message displayed in the advisory message section for fields with same restrictions. 
        /// i.e field A 
        /// 2013 - no restrictions
        /// 2014 - no restrictions
        /// 2015 - restricted. 
        /// Only one result is shown which is no restrictions. 
        /// 
        /// 
        /// </summary>
        /// <param name="currentProject"></param>
        /// <returns></returns>
        private static List<ComplianceAdvisoryMessages> GetComplianceMsgs(SnapPlusProject currentProject)
        {
            List<ComplianceAdvisoryMessages> modelResults = new List<ComplianceAdvisoryMessages>();

            // Indexing with [0] throws when the project has no fields or no crop years.
            if (GetData.Data.AdvisoryMasks.Where(m => m.maskKey == 0 || m.maskKey == 2).Where(m => m.fieldID == currentProject.Fields[0].ID).Any())
            {
                modelResults.Add(new ComplianceAdvisoryMessages
                {
                    fieldName = currentProject.Fields[0].Name,
                    cropYears = string.Join(",", currentProject.CropYears),
                    maskKey = 0,
                    advisoryMsg = "Not used. Field may be incomplete."
                });
            }
            else if (GetData.Data.ModelResultsCompliances.Where(comp =>
            comp.fieldID == currentProject.Fields[0].ID && comp.cropYear == currentProject.CropYears[0] && !String.IsNullOrEmpty(comp.GuidanceMessage)).Any())
            {
                modelResults.Add(new ComplianceAdvisoryMessages
                {
                    fieldName = currentProject.Fields[0].Name,
                    cropYears = string.Join(",", currentProject.CropYears),
                    maskKey = 1,
                    advisoryMsg = GetData.Data.ModelResultsCompliances.Where(comp =>
                              comp.fieldID == currentProject.Fields[0].ID && comp.cropYear == currentProject.CropYears[0]).First().GuidanceMessage
                });
            }
            return modelResults;
        }

        #endregion Advisory Messages

        #region Manure app w soil fields

        /// <summary>
        /// Per subfarm, takes active fields with completed configuration and at least one crop
        /// year. Work continues only if some field has a restricted crop year and P trade PTP of
        /// 0.01 or more. Once any field passes, every field with crop years is checked, and each
        /// can add up to two rows. CAFO rows are removed at the end.
        /// </summary>
        public static List<ListManureAppWSoilFields> GetSoilTestListingData(Farms theFarm)
        {
            List<ListManureAppWSoilFields> ListManureApp = new List<ListManureAppWSoilFields>();
            foreach (var item in theFarm.SubFarms)
            {
                List<Fields> theItems = GetData.Data.Fields.Where(f => f.IsActive && f.IsConfigurationComplete == 1 && f.subfarmID == item.ID).ToList<Fields>();

                if (theItems.Count != 0)
                {
                    List<FieldsCommonWithCropYears> theFCC = theItems.Select(f => new FieldsCommonWithCropYears(f)).ToList<FieldsCommonWithCropYears>();
                    // theFCCWrError holds only fields with crop years; the Min and [0] calls below
                    // depend on that.
                    List<FieldsCommonWithCropYears> theFCCWrError = theFCC.Where(f => f.CropYears.Count != 0).ToList<FieldsCommonWithCropYears>();
                    List<PTradeResult> results = PTradeResult.getPTrade(item);
                    // This reads every active spreadable acres row, not only this subfarm's; the
                    // join on FieldID narrows it to fields in the P trade results.
                    List<FieldSpreadableAcres> theItemsResults = GetData.Data.FieldSpreadableAcres.Where(f => f.isActive == 1).ToList<FieldSpreadableAcres>();
                    var theRItems = (from fldPTrade in results join fldSpread in theItemsResults on fldPTrade.FieldID equals fldSpread.fieldID select fldPTrade);
                    var itemsActive = (theFCCWrError.Where(f => f.CropYears.Where(g => g.AppRestrictionString != PTradeShared.arNone && theRItems.Where(fn => fn.FieldID == f.CYears.ID && fn.PTP >= 0.01).Any()).Any())).Select(i => new { i.ID }).ToList();

                    if (itemsActive.Count != 0)
                    {
                        foreach (var f in theFCCWrError)
                        {
                            int isCAFO = 0;
                            // Scans crop years greater than the latest minus 5, so a latest year Y
                            // covers Y-4 through Y. The test reads f.CYears.NPDES, and isCAFO
                            // becomes 1 when that text contains CAFO.
                            foreach (var cO in f.CropYears.Where(fcC => fcC.CropYear > f.CropYears.Max(fc => fc.CropYear) - 5))
                            {
                                NPDES nameNPDES = new NPDES();
                                if (nameNPDES.ToString(f.CYears.NPDES).Contains("CAFO"))
                                {
                                    isCAFO = 1;
                                }
                            }
                            // The single entry pairs the NISA, ISA or no action with restriction
                            // text. That text covers the earliest crop year through one before the
                            // first listed crop year, or is null.
                            List<ModellingOptionsListRestrictions> theReport = new List<ModellingOptionsListRestrictions>
                                {
                                    new ModellingOptionsListRestrictions { fieldName= f.FirstName, action = getSoilListAction(PTradeShared.WSE_ISA(f.CropYears.ToList()), PTradeShared.ISASubmitted(f.CropYears.ToList())),
                                        hasRestrictions= getSoilListRestrictionsString(f.CropYears.Min(fm=>fm.CropYear), f.CropYears[0].CropYear - 1, PTradeShared.WSRS(f.CropYears), PTradeShared.ISAR(f.CropYears), true, false)}
                                };
                            // With header1 and concatenateDateHeader both 0, only action no
                            // produces "No Targeted Developments" and fails the test. A row is
                            // added for NISA or ISA when hasRestrictions is not null.
                            if (hasTargetedAction(constructIndividualStringForFacilityReport(
                                PTradeShared.ISASubmitted(f.CropYears.ToList()),
                                0, 
                                getSoilListAction(PTradeShared.WSE_ISA(f.CropYears.ToList()), PTradeShared.ISASubmitted(f.CropYears.ToList())),
                                0)))
                            {
                                if (theReport.First().hasRestrictions != null)
                                {
                                    ListManureApp.Add(new ListManureAppWSoilFields
                                    {
                                        subfarm = item.name,
                                        fieldName = f.FirstName,
                                        fldID = f.ID,
                                        hasWSoilsRes = theReport.First().hasRestrictions,
                                        isCAFO = isCAFO == 1 ? true : false,
                                        isWSoilsAck = theReport.First().action
                                    });
                                }
                            }
                            // The second check repeats the pattern with the CSWQ helpers and
                            // ISASubmitted2014, and its row fills isSWQMA, hasRSoilsRes and
                            // isRSoilsAck.
                            List<ModellingOptionsListRestrictions> theReport1 = new List<ModellingOptionsListRestrictions>
                                {
                                    new ModellingOptionsListRestrictions { fieldName= f.FirstName, action = getSoilListAction(PTradeShared.CSWQ_ISA(f.CropYears.ToList()), PTradeShared.ISASubmitted2014(f.CropYears.ToList())),
                                        hasRestrictions= getSoilListRestrictionsString(f.CropYears.Min(fm=>fm.CropYear), f.CropYears[0].CropYear - 1, PTradeShared.CSWQ_WSRS(f.CropYears), PTradeShared.CSWQ_ISAR(f.CropYears), true, false)}
                                };
                            if (hasTargetedAction(constructIndividualStringForFacilityReport(
                                PTradeShared.ISASubmitted2014(f.CropYears.ToList()),
                                0, 
                                getSoilListAction(PTradeShared.CSWQ_ISA(f.CropYears.ToList()), PTradeShared.ISASubmitted2014(f.CropYears.ToList())),
                                0)))
                            {
                                if (theReport1.First().hasRestrictions != null)
                                {
                                    ListManureApp.Add(new ListManureAppWSoilFields
                                    {
                                        subfarm = item.name,
                                        fieldName = f.FirstName,
                                        fldID = f.ID,
                                        isSWQMA = getSoilListSWQMAField(f.FI.CntyName),
                                        hasRSoilsRes = theReport1.First().hasRestrictions,
                                        isCAFO = isCAFO == 1 ? true : false,
                                        isRSoilsAck = theReport1.First().action
                                    });
                                }
                            }
                        }
                    }
                }
            }
            

            //return NPDES program and select field with restrictions that are not CAFO. ListManureApp select parameters are changed to field with restrictions requiring attention
            return ListManureApp.Where(x => x.isCAFO != true).ToList<ListManureAppWSoilFields>();

        }



        /// <summary>
        /// WSE_ISA takes precedence: true gives NISA. Otherwise ISASubmitted gives ISA, else the
        /// result is no.
        /// </summary>
        private static string getSoilListAction(bool WSE_ISA, bool ISASubmitted)
        {
            string theAction;
            if (WSE_ISA) { theAction = "NISA"; } else { if (ISASubmitted) { theAction = "ISA"; } else { theAction = "no"; } }
            return theAction;
        }
        /// <summary>
        /// For NISA or ISA, the text depends on ISASubmitted, concatenateDateHeader equal to 1, and
        /// header1 equal to 4, with a %% suffix when header1 is not 4. Any other action gives "No
        /// Targeted Developments". Example: action ISA, not submitted, both flags 0 gives "ISA
        /// Required and Not Submitted %%".
        /// </summary>
        private static string constructIndividualStringForFacilityReport(bool ISASubmitted, int header1, string action, int concatenateDateHeader)
        {
            string data;
            if (action == "NISA") {
                if (ISASubmitted)
                {
                    data = "NISA Required and Not Submitted";
                }
                else
                {
                    if (concatenateDateHeader == 1) { if(header1 == 4)
                    { data = "NISA Required and Not Submitted in Targeted Watersheds"; } else { data = "NISA Required and Not Submitted in Targeted Watersheds %%"; } }
                    else { if (header1 == 4) { data = "NISA Required"; } else { data = "NISA Required %% "; } }
                }
            } else {
               if (action == "ISA") {
                   if (ISASubmitted)
                   { data = "ISA Required and Submitted"; }
                   else
                   {
                       if (concatenateDateHeader == 1)
                       {
                           if (header1 == 4)
                           { data = "ISA Required and Not Submitted in Targeted Watersheds"; }
                           else
                           {
                               data = "ISA Required and Not Submitted in Targeted Watersheds %%";
                           }
                       }
                       else
                       {
                           if (header1 == 4)
                           {
                               data = "ISA Required and Not Submitted";
                           }
                           else
                           {
                               data = "ISA Required and Not Submitted %%";
                           }
                       }
                   }
               } else { data = "No Targeted Developments"; } }
            return data;
        }

        /// <summary>
        /// The exact string comparison must match the final else text of
        /// constructIndividualStringForFacilityReport character for character.
        /// </summary>
        private static bool hasTargetedAction(string data)
        {
            if (data != "No Targeted Developments")
            {
                return true;
            }
            else
            {
                return false;
            }
        }
        /// <summary>
        /// WSRS with ISAR uses rctWSExpReach from minYear to maxYear. WSRS without ISAR uses the
        /// same range unless isCurrentCropYearLessThan2014 and isCommon are both true, where the
        /// start comes from yrDefaultJan. Without WSRS, ISAR gives txtSurfaceApp and neither gives
        /// null. GetSoilTestListingData passes true and false, so there the range is always minYear
        /// to maxYear.
        /// </summary>
        private static string getSoilListRestrictionsString(int minYear, int maxYear, bool WSRS, bool ISAR, bool isCurrentCropYearLessThan2014, bool isCommon) 
        {
            string restrictedString;
                if (WSRS) 
                { 
                    if (ISAR)
                    { restrictedString = PTradeShared.rctWSExpReach(minYear, maxYear); } 
                    else
                    {
                        if (isCurrentCropYearLessThan2014)
                        {
                            if (isCommon) { restrictedString = PTradeShared.rctWSExpReach(PTradeShared.yrDefaultJan(), maxYear); } else { restrictedString = PTradeShared.rctWSExpReach(minYear, maxYear); }
                        }
                        else { restrictedString = PTradeShared.rctWSExpReach(minYear, maxYear); }
                    } 
                } 
                else 
                { 
                    if (ISAR)
                    { 
                        restrictedString = PTradeShared.txtSurfaceApp; } else { restrictedString = null; 
                    }
                }
            return restrictedString;
        }
        /// <summary>
        /// Reads column index 3 of the county's SWQMA mapping row, or an empty string when no row
        /// is found.
        /// </summary>
        private static string getSoilListSWQMAField(string countyName)
        {
            DataRow row = Util.getRowOfShpSWQMACountyMapping(countyName);
            string value = (row != null) ? row[3].ToString() : "";
            if (!value.Equals(""))
            {
                return value;
            }
            else { return value; };
        }

        #endregion Manure app w soil fields

        #region Soil Daily Results On Demand Run

        /// <summary>
        /// param[0] is compared with each farm ID's string form and param[1] is parsed as the run
        /// year. First throws when no farm matches, and Convert.ToInt32 throws on non-numeric text.
        /// </summary>
        public static List<TransectSurvey> SoilDailyResultsOnDemandRun(List<string> param)
        {
            List<TransectSurvey> res = new List<TransectSurvey>();

            Farms aFarm = GetData.Data.Farms.Where(f => f.ID.ToString() == param[0]).First();

            return SoilDailyResultsReportData(aFarm, Convert.ToInt32(param[1]));
        }

        /// <summary>
        /// Runs the soil model on saved data for the farm's active fields and the run year, calls
        /// getResultTotals, and then maps each entry of modelRuns.running to one row. Subfarm is
        /// not set here.
        /// </summary>
        public static List<TransectSurvey> SoilDailyResultsReportData(Farms theFarm, int runYear)
        {
            List<TransectSurvey> res = new List<TransectSurvey>();

            ModelRes modelRuns
                        = SnapPlus.Abstract.Soil.ModelRun(
                            SnapPlusRunType.Saved, //Even when mode is keyupindays, modelrun always saves for view report option
                            theFarm,
                            SharedMethods.constructActiveFieldsFC(theFarm).Select(o => o.fld).ToList<Fields>(),
                            runYear, null);

            modelRuns.getResultTotals();

            // Each run entry becomes one row, so a field with several years yields several rows.
            modelRuns.running.ForEach(mr => {
                var res1 = new TransectSurvey()
                {
                    Farm = theFarm.Name,
                    Name = mr.Input.fld.Name,
                    CropYear = mr.Input.Year,
                    Crop = mr.Input.Params.CropName,
                    Tillage = mr.Input.Params.Tillage,
                    SoilLoss = mr.Params.annualSoilLoss,
                    SpringSurfaceResidueCover = mr.Params.inptDailySoilLoss.springSurfaceResidueCoverPercent,
                    FieldT = mr.Input.Params.FieldT,
                    Irrigated = mr.Input.Params.IsIrrigated,
                    Contour = mr.Input.Params.Contour,
                    FilterStrip = mr.Input.Params.FilterStrip,
                    YearNotes = mr.Input.Params.YearNotes
                };
                res.Add(res1);
            });
            return res;
        }

        /// <summary>
        /// Looks up the divisor by the exact slope length to water text, and an unknown key gives
        /// 0. Example: clay 1.2 and silt 0.8 with an adjustment of 4 give 0.5.
        /// </summary>
        public static double getTSStonPerAcre(double claySedDel, double siltSedDel, string lengthToWater)
        {
            SortedList<string, Double> slopeLengthAdjustmentToWater = getSoilListSlopetoWaterAdjustment();
            double temp = 0;
            if (slopeLengthAdjustmentToWater.TryGetValue(lengthToWater, out temp))
            {
                return (claySedDel + siltSedDel) / slopeLengthAdjustmentToWater[lengthToWater];
            }
            else {
                return 0.0;
            }
        }

        #endregion

        #region WSP report util

        /// <summary>
        /// Returns the dateOfApplication that checkLimeApplied reports for the field and the chosen
        /// soil test date.
        /// </summary>
        public static string getLimeApplicationDateFromSoilTest(Guid farmID, Guid fieldID, string selectedSoilTestDate)
        {
            return Util.checkLimeApplied(farmID, fieldID, selectedSoilTestDate).dateOfApplication;
        }

        /// <summary>
        /// First throws InvalidOperationException when the list has no row for that field and year;
        /// with duplicates the first one wins.
        /// </summary>
        public static string getGuidanceTextFromPerYear(Guid fieldID, int year, List<WSPFieldsWinterSpread> fieldList)
        {
            return (fieldList.First(f => f.fieldID == fieldID && f.cropYear == year).winterSpreadingPractices);
        }

        /// <summary>
        /// Uses the same lookup as getGuidanceTextFromPerYear; the rate is formatted with
        /// double.ToString under the current culture.
        /// </summary>
        public static string getRateFromPerYear(Guid fieldID, int year, List<WSPFieldsWinterSpread> fieldList)
        {
            return (fieldList.First(f => f.fieldID == fieldID && f.cropYear == year).rate.ToString());
        }

        #endregion WSP report util

        #region Pits Table 4

        #endregion Pits Table 4
    }
}

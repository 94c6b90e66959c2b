/*
 * Reads manure analyses, nutrient production, pit and spreader records out of the in-memory lists
 * on DataAccess.Data, using List.Find/FindAll filters and LINQ ordering. Each method first
 * resolves farmID through getFarmID, then filters on whatever criteria it names, which in some
 * methods is only crop year or a name. Single-record lookups either return null on a miss or
 * return a new object whose ID is Guid.Empty, so callers must know which style a method uses. The
 * name-list methods deduplicate and then pass through SortNumericList. The name-based
 * getSpreaderSource resolves a name to an ID before delegating to the Guid overload, and
 * getIncorporationSeasonCode derives a season code and can write changes back onto the log it is
 * given.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.Data;
using SnapPlus.Abstract;
using static SnapPlus.Utility.Parsers;
using SnapPlus.DejaDAL;

namespace SnapPlus
{
    /// <summary>
    /// Legacy DataAccess into Static DataAccess
    /// </summary>
    public partial class GetData : AbstractSnapPlus
    {
        /// <summary>
        /// Returns analyses that match farm, crop year and the average flag. When isDatabaseActive
        /// is false, the empty list created first is returned, so callers never get null. Every
        /// match has the same CropYear, and OrderBy is a stable sort, so the stored order is kept.
        /// </summary>
        public List<ManureAnalysis> getManureAnalysis(Guid farmID, int cropYear, bool isAverage)
        {
            List<ManureAnalysis> list = new List<ManureAnalysis>();
            #region Validation
            if (!isDatabaseActive()) { return list; }
            farmID = getFarmID(farmID);
            #endregion

            list = DataAccess.Data.ManureAnalysisList.FindAll(f => f.farmID.Equals(farmID) && f.CropYear.Equals(cropYear) && f.IsAverage.Equals(isAverage)).OrderBy(o => o.CropYear).ToList();
            return list;
        }

        public List<ManureAnalysis> getManureAnalysis(Guid farmID, String sourceName)
        {
            farmID = getFarmID(farmID);
            // Matches sourceName ignoring case across every stored analysis, with no
            // database-active check and no farm filter, and sorts by CropYear ascending.
            return DataAccess.Data.ManureAnalysisList.FindAll(f => f.sourceName.Equals(sourceName, StringComparison.OrdinalIgnoreCase)).OrderBy(o => o.CropYear).ToList();
        }

        public ManureAnalysis getManureAnalysis(Guid farmID, String sourceName, String sampleNumber, String sampleDate)
        {
            farmID = getFarmID(farmID);
            // Requires an exact, case-sensitive match on farm, source name, sample number and the
            // sample date string. List.Find returns null when nothing matches.
            return DataAccess.Data.ManureAnalysisList.Find(delegate(ManureAnalysis Item){
                return (Item.farmID.Equals(farmID) && Item.sourceName.Equals(sourceName) && Item.SampleNumber.Equals(sampleNumber) && Item.SampleDate.Equals(sampleDate));
            });
        }

        public List<ManureAnalysis> getManureAnalysisBySourceID(Guid farmID, Guid sourceID)
        {
            List<ManureAnalysis> list = new List<ManureAnalysis>();
            #region Validation
            if (!isDatabaseActive()) { return list; }
            farmID = getFarmID(farmID);
            #endregion

            // Sorted newest SampleDate first, so index 0 is the latest sample for that source.
            list = DataAccess.Data.ManureAnalysisList.FindAll(f => f.farmID.Equals(farmID) && f.sourceID.Equals(sourceID)).OrderByDescending(o => o.SampleDate).ToList();
            return list;
        }

        public List<ManureAnalysis> getManureAnalysisAvg(Guid farmID, String sourceName, int cropYear)
        {
            List<ManureAnalysis> list = new List<ManureAnalysis>();
            #region Validation
            if (!isDatabaseActive()) { return list; }
            farmID = getFarmID(farmID);
            #endregion

            // Keeps only averaged records for the year. The source name is compared ignoring case,
            // and results are sorted newest sample first.
            list = DataAccess.Data.ManureAnalysisList.FindAll(delegate(ManureAnalysis Item){
                return (Item.farmID.Equals(farmID) && Item.CropYear.Equals(cropYear) && Item.sourceName.Equals(sourceName, StringComparison.OrdinalIgnoreCase) && Item.IsAverage.Equals(true));
            }).OrderByDescending(o => o.SampleDate).ToList();
            return list;
        }

        public List<ManureAnalysis> getManureAnalysis(Guid farmID, Guid sourceID, int cropYear, int seasonCode, bool isAverage)
        {
            farmID = getFarmID(farmID);
            // The filter is crop year, source ID, season code and average flag. farmID is not part
            // of the match.
            return DataAccess.Data.ManureAnalysisList.FindAll(f => f.CropYear.Equals(cropYear) && f.sourceID.Equals(sourceID) && f.SeasonCode.Equals(seasonCode) && f.IsAverage.Equals(isAverage)).OrderByDescending(o => o.SampleDate).ToList();
        }

        public List<NutrientProduction> getManureProduction(Guid farmID, int cropYear)
        {
            farmID = getFarmID(farmID);
            // Returns every production record for the crop year, of any animal type.
            return DataAccess.Data.NutrientProductionList.FindAll(delegate(NutrientProduction Item){
                return (Item.CropYear.Equals(cropYear));
            });
        }

        public List<NutrientProduction> getManureProduction(Guid farmID, int cropYear, string animalType)
        {
            farmID = getFarmID(farmID);
            // The animalType comparison uses string.Equals with its default ordinal,
            // case-sensitive behaviour, so "Dairy" and "dairy" are different types.
            return DataAccess.Data.NutrientProductionList.FindAll(f => f.farmID.Equals(farmID) && f.CropYear.Equals(cropYear) && f.animalType.Equals(animalType));
        }

        public NutrientProduction getManureProductionByType(Guid farmID, int cropYear, string animalType)
        {
            // Starts from a placeholder with ID Guid.Empty, so a miss returns that placeholder
            // rather than null. The first record matching year and animal type replaces it.
            NutrientProduction np = new NutrientProduction();
            np.ID = Guid.Empty;
            farmID = getFarmID(farmID);
            NutrientProduction list = DataAccess.Data.NutrientProductionList.Find(delegate(NutrientProduction Item){
                return (Item.CropYear.Equals(cropYear) && Item.animalType.Equals(animalType));
            });
            if (list != null)
            {
                np = list;
            }
            return np;
        }

        public NutrientProduction getManureProduction(Guid farmID, int cropYear, string animalGroup, string animalType)
        {
            farmID = getFarmID(farmID);
            // All four keys must match exactly. Returns null when there is no match.
            return DataAccess.Data.NutrientProductionList.Find(delegate(NutrientProduction Item){
                return (Item.farmID.Equals(farmID) && Item.CropYear.Equals(cropYear) && Item.animalGroup.Equals(animalGroup) && Item.animalType.Equals(animalType));
            });
        }

        public List<string> fillPitNames(Guid farmID)
        {
            List<string> list = new List<string>();
            farmID = getFarmID(farmID);
            // Removes duplicate names ignoring case and keeps the first spelling seen. For
            // example, "Pit 1", "PIT 1" and "Pit 2" become "Pit 1" and "Pit 2" before sorting.
            // Each name is checked with a linear scan of the list built so far.
            foreach (var item in DataAccess.Data.PitNamesList)
            {
                if (list.FindIndex(delegate(string f){
                            return f.Equals(item.Name, StringComparison.OrdinalIgnoreCase);
                        }) < 0)
                {
                    list.Add(item.Name);
                }
            }
            #region Sort
            list = Utility.Parsers.Data.SortNumericList(list);
            #endregion;
            return list;
        }

        public List<string> fillPitNames(Guid farmID, int cropYear)
        {
            farmID = getFarmID(farmID);
            // select pit names used in year
            List<PitSources> list = DataAccess.Data.PitSourcesList.FindAll(delegate(PitSources Item){
                return (Item.CropYear.Equals(cropYear));
            }).GroupBy(g => g.pitName).Select(g => g.First()).ToList();
            List<string> ps = new List<string>();
            foreach (PitSources item in list)
            {
                ps.Add(item.pitName);
            }
            #region Sort
            ps = Utility.Parsers.Data.SortNumericList(ps);
            #endregion;
            return ps;
        }

        public PitNames getPitName(Guid farmID, String theName)
        {
            #region Validation
            // theName is passed by reference, so TrimIt's result replaces the caller-supplied
            // value before the comparison below.
            Utility.Parsers.Data.TrimIt(ref theName);
            farmID = getFarmID(farmID);
            #endregion;
            PitNames obj = DataAccess.Data.PitNamesList.Find(delegate(PitNames f){
                return (f.Name.Equals(theName, StringComparison.OrdinalIgnoreCase));
            });
            // On a miss this returns a new PitNames with ID Guid.Empty instead of null, and
            // callers test the ID.
            if (obj == null)
            {
                obj = new PitNames();
                obj.ID = Guid.Empty;
            }
            return obj;
        }

        public List<PitSources> getPitSourceList(Guid farmID, int cropYear)
        {
            farmID = getFarmID(farmID);
            // Filters on farm and crop year. The getPitSources overload below filters on crop year
            // alone.
            return DataAccess.Data.PitSourcesList.FindAll(f=> f.farmID.Equals(farmID) && f.CropYear.Equals(cropYear));
        }

        public List<PitSources> getPitSources(Guid farmID, int cropYear)
        {
            farmID = getFarmID(farmID);
            return DataAccess.Data.PitSourcesList.FindAll(delegate(PitSources Item){
                return (Item.CropYear.Equals(cropYear));
            });
        }

        public List<PitSources> getPitSourcesByName(Guid farmID, String sourceName)
        {
            farmID = getFarmID(farmID);
            return DataAccess.Data.PitSourcesList.FindAll(delegate(PitSources f){
                // Compares pitName with sourceName ignoring case, over every crop year.
                return (f.pitName.Equals(sourceName, StringComparison.OrdinalIgnoreCase));
            });
        }

        public PitSources getPitSource(Guid farmID, int cropYear, String theName)
        {
            #region Validation
            farmID = getFarmID(farmID);
            Utility.Parsers.Data.TrimIt(ref theName);
            #endregion
            // Returns the first source for the year whose pit name matches ignoring case. A miss
            // gives a placeholder with ID Guid.Empty.
            PitSources pit = DataAccess.Data.PitSourcesList.Find(delegate(PitSources Item){
                return (Item.CropYear.Equals(cropYear) && Item.pitName.Equals(theName, StringComparison.OrdinalIgnoreCase));
            });
            if (pit == null)
            {
                pit = new PitSources();
                pit.ID = Guid.Empty;
            }
            return pit;
        }

        public PitSources getPitSource(Guid farmID, int cropYear, Guid nameID)
        {
            farmID = getFarmID(farmID);
            // Matches on pitID and year and returns null on a miss, unlike the name-based overload
            // above.
            return DataAccess.Data.PitSourcesList.Find(delegate(PitSources Item){
                return (Item.CropYear.Equals(cropYear) && Item.pitID.Equals(nameID));
            });
        }

        public List<string> fillSpreaderNames(Guid farmID)
        {
            List<string> list = new List<string>();
            farmID = getFarmID(farmID);
            // Skips null or whitespace names. The case-sensitive GroupBy keeps the first record
            // for each exact name before the names are collected and sorted.
            List<SpreaderNames> h = DataAccess.Data.SpreaderNamesList.FindAll(f => !string.IsNullOrWhiteSpace(f.Name)).GroupBy(g => g.Name).Select(g => g.First()).ToList();
            foreach (var item in h)
            {
                list.Add(item.Name);
            }
            list = Utility.Parsers.Data.SortNumericList(list);
            return list;
        }

        public List<string> fillSpreaderNames(Guid farmID, int cropYear)
        {
            farmID = getFarmID(farmID);
            // Groups the year's sources by spreaderID and skips Guid.Empty, so each spreader is
            // looked up once.
            List<SpreaderSources> h = DataAccess.Data.SpreaderSourcesList.FindAll(f => f.CropYear.Equals(cropYear) && !f.spreaderID.Equals(Guid.Empty)).GroupBy(g => g.spreaderID).Select(g => g.First()).ToList();
            List<string> spreaderList = new List<string>();
            foreach (var item in h)
            {
                // getSpreaderName requires the stored farmID to equal the resolved farm, so a
                // source whose spreader is not found for that farm adds no name. Two spreader IDs
                // that share a name add that name twice.
                var spreader = getSpreaderName(item.farmID, item.spreaderID);
                if (spreader != null)
                {
                    // SpreaderSources is a reference type (it is compared with null elsewhere), so
                    // this assignment updates the object held in the shared list, not just a copy.
                    item.spreaderName = spreader.Name;
                    spreaderList.Add(spreader.Name);
                }
            }
            spreaderList = Utility.Parsers.Data.SortNumericList(spreaderList);
            return spreaderList;
        }

        public SpreaderNames getSpreaderName(Guid farmID, Guid spreaderID)
        {
            farmID = getFarmID(farmID);
            return DataAccess.Data.SpreaderNamesList.Find(delegate(SpreaderNames f){
                // Matches farm and spreader ID and returns null on a miss.
                return (f.farmID.Equals(farmID) && f.ID.Equals(spreaderID));
            });
        }

        public SpreaderNames getSpreaderName(Guid farmID, String theName)
        {
            #region Validation
            Utility.Parsers.Data.TrimIt(ref theName);
            farmID = getFarmID(farmID);
            #endregion
            // Matches farm and name ignoring case. A miss returns a placeholder with ID
            // Guid.Empty.
            SpreaderNames obj = DataAccess.Data.SpreaderNamesList.Find(delegate(SpreaderNames f){
                return (f.farmID.Equals(farmID) && f.Name.Equals(theName, StringComparison.OrdinalIgnoreCase));
            });
            if (obj == null)
            {
                obj = new SpreaderNames();
                obj.ID = Guid.Empty;
            }
            return obj;
        }

        public SpreaderSources getSpreaderSource(Guid farmID, Guid ID)
        {
            farmID = getFarmID(farmID);
            SpreaderSources obj = DataAccess.Data.SpreaderSourcesList.Find(delegate(SpreaderSources Item){
                // Matches on the record ID alone, so farmID does not narrow the result. A miss
                // gives a placeholder with ID Guid.Empty.
                return (Item.ID.Equals(ID));
            });
            if (obj == null)
            {
                obj = new SpreaderSources();
                obj.ID = Guid.Empty;
            }
            return obj;
        }

        public List<SpreaderSources> getSpreaderSourceList(Guid farmID, int cropYear)
        {
            farmID = getFarmID(farmID);
            return DataAccess.Data.SpreaderSourcesList.FindAll(f => f.farmID.Equals(farmID) && f.CropYear.Equals(cropYear));
        }

        public SpreaderSources getSpreaderSource(Guid farmID, int cropYear, String theName)
        {
            // If the name is not found, this empty-ID default is returned without a source lookup.
            SpreaderSources ss = new SpreaderSources { ID = Guid.Empty };
            Utility.Parsers.Data.TrimIt(ref theName);
            farmID = getFarmID(farmID);
            // obj is never null here; a missing name has ID Guid.Empty and yields an empty-ID
            // source without a lookup.
            SpreaderNames obj = getSpreaderName(farmID, theName);
            if (obj != null && !obj.ID.Equals(Guid.Empty))
            {
                // The Guid overload returns its own empty-ID placeholder when the spreader has no
                // source for that year, so the result here is never null.
                ss = getSpreaderSource(farmID, cropYear, obj.ID);
            }
            return ss;
        }

        public SpreaderSources getSpreaderSource(Guid farmID, int cropYear, Guid nameID)
        {
            #region Validation
            farmID = getFarmID(farmID);
            #endregion
            // Takes the first source for the year and spreader. A miss yields a placeholder with
            // ID Guid.Empty.
            SpreaderSources obj = DataAccess.Data.SpreaderSourcesList.Find(delegate(SpreaderSources Item){
                return (Item.CropYear.Equals(cropYear) && Item.spreaderID.Equals(nameID));
            });
            if (obj == null)
            {
                obj = new SpreaderSources();
                obj.ID = Guid.Empty;
            }
            return obj;
        }

        public List<SpreaderSources> getSpreaderSources(Guid farmID)
        {
            farmID = getFarmID(farmID);
            // Returns every spreader source in ascending crop-year order, with no farm filter.
            return DataAccess.Data.SpreaderSourcesList.OrderBy(o => o.CropYear).ToList();
        }

        public List<SpreaderSources> getSpreaderSources(Guid farmID, int cropYear)
        {
            farmID = getFarmID(farmID);
            // Excludes sources with no assigned spreader, using the same Guid.Empty test as
            // fillSpreaderNames.
            return DataAccess.Data.SpreaderSourcesList.FindAll(f => f.CropYear.Equals(cropYear) && !f.spreaderID.Equals(Guid.Empty));  
        }

        public List<SpreaderSources> getSpreaderSources(Guid farmID, string units)
        {
            List<SpreaderSources> spreaders = new List<SpreaderSources>();
            farmID = getFarmID(farmID);
            // When units are given, the match is a case-insensitive prefix, so "gal" matches
            // "Gallons", and results are sorted largest StorageSize first. Without units, every
            // source is returned with the newest crop year first.
            if (!String.IsNullOrWhiteSpace(units))
            {
                spreaders = DataAccess.Data.SpreaderSourcesList.FindAll(f => f.StorageUnits.StartsWith(units, StringComparison.OrdinalIgnoreCase)).OrderByDescending(o => o.StorageSize).ToList();
            }
            else
            {
                spreaders = DataAccess.Data.SpreaderSourcesList.OrderByDescending(o => o.CropYear).ToList();
            }
            return spreaders;
        }

        public SpreaderCalibrationInfo getSpreaderCalibrationByID(Guid farmID, Guid ID)
        {
            farmID = getFarmID(farmID);
            // Returns null when no calibration matches both farm and ID.
            return DataAccess.Data.SpreaderCalibrationInfoList.Find(delegate(SpreaderCalibrationInfo f){
                return (f.farmID.Equals(farmID) && f.ID.Equals(ID));
            });
        }

        public List<SpreaderCalibrationInfo> getSpreaderCalibration(Guid farmID, Guid sourceID)
        {
            farmID = getFarmID(farmID);
            // Sorted newest CalibrationDate first, so index 0 is the most recent calibration for
            // the source.
            return DataAccess.Data.SpreaderCalibrationInfoList.FindAll(f => f.farmID.Equals(farmID) && f.sourceID.Equals(sourceID)).OrderByDescending(o => o.CalibrationDate).ToList();
        }

        public int getIncorporationSeasonCode(DateTime appDate, NutrientDailyLog log)
        {
            string result = "";
            // The starting code comes from log.AppDate, not from the appDate parameter.
            // getSeasonCode also fills result with the season text by reference.
            int code = Utility.Parsers.Data.getSeasonCode(log.AppDate, ref result);
            if (log.sourceClass.Equals("Fertilizer", StringComparison.Ordinal))
            {
                // fertilizer could be put on in the winter and reported in any year, if it was
                // winter, point this out and change the season code
                if (log.Season.Equals("Winter", StringComparison.OrdinalIgnoreCase) ||
                    result.Equals("Winter", StringComparison.OrdinalIgnoreCase) ||
                    log.SeasonCode.Equals(1) ||
                    code.Equals(1))
                {
                    // Recomputes the code with the fertilizer rules and writes both Season and
                    // SeasonCode back onto the caller's log, so the log is changed as a side
                    // effect.
                    code = Utility.Parsers.Data.getSeasonCodeFertilizer(log.AppDate, ref result);
                    log.Season = result;
                    log.SeasonCode = code;
                }
                // Every fertilizer log gets ConditionsCode 1, winter or not. That makes condB and
                // condC false below, so for fertilizer only a winter SeasonCode can trigger the
                // override.
                log.ConditionsCode = 1;
            }
            #region Winter/Snow
            // condA reads log.SeasonCode. For fertilizer that is the value just written; for other
            // logs it is the stored value, not the code computed above.
            bool condA = log.SeasonCode.Equals(1);
            bool condB = log.ConditionsCode.Equals(2);
            bool condC = log.ConditionsCode.Equals(3);
            bool condD = condB | condC;
            bool condE = !log.IncorpCode.Equals(0);
            // The non-short-circuit operators give the same result here because every operand is
            // an already computed bool. The override applies when the log is winter or has
            // condition 2 or 3, and also has a nonzero IncorpCode.
            if ((condA | condD) & condE)
            {
                // Uses the appDate parameter's month. For example, December 5 or January 20
                // returns 0, and February 15 returns 2 (through the branch below). April to
                // October keeps the computed code unchanged.
                if (appDate.Month.Equals(1) || appDate.Month > 10)
                {
                    code = 0;
                }
                else if (appDate.Month < 4)
                {
                    code = 2;
                }
            }
            #endregion

            return code;
        }
    }
}

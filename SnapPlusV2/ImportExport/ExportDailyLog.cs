/*
 * Turns planned or recorded manure, fertilizer and lime applications into daily log rows, then
 * writes them either to a spreadsheet file or back into the daily log store. Export picks one
 * builder from the parameter flags, checking fertilizer, then nutrient, then lime, and hands the
 * resulting TDailyLogImport list to SaveLogsToFile or SavePlansToLog. The builders walk every year
 * from StartYear to EndYear and every selected field. They either convert planned applications or
 * copy existing log entries, filling in spreader volumes, load counts and dates. They write their
 * defaults back into the shared parameter object, and both savers may change the rows they are
 * given. One shared instance is reached through Data.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SnapPlus;
using SnapPlus.Abstract;
using SnapPlus.DejaDAL;
using SnapPlus.Utility;
using SnapPlusV2.Dialogs;
namespace SnapPlusV2.ImportExport
{
    /// <summary>
    /// Its constructor is private, so the static Data property is the only way to get an instance.
    /// </summary>
    public class ExportDailyLog : AbstractSnapPlus
    {


        /// <summary>
        /// Starts empty and is created again in the constructor. Because only one instance exists,
        /// all callers share this single list.
        /// </summary>
        public List<string> LastError = new List<string>();

        /// <summary>
        /// Private, so the readonly static field below holds the only instance.
        /// </summary>
        private ExportDailyLog()
        {
            LastError = new List<string>();
        }



        #region Singleton implementation

        // Singleton specific code
        public static ExportDailyLog Data

        {
            get { return instance; }
        }

        /// <summary>
        /// Created once when the type is initialized. Because it is readonly, Data returns the same
        /// object on every call.
        /// </summary>
        private static readonly ExportDailyLog instance = new ExportDailyLog();

        #endregion

        #region methods

        /// <summary>
        /// Saves pending data, builds rows with one builder, then routes them to a file or to the
        /// daily log. Returns the saver's count: 0 when there are no rows, -1 when the file save
        /// fails, otherwise the number of lines written or logs added.
        /// </summary>
        public int Export(TDialogDailyLogExportParams exportParams)
        {

            DataAccess.Data.Save(false);

            int savedCount = -1;
            var logs = new List<TDailyLogImport>();

            // Only the first flag that is set counts. If none is set, logs stays empty, and either
            // saver then shows a no-records message and returns 0.
            if (exportParams.UseFertilizerApps) logs = ExportFert(exportParams);
            else if (exportParams.UseNutrientApps) logs = ExportNut(exportParams);
            else if (exportParams.UseLimeApps) logs = ExportLime(exportParams);

            if (exportParams.SendToFile) savedCount = SaveLogsToFile(exportParams, logs);
            else savedCount = SavePlansToLog(exportParams, logs);

            return savedCount;

        }

        /// <summary>
        /// Builds manure rows for the selected fields, one year at a time. Spreader volumes come
        /// from the largest storage sizes of the spreader sources for that year. With
        /// SendPlansOnly, planned (not actual) applications are converted with seasonal dates and
        /// computed loads. Otherwise existing manure daily log entries are copied. Biosolid and
        /// grazing sources are left out in both modes.
        /// </summary>
        public List<TDailyLogImport> ExportNut(TDialogDailyLogExportParams exportParams)
        {

            var exportLogs = new List<TDailyLogImport>();
            // With no selected fields there is nothing to match, so an empty list is returned
            // before any data is read.
            if (exportParams.SelectedFields.Count == 0) return exportLogs; ;

            //create the list of years to export
            var exportYears = new List<int>();
            // The range is inclusive: StartYear 2019 and EndYear 2021 give 2019, 2020 and 2021. If
            // EndYear is below StartYear, the list is empty and the check below returns early.
            for (int yy = exportParams.StartYear; yy <= exportParams.EndYear; yy++)
                exportYears.Add(yy);

            int yearCount = exportYears.Count - 1;
            if (yearCount < 0) return exportLogs;

            int minCropYear = exportYears[0];
            int maxCropYear = exportYears[yearCount];

            // These defaults are written back into exportParams, so the savers and the caller see
            // the filled-in values, not blanks.
            if (string.IsNullOrWhiteSpace(exportParams.Driver)) exportParams.Driver = "na";
            if (string.IsNullOrWhiteSpace(exportParams.SoilConditions)) exportParams.SoilConditions = "non-sat";
            if (string.IsNullOrWhiteSpace(exportParams.SpreadMethod)) exportParams.SpreadMethod = Lists.Data.DailyLogSpreadMethodStr[0];
            if (string.IsNullOrWhiteSpace(exportParams.Weather)) exportParams.Weather = "dry";

            // Seasons are ignored when the choice is "All" in any case, is blank, or is not a key
            // of Lists.Data.Seasons. Otherwise apps and logs are kept only when their Season
            // matches it.
            bool ignoreSeasons = exportParams.Seasons.Equals("All", StringComparison.OrdinalIgnoreCase) || string.IsNullOrWhiteSpace(exportParams.Seasons) || !Lists.Data.Seasons.ContainsKey(exportParams.Seasons);

            // Rows from this builder carry the first daily log class, which is the same class
            // getSourceClass reports for nutrient exports.
            var sourceClass = Lists.Data.DailyLogClassesStr[0];

            // Clamped to at least 1 so that, when copied into a row, they can serve as divisors in
            // the loads calculation.
            if (exportParams.VolumeDry < 1) exportParams.VolumeDry = 1;
            if (exportParams.VolumeLiquid < 1) exportParams.VolumeLiquid = 1;

            // All spreader sources are fetched once. The loop below narrows them to the year being
            // exported.
            var rates = GetData.Data.getSpreaderSources(Guid.Empty, "");

            //retrieve data per year so filtering by spreader rate works correctly
            foreach (var nutYear in exportYears)
            {
                // Reset at the start of each year, so a larger volume found in one year does not
                // carry into the next.
                double volLiquid = exportParams.VolumeLiquid;
                double volDry = exportParams.VolumeDry;

                //find the rate for this farm/year
                var farmRates = rates.FindAll(Item => Item.CropYear.Equals(nutYear));
                // Prefers sources for the exact year, then sources from earlier years (newest
                // first), and finally all sources. Example: with sources for 2018 and 2020, year
                // 2021 uses both; year 2017 has none at or before it, so it falls back to all of
                // them.
                if (farmRates.Count == 0)
                    farmRates = rates.FindAll(Item => Item.CropYear <= nutYear).OrderByDescending(Item => Item.CropYear).ToList();
                if (farmRates.Count == 0)
                    farmRates = rates;

                // A source whose units contain "ton" in any case counts as dry; any other source
                // counts as liquid. Each volume becomes the largest of the clamped default and the
                // matching storage sizes. Example: default 1 with dry sizes 12 and 15 gives volDry
                // 15.
                foreach (var rr in farmRates)
                {
                    if (rr.StorageUnits.ToLower().Contains("ton"))
                        volDry = Math.Max(volDry, rr.StorageSize);
                    else
                        volLiquid = Math.Max(volLiquid, rr.StorageSize);
                }


                // Logs and apps are read once per year for all farms. They are then matched to
                // each selected field: logs by field name, ignoring case, and apps by field ID.
                var nutLogs = GetData.Data.getNutrientDailyLog(Guid.Empty, sourceClass, nutYear);
                var nutApps = GetData.Data.getNutrientApps(Guid.Empty, nutYear);

                foreach (var fld in exportParams.SelectedFields)
                {
                    var fldLogs = nutLogs.FindAll(f => f.fieldName.Equals(fld.Name, StringComparison.OrdinalIgnoreCase));
                    var fldApps = nutApps.FindAll(f => f.fieldID.Equals(fld.ID));

                    //if not ignoring the season, filter on season
                    if (!ignoreSeasons)
                    {



                        //filter the apps to just the selected season
                        fldApps = fldApps.FindAll(Item => Item.Season.Equals(exportParams.Seasons, StringComparison.OrdinalIgnoreCase)).ToList();

                        //filter the logs to just the seleted season
                        fldLogs = fldLogs.FindAll(Item => Item.Season.Equals(exportParams.Seasons, StringComparison.OrdinalIgnoreCase)).ToList();
                    }


                    // Plans-only mode builds rows from planned applications. The other branch
                    // copies daily log entries that already exist.
                    if (exportParams.SendPlansOnly)
                    {
                        foreach (var app in fldApps)
                        {
                            // Actual applications are skipped, so only planned ones become rows.
                            if (app.IsActual) continue;

                            //we got some planned apps, lets try to export them
                            var nutSource = GetData.Data.getNutrientSource(app.farmID, app.sourceID);
                            // A source with an empty ID is treated as not found, and that
                            // application gets no row.
                            if (nutSource.ID.Equals(Guid.Empty)) continue;

                            //we do not want to log biosolids data during normal daily log
                            if (nutSource.nutrientType.Contains("biosol")) continue;

                            //we do not want to log grazing during normal daily log
                            if (nutSource.nutrientType.Contains("graz")) continue;

                            // The application's own farm and field are looked up, so the row
                            // carries the field's current Name. Applications whose field is not
                            // found are skipped.
                            var appField = GetData.Data.getFieldByID(app.farmID, app.fieldID);
                            if (appField.ID.Equals(Guid.Empty)) continue;

                            //we do not want to log grazing during normal daily log
                            if (Lists.Data.ManureGrazingGroups.ContainsKey(nutSource.nutrientType)) continue;

                            // Each source type is checked two ways: by the "biosol" and "graz"
                            // substrings above, and by membership in the grazing and biosolid
                            // group dictionaries. A match on either excludes it.
                            if (Lists.Data.ManureBiosolidGroups.ContainsKey(nutSource.nutrientType)) continue;

                            var sprRates = new List<SpreaderSources>();
                            if (nutSource.IsSolid) sprRates = farmRates.FindAll(Item => Item.StorageUnits.StartsWith("ton", StringComparison.OrdinalIgnoreCase)).OrderByDescending(o => o.CalibrationRate).ToList();
                            else sprRates = farmRates.FindAll(Item => Item.StorageUnits.StartsWith("gal", StringComparison.OrdinalIgnoreCase)).OrderByDescending(o => o.CalibrationRate).ToList();

                            var log = new TDailyLogImport();
                            // The volume is chosen by the application's IsSolid flag, using the
                            // year's dry or liquid maximum.
                            if (app.IsSolid) log.SpreaderVolume = volDry;
                            else log.SpreaderVolume = volLiquid;

                            // Guarantees a divisor of at least 1 for the loads calculation below.
                            if (log.SpreaderVolume < 1) log.SpreaderVolume = 1;

                            log.ApplicationID = app.ID;
                            log.AcresApplied = app.AppliedAcres;
                            // This season text is only a placeholder; the switch further down
                            // always replaces ApplicationDate with a dated string.
                            log.ApplicationDate = app.Season;
                            log.Application = exportParams.SpreadMethod;
                            log.Driver = exportParams.Driver;
                            log.FieldID = appField.Name;
                            log.Notes = app.Notes;

                            log.NutrientClass = sourceClass;
                            log.NutrientSource = nutSource.nutrientName;
                            log.NutrientType = nutSource.nutrientType;

                            // A winter season code or a frozen-ground flag forces "frozen". Any
                            // other application uses the soil conditions chosen in the parameters.
                            if (app.SeasonCode.Equals(Enums.Seasons.Winter.GetHashCode()) || app.IsFrozenGround) log.SoilConditions = "frozen";
                            else log.SoilConditions = exportParams.SoilConditions;



                            log.Weather = exportParams.Weather;
                            log.Rate = app.Rate;
                            // Loads are rate times acres over spreader volume, rounded to two
                            // places with halves going away from zero. Example: 5000 gal/acre on
                            // 12 acres with a 4000 gal spreader gives 15 loads.
                            log.Loads = Math.Round(app.Rate * log.AcresApplied / log.SpreaderVolume, 2, MidpointRounding.AwayFromZero);

                            // A known Incorp code picks its own spread method text. For any other
                            // code, the final if/else in the block leaves
                            // DailyLogSpreadMethodStr[0].
                            if (Lists.Data.DailyLogSpreadMethodStr.ContainsKey(app.Incorp)) log.Application = Lists.Data.DailyLogSpreadMethodStr[app.Incorp];
                            else
                            {
                                if (app.Incorp.Equals(1)) log.Application = Lists.Data.DailyLogSpreadMethodStr[1];
                                else if (app.Incorp.Equals(2)) log.Application = Lists.Data.DailyLogSpreadMethodStr[2];
                                else if (app.Incorp.Equals(3)) log.Application = Lists.Data.DailyLogSpreadMethodStr[0];


                                if (app.Incorp.Equals(0)) log.Application = Lists.Data.DailyLogSpreadMethodStr[0];
                                else log.Application = Lists.Data.DailyLogSpreadMethodStr[0];
                            }


                            // Each season code maps to a fixed date in the crop year: 1 to Feb 1,
                            // 2 to May 1, 3 to Jul 15. Code 0 and any unknown code use Oct 15 of
                            // the year before. Example: CropYear 2020 with code 0 gives
                            // "2019-10-15".
                            switch (app.SeasonCode)
                            {
                                case 1:
                                    log.ApplicationDate = app.CropYear + "-02-01";
                                    break;
                                case 2:
                                    log.ApplicationDate = app.CropYear + "-05-01";
                                    break;
                                case 3:
                                    log.ApplicationDate = app.CropYear + "-07-15";
                                    break;
                                case 0:
                                default:
                                    // Unknown codes are normalized on the application object
                                    // itself, so it ends up with season code 0 and the first
                                    // season name.
                                    app.SeasonCode = 0;
                                    app.Season = Lists.Data.SeasonStr[0];

                                    log.ApplicationDate = (app.CropYear - 1) + "-10-15";
                                    break;

                            }

                            exportLogs.Add(log);

                        }

                    }
                    else
                    {

                        // Copies existing manure daily log entries for the field, applying the
                        // same source exclusions as the plan branch.
                        foreach (var fldLog in fldLogs)
                        {
                            // The logs were already filtered by season ignoring case. This exact
                            // comparison therefore only drops logs whose season differs from the
                            // chosen one in letter case.
                            if (!ignoreSeasons && !string.IsNullOrWhiteSpace(exportParams.Seasons) && !exportParams.Seasons.Equals(fldLog.Season)) continue;

                            var nutSource = GetData.Data.getNutrientSource(fldLog.farmID, fldLog.sourceID);
                            if (nutSource.ID.Equals(Guid.Empty)) continue;

                            //we do not want to log biosolids data during normal daily log
                            if (nutSource.nutrientType.Contains("biosol")) continue;

                            //we do not want to log grazing during normal daily log
                            if (nutSource.nutrientType.Contains("graz")) continue;

                            //we do not want to log grazing during normal daily log
                            if (Lists.Data.ManureGrazingGroups.ContainsKey(nutSource.nutrientType)) continue;

                            //we do not want to log biosolids during normal daily log
                            if (Lists.Data.ManureBiosolidGroups.ContainsKey(nutSource.nutrientType)) continue;


                            //use the largest defined manure spreader volume, but it default to a reasonable size
                            if (nutSource.IsSolid) volDry = Math.Max(volDry, fldLog.SpreaderVolume);
                            else volLiquid = Math.Max(volLiquid, fldLog.SpreaderVolume);


                            // These volume updates form a running maximum within the year. A later
                            // log with no usable volume picks up the largest volume seen so far
                            // among earlier logs of the same solid or liquid kind.
                            var log = new TDailyLogImport();

                            // An empty ApplicationID marks the row as coming from an existing log
                            // rather than from a planned application.
                            log.ApplicationID = Guid.Empty;
                            log.AcresApplied = fldLog.AcresApplied;
                            log.Application = fldLog.Application;
                            log.ApplicationDate = fldLog.AppDate;
                            log.Driver = fldLog.DriverName;
                            log.FieldID = fldLog.fieldName;
                            log.Notes = fldLog.Notes;
                            log.NutrientClass = fldLog.sourceClass;
                            log.NutrientSource = fldLog.sourceName;
                            log.NutrientType = fldLog.sourceType;
                            log.Rate = fldLog.Rate;
                            log.SoilConditions = fldLog.SoilConditions;
                            log.Weather = fldLog.Weather;
                            log.Loads = fldLog.NumberOfLoads;
                            log.SpreaderVolume = fldLog.SpreaderVolume;
                            // When the log has no usable volume, the running maximum is
                            // substituted and loads are recomputed. Example: 20 tons/acre on 15
                            // acres with volDry 10 gives 30 loads. Logs with a volume of 1 or more
                            // keep their stored load count.
                            if (log.SpreaderVolume < 1)
                            {
                                if (nutSource.IsSolid) log.SpreaderVolume = volDry;
                                else log.SpreaderVolume = volLiquid;
                                log.Loads = Math.Round(fldLog.Rate * log.AcresApplied / log.SpreaderVolume, 2, MidpointRounding.AwayFromZero);
                            }


                            exportLogs.Add(log);
                        }
                    }
                }
            }


            return exportLogs;
        }


        /// <summary>
        /// Builds fertilizer rows the same way the manure builder does, using the second daily log
        /// class. It has no spreader-source lookup and no source exclusions. Default volumes are 4
        /// dry and 4000 liquid, and NutrientType is set to "Dry" or "Liquid" for planned
        /// applications.
        /// </summary>
        public List<TDailyLogImport> ExportFert(TDialogDailyLogExportParams exportParams)
        {
            var exportLogs = new List<TDailyLogImport>();
            if (exportParams.SelectedFields.Count == 0) return exportLogs; ;

            //create the list of years to export
            var exportYears = new List<int>();
            for (int yy = exportParams.StartYear; yy <= exportParams.EndYear; yy++)
                exportYears.Add(yy);

            int yearCount = exportYears.Count - 1;
            if (yearCount < 0) return exportLogs;

            int minCropYear = exportYears[0];
            int maxCropYear = exportYears[yearCount];

            // Blank parameters are filled with export-style defaults and written back into
            // exportParams.
            if (string.IsNullOrWhiteSpace(exportParams.Driver)) exportParams.Driver = "SnapPlus";
            if (string.IsNullOrWhiteSpace(exportParams.SoilConditions)) exportParams.SoilConditions = "export";
            if (string.IsNullOrWhiteSpace(exportParams.SpreadMethod)) exportParams.SpreadMethod = Lists.Data.DailyLogSpreadMethodStr[0];
            if (string.IsNullOrWhiteSpace(exportParams.Weather)) exportParams.Weather = "export";

            bool ignoreSeasons = exportParams.Seasons.Equals("All", StringComparison.OrdinalIgnoreCase) || string.IsNullOrWhiteSpace(exportParams.Seasons) || !Lists.Data.Seasons.ContainsKey(exportParams.Seasons);

            var sourceClass = Lists.Data.DailyLogClassesStr[1];

            //use larger defaults for the volume
            if (exportParams.VolumeDry < 1) exportParams.VolumeDry = 4;
            if (exportParams.VolumeLiquid < 1) exportParams.VolumeLiquid = 4000;
            // These are declared outside the year loop. A volume raised by a log in one year
            // therefore carries into every later year and field of the same export.
            double volLiquid = exportParams.VolumeLiquid;
            double volDry = exportParams.VolumeDry;

            //perform for each year: 
            foreach (var appYear in exportYears)
            {
                // Fertilizer class logs and fertilizer applications are read per year, then split
                // per field by name and by ID.
                var dailyLogs = GetData.Data.getNutrientDailyLog(Guid.Empty, sourceClass, appYear);
                var dailyApps = GetData.Data.getFertilizerApps(Guid.Empty, appYear);

                foreach (var fld in exportParams.SelectedFields)
                {
                    var fldLogs = dailyLogs.FindAll(f => f.fieldName.Equals(fld.Name, StringComparison.OrdinalIgnoreCase));
                    var fldApps = dailyApps.FindAll(f => f.fieldID.Equals(fld.ID));

                    if (!ignoreSeasons)
                    {
                        //filter the apps to just the selected season
                        fldApps = fldApps.FindAll(Item => Item.Season.Equals(exportParams.Seasons, StringComparison.OrdinalIgnoreCase)).ToList();

                        //filter the logs to just the seleted season
                        fldLogs = fldLogs.FindAll(Item => Item.Season.Equals(exportParams.Seasons, StringComparison.OrdinalIgnoreCase)).ToList();

                    }

                    if (exportParams.SendPlansOnly)
                    {
                        foreach (var app in fldApps)
                        {
                            // Only planned applications are converted; actual ones are skipped.
                            if (app.IsActual) continue;

                            //we got some planned apps, lets try to export them
                            var fertSource = GetData.Data.getFertilizerSource(app.farmID, app.sourceID);
                            // Applications whose fertilizer source or field is not found (empty
                            // ID) produce no row.
                            if (fertSource.ID.Equals(Guid.Empty)) continue;

                            var appField = GetData.Data.getFieldByID(app.farmID, app.fieldID);
                            if (appField.ID.Equals(Guid.Empty)) continue;

                            var log = new TDailyLogImport();
                            // The application's IsSolid flag picks both the type label and which
                            // default volume divides the loads.
                            if (app.IsSolid)
                            {
                                log.NutrientType = "Dry";
                                log.SpreaderVolume = volDry;
                            }
                            else
                            {
                                log.NutrientType = "Liquid";
                                log.SpreaderVolume = volLiquid;
                            }


                            log.ApplicationID = app.ID;
                            log.AcresApplied = app.AppliedAcres;
                            log.ApplicationDate = app.Season;
                            log.Application = exportParams.SpreadMethod;
                            log.Driver = exportParams.Driver;
                            log.FieldID = appField.Name;
                            log.Notes = app.Notes;
                            log.NutrientClass = sourceClass;
                            log.NutrientSource = fertSource.fertilizerName;
                            log.SoilConditions = exportParams.SoilConditions;
                            log.Weather = exportParams.Weather;
                            log.Rate = app.Rate;
                            // Same two-place rounding as the manure rows. Example: 100 gal/acre on
                            // 40 acres with a 4000 gal spreader gives 1 load.
                            log.Loads = Math.Round(app.Rate * log.AcresApplied / log.SpreaderVolume, 2, MidpointRounding.AwayFromZero);

                            // Same mapping as the manure builder: a known Incorp key picks its
                            // method text, and any other code ends on DailyLogSpreadMethodStr[0].
                            if (Lists.Data.DailyLogSpreadMethodStr.ContainsKey(app.Incorp)) log.Application = Lists.Data.DailyLogSpreadMethodStr[app.Incorp];
                            else
                            {
                                if (app.Incorp.Equals(1)) log.Application = Lists.Data.DailyLogSpreadMethodStr[1];
                                else if (app.Incorp.Equals(2)) log.Application = Lists.Data.DailyLogSpreadMethodStr[2];
                                else if (app.Incorp.Equals(3)) log.Application = Lists.Data.DailyLogSpreadMethodStr[0];


                                if (app.Incorp.Equals(0)) log.Application = Lists.Data.DailyLogSpreadMethodStr[0];
                                else log.Application = Lists.Data.DailyLogSpreadMethodStr[0];
                            }


                            // Same season-to-date mapping as the manure rows, including the
                            // normalization of unknown codes on the application.
                            switch (app.SeasonCode)
                            {
                                case 1:
                                    log.ApplicationDate = app.CropYear + "-02-01";
                                    break;
                                case 2:
                                    log.ApplicationDate = app.CropYear + "-05-01";
                                    break;
                                case 3:
                                    log.ApplicationDate = app.CropYear + "-07-15";
                                    break;
                                case 0:
                                default:
                                    app.SeasonCode = 0;
                                    app.Season = Lists.Data.SeasonStr[0];
                                    log.ApplicationDate = (app.CropYear - 1) + "-10-15";
                                    break;
                            }

                            exportLogs.Add(log);

                        }
                    }
                    else
                    {
                        foreach (var fldLog in fldLogs)
                        {
                            // Because the logs were already filtered by season ignoring case, this
                            // case-sensitive check only removes season names that differ in letter
                            // case.
                            if (!ignoreSeasons && !string.IsNullOrWhiteSpace(exportParams.Seasons) && !exportParams.Seasons.Equals(fldLog.Season)) continue;

                            var fertSource = GetData.Data.getFertilizerSource(fldLog.farmID, fldLog.sourceID);
                            if (fertSource.ID.Equals(Guid.Empty)) continue;

                            //use the largest defined fertilizer spreader volume
                            if (fertSource.IsSolid) volDry = Math.Max(volDry, fldLog.SpreaderVolume);
                            else volLiquid = Math.Max(volLiquid, fldLog.SpreaderVolume);

                            // Rows copied from existing logs keep the log's own values. Only a
                            // volume below 1 is replaced, and loads are then recomputed from it.
                            var log = new TDailyLogImport();

                            log.ApplicationID = Guid.Empty;
                            log.AcresApplied = fldLog.AcresApplied;
                            log.Application = fldLog.Application;
                            log.ApplicationDate = fldLog.AppDate;
                            log.Driver = fldLog.DriverName;
                            log.FieldID = fldLog.fieldName;
                            log.Notes = fldLog.Notes;
                            log.NutrientClass = fldLog.sourceClass;
                            log.NutrientSource = fldLog.sourceName;
                            log.NutrientType = fldLog.sourceType;
                            log.Rate = fldLog.Rate;
                            log.SoilConditions = fldLog.SoilConditions;
                            log.Weather = fldLog.Weather;
                            log.Loads = fldLog.NumberOfLoads;
                            log.SpreaderVolume = fldLog.SpreaderVolume;
                            if (log.SpreaderVolume < 1)
                            {
                                if (fertSource.IsSolid) log.SpreaderVolume = volDry;
                                else log.SpreaderVolume = volLiquid;
                                // Example: 150 lb/acre on 20 acres with volLiquid 4000 gives 0.75
                                // loads.
                                log.Loads = Math.Round(fldLog.Rate * log.AcresApplied / log.SpreaderVolume, 2, MidpointRounding.AwayFromZero);
                            }

                            exportLogs.Add(log);
                        }
                    }
                }
            }

            return exportLogs;
        }

        /// <summary>
        /// Builds lime rows. All lime-class logs for the whole year range are read in one call and
        /// split by crop year. Fields with no farmed acres are skipped. Planned rows always use the
        /// dry volume and an NI range as their type, and copied rows always have their loads
        /// recomputed.
        /// </summary>
        public List<TDailyLogImport> ExportLime(TDialogDailyLogExportParams exportParams)
        {
            var exportLogs = new List<TDailyLogImport>();
            if (exportParams.SelectedFields.Count == 0) return exportLogs; ;

            //create the list of years to export
            var exportYears = new List<int>();
            for (int yy = exportParams.StartYear; yy <= exportParams.EndYear; yy++)
                exportYears.Add(yy);

            int yearCount = exportYears.Count - 1;
            if (yearCount < 0) return exportLogs;

            int minCropYear = exportYears[0];
            int maxCropYear = exportYears[yearCount];

            if (string.IsNullOrWhiteSpace(exportParams.Driver)) exportParams.Driver = "SnapPlus";
            if (string.IsNullOrWhiteSpace(exportParams.SoilConditions)) exportParams.SoilConditions = "export";
            // Unlike the other builders, this one overwrites the spread method even when the
            // caller supplied one.
            exportParams.SpreadMethod = Lists.Data.DailyLogSpreadMethodStr[0];
            if (string.IsNullOrWhiteSpace(exportParams.Weather)) exportParams.Weather = "export";

            bool ignoreSeasons = exportParams.Seasons.Equals("All", StringComparison.OrdinalIgnoreCase) || string.IsNullOrWhiteSpace(exportParams.Seasons) || !Lists.Data.Seasons.ContainsKey(exportParams.Seasons);

            // The third daily log class, matching what getSourceClass reports for lime exports.
            var sourceClass = Lists.Data.DailyLogClassesStr[2];

            if (exportParams.VolumeDry < 1) exportParams.VolumeDry = 1;
            if (exportParams.VolumeLiquid < 1) exportParams.VolumeLiquid = 1;

            //get the lime logs!
            var logs = GetData.Data.getNutrientDailyLog(Guid.Empty, sourceClass, minCropYear, maxCropYear).OrderBy(Item => Item.SeasonCode).ToList();

            //perform for each year: 
            foreach (var appYear in exportYears)
            {
                // Reset each year from the clamped parameter values. Only volDry is read below.
                double volLiquid = exportParams.VolumeLiquid;
                double volDry = exportParams.VolumeDry;

                // The range-wide logs are narrowed to this crop year. The SeasonCode ordering from
                // the query is kept, so each field's logs come out in season order.
                var dailyLogs = logs.FindAll(f => f.CropYear.Equals(appYear));

                var dailyApps = GetData.Data.getLimeApps(Guid.Empty, appYear);


                foreach (var fld in exportParams.SelectedFields)
                {
                    var fldLogs = dailyLogs.FindAll(f => f.fieldName.Equals(fld.Name, StringComparison.OrdinalIgnoreCase));
                    var fldApps = dailyApps.FindAll(f => f.fieldID.Equals(fld.ID));

                    if (!ignoreSeasons)
                    {
                        //filter the apps to just the selected season
                        fldApps = fldApps.FindAll(Item => Item.Season.Equals(exportParams.Seasons, StringComparison.OrdinalIgnoreCase)).ToList();

                        //filter the logs to just the seleted season
                        fldLogs = fldLogs.FindAll(Item => Item.Season.Equals(exportParams.Seasons, StringComparison.OrdinalIgnoreCase)).ToList();
                    }


                    // Farmed acres act only as a gate: a field with zero or negative acres gets no
                    // rows in either mode.
                    var flddAcres = GetData.Data.getFarmedAcres(fld);

                    if (flddAcres <= 0) continue;

                    //are we just trying to export planned applications?
                    if (exportParams.SendPlansOnly)
                    {
                        foreach (var app in fldApps)
                        {
                            if (app.IsActual) continue;

                            //we got some planned apps, lets try to export them
                            var limeSource = GetData.Data.getLimeSource(app.farmID, app.sourceID);
                            if (limeSource.ID.Equals(Guid.Empty)) continue;

                            var appField = GetData.Data.getFieldByID(app.farmID, app.fieldID);
                            if (appField.ID.Equals(Guid.Empty)) continue;


                            var log = new TDailyLogImport();

                            log.ApplicationID = app.ID;
                            log.AcresApplied = app.AppliedAcres;
                            log.ApplicationDate = app.Season;
                            log.Application = exportParams.SpreadMethod;
                            log.Driver = exportParams.Driver;
                            log.FieldID = appField.Name;
                            log.Notes = app.Notes;
                            log.NutrientClass = sourceClass;
                            log.NutrientSource = limeSource.limeName;
                            // The type is written as a ten-point range around the application's
                            // NI. Example: NI 60 gives "55-64".
                            log.NutrientType = (app.NI - 5) + "-" + (app.NI + 4);
                            log.SoilConditions = exportParams.SoilConditions;
                            // Lime rows always use the dry volume. It is at least 1 after the
                            // clamp, so the division below cannot be by zero.
                            log.SpreaderVolume = volDry;
                            log.Weather = exportParams.Weather;
                            log.Rate = app.Rate;
                            log.Loads = Math.Round(app.Rate * log.AcresApplied / log.SpreaderVolume, 2, MidpointRounding.AwayFromZero);

                            // Same season-to-date mapping as the other builders. Unknown codes
                            // also reset the application's season fields.
                            switch (app.SeasonCode)
                            {
                                case 1:
                                    log.ApplicationDate = app.CropYear + "-02-01";
                                    break;
                                case 2:
                                    log.ApplicationDate = app.CropYear + "-05-01";
                                    break;
                                case 3:
                                    log.ApplicationDate = app.CropYear + "-07-15";
                                    break;
                                case 0:
                                default:
                                    app.SeasonCode = 0;
                                    app.Season = Lists.Data.SeasonStr[0];
                                    log.ApplicationDate = (app.CropYear - 1) + "-10-15";
                                    break;
                            }

                            exportLogs.Add(log);

                        }
                    }
                    else
                    {


                        foreach (var fldLog in fldLogs)
                        {
                            if (!ignoreSeasons && !string.IsNullOrWhiteSpace(exportParams.Seasons) && !exportParams.Seasons.Equals(fldLog.Season)) continue;

                            var limeSource = GetData.Data.getLimeSource(fldLog.farmID, fldLog.sourceID);
                            if (limeSource.ID.Equals(Guid.Empty)) continue;


                            var log = new TDailyLogImport();

                            log.ApplicationID = Guid.Empty;
                            log.AcresApplied = fldLog.AcresApplied;
                            log.Application = fldLog.Application;
                            log.ApplicationDate = fldLog.AppDate;
                            log.Driver = fldLog.DriverName;
                            log.FieldID = fldLog.fieldName;
                            log.Notes = fldLog.Notes;
                            log.NutrientClass = fldLog.sourceClass;
                            log.NutrientSource = fldLog.sourceName;
                            log.NutrientType = fldLog.sourceType;
                            log.Rate = fldLog.Rate;
                            log.SoilConditions = fldLog.SoilConditions;
                            log.Weather = fldLog.Weather;
                            log.Loads = fldLog.NumberOfLoads;
                            log.SpreaderVolume = fldLog.SpreaderVolume;
                            // A missing volume falls back to volDry. Loads are then recomputed for
                            // every copied lime row, replacing the stored count. Example: 2
                            // tons/acre on 30 acres with volume 5 gives 12 loads.
                            if (log.SpreaderVolume < 1) log.SpreaderVolume = volDry;
                            log.Loads = Math.Round(fldLog.Rate * log.AcresApplied / log.SpreaderVolume, 2, MidpointRounding.AwayFromZero);


                            exportLogs.Add(log);
                        }
                    }
                }
            }

            return exportLogs;
        }

        //SNAP-2360
        public List<TDailyLogImport> ExportLime2018(TDialogDailyLogExportParams exportParams)
        {
            // Builds lime rows from the lime applications of each selected field and year. When an
            // application is linked to an existing daily log, that log supplies the row, with
            // acres and rate taken from the field and the application. Otherwise the row is built
            // from the planned values. The year range is checked before the field list.
            var exportLogs = new List<TDailyLogImport>();
            //create the list of years to export
            var exportYears = new List<int>();
            for (int yy = exportParams.StartYear; yy <= exportParams.EndYear; yy++)
                exportYears.Add(yy);

            int yearCount = exportYears.Count - 1;
            if (yearCount < 0) return exportLogs;

            int minCropYear = exportYears[0];
            int maxCropYear = exportYears[yearCount];

            if (exportParams.SelectedFields.Count == 0) return exportLogs;

            //perform for each year: 
            foreach (var appYear in exportYears)
            {
                foreach (var fld in exportParams.SelectedFields)
                {
                    // Applications are fetched per field and year, using the field's own farm ID.
                    var farmApps = GetData.Data.getLimeApplications(fld.farmID, fld.ID, appYear);

                    // Filters only when the chosen season is a key of Lists.Data.Seasons.
                    // Otherwise every season is kept.
                    if (Lists.Data.Seasons.ContainsKey(exportParams.Seasons)) farmApps = farmApps.FindAll(Item => Item.Season.Equals(exportParams.Seasons, StringComparison.OrdinalIgnoreCase)).ToList();

                    foreach (var app in farmApps)
                    {
                        var limeSource = GetData.Data.getLimeSource(app.farmID, app.sourceID);
                        if (limeSource.ID.Equals(Guid.Empty)) continue;

                        var appField = GetData.Data.getFieldByID(app.farmID, app.fieldID);

                        if (appField.ID.Equals(Guid.Empty))
                            continue;


                        string limeClass = "Lime";
                        //determine if there is a matching log adding the actual spreader amounts
                        var xref = GetData.Data.getDailyLogXrefByAppID(Guid.Empty, app.ID);
                        NutrientDailyLog log = null;
                        // In plans-only mode, an application is skipped if it is actual or already
                        // linked to a log. Otherwise a link causes the linked daily log to be
                        // loaded.
                        if ((xref != null || app.IsActual) && exportParams.SendPlansOnly) continue;
                        else if (xref != null)
                        {
                            if (exportParams.SendPlansOnly) continue;

                            log = GetData.Data.getDailyLog(xref.farmID, xref.dailyLogID);
                        }


                        var newLog = new TDailyLogImport();

                        // When the linked log was found, its values are copied. Acres are then
                        // replaced by the selected field's Acres and the rate by the application's
                        // rate. If the link existed but getDailyLog returned null, the
                        // planned-values branch below is used instead.
                        if (log != null)
                        {

                            newLog.ApplicationID = Guid.Empty;
                            newLog.AcresApplied = log.AcresApplied;
                            newLog.Application = log.Application;
                            newLog.ApplicationDate = log.AppDate;
                            newLog.Driver = log.DriverName;
                            newLog.FieldID = log.fieldName;
                            newLog.Loads = log.NumberOfLoads;
                            newLog.Notes = log.Notes;
                            newLog.NutrientClass = log.sourceClass;
                            newLog.NutrientSource = log.sourceName;
                            newLog.NutrientType = log.sourceType;
                            newLog.Rate = log.Rate;
                            newLog.SoilConditions = log.SoilConditions;
                            newLog.SpreaderVolume = log.SpreaderVolume;
                            newLog.Weather = log.Weather;

                            newLog.AcresApplied = fld.Acres;
                            newLog.Rate = app.Rate;
                            // Loads are recomputed without rounding, and only when the copied
                            // volume exceeds 0.5. Smaller volumes keep the log's stored load
                            // count.
                            if (newLog.SpreaderVolume > 0.5)
                                newLog.Loads = ((app.Rate * fld.Acres) / newLog.SpreaderVolume);
                        }
                        else
                        {
                            // Builds the row from the plan, using the application's field acres
                            // and the second spread method text.
                            newLog.ApplicationID = app.ID;
                            newLog.AcresApplied = appField.Acres;

                            newLog.Application = Lists.Data.DailyLogSpreadMethodStr[1];
                            // Dates follow the same season mapping as the other builders. The "-
                            // 0" leaves the crop year unchanged.
                            switch (app.SeasonCode)
                            {
                                case 1:
                                    newLog.ApplicationDate = (app.CropYear - 0) + "-02-01";
                                    break;
                                case 2:
                                    newLog.ApplicationDate = (app.CropYear - 0) + "-05-01";
                                    break;
                                case 3:
                                    newLog.ApplicationDate = (app.CropYear - 0) + "-07-15";
                                    break;
                                case 0:
                                default:
                                    app.SeasonCode = 0;
                                    app.Season = Lists.Data.SeasonStr[0];
                                    newLog.ApplicationDate = (app.CropYear - 1) + "-10-15";
                                    break;
                            }

                            // The dry volume from the parameters is used as is, without the clamp
                            // the other builders apply.
                            newLog.SpreaderVolume = exportParams.VolumeDry;

                            if (newLog.SpreaderVolume > 0)
                                newLog.Loads = ((appField.Acres * app.Rate) / newLog.SpreaderVolume);
                            else
                            {
                                // With no positive volume, the whole application becomes one load
                                // sized to the total amount. Example: 40 acres at 2 tons/acre
                                // gives one 80-ton load.
                                newLog.Loads = 1;
                                newLog.SpreaderVolume = appField.Acres * app.Rate;
                            }


                            newLog.Driver = exportParams.Driver;
                            newLog.FieldID = appField.Name;
                            newLog.Notes = "";
                            newLog.NutrientClass = limeClass;
                            newLog.NutrientSource = limeSource.limeName;
                            newLog.NutrientType = "NI " + app.NI;
                            newLog.Rate = app.Rate;
                            newLog.SoilConditions = exportParams.SoilConditions;
                            // Season code 1, whose date is Feb 1, is always marked frozen
                            // regardless of the chosen soil conditions.
                            if (app.SeasonCode == 1) newLog.SoilConditions = "frozen";
                            newLog.Weather = exportParams.Weather;
                            newLog.Notes = app.Notes;
                        }


                        exportLogs.Add(newLog);
                    }
                }




            }


            return exportLogs;
        }

        /// <summary>
        /// Maps the parameter flags to a class name in the same priority order as Export. With no
        /// flag set, it returns "source class unknown".
        /// </summary>
        private string getSourceClass(TDialogDailyLogExportParams exportParams)
        {
            string sourceClass = "source class unknown";
            if (exportParams.UseFertilizerApps) sourceClass = Lists.Data.DailyLogClassesStr[1];
            else if (exportParams.UseNutrientApps) sourceClass = Lists.Data.DailyLogClassesStr[0];
            else if (exportParams.UseLimeApps) sourceClass = Lists.Data.DailyLogClassesStr[2];

            return sourceClass;
        }

        /// <summary>
        /// Writes the rows as tab-separated lines under an 11-column header into an Excel sheet.
        /// Returns the number of lines written, 0 when there are no rows, or -1 when the save
        /// fails. Depending on UseSpreaderRate, the seventh column holds either loads or spreader
        /// rate. The missing one of these values is filled into the row objects themselves.
        /// </summary>
        private int SaveLogsToFile(TDialogDailyLogExportParams exportParams, List<TDailyLogImport> exportLogs)
        {

            int savedCount = 0;
            var exportLines = new List<string>();

            string newFilename = exportParams.FarmFile;
            bool isSpreadRates = exportParams.UseSpreaderRate;
            string msgcaption = "Export " + getSourceClass(exportParams).ToLower();
            // The caption names the source class in lower case, for example "Export fertilizer"
            // for a fertilizer export.
            string msgnoExt = "\r\n\r\n" + exportLogs.Count + " log records.";


            // An empty export shows a failure message naming the requested file and returns 0
            // without creating anything.
            if (exportLogs.Count == 0)
            {
                msgnoExt = "\r\n\r\nNo records found.";

                TopMostMessageBox.Show("Failed to save: " + newFilename + msgnoExt, msgcaption);
                return savedCount;
            }

            string sep = "\t";

            //load the export logs into the app lines
            foreach (var ll in exportLogs)
            {
                string loadgal = "";
                // With spreader rates, a rate below 0.5 is rebuilt as loads per acre; a loads
                // value of 0.5 or more is rebuilt as acres times rate over volume. Each needs a
                // positive denominator first. Example: 10 loads over 5 acres gives a rate of 2.
                if (isSpreadRates)
                {
                    if (ll.Rate < 0.5 && ll.AcresApplied > 0) ll.Rate = ll.Loads / ll.AcresApplied;
                    // The format prints up to two decimals with no trailing zeros: 12.5 prints as
                    // "12.5" and 3.0 as "3".
                    loadgal = ll.Rate.ToString("###########0.##");
                }
                else
                {
                    if (ll.Loads < 0.5 && ll.SpreaderVolume > 0) ll.Loads = ll.AcresApplied * ll.Rate / ll.SpreaderVolume;
                    loadgal = ll.Loads.ToString("###########0.##");
                }

                // The field order here must match the header list below: date, driver, field,
                // acres, source, volume, loads or rate, soil, weather, application, notes.
                string newLine = ll.ApplicationDate;
                newLine += sep + ll.Driver;
                newLine += sep + ll.FieldID;
                newLine += sep + ll.AcresApplied;
                newLine += sep + ll.NutrientSource;
                newLine += sep + ll.SpreaderVolume;
                newLine += sep + loadgal;
                newLine += sep + ll.SoilConditions;
                newLine += sep + ll.Weather;
                newLine += sep + ll.Application;
                newLine += sep + ll.Notes;

                exportLines.Add(newLine);
            }



            //add an excel sheet to the new file!!!!!
            var sfd = new System.Windows.Forms.SaveFileDialog();
            // The target path passed to SaveListToExcelRange is sfd.FileName, which holds
            // exportParams.FarmFile as assigned here.
            sfd.InitialDirectory = Paths.MySnapPlusImportDir;
            sfd.FileName = newFilename;
            sfd.Filter = ExcelData.GetExcelFilter();
            sfd.DefaultExt = ExcelData.GetExcelExtension();

            var header = new List<string>();
            header.Add("Application Date");
            header.Add("Driver");
            header.Add("Field ID (Name)");
            header.Add("Acres Applied");
            // The current farm's CAFO flag changes the manure source column title.
            bool isCafo = GetData.Data.getCurrentFarm().IsCafo;


            // The source column title follows the same flag priority as Export. With no flag set,
            // it falls back to the manure/process wastewater title.
            if (exportParams.UseNutrientApps)
            {
                if (!isCafo)
                {
                    header.Add("Manure Source");
                }
                else
                {
                    header.Add("Manure/Process Wastewater Source");
                }
            }
            else
            {
                if (exportParams.UseFertilizerApps)
                {
                    header.Add("Fertilizer Source");
                }
                else if (exportParams.UseLimeApps)
                {
                    header.Add("Lime Source");
                }
                else
                {
                    header.Add("Manure/Process Wastewater Source");
                }
            }

            header.Add("Spreader Volume");
            // The seventh column title must agree with the loadgal choice made above for each
            // line.
            if (!isSpreadRates)
            {
                header.Add("# Loads");
            }
            else
            {
                header.Add("Spreader Rate");
            }

            header.Add("Soil Conditions* (saturated, non-sat., frozen, snow, dry clay)");
            header.Add("Weather** During Application (temp & precipitation)");
            header.Add("Application (Inject, Incorp. or Surface)");
            header.Add("Notes");

            msgnoExt = "\r\n\r\n" + exportLogs.Count + " applications records.";
            // The tab is passed as an allowed character, since each line is itself tab-separated.
            var allowedChars = new char[] { '\t' };
            // A false result is reported to the user and turned into -1. Success reports the path
            // and returns the number of lines.
            if (!SaveExcel.SaveListToExcelRange(header, exportLines, sfd.FileName, "Sheet1", allowedChars))
            {
                TopMostMessageBox.Show("Failed to save: " + sfd.FileName + msgnoExt, msgcaption);
                savedCount = -1;
            }
            else
            {
                TopMostMessageBox.Show("Data saved to: " + sfd.FileName, msgcaption);
                savedCount = exportLines.Count;
            }
            return savedCount;
        }

        /// <summary>
        /// Adds the rows to the daily log store as NutrientDailyLog entries. Rows whose field name
        /// is unknown, or whose ApplicationID already has a daily log, are skipped. Duplicate
        /// field/date/source rows are spread out by two-day steps. Each new entry gets its crop
        /// year, spreadable acres, source ID, incorporation code and season. Everything is saved
        /// once at the end, and the number added is returned.
        /// </summary>
        private int SavePlansToLog(TDialogDailyLogExportParams exportParams, List<TDailyLogImport> exportLogs)
        {
            var updateLogs = new List<string>();



            int savedCount = 0;

            string newFilename = exportParams.FarmFile;
            bool isSpreadRates = exportParams.UseSpreaderRate;
            var sourceClass = getSourceClass(exportParams).ToLower();
            string msgcaption = "Export to " + sourceClass + " Daily Log";
            string msgnoExt = "\r\n\r\n" + exportLogs.Count + " planned applications.";
            // For farms that are not CAFOs, the caption says "Records" instead of "Daily Log".
            if (!GetData.Data.getCurrentFarm().IsCafo) msgcaption = msgcaption.Replace("Daily Log", "Records");

            // No rows means nothing to add. The message names the farm file, and 0 is returned.
            if (exportLogs.Count == 0)
            {
                msgnoExt = "\r\n\r\nNo applications found.";

                TopMostMessageBox.Show("Failed to save: " + newFilename + msgnoExt, msgcaption);
                return savedCount;
            }

            var existCount = 0;

            //load the export logs into the app lines
            foreach (var log in exportLogs)
            {

                // Rows are matched back to a field by the name stored in FieldID. A row whose
                // field cannot be found is skipped and counted neither as saved nor as existing.
                var fld = GetData.Data.getFieldByName(Guid.Empty, log.FieldID);
                if (fld.ID.Equals(Guid.Empty)) continue;


                // A log already tied to this ApplicationID means the plan was imported before. The
                // row is counted for the closing message and skipped.
                var existLog = GetData.Data.getDailyLogByAppID(fld.farmID, log.ApplicationID);
                if (existLog != null)
                {
                    existCount++;
                    continue;
                }



                //Check for duplicate entries..
                var moreThanEnties = exportLogs.FindAll(l => l.FieldID.Equals(log.FieldID) && l.ApplicationDate.Equals(log.ApplicationDate) && l.NutrientSource.Equals(log.NutrientSource));


                // When several rows share a field, date and source, the first one in list order
                // keeps its date. Each later one is moved two more days ahead and takes the first
                // row's spreader volume. Because these are the same objects in exportLogs, later
                // passes see the shifted dates.
                if (moreThanEnties.Count > 1)
                {

                    DateTime testDate = new DateTime();
                    if (DateTime.TryParse(log.ApplicationDate, out testDate))
                    {

                        for (int i = 1; i < moreThanEnties.Count; ++i)
                        {
                            // The shift is cumulative: from 2020-05-01, the second and third
                            // duplicates become 2020-05-03 and 2020-05-05. Dates that do not parse
                            // are left as they are.
                            testDate = testDate.AddDays(2.00);
                            moreThanEnties[i].ApplicationDate = testDate.ToString("yyyy-MM-dd");
                            moreThanEnties[i].SpreaderVolume = log.SpreaderVolume;
                        }
                    }
                }



                var ll = new NutrientDailyLog();

                ll.plannedAppID = log.ApplicationID;
                // Acres come from the field record, not from the row's AcresApplied.
                ll.AcresApplied = fld.Acres;
                ll.AppDate = log.ApplicationDate;
                ll.Application = log.Application;
                if (log.Application.Equals(Lists.Data.SpreadMethodFertilizerStr[2])) log.Application = Lists.Data.DailyLogSpreadMethodStr[2];

                if (Lists.Data.DailyLogSoilConditions.ContainsKey(log.SoilConditions)) ll.ConditionsCode = Lists.Data.DailyLogSoilConditions[log.SoilConditions];
                else ll.ConditionsCode = 1;

                // The crop year is derived from the application date. It is set before the source
                // lookups below, which need it.
                ll.CropYear = Parsers.Data.getCropYear(ll.AppDate);

                ll.DriverName = log.Driver;
                ll.farmID = fld.farmID;
                ll.fieldID = fld.ID;
                ll.fieldName = fld.Name;
                ll.ConditionsCode = 0;

                // Spreadable acres are computed from the partly built entry, then the default
                // spreadable acres are applied to the same entry by reference.
                double spreadbleAcres = GetData.Data.getSpreadableAcres(ll);


                ll.fieldAcres = spreadbleAcres;


                GetData.Data.getDefaultSpreadableAcres(fld, ref ll);



                Guid sourceID = Guid.Empty;
                string srcType = "";
                // The source is resolved by the prefix of the row's class. If no prefix matches,
                // sourceID stays Guid.Empty. Grazing and lime entries get incorporation code 3.
                // Fertilizer and manure entries take their code from the spread method
                // dictionaries only when the method text is a key.
                if (log.NutrientClass.StartsWith("Fert"))
                {
                    var src = GetData.Data.getFertilizerSourceByName(log.NutrientSource, ll.CropYear);
                    sourceID = src.ID;

                    if (src.IsSolid) srcType = "Dry";
                    else srcType = "Liquid";

                    if (Lists.Data.SpreadMethodFertilizer.ContainsKey(log.Application)) ll.IncorpCode = Lists.Data.SpreadMethodFertilizer[log.Application];
                }
                else if (log.NutrientClass.StartsWith("Manure"))
                {
                    var src = GetData.Data.getNutrientSource(fld.farmID, log.NutrientSource, ll.CropYear);
                    sourceID = src.ID;
                    if (Lists.Data.SpreadMethodManure.ContainsKey(log.Application)) ll.IncorpCode = Lists.Data.SpreadMethodManure[log.Application];
                }
                else if (log.NutrientClass.StartsWith("Graz"))
                {
                    var src = GetData.Data.getNutrientSource(fld.farmID, log.NutrientSource, ll.CropYear);
                    sourceID = src.ID;
                    srcType = src.nutrientType;
                    ll.IncorpCode = 3;
                }
                else if (log.NutrientClass.StartsWith("Lim"))
                {
                    var src = GetData.Data.getLimeSource(fld.farmID, log.NutrientSource, ll.CropYear);
                    sourceID = src.ID;
                    srcType = src.NI.ToString();
                    ll.IncorpCode = 3;
                }



                // The remaining values are copied from the row. If a duplicate was shifted above,
                // these include the new date and volume.
                ll.Notes = log.Notes;
                ll.NumberOfLoads = log.Loads;
                ll.Rate = log.Rate;
                ll.SoilConditions = log.SoilConditions;
                // The class stored is the lower-case name from getSourceClass, not the row's
                // NutrientClass.
                ll.sourceClass = sourceClass;
                ll.sourceID = sourceID;
                ll.sourceName = log.NutrientSource;
                ll.sourceType = log.NutrientType;
                ll.SpreaderVolume = log.SpreaderVolume;
                ll.Weather = log.Weather;

                //get the date season & incorporation
                DateTime checkDate = new DateTime();
                // A parseable date gives the season code through the incorporation rule and the
                // matching season name. Otherwise the season code is parsed from the date text,
                // and the text returned through year becomes the Season.
                if (DateTime.TryParse(ll.AppDate, out checkDate))
                {
                    ll.SeasonCode = GetData.Data.getIncorporationSeasonCode(checkDate, ll);


                    ll.Season = Lists.Data.SeasonStr[ll.SeasonCode];

                }
                else
                {
                    string year = "";
                    ll.SeasonCode = Parsers.Data.getSeasonCode(log.ApplicationDate, ref year);

                    if (ll.sourceClass.Equals("Fertilizer", StringComparison.Ordinal))
                    {
                        if (ll.Season.Equals("Winter", StringComparison.OrdinalIgnoreCase) || year.Equals("Winter", StringComparison.OrdinalIgnoreCase) || ll.SeasonCode.Equals(Enums.Seasons.Winter.GetHashCode()))
                        {

                            ll.SeasonCode = Parsers.Data.getSeasonCodeFertilizer(ll.AppDate, ref year);
                            ll.Season = year;

                        }
                        //force the conditions code for fertilizer applications
                        ll.ConditionsCode = 1;
                    }

                    ll.Season = year;
                }


                // Each entry is added with false. The store is then written only by the single
                // Save after the loop.
                UpdateData.Data.AddToList(ll, false);

                savedCount++;
            }


            // One save commits all entries added in the loop.
            DataAccess.Data
                .Save(false);


            string msgExistCount = "";
            if (existCount > 0)
            {
                msgExistCount = "\r\n\r\n" + existCount + " planned applications already imported and ignored.";
            }

            // The summary reports how many rows were added out of all rows, plus how many were
            // skipped because they had already been imported.
            TopMostMessageBox.Show("Data saved " + savedCount + " of " + exportLogs.Count + " to the Daily Log." + msgExistCount, msgcaption);

            return savedCount;
        }

        #endregion



    }
}

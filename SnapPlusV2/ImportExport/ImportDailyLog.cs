/*
 * Marks planned fertilizer, lime and manure applications as actual for a chosen crop year, set of
 * fields and set of seasons, and can also create daily log entries for them.
 * SetIsActualApplication builds the field list from the user's choices and calls one helper for
 * each selected source kind. Each helper gathers the matching applications and picks a spreader
 * size from existing logs or spreader sources. For each application it sets IsActual and, when
 * asked, adds a NutrientDailyLog and a NutrientDailyLogXref linking it to the planned application.
 * The helpers share the instance counter marked, which the entry method returns.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Drawing;
using System.Security.Principal;

using SnapPlus.DejaDAL;
using SnapPlusV2.Dialogs;
using static SnapPlus.GetData;
using static SnapPlus.UpdateData;
using static SnapPlus.Logging.Syslog;
using static SnapPlus.Utility.Lists;

namespace SnapPlusV2.ImportExport
{
    /// <summary>
    /// Entry point for the set-IsActual action; create one with a screen position, then call
    /// SetIsActualApplication.
    /// </summary>
    public class ImportDailyLog
    {
        /// <summary>
        /// Prefix for the method labels passed to the log and message box, giving
        /// "ImportDailyLog::MethodName".
        /// </summary>
        private string className = "ImportDailyLog::";

        /// <summary>
        /// Screen position for every message box this class shows; the constructor replaces this
        /// default.
        /// </summary>
        private Point Location = new Point(500, 500);
        /// <summary>
        /// Counts applications whose IsActual went from false to true, added to by all three
        /// helpers. It is set to zero only here, so the returned count covers every call made on
        /// this instance.
        /// </summary>
        private int marked = 0;

        /// <summary>
        /// The location is stored and later passed to TopMostMessageBox so messages appear near the
        /// caller's window.
        /// </summary>
        public ImportDailyLog(Point location)
        {
            Location = location;
        }

        /// <summary>
        /// Imports into the daily log table the records from the nutrient application table tagged as actual.
        /// It adds the nutrient daily log records and the nutrient daily log xref records and populates the
        /// daily log fields with nutrient application info.
        /// </summary>
        /// <param name="input">User choices on what to fill.</param>
        /// <returns>The applications marked actual.</returns>
        public int SetIsActualApplication(TSetActualApplicationResults input)
        {
            // Label used when logging and showing a caught exception.
            string FU = className + "SetIsActualApplication";
            // Sum of each helper's result: flag changes plus new daily log entries.
            int allUpdatedRecords = 0;

            // Stays empty when CollectionType is none of the three handled values. Every
            // application filter then rejects every application, and the result is zero records.
            List<Fields> theFields = new List<Fields>();
            // Guid.Empty is passed as the first argument to every data call in this class.
            if(input.CollectionType == SetCollection.AllFields) theFields = SnapPlus.GetData.Data.getFields(Guid.Empty);
            else if (input.CollectionType == SetCollection.Subfarm)
            {
                // Fields from each named subfarm are appended. A field in two named subfarms
                // appears twice, but the later lookups use Find and FindIndex, which stop at the
                // first match, so the duplicate changes no result.
                foreach (string name in input.CollectionNames) theFields.AddRange(SnapPlus.GetData.Data.getFieldsInSubFarm(Guid.Empty, name));
            }
            else if (input.CollectionType == SetCollection.Group)
            {
                foreach (string name in input.CollectionNames) theFields.AddRange(SnapPlus.GetData.Data.getFieldsInGroup(Guid.Empty, name));
            }

            // Any exception from the helpers or the save lands in the catch below. Helpers that
            // already finished have already run their own Save call.
            try
            {
                //make updates on the fertilizer applications
                if ((input.SourceType & SetSource.Fertilizer) != SetSource.None)
                {
                    // SourceType is a flag set, so any mix of fertilizer, lime and manure can be
                    // processed in one call, always in this order.
                    allUpdatedRecords += setFertilizerApplications(input, theFields);
                }
                //make updates on the lime applications
                if ((input.SourceType & SetSource.Lime) != SetSource.None)
                {
                    allUpdatedRecords += setLimeApplications(input, theFields);
                }
                //make updates on the manure applications
                if ((input.SourceType & SetSource.Manure) != SetSource.None)
                {
                    allUpdatedRecords += setManureApplications(input, theFields);
                }

                //save all updates
                SnapPlus.UpdateData.Data.SaveToDatabase(false);

                //report how many were updated
                string outMsg = allUpdatedRecords.ToString() + " records were updated ";
                // With zero records the message is just the count followed by a period.
                if (allUpdatedRecords > 0)
                {
                    // The daily log hint appears only when entries may have been created; the
                    // Notes text it names matches what the helpers write.
                    if (input.CopyToDailyLog)
                    {
                        outMsg += " or sent to the daily log.\r\n\r\n";
                        outMsg += "Go to the DailyLog to validate the new log entries\r\n";
                        outMsg += "with the Notes set to 'set IsActual'.";
                    }
                    else outMsg += ".";
                }
                else outMsg += ".";
                // Reached only when nothing threw, so the user sees either this summary or the
                // error, never both.
                TopMostMessageBox.Show(Location, outMsg);
            }
            catch (Exception e)
            {
                // The exception is logged and shown, not rethrown, so the method still returns
                // marked as counted up to the failure.
                Log.WriteEntry(e.Message, FU, Log.Error);
                TopMostMessageBox.Show(Location, e.Message, FU);
            }

            // The message counts flag changes and new daily log entries; the count returned is
            // the flag changes alone, the applications marked actual.
            return marked;
        }

        /// <summary>
        /// Returns flag changes plus daily log entries added for fertilizer. For example, with
        /// three matching applications, one already actual and no existing xrefs, updates is 2 and
        /// recs is 3, giving 5, while marked grows by 2.
        /// </summary>
        private int setFertilizerApplications(TSetActualApplicationResults input, List<Fields> theFields)
        {
            string FU = className + "setFertilizerApplications ";
            int updates = 0, recs = 0;

            // Sources are matched by exact, case-sensitive name. Every source whose name matches
            // is kept, so two sources sharing a name are both processed.
            List<FertilizerSources> theSources = new List<FertilizerSources>();
            foreach (string name in input.SourceNames)
            {
                theSources.AddRange(SnapPlus.GetData.Data.getFertilizerSources(Guid.Empty, input.CropYear)
                    .FindAll(f => f.fertilizerName.Equals(name)));
            }

            // For this call the argument order is crop year, then source ID, then season code. The
            // lime call takes source ID before crop year.
            List<FertilizerApps> farmApps = new List<FertilizerApps>();
            foreach (FertilizerSources item in theSources)
            { //item is a nutrient
                if ((input.Seasons & SetSeasons.Fall) != SetSeasons.None)
                {
                    List<FertilizerApps> fall = SnapPlus.GetData.Data.getFertilizerApps(Guid.Empty, input.CropYear, item.ID, 0); //fall
                    // Keeps applications with a positive planned Rate on a selected field. The
                    // non-short-circuit & still runs the field search when Rate is 0, with the
                    // same result as &&.
                    fall = fall.FindAll(f => f.Rate > 0 & theFields.FindIndex((s) => s.ID.Equals(f.fieldID)) >= 0);
                    farmApps.AddRange(fall);
                }
                if ((input.Seasons & SetSeasons.Winter) != SetSeasons.None)
                {
                    List<FertilizerApps> winter = SnapPlus.GetData.Data.getFertilizerApps(Guid.Empty, input.CropYear, item.ID, 1); //winter
                    winter = winter.FindAll(f => f.Rate > 0 & theFields.FindIndex((s) => s.ID.Equals(f.fieldID)) >= 0);
                    farmApps.AddRange(winter);
                }
                if ((input.Seasons & SetSeasons.Spring) != SetSeasons.None)
                {
                    List<FertilizerApps> spring = SnapPlus.GetData.Data.getFertilizerApps(Guid.Empty, input.CropYear, item.ID, 2); //spring
                    spring = spring.FindAll(f => f.Rate > 0 & theFields.FindIndex((s) => s.ID.Equals(f.fieldID)) >= 0);
                    farmApps.AddRange(spring);
                }
                if ((input.Seasons & SetSeasons.Summer) != SetSeasons.None)
                {
                    List<FertilizerApps> summer = SnapPlus.GetData.Data.getFertilizerApps(Guid.Empty, input.CropYear, item.ID, 3); //summer
                    summer = summer.FindAll(f => f.Rate > 0 & theFields.FindIndex((s) => s.ID.Equals(f.fieldID)) >= 0);
                    farmApps.AddRange(summer);
                }
            }
            //get dry spreader planned sizes
            List<NutrientDailyLog> rsSpreaders = SnapPlus.GetData.Data.getDailyLogs(Guid.Empty).FindAll(f => f.sourceType.StartsWith("Dry")).OrderByDescending(o => o.SpreaderVolume).ToList<NutrientDailyLog>();
            //get liquid spreader planned sizes
            List<NutrientDailyLog> liqSpreaders = SnapPlus.GetData.Data.getDailyLogs(Guid.Empty).FindAll(f => f.sourceType.StartsWith("Liq")).OrderByDescending(o => o.SpreaderVolume).ToList<NutrientDailyLog>();
            //get all dry spreader sources
            List<SpreaderSources> allRSSpreaders = SnapPlus.GetData.Data.getSpreaderSources(Guid.Empty, input.CropYear).FindAll(f => f.StorageUnits.ToLower().Contains("lb") || f.StorageUnits.ToLower().Contains("ton")).OrderByDescending(o => o.StorageSize).ToList<SpreaderSources>();
            //get all liquid spreader sources
            List<SpreaderSources> allLiqSpreaders = SnapPlus.GetData.Data.getSpreaderSources(Guid.Empty, input.CropYear).FindAll(f => f.StorageUnits.ToLower().Contains("gal")).OrderByDescending(o => o.StorageSize).ToList<SpreaderSources>();

            // The fallback sizes apply only when no existing daily log and no spreader source of
            // the matching kind exists. Each list is sorted descending, so element 0 is the
            // largest size found. Existing daily log volumes take priority over spreader source
            // storage sizes. Dry fertilizer is applied in lb, so its fallback is the dry
            // fertilizer spreader's default capacity of 10,000 lb.
            double drySpreaderSize = 10000.0, liqSpreaderSize = 5000.0;
            // An existing daily log's volume beats a spreader source's storage size. The "Dry" and
            // "Liq" prefixes match the "Dry" and "Liquid" source types this method writes, so
            // entries it created earlier feed later runs.
            if (rsSpreaders.Count > 0) drySpreaderSize = rsSpreaders[0].SpreaderVolume;
            else if (allRSSpreaders.Count > 0) drySpreaderSize = allRSSpreaders[0].StorageSize;
            if (liqSpreaders.Count > 0) liqSpreaderSize = liqSpreaders[0].SpreaderVolume;
            else if (allLiqSpreaders.Count > 0) liqSpreaderSize = allLiqSpreaders[0].StorageSize;

            // An application can appear more than once when its source was listed twice; the
            // second pass finds IsActual already true and adds no further flag count.
            foreach(FertilizerApps app in farmApps)
            { //app is a nutrient
                // Only a real change counts; applications that were already actual are set again
                // but not counted.
                if(app.IsActual == false) { updates++; marked++; }
                app.IsActual = true;

                // An existing xref with a non-empty ID means a daily log was already created for
                // this planned application, so a rerun adds no second entry.
                NutrientDailyLogXref xr = SnapPlus.GetData.Data.getDailyLogXrefByAppID(app.farmID, app.ID);
                if (input.CopyToDailyLog && (xr == null || xr.ID.Equals(Guid.Empty)))
                { //add nutrient daily log for this nutrient application
                    Fields fi = theFields.Find((s) => s.ID.Equals(app.fieldID));
                    FertilizerSources so = theSources.Find((s) => s.ID.Equals(app.sourceID));

                    // A missing field or source skips the daily log, but the application stays
                    // marked actual.
                    if (fi != null && so != null)
                    { //good to go add the NutrientDailyLog
                        NutrientDailyLog ndl = new NutrientDailyLog();
                        ndl.farmID = app.farmID;
                        ndl.fieldID = app.fieldID;
                        ndl.fieldName = fi.Name;
                        ndl.sourceID = so.ID;
                        ndl.sourceName = so.fertilizerName;
                        ndl.plannedAppID = app.ID;

                        ndl.CropYear = app.CropYear;
                        ndl.Season = app.Season;
                        ndl.SeasonCode = app.SeasonCode;

                        // Farmed acres fill the log's field acres. They also fill the
                        // application's AppliedAcres when that is not positive.
                        double farmedacres = SnapPlus.GetData.Data.getFarmedAcres(fi);
                        ndl.fieldAcres = farmedacres;
                        if (app.AppliedAcres <= 0) app.AppliedAcres = farmedacres;
                        // These fallbacks change the application record itself, and only on the
                        // daily log path. For example, an AppliedRate of 0 with a planned Rate of
                        // 150 becomes 150 on both the application and the log.
                        if (app.AppliedRate <= 0) app.AppliedRate = app.Rate;
                        ndl.AcresApplied = app.AppliedAcres;
                        ndl.Rate = app.AppliedRate;

                        // Each season gets a fixed nominal date in the crop year, fall in the fall
                        // before, as getCropYear reads a date back. Any code outside 0–3 leaves
                        // AppDate unset.
                        if (ndl.SeasonCode == 0) ndl.AppDate = (app.CropYear - 1).ToString() + "-10-15";
                        if (ndl.SeasonCode == 1) ndl.AppDate = app.CropYear.ToString() + "-02-01";
                        if (ndl.SeasonCode == 2) ndl.AppDate = app.CropYear.ToString() + "-05-01";
                        if (ndl.SeasonCode == 3) ndl.AppDate = app.CropYear.ToString() + "-07-15";

                        // Fixed values mark the entry as created by this import rather than
                        // entered by hand.
                        ndl.DriverName = "";
                        // The soil condition text is taken at index 1 so it agrees with
                        // ConditionsCode 1.
                        ndl.SoilConditions = SnapPlus.Utility.Lists.Data.DailyLogSoilConditionsStr[1];
                        ndl.ConditionsCode = 1;
                        ndl.Weather = "Import";
                        // The spread method dictionary is keyed by the application's incorporation
                        // code. An unknown code falls back to key 0, but IncorpCode still keeps
                        // the original code.
                        if (SnapPlus.Utility.Lists.Data.DailyLogSpreadMethodStr.ContainsKey(app.Incorp)) ndl.Application = SnapPlus.Utility.Lists.Data.DailyLogSpreadMethodStr[app.Incorp];
                        else ndl.Application = SnapPlus.Utility.Lists.Data.DailyLogSpreadMethodStr[0];
                        ndl.IncorpCode = app.Incorp;
                        ndl.Notes = "set IsActual";
                        // The source class is chosen by index per source kind: 1 here, 2 for lime,
                        // 0 for manure and 3 for grazing.
                        ndl.sourceClass = SnapPlus.Utility.Lists.Data.DailyLogClassesStr[1];

                        ndl.SpreaderVolume = 0;
                        // The solid flag decides both the spreader size and the source type text,
                        // which the prefix filters above read back.
                        if (so.IsSolid)
                        {
                            ndl.SpreaderVolume = drySpreaderSize;
                            ndl.sourceType = "Dry";
                        }
                        else
                        {
                            ndl.SpreaderVolume = liqSpreaderSize;
                            ndl.sourceType = "Liquid";
                        }
                        // Loads are the total applied divided by the spreader size. For example, a
                        // total of 20,000 lb with a 10,000 lb dry spreader gives 2.0 loads. The
                        // divisor is never zero with the 10000.0 and 5000.0 fallbacks, but a stored
                        // SpreaderVolume or StorageSize of 0 would make this double division yield
                        // infinity instead of throwing.
                        ndl.NumberOfLoads = app.TotalApplied / ndl.SpreaderVolume;

                        // The log must be added before the xref is built, since the xref takes the
                        // log's ID.
                        SnapPlus.UpdateData.Data.AddToList(ndl, false);

                        //add the daily log Xref
                        xr = new NutrientDailyLogXref();
                        // The xref ties the new log, through dailyLogID, to the planned
                        // application, through nutrientAppID; the lookup by app ID above finds it
                        // on later runs.
                        xr.CropYear = ndl.CropYear;
                        xr.dailyLogID = ndl.ID;
                        // Local time in 24-hour, sortable text form.
                        xr.ImportDate = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                        xr.IsActual = true;
                        xr.nutrientAppID = app.ID;
                        xr.Season = app.Season;
                        xr.TotalApplied = app.TotalApplied;
                        // Records the Windows account running the program, in its domain-qualified
                        // form.
                        xr.UserName = WindowsIdentity.GetCurrent().Name;

                        SnapPlus.UpdateData.Data.AddToList(xr, false);

                        // Counts only the daily log entries actually added, not the applications
                        // that skipped the daily log branch.
                        recs++;
                    }
                }
            }
            // Each helper saves its own work, so a failure in a later helper leaves this one's
            // changes already passed to Save.
            SnapPlus.DataAccess.Data.Save(false);

            // Same sum as the fertilizer and manure helpers, checked case by case: flag changes
            // plus new log entries.
            return updates + recs;
        }

        /// <summary>
        /// Follows the fertilizer helper, but with lime sources, a single dry spreader size and
        /// fixed spread and class values.
        /// </summary>
        private int setLimeApplications(TSetActualApplicationResults input, List<Fields> theFields)
        {
            string FU = className + "setLimeApplications ";
            int updates = 0, recs = 0;

            List<LimeSources> theSources = new List<LimeSources>();
            foreach (string name in input.SourceNames)
            {
                // Lime sources are matched by exact limeName; as with fertilizer, a name listed
                // twice adds its sources twice.
                theSources.AddRange(SnapPlus.GetData.Data.getLimeSources(Guid.Empty, input.CropYear)
                    .FindAll(f => f.limeName.Equals(name)));
            }

            List<LimeApps> farmApps = new List<LimeApps>();
            foreach (LimeSources item in theSources)
            { //item is a lime
                if ((input.Seasons & SetSeasons.Fall) != SetSeasons.None)
                {
                    // Here the source ID comes before the crop year, unlike getFertilizerApps and
                    // getNutrientApps.
                    List<LimeApps> fall = SnapPlus.GetData.Data.getLimeApps(Guid.Empty, item.ID, input.CropYear, 0); //fall
                    fall = fall.FindAll(f => f.Rate > 0 & theFields.FindIndex((s) => s.ID.Equals(f.fieldID)) >= 0);
                    farmApps.AddRange(fall);
                }
                if ((input.Seasons & SetSeasons.Winter) != SetSeasons.None)
                {
                    List<LimeApps> winter = SnapPlus.GetData.Data.getLimeApps(Guid.Empty, item.ID, input.CropYear, 1); //winter
                    winter = winter.FindAll(f => f.Rate > 0 & theFields.FindIndex((s) => s.ID.Equals(f.fieldID)) >= 0);
                    farmApps.AddRange(winter);
                }
                if ((input.Seasons & SetSeasons.Spring) != SetSeasons.None)
                {
                    List<LimeApps> spring = SnapPlus.GetData.Data.getLimeApps(Guid.Empty, item.ID, input.CropYear, 2); //spring
                    spring = spring.FindAll(f => f.Rate > 0 & theFields.FindIndex((s) => s.ID.Equals(f.fieldID)) >= 0);
                    farmApps.AddRange(spring);
                }
                if ((input.Seasons & SetSeasons.Summer) != SetSeasons.None)
                {
                    List<LimeApps> summer = SnapPlus.GetData.Data.getLimeApps(Guid.Empty, item.ID, input.CropYear, 3); //summer
                    summer = summer.FindAll(f => f.Rate > 0 & theFields.FindIndex((s) => s.ID.Equals(f.fieldID)) >= 0);
                    farmApps.AddRange(summer);
                }
            }
            //get dry spreader planned sizes
            List<NutrientDailyLog> rsSpreaders = SnapPlus.GetData.Data.getDailyLogs(Guid.Empty).FindAll(f => f.sourceType.StartsWith("NI")).OrderByDescending(o => o.SpreaderVolume).ToList<NutrientDailyLog>();
            //get all dry spreader sources
            List<SpreaderSources> allRSSpreaders = SnapPlus.GetData.Data.getSpreaderSources(Guid.Empty, input.CropYear).FindAll(f => f.StorageUnits.ToLower().Contains("lb") || f.StorageUnits.ToLower().Contains("ton")).OrderByDescending(o => o.StorageSize).ToList<SpreaderSources>();

            // Used only when no log with an "NI" source type and no lb or ton spreader source
            // exists. Those logs are the ones this method writes, since their source type starts
            // with "NI ".
            double drySpreaderSize = 5.0;
            if (rsSpreaders.Count > 0) drySpreaderSize = rsSpreaders[0].SpreaderVolume;
            else if (allRSSpreaders.Count > 0) drySpreaderSize = allRSSpreaders[0].StorageSize;

            foreach (LimeApps app in farmApps)
            { //app is a lime application
                // Counts into both the local total and the shared marked counter, as in the other
                // helpers.
                if (app.IsActual == false) { updates++; marked++; }
                app.IsActual = true;

                NutrientDailyLogXref xr = SnapPlus.GetData.Data.getDailyLogXrefByAppID(app.farmID, app.ID);
                if (input.CopyToDailyLog && (xr == null || xr.ID.Equals(Guid.Empty)))
                { //add nutrient daily log for this nutrient application
                    Fields fi = theFields.Find((s) => s.ID.Equals(app.fieldID));
                    LimeSources so = theSources.Find((s) => s.ID.Equals(app.sourceID));

                    // Without both the field and the source, no log is written, but IsActual has
                    // already been set.
                    if (fi != null && so != null)
                    { //good to go add the NutrientDailyLog
                        NutrientDailyLog ndl = new NutrientDailyLog();
                        ndl.farmID = app.farmID;
                        ndl.fieldID = app.fieldID;
                        ndl.fieldName = fi.Name;
                        ndl.sourceID = so.ID;
                        ndl.sourceName = so.limeName;
                        ndl.plannedAppID = app.ID;

                        ndl.CropYear = app.CropYear;
                        ndl.Season = app.Season;
                        ndl.SeasonCode = app.SeasonCode;

                        double farmedacres = SnapPlus.GetData.Data.getFarmedAcres(fi);
                        ndl.fieldAcres = farmedacres;
                        if (app.AppliedAcres <= 0) app.AppliedAcres = farmedacres;
                        if (app.AppliedRate <= 0) app.AppliedRate = app.Rate;
                        ndl.AcresApplied = app.AppliedAcres;
                        ndl.Rate = app.AppliedRate;

                        if (ndl.SeasonCode == 0) ndl.AppDate = (app.CropYear - 1).ToString() + "-10-15";
                        if (ndl.SeasonCode == 1) ndl.AppDate = app.CropYear.ToString() + "-02-01";
                        if (ndl.SeasonCode == 2) ndl.AppDate = app.CropYear.ToString() + "-05-01";
                        if (ndl.SeasonCode == 3) ndl.AppDate = app.CropYear.ToString() + "-07-15";

                        ndl.DriverName = "";
                        ndl.SoilConditions = SnapPlus.Utility.Lists.Data.DailyLogSoilConditionsStr[1];
                        ndl.ConditionsCode = 1;
                        ndl.Weather = "Import";
                        // Lime ignores the application's incorporation code: the spread method is
                        // always key 0, and IncorpCode is 0.
                        ndl.Application = SnapPlus.Utility.Lists.Data.DailyLogSpreadMethodStr[0];
                        ndl.IncorpCode = 0;
                        ndl.Notes = "set IsActual";
                        // Index 2 is the class used for every lime entry.
                        ndl.sourceClass = SnapPlus.Utility.Lists.Data.DailyLogClassesStr[2];

                        ndl.SpreaderVolume = 0;
                        // Stores the source's NI value after an "NI " prefix, which the size
                        // lookup above filters on.
                        ndl.sourceType = "NI " + so.NI.ToString();
                        ndl.SpreaderVolume = drySpreaderSize;
                        // Loads use the single dry size. For example, a TotalApplied of 20 with a
                        // size of 5.0 gives 4 loads.
                        ndl.NumberOfLoads = app.TotalApplied / ndl.SpreaderVolume;

                        SnapPlus.UpdateData.Data.AddToList(ndl, false);

                        //add the daily log Xref
                        xr = new NutrientDailyLogXref();
                        xr.CropYear = ndl.CropYear;
                        xr.dailyLogID = ndl.ID;
                        xr.ImportDate = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                        xr.IsActual = true;
                        xr.nutrientAppID = app.ID;
                        xr.Season = app.Season;
                        xr.TotalApplied = app.TotalApplied;
                        xr.UserName = WindowsIdentity.GetCurrent().Name;

                        SnapPlus.UpdateData.Data.AddToList(xr, false);

                        recs++;
                    }
                }
            }
            // Lime changes are saved here, before the manure helper runs.
            SnapPlus.DataAccess.Data.Save(false);

            return updates + recs;
        }

        /// <summary>
        /// Follows the fertilizer helper, with a grazing season, grazing and biosolid handling, and
        /// source types copied from the manure source.
        /// </summary>
        private int setManureApplications(TSetActualApplicationResults input, List<Fields> theFields)
        {
            string FU = className + "setManureApplications ";
            int updates = 0, recs = 0;

            List<NutrientSources> theSources = new List<NutrientSources>();
            foreach (string name in input.SourceNames)
            {
                // Unlike the other helpers, a name already matched is skipped, so a repeated name
                // does not add its sources twice.
                if (theSources.Find((s) => s.nutrientName.Equals(name)) == null)
                    theSources.AddRange(SnapPlus.GetData.Data.getNutrientSources(Guid.Empty, input.CropYear)
                        .FindAll(f => f.nutrientName.Equals(name)));
            }

            List<NutrientApps> farmApps = new List<NutrientApps>();
            foreach (NutrientSources item in theSources)
            { //item is a nutrient
                // Season code 4 is fetched only here. Such applications have no nominal date, so
                // their AppDate stays unset.
                if ((input.Seasons & SetSeasons.Grazing) != SetSeasons.None)
                {
                    List<NutrientApps> graze = SnapPlus.GetData.Data.getNutrientApps(Guid.Empty, input.CropYear, item.ID, 4); //grazing
                    graze = graze.FindAll(f => f.Rate > 0 & theFields.FindIndex((s) => s.ID.Equals(f.fieldID)) >= 0);
                    farmApps.AddRange(graze);
                }
                if ((input.Seasons & SetSeasons.Fall) != SetSeasons.None)
                {
                    List<NutrientApps> fall = SnapPlus.GetData.Data.getNutrientApps(Guid.Empty, input.CropYear, item.ID, 0); //fall
                    fall = fall.FindAll(f => f.Rate > 0 & theFields.FindIndex((s) => s.ID.Equals(f.fieldID)) >= 0);
                    farmApps.AddRange(fall);
                }
                if ((input.Seasons & SetSeasons.Winter) != SetSeasons.None)
                {
                    List<NutrientApps> winter = SnapPlus.GetData.Data.getNutrientApps(Guid.Empty, input.CropYear, item.ID, 1); //winter
                    winter = winter.FindAll(f => f.Rate > 0 & theFields.FindIndex((s) => s.ID.Equals(f.fieldID)) >= 0);
                    farmApps.AddRange(winter);
                }
                if ((input.Seasons & SetSeasons.Spring) != SetSeasons.None)
                {
                    List<NutrientApps> spring = SnapPlus.GetData.Data.getNutrientApps(Guid.Empty, input.CropYear, item.ID, 2); //spring
                    spring = spring.FindAll(f => f.Rate > 0 & theFields.FindIndex((s) => s.ID.Equals(f.fieldID)) >= 0);
                    farmApps.AddRange(spring);
                }
                if ((input.Seasons & SetSeasons.Summer) != SetSeasons.None)
                {
                    List<NutrientApps> summer = SnapPlus.GetData.Data.getNutrientApps(Guid.Empty, input.CropYear, item.ID, 3); //summer
                    summer = summer.FindAll(f => f.Rate > 0 & theFields.FindIndex((s) => s.ID.Equals(f.fieldID)) >= 0);
                    farmApps.AddRange(summer);
                }
            }
            //get dry manure spreader planned sizes
            List<NutrientDailyLog> rsSpreaders = SnapPlus.GetData.Data.getDailyLogs(Guid.Empty).FindAll(f => f.sourceType.Contains("solid") || f.sourceType.Contains("grazing")).OrderByDescending(o => o.SpreaderVolume).ToList<NutrientDailyLog>();
            //get liquid manure spreader planned sizes
            List<NutrientDailyLog> liqSpreaders = SnapPlus.GetData.Data.getDailyLogs(Guid.Empty).FindAll(f => f.sourceType.ToLower().Contains("liquid") || f.sourceType.ToLower().Contains("slurry") || f.sourceType.ToLower().Contains("nh4-n")).OrderByDescending(o => o.SpreaderVolume).ToList<NutrientDailyLog>();
            //get all dry spreader sources
            List<SpreaderSources> allRSSpreaders = SnapPlus.GetData.Data.getSpreaderSources(Guid.Empty, input.CropYear).FindAll(f => f.StorageUnits.ToLower().Contains("lb") || f.StorageUnits.ToLower().Contains("ton")).OrderByDescending(o => o.StorageSize).ToList<SpreaderSources>();
            //get all liquid spreader sources
            List<SpreaderSources> allLiqSpreaders = SnapPlus.GetData.Data.getSpreaderSources(Guid.Empty, input.CropYear).FindAll(f => f.StorageUnits.ToLower().Contains("gal")).OrderByDescending(o => o.StorageSize).ToList<SpreaderSources>();

            // Existing daily logs take priority over spreader sources. The dry log match on
            // "solid" or "grazing" is case-sensitive, while the liquid match lowercases first.
            // Grazing logs carry a volume of 1, so they can win only when no larger dry volume
            // exists.
            double drySpreaderSize = 5.0, liqSpreaderSize = 5000.0;
            if (rsSpreaders.Count > 0) drySpreaderSize = rsSpreaders[0].SpreaderVolume;
            else if (allRSSpreaders.Count > 0) drySpreaderSize = allRSSpreaders[0].StorageSize;
            if (liqSpreaders.Count > 0) liqSpreaderSize = liqSpreaders[0].SpreaderVolume;
            else if (allLiqSpreaders.Count > 0) liqSpreaderSize = allLiqSpreaders[0].StorageSize;

            foreach (NutrientApps app in farmApps)
            { //app is a nutrient
                if (app.IsActual == false) { updates++; marked++; }
                app.IsActual = true;

                // A prior xref blocks a new daily log here just as it does for fertilizer and
                // lime.
                NutrientDailyLogXref xr = SnapPlus.GetData.Data.getDailyLogXrefByAppID(app.farmID, app.ID);
                if (input.CopyToDailyLog && (xr == null || xr.ID.Equals(Guid.Empty)))
                { //add nutrient daily log for this nutrient application
                    Fields fi = theFields.Find((s) => s.ID.Equals(app.fieldID));
                    NutrientSources so = theSources.Find((s) => s.ID.Equals(app.sourceID));

                    // A missing source ends this iteration, but the application has already been
                    // marked and counted.
                    if (so == null) continue;
                    // Checked before the biosolid test so the class and spreader size below can be
                    // chosen.
                    bool isGraze = so.nutrientType.ToLower().Contains("grazing");

                    // Sources in the biosolid group are marked actual but never get a daily log
                    // entry or xref.
                    if (fi != null && SnapPlus.GetLookup.Data.isBiosolidGroup(so.nutrientType) == false)
                    { //good to go add the NutrientDailyLog
                        NutrientDailyLog ndl = new NutrientDailyLog();
                        ndl.farmID = app.farmID;
                        ndl.fieldID = app.fieldID;
                        ndl.fieldName = fi.Name;
                        ndl.sourceID = so.ID;
                        ndl.sourceName = so.nutrientName;
                        ndl.plannedAppID = app.ID;

                        ndl.CropYear = app.CropYear;
                        ndl.Season = app.Season;
                        ndl.SeasonCode = app.SeasonCode;

                        double farmedacres = SnapPlus.GetData.Data.getFarmedAcres(fi);
                        ndl.fieldAcres = farmedacres;
                        // When AppliedAcres is not positive it takes the field's Acres, while
                        // fieldAcres still holds the farmed acres.
                        if (app.AppliedAcres <= 0) app.AppliedAcres = fi.Acres;
                        if (app.AppliedRate <= 0) app.AppliedRate = app.Rate;
                        ndl.AcresApplied = app.AppliedAcres;
                        ndl.Rate = app.AppliedRate;

                        if (ndl.SeasonCode == 0) ndl.AppDate = (app.CropYear - 1).ToString() + "-10-15";
                        if (ndl.SeasonCode == 1) ndl.AppDate = app.CropYear.ToString() + "-02-01";
                        if (ndl.SeasonCode == 2) ndl.AppDate = app.CropYear.ToString() + "-05-01";
                        if (ndl.SeasonCode == 3) ndl.AppDate = app.CropYear.ToString() + "-07-15";

                        ndl.DriverName = "";
                        ndl.SoilConditions = SnapPlus.Utility.Lists.Data.DailyLogSoilConditionsStr[1];
                        ndl.ConditionsCode = 1;
                        ndl.Weather = "Import";
                        if (SnapPlus.Utility.Lists.Data.DailyLogSpreadMethodStr.ContainsKey(app.Incorp)) ndl.Application = SnapPlus.Utility.Lists.Data.DailyLogSpreadMethodStr[app.Incorp];
                        else ndl.Application = SnapPlus.Utility.Lists.Data.DailyLogSpreadMethodStr[0];
                        ndl.IncorpCode = app.Incorp;
                        ndl.Notes = "set IsActual";
                        // The source type is copied straight from the manure source, which is the
                        // text the size filters above match on later runs.
                        ndl.sourceType = so.nutrientType;

                        // Grazing entries skip the spreader sizes entirely.
                        if (isGraze)
                        {
                            ndl.sourceClass = SnapPlus.Utility.Lists.Data.DailyLogClassesStr[3];
                            // A volume of 1 makes NumberOfLoads equal TotalApplied. For example, a
                            // TotalApplied of 12 gives 12 loads.
                            ndl.SpreaderVolume = 1;
                        }
                        else
                        {
                            ndl.sourceClass = SnapPlus.Utility.Lists.Data.DailyLogClassesStr[0];
                            // Non-grazing manure uses the dry or liquid size according to the
                            // source's solid flag.
                            if (so.IsSolid)
                            {
                                ndl.SpreaderVolume = drySpreaderSize;
                            }
                            else
                            {
                                ndl.SpreaderVolume = liqSpreaderSize;
                            }
                        }
                        // For example, 25,000 applied with a liquid size of 5000.0 gives 5 loads.
                        ndl.NumberOfLoads = app.TotalApplied / ndl.SpreaderVolume;

                        SnapPlus.UpdateData.Data.AddToList(ndl, false);

                        //add the daily log Xref
                        xr = new NutrientDailyLogXref();
                        xr.CropYear = ndl.CropYear;
                        xr.dailyLogID = ndl.ID;
                        xr.ImportDate = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                        xr.IsActual = true;
                        xr.nutrientAppID = app.ID;
                        xr.Season = app.Season;
                        xr.TotalApplied = app.TotalApplied;
                        xr.UserName = WindowsIdentity.GetCurrent().Name;

                        SnapPlus.UpdateData.Data.AddToList(xr, false);

                        recs++;
                    }
                }
            }
            // Manure changes are saved here, before SetIsActualApplication's final SaveToDatabase
            // call.
            SnapPlus.DataAccess.Data.Save(false);

            // Biosolid and sourceless applications add to updates when newly marked, but never to
            // recs.
            return updates + recs;
        }
    }
}

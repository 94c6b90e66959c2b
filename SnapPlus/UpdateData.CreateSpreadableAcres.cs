/*
 * This code removes records that point at fields which no longer exist, then repairs application
 * and daily-log records whose acres, rate or acres code is missing. CreateFieldSpreadableAcres
 * deletes orphaned model results, crop-year rows, applications and FieldSpreadableAcres rows,
 * saves, calls UpdateNoManureAcres for each field, and logs a warning summary.
 * RepairFieldSpreadableAcres(string) runs that cleanup first, then recalculates daily logs and
 * nutrient, fertilizer, lime and rotation applications. The per-field overload removes
 * out-of-range and duplicate season rows and returns the rows that remain. The counters
 * saDuplicates, saOrphans, saAdded, modelOrphans and appsOrphans are class fields, not locals, and
 * are zeroed at the start of each cleanup run.
 */
using BasicDAL;
using SnapPlus.Abstract;
using SnapPlus.DejaDAL;
using SnapPlus.Logging;
using SnapPlus.Utility;
using static SnapPlus.Utility.Parsers;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;

namespace SnapPlus
{
    /// <summary>
    /// A Singleton Access class for all SNAP Data tables
    /// </summary>
    public partial class UpdateData : AbstractSnapPlus
    {
        /// <summary>
        /// Creates the Field SpreadableAcres table records.
        /// </summary>
        /// <param name="module">The module calling this method.</param>
        public int CreateFieldSpreadableAcres(string module)
        {
            // The caller's name is wrapped so that log entries show both this method and the
            // module that called it.
            module = "CreateFieldSpreadableAcres(" + module + ")";
            string table = "FieldSpreadableAcres";
            int cropYear = SnapPlus.Utility.Parsers.Data.getCropYear();
            bool IsCFO = GetData.Data.getCurrentFarm().IsCafo;

            // These counters are fields rather than locals, so they are reset here to make each
            // run's summary count only its own work.
            saDuplicates = 0;
            saOrphans = 0;
            saAdded = 0;
            modelOrphans = 0;
            appsOrphans = 0;

            // Returns -1 before anything is deleted when data access is not active, so callers can
            // tell this case apart from a count.
            if (!DataAccess.Data.IsActive)
                return -1;

            // The timer covers the whole cleanup, and its elapsed time is added to the warning log
            // entry.
            Stopwatch timer = new Stopwatch();
            timer.Start();

            // delete Rotation Model results for orphan fields

            List<ModelResultsCompliance> mrc = DataAccess.Data.ModelResultsComplianceList.FindAll(s => { return s.cropYear < 1981 || DataAccess.Data.FieldsList.Find((Fields f) => { return f.ID.Equals(s.fieldID); }) == null; });
            // A model-results row counts as an orphan when its crop year is before 1981 or no
            // field has its fieldID. The field lookup is a linear Find for each row. For example,
            // three rows for a deleted field plus one row from 1975 add 4 to modelOrphans.
            modelOrphans +=  mrc.Count;
            if (mrc.Count > 0)
                DataAccess.Data.Delete(mrc);
            List<ModelResultsLR> lr = DataAccess.Data.ModelResultsLRList.FindAll(s => { return s.cropYear < 1981 || DataAccess.Data.FieldsList.Find((Fields f) => { return f.ID.Equals(s.fieldID); }) == null; });
            modelOrphans += lr.Count;
            if (lr.Count > 0)
                DataAccess.Data.Delete(lr);
            List<ModelResultsNM> nm = DataAccess.Data.ModelResultsNMList.FindAll(s => { return s.cropYear < 1981 || DataAccess.Data.FieldsList.Find((Fields f) => { return f.ID.Equals(s.fieldID); }) == null; });
            modelOrphans += nm.Count;
            if (nm.Count > 0)
                DataAccess.Data.Delete(nm);
            List<ModelResultsPI> pi = DataAccess.Data.ModelResultsPIList.FindAll(s => { return s.cropYear < 1981 || DataAccess.Data.FieldsList.Find((Fields f) => { return f.ID.Equals(s.fieldID); }) == null; });
            modelOrphans += pi.Count;
            if (pi.Count > 0)
                DataAccess.Data.Delete(pi);
            List<ModelResultsR2> r2 = DataAccess.Data.ModelResultsR2List.FindAll(s => { return s.cropYear < 1981 || DataAccess.Data.FieldsList.Find((Fields f) => { return f.ID.Equals(s.fieldID); }) == null; });
            modelOrphans += r2.Count;
            if (r2.Count > 0)
                DataAccess.Data.Delete(r2);
            List<ModelResultsR2PTrade> r2p = DataAccess.Data.ModelResultsR2PTradeList.FindAll(s => { return s.cropYear < 1981 || DataAccess.Data.FieldsList.Find((Fields f) => { return f.ID.Equals(s.fieldID); }) == null; });
            modelOrphans += r2p.Count;
            if (r2p.Count > 0)
                DataAccess.Data.Delete(r2p);
            // CropYears rows use the same test, but on the CropYear property, and they are removed
            // through RemoveData rather than DataAccess.Delete. They still count toward
            // modelOrphans.
            List<CropYears> cy = DataAccess.Data.CropYearsList.FindAll(s => { return s.CropYear < 1981 || DataAccess.Data.FieldsList.Find((Fields f) => { return f.ID.Equals(s.fieldID); }) == null; });
            modelOrphans += cy.Count;
            if (cy.Count > 0)
                RemoveData.Data.DeleteFromList(cy);

            // Delete Orphan Applications
            List<NutrientApps> aps = DataAccess.Data.NutrientAppsList.FindAll(delegate(NutrientApps s)
            {
                // Applications are orphans only when their field is missing. Unlike model results,
                // no crop-year cutoff applies here.
                return DataAccess.Data.FieldsList.Find(delegate(Fields f)
                { return f.ID.Equals(s.fieldID); }) == null;
            });
            // appsOrphans adds up nutrient, fertilizer and lime orphans into one total.
            appsOrphans += aps.Count;
            if (aps.Count > 0)
                RemoveData.Data.DeleteFromList(aps);
            List<FertilizerApps> fps = DataAccess.Data.FertilizerAppsList.FindAll(delegate (FertilizerApps s)
             {
                 return DataAccess.Data.FieldsList.Find(delegate(Fields f)
                 { return f.ID.Equals(s.fieldID); }) == null;
             });
            appsOrphans += fps.Count;
            if (fps.Count > 0)
                RemoveData.Data.DeleteFromList(fps);
            List<LimeApps> lps = DataAccess.Data.LimeAppsList.FindAll(delegate (LimeApps s)
             {
                 return DataAccess.Data.FieldsList.Find(delegate(Fields f)
                 { return f.ID.Equals(s.fieldID); }) == null;
             });
            appsOrphans += lps.Count;
            if (lps.Count > 0)
                RemoveData.Data.DeleteFromList(lps);

            // delete FieldSpreadableAcres records for orphan fields

            List<FieldSpreadableAcres> orphaned = DataAccess.Data.FieldSpreadableAcresList.FindAll(s =>
            { return DataAccess.Data.FieldsList.Find((Fields f) => f.ID.Equals(s.fieldID)) == null; });
            
            // saOrphans is assigned, not added to, because this is the only place it is counted in
            // this method.
            saOrphans = orphaned.Count;
            if (orphaned.Count > 0)
                DataAccess.Data.Delete(orphaned);

            // Deletions are saved before the per-field pass, and only when something was removed.
            if (modelOrphans > 0 || appsOrphans > 0 || saOrphans > 0)
                DataAccess.Data.Save(false);

            List<FieldSpreadableAcres> nfsas = new List<FieldSpreadableAcres>();
            foreach (Fields field in DataAccess.Data.FieldsList)
            {
                // UpdateNoManureAcres runs for every field that is left after the orphan cleanup.
                UpdateNoManureAcres(field, false);
            }

            Data.SaveToDatabase(typeof(FieldSpreadableAcres));

            timer.Stop();
            string message = "";
            // The message is built from pieces and then patched. With saOrphans=2 and
            // saDuplicates=1 it reads "2 orphan 1 duplicate records deleted…", and the Replace
            // turns that into "2 orphan and 1 duplicate records…". With a single orphan it becomes
            // "1 orphan record deleted…".
            if (saDuplicates > 0 || saOrphans > 0)
            {
                if (saOrphans > 0)
                    message = saOrphans.ToString() + " orphan ";
                if (saDuplicates > 0)
                    message += saDuplicates.ToString() + " duplicate ";
                message += "records deleted from " + table + ". \r\n";
                if (saOrphans > 0 && saDuplicates > 0)
                    message = message.Replace("orphan ", "orphan and ");
                else if (saOrphans + saDuplicates == 1)
                    message = message.Replace("records ", "record ");
            }
            if (saAdded > 0)
            {
                message += saAdded.ToString() + " missing records added to " + table + ". \r\n";
                // Replace works on the whole message so far, but the text "missing records "
                // appears only in this segment.
                if (saAdded == 1)
                    message = message.Replace("missing records ", "missing record ");
            }
            if (modelOrphans > 0)
            {
                message += modelOrphans.ToString() + " model results orphan records deleted. \r\n";
                if (modelOrphans == 1)
                    message = message.Replace("model results orphan records ", "model results orphan record ");
            }
            if (appsOrphans > 0)
            {
                message += appsOrphans.ToString() + " application orphan records deleted.\r\n";
                if (appsOrphans == 1)
                    message = message.Replace("application orphan records ", "application orphan record ");
            }

            // The expected size is 12 rows per field, so 5 fields give 60. Any other count adds a
            // line to the warning.
            int expectedRecords = 12 * DataAccess.Data.FieldsList.Count;
            if (DataAccess.Data.FieldSpreadableAcresList.Count != expectedRecords)
            {
                if (!DataAccess.Data.FieldSpreadableAcresList.Count.Equals(12 * DataAccess.Data.FieldsList.Count))
                    message += DataAccess.Data.FieldSpreadableAcresList.Count.ToString() + " records in " + table + " when there should be " + expectedRecords.ToString() + ".";
            }

            // A log entry is written only when at least one segment was added, at Warning level
            // and followed by the elapsed time.
            if (!string.IsNullOrWhiteSpace(message.Trim()))
            {
                string elapsed = DateTimeUtil.getElapsedTimeStr(timer);
                Syslog.Log.WriteEntry(message + "\r\n\r\n" + elapsed, module, Syslog.Log.Warning);
            }

            // This final save runs whether or not anything was reported.
            DataAccess.Data.Save(false);

            return nfsas.Count;
        }

        /// <summary>
        /// Checks all the fields for proper Field Spreadable Acres records.
        /// </summary>
        /// <param name="moduleName">Module that calls this method.</param>
        public int RepairFieldSpreadableAcres(string moduleName)
        {
            // This text is passed as the module argument, so the cleanup's log lines carry this
            // method's name and the caller's.
            string table = "DAL::UpdateData UpdateFieldSpreadableAcres(" + moduleName + ")";

            // service the CreateFieldSpreadableAcre method to handle duplicates and orphans
            int count = CreateFieldSpreadableAcres(table);
            // The farm is read once, and its IsCafo flag later chooses which acreage a nutrient
            // application receives.
            Farms farm = GetData.Data.getCurrentFarm();
            double percent;

            // No AppliedAcres  Recheck Nutrient Daily Log
            
            foreach (NutrientDailyLog log in DataAccess.Data.NutrientDailyLogList.FindAll(delegate(NutrientDailyLog x)
            { return x.AcresApplied < 0.1 || x.AcresCode.Equals(-1) || x.Rate < 0.1; }))
            {
                // Logs are selected when applied acres or rate is below 0.1 or AcresCode is -1. A
                // field whose ID equals Guid.Empty is treated as not found.
                Fields field = GetData.Data.getFieldByID(log.farmID, log.fieldID);

                // With no field, the log and its cross-reference are both deleted from the
                // database.
                if (field.ID.Equals(System.Guid.Empty))
                {
                    NutrientDailyLogXref xref = DataAccess.Data.NutrientDailyLogXrefList.Find(delegate(NutrientDailyLogXref x) { return x.dailyLogID.Equals(log.ID); });
                    DeleteFromDatabase(xref, true);
                    DeleteFromDatabase(log, true);
                }
                else
                {
                    // Source types are 0 by default, 1 fertilizer, 2 grazing, 3 lime and 4
                    // biosolid. The prefix tests run before the biosolid lookup, so they take
                    // precedence.
                    int sourceType = 0;
                    if (log.sourceClass.StartsWith("Fert")) { sourceType = 1; }
                    else if (log.sourceClass.StartsWith("Graz")) { sourceType = 2; }
                    else if (log.sourceClass.StartsWith("Lime")) { sourceType = 3; }
                    else if (GetData.Data.getIsBiosolid(log.sourceType)) { sourceType = 4; }
                    NutrientDailyLogXref xref = DataAccess.Data.NutrientDailyLogXrefList.Find(delegate(NutrientDailyLogXref x) { return x.dailyLogID.Equals(log.ID); });
                    // Here isCFO means only that a cross-reference exists for this log, not the
                    // farm's CAFO flag.
                    bool isCFO = xref != null;
                    // percent is passed by ref, so it is reset to 100 before each call.
                    // getAcresCode may overwrite it, and the result then sets PercentOfField and
                    // scales Rate.
                    percent = 100.0;
                    log.AcresCode = GetData.Data.getAcresCode(field, sourceType, log.AcresCode, isCFO, log.AcresApplied, ref percent);
                    log.PercentOfField = percent;
                    if (xref != null)
                    {
                        // Source types 0, 2 and 4 are matched in NutrientApps, type 1 in
                        // FertilizerApps and type 3 in LimeApps. All three use the
                        // cross-reference's nutrientAppID.
                        if (!sourceType.Equals(1) && !sourceType.Equals(3))
                        {
                            NutrientApps app = DataAccess.Data.NutrientAppsList.Find(delegate(NutrientApps x) { return x.ID.Equals(xref.nutrientAppID); });
                            if (app != null)
                            {
                                log.plannedAppID = app.ID;
                                app.AcresCode = log.AcresCode;
                                app.TotalApplied = xref.TotalApplied;
                                app.AppliedAcres = log.AcresApplied;
                                app.AppliedRate = log.Rate;
                                // AppliedRate keeps the log's rate, while Rate is scaled to the
                                // whole field. For example, a log rate of 10 at 50 percent gives a
                                // Rate of 5.
                                app.Rate = log.Rate * (percent/100.0);
                            }
                            else
                                log.plannedAppID = System.Guid.Empty;
                        } 
                        else if (sourceType.Equals(1))
                        {
                            FertilizerApps app = DataAccess.Data.FertilizerAppsList.Find(delegate(FertilizerApps x) { return x.ID.Equals(xref.nutrientAppID); });
                            if (app != null)
                            {
                                log.plannedAppID = app.ID;
                                app.AcresCode = log.AcresCode;
                                app.TotalApplied = xref.TotalApplied;
                                app.AppliedAcres = log.AcresApplied;
                                app.AppliedRate = log.Rate;
                                app.Rate = log.Rate * (percent / 100.0);
                            }
                            else
                                log.plannedAppID = System.Guid.Empty;
                        }
                        else if (sourceType.Equals(3))
                        {
                            LimeApps app = DataAccess.Data.LimeAppsList.Find(delegate(LimeApps x) { return x.ID.Equals(xref.nutrientAppID); });
                            if (app != null)
                            {
                                log.plannedAppID = app.ID;
                                app.AcresCode = log.AcresCode;
                                app.TotalApplied = xref.TotalApplied;
                                app.AppliedAcres = log.AcresApplied;
                                app.AppliedRate = log.Rate;
                                app.Rate = log.Rate * (percent / 100.0);
                            }
                            else
                                log.plannedAppID = System.Guid.Empty;
                        }
                    }
                }
            }

            // Daily-log and linked-application changes are saved before the application passes
            // below read the same lists.
            Data.SaveToDatabase(false);

            // Recheck Nutrient Applications
            foreach (NutrientApps app in DataAccess.Data.NutrientAppsList.FindAll(delegate(NutrientApps x)
            { return x.AppliedAcres < 0.1 || x.AppliedRate < 0.02 || x.Rate < 0.02 || x.TotalApplied < 0.1 || x.AcresCode.Equals(-1); }))
            {
                // The loop runs over a FindAll copy, so deleting an application does not disturb
                // the iteration. Only rows with AcresCode -1 or applied acres below 0.1 are
                // rewritten; rows that are low only in rate or total are left as they are.
                Fields field = GetData.Data.getFieldByID(app.farmID, app.fieldID);
                
                if (field.ID.Equals(System.Guid.Empty))
                {
                    DeleteFromDatabase(app, false);
                }
                else if (app.AcresCode.Equals(-1) || app.AppliedAcres < 0.1)
                {
                    double farmed = GetData.Data.getFarmedAcres(field);
                    // Code 2 keeps its code and takes the spreadable acres. Any other code becomes
                    // 10, and its acres come from season 1 spreadable acres, from field acres code
                    // 16 on a CAFO farm, or otherwise from code 21.
                    if (app.AcresCode == 2)
                    {
                        double spreadable = GetData.Data.getSpreadableAcres(app);
                        app.AppliedAcres = (spreadable);
                    }
                    else
                    {
                        app.AcresCode = 10;
                        if (app.SeasonCode.Equals(1))
                        {
                            double spreadable = GetData.Data.getSpreadableAcres(app);
                            app.AppliedAcres = (spreadable);
                        }
                        else if (farm.IsCafo)
                        {
                            app.AppliedAcres = GetData.Data.getFieldAcres(field, 16).Acres;
                        }
                        else
                        {
                            app.AppliedAcres = GetData.Data.getFieldAcres(field, 21).Acres;
                        }
                    }
                    // The rate fallback fills AppliedRate from Rate when it is not positive. For
                    // example, AppliedRate 0, Rate 5 and 20 acres give AppliedRate 5 and
                    // TotalApplied 100.
                    if (app.AppliedRate <= 0)
                        app.AppliedRate = app.Rate;
                    if (app.AppliedRate > 0)
                        app.TotalApplied = app.AppliedAcres * app.AppliedRate;
                    else if (app.Rate > 0)
                        app.TotalApplied = app.AppliedAcres * app.Rate;
                    else if (app.TotalApplied > 0 && app.AppliedAcres > 0)
                        app.AppliedRate = app.TotalApplied / app.AppliedAcres;
                    // A farmed area near zero would make the division below meaningless, so the
                    // application is treated as covering the whole field.
                    if (farmed < 0.001)
                    {
                        app.PercentOfField = 100.0;
                        app.Rate = app.AppliedRate;
                    } 
                    else
                    {
                        // percent here is a fraction, not a percentage. Applying to 20 of 40
                        // farmed acres gives 0.5, so Rate is AppliedRate × 0.5 and PercentOfField
                        // is 50.
                        percent = app.AppliedAcres / farmed;
                        app.Rate = app.AppliedRate * percent;
                        app.PercentOfField = percent * 100.0;
                    }
                    // TotalApplied is always recomputed last from the final acres and applied
                    // rate, replacing any earlier value.
                    app.TotalApplied = app.AppliedAcres * app.AppliedRate;
                }
                else if (app.AppliedAcres < 0.1)
                {
                    double spreadable = GetData.Data.getSpreadableAcres(app);
                    double farmedAcres = GetData.Data.getFarmedAcres(app.fieldID);
                }
            }

            // Now check Fertilizer Applications
            foreach (FertilizerApps app in DataAccess.Data.FertilizerAppsList.FindAll(delegate(FertilizerApps x)
            { return x.AppliedAcres < 0.1 || x.AppliedRate < 0.02 || x.Rate < 0.02 || x.TotalApplied < 0.1 || x.AcresCode.Equals(-1); }))
            {
                // Fertilizer records are rewritten only when AcresCode is -1. They are then reset
                // to code 0 and cover the whole farmed area of the field.
                Fields field = GetData.Data.getFieldByID(app.farmID, app.fieldID);
                if (field.ID.Equals(System.Guid.Empty))
                {
                    DeleteFromDatabase(app, false);
                }
                else if (app.AcresCode.Equals(-1))
                {
                    double farmed = GetData.Data.getFarmedAcres(field);

                    if (app.AcresCode == 2)
                    {
                        double spreadable = GetData.Data.getWinterManureAcres(app.fieldID);
                        if (Math.Abs(farmed - spreadable) < 0.1)
                        {
                            continue;
                        }
                    }
                    // A whole-field application means PercentOfField is 100 and Rate equals
                    // AppliedRate, for example 40 acres at 3 gives a total of 120.
                    app.AcresCode = 0;
                    app.AppliedAcres = farmed;
                    if (app.AppliedRate <= 0)
                        app.AppliedRate = app.Rate;
                    if (app.AppliedRate > 0)
                        app.TotalApplied = app.AppliedAcres * app.AppliedRate;
                    else if (app.Rate > 0)
                        app.TotalApplied = app.AppliedAcres * app.Rate;
                    else if (app.TotalApplied > 0 && app.AppliedAcres > 0)
                        app.AppliedRate = app.TotalApplied / app.AppliedAcres;
                    app.PercentOfField = 100.0;
                    app.Rate = app.AppliedRate;
                    app.TotalApplied = app.AppliedAcres * app.AppliedRate;
                }
            }

            // Now recheck Lime Applications
            foreach (LimeApps app in DataAccess.Data.LimeAppsList.FindAll(delegate(LimeApps x)
            { return x.AppliedAcres < 0.1 || x.AppliedRate < 0.1 || x.Rate < 0.1 || x.TotalApplied < 0.1 || x.AcresCode.Equals(-1); }))
            {
                // Lime uses a 0.1 threshold for both rates, where nutrient and fertilizer
                // applications use 0.02. Otherwise the repair matches the fertilizer pass.
                Fields field = GetData.Data.getFieldByID(app.farmID, app.fieldID);
                
                if (field.ID.Equals(System.Guid.Empty))
                {
                    DeleteFromDatabase(app, false);
                }
                else if (app.AcresCode.Equals(-1))
                {
                    // Lime is reset to code 0 over the field's farmed acres and given the same
                    // whole-field rate and total.
                    app.AcresCode = 0;
                    app.AppliedAcres = (GetData.Data.getFarmedAcres(field));
                    if (app.AppliedRate <= 0)
                        app.AppliedRate = app.Rate;
                    if (app.AppliedRate > 0)
                        app.TotalApplied = app.AppliedAcres * app.AppliedRate;
                    else if (app.Rate > 0)
                        app.TotalApplied = app.AppliedAcres * app.Rate;
                    else if (app.TotalApplied > 0 && app.AppliedAcres > 0)
                        app.AppliedRate = app.TotalApplied / app.AppliedAcres;
                    app.PercentOfField = 100.0;
                    app.Rate = app.AppliedRate;
                    app.TotalApplied = app.AppliedAcres * app.AppliedRate;
                }
            }

            // Rotation applications with AcresCode -1 get code 10 when their source class matches
            // getSourceClass(0), ignoring case, and code 0 otherwise.
            List<RotationApps> rotApps = DataAccess.Data.RotationAppsList.FindAll(delegate(RotationApps x) { return x.AcresCode.Equals(-1); });
            string gm = SnapPlus.Utility.Lists.Data.getSourceClass(0);
            foreach (RotationApps rotApp in rotApps)
            {
                if (rotApp.SourceClass.Equals(gm, StringComparison.OrdinalIgnoreCase))
                {
                    rotApp.AcresCode = 10;
                } else
                {
                    rotApp.AcresCode = 0;
                }
            }
            // One save stores all the nutrient, fertilizer, lime and rotation changes.
            DataAccess.Data.Save(false);


            // Returns the value from CreateFieldSpreadableAcres. None of the repairs in this
            // method change it.
            return count;
        }

        /// <summary>
        /// Repairs all necessary data problems with a field.
        /// </summary>
        /// <param name="field"></param>
        /// <returns></returns>
        public List<FieldSpreadableAcres> RepairFieldSpreadableAcres(Fields field)
        {
            // The module text includes the field name, so warnings can be traced to a single
            // field.
            string module = "RepairFieldSpreadableAcres(" + field.Name + ")";
            
            // Ordering the FieldSpreadableAcres table needed for the below algorithms 
            List<FieldSpreadableAcres> fsas = DataAccess.Data.FieldSpreadableAcresList.FindAll((FieldSpreadableAcres f) => f.fieldID.Equals(field.ID)).OrderByDescending(o => o.cropYear).ThenBy(o => o.SeasonCode).ToList();

            //remove invalid season codes
            
            List<FieldSpreadableAcres> invalid = fsas.FindAll(f => f.SeasonCode < 9 || f.SeasonCode > 21);
            // Season codes outside 9–21 are removed from both the working list and the data store,
            // and saved at once.
            if (invalid.Count > 0)
            {
                foreach (FieldSpreadableAcres i in invalid)
                    fsas.Remove(i);
                Syslog.Log.WriteEntry(invalid.Count.ToString() + " out-of-range FieldSpreadableAcres season codes removed.", module, Syslog.Log.Warning);
                DataAccess.Data.Delete(invalid);
                DataAccess.Data.Save(false);
            }

            // Deleting duplicate Seasons in the FieldSpreadableAcres table 
            List<FieldSpreadableAcres> fieldSpreadableAcresToDelete = new List<FieldSpreadableAcres>();
            // For each season 9–21, rows are ordered newest crop year first and only the first one
            // is kept. OrderByDescending is stable, so among rows with the same crop year the
            // earlier one in the list is kept.
            for (int j = 9; j <= 21; j++)
            {
                List<FieldSpreadableAcres> temp = fsas.FindAll(f => f.SeasonCode.Equals(j)).OrderByDescending(o => o.cropYear).ToList();
                for (int i = 1; i < temp.Count; i++)
                {
                    fsas.Remove(temp[i]);
                    fieldSpreadableAcresToDelete.Add(temp[i]);
                }
            }
            // The warning is logged only when duplicates were found. The following save runs
            // either way.
            if (fieldSpreadableAcresToDelete.Count > 0)
            {
                Syslog.Log.WriteEntry(fieldSpreadableAcresToDelete.Count.ToString() + " duplicate FieldSpreadableAcres season codes removed.", module, Syslog.Log.Warning);
                DataAccess.Data.Delete(fieldSpreadableAcresToDelete);
            }

            DataAccess.Data.Save(false);

            // The result holds at most one row for each season code 9–21, sorted by crop year
            // descending and then by season.
            return fsas;
        }

        /// <summary>
        /// Builds an unlocked row for the current crop year and adds it through AddToList. Seasons
        /// 14 and 17 start at 0 acres; every other season takes the field's acres.
        /// </summary>
        private FieldSpreadableAcres AddNewSpreadable(Fields field, int seasoncode)
        {
            int cropYear = SnapPlus.Utility.Parsers.Data.getCropYear();
            FieldSpreadableAcres nsa = new FieldSpreadableAcres();
            nsa.farmID = field.farmID;
            nsa.fieldID = field.ID;
            nsa.cropYear = cropYear;
            nsa.SeasonCode = seasoncode;
            nsa.IsLocked = false;
            if (seasoncode.Equals(14) || seasoncode.Equals(17))
                nsa.Acres = 0.0;
            else
                nsa.Acres = field.Acres;
            AddToList(nsa, false);
            return nsa;
        }
    }
}

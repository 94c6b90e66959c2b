/*
 * Repairs nutrient daily-log records and the cross-reference (xref) rows that tie each log to a
 * planned nutrient, fertilizer or lime application, working on the lists held by DataAccess.Data
 * and then calling Save for the affected types. RepairDailyLog fills in blank source class and
 * type by following the xref to an application and then matching the source name against the name
 * lists, and back-fills zero rates. RepairDailyLogXref deletes xrefs whose log or application
 * cannot be found, and RepairDailyLogXrefIsActive marks linked applications as actual.
 * RepairDailyLogAcres resets each current-farm log's spreadable acres and hands each linked xref
 * to the four-argument RepairDailyLogXref overload. That overload re-derives percent of field,
 * rate and total applied and copies them onto the application and xref.
 */
using System;
using System.Data;
using System.Collections.Generic;
using System.Linq;
using SnapPlus.Abstract;
using SnapPlus.DejaDAL;
using static SnapPlus.Logging.Syslog;
using SnapPlus.Utility;

namespace SnapPlus.DataClasses.DatabaseMaint
    {
    public partial class RepairDatabase : AbstractSnapPlus
        {
        #region Public Methods

        /// <summary>
        /// Returns the number of incomplete logs that the name-based pass matched to a source
        /// record. Logs filled in only from their xref are not counted. On an exception it logs a
        /// warning and returns the count reached so far; in that case the Save calls are skipped,
        /// but edits already made to list objects remain in memory.
        /// </summary>
        public int RepairDailyLog()
            {
            int updated = 0;

            try
                {
                // Only logs with a blank sourceClass or sourceType enter the main loop. Logs that
                // already have both are touched only by the rate pass further down.
                List<NutrientDailyLog> logs = DataAccess.Data.NutrientDailyLogList.FindAll(delegate (NutrientDailyLog x)
                {
                    return
                            string.IsNullOrWhiteSpace(x.sourceClass)
                        ||  string.IsNullOrWhiteSpace(x.sourceType);
                });

                foreach (NutrientDailyLog log in logs)
                    {
                    // Only the first xref whose dailyLogID matches is used. xref stays null when
                    // none exists, which also decides later whether plannedAppID is filled in.
                    NutrientDailyLogXref xref = DataAccess.Data.NutrientDailyLogXrefList.Find(delegate(NutrientDailyLogXref x) { return x.dailyLogID.Equals(log.ID); });

                    if (xref is not null)
                        {
                        // The xref's nutrientAppID is tried against nutrient, then fertilizer,
                        // then lime applications, and the first hit wins. For a nutrient
                        // application the source fields are copied only when its sourceID exists
                        // in NutrientSourcesList. sourceType is left for the name pass below to
                        // set.
                        NutrientApps nApp = DataAccess.Data.NutrientAppsList.Find(delegate(NutrientApps x) { return x.ID.Equals(xref.nutrientAppID); });
    
                        if (nApp is not null)
                            {
                            if (DataAccess.Data.NutrientSourcesList.Find(delegate (NutrientSources x) { return x.ID.Equals(nApp.sourceID); }) is not null)
                                {
                                log.sourceID = nApp.sourceID;
                                log.sourceName = nApp.sourceName;
                                // Nutrient applications map to the Solid daily-log class. The
                                // class string is taken from DailyLogClassesStr, indexed by the
                                // enum value.
                                log.sourceClass = Lists.Data.DailyLogClassesStr[(int)Enums.DailyLogSourceClass.Solid];
                                }                            
                            }
                        else
                            {
                            FertilizerApps fApp = DataAccess.Data.FertilizerAppsList.Find(delegate(FertilizerApps x) { return x.ID.Equals(xref.nutrientAppID); });
                            if (fApp is not null)
                                {
                                log.sourceID = fApp.sourceID;
                                log.sourceName = fApp.sourceName;
                                // Fertilizer applications always get the Liquid class, even when
                                // the product is solid. The solid/liquid distinction is carried
                                // only in sourceType, set just below from IsSolid.
                                log.sourceClass = Lists.Data.DailyLogClassesStr[(int)Enums.DailyLogSourceClass.Liquid];

                                if (fApp.IsSolid)
                                    log.sourceType = "Solid";
                                else
                                    log.sourceType = "Liquid";
                                }
                            else
                                {
                                LimeApps lApp = DataAccess.Data.LimeAppsList.Find(delegate(LimeApps x) { return x.ID.Equals(xref.nutrientAppID); });
                                if (lApp is not null)
                                    {
                                    log.sourceID = lApp.sourceID;
                                    log.sourceName = lApp.sourceName;
                                    log.sourceClass = Lists.Data.DailyLogClassesStr[(int)Enums.DailyLogSourceClass.Limeing];
                                    // The "N0" format gives the NI value with no decimal places,
                                    // using current-culture grouping. For example, NI 65.4 yields
                                    // "NI-65".
                                    log.sourceType = "NI-" + lApp.NI.ToString("N0");
                                    }
                                }
                            }
                        }

                    // These three name lookups are case-insensitive and use sourceName, which may
                    // just have been set from the application above. When more than one list
                    // matches, the branch order below gives priority to nutrient, then fertilizer,
                    // then lime.
                    NutrientNames nutName = DataAccess.Data.NutrientNamesList.Find(delegate(NutrientNames x) { return x.Name.Equals(log.sourceName, StringComparison.OrdinalIgnoreCase); });
                    FertilizerNames fertName = DataAccess.Data.FertilizerNamesList.Find(delegate(FertilizerNames x) { return x.Name.Equals(log.sourceName, StringComparison.OrdinalIgnoreCase); });
                    LimeNames limeName = DataAccess.Data.LimeNamesList.Find(delegate(LimeNames x) { return x.Name.Equals(log.sourceName, StringComparison.OrdinalIgnoreCase); });

                    // Rate is back-filled as total spread volume over acres. For example, volume
                    // 3000 × 4 loads / 20 acres = 600. The AcresApplied > 0 guard avoids dividing
                    // by zero.
                    if (log.Rate <= 0.0 && log.AcresApplied > 0.0)
                        log.Rate = log.SpreaderVolume * log.NumberOfLoads / log.AcresApplied;

                    // The class and type are set from the name match even if no source record is
                    // found below. Such a log is then no longer blank, but it does not add to
                    // updated.
                    if (nutName is not null)
                        {
                        log.sourceType = nutName.NutrientType;
                        log.sourceClass = Lists.Data.DailyLogClassesStr[(int)Enums.DailyLogSourceClass.Solid];
                        // The source lookup here matches name and crop year exactly
                        // (case-sensitive), unlike the case-insensitive name lookup above. Failing
                        // that, it falls back to the log's current sourceID.
                        NutrientSources nutSource = DataAccess.Data.NutrientSourcesList.Find(delegate (NutrientSources x) { return x.nutrientName.Equals(log.sourceName) && x.CropYear.Equals(log.CropYear); });

                        if (nutSource is null)
                            // We didn't find it by name, so try by guid.
                            nutSource = DataAccess.Data.NutrientSourcesList.Find(delegate (NutrientSources x) { return x.ID.Equals(log.sourceID); });

                        if (nutSource is not null)
                            {
                            // updated counts a log only once a concrete source record has been
                            // found.
                            updated += 1;

                            // Only the nutrient branch copies the xref's application ID into
                            // plannedAppID.
                            if (xref is not null)
                                log.plannedAppID = xref.nutrientAppID;

                            log.sourceID = nutSource.ID;
                            log.sourceName = nutSource.nutrientName;
                            log.sourceType = nutSource.nutrientType;

                            // The class is refined from the source's nutrientType. A key in the
                            // grazing groups gives Grazing, a key in the biosolid groups gives
                            // Biosolid, and anything else gives Solid.
                            if (Lists.Data.ManureGrazingGroups.ContainsKey(log.sourceType))
                                log.sourceClass = Lists.Data.DailyLogClassesStr[(int)Enums.DailyLogSourceClass.Grazing];
                            else if (Lists.Data.ManureBiosolidGroups.ContainsKey(log.sourceType))
                                log.sourceClass = Lists.Data.DailyLogClassesStr[(int)Enums.DailyLogSourceClass.Biosolid];
                            else
                                log.sourceClass = Lists.Data.DailyLogClassesStr[(int)Enums.DailyLogSourceClass.Solid];
                            }
                        }
                    else if (fertName is not null)
                        {
                        // These provisional values stand when no fertilizer source is found. When
                        // one is found, sourceType is replaced by the source's own IsSolid result.
                        log.sourceType = "Solid";
                        log.sourceClass = Lists.Data.DailyLogClassesStr[(int)Enums.DailyLogSourceClass.Liquid];
                        FertilizerSources fertSource = DataAccess.Data.FertilizerSourcesList.Find(delegate (FertilizerSources x) { return x.fertilizerName.Equals(log.sourceName) && x.CropYear.Equals(log.CropYear); });

                        if (fertSource is null)
                            // We didn't find it by name, so try by guid.
                            fertSource = DataAccess.Data.FertilizerSourcesList.Find(delegate (FertilizerSources x) { return x.ID.Equals(log.sourceID); });

                        if (fertSource is not null)
                            {
                            updated += 1;

                            log.sourceID = fertSource.ID;
                            log.sourceName = fertSource.fertilizerName;

                            if (fertSource.IsSolid)
                                {
                                log.sourceType = "Solid";
                                }
                            else
                                {
                                log.sourceType = "Liquid";
                                }
                            }
                        }
                    else if (limeName is not null)
                        {
                        // "NI-65" is the provisional type when no lime source is found. A found
                        // source overwrites it with its own NI value.
                        log.sourceType = "NI-65";
                        log.sourceClass = Lists.Data.DailyLogClassesStr[(int)Enums.DailyLogSourceClass.Limeing];
                        LimeSources limeSource = DataAccess.Data.LimeSourcesList.Find(delegate (LimeSources x) { return x.limeName.Equals(log.sourceName) && x.CropYear.Equals(log.CropYear); });

                        if (limeSource is null)
                            // We didn't find it by name, so try by guid.
                            limeSource = DataAccess.Data.LimeSourcesList.Find(delegate (LimeSources x) { return x.ID.Equals(log.sourceID); });

                        if (limeSource is not null)
                            {
                            updated += 1;

                            log.sourceID = limeSource.ID;
                            log.sourceName = limeSource.limeName;
                            log.sourceType = "NI-" + limeSource.NI.ToString("N0");
                            }
                        }
                    }

                // This second pass covers every log, not only those repaired above. It uses the
                // same volume × loads / acres formula, so a log with Rate 0 and 10 acres, 2000
                // volume and 5 loads becomes 1000.
                List<NutrientDailyLog> logs2 = DataAccess.Data.NutrientDailyLogList.FindAll(delegate (NutrientDailyLog x)
                {
                    return x.Rate <= 0.0 && x.AcresApplied > 0.0;
                });

                foreach (NutrientDailyLog log in logs2)
                    log.Rate = log.SpreaderVolume * log.NumberOfLoads / log.AcresApplied;

                // Both log and xref lists are saved once, after all edits, rather than per record.
                DataAccess.Data.Save(typeof(NutrientDailyLog), false);
                DataAccess.Data.Save(typeof(NutrientDailyLogXref), false);
                }
            catch (Exception ex)
                {
                // Errors are logged at Warning level here. The other repair methods in this class
                // use Error level and return -1.
                Log.WriteEntry(ex.Message, "DatabaseMaint::RepairDatabase RepairDailyLog()", Log.Warning);
                }

            return updated;
            }

        /// <summary>
        /// Returns the number of xrefs deleted, 0 when DataAccess is not active, or -1 if an
        /// exception occurs.
        /// </summary>
        public int RepairDailyLogXref()
            {
            string callInfo = "DatabaseMaint::RepairDatabase RepairDailyLogXref()";

            int counter = 0;

            if (!DataAccess.Data.IsActive)
                return counter;

            try
                {
                // Each xref is resolved back to its log by dailyLogID.
                foreach (NutrientDailyLogXref xref in GetData.Data.getDailyLogXrefs())
                    {
                    NutrientDailyLog log = DataAccess.Data.NutrientDailyLogList.Find(delegate (NutrientDailyLog Item)
                    {
                        return Item.ID.Equals(xref.dailyLogID);
                    });

                    // An xref whose log no longer exists is deleted at once and the loop moves to
                    // the next xref.
                    if (log is null)
                        {
                        DataAccess.Data.Delete(xref);
                        counter += 1;
                        continue;
                        }
                    else
                        {
                        // All three application kinds are queried with the same farmID and
                        // nutrientAppID. The xref survives if any of them returns an object with a
                        // non-empty ID. Only when all three are null or empty does it fall through
                        // to the delete.
                        NutrientApps app = GetData.Data.getNutrientApp(xref.farmID, xref.nutrientAppID);
                        FertilizerApps app2 = GetData.Data.getFertilizerApp(xref.farmID, xref.nutrientAppID);
                        LimeApps app3 = GetData.Data.getLimeApps(xref.farmID, xref.nutrientAppID);

                        if (app is not null)
                            if (!app.ID.Equals(Guid.Empty))
                                continue;

                        if (app2 is not null)
                            if (!app2.ID.Equals(Guid.Empty))
                                continue;

                        if (app3 is not null)
                            if (!app3.ID.Equals(Guid.Empty))
                                continue;

                        DataAccess.Data.Delete(xref);
                        counter += 1;
                        }
                    }

                // Saving and the info message happen only when at least one xref was deleted.
                if (counter > 0)
                    {
                    DataAccess.Data.Save(typeof(NutrientDailyLog), false);
                    DataAccess.Data.Save(typeof(NutrientDailyLogXref), false);

                    string msg = "Removed " + counter + " orphaned records.";
                    // Gives "Removed 1 orphaned record." for a single deletion.
                    if (counter == 1)
                        msg = msg.Replace("records", "record");

                    WriteToSysLog(msg, callInfo, Log.Info);
                    }
                }
            catch (Exception ex)
                {
                WriteToSysLog(ex.Message, callInfo, Log.Error);
                counter = -1;
                }

            return counter;
            }

        /// <summary>
        /// Sets IsActual on every nutrient, fertilizer and lime application reached from an xref
        /// whose log exists. Returns the number of applications flagged, 0 when DataAccess is
        /// inactive, or -1 on error. One xref can add up to 3 if all three lookups return an
        /// object.
        /// </summary>
        public int RepairDailyLogXrefIsActive()
            {
            string callInfo = "DatabaseMaint::RepairDatabase RepairDailyLogXrefIsActive()";

            int counter = 0;

            if (!DataAccess.Data.IsActive)
                return counter;
            
            try
                {
                foreach (NutrientDailyLogXref xref in GetData.Data.getDailyLogXrefs())
                    {
                    NutrientDailyLog log = DataAccess.Data.NutrientDailyLogList.Find(delegate (NutrientDailyLog Item)
                    {
                        return Item.ID.Equals(xref.dailyLogID);
                    });

                    if (log is not null)
                        {
                        // Unlike RepairDailyLogXref, there is no Guid.Empty check here. Any
                        // non-null object returned is flagged and counted.
                        NutrientApps app = GetData.Data.getNutrientApp(xref.farmID, xref.nutrientAppID);

                        if (app is not null)
                            {
                            app.IsActual = true;
                            counter += 1;
                            }

                        FertilizerApps fertilizerApp = GetData.Data.getFertilizerApp(xref.farmID, xref.nutrientAppID);

                        if (fertilizerApp is not null)
                            {
                            fertilizerApp.IsActual = true;
                            counter += 1;
                            }

                        LimeApps limeApp = GetData.Data.getLimeApps(xref.farmID, xref.nutrientAppID);

                        if (limeApp is not null)
                            {
                            limeApp.IsActual = true;
                            counter += 1;
                            }
                        }                    
                    }

                // All three application types are saved together whenever any flag was set.
                if (counter > 0)
                    {
                    DataAccess.Data.Save(typeof(NutrientApps), false);
                    DataAccess.Data.Save(typeof(FertilizerApps), false);
                    DataAccess.Data.Save(typeof(LimeApps), false);

                    string msg = "Updated IsActive for " + counter + " applications.";
                    if (counter == 1)
                        msg = msg.Replace("records", "record");

                    WriteToSysLog(msg, callInfo, Log.Info);
                    }
                }
            catch (Exception ex)
                {
                WriteToSysLog(ex.Message, callInfo, Log.Error);
                counter = -1;
                }

            return counter;
            }

        /// <summary>
        /// Applies to spring logs whose incorporation is anything other than None and whose
        /// soil-conditions text starts with "dry" and ends with "clay", ignoring case. Each match
        /// is rewritten to the DryClay entry of DailyLogSoilConditionsStr.
        /// </summary>
        public int RepairDailyLogSoilConditions()
            {
            int counter = 0;

            string clayValue = Lists.Data.DailyLogSoilConditionsStr[(int)Enums.DailyLogSoilConditions.DryClay];
            // Where is lazy, so the filter runs when ToList is called. ToList builds the full list
            // of matches before any SoilConditions value is overwritten.
            var clayLogs = DataAccess.Data.NutrientDailyLogList.Where(f => f.SeasonCode.Equals((int)Enums.DailyLogSeasons.Spring)
                                                        && !f.IncorpCode.Equals((int)Enums.DailyLogIncorporations.None)
                                                        && f.SoilConditions.StartsWith("dry", StringComparison.OrdinalIgnoreCase)
                                                        && f.SoilConditions.EndsWith("clay", StringComparison.OrdinalIgnoreCase));

            // Now update the SoilConditions to drysoilclay
            clayLogs.ToList().ForEach(cc =>
            {
                cc.SoilConditions = clayValue;
            });

            // The log list is saved even when no log matched.
            DataAccess.Data.Save(typeof(NutrientDailyLog), false);

            return counter;
            }

        /// <summary>
        /// Works only on the current farm's logs. For each log it resets spreadable acres from the
        /// field, updates the linked xref's TotalApplied, and then runs the four-argument
        /// RepairDailyLogXref. The overload's return value is not used.
        /// </summary>
        public int RepairDailyLogAcres()
            {
            int counter = 0;

            Guid farmID = GetData.Data.getCurrentFarm().ID;

            List<NutrientDailyLog> list = GetData.Data.getDailyLogs(farmID);

            // Now update the spreadable acres to match the field currently.
            for (int i = 0; i < list.Count; i++)
                {
                NutrientDailyLog log = list[i];
                Fields field = GetData.Data.getFieldByID(log.farmID, log.fieldID);
                // log is passed by ref, so getDefaultSpreadableAcres may change the log values
                // used below, such as AcresApplied.
                GetData.Data.getDefaultSpreadableAcres(field, ref log);

                NutrientDailyLogXref xref = GetData.Data.getDailyLogXrefByLogID(field.farmID, log.ID);
                if (xref is not null)
                    {
                    if (!xref.ID.Equals(Guid.Empty))
                        {
                        // TotalApplied is rate × acres, so 600 × 20 acres gives 12000. It is set
                        // before the overload recomputes and compares it.
                        xref.TotalApplied = log.Rate * log.AcresApplied;
                        int src = -1;

                        // The stored class string is mapped back to its integer code. Logs whose
                        // sourceClass is not a key in DailyLogClasses are skipped, so blank or
                        // unknown classes are never repaired here.
                        if (Lists.Data.DailyLogClasses.ContainsKey(log.sourceClass))
                            {
                            src = Lists.Data.DailyLogClasses[log.sourceClass];
                            RepairDailyLogXref(field, log, xref, src);
                            }
                        }
                    }
                }

            // The xrefs are saved first, then the logs, once for the whole farm. Deletions made
            // inside the overload rely on these later saves, except the null-field case, which
            // saves itself.
            DataAccess.Data.Save(typeof(NutrientDailyLogXref), false);
            DataAccess.Data.Save(typeof(NutrientDailyLog), false);

            return counter;
            }

        /// <summary>
        /// Returns true when the xref was deleted or any value changed. A sourceClass outside
        /// Solid, Grazing, Biosolid, Liquid and Limeing matches no branch and leaves the app, xref
        /// and most log values unchanged.
        /// </summary>
        public bool RepairDailyLogXref(Fields field, NutrientDailyLog log, NutrientDailyLogXref xref, int sourceClass)
            {
            string callInfo = "DatabaseMaint::RepairDatabase RepairDailyLogXref()";

            bool update = false;

            // With no field the xref is deleted and saved right away, and the method returns false
            // even though something was removed.
            if (field is null || field.ID.Equals(Guid.Empty))
                {
                // Remove all records linked to this app.
                UpdateData.Data.DeleteFromDatabase(xref, true);
                DataAccess.Data.Save(typeof(NutrientDailyLogXref), false);
                return update;
                }

            // Exactly one of these is loaded, chosen by sourceClass. The calculation block below
            // uses the same class test, so it only ever touches the app that was loaded.
            NutrientApps app_nut = null;
            FertilizerApps app_ferm = null;
            LimeApps app_lime = null;

            if (sourceClass.Equals((int)Enums.DailyLogSourceClass.Solid)
                || sourceClass.Equals((int)Enums.DailyLogSourceClass.Grazing)
                || sourceClass.Equals((int)Enums.DailyLogSourceClass.Biosolid))
                {
                app_nut = GetData.Data.getNutrientApp(field.farmID, xref.nutrientAppID);
                // A missing application or one with an empty ID clears the log's link, deletes the
                // xref and returns true. This path does not save; the caller's Save writes it.
                if (app_nut == null || app_nut.ID.Equals(Guid.Empty))
                    {
                    // We don't have an application for this log, so remove the link to the log and the xref.
                    log.plannedAppID = Guid.Empty;
                    UpdateData.Data.DeleteFromDatabase(xref, true);
                    return true;
                    }

                if (log.plannedAppID != app_nut.ID || app_nut.TotalApplied <= 0.0)
                    update = true;

                // An application with zero or negative TotalApplied is treated as unused. The link
                // is removed the same way as for a missing application.
                if (app_nut.TotalApplied <= 0.0)
                    {
                    // There is no point in keeping this app/log. It did not provide any useful product.
                    UpdateData.Data.DeleteFromDatabase(xref, true);
                    log.plannedAppID = Guid.Empty;

                    return true;
                    }

                if (log.plannedAppID != app_nut.ID)
                    update = true;

                // After these checks the log always points at the application actually found
                // through the xref.
                log.plannedAppID = app_nut.ID;
                }
            else if (sourceClass.Equals((int)Enums.DailyLogSourceClass.Liquid))
                {
                // Liquid-class logs resolve to fertilizer applications. The missing and zero-total
                // checks match the nutrient branch.
                app_ferm = GetData.Data.getFertilizerApp(field.farmID, xref.nutrientAppID);
                if (app_ferm == null || app_ferm.ID.Equals(Guid.Empty))
                    {
                    // We don't have an application for this log, so remove the link to the log and the xref.
                    log.plannedAppID = Guid.Empty;
                    UpdateData.Data.DeleteFromDatabase(xref, true);
                    return true;
                    }

                if (app_ferm.TotalApplied <= 0.0)
                    {
                    // There is no point in keeping this app/log. It did not provide any useful product.
                    UpdateData.Data.DeleteFromDatabase(xref, true);
                    log.plannedAppID = Guid.Empty;

                    return true;
                    }

                if (log.plannedAppID != app_ferm.ID)
                    update = true;

                log.plannedAppID = app_ferm.ID;
                }
            else if (sourceClass.Equals((int)Enums.DailyLogSourceClass.Limeing))
                {
                // Limeing-class logs resolve to lime applications, with the same checks again.
                app_lime = GetData.Data.getLimeApps(field.farmID, xref.nutrientAppID);
                if (app_lime == null || app_lime.ID.Equals(Guid.Empty))
                    {
                    // We don't have an application for this log, so remove the link to the log and the xref.
                    log.plannedAppID = Guid.Empty;
                    UpdateData.Data.DeleteFromDatabase(xref, true);
                    return true;
                    }

                if (app_lime.TotalApplied <= 0.0)
                    {
                    // There is no point in keeping this app/log. It did not provide any useful product.
                    UpdateData.Data.DeleteFromDatabase(xref, true);
                    log.plannedAppID = Guid.Empty;

                    return true;
                    }

                if (log.plannedAppID != app_lime.ID)
                    update = true;

                log.plannedAppID = app_lime.ID;
                }

            try
                {
                /// field acres may be zero. This may seem odd but its because we need to check
                /// the log against the possible spreadable acres for the field from the crop specialities.
                /// As we have a log it has needed to be counted towards the balance, so (for example) if this was a pasture field
                /// and we added a fertilisation event we have to count it against the pasture.
                /// In reality you wont be able to apply to the pasture in these obscure cases.
                if (field.Acres <= 0.0)
                    field.Acres = 0.0;

                Double fieldArea = GetData.Data.getFarmedAcres(field);

                Double cA = 100.0;
                // When the farmed area is zero, the log's PercentOfField is forced to 100
                // directly. It is later compared against cA and overwritten only if something
                // differs.
                if (fieldArea > 0.0)
                    cA = log.AcresApplied / fieldArea * 100;
                else
                    // Set it to 100% just so when its re-calculated the applied rate is correct.
                    log.PercentOfField = 100.0;
                // pA is the total product spread, so 20 acres × 600 = 12000. The log's own figures
                // are taken as the truth.
                Double pA = log.AcresApplied * log.Rate;

                Double spreadableAcres = GetData.Data.getSpreadableAcres(log);

                // This is because someone isn't managing thier specialities.
                if (spreadableAcres <= 0)
                    spreadableAcres = 0;

                // This prevents zero acres from appearing in the chart.
                // It also prevents 'greyed out' food values from showing up in the Daily log food grid.
                Double m = 1.0;
                // m scales the logged rate to the spreadable area. With 20 acres applied on 40
                // spreadable, m = 0.5, so cA = 50% and h = 600 × 0.5 = 300. With no spreadable
                // acres, m stays 1, giving 100% and the logged rate.
                if (spreadableAcres > 0.0)
                    m = log.AcresApplied / spreadableAcres;

                cA = 100.0 * m;
                Double h = log.Rate * m;

                // b and a are the as-applied rate and acres, stored unscaled on the application.
                Double b = log.Rate;
                Double a = log.AcresApplied;

                if (sourceClass.Equals((int)Enums.DailyLogSourceClass.Solid)
                    || sourceClass.Equals((int)Enums.DailyLogSourceClass.Grazing)
                    || sourceClass.Equals((int)Enums.DailyLogSourceClass.Biosolid))
                    {
                    // IsActual is set on every pass, but it is not part of the change test, so it
                    // alone does not make update true. The comparisons use exact double equality,
                    // so any tiny difference rewrites all the values.
                    app_nut.IsActual = true;
                    if (!log.fieldAcres.Equals(spreadableAcres)
                            || !log.PercentOfField.Equals(cA)
                            || !app_nut.Rate.Equals(h)
                            || !app_nut.AppliedRate.Equals(b)
                            || !app_nut.AppliedAcres.Equals(a)
                            || !app_nut.TotalApplied.Equals(pA)
                            || !app_nut.PercentOfField.Equals(cA)
                            || !xref.TotalApplied.Equals(pA)
                            )
                        {
                        update = true;
                        log.fieldAcres = spreadableAcres;
                        log.PercentOfField = cA;
                        app_nut.AppliedAcres = a;
                        app_nut.Rate = h;
                        app_nut.AppliedRate = b;
                        app_nut.TotalApplied = pA;
                        app_nut.PercentOfField = cA;
                        // After the new values are copied, the app is passed by ref to
                        // getDefaultSpreadableAcres, as the log was in RepairDailyLogAcres. The
                        // xref total is then set to match the app.
                        GetData.Data.getDefaultSpreadableAcres(field, ref app_nut);
                        xref.TotalApplied = pA;
                        }
                    }
                else if (sourceClass.Equals((int)Enums.DailyLogSourceClass.Liquid))
                    {
                    // Same comparison and copy as the nutrient branch, applied to the fertilizer
                    // application.
                    app_ferm.IsActual = true;
                    if (!log.fieldAcres.Equals(spreadableAcres)
                            || !log.PercentOfField.Equals(cA)
                            || !app_ferm.Rate.Equals(h)
                            || !app_ferm.AppliedRate.Equals(b)
                            || !app_ferm.AppliedAcres.Equals(a)
                            || !app_ferm.TotalApplied.Equals(pA)
                            || !app_ferm.PercentOfField.Equals(cA)
                            || !xref.TotalApplied.Equals(pA)
                            )
                        {
                        update = true;
                        log.fieldAcres = spreadableAcres;
                        log.PercentOfField = cA;
                        app_ferm.AppliedAcres = a;
                        app_ferm.Rate = h;
                        app_ferm.AppliedRate = b;
                        app_ferm.TotalApplied = pA;
                        app_ferm.PercentOfField = cA;
                        GetData.Data.getDefaultSpreadableAcres(field, ref app_ferm);
                        xref.TotalApplied = pA;
                        }
                    }
                else if (sourceClass.Equals((int)Enums.DailyLogSourceClass.Limeing))
                    {
                    // Same comparison and copy again, applied to the lime application.
                    app_lime.IsActual = true;
                    if (!log.fieldAcres.Equals(spreadableAcres)
                            || !log.PercentOfField.Equals(cA)
                            || !app_lime.Rate.Equals(h)
                            || !app_lime.AppliedRate.Equals(b)
                            || !app_lime.AppliedAcres.Equals(a)
                            || !app_lime.TotalApplied.Equals(pA)
                            || !app_lime.PercentOfField.Equals(cA)
                            || !xref.TotalApplied.Equals(pA)
                            )
                        {
                        update = true;
                        log.fieldAcres = spreadableAcres;
                        log.PercentOfField = cA;
                        app_lime.AppliedAcres = a;
                        app_lime.Rate = h;
                        app_lime.AppliedRate = b;
                        app_lime.TotalApplied = pA;
                        app_lime.PercentOfField = cA;
                        GetData.Data.getDefaultSpreadableAcres(field, ref app_lime);
                        xref.TotalApplied = pA;
                        }
                    }
                }
            catch (Exception ex)
                {
                // An error during the calculation is logged at Error level and not rethrown.
                // update still reports any link change made before the exception.
                WriteToSysLog(ex.Message, callInfo, Log.Error);
                }

            return update;
            }
        #endregion
        }
    }

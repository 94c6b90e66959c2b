/*
 * Keeps per-crop-year source records (fertilizer, lime, nutrient, biosolid, pit, spreader), crop
 * categories and crop-year soil-test links in step with their dependent records. Find-or-create
 * methods pick or clone a source record for a crop year, rename methods push a name onto every
 * record that copies it, and the SetCalculatedRate and SetIsSolid methods recompute values on
 * applications. Records come from the in-memory lists behind GetData.Data, DataAccess.Data and
 * LookupDataAccess.Data and are edited in place. New records are queued with AddToList. Several
 * methods end with a save call by type, or with Data.SaveToDatabase, to write out what they
 * changed; the rest leave saving to the caller.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace SnapPlus
{
    public partial class UpdateData : Abstract.AbstractSnapPlus
    {
        /// <summary>
        /// Finds or creates the fertilizer source for a farm, name and crop year. It returns null
        /// if the name is unknown. An existing record for the log's own year is returned as is.
        /// Failing that, it looks for a record of the same name for cropYear, then for the last
        /// earlier year in list order, then takes the first record in the list. If the name has no
        /// records at all, it builds a template from the shared catalog. Any template is then
        /// cloned as a new cropYear record. Example: list years [2018, 2020] and cropYear 2019 give
        /// a clone of 2018 stamped 2019.
        /// </summary>
        public DejaDAL.FertilizerSources GetOrAddFertilizerSource(DejaDAL.NutrientDailyLog log, int cropYear)
        {
            // With no name record for this farm, the method stops here and creates nothing.
            DejaDAL.FertilizerNames name = GetData.Data.getFertilizerName(log.farmID, log.sourceName);
            if (name == null)
            {
                return null;
            }
            // Case-insensitive lookup in the shared catalog. It is only used when the farm has no
            // source records for this name, and a miss there makes the method return null.
            SharedDAL.FertilizerSources source = SharedDataAccess.Data.FertilizerSourcesList.Find(Item => Item.Name.Equals(log.sourceName, StringComparison.OrdinalIgnoreCase));

            // This lookup uses log.CropYear, not the cropYear argument. Because result.ID is read
            // directly, the getter is expected to return an object whose empty ID means no match.
            DejaDAL.FertilizerSources result = GetData.Data.getFertilizerSource(log.farmID, log.sourceName, log.CropYear);
            if (!result.ID.Equals(Guid.Empty))
            {
                return result;
            }

            // All source records under this name record, in whatever order the getter returns
            // them; the fallbacks below depend on that order.
            List<DejaDAL.FertilizerSources> list = GetData.Data.getFertilizerSources(name.farmID, name.ID);

            // try to get source with matching cropYear
            result = list.Find(Item => Item.CropYear.Equals(cropYear));
            if (result != null) return result;
            if (result == null)
            {
                // try to get source with cropYear less than the one we are looking for
                result = list.FindLast(Item => Item.CropYear < cropYear);
                if (result == null)
                {
                    // at this point, we need to create a source... get the next source with cropYears greater than the one we are looking for
                    if (list.Count > 0)
                    {
                        // No record has an earlier year, so the first record in the list serves as
                        // the template, even though its year is later.
                        result = list[0];
                    }
                    else
                    {
                        if (source == null)
                        {
                            return null;
                        }

                        // A new name record is added from the catalog entry, and the source built
                        // below links to it through fertilizerID. That source is only a template:
                        // it is never added itself, only the copy made after this block is.
                        name = new DejaDAL.FertilizerNames();
                        name.farmID = log.farmID;
                        name.Name = source.Name;
                        AddToList(name, true);
                        // Nutrient values and the solid flag come from the catalog entry, and the
                        // year is cropYear.
                        result = new DejaDAL.FertilizerSources();
                        result.farmID = log.farmID;
                        result.CropYear = cropYear;
                        result.fertilizerID = name.ID;
                        result.fertilizerName = name.Name;
                        result.IsSolid = source.IsSolid;
                        result.Ca = source.Ca;
                        result.K2O = source.K2O;
                        result.LiquidDensity = source.LiquidDensity;
                        result.Mg = source.Mg;
                        result.N = source.N;
                        result.P2O5 = source.P2O5;
                        result.S = source.S;
                    }
                }
            }

            // Every path that reaches this point adds a new record. The ID and year are reset after
            // CopyTo so the template record stays unchanged.
            DejaDAL.FertilizerSources newDB = new DejaDAL.FertilizerSources();
            Utility.Classes.CopyTo(result, newDB);
            newDB.ID = Guid.NewGuid();
            newDB.CropYear = cropYear;
            AddToList(newDB, true);

            return newDB;
        }

        /// <summary>
        /// Pushes dbObj.Name onto the fertilizer sources, fertilizer applications and rotation
        /// applications found under this name record's ID. It returns the number of records
        /// changed, or 0 if the name record is not found. Daily logs are not touched here, unlike
        /// in UpdateSourceNameCascade.
        /// </summary>
        public int RenameFertilizer(DejaDAL.FertilizerNames dbObj)
        {
            int result = 0;
            DejaDAL.FertilizerNames orig = GetData.Data.getFertilizerName(dbObj.farmID, dbObj.ID);
            // A null result or one with an empty ID both mean the name record does not exist;
            // nothing is changed or saved.
            if (orig == null || orig.ID.Equals(Guid.Empty))
            {
                return result;
            }

            foreach (DejaDAL.FertilizerSources source in GetData.Data.getFertilizerSources(dbObj.farmID, dbObj.ID))
            {
                source.fertilizerName = dbObj.Name;
                result++;
            }
            // The name record's ID is passed as the source ID to the application getters.
            foreach (DejaDAL.FertilizerApps app in GetData.Data.getFertilizerAppsBySourceID(dbObj.farmID, dbObj.ID))
            {
                app.sourceName = dbObj.Name;
                result++;
            }
            foreach (DejaDAL.RotationApps chemApp in GetData.Data.getRotationAppsBySourceID(dbObj.farmID, dbObj.ID))
            {
                chemApp.sourceName = dbObj.Name;
                result++;
            }

            // FertilizerNames is saved as well, so an edit the caller made to dbObj is written out
            // together with the cascaded names.
            SaveToDatabase(typeof(DejaDAL.FertilizerNames));
            SaveToDatabase(typeof(DejaDAL.FertilizerSources));
            SaveToDatabase(typeof(DejaDAL.FertilizerApps));
            SaveToDatabase(typeof(DejaDAL.RotationApps));

            return result;
        }

        /// <summary>
        /// Renames a fertilizer name record and every record that copies its name, then logs a
        /// summary and saves. It returns false without changing anything when any name record
        /// already has the new name, compared case-insensitively. Otherwise it returns true. Each
        /// source under the name is visited, and its applications, daily logs and rotation
        /// applications are updated and counted.
        /// </summary>
        public bool UpdateSourceNameCascade(DejaDAL.FertilizerNames InputName, string name)
        {
            bool result = false;
            string DALMethod = "DAL::UpdateData UpdateSourceNameCascade ";
            string msg = "Modify fertilizer source name from '" + InputName.Name + "' to '" + name + "'";
            int n_Source = 0;
            int n_Apps = 0;
            int n_DailyLog = 0;
            int n_RotAppList = 0;

            // The search includes InputName itself. A rename that only changes case, such as
            // "urea" to "Urea", matches the record being renamed and is refused.
            if (DataAccess.Data.FertilizerNamesList.Find(Item => Item.Name.Equals(name, StringComparison.OrdinalIgnoreCase)) != null)
            {
                return result;
            }
            InputName.Name = name;

            // Guid.Empty is passed as the farm, and the name record's ID selects the sources.
            foreach (DejaDAL.FertilizerSources source in GetData.Data.getFertilizerSources(Guid.Empty, InputName.ID))
            {
                source.fertilizerName = name;
                n_Source++;

                foreach (DejaDAL.FertilizerApps app in GetData.Data.getFertilizerAppsBySourceID(source.farmID, source.ID))
                {
                    app.sourceName = name;
                    n_Apps++;
                }
                foreach (DejaDAL.NutrientDailyLog daily in GetData.Data.getDailyLogsBySourceID(source.farmID, source.ID))
                {
                    daily.sourceName = name;
                    n_DailyLog++;
                }
                foreach (DejaDAL.RotationApps chemApp in GetData.Data.getRotationAppsBySourceID(source.farmID, source.ID))
                {
                    chemApp.sourceName = name;
                    n_RotAppList++;
                }
            }

            // Each Replace acts on the whole message. With n_Source = 0 this line becomes "0
            // fertilizer source names changed.", and the opening "source name from" also becomes
            // "source names from".
            msg += "\r\n\t" + n_Source.ToString() + " fertilizer source name changed.";
            if (n_Source != 1) { msg = msg.Replace("source name", "source names"); }
            msg += "\r\n\t" + n_Apps.ToString() + " fertilizer application name changed.";
            if (n_Apps != 1) { msg = msg.Replace("application name", "application names"); }
            msg += "\r\n\t" + n_DailyLog.ToString() + " daily log application name changed.";
            if (n_DailyLog != 1) { msg = msg.Replace("daily log application name", "daily log application names"); }
            msg += "\r\n\t" + n_RotAppList.ToString() + " rotation application name changed.";
            if (n_RotAppList != 1) { msg = msg.Replace("rotation application name", "rotation application names"); }

            Logging.Syslog.Log.WriteEntry(msg, DALMethod, Logging.Syslog.Log.Info);

            // Saves all pending changes rather than one type, since four record types and the name
            // record were edited.
            Data.SaveToDatabase(false);
            result = true;

            return result;
        }

        /// <summary>
        /// Lime version of GetOrAddFertilizerSource with the same order of fallbacks, but without a
        /// catalog fallback. When the name has no source records it returns null instead of
        /// creating one. Any template found is cloned as a new record for cropYear under the farm
        /// ID that getFarmID returns.
        /// </summary>
        public DejaDAL.LimeSources GetOrAddLimeSource(DejaDAL.NutrientDailyLog log, int cropYear)
        {
            DejaDAL.LimeNames namRec = GetData.Data.getLimeName(log.farmID, log.sourceName);
            // Both a null name record and one with an empty ID count as not found.
            if (namRec == null || namRec.ID.Equals(Guid.Empty))
            {
                return null;
            }

            // Looks up by the name record's Name and the log's own CropYear; an empty ID on the
            // result means no match.
            DejaDAL.LimeSources result = GetData.Data.getLimeSource(log.farmID, namRec.Name, log.CropYear);
            if (!result.ID.Equals(Guid.Empty))
            {
                return result;
            }

            // Filtered by lime name ID and sorted by CropYear ascending. FindLast therefore gives
            // the latest earlier year, and list[0] the earliest year. Example: years [2016, 2019,
            // 2022] with cropYear 2018 pick 2016; with cropYear 2015 they fall through to list[0],
            // also 2016.
            List<DejaDAL.LimeSources> list = DataAccess.Data.LimeSourcesList.FindAll(Item => Item.limeID.Equals(namRec.ID)).OrderBy(Item => Item.CropYear).ToList();

            // try to get source with matching cropYear
            result = list.Find(Item => Item.CropYear.Equals(cropYear));
            if (result != null) return result;
            if (result == null)
            {
                // try to get source with cropYear less than the one we are looking for
                result = list.FindLast(Item => Item.CropYear < cropYear);
                if (result == null)
                {
                    // at this point, we need to create a source... get the next source with cropYears greater than the one we are looking for
                    if (list.Count > 0)
                    {
                        result = list[0];
                    }
                    else
                    {
                        return null;
                    }
                }
            }

            DejaDAL.LimeSources newDBobj = new DejaDAL.LimeSources();
            Utility.Classes.CopyTo(result, newDBobj);
            // The clone takes the farm ID from getFarmID rather than the template's farm.
            newDBobj.farmID = GetData.Data.getFarmID(log.farmID);
            newDBobj.ID = Guid.NewGuid();
            newDBobj.CropYear = cropYear;
            AddToList(newDBobj, true);

            return newDBobj;
        }

        /// <summary>
        /// Lime version of the fertilizer cascade. The one difference is the duplicate check: a
        /// name record that matches the new name but has an empty ID does not block the rename.
        /// </summary>
        public bool UpdateSourceNameCascade(DejaDAL.LimeNames InputName, string name)
        {
            bool result = false;

            string DALMethod = "DAL::UpdateData UpdateSourceNameCascade ";
            string msg = "Modify Lime source name from '" + InputName.Name + "' to '" + name + "'";
            int n_Source = 0;
            int n_Apps = 0;
            int n_DailyLog = 0;
            int n_RotAppList = 0;

            DejaDAL.LimeNames LimeCheck = DataAccess.Data.LimeNamesList.Find(Item => Item.Name.Equals(name, StringComparison.OrdinalIgnoreCase));
            if (LimeCheck != null)
            {
                if (!LimeCheck.ID.Equals(Guid.Empty))
                {
                    return result;
                }
            }
            InputName.Name = name;

            foreach (DejaDAL.LimeSources source in GetData.Data.getLimeSources(Guid.Empty, InputName.ID))
            {
                source.limeName = name;
                n_Source++;

                foreach (DejaDAL.LimeApps app in GetData.Data.getLimeAppsBySourceID(source.farmID, source.ID))
                {
                    app.sourceName = name;
                    n_Apps++;
                }
                foreach (DejaDAL.NutrientDailyLog daily in GetData.Data.getDailyLogsBySourceID(source.farmID, source.ID))
                {
                    daily.sourceName = name;
                    n_DailyLog++;
                }
                foreach (DejaDAL.RotationApps chemApp in GetData.Data.getRotationAppsBySourceID(source.farmID, source.ID))
                {
                    chemApp.sourceName = name;
                    n_RotAppList++;
                }
            }

            // As in the fertilizer version, the plural Replace also rewrites the opening "source
            // name from" when n_Source is not 1.
            msg += "\r\n\t" + n_Source.ToString() + " Lime source name changed.";
            if (n_Source != 1) { msg = msg.Replace("source name", "source names"); }
            msg += "\r\n\t" + n_Apps.ToString() + " Lime application name changed.";
            if (n_Apps != 1) { msg = msg.Replace("application name", "application names"); }
            msg += "\r\n\t" + n_DailyLog.ToString() + " daily log application name changed.";
            if (n_DailyLog != 1) { msg = msg.Replace("daily log application name", "daily log application names"); }
            msg += "\r\n\t" + n_RotAppList.ToString() + " rotation application name changed.";
            if (n_RotAppList != 1) { msg = msg.Replace("rotation application name", "rotation application names"); }

            Logging.Syslog.Log.WriteEntry(msg, DALMethod, Logging.Syslog.Log.Info);

            Data.SaveToDatabase(false);
            result = true;
            return result;
        }

        /// <summary>
        /// Sets app.Rate from AppliedRate, scaled by the share of spreadable acres actually
        /// applied. When the app's field cannot be found, the app is deleted instead. The method
        /// returns false on both paths.
        /// </summary>
        public bool SetCalculatedRate(DejaDAL.NutrientApps app)
        {
            bool result = false;
            TAppliedRate calcRate = new TAppliedRate();
            calcRate.result = false;

            DejaDAL.Fields field = GetData.Data.getFieldByID(app.farmID, app.fieldID);
            if (field.ID.Equals(Guid.Empty))
            {
                DeleteFromDatabase(app, true);
                return result;
            }

            // The scale factor is AppliedAcres / spreadable acres, and it stays 1.0 when the
            // spreadable acreage is 0 or negative, which also avoids a division by zero.
            double NAcreage = GetData.Data.getSpreadableAcres(app);
            double AddRate = 1.0;
            if (NAcreage > 0.0)
            {
                AddRate = app.AppliedAcres / NAcreage;                                  // type I or II, use Applied_Acreage
            }

            if (app.IsActual && (GetData.Data.getDailyLogXrefByAppID(app.farmID, app.ID) != null))
            {
                app.Rate = app.AppliedRate * AddRate;
            }
            // Example: AppliedAcres 20, spreadable acres 40 and AppliedRate 10 give AddRate 0.5
            // and Rate 5.
            app.Rate = app.AppliedRate * AddRate;                                       // type I and II are the same, rate = rate * Add

            return result;
        }

        /// <summary>
        /// For each nutrient, fertilizer and lime application on the field in crop years 1981 to
        /// 2099, it calls getDefaultSpreadableAcres, then saves all pending changes. It returns
        /// false.
        /// </summary>
        public bool SetCalculatedRate(DejaDAL.Fields field)
        {
            bool result = false;

            List<DejaDAL.NutrientApps> listNutAps = GetData.Data.getNutrientApps(field.farmID, field.ID, 1981, 2099);
            for (int i = 0; i < listNutAps.Count; i++)
            {
                DejaDAL.NutrientApps app = listNutAps[i];
                // The app is passed by ref through a local. Changes to the object's members reach
                // the list's record, but a replaced reference would stay in the local only.
                GetData.Data.getDefaultSpreadableAcres(field, ref app);
            }

            List<DejaDAL.FertilizerApps> listFertAps = GetData.Data.getFertilizerApps(field.farmID, field.ID, 1981, 2099);
            for (int i = 0; i < listFertAps.Count; i++)
            {
                DejaDAL.FertilizerApps app = listFertAps[i];
                GetData.Data.getDefaultSpreadableAcres(field, ref app);
            }

            List<DejaDAL.LimeApps> listLimeAps = GetData.Data.getLimeApps(field.farmID, field.ID, 1981, 2099);
            for (int i = 0; i < listLimeAps.Count; i++)
            {
                DejaDAL.LimeApps app = listLimeAps[i];
                GetData.Data.getDefaultSpreadableAcres(field, ref app);
            }

            Data.SaveToDatabase(false);
            return result;
        }

        /// <summary>
        /// Sets the nutrient source's solid flag from the manure lookup table and copies it to the
        /// source's applications. Crop years 2013 and later use the 2013 table; earlier years use
        /// the older one. The match is ManureGroup against nutrientType. The count returned covers
        /// only applications that changed, not the source itself. With no lookup match, nothing
        /// changes and 0 is returned. Nothing is saved here.
        /// </summary>
        public int SetIsSolid(DejaDAL.NutrientSources src)
        {
            int capturedCount = 0;

            if (src.CropYear >= 2013)
            {
                LookupDAL.MiscData_ManureNutrient2013 mdm = LookupDataAccess.Data.MiscData_ManureNutrient2013List.Find(Item => Item.ManureGroup.Equals(src.nutrientType));
                if (mdm != null)
                {
                    src.IsSolid = mdm.IsSolid;
                    // Compares against the flag just set, so only applications that actually
                    // differ are changed, counted and logged.
                    List<DejaDAL.NutrientApps> apps = DataAccess.Data.NutrientAppsList.FindAll(Item => Item.sourceID.Equals(src.ID) && !Item.IsSolid.Equals(src.IsSolid));
                    foreach (DejaDAL.NutrientApps appl in apps)
                    {
                        appl.IsSolid = mdm.IsSolid;
                    }
                    capturedCount += apps.Count;
                    if (apps.Count > 0)
                    {
                        Logging.Syslog.Log.WriteEntry(src.CropYear.ToString() + " " + src.nutrientName + ": " + apps.Count.ToString() + " applications set IsSolid to " + src.IsSolid.ToString(), "Nutrient Sources SetIsSolid", Logging.Syslog.Log.Warning);
                    }
                }
            }
            else
            {
                LookupDAL.MiscData_ManureNutrient mdm = LookupDataAccess.Data.MiscData_ManureNutrientList.Find(Item => Item.ManureGroup.Equals(src.nutrientType));
                if (mdm != null)
                {
                    src.IsSolid = mdm.IsSolid;
                    List<DejaDAL.NutrientApps> apps = DataAccess.Data.NutrientAppsList.FindAll(Item => Item.sourceID.Equals(src.ID) && !Item.IsSolid.Equals(src.IsSolid));
                    foreach (DejaDAL.NutrientApps appl in apps)
                    {
                        appl.IsSolid = mdm.IsSolid;
                    }
                    capturedCount += apps.Count;
                    if (apps.Count > 0)
                    {
                        Logging.Syslog.Log.WriteEntry(src.CropYear.ToString() + " " + src.nutrientName + ": " + apps.Count.ToString() + "applications set IsSolid to " + src.IsSolid.ToString(), "Nutrient Sources SetIsSolid", Logging.Syslog.Log.Warning);
                    }
                }
            }
            return capturedCount;
        }

        /// <summary>
        /// Derives the fertilizer source's solid flag from LiquidDensity, then brings the source's
        /// applications in line with it. The return counts 1 if the source's own flag flipped, plus
        /// each application changed. Example: the flag flips and 3 applications differ, so it
        /// returns 4. Nothing is saved here.
        /// </summary>
        public int SetIsSolid(DejaDAL.FertilizerSources src)
        {
            int capturedCount = 0;

            // A density below 2.0 counts as solid. Example: 0.0 gives true, 10.5 gives false.
            bool isSolid = (src.LiquidDensity < 2.0);
            if (isSolid != src.IsSolid)
            {
                capturedCount = 1;
                src.IsSolid = isSolid;
                Logging.Syslog.Log.WriteEntry(src.CropYear.ToString() + " " + src.fertilizerName + ": set IsSolid to " + isSolid.ToString(), "Fertilizer Sources SetIsSolid", Logging.Syslog.Log.Warning);
            }

            List<DejaDAL.FertilizerApps> apps = DataAccess.Data.FertilizerAppsList.FindAll(Item => Item.sourceID.Equals(src.ID) && !Item.IsSolid.Equals(src.IsSolid));
            foreach (DejaDAL.FertilizerApps appl in apps)
            {
                appl.IsSolid = src.IsSolid;
            }
            capturedCount += apps.Count;
            if (apps.Count > 0)
            {
                Logging.Syslog.Log.WriteEntry(src.CropYear.ToString() + " " + src.fertilizerName + ": " + apps.Count.ToString() + " applications set IsSolid to " + src.IsSolid.ToString(), "Fertilizer Sources SetIsSolid", Logging.Syslog.Log.Warning);
            }

            return capturedCount;
        }

        /// <summary>
        /// Copies the pit name onto every pit source linked by pitID and returns how many were
        /// updated. Only PitSources is saved, so the PitNames record itself is left to the caller.
        /// </summary>
        public int RenamePit(DejaDAL.PitNames dbObj)
        {
            int result = 0;
            Guid theID = dbObj.ID;
            foreach (DejaDAL.PitSources src in DataAccess.Data.PitSourcesList.FindAll(Item => Item.pitID.Equals(theID)))
            {
                src.pitName = dbObj.Name;
                result++;
            }
            SaveToDatabase(typeof(DejaDAL.PitSources));

            return result;
        }

        /// <summary>
        /// Same as RenamePit for spreaders. Only SpreaderSources is saved.
        /// </summary>
        public int RenameSpreader(DejaDAL.SpreaderNames dbObj)
        {
            int result = 0;
            foreach (DejaDAL.SpreaderSources src in DataAccess.Data.SpreaderSourcesList.FindAll(Item => Item.spreaderID.Equals(dbObj.ID)))
            {
                src.spreaderName = dbObj.Name;
                result++;
            }
            SaveToDatabase(typeof(DejaDAL.SpreaderSources));

            return result;
        }

        /// <summary>
        /// Relinks the crop years tied to this soil test to a neighbouring test on the same field.
        /// It tries the last crop year, in list order, whose soil-test date sorts before this
        /// test's date. Failing that, it takes the first one that sorts after. With neither, the
        /// link is cleared. Returns 0 for a null test and otherwise.
        /// </summary>
        public int UpdateSoilTestCropYears(DejaDAL.SoilTests dbObj)
        {
            int result = 0;
            if (dbObj == null)
            {
                return result;
            }

            // Dates are compared as strings with culture-sensitive string.Compare, so the order
            // depends on the text format. A null soilTestDate sorts before any string and so
            // counts as earlier.
            DejaDAL.CropYears cyPrev = DataAccess.Data.CropYearsList.FindLast(Item => Item.fieldID.Equals(dbObj.fieldID) && (string.Compare(Item.soilTestDate, dbObj.TestDate) < 0));
            DejaDAL.CropYears cyNext = DataAccess.Data.CropYearsList.Find(Item => Item.fieldID.Equals(dbObj.fieldID) && (string.Compare(Item.soilTestDate, dbObj.TestDate) > 0));

            // The third argument is the soil test's ID, so the crop years fetched are the ones
            // passed to the loop for relinking.
            List<DejaDAL.CropYears> cropYrs = GetData.Data.getCropYears(dbObj.farmID, dbObj.fieldID, dbObj.ID);
            foreach (DejaDAL.CropYears cy in cropYrs)
            {
                if (cyPrev != null)
                {
                    cy.soilTestID = cyPrev.soilTestID;
                    cy.soilTestDate = cyPrev.soilTestDate;
                }
                else if (cyNext != null)
                {
                    cy.soilTestID = cyNext.soilTestID;
                    cy.soilTestDate = cyNext.soilTestDate;
                }
                else
                {
                    cy.soilTestID = Guid.Empty;
                    cy.soilTestDate = "";
                }
            }

            Data.SaveToDatabase(typeof(DejaDAL.CropYears));

            return result;
        }

        /// <summary>
        /// Adds a SelectedCrops record for each distinct crop name not already selected, in sorted
        /// order, under the normalized farm ID. It returns the number of adds AddToList reported as
        /// successful. Nothing is saved here.
        /// </summary>
        public int updateSelectedCrops(Guid farmID)
        {
            int result = 0;

            farmID = GetData.Data.getFarmID(farmID);
            List<string> list = GetData.Data.getDistinctCrops();
            list.Sort();

            foreach (string cropName in list)
            {
                if (GetData.Data.indexOfSelectedCropsName(cropName) < 0)
                {
                    DejaDAL.SelectedCrops crop = new DejaDAL.SelectedCrops();
                    crop.farmID = farmID;
                    crop.cropName = cropName;
                    if (AddToList(crop, false))
                    {
                        result++;
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Like updateSelectedCrops for counties, but a county is added only if StateData has an
        /// entry with exactly that name (case-sensitive), which supplies its FIPS code. Counties
        /// without an entry are skipped silently.
        /// </summary>
        public int updateSelectedCounties(Guid farmID)
        {
            int result = 0;

            farmID = GetData.Data.getFarmID(farmID);
            List<string> list = GetData.Data.getDistinctCounties();
            foreach (string county in list)
            {
                if (GetData.Data.indexOfSelectedCountyName(county) < 0)
                {
                    LookupDAL.StateData stateObj = LookupDataAccess.Data.StateDataList.Find(Item => Item.Name.Equals(county));
                    if (stateObj != null)
                    {
                        DejaDAL.SelectedCounties cou = new DejaDAL.SelectedCounties();
                        cou.farmID = farmID;
                        cou.countyName = county;
                        cou.countyFIPS = stateObj.Fips;
                        if (AddToList(cou, false))
                        {
                            result++;
                        }
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// "missing", in any case, is treated as reserved: it is returned with an empty ID and
        /// never stored. If a category with the same name already exists, the existing record's
        /// values, including its ID, are copied into dbObj and the existing record is marked dirty.
        /// Otherwise dbObj is added. Categories are saved in both cases.
        /// </summary>
        public DejaDAL.CropCategories AddCropCategoryName(DejaDAL.CropCategories dbObj)
        {
            if (dbObj.Name.Equals("missing", StringComparison.OrdinalIgnoreCase))
            {
                dbObj.ID = Guid.Empty;
                return dbObj;
            }

            DejaDAL.CropCategories orig = DataAccess.Data.CropCategoriesList.Find(Item => Item.Name.Equals(dbObj.Name, StringComparison.OrdinalIgnoreCase));
            if (orig == null)
            {
                AddToList(dbObj, true);
            }
            else
            {
                Utility.Classes.CopyTo(orig, dbObj);
                orig.IsDirty = true;
            }
            SaveToDatabase(typeof(DejaDAL.CropCategories));

            return dbObj;
        }

        /// <summary>
        /// Makes the category's crop links match the selected crop names. Links to crops not in
        /// selected, and links with no crop, are deleted. Names already linked are dropped from the
        /// caller's selected list. Each remaining name with an existing SelectedCrops record gets a
        /// new link. Example: links to A and B with selected [B, C] delete A, keep B and add C. The
        /// return sums the deleted counts and the save count from the add.
        /// </summary>
        public int AddCropCategoriesXref(DejaDAL.CropCategories cropCat, List<string> selected)
        {
            int result = 0;

            List<DejaDAL.CropCategoriesXref> crossRef = GetData.Data.getCropCategoryCrops(cropCat.farmID, cropCat.ID);
            // Covers every link in the whole list with an empty crop ID, not just this category's;
            // all of them are deleted below.
            List<DejaDAL.CropCategoriesXref> unaffected = DataAccess.Data.CropCategoriesXrefList.FindAll(Item => Item.selectedCropID.Equals(Guid.Empty));
            DejaVu.Collections.Generic.UndoRedoList<DejaDAL.CropCategoriesXref> toDel = new DejaVu.Collections.Generic.UndoRedoList<DejaDAL.CropCategoriesXref>();
            DejaVu.Collections.Generic.UndoRedoList<DejaDAL.CropCategoriesXref> toAdd = new DejaVu.Collections.Generic.UndoRedoList<DejaDAL.CropCategoriesXref>();

            DejaDAL.CropCategories origCropCat = DataAccess.Data.CropCategoriesList.Find(Item => Item.Name.Equals(cropCat.Name, StringComparison.OrdinalIgnoreCase));
            if (origCropCat == null)
            {
                AddToList(cropCat, false);
            }
            else
            {
                // An existing category only lends its stored casing of the name. New links still
                // use cropCat.ID as passed in.
                cropCat.Name = origCropCat.Name;
            }

            foreach (DejaDAL.CropCategoriesXref cropCatXref in crossRef)
            {
                if (cropCatXref.selectedCropID.Equals(Guid.Empty))
                {
                    toDel.Add(cropCatXref);
                }
                else
                {
                    DejaDAL.SelectedCrops selCrop = GetData.Data.getSelectedCropsByID(cropCatXref.farmID, cropCatXref.selectedCropID);
                    // IndexOf is an exact, case-sensitive match on crop name.
                    if (selected.IndexOf(selCrop.cropName) < 0)
                    {
                        toDel.Add(cropCatXref);
                    }
                    else
                    {
                        // Removing the matched name here mutates the caller's list, and whatever
                        // is left afterwards is what gets new links.
                        selected.Remove(selCrop.cropName);
                    }
                }
            }

            foreach (string sel in selected)
            {
                DejaDAL.SelectedCrops selCrop = GetData.Data.getSelectedCropsByName(cropCat.farmID, sel);
                if (!selCrop.ID.Equals(Guid.Empty))
                {
                    DejaDAL.CropCategoriesXref ccx = new DejaDAL.CropCategoriesXref();
                    ccx.farmID = cropCat.farmID;
                    ccx.cropCategoryID = cropCat.ID;
                    ccx.selectedCropID = selCrop.ID;

                    toAdd.Add(ccx);
                }
            }

            result += unaffected.Count;
            DataAccess.Data.Delete(unaffected);
            result += toDel.Count;
            DataAccess.Data.Delete(toDel);
            result += AddCropCategoriesXref(toAdd);

            DataAccess.Data.Save(false);

            return result;
        }

        /// <summary>
        /// Queues all the new links, then returns what SaveToDatabase reports for the
        /// CropCategoriesXref type.
        /// </summary>
        private int AddCropCategoriesXref(DejaVu.Collections.Generic.UndoRedoList<DejaDAL.CropCategoriesXref> dbObjs)
        {
            AddToList(dbObjs.ToList(), true);
            return SaveToDatabase(typeof(DejaDAL.CropCategoriesXref));
        }

        /// <summary>
        /// Copies theSource's analysis values into each crop year of the range except its own,
        /// keeping a biosolid record alongside when the nutrient type is a biosolid group. It
        /// returns -1 if theSource has an empty ID, otherwise 0. changedFields collects, without
        /// duplicates, the fields whose applications used a source that was overwritten. Example:
        /// source year 2020 and range 2018 to 2021 handle 2018, 2019 and 2021.
        /// </summary>
        public int copyNutrientSources(Guid farmID, DejaDAL.NutrientSources theSource, int startYear, int endYear, bool overwrite, out List<DejaDAL.Fields> changedFields)         // theSource.CropYear is source year -- year to be copied
        {
            int result = -1;
            changedFields = new List<DejaDAL.Fields>();
            if (theSource.ID.Equals(Guid.Empty))
            {
                return result;
            }

            DejaDAL.BiosolidSources baseBiosolid = GetData.Data.getBiosolidSource(theSource.ID, theSource.CropYear);
            Utility.SnapMath.getMinMax(ref startYear, ref endYear);
            result = 0;

            // For a type outside ManureBiosolidGroups, any biosolid record for the base source is
            // deleted, and the null baseBiosolid turns off biosolid copying below.
            if (!Utility.Lists.Data.ManureBiosolidGroups.ContainsKey(theSource.nutrientType))
            {
                DeleteFromDatabase(baseBiosolid, true);
                baseBiosolid = null;
            }
            else if (baseBiosolid == null || baseBiosolid.ID.Equals(Guid.Empty))
            {
                baseBiosolid = new DejaDAL.BiosolidSources();
                baseBiosolid.sourceID = theSource.ID;
                baseBiosolid.CropYear = theSource.CropYear;
                // A missing base biosolid record is created with one pair of defaults for solid
                // sources and another for liquid ones.
                if (theSource.IsSolid)
                {
                    baseBiosolid.SolidUnits = 1;
                    baseBiosolid.Density = 1684;
                }
                else
                {
                    baseBiosolid.SolidUnits = 2;
                    baseBiosolid.Density = 8.3;
                }
                AddToList(baseBiosolid, false);
            }

            for (int cy = startYear; cy <= endYear; cy++)
            {
                if (!cy.Equals(theSource.CropYear))
                {
                    bool isEmpty = false;
                    DejaDAL.NutrientSources dbSource = GetData.Data.getNutrientSource(farmID, theSource.nutrientID, cy);        // get manureSource
                    // The ID is kept before any CopyTo can overwrite dbSource.ID, so a new record
                    // can still be told apart from an existing one.
                    Guid sourceId = dbSource.ID;
                    Guid biosolidID = Guid.Empty;
                    DejaDAL.BiosolidSources dbBioSource = GetData.Data.getBiosolidSource(dbSource.ID, cy);
                    // A placeholder with an empty ID stands in for a missing biosolid record; the
                    // empty biosolidID later decides whether the copy is added.
                    if (dbBioSource == null || dbBioSource.ID.Equals(Guid.Empty))
                    {
                        dbBioSource = new DejaDAL.BiosolidSources();
                        dbBioSource.ID = Guid.Empty;
                    }
                    biosolidID = dbBioSource.ID;

                    if (dbSource != null)
                    {
                        if (!dbSource.ID.Equals(Guid.Empty))
                        {
                            // source found for year cy
                            if (!overwrite)
                            {
                                continue;
                            }

                            // get a list of changed fields
                            foreach (DejaDAL.NutrientApps app in GetData.Data.getNutrientApps(dbSource.farmID, dbSource.CropYear, dbSource.ID))
                            {
                                DejaDAL.Fields field = GetData.Data.getFieldByID(app.farmID, app.fieldID);
                                if (field != null)
                                {
                                    if (field.ID != Guid.Empty)
                                    {
                                        if (!changedFields.Exists(f => f.ID == field.ID))
                                        {
                                            changedFields.Add(field);
                                        }
                                    }
                                }
                            }

                            // Fields are assigned one by one, so the record's ID, farm, year and
                            // any field not listed keep their values.
                            dbSource.AnalysisDate = theSource.AnalysisDate;
                            dbSource.DM = theSource.DM;
                            dbSource.IsActive = theSource.IsActive;
                            dbSource.IsSolid = theSource.IsSolid;
                            dbSource.K2O = theSource.K2O;
                            dbSource.N = theSource.N;
                            dbSource.NInject = theSource.NInject;
                            dbSource.NIncorp = theSource.NIncorp;
                            dbSource.P2O5 = theSource.P2O5;
                            dbSource.S = theSource.S;
                            dbSource.TotalAmount = theSource.TotalAmount;
                            dbSource.Units = theSource.Units;

                            if (baseBiosolid == null)
                            {
                                continue;
                            }
                            // The copy happens even when dbBioSource is an existing record, so its
                            // ID is restored afterwards. Only a placeholder, meaning
                            // biosolidID was empty, gets a new Guid and is added to the list.
                            Utility.Classes.CopyTo(baseBiosolid, dbBioSource);
                            dbBioSource.ID = biosolidID.Equals(Guid.Empty) ? Guid.NewGuid() : biosolidID;
                            dbBioSource.farmID = farmID;
                            dbBioSource.sourceID = dbSource.ID;
                            dbBioSource.CropYear = dbSource.CropYear;
                            if (biosolidID.Equals(Guid.Empty))
                            {
                                AddToList(dbBioSource, false);
                            }

                            continue;
                        }
                    }

                    // Reached only when dbSource has an empty ID, because the existing-record path
                    // above always ends in continue.
                    isEmpty = (dbSource.DM <= 0.0) && (dbSource.K2O <= 0.0) && (dbSource.N <= 0.0) && (dbSource.NIncorp <= 0.0) && (dbSource.P2O5 <= 0.0) && (dbSource.S <= 0.0);
                    if (sourceId.Equals(Guid.Empty) | overwrite | isEmpty)
                    {
                        // A new year record: theSource is copied in, then given this farm, year cy
                        // and a fresh ID, and queued.
                        Utility.Classes.CopyTo(theSource, dbSource);
                        dbSource.farmID = farmID;
                        dbSource.CropYear = cy;
                        if (sourceId.Equals(Guid.Empty))
                        {
                            dbSource.ID = Guid.NewGuid();
                            AddToList(dbSource, false);
                        }

                        if (baseBiosolid != null)
                        {
                            Utility.Classes.CopyTo(baseBiosolid, dbBioSource);
                            // Every biosolid copy on this path gets a new ID; only a placeholder
                            // is queued with AddToList.
                            dbBioSource.ID = Guid.NewGuid();
                            dbBioSource.farmID = farmID;
                            dbBioSource.sourceID = dbSource.ID;
                            dbBioSource.CropYear = dbSource.CropYear;
                            if (biosolidID.Equals(Guid.Empty))
                            {
                                AddToList(dbBioSource, false);
                            }
                        }
                    }
                }
            }

            // Both types are saved once, after every year has been processed.
            SaveToDatabase(typeof(DejaDAL.NutrientSources));
            SaveToDatabase(typeof(DejaDAL.BiosolidSources));
            return result;
        }
    }
}

/*
 * Repairs stored farm data in place: it recomputes a field's N and CAFO N restrictions with their
 * CAFO mask bits, closes open user sessions, fills blank nutrient types, zeroes negative
 * fertilizer calcium, swaps VARIANT soil series for map unit names, and rebuilds daily logs
 * together with their xrefs and planned applications. The farm-level RepairDailyLog picks the logs
 * and hands each one to the per-log RepairDailyLog. That method routes by class code to the
 * manure, fertilizer or lime repair, and the farm-level method then saves the log and xref tables.
 * All methods work on the shared in-memory lists of DataAccess.Data and on the GetData and
 * GetLookup helpers. repairOpenUsers, RepairDailyLog and CreateFieldSpreadableAcres save through
 * SaveToDatabase or DataAccess.Data.Save, while the other repairs only change the in-memory
 * entries.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using SnapPlus.Utility;
using SnapPlus.DejaDAL;
using SnapPlus.LookupDAL;

namespace SnapPlus
{
    public partial class UpdateData : SnapPlus.Abstract.AbstractSnapPlus
    {
        /// <summary>
        /// Updates the N restrictions (and CAFO N restrictions) of a field
        /// </summary>
        /// <param name="theField">the field, looked up when null</param>
        /// <param name="theRestrictions">the field restrictions to update</param>
        /// <returns>true if a restriction changed</returns>
        public bool UpdateNRestrictions(Fields theField, FieldRestrictions theRestrictions)
        {
            // The old N and CAFO N strings are kept so the result can report a change; both must
            // be non-null on entry, because Equals is called on them at the end.
            bool ret;
            string oldRestrictions = theRestrictions.NRestriction;
            string oldCafoRestrictions = theRestrictions.CafoNRestriction;
            bool hasNRestrictedSoil;
            string nRestrictions;
            if (theField == null)
            {
                // A null field is resolved from the farm and field IDs stored on the restrictions,
                // so theRestrictions itself must not be null.
                theField = GetData.Data.getFieldByID(theRestrictions.farmID, theRestrictions.fieldID);
            }
            // The true flag selects the plain N check; the CAFO block below repeats the same steps
            // with false.
            hasNRestrictedSoil = CheckData.Data.hasNRestrictedSoil(theRestrictions, true);
            string nSym = "";
            nRestrictions = GetData.Data.getNRestrictedSoilRestrictions(theField, theRestrictions, true, false, out nSym);
            // A non-blank lookup result is stored with its soil symbol. Otherwise both branches
            // below do the same thing, setting the symbol to "None" and clearing the restriction,
            // whether or not the field has N-restricted soil.
            if (!string.IsNullOrWhiteSpace(nRestrictions))
            {
                theRestrictions.NRestriction = nRestrictions;
                theRestrictions.NRestrictionSoilSymbol = nSym;
            }
            else
            {
                if (hasNRestrictedSoil)
                {
                    if(string.IsNullOrWhiteSpace(nRestrictions))
                    {
                        theRestrictions.NRestrictionSoilSymbol = "None";
                        theRestrictions.NRestriction = "";
                    }
                }
                else if (!hasNRestrictedSoil)
                {
                    theRestrictions.NRestrictionSoilSymbol = "None";
                    theRestrictions.NRestriction = "";
                }
            }
            // When the restriction is still blank the lookup runs again, and whatever it returns,
            // symbol included, replaces the "None" and empty values set above.
            if (string.IsNullOrWhiteSpace(theRestrictions.NRestriction))
            {
                nSym = "";
                theRestrictions.NRestriction = GetData.Data.getNRestrictedSoilRestrictions(theField, theRestrictions, true, false, out nSym);
                theRestrictions.NRestrictionSoilSymbol = nSym;
            }
            // For a CAFO farm the CAFO restriction and its symbol get the same treatment as the N
            // values, using the false flag.
            if (GetData.Data.isFarmCAFO())
            {
                nRestrictions = GetData.Data.getNRestrictedSoilRestrictions(theField, theRestrictions, false, false, out nSym);
                hasNRestrictedSoil = CheckData.Data.hasNRestrictedSoil(theRestrictions, false);
                nSym = "";
                nRestrictions = GetData.Data.getNRestrictedSoilRestrictions(theField, theRestrictions, false, false, out nSym);
                if (!string.IsNullOrWhiteSpace(nRestrictions))
                {
                    theRestrictions.CafoNRestriction = nRestrictions;
                    theRestrictions.CafoNRestrictionSoilSymbol = nSym;
                }
                else
                {
                    if (hasNRestrictedSoil)
                    {
                        if (string.IsNullOrWhiteSpace(nRestrictions))
                        {
                            theRestrictions.CafoNRestrictionSoilSymbol = "None";
                            theRestrictions.CafoNRestriction = "";
                        }
                    }
                    else if (!hasNRestrictedSoil && string.IsNullOrWhiteSpace(nRestrictions))
                    {
                        theRestrictions.CafoNRestrictionSoilSymbol = "None";
                        theRestrictions.CafoNRestriction = "";
                    }
                }
                if (string.IsNullOrWhiteSpace(theRestrictions.CafoNRestriction))
                {
                    nSym = "";
                    theRestrictions.CafoNRestriction = GetData.Data.getNRestrictedSoilRestrictions(theField, theRestrictions, false, false, out nSym);
                    theRestrictions.CafoNRestrictionSoilSymbol = nSym;
                }
                // The mask bits follow the letters in the CAFO restriction. For example, a
                // restriction containing the W letter but not R sets the CheckWSoils bit, clears
                // the CheckRSoils bit and clears CafoRSoils, while this step leaves CafoWSoils as
                // it was.
                string mkey = "";
                bool setKey = theRestrictions.CafoNRestriction.Contains(CafoRestrictionTypes.W.ToString());
                if (!setKey)
                {
                    theRestrictions.CafoWSoils = false;
                }
                theRestrictions.RestrictionMaskCafo = SnapMath.SetMaskKey(theRestrictions.RestrictionMaskCafo, (int)CafoCheckMethods.CheckWSoils, setKey, ref mkey);
                setKey = theRestrictions.CafoNRestriction.Contains(CafoRestrictionTypes.R.ToString());
                if (!setKey)
                {
                    theRestrictions.CafoRSoils = false;
                }
                theRestrictions.RestrictionMaskCafo = SnapMath.SetMaskKey(theRestrictions.RestrictionMaskCafo, (int)CafoCheckMethods.CheckRSoils, setKey, ref mkey);
            }
            else
            {
                // A farm that is not CAFO gets every CAFO restriction value cleared and both W and
                // R check bits turned off.
                theRestrictions.CafoNRestriction = "";
                theRestrictions.CafoDrainsTo303dWaters = false;
                theRestrictions.CafoNRestrictionSoilSymbol = "";
                theRestrictions.CafoSWQMA = false;
                theRestrictions.CafoWSoils = false;
                theRestrictions.CafoRSoils = false;
                string m = "";
                theRestrictions.RestrictionMaskCafo = SnapMath.SetMaskKey(theRestrictions.RestrictionMaskCafo, (int)CafoCheckMethods.CheckWSoils, false, ref m);
                theRestrictions.RestrictionMaskCafo = SnapMath.SetMaskKey(theRestrictions.RestrictionMaskCafo, (int)CafoCheckMethods.CheckRSoils, false, ref m);
            }

            // After either branch the mask is updated once more from the current farm's IsCafo
            // flag.
            Data.UpdateCafoWandRrestrictionMask(GetData.Data.getCurrentFarm().IsCafo, ref theRestrictions);
            // Only the two restriction strings decide the result; a changed symbol or mask alone
            // returns false.
            ret = !oldRestrictions.Equals(theRestrictions.NRestriction) || !oldCafoRestrictions.Equals(theRestrictions.CafoNRestriction);
            return ret;
        }

        /// <summary>
        /// Closes the open sessions of a user: sets an outdatetime 
        /// equal to 10 minutes (10/60 hours= 0.1667) after their indatetime
        /// and marks them as closed properly
        /// </summary>
        /// <param name="ID">the id of the Users</param>
        /// <returns>number of affected users</returns>
        public int repairOpenUsers(Guid ID)
        {
            // -1 tells the caller the database was not active, which is distinct from 0 open
            // sessions.
            if (!GetData.Data.isDatabaseActive())
            {
                return -1;
            }
            List<dbUsers> lstUsers = new List<dbUsers>();
            // val is the elapsed time in hours for the fixed 10 minute session, 10 / 60.0 =
            // 0.1667; the floating-point divisor keeps the integer minutes from truncating to 0.
            int minutes = 10;
            double val = minutes / 60.0;
            lstUsers = GetData.Data.getUserOpen(ID);
            if (lstUsers.Count > 0)
            {
                foreach (dbUsers user in lstUsers)
                {
                    DateTime inDateTime = new DateTime();
                    // A session whose in-time cannot be parsed is deleted instead of closed, but
                    // it still counts in the returned total.
                    if (!DateTime.TryParse(user.InDateTime, out inDateTime))
                    {
                        DeleteFromDatabase(user, true);
                        continue;
                    }

                    DateTime outDateTime = new DateTime();
                    // With no readable out-time the session is closed 10 minutes after it began
                    // (an in-time of 08:00 gives 08:10), and its elapsed hours are set to 0, not
                    // to val.
                    if (!DateTime.TryParse(user.OutDateTime, out outDateTime))
                    {
                        outDateTime = inDateTime.AddMinutes(minutes);
                        user.OutDateTime = outDateTime.ToString("yyyy-MM-dd HH:mm:ss");
                        user.ElapsedHours = 0;
                    }
                    else if (user.ElapsedHours >= 24)
                    {
                        // A parsed out-time is kept unless the session ran 24 hours or more; in
                        // that case it is cut back to in-time plus 10 minutes with 0.1667 elapsed
                        // hours.
                        outDateTime = inDateTime.AddMinutes(minutes);
                        user.OutDateTime = outDateTime.ToString("yyyy-MM-dd HH:mm:ss");
                        user.ElapsedHours = val;
                    }
                    // Every session that was not deleted is marked closed properly, including ones
                    // whose times were left untouched.
                    user.ClosedProperly = true;
                }
                // All changed sessions are written in one save after the loop.
                SaveToDatabase(typeof(dbUsers));
            }
            return lstUsers.Count;
        }

        /// <summary>
        /// Fills in missing nutrient types from the nutrient sources
        /// </summary>
        /// <returns>a message listing the nutrients still missing a type, or empty</returns>
        public string repairNutrientType()
        {
            string ret = "";
            string missing = "";
            // Only names whose NutrientType is null, empty or whitespace are repaired.
            List<NutrientNames> names = DataAccess.Data.NutrientNamesList.FindAll(n => string.IsNullOrWhiteSpace(n.NutrientType)).ToList();
            if (names.Count > 0)
            {
                // The manure groups list for the current crop year is filled once before the loop,
                // and only when there is something to repair.
                GetLookup.Data.fillManureGroupsList(GetData.Data.CurrentCropYear);
                foreach (NutrientNames name in names)
                {
                    // The first source for the same nutrient that carries a non-blank type
                    // supplies it.
                    NutrientSources source = DataAccess.Data.NutrientSourcesList.Find(s => s.nutrientID == name.ID && !string.IsNullOrWhiteSpace(s.nutrientType));
                    if (source != null)
                    {
                        name.NutrientType = source.nutrientType;
                    }
                    else
                    {
                        // Names with no such source are collected for the returned message, each
                        // on its own tab-indented line.
                        missing = missing + "\r\n\t" + name.Name;
                    }
                }
            }
            // An empty result means every blank type was filled or none was blank; nothing is
            // saved here.
            if (!string.IsNullOrWhiteSpace(missing))
            {
                ret = "The following are missing a Nutrient Type:" + missing;
            }
            return ret;
        }

        /// <summary>
        /// Sets negative calcium values of fertilizer sources to zero
        /// </summary>
        /// <param name="cropYear">the crop year to set on repaired sources</param>
        public void repairFertilizerSourceCA(int cropYear)
        {
            // Only sources with negative calcium are touched; each one gets the given crop year as
            // well as a zero value, and the change stays in memory.
            foreach (FertilizerSources source in DataAccess.Data.FertilizerSourcesList.FindAll(f => f.Ca < 0.0))
            {
                source.CropYear = cropYear;
                source.Ca = 0.0;
            }
        }

        /// <summary>
        /// Replaces "VARIANT" soil series of fields with the map unit soil name
        /// </summary>
        /// <returns>the number of repairs</returns>
        public int RepairFieldMapSymbol()
        {
            int count = 0;
            // Matching ignores case; SoilSeries and SoilSeriesAg must both be non-null, since
            // ToUpper is called on each.
            foreach (Fields field in DataAccess.Data.FieldsList.FindAll(f => f.SoilSeries.ToUpper().Contains("VARIANT") || f.SoilSeriesAg.ToUpper().Contains("VARIANT")))
            {
                // Both map units are looked up with the series as they stand before any
                // replacement.
                SoilsData_A2809MapUnits mapUnit = GetLookup.Data.getSoilsMapUnitData(field.County, field.SoilSymbol, field.SoilSeries);
                SoilsData_A2809MapUnits mapUnitAg = GetLookup.Data.getSoilsMapUnitData(field.County, field.SoilSymbolAg, field.SoilSeriesAg);
                // The count rises once for each matching field and once more for each series
                // replaced. A field with both series replaced adds 3, and one with no map unit
                // found adds 1.
                count++;
                if (mapUnit != null && field.SoilSeries.ToUpper().Contains("VARIANT"))
                {
                    count++;
                    // The series is replaced only when its map unit was found.
                    field.SoilSeries = mapUnit.SoilName.ToUpper();
                    // Slope data is refreshed from the R2 soil of the new series only when the
                    // slope is below 1 or the slope length is negative.
                    if (field.Slope < 1.0 || field.SlopeLength < 0.0)
                    {
                        SoilsData_R2Soils r2Soil = GetLookup.Data.getR2Soil(field.StateAbbr, field.County, field.SoilSymbol, field.SoilSeries);
                        if (r2Soil != null)
                        {
                            field.Slope = r2Soil.Slope;
                            field.SlopeLength = r2Soil.SlopeLength;
                        }
                    }
                }
                // The Ag series is replaced on the strength of its own map unit and does not
                // change slope values.
                if (mapUnitAg != null && field.SoilSeriesAg.ToUpper().Contains("VARIANT"))
                {
                    count++;
                    field.SoilSeriesAg = mapUnitAg.SoilName.ToUpper();
                }
            }
            return count;
        }

        /// <summary>
        /// Repairs the daily logs of a farm
        /// </summary>
        /// <param name="farmID">the farm id</param>
        /// <param name="cropYear">the crop year</param>
        /// <param name="classCode">the daily log class code</param>
        /// <returns>the number of repairs</returns>
        public int RepairDailyLog(Guid farmID, int cropYear, int classCode)
        {
            string method = "DAL::UpdateData RepairDailyLog()";
            int count = 0;
            // By default the list holds every in-memory daily log after crop year 2014, of any
            // farm and class, ordered by field.
            List<NutrientDailyLog> logs = DataAccess.Data.NutrientDailyLogList.FindAll(f => f.CropYear > 2014).OrderBy(o => o.fieldID).ToList();
            // From crop year 2018 on, the list is replaced by the farm's logs for that crop year
            // and class code; for earlier years farmID, cropYear and classCode do not narrow the
            // list.
            if (cropYear >= 2018)
            {
                logs = GetData.Data.getDailyLogs(farmID, cropYear, classCode);
            }
            // Class code 0 runs the full manure repair on each log and counts the messages it
            // returns. Class code 1 only moves season code 1 to season code 0. Any other class
            // code changes nothing but still saves.
            if (classCode.Equals(0))
            {
                for (int i = 0; i < logs.Count; i++)
                {
                    NutrientDailyLog log = logs[i];
                    Fields field = GetData.Data.getFieldByID(log.farmID, log.fieldID);
                    // The field must exist, since its name is read here; the field name, crop
                    // year, source name and season prefix each logged message.
                    string prefix = field.Name + " " + log.CropYear.ToString() + " " + log.sourceName + " " + log.Season;
                    List<string> messages = RepairDailyLog(field, ref log, classCode);
                    count += messages.Count;
                    foreach (string message in messages)
                    {
                        Logging.Syslog.Log.WriteEntry(prefix + message, method, Logging.Syslog.Log.Info);
                    }
                }
            }
            else if (classCode.Equals(1))
            {
                for (int i = 0; i < logs.Count; i++)
                {
                    NutrientDailyLog log = logs[i];
                    // Each corrected log adds one to the count and writes one log entry.
                    if (log.SeasonCode == 1)
                    {
                        log.SeasonCode = 0;
                        log.Season = Lists.Data.SeasonStr[0];
                        Fields field = GetData.Data.getFieldByID(log.farmID, log.fieldID);
                        string message = field.Name + " " + log.CropYear.ToString() + " " + log.sourceName + " - corrected season WINTER to " + log.Season;
                        Logging.Syslog.Log.WriteEntry(message, method, Logging.Syslog.Log.Info);
                        count++;
                    }
                }
            }
            // Both tables are saved even when nothing was repaired, because the per-log repairs
            // change xrefs as well as logs.
            SaveToDatabase(typeof(NutrientDailyLog));
            SaveToDatabase(typeof(NutrientDailyLogXref));
            return count;
        }

        /// <summary>
        /// Repairs a daily log according to its class code
        /// </summary>
        /// <param name="field">the field of the log</param>
        /// <param name="log">the daily log</param>
        /// <param name="classCode">the daily log class code</param>
        /// <returns>a list of messages</returns>
        public List<string> RepairDailyLog(Fields field, ref NutrientDailyLog log, int classCode)
        {
            List<string> ret = new List<string>();
            // Class codes 0, 3 and 4 share the manure repair, 1 is fertilizer and 2 is lime; any
            // other code returns an empty list. Each repair then checks the log's own source class
            // and does nothing when it does not match.
            bool isManure = classCode.Equals(0) || classCode.Equals(3) || classCode.Equals(4);
            if (isManure)
            {
                ret = RepairDailyLogManure(field, ref log);
            }
            else if (classCode.Equals(1))
            {
                ret = RepairDailyLogFertilizer(field, ref log);
            }
            else if (classCode.Equals(2))
            {
                ret = RepairDailyLogLime(field, ref log);
            }
            return ret;
        }

        /// <summary>
        /// Repairs a manure daily log and its planned application
        /// </summary>
        /// <param name="field">the field of the log</param>
        /// <param name="log">the daily log</param>
        /// <returns>a list of messages</returns>
        public List<string> RepairDailyLogManure(Fields field, ref NutrientDailyLog log)
        {
            List<string> ret = new List<string>();
            string prefix = log.CropYear.ToString() + " " + field.Name + "(manure): ";
            // A source class missing from DailyLogClasses maps to -1 and is skipped, like any
            // class other than 0, 3 or 4.
            int logClass = -1;
            if (Lists.Data.DailyLogClasses.ContainsKey(log.sourceClass))
            {
                logClass = Lists.Data.DailyLogClasses[log.sourceClass];
            }
            if (!logClass.Equals(0) && !logClass.Equals(4) && !logClass.Equals(3))
            {
                return ret;
            }
            NutrientDailyLogXref xref = GetData.Data.getDailyLogXrefByLogID(log.farmID, log.ID);
            NutrientApps app = null;
            // An xref whose planned application no longer exists has its ID set to empty. It is
            // then deleted below, and the log loses its plannedAppID.
            if (xref != null && !xref.ID.Equals(Guid.Empty))
            {
                app = GetData.Data.getNutrientApp(xref.farmID, xref.nutrientAppID);
                if (app == null || app.ID.Equals(Guid.Empty))
                {
                    app = null;
                    xref.ID = Guid.Empty;
                    log.plannedAppID = Guid.Empty;
                }
            }
            double farmedAcres = GetData.Data.getFarmedAcres(field);
            double spreadableAcres = GetData.Data.getSpreadableAcres(log);
            // Total applied is acres times rate, so 20 acres at 5000 gives 100000. The log's field
            // acres become the spreadable acres, while the percent uses farmed acres, so 20 of 40
            // farmed acres gives 50.
            double totalApplied = log.AcresApplied * log.Rate;
            log.fieldAcres = spreadableAcres;
            log.PercentOfField = log.AcresApplied / farmedAcres * 100.0;
            // Classes 3 and 4 are logged as one load holding the whole amount. Class 0 derives the
            // loads from the spreader volume, e.g. 100000 / 5000 = 20, and gets 0 loads when no
            // volume is set.
            if (logClass.Equals(4) || logClass.Equals(3))
            {
                log.SpreaderVolume = totalApplied;
                log.NumberOfLoads = 1.0;
            }
            else if (log.SpreaderVolume > 0.0)
            {
                log.NumberOfLoads = totalApplied / log.SpreaderVolume;
            }
            else
            {
                log.NumberOfLoads = 0.0;
            }
            if (xref != null && !xref.ID.Equals(Guid.Empty))
            {
                // The tolerance is 5% of the rate, not of the total, so at rate 5000 a difference
                // over 250 is reported; the xref total is overwritten either way.
                double difference = Math.Abs(totalApplied - xref.TotalApplied);
                double tolerance = log.Rate * 0.05;
                if (difference > tolerance)
                {
                    string message = prefix + ": xref TotalApplied=" + xref.TotalApplied.ToString() + ", set to " + totalApplied.ToString() + ".";
                    ret.Add(message);
                }
                xref.TotalApplied = totalApplied;
                if (app != null)
                {
                    log.plannedAppID = app.ID;
                    app.AppliedAcres = log.AcresApplied;
                    app.AppliedRate = log.Rate;
                    app.PercentOfField = log.PercentOfField;
                    app.TotalApplied = totalApplied;
                    // The planned rate is spread over the spreadable acres and rounded to 2
                    // places, e.g. 5000 * 20 / 30 = 3333.33.
                    double fraction = app.AppliedAcres / spreadableAcres;
                    app.Rate = Math.Round(app.AppliedRate * fraction, 2, MidpointRounding.AwayFromZero);
                }
            }
            else
            {
                // Without a usable xref the log is unlinked and the xref is deleted.
                log.plannedAppID = Guid.Empty;
                DeleteFromDatabase(xref, true);
            }
            return ret;
        }

        /// <summary>
        /// Repairs a fertilizer daily log and its planned application
        /// </summary>
        /// <param name="field">the field of the log</param>
        /// <param name="log">the daily log</param>
        /// <returns>a list of messages</returns>
        public List<string> RepairDailyLogFertilizer(Fields field, ref NutrientDailyLog log)
        {
            List<string> ret = new List<string>();
            int logClass = -1;
            if (Lists.Data.DailyLogClasses.ContainsKey(log.sourceClass))
            {
                logClass = Lists.Data.DailyLogClasses[log.sourceClass];
            }
            // Only logs whose source class maps to 1 are repaired.
            if (!logClass.Equals(1))
            {
                return ret;
            }
            NutrientDailyLogXref xref = GetData.Data.getDailyLogXrefByLogID(log.farmID, log.ID);
            FertilizerApps app = null;
            if (xref != null && !xref.ID.Equals(Guid.Empty))
            {
                app = GetData.Data.getFertilizerApp(xref.farmID, xref.nutrientAppID);
                if (app == null || app.ID.Equals(Guid.Empty))
                {
                    app = null;
                    xref.ID = Guid.Empty;
                    log.plannedAppID = Guid.Empty;
                }
            }
            // Farmed acres divide both the percent and the planned rate fraction; with 0 farmed
            // acres these double divisions give infinity or NaN rather than an exception.
            double farmedAcres = GetData.Data.getFarmedAcres(field);
            double totalApplied = log.AcresApplied * log.Rate;
            // Unlike the manure repair, field acres and the planned rate fraction use farmed
            // acres, and every log counts as one load holding the whole amount.
            log.fieldAcres = farmedAcres;
            log.PercentOfField = log.AcresApplied / farmedAcres * 100.0;
            log.SpreaderVolume = totalApplied;
            log.NumberOfLoads = 1.0;
            if (xref != null && !xref.ID.Equals(Guid.Empty))
            {
                double difference = Math.Abs(totalApplied - xref.TotalApplied);
                double tolerance = log.Rate * 0.05;
                if (difference > tolerance)
                {
                    // This message starts with the source class, not with the crop year and field
                    // name used by the manure and lime repairs.
                    string message = log.sourceClass + ": Revised log xref TotalApplied from " + xref.TotalApplied.ToString() + " to " + totalApplied.ToString() + ".";
                    ret.Add(message);
                }
                xref.TotalApplied = totalApplied;
                if (app != null)
                {
                    log.plannedAppID = app.ID;
                    app.AppliedAcres = log.AcresApplied;
                    app.AppliedRate = log.Rate;
                    app.TotalApplied = totalApplied;
                    app.PercentOfField = log.PercentOfField;
                    // For example, rate 200 on 30 of 40 farmed acres gives a planned rate of 200 *
                    // 0.75 = 150.00.
                    double fraction = app.AppliedAcres / farmedAcres;
                    app.Rate = Math.Round(app.AppliedRate * fraction, 2, MidpointRounding.AwayFromZero);
                }
            }
            else
            {
                log.plannedAppID = Guid.Empty;
                DeleteFromDatabase(xref, true);
            }
            return ret;
        }

        /// <summary>
        /// Repairs a lime daily log and its planned application
        /// </summary>
        /// <param name="field">the field of the log</param>
        /// <param name="log">the daily log</param>
        /// <returns>a list of messages</returns>
        public List<string> RepairDailyLogLime(Fields field, ref NutrientDailyLog log)
        {
            List<string> ret = new List<string>();
            string prefix = log.CropYear.ToString() + " " + field.Name + "(lime): ";
            int logClass = -1;
            if (Lists.Data.DailyLogClasses.ContainsKey(log.sourceClass))
            {
                logClass = Lists.Data.DailyLogClasses[log.sourceClass];
            }
            // Only class 2 proceeds; the rest of the repair matches the fertilizer one, with its
            // messages prefixed by crop year and field name.
            if (!logClass.Equals(2))
            {
                return ret;
            }
            NutrientDailyLogXref xref = GetData.Data.getDailyLogXrefByLogID(log.farmID, log.ID);
            LimeApps app = null;
            if (xref != null && !xref.ID.Equals(Guid.Empty))
            {
                app = GetData.Data.getLimeApps(xref.farmID, xref.nutrientAppID);
                if (app == null || app.ID.Equals(Guid.Empty))
                {
                    app = null;
                    xref.ID = Guid.Empty;
                    log.plannedAppID = Guid.Empty;
                }
            }
            double farmedAcres = GetData.Data.getFarmedAcres(field);
            double totalApplied = log.AcresApplied * log.Rate;
            log.fieldAcres = farmedAcres;
            log.PercentOfField = log.AcresApplied / farmedAcres * 100.0;
            log.SpreaderVolume = totalApplied;
            log.NumberOfLoads = 1.0;
            if (xref != null && !xref.ID.Equals(Guid.Empty))
            {
                double difference = Math.Abs(totalApplied - xref.TotalApplied);
                // At rate 2, the same 5% of rate tolerance reports a gap above 0.1.
                double tolerance = log.Rate * 0.05;
                if (difference > tolerance)
                {
                    string message = prefix + ": xref TotalApplied=" + xref.TotalApplied.ToString() + ", set to " + totalApplied.ToString() + ".";
                    ret.Add(message);
                }
                xref.TotalApplied = totalApplied;
                if (app != null)
                {
                    log.plannedAppID = app.ID;
                    app.AppliedAcres = log.AcresApplied;
                    app.AppliedRate = log.Rate;
                    app.TotalApplied = totalApplied;
                    app.PercentOfField = log.PercentOfField;
                    double fraction = app.AppliedAcres / farmedAcres;
                    app.Rate = Math.Round(app.AppliedRate * fraction, 2, MidpointRounding.AwayFromZero);
                }
            }
            else
            {
                // The log is unlinked and the xref deleted when there is no usable xref or its
                // lime application is gone.
                log.plannedAppID = Guid.Empty;
                DeleteFromDatabase(xref, true);
            }
            return ret;
        }

        /// <summary>
        /// Builds the missing season records (codes 10 through 21) of a field's spreadable acres
        /// and removes duplicate ones; the new records are returned unsaved, for the caller to add.
        /// </summary>
        private List<FieldSpreadableAcres> CreateFieldSpreadableAcres(bool isCafo, Fields field, int cropYear)
        {
            // Map spreadable acres are read only when a map field with a non-empty ID exists;
            // otherwise mapSAs stays empty.
            mapFields mf = GetData.Data.getMapField(field.ID, "");
            List<mapSpreadableAcres> mapSAs = new List<mapSpreadableAcres>();
            if (mf != null)
            {
                Guid ID = mf.ID;
                if(!ID.Equals(Guid.Empty))
                {
                    mapSAs = GetData.Data.getMapSpreadableAcres(mf.ID);
                }
            }
            List<FieldSpreadableAcres> newFSAs = new List<FieldSpreadableAcres>();
            List<FieldSpreadableAcres> fsas = DataAccess.Data.FieldSpreadableAcresList.FindAll(f => f.fieldID.Equals(field.ID)).OrderBy(o => o.SeasonCode).ToList();
            mapSpreadableAcres mapSA = null;
            // The default acres start from the field's acres and are lowered to any positive acres
            // of season 12, then of season 13 for CAFO or 21 otherwise, then of the map's season
            // 12. For example, 40 field acres with 35 and 38 stored and 30 mapped give 30.
            double acres = field.Acres;

            FieldSpreadableAcres fsa = fsas.Find(f => f.SeasonCode.Equals(12));
            if (fsa != null)
            {
                if(fsa.Acres> 0)
                {
                    acres = Math.Min(acres, fsa.Acres);
                }
            }

            if(isCafo)
            {
                fsa = fsas.Find(f => f.SeasonCode.Equals(13));
            }
            else
            {
                fsa = fsas.Find(f => f.SeasonCode.Equals(21));
            }
            if (fsa != null)
            {
                if (fsa.Acres > 0)
                {
                    acres = Math.Min(acres, fsa.Acres);
                }
            }

            mapSA = mapSAs.Find(m => m.SeasonCode.Equals(12));
            if (mapSA != null)
            {
                if(mapSA.Acres> 0)
                {
                    acres = Math.Min(acres, mapSA.Acres);
                }
            }

            // Each season from 10 through 21 ends with one record kept, and missing seasons are
            // created for the given crop year.
            for (int i = 10; i <= 21; i++)
            {
                mapSA = mapSAs.Find(m => m.SeasonCode.Equals(i));
                List<FieldSpreadableAcres> fList = fsas.FindAll(f => f.SeasonCode.Equals(i)).OrderBy(o => o.cropYear).ToList();
                int count = fList.Count;
                if (count.Equals(0))
                {
                    FieldSpreadableAcres newFSA = new FieldSpreadableAcres();
                    newFSA.farmID = field.farmID;
                    newFSA.fieldID = field.ID;
                    newFSA.SeasonCode = i;
                    newFSA.cropYear = cropYear;
                    newFSA.Acres = acres;
                    // Seasons 14, 17 and 20 do not take the default acres. They start at 0 and
                    // take the mapped acres for that season only when the map field has positive
                    // acres, and a mapSA can exist only when mf was found.
                    switch (i)
                    {
                        case 14:
                        case 17:
                        case 20:
                            newFSA.Acres = 0.0;
                            if (mapSA != null)
                            {
                                if (mf.Acres > 0.0)
                                {
                                    newFSA.Acres = mapSA.Acres;
                                }
                            }
                            break;
                    }
                    newFSAs.Add(newFSA);
                }
                else if (fList.Count > 1)
                {
                    // When duplicates exist, the record with the earliest crop year is kept and
                    // the rest are deleted and counted in saDuplicates; the table is saved right
                    // away for that season.
                    for (int j = 1; j < fList.Count; j++)
                    {
                        this.saDuplicates++;
                        this.DeleteFromDatabase(fList[j], false);
                    }
                    DataAccess.Data.Save(typeof(FieldSpreadableAcres), false);
                }
            }
            return newFSAs;
        }
    }
}

/*
 * Edits the in-memory data lists held by DataAccess.Data and writes them back one table at a time.
 * It covers SnapMap farm and field IDs, duplicate map fields, nutrient names and sources, and
 * fertilizer names and sources. Most methods change the records in those lists and then call
 * SaveToDatabase for each affected type, so a table is written only after every edit to it is
 * done. UpdateSnapMapField and UpdateCascade change memory only and leave saving to the caller,
 * and RepairMapFields saves only when asked. Nutrient methods take default values from the manure
 * lookup tables in LookupDataAccess, and the fertilizer update writes to the shared database
 * through SharedDataAccess.
 */
#region Using Directives
using DatabaseMaint;
using SnapPlus.DejaDAL;
using SnapPlus.LookupDAL;
using SnapPlus.SharedDAL;
using SnapPlus.Utility;
using System;
using System.Collections.Generic;
using System.Data.SQLite;
using System.Diagnostics;
using System.Data;
using System.Linq;
#endregion

namespace SnapPlus
{
    public partial class UpdateData : Abstract.AbstractSnapPlus
    {
        //************************************************************************
        #region Update Methods
        //************************************************************************

        //***********************************************************************************
        //
        //                            Snap Map
        //
        //************************************************************************
        // update farms table with new snap map id
        public bool ResetSnapMapsFarmID()
        {
            // Gives every SnapMap record of the open farm a fresh SnapMapFarmID and saves the
            // seven map tables. It then counts the tables that carry that column, logs the outcome
            // and records the new ID in the shared farm cross-reference. It returns false at once
            // when no database is active; otherwise it returns true only when the table count
            // matches the number of lists stamped.
            bool rtn = false;
            string fn = "ResetSnapMapsFarmID()";

            // check if database is active
            if (!DataAccess.Data.IsActive) return rtn;

            // get new id
            string newfarmID = Parsers.Data.GetSnapMapFarmID(Guid.NewGuid(), DateTime.Now);

            // idx gets one increment per map list stamped below, so it reaches 7 and is later
            // compared with the number of database tables that have a SnapMapFarmID column. A map
            // list added here needs its own increment.
            int idx = 0;

            // soil sample points
            DataAccess.Data.mapSoilSamplePointsList.ForEach(s => s.SnapMapFarmID = newfarmID);
            idx++;
            // recommendations
            DataAccess.Data.mapRestrictionsList.ForEach(s => s.SnapMapFarmID = newfarmID);
            idx++;
            // notes && polygons
            DataAccess.Data.mapPolygonFeaturesList.ForEach(s => s.SnapMapFarmID = newfarmID);
            idx++;
            // fields
            DataAccess.Data.mapFieldsList.ForEach(s => s.SnapMapFarmID = newfarmID);
            idx++;
            // field soils
            DataAccess.Data.mapFieldSoilsList.ForEach(s => s.SnapMapFarmID = newfarmID);
            idx++;
            // features
            DataAccess.Data.mapFeaturesList.ForEach(s => s.SnapMapFarmID = newfarmID);
            idx++;
            // farm data
            DataAccess.Data.mapFarmList.ForEach(s => s.SnapMapFarmID = newfarmID);
            idx++;                 

            // save tables to database
            this.SaveToDatabase(typeof(mapSoilSamplePoints));
            // The saves run only after all seven lists hold the new ID, so each table is written
            // with the final value.
            this.SaveToDatabase(typeof(mapRestrictions));
            this.SaveToDatabase(typeof(mapPolygonFeatures));// notes
            this.SaveToDatabase(typeof(mapFields));
            this.SaveToDatabase(typeof(mapFieldSoils));
            this.SaveToDatabase(typeof(mapFeatures));
            this.SaveToDatabase(typeof(mapFarm));

            // write to log
            string msg = " tables updated with new SnapMapFarmID - " + newfarmID;

            // check - db3 only updates farm table
            List<string> tables = new List<string>();
            EventLogEntryType et = Logging.Syslog.Log.Info;
            try
            {
                // Asks the database which of its tables have a SnapMapFarmID column. The answer
                // decides the result and the log level.
                tables = DatabaseMaint.Utility.Data.GetTablesWithColumn("SnapMapFarmID");

                // The result is true only on an exact match. For example, 7 lists and 7 tables
                // give true. A database whose only such table is the farm table gives 1 table, so
                // the result is false and the entry is logged as Info.
                rtn = tables.Count.Equals(idx);

                if (rtn) et = EventLogEntryType.Warning;

                // Puts the counts in front of the message, so the log reads, for example, "7 of 7
                // tables updated with new SnapMapFarmID - " followed by the new ID.
                msg = idx.ToString() + " of " + tables.Count.ToString() + msg; 

            }
            catch (Exception ex)
            {
                rtn = false;
                et = Logging.Syslog.Log.Error;
                // When the lookup throws, the entry carries the exception message and only the
                // list count, and the result is false.
                msg = ex.Message + "\r\n" + idx.ToString() + msg; 
            }
            Logging.Syslog.Log.WriteEntry(msg, fn, et);

            // update farm xref
            Guid id = GetData.Data.getCurrentFarmID();
            string dbName = GetData.Data.getDatabaseFileName();
            // Runs whether or not the table check succeeded. It passes the current farm ID, the
            // database file name and the new SnapMap farm ID to the shared cross-reference call.
            GetShared.Data.getFarmXRef(id, dbName, newfarmID);

            return rtn;
        }

        //************************************************************************
        //
        //                            Snap Map Update Methods
        //
        //************************************************************************
        #region SnapMap Update

        //***********************************************************************************
        //
        //                            Fields
        //
        //***********************************************************************************
        #region Field Records
        // updates the SnapMap field table
        public bool UpdateSnapMapField(Fields fld)
        {
            // Copies the field's acres, county, soil symbols, active flag, subfarm name and water
            // slope and distance onto its SnapMap record in memory, without saving. A record is
            // changed only if it exists, has a non-empty ID and has no GeoFeature text. A record
            // with geometry keeps its own values, and the result is then false.
            bool rtn = false;
            if (GetData.Data.isDatabaseActive())
            {
                string fn = "DAL::UpdateData UpdateSnapMapField(" + fld.Name + ") ";
                mapFields snapMap = GetData.Data.getMapField(fld.ID);
                if (snapMap != null)
                {
                    if (!snapMap.ID.Equals(Guid.Empty))
                    {
                        if (String.IsNullOrWhiteSpace(snapMap.GeoFeature))
                        {
                            snapMap.Acres = fld.Acres;
                            snapMap.County = fld.County;
                            snapMap.SoilSymbol = fld.SoilSymbol;
                            snapMap.SoilSymbolAg = fld.SoilSymbolAg;
                            snapMap.IsActive = fld.IsActive;
                            snapMap.SubfarmName = fld.subFarmName;
                            // The label is the field name followed by its acres in brackets. For
                            // example, a field "North" of 38.5 acres gives "North [38.5]".
                            snapMap.LabelNameAcres = fld.Name + " [" + fld.Acres.ToString() + "]";
                            snapMap.BelowFieldSlopeToWater = fld.SlopeToWater;
                            snapMap.DistanceToPerennialWater = fld.SlopeLengthToWater;
                            // The raw slope and distance values are stored next to the keys that
                            // the lookup lists translate them into, so both forms follow the
                            // field.
                            snapMap.SlopeToWaterPercent = Utility.Lists.Data.GetBelowFieldSlopeToWaterKey(fld.SlopeToWater);
                            snapMap.DistToWaterFeet = Utility.Lists.Data.GetDistanceToPerennialWaterKey(fld.SlopeLengthToWater);
                            rtn = true;
                        }
                    }
                }
            }

            return rtn;
        }

        // used to save all the fields at once for performance
        public bool UpdateSnapMapField(List<Fields> flds)
        {
            // Applies the same per-field rules as the single-field overload in one pass, with no
            // save. The result is true if at least one field's SnapMap record was updated, and
            // false for an empty list.
            bool rtn = false;

            if (GetData.Data.isDatabaseActive())
            {
                foreach (Fields fld in flds)
                {
                    mapFields snapMap = GetData.Data.getMapField(fld.ID);
                    if (snapMap != null)
                    {
                        if (!snapMap.ID.Equals(Guid.Empty))
                        {
                            if (String.IsNullOrWhiteSpace(snapMap.GeoFeature))
                            {
                                snapMap.Acres = fld.Acres;
                                snapMap.County = fld.County;
                                snapMap.SoilSymbol = fld.SoilSymbol;
                                snapMap.SoilSymbolAg = fld.SoilSymbolAg;
                                snapMap.IsActive = fld.IsActive;
                                snapMap.SubfarmName = fld.subFarmName;
                                snapMap.LabelNameAcres = fld.Name + " [" + fld.Acres.ToString() + "]";
                                snapMap.BelowFieldSlopeToWater = fld.SlopeToWater;
                                snapMap.DistanceToPerennialWater = fld.SlopeLengthToWater;
                                snapMap.SlopeToWaterPercent = Utility.Lists.Data.GetBelowFieldSlopeToWaterKey(fld.SlopeToWater);
                                snapMap.DistToWaterFeet = Utility.Lists.Data.GetDistanceToPerennialWaterKey(fld.SlopeLengthToWater);
                                rtn = true;
                            }
                        }
                    }
                }
            }

            return rtn;
        }

        // used for cut and paste field and subfield
        public bool UpdateSnapMapFieldID(Guid fieldID, string fromID, string toID)
        {
            // Moves restrictions and field soils from one SnapMap field ID to another, points them
            // at the given field ID, and then saves. A blank fromID returns false without changes.
            // Otherwise the result is true whenever the database is active, even if no record
            // matched.
            bool rtn = false;

            if (String.IsNullOrWhiteSpace(fromID)) return rtn;

            if (GetData.Data.isDatabaseActive())
            {
                DataAccess.Data.mapRestrictionsList.FindAll(s => s.SnapMapFieldID.Equals(fromID))
                    .ForEach(s => { s.fieldID = fieldID; s.SnapMapFieldID = toID; });

                // FindAll on the copied list still returns the same record objects, so the
                // assignments change the records held in mapFieldSoilsList.
                DataAccess.Data.mapFieldSoilsList.ToList().FindAll(s => s.SnapMapFieldID.Equals(fromID))
                    .ForEach(s => { s.fieldID = fieldID; s.SnapMapFieldID = toID; });

                rtn = true;

                // save and refresh DAL objects
                this.SaveToDatabase(typeof(mapFields));
                this.SaveToDatabase(typeof(mapFieldSoils));
                this.SaveToDatabase(typeof(mapRestrictions));
            }
            return rtn;
        }

        // used to update mapFields, mapFieldSoils, and mapRestrictions
        public void validateMapIDs()
        {

            // Each map field whose fieldID is empty gets a new Guid. Every field soil and
            // restriction that shares its SnapMapFieldID is stamped with that same Guid, so they
            // stay linked. The three tables are saved even when no field needed an ID.
            foreach (mapFields f in DataAccess.Data.mapFieldsList.FindAll(f => f.fieldID.Equals(Guid.Empty)))
            {
                // This must be set before the two lookups below, because their lambdas copy
                // f.fieldID into the child records.
                f.fieldID = Guid.NewGuid();
                // update all mapFieldSoils and mapRestrictions with same SnapMapFieldID
                GetData.Data.getMapFieldSoilsList(f.SnapMapFieldID).ForEach(s => s.fieldID = f.fieldID);
                GetData.Data.getMapRestrictions(f.SnapMapFieldID).ForEach(s => s.fieldID = f.fieldID);
            }

            this.SaveToDatabase(typeof(mapFields));
            this.SaveToDatabase(typeof(mapFieldSoils));
            this.SaveToDatabase(typeof(mapRestrictions));
        }

        // used when adding field in snapmap
        public void validateMapIDs(ref mapFields f)
        {
            // A lambda cannot capture a ref parameter, so the new Guid is held in a local and
            // copied from there. The field and its soils and restrictions end up with the same
            // value. The saves run even if the field already had an ID.
            if (f.fieldID.Equals(Guid.Empty))
            {
                Guid fieldID = Guid.NewGuid();
                f.fieldID = fieldID;
                GetData.Data.getMapFieldSoilsList(f.SnapMapFieldID).ForEach(s => s.fieldID = fieldID);
                GetData.Data.getMapRestrictions(f.SnapMapFieldID).ForEach(s => s.fieldID = fieldID);
            }

            this.SaveToDatabase(typeof(mapFields));
            this.SaveToDatabase(typeof(mapFieldSoils));
            this.SaveToDatabase(typeof(mapRestrictions));
        }
        #endregion

        // used to repair 2020-09-04 field issues with duplicates
        public int RepairMapFields(bool save)
        {
            
            // Removes duplicate map field records and keeps one per group. Records are split into
            // those with GeoFeature text (list1) and those without (list2). For each record not
            // yet marked, matches in both groups are found by SnapMapFieldID, when the record has
            // one, or by name. A group with exactly one match is left alone.
            int rtn = 0;
            List <mapFields> del = new List<mapFields>();
            List<mapFields> list1 = DataAccess.Data.mapFieldsList.FindAll(f => !String.IsNullOrWhiteSpace(f.GeoFeature));
            List<mapFields> list2 = DataAccess.Data.mapFieldsList.FindAll(f => String.IsNullOrWhiteSpace(f.GeoFeature));
            foreach (mapFields map in DataAccess.Data.mapFieldsList)
            {
                if (del.Find(f => f.ID.Equals(map.ID)) == null)
                {
                    // match on SnapMapFieldID or name
                    List<mapFields> l1 = list1.FindAll(f => (!String.IsNullOrWhiteSpace(map.SnapMapFieldID) && f.SnapMapFieldID.Equals(map.SnapMapFieldID)) || f.Name.Equals(map.Name));
                    List<mapFields> l2 = list2.FindAll(f => (!String.IsNullOrWhiteSpace(map.SnapMapFieldID) && f.SnapMapFieldID.Equals(map.SnapMapFieldID)) || f.Name.Equals(map.Name));
                    // For example, two geo matches and one plain match mark the second geo record
                    // and the plain record. Zero geo matches and three plain matches keep the
                    // first plain record and mark the other two. A record with no match in either
                    // group is skipped.
                    if(!(l1.Count.Equals(1) && l2.Count.Equals(0)))
                        if(!(l1.Count.Equals(0) && l2.Count.Equals(1)))
                            if (l1.Count.Equals(0) && l2.Count.Equals(0)) continue;
                            else
                            {
                                // take first from one that is present
                                for(int i = 1; i < l1.Count; i++)
                                {
                                    del.Add(l1[i]);
                                }

                                // When a geo record exists, it is the one kept and every plain
                                // match is marked. Only when there is none does the first plain
                                // match survive.
                                if(l1.Count >= 1)
                                    foreach(mapFields f1 in l2)
                                    {
                                        del.Add(f1);
                                    }
                                else
                                    for (int i = 1; i < l2.Count; i++)
                                    {
                                        del.Add(l2[i]);
                                    }
                            }
                }
            }

            // Marked records are deleted in one call after the loop, so mapFieldsList is not
            // changed while it is being enumerated. The table is written only when save is true.
            RemoveData.Data.DeleteFromList(del);
            if (save)
                this.SaveToDatabase(typeof(mapFields));
            return rtn;
        }
        #endregion

        //***********************************************************************************
        //
        //                            Nutrient
        //
        //***********************************************************************************
        #region Nutrient

        // used to create new record in database
        public NutrientNames AddNutrientName()
        {
            // Creates a nutrient name for the current farm and registers it through AddToList. The
            // caller fills in the remaining fields.
            NutrientNames rtn = new NutrientNames();
            rtn.farmID = GetData.Data.getFarmID();
            this.AddToList(rtn, true);
            return rtn;
        }

        // used to create new record in database
        public NutrientSources AddNutrientSource()
        {
            // Follows the same pattern as AddNutrientName, for a nutrient source record.
            NutrientSources rtn = new NutrientSources();
            rtn.farmID = GetData.Data.getFarmID();
            this.AddToList(rtn, true);
            return rtn;
        }

        public NutrientSources GetOrAddNutrientSource(NutrientDailyLog log, int cropYear)
        {
            // get nutrient name record - need type
            NutrientNames namRec = GetData.Data.getNutrientName(log.farmID, log.sourceName);
            // With no name record for the log's farm and source name, no source can be found or
            // built, so null is returned.
            if (namRec == null) return null;

            // test for group
            MiscData_ManureNutrient2013 mn2013 = LookupDataAccess.Data.MiscData_ManureNutrient2013List
                .Find(_ => _.ManureGroup.Equals(namRec.NutrientType));
            // The name's group must exist in the 2013 manure lookup, because its values seed a new
            // source below. If it does not, null is returned.
            if (mn2013 == null) return null;

            // look for year match
            NutrientSources rtn = GetData.Data.getNutrientSource(log.farmID, namRec.ID, log.CropYear);
            // An existing source for the log's own crop year is returned unchanged, without a
            // copy.
            if (!rtn.ID.Equals(Guid.Empty))
                return rtn;

            // new cropyear - look for matches beginning with most recent
            List<NutrientSources> list = GetData.Data.getNutrientSources(namRec.farmID, namRec.ID);
            
            // try for cropyear match
            rtn = list.Find(_ => _.CropYear.Equals(cropYear));
            // A source already stored for the requested cropYear is also returned as it is. Only
            // the later fallbacks produce a new copy.
            if (rtn != null) return rtn;
            if (rtn == null)
            {
                // try for previous year
                rtn = list.FindLast(_ => _.CropYear < cropYear);
                // When nothing matches, FindLast picks the last entry in list order that has an
                // earlier year. If none is earlier, list[0] is used. With an empty list, a record
                // is built from the lookup group's defaults.
                if (rtn == null)
                {
                    // try for most recent
                    if (list.Count > 0) rtn = list[0];
                    else
                    {
                        // create new record
                        rtn = new NutrientSources();
                        // The built record takes the log's farm, the requested year, the name's ID
                        // and type, and the nutrient values from the 2013 lookup. It is not added
                        // itself; only the copy below is added.
                        rtn.farmID = log.farmID;
                        rtn.CropYear = cropYear;
                        rtn.nutrientID = namRec.ID;
                        rtn.nutrientName = namRec.Name;
                        rtn.nutrientType = namRec.NutrientType;
                        rtn.DM = mn2013.pctDryMatter;
                        rtn.IsSolid = mn2013.IsSolid;
                        rtn.K2O = mn2013.K2O_UnincorpAvail1;
                        rtn.N = mn2013.N_UnincorpAvail1;
                        rtn.NIncorp = mn2013.N_IncorpAvailLT72;
                        rtn.NInject = mn2013.N_IncorpAvailInject;
                        rtn.P2O5 = mn2013.P2O5_UnincorpAvail1;
                        rtn.S = mn2013.S_UnincorpAvail1;
                        rtn.Units = mn2013.Units;
                    }

                }
            }
                // make copy
                NutrientSources rtn2 = new NutrientSources();
                // For example, requesting 2024 when the name has sources for 2021 and 2022, in
                // that order, copies the 2022 record. The copy gets a new ID and year 2024 and is
                // added, and the 2022 record is left untouched.
                Utility.Classes.CopyTo(rtn, rtn2);
                
                rtn2.ID = Guid.NewGuid();
                rtn2.CropYear = cropYear;
                this.AddToList(rtn2,true);
                return rtn2;
        }

        public int RenameNutrient(NutrientNames dbObj)
        {
            // Applies an edited name record. It renames the record, pushes the new name and group
            // to all its sources, and adjusts nutrient values after a group change. It then
            // renames matching apps, logs, analyses and rotation apps, and saves. It returns 0 if
            // the name is unknown; otherwise it returns 1 plus one per record touched, so 2
            // sources and 3 apps give 6.
            int rtn = 0;
            NutrientNames nameObj = DataAccess.Data.NutrientNamesList
                   .Find(Item => Item.ID.Equals(dbObj.ID));
            if (nameObj == null)
                return rtn;

            // This is compared before the name record is overwritten. The old and new lookup rows
            // below are also fetched first, because afterwards nameObj.NutrientType already holds
            // the new group.
            bool groupChanged = (nameObj.NutrientType != dbObj.NutrientType);

            // look up old and new types
            MiscData_ManureNutrient oldType = LookupDataAccess.Data.MiscData_ManureNutrientList.Find(Item => Item.ManureGroup.Equals(nameObj.NutrientType,StringComparison.OrdinalIgnoreCase));
            MiscData_ManureNutrient2013 oldType2013 = LookupDataAccess.Data.MiscData_ManureNutrient2013List.Find(Item => Item.ManureGroup.Equals(nameObj.NutrientType, StringComparison.OrdinalIgnoreCase));

            MiscData_ManureNutrient newType = LookupDataAccess.Data.MiscData_ManureNutrientList.Find(Item => Item.ManureGroup.Equals(dbObj.NutrientType, StringComparison.OrdinalIgnoreCase));
            MiscData_ManureNutrient2013 newType2013 = LookupDataAccess.Data.MiscData_ManureNutrient2013List.Find(Item => Item.ManureGroup.Equals(dbObj.NutrientType, StringComparison.OrdinalIgnoreCase));

            rtn = 1;
            // The old name is kept because apps, logs, analyses and rotation apps are found by the
            // name they currently hold.
            string oldName = nameObj.Name;
            nameObj.Name = dbObj.Name;
            nameObj.NutrientType = dbObj.NutrientType;

            // update all sources to match for name changes 
            // and nutrient group changes - apply defaults for new type

            #region Update Sources on Name and Group Change
            foreach (NutrientSources src in GetData.Data.getNutrientSources(dbObj.farmID, dbObj.ID))
            {
                src.nutrientName = dbObj.Name;
                src.nutrientType = dbObj.NutrientType;
                rtn++;

                // Switching between a solid group and a liquid group sets the source's total
                // amount to zero. If either group is missing from the 2013 lookup, the amount is
                // left as it is.
                if (newType2013 != null && oldType2013 != null && newType2013.IsSolid != oldType2013.IsSolid)
                    src.TotalAmount = 0;

                // if nutrient group change - change amounts
                if (groupChanged && newType2013 != null && oldType2013 != null && GetLookup.Data.isA2809_2013(src.CropYear))
                {
                    // Nutrient values are replaced only while they still equal the old group's
                    // 2013 lookup values, so values a user entered are kept. S is not part of the
                    // comparison but is replaced along with the rest.
                    if (src.NIncorp == oldType2013.N_IncorpAvailLT72 && src.NInject == oldType2013.N_IncorpAvailInject &&
                       src.N == oldType2013.N_UnincorpAvail1 && src.P2O5 == oldType2013.P2O5_UnincorpAvail1 &&
                       src.K2O == oldType2013.K2O_UnincorpAvail1)
                    {
                        src.NIncorp = newType2013.N_IncorpAvailLT72;
                        src.NInject = newType2013.N_IncorpAvailInject;
                        src.N = newType2013.N_UnincorpAvail1;
                        src.P2O5 = newType2013.P2O5_UnincorpAvail1;
                        src.K2O = newType2013.K2O_UnincorpAvail1;
                        src.S = newType2013.S_UnincorpAvail1;
                    }
                    else
                        if (newType != null && oldType != null && src.NIncorp == oldType.N_IncorpAvail1 &&
                        src.N == oldType.N_UnincorpAvail1 && src.P2O5 == oldType.P2O5_UnincorpAvail1 &&
                        src.K2O == oldType.K2O_UnincorpAvail1)
                    {
                        // This branch handles values that match the older lookup table instead.
                        // NInject takes the same N_IncorpAvail1 value as NIncorp here.
                        src.NIncorp = newType.N_IncorpAvail1;
                        src.NInject = newType.N_IncorpAvail1;
                        src.N = newType.N_UnincorpAvail1;
                        src.P2O5 = newType.P2O5_UnincorpAvail1;
                        src.K2O = newType.K2O_UnincorpAvail1;
                        src.S = newType.S_UnincorpAvail1;
                    }
                }

                // update from copy of lookup - a group the lookup lacks leaves them as they are
                if(GetLookup.Data.isA2809_2013(src.CropYear))
                {
                    // continue ends this source's pass. Since this is the last step of the loop,
                    // only DM, the solid flag and units are left unchanged.
                    if (newType2013 == null) continue;
                    src.DM = newType2013.pctDryMatter;
                    src.IsSolid = newType2013.IsSolid;
                    src.Units = newType2013.Units;
                }
                else if (newType != null)
                {
                    // Years outside the 2013 range take DM, the solid flag and units from the
                    // older lookup, when it has the group.
                    src.DM = newType.pctDryMatter;
                    src.IsSolid = newType.IsSolid;
                    src.Units = newType.Units;
                }
            }
            #endregion

            // update all apps and logs - name change only
            foreach (NutrientApps app in GetData.Data.getNutrientApps(Guid.Empty, oldName))
            {
                // Apps are matched by the old name, which is why oldName was captured before the
                // name record was overwritten.
                app.sourceName = dbObj.Name;
                rtn++;
            }

            foreach (NutrientDailyLog log in GetData.Data.getNutrientDailyLog(Guid.Empty, oldName))
            {
                log.sourceName = dbObj.Name;
                rtn++;
            }

            foreach (ManureAnalysis ma in GetData.Data.getManureAnalysis(Guid.Empty, oldName))
            {
                ma.sourceName = dbObj.Name;
                rtn++;
            }

            foreach (RotationApps app in GetData.Data.getRotationAppsBySourceName(Guid.Empty, oldName))
            {
                app.sourceName = dbObj.Name;
                rtn++;
            }

            // Every table these steps may have changed is saved together, after all edits are
            // done.
            SaveToDatabase(typeof(NutrientNames));
            SaveToDatabase(typeof(NutrientSources));
            SaveToDatabase(typeof(NutrientApps));
            SaveToDatabase(typeof(NutrientDailyLog));
            SaveToDatabase(typeof(ManureAnalysis));
            SaveToDatabase(typeof(RotationApps));
            SaveToDatabase(typeof(PitSources));

            return rtn;
        }

        // used for player
        public bool UpdateCascade(NutrientNames dbObj)
        {
            // Renames in memory only. It updates the name record and its sources' name and type,
            // then renames the apps, rotation apps and daily logs linked through those sources'
            // IDs rather than by the old name. Nothing is saved and no nutrient values change. The
            // result is false only when the name is not in the list.
            bool rtn = false;
            NutrientNames name = DataAccess.Data.NutrientNamesList
                   .Where(nn => nn.ID.Equals(dbObj.ID)).FirstOrDefault();
            if (name == null)
                return rtn;

            name.Name = dbObj.Name;
            name.NutrientType = dbObj.NutrientType;

            // update all sources to match for name changes 

            #region Update Sources on Name Change
            foreach (NutrientSources src in DataAccess.Data.NutrientSourcesList
                .Where(ns => ns.nutrientID.Equals(dbObj.ID))
                .ToList())
            {
                src.nutrientName = dbObj.Name;
                src.nutrientType = dbObj.NutrientType;
            }
            #endregion

            // update all apps and logs - name change only
            List<Guid> srcIDs = DataAccess.Data.NutrientSourcesList.Where(ns => ns.nutrientID.Equals(dbObj.ID)).Select(ns => ns.ID).ToList();
            // srcIDs holds the IDs of every source of this name, so records are matched by source
            // ID. A record of a different nutrient that happens to share the name is not touched.
            foreach (NutrientApps app in DataAccess.Data.NutrientAppsList
                .Where(na => srcIDs.Contains(na.sourceID))
                .ToList())
            {
                app.sourceName = dbObj.Name;
            }

            foreach (RotationApps app in DataAccess.Data.RotationAppsList
                .Where(ra => srcIDs.Contains(ra.sourceID))
                .ToList())
            {
                app.sourceName = dbObj.Name;
            }

            foreach (NutrientDailyLog log in DataAccess.Data.NutrientDailyLogList
                .Where(nl => srcIDs.Contains(nl.sourceID))
                .ToList())
            {
                log.sourceName = dbObj.Name;
            }

            rtn = true;

            return rtn;
        }

        // used to remove items that have no cross-reference
        public int PurgeSourceNames()
        {
            // Deletes nutrient names and fertilizer names that no source refers to. It saves each
            // names table once after its loop, logs each non-zero count, and returns the total for
            // both.
            int rtn = 0;

            int count = 0;
            for (int i = 0; i < DataAccess.Data.NutrientNamesList.Count; i++)
            {
                NutrientNames rec = DataAccess.Data.NutrientNamesList[i];
                if (GetData.Data.getNutrientSources(rec.farmID, rec.ID).Count.Equals(0))
                {
                    count++;
                    this.DeleteFromDatabase(rec, false);
                }
            }
            // The nutrient names table is written once, after all deletions in the loop.
            DataAccess.Data.Save(typeof(NutrientNames),false);

            rtn += count;
            if (count > 0)
                Logging.Syslog.Log.WriteEntry("Nutrient names purged: " + count.ToString(), Logging.Syslog.Log.Info);

            // count is reset so that the fertilizer log entry reports only fertilizer names.
            count = 0;
            for (int i = 0; i < DataAccess.Data.FertilizerNamesList.Count; i++)
            {
                FertilizerNames rec = DataAccess.Data.FertilizerNamesList[i];
                if (GetData.Data.getFertilizerSources(rec.farmID, rec.ID).Count.Equals(0))
                {
                    count++;
                    this.DeleteFromDatabase(rec, false);
                }
            }
            DataAccess.Data.Save(typeof(FertilizerNames), false);

            rtn += count;
            if (count > 0)
                Logging.Syslog.Log.WriteEntry("Fertilizer names purged: " + count.ToString(), Logging.Syslog.Log.Info);

            return rtn;
        }
        #endregion

        //***********************************************************************************
        //
        //                            Fertilizer
        //
        //***********************************************************************************
        /// <summary>
        /// returns number of fertilizer sources that were added to the shared DB
        /// </summary>
        /// <returns></returns>
        public int UpdateMiscData_Fertilizers()
        {
            // Adds a fertilizer from the lookup list to the shared database when the shared copy
            // has no record for it. A fertilizer is considered only if it has a name, is not the
            // excluded "Ammonium thiosulfate (AMS)" entry and is not on the obsolete list. Returns
            // the number of records created this way.
            int rtn = 0;
            List<MiscData_SnapFertilizer> list = GetLookup.Data.getMiscData_Fertilizers();
            foreach (MiscData_SnapFertilizer lookup in LookupDataAccess.Data.MiscData_SnapFertilizerList)
            {
                // test to see if fertilizer name needs to be added
                if (!lookup.Name.Trim().Equals("Ammonium thiosulfate (AMS)", StringComparison.OrdinalIgnoreCase)
                    && !String.IsNullOrWhiteSpace(lookup.Name) // cannot add without a name, otherwise causes error
                    && GetShared.Data.obsoleteFertilizers.FindIndex(Item => Item.Equals(lookup.Name, StringComparison.OrdinalIgnoreCase)) < 0)
                {
                    // get latest copy of database for source name to test
                    SharedDAL.FertilizerSources rec = GetShared.Data.getFertilizerSourceCopy(lookup.Name);
                    // if null something has gone wrong - do not add new fertilizer source
                    if (rec == null)
                        continue;

                    // An empty ID means the shared data has no usable record under that name, so a
                    // fresh one is built from the lookup values. A non-empty ID means the record
                    // already exists and nothing is added.
                    if (rec.ID.Equals(Guid.Empty))
                    {
                        // either doesn't exist or it does exist but no longer found in new release database - add
                        // create new record without fertilizer id and location id
                        rec = new SharedDAL.FertilizerSources();
                        rec.Name = lookup.Name;
                        rec.B = lookup.B;
                        rec.Ca = lookup.Ca;
                        rec.LiquidDensity = lookup.Density;
                        rec.IsSolid = lookup.IsSolid;
                        rec.K2O = lookup.K2O;
                        rec.Mg = lookup.Mg;
                        rec.Mn = lookup.Mn;
                        rec.N = lookup.N;
                        rec.P2O5 = lookup.P2O5;
                        rec.S = lookup.S;
                        rec.Zn = lookup.Zn;

                        // add row to the shared database

                        try
                        {
                            // A failure on one record is logged, and the loop goes on with the
                            // next fertilizer.
                            this.AddToList(rec);
                            Logging.Syslog.Log.WriteEntry("Add shared fertilizer: " + rec.Name, Logging.Syslog.Log.Info);
                        }
                        catch (Exception ex)
                        {
                            Logging.Syslog.Log.WriteEntry(ex.Message, "Error adding shared fertilizer: " + rec.Name, Logging.Syslog.Log.Error);
                        }

                        // count how many sources were added to the shared DB
                        rtn++;
                    }
                }
            }

            // Save comes before Refresh, so the rows added above are written before the shared
            // lists are reloaded. A failure in either call is logged, not thrown.
            try
            {
                // save shared list
                SharedDataAccess.Data.Save();
                // refresh to localize
                SharedDataAccess.Data.Refresh();
            }
            catch (Exception ex)
            {
                Logging.Syslog.Log.WriteEntry(ex.Message, "UpdateData::UpdateMiscData_Fertilizers", Logging.Syslog.Log.Error);
            }

            return rtn;
        }

        // used to create new record in database
        public FertilizerNames AddFertilizerName()
        {
            // Creates a fertilizer name for the current farm and registers it through AddToList.
            // The caller fills in the rest.
            FertilizerNames rtn = new FertilizerNames();
            rtn.farmID = GetData.Data.getFarmID();
            this.AddToList(rtn, true);
            return rtn;
        }

        // used to create new record in database
        public DejaDAL.FertilizerSources AddFertilizerSource()
        {
            // Creates a farm-level fertilizer source from DejaDAL, which is a different type from
            // the SharedDAL FertilizerSources added to the shared database above.
            DejaDAL.FertilizerSources rtn = new DejaDAL.FertilizerSources();
            rtn.farmID = GetData.Data.getFarmID();
            this.AddToList(rtn, true);
            return rtn;
        }
        #endregion
    }
}

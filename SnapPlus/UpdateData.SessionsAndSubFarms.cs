/*
 * Adds and updates records in the in-memory lists exposed through DataAccess.Data, and can also
 * persist them by calling SaveToDatabase with the record type. The AddToList overloads share one
 * pattern: stop when no database is active or the object has no ID, then reject or merge
 * duplicates found with Find, then add to the UndoRedoList, and report success by comparing the
 * list count before and after. The batch overloads pass each item to the single-item overload with
 * commit false and then save once when commit is set. The higher-level methods for sessions,
 * versions, sub-farms, groups, GDD overrides and crop years look up or build records through
 * GetData.Data, send them through AddToList, and then save.
 */
using DejaVu.Collections.Generic;
using SnapPlus.DejaDAL;
using System;
using System.Collections.Generic;
using System.Data.SQLite;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Security.Principal;
using System.Text.RegularExpressions;
using Syslog = SnapPlus.Logging.Syslog;

namespace SnapPlus
{
    /// <summary>
    /// Update the data loaded in memory - make sure that all brand new rows have valid and unique PK. Do not save. 
    /// Because these are all in-memory updates, let these throw on out of memory error. 
    /// </summary>
    public partial class UpdateData : SnapPlus.Abstract.AbstractSnapPlus
    {
        // add to list parameterized (add obj to the in memory list of what is already loaded from the database. Do not save to the database. )
        //Find a matching record in the list, do not add if primary key is duplicted, if groupField key is duplicated, if empty guid return false otherwise add.
        // return false if not added
        // most objects always add, some objects commit then save right away.
        #region Add to List
        public bool AddToList(mapFeatures obj, bool commit)
        {
            // addedFlag starts false, so every early return below reports that nothing was added.
            bool addedFlag = false;
            // When no database is active, the method returns false instead of throwing, and the
            // list is left untouched.
            if (!GetData.Data.isDatabaseActive())
            {
                return addedFlag;
            }
            // A null object or an empty Guid ID is rejected, so callers must assign an ID before
            // calling.
            if (obj == null || obj.ID == Guid.Empty)
            {
                return addedFlag;
            }
            UndoRedoList<mapFeatures> theList;
            theList = DataAccess.Data.mapFeaturesList;

            // A match on either SnapMapPointID or ID counts as a duplicate. A feature with a new
            // ID but an existing map point is therefore rejected, and no log entry is written.
            if (theList.Find(delegate (mapFeatures f) { return (f.SnapMapPointID.Equals(obj.SnapMapPointID) || f.ID.Equals(obj.ID)); }) != null)
            {
                return addedFlag;
            }
            // The second check rejects a feature whose GeoFeature, FeatureCategory, FeatureClass,
            // FeatureCode and FeatureType all equal those of an existing entry, even when both
            // keys differ. Only this kind of duplicate is logged as a warning.
            if (theList.Find(delegate (mapFeatures f) { return (f.GeoFeature.Equals(obj.GeoFeature) && f.FeatureCategory.Equals(obj.FeatureCategory) && f.FeatureClass.Equals(obj.FeatureClass) && f.FeatureCode.Equals(obj.FeatureCode) && f.FeatureType.Equals(obj.FeatureType)); }) != null)
            {
                Syslog.Log.WriteEntry("Duplicate " + obj.FeatureClass + ", " + obj.GeoFeature, "AddToList", Syslog.Log.Warning);
                return addedFlag;
            }

            try
            {
                // The count is taken before the add, and success means the list grew. If
                // SaveToDatabase throws after the Add, the item stays in memory but the method
                // still returns false.
                int numberOfUnits = theList.Count;
                // With commit, the add is followed at once by a save for the mapFeatures type.
                // Without commit, the add stays in memory until a later save.
                if (commit)
                {
                    theList.Add(obj);
                    SaveToDatabase(typeof(mapFeatures));
                }
                else
                {
                    theList.Add(obj);
                }
                addedFlag = theList.Count > numberOfUnits;
            }
            catch (Exception ex)
            {
                // Exceptions from Add or from the save are logged and swallowed, and the caller
                // only sees the false result.
                Syslog.Log.WriteEntry(ex.Message, AddToDB, Syslog.Log.Error);
            }
            return addedFlag;
        }

        /// <summary>
        /// Returns the added count minus the list size. For example, 5 objects with 3 accepted
        /// gives -2, and 0 means all were accepted.
        /// </summary>
        public int AddToList(List<mapFeatures> objs, bool commit)
        {
            // objs.Count is read before the try, so a null list throws to the caller. An empty
            // list returns 0 straight away because neither loop runs.
            int addedFlag = -objs.Count;
            if (!GetData.Data.isDatabaseActive())
            {
                return addedFlag;
            }
            try
            {
                // Both branches add items with commit false. The flag only decides whether a
                // single save follows the loop, so one save covers the whole batch instead of one
                // per item.
                if (commit)
                {
                    foreach (mapFeatures obj in objs)
                    {
                        if (this.AddToList(obj, false))
                        {
                            addedFlag++;
                        }
                    }
                    SaveToDatabase(typeof(mapFeatures));
                }
                else
                {
                    foreach (mapFeatures obj in objs)
                    {
                        if (this.AddToList(obj, false))
                        {
                            addedFlag++;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // If the save throws, the count returned still reflects the items already placed
                // in memory.
                Syslog.Log.WriteEntry(ex.Message, AddToDBL, Syslog.Log.Error);
            }
            return addedFlag;
        }

        public bool AddToList(mapPolygonFeatures obj, bool commit)
        {
            bool addedFlag = false;
            if (!GetData.Data.isDatabaseActive())
            {
                return addedFlag;
            }
            // Polygon features are checked for duplicates by ID alone, with no second content
            // comparison as for mapFeatures.
            if (obj == null || obj.ID == Guid.Empty)
            {
                return addedFlag;
            }
            UndoRedoList<mapPolygonFeatures> theList;
            theList = DataAccess.Data.mapPolygonFeaturesList;

            if (theList.Find(delegate (mapPolygonFeatures f) { return (f.ID.Equals(obj.ID)); }) != null)
            {
                return addedFlag;
            }

            try
            {
                int numberOfUnits = theList.Count;
                if (commit)
                {
                    theList.Add(obj);
                    SaveToDatabase(typeof(mapPolygonFeatures));
                }
                else
                {
                    theList.Add(obj);
                }
                addedFlag = theList.Count > numberOfUnits;
            }
            catch (Exception ex)
            {
                Syslog.Log.WriteEntry(ex.Message, AddToDB, Syslog.Log.Error);
            }
            return addedFlag;
        }

        public bool AddToList(mapSoilSamplePoints obj, bool commit)
        {
            bool addedFlag = false;
            if (!GetData.Data.isDatabaseActive())
            {
                return addedFlag;
            }
            if (obj != null)
            {
                // The farm ID is replaced through ValidateFarmID before the other checks. The
                // caller's object keeps the validated farm ID even if it is then rejected as a
                // duplicate.
                obj.farmID = this.ValidateFarmID(obj.farmID, typeof(mapSoilSamplePoints));
            }
            if (obj == null || obj.ID == Guid.Empty)
            {
                return addedFlag;
            }

            UndoRedoList<mapSoilSamplePoints> theList;
            theList = DataAccess.Data.mapSoilSamplePointsList;

            // Soil sample points are deduplicated by ID only. A repeated ID returns false without
            // logging.
            if (theList.Find(delegate (mapSoilSamplePoints f) { return (f.ID.Equals(obj.ID)); }) != null)
            {
                return addedFlag;
            }

            try
            {
                int numberOfUnits = theList.Count;
                if (commit)
                {
                    theList.Add(obj);
                    SaveToDatabase(typeof(mapSoilSamplePoints));
                }
                else
                {
                    theList.Add(obj);
                }
                addedFlag = theList.Count > numberOfUnits;
            }
            catch (Exception ex)
            {
                Syslog.Log.WriteEntry(ex.Message, AddToDB, Syslog.Log.Error);
            }
            return addedFlag;
        }

        public bool AddToList(mapAnnotations obj, bool commit)
        {
            bool addedFlag = false;
            if (!GetData.Data.isDatabaseActive())
            {
                return addedFlag;
            }
            if (obj == null || obj.ID == Guid.Empty)
            {
                return addedFlag;
            }
            UndoRedoList<mapAnnotations> theList;
            theList = DataAccess.Data.mapAnnotationsList;

            if (theList.Find(delegate (mapAnnotations f) { return (f.ID.Equals(obj.ID)); }) != null)
            {
                return addedFlag;
            }

            try
            {
                int numberOfUnits = theList.Count;
                if (commit)
                {
                    theList.Add(obj);
                    SaveToDatabase(typeof(mapAnnotations));
                }
                else
                {
                    theList.Add(obj);
                }
                addedFlag = theList.Count > numberOfUnits;
            }
            catch (Exception ex)
            {
                Syslog.Log.WriteEntry(ex.Message, AddToDB, Syslog.Log.Error);
            }
            return addedFlag;
        }

        public bool AddToList(mapDifferences obj, bool commit)
        {
            bool addedFlag = false;
            if (!GetData.Data.isDatabaseActive())
            {
                return addedFlag;
            }
            if (obj == null || obj.ID == Guid.Empty)
            {
                return addedFlag;
            }
            UndoRedoList<mapDifferences> theList;
            theList = DataAccess.Data.mapDifferencesList;

            mapDifferences dbObj;
            // A match needs the same ID and either the same columnIndex or the same columnName. A
            // hit updates the stored entry in place instead of adding a second one.
            dbObj = theList.Find(delegate (mapDifferences f) { return (f.ID.Equals(obj.ID) && (f.columnIndex.Equals(obj.columnIndex) || f.columnName.Equals(obj.columnName))); });

            try
            {
                int numberOfUnits = theList.Count;

                if (commit)
                {
                    // On a match, only columnIndex, columnName and Dismissed are copied onto the
                    // stored entry, and its other properties keep their values. addedFlag is set
                    // true even though the list does not grow.
                    if (dbObj != null)
                    {
                        dbObj.columnIndex = obj.columnIndex;
                        dbObj.columnName = obj.columnName;
                        dbObj.Dismissed = obj.Dismissed;
                        addedFlag = true;
                    }
                    else
                    {
                        theList.Add(obj);
                    }
                    SaveToDatabase(typeof(mapDifferences));
                }
                else
                {
                    if (dbObj != null)
                    {
                        dbObj.columnIndex = obj.columnIndex;
                        dbObj.columnName = obj.columnName;
                        dbObj.Dismissed = obj.Dismissed;
                        addedFlag = true;
                    }
                    else
                    {
                        theList.Add(obj);
                    }
                }
                // The result is true for either an in-place update or a new entry. For example, an
                // update with the count still at 10 gives true through the first operand.
                addedFlag = (addedFlag || theList.Count > numberOfUnits);
            }
            catch (Exception ex)
            {
                Syslog.Log.WriteEntry(ex.Message, AddToDB, Syslog.Log.Error);
            }
            return addedFlag;
        }

        public int AddToList(List<mapDifferences> objs, bool commit)
        {
            // This works like the mapFeatures batch, but because each item is an upsert, updated
            // entries also raise the count. Three updates out of three items give 0.
            int addedFlag = -objs.Count;
            if (!GetData.Data.isDatabaseActive())
            {
                return addedFlag;
            }
            try
            {
                if (commit)
                {
                    foreach (mapDifferences obj in objs)
                    {
                        if (this.AddToList(obj, false))
                        {
                            addedFlag++;
                        }
                    }
                    SaveToDatabase(typeof(mapDifferences));
                }
                else
                {
                    foreach (mapDifferences obj in objs)
                    {
                        if (this.AddToList(obj, false))
                        {
                            addedFlag++;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Syslog.Log.WriteEntry(ex.Message, AddToDBL, Syslog.Log.Error);
            }
            return addedFlag;
        }

        public bool AddToList(mapSpreadableAcres obj, bool commit)
        {
            bool addedFlag = false;
            if (!GetData.Data.isDatabaseActive())
            {
                return addedFlag;
            }
            if (obj != null)
            {
                // The farm ID is validated before the null and empty-ID checks, as for soil sample
                // points.
                obj.farmID = this.ValidateFarmID(obj.farmID, typeof(mapSpreadableAcres));
            }
            if (obj == null || obj.ID == Guid.Empty)
            {
                return addedFlag;
            }
            UndoRedoList<mapSpreadableAcres> theList;
            theList = DataAccess.Data.mapSpreadableAcresList;

            mapSpreadableAcres dbObj;
            // Spreadable acres are matched by mapID and SeasonCode, not by ID. This path keeps at
            // most one entry per map and season, and a second entry for the same pair is merged
            // into the first.
            dbObj = theList.Find(delegate (mapSpreadableAcres f) { return (f.mapID.Equals(obj.mapID) && f.SeasonCode.Equals(obj.SeasonCode)); });
            // addFlag holds the count before the add, for the comparison at the end. It is
            // unrelated to the returned addedFlag.
            int addFlag = theList.Count;
            if (dbObj != null)
            {
                try
                {
                    // The stored ID is saved first and written back after CopyTo. The existing
                    // record keeps its key whatever the copy wrote, so the incoming object's ID is
                    // dropped.
                    Guid ID = dbObj.ID;
                    if (commit)
                    {
                        Utility.Classes.CopyTo(obj, dbObj);
                        dbObj.ID = ID;
                        SaveToDatabase(typeof(mapSpreadableAcres));
                    }
                    else
                    {
                        Utility.Classes.CopyTo(obj, dbObj);
                        dbObj.ID = ID;
                    }
                    // The merge path returns true without adding obj to the list. The caller's
                    // object is not the instance held in memory afterwards.
                    return true;
                }
                catch (Exception ex)
                {
                    Syslog.Log.WriteEntry(ex.Message, AddToDB + " - Copy", Syslog.Log.Error);
                    // A failure while copying or saving is logged and reported as false. The
                    // stored record may already hold some of the copied values.
                    return addedFlag;
                }

            }
            // Unlike the other overloads, this add and save run outside any try, so exceptions
            // here reach the caller.
            theList.Add(obj);
            if (commit)
            {
                SaveToDatabase(typeof(mapSpreadableAcres));
            }
            addedFlag = theList.Count > addFlag;
            return addedFlag;
        }

        public int AddToList(List<mapSpreadableAcres> objs, bool commit)
        {
            // Each item goes through the merge-or-add logic above, so both merged and newly added
            // records count toward the total.
            int addedFlag = -objs.Count;
            if (!GetData.Data.isDatabaseActive())
            {
                return addedFlag;
            }
            try
            {
                if (commit)
                {
                    foreach (mapSpreadableAcres obj in objs)
                    {
                        if (this.AddToList(obj, false))
                        {
                            addedFlag++;
                        }
                    }
                    SaveToDatabase(typeof(mapSpreadableAcres));
                }
                else
                {
                    foreach (mapSpreadableAcres obj in objs)
                    {
                        if (this.AddToList(obj, false))
                        {
                            addedFlag++;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Syslog.Log.WriteEntry(ex.Message, AddToDBL, Syslog.Log.Error);
            }
            return addedFlag;
        }
        #endregion

        // Update User has a purgeUserOpen() function.
        #region Update User

        /// <summary>
        /// AddbUser_StartSession
        /// </summary>
        /// <param name="repairMask"></param>
        /// <returns></returns>
        public dbUsers AddbUser_StartSession(int repairMask)
        {
            // srname is used as the log source if anything in the try fails.
            string srname = "DAL::UpdateData AddbUser_StartSession ";

            // The record is created before the try, so a usable object is returned even when
            // filling or saving it throws.
            dbUsers dbObj = new dbUsers();

            try
            {
                // The start time is stored as text in local time, in "yyyy-MM-dd HH:mm:ss" form.
                // The end and resume methods parse this field back with DateTime.TryParse.
                dbObj.InDateTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                // ClosedProperly starts false and becomes true only when UpdatedbUser_EndSession
                // runs. A session that ends any other way keeps false.
                dbObj.ClosedProperly = false;
                dbObj.Name = System.Security.Principal.WindowsIdentity.GetCurrent().Name;
                // The OS description and a memory reading are joined with CRLF and stored in one
                // field.
                dbObj.OperatingSystem = Utility.Files.getOSInfo() + "\r\n" + Utility.Parsers.Data.GetTotalMemoryInBytes("AddbUser_StartSession");
                dbObj.RepairVersionMask = repairMask;
                // The record is passed to AddToList with commit, and then the dbUsers type is
                // saved again explicitly. Errors from either call are only logged.
                this.AddToList(dbObj, true);
                SaveToDatabase(typeof(dbUsers));
            }
            catch (Exception ex)
            {
                Syslog.Log.WriteEntry(ex.Message, srname, Syslog.Log.Error);
            }

            return dbObj;
        }

        /// <summary>
        /// Takes the session record by ref and closes it in place. It returns false, changing
        /// nothing, when the record is null.
        /// </summary>
        public bool UpdatedbUser_EndSession(ref dbUsers dbObj)
        {
            bool updateFlag = false;
            if (dbObj == null)
            {
                return updateFlag;
            }
            DateTime inDateTime;
            // A start time that does not parse also returns false before any field is touched, so
            // no session gets an end time without a valid start.
            if (!DateTime.TryParse(dbObj.InDateTime, out inDateTime))
            {
                return updateFlag;
            }
            DateTime outDateTime = DateTime.Now;

            dbObj.OutDateTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
            dbObj.ClosedProperly = true;
            // The elapsed hours come from the parsed start time and the current time, using
            // getElapsedTimeHours.
            dbObj.ElapsedHours = Utility.DateTimeUtil.getElapsedTimeHours(inDateTime, outDateTime);
            updateFlag = true;
            // updateFlag is set before the save, and the save for the dbUsers type happens on
            // every path that reaches this point.
            SaveToDatabase(typeof(dbUsers));

            return updateFlag;
        }

        public bool UpdatedbUser_ResumeSession(ref dbUsers dbObj)
        {
            bool updateFlag = false;
            if (dbObj == null)
            {
                return updateFlag;
            }
            DateTime inDateTime;
            // The same preconditions as ending a session apply: the record must not be null and
            // InDateTime must parse.
            if (!DateTime.TryParse(dbObj.InDateTime, out inDateTime))
            {
                return updateFlag;
            }

            //make room to start again.
            dbObj.OutDateTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
            // Reopening clears the end time and the elapsed hours and sets ClosedProperly false,
            // so the record looks like a session that is still open. The original InDateTime is
            // kept.
            dbObj.ClosedProperly = false;
            dbObj.OutDateTime = "";
            dbObj.ElapsedHours = 0;
            updateFlag = true;
            // The reopened state is saved at once, so a crash before the next end call leaves
            // ClosedProperly false in storage.
            SaveToDatabase(typeof(dbUsers));

            return updateFlag;
        }

        // add dbVersion
        /// <summary>
        /// AdddbVersion_NewDatabase
        /// </summary>
        /// <param name="fileName"></param>
        public dbVersion AdddbVersion_NewDatabase(string fileName)
        {
            // The database version strings come from DatabaseMaint.Utility.Data and are copied
            // into the new dbVersion record alongside the application version.
            string versDate = DatabaseMaint.Utility.Data.DataBase_Version;
            string dbDate = DatabaseMaint.Utility.Data.DataBase_VersionDate;
            string r2Moses = DatabaseMaint.Utility.Data.R2MosesVersion;
            // The application version is the ProductVersion of the file that holds the executing
            // assembly.
            FileVersionInfo version = FileVersionInfo.GetVersionInfo(Assembly.GetExecutingAssembly().Location);
            string app = version.ProductVersion;

            dbVersion dbObj = new dbVersion();
            dbObj.UpdateBy = WindowsIdentity.GetCurrent().Name;
            dbObj.UpdateDate = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
            // The given path is split into file name and folder. For example, "data\farm.db" gives
            // Filename "farm.db" and FilePath "data".
            dbObj.Filename = Path.GetFileName(fileName);
            dbObj.FilePath = Path.GetDirectoryName(fileName);
            dbObj.Version = app;
            dbObj.Build = dbDate;
            dbObj.R2MosesVersionDate = r2Moses;
            // SnapPlusVersion is derived from the product version through getVersionDateStr,
            // called with an empty first argument.
            dbObj.SnapPlusVersion = Utility.Parsers.Data.getVersionDateStr("", app);
            dbObj.A2809VersionDate = "2015-11-15";

            // The record is added with commit and then its type is saved explicitly. The record is
            // returned whether or not these calls succeeded.
            this.AddToList(dbObj, true);
            SaveToDatabase(typeof(dbVersion));
            return dbObj;
        }

        /// <summary>
        /// purgeUserOpen
        /// </summary>
        /// <param name="name"></param>
        /// <returns></returns>
        public List<dbUsers> purgeUserOpen(string name)
        {
            // Deletes the session records that getUserOpen returns for the given name and commits
            // the deletion. It returns those same records to the caller.
            List<dbUsers> openUsers;
            openUsers = GetData.Data.getUserOpen(name);
            DataAccess.Data.Delete(openUsers);
            DataAccess.Data.Save(false);
            return openUsers;
        }
        #endregion

        #region Subfarm
        /// <summary>
        /// AddSubFarm
        /// </summary>
        /// <returns></returns>
        public SubFarmNames AddSubFarmName()
        {
            // A blank sub-farm record is created for the current farm and committed straight away.
            // Its other fields keep their defaults.
            SubFarmNames dbObj = new SubFarmNames();
            dbObj.farmID = GetData.Data.getFarmID();
            this.AddToList(dbObj, true);
            SaveToDatabase(typeof(SubFarmNames));

            return dbObj;
        }

        /// <summary>
        /// AddSubFarmName
        /// </summary>
        /// <param name="dbObj"></param>
        /// <returns></returns>
        public SubFarmNames AddSubFarmName(SubFarmNames dbObj)
        {
            SubFarmNames dbLookup;
            //check to make sure name is unique. 
            //1. if lookup = null, save with new name.
            //2. if lookup = state id but not the same object overwrite state id.
            //3. if lookup = state id and ID same and name same, do nothing.
            dbLookup = GetData.Data.getSubFarmName(dbObj.farmID, dbObj.ID);

            // The lookup uses the farm ID and the object's ID, not its name. A missing or empty-ID
            // result means the object is new and is added with commit.
            if (dbLookup == null || dbLookup.ID == Guid.Empty)
            {
                this.AddToList(dbObj, true);
            }
            else
            {
                // For a known sub-farm, the incoming values are copied onto the stored record
                // instead of adding a second one.
                Utility.Classes.CopyTo(dbObj, dbLookup);
                dbObj.IsDirty = true;
            }

            // SubFarmNames is saved in both branches before the caller's object is returned.
            SaveToDatabase(typeof(SubFarmNames));

            return dbObj;
        }

        #region Subfarm Fields
        /// <summary>
        /// AddSubFarmFields
        /// </summary>
        /// <param name="subfarm"></param>
        /// <param name="selected"></param>
        public int AddSubFarmFields(SubFarmNames subfarm, List<string> selected)
        {
            // Here the sub-farm is looked up by name. An unknown sub-farm is added without commit,
            // and a known one has its Name replaced by the stored spelling before the field
            // queries below use it.
            SubFarmNames dbLookup;
            dbLookup = GetData.Data.getSubFarmName(subfarm.farmID, subfarm.Name);
            if (dbLookup == null || dbLookup.ID == Guid.Empty)
            {
                this.AddToList(subfarm, false);
            }
            else
            {
                subfarm.Name = dbLookup.Name;
            }

            List<Fields> fieldsDb;
            //get all fields for this sub-farm
            fieldsDb = GetData.Data.getAllFieldsInSubFarm(subfarm.farmID, subfarm.Name);

            //update map fields in that set
            List<mapFields> mapfieldsDb;
            // The map fields found for the sub-farm are given its name again, which aligns them
            // with the spelling taken from the stored record.
            mapfieldsDb = GetData.Data.getMapFieldsInSubfarm(subfarm.farmID, subfarm.Name);
            foreach (mapFields mapField in mapfieldsDb)
            {
                mapField.SubfarmName = subfarm.Name;
            }

            List<Fields> workList = new List<Fields>();
            // Fields currently in the sub-farm but missing from selected have their sub-farm name
            // cleared. IndexOf is an exact, case-sensitive match, so "North" does not match
            // "north".
            foreach (Fields field in fieldsDb)
            {
                if (selected.IndexOf(field.Name) < 0)
                {
                    field.subFarmName = "";
                    workList.Add(field);
                }
            }
            // Each selected name is looked up as a field of this farm. Fields with a real ID that
            // are not already in the sub-farm are moved into it, and names that resolve to an
            // empty ID are skipped.
            foreach (String value in selected)
            {
                Fields field;
                field = GetData.Data.getFieldByName(subfarm.farmID, value);
                if (!field.ID.Equals(Guid.Empty))
                {
                    if (!field.subFarmName.Equals(subfarm.Name))
                    {
                        field.subFarmName = subfarm.Name;
                        workList.Add(field);
                    }
                }
            }

            // Every change above is made in place on loaded objects, so this one Save(false)
            // persists them all, and its result is returned.
            return DataAccess.Data.Save(false);
        }

        public int RenameSubFarm(string fromName, string toName)
        {
            // saveCnt counts the records renamed, not the rows saved. For example, 3 fields and 2
            // nutrient production records give 5.
            int saveCnt = 0;
            List<Fields> fields;
            // Both queries pass Guid.Empty as the farm ID and select by the old sub-farm name
            // only.
            fields = GetData.Data.getFieldsInSubFarm(Guid.Empty, fromName);
            List<NutrientProduction> nps;
            nps = GetData.Data.getNutrientProductionInSubFarm(Guid.Empty, fromName);

            foreach (Fields field in fields)
            {
                field.subFarmName = toName;
                saveCnt++;
            }
            foreach (NutrientProduction np in nps)
            {
                np.subFarmName = toName;
                saveCnt++;
            }
            // Each type is saved separately after all the renames are applied in memory.
            this.SaveToDatabase(typeof(Fields));
            this.SaveToDatabase(typeof(NutrientProduction));

            return saveCnt;
        }
        #endregion

        #endregion

        #region GroupName XRef

        /// <summary>
        /// AddGroupName
        /// </summary>
        /// <param name="dbObj"></param>
        /// <returns></returns>
        public GroupNames AddGroupName(GroupNames dbObj)
        {
            //do not save the name "missing"
            if (dbObj != null)
            {
                // The farm ID is validated first, even for groups that are then rejected by name.
                dbObj.farmID = ValidateFarmID(dbObj.farmID, typeof(GroupNames));
            }

            // A group named "missing", in any letter case such as "Missing", is never stored. It
            // is returned with an empty ID so callers can tell it was refused.
            if (dbObj.Name.Equals("missing", StringComparison.OrdinalIgnoreCase))
            {
                dbObj.ID = Guid.Empty;
                return dbObj;
            }

            GroupNames dbLookup;
            //check to make sure name is unique. 
            //1. if lookup = null, save with new name.
            //2. if lookup = state id but not the same object, return the stored group.
            //3. if lookup = state id and ID same and name same, do nothing.
            dbLookup = GetData.Data.getGroupName(dbObj.farmID, dbObj.ID);
            // The ID lookup runs first and the name lookup is the fallback. A group whose ID is
            // already known is found even if its name has changed.
            if (dbLookup == null)
            {
                dbLookup = GetData.Data.getGroupName(dbObj.farmID, dbObj.Name);
            }
            if (dbLookup == null)
            {
                // A new group is added without commit, and the GroupNames save further down
                // persists it.
                this.AddToList(dbObj, false);
            }
            else
            {
                // When a match exists, the stored group (its ID and spelling) is returned.
                dbObj = dbLookup;
            }

            // The returned record, new or stored, is marked dirty before the save.
            dbObj.IsDirty = true;
            SaveToDatabase(typeof(GroupNames));

            return dbObj;
        }

        /// <summary>
        /// AddGroupFieldsXref
        /// </summary>
        /// <param name="group"></param>
        /// <param name="selected"></param>
        public int AddGroupFieldsXref(GroupNames group, List<string> selected)
        {
            // Replaces all field links of a group. Its existing cross-references are deleted and
            // committed, then one new link is created for each selected field name that resolves
            // to a field. It returns 0 when no names resolve.
            int savedFlag = 0;
            List<GroupFieldsXref> xref;
            xref = GetData.Data.getGroupFieldsXrefsByID(group.farmID, group.ID);
            List<GroupFieldsXref> orphanedFields;
            orphanedFields = GetData.Data.getGroupFieldsXref(group.farmID, Guid.Empty);
            UndoRedoList<GroupFieldsXref> dbObjs;
            dbObjs = new UndoRedoList<GroupFieldsXref>();
            UndoRedoList<GroupFieldsXref> saveObjs;
            saveObjs = new UndoRedoList<GroupFieldsXref>();

            GroupNames dbLookup;
            dbLookup = GetData.Data.getGroupName(group.farmID, group.ID);
            if (dbLookup == null)
            {
                dbLookup = GetData.Data.getGroupName(group.farmID, group.Name);
            }
            // An unknown group is added and saved before any links are written, so the links refer
            // to a group that is already stored.
            if (dbLookup == null)
            {
                this.AddToList(group, false);
                SaveToDatabase(typeof(GroupNames));
            }
            else
            {
                // For a known group, the caller's object takes the stored name and ID. The links
                // are then reloaded, because the ID used for the first query may have changed.
                group.Name = dbLookup.Name;
                group.ID = dbLookup.ID;
                xref = GetData.Data.getGroupFieldsXrefsByID(group.farmID, group.ID);
            }

            // The old links are removed and committed before the new ones are built, so running
            // this again with the same selection does not duplicate links.
            DataAccess.Data.Delete(xref);
            DataAccess.Data.Save(false);

            foreach (string value in selected)
            {
                Fields field;
                field = GetData.Data.getFieldByName(group.farmID, value);
                // Names that do not resolve to a field with a real ID are skipped without notice.
                if (!field.ID.Equals(Guid.Empty)) 
                {
                    GroupFieldsXref obj;
                    obj = new GroupFieldsXref();
                    obj.groupID = group.ID;
                    obj.farmID = group.farmID;
                    obj.fieldID = field.ID;
                    saveObjs.Add(obj);
                }
            }
            if (saveObjs.Count > 0)
            {
                // The batch add commits the new links. savedFlag is computed from saveObjs.Count
                // and the batch result only when at least one link was built.
                savedFlag = saveObjs.Count - this.AddToList(saveObjs.ToList(), true);
            }
            SaveToDatabase(typeof(GroupFieldsXref));

            return savedFlag;
        }

        /// <summary>
        /// Adds the given links through the batch AddToList with commit and returns the result of a
        /// further save of GroupFieldsXref.
        /// </summary>
        private int AddGroupFieldsXref(UndoRedoList<GroupFieldsXref> dbObjs)
        {
            this.AddToList(dbObjs.ToList(), true);
            return SaveToDatabase(typeof(GroupFieldsXref));
        }
        #endregion

        /// <summary>
        /// Update gdd for subfarm group or farm
        /// </summary>
        /// <param name="subfarmName"></param>
        /// <param name="groupName"></param>
        /// <param name="value"></param>
        public List<GDDOverride> SetGDDOverrideGDD(string subfarmName, string groupName, int value)
        {
            // The scope is chosen from the two names. If both are "Show all fields.", the override
            // applies to the whole farm; otherwise a usable sub-farm name wins; otherwise a usable
            // group name is used.
            Guid farmid = GetData.Data.getFarmID();

            // The farm-level override is looked up by the farm ID, and the full override list is
            // loaded for filtering.
            GDDOverride gddOverrideFarm = GetData.Data.getGDDOverride(farmid);
            List<GDDOverride> gddOverrides = GetData.Data.getGDDOverrideList();
            int addCount = 0;

            // In the whole-farm case, every loaded override gets the value. A farm-level override
            // keyed by the farm ID is created if missing, and the full list is returned.
            if (subfarmName.Equals("Show all fields.") && groupName.Equals("Show all fields."))
            {
                gddOverrides.ForEach(delegate (GDDOverride f) { f.Override = value; });
                if (gddOverrideFarm == null)
                {
                    gddOverrideFarm = new GDDOverride();
                    gddOverrideFarm.sourceID = farmid;
                    gddOverrideFarm.Notes = "Farm GDD";
                    gddOverrideFarm.Override = value;
                    this.AddToList(gddOverrideFarm, false);
                    addCount++;
                    gddOverrides.Add(gddOverrideFarm);
                }
            }
            else if (!string.IsNullOrWhiteSpace(subfarmName) && !subfarmName.Equals("Show all fields.") && !subfarmName.Equals("..."))
            {
                SubFarmNames subfarm = GetData.Data.getSubFarmName(farmid, subfarmName);
                if (subfarm != null)
                {
                    if (!subfarm.ID.Equals(Guid.Empty))
                    {
                        // The list is narrowed to overrides whose sourceID is the sub-farm's ID,
                        // and all of them get the value. If none exist, one is created, so the
                        // returned list then holds exactly that new entry.
                        gddOverrides = gddOverrides.FindAll(delegate (GDDOverride f) { return f.sourceID.Equals(subfarm.ID); });
                        gddOverrides.ForEach(delegate (GDDOverride f) { f.Override = value; });
                        if (gddOverrides.Count > 0)
                        {
                            gddOverrideFarm = gddOverrides[0];
                        }
                        else
                        {
                            gddOverrideFarm = null;
                        }
                        if (gddOverrideFarm == null)
                        {
                            gddOverrideFarm = new GDDOverride();
                            gddOverrideFarm.sourceID = subfarm.ID;
                            gddOverrideFarm.Notes = "Sub-farm GDD " + subfarm.Name;
                            gddOverrideFarm.Override = value;
                            this.AddToList(gddOverrideFarm, false);
                            addCount++;
                            gddOverrides.Add(gddOverrideFarm);
                        }
                    }
                    else
                    {
                        // A sub-farm found with an empty ID, or not found at all, returns an empty
                        // list, and no override is changed.
                        gddOverrides.Clear();
                    }
                }
                else
                {
                    gddOverrides.Clear();
                }
            }
            else if (!string.IsNullOrWhiteSpace(groupName) && !groupName.Equals("Show all fields."))
            {
                GroupNames group = GetData.Data.getGroupName(farmid, groupName);
                if (group != null)
                {
                    // The group branch mirrors the sub-farm branch, with overrides keyed by the
                    // group's ID. An unknown group returns an empty list.
                    gddOverrides = gddOverrides.FindAll(delegate (GDDOverride f) { return f.sourceID.Equals(group.ID); });
                    gddOverrides.ForEach(delegate (GDDOverride f) { f.Override = value; });
                    if (gddOverrides.Count > 0)
                    {
                        gddOverrideFarm = gddOverrides[0];
                    }
                    else
                    {
                        gddOverrideFarm = null;
                    }
                    if (gddOverrideFarm == null)
                    {
                        gddOverrideFarm = new GDDOverride();
                        gddOverrideFarm.sourceID = group.ID;
                        gddOverrideFarm.Notes = "Group GDD " + group.Name;
                        gddOverrideFarm.Override = value;
                        this.AddToList(gddOverrideFarm, false);
                        addCount++;
                        gddOverrides.Add(gddOverrideFarm);
                    }
                }
                else
                {
                    gddOverrides.Clear();
                }
            }

            // The save runs whichever branch was taken. When both names are blank, no branch
            // matches, and the full list is returned with its values unchanged.
            this.SaveToDatabase(typeof(GDDOverride));
            return gddOverrides;
        }

        /// <summary>
        /// SetCollectionDetails
        /// </summary>
        /// <param name="farmID"></param>
        /// <param name="isSubfarm"></param>
        /// <param name="collectionName"></param>
        public void SetCollectionDetails(Guid farmID, bool isSubfarm, string collectionName)
        {
            // The current farm is updated only when a farm database is active and the farm record
            // has a real ID. The change stays in memory because nothing is saved here.
            if (GetData.Data.isFarmDatabaseActive())
            {
                Farms dbObj = GetData.Data.getCurrentFarm();
                if (dbObj != null)
                {
                    if (!dbObj.ID.Equals(Guid.Empty))
                    {
                        dbObj.IsSubfarm = isSubfarm;
                        dbObj.CollectionName = collectionName;
                    }
                }
            }
        }

        /// <summary>
        /// VerifyHasCropYear
        /// </summary>
        /// <param name="fieldID"></param>
        /// <returns></returns>
        public bool VerifyHasCropYear(Guid fieldID)
        {
            // Searches only the in-memory CropYears list and returns true when any entry belongs
            // to the field.
            return (DataAccess.Data.CropYearsList.FindAll(delegate (CropYears f) { return f.fieldID.Equals(fieldID); }).Count > 0);
        }

        public bool VerifyCropYears(Guid farmID, Guid fieldID, int defaultCropYear, out int cropYearAdded)
        {
            bool alertFlag = false;
            cropYearAdded = 0;
            // Only a field with no crop year at all is repaired. Otherwise the method returns
            // false and cropYearAdded stays 0.
            if (!VerifyHasCropYear(fieldID))
            {
                // A default outside 1981 to 2099 is replaced by the current crop year. For
                // example, 0 or 2100 is replaced, while 1981 and 2099 are kept.
                if ((defaultCropYear < 1981) || (defaultCropYear > 2099))
                {
                    defaultCropYear = Utility.DateTimeUtil.getCropYear();
                }
                try
                {
                    var field = GetData.Data.getFieldByID(Guid.Empty, fieldID);
                    // alertFlag is set before the crop year and plan are created. The method still
                    // returns true if a later step throws and is logged.
                    alertFlag = true;
                    CreateCropYear(field, defaultCropYear);

                    // The field plan is reset to a one-year rotation that starts at the new year,
                    // for both the rotation and the P-balance settings. Nothing is saved here.
                    FieldPlans plan = GetData.Data.getFieldPlans(field.farmID, field.ID);
                    plan.StartYear = defaultCropYear;
                    plan.RotationLength = 1;
                    plan.PBalStartYear = defaultCropYear;
                    plan.PBalRotationLength = 1;
                    cropYearAdded = defaultCropYear;
                    Syslog.Log.WriteEntry("This field has no crop years - crop year " + cropYearAdded.ToString() + ". ", "DAL::UpdateData VerifyCropYears()", Syslog.Log.Warning);
                }
                catch (Exception ex)
                {
                    Syslog.Log.WriteEntry(ex.Message, "DAL::UpdateData VerifyCropYears()", Syslog.Log.Error);
                }
            }

            return alertFlag;
        }

        //list cropyears
        private int CreateCropYear(Fields field, int theYear)
        {
            // Returns -1 for a year outside 1981 to 2099, 0 when AddToList refuses the record, and
            // 1 when it is added. The record is kept in memory only.
            int savedFlag = -1;
            if (theYear < 1981 || theYear > 2099)
            {
                return savedFlag;
            }

            savedFlag = 0;
            CropYears dbObj = new CropYears();
            dbObj.farmID = field.farmID;
            dbObj.fieldID = field.ID;
            dbObj.CropYear = theYear;
            if (this.AddToList(dbObj, false))
            {
                savedFlag++;
            }
            return savedFlag;
        }

        /// <summary>
        /// AddCropYears
        /// </summary>
        /// <param name="farmID"></param>
        /// <param name="fieldID"></param>
        /// <param name="copyYear"></param>
        /// <param name="startYear"></param>
        /// <param name="endYear"></param>
        /// <returns></returns>
        public int AddCropYears(Guid farmID, Guid fieldID, int copyYear, int startYear, int endYear)
        {
            // Copies the single crop year stored for copyYear onto every year from startYear to
            // endYear. It returns 0 when copyYear has no record.
            int addCount = 0;
            CropYears dbObj = new CropYears();
            Utility.SnapMath.getMinMax(ref startYear, ref endYear);
            //always check in the copy year
            farmID = GetData.Data.getFarmID(farmID);
            List<CropYears> templateYears = GetData.Data.getCropYears(farmID, fieldID, copyYear, copyYear);
            if (templateYears.Count == 0)
            {
                return addCount;
            }
            // When several records exist for the copy year, all but the first are deleted. For
            // example, 3 records lead to deletes at indices 1 and 2, leaving one template.
            for (int i = 1; i < templateYears.Count; i++)
            {
                this.DeleteFromDatabase(templateYears[i], true);
            }
            dbObj = templateYears[0];
            if (dbObj == null || dbObj.ID == Guid.Empty)
            {
                dbObj.farmID = farmID;
                dbObj.fieldID = fieldID;
                dbObj.CropYear = 0;
            }
            // The range is inclusive, so 2020 to 2022 copies the template three times. addCount
            // sums what CopyCropYearToYear reports, with saving deferred.
            for (int i = startYear; i <= endYear; i++)
            {
                addCount += CopyCropYearToYear(dbObj, i, false);
            }
            // One save runs after all copies, and the CropYears table is then refreshed.
            this.SaveToDatabase(false);
            this.refreshTable(typeof(CropYears));
            return addCount;
        }
    }
}

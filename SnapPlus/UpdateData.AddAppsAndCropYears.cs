/*
 * Adds records of several SnapPlus tables to the in-memory undo/redo lists held by
 * DataAccess.Data, and can request a save of that table straight away. Each single-record overload
 * first checks that the database is active. It then passes farmID through ValidateFarmID, rejects
 * null records, empty IDs and records already in the list, and reports success by comparing the
 * list count before and after the add. Each list overload calls the single-record version with
 * commit false for every item and requests one save at the end. A new crop year gets its price
 * ratio from getPriceRatio and a set of model result rows from AddToListCascade, and a nutrient
 * source in a manure or biosolid group gets a matching BiosolidSources record.
 */
using System;
using System.Collections.Generic;
using DejaVu;
using DejaVu.Collections.Generic;
using SnapPlus.Abstract;
using SnapPlus.DejaDAL;
using static SnapPlus.Logging.Syslog;
using SnapPlus.Utility;

namespace SnapPlus
{
    // Update Functions for every SnapPlus table

    public partial class UpdateData : AbstractSnapPlus
    {
        // Special cases
        public bool AddToList(NutrientSources obj, bool commit)
        {
            // Returns true only when the source was appended to NutrientSourcesList. It stays
            // false when the database is inactive, the ID is empty or already listed, or an
            // exception is caught and logged.
            bool isDone = false;

            if (GetData.Data.isDatabaseActive())
            {
                if (obj != null)
                {
                    // farmID is replaced before the null and ID checks run, so a record that is
                    // then rejected still comes back with its farmID changed.
                    obj.farmID = ValidateFarmID(obj.farmID, typeof(NutrientSources));
                }

                if (obj == null || obj.ID.Equals(Guid.Empty))
                {
                    return isDone;
                }

                UndoRedoList<NutrientSources> objs = DataAccess.Data.NutrientSourcesList;

                // Duplicates are found by ID alone, so a second source with a new ID and otherwise
                // identical data is accepted.
                NutrientSources checkObj = objs.Find(delegate (NutrientSources f)
                {
                    return ((f.ID.Equals(obj.ID)));
                });

                if (checkObj != null)
                {
                    return (isDone);
                }

                bool hasBiosolid = false;
                BiosolidSources biosolidObj = null;

                // Only nutrient types that are keys of ManureBiosolidGroups get a BiosolidSources
                // companion. Other types go straight to the add with their IsActive value
                // untouched.
                if (Lists.Data.ManureBiosolidGroups.ContainsKey(obj.nutrientType))
                    { //if not in database, get it or create it
                    // First looks for a biosolid row already tied to this source ID and crop year.
                    // When one is found, hasBiosolid stays false and nothing new is added for it.
                    biosolidObj = GetData.Data.getBiosolidSource(obj.ID, obj.CropYear);
                    if (biosolidObj == null)
                    {
                        // If that lookup finds nothing, a row returned by getAnyBiosolidSource is
                        // cloned. CopyTo takes its values, and then a fresh ID, this source's ID
                        // and this crop year are set, so the copy belongs to the new source and
                        // does not share an ID with the row it came from.
                        BiosolidSources exists = GetData.Data.getAnyBiosolidSource(obj, obj.CropYear);
                        if (exists != null)
                        {
                            biosolidObj = new BiosolidSources();
                            Classes.CopyTo(exists, biosolidObj);
                            biosolidObj.ID = Guid.NewGuid();
                            biosolidObj.sourceID = obj.ID;
                            biosolidObj.CropYear = obj.CropYear;
                            hasBiosolid = true;
                        }
                    }
                    // If neither lookup finds a row, a blank one is built for this farm, source
                    // and year. Solid sources start with SolidUnits 0 and all others with 2.
                    if (biosolidObj == null) //not saved in database either, so create new biosolid
                    {
                        biosolidObj = new BiosolidSources();
                        biosolidObj.farmID = obj.farmID;
                        biosolidObj.sourceID = obj.ID;
                        biosolidObj.CropYear = obj.CropYear;
                        if (obj.IsSolid)
                        {
                            biosolidObj.SolidUnits = 0;
                        }
                        else
                        {
                            biosolidObj.SolidUnits = 2;
                        }
                        hasBiosolid = true;
                    }
                    // Every source in a biosolid group is marked active here, whichever branch
                    // supplied its biosolid row.
                    obj.IsActive = true;
                }

                try
                {
                    // The count taken before the add is the baseline for isDone; if Add does not
                    // grow the list, the method reports false.
                    int objCount = objs.Count;                    

                    if (commit)
                    {
                        objs.Add(obj);

                        if (hasBiosolid)
                        {
                            // The biosolid row is added with commit true in both branches, so it
                            // requests its own save even when this source is added without one.
                            AddToList(biosolidObj, true);
                        }

                        // With commit true, the source table is saved first and the biosolid table
                        // second.
                        SaveToDatabase(typeof(NutrientSources));
                        SaveToDatabase(typeof(BiosolidSources));
                    }
                    else
                    {
                        objs.Add(obj);

                        if (hasBiosolid)
                        {
                            AddToList(biosolidObj, true);                            
                        }
                    }

                    isDone = objs.Count > objCount;

                }
                catch (Exception ex)
                {
                    // Exceptions are logged under AddToDB and swallowed. If the throw comes after
                    // objs.Add, the source stays in the list but isDone was never assigned, so the
                    // method still returns false.
                    Log.WriteEntry(ex.Message, AddToDB, Log.Error);
                }
            }

            return isDone;
        }

        public int AddToList(List<NutrientSources> objs, bool commit)
        {
            // The count starts at minus the list length and goes up by one for each item added.
            // With 3 items and 2 added the result is -1, so 0 means every item went in.
            int addedCount = -objs.Count;

            // If the database is inactive, nothing is added and the result is minus the list
            // length, for example -4 for a list of four.
            if (GetData.Data.isDatabaseActive())
            {
                try
                {
                    if (commit)
                    {
                        // Each item is added with commit false, so the table gets one save request
                        // after the loop rather than one per item.
                        foreach (NutrientSources obj in objs)
                        {
                            if (AddToList(obj, false))
                            {
                                addedCount++;
                            }
                        }

                        SaveToDatabase(typeof(NutrientSources));
                    }
                    else
                    {
                        foreach (NutrientSources obj in objs)
                        {
                            if (AddToList(obj, false))
                            {
                                addedCount++;
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    // An exception ends the loop early. Items added before it stay in the list,
                    // addedCount counts only those, and the save after the loop is skipped.
                    Log.WriteEntry(ex.Message, AddToDBL, Log.Error);
                }
            }

            return (addedCount);
        }
        
        public bool AddToList(NutrientApps obj, bool commit)
        {
            // Works like the NutrientSources overload, with two additions: the crop year must lie
            // in a fixed range, and rate and default spreadable acres are filled in before the
            // record is added.
            bool isDone = false;

            if (GetData.Data.isDatabaseActive())
            {
                if (obj != null)
                {
                    obj.farmID = ValidateFarmID(obj.farmID, typeof(NutrientApps));
                }

                if (obj == null || obj.ID.Equals(Guid.Empty))
                {
                    return isDone;
                }

                // The range is inclusive on both ends, so 1981 and 2099 pass while 1980 and 2100
                // return false.
                if (obj.CropYear < 1981 || obj.CropYear > 2099)
                {
                    return isDone;
                }

                UndoRedoList<NutrientApps> objs = DataAccess.Data.NutrientAppsList;

                NutrientApps checkObj = objs.Find(delegate (NutrientApps f)
                {
                    return ((f.ID.Equals(obj.ID)));
                });

                if (checkObj != null)
                {
                    return (isDone);
                }

                try
                {

                    // getRate and getDefaultSpreadableAcres take obj by ref and run before the
                    // baseline count, so the object appended is whatever those calls leave in obj.
                    // An exception from either is logged and nothing is added.
                    GetData.Data.getRate(ref obj);

                    GetData.Data.getDefaultSpreadableAcres(null, ref obj);

                    int objCount = objs.Count;

                    if (commit)
                    {
                        objs.Add(obj);

                        SaveToDatabase(typeof(NutrientApps));
                    }
                    else
                    {
                        objs.Add(obj);
                    }

                    isDone = objs.Count > objCount;

                }
                catch (Exception ex)
                {
                    Log.WriteEntry(ex.Message, AddToDB, Log.Error);
                }
            }

            return isDone;
        }
        
        public int AddToList(List<NutrientApps> objs, bool commit)
        {
            // Starts at minus the list length like the other list overloads; with two items and
            // none accepted the result is -2.
            int addedCount = -objs.Count;

            if (GetData.Data.isDatabaseActive())
            {
                try
                {
                    if (commit)
                    {
                        foreach (NutrientApps obj in objs)
                        {
                            // Every item goes through the year range check and the rate and acre
                            // filling of the single overload.
                            if (AddToList(obj, false))
                            {
                                addedCount++;
                            }
                        }

                        SaveToDatabase(typeof(NutrientApps));
                    }
                    else
                    {
                        foreach (NutrientApps obj in objs)
                        {
                            if (AddToList(obj, false))
                            {
                                addedCount++;
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    Log.WriteEntry(ex.Message, AddToDBL, Log.Error);
                }
            }

            return (addedCount);
        }
        
        public bool AddToList(NutrientDailyLog obj, bool commit)
        {
            // Same sequence as the NutrientApps overload with the same 1981 to 2099 year rule, but
            // nothing is filled in before the add.
            bool isDone = false;

            if (GetData.Data.isDatabaseActive())
            {
                if (obj != null)
                {
                    obj.farmID = ValidateFarmID(obj.farmID, typeof(NutrientDailyLog));
                }

                if (obj == null || obj.ID.Equals(Guid.Empty))
                {
                    return isDone;
                }

                // A log entry outside the year range is refused before the list is searched.
                if (obj.CropYear < 1981 || obj.CropYear > 2099)
                {
                    return isDone;
                }

                UndoRedoList<NutrientDailyLog> objs = DataAccess.Data.NutrientDailyLogList;

                NutrientDailyLog checkObj = objs.Find(delegate (NutrientDailyLog f)
                {
                    return ((f.ID.Equals(obj.ID)));
                });

                if (checkObj != null)
                {
                    return (isDone);
                }

                try
                {
                    int objCount = objs.Count;

                    if (commit)
                    {
                        objs.Add(obj);

                        SaveToDatabase(typeof(NutrientDailyLog));
                    }
                    else
                    {
                        objs.Add(obj);
                    }

                    isDone = objs.Count > objCount;

                }
                catch (Exception ex)
                {
                    Log.WriteEntry(ex.Message, AddToDB, Log.Error);
                }
            }

            return isDone;
        }

        public int AddToList(List<NutrientDailyLog> objs, bool commit)
        {
            // Returns 0 when every log entry went in; each rejected entry, whether out of range or
            // a duplicate ID, lowers the result by one.
            int addedCount = -objs.Count;

            if (GetData.Data.isDatabaseActive())
            {
                try
                {
                    if (commit)
                    {
                        foreach (NutrientDailyLog obj in objs)
                        {
                            if (AddToList(obj, false))
                            {
                                addedCount++;
                            }
                        }

                        SaveToDatabase(typeof(NutrientDailyLog));
                    }
                    else
                    {
                        foreach (NutrientDailyLog obj in objs)
                        {
                            if (AddToList(obj, false))
                            {
                                addedCount++;
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    Log.WriteEntry(ex.Message, AddToDBL, Log.Error);
                }
            }

            return (addedCount);
        }
        
        public bool AddToList(NutrientDailyLogXref obj, bool commit)
        {
            // Cross-reference rows have no crop year check; only a null record, an empty ID or an
            // ID already in the list stops the add.
            bool isDone = false;

            if (GetData.Data.isDatabaseActive())
            {
                if (obj != null)
                {
                    obj.farmID = ValidateFarmID(obj.farmID, typeof(NutrientDailyLogXref));
                }

                if (obj == null || obj.ID.Equals(Guid.Empty))
                {
                    return isDone;
                }

                UndoRedoList<NutrientDailyLogXref> objs = DataAccess.Data.NutrientDailyLogXrefList;

                NutrientDailyLogXref checkObj = objs.Find(delegate (NutrientDailyLogXref f)
                {
                    return ((f.ID.Equals(obj.ID)));
                });

                if (checkObj != null)
                {
                    return (isDone);
                }

                try
                {
                    int objCount = objs.Count;

                    if (commit)
                    {
                        objs.Add(obj);

                        SaveToDatabase(typeof(NutrientDailyLogXref));
                    }
                    else
                    {
                        objs.Add(obj);
                    }

                    isDone = objs.Count > objCount;

                }
                catch (Exception ex)
                {
                    Log.WriteEntry(ex.Message, AddToDB, Log.Error);
                }
            }

            return isDone;
        }

        public int AddToList(List<NutrientDailyLogXref> objs, bool commit)
        {
            // Same counting scheme: with five rows of which one is a repeated ID, the result is
            // -1.
            int addedCount = -objs.Count;

            if (GetData.Data.isDatabaseActive())
            {
                try
                {
                    if (commit)
                    {
                        foreach (NutrientDailyLogXref obj in objs)
                        {
                            if (AddToList(obj, false))
                            {
                                addedCount++;
                            }
                        }

                        SaveToDatabase(typeof(NutrientDailyLogXref));
                    }
                    else
                    {
                        foreach (NutrientDailyLogXref obj in objs)
                        {
                            if (AddToList(obj, false))
                            {
                                addedCount++;
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    Log.WriteEntry(ex.Message, AddToDBL, Log.Error);
                }
            }

            return (addedCount);
        }       

        public bool AddToList(SoilTests obj, bool commit)
        {
            // Soil tests are refused under two rules: the same ID, or the same field with the same
            // test date.
            bool isDone = false;

            if (GetData.Data.isDatabaseActive())
            {
                if (obj != null)
                {
                    obj.farmID = ValidateFarmID(obj.farmID, typeof(SoilTests));
                }

                if (obj == null || obj.ID.Equals(Guid.Empty))
                {
                    return isDone;
                }

                UndoRedoList<SoilTests> objs = DataAccess.Data.SoilTestsList;

                SoilTests checkObj = objs.Find(delegate (SoilTests f)
                {
                    return ((f.ID.Equals(obj.ID)));
                });

                if (checkObj != null)
                {
                    return (isDone);
                }

                // The second rule rejects a test for a field on a TestDate already recorded for
                // that field, even under a new ID. The dates must be equal through Equals.
                SoilTests dateObj = objs.Find(delegate (SoilTests f)
                {
                    return (f.fieldID.Equals(obj.fieldID) && f.TestDate.Equals(obj.TestDate));
                });

                if (dateObj != null)
                {
                    return (isDone);
                }

                try
                {
                    // Reads the count straight from SoilTestsList, which is the same list held in
                    // objs.
                    int objCount = DataAccess.Data.SoilTestsList.Count;

                    if (commit)
                    {
                        objs.Add(obj);

                        SaveToDatabase(typeof(SoilTests));
                    }
                    else
                    {
                        objs.Add(obj);
                    }

                    isDone = objs.Count > objCount;

                }
                catch (Exception ex)
                {
                    Log.WriteEntry(ex.Message, AddToDB, Log.Error);
                }
            }

            return isDone;
        }

        public int AddToList(List<SoilTests> objs, bool commit)
        {
            // Tests refused for a repeated field and date count as not added, just like repeated
            // IDs.
            int addedCount = -objs.Count;

            if (GetData.Data.isDatabaseActive())
            {
                try
                {
                    if (commit)
                    {
                        foreach (SoilTests obj in objs)
                        {
                            if (AddToList(obj, false))
                            {
                                addedCount++;
                            }
                        }

                        SaveToDatabase(typeof(SoilTests));
                    }
                    else
                    {
                        foreach (SoilTests obj in objs)
                        {
                            if (AddToList(obj, false))
                            {
                                addedCount++;
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    Log.WriteEntry(ex.Message, AddToDBL, Log.Error);
                }
            }

            return (addedCount);
        }

        public bool AddToList(SoilTestSamples obj, bool commit)
        {
            // Soil test samples are checked for duplicate ID only; any number of samples may share
            // a field or date.
            bool isDone = false;

            if (GetData.Data.isDatabaseActive())
            {
                if (obj != null)
                {
                    obj.farmID = ValidateFarmID(obj.farmID, typeof(SoilTestSamples));
                }

                if (obj == null || obj.ID.Equals(Guid.Empty))
                {
                    return isDone;
                }

                UndoRedoList<SoilTestSamples> objs = DataAccess.Data.SoilTestSamplesList;

                SoilTestSamples checkObj = objs.Find(delegate (SoilTestSamples f)
                {
                    return ((f.ID.Equals(obj.ID)));
                });

                if (checkObj != null)
                {
                    return (isDone);
                }

                try
                {
                    int objCount = DataAccess.Data.SoilTestSamplesList.Count;

                    if (commit)
                    {
                        objs.Add(obj);

                        SaveToDatabase(typeof(SoilTestSamples));
                    }
                    else
                    {
                        objs.Add(obj);
                    }

                    isDone = objs.Count > objCount;

                }
                catch (Exception ex)
                {
                    Log.WriteEntry(ex.Message, AddToDB, Log.Error);
                }
            }

            return isDone;
        }

        public int AddToList(List<SoilTestSamples> objs, bool commit)
        {
            // Same counting scheme as the other list overloads; 0 means every sample was added.
            int addedCount = -objs.Count;

            if (GetData.Data.isDatabaseActive())
            {
                try
                {
                    if (commit)
                    {
                        foreach (SoilTestSamples obj in objs)
                        {
                            if (AddToList(obj, false))
                            {
                                addedCount++;
                            }
                        }

                        SaveToDatabase(typeof(SoilTestSamples));
                    }
                    else
                    {
                        foreach (SoilTestSamples obj in objs)
                        {
                            if (AddToList(obj, false))
                            {
                                addedCount++;
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    Log.WriteEntry(ex.Message, AddToDBL, Log.Error);
                }
            }

            return (addedCount);
        }
                
        // add model result rows for a crop year
        public bool AddToListCascade(CropYears obj)
        {
            // isDone starts true and turns false only when an exception is caught. The results of
            // the six AddToList calls are not checked, so a refused model row still leaves true.
            bool isDone = true;

            try
            {

                // farmID is normalised before the rows are built, so all six rows inherit the
                // validated value. A null obj skips this step, throws on the first field read
                // below, and is logged, returning false.
                if (obj != null)
                {
                    obj.farmID = ValidateFarmID(obj.farmID, typeof(CropYears));
                }

                //ModelResultsCompliance
                ModelResultsCompliance modelResultsRB = new ModelResultsCompliance();
                // Each row takes farm, field, crop year and crop year ID from the crop year and
                // starts with InvalidModel set to true.
                modelResultsRB.farmID = obj.farmID;
                modelResultsRB.fieldID = obj.fieldID;
                modelResultsRB.cropYear = obj.CropYear;
                modelResultsRB.cropYearID = obj.ID;
                modelResultsRB.InvalidModel = true;
                modelResultsRB.ModelUpdateDate = "";

                // commit false means these rows join their lists without a save request from this
                // method.
                AddToList(modelResultsRB, false);

                //ModelResultsLR
                ModelResultsLR modelResultsLR = new ModelResultsLR();
                modelResultsLR.farmID = obj.farmID;
                modelResultsLR.fieldID = obj.fieldID;
                modelResultsLR.cropYear = obj.CropYear;
                modelResultsLR.cropYearID = obj.ID;
                modelResultsLR.InvalidModel = true;
                modelResultsLR.ModelUpdateDate = "";

                // The ModelResultsLR overload refuses the row when one for the same field and crop
                // year is already listed, so a cascade for an existing field-year leaves that
                // earlier row in place.
                AddToList(modelResultsLR, false);

                //ModelResultsNM
                ModelResultsNM modelResultsNM = new ModelResultsNM();
                modelResultsNM.farmID = obj.farmID;
                modelResultsNM.fieldID = obj.fieldID;
                modelResultsNM.cropYear = obj.CropYear;
                modelResultsNM.cropYearID = obj.ID;
                modelResultsNM.InvalidModel = true;
                modelResultsNM.ModelUpdateDate = "";

                // The ModelResultsNM overload applies the same refusal for an existing field and
                // crop year.
                AddToList(modelResultsNM, false);

                //ModelResultsPI
                ModelResultsPI modelResultsPI = new ModelResultsPI();
                modelResultsPI.farmID = obj.farmID;
                modelResultsPI.fieldID = obj.fieldID;
                modelResultsPI.cropYear = obj.CropYear;
                modelResultsPI.cropYearID = obj.ID;
                modelResultsPI.InvalidModel = true;
                modelResultsPI.ModelUpdateDate = "";

                AddToList(modelResultsPI, false);

                //ModelResultsR2
                ModelResultsR2 modelResultsR2 = new ModelResultsR2();
                modelResultsR2.farmID = obj.farmID;
                modelResultsR2.fieldID = obj.fieldID;
                modelResultsR2.cropYear = obj.CropYear;
                modelResultsR2.cropYearID = obj.ID;
                modelResultsR2.InvalidModel = true;
                modelResultsR2.ModelUpdateDate = "";

                AddToList(modelResultsR2, false);

                //ModelResultsR2PTrade
                ModelResultsR2PTrade modelResultsR2PTrade = new ModelResultsR2PTrade();
                modelResultsR2PTrade.farmID = obj.farmID;
                modelResultsR2PTrade.fieldID = obj.fieldID;
                modelResultsR2PTrade.cropYear = obj.CropYear;
                modelResultsR2PTrade.cropYearID = obj.ID;
                modelResultsR2PTrade.InvalidModel = true;
                modelResultsR2PTrade.ModelUpdateDate = "";

                AddToList(modelResultsR2PTrade, false);

            }
            catch (Exception ex)
            {
                isDone = false;
                // Logged under the label shown here rather than the AddToDB text the other methods
                // use.
                Log.WriteEntry(ex.Message, "DAL::UpdateData AddModelsToList() ", Log.Error);
            }

            return (isDone);
        }

        public bool AddToList(CropYears obj, bool commit)
        {
            // Unlike the other single-record overloads, a crop year that matches an existing one
            // is merged into it and not refused. The method returns true for that update as well
            // as for a new add.
            bool isDone = false;

            if (GetData.Data.isDatabaseActive())
            {
                if (obj != null)
                {
                    obj.farmID = ValidateFarmID(obj.farmID, typeof(CropYears));
                }

                if (obj == null || obj.ID.Equals(Guid.Empty))
                {
                    return isDone;
                }

                // Years outside 1981 to 2099 are refused before any duplicates are cleaned up.
                if (obj.CropYear < 1981 || obj.CropYear > 2099)
                {
                    return isDone;
                }
                
                //keep only one crop year per field per year 
                UndoRedoList<CropYears> objs = DataAccess.Data.CropYearsList;

                // checkObj is the first row matching either the ID or the field and year;
                // checkObjs holds every row for the same field and year. Whenever checkObjs is not
                // empty, checkObj cannot be null, because that first field-year row also satisfies
                // the Find.
                CropYears checkObj = objs.Find(delegate (CropYears f)
                {
                    return (f.ID.Equals(obj.ID) || (f.fieldID.Equals(obj.fieldID) && f.CropYear.Equals(obj.CropYear)));
                });

                List<CropYears> checkObjs = objs.FindAll(delegate (CropYears f)
                {
                    return (f.fieldID.Equals(obj.fieldID) && f.CropYear.Equals(obj.CropYear));
                });

                // Trace: rows R1 (incoming ID, other field), R2 and R3 (incoming field and year).
                // Find returns R1 and checkObjs is [R2, R3]. R1 differs from R2, so R1 is deleted
                // and R2 becomes the target, then R3 is deleted. R2 is then updated.
                if (checkObjs.Count > 0)
                {
                    if (!checkObjs[0].ID.Equals(checkObj.ID))
                    {
                        DeleteFromDatabase(checkObj, false);
                        checkObj = checkObjs[0];
                    }

                    // Every field-year row after the first is deleted, then the CropYears table is
                    // saved, leaving at most one row per field and year.
                    for(int i =1; i< checkObjs.Count; i++)
                    {
                        DeleteFromDatabase(checkObjs[i], false);
                    }

                    DataAccess.Data.Save(typeof(CropYears), false);
                }

                // Update path: the matched row keeps its own object and ID and takes the incoming
                // values, and nothing is added to the list.
                if (checkObj != null)
                {
                    //update existing
                    try
                    {
                        // ID, field and year are captured before CopyTo so they can be written
                        // back after it overwrites the row.
                        Guid tempID = checkObj.ID;
                        Guid fieldID = obj.fieldID;
                        int year = obj.CropYear;


                        if (commit)
                        {
                            // CopyTo overwrites the stored row with the incoming values, and the
                            // stored ID is restored right after so references to it stay valid.
                            Classes.CopyTo(obj, checkObj);
                            checkObj.ID = tempID;
                            // The field is written back only when the incoming fieldID is not
                            // empty.
                            if (!fieldID.Equals(Guid.Empty))
                            {
                                checkObj.fieldID = fieldID;
                            }
                            checkObj.CropYear = year; //Crop year should not be changed after created (due to other tables keyed off cropyear)
                            SaveToDatabase(typeof(CropYears));
                        }
                        else
                        {
                            Classes.CopyTo(obj, checkObj);
                            checkObj.ID = tempID;
                            if (!fieldID.Equals(Guid.Empty))
                            {
                                checkObj.fieldID = fieldID;
                            }
                            checkObj.CropYear = year; //Crop year should not be changed after created (due to other tables keyed off cropyear)
                        }

                        // The update reports true even though the list did not grow, so the list
                        // overload counts updates as additions.
                        isDone = true;

                    }
                    catch (Exception ex)
                    {
                        Log.WriteEntry(ex.Message, "AddToList() - Copy", Log.Error);
                        return (isDone);
                    }

                    return (isDone);
                }
                
                try
                {                   
                    // Price ratio and MRTN range are set on the incoming object before it is
                    // appended.
                    getPriceRatio(obj);                    

                    int objCount = objs.Count;

                    //add new
                    objs.Add(obj);
                    // The model rows are cascaded for every new crop year, with or without commit.
                    // Only the CropYears save is requested here.
                    AddToListCascade(obj);
                    if (commit)
                    {
                        SaveToDatabase(typeof(CropYears));
                    }

                    isDone = objs.Count > objCount;

                }
                catch (Exception ex)
                {
                    Log.WriteEntry(ex.Message, AddToDB, Log.Error);
                }
            }

            return isDone;
        }

        public int AddToList(List<CropYears> objs, bool commit)
        {
            // Updates of existing field-years return true from the single overload, so they raise
            // the count here as if they were new rows.
            int addedCount = -objs.Count;

            if (GetData.Data.isDatabaseActive())
            {
                try
                {
                    if (commit)
                    {
                        foreach (CropYears obj in objs)
                        {
                            if (AddToList(obj, false))
                            {
                                addedCount++;
                            }
                        }

                        SaveToDatabase(typeof(CropYears));
                    }
                    else
                    {
                        foreach (CropYears obj in objs)
                        {
                            if (AddToList(obj, false))
                            {
                                addedCount++;
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    Log.WriteEntry(ex.Message, AddToDBL, Log.Error);
                }

            }
            return (addedCount);
        }

        public double getPriceRatio(CropYears obj)
        {
            // Both values are reset at the start of every call, so whatever was stored on obj
            // before is replaced even on the early returns.
            obj.PriceRatio = .05;
            obj.MRTNRange = 1;
            //if current crop year < 2020 return .05
            if (obj.CropYear < 2020)
            {
                // Any crop year before 2020 gets 0.05 without checking the crop plan.
                return obj.PriceRatio;
            }

            //Check to see if corn and/or wheat has MRTN applicability in the crop plan
            //if no crop plan for the current crop year return .05

            bool hasCornMRTN = CheckData.Data.HasCornMRTN(obj);
            // Both checks run before either is used, and both receive the crop year itself.
            bool hasWheatMRTN = CheckData.Data.HasWheatMRTN(obj);

            // With neither corn nor wheat flagged, the defaults are set again and 0.05 is
            // returned.
            if ((!hasCornMRTN) && (!hasWheatMRTN))
            {
                obj.PriceRatio = .05;
                obj.MRTNRange = 1;

                return obj.PriceRatio;
            }

            //if corn with MRTN is in the crop plan, return 0.1
            if (hasCornMRTN)
            {
                // Corn gives 0.1 whether or not wheat is also flagged; wheat alone keeps 0.05.
                // MRTNRange stays 1 on every path. For example, 2021 with corn gives 0.1, 2021
                // with wheat only gives 0.05, and 2019 gives 0.05.
                obj.PriceRatio = .1;

            }

            return obj.PriceRatio;
        }

        public bool AddToList(int indx, CropYears obj, bool commit)
        {
            // Inserts a new crop year at a position. Only a repeated ID is refused here, with no
            // field and year merge, and the model rows are cascaded after the insert.
            bool isDone = false;
            
            if (GetData.Data.isDatabaseActive())
            {
                if (obj != null)
                {
                    obj.farmID = ValidateFarmID(obj.farmID, typeof(CropYears));
                }

                if (obj == null || obj.ID.Equals(Guid.Empty))
                {
                    return isDone;
                }

                if (obj.CropYear < 1981 || obj.CropYear > 2099)
                {
                    return isDone;
                }

                UndoRedoList<CropYears> objs = DataAccess.Data.CropYearsList;

                CropYears checkObj = objs.Find(delegate (CropYears f)
                {
                    return ((f.ID.Equals(obj.ID)));
                });

                if (checkObj != null)
                {
                    return (isDone);
                }

                try
                {
                    getPriceRatio(obj);

                    int objCount = objs.Count;

                    // An index out of range falls back to appending. With five rows, index 5 or -1
                    // appends, while index 2 inserts before the row at position 2.
                    if (indx < 0 || indx >= objCount)
                    {
                        indx = -1;
                    }
                    if (indx >= 0)
                    {
                        objs.Insert(indx, obj);
                    }
                    else
                    {
                        objs.Add(obj);
                    }
                    // The cascade runs after the list change, so the crop year is already listed
                    // when its model rows are added.
                    AddToListCascade(obj);
                    isDone = objs.Count > objCount;

                }
                catch (Exception ex)
                {
                    Log.WriteEntry(ex.Message, AddToDB, Log.Error);
                }
            }

            return isDone;
        }
        
        public Guid GetCropYearID(Guid farmID, Guid fieldID, Guid cropYearID, int cropYear, string module)
        {
            // farmID is resolved through getFarmID before the lookup, so the caller's value may be
            // replaced.
            farmID = GetData.Data.getFarmID(farmID);

            // Guid.Empty means no correction is needed: no stored crop year was found, or its ID
            // already matches.
            Guid ID = Guid.Empty;

            CropYears yr = GetData.Data.getCropYear(farmID, fieldID, cropYear);

            if (yr != null)
            {
                if (!yr.ID.Equals(Guid.Empty))
                {
                    // If the stored crop year has ID X and the caller passed Y, X is returned and
                    // a warning naming the field is logged; if the caller passed X, Guid.Empty is
                    // returned.
                    if (!yr.ID.Equals(cropYearID))
                    {
                        // The field is looked up only to put its name into the warning.
                        Fields f = GetData.Data.getFieldByID(farmID, fieldID);
                        ID = yr.ID;
                        Log.WriteEntry("CropYear ID mismatch in year " + cropYear.ToString() + " for field: '" + f.Name + "'", module, Log.Warning);
                    }
                }
            }

            return ID;
        }
        
        public bool AddToList(ModelResultsLR obj, bool commit)
        {
            // Model rows are never updated: any existing row with the same ID, or with the same
            // field and crop year, makes this return false after duplicates are cleared.
            bool isDone = false;

            if (GetData.Data.isDatabaseActive())
            {
                if (obj != null)
                {
                    obj.farmID = ValidateFarmID(obj.farmID, typeof(ModelResultsLR));
                }

                if (obj == null || obj.ID.Equals(Guid.Empty))
                {
                    return isDone;
                }

                UndoRedoList<ModelResultsLR> objs = DataAccess.Data.ModelResultsLRList;

                // Matching works as for crop years: first by ID or by field and year, then all
                // rows for the field and year.
                ModelResultsLR checkObj = objs.Find(delegate (ModelResultsLR f)
                {
                    return ((f.ID.Equals(obj.ID) || (f.fieldID.Equals(obj.fieldID) && f.cropYear.Equals(obj.cropYear))));
                });

                List<ModelResultsLR> checkObjs = objs.FindAll(delegate (ModelResultsLR f)
                {
                    return (f.fieldID.Equals(obj.fieldID) && f.cropYear.Equals(obj.cropYear));
                });

                if (checkObjs.Count > 0)
                {
                    // The extra row is deleted with true here, unlike the crop year cleanup. Later
                    // duplicates use false, and no explicit table save follows.
                    if (!checkObjs[0].ID.Equals(checkObj.ID))
                    {
                        DeleteFromDatabase(checkObj, true);
                        checkObj = checkObjs[0];
                    }

                    for (int i = 1; i < checkObjs.Count; i++)
                    {
                        DeleteFromDatabase(checkObjs[i], false);
                    }

                }

                // Reaching this point with a match means the field-year already has a row, so the
                // incoming one is dropped.
                if (checkObj != null) //no update for this type of table
                {
                    return (isDone);
                }

                String module = "AddToList(ModelResultsLR obj)";
                // The crop year ID is corrected only when a stored crop year exists and its ID
                // differs from the one on the row.
                Guid cropYearID = GetCropYearID(obj.farmID, obj.fieldID, obj.cropYearID, obj.cropYear, module);
                if (!cropYearID.Equals(Guid.Empty) && !cropYearID.Equals(obj.cropYearID))
                {
                    obj.cropYearID = cropYearID;
                }
                
                try
                {
                    // Looks up the stored crop year directly and repoints cropYearID to it when
                    // the IDs differ.
                    CropYears yr = GetData.Data.getCropYear(obj.farmID, obj.fieldID, obj.cropYear);
                    if (yr != null)
                    {
                        if (!yr.ID.Equals(Guid.Empty))
                        {
                            if (!yr.ID.Equals(obj.cropYearID))
                            {
                                obj.cropYearID = yr.ID;
                            }
                        }
                    }

                    // A second duplicate check goes through GetData, which can find a row that is
                    // not in ModelResultsLRList.
                    ModelResultsLR checkObj2 = GetData.Data.getModelResultsLR(obj.farmID, obj.fieldID, obj.cropYear);

                    int objCount = objs.Count;

                    if (commit)
                    {
                        // The row is appended only when GetData has no row for this farm, field
                        // and year, or has one with an empty ID.
                        if ((checkObj2 == null) || (checkObj2.ID.Equals(Guid.Empty)))
                        {  //add new record only if not already in database

                            objs.Add(obj);
                        }
                        else
                        { //if already in database, don't overwrite ID of incoming obj as it will cause problems
                            // When a stored row exists, the incoming object takes its ID and crop
                            // year ID instead of being added. The list does not grow, so the
                            // method returns false.
                            obj.cropYearID = checkObj2.cropYearID;
                            obj.ID = checkObj2.ID;
                        }
                        // The save is requested whether or not the row was appended.
                        SaveToDatabase(typeof(ModelResultsLR));
                    }
                    else
                    {
                        if ((checkObj2 == null) || (checkObj2.ID.Equals(Guid.Empty)))
                        {  //add new record only if not already in database

                            objs.Add(obj);
                        }
                        else
                        {
                            //if already in database, don't overwrite ID of incoming obj as it will cause problems
                            obj.cropYearID = checkObj2.cropYearID;
                            obj.ID = checkObj2.ID;
                        }
                    }

                    isDone = objs.Count > objCount;

                }
                catch (Exception ex)
                {
                    Log.WriteEntry(ex.Message, AddToDB, Log.Error);
                }
            }

            return isDone;
        }
        
        public bool AddToList(ModelResultsNM obj, bool commit)
        {
            // Same flow as the ModelResultsLR overload, except that the crop year ID correction
            // runs inside the try block and there is no second direct crop year lookup.
            bool isDone = false;

            if (GetData.Data.isDatabaseActive())
            {
                if (obj != null)
                {
                    obj.farmID = ValidateFarmID(obj.farmID, typeof(ModelResultsNM));
                }

                if (obj == null || obj.ID.Equals(Guid.Empty))
                {
                    return isDone;
                }
                             
                UndoRedoList<ModelResultsNM> objs = DataAccess.Data.ModelResultsNMList;

                ModelResultsNM checkObj = objs.Find(delegate (ModelResultsNM f)
                {
                    return ((f.ID.Equals(obj.ID) || (f.fieldID.Equals(obj.fieldID) && f.cropYear.Equals(obj.cropYear))));
                });

                List<ModelResultsNM> checkObjs = objs.FindAll(delegate (ModelResultsNM f)
                {
                    return (f.fieldID.Equals(obj.fieldID) && f.cropYear.Equals(obj.cropYear));
                });

                if (checkObjs.Count > 0)
                {
                    // If the ID match is a different row from the first field-year row, that ID
                    // row is deleted and the field-year row becomes the match.
                    if (!checkObjs[0].ID.Equals(checkObj.ID))
                    {
                        DeleteFromDatabase(checkObj, true);
                        checkObj = checkObjs[0];
                    }

                    for (int i = 1; i < checkObjs.Count; i++)
                    {
                        DeleteFromDatabase(checkObjs[i], false);
                    }

                }

                if (checkObj != null)
                {
                    return (isDone);
                }


                try
                {

                    String module = "AddToList(ModelResultsNM obj)";
                    // A non-empty result that differs from the row's own crop year ID replaces it;
                    // Guid.Empty leaves it unchanged.
                    Guid cropYearID = GetCropYearID(obj.farmID, obj.fieldID, obj.cropYearID, obj.cropYear, module);
                    if (!cropYearID.Equals(Guid.Empty) && !cropYearID.Equals(obj.cropYearID))
                    {
                        obj.cropYearID = cropYearID;
                    }

                    // This GetData lookup decides whether the row is appended or only takes the
                    // stored IDs.
                    ModelResultsNM checkObj2 = GetData.Data.getModelResultsNM(obj.farmID, obj.fieldID, obj.cropYear);

                    int objCount = objs.Count;

                    if (commit)
                    {
                        if ((checkObj2 == null) || (checkObj2.ID.Equals(Guid.Empty)))
                        {  //add new record only if not already in database

                            objs.Add(obj);
                        }
                        else
                        { //if already in database, don't overwrite ID of incoming obj as it will cause problems
                            // The incoming object is changed to carry the stored row's IDs, so the
                            // caller's object ends up pointing at that row.
                            obj.cropYearID = checkObj2.cropYearID;
                            obj.ID = checkObj2.ID;
                        }
                        SaveToDatabase(typeof(ModelResultsNM));
                    }
                    else
                    {
                        if ((checkObj2 == null) || (checkObj2.ID.Equals(Guid.Empty)))
                        {  //add new record only if not already in database

                            objs.Add(obj);
                        }
                        else
                        {
                            //if already in database, don't overwrite ID of incoming obj as it will cause problems
                            obj.cropYearID = checkObj2.cropYearID;
                            obj.ID = checkObj2.ID;
                        }
                    }

                    // True only when the row was appended; a row matched through GetData returns
                    // false even with commit set.
                    isDone = objs.Count > objCount;

                }
                catch (Exception ex)
                {
                    Log.WriteEntry(ex.Message, AddToDB, Log.Error);
                }
            }

            return isDone;
        }                
    }
}

/*
 * Adds records of many kinds (users, saved queries, animal units, crop categories, grazing herds,
 * rates and animals, groups, sub-farms, farms, plans and field links) to the in-memory undo/redo
 * lists held by DataAccess.Data, and can save them. Each single-record overload returns false when
 * the database is inactive, and the farm ID check, the rejections and the add all happen only when
 * it is active. Most overloads then replace the record's farmID with the current farm through
 * ValidateFarmID. They reject null input, an empty ID or a duplicate, append the record, and save
 * that record type when commit is true. They judge success by whether the list grew. Each batch
 * overload feeds its items through the matching single-record overload with commit false and saves
 * at most once. Farms differ: only the first farm is accepted, and AddToFarmCascade then fills in
 * a default plan and contact.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using DejaVu.Collections.Generic;

using SnapPlus.Abstract;
using SnapPlus.DejaDAL;
using SnapPlus.Utility;

using Dapper;

using Syslog = SnapPlus.Logging.Syslog;

namespace SnapPlus
{
    //********************************************************************
    //********************************************************************
    public partial class UpdateData : AbstractSnapPlus
    {
        //************************************************************************
        //************************************************************************
        public bool AddToList(dbUsers obj, bool commit)
        {
            // Returns true only when the user list actually grew. False covers an inactive
            // database, null input, an empty ID, a duplicate ID, a Name that parses as a GUID, or
            // an exception caught below. Unlike most overloads here, it never touches a farm ID.
            bool bSuccess = false;

            // Every check and mutation sits inside this branch. With no active database the call
            // returns false, writes no log entry and leaves obj untouched.
            if (GetData.Data.isDatabaseActive() == true)
            {
                // Rejected before the list is searched, because the duplicate test below matches
                // on ID alone.
                if (obj == null || obj.ID == Guid.Empty) return bSuccess;

                UndoRedoList<dbUsers> objList = DataAccess.Data.dbUsersList;
                // Linear scan of the whole list. Any record with the same ID is enough to reject
                // the new one.
                dbUsers obj2 = objList.Find(delegate (dbUsers f)
                {
                    return f.ID.Equals(obj.ID);
                });

                // Duplicates return false without a log entry. By the return value alone, a caller
                // cannot tell this case from an inactive database.
                if (obj2 != null) return bSuccess; // Already exists ...

                try
                {
                    Guid gID = Guid.Empty;
                    // A Name in any format Guid.TryParse accepts, such as 32 hex digits with
                    // hyphens, is refused with a warning. Any other text, including an empty
                    // string, passes this test, and gID is never used afterwards.
                    if (Guid.TryParse(obj.Name, out gID))
                    {
                        Syslog.Log.WriteEntry("File path '" + obj.Name + "' has an illegal GUID format.", "AddToList(dbUser)", Syslog.Log.Warning);
                        return bSuccess;
                    }

                    // The count is taken before adding so that success can be judged by growth of
                    // the list.
                    int nCount = objList.Count;

                    // With commit, the dbUsers table is saved right after the add. Without it, the
                    // record lives only in memory until a later SaveToDatabase call for this type.
                    if (commit == true)
                    {
                        objList.Add(obj);
                        SaveToDatabase(typeof(dbUsers));
                    }
                    else objList.Add(obj);

                    // Example: 10 items before and 11 after gives true. If SaveToDatabase throws,
                    // the record has already been added, yet control jumps to the catch and false
                    // is returned.
                    bSuccess = (objList.Count > nCount);

                }
                catch (Exception innerEx)
                {
                    // The exception is logged under the AddToDB source and not rethrown, so the
                    // caller sees only false.
                    Syslog.Log.WriteEntry(innerEx.Message, AddToDB, Syslog.Log.Error);
                }
            }

            return bSuccess;
        }

        //************************************************************************
        /// <summary>
        /// This takes a list of objects to add to the list - more efficient
        /// since one call to save the whole list. 
        /// </summary>
        /// <param name="objs"></param>
        /// <param name="commit"></param>
        //************************************************************************
        public int AddToList(List<dbUsers> objs, bool commit)
        {
            // The batch result starts at minus the list length and rises by one per accepted item,
            // so it ends as minus the number rejected. Example: 5 items with 3 accepted returns
            // -2; all accepted returns 0. objs is read here, outside the try, so a null list
            // throws to the caller.
            int nDelta = -objs.Count;
            // With an inactive database nothing is attempted and the result is -objs.Count.
            if (GetData.Data.isDatabaseActive() == true)
            {
                try
                {
                    if (commit == true)
                    {
                        foreach (dbUsers obj in objs)
                        {
                            // Each item goes through the single-record overload with commit false,
                            // so no per-item save happens. Repeats inside objs are also refused,
                            // because earlier items are already in the list when later ones are
                            // checked.
                            if (AddToList(obj, false) == true) nDelta++;
                        }

                        // One save for the whole batch. It runs even when nothing was accepted or
                        // objs is empty.
                        SaveToDatabase(typeof(dbUsers));
                    }
                    else
                    {
                        foreach (dbUsers obj in objs) if (AddToList(obj, false) == true) nDelta++;
                    }
                }
                catch (Exception innerEx)
                {
                    // Only exceptions that escape the single-record calls or the save land here.
                    // Items added before the failure stay in the list, and nDelta keeps the count
                    // reached so far.
                    Syslog.Log.WriteEntry(innerEx.Message, AddToDBL, Syslog.Log.Error);
                } 
            }

            return nDelta;
        }

        //************************************************************************
        //************************************************************************
        public bool AddToList(QueryBuilder obj, bool commit)
        {
            // Same path as the user overload, but with no Name test and no farm-ID stamping. A
            // duplicate is any record with the same ID.
            bool bSuccess = false;

            if (GetData.Data.isDatabaseActive() == true)
            {
                // Null or empty-ID input returns false without logging.
                if (obj == null || obj.ID == Guid.Empty) return bSuccess;

                UndoRedoList<QueryBuilder> objList = DataAccess.Data.QueryBuilderList;
                QueryBuilder obj2 = objList.Find(delegate (QueryBuilder f)
                {
                    return f.ID.Equals(obj.ID);
                });

                if (obj2 != null) return bSuccess; // Already exists ...

                try
                {
                    int nCount = objList.Count;

                    if (commit == true)
                    {
                        objList.Add(obj);
                        SaveToDatabase(typeof(QueryBuilder));
                    }
                    else objList.Add(obj);

                    // Growth of the list decides success. If the save throws after the add, the
                    // query stays in memory while false is returned.
                    bSuccess = (objList.Count > nCount);

                }
                catch (Exception innerEx)
                {
                    Syslog.Log.WriteEntry(innerEx.Message, AddToDB, Syslog.Log.Error);
                }
            }

            return bSuccess;
        }

        //************************************************************************
        /// <summary>
        /// This takes a list of objects to add to the list - more efficient
        /// since one call to save the whole list. 
        /// </summary>
        /// <param name="objs"></param>
        /// <param name="commit"></param>
        //************************************************************************
        public int AddToList(List<QueryBuilder> objs, bool commit)
        {
            // Same counting as the user batch: minus the number rejected. Example: 4 queries with
            // 1 already present returns -1.
            int nDelta = -objs.Count;
            if (GetData.Data.isDatabaseActive() == true)
            {
                try
                {
                    if (commit == true)
                    {
                        foreach (QueryBuilder obj in objs)
                        {
                            // Commit false defers saving, so the QueryBuilder table is saved once
                            // after the loop rather than per item.
                            if (AddToList(obj, false) == true) nDelta++;
                        }

                        SaveToDatabase(typeof(QueryBuilder));
                    }
                    else
                    {
                        foreach (QueryBuilder obj in objs) if (AddToList(obj, false) == true) nDelta++;
                    }
                }
                catch (Exception innerEx)
                {
                    Syslog.Log.WriteEntry(innerEx.Message, AddToDBL, Syslog.Log.Error);
                }
            }

            return nDelta;
        }

        /// <summary>
        /// Always returns the current farm ID from GetData, whatever ID is passed in, and callers
        /// overwrite the record's farmID with it. A warning is written only when the supplied ID
        /// was set and differs. Example: Guid.Empty becomes the current ID silently; another farm's
        /// ID becomes the current ID and logs a warning.
        /// </summary>
        private Guid ValidateFarmID(Guid ID, Type theType)
        {
            Guid ret = GetData.Data.getCurrentFarmID();

            if (!ID.Equals(Guid.Empty) && !ret.Equals(ID))
            {
                // theType only supplies the record-kind name inside the warning text.
                Syslog.Log.WriteEntry(true, "Farm ID was RESET in UpdateData::AddToList(" + theType.Name + ")", 4, Syslog.Log.Warning);
            }

            return ret;
        }

        //************************************************************************
        //************************************************************************
        public bool AddToList(int indx, AnimalUnits obj, bool commit)
        {
            // Unlike the two-argument overload, this one can insert at a chosen position and logs
            // every rejection. Its duplicate rule also differs.
            bool bSuccess = false;

            if (GetData.Data.isDatabaseActive() == true)
            {
                // The farm ID is stamped before validation. An object later rejected for an empty
                // ID, or as a duplicate, still leaves with its farmID changed.
                if (obj != null) obj.farmID = ValidateFarmID(obj.farmID, typeof(AnimalUnits));

                // Null and empty-ID cases are logged as separate errors before returning false.
                if (obj == null || obj.ID == Guid.Empty)
                {
                    if (obj == null)
                    {
                        Syslog.Log.WriteEntry("Invalid object", "AddToList() AnimalUnits", Syslog.Log.Error);
                    }
                    else
                    {
                        Syslog.Log.WriteEntry("Invalid ID " + obj.ID.ToString(), "AddToList() AnimalUnits", Syslog.Log.Error);
                    }

                    return bSuccess;
                }

                UndoRedoList<AnimalUnits> objList = DataAccess.Data.AnimalUnitsList;
                AnimalUnits obj2 = objList.Find(delegate (AnimalUnits f)
                {
                    // Duplicate here means the same ID, or the same AnimalCode in the same
                    // CropYear. The two-argument overload matches CropYear with AnimalType
                    // instead, so one record can pass one overload and fail the other.
                    return (f.ID.Equals(obj.ID) || (f.AnimalCode.Equals(obj.AnimalCode) && f.CropYear.Equals(obj.CropYear)));
                });

                if (obj2 != null)
                {
                    // The warning text shows AnimalType, even though the match was made on ID or
                    // AnimalCode.
                    Syslog.Log.WriteEntry("Already exists: " + obj.AnimalType, "AddToList() AnimalUnits", Syslog.Log.Warning);
 
                    return bSuccess; // Already exists ...
                }

                // Valid positions run from 0 to Count inclusive, where Count means the end of the
                // list. Example: with 3 items, indx 3 inserts at the end, while 4 or -2 becomes -1
                // and falls back to Add.
                if (indx < 0 || indx > objList.Count) indx = -1;

                try
                {
                    int nCount = objList.Count;

                    // Both branches place the record the same way; commit only decides whether the
                    // AnimalUnits table is saved afterwards.
                    if (commit == true)
                    {
                        if (indx >= 0) objList.Insert(indx, obj);
                        else objList.Add(obj);

                        SaveToDatabase(typeof(AnimalUnits));
                    }
                    else
                    {
                        if (indx >= 0) objList.Insert(indx, obj);
                        else objList.Add(obj);
                    }

                    // Growth of the list decides success. A save failure after the insert leaves
                    // the record in memory but returns false.
                    bSuccess = (objList.Count > nCount);

                }
                catch (Exception innerEx)
                {
                    Syslog.Log.WriteEntry(innerEx.Message, AddToDB, Syslog.Log.Error);
                }
            }

            return bSuccess;
        }

        //************************************************************************
        //************************************************************************
        public int AddToList(List<AnimalUnits> objs, bool commit)
        {
            // minus the number rejected, as in the other batches.
            int nDelta = -objs.Count;
            if (GetData.Data.isDatabaseActive() == true)
            {
                try
                {
                    if (commit == true)
                    {
                        foreach (AnimalUnits obj in objs)
                        {
                            // AddToList(obj, false) resolves to the two-argument AnimalUnits
                            // overload. Batch items are therefore always appended and checked by
                            // CropYear plus AnimalType, never by AnimalCode.
                            if (AddToList(obj, false) == true) nDelta++;
                        }

                        // Saved once after the loop, whether or not anything was accepted.
                        SaveToDatabase(typeof(AnimalUnits));
                    }
                    else
                    {
                        foreach (AnimalUnits obj in objs) if (AddToList(obj, false) == true) nDelta++;
                    }
                }
                catch (Exception innerEx)
                {
                    Syslog.Log.WriteEntry(innerEx.Message, AddToDBL, Syslog.Log.Error);
                }
            }

            return nDelta;
        }


        //************************************************************************
        //************************************************************************
        public bool AddToList(CropCategories obj, bool commit)
        {
            // Stamps the current farm ID, rejects null or empty IDs, and treats only a matching ID
            // as a duplicate.
            bool bSuccess = false;

            if (GetData.Data.isDatabaseActive() == true)
            {
                if (obj != null) obj.farmID = ValidateFarmID(obj.farmID, typeof(CropCategories));

                if (obj == null || obj.ID == Guid.Empty) return bSuccess;

                UndoRedoList<CropCategories> objList = DataAccess.Data.CropCategoriesList;
                CropCategories obj2 = objList.Find(delegate (CropCategories f)
                {
                    return f.ID.Equals(obj.ID);
                });

                if (obj2 != null) return bSuccess; // Already exists ...

                try
                {
                    // Growth of the list decides success, as in the user overload.
                    int nCount = objList.Count;

                    if (commit == true)
                    {
                        objList.Add(obj);
                        SaveToDatabase(typeof(CropCategories));
                    }
                    else objList.Add(obj);

                    bSuccess = (objList.Count > nCount);

                }
                catch (Exception innerEx)
                {
                    Syslog.Log.WriteEntry(innerEx.Message, AddToDB, Syslog.Log.Error);
                }
            }

            return bSuccess;
        }

        //****************************************************************************
        /// This is used when importing old databases ... so, we do NOT do the check
        //****************************************************************************
        public bool AddToList(CropCategoriesXref obj, bool commit)
        {
            // Same path as crop categories. Because only ID equality counts as a duplicate, two
            // cross-references with identical contents but different IDs are both accepted.
            bool bSuccess = false;

            if (GetData.Data.isDatabaseActive() == true)
            {
                // Stamped before the null and ID checks, so a rejected object still has its farmID
                // replaced.
                if (obj != null) obj.farmID = ValidateFarmID(obj.farmID, typeof(CropCategoriesXref));

                if (obj == null || obj.ID == Guid.Empty) return bSuccess;

                UndoRedoList<CropCategoriesXref> objList = DataAccess.Data.CropCategoriesXrefList;
                CropCategoriesXref obj2 = objList.Find(delegate (CropCategoriesXref f)
                {
                    return f.ID.Equals(obj.ID);
                });

                if (obj2 != null) return bSuccess; // Already exists ...

                try
                {
                    // Growth of the list decides success.
                    int nCount = objList.Count;

                    if (commit == true)
                    {
                        objList.Add(obj);
                        SaveToDatabase(typeof(CropCategoriesXref));
                    }
                    else objList.Add(obj);

                    bSuccess = (objList.Count > nCount);

                }
                catch (Exception innerEx)
                {
                    Syslog.Log.WriteEntry(innerEx.Message, AddToDB, Syslog.Log.Error);
                }
            }

            return bSuccess;
        }

        //************************************************************************
        /// This takes a list of objects to add to the list - more efficient
        /// since one call to save the whole list.  Due to the import, we do NOT
        /// do the check ...
        //************************************************************************
        public int AddToList(List<CropCategoriesXref> objs, bool commit)
        {
            // Returns minus the number rejected; with ID-only duplicate checks, rejections come
            // from null items, empty IDs, repeated IDs or exceptions.
            int nDelta = -objs.Count;
            if (GetData.Data.isDatabaseActive() == true)
            {
                try
                {
                    if (commit == true)
                    {
                        foreach (CropCategoriesXref obj in objs)
                        {
                            if (AddToList(obj, false) == true) nDelta++;
                        }

                        // A single save follows the loop, covering every item accepted with commit
                        // false.
                        SaveToDatabase(typeof(CropCategoriesXref));
                    }
                    else
                    {
                        foreach (CropCategoriesXref obj in objs) if (AddToList(obj, false) == true) nDelta++;
                    }
                }
                catch (Exception innerEx)
                {
                    Syslog.Log.WriteEntry(innerEx.Message, AddToDBL, Syslog.Log.Error);
                }
            }

            return nDelta;
        }

        //************************************************************************
        //************************************************************************
        public bool AddToList(AnimalUnits obj, bool commit)
        {
            // Appends only. Rejections are silent, with no log entry, unlike the indexed overload.
            bool bSuccess = false;

            if (GetData.Data.isDatabaseActive() == true)
            {
                if (obj != null) obj.farmID = ValidateFarmID(obj.farmID, typeof(AnimalUnits));

                if (obj == null || obj.ID == Guid.Empty) return bSuccess;

                UndoRedoList<AnimalUnits> objList = DataAccess.Data.AnimalUnitsList;
                AnimalUnits obj2 = objList.Find(delegate (AnimalUnits f)
                {
                    // Duplicate means the same ID, or the same AnimalType within the same
                    // CropYear. An existing entry for a type blocks another for that type in the
                    // same year, but the same type in a different crop year is accepted.
                    return (f.ID.Equals(obj.ID) || (f.CropYear.Equals(obj.CropYear) && f.AnimalType.Equals(obj.AnimalType)));
                });

                if (obj2 != null) return bSuccess; // Already exists ...

                try
                {
                    int nCount = objList.Count;

                    if (commit == true)
                    {
                        objList.Add(obj);
                        SaveToDatabase(typeof(AnimalUnits));
                    }
                    else objList.Add(obj);

                    // Growth of the list decides success.
                    bSuccess = (objList.Count > nCount);

                }
                catch (Exception innerEx)
                {
                    Syslog.Log.WriteEntry(innerEx.Message, AddToDB, Syslog.Log.Error);
                }
            }

            return bSuccess;
        }

        //************************************************************************
        //************************************************************************
        public bool AddToList(GrazingHerds obj, bool commit)
        {
            // Herds need a real name. Duplicates are caught by ID or by name within a crop year.
            bool bSuccess = false;

            if (GetData.Data.isDatabaseActive() == true)
            {
                if (obj != null) obj.farmID = ValidateFarmID(obj.farmID, typeof(GrazingHerds));

                // HerdName must contain non-whitespace text and must not equal "missing" in any
                // letter case, so "Missing" and "MISSING" are refused too. These rejections are
                // silent.
                if (obj == null || obj.ID == Guid.Empty || string.IsNullOrWhiteSpace(obj.HerdName) || obj.HerdName.Equals("missing", StringComparison.OrdinalIgnoreCase)) return bSuccess;

                UndoRedoList<GrazingHerds> objList = DataAccess.Data.GrazingHerdsList;
                GrazingHerds obj2 = objList.Find(delegate (GrazingHerds f)
                {
                    // Names are compared ignoring case. "Heifers" and "heifers" in the same crop
                    // year collide, while the same name in another year does not.
                    return (f.ID.Equals(obj.ID) || (f.CropYear.Equals(obj.CropYear) && f.HerdName.Equals(obj.HerdName, StringComparison.OrdinalIgnoreCase)));
                });

                if (obj2 != null) return bSuccess; // Already exists ...

                try
                {
                    int nCount = objList.Count;

                    if (commit == true)
                    {
                        objList.Add(obj);
                        SaveToDatabase(typeof(GrazingHerds));
                    }
                    else objList.Add(obj);

                    // Growth of the list decides success.
                    bSuccess = (objList.Count > nCount);
                }
                catch (Exception innerEx)
                {
                    Syslog.Log.WriteEntry(innerEx.Message, AddToDB, Syslog.Log.Error);
                }
            }

            return bSuccess;
        }

        //************************************************************************
        /// This takes a list of objects to add to the list - more efficient
        /// since one call to save the whole list. 
        //************************************************************************
        public int AddToList(List<GrazingHerds> objs, bool commit)
        {
            // Within one batch, two herds with the same name and crop year yield only the first;
            // the second counts as a rejection in the result.
            int nDelta = -objs.Count;
            if (GetData.Data.isDatabaseActive() == true)
            {
                try
                {
                    if (commit == true)
                    {
                        foreach (GrazingHerds obj in objs)
                        {
                            if (AddToList(obj, false) == true) nDelta++;
                        }

                        // The GrazingHerds table is saved once for the batch.
                        SaveToDatabase(typeof(GrazingHerds));
                    }
                    else
                    {
                        foreach (GrazingHerds obj in objs) if (AddToList(obj, false) == true) nDelta++;
                    }
                }
                catch (Exception innerEx)
                {
                    Syslog.Log.WriteEntry(innerEx.Message, AddToDBL, Syslog.Log.Error);
                }
            }

            return nDelta;
        }

        //************************************************************************
        //************************************************************************
        public bool AddToList(GrazingRates obj, bool commit)
        {
            // Keeps at most one rate per herd per crop year, besides the usual ID check.
            bool bSuccess = false;

            if (GetData.Data.isDatabaseActive() == true)
            {
                if (obj != null) obj.farmID = ValidateFarmID(obj.farmID, typeof(GrazingRates));

                if (obj == null || obj.ID == Guid.Empty) return bSuccess;

                UndoRedoList<GrazingRates> objList = DataAccess.Data.GrazingRatesList;
                GrazingRates obj2 = objList.Find(delegate (GrazingRates f)
                {
                    // Example: a rate already stored for herd H in a given year blocks a second
                    // rate for H in that year, but not for H in another year or for a different
                    // herd.
                    return (f.ID.Equals(obj.ID) || (f.CropYear.Equals(obj.CropYear) && f.HerdID.Equals(obj.HerdID)));
                });

                if (obj2 != null) return bSuccess; // Already exists ...

                try
                {
                    int nCount = objList.Count;

                    if (commit == true)
                    {
                        objList.Add(obj);
                        SaveToDatabase(typeof(GrazingRates));
                    }
                    else objList.Add(obj);

                    // Growth of the list decides success.
                    bSuccess = (objList.Count > nCount);

                }
                catch (Exception innerEx)
                {
                    Syslog.Log.WriteEntry(innerEx.Message, AddToDB, Syslog.Log.Error);
                }
            }

            return bSuccess;
        }

        //************************************************************************
        /// This takes a list of objects to add to the list - more efficient
        /// since one call to save the whole list. 
        //************************************************************************
        public int AddToList(List<GrazingRates> objs, bool commit)
        {
            // Returns minus the number rejected, using the herd-and-year duplicate rule of the
            // single-record overload.
            int nDelta = -objs.Count;
            if (GetData.Data.isDatabaseActive() == true)
            {
                try
                {
                    if (commit == true)
                    {
                        foreach (GrazingRates obj in objs)
                        {
                            if (AddToList(obj, false) == true) nDelta++;
                        }

                        // The GrazingRates table is saved once after the loop.
                        SaveToDatabase(typeof(GrazingRates));
                    }
                    else
                    {
                        foreach (GrazingRates obj in objs) if (AddToList(obj, false) == true) nDelta++;
                    }
                }
                catch (Exception innerEx)
                {
                    Syslog.Log.WriteEntry(innerEx.Message, AddToDBL, Syslog.Log.Error);
                }
            }

            return nDelta;
        }

        //************************************************************************
        //************************************************************************
        public bool AddToList(GrazingAnimals obj, bool commit)
        {
            // Grazing animals must reference a herd: an empty herdID is refused along with a null
            // object or an empty ID.
            bool bSuccess = false;

            if (GetData.Data.isDatabaseActive() == true)
            {
                if (obj != null) obj.farmID = ValidateFarmID(obj.farmID, typeof(GrazingAnimals));

                if (obj == null || obj.ID == Guid.Empty || obj.herdID == Guid.Empty) return bSuccess;

                UndoRedoList<GrazingAnimals> objList = DataAccess.Data.GrazingAnimalsList;
                GrazingAnimals obj2 = objList.Find(delegate (GrazingAnimals f)
                {
                    // CropYear is not compared here. A herd may hold only one entry per AnimalType
                    // across all years.
                    return (f.ID.Equals(obj.ID) || (f.herdID.Equals(obj.herdID) && f.AnimalType.Equals(obj.AnimalType)));
                });

                if (obj2 != null) return bSuccess; // Already exists ...

                try
                {
                    int nCount = objList.Count;

                    if (commit == true)
                    {
                        objList.Add(obj);
                        SaveToDatabase(typeof(GrazingAnimals));
                    }
                    else objList.Add(obj);

                    // Growth of the list decides success.
                    bSuccess = (objList.Count > nCount);

                }
                catch (Exception innerEx)
                {
                    Syslog.Log.WriteEntry(innerEx.Message, AddToDB, Syslog.Log.Error);
                }
            }

            return bSuccess;
        }

        //************************************************************************
        //************************************************************************
        public bool AddToList(GroupNames obj, bool commit)
        {
            // Group names are logged on rejection, on duplicates and on committed adds, with the
            // source built from AddToDB and the type name.
            bool bSuccess = false;

            // Reused for the log source and for SaveToDatabase, so both refer to the same table
            // name.
            Type tObj = typeof(GroupNames);

            if (GetData.Data.isDatabaseActive() == true)
            {
                if (obj != null) obj.farmID = ValidateFarmID(obj.farmID, typeof(GroupNames));

                // Blank names and "missing" in any case are refused. For a non-null object these
                // are logged with the "Invalid ID" text even when the ID itself is set.
                if (obj == null || obj.ID == Guid.Empty || string.IsNullOrWhiteSpace(obj.Name) || obj.Name.Equals("missing", StringComparison.OrdinalIgnoreCase))
                {
                    if (obj == null)
                    {
                        Syslog.Log.WriteEntry("Invalid object", AddToDB + tObj.Name, Syslog.Log.Error);
                    }
                    else
                    {
                        Syslog.Log.WriteEntry("Invalid ID " + obj.ID.ToString(), AddToDB + tObj.Name, Syslog.Log.Error);
                    }

                    return bSuccess;
                }

                UndoRedoList<GroupNames> objList = DataAccess.Data.GroupNamesList;

                GroupNames obj2 = objList.Find(delegate (GroupNames f)
                {
                    // Group names must be unique across the whole list, ignoring case and crop
                    // year. Example: "North" blocks "NORTH".
                    return (f.ID.Equals(obj.ID) || f.Name.Equals(obj.Name, StringComparison.OrdinalIgnoreCase));
                });

                if (obj2 != null)
                {
                    // Guid.ToString yields the lowercase hyphenated form, which is the form this
                    // literal is written in. A duplicate carrying this fixed ID returns false with
                    // no warning; any other duplicate is logged.
                    if (!obj.ID.ToString().Equals("11111111-1111-1111-1111-111111111111"))
                    {
                        Syslog.Log.WriteEntry("Already exists: " + obj.Name, AddToDB + tObj.Name, Syslog.Log.Warning);
                    }

                    return bSuccess; // Already exists ...
                }

                try
                {
                    int nCount = objList.Count;

                    if (commit == true)
                    {
                        objList.Add(obj);
                        SaveToDatabase(tObj);
                        // Only the committing path writes an Info entry. Adds made with commit
                        // false are not logged.
                        Syslog.Log.WriteEntry("Added: " + obj.Name, AddToDB + tObj.Name, Syslog.Log.Info);
                    }
                    else
                    {
                        objList.Add(obj);
                    }

                    // Growth of the list decides success.
                    bSuccess = (objList.Count > nCount);
                }
                catch (Exception innerEx)
                {
                    Syslog.Log.WriteEntry(innerEx.Message, AddToDB, Syslog.Log.Error);
                }
            }

            return bSuccess;
        }

        //************************************************************************
        //************************************************************************
        public bool AddToList(GroupFieldsXref obj, bool commit)
        {
            // Field-to-group links are checked by ID only.
            bool bSuccess = false;

            if (GetData.Data.isDatabaseActive() == true)
            {
                // The type passed here only changes the text of a farm-ID warning; the stamped
                // value is the current farm ID either way.
                if (obj != null) obj.farmID = ValidateFarmID(obj.farmID, typeof(GroupNames));

                if (obj == null || obj.ID == Guid.Empty) return bSuccess;

                UndoRedoList<GroupFieldsXref> objList = DataAccess.Data.GroupFieldsXrefList;
                GroupFieldsXref obj2 = objList.Find(delegate (GroupFieldsXref f)
                {
                    return f.ID.Equals(obj.ID);
                });

                if (obj2 != null) return bSuccess; // Already exists ...

                try
                {
                    int nCount = objList.Count;

                    if (commit == true)
                    {
                        objList.Add(obj);
                        SaveToDatabase(typeof(GroupFieldsXref));
                    }
                    else objList.Add(obj);

                    // Growth of the list decides success.
                    bSuccess = (objList.Count > nCount);

                }
                catch (Exception innerEx)
                {
                    Syslog.Log.WriteEntry(innerEx.Message, AddToDB, Syslog.Log.Error);
                }
            }

            return bSuccess;
        }

        //************************************************************************
        /// This takes a list of objects to add to the list - more efficient
        /// since one call to save the whole list. 
        //************************************************************************
        public int AddToList(List<GroupFieldsXref> objs, bool commit)
        {
            // Returns minus the number rejected, as in the other batches.
            int nDelta = -objs.Count;
            if (GetData.Data.isDatabaseActive() == true)
            {
                try
                {
                    if (commit == true)
                    {
                        foreach (GroupFieldsXref obj in objs)
                        {
                            if (AddToList(obj, false) == true) nDelta++;
                        }

                        // The GroupFieldsXref table is saved once after the loop.
                        SaveToDatabase(typeof(GroupFieldsXref));
                    }
                    else
                    {
                        foreach (GroupFieldsXref obj in objs) if (AddToList(obj, false) == true) nDelta++;
                    }
                }
                catch (Exception innerEx)
                {
                    Syslog.Log.WriteEntry(innerEx.Message, AddToDBL, Syslog.Log.Error);
                }
            }

            return nDelta;
        }

        //************************************************************************
        //************************************************************************
        public bool AddToList(SubFarmNames obj, bool commit)
        {
            // Sub-farm names follow the same rules as group names: they must not be blank or
            // "missing", and must be unique ignoring case.
            bool bSuccess = false;

            if (GetData.Data.isDatabaseActive() == true)
            {
                if (obj != null) obj.farmID = ValidateFarmID(obj.farmID, typeof(SubFarmNames));

                // The "Invalid ID" log text is also used when only the name is at fault.
                if (obj == null || obj.ID == Guid.Empty || string.IsNullOrWhiteSpace(obj.Name) || obj.Name.Equals("missing", StringComparison.OrdinalIgnoreCase))
                {
                    if (obj == null)
                    {
                        Syslog.Log.WriteEntry("Invalid object", "AddToList() subfarm", Syslog.Log.Error);
                    }
                    else
                    {
                        Syslog.Log.WriteEntry("Invalid ID " + obj.ID.ToString(), "AddToList() subfarm", Syslog.Log.Error);
                    }

                    return bSuccess;
                }

                UndoRedoList<SubFarmNames> objList = DataAccess.Data.SubFarmNamesList;
                SubFarmNames obj2 = objList.Find(delegate (SubFarmNames f)
                {
                    // ID or name, ignoring case, identifies a duplicate. Crop year plays no part.
                    return f.ID.Equals(obj.ID) || f.Name.Equals(obj.Name, StringComparison.OrdinalIgnoreCase);
                });

                if (obj2 != null) // Already exists ...
                {
                    // As with groups, a duplicate carrying this one fixed ID, in lowercase
                    // ToString form, is refused without a warning; every other duplicate logs its
                    // ID and name.
                    if (!obj.ID.ToString().Equals("ffffffff-ffff-ffff-ffff-ffffffffffff"))
                    {
                        Syslog.Log.WriteEntry("Already exists: " + obj.ID.ToString() + " - " + obj.Name, "AddToList() subfarm", Syslog.Log.Warning);
                    }

                    return bSuccess;
                }

                try
                {
                    int nCount = objList.Count;

                    if (commit == true)
                    {
                        objList.Add(obj);
                        SaveToDatabase(typeof(SubFarmNames));
                    }
                    else objList.Add(obj);

                    // Growth of the list decides success.
                    bSuccess = (objList.Count > nCount);
                }
                catch (Exception innerEx)
                {
                    Syslog.Log.WriteEntry(innerEx.Message, AddToDB, Syslog.Log.Error);
                }
            }

            return bSuccess;
        }

        //************************************************************************
        //************************************************************************
        public bool AddToFarmCascade(Farms obj, bool commit)
        {
            // Fills in defaults only where whole lists are empty: a plan for the current crop year
            // if FarmPlansList has no entries, and a contact plus its link to the farm if
            // ContactNamesList has none. Any existing plan or contact skips that step, whichever
            // farm it belongs to. The results of the inner adds are ignored, and the method always
            // returns true; a null obj throws when its ID is read.
            if (DataAccess.Data.FarmPlansList.Count.Equals(0))
            {
                FarmPlans farmPlans = new FarmPlans();
                // AddToList(FarmPlans) replaces this with the current farm ID through
                // ValidateFarmID, warning if they differ. It also refuses a crop year outside its
                // range.
                farmPlans.farmID = obj.ID;
                farmPlans.CropYear = DateTimeUtil.getCropYear();
                AddToList(farmPlans, commit);
            }

            if (DataAccess.Data.ContactNamesList.Count.Equals(0))
            {
                ContactNames contactNames = new ContactNames();
                contactNames.farmID = obj.ID;
                // The new contact takes the farm's name as both last name and full name.
                contactNames.LastName = obj.Name;
                contactNames.FullName = obj.Name;
                contactNames.StateAbbr = "WI";
                contactNames.Notes = "";
                AddToList(contactNames, commit);

                // Built after the contact so that contactID can take the contact's ID. parentID
                // points at the farm, tying the contact to it.
                ContactsXref contactsXref = new ContactsXref();
                contactsXref.farmID = obj.ID;
                contactsXref.parentID = obj.ID;
                contactsXref.contactID = contactNames.ID;
                AddToList(contactsXref, commit);
            }

            return true;
        }

        //************************************************************************
        //************************************************************************
        public bool AddToList(Farms obj, bool commit)
        {
            // Allows one farm only. Returns true only when FarmsList was empty and the farm was
            // added.
            bool bSuccess = false;

            if (GetData.Data.isDatabaseActive() == true)
            {
                // Null or empty-ID input returns false before anything else, including the
                // cascade.
                if (obj == null || obj.ID == Guid.Empty) return bSuccess;

                UndoRedoList<Farms> objList = DataAccess.Data.FarmsList;
                Farms obj2 = objList.Find(delegate (Farms f)
                {
                    return f.ID.Equals(obj.ID);
                });

                // The same farm is already present: the cascade still runs to fill any missing
                // plan or contact, and false is returned without a log entry.
                if (obj2 != null) // Already exists ...
                {
                    AddToFarmCascade(obj, commit);
                    return bSuccess;
                }

                // Have other farms, user wants to add new farm.
                if (objList.Count > 0)
                {
                    // Some other farm already exists. The cascade still runs with this new farm's
                    // ID and name, though only where plans or contacts are entirely absent, and
                    // the farm itself is not added.
                    AddToFarmCascade(obj, commit);
                    Syslog.Log.WriteEntry("Failed to add farm " + obj.Name + ": farm already exists.", "AddToList(Farms)", Syslog.Log.Warning);
                    return bSuccess;
                }

                try
                {
                    int nCount = objList.Count;

                    // The farm is added and saved regardless of commit; commit only governs the
                    // cascade's own per-record saves.
                    objList.Add(obj);
                    // The farm is in FarmsList and saved before the cascade builds records that
                    // carry its ID.
                    SaveToDatabase(false);

                    AddToFarmCascade(obj, commit);
                    // A second save follows the cascade, so child records added with commit false
                    // are written too.
                    SaveToDatabase(false);

                    // Growth of FarmsList decides success. An exception in the saves or the
                    // cascade returns false even though the farm stays in the list.
                    bSuccess = (objList.Count > nCount);
                }
                catch (Exception innerEx)
                {
                    Syslog.Log.WriteEntry(innerEx.Message, AddToDB, Syslog.Log.Error);
                }
            }

            return bSuccess;
        }

        //************************************************************************
        //************************************************************************
        public bool AddToList(FarmPlans obj, bool commit)
        {
            // Plans get the current farm ID, a unique ID and a crop year in range.
            bool bSuccess = false;

            if (GetData.Data.isDatabaseActive() == true)
            {
                if (obj != null) obj.farmID = ValidateFarmID(obj.farmID, typeof(FarmPlans));

                if (obj == null || obj.ID == Guid.Empty) return bSuccess;

                UndoRedoList<FarmPlans> objList = DataAccess.Data.FarmPlansList;
                FarmPlans obj2 = objList.Find(delegate (FarmPlans f)
                {
                    return f.ID.Equals(obj.ID);
                });

                if (obj2 != null) return bSuccess; // Already exists ...

                // Accepted crop years run from 1981 to 2099 inclusive. Example: 2100 logs a
                // warning and is refused; 0 or a negative year is refused without a log entry. The
                // duplicate check runs first, so a duplicate with a bad year also returns
                // silently.
                if (obj.CropYear < 1981 || obj.CropYear > 2099)
                {
                    if (obj.CropYear > 0)
                    {
                        Syslog.Log.WriteEntry("Add FarmPlans record - crop year==" + obj.CropYear.ToString() + " is out of bounds.", AddToDB, Syslog.Log.Warning);
                    }

                    return bSuccess;
                }

                try
                {
                    int nCount = objList.Count;

                    if (commit == true)
                    {
                        objList.Add(obj);
                        SaveToDatabase(typeof(FarmPlans));
                    }
                    else objList.Add(obj);

                    // Growth of the list decides success.
                    bSuccess = (objList.Count > nCount);

                }
                catch (Exception innerEx)
                {
                    Syslog.Log.WriteEntry(innerEx.Message, AddToDB, Syslog.Log.Error);
                }
            }

            return bSuccess;
        }

        //************************************************************************
        //************************************************************************
        public bool AddToList(FarmFieldsXref obj, bool commit)
        {
            // Field-to-farm links get the current farm ID and are checked for duplicates by ID
            // only.
            bool bSuccess = false;

            if (GetData.Data.isDatabaseActive() == true)
            {
                if (obj != null) obj.farmID = ValidateFarmID(obj.farmID, typeof(FarmFieldsXref));

                if (obj == null || obj.ID == Guid.Empty) return bSuccess;

                UndoRedoList<FarmFieldsXref> objList = DataAccess.Data.FarmFieldsXrefList;
                FarmFieldsXref obj2 = objList.Find(delegate (FarmFieldsXref f)
                {
                    return f.ID.Equals(obj.ID);
                });

                if (obj2 != null) return bSuccess; // Already exists ...

                try
                {
                    int nCount = objList.Count;

                    if (commit == true)
                    {
                        objList.Add(obj);
                        SaveToDatabase(typeof(FarmFieldsXref));
                    }
                    else objList.Add(obj);

                    // Growth of the list decides success. A save failure after the add leaves the
                    // link in memory but returns false.
                    bSuccess = (objList.Count > nCount);

                }
                catch (Exception innerEx)
                {
                    Syslog.Log.WriteEntry(innerEx.Message, AddToDB, Syslog.Log.Error);
                }
            }

            return bSuccess;
        }
    }
}

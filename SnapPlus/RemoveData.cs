/*
 * Performs cascading deletes on the farm records held in DataAccess.Data's in-memory lists. For
 * each record type a single-item overload first removes the records that depend on it, such as
 * cross-references, applications, daily-log links and model results, found through GetData lookups
 * or list filters, and then removes the record itself; list overloads repeat that for each
 * element. Range overloads treat the passed sources or herds as keys and remove every record with
 * the same key whose crop year falls inside an inclusive range. Writing to the database is
 * separate from removal: some methods call DataAccess.Data.Save or an UpdateData call with a save
 * flag, while others leave saving to their caller, so each path has to be checked before reuse.
 * The bulk methods reset per-year sources and remove whole crop years with their applications and
 * results, either one field at a time or in batches of fifty fields.
 */
using SnapPlus.DejaDAL;
using System;
using System.Collections.Generic;
using System.Data.SQLite;
using System.Linq;

namespace SnapPlus
{
    /// <summary>
    /// Apart from its constants and two table-name lists, the class holds no records; everything it
    /// removes lives in DataAccess.Data's lists, so every caller shares one view of what has been
    /// deleted.
    /// </summary>
    public class RemoveData : SnapPlus.Abstract.AbstractSnapPlus
    {
        #region working variables
        const string exceptionHeader = "RemoveData exception: ";
        const string className = "RemoveData: ";
        /// <summary>
        /// Table names gathered by the delete calls, each stored once through AddToDeleteTables or
        /// the inline Contains checks. Because there is a single instance, the list grows across
        /// calls from all callers until a Fields delete clears it.
        /// </summary>
        List<string> deleteTables = new List<string>();
        /// <summary>
        /// Filled only by the CropYears delete, with the same names it also puts in deleteTables;
        /// cleared at the start of every Fields delete together with deleteTables.
        /// </summary>
        List<string> cropYearTables = new List<string>();
        /// <summary>
        /// Built once when the class is first used; with the private constructor below, it is the
        /// only instance, so the two name lists above are shared program-wide.
        /// </summary>
        private static readonly RemoveData instance = new RemoveData();
        #endregion working variables
        #region constructors
        RemoveData() { }
        /// <summary>
        /// The one way in for callers; the class's own calls written as
        /// RemoveData.Data.DeleteFromList or Data.DeleteFromList reach this same object, not a
        /// fresh one.
        /// </summary>
        public static RemoveData Data
        {
            get { return instance; }
        }
        #endregion constructors
        
        #region ContactNames
        /// <summary>
        /// Deletes from list
        /// </summary>
        /// <param name="obj">ContactNames</param>
        /// <returns>int</returns>
        public int DeleteFromList(ContactNames obj)
        {
            // Returns 1 only when the contact row itself is removed; whether the cross-reference
            // deletion worked is not counted. A null argument returns 0 and deletes nothing.
            int cnt = 0;
            if (obj == null)
                return cnt;

            // Cross-references are looked up by the contact's farm and ID and removed before the
            // contact, so no link row is left pointing at a removed contact.
            List<ContactsXref> xrefs = GetData.Data.getContactXrefs(obj.farmID, obj.ID);
            DataAccess.Data.Delete(xrefs);

            if (DataAccess.Data.Delete(obj))
                cnt++;

            return cnt;
        }

        /// <summary>
        /// Delete from list
        /// </summary>
        /// <param name="theList">List<ContactNames></param>
        /// <returns>int</returns>
        public int DeleteFromList(List<ContactNames> theList)
        {
            int cnt = 0;
            // cnt rises once per element whatever the single-item call returns, so a list of three
            // entries that includes a null, or a contact whose delete fails, still reports 3.
            theList.ForEach(f => { DeleteFromList(f); cnt++; });
            return cnt;
        }
        #endregion ContactNames

        #region cropCategories
        /// <summary>
        /// Deletes from list
        /// </summary>
        /// <param name="obj">CropCategories</param>
        /// <returns>int</returns>
        public int DeleteFromList(CropCategories obj)
        {
            // Follows the same pattern as the contact delete: 0 for null, otherwise 1 only if the
            // category row itself is removed.
            int cnt = 0;
            if (obj == null)
                return cnt;

            // The category's cross-reference rows come from GetFromXRefList on the category object
            // and are removed first; their own result does not affect the count.
            List<CropCategoriesXref> xrefs = GetData.Data.GetFromXRefList(obj);
            DataAccess.Data.Delete(xrefs);

            if (DataAccess.Data.Delete(obj))
                cnt++;
            return cnt;
        }

        /// <summary>
        /// Deletes from list
        /// </summary>
        /// <param name="theList">List<CropCategories></param>
        /// <returns>int</returns>
        public int DeleteFromList(List<CropCategories> theList)
        {
            int cnt = 0;
            // Counts elements passed in, not categories actually removed: a list of two always
            // gives 2.
            theList.ForEach(f => { DeleteFromList(f); cnt++; });
            return cnt;
        }
        #endregion cropCategories

        #region GrazingHerds
        /// <summary>
        /// Deletes from list
        /// </summary>
        /// <param name="obj">GrazingHerds</param>
        /// <param name="save">bool</param>
        /// <returns>int</returns>
        public int DeleteFromList(GrazingHerds obj, bool save)
        {
            // Grazing rates and animals of the herd are removed before the herd, both looked up by
            // the herd's farm and ID. This overload has no null check, so obj has to be non-null
            // when it is called.
            int cnt = 0;
            List<GrazingRates> rates = GetData.Data.getGrazingRateDataList(obj.farmID, obj.ID);
            DataAccess.Data.Delete(rates);

            List<GrazingAnimals> animals = GetData.Data.getGrazingAnimalsList(obj.farmID, obj.ID);
            DataAccess.Data.Delete(animals);

            if (DataAccess.Data.Delete(obj)) cnt++;
            // With save false the write is left to the caller; the range overload below passes
            // false for every batch and writes once at the end.
            SaveHerdsDB(save);
             
            return cnt;
        }

        /// <summary>
        /// Deletes from list
        /// </summary>
        /// <param name="theList">List<GrazingHerds></param>
        /// <param name="save">bool</param>
        /// <returns>int</returns>
        public int DeleteFromList(List<GrazingHerds> theList, bool save)
        {
            int cnt = 0;
            // Removes the herds directly, without the rates-and-animals cascade of the single-item
            // overload, and returns 0 in every case because cnt is never raised.
            DataAccess.Data.Delete(theList);
            SaveHerdsDB(save);
            return cnt;
        }

        /// <summary>
        /// Deletes from list
        /// </summary>
        /// <param name="dbObjs">List<GrazingHerds></param>
        /// <param name="startYear">int</param>
        /// <param name="endYear">int</param>
        /// <returns>int</returns>
        public int DeleteFromList(List<GrazingHerds> dbObjs, int startYear, int endYear)
        {
            int cnt = 0;
            // An empty key list returns 0 straight away, so neither getMinMax nor the final save
            // runs.
            if (dbObjs.Count < 1) return cnt;
            // Both bounds go to getMinMax by reference, so the values used in the filter below are
            // whatever that call leaves in them.
            SnapPlus.Utility.SnapMath.getMinMax(ref startYear, ref endYear);
            foreach (GrazingHerds src in dbObjs)
            {
                // Each input herd works as a key: every herd in the global list with the same
                // HerdName and a CropYear inside the inclusive range is collected. For HerdName A
                // with bounds 2016 and 2018, A's records for 2016, 2017 and 2018 are all taken,
                // whichever year the key herd itself has.
                List<GrazingHerds> list = DataAccess.Data.GrazingHerdsList.FindAll(f => f.HerdName.Equals(src.HerdName)
                                                                                    && (f.CropYear >= startYear)
                                                                                    && (f.CropYear <= endYear)
                                                                                  );
                // The list overload is called with save false so nothing is written per key; since
                // it returns 0, the total returned here stays 0 as well.
                cnt += DeleteFromList(list, false);
            }
            // One write for the whole range, made even when no herd matched any key.
            SaveHerdsDB(true);
            return cnt;
        }

        /// <summary>
        /// Saves to database
        /// </summary>
        /// <param name="save">bool</param>
        public void SaveHerdsDB(bool save)
        {
            // Only a true flag triggers DataAccess.Data.Save; with false nothing is written and
            // the removals wait in memory for a later save.
            if (save)
            {
                DataAccess.Data.Save(false);              
            }
        }

        #region Rotations
        /// <summary>
        /// Deletes from list
        /// </summary>
        /// <param name="obj">Rotations</param>
        /// <returns>int</returns>
        public int DeleteFromList(SnapPlus.DejaDAL.Rotations obj)
        {
            // A null rotation returns 0 before any lookup runs.
            int cnt = 0;
            if (obj == null)
                return cnt;

            // Rotation data rows are looked up by the rotation's farm and ID and removed through
            // the list overload, where each row first takes its rotation applications with it;
            // that call's return value is ignored.
            List<RotationData> theList = GetData.Data.getRotationDataList(obj.farmID, obj.ID);
            DeleteFromList(theList);

            // cnt is set back to 0 so the result reflects only the rotation row's own delete: 1 on
            // success, otherwise 0.
            cnt = 0;
            if (DataAccess.Data.Delete(obj))
                cnt++;
            return cnt;
        }

        /// <summary>
        /// Deletes from list
        /// </summary>
        /// <param name="obj">RotationData</param>
        /// <returns>int</returns>
        public int DeleteFromList(RotationData obj)
        {
            int cnt = 0;
            if (obj == null)
                return cnt;

            // Applications tied to this rotation data row, looked up by farm and row ID, are
            // removed before the row itself.
            List<RotationApps> apps = GetData.Data.getRotationAppsList(obj.farmID,obj.ID);
            DataAccess.Data.Delete(apps);

            if(DataAccess.Data.Delete(obj))
                cnt++;

            return cnt;
        }

        /// <summary>
        /// Deletes from list
        /// </summary>
        /// <param name="dbObjs">List<RotationData></param>
        /// <returns>int</returns>
        public int DeleteFromList(List<RotationData> dbObjs)
        {
            // -1 marks an empty input list. A non-empty list can never return 0 or -1, because
            // each element adds one whatever its delete returns; two rows give 2.
            int cnt = -1;
            if (dbObjs.Count == 0) return cnt;
            cnt = 0;
            dbObjs.ForEach(f => {DeleteFromList(f); cnt++; });

            return cnt;
        }
#endregion Rotations
        #endregion GrazingHerds

        #region groups
        /// <summary>
        /// Deletes from list
        /// </summary>
        /// <param name="obj">GroupNames</param>
        /// <returns>int</returns>
        public int DeleteFromList(GroupNames obj)
        {
            int cnt = 0;
            if (obj == null)
                return cnt;

            // Field cross-references of the group are looked up by farm and group ID and removed
            // first, so no field keeps a link to the removed group.
            List<GroupFieldsXref> xrefs = GetData.Data.getGroupFieldsXrefsByID(obj.farmID, obj.ID);
            DataAccess.Data.Delete(xrefs);

            // The group's GDD override is looked up by the group ID and handed to UpdateData with
            // its save flag set true, separate from the group's own delete below.
            GDDOverride ovr = GetData.Data.getGDDOverride(obj.ID);
            UpdateData.Data.DeleteFromDatabase(ovr, true);
           
            if (DataAccess.Data.Delete(obj))
                cnt++;

            return cnt;
        }

        /// <summary>
        /// Deletes from list
        /// </summary>
        /// <param name="theList">List<GroupNames></param>
        /// <returns>int</returns>
        public int DeleteFromList(List<GroupNames> theList)
        {
            int cnt = 0;
            // Counts each element passed in, including nulls and groups whose delete fails.
            theList.ForEach(f => { DeleteFromList(f); cnt++; });
            return cnt;
        }
        #endregion groups
        #region subfarms
        /// <summary>
        /// Deletes from list
        /// </summary>
        /// <param name="obj">SubFarmNames</param>
        /// <returns>int</returns>
        public int DeleteFromList(SubFarmNames obj)
        {
            int cnt = 0;
            if (obj == null)
                return cnt;

            // Entries whose ID is the all-ones GUID or whose name is the literal "..." are left
            // alone and return 0; their fields and override are not touched either.
            if (obj.ID.ToString().Equals("ffffffff-ffff-ffff-ffff-ffffffffffff") || obj.Name.Equals("..."))
                return cnt;

            // Fields in the subfarm, matched by farm and subfarm name, are kept but detached:
            // their subFarmName is set to an empty string on the in-memory objects, with no save
            // here.
            List<Fields> fields = GetData.Data.getFieldsInSubFarm(obj.farmID, obj.Name);
            fields.ForEach(f =>
            {
                f.subFarmName = "";
            });

            // As with groups, an override looked up by the subfarm ID is passed to UpdateData with
            // save true before the subfarm row is removed.
            GDDOverride ovr = GetData.Data.getGDDOverride(obj.ID);
            UpdateData.Data.DeleteFromDatabase(ovr, true);
            
            if (DataAccess.Data.Delete(obj))
                cnt++;

            return cnt;
        }

        /// <summary>
        /// Deletes from list
        /// </summary>
        /// <param name="theList">List<SubFarmNames></param>
        /// <returns>int</returns>
        public int DeleteFromList(List<SubFarmNames> theList)
        {
            int cnt = 0;
            foreach (SubFarmNames obj in theList)
            {
                // Unlike most list overloads here, this one sums the real results, so skipped
                // special entries and failed deletes add 0 to the total.
                cnt += DeleteFromList(obj);
            }
            return cnt;
        }
        #endregion subfarms
        #region fields
        
        /// <summary>
        /// Adds table to deletetables
        /// </summary>
        /// <param name="name">string</param>
        void AddToDeleteTables(string name)
        {
            // Keeps each name once; List.Contains compares strings exactly, so names that differ
            // only in case would both be stored.
            if (!deleteTables.Contains(name))
                deleteTables.Add(name);
        }
        /// <summary>
        /// Adds to cropyear tables
        /// </summary>
        /// <param name="name">string</param>
        void AddToCropYearTables(string name)
        {
            // Same once-only rule as AddToDeleteTables, applied to the crop-year name list.
            if (!cropYearTables.Contains(name))
                cropYearTables.Add(name);
        }

        /// <summary>
        /// Deletes from list
        /// </summary>
        /// <param name="obj">Fields</param>
        /// <param name="save">bool</param>
        /// <returns>int</returns>
        public int DeleteFromList(Fields obj, bool save)
        {
            int cnt = 0;
            if (obj == null)
                return cnt;

            // Both shared name lists are emptied at the start of every field delete, so names
            // gathered by earlier calls are lost and only "Fields" is registered by this call.
            deleteTables.Clear();
            cropYearTables.Clear();
            AddToDeleteTables("Fields");
            // Removal of the field, and of whatever UpdateData removes along with it, is handed
            // over entirely; save is passed through unchanged, and 1 is returned only when that
            // call reports success.
            if (UpdateData.Data.DeleteFromDatabase(obj,save))
                cnt++;

            return cnt;
        }

        /// <summary>
        /// Deletes from list
        /// </summary>
        /// <param name="theList">List<Fields></param>
        /// <returns>int</returns>
        public int DeleteFromList(List<Fields> theList)
        {
            int cnt = 0;
            // Each field is removed with save false and a single Save follows the loop, so n
            // fields cost one write; cnt counts every element, including nulls.
            theList.ForEach(f => { DeleteFromList(f,false); cnt++; });
            DataAccess.Data.Save(false);
            return cnt;
        }
        #endregion fields
        #region FertilizerNames
       
        /// <summary>
        /// Deletes from list
        /// </summary>
        /// <param name="obj">FertilizerNames</param>
        /// <returns>int</returns>
        public int DeleteFromList(FertilizerNames obj)
        {
            int cnt = 0;
            if (obj == null)
                return cnt;

            // Sources belonging to this fertilizer name come from GetFromSourceList on the name
            // object.
            List<FertilizerSources> theList = GetData.Data.GetFromSourceList(obj);

            // Going through the list overload means each source first loses its applications and
            // rotation applications before the name row is removed.
            DeleteFromList(theList);
            
            if (DataAccess.Data.Delete(obj))
                 cnt++;

            return cnt;
        }

        /// <summary>
        /// Deletes from list
        /// </summary>
        /// <param name="theList">List<FertilizerNames></param>
        /// <returns>int</returns>
        public int DeleteFromList(List<FertilizerNames> theList)
        {
            int cnt = 0;
            theList.ForEach(f => { DeleteFromList(f); cnt++; });
            return cnt;
        }
        #endregion FertilizerNames
        #region FertilizerSources
        /// <summary>
        /// Deletes from list
        /// </summary>
        /// <param name="obj">FertilizerSources</param>
        /// <returns>int</returns>
        public int DeleteFromList(FertilizerSources obj)
        {
            int cnt = 0;
            if (obj == null)
                return cnt;

            // Applications of this source go through the list overload, which registers
            // "FertilizerApps" and removes each application's daily-log cross-references.
            List<FertilizerApps> theList = GetData.Data.GetFromAppsList(obj);
            DeleteFromList(theList);
            
            // Whatever rotation applications GetFromRotAppsListIfLast returns for this source are
            // removed as well, before the source row.
            List<RotationApps> rotApps = GetData.Data.GetFromRotAppsListIfLast(obj);
            DataAccess.Data.Delete(rotApps);
            
            List<FertilizerSources> srcList = DataAccess.Data.FertilizerSourcesList.FindAll(f => { return ((!f.ID.Equals(obj.ID)) && (f.fertilizerID.Equals(obj.fertilizerID) || f.fertilizerName.Equals(obj.fertilizerName))); });
            if (srcList.Count == 0)
            {
                FertilizerNames nameList = GetData.Data.GetFromNamesList(obj);
            }

            // The count reflects only the source row's own delete: 1 on success, otherwise 0.
            if (DataAccess.Data.Delete(obj))
                 cnt++;

            return cnt;
        }

        /// <summary>
        /// Deletes from list
        /// </summary>
        /// <param name="theList">List<FertilizerSources></param>
        /// <returns>int</returns>
        public int DeleteFromList(List<FertilizerSources> theList)
        {
            int cnt = 0;
            // Counts elements passed in, not sources actually removed.
            theList.ForEach(f => { DeleteFromList(f); cnt++; });
            return cnt;
        }

        /// <summary>
        /// Deletes from list
        /// </summary>
        /// <param name="dbObjs">List<FertilizerSources></param>
        /// <param name="startYear">int</param>
        /// <param name="endYear">int</param>
        /// <returns>int</returns>
        public int DeleteFromList(List<FertilizerSources> dbObjs, int startYear, int endYear)
        {
            int cnt = 0;
            // An empty key list returns 0 before getMinMax runs.
            if (dbObjs.Count < 1) return cnt;
            SnapPlus.Utility.SnapMath.getMinMax(ref startYear, ref endYear);
            foreach (FertilizerSources src in dbObjs)
            {
                // Matching is by fertilizerID only, not by the key's own ID or name: a key with
                // fertilizer X and bounds 2015 to 2017 collects every source with X whose CropYear
                // is 2015, 2016 or 2017.
                List<FertilizerSources> list = DataAccess.Data.FertilizerSourcesList.FindAll(f => f.fertilizerID.Equals(src.fertilizerID)
                                                                                                && (f.CropYear >= startYear)
                                                                                                && (f.CropYear <= endYear)
                                                                                            );
                // Adds the list overload's element count, so the total is the number of matched
                // sources, not the number whose delete succeeded.
                cnt += DeleteFromList(list);
            }
            return cnt;
        }
        #endregion FertilizerSources
        #region FertilizerApps
        /// <summary>
        /// Deletes from list
        /// </summary>
        /// <param name="obj">FertilizerApps</param>
        /// <returns>int</returns>
        public int DeleteFromList(FertilizerApps obj)
        {
            int cnt = 0;
            if (obj == null)
                return cnt;

            // Daily-log cross-references that point at this application, found by its farm and ID,
            // are removed before the application.
            List<NutrientDailyLogXref> xrefs = GetData.Data.getDailyLogXrefsByAppID(obj.farmID,obj.ID);
            DataAccess.Data.Delete(xrefs);

            if (DataAccess.Data.Delete(obj))
                 cnt++;

            return cnt;
        }

        /// <summary>
        /// Deletes from list
        /// </summary>
        /// <param name="theList">List<FertilizerApps></param>
        /// <returns>int</returns>
        public int DeleteFromList(List<FertilizerApps> theList)
        {
			// The table name is registered once before the loop, even for an empty list.
			AddToDeleteTables("FertilizerApps");
            int cnt = 0;
            theList.ForEach(f => { DeleteFromList(f); cnt++; });
            return cnt;
        }

        /// <summary>
        /// Deletes from list 
        /// </summary>
        /// <param name="app">FertilizerApps</param>
        /// <param name="checkXRef">bool</param>
        /// <returns>int</returns>
        public int DeleteFromList(FertilizerApps app, bool checkXRef)
        {
            int c = 0;
            // The cross-references are always looked up. With checkXRef false the application and
            // its cross-references are removed; with checkXRef true only an application that has
            // none is removed, so one with two cross-references is kept and the method returns 0.
            List<NutrientDailyLogXref> xrefs = GetData.Data.getDailyLogXrefsByAppID(app.farmID, app.ID);
            if (xrefs.Count < 1 || !checkXRef)
            {
                // Going through the list overload registers "NutrientDailyLogXref" in deleteTables
                // as a side effect.
                DeleteFromList(xrefs);
                if (DataAccess.Data.Delete(app))
                    c++;
            }
            return c;
        }

        /// <summary>
        /// Deletes from list
        /// </summary>
        /// <param name="theList">List<FertilizerApps></param>
        /// <param name="checkXRef">bool</param>
        /// <returns>int</returns>
        public int DeleteFromList(List<FertilizerApps> theList, bool checkXRef)
        {
            int cnt = 0;
            AddToDeleteTables("FertilizerApps");
            // Every element adds one to cnt, including applications that checkXRef caused to be
            // kept.
            theList.ForEach(f => { DeleteFromList(f, checkXRef); cnt++; });
            return cnt;
        }
        #endregion FertilizerApps
        #region NutrientNames
        
        /// <summary>
        /// Deletes from list
        /// </summary>
        /// <param name="obj">NutrientNames</param>
        /// <returns>int</returns>
        public int DeleteFromList(NutrientNames obj)
        {
            int cnt = 0;
            if (obj == null)
                return cnt;

            // Registers the name inline with the same once-only effect as AddToDeleteTables.
            if (!deleteTables.Contains("NutrientSources"))
                deleteTables.Add("NutrientSources");

            // Sources of this nutrient name are looked up from the name object and removed through
            // the list overload, so each source's own cascade runs before the name row goes.
            List<NutrientSources> theList = GetData.Data.GetFromSourceList(obj);
            DeleteFromList(theList);
            
            if (DataAccess.Data.Delete(obj))
                 cnt++;

            return cnt;
        }

        /// <summary>
        /// Deletes from list
        /// </summary>
        /// <param name="theList">List<NutrientNames></param>
        /// <returns>int</returns>
        public int DeleteFromList(List<NutrientNames> theList)
        {
            int cnt = 0;
            // Counts elements passed in, not names actually removed.
            theList.ForEach(f => { DeleteFromList(f); cnt++; });
            return cnt;
        }
        #endregion NutrientNames
        #region NutrientSources
        
        /// <summary>
        /// Deletes from list, NutrientSources
        /// </summary>
        /// <param name="obj">NutrientSources</param>
        /// <returns>int</returns>
        public int DeleteFromList(NutrientSources obj)
        {
            int cnt = 0;
            if (obj == null)
                return cnt;

            // Registers "NutrientApps" before the applications are removed; the list overload
            // below would register it too.
            if (!deleteTables.Contains("NutrientApps"))
                deleteTables.Add("NutrientApps");
            List<NutrientApps> theList = GetData.Data.GetFromAppsList(obj);
            // Each application of the source is removed with its daily-log cross-references.
            DeleteFromList(theList);

            // Biosolid source rows linked to this nutrient source are removed next.
            List<BiosolidSources> bios = GetData.Data.GetFromBioList(obj);
            DataAccess.Data.Delete(bios);
            // Rotation applications returned by GetFromRotAppsListIfLast for this source are
            // removed as well.
            List<RotationApps> rotApps = GetData.Data.GetFromRotAppsListIfLast(obj);
            DataAccess.Data.Delete(rotApps);

            // Manure analyses are matched on sourceID equal to the source's ID and removed with
            // it.
            List<ManureAnalysis> analList = DataAccess.Data.ManureAnalysisList.FindAll(Item => Item.sourceID.Equals(obj.ID));
            DataAccess.Data.Delete(analList);
            // Pit sources that point at this nutrient source are kept but unlinked: their SourceID
            // is set to Guid.Empty on the in-memory objects, with no save in this method.
            DataAccess.Data.PitSourcesList.FindAll(Item => Item.SourceID.Equals(obj.ID)).ForEach(f => { f.SourceID = Guid.Empty; });

            List<NutrientSources> srcList = DataAccess.Data.NutrientSourcesList.FindAll(f => { return ((!f.ID.Equals(obj.ID)) && (f.nutrientID.Equals(obj.nutrientID) || f.nutrientName.Equals(obj.nutrientName))); });

            // The result is 1 only when the source row itself is removed; none of the dependent
            // deletions above change it.
            if (DataAccess.Data.Delete(obj))
                cnt++;

            return cnt;
        }

        /// <summary>
        /// Deletes from list, List<NutrientSources>
        /// </summary>
        /// <param name="theList">List<NutrientSources></param>
        /// <returns>int</returns>
        public int DeleteFromList(List<NutrientSources> theList)
        {
            int cnt = 0;
            foreach (NutrientSources obj in theList)
            {
                // Sums real results, so null entries and failed deletes add 0.
                cnt += DeleteFromList(obj);
            }
            return cnt;
        }

        /// <summary>
        /// Deletes from list
        /// </summary>
        /// <param name="dbObjs">List<NutrientSources></param>
        /// <param name="startYear">int</param>
        /// <param name="endYear">int</param>
        /// <returns>int</returns>
        public int DeleteFromList(List<NutrientSources> dbObjs, int startYear, int endYear)
        {
            int cnt = 0;
            // An empty key list returns 0 before getMinMax runs.
            if (dbObjs.Count < 1) return cnt;
            SnapPlus.Utility.SnapMath.getMinMax(ref startYear, ref endYear);
            foreach (NutrientSources src in dbObjs)
            {
                // Matching is by nutrientID and the inclusive year range, just as the fertilizer
                // range overload matches by fertilizerID.
                List<NutrientSources> list = DataAccess.Data.NutrientSourcesList.FindAll(f => f.nutrientID.Equals(src.nutrientID)
                                                                                                && (f.CropYear >= startYear)
                                                                                                && (f.CropYear <= endYear)
                                                                                            );
                // Goes through the singleton, which is this same object, and adds the real number
                // of sources removed, since this list overload sums results.
                cnt += RemoveData.Data.DeleteFromList(list);
            }
            return cnt;
        }
        #endregion NutrientSources
        #region NutrientApps
       
        /// <summary>
        /// Deletes from list, NutrientApps
        /// </summary>
        /// <param name="obj">NutrientApps</param>
        /// <returns>int</returns>
        public int DeleteFromList(NutrientApps obj)
        {
            int cnt = 0;
            if (obj == null)
                return cnt;

            // Daily-log cross-references are looked up by the application's farm and ID and
            // removed directly, without the list overload's registration of
            // "NutrientDailyLogXref".
            List<NutrientDailyLogXref> theList = GetData.Data.getDailyLogXrefsByAppID(obj.farmID,obj.ID);
            DataAccess.Data.Delete(theList);
            if (!deleteTables.Contains("NutrientApps"))
                deleteTables.Add("NutrientApps");
            if (DataAccess.Data.Delete(obj))
                 cnt++;

            return cnt;
        }

        /// <summary>
        /// Deletes from list, List<NutrientApps>
        /// </summary>
        /// <param name="theList">List<NutrientApps></param>
        /// <returns>int</returns>
        public int DeleteFromList(List<NutrientApps> theList)
        {
			// Registers the name once, then counts every element, nulls included.
			AddToDeleteTables("NutrientApps");
            int cnt = 0;
            theList.ForEach(f => { DeleteFromList(f); cnt++; });
            return cnt;
        }

        /// <summary>
        /// Deletes from list NutrientApps List
        /// </summary>
        /// <param name="app">NutrientApps</param>
        /// <param name="save">bool</param>
        /// <returns>int</returns>
        public int DeleteFromList(NutrientApps app, bool save)
        {
            // This overload has no null check, so app has to be non-null when it is called.
            int c = 0;
            List<NutrientDailyLogXref> xrefs = GetData.Data.getDailyLogXrefsByAppID(app.farmID, app.ID);
            // With save true, the cross-reference table is written before this call removes any
            // cross-references, so that write covers only earlier changes; the removals below wait
            // for a later save of that table.
            if (save) DataAccess.Data.Save(typeof(NutrientDailyLogXref), false);
            // The cross-references go through the list overload, which also registers
            // "NutrientDailyLogXref".
            DeleteFromList(xrefs);
            if (DataAccess.Data.Delete(app))
                c++;
            // The NutrientApps table is written only after the application has been removed, so
            // this write does include its removal.
            if(save) DataAccess.Data.Save(typeof(NutrientApps), false);
            return c;
        }

        /// <summary>
        /// Deletes from list, List<NutrientApps>
        /// </summary>
        /// <param name="theList">List<NutrientApps></param>
        /// <param name="checkXRef">bool</param>
        /// <returns>int</returns>
        public int DeleteFromList(List<NutrientApps> theList, bool checkXRef)
        {
            AddToDeleteTables("NutrientApps");
            int cnt = 0;
            // With checkXRef true, an application with any daily-log cross-reference is kept; cnt
            // still rises for every element, whether it was removed or kept.
            theList.ForEach(f => { if (!checkXRef || GetData.Data.getDailyLogXrefsByAppID(f.farmID, f.ID).Count < 1) DeleteFromList(f); cnt++; });
            return cnt;
        }
        #endregion NutrientApps

        #region NutrientDailyLog
        
        /// <summary>
        /// Deletes from list, NutrientDailyLog
        /// </summary>
        /// <param name="obj">NutrientDailyLogXref</param>
        /// <returns>int</returns>
        public int DeleteFromList(NutrientDailyLogXref obj)
        {
            int cnt = 0;
            if (obj == null)
                return cnt;

            if (!deleteTables.Contains("NutrientDailyLog"))
                deleteTables.Add("NutrientDailyLog");
            // Removing a cross-reference also removes the daily-log rows GetFromLogList returns
            // for it, which makes this a heavier delete than the list overload, which removes only
            // the cross-reference rows.
            List<NutrientDailyLog> theList = GetData.Data.GetFromLogList(obj);
            DataAccess.Data.Delete(theList);

            if (!deleteTables.Contains("NutrientDailyLogXref"))
                deleteTables.Add("NutrientDailyLogXref");
            // The result is 1 only when the cross-reference itself is removed; the daily-log
            // removal above does not change it.
            if (DataAccess.Data.Delete(obj))
                 cnt++;

            return cnt;
        }

        /// <summary>
        /// Deletes from list, List<NutrientDailyLogXref>
        /// </summary>
        /// <param name="theList">List<NutrientDailyLogXref></param>
        /// <returns>int</returns>
        public int DeleteFromList(List<NutrientDailyLogXref> theList)
        {
			AddToDeleteTables("NutrientDailyLogXref");
            int cnt = 0;
            // The count is the size of the list before the delete, so it reports rows passed in,
            // not rows confirmed removed; an empty list returns 0.
            cnt += theList.Count;
            DataAccess.Data.Delete(theList);
            return cnt;
        }

        /// <summary>
        /// Deletes from list, NutrientDailyLog
        /// </summary>
        /// <param name="obj">NutrientDailyLog</param>
        /// <returns>int</returns>
        public int DeleteFromList(NutrientDailyLog obj)
        {
            int cnt = 0;
            if (obj == null)
                return cnt;

            // Cross-references that point at this daily-log entry are removed before the entry
            // itself.
            List<NutrientDailyLogXref> xrefs = GetData.Data.GetFromXRefList(obj);
            DataAccess.Data.Delete(xrefs);
            if (DataAccess.Data.Delete(obj))
                 cnt++;

            return cnt;
        }

        /// <summary>
        /// Deletes from list, List<NutrientDailyLog>
        /// </summary>
        /// <param name="theList">List<NutrientDailyLog></param>
        /// <returns>int</returns>
        public int DeleteFromList(List<NutrientDailyLog> theList)
        {
			// Registers the name once before the loop; cnt counts every element.
			AddToDeleteTables("NutrientDailyLog");
            int cnt = 0;
            theList.ForEach(f => { DeleteFromList(f); cnt++; });
            return cnt;
        }
        #endregion NutrientDailyLog
        #region CropYears
        
        /// <summary>
        /// Deletes from list, CropYears
        /// </summary>
        /// <param name="obj">CropYears</param>
        /// <returns>int</returns>
        public int DeleteFromList(CropYears obj)
        {
            int cnt = 0;
            if (obj == null)
                return cnt;
            // A local record of every table this delete touches; at the end it is copied into both
            // shared name lists.
            List<string> voidTables = new List<string>() { "ModelResultsCompliance" };

            // && binds tighter than ||, so a result matches when it has this farm and this
            // crop-year ID, or when it has this field and this crop year.
            List<ModelResultsCompliance> mrc = DataAccess.Data.ModelResultsComplianceList.FindAll(f => f.farmID.Equals(obj.farmID) && f.cropYearID.Equals(obj.ID) ||
                                                                                                        f.fieldID.Equals(obj.fieldID) && f.cropYear.Equals(obj.CropYear));
			DataAccess.Data.Delete(mrc);

            voidTables.Add("ModelResultsLR");
            // The land-use, nutrient-management, phosphorus-index, R2 and R2 P-trade results below
            // use the same two-way match and are removed the same way.
            List<ModelResultsLR> lr = DataAccess.Data.ModelResultsLRList.FindAll(f => f.farmID.Equals(obj.farmID) && f.cropYearID.Equals(obj.ID) ||
                                                                                                        f.fieldID.Equals(obj.fieldID) && f.cropYear.Equals(obj.CropYear));
            DataAccess.Data.Delete(lr);

            voidTables.Add("ModelResultsNM");
            List<ModelResultsNM> nm = DataAccess.Data.ModelResultsNMList.FindAll(f => f.farmID.Equals(obj.farmID) && f.cropYearID.Equals(obj.ID) ||
                                                                                                        f.fieldID.Equals(obj.fieldID) && f.cropYear.Equals(obj.CropYear));
            DataAccess.Data.Delete(nm);

            voidTables.Add("ModelResultsPI");
            List<ModelResultsPI> pi = DataAccess.Data.ModelResultsPIList.FindAll(f => f.farmID.Equals(obj.farmID) && f.cropYearID.Equals(obj.ID) ||
                                                                                                        f.fieldID.Equals(obj.fieldID) && f.cropYear.Equals(obj.CropYear));
            DataAccess.Data.Delete(pi);

            voidTables.Add("ModelResultsR2");
            List<ModelResultsR2> r2 = DataAccess.Data.ModelResultsR2List.FindAll(f => f.farmID.Equals(obj.farmID) && f.cropYearID.Equals(obj.ID) ||
                                                                                                        f.fieldID.Equals(obj.fieldID) && f.cropYear.Equals(obj.CropYear));
            DataAccess.Data.Delete(r2);

            voidTables.Add("ModelResultsR2PTrade");
            List<ModelResultsR2PTrade> r2pt = DataAccess.Data.ModelResultsR2PTradeList.FindAll(f => f.farmID.Equals(obj.farmID) && f.cropYearID.Equals(obj.ID) ||
                                                                                                        f.fieldID.Equals(obj.fieldID) && f.cropYear.Equals(obj.CropYear));
            DataAccess.Data.Delete(r2pt);

            voidTables.Add("NutrientApps");
            // Applications are matched by field and crop year only; each one goes through its
            // single-item overload, so its daily-log cross-references go too.
            DataAccess.Data.NutrientAppsList.FindAll(f => f.fieldID.Equals(obj.fieldID)
                                                    && f.CropYear.Equals(obj.CropYear)).ForEach(f => { RemoveData.Data.DeleteFromList(f); });
            voidTables.Add("FertilizerApps");
            DataAccess.Data.FertilizerAppsList.FindAll(f => f.fieldID.Equals(obj.fieldID)
                                                    && f.CropYear.Equals(obj.CropYear)).ForEach(f => { RemoveData.Data.DeleteFromList(f); });
            voidTables.Add("LimeApps");
            // Lime applications are removed through their plain single-item overload, without the
            // checkXRef or save variants.
            DataAccess.Data.LimeAppsList.FindAll(f => f.fieldID.Equals(obj.fieldID)
                                                    && f.CropYear.Equals(obj.CropYear)).ForEach(f => { RemoveData.Data.DeleteFromList(f); });

            voidTables.Add("CropYears");
            // The ID test makes the crop year itself part of this list, together with any other
            // crop-year row for the same field and year.
            List<CropYears> other = DataAccess.Data.CropYearsList.FindAll(f => (f.ID.Equals(obj.ID)) || (f.fieldID.Equals(obj.fieldID) && f.CropYear.Equals(obj.CropYear)));

            // One is added when the whole list delete reports success, not one per row.
            if (DataAccess.Data.Delete(other))
                cnt++;

            // Each touched table name is added to both shared lists, once per name.
            foreach (string theTable in voidTables)
            {
                AddToDeleteTables(theTable);
                AddToCropYearTables(theTable);
            }

            // The crop year was already in the list deleted above; this delete adds a second one
            // to cnt only if it also reports success, so the result ranges from 0 to 2.
            if (DataAccess.Data.Delete(obj))
                 cnt++;

            // Ends with a full save, so the list overload below writes once for every crop year it
            // deletes.
            DataAccess.Data.Save(false);
            return cnt;
        }

        /// <summary>
        /// Deletes from list, List<CropYears>
        /// </summary>
        /// <param name="theList">List<CropYears></param>
        /// <returns>int</returns>
        public int DeleteFromList(List<CropYears> theList)
        {
            int cnt = 0;
            // Counts elements passed in, including nulls that the single-item overload skips.
            theList.ForEach(f => { DeleteFromList(f); cnt++; });
            return cnt;
        }
        #endregion CropYears

        #region SoilTests
        
        /// <summary>
        /// Deletes from list
        /// </summary>
        /// <param name="obj">SoilTests</param>
        /// <returns>int</returns>
        public int DeleteFromList(SoilTests obj)
        {
            int cnt = 0;
            if (obj == null)
                return cnt;

            // Soil test samples are looked up from the test and removed before the test row.
            List<SoilTestSamples> theList = GetData.Data.GetFromTestList(obj);
            DataAccess.Data.Delete(theList);
            
            if (DataAccess.Data.Delete(obj))
                 cnt++;
            // The crop years are updated from the test after its delete whether or not that delete
            // succeeded.
            UpdateData.Data.UpdateSoilTestCropYears(obj);

            return cnt;
        }

        /// <summary>
        /// Deletes from list
        /// </summary>
        /// <param name="theList">List<SoilTests></param>
        /// <returns>int</returns>
        public int DeleteFromList(List<SoilTests> theList)
        {
            // Unlike the single-item overload, this removes the tests directly: samples are not
            // looked up and UpdateSoilTestCropYears is not called; the count is the list size
            // taken before the delete.
            AddToDeleteTables("SoilTests");
            AddToDeleteTables("SoilTestSamples");
            int cnt = theList.Count;
            DataAccess.Data.Delete(theList);
            return cnt;
        }
        #endregion SoilTests
        #region mapFields
        
        /// <summary>
        /// Deletes from list
        /// </summary>
        /// <param name="obj">mapFields</param>
        /// <returns>int</returns>
        public int DeleteFromList(mapFields obj)
        {
            int cnt = 0;
            if (obj == null)
                return cnt;

            // Each child table of a map field is matched by either fieldID or SnapMapFieldID, so
            // rows linked by only one of the two keys are still removed.
            AddToDeleteTables("mapFieldSoils");
            List<mapFieldSoils> fs = DataAccess.Data.mapFieldSoilsList.FindAll(f => f.fieldID.Equals(obj.fieldID) || f.SnapMapFieldID.Equals(obj.SnapMapFieldID));
            DataAccess.Data.Delete(fs);
            AddToDeleteTables("mapRestrictions");
            List<mapRestrictions> mr = DataAccess.Data.mapRestrictionsList.FindAll(f => f.fieldID.Equals(obj.fieldID) || f.SnapMapFieldID.Equals(obj.SnapMapFieldID));
            DataAccess.Data.Delete(mr);
            AddToDeleteTables("mapSpreadableAcres");
            // Spreadable-acre rows come from a GetData lookup on the map field rather than from a
            // list filter.
            List<mapSpreadableAcres> sa = GetData.Data.GetFromSpreadableList(obj);
            DataAccess.Data.Delete(sa);
            AddToDeleteTables("mapSoilSamplePoints");
            List<mapSoilSamplePoints> ssp = DataAccess.Data.mapSoilSamplePointsList.FindAll(f => f.fieldID.Equals(obj.fieldID) || f.SnapMapFieldID.Equals(obj.SnapMapFieldID));
            DataAccess.Data.Delete(ssp);
            if (DataAccess.Data.Delete(obj))
                 cnt++;
            // A full save follows every map-field delete, so the list overload writes once per
            // element.
            DataAccess.Data.Save(false);
            return cnt;
        }

        /// <summary>
        /// Deletes from list
        /// </summary>
        /// <param name="theList">List<mapFields></param>
        /// <returns>int</returns>
        public int DeleteFromList(List<mapFields> theList)
        {
			// Registers "mapFields" once; the count is the number of elements passed in.
			AddToDeleteTables("mapFields");
            int cnt = 0;
            theList.ForEach(f => { DeleteFromList(f); cnt++; });
            return cnt;
        }

        #endregion mapFields
        #region LimeSources
        
        /// <summary>
        /// Deletes from list
        /// </summary>
        /// <param name="obj">LimeNames</param>
        /// <returns>int</returns>
        public int DeleteFromList(LimeNames obj)
        {
            int cnt = 0;
            if (obj == null)
                return cnt;

            // Lime sources of this name are looked up by farm and name ID and removed through the
            // list overload, so each source's cascade and table save run first.
            List<LimeSources> theList = GetData.Data.getLimeSources(obj.farmID, obj.ID);
            DeleteFromList(theList);
            
            if (DataAccess.Data.Delete(obj))
                 cnt++;

            return cnt;
        }

        /// <summary>
        /// Deletes from list
        /// </summary>
        /// <param name="theList">List<LimeNames></param>
        /// <returns>int</returns>
        public int DeleteFromList(List<LimeNames> theList)
        {
            int cnt = 0;
            foreach (LimeNames obj in theList)
            {
                // Sums real results, so nulls and failed deletes add 0.
                cnt += DeleteFromList(obj);
            }
            return cnt;
        }

        /// <summary>
        /// Deletes from list, LimeSources
        /// </summary>
        /// <param name="obj">LimeSources</param>
        /// <returns>int</returns>
        public int DeleteFromList(LimeSources obj)
        {
            int cnt = 0;
            if (obj == null)
                return cnt;

            // Applications are matched by farm, lime name and crop year, not by the source's ID,
            // so every application of that lime name in that year is removed with this source.
            List<LimeApps> theList = GetData.Data.getLimeApplications(obj.farmID, obj.limeName, obj.CropYear);
            // This list overload takes no checkXRef, so each application is removed together with
            // its cross-references.
            DeleteFromList(theList);

            // Rotation applications returned by GetFromRotAppsListIfLast for this source are
            // removed before the source.
            List<RotationApps> rotApps = GetData.Data.GetFromRotAppsListIfLast(obj);
            DataAccess.Data.Delete(rotApps);
            
            List<LimeSources> srcList = DataAccess.Data.LimeSourcesList.FindAll(f => { return ((!f.ID.Equals(obj.ID)) && (f.limeID.Equals(obj.limeID) || f.limeName.Equals(obj.limeName))); });
            if (srcList.Count == 0)
            {
                LimeNames nameList = GetData.Data.GetFromNamesList(obj);
            }

            // The source is removed through UpdateData with save true rather than through
            // DataAccess.Data.Delete as the other sources are.
            if (UpdateData.Data.DeleteFromDatabase(obj, true))
                 cnt++;

            // The LimeSources table is written once more after every single source delete.
            DataAccess.Data.Save(typeof(LimeSources), false);
            return cnt;
        }


        /// <summary>
        /// Deletes from list, List<LimeSources>
        /// </summary>
        /// <param name="theList">List<LimeSources></param>
        /// <returns>int</returns>
        public int DeleteFromList(List<LimeSources> theList)
        {
            int cnt = 0;
            foreach (LimeSources obj in theList)
            {
                // Sums real results; each source's delete writes to the database, so a long list
                // means many writes.
                cnt += DeleteFromList(obj);
            }
            return cnt;
        }

        /// <summary>
        /// Deletes from list
        /// </summary>
        /// <param name="dbObjs">List<LimeSources></param>
        /// <param name="startYear">int</param>
        /// <param name="endYear">int</param>
        /// <returns>int</returns>
        public int DeleteFromList(List<LimeSources> dbObjs, int startYear, int endYear)
        {
            int cnt = 0;
            if (dbObjs.Count < 1) return cnt;
            // getMinMax receives both bounds by reference before they are used as an inclusive
            // range.
            SnapPlus.Utility.SnapMath.getMinMax(ref startYear, ref endYear);
            foreach (LimeSources src in dbObjs)
            {
                // Matching is by limeID and crop year: a key with lime L and bounds 2019 to 2020
                // collects L's sources for 2019 and 2020.
                List<LimeSources> list = DataAccess.Data.LimeSourcesList.FindAll(f => f.limeID.Equals(src.limeID)
                                                                                                && (f.CropYear >= startYear)
                                                                                                && (f.CropYear <= endYear)
                                                                                            );
                // Data is this same singleton; the list overload sums real results.
                cnt += Data.DeleteFromList(list);
            }
            return cnt;
        }
        #endregion LimeSources
        #region LimeApps
        
        /// <summary>
        /// Deletes from list, LimeApps
        /// </summary>
        /// <param name="obj">LimeApps</param>
        /// <returns>int</returns>
        public int DeleteFromList(LimeApps obj)
        {
            int cnt = 0;
            if (obj == null)
                return cnt;

            // Daily-log cross-references of the lime application are found by its farm and ID and
            // removed before it.
            List<NutrientDailyLogXref> theList = GetData.Data.getDailyLogXrefsByAppID(obj.farmID, obj.ID);
            DataAccess.Data.Delete(theList);
            
            if (DataAccess.Data.Delete(obj))
                 cnt++;

            return cnt;
        }

        /// <summary>
        /// Deletes from list, LimeApps
        /// </summary>
        /// <param name="theList">List<LimeApps></param>
        /// <returns>int</returns>
        public int DeleteFromList(List<LimeApps> theList)
        {
			// Registers the name once, then counts every element, including nulls.
			AddToDeleteTables("LimeApps");
            int cnt = 0;
            theList.ForEach(f => { DeleteFromList(f); cnt++; });
            return cnt;
        }

        /// <summary>
        /// Deletes from list, LimeApps
        /// </summary>
        /// <param name="app">LimeApps</param>
        /// <param name="checkXRef">bool</param>
        /// <returns>int</returns>
        public int DeleteFromList(LimeApps app, bool checkXRef)
        {
            int c = 0;
            List<NutrientDailyLogXref> xrefs = GetData.Data.getDailyLogXrefsByAppID(app.farmID, app.ID);
            // With checkXRef true, an application that still has cross-references is kept; here
            // they are looked up by application ID.
            if (xrefs.Count < 1 || !checkXRef)
            {
                DeleteFromList(xrefs);
                // The application goes through both UpdateData and DataAccess.Data.Delete, and
                // each reported success adds one, so a single application can return 2.
                if (UpdateData.Data.DeleteFromDatabase(app, true))
                    c++;
                if (DataAccess.Data.Delete(app))
                    c++;
                // The LimeApps table is written for each application removed, but not for one kept
                // because of its cross-references.
                DataAccess.Data.Save(typeof(LimeApps), false);
            }
            return c;
        }

        /// <summary>
        /// Deletes from list, LimeApps
        /// </summary>
        /// <param name="theList">List<LimeApps></param>
        /// <param name="checkXRef">bool</param>
        /// <returns>int</returns>
        public int DeleteFromList(List<LimeApps> theList, bool checkXRef)
        {
            int cnt = 0;
            AddToDeleteTables("LimeApps");
            // Every element adds one to cnt, even applications that checkXRef caused to be kept.
            theList.ForEach(f => { DeleteFromList(f, checkXRef); cnt++; });
            return cnt;
        }
        #endregion LimeApps
        #region bulk reset
        /// <summary>
        /// Deletes animal units
        /// </summary>
        /// <param name="farmID">Guid</param>
        /// <param name="cropYear">int</param>
        /// <returns>int</returns>
        public int DeleteAnimalUnits(Guid farmID, int cropYear)
        {
            int cnt = 0;
            // Every animal-unit row for the farm and crop year is removed in one call; cnt is
            // never raised, so the method returns 0 in every case.
            List<AnimalUnits> lst = GetData.Data.getAnimalUnitsByYear(farmID, cropYear);
            DataAccess.Data.Delete(lst);
            return cnt;
        }
        
        /// <summary>
        /// deletes FertilizerApps
        /// </summary>
        /// <param name="farmID">Guid</param>
        /// <param name="fieldID">Guid</param>
        /// <param name="startYear">int</param>
        /// <param name="endYear">int</param>
        /// <returns>int</returns>
        public int DeleteFertilizerApplications(Guid farmID, Guid fieldID, int startYear, int endYear)
        {
            int cnt = 0;
            SnapPlus.Utility.SnapMath.getMinMax(ref startYear, ref endYear);
            // Matches applications by fieldID and an inclusive crop-year range; with a field and
            // the years 2018 to 2019, both years' applications are removed.
            DataAccess.Data.FertilizerAppsList.FindAll(f => { return ((f.fieldID == fieldID) && (f.CropYear >= startYear && f.CropYear <= endYear)); }).ForEach(f =>
            {
                // Each match goes through the single-item overload, so its daily-log
                // cross-references go as well; cnt counts matches, not confirmed deletes.
                Data.DeleteFromList(f);
                cnt++;
            });
            // Both tables changed by the loop are written, even when nothing matched.
            DataAccess.Data.Save(typeof(FertilizerApps), false);
            DataAccess.Data.Save(typeof(NutrientDailyLogXref), false);
            return cnt;
        }

        /// <summary>
        /// Deletes LimeApps
        /// </summary>
        /// <param name="farmID">Guid</param>
        /// <param name="fieldID">Guid</param>
        /// <param name="startYear">int</param>
        /// <param name="endYear">int</param>
        /// <returns>int</returns>
        public int DeleteLimeApplications(Guid farmID, Guid fieldID, int startYear, int endYear)
        {
            int cnt = 0;
            SnapPlus.Utility.SnapMath.getMinMax(ref startYear, ref endYear);
            DataAccess.Data.LimeAppsList.FindAll(f => { return ((f.fieldID == fieldID) && (f.CropYear >= startYear && f.CropYear <= endYear)); }).ForEach(f =>
            {
                // Each lime application goes through its plain single-item overload, which removes
                // its cross-references.
                Data.DeleteFromList(f);
                cnt++;
            });
            // Only the LimeApps table is written here, although the loop also removed
            // cross-reference rows.
            DataAccess.Data.Save(typeof(LimeApps), false);
            return cnt;
        }
       
        /// <summary>
        /// Deletes nutrient applications
        /// </summary>
        /// <param name="farmID">Guid</param>
        /// <param name="fieldID">Guid</param>
        /// <param name="startYear">int</param>
        /// <param name="endYear">int</param>
        /// <returns>int</returns>
        public int DeleteNutrientApplications(Guid farmID, Guid fieldID, int startYear, int endYear)
        {
            int cnt = 0;
            SnapPlus.Utility.SnapMath.getMinMax(ref startYear, ref endYear);
            DataAccess.Data.NutrientAppsList.FindAll(f => { return ((f.fieldID == fieldID) && (f.CropYear >= startYear && f.CropYear <= endYear)); }).ForEach(f =>
            {
                // Each nutrient application's daily-log cross-references go with it through the
                // single-item overload.
                Data.DeleteFromList(f);
                cnt++;
            });
            // The applications and cross-reference tables are both written after the loop.
            DataAccess.Data.Save(typeof(NutrientApps), false);
            DataAccess.Data.Save(typeof(NutrientDailyLogXref), false);
            return cnt;
        }

        /// <summary>
        /// Deletes manure sources
        /// </summary>
        /// <param name="objs">List<NutrientProduction></param>
        /// <param name="startYear">int</param>
        /// <param name="endYear">int</param>
        /// <returns>int</returns>
        public int DeleteManureSources(List<NutrientProduction> objs, int startYear, int endYear)
        {
            int cnt = 0;
            // A null list returns 0 with no save; an empty list skips the loop but still reaches
            // the save at the end.
            if (objs == null) return cnt;
            SnapPlus.Utility.SnapMath.getMinMax(ref startYear, ref endYear);
            foreach (NutrientProduction obj in objs)
            {
                // The input record's own year is excluded: for a record from 2018 with the range
                // 2016 to 2019, the records for 2016, 2017 and 2019 are removed and 2018 is kept.
                int initialYear = obj.CropYear;
                for (int theYear = startYear; theYear <= endYear; theYear++)
                {
                    NutrientProduction inner;
                    if (!theYear.Equals(initialYear))
                    {
                        // The lookup is by farm, year and animal type; a result whose ID equals
                        // Guid.Empty is treated as no record for that year and skipped.
                        inner = GetData.Data.getManureProductionByType(obj.farmID, theYear, obj.animalType);
                        if (!inner.ID.Equals(Guid.Empty))
                        {
                            // Deletes are not saved one by one; one save of the NutrientProduction
                            // table follows all loops.
                            if (UpdateData.Data.DeleteFromDatabase(inner, false))
                                cnt++;
                        }
                    }
                }
            }
            UpdateData.Data.SaveToDatabase(typeof(NutrientProduction));
            return cnt;
        }

        /// <summary>
        /// Deletes pit sources
        /// </summary>
        /// <param name="objs">List<PitSources></param>
        /// <param name="startYear">int</param>
        /// <param name="endYear">int</param>
        /// <returns>int</returns>
        public int DeletePitSources(List<PitSources> objs, int startYear, int endYear)
        {
            int cnt = 0;
            if (objs == null) return cnt;
            SnapPlus.Utility.SnapMath.getMinMax(ref startYear, ref endYear);
            foreach (PitSources obj in objs)
            {
                int initialYear = obj.CropYear;
                for (int theYear = startYear; theYear <= endYear; theYear++)
                {
                    PitSources inner;
                    if (!theYear.Equals(initialYear))
                    {
                        inner = GetData.Data.getPitSource(obj.farmID, theYear, obj.pitID);
                        // Here the lookup result is checked for null before its ID is compared
                        // with Guid.Empty; either case leaves the year alone.
                        if (inner != null)
                        {
                            if (!inner.ID.Equals(Guid.Empty))
                            {
                                if (UpdateData.Data.DeleteFromDatabase(inner, false))
                                    cnt++;
                            }
                        }
                    }
                }
            }
           // A single save of the PitSources table after all years and records have been handled.
           UpdateData.Data.SaveToDatabase(typeof(PitSources));
            return cnt;
        }

        /// <summary>
        /// Deletes spreader sources
        /// </summary>
        /// <param name="objs">List<SpreaderSources></param>
        /// <param name="startYear">int</param>
        /// <param name="endYear">int</param>
        /// <returns>int</returns>
        public int DeleteSpreaderSources(List<SpreaderSources> objs, int startYear, int endYear)
        {
            int cnt = 0;
            if (objs == null) return cnt;
            SnapPlus.Utility.SnapMath.getMinMax(ref startYear, ref endYear);
            foreach (SpreaderSources obj in objs)
            {
                int initialYear = obj.CropYear;
                for (int theYear = startYear; theYear <= endYear; theYear++)
                {
                    SpreaderSources inner;
                    if (!theYear.Equals(initialYear))
                    {
                        // Spreader sources are matched by farm, year and spreaderID, and the
                        // record's own year is kept just as for manure and pit sources.
                        inner = GetData.Data.getSpreaderSource(obj.farmID, theYear, obj.spreaderID);
                        if (!inner.ID.Equals(Guid.Empty))
                        {
                            if (UpdateData.Data.DeleteFromDatabase(inner, false))
                                cnt++;
                        }
                    }
                }
            }
            // Written once after all loops, including when objs was empty.
            UpdateData.Data.SaveToDatabase(typeof(SpreaderSources));
            return cnt;
        }
        #endregion bulk reset

        #region bulk cropyear research
        /// <summary>
        /// Deletes cropyear
        /// </summary>
        /// <param name="farmID">Guid</param>
        /// <param name="fieldID">Guid</param>
        /// <param name="startYear">int</param>
        /// <param name="endYear">int</param>
        /// <returns>int</returns>
        public int DeleteCropYears(Guid farmID, Guid fieldID, int startYear, int endYear)
        {
            int cnt = 0;
            SnapPlus.Utility.SnapMath.getMinMax(ref startYear, ref endYear);
            List<CropYears> years = new List<CropYears>();
            // A startYear below 1981 drops the lower bound: with 1900 and 2005, every crop year of
            // the field up to 2005 is taken.
            if (startYear < 1981)
            {
                years = DataAccess.Data.CropYearsList.FindAll(Item => Item.fieldID.Equals(fieldID) && !(Item.CropYear > endYear));
            }
            else if (endYear > 2099)
            {
                // An endYear above 2099 drops the upper bound instead: with 2010 and 3000, every
                // crop year from 2010 on is taken.
                years = DataAccess.Data.CropYearsList.FindAll(Item => Item.fieldID.Equals(fieldID) && !(Item.CropYear < startYear));
            }
            else
            {
                // Otherwise both bounds are inclusive. The first branch wins when both limits are
                // crossed, so 1900 to 3000 behaves as "up to 3000".
                years = DataAccess.Data.CropYearsList.FindAll(Item => Item.fieldID.Equals(fieldID) && Item.CropYear >= startYear && Item.CropYear <= endYear);
            }
            // Each crop year is removed with its results and applications through the private
            // cascade; cnt counts crop-year records, not the rows removed along with them.
            years.ForEach(f => { DeleteCropYearCascade(f, true); cnt++; });
            // The CropYears table is written before the field plan is updated and orphaned
            // applications are repaired, and a full save then writes what those two calls changed.
            DataAccess.Data.Save(typeof(CropYears), false);
            UpdateData.Data.UpdateFieldPlan(farmID, fieldID);
            UpdateData.Data.RepairApplicationsOrphans(farmID, fieldID);
            DataAccess.Data.Save(false);
            return cnt;
        }

        /// <summary>
        /// Deletes cropyears cascade list
        /// </summary>
        /// <param name="AllFieldsList">List<Fields></param>
        /// <param name="startYear">int</param>
        /// <param name="endYear">int</param>
        /// <param name="deleteLog">bool</param>
        /// <returns>int</returns>
        public int DeleteCropYearsCascade(List<Fields> AllFieldsList, int startYear, int endYear, bool deleteLog)
        {
            // Batches hold fifty fields: 120 fields give 120/50 = 2 after truncation, plus one, so
            // 3 batches of 50, 50 and 20; 100 fields also give 3, with the last one empty. The
            // bounds are used as given, so a startYear above endYear matches nothing.
            int batchSize = 50;
            int cnt = 0;
            int batchCnt = (int)Math.Truncate((double)AllFieldsList.Count / batchSize) + 1;
            int fieldSQLCount = 0;

            // this is to bite off the database in chunks
            for (int j = 0; j < batchCnt; j++)
            {
                // fill list only with specific qty of fields
                List<Fields> fieldsList = new List<Fields>();
                // Fills the batch from fieldSQLCount onward and stops at the end of AllFieldsList,
                // which leaves the final batch short or empty.
                for (int i = fieldSQLCount; i < fieldSQLCount + batchSize; i++)
                {
                    if (i >= AllFieldsList.Count)
                        break;
                    fieldsList.Add(AllFieldsList[i]);
                }
                fieldSQLCount += batchSize;

                // Each of the three blocks saves on its own, so if one throws, its error is logged
                // and the later blocks and batches still run, while what earlier blocks saved
                // stays deleted.
                try
                {
                    // match these to the crop years list
                    List<NutrientDailyLog> dailyLogAppsList = DataAccess.Data.NutrientDailyLogList.FindAll(f => fieldsList.Find(r => r.ID.Equals(f.fieldID)) != null && (f.CropYear >= startYear) && (f.CropYear <= endYear));

                    // Nutrient Daily Log Xref
                    List<NutrientDailyLogXref> srcObjs9 = dailyLogAppsList.SelectMany(l => GetData.Data.GetFromXRefList(l)).ToList();
                    // Cross-references are found through each daily-log entry in the batch and
                    // year range and are always removed; cnt adds the number found.
                    cnt += srcObjs9.Count;
                    DataAccess.Data.Delete(srcObjs9);

                    // daily log
                    if (deleteLog)
                    {
                        // The daily-log entries themselves are removed only when deleteLog is
                        // true; otherwise they stay and only their cross-references go.
                        cnt += dailyLogAppsList.Count;
                        DataAccess.Data.Delete(dailyLogAppsList);
                    }
                    // The list is cleared in both cases because it is not used again after the
                    // cross-references are taken from it.
                    dailyLogAppsList.Clear();

                    // Applications of the batch's fields in the range are removed directly,
                    // without the single-item cascade; their cross-references were already handled
                    // above only where they hang off a matched daily-log entry.
                    List<NutrientApps> srcObjs5 = DataAccess.Data.NutrientAppsList.FindAll(f => fieldsList.Find(r => r.ID.Equals(f.fieldID)) != null && (f.CropYear >= startYear) && (f.CropYear <= endYear));
                    cnt += srcObjs5.Count;
                    DataAccess.Data.Delete(srcObjs5);
                    List<FertilizerApps> srcObjs6 = DataAccess.Data.FertilizerAppsList.FindAll(f => fieldsList.Find(r => r.ID.Equals(f.fieldID)) != null && (f.CropYear >= startYear) && (f.CropYear <= endYear));
                    cnt += srcObjs6.Count;
                    DataAccess.Data.Delete(srcObjs6);
                    List<LimeApps> srcObjs7 = DataAccess.Data.LimeAppsList.FindAll(f => fieldsList.Find(r => r.ID.Equals(f.fieldID)) != null && (f.CropYear >= startYear) && (f.CropYear <= endYear));
                    cnt += srcObjs7.Count;
                    DataAccess.Data.Delete(srcObjs7);
                    // Writes this batch's application and daily-log changes before the model
                    // results are touched.
                    DataAccess.Data.Save(false);
                }
                catch (Exception ex)
                {
                    // Only the message goes to the system log, so the stack trace is lost and the
                    // method carries on.
                    Logging.Syslog.Log.WriteEntry(ex.Message, "DeleteCropYearApps - Apps", Logging.Syslog.Log.Error);
                }
                // Model Results
                try
                {
                    // Model results use the lowercase cropYear field for the range test, unlike
                    // the application and crop-year lists.
                    List<ModelResultsCompliance> srcObjs1 = DataAccess.Data.ModelResultsComplianceList.FindAll(f => fieldsList.Find(r => r.ID.Equals(f.fieldID)) != null && (f.cropYear >= startYear) && (f.cropYear <= endYear));
                    cnt += srcObjs1.Count;
                    DataAccess.Data.Delete(srcObjs1);
                    List<ModelResultsLR> srcObjs2 = DataAccess.Data.ModelResultsLRList.FindAll(f => fieldsList.Find(r => r.ID.Equals(f.fieldID)) != null && (f.cropYear >= startYear) && (f.cropYear <= endYear));
                    cnt += srcObjs2.Count;
                    DataAccess.Data.Delete(srcObjs2);
                    List<ModelResultsNM> srcObjs3 = DataAccess.Data.ModelResultsNMList.FindAll(f => fieldsList.Find(r => r.ID.Equals(f.fieldID)) != null && (f.cropYear >= startYear) && (f.cropYear <= endYear));
                    cnt += srcObjs3.Count;
                    DataAccess.Data.Delete(srcObjs3);
                    List<ModelResultsPI> srcObjs4 = DataAccess.Data.ModelResultsPIList.FindAll(f => fieldsList.Find(r => r.ID.Equals(f.fieldID)) != null && (f.cropYear >= startYear) && (f.cropYear <= endYear));
                    cnt += srcObjs4.Count;
                    DataAccess.Data.Delete(srcObjs4);
                    List<ModelResultsR2> srcObjs10 = DataAccess.Data.ModelResultsR2List.FindAll(f => fieldsList.Find(r => r.ID.Equals(f.fieldID)) != null && (f.cropYear >= startYear) && (f.cropYear <= endYear));
                    cnt += srcObjs10.Count;
                    DataAccess.Data.Delete(srcObjs10);
                    List<ModelResultsR2PTrade> srcObjs11 = DataAccess.Data.ModelResultsR2PTradeList.FindAll(f => fieldsList.Find(r => r.ID.Equals(f.fieldID)) != null && (f.cropYear >= startYear) && (f.cropYear <= endYear));
                    cnt += srcObjs11.Count;
                    DataAccess.Data.Delete(srcObjs11);
                    // Writes the model-result deletions for this batch.
                    DataAccess.Data.Save(false);
                }
                catch (Exception ex)
                {
                    // A failure here is logged under its own tag, and the crop-year block below
                    // still runs for the batch.
                    Logging.Syslog.Log.WriteEntry(ex.Message, "DeleteCropYearApps - ModelResults", Logging.Syslog.Log.Error);
                }

                // Cropyears
                try
                {
                    // Crop years go last in each batch, after their applications and results have
                    // been removed.
                    List<CropYears> srcObjs8 = DataAccess.Data.CropYearsList.FindAll(f => fieldsList.Find(r => r.ID.Equals(f.fieldID)) != null && (f.CropYear >= startYear) && (f.CropYear <= endYear));
                    cnt += srcObjs8.Count;
                    DataAccess.Data.Delete(srcObjs8);
                    DataAccess.Data.Save(false);
                }
                catch (Exception ex)
                {
                    // A failure removing crop years is logged and the next batch still runs.
                    Logging.Syslog.Log.WriteEntry(ex.Message, "DeleteCropYearApps - CropYears", Logging.Syslog.Log.Error);
                }
            }

            // the rest of the app is still fed based on the dataaccess data list, so need to save before it is updated
            DataAccess.Data.Save(false);

            // The total is the number of rows found for deletion in every block that reached its
            // count, not a number confirmed by the data layer.
            return cnt;
        }

        /// <summary>
        /// Deletes a cropyear
        /// </summary>
        /// <param name="fieldID">Guid</param>
        /// <param name="theYear">int</param>
        /// <returns>int</returns>
        public int DeleteCropYearCascade(Guid fieldID, int theYear)
        {
            // Removes one field's data for one year in the same order as a single batch of the
            // list version, but with no exception handling and a single save at the end.
            int cnt = 0;
            
            // match these to the crop years list
            List<NutrientDailyLog> dailyLogAppsList = DataAccess.Data.NutrientDailyLogList.FindAll(f => f.fieldID.Equals(fieldID) && f.CropYear.Equals(theYear));

            // Nutrient Daily Log Xref
            List<NutrientDailyLogXref> srcObjs9 = DataAccess.Data.NutrientDailyLogXrefList.FindAll(f => dailyLogAppsList.Find(l => l.ID.Equals(f.dailyLogID)) != null);
            // Cross-references are matched by dailyLogID against the field's daily-log entries for
            // the year; the entries themselves are kept.
            cnt += srcObjs9.Count;
            DataAccess.Data.Delete(srcObjs9);
            dailyLogAppsList.Clear();

            // Applications of the field and year are removed directly, without the per-application
            // cascade.
            List<NutrientApps> srcObjs5 = DataAccess.Data.NutrientAppsList.FindAll(f => f.fieldID.Equals(fieldID) && f.CropYear.Equals(theYear));
            cnt += srcObjs5.Count;
            DataAccess.Data.Delete(srcObjs5);
            List<FertilizerApps> srcObjs6 = DataAccess.Data.FertilizerAppsList.FindAll(f => f.fieldID.Equals(fieldID) && f.CropYear.Equals(theYear));
            cnt += srcObjs6.Count;
            DataAccess.Data.Delete(srcObjs6);
            List<LimeApps> srcObjs7 = DataAccess.Data.LimeAppsList.FindAll(f => f.fieldID.Equals(fieldID) && f.CropYear.Equals(theYear));
            cnt += srcObjs7.Count;
            DataAccess.Data.Delete(srcObjs7);

            // Model Results
            List<ModelResultsCompliance> srcObjs1 = DataAccess.Data.ModelResultsComplianceList.FindAll(f => f.fieldID.Equals(fieldID) && f.cropYear.Equals(theYear));
            // Model results are matched on fieldID and lowercase cropYear for the one year.
            cnt += srcObjs1.Count;
            DataAccess.Data.Delete(srcObjs1);
            List<ModelResultsLR> srcObjs2 = DataAccess.Data.ModelResultsLRList.FindAll(f => f.fieldID.Equals(fieldID) && f.cropYear.Equals(theYear));
            cnt += srcObjs2.Count;
            DataAccess.Data.Delete(srcObjs2);
            List<ModelResultsNM> srcObjs3 = DataAccess.Data.ModelResultsNMList.FindAll(f => f.fieldID.Equals(fieldID) && f.cropYear.Equals(theYear));
            cnt += srcObjs3.Count;
            DataAccess.Data.Delete(srcObjs3);
            List<ModelResultsPI> srcObjs4 = DataAccess.Data.ModelResultsPIList.FindAll(f => f.fieldID.Equals(fieldID) && f.cropYear.Equals(theYear));
            cnt += srcObjs4.Count;
            DataAccess.Data.Delete(srcObjs4);
            List<ModelResultsR2> srcObjs10 = DataAccess.Data.ModelResultsR2List.FindAll(f => f.fieldID.Equals(fieldID) && f.cropYear.Equals(theYear));
            cnt += srcObjs10.Count;
            DataAccess.Data.Delete(srcObjs10);
            List<ModelResultsR2PTrade> srcObjs11 = DataAccess.Data.ModelResultsR2PTradeList.FindAll(f => f.fieldID.Equals(fieldID) && f.cropYear.Equals(theYear));
            cnt += srcObjs11.Count;
            DataAccess.Data.Delete(srcObjs11);

            // Cropyears
            List<CropYears> srcObjs8 = DataAccess.Data.CropYearsList.FindAll(f => f.fieldID.Equals(fieldID) && f.CropYear.Equals(theYear));
            // The crop-year rows come last; one full save then writes every removal made by this
            // call.
            cnt += srcObjs8.Count;
            DataAccess.Data.Delete(srcObjs8);
            DataAccess.Data.Save(false);

            return cnt;
        }

        /// <summary>
        /// Deletes cropyear
        /// </summary>
        /// <param name="farmID">Guid</param>
        /// <param name="fieldID">Guid</param>
        /// <param name="theYear">int</param>
        /// <param name="deleteApps">bool</param>
        /// <returns>int</returns>
        public int DeleteCropYear(Guid farmID, Guid fieldID, int theYear, bool deleteApps)
        {
            int cnt = 0, startYear, endYear;
            // The field's first and last crop years are read before anything is deleted, so
            // endYear still counts the year about to be removed.
            GetData.Data.getMinMaxCropYears(farmID, fieldID, out startYear, out endYear);
            // Every crop-year row of the field for theYear is removed, and cnt counts those rows.
            DataAccess.Data.CropYearsList.FindAll(f => { return ((f.fieldID.Equals(fieldID) && f.CropYear == theYear)); }).ForEach(f =>
            {
                // With deleteApps false the private cascade removes only results and crop years
                // and returns without saving.
                DeleteCropYearCascade(f,deleteApps);
                cnt++;
            });
            // Orphan repair runs whether or not any crop year matched.
            UpdateData.Data.RepairApplicationsOrphans(farmID, fieldID);
            // potentially need to update the field plan
            FieldPlans plans = DataAccess.Data.FieldPlansList.Find(p => p.fieldID.Equals(fieldID));
            if (plans != null)
            {
                int fieldStart = plans.StartYear;
                // Last year covered by the plan: StartYear 2010 with RotationLength 4 gives 2013.
                int fieldEnd = plans.StartYear + plans.RotationLength - 1;
                // If the deleted year was the plan's last year, the rotation is shortened by one;
                // for example StartYear 2010 and RotationLength 4 give fieldEnd 2013, and when
                // endYear and the deleted year are 2013 the length becomes 3.
                if (fieldEnd == endYear && theYear == endYear)
                    plans.RotationLength = fieldEnd - fieldStart;
                else if (endYear < fieldEnd) // in middle
                    plans.RotationLength = endYear - plans.StartYear;
                // When the field's last year falls inside the plan, the length becomes endYear
                // minus StartYear: StartYear 2010, length 5 and endYear 2012 give 2. The floor of
                // 1 covers a one-year plan: StartYear 2010 and deleting 2010 give 0, which becomes
                // 1. These changes are made on the in-memory plan, and no save follows in this
                // method.
                if (plans.RotationLength < 1) plans.RotationLength = 1;
            }
            return cnt;
        }

        /// <summary>
        /// Deletes cropyear cascade
        /// </summary>
        /// <param name="cy">CropYears</param>
        /// <param name="deleteApps">bool</param>
        /// <returns>int</returns>
        int DeleteCropYearCascade(CropYears cy, bool deleteApps)
        {
            int cnt = 0;
            // Farm, field and year are read from the crop year once and used for every lookup
            // below, each with the same year as both bounds.
            Guid farmID = cy.farmID, fieldID = cy.fieldID;
            int theYear = cy.CropYear;
            // first we delete the results associated with this field
            List<ModelResultsCompliance> mrc = GetData.Data.getModelResultsCompliance(farmID, fieldID, theYear, theYear);
            // Each model-result type is counted and removed before the crop year itself.
            cnt += mrc.Count;
            DataAccess.Data.Delete(mrc);
            List<ModelResultsLR> mrlr = GetData.Data.getModelResultsLR(farmID, fieldID, theYear, theYear);
            cnt += mrlr.Count;
            DataAccess.Data.Delete(mrlr);
            List<ModelResultsNM> mrnm = GetData.Data.getModelResultsNM(farmID, fieldID, theYear, theYear);
            cnt += mrnm.Count;
            DataAccess.Data.Delete(mrnm);
            List<ModelResultsPI> mrpi = GetData.Data.getModelResultsPI(farmID, fieldID, theYear, theYear);
            cnt += mrpi.Count;
            DataAccess.Data.Delete(mrpi);
            List<ModelResultsR2> mrr2 = GetData.Data.getModelResultsR2(farmID, fieldID, theYear, theYear);
            cnt += mrr2.Count;
            DataAccess.Data.Delete(mrr2);
            List<ModelResultsR2PTrade> mrr2pt = GetData.Data.getModelResultsR2PTrade(farmID, fieldID, theYear, theYear);
            cnt += mrr2pt.Count;
            DataAccess.Data.Delete(mrr2pt);
            // now the crop year
            List<CropYears> mrcy = GetData.Data.getCropYears(farmID, fieldID, theYear, theYear);
            // The crop year is removed before its applications, and all of its rows for that year
            // are counted.
            cnt += mrcy.Count;
            DataAccess.Data.Delete(mrcy);
            // Without deleteApps the method returns here with nothing saved, leaving the write to
            // its caller.
            if (!deleteApps)
                return cnt;

            // then get the apps
            List<Guid> appIDList = new List<Guid>() { };
            List<FertilizerApps> fert = GetData.Data.getFertilizerApps(farmID, fieldID, theYear, theYear);
            cnt += fert.Count;
            for (int i = 0; i < fert.Count; i++)
            {
                appIDList.Add(fert[i].ID);
                // Removed without saving, as are the lime and nutrient applications below; the one
                // save at the end covers all of them.
                UpdateData.Data.DeleteFromDatabase(fert[i], false);  // no save
            }
            List<LimeApps> lime = GetData.Data.getLimeApps(farmID, fieldID, theYear, theYear);
            cnt += lime.Count;
            for (int i = 0; i < lime.Count; i++)
            {
                appIDList.Add(lime[i].ID);
                UpdateData.Data.DeleteFromDatabase(lime[i], false);  // no save
            }
            List<NutrientApps> nut = GetData.Data.getNutrientApps(farmID, fieldID, theYear, theYear);
            cnt += nut.Count;
            for (int i = 0; i < nut.Count; i++)
            {
                appIDList.Add(nut[i].ID);
                UpdateData.Data.DeleteFromDatabase(nut[i], false);  // no save
            }
            // make sure the daily log doesn't reference the app that was just removed
            List<NutrientDailyLog> planList = DataAccess.Data.NutrientDailyLogList.FindAll(r => appIDList.Contains(r.plannedAppID));
            // Daily-log entries that planned one of the removed applications are kept, but their
            // plannedAppID is cleared; they still add to cnt.
            cnt += planList.Count;
            for (int i = 0; i < planList.Count; i++)
            {
                planList[i].plannedAppID = Guid.Empty;
            }
            // finally, the xref
            List<NutrientDailyLogXref> xrefList = DataAccess.Data.NutrientDailyLogXrefList.FindAll(r => appIDList.Contains(r.nutrientAppID));
            // Cross-references whose nutrientAppID is one of the collected IDs are removed, and
            // each is counted.
            cnt += xrefList.Count;
            for (int i = 0; i < xrefList.Count; i++)
            {
                UpdateData.Data.DeleteFromDatabase(xrefList[i], false);  // no save
            }
            // One full save writes all removals and daily-log updates made since the method began.
            DataAccess.Data.Save(false);
            return cnt;
        }

        /// <summary>
        /// Deletes mapFields
        /// </summary>
        /// <param name="fieldID">Guid</param>
        /// <param name="snapMapFieldID">string</param>
        public void DeleteMapFields(Guid fieldID, string snapMapFieldID)
        {
            // The map fields come from GetData by field ID and map ID; only the map-field rows are
            // removed, not their soils, restrictions or sample points.
            List<mapFields> theList = GetData.Data.getMapFieldsList(fieldID, snapMapFieldID);
            DataAccess.Data.Delete(theList);
        }

        /// <summary>
        /// Deletes mapFields
        /// </summary>
        /// <param name="snapMapFieldID">string</param>
        public void DeleteMapFields(string snapMapFieldID)
        {
            // A null, empty or whitespace ID makes the predicate false for every row, so nothing
            // is removed; otherwise rows must match the ID exactly.
            List<mapFields> theList = DataAccess.Data.mapFieldsList.FindAll(f => { return ((!string.IsNullOrWhiteSpace(snapMapFieldID)) && (f.SnapMapFieldID.Equals(snapMapFieldID))); });
            DataAccess.Data.Delete(theList);
        }

        /// <summary>
        /// Deletes mapRestrictions
        /// </summary>
        /// <param name="snapMapFieldID">string</param>
        public void DeleteMapRestrictions(string snapMapFieldID)
        {
            // Same guard as above: a blank ID removes no restrictions, and any other ID removes
            // every restriction carrying it.
            List<mapRestrictions> theList = DataAccess.Data.mapRestrictionsList.FindAll(s => { return ((!string.IsNullOrWhiteSpace(snapMapFieldID)) && (s.SnapMapFieldID.Equals(snapMapFieldID))); });
            DataAccess.Data.Delete(theList);
        }

        /// <summary>
        /// Deletes mapFieldSoils
        /// </summary>
        /// <param name="snapMapFieldID">string</param>
        public void DeleteMapFieldSoils(string snapMapFieldID)
        {
            // A blank ID removes nothing; otherwise all soil rows with that exact map field ID are
            // removed, with no save in this method.
            List<mapFieldSoils> theList = DataAccess.Data.mapFieldSoilsList.FindAll(s => { return ((!string.IsNullOrWhiteSpace(snapMapFieldID)) && (s.SnapMapFieldID.Equals(snapMapFieldID))); });
            DataAccess.Data.Delete(theList);
        }

        #endregion bulk cropyear resetting
    }
}

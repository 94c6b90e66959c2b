/*
 * Deletes one field and the records tied to it from the farm data in DataAccess.Data, reloads a
 * table type from the database, and adds fertilizer sources or dbVersion rows to their in-memory
 * lists. DeleteFieldRecords runs one step per table: FindAll by key, Delete, tally counts. Save
 * calls between groups write pending changes, and the Fields row itself is removed last. The
 * AddToList overloads follow one pattern: check that the store is active, validate the object,
 * reject duplicates, add it, then judge success by whether the list grew. The batch overload
 * reuses the single-item dbVersion add without committing and saves once at the end.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using SnapPlus.DejaDAL;
using DejaVu;
using SnapPlus;
using static SnapPlus.Logging.Syslog;
using SnapPlus.Utility;
using SnapPlus.Abstract;
using System.Data.SQLite;

namespace SnapPlus
{
    public partial class UpdateData : AbstractSnapPlus
    {
        /// <summary>
        /// Deletes field obj, the rows that point at it by fieldID, the rows hanging off its map
        /// records, and finally its Fields row, then returns deletedRecords. deletedTables counts
        /// groups that had at least one match, not rows. For example, a field with only 2 soil
        /// tests and 3 fertilizer apps adds 2 to deletedTables from those groups and 5 to
        /// deletedRecords.
        /// </summary>
        private int DeleteFieldRecords(Fields obj)
        {
            Stopwatch stopWatch = new Stopwatch();
            stopWatch.Start();
            // deletedTables feeds only the final log message; deletedRecords feeds both that
            // message and the return value.
            int deletedTables = 0;
            int deletedRecords = 0;
            // strAL collects one "table: count" line per group in processing order, with
            // sub-groups indented by a leading tab.
            List<string> strAL = new List<string>();

            List<SnapPlus.DejaDAL.mapFields> mfl;

            // Running totals for the per-mapFields loop: deletingRecords for mapSpreadableAcres,
            // mSSP for soil sample points, mFS for field soils, mD for differences, p for
            // restrictions, and mFS2 for differences whose parent is a restriction.
            int deletingRecords;
            int mSSP;
            int mFS;
            int mFS2;
            int mD;
            int p;

            List<SnapPlus.DejaDAL.mapDifferences> NutrientDifferenceData = DataAccess.Data.mapDifferencesList.FindAll(m => m.parentID.Equals(obj.ID));
            deletedRecords += NutrientDifferenceData.Count;
            DataAccess.Data.Delete(NutrientDifferenceData);
            strAL.Add("mapDifferences: " + NutrientDifferenceData.Count.ToString());
            List<SnapPlus.DejaDAL.mapFieldSoils> FieldSoilData = DataAccess.Data.mapFieldSoilsList.FindAll(m => m.fieldID.Equals(obj.ID));
            if (FieldSoilData.Count > 0)
            {
                deletedTables++;
            }
            deletedRecords += FieldSoilData.Count;
            DataAccess.Data.Delete(FieldSoilData);
            strAL.Add("mapFieldSoils: " + FieldSoilData.Count.ToString());
            List<SnapPlus.DejaDAL.mapSoilSamplePoints> SoilSamplePointsData = DataAccess.Data.mapSoilSamplePointsList.FindAll(f => f.fieldID.Equals(obj.ID));
            if (SoilSamplePointsData.Count > 0)
            {
                deletedTables++;
            }
            deletedRecords += SoilSamplePointsData.Count;
            DataAccess.Data.Delete(SoilSamplePointsData);
            strAL.Add("mapSoilSamplePoints: " + SoilSamplePointsData.Count.ToString());
            // The field's mapFields rows are collected here but deleted only after the loop has
            // removed the records keyed to each one's ID or SnapMapFieldID.
            mfl = DataAccess.Data.mapFieldsList.FindAll(f => f.fieldID.Equals(obj.ID));
            strAL.Add("mapFields: " +mfl.Count.ToString());

            deletingRecords = 0;
            mSSP = 0;
            mFS = 0;
            mFS2 = 0;
            mD = 0;
            p = 0;


            // Saves the deletes made so far before walking the map records.
            DataAccess.Data.Save(false);
            foreach (SnapPlus.DejaDAL.mapFields mf in mfl)
            {
                string mapFieldID = mf.SnapMapFieldID;
                // A blank SnapMapFieldID is replaced by a fixed sentinel, so the SnapMapFieldID
                // matches below compare against that value rather than against an empty or
                // whitespace ID.
                if (String.IsNullOrWhiteSpace(mapFieldID))
                {
                    mapFieldID = "XXXYYYZZZ";
                }
                // mapSpreadableAcres and mapDifferences hang off the mapFields row by its ID. Soil
                // sample points and field soils are matched by the SnapMapFieldID string instead.
                List<SnapPlus.DejaDAL.mapSpreadableAcres> mapSA = DataAccess.Data.mapSpreadableAcresList.FindAll(m => m.mapID.Equals(mf.ID));
                deletingRecords+= mapSA .Count;
                DataAccess.Data.Delete(mapSA);

                List<SnapPlus.DejaDAL.mapSoilSamplePoints> mapSSP = DataAccess.Data.mapSoilSamplePointsList.FindAll(m => m.SnapMapFieldID.Equals(mapFieldID));
                mSSP+=mapSSP.Count;
                DataAccess.Data.Delete(mapSSP);

                List<SnapPlus.DejaDAL.mapFieldSoils> mapFS = DataAccess.Data.mapFieldSoilsList.FindAll(m => m.SnapMapFieldID.Equals(mapFieldID));
                mFS+= mapFS.Count;
                DataAccess.Data.Delete(mapFS);

                List<SnapPlus.DejaDAL.mapDifferences>mapD = DataAccess.Data.mapDifferencesList.FindAll(m => m.parentID.Equals(mf.ID));
                mD+= mapD.Count;
                DataAccess.Data.Delete(mapD);

                // Restrictions match either the field's ID or this map's SnapMapFieldID. Each
                // restriction's own mapDifferences, found by parentID, are deleted before the
                // restriction rows.
                List<SnapPlus.DejaDAL.mapRestrictions> map = DataAccess.Data.mapRestrictionsList.FindAll(m => m.fieldID.Equals(obj.ID) || m.SnapMapFieldID.Equals(mapFieldID));
                p += map.Count;
                foreach (SnapPlus.DejaDAL.mapRestrictions r in map)
                {
                    List<SnapPlus.DejaDAL.mapDifferences> diff = DataAccess.Data.mapDifferencesList.FindAll(m => m.parentID.Equals(r.ID));
                    mFS2+= diff.Count;
                    DataAccess.Data.Delete(diff);
                }
                DataAccess.Data.Delete(map);
            }
            // The loop's deletes are saved first; then the mapFields rows are removed and only
            // that type is saved.
            DataAccess.Data.Save(false);
            DataAccess.Data.Delete(mfl);
            DataAccess.Data.Save(typeof(SnapPlus.DejaDAL.mapFields), false);

            // Each non-zero total from the map loop adds one affected table. For example, 2
            // mapFields with 4 spreadable-acre rows and no other matches add 2 to deletedTables.
            if (mfl.Count > 0)
            {
                deletedTables++;
            }
            if (deletingRecords > 0)
            {
                deletedTables++;
            }
            if (mSSP > 0)
            {
                deletedTables++;
            }
            if (mFS > 0)
            {
                deletedTables++;
            }
            if (mD > 0)
            {
                deletedTables++;
            }
            if (p > 0)
            {
                deletedTables++;
            }
            if (mFS2 > 0)
            {
                deletedTables++;
            }
            strAL.Add("\tmapSpreadableAcres: " + deletingRecords.ToString());
            strAL.Add("\tmapSoilSamplePoints: " + mSSP.ToString());
            strAL.Add("\tmapFieldSoils: " + mFS.ToString());
            strAL.Add("\tmapDifferences: " + mD.ToString());
            strAL.Add("\tmapRestrictions: " + p.ToString());
            strAL.Add("\tmapDifferences (R): " + mFS2.ToString());


            // CropYears for the field are found now but deleted only after the six model-result
            // groups and a Save.
            List<SnapPlus.DejaDAL.CropYears> yearList = DataAccess.Data.CropYearsList.FindAll(f => f.fieldID.Equals(obj.ID));
            strAL.Add("CropYears: " + yearList.Count.ToString());

            // Each model-result group follows the same steps: find by fieldID, add one to
            // deletedTables if any matched, add the count to deletedRecords, delete, and record an
            // indented line.
            List<SnapPlus.DejaDAL.ModelResultsCompliance> list = DataAccess.Data.ModelResultsComplianceList.FindAll(m => m.fieldID.Equals(obj.ID));
            if (list.Count > 0)
            {
                deletedTables++;
            }
            deletedRecords += list.Count;
            DataAccess.Data.Delete(list);
            strAL.Add("\tModelResultsCompliance: " + list.Count.ToString());
            List<SnapPlus.DejaDAL.ModelResultsLR> list2 = DataAccess.Data.ModelResultsLRList.FindAll(m => m.fieldID.Equals(obj.ID));
            if (list2.Count > 0)
            {
                deletedTables++;
            }
            deletedRecords += list2.Count;
            DataAccess.Data.Delete(list2);
            strAL.Add("\tModelResultsLR: " + list2.Count.ToString());
            List<SnapPlus.DejaDAL.ModelResultsNM> list3 = DataAccess.Data.ModelResultsNMList.FindAll(m => m.fieldID.Equals(obj.ID));
            if (list3.Count > 0)
            {
                deletedTables++;
            }
            deletedRecords += list3.Count;
            DataAccess.Data.Delete(list3);
            strAL.Add("\tModelResultsNM: " + list3.Count.ToString());
            List<SnapPlus.DejaDAL.ModelResultsPI> list4 = DataAccess.Data.ModelResultsPIList.FindAll(m => m.fieldID.Equals(obj.ID));
            if (list4.Count > 0)
            {
                deletedTables++;
            }
            deletedRecords += list4.Count;
            DataAccess.Data.Delete(list4);
            strAL.Add("\tModelResultsPI: " + list4.Count.ToString());
            List<SnapPlus.DejaDAL.ModelResultsR2> list5 = DataAccess.Data.ModelResultsR2List.FindAll(m => m.fieldID.Equals(obj.ID));
            if (list5.Count > 0)
            {
                deletedTables++;
            }
            deletedRecords += list5.Count;
            DataAccess.Data.Delete(list5);
            strAL.Add("\tModelResultsR2: " + list5.Count.ToString());
            List<SnapPlus.DejaDAL.ModelResultsR2PTrade> list6 = DataAccess.Data.ModelResultsR2PTradeList.FindAll(m => m.fieldID.Equals(obj.ID));
            if (list6.Count > 0)
            {
                deletedTables++;
            }
            deletedRecords += list6.Count;
            DataAccess.Data.Delete(list6);
            strAL.Add("\tModelResultsR2PTrade: " + list6.Count.ToString());

            DataAccess.Data.Save(false);
            DataAccess.Data.Delete(yearList);
            DataAccess.Data.Save(typeof(SnapPlus.DejaDAL.CropYears), false);

            // Samples are deleted before the tests, and both are matched directly by fieldID.
            // Their summary lines are added tests first, with samples indented under them.
            List<SnapPlus.DejaDAL.SoilTestSamples> list7sample = DataAccess.Data.SoilTestSamplesList.FindAll(f => f.fieldID.Equals(obj.ID));
            int n = list7sample.Count;
            if (list7sample.Count > 0)
            {
                deletedTables++;
            }
            deletedRecords += list7sample.Count;
            DataAccess.Data.Delete(list7sample);
            List<SnapPlus.DejaDAL.SoilTests> list7 = DataAccess.Data.SoilTestsList.FindAll(f => f.fieldID.Equals(obj.ID));
            int testCount = list7.Count;
            if (list7.Count > 0)
            {
                deletedTables++;
            }
            deletedRecords += list7.Count;
            DataAccess.Data.Delete(list7);
            strAL.Add("SoilTests: " + testCount.ToString());
            strAL.Add("\tSoilTestSamples: " + n.ToString());

            strAL.Add("Applications");
            // The three application groups call Delete only when the list is non-empty; the other
            // groups call it even with an empty list.
            List<SnapPlus.DejaDAL.FertilizerApps> list8 = DataAccess.Data.FertilizerAppsList.FindAll(m => m.fieldID.Equals(obj.ID));
            if (list8.Count > 0)
            {
                deletedTables++;
            }
            deletedRecords += list8.Count;
            if (list8.Count > 0)
            {
                DataAccess.Data.Delete(list8);
            }
            strAL.Add("\tFertilizerApps: " + list8.Count.ToString());
            List<SnapPlus.DejaDAL.LimeApps> list9 = DataAccess.Data.LimeAppsList.FindAll(m => m.fieldID.Equals(obj.ID));
            if (list9.Count > 0)
            {
                deletedTables++;
            }
            deletedRecords += list9.Count;
            if (list9.Count > 0)
            {
                DataAccess.Data.Delete(list9);
            }
            strAL.Add("\tLimeApps: " + list9.Count.ToString());
            List<SnapPlus.DejaDAL.NutrientApps> list10 = DataAccess.Data.NutrientAppsList.FindAll(m => m.fieldID.Equals(obj.ID));
            if (list10.Count > 0)
            {
                deletedTables++;
            }
            deletedRecords += list10.Count;
            if (list10.Count > 0)
            {
                DataAccess.Data.Delete(list10);
            }
            strAL.Add("\tNutrientApps: " + list10.Count.ToString());

            // For each daily log, its Xref rows matched by dailyLogID are deleted first, and the
            // logs themselves go afterwards. n1 totals the Xref rows across all logs.
            List<SnapPlus.DejaDAL.NutrientDailyLog> list10a = DataAccess.Data.NutrientDailyLogList.FindAll(f => f.fieldID.Equals(obj.ID));
            if (list10a.Count > 0)
            {
                deletedTables++;
            }
            int n1 = 0;
            foreach (SnapPlus.DejaDAL.NutrientDailyLog f in list10a)
            {
                List<SnapPlus.DejaDAL.NutrientDailyLogXref> list10aref = DataAccess.Data.NutrientDailyLogXrefList.FindAll(r => r.dailyLogID.Equals(f.ID));
                n1 += list10aref.Count;
                if (list10aref.Count > 0)
                {
                    DataAccess.Data.Delete(list10aref);
                }
            }
            strAL.Add("NutrientDailyLog: " + list10a.Count.ToString());
            strAL.Add("NutrientDailyLogXref: " + n1.ToString());

            if (list10a.Count > 0)
            {
                DataAccess.Data.Delete(list10a);
            }

            // Cross-reference rows linking this field to farms and to groups are removed by
            // fieldID.
            List<SnapPlus.DejaDAL.FarmFieldsXref> list11 = DataAccess.Data.FarmFieldsXrefList.FindAll(f => f.fieldID.Equals(obj.ID));
            if (list11.Count > 0)
            {
                deletedTables++;
            }
            deletedRecords += list11.Count;
            DataAccess.Data.Delete(list11);
            strAL.Add("FarmFieldsXref: " + list11.Count.ToString());
            List<SnapPlus.DejaDAL.GroupFieldsXref> list11a = DataAccess.Data.GroupFieldsXrefList.FindAll(f => f.fieldID.Equals(obj.ID));
            if (list11a.Count > 0)
            {
                deletedTables++;
            }
            deletedRecords += list11a.Count;
            DataAccess.Data.Delete(list11a);
            strAL.Add("GroupFieldsXref: " + list11a.Count.ToString());
            List<SnapPlus.DejaDAL.FieldPlans> list12 = DataAccess.Data.FieldPlansList.FindAll(f => f.fieldID.Equals(obj.ID));
            if (list12.Count > 0)
            {
                deletedTables++;
            }
            deletedRecords += list12.Count;
            DataAccess.Data.Delete(list12);
            strAL.Add("FieldPlans: " + list12.Count.ToString());
            List<SnapPlus.DejaDAL.FieldProblems> list13 = DataAccess.Data.FieldProblemsList.FindAll(f => f.fieldID.Equals(obj.ID));
            if (list13.Count > 0)
            {
                deletedTables++;
            }
            deletedRecords += list13.Count;
            DataAccess.Data.Delete(list13);
            strAL.Add("FieldProblems: " + list13.Count.ToString());
            List<SnapPlus.DejaDAL.FieldRestrictions> list14 = DataAccess.Data.FieldRestrictionsList.FindAll(f => f.fieldID.Equals(obj.ID));
            if (list14.Count > 0)
            {
                deletedTables++;
            }
            deletedRecords += list14.Count;
            DataAccess.Data.Delete(list14);
            strAL.Add("FieldRestrictions: " + list14.Count.ToString());
            List<SnapPlus.DejaDAL.FieldSpreadableAcres> list15 = DataAccess.Data.FieldSpreadableAcresList.FindAll(f => f.fieldID.Equals(obj.ID));
            if (list15.Count > 0)
            {
                deletedTables++;
            }
            deletedRecords += list15.Count;
            DataAccess.Data.Delete(list15);
            strAL.Add("FieldSpreadableAcres: " + list15.Count.ToString());
            // Saves the preceding deletes before the Fields rows are handled.
            DataAccess.Data.Save(false);
            // Other fields whose name equals this one's are separate fields and are kept, so
            // this list stays empty and only the count line is logged.
            List<SnapPlus.DejaDAL.Fields> list16 = new List<SnapPlus.DejaDAL.Fields>();
            DataAccess.Data.Delete(list16);
            deletedRecords += list16.Count;
            // Insert(1, ...) places the Fields lines just after the first entry, the top-level
            // mapDifferences line. Because the "Fields" line is inserted at 1 afterwards, it ends
            // up ahead of "Fields (names)".
            strAL.Insert(1, "\tFields (names): " + list16.Count.ToString());

            // The field row is matched by its own ID and removed after the rows referencing it.
            // The Fields type is then saved on its own.
            List<SnapPlus.DejaDAL.Fields> list16a = DataAccess.Data.FieldsList.FindAll(f => f.ID.Equals(obj.ID));
            if (list16a.Count > 0)
            {
                deletedTables++;
            }
            deletedRecords += list16a.Count;
            DataAccess.Data.Delete(list16a);
            strAL.Insert(1, "\tFields: " + list16a.Count.ToString());

            DataAccess.Data.Save(typeof(SnapPlus.DejaDAL.Fields), false);

            stopWatch.Stop();
            // The message reports the field name, the number of affected tables, deletedRecords
            // and the elapsed time, and is logged at Info level.
            String duration = DateTimeUtil.getElapsedTimeStr(stopWatch);
            string msg = "Deleted field '" + obj.Name + "': " + deletedTables.ToString() + " tables affected removing " + deletedRecords.ToString() + " records in " + duration + ".";
            Log.WriteEntry(msg, "DeleteFieldRecords", Log.Info);

            // A final Save runs after the log entry and before the count is returned.
            DataAccess.Data.Save(false);

            return deletedRecords;
        }

        /// <summary>
        /// Reloads the given table type through DataAccess.Data.Refresh and returns its result. It
        /// returns 0 for a null type or when GetData reports the database inactive, and -1 when
        /// Refresh throws, in which case the message is logged with the type name.
        /// </summary>
        public int RefreshTable(Type obj)
        {
            int rRecords = 0;

            if (obj == null)
            {
                return rRecords;
            }
            // ty only labels the error log entry; "??" is used if reading the name throws.
            string ty = "";
            try
            {
                ty = obj.Name;
            }
            catch (Exception x)
            {
                Log.WriteEntry(x.Message, "UpdateData::RefreshTable()", Log.Warning);
                ty = "??";
            }

            if ((GetData.Data.isDatabaseActive()) && (obj != null))
            {
                try
                {
                    rRecords = DataAccess.Data.Refresh(obj);
                }
                catch (Exception x)
                {
                    Log.WriteEntry(x.Message, "DAL UpdateData::RefreshTable '" + ty + "'", Log.Error);
                    rRecords = -1;
                }
            }

            return rRecords;
        }

        /// <summary>
        /// Passes filename straight to DataAccess.Data.Create and returns its result.
        /// </summary>
        public bool CreateFarm(string filename)
        {
            return (DataAccess.Data.Create(filename));
        }

        /// <summary>
        /// Adds a fertilizer source to the shared list and saves that type, returning true only
        /// when the list grew. It returns false with no change when shared data is inactive, the
        /// object fails validation, or an entry with the same ID or the same name (ignoring case)
        /// already exists.
        /// </summary>
        public bool AddToList(SnapPlus.SharedDAL.FertilizerSources obj)
        {
            bool rValue = false;

            if (!SharedDataAccess.Data.IsActive)
            {
                return rValue;
            }

            // Add it into the list
            if ((obj == null) || (obj.ID.Equals(Guid.Empty)) ||
                (String.IsNullOrWhiteSpace(obj.Name)) || (obj.Name.Equals("missing", StringComparison.OrdinalIgnoreCase)))
            {
                // The logged reason follows the first failed check, in this order: null object,
                // empty ID, otherwise the name (blank, or "missing" in any case).
                if (obj == null)
                {
                    Log.WriteEntry("Invalid object", "AddToList() shared fertilizer", Log.Error);
                }
                else if (obj.ID.Equals(Guid.Empty))
                {
                    Log.WriteEntry("Invalid ID " + obj.ID.ToString(), "AddToList() shared fertilizer", Log.Error);
                }
                else
                {
                    Log.WriteEntry("Invalid Name " + obj.Name, "AddToList() shared fertilizer", Log.Error);
                }
                return rValue;
            }
            List<SnapPlus.SharedDAL.FertilizerSources> objl = SharedDataAccess.Data.FertilizerSourcesList;
            // One Find covers both duplicate rules. If the match has the same ID it is logged as a
            // duplicate ID; otherwise it is logged as a name collision.
            SnapPlus.SharedDAL.FertilizerSources d = objl.Find(f => f.ID.Equals(obj.ID) || f.Name.Equals(obj.Name, StringComparison.OrdinalIgnoreCase));
            if (d != null)
            {
                if (obj.ID.Equals(d.ID))
                {
                    Log.WriteEntry("Duplicate ID " + obj.Name, "AddToList() shared fertilizer", Log.Error);
                }
                else
                {
                    Log.WriteEntry("Duplicate Name " + obj.Name, "AddToList() shared fertilizer", Log.Error);
                }
                return rValue;
            }

            try
            {
                // See if it got saved
                int cnt = objl.Count;
                // The object is added before the save. If Save throws, the entry stays in the list
                // while the error is logged and false is returned.
                objl.Add(obj);
                SharedDataAccess.Data.Save(typeof(SnapPlus.SharedDAL.FertilizerSources));
                rValue = (objl.Count > cnt);
            }
            catch (Exception x)
            {
                Log.WriteEntry(x.Message, UpdateData.AddToDB, Log.Error);
            }

            return rValue;
        }

        /// <summary>
        /// Inserts a dbVersion at indx in DataAccess.Data.dbVersionList, or appends it, and calls
        /// SaveToDatabase for dbVersion only when commit is true. It returns false for an inactive
        /// database, a null object, an empty ID, or an ID already in the list.
        /// </summary>
        public bool AddToList(int indx, dbVersion obj, bool commit)
        {
            bool rValue = false;

            if (!GetData.Data.isDatabaseActive())
            {
                return rValue;
            }

            // Add it into the list
            if ((obj == null) || (obj.ID.Equals(Guid.Empty)))
            {
                return rValue;
            }
            DejaVu.Collections.Generic.UndoRedoList<dbVersion> objl = DataAccess.Data.dbVersionList;
            if (objl.Find(f => f.ID.Equals(obj.ID)) != null)
            {
                return rValue;
            }
            // indx must name an existing position; anything else appends. For example, with 3
            // items, indx 1 inserts before the second item, while indx 3 or -2 becomes -1 and the
            // item goes to the end.
            if ((indx < 0) || (indx >= objl.Count))
            {
                indx = -1;
            }

            try
            {
                // See if it got saved
                int cnt = objl.Count;
                if (commit)
                {
                    if (indx >= 0)
                    {
                        objl.Insert(indx, obj);
                    }
                    else
                    {
                        objl.Add(obj);
                    }
                    this.SaveToDatabase(typeof(dbVersion));
                }
                else
                {
                    if (indx >= 0)
                    {
                        objl.Insert(indx, obj);
                    }
                    else
                    {
                        objl.Add(obj);
                    }
                }
                // Success is judged by list growth in both the commit and non-commit paths. An
                // exception from Insert, Add or SaveToDatabase is logged, and the method then
                // returns false.
                rValue = (objl.Count > cnt);
            }
            catch (Exception x)
            {
                Log.WriteEntry(x.Message, UpdateData.AddToDB, Log.Error);
            }

            return rValue;
        }

        /// <summary>
        /// Runs the same checks as the indexed overload and returns the same kind of result, but
        /// always appends.
        /// </summary>
        public bool AddToList(dbVersion obj, bool commit)
        {
            bool rValue = false;

            if (!GetData.Data.isDatabaseActive())
            {
                return rValue;
            }

            // Add it into the list
            if ((obj == null) || (obj.ID.Equals(Guid.Empty)))
            {
                return rValue;
            }
            DejaVu.Collections.Generic.UndoRedoList<dbVersion> objl = DataAccess.Data.dbVersionList;
            if (objl.Find(f => f.ID.Equals(obj.ID)) != null)
            {
                return rValue;
            }

            try
            {
                // See if it got saved
                int cnt = objl.Count;
                if (commit)
                {
                    objl.Add(obj);
                    this.SaveToDatabase(typeof(dbVersion));
                }
                else
                {
                    objl.Add(obj);
                }
                rValue = (objl.Count > cnt);
            }
            catch (Exception x)
            {
                Log.WriteEntry(x.Message, UpdateData.AddToDB, Log.Error);
            }

            return rValue;
        }

        /// <summary>
        /// Adds a batch through the single-item overload with commit false, so SaveToDatabase runs
        /// at most once for the whole batch, and only when commit is true. rValue starts at minus
        /// the batch size and rises by one per item added, so 0 means every item was added and a
        /// negative value counts the items left out. For example, 5 items with 2 duplicate IDs give
        /// -5 + 3 = -2, and an inactive database returns -5 at once.
        /// </summary>
        public int AddToList(List<dbVersion> objs, bool commit)
        {
            int rValue = -objs.Count;

            if (!GetData.Data.isDatabaseActive())
            {
                return rValue;
            }

            try
            {
                if (commit)
                {
                    foreach (dbVersion obj in objs)
                    {
                        if (this.AddToList(obj, false))
                        {
                            rValue++;
                        }
                    }
                    this.SaveToDatabase(typeof(dbVersion));
                }
                else
                {
                    foreach (dbVersion obj in objs)
                    {
                        if (this.AddToList(obj, false))
                        {
                            rValue++;
                        }
                    }
                }
            }
            catch (Exception x)
            {
                // An exception ends the loop early, so the returned value reflects only the items
                // added before it.
                Log.WriteEntry(x.Message, UpdateData.AddToDBL, Log.Error);
            }

            return rValue;
        }

    }
}

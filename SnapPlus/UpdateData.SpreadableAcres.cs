/*
 * Keeps per-field spreadable-acre records (FieldSpreadableAcres, each keyed by an integer
 * SeasonCode) in line with field acreage, and pushes acres into nutrient, fertilizer and lime
 * applications; it also holds two small setters for GDD overrides and subfarm names.
 * UpdateFieldSpreadableAcres creates the current crop year's records.
 * getFieldSpreadableAcresDictionary then loads or adds one record per code, and
 * UpdateNoManureAcres clamps each one against code 12 and tops up codes 21, 13 and 16 so that
 * each, with its partner code, reaches code 12. RepairSpreadableAcres fills zeroed records from
 * field acres, and ImportFieldSpreadableAcres merges imported records, mirroring some codes into
 * partners by the WPDES flag. All work goes through the shared GetData, DataAccess and RemoveData
 * singletons and their in-memory lists, which Save/SaveToDatabase write out after each batch of
 * edits.
 */
using System;
using System.Collections.Generic;

using System.Data.SQLite;


using SnapPlus.Abstract;

using SnapPlus.DejaDAL;
using SnapPlus.Utility;
using System.Linq;

namespace SnapPlus
{
    public partial class UpdateData : AbstractSnapPlus
    {
        /// <summary>
        /// Sets Override to value on every GDDOverride that getGDDOverrideList returns, saves that
        /// type, and returns the edited list.
        /// </summary>
        public List<GDDOverride> setGDDOverride(int value)
        {
            // Returned as is when the database is not active, so the caller gets an empty list and
            // nothing is changed or saved.
            var theOverride = new List<GDDOverride>();

            if (!GetData.Data.isDatabaseActive())
                return theOverride;

            theOverride = GetData.Data.getGDDOverrideList();

            // Every entry gets the same value; there is no per-item condition.
            theOverride.ForEach(item => item.Override = value);
            SaveToDatabase(typeof(GDDOverride));

            return theOverride;
        }

        /// <summary>
        /// Assigns a trimmed subfarm name to one field and to its map field, returning 1 when a
        /// field was given and 0 for null.
        /// </summary>
        public int SetFieldSubfarmName(Fields theField, string theName)
        {
            var cnt = 0;

            Utility.Parsers.Data.TrimIt(ref theName);

            if (theName != null)
            {
                // The text "Show all fields." and any text starting with "..." are treated as no
                // subfarm and stored as an empty string.
                if (theName.Equals("Show all fields.") || theName.StartsWith("..."))
                    theName = "";
            }

            if (theField != null)
            {
                theField.subFarmName = theName;
                cnt = cnt + 1;

                // The map field with the same ID is kept in step so both carry the same name; if
                // there is no map field, that step is skipped.
                var _field = GetData.Data.getMapField(theField.ID);

                if (_field != null)
                    _field.SubfarmName = theName;

            }


            // Both saves run even when theField is null and nothing was assigned.
            SaveToDatabase(typeof(SubFarmNames));
            SaveToDatabase(typeof(Fields));

            return cnt;
        }

        /// <summary>
        /// List form of the single-field overload: each non-null entry gets the name, and the count
        /// is the number of non-null fields updated.
        /// </summary>
        public int SetFieldSubfarmName(List<Fields> theFields, string theName)
        {
            var cnt = 0;

            Utility.Parsers.Data.TrimIt(ref theName);

            // The same two placeholder texts as in the single-field overload become an empty name.
            if (theName.Equals("Show all fields.") || theName.StartsWith("..."))
                theName = "";

            foreach (var field in theFields)
            {
                if (field != null)
                {
                    field.subFarmName = theName;
                    cnt = cnt + 1;

                    var _field = GetData.Data.getMapField(field.ID);

                    if (_field != null)
                        _field.SubfarmName = theName;
                }
            }

            // Saving happens once after the loop, not once per field.
            SaveToDatabase(typeof(SubFarmNames));
            SaveToDatabase(typeof(Fields));

            return cnt;
        }


        #region FieldSpreadableAcres Acres
        /// <summary>
        /// Repairs spreadable acres only for fields in FieldsList whose farmed acres are zero or
        /// negative, and returns the total number of records changed across them.
        /// </summary>
        public int RepairSpreadableAcres()
        {
            var cnt = 0;

            foreach (var field in DataAccess.Data.FieldsList)
            {
                if (GetData.Data.getFarmedAcres(field) <= 0)
                {
                    cnt += RepairSpreadableAcres(field);
                }
            }

            return cnt;
        }

        /// <summary>
        /// Fills zeroed spreadable-acre records of one field with the field's acres. It sums Acres
        /// over the field's records except code 11. Only when there are more than 10 records and
        /// that sum is exactly 0.0 does it set codes 12, 13, 16, 18, 19 and 21 to field.Acres.
        /// Example: 12 records all at 0 on a 40-acre field, each code present once, leave those six
        /// records at 40 acres and return 6.
        /// </summary>
        private int RepairSpreadableAcres(Fields field)
        {
            var cnt = 0;

            // Filters the whole in-memory list by fieldID only, so records of every crop year held
            // there for the field are included.
            var fsas = DataAccess.Data.FieldSpreadableAcresList.FindAll(s => s.fieldID.Equals(field.ID));

            var totalacres = 0.0;

            fsas.ForEach(delegate (FieldSpreadableAcres f)
                {
                    // Code 11 is left out of the sum, so a nonzero code 11 alone still counts as
                    // zero total.
                    if (!f.SeasonCode.Equals(11))
                        totalacres += f.Acres;
                }
            );

            // The field probably doesn't have spreadable acres...

            if (fsas.Count > 10 && totalacres.Equals(0.0))
            {
                // Any other code, such as 10, 14, 17 or 20, keeps its value.
                fsas.ForEach(delegate (FieldSpreadableAcres a)
                    {

                        switch (a.SeasonCode)
                        {
                            case 12:
                            case 16:
                            case 13:
                            case 21:
                            case 19:
                            case 18:
                                a.Acres = field.Acres;
                                cnt++;
                                break;

                            default:
                                break;
                        }
                    }
                );

            }

            // Saves only when at least one record was changed.
            if (cnt > 0)
            {
                DataAccess.Data.Save(typeof(FieldSpreadableAcres), false);
            }


            return cnt;
        }
        #endregion



        #region Update Acres
        /// <summary>
        /// Runs the single-field update for every field that getFields(Guid.Empty) returns. It
        /// returns only the fields for which at least one record was created, then saves
        /// FieldSpreadableAcres once more.
        /// </summary>
        public List<Fields> UpdateFieldSpreadableAcres(bool WPDES)
        {
            var returnFields = new List<Fields>();
            foreach (var field in GetData.Data.getFields(Guid.Empty))
            {
                if (UpdateFieldSpreadableAcres(WPDES, field) > 0)
                    returnFields.Add(field);
            }
            SaveToDatabase(typeof(FieldSpreadableAcres));
            return returnFields;
        }

        /// <summary>
        /// Creates any missing FieldSpreadableAcres for the current crop year through
        /// CreateFieldSpreadableAcres and saves them. It then builds the code dictionary and runs
        /// UpdateNoManureAcres on it. The return value counts only the newly created records; the
        /// result of UpdateNoManureAcres is not added to it.
        /// </summary>
        public int UpdateFieldSpreadableAcres(bool WPDES, Fields field)
        {
            var cnt = 0;

            // Get the overall spreadable acres for the field to make sure that we have information
            GetData.Data.getSpreadableAcres(field);


            // Set the crop year for this run
            // Do not use the field's crop year, since that could be for an older crop year.
            var cropYear = Utility.Parsers.Data.getCropYear(DateTime.Now);

            // Create the FieldSpreadableAcres for this crop year, if they do not already exist
            var records = CreateFieldSpreadableAcres(WPDES, field, cropYear);


            // records holds only the records created in this call, so an existing set yields 0.
            cnt = cnt + records.Count;

            // Save the records
            Data.SaveToDatabase(typeof(FieldSpreadableAcres));

            // Built only after creation and save; any code that is still missing is added by the
            // dictionary builder with its default acres.
            var fieldSpreadableAcres = getFieldSpreadableAcresDictionary(field);

            UpdateNoManureAcres(field, fieldSpreadableAcres);

            return cnt;
        }

        /// <summary>
        /// Re-derives acres on each field's nutrient, fertilizer and lime applications fetched with
        /// the bounds 2018 and 3000, counting changes, then saves everything once. Each kind runs
        /// in its own try block, so an exception in one kind is logged and the other kinds for that
        /// field and later fields still run.
        /// </summary>
        public int UpdateApplicationSpreadableAcres(List<Fields> fields)
        {
            var ThisMethod = "DAL::UpdateData UpdateApplicationSpreadableAcres";
            var cnt = 0;

            foreach (var field in fields)
            {
                if (field != null)
                {
                    // Nutrients
                    try
                    {
                        // For nutrients, a change is counted when updateAppliedAcres returns a
                        // value that differs from AppliedAcres before the call.
                        var nutrientApps = GetData.Data.getNutrientApps(field.farmID, field.ID, 2018, 3000);
                        var deleleList = new List<NutrientApps>();
                        for (var ICount = 0; ICount < nutrientApps.Count; ICount++)
                        {
                            var app = nutrientApps[ICount];

                            // Applications of a field whose ID is empty are gathered for deletion
                            // instead of being updated; the deletion runs once after the loop.
                            if (field.ID.Equals(Guid.Empty))
                            {
                                deleleList.Add(app);
                            }
                            else
                            {
                                // Captured first because updateAppliedAcres rewrites AppliedAcres
                                // on the same object.
                                var AppliedAcres = app.AppliedAcres;
                                if (updateAppliedAcres(app, false) != AppliedAcres)
                                    cnt++;
                            }
                        }

                        RemoveData.Data.DeleteFromList(deleleList);
                    }
                    catch (Exception ex)
                    {
                        // Only the message is logged, tagged with the method name and the kind of
                        // application.
                        Logging.Syslog.Log.WriteEntry(ex.Message, ThisMethod + " nutrient apps",
                            Logging.Syslog.Log.Error);
                    }

                    // Called between the nutrient and fertilizer passes; its return value is not
                    // used here.
                    GetData.Data.getFarmedAcres(field);

                    // Fertilizer
                    try
                    {
                        var fertApps = GetData.Data.getFertilizerApps(field.farmID, field.ID, 2018, 3000);
                        var deleleList = new List<FertilizerApps>();
                        for (var ICount = 0; ICount < fertApps.Count; ICount++)
                        {
                            var app = fertApps[ICount];

                            if (field.ID.Equals(Guid.Empty))
                            {
                                deleleList.Add(app);
                            }
                            else
                            {
                                // For fertilizer, getDefaultSpreadableAcres takes the application
                                // by ref, and a true result counts as a change.
                                if (GetData.Data.getDefaultSpreadableAcres(field, ref app))
                                    cnt++;
                            }
                        }

                        RemoveData.Data.DeleteFromList(deleleList);
                    }
                    catch (Exception ex)
                    {
                        Logging.Syslog.Log.WriteEntry(ex.Message, ThisMethod + " fertilizer apps",
                            Logging.Syslog.Log.Error);
                    }

                    // Limes
                    try
                    {
                        // Lime follows the same steps as fertilizer: gather the applications of an
                        // empty-ID field for deletion, otherwise apply getDefaultSpreadableAcres.
                        var limeApps = GetData.Data.getLimeApps(field.farmID, field.ID, 2018, 3000);
                        var deleleList = new List<LimeApps>();
                        for (var ICount = 0; ICount < limeApps.Count; ICount++)
                        {
                            var app = limeApps[ICount];

                            if (field.ID.Equals(Guid.Empty))
                            {
                                deleleList.Add(app);
                            }
                            else
                            {
                                if (GetData.Data.getDefaultSpreadableAcres(field, ref app))
                                    cnt++;
                            }
                        }
                        RemoveData.Data.DeleteFromList(deleleList);
                    }
                    catch (Exception ex)
                    {
                        Logging.Syslog.Log.WriteEntry(ex.Message, ThisMethod + " lime apps",
                            Logging.Syslog.Log.Error);
                    }
                }
            }

            // One save writes the edits to all three kinds, and it runs even when cnt is 0.
            Data.SaveToDatabase(false);
            return cnt;
        }

        /// <summary>
        /// Builds a SeasonCode-to-record map for one field. Code 9 is a new record holding field
        /// acres less restricted acres. Codes 10, 12, 20, 21, 18, 14, 13, 17, 16 and 19 come from
        /// getSpreadableAcres when present; otherwise a new record for the current crop year is
        /// added with a default. Codes 10 and 12 default to field.Acres; codes 20, 14 and 17
        /// default to 0; codes 21, 18, 13, 16 and 19 copy code 12's acres, so code 12 must be
        /// resolved before them.
        /// </summary>
        private Dictionary<int, FieldSpreadableAcres> getFieldSpreadableAcresDictionary(Fields field)
        {
            var records = new Dictionary<int, FieldSpreadableAcres>();
            {
                double restrictedAcres = 0;
                // Only map restrictions with RestrictionCode 82 reduce the acres.
                var restrictions = GetData.Data.getMapRestrictions(field.ID, "").FindAll(f => f.RestrictionCode.Equals(82));

                foreach (var restriction in restrictions)
                {
                    restrictedAcres += restriction.Acres;

                }

                // Example: a 40-acre field with restrictions of 12.34 and 5 acres gives 40 - 17.34
                // = 22.66, which rounds away from zero to 22.7; restrictions totalling more than
                // 40 clamp the value to 0.
                restrictedAcres = field.Acres - restrictedAcres;

                if (restrictedAcres < 0)
                    restrictedAcres = 0;

                restrictedAcres = Math.Min(field.Acres, restrictedAcres);
                restrictedAcres = Math.Round(restrictedAcres, 1, MidpointRounding.AwayFromZero);

                // If field.Acres is negative, the Math.Min above pulls the value below zero again,
                // and this second clamp brings it back to 0.
                if (restrictedAcres < 0)
                    restrictedAcres = 0;

                // Code 9 is never passed to AddToList and carries no farm, field or crop year, so
                // it exists only in the returned dictionary.
                var noManure = new FieldSpreadableAcres { Acres = restrictedAcres, SeasonCode = 9 };
                records.Add(9, noManure);
            }

            // Existing records for the field, searched below by code.
            var records2 = GetData.Data.getSpreadableAcres(field);
            // New records here take their year from DateTimeUtil.getCropYear(), while
            // UpdateFieldSpreadableAcres uses Parsers.Data.getCropYear(DateTime.Now).
            var cropYear = Utility.DateTimeUtil.getCropYear();

            // Corn 
            var key = 10;
            // Find returns the first record with the code, so if there are duplicates only that
            // one is placed in the map.
            var corn = records2.Find(f => f.SeasonCode.Equals(key));
            if (corn == null)
            {
                corn = new FieldSpreadableAcres { farmID = field.farmID, fieldID = field.ID, cropYear = cropYear, Acres = field.Acres, SeasonCode = key };
                AddToList(corn, false);
            }
            records.Add(key, corn);

            // Fall small grains 
            key = 12;
            // Resolved before the codes that copy its acres.
            var fallSmallGrains = records2.Find(f => f.SeasonCode.Equals(key));
            if (fallSmallGrains == null)
            {
                fallSmallGrains = new FieldSpreadableAcres { farmID = field.farmID, fieldID = field.ID, cropYear = cropYear, Acres = field.Acres, SeasonCode = key };
                AddToList(fallSmallGrains, false);
            }
            records.Add(key, fallSmallGrains);

            // Hay 
            key = 20;
            var hay = records2.Find(f => f.SeasonCode.Equals(key));
            if (hay == null)
            {
                // Unlike codes 10 and 12, a missing code 20 starts at 0 acres.
                hay = new FieldSpreadableAcres { farmID = field.farmID, fieldID = field.ID, cropYear = cropYear, Acres = 0, SeasonCode = key };
                AddToList(hay, false);
            }
            records.Add(key, hay);

            key = 21;
            var alfalfaSD = records2.Find(f => f.SeasonCode.Equals(key));
            if (alfalfaSD == null)
            {
                // Copies code 12's acres, which by now is either its stored value or field.Acres.
                alfalfaSD = new FieldSpreadableAcres { farmID = field.farmID, fieldID = field.ID, cropYear = cropYear, Acres = fallSmallGrains.Acres, SeasonCode = key };
                AddToList(alfalfaSD, false);
            }
            records.Add(key, alfalfaSD);

            // First cut haylage
            key = 18;
            var firstCutHaylage = records2.Find(f => f.SeasonCode.Equals(key));
            if (firstCutHaylage == null)
            {
                firstCutHaylage = new FieldSpreadableAcres { farmID = field.farmID, fieldID = field.ID, cropYear = cropYear, Acres = fallSmallGrains.Acres, SeasonCode = key };
                AddToList(firstCutHaylage, false);
            }
            records.Add(key, firstCutHaylage);

            // Perennial Pasture
            key = 14;
            var pp = records2.Find(f => f.SeasonCode.Equals(key));
            if (pp == null)
            {
                // Codes 14 and 17 also start at 0, matching code 20.
                pp = new FieldSpreadableAcres { farmID = field.farmID, fieldID = field.ID, cropYear = cropYear, Acres = 0, SeasonCode = key };
                AddToList(pp, false);
            }
            records.Add(key, pp);

            key = 13;
            var ppSD = records2.Find(f => f.SeasonCode.Equals(key));
            if (ppSD == null)
            {
                ppSD = new FieldSpreadableAcres { farmID = field.farmID, fieldID = field.ID, cropYear = cropYear, Acres = fallSmallGrains.Acres, SeasonCode = key };
                AddToList(ppSD, false);
            }
            records.Add(key, ppSD);

            key = 17;
            var sgp = records2.Find(f => f.SeasonCode.Equals(key));
            if (sgp == null)
            {
                sgp = new FieldSpreadableAcres { farmID = field.farmID, fieldID = field.ID, cropYear = cropYear, Acres = 0, SeasonCode = key };
                AddToList(sgp, false);
            }
            records.Add(key, sgp);

            key = 16;
            var sgs = records2.Find(f => f.SeasonCode.Equals(key));
            if (sgs == null)
            {
                sgs = new FieldSpreadableAcres { farmID = field.farmID, fieldID = field.ID, cropYear = cropYear, Acres = fallSmallGrains.Acres, SeasonCode = key };
                AddToList(sgs, false);
            }
            records.Add(key, sgs);

            key = 19;
            var scab = records2.Find(f => f.SeasonCode.Equals(key));
            if (scab == null)
            {
                scab = new FieldSpreadableAcres { farmID = field.farmID, fieldID = field.ID, cropYear = cropYear, Acres = fallSmallGrains.Acres, SeasonCode = key };
                AddToList(scab, false);
            }
            records.Add(key, scab);

            // One save covers every record added above; each code is added to the dictionary once,
            // so Dictionary.Add does not meet a duplicate key.
            DataAccess.Data.Save(typeof(FieldSpreadableAcres), false);
            return records;
        }

        /// <summary>
        /// Ensures codes 10 and 12 exist in records, then adjusts every other code except 9 against
        /// code 12. Missing 13, 16, 18, 19 and 21 are created at code 12's acres and code 11 at
        /// code 10's; other null entries are skipped. Unlocked records are clamped to 0 through
        /// code 12's acres. For 21, 13 and 16 the partner code 20, 14 or 17 is read, and a record
        /// is raised to code 12 minus the partner when the pair falls short by more than 0.1.
        /// Returns true when code 12 or another record was created or a record is dirty.
        /// </summary>
        public bool UpdateNoManureAcres(Fields field, Dictionary<int, FieldSpreadableAcres> records)
        {
            var changed = false;

            double hayAcres;
            double tmpAcres;

            // This value may be set before the records are created, so we'll cheat a bit
            var maxacres = -1.0;
            var key = 9;

            // We'll cache this, if it exists
            if (records.ContainsKey(key) && records[key] != null)
            {
                maxacres = records[key].Acres;
            }

            // Need to get corn first 
            var corn = new FieldSpreadableAcres();
            key = 10;

            try
            {
                // A missing or null code 10 is built from the field's acres and added to both the
                // list and the dictionary.
                if (!records.ContainsKey(key) || records[key] == null)
                {
                    corn.Acres = field.Acres;
                    corn.cropYear = Utility.DateTimeUtil.getCropYear();
                    corn.farmID = field.farmID;
                    corn.fieldID = field.ID;
                    corn.SeasonCode = key;
                    AddToList(corn, true);
                    records.Add(key, corn);
                }

                // If anything in the try throws, corn is still the new object, which the catch
                // fills from the field and adds to the list, so corn.Acres always has a value
                // below.
                corn = records[key];
            }
            catch (Exception ex)
            {
                Logging.Syslog.Log.WriteEntry(ex.Message, "DAL::UpdateData UpdateNoManureAcres()", Logging.Syslog.Log.Error);
                corn.Acres = field.Acres;
                corn.cropYear = Utility.DateTimeUtil.getCropYear();
                corn.farmID = field.farmID;
                corn.fieldID = field.ID;
                corn.SeasonCode = key;
                AddToList(corn, true);
            }

            // This can override the max acres, so let's cache it.
            if (maxacres < 0)
                maxacres = corn.Acres;

            // Need to get fall small grains next
            var fallSmallGrains = new FieldSpreadableAcres();
            // Code 12 is the upper bound for every other code, so it must be resolved before the
            // loop.
            key = 12;

            try
            {
                if (!records.ContainsKey(key) || records[key] == null)
                {
                    fallSmallGrains.Acres = field.Acres;
                    fallSmallGrains.cropYear = Utility.DateTimeUtil.getCropYear();
                    fallSmallGrains.farmID = field.farmID;
                    fallSmallGrains.fieldID = field.ID;
                    fallSmallGrains.SeasonCode = 12;
                    AddToList(fallSmallGrains, true);
                    // Indexer assignment also replaces a key that is present with a null value,
                    // where Add would throw.
                    records[12] = fallSmallGrains;
                    changed = true;
                }

                // From here on fallSmallGrains is the dictionary's own object, so its Acres and
                // IsLocked are the ones compared below.
                fallSmallGrains = records[key];
            }
            catch (Exception ex)
            {
                // On failure a new code 12 built from the field's acres is used and added to the
                // list.
                Logging.Syslog.Log.WriteEntry(ex.Message, "DAL::UpdateData UpdateNoManureAcres()", Logging.Syslog.Log.Error);
                fallSmallGrains.Acres = field.Acres;
                fallSmallGrains.cropYear = Utility.DateTimeUtil.getCropYear();
                fallSmallGrains.farmID = field.farmID;
                fallSmallGrains.fieldID = field.ID;
                fallSmallGrains.SeasonCode = 12;
                AddToList(fallSmallGrains, true);
                changed = true;
            }

            // Let's get the rest
            foreach (var s in records.Keys)
            {
                // Codes 9, 10 and 12 are not adjusted here; 9 stays as built, and 10 and 12 are
                // the reference values.
                if (!s.Equals(9) && !s.Equals(10) && !s.Equals(12))
                {
                    FieldSpreadableAcres record;

                    if (records[s] == null)
                    {
                        // Only codes with a default get a new record; for any other code the
                        // switch below continues without adding it.
                        record = new FieldSpreadableAcres();
                        record.farmID = field.farmID;
                        record.fieldID = field.ID;
                        record.SeasonCode = s;
                        record.Acres = 0;
                        // The new record takes code 12's crop year, not the current one.
                        record.cropYear = fallSmallGrains.cropYear;

                        switch (s)
                        {
                            case 9:
                            case 10:
                                continue;

                            case 13:
                            case 16:
                            case 18:
                            case 19:
                            case 21:
                                // Example: with code 12 at 40 acres, a missing code 21 starts at
                                // 40 before the clamping below.
                                record.Acres = fallSmallGrains.Acres;
                                break;

                            case 11:
                                record.Acres = corn.Acres;
                                break;
                            default:
                                continue;
                        }

                        AddToList(record, true);
                        records[s] = record;
                        changed = true;
                    }

                    // Reads the record back from the dictionary, whether it existed or was just
                    // created.
                    record = records[s];

                    // If either code 12 or this record is locked, the record keeps its acres and
                    // does not affect the changed flag.
                    if (!fallSmallGrains.IsLocked && !record.IsLocked)
                    {
                        // Example: code 12 at 40, code 21 at 45 and code 20 at 10. Code 21 is
                        // clamped to 40, and 40 - (40 + 10) = -10 is not above 0.1, so it stays at
                        // 40. With code 21 at 25, 40 - 35 = 5 exceeds 0.1, so it becomes 40 - 10 =
                        // 30.
                        record.Acres = Math.Max(record.Acres, 0);
                        record.Acres = Math.Min(record.Acres, fallSmallGrains.Acres);
                        hayAcres = -1;

                        // Partner codes are read with the indexer, so a dictionary lacking 20, 14
                        // or 17 throws KeyNotFoundException; the dictionary from
                        // getFieldSpreadableAcresDictionary contains all three.
                        switch (s)
                        {
                            // From this type
                            case 21:
                                // To this type
                                hayAcres = records[20].Acres;
                                break;

                            case 13:
                                hayAcres = records[14].Acres;
                                break;

                            case 16:
                                hayAcres = records[17].Acres;
                                break;

                            case 18:
                                tmpAcres = records[18].Acres;
                                record.Acres = Math.Min(record.Acres, tmpAcres);
                                break;

                            case 19:
                                tmpAcres = records[19].Acres;
                                record.Acres = Math.Min(record.Acres, tmpAcres);
                                break;
                        }

                        // Only a shortfall of more than 0.1 acre, after rounding to one decimal,
                        // moves the record; a pair that covers or exceeds code 12 keeps its
                        // clamped value.
                        if (hayAcres >= 0 && Math.Round((fallSmallGrains.Acres - (record.Acres + hayAcres)), 1, MidpointRounding.AwayFromZero) > 0.1)
                        {
                            if (!fallSmallGrains.Acres.Equals(record.Acres + hayAcres))
                            {
                                // The partner's acres are not changed; only this record is raised.
                                record.Acres = fallSmallGrains.Acres - hayAcres;
                            }
                        }

                        // changed builds up across the loop, so one dirty record makes the result
                        // true.
                        changed |= record.IsDirty;
                    }
                }
            }

            return changed;
        }

        /// <summary>
        /// Builds the code dictionary for the field and runs the dictionary overload of
        /// UpdateNoManureAcres on it. Any exception from that overload is logged as a warning and
        /// the method returns false.
        /// </summary>
        public bool UpdateNoManureAcres(Fields field, bool save)
        {

            var farm = GetData.Data.getCurrentFarm();
            var isCafo = farm.IsCafo;

            var ThisMethod = "DAL::UpdateData UpdateNoManureAcres(" + field.Name + ")";

            // Set the crop year for this run
            // Do not use the field's crop year, since that could be for an older crop year.
            var cropYear = Utility.Parsers.Data.getCropYear(DateTime.Now);

            var changed = false;

            // The dictionary builder saves FieldSpreadableAcres itself, so records it adds are
            // stored whether or not the adjustment below succeeds.
            var records = getFieldSpreadableAcresDictionary(field);

            if (save)
            {

                try
                {
                    // Both values of save run this same call with the same warning-level logging.
                    changed = UpdateNoManureAcres(field, records);
                }
                catch (Exception ex)
                {
                    Logging.Syslog.Log.WriteEntry(ex.Message, ThisMethod, Logging.Syslog.Log.Warning);

                }
            }
            else
            {
                try
                {
                    changed = UpdateNoManureAcres(field, records);
                }
                catch (Exception ex)
                {
                    Logging.Syslog.Log.WriteEntry(ex.Message, ThisMethod, Logging.Syslog.Log.Warning);

                }
            }

            return changed;
        }



        /// <summary>
        ///  This can be called directly to update the applied acres (AKA rate is king, don't touch it!)
        /// </summary>
        /// <param name="app"></param>
        /// <param name="save"></param>
        /// <returns></returns>
        public double updateAppliedAcres(NutrientApps app, bool save)
        {
            // Recomputes a nutrient application's AppliedAcres, TotalApplied, Rate and
            // PercentOfField from the field's farmed acres and the application's spreadable acres,
            // and returns AppliedAcres. The application is returned unchanged when its field has
            // an empty ID.
            var theField = GetData.Data.getFieldByID(app.farmID, app.fieldID);
            if (theField.ID.Equals(Guid.Empty))
            {
                return app.AppliedAcres;
            }

            // Values below 0.001 acre are snapped to 0.
            if (app.AppliedAcres < 0.001)
                app.AppliedAcres = 0;

            var farmedAcres = GetData.Data.getFarmedAcres(theField);

            // Spreadable acres come from the application itself, not from the field.
            var spreadableAcres = GetData.Data.getSpreadableAcres(app);

            // WQA changes
            if (GetData.Data.isPracticeC_Valid(app))
            {
                // When practice C is valid, spreadable acres are halved and AppliedAcres is only
                // capped at that value. For example, 30 spreadable acres cap a 20-acre application
                // at 15. The rate is then re-derived, and the farmed-acre logic below is skipped.
                spreadableAcres = spreadableAcres * 0.5;
                app.AppliedAcres = Math.Min(app.AppliedAcres, spreadableAcres);
                GetData.Data.getRate(ref app);
                return app.AppliedAcres;
            }


            // getRate runs before the branches, so the values below start from the rate it sets.
            GetData.Data.getRate(ref app);
            var ratio = 1.0;

            // The two branches differ only when farmed acres are zero or less: with save the
            // default lookup gets null, without save it gets the field.
            if (save)
            {

                // With no farmed acres, an estimated application has its total and percent zeroed,
                // so Rate becomes AppliedRate * 0 = 0; an actual application keeps its values.
                if (farmedAcres <= 0)
                {
                    if (!app.IsActual)
                    {
                        app.TotalApplied = 0;
                        app.PercentOfField = 0;
                        app.Rate = app.AppliedRate * (app.PercentOfField / 100);
                    }
                    GetData.Data.getDefaultSpreadableAcres(null, ref app);
                    return app.AppliedAcres;
                }

                // Actual applications keep their AppliedAcres and the other values follow. For
                // example, 10 acres at rate 5 on a 40-acre field give TotalApplied 50, ratio 0.25,
                // Rate 1.25 and PercentOfField 25.
                if (app.IsActual)
                {
                    app.TotalApplied = app.AppliedAcres * app.AppliedRate;
                    ratio = app.AppliedAcres / farmedAcres;
                    app.Rate = app.AppliedRate * ratio;
                    app.PercentOfField = ratio * 100;
                    GetData.Data.getDefaultSpreadableAcres(null, ref app);
                    return app.AppliedAcres;
                }

                // Estimated applications cover all spreadable acres. For example, 30 of 40 farmed
                // acres at rate 5 give TotalApplied 150, Rate 3.75 and 75 percent.
                app.AppliedAcres = spreadableAcres;
                app.TotalApplied = app.AppliedAcres * app.AppliedRate;
                ratio = spreadableAcres / farmedAcres;
                app.Rate = app.AppliedRate * ratio;
                app.PercentOfField = ratio * 100;
                GetData.Data.getDefaultSpreadableAcres(null, ref app);
            }
            else
            {

                // Same steps as the save branch, except that this default lookup is given the
                // field.
                if (farmedAcres <= 0)
                {
                    if (!app.IsActual)
                    {
                        app.TotalApplied = 0;
                        app.PercentOfField = 0;
                        app.Rate = app.AppliedRate * (app.PercentOfField / 100);
                    }
                    GetData.Data.getDefaultSpreadableAcres(theField, ref app);
                    return app.AppliedAcres;
                }

                if (app.IsActual)
                {
                    app.TotalApplied = app.AppliedAcres * app.AppliedRate;
                    ratio = app.AppliedAcres / farmedAcres;
                    app.Rate = app.AppliedRate * ratio;
                    app.PercentOfField = ratio * 100;
                    GetData.Data.getDefaultSpreadableAcres(null, ref app);
                    return app.AppliedAcres;
                }

                app.AppliedAcres = spreadableAcres;
                app.TotalApplied = app.AppliedAcres * app.AppliedRate;
                ratio = spreadableAcres / farmedAcres;
                app.Rate = app.AppliedRate * ratio;
                app.PercentOfField = ratio * 100;
                GetData.Data.getDefaultSpreadableAcres(null, ref app);
            }

            return app.AppliedAcres;

        }
        /// <summary>
        /// This can be called directly to update the applied acres (AKA rate is king, don't touch it!)
        /// </summary>
        /// <param name="field"></param>
        /// <param name="save"></param>
        public void updateAppliedAcres(Fields field, bool save)
        {
            // Runs the nutrient-application update for every application that getNutrientApps
            // returns with the bounds 2018 and 2099, always passing save as false; the save flag
            // here only decides whether NutrientApps are written afterwards.
            var nutrientApps = GetData.Data.getNutrientApps(field.farmID, field.ID, 2018, 2099);

            if (save)
            {
                foreach (var nutrientApp in nutrientApps)
                {
                    updateAppliedAcres(nutrientApp, false);
                }

                // One save for all of the field's nutrient applications.
                Data.SaveToDatabase(typeof(NutrientApps));
            }
            else
            {
                foreach (var nutrientApp in nutrientApps)
                {
                    updateAppliedAcres(nutrientApp, false);
                }
            }
        }
        #endregion

        #region Imports
        /// <summary>
        /// Merges imported FieldSpreadableAcres into existing records and returns how many records
        /// were added or changed. sameCount counts records whose acres already matched, and
        /// fieldCount counts distinct field names seen. Only codes 10 through 21 are taken,
        /// excluding 15. Each imported record either updates the matching record's acres or is
        /// itself added to the list, and one save follows the loop.
        /// </summary>
        public int ImportFieldSpreadableAcres(bool WPDES, List<FieldSpreadableAcres> records, out int sameCount, out int fieldCount)
        {
            var cnt = 0;
            sameCount = 0;
            fieldCount = 0;
            var fields = new List<string>();

            foreach (var record in records)
            {
                // Codes outside 10 through 21 are skipped without being counted anywhere.
                if (record.SeasonCode >= 10 && record.SeasonCode <= 21)
                {
                    if (record.SeasonCode.Equals(15))
                        continue;

                    var theField = GetData.Data.getFieldByID(record.farmID, record.fieldID);
                    // The existing record for this field and code, or null when there is none.
                    var fsas = GetData.Data.getFieldAcres(theField, record.SeasonCode);

                    FieldSpreadableAcres otherACres = null;
                    int season;

                    // This bit of code is to protect against the possibility that some year a case occurs where only one was used.
                    // It shouldn't happen, but we're just being careful.
                    if (WPDES)
                    {
                        switch (record.SeasonCode)
                        {
                            case 13:
                                season = 21;
                                otherACres = GetData.Data.getFieldAcres(theField, season);
                                if (otherACres == null)
                                {
                                    // A missing partner is created as a copy of the imported
                                    // record with a new ID and the partner code. An existing
                                    // partner at exactly 0 acres takes the imported acres when
                                    // they are positive; any other partner is left alone. Each of
                                    // these counts toward cnt.
                                    otherACres = new FieldSpreadableAcres();
                                    SnapPlus.Utility.Classes.CopyTo(record, otherACres);
                                    otherACres.ID = Guid.NewGuid();
                                    otherACres.SeasonCode = season;
                                    AddToList(otherACres, false);
                                    cnt++;
                                }
                                else if (otherACres.Acres.Equals(0) && record.Acres > 0)
                                {
                                    otherACres.Acres = record.Acres;
                                    cnt++;
                                }
                                break;

                            case 14:
                                season = 20;
                                otherACres = GetData.Data.getFieldAcres(theField, season);
                                if (otherACres == null)
                                {
                                    otherACres = new FieldSpreadableAcres();
                                    SnapPlus.Utility.Classes.CopyTo(record, otherACres);
                                    otherACres.ID = Guid.NewGuid();
                                    otherACres.SeasonCode = season;
                                    AddToList(otherACres, false);
                                    cnt++;
                                }
                                else if (otherACres.Acres.Equals(0) && record.Acres > 0)
                                {
                                    otherACres.Acres = record.Acres;
                                    cnt++;
                                }
                                break;

                            case 19:
                                season = 18;
                                otherACres = GetData.Data.getFieldAcres(theField, season);
                                if (otherACres == null)
                                {
                                    otherACres = new FieldSpreadableAcres();
                                    SnapPlus.Utility.Classes.CopyTo(record, otherACres);
                                    otherACres.ID = Guid.NewGuid();
                                    otherACres.SeasonCode = season;
                                    AddToList(otherACres, false);
                                    cnt++;
                                }
                                else if (otherACres.Acres.Equals(0) && record.Acres > 0)
                                {
                                    otherACres.Acres = record.Acres;
                                    cnt++;
                                }
                                break;
                        }
                    }
                    else
                    {
                        switch (record.SeasonCode)
                        {
                            case 21:
                                season = 13;
                                otherACres = GetData.Data.getFieldAcres(theField, season);
                                if (otherACres == null)
                                {
                                    otherACres = new FieldSpreadableAcres();
                                    SnapPlus.Utility.Classes.CopyTo(record, otherACres);
                                    otherACres.ID = Guid.NewGuid();
                                    otherACres.SeasonCode = season;
                                    AddToList(otherACres, false);
                                    cnt++;
                                }
                                else if (otherACres.Acres.Equals(0) && record.Acres > 0)
                                {
                                    otherACres.Acres = record.Acres;
                                    cnt++;
                                }

                                season = 16;
                                otherACres = GetData.Data.getFieldAcres(theField, season);
                                if (otherACres == null)
                                {
                                    otherACres = new FieldSpreadableAcres();
                                    SnapPlus.Utility.Classes.CopyTo(record, otherACres);
                                    otherACres.ID = Guid.NewGuid();
                                    otherACres.SeasonCode = season;
                                    AddToList(otherACres, false);
                                    cnt++;
                                }
                                else if (otherACres.Acres.Equals(0) && record.Acres > 0)
                                {
                                    otherACres.Acres = record.Acres;
                                    cnt++;
                                }

                                break;

                            case 20:
                                season = 14;
                                otherACres = GetData.Data.getFieldAcres(theField, season);
                                if (otherACres == null)
                                {
                                    otherACres = new FieldSpreadableAcres();
                                    SnapPlus.Utility.Classes.CopyTo(record, otherACres);
                                    otherACres.ID = Guid.NewGuid();
                                    otherACres.SeasonCode = season;
                                    AddToList(otherACres, false);
                                    cnt++;
                                }
                                else if (otherACres.Acres.Equals(0) && record.Acres > 0)
                                {
                                    otherACres.Acres = record.Acres;
                                    cnt++;
                                }

                                season = 17;
                                otherACres = GetData.Data.getFieldAcres(theField, season);
                                if (otherACres == null)
                                {
                                    otherACres = new FieldSpreadableAcres();
                                    SnapPlus.Utility.Classes.CopyTo(record, otherACres);
                                    otherACres.ID = Guid.NewGuid();
                                    otherACres.SeasonCode = season;
                                    AddToList(otherACres, false);
                                    cnt++;
                                }
                                else if (otherACres.Acres.Equals(0) && record.Acres > 0)
                                {
                                    otherACres.Acres = record.Acres;
                                    cnt++;
                                }
                                break;

                            case 18:
                                season = 19;
                                otherACres = GetData.Data.getFieldAcres(theField, season);
                                if (otherACres == null)
                                {
                                    otherACres = new FieldSpreadableAcres();
                                    SnapPlus.Utility.Classes.CopyTo(record, otherACres);
                                    otherACres.ID = Guid.NewGuid();
                                    otherACres.SeasonCode = season;
                                    AddToList(otherACres, false);
                                    cnt++;
                                }
                                else if (otherACres.Acres.Equals(0) && record.Acres > 0)
                                {
                                    otherACres.Acres = record.Acres;
                                    cnt++;
                                }
                                break;
                        }
                    }




                    // Distinct fields are counted by name, so two fields that share a name count
                    // once.
                    if (fields.FindIndex(f => f.Equals(theField.Name)) < 0)
                        fields.Add(theField.Name);

                    // A record with no existing match is added as given, keeping its own ID.
                    if (fsas == null)
                    {
                        AddToList(record, false);
                        cnt = cnt + 1;
                    }
                    else
                    {
                        // Only a difference in Acres counts as a change; every other field of the
                        // imported record is ignored when a match exists.
                        if (!fsas.Acres.Equals(record.Acres))
                        {
                            cnt = cnt + 1;
                        }
                        else
                        {
                            sameCount++;
                        }
                        // Acres is copied in both cases, which is a no-op when the values already
                        // matched.
                        fsas.Acres = record.Acres;

                    }

                }


            }

            // One save covers the added records, the new partners and the updated acres.
            DataAccess.Data.Save(false);

            // Set only after the loop, so it stays 0 if the loop throws.
            fieldCount = fields.Count;

            return cnt;
        }

        #endregion


    }



}

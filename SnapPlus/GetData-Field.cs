/*
 * Field, field-plan, field-problem and GDD-override lookups that filter the in-memory lists held
 * by DataAccess.Data (FieldsList, FieldPlansList, FieldProblemsList, GDDOverrideList and the group
 * and subfarm lists). Many methods first return an empty result when isDatabaseActive() is false,
 * normalise the farm id through getFarmID, then filter and sort by AlphaNumericName. The GDD
 * lookups start from a farm-level override and let a group or subfarm override replace it. Some
 * getters change data: getFieldPlans can repair IDs, delete plans or reset negative InvalidModel
 * values to 31 and save. The mask methods rebuild restriction masks from the keys found set and
 * log the differences.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Caching;
using SnapPlus.Abstract;
using SnapPlus.DejaDAL;
using static SnapPlus.Logging.Syslog;
using SnapPlus.Utility;

namespace SnapPlus
{
    public partial class GetData : AbstractSnapPlus
    {
        /// <summary>
        /// GDD Override support found in GetData-Field.cs file
        /// </summary>
        /// <param name="field"></param>
        /// <returns></returns>
        public int getGDDOverrideByField(Fields field)
        {
            // Starts at 0, which is what callers get when no override applies.
            int gdd = 0;
            // Only fields whose County appears in AllTransitionCountyNames get an override.
            // IndexOf uses string equality, so the county must match exactly, including case.
            if (Lists.Data.AllTransitionCountyNames.IndexOf(field.County) < 0)
            {
                return gdd; // no GDD override for anything other than TransitionCounty
            }

            // The base value is the override whose sourceID equals the normalised farm GUID. If
            // there is none, gdd stays 0 unless a group or subfarm override matches below.
            Guid fGUID = getFarmID(field.farmID);
            GDDOverride fieldGDD = DataAccess.Data.GDDOverrideList.Find((f) =>
            {
                return f.sourceID.Equals(fGUID);
            });
            if (fieldGDD != null)
            {
                gdd = fieldGDD.Override;
            }

            // Group and subfarm overrides replace the farm-level value, and the first match with a
            // nonzero value ends the search.
            bool matched = false;
            foreach (GDDOverride GDD in DataAccess.Data.GDDOverrideList)
            {
                // Reference comparison that skips the farm-level entry already applied above.
                if (GDD != fieldGDD)
                {
                    // Any other entry keyed to the same farm GUID is skipped as well.
                    if (!GDD.sourceID.Equals(fGUID))
                    {
                        // The override counts as a group override for this field when a
                        // GroupFieldsXref row links the override's sourceID, as group, to this
                        // field's ID.
                        GroupFieldsXref gF = DataAccess.Data.GroupFieldsXrefList.Find((f) =>
                        { 
                            return f.groupID.Equals(GDD.sourceID) && f.fieldID.Equals(field.ID);
                        });

                        if (gF != null)
                        {
                            gdd = GDD.Override;
                            matched = true;
                        }
                        else
                        {
                            // Otherwise sourceID is tried as a subfarm ID, and the subfarm's name
                            // must equal the field's name exactly, case-sensitive.
                            SubFarmNames sF = DataAccess.Data.SubFarmNamesList.Find((f) =>
                            {
                                return f.ID.Equals(GDD.sourceID);
                            });
                            if (sF != null)
                            {
                                if (sF.Name.Equals(field.Name)) // name override works also
                                {
                                    gdd = GDD.Override;
                                    matched = true;
                                }
                            }
                        }

                        // A match whose Override is 0 does not stop the loop, so a later match can
                        // still overwrite it. Example: farm value 5, then a group match of 0 gives
                        // gdd 0 and the loop continues; a subfarm match of 7 then gives 7 and
                        // breaks.
                        if (matched && gdd != 0)
                        {
                            break;
                        }
                    }
                }
            }//end foreach

            // Returns 0 when nothing matched or the last matched value was 0.
            return gdd; //if unchanged return 0
        }

        public GDDOverride getGDDOverride(string subfarm, string group)
        {
            // The current farm's override is the default, and it may be null when the farm has
            // none.
            Guid farmID =  getFarmID();

            GDDOverride gDD = getGDDOverride(farmID);
            // The subfarm selection wins. The group is only considered when the subfarm is the
            // "Show all fields." entry. Both strings must be non-null because Equals is called on
            // them.
            if (!subfarm.Equals("Show all fields."))
            {
                SubFarmNames sF = Data.getSubFarmName(Guid.Empty, subfarm);
                //check this value directly despite null checking in getFile
                if (sF != null)
                {
                    // The sentinel IDs (empty, all-fields, default group) keep the farm-level
                    // override.
                    if( (!sF.ID.Equals(Guid.Empty))&&
                        (!sF.ID.Equals(Const.SUBFARMID_ALL_FIELDS))&&
                        (!sF.ID.Equals(Const.GROUP_DEFAULT_GUID))){
                        // Replaces the farm result even when this subfarm has no entry, in which
                        // case null is returned.
                        gDD = getGDDOverride(sF.ID);
                    }
                }
            }
            else if (!group.Equals("Show all fields."))
            {
                GroupNames gN = Data.getGroupName(Guid.Empty, group);
                //check this value directly despite null checking in getFile
                if (gN != null)
                {
                    // Same as for subfarms: the default group keeps the farm override, and any
                    // other group's lookup replaces it.
                    if(!gN.ID.Equals(Const.GROUP_DEFAULT_GUID)){
                        gDD = getGDDOverride(gN.ID);
                    }
                }
            }
            return gDD;
        }

        /// <summary>
        /// True when any override entry has a negative Override value.
        /// </summary>
        public bool HasFieldGDDOverride()
        {
            return DataAccess.Data.GDDOverrideList.Exists((GDDOverride item) =>
            {
                return item.Override < 0;
            });
        }

        /// <summary>
        /// Returns the first entry whose sourceID matches, or null.
        /// </summary>
        public GDDOverride getGDDOverride(Guid souceID)
        {
            GDDOverride gdd = DataAccess.Data.GDDOverrideList.Find((f) =>
            {
                return f.sourceID.Equals(souceID);
            });
            return gdd;
        }

        public List<GDDOverride> getGDDOverrideList()
        {
            // A new list sorted by ascending Override. It holds the same entry objects, so edits
            // to them reach DataAccess.Data.
            return DataAccess.Data.GDDOverrideList.OrderBy((GDDOverride o) =>
            {
                return o.Override;
            }).ToList();
        }

        public List<Fields> getFieldsNotEmpty()
        {
            // Includes fields from every farm, excluding only records with an empty ID.
            return DataAccess.Data.FieldsList.FindAll((f) => { return !f.ID.Equals(Guid.Empty); }).OrderBy((Fields o) => o.AlphaNumericName).ToList();
        }

        public List<Fields> getFields(Guid farmID)
        {
            List<Fields> fields = new List<Fields>();
            // An inactive database yields an empty list, not null.
            if (!isDatabaseActive())
            {
                return fields;
            }

            farmID = getFarmID(farmID);

            fields = DataAccess.Data.FieldsList.FindAll((f) => { return f.farmID.Equals(farmID) && !f.ID.Equals(Guid.Empty); }).OrderBy((Fields o) => o.AlphaNumericName).ToList();
            return fields;
        }

        public List<Fields> getFields(Guid farmID, ArrayList names)
        {
            List<Fields> fields = new List<Fields>();
            if (!isDatabaseActive())
            {
                return fields;
            }

            farmID = getFarmID(farmID);

            List<string> theNames = new List<string>();
            // Each element must be a string, otherwise the foreach cast throws
            // InvalidCastException.
            foreach (string name in names)
            {
                theNames.Add(name);
            }

            fields = getFields(farmID, theNames);

            return fields;
        }

        public List<Fields> getFields(Guid farmID, List<string> names)
        {
            List<Fields> fields = new List<Fields>();
            if (!isDatabaseActive())
            {
                return fields;
            }

            farmID = getFarmID(farmID);

            // Keeps fields whose non-blank Name appears in names by exact, case-sensitive match;
            // records with an empty ID are excluded.
            fields = DataAccess.Data.FieldsList.FindAll((f) => { return !f.ID.Equals(Guid.Empty) && (!string.IsNullOrWhiteSpace(f.Name)) && (names.IndexOf(f.Name) >= 0); }).OrderBy((Fields o) => o.AlphaNumericName).ToList();

            return fields;
        }

        public List<Fields> getFields(Guid farmID, List<Guid> fieldIDs)
        {
            string method = "getFields";
            List<Fields> fields = new List<Fields>();
            if (!isDatabaseActive())
            {
                return fields;
            }

            farmID = getFarmID(farmID);
            try
            {
                // Only active fields of the farm whose ID is in fieldIDs are kept. If this throws,
                // the error is logged and the empty list created above is returned.
                fields = DataAccess.Data.FieldsList.FindAll((f) => { return f.farmID.Equals(farmID)  && f.IsActive && (fieldIDs.IndexOf(f.ID) >= 0); }).OrderBy((Fields o) => o.AlphaNumericName).ToList();
            }
            catch(Exception ex)
            {
                string message = ex.Message;
                // The log source is className joined with the method name.
                Log.WriteEntry(message, className + method, Log.Error);
            }
            return fields;
        }

        public List<Fields> getFieldsArtificalDrainage(int code)
        {
            List<Fields> fields = new List<Fields>();

            if (!isDatabaseActive())
            {
                return fields;
            }

            // Matches ArtificalDrainage against code across all farms.
            fields = DataAccess.Data.FieldsList.FindAll((Fields Item) => { return Item.ArtificalDrainage.Equals(code); }).OrderBy((Fields o) => o.AlphaNumericName).ToList();

            return fields;
        }

        public List<Fields> getFieldsInCounties(List<string> names)
        {
            List<Fields> fields = new List<Fields>();
            if (!isDatabaseActive())
            {
                return fields;
            }

            // Keeps fields whose County exactly equals one of the given names.
            fields = DataAccess.Data.FieldsList.FindAll((f) => { return names.FindIndex((o)=>{ return o.Equals(f.County);})>= 0; }).OrderBy((Fields o) => o.AlphaNumericName).ToList();

            return fields;
        }

        public Fields getFieldByID(Guid farmID, Guid fieldID)
        {
            farmID = getFarmID(farmID);

            // Placeholder with an empty ID, returned when no field matches or the lookup throws,
            // so this method does not return null. Callers detect "not found" by comparing ID with
            // Guid.Empty.
            Fields newFields = new Fields();
            newFields.ID = Guid.Empty;
            newFields.farmID = farmID;

            try
            {
                // Found by fieldID alone. The farmID only affects the placeholder.
                Fields Field = DataAccess.Data.FieldsList.Find(f => f.ID.Equals(fieldID));

                if (Field != null)
                {
                    newFields = Field;
                }
            }
            catch (Exception e)
            {
                Log.WriteEntry(e.Message, "GetData::getFieldByID()", Log.Error);
            }

            return newFields;
        }

        public Fields getField(Guid fieldID, string fieldName)
        {
            // The first field matching either the ID or the name (case-insensitive) wins; returns
            // null when neither matches.
            return DataAccess.Data.FieldsList.Find(f => f.ID.Equals(fieldID) || f.Name.Equals(fieldName, StringComparison.OrdinalIgnoreCase));
        }

        public Fields getFieldByName(Guid farmID, string theName)
        {
            Fields newFields = new Fields();
            newFields.ID = Guid.Empty;
            // The placeholder carries the farmID as passed in, set before getFarmID normalises it.
            newFields.farmID = farmID;

            farmID = getFarmID(farmID);
            try
            {
                // TrimIt works on theName by reference, and the lookup only runs when it returns
                // false.
                if (!Parsers.Data.TrimIt(ref theName))
                {
                    // Case-insensitive name match that skips empty-ID placeholder records.
                    Fields Field = DataAccess.Data.FieldsList.Find(Item => Item.Name.Equals(theName, StringComparison.OrdinalIgnoreCase) && Item.ID != Guid.Empty);
                    if (Field != null)
                    {
                        newFields = Field;
                    }
                }
            }
            catch (Exception e)
            {
                Log.WriteEntry(e.Message, "GetData::getFieldByName()", Log.Error);
            }

            return newFields;
        }

        public Fields getFieldByName(string theName)
        {
            // Unlike the two-argument overload, this returns null on no match and can return an
            // empty-ID record.
            return DataAccess.Data.FieldsList.Find((Item)=>{ return Item.Name.Equals(theName, StringComparison.OrdinalIgnoreCase); });
        }

        public Fields getFirstActiveField(Guid farmID)
        {
            if (!isDatabaseActive())
            {
                return null;
            }
            farmID = getFarmID(farmID);

            // Alphabetically first active field of the farm, or null when none is active.
            return DataAccess.Data.FieldsList.FindAll((f) => { return f.farmID.Equals(farmID) && !f.ID.Equals(Guid.Empty); }).OrderBy((Fields o) => o.AlphaNumericName).ToList().FirstOrDefault((f) =>
            {
                return f.IsActive;
            });
        }

        public List<FieldPlans> getInvalidFieldPlans()
        {
            // Any nonzero InvalidModel counts, negative values included.
            return DataAccess.Data.FieldPlansList.FindAll(f => f.InvalidModel != 0);
        }

        public FieldPlans getFieldPlans(Guid farmID, Guid fieldID)
        {
            farmID = getFarmID(farmID);

            // This placeholder is returned on the early exits, so callers get a non-null object.
            FieldPlans newFieldPlans = new FieldPlans();
            newFieldPlans.ID = Guid.Empty;
            newFieldPlans.farmID = farmID;
            if (!isDatabaseActive())
            {
                return newFieldPlans;
            }

            if (fieldID.Equals(Guid.Empty))
            {
                // An empty fieldID starts a repair pass over field IDs before the placeholder is
                // returned.
                UpdateData.Data.RepairFieldIDs("RepairFieldPlans");
                return newFieldPlans; //returning null here will crash the PLAN INPUT form.
            }

            newFieldPlans = DataAccess.Data.FieldPlansList.Find(f => f.fieldID.Equals(fieldID));

            Fields newFields = DataAccess.Data.FieldsList.Find(f => f.ID.Equals(fieldID));

            // A plan whose field no longer exists in FieldsList is deleted, and a placeholder with
            // an empty fieldID is returned instead.
            if (newFields == null || fieldID.Equals(Guid.Empty))
            {
                UpdateData.Data.DeleteFromDatabase(newFieldPlans, true);
                newFieldPlans = new FieldPlans();
                newFieldPlans.ID = Guid.Empty;
                newFieldPlans.farmID = farmID;
                newFieldPlans.fieldID = Guid.Empty;
                return newFieldPlans;
            }

            if (newFieldPlans == null)
            {
                // The field exists but has no plan. The placeholder carries the field's ID so the
                // caller can tie a new plan to it.
                Log.WriteEntry("Field: '" + newFields.Name + "' - field plan is NULL", "getFieldPlans()", Log.Warning);
                newFieldPlans = new FieldPlans();
                newFieldPlans.ID = Guid.Empty;
                newFieldPlans.farmID = farmID;
                newFieldPlans.fieldID = newFields.ID;
                return newFieldPlans;
            }
            else
            {
                // A negative InvalidModel is reset to 31 and saved, so reading a plan can write to
                // the database.
                if (newFieldPlans.InvalidModel < 0)
                {
                    Log.WriteEntry(newFields.Name + " - InvalidModel <0:" + newFieldPlans.InvalidModel.ToString(), "getFieldPlans()", Log.Info);
                    newFieldPlans.InvalidModel = 31;
                    DataAccess.Data.Save(false);
                }
            }

            return newFieldPlans;
        }

        public FieldPlans getFieldPlanIfActive(Guid farmID, Guid fieldID, int cropYear)
        {
            FieldPlans newFieldPlans;

            farmID = getFarmID(farmID);

            // A plan is active when StartYear <= cropYear < StartYear + RotationLength. Example:
            // StartYear 10 and RotationLength 4 cover years 10 to 13, so 14 finds nothing and null
            // is returned.
            newFieldPlans = DataAccess.Data.FieldPlansList.Find(f => f.farmID.Equals(farmID) &&
                                                               f.fieldID.Equals(fieldID) &&
                                                               f.StartYear <= cropYear &&
                                                               cropYear < ((f.StartYear) + (f.RotationLength)));

            return newFieldPlans;
        }

        public List<string> getFieldPlansInActive(int cropYear)
        {
            List<string> InActive = new List<string>();
            if (!isDatabaseActive())
            {
                return InActive;
            }

            // The complement of the active range: not started yet, or the last rotation year
            // (StartYear + RotationLength - 1) is before cropYear.
            List<FieldPlans> NotActive = DataAccess.Data.FieldPlansList.FindAll((f) => { return f.StartYear > cropYear || (f.StartYear + f.RotationLength) - 1 < cropYear; });

            List<Fields> fields = new List<Fields>();

            foreach(FieldPlans fp in NotActive)
            {
              // getFieldByID returns a placeholder rather than null, so the empty-ID check is what
              // filters out plans with no field.
              Fields field = getFieldByID(fp.farmID, fp.fieldID);

                if (field != null)
                {
                    if ((!field.ID.Equals(Guid.Empty)) && field.IsActive)
                    {
                        fields.Add(field);
                    }
                }
            }

            // Names are listed in AlphaNumericName order. A field with several inactive plans
            // appears once per plan.
            foreach (Fields field in fields.OrderBy((Fields o)=>o.AlphaNumericName).ToList())
            {
                InActive.Add(field.Name);
            }

            return InActive;
        }

        public List<FieldPlans> getFieldPlans(Guid farmID)
        {
            farmID = getFarmID(farmID);

            List<FieldPlans> newFieldPlans = DataAccess.Data.FieldPlansList.FindAll((FieldPlans f) => { return f.farmID.Equals(farmID); });
            // Negative InvalidModel values are reset to 31 on the shared plan objects, and Save
            // runs on every call even when nothing changed.
            newFieldPlans.FindAll(f => f.InvalidModel < 0).ForEach(o => o.InvalidModel = 31);
            DataAccess.Data.Save(false);
            return newFieldPlans;
        }

        public List<FieldPlans> getFieldPlans()
        {
            // Called for its side effect, since the result is discarded. The returned list holds
            // plans from every farm.
            Data.getCurrentFarm();
            List<FieldPlans> newFieldPlans = DataAccess.Data.FieldPlansList.ToList();
            return newFieldPlans;
        }

        public int get590Mask(FieldRestrictions restriction)
        {
            // Collects the keys found set in the current masks, then rebuilds the mask from only
            // those keys.
            List<int> maskKeys = new List<int>();

            if (SnapMath.isMaskKeySet(restriction.RestrictionMask590, 128))
            {
                maskKeys.Add(128);
            }
            if (SnapMath.isMaskKeySet(restriction.RestrictionMask590, 1))
            {
                maskKeys.Add(1);
            }
            if (SnapMath.isMaskKeySet(restriction.RestrictionMask590, 2))
            {
                maskKeys.Add(2);
            }
            if (SnapMath.isMaskKeySet(restriction.RestrictionMask590, 4))
            {
                maskKeys.Add(4);
            }
            if (SnapMath.isMaskKeySet(restriction.RestrictionMask590, 16))
            {
                maskKeys.Add(16);
            }
            if (SnapMath.isMaskKeySet(restriction.RestrictionMask590, 8))
            {
                maskKeys.Add(8);
            }
            if (SnapMath.isMaskKeySet(restriction.RestrictionMask590, 32))
            {
                maskKeys.Add(32);
            }
            if (SnapMath.isMaskKeySet(restriction.RestrictionMask590, 64))
            {
                maskKeys.Add(64);
            }
            // Key 1024 is read from RestrictionMaskConduits, not from RestrictionMask590.
            if (SnapMath.isMaskKeySet(restriction.RestrictionMaskConduits, 1024))
            {
                maskKeys.Add(1024);
            }

            string name = "RestrictionMask590";
            // Compares the stored RestrictionMask590 with the kept keys. Each reported difference
            // is joined with CRLF and logged at Info level when there is any.
            List<string> diffs = SnapMath.logMaskDifferences(restriction.RestrictionMask590, maskKeys, name);
            string detailed = "";
            foreach (string difference in diffs)
            {
                detailed += difference + "\r\n";
            }
            if (!string.IsNullOrWhiteSpace(detailed))
            {
                Log.WriteEntry(detailed, name, Log.Info);
            }
            // The result is built by SetMaskKeys from the collected keys only.
            return SnapMath.SetMaskKeys(maskKeys, true);
        }

        public int getCafoMask(FieldRestrictions restriction)
        {
            List<int> maskKeys = new List<int>();

            // Keys 1 and 2 come from the letters "R" and "W" in CafoNRestriction, case-sensitive,
            // and are only set when the matching soils flag is false.
            if (restriction.CafoNRestriction.Contains("R") && restriction.CafoRSoils == false)
            {
                maskKeys.Add(1);
            }
            if (restriction.CafoNRestriction.Contains("W") && restriction.CafoWSoils == false)
            {
                maskKeys.Add(2);
            }
            if (SnapMath.isMaskKeySet(restriction.RestrictionMaskCafo, 256))
            {
                maskKeys.Add(256);
            }
            // Key 512 is read from RestrictionMaskConduitsCafo, while keys 256 and 4 come from
            // RestrictionMaskCafo.
            if (SnapMath.isMaskKeySet(restriction.RestrictionMaskConduitsCafo, 512))
            {
                maskKeys.Add(512);
            }
            if (SnapMath.isMaskKeySet(restriction.RestrictionMaskCafo, 4))
            {
                maskKeys.Add(4);
            }

            string name = "RestrictionMaskCafo";

            List<string> diffs = SnapMath.logMaskDifferences(restriction.RestrictionMaskCafo, maskKeys, name);
            string detailed = "";
            foreach (string difference in diffs)
            {
                detailed += difference + "\r\n";
            }
            //more than 2 reports warnings in file, more extra verbosity set to info
            if (diffs.Count > 2 && !string.IsNullOrWhiteSpace(detailed))
            {
                Log.WriteEntry(detailed, name, Log.Info);
            }

            //Sets what it can and clears the others
            get590Mask(restriction);
            return SnapMath.SetMaskKeys(maskKeys, true);
        }

        public List<FieldProblems> getFieldProblemsByID(Guid ID)
        {
            List<FieldProblems> FProb = new List<FieldProblems>();
            if (DataAccess.Data.IsActive)
            {
                Guid farmID = getFarmID();
                // The sentinel IDs return every problem of the current farm, ordered by StartYear.
                if (ID.Equals(Guid.Empty) || ID.Equals(Const.GROUP_DEFAULT_GUID) || ID.Equals(Const.SUBFARMID_ALL_FIELDS))
                {
                    FProb = DataAccess.Data.FieldProblemsList.FindAll((FieldProblems f) => { return f.farmID.Equals(farmID); }).OrderBy((FieldProblems o) => o.StartYear).ToList();
                    return FProb;
                }

                // Both lookups run, and a subfarm with a non-empty ID takes precedence over a
                // group.
                GroupNames gN = getGroupName(farmID, ID);

                SubFarmNames sF = getSubFarmName(farmID, ID);

                List<Fields> fields = new List<Fields>();

                if (sF != null && !sF.ID.Equals(Guid.Empty))
                {
                    fields = getAllFieldsInSubFarm(farmID, sF.Name);
                }
                else if (gN != null)
                {
                    if (!gN.ID.Equals(Guid.Empty))
                    {
                        fields = getAllFieldsInGroup(farmID, gN.ID);
                    }
                }

                // Problems are appended field by field. Each field's block is ordered by
                // StartYear, but the combined list is not re-sorted.
                foreach (Fields field in fields)
                {
                    FProb.AddRange(getFieldProblems(field.ID));
                }
            }

            return FProb;
        }

        public List<FieldProblems> getFieldProblems(Guid fieldID)
        {
            List<FieldProblems> FProb = new List<FieldProblems>();

            if (DataAccess.Data.IsActive)
            {
                // All problems for one field, oldest StartYear first; empty when the data store is
                // inactive.
                FProb = DataAccess.Data.FieldProblemsList.FindAll((FieldProblems f) => { return f.fieldID.Equals(fieldID); }).OrderBy((FieldProblems o) => o.StartYear).ToList();
            }

            return FProb;
        }

        public List<FieldProblems> getFieldProblems(Guid fieldID, int cropYear)
        {
            List<FieldProblems> FProb = new List<FieldProblems>();

            if (DataAccess.Data.IsActive)
            {
                // A problem is kept when it started at or before cropYear and either its FixedYear
                // is at most 1981 or it is fixed after cropYear. So a problem with FixedYear equal
                // to cropYear is left out.
                FProb = DataAccess.Data.FieldProblemsList.FindAll((FieldProblems f) => { return f.fieldID.Equals(fieldID) && f.StartYear <= cropYear && (f.FixedYear <= 1981 || f.FixedYear > cropYear); }).OrderBy((FieldProblems o) => o.StartYear).ToList();
            }
            return FProb;
        }
    }
}

using System;
using System.Collections.Generic;
using System.Linq;
using DejaVu;
using DejaVu.Collections.Generic;
using SnapPlus.DejaDAL;
using SnapPlus.Utility;
using SnapPlus.Abstract;
using static SnapPlus.Logging.Syslog;


namespace SnapPlus
{
        /// <summary>
        /// Class to define data updates to SnapPlus data structures.
        /// </summary>
    public partial class UpdateData : AbstractSnapPlus
    {
        #region ====  Farm Data  ====


        /// <summary>
        /// Function to add ContactNames to the database.
        /// </summary>
        public bool AddToList(ContactNames obj, bool commit)
        { 
            // DEFAULT RESULT.
            bool result = false;

            // VERIFY DATABASE LOCATION.
            if (GetData.Data.isDatabaseActive() == false)
            { return result; }

            // CHANGE FARMID BASED ON TRALSPORT MODE.
            if (obj != null)
            {
                // ValidateFarmID may replace the farmID depending on the transport mode, so it
                // runs before validation and before the duplicate lookup.
                obj.farmID = ValidateFarmID(obj.farmID, typeof(ContactNames));
            }

            // VERIFY THE OBJECT.
            if (obj == null || obj.ID.Equals(Guid.Empty) || String.IsNullOrWhiteSpace(obj.FullName) || 
                    obj.FullName.Equals("missing", StringComparison.OrdinalIgnoreCase))
            { return result; }

            // GET THE LIST.
            UndoRedoList<ContactNames> theList = DataAccess.Data.ContactNamesList;
            
            // SEARCH FOR EXISTING RECORD ON ADD.
            ContactNames oldRec = theList.Find(f => f.ID.Equals(obj.ID) || f.FullName.Equals(obj.FullName,
                StringComparison.OrdinalIgnoreCase));
            if (oldRec != null)
            { return result; }

            // ON ERROR, EXIT.
            try
            {
                // GET THE STARTING COUNT.
                int start = theList.Count;

                // TEST.
                if (commit)
                {
                    // ADD TO THE LIST.
                    theList.Add(obj);

                    // COMMIT.
                    SaveToDatabase(typeof(ContactNames));
                }
                else
                {
                    // ADD TO THE LIST.
                    theList.Add(obj);
                }

                // GET THE NEW COUNT.
                result = theList.Count > start;

            }
            catch (Exception ex)
            {
                // TEST.
                Log.WriteEntry(ex.Message, AddToDB,Log.Error);
            }

            // RETURN.
            return result;
        }

        /// <summary>
        /// Function to add ContactsXref to the database.
        /// </summary>
        public bool AddToList(ContactsXref obj, bool commit)
        {
            // DEFAULT RESULT.
            bool result = false;

            // VERIFY DATABASE LOCATION.
            if (GetData.Data.isDatabaseActive() == false)
            { return result; }

            // CHANGE FARMID BASED ON TRALSPORT MODE.
            if (obj != null)
            {
                obj.farmID = ValidateFarmID(obj.farmID, typeof(ContactsXref));
            }

            // VERIFY THE OBJECT.
            if (obj == null || obj.ID.Equals(Guid.Empty))
            { return result; }

            // GET THE LIST.
            UndoRedoList<ContactsXref> theList = DataAccess.Data.ContactsXrefList;

            // SEARCH FOR EXISTING RECORD ON ADD.
            ContactsXref oldRec = theList.Find(f => f.ID.Equals(obj.ID));
            if (oldRec != null)
            { return result; }

            // ON ERROR, EXIT.
            try
            {
                // GET THE STARTING COUNT.
                int start = theList.Count;

                // TEST.
                if (commit)
                {
                    // ADD TO THE LIST.
                    theList.Add(obj);

                    // COMMIT.
                    SaveToDatabase(typeof(ContactsXref));
                }
                else
                {
                    // ADD TO THE LIST.
                    theList.Add(obj);
                }

                // GET THE NEW COUNT.
                result = theList.Count > start;

            }
            catch (Exception ex)
            {
                // TEST.
                Log.WriteEntry(ex.Message, AddToDB, Log.Error);
            }

            // RETURN.
            return result;
        }


        #endregion

        #region ==== Fields List ====

        /// <summary>
        /// Main method to add field records.
        /// </summary>
        private bool AddToListCascade(Fields obj, int cropYear)
        {
            // DEFAULT RESULT.
            bool result = false;

            // GET IF THIS IS A CAFO.
            bool isCafo = GetData.Data.getCurrentFarm().IsCafo;

            // CHANGE FARMID BASED ON TRALSPORT MODE.
            if (obj != null)
            {
                obj.farmID = ValidateFarmID(obj.farmID, typeof(Fields));
            }

            // VALIDATE CROP YEAR.
            if (cropYear < 1981)
            { cropYear = DateTime.Now.Year; }

            // UPDATE FIELD DISPLAY INDEX.
            UpdateFieldDisplayIndex(obj);

            // ADD ROTATION TO THE LIST.
            FarmFieldsXref tmpRot = new FarmFieldsXref();
            // Each child record is added with commit false. The caller's SaveToDatabase on Fields,
            // or a later save, is what persists them.
            tmpRot.farmID = obj.farmID;
            tmpRot.fieldID = obj.ID;
            AddToList(tmpRot, false);

            // VERIFY THE CROP YEAR.
            int fieldCropYear = DateTimeUtil.getCropYear();
            // cropYear was already forced to 1981 or later above, so this test always passes, and
            // the value from getCropYear is always replaced.
            if (cropYear > 1980)
            { fieldCropYear = cropYear; }

            // FIELD PLAN.
            FieldPlans tmpFieldPlan = new FieldPlans();
            tmpFieldPlan.farmID = obj.farmID;
            tmpFieldPlan.fieldID = obj.ID;
            tmpFieldPlan.StartYear = fieldCropYear;
            tmpFieldPlan.RotationLength = 1;
            tmpFieldPlan.PBalStartYear = fieldCropYear;
            tmpFieldPlan.PBalRotationLength = 1;
            AddToList(tmpFieldPlan, false);

            // FIELD RESTRICTIONS.
            FieldRestrictions tmpFieldResrictions = new FieldRestrictions();
            tmpFieldResrictions.farmID = obj.farmID;
            tmpFieldResrictions.fieldID = obj.ID;
            // A slope of 10 or more turns on the winter-slope restriction and sets the field's
            // restriction text to the matching entry.
            if (obj.Slope >= 10)
            {
                tmpFieldResrictions.WinterSlope = true;
                obj.RestrictionFeatures = Lists.Data.FieldRestrictionsStr[true];
            }
            AddToList(tmpFieldResrictions, false);

            // SPREADABLE ACRES.
            List<FieldSpreadableAcres> tmpFSAs = CreateFieldSpreadableAcres(isCafo, obj, cropYear);
            // This call uses the cropYear parameter, while the plan and crop year records use
            // fieldCropYear. The two hold the same value here.
            AddToList(tmpFSAs, false);

            // ADD TO THE MAP FIELDS.
            mapFields tmpMapField = DataAccess.Data.mapFieldsList.Find(f => f.fieldID.Equals(obj.ID) || 
                    f.Name.Equals(obj.Name, StringComparison.OrdinalIgnoreCase));
            // A map entry is created only when no existing entry matches this field by ID or by
            // name. An existing entry is left as it is.
            if (tmpMapField == null)
            {
                tmpMapField = new mapFields();
                // This throws if getMapFarm returns null. The caller's try block catches it, and
                // the remaining cascade steps are skipped.
                tmpMapField.SnapMapFarmID = GetData.Data.getMapFarm(obj.farmID).SnapMapFarmID;
                tmpMapField.farmID = obj.farmID;
                tmpMapField.fieldID = obj.ID;
                tmpMapField.IsLocked = obj.IsLocked;
                tmpMapField.Name = obj.Name;
                tmpMapField.Acres = obj.Acres;
                // Both the lookup key and the raw value are stored for slope to water and for
                // distance to water.
                tmpMapField.SlopeToWaterPercent = Lists.Data.GetBelowFieldSlopeToWaterKey(obj.SlopeToWater);
                tmpMapField.BelowFieldSlopeToWater = obj.SlopeToWater;
                tmpMapField.County = obj.County;
                tmpMapField.DistToWaterFeet = Lists.Data.GetDistanceToPerennialWaterKey(obj.SlopeLengthToWater);
                tmpMapField.DistanceToPerennialWater = obj.SlopeLengthToWater;
                tmpMapField.SoilSymbol = obj.SoilSymbol;
                tmpMapField.SoilSymbolAg = obj.SoilSymbolAg;
                tmpMapField.SubfarmName = obj.subFarmName;
                AddToList(tmpMapField, false);
            }

            // ADD THE CROPYEAR.
            CropYears tmpCy = new CropYears();
            tmpCy.farmID = obj.farmID;
            tmpCy.fieldID = obj.ID;
            tmpCy.CropYear = fieldCropYear;
            AddToList(tmpCy, false);

            // RESULTS.
            return result;
        }

        /// <summary>
        /// Function to add a Fields to the list.
        /// </summary>
        public bool AddToList(Fields obj, int cropYear, bool commit)
        {
            // DEFAULT RESULT.
            bool result = false;

            // VERIFY THE OBJECT.
            if (GetData.Data.isDatabaseActive() == false)
            { return result; }

            // CHANGE FARMID BASED ON TRALSPORT MODE.
            if (obj != null)
            {
                obj.farmID = ValidateFarmID(obj.farmID, typeof(Fields));
            }

            // VERIFY THE OBJECT.
            if (obj == null || obj.ID.Equals(Guid.Empty) || String.IsNullOrEmpty(obj.Name) || 
                    obj.Name.Equals("missing", StringComparison.OrdinalIgnoreCase))
            { return result; }

            // VERIFY THAT THIS IS NOT A GUID.
            Guid test = new Guid();
            // A field name that parses as a GUID is rejected. Names and IDs are matched in the
            // same lookups, so such a name could be mistaken for an ID.
            if (Guid.TryParse(obj.Name, out test))
            {
                Log.WriteEntry("Field '" + obj.Name + "' has an illegal GUID format.", AddToDB,
                    Log.Warning);
                return result;
            }

            // VALIDATE CROP YEAR.
            if (cropYear < 1981 || cropYear > 2099)
            {
                // Out-of-range crop years fall back to the current calendar year. The cascade
                // relies on the year already being in range.
                cropYear = DateTime.Now.Year;
            }

            // GET THE LIST.
            UndoRedoList<Fields> theList = DataAccess.Data.FieldsList;

            // SEARCH FOR EXISTING RECORD ON ADD.
            List<Fields> oldRecs = theList.ToList().FindAll(f => f.ID.Equals(obj.ID) ||
                    f.Name.Equals(obj.Name, StringComparison.OrdinalIgnoreCase));
            // Of the records that match by ID or by name, the one that matches by name is kept,
            // or with no name match the one with the same ID (a renamed field); the others are
            // deleted below. For example, with three matches, two are deleted and the warning
            // further down is logged.
            Fields oldRec = oldRecs.Find(f => f.Name.Equals(obj.Name, StringComparison.OrdinalIgnoreCase)) ?? oldRecs.Find(f => f.ID.Equals(obj.ID));
            if (oldRec != null && oldRecs.Count > 1)
            {
                // The index is looked up again by ID so that the loop skips only the kept record,
                // even when another match sits earlier in the list.
                int index = oldRecs.FindIndex(f => f.ID.Equals(oldRec.ID));
                for (int ii=0; ii<oldRecs.Count; ii++)
                {
                    // SKIP OLD RECORD.
                    if (ii.Equals(index))
                    {
                        if (oldRec.ID.Equals(oldRecs[ii].ID))
                        { continue; }
                    }

                    // DELETE OTHER RECORDS.
                    DeleteFromDatabase(oldRecs[ii], false);
                }
                
                // SAVE TO DATABASE.
                SaveToDatabase(false);

                // TEST.
                if (oldRecs.Count > 2)
                {
                    // This runs only when more than one duplicate was removed. A single extra
                    // record is purged without any log entry.
                    Log.WriteEntry("Multiple field records: " + oldRecs.Count + 
                        " field records found and were purged.", "AddToList(" + obj.Name + ")", 
                        Log.Warning);
                }
            }

            // GET THE STARTING COUNT.
            int start = DataAccess.Data.FieldsList.Count;
            
            // SEARCH FOR EXISTING RECORD ON ADD.
            if (oldRec == null)
            {
                // ADD TO THE LIST.
                theList.Add(obj);            
            }
            else
            {
                // ON ERROR, EXIT.
                try
                {
                    // The name and ID are captured before CopyTo overwrites oldRec with the
                    // incoming values. The stored ID stays the same, so rows that reference it
                    // still point to it.
                    string newName = obj.Name;
                    Guid existingGuid = oldRec.ID;
                    Classes.CopyTo(obj, oldRec);
                    if (!existingGuid.Equals(Guid.Empty))
                    { oldRec.ID = existingGuid; }
                    oldRec.Name = newName;
                    // AlphaNumericName is rebuilt from the new name because
                    // UpdateFieldDisplayIndex sorts by it.
                    oldRec.AlphaNumericName = Parsers.Data.GetAlphaNumericString(newName);
                    result = true;
                }
                catch (Exception exR)
                {
                    Log.WriteEntry(exR.Message, "AddToList() - Copy", Log.Error);
                    result = false;
                }
                // An update to an existing field returns here. It never cascades, never counts,
                // and never commits, even when commit is true.
                return result;
            }

            // ON ERROR, EXIT.
            try
            {
                // VERIFY FARM ID.
                obj.farmID = ValidateFarmID(obj.farmID, typeof(Fields));

                // CASCADE CHANGES.
                AddToListCascade(obj, cropYear);

                // COMMIT.
                if (commit)
                {                    
                    // The cascade has already added its child records without committing them.
                    // This saves only the Fields type.
                    SaveToDatabase(typeof(Fields));
                }

                // GET THE NEW COUNT.
                result = theList.Count > start;

            }
            catch (Exception ex)
            {
                // TEST.
                Log.WriteEntry(ex.Message, AddToDB, Log.Error);
            }

            // RETURN.
            return result;
        }

        /// <summary>
        /// Function to add a list of fields.
        /// </summary>
        public bool AddToList(List<Fields> fields, int cropYear, bool commit)
        {
            // DEFAULT RESULT.
            bool result = false;

            // VERIFY THE OBJECT.
            if (GetData.Data.isDatabaseActive())
            {
                // LOOP FIELDS.
                foreach (Fields field in fields)
                {
                    // ADD FIELD.
                    AddToList(field,cropYear,false);
                }
            }

            // TEST.
            if (commit)
            {
                // The result stays false whatever happens in the loop. Callers cannot use it to
                // learn whether any field was added.
                DataAccess.Data.Save(false);
            }

            // RETURN.
            return result;
        }

        /// <summary>
        /// Function to update the field displayindex.
        /// </summary>
        /// <returns></returns>
        public int UpdateFieldDisplayIndex(Fields field)
        {
            // DEFAULT.
            int result = 0;

            // VERIFY THE COUNT.
            if (DataAccess.Data.FieldsList.Count == 0)
            { return result; }

            // SORT THE LIST.
            List<Fields> sortedList = DataAccess.Data.FieldsList.OrderBy(o => o.AlphaNumericName).ToList();

            // FIND THE SORT ORDER.
            int ii = sortedList.FindIndex(f => f.Name.Equals(field.Name)) + 1;

            // GET ALL LIST ITEMS FOR REORDER.
            sortedList = DataAccess.Data.FieldsList.FindAll(o => o.DisplayIndex >= ii);

            // SET THE NEW INDEX.
            field.DisplayIndex = ii;

            // LOOP ALL ITEMS.
            foreach (Fields fld in sortedList)
            {
                // ADD THE DISPLAY INDEX.
                fld.DisplayIndex += 1;
            }

            // SAVE THE LIST.
            Data.SaveToDatabase(typeof(FieldRestrictions));

            // RETURN.
            return ii;
        }


        #endregion

        #region ==== Field Plans ====

        /// <summary>
        /// Function to add fieldplans to the database.
        /// </summary>
        public bool AddToList(FieldPlans obj, bool commit)
        {
            // DEFAULT RESULT.
            bool result = false;

            // VERIFY THE OBJECT.
            if (GetData.Data.isDatabaseActive() == false)
            { return result; }

            // CHANGE FARMID BASED ON TRALSPORT MODE.
            if (obj != null)
            {
                obj.farmID = ValidateFarmID(obj.farmID, typeof(FieldPlans));
            }

            // VERIFY THE OBJECT.
            if (obj == null || obj.ID.Equals(Guid.Empty))
            { return result; }

            // ADDITIONAL VARIABLES.
            int test=0;
            UndoRedoList<FieldPlans> theList;
            FieldPlans oldRec;

            // VERIFY START YEAR.
            try
            {
                // The range check is wrapped in a try block only so that any getter failure is
                // logged with the year.
                test = obj.StartYear;
                if (test < 1981 || test > 2099)
                {
                    Log.WriteEntry("FilePlans '" + obj.StartYear.ToString() + "' has an illegal Start Year.",
                        "AddToList(FieldPlans)", Log.Warning);
                    return result;
                }
            }
            catch (Exception ex)
            {
                Log.WriteEntry(ex.Message + ": FilePlans '" + obj.StartYear.ToString() + "' has an illegal Start Year.",
                    "AddToList(FieldPlans)", Log.Warning);
                return result;
            }

            // SET THE LIST.
            theList = DataAccess.Data.FieldPlansList;

            // NO IDs ALLOWED FOR UPDATES.
            oldRec = theList.Find(f => f.ID.Equals(obj.ID) || f.fieldID.Equals(obj.fieldID));
            if (oldRec != null)
            {
                // ON ERROR, EXIT.
                try
                {
                    Guid existingGuid = oldRec.ID;
                    Guid fieldGuid = obj.fieldID;

                    // TEST.
                    if (commit)
                    {
                        Classes.CopyTo(obj, oldRec);
                        // The stored ID is restored after the copy. The fieldID from the incoming
                        // object is used only when it is not empty.
                        oldRec.ID = existingGuid;
                        if (!fieldGuid.Equals(Guid.Empty))
                        { oldRec.fieldID = fieldGuid; }

                        // SET INVALID STATUS.
                        oldRec.InvalidModel = 0;
                        SaveToDatabase(typeof(FieldPlans));
                    }
                    else
                    {
                        Classes.CopyTo(obj, oldRec);
                        oldRec.ID = existingGuid;
                        if (!fieldGuid.Equals(Guid.Empty))
                        { oldRec.fieldID = fieldGuid; }

                        // SET INVALID STATUS.
                        oldRec.InvalidModel = 0;
                    }

                    return true;
                }
                catch (Exception ex)
                {
                    // TEST.
                    Log.WriteEntry(ex.Message, "AddToList() - Copy", Log.Error);
                    return result;
                }
            }

            // ON ERROR, EXIT.
            try
            {
                // GET THE STARTING COUNT.
                int start = theList.Count;

                // TEST.
                if (commit)
                {
                    // ADD TO THE LIST.
                    theList.Add(obj);

                    // COMMIT.                    
                    SaveToDatabase(typeof(FieldPlans));
                }
                else
                {
                    // ADD TO THE LIST.
                    theList.Add(obj);
                }

                // GET THE NEW COUNT.
                result = theList.Count > start;

            }
            catch (Exception ex)
            {
                // TEST.
                Log.WriteEntry(ex.Message, AddToDB, Log.Error);
            }

            // RETURN.
            return result;
        }

        /// <summary>
        /// Function to add a fieldplans to the database.
        /// </summary>
        public int AddToList(List<FieldPlans> objs, bool commit)
        {
            // DEFAULT RESULT.
            int result = -objs.Count;

            // VERIFY THE OBJECT.
            if (GetData.Data.isDatabaseActive() == false)
            { return result; }

            // ADD TO LIST.
            try
            {
                // COMMIT.
                if (commit)
                {
                    // LOOP OBJECTS.
                    foreach (FieldPlans obj in objs)
                    {
                        // ADD TO LIST.
                        bool check = AddToList(obj, false);
                        // The result starts at minus the count, and each success adds one. For 5
                        // objects with 3 accepted, the result is -2, and 0 means all were
                        // accepted.
                        if (check)
                        { result++; }
                    }

                    // COMMIT.                    
                    SaveToDatabase(typeof(FieldPlans));
                }
                else
                {
                    // LOOP OBJECTS.
                    foreach (FieldPlans obj in objs)
                    { if (AddToList(obj, false)) result++; }
                }
            }
            catch (Exception ex)
            {
                // TEST.
                Log.WriteEntry(ex.Message, AddToDBL, Log.Error);
            }

            // RETURN.
            return result;
        }


        #endregion

        #region ==== Field Restrictions ====

        /// <summary>
        /// Function to add a FieldRestrictions to the database.
        /// </summary>
        public bool AddToList(FieldRestrictions obj, bool commit)
        {
            // DEFAULT RESULT.
            bool result = false;

            // VERIFY THE OBJECT.
            if (GetData.Data.isDatabaseActive() == false)
            { return result; }

            // CHANGE FARMID BASED ON TRALSPORT MODE.
            if (obj != null)
            {
                obj.farmID = ValidateFarmID(obj.farmID, typeof(FieldRestrictions));
            }

            // VERIFY THE OBJECT.
            if (obj == null || obj.ID.Equals(Guid.Empty))
            { return result; }

            // GET THE LIST.
            UndoRedoList<FieldRestrictions> theList = DataAccess.Data.FieldRestrictionsList;

            // NO IDs ALLOWED FOR UPDATES.
            FieldRestrictions oldRec = theList.Find(f => f.ID.Equals(obj.ID) || f.fieldID.Equals(obj.fieldID));
            if (oldRec != null)
            {
                Guid existingGuid = oldRec.ID;
                Guid fieldGuid = obj.fieldID;

                // ON ERROR, EXIT.
                try
                {
                    // TEST.
                    if (commit)
                    {
                        Classes.CopyTo(obj, oldRec);
                        oldRec.ID = existingGuid;
                        if (!fieldGuid.Equals(Guid.Empty))
                        { oldRec.fieldID = fieldGuid; }
                        SaveToDatabase(typeof(FieldRestrictions));
                    }
                    else
                    {
                        Classes.CopyTo(obj, oldRec);
                        oldRec.ID = existingGuid;
                        if (!fieldGuid.Equals(Guid.Empty))
                        { oldRec.fieldID = fieldGuid; }
                    }

                    return true;
                }
                catch (Exception ex)
                {
                    // TEST.
                    Log.WriteEntry(ex.Message, "AddToList() - Copy", Log.Error);
                    return result;
                }
            }

            // ON ERROR, EXIT.
            try
            {
                // GET THE STARTING COUNT.
                int start = theList.Count;

                // TEST.
                if (commit)
                {
                    // ADD TO THE LIST.
                    theList.Add(obj);

                    // COMMIT.
                    SaveToDatabase(typeof(FieldRestrictions));
                }
                else
                {
                    // ADD TO THE LIST.
                    theList.Add(obj);
                }

                // GET THE NEW COUNT.
                result = theList.Count > start;

            }
            catch (Exception ex)
            {
                // TEST.
                Log.WriteEntry(ex.Message, AddToDB, Log.Error);
            }

            // RETURN.
            return result;
        }

        /// <summary>
        /// Function to add a List of FieldResrictions objects.
        /// </summary>
        public int AddToList(List<FieldRestrictions> objs, bool commit)
        {
            // DEFAULT RESULT.
            int result = -objs.Count;

            // VERIFY THE OBJECT.
            if (GetData.Data.isDatabaseActive() == false)
            { return result; }

            // ADD TO LIST.
            try
            {
                // COMMIT.
                if (commit)
                {
                    // LOOP OBJECTS.
                    foreach (FieldRestrictions obj in objs)
                    {
                        // ADD TO LIST.
                        bool check = AddToList(obj, false);
                        if (check)
                        { result++; }
                    }

                    // COMMIT.
                    SaveToDatabase(typeof(FieldRestrictions));
                }
                else
                {
                    // LOOP OBJECTS.
                    foreach (FieldRestrictions obj in objs)
                    { if (AddToList(obj, false)) result++; }
                }
            }
            catch (Exception ex)
            {
                // TEST.
                Log.WriteEntry(ex.Message, AddToDBL, Log.Error);
            }

            // RETURN.
            return result;
        }


        #endregion

        #region ==== Field Spreadable Acres ====

        /// <summary>
        /// Function to add a field spreadable acres to the database.
        /// </summary>
        public bool AddToList(FieldSpreadableAcres obj, bool commit)
        {
            // DEFAULT RESULT.
            bool result = false;

            // VERIFY THE OBJECT.
            if (GetData.Data.isDatabaseActive() == false)
            { return result; }

            // CHANGE FARMID BASED ON TRALSPORT MODE.
            if (obj != null)
            {
                obj.farmID = ValidateFarmID(obj.farmID, typeof(FieldSpreadableAcres));
            }

            // VERIFY THE OBJECT.
            if (obj == null || obj.ID.Equals(Guid.Empty) || obj.fieldID.Equals(Guid.Empty))
            {
                // A record with no ID or no field is passed to delete, with commit true, before it
                // is rejected.
                if (obj != null)
                {
                    DeleteFromDatabase(obj,true);
                }

                return result;
            }

            // VERIFY THE OBJECT.
            if (obj.cropYear < 1981 || obj.cropYear > 2099)
            { return result; }

            // GET THE LIST.
            UndoRedoList<FieldSpreadableAcres> theList = DataAccess.Data.FieldSpreadableAcresList;
            if (theList == null)
            { return false; }

            // GET VALUES.
            var primeKeys = theList.FindAll(f => f.fieldID.Equals(obj.fieldID) &&
                f.SeasonCode.Equals(obj.SeasonCode)).OrderByDescending(o => o.cropYear).ToList();

            // PURGE DUPLICATES.
            for (int ii = primeKeys.Count-1; ii > 0; ii--)
            {
                DeleteFromDatabase(primeKeys[ii], true);
            }
            // Saving here persists the purge even when the update or add below fails or skips its
            // commit.
            DataAccess.Data.Save(typeof(FieldSpreadableAcres), false);

            // GET THE PRIME KEY.
            FieldSpreadableAcres oldRec = null;
            if (primeKeys.Count > 0)
            { oldRec = primeKeys[0]; }

            // GET THE STARTING COUNT.
            int start = theList.Count;

            // NO IDs ALLOWED FOR UPDATES.
            if (oldRec != null)
            {
                // ON ERROR, EXIT.
                try
                {
                    // GET FALLBACK.
                    Guid existingGuid = oldRec.ID;

                    // TEST.
                    if (commit)
                    {
                        Classes.CopyTo(obj, oldRec);
                        // Only the ID is restored after the copy. The fieldID and season already
                        // match, because they were the lookup keys.
                        oldRec.ID = existingGuid;
                        SaveToDatabase(typeof(FieldSpreadableAcres));
                    }
                    else
                    {
                        Classes.CopyTo(obj, oldRec);
                        oldRec.ID = existingGuid;
                    }

                    return true;
                }
                catch (Exception ex)
                {
                    // TEST.
                    Log.WriteEntry(ex.Message, "AddToList() - Copy", Log.Error);
                    return result;
                }
            }

            // ADD TO THE LIST.
            theList.Add(obj);

            // TEST.
            if (commit)
            {
                // COMMIT.
                SaveToDatabase(typeof(FieldSpreadableAcres));
            }

            // CHANGE IN COUNT.
            result = theList.Count > start;

            // RETURN.
            return result;
        }

        /// <summary>
        /// Function to add a List of FieldSpreadableAcres objects.
        /// </summary>
        public int AddToList(List<FieldSpreadableAcres> objs, bool commit)
        {
            // DEFAULT RESULT.
            int result = -objs.Count;

            // VERIFY THE OBJECT.
            if (GetData.Data.isDatabaseActive() == false)
            { return result; }

            // ADD TO LIST.
            try
            {
                // COMMIT.
                if (commit)
                {
                    // LOOP OBJECTS.
                    foreach (FieldSpreadableAcres obj in objs)
                    {
                        // ADD TO LIST.
                        bool check = AddToList(obj, false);
                        if (check)
                        { result++; }
                    }

                    // COMMIT.
                    SaveToDatabase(typeof(FieldSpreadableAcres));
                }
                else
                {
                    // LOOP OBJECTS.
                    foreach (FieldSpreadableAcres obj in objs)
                    { if (AddToList(obj, false)) result++; }
                }
            }
            catch (Exception ex)
            {
                // TEST.
                Log.WriteEntry(ex.Message, AddToDBL, Log.Error);
            }

            // RETURN.
            return result;
        }

        #endregion

        #region ==== Field Problems ====

        /// <summary>
        /// Function to add a FieldProblems to the database.
        /// </summary>
        public bool AddToList(FieldProblems obj, bool commit)
        {
            // DEFAULT RESULT.
            bool result = false;

            // VERIFY THE OBJECT.
            if (GetData.Data.isDatabaseActive() == false)
            { return result; }

            // CHANGE FARMID BASED ON TRALSPORT MODE.
            if (obj != null)
            {
                obj.farmID = ValidateFarmID(obj.farmID, typeof(FieldProblems));
            }

            // VERIFY THE OBJECT.
            if (obj == null || obj.ID.Equals(Guid.Empty))
            { return result; }

            // VERIFY THE OBJECT.
            if (obj.StartYear < 1981 || obj.StartYear > 2099)
            { return result; }

            // GET THE LIST.
            UndoRedoList<FieldProblems> theList = DataAccess.Data.FieldProblemsList;

            // NO IDs ALLOWED FOR UPDATES.
            FieldProblems oldRec = theList.Find(f => {
                // A record counts as a duplicate if it has the same ID. It also counts if it has
                // the same field and problem code, started in or before the new start year, and is
                // still open in that year. It is open when the new start year is before FixedYear,
                // or when FixedYear is 1981 or less, which is treated as never fixed. Example: a
                // problem that started in 2015 with FixedYear 2018 blocks a new start in 2017, but
                // not one in 2018.
                if (f.ID.Equals(obj.ID) == false)
                {
                    if (f.fieldID.Equals(obj.fieldID))
                    {
                        if (f.ProblemCode.Equals(obj.ProblemCode) && f.StartYear <= obj.StartYear)
                        {
                            return (obj.StartYear < f.FixedYear || f.FixedYear <= 1981);
                        }
                    }
                    return false;
                }
                return true;
            });
            if (oldRec != null)
            {
                return result;
            }

            // ON ERROR, EXIT.
            try
            {
                // GET THE STARTING COUNT.
                int start = theList.Count;

                // TEST.
                if (commit)
                {
                    // ADD TO THE LIST.
                    theList.Add(obj);
                    SaveToDatabase(typeof(FieldProblems));
                }
                else
                {
                    // ADD TO THE LIST.
                    theList.Add(obj);
                }

                // GET THE NEW COUNT.
                result = theList.Count > start;

            }
            catch (Exception ex)
            {
                // TEST.
                Log.WriteEntry(ex.Message, AddToDB, Log.Error);
            }

            // RETURN.
            return result;
        }


        #endregion

        #region ==== GDDOverride ====

        /// <summary>
        /// Function to add a GDDOverride to the database.
        /// </summary>
        public bool AddToList(GDDOverride obj, bool commit)
        {
            // DEFAULT RESULT.
            bool result = false;

            // VERIFY THE OBJECT.
            if (GetData.Data.isDatabaseActive() == false)
            { return result; }

            // VERIFY THE OBJECT.
            if (obj == null || obj.ID.Equals(Guid.Empty))
            { return result; }

            // GET THE LIST.
            UndoRedoList<GDDOverride> theList = DataAccess.Data.GDDOverrideList;

            // NO IDs ALLOWED FOR UPDATES.
            GDDOverride oldRec = theList.Find(f => f.ID.Equals(obj.ID));
            // Overrides are matched only by ID. No field or year check is made, and an existing ID
            // is never updated.
            if (oldRec != null)
            {
                return result;
            }

            // ON ERROR, EXIT.
            try
            {
                // GET THE STARTING COUNT.
                int start = theList.Count;

                // TEST.
                if (commit)
                {
                    // ADD TO THE LIST.
                    theList.Add(obj);
                    SaveToDatabase(typeof(GDDOverride));
                }
                else
                {
                    // ADD TO THE LIST.
                    theList.Add(obj);
                }

                // GET THE NEW COUNT.
                result = theList.Count > start;

            }
            catch (Exception ex)
            {
                // TEST.
                Log.WriteEntry(ex.Message, AddToDB, Log.Error);
            }

            // RETURN.
            return result;
        }


        #endregion

        #region ==== Applications ====

        /// <summary>
        /// Function to ensure orphaned applications for a field are removed.
        /// </summary>
        public int RepairApplicationsOrphans(Fields field)
        {
            // DEFAULT RESULT.
            int result = PurgeSourceNames();
            if (field == null)
            { return result; }

            // WRAP IN ERROR.
            try
            {
                // GET THE YEARS.
                int min, max;
                // min and max bound the crop years kept for this field. Its records outside them
                // are deleted.
                GetData.Data.getMinMaxCropYears(field.farmID, field.ID, out min, out max);

                // NUTRIENT APPS.
                int apps = 0;
                // This selects every record that matches none of the field's fieldID, its ID, or
                // its farmID, plus this field's records out of year range. Other fields' years are
                // not checked here. ToList takes a snapshot so that deletes do not change the
                // sequence being enumerated.
                foreach (NutrientApps app in DataAccess.Data.NutrientAppsList.ToList().FindAll(
                    f => !(f.fieldID.Equals(field.ID) ||
                    f.fieldID.Equals(field.ID) ||
                    f.farmID.Equals(field.farmID)) ||
                    f.fieldID.Equals(field.ID) && (f.CropYear < min || f.CropYear > max)))
                {
                    DeleteFromDatabase(app, false);
                    apps++;
                }
                // Each type is saved only when something was deleted from it.
                if (apps > 0)
                { SaveToDatabase(typeof(NutrientApps)); }
                result += apps;

                // FERTILIZER APPS.
                apps = 0;
                foreach (FertilizerApps app in DataAccess.Data.FertilizerAppsList.ToList().FindAll(
                    f => !(f.fieldID.Equals(field.ID) ||
                    f.fieldID.Equals(field.ID) ||
                    f.farmID.Equals(field.farmID)) ||
                    f.fieldID.Equals(field.ID) && (f.CropYear < min || f.CropYear > max)))
                {
                    DeleteFromDatabase(app, false);
                    apps++;
                }
                if (apps > 0)
                { SaveToDatabase(typeof(FertilizerApps)); }
                result += apps;

                // LIME APPS.
                apps = 0;
                foreach (LimeApps app in DataAccess.Data.LimeAppsList.ToList().FindAll(
                    f => !(f.fieldID.Equals(field.ID) ||
                    f.fieldID.Equals(field.ID) ||
                    f.farmID.Equals(field.farmID)) ||
                    f.fieldID.Equals(field.ID) && (f.CropYear < min || f.CropYear > max)))
                {
                    DeleteFromDatabase(app, false);
                    apps++;
                }
                if (apps > 0)
                { SaveToDatabase(typeof(LimeApps)); }
                result += apps;

            }
            catch (Exception ex)
            {
                Log.WriteEntry(ex.Message, "RepairApplicationsOrphans(field)", Log.Error);
            }

            // RETURN.
            return result;
        }

        /// <summary>
        /// Function to ensure orphaned applications for a field are removed.
        /// </summary>
        public int RepairApplicationsOrphans(Guid farmID, Guid fieldID)
        {
            // DEFAULT RESULT
            Fields field = GetData.Data.getFieldByID(farmID, fieldID);
            // A field that is not found still runs the source-name purge, because the called
            // method handles null after that step.
            return RepairApplicationsOrphans(field);
        }


        #endregion

        #region ==== Fertilizer Names ====

        /// <summary>
        /// Function to add a Fertilizer Names to the database.
        /// </summary>
        public bool AddToList(FertilizerNames obj, bool commit)
        {
            // DEFAULT RESULT.
            bool result = false;

            // VERIFY THE OBJECT.
            if (GetData.Data.isDatabaseActive() == false)
            { return result; }

            // CHANGE FARMID BASED ON TRALSPORT MODE.
            if (obj != null)
            {
                obj.farmID = ValidateFarmID(obj.farmID, typeof(FertilizerNames));
            }

            // VERIFY THE OBJECT.
            if (obj == null || obj.ID.Equals(Guid.Empty) || String.IsNullOrWhiteSpace(obj.Name) ||
                obj.Name.Equals("missing", StringComparison.OrdinalIgnoreCase))
            { return result; }

            // TEST.
            UndoRedoList<FertilizerNames> theList = DataAccess.Data.FertilizerNamesList;

            // SEARCH FOR EXISTING RECORD ON ADD.
            FertilizerNames oldRec = theList.Find(f => f.ID.Equals(obj.ID));
            // Duplicates are rejected both by ID and by case-insensitive name. In both cases the
            // result is false, and the existing record is not updated.
            if (oldRec != null)
            { return result; }

            // VALIDATE THE ASSET EXISTS.
            oldRec = theList.Find(f => f.Name.Equals(obj.Name, StringComparison.OrdinalIgnoreCase));
            if (oldRec != null)
            { return result; }

            // ON ERROR, EXIT.
            try
            {
                // GET THE STARTING COUNT.
                int start = theList.Count;

                // TEST.
                if (commit)
                {
                    // ADD TO THE LIST.
                    theList.Add(obj);

                    // COMMIT.
                    SaveToDatabase(typeof(FertilizerNames));
                }
                else
                {
                    // ADD TO THE LIST.
                    theList.Add(obj);
                }

                // GET THE NEW COUNT.
                result = theList.Count > start;

            }
            catch (Exception ex)
            {
                // TEST.
                Log.WriteEntry(ex.Message, AddToDB, Log.Error);
            }

            // RETURN.
            return result;
        }


        #endregion
    }
}

/*
 * Checks the loaded farm data for records tied to an empty or mismatched field or farm ID and
 * repairs them by adding, deleting or re-marking records. The field repair runs a fixed cascade of
 * deletes over the dependent tables and returns the names of the tables it changed. The farm check
 * compares records against the database farm ID, hands the repair to RepairFarmIDs and logs a
 * summary. Map-field creation matches each active field to a map record by ID, then by name, and
 * writes new records in batches. The farm check remembers its last input in checkedFarm, so a
 * repeat call with the same ID skips the scan.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using SnapPlus;
using SnapPlus.Abstract;
using SnapPlus.DejaDAL;
using static SnapPlus.Logging.Syslog;
using SnapPlus.Utility;

namespace SnapPlus
{
  public partial class UpdateData : AbstractSnapPlus
  {
    /// <summary>
    /// Returns how many map-field records were newly created. Existing matches are updated in
    /// memory but are neither queued nor counted.
    /// </summary>
    public int EnsureMapFieldsExist(string version)
    {
      int ret = 0;
      // The map farm returned here supplies the farmID and SnapMapFarmID written onto every map
      // field below.
      mapFarm mApFarm = UpdateSnapMapFarm(version);
      // Only active fields with a non-empty ID are matched, so a field with an empty ID never gets
      // a map record here.
      List<Fields> fields = GetData.Data.getFields(mApFarm.farmID).FindAll(f => f.IsActive && !f.ID.Equals(Guid.Empty));

      //Now check to see if all fields have markers for S+ in the Map.
      List<mapFields> mapFieldList = new List<mapFields>();

      foreach (Fields field in fields)
      {
        bool add;
        mapFields m = GetData.Data.getMapField(field.ID);

        // When the lookup by field ID finds nothing, a map field with the same name is reused
        // instead. A new record is built only when both lookups miss.
        if (m == null || (m.ID.Equals(Guid.Empty)))
          m = GetData.Data.getMapFieldByName(field.Name);
        if (m == null || (m.ID.Equals(Guid.Empty)))
        {
          // A new record starts with an empty GeoFeature. It is the only case that increments ret
          // and is queued.
          m = CopyFieldToMapField(mApFarm, field);
          m.GeoFeature = "";
          add = true;
          ret++;
        }
        else
          add = false;

        // These assignments run for both reused and new records, so a name match is relinked to
        // this field's ID and to the map farm.
        m.farmID = mApFarm.farmID;
        m.Name = field.Name;
        m.fieldID = field.ID;
        m.SnapMapFarmID = mApFarm.SnapMapFarmID;
        m.HasChanged = false;
        // A new record is queued only if no queued record already has the same fieldID.
        if (add && mapFieldList.Find(q => q.fieldID.Equals(m.fieldID)) == null)
          mapFieldList.Add(m);
        // Flushes in batches of 100; an exception in AddToList is logged and rethrown.
        if (mapFieldList.Count >= 100)
        {
          // If AddToList throws, the error is logged with the running count and rethrown. The
          // batch is then neither cleared nor saved.
          try
          {
            foreach (mapFields newField in mapFieldList)
            {
              AddToList(newField, false);
            }
            // Clearing only after every record in the batch was added keeps a flush at exactly 100
            // from adding records twice. For example, 250 new fields flush at 100 and 200, and the
            // last 50 go through the loop below.
            mapFieldList.Clear();
          }
          catch (Exception e)
          {
            Log.WriteEntry(e.Message, "EnsureMapFielsExist - " + ret, Log.Error);
            throw;
          }
          SaveToDatabase(typeof(mapFields));
        }
      }
      if (mapFieldList.Count > 0)
      {
        foreach (mapFields newField in mapFieldList)
        {
          AddToList(newField, false);
        }
        mapFieldList.Clear();
      }
      // The final save runs even when nothing new was queued.
      SaveToDatabase(typeof(mapFields));
      return ret;
    }


    /// <summary>
    /// Auxilliary function. Update the invalid field plans after care has been updated.   
    /// </summary>
    /// <param name="fieldID">ID of field that the plan is needed for.</param>
    /// <param name="save">Should the data be saved</param>
    /// <returns>invalid field plan result.</returns>
    public int setInvalidFieldPlans(Guid fieldID, bool save)
    {
      // err is passed by reference to each SetMaskKey call but is not read afterwards.
      string err = "";
      // Find returns null when the field has no plan; then nothing is marked and 0 is returned.
      FieldPlans fp = DataAccess.Data.FieldPlansList.Find(Item => Item.fieldID.Equals(fieldID));
      if (fp == null)
        return 0;

      // Keys 4, 16 and 8 are set on the plan's InvalidModel mask one after another, each call
      // using the result of the one before.
      fp.InvalidModel = SnapMath.SetMaskKey(fp.InvalidModel, 4, true, ref err);
      fp.InvalidModel = SnapMath.SetMaskKey(fp.InvalidModel, 16, true, ref err);
      fp.InvalidModel = SnapMath.SetMaskKey(fp.InvalidModel, 8, true, ref err);

      if (save)
        DataAccess.Data.Save(typeof(FieldPlans), false);

      // The updated mask is returned whether or not it was saved. The change is held on the
      // in-memory plan either way.
      return fp.InvalidModel;
    }


    /// <summary>
    /// Verify that all farm table items have non-zero fieldIDs.
    /// </summary>
    /// <param name="module">Module calling this to identify the context of this QC action.</param>
    public List<string> RepairFieldIDs(string module)
    {
      // Lists the name of each table whose records were deleted, starting with "Fields". The list
      // stays empty when there is no database or no field has an empty ID.
      List<string> ret = new List<string>();
      // if there is no database don't do anything
      if (!GetData.Data.isDatabaseActive())
        return ret;
      GetData.Data.getFarmID();

      // The cleanup below runs only when at least one field record has an empty ID. Dependent
      // records with an empty fieldID are left alone otherwise.
      List<Fields> fields = DataAccess.Data.FieldsList.FindAll(f => f.ID.Equals(Guid.Empty));
      if (fields.Count > 0)
      {
        // The names added after this one are report labels. Some carry a "bad" prefix, so they do
        // not always match the table names.
        ret.Add("Fields");
        List<FarmFieldsXref> farmref = DataAccess.Data.FarmFieldsXrefList.FindAll(f => f.fieldID.Equals(Guid.Empty));
        List<GroupFieldsXref> groupref = DataAccess.Data.GroupFieldsXrefList.FindAll(f => f.fieldID.Equals(Guid.Empty));
        if (farmref.Count > 0)
        {
          DataAccess.Data.Delete(farmref);
          ret.Add("FarmFieldsXref");
        }
        if (groupref.Count > 0)
        {
          DataAccess.Data.Delete(groupref);
          ret.Add("GroupFieldsXref");
        }

        List<FieldPlans> fieldplans = DataAccess.Data.FieldPlansList.FindAll(f => f.fieldID.Equals(Guid.Empty));
        List<FieldRestrictions> fieldrestrictions = DataAccess.Data.FieldRestrictionsList.FindAll(f => f.fieldID.Equals(Guid.Empty));
        List<FieldProblems> fielproblems = DataAccess.Data.FieldProblemsList.FindAll(f => f.fieldID.Equals(Guid.Empty));
        List<FieldSpreadableAcres> fieldspreadableacres = DataAccess.Data.FieldSpreadableAcresList.FindAll(f => f.fieldID.Equals(Guid.Empty));
        if (fieldplans.Count > 0)
        {
          DataAccess.Data.Delete(fieldplans);
          ret.Add("badFieldPlans");
        }
        if (fieldrestrictions.Count > 0)
        {
          DataAccess.Data.Delete(fieldrestrictions);
          ret.Add("FieldRestrictions");
        }
        if (fielproblems.Count > 0)
        {
          DataAccess.Data.Delete(fielproblems);
          ret.Add("badFieldProblems");
        }
        if (fieldspreadableacres.Count > 0)
        {
          DataAccess.Data.Delete(fieldspreadableacres);
          ret.Add("badFieldAcres");
        }

        List<LimeApps> limeapps = DataAccess.Data.LimeAppsList.FindAll(f => f.fieldID.Equals(Guid.Empty));
        List<FertilizerApps> fertapps = DataAccess.Data.FertilizerAppsList.FindAll(f => f.fieldID.Equals(Guid.Empty));
        List<NutrientApps> nutrapps = DataAccess.Data.NutrientAppsList.FindAll(f => f.fieldID.Equals(Guid.Empty));
        DataAccess.Data.Delete(limeapps);
        DataAccess.Data.Delete(fertapps);
        DataAccess.Data.Delete(nutrapps);
        if (limeapps.Count > 0)
        {
          DataAccess.Data.Delete(limeapps);
          ret.Add("badLimeApps");
        }
        if (fertapps.Count > 0)
        {
          DataAccess.Data.Delete(fertapps);
          ret.Add("badFertilizerApps");
        }
        if (nutrapps.Count > 0)
        {
          DataAccess.Data.Delete(nutrapps);
          ret.Add("badNutrientApps");
        }

        List<ModelResultsCompliance> compliance = DataAccess.Data.ModelResultsComplianceList.FindAll(
          f => f.fieldID.Equals(Guid.Empty));
        List<ModelResultsLR> LR = DataAccess.Data.ModelResultsLRList.FindAll(
          f => f.fieldID.Equals(Guid.Empty));
        List<ModelResultsNM> NM = DataAccess.Data.ModelResultsNMList.FindAll(
          f => f.fieldID.Equals(Guid.Empty));
        List<ModelResultsPI> PI = DataAccess.Data.ModelResultsPIList.FindAll(
          f => f.fieldID.Equals(Guid.Empty));
        List<ModelResultsR2> R2 = DataAccess.Data.ModelResultsR2List.FindAll(
          f => f.fieldID.Equals(Guid.Empty));
        List<ModelResultsR2PTrade> R2PTrade = DataAccess.Data.ModelResultsR2PTradeList.FindAll(
          f => f.fieldID.Equals(Guid.Empty));

        List<CropYears> cropyears = DataAccess.Data.CropYearsList.FindAll(
          f => f.fieldID.Equals(Guid.Empty));
        if (compliance.Count > 0)
        {
          DataAccess.Data.Delete(compliance);
          ret.Add("badModelResultsCompliance");
        }
        if (LR.Count > 0)
        {
          DataAccess.Data.Delete(LR);
          ret.Add("badModelResultsLR");
        }
        if (NM.Count > 0)
        {
          DataAccess.Data.Delete(NM);
          ret.Add("badModelResultsNM");
        }
        if (PI.Count > 0)
        {
          DataAccess.Data.Delete(PI);
          ret.Add("badModelResultsPI");
        }
        if (R2.Count > 0)
        {
          DataAccess.Data.Delete(R2);
          ret.Add("badModelResultsR2");
        }
        if (R2PTrade.Count > 0)
        {
          DataAccess.Data.Delete(R2PTrade);
          ret.Add("badModelResultsR2PTrade");
        }
        if (cropyears.Count > 0)
        {
          DataAccess.Data.Delete(cropyears);
          ret.Add("badCropYears");
        }

        List<NutrientDailyLog> nutdaily = DataAccess.Data.NutrientDailyLogList.FindAll(
          f => f.fieldID.Equals(Guid.Empty));
        List<NutrientDailyLogXref> nutintakexref = new List<NutrientDailyLogXref>();
        // Daily-log cross references are matched by dailyLogID rather than fieldID, so they are
        // collected from the bad logs found just above.
        foreach (NutrientDailyLog log in nutdaily)
          nutintakexref.AddRange(DataAccess.Data.NutrientDailyLogXrefList.FindAll(l => l.dailyLogID.Equals(log.ID)));

        // The cross references are deleted before the daily logs they point to.
        if (nutintakexref.Count > 0)
        {
          DataAccess.Data.Delete(nutintakexref);
          ret.Add("badNutrientDailyLogXref");
        }
        if (nutdaily.Count > 0)
        {
          DataAccess.Data.Delete(nutdaily);
          ret.Add("badNutrientDailyLog");
        }
        // The bad field records are deleted last, after their dependents. One Save then writes all
        // the deletes together.
        DataAccess.Data.Delete(fields);
        DataAccess.Data.Save(false);
      }
      return ret;
    }


    /// <summary>
    /// Verify that all farm table items have non-zero farmIDs. 
    /// </summary>
    /// <param name="inFarmID">farmID to use if one can't be found from the Farms table or the fields table.</param>
    /// <param name="module">Module calling this to identify the context of this QC action.</param>
    public List<string> VerifyFarmIDs(Guid inFarmID, string module)
    {
      // Empty unless a repair ran and RepairFarmIDs reported conditions.
      List<string> ret = new List<string>();

      // A repeat call with the same inFarmID returns an empty list without scanning. checkedFarm
      // is not updated when the database is inactive, so the check runs again on the next call.
      if (!checkedFarm.Equals(inFarmID.ToString()))
      {
        if (!GetData.Data.isDatabaseActive())
          return ret;
        Guid farmid = GetData.Data.getFarmID();

        // Each of these three scans keeps records whose farmID differs from the farm ID read from
        // the database.
        List<Fields> fields = DataAccess.Data.FieldsList.FindAll(f => f.farmID != farmid);
        List<FieldSpreadableAcres> spreadAcres = DataAccess.Data.FieldSpreadableAcresList.FindAll(f => f.farmID != farmid);
        List<mapSpreadableAcres> mapSpreadAcres = DataAccess.Data.mapSpreadableAcresList.FindAll(f => f.farmID != farmid);

        // The mismatched ID shown in the log comes from the first bad field, else the first bad
        // spreadable-acres record, else the first bad map-acres record. With none of these it
        // stays inFarmID.
        Guid wrongFarm = inFarmID;
        if (fields.Count > 0)
          wrongFarm = fields[0].farmID;
        else if (spreadAcres.Count > 0)
          wrongFarm = spreadAcres[0].farmID;
        else if (mapSpreadAcres.Count > 0)
          wrongFarm = mapSpreadAcres[0].farmID;

        // A repair also runs when the caller passes an empty farm ID, even if no mismatch was
        // found.
        if (inFarmID.Equals(Guid.Empty) || fields.Count > 0 || spreadAcres.Count > 0 || mapSpreadAcres.Count > 0)
        {
          ret = RepairFarmIDs(inFarmID, module);
          if (ret.Count > 0)
          {
            string msg = "Actual farmID = \t" + farmid.ToString();
            if (!inFarmID.Equals(Guid.Empty))
              msg += "\r\nInput farmID  = \t" + inFarmID.ToString();
            if (!wrongFarm.Equals(Guid.Empty))
              msg += "\r\nBad farmID    = \t" + wrongFarm.ToString();
            if (fields.Count > 0)
              msg += "\r\nBad Fields records = \t" + fields.Count;
            if (spreadAcres.Count > 0)
              msg += "\r\nBad FieldAcress records = \t" + spreadAcres.Count;
            if (mapSpreadAcres.Count > 0)
              msg += $"\r\nBad MapAcress records = \t{mapSpreadAcres.Count}";
            int cnt = 0;
            foreach (string condition in ret)
            {
              if (!msg.Contains("(00000000-0000-0000-0000-00000000000"))
              {
                cnt++;
                msg += "\r\n\t" + condition;
              }
            }
            // The warning is written when the caller supplied a farm ID, or when more than one
            // condition was appended. For example, an empty inFarmID with one appended condition
            // gives cnt = 1 and nothing is logged.
            if (!inFarmID.Equals(Guid.Empty) || cnt > 1)
              Log.WriteEntry(msg.TrimEnd(), "DAL::UpdateData VerifyFarmIDs from (" + module + ")", Log.Warning);
          }
        }
      }
      // Recording the input here makes the next call with this ID skip the check, whatever this
      // call found.
      checkedFarm = inFarmID.ToString();
      return ret;
    }


    /// <summary>
    /// If there is one farms record, add it to the farm cascade; if there is none, add one.
    /// </summary>
    /// <param name="module">Module calling this to identify the context of this QC action.</param>
    public Farms RepairFarmRecord(string module)
    {
      Farms farm = null;
      // With exactly one farm record, that record is put into the farm cascade and returned. With
      // two or more, nothing is changed and null is returned.
      if (DataAccess.Data.FarmsList.Count == 1)
      {
        farm = DataAccess.Data.FarmsList[0];
        AddToFarmCascade(farm, true);
      }
      else if (DataAccess.Data.FarmsList.Count == 0)
      {
        Guid newFarmID = Guid.Empty;
        // Reusing the first field's farmID keeps existing fields linked to the new farm record.
        // The ID is taken from that one field only.
        if (DataAccess.Data.FieldsList.Count > 0)
          newFarmID = DataAccess.Data.FieldsList[0].farmID;
        farm = new Farms();
        farm.Name = "My SnapPlus farm";
        if (!newFarmID.Equals(Guid.Empty))
        {
          farm.ID = newFarmID;
          farm.Notes = "This farm record was added with the field.farmID because the Farms table was empty";
        }
        else
          farm.Notes = "This farm record was added because the Farms table was empty";
        // The new record is added through AddToList with its flag set to true. Its Notes record
        // whether a field's farmID was reused.
        AddToList(farm, true);

      }
      return farm;
    }
  }
}

/*
 * Turns rows of the daily log grid into planned manure, fertilizer and lime applications, and adds
 * new log rows to the grid. addToApplications makes two passes over GridDataSource. The first pass
 * deletes what each row created before and, if the user chose, planned applications by type and
 * season. The second pass checks each row and builds sources, applications and xrefs through
 * CreateNutrientApp, which are then saved in stages, optionally after removing the closest
 * matching planned application. AddApplication either seeds a first row for the selected crop year
 * or copies the current row, then inserts the new row into the bound list and saves it.
 */
namespace SnapPlusV2.Tabs
{
  using System;
  using System.Collections.Generic;
  using System.Linq;
  using System.Windows.Forms;
  using SnapPlus.DejaDAL;
  using static SnapPlus.GetData;
  using SnapPlus.Utility;
  using SnapPlusV2.Dialogs;
  using SnapPlusV2.Events;
  using DataAccess = SnapPlus.DataAccess;
  using Lists = SnapPlus.Utility.Lists;
  using RemoveData = SnapPlus.RemoveData;
  using Syslog = SnapPlus.Logging.Syslog;
  using UpdateData = SnapPlus.UpdateData;

  public partial class UserControlDailyLogPlus : System.Windows.Forms.UserControl
  {
    /// <summary>
    /// Returns a summary message, OP_CANCELL when the user cancels a dialog, or an "Operation
    /// failed" text; updated counts the applications added. Unless addAll is set, rows for which
    /// setCheckBoxCell returns true are skipped in both passes. changedArgs collects every added
    /// application, and its ManureAppsAdded list also keeps those applications out of each
    /// replacement search. The wait cursor is restored on every return path.
    /// </summary>
    private string addToApplications(bool addAll, NutrientPlannerAppliedEventArgs changedArgs, out int updated)
    {
      string returnString = "";
      updated = 0;
      // rowInt is advanced in step with each foreach over GridDataSource, so the checkbox test and
      // the index-based lookups refer to the log being enumerated.
      int rowInt = -1;
      SnapPlus.Utility.Controls.setWaitCursor();

      try
      {
        bool removeManure = false;
        bool removeGrazing = false;
        bool removeBiosolid = false;
        bool removeFertilizer = false;
        bool removeLime = false;
        List<bool> results = new List<bool>();

        // Only addAll offers the deletion dialog; results holds one flag per season index, matched
        // below against the values of Lists.Data.Seasons.
        if (addAll)
        {
          DialogDeletePlannedManureApps frmDel = new DialogDeletePlannedManureApps(CurrentCropYear);
          frmDel.Init(false, getClassIndex());
          // Cancelling returns before anything has been deleted or created.
          if (frmDel.ShowDialog(this) == DialogResult.Cancel)
          {
            frmDel.Dispose();
            SnapPlus.Utility.Controls.restoreDefaultCursor();
            return OP_CANCELL;
          }

          results = frmDel.GetDeleteSeasonResults();
          removeManure = frmDel.RemoveManure;
          removeGrazing = frmDel.RemoveGrazing;
          removeBiosolid = frmDel.RemoveBiosolid;
          removeFertilizer = frmDel.RemoveFertilizer;
          removeLime = frmDel.RemoveLime;
          frmDel.Dispose();
        }

        bool deleteOrReplace = false;
        // The replace question is asked only when no removal type was chosen, so deleteOrReplace
        // stays false whenever the dialog selected something to remove.
        if (!removeManure & !removeBiosolid & !removeGrazing & !removeFertilizer & !removeLime)
        {
          string msg1 = "Replace planned applications with the same field, crop year, season and source?";
          string caption1 = "Add Daily Log rows to applications";
          if (!SnapPlus.GetData.Data.isFarmCAFO())
            caption1 = caption1.Replace("Daily Log", "Record Log");
          DialogResult dr = System.Windows.Forms.MessageBox.Show(msg1, caption1, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Exclamation);
          if (dr == DialogResult.Cancel)
          {
            SnapPlus.Utility.Controls.restoreDefaultCursor();
            return OP_CANCELL;
          }

          if (dr == DialogResult.Yes)
            deleteOrReplace = true;
        }

        int numDeleted = 0;
        rowInt = -1;
        // All deletions happen in this first pass, before anything is created, so the applications
        // built in the second pass are never hit by these removals.
        foreach (NutrientDailyLog log in GridDataSource)
        {
          rowInt++;
          // The xrefs are fetched before the skip test, but only rows that are not skipped act on
          // them.
          List<NutrientDailyLogXref> clist1 = SnapPlus.GetData.Data.getDailyLogXrefsByLogID(FarmID, log.ID);
          bool cbCell = setCheckBoxCell(rowInt);
          if (!addAll && cbCell)
            continue;

          // An xref stores the application ID but not its type, so the ID is tried as a manure
          // app, then a fertilizer app, then a lime app. The first match with a non-empty ID is
          // deleted together with the xref, so adding a row again replaces what it created
          // earlier.
          foreach (NutrientDailyLogXref xref in clist1)
          {
            //
            // First remove the created applications, if any.
            //
            object deleteObj = null;
            NutrientApps napp = SnapPlus.GetData.Data.getNutrientApp(xref.farmID, xref.nutrientAppID);
            if (napp != null && !napp.ID.Equals(Guid.Empty))
              deleteObj = napp;
            else
            {
              FertilizerApps fapp = SnapPlus.GetData.Data.getFertilizerApp(xref.farmID, xref.nutrientAppID);
              if (fapp != null && !fapp.ID.Equals(Guid.Empty))
                deleteObj = fapp;
              else
              {
                LimeApps lapp = SnapPlus.GetData.Data.getLimeApps(xref.farmID, xref.nutrientAppID);
                if (lapp != null && !lapp.ID.Equals(Guid.Empty))
                  deleteObj = lapp;
              }
            }

            UpdateData.Data.DeleteFromDatabase(deleteObj, true);
            UpdateData.Data.DeleteFromDatabase(xref, true);
          }

          // Manure-type applications are searched for the log's farm, field and crop year, and the
          // three flags are told apart by the type of each application's source.
          if (removeManure | removeGrazing | removeBiosolid)
          {
            List<NutrientApps> clist2 = SnapPlus.GetData.Data.getNutrientApps(log.farmID, log.fieldID, log.CropYear);
            foreach (NutrientApps app in clist2)
            {
              bool bDelete = false;
              NutrientSources src = SnapPlus.GetData.Data.getNutrientSource(app.farmID, app.sourceID);
              if (src != null)
              {
                // Grazing-group sources follow removeGrazing, biosolid-group sources follow
                // removeBiosolid, and every other type follows removeManure; an application whose
                // source is not found is kept.
                if (Lists.Data.ManureGrazingGroupStr.ContainsValue(src.nutrientType))
                {
                  if (removeGrazing)
                    bDelete = true;
                }
                else if (Lists.Data.ManureBiosolidGroupStr.ContainsValue(src.nutrientType))
                {
                  if (removeBiosolid)
                    bDelete = true;
                }
                else
                {
                  if (removeManure)
                    bDelete = true;
                }
              }

              if (bDelete)
              {
                int intIndex = -1;
                // An application whose season is listed in Lists.Data.Seasons is deleted only if
                // that season's flag in results is set; an unlisted season is deleted regardless.
                // Example: Seasons maps the season to 2 and results is [true, false, true], so it
                // is deleted; if it mapped to 1 it would be kept.
                if (Lists.Data.Seasons.ContainsKey(app.Season))
                {
                  intIndex = Lists.Data.Seasons[app.Season];
                  if (intIndex >= 0 && intIndex < results.Count && results[intIndex])
                  {
                    RemoveData.Data.DeleteFromList(app);
                    numDeleted++;
                  }
                }
                else
                {
                  RemoveData.Data.DeleteFromList(app);
                  numDeleted++;
                }

                // The save runs for every candidate of a selected type, whether or not its season
                // flag deleted it.
                DataAccess.Data.Save(false);
              }
            }
          }

          if (removeFertilizer)
          {
            // Fertilizer applications follow the same season rule as manure, with one save after
            // the loop.
            List<FertilizerApps> fapps = SnapPlus.GetData.Data.getFertilizerApps(log.farmID, log.fieldID, log.CropYear);
            foreach (FertilizerApps app in fapps)
            {
              int intIndex = -1;
              if (Lists.Data.Seasons.ContainsKey(app.Season))
              {
                intIndex = Lists.Data.Seasons[app.Season];
                if (intIndex >= 0 && intIndex < results.Count && results[intIndex])
                {
                  RemoveData.Data.DeleteFromList(app);
                  numDeleted++;
                }
              }
              else
              {
                RemoveData.Data.DeleteFromList(app);
                numDeleted++;
              }
            }

            DataAccess.Data.Save(false);
          }

          if (removeLime)
          {
            // Lime applications are fetched with log.farmID, log.ID and the crop year, where the
            // manure and fertilizer queries use log.fieldID.
            List<LimeApps> lapps = SnapPlus.GetData.Data.getLimeApplications(log.farmID, log.ID, log.CropYear);
            foreach (LimeApps app in lapps)
            {
              int intIndex = -1;
              if (Lists.Data.Seasons.ContainsKey(app.Season))
              {
                intIndex = Lists.Data.Seasons[app.Season];
                if (intIndex >= 0 && intIndex < results.Count && results[intIndex])
                {
                  RemoveData.Data.DeleteFromList(app);
                  numDeleted++;
                }
              }
              else
              {
                RemoveData.Data.DeleteFromList(app);
                numDeleted++;
              }
            }

            DataAccess.Data.Save(false);
          }
        }

        // Deletions are saved before the second pass, so its lookups work against the reduced
        // data.
        DataAccess.Data.Save(false);

        // These accumulators are shared by every row, so CreateNutrientApp fills them for the
        // whole grid; the new objects are saved by type afterwards.
        List<NutrientSources> nsources = new List<NutrientSources>();
        List<NutrientApps> napplications = new List<NutrientApps>();
        List<NutrientDailyLogXref> xrefs = new List<NutrientDailyLogXref>();
        List<FertilizerSources> nfsources = new List<FertilizerSources>();
        List<FertilizerApps> nfapplications = new List<FertilizerApps>();
        List<LimeSources> nlsources = new List<LimeSources>();
        List<LimeApps> nlapplications = new List<LimeApps>();
        List<Guid> updatedfieldApps = new List<Guid>();
        Guid currFarmID = SnapPlus.GetData.Data.getCurrentFarmID();
        // The source dictionaries are passed by ref to CreateNutrientApp for each row and compare
        // their keys case-insensitively.
        Dictionary<string, int> dicManureSources = new Dictionary<string, int>(StringComparer.OrdinalIgnoreCase);
        Dictionary<string, int> dicFertSources = new Dictionary<string, int>(StringComparer.OrdinalIgnoreCase);
        Dictionary<string, int> dicLimeSources = new Dictionary<string, int>(StringComparer.OrdinalIgnoreCase);
        // messageLow gathers notes on rows skipped for field or crop year reasons, and is appended
        // to the summary.
        string messageLow = "";
        rowInt = -1;
        foreach (NutrientDailyLog log in GridDataSource)
        {
          rowInt++;
          // key1 is the row's source class and key2 its source type, read by index. This relies on
          // GridDataSource being a MySortableBindingList that enumerates in index order.
          string key1 = ((MySortableBindingList<NutrientDailyLog>)GridDataSource)[rowInt].sourceClass;
          string key2 = ((MySortableBindingList<NutrientDailyLog>)GridDataSource)[rowInt].sourceType;
          bool cbCell = setCheckBoxCell(rowInt);
          if (!addAll && cbCell)
            continue;

          // Lime rows keep the solid default. Fertilizer rows read IsSolid from the fertilizer
          // source, and any other class reads it from the nutrient source; both lookups pass
          // Guid.Empty as the farm ID.
          bool isSolidSource = true;  // Nutrient and Lime sources
          if (key1.Equals("Fertilizer"))
          {
            FertilizerSources fsrc = SnapPlus.GetData.Data.getFertilizerSource(Guid.Empty, log.sourceID);
            isSolidSource = fsrc.IsSolid;
          }
          else if (!key1.Equals("Lime"))
          {
            NutrientSources src = SnapPlus.GetData.Data.getNutrientSource(Guid.Empty, log.sourceID);
            isSolidSource = src.IsSolid;
          }

          // Solid sources need at least 0.1 tons/acre and liquid sources at least 0.05 gals/acre.
          double minSpreaderRate = 0.1;
          string units = "tons/acre";
          if (!isSolidSource)
          {
            minSpreaderRate = 0.05;
            units = "gals/acre";
          }

          // Rows failing these checks are logged only to syslog, not to messageLow. Example: a
          // liquid row at 0.03 over 10 acres logs "Spreader rate < 0.05 gals/acre" and is left out
          // of the updated count.
          if (log.AcresApplied <= 0 || log.Rate < minSpreaderRate)
          {
            string msg = "";
            if (log.AcresApplied <= 0)
              msg = "Acres applied <= 0\t";

            if (log.Rate < minSpreaderRate)
              msg = msg + "Spreader rate < " + minSpreaderRate.ToString("#0.##") + " " + units;

            Syslog.Log.WriteEntry(msg, "DailyLog import failed: " + key1, Syslog.Log.Info);
            continue;
          }

          // The field is resolved by name on the current FarmID; fields with no acres and missing
          // crop years are reported through messageLow.
          Fields field = SnapPlus.GetData.Data.getFieldByName(FarmID, log.fieldName);
          if (field.Acres <= 0)
          {
            messageLow += "\r\n\tNote: Field '" + field.Name + "' acres <= 0\r\n";
            continue;
          }
          CropYears cyear = SnapPlus.GetData.Data.getCropYear(log.farmID, log.fieldID, log.CropYear);
          if (cyear == null || cyear.ID.Equals(Guid.Empty))
          {
            messageLow += "\r\n\tNote: Field '" + field.Name + "' the " + log.CropYear.ToString() + " crop year does not exist\r\n";
            continue;
          }
          // total is the applied amount, rate times acres, e.g. 3 tons/acre over 20 acres gives
          // 60.
          double total = (log.Rate * log.AcresApplied);
          if (total <= 0)
          {
            messageLow += "\r\n\tNote: Field '" + field.Name + "' total applied <= 0\r\n";
            continue;
          }

          // Each class has its own CreateNutrientApp overload, and the lime overload also receives
          // the source type. Each one adds to its class's source dictionary, source list and
          // application list, and to the shared xref list.
          if (key1.Equals("Fertilizer"))
            CreateNutrientApp(log, ref dicFertSources, ref nfsources, ref nfapplications, ref xrefs);
          else if (key1.Equals("Lime"))
            CreateNutrientApp(log, key2, ref dicLimeSources, ref nlsources, ref nlapplications, ref xrefs);
          else
            CreateNutrientApp(log, ref dicManureSources, ref nsources, ref napplications, ref xrefs);
        }

        // New sources are added and saved before any application that may refer to them.
        UpdateData.Data.AddToList(nsources, true);
        UpdateData.Data.AddToList(nfsources, true);
        UpdateData.Data.AddToList(nlsources, true);
        DataAccess.Data.Save(false);

        //
        // Add or update all the nutrient sources and nutrient applications.
        //
        int deleteCount = 0;
        // With replacement on, each new manure application removes at most one planned
        // application, and all removals happen before any addition.
        foreach (NutrientApps app in napplications)
        {
          if (deleteOrReplace)
          {
            // Candidates share farm, field, source, crop year and season code, are not actual, are
            // not already in ManureAppsAdded, and pass the xref lookup made with the new
            // application's ID. They are ordered by rate distance, e.g. new rate 5 puts 4.5 ahead
            // of 6.
            List<NutrientApps> apps = SnapPlus.GetData.Data.getNutrientApps(app.farmID, app.fieldID, app.sourceID, app.CropYear, app.SeasonCode)
                                          .Where(f => !f.IsActual &&
                                                changedArgs.ManureAppsAdded.Find(x => x.ID.Equals(f.ID)) == null &&
                                                SnapPlus.GetData.Data.getDailyLogXrefByAppID(Guid.Empty, app.ID) == null)
                                          .OrderBy(a => Math.Abs(a.Rate - app.Rate)).ToList();

            if (apps.Count > 0)
            {
              // The closest rate is removed, unless several candidates exist and the closest has a
              // different incorporation; then the first one with a matching Incorp is removed
              // instead. Example: 4.5 without and 6 with, new one with, removes 6.
              NutrientApps delete = apps[0];
              if (apps.Count > 1)
              {
                if (!delete.Incorp.Equals(app.Incorp))
                {
                  NutrientApps delete2 = apps.Find(f => (f.Incorp.Equals(app.Incorp)));
                  if (delete2 != null)
                    delete = delete2;
                }
              }

              numDeleted++;
              RemoveData.Data.DeleteFromList(delete);
              deleteCount++;
              FieldsTab.Data.AddToChangedFields(app.fieldID);
            }
          }
        }

        DataAccess.Data.Save(false);

        foreach (NutrientApps app in napplications)
        {
          // Only manure applications with a positive TotalApplied are added and counted;
          // fertilizer and lime applications below are added without this check.
          if (app.TotalApplied > 0)
          {
            UpdateData.Data.AddToList(app, false);
            changedArgs.ManureAppsAdded.Add(app);
            updated++;
            FieldsTab.Data.AddToChangedFields(app.fieldID);
          }
        }

        DataAccess.Data.Save(false);

        //
        // Add or update all the fertilizer sources and applications.
        //
        deleteCount = 0;
        foreach (FertilizerApps app in nfapplications)
        {
          // The season is remapped before the replacement search, so a pre-planting code looks for
          // planned spring applications.
          if (app.SeasonCode == 1)
          {
            // DailyLog doesn't have a pre-planting option -> 0=Spring
            app.SeasonCode = 0;
            app.Season = Lists.Data.SeasonStr[0];
          }

          if (deleteOrReplace)
          {
            // The same filter and rate ordering as for manure, still checked against
            // ManureAppsAdded.
            List<FertilizerApps> apps = SnapPlus.GetData.Data.getFertilizerApps(app.farmID, app.fieldID, app.sourceID, app.CropYear, app.SeasonCode)
                                          .Where(f => !f.IsActual &&
                                                changedArgs.ManureAppsAdded.Find(x => x.ID.Equals(f.ID)) == null &&
                                                SnapPlus.GetData.Data.getDailyLogXrefByAppID(Guid.Empty, app.ID) == null)
                                          .OrderBy(a => Math.Abs(a.Rate - app.Rate)).ToList();

            if (apps.Count > 0)
            {
              FertilizerApps delete = apps[0];
              if ( apps.Count > 1 )
              {
                if (!delete.Incorp.Equals(app.Incorp))
                {
                  FertilizerApps delete2 = apps.Find(f => (f.Incorp.Equals(app.Incorp)));
                  if (delete2 != null)
                    delete = delete2;
                }
              }

              numDeleted++;
              RemoveData.Data.DeleteFromList(delete);
              deleteCount++;
              FieldsTab.Data.AddToChangedFields(app.fieldID);
            }
          }
        }

        DataAccess.Data.Save(false);

        foreach (FertilizerApps app in nfapplications)
        {
          UpdateData.Data.AddToList(app, false);
          changedArgs.FertilizerAppsAdded.Add(app);
          updated++;
          FieldsTab.Data.AddToChangedFields(app.fieldID);
        }

        DataAccess.Data.Save(false);

        //
        // Add or update all the lime appications.
        //
        deleteCount = 0;
        foreach (LimeApps app in nlapplications)
        {
          if (deleteOrReplace)
          {
            List<LimeApps> apps = SnapPlus.GetData.Data.getLimeApps(app.farmID, app.fieldID, app.sourceID, app.CropYear, app.SeasonCode)
                                          .Where(f => !f.IsActual &&
                                                changedArgs.ManureAppsAdded.Find(x => x.ID.Equals(f.ID)) == null &&
                                                SnapPlus.GetData.Data.getDailyLogXrefByAppID(Guid.Empty, app.ID) == null)
                                          .OrderBy(a => Math.Abs(a.Rate - app.Rate)).ToList();

            // For lime only the closest rate is removed; incorporation is not compared.
            if (apps.Count > 0)
            {
              LimeApps delete = apps[0];

              numDeleted++;
              RemoveData.Data.DeleteFromList(delete);
              deleteCount++;
              FieldsTab.Data.AddToChangedFields(app.fieldID);
            }
          }
        }

        DataAccess.Data.Save(false);

        foreach (LimeApps app in nlapplications)
        {
          UpdateData.Data.AddToList(app, false);
          changedArgs.LimeAppsAdded.Add(app);
          updated++;
          if (updatedfieldApps.IndexOf(app.fieldID) < 0)
            updatedfieldApps.Add(app.fieldID);
          currFarmID = app.farmID;
          FieldsTab.Data.AddToChangedFields(app.fieldID);
        }

        DataAccess.Data.Save(false);

        // Xrefs are saved last, after the applications they point to; those with no positive
        // TotalApplied are dropped.
        foreach (NutrientDailyLogXref xref in xrefs)
        {
          if (xref.TotalApplied > 0)
            UpdateData.Data.AddToList(xref, false);
        }

        DataAccess.Data.Save(false);

        // ++rowInt turns the last row index into the row count. Example: 5 rows with 3 added gives
        // "3 of 5 daily log entries…"; an empty grid gives 0.
        returnString = updated.ToString() + " of " + ++rowInt + " daily log entries have been added to the nutrient applications.";
        if (updated == 1)
          returnString = returnString.Replace("log entries have", "log entry has");
        if (!SnapPlus.GetData.Data.isFarmCAFO())
          returnString = returnString.Replace("daily log", "record log");

        // numDeleted counts type and season removals and replacements, but not the deletions made
        // through xrefs in the first pass.
        if (numDeleted > 0)
        {
          returnString += "\r\n\r\n" + numDeleted.ToString() + " applications replaced or deleted.";
          if (numDeleted == 1)
            returnString = returnString.Replace(" applications", " planned application");
        }

        returnString += messageLow;
      }
      catch (Exception ee)
      {
        Syslog.Log.WriteEntry(ee.Message, "LIME:addToApplications", Syslog.Log.Error);
        // The caller is told of the failure; what was saved before it stays saved.
        returnString = "Operation failed: " + ee.Message;
      }

      // Reached after the catch as well, so a failure also restores the cursor.
      SnapPlus.Utility.Controls.restoreDefaultCursor();

      return returnString;
    }

    /// <summary>
    /// Adds one log row to the grid of the selected class tab and returns true only if a row was
    /// inserted and AddToList succeeded. Every guard failure returns false without changing the
    /// grid.
    /// </summary>
    private bool AddApplication()
    {
      NutrientDailyLog log;

      bool added = false;
      if (tabControlClass.SelectedTab == null)
        return added;

      DataGridView grid = getControl();
      if (grid == null)
        return added;

      int classIndex = getClassIndex();
      if (classIndex < 0)
        return added;

      // classIndex must also index MySourcesLists, which gives this class's source names.
      if (classIndex >= MySourcesLists.Count)
        return added;

      log = new NutrientDailyLog();
      log.ID = Guid.Empty;
      log.sourceClass = Lists.Data.DailyLogClassesStr[classIndex];

      int numFields = SnapPlus.GetData.Data.getFieldListCount();
      List<string> sourceList = MySourcesLists[classIndex];
      int numSources = sourceList.Count;

      //
      // We need a least one crop year for us to add a field application to daily log
      //

      List<string> cList1 = new List<string>();
      List<string> cList2 = new List<string>();
      List<string> cList3 = new List<string>();
      // cList1 holds fields that have the current crop year and cList3 every field name that
      // resolves. AddFirstRow is given only cList1.
      foreach (string name in ColumnFieldName.Items)
      {
        Fields field = SnapPlus.GetData.Data.getFieldByName(name);
        if (field == null || field.ID.Equals(Guid.Empty))
          continue;

        CropYears cropYear = SnapPlus.GetData.Data.getCropYear(field.farmID, field.ID, CurrentCropYear);
        if (cropYear != null && !cropYear.ID.Equals(Guid.Empty))
        {
          cList1.Add(name);
        }
        else
        {
          cList2.Add(name);
        }

        cList3.Add(name);
      }

      int numFieldYrs = cList3.Count;
      string caption = "You must complete entering your cropping data before adding field applications to the daily log.";
      if (!SnapPlus.GetData.Data.isFarmCAFO())
        caption = caption.Replace("daily log", "record log");
      int fieldsWithYear = cList1.Count;
      // Any of these conditions blocks the add, and the message lists each one that applies.
      if (numFields == 0 || numSources == 0 || numFieldYrs == 0 || fieldsWithYear == 0)
      {
        if (numFields == 0 || numFieldYrs == 0)
          caption += "\r\n\tNo fields have been defined.";
        if (numSources == 0)
          caption += "\r\n\r\n\tNo " + log.sourceClass + " sources have been defined.";
        if (fieldsWithYear == 0)
          caption += "\r\n\r\n\tNo fields, have a " + CurrentCropYear.ToString() + " crop year defined.";

        System.Windows.Forms.MessageBox.Show(caption);
        return added;
      }
      else if (fieldsWithYear > 0 && fieldsWithYear < numFieldYrs)
      {
        caption += "\r\n\r\n\t" + (numFieldYrs - fieldsWithYear).ToString() + " of " + numFieldYrs.ToString() + " fields, do not have a " + CurrentCropYear.ToString() + " crop year defined.";
        System.Windows.Forms.MessageBox.Show(caption);
      }

      int rowIndex = -1;
      // With no rows or no current row, a first row is built instead of copying one.
      if (grid.Rows.Count == 0 || grid.CurrentRow == null)
      {
        // record not available, create a new record
        try
        {
          int year = CurrentCropYear;
          int thisYear = DateTime.Now.Year;
          // The selected combo year becomes CurrentCropYear, but the default date's year is capped
          // at the current year so it never lies in the future.
          if (Int32.TryParse(comboBoxCropYear.SelectedItem.ToString(), out year))
          {
            CurrentCropYear = year;

            // No future
            if (year >= thisYear)
              year = thisYear;
          }

          // The default date uses today's month and day in the chosen year.
          DateTime date = new DateTime(year, DateTime.Now.Month, DateTime.Now.Day);
          List<string> sList = Lists.Data.GetKeyList(Lists.Data.DailyLogSoilConditions);

          if (IsCAFO && isManureTab())
          {
            ShowCafoNotice();
          }

          log = AddFirstRow(CurrentCropYear, date, classIndex, cList1, sList);
          log.sourceName = sourceList[0];
          setSourceInfo(log);
          // Classes 1 and 3 (fertilizer and lime) use acres code 0, which takes farmed acres
          // below; the others use code 10, which takes the season's spreadable acres.
          if (classIndex.Equals(1) || classIndex.Equals(3))  // Fertilizer or Lime
            log.AcresCode = 0;
          else
            log.AcresCode = 10;

          // rowIndex stays -1 when AddFirstRow gave no ID, and then nothing is inserted.
          if (log.ID.Equals(Guid.Empty))
            rowIndex = -1;
          else
            rowIndex = 0;

          // get seasons spreadable and farmed acres
          double spreadable = SnapPlus.GetData.Data.getSpreadableAcres(log);
          double farmed = SnapPlus.GetData.Data.getFarmedAcres(log.fieldID);
          log.AcresApplied = spreadable;
          log.fieldAcres = farmed;
          if (log.AcresCode == 0)
            log.AcresApplied = farmed;
        }
        catch (Exception ee)
        {
          // After an error the row is not inserted, because rowIndex is reset to -1.
          System.Windows.Forms.MessageBox.Show(ee.Message, "AddApplication" + log.sourceClass + "(First row)");
          Syslog.Log.WriteEntry(ee.Message, "AddApplication" + log.sourceClass + "(First row)", Syslog.Log.Error);
          rowIndex = -1;
        }
      }
      else
      {
        try
        {
          // copy the row is the user has a grid selected (current row)
          rowIndex = grid.CurrentRow.Index;
          if (rowIndex < 0 || !(rowIndex < grid.RowCount))
            return added;

          if (!(rowIndex < ((MySortableBindingList<NutrientDailyLog>)GridDataSource).Count))
            return added;

          // The current row is copied into log, then volume, loads and rate are reset to 1 so the
          // copy starts with neutral amounts.
          Classes.CopyTo(((MySortableBindingList<NutrientDailyLog>)GridDataSource)[rowIndex], log);
          log.SpreaderVolume = 1;
          log.NumberOfLoads = 1;
          log.Rate = 1;

          double spreadable = SnapPlus.GetData.Data.getSpreadableAcres(log);
          log.fieldAcres = spreadable;
          // The copy goes just below the source row and gets its own new ID.
          rowIndex++;
          log.ID = Guid.NewGuid();
        }
        catch (Exception ee)
        {
          System.Windows.Forms.MessageBox.Show(ee.Message, "AddApplication" + log.sourceClass + "(copy row) " + rowIndex.ToString());
          Syslog.Log.WriteEntry(ee.Message, "AddApplication" + log.sourceClass + "(copy row)" + rowIndex.ToString(), Syslog.Log.Error);
        }
      }

      if (rowIndex >= 0 && !log.ID.Equals(Guid.Empty))
      {
        // The driver column's item list is copied so the log's driver name can be matched
        // case-insensitively.
        DataGridViewComboBoxColumn driverCol = grid.Columns[ColumnDriver.Index] as DataGridViewComboBoxColumn;
        List<string> driverList = new List<string>();
        for (int i = 0; i < driverCol.Items.Count; i++)
          driverList.Add(driverCol.Items[i].ToString());

        int index = driverList.FindIndex(Item => Item.Equals(log.DriverName, StringComparison.OrdinalIgnoreCase));
        // DataGridView reports a combo box cell whose value is missing from its column items as a
        // data error, so an unknown driver is added and the items are re-sorted. A known one takes
        // the list's spelling.
        if (index < 0)
        {
          driverList.Add(log.DriverName);
          driverList.Sort();
          driverCol.Items.Clear();
          foreach (string item in driverList)
            driverCol.Items.Add(item);
        }
        else
        {
          log.DriverName = driverList[index];
        }

        setSourceInfo(log);
        Fields field = SnapPlus.GetData.Data.getFieldByID(log.farmID, log.fieldID);
        // setSourceInfo runs again, and getDefaultSpreadableAcres fills the acres fields of log by
        // ref before the load count is derived.
        SnapPlus.GetData.Data.getDefaultSpreadableAcres(field, ref log);

        // Example: 20 acres applied with a spreader volume of 4 gives 5 loads; a volume of 0 gives
        // 0 loads rather than dividing by zero.
        if (log.SpreaderVolume > 0)
          log.NumberOfLoads = log.AcresApplied / log.SpreaderVolume;
        else
          log.NumberOfLoads = 0;

        ((MySortableBindingList<NutrientDailyLog>)GridDataSource).Insert(rowIndex, log);
        // The Added cells are not bound: they are set again for the rows' new positions.
        loadAddedColumn();
        // log is read back from the list so the object saved is the one bound to the grid.
        log = ((MySortableBindingList<NutrientDailyLog>)GridDataSource)[rowIndex];
        // The AddToList result decides the return value; SaveToDatabase then writes the
        // NutrientDailyLog type.
        added = UpdateData.Data.AddToList(log, true);
        UpdateData.Data.SaveToDatabase(typeof(NutrientDailyLog));
        if (!added)
        {
          System.Windows.Forms.MessageBox.Show("Failed to add row", "AddApplication(" + log.sourceClass + ") " + rowIndex.ToString());
          Syslog.Log.WriteEntry("Failed to add row", "AddApplication(" + log.sourceClass + ") " + rowIndex.ToString(), Syslog.Log.Error);
        }
      }

      return added;
    }
  }
}

namespace SnapPlus
{
  using System;
  using System.Collections.Generic;
  using System.Linq;
  using DejaVu.Collections.Generic;
  using SnapPlus.Abstract;
  using SnapPlus.DejaDAL;
  using static SnapPlus.Logging.Syslog;
  using SnapPlus.Utility;

  /// <summary>
  /// Add in non-conventional data
  /// </summary>
  public partial class UpdateData : AbstractSnapPlus
  {
    #region Methods
    /// <summary>
    /// Update the model results compliance list
    /// </summary>
    /// <param name="obj">Object to possibly add to the compliance list</param>
    /// <param name="commit">commit to the database</param>
    /// <returns>true means changed</returns>
    public bool AddToList(ModelResultsCompliance obj, bool commit)
    {
      // declare return
      bool changed = false;

      // test data availability
      if (GetData.Data.isDatabaseActive())
      {
        // insure valid data for requested farm
        if (obj != null)
        {
          // validate farmID
          obj.farmID = ValidateFarmID(obj.farmID, typeof(ModelResultsCompliance));
        }

        // test object
        if (obj == null || obj.ID.Equals(Guid.Empty))
        {
          return changed;
        }

        // declare collection
        UndoRedoList<ModelResultsCompliance> list = DataAccess.Data.ModelResultsComplianceList;
        // This matches either the same ID or the same field and crop year, so an entry stored
        // under another ID for that field-year still counts as existing.
        var found = list.Find(f => f.ID.Equals(obj.ID) || (f.fieldID.Equals(obj.fieldID) && f.cropYear.Equals(obj.cropYear)));
        // Lists every entry for the field-year regardless of ID. The first of these is the one
        // kept, and the rest are treated as duplicates.
        var founds = list.FindAll(f => f.fieldID.Equals(obj.fieldID) && f.cropYear.Equals(obj.cropYear));
        // When founds is non-empty, found cannot be null, because Find uses the same field-year
        // test as one of its alternatives.
        if (founds.Count > 0)
        {
          // delete duplicates
          if (!founds[0].ID.Equals(found.ID))
          {
            // Find can return an entry matched only by ID that sits before the first field-year
            // match. That entry is removed, and the first field-year entry is kept instead.
            DeleteFromDatabase(found, false);
            found = founds[0];
          }

          // Starts at 1 so that founds[0] survives. Every later entry for the same field and crop
          // year is removed.
          for (int index = 1; index < founds.Count; ++index)
          {
            DeleteFromDatabase(founds[index], false);
          }
        }

        // test already existing
        if (found != null)
        {
          // Any existing match, by ID or by field and crop year, ends the call without adding, so
          // the return is false even after duplicates were removed above.
          return changed;
        }

        // add to list
        try
        {
          // declare
          string strFunction = "AddToList(ModelResultsCompliance obj)";

          // validate cropyearID
          var cropYearID = GetCropYearID(obj.farmID, obj.fieldID, obj.cropYearID, obj.cropYear, strFunction);
          // An empty result from GetCropYearID leaves the caller's cropYearID as it is.
          if (!cropYearID.Equals(Guid.Empty))
          {
            if (!cropYearID.Equals(obj.cropYearID))
            {
              // update
              obj.cropYearID = cropYearID;
            }
          }

          // get object from database
          ModelResultsCompliance temp = GetData.Data.getModelResultsCompliance(obj.farmID, obj.fieldID, obj.cropYear);
          // Taken before the add so that changed reflects only whether obj itself was appended.
          int count = list.Count;

          // test to commit to database
          if (commit)
          {
            // add to or update list
            if (temp == null || temp.ID.Equals(Guid.Empty))
            {
              list.Add(obj);
            }
            else
            {
              // A stored row already exists for this farm, field and crop year, so obj is not
              // added. It takes over the stored IDs instead, and changed stays false.
              obj.cropYearID = temp.cropYearID;
              obj.ID = temp.ID;
            }

            // save to database
            SaveToDatabase(typeof(ModelResultsCompliance));
          }
          else
          {
            // add to to or update list
            if (temp == null || temp.ID.Equals(Guid.Empty))
            {
              list.Add(obj);
            }
            else
            {
              obj.cropYearID = temp.cropYearID;
              obj.ID = temp.ID;
            }
          }

          // define return
          changed = list.Count > count;
        }
        catch (Exception ex)
        {
          // Failures are logged and not rethrown, so callers see only a false return.
          Log.WriteEntry(ex.Message, AddToDB, Log.Error);
        }
      }

      // False when the database is inactive, when obj is null or has an empty ID, when a match
      // already exists, or when a stored row supplied the IDs.
      return changed;
    }

    /// <summary>
    /// Update the model results PI list
    /// </summary>
    /// <param name="obj">Object to possibly add to the results PI list</param>
    /// <param name="commit">commit to the database</param>
    /// <returns>true means changed</returns>
    public bool AddToList(ModelResultsPI obj, bool commit)
    {
      // declare return
      bool changed = false;

      // test data availability
      if (GetData.Data.isDatabaseActive())
      {
        // insure valid data for requested farm
        if (obj != null)
        {
          // validate farmID
          obj.farmID = ValidateFarmID(obj.farmID, typeof(ModelResultsPI));
        }

        // test object
        if (obj == null || obj.ID.Equals(Guid.Empty))
        {
          return changed;
        }

        // declare collection
        UndoRedoList<ModelResultsPI> list = DataAccess.Data.ModelResultsPIList;
        // Same rule as the compliance list: a match by ID, or by field and crop year, blocks the
        // add.
        var found = list.Find(f => f.ID.Equals(obj.ID) || (f.fieldID.Equals(obj.fieldID) && f.cropYear.Equals(obj.cropYear)));
        var founds = list.FindAll(f => f.fieldID.Equals(obj.fieldID) && f.cropYear.Equals(obj.cropYear));
        if (founds.Count > 0)
        {
          // delete duplicates
          if (!founds[0].ID.Equals(found.ID))
          {
            DeleteFromDatabase(found, false);
            found = founds[0];
          }

          // Removes every field-year duplicate after the first.
          for (int index = 1; index < founds.Count; ++index)
          {
            DeleteFromDatabase(founds[index], false);
          }
        }

        // test already existing
        if (found != null)
        {
          return changed;
        }

        // add to list
        try
        {
          // declare
          string strFunction = "AddToList(ModelResultsPI obj)";

          // validate cropyearID
          var cropYearID = GetCropYearID(obj.farmID, obj.fieldID, obj.cropYearID, obj.cropYear, strFunction);
          if (!cropYearID.Equals(Guid.Empty))
          {
            if (!cropYearID.Equals(obj.cropYearID))
            {
              // update
              obj.cropYearID = cropYearID;
            }
          }

          // get object from database
          ModelResultsPI temp = GetData.Data.getModelResultsPI(obj.farmID, obj.fieldID, obj.cropYear);
          int count = list.Count;

          // test to commit to database
          if (commit)
          {
            // add to or update list
            if (temp == null || temp.ID.Equals(Guid.Empty))
            {
              list.Add(obj);
            }
            else
            {
              // The stored row wins. obj is not appended and carries the stored IDs back to the
              // caller.
              obj.cropYearID = temp.cropYearID;
              obj.ID = temp.ID;
            }

            // save to database
            SaveToDatabase(typeof(ModelResultsPI));
          }
          else
          {
            // add to to or update list
            if (temp == null || temp.ID.Equals(Guid.Empty))
            {
              list.Add(obj);
            }
            else
            {
              obj.cropYearID = temp.cropYearID;
              obj.ID = temp.ID;
            }
          }

          // define return
          changed = list.Count > count;
        }
        catch (Exception ex)
        {
          Log.WriteEntry(ex.Message, AddToDB, Log.Error);
        }
      }

      return changed;
    }

    /// <summary>
    /// Update the model results R2 list
    /// </summary>
    /// <param name="obj">Object to possibly add to the results R2 list</param>
    /// <param name="commit">commit to the database</param>
    /// <returns>true means changed</returns>
    public bool AddToList(ModelResultsR2 obj, bool commit)
    {
      // declare return
      bool changed = false;

      // test data availability
      if (GetData.Data.isDatabaseActive())
      {
        // insure valid data for requested farm
        if (obj != null)
        {
          // validate farmID
          obj.farmID = ValidateFarmID(obj.farmID, typeof(ModelResultsR2));
        }

        // test object
        if (obj == null || obj.ID.Equals(Guid.Empty))
        {
          return changed;
        }

        // declare collection
        UndoRedoList<ModelResultsR2> list = DataAccess.Data.ModelResultsR2List;
        // Same rule as the compliance list: a match by ID, or by field and crop year, blocks the
        // add.
        var found = list.Find(f => f.ID.Equals(obj.ID) || (f.fieldID.Equals(obj.fieldID) && f.cropYear.Equals(obj.cropYear)));
        var founds = list.FindAll(f => f.fieldID.Equals(obj.fieldID) && f.cropYear.Equals(obj.cropYear));
        if (founds.Count > 0)
        {
          // delete duplicates
          if (!founds[0].ID.Equals(found.ID))
          {
            // Replaces an ID-only match with the first field-year entry as the one kept.
            DeleteFromDatabase(found, false);
            found = founds[0];
          }

          // Removes every field-year duplicate after the first.
          for (int index = 1; index < founds.Count; ++index)
          {
            DeleteFromDatabase(founds[index], false);
          }
        }

        // test already existing
        if (found != null)
        {
          return changed;
        }

        // add to list
        try
        {
          // declare
          string strFunction = "AddToList(ModelResultsR2 obj)";

          // validate cropyearID
          var cropYearID = GetCropYearID(obj.farmID, obj.fieldID, obj.cropYearID, obj.cropYear, strFunction);
          if (!cropYearID.Equals(Guid.Empty))
          {
            if (!cropYearID.Equals(obj.cropYearID))
            {
              // update
              obj.cropYearID = cropYearID;
            }
          }

          // get object from database
          ModelResultsR2 temp = GetData.Data.getModelResultsR2(obj.farmID, obj.fieldID, obj.cropYear);
          int count = list.Count;

          // test to commit to database
          if (commit)
          {
            // add to or update list
            if (temp == null || temp.ID.Equals(Guid.Empty))
            {
              list.Add(obj);
            }
            else
            {
              // The stored row wins. obj is not appended and carries the stored IDs back to the
              // caller.
              obj.cropYearID = temp.cropYearID;
              obj.ID = temp.ID;
            }

            // save to database
            SaveToDatabase(typeof(ModelResultsR2));
          }
          else
          {
            // add to to or update list
            if (temp == null || temp.ID.Equals(Guid.Empty))
            {
              list.Add(obj);
            }
            else
            {
              obj.cropYearID = temp.cropYearID;
              obj.ID = temp.ID;
            }
          }

          // define return
          changed = list.Count > count;
        }
        catch (Exception ex)
        {
          Log.WriteEntry(ex.Message, AddToDB, Log.Error);
        }
      }

      return changed;
    }

    /// <summary>
    /// Update the model results R2 PTrade list
    /// </summary>
    /// <param name="obj">Object to possibly add to the results R2 PTrad list</param>
    /// <param name="commit">commit to the database</param>
    /// <returns>true means changed</returns>
    public bool AddToList(ModelResultsR2PTrade obj, bool commit)
    {
      // declare return
      bool changed = false;

      // test data availability
      if (GetData.Data.isDatabaseActive())
      {
        // insure valid data for requested farm
        if (obj != null)
        {
          // validate farmID
          obj.farmID = ValidateFarmID(obj.farmID, typeof(ModelResultsR2PTrade));
        }

        // test object
        if (obj == null || obj.ID.Equals(Guid.Empty))
        {
          return changed;
        }

        // declare collection
        UndoRedoList<ModelResultsR2PTrade> list = DataAccess.Data.ModelResultsR2PTradeList;
        // Same rule as the compliance list: a match by ID, or by field and crop year, blocks the
        // add.
        var found = list.Find(f => f.ID.Equals(obj.ID) || (f.fieldID.Equals(obj.fieldID) && f.cropYear.Equals(obj.cropYear)));
        var founds = list.FindAll(f => f.fieldID.Equals(obj.fieldID) && f.cropYear.Equals(obj.cropYear));
        if (founds.Count > 0)
        {
          // delete duplicates
          if (!founds[0].ID.Equals(found.ID))
          {
            // Replaces an ID-only match with the first field-year entry as the one kept.
            DeleteFromDatabase(found, false);
            found = founds[0];
          }

          // Removes every field-year duplicate after the first.
          for (int index = 1; index < founds.Count; ++index)
          {
            DeleteFromDatabase(founds[index], false);
          }
        }

        // test already existing
        if (found != null)
        {
          return changed;
        }

        // add to list
        try
        {
          // declare
          string strFunction = "AddToList(ModelResultsR2PTrade obj)";

          // validate cropyearID
          var cropYearID = GetCropYearID(obj.farmID, obj.fieldID, obj.cropYearID, obj.cropYear, strFunction);
          if (!cropYearID.Equals(Guid.Empty))
          {
            if (!cropYearID.Equals(obj.cropYearID))
            {
              // update
              obj.cropYearID = cropYearID;
            }
          }

          // get object from database
          ModelResultsR2PTrade temp = GetData.Data.getModelResultsR2PTrade(obj.farmID, obj.fieldID, obj.cropYear);
          int count = list.Count;

          // test to commit to database
          if (commit)
          {
            // add to or update list
            if (temp == null || temp.ID.Equals(Guid.Empty))
            {
              list.Add(obj);
            }
            else
            {
              // The stored row wins. obj is not appended and carries the stored IDs back to the
              // caller.
              obj.cropYearID = temp.cropYearID;
              obj.ID = temp.ID;
            }

            // save to database
            SaveToDatabase(typeof(ModelResultsR2PTrade));
          }
          else
          {
            // add to to or update list
            if (temp == null || temp.ID.Equals(Guid.Empty))
            {
              list.Add(obj);
            }
            else
            {
              obj.cropYearID = temp.cropYearID;
              obj.ID = temp.ID;
            }
          }

          // define return
          changed = list.Count > count;
        }
        catch (Exception ex)
        {
          Log.WriteEntry(ex.Message, AddToDB, Log.Error);
        }
      }

      return changed;
    }

    /// <summary>
    /// Add some Rotation data to Rotations
    /// </summary>
    /// <param name="obj">Rotation data</param>
    /// <param name="commit">commit to the database</param>
    /// <returns>true means changed</returns>
    public bool AddToList(Rotations obj, bool commit)
    {
      // declare return
      bool changed = false;

      // test data availability
      if (GetData.Data.isDatabaseActive())
      {
        // insure valid data for requested farm
        if (obj != null)
        {
          // validate farmID
          obj.farmID = ValidateFarmID(obj.farmID, typeof(Rotations));
        }

        // test object
        if (obj == null || obj.ID.Equals(Guid.Empty) || string.IsNullOrWhiteSpace(obj.Name) || obj.Name.Equals("missing", StringComparison.OrdinalIgnoreCase))
        {
          // A blank name, or the name "missing" in any letter case, is rejected along with null
          // objects and empty IDs.
          return changed;
        }

        // declare collection
        UndoRedoList<Rotations> list = DataAccess.Data.RotationsList;
        // Only the ID is checked, so two rotations with the same name can both be added.
        var found = list.Find(f => f.ID.Equals(obj.ID));

        // test already existing
        if (found != null)
        {
          return changed;
        }

        // add to Rotations
        try
        {
          int count = list.Count;
          // Both branches append. The only difference is whether the list is saved right away.
          if (commit)
          {
            // add to list
            list.Add(obj);

            // save to database
            SaveToDatabase(typeof(Rotations));
          }
          else
          {
            // add to list
            list.Add(obj);
          }

          // define return
          changed = list.Count > count;
        }
        catch (Exception ex)
        {
          Log.WriteEntry(ex.Message, AddToDB, Log.Error);
        }
      }

      return changed;
    }

    /// <summary>
    /// Add some Rotation info data to RotationData
    /// </summary>
    /// <param name="obj">Rotation data</param>
    /// <param name="commit">commit to the database</param>
    /// <returns>true means changed</returns>
    public bool AddToList(RotationData obj, bool commit)
    {
      // declare return
      bool changed = false;

      // test data availability
      if (GetData.Data.isDatabaseActive())
      {
        // insure valid data for requested farm
        if (obj != null)
        {
          // validate farmID
          obj.farmID = ValidateFarmID(obj.farmID, typeof(RotationData));
        }

        // test object
        if (obj == null || obj.ID.Equals(Guid.Empty))
        {
          return changed;
        }

        // declare collection
        UndoRedoList<RotationData> list = DataAccess.Data.RotationDataList;
        // Only the ID decides whether the entry is a duplicate.
        var found = list.Find(f => f.ID.Equals(obj.ID));

        // test already existing
        if (found != null)
        {
          return changed;
        }

        // add to RotationData
        try
        {
          int count = list.Count;
          if (commit)
          {
            // add to list
            list.Add(obj);

            // save to database
            SaveToDatabase(typeof(RotationData));
          }
          else
          {
            // add to list
            list.Add(obj);
          }

          // define return
          changed = list.Count > count;
        }
        catch (Exception ex)
        {
          Log.WriteEntry(ex.Message, AddToDB, Log.Error);
        }
      }

      return changed;
    }

    /// <summary>
    /// Add some Rotation datas to RotationData
    /// </summary>
    /// <param name="objs">multiple Rotation datas</param>
    /// <param name="commit">commit to the database</param>
    /// <returns>true means changed</returns>
    public int AddToList(List<RotationData> objs, bool commit)
    {
      // define return
      int countChanged = -objs.Count;
      // When the database is inactive, nothing is added and the return is minus the input count.
      if (GetData.Data.isDatabaseActive())
      {
        // add to RotationData
        try
        {
          // test to commit to database
          if (commit)
          {
            // add to list
            foreach (RotationData obj in objs)
            {
              // Each item is added without its own save, so the whole batch is written by the
              // single save after the loop.
              if (this.AddToList(obj, false))
              {
                // countChanged starts at minus the input count, so the result is added minus
                // offered. For example, 3 offered and 2 added gives -1, and all 3 added gives 0.
                ++countChanged;
              }
            }

            // save to database
            SaveToDatabase(typeof(RotationData));
          }
          else
          {
            // add to list
            foreach (RotationData obj in objs)
            {
              if (this.AddToList(obj, false)) ++countChanged;
            }
          }
        }
        catch (Exception ex)
        {
          // An exception stops the loop, but items already appended stay in the list and are not
          // saved.
          Log.WriteEntry(ex.Message, AddToDBL, Log.Error);
        }
      }

      return countChanged;
    }

    /// <summary>
    /// Add some Rotation data to RotationApps
    /// </summary>
    /// <param name="obj">Rotation data</param>
    /// <param name="commit">commit to the database</param>
    /// <returns>true means changed</returns>
    public bool AddToList(RotationApps obj, bool commit)
    {
      // declare return
      bool changed = false;

      // test data availability
      if (GetData.Data.isDatabaseActive())
      {
        // insure valid data for requested farm
        if (obj != null)
        {
          // validate farmID
          obj.farmID = ValidateFarmID(obj.farmID, typeof(RotationApps));
        }

        // test object
        if (obj == null || obj.ID.Equals(Guid.Empty))
        {
          return changed;
        }

        // declare collection
        UndoRedoList<RotationApps> list = DataAccess.Data.RotationAppsList;
        // Only the ID decides whether the entry is a duplicate.
        var found = list.Find(f => f.ID.Equals(obj.ID));

        // test already existing
        if (found != null)
        {
          return changed;
        }

        // add to RotationApps
        try
        {
          int count = list.Count;
          if (commit)
          {
            // add to list
            list.Add(obj);

            // save to database
            SaveToDatabase(typeof(RotationApps));
          }
          else
          {
            // add to list
            list.Add(obj);
          }

          // define return
          changed = list.Count > count;
        }
        catch (Exception ex)
        {
          Log.WriteEntry(ex.Message, AddToDB, Log.Error);
        }
      }

      return changed;
    }

    /// <summary>
    /// Add some County data to SelectedCounties
    /// </summary>
    /// <param name="obj">County data</param>
    /// <param name="commit">commit to the database</param>
    /// <returns>true means changed</returns>
    public bool AddToList(SelectedCounties obj, bool commit)
    {
      // declare return
      bool changed = false;

      // test data availability
      if (GetData.Data.isDatabaseActive())
      {
        // insure valid data for requested farm
        if (obj != null)
        {
          // validate farmID
          obj.farmID = ValidateFarmID(obj.farmID, typeof(SelectedCounties));
        }

        // test object
        if (obj == null || obj.ID.Equals(Guid.Empty) || string.IsNullOrWhiteSpace(obj.countyName) || obj.countyName.Equals("missing", StringComparison.OrdinalIgnoreCase))
        {
          // A blank county name, or "missing" in any letter case, is rejected.
          return changed;
        }

        // declare collection
        UndoRedoList<SelectedCounties> list = DataAccess.Data.SelectedCountiesList;
        // A county already present under a different ID still blocks the add when its name matches
        // ignoring case.
        var found = list.Find(f => f.ID.Equals(obj.ID) || f.countyName.Equals(obj.countyName, StringComparison.OrdinalIgnoreCase));

        // test already existing
        if (found != null)
        {
          return changed;
        }

        // add to SelectedCounties
        try
        {
          int count = list.Count;
          if (commit)
          {
            // add to list
            list.Add(obj);

            // save to database
            SaveToDatabase(typeof(SelectedCounties));
          }
          else
          {
            // add to list
            list.Add(obj);
          }

          // define return
          changed = list.Count > count;
        }
        catch (Exception ex)
        {
          Log.WriteEntry(ex.Message, AddToDB, Log.Error);
        }
      }

      return changed;
    }

    /// <summary>
    /// Add some Crop data to SelectedCrops
    /// </summary>
    /// <param name="obj">Crop data</param>
    /// <param name="commit">commit to the database</param>
    /// <returns>true means changed</returns>
    public bool AddToList(SelectedCrops obj, bool commit)
    {
      // declare return
      bool changed = false;

      // test data availability
      if (GetData.Data.isDatabaseActive())
      {
        // insure valid data for requested farm
        if (obj != null)
        {
          // validate farmID
          obj.farmID = ValidateFarmID(obj.farmID, typeof(SelectedCrops));
        }

        // test object
        if (obj == null || obj.ID.Equals(Guid.Empty) || string.IsNullOrWhiteSpace(obj.cropName) || obj.cropName.Equals("missing", StringComparison.OrdinalIgnoreCase))
        {
          return changed;
        }

        // declare collection
        UndoRedoList<SelectedCrops> list = DataAccess.Data.SelectedCropsList;
        // A crop already present under a different ID still blocks the add when its name matches
        // ignoring case.
        var found = list.Find(f => f.ID.Equals(obj.ID) || f.cropName.Equals(obj.cropName, StringComparison.OrdinalIgnoreCase));

        // test already existing
        if (found != null)
        {
          return changed;
        }

        // add to SelectedCropss
        try
        {
          int count = list.Count;
          if (commit)
          {
            // add to list
            list.Add(obj);

            // save to database
            SaveToDatabase(typeof(SelectedCrops));
          }
          else
          {
            // add to list
            list.Add(obj);
          }

          // define return
          changed = list.Count > count;
        }
        catch (Exception ex)
        {
          Log.WriteEntry(ex.Message, AddToDB, Log.Error);
        }
      }

      return changed;
    }

    /// <summary>
    /// Update snapmapfarms
    /// </summary>
    /// <param name="obj">Field data</param>
    /// <param name="commit">commit to the database</param>
    /// <returns>true means changed</returns>
    public bool AddToList(mapFarm obj, bool commit)
    {
      // declare return
      bool changed = false;

      // test data availability
      if (GetData.Data.isDatabaseActive())
      {
        // insure valid data for requested farm
        if (obj != null)
        {
          // validate farmID
          obj.farmID = ValidateFarmID(obj.farmID, typeof(mapFarm));
        }

        // test object
        if (obj == null || obj.ID.Equals(Guid.Empty) || string.IsNullOrWhiteSpace(obj.SnapMapFarmID))
        {
          // A blank SnapMapFarmID is rejected.
          return changed;
        }

        // declare collection
        UndoRedoList<mapFarm> list = DataAccess.Data.mapFarmList;

        // there can only be one snapmap farm per snap farm
        if (list.Count > 0)
        {
          // The list holds at most one map farm. Any later one is refused whatever its ID, even
          // when it differs from the one present.
          return changed;
        }

        // add to snapmapsfarms
        try
        {
          int count = list.Count;
          if (commit)
          {
            // add to list
            list.Add(obj);

            // save to database
            SaveToDatabase(typeof(mapFarm));
          }
          else
          {
            // add to list
            list.Add(obj);
          }

          // define return
          changed = list.Count > count;
        }
        catch (Exception ex)
        {
          Log.WriteEntry(ex.Message, AddToDB, Log.Error);
        }
      }

      return changed;
    }

    /// <summary>
    /// Update or add snapmapfield to the list
    /// </summary>
    /// <param name="obj">Field data</param>
    /// <param name="commit">commit to the database</param>
    /// <returns>true means changed</returns>
    public bool AddToList(mapFields obj, bool commit)
    {
      // declare return
      bool changed = false;

      // test data availability
      if (GetData.Data.isDatabaseActive())
      {
        // insure valid data for requested farm
        if (obj != null)
        {
          // validate farmID
          obj.farmID = ValidateFarmID(obj.farmID, typeof(mapFields));
        }

        // test object
        if (obj == null || obj.ID.Equals(Guid.Empty) || string.IsNullOrWhiteSpace(obj.Name) || obj.Name.Equals("missing", StringComparison.OrdinalIgnoreCase))
        {
          // A blank field name, or "missing" in any letter case, is rejected.
          return changed;
        }

        // declare collection
        UndoRedoList<mapFields> list = DataAccess.Data.mapFieldsList;
        
        // test already existing
        var found = list.Find(f => (f.ID.Equals(obj.ID)) || ((!string.IsNullOrWhiteSpace(f.SnapMapFieldID) && f.SnapMapFieldID.Equals(obj.SnapMapFieldID)) || f.Name.Equals(obj.Name, StringComparison.OrdinalIgnoreCase)));

        // test already existing
        if (found != null)
        {
          // assign special values and move them into found
          try
          {
            // The kept entry's ID and fieldID are saved before CopyTo overwrites them with obj's
            // values.
            Guid ID = found.ID;
            Guid fieldID = found.fieldID;

            // obj's name and map field ID are kept aside so they can be reapplied only when not
            // blank.
            string strName = obj.Name;
            string snapmapfieldID = obj.SnapMapFieldID;

            // test to commit to database
            if (commit)
            {
              // Overwrites the matched entry in place instead of adding obj, so the list keeps one
              // entry per ID, map field ID or name.
              Classes.CopyTo(obj, found);

              // restore values
              found.ID = ID;

              // An empty fieldID on the matched entry is not restored, so obj's fieldID from
              // CopyTo remains.
              if (!fieldID.Equals(Guid.Empty))
              {
                found.fieldID = fieldID;
              }

              if (!string.IsNullOrWhiteSpace(strName))
              {
                found.Name = strName;
              }

              if (!string.IsNullOrWhiteSpace(snapmapfieldID))
              {
                found.SnapMapFieldID = snapmapfieldID;
              }

              // save to database
              SaveToDatabase(typeof(mapFields));
            }
            else
            {
              // Same in-place overwrite as the commit branch, without saving.
              Classes.CopyTo(obj, found);

              // restore values
              found.ID = ID;

              if (!fieldID.Equals(Guid.Empty))
              {
                found.fieldID = fieldID;
              }

              if (!string.IsNullOrWhiteSpace(strName))
              {
                found.Name = strName;
              }

              if (!string.IsNullOrWhiteSpace(snapmapfieldID))
              {
                found.SnapMapFieldID = snapmapfieldID;
              }
            }

            // Returns true for any match, even when the copy changed no values.
            return true;
          }
          catch (Exception ex)
          {
            // A copy failure is logged and reported as unchanged. The entry may already be partly
            // overwritten.
            Log.WriteEntry(ex.Message, "AddToList() - Copy", Log.Error);
            return changed;
          }
        }

        // add mapField
        try
        {
          int count = list.Count;
          if (commit)
          {
            // add to list
            list.Add(obj);

            // save to database
            SaveToDatabase(typeof(mapFields));
          }
          else
          {
            // add to list
            list.Add(obj);
          }

          // define return
          changed = list.Count > count;
        }
        catch (Exception ex)
        {
          Log.WriteEntry(ex.Message, AddToDB, Log.Error);
        }
      }

      return changed;
    }

    /// <summary>
    /// Add some mapFields to mapField's list
    /// </summary>
    /// <param name="objs">multiple mapField</param>
    /// <param name="commit">commit to the database</param>
    /// <returns>true means changed</returns>
    public int AddToList(List<mapFields> objs, bool commit)
    {
      // define return
      int countChanged = -objs.Count;
      if (GetData.Data.isDatabaseActive())
      {
        // add to mapFields
        try
        {
          // test to commit to database
          if (commit)
          {
            // add to list
            foreach (mapFields obj in objs)
            {
              // A match updates the entry in place and still returns true, so updates count toward
              // the batch total the same as additions.
              if (this.AddToList(obj, false))
              {
                ++countChanged;
              }
            }

            // save to database
            SaveToDatabase(typeof(mapFields));
          }
          else
          {
            // add to list
            foreach (mapFields obj in objs)
            {
              if (this.AddToList(obj, false)) ++countChanged;
            }
          }
        }
        catch (Exception ex)
        {
          Log.WriteEntry(ex.Message, AddToDBL, Log.Error);
        }
      }

      return countChanged;
    }

    /// <summary>
    /// Add some mapFieldSoil data to mapFieldSoils
    /// </summary>
    /// <param name="obj">mapFieldSoil data</param>
    /// <param name="commit">commit to the database</param>
    /// <returns>true means changed</returns>
    public bool AddToList(mapFieldSoils obj, bool commit)
    {
      // declare return
      bool changed = false;

      // test data availability
      if (GetData.Data.isDatabaseActive())
      {
        // test object
        if (obj == null || obj.ID.Equals(Guid.Empty))
        {
          // Unlike most lists here, farmID is not validated for soils, so obj is stored with the
          // farmID it arrived with.
          return changed;
        }

        // declare collection
        UndoRedoList<mapFieldSoils> list = DataAccess.Data.mapFieldSoilsList;
        // Only the ID decides whether the entry is a duplicate.
        var found = list.Find(f => f.ID.Equals(obj.ID));

        // test already existing
        if (found != null)
        {
          return changed;
        }

        // add to mapFieldSoils
        try
        {
          int count = list.Count;
          if (commit)
          {
            // add to list
            list.Add(obj);

            // save to database
            SaveToDatabase(typeof(mapFieldSoils));
          }
          else
          {
            // add to list
            list.Add(obj);
          }

          // define return
          changed = list.Count > count;
        }
        catch (Exception ex)
        {
          Log.WriteEntry(ex.Message, AddToDB, Log.Error);
        }
      }

      return changed;
    }

    /// <summary>
    /// Add some mapFieldSoils to mapFieldSoil's list
    /// </summary>
    /// <param name="objs">multiple mapFieldSoil</param>
    /// <param name="commit">commit to the database</param>
    /// <returns>true means changed</returns>
    public int AddToList(List<mapFieldSoils> objs, bool commit)
    {
      // define return
      int countChanged = -objs.Count;
      if (GetData.Data.isDatabaseActive())
      {
        // add to mapFieldSoils
        try
        {
          // test to commit to database
          if (commit)
          {
            // add to list
            foreach (mapFieldSoils obj in objs)
            {
              // Each soil entry is added without saving, and one save covers the batch.
              if (this.AddToList(obj, false))
              {
                ++countChanged;
              }
            }

            // save to database
            SaveToDatabase(typeof(mapFieldSoils));
          }
          else
          {
            // add to list
            foreach (mapFieldSoils obj in objs)
            {
              if (this.AddToList(obj, false)) ++countChanged;
            }
          }
        }
        catch (Exception ex)
        {
          Log.WriteEntry(ex.Message, AddToDBL, Log.Error);
        }
      }

      return countChanged;
    }

    /// <summary>
    /// Update restrictions
    /// </summary>
    /// <param name="obj">Restriction data</param>
    /// <param name="commit">commit to the database</param>
    /// <returns>true means changed</returns>
    public bool AddToList(mapRestrictions obj, bool commit)
    {
      // declare return
      bool changed = false;

      // test data availability
      if (GetData.Data.isDatabaseActive())
      {
        // test object
        if (obj == null || obj.ID.Equals(Guid.Empty))
        {
          // farmID is not validated for restrictions either.
          return changed;
        }

        // declare collection
        UndoRedoList<mapRestrictions> list = DataAccess.Data.mapRestrictionsList;
        var found = list.Find(f => f.ID.Equals(obj.ID));

        // test already existing
        if (found != null)
        {
          return changed;
        }

        // add to mapRestrictions
        try
        {
          // validate data
          if (obj.Acres < 1e-06 || obj.PercentOfField < 0.001)
          {
            // The field is looked up only to name it in the log message.
            mapFields field = GetData.Data.getMapField(obj.fieldID, obj.SnapMapFieldID);
            string message = "code " + obj.RestrictionCode.ToString() + "; acres = " + obj.Acres.ToString() + "; % of field " + obj.PercentOfField.ToString();
            string snapMapFeature = string.Empty;
            // The restriction code gets a readable feature name only when the lookup table holds
            // that code. Otherwise the message shows just the code.
            if (Lists.Data.MapRestrictionFeaturesStr.ContainsKey(obj.RestrictionCode))
            {
              snapMapFeature = Lists.Data.MapRestrictionFeaturesStr[obj.RestrictionCode];
            }

            if (!string.IsNullOrEmpty(snapMapFeature))
            {
              message = "name: '" + snapMapFeature + "'; " + message;
            }

            message = "Rejected restriction::Field: " + field.Name + "; " + message;
            Log.WriteEntry(message, "DAL::UpdateData AddToList(mapRestrictions)", Log.Info);
            // Only PercentOfField is zeroed. Acres keeps its original value.
            obj.PercentOfField = 0;
          }

          // add to list
          int count = list.Count;
          if (commit)
          {
            // add to list
            list.Add(obj);

            // save to database
            SaveToDatabase(typeof(mapRestrictions));
          }
          else
          {
            // add to list
            list.Add(obj);
          }

          // define return
          changed = list.Count > count;
        }
        catch (Exception ex)
        {
          Log.WriteEntry(ex.Message, AddToDB, Log.Error);
        }
      }

      return changed;
    }

    /// <summary>
    /// Add some mapRestrictions to mapRestriction's list
    /// </summary>
    /// <param name="objs">multiple mapRestriction</param>
    /// <param name="commit">commit to the database</param>
    /// <returns>true means changed</returns>
    public int AddToList(List<mapRestrictions> objs, bool commit)
    {
      // define return
      int countChanged = -objs.Count;
      if (GetData.Data.isDatabaseActive())
      {
        // add to mapRestrictions
        try
        {
          // test to commit to database
          if (commit)
          {
            // add to list
            foreach (mapRestrictions obj in objs)
            {
              // Each restriction goes through the same small-value check and is added without its
              // own save, with one save after the loop.
              if (this.AddToList(obj, false))
              {
                ++countChanged;
              }
            }

            // save to database
            SaveToDatabase(typeof(mapRestrictions));
          }
          else
          {
            // add to list
            foreach (mapRestrictions obj in objs)
            {
              if (this.AddToList(obj, false)) ++countChanged;
            }
          }
        }
        catch (Exception ex)
        {
          Log.WriteEntry(ex.Message, AddToDBL, Log.Error);
        }
      }

      return countChanged;
    }
    #endregion Methods
  }
}

using System;
using System.Collections.Generic;
using System.Linq;
using SnapPlus.Abstract;
using static SnapPlus.Logging.Syslog;
using SnapPlus.DejaDAL;
using SnapPlus.Utility;

namespace SnapPlus
{
  public partial class GetData : AbstractSnapPlus
  {
    /// <summary>
    /// Finds the minimum and maximum years in the dailylog table for a field or a farm.
    /// </summary>
    /// <param name="farmID"></param>
    /// <param name="fieldID"></param>
    /// <param name="minYear"></param>
    /// <param name="maxYear"></param>
    /// <returns></returns>
    public bool getMinMaxDailyLog(Guid farmID, Guid fieldID, out int minYear, out int maxYear)
    {
      // Both outs start as an inverted range, MaxValue and MinValue, so an empty result or an
      // exception leaves minYear greater than maxYear and the method returns false.
      string functionName = "getMinMaxDailyLog(firstYear to lastYear)";
      farmID = getFarmID(farmID);
      minYear = System.Int32.MaxValue;
      maxYear = System.Int32.MinValue;

      try
      {
        List<NutrientDailyLog> list;

        // An empty fieldID means no field filter, so the logs of the farm are used.
        if(fieldID.Equals(Guid.Empty))
        {
          // Only crop years 1981 to 2099 count. The list is sorted by year so its first and last
          // items hold the minimum and maximum.
          list = DataAccess.Data.NutrientDailyLogList.FindAll(Item => Item.farmID.Equals(farmID) && Item.CropYear >= 1981 && Item.CropYear <= 2099).OrderBy(Item => Item.CropYear).ToList();
        }
        else
        {
          list = DataAccess.Data.NutrientDailyLogList.FindAll(Item => Item.fieldID.Equals(fieldID) && Item.CropYear >= 1981 && Item.CropYear <= 2099).OrderBy(Item => Item.CropYear).ToList();
        }
        int count = list.Count;
        if(count > 0)
        {
          minYear = list[0].CropYear;
          maxYear = list[count - 1].CropYear;
        }
      } 
      catch(Exception ex)
      {
        string msg = ex.Message;
        Log.WriteEntry(msg, className + functionName, Log.Error);
      } 

      // Either test alone detects the inverted range left when no log was found.
      if(minYear > maxYear || maxYear < minYear)
      {
        return false;
      }
      return true;
    }

    /// <summary>
    /// Get a list of all the nutrient daily log xref records in the database.
    /// </summary>
    /// <returns>List of NutrientDailyLogXref</returns>
    public List<NutrientDailyLogXref> getDailyLogXrefs()
    {
      List<NutrientDailyLogXref> list = new List<NutrientDailyLogXref>();

      try
      {
        if(isDatabaseActive())
        {
          // When the database is not active, an empty list is returned rather than null.
          list = DataAccess.Data.NutrientDailyLogXrefList.FindAll(item => true);
        }
      } 
      catch(Exception ex)
      {
        Log.WriteEntry("DataAccess problem with NutrientDailyLogXrefList: " + ex.Message, Log.Error);
      }

      return list;        
    }

    /// <summary>
    /// Find a nutrient app in the NutrientDailyLogXref list using the nutrientAppID.
    /// </summary>
    /// <param name="farmID"></param>
    /// <param name="appID"></param>
    /// <returns>List of NutrientDailyLogXref</returns>
    public List<NutrientDailyLogXref> getDailyLogXrefsByAppID(Guid farmID, Guid appID)
    {
      farmID = getFarmID(farmID);
      return DataAccess.Data.NutrientDailyLogXrefList.FindAll(Item => Item.nutrientAppID.Equals(appID));
    }

    /// <summary>
    /// Find a nutrient app in the NutrientDailyLogXref list using the nutrientDailyLogID.
    /// </summary>
    /// <param name="farmID"></param>
    /// <param name="ID">This must be the primary key for the NutrientDailyLog table. Example appLog.ID</param>
    /// <returns>List of NutrientDailyLogXref</returns>
    public List<NutrientDailyLogXref> getDailyLogXrefsByLogID(Guid farmID, Guid ID)
    {
      farmID = getFarmID(farmID);
      return DataAccess.Data.NutrientDailyLogXrefList.FindAll(Item => Item.dailyLogID.Equals(ID));
    }

    /// <summary>
    /// Find the NutrientDailyLogXref by appID. This function assumes that each appID is unique.
    /// </summary>
    /// <param name="farmID"></param>
    /// <param name="appID"></param>
    /// <returns>NutrientDailyLogXref</returns>
    public NutrientDailyLogXref getDailyLogXrefByAppID(Guid farmID, Guid appID)
    {
      farmID = getFarmID(farmID);
      return DataAccess.Data.NutrientDailyLogXrefList.Find(Item => Item.nutrientAppID.Equals(appID));
    }

    /// <summary>
    /// Find the NutrientDailyLogXref by logID. This function assumes that each logID is unique.
    /// </summary>
    /// <param name="farmID"></param>
    /// <param name="logID"></param>
    /// <returns>NutrientDailyLogXref</returns>
    public NutrientDailyLogXref getDailyLogXrefByLogID(Guid farmID, Guid logID)
    {
      farmID = getFarmID(farmID);
      return DataAccess.Data.NutrientDailyLogXrefList.Find(Item => Item.dailyLogID.Equals(logID));
    }

    /// <summary>
    /// Finds a NutrientDailyLog by its ID. This function returns a new NutrientDailyLog if it cannot find a log that matches the id.
    /// </summary>
    /// <param name="farmID"></param>
    /// <param name="ID"></param>
    /// <returns>NutrientDailyLog</returns>
    public NutrientDailyLog getDailyLog(Guid farmID, Guid ID)
    {
      farmID = getFarmID(farmID);
      // When there is no match, the placeholder has an empty ID and IsDirty set, so callers can
      // tell it from a stored log by its ID.
      NutrientDailyLog dailyLog = DataAccess.Data.NutrientDailyLogList.Find(Item => Item.ID.Equals(ID));
      
      if(dailyLog == null) 
      {
        dailyLog = new NutrientDailyLog();
        dailyLog.ID = System.Guid.Empty;
        dailyLog.farmID = farmID;
        dailyLog.IsDirty = true;
      }
      return dailyLog;
    }

    /// <summary>
    /// Finds a NutrientDailyLog by the NutrientApp ID. This function returns the log that matches the id. This function assumes that 
    /// any planned manure application can only have one daily log. If it does have more than one,  then it will only return the
    /// first log that matches the app ID.
    /// </summary>
    /// <param name="farmID"></param>
    /// <param name="appID"></param>
    /// <returns>NutrientDailyLog</returns>
    public NutrientDailyLog getDailyLogByAppID(Guid farmID, Guid appID)
    {
      farmID = getFarmID(farmID);
      // This returns null when no log matches; unlike getDailyLog, no placeholder is created.
      return DataAccess.Data.NutrientDailyLogList.Find(Item => Item.plannedAppID.Equals(appID));
    }

    /// <summary>
    /// Check if an applications manure daily log entry is a duplicate of an existing NutrientDailyLog. The isCafo determines what fields
    /// are used in comparison. If the field is CAFO, then the check also compares the Soil Conditions and Weather. A non-CAFO farm does
    /// not perform this additional check.
    /// </summary>
    /// <param name="isCafo"></param>
    /// <param name="farmID"></param>
    /// <param name="fieldID"></param>
    /// <param name="AppDate"></param>
    /// <param name="AcresApplied"></param>
    /// <param name="sourceName"></param>
    /// <param name="SpreaderVolume"></param>
    /// <param name="NumberOfLoads"></param>
    /// <param name="SoilConditions"></param>
    /// <param name="Weather"></param>
    /// <param name="Application"></param>
    /// <returns>bool</returns>
    public bool isDailyLogDuplicate(bool isCafo, Guid farmID, Guid fieldID, string AppDate, double AcresApplied, string sourceName, double SpreaderVolume, double NumberOfLoads, string SoilConditions, string Weather, string Application)
    {
      NutrientDailyLog dailyLog = null;
      farmID = getFarmID(farmID);
      
      // Every field is compared with exact equality, including the doubles and the AppDate string,
      // so values with small rounding differences, or dates written in other formats, do not count
      // as duplicates.
      if(isCafo)
      {
        dailyLog = DataAccess.Data.NutrientDailyLogList.Find(Item => 
          Item.fieldID.Equals(fieldID) && Item.AppDate.Equals(AppDate) && Item.AcresApplied.Equals(AcresApplied)
          && Item.sourceName.Equals(sourceName) && Item.SpreaderVolume.Equals(SpreaderVolume) && Item.NumberOfLoads.Equals(NumberOfLoads)
          && Item.SoilConditions.Equals(SoilConditions) && Item.Weather.Equals(Weather) && Item.Application.Equals(Application));
      }
      else
      {
        dailyLog = DataAccess.Data.NutrientDailyLogList.Find(Item => 
          Item.fieldID.Equals(fieldID) && Item.AppDate.Equals(AppDate) && Item.AcresApplied.Equals(AcresApplied)
          && Item.sourceName.Equals(sourceName) && Item.SpreaderVolume.Equals(SpreaderVolume) && Item.NumberOfLoads.Equals(NumberOfLoads)
          && Item.Application.Equals(Application));
      }
      return dailyLog != null;
    }

    /// <summary>
    /// Check if an applications manure daily log entry is a duplicate of an existing NutrientDailyLog. The isCafo determines what fields
    /// are used in comparison. If the field is CAFO, then the check also compares the Soil Conditions and Weather. A non-CAFO farm does
    /// not perform this additional check.
    /// </summary>
    /// <param name="isCafo"></param>
    /// <param name="farmID"></param>
    /// <param name="fieldID"></param>
    /// <param name="AppDate"></param>
    /// <param name="AcresApplied"></param>
    /// <param name="sourceName"></param>
    /// <param name="SpreaderVolume"></param>
    /// <param name="SoilConditions"></param>
    /// <param name="Weather"></param>
    /// <returns>The matching NutrientDailyLog, or null</returns>
    public NutrientDailyLog isDailyLogDuplicate(bool isCafo, Guid farmID, Guid fieldID, string AppDate, double AcresApplied, string sourceName, double SpreaderVolume, string SoilConditions, string Weather)
    {
      NutrientDailyLog dailyLog = null;
      farmID = getFarmID(farmID);
      
      if(isCafo)
      {
        // Unlike the overload above, this version does not compare NumberOfLoads or Application,
        // and it returns the matching log instead of a flag.
        dailyLog = DataAccess.Data.NutrientDailyLogList.Find(Item => 
          Item.fieldID.Equals(fieldID) && Item.AppDate.Equals(AppDate) && Item.AcresApplied.Equals(AcresApplied)
          && Item.sourceName.Equals(sourceName) && Item.SpreaderVolume.Equals(SpreaderVolume)
          && Item.SoilConditions.Equals(SoilConditions) && Item.Weather.Equals(Weather));
      }
      else
      {
        dailyLog = DataAccess.Data.NutrientDailyLogList.Find(Item => 
          Item.fieldID.Equals(fieldID) && Item.AppDate.Equals(AppDate) && Item.AcresApplied.Equals(AcresApplied)
          && Item.sourceName.Equals(sourceName) && Item.SpreaderVolume.Equals(SpreaderVolume));
      }
      return dailyLog;
    }

    /// <summary>
    /// Gets the daily logs ordered by crop year
    /// </summary>
    /// <param name="farmID"></param>
    /// <returns>List of the daily logs, ordered by year.</returns>
    public List<NutrientDailyLog> getDailyLogs(Guid farmID)
    {
      farmID = getFarmID(farmID);
      return DataAccess.Data.NutrientDailyLogList.FindAll(Item => Item.farmID.Equals(farmID)).OrderBy(Item => Item.CropYear).ToList();
    }

    /// <summary>
    /// Finds all daily logs that match the cropyear and source class (found in the Utility constant)
    /// </summary>
    /// <param name="farmID"></param>
    /// <param name="cropYear"></param>
    /// <param name="sourceCode">SourceClassCode constant</param>
    /// <returns>List, ordered by the field name</returns>
    public List<NutrientDailyLog> getDailyLogs(Guid farmID, int cropYear, int sourceCode)
    {
      string sourceClass;

      farmID = getFarmID(farmID);

      List<NutrientDailyLog> list = new List<NutrientDailyLog>();

      // An unknown source code gives an empty list. The class match uses StartsWith, so any source
      // class beginning with the mapped string is included.
      if(Lists.Data.DailyLogClassesStr.ContainsKey(sourceCode))
      {
        sourceClass = Lists.Data.DailyLogClassesStr[sourceCode];

        list = DataAccess.Data.NutrientDailyLogList.FindAll(Item => 
              Item.farmID.Equals(farmID) && Item.sourceClass.StartsWith(sourceClass) && Item.CropYear.Equals(cropYear)
          ).OrderBy(o => o.fieldName).ToList();
      }
      return list;
    }

    /// <summary>
    /// Get the daily logs by FK sourceID
    /// </summary>
    /// <param name="farmID"></param>
    /// <param name="sourceID"></param>
    /// <returns>List of the daily logs, ordered by year.</returns>
    public List<NutrientDailyLog> getDailyLogsBySourceID(Guid farmID, Guid sourceID)
    {
      farmID = getFarmID(farmID);
      return DataAccess.Data.NutrientDailyLogList.FindAll(Item => Item.farmID.Equals(farmID) && Item.sourceID.Equals(sourceID)).OrderBy(Item => Item.CropYear).ToList();
    }
    
    /// <summary>
    /// Finds all daily logs that match the field ID. The field ID acts as a filter, so all
    /// fields in every crop year is returned by this function.
    /// </summary>
    /// <param name="farmID"></param>
    /// <param name="fieldID"></param>
    /// <returns>List of NutrientDailyLog.</returns>
    public List<NutrientDailyLog> getDailyLogs(Guid farmID, Guid fieldID)
    {
      // Neither the farm ID nor getFarmID is used here; only the field ID filters the logs.
      return DataAccess.Data.NutrientDailyLogList.FindAll(Item => Item.fieldID.Equals(fieldID));
    }

    /// <summary>
    /// Finds all daily logs that match the field ID and source ID, plus the date. A blank date essentially acts as
    /// a wildcard to finde every daily log that match the fieldID and source ID for all dates.
    /// </summary>
    /// <param name="farmID"></param>
    /// <param name="fieldID"></param>
    /// <param name="sourceID"></param>
    /// <param name="theDate"></param>
    /// <returns></returns>
    public List<NutrientDailyLog> getDailyLogs(Guid farmID, Guid fieldID, Guid sourceID, string theDate)
    {
      DateTime result; 
      // A date that cannot be parsed is treated as blank, which drops the date filter, so every
      // date is returned instead of none.
      if(!DateTime.TryParse(theDate, out result))
      {
        theDate = "";
      }
      farmID = getFarmID(farmID);
      List<NutrientDailyLog> list = DataAccess.Data.NutrientDailyLogList.FindAll(Item => Item.fieldID.Equals(fieldID) && Item.sourceID.Equals(sourceID)).OrderBy(Item => Item.CropYear).ToList();
      if(!theDate.Equals(""))
      {
        // After parsing succeeds, the match is still an exact string comparison with the AppDate
        // passed in, not with the parsed DateTime.
        list = list.FindAll(Item => Item.AppDate.Equals(theDate));
      }
      return list;
    }
 
    public List<NutrientDailyLog> getNutrientDailyLog(Guid farmID, string appClass, string name)
    {
      farmID = getFarmID(farmID);
      return DataAccess.Data.NutrientDailyLogList.FindAll(f => 
        f.farmID.Equals(farmID) && f.sourceClass.Equals(appClass, System.StringComparison.OrdinalIgnoreCase) 
        && f.sourceName.Equals(name, System.StringComparison.OrdinalIgnoreCase)).OrderBy(o => o.CropYear).ToList();
    }

    public List<NutrientDailyLog> getNutrientDailyLog(Guid farmID, string appClass, int cropYear)
    {
      farmID = getFarmID(farmID);
      return DataAccess.Data.NutrientDailyLogList.FindAll(f => f.farmID.Equals(farmID) && f.sourceClass.Equals(appClass, System.StringComparison.OrdinalIgnoreCase) && f.CropYear.Equals(cropYear)).OrderBy(o => o.fieldName).ToList();
    }

    public List<NutrientDailyLog> getNutrientDailyLog(Guid farmID, string appClass, int startYear, int endYear)
    {
      farmID = getFarmID(farmID);
      return DataAccess.Data.NutrientDailyLogList.FindAll(f => f.farmID.Equals(farmID) && f.sourceClass.Equals(appClass, System.StringComparison.OrdinalIgnoreCase) && (f.CropYear >= startYear && f.CropYear <= endYear)).OrderBy(o => o.fieldName).ToList();
    }

    /// <summary>
    /// Finds all unique daily log driver names and returns them sorted.
    /// </summary>
    /// <returns></returns>
    public List<string> getDailyLogsDistinctDrivers()
    {
      // Returns a distinct list of Daily Log driver names.
      List<string> distinctDrivers = DataAccess.Data.NutrientDailyLogList.Select(g => g.DriverName).Distinct(StringComparer.OrdinalIgnoreCase).ToList();
      // Distinct ignores case, but Sort uses the default culture comparer, so the casing that
      // survives is whichever appeared first in the log list.
      distinctDrivers.Sort();

      return distinctDrivers;
    }

    /// <summary>
    /// Determines if the application is grazing from the NutrientApps record. It checks 
    /// the NutrientSources to determine if the source type is a grazing type. If not, then
    /// it checks the incorp code in the app then returns the result.
    /// </summary>
    /// <param name="app"></param>
    /// <returns></returns>
    public bool getIsGrazing(NutrientApps app)
    {
      // The source is matched by name and crop year. If no source exists, the method returns false
      // before the Incorp code is checked.
      NutrientSources s = DataAccess.Data.NutrientSourcesList.Find(f => f.nutrientName.Equals(app.sourceName) && f.CropYear.Equals(app.CropYear));
      if(s == null)
      {
        return false;
      }

      if(!getIsGrazing(s.nutrientType))
      {
        // A non-grazing source still counts as grazing when the app's incorp code is 3.
        return app.Incorp.Equals(3);
      }
      return true;
    }

    /// <summary>
    /// Checks if the nutrient type is a grazing type, and returns the result.
    /// </summary>
    /// <param name="nutrientType"></param>
    /// <returns></returns>
    public bool getIsGrazing(string nutrientType)
    {
      if(Lists.Data.ManureGrazingGroups.ContainsKey(nutrientType)) 
      { 
        return true; 
      }
      return false;
    }

    /// <summary>
    /// Determines if the application is a biosolid from the NutrientApps record. It checks 
    /// the NutrientSources to determine if the source type is a biosolid type. Then
    /// it returns the result.
    /// </summary>
    /// <param name="app"></param>
    /// <returns></returns>
    public bool getIsBiosolid(NutrientApps app)
    {
      NutrientSources s = DataAccess.Data.NutrientSourcesList.Find(f => f.nutrientName.Equals(app.sourceName) && f.CropYear.Equals(app.CropYear));
      if(s == null)
      {
        return false;
      }
      return getIsBiosolid(s.nutrientType);
    }

    /// <summary>
    /// Checks if the nutrient type is a biosolid type, and returns the result.
    /// </summary>
    /// <param name="nutrientType"></param>
    /// <returns></returns>
    public bool getIsBiosolid(string nutrientType)
    {
      if(Lists.Data.ManureBiosolidGroups.ContainsKey(nutrientType)) 
      { 
        return true; 
      }
      return false;
    }

    /// <summary>
    /// Gets the spread method code. If the application type is grazing or if the spread method is grazing, then the value 3 is returned,
    /// or 5 based on the spread method string and the grazing lookup list. If the application is field deposit, then 0 is returned.
    /// Otherwise a 0, 1, or 2 is returned based on the spread method string.
    /// </summary>
    /// <param name="app"></param>
    /// <param name="spreadMethod"></param>
    /// <returns>int</returns>
    public int getSpreadMethodCode(NutrientApps app, string spreadMethod)
    {
      int code = 0;
      bool isGrazing = getIsGrazing(app);

      // Grazing forces code 3 as the default. It is replaced when the grazing list maps the spread
      // method string, or with 0 for season code 1.
      if(isGrazing)
      {
        code = 3;
      }

      if(!isGrazing)
      {
        // In the manure branch, a spread method string that is not in the list falls back to code
        // 0.
        if(Lists.Data.SpreadMethodManure.ContainsKey(spreadMethod))
        {
          code = Lists.Data.SpreadMethodManure[spreadMethod];
        }
        else
        {
          code = 0;
        }
      }
      else
      {
        if(Lists.Data.SpreadMethodGrazing.ContainsKey(spreadMethod))
        {
          code = Lists.Data.SpreadMethodGrazing[spreadMethod];
        }
        else if(app.SeasonCode.Equals(1))
        {
          code = 0; // A winter app is a non manure deposit  
        }
        else
        {
          code = 3;
        }
      }
      return code;
    }

    /// <summary>
    /// Gets the spread method code based on the app paramaters. If the application type is grazing or if the spread method is grazing, then the value 3 is returned,
    /// or 5 based on the spread method string and the grazing lookup list. If the application is field deposit, then 0 is returned.
    /// Otherwise a 0, 1, or 2 is returned based on the app.Incorp property and the spread method string attached to that code.
    /// </summary>
    /// <param name="app"></param>
    /// <returns></returns>
    public int getSpreadMethodCode(NutrientApps app)
    {
      // The incorp code is used as the code unless grazing overrides it. Codes missing from the
      // relevant string list fall back to 0, or to 3 or 0 for grazing, so the result is always a
      // key of that list.
      int code = app.Incorp;
      bool isGrazing = getIsGrazing(app);

      if(isGrazing)
      {
        code = 3;
      }

      if(!isGrazing)
      {
        // Non-grazing codes missing from the manure string list become 0.
        if(!Lists.Data.SpreadMethodManureStr.ContainsKey(code))
        {
          code = 0;
        }
      }
      else
      {
        // This is grazing
        if(!Lists.Data.SpreadMethodGrazingStr.ContainsKey(code))
        {
          if(app.SeasonCode.Equals(1))
          {
            code = 0; // A winter app is a non manure deposit  
          }
          else
          {
            code = 3;
          }
        }
      }
      return code;
    }

    /// <summary>
    /// Gets the spread method based on the app paramaters. If the application type is grazing or if the spread method is grazing, then the value 3 is returned,
    /// or 5 based on the spread method string and the grazing lookup list. If the application is field deposit, then 0 is returned.
    /// Otherwise a 0, 1, or 2 is returned based on the app.Incorp property and the spread method string attached to that code.
    /// The method also SETS the spread method code based on the decision process 
    /// </summary>
    /// <param name="app"></param>
    /// <returns>string</returns>
    public string getSpreadMethod(NutrientApps app)
    {
      // The decision matches getSpreadMethodCode(app); this version also reads the string and
      // writes the code back to app.Incorp.
      int code = app.Incorp;
      string spreadMethod = "";
      bool isGrazing = getIsGrazing(app);

      if(isGrazing)
      {
        code = 3;
      }

      if(!isGrazing)
      {
        if(!Lists.Data.SpreadMethodManureStr.ContainsKey(code))
        {
          code = 0;
        }
        // This indexer depends on code 0 being a key of SpreadMethodManureStr, the fallback set
        // just above.
        spreadMethod = Lists.Data.SpreadMethodManureStr[code];
      }
      else
      {
        // This is grazing
        if(!Lists.Data.SpreadMethodGrazingStr.ContainsKey(code))
        {
          if(app.SeasonCode.Equals(1))
          {
            code = 0; // A winter app is a non manure deposit  
          }
          else
          {
            code = 3;
          }
        }
        // For grazing, the fallback codes 0 and 3 must be keys of SpreadMethodGrazingStr, or this
        // indexer throws.
        spreadMethod = Lists.Data.SpreadMethodGrazingStr[code];
      }
      // This changes the caller's app object, so reading the spread method also normalizes its
      // incorp code.
      app.Incorp = code;
      
      return spreadMethod;
    }

    /// <summary>
    /// Gets the spreadable acres for a daily log. Logs whose source class is not code 0 get the farmed acres
    /// of the field; otherwise an application is built from the log and its spreadable acres are returned.
    /// </summary>
    /// <param name="log">Nutrientdailylog</param>
    /// <returns>double</returns>
    public double getSpreadableAcres(NutrientDailyLog log)
    {
      Farms farm = Data.getCurrentFarm();
      
      if (farm == null || farm.ID.Equals(System.Guid.Empty)) 
      { 
        return 0; 
      }

      // First get the field associated with this daily log
      Fields f = Data.getFieldByID(log.farmID, log.fieldID);
      if (f == null || f.ID.Equals(System.Guid.Empty)) 
      { 
        return 0; 
      }

      int sourceCode = -1;
      if (Lists.Data.DailyLogClasses.ContainsKey(log.sourceClass))
      {
        sourceCode = Lists.Data.DailyLogClasses[log.sourceClass];
      }

      // Any other source class always gets the
      // maximum spreadable acres.
      if (sourceCode != 0)
      {
        return getFarmedAcres(log.fieldID);
      }

      NutrientApps a = new NutrientApps();
      a.farmID = log.farmID;
      a.fieldID = log.fieldID;
      a.CropYear = log.CropYear;
      a.Season = log.Season;
      a.SeasonCode = log.SeasonCode;
      a.sourceID = log.sourceID;
      a.sourceName = log.sourceName;
      a.Incorp = log.IncorpCode;
      a.AppliedRate = log.Rate;
      a.PercentOfField = log.PercentOfField;
      // Rate is the applied rate scaled by the percent of field. For example, a rate of 10 on 50
      // percent gives 5, while AppliedRate stays 10.
      a.Rate = log.Rate * (log.PercentOfField / 100.0);
      getRate(ref a);
      return getSpreadableAcres(a);
    }

    /// <summary>
    /// Get the spreadable acres based on the application properties.
    /// If there is no field restrictions, then this will return the entire farmed area. In all cases, however, the restriction
    /// from the soil test will override this value. If the app is grazing, then the entire farm acres is returned.
    /// </summary>
    /// <returns>double</returns>
    public double getSpreadableAcres(NutrientApps app)
    {
      double acres = 0;
      Farms farm = Data.getCurrentFarm();
      if (farm == null || farm.ID.Equals(System.Guid.Empty)) { return acres; }

      // First get the field associated with this application
      Fields f = Data.getFieldByID(app.farmID, app.fieldID);
      if (f == null || f.ID.Equals(System.Guid.Empty)) { return acres; }

      double fieldAcres = getFarmedAcres(f);

      bool isGrazing = getIsGrazing(app);
      bool isBiosolid = getIsBiosolid(app);

      // Grazing, biosolid and pre-2017 applications skip every restriction below and always get
      // the full farmed acres of the field.
      if (isGrazing || isBiosolid || app.CropYear < 2017) { return fieldAcres; } // RULE

      // Acres code 2 is resolved entirely by getNoWinterManureAcres, so neither the winter season
      // rule nor the CAFO buffer rule is reached for it.
      if (app.AcresCode.Equals(2))
      {
        return getNoWinterManureAcres(f, true, app); // RULE
      }

      // First we get the default spreadable acres which assumes no restrictions.
      double spreadableAcres = getDefaultSpreadableAcres(app.fieldID).Acres;

      // Fetch the list of all spreadable acres, which should be specific to pactice standards.
      List<FieldSpreadableAcres> spreadableList = getSpreadableAcres(f);

      // Get the rate calc from the app.  This will give us the minimum rate and the total applied from either
      // analysis, soil test values, or the applied amount (if entered)
      getRate(ref app);

      // Season code 1 returns from inside this block, so winter applications never reach the CAFO
      // field restriction check further down.
      if (app.SeasonCode.Equals(1)) // All Farms - RULE
      {
        // The winter limit is looked up under spreadable-acres season code 18, or 19 when the farm
        // is CAFO. The smaller of the default and the winter acres is kept, and a NaN or negative
        // winter value is ignored.
        int seasonCode = 18;
        if (farm.IsCafo) 
        { 
          seasonCode = 19; 
        }
        FieldSpreadableAcres fsa = spreadableList.Find(f1 => f1.SeasonCode.Equals(seasonCode));
        if (fsa != null && !Double.IsNaN(fsa.Acres) && fsa.Acres >= 0 && spreadableAcres > fsa.Acres) 
        { 
          spreadableAcres = fsa.Acres; 
        }

        // Practice standard for winter spreading is half of the quality winter established in the past
        if (Data.isPracticeC_Valid(app)) { spreadableAcres *= 0.5; }

        if(spreadableAcres < 0) spreadableAcres = 0;

        return spreadableAcres;
      }

      // If this farm is not Cafo, then return the spreadable acres, which is default or based on practice standards.
      if (!farm.IsCafo) { return spreadableAcres; }

      // Fetch the field restriction record, which determines SRP, SAA, etc ...
      FieldRestrictions fr = Data.getFieldRestrictions(f.farmID, f.ID);
      // With no restriction record there is no buffer to apply, so only negative acres are
      // clamped; the farmed-acres cap below is not applied on this path.
      if (fr == null || fr.ID.Equals(System.Guid.Empty)) { return Math.Max(spreadableAcres, 0); }
      try
      {

        // This repeats the acres code 2 test; code 2 has already returned above, so it always
        // holds here.
        if (!app.AcresCode.Equals(2))
        {
          // Here we have a CAFO farm with an application which has One or more field restrictions ...
          if (fr.SWQMA || fr.CafoSWQMA)
          {
            // Here we need to check the application strategy buffer code 
            // This will apply when there are more than one buffer strategies for SWQMA fields
            int bufferCode = getCafoSWQMAApplicationStrategyBuffer(farm, f, null, null, app);
            FieldSpreadableAcres fsa = spreadableList.Find(f2 => f2.SeasonCode.Equals(bufferCode));
            if (fsa != null && fsa.Acres < spreadableAcres)
            {
              spreadableAcres = fsa.Acres;
            }
          }
        }
      }
      catch (Exception ex)
      {
        Log.WriteEntry(ex.Message, className + "getSpreadableAcres(app) ", Log.Error);
      }
      // The final result is kept between 0 and the farmed acres of the field, and NaN becomes the
      // full farmed acres.
      if (Double.IsNaN(spreadableAcres) || spreadableAcres > fieldAcres)
      {
        spreadableAcres = fieldAcres;
      }

      if(spreadableAcres < 0) spreadableAcres = 0;

      return spreadableAcres;
    }

    #region Rotation

    /// <summary>
    /// Finds all non system rotations in the database.
    /// </summary>
    /// <param name="farmID"></param>
    /// <returns>List of Rotation Names</returns>
    public List<string> getRotationNames(Guid farmID)
    {
      farmID = getFarmID(farmID);

      List<string> list = new List<string>();
      // System rotations are skipped. Only rotations of the farm are listed, and duplicate names
      // are kept.
      foreach(Rotations r in DataAccess.Data.RotationsList)
      {
        if(!r.IsSystem && r.farmID.Equals(farmID))
        {
          list.Add(r.Name);
        }
      }
      list.Sort();
      return list;
    }

    /// <param name="farmID"></param>
    /// <param name="name"></param>
    /// <returns>Rotation</returns>
    public Rotations getRotation(Guid farmID, string name)
    {
      farmID = getFarmID(farmID);
      // The name match ignores case and skips system rotations. The ID lookup below does not skip
      // them.
      return DataAccess.Data.RotationsList.Find(r => r.farmID.Equals(farmID) && r.Name.Equals(name, System.StringComparison.OrdinalIgnoreCase) && !r.IsSystem);
    }

    /// <summary>
    /// Finds the rotation by its primary ID (Code Field) 
    /// </summary>
    /// <param name="farmID"></param>
    /// <param name="rotationID"></param>
    /// <returns></returns>
    public Rotations getRotation(Guid farmID, Guid rotationID)
    {
      farmID = getFarmID(farmID);
      return DataAccess.Data.RotationsList.Find(r => r.farmID.Equals(farmID) && r.ID.Equals(rotationID));
    }

    #endregion

  }
}

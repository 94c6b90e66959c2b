/*
 * Builds, converts and deletes daily log entries for the daily log tab. AddFirstRow builds a
 * default log row for class index 0 to 4, taking the first field, the first soil condition and the
 * first source name of that class. The three CreateNutrientApp overloads turn one log entry into
 * an actual application for a nutrient, fertilizer or lime source. Each appends the application
 * and a cross-reference record to lists owned by the caller, and points the log's plannedAppID at
 * the new application. DeleteApplication and DeleteAllApplications confirm with the user and use
 * DeleteDailyLogApplication to remove each log, its linked applications and its cross-references,
 * then refresh the grid and raise change events built from what was removed.
 */
namespace SnapPlusV2.Tabs
{
    public partial class UserControlDailyLogPlus : System.Windows.Forms.UserControl
    {
        /// <summary>
        /// Farm used for the field-by-name lookups and for most source lookups in this file; the
        /// lime overload of CreateNutrientApp uses the log's own farmID instead.
        /// </summary>
        private System.Guid FarmID;

        /// <summary>
        /// One list of source names per class index; AddFirstRow reads list [index] and uses its
        /// first entry as the default source, so a list must be non-empty before that class can
        /// seed a row.
        /// </summary>
        private System.Collections.Generic.List<System.Collections.Generic.List<string>> MySourcesLists;

        /// <summary>
        /// Rows behind the grid; DeleteApplication indexes it with the grid's current row number,
        /// so row order in the grid must match order in this list.
        /// </summary>
        private SnapPlus.Utility.MySortableBindingList<SnapPlus.DejaDAL.NutrientDailyLog> GridDataSource;

        /// <summary>
        /// Crop year passed to RefreshDailyLog after each delete so the grid reloads the same year.
        /// </summary>
        public int CurrentCropYear { get; set; }

        // Added due to a grid datasource refresh blowing out the new row memory outside of grid
        private SnapPlus.DejaDAL.NutrientDailyLog AddFirstRow(int cropYear, System.DateTime theDate, int index, System.Collections.Generic.List<string> theFields, System.Collections.Generic.List<string> theConditions)
        {
            // The log starts with an empty ID, and the same bare log is returned when the grid is
            // missing or the class has no sources, so a caller can get back a log with no field or
            // source filled in.
            SnapPlus.DejaDAL.NutrientDailyLog theLog = new SnapPlus.DejaDAL.NutrientDailyLog();
            theLog.ID = System.Guid.Empty;
            System.Windows.Forms.DataGridView theDataGrid = getControl();
            if (theDataGrid == null)
            {
                return theLog;
            }
            // index is the class index; an empty source list for it shows a message and stops
            // before theFields[0] or theConditions[0] are read.
            if (MySourcesLists[index].Count == 0)
            {
                string msg = "No sources are defined for the default nutrient class selected";
                System.Windows.Forms.MessageBox.Show(msg);
                return theLog;
            }
            // theFields[0] is the default field and theConditions[0] the default soil condition,
            // so both lists must hold at least one entry.
            SnapPlus.DejaDAL.Fields theField = SnapPlus.GetData.Data.getFieldByName(FarmID, theFields[0]);
            theLog = new SnapPlus.DejaDAL.NutrientDailyLog();
            theLog.farmID = theField.farmID;
            theLog.fieldID = theField.ID;
            theLog.fieldName = theField.Name;
            theLog.CropYear = cropYear;
            // Applied acres start at the field's farmed acres.
            theLog.AcresApplied = SnapPlus.GetData.Data.getFarmedAcres(theField);
            theLog.SoilConditions = theConditions[0];
            theLog.sourceID = System.Guid.Empty;
            // Classes 1 and 2 get acres code 0 and every other class gets 10; the code is set
            // before getSpreadableAcres runs below, which receives the whole log with the code
            // already in place.
            if (index == 1 || index == 2)
            {
                theLog.AcresCode = 0;
            }
            else
            {
                theLog.AcresCode = 10;
            }
            theLog.fieldAcres = SnapPlus.GetData.Data.getSpreadableAcres(theLog);
            // Each class branch sets the source name from the first entry of its list and the
            // class label from DailyLogClassesStr. Every class except 3 uses season code 2 and
            // incorporation 0. An index outside 0 to 4 matches no branch, so the log keeps no
            // source name.
            if (index == 0)
            {
                theLog.sourceName = MySourcesLists[index][0];
                theLog.sourceClass = SnapPlus.Utility.Lists.Data.DailyLogClassesStr[index];
                theLog.IncorpCode = 0;
                theLog.Season = SnapPlus.Utility.Lists.Data.SeasonStr[2];
                theLog.SeasonCode = 2;
                SnapPlus.DejaDAL.NutrientSources theSource;
                theSource = SnapPlus.GetData.Data.getNutrientSource(this.FarmID, theLog.sourceName, theLog.CropYear);
                // When the lookup returns an empty ID, sourceID stays empty and sourceType stays
                // unset, while the name is still kept.
                if (!theSource.ID.Equals(System.Guid.Empty))
                {
                    theLog.sourceID = theSource.ID;
                    theLog.sourceType = theSource.nutrientType;
                }
            }
            else if (index == 1)
            {
                theLog.sourceName = MySourcesLists[index][0];
                theLog.sourceClass = SnapPlus.Utility.Lists.Data.DailyLogClassesStr[index];
                theLog.IncorpCode = 0;
                theLog.Season = SnapPlus.Utility.Lists.Data.SeasonStr[2];
                theLog.SeasonCode = 2;
                theLog.AcresCode = 0;
                SnapPlus.DejaDAL.FertilizerSources theSource;
                theSource = SnapPlus.GetData.Data.getFertilizerSource(this.FarmID, theLog.sourceName, theLog.CropYear);
                if (!theSource.ID.Equals(System.Guid.Empty))
                {
                    theLog.sourceID = theSource.ID;
                    // Fertilizer type is taken from IsSolid alone: "Dry" when solid, otherwise
                    // "Liquid".
                    if (theSource.IsSolid)
                    {
                        theLog.sourceType = "Dry";
                    }
                    else
                    {
                        theLog.sourceType = "Liquid";
                    }
                }
            }
            else if (index == 2)
            {
                theLog.sourceName = MySourcesLists[index][0];
                theLog.sourceClass = SnapPlus.Utility.Lists.Data.DailyLogClassesStr[index];
                theLog.IncorpCode = 0;
                theLog.Season = SnapPlus.Utility.Lists.Data.SeasonStr[2];
                theLog.SeasonCode = 2;
                theLog.AcresCode = 0;
                SnapPlus.DejaDAL.LimeSources theSource;
                theSource = SnapPlus.GetData.Data.getLimeSource(this.FarmID, theLog.CropYear, theLog.sourceName);
                if (!theSource.ID.Equals(System.Guid.Empty))
                {
                    theLog.sourceID = theSource.ID;
                    // Lime type is the text "NI-" followed by the source's NI value, so an NI of
                    // 65 gives "NI-65".
                    theLog.sourceType = "NI-" + theSource.NI.ToString();
                }
            }
            else if (index == 3)
            {
                // Class 3 is the only branch that uses the grazing season list (entry 4, code 4)
                // and incorporation code 3.
                theLog.sourceName = MySourcesLists[index][0];
                theLog.sourceClass = SnapPlus.Utility.Lists.Data.DailyLogClassesStr[index];
                theLog.IncorpCode = 3;
                theLog.Season = SnapPlus.Utility.Lists.Data.GrazingSeasonStr[4];
                theLog.SeasonCode = 4;
                theLog.AcresCode = 0;
                SnapPlus.DejaDAL.NutrientSources theSource;
                theSource = SnapPlus.GetData.Data.getNutrientSource(FarmID, theLog.sourceName, theLog.CropYear);
                if (!theSource.ID.Equals(System.Guid.Empty))
                {
                    theLog.sourceID = theSource.ID;
                    theLog.sourceType = theSource.nutrientType;
                }

            }
            else if (index == 4)
            {
                theLog.sourceName = MySourcesLists[index][0];
                theLog.sourceClass = SnapPlus.Utility.Lists.Data.DailyLogClassesStr[index];
                theLog.IncorpCode = 0;
                theLog.Season = SnapPlus.Utility.Lists.Data.SeasonStr[2];
                theLog.SeasonCode = 2;
                SnapPlus.DejaDAL.NutrientSources theSource;
                theSource = SnapPlus.GetData.Data.getNutrientSource(this.FarmID, theLog.sourceName, theLog.CropYear);
                if (!theSource.ID.Equals(System.Guid.Empty))
                {
                    theLog.sourceID = theSource.ID;
                    theLog.sourceType = theSource.nutrientType;
                }

            }
            // Loads, spreader volume and rate all start at 1 for a new row.
            theLog.NumberOfLoads = 1;
            theLog.SpreaderVolume = 1;
            theLog.Rate = 1;
            // Date stored as text: four-digit year, two-digit month and two-digit day joined by
            // dashes.
            theLog.AppDate = theDate.ToString("yyyy-MM-dd");
            return theLog;
        }

        /// <summary>
        /// Converts one log entry into an actual NutrientApps record appended to newApps and a
        /// cross-reference appended to newXref. It returns true on success and false when the field
        /// name matches nothing, when no source can be found or built, or when an exception is
        /// caught and logged. The source is resolved in order: the database record for the log's
        /// crop year, then one already built in this batch in newSources, then a copy of the last
        /// source for that year, then a copy of the latest source of any year.
        /// </summary>
        private bool CreateNutrientApp(SnapPlus.DejaDAL.NutrientDailyLog obj, ref System.Collections.Generic.Dictionary<string, int> DictionaryApps, ref System.Collections.Generic.List<SnapPlus.DejaDAL.NutrientSources> newSources, ref System.Collections.Generic.List<SnapPlus.DejaDAL.NutrientApps> newApps, ref System.Collections.Generic.List<SnapPlus.DejaDAL.NutrientDailyLogXref> newXref)
        {
            bool retVal = false;
            // The field is found by the log's field name under FarmID, not by its fieldID; an
            // empty ID means no match, and nothing is added.
            SnapPlus.DejaDAL.Fields newField = SnapPlus.GetData.Data.getFieldByName(this.FarmID, obj.fieldName);
            if (newField.ID.Equals(System.Guid.Empty))
            {
                return false;
            }
            try
            {
                SnapPlus.DejaDAL.NutrientSources theBiosource = SnapPlus.GetData.Data.getNutrientSource(newField.farmID, obj.sourceName, obj.CropYear);
                if (theBiosource.ID.Equals(System.Guid.Empty))
                {
                    // Searching newSources lets several log entries in one batch share the single
                    // source built for a given name and crop year.
                    theBiosource = newSources.Find((System.Predicate<SnapPlus.DejaDAL.NutrientSources>
                        )((System.Predicate<SnapPlus.DejaDAL.NutrientSources>)((Item) => (Item.nutrientName.Equals(obj.sourceName) && Item.CropYear.Equals(obj.CropYear)))));
                    
                    if (theBiosource == null)
                    {
                        // Asks first for the last source of this crop year; if there is none, the
                        // next call passes Int32.MaxValue as the year.
                        SnapPlus.DejaDAL.NutrientSources copyItem = SnapPlus.GetData.Data.getLastNutrientSource(newField.farmID, obj.sourceName, obj.CropYear);
                        if(copyItem.ID.Equals(System.Guid.Empty))
                        {
                            copyItem = SnapPlus.GetData.Data.getLastNutrientSource(newField.farmID, obj.sourceName, System.Int32.MaxValue); // get the latest
                        }
                        if (!copyItem.ID.Equals(System.Guid.Empty))
                        {
                            theBiosource = new SnapPlus.DejaDAL.NutrientSources();
                            // All values are copied, then the copy gets a fresh ID and the log's
                            // crop year, so it is a separate record from the one it came from.
                            SnapPlus.Utility.Classes.CopyTo(copyItem, theBiosource);
                            theBiosource.ID = System.Guid.NewGuid();
                            theBiosource.CropYear = obj.CropYear;
                            newSources.Add(theBiosource);
                        }
                        else
                        {
                            // Returning here leaves newSources, newApps and newXref unchanged.
                            SnapPlus.Logging.Syslog.Log.WriteEntry(obj.sourceName + " not found", "Daily Log Send To Apps", SnapPlus.Logging.Syslog.Log.Error);
                            return retVal;
                        }
                    }
                }
                bool isManure = SnapPlus.Utility.Lists.Data.ManureGrazingGroups.ContainsKey(theBiosource.nutrientType);
                int season = SnapPlus.Utility.Lists.Data.GetSeasonCode(false, obj.Season);
                int incorp = 0;
                // Incorporation code comes from the Application text, checked in this order: "Sub"
                // or "Inject" gives 2 and "Incorp" gives 1, otherwise 0. So "Incorporated" gives
                // 1. Contains is case-sensitive, and a null Application throws, which the catch
                // turns into false.
                if (obj.Application.Contains("Sub"))
                    incorp = 2;
                else if (obj.Application.Contains("Inject"))
                    incorp = 2;
                else if (obj.Application.Contains("Incorp"))
                    incorp = 1;
                // A NaN rate is replaced with 0 before it is passed to createApplication.
                if (double.IsNaN(obj.Rate))
                    obj.Rate = 0;
                SnapPlus.DejaDAL.BiosolidSources biosource = null;
                SnapPlus.DejaDAL.NutrientApps theApp = SnapPlus.GetData.Data.createApplication(newField, theBiosource, obj.Rate, season, incorp, out biosource);
                theApp.IsActual = true;
                theApp.AppliedAcres = obj.AcresApplied;
                // For example, 40 applied acres at an applied rate of 5 gives a total of 200.
                theApp.TotalApplied = theApp.AppliedAcres * theApp.AppliedRate; // section daily logs are loads not rates
                theApp.PercentOfField = obj.PercentOfField;
                // Rate is the applied rate scaled by the percent of field: an applied rate of 5 at
                // 50 percent gives 2.5.
                theApp.Rate = theApp.AppliedRate * (theApp.PercentOfField / 100.0);
                theApp.Nitrification = obj.Nitrification;
                // The log itself is modified: its fieldAcres takes the spreadable acres of the new
                // application.
                double acres = SnapPlus.GetData.Data.getSpreadableAcres(theApp);
                obj.fieldAcres = acres;
                if (biosource != null)
                {
                    SnapPlus.Logging.Syslog.Log.WriteEntry(theBiosource.CropYear.ToString()+ "Biosource not found for " + theBiosource.nutrientName, "CreateNutrientApp()",
                                        SnapPlus.Logging.Syslog.Log.Error);
                }
                bool error = SnapPlus.GetData.Data.getDefaultSpreadableAcresLog(newField, ref theApp);
                // thisOne holds the index the application is about to take, so the steps below
                // edit that same entry.
                int thisOne = newApps.Count;
                newApps.Add(theApp);
                if (thisOne >= 0 && thisOne < newApps.Count)
                {
                    if (newApps[thisOne].TotalApplied <= 0)
                    {
                        double acresApplied = theApp.TotalApplied;
                        newApps[thisOne].TotalApplied = acresApplied;
                    }
                    // Only a non-positive rate is recomputed. If the log's acres differ from the
                    // field's farmed acres and those are above zero, the rate is total divided by
                    // farmed acres, so 200 over 80 acres gives 2.5. Otherwise the rate is the
                    // log's own rate.
                    if (newApps[thisOne].Rate <= 0)
                    {
                        double farmedAcres = SnapPlus.GetData.Data.getFarmedAcres(newField);
                        if (obj.AcresApplied != farmedAcres && farmedAcres > 0)
                            newApps[thisOne].Rate = newApps[thisOne].TotalApplied / farmedAcres;
                        else
                            newApps[thisOne].Rate = obj.Rate;
                    }
                // The cross-reference ties the log ID to the new application ID. It copies crop
                // year, total and season, and stamps the local time and the current Windows
                // account name.
                SnapPlus.DejaDAL.NutrientDailyLogXref theXref = new SnapPlus.DejaDAL.NutrientDailyLogXref();
                    theXref.farmID = newApps[thisOne].farmID;
                    theXref.dailyLogID = obj.ID;
                    theXref.CropYear = newApps[thisOne].CropYear;
                    theXref.nutrientAppID = newApps[thisOne].ID;
                    theXref.TotalApplied = newApps[thisOne].TotalApplied;
                    theXref.Season = newApps[thisOne].Season;
                    theXref.ImportDate = System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                    theXref.UserName = System.Security.Principal.WindowsIdentity.GetCurrent().Name;
                    newXref.Add(theXref);
                    obj.plannedAppID = theXref.nutrientAppID;
                }
                retVal = true;
            }
            catch (System.Exception err)
            {

                // Exceptions are logged and the method returns false, but any source or
                // application already appended before the throw stays in the caller's lists.
                SnapPlus.Logging.Syslog.Log.WriteEntry(err.Message, "CreateNutrientApp", SnapPlus.Logging.Syslog.Log.Error);
            }
            return retVal;
        }

        /// <summary>
        /// Fertilizer version of the conversion. It resolves the source in the same order as the
        /// nutrient version, and appends a FertilizerApps record and a cross-reference. It differs
        /// in these ways: it first applies default spreadable acres to the log, it has no NaN guard
        /// on the rate, it sets fieldAcres to farmed acres, and it always recomputes the rate
        /// rather than only when it is non-positive.
        /// </summary>
        private bool CreateNutrientApp(SnapPlus.DejaDAL.NutrientDailyLog obj, ref System.Collections.Generic.Dictionary<string, int> DictionaryApps, ref System.Collections.Generic.List<SnapPlus.DejaDAL.FertilizerSources> newSources, ref System.Collections.Generic.List<SnapPlus.DejaDAL.FertilizerApps> newApps, ref System.Collections.Generic.List<SnapPlus.DejaDAL.NutrientDailyLogXref> newXref)
        {
            bool retVal = false;
            SnapPlus.DejaDAL.Fields newField = SnapPlus.GetData.Data.getFieldByName(this.FarmID, obj.fieldName);
            if (newField.ID.Equals(System.Guid.Empty))
            {
                return false;
            }
           
            try
            {
                // The log is passed by ref, so this call may update or replace it before its
                // source name and crop year are read.
                SnapPlus.GetData.Data.getDefaultSpreadableAcres(newField, ref obj);
                SnapPlus.DejaDAL.FertilizerSources theFertilizer = SnapPlus.GetData.Data.getFertilizerSource(newField.farmID, obj.sourceName, obj.CropYear);
                if (theFertilizer.ID.Equals(System.Guid.Empty))
                {
                    // Batch sources match on fertilizer name and crop year.
                    theFertilizer = newSources.Find((System.Predicate<SnapPlus.DejaDAL.FertilizerSources>
                       )((System.Predicate<SnapPlus.DejaDAL.FertilizerSources>)((Item) => (Item.fertilizerName.Equals(obj.sourceName)) && (Item.CropYear.Equals(obj.CropYear)))));
                    if (theFertilizer == null)
                    {
                        SnapPlus.DejaDAL.FertilizerSources copyItem = SnapPlus.GetData.Data.getLastFertilizerSource(newField.farmID, obj.sourceName, obj.CropYear);
                        if (copyItem.ID.Equals(System.Guid.Empty))
                        {
                            copyItem = SnapPlus.GetData.Data.getLastFertilizerSource(newField.farmID, obj.sourceName, System.Int32.MaxValue); // get the latest
                        }
                        if (!copyItem.ID.Equals(System.Guid.Empty))
                        {
                            theFertilizer = new SnapPlus.DejaDAL.FertilizerSources();
                            SnapPlus.Utility.Classes.CopyTo(copyItem, theFertilizer);
                            theFertilizer.ID = System.Guid.NewGuid();
                            theFertilizer.CropYear = obj.CropYear;
                            newSources.Add(theFertilizer);
                        }
                        else
                        {
                            SnapPlus.Logging.Syslog.Log.WriteEntry(obj.sourceName + " not found", "Daily Log Send To Apps", SnapPlus.Logging.Syslog.Log.Error);
                            return retVal;
                        }
                    }
                }
                int season = SnapPlus.Utility.Lists.Data.GetSeasonCode(false, obj.Season);
                int incorp = 0;
                if (obj.Application.Contains("Sub"))
                    incorp = 2;
                else if (obj.Application.Contains("Inject"))
                    incorp = 2;
                else if (obj.Application.Contains("Incorp"))
                    incorp = 1;
                // Unlike the nutrient overload, createApplication here hands back no biosolid
                // source.
                SnapPlus.DejaDAL.FertilizerApps theApp = SnapPlus.GetData.Data.createApplication(newField, theFertilizer, obj.Rate, season, incorp);
                theApp.IsActual = true;
                theApp.AppliedAcres = obj.AcresApplied;
                theApp.TotalApplied = theApp.AppliedAcres * theApp.AppliedRate; // section daily logs are loads not rates
                theApp.PercentOfField = obj.PercentOfField;
                theApp.Rate = theApp.AppliedRate * (theApp.PercentOfField / 100.0);
                // fieldAcres here becomes the field's farmed acres, not the application's
                // spreadable acres.
                double acres = SnapPlus.GetData.Data.getFarmedAcres(newField);
                obj.fieldAcres = acres;

                int thisOne = newApps.Count;
                newApps.Add(theApp);
                if (thisOne >= 0 && thisOne < newApps.Count)
                {
                    // The rate is always recomputed. A log of 30 acres on a field of 60 farmed
                    // acres with a total of 120 gives a rate of 2. A log covering exactly the
                    // farmed acres keeps the log's own rate.
                    double farmedAcres = SnapPlus.GetData.Data.getFarmedAcres(newField);
                    if (obj.AcresApplied != farmedAcres && farmedAcres > 0)
                        newApps[thisOne].Rate = newApps[thisOne].TotalApplied / farmedAcres;
                    else
                        newApps[thisOne].Rate = obj.Rate;

                    // Same cross-reference as the nutrient version, linking the log to the new
                    // fertilizer application.
                    SnapPlus.DejaDAL.NutrientDailyLogXref theXref = new SnapPlus.DejaDAL.NutrientDailyLogXref();
                    theXref.farmID = newApps[thisOne].farmID;
                    theXref.dailyLogID = obj.ID;
                    theXref.CropYear = newApps[thisOne].CropYear;
                    theXref.nutrientAppID = newApps[thisOne].ID;
                    theXref.TotalApplied = newApps[thisOne].TotalApplied;
                    theXref.Season = newApps[thisOne].Season;
                    theXref.ImportDate = System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                    theXref.UserName = System.Security.Principal.WindowsIdentity.GetCurrent().Name;
                    newXref.Add(theXref);
                    obj.plannedAppID = theXref.nutrientAppID;
                }
                retVal = true;
            }
            catch (System.Exception err)
            {

                // This overload and the lime overload log under the same tag.
                SnapPlus.Logging.Syslog.Log.WriteEntry(err.Message, "CreateNutrientApp(Fert)", SnapPlus.Logging.Syslog.Log.Error);
            }

            return retVal;
        }

        /// <summary>
        /// Lime version of the conversion. It needs a LimeNames record matching the log's source
        /// name and returns false without one. When no source exists for the crop year or in the
        /// batch, it builds a new one rather than copying an earlier year. That new source takes
        /// its NI from nutrientType, which is expected to look like "NI=80". Lookups here use the
        /// log's farmID rather than FarmID.
        /// </summary>
        private bool CreateNutrientApp(SnapPlus.DejaDAL.NutrientDailyLog obj, string nutrientType, ref System.Collections.Generic.Dictionary<string, int> DictionaryApps, ref System.Collections.Generic.List<SnapPlus.DejaDAL.LimeSources> newSources, ref System.Collections.Generic.List<SnapPlus.DejaDAL.LimeApps> newApps, ref System.Collections.Generic.List<SnapPlus.DejaDAL.NutrientDailyLogXref> newXref)
        {
            bool retVal = false;
            SnapPlus.DejaDAL.Fields newField = SnapPlus.GetData.Data.getFieldByName(this.FarmID, obj.fieldName);
            if (newField.ID.Equals(System.Guid.Empty))
            {
                return false;
            }

            try
            {
                // As in the fertilizer version, the log is passed by ref for default spreadable
                // acres before any other value is read from it.
                SnapPlus.GetData.Data.getDefaultSpreadableAcres(newField, ref obj);
                SnapPlus.DejaDAL.LimeNames limeName = SnapPlus.GetData.Data.getLimeName(obj.farmID, obj.sourceName);
                if (limeName == null || limeName.ID.Equals(System.Guid.Empty))
                {
                    return retVal;
                }
                SnapPlus.DejaDAL.LimeSources theLimeSource = SnapPlus.GetData.Data.getLimeSource(obj.farmID, obj.sourceName, obj.CropYear);
                // Spreadable acres are stored first; the same field is overwritten with the farmed
                // acres further down.
                obj.fieldAcres = SnapPlus.GetData.Data.getSpreadableAcres(obj);
                if (theLimeSource == null || theLimeSource.ID.Equals(System.Guid.Empty))
                {
                    theLimeSource = newSources.Find((System.Predicate<SnapPlus.DejaDAL.LimeSources>
                        )((System.Predicate<SnapPlus.DejaDAL.LimeSources>)((Item) => (Item.limeName.Equals(obj.sourceName) && Item.CropYear.Equals(obj.CropYear)))));
                    // The newly built lime source is added to newSources, so later entries in
                    // the same batch find it instead of building their own.
                    if (theLimeSource == null)
                    {
                        theLimeSource = new SnapPlus.DejaDAL.LimeSources();
                        theLimeSource.CropYear = obj.CropYear;
                        theLimeSource.farmID = obj.farmID;
                        theLimeSource.limeID = limeName.ID;
                        theLimeSource.limeName = limeName.Name;
                        // "NI=80" becomes "80" and parses to 80. Text that does not parse, such as
                        // an empty string, falls back to 65. Parsing uses the current culture.
                        string st = nutrientType.Replace("NI=", "");
                        double ni = 0;
                        if (!System.Double.TryParse(st, out ni))
                            ni = 65;  // Lime Default
                        theLimeSource.NI = ni;
                        // A fresh ID keeps the new lime source apart from any stored record.
                        theLimeSource.ID = System.Guid.NewGuid();
                        newSources.Add(theLimeSource);
                    }
                }
                // The lime createApplication takes only field, source and rate, with no season or
                // incorporation code.
                SnapPlus.DejaDAL.LimeApps theApp = SnapPlus.GetData.Data.createApplication(newField, theLimeSource, obj.Rate);

                theApp.IsActual = true;
                theApp.AppliedAcres = obj.AcresApplied;
                theApp.TotalApplied = theApp.AppliedAcres * theApp.AppliedRate; // section daily logs are loads not rates
                theApp.PercentOfField = obj.PercentOfField;
                theApp.Rate = theApp.AppliedRate * (theApp.PercentOfField / 100.0);
                double acres = SnapPlus.GetData.Data.getFarmedAcres(newField);
                obj.fieldAcres = acres;
                int thisOne = -1;
                thisOne = newApps.Count;
                newApps.Add(theApp);
                if (thisOne >= 0 && thisOne < newApps.Count)
                {
                    double farmedAcres = SnapPlus.GetData.Data.getFarmedAcres(newField);
                    // The same rule as the fertilizer version: total over farmed acres when the
                    // log's acres differ and farmed acres are positive, else the log's rate.
                    if (obj.AcresApplied != farmedAcres && farmedAcres > 0)
                        newApps[thisOne].Rate = newApps[thisOne].TotalApplied / farmedAcres;
                    else
                        newApps[thisOne].Rate = obj.Rate;
                    SnapPlus.DejaDAL.NutrientDailyLogXref theXref = new SnapPlus.DejaDAL.NutrientDailyLogXref();
                    theXref.farmID = newApps[thisOne].farmID;
                    theXref.dailyLogID = obj.ID;
                    theXref.CropYear = newApps[thisOne].CropYear;
                    theXref.nutrientAppID = newApps[thisOne].ID;
                    // The cross-reference total here is the final rate times farmed acres, so a
                    // rate of 2 on 50 farmed acres records 100, not the application's
                    // TotalApplied.
                    theXref.TotalApplied = newApps[thisOne].Rate * farmedAcres;
                    theXref.Season = newApps[thisOne].Season;
                    theXref.ImportDate = System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                    theXref.UserName = System.Security.Principal.WindowsIdentity.GetCurrent().Name;
                    newXref.Add(theXref);
                    obj.plannedAppID = theXref.nutrientAppID;
                }
                retVal = true;
            }
            catch (System.Exception err)
            {

                SnapPlus.Logging.Syslog.Log.WriteEntry(err.Message, "CreateNutrientApp(Fert)", SnapPlus.Logging.Syslog.Log.Error);
            }

            return retVal;
        }



        /// <summary>
        /// Deletes the grid's current log entry together with the applications linked to it, after
        /// an optional confirmation. It returns true when at least one record was deleted.
        /// </summary>
        private bool DeleteApplication()
        {
            bool retVal = false;
            int cnt = 0;
            System.Windows.Forms.DataGridView theDataGrid = getControl();
            // With no current row, nothing is asked or deleted.
            if (theDataGrid.CurrentRow == null)
                return false;
            int selRow = theDataGrid.CurrentRow.Index;
            // Message is passed as the box caption and Title as its text; for farms that are not
            // CAFO, the caption reads "Record log" instead of "Daily log".
            string Message = "Daily log delete selected";
            string Title = "Delete the selected log entry and the related applications'.\r\n\r\nContinue with delete?";
            bool deleteApp = true;
            if (!SnapPlus.GetData.Data.isFarmCAFO())
            {
                Message = Message.Replace("Daily log", "Record log");
            }
            // The prompt appears only when the ConfirmDelete setting is on; otherwise the delete
            // goes ahead at once.
            if (SnapPlus.Utility.SnapPlusSettings.ConfirmDelete)
            {
                System.Windows.Forms.DialogResult dlg = System.Windows.Forms.MessageBox.Show(Title, Message, System.Windows.Forms.MessageBoxButtons.OKCancel);
                if (dlg == System.Windows.Forms.DialogResult.Cancel)
                    return false;
            }
            // The event args collect every deleted application by kind, and are raised only after
            // the grid is refreshed.
            SnapPlusV2.Events.NutrientPlannerAppliedEventArgs changedArgs = new SnapPlusV2.Events.NutrientPlannerAppliedEventArgs();

            // deleteApp is always true here, so linked applications are gathered and removed along
            // with the log.
            cnt += DeleteDailyLogApplication(this.GridDataSource[selRow], deleteApp, changedArgs);

            retVal = cnt > 0;
            // The row is taken out of the binding list after the database delete, then the grid is
            // reloaded for the current crop year.
            this.GridDataSource.RemoveAt(selRow);
            RefreshDailyLog(CurrentCropYear);
            // The selection moves to the row that now sits at the same index, or to the last row
            // if the deleted one was last; an empty grid leaves no current cell.
            int lastRow = theDataGrid.Rows.Count - 1;
            if (selRow <= lastRow)
                theDataGrid.CurrentCell = theDataGrid.Rows[selRow].Cells[0];
            else if (lastRow >= 0)
                theDataGrid.CurrentCell = theDataGrid.Rows[lastRow].Cells[0];
            addNutrientAppEvents(changedArgs);
            return retVal;
        }

        /// <summary>
        /// Deletes every log entry in the grid and their linked applications. Unlike the single
        /// delete, it always asks for confirmation, whatever the ConfirmDelete setting. It returns
        /// true when any record was deleted.
        /// </summary>
        private bool DeleteAllApplications()
        {
            bool retVal = false;
            int cnt = 0;
            System.Windows.Forms.DataGridView theDataGrid = getControl();
            theDataGrid.ClearSelection();
            string Message = "Daily log delete all";
            if (!SnapPlus.GetData.Data.isFarmCAFO())
            {
                Message = Message.Replace("Daily log", "Record log");
            }
            string Title = "Delete all of the log entries and their related applications.\r\n\r\nContinue with delete?";
            bool deleteApp = true;
            System.Windows.Forms.DialogResult dlg = System.Windows.Forms.MessageBox.Show(Title, Message, System.Windows.Forms.MessageBoxButtons.OKCancel);
            if (dlg == System.Windows.Forms.DialogResult.Cancel)
                return false;

            SnapPlusV2.Events.NutrientPlannerAppliedEventArgs changedArgs = new SnapPlusV2.Events.NutrientPlannerAppliedEventArgs();
            int lastRow = GridDataSource.Count - 1;
            // Walks from the last row to the first. Nothing is removed from GridDataSource inside
            // the loop; the grid is cleared afterwards.
            for (int row = lastRow; row >= 0; row--)
            {
                SnapPlus.DejaDAL.NutrientDailyLog obj = GridDataSource[row];
                cnt += DeleteDailyLogApplication(obj, deleteApp, changedArgs);
            }
            ClearGrid();
            retVal = cnt > 0;
            // cnt is reused for the save result; the return value has already been taken from the
            // delete count.
            cnt = SnapPlus.UpdateData.Data.SaveToDatabase(false);
            RefreshDailyLog(CurrentCropYear);
            addNutrientAppEvents(changedArgs);
            return retVal;
        }

        /// <summary>
        /// Removes one log entry from the data and the database, along with the applications named
        /// by its cross-references and the cross-references themselves, and records each removed
        /// application in changedArgs. It returns the number of applications deleted, plus one when
        /// the log's own database delete succeeds. For example, two linked applications and a
        /// deleted log give 3.
        /// </summary>
        private int DeleteDailyLogApplication(SnapPlus.DejaDAL.NutrientDailyLog obj, bool deleteApp, SnapPlusV2.Events.NutrientPlannerAppliedEventArgs changedArgs)
        {
            int cnt = 0;
            SnapPlus.DejaDAL.Fields theField = SnapPlus.GetData.Data.getFieldByID(obj.farmID, obj.fieldID);
            // Cross-references are looked up by the log's ID, so only applications created from
            // this entry are touched.
            System.Collections.Generic.List<SnapPlus.DejaDAL.NutrientDailyLogXref> theXrefs =
                SnapPlus.GetData.Data.getDailyLogXrefsByLogID(obj.farmID, obj.ID);
            System.Collections.Generic.List<SnapPlus.DejaDAL.NutrientApps> manureApps = new System.Collections.Generic.List<SnapPlus.DejaDAL.NutrientApps>();
            System.Collections.Generic.List<SnapPlus.DejaDAL.FertilizerApps> fertApps = new System.Collections.Generic.List<SnapPlus.DejaDAL.FertilizerApps>();
            System.Collections.Generic.List<SnapPlus.DejaDAL.LimeApps> limeApps = new System.Collections.Generic.List<SnapPlus.DejaDAL.LimeApps>();
            if (deleteApp)
            {
                foreach (SnapPlus.DejaDAL.NutrientDailyLogXref xRef in theXrefs)
                {
                    double acresApplied = System.Math.Max(xRef.TotalApplied, obj.NumberOfLoads * obj.SpreaderVolume);

                    // Each cross-reference's application ID is tried as a nutrient, then a
                    // fertilizer, then a lime application. The first match with a non-empty ID is
                    // taken, so each cross-reference adds at most one application.
                    SnapPlus.DejaDAL.NutrientApps theApp = SnapPlus.GetData.Data.getNutrientApp(xRef.farmID, xRef.nutrientAppID);
                    SnapPlus.DejaDAL.FertilizerApps theAppFertilizer = SnapPlus.GetData.Data.getFertilizerApp(xRef.farmID, xRef.nutrientAppID);
                    SnapPlus.DejaDAL.LimeApps theAppLimeSource = SnapPlus.GetData.Data.getLimeApps(xRef.farmID, xRef.nutrientAppID);
                    if (theApp != null && !theApp.ID.Equals(System.Guid.Empty))
                    {
                        manureApps.Add(theApp);
                    }
                    else if (theAppFertilizer != null && !theAppFertilizer.ID.Equals(System.Guid.Empty))
                    {
                        fertApps.Add(theAppFertilizer);
                    }
                    else if (theAppLimeSource != null && !theAppLimeSource.ID.Equals(System.Guid.Empty))
                    {
                        limeApps.Add(theAppLimeSource);
                    }
                }
            }
            

            // Each application is removed from its data list, added to the matching deleted list
            // in changedArgs, and counted.
            manureApps.ForEach((System.Action<SnapPlus.DejaDAL.NutrientApps>
                )((System.Action<SnapPlus.DejaDAL.NutrientApps>)((Item) => { SnapPlus.RemoveData.Data.DeleteFromList(Item); changedArgs.ManureAppsDeleted.Add(Item); cnt++; })));
            fertApps.ForEach((System.Action<SnapPlus.DejaDAL.FertilizerApps>
                )((System.Action<SnapPlus.DejaDAL.FertilizerApps>)((Item) => { SnapPlus.RemoveData.Data.DeleteFromList(Item); changedArgs.FertilizerAppsDeleted.Add(Item); cnt++; })));
            limeApps.ForEach((System.Action<SnapPlus.DejaDAL.LimeApps>
                )((System.Action<SnapPlus.DejaDAL.LimeApps>)((Item) => { SnapPlus.RemoveData.Data.DeleteFromList(Item); changedArgs.LimeAppsDeleted.Add(Item); cnt++; })));

            // Changes are saved after each stage in turn: after the applications, after the log
            // itself, and after the cross-references.
            SnapPlus.DataAccess.Data.Save(false);
            if (SnapPlus.UpdateData.Data.DeleteFromDatabase(obj, true)) cnt++;
            SnapPlus.DataAccess.Data.Save(false);
            SnapPlus.DataAccess.Data.Delete(theXrefs);
            SnapPlus.DataAccess.Data.Save(false);

            return cnt;
        }

    }
}

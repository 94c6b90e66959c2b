/*
 * Holds the shared state behind the fields tab in one instance reached through Data: the grid rows
 * for the current farm and the chosen subfarm or group, the current field with its plan and
 * restriction records, name lists for the drop-downs, acre and count totals for the status labels,
 * and two queues of fields waiting for model reruns. RefreshCurrentFields is the hub. It saves,
 * rebuilds GridDataSource from the selected collection, repairs soil symbols, recomputes the
 * totals, rebuilds FieldNames through UpdateGridDataSource and restores the selection through
 * SetFieldByName. Row edits go through the slope, restriction, acreage and rename methods, which
 * take an index into GridDataSource and push the field onto ChangedFields or
 * ChangedFieldRestrictions. UpdateNonErosionModels, UpdateNutBalModels and RefreshNutBalModels
 * later drain those queues by invalidating results and running the models for the current farm,
 * with progress reported through ReportProgress.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel;
using System.Windows.Forms;
using SnapPlus;
using SnapPlus.Abstract;
using SnapPlusV2.Dialogs;
using SnapPlusV2.Events;
using LookupDAL = SnapPlus.LookupDAL;
using Logging = SnapPlus.Logging;
using Models = SnapPlus.Models;
using Utility = SnapPlus.Utility;
using DataClasses = SnapPlus.DataClasses;


namespace SnapPlusV2.Tabs
{
    using DejaDAL = SnapPlus.DejaDAL;
    // This is a data only used class
    public class FieldsTab : AbstractSnapPlus 
    {
        public bool ResetGrid = true;

        /// <summary>
        /// Prefix for the source strings passed to the log, so entries read like "UserControlFarm
        /// RefreshSoilLists"; the trailing space separates it from the method name appended after
        /// it.
        /// </summary>
        private const string className = "UserControlFarm ";
        /// <summary>
        /// Opening text of the log message written when RefreshSoilLists cannot fill its lookup
        /// lists.
        /// </summary>
        private const string exceptionHeader = "FieldsTab exception: ";
        /// <summary>
        /// Debug level handed to the log call in RefreshSoilLists; the constructor starts it at 0.
        /// </summary>
        public int MyDebugLevel { get; set; }

        /// <summary>
        /// Switches Init between its two modes: false makes the next Init clear the name lists, and
        /// once set every later Init refreshes the grid instead.
        /// </summary>
        private bool Initialized = false;
        public bool SnapMapIsActive = false;
        // The fields tab starts with its "Show inactive fields" link: inactive fields hidden.
        public bool ShowInactiveFields = false;

        /// <summary>
        /// Picks subfarms (true) or groups (false) as the collection that filters the grid in
        /// RefreshCurrentFields(bool); the parameterless RefreshCurrentFields overwrites it from
        /// the CollectionIsSubfarm setting each time a farm is active.
        /// </summary>
        public bool UseSubFarmFields { get; set; }
        /// <summary>
        /// While true, RefreshCurrentFields returns 0 and leaves the grid as it is, and every
        /// method that adds to or removes from the two change queues returns without doing
        /// anything.
        /// </summary>
        public bool BindingFields { get; set; }
        public bool GridLoaded { get; set; }
        public bool DisableDirtyCell { get; set; }
        public bool Sorting { get; set; }
        public bool DisableGridRowEnter { get; set; }
        /// <summary>
        /// While true, SetFieldByName returns -1 at once; UpdateGridDataSource raises it around the
        /// FieldNames rebuild so that selection changes fired by Clear and Add do not move the
        /// current field.
        /// </summary>
        public bool DisableSelectedFieldIndexChanged { get; set; }
        public bool DisableSelectedCollectionIndexChanged { get; set; }

        /// <summary>
        /// Placeholder texts for the two status labels; GetActiveFieldLabel and
        /// GetInactiveFieldLabel replace each ": na" with a formatted number, and show the text
        /// unchanged when asked for the initial state.
        /// </summary>
        public const string FARM_ACRES_LABEL_TEXT = "Active fields: cropped acres: na";
        public const string FARM_COUNT_LABEL_TEXT = "count: na";
        public const string FARM_ACRES_COUNT_LABEL_TEXT = "Active fields: cropped acres: na  count: na";        
        public const string FARM_IACRES_LABEL_TEXT = "Inactive fields: cropped acres: na";
        public const string FARM_ICOUNT_LABEL_TEXT = "count: na";
        public const string FARM_IACRES_COUNT_LABEL_TEXT = "Inactive fields: cropped acres: na  count: na";
        
        /// <summary>
        /// Counters for the rows the grid shows now. RefreshCurrentFields sets FieldsCount and
        /// FieldsAcres from the final GridDataSource, and the inactive pair first from the whole
        /// farm and then from the selected subfarm or group when one is chosen.
        /// </summary>
        public int FieldsCount = 0;
        public double FieldsAcres = 0;
        public int InactiveFieldsCount = 0;
        public double InactiveFieldsAcres = 0;
        public double FieldsFarmedAcres = 0;
        public double FieldsFarmedInactiveAcres = 0;

        /// <summary>
        /// Farm-wide totals read from GetFarmAcres and GetFarmInactiveAcres; the boolean argument
        /// passed there separates the plain pairs (false) from the farmed pairs (true), and each
        /// call also returns its count through the out parameter.
        /// </summary>
        public double TotalFieldsAcres = 0;
        public double TotalFieldsInactiveAcres = 0;
        public double TotalFieldsFarmedAcres = 0;
        public double TotalFieldsFarmedInactiveAcres = 0;
        public int TotalFieldsAcresCount = 0;
        public int TotalFieldsInactiveAcresCount = 0;
        public int TotalFieldsFarmedAcresCount = 0;
        public int TotalFieldsFarmedInactiveAcresCount = 0;

        /// <summary>
        /// Totals for the chosen collection. RefreshCurrentFields first copies the farm-wide farmed
        /// totals here, which is what the all-fields views show, and overwrites them only when a
        /// specific subfarm or group is selected; GetActiveFieldLabel and GetInactiveFieldLabel
        /// read them when All is false.
        /// </summary>
        public int CollectionFieldsFarmedAcresCount = 0;
        public int CollectionFieldsFarmedInactiveAcresCount = 0;
        public double CollectionFieldsFarmedAcres = 0;
        public double CollectionFieldsFarmedInactiveAcres = 0;
        public string ActiveLabel = "";
        public string InactiveLabel = "";

        /// <summary>
        /// The rows bound to the grid. Every row index taken by the methods below is an index into
        /// this list, and RefreshCurrentFields clears and refills it, so an index kept across a
        /// refresh can point at a different field.
        /// </summary>
        public Utility.MySortableBindingList<SnapPlus.DejaDAL.Fields> GridDataSource { get; set; }
        /// <summary>
        /// Choices for the subfarm selector; RefreshSubfarms always puts "Show all fields." first
        /// and may insert "..." right after it.
        /// </summary>
        public BindingList<string> MySubFarmNames { get; set; }
        public BindingList<string> MyGroupNames { get; set; }
        /// <summary>
        /// Names of active fields for the field selector, kept free of case-insensitive duplicates
        /// by AddFieldName and rebuilt in AlphaNumericName order by UpdateGridDataSource.
        /// </summary>
        public BindingList<string> FieldNames { get; set; } 
        /// <summary>
        /// The row last found by SetFieldByName. Unlike CurrentField it is set for inactive rows
        /// too, so the two can differ.
        /// </summary>
        public DejaDAL.Fields SelectedField { get; set; }
        
        /// <summary>
        /// The field the tab works on; an ID of Guid.Empty stands for no field. GetCurrentID and
        /// SetFieldByName reload CurrentFieldPlan and CurrentFieldRestrictions whenever this
        /// changes, so the three always describe the same field after those calls.
        /// </summary>
        public DejaDAL.Fields CurrentField { get; set; }
        public DejaDAL.FieldPlans CurrentFieldPlan { get; set; }
        public DejaDAL.FieldRestrictions CurrentFieldRestrictions { get; set; }
        /// <summary>
        /// Lookup lists for the current field's state and county, emptied and refilled by
        /// RefreshSoilLists.
        /// </summary>
        public List<string> SoilSymbolNames { get; set; }
        public List<string> SoilSymbols { get; set; }
        /// <summary>
        /// Queues of fields waiting for model reruns, both matched by field ID so a field appears
        /// at most once in each. ChangedFields holds the record reloaded by ID in
        /// AddToChangedFields(Guid), while ChangedFieldRestrictions holds the object passed in; the
        /// model-run methods remove entries once they have been run.
        /// </summary>
        public List<DejaDAL.Fields> ChangedFields { get; set; }
        public List<DejaDAL.Fields> ChangedFieldRestrictions { get; set; }


        // Previous field info
        public string PreviousFieldCounty { get; set; }
        /// <summary>
        /// setPreviousValues fills these from a grid row; SetR2SlopeAndLength reads the symbol and
        /// series to find the slope the row got from its old soil, so they must be captured before
        /// the soil symbol of that row is edited.
        /// </summary>
        public string PreviousFieldSoilSymbol { get; set; }
        public string PreviousFieldSoilSeries { get; set; }
        public double PreviousFieldSlope { get; set; }
        public double PreviousFieldSlopeLength { get; set; }

        public bool SelectAll = false;

        /// <summary>
        /// Private, so the static instance below is the only object of this class. Every Current*
        /// record starts with ID Guid.Empty, the marker the rest of the class reads as no field
        /// selected.
        /// </summary>
        private FieldsTab() 
        {
            GridDataSource = new Utility.MySortableBindingList<SnapPlus.DejaDAL.Fields>();
            FieldNames = new BindingList<string>();
            MySubFarmNames = new BindingList<string>();
            MyGroupNames = new BindingList<string>();
            CurrentField = new SnapPlus.DejaDAL.Fields();
            CurrentFieldPlan = new SnapPlus.DejaDAL.FieldPlans();
            CurrentFieldRestrictions=new SnapPlus.DejaDAL.FieldRestrictions();
            try
            {
                CurrentField.ID = Guid.Empty;
                CurrentFieldPlan.ID = Guid.Empty;
                CurrentFieldRestrictions.ID = Guid.Empty;
            }
            catch (Exception ec)
            {
                string es = ec.Message;
            }
            SoilSymbolNames = new List<string>();
            SoilSymbols = new List<string>();
            MyDebugLevel = 0;
            // Subfarms are the default collection until RefreshCurrentFields reads the
            // CollectionIsSubfarm setting.
            UseSubFarmFields = true;
            BindingFields = false;
            GridLoaded = false;
            Sorting = false;
            DisableGridRowEnter = false;
            DisableSelectedFieldIndexChanged = false;
            DisableSelectedCollectionIndexChanged = false;
            ChangedFields = new List<DejaDAL.Fields>();
            ChangedFieldRestrictions = new List<DejaDAL.Fields>();
            SelectAll = false;
        }

        /// <summary>
        /// This is the only access to the Data Singleton Manger.
        /// </summary>
        public static FieldsTab Data
        {
            get{return instance;}
        }

        /// <summary>
        /// Created once by the static initializer on first use of the class; instance members here
        /// use both this and Data, and both name this same object.
        /// </summary>
        private static readonly FieldsTab instance = new FieldsTab();

        /// <summary>
        /// Resets the current field, plan and restrictions to empty records on every call. The
        /// first call clears the name lists and returns false; each later call rebuilds the grid
        /// through RefreshCurrentFields and returns true when the grid ends up with at least one
        /// row.
        /// </summary>
        public bool Init()
        {
            bool retSt = false;

            DisableDirtyCell = false;
            CurrentField = new SnapPlus.DejaDAL.Fields();
            CurrentFieldPlan = new SnapPlus.DejaDAL.FieldPlans();
            CurrentFieldRestrictions = new SnapPlus.DejaDAL.FieldRestrictions();
            CurrentField.ID = Guid.Empty;
            CurrentFieldPlan.ID = Guid.Empty;
            CurrentFieldRestrictions.ID = Guid.Empty;

            if (!Initialized)
            {
                Initialized = true;
                FieldNames.Clear();
                if (MySubFarmNames == null)
                    MySubFarmNames = new BindingList<string>();
                else
                    MySubFarmNames.Clear();

                MyGroupNames.Clear();
            }
            else 
            {
                retSt = RefreshCurrentFields() > 0;
            }

            return retSt;
        }

        /// <summary>
        /// Despite the name, tells whether the grid has any rows at all, not whether a given field
        /// is active; RefreshSoilLists uses it to skip the lookups on an empty grid.
        /// </summary>
        public bool fieldIsActive()
        {
            return GridDataSource.Count > 0;
        }

        /// <summary>
        /// Copies county, soil symbol, soil series, slope and slope length of row rr into the
        /// Previous* properties; an index outside the grid, such as -1, clears the strings to ""
        /// and both numbers to NOVALUE.
        /// </summary>
        public void setPreviousValues(int rr)
        {
            if ((rr >= 0) && (rr < GridDataSource.Count))
            {
                Data.PreviousFieldCounty = Data.GridDataSource[rr].County;
                Data.PreviousFieldSoilSymbol = Data.GridDataSource[rr].SoilSymbol;
                Data.PreviousFieldSoilSeries = Data.GridDataSource[rr].SoilSeries;
                Data.PreviousFieldSlope = Data.GridDataSource[rr].Slope;
                Data.PreviousFieldSlopeLength = Data.GridDataSource[rr].SlopeLength;
            }
            else
            {
                Data.PreviousFieldCounty = "";
                Data.PreviousFieldSoilSymbol = "";
                Data.PreviousFieldSoilSeries = "";
                Data.PreviousFieldSlope = SnapPlus.Utility.Const.NOVALUE;
                Data.PreviousFieldSlopeLength = SnapPlus.Utility.Const.NOVALUE;
            }

        }

        /// <summary>
        /// Clears both soil lists first, so they stay empty when the database is inactive, the grid
        /// is empty or a lookup throws. Both lists are then filled for the current field's state
        /// and county, and the method returns true only when both lookups finish.
        /// </summary>
        private bool RefreshSoilLists()
        {
            string methodName = className + "RefreshSoilLists";
            bool retSt = false;
            SoilSymbolNames.Clear();
            SoilSymbols.Clear();
            if ((GetData.Data.isDatabaseActive()) && fieldIsActive())
            {
                // Names of the lists not yet filled, for the log message: after the first lookup
                // succeeds it drops the first name, so a failure in the second lookup logs
                // "SoilSymbols,RestrictedSoils".
                string listNames = "SoilSymbolNames,SoilSymbols,RestrictedSoils";
                try
                {
                    string stateAbbr = Data.CurrentField.StateAbbr;
                    string county = Data.CurrentField.County;
                    SoilSymbolNames = GetLookup.Data.fillR2SoilSymbolNameList(stateAbbr, county);
                    listNames = "SoilSymbols,RestrictedSoils";
                    SoilSymbols = GetLookup.Data.fillR2SoilSymbolList(stateAbbr, county);
                    retSt = true;
                }
                catch (Exception ee)
                {
                    string msg = exceptionHeader + "Failed to fill lists - " + listNames + ".  " + ee.Message;
                    Logging.Syslog.Log.WriteEntry(msg, className + methodName,MyDebugLevel, Logging.Syslog.Log.Info);
                }
            }
            return retSt;
        }

        /// <summary>
        /// Reads names from getFieldsNotEmpty in the order returned, not from the grid; with
        /// activeOnly true, inactive fields are skipped. Names are not de-duplicated.
        /// </summary>
        public List<string> GetFieldNames(bool activeOnly)
        {
            List<string> fieldsList = new List<string>();

            foreach(DejaDAL.Fields fld in GetData.Data.getFieldsNotEmpty())
            {
                if (activeOnly && !fld.IsActive)
                    continue;
                fieldsList.Add(fld.Name);
            }
            return fieldsList;
        }

        public List<string> GetFieldNames()
        {
            List<string> fieldsList = new List<string>();

            for (int rr = 0; rr < Data.GridDataSource.Count; rr++)
            {
                DejaDAL.Fields fld = Data.GridDataSource[rr];
            }

            return fieldsList;
        }

        /// <summary>
        /// Collects fields missing any of the four soil strings (critical and predominant symbol
        /// and series). Only active fields add a message line; the counter activeMissing is
        /// incremented for the inactive ones and only affects the preface text.
        /// </summary>
        public List<string> CheckFieldSoils()
        {
            int active = 0, activeMissing = 0;
            List<string> missingList = new List<string>();
            foreach (DejaDAL.Fields fld in GetData.Data.getFieldsNotEmpty())
            {
                if(
                    (string.IsNullOrWhiteSpace(fld.SoilSymbol) || 
                    string.IsNullOrWhiteSpace(fld.SoilSymbolAg) ||
                    string.IsNullOrWhiteSpace(fld.SoilSeries) ||
                    string.IsNullOrWhiteSpace(fld.SoilSeriesAg))
                  )
                {
                    if (fld.IsActive)
                    {
                        active++;
                        missingList.Add("<" + fld.Name + "> in <" + fld.County + "> county is missing soil data.\r\n");
                    }
                    else
                        activeMissing++;
                }
            }
            if (missingList.Count > 0)
            {
                string preface = "";
                if (activeMissing.Equals(missingList.Count))
                    preface = "All missing data is for InActive fields.";
                else
                    if(active.Equals(missingList.Count))
                        preface="All missing data is for Active fields.";
                    else
                        preface="Missing data for "+active.ToString()+"Active && "+activeMissing.ToString()+" InActive fields.";
                // Both inserts go to index 0, so the preface ends up first and the line of
                // asterisks second, ahead of the per-field lines.
                missingList.Insert(0,"*****************************");
                missingList.Insert(0, preface);
            }
            return missingList;
        }

        /// <summary>
        /// Returns the status code from isValidFieldName unchanged. retStr starts as the input and,
        /// when that status is 1, becomes the Name of the record that getFieldByName finds in the
        /// current farm.
        /// </summary>
        public int isValidField(string val, out string retStr)
        {
            int retVal = 0;
            retStr = val;
            Guid farmID = GetData.Data.getCurrentFarmID();
            SnapPlus.DejaDAL.Fields fld = GetData.Data.getFieldByName(farmID, val);
            int stat = GetData.Data.isValidFieldName(val);
            if(stat.Equals(1))
            {
                retStr = fld.Name;
            }
            return stat;
        }

        /// <summary>
        /// Looks the name up in the current farm and treats a result whose ID is Guid.Empty as
        /// absent.
        /// </summary>
        public bool FieldExists(string theName)
        {
            Guid farmID = GetData.Data.getCurrentFarmID();
            DejaDAL.Fields fld = GetData.Data.getFieldByName(farmID, theName);
            bool retVal = !fld.ID.Equals(Guid.Empty);
            return retVal;
        }

        /// <summary>
        /// Applies a new critical soil symbol to a row and moves slope and slope length to the new
        /// soil's lookup values unless the user had changed them. A value counts as changed when it
        /// differs from the old soil's lookup value and is not the minimum. For example, old soil
        /// slope 6 and field slope 6 means no change, so a new soil slope of 12 replaces it; a
        /// field slope of 8 stays 8.
        /// </summary>
        public bool SetR2SlopeAndLength(int row, string SoilSymbol)
        {
            bool retVal = false;
            if ((row<0) || (row>=GridDataSource.Count))
                return retVal;

            DejaDAL.Fields fld = GridDataSource[row];

            // Get the database value then see if the user over rode the slope and soil length
            double r2Slope, r2Length;
            // The old soil comes from the Previous* properties, not from the row, because the row
            // may already hold the new value; setPreviousValues must have run for this row before
            // the edit.
            GetR2SlopeAndLength(fld.StateAbbr, fld.County, PreviousFieldSoilSymbol,PreviousFieldSoilSeries, out r2Slope, out r2Length);
            bool slopeOverride = !fld.Slope.Equals(r2Slope) && !fld.Slope.Equals(.1); // .1 is the min value
            bool slopeLengthOverride = !fld.SlopeLength.Equals(r2Length) && !fld.SlopeLength.Equals(1.0); // 1.0 is the min value

            fld.SoilSymbol = SoilSymbol;

            // Second lookup with the new symbol; it returns -1 for both values when the soil is
            // not found, which the positive checks below then ignore.
            GetR2SlopeAndLength(fld.StateAbbr,fld.County, fld.SoilSymbol,fld.SoilSeries, out r2Slope, out r2Length);

            if (!slopeOverride && (r2Slope > 0))
                this.GridDataSource[row].Slope = r2Slope;
            if (!slopeLengthOverride && (r2Length > 0))
                this.GridDataSource[row].SlopeLength = r2Length;
            // Stores the row's new values as the Previous* ones, so the next soil change on this
            // row compares against the soil just set.
            setPreviousValues(row);

            return retVal;
        }
        
        /// <summary>
        /// Set the slope and length base on the soil type
        /// </summary>
        /// <param name="StateAbbr"></param>
        /// <param name="County"></param>
        /// <param name="SoilMapSymbol"></param>
        /// <param name="SoilName"></param>
        /// <param name="slope"></param>
        /// <param name="length"></param>
        /// <returns></returns>
        public bool GetR2SlopeAndLength(string StateAbbr, string County, string SoilMapSymbol, string SoilName, out double slope, out double length)
        {
            bool retSt = true;
            slope = -1;
            length = -1;
            try
            {
                LookupDAL.SoilsData_R2Soils soil = GetLookup.Data.getR2Soil(StateAbbr, County, SoilMapSymbol, SoilName);
                if((soil!=null)&&(!soil.IsDirty))
                {
                    slope = soil.Slope;
                    length = soil.SlopeLength;
                }
            }
            catch (Exception ec)
            {
                Logging.Syslog.Log.WriteEntry(ec.Message, "FieldsTab: GetR2SlopeAndLength()", Logging.Syslog.Log.Error);
                slope = -1;
                length = -1;
                retSt = false;
            }
            return retSt;
        }

        /// <summary>
        /// Builds the subfarm selector from SubFarmsTab's collections. It skips names with no
        /// fields, blank names, the two special entries and repeats, sorts the rest with
        /// SortNumericList, and puts "Show all fields." in front. The return value counts only the
        /// named subfarms, not the special entries.
        /// </summary>
        public int RefreshSubfarms()
        {
            int cnt = 0;
            List<string> list = new List<string>();
            foreach(DejaDAL.SubFarmNames names in SubFarmsTab.Data.MyCollections)
            {
                // The empty farm ID is passed as given; a subfarm with no fields never shows up in
                // the selector.
                if (GetData.Data.getFieldsInSubFarm(Guid.Empty,names.Name).Count <= 0)
                    continue;
                string theName = names.Name;
                if (string.IsNullOrWhiteSpace(theName))
                    continue;
                if (theName.Equals("..."))
                    continue;
                if (theName.Equals("Show all fields."))
                    continue;
                if (list.IndexOf(theName) < 0)
                    list.Add(names.Name);
            }
            list = Utility.Parsers.Data.SortNumericList(list);
            MySubFarmNames.Clear();
            // Always the first entry, so index 0 of the selector means the whole farm.
            MySubFarmNames.Add("Show all fields.");
            foreach(string name in list)
            {
                MySubFarmNames.Add(name);
                cnt++;
            }
            int kk = MySubFarmNames.ToList().FindIndex(f => f.Equals("..."));
            // "..." goes in at index 1 when AnyFieldsInSubFarm reports fields under the empty
            // subfarm name, and only if it is not already present.
            if (GetData.Data.AnyFieldsInSubFarm("") && kk<0)
                MySubFarmNames.Insert(1, "...");
            return cnt;
        }

        /// <summary>
        /// Same build as RefreshSubfarms for groups: a group needs both cross-reference records and
        /// fields to be listed, blank names and repeats are skipped, and "Show all fields." comes
        /// first. No "..." entry is added here, and the count excludes the first entry.
        /// </summary>
        public int RefreshGroups()
        {
            int cnt = 0;
            List<string> list = new List<string>();
            foreach (DejaDAL.GroupNames names in GroupsTab.Data.MyCollections)
            {
                if (GetData.Data.getGroupFieldsXrefsByID(Guid.Empty, names.ID).Count <= 0)
                    continue;
                if (GetData.Data.getFieldsInGroup(Guid.Empty, names.ID).Count <= 0)
                    continue;
                string theName = names.Name;
                if (string.IsNullOrWhiteSpace(theName))
                    continue;
                if (list.IndexOf(theName) < 0)
                    list.Add(names.Name);
            }
            list = Utility.Parsers.Data.SortNumericList(list);
            MyGroupNames.Clear();
            MyGroupNames.Add("Show all fields.");
            foreach (string name in list)
            {
                MyGroupNames.Add(name);
                cnt++;
            }
            return cnt;
        }

        /// <summary>
        /// Resets every grid row to its soil's lookup slope and slope length, then records whether
        /// each row now matches the lookup. A lookup slope is taken only when it is at least 0.1
        /// and a length only when at least 1, so a failed lookup (-1) keeps the old value.
        /// </summary>
        public bool ResetAllFieldSlopes()
        {
            bool retVal = true;
            Guid farmID = GetData.Data.getCurrentFarmID();
            double r2Slope, r2Length, slope, slopeLength;
            for (int rr = 0; rr < GridDataSource.Count; rr++)
            {
                SnapPlus.DejaDAL.Fields fld = FieldsTab.Data.GridDataSource[rr];

                slope = fld.Slope;
                slopeLength = fld.SlopeLength;
                GetR2SlopeAndLength(fld.StateAbbr, fld.County, fld.SoilSymbol, fld.SoilSeries, out r2Slope, out r2Length);

                if (r2Slope >= 0.1)
                    fld.Slope = r2Slope;
                if (r2Length >= 1)
                    fld.SlopeLength = r2Length;

                // The flags compare with the lookup value itself, so when a lookup failed with -1
                // the kept value never matches and the row is marked non-default.
                fld.IsDefaultSlope = fld.Slope.Equals(r2Slope);
                fld.IsDefaultSlopeLength = fld.SlopeLength.Equals(r2Length);

                // Rows not on their default values get their soil-loss results marked invalid with
                // SoilLoss -9999, and then all their models invalidated.
                if (!fld.IsDefaultSlope || !fld.IsDefaultSlopeLength)
                {
                    List<SnapPlus.DejaDAL.ModelResultsR2> results = GetData.Data.getModelResultsR2(fld.farmID, fld.ID, 0, 9999);
                    foreach (SnapPlus.DejaDAL.ModelResultsR2 result in results)
                    {
                        result.InvalidModel = true;
                        result.SoilLoss = -9999;
                    }
                    InvalidateAllModels(fld);
                }
            }
            return retVal;
        }

        /// <summary>
        /// Copies the row's ArtificalDrainage into its plan's Tiled when the two differ, queues the
        /// field and saves. A valid row returns true whether or not anything changed; an index
        /// outside the grid returns false.
        /// </summary>
        public bool UpdateFieldPlans(int rr)
        {
            if ((rr >= 0) && (rr < GridDataSource.Count))
            {
                DejaDAL.FieldPlans fldPlans = GetData.Data.getFieldPlans(GridDataSource[rr].farmID, GridDataSource[rr].ID);
                if (!fldPlans.Tiled.Equals(GridDataSource[rr].ArtificalDrainage))
                {
                    AddToChangedFields(GridDataSource[rr]);
                    fldPlans.Tiled = GridDataSource[rr].ArtificalDrainage;
                    DataAccess.Data.Save(false);
                }
                return true;
            }
            return false;
        }

        /// <summary>
        /// Sets or clears the CAFO W or R soils flag and its mask bit on every grid row's
        /// restriction record, from whether the record's CafoNRestriction text contains the code.
        /// It does nothing on farms that are not CAFO. The list returned holds only the fields
        /// whose flag was off and has just been turned on.
        /// </summary>
        public List<DejaDAL.Fields> UpdateFieldRestrictionsCafoRandW(string code)
        {
            List<DejaDAL.Fields> retFields = new List<DejaDAL.Fields>();
            if (!GetData.Data.getCurrentFarm().IsCafo)
                return retFields;
            string retStr = "";
            for (int rr = 0; rr < GridDataSource.Count; rr++)
            {
                SnapPlus.DejaDAL.Fields fld = FieldsTab.Data.GridDataSource[rr];
                SnapPlus.DejaDAL.FieldRestrictions rest = GetData.Data.getFieldRestrictions(fld.farmID, fld.ID);
                // Example: CafoNRestriction "RW", code "W" and CafoWSoils false turns the flag on,
                // sets mask key 2 and returns the field; a record without "W" has flag and key 2
                // cleared.
                if (rest.CafoNRestriction.Contains(code))
                {
                    if (code.Equals("W"))
                    {
                        if (!rest.CafoWSoils)
                        {
                            retFields.Add(fld);
                        }
                        rest.CafoWSoils = true;
                        // W uses mask key 2 and R uses key 1, in both the set and the clear branch
                        // below; any other code changes nothing but the records are still saved at
                        // the end.
                        rest.RestrictionMaskCafo = Utility.SnapMath.SetMaskKey(rest.RestrictionMaskCafo, 2, true, ref retStr);
                    }
                    else if (code.Equals("R"))
                    {
                        if (!rest.CafoRSoils)
                        {
                            retFields.Add(fld);
                        }
                        rest.CafoRSoils = true;
                        rest.RestrictionMaskCafo = Utility.SnapMath.SetMaskKey(rest.RestrictionMaskCafo, 1, true, ref retStr);
                    }
                }
                else
                {
                    if (code.Equals("W"))
                    {
                        rest.CafoWSoils = false;
                        rest.RestrictionMaskCafo = Utility.SnapMath.SetMaskKey(rest.RestrictionMaskCafo, 2, false, ref retStr);
                    }
                    else if (code.Equals("R"))
                    {
                        rest.CafoRSoils = false;
                        rest.RestrictionMaskCafo = Utility.SnapMath.SetMaskKey(rest.RestrictionMaskCafo, 1, false, ref retStr);
                    }
                }
            }
            // One save covers every restriction record changed in the loop.
            DataAccess.Data.Save(false);
            return retFields;
        }

        /// <summary>
        /// Renames a grid row and keeps FieldNames in step. The old name is replaced in place
        /// (matched ignoring case), the row gets its new Name and AlphaNumericName, the rename is
        /// stored, FieldNames is re-sorted, and the new name is selected. Any exception is logged
        /// and returns false, keeping whatever steps ran before it.
        /// </summary>
        public bool RenameField(int rowIndex, string oldName, string newName)
        {
            if ((rowIndex < 0) || (rowIndex >= GridDataSource.Count))
                return false;
            int retVal = GetData.Data.isValidFieldName(newName);

            try
            {
                int ii = FieldNames.ToList().FindIndex(n => n.Equals(oldName, StringComparison.OrdinalIgnoreCase));
                if ((ii >= 0) && (ii < Data.FieldNames.Count))
                {
                    Data.FieldNames[ii] = newName;
                }
                GridDataSource[rowIndex].Name = newName;
                GridDataSource[rowIndex].AlphaNumericName = Utility.Parsers.Data.GetAlphaNumericString(newName);
                UpdateData.Data.RenameField(Data.GridDataSource[rowIndex]);

                // The sorted names go back through AddFieldName, which drops case-insensitive
                // repeats, so a new name that matches another field's name ignoring case leaves
                // only one entry.
                List<string> fldNames = new List<string>();
                foreach (string n in FieldNames)
                    fldNames.Add(n);
                fldNames = Utility.Parsers.Data.SortNumericList(fldNames);
                FieldNames.Clear();
                foreach (string nn in fldNames)
                {
                    AddFieldName(nn);
                }
                SetFieldByName(newName);
                SnapMapRenameField(GridDataSource[rowIndex], oldName, newName);
            }
            catch (Exception ee)
            {
                SnapPlus.Logging.Syslog.Log.WriteEntry(" ", ee.Message);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Sets IsDefaultSlope and IsDefaultSlopeLength from exact equality with the row's soil
        /// lookup values, or both to true when no soil record is found, then saves. Returns false
        /// for an index outside the grid or when the lookup or save throws.
        /// </summary>
        public bool UpdateDefaultFieldSlope(int row)
        {
            string methodName = className + "IsDefaultFieldSlope ";
            bool retSt = false;
            if ((row < 0) || (row >= GridDataSource.Count))
                return false;
            try
            {
                SnapPlus.DejaDAL.Fields fld = GridDataSource[row];
                SnapPlus.LookupDAL.SoilsData_R2Soils soil = SnapPlus.GetLookup.Data.getR2Soil(fld.StateAbbr, fld.County, fld.SoilSymbol, fld.SoilSeries);
                if (soil == null)
                {
                    fld.IsDefaultSlope=true;
                    fld.IsDefaultSlopeLength=true;
                }
                else
                {
                    fld.IsDefaultSlope = soil.Slope.Equals(fld.Slope);
                    fld.IsDefaultSlopeLength = soil.SlopeLength.Equals(fld.SlopeLength);
                }
                DataAccess.Data.Save(false);
                retSt=true;
            }
            catch(Exception ee)
            {
                SnapPlus.Logging.Syslog.Log.WriteEntry(ee.Message, methodName, SnapPlus.Logging.Syslog.Log.Error);
            }
            return retSt;
        }

        /// <summary>
        /// Case-insensitive guard: with "North" already listed, "NORTH" is not added.
        /// </summary>
        private void AddFieldName(string name)
        {
            if (FieldNames.ToList().FindIndex(f => f.Equals(name, StringComparison.OrdinalIgnoreCase)) < 0)
                FieldNames.Add(name);
        }

        private bool SnapMapRenameField(SnapPlus.DejaDAL.Fields snapField, string oldName, string newName)
        {
            bool retVal = false;
            return retVal;
        }

        /// <summary>
        /// Returns the R2 soil symbols for the given county in the current field's state, so a
        /// county being picked can be checked before it is stored; with no current field the list
        /// is empty.
        /// </summary>
        public List<string> GetCountySoilSymbols(string selCnty)
        {
            List<string> retList = new List<string>();
            if (Data.CurrentField.ID.Equals(Guid.Empty))
                return retList;

            string stateAbbr = Data.CurrentField.StateAbbr;

            retList = SnapPlus.GetLookup.Data.fillR2SoilSymbolList(stateAbbr, selCnty);
            return retList;
        }

        /// <summary>
        /// Rebuilds FieldNames from the active grid rows, ordered by AlphaNumericName, but only
        /// when the set of names has changed; it always returns true.
        /// </summary>
        public bool UpdateGridDataSource()
        {
            List<string> fldNames = new List<string>();

            // The names are repaired first because the ordering below sorts on AlphaNumericName.
            UpdateData.Data.RepairAlphaNumericNames(true);
            List<DejaDAL.Fields> flds = GridDataSource.ToList().OrderBy(a => a.AlphaNumericName).ToList();
            
            SnapPlus.DejaDAL.Fields fld;
            for (int ii = 0; ii < flds.Count; ii++)
            {
                fld = flds[ii];
                if (fld.IsActive)
                    fldNames.Add(fld.Name);
            }

            // check if fldNames is the same as this.FieldNames
            bool fldNamesIsChanged = FieldNames.Count > 0 && FieldNames.Count == fldNames.Count ? false : true;
            // Any new name not in FieldNames also counts as a change. Example: FieldNames {A, B}
            // and new names {A, C} have equal counts, but C is missing, so the list is rebuilt.
            foreach (string fldName in fldNames)
                if (FieldNames.IndexOf(fldName) < 0)
                { fldNamesIsChanged = true; break; }

            // if they are the same don't update FieldNames
            if (fldNamesIsChanged)
            {
                // Set for the length of the rebuild so SetFieldByName ignores selection events
                // raised by Clear and Add; it is reset after the try block, so a logged exception
                // cannot leave it stuck on.
                DisableSelectedFieldIndexChanged = true;
                try
                {
                    FieldNames.Clear();
                    foreach (string fldName in fldNames)
                        AddFieldName(fldName);
                }
                catch (Exception ee)
                {
                    Logging.Syslog.Log.WriteEntry(ee.Message, className + "UpdateGridDataSource", Logging.Syslog.Log.Warning);
                }
                DisableSelectedFieldIndexChanged = false;
            }
            bool retVal = true;
            return retVal;
        }

        /// <summary>
        /// Refreshes both selectors, subfarms first and then groups, and always returns true.
        /// </summary>
        public bool UpdateCollectionNames()
        {
            RefreshSubfarms();
            RefreshGroups();
            return true;
        }
        
        /// <summary>
        /// Sets ShowInactiveFields before refreshing: the caller's choice is kept only when the
        /// whole farm is shown, and a specific subfarm or group always shows its inactive fields
        /// too. The collection records also get the current farm ID. Returns the row count from
        /// RefreshCurrentFields.
        /// </summary>
        public int RefreshCurrentFields(bool showInactiveFields)
        {
            Guid farmID = GetData.Data.getCurrentFarmID();
            if (UseSubFarmFields)
            {
                SnapPlus.DejaDAL.SubFarmNames subfarm = SubFarmsTab.Data.MyCollection;
                subfarm.farmID = farmID;
                // Only the "Show all fields." subfarm honours the caller's choice; any named
                // subfarm forces inactive fields on.
                if (subfarm.Name.Equals("Show all fields."))
                    ShowInactiveFields = showInactiveFields;
                else
                    ShowInactiveFields = true;
            }
            else
            {
                SnapPlus.DejaDAL.GroupNames group = GroupsTab.Data.MyCollection;
                group.farmID = farmID;
                // "Show all fields." of the groups is the default group "..." (GetData.getGroupName).
                if (group.ID.Equals(Guid.Empty) || group.Name.Equals("Show all fields.") || group.Name.Equals("..."))
                    ShowInactiveFields = showInactiveFields;
                else
                    ShowInactiveFields = true;
            }
            return RefreshCurrentFields();
        }

        // Method uses SubFarmsTab.Data.MyCollection so it needs to be called after the SubFarms.RefreshSubfarms() or Group.RefreshGroups()
        public int RefreshCurrentFields()
        {
            // Rebuilds the grid for the current farm and returns its row count; while
            // BindingFields is set it returns 0 and does nothing else.
            if (this.BindingFields)
                return 0;

            // Pending edits are saved before the grid is cleared and its records re-read.
            DataAccess.Data.Save(false);
            GridDataSource.Clear();
            
            Guid farmID = GetData.Data.getCurrentFarmID();
            // With no active farm the whole rebuild is skipped and the grid stays empty.
            if (FarmsTab.Data.farmIsActive())
            {
                if (!CurrentField.ID.Equals(Guid.Empty))
                {
                    // The current field belongs to another farm, so the farm has changed: both
                    // change queues are emptied and the current field, plan and restrictions
                    // become empty records of the new farm.
                    if (!farmID.Equals(CurrentField.farmID))
                    {
                        ChangedFields.Clear();
                        ChangedFieldRestrictions.Clear();

                        CurrentField.farmID = farmID;
                        CurrentField.ID = Guid.Empty;
                        CurrentField.Name = "";
                        CurrentFieldPlan.ID = Guid.Empty;
                        CurrentFieldPlan.farmID = farmID;
                        CurrentFieldRestrictions.ID = Guid.Empty;
                        CurrentFieldRestrictions.farmID = farmID;
                    }
                }
                else
                {
                    CurrentField.farmID = farmID;
                    CurrentField.Name = "";
                    CurrentFieldPlan.farmID = farmID;
                    CurrentFieldRestrictions.farmID = farmID;
                }

                string remField="";
                int remRow = -9999;
                // The current field's name is kept so the same field can be reselected after the
                // grid is rebuilt; it is "" when no field is current.
                remField= GetCurrentFieldName(out remRow);

                // reset all the inactive field counting values
                FieldsCount = 0;
                FieldsAcres = 0.0;
                InactiveFieldsCount = 0;
                InactiveFieldsAcres = 0.0;
                FieldsFarmedInactiveAcres = 0.0;

                // Get the inactive fields
                List<DejaDAL.Fields> inactive = GetData.Data.getFields(farmID).FindAll(f => !f.IsActive);

                // count all the inactive fields
                inactive.ForEach(delegate (DejaDAL.Fields f) 
                { 
                    InactiveFieldsAcres += f.Acres;
                    FieldsFarmedInactiveAcres += GetData.Data.getFarmedAcres(f);
                });
                InactiveFieldsCount = inactive.Count;

                // Each call returns an acreage and a count through its out variable; the four
                // results fill the Total* fields.
                TotalFieldsAcres = GetData.Data.GetFarmAcres(false, out int totN);
                TotalFieldsAcresCount = totN;
                TotalFieldsInactiveAcres = GetData.Data.GetFarmInactiveAcres(false, out int totI);
                TotalFieldsInactiveAcresCount = totI;
                TotalFieldsFarmedAcres = GetData.Data.GetFarmAcres(true, out int totNN);
                TotalFieldsFarmedAcresCount = totNN;
                TotalFieldsFarmedInactiveAcres = GetData.Data.GetFarmInactiveAcres(true, out int totII);
                TotalFieldsFarmedInactiveAcresCount = totII;

                // The collection totals start as the farm totals, which is what the all-fields
                // views display.
                CollectionFieldsFarmedAcresCount = TotalFieldsFarmedAcresCount;
                CollectionFieldsFarmedInactiveAcresCount = TotalFieldsFarmedInactiveAcresCount;
                CollectionFieldsFarmedAcres = TotalFieldsFarmedAcres;
                CollectionFieldsFarmedInactiveAcres = TotalFieldsFarmedInactiveAcres;
                
                // The stored setting decides between subfarms and groups here, overriding any
                // earlier value of UseSubFarmFields.
                UseSubFarmFields = Properties.Settings.Default.CollectionIsSubfarm;
                if (Properties.Settings.Default.CollectionIsSubfarm)
                {
                    SnapPlus.DejaDAL.SubFarmNames collection = SubFarmsTab.Data.MyCollection;
                    collection.farmID = farmID;
                    if (collection.Name.Equals("Show all fields."))
                    {
                        // All fields of the farm, active only unless ShowInactiveFields is set;
                        // only this branch also repairs soil symbols before adding rows.
                        List<DejaDAL.Fields> myFlds = GetData.Data.getFields(farmID).ToList();
                        if (!ShowInactiveFields)
                            myFlds = myFlds.FindAll(f => f.IsActive);

                        // Chck to see if there are any soil symbols that are no longer in use
                        LookupDAL.SoilsData_A2809MapUnits map = null;
                        // For each field, the critical pair (SoilSymbol, SoilSeries) is checked
                        // first and then the predominant pair (SoilSymbolAg, SoilSeriesAg). A
                        // symbol not in the county's R2 list is logged and cleared; a series
                        // without map-unit data is replaced with the first lookup name. A blank
                        // pair is filled from the other one. Because the critical pair is handled
                        // first, a field with an unknown critical symbol and a valid predominant
                        // one ends with both pairs holding the predominant values.
                        foreach (SnapPlus.DejaDAL.Fields fld in myFlds)
                        {
                            if (!fld.ID.Equals(Guid.Empty))
                            {
                                if (GetLookup.Data.R2SoilSymbolExists(fld.StateAbbr, fld.County, fld.SoilSymbol))
                                {
                                    map = GetLookup.Data.getSoilsMapUnitData(fld.County, fld.SoilSymbol, fld.SoilSeries);
                                    if (map == null)
                                    {
                                        List<string> names = GetLookup.Data.fillR2SoilNameList(fld.StateAbbr, fld.County, fld.SoilSeries);
                                        if(names.Count>0)
                                            fld.SoilSeries = names[0];
                                    }
                                    if (!string.IsNullOrWhiteSpace(fld.SoilSymbol) && string.IsNullOrWhiteSpace(fld.SoilSymbolAg))
                                    {
                                        fld.SoilSymbolAg = fld.SoilSymbol;
                                        fld.SoilSeriesAg = fld.SoilSeries;
                                        SnapPlus.Logging.Syslog.Log.WriteEntry("Field '"+fld.Name+"' set predominant soil to: "+ fld.SoilSymbol+"/"+fld.SoilSeries+" in "+fld.County, "RefreshCurrentFields()", SnapPlus.Logging.Syslog.Log.Warning);
                                    }
                                }
                                else
                                {
                                    if(!string.IsNullOrWhiteSpace(fld.SoilSymbol))
                                        SnapPlus.Logging.Syslog.Log.WriteEntry("Field '" + fld.Name + "' critical soil: " + fld.SoilSymbol + "/" + fld.SoilSeries + " not found in "+ fld.County, "RefreshCurrentFields()", SnapPlus.Logging.Syslog.Log.Warning);
                                    fld.SoilSymbol = "";
                                    fld.SoilSeries = "";
                                }
                                if (GetLookup.Data.R2SoilSymbolExists(fld.StateAbbr, fld.County, fld.SoilSymbolAg))
                                {
                                    map = GetLookup.Data.getSoilsMapUnitData(fld.County, fld.SoilSymbolAg, fld.SoilSeriesAg);
                                    if (map == null || map.ID.Equals(Guid.Empty))
                                    {
                                        List<string> names = GetLookup.Data.fillR2SoilNameList(fld.StateAbbr, fld.County, fld.SoilSeriesAg);
                                        if (names.Count > 0)
                                            fld.SoilSeriesAg = names[0];
                                    }
                                    if (!string.IsNullOrWhiteSpace(fld.SoilSymbolAg) && string.IsNullOrWhiteSpace(fld.SoilSymbol))
                                    {
                                        fld.SoilSymbol = fld.SoilSymbolAg;
                                        fld.SoilSeries = fld.SoilSeriesAg;
                                        SnapPlus.Logging.Syslog.Log.WriteEntry("Field '" + fld.Name + "' set critical soil to: " + fld.SoilSymbol + "/" + fld.SoilSeries + " in " + fld.County, "RefreshCurrentFields()", SnapPlus.Logging.Syslog.Log.Warning);
                                    }
                                }
                                else
                                {
                                    if (!string.IsNullOrWhiteSpace(fld.SoilSymbolAg))
                                        SnapPlus.Logging.Syslog.Log.WriteEntry("Field '" + fld.Name + "' predominant soil: " + fld.SoilSymbolAg + "/" + fld.SoilSeriesAg + " not found in " + fld.County, "RefreshCurrentFields()", SnapPlus.Logging.Syslog.Log.Warning);
                                    fld.SoilSymbolAg = "";
                                    fld.SoilSeriesAg = "";
                                }

                                GridDataSource.Add(fld);
                            }
                            else
                                SnapPlus.RemoveData.Data.DeleteFromList(fld, false);
                        }
                        // Saves the soil repairs and removals made in the loop.
                        DataAccess.Data.Save(false);
                    }
                    else
                    {
                        // A named subfarm: its fields, active and inactive, fill the grid, and the
                        // inactive and collection totals are recomputed from this subfarm alone.
                        List<DejaDAL.Fields> flds = SnapPlus.GetData.Data.getAllFieldsInSubFarm(farmID, SubFarmsTab.Data.MyCollection.Name);

                        inactive = flds.FindAll(f => !f.IsActive);
                        InactiveFieldsCount = inactive.Count;
                        InactiveFieldsAcres = 0.0;
                        FieldsFarmedInactiveAcres = 0.0;
                        inactive.ForEach( delegate(DejaDAL.Fields f) 
                        {
                            InactiveFieldsAcres += f.Acres;
                            FieldsFarmedInactiveAcres += SnapPlus.GetData.Data.getFarmedAcres(f);
                        });


                        CollectionFieldsFarmedInactiveAcresCount = inactive.Count;
                        CollectionFieldsFarmedInactiveAcres = FieldsFarmedInactiveAcres;


                        List<DejaDAL.Fields> flds1 = flds.FindAll(f => f.IsActive);
                        CollectionFieldsFarmedAcresCount = flds1.Count;
                        CollectionFieldsFarmedAcres = 0.0;
                        flds1.ForEach(delegate (DejaDAL.Fields f) 
                        {
                            CollectionFieldsFarmedAcres += SnapPlus.GetData.Data.getFarmedAcres(f);
                        });

                        foreach (SnapPlus.DejaDAL.Fields fld in flds)
                            {
                                if (!fld.ID.Equals(Guid.Empty))
                                {
                                    GridDataSource.Add(fld);
                                }
                                else
                                    SnapPlus.RemoveData.Data.DeleteFromList(fld, false);
                            }
                        DataAccess.Data.Save(false);
                    }
                }
                else // using groups
                {
                    SnapPlus.DejaDAL.GroupNames group = GroupsTab.Data.MyCollection;
                    group.farmID = farmID;
                    // The group view shows the whole farm when no group is chosen or the chosen
                    // one is a default entry, filtered by ShowInactiveFields like the subfarm
                    // view, but without the soil repair.
                    if ((group.ID.Equals(Guid.Empty)) || (group.Name.Equals("Show all fields.")) || (group.Name.Equals("...")))
                    {
                        List<DejaDAL.Fields> flds = SnapPlus.GetData.Data.getFields(farmID).ToList();
                        if (!ShowInactiveFields)
                            flds = flds.FindAll(f => f.IsActive);
                        foreach (SnapPlus.DejaDAL.Fields fld in flds)
                            {
                                if ((fld!=null)&&!fld.ID.Equals(Guid.Empty))
                                {
                                    GridDataSource.Add(fld);
                                }
                                else
                                    SnapPlus.RemoveData.Data.DeleteFromList(fld, false);
                            }
                        DataAccess.Data.Save(false);
                    }
                    else
                    {
                        // A named group takes its fields from GroupsTab.Data.MyCollectionFields,
                        // so that list must be current before this runs; all of them, active or
                        // not, go into the grid.
                        List<DejaDAL.Fields> ff = GroupsTab.Data.MyCollectionFields.FindAll(f => !f.IsActive);
                        inactive = ff;
                        InactiveFieldsCount = inactive.Count;
                        InactiveFieldsAcres = 0.0;
                        FieldsFarmedInactiveAcres = 0.0;
                        inactive.ForEach(delegate (DejaDAL.Fields f) 
                        {
                            InactiveFieldsAcres += f.Acres;
                            FieldsFarmedInactiveAcres += SnapPlus.GetData.Data.getFarmedAcres(f);
                        });


                        CollectionFieldsFarmedInactiveAcresCount = inactive.Count;
                        CollectionFieldsFarmedInactiveAcres = FieldsFarmedInactiveAcres;


                        List<DejaDAL.Fields> flds1 = GroupsTab.Data.MyCollectionFields.FindAll(f => f.IsActive);
                        CollectionFieldsFarmedAcresCount = flds1.Count;
                        CollectionFieldsFarmedAcres = 0.0;
                        flds1.ForEach(delegate (DejaDAL.Fields f) 
                        {
                            CollectionFieldsFarmedAcres += SnapPlus.GetData.Data.getFarmedAcres(f);
                        });

                        int numRem = 0;
                        foreach (SnapPlus.DejaDAL.Fields fld in GroupsTab.Data.MyCollectionFields)
                        {
                            if (!fld.ID.Equals(Guid.Empty))
                            {
                                GridDataSource.Add(fld);
                            }
                            else
                            {
                                SnapPlus.RemoveData.Data.DeleteFromList(fld, false);
                                numRem++;
                            }
                        }
                        DataAccess.Data.Save(false);
                    }
                }

                // Grid totals count every row shown, inactive ones included. Example: three active
                // rows of 10 acres plus one shown inactive row of 5 gives FieldsCount 4 and
                // FieldsAcres 35.
                FieldsAcres = 0.0;
                FieldsFarmedAcres = 0.0;
                FieldsCount = GridDataSource.Count;
                GridDataSource.ToList().ForEach(delegate (DejaDAL.Fields f) { FieldsAcres += f.Acres; FieldsFarmedAcres += SnapPlus.GetData.Data.getFarmedAcres(f); });

                // Rebuilds FieldNames from the new rows before the remembered field is selected
                // again.
                UpdateGridDataSource();

                // When the remembered field is no longer in the grid, SetFieldByName returns -1
                // and leaves CurrentField alone; GetCurrentID after this block then picks the
                // replacement.
                if(!string.IsNullOrWhiteSpace(remField))
                    SetFieldByName(remField);
            }
            // With no farm open the grid is empty, so the current field goes empty as well.
            GetCurrentID();
            
            // Soil lists follow whichever field is current after the rebuild.
            RefreshSoilLists();
            // Every row starts clean after the rebuild, including fields whose soils were
            // rewritten above.
            GridDataSource.ToList().ForEach(f => f.IsDirty = false);

            int retVal = GridDataSource.Count;
            return retVal;
        }

        /// <summary>
        /// With init true, returns the placeholder. Otherwise All picks the farm figures (acres
        /// from TotalFieldsFarmedAcres, count from TotalFieldsAcresCount) or the collection
        /// figures. Example with comma grouping: 1234.56 acres and 12 fields give "Active fields:
        /// cropped acres: 1,234.6  count: 12"; a count of 0 gives "No active fields".
        /// </summary>
        public string GetActiveFieldLabel(bool init, bool All)
        {
            const string ACTIVE_FIELD_ACRES_LABEL = "Active fields: cropped acres: na";

            string rstr = ACTIVE_FIELD_ACRES_LABEL;
            if (init)
                return rstr;


            double acres = TotalFieldsFarmedAcres;
            int usedCount = TotalFieldsAcresCount;
            if (!All)
            {
                acres = CollectionFieldsFarmedAcres;
                usedCount = CollectionFieldsFarmedAcresCount;
            }
            if (usedCount > 0)
            {
                string tstr = ACTIVE_FIELD_ACRES_LABEL.Replace(": na", ": " + string.Format("{0:0,0.0}", acres));
                string cstr = "count: na".Replace(": na", ": " + usedCount.ToString("N0"));
                rstr = tstr + "  " + cstr;
            }
            else
                rstr = "No active fields";

            return rstr;
        }

        /// <summary>
        /// Same shape as GetActiveFieldLabel for inactive fields, with "No inactive fields" for a
        /// count of 0.
        /// </summary>
        public string GetInactiveFieldLabel(bool init, bool All)
        {
            const string INACTIVE_FIELD_ACRES_LABEL = "Inactive fields: cropped acres: na";

            string rstr = INACTIVE_FIELD_ACRES_LABEL;
            if (init)
                return rstr;

            // Default format drops trailing zeros: 12.5 shows as "12.5" and 1234 as "1,234" with
            // comma grouping.
            string format = "###,###,##0.##";
            double acres = TotalFieldsFarmedInactiveAcres;
            int usedCount = TotalFieldsInactiveAcresCount;
            if (!All)
            {
                acres = CollectionFieldsFarmedInactiveAcres;
                usedCount = CollectionFieldsFarmedInactiveAcresCount;
                // In the collection view a count or acreage above 1000 switches to whole numbers,
                // so 1500.75 acres shows as "1,501".
                if ((usedCount > 1000) || (acres > 1000.0))
                    format = "N0";
            }
            if (usedCount > 0)
            {
                string tstr = INACTIVE_FIELD_ACRES_LABEL.Replace(": na", ": " + acres.ToString(format));
                string cstr = "count: na".Replace(": na", ": " + usedCount.ToString("N0"));
                rstr = tstr + "  " + cstr;
            }
            else
                rstr = "No inactive fields";
            return rstr;
        }


        /// <summary>
        /// Keeps the current field when its ID is still among the grid rows. Otherwise it takes
        /// getFirstActiveField, or empty records when that finds nothing; an empty grid always
        /// gives empty records. Plan and restrictions are then reloaded for the result, and its ID
        /// is returned (Guid.Empty for none).
        /// </summary>
        public Guid GetCurrentID()
        {
            if (GridDataSource.Count <= 0)
            {
                CurrentField = new SnapPlus.DejaDAL.Fields();
                CurrentFieldPlan = new SnapPlus.DejaDAL.FieldPlans();
                CurrentFieldRestrictions = new SnapPlus.DejaDAL.FieldRestrictions();
                CurrentField.ID = Guid.Empty;
                CurrentFieldPlan.ID = Guid.Empty;
                CurrentFieldRestrictions.ID = Guid.Empty;
            }
            else
            {
                // Make sure the current field is still there and get new pointer to it.
                SnapPlus.DejaDAL.Fields rmField = GridDataSource.ToList().Find(f => f.ID.Equals(CurrentField.ID));
                if (rmField==null)
                {
                    SnapPlus.DejaDAL.Fields fld = SnapPlus.GetData.Data.getFirstActiveField(Guid.Empty);
                    if (fld != null)
                        CurrentField = fld;
                    else
                    {
                        CurrentField = new SnapPlus.DejaDAL.Fields();
                        CurrentFieldPlan = new SnapPlus.DejaDAL.FieldPlans();
                        CurrentFieldRestrictions = new SnapPlus.DejaDAL.FieldRestrictions();
                        CurrentField.ID = Guid.Empty;
                        CurrentFieldPlan.ID = Guid.Empty;
                        CurrentFieldRestrictions.ID = Guid.Empty;
                    }
                }
            }
            
            // Runs in every case, so the plan and restrictions always match CurrentField when the
            // method returns, even when the ID is empty.
            CurrentFieldPlan = SnapPlus.GetData.Data.getFieldPlans(CurrentField.farmID, CurrentField.ID);
            CurrentFieldRestrictions = SnapPlus.GetData.Data.getFieldRestrictions(CurrentField.farmID, CurrentField.ID);
            return CurrentField.ID;
        }

        /// <summary>
        /// Exact, case-sensitive match on Name returning the first matching row, or -1;
        /// SetFieldByName matches ignoring case instead.
        /// </summary>
        public int GetFieldRowIndex(string theFieldName)
        {
            int ii = -1;
            int row = -1;
            foreach (SnapPlus.DejaDAL.Fields ff in GridDataSource)
            {
                row++;
                if (ff.Name.Equals(theFieldName))
                {
                    ii = row;
                    break;
                }
            }
            return ii;
        }

        /// <summary>
        /// Makes the named grid row current and makes sure it has plan and restriction records. It
        /// returns the row index, or -1 when selection is disabled, the name is blank or no row
        /// matches ignoring case.
        /// </summary>
        public int SetFieldByName(string theName)
        {
            SelectAll = false;
            int retVal = -1;

            if (DisableSelectedFieldIndexChanged)
                return retVal;

            if (string.IsNullOrWhiteSpace(theName))
                return retVal;

            retVal = GridDataSource.ToList().FindIndex(f => f.Name.Equals(theName, StringComparison.OrdinalIgnoreCase));
            if (retVal < 0)
            {
                return retVal;
            }

            SelectedField = Data.GridDataSource[retVal];
            // Only an active row becomes CurrentField. For an inactive one SelectedField changes,
            // but everything below still works on the previous CurrentField.
            if (Data.SelectedField.IsActive)
            {
                Data.CurrentField = Data.SelectedField;

                // The name is added to the selector if absent, except the literal "Missing".
                if (Data.FieldNames.ToList().Find(f => f.Equals(theName, StringComparison.OrdinalIgnoreCase))==null)
                    if (!theName.Equals("Missing", StringComparison.OrdinalIgnoreCase))
                        Data.FieldNames.Add(theName);
            }

            Guid farmID = Data.CurrentField.farmID;
            Guid fieldID = Data.CurrentField.ID;
            Data.CurrentFieldPlan = SnapPlus.GetData.Data.getFieldPlans(farmID, fieldID);
            // A field without a plan gets one with a new ID and the current crop year as
            // StartYear, saved at once.
            if (Data.CurrentFieldPlan.ID.Equals(Guid.Empty))
            {
                DejaDAL.FieldPlans theData = new SnapPlus.DejaDAL.FieldPlans();
                theData.ID = Guid.NewGuid();
                theData.farmID = farmID;
                theData.fieldID = fieldID;
                int startYear = Utility.DateTimeUtil.getCropYear();
                theData.StartYear = startYear;
                SnapPlus.UpdateData.Data.AddToList(theData, true);

                Data.CurrentFieldPlan = theData;
                SnapPlus.UpdateData.Data.SaveToDatabase(typeof(SnapPlus.DejaDAL.FieldPlans));
            }

            Data.CurrentFieldRestrictions = SnapPlus.GetData.Data.getFieldRestrictions(farmID, fieldID);
            // Likewise, a restriction record is created and saved when none is stored for the
            // field.
            if (Data.CurrentFieldRestrictions.ID.Equals(Guid.Empty))
            {
                SnapPlus.DejaDAL.FieldRestrictions theData = new SnapPlus.DejaDAL.FieldRestrictions();
                theData.farmID = farmID;
                theData.fieldID = fieldID;
                SnapPlus.UpdateData.Data.AddToList(theData, true);
                Data.CurrentFieldRestrictions = theData;
                SnapPlus.UpdateData.Data.SaveToDatabase(typeof(SnapPlus.DejaDAL.FieldRestrictions));
            }

            // Spreadable acres are refreshed for the new current field and the fertilizer
            // application records saved; soil tests and soil lists are then reloaded for it.
            RefreshSpreadableAcres();
            SnapPlus.UpdateData.Data.SaveToDatabase(typeof(SnapPlus.DejaDAL.FertilizerApps));

            SoilTestsTab.Data.RefreshSoilTests(Guid.Empty);

            RefreshSoilLists();
            

            return retVal;
        }
        
        /// <summary>
        /// Returns the count from RefreshSpreadablePlannedActualRates for the current field, or 0
        /// when it throws; RefreshNutBalModels treats a positive value as a change to the field.
        /// </summary>
        public int RefreshSpreadableAcres()
        {
            int retVal = 0;
            try
            {
                retVal = SnapPlus.UpdateData.Data.RefreshSpreadablePlannedActualRates(Data.CurrentField);
            }
            catch (Exception ee)
            {
                SnapPlus.Logging.Syslog.Log.WriteEntry(ee.Message, "UserControlFarm RefreshSpreadableAcres", Logging.Syslog.Log.Error);
            }
            return retVal;
        }
        
        /// <summary>
        /// Returns "" when there is no current field. index is the exact-match position of that
        /// name in FieldNames, or -1.
        /// </summary>
        public string GetCurrentFieldName(out int index)
        {
            string currentFieldName = "";
            if ((CurrentField != null) && (!CurrentField.ID.Equals(Guid.Empty)))
                currentFieldName = CurrentField.Name;
            index = FieldNames.ToList().FindIndex(f => f.Equals(currentFieldName));
            return currentFieldName;
        }

        /// <summary>
        /// Active grid rows only; inactive rows shown in the grid are left out.
        /// </summary>
        public List<DejaDAL.Fields> getCurrentFields()
        {
            List<DejaDAL.Fields> flds = GridDataSource.ToList().FindAll(f => f.IsActive);
            return flds;
        }
        
        /// <summary>
        /// Reads from the data layer, not from the grid, so the result does not depend on the
        /// chosen subfarm or group.
        /// </summary>
        public List<DejaDAL.Fields> getAllFields()
        {
            List<DejaDAL.Fields> flds = GetData.Data.getFields(Guid.Empty, true);
            return flds;
        }

        /// <summary>
        /// Lists field names whose plan AvgPI meets the test chosen by oper: 0 not equal, 1 less, 2
        /// at most, 3 equal, 4 at least, 5 greater; any other oper matches nothing. Plans of
        /// missing fields and AvgPI at or below NOVALUE are skipped, and each name appears once.
        /// Example: oper 4 and val 6 with AvgPI 4, 6 and 8 returns the fields at 6 and 8.
        /// </summary>
        public List<string> GetSelectedFieldPlansPI(int oper, double val)
        {
            List<string> retList = new List<string>();
            Guid farmID = GetData.Data.getCurrentFarmID();
            
            List<DejaDAL.FieldPlans> plans = GetData.Data.getFieldPlans(farmID);
            foreach(DejaDAL.FieldPlans plan in plans)
            {
                Guid fieldID = plan.fieldID;
                DejaDAL.Fields fld = GetData.Data.getFieldByID(farmID, fieldID);
                if (fld.ID.Equals(Guid.Empty))
                    continue;

                double pi = plan.AvgPI;
                if (pi <= SnapPlus.Utility.Const.NOVALUE)
                    continue;

                string name = fld.Name;
                if (retList.IndexOf(name) >= 0)
                    continue;

                // Comparisons are exact on doubles, so oper 3 matches only identical values.
                if ((oper == 0) && (pi != val))
                    retList.Add(name);
                else if ((oper == 1) && (pi < val))
                    retList.Add(name);
                else if ((oper == 2) && (pi <= val))
                    retList.Add(name);
                else if ((oper == 3) && (pi == val))
                    retList.Add(name);
                else if ((oper == 4) && (pi >= val))
                    retList.Add(name);
                else if ((oper == 5) && (pi > val))
                    retList.Add(name);
            }
            retList = Utility.Parsers.Data.SortNumericList(retList);
            return retList;
        }

        /// <summary>
        /// Same filter and oper codes as GetSelectedFieldPlansPI, applied to each plan's
        /// ConsSoilLoss.
        /// </summary>
        public List<string> GetSelectedFieldPlansSoilLoss(int oper, double val)
        {
            List<string> retList = new List<string>();
            Guid farmID = GetData.Data.getCurrentFarmID();

            List<DejaDAL.FieldPlans> plans = GetData.Data.getFieldPlans(farmID);
            foreach (DejaDAL.FieldPlans plan in plans)
            {
                Guid fieldID = plan.fieldID;
                DejaDAL.Fields fld = GetData.Data.getFieldByID(farmID, fieldID);
                if (fld.ID.Equals(Guid.Empty))
                    continue;

                double soilLoss = plan.ConsSoilLoss;
                if (soilLoss <= SnapPlus.Utility.Const.NOVALUE)
                    continue;

                string name = fld.Name;
                if (retList.IndexOf(name) >= 0)
                    continue;

                if ((oper == 0) && (soilLoss != val))
                    retList.Add(name);
                else if ((oper == 1) && (soilLoss < val))
                    retList.Add(name);
                else if ((oper == 2) && (soilLoss <= val))
                    retList.Add(name);
                else if ((oper == 3) && (soilLoss == val))
                    retList.Add(name);
                else if ((oper == 4) && (soilLoss >= val))
                    retList.Add(name);
                else if ((oper == 5) && (soilLoss > val))
                    retList.Add(name);
            }
            retList = Utility.Parsers.Data.SortNumericList(retList);
            return retList;
        }

        /// <summary>
        /// Same oper codes applied to each field's Slope, over the fields from getFields instead of
        /// plans; slopes at or below NOVALUE are skipped.
        /// </summary>
        public List<string> GetFieldsWithSlope(int oper, double val)
        {
            List<string> retList = new List<string>();
            Guid farmID = GetData.Data.getCurrentFarmID();

            List<DejaDAL.Fields> flds = GetData.Data.getFields(Guid.Empty, true);
            foreach (DejaDAL.Fields fld in flds)
            {
                if (fld.ID.Equals(Guid.Empty))
                    continue;

                double slope = fld.Slope;
                if (slope <= SnapPlus.Utility.Const.NOVALUE)
                    continue;

                string name = fld.Name;
                if (retList.IndexOf(name) >= 0)
                    continue;

                if ((oper == 0) && (slope != val))
                    retList.Add(name);
                else if ((oper == 1) && (slope < val))
                    retList.Add(name);
                else if ((oper == 2) && (slope <= val))
                    retList.Add(name);
                else if ((oper == 3) && (slope == val))
                    retList.Add(name);
                else if ((oper == 4) && (slope >= val))
                    retList.Add(name);
                else if ((oper == 5) && (slope > val))
                    retList.Add(name);
            }
            retList = Utility.Parsers.Data.SortNumericList(retList);
            return retList;
        }

        /// <summary>
        /// Only criteria 13 is handled; any other value returns an empty list. equals true asks
        /// getFieldsArtificalDrainage for 1, false for 0.
        /// </summary>
        public List<string> GetFieldsWithTiles(int criteria, bool equals)
        {
            List<string> retList = new List<string>();
            if (criteria.Equals(13))
            {
                int theVal = (equals ? 1 : 0);
                List<DejaDAL.Fields> flds = GetData.Data.getFieldsArtificalDrainage(theVal);
                foreach (DejaDAL.Fields fld in flds)
                {
                    if (retList.IndexOf(fld.Name) < 0)
                        retList.Add(fld.Name);
                }
            }
            return retList;
        }

        /// <summary>
        /// A slope of 10.0 or more sets the winter slope restriction: 10 does, 9.9 does not.
        /// </summary>
        public bool isRestrictionWinterSlope(DejaDAL.Fields theField)
        { return theField.Slope >= 10.0; }

        /// <summary>
        /// inSWQMA holds only when the text is on the in-list and not on the out-list. This
        /// overload can only turn SWQMA on, never off. On a CAFO farm CafoSWQMA is turned on when
        /// the text is on the in-list or the record already has SWQMA. Returns inSWQMA.
        /// </summary>
        public bool SetFieldSWQMA(ref DejaDAL.FieldRestrictions fldRest, string slopeLengthToWater)
        {
            bool inSwqma = Utility.Lists.Data.isInSWQMA(slopeLengthToWater);
            bool notInSwqma = Utility.Lists.Data.notInSWQMA(slopeLengthToWater);
            bool inSWQMA = inSwqma && !notInSwqma;
            if (inSWQMA)
                fldRest.SWQMA = true;
            if (!GetData.Data.isFarmCAFO())
            {
            }
            else if (inSwqma || fldRest.SWQMA)
            {
                fldRest.CafoSWQMA = true;
            }
            return inSWQMA;
        }

        /// <summary>
        /// Same test on CurrentFieldRestrictions, but it also clears SWQMA when the text is on the
        /// out-list. Example: text on both lists gives inSWQMA false and SWQMA cleared. CafoSWQMA
        /// follows only the in-list here.
        /// </summary>
        public bool SetFieldSWQMA(string slopeLengthToWater)
        {
            bool inSwqma = Utility.Lists.Data.isInSWQMA(slopeLengthToWater);
            bool notInSwqma = Utility.Lists.Data.notInSWQMA(slopeLengthToWater);
            bool inSWQMA = inSwqma && !notInSwqma;
            if (inSWQMA)
                CurrentFieldRestrictions.SWQMA = true;
            else if (notInSwqma)
                CurrentFieldRestrictions.SWQMA = false;
            if (!GetData.Data.isFarmCAFO())
            {
            }
            else if (inSwqma)
            {
                CurrentFieldRestrictions.CafoSWQMA = true;
            }
            return inSWQMA;
        }

        /// <summary>
        /// Recomputes restrictions for the fields from getFields with the in-memory overload, sets
        /// RestrictionFeatures to "Yes" or "", and counts the fields whose has-any-restriction
        /// state flipped; those are queued and the count is logged and returned. Example: a field
        /// with no restrictions and slope 12 gains WinterSlope and counts 1.
        /// </summary>
        public int UpdateFieldRestrictions()
        {
            List<DejaDAL.Fields> flds = GetData.Data.getFields(Guid.Empty);
            int cnt = 0;
            foreach (SnapPlus.DejaDAL.Fields fld in flds)
            {
                SnapPlus.DejaDAL.FieldRestrictions EditRest = GetData.Data.getFieldRestrictions(fld.farmID, fld.ID);
                // Taken before the update so a flip in either direction is counted.
                bool hadRestrictions = GetData.Data.AreRestrictions(EditRest);
                UpdateFieldRestrictions(fld, ref EditRest);
                bool hasRestrictions = GetData.Data.AreRestrictions(EditRest);
                if (hasRestrictions)
                    fld.RestrictionFeatures = "Yes";
                else
                    fld.RestrictionFeatures = "";
                if (!hadRestrictions.Equals(hasRestrictions))
                {
                    cnt++;
                    AddToChangedFieldRestrictions(fld);
                }
            }
            if (cnt > 0)
            {
                SnapPlus.Logging.Syslog.Log.WriteEntry(cnt.ToString() + " field restrictions records repaired.", "repairDatabase", Logging.Syslog.Log.Warning);
            }
            return cnt;
        }

        /// <summary>
        /// For each field of the farm, finds its grid row by ID and updates that row's
        /// restrictions, saving them; fields not in the grid are skipped.
        /// </summary>
        public void UpdateFieldRestrictions(SnapPlus.DejaDAL.Farms farm)
        {
            List<DejaDAL.Fields> flds = GetData.Data.getFields(farm.ID).ToList();
            foreach (SnapPlus.DejaDAL.Fields fld in flds)
            {
                int rr = 0;
                for (; rr < this.GridDataSource.Count; rr++)
                {
                    if (this.GridDataSource[rr].ID == fld.ID)
                    {
                        break;
                    }
                }
                if (rr < this.GridDataSource.Count)
                    UpdateFieldRestrictions(rr, false);
            }
        }

        /// <summary>
        /// Applies restriction edits, such as those from a dialog, to a grid row, adds the derived
        /// flags, saves and queues the field when the derived step changed the record. A negative
        /// index is resolved from EditRest.fieldID. The method returns false when the row is not
        /// found or the stored field behind EditRest is not the row's field.
        /// </summary>
        public bool UpdateFieldRestrictions(int fieldIndex, SnapPlus.DejaDAL.FieldRestrictions EditRest)
        {
            bool retVal = false;
            if (fieldIndex < 0)
                fieldIndex = GridDataSource.ToList().FindIndex(f => f.ID.Equals(EditRest.fieldID));
            if ((fieldIndex < 0) || (fieldIndex >= this.GridDataSource.Count))
                return retVal;

            // Guard against a stale index: the field stored under EditRest's IDs must be the same
            // field as the row.
            SnapPlus.DejaDAL.Fields fld = SnapPlus.GetData.Data.getFieldByID(EditRest.farmID, EditRest.fieldID);
            if (!fld.ID.Equals(GridDataSource[fieldIndex].ID))
            {
                SnapPlus.Logging.Syslog.Log.WriteEntry("Field ID mismatch for index " + fieldIndex.ToString() + "=" + GridDataSource[fieldIndex].Name + " vs " + fld.Name,
                    "UpdateFieldRestrictions", SnapPlus.Logging.Syslog.Log.Warning);
                return retVal;
            }
            fld = GridDataSource[fieldIndex];
            SnapPlus.DejaDAL.FieldRestrictions EditBkup = new DejaDAL.FieldRestrictions();
            SnapPlus.DejaDAL.FieldRestrictions HoldRest = SnapPlus.GetData.Data.getFieldRestrictions(EditRest.farmID, EditRest.fieldID);
            // With no stored record, EditRest itself is added under a new ID and becomes the
            // record edited below.
            if (HoldRest.ID.Equals(Guid.Empty))
            {
                EditRest.ID = Guid.NewGuid();
                EditRest.farmID = fld.farmID;
                EditRest.fieldID = fld.ID;
                SnapPlus.UpdateData.Data.AddToList(EditRest, true);
                HoldRest = EditRest;
                retVal = true;
            }
            else
            {
                // The edited values are copied onto the stored record, keeping the stored ID.
                EditRest.ID = HoldRest.ID;
                HoldRest = UpdateData.Data.FieldRestrictionsCopy(EditRest, HoldRest);
            }
            // EditBkup is filled from HoldRest after the edits are applied and before the derived
            // flags below; isEqual later compares it with HoldRest.
            EditBkup = UpdateData.Data.FieldRestrictionsCopy(HoldRest, EditBkup);

            // Derived flags: SWQMA from the field's SlopeLengthToWater, CafoSWQMA on CAFO farms,
            // WinterSlope from the slope, then the N restrictions.
            bool rr = SetFieldSWQMA(ref HoldRest, fld.SlopeLengthToWater);
            if (rr)
                HoldRest.SWQMA = true;
            if (GetData.Data.isFarmCAFO())
            {
                HoldRest.CafoSWQMA = rr || HoldRest.SWQMA || HoldRest.CafoSWQMA;
            }
            if (isRestrictionWinterSlope(fld))
                HoldRest.WinterSlope = true;

            SetFieldSWQMA(ref HoldRest, fld.SlopeLengthToWater);

            UpdateNRestrictions(fld, HoldRest);
            bool areRest = GetData.Data.AreRestrictions(HoldRest);
            // The displayed restriction text is written to the row, to CurrentField, and to the
            // subfarm and group field lists when they hold the same field at this index.
            fld.RestrictionFeatures = Utility.Lists.Data.FieldRestrictionsStr[areRest];
            CurrentField.RestrictionFeatures = Utility.Lists.Data.FieldRestrictionsStr[areRest];
            if ((fieldIndex < SubFarmsTab.Data.MyCollectionFields.Count)
                && (EditRest.fieldID.Equals(SubFarmsTab.Data.MyCollectionFields[fieldIndex].ID)))
            {
                SubFarmsTab.Data.MyCollectionFields[fieldIndex].RestrictionFeatures = CurrentField.RestrictionFeatures;
            }
            if ((fieldIndex < GroupsTab.Data.MyCollectionFields.Count) && (EditRest.fieldID.Equals(GroupsTab.Data.MyCollectionFields[fieldIndex].ID)))
            {
                GroupsTab.Data.MyCollectionFields[fieldIndex].RestrictionFeatures = CurrentField.RestrictionFeatures;
            }
            DataAccess.Data.Save(false);
            retVal = true;
            if (retVal)
            {
                CurrentFieldRestrictions = HoldRest;
                // Only a difference found by isEqual queues the field. A copy of the row is
                // queued, so later changes to the row do not alter the queued object.
                if (!isEqual(EditBkup, HoldRest))
                {
                    SnapPlus.DejaDAL.Fields addFld = new DejaDAL.Fields();
                    Utility.Classes.CopyTo(fld, addFld);
                    addFld.RestrictionFeatures = CurrentField.RestrictionFeatures;
                    if (addFld.ID != Guid.Empty)
                        AddToChangedFieldRestrictions(addFld);
                }
                DataAccess.Data.Save(false);
            }
            return retVal;
        }

        public bool UpdateNRestrictions(DejaDAL.Fields theField, DejaDAL.FieldRestrictions theRestrictions)
        {
            return SnapPlus.UpdateData.Data.UpdateNRestrictions(theField, theRestrictions);
        }

        /// <summary>
        /// Applies the derived flags (SWQMA, CAFO SWQMA, winter slope, N restrictions) to EditRest
        /// in memory and sets the field's RestrictionFeatures text. Nothing is saved or queued
        /// here. Returns false for a null field or when a step throws.
        /// </summary>
        public bool UpdateFieldRestrictions(DejaDAL.Fields theField, ref DejaDAL.FieldRestrictions EditRest)
        {
            bool retVal = false;
            if (theField == null)
            {
                Logging.Syslog.Log.WriteEntry("Field is null", "UpdateFieldRestrictions", Logging.Syslog.Log.Error);
                return retVal;
            }
            try
            {
                bool rr = FieldsTab.Data.SetFieldSWQMA(ref EditRest, theField.SlopeLengthToWater);
                if (rr)
                    EditRest.SWQMA = true;
                if (GetData.Data.isFarmCAFO())
                {
                    EditRest.CafoSWQMA = rr || EditRest.SWQMA || EditRest.CafoSWQMA;
                }
                if (isRestrictionWinterSlope(theField))
                    EditRest.WinterSlope = true;

                SetFieldSWQMA(ref EditRest, theField.SlopeLengthToWater);

                UpdateNRestrictions(theField, EditRest);
                bool areRest = GetData.Data.AreRestrictions(EditRest);
                theField.RestrictionFeatures = Utility.Lists.Data.FieldRestrictionsStr[areRest];
                retVal = true;
            }
            catch (Exception ec)
            {
                Logging.Syslog.Log.WriteEntry(ec.Message, "UserControlFarm UpdateFieldRestrictions()", Logging.Syslog.Log.Error);
                retVal = false;
            }

            return retVal;
        }

        /// <summary>
        /// Same as the two-argument overload with isInitializing false, so the restrictions are
        /// also written to the database.
        /// </summary>
        public bool UpdateFieldRestrictions(int fieldIndex)
        {
            return UpdateFieldRestrictions(fieldIndex, false);
        }

        /// <summary>
        /// Loads the row's stored restrictions, normalizes the soil-symbol texts, creates the
        /// record when none exists, applies the derived flags, rebuilds both masks and saves.
        /// isInitializing true skips the database write of restriction records; the in-memory save
        /// still runs. Returns false only for an index outside the grid.
        /// </summary>
        public bool UpdateFieldRestrictions(int fieldIndex, bool isInitializing)
        {
            bool retVal = false;
            if ((fieldIndex < 0) || (fieldIndex >= GridDataSource.Count))
                return retVal;

            DejaDAL.FieldRestrictions EditBkup = new DejaDAL.FieldRestrictions();
            DejaDAL.FieldRestrictions HoldRest;
            DejaDAL.Fields fld = GridDataSource[fieldIndex];
            Guid farmID = fld.farmID;
            Guid fieldID = fld.ID;
            HoldRest = SnapPlus.GetData.Data.getFieldRestrictions(farmID, fieldID);

            // Added 08/02/2019 to repair '' invalid values
            HoldRest.NRestrictionSoilSymbol = HoldRest.NRestrictionSoilSymbol.Trim();
            // Trimmed text that is blank or any case of "none" is stored as "None", so "" and
            // "NONE" both become "None".
            if (string.IsNullOrWhiteSpace(HoldRest.NRestrictionSoilSymbol) || HoldRest.NRestrictionSoilSymbol.Equals("None", StringComparison.OrdinalIgnoreCase))
                HoldRest.NRestrictionSoilSymbol = "None";
            HoldRest.CafoNRestrictionSoilSymbol = HoldRest.CafoNRestrictionSoilSymbol;
            if (string.IsNullOrWhiteSpace(HoldRest.CafoNRestrictionSoilSymbol) || HoldRest.CafoNRestrictionSoilSymbol.Equals("None", StringComparison.OrdinalIgnoreCase))
                HoldRest.CafoNRestrictionSoilSymbol = "None";

            // The backup is taken before a missing record gets its IDs, so a newly created record
            // always differs from it and queues the field.
            Utility.Classes.CopyTo(HoldRest, EditBkup);
            if (HoldRest.ID.Equals(Guid.Empty))
            {
                HoldRest.ID = Guid.NewGuid();
                HoldRest.farmID = fld.farmID;
                HoldRest.fieldID = fld.ID;
                SnapPlus.UpdateData.Data.AddToList(HoldRest, true);
            }

            bool rr = FieldsTab.Data.SetFieldSWQMA(ref HoldRest, fld.SlopeLengthToWater);
            if (rr)
                HoldRest.SWQMA = true;
            if (GetData.Data.isFarmCAFO())
            {
                HoldRest.CafoSWQMA = rr || HoldRest.SWQMA || HoldRest.CafoSWQMA;
            }

            if (isRestrictionWinterSlope(fld))
                HoldRest.WinterSlope = true;

            SetFieldSWQMA(ref HoldRest, fld.SlopeLengthToWater);

            UpdateNRestrictions(fld, HoldRest);
            bool areRest = GetData.Data.AreRestrictions(HoldRest);
            fld.RestrictionFeatures = Utility.Lists.Data.FieldRestrictionsStr[areRest];

            CurrentField.RestrictionFeatures = Utility.Lists.Data.FieldRestrictionsStr[areRest];
            if ((fieldIndex < SubFarmsTab.Data.MyCollectionFields.Count) 
                && (HoldRest.fieldID.Equals(SubFarmsTab.Data.MyCollectionFields[fieldIndex].ID)))
                 SubFarmsTab.Data.MyCollectionFields[fieldIndex].RestrictionFeatures = CurrentField.RestrictionFeatures;
            if ((fieldIndex < GroupsTab.Data.MyCollectionFields.Count) 
                && (HoldRest.fieldID.Equals(GroupsTab.Data.MyCollectionFields[fieldIndex].ID)))
                GroupsTab.Data.MyCollectionFields[fieldIndex].RestrictionFeatures = CurrentField.RestrictionFeatures;

            // Both masks are recomputed from the flags set above, so they always agree with them
            // when saved.
            HoldRest.RestrictionMask590 = SnapPlus.GetData.Data.get590Mask(HoldRest);
            HoldRest.RestrictionMaskCafo = SnapPlus.GetData.Data.getCafoMask(HoldRest);
            DataAccess.Data.Save(false);
            retVal = true;
            if (retVal)
            {
                // During initialization the restriction records are left in memory for a later
                // save.
                if(!isInitializing)
                    SnapPlus.UpdateData.Data.SaveToDatabase(typeof(SnapPlus.DejaDAL.FieldRestrictions));
                CurrentFieldRestrictions = HoldRest;
                if (!isEqual(EditBkup, HoldRest))
                {
                    SnapPlus.DejaDAL.Fields addFld = new DejaDAL.Fields();
                    Utility.Classes.CopyTo(fld, addFld);
                    addFld.RestrictionFeatures = CurrentField.RestrictionFeatures;
                    if (addFld.ID != Guid.Empty)
                        AddToChangedFieldRestrictions(addFld);
                }
            }
            return retVal;
        }

        /// <summary>
        /// Compares only the fields that decide model reruns: the two soil-symbol texts and the
        /// SWQMA, CAFO and conduit flags listed below. The texts are trimmed and "None" in any case
        /// counts as blank, so "None" and "" match. Fields not listed, such as WinterSlope, do not
        /// count.
        /// </summary>
        private bool isEqual(DejaDAL.FieldRestrictions inRest, DejaDAL.FieldRestrictions outRest)
        {
            string instrval = inRest.NRestrictionSoilSymbol.Trim();
            string outstrval = (outRest.NRestrictionSoilSymbol ?? "").Trim();
            string incafostrval = inRest.CafoNRestrictionSoilSymbol.Trim();
            string outcafostrval = (outRest.CafoNRestrictionSoilSymbol ?? "").Trim();
            if (instrval.Equals("None",StringComparison.OrdinalIgnoreCase))
                instrval = "";
            if (outstrval.Equals("None",StringComparison.OrdinalIgnoreCase))
                outstrval = "";
            if (incafostrval.Equals("None",StringComparison.OrdinalIgnoreCase))
                incafostrval = "";
            if (outcafostrval.Equals("None",StringComparison.OrdinalIgnoreCase))
                outcafostrval = "";
            if (instrval.Equals(outstrval) 
                && incafostrval.Equals(outcafostrval)
                && inRest.CafoSWQMA.Equals(outRest.CafoSWQMA)
                && inRest.CafoWSoils.Equals(outRest.CafoWSoils)
                && inRest.CafoRSoils.Equals(outRest.CafoRSoils)
                && inRest.CafoNRestriction.Equals(outRest.CafoNRestriction)
                && inRest.NRestriction.Equals(outRest.NRestriction)
                && inRest.FracBedrock.Equals(outRest.FracBedrock)
                && inRest.LocalProhibition.Equals(outRest.LocalProhibition)
                && inRest.OtherConduit.Equals(outRest.OtherConduit)
                && inRest.Sinkhole.Equals(outRest.Sinkhole)
                && inRest.SWQMA.Equals(outRest.SWQMA)
                )

                return true;

            return false;
        }

        /// <summary>
        /// Keeps the row's spreadable-acre records in step with its acreage. The record with
        /// SeasonCode 11 takes the field's acres unless locked; the one with SeasonCode 10 never
        /// shrinks. Example: field 40 acres, season-10 record 35 becomes 40; at 45 it stays 45.
        /// Only spreadable-acre records are saved.
        /// </summary>
        public bool UpdateFieldAcres(int fieldIndex)
        {
            bool retVal = false;
            if ((fieldIndex < 0) || (fieldIndex >= GridDataSource.Count))
                return retVal;

            DejaDAL.Fields field = GridDataSource[fieldIndex];
            List<DejaDAL.FieldSpreadableAcres> spreadableAcresList = SnapPlus.GetData.Data.getSpreadableAcres(field);
            DejaDAL.Farms farm = FarmsTab.Data.CurrentFarm;

            DejaDAL.FieldSpreadableAcres seasNoApp = spreadableAcresList.Find(f => f.SeasonCode.Equals(11));
            if ((seasNoApp != null) && (!seasNoApp.IsLocked))
                seasNoApp.Acres = field.Acres;
            DejaDAL.FieldSpreadableAcres seasNext = spreadableAcresList.Find(f => f.SeasonCode.Equals(10));
            if (seasNext != null)
            {
                seasNext.Acres = Math.Max(field.Acres, seasNext.Acres);
            }
            SnapPlus.DataAccess.Data.Save(typeof(DejaDAL.FieldSpreadableAcres), false);

            retVal = true;
            return retVal;
        }

        /// <summary>
        /// Label format is "Name (SoilSymbol, SoilSymbolAg)", for example "North (A1, B2)"; returns
        /// true only when the label changed.
        /// </summary>
        public bool UpdateFieldLabel(int fieldIndex)
        {
            bool retVal = false;
            if ((fieldIndex < 0) || (fieldIndex >= GridDataSource.Count))
                return retVal;

            string oldLabel = GridDataSource[fieldIndex].Label;
            string newLabel = GridDataSource[fieldIndex].Name + " (" + GridDataSource[fieldIndex].SoilSymbol + ", " + GridDataSource[fieldIndex].SoilSymbolAg + ")";
            if (!newLabel.Equals(oldLabel))
            {
                GridDataSource[fieldIndex].Label= newLabel;
                retVal=true;
            }
            return retVal;
        }

        public bool UpdateSnapMapField(int fieldIndex)
        {
            if ((fieldIndex < 0) || (fieldIndex >= GridDataSource.Count))
                return false;

            return UpdateData.Data.UpdateSnapMapField(GridDataSource[fieldIndex]);
        }

        /// <summary>
        /// Fills a map record from the field, creating one with an empty SnapMapFarmID when map is
        /// null. A passed-in map is changed in place and returned. The farm map ID is copied when a
        /// map farm exists for the field's farm.
        /// </summary>
        public DejaDAL.mapFields SetMapField(SnapPlus.DejaDAL.Fields theField, SnapPlus.DejaDAL.mapFields map)
        {
            if (map == null)
            {
                map = new SnapPlus.DejaDAL.mapFields();
                map.SnapMapFarmID = "";
            }

            SnapPlus.DejaDAL.mapFarm farm=GetData.Data.getMapFarm(theField.farmID);
            if(farm!=null)
            {
                map.SnapMapFarmID = farm.SnapMapFarmID;
            }
            
            map.Name = theField.Name;
            map.Acres = theField.Acres;
            map.County = theField.County; ;
            // These two receive fixed numbers rather than field values, and the three labels below
            // use the field name with " [na]" or the name alone.
            map.DistToWaterFeet = -999999;
            map.SlopeToWaterPercent = 70;
            map.BelowFieldSlopeToWater = theField.SlopeToWater;
            map.DistanceToPerennialWater = theField.SlopeLengthToWater;
            map.farmID = theField.farmID;
            map.fieldID = theField.ID;
            map.GeoFeature = "";
            map.IsActive = true;
            map.IsLocked = theField.IsLocked;
            map.Label = theField.Name;
            map.LabelCropTillage = theField.Name + " [na]";
            map.LabelCropYield = theField.Name + " [na]";
            // The long label describes the crop year held in the SnapDataYear setting.
            map.LabelNameAcres = getSnapMapLabel(theField, Properties.Settings.Default.SnapDataYear);
            map.SoilSymbol = theField.SoilSymbol;
            map.SoilSymbolAg = theField.SoilSymbolAg;
            map.SubfarmName = theField.subFarmName;

            return map;
        }

        /// <summary>
        /// Builds a tab-separated description of a field for one crop year: name, year, crop, yield
        /// goal and tillage, then one bulleted line per restriction found. Returns "" for a null or
        /// empty field, or when the field has no crop-year record for that year.
        /// </summary>
        public string getSnapMapLabel(SnapPlus.DejaDAL.Fields field, int cropYear)
        {
            string retStr = "";
            if ((field == null) || (field.ID.Equals(Guid.Empty)))
                return retStr;

            DejaDAL.Farms farm = FarmsTab.Data.CurrentFarm;
            DejaDAL.FieldRestrictions fldRest = GetData.Data.getFieldRestrictions(field.farmID, field.ID);
            DejaDAL.CropYears fldCropYear = GetData.Data.getCropYear(field.farmID, field.ID, cropYear);
            if ((fldCropYear == null) || fldCropYear.ID.Equals(Guid.Empty))
                return retStr;

            retStr += "Field Name: " + field.Name + "\t";
            retStr += "Crop Year: " + cropYear.ToString() + "\t";
            retStr += "Crop Name: " + fldCropYear.CropName + "\t";
            retStr += "Yield Goal: " + fldCropYear.YieldGoal + "\t";
            retStr += "Tillage: " + fldCropYear.Tillage + "\t\t";

            // CAFO lines are added only when the current farm in FarmsTab is a CAFO farm; the
            // winter-slope line also appears on CAFO farms whose CafoNRestriction text is not
            // blank.
            List<string> message = new List<string>();
            if (!string.IsNullOrWhiteSpace(fldRest.NRestriction))
                message.Add("N restrictions");
            if (farm.IsCafo && fldRest.CafoNRestriction.Contains("W"))
                message.Add("Has CAFO W soils");
            if (farm.IsCafo && fldRest.CafoNRestriction.Contains("R"))
                message.Add("Has CAFO R soils");
            if (farm.IsCafo && fldRest.CafoDrainsTo303dWaters)
                message.Add("CAFO drains To 303d waters");
            if (fldRest.SWQMA)
                message.Add("In 590 SWQMA");
            if (farm.IsCafo && fldRest.CafoSWQMA)
                message.Add("In CAFO SWQMA");
            if (fldRest.Well50)
                message.Add("Drinking water within 50ft of field edge");
            if (fldRest.LocalProhibition)
                 message.Add("Local prohibitions for winter applications");
            if (fldRest.WinterSlope || (farm.IsCafo && !string.IsNullOrWhiteSpace(fldRest.CafoNRestriction)))
                message.Add("Slope restriction for winter applications");
            if (fldRest.FracBedrock || fldRest.LocalProhibition || fldRest.NonMetallicMine || fldRest.OtherConduit || fldRest.Sinkhole
                || fldRest.Well200)
                message.Add("Conduits to groundwater within 300ft of field");

            if (message.Count > 0)
            {
                // The intro sentence is singular for one restriction and plural for more; each
                // restriction follows as a bullet and tab.
                if(message.Count>1)
                    retStr += "These restrictions were uploaded from the desktop.\t";
                else
                    retStr += "This restriction was uploaded from the desktop.\t";
                string dots = "•       ";
                foreach (string ss in message)
                    retStr += dots + ss + "\t";

            }
            else
            {
                retStr += "No restrictions were uploaded from the desktop.\t";

            }

            // Trim removes the tab left after the last segment.
            return retStr.Trim();
        }

        /// <summary>
        /// Adds the field, plan and restrictions from an edit dialog's output, inserts the field
        /// into the grid at row and selects it. Returns -1 when a field with the same IDs already
        /// exists, otherwise the row index from SetFieldByName. row must be between 0 and the row
        /// count, as List.Insert requires.
        /// </summary>
        public int AddField(int row, TDialogFieldEditOutput theData,bool runModels)
        {
            string methodName = className + "AddField(" + row.ToString() + ", theData, "+runModels.ToString()+") ";

            // Missing IDs are generated and a missing farm ID is taken from the current farm
            // before the existence check.
            if (theData.EditField.ID.Equals(Guid.Empty))
                theData.EditField.ID = Guid.NewGuid();
            if (theData.EditField.farmID.Equals(Guid.Empty))
                theData.EditField.farmID = GetData.Data.getCurrentFarmID();
            Guid farmID = theData.EditField.farmID;
            Guid fieldID = theData.EditField.ID;
            SnapPlus.DejaDAL.Fields field = SnapPlus.GetData.Data.getFieldByID(farmID, fieldID);

            if (!field.ID.Equals(Guid.Empty))
                return -1;

            field = theData.EditField;

            // The plan and restriction records below are tied to the current farm.
            farmID = GetData.Data.getCurrentFarmID();
            if (field.ID.Equals(Guid.Empty))
                field.ID = Guid.NewGuid();
            field.AlphaNumericName = Utility.Parsers.Data.GetAlphaNumericString(field.Name);
            // The state is fixed here before the soil lookups use it.
            field.StateAbbr = "WI";

            // add this next line to set the Slope and Slope length when the field is added to the GridDataSource
            LookupDAL.SoilsData_R2Soils soil = GetLookup.Data.getR2Soil(field.StateAbbr, field.County, field.SoilSymbol, field.SoilSeries);
            // With a soil record, a slope outside 0.1 to 60 or a length outside 1 to 425 is
            // replaced by the soil's value and the default flags are set by equality. Without one,
            // the values are clamped into those ranges: slope 75 becomes 60 and length 0 becomes
            // 1.
            if(soil!=null)
            {
                if (field.Slope < 0.1 || field.Slope > 60.0)
                    field.Slope = soil.Slope;
                if (field.SlopeLength < 1 || field.SlopeLength > 425)
                    field.SlopeLength = soil.SlopeLength;

                field.IsDefaultSlope = field.Slope.Equals(soil.Slope);
                field.IsDefaultSlopeLength = field.SlopeLength.Equals(soil.SlopeLength);
            }
            else
            {
                if (field.Slope < 0.1)
                    field.Slope = 0.1;
                if (field.Slope > 60.0)
                    field.Slope = 60.0;
                if (field.SlopeLength < 1)
                    field.SlopeLength = 1;
                if (field.SlopeLength > 425)
                    field.SlopeLength = 425;
            }
            FieldsTab_UpdateProgress("Add Field ... ", 1);

            // A start year before 1981 is replaced by the current crop year, and both rotation
            // lengths are then set to 1.
            int startYear = theData.EditPlan.StartYear;
            if (startYear < 1981)
            {
                startYear = Utility.DateTimeUtil.getCropYear();
                theData.EditPlan.RotationLength = 1;
                theData.EditPlan.PBalRotationLength = 1;
            }
            theData.EditPlan.ID = Guid.NewGuid();
            theData.EditPlan.farmID = farmID;
            theData.EditPlan.fieldID = fieldID;
            theData.EditPlan.StartYear = startYear;
            theData.EditPlan.PBalStartYear = startYear;
            // Soil T, K and texture for the plan come from the field's critical soil.
            theData.EditPlan.SoilT = GetLookup.Data.getR2SoilT(field.StateAbbr,field.County, field.SoilSymbol, field.SoilSeries);
            theData.EditPlan.SoilK = GetLookup.Data.getR2SoilK(field.StateAbbr, field.County, field.SoilSymbol, field.SoilSeries);
            theData.EditPlan.SoilTexture = GetLookup.Data.getR2SoilTexture(field.StateAbbr, field.County, field.SoilSymbol, field.SoilSeries);

            theData.EditRest.ID = Guid.NewGuid();
            theData.EditRest.farmID = farmID;
            theData.EditRest.fieldID = fieldID;
            // A slope of 10 or more sets WinterSlope and marks the field as having restrictions.
            if (isRestrictionWinterSlope(field))
            {
                theData.EditRest.WinterSlope = true;
                field.RestrictionFeatures = Utility.Lists.Data.FieldRestrictionsStr[true];
            }

            // The SWQMA test runs on a copy, and only its SWQMA and CafoSWQMA results are copied
            // back to the restrictions.
            DejaDAL.FieldRestrictions custRest = new SnapPlus.DejaDAL.FieldRestrictions();
            Utility.Classes.CopyTo(theData.EditRest, custRest);
            SetFieldSWQMA(ref custRest, theData.EditField.SlopeLengthToWater);
            theData.EditRest.SWQMA = custRest.SWQMA;
            theData.EditRest.CafoSWQMA = custRest.CafoSWQMA;
            bool areRest = GetData.Data.AreRestrictions(theData.EditRest);
            field.RestrictionFeatures = Utility.Lists.Data.FieldRestrictionsStr[areRest];

            // Field, plan and restrictions are added in that order and then written with one
            // database save.
            UpdateData.Data.AddToList(field, startYear, true);

            UpdateData.Data.AddToList(theData.EditPlan, true);
            UpdateData.Data.AddToList(theData.EditRest, true);
            FieldsTab_UpdateProgress("Add Field ... ", 10);
            UpdateData.Data.SaveToDatabase(false);

            GridDataSource.Insert(row, field);
            CurrentField = GridDataSource[row];
            System.Threading.Thread.Sleep(1000);
            // runModels true invalidates through OnFieldsChanged; otherwise the field is only
            // queued for a later model run.
            if(runModels)
                OnFieldsChanged(field);
            else
                AddToChangedFields(field);
            FieldsTab_UpdateProgress("Add Field ... ", 25);
            UpdateData.Data.SaveToDatabase(false);

            FieldsTab_UpdateProgress("Add Field ... ", 50);
            // Crop years are validated for the new current field before the names are rebuilt and
            // the field selected.
            DataClasses.DatabaseMaint.RepairDatabase databaseRepair = new SnapPlus.DataClasses.DatabaseMaint.RepairDatabase();
            databaseRepair.ValidateCropYears(CurrentField, true);
            FieldsTab_UpdateProgress("Add Field ... ", 75);
            UpdateGridDataSource();
            FieldsTab_UpdateProgress("Add Field ... ", 90);
            // Selects the new field by name, which also creates any missing plan or restriction
            // record and returns the row index.
            int retVal=SetFieldByName(field.Name);
            NutrientSourcesTab.Data._CurrentCropYear = theData.EditPlan.StartYear;
            FieldsTab_UpdateProgress("Add Field done ", -1);
            return retVal;
        }

        /// <summary>
        /// Removes a row from the grid, ChangedFields and FieldNames and selects a neighbouring
        /// row, after asking the user when ConfirmDelete is set. The database is not touched here;
        /// callers delete the returned record. Returns null for an index outside the grid or when
        /// the user declines.
        /// </summary>
        public SnapPlus.DejaDAL.Fields getCurrentFieldToDelete(int row)
        {
            DejaDAL.Fields fld = null;
            if ((row < 0) || (row >= GridDataSource.Count))
                return null;
            fld=GridDataSource[row];
            string name = fld.Name;
            if (Utility.SnapPlusSettings.ConfirmDelete)
            {
                if (MessageBox.Show("Delete field '" + name + "'?", "Confirm delete.", MessageBoxButtons.YesNo) != DialogResult.Yes)
                {
                    return null;
                }
            }
            ChangedFields.Remove(fld);
            GridDataSource.Remove(fld);
            FieldNames.Remove(name);
            // The row that moved into the deleted position is selected, or the previous one when
            // the last row went. Example: deleting row 4 of 5 leaves 4 rows, so row 3 is selected.
            if (GridDataSource.Count > 0)
            {
                if (row < GridDataSource.Count)
                    name = GridDataSource[row].Name;
                else if ((row - 1) < GridDataSource.Count)
                    name = GridDataSource[row - 1].Name;
                else if (GridDataSource.Count > 0)
                    name = GridDataSource[0].Name;
                else
                    name = "";
            }
            else
                name = "";

            SetFieldByName(name);
            return fld;
        }

        /// <summary>
        /// Deletes the grid rows at the given indexes and returns how many were removed. One row
        /// uses the single-field confirmation and saves at once. Several rows use one list dialog
        /// and one save at the end; each index must be inside the grid because the dialog text
        /// reads the rows before deleting.
        /// </summary>
        public int DeleteCurrentField(List<int> rows)
        {
            int retVal=0;
            List<DejaDAL.Fields> flds = new List<SnapPlus.DejaDAL.Fields>();
            List<string> theNames = new List<string>();
            GridDataSource.ToList().ForEach(f => theNames.Add(f.Name));
            if (rows.Count <= 0)
                return retVal;
            if (rows.Count == 1)
            {
                SnapPlus.DejaDAL.Fields fld = getCurrentFieldToDelete(rows[0]);
                if (fld != null)
                {
                    theNames.Remove(fld.Name);
                    flds.Add(fld);
                    FieldNames.Remove(fld.Name);
                    SnapPlus.UpdateData.Data.DeleteFromDatabase(fld,true);
                    SnapPlus.DataAccess.Data.Save(false);
                }
                return flds.Count;
            }

            string title = "Delete field records";
            string caption1 = "Confirm delete of " + rows.Count.ToString() + " fields.";
            List<string> caption2 = new List<string>();
            foreach (int row in rows)
                caption2.Add("\t" + GridDataSource[row].Name);

            DialogShowList dcl = new DialogShowList();
            dcl.Init(title, caption1, caption2);
            dcl.SetEnableOK();
            if (dcl.ShowDialog() != DialogResult.OK)
            {
                dcl.Dispose();
                return flds.Count;
            }
            // Per-field confirmation is turned off while the confirmed batch is removed and
            // restored to its earlier value afterwards.
            bool confirmDelete = Utility.SnapPlusSettings.ConfirmDelete;
            Utility.SnapPlusSettings.ConfirmDelete =false;
            // Deleting from the highest index down keeps the lower indexes valid: for rows 1 and
            // 3, removing 3 first leaves row 1 in place, while removing 1 first would shift the
            // field at 3 to 2.
            rows = rows.OrderByDescending(p => p).ToList();
            foreach (int row in rows)
            {
                DejaDAL.Fields fld = getCurrentFieldToDelete(row);
                if (fld != null)
                {
                    theNames.Remove(fld.Name);
                    flds.Add(fld);
                    FieldNames.Remove(fld.Name);
                    SnapPlus.UpdateData.Data.DeleteFromDatabase(fld,false);
                }
            }
            // One database save covers every deletion made in the loop.
            SnapPlus.UpdateData.Data.SaveToDatabase(false);
            SnapPlus.DataAccess.Data.Save(false);
            
            theNames.Sort();
            Utility.SnapPlusSettings.ConfirmDelete = confirmDelete;
            return flds.Count;
        }
        

        /// <summary>
        /// After a field has been split, marks the original inactive and reruns models for its
        /// parts; when the original was the current field, the first part becomes current with its
        /// plan and restrictions. The grid is then rebuilt. Returns false for a null field or a
        /// null or empty list, otherwise true.
        /// </summary>
        public bool SplitFieldsUpdate(DejaDAL.Fields theField, List<DejaDAL.Fields> splitFieldsList)
        {
            string methodName = className + "SplitFieldsUpdate(" + theField?.Name + ", "+splitFieldsList?.Count.ToString()+") ";
            bool retVal = false;

            if (theField == null)
                return retVal;

            if (splitFieldsList == null)
                return retVal;

            if (splitFieldsList.Count.Equals(0))
                return retVal;

            theField.IsActive = false;
            bool mStatus = updateAllModels(splitFieldsList,methodName);
            if (theField.ID.Equals(CurrentField.ID))
            {
                CurrentField = splitFieldsList[0];
                CurrentFieldPlan = SnapPlus.GetData.Data.getFieldPlans(CurrentField.farmID, CurrentField.ID);
                CurrentFieldRestrictions = SnapPlus.GetData.Data.getFieldRestrictions(CurrentField.farmID, CurrentField.ID);
            }
            
            RefreshCurrentFields();
            return true;
        }

        /// <summary>
        /// Progress messages for long operations; listeners get the message and a percentage.
        /// </summary>
        public event System.EventHandler<ReportProgressEventArgs> ReportProgress;
        protected virtual void OnReportProgress(ReportProgressEventArgs e)
        {
            // The handler is copied to a local first so a listener removed between the null check
            // and the call cannot cause a null reference.
            System.EventHandler<ReportProgressEventArgs> handler = ReportProgress;
            if (handler != null)
                handler(this,e);
        }

        /// <summary>
        /// Callers here pass -1 together with final messages such as "Done" or "Success".
        /// </summary>
        public void FieldsTab_UpdateProgress(string message, int percentDone)
        {
            ReportProgressEventArgs rpea = new ReportProgressEventArgs();
            rpea.Message = message;
            rpea.PercentDone = percentDone;
            OnReportProgress(rpea);
        }

        public event System.EventHandler<FieldsChangedEventArgs> FieldsChanged;
        /// <summary>
        /// Invalidates the erosion and P index models for a changed field and queues it, according
        /// to which properties the FieldsChangedEventArgs built from it carries. It returns without
        /// action when the argument is null, its farm is not found or the stored field is missing.
        /// Each test below runs independently, so one field can be invalidated and queued more than
        /// once in a call.
        /// </summary>
        public void OnFieldsChanged(SnapPlus.DejaDAL.Fields changedFields)
        {
            
            object obj = FieldsChanged;
            if (changedFields == null)
                return;

            SnapPlus.DejaDAL.Farms farm = SnapPlus.GetData.Data.getFarmByID(changedFields.farmID);
            if (farm == null)
                return;

            SnapPlus.DejaDAL.Fields field = SnapPlus.GetData.Data.getFieldByID(changedFields.farmID, changedFields.ID);
            if ((field == null) || field.ID.Equals(Guid.Empty))
                return;

            Models.ErosionModelManager eroMgr = new Models.ErosionModelManager();
            Models.PIModelManager piMgr = new Models.PIModelManager();
            FieldsChangedEventArgs fields = new FieldsChangedEventArgs(changedFields);
            Models.RunModels mm = new SnapPlus.Models.RunModels(Utility.SnapPlusSettings.SoilLossOnlyMode);
            mm.ForceUpdate = Models.ModelUpdateType.Force;

            // Queuing may still drop the field when it has no soil tests or an incomplete crop
            // year, as AddToChangedFields checks.
            if (fields.Acres > 0)
            {
                try
                {
                    AddToChangedFields(field);
                }
                catch (Exception ec)
                {
                    SnapPlus.Logging.Syslog.Log.WriteEntry("Problem running Erosion && PI models: " + ec.Message, Logging.Syslog.Log.Error);
                }
            }
            // Soil, water-path or slope-length values invalidate both erosion and P index results.
            if (!string.IsNullOrWhiteSpace(fields.SoilSymbolAg) ||
                !string.IsNullOrWhiteSpace(fields.SoilSeriesAg) ||
                !string.IsNullOrWhiteSpace(fields.SlopeToWater) ||
                !string.IsNullOrWhiteSpace(fields.SlopeLengthToWater) ||
                fields.SlopeLength > 0)
            {
                try
                {
                    FieldsTab_UpdateProgress("Invalidate Erosion and PI...", 33);
                    eroMgr.Invalidate(field);
                    piMgr.Invalidate(field);
                }
                catch (Exception ec)
                {
                    SnapPlus.Logging.Syslog.Log.WriteEntry("Problem running Erosion && PI models: " + ec.Message, Logging.Syslog.Log.Error);
                }
            }
            if (!string.IsNullOrWhiteSpace(fields.SoilSymbolAg) || !string.IsNullOrWhiteSpace(fields.SoilSeriesAg))
            {
                try
                {
                    AddToChangedFields(field);
                }
                catch (Exception ec)
                {
                    SnapPlus.Logging.Syslog.Log.WriteEntry("Problem running Nut Bal models: " + ec.Message, Logging.Syslog.Log.Error);
                }
            }
            if (fields.Slope >= 0 || fields.SlopeLength > 0)
            {
            FieldsTab_UpdateProgress("Invalidate Erosion and PI...", 33);
                eroMgr.Invalidate(field);
                piMgr.Invalidate(field);
                AddToChangedFields(field);
            }
            // Water-path values alone invalidate only the P index model.
            if (!string.IsNullOrWhiteSpace(fields.SlopeToWater) || !string.IsNullOrWhiteSpace(fields.SlopeLengthToWater))
            {
                piMgr.Invalidate(field);
                AddToChangedFields(field);
            }
            if (fields.Tiled > 0)
            {
                AddToChangedFields(field);
            }
            if (!string.IsNullOrWhiteSpace(fields.RestrictionFeatures))
            {
                try
                {
                    AddToChangedFields(field);
                }
                catch (Exception ec)
                {
                    SnapPlus.Logging.Syslog.Log.WriteEntry("Problem running Compliance models: " + ec.Message, Logging.Syslog.Log.Error);
                }
            }
            FieldsTab_UpdateProgress("Done", -1);
        }


        /// <summary>
        /// Returns true and sets the A2809 version year in both the lookup and the stored data when
        /// any field lies in one of the three listed counties. Exceptions are logged and give
        /// false.
        /// </summary>
        public bool CheckForFieldsFromUpdatedCounties()
        {
            bool retVal = false;

            try
            {
                List<string> theCounties = new List<string>();
                theCounties.Add("Crawford");
                theCounties.Add("Jackson");
                theCounties.Add("Vernon");
                List<DejaDAL.Fields> flds = GetData.Data.getFieldsInCounties(theCounties);
                if (flds.Count > 0)
                {
                    GetLookup.Data.A2809_VersionYear = 2013;
                    GetData.Data.setVersion_A2809(GetLookup.Data.A2809_VersionYear);
                    retVal = true;
                }
            }
            catch (Exception ee)
            {
                SnapPlus.Logging.Syslog.Log.WriteEntry(ee.Message, "openFileDataBase: FieldsTab::CheckForFieldsFromUpdatedCounties", SnapPlus.Logging.Syslog.Log.Error);
            }
            return retVal;
        }

        /// <summary>
        /// Cleans map-field records that getMapFieldsEmpty returns. Records for a missing field, or
        /// with no associated records, lose their soils, restrictions, spreadable acres and sample
        /// points. Extra associated records beyond the first are removed, or all of them when the
        /// field is missing, and a missing field's map record itself is deleted. Returns false only
        /// when an exception is logged.
        /// </summary>
        public bool CheckMapFieldsWithNoGeofeatures()
        {
            bool retVal = true;
            try
            {
                List<DejaDAL.mapFields> mapList = GetData.Data.getMapFieldsEmpty();
                foreach (SnapPlus.DejaDAL.mapFields map in mapList)
                {
                    SnapPlus.DejaDAL.Fields fld = GetData.Data.getFieldByID(map.farmID, map.fieldID);
                    bool fldIsNull = ((fld == null) || fld.ID.Equals(Guid.Empty));
                    List<DejaDAL.mapFields> mapAssoc = GetData.Data.getMapFieldsEmpty(map.farmID, map.fieldID);
                    // The single | evaluates both sides, which carry no side effects, so it acts
                    // like ||.
                    if (mapAssoc.Count.Equals(0) | fldIsNull)
                    {
                        List<DejaDAL.mapFieldSoils> mapSoils = GetData.Data.getMapFieldSoilsList(map.fieldID,map.SnapMapFieldID);
                        SnapPlus.DataAccess.Data.Delete(mapSoils);
                        List<DejaDAL.mapRestrictions> mapRests = GetData.Data.getMapRestrictions(map.fieldID, map.SnapMapFieldID);
                        SnapPlus.DataAccess.Data.Delete(mapRests);
                        List<DejaDAL.mapSpreadableAcres> mapSpreads = GetData.Data.getMapSpreadableAcres(map.ID);
                        SnapPlus.DataAccess.Data.Delete(mapSpreads);
                        List<SnapPlus.DejaDAL.mapSoilSamplePoints> mapSampointsList = GetData.Data.getMapSoilSamplePointsList().FindAll(s => s.SnapMapFieldID.Equals(map.SnapMapFieldID));
                        SnapPlus.DataAccess.Data.Delete(mapSampointsList);
                        SnapPlus.DataAccess.Data.Save(false);
                    }
                    // Example: an existing field with three associated records keeps the first and
                    // removes the other two; a missing field removes all of them from index 0.
                    if ((mapAssoc.Count > 1) | fldIsNull)
                    {
                        int start = 1;
                        if (fldIsNull)
                            start = 0;
                        for (int rr = start; rr < mapAssoc.Count; rr++)
                            SnapPlus.RemoveData.Data.DeleteFromList(mapAssoc[rr]);
                        SnapPlus.DataAccess.Data.Save(false);
                    }
                    if (fldIsNull)
                        SnapPlus.UpdateData.Data.DeleteFromDatabase(map, false);
                }
                SnapPlus.DataAccess.Data.Save(false);
            }
            catch (Exception ee)
            {
                retVal = false;
                SnapPlus.Logging.Syslog.Log.WriteEntry(ee.Message, "CheckMapFieldsWithNoGeofeatures", SnapPlus.Logging.Syslog.Log.Error);
            }

            return retVal;
        }

        /// <summary>
        /// Sets the bits of modelMask in the plan's InvalidModel through SetMaskKey; nothing is
        /// saved here.
        /// </summary>
        public void InvalidateFieldPlanModelMask(DejaDAL.Fields field, int modelMask)
        {
            string retStr = "";
            SnapPlus.DejaDAL.FieldPlans fldPlan = SnapPlus.GetData.Data.getFieldPlans(field.farmID, field.ID);
            fldPlan.InvalidModel = Utility.SnapMath.SetMaskKey(fldPlan.InvalidModel, modelMask, true, ref retStr);
        }


        /// <summary>
        /// Invalidates every model of the field for one crop year. A result that differs from the
        /// mask, or any message from ModelUtil, is shown in a message box, with the mask and result
        /// as text when the message is blank.
        /// </summary>
        public void InvalidateAllModels(DejaDAL.Fields field, int cropYear)
        {
            if (field == null)
                return;
            string methodName = className + "InvalidateAllModels";
            int modelMask = Models.SnapPlusModelMask.SNAP_ALL_MODEL_MASK;
            string retStr = "";
            Models.ModelUtil mutil = new Models.ModelUtil(Utility.SnapPlusSettings.SoilLossOnlyMode);
            int retVal = mutil.InvalidateModels(field, cropYear, modelMask, out retStr);
            if ((retVal != modelMask) || (!string.IsNullOrWhiteSpace(retStr)))
            {
                if (string.IsNullOrWhiteSpace(retStr))
                    retStr = "mask=" + modelMask.ToString() + "; result=" + retVal.ToString();
                MessageBox.Show(retStr, methodName);
            }
        }

        /// <summary>
        /// Same for all crop years, with no plan mask update; here the box appears only when
        /// ModelUtil returns a different mask and no message of its own.
        /// </summary>
        public void InvalidateAllModels(DejaDAL.Fields field)
        {
            if (field == null || field.ID.Equals(Guid.Empty))
                return;
            string methodName = className + "InvalidateAllModels";
            int modelMask = Models.SnapPlusModelMask.SNAP_ALL_MODEL_MASK;
            string retStr = "";
            Models.ModelUtil mutil = new Models.ModelUtil(Utility.SnapPlusSettings.SoilLossOnlyMode);
            int retVal = mutil.InvalidateModels(field, modelMask, out retStr);
            if ((retVal != modelMask) || (!string.IsNullOrWhiteSpace(retStr)))
            {
                if (string.IsNullOrWhiteSpace(retStr))
                {
                    retStr = "mask=" + modelMask.ToString() + "; result=" + retVal.ToString();
                    MessageBox.Show(retStr, methodName);
                }
            }
        }

        /// <summary>
        /// Invalidates the models in modelMask for all crop years, then sets the same bits on the
        /// field's plan.
        /// </summary>
        public void InvalidateModels(DejaDAL.Fields field, int modelMask)
        {
            if (field == null)
                return;
            string methodName = className + "InvalidateErosionModel";
            string retStr = "";
            Models.ModelUtil mutil = new Models.ModelUtil(Utility.SnapPlusSettings.SoilLossOnlyMode);
            int retVal=mutil.InvalidateModels(field, modelMask, out retStr);
            if ((retVal != modelMask) || (!string.IsNullOrWhiteSpace(retStr)))
            {
                if (string.IsNullOrWhiteSpace(retStr))
                {
                    retStr = "mask=" + modelMask.ToString() + "; result=" + retVal.ToString();
                    MessageBox.Show(retStr, methodName);
                }
            }
            InvalidateFieldPlanModelMask(field, modelMask);
        }

        public void InvalidateModels(DejaDAL.Fields field, int cropYear, int modelMask)
        {
            if (field == null)
                return;
            string methodName = className + "InvalidateErosionModel";
            string retStr = "";
            // The all-years invalidation, with its plan-mask update, runs before the per-year
            // call.
            InvalidateModels(field, modelMask);
            Models.ModelUtil mutil = new Models.ModelUtil(Utility.SnapPlusSettings.SoilLossOnlyMode);
            int retVal=mutil.InvalidateModels(field,cropYear, modelMask, out retStr);
            if ((retVal != modelMask) || (!string.IsNullOrWhiteSpace(retStr)))
            {
                if (string.IsNullOrWhiteSpace(retStr))
                    retStr = "mask=" + modelMask.ToString() + "; result=" + retVal.ToString();
                MessageBox.Show(retStr, methodName);
            }
        }


        /// <summary>
        /// Erosion model only, for all crop years, followed by the plan-mask update; the
        /// message-box rule matches the whole-field overload.
        /// </summary>
        public void InvalidateErosionModel(DejaDAL.Fields field)
        {
            if (field == null)
                return;
            string methodName = className + "InvalidateErosionModel";
            int modelMask = Models.SnapPlusModelMask.SNAP_EROSION_MODEL_MASK;
            string retStr = "";
            Models.ModelUtil mutil = new Models.ModelUtil(Utility.SnapPlusSettings.SoilLossOnlyMode);
            int retVal=mutil.InvalidateModels(field, modelMask, out retStr);
            if ((retVal != modelMask) || (!string.IsNullOrWhiteSpace(retStr)))
            {
                if (string.IsNullOrWhiteSpace(retStr))
                {
                    retStr = "mask=" + modelMask.ToString() + "; result=" + retVal.ToString();
                    MessageBox.Show(retStr, methodName);
                }
            }
            InvalidateFieldPlanModelMask(field, modelMask);
        }

        /// <summary>
        /// Lime recommendation model only, with the same steps as InvalidateErosionModel.
        /// </summary>
        public void InvalidateLimeRecModel(DejaDAL.Fields field)
        {
            if (field == null)
                return;
            string methodName = className + "InvalidateLimeRecModel";
            int modelMask = Models.SnapPlusModelMask.SNAP_LIME_MODEL_MASK;
            string retStr = "";
            Models.ModelUtil mutil = new Models.ModelUtil(Utility.SnapPlusSettings.SoilLossOnlyMode);
            int retVal=mutil.InvalidateModels(field, modelMask, out retStr);
            if ((retVal != modelMask) || (!string.IsNullOrWhiteSpace(retStr)))
            {
                if (string.IsNullOrWhiteSpace(retStr))
                {
                    retStr = "mask=" + modelMask.ToString() + "; result=" + retVal.ToString();
                    MessageBox.Show(retStr, methodName);
                }
            }
            InvalidateFieldPlanModelMask(field, modelMask);
        }


        /// <summary>
        /// P index model only; the plan's mask bits are set before the ModelUtil call as well as
        /// after it.
        /// </summary>
        public void InvalidatePIndexModel(DejaDAL.Fields field)
        {
            if (field == null)
                return;
            string methodName = className + "InvalidatePIndexModel";
            int modelMask = Models.SnapPlusModelMask.SNAP_PI_MODEL_MASK;
            string retStr = "";
            SnapPlus.DejaDAL.FieldPlans fldPlan = SnapPlus.GetData.Data.getFieldPlans(field.farmID, field.ID);
            fldPlan.InvalidModel = Utility.SnapMath.SetMaskKey(fldPlan.InvalidModel, modelMask, true, ref retStr);
            Models.ModelUtil mutil = new Models.ModelUtil(Utility.SnapPlusSettings.SoilLossOnlyMode);
            int retVal=mutil.InvalidateModels(field, modelMask, out retStr);
            if ((retVal != modelMask) || (!string.IsNullOrWhiteSpace(retStr)))
            {
                if (string.IsNullOrWhiteSpace(retStr))
                {
                    retStr = "mask=" + modelMask.ToString() + "; result=" + retVal.ToString();
                    MessageBox.Show(retStr, methodName);
                }
            }
            InvalidateFieldPlanModelMask(field, modelMask);
        }

        /// <summary>
        /// Nutrient balance model only: ModelUtil invalidation for the field, then the plan mask.
        /// </summary>
        public void InvalidateNutBalModel(DejaDAL.Fields field)
        {
            if (field == null)
                return;
            string methodName = className + "InvalidateNutBalModel";
            Models.ModelUtil mutil = new Models.ModelUtil(Utility.SnapPlusSettings.SoilLossOnlyMode);
            if (field == null)
                mutil.InvalidateAllModels(GetData.Data.getCurrentFarm());
            else
            {
                int modelMask = Models.SnapPlusModelMask.SNAP_NB_MODEL_MASK;
                string retStr = "";
                int retVal=mutil.InvalidateModels(field, modelMask, out retStr);
                if ((retVal != modelMask) || (!string.IsNullOrWhiteSpace(retStr)))
                {
                    if (string.IsNullOrWhiteSpace(retStr))
                    {
                        retStr = "mask=" + modelMask.ToString() + "; result=" + retVal.ToString();
                        MessageBox.Show(retStr, methodName);
                    }
                }
                InvalidateFieldPlanModelMask(field, modelMask);
            }
        }

        /// <summary>
        /// Invalidates every model in NM_ALL_MODEL_MASK for the field and sets the same bits on its
        /// plan.
        /// </summary>
        public void InvalidateNonErosionModels(DejaDAL.Fields field)
        {
            if (field == null)
                return;
            string methodName = className + "InvalidateNonErosionModels";
            Models.ModelUtil mutil = new Models.ModelUtil(Utility.SnapPlusSettings.SoilLossOnlyMode);
            if (field == null)
                mutil.InvalidateAllModels(GetData.Data.getCurrentFarm());
            else
            {
                int modelMask = Models.SnapPlusModelMask.NM_ALL_MODEL_MASK;
                string retStr = "";
                int retVal = mutil.InvalidateModels(field, modelMask, out retStr);
                if ((retVal != modelMask) || (!string.IsNullOrWhiteSpace(retStr)))
                {
                    if (string.IsNullOrWhiteSpace(retStr))
                    {
                        retStr = "mask=" + modelMask.ToString() + "; result=" + retVal.ToString();
                        MessageBox.Show(retStr, methodName);
                    }
                }
                InvalidateFieldPlanModelMask(field, modelMask);
            }
        }

        /// <summary>
        /// Uses the literal mask 16, the same bit that AddToChangedFields(Guid) sets and
        /// RefreshNutBalModels tests; a null field or one with an empty ID is ignored.
        /// </summary>
        public void InvalidateComplianceModel(DejaDAL.Fields field)
        {
            if (field == null || field.ID.Equals(Guid.Empty))
                return;
            string methodName = className + "InvalidateComplianceModel";
            Models.ModelUtil mutil = new Models.ModelUtil(Utility.SnapPlusSettings.SoilLossOnlyMode);
            if (field == null)
                mutil.InvalidateAllModels(GetData.Data.getCurrentFarm());
            else
            {
                int modelMask = 16;
                string retStr = "";
                int retVal = mutil.InvalidateModels(field, modelMask, out retStr);
                if ((retVal != modelMask) || (!string.IsNullOrWhiteSpace(retStr)))
                {
                    if (string.IsNullOrWhiteSpace(retStr))
                    {
                        retStr = "mask=" + modelMask.ToString() + "; result=" + retVal.ToString();
                        MessageBox.Show(retStr, methodName);
                    }
                }
                InvalidateFieldPlanModelMask(field, modelMask);
            }
        }

        /// <summary>
        /// Shows the lines in a modal list dialog at font size 12 with the export directory passed
        /// in, owned by owner when one is given; an empty list shows nothing.
        /// </summary>
        public void DisplayMissingData(Control owner, string title, string caption, List<string> missing)
        {
            if (missing.Count.Equals(0))
                return;
            DialogShowList dlg = new DialogShowList();
            dlg.Init(title, caption, Utility.Paths.MySnapPlusExportDir, missing);
            dlg.SetFontSize(12);
            if (owner == null)
                dlg.ShowDialog();
            else
                dlg.ShowDialog(owner);
        }

        /// <summary>
        /// Queues a field for model reruns, or takes it off both queues when it cannot run. Fields
        /// with invalid data (see isInvalidData), an empty ID or inactive status are removed. An
        /// empty farmID on the passed object is set to the current farm first, which changes the
        /// caller's record.
        /// </summary>
        public void AddToChangedFields(DejaDAL.Fields field)
        {
            if (BindingFields)
                return;
            if (field == null)
                return;
            if (field.farmID.Equals(Guid.Empty))
                field.farmID = GetData.Data.getCurrentFarmID();

            bool removeField = isInvalidData(field) || field.ID.Equals(Guid.Empty) || !field.IsActive;
            if (removeField)
            {
                RemoveFromChangedFields(field);
                RemoveFromChangedFieldRestrictions(field);
            }
            else
                AddToChangedFields(field.ID);
        }

        /// <summary>
        /// Reloads the field by ID from the current farm and, when not already queued and it
        /// belongs to the current farm, is active and has valid data, adds the stored record and
        /// invalidates all its models. The nutrient balance bit and bit 16 are then set on its
        /// plan; a field that fails those checks returns before the bits are set.
        /// </summary>
        public void AddToChangedFields(Guid fieldID)
        {
            if (BindingFields)
                return;
            Guid farmID = GetData.Data.getCurrentFarmID();
            DejaDAL.Fields fld = GetData.Data.getFieldByID(farmID, fieldID);
            DejaDAL.FieldPlans fldPlan = GetData.Data.getFieldPlans(fld.farmID, fld.ID);
            // Matching on ID keeps a field from being queued twice even when a different object
            // for it is passed.
            int index = ChangedFields.FindIndex(f => f.ID.Equals(fieldID));
            if (index < 0)
            {
                if (!fld.farmID.Equals(farmID))
                    return;
                if (!fld.ID.Equals(fieldID))
                    return;
                if (!fld.IsActive)
                    return;
                if (isInvalidData(fld))
                    return;
                ChangedFields.Add(fld);
                InvalidateAllModels(fld);
            }
            string retStr = "";
            fldPlan.InvalidModel = Utility.SnapMath.SetMaskKey(fldPlan.InvalidModel, Models.SnapPlusModelMask.SNAP_NB_MODEL_MASK, true, ref retStr);
            fldPlan.InvalidModel = Utility.SnapMath.SetMaskKey(fldPlan.InvalidModel, 16, true, ref retStr);
        }

        /// <summary>
        /// Removes the first queue entry with the field's ID; exceptions are logged rather than
        /// thrown.
        /// </summary>
        public void RemoveFromChangedFields(DejaDAL.Fields field)
        {
            if (BindingFields)
                return;
            try
            {
                int index = ChangedFields.FindIndex(f => f.ID.Equals(field.ID));
                if (index >= 0)
                    ChangedFields.RemoveAt(index);
            }
            catch (Exception ee)
            {
                Logging.Syslog.Log.WriteEntry(ee.Message, className + "RemoveFromChangedFields()", Logging.Syslog.Log.Error);
            }
        }

        /// <summary>
        /// Works on a reversed copy, so theList may be one of the queues itself without changing a
        /// list while it is being iterated. Each field leaves both queues. Always returns 0.
        /// </summary>
        public int RemoveFromChangedFields(List<DejaDAL.Fields> theList)
        {
            int retVal = 0;
            List<DejaDAL.Fields> removeList = new List<DejaDAL.Fields>();
            for (int ii = theList.Count - 1; ii >= 0; ii--)
                removeList.Add(theList[ii]);
            foreach (DejaDAL.Fields fld in removeList)
            {
                RemoveFromChangedFields(fld);
                RemoveFromChangedFieldRestrictions(fld);
            }
            return retVal;
        }

        /// <summary>
        /// Moves every field from the restrictions queue into ChangedFields through
        /// AddToChangedFields, so fields failing its checks are dropped. The restrictions queue is
        /// then emptied; the loop runs over a copy taken before that.
        /// </summary>
        public void CombineChangedFields()
        {
            try
            {
                List<DejaDAL.Fields> restrictionFields = ChangedFieldRestrictions.ToList();
                for (int ii = 0; ii < restrictionFields.Count; ii++)
                {
                    DejaDAL.Fields fld = restrictionFields[ii];
                    AddToChangedFields(fld);
                }
                ChangedFieldRestrictions.Clear();
            }
            catch (Exception ee)
            {
                Logging.Syslog.Log.WriteEntry(ee.Message + "\r\n\r\n" + ee.StackTrace, "CombineChangedFields()", Logging.Syslog.Log.Error);
            }
        }

        /// <summary>
        /// Empties both queues without running any model.
        /// </summary>
        public void ClearCombineChangedFields()
        {
            ChangedFields.Clear();
            ChangedFieldRestrictions.Clear();
        }

        /// <summary>
        /// Matches on ID, so a different object for the same field still counts as queued.
        /// </summary>
        public bool isChangedField(DejaDAL.Fields field)
        {
            bool retVal = ChangedFields.Find(f => f.ID.Equals(field.ID)) != null;
            return retVal;
        }

        /// <summary>
        /// A field cannot run the models when it has no soil tests, or when any of its crop years
        /// lacks a crop name, yield goal or tillage. Example: one soil test and complete crop years
        /// gives false.
        /// </summary>
        private bool isInvalidData(DejaDAL.Fields field)
        {
            bool retVal = GetData.Data.getSoilTests(Guid.Empty, field.ID).Count < 1;
            List<DejaDAL.CropYears> cropYears = GetData.Data.getCropYears(Guid.Empty, field.ID);
            if (cropYears.Find(f => string.IsNullOrWhiteSpace(f.CropName) || string.IsNullOrWhiteSpace(f.YieldGoal) || string.IsNullOrWhiteSpace(f.Tillage)) != null)
                retVal = true;
            return retVal;
        }

        /// <summary>
        /// Same gate as AddToChangedFields, but the passed object itself is queued, and only the
        /// compliance model is invalidated, once, when the field is first added.
        /// </summary>
        public void AddToChangedFieldRestrictions(DejaDAL.Fields field)
        {
            if (BindingFields)
                return;
            if (field == null)
                return;
            if (field.farmID.Equals(Guid.Empty))
                field.farmID = GetData.Data.getCurrentFarmID();

            bool removeField = isInvalidData(field) || field.ID.Equals(Guid.Empty) || !field.IsActive;
            if (removeField)
            {
                RemoveFromChangedFields(field);
                RemoveFromChangedFieldRestrictions(field);
            }
            else
            {
                int index = ChangedFieldRestrictions.FindIndex(f => f.ID.Equals(field.ID));
                if (index < 0)
                {
                    ChangedFieldRestrictions.Add(field);
                    InvalidateComplianceModel(field);
                }
            }
        }

        /// <summary>
        /// Removes the first restrictions-queue entry with the field's ID; exceptions are logged.
        /// </summary>
        public void RemoveFromChangedFieldRestrictions(DejaDAL.Fields field)
        {
            if (BindingFields)
                return;
            try
            {
                int index = ChangedFieldRestrictions.FindIndex(f => f.ID.Equals(field.ID));
                if (index >= 0)
                    ChangedFieldRestrictions.RemoveAt(index);
            }
            catch (Exception ee)
            {
                Logging.Syslog.Log.WriteEntry(ee.Message, className + "RemoveFromChangedFieldRestrictions()", Logging.Syslog.Log.Error);
            }
        }

        /// <summary>
        /// Removes each listed field from the restrictions queue through a reversed copy, so the
        /// list may be the queue itself; always returns 0.
        /// </summary>
        public int RemoveFromChangedFieldRestrictions(List<DejaDAL.Fields> theList)
        {
            int retVal = 0;
            List<DejaDAL.Fields> removeList = new List<DejaDAL.Fields>();
            for (int ii = theList.Count - 1; ii >= 0; ii--)
                removeList.Add(theList[ii]);
            foreach (DejaDAL.Fields fld in removeList)
            {
                RemoveFromChangedFieldRestrictions(fld);
            }
            return retVal;
        }

        /// <summary>
        /// Invalidates erosion and P index results for every field, then forces the nutrient
        /// balance, lime and compliance models for the current farm. A null or empty list does
        /// nothing and returns true; an exception is logged and returns false.
        /// </summary>
        private bool updateAllModels(List<SnapPlus.DejaDAL.Fields> theFields, string module)
        {
            bool retSt = true;
            if ((theFields != null) && (theFields.Count>0) )
            {
                try
                {
                    SnapPlus.Models.ErosionModelManager eroMgr = new SnapPlus.Models.ErosionModelManager();
                    SnapPlus.Models.PIModelManager piMgr = new SnapPlus.Models.PIModelManager();
                    FieldsTab_UpdateProgress("Invalidate Erosion model...", 10);
                    theFields.ForEach(f => eroMgr.Invalidate(f));
                    FieldsTab_UpdateProgress("Invalidate PI model...", 20);
                    theFields.ForEach(f => piMgr.Invalidate(f));

                    // ForceUpdate makes the runs below recompute even fields whose results look
                    // current.
                    Models.RunModels mm = new Models.RunModels(Utility.SnapPlusSettings.SoilLossOnlyMode);
                    mm.ForceUpdate = Models.ModelUpdateType.Force;
                    FieldsTab_UpdateProgress("Running NutBal model...", 30);
                    mm.RunNutBalModel(FarmsTab.Data.CurrentFarm, theFields);
                    FieldsTab_UpdateProgress("Running LimeRec model...", 40);
                    mm.RunLimeRecModel(FarmsTab.Data.CurrentFarm, theFields);
                    FieldsTab_UpdateProgress("Running Compliance model...", 50);
                    mm.RunComplianceModel(FarmsTab.Data.CurrentFarm, theFields);
                    FieldsTab_UpdateProgress("Done", -1);
                }
                catch (Exception ec)
                {
                    Logging.Syslog.Log.WriteEntry(ec.Message, "updateAllModels for "+theFields.Count.ToString()+ module, Logging.Syslog.Log.Error);
                    retSt = false;
                }
            }
            return retSt;
        }

        /// <summary>
        /// Runs the non-erosion models for the queued fields that are ready. The restrictions queue
        /// is merged into ChangedFields first, inputs validated, and the fields kept that are ready
        /// for both models and whose plan has a nonzero InvalidModel. Processed fields leave both
        /// queues; fields not ready stay queued for a later call.
        /// </summary>
        public void UpdateNonErosionModels(string module)
        {
            CombineChangedFields();

            SnapPlus.CheckData.Data.ValidateInputs(ChangedFields, false);
            // A plan with InvalidModel at 0 or below leaves its field in the queue.
            List<SnapPlus.DejaDAL.Fields> runFields = ChangedFields.FindAll(f => f.IsNutBalModelReady && f.IsPIndexModelReady && GetData.Data.getFieldPlans(f.farmID,f.ID).InvalidModel>0);

            if (runFields.Count > 0)
            {
                FieldsTab_UpdateProgress("Updating models on changed fields ...", 10);
                Models.RunModels mm = new Models.RunModels(Utility.SnapPlusSettings.SoilLossOnlyMode);
                mm.ForceUpdate = Models.ModelUpdateType.Force;
                SnapPlus.Models.ErosionModelManager eroMgr = new SnapPlus.Models.ErosionModelManager();
                SnapPlus.Models.PIModelManager piMgr = new SnapPlus.Models.PIModelManager();
                SnapPlus.Models.NutBalModelManager nbMgr = new SnapPlus.Models.NutBalModelManager();
                SnapPlus.Models.LimeRecModelManager lrMgr = new SnapPlus.Models.LimeRecModelManager();
                SnapPlus.Models.ComplianceModelManager cmMgr = new SnapPlus.Models.ComplianceModelManager();
                FieldsTab_UpdateProgress("Invalidating Erosion and PI ...", 20);
                foreach (SnapPlus.DejaDAL.Fields fld in runFields)
                {
                    SnapPlus.DejaDAL.Fields field=GetData.Data.getFieldByID(System.Guid.Empty, fld.ID);
                    if((field==null)||field.ID.Equals(Guid.Empty))
                        continue;
                    SnapPlus.DejaDAL.FieldPlans fldPlans=GetData.Data.getFieldPlans(field.farmID, field.ID);
                    
                    // A negative mask becomes the full mask; otherwise the non-erosion bits are
                    // ORed in, keeping any bits already set.
                    if( fldPlans.InvalidModel<0)
                        fldPlans.InvalidModel=Models.SnapPlusModelMask.SNAP_ALL_MODEL_MASK;
                    else
                        fldPlans.InvalidModel|=Models.SnapPlusModelMask.NM_ALL_MODEL_MASK;

                    // Any soil, slope or slope-length value sets the full mask and invalidates
                    // erosion and P index too; otherwise a water-path value invalidates only the P
                    // index.
                    if (   !string.IsNullOrWhiteSpace(field.SoilSymbol)
                        || !string.IsNullOrWhiteSpace(field.SoilSeries)
                        || !string.IsNullOrWhiteSpace(field.SoilSymbolAg)
                        || !string.IsNullOrWhiteSpace(field.SoilSeriesAg)
                        || field.Slope > 0
                        || field.SlopeLength > 0)
                    {
                        FieldsTab_UpdateProgress("Invalidate Erosion model ...", 10);
                        eroMgr.Invalidate(field);
                        FieldsTab_UpdateProgress("Invalidate PI model ...", 20);
                        piMgr.Invalidate(field);
                        fldPlans.InvalidModel = Models.SnapPlusModelMask.SNAP_ALL_MODEL_MASK;
                    }
                    else if (!string.IsNullOrWhiteSpace(field.SlopeLengthToWater) 
                        || !field.SlopeLengthToWater.Equals("Missing", StringComparison.OrdinalIgnoreCase) 
                        || !string.IsNullOrWhiteSpace(field.SlopeToWater) 
                        || !field.SlopeToWater.Equals("Missing", StringComparison.OrdinalIgnoreCase))
                    {
                        FieldsTab_UpdateProgress("Invalidate PI model ...", 20);
                        piMgr.Invalidate(field);
                        fldPlans.InvalidModel |= Models.SnapPlusModelMask.SNAP_PI_MODEL_MASK;
                    }

                    // These three are invalidated for every field that runs, whichever branch was
                    // taken above.
                    nbMgr.Invalidate(field);
                    lrMgr.Invalidate(field);
                    cmMgr.Invalidate(field);
                }
                // One call runs the non-erosion models for every ready field of the current farm.
                Models.ModelUtil putRun=new Models.ModelUtil(Utility.SnapPlusSettings.SoilLossOnlyMode);
                putRun.RunNonErosionModels(FarmsTab.Data.CurrentFarm, runFields);
                FieldsTab_UpdateProgress("Success",-1);
            }
            if (ChangedFieldRestrictions.Count > 0)
            {
                FieldsTab_UpdateProgress("Running Compliance model ...", 75);
                Models.RunModels mm = new Models.RunModels(Utility.SnapPlusSettings.SoilLossOnlyMode);
                mm.ForceUpdate = Models.ModelUpdateType.Force;
                mm.RunComplianceModel(FarmsTab.Data.CurrentFarm, ChangedFieldRestrictions);
                runFields.AddRange(ChangedFieldRestrictions);
            }
            // Ran fields, together with any compliance fields added above, leave both queues.
            RemoveFromChangedFields(runFields);
            RemoveFromChangedFieldRestrictions(runFields);
            FieldsTab_UpdateProgress("Success",-1);
        }

        /// <summary>
        /// Forces the nutrient balance, lime and compliance models for the given fields. Each
        /// field's plan mask is overwritten with NM_ALL_MODEL_MASK, its erosion, P index, nutrient
        /// balance and lime results are invalidated, and it leaves both queues before the runs. The
        /// wait cursor shows during the runs.
        /// </summary>
        public void UpdateNutBalModels(List<SnapPlus.DejaDAL.Fields> changedFields)
        {
            if (changedFields.Count > 0)
            {
                FieldsTab_UpdateProgress("Updating models on changed fields ...", 10);
                Models.RunModels mm = new Models.RunModels(Utility.SnapPlusSettings.SoilLossOnlyMode);
                mm.ForceUpdate = Models.ModelUpdateType.Force;
                SnapPlus.Models.ErosionModelManager eroMgr = new SnapPlus.Models.ErosionModelManager();
                SnapPlus.Models.PIModelManager piMgr = new SnapPlus.Models.PIModelManager();
                SnapPlus.Models.NutBalModelManager nbMgr = new SnapPlus.Models.NutBalModelManager();
                SnapPlus.Models.LimeRecModelManager lrMgr = new SnapPlus.Models.LimeRecModelManager();
                SnapPlus.Models.ComplianceModelManager cmMgr = new SnapPlus.Models.ComplianceModelManager();
                FieldsTab_UpdateProgress("Invalidating Erosion and PI ...", 20);
                for (int rr = 0; rr < changedFields.Count; rr++)
                {
                    SnapPlus.DejaDAL.Fields field = changedFields[rr];
                    if (field == null)
                        continue;

                    SnapPlus.DejaDAL.FieldPlans fldPlans=GetData.Data.getFieldPlans(field.farmID, field.ID);
                    if(fldPlans!=null)
                        fldPlans.InvalidModel = Models.SnapPlusModelMask.NM_ALL_MODEL_MASK;

                    eroMgr.Invalidate(field);
                    piMgr.Invalidate(field);



                    nbMgr.Invalidate(field);
                    lrMgr.Invalidate(field);
                    // Removing from the queues inside this loop is possible because changedFields
                    // must be a separate list; the parameterless overload passes a copy for that
                    // reason.
                    ChangedFields.Remove(field);
                    ChangedFieldRestrictions.Remove(field);
                }
                Utility.Controls.setWaitCursor();
                FieldsTab_UpdateProgress("Running NutBal model ...", 35);
                mm.RunNutBalModel(FarmsTab.Data.CurrentFarm, changedFields);
                FieldsTab_UpdateProgress("Running LimeRec model ...", 50);
                mm.RunLimeRecModel(FarmsTab.Data.CurrentFarm, changedFields);
                FieldsTab_UpdateProgress("Running Compliance model ...", 65);
                mm.RunComplianceModel(FarmsTab.Data.CurrentFarm, changedFields);
                FieldsTab_UpdateProgress("Success",-1);
                Utility.Controls.restoreDefaultCursor();

            }
        }

        /// <summary>
        /// Passes a copy of ChangedFields, because the overload removes fields from the queue while
        /// looping over its argument.
        /// </summary>
        public void UpdateNutBalModels()
        {
            UpdateNutBalModels(ChangedFields.ToList());
        }

        /// <summary>
        /// Reruns the nutrient balance models for the current field, or with all set for every
        /// queued field as well. Fields are collected from the queue and from the current field's
        /// invalid nutrient, compliance or lime results, crop years are validated, and only ready
        /// fields run, followed by their removal from the queue.
        /// </summary>
        public void RefreshNutBalModels(bool all)
        {
            SnapPlus.DejaDAL.Fields @field = FieldsTab.Data.CurrentField;
            SnapPlus.DejaDAL.FieldPlans fldPlan=FieldsTab.Data.CurrentFieldPlan;
            List<SnapPlus.DejaDAL.Fields> runFields = new List<SnapPlus.DejaDAL.Fields>();

            // A positive spreadable-acre refresh counts as a change and queues the current field.
            if (RefreshSpreadableAcres() > 0)
                AddToChangedFields(field);

            DataClasses.DatabaseMaint.RepairDatabase repair = new SnapPlus.DataClasses.DatabaseMaint.RepairDatabase();
            int cnt = 0;
            // With all, queued ready fields with a nonzero plan mask are taken, plus the current
            // field when its nutrient or compliance results are marked invalid; crop years are
            // validated before each readiness check.
            if (all)
            {
                runFields = ChangedFields.FindAll(f => f.IsNutBalModelReady && GetData.Data.getFieldPlans(f.farmID, f.ID).InvalidModel> 0);
                foreach (SnapPlus.DejaDAL.ModelResultsNM mrnm in SnapPlus.DataAccess.Data.ModelResultsNMList.FindAll(dm => (dm.fieldID.Equals(field.ID) && dm.InvalidModel)))
                {
                    SnapPlus.DejaDAL.Fields fld = GetData.Data.getFieldByID(mrnm.farmID, mrnm.fieldID);

                    if (runFields.Find(f => f.ID.Equals(fld.ID)) != null)
                        continue;

                    repair.ValidateCropYears(fld.farmID,fld.ID,false);

                    if (fld.IsNutBalModelReady)
                        runFields.Add(fld);
                }
                foreach (SnapPlus.DejaDAL.ModelResultsCompliance resultCompliance in SnapPlus.DataAccess.Data.ModelResultsComplianceList.FindAll(dm => (dm.fieldID.Equals(field.ID) && dm.InvalidModel)))
                {
                    SnapPlus.DejaDAL.Fields fld = GetData.Data.getFieldByID(resultCompliance.farmID, resultCompliance.fieldID);

                    if (runFields.Find(f => f.ID.Equals(fld.ID)) != null)
                        continue;

                    repair.ValidateCropYears(fld.farmID, fld.ID, false);

                    if (fld.IsNutBalModelReady)
                        runFields.Add(fld);
                }
                cnt = runFields.Count;
            }
            else
            {
                // Without all, the current field qualifies through any invalid nutrient,
                // compliance or lime result, the queue, or a nonzero plan mask, and must also be
                // ready after its crop years are validated.
                bool changedField = (SnapPlus.DataAccess.Data.ModelResultsNMList.FindAll(dm => (dm.fieldID.Equals(field.ID) && dm.InvalidModel)).Count > 0);
                changedField |= (SnapPlus.DataAccess.Data.ModelResultsComplianceList.FindAll(dm => (dm.fieldID.Equals(field.ID) && dm.InvalidModel)).Count > 0);
                changedField |= (SnapPlus.DataAccess.Data.ModelResultsLRList.FindAll(dm => (dm.fieldID.Equals(field.ID) && dm.InvalidModel)).Count > 0);
                changedField |= isChangedField(field);
                changedField |= (fldPlan.InvalidModel != 0);

                repair.ValidateCropYears(field.farmID, field.ID, false);

                if ((field.IsNutBalModelReady) && changedField)
                    runFields.Add(field);
            }
            List<string> missing = SnapPlus.CheckData.Data.ValidateInputs(runFields, false);
            // The run needs at least one field, and either fields found in the all pass or the
            // current plan has the nutrient balance bit or bit 16 set.
            if (((cnt > 0) || Utility.SnapMath.isMaskKeySet(fldPlan.InvalidModel, Models.SnapPlusModelMask.SNAP_NB_MODEL_MASK) || Utility.SnapMath.isMaskKeySet(fldPlan.InvalidModel, 16) )&& runFields.Count > 0)
            {
                Utility.Controls.setWaitCursor();
                UpdateNutBalModels(runFields);
                RemoveFromChangedFields(runFields);
                Utility.Controls.restoreDefaultCursor();
            }
        }
        
        public void DialogFieldRestrictionFeatures_FormClosed(object sender, FormClosedEventArgs e)
        {
        }

        /// <summary>
        /// Forces the lime recommendation model for one field of one farm, with the wait cursor
        /// shown. An exception from the run is logged and gives false; an exception outside it is
        /// logged and leaves the result true.
        /// </summary>
        private bool updateLimeModels(Guid farmID, Guid fieldID)
        {
            bool retVal = true;
            string returnVals = "";
            try
            {
                Cursor.Current = Cursors.WaitCursor;
                Models.RunModels mm = new Models.RunModels( Utility.SnapPlusSettings.SoilLossOnlyMode);
                mm.ForceUpdate = Models.ModelUpdateType.Force;

                try
                {
                    DejaDAL.Farms farm = GetData.Data.getFarmByID(farmID);
                    DejaDAL.Fields field = GetData.Data.getFieldByID(farmID, fieldID);
                    mm.RunLimeRecModel(farm, field);
                }
                catch (Exception ec)
                {
                    retVal = false;
                    returnVals = "Problem running LimeRec model: ";
                    SnapPlus.Logging.Syslog.Log.WriteEntry(returnVals + ec.Message + ec.StackTrace, SnapPlus.Logging.Syslog.Log.Error);
                }

                Cursor.Current = Cursors.Default;
            }
            catch (Exception ec)
            {
                SnapPlus.Logging.Syslog.Log.WriteEntry(ec.Message, "LimeRec models", SnapPlus.Logging.Syslog.Log.Error);
            }
            return retVal;
        }

        /// <summary>
        /// Returns the result of updateLimeModels.
        /// </summary>
        public bool UpdateLimeModelData(Guid farmID, Guid fieldID)
        {
            if (!updateLimeModels(farmID, fieldID))
                return false;
            return true;
        }

    }
}

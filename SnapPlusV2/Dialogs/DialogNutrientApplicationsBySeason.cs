/*
 * Builds and shows a read-only grid of nutrient source totals for each crop year, split by season,
 * over a range set by a start year and a year count. RefreshData collects manure, grazing,
 * biosolid and fertilizer sources from DataAccess for each year in the range. It adds one row per
 * source when that source's display check box is on, then adds each application's amount to the
 * matching row's season column and planned total. A 5-second timer, the year controls, the check
 * boxes and outside calls to RefreshCropYear all lead back to RefreshData, which does nothing
 * until Init has run. Closing hides the form instead of disposing it, and column widths, size and
 * location are kept in Settings.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using SnapPlus;
using SnapPlus.DejaDAL;
using SnapPlus.Utility;
using SnapPlusV2.Properties;
using static SnapPlus.Logging.Syslog;


namespace SnapPlusV2.Dialogs {
    public partial class DialogNutrientApplicationsBySeason : Form {
        /// <summary>
        /// One grid row: a single source in a single crop year, with its applied amounts by season
        /// and its totals. Grid columns bind to these properties by DataPropertyName. SourceID is
        /// used only to match applications to the row, and TotalValue has no column.
        /// </summary>
        private class TMyApplicationsBySeason {
            public int CropYear { get; set; }
            public Guid SourceID { get; set; }
            public string SourceName { get; set; }
            public string NutrientType { get; set; }
            public double Fall { get; set; }
            public double Winter { get; set; }
            public double Spring { get; set; }
            public double Summer { get; set; }
            public double Grazing { get; set; }
            public double TotalAvailable { get; set; }
            public double TotalPlanned { get; set; }
            public double TotalRemaining { get; set; }
            public double TotalValue { get; set; }

            /// <summary>
            /// CropYear starts at the year DateTimeUtil gives, and RefreshData always overwrites
            /// it. Season amounts start at 0 so that applications can be added with +=.
            /// </summary>
            public TMyApplicationsBySeason() {
                SourceID = Guid.Empty;
                CropYear = DateTimeUtil.getCropYear();
                TotalAvailable = 0;
                TotalPlanned = 0;
                TotalRemaining = 0;
                TotalValue = 0;
            }
        }

        private int _CurrentCropYear {
            get;
            set;
        }
        /// <summary>
        /// Only years from 1981 to 2099 are kept. Any other value, such as 0 or 2100, is replaced
        /// by the live crop year from GetData.
        /// </summary>
        public int CurrentCropYear {
            get { return _CurrentCropYear; }
            set { if (value > 1980 && value < 2100) _CurrentCropYear = value; else _CurrentCropYear = GetData.Data.getCurrentCropYear(); }
        }
        private string DialogGridColumnWidths { get; set; }
        /// <summary>
        /// Prefix for the source name of log entries that this class writes.
        /// </summary>
        private string className = "DialogNutrientApplicationsBySeason::";
        private Guid FarmID = Guid.Empty;
        /// <summary>
        /// List bound to the grid. It is a copy of RefreshDataSource, so clearing RefreshDataSource
        /// at the start of the next refresh does not empty the grid.
        /// </summary>
        private List<TMyApplicationsBySeason> GridDataSource = new List<TMyApplicationsBySeason>();
        private bool isInitialized = false;
        /// <summary>
        /// Stays false until RestoreGridColumns succeeds. While it is false, SaveGridColumns does
        /// nothing, so the designer's default widths cannot overwrite the stored ones.
        /// </summary>
        private bool GridColumnsRestored = false;
        /// <summary>
        /// Rows built by the latest RefreshData call. They are compared with GridDataSource to
        /// decide whether the grid must be rebound.
        /// </summary>
        private List<TMyApplicationsBySeason> RefreshDataSource = new List<TMyApplicationsBySeason>();
        /// <summary>
        /// Per-year source lists, reassigned for each year inside the RefreshData loop.
        /// </summary>
        private List<NutrientSources> manureSources = new List<NutrientSources>();
        private List<NutrientSources> grazingSources = new List<NutrientSources>();
        private List<NutrientSources> biosolidSources = new List<NutrientSources>();
        private List<FertilizerSources> drySources = new List<FertilizerSources>();
        private List<FertilizerSources> liqSources = new List<FertilizerSources>();
        /// <summary>
        /// RefreshCropYear(int) sets this for years from 1981 on and clears it for earlier ones.
        /// When it is true, the timer forces a full refresh and RefreshCropYear() follows the live
        /// crop year.
        /// </summary>
        private bool NAPRefresh = false;
        /// <summary>
        /// Number of RefreshCropYear() calls still to be ignored. RefreshCropYear(int) sets it to 5
        /// after moving the range, and each ignored call takes one off.
        /// </summary>
        private int disableRefresh = 0;
        private int InvalidatedFields = 0;

        /// <summary>
        /// SaveGridColumns returns at once here, because no restore has happened yet.
        /// </summary>
        public DialogNutrientApplicationsBySeason() {
            InitializeComponent();
            SaveGridColumns();
            FarmID = Guid.Empty;
            CurrentCropYear = GetData.Data.getCurrentCropYear();
        }

        /// <summary>
        /// Same as the default constructor, then places the form at the given screen coordinates.
        /// Load later replaces Location with the stored setting.
        /// </summary>
        public DialogNutrientApplicationsBySeason(int X, int Y) {
            InitializeComponent();
            SaveGridColumns();
            FarmID = Guid.Empty;
            CurrentCropYear = GetData.Data.getCurrentCropYear();
            this.Left = X;
            this.Top = Y;
        }

        /// <summary>
        /// Binds the dialog to a farm and crop year, shows it and fills the grid. isInitialized is
        /// set after Visible, so any RefreshData call raised while the form becomes visible returns
        /// without work. The RefreshData(true) at the end is the call that fills the grid.
        /// </summary>
        public void Init(Guid farmID, int cropYear) {
            FarmID = farmID;
            CurrentCropYear = cropYear;
            Visible = true;
            FarmID = farmID;
            isInitialized = true;
            ActiveControl = buttonClose;

            //Enabled Panel Header only if fields exist. Otherwise, disable it
            bool enable = GetData.Data.getFieldListCount() > 0;
            panelHeader.Enabled = enable;
            groupBoxOptions.Enabled = enable;
            // The start-year control's bounds span every year that has applications or sources,
            // widened to include the current crop year. Example: applications in 2015 to 2020,
            // sources in 2014 to 2019 and a current year of 2022 give bounds of 2014 to 2022.
            try {
                int minYear = int.MaxValue;
                int maxYear = int.MinValue;

                int tempMinYear = 0;
                int tempMaxYear = 0;
                GetData.Data.getMinMaxNutrientApplications(Guid.Empty, out tempMinYear, out tempMaxYear);
                if (tempMinYear < minYear) minYear = tempMinYear;
                if (tempMaxYear > maxYear) maxYear = tempMaxYear;

                int minCropYear, maxCropYear;
                GetData.Data.getMinMaxNutrientSources(Guid.Empty, out minCropYear, out maxCropYear);
                if (minCropYear < minYear) minYear = minCropYear;
                if (maxCropYear > maxYear) maxYear = maxCropYear;

                if (minYear > CurrentCropYear) minYear = CurrentCropYear;
                if (maxYear < CurrentCropYear) maxYear = CurrentCropYear;

                // Changing the bounds can move the control's Value into the new range, which
                // raises ValueChanged.
                numericUpDownStartYear.Minimum = (decimal)minYear;
                numericUpDownStartYear.Maximum = (decimal)maxYear;
            } catch (Exception ex) {
                // A failure leaves the previous bounds in place, and the refresh below still runs.
                Log.WriteEntry(ex.Message, className + "Init(" + cropYear.ToString() + ")", Log.Error);
            }
            RefreshData(true);
        }

        /// <summary>
        /// When following is on, moves the range to the live crop year, unless calls are still
        /// being ignored after a jump made by RefreshCropYear(int). Example: once disableRefresh is
        /// set to 5, the next five calls only count down and the sixth resets the start year.
        /// </summary>
        public void RefreshCropYear() {
            if (NAPRefresh) {
                if (disableRefresh > 0)
                    disableRefresh--;
                else {
                    CurrentCropYear = GetData.Data.getCurrentCropYear();
                    SetNumericStartYear(CurrentCropYear);
                }
            }
        }

        /// <summary>
        /// Years below 1981 turn following off. Otherwise following turns on, and a year outside
        /// the shown range becomes the new start year. Example: with start 2018 and 2 years the
        /// range is 2018 to 2019, so year 2021 moves the start to 2021.
        /// </summary>
        public void RefreshCropYear(int year) {
            if (year < 1981) {
                NAPRefresh = false;
                return;
            }

            NAPRefresh = true;
            int startYear = (int)numericUpDownStartYear.Value;
            // The last year shown is the start plus the count minus one; start 2018 with 3 years
            // ends at 2020.
            int endYear = (int)(numericUpDownStartYear.Value + numericUpDownNoOfYears.Value) - 1;
            if (!SnapMath.isBetween(year, startYear, endYear)) {
                CurrentCropYear = year;
                SetNumericStartYear(CurrentCropYear);
                disableRefresh = 5;
            }
        }

        /// <summary>
        /// Logs the message and asks UpdateData for a garbage collection. A blank message, such as
        /// the one passed at the start of RefreshData, does nothing.
        /// </summary>
        private void DoGarbageCollection(string module, string message) {
            if (!string.IsNullOrWhiteSpace(message)) {
                Log.WriteEntry(message, className + "Refresh(Out of memory) so call GC.Collect()", Log.Error);
                UpdateData.Data.doGarbageCollection(className + "NAP::RefreshData(" + module + ")", false);
            }
        }

        /// <summary>
        /// Stops the stopwatch and returns its elapsed time as DateTimeUtil formats it.
        /// </summary>
        private string getElapsedTime(Stopwatch sw) {
            sw.Stop();
            return DateTimeUtil.getElapsedTimeStr(sw);
        }

        /// <summary>
        /// Rebuilds the rows for the shown year range, and rebinds the grid when forced or when the
        /// rows differ. Returns true when rows were rebuilt, or when a non-forced call found the
        /// live year outside the range and handed off to RefreshCropYear. Returns false before
        /// Init, or when an exception is caught before row building ends.
        /// </summary>
        private bool RefreshData(bool forceUpdate) {
            bool isChanged = false;

            if (!isInitialized) return isChanged;

            // A non-forced call skips the rebuild when the live year lies outside the range.
            // Example: with range 2018 to 2019 and live year 2020, it calls RefreshCropYear() and
            // returns. The timer takes this path only while following is off, so RefreshCropYear()
            // then does nothing.
            if (!forceUpdate) {
                int liveYear = GetData.Data.getCurrentCropYear();
                int startYear = (int)numericUpDownStartYear.Value;
                int endYear = (int)numericUpDownStartYear.Value + (int)numericUpDownNoOfYears.Value - 1;
                if (!SnapMath.isBetween(liveYear, startYear, endYear)) {
                    RefreshCropYear();
                    return true;
                }
            }

            DoGarbageCollection("RefreshData()", "");
            try {
                // All working lists are cleared so that rows from the previous call do not carry
                // over.
                RefreshDataSource.Clear();
                manureSources.Clear();
                grazingSources.Clear();
                biosolidSources.Clear();
                drySources.Clear();
                liqSources.Clear();

                int startYear = (int)numericUpDownStartYear.Value;
                int endYear = startYear + (int)numericUpDownNoOfYears.Value - 1;

                // Decides whether the grid is rebound: a forced refresh always rebinds; otherwise
                // the comparison further down decides.
                bool unableToCountAcreages = forceUpdate;
                // Stays true only when no manure, grazing or biosolid source exists in any year of
                // the range. The Available and Remaining columns are shown only when such a source
                // exists.
                bool NANotRequired = true;
                // Sources and applications are narrowed to the shown years once. Sources are
                // sorted by name, so rows of each kind appear alphabetically within a year.
                var napSources = DataAccess.Data.NutrientSourcesList.FindAll(s => s.CropYear >= startYear && s.CropYear <= endYear).OrderBy(Item => Item.nutrientName).ToList();
                var napApps = DataAccess.Data.NutrientAppsList.FindAll(s => s.CropYear >= startYear && s.CropYear <= endYear);
                var napFertSources = DataAccess.Data.FertilizerSourcesList.FindAll(s => s.CropYear >= startYear && s.CropYear <= endYear).OrderBy(Item => Item.fertilizerName).ToList();
                var napFertApps = DataAccess.Data.FertilizerAppsList.FindAll(s => s.CropYear >= startYear && s.CropYear <= endYear);

                List<NutrientSources> grazingSourceList = new List<NutrientSources>();
                List<NutrientSources> biosolidSourceList = new List<NutrientSources>();
                List<NutrientSources> manureSourceList = new List<NutrientSources>();
                // Null sources and sources with a blank type are dropped. A type found in the
                // grazing groups counts as grazing, otherwise a type in the biosolid groups counts
                // as biosolid, and any other type counts as manure.
                foreach (NutrientSources s in napSources) {
                    if (s != null && !string.IsNullOrWhiteSpace(s.nutrientType)) {
                        if (SnapPlus.Utility.Lists.Data.ManureGrazingGroups.ContainsKey(s.nutrientType)) grazingSourceList.Add(s);
                        else if (SnapPlus.Utility.Lists.Data.ManureBiosolidGroups.ContainsKey(s.nutrientType)) biosolidSourceList.Add(s);
                        else manureSourceList.Add(s);
                    }
                }
                List<FertilizerSources> drySourcesList = new List<FertilizerSources>();
                List<FertilizerSources> liqSourcesList = new List<FertilizerSources>();
                // IsSolid sends a fertilizer source to the dry list; every other source goes to
                // the liquid list.
                foreach (FertilizerSources src in napFertSources) {
                    if (src.IsSolid) drySourcesList.Add(src);
                    else liqSourcesList.Add(src);
                }

                // Rows are added year by year. Within a year they come in the order manure,
                // grazing, biosolid, dry fertilizer, liquid fertilizer, and each kind is added
                // only when its check box is on.
                for (int yr = startYear; yr <= endYear; yr++) {
                    grazingSources = grazingSourceList.FindAll(f => f.CropYear.Equals(yr));
                    biosolidSources = biosolidSourceList.FindAll(f => f.CropYear.Equals(yr));
                    manureSources = manureSourceList.FindAll(f => f.CropYear.Equals(yr));
                    drySources = drySourcesList.FindAll(f => f.CropYear.Equals(yr));
                    liqSources = liqSourcesList.FindAll(f => f.CropYear.Equals(yr));

                    if (manureSources.Count > 0 || grazingSources.Count > 0 || biosolidSources.Count > 0) NANotRequired = false;

                    if (checkBoxManure.Checked) {
                        foreach (NutrientSources src in manureSources) {
                            TMyApplicationsBySeason dataSrc = new TMyApplicationsBySeason();
                            dataSrc.CropYear = yr;
                            dataSrc.NutrientType = "Manure";
                            dataSrc.SourceID = src.ID;
                            dataSrc.SourceName = src.nutrientName;
                            dataSrc.TotalAvailable = src.TotalAmount;
                            RefreshDataSource.Add(dataSrc);
                        }
                    }
                    if (checkBoxGrazing.Checked) {
                        foreach (NutrientSources src in grazingSources) {
                            TMyApplicationsBySeason dataSrc = new TMyApplicationsBySeason();
                            dataSrc.CropYear = yr;
                            dataSrc.NutrientType = "Grazing";
                            dataSrc.SourceID = src.ID;
                            dataSrc.SourceName = src.nutrientName;
                            dataSrc.TotalAvailable = src.TotalAmount;
                            RefreshDataSource.Add(dataSrc);
                        }
                    }
                    if (checkBoxBiosolid.Checked) {
                        foreach (NutrientSources src in biosolidSources) {
                            TMyApplicationsBySeason dataSrc = new TMyApplicationsBySeason();
                            dataSrc.CropYear = yr;
                            dataSrc.NutrientType = "Biosolid";
                            dataSrc.SourceID = src.ID;
                            dataSrc.SourceName = src.nutrientName;
                            dataSrc.TotalAvailable = src.TotalAmount;
                            RefreshDataSource.Add(dataSrc);
                        }
                    }
                    if (checkBoxFertilizer.Checked) {
                        foreach (FertilizerSources src in drySources) {
                            TMyApplicationsBySeason dataSrc = new TMyApplicationsBySeason();
                            dataSrc.CropYear = yr;
                            dataSrc.NutrientType = "Fert.Dry";
                            dataSrc.SourceID = src.ID;
                            dataSrc.SourceName = src.fertilizerName;
                            // NaN marks that fertilizer rows have no available amount; further
                            // down, Remaining is also set to NaN for them.
                            dataSrc.TotalAvailable = Double.NaN;
                            RefreshDataSource.Add(dataSrc);
                        }
                        foreach (FertilizerSources src in liqSources) {
                            TMyApplicationsBySeason dataSrc = new TMyApplicationsBySeason();
                            dataSrc.CropYear = yr;
                            dataSrc.NutrientType = "Fert.Liquid";
                            dataSrc.SourceID = src.ID;
                            dataSrc.SourceName = src.fertilizerName;
                            dataSrc.TotalAvailable = Double.NaN;
                            RefreshDataSource.Add(dataSrc);
                        }
                    }

                    // Each nutrient application for this year is added to the first row whose
                    // SourceID matches.
                    List<NutrientApps> yearNAPList = napApps.FindAll(f => f.CropYear == yr);

                    foreach (NutrientApps app in yearNAPList) {
                        // Applications of a kind whose check box is off find no row and are
                        // skipped.
                        var idx = RefreshDataSource.FindIndex(Item => Item.SourceID.Equals(app.sourceID));
                        if (idx < 0 || idx >= RefreshDataSource.Count) continue;

                        Fields fld = GetData.Data.getFieldByID(app.farmID, app.fieldID);
                        if (fld == null || fld.ID.Equals(Guid.Empty) || !fld.IsActive) continue;    //Skip gone or inactive fields

                        // Applied acres are recomputed and written back onto the application
                        // object before the amount is taken.
                        app.AppliedAcres = UpdateData.Data.updateAppliedAcres(app, true);
                        double amt = app.AppliedAcres * app.AppliedRate;
                        if (amt < 0) amt = 0;
                        // When the stored TotalApplied differs from acres times rate, the stored
                        // value is used. Example: 10 acres at rate 5 gives 50, but a TotalApplied
                        // of 48 makes the amount 48. A negative product is first raised to 0.
                        if (!app.TotalApplied.Equals(amt)) amt = app.TotalApplied;  //This should be the same number as the 2 lines above

                        // Season codes 0 to 4 go to Fall, Winter, Spring, Summer and Grazing. Any
                        // other code is only logged, yet the amount still reaches TotalPlanned, so
                        // the season columns can then sum to less than Applications.
                        if (app.SeasonCode.Equals(0)) RefreshDataSource[idx].Fall += amt;
                        else if (app.SeasonCode.Equals(1)) RefreshDataSource[idx].Winter += amt;
                        else if (app.SeasonCode.Equals(2)) RefreshDataSource[idx].Spring += amt;
                        else if (app.SeasonCode.Equals(3)) RefreshDataSource[idx].Summer += amt;
                        else if (app.SeasonCode.Equals(4)) RefreshDataSource[idx].Grazing += amt;
                        else Log.WriteEntry("Season code: " + app.SeasonCode + " '" + app.Season + "' ", "NAP by season::Refresh", Log.Warning);
                        RefreshDataSource[idx].TotalPlanned += amt;

                        if (fld == null || fld.ID.Equals(Guid.Empty)) continue;

                        double totalValue = 0;
                        // A missing source or cost record skips only the value, because the
                        // amounts above are already counted.
                        NutrientSources src = GetData.Data.getNutrientSource(app.farmID, app.sourceID);
                        NutrientCosts costs = GetData.Data.getNutrientCosts(app.farmID, app.CropYear);
                        if (src == null || src.ID.Equals(Guid.Empty)) continue;
                        if (costs == null || costs.ID.Equals(Guid.Empty)) continue;

                        // Each nutrient amount is multiplied by its unit cost and summed, then
                        // scaled by this application's amount. For non-solid applications the
                        // result is divided by 1000.
                        totalValue = amt * (src.NIncorp * costs.N + src.P2O5 * costs.P2O5 + src.K2O * costs.K2O + src.S * costs.S);
                        if (!app.IsSolid) totalValue /= 1000;
                        RefreshDataSource[idx].TotalValue += totalValue;
                    }

                    // Fertilizer applications follow the same pattern, but with their own filters
                    // and value formula.
                    List<FertilizerApps> fertAppsList = napFertApps.FindAll(f => f.CropYear == yr);
                    foreach (FertilizerApps app in fertAppsList) {
                        int logXRef = GetData.Data.getFertilizerDailyLogXRef(app);
                        // Only applications whose log cross-reference is from -8 to -1 are
                        // counted. Values of 0 and above, and of -9 and below, are skipped.
                        if (logXRef <= -9 || logXRef >= 0)
                            continue;
                        var refreshDataIdx = RefreshDataSource.FindIndex(Item => Item.SourceID.Equals(app.sourceID));
                        if (refreshDataIdx < 0 || refreshDataIdx >= RefreshDataSource.Count) continue;

                        Fields fld = GetData.Data.getFieldByID(app.farmID, app.fieldID);
                        if (fld == null || !fld.IsActive) continue;

                        // The amount uses the field's full acres times the rate, not an
                        // applied-acres figure. Example: 40 acres at rate 150 gives 6000.
                        double amt = fld.Acres * app.Rate;
                        if (amt < 0) amt = 0;

                        if (app.SeasonCode.Equals(0)) RefreshDataSource[refreshDataIdx].Fall += amt;
                        else if (app.SeasonCode.Equals(1)) RefreshDataSource[refreshDataIdx].Winter += amt;
                        else if (app.SeasonCode.Equals(2)) RefreshDataSource[refreshDataIdx].Spring += amt;
                        else if (app.SeasonCode.Equals(3)) RefreshDataSource[refreshDataIdx].Summer += amt;
                        else if (app.SeasonCode.Equals(4)) RefreshDataSource[refreshDataIdx].Grazing += amt;
                        else Log.WriteEntry("Season code: " + app.SeasonCode + " '" + app.Season + "' ", "NAP by season::Refresh", Log.Warning);
                        RefreshDataSource[refreshDataIdx].TotalPlanned += amt;

                        if (fld == null || fld.ID.Equals(Guid.Empty)) continue;

                        double totalValue = 0;
                        FertilizerSources src = GetData.Data.getFertilizerSource(app.farmID, app.sourceID);
                        // Solid value is the applied amount times cost. Liquid value is the applied
                        // amount divided by 2000, times density, times cost. Example: 4000 applied,
                        // density 10 and cost 2 gives 40.
                        if (app.IsSolid) totalValue = amt * src.Cost;
                        else totalValue = (amt / 2000) * src.LiquidDensity * src.Cost;
                        RefreshDataSource[refreshDataIdx].TotalValue += totalValue;
                    }
                }

                ColumnAvailable.Visible = !NANotRequired;
                ColumnRemaining.Visible = !NANotRequired;
                // Remaining is available minus planned and can go negative; for example, 100000
                // available and 120000 planned give -20000. Fertilizer rows get NaN.
                foreach (TMyApplicationsBySeason r in RefreshDataSource) {
                    if (r.NutrientType.StartsWith("Fert")) r.TotalRemaining = Double.NaN;
                    else r.TotalRemaining = r.TotalAvailable - r.TotalPlanned;
                }

                isChanged = true;

                // A non-forced refresh rebinds when the row count has changed or when any row
                // differs, compared position by position. Grazing, NutrientType and TotalValue are
                // not compared. double.Equals treats two NaN values as equal, so fertilizer rows
                // with NaN totals do not by themselves force a rebind.
                if (!unableToCountAcreages)
                    if (RefreshDataSource.Count != GridDataSource.Count) unableToCountAcreages = true;    //The number of lines has changed so update the grid
                    else {
                        for (int i = 0; i < RefreshDataSource.Count; i++) {
                            if (RefreshDataSource[i].CropYear.Equals(GridDataSource[i].CropYear) &&
                                RefreshDataSource[i].SourceName.Equals(GridDataSource[i].SourceName) &&
                                RefreshDataSource[i].TotalAvailable.Equals(GridDataSource[i].TotalAvailable) &&
                                RefreshDataSource[i].TotalPlanned.Equals(GridDataSource[i].TotalPlanned) &&
                                RefreshDataSource[i].TotalRemaining.Equals(GridDataSource[i].TotalRemaining) &&
                                RefreshDataSource[i].Fall.Equals(GridDataSource[i].Fall) &&
                                RefreshDataSource[i].Winter.Equals(GridDataSource[i].Winter) &&
                                RefreshDataSource[i].Spring.Equals(GridDataSource[i].Spring) &&
                                RefreshDataSource[i].Summer.Equals(GridDataSource[i].Summer)) continue;
                            else {
                                unableToCountAcreages = true;   //The totals have changed so update the grid
                                break;
                            }
                        }
                    }

                if (unableToCountAcreages) {
                    // The old binding is dropped before a fresh copy is bound. AutoGenerateColumns
                    // is turned off so that only the designer columns show, matched by
                    // DataPropertyName.
                    dataGridViewSource.DataBindings.Clear();
                    dataGridViewSource.DataSource = null;
                    GridDataSource = RefreshDataSource.ToList();
                    dataGridViewSource.AutoGenerateColumns = false;
                    dataGridViewSource.DataSource = GridDataSource;
                }

                // The labels and the farm summary are updated on every rebuild, whether or not the
                // grid was rebound.
                RefreshAppliedAcresLabels();
                UpdateFarmData();
            } catch (OutOfMemoryException oex) {
                // Out of memory is logged and followed by a garbage collection request; any other
                // exception is only logged.
                DoGarbageCollection("RefreshData(2)", oex.Message);
            } catch (Exception ex) {
                Log.WriteEntry(ex.Message, className + "Refresh()", Log.Error);
            }
            return isChanged;
        }

        /// <summary>
        /// Only the summary text is shown; the four numeric outputs are discarded.
        /// </summary>
        private void UpdateFarmData() {
            double PALevel, PSoilTest, KSoilTest, pHSoilTest;
            labelFarmSummary.Text = GetData.Data.getFarmPIandSoilTSummary(CurrentCropYear, out PALevel, out PSoilTest, out KSoilTest, out pHSoilTest);
        }

        /// <summary>
        /// The timer runs only while the form is visible, so a hidden form stops polling.
        /// </summary>
        private void ResetTimer() {
            if (Visible)
                timer1.Start();
            else
                timer1.Stop();
        }

        /// <summary>
        /// Shown forces another refresh; before Init this returns at once.
        /// </summary>
        private void DialogNutrientApplicationsBySeason_Shown(object sender, EventArgs e) {
            RefreshData(true);
        }

        /// <summary>
        /// Restores size and location from Settings and pulls the form back on screen. When more
        /// than one screen exists and the form lies right of the first listed screen's left edge,
        /// it moves the form to x 50. Column widths are restored only after the grid is filled.
        /// </summary>
        private void DialogNutrientApplicationsBySeason_Load(object sender, EventArgs e) {
            Size = Settings.Default.WindowSizeNapBySeason;
            Location = Settings.Default.WindowLocationNapBySeason;
            Left = Parsers.Data.getDialogLeftOnScreen(Left, Width);
            if (Screen.AllScreens.Length > 1) {
                if (Left > Screen.AllScreens[0].Bounds.Left) Left = 50;
            }
            SetNumericStartYear(CurrentCropYear);
            // Resetting the year count to 1 raises ValueChanged only if the count was not already
            // 1.
            numericUpDownNoOfYears.Value = 1;
            numericUpDownStartYear.Refresh();
            numericUpDownNoOfYears.Refresh();
            GridColors.SetGridColors(dataGridViewSource);
            RefreshData(true);
            RestoreGridColumns();
        }

        private void DialogNutrientApplicationsBySeason_VisibleChanged(object sender, EventArgs e) {
            if (Visible) {
                this.Left = Parsers.Data.getDialogLeftOnScreen(this.Left, this.Width);
            }
        }

        /// <summary>
        /// Sets the start year without running its ValueChanged handler, which would reset
        /// CurrentCropYear to the live year. It then forces a refresh with the timer's handler
        /// detached and restarts the timer if the form is visible. The year must lie within the
        /// control's Minimum and Maximum.
        /// </summary>
        private void SetNumericStartYear(int year) {
            numericUpDownStartYear.ValueChanged -= new EventHandler(this.numericUpDownStartYear_ValueChanged);
            numericUpDownStartYear.Value = year;
            numericUpDownStartYear.ValueChanged += new EventHandler(this.numericUpDownStartYear_ValueChanged);

            timer1.Tick -= new EventHandler(this.timer1_Tick);
            RefreshData(true);
            timer1.Tick += new EventHandler(this.timer1_Tick);
            ResetTimer();

            numericUpDownStartYear.Refresh();
        }

        /// <summary>
        /// Both help paths open the same help topic.
        /// </summary>
        private void DialogNutrientApplicationsBySeason_HelpButtonClicked(object sender, CancelEventArgs e) {
            HelpTopics.SnapPlusHelp(this, "139");
        }

        private void DialogNutrientApplicationsBySeason_HelpRequested(object sender, HelpEventArgs hlpevent) {
            HelpTopics.SnapPlusHelp(this, "139");
        }

        /// <summary>
        /// Reapplies the stored widths, saves the current ones, and records size and location in
        /// Settings for Load to use.
        /// </summary>
        private void DialogNutrientApplicationsBySeason_ResizeEnd(object sender, EventArgs e) {
            RestoreGridColumns();
            SaveGridColumns();
            Settings.Default.WindowSizeNapBySeason = this.Size;
            Settings.Default.WindowLocationNapBySeason = this.Location;
        }

        /// <summary>
        /// Closing is always cancelled and the form hidden, so the same instance can be shown again
        /// with its state intact.
        /// </summary>
        private void DialogNutrientApplicationsBySeason_FormClosing(object sender, FormClosingEventArgs e) {
            this.Hide();
            e.Cancel = true;
        }

        private void buttonClose_Click(object sender, EventArgs e) {
            this.Hide();
        }

        /// <summary>
        /// RefreshData updates the labels when it succeeds; the second call updates them again even
        /// when the refresh failed.
        /// </summary>
        private void buttonRefresh_Click(object sender, EventArgs e) {
            RefreshData(true);
            RefreshAppliedAcresLabels();
        }

        /// <summary>
        /// Shows acre totals for the start year only, not the whole range. The manure and total
        /// labels are always shown, while the grazing, biosolid and fertilizer labels follow their
        /// check boxes. Lime acres are appended only when above 0.
        /// </summary>
        private void RefreshAppliedAcresLabels() {
            int startYear = (int)numericUpDownStartYear.Value;

            List<Fields> fl = GetData.Data.getFields(Guid.Empty, true);
            double manureAcres, GrazingAcres, BiosolidAcres, FertAcres, LimeAcres, totalAcres;
            double AcresApplied = GetData.Data.getAppliedAcres(fl, startYear, out manureAcres, out GrazingAcres, out BiosolidAcres, out FertAcres, out LimeAcres, out totalAcres);

            labelAcresApplied.Text = "Farmed acres: " + totalAcres.ToString() + "\r\n\r\n" + startYear + " Applied acres: " + AcresApplied.ToString();
            labelManure.Text = "Acres of: " + manureAcres;
            labelGrazing.Text = GrazingAcres.ToString();
            labelBiosolids.Text = BiosolidAcres.ToString();

            labelFertilizer.Text = FertAcres.ToString();
            if (LimeAcres > 0) labelFertilizer.Text += "    Lime: " + LimeAcres.ToString();

            labelAcresApplied.Visible = true;
            labelManure.Visible = true;
            labelGrazing.Visible = checkBoxGrazing.Checked;
            labelBiosolids.Visible = checkBoxBiosolid.Checked;
            labelFertilizer.Visible = checkBoxFertilizer.Checked;
        }

        private void checkBoxFilter_Clicked(object sender, EventArgs e) {
            RefreshData(true);
        }

        /// <summary>
        /// Bound to both the start-year and the year-count controls. It resets CurrentCropYear to
        /// the live year rather than to the chosen start year, then forces a refresh with the timer
        /// handler detached.
        /// </summary>
        private void numericUpDownStartYear_ValueChanged(object sender, EventArgs e) {
            timer1.Tick -= new EventHandler(this.timer1_Tick);
            CurrentCropYear = GetData.Data.getCurrentCropYear();
            RefreshData(true);
            timer1.Tick += new EventHandler(this.timer1_Tick);
            ResetTimer();
        }

        /// <summary>
        /// Runs every 5 seconds while the form is visible. The refresh is forced when following is
        /// on; otherwise it is a check that may skip the rebuild.
        /// </summary>
        private void timer1_Tick(object sender, EventArgs e) {
            RefreshData(NAPRefresh);
        }

        /// <summary>
        /// Repaints the whole grid whenever a cell is entered.
        /// </summary>
        private void dataGridViewSource_CellEnter(object sender, DataGridViewCellEventArgs e) {
            dataGridViewSource.Refresh();
        }

        /// <summary>
        /// Applies the stored column settings with the width handler detached, so applying them
        /// does not save half-restored widths. The handler is reattached even on failure, and only
        /// a successful restore allows later saves.
        /// </summary>
        public void RestoreGridColumns() {
            dataGridViewSource.ColumnWidthChanged -= new DataGridViewColumnEventHandler(this.dataGridViewSource_ColumnWidthChanged);
            try {
                string widths = Settings.Default.GridColumnsNutrientAppsBySeason;
                SnapPlus.Utility.Controls.RestoreGridColumnSettings(widths, dataGridViewSource);
                GridColumnsRestored = true;
            } catch (Exception ex) {
                Log.WriteEntry(ex.Message, className + "RestoreGridColumns", Log.Error);
            } finally { dataGridViewSource.ColumnWidthChanged += new DataGridViewColumnEventHandler(this.dataGridViewSource_ColumnWidthChanged); }
        }

        /// <summary>
        /// Writes the current column settings to Settings, with the width handler detached while
        /// they are read.
        /// </summary>
        private void SaveGridColumns() {
            if (!GridColumnsRestored) return;

            try {
                dataGridViewSource.ColumnWidthChanged -= new DataGridViewColumnEventHandler(this.dataGridViewSource_ColumnWidthChanged);
                string s = SnapPlus.Utility.Controls.GetGridColumnSettings(dataGridViewSource);
                Settings.Default.GridColumnsNutrientAppsBySeason = s;
                dataGridViewSource.ColumnWidthChanged += new DataGridViewColumnEventHandler(this.dataGridViewSource_ColumnWidthChanged);
            } catch (Exception ex) {
                Log.WriteEntry(ex.Message, className + "SaveGridColumns", Log.Error);
            }
        }

        /// <summary>
        /// Each width change is saved at once, but only after a restore has happened.
        /// </summary>
        private void dataGridViewSource_ColumnWidthChanged(object sender, DataGridViewColumnEventArgs e) {
            SaveGridColumns();
        }
    }
}

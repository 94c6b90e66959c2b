/*
 * Binds one crop year of a field's rotation to a user control: crop, yield, tillage and soil-test
 * combos, an irrigation check box, and labels for nutrient recommendations, credits, totals,
 * balances and P index values. Init loads the farm, field, plan, restriction and crop-year
 * records, picks a soil test when none is linked, runs bindAll to fill and bind the controls, then
 * greys the year label when the year falls outside the plan's rotation window. The bindControls
 * flag is shared state: clearBindings sets it true and a successful bindAll sets it false, so a
 * later Init call skips clearing. After Init, RefreshModelResults rebinds fresh model results and
 * SetToActiveYear switches the highlight.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using SnapPlus;
using SnapPlus.Utility;
using static SnapPlus.Logging.Syslog;
using SnapPlus.DejaDAL;
using SnapPlusV2.Events;
using static SnapPlusV2.Tabs.FieldsTab;

namespace SnapPlusV2.Components {
    using DejaDAL = SnapPlus.DejaDAL;
    public partial class CropRotationYear : UserControl {
        /// <summary>
        /// Public callback slot for soil-test date changes; nothing in this part of the class
        /// assigns or calls it.
        /// </summary>
        public SoilTestDateChangedCallbackType callbackSoilTest = null;
        /// <summary>
        /// True when this column is highlighted as the selected year, or when its year lies inside
        /// the field plan's rotation window after Init.
        /// </summary>
        public bool IsActive = false;
        public bool isColorBlind = false;
        /// <summary>
        /// False while Init runs and true once it finishes; RefreshModelResults does nothing until
        /// this is set.
        /// </summary>
        public bool Initialized = false;
        /// <summary>
        /// True means the controls need a full rebind. clearBindings sets it, and only a successful
        /// bindAll for a valid year clears it. Init reads it to decide whether to tear bindings
        /// down first.
        /// </summary>
        private Boolean bindControls = true;
        private Boolean clearingText = false;
        /// <summary>
        /// Guard flags for combo events; they start false and are reset to false in the
        /// constructor.
        /// </summary>
        private Boolean DisableComboChangeEvent = false;
        /// <summary>
        /// Set true only while bindCrops rebuilds the crop item list, and restored to false
        /// afterwards even if the rebuild throws.
        /// </summary>
        private Boolean DisableComboRefreshItemsEvent = false;
        /// <summary>
        /// Starts as empty records so bindings and reads before Init never meet null; Init replaces
        /// them with loaded records.
        /// </summary>
        private DejaDAL.Farms dbFarm = new DejaDAL.Farms();
        private DejaDAL.Fields dbField = new DejaDAL.Fields();
        private DejaDAL.FieldPlans dbFieldPlan = new DejaDAL.FieldPlans();
        private DejaDAL.FieldRestrictions dbRestrictions = new DejaDAL.FieldRestrictions();
        /// <summary>
        /// Zone number from the statistics lookup for the field's county, set on each valid-year
        /// Init.
        /// </summary>
        private Int32 fieldZone;
        /// <summary>
        /// Ids of the farm and field last passed to Init. bindSoilTestDate reads them, so Init
        /// assigns them before it calls bindAll.
        /// </summary>
        private System.Guid myFarmID = System.Guid.Empty;
        private System.Guid myFieldID = System.Guid.Empty;
        private List<Label> labelsNPK = new List<Label>();
        /// <summary>
        /// Maps result labels to property-name strings; the constructor replaces this initial empty
        /// map.
        /// </summary>
        private Dictionary<Label, String> labelToPropertyName = new Dictionary<Label, String>();
        private List<Label> labelsBlank = new List<Label>();
        private List<Label> labelsDash = new List<Label>();
        private List<Label> labelsDashPI = new List<Label>();
        private SnapPlus.DejaDAL.ModelResultsPI m_dbResultsPI = new SnapPlus.DejaDAL.ModelResultsPI();
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Builds the control disabled and inactive, so it shows nothing editable until Init loads
        /// a valid crop year.
        /// </summary>
        public CropRotationYear(MainForm theMainForm) {
            InitializeComponent();
            mainForm = theMainForm;
            buttonIsActual.Visible = false;
            comboBoxCrop.Enabled = true;
            comboBoxYield.Enabled = true;
            comboBoxTillage.Enabled = true;
            // Double buffering repaints the many labels off screen, which cuts flicker when their
            // values change.
            SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.DoubleBuffer, true);
            DoubleBuffered = true;
            // Each handler is removed and then added, so these events hold exactly one
            // subscription of each handler for this instance. The control then hears when the
            // crop, field and soil-test tabs raise changes.
            Tabs.CropsTab.Data.CropRotationChanged -= new EventHandler<CropRotationChangedEventArgs>(CropsTab_CropRotationChanged);
            Tabs.FieldsTab.Data.FieldsChanged -= new EventHandler<FieldsChangedEventArgs>(FieldsTab_FieldsChanged);
            Tabs.SoilTestsTab.Data.SoilTestsChanged -= new EventHandler<SoilTestsChangedEventArgs>(SoilTestsTab_SoilTestsChanged);
            Tabs.CropsTab.Data.CropRotationChanged += new EventHandler<CropRotationChangedEventArgs>(CropsTab_CropRotationChanged);
            Tabs.FieldsTab.Data.FieldsChanged += new EventHandler<FieldsChangedEventArgs>(FieldsTab_FieldsChanged);
            Tabs.SoilTestsTab.Data.SoilTestsChanged += new EventHandler<SoilTestsChangedEventArgs>(SoilTestsTab_SoilTestsChanged);

            DisableComboChangeEvent = false;
            DisableComboRefreshItemsEvent = false;

            tooltipCropping = new ToolTip();

            // The four input combos get the required-field color from the start.
            comboBoxCrop.BackColor = Const.COLOR_REQUIRED;
            comboBoxSoilTestDate.BackColor = Const.COLOR_REQUIRED;
            comboBoxTillage.BackColor = Const.COLOR_REQUIRED;
            comboBoxYield.BackColor = Const.COLOR_REQUIRED;

            IsActive = false;
            Enabled = false;

            // labelsBlank and labelsDash both go through ResetLabel here. labelsDashPI is only
            // read by clearBindings to drop the bindings on the P index labels.
            labelsBlank.Add(labelCropYear);
            labelsBlank.Add(labelRecN);
            labelsBlank.Add(labelRecP2O5);
            labelsBlank.Add(labelRecK2O);
            labelsBlank.Add(labelLegumeCreditN);
            labelsBlank.Add(labelManureN);
            labelsBlank.Add(labelManureP2O5);
            labelsBlank.Add(labelManureK2O);
            labelsBlank.Add(labelFertilizerN);
            labelsBlank.Add(labelFertilizerP2O5);
            labelsBlank.Add(labelFertilizerK2O);
            foreach (Label label in labelsBlank)
                ResetLabel(label);

            labelsDash.Add(labelPriorN);
            labelsDash.Add(labelPriorP2O5);
            labelsDash.Add(labelPriorK2O);
            labelsDash.Add(labelAdjRecN);
            labelsDash.Add(labelAdjRecP2O5);
            labelsDash.Add(labelAdjRecK2O);
            labelsDash.Add(labelLegumeCreditP2O5);
            labelsDash.Add(labelLegumeCreditK2O);
            labelsDash.Add(labelManureCreditN);
            labelsDash.Add(labelManureCreditP2O5);
            labelsDash.Add(labelManureCreditK2O);
            labelsDash.Add(labelTotalN);
            labelsDash.Add(labelTotalP2O5);
            labelsDash.Add(labelTotalK2O);
            labelsDash.Add(labelOverUnderN);
            labelsDash.Add(labelOverUnderP2O5);
            labelsDash.Add(labelOverUnderK2O);
            foreach (Label label in labelsDash)
                ResetLabel(label);

            labelsDashPI.Add(labelTotalPI);
            labelsDashPI.Add(labelParticulatePI);
            labelsDashPI.Add(labelSolublePI);
            labelsDashPI.Add(labelAcuteWinterLossPI);

            // labelsNPK gathers the recommendation, manure, fertilizer, credit, carry-over, total
            // and over/under labels as one group.
            labelsNPK.Add(labelAdjRecK2O);
            labelsNPK.Add(labelAdjRecN);
            labelsNPK.Add(labelAdjRecP2O5);
            labelsNPK.Add(labelManureK2O);
            labelsNPK.Add(labelManureN);
            labelsNPK.Add(labelManureP2O5);
            labelsNPK.Add(labelFertilizerK2O);
            labelsNPK.Add(labelFertilizerN);
            labelsNPK.Add(labelFertilizerP2O5);
            labelsNPK.Add(labelLegumeCreditN);

            // credit
            labelsNPK.Add(labelManureCreditN);
            labelsNPK.Add(labelManureCreditP2O5);
            labelsNPK.Add(labelManureCreditK2O);

            // static back groundlabels
            labelsNPK.Add(labelOverUnderK2O);
            labelsNPK.Add(labelOverUnderN);
            labelsNPK.Add(labelOverUnderP2O5);
            labelsNPK.Add(labelPriorK2O);
            labelsNPK.Add(labelPriorP2O5);
            labelsNPK.Add(labelTotalK2O);
            labelsNPK.Add(labelTotalN);
            labelsNPK.Add(labelTotalP2O5);
            // Each key is a result label and each value is the name string paired with it; lookups
            // by label return that string.
            labelToPropertyName = new Dictionary<Label, string>
            {
                {labelAdjRecK2O, "TotalNeedsK2O"},
                {labelAdjRecN, "TotalNeedsRecN"},
                {labelAdjRecP2O5, "TotalRecP2O5"},
                {labelManureK2O, "PlanManureK2O"},
                {labelManureN, "PlanManureN"},
                {labelManureP2O5, "PlanManureP2O5"},
                {labelFertilizerK2O, "PlanFertilizerK2O"},
                {labelFertilizerN, "PlanFertilizerN"},
                {labelFertilizerP2O5, "PlanFertilizerP2O5"},
                {labelLegumeCreditN, "Prior1LegumeCreditN"},
                // manure credits
                {labelManureCreditN, "Prior1ManureCreditN"},
                {labelManureCreditP2O5, "Prior1ManureCreditP2O5"},
                {labelManureCreditK2O, "Prior1ManureCreditK2O"},
                // backGround labels
                {labelOverUnderK2O, "NetK2O"},
                {labelOverUnderN, "NetN"},
                {labelOverUnderP2O5, "NetP2O5"},
                {labelPriorK2O, "PriorCarryOverK2O"},
                {labelPriorP2O5, "PriorCarryOverP2O5"},
                {labelTotalK2O, "TotalCreditK2O"},
                {labelTotalN, "TotalCreditN"},
                {labelTotalP2O5, "TotalCreditP2O5"}
            };

            // The guidance button gets a two-pixel orange border, and the text colors and button
            // icons are set once before any data loads.
            buttonGuidance.FlatAppearance.BorderColor = Color.Orange;
            buttonGuidance.FlatAppearance.BorderSize = 2;
            SetLabelTextColor();
            refreshButtonIcons();
        }

        /// <summary>
        /// Loads one crop year into the control and returns whether it ended enabled. A year below
        /// Const.MIN_YEAR, or a crop-year record with an empty id, leaves the control disabled with
        /// its bindings, labels and data records reset to empty.
        /// </summary>
        public Boolean Init(System.Guid farmID, System.Guid fieldID, Int32 cropYear, List<string> cropList) {
            Initialized = false;
            if (bindControls) { // don't clear anything if we are only refreshing
                Enabled = false;
                IsActive = false;
                clearBindings();
            }

            // The records load in dependency order: farm and field first, then the plan,
            // restrictions and crop year, which use the loaded field's farmID and ID.
            CropYear = cropYear;
            dbFarm = GetData.Data.getFarmByID(farmID);
            dbField = GetData.Data.getFieldByID(farmID, fieldID);
            dbFieldPlan = GetData.Data.getFieldPlans(dbField.farmID, dbField.ID);
            dbRestrictions = GetData.Data.getFieldRestrictions(dbField.farmID, dbField.ID);
            dbCropYear = GetData.Data.getCropYear(dbField.farmID, dbField.ID, cropYear);
            GetModelData();

            // Example: an empty crop-year id disables the control even when the year itself is
            // valid.
            Enabled = !dbCropYear.ID.Equals(System.Guid.Empty) && cropYear >= Const.MIN_YEAR;

            myFarmID = farmID;
            myFieldID = fieldID;

            Int32 fieldPlanStart = -1, fieldPlanLength = -1, fieldPlanEndYear = -1;

            // Control events stay off during binding, so programmatic value changes do not run
            // change handlers. They are switched back on near the end of the method.
            setEventsActive(false);
            if (cropYear >= Const.MIN_YEAR) { //valid
                IsActive = true;
                labelCropYear.Text = cropYear.ToString();
                // A failed binding-list refresh also disables the control, because the result is
                // AND-ed into Enabled.
                Enabled &= refreshBindingLists();

                String soilTestDateStr = dbCropYear.soilTestDate;
                Guid soilTestID = dbCropYear.soilTestID;

                // With no linked soil test, search first from Const.MIN_YEAR through the crop
                // year. Only if that finds nothing, search from the next year through
                // Const.MAX_YEAR with the flag set to true. The first returned test becomes the
                // year's test.
                if (soilTestID.Equals(System.Guid.Empty)) {
                    dbCropYear.soilTestDate = "";
                    // The selection handler is detached while the record's soil-test fields are
                    // rewritten and reattached afterwards.
                    comboBoxSoilTestDate.SelectedIndexChanged -= new EventHandler(comboBoxSoilTestDate_SelectionChangeCommitted);

                    List<SnapPlus.DejaDAL.SoilTests> tmpDb = GetData.Data.getSoilTests(dbCropYear.farmID, dbCropYear.fieldID, Const.MIN_YEAR, cropYear, false);
                    if (tmpDb.Count <= 0) {
                        tmpDb = GetData.Data.getSoilTests(dbCropYear.farmID, dbCropYear.fieldID, (cropYear + 1), Const.MAX_YEAR, true);
                    }
                    if (tmpDb.Count > 0) {
                        soilTestDateStr = tmpDb[0].TestDate;
                        soilTestID = tmpDb[0].ID;
                        dbCropYear.soilTestDate = soilTestDateStr;
                        dbCropYear.soilTestID = soilTestID;
                    }
                    comboBoxSoilTestDate.SelectedIndexChanged += new EventHandler(comboBoxSoilTestDate_SelectionChangeCommitted);
                }
                // bindSoilTestDate, run inside bindAll, can blank or rewrite the record's
                // soil-test date and id. The values captured above are written back right after.
                bindAll(cropList);

                dbCropYear.soilTestDate = soilTestDateStr;
                dbCropYear.soilTestID = soilTestID;

                InitializeComboBoxes();
                // Setting Text can move the selected index and raise SelectedIndexChanged.
                // Detaching the handler keeps this programmatic choice from being handled as a
                // user selection.
                comboBoxSoilTestDate.SelectedIndexChanged -= new EventHandler(comboBoxSoilTestDate_SelectionChangeCommitted);
                comboBoxSoilTestDate.Text = dbCropYear.soilTestDate;
                comboBoxSoilTestDate.SelectedIndexChanged += new EventHandler(comboBoxSoilTestDate_SelectionChangeCommitted);
                fieldPlanStart = dbFieldPlan.StartYear;
                fieldPlanLength = dbFieldPlan.RotationLength;
                // Example: a plan starting in 2020 with rotation length 4 ends in 2023. Crop year
                // 2023 shows in black and is active, while 2024 shows in dark gray and is
                // inactive.
                fieldPlanEndYear = fieldPlanStart + fieldPlanLength - 1;

                // The zone lookup is keyed on the fixed state code "WI" and the field's county.
                fieldZone = GetLookup.Data.getStatData_Zone("WI", dbField.County);

                if (cropYear >= fieldPlanStart && cropYear <= fieldPlanEndYear) {
                    labelCropYear.ForeColor = Color.Black;
                    IsActive = true;
                } else {
                    labelCropYear.ForeColor = Color.DarkGray;
                    IsActive = false;
                }
                refreshLabels(cropYear);
            } else { //invalid year
                // For an invalid year, bindControls is set back to true so the next Init starts
                // from a clean, unbound control.
                clearBindings();
                clearLabels();
                bindControls = true; //mark as unbound
                Enabled = false;
            }
            labelCropYear.BackColor = Const.CONTROL_CAPTION;
            Margin = new System.Windows.Forms.Padding(1, 0, 1, 0);
            // This final teardown also covers a valid year that ended disabled. It replaces every
            // data record with a new empty one so no earlier year's values stay bound or shown.
            if (!Enabled || cropYear < Const.MIN_YEAR) {
                clearBindings();
                clearLabels();
                Enabled = false;
                dbCropYear = new DejaDAL.CropYears();
                dbResultsNM = new DejaDAL.ModelResultsNM();
                dbResultsLR = new DejaDAL.ModelResultsLR();
                // Creating the result records can throw. The exception is logged as a warning and
                // the teardown goes on.
                try {
                    dbResultsCompliance = new DejaDAL.ModelResultsCompliance();
                    dbResultsR2 = new DejaDAL.ModelResultsR2();
                    dbResultsPI = new DejaDAL.ModelResultsPI();
                } catch (Exception err) {
                    SnapPlus.Logging.Syslog.Log.WriteEntry(err.Message, "CropRotationInfo::Init()", SnapPlus.Logging.Syslog.Log.Warning);
                }
                comboBoxSoilTestDate.DataSource = null;
                comboBoxSoilTestDate.Items.Clear();
            }
            // Events come back on before the button, color and yield refreshes, so those updates
            // run with handlers live. Initialized is set last.
            RefreshButtonIsActual();
            setEventsActive(true);
            refreshButtonIcons();
            SetLabelTextColor();
            UpdateActualYield();
            Initialized = true;
            return Enabled;
        }

        /// <summary>
        /// Public wrapper that clears bindings and labels without throwing. The argument appears
        /// only in the logged message.
        /// </summary>
        public void ClearBindings(Int32 ii) {
            try {
                clearBindings();
                clearLabels();
            } catch (Exception e) {
                Log.WriteEntry(e.Message, "CropYears::ClearBindings(" + ii.ToString() + ")", Log.Warning);
            }
        }

        /// <summary>
        /// Fills and binds every control for the current CropYear. Order matters: the soil-test
        /// list must be built before the crop-year and model-result bindings.
        /// </summary>
        private void bindAll(List<string> cropList) {
            bindControls = true;
            try {
                clearBindings();
                // bindControls becomes false only when every step succeeds for a valid year. Any
                // exception leaves it true and is logged with its stack trace.
                if (CropYear >= Const.MIN_YEAR) { //valid
                    bindCrops(cropList);
                    bindYield();
                    bindTillage();
                    bindSoilTestDate();
                    bindCropYearData();
                    bindModelResultsData();
                    bindControls = false;
                } else {
                }
            } catch (Exception error) {
                bindControls = true;
                Log.WriteEntry("Problem binding CropRotationYear controls: " + error.Message + error.StackTrace, Log.Error);
            }
        }

        /// <summary>
        /// Drops the bindings and data sources of all four combos, the check box, the MRTN box and
        /// the P index labels, and always returns true. Other result labels keep their bindings
        /// here.
        /// </summary>
        private Boolean clearBindings() {
            bindControls = true;
            comboBoxCrop.DataBindings.Clear();
            comboBoxCrop.DataSource = null;

            comboBoxYield.DataBindings.Clear();
            comboBoxYield.DataSource = null;

            comboBoxTillage.DataBindings.Clear();
            comboBoxTillage.DataSource = null;

            comboBoxSoilTestDate.DataBindings.Clear();
            comboBoxSoilTestDate.DataSource = null;

            checkBoxIrrigated.DataBindings.Clear();

            textBoxMRTN.DataBindings.Clear();

            foreach (Label label in labelsDashPI)
                label.DataBindings.Clear();
            bindControls = true;
            return bindControls;
        }

        private Boolean IsCropValid(int cropYear, string cropName) {
            return true;
        }

        ///<summary> set items for crop.  If cropList is not empty, use that as valid items </summary>
        private void bindCrops(List<String> cropList) {
            comboBoxCrop.DataBindings.Clear();
            comboBoxCrop.DataSource = null;
            DisableComboRefreshItemsEvent = true;
            try {
                comboBoxCrop.Items.Clear();  

                foreach (string item in cropList) {
                    if (IsCropValid(dbCropYear.CropYear, item))
                        comboBoxCrop.Items.Add(item);
                }

                //width is set to the largest item in the list if it extends beyond the right edge of the screen.
                Int32 width = SnapPlus.Utility.Controls.GetDropDownWidth(comboBoxCrop);
                Int32 w = System.Windows.Forms.Screen.PrimaryScreen.Bounds.Right;
                Int32 halfComboBox = comboBoxCrop.Width / 2;
                // Example: screen right 1920, Left 1700, item width 300 and combo width 120 give
                // spare = 1920 - (1700 + 300 + 60) = -140, so width becomes 160. With combo width
                // 200 the spare is -180, width would fall to 120, and the combo width of 200 is
                // used instead.
                Int32 spare = w - (Left + width + halfComboBox);
                if (spare <= 0) {
                    width += spare;
                    if (width < comboBoxCrop.Width)
                        width = comboBoxCrop.Width;
                }
                comboBoxCrop.DropDownWidth = width;
            } catch (Exception err) {
                Log.WriteEntry(err.Message, "CropRotationYear::bindCrops(" + CropYear.ToString() + ")", Log.Error);
            }
            DisableComboRefreshItemsEvent = false;
        }

        /// <summary>
        /// Yield and tillage combos are only unbound here. No items are loaded for them in this
        /// method.
        /// </summary>
        private void bindYield() {
            comboBoxYield.DataBindings.Clear();
            comboBoxYield.DataSource = null;
        }

        private void bindTillage() {
            comboBoxTillage.DataBindings.Clear();
            comboBoxTillage.DataSource = null;
        }

        /// <summary>
        /// Fills the soil-test combo with the field's test dates, newest first, and makes sure the
        /// crop year's stored date and id point to a real test or are both blank.
        /// </summary>
        private void bindSoilTestDate() {
            comboBoxSoilTestDate.DataBindings.Clear();
            comboBoxSoilTestDate.DataSource = null;

            List<string> soilTestDates = new List<string>();
            soilTestDates = GetData.Data.fillSoilTestDates(myFarmID, myFieldID);

           // sort them in descending dateTime order for easy selection of most recent dates
            soilTestDates = soilTestDates.OrderByDescending(item => item).ToList();

            //  handle dirty data that is not a valid date
            DateTime testDate;
            
            // A stored date that does not parse, such as "abc", or that parses to a year below
            // Const.MIN_YEAR, clears both the date and the id.
            if (!DateTime.TryParse(dbCropYear.soilTestDate,out testDate)) {
                dbCropYear.soilTestDate = "";
                dbCropYear.soilTestID = Guid.Empty;
 
            } else if (testDate.Year < Const.MIN_YEAR) {
                dbCropYear.soilTestDate = "";
                dbCropYear.soilTestID = Guid.Empty;
            }
            // The stored value is normalized with getDateFromDateTime before it is compared with
            // the list entries.
            dbCropYear.soilTestDate = SnapPlus.Utility.Parsers.Data.getDateFromDateTime(dbCropYear.soilTestDate);

            //  find our current soil test date in the list of names
            int index = soilTestDates.IndexOf(dbCropYear.soilTestDate);
            // With exactly one date in the list, the index is forced to 0, which skips the id
            // lookup below even when the stored date differs.
            if (soilTestDates.Count == 1) // there is only one soil text, it will be auto-selected
                index = 0;

            // When the date is not in the list, the stored id decides: an existing test supplies
            // its normalized date, otherwise the date and id are both blanked.
            if (index < 0) {
                SnapPlus.DejaDAL.SoilTests dbSoilTest = GetData.Data.getSoilTestByID(myFarmID, myFieldID, dbCropYear.soilTestID);
                if (!dbSoilTest.ID.Equals(System.Guid.Empty)) {
                    dbCropYear.soilTestDate = SnapPlus.Utility.Parsers.Data.getDateFromDateTime(dbSoilTest.TestDate);
                    dbCropYear.soilTestID = dbSoilTest.ID;
                } else {
                    dbCropYear.soilTestDate = "";
                    dbCropYear.soilTestID = Guid.Empty;
                }
            }

            // sort them in descending dateTime order for easy selection of most recent dates
            soilTestDates = soilTestDates.OrderByDescending(item => item).ToList();
            // Items are added one by one rather than through DataSource, so clearBindings'
            // DataSource reset does not remove them.
            comboBoxSoilTestDate.Items.Clear();
            foreach (string testDateStr in soilTestDates)
                comboBoxSoilTestDate.Items.Add(testDateStr);
        }

        /// <summary>
        /// Dropping the old binding first is needed because Init replaces dbCropYear with a new
        /// record each time.
        /// </summary>
        private void bindCropYearData() {
            checkBoxIrrigated.DataBindings.Clear();
            // Two-way binding: toggling the check box writes IsIrrigated on the current crop-year
            // record.
            checkBoxIrrigated.DataBindings.Add("Checked", dbCropYear, "IsIrrigated");
        }

        ///<returns> the record as a string (otherwise we would need another method to get it). </returns>
        private string updateNPKLabelRec(Label label, double rec) {
            string recStr = "";
            if (this.InvokeRequired) {
                MethodInvoker del = delegate {
                    recStr = (rec >= 0) ? rec.ToString("n0") : (double.IsNegativeInfinity(rec) || rec < -9999 ? "ERR" : "NA");
                };
                this.Invoke(del);

            } else {
                recStr = (rec >= 0) ? rec.ToString("n0") : (double.IsNegativeInfinity(rec) || rec < -9999 ? "ERR" : "NA");
            }
            if (this.InvokeRequired) {
                MethodInvoker del = delegate {
                    label.Text = recStr;
                };
                this.Invoke(del);
            } else
                label.Text = recStr;
            return recStr;
        }

        /// <summary>
        /// Rebinds every model-result label to the current result records and returns false if any
        /// step throws. Labels bound before the failure stay bound.
        /// </summary>
        private bool bindModelResultsData() {
            Boolean tempRecord = true;
            try {
                textBoxLimeRec.DataBindings.Clear();
                // The lime recommendation text box shows the Status property of the lime results
                // record.
                textBoxLimeRec.DataBindings.Add(new Binding("Text", dbResultsLR, "Status"));

                labelRecN.DataBindings.Clear();
                // The three recommendation labels are set once from the TotalRec values rather
                // than bound, so they change only when this method runs again.
                labelRecN.Text = updateNPKLabelRec(labelRecN, dbResultsNM_TotalRec_N);

                labelRecP2O5.DataBindings.Clear();
                labelRecP2O5.Text = updateNPKLabelRec(labelRecP2O5, dbResultsNM_TotalRec_P2O5);


                labelRecK2O.DataBindings.Clear();
                labelRecK2O.Text = updateNPKLabelRec(labelRecK2O, dbResultsNM_TotalRec_K2O);

                labelPriorP2O5.DataBindings.Clear();
                labelPriorP2O5.DataBindings.Add(BindingModel.Do.getBinding("Text", dbResultsNM, "PriorCarryoverP2O5", "nv0"));
                labelPriorK2O.DataBindings.Clear();
                labelPriorK2O.DataBindings.Add(BindingModel.Do.getBinding("Text", dbResultsNM, "PriorCarryoverK2O", "nv0"));

                labelAdjRecN.DataBindings.Clear();
                labelAdjRecN.DataBindings.Add(BindingModel.Do.getBinding("Text", dbResultsNM, "TotalNeedsN", "nv0"));
                labelAdjRecP2O5.DataBindings.Clear();
                labelAdjRecP2O5.DataBindings.Add(BindingModel.Do.getBinding("Text", dbResultsNM, "TotalNeedsP2O5", "nv0"));
                labelAdjRecK2O.DataBindings.Clear();
                labelAdjRecK2O.DataBindings.Add(BindingModel.Do.getBinding("Text", dbResultsNM, "TotalNeedsK2O", "nv0"));

                labelLegumeCreditN.DataBindings.Clear();
                labelLegumeCreditN.DataBindings.Add(BindingModel.Do.getBinding("Text", dbResultsNM, "Prior1LegumeCreditN", "nv0"));

                labelManureCreditN.DataBindings.Clear();
                labelManureCreditN.DataBindings.Add(BindingModel.Do.getBinding("Text", dbResultsNM, "Prior1ManureCreditN", "nv0"));
                labelManureCreditP2O5.DataBindings.Clear();
                labelManureCreditK2O.DataBindings.Clear();
                // Manure P2O5 and K2O credits are bound only for crop years before 2013. Later
                // years show "-".
                if (dbCropYear.CropYear < 2013) {
                    labelManureCreditP2O5.DataBindings.Add(BindingModel.Do.getBinding("Text", dbResultsNM, "Prior1ManureCreditP2O5", "nv0"));
                    labelManureCreditK2O.DataBindings.Add(BindingModel.Do.getBinding("Text", dbResultsNM, "Prior1ManureCreditK2O", "nv0"));
                } else {
                    SetLabelText(labelManureCreditP2O5, "-");
                    SetLabelText(labelManureCreditK2O, "-");
                }

                // Manure and fertilizer labels are blanked, bound to the plan credit properties,
                // and then given text formatted with "N0" from the current values. That way they
                // show numbers even before the bindings push a value.
                labelManureN.DataBindings.Clear();
                SetLabelText(labelManureN, "");
                labelManureP2O5.DataBindings.Clear();
                SetLabelText(labelManureP2O5, "");
                labelManureK2O.DataBindings.Clear();
                SetLabelText(labelManureK2O, "");

                labelFertilizerN.DataBindings.Clear();
                SetLabelText(labelFertilizerN, "");
                labelFertilizerP2O5.DataBindings.Clear();
                SetLabelText(labelFertilizerP2O5, "");
                labelFertilizerK2O.DataBindings.Clear();
                SetLabelText(labelFertilizerK2O, "");

                // this is not binding so we will manually set the values.
                labelManureN.DataBindings.Add(BindingModel.Do.getBinding("Text", dbResultsNM, "PlanManureCreditN", "nv0"));
                labelManureP2O5.DataBindings.Add(BindingModel.Do.getBinding("Text", dbResultsNM, "PlanManureCreditP2O5", "nv0"));
                labelManureK2O.DataBindings.Add(BindingModel.Do.getBinding("Text", dbResultsNM, "PlanManureCreditK2O", "nv0"));

                labelFertilizerN.DataBindings.Add(BindingModel.Do.getBinding("Text", dbResultsNM, "PlanFertCreditN", "nv0"));
                labelFertilizerP2O5.DataBindings.Add(BindingModel.Do.getBinding("Text", dbResultsNM, "PlanFertCreditP2O5", "nv0"));
                labelFertilizerK2O.DataBindings.Add(BindingModel.Do.getBinding("Text", dbResultsNM, "PlanFertCreditK2O", "nv0"));

                SetLabelText(labelManureN, dbResultsNM.PlanManureCreditN.ToString("N0"));
                SetLabelText(labelManureP2O5,dbResultsNM.PlanManureCreditP2O5.ToString("N0"));
                SetLabelText(labelManureK2O, dbResultsNM.PlanManureCreditK2O.ToString("N0"));
                SetLabelText(labelFertilizerN, dbResultsNM.PlanFertCreditN.ToString("N0"));
                SetLabelText(labelFertilizerP2O5, dbResultsNM.PlanFertCreditP2O5.ToString("N0"));
                SetLabelText(labelFertilizerK2O, dbResultsNM.PlanFertCreditK2O.ToString("N0"));

                // compute lines 12 and 13
                labelTotalN.DataBindings.Clear();
                labelTotalN.DataBindings.Add(BindingModel.Do.getBinding("Text", dbResultsNM, "TotalCreditsN", "nv0"));
                labelTotalP2O5.DataBindings.Clear();
                labelTotalP2O5.DataBindings.Add(BindingModel.Do.getBinding("Text", dbResultsNM, "TotalCreditsP2O5", "nv0"));
                labelTotalK2O.DataBindings.Clear();
                labelTotalK2O.DataBindings.Add(BindingModel.Do.getBinding("Text", dbResultsNM, "TotalCreditsK2O", "nv0"));

                // compute line 14 over under
                labelOverUnderN.DataBindings.Clear();
                labelOverUnderN.DataBindings.Add(BindingModel.Do.getBinding("Text", dbResultsNM, "NetRecN", "nv0"));
                labelOverUnderP2O5.DataBindings.Clear();
                labelOverUnderP2O5.DataBindings.Add(BindingModel.Do.getBinding("Text", dbResultsNM, "NetRecP2O5", "nv0"));
                labelOverUnderK2O.DataBindings.Clear();
                labelOverUnderK2O.DataBindings.Add(BindingModel.Do.getBinding("Text", dbResultsNM, "NetRecK2O", "nv0"));

                // bindings for P Index

                labelTotalPI.DataBindings.Clear();
                labelTotalPI.DataBindings.Add(BindingModel.Do.getBinding("Text", dbResultsPI, "Total", "nv0"));

                labelParticulatePI.DataBindings.Clear();
                labelParticulatePI.DataBindings.Add(BindingModel.Do.getBinding("Text", dbResultsPI, "SoilParticulate", "nv1"));

                labelSolublePI.DataBindings.Clear();
                labelSolublePI.DataBindings.Add(BindingModel.Do.getBinding("Text", dbResultsPI, "Soluble", "nv1"));

                labelAcuteWinterLossPI.DataBindings.Clear();
                // Acute winter loss is bound only for farms flagged IsCafo. Other farms get an
                // empty label.
                if (dbFarm.IsCafo)
                    labelAcuteWinterLossPI.DataBindings.Add(BindingModel.Do.getBinding("Text", dbResultsPI, "ManureFrozen", "nv1"));
                else {
                    SetLabelText(labelAcuteWinterLossPI, "");
                }
                RefreshLabelText();

            } catch (System.Exception error) {
                tempRecord = false;
                Log.WriteEntry("Problem binding cropRotationYear model data: " + error.Message, Log.Error);
            }
            return tempRecord;
        }

        ///<summary> Refresh the RT side labels. </summary>
        private void RefreshLabelText() {
            //  force the rec's to re-evaluate
            labelRecN.Refresh();
            labelRecP2O5.Refresh();
            labelRecK2O.Refresh();

            // The three plan manure credits are read into locals before the repaint.
            double savedManurePlanCreditN = dbResultsNM.PlanManureCreditN;
            double savedManurePlanCreditP2O5 = dbResultsNM.PlanManureCreditP2O5;
            double savedManurePlanCreditK2O = dbResultsNM.PlanManureCreditK2O;

            
            labelManureN.Refresh();
            labelManureP2O5.Refresh();
            labelManureK2O.Refresh();
            labelFertilizerN.Refresh();
            labelFertilizerP2O5.Refresh();
            labelFertilizerK2O.Refresh();

            labelTotalN.Refresh();
            labelTotalP2O5.Refresh();
            labelTotalK2O.Refresh();

            labelOverUnderN.Refresh();
            labelOverUnderP2O5.Refresh();
            labelOverUnderK2O.Refresh();

            labelTotalPI.Refresh();
            labelParticulatePI.Refresh();
            labelSolublePI.Refresh();
            labelAcuteWinterLossPI.Refresh();
        }

        /// <summary>
        /// Switches the control between 465 and 415 pixels high. The 50-pixel difference shows or
        /// hides the lower P index rows.
        /// </summary>
        public void HideOrShowPIDetails(Boolean show) {
            //310 - hide Index, Annual Soluble Load, and Annual Particulate Loss details to create space
            if (show) Height = 465;
            else Height = 415;
        }

        /// <summary>
        /// Re-reads model data and rebinds or invalidates the result labels. It returns true when
        /// every step succeeds, and also returns true without doing anything when the control is
        /// not initialized or is disabled.
        /// </summary>
        public Boolean RefreshModelResults() {
            Boolean tempRecord = true;
            // The actual-yield button is refreshed even when the early return below skips
            // everything else.
            RefreshButtonIsActual();

            if (!Initialized || !Enabled)  return tempRecord;

                GetModelData();
                // Valid inputs rebind the results, refresh the labels and then the manure and
                // fertilizer labels. Invalid inputs mark the labels as invalid. Each result is
                // AND-ed, so true then false gives false.
                if (checkInputs()) {
                    tempRecord &= bindModelResultsData();
                    tempRecord &= refreshLabels(dbCropYear.CropYear);
                    refreshManureFertilizerLabels(true);
                } else {
                    tempRecord &= InvalidateLabelResults();
                }
            GetModelData();
            return tempRecord;
        }

        /// <summary>
        /// Marks this column as the selected year or not. The actual-yield button and yield are
        /// refreshed before IsActive changes.
        /// </summary>
        public void SetToActiveYear(Boolean yesNo) {
            RefreshButtonIsActual();
            UpdateActualYield();
            IsActive = yesNo;
            // Active years get the highlight color on the caption and P index labels and an
            // 8-pixel side margin. Inactive years go back to a 1-pixel margin.
            if (IsActive) {
                labelCropYear.BackColor = Const.ACTIVE_WINDOW;
                labelTotalPI.BackColor = Const.ACTIVE_WINDOW;
                labelSolublePI.BackColor = Const.ACTIVE_WINDOW;
                labelParticulatePI.BackColor = Const.ACTIVE_WINDOW;
                labelAcuteWinterLossPI.BackColor = Const.ACTIVE_WINDOW;

                Margin = new System.Windows.Forms.Padding(8, 0, 8, 0);
            } else {
                labelCropYear.BackColor = Const.CONTROL_CAPTION;
                labelSolublePI.BackColor = Const.CONTROL_DARK;
                labelParticulatePI.BackColor = Const.CONTROL_DARK;
                labelAcuteWinterLossPI.BackColor = Const.CONTROL_DARK;
                // For inactive years, CAFO farms refresh their STP labels and other farms refresh
                // the total P index.
                if (dbFarm.IsCafo)
                    updateCafoSTP100Labels(); //only valid for active and State 590 Farms
                else
                    UpdateTotalPI(); //only valid for active and State 590 Farms

                this.Margin = new System.Windows.Forms.Padding(1, 0, 1, 0);
            }
            // A CropYear of 0 means no year is loaded, so labels are cleared instead of reloading
            // model data.
            if (CropYear == 0) { // clear all lables - not in this year
                clearLabels();
            } else {
                GetModelData(); // refresh all lables                
            }
            SetLabelTextColor();
        }
    }
}

/*
 * A Windows Forms control that shows one crop-rotation year of a field: the crop year record,
 * nutrient-management results, phosphorus-index results, lime status and compliance results. Each
 * model property setter moves the PropertyChanged subscription from the old object to the new one.
 * Each handler maps the changed property name to a label, creating a data binding the first time
 * and re-reading it after that. OnCropRotationYearChanged marks models stale, recomputes applied
 * acres, refreshes recommendation labels and then raises CropRotationYearChanged. Label updates
 * that arrive off the UI thread are marshalled with Invoke.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;

using SnapPlus.Utility;
using static SnapPlus.Logging.Syslog;

namespace SnapPlusV2.Components
{
    public partial class CropRotationYear : UserControl
    {
        private const string className = "CropRotationYear ";
        private ToolTip tooltipCropping;

        /// <summary>
        /// Backing fields for the bound model objects; the public properties below swap them and
        /// move the PropertyChanged subscriptions, so an object that has been replaced no longer
        /// drives this control's labels.
        /// </summary>
        private SnapPlus.DejaDAL.CropYears m_dbCropYear;
        private SnapPlus.DejaDAL.ModelResultsR2 m_dbResultsR2;
        private SnapPlus.DejaDAL.ModelResultsNM m_dbResultsNM;
        private SnapPlus.DejaDAL.ModelResultsLR m_dbResultsLR;
        private SnapPlus.DejaDAL.ModelResultsCompliance m_dbResultsCompliance;
        public MainForm mainForm;

        /// <summary>
        /// Child controls of the row; the labels in the nutrient grid get their text from the
        /// binding helpers further down rather than by direct assignment.
        /// </summary>
        private System.Windows.Forms.Panel panelYear;
        private System.Windows.Forms.Label labelCropYear;
        private System.Windows.Forms.Panel panelCrop;
        private System.Windows.Forms.ComboBox comboBoxCrop;
        private System.Windows.Forms.Panel panelYield;
        private System.Windows.Forms.ComboBox comboBoxYield;
        private System.Windows.Forms.Panel panelTillage;
        private System.Windows.Forms.ComboBox comboBoxTillage;
        private System.Windows.Forms.Panel panelSoilTestDate;
        private System.Windows.Forms.ComboBox comboBoxSoilTestDate;
        private System.Windows.Forms.Panel panelLimeRec;
        private System.Windows.Forms.TextBox textBoxLimeRec;
        private System.Windows.Forms.Panel panelMRTN;
        private System.Windows.Forms.TextBox textBoxMRTN;
        private System.Windows.Forms.CheckBox checkBoxIrrigated;
        private System.Windows.Forms.Panel panelNotes;
        private System.Windows.Forms.TextBox textBoxNotes;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanelUnits;
        /// <summary>
        /// Nutrient labels grouped by N, P2O5 and K2O; the NM handler ties each one to a single
        /// ModelResultsNM property, and the Rec labels show the model recommendation plus the
        /// year's special adjustment.
        /// </summary>
        private System.Windows.Forms.Label labelOverUnderN;
        private System.Windows.Forms.Label labelOverUnderP2O5;
        private System.Windows.Forms.Label labelOverUnderK2O;
        private System.Windows.Forms.Label labelTotalN;
        private System.Windows.Forms.Label labelTotalP2O5;
        private System.Windows.Forms.Label labelTotalK2O;
        private System.Windows.Forms.Label labelFertilizerN;
        private System.Windows.Forms.Label labelFertilizerP2O5;
        private System.Windows.Forms.Label labelFertilizerK2O;
        private System.Windows.Forms.Label labelManureN;
        private System.Windows.Forms.Label labelManureP2O5;
        private System.Windows.Forms.Label labelManureK2O;
        private System.Windows.Forms.Label labelManureCreditN;
        private System.Windows.Forms.Label labelManureCreditP2O5;
        private System.Windows.Forms.Label labelManureCreditK2O;
        private System.Windows.Forms.Label labelLegumeCreditN;
        private System.Windows.Forms.Label labelLegumeCreditP2O5;
        private System.Windows.Forms.Label labelLegumeCreditK2O;
        private System.Windows.Forms.Label labelAdjRecN;
        private System.Windows.Forms.Label labelAdjRecP2O5;
        private System.Windows.Forms.Label labelAdjRecK2O;
        private System.Windows.Forms.Label labelPriorN;
        private System.Windows.Forms.Label labelPriorP2O5;
        private System.Windows.Forms.Label labelPriorK2O;
        private System.Windows.Forms.Label labelRecK2O;
        private System.Windows.Forms.Label labelUnitsK2O;
        private System.Windows.Forms.Label labelUnitsP2O5;
        private System.Windows.Forms.Label labelUnitsN;
        private System.Windows.Forms.Label labelRecN;
        private System.Windows.Forms.Label labelRecP2O5;
        private Panel panelDetails;

        /// <summary>
        /// Phosphorus-index labels, refreshed only through dbResultsPI_PropertyChanged and
        /// updatePLabel.
        /// </summary>
        private Label labelTotalPI;

        private ToolTip toolTip1;
        private Panel panelParticulars;

        /// <summary>
        /// Reads dbCropYear.Notes with no null check, so a crop year with non-null notes must be
        /// assigned before this is used.
        /// </summary>
        private string displayNotes
        {
            get
            {
                //if there are more than 20 characters in the notes, snip the notes at 20 characters and append "..."
                //otherwise, display notes as normal.
                int dbLen = dbCropYear.Notes.Length;
                // Math.Min keeps Substring in range for short notes: 8 characters gives
                // Substring(0, 8) with no suffix, and 25 characters gives Substring(0, 20) plus
                // "...".
                int cmLen = 20;
                return dbCropYear.Notes.Substring(0, Math.Min(dbLen, cmLen)) + (dbLen > cmLen ? "..." : "");
            }
        }
        /// <summary>
        /// True only when a usable compliance result exists and it has something to show.
        /// </summary>
        private bool displayGuidance
        {
            get
            {
                // Guidance is hidden unless there is a compliance record with a non-empty ID, a
                // valid model and a crop year strictly between 1980 and 2100; the years 1980 and
                // 2100 themselves return false.
                if (dbResultsCompliance == null || dbResultsCompliance.ID.Equals(Guid.Empty) ||
                    dbResultsCompliance.InvalidModel || CropYear <= 1980 || CropYear >= 2100)
                    return false;

                // Once those checks pass, guidance shows if either mask is nonzero or the message
                // has non-whitespace text; both masks at zero together with a blank message hide
                // it.
                if (dbResultsCompliance.Guidance590Mask.Equals(0) && dbResultsCompliance.GuidanceCafoMask.Equals(0)
                    && string.IsNullOrWhiteSpace(dbResultsCompliance.GuidanceMessage))
                    return false;
                return true;
            }
        }
        private Label labelSolublePI;
        private Label labelAcuteWinterLossPI;
        private Label labelParticulatePI;
        private Button buttonGuidance;
        private Button buttonIsActual;
        /// <summary>
        /// Calendar year of this row; it limits guidance to 1981–2099 and limits updates of the
        /// prior manure P2O5/K2O credit labels to years before 2013.
        /// </summary>
        public int CropYear { get; set; }

        /// <summary>
        /// Unsubscribes from the previous crop year before storing the new one, so only the current
        /// record reaches the handler. The new value must not be null, because it is subscribed to
        /// without a check.
        /// </summary>
        public SnapPlus.DejaDAL.CropYears dbCropYear
        {
            get { return m_dbCropYear; }
            set
            {
                if (m_dbCropYear != null) m_dbCropYear.PropertyChanged -= new System.ComponentModel.PropertyChangedEventHandler(dbCropYear_PropertyChanged);
                m_dbCropYear = value;
                m_dbCropYear.PropertyChanged += new System.ComponentModel.PropertyChangedEventHandler(dbCropYear_PropertyChanged);
            }
        }

        public event System.EventHandler<Events.CropRotationYearsEnteredEventArgs> CropRotationYearsEntered;
        public event System.EventHandler<Events.SoilTestDateChangedEventArgs> SoilTestDateChanged;

        public event System.EventHandler<Events.ReportProgressEventArgs> ReportProgress;
        /// <summary>
        /// The delegate is copied to a local before the null test, so a handler removed between the
        /// test and the call cannot cause a null invocation.
        /// </summary>
        protected virtual void OnReportProgress(Events.ReportProgressEventArgs e)
        {
            System.EventHandler<Events.ReportProgressEventArgs> handler = ReportProgress;
            if (handler != null)
                handler(this, e);
        }
        /// <summary>
        /// Packs the message and percentage into event args and raises ReportProgress; percentDone
        /// is passed on without a range check.
        /// </summary>
        public void CropRotationYear_UpdateProgress(string message, int percentDone)
        {
            Events.ReportProgressEventArgs args = new Events.ReportProgressEventArgs();
            args.Message = message;
            args.PercentDone = percentDone;
            OnReportProgress(args);
        }
        /// <summary>
        /// Central reaction to an edit in this row: it marks the field's models stale, recomputes
        /// applied acres when a yield goal or tillage value is present, refreshes recommendation
        /// labels and their highlighting as the args request, and then forwards the same args to
        /// subscribers.
        /// </summary>
        protected virtual void OnCropRotationYearChanged(Events.CropRotationYearChangedEventArgs e)
        {
            // Returns early until the control is initialized, so edits made while the control is
            // being filled cause no model invalidation and raise no event.
            if (!Initialized) return;
            //mark as stale other field models (because reccommended N is so variable and impacts everything)
            SnapPlus.UpdateData.Data.InvalidateModels(dbField, false, true);
            // Applied acres are recomputed only when the args carry a yield goal or a tillage
            // value; if both are blank or whitespace, this step is skipped.
            if (!string.IsNullOrWhiteSpace(e.YieldGoal) || !string.IsNullOrWhiteSpace(e.Tillage))
            {
                //update applied acres for all years for this field (in case there is a recent clear out)
                SnapPlus.UpdateData.Data.updateAppliedAcres(dbField, true);
            }
            if (e.UpdateModelsResults)
            {
                //set the recommended N K and P to a binding
                labelRecN.Text = updateNPKLabelRec(labelRecN, dbResultsNM_TotalRec_N);
                // Each Rec label is highlighted when the year has a nonzero special adjustment for
                // that nutrient; for example, SpecialN = 30 marks labelRecN, while SpecialK2O = 0
                // leaves labelRecK2O plain.
                highlightRecAdj(dbCropYear.SpecialN != 0d, labelRecN);
                highlightRecAdj(dbCropYear.SpecialP2O5 != 0d, labelRecP2O5);
                highlightRecAdj(dbCropYear.SpecialK2O != 0d, labelRecK2O);
            }
            // A change to the nutrient recommendation or to the legume credit reruns the nutrient
            // balance; the label refresh after it runs only when NutRec is set.
            if (e.NutRec || e.LegumeCredit)
            {
                updateNutBalModel();
                if (e.NutRec)
                {
                    //set the recommended N K and P to a binding
                    labelRecN.Text = updateNPKLabelRec(labelRecN, dbResultsNM_TotalRec_N);
                    highlightRecAdj(dbCropYear.SpecialN != 0d, labelRecN);
                    highlightRecAdj(dbCropYear.SpecialP2O5 != 0d, labelRecP2O5);
                    highlightRecAdj(dbCropYear.SpecialK2O != 0d, labelRecK2O);
                }
            }
            // Subscribers are told last, after invalidation and the label refreshes above have
            // run.
            if (CropRotationYearChanged != null)
                CropRotationYearChanged(this, e);
        }

        public event System.EventHandler<Events.CropRotationYearChangedEventArgs> CropRotationYearChanged;

        /// <summary>
        /// Clears the label's Text and then restores it, so a Text change is registered even when
        /// the value is the same.
        /// </summary>
        private void forceTextLabelChange(Label textLabel)
        {
            // InvokeRequired is true on a thread other than the one that created the control.
            // Invoke waits until the lambda has run on the UI thread, and the return stops the
            // direct assignment below from running a second time.
            if (InvokeRequired)
            {
                MethodInvoker x = () =>
                {
                    var temp = textLabel.Text;
                    textLabel.Text = "";
                    textLabel.Text = temp;
                };
                Invoke(x);
                return;
            }
            var t = textLabel.Text;
            textLabel.Text = "";
            textLabel.Text = t;
        }
        #region dbCropyear Binding Methods
        public void dbCropYear_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            try
            {
                if (e.PropertyName == "YieldGoal") { }
                else if (e.PropertyName == "Tillage" || e.PropertyName == "soilTestDate" || e.PropertyName == "IsIrrigated" || e.PropertyName == "Notes")
                {
                }
            }
            catch (Exception ex)
            {
                SnapPlus.Logging.Syslog.Log.WriteEntry(ex.Message, "dbCropYear_PropertyChanged", SnapPlus.Logging.Syslog.Log.Error);
            }
        }
        #endregion


        #region dbResultsR2 Binding Methods
        /// <summary>
        /// Stored without any PropertyChanged subscription, so changes inside the R2 results do not
        /// refresh this control through a handler.
        /// </summary>
        public SnapPlus.DejaDAL.ModelResultsR2 dbResultsR2
        {
            get { return m_dbResultsR2; }
            set
            {
                m_dbResultsR2 = value;
            }
        }

        #endregion


        #region dbResultsNM Binding Methods
        /// <summary>
        /// Per row NM dbResults object
        /// </summary>
        public SnapPlus.DejaDAL.ModelResultsNM dbResultsNM
        {
            get { return m_dbResultsNM; }
            set
            {
                // Unhooks the old results object before replacing it; the new one must be
                // non-null, because it is subscribed to without a check.
                if (m_dbResultsNM != null) m_dbResultsNM.PropertyChanged -= dbResultsNM_PropertyChanged;
                m_dbResultsNM = value;
                m_dbResultsNM.PropertyChanged += dbResultsNM_PropertyChanged;
            }
        }

        #region new rec calcs
        /// <summary>
        /// Total recommendation is the model value plus the crop year's special adjustment; for
        /// example, RecN 120 and SpecialN -20 give 100. Both dbResultsNM and dbCropYear must be
        /// assigned.
        /// </summary>
        public double dbResultsNM_TotalRec_N
        {
            get
            {
                return dbResultsNM.RecN + dbCropYear.SpecialN;
            }
        }
        /// <summary>
        /// Same sum for P2O5: for example, RecP2O5 40 and SpecialP2O5 10 give 50.
        /// </summary>
        public double dbResultsNM_TotalRec_P2O5
        {
            get
            {
                return dbResultsNM.RecP2O5 + dbCropYear.SpecialP2O5;
            }
        }
        /// <summary>
        /// Same sum for K2O, using the crop year's SpecialK2O.
        /// </summary>
        public double dbResultsNM_TotalRec_K2O
        {
            get
            {
                return dbResultsNM.RecK2O + dbCropYear.SpecialK2O;
            }
        }

        #endregion



        /// <summary>
        /// handler to change the NPK labels when bound model is updated
        /// </summary>
        public void dbResultsNM_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            // Dispatches on the changed property name; the else-if chain stops at the first match,
            // so each notification refreshes at most one label.
            try
            {
                #region Recommendation Labels
                // The CropYears Special* names are accepted alongside the model Rec names, so a
                // Rec label is refreshed when either part of its sum is reported as changed. From
                // 2013 on, the prior manure P2O5 and K2O credit names match no branch, so those
                // two labels are not refreshed here.
                if (e.PropertyName == nameof(SnapPlus.DejaDAL.ModelResultsNM.RecN) || e.PropertyName == nameof(SnapPlus.DejaDAL.CropYears.SpecialN))
                    updateNPKLabelRec(labelRecN, dbResultsNM_TotalRec_N);
                else if (e.PropertyName == nameof(SnapPlus.DejaDAL.ModelResultsNM.RecP2O5) || e.PropertyName == nameof(SnapPlus.DejaDAL.CropYears.SpecialP2O5))
                    updateNPKLabelRec(labelRecP2O5, dbResultsNM_TotalRec_P2O5);
                else if (e.PropertyName == nameof(SnapPlus.DejaDAL.ModelResultsNM.RecK2O) || e.PropertyName == nameof(SnapPlus.DejaDAL.CropYears.SpecialK2O))
                    updateNPKLabelRec(labelRecK2O, dbResultsNM_TotalRec_K2O);
                #endregion

                #region NPK labels
                else if (e.PropertyName == nameof(SnapPlus.DejaDAL.ModelResultsNM.PriorCarryoverP2O5))
                    updateNPKLabel(labelPriorP2O5, nameof(SnapPlus.DejaDAL.ModelResultsNM.PriorCarryoverP2O5));
                else if (e.PropertyName == nameof(SnapPlus.DejaDAL.ModelResultsNM.PriorCarryoverK2O))
                    updateNPKLabel(labelPriorK2O, nameof(SnapPlus.DejaDAL.ModelResultsNM.PriorCarryoverK2O));
                else if (e.PropertyName == nameof(SnapPlus.DejaDAL.ModelResultsNM.TotalNeedsN))
                    updateNPKLabel(labelAdjRecN, nameof(SnapPlus.DejaDAL.ModelResultsNM.TotalNeedsN));
                else if (e.PropertyName == nameof(SnapPlus.DejaDAL.ModelResultsNM.TotalNeedsP2O5))
                    updateNPKLabel(labelAdjRecP2O5, nameof(SnapPlus.DejaDAL.ModelResultsNM.TotalNeedsP2O5));
                else if (e.PropertyName == nameof(SnapPlus.DejaDAL.ModelResultsNM.TotalNeedsK2O))
                    updateNPKLabel(labelAdjRecK2O, nameof(SnapPlus.DejaDAL.ModelResultsNM.TotalNeedsK2O));
                else if (e.PropertyName == nameof(SnapPlus.DejaDAL.ModelResultsNM.Prior1LegumeCreditN))
                    updateNPKLabel(labelLegumeCreditN, nameof(SnapPlus.DejaDAL.ModelResultsNM.Prior1LegumeCreditN));
                else if (e.PropertyName == nameof(SnapPlus.DejaDAL.ModelResultsNM.Prior1ManureCreditN))
                    updateNPKLabel(labelManureCreditN, nameof(SnapPlus.DejaDAL.ModelResultsNM.Prior1ManureCreditN));
                else if (e.PropertyName == nameof(SnapPlus.DejaDAL.ModelResultsNM.Prior1ManureCreditP2O5) && CropYear < 2013)
                    updateNPKLabel(labelManureCreditP2O5, nameof(SnapPlus.DejaDAL.ModelResultsNM.Prior1ManureCreditP2O5));
                else if (e.PropertyName == nameof(SnapPlus.DejaDAL.ModelResultsNM.Prior1ManureCreditK2O) && CropYear < 2013)
                    updateNPKLabel(labelManureCreditK2O, nameof(SnapPlus.DejaDAL.ModelResultsNM.Prior1ManureCreditK2O));
                else if (e.PropertyName == nameof(SnapPlus.DejaDAL.ModelResultsNM.PlanManureCreditN))
                    updateNPKLabel(labelManureN, nameof(SnapPlus.DejaDAL.ModelResultsNM.PlanManureCreditN));
                else if (e.PropertyName == nameof(SnapPlus.DejaDAL.ModelResultsNM.PlanManureCreditP2O5))
                    updateNPKLabel(labelManureP2O5, nameof(SnapPlus.DejaDAL.ModelResultsNM.PlanManureCreditP2O5));
                else if (e.PropertyName == nameof(SnapPlus.DejaDAL.ModelResultsNM.PlanManureCreditK2O))
                    updateNPKLabel(labelManureK2O, nameof(SnapPlus.DejaDAL.ModelResultsNM.PlanManureCreditK2O));
                else if (e.PropertyName == nameof(SnapPlus.DejaDAL.ModelResultsNM.PlanFertCreditN))
                    updateNPKLabel(labelFertilizerN, nameof(SnapPlus.DejaDAL.ModelResultsNM.PlanFertCreditN));
                else if (e.PropertyName == nameof(SnapPlus.DejaDAL.ModelResultsNM.PlanFertCreditP2O5))
                    updateNPKLabel(labelFertilizerP2O5, nameof(SnapPlus.DejaDAL.ModelResultsNM.PlanFertCreditP2O5));
                else if (e.PropertyName == nameof(SnapPlus.DejaDAL.ModelResultsNM.PlanFertCreditK2O))
                    updateNPKLabel(labelFertilizerK2O, nameof(SnapPlus.DejaDAL.ModelResultsNM.PlanFertCreditK2O));
                else if (e.PropertyName == nameof(SnapPlus.DejaDAL.ModelResultsNM.TotalCreditsN))
                    updateNPKLabel(labelTotalN, nameof(SnapPlus.DejaDAL.ModelResultsNM.TotalCreditsN));
                else if (e.PropertyName == nameof(SnapPlus.DejaDAL.ModelResultsNM.TotalCreditsP2O5))
                    updateNPKLabel(labelTotalP2O5, nameof(SnapPlus.DejaDAL.ModelResultsNM.TotalCreditsP2O5));
                else if (e.PropertyName == nameof(SnapPlus.DejaDAL.ModelResultsNM.TotalCreditsK2O))
                    updateNPKLabel(labelTotalK2O, nameof(SnapPlus.DejaDAL.ModelResultsNM.TotalCreditsK2O));
                else if (e.PropertyName == nameof(SnapPlus.DejaDAL.ModelResultsNM.NetRecN))
                    updateNPKLabel(labelOverUnderN, nameof(SnapPlus.DejaDAL.ModelResultsNM.NetRecN));
                else if (e.PropertyName == nameof(SnapPlus.DejaDAL.ModelResultsNM.NetRecP2O5))
                    updateNPKLabel(labelOverUnderP2O5, nameof(SnapPlus.DejaDAL.ModelResultsNM.NetRecP2O5));
                else if (e.PropertyName == nameof(SnapPlus.DejaDAL.ModelResultsNM.NetRecK2O))
                    updateNPKLabel(labelOverUnderK2O, nameof(SnapPlus.DejaDAL.ModelResultsNM.NetRecK2O));
                #endregion
            }
            catch (Exception error)
            {
                // Logs the message and stack trace and swallows the exception, so a failing label
                // update does not reach the code that raised PropertyChanged.
                SnapPlus.Logging.Syslog.Log.WriteEntry("Problem updating " + error.Message + error.StackTrace, SnapPlus.Logging.Syslog.Log.Error);
            }
        }

        /// <summary>
        /// Formats with the "n0" format, meaning group separators and no decimals; 1234.6 shows as
        /// 1,235 under an en-US culture. Runs on the UI thread when called from another thread.
        /// </summary>
        private void updateNPKRecLabel(Label labelNPK, double npkVar)
        {
            if (InvokeRequired)
            {
                MethodInvoker x = () => { labelNPK.Text = npkVar.ToString("n0"); };
                Invoke(x);
                return;
            }
            labelNPK.Text = npkVar.ToString("n0");
        }
        /// <summary>
        /// The first call for a label adds a Text binding to the named dbResultsNM property with
        /// the "nv0" format. Later calls only re-read the first existing binding, so they assume
        /// that binding is the one added here.
        /// </summary>
        private void updateNPKLabel(Label labelNPK, string propertyName)
        {
            if (InvokeRequired)
            {
                MethodInvoker x = () =>
                {
                    if (labelNPK.DataBindings.Count > 0)
                    {
                        labelNPK.DataBindings[0].ReadValue();
                    }
                    else
                    {
                        labelNPK.DataBindings.Add(BindingModel.Do.getBinding("Text", dbResultsNM, propertyName, "nv0"));
                    }
                };
                Invoke(x);
                return;
            }
            if (labelNPK.DataBindings.Count > 0)
            {
                labelNPK.DataBindings[0].ReadValue();
            }
            else
            {
                labelNPK.DataBindings.Add(BindingModel.Do.getBinding("Text", dbResultsNM, propertyName, "nv0"));
            }
        }
        /// <summary>
        /// Setting the first binding to ControlUpdateMode.Never stops the label from following its
        /// source; null labels and labels with no binding are skipped.
        /// </summary>
        private void suspendNPKLabel(Label labelNPK)
        {
            if (labelNPK != null && labelNPK.DataBindings.Count > 0)
                labelNPK.DataBindings[0].ControlUpdateMode = ControlUpdateMode.Never;
        }
        /// <summary>
        /// Pairs with resumeNPKLabels, which restores OnPropertyChanged; source changes made
        /// between the two calls do not reach the labels.
        /// </summary>
        private void suspendNPKLabels()
        {
            labelsNPK.ForEach(l => suspendNPKLabel(l));
        }
        /// <summary>
        /// Returns the first binding to OnPropertyChanged, so the label follows its source again;
        /// null labels and labels with no binding are skipped.
        /// </summary>
        private void resumeNPKLabel(Label labelNPK)
        {
            if (labelNPK != null && labelNPK.DataBindings.Count > 0)
                labelNPK.DataBindings[0].ControlUpdateMode = ControlUpdateMode.OnPropertyChanged;
        }
        private void resumeNPKLabels()
        {
            labelsNPK.ForEach(l => resumeNPKLabel(l));
        }
        /// <summary>
        /// Creates or re-reads the binding of each label in labelsNPK, using the property name
        /// mapped to that label in labelToPropertyName.
        /// </summary>
        private void updateNPKLabels()
        {
            labelsNPK.ForEach(l => updateNPKLabel(l, labelToPropertyName[l]));
        }
        #endregion


        #region dbResultsPI Binding Methods
        /// <summary>
        /// Unlike the NM and LR setters, this one accepts null: it subscribes only when the new
        /// value is non-null.
        /// </summary>
        public SnapPlus.DejaDAL.ModelResultsPI dbResultsPI
        {
            get { return m_dbResultsPI; }
            set
            {
                if (m_dbResultsPI != null) dbResultsPI.PropertyChanged -= dbResultsPI_PropertyChanged;
                m_dbResultsPI = value;
                if (m_dbResultsPI != null) m_dbResultsPI.PropertyChanged += dbResultsPI_PropertyChanged;
            }
        }

        /// <summary>
        /// handler to change the PI labels when bound model is updated
        /// </summary>
        public void dbResultsPI_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            // "All" (in any case) refreshes every label; the acute winter loss label only on a CAFO
            // farm.
            var upperCaseP = e.PropertyName.Equals("All", StringComparison.OrdinalIgnoreCase);
            // Other names are compared in lower case, so "Total", "TOTAL" and "total" all refresh
            // the total label. Because the ifs are independent, "All" can update up to four labels
            // in one call.
            var lowerCaseP = e.PropertyName.ToLower();
            if (upperCaseP || lowerCaseP.Equals("total"))
                updatePLabel(labelTotalPI, "Total");
            if (upperCaseP || lowerCaseP.Equals("soilparticulate"))
                updatePLabel(labelParticulatePI, "SoilParticulate");
            if (upperCaseP || lowerCaseP.Equals("soluble"))
                updatePLabel(labelSolublePI, "Soluble");
            // dbFarm is read only when the name matches, because && short-circuits. The binding
            // always uses the PascalCase property name, whatever the case of the incoming name.
            if ((upperCaseP || lowerCaseP.Equals("manurefrozen")) && dbFarm.IsCafo)
                updatePLabel(labelAcuteWinterLossPI, "ManureFrozen");

        }

        /// <summary>
        /// Same create-or-re-read pattern as updateNPKLabel, but bound to dbResultsPI.
        /// </summary>
        private void updatePLabel(Label labelP, string propertyName)
        {
            if (InvokeRequired)
            {
                MethodInvoker x = () =>
                {
                    if (labelP.DataBindings.Count > 0)
                    {
                        labelP.DataBindings[0].ReadValue();
                    }
                    else
                    {
                        labelP.DataBindings.Add(BindingModel.Do.getBinding("Text", dbResultsPI, propertyName, "nv0"));
                    }
                };
                Invoke(x);
                return;
            }
            if (labelP.DataBindings.Count > 0)
            {
                labelP.DataBindings[0].ReadValue();
            }
            else
            {
                labelP.DataBindings.Add(BindingModel.Do.getBinding("Text", dbResultsPI, propertyName, "nv0"));
            }
        }
        #endregion


        #region dbResultsLR Binding Methods
        public SnapPlus.DejaDAL.ModelResultsLR dbResultsLR
        {
            get { return m_dbResultsLR; }
            set
            {
                // The new value is subscribed through the property getter with no check, so
                // assigning null throws once the old handler has been removed.
                if (m_dbResultsLR != null) dbResultsLR.PropertyChanged -= new System.ComponentModel.PropertyChangedEventHandler(dbResultsLR_PropertyChanged);
                m_dbResultsLR = value;
                dbResultsLR.PropertyChanged += new System.ComponentModel.PropertyChangedEventHandler(dbResultsLR_PropertyChanged);
            }
        }
        /// <summary>
        /// handler to change the NPK labels when bound model is updated
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void dbResultsLR_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            try
            {
                // Only Status changes are handled; the lime text box shows the status string as it
                // is.
                if (e.PropertyName == nameof(SnapPlus.DejaDAL.ModelResultsLR.Status))
                {
                    // Tests InvokeRequired on the text box itself and marshals to the control's
                    // thread; the return skips the direct assignment after the invoked one.
                    if (textBoxLimeRec.InvokeRequired)
                    {
                        System.Windows.Forms.MethodInvoker x = delegate
                        {
                            textBoxLimeRec.Text = dbResultsLR.Status;
                        };
                        Invoke(x);
                        return;
                    }
                    textBoxLimeRec.Text = dbResultsLR.Status;
                }
            }
            catch (Exception ex)
            {
                // Logged and swallowed, like the NM handler, so the results object raising the
                // event does not see the failure.
                SnapPlus.Logging.Syslog.Log.WriteEntry(ex.Message, "dbResultsLR_PropertyChanged", SnapPlus.Logging.Syslog.Log.Error);
            }
        }
        #endregion


        #region dbResultsCompliance Binding Methods
        public SnapPlus.DejaDAL.ModelResultsCompliance dbResultsCompliance
        {
            get { return m_dbResultsCompliance; }
            set
            {
                // Both unsubscribing and subscribing are guarded, so null can be assigned to clear
                // the compliance results.
                if (m_dbResultsCompliance != null) m_dbResultsCompliance.PropertyChanged -= new System.ComponentModel.PropertyChangedEventHandler(dbResultsCompliance_PropertyChanged);
                m_dbResultsCompliance = value;
                if (m_dbResultsCompliance != null) m_dbResultsCompliance.PropertyChanged += new System.ComponentModel.PropertyChangedEventHandler(dbResultsCompliance_PropertyChanged);
            }
        }
        /// <summary>
        /// Compliance changes carry no label values. A change to the N or P2O5 excess level
        /// re-reads the planned manure and fertilizer labels for that nutrient, and a change in
        /// restriction problems re-reads both the N and the P2O5 pairs.
        /// </summary>
        private void dbResultsCompliance_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            if (e.PropertyName == nameof(SnapPlus.DejaDAL.ModelResultsCompliance.ExcessLevelN))
            {
                // Each update is followed by forceTextLabelChange, so anything reacting to the
                // label's text runs again even when the number has not changed.
                updateNPKLabel(labelManureN, nameof(SnapPlus.DejaDAL.ModelResultsNM.PlanManureCreditN));
                forceTextLabelChange(labelManureN);
                updateNPKLabel(labelFertilizerN, nameof(SnapPlus.DejaDAL.ModelResultsNM.PlanFertCreditN));
                forceTextLabelChange(labelFertilizerN);
            }
            else if (e.PropertyName == nameof(SnapPlus.DejaDAL.ModelResultsCompliance.ExcessLevelP2O5))
            {
                updateNPKLabel(labelManureP2O5, nameof(SnapPlus.DejaDAL.ModelResultsNM.PlanManureCreditP2O5));
                forceTextLabelChange(labelManureP2O5);
                updateNPKLabel(labelFertilizerP2O5, nameof(SnapPlus.DejaDAL.ModelResultsNM.PlanFertCreditP2O5));
                forceTextLabelChange(labelFertilizerP2O5);
            }
            else if (e.PropertyName == nameof(SnapPlus.DejaDAL.ModelResultsCompliance.HasRestrictionAppProblems))
            {
                // Restriction problems touch both nutrients, so all four planned manure and
                // fertilizer labels for N and P2O5 are re-read and forced.
                updateNPKLabel(labelManureN, nameof(SnapPlus.DejaDAL.ModelResultsNM.PlanManureCreditN));
                forceTextLabelChange(labelManureN);
                updateNPKLabel(labelFertilizerN, nameof(SnapPlus.DejaDAL.ModelResultsNM.PlanFertCreditN));
                forceTextLabelChange(labelFertilizerN);
                updateNPKLabel(labelManureP2O5, nameof(SnapPlus.DejaDAL.ModelResultsNM.PlanManureCreditP2O5));
                forceTextLabelChange(labelManureP2O5);
                updateNPKLabel(labelFertilizerP2O5, nameof(SnapPlus.DejaDAL.ModelResultsNM.PlanFertCreditP2O5));
                forceTextLabelChange(labelFertilizerP2O5);
            }
        }
        #endregion
    }
}

/*
 * Edits the legume credit for one crop year: stand density and regrowth are stored on the prior
 * year's crop record, and the additional N credit on the current year's. Load copies the stored
 * values into inputs and into the last* snapshots, then init sets up the controls. Every control
 * change runs calcLegumeCredits, which reads the controls into outputs and, when isDirty, writes
 * them back, runs the NutBal and Compliance models, saves, and refreshes the displayed credit.
 * Accept invalidates the field's models when outputs differ from the loaded inputs. Closing the
 * form also runs the Accept handler.
 */
#region using

using System;
using System.Windows.Forms;

using SnapPlus.Abstract;

using static SnapPlus.DataAccess;

using SnapPlus.DejaDAL;

using static SnapPlus.GetData;

using static SnapPlus.GetLookup;
using SnapPlus.Models;

using SnapPlus.UI.ControlLibrary;

using static SnapPlus.Models.ErosionModel;

using SnapPlus.Utility;
using static SnapPlus.Utility.Parsers;

using static SnapPlusV2.Tabs.FieldsTab;
using SnapPlusV2.Events;

using static SnapPlus.Abstract.AbstractSnapPlus;

#endregion

namespace SnapPlusV2.Dialogs
{
    public partial class DialogLegumeCredit : Form
    {
        // DAL data
        private CropYears dbCropYear;
        /// <summary>
        /// Record for the prior crop year, found by year minus one. It supplies the prior crop name
        /// and holds the density and regrowth codes this dialog edits.
        /// </summary>
        private CropYears lastCropYear;
        private ModelResultsNM dbResultsNM;
        private Fields theField;
        /// <summary>
        /// Values most recently written back by calcLegumeCredits, or the values loaded at start.
        /// isDirty compares outputs against these.
        /// </summary>
        private int lastAdditionalLegCredits;
        private int lastLegumeCreditDensity;
        private int lastLegumeCreditRegrowth;
        private const string className = "DialogLegumeCredit ";
        /// <summary>
        /// True when any of the three outputs differs from its snapshot. Example: with the snapshot
        /// at density 1 and the Poor button checked, outputs density is 2, so isDirty is true.
        /// </summary>
        private bool isDirty { get { return !(lastAdditionalLegCredits == outputs.AdditionalLegCredit && lastLegumeCreditDensity == outputs.LegumeCreditDensity) || !(lastLegumeCreditRegrowth == outputs.LegumeCreditRegrowth); } }
        /// <summary>
        /// inputs holds the values as loaded, and Accept compares outputs against them. outputs
        /// holds what the controls currently show.
        /// </summary>
        private LegumeCreditInputs inputs = new LegumeCreditInputs();
        public LegumeCreditOutputs outputs = new LegumeCreditOutputs();
        bool isLegumeCoverCrop = false;

        public DialogLegumeCredit(CropYears cropYear, ModelResultsNM resultsNM)
        {
            InitializeComponent();

            // assign DAL data
            dbCropYear = cropYear;
            lastCropYear = SnapPlus.GetData.Data.getCropYear(dbCropYear.farmID, dbCropYear.fieldID, dbCropYear.CropYear - 1);
            dbResultsNM = resultsNM;
            theField = SnapPlus.GetData.Data.getFieldByID(dbCropYear.farmID, dbCropYear.fieldID);
        }

        #region Events reaction

        /// <summary>
        /// On Load
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void DialogLegumeCredit_Load(object sender, EventArgs e)
        {
            // turn inputs into lcl variables
            inputs.CropName = dbCropYear.CropName;
            inputs.CropYear = dbCropYear.CropYear;
            inputs.LegumeCreditDensity = lastCropYear.LegumeCreditDensity;
            inputs.LegumeCreditRegrowth = lastCropYear.LegumeCreditRegrowth;
            inputs.AddtionalLegCredit = (int)dbCropYear.AdditionalNCredit;

            // init controls
            lastLegumeCreditDensity = inputs.LegumeCreditDensity;
            lastLegumeCreditRegrowth = inputs.LegumeCreditRegrowth;
            lastAdditionalLegCredits = inputs.AddtionalLegCredit;
            inputs.LastCrop = lastCropYear.CropName;
            inputs.LegumeCreditCrop = SnapPlus.GetLookup.Data.getLegumeCreditCrop(lastCropYear.CropName, lastCropYear.CropYear, LegumeType.All, SeedingYearType.BothSeedingAndEstablished);
            string cc = SnapPlus.GetLookup.Data.getLegumeCoverCrop(lastCropYear.CropName);

            // The prior crop counts as a legume cover crop when the lookup returns neither "None"
            // nor a blank string.
            isLegumeCoverCrop = !cc.Equals("None") && !String.IsNullOrWhiteSpace(cc);
            // Each ", " becomes a line break plus a tab, so each label's text wraps onto a second
            // line.
            labelCreditRange.Text = labelCreditRange.Text.Replace(", ", ",\r\n\t");
            labelCreditRangeNo.Text = labelCreditRangeNo.Text.Replace(", ", ",\r\n\t");
            // Both range labels are moved into the density group box, where they take the place of
            // the density buttons that init hides for cover crops.
            labelCreditRangeNo.Parent = groupBoxStandDensity;
            labelCreditRangeNo.Left = 20;
            labelCreditRangeNo.Top = 20;
            labelCreditRangeNo.Height = 32;

            labelCreditRange.Parent = groupBoxStandDensity;
            labelCreditRange.Left = 20;
            labelCreditRange.Top = 65;
            labelCreditRange.Height = 32;
            init();
        }

       /// <summary>
       /// Fills the controls from inputs and is called from Load and from Cancel. Setting the radio
       /// buttons and the text box raises their change handlers, so calcLegumeCredits runs during
       /// init.
       /// </summary>
       private void init()
        {
            // init. controls
            labelYear.Text = inputs.CropYear.ToString();
            labelCrop.Text = inputs.CropName;
            labelPriorCrop.Text = inputs.LastCrop;
            // A Prior1LegumeCreditN of -9999 is shown as "NA". Any other value is shown with
            // thousands separators and no decimals.
            if (dbResultsNM.Prior1LegumeCreditN.Equals(-9999)) labelLegumeCreditN.Text = "NA"; else labelLegumeCreditN.Text = dbResultsNM.Prior1LegumeCreditN.ToString("n0");
            int lclMin = 0, lclMax = 0;
            bool setControls;
            // if leg cover crop, modify text
            if (isLegumeCoverCrop)
            {
                // The height question's threshold changes from 8 to 6 inches for cover crops. The
                // two green-credit ranges are appended to the labels, and their min/max outputs
                // are not used here.
                groupBoxStandHeight.Text = groupBoxStandHeight.Text.Replace(" 8 ", " 6 ");
                groupBoxStandDensity.Text = "Prior crop";
                string s = SnapPlus.GetLookup.Data.getGreenCreditRange(inputs.LegumeCreditCrop, (int)SnapPlus.Management.Enums.LeguminousGreenCredit.GreaterThan6, out lclMin, out lclMax);
                labelCreditRange.Text += s;
                s = SnapPlus.GetLookup.Data.getGreenCreditRange(inputs.LegumeCreditCrop, (int)SnapPlus.Management.Enums.LeguminousGreenCredit.LessOrEqualTo6, out lclMin, out lclMax);
                labelCreditRangeNo.Text += s;
                rbStandDensityGood.Visible = false;
                rbStandDensityFair.Visible = false;
                rbStandDensityPoor.Visible = false;
            }
            labelCreditRange.Visible = isLegumeCoverCrop;
            labelCreditRangeNo.Visible = isLegumeCoverCrop;

            // setControls ends up true for a cover crop, or for a prior crop that is not a
            // leguminous field crop. In both cases the two groups stay enabled.
            if (!(setControls = isLegumeCoverCrop))
            {
                if (!(setControls = !SnapPlus.GetLookup.Data.IsLeguminousFieldCrop(inputs.LastCrop, inputs.CropYear)))
                {
                    // A leguminous field crop (one credit whatever the stand, as soybean) has no
                    // stand to choose: density and regrowth are forced to 1 and the groups are disabled.
                    // Setting outputs too keeps isDirty from reporting a change on the first
                    // calculation.
                    inputs.LegumeCreditDensity = 1;
                    inputs.LegumeCreditRegrowth = 1;
                    outputs.LegumeCreditDensity = 1;
                    outputs.LegumeCreditRegrowth = 1;
                }
            }
            groupBoxStandDensity.Enabled = setControls;
            groupBoxStandHeight.Enabled = setControls;
            if (setControls)
            {
                // init. controls
                if (inputs.LegumeCreditDensity.Equals(1)) rbStandDensityFair.Checked = true; else if (inputs.LegumeCreditDensity.Equals(2)) rbStandDensityPoor.Checked = true; else if (inputs.LegumeCreditDensity.Equals(0)) rbStandDensityGood.Checked = true;
                if (inputs.LegumeCreditRegrowth.Equals(0)) rbStandHeightYes.Checked = true; else rbStandHeightNo.Checked = true;
            }
            textBoxAddLegCredit.Text = inputs.AddtionalLegCredit.ToString();
        }

        private void DialogLegumeCredit_HelpButtonClicked(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Topic identifier passed to the help system.
            string helpTopic = "608";

            HelpTopics.SnapPlusHelp(this, helpTopic);
        }

        private void DialogLegumeCredit_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Closing the form by any route runs the Accept handler, including its calculation and
            // model invalidation.
            buttonAccept_Click(sender, e);
        }
        #endregion

        #region Other methods
        /// <summary>
        /// defaultText is what the box is reset to when its trimmed text is not an integer.
        /// Example: "12a" yields an additional credit of 0, and the box shows defaultText.
        /// </summary>
        private void calcLegumeCredits(string defaultText)
        {
            int l = 0;

            string ac = textBoxAddLegCredit.Text;

            SnapPlus.Utility.Parsers.Data.TrimIt(ref ac);
            if (!Int32.TryParse(ac, out l))
            {
                l = 0;
                textBoxAddLegCredit.Text = defaultText;
            }
            outputs.AdditionalLegCredit = l;

            // If no density button is checked, outputs density keeps its previous value.
            if (rbStandDensityGood.Checked) outputs.LegumeCreditDensity = 0; else if (rbStandDensityFair.Checked) outputs.LegumeCreditDensity = 1; else if (rbStandDensityPoor.Checked) outputs.LegumeCreditDensity = 2;
            outputs.LegumeCreditRegrowth = rbStandHeightYes.Checked ? 0 : 1;
            int lclMin = 0, lclMax = 0;
            if (isLegumeCoverCrop)
            {
                // For cover crops the regrowth code selects the green-credit category, and that
                // range's minimum is kept in lclMin. The returned text is unused.
                string s = SnapPlus.GetLookup.Data.getGreenCreditRange(inputs.LegumeCreditCrop, outputs.LegumeCreditRegrowth, out lclMin, out lclMax);
            }
            // Nothing is written and no model runs unless a value changed since the last write.
            if (!isDirty) return;
            // Only a positive minimum overwrites the prior-year legume credit, and it does so
            // before the models run.
            if (lclMin > 0) dbResultsNM.Prior1LegumeCreditN = lclMin;
            dbCropYear.AdditionalNCredit = outputs.AdditionalLegCredit;
            lastCropYear.LegumeCreditDensity = outputs.LegumeCreditDensity;
            lastCropYear.LegumeCreditRegrowth = outputs.LegumeCreditRegrowth;

            // Runs both models and saves when they succeed. The result is not checked, so the
            // label and snapshots below update even if a model failed.
            updateModelData(true);

            labelLegumeCreditN.Text = dbResultsNM.Prior1LegumeCreditN.ToString("n0");
            lastAdditionalLegCredits = outputs.AdditionalLegCredit;
            lastLegumeCreditDensity = outputs.LegumeCreditDensity;
            lastLegumeCreditRegrowth = outputs.LegumeCreditRegrowth;
        }
        public event EventHandler<ReportProgressEventArgs> ReportProgress;
        /// <summary>
        /// The handler is copied to a local before the null check, so a subscriber removed in
        /// between cannot cause a null call.
        /// </summary>
        public void OnReportProgress(ReportProgressEventArgs e)
        {
            EventHandler<ReportProgressEventArgs> handler = ReportProgress;
            if (handler != null)
                handler(this, e);
        }
        #endregion

        #region Button clicks

        private void buttonAccept_Click(object sender, EventArgs e)
        {
            calcLegumeCredits("0");



            DialogResult = DialogResult.OK;

            // Invalidation is based on the originally loaded inputs rather than the snapshots, so
            // several Apply clicks followed by Accept still mark the models stale.
            if (inputs.AddtionalLegCredit != outputs.AdditionalLegCredit
                || inputs.LegumeCreditDensity != outputs.LegumeCreditDensity
                || inputs.LegumeCreditRegrowth != outputs.LegumeCreditRegrowth)
            {
                SnapPlusV2.Tabs.FieldsTab.Data.InvalidateNutBalModel(theField);
                SnapPlusV2.Tabs.FieldsTab.Data.InvalidateComplianceModel(theField);
            }
        }

        private void buttonCalc_Click(object sender, EventArgs e)
        {
            calcLegumeCredits("0"); 
        }

        private void buttonCancel_Click(object sender, EventArgs e)
        {
            init();
            // -1 is never a valid code or credit here, so isDirty is forced true. The values init
            // restored are then written back, and the models rerun.
            lastAdditionalLegCredits = -1;
            lastLegumeCreditDensity = -1;
            lastLegumeCreditRegrowth = -1;
            calcLegumeCredits("0");
            DialogResult = DialogResult.Cancel;
        }

        #endregion

        #region Control Changes
        private void rbStandDensity_CheckedChanged(object sender, EventArgs e)
        {
            calcLegumeCredits("0");
        }

        /// <summary>
        /// Values outside 0 to 9999, or non-numeric text, show a message and clear the box.
        /// e.Cancel is not set, so focus still moves on. Clearing the text raises TextChanged,
        /// which records an additional credit of 0.
        /// </summary>
        private void textBoxAddLegCredit_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            int val;
            if (Int32.TryParse(textBoxAddLegCredit.Text, out val))
            {
                if (val < 0 || val > 9999)
                {
                    MessageBox.Show("You must enter a number between 0 and 9999");
                    textBoxAddLegCredit.Text = "";
                }
                calcLegumeCredits("0");
            }
            else
            {
                MessageBox.Show("You must enter a number between 0 and 9999");
                textBoxAddLegCredit.Text = "";
            }
        }
        private void textBoxAddLegCredit_Leave(object sender, EventArgs e)
        {
            int val = 0;
            // Text that is not an integer is replaced with "0" before recalculating.
            if (!Int32.TryParse(textBoxAddLegCredit.Text, out val))
            {
                val = 0;
                textBoxAddLegCredit.Text = "0";
            }
            calcLegumeCredits("0");
        }

        private void textBoxAddLegCredit_TextChanged(object sender, EventArgs e)
        {
            // An empty default means a failed parse while typing blanks the box instead of
            // inserting "0".
            calcLegumeCredits("");
        }
        #endregion

        #region Model Refresh
        /// <summary>
        /// Always returns true, so updateModels always takes the model-running branch.
        /// </summary>
        private bool checkInputs()
        {

            return true;
        }
        /// <summary>
        /// Runs NutBal (progress 25) and then Compliance (progress 50), both with a forced update
        /// and the farm and field re-read by ID. A failure in either is logged and makes the result
        /// false, but Compliance still runs after a NutBal failure. "Done" is always reported last.
        /// </summary>
        private bool updateModels()
        {
            bool rtn = true;
            string errMsg = "";
            //Check Inputs
            if (rtn = checkInputs())
            {

                Cursor.Current = Cursors.WaitCursor;

                // NB: When this finishes, "Done" is sent to the message box which closes it
                RunModels rm = new RunModels(SnapPlusSettings.SoilLossOnlyMode);

                rm.ForceUpdate = SnapPlus.Models.ModelUpdateType.Force;

                //NutBal model 25
                try
                {
                    OnReportProgress(new ReportProgressEventArgs("NutBal model running...", 25));
                    rm.RunNutBalModel(SnapPlus.GetData.Data.getFarmByID(dbCropYear.farmID), SnapPlus.GetData.Data.getFieldByID(dbCropYear.farmID, dbCropYear.fieldID)); 
                }
                catch (Exception ex)
                {
                    rtn = false;
                    errMsg = "Problem running NutBal model: ";
                    OnReportProgress(new ReportProgressEventArgs("NutBal model failed", -1));
                    SnapPlus.Logging.Syslog.Log.WriteEntry(errMsg + ex.Message + ex.StackTrace, SnapPlus.Logging.Syslog.Log.Error);
                }

                //Compliance model 50
                try
                {
                    OnReportProgress(new ReportProgressEventArgs("Compliance model running...", 50));
                    rm.RunComplianceModel(SnapPlus.GetData.Data.getFarmByID(dbCropYear.farmID), SnapPlus.GetData.Data.getFieldByID(dbCropYear.farmID, dbCropYear.fieldID));
                }
                catch (Exception ex)
                {
                    rtn = false;
                    OnReportProgress(new ReportProgressEventArgs("Compliance model failed", -1));
                    errMsg = "Problem running Compliance model: ";
                    SnapPlus.Logging.Syslog.Log.WriteEntry(errMsg + ex.Message + ex.StackTrace, SnapPlus.Logging.Syslog.Log.Error);
                }

                // Done
                Cursor.Current = Cursors.Default;
            }
            else
            {
                // Nutbal and Compliance models
                errMsg = "Problem running NutBal and Complianace models: checkInputs - failure";
                SnapPlus.Logging.Syslog.Log.WriteEntry(errMsg, SnapPlus.Logging.Syslog.Log.Error);
            }

            OnReportProgress(new ReportProgressEventArgs("Done", -1));
            return rtn;

        }

        /// <summary>
        /// Saves to the database only when both models succeeded and returns false otherwise.
        /// displayResults does not change the outcome.
        /// </summary>
        private bool updateModelData(bool displayResults)
        {
            if (!updateModels())
            {
                return false;
            }
            SnapPlus.DataAccess.Data.Save(false);             //Save changes to the DB
            if (displayResults)
            {
                return true;
            }
            else return true;
        }
        #endregion

    }
}

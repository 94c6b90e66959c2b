/*
 * Event handlers for one crop-year row. Clicks on its labels and text boxes open modal dialogs for
 * lime, MRTN, notes, nutrient recommendation details, legume credit and the nutrient planner. The
 * results are copied onto the row's cached records such as dbCropYear, dbResultsNM and dbField,
 * then saved, and OnCropRotationYearChanged is raised with flags naming what changed. Handlers for
 * events from the dialogs, the crops tab and the fields tab reload model data or invalidate models
 * for this row's field. The label TextChanged handlers recolor nutrient labels: recommendation
 * labels turn light cyan and bold when a special adjustment is set, and manure and fertilizer
 * labels take a level that UpdateControl maps to the colors of a ComplianceHighlight. Label writes
 * that may come from another thread go through Invoke, and while clearingText is set the label
 * handlers return without work.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Drawing;

using SnapPlus.Utility;
using static SnapPlus.GetData;
using static SnapPlus.Logging.Syslog;
using SnapPlus.Abstract;

using SnapPlusV2.Tabs;
using SnapPlusV2.Dialogs;
using SnapPlusV2.Events;

namespace SnapPlusV2.Components
{
    public partial class CropRotationYear : UserControl
    {
        ////-------------------- View  ---------------------

        private void textBoxLimeRec_Click(Object sender, EventArgs e)
        {
           
            // The dialog is built for this row's crop year and the field currently selected on the
            // fields tab, and it is disposed after the modal call returns because ShowDialog does
            // not dispose the form on close.
            DialogLimeRecommendation f = new DialogLimeRecommendation();
            SnapPlus.DejaDAL.Fields currentField = FieldsTab.Data.CurrentField;
            f.Init(CropYear, currentField);
            f.ShowDialog(this);
            f.Dispose();
            
        }
      
        private void LabelMRTN_Click( Object sender, EventArgs e )
        {
            // The cached crop year is reloaded first, so the price defaults and the dialog below
            // work from the stored row.
            RefreshDbCropYear();
            SnapPlus.DejaDAL.NutrientCosts costs = SnapPlus.GetData.Data.getNutrientCosts(myFarmID, CropYear);
            if (!costs.ID.Equals(Guid.Empty))
            {
                // This is a case-sensitive substring test, so only crops whose name contains "Corn
                // grain" get default prices.
                if (!(dbCropYear.CropName.IndexOf("Corn grain") < 0))
                {
                    // Only a zero or negative price is replaced with the farm's cost, so a price
                    // already entered is kept; for example a CropPrice of 0 takes costs.CornGrain
                    // while 4.5 stays.
                    if (dbCropYear.CropPrice <= 0) dbCropYear.CropPrice = costs.CornGrain;
                    if (dbCropYear.PriceN <= 0) dbCropYear.PriceN = costs.N;
                }
            }
            DialogMrtnData f = new DialogMrtnData(dbCropYear, dbResultsNM);
            // The dialog can report a change before it closes, and
            // CropRotationYear_MrtnDataChanged then reloads model data and raises a NutRec change.
            // Its progress reports are passed on as this control's own.
            f.MrtnDataChanged += new EventHandler<MrtnDataChangedEventArgs>(this.CropRotationYear_MrtnDataChanged);
            f.ReportProgress += new EventHandler<ReportProgressEventArgs>(CropRotationYears_ReportProgress);
            DialogResult dr = f.ShowDialog(this);
            if (dr == DialogResult.OK)
            {
                // The save runs before the model check and the label refresh, so those steps see
                // the edited MRTN values; on Cancel nothing is saved here.
                SaveDbCropYear();
                checkUpdateModels();
                refreshLabels(CropYear);
            }
            f.Dispose();
        }

        

        /// <summary>
        /// Reloads this row's model data before raising the change event, so listeners read fresh
        /// results; any failure while building or raising the event is logged rather than thrown
        /// back into the dialog.
        /// </summary>
        public void CropRotationYear_MrtnDataChanged(object sender, MrtnDataChangedEventArgs e)
        {
            GetModelData();
            try
            {
                CropRotationYearChangedEventArgs args = new CropRotationYearChangedEventArgs(dbCropYear.fieldID, dbCropYear.CropYear);
                args.NutRec = true;
                OnCropRotationYearChanged(args);
            }
            catch (Exception ex)
            {
                Log.WriteEntry(ex.Message, "CropRotationYear_MrtnDataChanged", Log.Error);
            }

        }


        private void textBoxNotes_Click(Object sender, EventArgs e)
        {
            DialogEditNotes f = new DialogEditNotes();
            f.SetTitle("Crop Year " + dbCropYear.CropYear.ToString() + " Notes");
            f.SetHeader("Enter or edit crop year notes.");
            
            // The dialog edits RTF, so when no RTF is stored, or the stored text lacks the RTF
            // header, the plain Notes are converted to RTF first.
            if ( dbCropYear.NotesRtf == null || !dbCropYear.NotesRtf.StartsWith(@"{\rtf") ) dbCropYear.NotesRtf = SnapPlus.Utility.Controls.GetRtfFormatting(dbCropYear.Notes);
            f.SetNoteRtf( dbCropYear.NotesRtf );
            DialogResult dr = f.ShowDialog(this);
            if (dr == DialogResult.OK)
            {
                // Both forms are kept, RTF for the editor and plain text in Notes, and the notes
                // box is then refreshed from displayNotes.
                dbCropYear.NotesRtf = f.GetNote();
                dbCropYear.Notes = f.GetNotePlain();
                textBoxNotes.Text = displayNotes;
            }
            f.Dispose();
        }


        
        private void LabelRec_Click( Object sender, EventArgs e )
        {
            setCropYearEnter( sender, e );
            TNutRecDetailInputs inputs = new TNutRecDetailInputs();
            TNutRecDetailOutputs newOutputs = new TNutRecDetailOutputs();
            String crop1 = "";
            String crop2 = "";

            bool crop1Legume = false;
            bool crop2Legume = false;
            bool prevLegume = false;

            double prevLegumeCredit = 0;
            double crop1Credit = 0;
            double crop2Credit = 0;
            double crop1Rec = 0;
            double crop2Rec = 0;

            // One call fills the crop names, legume flags, prior-year legume credit and the
            // per-crop N credits and recommendations; the locals above are only starting values
            // for the out parameters.
            Data.getNutrientRecDetails(dbField, dbCropYear, dbResultsNM, out crop1, out crop2, out crop1Legume, out crop2Legume,
                                out prevLegume, out prevLegumeCredit, out crop1Credit,
                                out crop2Credit, out crop1Rec, out crop2Rec);

            inputs.Crop1 = crop1; 
            inputs.Crop2 = crop2; // If nothing was retrieved, this will be empty string for both outputs
            inputs.isDoubleCrop = crop1Legume; // Only set if there
            inputs.Crop1IsLegume = crop1Legume;
            inputs.Crop2IsLegume = crop2Legume;
            inputs.Crop1NCredit = crop1Credit;
            inputs.Crop2NCredit = crop2Credit;
            inputs.Crop1NRec = crop1Rec;
            inputs.Crop2NRec = crop2Rec;
            inputs.CropYear = dbCropYear;
            inputs.Field = dbField;
            // A second crop that is neither empty nor none makes this a double crop; this is the
            // value the dialog receives.
            inputs.isDoubleCrop = !inputs.Crop2.isEmptyOrNone();
            inputs.PriorCropLegumeCredit = prevLegumeCredit;
            inputs.ResultsNM = dbResultsNM;


            // newOutputs is filled by the dialog and read back only when it closes with OK.
            DialogNutRecDetails f = new DialogNutRecDetails(dbCropYear.farmID, inputs, newOutputs);
            f.STR_OTHER_EXPLAIN = "Other (explain):";
            f.STR_OTHER_EXPLAIN_MISSING = f.STR_OTHER_EXPLAIN+" <missing>";
            DialogResult dr = f.ShowDialog(this);
            if (dr == DialogResult.OK)
            {
                CropRotationYearChangedEventArgs args = new CropRotationYearChangedEventArgs(dbCropYear.fieldID, dbCropYear.CropYear);
                // Each nutrient is compared on its own. Only a changed adjustment is stored, has
                // its label recomputed and sets NutRec, so an OK with no changes raises no event.
                if (dbCropYear.SpecialN != newOutputs.NPKAdjustments.N)
                {
                    dbCropYear.SpecialN = newOutputs.NPKAdjustments.N;
                    labelRecN.Text = updateNPKLabelRec(labelRecN , dbResultsNM_TotalRec_N);
                    // The manure N handler is called directly so its highlight is recomputed even
                    // though its text did not change.
                    labelManureN_TextChanged(sender, e);
                    args.NutRec = true;
                }
                if (dbCropYear.SpecialP2O5 != newOutputs.NPKAdjustments.P2O5)
                {
                    dbCropYear.SpecialP2O5 = newOutputs.NPKAdjustments.P2O5;
                    updateNPKLabelRec(labelRecP2O5, dbResultsNM_TotalRec_P2O5);
                    labelManureP2O5_TextChanged(sender, e);
                    args.NutRec = true;
                }
                if (dbCropYear.SpecialK2O != newOutputs.NPKAdjustments.K2O)
                {
                    dbCropYear.SpecialK2O = newOutputs.NPKAdjustments.K2O;
                    updateNPKLabelRec(labelRecK2O, dbResultsNM_TotalRec_K2O);
                    args.NutRec = true;
                }
                // inputs.CropYear is dbCropYear, so these lines turn null or blank notes on the
                // row itself into empty strings; the Equals call below would throw on a null note.
                if (String.IsNullOrWhiteSpace(inputs.CropYear.SpecialNeedsNote)) inputs.CropYear.SpecialNeedsNote = "";
                if (String.IsNullOrWhiteSpace(inputs.CropYear.Notes)) inputs.CropYear.Notes = "";
                if (String.IsNullOrWhiteSpace(inputs.CropYear.NotesRtf)) inputs.CropYear.NotesRtf = "";
                if (String.IsNullOrWhiteSpace(inputs.CropYear.ExcessNotesN)) inputs.CropYear.ExcessNotesN = "";
                if (String.IsNullOrWhiteSpace(inputs.CropYear.ExcessNotesNRtf)) inputs.CropYear.ExcessNotesNRtf = "";

                // The adjustment note is taken from the dialog when it differs from the stored
                // one, or when any of N, P2O5 or K2O changed.
                if (!inputs.CropYear.SpecialNeedsNote.Equals(newOutputs.explainAdjustments) ) 
                {
                    dbCropYear.SpecialNeedsNote  = newOutputs.explainAdjustments;
                }
                if (args.NutRec) 
                {
                    dbCropYear.SpecialNeedsNote = newOutputs.explainAdjustments;
                }
                // With all three adjustments at zero the note is cleared whatever the dialog
                // returned; for example N 0, P2O5 0 and K2O 0 leave an empty note.
                if (dbCropYear.SpecialN.Equals(0) && dbCropYear.SpecialP2O5.Equals(0) && dbCropYear.SpecialK2O.Equals(0) ) 
                {
                    dbCropYear.SpecialNeedsNote = "";
                }
                // The save runs on every OK and comes before the change event, so handlers of the
                // event read the stored values.
                SnapPlus.DataAccess.Data.Save(false);
                if (args.NutRec) OnCropRotationYearChanged(args);
            } 
        }

            private void LabelLegumeCredit_Click(object sender, EventArgs e)
            {
            CropRotationYear_Enter(sender, e );
            LegumeCreditInputs inputs = new LegumeCreditInputs();
            LegumeCreditOutputs newOutputs = new LegumeCreditOutputs();
            inputs.FieldName = dbField.Name;
            inputs.CropName = dbCropYear.CropName;
            inputs.CropYear = dbCropYear.CropYear;
            // The prior year's crop row is used twice: its name and credit settings seed the
            // inputs, and its density and regrowth later receive the dialog's edits.
            SnapPlus.DejaDAL.CropYears lastCrop = Data.getCropYear(dbCropYear.farmID, dbCropYear.fieldID, dbCropYear.CropYear - 1);


            inputs.LastCrop = lastCrop.CropName;

            bool isLegume = SnapPlus.GetLookup.Data.isLegume(inputs.CropName, dbCropYear.CropYear, AbstractSnapPlus.LegumeType.All, AbstractSnapPlus.SeedingYearType.Seeding);
            inputs.AddtionalLegCredit = (int)dbCropYear.AdditionalNCredit;

            inputs.LegumeCreditRegrowth = lastCrop.LegumeCreditRegrowth;
            inputs.LegumeCreditDensity = lastCrop.LegumeCreditDensity;
            bool hasSecondYear = false;
            bool enableLegumeCredits = true;
            bool prevLegume = false;
            try
            {

                bool enableChangeLegumeCredit = false;
                string prevA2809 = SnapPlus.GetLookup.Data.getA2809Crop(inputs.LastCrop, dbCropYear.CropYear - 1, 3);
                hasSecondYear = !prevA2809.isEmptyOrNone() || SnapPlus.GetLookup.Data.isLegume(lastCrop.CropName, lastCrop.CropYear, AbstractSnapPlus.LegumeType.All, AbstractSnapPlus.SeedingYearType.Established);
                // enableLegumeCredits is true when hasLegumeCredits reports no credits for this
                // pair of years, and that leads to the not-available message below unless the
                // second-year case applies.
                enableLegumeCredits = !Data.hasLegumeCredits(lastCrop, dbCropYear, out prevA2809, out prevLegume);


                //Allow legume density edits for second year legume
                string currentCrop = SnapPlus.GetLookup.Data.getA2809Crop(inputs.CropName, dbCropYear.CropYear, 1);
                // A crop counts as corn or small grain when the looked-up name starts with corn,
                // or starts with wheat and contains grain; that Contains check is case-sensitive,
                // so only a lowercase "grain" matches.
                bool currentCropIsCornOrSmallGrain = currentCrop.StartsWith("corn", StringComparison.OrdinalIgnoreCase) ||
                    (currentCrop.StartsWith("wheat", StringComparison.OrdinalIgnoreCase) && currentCrop.Contains("grain"))
                    ;

                string prevCrop = SnapPlus.GetLookup.Data.getA2809Crop(inputs.LastCrop, dbCropYear.CropYear - 1, 1);
                bool prevCropIsCornOrSmallGrain = prevCrop.StartsWith("corn", StringComparison.OrdinalIgnoreCase) ||
                    (prevCrop.StartsWith("wheat", StringComparison.OrdinalIgnoreCase) && prevCrop.Contains("grain"));

                SnapPlus.DejaDAL.CropYears prevPrevCrop = Data.getCropYear(dbCropYear.farmID, dbCropYear.fieldID, dbCropYear.CropYear - 2);
                bool prevPrevIsLegume = SnapPlus.GetLookup.Data.isLegume(prevPrevCrop.CropName, dbCropYear.CropYear - 2, AbstractSnapPlus.LegumeType.All, AbstractSnapPlus.SeedingYearType.Seeding);

                // The second-year case needs a legume two years back and corn or wheat grain in
                // both the prior and the current year.
                enableChangeLegumeCredit = prevPrevIsLegume && currentCropIsCornOrSmallGrain && prevCropIsCornOrSmallGrain;

                // Both branches return before the dialog opens, so only rows outside these two
                // cases reach it.
                if (enableLegumeCredits && !enableChangeLegumeCredit )
                {
                    ShowLegumeMessage(inputs);
                    return;
                }
                else if (enableChangeLegumeCredit)
                {
                    String msg = "2nd year legume credits are not editable.\r\n\r\n";
                    msg += "2nd year credits are available for good and fair stands.\r\nThe stand density may be edited in the prior year.";
                    MessageBox.Show(this, msg);
                    return;
                }

            }
            catch (Exception ex)
            {
                // An exception in these lookups is logged and the dialog still opens.
                Log.WriteEntry(ex.Message, "CropRotationYears::LabelLegumeCredit_Click()", Log.Error);


            }

                
                // The dialog works on the cached crop year and NM results, and its outputs are
                // read back only after OK.
                DialogLegumeCredit f = new DialogLegumeCredit( dbCropYear, dbResultsNM );
                f.ReportProgress += new EventHandler<ReportProgressEventArgs>(CropRotationYears_ReportProgress);
                DialogResult dr = f.ShowDialog(this);
                if (dr == DialogResult.OK)
                {
                    newOutputs = f.outputs;

                    // Only a change in the additional credit, stand density or regrowth writes
                    // anything back and raises an event; an OK with nothing changed does nothing.
                    if (
                        inputs.AddtionalLegCredit != newOutputs.AdditionalLegCredit ||
                        inputs.LegumeCreditDensity != newOutputs.LegumeCreditDensity ||
                        inputs.LegumeCreditRegrowth != newOutputs.LegumeCreditRegrowth)
                    {
                        //This flag is used in CropsTab ( CropRotaionYears_ReportProgress() )
                        f.ReportProgress += new EventHandler<ReportProgressEventArgs>(CropRotationYears_ReportProgress);
                        // The additional credit is stored on this year, while density and regrowth
                        // are stored on the prior year's row fetched above.
                        dbCropYear.AdditionalNCredit = (double)newOutputs.AdditionalLegCredit;
                        lastCrop.LegumeCreditDensity = newOutputs.LegumeCreditDensity;
                        lastCrop.LegumeCreditRegrowth = newOutputs.LegumeCreditRegrowth;
                        // save done in nut bal
                        CropRotationYearChangedEventArgs cyArgs = new CropRotationYearChangedEventArgs(dbCropYear.fieldID, dbCropYear.CropYear);
                        cyArgs.LegumeCredit = true;
                        // No save happens here, and the LegumeCredit flag tells listeners what
                        // kind of change this was.
                        OnCropRotationYearChanged(cyArgs);
                    }


                }
                f.Dispose();
            }
            private void ShowLegumeMessage(LegumeCreditInputs inputs)
            {
                String msg;
                msg = "1st year legume credits are not available for:\r\n\t" + inputs.CropName + "\r\n";
                // An empty or none prior crop gets its own wording instead of naming the preceding
                // crop.
                if (inputs.LastCrop.isEmptyOrNone())
                    msg += "when no prior year crop has been defined.";
                else
                    msg += "preceded by: \r\n\t" + inputs.LastCrop;
                MessageBox.Show(this, msg);
            }

      
      
       
        
        private void NutrientApplications_Click(Object sender, EventArgs e)
        { 
            setCropYearEnter( sender, e );
            NutrientPlannerInputs inputs = new NutrientPlannerInputs();
            // The crop year is reloaded before its record goes into the planner inputs, together
            // with the field, its plan, its restrictions and the NM results.
            RefreshDbCropYear();
            inputs.mainForm = mainForm;
            inputs.FarmID = myFarmID;
            inputs.CropYear = CropYear;
            inputs.Field = dbField;
            inputs.Plans = dbFieldPlan;
            inputs.Restrictions = dbRestrictions;
            inputs.ResultsNM = dbResultsNM;
            inputs.Cropping = dbCropYear;
            DialogNutrientPlanner f = new DialogNutrientPlanner(inputs);
            // The callback lets the planner move the main form's crop year while it is open.
            // Applying a plan calls CropRotationYears_NutrientPlannerApplied, which reloads and
            // invalidates results for this row.
            f.callbackCropYearChanged = new CropYearControlEnterCallbackType(OnNAPCropYear_Changed);
            f.NutrientPlannerApplied += new EventHandler<NutrientPlannerAppliedEventArgs>(CropRotationYears_NutrientPlannerApplied);
            f.ReportProgress += new EventHandler<ReportProgressEventArgs>(CropRotationYears_ReportProgress);
            // Pending changes are saved before the planner opens.
            SnapPlus.DataAccess.Data.Save(false);
            // The year is kept because the planner may switch fields, and the main form's year
            // then has to be chosen again.
            int currentCropYear = inputs.CropYear;
            f.ShowDialog(this);
            //Check if the current field was changed in the Nutrient Planner
            //Refresh the labels if required
            Guid currentFieldID = f.getCurrentField();
            // When the planner closes on another field, the main form is set to that field, using
            // the same year if the field has one.
            if (!currentFieldID.Equals(dbField.ID))
            {
                //Get CropYear
                Guid fieldID = currentFieldID;
                List<SnapPlus.DejaDAL.CropYears> cropYears = Data.getCropYears(Guid.Empty, fieldID);
                SnapPlus.DejaDAL.CropYears cropYear = cropYears.Find(c => c.CropYear.Equals(currentCropYear));
                if (cropYear == null && cropYears.Count > 0)
                {
                    // With no matching year the last row of the returned list is chosen; with no
                    // rows at all the year stays as it was.
                    cropYear = cropYears[cropYears.Count - 1];  //if CropPlan not contain cropYear then fetch last available cropyear from cropyear list
                    currentCropYear = cropYear.CropYear;
                }
                //Get FieldName
                Guid farmID = Guid.Empty;
                SnapPlus.DejaDAL.Fields field = Data.getFieldByID(farmID , fieldID);
                mainForm.SetCurrentFieldAndCropYearText(field.Name, currentCropYear);
            }
            f.Dispose();
            
        }

        /// <summary>
        /// Passes a field change on to the main form; nothing happens when no main form is set.
        /// </summary>
        private void OnNAPField_Changed(Guid fieldID)
        {
            if (mainForm != null)
            {
                mainForm.RefreshNAPField(fieldID);
            }
        }
        private void OnNAPCropYear_Changed(int year)
        {
            if (mainForm != null) mainForm.RefreshNAPCropYear(year);

        }

        public void CropRotationYears_NutrientPlannerApplied(object sender, NutrientPlannerAppliedEventArgs e)
        {
            GetModelData();

            CropRotationYearChangedEventArgs args = new CropRotationYearChangedEventArgs(dbCropYear.fieldID, dbCropYear.CropYear);
            args.NutrientApp = true;
            try
            {
                // Each cached record is read again by its own keys, so the flags set next land on
                // current rows.
                dbFieldPlan = Data.getFieldPlans(dbFieldPlan.farmID, dbFieldPlan.fieldID);
                // The mask is ORed in, so flags already set on the plan stay set.
                dbFieldPlan.InvalidModel |= e.invalidMask;
                dbResultsR2 = Data.getModelResultsR2(dbResultsR2.farmID, dbResultsR2.fieldID, dbResultsR2.cropYear);
                dbResultsPI = Data.getModelResultsPI(dbResultsPI.farmID, dbResultsPI.fieldID, dbResultsPI.cropYear);
                dbResultsNM = Data.getModelResultsNM(dbResultsNM.farmID, dbResultsNM.fieldID, dbResultsNM.cropYear);
                dbResultsCompliance = Data.getModelResultsCompliance(dbResultsCompliance.farmID, dbResultsCompliance.fieldID, dbResultsCompliance.cropYear);
                // Each result record is flagged from its own key of the mask (1, 2, 4 and 16);
                // because of |= a result already invalid is never reset here.
                dbResultsR2.InvalidModel |= SnapMath.isMaskKeySet(e.invalidMask, 1);
                dbResultsPI.InvalidModel |= SnapMath.isMaskKeySet(e.invalidMask, 2);
                dbResultsNM.InvalidModel |= SnapMath.isMaskKeySet(e.invalidMask, 4);
                dbResultsCompliance.InvalidModel |= SnapMath.isMaskKeySet(e.invalidMask, 16);
                SnapPlus.DataAccess.Data.Save(false);
            }
            catch (Exception ex)
            {
                Log.WriteEntry(ex.Message, className, Log.Error);
            }

            // Even when the reload fails and is logged, the event, the label refresh and the
            // results refresh still run.
            args.UpdateModelsResults = true;
            OnCropRotationYearChanged(args);
            refreshManureFertilizerLabels(true);
            RefreshModelResults();
            
        }

        public void CropRotationYears_ReportProgress(object sender, ReportProgressEventArgs e)
        {
            // Progress from the dialogs is raised again as this control's own event.
            OnReportProgress(e);

        }
        private void buttonGuidance_Click(object sender, EventArgs e)
        {
            // The handler is detached while the message is shown and attached again afterwards,
            // which leaves one subscription as before.
            this.buttonGuidance.Click -= new System.EventHandler(this.buttonGuidance_Click);

            // Each "Guidance: " tag is moved onto its own paragraph, and Trim drops the added
            // breaks when the message starts with the tag.
            string guidanceMessage = dbResultsCompliance.GuidanceMessage.Replace("Guidance: ", "\r\n\r\nGuidance: \r\n");
            MessageBox.Show(this,guidanceMessage.Trim());

            this.buttonGuidance.Click += new System.EventHandler(this.buttonGuidance_Click);
        }

        public void TextBoxLimeRec_TextChanged(Object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Adjusted values get a light cyan, bold label with a tooltip. Otherwise the background
        /// goes back to the active or inactive window color, the font returns to regular and the
        /// tooltip is cleared.
        /// </summary>
        private void highlightRecAdj ( bool hasAdjustments , Label label ){
            if (clearingText) return;

            // Both branches do the same work; Invoke runs it on the UI thread when this is called
            // from another thread.
            if ( this.InvokeRequired )
            {
                this.Invoke((MethodInvoker)delegate
                {
                    if (hasAdjustments) 
                    {
                        label.BackColor = Color.LightCyan;
                        // Font properties are read-only, so a new bold Font is built from the
                        // current one.
                        label.Font = new Font(label.Font, FontStyle.Bold);
                        toolTip1.SetToolTip(label, "Adjustment made to recs");
                    }
                    else
                    {
                        if (IsActive)
                        {
                            label.BackColor = Const.ACTIVE_WINDOW;
            }
                        else
                        {
                            label.BackColor = Const.INACTIVE_WINDOW;
            }  
                        label.Font = new Font(label.Font, FontStyle.Regular);
                        toolTip1.SetToolTip(label, "");
                    }
                });
            }
            else
            {
                if (hasAdjustments)
                {
                    label.BackColor = Color.LightCyan;
                    label.Font = new Font(label.Font, FontStyle.Bold);
                    toolTip1.SetToolTip(label, "Adjustment made to recs");
                }
                else
                {
                    if (IsActive) label.BackColor = Const.ACTIVE_WINDOW; else label.BackColor = Const.INACTIVE_WINDOW;
                    label.Font = new Font(label.Font, FontStyle.Regular);
                    toolTip1.SetToolTip(label, "");
                }
            }
        }
        private void labelRecN_TextChanged(Object sender, EventArgs e)
        {
            // Nothing happens while text is being cleared or before a crop year is loaded.
            if (clearingText) return;
            if (dbCropYear == null) return;
            // Any nonzero special N adjustment counts as an adjustment, negative values included.
            highlightRecAdj( !( dbCropYear.SpecialN == 0.0 ) , labelRecN ) ;
        }
        private void labelRecP2O5_TextChanged(Object sender, EventArgs e)
        {
            if (clearingText) return;
            if (dbCropYear == null) return;
            highlightRecAdj(!(dbCropYear.SpecialP2O5 == 0.0), labelRecP2O5);

        }
        private void labelRecK2O_TextChanged(Object sender, EventArgs e)
        {
            if (clearingText) return;
            if (dbCropYear == null) return;
            highlightRecAdj(!(dbCropYear.SpecialK2O == 0.0), labelRecK2O);
        }


        private void labelManureN_TextChanged(Object sender, EventArgs e)
        {
            if (clearingText) return;
            ComplianceHighlight fmt = getComplianceHighlight();
            // Bit 1 of HasRestrictionAppProblems is the flag read for the manure N label; the
            // fertilizer N, manure P2O5 and fertilizer P2O5 labels test bits 2, 4 and 8.
            bool hasProblem = (dbResultsCompliance.HasRestrictionAppProblems & 1) != 0;
            Label control = labelManureN;
            nutrientLabelTextChanged(control, hasProblem);

            // A manure N credit at or below -999999 shows ERR in place of the number.
            if (dbResultsNM.PlanManureCreditN <= -999999)  // each label can set max credit
                {
                // Setting Text raises TextChanged, so the handler is detached around the write to
                // keep it from running again on its own change.
                control.TextChanged -= new EventHandler(this.labelManureN_TextChanged);

                if (this.InvokeRequired)
                {
                    this.Invoke((MethodInvoker)delegate
                    {
                        control.Text = "ERR";
                    });
                }
                else
                {
                    control.Text = "ERR";
                }
                control.TextChanged += new EventHandler(this.labelManureN_TextChanged);
            }
        }
        private void labelManureP2O5_TextChanged(Object sender, EventArgs e)
        {
            if (clearingText) return;
            ComplianceHighlight fmt = getComplianceHighlight();
            bool hasProblem = (dbResultsCompliance.HasRestrictionAppProblems & 4) != 0;
            Label control = labelManureP2O5;
            nutrientLabelTextChanged(control, hasProblem);
        }
        private void labelFertilizerN_TextChanged(Object sender, EventArgs e)
        {
            if (clearingText) return;
            ComplianceHighlight fmt = getComplianceHighlight();
            bool hasProblem = (dbResultsCompliance.HasRestrictionAppProblems & 2) != 0;
            Label control = labelFertilizerN;

            nutrientLabelTextChanged(control, hasProblem);
        }
        private void labelFertilizerP2O5_TextChanged(Object sender, EventArgs e)
        {

            if (clearingText) return;
            ComplianceHighlight fmt = getComplianceHighlight();
            bool hasProblem = (dbResultsCompliance.HasRestrictionAppProblems & 8) != 0;
            Label control = labelFertilizerP2O5;

            nutrientLabelTextChanged(control, hasProblem);

            hasProblem = (dbResultsCompliance.HasRestrictionAppProblems & 22) != 0;
            control = labelFertilizerK2O;
            nutrientLabelTextChanged(control, hasProblem);
        }


        /// <summary>
        /// Picks an excess level for one of five nutrient labels from the NM plan credits and the
        /// compliance excess levels, then applies it through UpdateControl.
        /// </summary>
        private void nutrientLabelTextChanged(Label control, bool hasProblem)
        {

            if (clearingText) return;
            // Starting at -1 means a label not matched below ends at level 0 after clamping.
            int excessLevel = -1;

            if (control.Equals(labelManureN))
            {
                // When the compliance text says the field has no manure acres, a zero or negative
                // manure credit is raised to 1. That passes the planCredits > 0 test in
                // getHighlightLevel, so the label is highlighted.
                double manureN = dbResultsNM.PlanManureCreditN;
                //  If restriction problem on a container, force the highlight on manure
                if (dbResultsCompliance.RestrictionProblems.Contains("This field has no acres where manure may be spread"))  //Field has no acres for manure but tp planner added manure
                    if (manureN <= 0.0 ) manureN = 1.0;  // force highlight, even if no manure applied
                excessLevel = getHighlightLevel(manureN, dbResultsCompliance.ExcessLevelN, hasProblem);
            }
            else if (control.Equals(labelManureP2O5))
            {
                double manureP2O5 = dbResultsNM.PlanManureCreditP2O5;
                //  If restriction problem on a container, force the highlight on manure
                if (dbResultsCompliance.RestrictionProblems.Contains("This field has no acres where manure may be spread"))  //Field has no acres for manure but tp planner added manure
                    if (manureP2O5 <= 0.0) manureP2O5 = 1.0;  // force highlight, even if no manure applied
                excessLevel = getHighlightLevel(manureP2O5, dbResultsCompliance.ExcessLevelN  , hasProblem);
            }
            else if (control.Equals(labelFertilizerN))
            {
                excessLevel = getHighlightLevel(dbResultsNM.PlanFertCreditN, dbResultsCompliance.ExcessLevelN, hasProblem);
            }
            else if (control.Equals(labelFertilizerP2O5))
            {
                excessLevel = getHighlightLevel(dbResultsNM.PlanFertCreditP2O5, dbResultsCompliance.ExcessLevelP2O5, hasProblem);
            }
            else if (control.Equals(labelFertilizerK2O))
            {
                // K2O has no credit lookup and starts at level 1, and the clamp below keeps it at
                // 1.
                excessLevel = 1;
            }

            // Negative levels become 0, and any positive level without a problem becomes 1, so
            // levels above 1 appear only with a problem; for example excess 3 with no problem
            // gives 1, with a problem it stays 3.
            if (excessLevel < 0) excessLevel = 0;
            if (excessLevel > 0 && !hasProblem) excessLevel = 1;

            UpdateControl(control, excessLevel);
        }


        /**
         
         Some labels are updated in secondary threads which sets error and crashes
         
         * 
         * **/
        public void SetLabelText(Label control, string text)
        {
            try
            {

                // Invoke runs the write on the UI thread when called from another thread, and
                // Refresh repaints at once; any exception is logged with the label name and crop
                // year.
                if (this.InvokeRequired)
                {
                    this.Invoke((MethodInvoker)delegate
                    {
                        control.Text = text;
                        control.Refresh();
                    });
                }
                else
                {
                    control.Text = text;
                    control.Refresh();
                }

            }
            catch (Exception ex)
            {
                Log.WriteEntry(ex.Message, "CropRotationYear SetLabelText(" + control.Name + "): " + CropYear.ToString(), Log.Error);
            }
        }

        public void UpdateControl(Label control, int xx)
        {
            // The highlight scheme is chosen once per call. xx indexes its text color, background
            // and font style arrays, so it must be a valid index for all three.
            ComplianceHighlight fmt = getComplianceHighlight();
            try
            {
                // Any exception here, such as an index outside the arrays, is logged instead of
                // thrown.
                if (this.InvokeRequired)
                {
                    this.Invoke((MethodInvoker)delegate
                    {
                        control.ForeColor = fmt.TextColor[xx];
                        control.BackColor = fmt.BackgroundColor[xx];
                        control.Font = new Font(control.Font, fmt.TextStyle[xx]);
                        control.Refresh();
                    });
                }
                else
                {
                    control.ForeColor = fmt.TextColor[xx];
                    control.BackColor = fmt.BackgroundColor[xx];
                    control.Font = new Font(control.Font, fmt.TextStyle[xx]);
                    control.Refresh();

                }
            }
            catch (Exception ex)
            {
                Log.WriteEntry(ex.Message, "CropRotationYear UpdateControl(" + control.Name + "): " + CropYear.ToString(), Log.Error);
            }
        }
        private int getHighlightLevel(double planCredits,  int excessLevel, bool hasProblems)
        {
            // No credit means no highlight; otherwise the excess level is used, raised to at least
            // 2 when there is a problem. For example credit 12, excess 1 and a problem give 2,
            // while credit 0 gives 0 whatever the rest.
            return planCredits > 0 ?  Math.Max(excessLevel , hasProblems ? 2 : 0 ) : 0;
        }
        private ComplianceHighlight getComplianceHighlight()
        {
          
            ComplianceHighlight fmt = new ComplianceHighlight();
            // A non-blank N excess note takes precedence over the color-blind setting; when
            // neither applies the default scheme is used.
            if (dbCropYear != null && !string.IsNullOrWhiteSpace(dbCropYear.ExcessNotesN)) fmt = new ComplianceHighlight(Const.ACTIVE_CAPTION);
            else if (Properties.Settings.Default.ColorBlindRed) fmt = new ComplianceHighlight(Const.COLORBLIND_COMPLIANCE_ERROR);
            return fmt;
        }

        public void CropRotationYear_CropRotationYearChanged(object sender, CropRotationYearChangedEventArgs e)
        {
            // The nutrient balance model is updated only when checkInputs accepts the row's
            // inputs.
            if (checkInputs()) updateNutBalModel(); 
        }
        


        /// <summary>
        /// Handles CropsTab CropRotationChanged event
        /// Checks if Slope Length to Water , Filter Settings , Soil Symbol has changed
        /// If these values, changed invalidates the PI
        /// Otherwise do nothing
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void CropsTab_CropRotationChanged(object sender, CropRotationChangedEventArgs e)
        {
            try
            {
                // The field comes from the rotation info args when present, otherwise from the
                // year args; events for another field return at once.
                Guid changedFieldID = e.CropRotationInfoArgs != null ? e.CropRotationInfoArgs.FieldID : e.CropRotationYearArgs != null ? e.CropRotationYearArgs.FieldID : Guid.Empty;

                if (changedFieldID != dbField.ID) return;

                if (e.CropRotationYearArgs != null)
                {
                    // This fires when any of yield goal, soil test dates or tillage is non-blank,
                    // and then both the PI and erosion are invalidated.
                    if ( !( String.IsNullOrWhiteSpace(e.CropRotationYearArgs.YieldGoal) &&
                            String.IsNullOrWhiteSpace(e.CropRotationYearArgs.SoilTestDates) ) ||
                            !String.IsNullOrWhiteSpace(e.CropRotationYearArgs.Tillage) )
                    {
                        invalidatePI();
                        invalidateErosion();
                    }
                }

                //Check what values differ from database and update PI accordingly
                if (e.CropRotationInfoArgs != null)
                {
                    // Negative values mean "unchanged", so PI is invalidated when any of the four
                    // settings is given.
                    if (e.CropRotationInfoArgs.Contour >= 0 ||
                        e.CropRotationInfoArgs.FilterStrip >= 0 ||
                        e.CropRotationInfoArgs.RotationLength >= 0 ||
                        e.CropRotationInfoArgs.StartYear >= 0)
                        invalidatePI();

                    //Crops to show in yellow/white depending on if they're in rotation or not
                    // this action calls getmodeldata each time a field/ year selection is chnaged
                    // CropRotationYear labels will be set to black/grey as necessary
                    if (e.CropRotationInfoArgs.RotationLength > 0)
                    {
                        // With start year S and new length L, the row is active for years S
                        // through S+L-1; for example S 10 and L 4 give years 10 to 13. Active rows
                        // get black year text, and the others gray.
                        if (dbFieldPlan.StartYear <= CropYear && (dbFieldPlan.StartYear + e.CropRotationInfoArgs.RotationLength - 1) >= CropYear)
                        {
                            labelCropYear.ForeColor = System.Drawing.Color.Black;
                            IsActive = true;
                        }
                        else
                        {
                            labelCropYear.ForeColor = System.Drawing.Color.Gray;
                            IsActive = false;
                        }
                    }
                    else if (e.CropRotationInfoArgs.StartYear > 0)
                    {
                        // A new start year given without a new length is checked against the
                        // stored rotation length.
                        if (e.CropRotationInfoArgs.StartYear <= CropYear && (e.CropRotationInfoArgs.StartYear + dbFieldPlan.RotationLength - 1) >= CropYear)
                        {
                            labelCropYear.ForeColor = System.Drawing.Color.Black;
                            IsActive = true;
                        }
                        else
                        {
                            labelCropYear.ForeColor = System.Drawing.Color.Gray;
                            IsActive = false;
                        }
                    }

                    // Model data is reloaded after any rotation info change, whether or not the
                    // active state changed.
                    GetModelData();
                   
                    // The CAFO STP labels are refreshed only on CAFO farms and only when a P
                    // balance start year is given.
                    if (dbFarm.IsCafo && e.CropRotationInfoArgs.PBalStartYear > 0)
                    {
                        updateCafoSTP100Labels();
                    }



                }
            }
            catch (Exception ex)
            {
                Log.WriteEntry(ex.Message, "CropsTab_CropRotationChanged", Log.Error);
            }
        }



        public void FieldsTab_FieldsChanged(object sender, FieldsChangedEventArgs e)
        {
            // && binds tighter than ||, so the PI is invalidated when the soil symbol is
            // non-empty, slope or slope length is positive, or slope length to water is non-empty.
            try
            {
                //If slope length to water has been changed invalidate the PI
                if (e.SoilSymbol != null && e.SoilSymbol != "" ||
                    e.Slope > 0 || e.SlopeLength > 0 ||
                    (e.SlopeLengthToWater != null && e.SlopeLengthToWater != ""))
                {
                    invalidatePI();
                }


            }
            catch (Exception ex)
            {
                Log.WriteEntry(ex.Message, "FieldsTab_FieldsChanged", Log.Error);
            }
        }
        

    }



}

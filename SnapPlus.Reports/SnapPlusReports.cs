/*
 * Runs one farm report chosen by name. It shows that report's input dialog and copies the user's
 * years, report mode, sub-farm scope and preparer details into instance fields. It then usually
 * recalculates the farm models through updateModels. Last, it either hands the LocalReport to a
 * per-report builder method, or binds ReportDAL.Util lists to binding sources, named
 * ReportDataSource entries and an embedded RDLC layout on reportViewer1. Fields such as
 * reportLoaded, fileName, reportWorkSheetNames, doNotRevertReportParams, spreadingPlanMode and
 * includePlowdepth carry the outcome of a run to other members of this partial class. Within a
 * branch, order matters: the viewer is reset before any data source is added, and the embedded
 * layout is set before SetParameters so the parameters can be matched against that layout.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using Microsoft.Reporting.WinForms;
using SnapPlus.Models;
using DocumentFormat.OpenXml.Packaging;
using System.Diagnostics;
using Syslog = SnapPlus.Logging.Syslog;
using SnapPlus.Reports.Dialogs;
using SnapPlus.Utility;

namespace SnapPlus.Reports
{
    public partial class SnapPlusReports
    {
        /// <summary>
        /// Runs the report named by reportName: shows that report's input dialog, copies the chosen
        /// years, scope and preparer details into fields, recalculates the farm models, then binds
        /// data and an embedded RDLC layout to reportViewer1 or writes a file. reportName must
        /// match one of the literal strings below exactly, since Equals is case-sensitive. An
        /// unknown name matches no branch and only the viewer settings are restored.
        /// </summary>
        public void runSelectedReport(string reportName)
        {
            //See if user has any active fields or not
            List<SnapPlus.ReportDAL.ReportData> activeFields = ReportDAL.Util.getActiveFields();

            // This check comes before any field is touched. With no active fields the method
            // returns early, so reportLoaded and the viewer keep their state from the last run,
            // and restoreReportViewerSettings is not called.
            if (activeFields.Count < 1)
            {
                // MessageBox.Show is modal, so nothing else in this method runs until the user
                // dismisses the message. The return after it leaves the viewer, the dialogs and
                // every field exactly as the previous run left them.
                MessageBox.Show("To run reports, go to the Fields screen and make at least one field active.", "No active fields");
                return;
            }

            // This is a default for the run. Every branch that updates models sets modelType again
            // before it calls updateModels.
            this.modelType = SnapPlusModelType.All;
                     
            // The branches below add sheet names to this list only when a dataset has rows. The
            // list is cleared here so that names from an earlier report are not carried into this
            // one.
            reportWorkSheetNames.Clear();

            //This is applicable for all reports
            ReportParameter ReportParam1 = new ReportParameter("PrintBW", SnapPlus.Reports.Properties.Settings.Default.PrintBW.ToString());

            // Most branches follow one pattern: build the dialog, show it modally, and act only on
            // DialogResult.OK. On OK the viewer is reset, the dialog's values are copied out and
            // the report is built. Any other result sets reportLoaded to false and closes the
            // dialog, leaving the other fields as they were.
            if (reportName.Equals("Narrative and Crops"))
            {
                // The title is built from the report name. For "Narrative and Crops" it reads
                // "SnapPlus Narrative and Crops Report".
                NarrativeReportInputForm dlg1 = new NarrativeReportInputForm("SnapPlus " + reportName + " Report");
                                
                // ShowDialog blocks until the form closes. The SY and EY controls are read only
                // after this returns OK, so the values are the user's final choice.
                if (dlg1.ShowDialog() == DialogResult.OK)
                {                    
                    // These years go into locals named startYear and endYear. They shadow the
                    // fields of the same names inside this block, so the fields keep whatever an
                    // earlier branch stored there.
                    int startYear = (int)dlg1.SY.Value;
                    int endYear = (int)dlg1.EY.Value;

                    // On failure the viewer is not reset, so the report from the previous run
                    // stays visible under the message box.
                    if (this.verifyInputParams(startYear, endYear))
                    {
                        // Reset clears the data sources, the embedded resource and the parameters
                        // left by the previous report. It must come before any DataSources.Add or
                        // SetParameters call, or the old datasets would stay bound.
                        reportViewer1.Reset();

                        // These four values are written to fields, not locals. A later call in
                        // this class therefore sees the scope and preparer of the most recent OK
                        // run, whichever report it was.
                        this.reportMode = dlg1.getReportMode();
                        this.isSubFarm = dlg1.IsSubFarmMode();
                        this.subFarmGroupName = dlg1.SubFarmGroupName();
                        this.preparerInfo = dlg1.getPreparerInfo();
                                                                        
                        this.modelType = SnapPlusModelType.All;

                        // this.startYear here is the field, not the local read from SY above. It
                        // holds the year last stored by the Compliance Check, Guidance, Checklist
                        // or P Trade branch, or its initial value if none of them has run.
                        this.updateModels(this.modelType, ModelUpdateType.Invalid, this.startYear, this.subFarmGroupName, this.isSubFarm);

                        // NarrativeAndCrops receives the local years, so the report content
                        // follows the dialog even though the model update above uses the field.
                        // The builder fills reportViewer1.LocalReport itself.
                        this.NarrativeAndCrops(this.reportViewer1.LocalReport, startYear, endYear, this.farmName, this.reportMode, this.isSubFarm, this.subFarmGroupName, false);
                        // The builder's return value is not used. reportLoaded becomes true
                        // whenever this line is reached, whether or not the builder bound any
                        // data.
                        reportLoaded = true;
                    }
                    else
                    {
                        // The message wording differs slightly between branches ("lesser" here,
                        // "less" in Manure Tracking), but each variant appears after a failed
                        // verifyInputParams check.
                        MessageBox.Show("Start Year should be lesser than End Year");
                        reportLoaded = false;
                    }
                }
                else
                {
                    // Only reportLoaded changes on a cancelled dialog. reportMode, isSubFarm,
                    // subFarmGroupName and preparerInfo keep their values from the previous OK
                    // run.
                    reportLoaded = false;
                    dlg1.Close();
                }
            }

            else if (reportName.Equals("Compliance Check"))
            {
                // This dialog takes no title argument, unlike most of the other input forms in
                // this method.
                ComplianceCheckInputForm dlg1 = new ComplianceCheckInputForm();
                if (dlg1.ShowDialog() == DialogResult.OK)
                {
                    // The viewer is reset as soon as the user confirms. No start and end year
                    // check is made in this branch, so any pair of years goes to ComplianceCheck.
                    reportViewer1.Reset();

                    // This text is passed to ComplianceCheck. It stays empty when no radio button
                    // is checked.
                    string complianceMethod = "";

                    // STPorPIMethod is coded as 2 for PI, 1 for soil test P, and 0 for both. If no
                    // radio button is checked, the field keeps its earlier value and
                    // complianceMethod stays empty.
                    if (dlg1.radioPI.Checked)
                    {
                        this.STPorPIMethod = 2;
                        complianceMethod = "This farm uses PI for P2O5 590 Compliance";
                    }
                    else if (dlg1.radioSoilTP.Checked)
                    {
                        this.STPorPIMethod = 1;
                        complianceMethod = "This farm uses Soil Test P for P2O5 590 Compliance";
                    }
                    else if (dlg1.radioBoth.Checked)
                    {
                        this.STPorPIMethod = 0;
                        complianceMethod = "This farm uses both PI and Soil Test P for P2O5 590 Compliance";
                    }

                    // These are stored in fields. The startYear set here is the one later branches
                    // pass to updateModels until another branch overwrites it.
                    this.startYear = (int)dlg1.SY.Value;
                    this.endYear = (int)dlg1.EY.Value;
                    this.planYear = (int)dlg1.PY.Value;
                    this.reportMode = dlg1.getReportMode();
                    this.isSubFarm = dlg1.IsSubFarmMode();
                    this.subFarmGroupName = dlg1.SubFarmGroupName();
                    this.preparerInfo = dlg1.getPreparerInfo();
                                                            
                    // The ComplianceCheck call below uses startYear and endYear without a this
                    // prefix. This branch declares no locals of those names, so they resolve to
                    // the fields set just above.
                    this.modelType = SnapPlusModelType.All;

                    // Models are updated for planYear here, while most other branches pass
                    // this.startYear.
                    this.updateModels(this.modelType, ModelUpdateType.Invalid, this.planYear, this.subFarmGroupName, this.isSubFarm);
                    // ComplianceCheck reports whether it loaded. On false the method returns at
                    // once, so restoreReportViewerSettings at the end is skipped for this path.
                    reportLoaded = this.ComplianceCheck(this.reportViewer1.LocalReport, startYear, endYear, this.planYear, this.farmName, this.reportMode, this.isSubFarm, subFarmGroupName, complianceMethod, this.STPorPIMethod, false);
                    if (!reportLoaded) return;
                }
                else
                {
                    reportLoaded = false;
                    dlg1.Close();
                }
            }

            else if (reportName.Equals("Field Data and 590 Assessment"))
            {
                // The title ends in " Plan", not " Report", so the dialog reads "SnapPlus Field
                // Data and 590 Assessment Plan".
                FieldData590InputForm dlg1 = new FieldData590InputForm("SnapPlus " + reportName + " Plan");

                if (dlg1.ShowDialog() == DialogResult.OK)
                {
                    // This branch has no year controls to validate, so the reset happens right
                    // after OK.
                    reportViewer1.Reset();

                    this.reportMode = dlg1.getReportMode();
                    this.isSubFarm = dlg1.IsSubFarmMode();
                    this.subFarmGroupName = dlg1.SubFarmGroupName();
                    this.preparerInfo = dlg1.getPreparerInfo();

                    // This is passed to FieldDataAnd590Assessment to switch the 590 worksheet on
                    // or off.
                    bool show590worksheet = dlg1.checkBox2.Checked;

                    // A local model type is used here instead of the modelType field. The field
                    // stays at All, the value assigned at the top of the method.
                    SnapPlus.Models.SnapPlusModelType mt = SnapPlus.Models.SnapPlusModelType.All;
                    // As in the other branches that take a year, the startYear field is passed.
                    // This dialog supplies no year of its own.
                    this.updateModels(mt, SnapPlus.Models.ModelUpdateType.Invalid, this.startYear, this.subFarmGroupName, this.isSubFarm);

                    // FieldDataAnd590Assessment receives no years. It gets only the farm name,
                    // scope and the worksheet switch.
                    this.FieldDataAnd590Assessment(this.reportViewer1.LocalReport, this.farmName, this.reportMode, this.isSubFarm, this.subFarmGroupName, show590worksheet, false);
                    reportLoaded = true;
                    // Clearing openExcel means this report does not go on to the Excel path.
                    this.openExcel = false;
                }
                else
                {
                    // On cancel openExcel is not touched, so it keeps whatever value it had before
                    // this run.
                    reportLoaded = false;
                    dlg1.Close();
                }
            }

            else if (reportName.Equals("Manure Tracking"))
            {
                // The same dialog class is used with a different constructor by Winter Spreading
                // Plan and DNR CAFO Nutrient Mass Balance.
                ManureTrackingInputForm dlg1 = new ManureTrackingInputForm("SnapPlus " + reportName + " Report");

                if (dlg1.ShowDialog() == DialogResult.OK)
                {
                    // cropYear1 and cropYear2 bound the tracked period and must pass
                    // verifyInputParams before anything is reset.
                    int cropYear1 = (int)dlg1.SY.Value;
                    int cropYear2 = (int)dlg1.EY.Value;
                                       
                    if (this.verifyInputParams(cropYear1, cropYear2))
                    {
                        reportViewer1.Reset();

                        // This local planYear hides the planYear field inside the block. The field
                        // keeps the value stored by the last Compliance Check run.
                        int planYear = (int)dlg1.PY.Value;
                        // The report mode stays in a local and is not copied into reportMode.
                        // Other members that read reportMode still see the mode from an earlier
                        // report.
                        int rMode = dlg1.getReportMode();
                        this.isSubFarm = dlg1.IsSubFarmMode();
                        this.subFarmGroupName = dlg1.SubFarmGroupName();
                        this.preparerInfo = dlg1.getPreparerInfo();
                                                
                        this.modelType = SnapPlusModelType.All;

                        // The model update uses the startYear field, while ManureTracking below
                        // gets the crop years and plan year from this dialog.
                        this.updateModels(this.modelType, ModelUpdateType.Invalid, this.startYear, this.subFarmGroupName, this.isSubFarm);

                        // reportLoaded is set after the call without looking at any result from
                        // ManureTracking.
                        this.ManureTracking(this.reportViewer1.LocalReport, cropYear1, cropYear2, planYear, this.farmName, rMode, this.isSubFarm, this.subFarmGroupName, false);
                        reportLoaded = true;
                    }
                    else
                    {
                        MessageBox.Show("Start Year should be less than End Year");
                        reportLoaded = false;
                    }
                }
                else
                {
                    // A cancelled Manure Tracking dialog leaves isSubFarm, subFarmGroupName and
                    // preparerInfo unchanged.
                    reportLoaded = false;
                    dlg1.Close();
                }
            }

            else if (reportName.Equals("Spreading and NM Sorted By Crop"))
            {
                // ReportInputForm shows a single year control. This branch reads only SY from it.
                ReportInputForm dlg1 = new ReportInputForm("SnapPlus " + reportName + " Report");

                if (dlg1.ShowDialog() == DialogResult.OK)
                {
                    // No year validation is needed with only one year, so the reset follows OK
                    // directly.
                    reportViewer1.Reset();

                    // The local planYear is read from SY, the dialog's only year control. It hides
                    // the planYear field within this block.
                    int planYear = (int)dlg1.SY.Value;
                    this.reportMode = dlg1.getReportMode();
                    this.isSubFarm = dlg1.IsSubFarmMode();
                    this.subFarmGroupName = dlg1.SubFarmGroupName();
                    this.preparerInfo = dlg1.getPreparerInfo();
                     

                    this.modelType = SnapPlusModelType.All;

                    // updateModels gets the startYear field, not the plan year chosen in the
                    // dialog.
                    this.updateModels(this.modelType, ModelUpdateType.Invalid, this.startYear, this.subFarmGroupName, this.isSubFarm);
                    // SpreadingAndNMbyCrop receives the dialog's year and fills the LocalReport
                    // itself.
                    this.SpreadingAndNMbyCrop(this.reportViewer1.LocalReport, planYear, this.farmName, this.reportMode, this.isSubFarm, this.subFarmGroupName, false);
                    reportLoaded = true;
                }
                else
                {
                    reportLoaded = false;
                    dlg1.Close();
                }

            }

            else if (reportName.Equals("Winter Spreading Plan"))
            {
                // This overload takes the year label and a flag, to reuse the manure tracking
                // dialog for a one-year report.
                ManureTrackingInputForm dlg1 = new ManureTrackingInputForm("SnapPlus " + reportName + " Report", "Report Year:", true);

                // Both year controls exist on this dialog even in one-year mode, so the start and
                // end years are still read and checked.
                if (dlg1.ShowDialog() == DialogResult.OK)
                {
                    int cropYear1 = (int)dlg1.SY.Value;
                    int cropYear2 = (int)dlg1.EY.Value;

                    // A failed check leaves the viewer as it was and shows the message below.
                    if (this.verifyInputParams(cropYear1, cropYear2))
                    {

                        reportViewer1.Reset();

                        // isSubFarm is read first here, but the order of these reads does not
                        // affect their values.
                        this.isSubFarm = dlg1.IsSubFarmMode();

                        int planYear = (int)dlg1.PY.Value;
                        // As in Manure Tracking, the mode stays local and the reportMode field is
                        // not updated by this branch.
                        int rMode = dlg1.getReportMode();
                        this.subFarmGroupName = dlg1.SubFarmGroupName();
                        this.preparerInfo = dlg1.getPreparerInfo();
                                                

                        this.modelType = SnapPlusModelType.All;

                        // The startYear field is passed, not cropYear1 or cropYear2.
                        this.updateModels(this.modelType, ModelUpdateType.Invalid, this.startYear, this.subFarmGroupName, this.isSubFarm);

                        // Only the end year (cropYear2) is passed on as the report year. The start
                        // year is used only in the check above.
                        this.WinterSpreadingPlan(this.reportViewer1.LocalReport, cropYear2, this.farmName, rMode, this.isSubFarm, this.subFarmGroupName, false);
                        reportLoaded = true;
                    }
                    else
                    {
                        // reportLoaded is false after a failed year check, and the viewer is not
                        // reset.
                        MessageBox.Show("Start Year should be lesser than End Year");
                        reportLoaded = false;
                    }
                }
                else
                {
                    // A cancel here leaves all scope fields as they were.
                    reportLoaded = false;
                    dlg1.Close();
                }
            }

            else if (reportName.Equals("Guidance"))
            {
                // Unlike the other branches, the title has no "SnapPlus" prefix and does not use
                // reportName.
                ReportInputForm dlg1 = new ReportInputForm("Implementation Guidance");

                // This flag is read before the dialog is shown. If no crop year after 2018 exists,
                // the user gets a message and the method returns early, skipping
                // restoreReportViewerSettings.
                if (!dlg1.anyYearAfter2018ForGuidance)
                {
                    System.Windows.Forms.MessageBoxButtons buttons = System.Windows.Forms.MessageBoxButtons.OK;
                    System.Windows.Forms.DialogResult result;

                    // Displays the MessageBox.
                    result = System.Windows.Forms.MessageBox.Show("The Implementation Guidance Report is only available for crop years after 2017",
                        "No crop years 2018 or later", buttons);
                    // This returns before ShowDialog, so the dialog built above is never
                    // displayed. reportLoaded is not changed on this path.
                    return;
                }

                // This is reached only when the dialog reports a crop year after 2018.
                if (dlg1.ShowDialog() == DialogResult.OK)
                {
                    reportViewer1.Reset();

                    // The year is stored in the startYear field, so the updateModels call below
                    // and later runs of other branches use it.
                    this.startYear = (int)dlg1.SY.Value;
                    this.reportMode = dlg1.getReportMode();
                    this.isSubFarm = dlg1.IsSubFarmMode();
                    this.subFarmGroupName = dlg1.SubFarmGroupName();
                    this.preparerInfo = dlg1.getPreparerInfo();

                    this.modelType = SnapPlusModelType.All;

                    // In this branch the year passed to updateModels is the one just chosen,
                    // because the field was set from SY above.
                    this.updateModels(this.modelType, ModelUpdateType.Invalid, this.startYear, this.subFarmGroupName, this.isSubFarm);
                    // Guidance receives the same startYear field that was passed to updateModels.
                    this.Guidance(this.reportViewer1.LocalReport, this.startYear, this.farmName, this.reportMode, this.isSubFarm, this.subFarmGroupName, false);
                    reportLoaded = true;
                }
                else
                {
                    reportLoaded = false;
                    dlg1.Close();
                }
            }
       
            // This is a plain if, not else if, so it begins a new chain. A name handled above is
            // also tested here and against the chain that follows. Because the names are distinct,
            // only one branch does any work.
            if (reportName.Equals("Checklist"))
            {
                // This dialog takes no title. It supplies a year, preparer details and the
                // sub-farm scope, but no report mode.
                CheckListInputForm dlg1 = new CheckListInputForm();

                if (dlg1.ShowDialog() == DialogResult.OK)
                {
                    // The viewer is reset even though this report is opened as a Word file. Any
                    // earlier report is therefore cleared from the viewer.
                    reportViewer1.Reset();

                    // startYear is stored in the field and also passed to ChecklistDummy below
                    // without a this prefix.
                    this.startYear = (int)dlg1.SY.Value;
                    this.preparerInfo = dlg1.getPreparerInfo();

                    // The timestamp goes into the file name, which gives the form
                    // farm.<timestamp>.Checklist.Report. Each run therefore writes a new file
                    // instead of overwriting the last one.
                    string timestamp = SnapPlus.Utility.Parsers.Data.getTimeStamp(" (yyyy-MM-dd_HH-mm-ss)");

                    // No extension is added here. ".docx" is appended only when the path to open
                    // is built below, so fileName and the opened path share the same stem.
                    this.fileName = this.farmName + "." + timestamp + ".Checklist.Report";
                                        
                    // reportMode is not read in this branch, so it keeps the value from the
                    // previous report.
                    this.isSubFarm = dlg1.IsSubFarmMode();
                    this.subFarmGroupName = dlg1.SubFarmGroupName();
                    
                    this.modelType = SnapPlusModelType.All;
                    
                    // The model update runs before the document is written, so ChecklistDummy sees
                    // models recalculated for the chosen year.
                    this.updateModels(this.modelType, ModelUpdateType.Invalid, this.startYear, this.subFarmGroupName, this.isSubFarm);

                    // ChecklistDummy writes the document named by fileName. On false the method
                    // returns before trying to open a file that may not exist.
                    reportLoaded = this.ChecklistDummy(reportViewer1.LocalReport, this.fileName, startYear);

                    if (!reportLoaded) return;

                    // The path is built by plain concatenation, so myReportsDirPath must already
                    // end with a directory separator.
                    string s = this.myReportsDirPath + this.fileName + ".docx";                   
                    // The flag starts true and is cleared only by the catch block, so the second
                    // attempt in finally runs only after the first one threw.
                    bool processStartSuccessful = true;

                    // Process.Start(string) may start the document's associated program or throw,
                    // depending on the platform's default for shell execution.
                    try
                    {
                        // The first attempt uses Process.Start(string). If it throws, the failure
                        // is logged, and the finally block makes a second attempt.
                        Process.Start(s);
                    }
                    catch (Exception exception)
                    {
                        // This is set before logging, so the fallback in finally runs even if the
                        // log write below throws.
                        processStartSuccessful = false;
                        // The log entry keeps the full path and the exception message. The user
                        // sees nothing unless the second attempt also fails.
                        SnapPlus.Logging.Syslog.Log.WriteEntry("Having problems opening the " + reportName + " report at '" + s + "'. \r\n\r\n" + exception.Message, "SnapPlusReports::runSelectedReport(Process.Start())", SnapPlus.Logging.Syslog.Log.Error);
                    }
                    finally
                    {
                        // finally runs on both paths. The flag check keeps the document from being
                        // opened twice when the first attempt worked.
                        if (!processStartSuccessful)
                        {
                            try
                            {
                                // This second attempt sets UseShellExecute explicitly, so the file
                                // is opened by the program associated with .docx. Only if this
                                // also fails is the user told and the error logged.
                                Process viewer = new Process();
                                // The same path s is reused, so both attempts open the same file.
                                viewer.StartInfo.FileName = s;
                                viewer.StartInfo.UseShellExecute = true;
                                // Start is called on a new Process that is never disposed or
                                // waited on. Control returns to the method at once.
                                viewer.Start();
                            }
                            catch (Exception ex)
                            {
                                // MessageBoxIcon.Hand shows the error icon. The text names the
                                // file path so the user can open it by hand.
                                MessageBox.Show("Sorry, having problems opening '" + s + "'\r\n\r\nPlease make sure you have Microsoft Word installed", "SnapPlus open the '" + reportName + "' report", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                                // The location string names viewer.Start(), which sets this entry
                                // apart from the first attempt's log entry.
                                SnapPlus.Logging.Syslog.Log.WriteEntry("Problem cannot open the " + reportName + " report at '" + s + "'. \r\n\r\n" + ex.Message, "SnapPlusReports::runSelectedReport(viewer.Start())", SnapPlus.Logging.Syslog.Log.Error);
                            }
                        }
                    }
                }
                else
                {
                    // On cancel no file is written or opened, and only reportLoaded changes.
                    reportLoaded = false;
                    dlg1.Close();
                }
            }

            else if (reportName.Equals("DNR CAFO Annual Spreading"))
            {
                // ReportInputForm is reused here with its single year control.
                ReportInputForm dlg1 = new ReportInputForm("SnapPlus " + reportName + " Report");

                if (dlg1.ShowDialog() == DialogResult.OK)
                {
                    reportViewer1.Reset();

                    // The local planYear comes from SY and hides the planYear field inside this
                    // block.
                    int planYear = (int)dlg1.SY.Value;
                    this.reportMode = dlg1.getReportMode();
                    this.isSubFarm = dlg1.IsSubFarmMode();
                    this.subFarmGroupName = dlg1.SubFarmGroupName();
                    this.preparerInfo = dlg1.getPreparerInfo();
                                        
                    this.modelType = SnapPlusModelType.All;

                    // As elsewhere, updateModels gets the startYear field, not the planYear chosen
                    // here.
                    this.updateModels(this.modelType, ModelUpdateType.Invalid, this.startYear, this.subFarmGroupName, this.isSubFarm);

                    // reportMode without a this prefix is still the field, since no local of that
                    // name exists in this block.
                    this.CAFOannualSpreading(this.reportViewer1.LocalReport, planYear, this.farmName, reportMode, this.isSubFarm, this.subFarmGroupName, false);
                    reportLoaded = true;
                }
                else
                {
                    reportLoaded = false;
                    dlg1.Close();
                }
            }

            else if (reportName.Equals("Animal Units"))
            {
                // InputForm supplies a year, sub-farm scope and preparer details, but no report
                // mode.
                InputForm dlg1 = new InputForm("SnapPlus " + reportName + " Report");

                if (dlg1.ShowDialog() == DialogResult.OK)
                {
                    reportViewer1.Reset();

                    // cYear is local and is passed only to CAFOanimalUnits.
                    int cYear = (int)dlg1.SY.Value;
                    this.isSubFarm = dlg1.IsSubFarmMode();
                    this.subFarmGroupName = dlg1.SubFarmGroupName();
                    this.preparerInfo = dlg1.getPreparerInfo();
                                        
                    this.modelType = SnapPlusModelType.All;

                    // The sub-farm fields set just above reach the model update, but
                    // CAFOanimalUnits below takes no scope or mode.
                    this.updateModels(this.modelType, ModelUpdateType.Invalid, this.startYear, this.subFarmGroupName, this.isSubFarm);

                    // Only the year, the farm name and the trailing flag are passed. The scope
                    // chosen in the dialog has no effect on this builder's arguments.
                    this.CAFOanimalUnits(this.reportViewer1.LocalReport, cYear, this.farmName, false);
                    reportLoaded = true;
                }
                else
                {
                    reportLoaded = false;
                    dlg1.Close();
                }
            }


            else if (reportName.Equals("DNR Daily Log"))
            {
                ReportInputForm dlg1 = new ReportInputForm("SnapPlus " + reportName + " Report");

                if (dlg1.ShowDialog() == DialogResult.OK)
                {
                    reportViewer1.Reset();

                    // The daily log year comes from SY and stays local to this branch.
                    int cYear = (int)dlg1.SY.Value;
                    this.reportMode = dlg1.getReportMode();
                    this.isSubFarm = dlg1.IsSubFarmMode();
                    this.subFarmGroupName = dlg1.SubFarmGroupName();
                    this.preparerInfo = dlg1.getPreparerInfo();
                                        
                    this.modelType = SnapPlusModelType.All;

                    // The startYear field is used for the model update, while DNRdailyLog receives
                    // cYear.
                    this.updateModels(this.modelType, ModelUpdateType.Invalid, this.startYear, this.subFarmGroupName, this.isSubFarm);

                    this.DNRdailyLog(this.reportViewer1.LocalReport, cYear, this.farmName, this.reportMode, this.isSubFarm, this.subFarmGroupName, false);
                    reportLoaded = true;
                }
                else
                {
                    reportLoaded = false;
                    dlg1.Close();
                }
            }

            else if (reportName.Equals("DNR CAFO Nutrient Mass Balance"))
            {
                // The title omits the "SnapPlus" prefix that most other branches add.
                ManureTrackingInputForm dlg1 = new ManureTrackingInputForm(reportName + " Report");

                if (dlg1.ShowDialog() == DialogResult.OK)
                {
                    // Unlike Manure Tracking, which uses the same dialog class, this branch does
                    // not call verifyInputParams. Any pair of crop years goes to the builder.
                    reportViewer1.Reset();
                    //get value of mode here
                    int rMode = dlg1.getReportMode();

                    int cropYear1 = (int)dlg1.SY.Value;
                    int cropYear2 = (int)dlg1.EY.Value;
                    // This local hides the planYear field within this block. The field is not
                    // changed.
                    int planYear = (int)dlg1.PY.Value;
                    this.isSubFarm = dlg1.IsSubFarmMode();
                    this.subFarmGroupName = dlg1.SubFarmGroupName();
                    this.preparerInfo = dlg1.getPreparerInfo();
                                        
                    this.modelType = SnapPlusModelType.All;

                    // The model update uses the startYear field, not cropYear1.
                    this.updateModels(this.modelType, ModelUpdateType.Invalid, this.startYear, this.subFarmGroupName, this.isSubFarm);

                    // CAFOnutrientMassBalance gets both crop years, the plan year and the local
                    // mode rMode.
                    this.CAFOnutrientMassBalance(this.reportViewer1.LocalReport, cropYear1, cropYear2, planYear, this.farmName, rMode, this.isSubFarm, this.subFarmGroupName, false);
                    reportLoaded = true;
                }
                else
                {
                    reportLoaded = false;
                    dlg1.Close();
                }
            }

            else if (reportName.Equals("CAFO Emergency Spreading"))
            {
                // This dialog supplies a manure choice and a DNR-approved-only flag in addition to
                // the usual scope.
                EmergencySpreadingInputForm dlg1 = new EmergencySpreadingInputForm("SnapPlus " + reportName + " Report");

                if (dlg1.ShowDialog() == DialogResult.OK)
                {
                    reportViewer1.Reset();

                    int cYear = (int)dlg1.SY.Value;
                    this.reportMode = dlg1.getReportMode();
                    this.isSubFarm = dlg1.IsSubFarmMode();
                    this.subFarmGroupName = dlg1.SubFarmGroupName();
                    this.preparerInfo = dlg1.getPreparerInfo();
                    // This flag goes unchanged to CAFOemergencySpreading as its DNR report switch.
                    bool DNRreportFlag = dlg1.IsDNRApprovedOnly();

                    //Check if selected manure is downloaded or not as we have chnge the way lbsNH3_N etc is calculated , if not make the 
                    //String Manure to empty string so next function call of getNutrientSource gets the first manure in the list for current 
                    //crop year and calculates the future pitCapacity and lbsNH3_N                   
                    string Manure = dlg1.comboBoxManure.SelectedItem.ToString();
                   
                    // Guid.Empty is passed as the first argument. A null result means the name was
                    // not found for cYear.
                    DejaDAL.NutrientSources n = GetData.Data.getNutrientSource(Guid.Empty, Manure, cYear);

                    // Manure keeps its selected text when a nutrient source was found for cYear.
                    // Otherwise it is replaced by an empty string before the builder call.
                    if(n == null)
                    {
                        Manure = "";
                    }

                    this.modelType = SnapPlusModelType.All;

                    // This overload takes no update type and no year, unlike the FieldData calls
                    // in most other branches.
                    this.updateModels(this.modelType, this.subFarmGroupName, this.isSubFarm);
                    // The builder gets the possibly emptied Manure string and the DNR flag,
                    // together with the year and scope from this dialog.
                    this.CAFOemergencySpreading(reportViewer1.LocalReport, cYear, this.farmName, this.reportMode, this.isSubFarm, this.subFarmGroupName, Manure, DNRreportFlag, false);
                    reportLoaded = true;
                }
                else
                {
                    reportLoaded = false;
                    dlg1.Close();
                }
            }

            else if (reportName.Equals("Liquid Waste Storage"))
            {
                // InputForm provides a year but no report mode, so reportMode keeps its earlier
                // value.
                InputForm dlg1 = new InputForm("SnapPlus " + reportName + " Report");

                if (dlg1.ShowDialog() == DialogResult.OK)
                {
                    reportViewer1.Reset();

                    int cYear = (int)dlg1.SY.Value;
                    this.isSubFarm = dlg1.IsSubFarmMode();
                    this.subFarmGroupName = dlg1.SubFarmGroupName();
                    this.preparerInfo = dlg1.getPreparerInfo();

                    string timestamp = SnapPlus.Utility.Parsers.Data.getTimeStamp(" (yyyy-MM-dd_HH-mm-ss)");

                    // As for the Checklist, the name is farm, timestamp and a report tag, with no
                    // extension here. An example is Farm1.<timestamp>.LiquidWasteStorage.Report.
                    this.fileName = this.farmName + "." + timestamp + ".LiquidWasteStorage.Report";
                                        
                    this.modelType = SnapPlusModelType.All;
                    
                    // The model update runs before LiquidWasteStorageDummy writes its output for
                    // cYear.
                    this.updateModels(this.modelType, ModelUpdateType.Invalid, this.startYear, this.subFarmGroupName, this.isSubFarm);

                    // The Liquid Waste Storage report writes a file named with the same timestamp
                    // pattern as the Checklist report. Whether it loaded is taken from the return
                    // value.
                    reportLoaded = this.LiquidWasteStorageDummy(this.reportViewer1.LocalReport, this.fileName, cYear);
                }
                else
                {
                    // A cancel leaves fileName from the earlier run.
                    reportLoaded = false;
                    dlg1.Close();
                }
            }

            else if (reportName.Equals("Crop Production Trends"))
            {
                // NarrativeReportInputForm is reused here, so this report has both start and end
                // year controls.
                NarrativeReportInputForm dlg1 = new NarrativeReportInputForm("SnapPlus " + reportName + " Report");

                if (dlg1.ShowDialog() == DialogResult.OK)
                {
                    int cropYear1 = (int)dlg1.SY.Value;
                    int cropYear2 = (int)dlg1.EY.Value;

                    // The check happens before the reset, so a failed check keeps the previous
                    // report on screen.
                    if (this.verifyInputParams(cropYear1, cropYear2))
                    {
                        reportViewer1.Reset();

                        this.reportMode = dlg1.getReportMode();
                        this.isSubFarm = dlg1.IsSubFarmMode();
                        this.subFarmGroupName = dlg1.SubFarmGroupName();
                        this.preparerInfo = dlg1.getPreparerInfo();
                        
                        this.modelType = SnapPlusModelType.All;

                        // The startYear field is passed to updateModels, while the builder gets
                        // cropYear1 and cropYear2.
                        this.updateModels(this.modelType, ModelUpdateType.Invalid, this.startYear, this.subFarmGroupName, this.isSubFarm);

                        // reportLoaded is set unconditionally after this call.
                        this.CropProductionTrends(this.reportViewer1.LocalReport, cropYear1, cropYear2, this.farmName, this.reportMode, this.isSubFarm, this.subFarmGroupName, false);
                        reportLoaded = true;
                    }
                    else
                    {
                        MessageBox.Show("Start Year should be lesser than End Year");
                        reportLoaded = false;
                    }
                }
                else
                {
                    reportLoaded = false;
                    dlg1.Close();
                }
            }

            else if (reportName.Equals("Soil Test Summary"))
            {
                // This dialog supplies four check boxes that filter which soil tests are listed.
                SoilTestSummaryInputForm dlg1 = new SoilTestSummaryInputForm();

                if (dlg1.ShowDialog() == DialogResult.OK)
                {
                    reportViewer1.Reset();

                    this.reportMode = dlg1.getReportMode();
                    this.isSubFarm = dlg1.IsSubFarmMode();
                    this.subFarmGroupName = dlg1.SubFarmGroupName();
                    this.preparerInfo = dlg1.getPreparerInfo();
                    // The four flags are read from the check boxes and passed positionally to
                    // SoilTestSum. Their order must match that method's parameter order.
                    bool includeActive = dlg1.checkBox1.Checked;
                    bool includeInactive = dlg1.checkBox2.Checked;
                    bool preferLatestTest = dlg1.checkBox3.Checked;
                    bool includeSoilTestNeededAssessments = dlg1.checkBoxIncludeSoilTestNeeded.Checked;
                                        
                    this.modelType = SnapPlusModelType.All;
                   
                    this.updateModels(this.modelType, ModelUpdateType.Invalid, this.startYear, this.subFarmGroupName, this.isSubFarm);
                    // SoilTestSum returns a mode that is kept in a field for later use.
                    this.soilTstSummaryReportMode = this.SoilTestSum(this.reportViewer1.LocalReport, this.farmName, this.reportMode, this.isSubFarm, this.subFarmGroupName, includeActive, includeInactive, preferLatestTest, includeSoilTestNeededAssessments, false);
                    // reportLoaded is true whatever mode SoilTestSum returned.
                    reportLoaded = true;
                    // The find box is turned on only for this report. restoreReportViewerSettings
                    // at the end runs after this line.
                    this.reportViewer1.ShowFindControls = true;
                }
                else
                {
                    reportLoaded = false;
                    dlg1.Close();
                }
            }

            else if (reportName.Equals("Annual PI"))
            {
                // The Annual Soil Loss dialog class is reused for Annual PI. Only the title
                // differs.
                AnnualSoilLossInputForm dlg1 = new AnnualSoilLossInputForm("SnapPlus " + reportName);

                if (dlg1.ShowDialog() == DialogResult.OK)
                {
                    reportViewer1.Reset();

                    this.reportMode = dlg1.getReportMode();
                    this.isSubFarm = dlg1.IsSubFarmMode();
                    this.subFarmGroupName = dlg1.SubFarmGroupName();
                    this.preparerInfo = dlg1.getPreparerInfo();
                                        
                    this.modelType = SnapPlusModelType.All;

                    // The models are updated with modelType All, using the startYear field.
                    this.updateModels(this.modelType, ModelUpdateType.Invalid, this.startYear, this.subFarmGroupName, this.isSubFarm);

                    // AnnualPI receives no year. Only the farm name and scope are passed.
                    this.AnnualPI(this.reportViewer1.LocalReport, this.farmName, this.reportMode, this.isSubFarm, this.subFarmGroupName, false);
                    reportLoaded = true;
                }
                else
                {
                    reportLoaded = false;
                    dlg1.Close();
                }
            }

            else if (reportName.Equals("Annual Soil Loss"))
            {
                AnnualSoilLossInputForm dlg1 = new AnnualSoilLossInputForm("SnapPlus " + reportName);

                if (dlg1.ShowDialog() == DialogResult.OK)
                {
                    reportViewer1.Reset();

                    this.reportMode = dlg1.getReportMode();
                    this.isSubFarm = dlg1.IsSubFarmMode();
                    this.subFarmGroupName = dlg1.SubFarmGroupName();
                    this.preparerInfo = dlg1.getPreparerInfo();
                    // These two check boxes are specific to the soil loss report and go straight
                    // to AnnualSoilLoss.
                    bool includeFieldNotes = dlg1.chkIncludeFieldNotes.Checked;
                    bool includeResidueCvr = dlg1.chxIncludeResidueCvr.Checked;
                    
                    // Only the erosion model is recalculated for this report. The three-argument
                    // overload takes no update type and no year.
                    this.modelType = SnapPlusModelType.Erosion;
                    this.updateModels(this.modelType, this.subFarmGroupName, this.isSubFarm);

                    this.AnnualSoilLoss(this.reportViewer1.LocalReport, this.farmName, this.reportMode, this.isSubFarm, this.subFarmGroupName, includeFieldNotes, includeResidueCvr, false);
                    reportLoaded = true;
                }
                else
                {
                    reportLoaded = false;
                    dlg1.Close();
                }
            }

            else if (reportName.Equals("Sediment Trade"))
            {
                // Sediment Trade reuses the P Trade dialog and makes no updateModels call in this
                // branch.
                SnapPlus.Reports.Dialogs.PTradeInputForm dlg1 = new SnapPlus.Reports.Dialogs.PTradeInputForm(reportName);

                // Sediment Trade uses the P Trade dialog class, including its year control.
                if (dlg1.ShowDialog() == DialogResult.OK)
                {
                    reportViewer1.Reset();

                    this.reportMode = dlg1.getReportMode();
                    this.isSubFarm = dlg1.IsSubFarmMode();
                    this.subFarmGroupName = dlg1.SubFarmGroupName();
                    this.preparerInfo = dlg1.getPreparerInfo();
                    // The year stays local. The startYear field is not changed, unlike in the P
                    // Trade branch, which reads the same control.
                    int startYear = (int)dlg1.SY.Value;
                    
                    // SedimentTrade receives the local year, and reportLoaded is set after it
                    // without any check.
                    this.SedimentTrade(this.reportViewer1.LocalReport, startYear, this.farmName, this.reportMode, this.isSubFarm, this.subFarmGroupName, false);

                    reportLoaded = true;
                }
                else
                {
                    reportLoaded = false;
                    dlg1.Close();
                }
            }

            else if (reportName.Equals("Cropping Tab"))
            {
                // The dialog offers start and end years, but they are not passed to
                // verifyInputParams in this branch.
                NarrativeReportInputForm dlg1 = new NarrativeReportInputForm("SnapPlus " + reportName + " Report");

                if (dlg1.ShowDialog() == DialogResult.OK)
                {
                    reportViewer1.Reset();

                    this.reportMode = dlg1.getReportMode();
                    this.isSubFarm = dlg1.IsSubFarmMode();
                    this.subFarmGroupName = dlg1.SubFarmGroupName();
                    // getSubFarmGroup builds the text used as the SubFarm parameter from the
                    // sub-farm flag and the group name.
                    string subFarm = this.getSubFarmGroup(this.isSubFarm, this.subFarmGroupName);
                    // preparerInfo is read after the sub-farm text is built, and it is not used by
                    // this branch's parameters.
                    this.preparerInfo = dlg1.getPreparerInfo();
                    
                    // Only the non-erosion models are recalculated before the cropping summary is
                    // read.
                    this.modelType = SnapPlusModelType.NonErosion;
                    this.updateModels(this.modelType, this.subFarmGroupName, this.isSubFarm);


                    // Value.ToString formats the control value as it stands. These two parameters
                    // are not included in the SetParameters call below.
                    ReportParameter startYear1 = new ReportParameter("StartYear", dlg1.SY.Value.ToString());
                    ReportParameter endYear1 = new ReportParameter("EndYear", dlg1.EY.Value.ToString());
                    // The SubFarm parameter carries the text from getSubFarmGroup, not the raw
                    // group name.
                    ReportParameter param7 = new ReportParameter("SubFarm", subFarm);
                    ReportParameter param8 = new ReportParameter("FarmName", this.farmName);

                    // The dialog's years are read directly here and are not checked against each
                    // other.
                    this.m_CropTabSummary = ReportDAL.Util.getCroppingSummaryDataset((int)dlg1.SY.Value, (int)dlg1.EY.Value, this.reportMode, this.subFarmGroupName);
                    
                    // The list is held in the m_CropTabSummary field as well as in the binding
                    // source, so it outlives this call.
                    this.cropTabSummarySrc.DataSource = this.m_CropTabSummary;
                    ReportDataSource rDS = new ReportDataSource();
                    // The data source name must match a dataset name in the RDLC layout, or the
                    // report fails to render. The same rule applies to each DataSetN name below.
                    rDS.Name = "DataSet1";
                    // The binding source, not the list itself, is bound. The report therefore
                    // reads whatever the binding source holds when it renders.
                    rDS.Value = this.cropTabSummarySrc;
                    this.reportViewer1.LocalReport.DataSources.Add(rDS);
                    // The resource name is the default namespace, then the folder path joined with
                    // dots, then the file name. Renaming or moving the .rdlc file changes this
                    // name.
                    this.reportViewer1.LocalReport.ReportEmbeddedResource = "SnapPlus.Reports.Rdlc.Reports.CroppingTabSummary.rdlc";
                                        
                    // StartYear and EndYear are built above but not passed here. The layout must
                    // therefore not require them.
                    this.reportViewer1.LocalReport.SetParameters(new ReportParameter[] { param7, param8, ReportParam1 });

                    // reportLoaded is set before fileName. Both are plain field writes, so this
                    // order has no effect.
                    this.reportLoaded = true;                   

                    // The file name uses only the start year. For farm Farm1 and SY 2020 it is
                    // "Farm1.2020.CroppingTabSummary.Report".
                    this.fileName = this.farmName + "." + dlg1.SY.Value.ToString() + ".CroppingTabSummary.Report";
                    reportViewer1.LocalReport.DisplayName = this.fileName;

                }
                else
                {
                    reportLoaded = false;
                    dlg1.Close();
                }
            }

            else if (reportName.Equals("Precision Recommendations"))
            {
                // These locals are declared before the dialog opens so that the catch block below
                // can put their values in the log text.
                SnapPlus.Reports.Dialogs.PrecisionRecsInputForm dlg1 = new SnapPlus.Reports.Dialogs.PrecisionRecsInputForm(reportName);
                List<ReportDAL.PrecisionRecs> PrecisionRecReport = new List<ReportDAL.PrecisionRecs>();
                // If a failure happens before GetCropYear is read, year is still 0 and the log
                // text shows 0.
                int year = 0;
                Boolean doAllYields = true;
                bool retrievedData = true;

                if (dlg1.ShowDialog() == DialogResult.OK)
                {
                    try
                    {
                        // The reset is inside the try, so an exception from Reset itself also
                        // takes the logging path and skips binding.
                        reportViewer1.Reset();

                        this.modelType = SnapPlusModelType.All;
                        this.reportMode = dlg1.getReportMode();
                        this.isSubFarm = dlg1.IsSubFarmMode();
                        // The crop year comes from GetCropYear, not from SY. SY is used only in
                        // the file name below.
                        year = dlg1.GetCropYear();
                        doAllYields = dlg1.DoAllYields();
                        // In this branch subFarmGroupName holds the output of getSubFarmGroup, not
                        // the raw dialog value.
                        this.subFarmGroupName = this.getSubFarmGroup(this.isSubFarm, dlg1.SubFarmGroupName());

                        // Any failure while reading data is logged together with its arguments. In
                        // that case retrievedData stays false and nothing is bound.
                        PrecisionRecReport = SnapPlus.ReportDAL.Util.getPrecisionRecIValues(this.reportMode, this.subFarmGroupName, year, doAllYields);

                    }
                    catch (Exception exc)
                    {
                        // For example, reportMode 1, group "North", year 2020 and doAllYields true
                        // give the location "getPrecisionRecIValues(1, North, 2020,True)". There
                        // is no space after the third comma.
                        string location = "getPrecisionRecIValues(" + this.reportMode.ToString() + ", " + this.subFarmGroupName + ", " + year.ToString() + "," + doAllYields.ToString() + ")";
                        SnapPlus.Logging.Syslog.Log.WriteEntry(exc.Message, location, SnapPlus.Logging.Syslog.Log.Error);
                        // Clearing this flag is the only effect of a failure besides the log
                        // entry. No message box is shown to the user.
                        retrievedData = false;
                    }

                    // When the data read fails, reportLoaded is not assigned in this branch and
                    // keeps its earlier value.
                    if (retrievedData)
                    {
                        // The list from getPrecisionRecIValues is bound through
                        // precisionRecsSource under the name DataSet1.
                        precisionRecsSource.DataSource = PrecisionRecReport;
                        ReportDataSource rDS = new ReportDataSource();
                        rDS.Name = "DataSet1";
                        rDS.Value = precisionRecsSource;
                        this.reportViewer1.LocalReport.DataSources.Add(rDS);
                        // This layout sits in the Excel resource folder and has no SetParameters
                        // call, so it must not require any parameters.
                        this.reportViewer1.LocalReport.ReportEmbeddedResource = "SnapPlus.Reports.Rdlc.Excel.PrecisionRecsUnformatted.rdlc";
                        reportLoaded = true;
                        // ISO_Date is added to the file name so that repeated exports get distinct
                        // names.
                        this.fileName = this.farmName + "." + dlg1.SY.Value.ToString() + ".PrecisionRecs" + ISO_Date();
                        reportViewer1.LocalReport.DisplayName = this.fileName;
                        // This flag and InitExcel are set together in the Excel-style branches.
                        // They route the output to the Excel export path.
                        doNotRevertReportParams = true;
                        // InitExcel is called with the report name after the layout and display
                        // name are set.
                        this.InitExcel(reportName);
                    }
                    
                }
                else
                {
                    reportLoaded = false;
                    dlg1.Close();
                }
            }

            else if (reportName.Equals("Annual Cropping Data"))
            {
                // This dialog supplies only the start and end years. It does not change
                // reportMode, isSubFarm, subFarmGroupName or preparerInfo.
                AnnualCropDataInputForm dlg1 = new AnnualCropDataInputForm();

                if (dlg1.ShowDialog() == DialogResult.OK)
                {
                    reportViewer1.Reset();
                                        
                    this.modelType = SnapPlusModelType.All;                    
                    // This branch passes the sub-farm fields left over from the previous run,
                    // because this dialog does not set them.
                    this.updateModels(this.modelType, this.subFarmGroupName, this.isSubFarm);

                    // The data dump covers SY to EY with no check that the start is not after the
                    // end.
                    List<ReportDAL.DataMerge> dataDump = ReportDAL.Util.getDataDump((int)dlg1.SY.Value, (int)dlg1.EY.Value);

                    // The dump list is bound as DataSet1 through its own binding source.
                    this.dataDumpAnnualCroppingDatabindingSrc.DataSource = dataDump;
                    ReportDataSource rDS = new ReportDataSource();
                    rDS.Name = "DataSet1";
                    rDS.Value = this.dataDumpAnnualCroppingDatabindingSrc;
                    this.reportViewer1.LocalReport.DataSources.Add(rDS);
                    // The resource name contains a space and must match the embedded file name
                    // exactly, space included.
                    this.reportViewer1.LocalReport.ReportEmbeddedResource = "SnapPlus.Reports.Rdlc.Excel.Data Dump.rdlc";
                    this.reportLoaded = true;

                    // For farm Farm1 and SY 2019 the name is "Farm1.2019.AnnualCroppingData"
                    // followed by ISO_Date's text.
                    this.fileName = this.farmName + "." + dlg1.SY.Value.ToString() + ".AnnualCroppingData" + ISO_Date();
                    reportViewer1.LocalReport.DisplayName = this.fileName;
                    // This branch sets the same pair as Precision Recommendations:
                    // doNotRevertReportParams, then InitExcel.
                    this.doNotRevertReportParams = true;
                    this.InitExcel(reportName);
                }
                else
                {
                    reportLoaded = false;
                    dlg1.Close();
                }
            }

            else if (reportName.Equals("Applications Data"))
            {
                // Like Annual Cropping Data, this dialog supplies only a year range. The sub-farm
                // fields from the previous run reach updateModels.
                ApplicationsDataInput dlg1 = new ApplicationsDataInput();

                if (dlg1.ShowDialog() == DialogResult.OK)
                {
                    reportViewer1.Reset();

                    this.modelType = SnapPlusModelType.All;
                    this.updateModels(this.modelType, this.subFarmGroupName, this.isSubFarm);

                    // This covers the SY to EY range with no check that SY is not after EY.
                    List<ReportDAL.DataDumpAllSpreadingApplications> DataDumpAllSpreadingApplications = ReportDAL.Util.getAllSourcesDataDump((int)dlg1.SY.Value, (int)dlg1.EY.Value);
                    DataDumpAllSpreadingApplications.RemoveAll(r => r.Rate <= 0); //ignoring entries with rate <= 0

                    // The list is filtered before binding, so the layout never sees rows with a
                    // rate of zero or below.
                    this.dataDumpAnnualApplicationsDatabindingSrc.DataSource = DataDumpAllSpreadingApplications;
                    ReportDataSource rDS = new ReportDataSource();
                    rDS.Name = "DataSet1";
                    rDS.Value = this.dataDumpAnnualApplicationsDatabindingSrc;
                    this.reportViewer1.LocalReport.DataSources.Add(rDS);
                    this.reportViewer1.LocalReport.ReportEmbeddedResource = "SnapPlus.Reports.Rdlc.Excel.DataDumpAllSpreadingApplications.rdlc";
                    // The Excel button is shown explicitly only in this branch.
                    this.btnExcel.Visible = true;

                    this.reportLoaded = true;

                    // The report name, with its space, goes into the file name:
                    // "Farm1.2021.Applications Data" plus ISO_Date's text.
                    this.fileName = this.farmName + "." + dlg1.SY.Value.ToString() + "." + reportName + ISO_Date();
                    reportViewer1.LocalReport.DisplayName = this.fileName;
                    this.doNotRevertReportParams = true;
                    this.InitExcel(reportName);
                }
                else
                {
                    reportLoaded = false;
                    dlg1.Close();
                }
            }

            // This is a plain if again, so a third chain starts here. Only one branch runs,
            // because no two report names are the same.
            if (reportName.Equals("Lime Report"))
            {
                // The title is "SnapPlus Lime Report", with no extra "Report" suffix, because
                // reportName already ends in it.
                ReportInputForm dlg1 = new ReportInputForm("SnapPlus " + reportName);

                if (dlg1.ShowDialog() == DialogResult.OK)
                {
                    reportViewer1.Reset();

                    this.reportMode = dlg1.getReportMode();
                    this.isSubFarm = dlg1.IsSubFarmMode();
                    this.subFarmGroupName = dlg1.SubFarmGroupName();
                    // The SubFarm text is built right after the group name is read from the
                    // dialog, so it reflects this run's scope.
                    string subFarm = this.getSubFarmGroup(this.isSubFarm, this.subFarmGroupName);
                    this.preparerInfo = dlg1.getPreparerInfo();
                                        
                    this.modelType = SnapPlusModelType.All;
                    
                    // The startYear field is passed to updateModels, while the lime data below
                    // uses SY.
                    this.updateModels(this.modelType, ModelUpdateType.Invalid, this.startYear, this.subFarmGroupName, this.isSubFarm);
                                        
                    ReportParameter param7 = new ReportParameter("SubFarm", subFarm);
                    ReportParameter param8 = new ReportParameter("FarmName", this.farmName);

                    // The lime data follows the dialog year, the report mode and the raw group
                    // name, not the SubFarm text.
                    List<ReportDAL.LimeRecSoilTests> limeReport = ReportDAL.Util.getLimeApplicationData((int)dlg1.SY.Value, this.reportMode, this.subFarmGroupName);
                    this.LimebindingSource.DataSource = limeReport;
                    ReportDataSource rDS = new ReportDataSource();
                    rDS.Name = "DataSet1";
                    rDS.Value = this.LimebindingSource;
                    this.reportViewer1.LocalReport.DataSources.Add(rDS);
                    this.reportViewer1.LocalReport.ReportEmbeddedResource = "SnapPlus.Reports.Rdlc.Reports.LimeApplication.rdlc";
                    // SubFarm, FarmName and PrintBW are the parameters this layout must declare.
                    this.reportViewer1.LocalReport.SetParameters(new ReportParameter[] { param7, param8, ReportParam1 });
                    
                    this.reportLoaded = true;                    

                    // The name uses SY, for example "Farm1.2020.LimeApps.Report".
                    this.fileName = this.farmName + "." + dlg1.SY.Value.ToString() + ".LimeApps.Report";
                    reportViewer1.LocalReport.DisplayName = this.fileName;

                }
                else
                {
                    reportLoaded = false;
                    dlg1.Close();
                }
            }

            else if (reportName.Equals("Annual Manure Production"))
            {
                InputForm dlg1 = new InputForm("SnapPlus " + reportName + " Report");

                if (dlg1.ShowDialog() == DialogResult.OK)
                {
                    reportViewer1.Reset();

                    // The parameters are built right after the reset, before the scope fields are
                    // read. They depend only on farmName and SY.
                    ReportParameter param1 = new ReportParameter("FarmName", this.farmName);
                    ReportParameter param2 = new ReportParameter("StartYear", dlg1.SY.Value.ToString());

                    this.isSubFarm = dlg1.IsSubFarmMode();
                    this.subFarmGroupName = dlg1.SubFarmGroupName();
                    this.preparerInfo = dlg1.getPreparerInfo();

                    this.modelType = SnapPlusModelType.All;

                    // The model update comes before the four lists are built, so they read
                    // recalculated results.
                    this.updateModels(this.modelType, ModelUpdateType.Invalid, this.startYear, this.subFarmGroupName, this.isSubFarm);

                    // All four lists in this branch are keyed only by SY. Report mode and sub-farm
                    // scope are not passed to them.
                    List<ReportDAL.FMAnnualManureProd> annualManureProductionSum = ReportDAL.Util.getAnnualManureProduction((int)dlg1.SY.Value);
                                        
                    this.annualManureProdBindingSource.DataSource = annualManureProductionSum;

                    // A sheet name is added only when its dataset has rows. The order of these
                    // adds must follow the order in which the layout emits its sheets, so that
                    // names line up with sheets.
                    if(annualManureProdBindingSource.Count > 0)
                    {
                        // This is the first sheet name, so with every list non-empty the final
                        // order is Source, LiveStock, Storage, Spreader.
                        this.reportWorkSheetNames.Add("Source");
                    }

                    List<ReportDAL.AnimalsPitsAndSpreaders> animalsData = ReportDAL.Util.createAnimalsPitsAndSpreadersData((int)dlg1.SY.Value);
                    this.animalbindingSource.DataSource = animalsData;

                    if (animalbindingSource.Count > 0)
                    {
                        // For example, if the livestock list is empty, the names become Source,
                        // Storage, Spreader, and the sheets that follow move up by one.
                        this.reportWorkSheetNames.Add("LiveStock");
                    }

                    List<ReportDAL.PitSourcesList> pitSrcList = ReportDAL.Util.createPitSourcesListData((int)dlg1.SY.Value);
                    this.pitsbindingSource.DataSource = pitSrcList;

                    if (pitsbindingSource.Count > 0)
                    {
                        this.reportWorkSheetNames.Add("Storage");
                    }

                    List<ReportDAL.SpreaderSourcesList> spreaderSrcList = ReportDAL.Util.createSpreaderSourcesListData((int)dlg1.SY.Value);
                    this.spreaderbindingSource.DataSource = spreaderSrcList;

                    if (spreaderbindingSource.Count > 0)
                    {
                        this.reportWorkSheetNames.Add("Spreader");
                    }

                    // The four data sources are named DataSet1 to DataSet4 in the same order as
                    // the lists above. Each name must match a dataset in ManureProdEstimator.rdlc.
                    ReportDataSource rDS = new ReportDataSource();
                    rDS.Name = "DataSet1";
                    rDS.Value = this.annualManureProdBindingSource;
                    this.reportViewer1.LocalReport.DataSources.Add(rDS);

                    ReportDataSource rDS1 = new ReportDataSource();
                    rDS1.Name = "DataSet2";
                    rDS1.Value = this.animalbindingSource;
                    this.reportViewer1.LocalReport.DataSources.Add(rDS1);

                    ReportDataSource rDS2 = new ReportDataSource();
                    rDS2.Name = "DataSet3";
                    rDS2.Value = this.pitsbindingSource;
                    this.reportViewer1.LocalReport.DataSources.Add(rDS2);

                    ReportDataSource rDS3 = new ReportDataSource();
                    rDS3.Name = "DataSet4";
                    rDS3.Value = this.spreaderbindingSource;
                    this.reportViewer1.LocalReport.DataSources.Add(rDS3);

                    // The layout is set after its data sources and before SetParameters.
                    this.reportViewer1.LocalReport.ReportEmbeddedResource = "SnapPlus.Reports.Rdlc.Reports.ManureProdEstimator.rdlc";
                    
                    // The parameter order in the array does not matter. ReportViewer matches
                    // parameters by name.
                    this.reportViewer1.LocalReport.SetParameters(new ReportParameter[] { param1, ReportParam1, param2 });
                                        
                    this.reportLoaded = true;

                    // The name uses SY, for example "Farm1.2020.ManureProduction.Report".
                    this.fileName = this.farmName + "." + dlg1.SY.Value.ToString() + ".ManureProduction.Report";
                    reportViewer1.LocalReport.DisplayName = this.fileName;
                    
                }
                else
                {
                    reportLoaded = false;
                    dlg1.Close();
                }
            }

            else if (reportName.Equals("Producers Plan"))
            {
                // ReportInputForm is reused here with its single year control.
                ReportInputForm dlg1 = new ReportInputForm("SnapPlus " + reportName + " Report");

                if (dlg1.ShowDialog() == DialogResult.OK)
                {
                    reportViewer1.Reset();

                    this.reportMode = dlg1.getReportMode();
                    this.isSubFarm = dlg1.IsSubFarmMode();
                    this.subFarmGroupName = dlg1.SubFarmGroupName();
                    // subFarmGroupName without a this prefix is the field read on the line above.
                    string subFarm = this.getSubFarmGroup(this.isSubFarm, subFarmGroupName);
                    this.preparerInfo = dlg1.getPreparerInfo();

                    this.modelType = SnapPlusModelType.All;

                    // The startYear field is passed to updateModels. The two lists below use SY
                    // instead.
                    this.updateModels(this.modelType, ModelUpdateType.Invalid, this.startYear, this.subFarmGroupName, this.isSubFarm);

                    ReportParameter param7 = new ReportParameter("SubFarm", subFarm);
                    ReportParameter param8 = new ReportParameter("FarmName", this.farmName);

                    // Both lists here take SY, the report mode and the raw group name.
                    List<ReportDAL.NutrientAppsField> nutrientmanure = ReportDAL.Util.getNutrientSourcesList((int)dlg1.SY.Value, this.reportMode, this.subFarmGroupName);
                    this.producersPlanBindingSource.DataSource = nutrientmanure;

                    List<ReportDAL.ManureSourcesApps> Acrage = ReportDAL.Util.getManureSourcesandApp((int)dlg1.SY.Value, this.reportMode, this.subFarmGroupName);
                    this.TotalFarmAcreBindingSource.DataSource = Acrage;

                    // The nutrient list becomes DataSet1 and the acreage list DataSet2, and the
                    // names must match ProducersPlan.rdlc.
                    ReportDataSource rDS = new ReportDataSource();
                    rDS.Name = "DataSet1";
                    rDS.Value = this.producersPlanBindingSource;
                    this.reportViewer1.LocalReport.DataSources.Add(rDS);


                    ReportDataSource rDS1 = new ReportDataSource();
                    rDS1.Name = "DataSet2";
                    rDS1.Value = this.TotalFarmAcreBindingSource;
                    this.reportViewer1.LocalReport.DataSources.Add(rDS1);

                    this.reportViewer1.LocalReport.ReportEmbeddedResource = "SnapPlus.Reports.Rdlc.Reports.ProducersPlan.rdlc";
                    
                    this.reportViewer1.LocalReport.SetParameters(new ReportParameter[] { param7, param8, ReportParam1 });

                    this.reportLoaded = true;                    

                    // For SY 2020 the name is "Farm1.2020.ProducersPlan.Report".
                    this.fileName = this.farmName + "." + dlg1.SY.Value.ToString() + ".ProducersPlan.Report";
                    reportViewer1.LocalReport.DisplayName = this.fileName;
                    
                }
                else
                {
                    reportLoaded = false;
                    dlg1.Close();
                }
            }

            else if (reportName.Equals("Applications Summary"))
            {
                // The Narrative dialog class supplies the start and end years for this summary.
                NarrativeReportInputForm dlg1 = new NarrativeReportInputForm("SnapPlus " + reportName + " Report");

                if (dlg1.ShowDialog() == DialogResult.OK)
                {
                    // verifyInputParams gates this branch. When it fails, the viewer is not reset
                    // and the previous report stays on screen.
                    if (this.verifyInputParams((int)dlg1.SY.Value, (int)dlg1.EY.Value))
                    {
                        reportViewer1.Reset();

                        // The scope fields are written only after the year check passes, so a
                        // failed check leaves them unchanged.
                        this.reportMode = dlg1.getReportMode();
                        this.isSubFarm = dlg1.IsSubFarmMode();
                        this.subFarmGroupName = dlg1.SubFarmGroupName();
                        string subFarm = this.getSubFarmGroup(this.isSubFarm, this.subFarmGroupName);
                        this.preparerInfo = dlg1.getPreparerInfo();

                        this.modelType = SnapPlusModelType.All;

                        // The startYear field is passed to updateModels, while the lists below
                        // span SY to EY.
                        this.updateModels(this.modelType, ModelUpdateType.Invalid, this.startYear, this.subFarmGroupName, this.isSubFarm);

                        ReportParameter param7 = new ReportParameter("SubFarm", subFarm);
                        ReportParameter param8 = new ReportParameter("FarmName", this.farmName);

                        // Zero and an empty string are passed for the last two arguments of
                        // createManureTrackingNutrientSources.
                        List<ReportDAL.ManureTrackingNutrientSources> manureProd = ReportDAL.Util.createManureTrackingNutrientSources((int)dlg1.SY.Value, (int)dlg1.EY.Value, 0, "");
                        this.manureTrackingbindingSource.DataSource = manureProd;
                        // ManureProd is added before AnnualNPK, which matches the DataSet1 then
                        // DataSet2 order below.
                        if (manureTrackingbindingSource.Count > 0)
                        {
                            this.reportWorkSheetNames.Add("ManureProd");
                        }

                        // The NPK list takes the report mode and raw group name. The manure list
                        // above does not take them.
                        List<ReportDAL.ModelResultsNutMgt> annualSumNPK = ReportDAL.Util.computeAnnualNPKProducedAndApplied((int)dlg1.SY.Value, (int)dlg1.EY.Value, this.reportMode, this.subFarmGroupName);
                        this.ApplicationsSummarySource.DataSource = annualSumNPK;
                        if (ApplicationsSummarySource.Count > 0)
                        {
                            this.reportWorkSheetNames.Add("AnnualNPK");
                        }

                        ReportDataSource rDS = new ReportDataSource();
                        rDS.Name = "DataSet1";
                        rDS.Value = this.manureTrackingbindingSource;
                        this.reportViewer1.LocalReport.DataSources.Add(rDS);


                        ReportDataSource rDS1 = new ReportDataSource();
                        rDS1.Name = "DataSet2";
                        rDS1.Value = this.ApplicationsSummarySource;
                        this.reportViewer1.LocalReport.DataSources.Add(rDS1);

                        // This resource name contains a space and must match the embedded file
                        // name exactly.
                        this.reportViewer1.LocalReport.ReportEmbeddedResource = "SnapPlus.Reports.Rdlc.Reports.Applications Summary.rdlc";

                        this.reportViewer1.LocalReport.SetParameters(new ReportParameter[] { param7, param8, ReportParam1 });

                        this.reportLoaded = true;                        

                        // Although the report is Applications Summary, the name uses the tag
                        // ManureTrends, for example "Farm1.2020.ManureTrends.Report".
                        this.fileName = this.farmName + "." + dlg1.SY.Value.ToString() + ".ManureTrends.Report";
                        reportViewer1.LocalReport.DisplayName = this.fileName;
                        
                    }
                    else
                    {
                        MessageBox.Show("Start Year should be lesser than End Year");
                        reportLoaded = false;
                    }
                }
                else
                {
                    reportLoaded = false;
                    dlg1.Close();
                }
            }

            else if (reportName.Equals("Transect Survey"))
            {
                // The transect dialog has no year controls. It supplies an update type that goes
                // to updateModels.
                TransectSurveyInputForm dlg1 = new TransectSurveyInputForm("SnapPlus " + reportName);

                if (dlg1.ShowDialog() == DialogResult.OK)
                {
                    reportViewer1.Reset();

                    this.reportMode = dlg1.getReportMode();
                    this.isSubFarm = dlg1.IsSubFarmMode();
                    this.subFarmGroupName = dlg1.SubFarmGroupName();
                    string subFarm = this.getSubFarmGroup(this.isSubFarm, this.subFarmGroupName);
                    this.preparerInfo = dlg1.getPreparerInfo();
                    
                    // Only the erosion models are updated, with the update type from the dialog.
                    this.modelType = SnapPlusModelType.Erosion;

                    // For the Compaction model, the dialog supplies the model update type itself.
                    this.updateModels(this.modelType, dlg1.UpdateType, this.subFarmGroupName, this.isSubFarm);

                    ReportParameter param7 = new ReportParameter("SubFarm", subFarm);
                    ReportParameter param8 = new ReportParameter("FarmName", this.farmName);

                    // The survey list takes only the mode and raw group name, with no year.
                    List<ReportDAL.TransectSurvey> transsect = ReportDAL.Util.getTransectSurvey(this.reportMode, this.subFarmGroupName);
                    this.TransectSurveySource.DataSource = transsect;
                    ReportDataSource rDS = new ReportDataSource();
                    rDS.Name = "DataSet1";
                    rDS.Value = this.TransectSurveySource;
                    this.reportViewer1.LocalReport.DataSources.Add(rDS);
                    this.reportViewer1.LocalReport.ReportEmbeddedResource = "SnapPlus.Reports.Rdlc.Reports.TransectSurveyReport.rdlc";
                    
                    this.reportViewer1.LocalReport.SetParameters(new ReportParameter[] { param7, param8, ReportParam1 });
                    
                    this.reportLoaded = true;                    

                    // The file name has no year part: "Farm1.TransectSurvey.Report".
                    this.fileName = this.farmName + ".TransectSurvey.Report";
                    reportViewer1.LocalReport.DisplayName = this.fileName;                    
                }
                else
                {
                    reportLoaded = false;
                    dlg1.Close();
                }
            }

            else if (reportName.Equals("P Trade"))
            {
                // P Trade uses the same dialog class as Sediment Trade.
                SnapPlus.Reports.Dialogs.PTradeInputForm dlg1 = new SnapPlus.Reports.Dialogs.PTradeInputForm(reportName);

                if (dlg1.ShowDialog() == DialogResult.OK)
                {
                    reportViewer1.Reset();

                    this.reportMode = dlg1.getReportMode();
                    // Convert.ToInt32 rounds a fractional value to the nearest integer (halves to
                    // even), while the (int) casts elsewhere truncate. For whole-number values the
                    // two agree.
                    this.startYear = Convert.ToInt32(dlg1.SY.Value);
                    this.isSubFarm = dlg1.IsSubFarmMode();
                    this.subFarmGroupName = dlg1.SubFarmGroupName();
                    // The SubFarm text is built from the fields just read, so it reflects this
                    // run's scope.
                    string subFarm = this.getSubFarmGroup(this.isSubFarm, this.subFarmGroupName);
                    this.preparerInfo = dlg1.getPreparerInfo();
                    
                    // modelType is set to PTrade, but this branch makes no updateModels call, so
                    // the value is only stored.
                    this.modelType = SnapPlusModelType.PTrade;

                    ReportParameter param7 = new ReportParameter("SubFarm", subFarm);
                    ReportParameter param8 = new ReportParameter("FarmName", this.farmName);

                    // Models are not recalculated in this branch. Instead, GetPTradeResults
                    // receives the dialog's ModelUpdate choice.
                    List<ReportDAL.PTradeResult> pResult = ReportDAL.Util.GetPTradeResults(dlg1.ModelUpdate, this.reportMode, this.subFarmGroupName, this.startYear);
                    this.pTradeBindingSource.DataSource = pResult;
                    // This constructor sets the name and value at once, which is the same as
                    // setting Name and Value separately as the other branches do.
                    ReportDataSource rDS = new ReportDataSource("DataSet1", this.pTradeBindingSource);

                    // The ineligible list is derived from pResult, so it must be computed after
                    // pResult.
                    List<ReportDAL.PTradeResult> ineligibleForPTrade = ReportDAL.Util.GetIneligibleForPtrade(pResult, this.reportMode, this.subFarmGroupName);
                    // The ineligible list takes the eligible results and the same mode and scope.
                    this.pTradeIneligibleBindingSource.DataSource = ineligibleForPTrade;
                    ReportDataSource rDS1 = new ReportDataSource("DataSet2", this.pTradeIneligibleBindingSource);

                    // Errors while binding or setting parameters are logged and not rethrown. When
                    // that happens, reportLoaded is not set in this branch.
                    try
                    {
                        // Both Add calls are inside the try, so a failure here also skips the
                        // layout, the parameters and the file name.
                        this.reportViewer1.LocalReport.DataSources.Add(rDS);
                        this.reportViewer1.LocalReport.DataSources.Add(rDS1);
                        this.reportViewer1.LocalReport.ReportEmbeddedResource = "SnapPlus.Reports.Rdlc.Reports.PTrade.rdlc";

                        this.reportViewer1.LocalReport.SetParameters(new ReportParameter[] { param7, param8, ReportParam1 });

                        this.reportLoaded = true;                        

                        // The name has no year: "Farm1.PTrade.Report".
                        this.fileName = this.farmName + ".PTrade.Report";
                        reportViewer1.LocalReport.DisplayName = this.fileName;
                        
                    }
                    catch (Exception Exce)
                    {
                        // This overload of WriteEntry is given only a message, with no location or
                        // level as in the other log calls.
                        SnapPlus.Logging.Syslog.Log.WriteEntry("Problem launching  report " + reportName + ":" + Exce.Message + Exce.Source);
                    }
                }
                else
                {
                    reportLoaded = false;
                    dlg1.Close();
                }
            }

            else if (reportName.Equals("Soil Test - Sample Log"))
            {
                // This dialog supplies two check boxes and a scope, but no year or preparer
                // information.
                SoilTestSummaryLogInputForm dlg1 = new SoilTestSummaryLogInputForm();
                // This is reset before the dialog opens, so a cancelled dialog leaves it false.
                includePlowdepth = false;

                if (dlg1.ShowDialog() == DialogResult.OK)
                {
                    // preparerInfo is not read in this branch, so it keeps the earlier run's
                    // value.
                    reportViewer1.Reset();

                    this.reportMode = dlg1.getReportMode();
                    this.isSubFarm = dlg1.IsSubFarmMode();
                    this.subFarmGroupName = dlg1.SubFarmGroupName();
                    
                    this.modelType = SnapPlusModelType.All;

                    // The startYear field is passed, because the dialog has no year of its own.
                    this.updateModels(this.modelType, ModelUpdateType.Invalid, this.startYear, this.subFarmGroupName, this.isSubFarm);

                    // checkBox1 and checkBox3 are passed positionally. checkBox1 also sets
                    // includePlowdepth further down.
                    List<ReportDAL.SoilTestSummaryLog> m_SoilTestSummaryLog = ReportDAL.Util.getSoilTestSummaryLog(dlg1.checkBox1.Checked, dlg1.checkBox3.Checked, this.reportMode, this.subFarmGroupName);

                    // The log list is bound through soilTstSummaryLogbindingSrc as DataSet1.
                    this.soilTstSummaryLogbindingSrc.DataSource = m_SoilTestSummaryLog;

                    // The non-responsive field list uses the current crop year, not a year from
                    // the dialog.
                    string fieldListStr = ReportDAL.Util.IsFieldNonResponsive(DateTimeUtil.getCropYear(), this.reportMode, this.subFarmGroupName);

                    // fieldList is a field, not a local variable. It is consumed elsewhere when
                    // the viewer is set up.
                    fieldList = new ReportParameter("NonResponsiveFieldList", fieldListStr);
                                        
                    ReportDataSource rDS = new ReportDataSource();
                    rDS.Name = "DataSet1";
                    rDS.Value = this.soilTstSummaryLogbindingSrc;
                    this.reportViewer1.LocalReport.DataSources.Add(rDS);

                    // includePlowdepth follows checkBox1. Since the field was cleared before the
                    // dialog opened, it is false whenever checkBox1 is unchecked.
                    if (dlg1.checkBox1.Checked)
                    {
                        includePlowdepth = true;
                    }

                    this.reportLoaded = true;

                    // This first display name, "Farm1-Soil Test - Sample Log", is replaced a few
                    // lines below before the method returns.
                    this.fileName = this.farmName + "-" + reportName;
                    reportViewer1.LocalReport.DisplayName = this.fileName;

                    // This second assignment decides the final display name.
                    this.fileName = this.farmName + ".SoilSampleLog.Report " + ISO_Date();
                    reportViewer1.LocalReport.DisplayName = this.fileName;
                    // InitExcel is called here, but doNotRevertReportParams is not set in this
                    // branch, unlike the data dump branches.
                    this.InitExcel(reportName);
                }
                else
                {
                    reportLoaded = false;
                    dlg1.Close();
                }
            }

            else if (reportName.Equals("$Spreading Plan"))
            {
                // The spreading plan dialog offers a separate or consolidated layout, a cost
                // option and a field-notes option.
                SpreadingPlanInputForm dlg1 = new SpreadingPlanInputForm();
                // This is reset before the dialog opens.
                spreadingPlanMode = 0;

                if (dlg1.ShowDialog() == DialogResult.OK)
                {
                    reportViewer1.Reset();

                    this.reportMode = dlg1.getReportMode();
                    this.isSubFarm = dlg1.IsSubFarmMode();
                    this.subFarmGroupName = dlg1.SubFarmGroupName();
                    // The SubFarm text is built from this run's scope, right after it is read.
                    string subFarm = this.getSubFarmGroup(this.isSubFarm, this.subFarmGroupName);
                    this.preparerInfo = dlg1.getPreparerInfo();

                    this.modelType = SnapPlusModelType.All;

                    // The startYear field is passed to updateModels, while all the lists below use
                    // SY.
                    this.updateModels(this.modelType, ModelUpdateType.Invalid, this.startYear, this.subFarmGroupName, this.isSubFarm);

                    // bool.ToString gives "True" or "False", and this text is passed as the
                    // IncludeFieldNotes parameter.
                    ReportParameter param7 = new ReportParameter("IncludeFieldNotes", dlg1.checkBox2.Checked.ToString());
                    ReportParameter param8 = new ReportParameter("SubFarm", subFarm);
                    ReportParameter param9 = new ReportParameter("FarmName", this.farmName);
                    ReportParameter param10 = new ReportParameter("StartYear", dlg1.SY.Value.ToString());

                    // The manure production list is keyed only by SY. The fertilizer, lime and
                    // notes lists below also take the mode and scope.
                    List<ReportDAL.FMAnnualManureProd> annualManureProductionSum = ReportDAL.Util.getAnnualManureProduction((int)dlg1.SY.Value);
                    this.annualManureProdBindingSource.DataSource = annualManureProductionSum;

                    List<ReportDAL.FertilizerSummaryList> annualManureProductionNv2 = ReportDAL.Util.getFertilizerSourcesList((int)dlg1.SY.Value, this.reportMode, this.subFarmGroupName);
                    this.getFertilizerSrcSummaryBindingSrc.DataSource = annualManureProductionNv2;
                    
                    List<ReportDAL.LimeAppsList> annualManureProductionLime = ReportDAL.Util.getLimeSourcesSummary((int)dlg1.SY.Value, this.reportMode, this.subFarmGroupName);
                    this.getLimeSrcSummaryBindingSrc.DataSource = annualManureProductionLime;

                    List<ReportDAL.FieldNotes> fieldNotes = ReportDAL.Util.getFieldNotes(this.reportMode, this.subFarmGroupName);
                    // The field notes go into calculateExcessNApps, the same binding source the
                    // nutrient plan and soil conservation branches reuse for notes.
                    this.calculateExcessNApps.DataSource = fieldNotes;

                    // The zero arguments are passed as they stand. The result is bound but not
                    // added as a data source in any mode.
                    List<ReportDAL.ManureAppSWQMAFields> spsLimitedFieldManureApps = ReportDAL.Util.getManureAppSWQMAFieldsList(0, 0, this.reportMode, this.subFarmGroupName);
                    this.SWQMAfieldsWithManureBindingSrc.DataSource = spsLimitedFieldManureApps;

                    // The radio button chooses separate (radioButton1) or consolidated
                    // (radioButton2) layouts. checkBox1 adds cost. That gives modes 0 to 3. If
                    // neither radio button is checked, no data source or layout is set and the
                    // mode stays 0.
                    if (dlg1.radioButton1.Checked && !dlg1.checkBox1.Checked)
                    {
                        // Mode 0 is separate layouts without cost. It reads manure and fertilizer
                        // applications into two lists.
                        spreadingPlanMode = 0;
                        List<ReportDAL.ManureAppsList> manureSPlanSum = ReportDAL.Util.getNutrientSourcesSummary((int)dlg1.SY.Value, this.reportMode, this.subFarmGroupName);
                        this.getManureApps.DataSource = manureSPlanSum;

                        List<ReportDAL.FertilizerAppsList> fertSPlanSum = ReportDAL.Util.getFertilizerSourcesSummary((int)dlg1.SY.Value, this.reportMode, this.subFarmGroupName);
                        this.getFertilizerApps.DataSource = fertSPlanSum;

                        // The six data sources are DataSet1 to DataSet6, and each must match a
                        // dataset in SpreadingPlan.rdlc.
                        ReportDataSource rDS = new ReportDataSource();
                        rDS.Name = "DataSet1";
                        rDS.Value = this.annualManureProdBindingSource;
                        this.reportViewer1.LocalReport.DataSources.Add(rDS);

                        ReportDataSource rDS1 = new ReportDataSource();
                        rDS1.Name = "DataSet2";
                        rDS1.Value = this.getFertilizerSrcSummaryBindingSrc;
                        this.reportViewer1.LocalReport.DataSources.Add(rDS1);

                        ReportDataSource rDS2 = new ReportDataSource();
                        rDS2.Name = "DataSet3";
                        rDS2.Value = this.getManureApps;
                        this.reportViewer1.LocalReport.DataSources.Add(rDS2);

                        ReportDataSource rDS3 = new ReportDataSource();
                        rDS3.Name = "DataSet4";
                        rDS3.Value = this.getFertilizerApps;
                        this.reportViewer1.LocalReport.DataSources.Add(rDS3);

                        ReportDataSource rDS4 = new ReportDataSource();
                        rDS4.Name = "DataSet5";
                        rDS4.Value = this.getLimeSrcSummaryBindingSrc;
                        this.reportViewer1.LocalReport.DataSources.Add(rDS4);

                        ReportDataSource rDS5 = new ReportDataSource();
                        rDS5.Name = "DataSet6";
                        rDS5.Value = this.calculateExcessNApps;
                        this.reportViewer1.LocalReport.DataSources.Add(rDS5);

                        this.reportViewer1.LocalReport.ReportEmbeddedResource = "SnapPlus.Reports.Rdlc.Reports.SpreadingPlan.rdlc";
                    }

                    else if (dlg1.radioButton2.Checked && !dlg1.checkBox1.Checked)
                    {
                        // Mode 1 is consolidated without cost. One combined list fills
                        // getManureApps, and getFertilizerApps is not refilled.
                        spreadingPlanMode = 1;
                        List<ReportDAL.ManureAppsList> allSPlanSum = ReportDAL.Util.getAllSourcesSummary((int)dlg1.SY.Value, this.reportMode, this.subFarmGroupName);
                        this.getManureApps.DataSource = allSPlanSum;

                        // Consolidated layouts take four data sources: production, fertilizer
                        // sources, combined applications and notes.
                        ReportDataSource rDS = new ReportDataSource();
                        rDS.Name = "DataSet1";
                        rDS.Value = this.annualManureProdBindingSource;
                        this.reportViewer1.LocalReport.DataSources.Add(rDS);

                        ReportDataSource rDS1 = new ReportDataSource();
                        rDS1.Name = "DataSet2";
                        rDS1.Value = this.getFertilizerSrcSummaryBindingSrc;
                        this.reportViewer1.LocalReport.DataSources.Add(rDS1);

                        ReportDataSource rDS2 = new ReportDataSource();
                        rDS2.Name = "DataSet3";
                        rDS2.Value = this.getManureApps;
                        this.reportViewer1.LocalReport.DataSources.Add(rDS2);

                        ReportDataSource rDS3 = new ReportDataSource();
                        rDS3.Name = "DataSet4";
                        rDS3.Value = this.calculateExcessNApps;
                        this.reportViewer1.LocalReport.DataSources.Add(rDS3);

                        this.reportViewer1.LocalReport.ReportEmbeddedResource = "SnapPlus.Reports.Rdlc.Reports.SpreadingPlanConsolidated.rdlc";
                    }

                    else if (dlg1.radioButton1.Checked && dlg1.checkBox1.Checked)
                    {
                        // Mode 2 loads the same data as mode 0 but uses the layout with costs.
                        spreadingPlanMode = 2;
                        List<ReportDAL.ManureAppsList> manureSPlanSum = ReportDAL.Util.getNutrientSourcesSummary((int)dlg1.SY.Value, this.reportMode, this.subFarmGroupName);
                        this.getManureApps.DataSource = manureSPlanSum;

                        List<ReportDAL.FertilizerAppsList> fertSPlanSum = ReportDAL.Util.getFertilizerSourcesSummary((int)dlg1.SY.Value, this.reportMode, this.subFarmGroupName);
                        this.getFertilizerApps.DataSource = fertSPlanSum;

                        // These six data sources follow the same order and names as in mode 0.
                        ReportDataSource rDS = new ReportDataSource();
                        rDS.Name = "DataSet1";
                        rDS.Value = this.annualManureProdBindingSource;
                        this.reportViewer1.LocalReport.DataSources.Add(rDS);

                        ReportDataSource rDS1 = new ReportDataSource();
                        rDS1.Name = "DataSet2";
                        rDS1.Value = this.getFertilizerSrcSummaryBindingSrc;
                        this.reportViewer1.LocalReport.DataSources.Add(rDS1);

                        ReportDataSource rDS2 = new ReportDataSource();
                        rDS2.Name = "DataSet3";
                        rDS2.Value = this.getManureApps;
                        this.reportViewer1.LocalReport.DataSources.Add(rDS2);

                        ReportDataSource rDS3 = new ReportDataSource();
                        rDS3.Name = "DataSet4";
                        rDS3.Value = this.getFertilizerApps;
                        this.reportViewer1.LocalReport.DataSources.Add(rDS3);

                        ReportDataSource rDS4 = new ReportDataSource();
                        rDS4.Name = "DataSet5";
                        rDS4.Value = this.getLimeSrcSummaryBindingSrc;
                        this.reportViewer1.LocalReport.DataSources.Add(rDS4);

                        ReportDataSource rDS5 = new ReportDataSource();
                        rDS5.Name = "DataSet6";
                        rDS5.Value = this.calculateExcessNApps;
                        this.reportViewer1.LocalReport.DataSources.Add(rDS5);

                        this.reportViewer1.LocalReport.ReportEmbeddedResource = "SnapPlus.Reports.Rdlc.Reports.SpreadingPlanSeperatedWithCost.rdlc";
                    }

                    else if (dlg1.radioButton2.Checked && dlg1.checkBox1.Checked)
                    {
                        // Mode 3 loads the same data as mode 1 but uses the consolidated layout
                        // with costs.
                        spreadingPlanMode = 3;
                        List<ReportDAL.ManureAppsList> allSPlanSum = ReportDAL.Util.getAllSourcesSummary((int)dlg1.SY.Value, this.reportMode, this.subFarmGroupName);
                        this.getManureApps.DataSource = allSPlanSum;

                        ReportDataSource rDS = new ReportDataSource();
                        rDS.Name = "DataSet1";
                        rDS.Value = this.annualManureProdBindingSource;
                        this.reportViewer1.LocalReport.DataSources.Add(rDS);

                        ReportDataSource rDS1 = new ReportDataSource();
                        rDS1.Name = "DataSet2";
                        rDS1.Value = this.getFertilizerSrcSummaryBindingSrc;
                        this.reportViewer1.LocalReport.DataSources.Add(rDS1);

                        ReportDataSource rDS2 = new ReportDataSource();
                        rDS2.Name = "DataSet3";
                        rDS2.Value = this.getManureApps;
                        this.reportViewer1.LocalReport.DataSources.Add(rDS2);

                        ReportDataSource rDS3 = new ReportDataSource();
                        rDS3.Name = "DataSet4";
                        rDS3.Value = this.calculateExcessNApps;
                        this.reportViewer1.LocalReport.DataSources.Add(rDS3);

                        this.reportViewer1.LocalReport.ReportEmbeddedResource = "SnapPlus.Reports.Rdlc.Reports.SpreadingPlanConsolidatedWithCost.rdlc";
                    }

                    // Sheet names are listed in the order each layout emits its sheets. Separate
                    // layouts (0 and 2) have six candidate sheets. Consolidated layouts (1 and 3)
                    // have four, and there manure and fertilizer applications are combined into
                    // NutApps.
                    if (spreadingPlanMode == 0 || spreadingPlanMode == 2)
                    {
                        // For example, with no lime rows and every other list non-empty, mode 0
                        // gives ManureSrc, ManureApps, FertSrc, FertApps, Notes: five names.
                        if (annualManureProdBindingSource.Count > 0)
                        {
                            this.reportWorkSheetNames.Add("ManureSrc");
                        }
                        if (getManureApps.Count > 0)
                        {
                            this.reportWorkSheetNames.Add("ManureApps");
                        }
                        if (getFertilizerSrcSummaryBindingSrc.Count > 0)
                        {
                            this.reportWorkSheetNames.Add("FertSrc");
                        }
                        if (getFertilizerApps.Count > 0)
                        {
                            this.reportWorkSheetNames.Add("FertApps");
                        }
                        if (getLimeSrcSummaryBindingSrc.Count > 0)
                        {
                            this.reportWorkSheetNames.Add("Lime");
                        }
                        if (calculateExcessNApps.Count > 0)
                        {
                            this.reportWorkSheetNames.Add("Notes");
                        }
                    }
                    else if (spreadingPlanMode == 1 || spreadingPlanMode == 3)
                    {
                        // For example, with every list non-empty, mode 1 gives ManureSrc, FertSrc,
                        // NutApps, Notes.
                        if (annualManureProdBindingSource.Count > 0)
                        {
                            this.reportWorkSheetNames.Add("ManureSrc");
                        }
                        if (getFertilizerSrcSummaryBindingSrc.Count > 0)
                        {
                            this.reportWorkSheetNames.Add("FertSrc");
                        }
                        if (getManureApps.Count > 0)
                        {
                            this.reportWorkSheetNames.Add("NutApps");
                        }
                        if (calculateExcessNApps.Count > 0)
                        {
                            this.reportWorkSheetNames.Add("Notes");
                        }
                    }

                    // reportLoaded becomes true even when neither radio button was checked and no
                    // layout was set.
                    this.reportLoaded = true;

                    // Every layout chosen above must declare all five of these parameters.
                    this.reportViewer1.LocalReport.SetParameters(new ReportParameter[] { param7, param8, param9, ReportParam1, param10 });

                    // For SY 2020 the name is "Farm1.2020.SpreadPlan.Report".
                    this.fileName = this.farmName + "." + dlg1.SY.Value.ToString() + ".SpreadPlan.Report";
                    reportViewer1.LocalReport.DisplayName = this.fileName;
                    
                }
                else
                {
                    reportLoaded = false;
                    dlg1.Close();
                }

            }

            else if (reportName.Equals("Nutrient Management Plan"))
            {
                // This dialog supplies a year, a field-notes option, a scope and preparer details.
                NutrientManagementPlanInputForm dlg1 = new NutrientManagementPlanInputForm("SnapPlus " + reportName);

                if (dlg1.ShowDialog() == DialogResult.OK)
                {
                    reportViewer1.Reset();

                    this.reportMode = dlg1.getReportMode();
                    this.isSubFarm = dlg1.IsSubFarmMode();
                    this.subFarmGroupName = dlg1.SubFarmGroupName();
                    string subFarm = this.getSubFarmGroup(this.isSubFarm, this.subFarmGroupName);
                    this.preparerInfo = dlg1.getPreparerInfo();

                    this.modelType = SnapPlusModelType.All;

                    // The startYear field is passed, while the plan data below uses SY.
                    this.updateModels(this.modelType, ModelUpdateType.Invalid, this.startYear, this.subFarmGroupName, this.isSubFarm);

                    ReportParameter param7 = new ReportParameter("SubFarm", subFarm);
                    ReportParameter param8 = new ReportParameter("IncludeFieldNotes", dlg1.checkBox2.Checked.ToString());
                    ReportParameter param9 = new ReportParameter("FarmName", this.farmName);

                    // The plan rows drive both DataSet1 and the total acreage parameter below.
                    List<ReportDAL.NutrientManagementPlan> nutMgtPlan = ReportDAL.Util.getNutMgtData((int)dlg1.SY.Value, this.reportMode, this.subFarmGroupName);
                    this.nutMgtPlanBindingSrc.DataSource = nutMgtPlan;

                    ReportDataSource rDS = new ReportDataSource();
                    rDS.Name = "DataSet1";
                    // rDS is only built here. Whether it is added depends on the excess N checks
                    // below.
                    rDS.Value = this.nutMgtPlanBindingSrc;

                    // The restrictions lookup takes no year or scope, so it covers all crops.
                    List<ReportDAL.LookUpCropDataRestrictions> restrictionsList = ReportDAL.Util.lookUpRestrictionsData();
                    this.restrictionsListBindingSrc.DataSource = restrictionsList;
                    ReportDataSource rDS1 = new ReportDataSource();
                    rDS1.Name = "DataSet2";
                    rDS1.Value = this.restrictionsListBindingSrc;
                    this.reportViewer1.LocalReport.DataSources.Add(rDS1);

                    List<ReportDAL.FieldNotes> fieldNotes = ReportDAL.Util.getFieldNotes(this.reportMode, this.subFarmGroupName);
                    this.calculateExcessNApps.DataSource = fieldNotes;
                    ReportDataSource rDS2 = new ReportDataSource();
                    rDS2.Name = "DataSet3";
                    rDS2.Value = this.calculateExcessNApps;
                    this.reportViewer1.LocalReport.DataSources.Add(rDS2);

                    string totalFarmAcre = "";
                    // The n0 format rounds and groups digits using the current culture. For
                    // example, 1234.6 acres becomes "1,235".
                    totalFarmAcre = nutMgtPlan.Sum(t => t.Acres).ToString("n0");

                    // The total acreage goes to the layout as text, formatted as shown above.
                    ReportParameter param10 = new ReportParameter("TotalFarmAcres", totalFarmAcre);

                    // A levelN of 3 on any row is enough to trigger the excess N dialog. The loop
                    // stops at the first match.
                    foreach (SnapPlus.ReportDAL.NutrientManagementPlan nutPlan in nutMgtPlan)
                    {
                        if (nutPlan.levelN == 3)
                        {
                            // IsExcessN is a field, and it is cleared at the end of this branch
                            // after both paths have read it.
                            IsExcessN = true;
                            break;
                        }
                    }

                    // DataSet2 and DataSet3 are already added at this point. DataSet1 (rDS) is
                    // added only after the user confirms the dialog. On Cancel no layout is set
                    // and reportLoaded becomes false.
                    if (IsExcessN)
                    {
                        // dialog is a field, so the DialogExcessN instance stays referenced after
                        // this branch ends.
                        dialog = new DialogExcessN();
                        if (dialog.ShowDialog() == DialogResult.OK)
                        {


                            this.reportViewer1.LocalReport.DataSources.Add(rDS);
                            this.reportViewer1.LocalReport.ReportEmbeddedResource = "SnapPlus.Reports.Rdlc.Reports.NutrientManagementReport.rdlc";
                            // IncludeFieldNotes is set only on this path and is cleared again at
                            // the end of the branch, before restoreReportViewerSettings runs.
                            IncludeFieldNotes = true;
                            // The parameter order differs from the other branches, but parameters
                            // are matched by name.
                            this.reportViewer1.LocalReport.SetParameters(new ReportParameter[] { param8, param7, param9, param10, ReportParam1 });
                            reportLoaded = true;
                            // The excess N path uses a name with no year, for example
                            // "Farm1-Nutrient Management Plan".
                            this.fileName = this.farmName + "-" + reportName;
                            reportViewer1.LocalReport.DisplayName = this.fileName;                            
                        }
                        else if (dialog.DialogResult == DialogResult.Cancel)
                        {
                            // A result other than OK or Cancel leaves reportLoaded at its earlier
                            // value.
                            reportLoaded = false;
                        }
                    }
                    // This is a separate if, not an else. After the excess N path IsExcessN is
                    // still true, so this block does not run a second time.
                    if (!IsExcessN)
                    {
                        this.reportViewer1.LocalReport.DataSources.Add(rDS);
                        this.reportViewer1.LocalReport.ReportEmbeddedResource = "SnapPlus.Reports.Rdlc.Reports.NutrientManagementReport.rdlc";
                        this.reportViewer1.LocalReport.SetParameters(new ReportParameter[] { param8, param7, param9, param10, ReportParam1 });
                        this.reportLoaded = true;

                        // The file name differs by path: the excess N path uses farm-reportName,
                        // and this path uses farm.year.NutMan.Report.
                        this.fileName = this.farmName + "." + dlg1.SY.Value.ToString() + ".NutMan.Report";
                        reportViewer1.LocalReport.DisplayName = this.fileName;
                        
                    }
                    // These are fields, so they are cleared here to stop the next run from seeing
                    // this run's excess N state.
                    IsExcessN = false;
                    IncludeFieldNotes = false;
                }
                else
                {
                    reportLoaded = false;
                    // Clearing dialog on cancel drops the reference held by the field from an
                    // earlier excess N run.
                    dialog = null;
                    dlg1.Close();
                }
            }

            else if (reportName.Equals("Soil Conservation"))
            {
                // This dialog supplies a scope, a field-notes option and preparer details, but no
                // year.
                SoilConservationInputForm dlg1 = new SoilConservationInputForm("SnapPlus " + reportName + " Report");

                if (dlg1.ShowDialog() == DialogResult.OK)
                {
                    reportViewer1.Reset();

                    this.reportMode = dlg1.getReportMode();
                    this.isSubFarm = dlg1.IsSubFarmMode();
                    this.subFarmGroupName = dlg1.SubFarmGroupName();
                    string subFarm = this.getSubFarmGroup(this.isSubFarm, this.subFarmGroupName);

                    // The parameters are built from the dialog before the model update runs, but
                    // they depend only on dialog values and farmName.
                    ReportParameter param7 = new ReportParameter("SubFarm", subFarm);
                    ReportParameter param8 = new ReportParameter("IncludeFieldNotes", dlg1.chkIncludeFieldNotes.Checked.ToString());
                    ReportParameter param9 = new ReportParameter("FarmName", this.farmName);

                    // Only the erosion models are recalculated for this report, through the
                    // three-argument overload.
                    this.modelType = SnapPlusModelType.Erosion;
                    this.preparerInfo = dlg1.getPreparerInfo();

                    this.updateModels(this.modelType, this.subFarmGroupName, this.isSubFarm);

                    // The field list is stored in the m_FieldList field and bound as DataSet1. Its
                    // acres also give the total acreage parameter.
                    this.m_FieldList = ReportDAL.Util.getFieldData(this.reportMode, this.subFarmGroupName);
                    this.soilConservationbindingSource.DataSource = this.m_FieldList;

                    string totalFarmAcre = "";
                    // Acres are summed over the fields in scope and formatted with n0, as for the
                    // nutrient plan above.
                    totalFarmAcre = this.m_FieldList.Sum(t => t.acres).ToString("n0");

                    ReportParameter param10 = new ReportParameter("TotalFarmAcres", totalFarmAcre);

                    List<ReportDAL.LookUpDataField> tillageAbbrevList;
                    List<ReportDAL.LookUpCropDataField> cropAbbrevList;
                    // The tillage and crop abbreviation lists fill DataSet2 and DataSet3 of the
                    // layout.
                    this.setTillageAndCropAbbrLists(out tillageAbbrevList, out cropAbbrevList);

                    // The restrictions lookup and field notes become DataSet4 and DataSet5.
                    List<ReportDAL.LookUpCropDataRestrictions> restrictionsList = ReportDAL.Util.lookUpRestrictionsData();
                    List<ReportDAL.FieldNotes> fieldNotes = ReportDAL.Util.getFieldNotes(this.reportMode, this.subFarmGroupName);

                    this.tillageAbbrvbindingSource.DataSource = tillageAbbrevList;
                    this.cropAbbrvbindingSource.DataSource = cropAbbrevList;
                    this.restrictionsListBindingSrc.DataSource = restrictionsList;
                    this.calculateExcessNApps.DataSource = fieldNotes;

                    // The five data sources are DataSet1 to DataSet5, and each must match a
                    // dataset in SoilConservation.rdlc.
                    ReportDataSource rDS = new ReportDataSource();
                    rDS.Name = "DataSet1";
                    rDS.Value = this.soilConservationbindingSource;
                    this.reportViewer1.LocalReport.DataSources.Add(rDS);

                    ReportDataSource rDS1 = new ReportDataSource();
                    rDS1.Name = "DataSet2";
                    rDS1.Value = this.tillageAbbrvbindingSource;
                    this.reportViewer1.LocalReport.DataSources.Add(rDS1);

                    ReportDataSource rDS2 = new ReportDataSource();
                    rDS2.Name = "DataSet3";
                    rDS2.Value = this.cropAbbrvbindingSource;
                    this.reportViewer1.LocalReport.DataSources.Add(rDS2);

                    ReportDataSource rDS3 = new ReportDataSource();
                    rDS3.Name = "DataSet4";
                    rDS3.Value = this.restrictionsListBindingSrc;
                    this.reportViewer1.LocalReport.DataSources.Add(rDS3);

                    ReportDataSource rDS4 = new ReportDataSource();
                    rDS4.Name = "DataSet5";
                    rDS4.Value = this.calculateExcessNApps;
                    this.reportViewer1.LocalReport.DataSources.Add(rDS4);

                    this.reportViewer1.LocalReport.ReportEmbeddedResource = "SnapPlus.Reports.Rdlc.Reports.SoilConservation.rdlc";
                    
                    // SubFarm, IncludeFieldNotes, FarmName, TotalFarmAcres and PrintBW must all be
                    // declared by this layout.
                    this.reportViewer1.LocalReport.SetParameters(new ReportParameter[] { param7, param8, param9, param10, ReportParam1 });
                    
                    this.reportLoaded = true;

                    // This name has no year and keeps the space from the report name, for example
                    // "Farm1.Soil Conservation".
                    this.fileName = this.farmName + "." + reportName;
                    reportViewer1.LocalReport.DisplayName = this.fileName;                    
                }
                else
                {
                    reportLoaded = false;
                    // As in the nutrient plan branch, a cancel clears the dialog field along with
                    // reportLoaded.
                    dialog = null;
                    dlg1.Close();
                }
            }

            // This runs after every branch, except the early returns (no active fields, Guidance
            // not available, and a failed Compliance Check or Checklist load).
            restoreReportViewerSettings();
        }
    }
}

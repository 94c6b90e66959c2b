/*
 * Drives a two-page wizard that builds several reports in one pass and writes them into a new
 * folder. The tab strip is shrunk to a height of one pixel, so the Next and Back buttons switch
 * the pages. On the first page the user checks leaf nodes in a copy of the report tree, by hand or
 * through the 590 and CAFO preset buttons. Next collects the checked leaf names into ReportNames,
 * maps them to Panels entries in PanelsToLoad and shows those parameter panels; Back clears both
 * lists and hides the panels again. Run copies the control values into the shared ReportParams
 * object, refreshes the compliance models, creates the folder, then has SnapReports build each
 * report and renders most of them to PDF, optionally zipping the result. The three year boxes keep
 * each other consistent through their ValueChanged handlers, and LocalReport_SubreportProcessing
 * supplies header data to each report that is rendered.
 */
using System;
using System.Collections.Generic;
using System.IO; 
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;

using Microsoft.Reporting.WinForms;

using SnapPlus.ReportDAL; 
using SnapPlus.Models;
using SnapPlus.DejaDAL;
using SnapPlus.Reports.Dialogs;
using SnapPlus.Utility;
using SnapPlus.UI.ControlLibrary;

using Parsers = SnapPlus.Utility.Parsers;

namespace SnapPlus.Reports.Dialogs
{
    public partial class BulkReportsForm : Form
    {
        /// <summary>
        /// Report service handed in by the caller; it supplies the report tree, builds every
        /// report, and holds the location, preparer value and binding sources that the subreport
        /// handler reads.
        /// </summary>
        private SnapPlusReports SnapReports; 
        /// <summary>
        /// Names of the checked leaf nodes in tree order, used as keys in loadPanels and
        /// RunSelectedReportBackground; filled on Next and cleared only in btnBack_Click.
        /// </summary>
        List<string> ReportNames = new List<string>();
        /// <summary>
        /// Panels values as ints, each present at most once, in the order they were first needed by
        /// the checked reports; processParams walks the list in this order.
        /// </summary>
        List<int> PanelsToLoad = new List<int>();
        /// <summary>
        /// Parameter object written by processParams and read by btnRun_Click,
        /// RunSelectedReportBackground and the subreport handler; fields whose panel is not in
        /// PanelsToLoad keep whatever they held before.
        /// </summary>
        ReportParams Params = new ReportParams();  
        /// <summary>
        /// Default start year for the year boxes, chosen from the current month in the constructor
        /// and then clamped into the data range by setYearRange.
        /// </summary>
        private int startYear;
        /// <summary>
        /// Default end year; it starts equal to startYear and falls back to the range maximum in
        /// setYearRange when it lies outside the range.
        /// </summary>
        private int endYear;
        /// <summary>
        /// Year ranges from Util.getYearData; setYearRange applies each entry in turn, so with
        /// several entries the last one decides the bounds.
        /// </summary>
        private List<RangeofDataInYears> m_rangeList;
        /// <summary>
        /// Sub-farm and group lists passed once to mySubFarmComboBox1 at construction.
        /// </summary>
        private List<SubFarm> m_SubFarmList;
        private List<Groups> m_GroupsList;
        /// <summary>
        /// Nutrient sources most recently loaded by setManureCombo; their nutrientName values fill
        /// comboBoxManure.
        /// </summary>
        private List<NutrientSources> m_manureList;
        /// <summary>
        /// True after the CAFO preset button. It locks the tree, keeps several report panels hidden
        /// in makeParamsVisible and presets checkboxes in loadPanels; the 590 and Clear buttons set
        /// it back to false.
        /// </summary>
        private bool cafoDefaults;
        /// <summary>
        /// Dialog for picking the output path; its FileName is kept in step with textBoxSaveLoc.
        /// </summary>
        SaveFileDialog saveDialog = new SaveFileDialog();

        /// <summary>
        /// Parameter panels by number. The ints are stored in PanelsToLoad and matched against
        /// literal case labels in processParams, so renumbering an entry requires the matching case
        /// to change too.
        /// </summary>
        enum Panels
        {
            datesLabel = 0,
            startYear = 1,
            endYear = 2,
            drillYear = 3,
            reportsLabel = 4,
            compliance = 5,
            fieldNotes590 = 6,
            cafoSpreading = 7,
            soilTestSum = 8, 
            soilTestLog = 9,
            spreadingPlan = 10, 
            annualSoil = 11, 
            otherLabel = 12,
            saveLoc = 13,
            zip = 14,
            collection = 15,
            preparer = 16,
        }

        /// <summary>
        /// Order matters here: the tree copy needs the controls made by InitializeComponent, and
        /// setYearRange must run before setManureCombo because the manure list is loaded for the
        /// value of numUpDownDY.
        /// </summary>
        public BulkReportsForm(SnapPlusReports snapReports)
        { 
            InitializeComponent();
            SnapReports = snapReports; 

            //copy report tree
            SnapReports.TreeNodeCopy(treeViewReports);
            treeViewReports.ExpandAll();

            //default years
            if (System.DateTime.Now.Month <= 5)
            {
                // Up to and including month 5 both defaults are the current year; from month 6 on
                // they move to the next year, the same boundary setYearRange uses for the DY box.
                // For example, in month 8 of year Y both become Y+1.
                startYear = System.DateTime.Now.Year;
                endYear = System.DateTime.Now.Year;
            }
            else
            {
                startYear = System.DateTime.Now.Year + 1;
                endYear = System.DateTime.Now.Year + 1;
            }

            // Loaded before setYearRange, which iterates this list.
            m_rangeList = Util.getYearData();
            // Sets bounds and values of all three year boxes; assigning their Value here already
            // fires the ValueChanged handlers.
            setYearRange();

            // Fills comboBoxManure for the DY value that setYearRange has just set.
            setManureCombo();

            //set up subfarm/grouping drop downs
            m_SubFarmList = Util.getSubFarmList();
            m_GroupsList = Util.getGroupsList();
            // Both lists go to the combo; its SubFarmMode is later read as 1 for sub-farm and 2
            // for group.
            mySubFarmComboBox1.setComboBoxCollection(m_SubFarmList, m_GroupsList);

            //populate preparer combo
            preparerComboBox1.populateComboBox();

            //CAFO rules defaults setting
            cafoDefaults = false;

            //default save location
            string saveLocation = this.saveDialog.InitialDirectory = SnapPlus.Utility.Paths.MyReportsDir;
            // The chained assignment above also points the dialog at the reports directory. A
            // trailing backslash is added if missing so the folder name is appended as a child of
            // that directory.
            if (!saveLocation.EndsWith("\\"))
                saveLocation += "\\";
            // The format pattern wraps the stamp in a leading space and parentheses, so the folder
            // is named BulkReports followed by the bracketed stamp.
            string stamp = Parsers.Data.getTimeStamp(" (yyyy-MM-dd_HH-mm-ss)");
            string folderName = "BulkReports" + stamp; 
            saveLocation = saveLocation + folderName;
            // Dialog and text box start on the same path; btnRun_Click reads the text box, not the
            // dialog.
            saveDialog.FileName = saveLocation; 
            textBoxSaveLoc.Text = saveLocation; 
        }
       
        #region treeView Event Handler
        /*This event handles the handleAfterCheck for treeViewReports (SnapPlus UI ControlLibrary)
         RIGHT NOW we are using the default implemented in the TreeViewDB*/ 
        private void treeViewReports_AfterCheck(object sender, TreeViewEventArgs e)
        {
            // The code only executes if the user caused the checked state to change.
            if (e.Action != TreeViewAction.Unknown)
            {
                // Checked changes made in code, such as those by the preset buttons or by
                // handleAfterCheck itself, arrive with Action Unknown and are skipped. Only user
                // clicks reach handleAfterCheck, and its own changes do not re-enter this handler.
                treeViewReports.handleAfterCheck(e.Node, e.Node.Checked);
            }
        }
        #endregion

        #region Event Handlers
        /// <summary>
        /// Attached to each LocalReport built in RunSelectedReportBackground and raised once per
        /// subreport; it adds data sources chosen by subreport path and leaves any other path
        /// without data.
        /// </summary>
        private void LocalReport_SubreportProcessing(object sender,
                     SubreportProcessingEventArgs e)
        {
            string location = SnapReports.location;
            // preparerInfo is set by processParams only when the preparer panel was loaded;
            // otherwise it is whatever Params already held, possibly null.
            string preparerInfo = Params.preparerInfo;

            // If no location is set, no data sources are added, and the header
            // subreports render empty.
            if(location == null) return;
            
            // for sub report 1
            List<ContactNamesField> dataSource = Util.createContactNamesFieldData(location);

            // Stays an empty list when no preparer is set, so DataSet2 is still supplied to the
            // header, just without rows.
            List<ContactNamesField> ContactNamesData = new List<ContactNamesField>();
            //header-subreport 

            if (preparerInfo != null)
            {
                ContactNamesData = Util.getContactNames(location, preparerInfo);
            }  

            // The four general header variants get only the location contact data and the preparer
            // contact data. The names DataSet1 and DataSet2 must match the dataset names defined
            // in those subreports.
            if (e.ReportPath == "header-subreport" || e.ReportPath == "header-subreportForOneCropYear" || e.ReportPath == "header-subreportForAnimalUnits" || e.ReportPath == "header-subreportNoYear")
            {
                e.DataSources.Add(new ReportDataSource("DataSet1", dataSource));
                e.DataSources.Add(new ReportDataSource("DataSet2", ContactNamesData));
            }
            else if (e.ReportPath == "ComplianceCheck_header-subreport" || e.ReportPath == "SpreadingPlanheader-subreportForOneCropYear")
            {
                e.DataSources.Add(new ReportDataSource("DataSet1", dataSource));
                e.DataSources.Add(new ReportDataSource("DataSet2", ContactNamesData));
                // The compliance and spreading-plan headers also get three field lists taken from
                // SnapReports binding sources; btnRun_Click calls updateModels before any report
                // is built.
                e.DataSources.Add(new ReportDataSource("DataSet3", SnapReports.SWQMAfieldsWithManureBindingSrc.DataSource));
                e.DataSources.Add(new ReportDataSource("DataSet4", SnapReports.wSoilsFieldsWithManureAppSrc.DataSource));
                e.DataSources.Add(new ReportDataSource("DataSet7", SnapReports.SilurianBindingSource.DataSource));
            }

        }

        /// <summary>
        /// Runs the batch in a fixed order: read parameters, refresh the compliance models with the
        /// sub-farm values just read, create the folder, build and save each report, then
        /// optionally zip. updateModels depends on Params.subFarmGroupName and isSubfarm, so it
        /// must follow processParams. Each return after setWaitCursor restores the default cursor.
        /// </summary>
        private void btnRun_Click(object sender, EventArgs e)
        { 
            // The path names a folder still to be created, not a file; it comes from the
            // constructor default or from buttonFileName_Click.
            string saveLocation = textBoxSaveLoc.Text;
            List<string> errors = new List<string>();
               
            // On failure the collected messages are joined with blank lines into one box, and the
            // run stops before any folder or report is created.
            if(!processParams(errors)) //this bool is set in processParams=false if anything was entered WRONG! 
            {  
                //loop through all the trapped errors and tell the user what they messed up! And maybe how to fix it!
                string message = "Looks like there may be a problem with the parameters supplied:";
                foreach (string error in errors)
                    message += "\r\n\r\n" + error;
                MessageBox.Show(message);
                return; 
            }

            //if the user modifys the map data before clicking on bulk reports the settings for SWQMA fields may be out of date. 
            SnapReports.updateModels(SnapPlusModelType.Compliance, Params.subFarmGroupName, Params.isSubfarm);
               
            //At this point, all is well and good with the parameters so we will go a head and create the
            //folder for where the reports will go
            SnapPlus.Utility.Controls.setWaitCursor();//set the cursor to your friendly meighborhood wait cursor!
            // If the folder cannot be created the run ends here with the cursor restored, and no
            // report is built.
            if (!Files.createFolder(saveLocation))
            {
                SnapPlus.Utility.Controls.restoreDefaultCursor();
                return;
            }
               
            // Copied to SnapReports before the loop so every report built below reads the same
            // preparer value.
            string prepName = Params.preparerInfo; //this is the name of the person who prepared the report it goes at the signature line for reports like NM
            SnapReports.preparerInfo = prepName; //must create a variable to save the return value for the reports that need to show  
               
            //start the freaking party!!!!
            int reportCount = 0; 
            // Reports are built in ReportNames order, which follows the tree. Two names go to
            // SnapReports methods that receive the folder and produce their own output; all others
            // pass through RunSelectedReportBackground and Export.
            foreach (string r in this.ReportNames)
            {              
                // Checklist and Liquid Waste Storage receive the folder and Params.DY and are
                // counted as soon as their call returns.
                if (r == "Checklist") 
                {
                    //there is no localReport set-up for the checkList report
                    SnapReports.Checklist(saveLocation,r,Params.DY, true);
                    reportCount++; 
                }  
                else if (r == "Liquid Waste Storage") 
                {
                    //there is no localReport set-up for the liquidWasteReport
                    SnapReports.LiquidWasteStorage(saveLocation, r, Params.DY, true);
                    reportCount++; 
                }
                else
                {
                    Microsoft.Reporting.WinForms.LocalReport report;
                    // Names with no branch in RunSelectedReportBackground, and a Compliance Check
                    // whose build returns false, are skipped without being counted.
                    bool success = RunSelectedReportBackground(r, out report); 
                    if (success)
                    {
                        bool exportSuccess = Export(report, saveLocation);
                        reportCount++; 
                    }
                }
            }

            // A count of zero means nothing was produced, so the folder created above is removed
            // before the message.
            if (reportCount == 0)
            {
                Files.deleteFolder(saveLocation); //remove the creation of the folder!
                //all the reports failed
                MessageBox.Show("No reports were saved.");
                SnapPlus.Utility.Controls.restoreDefaultCursor();
                return;
            }

            // if we should zip up the data
            if (Params.zip)
            {
                // The archive is named after the folder with .zip appended, so it sits beside the
                // folder in the same parent directory.
                string zipName = saveLocation + ".zip"; 
                Files.zipDirectory(saveLocation, zipName); 
            }

            SnapPlus.Utility.Controls.restoreDefaultCursor();
            //display message to let user know it's complete
            MessageBox.Show("Bulk report processing completed. You'll find your reports at " + saveLocation);
            // The form closes after a completed run, so its lists and Params are not reused.
            this.Close(); 
        }

        /// <summary>
        /// On OK the chosen path replaces the text box value. On cancel the dialog's FileName is
        /// reset to the text box value, so the next opening starts from the path still in use.
        /// </summary>
        private void buttonFileName_Click(object sender, EventArgs e)
        {
            if (saveDialog.ShowDialog(this) == DialogResult.OK)
            {
                this.textBoxSaveLoc.Text = saveDialog.FileName;
                // An existing file with the chosen name is deleted immediately, before Run, so no
                // file occupies the path that btnRun_Click later creates as a folder.
                if (File.Exists(saveDialog.FileName)) // if it's being overwritten 
                    File.Delete(saveDialog.FileName);
            }
            else
                saveDialog.FileName = this.textBoxSaveLoc.Text; 
        }
        
        /// <summary>
        /// Builds the second page from the current tree: leaf names go into ReportNames, their
        /// panels into PanelsToLoad, and the P strategy radio buttons are reset before the panels
        /// are shown. Both lists are expected to be empty here, since btnBack_Click empties them.
        /// </summary>
        private void buttonNext_Click(object sender, EventArgs e)
        {
            //check nodes of TreeView for CHECKMARKS and then unload desired reports from the tree and into a params obj
            if(treeViewReports.countCheckedNodes(treeViewReports.Nodes) <= 0)
            {
                // With no checked node nothing is collected and the form stays on the first page.
                MessageBox.Show("You have not chosen any reports to run.");
                return;
            } 

            // Only checked leaves are collected; a checked parent adds nothing by itself.
            getCheckedNodes(treeViewReports.Nodes);

            //with reportNames List up and running, let's look threw and figure out what panels to load
            loadPanels();

            //if compliance report is selected, we should preset the P strategy radio btns to the default
            if (PanelsToLoad.Contains((int)Panels.compliance))
            {
                // Resets the group to Both each time a compliance report is selected, so an
                // earlier choice on the parameter page is not kept across Back and Next.
                setPStrategyRadioButtons();
            }

            //this method will set the panel visibile for the panels it should appear for. 
            this.makeParamsVisible();
            //and the tabcontrol will be switched from Reports(pg1) to Params(pg2)
            tabControl1.SelectedTab = this.tabPageParams;
        }
        
        /// <summary>
        /// Going back discards everything derived from the tree, so the next Next starts from empty
        /// lists. Values in the parameter controls and in Params stay as they were.
        /// </summary>
        private void btnBack_Click(object sender, EventArgs e)
        {
            tabControl1.SelectedTab = this.tabPageReports; //back to pg 1
            //clear out the reports and the params panels that were loaded 
            this.ReportNames.Clear();//clear out previous count on reports
            this.PanelsToLoad.Clear();//clear out previous panels count
            this.makeParamsInvisible(); //hide the params panels
        }
        
        private void button590_Click(object sender, EventArgs e)
        {
            // Unchecking first means the preset is applied to a clean tree rather than added to
            // the user's earlier choices.
            treeViewReports.unCheckAll(); //clear existing selections 
            
            // Leaving the CAFO preset unlocks the tree and removes its effect on the parameter
            // panels.
            if (cafoDefaults)
            {
                cafoDefaults = false; //reset bool
                treeViewReports.Enabled = true;  //enable tree
            }

            //loop through parent nodes and only check the ones we want for 590
            foreach (TreeNode tn in treeViewReports.Nodes)
            {
                // Nodes are matched by Name, not Text. Under Nutrient Management Plan every child
                // except CAFO is checked; under Farm Management only Soil Test Summary is.
                if (tn.Name.Equals("Nutrient Management Plan"))
                {
                    tn.Checked = true;

                    // These checks do not cascade, because the AfterCheck handler ignores changes
                    // made in code. A checked child that has its own children yields no report
                    // unless its leaves are checked, since getCheckedNodes collects only leaves.
                    foreach (TreeNode tn2 in tn.Nodes)
                        if (!tn2.Name.Equals("CAFO"))
                            tn2.Checked = true;

                }//end IF nutMngt Plan
                else if (tn.Name.Equals("Farm Management"))
                {
                    tn.Checked = true;
                    foreach (TreeNode tn2 in tn.Nodes)
                        if (tn2.Name.Equals("Soil Test Summary"))
                            tn2.Checked = true;
                }//end IF farm management
            }//end foreach treeView parent Node
        }

        /// <summary>
        /// Applies the CAFO preset and disables the tree, so the selection cannot be changed until
        /// the 590 or Clear button enables it again. cafoDefaults then hides several report panels
        /// and presets checkboxes when Next is pressed.
        /// </summary>
        private void buttonCAFO_Click(object sender, EventArgs e)
        {
            treeViewReports.unCheckAll(); //clear existing selections

            cafoDefaults = true; 
            treeViewReports.Enabled = false; // Disable the tree to disallow selections

            //loop through parent nodes and only check the ones we want for CAFO
            foreach (TreeNode tn in treeViewReports.Nodes)
            {
                if (tn.Name.Equals("Nutrient Management Plan"))
                {
                    //SWQMA CAFO
                    tn.Checked = true;

                    foreach (TreeNode tn2 in tn.Nodes)
                    {
                        if (tn2.Name.Equals("Compliance Check"))
                            tn2.Checked = true;
                        else if (tn2.Name.Equals("Field Data and 590 Assessment"))
                            tn2.Checked = true;
                        else if (tn2.Name.Equals("Spreading and NM Sorted By Crop"))
                            tn2.Checked = true;
                        else if (tn2.Name.Equals("Guidance"))
                            tn2.Checked = true;
                        else if (tn2.Name.Equals("CAFO"))
                        {
                            //WDNR CAFO 
                            tn2.Checked = true;

                            // The CAFO node's own children are checked one by one; Liquid Waste
                            // Storage among them is later handed to SnapReports.LiquidWasteStorage
                            // instead of going through Export.
                            foreach (TreeNode tn3 in tn2.Nodes)
                                if (tn3.Name.Equals("DNR CAFO Annual Spreading"))
                                    tn3.Checked = true;
                                else if (tn3.Name.Equals("DNR CAFO Nutrient Mass Balance"))
                                    tn3.Checked = true;
                                else if (tn3.Name.Equals("CAFO Emergency Spreading"))
                                    tn3.Checked = true;
                                else if (tn3.Name.Equals("Liquid Waste Storage"))
                                    tn3.Checked = true; 
                        }//end IF CAFO 
                    }//end foreach nutMngt Plan child node
                }//end IF nutMngt Plan
                else if (tn.Name.Equals("Farm Management"))
                {
                    tn.Checked = true;
                    foreach (TreeNode tn2 in tn.Nodes)
                        if (tn2.Name.Equals("Crop Production Trends")) 
                            tn2.Checked = true;
                        else if (tn2.Name.Equals("Soil Test Summary"))
                            tn2.Checked = true;
                        else if (tn2.Name.Equals("Annual PI")) 
                            tn2.Checked = true;
                }//end IF farm management
                else if (tn.Name.Equals("Soil Loss"))
                {
                    tn.Checked = true;
                    foreach (TreeNode tn2 in tn.Nodes)
                        if (tn2.Name.Equals("Annual Soil Loss")) 
                            tn2.Checked = true; 
                }//end IF Soil Loss
            }//end foreach treeView parent Node
        }
        /// <summary>
        /// Restores the state from before any preset: nothing checked, tree enabled, cafoDefaults
        /// false.
        /// </summary>
        private void buttonClear_Click(object sender, EventArgs e)
        {
            treeViewReports.unCheckAll();

            //set to defualt
            cafoDefaults = false;
            treeViewReports.Enabled = true;
        }
        /// <summary>
        /// Keeps EY at or above SY, SY no more than 7 years below EY, and DY at or below EY. Each
        /// assignment is guarded so the new value lies within the receiving box's Minimum and
        /// Maximum, since NumericUpDown throws when Value is set out of range. Example: with SY at
        /// Y and EY raised to Y+10, SY becomes Y+3; that fires SY_ValueChanged, which accepts the
        /// gap of 7 and moves DY's minimum to Y+3.
        /// </summary>
        private void EY_ValueChanged(object sender, EventArgs e)
        {
            if (numUpDownEY.Value < numUpDownSY.Value && numUpDownSY.Value >= numUpDownEY.Minimum && numUpDownSY.Value <= numUpDownEY.Maximum)
                numUpDownEY.Value = numUpDownSY.Value; 
            if (numUpDownEY.Value - numUpDownSY.Value > 7 && numUpDownEY.Value - 7 >= numUpDownSY.Minimum && numUpDownEY.Value - 7 <= numUpDownSY.Maximum)
                numUpDownSY.Value = numUpDownEY.Value - 7;
            // DY is pulled down to the new end year when it lies beyond it.
            if (numUpDownDY.Value > numUpDownEY.Value && numUpDownEY.Value >= numUpDownDY.Minimum && numUpDownEY.Value <= numUpDownDY.Maximum)
                numUpDownDY.Value = numUpDownEY.Value;
        }
        /// <summary>
        /// Mirror of EY_ValueChanged from the start side: SY may not exceed EY, and a gap above 7
        /// pushes EY up to SY+7. Example: with EY at Y+2 and SY lowered to Y-8 the gap is 10, so EY
        /// becomes Y-1.
        /// </summary>
        private void SY_ValueChanged(object sender, EventArgs e)
        {
            if (numUpDownSY.Value > numUpDownEY.Value && numUpDownEY.Value >= numUpDownSY.Minimum && numUpDownEY.Value <= numUpDownSY.Maximum)
                numUpDownSY.Value = numUpDownEY.Value;
            if (numUpDownEY.Value - numUpDownSY.Value > 7 && numUpDownSY.Value + 7 >= numUpDownEY.Minimum && numUpDownSY.Value + 7 <= numUpDownEY.Maximum)
                numUpDownEY.Value = numUpDownSY.Value + 7;
            // The DY box's lower bound follows the start year on every change, including the first
            // Value set in setYearRange.
            numUpDownDY.Minimum = numUpDownSY.Value;
        }
        /// <summary>
        /// Moves the ends instead of limiting DY: a DY above EY raises EY and one below SY lowers
        /// SY. Those assignments run the other handlers in turn, which can then move the opposite
        /// end to keep the span within 7.
        /// </summary>
        private void DY_ValueChanged(object sender, EventArgs e)
        {
            if (numUpDownDY.Value > numUpDownEY.Value && numUpDownDY.Value >= numUpDownEY.Minimum && numUpDownDY.Value <= numUpDownEY.Maximum)
                numUpDownEY.Value = numUpDownDY.Value;
            if (numUpDownDY.Value < numUpDownSY.Value && numUpDownDY.Value >= numUpDownSY.Minimum && numUpDownDY.Value <= numUpDownSY.Maximum)
                numUpDownSY.Value = numUpDownDY.Value;
            // The manure list is loaded for the DY year, so it is reloaded while the CAFO
            // spreading panel is shown.
            if (this.panelCAFOSpreading.Visible)
                setManureCombo();
        }

        #endregion       
        
        #region Helper methods

        /// <summary>
        /// Creates a new LocalReport, attaches the subreport handler, and passes it with values
        /// from Params to the SnapReports method matching reportName; that method fills the report
        /// in place. Returns true for each matched name except Compliance Check, whose result comes
        /// from SnapReports.ComplianceCheck, and false with an unfilled report for a name with no
        /// branch.
        /// </summary>
        private bool RunSelectedReportBackground(string reportName, out LocalReport report)
        {
            bool success = false;
            report = new LocalReport();

            // Attached before the report is filled so each subreport it renders gets its header
            // data.
            report.SubreportProcessing += new
                    SubreportProcessingEventHandler(LocalReport_SubreportProcessing);

            // reportMode, isSubfarm and subFarmGroupName come from processParams case 15, so when
            // no checked report loads the collection panel they keep earlier values; farmName is
            // refreshed on every run.
            string farmName = Params.farmName;
            int reportMode = Params.reportMode;
            bool subFarmMode = Params.isSubfarm;
            string subFarmGroupName = Params.subFarmGroupName;

            if (reportName.Equals("Narrative and Crops"))
            {
                // These locals shadow the startYear and endYear fields; they hold the values read
                // from the boxes, not the constructor defaults.
                int startYear = Params.SY;
                int endYear = Params.EY;
                    
                SnapReports.NarrativeAndCrops(report, startYear, endYear, farmName, reportMode, subFarmMode, subFarmGroupName, true);
                success = true;
            }
            else if (reportName.Equals("Compliance Check"))
            {
                int startYear = Params.SY;
                int endYear = Params.EY;
                int drillYear = Params.DY;
                // compStr and the P2O5 test value were set together in processParams case 5 from
                // the same radio button.
                string compStr = Params.Compliance;
                int P2O5test = Params.STPorPIMethod;

                success = SnapReports.ComplianceCheck(report, startYear, endYear, drillYear, farmName, reportMode, subFarmMode, subFarmGroupName, compStr, P2O5test, true); 
            }
            else if (reportName.Equals("Field Data and 590 Assessment"))
            {
                bool fieldNotes = Params.fieldNotes590;
                SnapReports.FieldDataAnd590Assessment(report, farmName, reportMode, subFarmMode, subFarmGroupName, fieldNotes, true);
                success = true;
            }
            else if(reportName.Equals("Manure Tracking"))
            {
                int startYear = Params.SY;
                int endYear = Params.EY;
                int drillYear = Params.DY;

                SnapReports.ManureTracking(report, startYear, endYear, drillYear, farmName, reportMode, subFarmMode, subFarmGroupName, true);
                success = true;
            }
            else if (reportName.Equals("Spreading and NM Sorted By Crop"))
            {
                int drillYear = Params.DY; 

                SnapReports.SpreadingAndNMbyCrop(report, drillYear, farmName, reportMode, subFarmMode, subFarmGroupName, true); 
                success = true; 
            }
            else if (reportName.Equals("Winter Spreading Plan"))
            {
                int drillYear = Params.DY;

                SnapReports.WinterSpreadingPlan(report, drillYear, farmName, reportMode, subFarmMode, subFarmGroupName, true);
                success = true;
            }
            else if (reportName.Equals("Guidance"))
            {
                int drillYear = Params.DY;

                SnapReports.Guidance(report, drillYear, farmName, reportMode, subFarmMode, subFarmGroupName, true);
                success = true;
            }
            else if (reportName.Equals("DNR CAFO Annual Spreading"))
            {
                int drillYear = Params.DY;

                SnapReports.CAFOannualSpreading(report, drillYear, farmName, reportMode, subFarmMode, subFarmGroupName, true);
                success = true;
            }
            else if (reportName.Equals("Animal Units"))
            {//only has one subreport that takes one parameter as drill year, pass along DY

                int drillYear = Params.DY;
                // Only the DY value and farm name are passed; loadPanels adds no collection panel
                // for this report.
                SnapReports.CAFOanimalUnits(report, drillYear, farmName, true);
                success = true;
            }
            else if (reportName.Equals("DNR Daily Log"))
            {
                int drillYear = Params.DY;
                SnapReports.DNRdailyLog(report, drillYear, farmName, reportMode, subFarmMode, subFarmGroupName, true);
                success = true;
            }
            else if (reportName.Equals("DNR CAFO Nutrient Mass Balance"))
            {
                int drillYear = Params.DY;
                int startYear = Params.SY; 
                int endYear = Params.EY; 
                SnapReports.CAFOnutrientMassBalance(report, startYear, endYear, drillYear, farmName, reportMode, subFarmMode, subFarmGroupName, true);
                success = true;
            }
            else if (reportName.Equals("CAFO Emergency Spreading"))
            {
                int drillYear = Params.DY;
                // LiquidManure is an empty string when the selected combo entry did not resolve to
                // a nutrient source for the DY year in processParams case 7.
                string liquidManure = Params.LiquidManure;
                bool dnrApprovedFields = Params.DNRapproved;

                SnapReports.CAFOemergencySpreading(report, drillYear, farmName, reportMode, 
                    subFarmMode, subFarmGroupName, liquidManure, dnrApprovedFields, true);
                success = true;
            }
            else if (reportName.Equals("Crop Production Trends"))
            {
                int startYear = Params.SY;
                int endYear = Params.EY;
                SnapReports.CropProductionTrends(report, startYear, endYear, farmName,
                    reportMode, subFarmMode, subFarmGroupName, true);
                success = true;
            }
            else if (reportName.Equals("Soil Test Summary"))
            {
                bool shortVersion = Params.shortVersion;
                bool mostRecentOnly = Params.mostRecentOnly;
                bool includeSamples = Params.includeSamples;
                bool includeSoilTestYear = Params.includeSoilTestYear;

                SnapReports.SoilTestSum(report, farmName, reportMode, subFarmMode, subFarmGroupName, shortVersion, mostRecentOnly, includeSamples, includeSoilTestYear, true);
                success = true;
            }
            else if(reportName.Equals("Annual PI"))
            {
                SnapReports.AnnualPI(report, farmName, reportMode, subFarmMode, subFarmGroupName, true);
                success = true; 
            }
            else if (reportName.Equals("Annual Soil Loss"))
            {
                bool fieldNotesSL = Params.fieldNotesSL;
                bool springRes = Params.springRes;
                SnapReports.AnnualSoilLoss(report, farmName, reportMode, subFarmMode, subFarmGroupName, fieldNotesSL, springRes, true);
                success = true;
            }

            
            return success; 
        }

        /// <summary>
        /// Renders the report to PDF in memory and writes it as the folder path plus DisplayName
        /// plus .pdf, so DisplayName must already be set by the SnapReports method that filled the
        /// report. FileMode.Create replaces an existing file, so two reports with the same
        /// DisplayName leave only the later one.
        /// </summary>
        private bool Export(LocalReport report, string path)
        {
            bool success = false;
            // Without the separator the file name would be glued onto the folder name and land
            // beside the folder instead of inside it.
            if (!path.EndsWith("\\"))
                path += "\\";
            string exportedFileName = path + report.DisplayName + ".pdf";

            try
            {
                Warning[] warnings;
                string[] streamIds;
                string mimeType = null;
                string encoding = null;
                string extension = null;

                // A null device info gives the default PDF settings; the out values are required
                // by this overload and not read afterwards.
                byte[] bytes = report.Render(
                    "PDF", null, out mimeType, out encoding, out extension,
                    out streamIds, out warnings);

                using (FileStream fs = new FileStream(exportedFileName, FileMode.Create))
                {
                    fs.Write(bytes, 0, bytes.Length);
                }

                success = true;
            }
            catch (Exception e)
            {
                // Rendering and writing errors are caught here, so one failing report does not
                // stop the rest of the batch.
                success = false;
                string message = "Oops!: " + e.Message;
                MessageBox.Show(message);
                // The box shows only the outer message; this loop then appends each inner message
                // for the log. Because e is reassigned, the logged stack trace belongs to the
                // innermost exception.
                while(e.InnerException != null)
                {
                    message += "\r\n\r\n" + "Inner Exception:" + e.InnerException.Message; 
                    e = e.InnerException; 
                }
                SnapPlus.Logging.Syslog.Log.WriteEntry(message + "\r\n\r\n" + e.StackTrace, "Problem in BulkReports Export()", System.Diagnostics.EventLogEntryType.Error); 
            }

            return success;
        }

        /// <summary>
        /// Depth-first walk that adds the Name of each checked leaf to ReportNames, descending into
        /// any node with children whatever its own check state. Example: an unchecked parent with
        /// one checked leaf still yields that leaf's name.
        /// </summary>
        private void getCheckedNodes(TreeNodeCollection nodes)
        {
            foreach(TreeNode tn in nodes)
            {  
                if (tn.Nodes.Count > 0)
                {
                    getCheckedNodes(tn.Nodes);
                }
                else if (tn.Checked)
                    ReportNames.Add(tn.Name); 
            }
        }

        /// <summary>
        /// Copies control values into Params for each panel in PanelsToLoad, in the order the
        /// panels were first needed, and leaves fields of panels not in the list untouched. Hidden
        /// panels are read as well when their number is in the list. Cases 5 and 7 do more than
        /// copy values.
        /// </summary>
        private bool processParams(List<string> errors)
        {
            bool success = true;

            Params.farmName = getFarmName();

            foreach (int panel in PanelsToLoad)
            {
                switch(panel)
                {
                    case 0: 
                        //dates label: no code needed
                        break;
                    case 1:
                        Params.SY = (int)numUpDownSY.Value;
                        break;
                    case 2:
                        Params.EY = (int)numUpDownEY.Value;
                        break;
                    case 3:
                        // Params.DY is set before case 7 reads it: the CAFO Emergency Spreading
                        // branch of loadPanels adds drillYear before cafoSpreading, so it always
                        // comes earlier in the list.
                        Params.DY = (int)numUpDownDY.Value;
                        break;
                    case 4:
                        //big label for report params: no code needed
                        break;
                    case 5: 
                        // Mapping: PI gives 2, Soil Test P gives 1, and anything else, including
                        // Both, gives 0, each with a matching sentence in compStr.
                        int P2O5test;
                        string compStr;
                        //Panels.compliance
                        if(radioBtnPI.Checked)
                        {
                            P2O5test = 2;
                            compStr = "This farm uses PI for P2O5 590 Compliance";
                        }
                        else if (radioBtnP.Checked)
                        {
                            P2O5test = 1;
                            compStr = "This farm uses Soil Test P for P2O5 590 Compliance";
                        }
                        else
                        {
                            P2O5test = 0;
                            compStr = "This farm uses both PI and Soil Test P for P2O5 590 Compliance";
                        }
                        // Stored on every run that includes a compliance report, even when the
                        // CAFO preset keeps panelCompliance hidden; the value is then the Both
                        // default set on Next.
                        SnapReports.setPStrategyFarmSettings(P2O5test); //we should save off the p2O5test setting for future reference
                        Params.STPorPIMethod = P2O5test;
                        Params.Compliance = compStr;
                        break;
                    case 6:
                        //Panels.fieldNotes590
                        Params.fieldNotes590 = checkBoxFieldNotes.Checked;
                        break;
                    case 7:
                        //Panels.cafoSpreading
                        Params.DNRapproved = checkBoxDNRfields.Checked;
                        // setManureCombo selects item 0, either a real source or the placeholder
                        // text. The lookup uses Params.DY, and a name with no matching source,
                        // such as the placeholder, becomes an empty string.
                        string manure = comboBoxManure.SelectedItem.ToString();
                        if (GetData.Data.getNutrientSource(Guid.Empty, manure, Params.DY) == null)
                            manure = ""; 
                        Params.LiquidManure = manure;
                        break; 
                    case 8:
                        //Panels.soilTestSum
                        Params.shortVersion = checkBoxShortVersion.Checked;
                        Params.mostRecentOnly = checkBoxRecent.Checked;
                        Params.includeSamples = checkBoxSamples.Checked;                        
                        Params.includeSoilTestYear = checkBoxYearNeeded.Checked;
                        break;
                    case 11:
                        //panelAnnualSoil
                        Params.fieldNotesSL = checkBoxFieldNotesSL.Checked;
                        Params.springRes = checkBoxSpringRes.Checked;
                        break;
                    case 14:
                        Params.zip = this.checkBoxZip.Checked;
                        break;
                    case 15:
                        // SubFarmMode 1 is sub-farm and 2 is group, as in getSubFarmGroupName;
                        // isSubfarm is true only for 1.
                        Params.reportMode = mySubFarmComboBox1.SubFarmMode;
                        Params.isSubfarm = (mySubFarmComboBox1.SubFarmMode == 1) ? true : false;
                        Params.subFarmGroupName = getSubFarmGroupName();
                        break;
                    case 16:
                        //preparer 
                        Params.preparerInfo = SnapReportsSettings.PreparerValue; 
                        break; 
                    case 13:
                        //save Location --> set earlier! 
                        break; 
                    default: 
                        break;
                }//end switch
            }//end foreach
            return success;
        }

        /// <summary>
        /// Maps each report name to the panels it needs, adding each panel once, so the list order
        /// is the order of first need; the on-screen order comes from refreshPanelOrder. Every
        /// name, matched or not, adds zip and saveLoc first. Two branches also set checkboxes from
        /// cafoDefaults.
        /// </summary>
        private void loadPanels()
        {
            //baseline panels to always have with every report: zip option and folder selector
            foreach (string r in this.ReportNames) 
            {
                {
                    if (!PanelsToLoad.Contains((int)Panels.zip))
                        PanelsToLoad.Add((int)Panels.zip); 
                    if (!PanelsToLoad.Contains((int)Panels.saveLoc))
                        PanelsToLoad.Add((int)Panels.saveLoc);
                } 
                
                // Example: with Narrative and Crops alone the list becomes zip, saveLoc,
                // datesLabel, startYear, endYear, otherLabel, collection, preparer; Compliance
                // Check after it appends only drillYear, reportsLabel and compliance.
                if (r.Equals("Narrative and Crops"))
                {
                    if (!PanelsToLoad.Contains((int)Panels.datesLabel)) 
                        PanelsToLoad.Add((int)Panels.datesLabel);
                    if (!PanelsToLoad.Contains((int)Panels.startYear))
                        PanelsToLoad.Add((int)Panels.startYear);
                    if (!PanelsToLoad.Contains((int)Panels.endYear))
                        PanelsToLoad.Add((int)Panels.endYear);
                    if (!PanelsToLoad.Contains((int)Panels.otherLabel))
                        PanelsToLoad.Add((int)Panels.otherLabel);

                    //baseline is set -- now set collection and preparer info 
                    if (!PanelsToLoad.Contains((int)Panels.collection))
                        PanelsToLoad.Add((int)Panels.collection);
                    if (!PanelsToLoad.Contains((int)Panels.preparer))
                        PanelsToLoad.Add((int)Panels.preparer);
                }
                else if (r.Equals("Compliance Check"))
                {
                    if (!PanelsToLoad.Contains((int)Panels.datesLabel))
                        PanelsToLoad.Add((int)Panels.datesLabel);
                    if (!PanelsToLoad.Contains((int)Panels.startYear))
                        PanelsToLoad.Add((int)Panels.startYear);
                    if (!PanelsToLoad.Contains((int)Panels.endYear))
                        PanelsToLoad.Add((int)Panels.endYear);
                    if (!PanelsToLoad.Contains((int)Panels.drillYear))
                        PanelsToLoad.Add((int)Panels.drillYear);
                    if (!PanelsToLoad.Contains((int)Panels.reportsLabel))
                        PanelsToLoad.Add((int)Panels.reportsLabel);
                    if (!PanelsToLoad.Contains((int)Panels.compliance))
                        PanelsToLoad.Add((int)Panels.compliance);
                    if (!PanelsToLoad.Contains((int)Panels.otherLabel))
                        PanelsToLoad.Add((int)Panels.otherLabel);

                    //baseline is set -- now set collection and preparer info 
                    if (!PanelsToLoad.Contains((int)Panels.collection))
                        PanelsToLoad.Add((int)Panels.collection);
                    if (!PanelsToLoad.Contains((int)Panels.preparer))
                        PanelsToLoad.Add((int)Panels.preparer);
                }
                else if (r.Equals("Field Data and 590 Assessment"))
                {
                    if (!PanelsToLoad.Contains((int)Panels.reportsLabel))
                        PanelsToLoad.Add((int)Panels.reportsLabel);
                    if (!PanelsToLoad.Contains((int)Panels.fieldNotes590))
                        PanelsToLoad.Add((int)Panels.fieldNotes590);

                    if (!PanelsToLoad.Contains((int)Panels.otherLabel))
                        PanelsToLoad.Add((int)Panels.otherLabel);

                    //baseline is set -- now set collection and preparer info 
                    if (!PanelsToLoad.Contains((int)Panels.collection))
                        PanelsToLoad.Add((int)Panels.collection);
                    if (!PanelsToLoad.Contains((int)Panels.preparer))
                        PanelsToLoad.Add((int)Panels.preparer);
                }
                else if (r.Equals("Manure Tracking"))
                {
                    if (!PanelsToLoad.Contains((int)Panels.datesLabel))
                        PanelsToLoad.Add((int)Panels.datesLabel);
                    if (!PanelsToLoad.Contains((int)Panels.startYear))
                        PanelsToLoad.Add((int)Panels.startYear);
                    if (!PanelsToLoad.Contains((int)Panels.endYear))
                        PanelsToLoad.Add((int)Panels.endYear);
                    if (!PanelsToLoad.Contains((int)Panels.drillYear))
                        PanelsToLoad.Add((int)Panels.drillYear);

                    if (!PanelsToLoad.Contains((int)Panels.otherLabel))
                        PanelsToLoad.Add((int)Panels.otherLabel);

                    //baseline is set -- now set collection and preparer info 
                    if (!PanelsToLoad.Contains((int)Panels.collection))
                        PanelsToLoad.Add((int)Panels.collection);
                    if (!PanelsToLoad.Contains((int)Panels.preparer))
                        PanelsToLoad.Add((int)Panels.preparer);
                }
                else if (r.Equals("Spreading and NM Sorted By Crop"))
                {
                    /*DY only*/
                    if (!PanelsToLoad.Contains((int)Panels.datesLabel))
                        PanelsToLoad.Add((int)Panels.datesLabel);
                    if (!PanelsToLoad.Contains((int)Panels.drillYear))
                        PanelsToLoad.Add((int)Panels.drillYear);
                    if (!PanelsToLoad.Contains((int)Panels.otherLabel))
                        PanelsToLoad.Add((int)Panels.otherLabel);

                    //baseline is set -- now set collection and preparer info 
                    if (!PanelsToLoad.Contains((int)Panels.collection))
                        PanelsToLoad.Add((int)Panels.collection);
                    if (!PanelsToLoad.Contains((int)Panels.preparer))
                        PanelsToLoad.Add((int)Panels.preparer);
                }
                else if (r.Equals("Winter Spreading Plan"))
                {
                    /*DY only*/
                    if (!PanelsToLoad.Contains((int)Panels.datesLabel))
                        PanelsToLoad.Add((int)Panels.datesLabel);
                    if (!PanelsToLoad.Contains((int)Panels.drillYear))
                        PanelsToLoad.Add((int)Panels.drillYear);
                    // This branch, like Guidance and Checklist, loads the collection panel but not
                    // the preparer panel.
                    if (!PanelsToLoad.Contains((int)Panels.otherLabel))
                        PanelsToLoad.Add((int)Panels.otherLabel);

                    //baseline is set -- now set collection!
                    if (!PanelsToLoad.Contains((int)Panels.collection))
                        PanelsToLoad.Add((int)Panels.collection);
                }
                else if (r.Equals("Guidance"))
                {
                    /*DY only*/
                    if (!PanelsToLoad.Contains((int)Panels.datesLabel))
                        PanelsToLoad.Add((int)Panels.datesLabel);
                    if (!PanelsToLoad.Contains((int)Panels.drillYear))
                        PanelsToLoad.Add((int)Panels.drillYear);
                    if (!PanelsToLoad.Contains((int)Panels.otherLabel))
                        PanelsToLoad.Add((int)Panels.otherLabel);

                    //baseline is set -- now set collection!
                    if (!PanelsToLoad.Contains((int)Panels.collection))
                        PanelsToLoad.Add((int)Panels.collection);
                }
                else if (r.Equals("Checklist"))
                {
                    if (!PanelsToLoad.Contains((int)Panels.datesLabel))
                        PanelsToLoad.Add((int)Panels.datesLabel);
                    if (!PanelsToLoad.Contains((int)Panels.drillYear))
                        PanelsToLoad.Add((int)Panels.drillYear);
                    if (!PanelsToLoad.Contains((int)Panels.otherLabel))
                        PanelsToLoad.Add((int)Panels.otherLabel);

                    //baseline is set -- now set collection!
                    if (!PanelsToLoad.Contains((int)Panels.collection ))
                        PanelsToLoad.Add((int)Panels.collection);
                }
                else if (r.Equals("DNR CAFO Annual Spreading"))
                {
                    if (!PanelsToLoad.Contains((int)Panels.datesLabel))
                        PanelsToLoad.Add((int)Panels.datesLabel);
                    if (!PanelsToLoad.Contains((int)Panels.drillYear))
                        PanelsToLoad.Add((int)Panels.drillYear);
                    if (!PanelsToLoad.Contains((int)Panels.otherLabel))
                        PanelsToLoad.Add((int)Panels.otherLabel);

                    //baseline is set -- now set collection and preparer info 
                    if (!PanelsToLoad.Contains((int)Panels.collection))
                        PanelsToLoad.Add((int)Panels.collection);
                    if (!PanelsToLoad.Contains((int)Panels.preparer))
                        PanelsToLoad.Add((int)Panels.preparer);
                }
                else if (r.Equals("Animal Units"))
                {
                    // Animal Units loads the preparer panel but not collection, in line with
                    // CAFOanimalUnits receiving no sub-farm arguments.
                    if (!PanelsToLoad.Contains((int)Panels.datesLabel))
                        PanelsToLoad.Add((int)Panels.datesLabel);
                    if (!PanelsToLoad.Contains((int)Panels.drillYear))
                        PanelsToLoad.Add((int)Panels.drillYear);
                    if (!PanelsToLoad.Contains((int)Panels.otherLabel))
                        PanelsToLoad.Add((int)Panels.otherLabel);

                    //baseline is set -- now set preparer info 
                    if (!PanelsToLoad.Contains((int)Panels.preparer))
                        PanelsToLoad.Add((int)Panels.preparer);
                }
                else if (r.Equals("DNR Daily Log"))
                {
                    if (!PanelsToLoad.Contains((int)Panels.datesLabel))
                        PanelsToLoad.Add((int)Panels.datesLabel);
                    if (!PanelsToLoad.Contains((int)Panels.drillYear))
                        PanelsToLoad.Add((int)Panels.drillYear);
                    if (!PanelsToLoad.Contains((int)Panels.otherLabel))
                        PanelsToLoad.Add((int)Panels.otherLabel);
                    
                    //baseline is set -- now set collection and preparer info 
                    if (!PanelsToLoad.Contains((int)Panels.collection))
                        PanelsToLoad.Add((int)Panels.collection);
                    if (!PanelsToLoad.Contains((int)Panels.preparer))
                        PanelsToLoad.Add((int)Panels.preparer);
                }
                else if (r.Equals("DNR CAFO Nutrient Mass Balance"))
                {
                    if (!PanelsToLoad.Contains((int)Panels.datesLabel))
                        PanelsToLoad.Add((int)Panels.datesLabel);
                    if (!PanelsToLoad.Contains((int)Panels.startYear))
                        PanelsToLoad.Add((int)Panels.startYear);
                    if (!PanelsToLoad.Contains((int)Panels.endYear))
                        PanelsToLoad.Add((int)Panels.endYear);
                    if (!PanelsToLoad.Contains((int)Panels.drillYear))
                        PanelsToLoad.Add((int)Panels.drillYear);
                    if (!PanelsToLoad.Contains((int)Panels.otherLabel))
                        PanelsToLoad.Add((int)Panels.otherLabel);

                    //baseline is set -- now set collection and preparer info 
                    if (!PanelsToLoad.Contains((int)Panels.collection))
                        PanelsToLoad.Add((int)Panels.collection);
                    if (!PanelsToLoad.Contains((int)Panels.preparer))
                        PanelsToLoad.Add((int)Panels.preparer);
                }
                else if (r.Equals("CAFO Emergency Spreading"))
                {
                    if (!PanelsToLoad.Contains((int)Panels.datesLabel))
                        PanelsToLoad.Add((int)Panels.datesLabel);
                    if (!PanelsToLoad.Contains((int)Panels.drillYear))
                        PanelsToLoad.Add((int)Panels.drillYear);
                    if (!PanelsToLoad.Contains((int)Panels.reportsLabel))
                        PanelsToLoad.Add((int)Panels.reportsLabel);
                    if (!PanelsToLoad.Contains((int)Panels.cafoSpreading))
                        PanelsToLoad.Add((int)Panels.cafoSpreading);

                    // Set here, before makeParamsVisible hides the box under the preset, so a CAFO
                    // preset run always passes true for DNRapproved.
                    if (cafoDefaults)
                        checkBoxDNRfields.Checked = true;
                    else checkBoxDNRfields.Checked = false;
                    
                    if (!PanelsToLoad.Contains((int)Panels.otherLabel))
                        PanelsToLoad.Add((int)Panels.otherLabel);
                    
                    //baseline is set -- now set collection and preparer info 
                    if (!PanelsToLoad.Contains((int)Panels.collection))
                        PanelsToLoad.Add((int)Panels.collection);
                    if (!PanelsToLoad.Contains((int)Panels.preparer))
                        PanelsToLoad.Add((int)Panels.preparer);
                }
                else if (r.Equals("Liquid Waste Storage"))
                {
                    
                    /*DY only*/
                    if (!PanelsToLoad.Contains((int)Panels.datesLabel))
                        PanelsToLoad.Add((int)Panels.datesLabel);
                    // Liquid Waste Storage needs only the DY value and preparer; it adds no
                    // collection panel.
                    if (!PanelsToLoad.Contains((int)Panels.drillYear))
                        PanelsToLoad.Add((int)Panels.drillYear);

                    if (!PanelsToLoad.Contains((int)Panels.otherLabel))
                        PanelsToLoad.Add((int)Panels.otherLabel);
                    
                    //baseline is set -- now set preparer info
                    if (!PanelsToLoad.Contains((int)Panels.preparer))
                        PanelsToLoad.Add((int)Panels.preparer);
                }
                else if (r.Equals("Crop Production Trends"))
                {
                    if (!PanelsToLoad.Contains((int)Panels.datesLabel))
                        PanelsToLoad.Add((int)Panels.datesLabel);
                    if (!PanelsToLoad.Contains((int)Panels.startYear))
                        PanelsToLoad.Add((int)Panels.startYear);
                    if (!PanelsToLoad.Contains((int)Panels.endYear))
                        PanelsToLoad.Add((int)Panels.endYear);
                    if (!PanelsToLoad.Contains((int)Panels.otherLabel))
                        PanelsToLoad.Add((int)Panels.otherLabel);

                    //baseline is set -- now set collection and preparer info 
                    if (!PanelsToLoad.Contains((int)Panels.collection))
                        PanelsToLoad.Add((int)Panels.collection);
                    if (!PanelsToLoad.Contains((int)Panels.preparer))
                        PanelsToLoad.Add((int)Panels.preparer);
                }
                else if (r.Equals("Soil Test Summary"))
                {
                    if (!PanelsToLoad.Contains((int)Panels.reportsLabel))
                        PanelsToLoad.Add((int)Panels.reportsLabel);
                    if (!PanelsToLoad.Contains((int)Panels.soilTestSum))
                        PanelsToLoad.Add((int)Panels.soilTestSum);

                    if (!PanelsToLoad.Contains((int)Panels.otherLabel))
                        PanelsToLoad.Add((int)Panels.otherLabel);

                    //baseline is set -- now set collection and preparer info 
                    if (!PanelsToLoad.Contains((int)Panels.collection))
                        PanelsToLoad.Add((int)Panels.collection);
                    if (!PanelsToLoad.Contains((int)Panels.preparer))
                        PanelsToLoad.Add((int)Panels.preparer);
                }
                else if (r.Equals("Annual PI"))
                {
                    //baseline is set -- now set collection and preparer info 
                    if (!PanelsToLoad.Contains((int)Panels.collection))
                        PanelsToLoad.Add((int)Panels.collection);
                    // Annual PI adds no heading panels, so when chosen alone the page shows only
                    // collection, preparer, zip and save location without the Other Parameters
                    // heading.
                    if (!PanelsToLoad.Contains((int)Panels.preparer))
                        PanelsToLoad.Add((int)Panels.preparer);
                }
                else if (r.Equals("Annual Soil Loss"))
                {
                    if (!PanelsToLoad.Contains((int)Panels.reportsLabel))
                        PanelsToLoad.Add((int)Panels.reportsLabel);
                    if (!PanelsToLoad.Contains((int)Panels.annualSoil))
                        PanelsToLoad.Add((int)Panels.annualSoil);
                    if (cafoDefaults)
                    {
                        // The preset turns both options on even though the panel will stay hidden;
                        // without the preset any earlier user choice is overwritten with false.
                        checkBoxFieldNotesSL.Checked = true;
                        checkBoxSpringRes.Checked = true;
                    }
                    else
                    {
                        checkBoxFieldNotesSL.Checked = false;
                        checkBoxSpringRes.Checked = false;
                    }
                    if (!PanelsToLoad.Contains((int)Panels.otherLabel))
                        PanelsToLoad.Add((int)Panels.otherLabel);
                    // Annual Soil Loss also loads the 590 field notes panel, so checkBoxFieldNotes
                    // is read into Params.fieldNotes590 for this report too.
                    if (!PanelsToLoad.Contains((int)Panels.fieldNotes590))
                        PanelsToLoad.Add((int)Panels.fieldNotes590);

                    //baseline is set -- now set collection and preparer info 
                    if (!PanelsToLoad.Contains((int)Panels.collection))
                        PanelsToLoad.Add((int)Panels.collection);
                    if (!PanelsToLoad.Contains((int)Panels.preparer))
                        PanelsToLoad.Add((int)Panels.preparer);
                }
            }//end foreach
        }

        /// <summary>
        /// Shows one panel per entry in PanelsToLoad, except that under the CAFO preset the
        /// compliance, 590 field notes, soil test summary and annual soil loss panels stay hidden
        /// while processParams still reads their controls. It never hides a panel, so it relies on
        /// makeParamsInvisible having run on Back.
        /// </summary>
        private void makeParamsVisible()
        {
            if (PanelsToLoad.Contains((int)Panels.datesLabel))
                panelDatesLbl.Visible = true;
            
            if (PanelsToLoad.Contains((int)Panels.startYear))
                panelSY.Visible = true;
            
            if (PanelsToLoad.Contains((int)Panels.endYear))
                panelEY.Visible = true;
            
            if (PanelsToLoad.Contains((int)Panels.drillYear))
                panelDY.Visible = true;

            if (PanelsToLoad.Contains((int)Panels.reportsLabel))
                panelReportLbl.Visible = true;
            
            if (PanelsToLoad.Contains((int)Panels.compliance) && !cafoDefaults)
                panelCompliance.Visible = true;
            
            if (PanelsToLoad.Contains((int)Panels.fieldNotes590) && !cafoDefaults)
                panelFieldNotes590.Visible = true;

            if (PanelsToLoad.Contains((int)Panels.cafoSpreading))
            {
                panelCAFOSpreading.Visible = true;
                // Under the preset only the DNR checkbox is hidden; the manure source combo stays
                // visible and selectable.
                if (cafoDefaults)
                    checkBoxDNRfields.Visible = false; 
                else checkBoxDNRfields.Visible = true;


            }
             
            if (PanelsToLoad.Contains((int)Panels.soilTestSum) && !cafoDefaults)
                panelSoilTestSum.Visible = true;
            
            if (PanelsToLoad.Contains((int)Panels.annualSoil) && !cafoDefaults)
                panelAnnualSoil.Visible = true;
            
            if (PanelsToLoad.Contains((int)Panels.otherLabel))
                panelOtherLbl.Visible = true;
            
            if (PanelsToLoad.Contains((int)Panels.zip))
                panelZip.Visible = true;
            
            if (PanelsToLoad.Contains((int)Panels.collection))
                panelCollection.Visible = true;
            
            if (PanelsToLoad.Contains((int)Panels.preparer))
                panelPreparer.Visible = true;

            if (PanelsToLoad.Contains((int)Panels.saveLoc))
                panelSaveLocation.Visible = true; 

            // Order is reapplied after the visibility changes so the docked panels appear in a
            // fixed sequence.
            this.refreshPanelOrder(); 
        }

        /// <summary>
        /// Hides each panel that makeParamsVisible can show, so the next Next starts from a blank
        /// page.
        /// </summary>
        private void makeParamsInvisible()
        {
            this.panelDatesLbl.Visible = false;
            this.panelSY.Visible = false;
            this.panelEY.Visible = false;
            this.panelDY.Visible = false;
            this.panelReportLbl.Visible = false;
            this.panelCompliance.Visible = false;
            this.panelFieldNotes590.Visible = false;
            this.panelCAFOSpreading.Visible = false;
            this.panelSoilTestSum.Visible = false;
            this.panelAnnualSoil.Visible = false;
            this.panelOtherLbl.Visible = false;
            this.panelZip.Visible = false;
            this.panelCollection.Visible = false;
            this.panelPreparer.Visible = false;
            this.panelSaveLocation.Visible = false;
        }

        /// <summary>
        /// With DockStyle.Top, WinForms docks children from the highest child index down, so index
        /// 16 (panelDatesLbl) sits at the top and index 0 (panelPreparer) at the bottom; hidden
        /// panels take no space. A new panel needs its own index here, or its place depends on its
        /// current z-order.
        /// </summary>
        private void refreshPanelOrder()
        {
            this.panelParameters.Controls.SetChildIndex(this.panelPreparer, 0);
            this.panelParameters.Controls.SetChildIndex(this.panelCollection, 1);
            this.panelParameters.Controls.SetChildIndex(this.panelZip, 2);
            this.panelParameters.Controls.SetChildIndex(this.panelSaveLocation, 3); 
            this.panelParameters.Controls.SetChildIndex(this.panelOtherLbl, 4);
            this.panelParameters.Controls.SetChildIndex(this.panelAnnualSoil, 5);
            this.panelParameters.Controls.SetChildIndex(this.panelSpreadingPlan, 6);
            this.panelParameters.Controls.SetChildIndex(this.panelSoilTestLog, 7);
            this.panelParameters.Controls.SetChildIndex(this.panelSoilTestSum, 8);
            this.panelParameters.Controls.SetChildIndex(this.panelCAFOSpreading, 9);
            this.panelParameters.Controls.SetChildIndex(this.panelFieldNotes590, 10);
            this.panelParameters.Controls.SetChildIndex(this.panelCompliance, 11);
            this.panelParameters.Controls.SetChildIndex(this.panelReportLbl, 12);
            this.panelParameters.Controls.SetChildIndex(this.panelDY, 13);
            this.panelParameters.Controls.SetChildIndex(this.panelEY, 14);
            this.panelParameters.Controls.SetChildIndex(this.panelSY, 15);
            this.panelParameters.Controls.SetChildIndex(this.panelDatesLbl, 16);
        }

        /// <summary>
        /// For each range entry, sets the SY and EY bounds, clamps the two default years into the
        /// range, copies the bounds to the DY box, then sets SY to startYear, EY to the smaller of
        /// startYear+7 and endYear, and DY to the current plan year if it lies within
        /// startYear..endYear, else to startYear. Example: range Y-10..Y in month 8 of Y gives
        /// defaults Y+1, clamped to Y-10 and Y, so SY is Y-10, EY is Y-3 and DY is Y-10. With an
        /// empty list the boxes keep their designer settings.
        /// </summary>
        private void setYearRange()
        {
            foreach (RangeofDataInYears year in m_rangeList)
            {
                numUpDownSY.Minimum = year.minYear;
                numUpDownSY.Maximum = year.maxYear; 
                numUpDownEY.Minimum = year.minYear;
                numUpDownEY.Maximum = year.maxYear;
                // startYear falls back to the range minimum when it lies outside the range or
                // after endYear; endYear falls back to the maximum.
                if (this.startYear < year.minYear || this.startYear > year.maxYear || this.startYear > this.endYear)
                    this.startYear = year.minYear;
                if (this.endYear > year.maxYear || this.endYear < year.minYear)
                    this.endYear = year.maxYear;
                numUpDownDY.Minimum = numUpDownSY.Minimum;
                numUpDownDY.Maximum = numUpDownEY.Maximum;
                numUpDownSY.Value = this.startYear;
                if (startYear + 7 > endYear)
                    numUpDownEY.Value = endYear; 
                else
                    numUpDownEY.Value = startYear + 7;
                // Same month boundary as the constructor: from month 6 on the plan year is next
                // year.
                int currentYear = System.DateTime.Now.Month >= 6 ? System.DateTime.Now.Year + 1 : System.DateTime.Now.Year;
                if (currentYear >= startYear && currentYear <= endYear)
                    numUpDownDY.Value = currentYear;
                else
                    numUpDownDY.Value = startYear;
            }
        }

        /// <summary>
        /// Reloads manure choices for the DY box's year, keeping only sources whose DM is below 12.
        /// When none pass, a placeholder entry is added so item 0 exists for the selection below;
        /// clearing the items first drops any earlier selection.
        /// </summary>
        private void setManureCombo()
        {
            m_manureList = GetData.Data.getNutrientSources(Guid.Empty, (int)numUpDownDY.Value).Where(x => x.DM < 12).ToList();
            this.comboBoxManure.Items.Clear();
            if(this.m_manureList.Count <= 0)
                this.comboBoxManure.Items.Add("Test Liquid Manure");
            foreach (NutrientSources source in m_manureList)
            {
                this.comboBoxManure.Items.Add(source.nutrientName);
            }
            this.comboBoxManure.SelectedItem = this.comboBoxManure.Items[0];

        }

        /// <summary>
        /// Returns the current farm's name with everything but ASCII letters and digits removed;
        /// for example " North Field 7 " becomes "NorthField7". With no current farm it returns an
        /// empty string, and the result goes to every report builder as farmName.
        /// </summary>
        private string getFarmName()
        {
            string farmName = "";
            Farms farm = GetData.Data.getCurrentFarm(); 
            if (farm == null) return farmName; //farm name is already ""
                
            //trim leading and trailing white space
            farmName = farm.Name.Trim();
            
            //remove anything that isn't a letter or digit
            farmName = Regex.Replace(farmName, "[^0-9a-zA-Z]+", "");

            return farmName; 
        }

        /// <summary>
        /// Returns the selected value of the sub-farm combo in mode 1, of the group combo in mode
        /// 2, and the literal All in any other mode; a null SelectedValue comes back as null
        /// through the cast.
        /// </summary>
        private string getSubFarmGroupName()
        {
            //In sub farm mode
            if (mySubFarmComboBox1.SubFarmMode == 1)
            {
                return (string)mySubFarmComboBox1.comboBoxSubFarm.SelectedValue;
            }//In group mode
            else if (mySubFarmComboBox1.SubFarmMode == 2)
            {
                return (string)mySubFarmComboBox1.comboBoxGroup.SelectedValue;
            }//Farm mode
            else
                return "All"; 
        }
        
        private void setPStrategyRadioButtons()
        {
            //default to both
            radioBtnBoth.Checked = true; 
        }

        #endregion   
    }

}

/*
 * Event handlers for the SnapPlus reports form. They supply contact data to the viewer's
 * subreports, run a report or chart when a tree node is clicked, and export the last rendered
 * report. They also persist layout and option settings. The handlers share form fields: reportName
 * holds the last report chosen, fileName is the base output name, bytes holds the rendered report
 * and tempPath is the folder for viewed PDFs. The save, view, Excel and save-as buttons check
 * bytes first and only show a message while it is still null, so a report must have been run
 * before they do anything.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using Microsoft.Reporting.WinForms;
using SnapPlus.ReportDAL;
using SnapPlus.Reports.Dialogs;
using GetData = SnapPlus.ReportDAL.Util;
using Paths = SnapPlus.Utility.Paths;
using System.Windows;
using static SnapPlus.Logging.Syslog;
using Syslog = SnapPlus.Logging.Syslog;
using SnapPlus.Utility;
using SnapPlus.DejaDAL;
using System.Diagnostics;
using DateTimeUtil = SnapPlus.Utility.DateTimeUtil;
using FieldPlans = SnapPlus.DejaDAL.FieldPlans;
using Fields = SnapPlus.DejaDAL.Fields;
using Form = System.Windows.Forms.Form;
using Report = Microsoft.Reporting.WinForms.Report;

namespace SnapPlus.Reports
{
    public partial class SnapPlusReports : System.Windows.Forms.Form
    {
        /// <summary>
        /// Runs for each subreport the viewer processes. The contact lists are rebuilt on every
        /// call, before the ReportPath is checked, so every subreport triggers the DAL queries even
        /// when nothing is added. A ReportPath that matches none of the names below gets no data
        /// sources.
        /// </summary>
        public void LocalReport_SubreportProcessing(object sender, SubreportProcessingEventArgs e)
        {
            List<ContactNamesField> contactNamesFieldData= ReportDAL.Util.createContactNamesFieldData(location);
            ContactNamesFieldBindingSource.DataSource = contactNamesFieldData;

            // Starts as an empty list rather than null, so DataSet2 still has a valid empty source
            // when there is no preparerInfo.
            List<ContactNamesField> contactNames = new List<ContactNamesField>();
            if (preparerInfo != null)
            {
                contactNames = ReportDAL.Util.getContactNames(location, preparerInfo);
            }
            PreparedForBindingSource.DataSource = contactNames;
            if (e.ReportPath == "header-subreport")
            {
                e.DataSources.Add(new ReportDataSource("DataSet1", ContactNamesFieldBindingSource.DataSource));
                e.DataSources.Add(new ReportDataSource("DataSet2", PreparedForBindingSource.DataSource));
            }

            if (e.ReportPath == "header-subreportForOneCropYear") {
                e.DataSources.Add(new ReportDataSource("DataSet1", ContactNamesFieldBindingSource.DataSource));
                e.DataSources.Add(new ReportDataSource("DataSet2", PreparedForBindingSource.DataSource));
            }

            if (e.ReportPath == "header-subreportForAnimalUnits")
            {
                e.DataSources.Add(new ReportDataSource("DataSet1", ContactNamesFieldBindingSource.DataSource));
                e.DataSources.Add(new ReportDataSource("DataSet2", PreparedForBindingSource.DataSource));
            }
            
            if (e.ReportPath == "header-subreportNoYear") 
            {
                e.DataSources.Add(new ReportDataSource("DataSet1", ContactNamesFieldBindingSource.DataSource));
                e.DataSources.Add(new ReportDataSource("DataSet2", PreparedForBindingSource.DataSource));
                
            }

            // These two headers also take DataSet3, DataSet4 and DataSet7. Those come from binding
            // sources this method does not fill, so their contents are whatever they held when the
            // subreport was processed.
            if (e.ReportPath == "ComplianceCheck_header-subreport" || e.ReportPath == "SpreadingPlanheader-subreportForOneCropYear")
            {
                e.DataSources.Add(new ReportDataSource("DataSet1", ContactNamesFieldBindingSource.DataSource));
                e.DataSources.Add(new ReportDataSource("DataSet2", PreparedForBindingSource.DataSource));

                e.DataSources.Add(new ReportDataSource("DataSet3", SWQMAfieldsWithManureBindingSrc.DataSource));
                e.DataSources.Add(new ReportDataSource("DataSet4", wSoilsFieldsWithManureAppSrc.DataSource));
                e.DataSources.Add(new ReportDataSource("DataSet7", SilurianBindingSource.DataSource));

            }
        }

        #region Form Tools

        private void splitContainerReports_SplitterMoved(object sender, SplitterEventArgs e)
        {
            // Saves straight away, so the splitter position survives even if the form closes
            // without reportViewer1_Leave running.
            SnapPlus.Reports.Properties.Settings.Default.SplitterDistanceContainerReports = splitContainerReports.SplitterDistance;
            SnapPlus.Reports.Properties.Settings.Default.Save();
        }

        #endregion

        private void printBW_CheckedChanged(object sender, EventArgs e)
        {
            // Only changes the in-memory setting. It reaches disk when Settings.Default.Save next
            // runs, for example in reportViewer1_Leave or the splitter handler.
            SnapPlus.Reports.Properties.Settings.Default.PrintBW = printBW.Checked;
        }

        private void radioButton2_CheckedChanged(object sender, EventArgs e)
        {
        }

        private void groupBox2_Enter(object sender, EventArgs e)
        {
        }

        private void buttonSave_Click(object sender, EventArgs e)
        {
            if (bytes == null)
            {
                MessageBox.Show("No report to save");
                return;
            }
            // createPDF writes the form's bytes field to a date-stamped file under tempPath, not
            // to the folder that fileName alone might suggest.
            createPDF(fileName, bytes);
        }

        private void buttonListReports_Click(object sender, EventArgs e)
        {
            try
            {
                // Opens the reports folder through the shell. A failure is only logged, and the
                // user sees no message.
                System.Diagnostics.Process.Start(Paths.MyReportsDir);
            }
            catch (Exception ex)
            {
                Syslog.Log.WriteEntry(ex.Message, "SnapPlusReports::buttonListReports_Click()",
                    Log.Error);
            }
        }

        private void buttonUpdateModels_Click(object sender, EventArgs e)
        {
        }

        private void btnViewReports_Click(object sender, EventArgs e)
        {
            if (bytes == null)
            {
                MessageBox.Show("No report to view");
                return;
            }

            bool wasErrorAndNeedsArgument = false;
            string path = "";
            try
            {
                // This path must be built exactly as createPDF builds its file name so that the
                // file just written is the one opened. If GetDateStamp returned a different value
                // between the two calls, the paths would differ.
                path = tempPath + @"\" + fileName + DateTimeUtil.GetDateStamp() + ".pdf";
                // Collapses a doubled separator, for example when tempPath already ends in a
                // backslash.
                path = path.Replace(@"\\", @"\");
                // When createPDF returns false it has already told the user, so nothing is opened.
                if (createPDF(fileName, bytes))
                {
                    System.Diagnostics.Process.Start(path);
                }
            }
            catch (Exception ex)
            {
                wasErrorAndNeedsArgument = true;
                MessageBox.Show("Sorry, having problems opening " + myReportsDirPath + fileName + ".pdf\r\n\r\n"
                    + "Please make sure you have a PDF Reader program installed",
                    "SnapPlus Open PDF Report", MessageBoxButtons.OK,
                    MessageBoxIcon.Error);
                Syslog.Log.WriteEntry("Problems opening the PDF for report " + myReportsDirPath + fileName + ".pdf \r\n\r\n" + ex.Message,
                    "SnapPlusReports::btnViewReports_Click()", Log.Error);
            }
            finally
            {
                // Runs only after the first attempt threw and a path was built. The retry sets
                // UseShellExecute explicitly so the operating system opens the .pdf with its
                // associated program.
                if (wasErrorAndNeedsArgument && !string.IsNullOrWhiteSpace(path))
                {
                    try
                    {
                        Process p = new Process();
                        p.StartInfo.FileName = path;
                        p.StartInfo.UseShellExecute = true;
                        p.Start();
                    }
                    catch (Exception ex)
                    {
                        System.Windows.Forms.MessageBox.Show("Sorry, having problems opening '" + path + "'\r\n\r\n"
                            + "Please make sure you have Adobe Acrobat installed",
                            "SnapPlus open the '" + reportName + "' report", System.Windows.Forms.MessageBoxButtons.OK,
                            System.Windows.Forms.MessageBoxIcon.Error);
                        Syslog.Log.WriteEntry("Problem cannot open the " + reportName + " report at '" + path + "'. \r\n\r\n" +
                          ex.Message, "SnapPlusReports::runSelectedReport(viewer.Start())", Syslog.Log.Error);
                    }
                }
            }
        }

        private void btnExcel_Click(object sender, EventArgs e)
        {
            if (bytes == null)
            {
                MessageBox.Show("No report to open. Please run a report");
                return;
            }

            // Uses the report last chosen in a tree or refreshed, not the contents of bytes.
            InitExcel(reportName);
        }

        private void btnSaveAs_Click(object sender, EventArgs e)
        {
            if (bytes == null)
            {
                MessageBox.Show("No report to save");
                return;
            }

            string ReportName = string.Empty;

            byte[] renderedBytes;
            // Both the PDF and the Word versions are rendered from the viewer before the dialog
            // opens, whichever format the user then picks or even if the dialog is cancelled.
            renderedBytes = reportViewer1.LocalReport.Render("PDF");

            byte[] wordBytes;
            wordBytes = reportViewer1.LocalReport.Render("Word");

            // Falls back to the reports folder when no save-as folder has been remembered yet.
            saveFileDialog1.InitialDirectory = string.IsNullOrWhiteSpace(SnapPlus.Reports.Properties.Settings.Default.mySaveAsDirPath) ? Paths.MyReportsDir : SnapPlus.Reports.Properties.Settings.Default.mySaveAsDirPath;
            saveFileDialog1.RestoreDirectory = true;
            saveFileDialog1.Title = "Save Reports";
            saveFileDialog1.Filter = "PDF files (.pdf)|*.pdf|Doc files (.doc)|*.doc";
            // The suggested name uses the form's fileName field plus a date stamp. The fileName
            // declared inside the block below is a separate local holding the full path the user
            // chose.
            saveFileDialog1.FileName = fileName + DateTimeUtil.GetDateStamp();

            if (saveFileDialog1.ShowDialog() == DialogResult.OK)
            {
                string dirName = Path.GetDirectoryName(saveFileDialog1.FileName);
                // Remembers the chosen folder for next time. It is only written to disk on a later
                // Settings.Default.Save.
                SnapPlus.Reports.Properties.Settings.Default.mySaveAsDirPath = dirName;

                string fileName = saveFileDialog1.FileName;
                FileStream fs1 = new FileStream(fileName, FileMode.Create);
                // FilterIndex is 1-based and follows the order of the Filter string: 1 is PDF, 2
                // is .doc.
                if (saveFileDialog1.FilterIndex == 1)
                {
                    fs1.Write(renderedBytes, 0, renderedBytes.Length);
                    fs1.Close();

                }
                else if (saveFileDialog1.FilterIndex == 2)
                {
                    fs1.Write(wordBytes, 0, wordBytes.Length);
                    fs1.Close();
                }
            }
        }
        
        /// <summary>
        /// Copies a Word package into a new file part by part. When AddPart gets a part from
        /// another package, it copies that part and the parts it references into the new document
        /// under the same relationship id. Keeping the ids matters because the document's content
        /// refers to its parts by relationship id. The new file is written when the inner using
        /// block disposes it.
        /// </summary>
        private void copyWordDoc(string originalFileLoc, string copiedFileLoc)
        {
            // Open the source document as read-only. 
            using (DocumentFormat.OpenXml.Packaging.WordprocessingDocument originalDoc = DocumentFormat.OpenXml.Packaging.WordprocessingDocument.Open(originalFileLoc, false))
            {
                using (DocumentFormat.OpenXml.Packaging.WordprocessingDocument doc =
                    DocumentFormat.OpenXml.Packaging.WordprocessingDocument.Create(copiedFileLoc, 
                    DocumentFormat.OpenXml.WordprocessingDocumentType.Document))
                {
                    foreach (DocumentFormat.OpenXml.Packaging.IdPartPair idPart in originalDoc.Parts)
                        doc.AddPart(idPart.OpenXmlPart, idPart.RelationshipId);
                }
            }
        }
        
        /// <summary>
        /// Returns true on success. Only IOException, such as the file being open in another
        /// program, is caught and turned into a message, a log entry and a false result. Any other
        /// exception reaches the caller.
        /// </summary>
        private bool createPDF(string fileName, byte[] renderedBytes)
        {
            bool bWasSuccess = true;
            try
            {
                var pdfPath = tempPath + @"\" + fileName + DateTimeUtil.GetDateStamp() + ".pdf";
                pdfPath = pdfPath.Replace(@"\\", @"\");
                using (FileStream fs = new FileStream(pdfPath, FileMode.Create))
                {
                    // The data written is the form's bytes field.
                    fs.Write(bytes, 0, bytes.Length);
                }
            }
            catch (IOException ex)
            {
                MessageBox.Show("Sorry, cannot create " + myReportsDirPath + fileName + ".pdf\r\n"
                    + "\tThis file may be in open in another application.",
                    "SnapPlus Create PDF Report", MessageBoxButtons.OK,
                    MessageBoxIcon.Error);
                Syslog.Log.WriteEntry("Problem cannot create PDF for report " + myReportsDirPath + fileName + ".pdf: \r\n\r\n" + ex.Message,
                            "createPDF()", Syslog.Log.Error);
                
                bWasSuccess = false;
            }

            return bWasSuccess;
        }

        private void btnBulkReports_Click(object sender, EventArgs e)
        {
            var activeFields = ReportDAL.Util.getActiveFields();
            // With no active fields the bulk dialog is never shown.
            if (activeFields.Count < 1)
            {
                MessageBox.Show("To create bulk reports, go to the Fields screen and make at least one field active.", "No active fields");
                return;
            }

            BulkReportsForm BulkReports = new BulkReportsForm(this);
            // The dialog is modal and receives this form. After it closes, the progress display is
            // set to "Done".
            BulkReports.ShowDialog();
            Reports_UpdateProgress("Done", -1);
        }

        #region Report Events
        #region TreeView Report MouseDown

        private void myTreeView1_AfterSelect(object sender, TreeViewEventArgs e)
        {
        }

        private void myTreeView1_MouseDown(object sender, MouseEventArgs e)
        {
            // Acts only when the node under the pointer is already the tree's SelectedNode at
            // MouseDown time.
            TreeViewHitTestInfo info = myTreeViewMain.HitTest(e.X, e.Y);
            if ((info.Node != null) && (info.Node == myTreeViewMain.SelectedNode))
            {
                // Root nodes (level 0) never run. A level-1 node runs unless its text is "CAFO",
                // and every node at level 2 or deeper runs. For example, a level-1 "CAFO" node is
                // skipped while its level-2 children run.
                if ((info.Node.Level >= 2) || ((info.Node.Level >= 1) && !(info.Node.Text.Equals("CAFO"))))
                {
                    // reportName is stored before running, so later refreshes and the Excel export
                    // use this report.
                    this.reportName = info.Node.Name;
                    // The highlight stays while runSelectedReport runs synchronously. Because the
                    // catch swallows the error, the colour is reset to Transparent on both success
                    // and failure.
                    info.Node.BackColor = System.Drawing.Color.CornflowerBlue;
                    try
                    {
                        this.runSelectedReport(this.reportName);
                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show("Sorry, having problems opening " + myReportsDirPath + fileName + ".pdf\r\n\r\n"
                            + "Please make sure you have a current PDF Reader program installed",
                            "SnapPlus Open PDF Report", MessageBoxButtons.OK,
                            MessageBoxIcon.Error);
                        Syslog.Log.WriteEntry("Problem running report - '" + reportName + "' :\r\n" +
                              ex.Message + "\r\n" + ex.StackTrace, "myTreeView1_MouseDown()", Syslog.Log.Error);
                    }
                    info.Node.BackColor = System.Drawing.Color.Transparent;
                }
            }
        }
        #endregion

        #region Visible Panel Tool Bar
        private void panelToolBar_VisibleChanged(object sender, EventArgs e)
        {
            bool visible = Visible;
        }
        #endregion

        #endregion

        #region Tree Events
        #region TreeViewExperimental MouseDown
        private void myTreeViewExperimental_MouseDown(object sender, MouseEventArgs e)
        {
            TreeViewHitTestInfo info = myTreeViewExperimental.HitTest(e.X, e.Y);
            if ((info.Node != null) && (info.Node.IsSelected))
            {
                // The "Experimental" node itself never runs. Children of a "Charts" node open a
                // chart chosen by their position under that parent, and every other node runs as
                // an experimental report.
                if (!info.Node.Text.Equals("Experimental"))
                {
                    if (info.Node.Parent.Text.Equals("Charts"))
                    {
                        this.reportName = info.Node.Name;

                        //this will change the color of the tree view node making it appear highlighted
                        info.Node.BackColor = System.Drawing.Color.CornflowerBlue;

                        try
                        {
                            // Index is the node's position among its siblings, so reordering the
                            // Charts children changes which chart opens.
                            this.OpenSelectedChart(info.Node.Index);
                        }
                        catch (Exception ex)
                        {
                            Syslog.Log.WriteEntry("Problem running Charts" + reportName + " :" + CRLF +
                               ex.Message + CRLF + ex.StackTrace, Syslog.Log.Error);
                        }
                        //this will change the color back to the original 'Transparent'
                        info.Node.BackColor = System.Drawing.Color.Transparent;
                    }
                    else
                    {
                        info.Node.BackColor = System.Drawing.Color.LightSteelBlue;
                        try
                        {
                            // Passes the node's Name. The AfterSelect handler passes the node's
                            // Text instead, so the two handlers request the same report only where
                            // a node's Name and Text match.
                            this.ExperimentalReports(info.Node.Name, info.Node.Index);
                        }
                        catch (Exception ex)
                        {
                            Syslog.Log.WriteEntry("Problem running report in Experimental section" + reportName + " :" + CRLF +
                               ex.Message + CRLF + ex.StackTrace, Syslog.Log.Error);
                        }
                        //this will change the color back to the original 'Transparent'
                        info.Node.BackColor = System.Drawing.Color.Transparent;
                    }
                }
            }
        }
        #endregion

        #region TreeViewExperimental AfterSelect
        private void myTreeViewExperimental_AfterSelect(object sender, TreeViewEventArgs e)
        {
            if ((e.Node != null) && (e.Node.IsSelected))
            {
                // Like the MouseDown handler, but nodes whose text is "All" are also skipped.
                if (!e.Node.Text.Equals("All") && !e.Node.Text.Equals("Experimental"))
                {
                    if (e.Node.Parent.Text.Equals("Charts"))
                    {
                        this.reportName = e.Node.Name;

                        //this will change the color of the tree view node making it appear highlighted
                        e.Node.BackColor = System.Drawing.Color.LightSteelBlue;

                        try
                        {
                            this.OpenSelectedChart(e.Node.Index);
                        }
                        catch (Exception ex)
                        {
                            Syslog.Log.WriteEntry("Problem running Charts" + reportName + " :" + CRLF +
                               ex.Message + CRLF + ex.StackTrace, Syslog.Log.Error);
                        }
                        //this will change the color back to the original 'Transparent'
                        e.Node.BackColor = System.Drawing.Color.Transparent;
                    }
                    else
                    {
                        e.Node.BackColor = System.Drawing.Color.LightSteelBlue;
                        try
                        {
                            this.ExperimentalReports(e.Node.Text, e.Node.Index);
                        }
                        catch (Exception ex)
                        {
                            Syslog.Log.WriteEntry("Problem running report in Experimental section" + reportName + " :" + CRLF +
                               ex.Message + CRLF + ex.StackTrace, Syslog.Log.Error);
                        }
                        //this will change the color back to the original 'Transparent'
                        e.Node.BackColor = System.Drawing.Color.Transparent;
                    }
                }
            }
        }
        #endregion

        #region TreeView Main
        private void myTreeViewMain_AfterExpand(object sender, TreeViewEventArgs e)
        {
            // Saves the tree layout after every expand or collapse, so the open branches are
            // restored next time.
            this.SaveTreeState(myTreeViewMain);
        }

        private void myTreeViewMain_AfterCollapse(object sender, TreeViewEventArgs e)
        {
            this.SaveTreeState(myTreeViewMain);
        }
        #endregion
        #endregion

        #region Report Tool Bar Events
        #region Report Viewer Refresh
        private void reportViewer1_ReportRefresh(object sender, CancelEventArgs e)
        {
            try
            {
                // Reruns the whole report with the last stored reportName. Errors are only logged,
                // and e.Cancel stays false, so the viewer's own refresh continues as well.
                runSelectedReport(reportName);
            }
            catch (Exception ex)
            {
                Syslog.Log.WriteEntry("Problem running report - '" + reportName + "' :" + CRLF +
                             ex.Message + CRLF + ex.StackTrace, "reportViewer1_ReportRefresh()", Syslog.Log.Error);
            }
        }
        #endregion

        #region Check Plan year in Rotation
        /// <summary>
        /// Checks that plan year cy lies inside every plan's rotation and returns false, after
        /// telling the user, when any plan is outside. The valid range is StartYear to StartYear +
        /// RotationLength - 1. For example, StartYear 2020 with RotationLength 4 allows 2020 to
        /// 2023, so cy 2024 is flagged. An empty list returns true, and a RotationLength of 0
        /// leaves the range empty, so that plan is always flagged.
        /// </summary>
        public bool checkPlanyearInRotation(List<FieldPlans> plansList, int cy, string reportName = "")
        {
            List<FieldPlans> fieldsWithPlanYearAndNoRotation = plansList.FindAll(f => cy < f.StartYear || cy > f.StartYear + f.RotationLength - 1);
            if (fieldsWithPlanYearAndNoRotation.Count > 0)
            {
                string fieldName = "";
                foreach (FieldPlans badFieldPlan in fieldsWithPlanYearAndNoRotation)
                {
                    // Looks up each flagged plan's field by farm and field id so its name can be
                    // shown.
                    Fields badField = GetData.Data.getFieldByID(badFieldPlan.farmID, badFieldPlan.fieldID);
                    if (fieldName == "")
                    {
                        fieldName = badField.Name;
                    }
                    else
                    {
                        // Builds a comma-separated list, for example "North, South".
                        fieldName += ", " + badField.Name;
                    }
                }
                string reportPhrase = "this report";
                // An empty reportName, the default, makes the message say "this report".
                if (reportName != "")
                {
                    reportPhrase = reportName;
                }
                MessageBox.Show("The plan year you designated for " + reportPhrase + " is outside of the rotation year range for the following fields: "
                                    + fieldName + ". Please try a year that is part of your rotation and run the report again.");
                // Callers are expected to stop running the report when this returns false.
                return false;
            }

            return true;
        }
        #endregion

        #endregion

        #region Form Events
        private void reportViewer1_Leave(object sender, EventArgs e)
        {
            // Leaving the viewer saves the tree state and then all settings, which also writes
            // PrintBW and the remembered save-as folder set by other handlers without saving.
            this.SaveTreeState(myTreeViewMain);
            Properties.Settings.Default.Save();
        }

        protected override void Dispose(bool disposing)
        {
            // components holds designer-created resources and is disposed only on an explicit
            // Dispose, not during finalization.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion
    }
}

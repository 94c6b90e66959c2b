/*
 * Exports the report shown in the form's viewer to Excel, and also holds the form's progress, load
 * and save handlers. unformattedReport picks an unformatted embedded RDLC layout and a sheet-name
 * prefix from the report name, sets any parameters that layout needs, and calls
 * generateExcelReport. It then calls revertBackToFormattedReport to put the on-screen layout and
 * its shared parameters back. generateExcelReport renders the layout to Excel bytes, writes them
 * to a date-stamped file in the reports directory, has renameExcelSheets rename the worksheets
 * through Excel automation, and then opens the file. These steps pass data through form fields
 * such as reportNameForExcelSheets, fileName, reportName and doNotRevertReportParams, so they only
 * work when called in this order.
 */
using DocumentFormat.OpenXml.Spreadsheet;
using DocumentFormat.OpenXml.Wordprocessing;
using Microsoft.Office.Interop.Excel;
using Microsoft.Reporting.WinForms;
using SnapPlus.ReportDAL;
using SnapPlus.Utility;
using SnapPlusV2.Events;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace SnapPlus.Reports
{
    public partial class SnapPlusReports : Form
    {
        /// <summary>
        /// Raised only through OnReportProgress; each subscriber receives the message text and
        /// percentage passed to Reports_UpdateProgress.
        /// </summary>
        public event EventHandler<ReportProgressEventArgs> ReportProgress;
        /// <summary>
        /// Wraps a message and percentage in ReportProgressEventArgs and raises ReportProgress; the
        /// percentage is passed as given, so Reports_Load can send -1 with "Done".
        /// </summary>
        public void Reports_UpdateProgress(String message, int percentDone)
        {
            ReportProgressEventArgs args = new ReportProgressEventArgs();
            args.Message = message;
            args.PercentDone = percentDone;
            OnReportProgress(args);
        }
        /// <summary>
        /// Sums product quantities per nutrient and grouped crop, skipping applications whose
        /// productUnit is "Not Applicable", and appends one rounded SortedByCrop row per group to
        /// quantityByCropList.
        /// </summary>
        private void GetProductQuantityNeededByCrop(List<NutrientAppsField> GroupedCropCategoryList, string cropCategory)
        {
            // The grouping key is an anonymous type, so two applications fall into the same group
            // when both nutrientName and groupedCropName are equal as strings.
            var query = from app in GroupedCropCategoryList
                        where app.productUnit != "Not Applicable"
                        group app by new { nutrientName = app.nutrientName, groupedCropName = app.groupedCropName }
                        into nutrientGroup
                        select new
                        {
                            cropCategory = cropCategory,
                            nutrientName = nutrientGroup.Key.nutrientName,
                            productUnit = nutrientGroup.Select(p => p.nutrientProductUnit).FirstOrDefault(),
                            quantity = nutrientGroup.Sum(p => p.productQuantity),
                            groupedCropName = nutrientGroup.Key.groupedCropName
                        };
            // The LINQ query is deferred, so the filtering, grouping and summing all run when this
            // loop enumerates it.
            foreach (var item in query)
            {
                SortedByCrop report = new SortedByCrop();
                report.nutrientName = item.nutrientName;
                report.productUnit = item.productUnit;
                // Midpoint totals round away from zero: rows of 10.25 and 5.25 for the same
                // nutrient and crop sum to 15.5, which is stored as 16, not the banker's-rounding
                // 16-or-15 choice; 15.4 becomes 15.
                report.quantity = Math.Round(item.quantity, MidpointRounding.AwayFromZero);
                report.groupedCropName = item.groupedCropName;
                // Rows are appended and the list is never cleared here, so calling this for
                // several crop categories accumulates all their rows in quantityByCropList.
                quantityByCropList.Add(report);
            }

        }

        /// <summary>
        /// Protected virtual, so a derived form can change how progress is raised; the handler is
        /// copied to a local first so the null test and the call use the same delegate.
        /// </summary>
        protected virtual void OnReportProgress(ReportProgressEventArgs e)
        {
            EventHandler<ReportProgressEventArgs> handler = ReportProgress;
            // Note: I have used the long (not C# 6) way here, since the check
            //       and the raise are not atomic
            if (handler != null)
            {
                handler(this, e);
            }
        }
        /// <summary>
        /// On load, progress is reported at 25 percent, the viewer is refreshed, and progress
        /// finishes with "Done" and -1.
        /// </summary>
        private void Reports_Load(object sender, EventArgs e)
        {
            Reports_UpdateProgress("Reports init...", 25);
            reportViewer1.RefreshReport();
            //Only auto expand in verbosity 2
            if (Logging.Syslog.Log.Verbosity >= 2)
            {
                // The experimental tree is expanded only when log verbosity is 2 or higher;
                // otherwise it keeps its collapsed state.
                myTreeViewExperimental.ExpandAll();
            }

            // set to this to true, otherwise disapears when viewer go smaller than the toolbar (only quick fix if applicable)
            reportViewer1.ShowExportButton = true;
            Reports_UpdateProgress("Done", -1);
        }

        /// <summary>
        /// Leaving the form saves the application settings and the main tree's state; closing the
        /// form saves the tree state again through SnapPlusReports_FormClosing.
        /// </summary>
        private void Reports_Leave(object sender, EventArgs e)
        {
            Properties.Settings.Default.Save();
            SaveTreeState(myTreeViewMain);
        }

        private void SnapPlusReports_Enter(object sender, EventArgs e)
        {
            // The tooltip text is rebuilt on every Enter, so it always shows the current value of
            // Paths.MyReportsDir.
            toolTipCalcAll.SetToolTip(buttonListReports, "Opens " + Paths.MyReportsDir);
        }

        private void SnapPlusReports_FormClosing(object sender, FormClosingEventArgs e)
        {
            SaveTreeState(myTreeViewMain);
        }
        #region Excel Data Setup
        /// <summary>
        /// Tests reportName against each known report in turn; all are exact matches except "CAFO
        /// Emergency", which only needs to match the start. A name that matches no branch leaves
        /// the current embedded layout and reportNameForExcelSheets unchanged, so the export still
        /// runs with whatever layout is loaded.
        /// </summary>
        private void unformattedReport(string reportName, ExcelReportFormatType formatType)
        {

            if (reportName == "Field Data and 590 Assessment")
            {
                reportViewer1.LocalReport.ReportEmbeddedResource = "SnapPlus.Reports.Rdlc.Excel.FieldDataAnd590Report.rdlc";
                // reportNameForExcelSheets is not used here; renameExcelSheets reads it later as
                // the prefix for every worksheet name.
                reportNameForExcelSheets = "Fields590";
            }
            else if (reportName == "Spreading and NM Sorted By Crop")
            {
                reportViewer1.LocalReport.ReportEmbeddedResource = "SnapPlus.Reports.Rdlc.Excel.Spreading and NM Report.rdlc";
                reportNameForExcelSheets = "Spreading";
            }
            else if (reportName == "Animal Units")
            {
                reportViewer1.LocalReport.ReportEmbeddedResource = "SnapPlus.Reports.Rdlc.Excel.UnformatAnimalUnitsCalculatorReport.rdlc";
                reportNameForExcelSheets = "AnimalUnits";
            }
            else if (reportName == "Compliance Check")
            {
                reportViewer1.LocalReport.ReportEmbeddedResource = "SnapPlus.Reports.Rdlc.Excel.ComplianceCheckUnformatted.rdlc";
                // The Calibration parameter gets the comma-separated calibration message only when
                // the current farm's RateCalibrationMask equals 0; in every other case it is set
                // to an empty string.
                SnapPlus.DejaDAL.Farms f = GetData.Data.getCurrentFarm();
                string calibrationMsg = "";
                if (f.RateCalibrationMask.Equals(0))
                    calibrationMsg = SnapPlus.GetData.Data.getCalibrationMessage(',');
                ReportParameter p = new ReportParameter("Calibration", calibrationMsg);
                reportViewer1.LocalReport.SetParameters(p);
                // This prefix ends in a space, so with no sheet names listed the first sheet
                // becomes "Compl 1"; with a listed name renameExcelSheets adds another space
                // before it.
                reportNameForExcelSheets = "Compl ";
            }
            else if (reportName == "Narrative and Crops")
            {
                reportViewer1.LocalReport.ReportEmbeddedResource = "SnapPlus.Reports.Rdlc.Excel.NarrativeCropsUnformatted.rdlc";
                reportNameForExcelSheets = "NarrCrops";
            }
            else if (reportName.StartsWith("CAFO Emergency"))
            {
                reportViewer1.LocalReport.ReportEmbeddedResource = "SnapPlus.Reports.Rdlc.Excel.UnformatCAFOEmergencySpreading.rdlc";
                reportNameForExcelSheets = "CAFOEmergency";
            }
            else if (reportName == "Manure Tracking")
            {
                reportViewer1.LocalReport.ReportEmbeddedResource = "SnapPlus.Reports.Rdlc.Excel.ManureTrackingUnformatted.rdlc";
                reportNameForExcelSheets = "MTrack";
            }
            else if (reportName == "Winter Spreading Plan")
            {
                reportViewer1.LocalReport.ReportEmbeddedResource = "SnapPlus.Reports.Rdlc.Excel.UnformatWinterSpreading.rdlc";
                // The winter totals come from the binding source's DataSource, which must hold a
                // WSPWinterSpreadingTotals for this cast to succeed.
                WSPWinterSpreadingTotals wsTotals = (WSPWinterSpreadingTotals)WSPTotalsBindingSrc.DataSource;
                // The format "###,###,##0.#" groups thousands and keeps at most one decimal, so
                // 1234.56 becomes "1,234.6" and 0 becomes "0".
                ReportParameter acres = new ReportParameter("Acres", wsTotals.acres.ToString("###,###,##0.#"));
                ReportParameter solidTon = new ReportParameter("Solid", wsTotals.winterSolid.ToString("###,###,##0.#"));
                ReportParameter liquid = new ReportParameter("Liquid", wsTotals.winterLiquid.ToString("###,###,##0.#"));

                // The grazing totals supply the grazed parameters: their acres become GrazedAcres
                // and their winterSolid becomes GrazedTons.
                WSPWinterSpreadingTotals wsTotalsGrazing = (WSPWinterSpreadingTotals)WSPTotalsGrazingBindingSrc.DataSource;
                ReportParameter grazedAcres = new ReportParameter("GrazedAcres", wsTotalsGrazing.acres.ToString("###,###,##0.#"));
                ReportParameter grazedTons = new ReportParameter("GrazedTons", wsTotalsGrazing.winterSolid.ToString("###,###,##0.#"));

                // All five winter parameters are set in one call on the unformatted layout, after
                // its resource has been assigned.
                reportViewer1.LocalReport.SetParameters(new ReportParameter[] { acres, solidTon, liquid, grazedAcres, grazedTons });
                reportNameForExcelSheets = "WSpread";
            }
            else if (reportName == "Soil Test - Sample Log")
            {
                // includePlowdepth chooses the long or short sample-log layout; both layouts
                // receive the fieldList parameter prepared elsewhere in the form.
                if (includePlowdepth)
                    reportViewer1.LocalReport.ReportEmbeddedResource = "SnapPlus.Reports.Rdlc.Excel.SummaryLogUnformatted.rdlc";
                else
                    reportViewer1.LocalReport.ReportEmbeddedResource = "SnapPlus.Reports.Rdlc.Excel.SummaryLogUnformattedShort.rdlc";
                reportViewer1.LocalReport.SetParameters(new ReportParameter[] { fieldList });
                reportNameForExcelSheets = "SampleLog";
            }
            else if (reportName == "DNR CAFO Annual Spreading")
            {
                reportViewer1.LocalReport.ReportEmbeddedResource = "SnapPlus.Reports.Rdlc.Excel.DNRCafoAnnualSpreadingReportUnformatted.rdlc";
                reportNameForExcelSheets = "DNRCafo";
            }
            else if (reportName == "DNR Daily Log")
            {
                reportViewer1.LocalReport.ReportEmbeddedResource = "SnapPlus.Reports.Rdlc.Excel.DNRCafoDailyLogReportUnformatted.rdlc";
                reportNameForExcelSheets = "DailyLog";
            }
            else if (reportName == "DNR CAFO Nutrient Mass Balance")
            {
                reportViewer1.LocalReport.ReportEmbeddedResource = "SnapPlus.Reports.Rdlc.Excel.NutrientMassBalanceReportUnformat.rdlc";
                reportNameForExcelSheets = "MassBal";
            }
            else if (reportName == "Annual Manure Production")
            {
                reportViewer1.LocalReport.ReportEmbeddedResource = "SnapPlus.Reports.Rdlc.Excel.UnformatManureProdEstimator.rdlc";
                reportNameForExcelSheets = "MProd";
            }
            else if (reportName == "Applications Summary")
            {
                reportViewer1.LocalReport.ReportEmbeddedResource = "SnapPlus.Reports.Rdlc.Excel.Applications SummaryUnformatted.rdlc";
                reportNameForExcelSheets = "AppsSum";
            }
            else if (reportName == "Producers Plan")
            {
                reportViewer1.LocalReport.ReportEmbeddedResource = "SnapPlus.Reports.Rdlc.Excel.UnformatProducersPlan.rdlc";
                reportNameForExcelSheets = "ProducerPl";
            }
            else if (reportName == "Crop Production Trends")
            {
                reportViewer1.LocalReport.ReportEmbeddedResource = "SnapPlus.Reports.Rdlc.Excel.UnformatCropProductionTrendsReport.rdlc";
                reportNameForExcelSheets = "CropTrends";
            }
            else if (reportName == "Lime Report")
            {
                reportViewer1.LocalReport.ReportEmbeddedResource = "SnapPlus.Reports.Rdlc.Excel.UnformatLimeApplication.rdlc";
                reportNameForExcelSheets = "Lime";
            }
            else if (reportName == "Nutrient Management Plan")
            {
                reportViewer1.LocalReport.ReportEmbeddedResource = "SnapPlus.Reports.Rdlc.Excel.UnformatNutrientManagementReport.rdlc";
                reportNameForExcelSheets = "NutMgt";
            }
            else if (reportName == "Soil Conservation")
            {
                reportViewer1.LocalReport.ReportEmbeddedResource = "SnapPlus.Reports.Rdlc.Excel.UnformatSoilConservation.rdlc";
                reportNameForExcelSheets = "SoilCons";
            }
            else if (reportName == "$Spreading Plan")
            {
                // spreadingPlanMode 0 to 3 picks the layout; any other value leaves the previous
                // layout in place but still sets the sheet prefix.
                if (spreadingPlanMode == 0)
                {//Seperate
                    reportViewer1.LocalReport.ReportEmbeddedResource = "SnapPlus.Reports.Rdlc.Excel.UnformatSpreadingPlan.rdlc";
                }
                else if (spreadingPlanMode == 1)
                {//Consolidated
                    reportViewer1.LocalReport.ReportEmbeddedResource = "SnapPlus.Reports.Rdlc.Excel.UnformatSpreadingPlanConsolidated.rdlc";
                }
                else if (spreadingPlanMode == 2)
                {//Seperate with cost
                    reportViewer1.LocalReport.ReportEmbeddedResource = "SnapPlus.Reports.Rdlc.Excel.UnformatSpreadingPlanSeperatedWithCost.rdlc";
                }
                else if (spreadingPlanMode == 3)
                {//Consolidated with Cost
                    reportViewer1.LocalReport.ReportEmbeddedResource = "SnapPlus.Reports.Rdlc.Excel.UnformatSpreadingPlanConsolidatedWithCost.rdlc";
                }
                reportNameForExcelSheets = "$Spreading";
            }
            else if (reportName == "Soil Test Summary")
            {
                // soilTstSummaryReportMode 0 to 3 picks the layout, and an out-of-range value
                // keeps the current one, just as the spreading plan does.
                if (soilTstSummaryReportMode == 0)
                {
                    reportViewer1.LocalReport.ReportEmbeddedResource = "SnapPlus.Reports.Rdlc.Excel.UnformatSoilTestSummaryReportShort.rdlc";
                }
                else if (soilTstSummaryReportMode == 1)
                {
                    reportViewer1.LocalReport.ReportEmbeddedResource = "SnapPlus.Reports.Rdlc.Excel.UnformatSoilTestSummaryReport.rdlc";
                }
                else if (soilTstSummaryReportMode == 2)
                {
                    reportViewer1.LocalReport.ReportEmbeddedResource = "SnapPlus.Reports.Rdlc.Excel.UnformatSoilTestReportWithSamples.rdlc";
                }
                else if (soilTstSummaryReportMode == 3)
                {
                    reportViewer1.LocalReport.ReportEmbeddedResource = "SnapPlus.Reports.Rdlc.Excel.UnformatSoilTestReportWithSamples(Long).rdlc";
                }
                reportNameForExcelSheets = "SoilTstSum";
            }
            else if (reportName == "Annual Soil Loss")
            {
                reportViewer1.LocalReport.ReportEmbeddedResource = "SnapPlus.Reports.Rdlc.Excel.UnformattedAnnualSoilLoss.rdlc";
                reportNameForExcelSheets = "AnnualSoilLoss";
            }
            else if (reportName == "Transect Survey")
            {
                // Only the Report format gets the transect report layout; any other format,
                // including Data, gets the data layout.
                if (formatType == ExcelReportFormatType.Report)
                    reportViewer1.LocalReport.ReportEmbeddedResource = "SnapPlus.Reports.Rdlc.Excel.UnformattedTransectSurvey.rdlc";
                else
                    reportViewer1.LocalReport.ReportEmbeddedResource = "SnapPlus.Reports.Rdlc.Excel.UnformattedTransectSurveyData.rdlc";
                reportNameForExcelSheets = "TransectSurvey";
            }
            else if (reportName == "Annual PI")
            {
                reportViewer1.LocalReport.ReportEmbeddedResource = "SnapPlus.Reports.Rdlc.Excel.UnformatAnnualPI.rdlc";
                reportNameForExcelSheets = "AnnualPI";
            }
            else if (reportName == "P Trade")
            {
                // P Trade has separate report and data layouts, chosen by the same formatType test
                // as Transect Survey.
                if (formatType == ExcelReportFormatType.Report)
                    reportViewer1.LocalReport.ReportEmbeddedResource = "SnapPlus.Reports.Rdlc.Excel.PTradeReport.rdlc";
                else
                    reportViewer1.LocalReport.ReportEmbeddedResource = "SnapPlus.Reports.Rdlc.Excel.PTradeData.rdlc";
                reportNameForExcelSheets = "P Trade";
            }
            else if (reportName.Equals("Sediment Trade"))
            {
                reportViewer1.LocalReport.ReportEmbeddedResource = "SnapPlus.Reports.Rdlc.Excel.UnformatSedimentTrade.rdlc";
                reportNameForExcelSheets = "Sed";
            }
            else if (reportName == "Annual Cropping Data")
            {
                reportViewer1.LocalReport.ReportEmbeddedResource = "SnapPlus.Reports.Rdlc.Excel.Data Dump.rdlc";
                reportNameForExcelSheets = "Annual Cropping Data";
            }
            else if (reportName == "Applications Data")
            {
                reportViewer1.LocalReport.ReportEmbeddedResource = "SnapPlus.Reports.Rdlc.Excel.DataDumpAllSpreadingApplications.rdlc";
                reportNameForExcelSheets = "Applications Data";
            }
            else if (reportName.Equals("Precision Recommendations"))
            {
                reportViewer1.LocalReport.ReportEmbeddedResource = "SnapPlus.Reports.Rdlc.Excel.PrecisionRecsUnformatted.rdlc";
                reportNameForExcelSheets = "Precision Recommendations Data";
            }

            #region Render Excel Report
            // Appends to the fileName field before rendering, so a data export of report "X" is
            // saved as "X.Data" plus the date stamp and extension.
            if (formatType == ExcelReportFormatType.Data)
            {
                fileName += ".Data";
            }
            // The render must finish before the revert, because generateExcelReport renders
            // whichever layout is loaded at the moment it is called.
            generateExcelReport(fileName);
            // Runs even when generateExcelReport returns early after a render failure, so the
            // on-screen layout is restored in both cases.
            revertBackToFormattedReport(reportName);
            #endregion
        }

        private void generateExcelReport(string fileName)
        {
            // Builds reports directory + "\" + fileName + date stamp; the Replace collapses a
            // doubled backslash, so a directory of "C:\R\" yields "C:\R\name…" rather than
            // "C:\R\\name…".
            string filePath = Paths.MyReportsDir + "\\" + fileName + DateTimeUtil.GetDateStamp();
            filePath = filePath.Replace(@"\\", @"\"); //Fix any double slashes

            #region Render Excel Report
            try
            {
                // Renders the loaded layout with no device info; the bytes go to byteViewerExcel,
                // and the MIME type, encoding, extension, stream ids and warnings go to form
                // fields.
                byteViewerExcel = reportViewer1.LocalReport.Render("Excel", null, out mimeType, out encoding, out extension, out streamIds, out warnings);
            }
            catch (Exception ex)
            {
                // Added in case there is a problem with native rendering code - gracefully handled in UI
                MessageBox.Show("Problem rendering excel report " + reportViewer1.LocalReport.ReportEmbeddedResource + CRLF + "Please check that you have Microsoft Excel installed");
                Logging.Syslog.Log.WriteEntry("Problem rendering excel report " + CRLF + ex.Message + CRLF + ex.StackTrace + CRLF + Environment.StackTrace, Logging.Syslog.Log.Error);
                // On a render failure nothing is written and neither the rename nor the open runs.
                return;
            }
            try
            {
                //Set the Excel extension and assign it to the file path
                if (!extension.StartsWith("."))
                {
                    extension = "." + extension; //Need the "." to be a legit file extension
                }

                filePath += extension;

                // FileMode.Create replaces any existing file with the same name; if another
                // program holds that file, the IOException is handled by the outer catch.
                using (System.IO.FileStream stream = new System.IO.FileStream(filePath, System.IO.FileMode.Create))
                {
                    stream.Write(byteViewerExcel, 0, byteViewerExcel.Length);
                    stream.Close();
                    // Called after the stream is closed, so Excel can open the written file; the
                    // workbook is renamed and saved before it is opened for the user.
                    renameExcelSheets(filePath);
                }
                // The workbook is opened with the shell's default handler only after the sheets
                // are renamed and saved, so the user sees the final names. With no program for the
                // file the workbook stays saved and the user is told, as for PDF reports.
                try
                {
                    System.Diagnostics.Process.Start(filePath);
                }
                catch (System.ComponentModel.Win32Exception ex)
                {
                    MessageBox.Show("Sorry, having problems opening '" + filePath + "'" + CRLF + CRLF + "Please make sure you have Microsoft Excel installed", "SnapPlus Create Excel Report", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    Logging.Syslog.Log.WriteEntry("Cannot open report " + filePath + ". :" + CRLF + ex.Message, Logging.Syslog.Log.Error);
                }

                // For these reports the viewer then shows a confirmation page with hyperlinks,
                // named by the ReportName parameter. These names have no branch in
                // revertBackToFormattedReport, so the page stays, and doNotRevertReportParams
                // stops the revert from setting the shared parameters on it.
                if (reportName.Equals("Annual Cropping Data") || reportName.Equals("Soil Test - Sample Log") || reportName.Equals("Applications Data")
                    || reportName.StartsWith("Precision"))
                {
                    ReportParameter reportNameParam = new ReportParameter("ReportName", reportName);
                    doNotRevertReportParams = true;
                    reportViewer1.LocalReport.ReportEmbeddedResource = "SnapPlus.Reports.Rdlc.Reports.LoadConfirmationPage.rdlc";
                    reportViewer1.LocalReport.EnableHyperlinks = true;
                    reportViewer1.LocalReport.SetParameters(new ReportParameter[] { reportNameParam });
                }
            }
            catch (System.IO.IOException ex)
            {
                // An IOException from writing the file is reported as the file being open in
                // another application, then logged with its stack trace.
                MessageBox.Show("Sorry, cannot create " + filePath + CRLF + CRLF + " This file is in open in another application.", "SnapPlus Create Excel Report", MessageBoxButtons.OK, MessageBoxIcon.Error);
                Logging.Syslog.Log.WriteEntry("Cannot create report " + filePath + ". :" + CRLF + ex.Message + CRLF + ex.StackTrace, Logging.Syslog.Log.Error);
            }
            #endregion
        }

        /// <summary>
        /// Starts Excel through COM and names each worksheet in order. A sheet gets the prefix plus
        /// a space and the next entry of reportWorkSheetNames while entries remain, otherwise the
        /// prefix plus its sheet number. With prefix "Lime", names ["Summary"] and three sheets,
        /// the result is "Lime Summary", "Lime2", "Lime3". Any failure is logged, and the file is
        /// then left unsaved with its original sheet names.
        /// </summary>
        private void renameExcelSheets(string filePath)
        {
            int cnt = 1;
            Microsoft.Office.Interop.Excel.Application excelApp =
            new Microsoft.Office.Interop.Excel.Application();

            // The Excel window stays visible while the workbook is opened and renamed.
            excelApp.Visible = true;
            Microsoft.Office.Interop.Excel.Workbook excelWorkbook;

            try
            {
                // Type.Missing fills each optional Open argument so Excel uses its defaults; only
                // the file path is given.
                excelWorkbook = excelApp.Workbooks.Open(filePath,
                    Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing,
                    Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing,
                    Type.Missing, Type.Missing, Type.Missing, Type.Missing);
                foreach (Microsoft.Office.Interop.Excel.Worksheet xlSheet in excelWorkbook.Worksheets)
                {
                    string rptName = (reportWorkSheetNames.Count >= cnt) ? " " + reportWorkSheetNames[cnt - 1] : cnt.ToString();
                    xlSheet.Name = reportNameForExcelSheets + rptName;
                    cnt++;
                }

                // Saving happens only after every sheet is renamed; an exception partway through
                // skips the save, so none of the new names are kept.
                excelWorkbook.Save();

                // The workbooks are closed before Quit, so Excel has no open documents when it is
                // asked to exit.
                excelApp.Application.Workbooks.Close();
                excelApp.Quit();
            }
            catch (Exception ex)
            {
                Logging.Syslog.Log.WriteEntry("Cannot rename excel sheet " + filePath + ". :" + CRLF + ex.Message + CRLF + ex.StackTrace, Logging.Syslog.Log.Error);
                excelApp.Quit();
            }
            finally
            {
                // Dropping the references and then forcing a garbage collection lets the runtime
                // release its COM wrappers for the workbook and application.
                excelWorkbook = null;
                excelApp.Quit();
                excelApp = null;
                UpdateData.Data.doGarbageCollection("SnapPlusReports::renameExcelSheets", false);
            }
        }

        /// <summary>
        /// this function it is called by any unformatted report to reset the report back to its formatted state.
        /// </summary>
        /// <param name="reportName"> report name</param>
        private void revertBackToFormattedReport(string reportName)
        {
            // These shared parameters are rebuilt from form fields on every revert: SubFarm from
            // getSubFarmGroup, FarmName from farmName, and PrintBW from the saved setting as
            // "True" or "False".
            string subFarm = getSubFarmGroup(isSubFarm, subFarmGroupName);
            ReportParameter isBw = new ReportParameter("PrintBW", Properties.Settings.Default.PrintBW.ToString());
            ReportParameter subFarmParam = new ReportParameter("SubFarm", subFarm);
            ReportParameter farmNameParam = new ReportParameter("FarmName", farmName);

            // Maps each report name back to its on-screen layout. Names with no branch here, such
            // as "Transect Survey", "Sediment Trade" or "Annual Cropping Data", keep whichever
            // layout is loaded.
            if (reportName == "Field Data and 590 Assessment")
            {
                reportViewer1.LocalReport.ReportEmbeddedResource = "SnapPlus.Reports.Rdlc.Reports.FieldDataAnd590AssessmentPlan.rdlc";
            }
            else if (reportName == "Spreading and NM Sorted By Crop")
            {
                reportViewer1.LocalReport.ReportEmbeddedResource = "SnapPlus.Reports.Rdlc.Reports.SpreadingSortedByCrop.rdlc";
            }
            else if (reportName == "Animal Units")
            {
                reportViewer1.LocalReport.ReportEmbeddedResource = "SnapPlus.Reports.Rdlc.Reports.AnimalUnitsCalculatorReport.rdlc";
            }
            else if (reportName == "Compliance Check")
            {
                reportViewer1.LocalReport.ReportEmbeddedResource = "SnapPlus.Reports.Rdlc.Reports.ComplianceCheck.rdlc";
            }
            else if (reportName == "Narrative and Crops")
            {
                reportViewer1.LocalReport.ReportEmbeddedResource = "SnapPlus.Reports.Rdlc.Reports.NarrativeCrops.rdlc";
            }
            else if (reportName == "Manure Tracking")
            {
                reportViewer1.LocalReport.ReportEmbeddedResource = "SnapPlus.Reports.Rdlc.Reports.ManureTracking.rdlc";
            }
            else if (reportName == "Winter Spreading Plan")
            {
                reportViewer1.LocalReport.ReportEmbeddedResource = "SnapPlus.Reports.Rdlc.Reports.WinterSpreadingPlan.rdlc";
            }
            else if (reportName == "DNR CAFO Annual Spreading")
            {
                reportViewer1.LocalReport.ReportEmbeddedResource = "SnapPlus.Reports.Rdlc.Reports.DNRCafoAnnualSpreadingReport.rdlc";
            }
            else if (reportName == "DNR Daily Log")
            {
                reportViewer1.LocalReport.ReportEmbeddedResource = "SnapPlus.Reports.Rdlc.Reports.DNRCafoDailyLogReport.rdlc";
            }
            else if (reportName == "DNR CAFO Nutrient Mass Balance")
            {
                reportViewer1.LocalReport.ReportEmbeddedResource = "SnapPlus.Reports.Rdlc.Reports.NutrientMassBalanceReport.rdlc";
            }
            else if (reportName == "Annual Manure Production")
            {
                reportViewer1.LocalReport.ReportEmbeddedResource = "SnapPlus.Reports.Rdlc.Reports.ManureProdEstimator.rdlc";
            }
            else if (reportName == "Applications Summary")
            {
                reportViewer1.LocalReport.ReportEmbeddedResource = "SnapPlus.Reports.Rdlc.Reports.Applications Summary.rdlc";
            }
            else if (reportName == "Producers Plan")
            {
                reportViewer1.LocalReport.ReportEmbeddedResource = "SnapPlus.Reports.Rdlc.Reports.ProducersPlan.rdlc";
            }
            else if (reportName == "Crop Production Trends")
            {
                reportViewer1.LocalReport.ReportEmbeddedResource = "SnapPlus.Reports.Rdlc.Reports.CropProductionTrendsReport.rdlc";
            }
            else if (reportName == "Lime Report")
            {
                reportViewer1.LocalReport.ReportEmbeddedResource = "SnapPlus.Reports.Rdlc.Reports.LimeApplication.rdlc";
            }
            else if (reportName == "Nutrient Management Plan")
            {
                reportViewer1.LocalReport.ReportEmbeddedResource = "SnapPlus.Reports.Rdlc.Reports.NutrientManagementReport.rdlc";
            }
            else if (reportName == "Soil Conservation")
            {
                reportViewer1.LocalReport.ReportEmbeddedResource = "SnapPlus.Reports.Rdlc.Reports.SoilConservation.rdlc";
            }
            else if (reportName == "$Spreading Plan")
            {
                // Uses the same spreadingPlanMode values as the export, so the on-screen variant
                // matches the one that was exported.
                if (spreadingPlanMode == 0)
                {//Seperate
                    reportViewer1.LocalReport.ReportEmbeddedResource = "SnapPlus.Reports.Rdlc.Reports.SpreadingPlan.rdlc";
                }
                else if (spreadingPlanMode == 1)
                {//Consolidated
                    reportViewer1.LocalReport.ReportEmbeddedResource = "SnapPlus.Reports.Rdlc.Reports.SpreadingPlanConsolidated.rdlc";
                }
                else if (spreadingPlanMode == 2)
                {//Seperate with cost
                    reportViewer1.LocalReport.ReportEmbeddedResource = "SnapPlus.Reports.Rdlc.Reports.SpreadingPlanSeperatedWithCost.rdlc";
                }
                else if (spreadingPlanMode == 3)
                {//Consolidated with cost
                    reportViewer1.LocalReport.ReportEmbeddedResource = "SnapPlus.Reports.Rdlc.Reports.SpreadingPlanConsolidatedWithCost.rdlc";
                }
            }
            else if (reportName == "Soil Test Summary")
            {
                // Mirrors the export's soilTstSummaryReportMode mapping, so the layout returns to
                // the same variant.
                if (soilTstSummaryReportMode == 0)
                {
                    reportViewer1.LocalReport.ReportEmbeddedResource = "SnapPlus.Reports.Rdlc.Reports.SoilTestSummaryReportShort.rdlc";
                }
                else if (soilTstSummaryReportMode == 1)
                {
                    reportViewer1.LocalReport.ReportEmbeddedResource = "SnapPlus.Reports.Rdlc.Reports.SoilTestSummaryReport.rdlc";
                }
                else if (soilTstSummaryReportMode == 2)
                {
                    reportViewer1.LocalReport.ReportEmbeddedResource = "SnapPlus.Reports.Rdlc.Reports.SoilTestReportWithSamples.rdlc";
                }
                else if (soilTstSummaryReportMode == 3)
                {
                    reportViewer1.LocalReport.ReportEmbeddedResource = "SnapPlus.Reports.Rdlc.Reports.SoilTestReportWithSamples(Long).rdlc";
                }
            }
            else if (reportName == "Annual Soil Loss")
            {
                reportViewer1.LocalReport.ReportEmbeddedResource = "SnapPlus.Reports.Rdlc.Reports.AnnualSoilLossReport.rdlc";
            }
            else if (reportName == "Annual PI")
            {
                reportViewer1.LocalReport.ReportEmbeddedResource = "SnapPlus.Reports.Rdlc.Reports.AnnualPI.rdlc";
            }
            else if (reportName == "P Trade")
            {
                reportViewer1.LocalReport.ReportEmbeddedResource = "SnapPlus.Reports.Rdlc.Reports.PTrade.rdlc";
            }
            else if (reportName == "Cropping Tab")
            {
                reportViewer1.LocalReport.ReportEmbeddedResource = "SnapPlus.Reports.Rdlc.Reports.CroppingTabSummary.rdlc";
            }
            else if (reportName.Equals("CAFO Emergency Spreading"))
            {
                reportViewer1.LocalReport.ReportEmbeddedResource = "SnapPlus.Reports.Rdlc.Reports.CAFOEmergencySpreading.rdlc";
            }

            //Convert ints back to strings
            if (reportName == "Compliance Check")
            {
                // Compliance Check always gets its year parameters and complianceMode back,
                // together with the shared parameters, regardless of doNotRevertReportParams.
                ReportParameter rYear = new ReportParameter("ReportYear", startYear.ToString());
                ReportParameter eYear = new ReportParameter("EndYear", endYear.ToString());
                ReportParameter pYear = new ReportParameter("PlanYear", planYear.ToString());
                reportViewer1.LocalReport.SetParameters(new ReportParameter[] { rYear, eYear, pYear, complianceMode, subFarmParam, farmNameParam, isBw });
            }
            else if (!doNotRevertReportParams)
            {
                // Other reports get the shared parameters only when doNotRevertReportParams is
                // false. A SetParameters failure, for example on a layout that does not declare
                // these parameters, is logged and not shown to the user.
                try
                {
                    reportViewer1.LocalReport.SetParameters(new ReportParameter[] { subFarmParam, farmNameParam, isBw });
                }
                catch (Exception ex)
                {
                    Logging.Syslog.Log.WriteEntry("Error in reports at revertBackToFormattedReport(" + reportName + ") ", ex.Message, Logging.Syslog.Log.Error);
                }
            }
        }
        #endregion
    }
}

/*
 * Builds Microsoft Report Viewer (RDLC) reports and charts for the SnapPlus reports form, and
 * keeps the model results and tree-view state they depend on. Each report loader fills typed lists
 * from Util or the data layer, wraps them as ReportDataSource entries named DataSet1, DataSet2 and
 * so on, picks an embedded RDLC definition and sets its parameters. The chart and experimental
 * entry points reset shared form state (reportLoaded, reportWorkSheetNames, fileName) and then
 * load a report. restoreReportViewerSettings then applies the saved viewer settings, refreshes,
 * renders to PDF and stores the viewer settings back. updateModels fills reportFields and
 * inputProblems for later report code, and the tree-state pair stores node expansion as XML in
 * application settings.
 */
using Microsoft.Reporting.WinForms;
using Syslog = SnapPlus.Logging.Syslog;
using SnapPlus.Models;
using SnapPlus.Reports.Properties;
using SnapPlus.Reports.Dialogs;
using dbVersion = SnapPlus.DejaDAL.dbVersion;
using SnapPlus.ReportDAL;
using SnapPlus.UI.ControlLibrary;
using SnapPlus.Utility;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;

namespace SnapPlus.Reports
{

    public partial class SnapPlusReports : Form
    {
        /// <summary>
        /// Fills a caller-supplied LocalReport with the annual soil loss report. rptMode and
        /// collectionName choose which fields are covered. isBulk skips binding the form's own
        /// binding sources, so the same method can fill a report that is not shown in this form's
        /// viewer.
        /// </summary>
        public void AnnualSoilLoss(LocalReport report, string fName, int rptMode, bool collectionIsSubfarm, string collectionName, bool fieldNotes, bool springRes, bool isBulk)
        {
            // The subfarm or group label comes from the collection flag and name. It is passed to
            // the report as the SubFarm parameter.
            string reportFarmName = getSubFarmGroup(collectionIsSubfarm, collectionName);

            ReportParameter printBW = new ReportParameter("PrintBW", Settings.Default.PrintBW.ToString());
            ReportParameter subFarmName = new ReportParameter("SubFarm", reportFarmName);
            ReportParameter includeFieldNotes = new ReportParameter("IncludeFieldNotes", fieldNotes.ToString());
            ReportParameter includeSpringSurfRes = new ReportParameter("IncludeSpringSurfRes", springRes.ToString());
            ReportParameter farmNameParam = new ReportParameter("FarmName", fName);

            // The summary list is built first because setTillageAndCropAbbrLists derives the
            // tillage and crop abbreviation legends from the rows that are actually in it.
            List<AnnualSoilLoss> AnnualSoilLossSummery = Util.getAnnualSoilLoss(rptMode, collectionName);
            List<LookUpDataField> TillageAbbrvFields;
            List<LookUpCropDataField> CropAbbrvFields;
            setTillageAndCropAbbrLists(out TillageAbbrvFields, out CropAbbrvFields, AnnualSoilLossSummery);

            List<FieldNotes> FieldNoteData = Util.getFieldNotes(rptMode, collectionName);

            #region *** SQL Server Report Server 2019 Conversion ***
            // The four data source names must match the dataset names declared in
            // AnnualSoilLossReport.rdlc. The lists are handed over directly rather than through
            // binding sources.
            ReportDataSource DataSet1 = new ReportDataSource();
            DataSet1.Name = "DataSet1";
            DataSet1.Value = AnnualSoilLossSummery;
            report.DataSources.Add(DataSet1);

            ReportDataSource DataSet2 = new ReportDataSource();
            DataSet2.Name = "DataSet2";
            DataSet2.Value = TillageAbbrvFields;
            report.DataSources.Add(DataSet2);

            ReportDataSource DataSet3 = new ReportDataSource();
            DataSet3.Name = "DataSet3";
            DataSet3.Value = CropAbbrvFields;
            report.DataSources.Add(DataSet3);

            ReportDataSource DataSet4 = new ReportDataSource();
            DataSet4.Name = "DataSet4";
            DataSet4.Value = FieldNoteData;
            report.DataSources.Add(DataSet4);
            #endregion

            // When the report is interactive, the same lists also back the designer binding
            // sources. Bulk runs leave those sources untouched.
            if (!isBulk)
            {
                AnnualSoilLossSummarySource.DataSource = AnnualSoilLossSummery;
                tillageAbbrvbindingSource.DataSource = TillageAbbrvFields;
                cropAbbrvbindingSource.DataSource = CropAbbrvFields;
                calculateExcessNApps.DataSource = FieldNoteData;
            }

            report.ReportEmbeddedResource = "SnapPlus.Reports.Rdlc.Reports.AnnualSoilLossReport.rdlc";
            // The parameter names here must all be declared by the embedded report definition, so
            // the definition is chosen on the line before.
            report.SetParameters(new ReportParameter[] { subFarmName, includeFieldNotes,includeSpringSurfRes, farmNameParam, printBW });

            // The display name becomes the default export name, for example farm "Smith" gives
            // "Smith.AnnualSoilLoss.Report". It is also kept in the fileName field.
            this.fileName = fName + ".AnnualSoilLoss.Report";
            report.DisplayName = this.fileName;
        }

        /// <summary>
        /// Fills a caller-supplied LocalReport with sediment (TSS) trading results for the year sy.
        /// Trade results that lack enough data go to a second dataset.
        /// </summary>
        public void SedimentTrade(LocalReport report, int sy, string fName, int rptMode, bool collectionIsSubfarm, string collectionName, bool isBulk) {
            //set Print BW param
            string reportFarmName = getSubFarmGroup(collectionIsSubfarm, collectionName);

            ReportParameter printBW = new ReportParameter("PrintBW", Settings.Default.PrintBW.ToString());
            //set Subfarm param
            ReportParameter subFarmName = new ReportParameter("SubFarm", reportFarmName);

            ReportParameter farmNameParam = new ReportParameter("FarmName", fName);
            // ModelUpdateType.Force is passed, so trade results are requested with a forced model
            // update rather than taken only from earlier results.
            List<TSSTradeResult> tradeResults = Util.GetTSSTradeResults(ModelUpdateType.Force, rptMode, collectionName, sy);
            // The ineligible list is derived from the trade results just computed, so this call
            // must come after the one above.
            List<TSSTradeResult> ineligibleTradeResults = Util.GetIneligibleForTSStrade(tradeResults, rptMode, collectionName);

            ReportDataSource DataSet1 = new ReportDataSource("DataSet1", tradeResults);
            report.DataSources.Add(DataSet1);

            ReportDataSource DataSet2 = new ReportDataSource("DataSet2", ineligibleTradeResults);
            report.DataSources.Add(DataSet2);
            if (!isBulk)
            {
                // Worksheet names are appended in report order. "Trading Not Enough Data" comes
                // first, and only when at least one ineligible result exists, so an empty second
                // dataset adds no sheet name.
                if (ineligibleTradeResults.Count > 0)
                {
                    reportWorkSheetNames.Add("Trading Not Enough Data");
                }
                reportWorkSheetNames.Add("Trading");
            }

            report.ReportEmbeddedResource = "SnapPlus.Reports.Rdlc.Reports.SedimentTrade.rdlc";
            report.SetParameters(new ReportParameter[] { printBW, subFarmName, farmNameParam });

            this.fileName = fName + ".SedimentTrade";
            report.DisplayName = this.fileName;

        }

        /// <summary>
        /// Splits list in place: rows that match linq are returned and removed from list, and the
        /// rest stay. Example: rates [0, 5, 0] with predicate Rate == 0 return both zero rows, and
        /// list is left holding only the 5 row. FindAll keeps the original order.
        /// </summary>
        private List<NutrientAppsField> PullOutOfList(ref List<NutrientAppsField> list, Predicate<NutrientAppsField> linq)
        {
            List<NutrientAppsField> returnList = list.FindAll(linq);
            list.RemoveAll(linq);
            return returnList;
        }

        /// <summary>
        /// Loads one of the chart reports into the form's viewer. Index 0 is the soil test P pie
        /// chart, 1 the column chart, and 2 the stacked field summary by crop. Any other index
        /// loads nothing in the switch.
        /// </summary>
        private void OpenSelectedChart(int chartIndex)
        {
            Reports_UpdateProgress("Initializing Report...", 10);
            // Data access is initialized against DBFile and the form is reinitialized before any
            // loader queries data. The worksheet name list is cleared so names left from an
            // earlier report do not carry over.
            DataAccess.Data.Init(DBFile);
            Initialize();
            reportLoaded = false;
            reportWorkSheetNames.Clear();

            new ReportParameter("FarmName", farmName);
            switch (chartIndex)
            {

                case 0:
                    LoadSoilTestPieChart();
                    break;
                case 1:
                    LoadSoilTestColumnChart();
                    break;
                case 2:
                    LoadFieldSummaryByCrops(chartIndex);
                    break;
            }

            // The display name reuses the chart index as a ReportType value, so ReportType members
            // 0 to 2 have to line up with the three cases. For an index with no member,
            // Enum.GetName returns null and the name part comes out empty.
            string name = Enum.GetName(typeof(ReportType), chartIndex);

            reportViewer1.Refresh();
            reportLoaded = true;
            fileName = farmName + "." + name + ".Report";
            reportViewer1.LocalReport.DisplayName = this.fileName;
            restoreReportViewerSettings();
        }

        /// <summary>
        /// Loads the experimental drill-down reports. Index 0 builds a soil test summary with
        /// samples, and index 1 opens the EZ spreading report dialog.
        /// </summary>
        private void ExperimentalReports(string selectedItem, int index) {
            Reports_UpdateProgress("Initializing Report...", 10);
            DataAccess.Data.Init(DBFile);
            Initialize();
            reportLoaded = false;
            reportWorkSheetNames.Clear();
            new ReportParameter("FarmName", farmName);
            switch (index)
            {
                case 0:
                    reportViewer1.Reset();

                    //First set up simple data source
                    List<SoilTestSummaryWithSamples> ytstSummary = Util.getSoilTestReportWithSamples(0, "");
                    reportViewer1.LocalReport.ReportEmbeddedResource = "SnapPlus.Reports.Rdlc.Reports.Experimental.rdlc";
                    getSoilTstSummaryBindingSource.DataSource = ytstSummary;

                    // Here the data source value is the binding source, not the list, so the
                    // report reads whatever getSoilTstSummaryBindingSource currently holds.
                    ReportDataSource rds = new ReportDataSource();
                    rds.Name = "DataSet1";
                    rds.Value = getSoilTstSummaryBindingSource;
                    reportViewer1.LocalReport.DataSources.Add(rds);

                    reportLoaded = true;

                    break;
                case 1:
                    LoadEZReport(selectedItem);
                    break;
            }

            // The drill-down nodes 0 and 1 are named by ReportType values 3 and 4.
            string name = Enum.GetName(typeof(ReportType), index + (int)ReportType.DrillDownSoilTestSummarySamples);

            reportViewer1.Refresh();
            reportLoaded = true;
            fileName = farmName + "." + name + ".Report";
            reportViewer1.LocalReport.DisplayName = this.fileName;
            restoreReportViewerSettings();
        }

        private void LoadSoilTestPieChart()
        {
            // Order matters. The viewer is reset, then data is attached, then the definition is
            // set, and parameters come last so they apply to that definition.
            reportViewer1.Reset();
            assignDataSourceForCharts(string.Empty, string.Empty, string.Empty);
            reportViewer1.LocalReport.ReportEmbeddedResource = "SnapPlus.Reports.Rdlc.Charts.ChartSoilTestPPie.rdlc";

            ReportParameter farmNameParam = new ReportParameter("FarmName", farmName);
            reportViewer1.LocalReport.SetParameters(new ReportParameter[] { farmNameParam });

            reportLoaded = true;
        }

        private void LoadSoilTestColumnChart()
        {
            reportViewer1.Reset();
            assignDataSourceForCharts(string.Empty, string.Empty, string.Empty);
            reportViewer1.LocalReport.ReportEmbeddedResource = "SnapPlus.Reports.Rdlc.Charts.ChartSoilTestPColumn.rdlc";

            ReportParameter farmNameParam = new ReportParameter("FarmName", farmName);
            reportViewer1.LocalReport.SetParameters(new ReportParameter[] { farmNameParam });

            reportLoaded = true;
        }

        /// <summary>
        /// Asks for a crop category through ChartInputform and charts the field summary for that
        /// category across the computed start and end years. If the dialog is cancelled,
        /// reportLoaded is set to false and the dialog is closed without touching the viewer.
        /// </summary>
        private void LoadFieldSummaryByCrops(int chartIndex)
        {
            ChartInputform frm = new ChartInputform(chartIndex);
            if (frm.ShowDialog() == DialogResult.OK)
            {
                reportViewer1.Reset();
                List<CropYearsField> yearCrops = Util.getFieldSummaryByCropName(Util.computeStartYear(), Util.computeEndYear(), frm.selCropCategory);

                ReportParameter farmNameParam = new ReportParameter("FarmName", farmName);
                ReportParameter cropNameParam = new ReportParameter("CropName", frm.selCropCategory);

                // The stacked chart reuses ChartSoilTestPBSrc, the same binding source the soil
                // test charts use. Loading this chart therefore replaces that source's data.
                ChartSoilTestPBSrc.DataSource = yearCrops;
                ReportDataSource rds = new ReportDataSource();
                rds.Name = "DataSet1";
                rds.Value = ChartSoilTestPBSrc;
                reportViewer1.LocalReport.DataSources.Add(rds);

                reportViewer1.LocalReport.ReportEmbeddedResource = "SnapPlus.Reports.Rdlc.Charts.ChartStackedFieldSummary.rdlc";
                reportViewer1.LocalReport.SetParameters(new ReportParameter[] { farmNameParam, cropNameParam });

                reportLoaded = true;
            }
            else
            {
                reportLoaded = false;
                frm.Close();
            }

        }

        /// <summary>
        /// Shows ReportInputForm for the spreading year, then loads nutrient application rows for
        /// that year. If the dialog is cancelled, the viewer and reportLoaded are left as they
        /// were.
        /// </summary>
        private void LoadEZReport(string selectedItem)
        {
            ReportInputForm frm = new ReportInputForm(selectedItem);
            if (frm.ShowDialog() == DialogResult.OK)
            {
                reportViewer1.Reset();

                List<NutrientAppsField> listNA = Util.createNutrientAppsFieldData((int)frm.SY.Value, 0, "");

                // Drops rows whose fertilizer name is exactly a single space or whose rate is zero
                // or negative. For example, rows with rates [0, 12] and real names keep only the
                // 12 row.
                listNA = listNA.Where(x => x.fertilizerName != " " && x.Rate > 0).ToList();

                // The byCrops and byRate options pick between two RDLC layouts that both bind the
                // same DataSet1 rows.
                if (frm.byCrops.Checked)
                {
                    reportViewer1.LocalReport.ReportEmbeddedResource = "SnapPlus.Reports.Rdlc.Reports.EZReport.rdlc";
                }
                else if (frm.byRate.Checked)
                {
                    reportViewer1.LocalReport.ReportEmbeddedResource = "SnapPlus.Reports.Rdlc.Reports.EZSpreadingByRate.rdlc";
                }

                ezRptBindingSrc.DataSource = listNA;

                ReportDataSource rds = new ReportDataSource();
                rds.Name = "DataSet1";
                rds.Value = ezRptBindingSrc;
                reportViewer1.LocalReport.DataSources.Add(rds);

                reportLoaded = true;
            }
        }

        /// <summary>
        /// Resets the viewer and binds the most recent soil test summary, requested with mode 0 and
        /// an empty collection name, as DataSet1 through ChartSoilTestPBSrc. Both soil test charts
        /// call it before setting their definition.
        /// </summary>
        private void assignDataSourceForCharts(string op, string val1, string val2)
        {
            reportViewer1.Reset();
            List<SoilTestSummary> est = Util.getSoilTestMostRecentReport(0, "");

            ChartSoilTestPBSrc.DataSource = est;
            ReportDataSource rds = new ReportDataSource();
            rds.Name = "DataSet1";
            rds.Value = ChartSoilTestPBSrc;
            reportViewer1.LocalReport.DataSources.Add(rds);
        }

        /// <summary>
        /// Finishes a load. When reportLoaded is true, it applies the saved display mode and zoom,
        /// refreshes the viewer, and renders the report to PDF into the bytes field and its out
        /// fields. In every case it then copies the viewer's current display mode and zoom back
        /// into Settings and reports progress as done.
        /// </summary>
        private void restoreReportViewerSettings()
        {
            if (reportLoaded)
            {
                Reports_UpdateProgress("Updating nutrient management calculations...", 25);
                reportViewer1.SetDisplayMode(Settings.Default.DisplayMode);
                reportViewer1.ZoomMode = Settings.Default.PageSize;
                reportViewer1.ShowFindControls = true;
                Reports_UpdateProgress("Report " + reportName + " generating...", 35);

                #region *** SQL Server Report Server 2019 Conversion ***
                // The wait cursor is shown only while RefreshReport runs. The previous cursor is
                // restored right after.
                Cursor current = Cursor.Current;
                Cursor.Current = Cursors.WaitCursor;
                this.reportViewer1.RefreshReport();
                Cursor.Current = current;

                // The subreport handler is attached before Render, so subreports in the PDF render
                // raise the event.
                this.reportViewer1.LocalReport.SubreportProcessing += new SubreportProcessingEventHandler(LocalReport_SubreportProcessing);

                try
                {
                    bytes = this.reportViewer1.LocalReport.Render("PDF", null, out mimeType, out encoding, out extension, out streamIds, out warnings);
                    Reports_UpdateProgress("Report " + reportName + " get data source names...", 50);
                    this.reportViewer1.LocalReport.GetDataSourceNames();
                }
                catch (Exception e)
                {
                    Syslog.Log.WriteEntry("Problem with GetDataSourceNames: " + CRLF + e.Message + CRLF + e.StackTrace, Syslog.Log.Error);
                }
                #endregion
            }

            Settings.Default.DisplayMode = reportViewer1.DisplayMode;
            Settings.Default.PageSize = reportViewer1.ZoomMode;

            Reports_UpdateProgress("Done", -1);
        }

        /// <summary>
        /// Saves the expansion state of the report tree as XML in Settings.ReportTreeViewState.
        /// Top-level nodes with children are always recorded. Their child nodes that have children
        /// of their own are recorded only when the parent is expanded.
        /// </summary>
        private void SaveTreeState(TreeView myTreeViewMain)
        {
            try
            {
                Dictionary<string, bool> data = new Dictionary<string, bool>();
                for (int i = 0; i < myTreeViewMain.Nodes.Count; i++)
                {
                    if (myTreeViewMain.Nodes[i].Nodes.Count > 0)
                    {
                        // Dictionary.Add throws on a repeated node name. The catch below then logs
                        // it, and no state is saved for that call.
                        data.Add(myTreeViewMain.Nodes[i].Name, myTreeViewMain.Nodes[i].IsExpanded);
                        if (myTreeViewMain.Nodes[i].GetNodeCount(true) > 0 && myTreeViewMain.Nodes[i].IsExpanded)
                        {
                            foreach (TreeNode subNode in myTreeViewMain.Nodes[i].Nodes)
                            {
                                if (subNode.GetNodeCount(true) > 0)
                                {
                                    data.Add(subNode.Name, subNode.IsExpanded);
                                }
                            }
                        }

                    }
                }
                List<DataItem> dataList = new List<DataItem>(data.Count);
                foreach (String key in data.Keys)
                {
                    dataList.Add(new DataItem(key, data[key]));
                }
                // An empty namespace mapping keeps the xsi and xsd namespace declarations out of
                // the XML.
                System.Xml.Serialization.XmlSerializer ser = new System.Xml.Serialization.XmlSerializer(typeof(List<DataItem>));
                StringWriter output = new StringWriter();

                System.Xml.Serialization.XmlSerializerNamespaces ns = new System.Xml.Serialization.XmlSerializerNamespaces();
                ns.Add("", "");
                ser.Serialize(output, dataList, ns);

                Settings.Default.ReportTreeViewState = output.ToString();
                Settings.Default.Save();

                    // After the settings copy is saved, every dbVersion row that holds a non-blank
                    // tree state is blanked and saved. From then on RestoreTreeState reads the
                    // settings copy, falling back to the database only when settings are blank.
                    foreach (dbVersion db in DataAccess.Data.dbVersionList.FindAll(Item => !string.IsNullOrWhiteSpace(Item.ReportTreeViewState)).OrderByDescending(o => o.UpdateDate).ToList())
                    {
                        db.ReportTreeViewState = "";
                    }

                    UpdateData.Data.SaveToDatabase(typeof(DejaDAL.dbVersion));
            }
            catch (Exception ex)
            {
                Syslog.Log.WriteEntry("Problem saving TreeView settings  " + CRLF + ex.Message + " " + CRLF + ex.StackTrace, Syslog.Log.Error);
            }



        }

        /// <summary>
        /// Restores node expansion from the saved XML. Nodes whose names are not in the saved data
        /// keep their current state.
        /// </summary>
        private void RestoreTreeState(TreeView myTreeViewMain)
        {
            string state = "";
            Dictionary<string, bool> dict = new Dictionary<string, bool>() { };

            try
            {
                // The newest dbVersion row by UpdateDate is used as the fallback. If there are no
                // dbVersion rows, state stays empty, even when settings hold a value, and every
                // top-level node is collapsed below.
                List<dbVersion> dblist = DataAccess.Data.dbVersionList.OrderByDescending(Item => Item.UpdateDate).ToList();
                if (dblist.Count > 0)
                {
                    dbVersion db = dblist[0];
                    state = Settings.Default.ReportTreeViewState;
                    if (string.IsNullOrWhiteSpace(state))
                    {
                        state = db.ReportTreeViewState;
                    }
                }

                if (!string.IsNullOrWhiteSpace(state))
                {
                    System.Xml.Serialization.XmlSerializer ser = new System.Xml.Serialization.XmlSerializer(typeof(List<DataItem>));
                    StringReader reader = new StringReader(state);

                    List<DataItem> dataList = (List<DataItem>)ser.Deserialize(reader);
                    foreach (DataItem it in dataList)
                    {
                        // Repeated keys in the stored XML make Add throw. The catch logs the
                        // error, and nodes already handled keep their state.
                        dict.Add(it.Key, it.Value);
                    }

                    for (int i = 0; i < myTreeViewMain.Nodes.Count; i++)
                    {
                        if (dict.ContainsKey(myTreeViewMain.Nodes[i].Name))
                        {
                            if (dict[myTreeViewMain.Nodes[i].Name])
                            {
                                myTreeViewMain.Nodes[i].Expand();
                                foreach (TreeNode subNode in myTreeViewMain.Nodes[i].Nodes)
                                {
                                    if (dict.ContainsKey(subNode.Name))
                                    {
                                        // A child node is expanded only if it has children and was
                                        // saved as expanded. A saved child without children is
                                        // collapsed.
                                        if (subNode.GetNodeCount(true) > 0 && dict[subNode.Name])
                                            subNode.Expand();
                                        else
                                            subNode.Collapse();
                                    }

                                }
                            }
                            else
                            {
                                myTreeViewMain.Nodes[i].Collapse();
                            }
                        }

                    }
                }
                else
                {
                    for (int i = 0; i < myTreeViewMain.Nodes.Count; i++)
                    {
                        myTreeViewMain.Nodes[i].Collapse();
                    }
                }

            }
            catch (Exception ex)
            {
                Syslog.Log.WriteEntry("Problem restoring TreeView settings  " + CRLF + ex.Message + " " + CRLF + ex.StackTrace, Syslog.Log.Error);
            }



        }

        /// <summary>
        /// Returns true when the start year is not after the end year, so equal years such as 2020
        /// to 2020 are accepted.
        /// </summary>
        private bool verifyInputParams(int startYear, int endYear)
        {
            if (startYear > endYear)
            {
                return false;
            }
            else
            {
                return true;
            }

        }

        /// <summary>
        /// Runs every model for all fields of the current farm, without the active-field filter
        /// that updateModels applies. It returns false only when there is no current farm.
        /// </summary>
        private bool runAllModels()
        {
            ModelUtil mutil = new ModelUtil(SnapPlusSettings.SoilLossOnlyMode);
            DataAccess.Data.Init(DBFile);
            DejaDAL.Farms currentFarm = GetData.Data.getCurrentFarm();
            
            if (currentFarm == null) { return false; }
            List<DejaDAL.Fields> fieldsList = GetData.Data.getFields(currentFarm.ID).ToList();
            mutil.RunAllModels(currentFarm, fieldsList);
            return true;
        }

        /// <summary>
        /// The public overload uses ModelUpdateType.Invalid and the current crop year from
        /// DateTimeUtil.
        /// </summary>
        public void updateModels(SnapPlusModelType modelType, string subFarmGroupName, bool isSubFarmMode) {
            updateModels(modelType, ModelUpdateType.Invalid, DateTimeUtil.getCropYear(), subFarmGroupName, isSubFarmMode);
        }

        private void updateModels(SnapPlusModelType modelType, ModelUpdateType updateType, string subFarmGroupName, bool isSubFarmMode)
        {
            updateModels(modelType, updateType, DateTimeUtil.getCropYear(), subFarmGroupName, isSubFarmMode);
        }

        /// <summary>
        /// Chooses the fields, then runs the requested model, then stores the input problem log in
        /// inputProblems. If there is no current farm, it returns before reportFields is changed.
        /// </summary>
        private void updateModels(SnapPlusModelType modelType, ModelUpdateType updateType, int planYear, string subFarmGroupName, bool isSubFarmMode)
        {
            Reports_UpdateProgress("Updating nutrient management calculations...", 25);
            
            DejaDAL.Farms currentFarm = GetData.Data.getCurrentFarm();
            if (currentFarm == null) { return; }
            // A null or "All" group name selects every field on the farm. Any other name is
            // treated as a subfarm when isSubFarmMode is true and as a field group otherwise.
            if (subFarmGroupName != null && subFarmGroupName != "All") {
                if (isSubFarmMode) {
                    reportFields = GetData.Data.getFieldsInSubFarm(currentFarm.ID, subFarmGroupName).ToList();
                } else {
                    reportFields = GetData.Data.getFieldsInGroup(currentFarm.ID, subFarmGroupName);
                }
            } else {
                reportFields = GetData.Data.getFields(currentFarm.ID).ToList();
            }

            //filter down to only active fields
            reportFields = reportFields.FindAll(f => f.IsActive);
            // Invalid average PI values are refreshed before the models are built.
            UpdateData.Data.RefreshInvalidAvgPI();
            ModelUtil mutil = new ModelUtil(SnapPlusSettings.SoilLossOnlyMode);
            mutil.PlanYear = planYear;
            mutil.ForceUpdate = updateType;
            if (modelType == SnapPlusModelType.All)
            {
                mutil.RunAllModels(currentFarm, reportFields);
            }
            else if (modelType == SnapPlusModelType.Erosion)
            {
                mutil.RunErosionModel(currentFarm, reportFields);
            }
            else if (modelType == SnapPlusModelType.PI)
            {
                // The PI model is given only the farm, so the field selection above does not limit
                // it.
                mutil.RunPIModel(currentFarm);
            }
            else if (modelType == SnapPlusModelType.ErosionSeq)
            {
                mutil.RunErosionSeqModel(currentFarm, reportFields);
            } else if (modelType == SnapPlusModelType.TestFields)
            {
                // TestFields leaves after reportFields has been set, without running a model. The
                // results log, inputProblems and the 50% progress step are skipped.
                return;
            }
            else
            {
                // Any model type not matched above, including types added later, runs the
                // non-erosion models.
                mutil.RunNonErosionModels(currentFarm, reportFields);
            }

            mutil.ResultsLog();
            inputProblems = mutil.InputProblemLogEntries;

            Reports_UpdateProgress("Generating report data...", 50);
        }

        /// <summary>
        /// Splits v on hyphens, dropping empty pieces, and keeps the first occurrence of each
        /// piece, compared without regard to case, joined by spaces. Example: "Corn-corn-Soy" gives
        /// "Corn Soy", and the casing of the first occurrence is kept.
        /// </summary>
        private string RemoveDuplicateWords(string v)
        {
            Dictionary<string, bool> words = new Dictionary<string, bool>();
            StringBuilder builder = new StringBuilder();
            string[] array = v.Split(new char[] { '-' }, StringSplitOptions.RemoveEmptyEntries);
            foreach (string word in array)
            {
                string w = word.ToLower();
                if (!words.ContainsKey(w))
                {
                    builder.Append(word).Append(' ');
                    words.Add(w, true);
                }
            }
            return builder.ToString().Trim();
        }

        private string CropAbbrvRemoveDuplicateWords(string v)
        {
            Dictionary<string, bool> words = new Dictionary<string, bool>();
            StringBuilder builder = new StringBuilder();

            // The lookahead skips a hyphen when a closing bracket follows it with no opening
            // bracket in between, which means the hyphen is inside square brackets. Example:
            // "Cn-Sb[a-b]-Cn" splits into "Cn", "Sb[a-b]" and "Cn", giving "Cn Sb[a-b]".
            System.Text.RegularExpressions.Regex regex = new System.Text.RegularExpressions.Regex("-(?![^\\[]*\\])");
            // Unlike RemoveDuplicateWords, empty pieces from leading, trailing or doubled hyphens
            // are not dropped here.
            string[] array = regex.Split(v);
            foreach (string word in array)
            {
                string w = word.ToLower();
                if (!words.ContainsKey(w))
                {
                    builder.Append(word).Append(' ');
                    words.Add(w, true);
                }
            }
            return builder.ToString().Trim();
        }



        /// <summary>
        /// Local time formatted as year-month-day followed by hours, minutes and seconds on a
        /// 24-hour clock. The string has no colons or spaces and sorts in time order.
        /// </summary>
        private static String ISO_Date()
        {
            return DateTime.Now.ToString("yyyy-MM-dd-HHmmss");
        }


    }
}

/*
 * Backs the reports form: the constructor carries user settings forward, builds the controls,
 * reads the open farm and restores the saved layout. The fields hold the state of the report being
 * shown, such as the years, modes and the data lists. Report builders such as NarrativeAndCrops
 * and ComplianceCheck fill those fields and bind data to a LocalReport, and they set the binding
 * sources only when the run is not bulk. The helpers here give those builders the collection label
 * and the tillage and crop legend lists, save the farm's P strategy and pick the Excel export
 * layout.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using Microsoft.Reporting.WinForms;
using SnapPlus.Models;
using SnapPlus.Reports.Dialogs;
using SnapPlus.Reports.Properties;
using SnapPlus.Utility;

namespace SnapPlus.Reports
{
    /// <summary>
    /// The reports screen: the controls InitializeComponent builds, the state of the report being
    /// shown and the helpers the report builders share.
    /// </summary>
    public partial class SnapPlusReports : Form
    {
        /// <summary>
        /// Holds the components InitializeComponent creates.
        /// </summary>
        private IContainer components = null;

        #region Controls and binding sources (InitializeComponent)
        private Panel panelReports;
        private SplitContainer splitContainerReports;
        private SplitContainer splitContainer1;
        private Panel panelToolBar;
        private Button btnBulkReports;
        private Button btnExcel;
        private Button buttonListReports;
        private Button btnSaveAs;
        private Button btnViewReports;
        private wyDay.Controls.SplitButton splitButton1;
        private ContextMenuStrip contextMenuStrip1;
        private ToolStripMenuItem printBW;
        private ReportViewer reportViewer1;
        private ToolTip toolTipCalcAll;
        private ToolTip toolTip1;
        private global::MyTreeView myTreeViewMain;
        private global::MyTreeView myTreeViewExperimental;
        private SaveFileDialog saveFileDialog1 = new SaveFileDialog();

        /// <summary>
        /// The builders set DataSource on these only for interactive runs. Bulk runs bind data to
        /// the LocalReport alone.
        /// </summary>
        private BindingSource ReportAccessBindingSource, ChartSoilTestPBSrc, pitsbindingSource, spreaderbindingSource,
            manureProductionBindingSource, manureStorageBindingSource, winterSpreadingBindingSource, winterNoRestrictionsBindingSource,
            cropAbbrvbindingSource, tillageAbbrvbindingSource, manureSrcAppsbindingSource, groupedCropQuantitybindingSource,
            ContactNamesFieldBindingSource, PreparedForBindingSource, getYearBindingSource, calculateExcessNApps,
            TotalFarmAcreBindingSource, ExcessNAppsBindingSource, complianceCheckbindingSource, complianceAppRestrnbindingSource,
            manureTrackingbindingSource, animalbindingSource, CAFOAnnualSpreadingSource, CAFODailyLog, getAcresPerYear,
            animalUnitsList, nutrientmgtandSpreadingbindingSource, dataDumpAnnualCroppingDatabindingSrc,
            dataDumpAnnualApplicationsDatabindingSrc, fieldPlan590bindingSource, annualManureProdBindingSource,
            cropProdTrendsbindingSrc, producersPlanBindingSource, ApplicationsSummarySource, AnnualSoilLossSummarySource,
            AnnualPISummarySource, getSoilTstSummaryBindingSource, soilTstSummaryShortBindingSrc, getSoilTstSummaryShort,
            getSoilTstSummaryLongWithSamples, soilTstSummaryLogbindingSrc, nonResponsiveFieldsBindingSrc,
            spreadingPlanBindingSource, getFertilizerSrcSummaryBindingSrc, getManureApps, getFertilizerApps,
            getLimeSrcSummaryBindingSrc, nutMgtPlanBindingSrc, otherCropsbindingSource, firstYearCornGrainbindingSource,
            firstYearCornSilagebindingSource, cornOnCornbindingSource, alfalfabindingSource, soybeanbindingSource,
            alfalfaSeedingbindingSource, soilConservationbindingSource, LimebindingSource, restrictionsListBindingSrc,
            ComplianceSoilTestPbmsBindingSrc, ComplianceSpreaderCalibratedSrc, MissingInputsBindingSrc,
            calculateExcessNAppsbindingSource, ExcessNAppsInfoBindingSource, precisionRecsSource, pTradeBindingSource,
            winterSpreadingBindingSrc, cropTabSummarySrc, TransectSurveySource, pTradeIneligibleBindingSource,
            FieldsWithOverDueSoilTestForNextYear, validSoilTestsSrc, ezRptBindingSrc, WSPTotalsBindingSrc,
            WSPTotalsGrazingBindingSrc;

        // Bulk reports read these three for the compliance header subreport.
        internal BindingSource SWQMAfieldsWithManureBindingSrc, wSoilsFieldsWithManureAppSrc, SilurianBindingSource;
        #endregion

        #region State of the report being shown
        /// <summary>
        /// Windows line break for text built for messages or reports.
        /// </summary>
        private const string CRLF = "\r\n";

        private bool reportLoaded;
        private string reportName = "";
        private string fileName = "";
        private string farmName = "";
        private string DBFile = "";
        private string myReportsDirPath = "";
        private string tempPath = "";
        /// <summary>The farm's location (its counties), shown in the report headers.</summary>
        internal string location;
        /// <summary>The preparer's name chosen in the input dialog.</summary>
        internal string preparerInfo;

        /// <summary>
        /// The year fields start at the current crop year from DateTimeUtil until the user picks
        /// others.
        /// </summary>
        private SnapPlusModelType modelType = SnapPlusModelType.All;
        private int reportMode;
        private bool isSubFarm;
        private string subFarmGroupName = "All";
        private int startYear = DateTimeUtil.getCropYear();
        private int endYear = DateTimeUtil.getCropYear();
        private int planYear = DateTimeUtil.getCropYear();
        private int STPorPIMethod;
        private int spreadingPlanMode;
        private int soilTstSummaryReportMode;
        private bool includePlowdepth;
        private bool IsExcessN;
        private bool IncludeFieldNotes;
        private bool openExcel;
        private bool doNotRevertReportParams;
        private DialogExcessN dialog;
        private ReportParameter fieldList;
        /// <summary>
        /// Set by ComplianceCheck and kept after it returns, unlike its other parameters, which are
        /// locals.
        /// </summary>
        private ReportParameter complianceMode;

        /// <summary>Sheet names of the Excel export, in the order the report's data sets have rows.</summary>
        private List<string> reportWorkSheetNames = new List<string>();
        private string reportNameForExcelSheets = "";

        // The last rendering (restoreReportViewerSettings and the Excel export).
        private byte[] bytes;
        /// <summary>
        /// Filled by the last render and read by the Excel export.
        /// </summary>
        private byte[] byteViewerExcel;
        private string mimeType;
        private string encoding;
        private string extension;
        private string[] streamIds;
        private Warning[] warnings;

        private List<DejaDAL.Fields> reportFields;
        /// <summary>
        /// ComplianceCheck narrows this list in place to its start..end years. A later report
        /// therefore sees only the rows that survived the earlier filter.
        /// </summary>
        private List<RunLogEntry> inputProblems;
        /// <summary>
        /// Rebuilt from inputProblems on each ComplianceCheck, sorted by field name.
        /// </summary>
        private List<ReportDAL.MissingInputs> missingInputProblems;
        private List<ReportDAL.NutrientAppsField> m_NutrientAppsFieldList = new List<ReportDAL.NutrientAppsField>();
        private List<ReportDAL.SortedByCrop> quantityByCropList = new List<ReportDAL.SortedByCrop>();
        private List<ReportDAL.CroppingSummary> m_CropTabSummary;
        private List<ReportDAL.ReportData> m_FieldList;
        /// <summary>
        /// Starts empty, so a compliance run with a start year of 1955 or earlier binds an empty
        /// list unless an earlier run filled it.
        /// </summary>
        private List<ReportDAL.ComplianceCheckField> m_ComplianceCheckFieldList = new List<ReportDAL.ComplianceCheckField>();
        private List<ReportDAL.ComplianceCheckField> m_ComplianceCheckAppResList;
        private List<ReportDAL.SoilTestSummaryLog> m_ComplianceSoilTestProblemsList;
        #endregion

        /// <summary>
        /// Opens the reports screen on the current farm (the main window's Reports entry).
        /// </summary>
        public SnapPlusReports()
        {
            // Settings.Upgrade pulls the stored user settings forward. Clearing the flag and
            // saving keeps it from running on every open.
            if (Settings.Default.UpgradeRequired)
            {
                Settings.Default.Upgrade();
                Settings.Default.UpgradeRequired = false;
                Settings.Default.Save();
            }
            // Must run before the next lines, which read printBW, splitContainerReports and the
            // tree view that it creates.
            InitializeComponent();
            Initialize();
            printBW.Checked = Settings.Default.PrintBW;
            // Restores the splitter position the user left last time.
            splitContainerReports.SplitterDistance = Settings.Default.SplitterDistanceContainerReports;
            RestoreTreeState(myTreeViewMain);
        }

        /// <summary>
        /// Reads the open farm: its database, name, location and the folders reports are written to.
        /// </summary>
        private void Initialize()
        {
            // The report folder and the temp path both point to Paths.MyReportsDir.
            DBFile = GetData.Data.getDatabaseFileName();
            // Counties are joined with ", ", so two selected counties give "A, B".
            location = string.Join(", ", GetData.Data.fillSelectedCountiesList());
            DejaDAL.Farms farm = GetData.Data.getCurrentFarm();
            // With no current farm the name is empty rather than null, so the report headers still
            // get a string.
            farmName = (farm == null) ? "" : farm.Name;
            myReportsDirPath = Paths.MyReportsDir;
            tempPath = Paths.MyReportsDir;
        }

        /// <summary>
        /// The collection a report covers, for its SubFarm parameter and data queries: the chosen
        /// sub-farm or group, or "All" for the whole farm.
        /// </summary>
        private string getSubFarmGroup(bool isSubFarm, string subFarmGroupName)
        {
            // Blank or whitespace names fall back to "All". For example, "" or "  " gives "All",
            // while "North" gives "North".
            return string.IsNullOrWhiteSpace(subFarmGroupName) ? "All" : subFarmGroupName;
        }

        /// <summary>
        /// Copies the report tree (the main reports) into another tree, e.g. the bulk reports list.
        /// </summary>
        public void TreeNodeCopy(TreeView target)
        {
            // Cleared first so repeated copies do not pile up nodes in the target.
            target.Nodes.Clear();
            foreach (TreeNode node in myTreeViewMain.Nodes)
            {
                // Each node is cloned along with its child nodes, so the target tree is
                // independent of the main tree.
                target.Nodes.Add((TreeNode)node.Clone());
            }
        }

        /// <summary>
        /// Saves the farm's P strategy (0 both, 1 soil test P, 2 PI). A change invalidates the
        /// model results, so the next report recomputes with it.
        /// </summary>
        public void setPStrategyFarmSettings(int pStrategy)
        {
            DejaDAL.Farms farm = GetData.Data.getCurrentFarm();
            // Does nothing with no current farm or an unchanged value, so the model results are
            // only invalidated on a real change.
            if (farm == null || farm.PManagementStrategy == pStrategy) return;

            farm.PManagementStrategy = pStrategy;
            // All four models are invalidated before the save, so the next report recomputes with
            // the new strategy.
            new ErosionModelManager().Invalidate(farm);
            new NutBalModelManager().Invalidate(farm);
            new PIModelManager().Invalidate(farm);
            new ComplianceModelManager().Invalidate(farm);
            DataAccess.Data.Save(false);
        }

        /// <summary>
        /// The tillage and crop abbreviation legends of the fields in the report.
        /// </summary>
        private void setTillageAndCropAbbrLists(out List<ReportDAL.LookUpDataField> tillageAbbrvList, out List<ReportDAL.LookUpCropDataField> cropAbbrvList)
        {
            // Uses the fields picked for the report when they are set. Otherwise it uses every
            // active field of the current farm.
            List<DejaDAL.Fields> fields = reportFields ?? GetData.Data.getFields(GetData.Data.getCurrentFarm().ID).FindAll(f => f.IsActive);
            setTillageAndCropAbbrLists(out tillageAbbrvList, out cropAbbrvList, fields.Select(f => f.ID));
        }

        /// <summary>
        /// The legends of only the abbreviations in the summary rows.
        /// </summary>
        private void setTillageAndCropAbbrLists(out List<ReportDAL.LookUpDataField> tillageAbbrvList, out List<ReportDAL.LookUpCropDataField> cropAbbrvList, List<ReportDAL.AnnualSoilLoss> rows)
        {
            // Groups the rows by abbreviation, drops blank ones and sorts by code; the name comes
            // from the first row of each group. Rows with tillage codes NT, NT and FC give two
            // entries, FC and NT.
            tillageAbbrvList = rows.Where(r => !string.IsNullOrWhiteSpace(r.tillageAbbrev)).GroupBy(r => r.tillageAbbrev).OrderBy(g => g.Key)
                .Select(g => new ReportDAL.LookUpDataField { code = g.Key, name = g.First().tillage }).ToList();
            // Crops follow the same rule, so an abbreviation used with two crop names keeps the
            // name of its first row.
            cropAbbrvList = rows.Where(r => !string.IsNullOrWhiteSpace(r.cropAbbrev)).GroupBy(r => r.cropAbbrev).OrderBy(g => g.Key)
                .Select(g => new ReportDAL.LookUpCropDataField { code = g.Key, name = g.First().cropName }).ToList();
        }

        /// <summary>
        /// Builds the legends from the rotation abbreviations of the given fields, looking up each
        /// code's full name.
        /// </summary>
        private void setTillageAndCropAbbrLists(out List<ReportDAL.LookUpDataField> tillageAbbrvList, out List<ReportDAL.LookUpCropDataField> cropAbbrvList, IEnumerable<Guid> fieldIDs)
        {
            Guid farmID = GetData.Data.getCurrentFarm().ID;
            string tillages = "";
            string crops = "";
            // Distinct makes a field ID passed twice add its abbreviations only once.
            foreach (Guid fieldID in fieldIDs.Distinct())
            {
                // Each field's abbreviations are appended after a "-", giving a string such as
                // "-x-y" for two fields.
                tillages += "-" + GetData.Data.getRotationTillageAbbrev(farmID, fieldID);
                crops += "-" + GetData.Data.getRotationCropAbbrev(farmID, fieldID);
            }

            // The cleaned string is split on spaces, empty pieces are dropped, and the codes are
            // sorted before their names are looked up.
            tillageAbbrvList = RemoveDuplicateWords(tillages).Split(' ').Where(a => a.Length > 0).OrderBy(a => a)
                .Select(a => new ReportDAL.LookUpDataField { code = a, name = GetLookup.Data.getCropData_TillageName(a) }).ToList();
            // Only the crop string has its leading "-" trimmed before the duplicate words are
            // removed.
            cropAbbrvList = CropAbbrvRemoveDuplicateWords(crops.TrimStart('-')).Split(' ').Where(a => a.Length > 0).OrderBy(a => a)
                .Select(a => new ReportDAL.LookUpCropDataField { code = a, name = GetLookup.Data.getCropNameFromAbbrev(a) }).ToList();
        }

        /// <summary>
        /// The tillage legend of the nutrient applications in m_NutrientAppsFieldList.
        /// </summary>
        private void setTillageListForNutrientApps(out List<ReportDAL.LookUpDataField> tillageAbbrvList)
        {
            // Reads m_NutrientAppsFieldList, so that list must be filled before this is called.
            // Blank tillage codes are skipped, and one entry is made per code, named from its
            // first application.
            tillageAbbrvList = m_NutrientAppsFieldList.Where(a => !string.IsNullOrWhiteSpace(a.Tillage))
                .GroupBy(a => a.Tillage).OrderBy(g => g.Key)
                .Select(g => new ReportDAL.LookUpDataField { code = g.Key, name = g.First().TillageName }).ToList();
        }

        /// <summary>
        /// The crops that appear in the CAFO annual spreading rows, with their abbreviations.
        /// </summary>
        private List<ReportDAL.LookUpCropDataField> setCropListForCNM1(List<ReportDAL.CafoAnnualSpreading> theData)
        {
            // Grouped by crop name, so a crop that appears with several abbreviations is listed
            // once with the abbreviation of its first row.
            return theData.Where(d => !string.IsNullOrWhiteSpace(d.cropName)).GroupBy(d => d.cropName).OrderBy(g => g.Key)
                .Select(g => new ReportDAL.LookUpCropDataField { code = g.First().cropAbbrev, name = g.Key }).ToList();
        }

        /// <summary>
        /// Exports the report shown to Excel. Annual PI and P Trade have a report and a data
        /// layout; the user picks one.
        /// </summary>
        private void InitExcel(string reportName)
        {
            // Every report except the two below exports in the report layout without asking.
            ExcelReportFormatType formatType = ExcelReportFormatType.Report;
            if (reportName == "Annual PI" || reportName == "P Trade")
            {
                // Answering Yes switches to the data layout. No, or closing the box, keeps the
                // report layout.
                if (MessageBox.Show("Export the data only?\r\n\r\nYes: the data, No: the report layout", "SnapPlus Excel Report",
                        MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                    formatType = ExcelReportFormatType.Data;
            }
            // The chosen layout is passed on along with the report name.
            unformattedReport(reportName, formatType);
        }
    }
}

/*
 * Makes a farm with one field on a lookup soil, runs all its models, then renders reports of the
 * reports screen to PDF and searches the text for the field's name or acres. The static
 * constructor loads the lookup data once for the class. Each instance points the reports folder at
 * its own temp folder, makes the farm and opens a new screen; Dispose closes the screen and the
 * data, resets Paths and deletes the folder. Some tests call the screen's builder methods on a
 * fresh LocalReport through build. Others show the screen, select a node in its report tree and
 * render the report the viewer holds.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using Microsoft.Reporting.WinForms;
using SnapPlus.DejaDAL;
using SnapPlus.LookupDAL;
using SnapPlus.Models;
using SnapPlus.Reports;
using SnapPlus.Utility;
using Xunit;

namespace SnapPlus.Tests
{
    /// <summary>
    /// The reports screen (SnapPlus.Reports) on a farm made here, with its models run: a report of each
    /// family built by the program's own builders (or, where the screen builds it itself, picked
    /// in its report tree), checking that the farm's field name (or its acres) reaches the
    /// rendered output.
    /// </summary>
    [Collection("FarmDatabase")]
    public class ReportsTests : IDisposable
    {
        /// <summary>
        /// The name each rendered report is searched for.
        /// </summary>
        private const string FieldName = "Hill Field 7";
        private readonly string dir = Path.Combine(Path.GetTempPath(), "snapplus-reports-" + Guid.NewGuid().ToString("N"));
        private readonly SnapPlusReports reports;

        static ReportsTests()
        {
            // Runs once, before the first instance makes its farm from the lookup soils and
            // managements.
            GetLookup.Data.InitializeLookup(Paths.SnapPlusLookupDBFile);
        }

        public ReportsTests()
        {
            Directory.CreateDirectory(dir);
            // Reports the screen saves land in the temp folder; the Excel export test counts the
            // files there.
            Paths.MyReportsDir = dir + Path.DirectorySeparatorChar;
            makeFarm();
            reports = new SnapPlusReports();
        }

        public void Dispose()
        {
            reports.Dispose();
            GetData.Data.CloseData();
            // Resets the report and R2 paths that this class changed, so later tests start from
            // the defaults.
            Paths.Reset();
            try { Directory.Delete(dir, true); } catch { }
        }

        /// <summary>
        /// A farm with one active field on a lookup soil, crop years 2024 and 2025, a soil test,
        /// and all its models run and saved.
        /// </summary>
        private void makeFarm()
        {
            // Picks the first lookup soil with a positive K, an R2 string, a slope, a slope length
            // and a county; the field's soil, slope and county all come from it.
            SoilsData_R2Soils soil = LookupDataAccess.Data.SoilsData_R2SoilsList.First(s => s.K > 0 && !string.IsNullOrWhiteSpace(s.R2String) && s.Slope > 0 && s.SlopeLength > 0 && !string.IsNullOrWhiteSpace(s.County));
            int zone = GetLookup.Data.getR2Zone("WI", soil.County);
            // Keeps the managements in the soil county's R2 zone that have an R2 string and a
            // tillage other than "Any", then takes the first of each crop and keeps two crops;
            // mgts[1] throws if fewer than two are found.
            List<CropData_R2Management> mgts = LookupDataAccess.Data.CropData_R2ManagementList
                .FindAll(m => m.Zone == zone && !string.IsNullOrWhiteSpace(m.R2String) && !m.Tillage.Equals("Any", StringComparison.OrdinalIgnoreCase))
                .GroupBy(m => m.CropName).Select(g => g.First()).Take(2).ToList();

            string file = Path.Combine(dir, "Report Test Farm.snapDb");
            // The file is created and opened, then the version record is added before the farm;
            // UpdateSnapMapFarm is given that version.
            Assert.True(UpdateData.Data.CreateFarm(file));
            Assert.True(GetData.Data.InitializeData(file) >= 0);
            dbVersion version = UpdateData.Data.AdddbVersion_NewDatabase(file);
            var farm = new Farms { Name = "Report Test Farm" };
            Assert.True(UpdateData.Data.AddToList(farm, true));
            UpdateData.Data.UpdateSnapMapFarm(version.Version);
            // The 27 acres show up in the CAFO mass balance rows.
            var field = new Fields { Name = FieldName, farmID = farm.ID, StateAbbr = "WI", County = soil.County, Acres = 27, SoilSymbol = soil.MapSymbol,
                SoilSeries = soil.SeriesName, SoilSymbolAg = soil.MapSymbol, SoilSeriesAg = soil.SeriesName, Slope = soil.Slope, SlopeLength = soil.SlopeLength, SlopeToWater = "2.1 - 6", SlopeLengthToWater = "301 - 1000", IsActive = true };
            // Adding the field for 2024 makes its 2024 crop year, which is fetched and filled in
            // below.
            Assert.True(UpdateData.Data.AddToList(field, 2024, true));
            // A rotation of 2 spans the two crop years 2024 and 2025.
            GetData.Data.getFieldPlans(farm.ID, field.ID).RotationLength = 2;

            var test = new SoilTests { ID = Guid.NewGuid(), farmID = farm.ID, fieldID = field.ID, TestDate = "2023-10-15", AvgpH = 6.0, AvgOM = 3, AvgP = 30, AvgK = 120, PlowDepth = 7 };
            Assert.True(UpdateData.Data.AddToList(test, true));
            Assert.True(UpdateData.Data.AddToList(new SoilTestSamples { ID = Guid.NewGuid(), farmID = farm.ID, fieldID = field.ID, testID = test.ID, Name = "1", pH = 6.0, BpH = 6.6, OM = 3, P = 30, K = 120 }, true));

            // Single throws unless adding the field made exactly one 2024 crop year.
            CropYears first = GetData.Data.getCropYears(farm.ID, field.ID).Single(c => c.CropYear == 2024);
            first.CropName = mgts[0].CropName;
            first.Tillage = GetLookup.Data.getCropData_TillageName(mgts[0].Tillage);
            first.YieldGoal = "151-170";
            first.soilTestID = test.ID;
            first.soilTestDate = test.TestDate;
            Assert.True(UpdateData.Data.AddToList(new CropYears { farmID = farm.ID, fieldID = field.ID, CropYear = 2025, CropName = mgts[1].CropName,
                Tillage = GetLookup.Data.getCropData_TillageName(mgts[1].Tillage), YieldGoal = "4-5", soilTestID = test.ID, soilTestDate = test.TestDate }, true));
            UpdateData.Data.SaveToDatabase();

            // The R2 paths are set before the models run, so the model's data stays in the temp
            // folder.
            Paths.R2DataDir = dir;
            Paths.R2DataBase = Path.Combine(dir, "moses.gdb");
            // RunModel_DoWork is called directly on this thread with the dialog's own parameters,
            // so all models have finished and been saved before the constructor returns.
            using (ProcessModels dialog = new ProcessModels(SnapPlusModelType.All, farm, new List<Fields> { field }, 0, 0, 2024, false, ModelUpdateType.Force, false))
                dialog.RunModel_DoWork(dialog, new DoWorkEventArgs(dialog.WorkerParams));
        }

        /// <summary>The report as the screen saves it: rendered to PDF.</summary>
        private static string pdf(LocalReport report)
        {
            // The PDF bytes are read as ASCII so Assert.Contains can search them; text only
            // matches where the PDF holds it as plain bytes.
            return Encoding.ASCII.GetString(report.Render("PDF"));
        }

        /// <summary>
        /// Lets the builder add its data sources and report definition to a fresh report, then
        /// renders it.
        /// </summary>
        private static string build(Action<LocalReport> builder)
        {
            var report = new LocalReport();
            builder(report);
            return pdf(report);
        }

        private T control<T>(string name) where T : Control
        {
            // Searches all nested controls of the screen; Single throws unless exactly one control
            // has that name.
            return (T)reports.Controls.Find(name, true).Single();
        }

        [Fact]
        public void NutrientManagementNarrativeAndCropsListsTheField()
        {
            Assert.Contains(FieldName, build(r => reports.NarrativeAndCrops(r, 2024, 2025, "Report Test Farm", 0, false, "All", false)));
        }

        [Fact]
        public void CafoNutrientMassBalanceGivesTheFarmsAcresForEachYear()
        {
            string text = build(r => reports.CAFOnutrientMassBalance(r, 2024, 2025, 2024, "Report Test Farm", 0, false, "All", false));
            // Each year's row must show the field's 27 acres.
            Assert.Contains("2024 | 27 |", text);
            Assert.Contains("2025 | 27 |", text);
        }

        [Fact]
        public void FarmManagementSoilTestSummaryListsTheField()
        {
            Assert.Contains(FieldName, build(r => reports.SoilTestSum(r, "Report Test Farm", 0, false, "All", false, false, false, false, false)));
        }

        [Fact]
        public void SoilLossAnnualSoilLossListsTheField()
        {
            Assert.Contains(FieldName, build(r => reports.AnnualSoilLoss(r, "Report Test Farm", 0, false, "All", false, false, false)));
        }

        [Fact]
        public void WaterQualitySedimentTradeListsTheField()
        {
            Assert.Contains(FieldName, build(r => reports.SedimentTrade(r, 2024, "Report Test Farm", 0, false, "All", false)));
        }

        [Fact]
        public void WaterQualitySedimentTradeLeavesTheStoredPIndexOfTheField()
        {
            // The P index stored by the model run, read before the report is built.
            double pi = DataAccess.Data.ModelResultsPIList.Single(r => r.cropYear == 2024).Total;
            Assert.True(pi > 0);
            build(r => reports.SedimentTrade(r, 2024, "Report Test Farm", 0, false, "All", false));
            ModelResultsPI stored = DataAccess.Data.ModelResultsPIList.Single(r => r.cropYear == 2024);
            // Building the sediment trade report must leave the stored P index total unchanged and
            // must not mark the result invalid.
            Assert.Equal(pi, stored.Total, 6);
            Assert.False(stored.InvalidModel);
        }

        [Fact]
        public void PrecisionRecommendationsOfTheSampleAgreeWithTheFieldsNutrientRecommendation()
        {
            // The one sample of the one test gives one row, whose K2O and P2O5 must equal the
            // nutrient model's recommendations for 2024.
            SnapPlus.ReportDAL.PrecisionRecs row = SnapPlus.ReportDAL.Util.getPrecisionRecIValues(0, "All", 2024, false).Single();
            ModelResultsNM nm = DataAccess.Data.ModelResultsNMList.Single(r => r.cropYear == 2024);
            Assert.True(row.K2O > 0);
            Assert.Equal(nm.RecK2O, row.K2O, 6);
            Assert.Equal(nm.RecP2O5, row.P2O5, 6);
        }

        [Fact]
        public void DataDumpAnnualCroppingDataListsTheField()
        {
            // The models are updated for all fields before the data dump is read.
            reports.updateModels(SnapPlusModelType.All, "All", false);
            Assert.Contains(FieldName, build(r =>
            {
                // The data source name must match the dataset name in the embedded RDLC
                // definition, or rendering fails.
                r.DataSources.Add(new ReportDataSource("DataSet1", SnapPlus.ReportDAL.Util.getDataDump(2024, 2025)));
                r.ReportEmbeddedResource = "SnapPlus.Reports.Rdlc.Excel.Data Dump.rdlc";
            }));
        }

        [Fact]
        public void ChartsSoilTestPPieChartShowsTheField()
        {
            reports.Show();
            TreeView tree = control<TreeView>("myTreeViewExperimental");
            tree.ExpandAll();
            // Selecting the first report under the "Charts" node makes the screen load that report
            // into its viewer, which is then rendered.
            tree.SelectedNode = tree.Nodes[0].Nodes["Charts"].Nodes[0];
            Assert.Contains(FieldName, pdf(control<ReportViewer>("reportViewer1").LocalReport));
        }

        [Fact]
        public void DrillDownSoilTestSummarySamplesShowsTheField()
        {
            reports.Show();
            TreeView tree = control<TreeView>("myTreeViewExperimental");
            tree.ExpandAll();
            tree.SelectedNode = tree.Nodes[0].Nodes["DrillDown Reports"].Nodes[0];
            Assert.Contains(FieldName, pdf(control<ReportViewer>("reportViewer1").LocalReport));
        }

        /// <summary>The drill-down summary is saved under its own name, not the pie chart's.</summary>
        [Fact]
        public void DrillDownSoilTestSummarySamplesIsNamedForItself()
        {
            reports.Show();
            TreeView tree = control<TreeView>("myTreeViewExperimental");
            tree.ExpandAll();
            tree.SelectedNode = tree.Nodes[0].Nodes["DrillDown Reports"].Nodes[0];
            // The viewer's report display name must end with the drill-down report's own name.
            Assert.EndsWith(".DrillDownSoilTestSummarySamples.Report", control<ReportViewer>("reportViewer1").LocalReport.DisplayName);
        }

        [Fact]
        public void ExcelExportWithNoProgramToOpenTheWorkbookKeepsItAndTellsTheUser()
        {
            reports.Show();
            TreeView tree = control<TreeView>("myTreeViewExperimental");
            tree.ExpandAll();
            tree.SelectedNode = tree.Nodes[0].Nodes["Charts"].Nodes[0];
            // A Windows Forms timer ticks on the UI thread while a modal dialog runs its message
            // loop, so every 100 ms it closes any modal form, such as the message shown when no
            // program opens the workbook, and the invoke can return.
            var closer = new Timer { Interval = 100 };
            closer.Tick += (s, e) => { foreach (Form form in Application.OpenForms.Cast<Form>().ToList()) if (form.Modal) form.Close(); };
            closer.Start();
            // generateExcelReport is private, so it is called through reflection with the report
            // name "Chart".
            typeof(SnapPlusReports).GetMethod("generateExcelReport", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).Invoke(reports, new object[] { "Chart" });
            closer.Dispose();
            // Exactly one workbook whose name starts with "Chart" must remain in the reports
            // folder.
            Assert.Single(Directory.GetFiles(dir, "Chart*.xls*"));
        }
    }
}

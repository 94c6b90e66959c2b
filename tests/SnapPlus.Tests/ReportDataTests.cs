/*
 * Builds a small farm database in a temporary folder and checks the rows the report data builders
 * return for it. It also fills the 590 checklist document and the liquid waste storage workbook
 * from the templates in the docs folder. The constructor makes the shared farm and saves it: North
 * (30 acres, sub-farm "Home", soybean 2024 then corn grain 2025) and South (50 acres, no sub-farm,
 * alfalfa 2025). Each test then adds its own records before calling the builders, and Dispose
 * closes the data and removes the folder. The FarmDatabase collection keeps these tests from
 * running in parallel with the other tests in that collection.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using DocumentFormat.OpenXml.Packaging;
using DocumentFormat.OpenXml.Wordprocessing;
using NPOI.XSSF.UserModel;
using SnapPlus.DejaDAL;
using SnapPlus.ReportDAL;
using SnapPlusV2.ReusableCode.Liquid_Waste;
using Xunit;

namespace SnapPlus.Tests
{
    /// <summary>
    /// The rows of the reports (SnapPlus.ReportDAL) from a farm database made here, the 590 checklist document
    /// and the liquid waste storage workbook filled from their templates.
    /// </summary>
    [Collection("FarmDatabase")]
    public class ReportDataTests : IDisposable
    {
        /// <summary>
        /// A new folder name for each instance; xUnit makes an instance per test, so each test gets
        /// its own database file.
        /// </summary>
        private readonly string dir = Path.Combine(Path.GetTempPath(), "snapplus-reports-" + Guid.NewGuid().ToString("N"));
        /// <summary>
        /// Set by the constructor; tests use its ID and, in the checklist test, its name.
        /// </summary>
        private Farms farm;
        private Fields north, south;
        // the templates as the build ships them, in the docs folder under the program folder
        private readonly string docs = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "docs");

        public ReportDataTests()
        {
            Directory.CreateDirectory(dir);
            GetLookup.Data.InitializeLookup(Utility.Paths.SnapPlusLookupDBFile);
            string file = Path.Combine(dir, "Reports.snapDb");
            farm = TestFarm.Create(file, new Farms { Name = "Report Farm" });
            // Only North is placed in "Home", so the mode 1 filter with "Home" keeps North and
            // drops South.
            Assert.True(UpdateData.Data.AddToList(new SubFarmNames { farmID = farm.ID, Name = "Home" }, true));
            // The acres add up to 80 (30 + 50), the value the checklist test reads from its
            // cropacres bookmark.
            north = new Fields { Name = "North", farmID = farm.ID, Acres = 30, AlphaNumericName = "North", subFarmName = "Home" };
            south = new Fields { Name = "South", farmID = farm.ID, Acres = 50, AlphaNumericName = "South" };
            Assert.True(UpdateData.Data.AddToList(north, 2025, true));
            Assert.True(UpdateData.Data.AddToList(south, 2025, true));
            // The 2024 soybean year is North's prior crop for the 2025 corn grain year, and South
            // has only 2025, so the annual soil loss lists three field years.
            Assert.True(UpdateData.Data.AddToList(new CropYears { farmID = farm.ID, fieldID = north.ID, CropYear = 2024, CropName = "Soybean" }, true));
            Assert.True(UpdateData.Data.AddToList(new CropYears { farmID = farm.ID, fieldID = north.ID, CropYear = 2025, CropName = "Corn grain" }, true));
            Assert.True(UpdateData.Data.AddToList(new CropYears { farmID = farm.ID, fieldID = south.ID, CropYear = 2025, CropName = "Alfalfa" }, true));
            // The setup records are written to the farm file before any test reads them back.
            UpdateData.Data.SaveToDatabase();
        }

        public void Dispose()
        {
            // The data is closed before the folder is deleted; a failed delete is ignored so it
            // cannot fail the test.
            GetData.Data.CloseData();
            try { Directory.Delete(dir, true); } catch { }
        }

        [Fact]
        public void TheSoilTestSummaryTakesEachFieldsLatestTestAndMarksTheFieldsThatNeedOne()
        {
            // One year back falls within the time the summary treats as current, and the
            // yyyy-MM-dd text is what soilTstDate is compared against.
            string recent = DateTime.Now.AddYears(-1).ToString("yyyy-MM-dd");
            var test = new SoilTests { farmID = farm.ID, fieldID = north.ID, TestDate = recent, AvgP = 30, AvgK = 120, AvgpH = 6.5 };
            // North gets a second, much older test, so the summary must report the recent test's
            // date and not this one.
            var old = new SoilTests { farmID = farm.ID, fieldID = north.ID, TestDate = "2012-04-01", AvgP = 80, AvgK = 90, AvgpH = 6.0 };
            Assert.True(UpdateData.Data.AddToList(old, true));
            Assert.True(UpdateData.Data.AddToList(test, true));
            // Two samples on the recent test give actualSamples 2 and the sample P values 20 and
            // 40.
            Assert.True(UpdateData.Data.AddToList(new SoilTestSamples { farmID = farm.ID, fieldID = north.ID, testID = test.ID, Name = "1", P = 20, K = 110 }, true));
            Assert.True(UpdateData.Data.AddToList(new SoilTestSamples { farmID = farm.ID, fieldID = north.ID, testID = test.ID, Name = "2", P = 40, K = 130 }, true));

            List<SoilTestSummary> rows = Util.getSoilTestMostRecentReport(0, "");
            SoilTestSummary n = rows.Single(r => r.Name == "North");
            Assert.Equal(recent, n.soilTstDate);
            Assert.Equal(2, n.actualSamples);
            // North's test from a year ago gives "No"; South has no test at all and gives "Yes".
            Assert.Equal("No", n.needsNewSoilTest);
            Assert.Equal("Home", n.subfarm);
            Assert.Equal("Yes", rows.Single(r => r.Name == "South").needsNewSoilTest);
            // every test with its samples; only the sub-farm's field for mode 1
            Assert.Equal(new[] { 20.0, 40.0 }, Util.getSoilTestReportWithSamples(0, "").Select(s => s.sTstp).ToArray());
            Assert.Equal(new[] { "North" }, Util.getSoilTestMostRecentReport(1, "Home").Select(r => r.Name).ToArray());
            // Only South, the field with no soil test, comes back from this list.
            Assert.Equal(new[] { "South" }, Util.validCropYearSoilTestList(0, "").Select(r => r.Name).ToArray());
        }

        [Fact]
        public void NutrientApplicationsByFieldGiveOneRowPerApplicationWithItsNutrients()
        {
            var manure = new NutrientSources { farmID = farm.ID, nutrientName = "Dairy pit", nutrientType = "Dairy", CropYear = 2025, IsSolid = false, N = 20, P2O5 = 10, K2O = 25, TotalAmount = 500000 };
            Assert.True(UpdateData.Data.AddToList(manure, true));
            var fert = new FertilizerSources { farmID = farm.ID, fertilizerName = "Urea", CropYear = 2025, IsSolid = true, N = 46, LiquidDensity = 1 };
            // The fertilizer source and its application go straight onto the in-memory lists,
            // without AddToList.
            DataAccess.Data.FertilizerSourcesList.Add(fert);
            Assert.True(UpdateData.Data.AddToList(new NutrientApps { farmID = farm.ID, fieldID = north.ID, sourceID = manure.ID, sourceName = manure.nutrientName, CropYear = 2025, SeasonCode = 2, Season = "Spring", Rate = 5000, AppliedRate = 5000, PercentOfField = 100, AppliedAcres = 30, RateUnits = "gal/a" }, true));
            DataAccess.Data.FertilizerAppsList.Add(new FertilizerApps { farmID = farm.ID, fieldID = north.ID, sourceID = fert.ID, sourceName = "Urea", CropYear = 2025, SeasonCode = 2, Season = "Spring", Rate = 100, RateUnits = "lb/a" });

            List<NutrientAppsField> rows = Util.createNutrientAppsFieldData(2025, 0, "");
            NutrientAppsField m = rows.Single(r => r.fertilizerName == "Dairy pit");
            NutrientAppsField f = rows.Single(r => r.fertilizerName == "Urea");
            Assert.Equal(100, m.PlndN, 6);          // 5000 gal/a x 20 lb per 1000 gal
            // 5000 gal/a x 25 lb K2O per 1000 gal = 125.
            Assert.Equal(125, m.PlndK20, 6);
            Assert.Equal(46, f.PlndN, 6);           // 100 lb/a x 46 %
            // Both application rows carry North's 2025 crop and its 2024 crop as the prior crop.
            Assert.All(new[] { m, f }, r => { Assert.Equal("Corn grain", r.CropName); Assert.Equal("Soybean", r.priorCropName); });
            // a crop year without applications still gets its row
            Assert.Equal(" ", rows.Single(r => r.Name == "South").fertilizerName);
            // The single manure source has one application covering 30 applied acres.
            ManureSourcesApps src = Util.getManureSourcesandApp(2025, 0, "").Single();
            Assert.Equal(30, src.acresApplied, 6);
        }

        [Fact]
        public void TheAnnualSoilLossComesFromTheStoredErosionResultsOfTheChosenGroup()
        {
            // The group "Hill" holds only South, so the mode 2 filter with "Hill" returns just its
            // row.
            var group = new GroupNames { farmID = farm.ID, Name = "Hill" };
            Assert.True(UpdateData.Data.AddToList(group, true));
            Assert.True(UpdateData.Data.AddToList(new GroupFieldsXref { farmID = farm.ID, groupID = group.ID, fieldID = south.ID }, true));
            // South's field plan T value of 5 must come back as fieldT.
            DataAccess.Data.FieldPlansList.Find(p => p.fieldID.Equals(south.ID)).SoilT = 5;
            // as the erosion model stores them: one result row per crop year
            DataAccess.Data.ModelResultsR2List.Single(r => r.fieldID.Equals(north.ID) && r.cropYear == 2025).SoilLoss = 1.5;
            DataAccess.Data.ModelResultsR2List.Single(r => r.fieldID.Equals(south.ID) && r.cropYear == 2025).SoilLoss = 3.25;

            // Mode 0 lists every field year, in this order: North 2024, North 2025, South 2025.
            Assert.Equal(new[] { "North 2024", "North 2025", "South 2025" }, Util.getAnnualSoilLoss(0, "").Select(r => r.fieldName + " " + r.cropYear).ToArray());
            AnnualSoilLoss row = Util.getAnnualSoilLoss(2, "Hill").Single();
            Assert.Equal("South", row.fieldName);
            Assert.Equal(3.25, row.soilLoss);
            Assert.Equal("Alfalfa", row.cropName);
            Assert.Equal(5, row.fieldT);
        }

        [Fact]
        public void The590ChecklistDocumentCarriesTheFarmsValuesInItsBookmarks()
        {
            Dictionary<string, string> values;
            // The out dictionary maps bookmark names to the farm's values for plan year 2025.
            GetData.Data.GetChecklistCompliance(farm, GetData.Data.getFields(farm.ID, true), 2025, out values);
            Assert.Equal("Report Farm", values["farmname"]);

            string file = Path.Combine(dir, "Checklist.docx");
            using (WordprocessingDocument template = WordprocessingDocument.Open(Path.Combine(docs, "590ChecklistEditable.docx"), false))
            using (WordprocessingDocument doc = WordprocessingDocument.Create(file, DocumentFormat.OpenXml.WordprocessingDocumentType.Document))
            {
                // Every template part is copied with its relationship ID, so the new file holds
                // the template's contents; the template itself is opened read-only and stays
                // unchanged.
                foreach (var part in template.Parts)
                    doc.AddPart(part.OpenXmlPart, part.RelationshipId);
                // The bookmark dictionary is read from the new document, then filled with the
                // values, and only then written out; createChecklistDoc relies on that order.
                CheckListConstruct checklist = new CheckListConstruct();
                checklist.InitializebBookMarksDictionary(doc);
                Util.loadValsintoBookmarks(ref checklist, values);
                Util.createChecklistDoc(doc, ref checklist);
                doc.Save();
            }
            using (WordprocessingDocument doc = WordprocessingDocument.Open(file, false))
            {
                // Reads the text of the run that directly follows the named bookmark start; the
                // cast throws if that sibling is not a Run.
                Func<string, string> at = name => ((Run)doc.MainDocumentPart.Document.Descendants<BookmarkStart>().Single(b => b.Name == name).NextSibling()).InnerText;
                Assert.Equal("Report Farm", at("farmname"));
                Assert.Equal("2025", at("planyear"));
                // 80 is North's 30 acres plus South's 50.
                Assert.Equal("80", at("cropacres"));
            }
        }

        [Fact]
        public void TheLiquidWasteWorkbookTakesThePlansVolumesAndTheirTotal()
        {
            // The two volumes, 100000 + 20000, must show up as the total of 120000.
            var plan = new FarmPlans { farmID = farm.ID, CropYear = 2025, LiqWasteManure = 100000, LiqWasteWastewater = 20000 };
            Assert.True(UpdateData.Data.AddToList(plan, true));
            string file = Path.Combine(dir, "Storage.xlsx");
            // The template is copied first, so the report writes into the copy and leaves the
            // shipped file alone.
            File.Copy(Path.Combine(docs, "DNR Liquid Waste Storage.xlsx"), file);

            new LiquidWasteStorage().createLiquidWasteReport(file, plan, 2025);

            using (FileStream fs = new FileStream(file, FileMode.Open, FileAccess.Read))
            {
                var sheet = new XSSFWorkbook(fs).GetSheetAt(0);
                // NPOI rows and cells count from zero: row 4, cell 1 is cell B5, and row 13, cell
                // 1 is B14.
                Assert.Equal(100000, sheet.GetRow(4).GetCell(1).NumericCellValue);
                Assert.Equal(120000, sheet.GetRow(13).GetCell(1).NumericCellValue);
            }
        }
    }
}

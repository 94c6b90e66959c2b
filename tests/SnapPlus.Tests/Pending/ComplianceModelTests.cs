using System;
using System.Collections.Generic;
using System.IO;
using SnapPlus.DejaDAL;
using SnapPlus.Models;
using Xunit;

namespace SnapPlus.Tests
{
    /// <summary>
    /// The compliance model run through its manager on a farm database the test makes: one corn
    /// field whose crop need is hand-entered (special N), so the allowable N is the stored
    /// nutrient-balance need and the excess is the manure N credit above it.
    /// </summary>
    [Collection("FarmDatabase")]
    public class ComplianceModelTests : IDisposable
    {
        private const int Year = 2024;
        private readonly string dir = Path.Combine(Path.GetTempPath(), "snapplus-compliance-" + Guid.NewGuid().ToString("N"));

        public ComplianceModelTests()
        {
            Directory.CreateDirectory(dir);
        }

        public void Dispose()
        {
            GetData.Data.CloseData();
            try { Directory.Delete(dir, true); } catch { }
        }

        /// <summary>
        /// Makes the farm, a corn field with a soil test, one spring manure application and the
        /// stored nutrient-balance result (manure N credit and total N need) the model reads.
        /// </summary>
        private ModelResultsCompliance runCompliance(double manureCreditN, double totalNeedsN)
        {
            string file = Path.Combine(dir, "Compliance Farm.snapDb");
            Assert.True(UpdateData.Data.CreateFarm(file));
            Assert.True(GetData.Data.InitializeData(file) >= 0);

            dbVersion version = UpdateData.Data.AdddbVersion_NewDatabase(file);
            var farm = new Farms { ID = Guid.NewGuid(), Name = "Compliance Farm" };
            Assert.True(UpdateData.Data.AddToList(farm, true));
            UpdateData.Data.UpdateSnapMapFarm(version.Version);
            var field = new Fields { ID = Guid.NewGuid(), Name = "East 80", farmID = farm.ID, StateAbbr = "WI", County = "Dane", Acres = 80,
                                     Slope = 3, SlopeLength = 150, SoilSymbol = "PnB", SoilSeries = "PLANO", SoilSymbolAg = "PnB", SoilSeriesAg = "PLANO" };
            Assert.True(UpdateData.Data.AddToList(field, Year, true));

            var soilTest = new SoilTests { ID = Guid.NewGuid(), farmID = farm.ID, fieldID = field.ID, TestDate = "10/15/2023",
                                           AvgpH = 6.5, AvgOM = 3, AvgP = 30, AvgK = 120, PlowDepth = 7 };
            Assert.True(UpdateData.Data.AddToList(soilTest, true));

            CropYears cy = GetData.Data.getCropYear(farm.ID, field.ID, Year);
            cy.CropName = "Corn grain";
            cy.YieldGoal = "151-170";
            cy.Tillage = "Fall chisel, disked";
            cy.soilTestID = soilTest.ID;
            cy.soilTestDate = soilTest.TestDate;
            cy.SpecialN = 10;
            cy.SpecialNeedsNote = "Other (explain): sweet corn contract";

            var source = new NutrientSources { ID = Guid.NewGuid(), farmID = farm.ID, nutrientName = "Dairy liquid", nutrientType = "Dairy", CropYear = Year,
                                               IsActive = true, IsSolid = false, N = 25, NIncorp = 25, P2O5 = 3, K2O = 20, DM = 4 };
            Assert.True(UpdateData.Data.AddToList(source, true));
            var app = new NutrientApps { ID = Guid.NewGuid(), farmID = farm.ID, fieldID = field.ID, sourceID = source.ID, sourceName = source.nutrientName,
                                         CropYear = Year, Season = "Spring", SeasonCode = 2, RateUnits = "gal/acre", Rate = 10000, AppliedRate = 10000,
                                         AppliedAcres = 80, PercentOfField = 100, IsActive = true };
            Assert.True(UpdateData.Data.AddToList(app, true));

            ModelResultsNM nm = GetData.Data.getModelResultsNM(farm.ID, field.ID, Year);
            nm.PlanManureCreditN = manureCreditN;
            nm.TotalNeedsN = totalNeedsN;
            nm.InvalidModel = false;
            UpdateData.Data.SaveToDatabase();

            // As the program runs it: the manager updates the field's crop years, then saves the
            // results as the compliance rows the reports read.
            var manager = new ComplianceModelManager();
            manager.ForceUpdate = ModelUpdateType.Force;
            Assert.True(manager.ModelInit(farm, field));
            Assert.True(manager.UpdateAll(farm, new List<Fields> { field }));
            var run = manager.Results[field.ID][Year];
            Assert.Equal(RunStatusType.Success, run.RunStatus);
            Assert.True(manager.SaveModelResults(new List<List<SnapPlusModelResult<ComplianceInputParams, ComplianceResultParams>>> { new List<SnapPlusModelResult<ComplianceInputParams, ComplianceResultParams>> { run } }));

            ModelResultsCompliance saved = GetData.Data.getModelResultsCompliance(farm.ID, field.ID, Year);
            Assert.False(saved.InvalidModel);
            return saved;
        }

        [Fact]
        public void ManureNAboveTheCropNeedIsReportedAsAnOverapplicationOfManure()
        {
            ModelResultsCompliance result = runCompliance(220, 140);

            Assert.Equal(80, result.ExcessN);
            Assert.Equal(3, result.ExcessLevelN);
            Assert.Contains("Overapplication of manure N of 80 lbs N/acre.", result.AppProblems);
            Assert.Contains("hand-entered adjustment to the N recommendations with the following explanation: Other (explain): sweet corn contract", result.AppProblems);
            Assert.True(((NutrientAppType)result.HasRestrictionAppProblems & NutrientAppType.ManureApp) != 0);
        }

        [Fact]
        public void ManureNWithinTheCropNeedComplies()
        {
            ModelResultsCompliance result = runCompliance(120, 140);

            Assert.Equal(0, result.ExcessN);
            Assert.Equal(0, result.ExcessLevelN);
            Assert.DoesNotContain("Overapplication", result.AppProblems);
        }
    }
}

/*
 * Runs the lime, nutrient balance, P index, P trade and precision recommendation models end to end
 * against a farm file made in a fresh temporary folder. The constructor adds one Dane County field
 * with a 2024 corn crop year, and each test adds only what it needs: a soil test, manure or stored
 * erosion rows. It then runs a model manager with forced updates and checks the reported figures.
 * The crop year fetched from getCropYear is edited in place with no save call, so later reads in
 * the same test are expected to see those edits. Since xUnit builds a new instance per test, each
 * test gets its own folder, which Dispose removes.
 */
using System;
using System.Collections.Generic;
using System.IO;
using SnapPlus.DejaDAL;
using SnapPlus.Models;
using Xunit;

namespace SnapPlus.Tests
{
    /// <summary>
    /// The agronomic models (lime, nutrient balance, P index, P trade, precision recommendations) run through their
    /// managers on a farm database made here, with the shipped lookup data.
    /// DataAccess is one instance for the process, so these share the farm database collection.
    /// </summary>
    [Collection("FarmDatabase")]
    public class AgronomicModelTests : IDisposable
    {
        private const int Year = 2024;
        /// <summary>
        /// The "N" format gives 32 hex digits without dashes, so each instance has its own folder
        /// and farm file.
        /// </summary>
        private readonly string dir = Path.Combine(Path.GetTempPath(), "snapplus-models-" + Guid.NewGuid().ToString("N"));
        private Farms farm;
        private Fields field;

        public AgronomicModelTests()
        {
            Directory.CreateDirectory(dir);
            // Loads the shipped lookup database before the field is added, so later lookup reads
            // have data, such as the subsoil group checked in the P trade input test.
            GetLookup.Data.InitializeLookup(Utility.Paths.SnapPlusLookupDBFile);
            string file = Path.Combine(dir, "Models.snapDb");
            farm = TestFarm.Create(file, new Farms { ID = Guid.NewGuid(), Name = "Model Farm" });
            field = new Fields
            {
                ID = Guid.NewGuid(), Name = "North 40", farmID = farm.ID, StateAbbr = "WI", County = "Dane", Acres = 40,
                Slope = 3, SlopeLength = 150, SlopeToWater = "2.1 - 6", SlopeLengthToWater = "301 - 1000", SoilSymbol = "PnB", SoilSeries = "PLANO", SoilSymbolAg = "PnB", SoilSeriesAg = "PLANO"
            };
            // Adding the field for the year is expected to create that year's crop year, which the
            // next line fetches and fills in.
            Assert.True(UpdateData.Data.AddToList(field, Year, true));
            CropYears cropYear = GetData.Data.getCropYear(farm.ID, field.ID, Year);
            // These three values are overwritten by PIndexOfAnAlfalfaYearIsComputed, which
            // switches the same year to alfalfa with no tillage.
            cropYear.CropName = "Corn grain";
            cropYear.YieldGoal = "151-170";
            cropYear.Tillage = "Fall chisel, disked";
        }

        public void Dispose()
        {
            GetData.Data.CloseData();
            // A failed delete, for example a file still held open, is swallowed so cleanup never
            // fails a test.
            try { Directory.Delete(dir, true); } catch { }
        }

        /// <summary>
        /// A fall soil test before the crop year with one sample, tied to the crop year.
        /// </summary>
        private SoilTestSamples AddSoilTest(double pH, double bpH)
        {
            // The date falls in the fall before the 2024 crop year, and the test averages equal
            // the single sample's values, so averaged and per-sample readings agree.
            SoilTests test = new SoilTests { ID = Guid.NewGuid(), farmID = farm.ID, fieldID = field.ID, TestDate = "10/15/2023",
                AvgpH = pH, AvgOM = 3, AvgP = 30, AvgK = 120, PlowDepth = 7 };
            Assert.True(UpdateData.Data.AddToList(test, true));
            SoilTestSamples sample = new SoilTestSamples { ID = Guid.NewGuid(), farmID = farm.ID, fieldID = field.ID, testID = test.ID,
                Name = "1", pH = pH, BpH = bpH, OM = 3, P = 30, K = 120 };
            Assert.True(UpdateData.Data.AddToList(sample, true));
            CropYears cropYear = GetData.Data.getCropYear(farm.ID, field.ID, Year);
            // Setting both the ID and date on the crop year ties the test to it; the lime and P
            // index tests that skip this helper expect an error or an input failure.
            cropYear.soilTestID = test.ID;
            cropYear.soilTestDate = test.TestDate;
            return sample;
        }

        [Fact]
        public void LimeRecommendationFallsToNothingWhenTheSoilPhRisesToTheTarget()
        {
            // Acid sample: pH 5.4, buffer pH 6.2, below the target the next asserts expect to be
            // above 5.6.
            SoilTestSamples sample = AddSoilTest(5.4, 6.2);
            LimeRecModelManager manager = new LimeRecModelManager { ForceUpdate = ModelUpdateType.Force };
            Assert.True(manager.ModelInit(farm, field));

            Assert.True(manager.Update(Year));
            LimeRecResultParams acid = manager.Model.Result.Params;
            Assert.True(acid.TargetpH > 5.6);
            Assert.True(acid.RecNI65 >= 1);
            Assert.Equal("NOT MET", acid.Status);

            SoilTests test = GetData.Data.getSoilTestByID(farm.ID, field.ID, sample.testID);
            // Both the test average and the sample pH are raised to the target, and the same
            // manager reruns; the lime need should drop to 0 and the status to "0".
            test.AvgpH = sample.pH = acid.TargetpH;
            Assert.True(manager.Update(Year));
            LimeRecResultParams limed = manager.Model.Result.Params;
            Assert.Equal(0d, limed.RecNI65);
            Assert.Equal("0", limed.Status);
        }

        [Fact]
        public void LimeRecommendationWithoutASoilTestReportsMissingInputs()
        {
            LimeRecModelManager manager = new LimeRecModelManager { ForceUpdate = ModelUpdateType.Force };
            Assert.True(manager.ModelInit(farm, field));

            // The return value is not checked; only the ERROR line in the log and the zero lime
            // amount are.
            manager.Update(Year);

            LimeRecResultParams result = manager.Model.Result.Params;
            Assert.Contains(result.StatusLog, line => line.StartsWith("ERROR"));
            Assert.Equal(0d, result.RecNI65);
        }

        [Fact]
        public void NutrientBalanceCreditsTheManureAppliedInThePlanYear()
        {
            AddSoilTest(6.5, 6.8);
            NutrientSources manure = new NutrientSources { ID = Guid.NewGuid(), farmID = farm.ID, nutrientName = "Dairy liquid",
                nutrientType = "Dairy", CropYear = Year, IsActive = true, IsSolid = false, N = 25, NIncorp = 25, P2O5 = 3, K2O = 20, DM = 4 };
            Assert.True(UpdateData.Data.AddToList(manure, true));
            NutBalModelManager manager = new NutBalModelManager { ForceUpdate = ModelUpdateType.Force };
            Assert.True(manager.ModelInit(farm, field));
            manager.Update(Year);
            // Credits before any application, so the later difference isolates the manure.
            double creditsWithout = manager.Model.Result.Params.TotalCreditsP2O5;

            NutrientApps app = new NutrientApps { ID = Guid.NewGuid(), farmID = farm.ID, fieldID = field.ID, sourceID = manure.ID,
                sourceName = manure.nutrientName, CropYear = Year, Season = "Spring", SeasonCode = 2, RateUnits = "gal/acre", Rate = 10000,
                AppliedRate = 10000, AppliedAcres = 40, PercentOfField = 100, IsActive = true };
            Assert.True(UpdateData.Data.AddToList(app, true));
            Assert.True(manager.Update(Year));

            NutBalResultParams result = manager.Model.Result.Params;
            Assert.Equal(30, result.PlanManureCreditP2O5, 1);   // 3 lb per 1000 gal at 10000 gal/acre
            Assert.Equal(creditsWithout + 30, result.TotalCreditsP2O5, 1);
            // Balance is total credits minus crop removal, within one decimal place.
            Assert.Equal(result.TotalCreditsP2O5 - result.CropRemovalP2O5, result.BalP2O5, 1);
        }

        [Fact]
        public void ManureListKeepsASolidApplicationInCubicYardsWhoseSourceHasNoBiosolidRecord()
        {
            // The nutrientID is a new Guid matching no stored record, so this checks that the
            // cubic-yard application is still listed and credited.
            NutrientSources manure = new NutrientSources { ID = Guid.NewGuid(), nutrientID = Guid.NewGuid(), farmID = farm.ID, nutrientName = "Dairy solid",
                nutrientType = "Dairy, solid", CropYear = Year, IsActive = true, IsSolid = true, N = 5, NIncorp = 5, P2O5 = 4, K2O = 8, DM = 25 };
            Assert.True(UpdateData.Data.AddToList(manure, true));
            Assert.True(UpdateData.Data.AddToList(new NutrientApps { ID = Guid.NewGuid(), farmID = farm.ID, fieldID = field.ID, sourceID = manure.ID,
                sourceName = manure.nutrientName, CropYear = Year, Season = "Spring", SeasonCode = 2, RateUnits = "cu yd/ac", Rate = 10,
                AppliedRate = 10, AppliedAcres = 40, PercentOfField = 100, IsActive = true }, true));

            // getManures is called on a bare model rather than through a manager, and exactly one
            // application is expected.
            AbstractSnapPlusModel.ManureAppParamsRec app = Assert.Single(new NutBalModel().getManures(farm.ID, field.ID, Year));
            Assert.Equal(40, app.CreditsP2O5, 1);   // 4 lb per unit at 10 units/acre
        }

        [Fact]
        public void NutrientBalanceFailsForAYearWithNoCropYear()
        {
            AddSoilTest(6.5, 6.8);
            NutBalModelManager manager = new NutBalModelManager { ForceUpdate = ModelUpdateType.Force };
            Assert.True(manager.ModelInit(farm, field));

            // Only 2024 has a crop year, so 2027 should make Update return false with a negative
            // run status.
            Assert.False(manager.Update(Year + 3));
            Assert.True(manager.Model.Result.RunStatus < 0);
        }

        /// <summary>
        /// The erosion results the P index reads, on the rows the crop year made for them, as the
        /// erosion runs (normal and trade) store them.
        /// </summary>
        private void StoreErosionResults()
        {
            ModelResultsR2 r2 = GetData.Data.getModelResultsR2(farm.ID, field.ID, Year);
            ModelResultsR2PTrade trade = GetData.Data.getModelResultsR2PTrade(farm.ID, field.ID, Year);
            // A non-empty ID shows the crop year created these result rows, so the values below
            // land on existing rows.
            Assert.NotEqual(Guid.Empty, r2.ID);
            Assert.NotEqual(Guid.Empty, trade.ID);
            r2.SoilSymbol = trade.SoilSymbol = "PnB";
            r2.SoilLoss = trade.SoilLoss = 2;
            r2.SedDeliveryTotal = trade.SedDeliveryTotal = 1.5;
            r2.SedDeliveryClay = trade.SedDeliveryClay = 0.3;
            r2.SedDeliverySilt = trade.SedDeliverySilt = 0.6;
            // The class values add up to the total: 0.3 + 0.6 + 3 × 0.2 = 1.5.
            r2.SedDeliverySand = trade.SedDeliverySand = r2.SedDeliverySmallAgg = trade.SedDeliverySmallAgg = r2.SedDeliveryLargeAgg = trade.SedDeliveryLargeAgg = 0.2;
            r2.FrostFreeCN = trade.FrostFreeCN = 78;
            r2.FallCN = trade.FallCN = 80;
            r2.SpringCN = trade.SpringCN = 79;
            r2.SummerCN = trade.SummerCN = 75;
        }

        [Fact]
        public void PIndexIsTheParticulatePlusTheSolublePhosphorusFromTheStoredErosionResults()
        {
            AddSoilTest(6.5, 6.8);
            StoreErosionResults();
            PIModelManager manager = new PIModelManager { ForceUpdate = ModelUpdateType.Force };

            // UpdateAll runs every listed field; results are keyed by field ID, then year.
            Assert.True(manager.UpdateAll(farm, new List<Fields> { field }));

            SnapPlusModelResult<PIInputParams, PIResultParams> run = manager.Results[field.ID][Year];
            Assert.Equal(RunStatusType.Success, run.RunStatus);
            // the field's slope and distance to water as Add Field stores them (SnapPlus.Utility Lists labels)
            Assert.True(run.Params.ParticulatePI > 0);
            Assert.True(run.Params.SolublePI > 0);
            // Total P index must equal particulate plus soluble to six decimal places.
            Assert.Equal(run.Params.ParticulatePI + run.Params.SolublePI, run.Params.TotalPI, 6);
        }

        [Fact]
        public void PIndexWithoutASoilTestIsAnInputFailure()
        {
            StoreErosionResults();
            PIModelManager manager = new PIModelManager { ForceUpdate = ModelUpdateType.Force };
            Assert.True(manager.ModelInit(farm, field));

            // No soil test is added here, so the P index run is expected to end as an input
            // failure.
            manager.Update(Year);

            Assert.Equal(RunStatusType.InputFailure, manager.Model.Result.RunStatus);
        }

        [Fact]
        public void PTradePhosphorusIsTheFieldsPIndexTimesItsAcres()
        {
            AddSoilTest(6.5, 6.8);
            StoreErosionResults();
            PTradeModelManager manager = new PTradeModelManager(Year) { ForceUpdate = ModelUpdateType.Force };

            Assert.True(manager.UpdateAll(farm, new List<Fields> { field }));

            PTradeResultParams trade = manager.Results[field.ID][Year].Params;
            Assert.True(trade.TotalPI > 0);
            // P trade phosphorus is the P index times the 40 acres, e.g. a P index of 2 gives 80.
            Assert.Equal(trade.TotalPI * 40, trade.PTP, 6);
        }

        [Fact]
        public void PTradeInputsOfACropYearCarryTheSoilGroupOfTheField()
        {
            AddSoilTest(6.5, 6.8);
            StoreErosionResults();
            PTradeModelManager manager = new PTradeModelManager(Year) { ForceUpdate = ModelUpdateType.Force };
            Assert.True(manager.ModelInit(farm, field, Year));
            // The model's crop year is set explicitly before getModelInput reads the inputs.
            manager.Model.CropYear = Year;

            PTradeInputParams inputs = manager.getModelInput().Params;

            // The expected group comes from the same lookup with the field's state, county, series
            // and symbol and the A2809 version year.
            Assert.Equal(GetLookup.Data.getSoilsData_SubsoilGroup("WI", "Dane", "PLANO", "PnB", GetLookup.Data.A2809_VersionYear), inputs.SoilGroup);
            Assert.NotNull(inputs.ResultsBrayP1);
        }

        [Fact]
        public void PrecisionRecommendationsAreWrittenBackOntoEachSoilSample()
        {
            SoilTestSamples sample = AddSoilTest(5.4, 6.2);
            // As the program runs them: the lime model stores the target pH on the soil test first.
            LimeRecModelManager lime = new LimeRecModelManager { ForceUpdate = ModelUpdateType.Force };
            Assert.True(lime.ModelInit(farm, field));
            Assert.True(lime.Update(Year));
            // The save takes a list of lists; here it holds one inner list with this single
            // result.
            Assert.True(lime.SaveModelResults(new List<List<SnapPlusModelResult<LimeRecInputParams, LimeRecResultParams>>> {
                new List<SnapPlusModelResult<LimeRecInputParams, LimeRecResultParams>> { lime.Model.Result } }));
            Assert.Equal(lime.Model.Result.Params.TargetpH, GetData.Data.getSoilTestByID(farm.ID, field.ID, sample.testID).TargetpH);

            PrecisionRecsModelManager manager = new PrecisionRecsModelManager { PlanYear = Year, ForceUpdate = ModelUpdateType.Force };
            Assert.True(manager.ModelInit(farm, field));

            manager.Update(farm, field, Year);

            // One sample gives exactly one row, named as the sample.
            PrecisionRecsSoilTestResult row = Assert.Single(manager.Model.Result.Params.SoilTestResults);
            Assert.Equal("1", row.SoilTestName);
            // The recommendation is also written onto the sample object itself; the row holds NI65
            // rounded to one decimal and the same N.
            Assert.True(sample.RecNI65 > 0);
            Assert.Equal(Math.Round(sample.RecNI65, 1), row.NI65);
            Assert.Equal(sample.RecN, row.NPK.N);
        }

        [Fact]
        public void PIndexOfAnAlfalfaYearIsComputed()
        {
            AddSoilTest(6.5, 6.8);
            StoreErosionResults();
            CropYears cropYear = GetData.Data.getCropYear(farm.ID, field.ID, Year);
            cropYear.CropName = "Alfalfa";
            cropYear.YieldGoal = "3.6-4.5";
            cropYear.Tillage = "None";
            PIModelManager manager = new PIModelManager { ForceUpdate = ModelUpdateType.Force };

            Assert.True(manager.UpdateAll(farm, new List<Fields> { field }));

            SnapPlusModelResult<PIInputParams, PIResultParams> run = manager.Results[field.ID][Year];
            Assert.Equal(RunStatusType.Success, run.RunStatus);
            Assert.True(run.Params.TotalPI > 0);
        }

        [Fact]
        public void NutrientBalanceWithoutAFieldIsAnInputFailure()
        {
            AddSoilTest(6.5, 6.8);
            NutBalModelManager manager = new NutBalModelManager { ForceUpdate = ModelUpdateType.Force };
            Assert.True(manager.ModelInit(farm, field));
            manager.Update(Year);
            NutBalModel model = manager.Model;
            // Clearing the field after a successful init and update and then calling Update on the
            // model directly should give an input failure with "No field" in the log.
            model.Field = null;

            Assert.False(model.Update());
            Assert.Equal(RunStatusType.InputFailure, model.Result.RunStatus);
            Assert.Contains("No field", model.Result.RunLog);
        }
    }
}

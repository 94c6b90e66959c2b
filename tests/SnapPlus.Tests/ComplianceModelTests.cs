/*
 * Builds a one-field farm database in a temporary folder for each test, stores a manure N credit
 * in the nutrient-balance row, runs the compliance manager, and reads back the saved compliance
 * row to check excess N, problem masks, guidance and stale flags. makeFarm must run first, because
 * it sets the manager, farm and field fields that runAndSave, restrictions() and every assertion
 * rely on. Tests may add restrictions, field problems or fertilizer rows between makeFarm and the
 * run, and they save before running. The tests share the static GetData, UpdateData and DataAccess
 * instances, so they run one at a time in the FarmDatabase collection, and Dispose closes the data
 * before deleting the folder. One test calls the model's spring-fertilizer totals directly instead
 * of going through the manager.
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
    /// The compliance model run through its manager on a farm database the test makes: one corn
    /// grain field (yield goal 151-170 bu, which removes 107 lb N/acre in the shipped lookup data)
    /// with a spring manure application whose N credit comes from the stored nutrient-balance
    /// result. Manure N beyond the crop's N removal (plus the 9 lb cushion) is an overapplication.
    /// </summary>
    [Collection("FarmDatabase")]
    public class ComplianceModelTests : IDisposable
    {
        /// <summary>
        /// The crop year that every row in these tests is written under and read back for.
        /// </summary>
        private const int Year = 2024;
        /// <summary>
        /// xUnit builds a new instance for each test, so each test gets its own folder and farm
        /// files never collide.
        /// </summary>
        private readonly string dir = Path.Combine(Path.GetTempPath(), "snapplus-compliance-" + Guid.NewGuid().ToString("N"));

        public ComplianceModelTests()
        {
            Directory.CreateDirectory(dir);
        }

        public void Dispose()
        {
            // Closes the open farm database first so its file can be deleted. Deletion errors are
            // swallowed so that a locked file does not fail the test.
            GetData.Data.CloseData();
            try { Directory.Delete(dir, true); } catch { }
        }

        /// <summary>
        /// Set by makeFarm and read by runAndSave and the assertions. These stay null until
        /// makeFarm runs.
        /// </summary>
        private ComplianceModelManager manager;
        private Farms farm;
        private Fields field;

        /// <summary>
        /// Makes the farm, a corn field with a soil test, one spring manure application and the
        /// stored nutrient-balance result (manure N credit) the model reads.
        /// </summary>
        private void makeFarm(double manureCreditN, bool soilTestOnCropYear = true)
        {
            // The manager loads the lookup data, as the program does at start, before the field's
            // crop year is added.
            manager = new ComplianceModelManager();
            string file = Path.Combine(dir, "Compliance Farm.snapDb");
            farm = TestFarm.Create(file, new Farms { ID = Guid.NewGuid(), Name = "Compliance Farm" });
            field = new Fields { ID = Guid.NewGuid(), Name = "East 80", farmID = farm.ID, StateAbbr = "WI", County = "Dane", Acres = 80,
                                 Slope = 3, SlopeLength = 150, SoilSymbol = "PnB", SoilSeries = "PLANO", SoilSymbolAg = "PnB", SoilSeriesAg = "PLANO" };
            // Adding the field with the year also gives it the crop year that getCropYear fetches
            // below.
            Assert.True(UpdateData.Data.AddToList(field, Year, true));

            var soilTest = new SoilTests { ID = Guid.NewGuid(), farmID = farm.ID, fieldID = field.ID, TestDate = "10/15/2023",
                                           AvgpH = 6.5, AvgOM = 3, AvgP = 30, AvgK = 120, PlowDepth = 7 };
            Assert.True(UpdateData.Data.AddToList(soilTest, true));

            // The crop year is edited on the object the data layer returns, and the SaveToDatabase
            // call at the end writes the edits out.
            CropYears cy = GetData.Data.getCropYear(farm.ID, field.ID, Year);
            cy.CropName = "Corn grain";
            cy.YieldGoal = "151-170";
            cy.Tillage = "Fall chisel, disked";
            // With soilTestOnCropYear false the crop year has no soil test link, which is the case
            // the last test expects to end in InputFailure.
            if (soilTestOnCropYear)
            {
                cy.soilTestID = soilTest.ID;
                cy.soilTestDate = soilTest.TestDate;
            }

            var source = new NutrientSources { ID = Guid.NewGuid(), farmID = farm.ID, nutrientName = "Dairy liquid", nutrientType = "Dairy", CropYear = Year,
                                               IsActive = true, IsSolid = false, N = 25, NIncorp = 25, P2O5 = 3, K2O = 20, DM = 4 };
            Assert.True(UpdateData.Data.AddToList(source, true));
            // A spring application of 10,000 gal/acre over the whole 80 acres. The N credit the
            // compliance model uses comes from PlanManureCreditN below, not from this rate.
            var app = new NutrientApps { ID = Guid.NewGuid(), farmID = farm.ID, fieldID = field.ID, sourceID = source.ID, sourceName = source.nutrientName,
                                         CropYear = Year, Season = "Spring", SeasonCode = 2, RateUnits = "gal/acre", Rate = 10000, AppliedRate = 10000,
                                         AppliedAcres = 80, PercentOfField = 100, IsActive = true };
            Assert.True(UpdateData.Data.AddToList(app, true));

            // This is the nutrient-balance row the model reads the manure credit from.
            // InvalidModel is cleared so the row counts as a current result.
            ModelResultsNM nm = GetData.Data.getModelResultsNM(farm.ID, field.ID, Year);
            nm.PlanManureCreditN = manureCreditN;
            nm.InvalidModel = false;
            UpdateData.Data.SaveToDatabase();
        }

        /// <summary>
        /// As the program runs it: the manager updates the field's crop years, then saves the
        /// results as the compliance rows the reports read.
        /// </summary>
        private SnapPlusModelResult<ComplianceInputParams, ComplianceResultParams> runAndSave()
        {
            manager.ForceUpdate = ModelUpdateType.Force;
            // ModelInit must succeed before UpdateAll runs. Results is then keyed first by field
            // ID and then by crop year.
            Assert.True(manager.ModelInit(farm, field));
            manager.UpdateAll(farm, new List<Fields> { field });
            var run = manager.Results[field.ID][Year];
            // SaveModelResults takes a list of per-field lists of runs; here that is one field
            // with one year. The saved rows are what the tests read back through
            // getModelResultsCompliance.
            Assert.True(manager.SaveModelResults(new List<List<SnapPlusModelResult<ComplianceInputParams, ComplianceResultParams>>> { new List<SnapPlusModelResult<ComplianceInputParams, ComplianceResultParams>> { run } }));
            return run;
        }

        [Fact]
        public void ManureNAboveTheCropNeedIsReportedAsAnOverapplicationOfManure()
        {
            // A 220 lb credit against the 107 lb removal gives the 113 lb excess asserted below
            // (220 − 107 = 113).
            makeFarm(220);
            Assert.Equal(RunStatusType.Success, runAndSave().RunStatus);

            ModelResultsCompliance result = GetData.Data.getModelResultsCompliance(farm.ID, field.ID, Year);
            Assert.False(result.InvalidModel);
            Assert.Equal(113, result.ExcessN);
            Assert.Equal(3, result.ExcessLevelN);
            Assert.Contains("Overapplication of manure N of 113 lbs N/acre.", result.AppProblems);
            // HasRestrictionAppProblems is stored as an integer and read here as a NutrientAppType
            // bit set; only the manure bit is checked.
            Assert.True(((NutrientAppType)result.HasRestrictionAppProblems & NutrientAppType.ManureApp) != 0);
        }

        [Fact]
        public void ManureNWithinTheCropNeedComplies()
        {
            // A 100 lb credit stays below the 107 lb removal, so no excess and no overapplication
            // message appear.
            makeFarm(100);
            Assert.Equal(RunStatusType.Success, runAndSave().RunStatus);

            ModelResultsCompliance result = GetData.Data.getModelResultsCompliance(farm.ID, field.ID, Year);
            Assert.False(result.InvalidModel);
            Assert.Equal(0, result.ExcessN);
            Assert.Equal(0, result.ExcessLevelN);
            Assert.DoesNotContain("Overapplication", result.AppProblems);
        }

        [Fact]
        public void AComplianceRowWhoseSoilLossIsStaleIsMarkedStaleWhenTheStaleFlagsAreRebuilt()
        {
            makeFarm(100);
            Assert.Equal(RunStatusType.Success, runAndSave().RunStatus);
            ModelResultsCompliance result = GetData.Data.getModelResultsCompliance(farm.ID, field.ID, Year);
            Assert.False(result.InvalidModel);
            // Marks only the soil loss of the saved row as stale, in memory. UpdateInvalidModels
            // must carry that into InvalidModel.
            result.InvalidSoilLoss = true;

            new ModelUtil().UpdateInvalidModels(new List<Fields> { field });

            Assert.True(GetData.Data.getModelResultsCompliance(farm.ID, field.ID, Year).InvalidModel);
        }

        /// <summary>The field's restrictions row, added when the field has none yet.</summary>
        private FieldRestrictions restrictions()
        {
            FieldRestrictions r = GetData.Data.getFieldRestrictions(farm.ID, field.ID);
            // A field with no restrictions row comes back as a row with an empty ID. In that case
            // a new row is added, and a later SaveToDatabase writes it.
            if (r.ID.Equals(Guid.Empty))
            {
                r = new FieldRestrictions { ID = Guid.NewGuid(), farmID = farm.ID, fieldID = field.ID };
                Assert.True(UpdateData.Data.AddToList(r, true));
            }
            return r;
        }

        [Fact]
        public void ManureOnAFieldNearAMunicipalWellGetsTheMunicipalWellGuidance()
        {
            makeFarm(100);
            // Changes every source in the shared list, which at this point holds only the manure
            // source that makeFarm made.
            DataAccess.Data.NutrientSourcesList.ForEach(s => s.nutrientID = Guid.NewGuid());   // the manure source as the sources list holds it
            restrictions().RestrictionMask590 = 1;      // field within 1,000 ft of a municipal well
            // Writes the restriction and the source changes before the manager runs.
            UpdateData.Data.SaveToDatabase();
            Assert.Equal(RunStatusType.Success, runAndSave().RunStatus);

            ModelResultsCompliance result = GetData.Data.getModelResultsCompliance(farm.ID, field.ID, Year);
            Assert.Contains("prohibited within 1,000 ft of a Municipal well", result.GuidanceMessage);
        }

        [Fact]
        public void AWinterFertilizerApplicationIsNotHeldAgainstTheGullyRule()
        {
            makeFarm(100);
            restrictions();
            // The gully problem starts in the tested year, so it is in force for the run.
            Assert.True(UpdateData.Data.AddToList(new FieldProblems { ID = Guid.NewGuid(), farmID = farm.ID, fieldID = field.ID, StartYear = Year, ProblemCode = 2 }, true));  // gully
            // Urea carries N only, so no phosphorus or potassium rule can be involved.
            var urea = new FertilizerSources { ID = Guid.NewGuid(), farmID = farm.ID, fertilizerName = "Urea", CropYear = Year, IsSolid = true, N = 46, LiquidDensity = 1 };
            Assert.True(UpdateData.Data.AddToList(urea, true));
            Assert.True(UpdateData.Data.AddToList(new FertilizerApps { ID = Guid.NewGuid(), farmID = farm.ID, fieldID = field.ID, sourceID = urea.ID, sourceName = "Urea",
                                                                       CropYear = Year, SeasonCode = 1, Season = "Winter", Rate = 100, AppliedRate = 100, RateUnits = "lb/a", AppliedAcres = 80, PercentOfField = 100 }, true));
            UpdateData.Data.SaveToDatabase();
            Assert.Equal(RunStatusType.Success, runAndSave().RunStatus);

            ModelResultsCompliance result = GetData.Data.getModelResultsCompliance(farm.ID, field.ID, Year);
            // Only the gully bit of the mask is checked; the winter urea application must leave it
            // clear.
            Assert.Equal(0, result.Problems590Mask & SnapPlus.Utility.Const.COMPLIANCE_MASK_GULLY_EROSION);
        }

        [Fact]
        public void ASpringPotashApplicationOnAGullyFieldIsFlaggedAsAFertilizerK2OProblem()
        {
            makeFarm(100);
            restrictions();
            Assert.True(UpdateData.Data.AddToList(new FieldProblems { ID = Guid.NewGuid(), farmID = farm.ID, fieldID = field.ID, StartYear = Year, ProblemCode = 2 }, true));  // gully
            // Potash carries K2O only, so any fertilizer flag here can only come from K2O.
            var potash = new FertilizerSources { ID = Guid.NewGuid(), farmID = farm.ID, fertilizerName = "Potash", CropYear = Year, IsSolid = true, K2O = 60, LiquidDensity = 1 };
            Assert.True(UpdateData.Data.AddToList(potash, true));
            Assert.True(UpdateData.Data.AddToList(new FertilizerApps { ID = Guid.NewGuid(), farmID = farm.ID, fieldID = field.ID, sourceID = potash.ID, sourceName = "Potash",
                                                                       CropYear = Year, SeasonCode = 2, Season = "Spring", Rate = 100, AppliedRate = 100, RateUnits = "lb/a", AppliedAcres = 80, PercentOfField = 100 }, true));
            UpdateData.Data.SaveToDatabase();
            Assert.Equal(RunStatusType.Success, runAndSave().RunStatus);

            var problems = (NutrientAppType)GetData.Data.getModelResultsCompliance(farm.ID, field.ID, Year).HasRestrictionAppProblems;
            // The fertilizer K2O bit is set while the manure P2O5 bit stays clear, so the flag
            // belongs to the potash and not to makeFarm's spring manure.
            Assert.Equal(NutrientAppType.FertK2OApp, problems & NutrientAppType.FertK2OApp);
            Assert.Equal(NutrientAppType.None, problems & NutrientAppType.ManureP2O5App);
        }

        [Fact]
        public void ALiquidFertilizerWithSulfurIsCreditedItsSulfurAtTheLiquidDensity()
        {
            makeFarm(100);
            // A liquid source: its rate is in gal/a, and LiquidDensity is the pounds per gallon
            // used to turn that rate into pounds of product.
            var source = new FertilizerSources { ID = Guid.NewGuid(), farmID = farm.ID, fertilizerName = "28-0-0-5", CropYear = Year, IsSolid = false, N = 28, S = 5, LiquidDensity = 10 };
            Assert.True(UpdateData.Data.AddToList(source, true));
            var app = new FertilizerApps { ID = Guid.NewGuid(), farmID = farm.ID, fieldID = field.ID, sourceID = source.ID, sourceName = source.fertilizerName, IsSolid = false,
                                           CropYear = Year, SeasonCode = 2, Season = "Spring", appTime = "Pre Planting", Rate = 20, AppliedRate = 20, RateUnits = "gal/a", AppliedAcres = 80, PercentOfField = 100 };
            Assert.True(UpdateData.Data.AddToList(app, true));

            // Only totalN and totalS are checked; the timing split and the other out values are
            // ignored.
            double fromNI, fromSR, prePlant, atPlant, postPlant, totalS;
            // The model is called directly with just this source and application, so the manager
            // and the stored results play no part. 20 gal/acre × 10 lb/gal = 200 lb of product per
            // acre.
            double totalN = new ComplianceModel().getTotalNfromSpringFertilizerApps(new List<FertilizerSources> { source }, new List<FertilizerApps> { app },
                                                                                     out fromNI, out fromSR, out prePlant, out atPlant, out postPlant, out totalS);

            Assert.Equal(56, totalN);   // 28% of 10 lb/gal at 20 gal/acre
            Assert.Equal(10, totalS);   //  5% of 10 lb/gal at 20 gal/acre
        }

        [Fact]
        public void WinterSolidManureOnACafoFieldUnderALocalProhibitionIsAProblem()
        {
            makeFarm(100);
            // Only the in-memory farm object is changed; the run sees it because the same object
            // is passed to the manager.
            farm.IsCafo = true;
            restrictions().LocalProhibition = true;
            // A solid source applied in winter at 10 ton/acre on a CAFO farm whose field has a
            // local prohibition: the case the test name describes.
            var solid = new NutrientSources { ID = Guid.NewGuid(), nutrientID = Guid.NewGuid(), farmID = farm.ID, nutrientName = "Dairy bedded pack", nutrientType = "Dairy", CropYear = Year,
                                              IsActive = true, IsSolid = true, N = 10, NIncorp = 10, P2O5 = 5, K2O = 10, DM = 10 };
            Assert.True(UpdateData.Data.AddToList(solid, true));
            Assert.True(UpdateData.Data.AddToList(new NutrientApps { ID = Guid.NewGuid(), farmID = farm.ID, fieldID = field.ID, sourceID = solid.ID, sourceName = solid.nutrientName,
                                                                     CropYear = Year, Season = "Winter", SeasonCode = 1, IsSolid = true, RateUnits = "ton/acre", Rate = 10, AppliedRate = 10,
                                                                     AppliedAcres = 80, PercentOfField = 100, IsActive = true }, true));
            UpdateData.Data.SaveToDatabase();
            Assert.Equal(RunStatusType.Success, runAndSave().RunStatus);

            Assert.True(GetData.Data.getModelResultsCompliance(farm.ID, field.ID, Year).LocalWinterProhibition);
        }

        [Fact]
        public void ACropYearWithoutASoilTestIsReportedAsMissingDataAndNotSaved()
        {
            makeFarm(220, soilTestOnCropYear: false);
            // Without a soil test on the crop year, the run ends with InputFailure instead of
            // Success.
            Assert.Equal(RunStatusType.InputFailure, runAndSave().RunStatus);

            // The log message begins with the field name followed by the reason.
            Assert.Contains(manager.Model.LogMessage, m => m.StartsWith("East 80: Bad or missing soil test interp"));
            // The failed run saves nothing, so the row read back is marked invalid.
            Assert.True(GetData.Data.getModelResultsCompliance(farm.ID, field.ID, Year).InvalidModel);
        }
    }
}

/*
 * Runs the erosion model for fields of a farm file built here and checks the results in memory and
 * after a save and reopen. Each test creates the farm with makeField, or builds its own in the
 * wheat case. It calls ModelInit for the farm and field, then Update or UpdateAll. Results are
 * read from manager.Model and manager.Results, which is keyed by field ID and then crop year. The
 * soil and crop managements come from the lookup lists, so the tests depend on that data holding
 * matching rows. The file field records which database was made, so a test can close and reopen
 * it.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using SnapPlus.DejaDAL;
using SnapPlus.LookupDAL;
using SnapPlus.Models;
using Xunit;

namespace SnapPlus.Tests
{
    /// <summary>
    /// The erosion model through ErosionModelManager for a field of a farm database made here, with
    /// a soil, its slope and two crop managements taken from the shipped lookup data. The RUSLE2
    /// engine is the stand-in in stubs/R2Interface.cs.
    /// </summary>
    [Collection("FarmDatabase")]
    public class ErosionModelTests : IDisposable
    {
        /// <summary>
        /// Each test instance gets its own directory, which also holds the path passed to the
        /// manager.
        /// </summary>
        private readonly string dir = Path.Combine(Path.GetTempPath(), "snapplus-erosion-" + Guid.NewGuid().ToString("N"));
        /// <summary>
        /// Set when a farm is created, so a test can reopen the same database after saving.
        /// </summary>
        private string file;

        public ErosionModelTests()
        {
            Directory.CreateDirectory(dir);
        }

        public void Dispose()
        {
            // Closes the farm data before deleting, so no database file in the directory is still
            // open; delete failures are ignored.
            GetData.Data.CloseData();
            try { Directory.Delete(dir, true); } catch { }
        }

        /// <summary>A farm with one field on a lookup soil and slope, crop years 2024 and 2025.</summary>
        private Fields makeField(out Farms farm)
        {
            // The first soil with an erodibility above zero, a model string, a slope, a slope
            // length and a county. The county is needed to find the zone.
            SoilsData_R2Soils soil = LookupDataAccess.Data.SoilsData_R2SoilsList.First(s => s.K > 0 && !string.IsNullOrWhiteSpace(s.R2String) && s.Slope > 0 && s.SlopeLength > 0 && !string.IsNullOrWhiteSpace(s.County));
            int zone = GetLookup.Data.getR2Zone("WI", soil.County);
            // Managements for the soil's zone that have a model string and a named tillage other
            // than "Any". Grouping by crop name keeps one per crop, so the two taken are different
            // crops.
            List<CropData_R2Management> mgts = LookupDataAccess.Data.CropData_R2ManagementList
                .FindAll(m => m.Zone == zone && !string.IsNullOrWhiteSpace(m.R2String) && !m.Tillage.Equals("Any", StringComparison.OrdinalIgnoreCase))
                .GroupBy(m => m.CropName).Select(g => g.First()).Take(2).ToList();
            Assert.Equal(2, mgts.Count);

            file = Path.Combine(dir, "Erosion Farm.snapDb");
            farm = TestFarm.Create(file, new Farms { Name = "Hillside Farm" });
            var field = new Fields { Name = "Back 20", farmID = farm.ID, StateAbbr = "WI", County = soil.County, SoilSymbol = soil.MapSymbol, SoilSeries = soil.SeriesName, Slope = soil.Slope, SlopeLength = soil.SlopeLength, IsActive = true };
            // The year argument gives the field its first crop year, 2024, which is filled in
            // below.
            Assert.True(UpdateData.Data.AddToList(field, 2024, true));

            FieldPlans plan = GetData.Data.getFieldPlans(farm.ID, field.ID);
            // Set on the live plan object and written by the SaveToDatabase at the end.
            plan.RotationLength = 2;
            CropYears first = GetData.Data.getCropYears(farm.ID, field.ID).Single(c => c.CropYear == 2024);
            first.CropName = mgts[0].CropName;
            // The management stores a tillage code, and the crop year takes the matching name from
            // the lookup.
            first.Tillage = GetLookup.Data.getCropData_TillageName(mgts[0].Tillage);
            first.YieldGoal = "150-170";
            var second = new CropYears { farmID = farm.ID, fieldID = field.ID, CropYear = 2025, CropName = mgts[1].CropName, Tillage = GetLookup.Data.getCropData_TillageName(mgts[1].Tillage), YieldGoal = "4-5" };
            Assert.True(UpdateData.Data.AddToList(second, true));
            UpdateData.Data.SaveToDatabase();
            return field;
        }

        [Fact]
        public void TheErosionModelRunForAFieldSavesTheSoilLossOfEachCropYear()
        {
            using (var manager = new ErosionModelManager(dir, Path.Combine(dir, "moses.gdb")))
            {
                Fields field = makeField(out Farms farm);
                // ModelInit comes first, because Update runs on the model it sets up for this farm
                // and field.
                Assert.True(manager.ModelInit(farm, field));

                Assert.True(manager.Update(field));
                R2ResultParams result = manager.Model.Result.Params;
                Assert.Equal((int)RunStatusType.Success, result.RunStatus);
                Assert.True(result.AveSoilLoss > 0);
                // The results are indexed first by field ID and then by crop year, with one entry
                // for each year of the rotation.
                Assert.Equal(new[] { 2024, 2025 }, manager.Results[field.ID].Keys.OrderBy(y => y));
                Assert.True(manager.SaveModelResults(new List<R2ResultParams> { result }));

                // Reopens so the check reads the saved rows, not the lists in memory.
                GetData.Data.CloseData();
                Assert.True(GetData.Data.InitializeData(file) > 0);
                List<ModelResultsR2> saved = GetData.Data.getModelResultsR2(farm.ID, field.ID).OrderBy(r => r.cropYear).ToList();
                Assert.Equal(new[] { 2024, 2025 }, saved.Select(r => r.cropYear));
                foreach (ModelResultsR2 row in saved)
                {
                    // Each saved soil loss matches the in-memory result for its year to 6 decimal
                    // places.
                    Assert.Equal(manager.Results[field.ID][row.cropYear].SoilLoss, row.SoilLoss, 6);
                    Assert.True(row.SoilLoss > 0);
                    Assert.True(row.SpringCN > 0 && row.SpringCN <= 100);
                }
            }
        }

        [Fact]
        public void UpdatingAllFieldsKeepsEachFieldsOwnStoredResults()
        {
            using (var manager = new ErosionModelManager(dir, Path.Combine(dir, "moses.gdb")))
            {
                Fields field = makeField(out Farms farm);
                Assert.True(manager.ModelInit(farm, field));
                Assert.True(manager.Update(field));
                Assert.True(manager.SaveModelResults(new List<R2ResultParams> { manager.Model.Result.Params }));
                CropYears first = GetData.Data.getCropYear(farm.ID, field.ID, 2024);
                // A second field on the same soil, created with crop year 2023, takes the first
                // field's crop, tillage and yield goal.
                var other = new Fields { Name = "Front 10", farmID = farm.ID, StateAbbr = "WI", County = field.County, SoilSymbol = field.SoilSymbol, SoilSeries = field.SoilSeries, Slope = field.Slope, SlopeLength = field.SlopeLength, IsActive = true };
                Assert.True(UpdateData.Data.AddToList(other, 2023, true));
                CropYears only = GetData.Data.getCropYear(farm.ID, other.ID, 2023);
                only.CropName = first.CropName;
                only.Tillage = first.Tillage;
                only.YieldGoal = first.YieldGoal;
                UpdateData.Data.SaveToDatabase();

                // Runs the model for every field of the farm.
                Assert.True(manager.UpdateAll(farm));

                // The second field's results hold only its own year 2023, not the first field's
                // 2025, so results are kept per field.
                Assert.Contains(2023, manager.Results[other.ID].Keys);
                Assert.DoesNotContain(2025, manager.Results[other.ID].Keys);
            }
        }

        [Fact]
        public void AOneYearRotationKeepsTheCoverDatesOfItsOwnYear()
        {
            using (var manager = new ErosionModelManager(dir, Path.Combine(dir, "moses.gdb")))
            {
                Fields field = makeField(out Farms farm);
                // Changes the rotation length from 2 to 1 on the live plan before ModelInit, so
                // the model reads the one-year rotation.
                GetData.Data.getFieldPlans(farm.ID, field.ID).RotationLength = 1;
                Assert.True(manager.ModelInit(farm, field));

                Assert.True(manager.Update(field));
                List<R2AnnualInputParams> years = manager.Model.Input.Params.AnnualInputs;
                // the single year and the copy the model runs after it, each with the dates of its own rotation year
                Assert.Equal(2, years.Count);
                // The first cover dates end in different suffixes, so the copied year does not
                // reuse the first year's dates.
                Assert.EndsWith("/1", years[0].CoverDate[0]);
                Assert.EndsWith("/2", years[1].CoverDate[0]);
            }
        }

        [Fact]
        public void WithoutAnEngineConnectionTheRunFailsAndTheStoredResultsAreMarkedInvalid()
        {
            // Built with no arguments, so it has no engine connection.
            using (var manager = new ErosionModelManager())
            {
                Fields field = makeField(out Farms farm);
                Assert.True(manager.ModelInit(farm, field));

                Assert.True(manager.Update(field));
                R2ResultParams result = manager.Model.Result.Params;
                Assert.Equal((int)RunStatusType.Failure, result.RunStatus);
                // The failed run reports -9999 as its average soil loss, and the same value is
                // stored as each year's soil loss below.
                Assert.Equal(-9999, result.AveSoilLoss);
                Assert.Contains("No R2 connection", result.RunLog);

                // Saving a failed run still succeeds, but every stored row is flagged as an
                // invalid model.
                Assert.True(manager.SaveModelResults(new List<R2ResultParams> { result }));
                Assert.All(GetData.Data.getModelResultsR2(farm.ID, field.ID), r => { Assert.True(r.InvalidModel); Assert.Equal(-9999, r.SoilLoss); });
            }
        }

        [Fact]
        public void ALiquidManureApplicationAfterTheWheatHarvestKeepsItsDateAndSpreader()
        {
            using (var manager = new ErosionModelManager(dir, Path.Combine(dir, "moses.gdb")))
            {
                // Requires a soil whose county falls in zone 4, as well as the usual soil checks.
                SoilsData_R2Soils soil = LookupDataAccess.Data.SoilsData_R2SoilsList.First(s => s.K > 0 && !string.IsNullOrWhiteSpace(s.R2String) && s.Slope > 0 && s.SlopeLength > 0 && !string.IsNullOrWhiteSpace(s.County) && GetLookup.Data.getR2Zone("WI", s.County) == 4);
                file = Path.Combine(dir, "Wheat Farm.snapDb");
                Farms farm = TestFarm.Create(file, new Farms { Name = "Wheat Farm", IsCafo = true });
                var field = new Fields { Name = "Stubble", farmID = farm.ID, StateAbbr = "WI", County = soil.County, SoilSymbol = soil.MapSymbol, SoilSeries = soil.SeriesName, Slope = soil.Slope, SlopeLength = soil.SlopeLength, Acres = 40, IsActive = true };
                Assert.True(UpdateData.Data.AddToList(field, 2024, true));
                CropYears wheat = GetData.Data.getCropYear(farm.ID, field.ID, 2024);
                wheat.CropName = "Winter wheat";
                wheat.Tillage = "Fall chisel, disked";
                wheat.YieldGoal = "61-80";
                // Marks the crop year as having liquid manure applied before tillage.
                wheat.SpreadingPracticesMask = (int)Utility.Constants.eSpreadingPracticesMask.Liquid_manure_Applied_Pre_Tillage;
                var manure = new NutrientSources { farmID = farm.ID, nutrientID = Guid.NewGuid(), nutrientName = "Dairy liquid", nutrientType = "Dairy, liquid", CropYear = 2024, IsActive = true, IsSolid = false, N = 25, NIncorp = 25, P2O5 = 3, K2O = 20, DM = 4 };
                Assert.True(UpdateData.Data.AddToList(manure, true));
                // spread after the wheat harvest, left on the surface
                Assert.True(UpdateData.Data.AddToList(new NutrientApps { farmID = farm.ID, fieldID = field.ID, sourceID = manure.ID, sourceName = manure.nutrientName, CropYear = 2024, Season = "Summer", SeasonCode = 3, IsSolid = false,
                    RateUnits = "gal/acre", Rate = 5000, AppliedRate = 5000, AppliedAcres = 40, PercentOfField = 100, IsActive = true }, true));
                UpdateData.Data.SaveToDatabase();
                Assert.True(manager.ModelInit(farm, field));

                Assert.True(manager.Update(field));
                List<string> ops = manager.Model.Input.Params.R2Operations;
                // The application shows up as a slurry-spreader operation dated in the summer
                // after the harvest.
                Assert.Contains(ops, op => op.StartsWith("7/27/") && op.Contains("Manure spreader, slurry"));
                // No operation line starts with the separator, which means none was written with
                // an empty date.
                Assert.DoesNotContain(ops, op => op.StartsWith(":"));
            }
        }
    }
}

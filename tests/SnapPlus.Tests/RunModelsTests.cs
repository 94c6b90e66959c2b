/*
 * Builds a small farm database for each test and checks that the models run on it and save their
 * results. Runs are driven in four ways: the process dialog's worker body, ModelUtil, the main
 * window's menus and tabs, and RunErosionModel.exe launched as a child process on a serialized
 * input. makeFarm must run first in every test, because it sets the farm and file fields that the
 * other helpers and the model calls read. xUnit makes a new instance for each test, so each test
 * gets its own temp folder, and Dispose closes the data and removes that folder. The FarmDatabase
 * collection keeps these tests from running alongside others that share the static GetData,
 * UpdateData and Paths state.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Runtime.Serialization.Formatters.Binary;
using SnapPlus.DejaDAL;
using SnapPlus.LookupDAL;
using SnapPlus.Models;
using SnapPlus.Utility;
using Xunit;

namespace SnapPlus.Tests
{
    /// <summary>
    /// Running the models (SnapPlus.Models ProcessModels / RunModels) on a farm database made here, and the
    /// erosion model program RunErosionModel.exe (RunErosionModel, built into bin/ beside the main program)
    /// on an input file made from a field of that farm. The RUSLE2 engine is the stand-in in
    /// stubs/R2Interface.cs; its data folder and database are only checked for being there.
    /// </summary>
    [Collection("FarmDatabase")]
    public class RunModelsTests : IDisposable
    {
        /// <summary>
        /// A new GUID-named folder under the temp path for each test instance, so neither the farm
        /// database nor the erosion files are ever shared between tests.
        /// </summary>
        private readonly string dir = Path.Combine(Path.GetTempPath(), "snapplus-runmodels-" + Guid.NewGuid().ToString("N"));
        /// <summary>
        /// Climbs four levels from the test assembly's base directory to reach
        /// bin/RunErosionModel.exe; if the test output folder sits at another depth, the process
        /// tests cannot start the program.
        /// </summary>
        private readonly string exe = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "..", "..", "..", "..", "bin", "RunErosionModel.exe"));
        /// <summary>
        /// The farm database path, set by makeFarm inside dir; the tests that close and reopen the
        /// database use it.
        /// </summary>
        private string file;
        /// <summary>
        /// Set by makeFarm; writeInput, the dialog and the distributed runs all need it, so
        /// makeFarm must run before them.
        /// </summary>
        private Farms farm;

        /// <summary>
        /// Loads the lookup database once, before any instance is made, because makeFarm's
        /// LookupDataAccess and GetLookup queries read from it.
        /// </summary>
        static RunModelsTests()
        {
            GetLookup.Data.InitializeLookup(Paths.SnapPlusLookupDBFile);
        }

        public RunModelsTests()
        {
            // The data at its default paths (the main window's saved settings may have moved them).
            Paths.Reset();
            // The folder must exist before makeFarm creates the database file in it.
            Directory.CreateDirectory(dir);
        }

        public void Dispose()
        {
            // Closes the farm database before the delete, so the open file does not keep the
            // folder from being removed.
            GetData.Data.CloseData();
            // Any failure to delete is swallowed, so a file still locked leaves a stray temp
            // folder rather than failing the test.
            try { Directory.Delete(dir, true); } catch { }
        }

        /// <summary>
        /// A farm with fields on a lookup soil and slope, crop years 2024 and 2025 (two lookup
        /// crop managements) and a soil test before the rotation.
        /// </summary>
        private List<Fields> makeFarm(int fieldCount)
        {
            // Takes the first lookup soil that has everything an erosion run reads: a K factor, an
            // R2 string, a slope, a slope length and a county; First throws if no soil qualifies.
            SoilsData_R2Soils soil = LookupDataAccess.Data.SoilsData_R2SoilsList.First(s => s.K > 0 && !string.IsNullOrWhiteSpace(s.R2String) && s.Slope > 0 && s.SlopeLength > 0 && !string.IsNullOrWhiteSpace(s.County));
            // The zone comes from Wisconsin and the soil's county, and the crop managements below
            // must belong to this same zone.
            int zone = GetLookup.Data.getR2Zone("WI", soil.County);
            // Takes managements of the zone that have an R2 string and a tillage other than "Any",
            // keeps one per crop name and takes two, so the two crop years grow different crops.
            List<CropData_R2Management> mgts = LookupDataAccess.Data.CropData_R2ManagementList
                .FindAll(m => m.Zone == zone && !string.IsNullOrWhiteSpace(m.R2String) && !m.Tillage.Equals("Any", StringComparison.OrdinalIgnoreCase))
                .GroupBy(m => m.CropName).Select(g => g.First()).Take(2).ToList();
            // Fails early if the lookup holds fewer than two such crops, since the second year
            // uses mgts[1].
            Assert.Equal(2, mgts.Count);

            // Placed inside dir, so Dispose deletes it with the folder.
            file = Path.Combine(dir, "Run Models Farm.snapDb");
            farm = TestFarm.Create(file, new Farms { Name = "Run Models Farm" });
            List<Fields> fields = new List<Fields>();
            for (int i = 1; i <= fieldCount; i++)
            {
                // The acreage is 20 + i, so the fields differ: field 1 has 21 acres and field 2
                // has 22.
                var field = new Fields { Name = "Field " + i, farmID = farm.ID, StateAbbr = "WI", County = soil.County, Acres = 20 + i, SoilSymbol = soil.MapSymbol,
                    SoilSeries = soil.SeriesName, SoilSymbolAg = soil.MapSymbol, SoilSeriesAg = soil.SeriesName, Slope = soil.Slope, SlopeLength = soil.SlopeLength, SlopeToWater = "2.1 - 6", SlopeLengthToWater = "301 - 1000", IsActive = true };
                // Adds the field for 2024; the 2024 crop-year row read back below comes from this
                // call, since the loop only adds the 2025 row itself.
                Assert.True(UpdateData.Data.AddToList(field, 2024, true));
                // A rotation of two years covers 2024 and 2025.
                GetData.Data.getFieldPlans(farm.ID, field.ID).RotationLength = 2;

                // Dated in the fall before the rotation begins, so it can serve both crop years.
                var test = new SoilTests { ID = Guid.NewGuid(), farmID = farm.ID, fieldID = field.ID, TestDate = "2023-10-15", AvgpH = 6.0, AvgOM = 3, AvgP = 30, AvgK = 120, PlowDepth = 7 };
                Assert.True(UpdateData.Data.AddToList(test, true));
                // A single sample whose values match the test's averages; the soil tests tab test
                // edits this one sample.
                Assert.True(UpdateData.Data.AddToList(new SoilTestSamples { ID = Guid.NewGuid(), farmID = farm.ID, fieldID = field.ID, testID = test.ID, Name = "1", pH = 6.0, BpH = 6.6, OM = 3, P = 30, K = 120 }, true));

                // Single throws unless exactly one 2024 row exists for the field.
                CropYears first = GetData.Data.getCropYears(farm.ID, field.ID).Single(c => c.CropYear == 2024);
                first.CropName = mgts[0].CropName;
                // The lookup holds a tillage code, which getCropData_TillageName turns into the
                // name stored on the crop year.
                first.Tillage = GetLookup.Data.getCropData_TillageName(mgts[0].Tillage);
                first.YieldGoal = yieldGoal(2024, first.CropName);
                // Both years point to the same soil test by ID and date.
                first.soilTestID = test.ID;
                first.soilTestDate = test.TestDate;
                var second = new CropYears { farmID = farm.ID, fieldID = field.ID, CropYear = 2025, CropName = mgts[1].CropName,
                    Tillage = GetLookup.Data.getCropData_TillageName(mgts[1].Tillage), YieldGoal = yieldGoal(2025, mgts[1].CropName), soilTestID = test.ID, soilTestDate = test.TestDate };
                Assert.True(UpdateData.Data.AddToList(second, true));
                fields.Add(field);
            }
            // Saves before returning, so tests that close and reopen the database find every row
            // in the file.
            UpdateData.Data.SaveToDatabase();
            return fields;
        }

        /// <summary>A middle yield goal of the crop's lookup list.</summary>
        private static string yieldGoal(int year, string cropName)
        {
            // The second-crop list is not used.
            List<string> goals = GetLookup.Data.fillYieldGoalList(year, cropName, out List<string> secondCrop);
            // Takes the middle goal: five goals give index 2, and four goals also give index 2. An
            // empty list throws.
            return goals[goals.Count / 2];
        }

        /// <summary>Writes the erosion input of a field as the main program hands it to the program.</summary>
        private string writeInput(Fields field)
        {
            // The name holds "R2input", which the tests replace with "R2results" to name the
            // output file.
            string inFile = Path.Combine(dir, field.Name + "-R2input.bin");
            // The manager is disposed as soon as the input is written; the stream is closed before
            // the program reads the file.
            using (var manager = new ErosionModelManager(farm))
            using (Stream writer = File.OpenWrite(inFile))
                new BinaryFormatter().Serialize(writer, manager.getR2Inputs(field));
            return inFile;
        }

        private int runProgram(string arguments)
        {
            // Without the shell, the exit code can be read; no window is opened while the tests
            // run.
            var start = new ProcessStartInfo(exe, arguments) { UseShellExecute = false, CreateNoWindow = true };
            using (Process proc = Process.Start(start))
            {
                // Allows the program up to 120 seconds to finish.
                Assert.True(proc.WaitForExit(120000));
                return proc.ExitCode;
            }
        }

        /// <summary>
        /// Returns the lookup and erosion paths as program arguments, each quoted because paths may
        /// hold spaces, with a leading space so they can be appended directly after the file
        /// arguments.
        /// </summary>
        private string r2Paths()
        {
            // An empty file is enough; it only needs to exist at the path passed as R2dbPath.
            File.WriteAllText(Path.Combine(dir, "moses.gdb"), "");
            return " --lookupDBPath=\"" + Paths.SnapPlusLookupDBFile + "\" --R2dirPath=\"" + dir + "\" --R2dbPath=\"" + Path.Combine(dir, "moses.gdb") + "\"";
        }

        [Fact]
        public void RunningAllModelsAsTheProcessDialogDoesSavesTheResultsOfEachModel()
        {
            Fields field = makeFarm(1).Single();
            // Points the in-process run at the same folder and empty database that the program
            // tests use.
            Paths.R2DataDir = dir;
            Paths.R2DataBase = Path.Combine(dir, "moses.gdb");

            // As ModelUtil.RunAllModels opens the dialog; its worker body runs here on the test thread.
            using (ProcessModels dialog = new ProcessModels(SnapPlusModelType.All, farm, new List<Fields> { field }, 0, 0, 2024, true, ModelUpdateType.Force, false))
            {
                // Calls the worker body directly with the dialog's own parameters, so every model
                // finishes before the next line without a background thread.
                dialog.RunModel_DoWork(dialog, new DoWorkEventArgs(dialog.WorkerParams));
                // First throws if the run produced no erosion result for the field.
                ModelsResult result = dialog.Results.First(r => r.FieldID == field.ID && r.ErosionResult != null);
                Assert.Equal((int)RunStatusType.Success, result.ErosionResult.RunStatus);
                Assert.True(result.ErosionResult.AveSoilLoss > 0);
            }

            // Closing and reopening the file shows the results were saved to disk and not only
            // held in memory.
            GetData.Data.CloseData();
            Assert.True(GetData.Data.InitializeData(file) > 0);
            int[] years = { 2024, 2025 };
            // Both crop years must have a nonzero soil loss.
            Assert.Equal(years, GetData.Data.getModelResultsR2(farm.ID, field.ID).Where(r => r.SoilLoss > 0).Select(r => r.cropYear).OrderBy(y => y));
            Assert.Equal(years, GetData.Data.getModelResultsLR(farm.ID, field.ID, 2024, 2025).Select(r => r.cropYear).OrderBy(y => y));
            // Only results that are not marked invalid count here and in the next two checks, so a
            // stale row for either year fails the test.
            Assert.Equal(years, GetData.Data.getModelResultsNM(farm.ID, field.ID, 2024, 2025).Where(r => !r.InvalidModel).Select(r => r.cropYear).OrderBy(y => y));
            Assert.Equal(years, GetData.Data.getModelResultsPI(farm.ID, field.ID, 2024, 2025).Where(r => !r.InvalidModel).Select(r => r.cropYear).OrderBy(y => y));
            Assert.Equal(years, GetData.Data.getModelResultsCompliance(farm.ID, field.ID, 2024, 2025).Where(r => !r.InvalidModel).Select(r => r.cropYear).OrderBy(y => y));
            FieldPlans plan = GetData.Data.getFieldPlans(farm.ID, field.ID);
            // The rotation's soil loss must reach the field plan, and the plan must not be left
            // marked invalid.
            Assert.True(plan.ConsSoilLoss > 0);
            Assert.Equal(0, plan.InvalidModel);
        }

        [Fact]
        public void StaleNutrientBalancesMarkTheComplianceOfTheirOwnCropYearsStale()
        {
            Fields field = makeFarm(1).Single();
            // both years' nutrient balances stale; the compliance of 2024 stale already, that of 2025 not
            GetData.Data.getModelResultsNM(farm.ID, field.ID, 2024, 2025).ForEach(r => r.InvalidModel = true);
            // Checks that both compliance rows exist before marking them, so the final check is
            // not met by an empty list.
            Assert.Equal(2, GetData.Data.getModelResultsCompliance(farm.ID, field.ID, 2024, 2025).Count);
            // Marks 2024 stale and leaves 2025 valid.
            GetData.Data.getModelResultsCompliance(farm.ID, field.ID, 2024, 2025).ForEach(r => r.InvalidModel = r.cropYear == 2024);

            // Should spread the stale nutrient balances of both years to their compliance rows.
            new ModelUtil().UpdateInvalidModels(new List<Fields> { field });

            List<ModelResultsCompliance> compliance = GetData.Data.getModelResultsCompliance(farm.ID, field.ID, 2024, 2025);
            Assert.Equal(new[] { 2024, 2025 }, compliance.Select(r => r.cropYear).OrderBy(y => y));
            // Every row must now be stale, including 2025, which was valid before the call.
            Assert.All(compliance, r => Assert.True(r.InvalidModel));
        }

        [Fact]
        public void AWorkerThatEndsWithAnErrorLeavesTheProcessDialogOpenWithTheErrorInItsLog()
        {
            Fields field = makeFarm(1).Single();
            using (ProcessModels dialog = new ProcessModels(SnapPlusModelType.All, farm, new List<Fields> { field }, 0, 0, 2024, false, ModelUpdateType.Force, false))
            {
                // the worker body threw (here loading the fields), as BackgroundWorker hands it on
                dialog.ProcessModels_RunWorkerCompleted(dialog.Worker, new RunWorkerCompletedEventArgs(null, new InvalidOperationException("The fields could not be loaded"), false));
                // After the error, the close reason the dialog records must not be
                // TaskManagerClosing, and the exception's message must appear in its log.
                Assert.NotEqual(System.Windows.Forms.CloseReason.TaskManagerClosing, dialog.closeReason);
                Assert.Contains("The fields could not be loaded", dialog.DumpLog);
            }
        }

        [Fact]
        public void RunAllModelsFromTheModelsMenuRecomputesTheNutrientBalanceOfTheField()
        {
            Fields field = makeFarm(1).Single();
            // Closes the test's own handle, so the main window opens the file itself.
            GetData.Data.CloseData();
            using (SnapPlusV2.MainForm main = MainFormTests.NewMainForm())
            {
                Assert.True(main.OpenDatabase(file));
                // the crop-year rows hold zeros until a model run computes them
                var menus = (System.Windows.Forms.MenuStrip)main.Controls.Find("menuStripMain", true).Single();
                menus.Items.Cast<System.Windows.Forms.ToolStripMenuItem>().SelectMany(m => m.DropDownItems.Cast<System.Windows.Forms.ToolStripItem>())
                    .Single(i => i.Name == "runAllModelsToolStripMenuItem").PerformClick();
                // A nonzero nitrogen recommendation for 2024 shows the balance was computed.
                Assert.True(GetData.Data.getModelResultsNM(farm.ID, field.ID, 2024, 2024).Single().RecN > 0);
                // Closes the database before the form is disposed.
                main.CloseDatabase();
            }
        }

        [Fact]
        public void RunAllModelsSavesTheComplianceOfEveryFieldTheCropsTabShowedBefore()
        {
            List<Fields> fields = makeFarm(2);
            // The source carries 25 lb N per 1000 gallons.
            var manure = new NutrientSources { ID = Guid.NewGuid(), farmID = farm.ID, nutrientName = "Dairy liquid", nutrientType = "Dairy, liquid", Units = "lb/1000 gal", CropYear = 2024,
                IsActive = true, IsSolid = false, N = 25, NIncorp = 25, P2O5 = 3, K2O = 20, DM = 4 };
            Assert.True(UpdateData.Data.AddToList(manure, true));
            // an overapplication on each field, so each field's compliance results change in the run
            fields.ForEach(f => Assert.True(UpdateData.Data.AddToList(new NutrientApps { ID = Guid.NewGuid(), farmID = farm.ID, fieldID = f.ID, sourceID = manure.ID,
                sourceName = manure.nutrientName, CropYear = 2024, Season = "Spring", SeasonCode = 2, RateUnits = "gals/acre", Rate = 10000, AppliedRate = 10000,
                AppliedAcres = f.Acres, PercentOfField = 100, IsActive = true }, true)));
            // Saves before closing, so the main window opens a file that holds the manure and its
            // applications.
            UpdateData.Data.SaveToDatabase();
            GetData.Data.CloseData();
            using (SnapPlusV2.MainForm main = MainFormTests.NewMainForm())
            {
                Assert.True(main.OpenDatabase(file));
                // Shown so the tab control raises its tab events.
                main.Show();
                var tabs = (System.Windows.Forms.TabControl)main.Controls.Find("tabControlMain", true).Single();
                tabs.SelectedTab = tabs.TabPages.Cast<System.Windows.Forms.TabPage>().Single(p => p.Text == "Crops");
                // each field shown on the crops tab in turn, as selecting its row does; the first field's panels are disposed
                var fieldsScreen = (SnapPlusV2.Tabs.UserControlField)main.Controls.Find("panelFieldsTop", true).Single().Parent;
                // Selects each field in list order, as clicking its row would.
                fields.ForEach(fieldsScreen.updateSelectedField);
                var menus = (System.Windows.Forms.MenuStrip)main.Controls.Find("menuStripMain", true).Single();
                menus.Items.Cast<System.Windows.Forms.ToolStripMenuItem>().SelectMany(m => m.DropDownItems.Cast<System.Windows.Forms.ToolStripItem>())
                    .Single(i => i.Name == "runAllModelsToolStripMenuItem").PerformClick();

                // Each field's 2024 compliance must record excess N level 3.
                Assert.All(fields, f => Assert.Equal(3, GetData.Data.getModelResultsCompliance(farm.ID, f.ID, 2024).ExcessLevelN));
                // No compliance row of either year may be left stale after the run.
                Assert.All(fields, f => Assert.DoesNotContain(GetData.Data.getModelResultsCompliance(farm.ID, f.ID, 2024, 2025), r => r.InvalidModel));
                main.CloseDatabase();
            }
        }

        [Fact]
        public void LeavingTheSoilTestsTabAfterAPEditRerunsTheP2O5RecommendationOfTheCropYear()
        {
            Fields field = makeFarm(1).Single();
            GetData.Data.CloseData();
            using (SnapPlusV2.MainForm main = MainFormTests.NewMainForm())
            {
                Assert.True(main.OpenDatabase(file));
                var menus = (System.Windows.Forms.MenuStrip)main.Controls.Find("menuStripMain", true).Single();
                menus.Items.Cast<System.Windows.Forms.ToolStripMenuItem>().SelectMany(m => m.DropDownItems.Cast<System.Windows.Forms.ToolStripItem>())
                    .Single(i => i.Name == "runAllModelsToolStripMenuItem").PerformClick();
                // The P2O5 recommendation before the edit, for comparison below.
                double before = GetData.Data.getModelResultsNM(farm.ID, field.ID, 2024, 2024).Single().RecP2O5;

                var tabs = (System.Windows.Forms.TabControl)main.Controls.Find("tabControlMain", true).Single();
                // shown, as the tab control raises its tab events only on a window that is up
                main.Show();
                tabs.SelectedTab = tabs.TabPages.Cast<System.Windows.Forms.TabPage>().Single(p => p.Text == "Soil Tests");
                // the sample's P cell edited to 5 ppm, as the samples grid's CellValidated passes it on
                SnapPlusV2.Tabs.SoilTestsTab.Data.loadingCompleteSoilTests = true;
                // P falls from 30 to 5 ppm; a lower soil test P is expected to raise the P2O5
                // recommendation.
                SnapPlusV2.Tabs.SoilTestsTab.Data.GridDataSourceSamples.Single().P = 5;
                // Recomputes the test's averages from the edited sample, then marks the test
                // changed.
                SnapPlusV2.Tabs.SoilTestsTab.Data.CalculateAverages();
                SnapPlusV2.Tabs.SoilTestsTab.Data.AddSoilTestChanged(GetData.Data.getSoilTests(farm.ID, field.ID).Single());
                // Leaving the soil tests tab is the step expected to rerun the model.
                tabs.SelectedTab = tabs.TabPages.Cast<System.Windows.Forms.TabPage>().Single(p => p.Text == "Crops");

                // The recommendation must rise above the value saved before the edit.
                Assert.True(GetData.Data.getModelResultsNM(farm.ID, field.ID, 2024, 2024).Single().RecP2O5 > before);
                main.CloseDatabase();
            }
        }

        [Fact]
        public void AfterAYieldGoalEditTheReportsModelRunGivesValidComplianceForTheField()
        {
            Fields field = makeFarm(1).Single();
            GetData.Data.CloseData();
            using (SnapPlusV2.MainForm main = MainFormTests.NewMainForm())
            {
                Assert.True(main.OpenDatabase(file));
                main.Show();
                var menus = (System.Windows.Forms.MenuStrip)main.Controls.Find("menuStripMain", true).Single();
                menus.Items.Cast<System.Windows.Forms.ToolStripMenuItem>().SelectMany(m => m.DropDownItems.Cast<System.Windows.Forms.ToolStripItem>())
                    .Single(i => i.Name == "runAllModelsToolStripMenuItem").PerformClick();
                var tabs = (System.Windows.Forms.TabControl)main.Controls.Find("tabControlMain", true).Single();
                tabs.SelectedTab = tabs.TabPages.Cast<System.Windows.Forms.TabPage>().Single(p => p.Text == "Crops");

                // the 2024 panel's next yield goal picked: its compliance runs at once on the stale soil loss and P index
                var yield = (System.Windows.Forms.ComboBox)main.Controls.Find("comboBoxYield", true).Single(c => ((SnapPlusV2.Components.CropRotationYear)c.Parent.Parent).CropYear == 2024);
                // Moves to the next goal. This needs an item after the middle one, so it fails on
                // a one-item list.
                yield.SelectedIndex++;
                // Setting SelectedIndex in code does not raise SelectionChangeCommitted, so the
                // protected raiser is called by reflection to act as the user's choice.
                typeof(System.Windows.Forms.ComboBox).GetMethod("OnSelectionChangeCommitted", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).Invoke(yield, new object[] { EventArgs.Empty });
                // Straight after the edit, both years' compliance must be marked with stale soil
                // loss and P index.
                Assert.All(GetData.Data.getModelResultsCompliance(farm.ID, field.ID, 2024, 2025), r => Assert.True(r.InvalidSoilLoss && r.InvalidPI));

                // the reports screen's own model run (NM2), not Run All Models
                using (var reports = new SnapPlus.Reports.SnapPlusReports())
                    reports.updateModels(SnapPlusModelType.All, "All", false);
                // The reports screen's run must refresh the plan's soil loss and P index.
                FieldPlans plan = GetData.Data.getFieldPlans(farm.ID, field.ID);
                Assert.True(plan.ConsSoilLoss > 0 && plan.AvgPI >= 0);
                // It must also clear both stale flags and leave no rotational problems on either
                // year.
                Assert.All(GetData.Data.getModelResultsCompliance(farm.ID, field.ID, 2024, 2025), r => Assert.True(!r.InvalidSoilLoss && !r.InvalidPI && r.RotationalProblems == ""));
                main.CloseDatabase();
            }
        }

        [Fact]
        public void TheErosionProgramWritesTheResultFileOfAFieldAndEndsWithZero()
        {
            Fields field = makeFarm(1).Single();
            string inFile = writeInput(field);
            // The output path sits beside the input and differs only in the marker word.
            string outFile = inFile.Replace("R2input", "R2results");

            // Runs the program with the real lookup database and expects exit code 0.
            Assert.Equal(0, runProgram("--inFile=\"" + inFile + "\" --outFile=\"" + outFile + "\"" + r2Paths()));

            // The result file holds a serialized R2ResultParams that carries its input, so the
            // field ID ties it back to the field.
            R2ResultParams result;
            using (Stream reader = File.OpenRead(outFile))
                result = (R2ResultParams)new BinaryFormatter().Deserialize(reader);
            Assert.Equal(field.ID, result.Input.FieldID);
            Assert.Equal((int)RunStatusType.Success, result.RunStatus);
            Assert.True(result.AveSoilLoss > 0);
        }

        [Fact]
        public void TheErosionProgramEndsWithMinus21WhenTheLookupDatabaseIsMissing()
        {
            Fields field = makeFarm(1).Single();
            string inFile = writeInput(field);
            string outFile = inFile.Replace("R2input", "R2results");
            // Swaps the lookup path in the arguments for a file that does not exist in dir.
            string arguments = r2Paths().Replace(Paths.SnapPlusLookupDBFile, Path.Combine(dir, "missing.sqlite"));

            // Main returns -21; an exit status is one byte on Unix (235), so it is read back as signed.
            Assert.Equal(-21, (sbyte)runProgram("--inFile=\"" + inFile + "\" --outFile=\"" + outFile + "\"" + arguments));
            // No result file may be written when the run fails.
            Assert.False(File.Exists(outFile));
        }

        [Fact]
        public void TheDistributedRunHandsEachProgramItsListOfRunsAndCollectsEveryResult()
        {
            // Five fields, so one launch has several runs to hand out.
            List<Fields> fields = makeFarm(5);
            List<R2InputParams> inputs;
            using (var manager = new ErosionModelManager(farm))
                inputs = fields.Select(f => manager.getR2Inputs(f)).ToList();
            // The erosion database must exist at the path given to the distributed run.
            File.WriteAllText(Path.Combine(dir, "moses.gdb"), "");

            var runs = new RunErosionModelDistributed(ErosionModelRunType.Normal, exe, Paths.SnapPlusLookupDBFile, dir, Path.Combine(dir, "moses.gdb"));
            // Queues every input before Launch starts the programs.
            inputs.ForEach(runs.Schedule);
            Assert.True(runs.Launch() > 0);
            var waited = Stopwatch.StartNew();
            // Polls every 100 ms for up to 120 seconds; on a timeout the loop just ends, and the
            // PercentDone check below fails.
            while (runs.RunErosionModelCount > 0 && waited.ElapsedMilliseconds < 120000)
                System.Threading.Thread.Sleep(100);
            Assert.Equal(100, runs.PercentDone);
            // Cleanup runs before the results are read.
            runs.Cleanup();

            // Compares the sorted field IDs, so a missing, extra or doubled result fails the test.
            Assert.Equal(fields.Select(f => f.ID).OrderBy(id => id), runs.Results.Select(r => r.Input.FieldID).OrderBy(id => id));
            Assert.All(runs.Results, r => Assert.True(r.RunStatus == (int)RunStatusType.Success && r.AveSoilLoss > 0));
        }

        [Fact]
        public void TheDistributedRunKeepsApartSameNamedFieldsOfTwoFarmsWhoseNamesShareTheirFirstTwentyCharacters()
        {
            List<Fields> fields = makeFarm(2);
            List<R2InputParams> inputs;
            using (var manager = new ErosionModelManager(farm))
                inputs = fields.Select(f => manager.getR2Inputs(f)).ToList();
            // a field "Home 40" on each of two farms whose names differ only after 20 characters
            inputs[0].FarmName = "Green Valley Dairy Farm North";
            // Both names begin "Green Valley Dairy F" in their first 20 characters and first
            // differ at the 25th, North against South.
            inputs[1].FarmName = "Green Valley Dairy Farm South";
            // With the field names equal too, only the farm name beyond 20 characters tells the
            // two inputs apart.
            inputs.ForEach(i => i.FieldName = "Home 40");
            File.WriteAllText(Path.Combine(dir, "moses.gdb"), "");

            var runs = new RunErosionModelDistributed(ErosionModelRunType.Normal, exe, Paths.SnapPlusLookupDBFile, dir, Path.Combine(dir, "moses.gdb"));
            inputs.ForEach(runs.Schedule);
            Assert.True(runs.Launch() > 0);
            var waited = Stopwatch.StartNew();
            while (runs.RunErosionModelCount > 0 && waited.ElapsedMilliseconds < 120000)
                System.Threading.Thread.Sleep(100);
            runs.Cleanup();

            // Both fields must come back, each exactly once.
            Assert.Equal(fields.Select(f => f.ID).OrderBy(id => id), runs.Results.Select(r => r.Input.FieldID).OrderBy(id => id));
        }
    }
}

/*
 * Integration tests that drive the farm database singletons (GetData, UpdateData, GetLookup,
 * DataAccess), the tab objects, the model runner and the WinForms dialogs and main form to check
 * how crop years, nutrient and lime applications, yield goals and legume credits behave. xUnit
 * builds a new instance for each test, so the constructor gives every test its own temporary
 * folder and loads the lookup database, and Dispose closes the open farm data and removes the
 * folder. Most tests follow one path: TestFarm.Create makes a farm file, UpdateData.Data.AddToList
 * queues rows, SaveToDatabase writes them, then a tab method, a model run, a dialog or the main
 * form is exercised and the results are read back through GetData. The "FarmDatabase" collection
 * keeps these tests from running in parallel with others in that collection, since they share the
 * static Data instances and the one open database.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using SnapPlusV2.Dialogs;
using SnapPlusV2.Tabs;
using Xunit;

namespace SnapPlus.Tests
{
    /// <summary>
    /// The crop years of a field through CropsTab, as the Manage Crop Years dialog hands its
    /// choice over: years copied past the end of the field's years keep their crop and their
    /// manure applications.
    /// </summary>
    [Collection("FarmDatabase")]
    public class CropYearsTests : IDisposable
    {
        /// <summary>
        /// Built once per test instance; the "N" format gives 32 hex digits with no hyphens, so
        /// every test's files land in a folder no other run uses.
        /// </summary>
        private readonly string dir = Path.Combine(Path.GetTempPath(), "snapplus-cropyears-" + Guid.NewGuid().ToString("N"));

        /// <summary>
        /// Runs before each test, because xUnit creates a new instance of the class for every
        /// [Fact].
        /// </summary>
        public CropYearsTests()
        {
            Directory.CreateDirectory(dir);
            // The lookup database is loaded before anything is created, so model runs, crop lists
            // and yield-goal ranges that read lookup tables find them.
            GetLookup.Data.InitializeLookup(Utility.Paths.SnapPlusLookupDBFile);
        }

        public void Dispose()
        {
            // The farm database the test left open is closed first, so its file is no longer held
            // when the folder that contains it is removed.
            GetData.Data.CloseData();
            // Any error from the delete is swallowed, so cleanup never turns a passing test into a
            // failure.
            try { Directory.Delete(dir, true); } catch { }
        }

        [Fact]
        public void CopiedCropYearsKeepTheirCropAndManureApplications()
        {
            string file = Path.Combine(dir, "Crops.snapDb");
            // The new farm is saved and FarmsTab is initialised and refreshed from it before
            // FieldsTab adds a field, so the tabs work on this farm.
            TestFarm.Create(file, new DejaDAL.Farms { Name = "Crop Farm" });
            UpdateData.Data.SaveToDatabase();
            FarmsTab.Data.Init();
            FarmsTab.Data.RefreshFarms();

            // Filled in as the field edit dialog's result; the plan's start year of 2024 is the
            // year later read back as the field's first crop year.
            var output = new TDialogFieldEditOutput { AddField = true };
            output.EditField = new DejaDAL.Fields { Name = "North", County = "Dane", SoilSymbol = "PnB", SoilSeries = "PLANO", Acres = 40, IsActive = true };
            output.EditPlan.StartYear = 2024;
            // The test accepts any non-negative return from AddField as success.
            Assert.True(FieldsTab.Data.AddField(0, output, false) >= 0);
            FieldsTab.Data.RefreshCurrentFields();
            // The field is taken from the refreshed grid source so it carries the farmID and ID
            // the tab gave it.
            DejaDAL.Fields field = FieldsTab.Data.GridDataSource.First(f => f.Name == "North");

            // The crop is set on the object getCropYear returns, with no AddToList call; the
            // SaveToDatabase below writes it.
            DejaDAL.CropYears year2024 = GetData.Data.getCropYear(field.farmID, field.ID, 2024);
            year2024.CropName = "Corn grain";
            // The source is added before the application because the application takes source.ID
            // and source.nutrientName from it.
            var source = new DejaDAL.NutrientSources { farmID = field.farmID, nutrientName = "Dairy slurry", nutrientType = "Dairy", CropYear = 2024 };
            Assert.True(UpdateData.Data.AddToList(source, true));
            // IsActual is left unset here; the copy is later checked to have it false.
            var app = new DejaDAL.NutrientApps { farmID = field.farmID, fieldID = field.ID, sourceID = source.ID, sourceName = source.nutrientName, CropYear = 2024, AppliedRate = 5000, AppliedAcres = 40, PercentOfField = 100, Season = "Spring", SeasonCode = 2 };
            Assert.True(UpdateData.Data.AddToList(app, true));
            UpdateData.Data.SaveToDatabase();

            int firstYear, lastYear;
            GetData.Data.getMinMaxCropYears(field.farmID, field.ID, out firstYear, out lastYear);
            // The target is the year just past the field's last crop year: with only 2024 present,
            // lastYear is 2024 and copyTo is 2025.
            int copyTo = lastYear + 1;
            // Copies the range 2024 to 2024 onto copyTo; the three flags and the trailing
            // arguments are passed as the Manage Crop Years dialog would, and only the crop and
            // the manure application are checked afterwards.
            Assert.True(CropsTab.Data.ApplyManageCropYears(field, STCropYears.Copy, 2024, 2024, copyTo, new List<bool> { true, true, true }, "", false, 0, 0));

            Assert.Equal("Corn grain", GetData.Data.getCropYear(field.farmID, field.ID, copyTo).CropName);
            // Assert.Single returns the lone application and fails if the copied year has none or
            // more than one.
            DejaDAL.NutrientApps copied = Assert.Single(GetData.Data.getNutrientApps(field.farmID, field.ID, copyTo));
            Assert.Equal("Dairy slurry", copied.sourceName);
            Assert.Equal(5000, copied.AppliedRate);
            Assert.False(copied.IsActual);
            // The source year still holds its one application, so the copy adds to copyTo without
            // taking anything from 2024.
            Assert.Single(GetData.Data.getNutrientApps(field.farmID, field.ID, 2024));
        }

        /// <summary>
        /// The panel's N column after a nutrient balance run: an alfalfa year needs no N (not the
        /// lookup's missing-row ERR), and corn after it gets the first-year credit of the default
        /// stand (fair, regrowth under 8 inches: 120 lb N/a in the alfalfa legume rows).
        /// </summary>
        [Fact]
        public void CornAfterAlfalfaGetsTheDefaultStandLegumeCredit()
        {
            // The alfalfa and corn years are not needed here, so both are discarded.
            DejaDAL.Farms farm = AlfalfaThenCorn("Legume", out DejaDAL.Fields field, out _, out _);
            UpdateData.Data.SaveToDatabase();

            // The model worker's DoWork handler is called directly on the test thread with the
            // runner's own parameters, so every model's results for 2024 onward are stored before
            // the asserts read them; Force reruns them whether or not they look current.
            using (var dialog = new Models.ProcessModels(Models.SnapPlusModelType.All, farm, new List<DejaDAL.Fields> { field }, 0, 0, 2024, false, Models.ModelUpdateType.Force, false))
                dialog.RunModel_DoWork(dialog, new DoWorkEventArgs(dialog.WorkerParams));

            // RecN of 0 for the alfalfa year means the N column shows no need rather than an
            // error.
            Assert.Equal(0, GetData.Data.getModelResultsNM(farm.ID, field.ID, 2024).RecN);
            Assert.Equal(120, GetData.Data.getModelResultsNM(farm.ID, field.ID, 2025).Prior1LegumeCreditN);
        }

        /// <summary>A Dane field (PnB) with alfalfa in 2024 and corn grain in 2025 on one soil test, not yet saved.</summary>
        private DejaDAL.Farms AlfalfaThenCorn(string name, out DejaDAL.Fields field, out DejaDAL.CropYears alfalfa, out DejaDAL.CropYears corn)
        {
            // Each caller passes its own name, so each gets its own database file in the test
            // folder.
            DejaDAL.Farms farm = TestFarm.Create(Path.Combine(dir, name + ".snapDb"), new DejaDAL.Farms { Name = name + " Farm" });
            field = new DejaDAL.Fields { Name = "North", farmID = farm.ID, StateAbbr = "WI", County = "Dane", Acres = 40, SoilSymbol = "PnB", SoilSeries = "PLANO",
                SoilSymbolAg = "PnB", SoilSeriesAg = "PLANO", Slope = 4, SlopeLength = 150, SlopeToWater = "2.1 - 6", SlopeLengthToWater = "301 - 1000", IsActive = true };
            // Adding the field with 2024 gives it a 2024 crop year, which getCropYear returns just
            // below and which is edited in place.
            Assert.True(UpdateData.Data.AddToList(field, 2024, true));
            // One soil test serves both years; its ID and date are copied onto each crop year so
            // both point at the same test.
            var test = new DejaDAL.SoilTests { ID = Guid.NewGuid(), farmID = farm.ID, fieldID = field.ID, TestDate = "10/15/2023", AvgpH = 6.5, AvgOM = 3, AvgP = 30, AvgK = 120, PlowDepth = 7 };
            Assert.True(UpdateData.Data.AddToList(test, true));
            alfalfa = GetData.Data.getCropYear(farm.ID, field.ID, 2024);
            alfalfa.CropName = "Alfalfa"; alfalfa.Tillage = "No till"; alfalfa.YieldGoal = "4.6-5.5"; alfalfa.soilTestID = test.ID; alfalfa.soilTestDate = test.TestDate;
            // The 2025 corn year does not exist yet, so it is built as a new row and queued with
            // AddToList.
            corn = new DejaDAL.CropYears { farmID = farm.ID, fieldID = field.ID, CropYear = 2025, CropName = "Corn grain", Tillage = "Fall chisel, disked", YieldGoal = "151-170", soilTestID = test.ID, soilTestDate = test.TestDate };
            Assert.True(UpdateData.Data.AddToList(corn, true));
            // Nothing is saved here; callers adjust the alfalfa stand if they need to and then
            // call SaveToDatabase themselves.
            return farm;
        }

        /// <summary>
        /// The nutrient planner edits an application's applied rate; on OK the field rate and the
        /// total applied follow it (the nutrient balance reads Rate, the other models AppliedRate).
        /// </summary>
        [Fact]
        public void NutrientPlannerRateEditKeepsFieldRateAndTotalInStep()
        {
            string file = Path.Combine(dir, "Planner.snapDb");
            DejaDAL.Farms farm = TestFarm.Create(file, new DejaDAL.Farms { Name = "Planner Farm" });
            var field = new DejaDAL.Fields { Name = "North", farmID = farm.ID, StateAbbr = "WI", County = "Dane", Acres = 40, SoilSymbol = "PnB", SoilSeries = "PLANO", IsActive = true };
            Assert.True(UpdateData.Data.AddToList(field, 2024, true));
            var source = new DejaDAL.NutrientSources { farmID = farm.ID, nutrientName = "Dairy slurry", nutrientType = "Dairy", CropYear = 2024 };
            Assert.True(UpdateData.Data.AddToList(source, true));
            // The starting row is consistent: Rate and AppliedRate both 5000 and TotalApplied
            // 200000, which is 5000 × 40 acres.
            Assert.True(UpdateData.Data.AddToList(new DejaDAL.NutrientApps { farmID = farm.ID, fieldID = field.ID, sourceID = source.ID, sourceName = source.nutrientName, CropYear = 2024,
                Rate = 5000, AppliedRate = 5000, AppliedAcres = 40, PercentOfField = 100, TotalApplied = 200000, Season = "Spring", SeasonCode = 2 }, true));
            UpdateData.Data.SaveToDatabase();

            // The dialog is shown so its controls are created and bound before the test edits the
            // grid.
            using (var dialog = new DialogNutrientPlanner(new NutrientPlannerInputs { FarmID = farm.ID, CropYear = 2024, Field = field, Cropping = GetData.Data.getCropYear(farm.ID, field.ID, 2024) }))
            {
                dialog.Show();
                // The local is declared null first so the lambda can call itself; it yields every
                // descendant control depth-first, since Controls holds only direct children.
                Func<System.Windows.Forms.Control, IEnumerable<System.Windows.Forms.Control>> all = null;
                all = c => c.Controls.Cast<System.Windows.Forms.Control>().SelectMany(x => new[] { x }.Concat(all(x)));
                // The first grid's first row is the only application; the value is set as a
                // double.
                all(dialog).OfType<System.Windows.Forms.DataGridView>().First().Rows[0].Cells["AppliedRate"].Value = 4000.0;
                // Clicking OK runs the dialog's OK handler, which is where the edit reaches the
                // stored application.
                all(dialog).OfType<System.Windows.Forms.Button>().First(b => b.Text == "OK").PerformClick();
            }

            DejaDAL.NutrientApps app = Assert.Single(GetData.Data.getNutrientApps(farm.ID, field.ID, 2024));
            // Rate follows AppliedRate to 4000, and TotalApplied becomes 4000 × 40 acres = 160000.
            Assert.Equal(4000, app.Rate);
            Assert.Equal(160000, app.TotalApplied);
        }

        /// <summary>
        /// The crop panel's lime box opens the lime recommendation on a year that has lime
        /// applications: the dialog loads (Mono broke on NI items added to the open grid), the
        /// first row shows its crop year and NI range, and the current cell moves between rows.
        /// </summary>
        [Fact]
        public void LimeRecommendationOpensOnAYearWithALimeApplicationAndShowsItsYearAndNI()
        {
            string file = Path.Combine(dir, "Lime.snapDb");
            DejaDAL.Farms farm = TestFarm.Create(file, new DejaDAL.Farms { Name = "Lime Farm" });
            var field = new DejaDAL.Fields { Name = "Creek", farmID = farm.ID, StateAbbr = "WI", County = "Dane", Acres = 22, SoilSymbol = "PnB", SoilSeries = "PLANO", IsActive = true };
            Assert.True(UpdateData.Data.AddToList(field, 2024, true));
            // A pH of 5.6 on the soil test referenced by the 2024 crop year.
            var test = new DejaDAL.SoilTests { ID = Guid.NewGuid(), farmID = farm.ID, fieldID = field.ID, TestDate = "10/15/2023", AvgpH = 5.6, AvgOM = 3, AvgP = 30, AvgK = 120, PlowDepth = 7 };
            Assert.True(UpdateData.Data.AddToList(test, true));
            DejaDAL.CropYears year = GetData.Data.getCropYear(farm.ID, field.ID, 2024);
            year.CropName = "Corn grain"; year.soilTestID = test.ID; year.soilTestDate = test.TestDate;
            // One lime application in each of 2024 and 2025, both at NI 65.
            foreach (int cropYear in new[] { 2024, 2025 })
                Assert.True(UpdateData.Data.AddToList(new DejaDAL.LimeApps { farmID = farm.ID, fieldID = field.ID, sourceName = "Ag lime", CropYear = cropYear, NI = 65, Rate = 2, AppliedRate = 2,
                    TotalAt65NI = 2, Season = "Spring", SeasonCode = 2 }, true));
            UpdateData.Data.SaveToDatabase();

            using (var dialog = new DialogLimeRecommendation())
            {
                // Init returns true when it has loaded the field's year; it must come before Show.
                Assert.True(dialog.Init(2024, field));
                dialog.Show();
                var grid = (System.Windows.Forms.DataGridView)dialog.Controls.Find("dataGridViewLimeApps", true).Single();
                // The grid holds strings: the crop year shows as "2024" and NI 65 as the range
                // "60-69".
                Assert.Equal("2024", grid.Rows[0].Cells["ColumnCropYear"].Value);
                Assert.Equal("60-69", grid.Rows[0].Cells["ColumnNI"].Value);

                // Moving from one row's rate to the next (Mono raised RowLeave again for the move
                // its handler made, until the stack overflowed).
                grid.CurrentCell = grid.Rows[0].Cells["ColumnRate"];
                grid.CurrentCell = grid.Rows[1].Cells["ColumnRate"];
                // The current cell ends in row 1, the row the test moved to.
                Assert.Equal(1, grid.CurrentCell.RowIndex);
            }
        }

        /// <summary>
        /// The legume credit dialog after a good alfalfa stand (density 0, regrowth over 8 inches):
        /// alfalfa's credit follows its stand in the legume rows (not one credit as soybean's), so the
        /// stand choices stay open, and Cancel leaves the stand and the crop panel's 190 lb credit.
        /// </summary>
        [Fact]
        public void LegumeCreditDialogKeepsAPriorAlfalfaStandOnCancel()
        {
            DejaDAL.Farms farm = AlfalfaThenCorn("Stand", out DejaDAL.Fields field, out DejaDAL.CropYears alfalfa, out DejaDAL.CropYears corn);
            // Density and regrowth of 0 are the good stand of the summary; the test expects the
            // model to turn them into a 190 lb credit in 2025.
            alfalfa.LegumeCreditDensity = 0; alfalfa.LegumeCreditRegrowth = 0;
            UpdateData.Data.SaveToDatabase();
            using (var run = new Models.ProcessModels(Models.SnapPlusModelType.All, farm, new List<DejaDAL.Fields> { field }, 0, 0, 2024, false, Models.ModelUpdateType.Force, false))
                run.RunModel_DoWork(run, new DoWorkEventArgs(run.WorkerParams));
            Assert.Equal(190, GetData.Data.getModelResultsNM(farm.ID, field.ID, 2025).Prior1LegumeCreditN);

            // The dialog gets the corn year and its stored 2025 results, the year that takes the
            // alfalfa credit.
            using (var dialog = new DialogLegumeCredit(corn, GetData.Data.getModelResultsNM(farm.ID, field.ID, 2025)))
            {
                dialog.Show();
                var good = (System.Windows.Forms.RadioButton)dialog.Controls.Find("rbStandDensityGood", true).Single();
                // The good-stand choice must be both checked and inside an enabled container, so
                // the user can still change the stand.
                Assert.True(good.Checked && good.Parent.Enabled);
                ((System.Windows.Forms.Button)dialog.Controls.Find("buttonCancel", true).Single()).PerformClick();
                dialog.Close();
            }
            // The alfalfa object is the same instance the helper returned, so any change made by
            // the dialog before Cancel would show here.
            Assert.Equal(0, alfalfa.LegumeCreditDensity);
            Assert.Equal(0, alfalfa.LegumeCreditRegrowth);
            // Re-read from the database, so a rerun or rewrite of the results on Cancel would also
            // be caught.
            Assert.Equal(190, GetData.Data.getModelResultsNM(farm.ID, field.ID, 2025).Prior1LegumeCreditN);
        }

        /// <summary>
        /// The lime dialog's status follows the model: it shows the stored NOT MET (2 t/a needed,
        /// 1 applied), and after the rate is raised to 2 t/a the stored MET (Mono's binding kept the
        /// status it first read).
        /// </summary>
        [Fact]
        public void LimeRecStatusFollowsTheStoredResult()
        {
            DejaDAL.Farms farm = TestFarm.Create(Path.Combine(dir, "Status.snapDb"), new DejaDAL.Farms { Name = "Status Farm" });
            var field = new DejaDAL.Fields { Name = "Creek", farmID = farm.ID, StateAbbr = "WI", County = "Dane", Acres = 22, SoilSymbol = "PnB", SoilSeries = "PLANO", IsActive = true };
            Assert.True(UpdateData.Data.AddToList(field, 2024, true));
            // The soil test pH of 5.8 is repeated on its one sample, which also carries the buffer
            // pH the lime recommendation uses.
            var test = new DejaDAL.SoilTests { ID = Guid.NewGuid(), farmID = farm.ID, fieldID = field.ID, TestDate = "10/15/2023", AvgpH = 5.8, AvgOM = 3, AvgP = 30, AvgK = 120, PlowDepth = 7 };
            Assert.True(UpdateData.Data.AddToList(test, true));
            Assert.True(UpdateData.Data.AddToList(new DejaDAL.SoilTestSamples { ID = Guid.NewGuid(), farmID = farm.ID, fieldID = field.ID, testID = test.ID, Name = "1", pH = 5.8, BpH = 6.2, OM = 3, P = 30, K = 120 }, true));
            DejaDAL.CropYears year = GetData.Data.getCropYear(farm.ID, field.ID, 2024);
            year.CropName = "Alfalfa"; year.soilTestID = test.ID; year.soilTestDate = test.TestDate;
            // One application of 1 t/a against the 2 t/a the summary gives as needed.
            Assert.True(UpdateData.Data.AddToList(new DejaDAL.LimeApps { farmID = farm.ID, fieldID = field.ID, sourceName = "Ag lime", CropYear = 2024, NI = 65, Rate = 1, AppliedRate = 1,
                TotalAt65NI = 1, Season = "Spring", SeasonCode = 2 }, true));
            UpdateData.Data.SaveToDatabase();

            using (var dialog = new DialogLimeRecommendation())
            {
                Assert.True(dialog.Init(2024, field));
                dialog.Show();
                var status = dialog.Controls.Find("labelLimeRecStatus", true).Single();
                // Both the stored result and the label are checked, so a label that disagrees with
                // the database fails on its own line.
                Assert.Equal("NOT MET", GetData.Data.getModelResultsLR(farm.ID, field.ID, 2024).Status);
                Assert.Equal("NOT MET", status.Text);
                var grid = (System.Windows.Forms.DataGridView)dialog.Controls.Find("dataGridViewLimeApps", true).Single();
                // Setting the cell directly is expected to reach the stored result: the next
                // assert reads MET from the database, then from the label.
                grid.Rows[0].Cells["ColumnRate"].Value = 2.0;
                Assert.Equal("MET", GetData.Data.getModelResultsLR(farm.ID, field.ID, 2024).Status);
                Assert.Equal("MET", status.Text);
            }
        }

        /// <summary>
        /// The crops tab refreshed after the rotation wizard stored another crop in the year whose
        /// panel had the focus: the panel taken away (Mono raises its Leave on Controls.Clear) does
        /// not store its old crop, yield goal and tillage over the wizard's.
        /// </summary>
        [Fact]
        public void RefreshedCropsTabKeepsWhatTheWizardStoredInTheFocusedYear()
        {
            string file = Path.Combine(dir, "Wizard.snapDb");
            DejaDAL.Farms farm = TestFarm.Create(file, new DejaDAL.Farms { Name = "Wizard Farm" });
            var field = new DejaDAL.Fields { Name = "South Bench", farmID = farm.ID, StateAbbr = "WI", County = "Dane", Acres = 20, SoilSymbol = "PnB", SoilSeries = "PLANO", IsActive = true };
            Assert.True(UpdateData.Data.AddToList(field, 2024, true));
            DejaDAL.CropYears year = GetData.Data.getCropYear(farm.ID, field.ID, 2024);
            year.CropName = "Soybean"; year.YieldGoal = "31-40"; year.Tillage = "No till";
            // Both crops are in the farm's crop list, so the crop combo can show either.
            foreach (string crop in new[] { "Soybean", "Winter wheat" })
                Assert.True(UpdateData.Data.AddToList(new DejaDAL.SelectedCrops { farmID = farm.ID, cropName = crop }, true));
            UpdateData.Data.SaveToDatabase();
            // The data is closed so the main form opens the same file itself through OpenDatabase.
            GetData.Data.CloseData();
            using (SnapPlusV2.MainForm main = MainFormTests.NewMainForm())
            {
                Assert.True(main.OpenDatabase(file));
                main.Show();
                var tabs = (System.Windows.Forms.TabControl)main.Controls.Find("tabControlMain", true).Single();
                // Selecting the Crops tab builds its crop year panels for the open field.
                tabs.SelectedTab = tabs.TabPages.Cast<System.Windows.Forms.TabPage>().Single(p => p.Text == "Crops");
                // The crop combo gets the focus, so a panel holds the focus when the refresh
                // removes it.
                main.ActiveControl = main.Controls.Find("comboBoxCrop", true).Single();

                // A fresh crop year object gets the wizard's values and DataAccess saves them,
                // standing in for the rotation wizard's store.
                year = GetData.Data.getCropYear(farm.ID, field.ID, 2024);
                year.CropName = "Winter wheat"; year.YieldGoal = "41-55"; year.Tillage = "Spring cultivate";
                DataAccess.Data.Save(false);
                // RefreshCropScreens is private and is invoked through reflection; if it is
                // renamed GetMethod returns null and the Invoke throws.
                typeof(SnapPlusV2.MainForm).GetMethod("RefreshCropScreens", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).Invoke(main, null);

                // The same object is asserted on, so values written back by the removed panel
                // would show in it.
                Assert.Equal("Winter wheat", year.CropName);
                Assert.Equal("41-55", year.YieldGoal);
                Assert.Equal("Spring cultivate", year.Tillage);
                // The database is closed before the form is disposed.
                main.CloseDatabase();
            }
        }

        /// <summary>
        /// A corn year whose stored yield goal is not in the list (171-200) gets the range of the
        /// same lower bound (171-190) when its crop panel is shown, not the list's first (91-110).
        /// </summary>
        [Fact]
        public void CropPanelTakesTheYieldGoalRangeOfTheStoredLowerBound()
        {
            string file = Path.Combine(dir, "Goal.snapDb");
            DejaDAL.Farms farm = TestFarm.Create(file, new DejaDAL.Farms { Name = "Goal Farm" });
            var field = new DejaDAL.Fields { Name = "North", farmID = farm.ID, StateAbbr = "WI", County = "Dane", Acres = 40, SoilSymbol = "PnB", SoilSeries = "PLANO", IsActive = true };
            Assert.True(UpdateData.Data.AddToList(field, 2024, true));
            DejaDAL.CropYears year = GetData.Data.getCropYear(farm.ID, field.ID, 2024);
            // 171-200 is the stored range that the summary says is not in the list.
            year.CropName = "Corn grain"; year.YieldGoal = "171-200"; year.Tillage = "No till";
            Assert.True(UpdateData.Data.AddToList(new DejaDAL.SelectedCrops { farmID = farm.ID, cropName = "Corn grain" }, true));
            UpdateData.Data.SaveToDatabase();
            GetData.Data.CloseData();
            using (SnapPlusV2.MainForm main = MainFormTests.NewMainForm())
            {
                Assert.True(main.OpenDatabase(file));
                main.Show();
                var tabs = (System.Windows.Forms.TabControl)main.Controls.Find("tabControlMain", true).Single();
                tabs.SelectedTab = tabs.TabPages.Cast<System.Windows.Forms.TabPage>().Single(p => p.Text == "Crops");

                // Both the combo's text and the stored yield goal must read 171-190, so the panel
                // writes its chosen range back to the crop year.
                Assert.Equal("171-190", main.Controls.Find("comboBoxYield", true).Single().Text);
                Assert.Equal("171-190", GetData.Data.getCropYear(farm.ID, field.ID, 2024).YieldGoal);
                main.CloseDatabase();
            }
        }

        /// <summary>
        /// The rotation wizard stores a crop the farm's crop list does not hold (winter wheat): the
        /// farm's list takes it, so the crop panels refreshed after the wizard show and keep it.
        /// </summary>
        [Fact]
        public void CropTheWizardStoresOutsideTheFarmsCropListIsShownAndKept()
        {
            string file = Path.Combine(dir, "Wheat.snapDb");
            DejaDAL.Farms farm = TestFarm.Create(file, new DejaDAL.Farms { Name = "Wheat Farm" });
            var field = new DejaDAL.Fields { Name = "North", farmID = farm.ID, StateAbbr = "WI", County = "Dane", Acres = 40, SoilSymbol = "PnB", SoilSeries = "PLANO", IsActive = true };
            Assert.True(UpdateData.Data.AddToList(field, 2024, true));
            // The farm's crop list holds only Soybean, so winter wheat is outside it.
            GetData.Data.getCropYear(farm.ID, field.ID, 2024).CropName = "Soybean";
            Assert.True(UpdateData.Data.AddToList(new DejaDAL.SelectedCrops { farmID = farm.ID, cropName = "Soybean" }, true));
            UpdateData.Data.SaveToDatabase();
            GetData.Data.CloseData();
            using (SnapPlusV2.MainForm main = MainFormTests.NewMainForm())
            using (var timer = new System.Windows.Forms.Timer { Interval = 100 })
            {
                Assert.True(main.OpenDatabase(file));
                main.Show();
                timer.Tick += (s, e) =>
                {
                    // Every 100 ms the handler looks for one open RotationWizardDlg and returns
                    // until it appears.
                    var wizard = System.Windows.Forms.Application.OpenForms.OfType<SnapPlusV2.CropRotations.RotationWizardDlg>().SingleOrDefault();
                    if (wizard == null) return;
                    // The timer stops first, so the wizard is handled only once.
                    timer.Stop();
                    GetData.Data.getCropYear(farm.ID, field.ID, 2024).CropName = "Winter wheat";   // as the wizard's Add stores it
                    DataAccess.Data.Save(false);
                    wizard.Close();
                };
                timer.Start();
                // The private click handler is invoked through reflection with the main form as
                // sender.
                typeof(SnapPlusV2.MainForm).GetMethod("rotationWizard_Click", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).Invoke(main, new object[] { main, EventArgs.Empty });

                Assert.Equal("Winter wheat", main.Controls.Find("comboBoxCrop", true).Single().Text);
                Assert.Equal("Winter wheat", GetData.Data.getCropYear(farm.ID, field.ID, 2024).CropName);
                // The farm's crop list must now contain winter wheat, which is what lets the
                // refreshed panels show and keep it.
                Assert.Contains("Winter wheat", GetData.Data.fillCropsList(farm.ID));
                main.CloseDatabase();
            }
        }

        /// <summary>Deleting one of two lime applications sets "Tons applied @65 NI" to the one left and its NI cell to its range.</summary>
        [Fact]
        public void DeletingALimeApplicationUpdatesTheAppliedTonsAndShowsTheNIRange()
        {
            DejaDAL.Farms farm = TestFarm.Create(Path.Combine(dir, "LimeDelete.snapDb"), new DejaDAL.Farms { Name = "Lime Delete Farm" });
            var field = new DejaDAL.Fields { Name = "Creek", farmID = farm.ID, StateAbbr = "WI", County = "Dane", Acres = 22, SoilSymbol = "PnB", SoilSeries = "PLANO", IsActive = true };
            Assert.True(UpdateData.Data.AddToList(field, 2024, true));
            // Two applications at NI 65 in the same year, 2.62 and 0.5 t/a, so 0.5 is left after
            // the delete.
            foreach (double rate in new[] { 2.62, 0.5 })
                Assert.True(UpdateData.Data.AddToList(new DejaDAL.LimeApps { farmID = farm.ID, fieldID = field.ID, sourceName = "Ag lime", CropYear = 2024, NI = 65, Rate = rate, AppliedRate = rate,
                    TotalAt65NI = rate, Season = "Spring", SeasonCode = 2 }, true));
            UpdateData.Data.SaveToDatabase();

            using (var dialog = new DialogLimeRecommendation())
            {
                Assert.True(dialog.Init(2024, field));
                dialog.Show();
                var grid = (System.Windows.Forms.DataGridView)dialog.Controls.Find("dataGridViewLimeApps", true).Single();
                // The row is found by its rate rather than by position, so the test does not
                // depend on the grid's order; the cast assumes the cell holds a double.
                grid.CurrentCell = grid.Rows[grid.Rows.Cast<System.Windows.Forms.DataGridViewRow>().Single(r => (double)r.Cells["ColumnRate"].Value == 2.62).Index].Cells["ColumnRate"];
                ((System.Windows.Forms.Button)dialog.Controls.Find("buttonDelete", true).Single()).PerformClick();
                Assert.Equal("Tons applied @65 NI: 0.5", dialog.Controls.Find("labelApplied", true).Single().Text);
                // The row left, the 0.5 application, is now row 0 and shows its NI of 65 as
                // "60-69".
                Assert.Equal("60-69", grid.Rows[0].Cells["ColumnNI"].Value);
            }
        }

        /// <summary>The index of the next crop year points into the field's crop years, not 0 for any later year.</summary>
        [Fact]
        public void IndexOfNextCropYearPointsIntoTheFieldsCropYears()
        {
            DejaDAL.Farms farm = TestFarm.Create(Path.Combine(dir, "Next.snapDb"), new DejaDAL.Farms { Name = "Next Farm" });
            var field = new DejaDAL.Fields { Name = "North", farmID = farm.ID, StateAbbr = "WI", County = "Dane", Acres = 40, SoilSymbol = "PnB", SoilSeries = "PLANO", IsActive = true };
            Assert.True(UpdateData.Data.AddToList(field, 2024, true));
            // With the 2024 year from AddToList the field has 2024, 2025 and 2026.
            foreach (int year in new[] { 2025, 2026 })
                Assert.True(UpdateData.Data.AddToList(new DejaDAL.CropYears { farmID = farm.ID, fieldID = field.ID, CropYear = year, CropName = "Corn grain" }, true));

            List<DejaDAL.CropYears> years = GetData.Data.getCropYears(farm.ID, field.ID);
            // The index is used directly in the list from getCropYears, so after 2025 it must land
            // on 2026's entry.
            Assert.Equal(2026, years[GetData.Data.IndexOfNextCropYear(farm.ID, field.ID, 2025)].CropYear);
            // The last year has no next year and gives -1.
            Assert.Equal(-1, GetData.Data.IndexOfNextCropYear(farm.ID, field.ID, 2026));
        }

        /// <summary>
        /// The nutrient recommendation details of a crop year with no adjustments: the form shrinks
        /// by the hidden adjustment panel, and its Accept and Cancel buttons move up with it and
        /// stay inside the form (Mono left them below its bottom edge, out of reach).
        /// </summary>
        [Fact]
        public void RecommendationDetailsWithoutAdjustmentsKeepTheirButtonsInTheForm()
        {
            // No database is used; the inputs carry just a crop, a year, a field and a
            // recommendation of 180 with no adjustment values.
            var inputs = new TNutRecDetailInputs { Crop1 = "Corn grain", CropYear = new DejaDAL.CropYears { CropYear = 2024 },
                Field = new DejaDAL.Fields { Name = "North" }, ResultsNM = new DejaDAL.ModelResultsNM { RecN = 180 } };
            using (var dialog = new DialogNutRecDetails(Guid.Empty, inputs, new TNutRecDetailOutputs()))
            {
                dialog.Show();
                var ok = dialog.Controls.Find("buttonOK", true).Single();
                // The OK button's bounds go to screen coordinates and back to the form's client
                // coordinates, and the whole rectangle must fit inside the form.
                Assert.True(dialog.ClientRectangle.Contains(dialog.RectangleToClient(ok.RectangleToScreen(ok.ClientRectangle))));
            }
        }

        /// <summary>
        /// A double crop's legume credit of 60 against a crop 2 recommendation of 40 counts 40 (the
        /// excess left out), so the adjusted N is 0, not 40.
        /// </summary>
        [Fact]
        public void RecommendationDetailsCapALegumeCreditAtCrop2sRecommendation()
        {
            // Crop 1 is the legume giving 60 lb of credit, and crop 2's recommendation is 40.
            var inputs = new TNutRecDetailInputs { Crop1 = "Soybean", Crop2 = "Winter wheat", isDoubleCrop = true, Crop1IsLegume = true, Crop1NCredit = 60, Crop2NRec = 40,
                CropYear = new DejaDAL.CropYears { CropYear = 2024 }, Field = new DejaDAL.Fields { Name = "North" }, ResultsNM = new DejaDAL.ModelResultsNM { RecN = 40 } };
            using (var dialog = new DialogNutRecDetails(Guid.Empty, inputs, new TNutRecDetailOutputs()))
            {
                dialog.Show();
                var grid = (System.Windows.Forms.DataGridView)dialog.Controls.Find("dataGridViewRecDetails", true).Single();
                // Column 1, row 2 of the details grid holds the credit counted: 40, the lesser of
                // 60 and 40.
                Assert.Equal("40", grid[1, 2].Value);
                // The last row is the adjusted N: 40 − 40 = 0.
                Assert.Equal("0", grid[1, grid.RowCount - 1].Value);
            }
        }

        /// <summary>
        /// A soil test of October 2022 starts the lime window in 2023, so the lime dialog of 2024
        /// also lists the 2023 application and counts it in the applied tons.
        /// </summary>
        [Fact]
        public void LimeRecommendationListsTheApplicationsFromTheSoilTestsCropYear()
        {
            DejaDAL.Farms farm = TestFarm.Create(Path.Combine(dir, "LimeWindow.snapDb"), new DejaDAL.Farms { Name = "Lime Window Farm" });
            var field = new DejaDAL.Fields { Name = "Creek", farmID = farm.ID, StateAbbr = "WI", County = "Dane", Acres = 22, SoilSymbol = "PnB", SoilSeries = "PLANO", IsActive = true };
            Assert.True(UpdateData.Data.AddToList(field, 2024, true));
            // The soil test of October 2022 is the one the 2024 crop year points at.
            var test = new DejaDAL.SoilTests { ID = Guid.NewGuid(), farmID = farm.ID, fieldID = field.ID, TestDate = "10/15/2022", AvgpH = 5.6, AvgOM = 3, AvgP = 30, AvgK = 120, PlowDepth = 7 };
            Assert.True(UpdateData.Data.AddToList(test, true));
            DejaDAL.CropYears year = GetData.Data.getCropYear(farm.ID, field.ID, 2024);
            year.CropName = "Corn grain"; year.soilTestID = test.ID; year.soilTestDate = test.TestDate;
            // One application of 1 t/a in 2023 and one in 2024, so both counted give 2.
            foreach (int cropYear in new[] { 2023, 2024 })
                Assert.True(UpdateData.Data.AddToList(new DejaDAL.LimeApps { farmID = farm.ID, fieldID = field.ID, sourceName = "Ag lime", CropYear = cropYear, NI = 65, Rate = 1, AppliedRate = 1,
                    TotalAt65NI = 1, Season = "Spring", SeasonCode = 2 }, true));
            UpdateData.Data.SaveToDatabase();

            using (var dialog = new DialogLimeRecommendation())
            {
                Assert.True(dialog.Init(2024, field));
                dialog.Show();
                Assert.Equal(2, ((System.Windows.Forms.DataGridView)dialog.Controls.Find("dataGridViewLimeApps", true).Single()).Rows.Count);
                Assert.Equal("Tons applied @65 NI: 2", dialog.Controls.Find("labelApplied", true).Single().Text);
            }
        }

        /// <summary>A PI result announcing all its properties changed shows each of its values on the crop panel, not only the total.</summary>
        [Fact]
        public void APIResultChangedInAllItsPropertiesShowsEachPILabel()
        {
            // The panel is built with a null argument and no parent form.
            using (var panel = new SnapPlusV2.Components.CropRotationYear(null))
            {
                // Without a parent form it has no BindingContext, so one is set so its data
                // bindings can be created.
                panel.BindingContext = new System.Windows.Forms.BindingContext();
                panel.dbResultsPI = new DejaDAL.ModelResultsPI { Total = 4, SoilParticulate = 3, Soluble = 1 };
                // The public handler is called directly with the property name "All" rather than
                // through a real change event.
                panel.dbResultsPI_PropertyChanged(panel.dbResultsPI, new PropertyChangedEventArgs("All"));

                Assert.Equal("4", panel.Controls.Find("labelTotalPI", true).Single().Text);
                Assert.Equal("3", panel.Controls.Find("labelParticulatePI", true).Single().Text);
                Assert.Equal("1", panel.Controls.Find("labelSolublePI", true).Single().Text);
            }
        }

        /// <summary>
        /// A CAFO farm's corn year with the yield goal range 151-170 and an actual yield of 160:
        /// the test takes a false return from isActualYield as no error reported, and the out flag
        /// as the yield being counted as actual.
        /// </summary>
        [Fact]
        public void ACafoYearWithAYieldGoalRangeReportsNoErrorForItsActualYield()
        {
            // IsCafo is set on the farm, which is what puts this year under the CAFO case.
            DejaDAL.Farms farm = TestFarm.Create(Path.Combine(dir, "Cafo.snapDb"), new DejaDAL.Farms { Name = "Cafo Farm", IsCafo = true });
            var field = new DejaDAL.Fields { Name = "Barn", farmID = farm.ID, StateAbbr = "WI", County = "Dane", Acres = 30, SoilSymbol = "PnB", SoilSeries = "PLANO", IsActive = true };
            Assert.True(UpdateData.Data.AddToList(field, 2024, true));
            DejaDAL.CropYears year = GetData.Data.getCropYear(farm.ID, field.ID, 2024);
            // No save is needed; isActualYield is given the in-memory year directly.
            year.CropName = "Corn grain"; year.YieldGoal = "151-170"; year.Crop1Yield = 160;

            Assert.False(GetData.Data.isActualYield(year, out bool isActual));
            Assert.True(isActual);
        }
    }
}

/*
 * Drives the nutrient source, fertilizer, lime, blend and daily log features through their tab
 * singletons, dialogs and import/export classes, then checks what reaches the farm data through
 * GetData and the shared fertilizer list through SharedDataAccess. Each test builds a fresh farm
 * database with NewFarm, acts as a user would, and asserts on the stored records or the dialog's
 * controls. The Timer helpers answer or close the modal windows a click opens, so the test is not
 * left waiting on them. Shared process-wide state is reset in the constructor, in Dispose and in
 * finally blocks, so one test's farm, crop year or shared fertilizers do not leak into the next.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using SnapPlusV2.Dialogs;
using SnapPlusV2.ImportExport;
using SnapPlusV2.Tabs;
using Xunit;

namespace SnapPlus.Tests
{
    /// <summary>
    /// The nutrient source and daily log jobs through their Tab and ImportExport classes: a manure
    /// source renamed on the nutrient sources tab carries its daily log with it, the log is
    /// exported to a workbook and imported into another farm, and a planned application is marked
    /// actual; the blend calculator of the Nutrients menu blends the fertilizers picked, and Add
    /// Fertilizer refuses a name the farm has. DataAccess is one instance for the process, so these
    /// share the FarmDatabase collection.
    /// </summary>
    [Collection("FarmDatabase")]
    public class NutrientSourcesTests : IDisposable
    {
        /// <summary>
        /// A fresh folder per test class instance, made unique by a GUID. xUnit builds a new
        /// instance for each test, so each test writes its farm databases, workbooks and CSV files
        /// into its own folder.
        /// </summary>
        private readonly string dir = Path.Combine(Path.GetTempPath(), "snapplus-nutrients-" + Guid.NewGuid().ToString("N"));

        /// <summary>
        /// Runs before every test. The farm data and lookup singletons outlive a single test, so
        /// they are reset here before the test creates its own farm.
        /// </summary>
        public NutrientSourcesTests()
        {
            Directory.CreateDirectory(dir);
            // Closes any farm database an earlier test left open, so the NewFarm call that follows
            // starts with an empty data set.
            GetData.Data.CloseData();
            // Loads the program's lookup database, which the dialogs and calculations below read.
            GetLookup.Data.InitializeLookup(Utility.Paths.SnapPlusLookupDBFile);
        }

        /// <summary>
        /// Runs after every test. It closes the farm data first so the files in the folder are no
        /// longer held open, then removes the folder.
        /// </summary>
        public void Dispose()
        {
            GetData.Data.CloseData();
            // A delete that fails is ignored, so cleanup alone never fails a test.
            try { Directory.Delete(dir, true); } catch { }
        }

        /// <summary>A new farm database with one farm, a 40-acre field and a liquid manure source for 2024.</summary>
        private static DejaDAL.NutrientSources NewFarm(string file, string farmName, string sourceName, out DejaDAL.Fields field)
        {
            // The order matters. The field, the manure name and the source all take farm.ID, so
            // the farm must exist first, and the source is built from the stored name.
            var farm = TestFarm.Create(file, new DejaDAL.Farms { Name = farmName, IsCafo = true });
            field = new DejaDAL.Fields { Name = "North", farmID = farm.ID, Acres = 40, IsActive = true };
            Assert.True(UpdateData.Data.AddToList(field, 2024, true));
            var name = new DejaDAL.NutrientNames { ID = Guid.NewGuid(), farmID = farm.ID, Name = sourceName, NutrientType = "Dairy, liquid" };
            Assert.True(UpdateData.Data.AddToList(name, true));
            // The source for 2024 is built from the name and then gets an ID of its own before it
            // is added. Tests keep this ID to link daily logs, analyses and applications to the
            // source.
            DejaDAL.NutrientSources source = GetData.Data.copyToNutrientSource(name, 2024);
            source.ID = Guid.NewGuid();
            Assert.True(UpdateData.Data.AddToList(source, true));
            // Writes everything added so far to the database file. The farms tab is then
            // initialised, because the dialogs and tabs read the current farm from it.
            UpdateData.Data.SaveToDatabase();
            FarmsTab.Data.Init();
            return source;
        }

        /// <summary>Closes the message boxes the jobs show when they are done.</summary>
        private static Timer CloseMessageBoxes()
        {
            // A Windows Forms timer ticks on the UI thread. It keeps ticking inside the message
            // loop of a modal dialog or message box, so it can close windows that PerformClick
            // would otherwise block on.
            var timer = new Timer { Interval = 100 };
            // Every modal form found is closed. OpenForms is copied with ToList first, because
            // closing a form changes that collection while it is being enumerated.
            timer.Tick += (s, e) => { foreach (Form form in Application.OpenForms.Cast<Form>().ToList()) if (form.Modal) form.Close(); };
            timer.Start();
            return timer;
        }

        /// <summary>A farm fertilizer name and its source of 2024, as Add Fertilizer stores them.</summary>
        private static void AddFertilizer(Guid farmID, string name, double n, double p2o5, double k2o)
        {
            // The name and the source are tied by fertilizerID = fn.ID. Both carry the same
            // farmID, so the source is listed under that farm's name.
            var fn = new DejaDAL.FertilizerNames { ID = Guid.NewGuid(), farmID = farmID, Name = name };
            Assert.True(UpdateData.Data.AddToList(fn, true));
            // Every fertilizer added here is solid, with density 1 and the given N, P2O5 and K2O
            // percentages for crop year 2024.
            Assert.True(UpdateData.Data.AddToList(new DejaDAL.FertilizerSources { ID = Guid.NewGuid(), farmID = farmID, fertilizerID = fn.ID, fertilizerName = name, CropYear = 2024, IsSolid = true, LiquidDensity = 1, N = n, P2O5 = p2o5, K2O = k2o }, true));
        }

        /// <summary>
        /// Searches all nested controls by name. Single throws if no control, or more than one, has
        /// the name, so a renamed or duplicated control fails the test at this point.
        /// </summary>
        private static Control Find(Form form, string name) => form.Controls.Find(name, true).Single();

        /// <summary>
        /// Opens the quick blend page, blends one fertilizer and then two, and reads the
        /// formulation that each calculation leaves in listBoxQuick.
        /// </summary>
        [Fact]
        public void TheBlendCalculatorOfTheNutrientsMenuBlendsTheFertilizersPicked()
        {
            NewFarm(Path.Combine(dir, "Blend.snapDb"), "Blend Farm", "Pit 1", out DejaDAL.Fields north);
            AddFertilizer(north.farmID, "Starter 9-23-30", 9, 23, 30);
            AddFertilizer(north.farmID, "Potash", 0, 0, 60);
            using (var dlg = new DialogFertilizerBlend())
            {
                dlg.Init(0, 2024);   // as Nutrients > Fertilizer Blend Calculator opens it
                // The dialog is shown without a modal loop. This creates its controls and handles,
                // so the clicks and selections below run its event handlers.
                dlg.Show();
                ((Button)Find(dlg, "button1")).PerformClick();   // Quick blend calculator...
                var listBox = (ListBox)Find(dlg, "listBoxQuick");
                var fert1 = (ComboBox)Find(dlg, "comboBoxFert1");
                // FindIndex picks the combo item whose text contains "Starter", so the test does
                // not depend on where the item sits in the list.
                fert1.SelectedIndex = fert1.Items.Cast<string>().ToList().FindIndex(i => i.Contains("Starter"));
                Find(dlg, "textBoxLbs1").Text = "300";
                ((Button)Find(dlg, "buttonQuickCalc")).PerformClick();
                // With one fertilizer, 300 lb of 9-23-30 gives back its own analysis.
                // Assert.Single also checks that a calculation leaves exactly one line.
                Assert.Equal("(9-23-30-0)", Assert.Single(listBox.Items));
                // 300 lb of 9-23-30 and 100 lb of 0-0-60: 27, 69 and 150 lb in 400 lb
                var fert2 = (ComboBox)Find(dlg, "comboBoxFert2");
                fert2.SelectedIndex = fert2.Items.Cast<string>().ToList().FindIndex(i => i.Contains("Potash"));
                Find(dlg, "textBoxLbs2").Text = "100";
                ((Button)Find(dlg, "buttonQuickCalc")).PerformClick();
                // The list still holds one line, so a second calculation replaces the first.
                // 27/400 = 6.75 shows as 7, 69/400 = 17.25 as 17 and 150/400 = 37.5 as 38.
                Assert.Equal("(7-17-38-0)", Assert.Single(listBox.Items));
            }
        }

        /// <summary>Pounds typed for a quick blend box with no fertilizer picked are left out of the total too.</summary>
        [Fact]
        public void TheQuickBlendLeavesOutPoundsOfABoxWithNoFertilizer()
        {
            NewFarm(Path.Combine(dir, "QuickBlend.snapDb"), "Blend Farm", "Pit 1", out DejaDAL.Fields north);
            AddFertilizer(north.farmID, "Starter 9-23-30", 9, 23, 30);
            using (var dlg = new DialogFertilizerBlend())
            {
                dlg.Init(0, 2024);
                dlg.Show();
                ((Button)Find(dlg, "button1")).PerformClick();
                var fert1 = (ComboBox)Find(dlg, "comboBoxFert1");
                fert1.SelectedIndex = fert1.Items.Cast<string>().ToList().FindIndex(i => i.Contains("Starter"));
                Find(dlg, "textBoxLbs1").Text = "300";
                Find(dlg, "textBoxLbs2").Text = "100";   // no fertilizer picked in the second box
                ((Button)Find(dlg, "buttonQuickCalc")).PerformClick();
                // Only box 1's 300 lb counts. If box 2's 100 lb were added to the total, the
                // result would be 27/400, 69/400 and 90/400, which shows as (7-17-23-0) and not
                // (9-23-30-0).
                Assert.Equal("(9-23-30-0)", Assert.Single(((ListBox)Find(dlg, "listBoxQuick")).Items));
            }
        }

        /// <summary>
        /// The farm blend's total pounds, loads and still-needed follow the rates it lists and
        /// plans: a 40-acre field needing 180 N, 30 P2O5 and 45 K2O.
        /// </summary>
        [Fact]
        public void TheFarmBlendTotalsAndStillNeededFollowItsRatesAndAcres()
        {
            NewFarm(Path.Combine(dir, "FarmBlend.snapDb"), "Blend Farm", "Pit 1", out DejaDAL.Fields north);
            // The needs are set as negative NetRec values on the record that getModelResultsNM
            // returns. No save follows, so the blend reads these needs from that record in memory.
            DejaDAL.ModelResultsNM needs = GetData.Data.getModelResultsNM(north.farmID, north.ID, 2024);
            // Read as needs of 180 lb N, 30 lb P2O5 and 45 lb K2O per acre, which the numbers
            // checked below bear out.
            needs.NetRecN = -180; needs.NetRecP2O5 = -30; needs.NetRecK2O = -45;
            AddFertilizer(north.farmID, "Starter 9-23-30", 9, 23, 30);
            AddFertilizer(north.farmID, "Potash", 0, 0, 60);
            AddFertilizer(north.farmID, "Urea", 46, 0, 0);
            using (var dlg = new DialogFertilizerBlend())
            {
                dlg.Init(0, 2024);
                dlg.Show();
                ((Button)Find(dlg, "buttonNextPage")).PerformClick();
                ((RadioButton)Find(dlg, "radioButtonFields")).Checked = true;
                ((Button)Find(dlg, "buttonAddAll")).PerformClick();   // North, the farm's one field
                ((Button)Find(dlg, "buttonNextPage")).PerformClick();
                // Picks a source in one nutrient combo, then clicks the Average Needs radio button
                // to rerun the calculation. The result lines are joined with "\n", so one Contains
                // can match text that spans several list items.
                string Blend(string combo, string source)
                {
                    var box = (ComboBox)Find(dlg, combo);
                    box.SelectedIndex = box.Items.Cast<object>().ToList().FindIndex(i => i.ToString().Contains(source));
                    ((RadioButton)Find(dlg, "radioButtonAverageNeeds")).PerformClick();   // recalculates as a pick does
                    return string.Join("\n", ((ListBox)Find(dlg, "listBoxResults")).Items.Cast<object>());
                }
                // the starter alone is sized to the N need: 2000 lb/acre, 80,000 lb on 40 acres
                string starter = Blend("comboBoxP2O5", "Starter");
                // 2000 lb/acre × 9% N = 180 lb, which meets the N need exactly.
                Assert.Contains("Rate:     2000 lbs/acre of  Starter 9-23-30", starter);
                // 2000 lb/acre × 40 acres = 80,000 lb. At 8.0 loads that is 10,000 lb per load.
                Assert.Contains("Number of loads: 8.0  Total lbs: 80,000", starter);
                // A negative still-needed value means an excess. P2O5 is 2000 × 23% = 460 against
                // a need of 30, giving -430. K2O is 2000 × 30% = 600 against 45, giving -555. N is
                // met, so it shows 0.
                Assert.Contains("-430 lbs/acre of P2O5\n\t-555 lbs/acre of K2O\n\t   0 lbs/acre of N", starter);
                // with potash and urea: 100 + 0 + 500 lb/acre, 24,000 lb, N over by 239 - 180
                Blend("comboBoxK2O", "Potash");
                string three = Blend("comboBoxN", "Urea");
                // Here the starter rate is 100, potash 0 and urea 500, which sums to 600 lb/acre.
                // 600 × 40 acres = 24,000 lb.
                Assert.Contains("Rate:      600 lbs/acre", three);
                Assert.Contains("Total lbs: 24,000", three);
                // P2O5 is 100 × 23% = 23, so 30 - 23 = 7 is still needed. K2O is 100 × 30% = 30,
                // so 45 - 30 = 15 is still needed. N is 9 + 500 × 46% = 239, which is 59 over the
                // need of 180.
                Assert.Contains("7 lbs/acre of P2O5\n\t  15 lbs/acre of K2O\n -over-   59 lbs/acre of N", three);
            }
        }

        /// <summary>
        /// Opens Add Fertilizer twice for the same farm: once with the name the farm already has
        /// and once with a new name. Only the new name may close the dialog with OK.
        /// </summary>
        [Fact]
        public void AddFertilizerTakesANewNameButNotOneTheFarmHas()
        {
            NewFarm(Path.Combine(dir, "Names.snapDb"), "Names Farm", "Pit 1", out DejaDAL.Fields north);
            AddFertilizer(north.farmID, "Starter 9-23-30", 9, 23, 30);
            SharedDataAccess.Data.Close();   // the shared fertilizers are checked too, as the program opens them
            // The shared fertilizer list is reloaded from the shared database file, so the name
            // check runs against both the farm list and the shared list.
            Assert.True(SharedDataAccess.Data.Init(Utility.Paths.SnapPlusSharedDBFile));
            foreach (string name in new[] { "Starter 9-23-30", "Starter 10-20-20" })
                using (var dlg = new DialogAddFertilizerSource(2024, new List<string>(), new List<string>()))
                {
                    dlg.Show();
                    var grid = (DataGridView)Find(dlg, "dataGridViewFertilizer");
                    // The same nonzero N is set in both runs, so the name is the only thing that
                    // differs between them.
                    grid.Rows[0].Cells["PctN"].Value = 10.0;
                    Find(dlg, "textBoxFertilizerName").Text = name;
                    using (CloseMessageBoxes())
                        ((Button)Find(dlg, "buttonOK")).PerformClick();
                    // A refused name leaves DialogResult at None, and the dialog stays open. The
                    // new name sets OK.
                    Assert.Equal(name == "Starter 10-20-20" ? DialogResult.OK : DialogResult.None, dlg.DialogResult);
                }
        }

        /// <summary>A fertilizer name with a decimal sulfur percentage gives Add Fertilizer that one S value.</summary>
        [Fact]
        public void AddFertilizerReadsADecimalAnalysisInTheName()
        {
            // Builds a farm with no fertilizers, so only the typed name supplies the analysis.
            NewFarm(Path.Combine(dir, "Decimal.snapDb"), "Decimal Farm", "Pit 1", out _);
            using (var dlg = new DialogAddFertilizerSource(2024, new List<string>(), new List<string>()))
            {
                dlg.Show();
                var box = (TextBox)Find(dlg, "textBoxFertilizerName");
                box.Focus();
                // The name carries N 28, P2O5 0, K2O 0 and a fourth, decimal value of 5.25.
                box.Text = "Starter 28-0-0-5.25";
                var grid = (DataGridView)Find(dlg, "dataGridViewFertilizer");
                grid.Focus();   // leaving the name box reads the analysis from it
                Assert.Equal(28.0, grid.Rows[0].Cells["PctN"].Value);
                // 5.25 is stored as 5.3, so the value is rounded to one decimal place. Magnesium
                // is not in the name, so it stays 0.
                Assert.Equal(5.3, grid.Rows[0].Cells["PctS"].Value);
                Assert.Equal(0.0, grid.Rows[0].Cells["PctMg"].Value);
            }
        }

        /// <summary>
        /// Renames the manure source, checks that every record keyed to it follows the new name,
        /// then exports its daily log and imports it into a second farm whose source already has
        /// the new name.
        /// </summary>
        [Fact]
        public void ARenamedSourceKeepsItsDailyLogWhichIsExportedAndImportedIntoAnotherFarm()
        {
            string home = Path.Combine(dir, "Home.snapDb"), other = Path.Combine(dir, "Other.snapDb"), logFile = Path.Combine(dir, "Log.xlsx");
            DejaDAL.NutrientSources pit = NewFarm(home, "Home Farm", "Pit 1", out DejaDAL.Fields north);
            // The log points at the pit by both sourceID and sourceName. SeasonCode is not set
            // here.
            var log = new DejaDAL.NutrientDailyLog
            {
                farmID = north.farmID, fieldID = north.ID, fieldName = "North", fieldAcres = 40, sourceClass = "Manure", sourceID = pit.ID,
                sourceName = "Pit 1", sourceType = pit.nutrientType, CropYear = 2024, AppDate = "2024-05-10", AcresApplied = 20,
                SpreaderVolume = 4000, NumberOfLoads = 10, Rate = 2000, DriverName = "Ann", SoilConditions = "non-sat", Weather = "Dry",
                Application = "Surface", Notes = "first",
            };
            Assert.True(UpdateData.Data.AddToList(log, true));

            // An analysis tied to the same source by ID and by name, so the rename can be checked
            // on analyses as well.
            var analysis = new DejaDAL.ManureAnalysis { ID = Guid.NewGuid(), farmID = north.farmID, sourceID = pit.ID, sourceName = "Pit 1", CropYear = 2024, SampleDate = "2024-04-10", SampleNumber = "S1", SeasonCode = 2, N = 9 };
            Assert.True(UpdateData.Data.AddToList(analysis, true));

            // The manure names dialog renames a copy of the stored name, as here.
            DejaDAL.NutrientNames stored = GetData.Data.getNutrientName(Guid.Empty, "Pit 1");
            // The copy keeps the stored ID, so UpdateSourceName changes the existing name in place
            // rather than adding a new one.
            var copy = new DejaDAL.NutrientNames { ID = stored.ID, farmID = stored.farmID, Name = stored.Name, NutrientType = stored.NutrientType };
            List<DejaDAL.Fields> changed = null;
            using (CloseMessageBoxes())
                Assert.True(NutrientSourcesTab.Data.UpdateSourceName(copy, "Main pit", ref changed));
            // The rename reaches the source's nutrientName, the daily log's sourceName and the
            // analysis's sourceName. The name keeps its ID, and the old name can no longer be
            // found.
            Assert.Equal("Main pit", GetData.Data.getNutrientSource(Guid.Empty, pit.ID).nutrientName);
            Assert.Equal("Main pit", Assert.Single(GetData.Data.getDailyLogsBySourceID(Guid.Empty, pit.ID)).sourceName);
            Assert.Equal(stored.ID, GetData.Data.getNutrientName(Guid.Empty, "Main pit").ID);
            Assert.Null(GetData.Data.getNutrientName(Guid.Empty, "Pit 1"));
            Assert.Equal("Main pit", Assert.Single(GetData.Data.getManureAnalysisBySourceID(north.farmID, pit.ID)).sourceName);

            // Exports crop year 2024 only, all seasons and only the North field, to the workbook
            // at logFile. The call returns 1 for the single log row.
            var export = new TDialogDailyLogExportParams { FarmFile = logFile, StartYear = 2024, EndYear = 2024, Seasons = "All" };
            export.SelectedFields.Add(north);
            using (CloseMessageBoxes())
                Assert.Equal(1, ExportDailyLog.Data.Export(export));
            // The home farm is closed before the second farm is made, so the import below sees
            // only the other farm's data.
            GetData.Data.CloseData();

            // The other farm's field is also named "North", and its source is named "Main pit".
            // The imported row is matched to these by name, as the asserts on fieldID and sourceID
            // show.
            NewFarm(other, "Other Farm", "Main pit", out DejaDAL.Fields otherNorth);
            using (var dlg = new DialogImportDailyLogPlus())
            {
                dlg.SetDefaultType(0);
                // LoadFile returns the number of rows read, and Import returns the number added.
                // That is 1 the first time and 0 when the same rows are loaded again.
                Assert.Equal(1, dlg.LoadFile(logFile));
                Assert.Equal(1, dlg.Import(otherNorth.farmID));
                Assert.Equal(2024, dlg.CropYear);
                // the same file again adds nothing
                Assert.Equal(1, dlg.LoadFile(logFile));
                Assert.Equal(0, dlg.Import(otherNorth.farmID));
            }
            DejaDAL.NutrientDailyLog imported = Assert.Single(GetData.Data.getDailyLogs(otherNorth.farmID, 2024, 0));
            // The field and the source are re-keyed to the other farm's IDs. The date, acres,
            // loads, rate and driver come over unchanged.
            Assert.Equal(otherNorth.ID, imported.fieldID);
            Assert.Equal("Main pit", imported.sourceName);
            Assert.Equal(GetData.Data.getNutrientSource(otherNorth.farmID, "Main pit", 2024).ID, imported.sourceID);
            Assert.Equal("2024-05-10", imported.AppDate);
            Assert.Equal(20, imported.AcresApplied);
            Assert.Equal(10, imported.NumberOfLoads);
            Assert.Equal(2000, imported.Rate);
            Assert.Equal("Ann", imported.DriverName);
            // The exported log had no SeasonCode, so the 2 comes from the export and import path
            // for a May application date.
            Assert.Equal(2, imported.SeasonCode);
        }

        /// <summary>
        /// Imports two lab rows for the same source, one dated April and one dated late December of
        /// the year before. Both go to crop year 2024, and the log then lists one average per
        /// season.
        /// </summary>
        [Fact]
        public void ImportedManureAnalysesGoToTheirCropYearsAndTheLogAveragesThem()
        {
            DejaDAL.NutrientSources pit = NewFarm(Path.Combine(dir, "Analyses.snapDb"), "Analyses Farm", "Pit 1", out DejaDAL.Fields north);
            string file = Path.Combine(dir, "Analyses.csv");
            // The header row names the columns the import reads. The values match the farm name
            // and the manure source that NewFarm created.
            File.WriteAllText(file, "Lab Name,Lab No,Sample Date,Sample ID,Farm Name,Manure Source,Pct Solid,Total N,NH-4,N Surface,N Incorp,N Inject,P2O5,K2O,S\r\n" +
                "Lab A,L1,2024-04-10,S1,Analyses Farm,Pit 1,6.5,30,20,9,12,12.5,6,21,2\r\n" +
                "Lab A,L2,2023-12-20,S2,Analyses Farm,Pit 1,7,28,18,8.5,11,12,6.5,20,2.1\r\n");
            using (var dlg = new DialogImportManureAnalysis())
            {
                // Two rows are read and two are added. A second import of the same file adds 0.
                Assert.Equal(2, dlg.LoadFile(file));
                // a sample of late December (winter) belongs to the next crop year
                Assert.Equal(2, dlg.Import(north.farmID));
                // Both samples are imported into crop year 2024, so the list of crop years holds
                // just that one year.
                Assert.Equal(new List<int> { 2024 }, dlg.CropYearsImported);
                // the same file again adds nothing
                Assert.Equal(2, dlg.LoadFile(file));
                Assert.Equal(0, dlg.Import(north.farmID));
            }

            // The analysis log control is hosted on a shown form and refreshed for 2024. The
            // average rows are then read from GetData once the control has been disposed.
            using (var form = new Form())
            using (var log = new UserControlManureAnalysisLog())
            {
                form.Controls.Add(log);
                form.Show();
                log.Init();
                log.RefreshManureAnalysisLog(2024);
            }
            // The true argument returns the average rows. There is one per season, and each
            // belongs to the pit.
            List<DejaDAL.ManureAnalysis> averages = GetData.Data.getManureAnalysis(north.farmID, 2024, true);
            Assert.Equal(2, averages.Count);
            Assert.All(averages, a => Assert.Equal(pit.ID, a.sourceID));
            // Each season holds a single sample, so each average equals that sample's N: 9 for the
            // April sample (code 2) and 8.5 for the December sample (code 1). These match the N
            // Surface column of the two rows.
            Assert.Equal(9, averages.Single(a => a.SeasonCode == 2).N);
            Assert.Equal(8.5, averages.Single(a => a.SeasonCode == 1).N);
        }

        /// <summary>
        /// A planned fall manure application and a fertilizer application are marked actual through
        /// SetIsActualApplication. The manure plan becomes actual, and daily log entries are
        /// written for crop year 2024.
        /// </summary>
        [Fact]
        public void PlannedFallManureAndFertilizerApplicationsMarkedActualGetDailyLogEntriesOfTheirCropYear()
        {
            DejaDAL.NutrientSources pit = NewFarm(Path.Combine(dir, "Plans.snapDb"), "Plans Farm", "Pit 1", out DejaDAL.Fields north);
            // A manure application of rate 3000 for North, built from the pit. It is forced to
            // planned before it is stored.
            DejaDAL.NutrientApps planned = GetData.Data.createApplication(north, pit, 3000, 0, 0, out DejaDAL.BiosolidSources bio);
            planned.IsActual = false;
            Assert.True(UpdateData.Data.AddToList(planned, true));
            AddFertilizer(north.farmID, "Starter 9-23-30", 9, 23, 30);
            // A fertilizer application of rate 2000 lb/acre, using the farm's only fertilizer
            // source for 2024.
            Assert.True(UpdateData.Data.AddToList(GetData.Data.createApplication(north, GetData.Data.getFertilizerSources(north.farmID, 2024).Single(), 2000, 0, 0), true));
            // The selection covers all fields, crop year 2024, the fall season and both source
            // kinds. It is limited to the two source names added next.
            var input = new TSetActualApplicationResults { CollectionType = SetCollection.AllFields, CropYear = 2024, Seasons = SetSeasons.Fall, SourceType = SetSource.Manure | SetSource.Fertilizer };
            input.SourceNames.AddRange(new[] { "Pit 1", "Starter 9-23-30" });

            int updated;
            using (CloseMessageBoxes())
                updated = new ImportDailyLog(new System.Drawing.Point(0, 0)).SetIsActualApplication(input);

            // The count is only checked to be at least one here.
            // MarkActualCountsTheApplicationsMarked pins it exactly.
            Assert.True(updated >= 1);
            Assert.True(GetData.Data.getNutrientApp(Guid.Empty, planned.ID).IsActual);
            // The list with argument 0 holds the manure entry, as its sourceID shows. The
            // fertilizer entry is read from the list with argument 1 at the end of the test.
            DejaDAL.NutrientDailyLog log = Assert.Single(GetData.Data.getDailyLogs(north.farmID, 2024, 0));
            Assert.Equal(north.ID, log.fieldID);
            Assert.Equal(pit.ID, log.sourceID);
            Assert.Equal(2024, Utility.Parsers.Data.getCropYear(log.AppDate));   // a fall date reads back as its crop year
            // A cross-reference links the new daily log entry back to the application it came
            // from.
            Assert.NotNull(GetData.Data.getDailyLogXrefByAppID(north.farmID, planned.ID));
            // 2000 lb/acre on 40 acres with no dry spreader known: 80,000 lb in 10,000 lb loads
            Assert.Equal(8, Assert.Single(GetData.Data.getDailyLogs(north.farmID, 2024, 1)).NumberOfLoads);
        }

        /// <summary>One click on Liquid, as the mouse gives it, switches the Shared Fertilizer List to the liquid fertilizers.</summary>
        [Fact]
        public void OneClickOnLiquidListsTheLiquidSharedFertilizers()
        {
            // Builds a fresh farm, then reloads the shared list from the program's shared file
            // before the dialog reads it.
            NewFarm(Path.Combine(dir, "Liquid.snapDb"), "Liquid Farm", "Pit 1", out _);
            SharedDataAccess.Data.Close();
            Assert.True(SharedDataAccess.Data.Init(Utility.Paths.SnapPlusSharedDBFile));
            using (var dlg = new DialogEditFertilizerList())
            {
                dlg.Init();   // as Nutrients > Shared Fertilizer List opens it
                dlg.Show();
                var liquid = (RadioButton)Find(dlg, "radioButtonSelLiquid");
                // The Win32 left-button-down (0x201) and left-button-up (0x202) messages are sent
                // to the radio button's protected WndProc through reflection, so its own mouse
                // handling runs. wParam is 1 (left button held) on down and 0 on up. lParam
                // 0x50005 packs x = 5 into the low word and y = 5 into the high word.
                foreach (int msg in new[] { 0x201, 0x202 })   // left button down and up at (5, 5)
                    typeof(RadioButton).GetMethod("WndProc", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic)
                        .Invoke(liquid, new object[] { Message.Create(liquid.Handle, msg, (IntPtr)(0x202 - msg), (IntPtr)0x50005) });
                // A single down/up pair is enough to check Liquid, uncheck Dry and fill the list
                // with the liquid fertilizers under their heading.
                Assert.True(liquid.Checked);
                Assert.False(((RadioButton)Find(dlg, "radioButtonSelDry")).Checked);
                Assert.Contains("------- Common liquid fertilizers -------", ((ListBox)Find(dlg, "listBoxFertilizer")).Items.Cast<string>());
            }
        }

        /// <summary>A shared liquid fertilizer picked in the Shared Fertilizer List shows its stored density (5), not the liquid default 11; a density changed alone enables Save.</summary>
        [Fact]
        public void PickedSharedLiquidFertilizerShowsItsStoredDensity()
        {
            NewFarm(Path.Combine(dir, "Density.snapDb"), "Density Farm", "Pit 1", out _);
            SharedDataAccess.Data.Close();
            Assert.True(SharedDataAccess.Data.Init(Utility.Paths.SnapPlusSharedDBFile));
            // A liquid fertilizer with a density of 5. That differs from the liquid default of 11,
            // so the density control shows which value was loaded.
            var fertilizer = new SharedDAL.FertilizerSources { ID = Guid.NewGuid(), Name = "Liquid 9-18-9", IsSolid = false, LiquidDensity = 5, N = 9, P2O5 = 18, K2O = 9 };
            Assert.True(GetShared.Data.AddToList(fertilizer));   // listed only; the shared file is not written
            try
            {
                using (var dlg = new DialogEditFertilizerList())
                {
                    dlg.Init();
                    dlg.Show();
                    var liquid = (RadioButton)Find(dlg, "radioButtonSelLiquid");
                    foreach (int msg in new[] { 0x201, 0x202 })   // a click on Liquid
                        typeof(RadioButton).GetMethod("WndProc", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic)
                            .Invoke(liquid, new object[] { Message.Create(liquid.Handle, msg, (IntPtr)(0x202 - msg), (IntPtr)0x50005) });
                    ((ListBox)Find(dlg, "listBoxFertilizer")).SelectedItem = "Liquid 9-18-9";
                    // The density comes from the picked fertilizer. Save stays disabled, because
                    // nothing has been edited yet.
                    Assert.Equal(5m, ((NumericUpDown)Find(dlg, "numericUpDownDensity")).Value);
                    // The following assert shows that changing only the density is enough to
                    // enable Save.
                    Assert.False(Find(dlg, "buttonSave").Enabled);
                    ((NumericUpDown)Find(dlg, "numericUpDownDensity")).Value = 12;   // a density changed alone is saved
                    Assert.True(Find(dlg, "buttonSave").Enabled);
                }
            }
            finally
            {
                // The fertilizer was added only to the in-memory shared list, so it is removed
                // again even if an assert fails. Otherwise later tests would see it in that list.
                SharedDataAccess.Data.FertilizerSourcesList.Remove(fertilizer);
            }
        }

        /// <summary>Add Manure with a name typed in other case that has a source in the year adds no second source.</summary>
        [Fact]
        public void AddManureRefusesANameWithASourceThatYear()
        {
            // The farm already has a 2024 source named "North Lagoon". Add Manure is then tried
            // with the same name in lower case.
            NewFarm(Path.Combine(dir, "AddManure.snapDb"), "Add Farm", "North Lagoon", out DejaDAL.Fields north);
            using (var form = new Form())
            using (var tab = new UserControlNutrientSources())
            {
                form.Controls.Add(tab);
                form.Show();
                tab.RefreshSources(2024);
                // While Add Manure is open, each tick fills the names dialog and clicks Save. Any
                // other modal form, such as a message box, is closed, so PerformClick returns.
                var timer = new Timer { Interval = 100 };
                timer.Tick += (s, e) => { foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => f.Modal).ToList())
                    if (f is DialogManureSourceNames) { Find(f, "comboBoxName").Text = "north lagoon"; ((Button)Find(f, "buttonSave")).PerformClick(); } else f.Close(); };
                timer.Start();
                using (timer)
                    ((Button)tab.Controls.Find("buttonAddManure", true).Single()).PerformClick();
            }
            // Still one source for 2024, so the case-different name did not add a second one.
            Assert.Single(GetData.Data.getNutrientSources(north.farmID, 2024));
        }

        /// <summary>Add Manure with a new name and the type left on its placeholder adds no source.</summary>
        [Fact]
        public void AddManureRefusesANewNameWithoutAType()
        {
            // Same setup as above, but the new name "East Pit" is typed and no manure type is
            // picked.
            NewFarm(Path.Combine(dir, "AddNoType.snapDb"), "No Type Farm", "North Lagoon", out DejaDAL.Fields north);
            using (var form = new Form())
            using (var tab = new UserControlNutrientSources())
            {
                form.Controls.Add(tab);
                form.Show();
                tab.RefreshSources(2024);
                var timer = new Timer { Interval = 100 };
                // Only the name is filled in before Save is clicked. Every other modal form is
                // closed.
                timer.Tick += (s, e) => { foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => f.Modal).ToList())
                    if (f is DialogManureSourceNames) { Find(f, "comboBoxName").Text = "East Pit"; ((Button)Find(f, "buttonSave")).PerformClick(); } else f.Close(); };
                timer.Start();
                using (timer)
                    ((Button)tab.Controls.Find("buttonAddManure", true).Single()).PerformClick();
            }
            // One source remains, the one NewFarm made, so the name without a type was not added.
            Assert.Single(GetData.Data.getNutrientSources(north.farmID, 2024));
        }

        /// <summary>Nutrient costs copied over a year that has costs of its own leave that year one row, with the copied prices.</summary>
        [Fact]
        public void NutrientCostsCopiedOverAYearLeaveItOneRow()
        {
            NewFarm(Path.Combine(dir, "Costs.snapDb"), "Cost Farm", "Dairy slurry", out DejaDAL.Fields field);
            // One cost row each for 2024 (N 0.6) and 2025 (N 0.4). The copy runs from 2024 onto
            // the year that already has its own row.
            Assert.True(UpdateData.Data.AddToList(new DejaDAL.NutrientCosts { ID = Guid.NewGuid(), farmID = field.farmID, CropYear = 2024, N = 0.6 }, true));
            Assert.True(UpdateData.Data.AddToList(new DejaDAL.NutrientCosts { ID = Guid.NewGuid(), farmID = field.farmID, CropYear = 2025, N = 0.4 }, true));

            // Copies the 2024 costs over 2025. The final argument is passed as true, and the call
            // is expected to return 0.
            Assert.Equal(0, NutrientSourcesTab.Data.CopyNutrientCosts(field.farmID, 2024, 2024, 2025, true));
            // Single fails if 2025 were left with two rows. N is the copied 0.6, not the 0.4 that
            // 2025 had before.
            Assert.Equal(0.6, Assert.Single(DataAccess.Data.NutrientCostsList, c => c.CropYear == 2025).N);
        }

        /// <summary>Mark actual counts the applications marked, not the daily log entries it also writes.</summary>
        [Fact]
        public void MarkActualCountsTheApplicationsMarked()
        {
            // One planned fall manure application, with no fertilizer.
            DejaDAL.NutrientSources pit = NewFarm(Path.Combine(dir, "Count.snapDb"), "Count Farm", "Pit 1", out DejaDAL.Fields north);
            DejaDAL.NutrientApps planned = GetData.Data.createApplication(north, pit, 3000, 0, 0, out _);
            planned.IsActual = false;
            Assert.True(UpdateData.Data.AddToList(planned, true));
            // Only manure is selected, and the selection is limited to the one source name.
            var input = new TSetActualApplicationResults { CollectionType = SetCollection.AllFields, CropYear = 2024, Seasons = SetSeasons.Fall, SourceType = SetSource.Manure };
            input.SourceNames.Add("Pit 1");
            using (CloseMessageBoxes())
                Assert.Equal(1, new ImportDailyLog(new System.Drawing.Point(0, 0)).SetIsActualApplication(input));
            // The call returned 1 for the one application, while one daily log entry was also
            // written. The return value counts applications, not log rows.
            Assert.Single(GetData.Data.getDailyLogs(north.farmID, 2024, 0));
        }

        /// <summary>
        /// A CSV log whose heading says "Spreader Rate" is read as a rate per acre, and the number
        /// of loads is worked out from it.
        /// </summary>
        [Fact]
        public void ACsvDailyLogWithASpreaderRateHeadingIsReadAsRates()
        {
            NewFarm(Path.Combine(dir, "CsvLog.snapDb"), "Csv Farm", "Pit 1", out DejaDAL.Fields north);
            string file = Path.Combine(dir, "Log.csv");
            // The one row applies 6000 on 20 acres from a spreader volume of 4000.
            File.WriteAllText(file, "Application Date,Driver,Field ID (Name),Acres Applied,Manure Source,Spreader Volume,Spreader Rate,Soil Conditions,Weather,Application,Notes\r\n" +
                "2024-04-15,Bob,North,20,Pit 1,4000,6000,dry,sunny,Surface,imp\r\n");
            using (var dlg = new DialogImportDailyLogPlus())
            {
                dlg.SetDefaultType(0);
                // SetDefaultType(0) is called before loading, as in the workbook import above. One
                // row is read and one row is added.
                Assert.Equal(1, dlg.LoadFile(file));
                Assert.Equal(1, dlg.Import(north.farmID));
            }
            DejaDAL.NutrientDailyLog imported = Assert.Single(GetData.Data.getDailyLogs(north.farmID, 2024, 0));
            // The rate is stored as given. The loads are derived from it rather than read from the
            // file.
            Assert.Equal(6000, imported.Rate);
            Assert.Equal(30, imported.NumberOfLoads);   // 20 ac x 6,000 / 4,000 per load
        }

        /// <summary>
        /// Two potash applications for the same field, season and rate, one planned and one actual.
        /// Delete Applications for Spring 2024 must remove only the planned one.
        /// </summary>
        [Fact]
        public void DeletePlannedFertilizerApplicationsKeepsTheActualOnes()
        {
            NewFarm(Path.Combine(dir, "DeletePlans.snapDb"), "Delete Farm", "Pit 1", out DejaDAL.Fields north);
            AddFertilizer(north.farmID, "Potash", 0, 0, 60);
            // The farm's 2024 potash source, found by name so its ID can be put on both
            // applications.
            DejaDAL.FertilizerSources potash = GetData.Data.getFertilizerSources(north.farmID, 2024, true).Single(f => f.fertilizerName == "Potash");
            // Adds the planned (false) application first, then the actual (true) one. The two
            // differ only in IsActual and their IDs.
            foreach (bool actual in new[] { false, true })
                Assert.True(UpdateData.Data.AddToList(new DejaDAL.FertilizerApps { ID = Guid.NewGuid(), farmID = north.farmID, fieldID = north.ID, sourceID = potash.ID, sourceName = "Potash", CropYear = 2024, Season = "Spring", SeasonCode = 2, IsSolid = true, Rate = 100, IsActual = actual }, true));
            // Any modal form with an OK button gets OK clicked. The text is compared without "&",
            // because a mnemonic marker may sit in the button text. A modal form without an OK
            // button is closed.
            var timer = new Timer { Interval = 100 };   // answers OK to the confirmation and the result message
            // This OK-or-close choice is made on every tick, so both the confirmation and the
            // result message are answered.
            timer.Tick += (s, e) => { foreach (Form form in Application.OpenForms.Cast<Form>().ToList()) if (form.Modal) { Button ok = form.Controls.OfType<Button>().FirstOrDefault(b => b.Text.Replace("&", "") == "OK"); if (ok != null) ok.PerformClick(); else form.Close(); } };
            using (var dlg = new DialogFertilizerBlend())
            using (timer)
            {
                dlg.Init(0, 2024);   // as Nutrients > Fertilizer Blend Calculator opens it
                dlg.Show();
                ((Button)Find(dlg, "buttonDeleteApplications")).PerformClick();
                ((ComboBox)Find(dlg, "comboBoxDeleteCropYear")).SelectedItem = "2024";
                var seasons = (CheckedListBox)Find(dlg, "checkedListBoxDeleteSeasons");
                seasons.SetItemChecked(seasons.Items.IndexOf("Spring"), true);
                // The timer is started only now, so it answers just the windows that the Delete
                // click opens.
                timer.Start();
                ((Button)Find(dlg, "buttonDelete")).PerformClick();
            }
            // One application remains for 2024, and it is the actual one.
            Assert.True(Assert.Single(GetData.Data.getFertilizerApps(north.farmID, 2024)).IsActual);   // "Actual applications are not deleted."
        }

        /// <summary>A lime source's NI changed from 60-69 to 80-89 in Edit Lime rescales that year's applications by 85 / 65.</summary>
        [Fact]
        public void ANewLimeNIRescalesTheApplicationsOfItsYear()
        {
            NewFarm(Path.Combine(dir, "Lime.snapDb"), "Lime Farm", "Pit 1", out DejaDAL.Fields north);
            // A lime source with NI 65, which lies in the 60-69 range.
            var lime = new DejaDAL.LimeSources { ID = Guid.NewGuid(), farmID = north.farmID, limeName = "Aglime", CropYear = 2024, NI = 65 };
            Assert.True(UpdateData.Data.AddToList(lime, true));
            // A lime application of rate 2 for North. Its TotalAt65NI is recorded before the edit.
            Assert.True(UpdateData.Data.AddToList(GetData.Data.createApplication(north, lime, 2), true));
            double before = Assert.Single(GetData.Data.getLimeApps(north.farmID, 2024)).TotalAt65NI;
            var timer = new Timer { Interval = 100 };   // picks 80-89 as the new NI and closes the result message
            // On each tick, a DialogComboBox gets 80-89 selected and its DialogResult set to OK,
            // which ends its modal loop. Any other modal form is closed.
            timer.Tick += (s, e) => { foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => f.Modal).ToList())
                if (f is DialogComboBox) { f.Controls.OfType<ComboBox>().Single().SelectedItem = "80-89"; f.DialogResult = DialogResult.OK; } else f.Close(); };
            using (var dlg = new DialogEditLime())
            using (timer)
            {
                dlg.SetCropYear(2024);   // as Nutrients > Lime opens it, listing the sources of 2024
                dlg.Show();
                timer.Start();
                ((Button)Find(dlg, "buttonEdit")).PerformClick();
            }
            // The midpoints are 85 for the new range and 65 for the old. For example, a total of
            // 130 becomes 130 × 85 / 65 = 170. The comparison allows 6 decimal places.
            Assert.Equal(before * 85 / 65, Assert.Single(GetData.Data.getLimeApps(north.farmID, 2024)).TotalAt65NI, 6);
        }

        /// <summary>Two farm fertilizers shared with Save in the Shared Fertilizer List are both in the shared file.</summary>
        [Fact]
        public void TwoFarmFertilizersSharedAreBothInTheSharedFile()
        {
            // Two farm fertilizers are each picked in the Shared Fertilizer List and saved.
            // Reopening the shared file then lists both of them.
            NewFarm(Path.Combine(dir, "ShareTwo.snapDb"), "Share Farm", "Pit 1", out DejaDAL.Fields north);
            AddFertilizer(north.farmID, "Starter 9-23-30", 9, 23, 30);
            AddFertilizer(north.farmID, "Potash 0-0-61", 0, 0, 61);
            string shared = Path.Combine(dir, "ShareTwo.sqlite");   // a copy, as the save writes the shared file
            File.Copy(Utility.Paths.SnapPlusSharedDBFile, shared);
            SharedDataAccess.Data.Close();
            Assert.True(SharedDataAccess.Data.Init(shared));
            // The current crop year is saved here and restored in finally, because it is shared by
            // everything else that runs in the process.
            int year = GetData.Data.getCurrentCropYear();
            GetData.Data.setCurrentCropYear(2024);   // the farm's fertilizers are of 2024
            try
            {
                using (var dlg = new DialogEditFertilizerList())
                {
                    dlg.Init();
                    dlg.Show();
                    foreach (string name in new[] { "Starter 9-23-30", "Potash 0-0-61" })
                    {
                        ((ListBox)Find(dlg, "listBoxFertilizer")).SelectedItem = name;   // "Click on the Save button to share this fertilizer."
                        using (CloseMessageBoxes())
                            ((Button)Find(dlg, "buttonSave")).PerformClick();
                    }
                }
                SharedDataAccess.Data.Close();
                Assert.True(SharedDataAccess.Data.Init(shared));
                // Closing and reopening the copy reads the list back from disk. The names are
                // sorted, so the order in which they were saved does not matter.
                Assert.Equal(new[] { "Potash 0-0-61", "Starter 9-23-30" }, SharedDataAccess.Data.FertilizerSourcesList.Select(f => f.Name).OrderBy(n => n));
            }
            finally
            {
                // Puts back the crop year and the real shared file. A later test then does not
                // work on this copy or this year.
                GetData.Data.setCurrentCropYear(year);
                SharedDataAccess.Data.Close();
                SharedDataAccess.Data.Init(Utility.Paths.SnapPlusSharedDBFile);
            }
        }

        /// <summary>The first fertilizer of the shared list, edited and saved in the Shared Fertilizer List, is still listed once.</summary>
        [Fact]
        public void TheFirstSharedFertilizerEditedAndSavedIsListedOnce()
        {
            // A fertilizer put first in the shared list is edited and saved. The list keeps its
            // count, and the entry is updated in place.
            NewFarm(Path.Combine(dir, "FirstShared.snapDb"), "First Farm", "Pit 1", out _);
            string shared = Path.Combine(dir, "Shared.sqlite");   // a copy, as the save writes the shared file
            File.Copy(Utility.Paths.SnapPlusSharedDBFile, shared);
            SharedDataAccess.Data.Close();
            Assert.True(SharedDataAccess.Data.Init(shared));
            try
            {
                var fertilizer = new SharedDAL.FertilizerSources { ID = Guid.NewGuid(), Name = "Dry 10-10-10", IsSolid = true, LiquidDensity = 1, N = 10, P2O5 = 10, K2O = 10 };
                // Insert at index 0 makes this the first entry of the shared list.
                SharedDataAccess.Data.FertilizerSourcesList.Insert(0, fertilizer);
                // The count before the edit. If the save added the entry again, the count would
                // grow by one.
                int count = SharedDataAccess.Data.FertilizerSourcesList.Count;
                using (var dlg = new DialogEditFertilizerList())
                {
                    dlg.Init();
                    dlg.Show();
                    ((ListBox)Find(dlg, "listBoxFertilizer")).SelectedItem = "Dry 10-10-10";
                    ((NumericUpDown)Find(dlg, "numericUpDownN")).Value = 12;
                    using (CloseMessageBoxes())
                        ((Button)Find(dlg, "buttonSave")).PerformClick();
                }
                // The count is unchanged, and the single "Dry 10-10-10" now has N 12.
                Assert.Equal(count, SharedDataAccess.Data.FertilizerSourcesList.Count);
                Assert.Equal(12, SharedDataAccess.Data.FertilizerSourcesList.Single(f => f.Name == "Dry 10-10-10").N);
            }
            finally
            {
                SharedDataAccess.Data.Close();
                SharedDataAccess.Data.Init(Utility.Paths.SnapPlusSharedDBFile);
            }
        }

        /// <summary>
        /// A manure name that no source uses, only a rotation application, must not be deletable.
        /// </summary>
        [Fact]
        public void AManureNameUsedOnlyByARotationIsNotDeleted()
        {
            // This farm has no field or source. The name's only use is the rotation application
            // added below.
            var farm = TestFarm.Create(Path.Combine(dir, "Rotation use.snapDb"), new DejaDAL.Farms { Name = "Rotation Farm" });
            var name = new DejaDAL.NutrientNames { ID = Guid.NewGuid(), farmID = farm.ID, Name = "Pit 1", NutrientType = "Dairy, liquid" };
            Assert.True(UpdateData.Data.AddToList(name, true));
            var rotation = new DejaDAL.Rotations { ID = Guid.NewGuid(), farmID = farm.ID, Name = "Cg" };
            var corn = new DejaDAL.RotationData { ID = Guid.NewGuid(), farmID = farm.ID, rotationID = rotation.ID, RotYear = 1, Crop = "Corn grain" };
            Assert.True(UpdateData.Data.AddToList(rotation, true) && UpdateData.Data.AddToList(corn, true));
            // The application refers to the name only through sourceName "Pit 1", on the corn year
            // of the rotation.
            Assert.True(UpdateData.Data.AddToList(new DejaDAL.RotationApps { ID = Guid.NewGuid(), farmID = farm.ID, rotationID = rotation.ID, rotYearID = corn.ID,
                sourceName = "Pit 1", SourceClass = Utility.Lists.Data.NutrientClassStr[0], Rate = 5000 }, true));

            // The delete returns false, and the name is still in the list once.
            Assert.False(UpdateData.Data.DeleteFromDatabase(name, true));
            Assert.Single(DataAccess.Data.NutrientNamesList, n => n.Name == "Pit 1");
        }

        /// <summary>
        /// Invokes a non-public instance method on the object's runtime type and returns whatever
        /// it returns. The tests use it to call the daily log's handlers directly.
        /// </summary>
        private static object Call(object target, string method, params object[] args) =>
            target.GetType().GetMethod(method, System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).Invoke(target, args);

        /// <summary>Two daily log rows of 30,000 gallons merged into one application; the second row unchecked leaves the first row's 30,000.</summary>
        [Fact]
        public void UncheckingOneOfTwoMergedDailyLogRowsKeepsTheOtherRowsAmount()
        {
            // Two log rows that differ only in driver are merged into one application. Removing
            // the second row leaves the first row's amount.
            DejaDAL.NutrientSources pit = NewFarm(Path.Combine(dir, "Merged.snapDb"), "Log Farm", "Pit 1", out DejaDAL.Fields north);
            // Each row is 10 loads × 3000 = 30,000, so the two merged rows give 60,000.
            foreach (string driver in new[] { "Ann", "Bob" })   // same field, source, day and season
                Assert.True(UpdateData.Data.AddToList(new DejaDAL.NutrientDailyLog { ID = Guid.NewGuid(), farmID = north.farmID, fieldID = north.ID, fieldName = "North", sourceID = pit.ID, sourceName = "Pit 1",
                    sourceClass = "Manure", DriverName = driver, CropYear = 2024, AppDate = "2024-05-10", Season = "Spring", SeasonCode = 2, Application = "Surface", AcresApplied = 40, SpreaderVolume = 3000, NumberOfLoads = 10 }, true));
            using (var form = new Form())
            {
                var log = new UserControlDailyLog();
                form.Controls.Add(log);
                form.Show();
                // The farms and current fields are refreshed before Init, because the daily log
                // works on the current field.
                FarmsTab.Data.RefreshFarms();
                FieldsTab.Data.RefreshCurrentFields();   // North is the current field
                log.Init();
                log.RefreshDailyLog(2024);
                // Adds the rows to the applications. Both rows share a field, source, day and
                // season, so they become a single application of 60,000.
                Call(log, "addToApplications", false, new SnapPlusV2.Events.NutrientPlannerAppliedEventArgs(), 0);   // Unchecked only
                Assert.Equal(60000, Assert.Single(GetData.Data.getNutrientApps(north.farmID, north.ID, 2024)).TotalApplied);
                Call(log, "RemoveRowFromApplications", 1);   // "Remove log row from SnapPlus applications for edit."
                // The application remains, now holding only the first row's 30,000.
                Assert.Equal(30000, Assert.Single(GetData.Data.getNutrientApps(north.farmID, north.ID, 2024)).TotalApplied);
            }
        }

        /// <summary>A season picked in a daily log row is committed as one undo step.</summary>
        [Fact]
        public void ASeasonPickedInTheDailyLogIsCommitted()
        {
            // A single Spring log row is created, and its season cell is changed in the grid.
            DejaDAL.NutrientSources pit = NewFarm(Path.Combine(dir, "Season.snapDb"), "Log Farm", "Pit 1", out DejaDAL.Fields north);
            Assert.True(UpdateData.Data.AddToList(new DejaDAL.NutrientDailyLog { ID = Guid.NewGuid(), farmID = north.farmID, fieldID = north.ID, fieldName = "North", sourceID = pit.ID, sourceName = "Pit 1",
                sourceClass = "Manure", CropYear = 2024, AppDate = "2024-05-10", Season = "Spring", SeasonCode = 2, Application = "Surface", AcresApplied = 40, SpreaderVolume = 3000, NumberOfLoads = 10 }, true));
            var done = new List<string>();
            // Collects the caption of every undo step that completes while the handler is
            // attached.
            EventHandler<DejaVu.UndoRedoDoneEventArgs> onDone = (s, e) => done.Add(e.Caption);
            using (var form = new Form())
            {
                var log = new UserControlDailyLog();
                form.Controls.Add(log);
                form.Show();
                FarmsTab.Data.RefreshFarms();
                FieldsTab.Data.RefreshCurrentFields();   // North is the current field
                log.Init();
                log.RefreshDailyLog(2024);
                var grid = (DataGridView)log.Controls.Find("dataGridViewDailyLog", true).Single();
                // UndoRedoDone is static. It is detached in finally, so later tests do not add to
                // this list.
                DejaVu.UndoRedoManager.UndoRedoDone += onDone;
                try { grid.Rows[0].Cells["ColumnSeason"].Value = "Summer"; }
                finally { DejaVu.UndoRedoManager.UndoRedoDone -= onDone; }
            }
            // Changing the season cell completes an undo step with this caption.
            Assert.Contains("DailyLog::SetToSurface", done);
        }

        /// <summary>Cancel in the delete dialog of Add to applications disposes the dialog and restores the cursor.</summary>
        [Fact]
        public void CancellingTheDeleteDialogOfTheRecordLogDisposesItAndRestoresTheCursor()
        {
            // A farm with no log rows. The delete dialog is expected to appear, and the test
            // cancels it.
            NewFarm(Path.Combine(dir, "CancelDelete.snapDb"), "Log Farm", "Pit 1", out _);
            Form cancelled = null;
            var timer = new Timer { Interval = 100 };
            // Each open delete dialog is kept in cancelled and given DialogResult Cancel, which
            // ends its modal loop.
            timer.Tick += (s, e) => { foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => f is DialogDeletePlannedManureApps).ToList()) { cancelled = f; f.DialogResult = DialogResult.Cancel; } };
            using (var form = new Form())
            using (timer)
            {
                var log = new UserControlDailyLogPlus();
                form.Controls.Add(log);
                form.Show();
                timer.Start();
                // addToApplications, called through reflection, returns "Operation cancelled" once
                // the dialog has been cancelled.
                Assert.Equal("Operation cancelled", Call(log, "addToApplications", true, new SnapPlusV2.Events.NutrientPlannerAppliedEventArgs(), 0));
            }
            // After the cancel, the dialog has been disposed and the cursor is back to Default.
            Assert.True(cancelled.IsDisposed);
            Assert.Equal(Cursors.Default, Cursor.Current);
        }

        /// <summary>The applications by season of a range with manure only show its Available and Remaining columns.</summary>
        [Fact]
        public void ApplicationsBySeasonShowAvailableAndRemainingForManureOnly()
        {
            // The only source of 2024 is the pit made by NewFarm, so the range holds manure only.
            NewFarm(Path.Combine(dir, "BySeason.snapDb"), "Season Farm", "Pit 1", out DejaDAL.Fields north);
            using (var dlg = new DialogNutrientApplicationsBySeason())
            {
                // Init is called without Show. The test reads the columns' Visible property after
                // Init alone.
                dlg.Init(north.farmID, 2024);
                var grid = (DataGridView)Find(dlg, "dataGridViewSource");
                Assert.True(grid.Columns["ColumnAvailable"].Visible);
                Assert.True(grid.Columns["ColumnRemaining"].Visible);
            }
        }

        /// <summary>The manure blend opened for a crop year with no manure source still sets up its page.</summary>
        [Fact]
        public void TheManureBlendOpensForACropYearWithoutManure()
        {
            // The farm's manure source belongs to 2024 only, so 2023 has none.
            NewFarm(Path.Combine(dir, "NoManure.snapDb"), "Blend Farm", "Pit 1", out _);   // manure of 2024 only
            using (var dlg = new DialogFertilizerBlend())
            {
                // Init(1, ...) opens the manure blend, as labelSource shows. The crop year is
                // 2023.
                dlg.Init(1, 2023);
                dlg.Show();
                Assert.Equal("Manure sources", Find(dlg, "labelSource").Text);
                // The page is still set up for a year with no manure: the delete list holds four
                // seasons.
                Assert.Equal(4, ((CheckedListBox)Find(dlg, "checkedListBoxDeleteSeasons")).Items.Count);
            }
        }

        /// <summary>The farm blend page of a dialog for North, needing 180 N, 30 P2O5 and 45 K2O, with a starter and urea.</summary>
        private static DialogFertilizerBlend OpenFarmBlend(string file)
        {
            // Same setup as the farm blend test above, but without potash: North with 40 acres and
            // needs of 180 N, 30 P2O5 and 45 K2O, plus a starter and urea.
            NewFarm(file, "Blend Farm", "Pit 1", out DejaDAL.Fields north);
            DejaDAL.ModelResultsNM needs = GetData.Data.getModelResultsNM(north.farmID, north.ID, 2024);
            needs.NetRecN = -180; needs.NetRecP2O5 = -30; needs.NetRecK2O = -45;
            AddFertilizer(north.farmID, "Starter 9-23-30", 9, 23, 30);
            AddFertilizer(north.farmID, "Urea", 46, 0, 0);
            // The dialog is returned to the caller, which disposes of it in a using block.
            var dlg = new DialogFertilizerBlend();
            dlg.Init(0, 2024);
            dlg.Show();
            ((Button)Find(dlg, "buttonNextPage")).PerformClick();
            ((RadioButton)Find(dlg, "radioButtonFields")).Checked = true;
            ((Button)Find(dlg, "buttonAddAll")).PerformClick();   // North, the farm's one field
            ((Button)Find(dlg, "buttonNextPage")).PerformClick();
            // The dialog is returned shown, on the page where the nutrient combos and
            // listBoxResults are used.
            return dlg;
        }

        /// <summary>Picks a source in a nutrient box and recalculates as a pick does; returns the results list.</summary>
        private static string PickBlendSource(DialogFertilizerBlend dlg, string combo, string source)
        {
            var box = (ComboBox)Find(dlg, combo);
            // A null source selects index 0, which the test of cleared results uses as the "no
            // source picked" entry.
            box.SelectedIndex = source == null ? 0 : box.Items.Cast<object>().ToList().FindIndex(i => i.ToString().Contains(source));
            ((RadioButton)Find(dlg, "radioButtonAverageNeeds")).PerformClick();
            // The result lines are joined with "\n", as in the local Blend function above.
            return string.Join("\n", ((ListBox)Find(dlg, "listBoxResults")).Items.Cast<object>());
        }

        /// <summary>A blend of 100 lb starter and 500 lb urea gives North one blend application of 600 lb/acre.</summary>
        [Fact]
        public void ABlendOfTwoSourcesGivesEachFieldABlendApplicationOfTheirSummedRates()
        {
            // Starter at 100 lb/acre and urea at 500 lb/acre on North's 40 acres.
            using (DialogFertilizerBlend dlg = OpenFarmBlend(Path.Combine(dir, "TwoSources.snapDb")))
            {
                PickBlendSource(dlg, "comboBoxP2O5", "Starter");
                PickBlendSource(dlg, "comboBoxN", "Urea");
                // The blend applications are read from the dialog's private field
                // GridDataBlendSource through reflection.
                var blends = (List<DejaDAL.FertilizerApps>)typeof(DialogFertilizerBlend).GetField("GridDataBlendSource", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(dlg);
                DejaDAL.FertilizerApps blend = Assert.Single(blends);
                Assert.Equal(600, blend.Rate);
                Assert.Equal(24000, blend.TotalApplied);   // 100 + 500 lb/acre on 40 acres
                // Both sources cover North's 40 acres. The blend uses those acres, not 80.
                Assert.Equal(40, blend.AppliedAcres);      // the sources' acres, not their sum
            }
        }

        /// <summary>The blend's results are cleared when a rerun has no source left.</summary>
        [Fact]
        public void TheBlendResultsAreClearedWhenNoSourceIsLeftPicked()
        {
            // The starter's results are checked first, so the empty string below shows that the
            // results were cleared.
            using (DialogFertilizerBlend dlg = OpenFarmBlend(Path.Combine(dir, "NoSourceLeft.snapDb")))
            {
                Assert.Contains("Rate:     2000 lbs/acre of  Starter 9-23-30", PickBlendSource(dlg, "comboBoxP2O5", "Starter"));
                // Index 0 leaves no source picked, and the rerun empties listBoxResults.
                Assert.Equal("", PickBlendSource(dlg, "comboBoxP2O5", null));
            }
        }

        /// <summary>A 1,000 lb/acre spreader minimum leaves every rate of the starter and urea blend at 0; no NaN formulation is shown.</summary>
        [Fact]
        public void ABlendWhoseRatesAreAllUnderTheSpreaderMinimumShowsNoNaNFormulation()
        {
            // The dialog's spreader minimum is raised after the blend page is open.
            using (DialogFertilizerBlend dlg = OpenFarmBlend(Path.Combine(dir, "UnderMinimum.snapDb")))
            {
                // A minimum of 1000 lb/acre is set through reflection, above both the 100 and 500
                // lb/acre rates. The increment is set to 10.
                typeof(DialogFertilizerBlend).GetField("SpreaderMinRate", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).SetValue(dlg, 1000.0);
                typeof(DialogFertilizerBlend).GetField("SpreaderIncRate", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).SetValue(dlg, 10.0);
                PickBlendSource(dlg, "comboBoxP2O5", "Starter");
                // With every rate at 0, the total is 0 lb. A percentage taken over that total
                // would be NaN.
                string results = PickBlendSource(dlg, "comboBoxN", "Urea");
                Assert.Contains("The spreader minimum rate may be too high", results);
                // The results show the minimum-rate warning and contain no "NaN" text.
                Assert.DoesNotContain("NaN", results);
            }
        }

        /// <summary>The daily log opened first fills its grid in Init, for the nutrient sources tab's crop year.</summary>
        [Fact]
        public void TheDailyLogFillsItsGridOnItsFirstInit()
        {
            // A single Spring log row for 2024 is created, then the daily log is opened for the
            // first time.
            DejaDAL.NutrientSources pit = NewFarm(Path.Combine(dir, "FirstInit.snapDb"), "Log Farm", "Pit 1", out DejaDAL.Fields north);
            Assert.True(UpdateData.Data.AddToList(new DejaDAL.NutrientDailyLog { ID = Guid.NewGuid(), farmID = north.farmID, fieldID = north.ID, fieldName = "North", sourceID = pit.ID, sourceName = "Pit 1",
                sourceClass = "Manure", CropYear = 2024, AppDate = "2024-05-10", Season = "Spring", SeasonCode = 2, Application = "Surface", AcresApplied = 40, SpreaderVolume = 3000, NumberOfLoads = 10 }, true));
            // The daily log takes its crop year from this field. That is why RefreshDailyLog is
            // not called in this test.
            NutrientSourcesTab.Data._CurrentCropYear = 2024;
            using (var form = new Form())
            {
                var log = new UserControlDailyLog();
                form.Controls.Add(log);
                form.Show();
                FarmsTab.Data.RefreshFarms();
                FieldsTab.Data.RefreshCurrentFields();   // North is the current field
                // Init alone must fill the grid. The one row is counted next.
                log.Init();
                Assert.Equal(1, ((DataGridView)log.Controls.Find("dataGridViewDailyLog", true).Single()).Rows.Count);
            }
        }
    }
}

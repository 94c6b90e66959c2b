/*
 * Each test opens a farm database of its own in a new temp folder and closes the process-wide farm
 * session before and after, so no farm is carried from one test to the next. The folder is deleted
 * in the finally block, and errors from that delete are ignored. Lookup-based tests first load the
 * lookup database from its default path. The UI tests build the Grazing, Animal Units and Manure
 * Analysis controls in code and drive them through their buttons and grid cells. They then read
 * back, through GetData, what those controls stored.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using SnapPlusV2.Dialogs;
using Xunit;

namespace SnapPlus.Tests
{
    /// <summary>
    /// The grazing herd job's lookups, made as the Grazing tab makes them: the animal types of a
    /// Dairy herd (solid manure in lbs), the daily manure rate and the animal-unit factor of the type picked;
    /// and the grazing estimator's rate for a herd of the tab. Also the manure analysis log's
    /// averages.
    /// </summary>
    [Collection("FarmDatabase")]
    public class GrazingTests
    {
        [Fact]
        public void ADairyHerdListsAnimalTypesWithTheirDailyManure()
        {
            // The lookup is loaded before the lists are read, because this test may run before any
            // other test that loads it.
            GetLookup.Data.InitializeLookup(Utility.Paths.SnapPlusLookupDBFile);
            var types = GetLookup.Data.fillAnimalTypeListFromGroup("Dairy", true, "lbs", true);
            Assert.NotEmpty(types);
            // Single fails unless exactly one listed type contains "Heifers". That whole entry is
            // then passed to both rate lookups, so the list's text is what those lookups match on.
            string heifers = types.Single(t => t.Contains("Heifers"));
            Assert.Equal(65.0, GetLookup.Data.getAnimalManureProductionRate(heifers, true, "lbs/day"));
            Assert.Equal(0.6, GetLookup.Data.getAnimalUnitsByType(heifers).EqFactorNR243);   // the AU column: head x factor
        }

        [Fact]
        public void TheGrazingEstimatorSpreadsTheHerdsDailyManureOverThePasture()
        {
            // The folder name carries a new GUID, so each run writes a farm file no earlier run
            // left behind.
            string dir = Path.Combine(Path.GetTempPath(), "snapplus-grazing-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            // Any farm still open from an earlier test is closed, so the farm created next is the
            // one the estimator reads.
            GetData.Data.CloseData();
            try
            {
                var farm = TestFarm.Create(Path.Combine(dir, "Grazing.snapDb"), new DejaDAL.Farms { Name = "Grazing Farm" });
                // 40 heifers (65 lb/day) and 25 milk cows (150 lb/day): the tab stores 3.175 tons/day
                Assert.True(UpdateData.Data.AddToList(new DejaDAL.GrazingHerds { ID = Guid.NewGuid(), farmID = farm.ID, CropYear = 2024, HerdName = "Dairy Herd", AnimalGroup = "Dairy", TotalDailyProduction = 3.175 }, true));
                // The dialog reads the herds of the year given to Init. It must see the herd
                // stored above, so that herd is added before the dialog opens.
                using (var dlg = new DialogGrazingEstimator(0, 0))
                {
                    dlg.Init(2024);   // as the Grazing tab's Grazing Est button opens it
                    dlg.Show();
                    // Add puts one new rate row in the grid, and the cells below fill it in as a
                    // user would.
                    dlg.Controls.OfType<Button>().Single(b => b.Text == "Add").PerformClick();
                    DataGridViewRow row = dlg.Controls.OfType<DataGridView>().Single().Rows[0];
                    row.Cells[1].Value = "Dairy Herd";
                    row.Cells[3].Value = 20.0;   // acres
                    row.Cells[4].Value = 60;     // days
                    row.Cells[5].Value = 50;     // % of the time
                }
                // By the time the dialog is disposed, exactly one rate is stored for the farm and
                // year: the row made by Add.
                DejaDAL.GrazingRates rate = Assert.Single(GetData.Data.getGrazingRates(farm.ID, 2024));
                // The herd's 3.175 tons/day times 2000 gives 6,350 lb/day, so the estimator reads
                // the herd's stored total rather than recounting animals.
                Assert.Equal(6350, rate.TotalLbsPerDay);
                // The steps are 6,350 x 60 = 381,000 lb, then half of that for 50 % is 190,500 lb,
                // then divided over 20 ac is 9,525 lb/ac, which is 4.7625 tons. The assert expects
                // this at two decimals.
                Assert.Equal(4.76, rate.ApplicationRate);   // 6,350 lb x 60 days x 50 % / 20 ac / 2000
            }
            finally
            {
                GetData.Data.CloseData();
                try { Directory.Delete(dir, true); } catch { }
            }
        }

        /// <summary>
        /// A grazing rate stored without grazing days and percent of time grazed (columns with no
        /// default) is read with 0 for both when the farm is opened, and the farm's rates load.
        /// </summary>
        [Fact]
        public void AGrazingRateStoredWithoutItsDaysLoadsWithNoDays()
        {
            string dir = Path.Combine(Path.GetTempPath(), "snapplus-grazing-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            GetData.Data.CloseData();
            try
            {
                string file = Path.Combine(dir, "Grazing.snapDb");
                var farm = TestFarm.Create(file, new DejaDAL.Farms { Name = "Grazing Farm" });
                // The farm session is closed so the raw SQLite connection below writes to a file
                // the program no longer holds open.
                GetData.Data.CloseData();
                using (var db = new System.Data.SQLite.SQLiteConnection("Data Source=" + file + ";Version=3;"))
                {
                    db.Open();
                    using (var cmd = db.CreateCommand())
                    {
                        // GrazingDays and PercentTimeGrazed are left out of the column list, so
                        // the row is stored with no value for either.
                        cmd.CommandText = "INSERT INTO GrazingRates (ID,farmID,Name,UseHerd,HerdName,HerdID,CropYear,TotalLbsPerDay,PastureSize,ApplicationRate)"
                            + " VALUES (@id,@farm,'Dairy Herd',0,'Dairy Herd',@herd,2024,6350,20,4.76)";
                        cmd.Parameters.AddWithValue("@id", Guid.NewGuid().ToString());
                        cmd.Parameters.AddWithValue("@farm", farm.ID.ToString());
                        cmd.Parameters.AddWithValue("@herd", Guid.Empty.ToString());
                        cmd.ExecuteNonQuery();
                    }
                }

                // The farm is opened as the program opens it, and a result of 0 or more is taken
                // as success. The rates read next therefore come from the file, not from memory.
                Assert.True(GetData.Data.InitializeData(file) >= 0);
                DejaDAL.GrazingRates rate = Assert.Single(GetData.Data.getGrazingRates(farm.ID, 2024));
                Assert.Equal(0, rate.GrazingDays);
                Assert.Equal(0, rate.PercentTimeGrazed);
                // The stored application rate is read unchanged even though its days and percent
                // load as 0, so it is not recomputed on load.
                Assert.Equal(4.76, rate.ApplicationRate);
            }
            finally
            {
                GetData.Data.CloseData();
                try { Directory.Delete(dir, true); } catch { }
            }
        }

        [Fact]
        public void AnimalUnitsShownAgainKeepEachHeadCountOnItsAnimalRow()
        {
            string dir = Path.Combine(Path.GetTempPath(), "snapplus-au-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            GetData.Data.CloseData();
            try
            {
                GetLookup.Data.InitializeLookup(Utility.Paths.SnapPlusLookupDBFile);
                var farm = TestFarm.Create(Path.Combine(dir, "AU.snapDb"), new DejaDAL.Farms { Name = "AU Farm" });
                // The Farms tab is initialised and refreshed, which the animal-units grid needs
                // before it can read the current farm.
                SnapPlusV2.Tabs.FarmsTab.Data.Init();
                SnapPlusV2.Tabs.FarmsTab.Data.RefreshFarms();
                using (var au = new SnapPlusV2.Tabs.UserControlAnimalUnitsGrid())
                {
                    au.Init();
                    au.refreshAnimalUnits(2024);   // the tab's first visit makes the 20 animal rows
                    // The head count is changed in the animal-unit list held by GetData, not in
                    // the grid. The second refresh must then carry the count onto the matching
                    // grid row.
                    GetData.Data.getAnimalUnitsByYear(farm.ID, 2024).Single(a => a.AnimalCode == 1).StateNumber = 100;   // milking and dry cows
                    au.refreshAnimalUnits(2024);   // the tab shown again
                    DataGridView grid = au.Controls.Find("dataGridViewAU", true).OfType<DataGridView>().Single();
                    // The cell holds text, so the count is compared as the string "100".
                    Assert.Equal("100", grid.Rows[2].Cells[2].Value);   // row 2: Milking and Dry Cows, c. Current Number
                }
            }
            finally
            {
                GetData.Data.CloseData();
                try { Directory.Delete(dir, true); } catch { }
            }
        }

        /// <summary>
        /// A summer log row relabelled Fall moves to the next crop year; leaving its cell leaves
        /// the averages of the year shown as they were.
        /// </summary>
        [Fact]
        public void ALogRowMovedToTheNextYearLeavesTheAveragesShown()
        {
            string dir = Path.Combine(Path.GetTempPath(), "snapplus-analysis-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            GetData.Data.CloseData();
            try
            {
                GetLookup.Data.InitializeLookup(Utility.Paths.SnapPlusLookupDBFile);
                var farm = TestFarm.Create(Path.Combine(dir, "Analysis.snapDb"), new DejaDAL.Farms { Name = "Analysis Farm" });
                // Each sample needs a nutrient source, and that source is copied from a nutrient
                // name for 2024.
                var name = new DejaDAL.NutrientNames { ID = Guid.NewGuid(), farmID = farm.ID, Name = "Pit 1", NutrientType = "Dairy, liquid" };
                Assert.True(UpdateData.Data.AddToList(name, true));
                DejaDAL.NutrientSources pit = GetData.Data.copyToNutrientSource(name, 2024);
                pit.ID = Guid.NewGuid();
                Assert.True(UpdateData.Data.AddToList(pit, true));
                // Each sample's season code comes from its date. This makes S1 (August) and S2
                // (July) the summer group, code 3, and S3 (April) code 2.
                foreach (var (sample, date, n) in new[] { ("S1", "2024-08-10", 4.0), ("S2", "2024-07-10", 8.0), ("S3", "2024-04-10", 10.0) })
                    Assert.True(UpdateData.Data.AddToList(new DejaDAL.ManureAnalysis { ID = Guid.NewGuid(), farmID = farm.ID, sourceID = pit.ID, sourceName = "Pit 1", CropYear = 2024,
                        SampleDate = date, SampleNumber = sample, SeasonCode = Utility.Parsers.Data.getSeasonCode(date), DM = 5, N = n, NIncorp = n, NInject = n, P2O5 = 3, K2O = 9 }, true));
                SnapPlusV2.Tabs.FarmsTab.Data.Init();
                // The log is placed on a shown form so that its grids are built and their
                // current-cell changes run their events as they do on screen.
                using (var form = new Form())
                using (var log = new SnapPlusV2.Tabs.UserControlManureAnalysisLog())
                {
                    form.Controls.Add(log);
                    form.Show();
                    log.Init();
                    log.RefreshManureAnalysisLog(2024);
                    var avg = (DataGridView)log.Controls.Find("dataGridViewAvg", true).Single();
                    var grid = (DataGridView)log.Controls.Find("dataGridViewLog", true).Single();
                    // The averages grid is put on the summer group before the log row is edited.
                    avg.CurrentCell = avg.Rows.Cast<DataGridViewRow>().Single(r => ((DejaDAL.ManureAnalysis)r.DataBoundItem).SeasonCode == 3).Cells[0];
                    DataGridViewRow s1 = grid.Rows.Cast<DataGridViewRow>().Single(r => ((DejaDAL.ManureAnalysis)r.DataBoundItem).SampleNumber == "S1");
                    // The log grid's current cell is put on S1 first. Setting the season and then
                    // moving to another cell of that row is then a real edit followed by leaving
                    // the cell.
                    grid.CurrentCell = s1.Cells["ColumnK2O"];
                    s1.Cells["ColumnSeason"].Value = "Fall";   // S1 moves to the fall of 2025
                    grid.CurrentCell = s1.Cells["ColumnP2O5"];   // leaving the row's cell recalculates its group
                }
                List<DejaDAL.ManureAnalysis> averages = GetData.Data.getManureAnalysis(farm.ID, 2024, true);
                // Before the move, the summer average is (4 + 8) / 2 = 6. Once S1 leaves 2024, S2
                // alone gives 8.
                Assert.Equal(8, averages.Single(a => a.SeasonCode == 3).N);   // S2
                // The spring group was never touched and still holds S3's 10.
                Assert.Equal(10, averages.Single(a => a.SeasonCode == 2).N);  // S3
            }
            finally
            {
                GetData.Data.CloseData();
                try { Directory.Delete(dir, true); } catch { }
            }
        }

        /// <summary>
        /// After the log tab is resized a few times, one column width change of the averages grid
        /// saves the grid settings once.
        /// </summary>
        [Fact]
        public void AColumnWidthChangedAfterResizesSavesTheGridSettingsOnce()
        {
            string dir = Path.Combine(Path.GetTempPath(), "snapplus-analysis-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            GetData.Data.CloseData();
            try
            {
                GetLookup.Data.InitializeLookup(Utility.Paths.SnapPlusLookupDBFile);
                TestFarm.Create(Path.Combine(dir, "Analysis.snapDb"), new DejaDAL.Farms { Name = "Analysis Farm" });
                SnapPlusV2.Tabs.FarmsTab.Data.Init();
                // Only saves of the averages-grid column setting are counted. The handler is
                // attached after the resizes, so the column restores those resizes cause are not
                // counted.
                int saves = 0;
                System.Configuration.SettingChangingEventHandler count = (s, e) => { if (e.SettingName == "GridColumnsManureAnalysisAvg") saves++; };
                using (var form = new Form())
                using (var log = new SnapPlusV2.Tabs.UserControlManureAnalysisLog())
                {
                    form.Controls.Add(log);
                    form.Show();
                    log.Init();
                    // Three resizes of 10 pixels each restore the grid columns three times before
                    // the width change is made.
                    for (int i = 1; i <= 3; i++) log.Width += 10;   // each resize restores the grid columns
                    var avg = (DataGridView)log.Controls.Find("dataGridViewAvg", true).Single();
                    SnapPlusV2.Properties.Settings.Default.SettingChanging += count;
                    // The handler is removed in finally, because the settings object is shared by
                    // the whole process and a handler left attached would keep counting in later
                    // tests.
                    try { avg.Columns.Cast<DataGridViewColumn>().First(c => c.Visible).Width += 20; }
                    finally { SnapPlusV2.Properties.Settings.Default.SettingChanging -= count; }
                }
                // The one widening of a visible column must raise exactly one setting change, not
                // one for each earlier restore.
                Assert.Equal(1, saves);
            }
            finally
            {
                GetData.Data.CloseData();
                try { Directory.Delete(dir, true); } catch { }
            }
        }

        /// <summary>Save Selected with the year dialog cancelled leaves the nutrient source as it was.</summary>
        [Fact]
        public void SaveSelectedCancelledLeavesTheNutrientSource()
        {
            string dir = Path.Combine(Path.GetTempPath(), "snapplus-analysis-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            GetData.Data.CloseData();
            try
            {
                GetLookup.Data.InitializeLookup(Utility.Paths.SnapPlusLookupDBFile);
                var farm = TestFarm.Create(Path.Combine(dir, "Analysis.snapDb"), new DejaDAL.Farms { Name = "Analysis Farm" });
                var name = new DejaDAL.NutrientNames { ID = Guid.NewGuid(), farmID = farm.ID, Name = "Pit 1", NutrientType = "Dairy, liquid" };
                Assert.True(UpdateData.Data.AddToList(name, true));
                DejaDAL.NutrientSources pit = GetData.Data.copyToNutrientSource(name, 2024);
                pit.ID = Guid.NewGuid();
                // The source's N of 7 differs from the sample's N of 12, so the source keeps 7
                // only if the log's values were not written to it.
                pit.N = 7;
                Assert.True(UpdateData.Data.AddToList(pit, true));
                Assert.True(UpdateData.Data.AddToList(new DejaDAL.ManureAnalysis { ID = Guid.NewGuid(), farmID = farm.ID, sourceID = pit.ID, sourceName = "Pit 1", CropYear = 2024,
                    SampleDate = "2024-04-10", SampleNumber = "S1", SeasonCode = 2, DM = 5, N = 12, NIncorp = 12, NInject = 12, P2O5 = 3, K2O = 9 }, true));
                SnapPlusV2.Tabs.FarmsTab.Data.Init();
                using (var form = new Form())
                using (var log = new SnapPlusV2.Tabs.UserControlManureAnalysisLog())
                using (var timer = new Timer { Interval = 100 })   // closes the year dialog: Cancel
                {
                    form.Controls.Add(log);
                    form.Show();
                    log.Init();
                    log.RefreshManureAnalysisLog(2024);
                    // PerformClick opens the year dialog modally and does not return until it is
                    // closed. Its message loop still runs this timer, whose tick closes each modal
                    // form that is open.
                    timer.Tick += (s, e) => { foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => f.Modal).ToList()) f.Close(); };
                    timer.Start();
                    ((Button)log.Controls.Find("buttonSaveSelected", true).Single()).PerformClick();
                }
                // The source is read from the farm data after the controls are disposed, so the
                // value checked is the stored one.
                Assert.Equal(7, GetData.Data.getNutrientSource(farm.ID, pit.ID).N);
            }
            finally
            {
                GetData.Data.CloseData();
                try { Directory.Delete(dir, true); } catch { }
            }
        }
    }
}

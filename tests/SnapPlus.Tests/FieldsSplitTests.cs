/*
 * Splits a field into halves and repairs fields, checking the result through GetData, FieldsTab
 * and the farm file itself. Each test creates its own farm file in a per-instance folder; the
 * constructor also opens the lookup database before the test runs, and Dispose closes the farm
 * data and removes the folder. The grid test follows the button's order: SplitFieldAndData changes
 * the data, SplitFieldsUpdate updates the tab, and a save of the fields type writes them. The
 * class shares the FarmDatabase collection because it uses the same singleton data objects as the
 * other database tests.
 */
using System;
using System.IO;
using System.Linq;
using SnapPlusV2.Dialogs;
using SnapPlusV2.Tabs;
using Xunit;

namespace SnapPlus.Tests
{
    /// <summary>
    /// Split Field on the fields tab, through the calls its button makes: the field is split in the
    /// data, the source goes inactive and the grid shows the new fields of the shown group.
    /// </summary>
    [Collection("FarmDatabase")]
    public class FieldsSplitTests : IDisposable
    {
        /// <summary>
        /// A new folder per test instance keeps the farm files of different tests apart.
        /// </summary>
        private readonly string dir = Path.Combine(Path.GetTempPath(), "snapplus-split-" + Guid.NewGuid().ToString("N"));

        public FieldsSplitTests()
        {
            Directory.CreateDirectory(dir);
            // The lookup database is opened for every test instance before any farm is made.
            GetLookup.Data.InitializeLookup(Utility.Paths.SnapPlusLookupDBFile);
        }

        public void Dispose()
        {
            GetData.Data.CloseData();
            try { Directory.Delete(dir, true); } catch { }
        }

        [Fact]
        public void ASplitFieldGoesInactiveAndTheGridShowsItsTwoHalves()
        {
            TestFarm.Create(Path.Combine(dir, "Split.snapDb"), new DejaDAL.Farms { Name = "Split Farm" });
            // The farm made by Create is saved before the tabs load it, so the farms tab reads a
            // stored farm.
            UpdateData.Data.SaveToDatabase();
            // The farm and group tabs are loaded first so FieldsTab.AddField and getCurrentFarmID
            // have a current farm to work with.
            FarmsTab.Data.Init();
            FarmsTab.Data.RefreshFarms();
            GroupsTab.Data.RefreshGroups();
            var output = new TDialogFieldEditOutput { AddField = true };
            output.EditField = new DejaDAL.Fields { Name = "West", County = "Dane", SoilSymbol = "PnB", SoilSeries = "PLANO", Acres = 30, IsActive = true };
            output.EditPlan.StartYear = 2024;
            // AddField returns a negative value on failure; 0 is its position argument.
            Assert.True(FieldsTab.Data.AddField(0, output, false) >= 0);
            DejaDAL.Fields west = GetData.Data.getFieldByName(GetData.Data.getCurrentFarmID(), "West");

            // The 2 asks for two halves; the returned list of new fields is handed straight to the
            // fields tab.
            var halves = GetData.Data.SplitFieldAndData(west, 2);
            FieldsTab.Data.SplitFieldsUpdate(west, halves);
            UpdateData.Data.SaveToDatabase(typeof(DejaDAL.Fields));
            // Choosing the group by MyCollection's own name, then refreshing, rebuilds the grid
            // from the data the split left behind.
            GroupsTab.Data.SetCurrentGroup(GroupsTab.Data.MyCollection.Name);
            FieldsTab.Data.RefreshCurrentFields();

            // The source field keeps its name and stays stored but is no longer active.
            Assert.False(GetData.Data.getFieldByName(GetData.Data.getCurrentFarmID(), "West").IsActive);
            var active = FieldsTab.Data.GridDataSource.Where(f => f.IsActive).ToList();
            // The halves take the source's name with an [S01] or [S02] suffix; sorting them makes
            // the check independent of grid order.
            Assert.Equal(new[] { "West [S01]", "West [S02]" }, active.Select(f => f.Name).OrderBy(n => n));
            // The halves' acres add up to the source's 30 within two decimals, for example 15 +
            // 15.
            Assert.Equal(30, active.Sum(f => f.Acres), 2);
        }

        [Fact]
        public void EachHalfOfASplitFieldKeepsItsDailyLogEntryLinkedToItsOwnApplication()
        {
            string file = Path.Combine(dir, "SplitLog.snapDb");
            var farm = TestFarm.Create(file, new DejaDAL.Farms { Name = "Split Farm" });
            var west = new DejaDAL.Fields { Name = "West", farmID = farm.ID, Acres = 30, AlphaNumericName = "West" };
            Assert.True(UpdateData.Data.AddToList(west, 2024, true));
            // a log entry as the daily log makes one: its application and the link between them
            var app = new DejaDAL.NutrientApps { ID = Guid.NewGuid(), farmID = farm.ID, fieldID = west.ID, CropYear = 2024, Rate = 2000, AppliedRate = 2000, AppliedAcres = 30, TotalApplied = 60000, IsActual = true };
            Assert.True(UpdateData.Data.AddToList(app, true));
            // plannedAppID ties the log entry to the application, and the NutrientDailyLogXref
            // added next links the two again by their IDs.
            var log = new DejaDAL.NutrientDailyLog { farmID = farm.ID, fieldID = west.ID, fieldName = "West", sourceClass = "Manure", CropYear = 2024, AppDate = "2024-05-10", AcresApplied = 30, SpreaderVolume = 4000, NumberOfLoads = 15, Rate = 2000, plannedAppID = app.ID };
            Assert.True(UpdateData.Data.AddToList(log, true));
            Assert.True(UpdateData.Data.AddToList(new DejaDAL.NutrientDailyLogXref { farmID = farm.ID, dailyLogID = log.ID, nutrientAppID = app.ID, CropYear = 2024, TotalApplied = 60000 }, true));
            UpdateData.Data.SaveToDatabase();

            // The split is done on the stored data; closing and reopening makes every check below
            // read from the file.
            var halves = GetData.Data.SplitFieldAndData(west, 2);
            GetData.Data.CloseData();
            Assert.True(GetData.Data.InitializeData(file) >= 0);

            Assert.Equal(2, halves.Count);
            foreach (DejaDAL.Fields half in halves)
            {
                DejaDAL.NutrientDailyLog halfLog = Assert.Single(GetData.Data.getDailyLogs(farm.ID, half.ID));
                // Each half's log entry carries half of the original 30 acres, 15 each.
                Assert.Equal(15, halfLog.AcresApplied, 2);
                DejaDAL.NutrientDailyLogXref xref = GetData.Data.getDailyLogXrefByLogID(farm.ID, halfLog.ID);
                // The link of each half's log must lead to an application whose field is that same
                // half, not the other half or the source field.
                Assert.Equal(half.ID, GetData.Data.getNutrientApp(farm.ID, xref.nutrientAppID).fieldID);
            }
        }

        [Fact]
        public void TheSoilSeriesRepairTakesTheLookupSeriesForAFieldWithoutAPlan()
        {
            DejaDAL.Farms farm = TestFarm.Create(Path.Combine(dir, "NoPlan.snapDb"), new DejaDAL.Farms { Name = "No Plan Farm" });
            var field = new DejaDAL.Fields { Name = "Hill", farmID = farm.ID, StateAbbr = "WI", County = "Dane", Acres = 12, SoilSymbol = "PnB", SoilSeries = "PLANO", IsActive = true };
            Assert.True(UpdateData.Data.AddToList(field, 2024, true));
            // Deleting the field's plan leaves a field without a plan, and Delete must report
            // success.
            Assert.True(DataAccess.Data.Delete(GetData.Data.getFieldPlans(farm.ID, field.ID)));
            // Only the in-memory field is changed, so the repair sees a series that differs from
            // the one it was added with.
            field.SoilSeries = "DRESDEN";

            // RepairSoilSeries returns 1, one field repaired, and writes the series back into the
            // same field object checked next.
            Assert.Equal(1, new DataClasses.DatabaseMaint.RepairDatabase().RepairSoilSeries());
            Assert.Equal("PLANO", field.SoilSeries);
        }

        [Fact]
        public void AFieldSavedAgainUnderANewNameKeepsOneRecord()
        {
            DejaDAL.Farms farm = TestFarm.Create(Path.Combine(dir, "Rename.snapDb"), new DejaDAL.Farms { Name = "Rename Farm" });
            var field = new DejaDAL.Fields { Name = "Old Pasture", farmID = farm.ID, StateAbbr = "WI", County = "Dane", Acres = 18, SoilSymbol = "PnB", SoilSeries = "PLANO", IsActive = true };
            Assert.True(UpdateData.Data.AddToList(field, 2024, true));
            // The second object reuses the first field's ID with a new name, as saving an existing
            // field under a new name does.
            var renamed = new DejaDAL.Fields { ID = field.ID, Name = "New Pasture", farmID = farm.ID, StateAbbr = "WI", County = "Dane", Acres = 18, SoilSymbol = "PnB", SoilSeries = "PLANO", IsActive = true };

            Assert.True(UpdateData.Data.AddToList(renamed, 2024, true));

            // Matching by ID, the list still holds exactly one field, now carrying the new name.
            DejaDAL.Fields stored = Assert.Single(DataAccess.Data.FieldsList, f => f.ID == field.ID);
            Assert.Equal("New Pasture", stored.Name);
            // A lookup by ID also returns the new name, so nothing still serves the old copy.
            Assert.Equal("New Pasture", GetData.Data.getFieldByID(farm.ID, field.ID).Name);
        }
    }
}

/*
 * Exercises the farm-file data layer end to end, each test on its own temporary database. Each
 * test builds a farm with NewFarm, changes it through UpdateData, or writes straight to the
 * DataAccess lists and saves. It then reads the result back through GetData, often after CloseData
 * and InitializeData, so the check sees what reached the file rather than what sits in memory. The
 * merge tests close one farm file before creating the next, because a single DataAccess holds one
 * open file at a time. The repair tests plant faults by adding rows directly to the lists, which
 * skips the checks AddToList applies.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using SnapPlus.DataClasses.DatabaseMaint;
using Xunit;

namespace SnapPlus.Tests
{
    /// <summary>
    /// The data API the screens call (GetData/UpdateData), the database repair pass, the merge
    /// of two farm files and the standard fertilizer load, each on databases made here.
    /// DataAccess is one instance for the process, so these share the FarmDatabase collection.
    /// </summary>
    [Collection("FarmDatabase")]
    public class DataApiTests : IDisposable
    {
        /// <summary>
        /// xUnit makes a new instance of the class for every test, so each test gets its own
        /// directory, named with 32 hex digits.
        /// </summary>
        private readonly string dir = Path.Combine(Path.GetTempPath(), "snapplus-dataapi-" + Guid.NewGuid().ToString("N"));

        /// <summary>
        /// Loads the lookup database before each test body runs, since field names, nutrient groups
        /// and units below are resolved through the lookups.
        /// </summary>
        public DataApiTests()
        {
            Directory.CreateDirectory(dir);
            GetLookup.Data.InitializeLookup(Utility.Paths.SnapPlusLookupDBFile);
        }

        /// <summary>
        /// Closes the farm data before deleting, so the directory is not removed while a database
        /// file in it is still open. Any delete failure is swallowed, so cleanup never fails a
        /// test.
        /// </summary>
        public void Dispose()
        {
            GetData.Data.CloseData();
            try { Directory.Delete(dir, true); } catch { }
        }

        /// <summary>
        /// Creates and opens a farm database holding one farm and the named fields.
        /// </summary>
        private DejaDAL.Farms NewFarm(string file, string farmName, params string[] fieldNames)
        {
            // Creates the file and opens it, so DataAccess now holds this farm's lists.
            var farm = TestFarm.Create(file, new DejaDAL.Farms { Name = farmName });
            foreach (string name in fieldNames)
            {
                // as the fields tab adds a field: the sort name is set from the name
                var field = new DejaDAL.Fields { Name = name, farmID = farm.ID, Acres = 40, AlphaNumericName = Utility.Parsers.Data.GetAlphaNumericString(name) };
                // The year argument gives each field its first crop year, 2024. Later tests count
                // that year among the field's years, for example 2023, 2024, 2025 in the first
                // test.
                Assert.True(UpdateData.Data.AddToList(field, 2024, true));
            }
            // Flushes the added fields to the file, so a test that closes and reopens still finds
            // them.
            UpdateData.Data.SaveToDatabase();
            return farm;
        }

        /// <summary>
        /// Adds with commit set. The first test shows that a second row for a year already present
        /// replaces the first instead of adding one.
        /// </summary>
        private static void AddCropYear(DejaDAL.Fields field, int year, string crop)
        {
            Assert.True(UpdateData.Data.AddToList(new DejaDAL.CropYears { farmID = field.farmID, fieldID = field.ID, CropYear = year, CropName = crop }, true));
        }

        [Fact]
        public void TheFieldsOfAFarmComeInNaturalOrderWithOneCropYearPerYear()
        {
            // The fields are added as "Field 10" then "Field 9". A plain ordinal sort would also
            // put "Field 10" first, because '1' sorts before '9', so the expected order shows the
            // digits are compared as numbers.
            DejaDAL.Farms farm = NewFarm(Path.Combine(dir, "Query.snapDb"), "Query Farm", "Field 10", "Field 9");
            DejaDAL.Fields nine = DataAccess.Data.FieldsList.Single(f => f.Name == "Field 9");
            AddCropYear(nine, 2025, "Corn grain");
            AddCropYear(nine, 2023, "Soybean");
            AddCropYear(nine, 2025, "Corn silage");   // same year again: replaces, no second row

            Assert.Equal(new[] { "Field 9", "Field 10" }, GetData.Data.getFields(farm.ID).Select(f => f.Name).ToArray());

            // The years are passed high then low, yet the rows come back ascending. There are
            // three rows: 2024 from the field's creation, and one each for 2023 and 2025, which
            // shows the repeated 2025 was replaced and not added.
            List<DejaDAL.CropYears> years = GetData.Data.getCropYears(farm.ID, nine.ID, 2025, 2023);
            Assert.Equal(new[] { 2023, 2024, 2025 }, years.Select(y => y.CropYear).ToArray());
            Assert.Equal("Corn silage", years.Last().CropName);
        }

        [Fact]
        public void TheFarmAveragesWeighEachFieldsSoilLossAndPIndexByItsCroppingAcres()
        {
            DejaDAL.Farms farm = NewFarm(Path.Combine(dir, "Averages.snapDb"), "Averages Farm", "East", "West");
            DejaDAL.Fields east = DataAccess.Data.FieldsList.Single(f => f.Name == "East");
            DejaDAL.Fields west = DataAccess.Data.FieldsList.Single(f => f.Name == "West");
            // East crops 10 of its 40 acres (the cropping acres record, code 12), West all 40
            Assert.True(UpdateData.Data.AddToList(new DejaDAL.FieldSpreadableAcres { farmID = farm.ID, fieldID = east.ID, cropYear = 2024, SeasonCode = 12, Acres = 10 }, true));
            // The plans are the live objects in the list, so values set on them below are what the
            // summary reads, with no save in between.
            DejaDAL.FieldPlans eastPlan = GetData.Data.getFieldPlans(farm.ID, east.ID), westPlan = GetData.Data.getFieldPlans(farm.ID, west.ID);
            eastPlan.SCI = 0; eastPlan.ConsSoilLoss = 3; eastPlan.AvgPI = 4;
            westPlan.SCI = 0; westPlan.ConsSoilLoss = 1; westPlan.AvgPI = 2;

            // The summary covers crop year 2024 and returns its four totals through out
            // parameters.
            GetData.Data.getFarmPIandSoilTSummary(2024, out double soilLoss, out double pIndex, out double fields, out double acres);

            // 50 is East's 10 cropping acres from the code-12 record plus West's full 40 field
            // acres, since West has no such record.
            Assert.Equal(50, acres);
            Assert.Equal(1.4, soilLoss);  // (3 x 10 + 1 x 40) / 50
            Assert.Equal(2.4, pIndex);    // (4 x 10 + 2 x 40) / 50
        }

        [Fact]
        public void ANewYearsLimeSourceTakesTheNIOfTheLatestEarlierYear()
        {
            DejaDAL.Farms farm = NewFarm(Path.Combine(dir, "Lime.snapDb"), "Lime Farm");
            // Three years of one lime name: 2021 at 70, 2022 at 80 and 2026 at 90.
            foreach (var year in new[] { Tuple.Create(2021, 70.0), Tuple.Create(2022, 80.0), Tuple.Create(2026, 90.0) })
                Assert.True(UpdateData.Data.AddToList(new DejaDAL.LimeSources { farmID = farm.ID, limeName = "Ag Lime", CropYear = year.Item1, NI = year.Item2 }, true));

            // as Edit Lime adds "Ag Lime" for 2024
            Assert.Equal(80, GetData.Data.getOtherLimeSource(farm.ID, "Ag Lime", 2024).NI);
        }

        [Fact]
        public void TheRepairPassRemovesADuplicatePlanAndOrphanedRecordsAndKeepsTheFieldsData()
        {
            // The file path is kept so the database can be reopened after the repair.
            string file = Path.Combine(dir, "Repair.snapDb");
            DejaDAL.Farms farm = NewFarm(file, "Repair Farm", "East");
            DejaDAL.Fields east = DataAccess.Data.FieldsList.Single();
            AddCropYear(east, 2025, "Corn grain");

            // the faults: a second plan for the field, and a crop year and an application of a
            // field that no longer exists
            Guid gone = Guid.NewGuid();
            // These rows go straight into the lists, bypassing the AddToList checks, so the
            // duplicate plan and the rows for an unknown field ID reach the file as they are.
            DataAccess.Data.FieldPlansList.Add(new DejaDAL.FieldPlans { farmID = farm.ID, fieldID = east.ID, StartYear = 2020, RotationLength = 2 });
            DataAccess.Data.CropYearsList.Add(new DejaDAL.CropYears { farmID = farm.ID, fieldID = gone, CropYear = 2024 });
            DataAccess.Data.NutrientAppsList.Add(new DejaDAL.NutrientApps { farmID = farm.ID, fieldID = gone, CropYear = 2024, Rate = 10 });
            // a session saved by version 18 and the session opening the file now
            var old = new DejaDAL.dbUsers { Name = "old", Major = 18, Minor = 0, InDateTime = "2019-03-01 08:00:00", OutDateTime = "2019-03-01 09:00:00", ClosedProperly = true };
            var current = new DejaDAL.dbUsers { Name = "now", Major = 20, Minor = 1, InDateTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") };
            // Two session rows are stored: an old closed one and the current one, which is passed
            // to the repair by reference.
            DataAccess.Data.dbUsersList.Add(old);
            DataAccess.Data.dbUsersList.Add(current);
            // Saves with true, unlike the false used by later tests. The next assertion confirms
            // the duplicate plan was stored before the repair runs.
            DataAccess.Data.Save(true);
            Assert.Equal(2, DataAccess.Data.FieldPlansList.Count(p => p.fieldID == east.ID));

            var all = new List<Guid>();
            var nonErosion = new List<Guid>();
            // The version list matches the current session's major and minor numbers, 20 and 1.
            // The field-ID lists start empty and are passed by reference.
            new RepairDatabase().UpdateRepairDatabase(farm.ID, new List<int>(), new List<int> { 20, 1, 0, 0 }, false, ref current, ref all, ref nonErosion);
            // Closes so that reopening below reads what the repair wrote to disk, not the lists it
            // changed in memory.
            GetData.Data.CloseData();

            // InitializeData returns a positive value on a successful open, which the tests use as
            // their check.
            Assert.True(GetData.Data.InitializeData(file) > 0);
            Assert.Single(DataAccess.Data.FieldPlansList, p => p.fieldID == east.ID);
            Assert.DoesNotContain(DataAccess.Data.CropYearsList, c => c.fieldID == gone);
            Assert.DoesNotContain(DataAccess.Data.NutrientAppsList, a => a.fieldID == gone);
            // The field's own 2025 crop year survives, so the pass removed only the planted
            // faults.
            Assert.Contains(DataAccess.Data.CropYearsList, c => c.fieldID == east.ID && c.CropYear == 2025 && c.CropName == "Corn grain");
            Assert.True(new RepairDatabase().NeedVersionRepaired(128) > 0);
        }

        /// <summary>Repairing one field's orphaned applications leaves another field's applications in years the first field lacks.</summary>
        [Fact]
        public void RepairingOneFieldsOrphanedApplicationsKeepsAnotherFieldsEarlierYears()
        {
            string file = Path.Combine(dir, "Orphans.snapDb");
            DejaDAL.Farms farm = NewFarm(file, "Orphan Farm", "East", "West");
            DejaDAL.Fields east = DataAccess.Data.FieldsList.Single(f => f.Name == "East");
            DejaDAL.Fields west = DataAccess.Data.FieldsList.Single(f => f.Name == "West");
            // West gets a 2020 crop year. East has only 2024, so 2020 is a year East lacks.
            AddCropYear(west, 2020, "Corn grain");
            // The ID is set here so the application can be found by it after the reopen.
            var app = new DejaDAL.NutrientApps { ID = Guid.NewGuid(), farmID = farm.ID, fieldID = west.ID, CropYear = 2020, Rate = 10 };
            DataAccess.Data.NutrientAppsList.Add(app);
            DataAccess.Data.Save(false);

            // Repairs East alone. The check after the reopen shows that West's 2020 application
            // was not deleted.
            UpdateData.Data.RepairApplicationsOrphans(east);
            GetData.Data.CloseData();

            Assert.True(GetData.Data.InitializeData(file) > 0);
            Assert.Contains(DataAccess.Data.NutrientAppsList, a => a.ID == app.ID);
        }

        /// <summary>
        /// The repair's purge of a field with a duplicated crop year deletes only the repeated
        /// row (it deleted every crop year after the first).
        /// </summary>
        [Fact]
        public void PurgingADuplicatedCropYearKeepsTheFieldsOtherYears()
        {
            string file = Path.Combine(dir, "Purge.snapDb");
            DejaDAL.Farms farm = NewFarm(file, "Purge Farm", "East");
            DejaDAL.Fields east = DataAccess.Data.FieldsList.Single();
            AddCropYear(east, 2025, "Corn grain");
            AddCropYear(east, 2026, "Soybean");
            // A second 2025 row added directly, since AddToList would replace it rather than add
            // it.
            DataAccess.Data.CropYearsList.Add(new DejaDAL.CropYears { farmID = farm.ID, fieldID = east.ID, CropYear = 2025, CropName = "Corn grain" });
            DataAccess.Data.Save(false);

            UpdateData.Data.PurgeCropYears();
            GetData.Data.CloseData();
            Assert.True(GetData.Data.InitializeData(file) > 0);
            // Exactly one row each for 2024, 2025 and 2026 shows that only the repeated row went.
            Assert.Equal(new[] { 2024, 2025, 2026 }, DataAccess.Data.CropYearsList.Where(c => c.fieldID == east.ID).Select(c => c.CropYear).OrderBy(y => y));
        }

        /// <summary>A new lime requirement result added with commit is stored (the crop years table was saved instead).</summary>
        [Fact]
        public void ANewLimeResultAddedWithCommitIsStored()
        {
            string file = Path.Combine(dir, "LimeResult.snapDb");
            DejaDAL.Farms farm = NewFarm(file, "Lime Farm", "East");
            var result = new DejaDAL.ModelResultsLR { farmID = farm.ID, fieldID = DataAccess.Data.FieldsList.Single().ID, cropYear = 2023 };

            // Commit set, with no SaveToDatabase afterwards. The close and reopen prove the row
            // reached the file.
            Assert.True(UpdateData.Data.AddToList(result, true));
            GetData.Data.CloseData();
            Assert.True(GetData.Data.InitializeData(file) > 0);
            Assert.Contains(DataAccess.Data.ModelResultsLRList, r => r.ID == result.ID);
        }

        [Fact]
        public void MergingAFarmFileAddsItsFieldsRenamesAClashAndKeepsABackup()
        {
            string home = Path.Combine(dir, "Home.snapDb");
            string other = Path.Combine(dir, "Other.snapDb");
            DejaDAL.Farms homeFarm = NewFarm(home, "Home Farm", "North");
            // Closed before the second farm is created, because DataAccess holds only one open
            // farm file.
            GetData.Data.CloseData();
            NewFarm(other, "Other Farm", "North", "South");
            GetData.Data.CloseData();

            // Merges the other file into home. On failure, the collected LastError messages become
            // the assertion's message.
            Assert.True(DatabaseMaint.MergeFarms.Data.ImportFarm(home, other), string.Join("; ", DatabaseMaint.MergeFarms.Data.LastError));

            Assert.Equal(3, Directory.GetFiles(dir, "*.snapDb").Length);   // home, other, and the backup of home
            Assert.True(GetData.Data.InitializeData(home) > 0);
            // The other farm's fields come under the home farm instead of adding a second farm.
            Assert.Single(DataAccess.Data.FarmsList);
            // Three fields: home's North, the other file's North renamed, and South.
            Assert.Equal(3, DataAccess.Data.FieldsList.Count);
            Assert.All(DataAccess.Data.FieldsList, f => Assert.Equal(homeFarm.ID, f.farmID));
            // The clashing name is kept, with " (dup)" appended.
            Assert.Contains(DataAccess.Data.FieldsList, f => f.Name == "North (dup)");
            Assert.Contains(DataAccess.Data.FieldsList, f => f.Name == "South");
        }

        [Fact]
        public void MergingAFarmFileWhoseApplicationHasNoIncorporationValueAddsTheApplication()
        {
            string home = Path.Combine(dir, "Home.snapDb");
            string other = Path.Combine(dir, "Other.snapDb");
            NewFarm(home, "Home Farm", "North");
            GetData.Data.CloseData();
            DejaDAL.Farms otherFarm = NewFarm(other, "Other Farm", "South");
            var source = new DejaDAL.NutrientSources { farmID = otherFarm.ID, nutrientID = Guid.NewGuid(), nutrientName = "Pit 1", nutrientType = "Dairy", CropYear = 2024 };
            Assert.True(UpdateData.Data.AddToList(source, true));
            var app = new DejaDAL.NutrientApps { farmID = otherFarm.ID, fieldID = DataAccess.Data.FieldsList.Single().ID, sourceID = source.ID, sourceName = source.nutrientName, CropYear = 2024, Season = "Spring", SeasonCode = 2 };
            Assert.True(UpdateData.Data.AddToList(app, true));
            // Raw SQL sets Incorp to NULL on every application row, a value the object model does
            // not write itself, so the merge meets a NULL in that column.
            DataAccess.Data.Execute(DataAccess.Data.DataSource, null, "UPDATE NutrientApps SET Incorp = NULL;");
            GetData.Data.CloseData();

            Assert.True(DatabaseMaint.MergeFarms.Data.ImportFarm(home, other), string.Join("; ", DatabaseMaint.MergeFarms.Data.LastError));

            Assert.True(GetData.Data.InitializeData(home) > 0);
            // The one application arrives with its ID unchanged.
            Assert.Equal(app.ID, Assert.Single(DataAccess.Data.NutrientAppsList).ID);
        }

        /// <summary>
        /// A farm file of an older release whose Fields table lacks a later column still merges,
        /// each value landing in its own column.
        /// </summary>
        [Fact]
        public void MergingAnOlderFarmFileWithAColumnLessPutsEachValueInItsOwnColumn()
        {
            string home = Path.Combine(dir, "Home.snapDb");
            string other = Path.Combine(dir, "Older.snapDb");
            NewFarm(home, "Home Farm", "North");
            GetData.Data.CloseData();
            NewFarm(other, "Older Farm", "South");
            GetData.Data.CloseData();
            // Opens the closed file with a plain SQLite connection, to change its table layout
            // from outside the data layer.
            using (var db = new System.Data.SQLite.SQLiteConnection("Data Source=" + other))
            {
                db.Open();
                using (var cmd = db.CreateCommand())
                {
                    // Dropping Label leaves the Fields table one column short. County is set so
                    // there is a known text value to check after the merge.
                    cmd.CommandText = "ALTER TABLE Fields DROP COLUMN Label; UPDATE Fields SET County = 'Dane';";
                    cmd.ExecuteNonQuery();
                }
            }

            Assert.True(DatabaseMaint.MergeFarms.Data.ImportFarm(home, other), string.Join("; ", DatabaseMaint.MergeFarms.Data.LastError));

            Assert.True(GetData.Data.InitializeData(home) > 0);
            // If values were matched by position, the missing column would shift later values.
            // County 'Dane' and the 40 acres set by NewFarm check that two of them land correctly.
            DejaDAL.Fields south = DataAccess.Data.FieldsList.Single(f => f.Name == "South");
            Assert.Equal("Dane", south.County);
            Assert.Equal(40, south.Acres);
        }

        [Fact]
        public void AMergeOfTheSameFarmIsRefusedAndLeavesTheHomeFileUnchanged()
        {
            string home = Path.Combine(dir, "Same.snapDb");
            NewFarm(home, "Same Farm", "North");
            GetData.Data.CloseData();
            string copy = Path.Combine(dir, "Same copy.snapDb");
            // A byte copy keeps the same farm and field IDs in both files, so the merge sees the
            // same farm.
            File.Copy(home, copy);
            // The whole file is compared byte for byte, so any write to home during the refused
            // merge fails the test.
            byte[] before = File.ReadAllBytes(home);

            Assert.False(DatabaseMaint.MergeFarms.Data.ImportFarm(home, copy));
            Assert.Equal(before, File.ReadAllBytes(home));
        }

        [Fact]
        public void TheStandardFertilizersAreLoadedIntoTheSharedListOnceAndSaved()
        {
            string shared = Path.Combine(dir, "Shared.sqlite");
            // Works on a copy, so loading fertilizers never changes the shipped shared database.
            File.Copy(Utility.Paths.SnapPlusSharedDBFile, shared);
            // Closes the shared data first, so Init opens the copy instead of the file already
            // open.
            SharedDataAccess.Data.Close();
            Assert.True(SharedDataAccess.Data.Init(shared));
            // The copy starts with no fertilizers, so every entry counted below comes from this
            // load.
            Assert.Empty(SharedDataAccess.Data.FertilizerSourcesList);

            int added = DatabaseMaint.SnapFert.Data.getFertDataFromXML();

            Assert.True(added > 0);
            // Single also fails if the load wrote this fertilizer twice.
            var ammoniumNitrate = SharedDataAccess.Data.FertilizerSourcesList.Single(f => f.Name == "Ammonium nitrate (34-0-0)");
            Assert.True(ammoniumNitrate.IsSolid);
            Assert.Equal(34, ammoniumNitrate.N);
            Assert.Equal(1, ammoniumNitrate.LiquidDensity);   // dry: a pound per pound of rate, as rates and credits take it
            // A second load adds nothing, so repeated loads do not duplicate the list.
            Assert.Equal(0, DatabaseMaint.SnapFert.Data.getFertDataFromXML());   // a second load adds nothing
            SharedDataAccess.Data.Close();
            // Reopens the copy to show the added count was saved, not just held in memory.
            Assert.True(SharedDataAccess.Data.Init(shared));
            Assert.Equal(added, SharedDataAccess.Data.FertilizerSourcesList.Count);
            SharedDataAccess.Data.Close();
        }

        /// <summary>
        /// Copy Sources with two manures overwrites both in the later year, and the fields whose
        /// applications use either of them are the fields whose models are brought up to date.
        /// </summary>
        [Fact]
        public void CopyingTwoManuresListsTheFieldsOfBothForTheModelUpdate()
        {
            DejaDAL.Farms farm = NewFarm(Path.Combine(dir, "Copy.snapDb"), "Copy Farm", "North", "South");
            var copied = new List<DejaDAL.NutrientSources>();
            // Each field gets its own manure: a 2024 and a 2025 source sharing one name ID, and a
            // 2025 application using the later source. Only the 2024 sources go in the list to
            // copy.
            foreach (DejaDAL.Fields field in DataAccess.Data.FieldsList.ToList())
            {
                Guid nameID = Guid.NewGuid();
                var source = new DejaDAL.NutrientSources { farmID = farm.ID, nutrientID = nameID, nutrientName = "Pit " + field.Name, nutrientType = "Dairy", CropYear = 2024, N = 20 };
                var later = new DejaDAL.NutrientSources { farmID = farm.ID, nutrientID = nameID, nutrientName = source.nutrientName, nutrientType = "Dairy", CropYear = 2025, N = 5 };
                Assert.True(UpdateData.Data.AddToList(source, true) && UpdateData.Data.AddToList(later, true));
                Assert.True(UpdateData.Data.AddToList(new DejaDAL.NutrientApps { farmID = farm.ID, fieldID = field.ID, sourceID = later.ID, sourceName = later.nutrientName, CropYear = 2025, Season = "Spring", SeasonCode = 2 }, true));
                copied.Add(source);
            }
            // Besides the farm ID and the lists of manures, fertilizers and herds, the arguments
            // include 2024, 2025, 2025 and true. The last slot is an output; reflection writes the
            // out value back into this array, so args[8] holds the field list after the call.
            object[] args = { farm.ID, copied, new List<DejaDAL.FertilizerSources>(), new List<DejaDAL.GrazingHerds>(), 2024, 2025, 2025, true, null };
            // The method is private to the tab, so it is found by name with NonPublic and Instance
            // binding flags and run on the tab's Data instance.
            typeof(SnapPlusV2.Tabs.NutrientSourcesTab).GetMethod("copyNutrientSources", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).Invoke(SnapPlusV2.Tabs.NutrientSourcesTab.Data, args);

            // Both fields are listed, one for each manure's application, sorted so their order
            // does not matter.
            Assert.Equal(new[] { "North", "South" }, ((List<DejaDAL.Fields>)args[8]).Select(f => f.Name).OrderBy(n => n));
        }

        /// <summary>
        /// Copy Sources with overwrite into a year that has its own biosolid analysis writes the
        /// copied analysis to that one stored row.
        /// </summary>
        [Fact]
        public void CopyingABiosolidWithOverwriteUpdatesTheLaterYearsBiosolidRow()
        {
            string file = Path.Combine(dir, "Biosolid.snapDb");
            DejaDAL.Farms farm = NewFarm(file, "Biosolid Farm", "North");
            Guid nameID = Guid.NewGuid();
            var sources = new List<DejaDAL.NutrientSources>();
            var rows = new List<DejaDAL.BiosolidSources>();
            foreach (int year in new[] { 2024, 2025 })
            {
                var source = new DejaDAL.NutrientSources { farmID = farm.ID, nutrientID = nameID, nutrientName = "City sludge", nutrientType = "Biosolid, liquid", CropYear = year, N = 5 };
                Assert.True(UpdateData.Data.AddToList(source, true));
                // The biosolid row is created along with the source. TKN is set to 50 for 2024 and
                // 30 for 2025 so the copied value can be told apart.
                DejaDAL.BiosolidSources bio = GetData.Data.getBiosolidSource(source.ID, year);   // added with the source
                bio.TKN = year == 2024 ? 50 : 30;
                sources.Add(source);
                rows.Add(bio);
            }
            UpdateData.Data.SaveToDatabase();

            // Copies the 2024 source into 2025 with overwrite set. The out result is not needed
            // here.
            UpdateData.Data.copyNutrientSources(farm.ID, sources[0], 2024, 2025, true, out _);
            GetData.Data.CloseData();
            Assert.True(GetData.Data.InitializeData(file) >= 0);

            // Exactly one biosolid row for the 2025 source, carrying its original ID, shows the
            // existing row was updated and not replaced by a new one. TKN 50 is the copied 2024
            // value.
            DejaDAL.BiosolidSources stored = Assert.Single(DataAccess.Data.BiosolidSourcesList.FindAll(b => b.sourceID.Equals(sources[1].ID)));
            Assert.Equal(rows[1].ID, stored.ID);
            Assert.Equal(50, stored.TKN);
        }

        /// <summary>
        /// A manure name whose group is not in the lookups (a group of an older release) is still
        /// renamed with its sources, and moving it to a listed group takes that group's values.
        /// </summary>
        [Fact]
        public void RenamingAManureNameOfAnUnlistedGroupRenamesItsSourcesAndThenTakesItsNewGroup()
        {
            DejaDAL.Farms farm = NewFarm(Path.Combine(dir, "Rename.snapDb"), "Rename Farm");
            var name = new DejaDAL.NutrientNames { farmID = farm.ID, Name = "Pit", NutrientType = "Dairy" };
            Assert.True(UpdateData.Data.AddToList(name, true));
            var source = new DejaDAL.NutrientSources { farmID = farm.ID, nutrientID = name.ID, nutrientName = "Pit", nutrientType = "Dairy", CropYear = 2024 };
            Assert.True(UpdateData.Data.AddToList(source, true));

            // The name is passed as a new object with the same ID. The source object held here
            // changes, which shows the rename updates the in-memory source row itself.
            Assert.Equal(2, UpdateData.Data.RenameNutrient(new DejaDAL.NutrientNames { ID = name.ID, farmID = farm.ID, Name = "East pit", NutrientType = "Dairy" }));
            Assert.Equal("East pit", source.nutrientName);

            // Only the group changes. The source then takes that group's solid flag and units from
            // the lookups.
            Assert.Equal(2, UpdateData.Data.RenameNutrient(new DejaDAL.NutrientNames { ID = name.ID, farmID = farm.ID, Name = "East pit", NutrientType = "Dairy, solid" }));
            Assert.Equal("Dairy, solid", source.nutrientType);
            Assert.True(source.IsSolid);
            Assert.Equal("lb/ton", source.Units);
        }

        /// <summary>
        /// Returns a connection the test supplies, so BeginTransaction runs on a connection that is
        /// already open.
        /// </summary>
        private class OpenPitSourcesReader : DejaDAL.PitSources.Reader
        {
            public System.Data.IDbConnection Connection;
            protected override System.Data.IDbConnection GetConnection() { return Connection; }
        }

        private class OpenPreparersReader : SnapPlusV1DAL.SnapPreparers.Reader
        {
            public System.Data.IDbConnection Connection;
            protected override System.Data.IDbConnection GetConnection() { return Connection; }
        }

        /// <summary>
        /// A reader whose connection is already open begins a transaction on it, as one whose
        /// connection is closed does.
        /// </summary>
        [Fact]
        public void AReaderWhoseConnectionIsOpenBeginsATransactionOnIt()
        {
            using (var db = new System.Data.SQLite.SQLiteConnection("Data Source=" + Path.Combine(dir, "Txn.sqlite")))
            {
                db.Open();
                // The null-conditional operator makes a null transaction fail Assert.Same instead
                // of throwing a NullReferenceException.
                using (System.Data.IDbTransaction txn = new OpenPitSourcesReader { Connection = db }.BeginTransaction())
                    Assert.Same(db, txn?.Connection);
                using (System.Data.IDbTransaction txn = new OpenPreparersReader { Connection = db }.BeginTransaction())
                    Assert.Same(db, txn?.Connection);
            }
        }
    }
}

/*
 * Each test builds a farm file in its own temporary folder, writes to it through UpdateData,
 * RemoveData or raw SQL, closes it with GetData.Data.CloseData and reopens it with InitializeData.
 * Reading back after a reopen shows what reached the file, not what the in-memory lists hold.
 * GetData, UpdateData, RemoveData and DataAccess share one open database, so every test closes it
 * before reopening and Dispose closes it once more. Sharing the FarmDatabase collection with the
 * other classes that use these singletons makes xUnit run them one at a time, never side by side.
 */
using System;
using System.IO;
using System.Linq;
using Xunit;

namespace SnapPlus.Tests
{
    /// <summary>
    /// The farm database (*.snapDb) through the program's own calls: create, add, save, reopen,
    /// delete. DataAccess is one instance for the process, so these run in one collection.
    /// </summary>
    [Collection("FarmDatabase")]
    public class FarmDatabaseTests : IDisposable
    {
        /// <summary>
        /// xUnit makes a new instance of the class for each test, so every test gets its own folder
        /// and the fixed file names used below never clash between tests.
        /// </summary>
        private readonly string dir = Path.Combine(Path.GetTempPath(), "snapplus-farmdb-" + Guid.NewGuid().ToString("N"));

        public FarmDatabaseTests()
        {
            // The folder exists before any test writes its farm file into it.
            Directory.CreateDirectory(dir);
        }

        public void Dispose()
        {
            // The shared database is closed first so the file is no longer open when its folder is
            // deleted. A failed delete is swallowed, so cleanup never turns a passing test into a
            // failing one.
            GetData.Data.CloseData();
            try { Directory.Delete(dir, true); } catch { }
        }

        /// <summary>A new farm database with one farm and one field, saved and closed.</summary>
        private string CreateFarmWithField(out DejaDAL.Farms farm)
        {
            // Callers receive this path and must open it themselves with InitializeData, because
            // the helper leaves no database open.
            string file = Path.Combine(dir, "Test Farm.snapDb");
            // TestFarm.Create leaves the new file as the open database; the returned farm supplies
            // the ID that ties the field to it.
            farm = TestFarm.Create(file, new DejaDAL.Farms { Name = "O'Brien Dairy" });
            var field = new DejaDAL.Fields { Name = "North 40", farmID = farm.ID };
            // AddToList takes 2024 as its year argument and must report success here, or the
            // helper stops the calling test.
            Assert.True(UpdateData.Data.AddToList(field, 2024, true));
            // Saved before the close so the farm and field are on disk when the caller reopens the
            // file.
            UpdateData.Data.SaveToDatabase();
            GetData.Data.CloseData();
            return file;
        }

        [Fact]
        public void AFarmAndFieldSavedInANewFarmDatabaseAreReadBackAfterReopening()
        {
            string file = CreateFarmWithField(out DejaDAL.Farms farm);

            // InitializeData returns a positive value on success; the last test in this class
            // expects a negative one for a file that is not a database.
            Assert.True(GetData.Data.InitializeData(file) > 0);
            Assert.True(GetData.Data.isFarmDatabaseActive());
            // A newly made file holds exactly one row in its version list.
            Assert.Single(DataAccess.Data.dbVersionList);
            DejaDAL.Farms farmBack = Assert.Single(DataAccess.Data.FarmsList);
            Assert.Equal(farm.ID, farmBack.ID);
            Assert.Equal("O'Brien Dairy", farmBack.Name);
            DejaDAL.Fields fieldBack = Assert.Single(DataAccess.Data.FieldsList);
            Assert.Equal("North 40", fieldBack.Name);
            Assert.Equal(farm.ID, fieldBack.farmID);
            // Rows read back from the file are not dirty, so reopening alone leaves nothing queued
            // to be written.
            Assert.False(fieldBack.IsDirty);
        }

        [Fact]
        public void ADeletedFieldIsGoneAfterReopeningWhileItsFarmStays()
        {
            string file = CreateFarmWithField(out DejaDAL.Farms farm);
            GetData.Data.InitializeData(file);

            // DeleteFromList reports 1 for the one field it removed; the close and reopen that
            // follow show the delete reached the file, not only the list.
            Assert.Equal(1, RemoveData.Data.DeleteFromList(DataAccess.Data.FieldsList[0], true));
            GetData.Data.CloseData();

            GetData.Data.InitializeData(file);
            Assert.Empty(DataAccess.Data.FieldsList);
            // The farm's ID, not only its presence, is compared, so the delete of its field must
            // not have touched or replaced the farm row.
            Assert.Equal(farm.ID, Assert.Single(DataAccess.Data.FarmsList).ID);
        }

        /// <summary>Incorp is the one integer column of NutrientApps the schema lets be NULL.</summary>
        [Fact]
        public void AnApplicationWhoseIncorporationIsNullIsReadBackAfterReopening()
        {
            string file = CreateFarmWithField(out DejaDAL.Farms farm);
            GetData.Data.InitializeData(file);
            // The application below points at this source through source.ID, so the source is
            // added first.
            var source = new DejaDAL.NutrientSources { farmID = farm.ID, nutrientID = Guid.NewGuid(), nutrientName = "Pit 1", nutrientType = "Dairy", CropYear = 2025 };
            Assert.True(UpdateData.Data.AddToList(source, true));
            Assert.True(UpdateData.Data.AddToList(new DejaDAL.NutrientApps { farmID = farm.ID, fieldID = DataAccess.Data.FieldsList[0].ID, sourceID = source.ID, sourceName = source.nutrientName,
                CropYear = 2025, Season = "Spring", SeasonCode = 2 }, true));
            // The program's connection is closed before the test opens its own SQLite connection,
            // so the raw UPDATE is the only writer to the file.
            GetData.Data.CloseData();
            using (var db = new System.Data.SQLite.SQLiteConnection("Data Source=" + file))
            {
                db.Open();
                // With exactly one application in the file, the UPDATE must change one row; a
                // count other than 1 means the row was never saved.
                using (var cmd = new System.Data.SQLite.SQLiteCommand("UPDATE NutrientApps SET Incorp=NULL", db)) { Assert.Equal(1, cmd.ExecuteNonQuery()); }
            }

            GetData.Data.InitializeData(file);
            DejaDAL.NutrientApps back = Assert.Single(DataAccess.Data.NutrientAppsList);
            // The NULL comes back as 0, and the check on Season shows the rest of the row still
            // loads with it.
            Assert.Equal(0, back.Incorp);
            Assert.Equal("Spring", back.Season);
        }

        [Fact]
        public void AFieldEditWhoseSaveFailsStaysUnsavedAndIsWrittenByTheNextSave()
        {
            string file = CreateFarmWithField(out DejaDAL.Farms farm);
            GetData.Data.InitializeData(file);
            // the database refuses the write once, as a file locked by another program does
            DataAccess.Data.Execute(DataAccess.Data.DataSource, null, "CREATE TRIGGER refuse BEFORE UPDATE ON Fields BEGIN SELECT RAISE(ABORT, 'refused'); END;");
            DataAccess.Data.FieldsList[0].Name = "South 40";

            // SaveToDatabase for one type returns a negative value when a write fails and a
            // positive one when it succeeds.
            Assert.True(UpdateData.Data.SaveToDatabase(typeof(DejaDAL.Fields)) < 0);
            // The field must stay dirty after the failed save; if it did not, the second save
            // would find nothing to write and the rename would be lost.
            Assert.True(DataAccess.Data.FieldsList[0].IsDirty);
            // Dropping the trigger through the same DataSource lets the next save go through
            // without a reopen.
            DataAccess.Data.Execute(DataAccess.Data.DataSource, null, "DROP TRIGGER refuse;");
            Assert.True(UpdateData.Data.SaveToDatabase(typeof(DejaDAL.Fields)) > 0);
            GetData.Data.CloseData();

            GetData.Data.InitializeData(file);
            Assert.Equal("South 40", Assert.Single(DataAccess.Data.FieldsList).Name);
        }

        [Fact]
        public void AFarmWhoseNumberAndYesNoColumnsHoldNullStillOpens()
        {
            string file = CreateFarmWithField(out DejaDAL.Farms farm);
            GetData.Data.InitializeData(file);
            // One number column and one yes/no column of the farm row are set to NULL straight in
            // SQL, since the farm object holds no NULL for them.
            DataAccess.Data.Execute(DataAccess.Data.DataSource, null, "UPDATE Farms SET ExtendedCredits = NULL, IsCafo = NULL;");
            GetData.Data.CloseData();

            Assert.True(GetData.Data.InitializeData(file) > 0);
            DejaDAL.Farms back = Assert.Single(DataAccess.Data.FarmsList);
            Assert.Equal(farm.ID, back.ID);
            // The NULL number loads as 0 and the NULL yes/no as false, and InitializeData still
            // reports success.
            Assert.Equal(0, back.ExtendedCredits);
            Assert.False(back.IsCafo);
        }

        /// <summary>The schema lets the model result columns be NULL; such a row loads with the column defaults.</summary>
        [Fact]
        public void ModelResultsWhoseNumberAndYesNoColumnsHoldNullStillOpen()
        {
            string file = CreateFarmWithField(out DejaDAL.Farms farm);
            GetData.Data.InitializeData(file);
            // The anonymous object's properties fill the @ID, @farmID, @fieldID and @cropYearID
            // parameters of all three INSERTs; the same ID is used in each table.
            var row = new { ID = Guid.NewGuid(), farmID = farm.ID, fieldID = DataAccess.Data.FieldsList[0].ID, cropYearID = Guid.NewGuid() };
            DataAccess.Data.Execute(DataAccess.Data.DataSource, row,
                "INSERT INTO ModelResultsCompliance (ID, farmID, fieldID, cropYearID, cropYear, ExcessLevelN, Well50, InvalidModel) VALUES (@ID, @farmID, @fieldID, @cropYearID, 2024, NULL, NULL, NULL);" +
                "INSERT INTO ModelResultsR2 (ID, farmID, fieldID, cropYearID, cropYear, InvalidModel) VALUES (@ID, @farmID, @fieldID, @cropYearID, 2024, NULL);" +
                "INSERT INTO ModelResultsR2PTrade (ID, farmID, fieldID, cropYearID, cropYear, InvalidModel) VALUES (@ID, @farmID, @fieldID, @cropYearID, 2024, NULL);");
            GetData.Data.CloseData();

            Assert.True(GetData.Data.InitializeData(file) > 0);
            // The row is found by its ID with a predicate, so other rows in the list would not
            // break the Single check.
            DejaDAL.ModelResultsCompliance compliance = Assert.Single(DataAccess.Data.ModelResultsComplianceList, r => r.ID == row.ID);
            Assert.Equal(0, compliance.ExcessLevelN);
            Assert.False(compliance.Well50);
            // Unlike Well50, which loads as false, a NULL InvalidModel loads as true in both R2
            // tables, so the checks pin a different default per column.
            Assert.True(Assert.Single(DataAccess.Data.ModelResultsR2List, r => r.ID == row.ID).InvalidModel);
            Assert.True(Assert.Single(DataAccess.Data.ModelResultsR2PTradeList, r => r.ID == row.ID).InvalidModel);
        }

        [Fact]
        public void ANewComplianceResultForAFieldAndYearReplacesTheStoredOneInTheFarmDatabase()
        {
            string file = CreateFarmWithField(out DejaDAL.Farms farm);
            GetData.Data.InitializeData(file);
            Guid fieldID = DataAccess.Data.FieldsList[0].ID;
            // The two results share field and year but have new IDs and ExcessN 10 and 20;
            // AddToList is called on a throwaway instance.
            new DejaDAL.ModelResultsCompliance().AddToList(new DejaDAL.ModelResultsCompliance { ID = Guid.NewGuid(), farmID = farm.ID, fieldID = fieldID, cropYear = 2024, ExcessN = 10 }, true);
            new DejaDAL.ModelResultsCompliance().AddToList(new DejaDAL.ModelResultsCompliance { ID = Guid.NewGuid(), farmID = farm.ID, fieldID = fieldID, cropYear = 2024, ExcessN = 20 }, true);
            GetData.Data.CloseData();

            GetData.Data.InitializeData(file);
            // After the reopen a single result remains for the field and it holds 20, so the
            // second add replaced the first instead of adding a row.
            Assert.Equal(20, Assert.Single(DataAccess.Data.ModelResultsComplianceList, r => r.fieldID == fieldID).ExcessN);
        }

        [Fact]
        public void OpeningAFileThatIsNotAFarmDatabaseFailsAndLeavesNoFarm()
        {
            string file = Path.Combine(dir, "notes.snapDb");
            // The file carries the farm database extension but holds plain text, so only the
            // content can reveal that it is not a database.
            File.WriteAllText(file, "these are field notes, not a database");

            // A negative return and no active farm database show the open failed without leaving a
            // half-opened farm behind.
            Assert.True(GetData.Data.InitializeData(file) < 0);
            Assert.False(GetData.Data.isFarmDatabaseActive());
        }
    }
}

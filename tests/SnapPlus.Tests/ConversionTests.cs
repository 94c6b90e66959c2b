/*
 * Covers two things. Some tests build a version-1 SQLite farm file through the V1 readers, convert
 * it with FF2ToSnapDb, and open the resulting .snapDb through GetData to check what arrived.
 * Others create an empty farm database and check how BasicDAL AddToList and the readers handle
 * rows that repeat a key or hold NULLs. FF2ToSnapDb.Data is shared, so the constructor clears its
 * error log and initialises it with the lookup database before every test. MakeVersion1File is the
 * common starting point for the conversion tests, which add or alter tables in it before
 * converting. Dispose closes the open data and removes the temporary folder.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using SnapPlus.DataBaseConversion;
using SnapPlus.Utility;
using V1 = SnapPlus.SnapPlusV1DAL;
using Xunit;

namespace SnapPlus.Tests
{
    /// <summary>
    /// Converting a version-1 farm file (read through the SnapPlus.SnapPlusV1DAL readers) into a farm database with
    /// FF2ToSnapDb, then opening the result with the program's own GetData.
    /// </summary>
    [Collection("FarmDatabase")]
    public class ConversionTests : IDisposable
    {
        /// <summary>
        /// A fresh folder for each test. Conversions write their .snapDb here, so the tests that
        /// expect exactly one output file rely on it starting empty.
        /// </summary>
        private readonly string dir = Path.Combine(Path.GetTempPath(), "snapplus-ff2-" + Guid.NewGuid().ToString("N"));

        public ConversionTests()
        {
            Directory.CreateDirectory(dir);
            // The shared error log keeps entries across conversions, so it is cleared before each
            // test reads it.
            FF2ToSnapDb.Data.ErrorLog.Clear();
            // Init must succeed before ConvertFF2File is called.
            Assert.True(FF2ToSnapDb.Data.Init(Paths.SnapPlusLookupDBFile));
        }

        public void Dispose()
        {
            GetData.Data.CloseData();
            try { Directory.Delete(dir, true); } catch { }
        }

        /// <summary>Fills the version-1 tables of one farm with two fields, a soil test and a crop year.</summary>
        private string MakeVersion1File(string clientID, string farmID, string fieldID, string testID, string version1Folder = null)
        {
            // The first test expects the database converted from this file to be named
            // Hill.snapDb.
            string file = Path.Combine(dir, "FF2_Hill.sqlite");
            // This SQLite connection string is shared by every V1 reader below.
            string source = "DATA SOURCE=" + file + ";Version=3;";

            // Each table is created before rows go into it. The version row records the folder the
            // file is kept in, which defaults to the test folder.
            var version = new V1.FarmVersion.Reader(source);
            version.ExecuteCreateTable();
            version.ExecuteInsert(new V1.FarmVersion { theVersion = "1.0", thePath = version1Folder ?? dir, theDate = new DateTime(2011, 3, 1) });

            var clients = new V1.SnapClients.Reader(source);
            clients.ExecuteCreateTable();
            clients.ExecuteInsert(new V1.SnapClients { clientID = clientID, clientName = "Hill" });

            var farms = new V1.SnapFarms.Reader(source);
            farms.ExecuteCreateTable();
            farms.ExecuteInsert(new V1.SnapFarms { clientID = clientID, farmID = farmID, farmName = "Hill Farm", farmNarrativeDate = new DateTime(2010, 5, 1), farmLastEdited = new DateTime(2011, 3, 1) });

            var fields = new V1.SnapFields.Reader(source);
            fields.ExecuteCreateTable();
            // North receives the soil test and the crop year below; South has neither, so only
            // North can match their field IDs.
            fields.ExecuteInsert(new V1.SnapFields { clientID = clientID, farmID = farmID, fieldID = fieldID, fieldName = "North", fieldCounty = "Dane", fieldSoilSymbol = "PnA", fieldSoilName = "PLANO", fieldSize = 40, fieldSizeInAcres = true, fieldPlanYear = 2010 });
            fields.ExecuteInsert(new V1.SnapFields { clientID = clientID, farmID = farmID, fieldID = Guid.NewGuid().ToString(), fieldName = "South", fieldCounty = "Dane", fieldSoilSymbol = "DnC2", fieldSoilName = "DODGE", fieldSize = 25, fieldSizeInAcres = true, fieldPlanYear = 2010 });

            var tests = new V1.SnapSoilTests.Reader(source);
            tests.ExecuteCreateTable();
            tests.ExecuteInsert(new V1.SnapSoilTests { clientID = clientID, farmID = farmID, fieldID = fieldID, testID = testID, testDate = new DateTime(2009, 10, 15), testAvepH = 6.4, testAveOM = 3.1, testAveP = 28, testAveK = 140 });

            var seasons = new V1.SnapSeasons.Reader(source);
            seasons.ExecuteCreateTable();
            // The crop year points at the soil test through both its ID and its date.
            seasons.ExecuteInsert(new V1.SnapSeasons { clientID = clientID, farmID = farmID, fieldID = fieldID, seasonYear = 2010, seasonCrop = "Corn grain", seasonYieldGoal = "151-170", planSoilTestID = testID, planSoilTestDate = new DateTime(2009, 10, 15) });

            return file;
        }

        [Fact]
        public void AVersion1FarmFileConvertsIntoAFarmDatabaseWithItsFarmFieldsSoilTestAndCropYear()
        {
            string fieldID = Guid.NewGuid().ToString();
            string testID = Guid.NewGuid().ToString();
            string file = MakeVersion1File(Guid.NewGuid().ToString(), Guid.NewGuid().ToString(), fieldID, testID);

            FF2ToSnapDb.Data.ConvertFF2File(1, file, dir);

            Assert.Equal(0, FF2ToSnapDb.Data.Result.Status);
            // the summary counts the fields read and the fields written alike
            Assert.Contains(FF2ToSnapDb.Data.ErrorLog, e => System.Text.RegularExpressions.Regex.IsMatch(e, @"^Fields \(FF2,V2\): \((\d+), \1\)$"));
            // Single fails the test if the conversion wrote no file or more than one.
            string converted = Directory.GetFiles(dir, "*.snapDb").Single();
            Assert.Equal("Hill.snapDb", Path.GetFileName(converted));

            // A positive return from InitializeData is treated as a successful open.
            Assert.True(GetData.Data.InitializeData(converted) > 0);
            Assert.Equal("Hill Farm", Assert.Single(DataAccess.Data.FarmsList).Name);
            Assert.Equal(new[] { "North", "South" }, DataAccess.Data.FieldsList.Select(f => f.Name).OrderBy(n => n));
            DejaDAL.Fields north = DataAccess.Data.FieldsList.Single(f => f.Name == "North");
            DejaDAL.SoilTests test = Assert.Single(DataAccess.Data.SoilTestsList);
            // The soil test and the crop year must point at the new ID of the converted North
            // field, so the version-1 field IDs have been mapped.
            Assert.Equal(north.ID, test.fieldID);
            Assert.Equal(6.4, test.AvgpH);
            Assert.Equal(28, test.AvgP);
            DejaDAL.CropYears year = Assert.Single(DataAccess.Data.CropYearsList);
            Assert.Equal(north.ID, year.fieldID);
            Assert.Equal(2010, year.CropYear);
            Assert.Equal("Corn grain", year.CropName);
        }

        [Fact]
        public void AVersion1FileWhoseRecordedFolderIsGoneStillConverts()
        {
            // the version row names the folder the file was kept in on the old computer
            string file = MakeVersion1File(Guid.NewGuid().ToString(), Guid.NewGuid().ToString(), Guid.NewGuid().ToString(), Guid.NewGuid().ToString(), @"C:\SnapPlus\Gone");

            // The recorded folder does not exist, yet conversion must still succeed and write one
            // database.
            FF2ToSnapDb.Data.ConvertFF2File(1, file, dir);

            Assert.Equal(0, FF2ToSnapDb.Data.Result.Status);
            Assert.True(GetData.Data.InitializeData(Directory.GetFiles(dir, "*.snapDb").Single()) > 0);
            // Both fields still arrive.
            Assert.Equal(2, DataAccess.Data.FieldsList.Count);
        }

        [Fact]
        public void AFarmPlanPreparedBySomeoneNotAmongTheContactsConvertsWithTheNewPreparer()
        {
            string clientID = Guid.NewGuid().ToString(), farmID = Guid.NewGuid().ToString();
            string file = MakeVersion1File(clientID, farmID, Guid.NewGuid().ToString(), Guid.NewGuid().ToString());
            // A plan table is added to the finished version-1 file, with a preparer name that no
            // contact holds.
            var plans = new V1.SnapPlans.Reader("DATA SOURCE=" + file + ";Version=3;");
            plans.ExecuteCreateTable();
            plans.ExecuteInsert(new V1.SnapPlans { clientID = clientID, farmID = farmID, planYear = 2010, planPreparer = "Pat Planner", planNotes = "" });

            FF2ToSnapDb.Data.ConvertFF2File(1, file, dir);

            Assert.Equal(0, FF2ToSnapDb.Data.Result.Status);
            Assert.True(GetData.Data.InitializeData(Directory.GetFiles(dir, "*.snapDb").Single()) > 0);
            DejaDAL.FarmPlans plan = Assert.Single(DataAccess.Data.FarmPlansList);
            // The conversion adds a contact under that name, and the plan's preparerID points at
            // it.
            Assert.Equal(plan.preparerID, DataAccess.Data.ContactNamesList.Single(c => c.FullName == "Pat Planner").ID);
        }

        [Fact]
        public void UnderACommaDecimalCultureAConvertedFieldPlanGetsThePIndexOfItsRotation()
        {
            string clientID = Guid.NewGuid().ToString(), farmID = Guid.NewGuid().ToString(), fieldID = Guid.NewGuid().ToString();
            string file = MakeVersion1File(clientID, farmID, fieldID, Guid.NewGuid().ToString());
            string source = "DATA SOURCE=" + file + ";Version=3;";
            var plans = new V1.SnapFieldPlans.Reader(source);
            plans.ExecuteCreateTable();
            plans.ExecuteInsert(new V1.SnapFieldPlans { clientID = clientID, farmID = farmID, fieldID = fieldID, planYear = 2010 });
            var seasons = new V1.SnapSeasons.Reader(source);
            // The seasons row from MakeVersion1File is replaced by one that carries a rotation
            // length and a P index total.
            seasons.ExecuteDeleteAll();
            // 2.5 has a fractional part, so it only comes back as 2.5 if the conversion's number
            // handling is unaffected by the thread culture.
            seasons.ExecuteInsert(new V1.SnapSeasons { clientID = clientID, farmID = farmID, fieldID = fieldID, seasonYear = 2010, seasonCrop = "Corn grain", seasonYieldGoal = "151-170", planRotationLength = 1, seasonPITotal = 2.5 });

            var culture = System.Threading.Thread.CurrentThread.CurrentCulture;
            // Switches the thread to a culture that writes decimals with a comma. The finally
            // block restores the old culture so later tests are unaffected.
            System.Threading.Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("de-DE");
            try { FF2ToSnapDb.Data.ConvertFF2File(1, file, dir); }
            finally { System.Threading.Thread.CurrentThread.CurrentCulture = culture; }

            Assert.Equal(0, FF2ToSnapDb.Data.Result.Status);
            // The output is read directly through a BasicDAL reader rather than through GetData.
            var converted = new BasicDAL.FieldPlans.Reader("DATA SOURCE=" + Directory.GetFiles(dir, "*.snapDb").Single() + ";Version=3;");
            Assert.Equal(2.5, Assert.Single(converted.Execute()).AvgPI);
        }

        [Fact]
        public void Version1RowsWithEmptyFlagYearAndDateColumnsStillConvert()
        {
            string fieldID = Guid.NewGuid().ToString();
            string file = MakeVersion1File(Guid.NewGuid().ToString(), Guid.NewGuid().ToString(), fieldID, Guid.NewGuid().ToString());
            // Raw SQL puts NULL into flag, year and date columns, and copies the soil test without
            // a date.
            using (var db = new System.Data.SQLite.SQLiteConnection("Data Source=" + file + ";Version=3;"))
            {
                db.Open();
                foreach (string sql in new[] {
                    "UPDATE SnapFields SET fieldSizeInAcres=NULL, fieldStripCrop=NULL, fieldPlanYear=NULL, fieldWell50=NULL",
                    // an undated test beside the dated one
                    "INSERT INTO SnapSoilTests (clientID, farmID, fieldID, testID) SELECT clientID, farmID, fieldID, '" + Guid.NewGuid() + "' FROM SnapSoilTests",
                    "UPDATE SnapSeasons SET seasonIrrigated=NULL, planRotationLength=NULL, planSoilTestDate=NULL" })
                {
                    // Each statement must touch at least one row, which proves the setup really
                    // changed the file.
                    using (var cmd = new System.Data.SQLite.SQLiteCommand(sql, db)) { Assert.True(cmd.ExecuteNonQuery() > 0); }
                }
            }

            FF2ToSnapDb.Data.ConvertFF2File(1, file, dir);

            Assert.True(GetData.Data.InitializeData(Directory.GetFiles(dir, "*.snapDb").Single()) > 0);
            Assert.Equal(new[] { "North", "South" }, DataAccess.Data.FieldsList.Select(f => f.Name).OrderBy(n => n));
            // Only one soil test survives conversion, and it is the dated one, keeping its 6.4 pH.
            Assert.Equal(6.4, Assert.Single(DataAccess.Data.SoilTestsList).AvgpH);
            Assert.Equal("Corn grain", Assert.Single(DataAccess.Data.CropYearsList).CropName);
        }

        /// <summary>A storage ID is a random GUID, so its text may hold four zeros in a row.</summary>
        [Fact]
        public void AManureStorageWhoseIDHoldsFourZerosConvertsAsANutrientSource()
        {
            string clientID = Guid.NewGuid().ToString(), farmID = Guid.NewGuid().ToString();
            string file = MakeVersion1File(clientID, farmID, Guid.NewGuid().ToString(), Guid.NewGuid().ToString());
            var storage = new V1.SnapNutrientStorage.Reader("DATA SOURCE=" + file + ";Version=3;");
            storage.ExecuteCreateTable();
            // This storage ID text contains a run of four zeros.
            storage.ExecuteInsert(new V1.SnapNutrientStorage { clientID = clientID, farmID = farmID, planYear = 2010, storageID = "3f2a0000-5b1c-4d2e-8f3a-9b8c7d6e5f4a", storageName = "Pit 1", storageNutrientType = "Dairy, liquid" });

            FF2ToSnapDb.Data.ConvertFF2File(1, file, dir);

            Assert.Equal(0, FF2ToSnapDb.Data.Result.Status);
            Assert.True(GetData.Data.InitializeData(Directory.GetFiles(dir, "*.snapDb").Single()) > 0);
            // The converted nutrient source keeps the storage ID as its own ID and the storage
            // name as its name.
            Assert.Contains(DataAccess.Data.NutrientSourcesList, s => s.ID == new Guid("3f2a0000-5b1c-4d2e-8f3a-9b8c7d6e5f4a") && s.nutrientName == "Pit 1");
        }

        [Fact]
        public void AMissingInputFileIsReportedAsNotAVersion1FileAndNothingIsWritten()
        {
            string missing = Path.Combine(dir, "FF2_Gone.sqlite");

            // No file exists at this path.
            FF2ToSnapDb.Data.ConvertFF2File(1, missing, dir);

            // The status is checked as -9, the log names the missing FarmVersion table, and no
            // database is written.
            Assert.Equal(-9, FF2ToSnapDb.Data.Result.Status);
            Assert.Contains(FF2ToSnapDb.Data.ErrorLog, e => e.Contains("FarmVersion table not found"));
            Assert.Empty(Directory.GetFiles(dir, "*.snapDb"));
        }

        [Fact]
        public void ANewPlanForAFieldThatHasOneReplacesItInTheFarmDatabase()
        {
            string file = Path.Combine(dir, "Plans.snapDb");
            // Create makes an empty farm database. GetBasic then opens it so that BasicDAL
            // AddToList has an active database to write to.
            Assert.True(BasicDataAccess.Data.Create(file));
            GetBasic.Data.InitializeData(file);
            Assert.True(GetBasic.Data.isDatabaseActive());
            try
            {
                Guid fieldID = Guid.NewGuid();
                Assert.True(new BasicDAL.FieldPlans().AddToList(new BasicDAL.FieldPlans { fieldID = fieldID, StartYear = 2020 }, true));
                // The return of the second save is not checked. What matters is that the list and
                // the file each end with one plan for the field, the later one.
                new BasicDAL.FieldPlans().AddToList(new BasicDAL.FieldPlans { fieldID = fieldID, StartYear = 2024 }, true);

                Assert.Equal(2024, Assert.Single(BasicDataAccess.Data.FieldPlansList, p => p.fieldID == fieldID).StartYear);
                // A fresh reader on the file confirms the replacement reached the database and not
                // only the in-memory list.
                Assert.Equal(2024, Assert.Single(new BasicDAL.FieldPlans.Reader("DATA SOURCE=" + file + ";Version=3;").Execute()).StartYear);
            }
            finally { GetBasic.Data.CloseData(); }
        }

        [Fact]
        public void ANewComplianceResultForAFieldAndYearReplacesTheStoredOne()
        {
            string file = Path.Combine(dir, "Results.snapDb");
            Assert.True(BasicDataAccess.Data.Create(file));
            GetBasic.Data.InitializeData(file);
            Assert.True(GetBasic.Data.isDatabaseActive());
            try
            {
                Guid fieldID = Guid.NewGuid();
                Assert.True(new BasicDAL.ModelResultsCompliance().AddToList(new BasicDAL.ModelResultsCompliance { fieldID = fieldID, cropYear = 2024, ExcessN = 10 }, true));
                // The second row repeats the field and crop year with ExcessN 20. Afterwards one
                // row holding 20 must remain, both in the list and in the file.
                new BasicDAL.ModelResultsCompliance().AddToList(new BasicDAL.ModelResultsCompliance { fieldID = fieldID, cropYear = 2024, ExcessN = 20 }, true);

                Assert.Equal(20, Assert.Single(BasicDataAccess.Data.ModelResultsComplianceList, r => r.fieldID == fieldID).ExcessN);
                Assert.Equal(20, Assert.Single(new BasicDAL.ModelResultsCompliance.Reader("DATA SOURCE=" + file + ";Version=3;").Execute()).ExcessN);
            }
            finally { GetBasic.Data.CloseData(); }
        }

        [Fact]
        public void ModelResultsWhoseNumberAndYesNoColumnsHoldNullAreReadWithTheirDefaults()
        {
            string file = Path.Combine(dir, "NullResults.snapDb");
            Assert.True(BasicDataAccess.Data.Create(file));
            string source = "DATA SOURCE=" + file + ";Version=3;";
            using (var db = new System.Data.SQLite.SQLiteConnection(source))
            {
                db.Open();
                // Raw SQL writes NULL into number and yes/no columns, which cannot be done through
                // the model classes.
                using (var cmd = new System.Data.SQLite.SQLiteCommand(
                    "INSERT INTO ModelResultsCompliance (ID, farmID, fieldID, cropYearID, cropYear, ExcessLevelN, Well50, InvalidModel) VALUES (@ID, @ID, @ID, @ID, 2024, NULL, NULL, NULL);" +
                    "INSERT INTO ModelResultsR2 (ID, farmID, fieldID, cropYearID, cropYear, InvalidModel) VALUES (@ID, @ID, @ID, @ID, 2024, NULL);", db))
                {
                    // A single GUID string fills every ID column of both rows.
                    cmd.Parameters.AddWithValue("@ID", Guid.NewGuid().ToString());
                    // Both inserts run in one command, so 2 is the total number of rows affected.
                    Assert.Equal(2, cmd.ExecuteNonQuery());
                }
            }

            // When read back, the NULL number becomes 0 and the NULL Well50 becomes false, while
            // the NULL InvalidModel reads as true in both tables.
            BasicDAL.ModelResultsCompliance compliance = Assert.Single(new BasicDAL.ModelResultsCompliance.Reader(source).Execute());
            Assert.Equal(0, compliance.ExcessLevelN);
            Assert.False(compliance.Well50);
            Assert.True(compliance.InvalidModel);
            Assert.True(Assert.Single(new BasicDAL.ModelResultsR2.Reader(source).Execute()).InvalidModel);
        }

        [Fact]
        public void ARestrictionSavedAgainForAnotherFieldStaysInTheFarmDatabase()
        {
            string file = Path.Combine(dir, "Restrictions.snapDb");
            Assert.True(BasicDataAccess.Data.Create(file));
            GetBasic.Data.InitializeData(file);
            Assert.True(GetBasic.Data.isDatabaseActive());
            try
            {
                Guid restrictionID = Guid.NewGuid(), otherField = Guid.NewGuid();
                // The same restriction ID is saved a second time for another field. The file must
                // end with a single row, holding the second field.
                Assert.True(new BasicDAL.FieldRestrictions().AddToList(new BasicDAL.FieldRestrictions { ID = restrictionID, fieldID = Guid.NewGuid() }, true));
                new BasicDAL.FieldRestrictions().AddToList(new BasicDAL.FieldRestrictions { ID = restrictionID, fieldID = otherField }, true);

                Assert.Equal(otherField, Assert.Single(new BasicDAL.FieldRestrictions.Reader("DATA SOURCE=" + file + ";Version=3;").Execute()).fieldID);
            }
            finally { GetBasic.Data.CloseData(); }
        }

        [Fact]
        public void ASoilTestSavedAgainForAnotherFieldIsStoredOnce()
        {
            string file = Path.Combine(dir, "Tests.snapDb");
            Assert.True(BasicDataAccess.Data.Create(file));
            GetBasic.Data.InitializeData(file);
            Assert.True(GetBasic.Data.isDatabaseActive());
            try
            {
                Guid testID = Guid.NewGuid(), otherField = Guid.NewGuid();
                Assert.True(new BasicDAL.SoilTests().AddToList(new BasicDAL.SoilTests { ID = testID, fieldID = Guid.NewGuid() }, true));
                // The same soil test ID is saved again for another field. The in-memory list must
                // hold it once, pointing at the second field.
                new BasicDAL.SoilTests().AddToList(new BasicDAL.SoilTests { ID = testID, fieldID = otherField }, true);

                Assert.Equal(otherField, Assert.Single(BasicDataAccess.Data.SoilTestsList, t => t.ID == testID).fieldID);
            }
            finally { GetBasic.Data.CloseData(); }
        }
    }
}

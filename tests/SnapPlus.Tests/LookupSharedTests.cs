/*
 * The static constructor loads the lookup database once, and the lookup tests check fixed values
 * read from it. The shared-database tests call SharedCopy, which copies the shipped shared
 * database to a temp file and opens that copy, so saves never touch the shipped file. They close
 * and reopen the copy to check what was written to disk, and they close it at the end. The R2 test
 * builds its own table in a temp file through the profile's reader.
 */
using System;
using System.Collections.Generic;
using System.IO;
using SnapPlus.SharedDAL;
using SnapPlus.Utility;
using Xunit;

namespace SnapPlus.Tests
{
    /// <summary>
    /// The lookup and shared databases shipped under data/ and built next to the tests (data/data.targets),
    /// read at their default paths. The data access classes are one instance for the process, so these run
    /// in the farm database collection.
    /// </summary>
    [Collection("FarmDatabase")]
    public class LookupSharedTests
    {
        /// <summary>
        /// This runs once, before the class's first test. Every lookup call below depends on it.
        /// </summary>
        static LookupSharedTests()
        {
            GetLookup.Data.InitializeLookup(Paths.SnapPlusLookupDBFile);
        }

        /// <summary>
        /// Any shared database already open is closed before the copy is opened. The test fails at
        /// once if the copy cannot be opened.
        /// </summary>
        private static string SharedCopy()
        {
            string file = Path.Combine(Path.GetTempPath(), "LookupSharedTests-" + Guid.NewGuid() + ".sqlite");
            File.Copy(Paths.SnapPlusSharedDBFile, file);
            SharedDataAccess.Data.Close();
            Assert.True(SharedDataAccess.Data.Init(file));
            return file;
        }

        [Fact]
        public void TheYieldGoalsOfACropComeFromTheLookupDatabase()
        {
            List<string> crop2Goals;
            // A single-crop yield goal leaves the out list for a second crop empty.
            List<string> goals = GetLookup.Data.fillYieldGoalList(2020, "Corn grain", 4, out crop2Goals);
            Assert.Equal(new[] { "91-110", "111-130", "131-150", "151-170", "171-190", "191-210" }, goals);
            Assert.Empty(crop2Goals);
            // A goal of 160-165 falls inside 151-170, so it maps to that listed range.
            Assert.Equal("151-170", GetLookup.Data.getYieldGoal(2020, "Corn grain", "160-165"));
        }

        [Fact]
        public void EachCropOfATwoCropYieldGoalKeepsItsOwnGoal()
        {
            // Each half of the two-crop goal is mapped on its own. The single value 60 maps to
            // 56-70, and the listed range 41-50 stays as it is.
            Assert.Equal("56-70/41-50", GetLookup.Data.getYieldGoal(2020, "Winter wheat-Soybean", "60/41-50"));
        }

        [Fact]
        public void ATargetPhTakesTheLimeCoefficientsOfTheNearestRow()
        {
            // Rows 5.8, 6.3 and 6.8: 6.5 is nearest to 6.3 (c1 2.4), not 6.8 (c1 3.0).
            Assert.Equal(2.4, GetLookup.Data.getLimeRecCoef(true, 6.5)[0]);
        }

        [Fact]
        public void ASoilTestIsInterpretedForPAndKSeparately()
        {
            // The same test value of 8 gives different levels for P and K, so each nutrient is
            // looked up against its own table.
            Assert.Equal("Low", GetLookup.Data.getMiscData_PKInterp(2020, 2, "B", "P", 8));
            Assert.Equal("Very Low", GetLookup.Data.getMiscData_PKInterp(2020, 2, "B", "K", 8));
            // A lower soil-test level must give a larger P2O5 recommendation for the same crop,
            // year, yield and soil group.
            Assert.True(GetLookup.Data.getCropData_P2O5rec("Corn, grain", 2020, "151", "B", "Low")
                > GetLookup.Data.getCropData_P2O5rec("Corn, grain", 2020, "151", "B", "Optimum"));
        }

        [Fact]
        public void AFertilizerSourceSavedToTheSharedDatabaseIsReadBack()
        {
            string file = SharedCopy();
            FertilizerSources src = new FertilizerSources { Name = "Starter 9-23-30", IsSolid = true, N = 9, P2O5 = 23, K2O = 30 };
            SharedDataAccess.Data.FertilizerSourcesList.Add(src);
            // Save returns 1 here, for the one new source.
            Assert.Equal(1, SharedDataAccess.Data.Save());

            // The copy is closed and reopened, so the values checked below are read from the file
            // rather than from the list in memory.
            SharedDataAccess.Data.Close();
            SharedDataAccess.Data.Init(file);
            FertilizerSources back = SharedDataAccess.Data.FertilizerSourcesList.Find(f => f.ID.Equals(src.ID));
            Assert.NotNull(back);
            Assert.Equal("Starter 9-23-30", back.Name);
            Assert.Equal(30, back.K2O);
            Assert.True(back.IsSolid);
            Assert.False(back.IsDirty);
            // The lower-case name finds the same source, so the name is matched regardless of
            // case.
            Assert.Equal(back.ID, GetShared.Data.getFertilizerSourceCopy("starter 9-23-30").ID);
            SharedDataAccess.Data.Close();
        }

        [Fact]
        public void ADeletedFertilizerSourceIsGoneFromTheSharedDatabaseAfterSave()
        {
            string file = SharedCopy();
            FertilizerSources src = new FertilizerSources { Name = "UAN (28-0-0)", IsSolid = false, LiquidDensity = 10.67, N = 28 };
            GetShared.Data.AddToList(src);
            GetShared.Data.SaveToDatabase();

            // The source is deleted by its index in the list, which is found by name after it was
            // saved.
            Assert.True(GetShared.Data.DeleteFertilizerFromDatabase(GetShared.Data.IndexOfFertilizerName("UAN (28-0-0)")));
            SharedDataAccess.Data.Close();
            SharedDataAccess.Data.Init(file);
            Assert.Equal(-1, GetShared.Data.IndexOfFertilizerName("UAN (28-0-0)"));
            // A name that is not found returns a source object with an empty ID, not null.
            Assert.True(GetShared.Data.getFertilizerSource("UAN (28-0-0)").ID.Equals(Guid.Empty));
            SharedDataAccess.Data.Close();
        }

        /// <summary>TypeMask is the one column of MyContacts the schema lets be NULL.</summary>
        [Fact]
        public void AContactWhoseTypeIsNullIsReadAndTheSharedDatabaseStillSaves()
        {
            string file = SharedCopy();
            Guid contactID = Guid.NewGuid();
            // The row is inserted with plain SQL, which the data classes do not allow, so that
            // TypeMask can be stored as NULL.
            using (var db = new System.Data.SQLite.SQLiteConnection("Data Source=" + file))
            {
                db.Open();
                using (var cmd = new System.Data.SQLite.SQLiteCommand("INSERT INTO MyContacts (ID, TypeMask, FullName) VALUES (@id, NULL, @name)", db))
                {
                    cmd.Parameters.AddWithValue("@id", contactID.ToString());
                    cmd.Parameters.AddWithValue("@name", "Pat Planner");
                    Assert.Equal(1, cmd.ExecuteNonQuery());
                }
            }
            SharedDataAccess.Data.Close();
            SharedDataAccess.Data.Init(file);

            MyContacts contact = SharedDataAccess.Data.MyContactsList?.Find(c => c.ID.Equals(contactID));
            Assert.NotNull(contact);
            // The NULL stored in TypeMask is read back as 0.
            Assert.Equal(0, contact.TypeMask);
            Assert.Equal("Pat Planner", contact.FullName);
            // A new source is saved while that contact is loaded, to check that saving still
            // succeeds.
            SharedDataAccess.Data.FertilizerSourcesList.Add(new FertilizerSources { Name = "Potash 0-0-60", IsSolid = true, K2O = 60 });
            Assert.Equal(1, SharedDataAccess.Data.Save());
            SharedDataAccess.Data.Close();
        }

        [Fact]
        public void AnR2ProfileWrittenThroughItsReaderIsReadBack()
        {
            string file = Path.Combine(Path.GetTempPath(), "LookupSharedTests-" + Guid.NewGuid() + ".sqlite");
            // The reader is given its own temp file and creates its table there before inserting.
            var reader = new SnapPlus.LookupDAL.R2Config.Reader("Data Source=" + file + ";");
            reader.ExecuteCreateTable();
            Assert.Equal(1, reader.ExecuteInsert(new SnapPlus.LookupDAL.R2Config { ProfileName = "O'Neil farm" }));

            // The apostrophe in the profile name comes back intact through the insert and the
            // read.
            Assert.Equal("O'Neil farm", Assert.Single(reader.Execute()).ProfileName);
        }
    }
}

using System;
using System.IO;
using System.Linq;
using Xunit;

namespace SnapPlus.Tests
{
    /// <summary>
    /// The farm database (*.snapDb) through the program's own calls: create, add, save, reopen.
    /// DataAccess is one instance for the process, so these run in one collection.
    /// </summary>
    [Collection("FarmDatabase")]
    public class FarmDatabaseTests : IDisposable
    {
        private readonly string dir = Path.Combine(Path.GetTempPath(), "snapplus-farmdb-" + Guid.NewGuid().ToString("N"));

        public FarmDatabaseTests()
        {
            Directory.CreateDirectory(dir);
        }

        public void Dispose()
        {
            GetData.Data.CloseData();
            try { Directory.Delete(dir, true); } catch { }
        }

        [Fact]
        public void AFarmAndFieldSavedInANewFarmDatabaseAreReadBackAfterReopening()
        {
            string file = Path.Combine(dir, "Test Farm.snapDb");
            Assert.True(UpdateData.Data.CreateFarm(file));
            Assert.True(GetData.Data.InitializeData(file) >= 0);

            var farm = new DejaDAL.Farms { Name = "O'Brien Dairy" };
            Assert.True(UpdateData.Data.AddToList(farm, true));
            var field = new DejaDAL.Fields { Name = "North 40", farmID = farm.ID };
            Assert.True(UpdateData.Data.AddToList(field, 2024, true));
            UpdateData.Data.SaveToDatabase();
            GetData.Data.CloseData();

            Assert.True(GetData.Data.InitializeData(file) > 0);
            Assert.True(GetData.Data.isFarmDatabaseActive());
            DejaDAL.Farms farmBack = Assert.Single(DataAccess.Data.FarmsList);
            Assert.Equal(farm.ID, farmBack.ID);
            Assert.Equal("O'Brien Dairy", farmBack.Name);
            DejaDAL.Fields fieldBack = Assert.Single(DataAccess.Data.FieldsList);
            Assert.Equal("North 40", fieldBack.Name);
            Assert.Equal(farm.ID, fieldBack.farmID);
            Assert.False(fieldBack.IsDirty);
        }

        [Fact]
        public void OpeningAFileThatIsNotAFarmDatabaseFailsAndLeavesNoFarm()
        {
            string file = Path.Combine(dir, "notes.snapDb");
            File.WriteAllText(file, "these are field notes, not a database");

            Assert.True(GetData.Data.InitializeData(file) < 0);
            Assert.False(GetData.Data.isFarmDatabaseActive());
        }
    }
}

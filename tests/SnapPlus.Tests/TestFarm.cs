using Xunit;

namespace SnapPlus.Tests
{
    /// <summary>A new farm database, as File, New Farm Database makes one.</summary>
    internal static class TestFarm
    {
        /// <summary>Creates and opens the farm database with its version row, the farm and its map farm row.</summary>
        internal static DejaDAL.Farms Create(string file, DejaDAL.Farms farm)
        {
            Assert.True(UpdateData.Data.CreateFarm(file));
            Assert.True(GetData.Data.InitializeData(file) >= 0);
            DejaDAL.dbVersion version = UpdateData.Data.AdddbVersion_NewDatabase(file);
            Assert.True(UpdateData.Data.AddToList(farm, true));
            UpdateData.Data.UpdateSnapMapFarm(version.Version);
            return farm;
        }
    }
}

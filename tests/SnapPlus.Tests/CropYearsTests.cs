using System;
using System.Collections.Generic;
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
        private readonly string dir = Path.Combine(Path.GetTempPath(), "snapplus-cropyears-" + Guid.NewGuid().ToString("N"));

        public CropYearsTests()
        {
            Directory.CreateDirectory(dir);
            GetLookup.Data.InitializeLookup(Utility.Paths.SnapPlusLookupDBFile);
        }

        public void Dispose()
        {
            GetData.Data.CloseData();
            try { Directory.Delete(dir, true); } catch { }
        }

        [Fact]
        public void CopiedCropYearsKeepTheirCropAndManureApplications()
        {
            string file = Path.Combine(dir, "Crops.snapDb");
            TestFarm.Create(file, new DejaDAL.Farms { Name = "Crop Farm" });
            UpdateData.Data.SaveToDatabase();
            FarmsTab.Data.Init();
            FarmsTab.Data.RefreshFarms();

            var output = new TDialogFieldEditOutput { AddField = true };
            output.EditField = new DejaDAL.Fields { Name = "North", County = "Dane", SoilSymbol = "PnB", SoilSeries = "PLANO", Acres = 40, IsActive = true };
            output.EditPlan.StartYear = 2024;
            Assert.True(FieldsTab.Data.AddField(0, output, false) >= 0);
            FieldsTab.Data.RefreshCurrentFields();
            DejaDAL.Fields field = FieldsTab.Data.GridDataSource.First(f => f.Name == "North");

            DejaDAL.CropYears year2024 = GetData.Data.getCropYear(field.farmID, field.ID, 2024);
            year2024.CropName = "Corn grain";
            var source = new DejaDAL.NutrientSources { farmID = field.farmID, nutrientName = "Dairy slurry", nutrientType = "Dairy", CropYear = 2024 };
            Assert.True(UpdateData.Data.AddToList(source, true));
            var app = new DejaDAL.NutrientApps { farmID = field.farmID, fieldID = field.ID, sourceID = source.ID, sourceName = source.nutrientName, CropYear = 2024, AppliedRate = 5000, AppliedAcres = 40, PercentOfField = 100, Season = "Spring", SeasonCode = 2 };
            Assert.True(UpdateData.Data.AddToList(app, true));
            UpdateData.Data.SaveToDatabase();

            int firstYear, lastYear;
            GetData.Data.getMinMaxCropYears(field.farmID, field.ID, out firstYear, out lastYear);
            int copyTo = lastYear + 1;
            Assert.True(CropsTab.Data.ApplyManageCropYears(field, STCropYears.Copy, 2024, 2024, copyTo, new List<bool> { true, true, true }, "", false, 0, 0));

            Assert.Equal("Corn grain", GetData.Data.getCropYear(field.farmID, field.ID, copyTo).CropName);
            DejaDAL.NutrientApps copied = Assert.Single(GetData.Data.getNutrientApps(field.farmID, field.ID, copyTo));
            Assert.Equal("Dairy slurry", copied.sourceName);
            Assert.Equal(5000, copied.AppliedRate);
            Assert.False(copied.IsActual);
            Assert.Single(GetData.Data.getNutrientApps(field.farmID, field.ID, 2024));
        }
    }
}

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
    /// actual. DataAccess is one instance for the process, so these share the FarmDatabase
    /// collection.
    /// </summary>
    [Collection("FarmDatabase")]
    public class NutrientSourcesTests : IDisposable
    {
        private readonly string dir = Path.Combine(Path.GetTempPath(), "snapplus-nutrients-" + Guid.NewGuid().ToString("N"));

        public NutrientSourcesTests()
        {
            Directory.CreateDirectory(dir);
            GetData.Data.CloseData();
            GetLookup.Data.InitializeLookup(Utility.Paths.SnapPlusLookupDBFile);
        }

        public void Dispose()
        {
            GetData.Data.CloseData();
            try { Directory.Delete(dir, true); } catch { }
        }

        /// <summary>A new farm database with one farm, a 40-acre field and a liquid manure source for 2024.</summary>
        private static DejaDAL.NutrientSources NewFarm(string file, string farmName, string sourceName, out DejaDAL.Fields field)
        {
            var farm = TestFarm.Create(file, new DejaDAL.Farms { Name = farmName, IsCafo = true });
            field = new DejaDAL.Fields { Name = "North", farmID = farm.ID, Acres = 40, IsActive = true };
            Assert.True(UpdateData.Data.AddToList(field, 2024, true));
            var name = new DejaDAL.NutrientNames { ID = Guid.NewGuid(), farmID = farm.ID, Name = sourceName, NutrientType = "Dairy, liquid" };
            Assert.True(UpdateData.Data.AddToList(name, true));
            DejaDAL.NutrientSources source = GetData.Data.copyToNutrientSource(name, 2024);
            source.ID = Guid.NewGuid();
            Assert.True(UpdateData.Data.AddToList(source, true));
            UpdateData.Data.SaveToDatabase();
            FarmsTab.Data.Init();
            return source;
        }

        /// <summary>Closes the message boxes the jobs show when they are done.</summary>
        private static Timer CloseMessageBoxes()
        {
            var timer = new Timer { Interval = 100 };
            timer.Tick += (s, e) => { foreach (Form form in Application.OpenForms.Cast<Form>().ToList()) if (form.Modal) form.Close(); };
            timer.Start();
            return timer;
        }

        [Fact]
        public void ARenamedSourceKeepsItsDailyLogWhichIsExportedAndImportedIntoAnotherFarm()
        {
            string home = Path.Combine(dir, "Home.snapDb"), other = Path.Combine(dir, "Other.snapDb"), logFile = Path.Combine(dir, "Log.xlsx");
            DejaDAL.NutrientSources pit = NewFarm(home, "Home Farm", "Pit 1", out DejaDAL.Fields north);
            var log = new DejaDAL.NutrientDailyLog
            {
                farmID = north.farmID, fieldID = north.ID, fieldName = "North", fieldAcres = 40, sourceClass = "Manure", sourceID = pit.ID,
                sourceName = "Pit 1", sourceType = pit.nutrientType, CropYear = 2024, AppDate = "2024-05-10", AcresApplied = 20,
                SpreaderVolume = 4000, NumberOfLoads = 10, Rate = 2000, DriverName = "Ann", SoilConditions = "non-sat", Weather = "Dry",
                Application = "Surface", Notes = "first",
            };
            Assert.True(UpdateData.Data.AddToList(log, true));

            List<DejaDAL.Fields> changed = null;
            using (CloseMessageBoxes())
                Assert.True(NutrientSourcesTab.Data.UpdateSourceName(GetData.Data.getNutrientName(Guid.Empty, "Pit 1"), "Main pit", ref changed));
            Assert.Equal("Main pit", GetData.Data.getNutrientSource(Guid.Empty, pit.ID).nutrientName);
            Assert.Equal("Main pit", Assert.Single(GetData.Data.getDailyLogsBySourceID(Guid.Empty, pit.ID)).sourceName);

            var export = new TDialogDailyLogExportParams { FarmFile = logFile, StartYear = 2024, EndYear = 2024, Seasons = "All" };
            export.SelectedFields.Add(north);
            using (CloseMessageBoxes())
                Assert.Equal(1, ExportDailyLog.Data.Export(export));
            GetData.Data.CloseData();

            NewFarm(other, "Other Farm", "Main pit", out DejaDAL.Fields otherNorth);
            using (var dlg = new DialogImportDailyLogPlus())
            {
                dlg.SetDefaultType(0);
                Assert.Equal(1, dlg.LoadFile(logFile));
                Assert.Equal(1, dlg.Import(otherNorth.farmID));
                Assert.Equal(2024, dlg.CropYear);
                // the same file again adds nothing
                Assert.Equal(1, dlg.LoadFile(logFile));
                Assert.Equal(0, dlg.Import(otherNorth.farmID));
            }
            DejaDAL.NutrientDailyLog imported = Assert.Single(GetData.Data.getDailyLogs(otherNorth.farmID, 2024, 0));
            Assert.Equal(otherNorth.ID, imported.fieldID);
            Assert.Equal("Main pit", imported.sourceName);
            Assert.Equal(GetData.Data.getNutrientSource(otherNorth.farmID, "Main pit", 2024).ID, imported.sourceID);
            Assert.Equal("2024-05-10", imported.AppDate);
            Assert.Equal(20, imported.AcresApplied);
            Assert.Equal(10, imported.NumberOfLoads);
            Assert.Equal(2000, imported.Rate);
            Assert.Equal("Ann", imported.DriverName);
            Assert.Equal(2, imported.SeasonCode);
        }

        [Fact]
        public void APlannedFallManureApplicationMarkedActualGetsADailyLogEntryOfItsCropYear()
        {
            DejaDAL.NutrientSources pit = NewFarm(Path.Combine(dir, "Plans.snapDb"), "Plans Farm", "Pit 1", out DejaDAL.Fields north);
            DejaDAL.NutrientApps planned = GetData.Data.createApplication(north, pit, 3000, 0, 0, out DejaDAL.BiosolidSources bio);
            planned.IsActual = false;
            Assert.True(UpdateData.Data.AddToList(planned, true));
            var input = new TSetActualApplicationResults { CollectionType = SetCollection.AllFields, CropYear = 2024, Seasons = SetSeasons.Fall, SourceType = SetSource.Manure };
            input.SourceNames.Add("Pit 1");

            int updated;
            using (CloseMessageBoxes())
                updated = new ImportDailyLog(new System.Drawing.Point(0, 0)).SetIsActualApplication(input);

            Assert.True(updated >= 1);
            Assert.True(GetData.Data.getNutrientApp(Guid.Empty, planned.ID).IsActual);
            DejaDAL.NutrientDailyLog log = Assert.Single(GetData.Data.getDailyLogs(north.farmID, 2024, 0));
            Assert.Equal(north.ID, log.fieldID);
            Assert.Equal(pit.ID, log.sourceID);
            Assert.Equal(2024, Utility.Parsers.Data.getCropYear(log.AppDate));   // a fall date reads back as its crop year
            Assert.NotNull(GetData.Data.getDailyLogXrefByAppID(north.farmID, planned.ID));
        }
    }
}

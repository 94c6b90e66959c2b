/*
 * Tests the main window's maps tab and the map report data dialog. The first test builds a
 * temporary farm database with two fields, then closes and reopens it. It checks that the grid has
 * one row per field, that the raw rows keep their values when a grid row is edited, and that
 * closing the database empties both lists. The second test hands report choices to the dialog and
 * reads them back.
 */
using System;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using SnapPlus.DejaDAL;
using SnapPlusV2;
using SnapPlusV2.SnapMap;
using SnapPlusV2.Tabs;
using Xunit;

namespace SnapPlus.Tests
{
    /// <summary>
    /// The maps tab of the main window and the map report data dialog (SnapPlusV2 Tabs/MapsTab, SnapMap/MapReportsData).
    /// </summary>
    [Collection("FarmDatabase")]
    public class MapsTests
    {
        [Fact]
        public void OpeningAFarmFillsTheMapsGridWithARowPerFieldAndClosingEmptiesIt()
        {
            // A fresh GUID in the name gives each run its own file, which is deleted after the
            // form is disposed.
            string file = Path.Combine(Path.GetTempPath(), "MapsTests-" + Guid.NewGuid().ToString("N") + ".snapDb");
            using (MainForm main = MainFormTests.NewMainForm())
            {
                Assert.True(main.CreateDatabase(file));
                Farms farm = GetData.Data.getCurrentFarm();
                Assert.True(UpdateData.Data.AddToList(new Fields { Name = "North 40", farmID = farm.ID }, 2024, true));
                Assert.True(UpdateData.Data.AddToList(new Fields { Name = "Creek", farmID = farm.ID }, 2024, true));
                main.CloseDatabase();
                // The grid is checked only after reopening, so its rows come from opening the
                // saved file.
                Assert.True(main.OpenDatabase(file));

                MapsTab maps = MapsTab.Data;
                Assert.Equal(2, maps.GridDataSource.Count);
                Assert.Equal(maps.GridDataSource.Select(r => r.Name), maps.SourceNames);
                // the raw rows are copies: an edit in the grid leaves them as they were
                string col1 = maps.SourceRaw[0].Col1;
                maps.GridDataSource[0].Col1 = "edited";
                Assert.Equal(col1, maps.SourceRaw[0].Col1);
                // The pattern is four lowercase letters, four digits and two uppercase letters,
                // for example "abcd1234XY".
                Assert.Matches("^[a-z]{4}[0-9]{4}[A-Z]{2}$", col1);

                main.CloseDatabase();
                Assert.Empty(maps.GridDataSource);
                Assert.Empty(maps.SourceRaw);
            }
            File.Delete(file);
        }

        [Fact]
        public void TheMapReportDataDialogGivesBackTheChoicesItWasGiven()
        {
            TReportDataInputs inputs = new TReportDataInputs();
            inputs.Flags.Fields = true;
            inputs.Flags.PrecisionAg = true;
            inputs.Flags.Labels = true;
            inputs.Flags.DownloadSpreadableAcres = 2;
            inputs.Flags.DownloadFeatures = 1;
            using (MapReportsData dlg = new MapReportsData())
            {
                // The dialog is never shown: Init loads the choices and getResults returns them.
                Assert.True(dlg.Init(inputs));
                TReportDataFlags flags = dlg.getResults().Flags;
                Assert.True(flags.Fields && flags.PrecisionAg && flags.Labels);
                Assert.False(flags.Applications || flags.TrueFalse || flags.Models);
                Assert.Equal(2, flags.DownloadSpreadableAcres);
                Assert.Equal(1, flags.DownloadFeatures);
            }
            // non-field features only: no spreadable acres are downloaded
            inputs.Flags.DownloadFeatures = 2;
            using (MapReportsData dlg = new MapReportsData())
            {
                dlg.Init(inputs);
                TReportDataFlags flags = dlg.getResults().Flags;
                Assert.Equal(2, flags.DownloadFeatures);
                // Although 2 was passed in for spreadable acres, the dialog returns 0 once
                // features is set to 2.
                Assert.Equal(0, flags.DownloadSpreadableAcres);
            }
        }
    }
}

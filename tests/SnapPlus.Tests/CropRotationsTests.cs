using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using SnapPlusV2.CropRotations;
using Xunit;

namespace SnapPlus.Tests
{
    /// <summary>
    /// The rotation editor pads each crop abbreviation with spaces until GetTextWidth reaches the
    /// widest one (RotationEditorDlg.getCropAbbreviations, run by New rotation): the width must
    /// grow with trailing spaces or that loop never ends.
    /// </summary>
    public class CropRotationsTests
    {
        [Fact]
        public void TextWidthGrowsWithTrailingSpaces()
        {
            using (Font font = new Font("Arial", 9.75F))
            {
                int bare = Utility.Controls.GetTextWidth("Cg", font);
                Assert.True(Utility.Controls.GetTextWidth("Cg ", font) > bare);
                Assert.True(Utility.Controls.GetTextWidth("Cg  ", font) > Utility.Controls.GetTextWidth("Cg ", font));
            }
        }

        /// <summary>
        /// Copy cropping data: with three years to copy, a new start year moves the copy-to year
        /// past the three source years (it went to the year after the start, inside them).
        /// </summary>
        [Fact]
        public void CopyToYearStaysAfterTheSourceYearsWhenTheStartYearChanges()
        {
            using (var step = new CopyStep3())
            {
                var inputs = new TCopyCroppingDataStep3 { StartYear = 2020, CopyToYear = 2021, MinYear = 2015, MaxYear = 2030 };
                step.Init(inputs);
                ((NumericUpDown)step.Controls.Find("numericUpDownNumberOfYears", true).Single()).Value = 3;
                ((NumericUpDown)step.Controls.Find("numericUpDownStartYear", true).Single()).Value = 2021;
                Assert.Equal(2024, step.GetResults().CopyToYear);
            }
        }
    }

    /// <summary>
    /// A rotation named "Cg-Sb-Cs-A-A" fills its corn silage year (the editor reads a typed "Cs"
    /// as "Csl"), and established alfalfa, whose tillage the crop year panel sets to "None", has
    /// a tillage abbreviation and management for the erosion model.
    /// </summary>
    [Collection("FarmDatabase")]
    public class RotationLookupTests
    {
        [Fact]
        public void CornSilageAbbreviationAndAlfalfaNoneTillageAreInTheLookup()
        {
            GetLookup.Data.InitializeLookup(Utility.Paths.SnapPlusLookupDBFile);
            Assert.Equal("Corn silage", GetLookup.Data.getCropNameFromAbbrev("Csl"));
            Assert.Contains("None", GetLookup.Data.getTillageNameListForCrop("Alfalfa", 4));
            Assert.Equal("None", GetLookup.Data.getCropData_TillageAbbr("None"));
        }
    }

    /// <summary>
    /// Step 3 of the rotation wizard on a farm with two fields: Add edits each field's year in
    /// rotation with the up-down editor (Mono's text box cell took its place), and Change,
    /// Application lists the farm's sources of the chosen years, so Add gives a row whose rebuilt
    /// Area cell stays in its column and keeps the area picked in it (Mono validated the cell
    /// before the pick reached it, and the rebuild put back the stored area). Edit Rotations shows
    /// each application's stored area (a stored "Winter manure prohibited" came back as
    /// "Spreadable") and stores a new manure application as the Spreadable it shows (not as 0).
    /// </summary>
    [Collection("FarmDatabase")]
    public class RotationWizardStepTests : IDisposable
    {
        private readonly string file = Path.Combine(Path.GetTempPath(), "snapplus-wizard-" + Guid.NewGuid().ToString("N") + ".snapDb");
        private readonly DejaDAL.Farms farm;
        private readonly Form host = new Form();

        public RotationWizardStepTests()
        {
            GetLookup.Data.InitializeLookup(Utility.Paths.SnapPlusLookupDBFile);
            farm = TestFarm.Create(file, new DejaDAL.Farms { Name = "Wizard Farm" });
            foreach (string name in new[] { "North 40", "Ridge 15" })
                Assert.True(UpdateData.Data.AddToList(new DejaDAL.Fields { Name = name, farmID = farm.ID, County = "Dane", Acres = 20, IsActive = true }, 2024, true));
            UpdateData.Data.SaveToDatabase();
        }

        public void Dispose()
        {
            host.Dispose();
            GetData.Data.CloseData();
            File.Delete(file);
        }

        [Fact]
        public void AddEditsTheYearInRotationOfTheSecondField()
        {
            var step = new AddCropStep3 { Dock = DockStyle.Fill };
            host.Controls.Add(step);
            host.Show();
            Assert.True(step.Init(new TInputsAddStep3 { FarmID = farm.ID, FieldNames = { "North 40", "Ridge 15" }, CropAbbrev = { "Cg", "Sb" },
                SoilTestDates = { new List<string>(), new List<string>() } }));

            var grid = (DataGridView)step.Controls.Find("dataGridViewA3", true).Single();
            // the soil test date cell is replaced in its place (Mono's Cells[i] = moved Contour on)
            Assert.IsType<DataGridViewComboBoxCell>(grid.Rows[1].Cells["Contoured"]);
            grid.CurrentCell = grid.Rows[1].Cells["YearInRotation"];
            Assert.True(grid.IsCurrentCellInEditMode || grid.BeginEdit(true));
            ((NumericUpDown)grid.EditingControl).Value = 2;
            Assert.True(grid.EndEdit());

            Assert.Equal(new[] { 1, 2 }, step.getResults().Select(r => r.YearInRotation));
        }

        /// <summary>
        /// A rotation with a fertilizer application applied to both fields twice replaces each
        /// field's applications (only the first field's were cleared, so the second one got them
        /// twice).
        /// </summary>
        [Fact]
        public void ARotationAppliedTwiceToTwoFieldsLeavesEachOneApplication()
        {
            var urea = new DejaDAL.FertilizerNames { farmID = farm.ID, Name = "Urea" };
            Assert.True(UpdateData.Data.AddToList(urea, true));
            Assert.True(UpdateData.Data.AddToList(new DejaDAL.FertilizerSources { farmID = farm.ID, fertilizerID = urea.ID, fertilizerName = "Urea", CropYear = 2024, IsSolid = true, N = 46, LiquidDensity = 1 }, true));
            var rotation = new DejaDAL.Rotations { ID = Guid.NewGuid(), farmID = farm.ID, Name = "Cg" };
            var corn = new DejaDAL.RotationData { ID = Guid.NewGuid(), farmID = farm.ID, rotationID = rotation.ID, RotYear = 1, Crop = "Corn grain" };
            Assert.True(UpdateData.Data.AddToList(rotation, true) && UpdateData.Data.AddToList(corn, true));
            Assert.True(UpdateData.Data.AddToList(new DejaDAL.RotationApps { ID = Guid.NewGuid(), farmID = farm.ID, rotationID = rotation.ID, rotYearID = corn.ID,
                sourceName = "Urea", SourceClass = Utility.Lists.Data.NutrientClassStr[1], Rate = 100 }, true));
            List<DejaDAL.Fields> fields = DataAccess.Data.FieldsList.ToList();

            for (int pass = 0; pass < 2; pass++)
                Assert.True(UpdateData.Data.UpdateRotation(fields, "Cg", 2024, Utility.Const.UpdateRotationMode.REPLACE));
            Assert.All(fields, f => Assert.Single(GetData.Data.getFertilizerApps(farm.ID, f.ID, 2024)));
        }

        [Fact]
        public void ChangeApplicationListsTheFarmsSourcesAndAddsARow()
        {
            var urea = new DejaDAL.FertilizerNames { farmID = farm.ID, Name = "Urea" };
            Assert.True(UpdateData.Data.AddToList(urea, true));
            Assert.True(UpdateData.Data.AddToList(new DejaDAL.FertilizerSources { farmID = farm.ID, fertilizerID = urea.ID, fertilizerName = "Urea", CropYear = 2024, IsSolid = true, N = 46, LiquidDensity = 1 }, true));
            var step = new ChangeAppStep3 { Dock = DockStyle.Fill };
            host.Controls.Add(step);
            host.Show();
            Assert.True(step.Init(new TInputsChangeAppStep3 { FarmID = farm.ID, FieldNames = { "North 40" }, StartYear = 2024, EndYear = 2024 }));

            // a failing Add shows its message box; this closes it so the test fails instead of waiting
            var timer = new Timer { Interval = 3000, Enabled = true };
            timer.Tick += (s, e) => Application.OpenForms.Cast<Form>().Where(f => f.Modal).ToList().ForEach(f => f.Close());
            ((Button)step.Controls.Find("buttonAdd", true).Single()).PerformClick();
            timer.Dispose();

            var grid = (DataGridView)step.Controls.Find("dataGridView1", true).Single();
            DataGridViewRow row = Assert.Single(grid.Rows.Cast<DataGridViewRow>());
            Assert.Equal("Urea", ((DejaDAL.RotationApps)row.DataBoundItem).sourceName);

            // Leaving the Area cell rebuilds it: the new cell takes the old one's place (Mono's
            // Cells[i] = inserted it and moved the rest on, and Next then threw on the column index).
            grid.CurrentCell = row.Cells["ColumnSelectAcres"];
            grid.CurrentCell = row.Cells["ColumnRate"];
            Assert.Equal(grid.ColumnCount, row.Cells.Count);
            Assert.Equal(Utility.Lists.Data.SelectedAcresOptionsStr[0], row.Cells["ColumnSelectAcres"].Value);

            grid.CurrentCell = row.Cells["ColumnSelectAcres"];
            Assert.True(grid.IsCurrentCellInEditMode || grid.BeginEdit(true));
            ((ComboBox)grid.EditingControl).SelectedItem = "Manure prohibited";
            grid.CurrentCell = row.Cells["ColumnRate"];
            Assert.Equal("Manure prohibited", row.Cells["ColumnSelectAcres"].Value);
            Assert.Equal(1, Assert.Single(step.GetResults().Applications).AcresCode);
        }

        [Fact]
        public void EditRotationsShowsTheStoredAreasAndStoresANewManureApplicationAsSpreadable()
        {
            var name = new DejaDAL.NutrientNames { ID = Guid.NewGuid(), farmID = farm.ID, Name = "Barn liquid", NutrientType = "Dairy, liquid" };
            Assert.True(UpdateData.Data.AddToList(name, true));
            DejaDAL.NutrientSources source = GetData.Data.copyToNutrientSource(name, 2024);
            source.ID = Guid.NewGuid();
            Assert.True(UpdateData.Data.AddToList(source, true));
            var rotation = new DejaDAL.Rotations { ID = Guid.NewGuid(), farmID = farm.ID, Name = "Cg" };
            var year = new DejaDAL.RotationData { ID = Guid.NewGuid(), farmID = farm.ID, rotationID = rotation.ID, RotYear = 1, Crop = "Corn grain" };
            var app = new DejaDAL.RotationApps { ID = Guid.NewGuid(), farmID = farm.ID, rotationID = rotation.ID, rotYearID = year.ID, sourceID = source.ID,
                sourceName = "Barn liquid", SourceClass = Utility.Lists.Data.NutrientClassStr[0], Season = "Fall", SeasonCode = 0, AcresCode = 2 };
            Assert.True(UpdateData.Data.AddToList(rotation, true) && UpdateData.Data.AddToList(year, true) && UpdateData.Data.AddToList(app, true));
            SnapPlusV2.Tabs.FarmsTab.Data.SelectedCropNames = new List<string> { "Corn grain" };
            SharedDataAccess.Data.Close();   // the editor lists the shared fertilizers, as the program opens them
            Assert.True(SharedDataAccess.Data.Init(Utility.Paths.SnapPlusSharedDBFile));

            using (var dlg = new RotationEditorDlg(farm.ID, "Cg"))
            {
                dlg.Show();
                var apps = (DataGridView)dlg.Controls.Find("dataGridViewApps", true).Single();
                Assert.Equal("Winter manure prohibited", apps.Rows[0].Cells["ColumnSelectAcres"].Value);

                ((Button)dlg.Controls.Find("buttonAddApp", true).Single()).PerformClick();
                Assert.Equal(10, GetData.Data.getRotationAppsList(farm.ID, year.ID).Single(a => a.ID != app.ID).AcresCode);
                Assert.Equal("Spreadable", apps.Rows[1].Cells["ColumnSelectAcres"].Value);

                // Switched to Fertilizer it shows and stores "Entire field" (it kept code 10).
                apps.Rows[1].Cells["ColumnClass"].Value = Utility.Lists.Data.NutrientClassStr[1];
                Assert.Equal("Entire field", apps.Rows[1].Cells["ColumnSelectAcres"].Value);
                Assert.Equal(0, GetData.Data.getRotationAppsList(farm.ID, year.ID).Single(a => a.ID != app.ID).AcresCode);
            }
        }

        /// <summary>
        /// Export Rotation: a rotation picked with the keyboard (Mono raises no
        /// SelectionChangeCommitted for it) fills "Shared As" with its own name.
        /// </summary>
        [Fact]
        public void ExportRotationSharesAKeyboardPickUnderItsOwnName()
        {
            foreach (string name in new[] { "Cg-Sb", "Ww-Sb" })
                Assert.True(UpdateData.Data.AddToList(new DejaDAL.Rotations { ID = Guid.NewGuid(), farmID = farm.ID, Name = name }, true));
            SharedDataAccess.Data.Close();
            Assert.True(SharedDataAccess.Data.Init(Utility.Paths.SnapPlusSharedDBFile));

            using (var dlg = new SnapPlusV2.Dialogs.DialogExportRotation())
            {
                dlg.Show();
                var rotations = (ComboBox)dlg.Controls.Find("comboBoxRotationNames", true).Single();
                rotations.SelectedIndex = 0;
                rotations.SelectedIndex = 1;
                Assert.Equal(rotations.Items[1], dlg.Controls.Find("textBoxNewName", true).Single().Text);
            }
        }

        /// <summary>
        /// Import Rotations with a farm fertilizer chosen that has no source on the farm: the
        /// import fails and leaves no rotation or application behind (they stayed, and the next
        /// save stored the rotation with an application of no source).
        /// </summary>
        [Fact]
        public void ImportRotationsTakesBackAnImportWhoseFarmSourceDoesNotResolve()
        {
            var shared = new SharedDAL.RotationNames { ID = Guid.NewGuid(), Name = "Cg " + Guid.NewGuid().ToString("N") };
            var corn = new SharedDAL.RotationCropData { ID = Guid.NewGuid(), rotationID = shared.ID, RotYear = 1, Crop = "Corn grain" };
            var urea = new SharedDAL.RotationApplications { ID = Guid.NewGuid(), rotationID = shared.ID, rotYearID = corn.ID, sourceID = Guid.NewGuid(),
                sourceName = "Urea", SourceClass = Utility.Lists.Data.NutrientClassStr[1], Rate = 100 };
            var farmUrea = new DejaDAL.FertilizerNames { farmID = farm.ID, Name = "Farm urea" };   // a name without a source
            Assert.True(UpdateData.Data.AddToList(farmUrea, true));
            SharedDataAccess.Data.Close();
            Assert.True(SharedDataAccess.Data.Init(Utility.Paths.SnapPlusSharedDBFile));
            SharedDataAccess.Data.RotationNamesList.Add(shared);
            SharedDataAccess.Data.RotationCropDataList.Add(corn);
            SharedDataAccess.Data.RotationApplicationsList.Add(urea);
            try
            {
                using (var dlg = new SnapPlusV2.Dialogs.DialogImportRotations())
                {
                    void Invoke(string handler) => dlg.GetType().GetMethod(handler, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic)
                        .Invoke(dlg, new object[] { dlg, EventArgs.Empty });
                    dlg.Init(new List<string>(), new List<DejaDAL.NutrientNames>(), new List<DejaDAL.FertilizerNames> { farmUrea });
                    dlg.Show();
                    var rotations = (ComboBox)dlg.Controls.Find("comboBoxRotationNames", true).Single();
                    rotations.SelectedIndex = rotations.Items.IndexOf(shared.Name);
                    Invoke("comboBoxRotationNames_SelectionChangeCommitted");
                    Invoke("dataGridViewImport_Enter");
                    ((DataGridView)dlg.Controls.Find("dataGridViewImport", true).Single()).Rows[0].Cells["ColumnMySource"].Value = "Farm urea";
                    Invoke("buttonImport_Click");
                    Assert.Equal("Import failed.", dlg.Controls.Find("labelImport", true).Single().Text);
                }
                DataAccess.Data.Save(false);
                Assert.DoesNotContain(DataAccess.Data.RotationsList, r => r.Name == shared.Name);
                Assert.DoesNotContain(DataAccess.Data.RotationAppsList, a => a.sourceName == "Farm urea");
            }
            finally
            {
                SharedDataAccess.Data.RotationNamesList.Remove(shared);
                SharedDataAccess.Data.RotationCropDataList.Remove(corn);
                SharedDataAccess.Data.RotationApplicationsList.Remove(urea);
            }
        }

        /// <summary>
        /// The wizard's Add with two passes of a two-year rotation fills the field's empty years
        /// after the second pass from the rotation, as it does after a single pass (the years
        /// after the first pass were looked at, found planted, and the later ones left empty).
        /// </summary>
        [Fact]
        public void AddFillsTheEmptyYearsAfterTheLastPass()
        {
            DejaDAL.Fields north = AddCornSoybeanToNorth(2);
            Assert.Equal(new[] { "Corn grain", "Soybean", "Corn grain", "Soybean", "Corn grain", "Soybean" },
                Enumerable.Range(2024, 6).Select(y => GetData.Data.getCropYear(farm.ID, north.ID, y).CropName));
        }

        /// <summary>
        /// A corn year the wizard fills after the rotation gets the MRTN price ratio of the corn
        /// years of the rotation (0.1), not the 0.05 the empty year had.
        /// </summary>
        [Fact]
        public void AddGivesAFilledCornYearTheCornPriceRatio()
        {
            DejaDAL.Fields north = AddCornSoybeanToNorth(1);
            Assert.Equal("Corn grain", GetData.Data.getCropYear(farm.ID, north.ID, 2028).CropName);
            Assert.Equal(GetData.Data.getCropYear(farm.ID, north.ID, 2024).PriceRatio, GetData.Data.getCropYear(farm.ID, north.ID, 2028).PriceRatio);
        }

        /// <summary>
        /// Change, Application: a grazing row switched to the farm's other grazing source keeps
        /// showing its "Grazing" method (the fertilizer method text was looked up and threw).
        /// </summary>
        [Fact]
        public void ChangeApplicationShowsTheGrazingMethodOfARenamedGrazingRow()
        {
            foreach (string herd in new[] { "Herd A", "Herd B" })
            {
                var name = new DejaDAL.NutrientNames { ID = Guid.NewGuid(), farmID = farm.ID, Name = herd, NutrientType = "Dairy, grazing" };
                DejaDAL.NutrientSources source = GetData.Data.copyToNutrientSource(name, 2024);
                source.ID = Guid.NewGuid();
                source.N = 10;
                Assert.True(UpdateData.Data.AddToList(name, true) && UpdateData.Data.AddToList(source, true));
            }
            var step = new ChangeAppStep3 { Dock = DockStyle.Fill };
            host.Controls.Add(step);
            host.Show();
            Assert.True(step.Init(new TInputsChangeAppStep3 { FarmID = farm.ID, FieldNames = { "North 40" }, StartYear = 2024, EndYear = 2024 }));
            ((Button)step.Controls.Find("buttonAdd", true).Single()).PerformClick();

            var grid = (DataGridView)step.Controls.Find("dataGridView1", true).Single();
            DataGridViewRow row = Assert.Single(grid.Rows.Cast<DataGridViewRow>());
            row.Cells["ColumnSourceName"].Value = "Herd B";
            Assert.Equal("Herd B", ((DejaDAL.RotationApps)row.DataBoundItem).sourceName);
            Assert.Equal(Utility.Lists.Data.SpreadMethodGrazingStr[3], row.Cells["ColumnSpreadMethod"].Value);
        }

        /// <summary>
        /// Add on a field whose empty crop years reach back to 2017, more than two passes of Cg-Sb
        /// before 2024, fills them in the rotation's order (the rotation index stayed negative and
        /// the Add failed).
        /// </summary>
        [Fact]
        public void AddFillsEmptyYearsMoreThanTwoRotationsBeforeTheStart()
        {
            DejaDAL.Fields north = GetData.Data.getFieldByName(farm.ID, "North 40");
            for (int y = 2017; y < 2024; y++)
                Assert.True(UpdateData.Data.AddToList(new DejaDAL.CropYears { farmID = farm.ID, fieldID = north.ID, CropYear = y }, true));
            // a failing Add shows its message box; this closes it so the test fails instead of waiting
            using (var timer = new Timer { Interval = 3000, Enabled = true })
            {
                timer.Tick += (s, e) => Application.OpenForms.Cast<Form>().Where(f => f.Modal).ToList().ForEach(f => f.Close());
                AddCornSoybeanToNorth(1);
            }
            Assert.Equal(new[] { "Soybean", "Corn grain", "Soybean", "Corn grain", "Soybean", "Corn grain", "Soybean", "Corn grain" },
                Enumerable.Range(2017, 8).Select(y => GetData.Data.getCropYear(farm.ID, north.ID, y).CropName));
        }

        /// <summary>Nutrient Systems: a Spreadable manure application switched to Fertilizer stores the "Entire field" it shows (it kept code 10).</summary>
        [Fact]
        public void NutrientSystemsStoresTheEntireFieldAManureApplicationSwitchedToFertilizerShows()
        {
            var system = new DejaDAL.Rotations { ID = Guid.NewGuid(), farmID = farm.ID, Name = "Sys", IsSystem = true };
            var app = new DejaDAL.RotationApps { ID = Guid.NewGuid(), farmID = farm.ID, rotationID = system.ID, sourceName = "Barn liquid",
                SourceClass = Utility.Lists.Data.NutrientClassStr[0], Season = "Fall", SeasonCode = 0, AcresCode = 10 };
            Assert.True(UpdateData.Data.AddToList(system, true) && UpdateData.Data.AddToList(app, true));
            var urea = new DejaDAL.FertilizerNames { farmID = farm.ID, Name = "Urea" };
            Assert.True(UpdateData.Data.AddToList(urea, true) && UpdateData.Data.AddToList(new DejaDAL.FertilizerSources { farmID = farm.ID,
                fertilizerID = urea.ID, fertilizerName = "Urea", CropYear = 2024, IsSolid = true, N = 46, LiquidDensity = 1 }, true));
            SharedDataAccess.Data.Close();
            Assert.True(SharedDataAccess.Data.Init(Utility.Paths.SnapPlusSharedDBFile));

            using (var dlg = new SnapPlusV2.RotEditor.FertilizerSystem(farm.ID, "Sys"))
            {
                dlg.Show();
                var apps = (DataGridView)dlg.Controls.Find("dataGridViewNutrientSystems", true).Single();
                apps.Rows[0].Cells["nutrientClass"].Value = Utility.Lists.Data.NutrientClassStr[1];
                Assert.Equal("Entire field", apps.Rows[0].Cells["spreadableAcres"].Value);
                Assert.Equal(0, ((DejaDAL.RotationApps)apps.Rows[0].DataBoundItem).AcresCode);
            }
        }

        /// <summary>Rotation Wizard, Add: rotation Cg-Sb on "North 40" (empty years to 2029) from 2024, passes times.</summary>
        private DejaDAL.Fields AddCornSoybeanToNorth(int passes)
        {
            DejaDAL.Fields north = GetData.Data.getFieldByName(farm.ID, "North 40");
            for (int y = 2025; y <= 2029; y++)
                if (GetData.Data.getCropYear(farm.ID, north.ID, y).ID == Guid.Empty)
                    Assert.True(UpdateData.Data.AddToList(new DejaDAL.CropYears { farmID = farm.ID, fieldID = north.ID, CropYear = y }, true));
            var rotation = new DejaDAL.Rotations { ID = Guid.NewGuid(), farmID = farm.ID, Name = "Cg-Sb" };
            Assert.True(UpdateData.Data.AddToList(rotation, true));
            foreach (var crop in new[] { "Corn grain", "Soybean" })
                Assert.True(UpdateData.Data.AddToList(new DejaDAL.RotationData { ID = Guid.NewGuid(), farmID = farm.ID, rotationID = rotation.ID, RotYear = crop == "Soybean" ? 2 : 1, Crop = crop }, true));
            UpdateData.Data.SaveToDatabase();
            using (var wizard = new RotationWizardDlg())
            {
                wizard.Show();
                Control Find(string name) => wizard.Controls.Find(name, true).Single();
                ((Button)Find("buttonNext")).PerformClick();
                ((ComboBox)Find("comboBoxRotations")).SelectedItem = "Cg-Sb";
                ((SnapPlus.UI.ControlLibrary.DualListControl)Find("dualListControlFields")).loadLists(new System.Collections.ArrayList { "North 40" }, new System.Collections.ArrayList { "Ridge 15" });
                ((Button)Find("buttonNext")).PerformClick();
                TOutputsAddStep3 row = Find("tabPageRotationAddStep3").Controls.OfType<AddCropStep3>().Single().GridDataSource.Single();
                row.StartYear = 2024;
                row.NumberOfRotations = passes;
                for (int i = 0; i < 3; i++)
                    ((Button)Find(i < 2 ? "buttonNext" : "buttonApplyQuit")).PerformClick();
            }
            return north;
        }
    }
}

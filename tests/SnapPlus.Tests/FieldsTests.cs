/*
 * Drives the fields jobs of the main window in three ways: straight through the Tab singletons
 * (NewFarm, AddField), through a shown MainForm whose controls are found by name and clicked, and
 * through dialogs answered by WinForms timers. A modal dialog blocks its caller, so a test that
 * opens one first starts a Timer; its Tick runs inside the dialog's message loop and fills in,
 * clicks or closes the topmost form, and the timer is disposed once the blocking call returns.
 * Most tests close and reopen the database before checking, so they read what reached the file.
 * All of them share the static data singletons and so run in the FarmDatabase collection, one at a
 * time.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using NPOI.SS.UserModel;
using NPOI.XSSF.UserModel;
using SnapPlusV2.Dialogs;
using SnapPlusV2.FieldChannelGully;
using SnapPlusV2.ImportExport;
using SnapPlusV2.Tabs;
using Xunit;

namespace SnapPlus.Tests
{
    /// <summary>
    /// The fields jobs of the main window through their Tab classes: fields added as the Add Field
    /// dialog hands them to FieldsTab, two of them exported to a new farm file and imported into
    /// another farm, and the soil tests exported. DataAccess is one instance for the process, so
    /// these share the FarmDatabase collection.
    /// </summary>
    [Collection("FarmDatabase")]
    public class FieldsTests : IDisposable
    {
        /// <summary>
        /// A fresh folder per test instance, so fixed file names such as "Home.snapDb" never
        /// collide between tests.
        /// </summary>
        private readonly string dir = Path.Combine(Path.GetTempPath(), "snapplus-fields-" + Guid.NewGuid().ToString("N"));

        public FieldsTests()
        {
            Directory.CreateDirectory(dir);
            // The lookup database is opened for each test; the soil symbol and county checks below
            // depend on it.
            GetLookup.Data.InitializeLookup(Utility.Paths.SnapPlusLookupDBFile);
        }

        public void Dispose()
        {
            // Closing first releases the shared farm data before the folder with its files is
            // removed; a failed delete is ignored.
            GetData.Data.CloseData();
            try { Directory.Delete(dir, true); } catch { }
        }

        /// <summary>A new farm database with one farm, open, and the farm and fields tabs set up for it.</summary>
        private static void NewFarm(string file, string farmName)
        {
            // Create leaves the new file open as the current database; the save and the two
            // FarmsTab calls then bring the farm list to that farm, so FieldsTab.AddField has a
            // current farm.
            TestFarm.Create(file, new DejaDAL.Farms { Name = farmName });
            UpdateData.Data.SaveToDatabase();
            // as the main window does when a farm database opens
            FarmsTab.Data.Init();
            FarmsTab.Data.RefreshFarms();
        }

        /// <summary>A field as the Add Field dialog hands it to the fields tab.</summary>
        private static void AddField(string name, double acres)
        {
            // AddField = true makes the tab treat the output as a new field rather than an edit.
            var output = new TDialogFieldEditOutput { AddField = true };
            output.EditField = new DejaDAL.Fields { Name = name, County = "Dane", SoilSymbol = "PnB", SoilSeries = "PLANO", Acres = acres, IsActive = true };
            // The plan's start year has to be set on the output, which carries the plan alongside
            // the field.
            output.EditPlan.StartYear = 2024;
            // 0 is the position argument; the soil overload below passes the grid's row count
            // instead. A negative result fails the calling test.
            Assert.True(FieldsTab.Data.AddField(0, output, false) >= 0);
        }

        /// <summary>Closes the message boxes the export and import show when they are done.</summary>
        private static Timer CloseMessageBoxes()
        {
            // Every 100 ms it closes each modal form then open. It acts only while a message loop
            // runs, as one does inside a message box or dialog, and keeps running until the caller
            // disposes it.
            var timer = new Timer { Interval = 100 };
            // The open forms are copied into a list first because closing a form changes
            // Application.OpenForms while it is being walked.
            timer.Tick += (s, e) => { foreach (Form form in Application.OpenForms.Cast<Form>().ToList()) if (form.Modal) form.Close(); };
            timer.Start();
            return timer;
        }

        [Fact]
        public void TwoFieldsExportedToANewFarmFileAreImportedIntoAnotherFarmAndTheSoilTestIsExported()
        {
            // Three files: the farm the fields come from, the new farm file they are exported to,
            // and the farm they are imported into.
            string home = Path.Combine(dir, "Home.snapDb"), export = Path.Combine(dir, "Two fields.snapDb"), other = Path.Combine(dir, "Other.snapDb");
            NewFarm(home, "Home Farm");
            AddField("North", 40);
            AddField("South", 25.5);
            AddField("East", 12);
            FieldsTab.Data.RefreshCurrentFields();
            // All three added fields are in the grid before two of them are chosen for export.
            Assert.Equal(new[] { "East", "North", "South" }, FieldsTab.Data.GridDataSource.Select(f => f.Name).OrderBy(n => n));
            DejaDAL.Fields north = FieldsTab.Data.GridDataSource.First(f => f.Name == "North");
            var test = new DejaDAL.SoilTests { farmID = north.farmID, fieldID = north.ID, TestDate = "2024-10-01", LabName = "Lab" };
            // A soil test with one sample on North gives both the soil test export and the field
            // import a test to carry.
            Assert.True(UpdateData.Data.AddToList(test, true));
            Assert.True(UpdateData.Data.AddToList(new DejaDAL.SoilTestSamples { farmID = north.farmID, fieldID = north.ID, testID = test.ID, Name = "1", pH = 6.5, P = 30, K = 120 }, true));
            UpdateData.Data.SaveToDatabase();

            // Started before the export and disposed in finally, so a failed assert never leaves
            // it closing forms in later tests.
            Timer closer = CloseMessageBoxes();
            try
            {
                // The year range 1981 to 2099 holds every year the test data uses.
                var exportParams = new TDialogFieldImportExportParams { FarmFile = export, StartYear = 1981, EndYear = 2099 };
                // SelectedFields and SelectedFieldIDs carry the same choice, North and South
                // without East, so the import must later see exactly two fields.
                exportParams.SelectedFields = FieldsTab.Data.GridDataSource.Where(f => f.Name != "East").ToList();
                exportParams.SelectedFieldIDs = exportParams.SelectedFields.Select(f => f.ID).ToList();
                Assert.True(FieldsImport.Data.ExportFields(home, exportParams));

                string xlsx = Path.Combine(dir, "SoilTests.xlsx");
                var soilParams = new TDialogSoilTestExportParams { FarmFile = xlsx, StartYear = 2024, EndYear = 2024, UseCalendarYears = true };
                soilParams.SelectedFieldIDs = FieldsTab.Data.GridDataSource.Select(f => f.ID).ToList();
                // Export returns 1 for the one test written; the year range is just the year of
                // that test, read as calendar years.
                Assert.Equal(1, ExportSoilTests.Data.Export(soilParams));
                Assert.True(File.Exists(xlsx));
                // The home farm is closed so that NewFarm makes the other farm the open database
                // the import goes into.
                GetData.Data.CloseData();

                NewFarm(other, "Other Farm");
                // An empty prefix and code 0 leave the imported names unchanged, which the name
                // check below relies on.
                var importParams = new TDialogFieldImportExportParams { FarmFile = export, StartYear = 1981, EndYear = 2099, FarmPrefix = "", PrefixCode = 0 };
                // The field list is read straight from the exported file, as the import dialog
                // would offer it.
                importParams.SelectedFields = DatabaseMaint.MergeFarms.Data.getFieldData(export);
                Assert.Equal(new[] { "North", "South" }, importParams.SelectedFields.Select(f => f.Name).OrderBy(n => n));
                // false is passed here; the merge test below passes true for the same call.
                FieldsImport.Data.ImportFields(importParams, false);
            }
            finally
            {
                closer.Dispose();
            }

            FieldsTab.Data.RefreshCurrentFields();
            Assert.Equal(new[] { "North", "South" }, FieldsTab.Data.GridDataSource.Select(f => f.Name).OrderBy(n => n));
            // South's 25.5 acres come through the export and import unchanged.
            Assert.Equal(25.5, FieldsTab.Data.GridDataSource.First(f => f.Name == "South").Acres);
            DejaDAL.Fields northHere = FieldsTab.Data.GridDataSource.First(f => f.Name == "North");
            // North's soil test comes along with the field and keeps its date.
            DejaDAL.SoilTests testHere = Assert.Single(GetData.Data.getSoilTests(northHere.farmID, northHere.ID));
            Assert.Equal("2024-10-01", testHere.TestDate);
        }

        /// <summary>
        /// Import Fields into a farm whose first field has the name of an imported one: the
        /// imported field comes in as "North (dup)" beside the farm's own North.
        /// </summary>
        [Fact]
        public void AnImportedFieldNamedLikeTheFarmsFirstFieldComesInAsDup()
        {
            string home = Path.Combine(dir, "Home.snapDb"), export = Path.Combine(dir, "Both.snapDb");
            NewFarm(home, "Home Farm");
            // The home farm has North and South, and both are exported.
            AddField("North", 40);
            AddField("South", 25.5);
            FieldsTab.Data.RefreshCurrentFields();
            Timer closer = CloseMessageBoxes();
            try
            {
                var exportParams = new TDialogFieldImportExportParams { FarmFile = export, StartYear = 1981, EndYear = 2099 };
                exportParams.SelectedFields = FieldsTab.Data.GridDataSource.ToList();
                exportParams.SelectedFieldIDs = exportParams.SelectedFields.Select(f => f.ID).ToList();
                Assert.True(FieldsImport.Data.ExportFields(home, exportParams));
                GetData.Data.CloseData();

                NewFarm(Path.Combine(dir, "Other.snapDb"), "Other Farm");
                // The receiving farm already has its own North, of 12 acres, before the import.
                AddField("North", 12);
                var importParams = new TDialogFieldImportExportParams { FarmFile = export, StartYear = 1981, EndYear = 2099, FarmPrefix = "", PrefixCode = 0 };
                importParams.SelectedFields = DatabaseMaint.MergeFarms.Data.getFieldData(export);
                FieldsImport.Data.ImportFields(importParams, false);
            }
            finally
            {
                closer.Dispose();
            }

            // Both Norths are kept side by side: the imported one takes the " (dup)" suffix, and
            // South, which has no clash, keeps its name.
            Assert.Equal(new[] { "North", "North (dup)", "South" }, GetData.Data.getFields(Guid.Empty).Select(f => f.Name).OrderBy(n => n));
        }

        /// <summary>
        /// The field the fields screen selects (a new one, or the neighbour of a deleted one) is the
        /// grid's current row, which Delete names and deletes.
        /// </summary>
        [Fact]
        public void TheSelectedFieldIsTheCurrentRowOfTheFieldsGrid()
        {
            string file = Path.Combine(dir, "Grid.snapDb");
            // The form comes from MainFormTests.NewMainForm; the using block disposes it even when
            // an assert fails.
            using (SnapPlusV2.MainForm main = MainFormTests.NewMainForm())
            {
                Assert.True(main.CreateDatabase(file));
                AddField("East", 10);
                AddField("West", 20);
                // Closing and reopening builds the grid from the file instead of from the fields
                // just added.
                main.CloseDatabase();
                Assert.True(main.OpenDatabase(file));
                // The form is shown so the grid is created and laid out and can hold a current
                // row.
                main.Show();
                // Controls.Find with true searches nested controls by Name, and Single fails
                // unless exactly one such control exists.
                UserControlField screen = main.Controls.Find("UserControlField", true).OfType<UserControlField>().Single();
                DataGridView grid = screen.Controls.Find("dataGridViewFields", true).OfType<DataGridView>().Single();

                // Selecting West through the screen's own method must move the grid's current row
                // to it; the row's first cell holds the name.
                screen.updateSelectedField(FieldsTab.Data.GridDataSource.First(f => f.Name == "West"));
                Assert.Equal("West", grid.CurrentRow.Cells[0].Value);
                main.CloseDatabase();
            }
        }

        /// <summary>Entering and leaving a field's acres cell, typing nothing, keeps the 2-decimal acres stored.</summary>
        [Fact]
        public void LeavingTheAcresCellOfTheFieldsGridKeepsTheTwoDecimalAcres()
        {
            string file = Path.Combine(dir, "Acres.snapDb");
            using (SnapPlusV2.MainForm main = MainFormTests.NewMainForm())
            {
                Assert.True(main.CreateDatabase(file));
                AddField("Creek Bottom", 12.25);
                main.CloseDatabase();
                Assert.True(main.OpenDatabase(file));
                main.Show();
                DataGridView grid = main.Controls.Find("dataGridViewFields", true).OfType<DataGridView>().Single();
                // Entering the Acres cell and moving to Slope without typing runs the grid's enter
                // and leave handling for that cell.
                grid.CurrentCell = grid.Rows[0].Cells["FieldAcres"];
                grid.CurrentCell = grid.Rows[0].Cells["FieldSlope"];
                main.CloseDatabase();
                Assert.True(main.OpenDatabase(file));
                // After a reopen the stored acres are still 12.25, so leaving the cell did not
                // round or rewrite them.
                Assert.Equal(12.25, GetData.Data.getFieldByName(Guid.Empty, "Creek Bottom").Acres);
                main.CloseDatabase();
            }
        }

        /// <summary>
        /// A field added with the Add Field button keeps one cell per column of the fields grid in
        /// its place (Mono inserts a cell set through Cells[i] =), so its Acres cell takes typed
        /// acres; after the edit its soil symbol cell lists the county's symbols.
        /// </summary>
        [Fact]
        public void AFieldAddedWithTheAddFieldButtonTakesTypedAcresAndListsTheCountySoils()
        {
            string file = Path.Combine(dir, "Added.snapDb");
            using (SnapPlusV2.MainForm main = MainFormTests.NewMainForm())
            {
                Assert.True(main.CreateDatabase(file));
                main.Show();
                var tabs = main.Controls.Find("tabControlMain", true).OfType<TabControl>().Single();
                // The Fields tab is picked by its caption, which the test relies on being unique.
                tabs.SelectedTab = tabs.TabPages.Cast<TabPage>().Single(p => p.Text == "Fields");
                // The first county in the list is checked before Add Field is clicked; the symbols
                // listed below come from it.
                main.Controls.Find("checkedListBoxCounties", true).OfType<CheckedListBox>().Single().SetItemChecked(0, true);
                var timer = new Timer { Interval = 100 };
                // When DialogFieldEdit is topmost, its first TextBox gets the name and its accept
                // button is clicked. The timer keeps ticking until disposed but finds no such
                // dialog after that.
                timer.Tick += (s, e) => { if (Application.OpenForms.Cast<Form>().Last() is DialogFieldEdit d) { d.Controls.OfType<TextBox>().First().Text = "North"; d.AcceptButton.PerformClick(); } };
                timer.Start();
                // PerformClick returns only after the dialog has closed, so the new row exists on
                // the next line.
                main.Controls.Find("buttonFieldAdd", true).OfType<Button>().Single().PerformClick();
                timer.Dispose();
                DataGridView grid = main.Controls.Find("dataGridViewFields", true).OfType<DataGridView>().Single();
                // The new row holds one cell per grid column; if it did not, the named cells used
                // below would not line up with their columns.
                Assert.Equal(grid.ColumnCount, grid.Rows[0].Cells.Count);
                grid.CurrentCell = grid.Rows[0].Cells["FieldAcres"];
                // BeginEdit(true) opens the editor with its text selected; setting
                // EditingControl.Text then stands in for typing.
                grid.BeginEdit(true);
                grid.EditingControl.Text = "12.5";
                // Moving the current cell away commits the typed text, and the soil symbol cell's
                // list is filled by then.
                grid.CurrentCell = grid.Rows[0].Cells["FieldSlope"];
                // The combo items are compared in order: three symbols.
                Assert.Equal(new[] { "DnC2", "PnA", "PnB" }, ((DataGridViewComboBoxCell)grid.Rows[0].Cells["FieldSoilSymbol"]).Items.Cast<string>());
                main.CloseDatabase();
                Assert.True(main.OpenDatabase(file));
                // The 12.5 typed into the new row is what the file holds after a reopen.
                Assert.Equal(12.5, GetData.Data.getFieldByName(Guid.Empty, "North").Acres);
                main.CloseDatabase();
            }
        }

        /// <summary>
        /// Make Group (query builder, fields grid) with the name of a stored group remakes that group:
        /// the links point at it, not at a group that is never stored.
        /// </summary>
        [Fact]
        public void MakeGroupWithAnExistingNameRemakesTheStoredGroup()
        {
            NewFarm(Path.Combine(dir, "Groups.snapDb"), "Group Farm");
            AddField("East", 10);
            AddField("North", 20);
            AddField("South", 30);
            Guid farmID = GetData.Data.getCurrentFarmID();
            // The stored group starts with East only.
            DejaDAL.GroupNames stored = UpdateData.Data.AddGroupName(new DejaDAL.GroupNames { farmID = farmID, Name = "Steep PnB" });
            UpdateData.Data.AddGroupFieldsXref(stored, new List<string> { "East" });

            // AddGroupName is called again with the same name and farm, as Make Group does.
            DejaDAL.GroupNames group = UpdateData.Data.AddGroupName(new DejaDAL.GroupNames { farmID = farmID, Name = "Steep PnB" });
            UpdateData.Data.AddGroupFieldsXref(group, new List<string> { "North", "South" });
            // Reading the group by stored.ID gives North and South without East, so the second
            // call replaced the old links and tied the new ones to the stored group's ID.
            Assert.Equal(new[] { "North", "South" }, GetData.Data.getFieldNamesInGroup(farmID, stored.ID, true).OrderBy(n => n));
        }

        /// <summary>
        /// Deleting a field deletes that field only: a field of another farm in the file whose
        /// name differs only in case stays (it was deleted too, leaving its records orphaned).
        /// </summary>
        [Fact]
        public void DeletingAFieldKeepsAFieldOfTheSameNameOfAnotherFarm()
        {
            string file = Path.Combine(dir, "Delete.snapDb");
            NewFarm(file, "Home Farm");
            AddField("North", 40);
            DejaDAL.Fields north = GetData.Data.getFieldByName(Guid.Empty, "North");
            // The second farm and its field are added straight to the lists, bypassing UpdateData,
            // and the Save(false) below writes them.
            var other = new DejaDAL.Farms { Name = "Other Farm" };
            // "NORTH" differs from the home field's "North" only in case and belongs to another
            // farm.
            var otherNorth = new DejaDAL.Fields { farmID = other.ID, Name = "NORTH", Acres = 25, IsActive = true };
            DataAccess.Data.FarmsList.Add(other);
            DataAccess.Data.FieldsList.Add(otherNorth);
            DataAccess.Data.Save(false);

            // The delete reports 1, the single field removed.
            Assert.Equal(1, RemoveData.Data.DeleteFromList(north, true));
            GetData.Data.CloseData();
            Assert.True(GetData.Data.InitializeData(file) > 0);
            // After the reopen the only field left is the other farm's, found by its ID.
            Assert.Equal(otherNorth.ID, Assert.Single(DataAccess.Data.FieldsList).ID);
        }

        /// <summary>
        /// Edits made in the soil tests grid after a test is deleted (the delete reloads the tests)
        /// are the ones saved.
        /// </summary>
        [Fact]
        public void SoilTestEditsMadeAfterADeleteAreSaved()
        {
            string file = Path.Combine(dir, "Soil.snapDb");
            NewFarm(file, "Soil Farm");
            AddField("East", 12.3);
            DejaDAL.Fields east = FieldsTab.Data.CurrentField;
            // Three tests with different dates are added to East.
            foreach (string date in new[] { "2022-05-01", "2024-10-01", "2025-04-01" })
                Assert.True(UpdateData.Data.AddToList(new DejaDAL.SoilTests { farmID = east.farmID, fieldID = east.ID, TestDate = date }, true));
            UpdateData.Data.SaveToDatabase();
            // The grid's list is loaded before the delete, as the soil tests tab shows it.
            SoilTestsTab.Data.RefreshSoilTests(Guid.Empty);

            bool confirm = Utility.SnapPlusSettings.ConfirmDelete;
            // ConfirmDelete is a global setting, so it is turned off only around the delete and
            // restored in finally.
            Utility.SnapPlusSettings.ConfirmDelete = false;
            // DeleteSoilTest(0) removes the test shown in row 0 and reloads the tests into
            // GridDataSource.
            try { Assert.True(SoilTestsTab.Data.DeleteSoilTest(0)); }
            finally { Utility.SnapPlusSettings.ConfirmDelete = confirm; }
            // as the grid's plow depth and test date cells hand their edits on
            SoilTestsTab.Data.GridDataSource[0].PlowDepth = 6;
            SoilTestsTab.Data.GridDataSource[1].TestDate = "2023-09-10";
            // Save(false) writes the dirty tests.
            DataAccess.Data.Save(false);

            GetData.Data.CloseData();
            Assert.True(GetData.Data.InitializeData(file) >= 0);
            List<DejaDAL.SoilTests> tests = GetData.Data.getSoilTests(east.farmID, east.ID);
            // Two tests remain after the reopen, in the order getSoilTests gives them, with the
            // edited date and the plow depth of 6 stored.
            Assert.Equal(new[] { "2024-10-01", "2023-09-10" }, tests.Select(t => t.TestDate));
            Assert.Equal(6, tests[0].PlowDepth);
        }

        /// <summary>
        /// The soil tests tab shows the test date and sample count of the current field: none for a
        /// field without tests or a new farm, not those shown before.
        /// </summary>
        [Fact]
        public void ANewFarmOrAFieldWithoutTestsShowsNoSoilTestDateOrSampleCountOfTheFieldBefore()
        {
            string file = Path.Combine(dir, "Dated.snapDb");
            using (SnapPlusV2.MainForm main = MainFormTests.NewMainForm())
            {
                Assert.True(main.CreateDatabase(file));
                AddField("North", 40);
                DejaDAL.Fields north = FieldsTab.Data.CurrentField;
                // The test and its sample get their IDs up front, so the sample's testID links to
                // the test before either is saved.
                var test = new DejaDAL.SoilTests { ID = Guid.NewGuid(), farmID = north.farmID, fieldID = north.ID, TestDate = "2009-10-15" };
                Assert.True(UpdateData.Data.AddToList(test, true));
                Assert.True(UpdateData.Data.AddToList(new DejaDAL.SoilTestSamples { ID = Guid.NewGuid(), farmID = north.farmID, fieldID = north.ID, testID = test.ID, Name = "1", pH = 6.5, OM = 3, P = 30, K = 120 }, true));
                UpdateData.Data.SaveToDatabase();
                main.CloseDatabase();
                // Reopening makes the labels fill from the file when the farm database opens.
                Assert.True(main.OpenDatabase(file));
                Label date = main.Controls.Find("labelSoilTestDate", true).OfType<Label>().Single();
                Label count = main.Controls.Find("labelSoilSampleCount", true).OfType<Label>().Single();
                // StartsWith allows the label to carry more text after the date.
                Assert.StartsWith("2009-10-15", date.Text);
                Assert.Equal("Sample Count: 1", count.Text);
                // The new field South has no tests; making it the selected field must clear both
                // labels rather than keep North's.
                AddField("South", 25);
                main.Controls.Find("UserControlField", true).OfType<UserControlField>().Single().updateSelectedField(FieldsTab.Data.CurrentField);
                Assert.Equal("", date.Text);
                Assert.Equal("", count.Text);

                // Creating another database while one is open leaves the date label empty for the
                // new farm.
                Assert.True(main.CreateDatabase(Path.Combine(dir, "Undated.snapDb")));
                Assert.Equal("", date.Text);
                main.CloseDatabase();
            }
        }

        /// <summary>
        /// A non-CAFO spreadable acres file (name, total, cropping, spreadable, prohibited, winter)
        /// imported through Fields, Import Spreadable Acres sets what it holds and keeps the FSA
        /// acres it does not hold; the row of an unknown name goes to the field picked for it.
        /// </summary>
        [Fact]
        public void ASpreadableAcresFileImportKeepsTheFSAAcresItDoesNotHold()
        {
            string file = Path.Combine(dir, "Spread.snapDb"), xlsx = Path.Combine(dir, "Spread.xlsx");
            // A header row, then a row for North and a row named "Est", which matches no field, so
            // the import asks which field it belongs to.
            string[][] rows = { new[] { "Field name", "Total", "Cropping", "Spreadable", "Prohibited", "Winter" }, new[] { "North", "40", "38", "30", "8", "30" }, new[] { "Est", "12.3", "12.3", "10.3", "2", "10" } };
            IWorkbook book = new XSSFWorkbook();
            ISheet sheet = book.CreateSheet("Sheet1");
            // Text that parses as a number goes into a numeric cell and everything else into a
            // text cell.
            for (int r = 0; r < rows.Length; r++)
            {
                IRow row = sheet.CreateRow(r);
                for (int c = 0; c < 6; c++)
                    if (double.TryParse(rows[r][c], out double value)) row.CreateCell(c).SetCellValue(value);
                    else row.CreateCell(c).SetCellValue(rows[r][c]);
            }
            // The using closes the stream once the workbook is written, so the dialog can open the
            // file.
            using (FileStream fs = File.Create(xlsx)) book.Write(fs);

            using (SnapPlusV2.MainForm main = MainFormTests.NewMainForm())
            {
                Assert.True(main.CreateDatabase(file));
                AddField("North", 40);
                AddField("East", 12.3);
                // the dialog's Select File, the file dialog's file name and Open, a click on the
                // unknown name and the picker's OK (East), then Import
                int step = 0;
                // 200 ms between ticks gives each click time to open its window before the next
                // tick looks.
                var timer = new Timer { Interval = 200 };
                timer.Tick += (s, e) =>
                {
                    // The last open form is the topmost window at this point.
                    Form top = Application.OpenForms.Cast<Form>().Last();
                    // The file dialog is recognised by its title, and only at step 1, so a later
                    // dialog with the same title is left alone.
                    if (step == 1 && top.Text == "Select a spreadable acres import Excel file")
                    {
                        step = 2;
                        // The path goes into the file dialog's active control before its accept
                        // button is clicked; step is set to 2 directly.
                        top.ActiveControl.Text = xlsx;
                        top.AcceptButton.PerformClick();
                    }
                    else if (top is DialogComboBox)
                        top.AcceptButton.PerformClick();
                    else if (top is DialogImportSpreadableAcres)
                    {
                        DataGridView grid = top.Controls.Find("dataGridViewImport", true).OfType<DataGridView>().Single();
                        // The second row's name cell exists only after the file is loaded; before
                        // that it is null and the later steps do nothing.
                        DataGridViewCell name = grid.Rows.Count == 2 ? grid.Rows[1].Cells["FieldName"] : null;
                        if (step == 0)
                            top.BeginInvoke((Action)top.Controls.Find("buttonSelectFile", true).OfType<Button>().Single().PerformClick);
                        else if (step == 2 && name != null)
                            top.BeginInvoke((Action)(() => typeof(DataGridView).GetMethod("OnCellClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(grid, new object[] { new DataGridViewCellEventArgs(name.ColumnIndex, name.RowIndex) })));
                        else if (step == 3 && name != null && name.Value.Equals("East"))
                            top.BeginInvoke((Action)top.Controls.Find("buttonImport", true).OfType<Button>().Single().PerformClick);
                        else return;
                        step++;
                    }
                };
                timer.Start();
                var menus = (MenuStrip)main.Controls.Find("menuStripMain", true).Single();
                // The menu item is found by its text, & included, across every top-level menu;
                // PerformClick returns after the import dialog closes.
                menus.Items.Cast<ToolStripMenuItem>().SelectMany(m => m.DropDownItems.Cast<ToolStripItem>())
                    .Single(i => i.Text == "Import S&preadable Acres...").PerformClick();
                timer.Dispose();

                // Exactly 4 means every step ran, so the checks below test a finished import.
                Assert.Equal(4, step);
                foreach (DejaDAL.Fields field in FieldsTab.Data.GridDataSource)
                    Assert.Equal(field.Acres, GetData.Data.getFieldAcres(field, 11).Acres);
                // Under code 21 each field gets its Spreadable column: 30 from North's row, and
                // 10.3 from the "Est" row that was assigned to East.
                Assert.Equal(30, GetData.Data.getFieldAcres(FieldsTab.Data.GridDataSource.First(f => f.Name == "North"), 21).Acres);
                Assert.Equal(10.3, GetData.Data.getFieldAcres(FieldsTab.Data.GridDataSource.First(f => f.Name == "East"), 21).Acres);
                main.CloseDatabase();
            }
        }

        /// <summary>A field of the given soil and typed slope, as the Add Field dialog hands it to the fields tab.</summary>
        private static void AddField(string name, string symbol, string series, double slope, double length)
        {
            // Every field of this overload has 10 acres; only soil, slope and slope length vary.
            var output = new TDialogFieldEditOutput { AddField = true };
            output.EditField = new DejaDAL.Fields { Name = name, County = "Dane", SoilSymbol = symbol, SoilSeries = series, Acres = 10, Slope = slope, SlopeLength = length, IsActive = true };
            output.EditPlan.StartYear = 2024;
            // The new field is placed at the grid's current row count, after the existing rows.
            Assert.True(FieldsTab.Data.AddField(FieldsTab.Data.GridDataSource.Count, output, false) >= 0);
        }

        /// <summary>Acres set with the Field Acres button are what the grid shows and what a later save of the row keeps.</summary>
        [Fact]
        public void AcresSetWithTheFieldAcresButtonStayAfterTheRowIsSavedAgain()
        {
            string file = Path.Combine(dir, "FieldAcres.snapDb");
            using (SnapPlusV2.MainForm main = MainFormTests.NewMainForm())
            {
                Assert.True(main.CreateDatabase(file));
                AddField("Hill Top", 27);
                main.CloseDatabase();
                Assert.True(main.OpenDatabase(file));
                main.Show();
                var tabs = main.Controls.Find("tabControlMain", true).OfType<TabControl>().Single();
                tabs.SelectedTab = tabs.TabPages.Cast<TabPage>().Single(p => p.Text == "Fields");
                DataGridView grid = main.Controls.Find("dataGridViewFields", true).OfType<DataGridView>().Single();
                // With the Acres cell current, buttonFieldEdit opens the ManageFieldAcres dialog
                // the timer waits for.
                grid.CurrentCell = grid.Rows[0].Cells["FieldAcres"];
                var timer = new Timer { Interval = 100 };
                // The timer stops before acting so it edits only once; the second cell of row 0
                // gets 27.25 and the dialog is accepted.
                timer.Tick += (s, e) => { if (Application.OpenForms.Cast<Form>().Last() is ManageFieldAcres d) { timer.Stop(); d.Controls.OfType<DataGridView>().Single().Rows[0].Cells[1].Value = 27.25; d.AcceptButton.PerformClick(); } };
                timer.Start();
                main.Controls.Find("buttonFieldEdit", true).OfType<Button>().Single().PerformClick();
                timer.Dispose();
                // The grid shows the new acres as soon as the dialog closes.
                Assert.Equal(27.25, grid.Rows[0].Cells["FieldAcres"].Value);
                // Entering and leaving the Acres cell again makes the row save once more, and the
                // reopen then shows that save kept 27.25.
                grid.CurrentCell = grid.Rows[0].Cells["FieldAcres"];
                grid.CurrentCell = grid.Rows[0].Cells["FieldSlope"];
                main.CloseDatabase();
                Assert.True(main.OpenDatabase(file));
                Assert.Equal(27.25, GetData.Data.getFieldByName(Guid.Empty, "Hill Top").Acres);
                main.CloseDatabase();
            }
        }

        /// <summary>The grid's name cell takes no typing (a typed name was stored unchecked); its "..." button renames.</summary>
        [Fact]
        public void TheNameCellOfTheFieldsGridTakesNoTyping()
        {
            using (SnapPlusV2.MainForm main = MainFormTests.NewMainForm())
            {
                Assert.True(main.CreateDatabase(Path.Combine(dir, "Names.snapDb")));
                AddField("Big North", 34);
                AddField("Hill Top", 27);
                main.Show();
                DataGridView grid = main.Controls.Find("dataGridViewFields", true).OfType<DataGridView>().Single();
                // The name cell of the second row is made current before an edit is tried on it.
                grid.CurrentCell = grid.Rows[1].Cells["FieldName"];
                // BeginEdit returns false when the cell does not go into edit mode.
                Assert.False(grid.BeginEdit(true));
                main.CloseDatabase();
            }
        }

        /// <summary>Adding a group and deleting it leave the fields grid, its totals and the group combo on one group.</summary>
        [Fact]
        public void AddingAndDeletingAGroupKeepTheFieldsGridOnTheGroupOfTheCombo()
        {
            using (SnapPlusV2.MainForm main = MainFormTests.NewMainForm())
            {
                Assert.True(main.CreateDatabase(Path.Combine(dir, "GroupTab.snapDb")));
                AddField("East", 10);
                AddField("North", 20);
                AddField("South", 30);
                // Pair holds East and North, and it is the shown group before the window opens.
                DejaDAL.GroupNames pair = UpdateData.Data.AddGroupName(new DejaDAL.GroupNames { farmID = GetData.Data.getCurrentFarmID(), Name = "Pair" });
                UpdateData.Data.AddGroupFieldsXref(pair, new List<string> { "East", "North" });
                GroupsTab.Data.SetCurrentGroup("Pair");
                FieldsTab.Data.RefreshCurrentFields();
                main.Show();
                var tabs = main.Controls.Find("tabControlMain", true).OfType<TabControl>().Single();
                // The Groups tab holds the group combo and the add and delete buttons used below.
                tabs.SelectedTab = tabs.TabPages.Cast<TabPage>().Single(p => p.Text == "Groups");
                ComboBox combo = main.Controls.Find("comboBoxSelectGroup", true).OfType<ComboBox>().Single();
                Label label = main.Controls.Find("labelFieldsAcres", true).OfType<Label>().Single();
                Assert.Equal("Pair", combo.Text);

                var timer = new Timer { Interval = 100 };
                // The input box gets the name "Temp" and is accepted; the timer stops first so it
                // acts once.
                timer.Tick += (s, e) => { if (Application.OpenForms.Cast<Form>().Last() is DialogInputBox d) { timer.Stop(); d.Controls.Find("textBoxValue", true).Single().Text = "Temp"; d.Controls.Find("buttonAccept", true).OfType<Button>().Single().PerformClick(); } };
                timer.Start();
                main.Controls.Find("buttonGroupAdd", true).OfType<Button>().Single().PerformClick();
                timer.Dispose();
                // The new group has no fields, so the combo, the grid and the acres label all show
                // the empty group together.
                Assert.Equal("Temp", combo.Text);
                Assert.Empty(FieldsTab.Data.GridDataSource);
                Assert.Equal("No active fields", label.Text);

                bool confirm = Utility.SnapPlusSettings.ConfirmDelete;
                Utility.SnapPlusSettings.ConfirmDelete = false;
                // ConfirmDelete is off only for the click that deletes Temp, and it is restored in
                // finally.
                try { main.Controls.Find("buttonGroupDelete", true).OfType<Button>().Single().PerformClick(); }
                finally { Utility.SnapPlusSettings.ConfirmDelete = confirm; }
                // After the delete, the combo, the grid and the label are all back on Pair and its
                // two fields.
                Assert.Equal("Pair", combo.Text);
                Assert.Equal(new[] { "East", "North" }, FieldsTab.Data.GridDataSource.Select(f => f.Name).OrderBy(n => n));
                Assert.EndsWith("count: 2", label.Text);
                GroupsTab.Data.RefreshGroups();
                main.CloseDatabase();
            }
        }

        /// <summary>Acres and slope typed in the grid are stored rounded (2 and 1 decimals), as Mono commits the typed text after CellValidating.</summary>
        [Fact]
        public void TypedAcresAndSlopeAreStoredRounded()
        {
            string file = Path.Combine(dir, "Rounded.snapDb");
            using (SnapPlusV2.MainForm main = MainFormTests.NewMainForm())
            {
                Assert.True(main.CreateDatabase(file));
                AddField("Mill Flat", 12);
                main.Show();
                DataGridView grid = main.Controls.Find("dataGridViewFields", true).OfType<DataGridView>().Single();
                // Each pair gives a grid column and the text typed into it.
                foreach (var typed in new[] { Tuple.Create("FieldAcres", "12.345"), Tuple.Create("FieldSlope", "7.25") })
                {
                    grid.CurrentCell = grid.Rows[0].Cells[typed.Item1];
                    grid.BeginEdit(true);
                    grid.EditingControl.Text = typed.Item2;
                    // Moving to the Notes cell commits the typed text of each cell in turn.
                    grid.CurrentCell = grid.Rows[0].Cells["FieldNotes"];
                }
                main.CloseDatabase();
                Assert.True(main.OpenDatabase(file));
                DejaDAL.Fields field = GetData.Data.getFieldByName(Guid.Empty, "Mill Flat");
                // 12.345 is stored as 12.35, two decimals, and 7.25 as 7.3, one decimal, after a
                // reopen.
                Assert.Equal(12.35, field.Acres);
                Assert.Equal(7.3, field.Slope);
                main.CloseDatabase();
            }
        }

        /// <summary>Clicking a field's Artificial Drainage box, which turns it on, leaves the field plan tiled.</summary>
        [Fact]
        public void ClickingTheDrainageBoxOfTheFieldsGridLeavesThePlanTiledAsTheFieldIsDrained()
        {
            string file = Path.Combine(dir, "Drainage.snapDb");
            using (SnapPlusV2.MainForm main = MainFormTests.NewMainForm())
            {
                Assert.True(main.CreateDatabase(file));
                AddField("Tile Flat", 15);
                main.CloseDatabase();
                Assert.True(main.OpenDatabase(file));
                main.Show();
                DataGridView grid = main.Controls.Find("dataGridViewFields", true).OfType<DataGridView>().Single();
                DataGridViewCell cell = grid.Rows[0].Cells["FieldDrainage"];
                grid.CurrentCell = cell;
                ((IDataGridViewEditingCell)cell).EditingCellFormattedValue = true;
                grid.NotifyCurrentCellDirty(true);   // the box turns on, then the grid raises the click
                // OnCellClick is protected, so it is invoked by reflection for the drainage cell
                // of row 0.
                typeof(DataGridView).GetMethod("OnCellClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(grid, new object[] { new DataGridViewCellEventArgs(cell.ColumnIndex, 0) });

                DejaDAL.Fields field = GetData.Data.getFieldByName(Guid.Empty, "Tile Flat");
                // The field is stored as drained, and its plan is set tiled along with it.
                Assert.Equal(1, field.ArtificalDrainage);
                Assert.Equal(1, GetData.Data.getFieldPlans(field.farmID, field.ID).Tiled);
                main.CloseDatabase();
            }
        }

        /// <summary>Opening a farm of two soils and making another field current leave each field's typed slope, restrictions and model flags as stored.</summary>
        [Fact]
        public void ShowingTheFieldsGridChangesNoStoredSlopeOrModelFlags()
        {
            string file = Path.Combine(dir, "TwoSoils.snapDb");
            using (SnapPlusV2.MainForm main = MainFormTests.NewMainForm())
            {
                Assert.True(main.CreateDatabase(file));
                AddField("Mill Flat", "PnA", "PLANO", 1.5, 250);
                AddField("Mill Pond", "DnC2", "DODGE", 8, 120);
                main.CloseDatabase();
                Assert.True(main.OpenDatabase(file));
                // Name, slope, length, restrictions and the plan's InvalidModel of each field are
                // recorded as they stand after a plain open, before anything is shown.
                var stored = GetData.Data.getFields(Guid.Empty).Select(f => Tuple.Create(f.Name, f.Slope, f.SlopeLength, f.RestrictionFeatures, GetData.Data.getFieldPlans(f.farmID, f.ID).InvalidModel)).ToList();
                main.Show();
                var tabs = main.Controls.Find("tabControlMain", true).OfType<TabControl>().Single();
                tabs.SelectedTab = tabs.TabPages.Cast<TabPage>().Single(p => p.Text == "Fields");
                UserControlField screen = main.Controls.Find("UserControlField", true).OfType<UserControlField>().Single();
                // Making Mill Flat the current field is the step that must change no stored value.
                screen.updateSelectedField(FieldsTab.Data.GridDataSource.First(f => f.Name == "Mill Flat"));
                main.CloseDatabase();
                Assert.True(main.OpenDatabase(file));
                // The tuples compare by value, so any changed slope, length, restriction or model
                // flag after the reopen fails the check.
                Assert.Equal(stored, GetData.Data.getFields(Guid.Empty).Select(f => Tuple.Create(f.Name, f.Slope, f.SlopeLength, f.RestrictionFeatures, GetData.Data.getFieldPlans(f.farmID, f.ID).InvalidModel)).ToList());
                // The recorded slope must also still be the typed 1.5, so the snapshot was not
                // already changed by the first open.
                Assert.Equal(1.5, stored.First(f => f.Item1 == "Mill Flat").Item2);
                main.CloseDatabase();
            }
        }

        /// <summary>
        /// File, Merge Farms brings a field without a soil test (its crop years hold an empty test
        /// ID) in with all its crop years.
        /// </summary>
        [Fact]
        public void AMergedFieldWithoutASoilTestKeepsItsCropYears()
        {
            string source = Path.Combine(dir, "OakHollow.snapDb");
            NewFarm(source, "OakHollow");
            AddField("Bottom 12", 18.4);
            DejaDAL.Fields bottom = FieldsTab.Data.CurrentField;
            List<DejaDAL.CropYears> years = GetData.Data.getCropYears(bottom.farmID, bottom.ID);
            // Even years get one crop name and odd years the other, so each year of the merged
            // field can be told apart.
            foreach (DejaDAL.CropYears year in years) year.CropName = year.CropYear % 2 == 0 ? "Corn grain" : "Soybean";
            DataAccess.Data.Save(false);
            // The expected list is "year crop" strings, sorted, for comparison with the merged
            // field.
            List<string> expected = years.Select(y => y.CropYear + " " + y.CropName).OrderBy(y => y).ToList();
            // More than one crop year is needed, so the check covers more than the first year.
            Assert.True(expected.Count > 1);
            GetData.Data.CloseData();

            NewFarm(Path.Combine(dir, "Merged.snapDb"), "Merged");
            // as ImportFarms sets the merge up
            var mergeParams = new TDialogFieldImportExportParams { FarmFile = source, StartYear = 2000, EndYear = DateTime.Now.Year + 80, FarmPrefix = "OH3", FarmPostfix = "(IMP)", PrefixCode = 0 };
            mergeParams.SelectedFields = DatabaseMaint.MergeFarms.Data.getFieldData(source);
            Timer closer = CloseMessageBoxes();
            // true runs ImportFields as a merge; the export tests above pass false.
            try { FieldsImport.Data.ImportFields(mergeParams, true); }
            finally { closer.Dispose(); }

            FieldsTab.Data.RefreshCurrentFields();
            // The receiving farm had no fields, so the merged field is the only one in the grid.
            DejaDAL.Fields merged = Assert.Single(FieldsTab.Data.GridDataSource);
            Assert.Equal(expected, GetData.Data.getCropYears(merged.farmID, merged.ID).Select(y => y.CropYear + " " + y.CropName).OrderBy(y => y));
        }

        /// <summary>
        /// Soil tests exported with Fields, Export Soil Tests (one entered by hand, without a lab ID)
        /// are read back by Import Soil Test with each value in its own column.
        /// </summary>
        [Fact]
        public void ExportedSoilTestsAreReadBackByImportSoilTestInTheirColumns()
        {
            string xlsx = Path.Combine(dir, "Ridge.xlsx");
            NewFarm(Path.Combine(dir, "Ridge.snapDb"), "Ridge Farm");
            AddField("Ridge 30", 30);
            DejaDAL.Fields ridge = FieldsTab.Data.CurrentField;
            var test = new DejaDAL.SoilTests { farmID = ridge.farmID, fieldID = ridge.ID, TestDate = "2025-09-15" };
            Assert.True(UpdateData.Data.AddToList(test, true));
            // The hand-entered sample has no lab name; its values are chosen to differ, so a value
            // in the wrong column would show.
            Assert.True(UpdateData.Data.AddToList(new DejaDAL.SoilTestSamples { farmID = ridge.farmID, fieldID = ridge.ID, testID = test.ID, Name = "A", pH = 6, OM = 2.9, P = 25, K = 110, BpH = 6.7, Ca = 900, CEC = 11.5, Fe = 39 }, true));
            UpdateData.Data.SaveToDatabase();
            Timer closer = CloseMessageBoxes();
            // Only Ridge 30 and the test's year are exported, using calendar years.
            var soilParams = new TDialogSoilTestExportParams { FarmFile = xlsx, StartYear = 2025, EndYear = 2025, UseCalendarYears = true, SelectedFieldIDs = new List<Guid> { ridge.ID } };
            try { Assert.Equal(1, ExportSoilTests.Data.Export(soilParams)); }
            finally { closer.Dispose(); }

            // the dialog's file picker takes the exported file; the loaded rows are read, then the dialog closes
            List<SoilSampleImport> rows = null;
            var timer = new Timer { Interval = 200 };
            timer.Tick += (s, e) =>
            {
                Form top = Application.OpenForms.Cast<Form>().Last();
                // The file picker the dialog opens itself is found by its title, given the
                // exported path and accepted.
                if (top.Text == "Select Soil Test Import File") { top.ActiveControl.Text = xlsx; top.AcceptButton.PerformClick(); }
                else if (top is DialogImportSoilTest dialog && dialog.GridDataSource.Count > 0) { rows = dialog.GridDataSource.ToList(); dialog.Close(); }
                else if (!(top is DialogImportSoilTest)) top.Close();
            };
            timer.Start();
            using (var dialog = new DialogImportSoilTest()) dialog.ShowDialog();
            timer.Dispose();

            SoilSampleImport row = Assert.Single(rows);
            // The lab name is empty because none was entered, and each value read back sits in the
            // column it was exported from.
            Assert.Equal(new object[] { "", "A", 6.0, 110.0, 6.7, 900.0, 11.5, 39.0 }, new object[] { row.LabName, row.SampleName, row.pH, row.K, row.BpH, row.Ca, row.CEC, row.Fe });
        }

        /// <summary>Add (soil test) while a test's date cell is in edit gives the new test today's date and leaves the edited test's date.</summary>
        [Fact]
        public void ASoilTestAddedWhileADateCellIsInEditIsDatedToday()
        {
            using (SnapPlusV2.MainForm main = MainFormTests.NewMainForm())
            {
                string file = Path.Combine(dir, "Today.snapDb");
                Assert.True(main.CreateDatabase(file));
                AddField("North", 40);
                DejaDAL.Fields north = FieldsTab.Data.CurrentField;
                Assert.True(UpdateData.Data.AddToList(new DejaDAL.SoilTests { farmID = north.farmID, fieldID = north.ID, TestDate = "2024-10-05" }, true));
                UpdateData.Data.SaveToDatabase();
                main.CloseDatabase();
                Assert.True(main.OpenDatabase(file));
                main.Show();
                var tabs = main.Controls.Find("tabControlMain", true).OfType<TabControl>().Single();
                tabs.SelectedTab = tabs.TabPages.Cast<TabPage>().Single(p => p.Text == "Soil Tests");
                DataGridView grid = main.Controls.Find("dataGridViewSoilTests", true).OfType<DataGridView>().Single();
                // The date cell of the only test is put into edit mode before Add is clicked.
                grid.CurrentCell = grid.Rows[0].Cells["SoilTestSampleDate"];
                grid.BeginEdit(true);
                main.Controls.Find("buttonSoilTestAdd", true).OfType<Button>().Single().PerformClick();
                // The new test, listed first, has today's date, and the test whose cell was in
                // edit keeps its stored date.
                Assert.Equal(new[] { DateTime.Now.ToString("yyyy-MM-dd"), "2024-10-05" }, GetData.Data.getSoilTests(north.farmID, north.ID).Select(t => t.TestDate));
                main.CloseDatabase();
            }
        }

        /// <summary>After a "..." rename the fields grid holds the stored fields, so its edits are not made on stale copies.</summary>
        [Fact]
        public void AfterARenameTheFieldsGridShowsTheStoredFields()
        {
            using (SnapPlusV2.MainForm main = MainFormTests.NewMainForm())
            {
                Assert.True(main.CreateDatabase(Path.Combine(dir, "Rename.snapDb")));
                AddField("Big North", 34);
                AddField("Dell Patch", 10);
                main.Show();
                var tabs = main.Controls.Find("tabControlMain", true).OfType<TabControl>().Single();
                tabs.SelectedTab = tabs.TabPages.Cast<TabPage>().Single(p => p.Text == "Fields");
                DataGridView grid = main.Controls.Find("dataGridViewFields", true).OfType<DataGridView>().Single();
                // The row of Dell Patch is found through its index in GridDataSource, and its name
                // cell becomes current.
                grid.CurrentCell = grid.Rows[FieldsTab.Data.GridDataSource.ToList().FindIndex(f => f.Name == "Dell Patch")].Cells["FieldName"];
                grid.Refresh();
                var timer = new Timer { Interval = 100 };
                // The input box gets the new name "Dell Field" and is accepted; the timer stops
                // first.
                timer.Tick += (s, e) => { if (Application.OpenForms.Cast<Form>().Last() is DialogInputBox d) { timer.Stop(); d.Controls.Find("textBoxValue", true).Single().Text = "Dell Field"; d.Controls.Find("buttonAccept", true).OfType<Button>().Single().PerformClick(); } };
                timer.Start();
                // buttonEllipse inside the field screen opens the rename box.
                main.Controls.Find("UserControlField", true).Single().Controls.Find("buttonEllipse", true).OfType<Button>().Single().PerformClick();
                timer.Dispose();
                foreach (string name in new[] { "Big North", "Dell Field" })
                    Assert.Same(GetData.Data.getFieldByName(Guid.Empty, name), FieldsTab.Data.GridDataSource.Single(f => f.Name == name));
                main.CloseDatabase();
            }
        }

        /// <summary>A slope and length given in Add Field that differ from the soil's are stored as not the soil's defaults.</summary>
        [Fact]
        public void AddFieldStoresASlopeOtherThanTheSoilsAsNotDefault()
        {
            NewFarm(Path.Combine(dir, "Slopes.snapDb"), "Slope Farm");
            // The typed slope 1.5 and length 250 are compared with the soil's values when the
            // field is added.
            AddField("Mill Flat", "PnA", "PLANO", 1.5, 250);
            DejaDAL.Fields field = GetData.Data.getFieldByName(Guid.Empty, "Mill Flat");
            // Neither flag may be set, since both typed values differ from the soil's.
            Assert.False(field.IsDefaultSlope || field.IsDefaultSlopeLength);
        }

        /// <summary>Clicking into a Critical Soil Series cell and out, typing nothing, keeps a slope flagged as the soil's default (as older farms stored it).</summary>
        [Fact]
        public void LeavingTheSoilSeriesCellUnchangedKeepsTheSlope()
        {
            string file = Path.Combine(dir, "Series.snapDb");
            using (SnapPlusV2.MainForm main = MainFormTests.NewMainForm())
            {
                Assert.True(main.CreateDatabase(file));
                AddField("Mill Flat", "PnA", "PLANO", 1.5, 250);
                AddField("Ridge Strip", "PnB", "PLANO", 6, 90);
                DejaDAL.Fields field = GetData.Data.getFieldByName(Guid.Empty, "Mill Flat");
                // Both flags are set on purpose and saved, so the slope counts as the soil's
                // default.
                field.IsDefaultSlope = field.IsDefaultSlopeLength = true;
                DataAccess.Data.Save(false);
                main.CloseDatabase();
                Assert.True(main.OpenDatabase(file));
                main.Show();
                DataGridView grid = main.Controls.Find("dataGridViewFields", true).OfType<DataGridView>().Single();
                // The visits go to row 1's Notes, then row 0's Soil Series, then row 0's Notes, so
                // the series cell is entered and left without typing.
                foreach (var cell in new[] { Tuple.Create(1, "FieldNotes"), Tuple.Create(0, "FieldSoilSeries"), Tuple.Create(0, "FieldNotes") })
                    grid.CurrentCell = grid.Rows[cell.Item1].Cells[cell.Item2];
                main.CloseDatabase();
                Assert.True(main.OpenDatabase(file));
                field = GetData.Data.getFieldByName(Guid.Empty, "Mill Flat");
                // The slope and length are still 1.5 and 250 after a reopen, even though they are
                // flagged as defaults.
                Assert.Equal(Tuple.Create(1.5, 250.0), Tuple.Create(field.Slope, field.SlopeLength));
                main.CloseDatabase();
            }
        }

        /// <summary>Fields moved into or out of the group shown with "&gt;" and "&lt;" are what the fields grid and its count show.</summary>
        [Fact]
        public void MovingFieldsIntoAndOutOfTheShownGroupReloadsTheFieldsGrid()
        {
            using (SnapPlusV2.MainForm main = MainFormTests.NewMainForm())
            {
                Assert.True(main.CreateDatabase(Path.Combine(dir, "GroupMove.snapDb")));
                AddField("Mill Flat", 10);
                AddField("Pond Edge", 55.5);
                DejaDAL.GroupNames pair = UpdateData.Data.AddGroupName(new DejaDAL.GroupNames { farmID = GetData.Data.getCurrentFarmID(), Name = "Pair" });
                UpdateData.Data.AddGroupFieldsXref(pair, new List<string> { "Mill Flat" });
                GroupsTab.Data.SetCurrentGroup("Pair");
                FieldsTab.Data.RefreshCurrentFields();
                main.Show();
                var tabs = main.Controls.Find("tabControlMain", true).OfType<TabControl>().Single();
                tabs.SelectedTab = tabs.TabPages.Cast<TabPage>().Single(p => p.Text == "Groups");
                Label label = main.Controls.Find("labelFieldsAcres", true).OfType<Label>().Single();
                Control dual = main.Controls.Find("dualListControlGroupFields", true).Single();
                ((ListBox)dual.Controls.Find("listBoxUnselected", true).Single()).SelectedItem = "Pond Edge";
                dual.Controls.Find("ButtonAddSelected", true).OfType<Button>().Single().PerformClick();
                // The grid reloads at once to hold both fields of the shown group, and the label
                // counts two.
                Assert.Equal(new[] { "Mill Flat", "Pond Edge" }, FieldsTab.Data.GridDataSource.Select(f => f.Name).OrderBy(n => n));
                Assert.EndsWith("count: 2", label.Text);
                ((ListBox)dual.Controls.Find("listBoxSelected", true).Single()).SelectedItem = "Pond Edge";
                dual.Controls.Find("buttonRemoveSelected", true).OfType<Button>().Single().PerformClick();
                Assert.Equal(new[] { "Mill Flat" }, FieldsTab.Data.GridDataSource.Select(f => f.Name));
                Assert.EndsWith("count: 1", label.Text);
                GroupsTab.Data.RefreshGroups();
                main.CloseDatabase();
            }
        }

        /// <summary>Clicking into the Acres and Slope cells and out, typing nothing, marks no model stale.</summary>
        [Fact]
        public void LeavingTheAcresAndSlopeCellsUnchangedMarksNoModelStale()
        {
            string file = Path.Combine(dir, "Stale.snapDb");
            using (SnapPlusV2.MainForm main = MainFormTests.NewMainForm())
            {
                Assert.True(main.CreateDatabase(file));
                AddField("Mill Flat", "PnA", "PLANO", 1.5, 250);
                DejaDAL.FieldPlans plan = GetData.Data.getFieldPlans(Guid.Empty, FieldsTab.Data.CurrentField.ID);
                // InvalidModel is set to 0 and saved, so any change back to another value shows in
                // the check.
                plan.InvalidModel = 0;
                DataAccess.Data.Save(false);
                main.Show();
                DataGridView grid = main.Controls.Find("dataGridViewFields", true).OfType<DataGridView>().Single();
                // Each of Acres and Slope is entered and left by moving to Notes, without typing.
                foreach (string column in new[] { "FieldAcres", "FieldNotes", "FieldSlope", "FieldNotes" })
                    grid.CurrentCell = grid.Rows[0].Cells[column];
                // The same plan object still holds 0 after the visits.
                Assert.Equal(0, plan.InvalidModel);
                main.CloseDatabase();
            }
        }

        /// <summary>
        /// A field of a transition county takes its group's GDD override, also when another group's
        /// override comes first (the farm's override was kept then).
        /// </summary>
        [Fact]
        public void AFieldTakesItsGroupsGDDOverrideAfterAnotherGroupsOverride()
        {
            NewFarm(Path.Combine(dir, "GDD.snapDb"), "GDD Farm");
            Guid farmID = GetData.Data.getCurrentFarmID();
            // Both fields are in the county named Wood and are added straight through UpdateData.
            foreach (string name in new[] { "Mill Flat", "Pond Edge" })
                Assert.True(UpdateData.Data.AddToList(new DejaDAL.Fields { Name = name, farmID = farmID, StateAbbr = "WI", County = "Wood", Acres = 20, IsActive = true }, 2024, true));
            UpdateData.Data.AddGroupFieldsXref(UpdateData.Data.AddGroupName(new DejaDAL.GroupNames { farmID = farmID, Name = "Pond" }), new List<string> { "Pond Edge" });
            UpdateData.Data.AddGroupFieldsXref(UpdateData.Data.AddGroupName(new DejaDAL.GroupNames { farmID = farmID, Name = "Mill" }), new List<string> { "Mill Flat" });
            // The overrides are set in order: 2 for all fields, 3 for Pond, then -1 for Mill, so
            // Mill's comes after another group's.
            UpdateData.Data.SetGDDOverrideGDD("Show all fields.", "Show all fields.", 2);
            UpdateData.Data.SetGDDOverrideGDD("Show all fields.", "Pond", 3);
            UpdateData.Data.SetGDDOverrideGDD("Show all fields.", "Mill", -1);

            // Mill Flat takes its own group's -1, not the 2 set for all fields.
            Assert.Equal(-1, GetData.Data.getGDDOverrideByField(GetData.Data.getFieldByName(farmID, "Mill Flat")));
        }

        /// <summary>Field Acres edits the group the fields tab shows, not a subfarm picked earlier on the Subfarms tab.</summary>
        [Fact]
        public void FieldAcresListsTheFieldsOfTheGroupShown()
        {
            using (SnapPlusV2.MainForm main = MainFormTests.NewMainForm())
            {
                Assert.True(main.CreateDatabase(Path.Combine(dir, "AcresGroup.snapDb")));
                AddField("Big North", 35);
                AddField("Mill Flat", 20);
                Guid farmID = GetData.Data.getCurrentFarmID();
                Assert.True(UpdateData.Data.AddToList(new DejaDAL.SubFarmNames { farmID = farmID, Name = "East Farm" }, true));
                // Big North goes into the subfarm "East Farm", which is then made the Subfarms
                // tab's collection.
                GetData.Data.getFieldByName(Guid.Empty, "Big North").subFarmName = "East Farm";
                DataAccess.Data.Save(false);
                SubFarmsTab.Data.MyCollection = GetData.Data.getSubFarmName(farmID, "East Farm");
                // The shown group, Pair, holds Mill Flat only, so it and the subfarm list
                // different fields.
                UpdateData.Data.AddGroupFieldsXref(UpdateData.Data.AddGroupName(new DejaDAL.GroupNames { farmID = farmID, Name = "Pair" }), new List<string> { "Mill Flat" });
                GroupsTab.Data.SetCurrentGroup("Pair");
                FieldsTab.Data.RefreshCurrentFields();
                main.Show();
                var tabs = main.Controls.Find("tabControlMain", true).OfType<TabControl>().Single();
                tabs.SelectedTab = tabs.TabPages.Cast<TabPage>().Single(p => p.Text == "Fields");
                List<string> listed = null;
                var timer = new Timer { Interval = 100 };
                // The timer reads the first cell of each row except the new-row placeholder, then
                // cancels the dialog so nothing changes.
                timer.Tick += (s, e) => { if (Application.OpenForms.Cast<Form>().Last() is ManageFieldAcres d) { timer.Stop(); listed = d.Controls.OfType<DataGridView>().Single().Rows.Cast<DataGridViewRow>().Where(r => !r.IsNewRow).Select(r => r.Cells[0].Value.ToString()).ToList(); d.CancelButton.PerformClick(); } };
                timer.Start();
                main.Controls.Find("buttonFieldEdit", true).OfType<Button>().Single().PerformClick();
                timer.Dispose();
                // Only the shown group's Mill Flat is listed, not the subfarm's Big North.
                Assert.Equal(new[] { "Mill Flat" }, listed);
                GroupsTab.Data.RefreshGroups();
                main.CloseDatabase();
            }
        }

        /// <summary>Refreshing the spreadable acres of the current field sets its planned lime to its spreadable acres and leaves another field's.</summary>
        [Fact]
        public void RefreshingOneFieldsSpreadableAcresLeavesAnotherFieldsPlannedLime()
        {
            NewFarm(Path.Combine(dir, "Lime.snapDb"), "Lime Farm");
            AddField("North", 40);
            AddField("South", 30);
            FieldsTab.Data.RefreshCurrentFields();
            DejaDAL.Fields north = FieldsTab.Data.GridDataSource.First(f => f.Name == "North");
            // Each field gets one planned lime application at 10 applied acres and 25 percent of
            // the field.
            foreach (DejaDAL.Fields field in FieldsTab.Data.GridDataSource.ToList())
                Assert.True(UpdateData.Data.AddToList(new DejaDAL.LimeApps { farmID = field.farmID, fieldID = field.ID, sourceName = "Ag lime", CropYear = 2024, NI = 65,
                    AppliedRate = 2, Rate = 0.5, AppliedAcres = 10, PercentOfField = 25, TotalApplied = 20, IsActual = false }, true));

            FieldsTab.Data.CurrentField = north;
            // The refresh works on the current field and returns 1.
            Assert.Equal(1, FieldsTab.Data.RefreshSpreadableAcres());

            double spreadable = GetData.Data.getSpreadableAcres(north.ID, 0), farmed = GetData.Data.getFarmedAcres(north.ID);
            // The spreadable acres must differ from 10, so an unchanged application would fail the
            // checks below.
            Assert.NotEqual(10, spreadable);
            DejaDAL.LimeApps refreshed = Assert.Single(GetData.Data.getLimeApplications(Guid.Empty, north.ID, 2024));
            Assert.Equal(spreadable, refreshed.AppliedAcres);
            // The percent is the spreadable acres over the farmed acres times 100; for example, 30
            // of 40 acres would give 75.
            Assert.Equal(spreadable / farmed * 100, refreshed.PercentOfField, 6);
            // The other field's application keeps its 10 acres.
            Assert.Equal(10, Assert.Single(DataAccess.Data.LimeAppsList.FindAll(a => !a.fieldID.Equals(north.ID))).AppliedAcres);
        }

        /// <summary>
        /// A CAFO farm's stored prohibited acres (code 20) of a field read into the import grid
        /// with Get Spreadable Acres are what the dialog hands back.
        /// </summary>
        [Fact]
        public void ACafoFieldsStoredProhibitedAcresComeBackFromTheImportGrid()
        {
            NewFarm(Path.Combine(dir, "Cafo.snapDb"), "Cafo Farm");
            AddField("North", 40);
            FieldsTab.Data.RefreshCurrentFields();
            DejaDAL.Fields north = FieldsTab.Data.GridDataSource.First(f => f.Name == "North");
            // The stored row has code 20 and 8 acres for the year before the dialog opens.
            Assert.True(UpdateData.Data.AddToList(new DejaDAL.FieldSpreadableAcres { farmID = north.farmID, fieldID = north.ID, cropYear = 2024, SeasonCode = 20, Acres = 8 }, true));

            using (var dialog = new DialogImportSpreadableAcres())
            {
                dialog.Init(true);
                dialog.Show();
                // The button reads the stored acres into the import grid; getResults hands back
                // what the grid holds.
                dialog.Controls.Find("buttonImportSpreadable", true).OfType<Button>().Single().PerformClick();
                List<DejaDAL.FieldSpreadableAcres> results = dialog.getResults();
                Assert.Equal(8, results.Single(r => r.SeasonCode == 20).Acres);
            }
        }

        /// <summary>Restrictions set for a field that has no stored restrictions record are stored, as the Restrictions dialog hands them to the fields tab.</summary>
        [Fact]
        public void RestrictionsOfAFieldWithoutARestrictionsRecordAreStored()
        {
            string file = Path.Combine(dir, "NoRestrictions.snapDb");
            NewFarm(file, "NoRestrictions");
            AddField("Creek Side", 20);
            DejaDAL.Fields field = FieldsTab.Data.CurrentField;
            // The field's restrictions record is deleted straight from the database.
            Assert.True(UpdateData.Data.DeleteFromDatabase(GetData.Data.getFieldRestrictions(field.farmID, field.ID), true));
            // With no record stored, getFieldRestrictions returns an object whose ID is empty.
            Assert.Equal(Guid.Empty, GetData.Data.getFieldRestrictions(field.farmID, field.ID).ID);

            // The update is given -1 as its row argument, with only Sinkhole set.
            FieldsTab.Data.UpdateFieldRestrictions(-1, new DejaDAL.FieldRestrictions { farmID = field.farmID, fieldID = field.ID, Sinkhole = true });
            GetData.Data.CloseData();
            Assert.True(GetData.Data.InitializeData(file) >= 0);
            // The restriction is read after a reopen, so it reached the file.
            Assert.True(GetData.Data.getFieldRestrictions(Guid.Empty, field.ID).Sinkhole);
        }

        /// <summary>Import Soil Test marks no sample name as a duplicate when the rows above it belong to another field.</summary>
        [Fact]
        public void ImportSoilTestTakesASampleNameUniqueInItsFieldBelowRowsOfAnotherField()
        {
            NewFarm(Path.Combine(dir, "Samples.snapDb"), "Samples");
            AddField("North", 40);
            AddField("South", 20);
            using (var dialog = new DialogImportSoilTest())
            {
                // CloseMessageBoxes runs only while Show is open; the file picker the dialog opens
                // is cancelled.
                using (CloseMessageBoxes())   // the file picker opens with the dialog; it is cancelled
                    dialog.Show();
                dialog.GridDataSource.Add(new SoilSampleImport { FieldName = "North", SampleName = "1", SampleDate = "2024-10-01" });
                // The two rows belong to different fields and have different sample names.
                dialog.GridDataSource.Add(new SoilSampleImport { FieldName = "South", SampleName = "2", SampleDate = "2024-10-01" });
                DataGridView grid = dialog.Controls.Find("dataGridViewImport", true).OfType<DataGridView>().Single();
                // Setting a value in the second row makes the grid check that row again.
                grid.Rows[1].Cells["ColumnPH"].Value = 6.5;
                // An empty tooltip means the sample name is not marked as a duplicate.
                Assert.Equal("", grid.Rows[1].Cells["ColumnSampleName"].ToolTipText);
            }
        }

        /// <summary>Editing a row of Import Soil Test leaves no "New field name" tip on a field name the farm has.</summary>
        [Fact]
        public void ImportSoilTestGivesNoNewFieldTipToAKnownFieldNameOfAnEditedRow()
        {
            NewFarm(Path.Combine(dir, "Tips.snapDb"), "Tips");
            AddField("North", 40);
            using (var dialog = new DialogImportSoilTest())
            {
                using (CloseMessageBoxes())
                    dialog.Show();
                // The row names the farm and a field it already has.
                dialog.GridDataSource.Add(new SoilSampleImport { FarmName = "Tips", FieldName = "North", SampleName = "1", SampleDate = "2024-10-01" });
                DataGridView grid = dialog.Controls.Find("dataGridViewImport", true).OfType<DataGridView>().Single();
                grid.Rows[0].Cells["ColumnPH"].Value = 6.5;
                // The edit leaves the field name cell without a tooltip.
                Assert.Equal("", grid.Rows[0].Cells["ColumnFieldName"].ToolTipText);
            }
        }

        /// <summary>Answers every modal window with the button of the given text (closing those without one) and lists their titles.</summary>
        private static Timer Answer(string button, List<string> titles)
        {
            // The timer is never stopped: every modal window open on a tick is answered, until the
            // caller disposes it.
            var timer = new Timer { Interval = 100 };
            timer.Tick += (s, e) =>
            {
                foreach (Form form in Application.OpenForms.Cast<Form>().Where(f => f.Modal).ToList())
                {
                    // Titles are kept in the order the windows were met, so callers can compare
                    // the whole list.
                    titles.Add(form.Text);
                    // The button is searched at any depth with Descendants, since it may sit
                    // inside a panel; a window with no such button is closed.
                    Button answer = Descendants(form).OfType<Button>().FirstOrDefault(b => b.Text == button);
                    if (answer != null) answer.PerformClick(); else form.Close();
                }
            };
            timer.Start();
            return timer;
        }

        /// <summary>The controls inside a window, at any depth.</summary>
        private static IEnumerable<Control> Descendants(Control parent)
        {
            // Each control is listed before its children, searched recursively.
            return parent.Controls.Cast<Control>().SelectMany(c => new[] { c }.Concat(Descendants(c)));
        }

        /// <summary>Clicks Import of Import Soil Test for one sample row, answering its windows with the given button, and gives their titles.</summary>
        private static List<string> ImportSoilTestRow(SoilSampleImport row, string button)
        {
            var titles = new List<string>();
            using (var dialog = new DialogImportSoilTest())
            {
                // The file picker opens with the dialog and is cancelled, leaving the grid empty
                // for the row added below.
                using (CloseMessageBoxes())   // the file picker opens with the dialog; it is cancelled
                    dialog.Show();
                dialog.GridDataSource.Add(row);
                Button import = dialog.Controls.Find("buttonImport", true).OfType<Button>().Single();
                import.Enabled = true;   // as after a file is read
                // PerformClick returns after the windows the import opens have been answered.
                using (Answer(button, titles))
                    import.PerformClick();
            }
            return titles;
        }

        /// <summary>Import Soil Test lists a row without a field name as an error, not as a new field, and imports nothing.</summary>
        [Fact]
        public void ImportSoilTestRefusesARowWithoutAFieldName()
        {
            NewFarm(Path.Combine(dir, "Nameless.snapDb"), "Nameless");
            AddField("North", 40);
            List<string> titles = ImportSoilTestRow(new SoilSampleImport { FieldName = "", SizeAcres = 20, PlowDepth = 7, SampleName = "1", SampleDate = "2024-10-01", pH = 7, OM = 3, P = 30, K = 120 }, "OK");
            // The only window shown is the error list; no new-field question comes up.
            Assert.Equal(new[] { "Import soil test errors" }, titles);
        }

        /// <summary>Import Soil Test asks before it adds a field for a new field name when the rows hold only warnings (a low pH without a usable BpH).</summary>
        [Fact]
        public void ImportSoilTestWithOnlyWarningsAsksBeforeAddingANewField()
        {
            NewFarm(Path.Combine(dir, "Warned.snapDb"), "Warned");
            AddField("North", 40);
            // A pH of 6 with a BpH of 3 gives only warnings; answering "Cancel" turns down the new
            // field East.
            List<string> titles = ImportSoilTestRow(new SoilSampleImport { FieldName = "East", SizeAcres = 20, PlowDepth = 7, SampleName = "1", SampleDate = "2024-10-01", pH = 6, OM = 3, P = 30, K = 120, BpH = 3 }, "Cancel");
            Assert.Contains("New fields found.", titles);
            // After the cancel the farm still has only North.
            Assert.Equal(new[] { "North" }, GetData.Data.getFields(Guid.Empty).Select(f => f.Name));
        }
    }
}

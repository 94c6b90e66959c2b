/*
 * These tests drive the main window through creating, closing and reopening a farm database file.
 * Each test writes to its own file in the temp folder and deletes it after the window is disposed.
 * After each step they check the process-wide data objects (GetData.Data, UpdateData.Data,
 * DataAccess.Data) and controls found by name. Those objects hold the open database for the whole
 * process, so each test closes what it opened before its window goes away.
 */
using System;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using SnapPlus.DejaDAL;
using SnapPlusV2;
using Xunit;

namespace SnapPlus.Tests
{
    /// <summary>
    /// xUnit runs the tests of every class in the "FarmDatabase" collection one after another
    /// rather than in parallel. Tests that ran at the same time would share the single open
    /// database behind GetData.Data.
    /// </summary>
    [Collection("FarmDatabase")]
    public class MainFormTests
    {
        /// <summary>The main window on the settings' defaults, not on what an earlier run saved.</summary>
        internal static MainForm NewMainForm()
        {
            // Reset puts the settings back to their defaults. Without it, saved values from an
            // earlier run, such as the RecentDatabases list, would already be present when the
            // window starts.
            SnapPlusV2.Properties.Settings.Default.Reset();
            return new MainForm(new ReadOnlyCollection<string>(new string[0]));
        }

        [Fact]
        public void ANewFarmDatabaseKeepsItsFarmAfterCloseAndReopenAndGoesOnTheRecentList()
        {
            // The "N" format gives 32 hex digits with no hyphens. Each test therefore gets a fresh
            // file name that no earlier run left behind, and CreateDatabase never meets an
            // existing file.
            string file = Path.Combine(Path.GetTempPath(), "MainFormTests-" + Guid.NewGuid().ToString("N") + ".snapDb");
            using (MainForm main = NewMainForm())
            {
                // CreateDatabase returns true once the new file is the open database and it has a
                // current farm.
                Assert.True(main.CreateDatabase(file));
                Farms farm = GetData.Data.getCurrentFarm();
                // The new farm is named after the file with its ".snapDb" extension removed, for
                // example "MainFormTests-" followed by the 32 hex digits.
                Assert.Equal(Path.GetFileNameWithoutExtension(file), farm.Name);

                // typed into the farm tab; closing takes the pending input
                ((System.Windows.Forms.TextBox)main.Controls.Find("textBoxFarmName", true).Single()).Text = "Sunny Acres";
                // The name typed into the box is only checked after reopening, so it has to have
                // reached the file during this close.
                main.CloseDatabase();
                // With no database open, isDatabaseActive reports false. The next OpenDatabase
                // then starts from an empty state.
                Assert.False(GetData.Data.isDatabaseActive());

                Assert.True(main.OpenDatabase(file));
                Assert.Equal("Sunny Acres", GetData.Data.getCurrentFarm().Name);
                // RecentDatabases is a non-generic collection. Cast<string> lets Assert.Contains
                // compare the full path of this test's file.
                Assert.Contains(file, SnapPlusV2.Properties.Settings.Default.RecentDatabases.Cast<string>());
                // a field can be added to the new farm, and the session was logged under this version
                Assert.True(UpdateData.Data.AddToList(new Fields { Name = "North 40", farmID = farm.ID }, 2024, true));
                // The session of this open database is expected to be logged but not yet marked
                // ClosedProperly, because CloseDatabase has not run for it yet.
                Assert.Contains(DataAccess.Data.dbUsersList, u => u.Major == 21 && !u.ClosedProperly);
                main.CloseDatabase();
            }
            // The file is deleted only after the using block, so the window has been disposed and
            // the database closed before the file is removed.
            File.Delete(file);
        }

        [Fact]
        public void ANewFarmShowsNoCurrentFieldAndReopenedWithAFieldItsGroupSearchIsEnabled()
        {
            string file = Path.Combine(Path.GetTempPath(), "MainFormTests-" + Guid.NewGuid().ToString("N") + ".snapDb");
            using (MainForm main = NewMainForm())
            {
                Assert.True(main.CreateDatabase(file));
                var status = (System.Windows.Forms.StatusStrip)main.Controls.Find("statusStripMain", true).Single();
                // A farm that has just been created has no current field, so the status label's
                // text is an empty string.
                Assert.Equal("", status.Items["toolStripStatusLabelField"].Text);

                // The field is added with crop year 2024 to the farm that CreateDatabase made
                // current. A field must be present when the file is reopened for the check below.
                Assert.True(UpdateData.Data.AddToList(new Fields { Name = "North 40", farmID = GetData.Data.getCurrentFarmID() }, 2024, true));
                main.CloseDatabase();
                Assert.True(main.OpenDatabase(file));
                var groups = main.Controls.Find("UserControlGroup", true).Single();
                // After reopening a farm that has a field, the group search panel is expected to
                // be enabled.
                Assert.True(groups.Controls.Find("panelSubfarmRight", true).Single().Enabled);
                main.CloseDatabase();
            }
            File.Delete(file);
        }

        /// <summary>
        /// Closing the farm while the Crops tab shows a field leaves no current field: the tab's
        /// field row goes blank and the tab can be shown again.
        /// </summary>
        [Fact]
        public void ClosingTheFarmBlanksTheCropsTabFieldRowAndTheTabShowsAgain()
        {
            string file = Path.Combine(Path.GetTempPath(), "MainFormTests-" + Guid.NewGuid().ToString("N") + ".snapDb");
            using (MainForm main = NewMainForm())
            {
                Assert.True(main.CreateDatabase(file));
                Assert.True(UpdateData.Data.AddToList(new Fields { Name = "Creek 22", farmID = GetData.Data.getCurrentFarmID(), County = "Dane", Acres = 22, IsActive = true }, 2024, true));
                main.CloseDatabase();
                Assert.True(main.OpenDatabase(file));
                var tabs = (System.Windows.Forms.TabControl)main.Controls.Find("tabControlMain", true).Single();
                var crops = tabs.TabPages.Cast<System.Windows.Forms.TabPage>().Single(p => p.Text == "Crops");
                tabs.SelectedTab = crops;
                var row = crops.Controls.OfType<SnapPlusV2.Components.CropYearFieldData>().Single();
                // GridDataSource[0] is the row's only record, which shows the field opened on the
                // Crops tab, for example County "Dane" from the field added above.
                Assert.Equal("Dane", row.GridDataSource[0].County);

                main.CloseDatabase();
                // The row object found before the close is checked again. Closing clears its
                // County, since there is no current field any more.
                Assert.Null(row.GridDataSource[0].County);
                // Setting SelectedTab to the tab that is already selected changes nothing. Moving
                // to the first tab and back makes the Crops tab be shown again after the close.
                tabs.SelectedIndex = 0;
                tabs.SelectedTab = crops;
                // Guid.Empty as the current field's ID means the Crops tab was shown again with no
                // field and without the one from before the close.
                Assert.Equal(Guid.Empty, SnapPlusV2.Tabs.FieldsTab.Data.CurrentField.ID);
            }
            File.Delete(file);
        }

        /// <summary>
        /// The crops tab's field row asked for a year the field has no crop year for shows the
        /// year it falls back to, whose soil test it shows.
        /// </summary>
        [Fact]
        public void TheCropsTabFieldRowShowsTheYearItFallsBackTo()
        {
            string file = Path.Combine(Path.GetTempPath(), "MainFormTests-" + Guid.NewGuid().ToString("N") + ".snapDb");
            using (MainForm main = NewMainForm())
            {
                Assert.True(main.CreateDatabase(file));
                Assert.True(UpdateData.Data.AddToList(new Fields { Name = "Creek 22", farmID = GetData.Data.getCurrentFarmID(), County = "Dane", Acres = 22, IsActive = true }, 2024, true));
                main.CloseDatabase();
                Assert.True(main.OpenDatabase(file));
                var tabs = (System.Windows.Forms.TabControl)main.Controls.Find("tabControlMain", true).Single();
                var crops = tabs.TabPages.Cast<System.Windows.Forms.TabPage>().Single(p => p.Text == "Crops");
                tabs.SelectedTab = crops;
                var row = crops.Controls.OfType<SnapPlusV2.Components.CropYearFieldData>().Single();

                // 2027 has no crop year for this field. Its only crop year, 2024, comes from
                // AddToList, so the row falls back to that year.
                main.RefreshNAPCropYear(2027);
                // Year is compared as the string "2024", not as a number.
                Assert.Equal("2024", row.GridDataSource[0].Year);
                main.CloseDatabase();
            }
            File.Delete(file);
        }

        /// <summary>A group search for a fertilizer in one crop year finds the fields given it that year only.</summary>
        [Fact]
        public void AGroupSearchForAFertilizerInACropYearFindsOnlyTheFieldsGivenItThatYear()
        {
            string file = Path.Combine(Path.GetTempPath(), "MainFormTests-" + Guid.NewGuid().ToString("N") + ".snapDb");
            using (MainForm main = NewMainForm())
            {
                Assert.True(main.CreateDatabase(file));
                Guid farmID = GetData.Data.getCurrentFarmID();
                var upper = new Fields { Name = "Upper", farmID = farmID, County = "Dane", Acres = 20, IsActive = true };
                var lower = new Fields { Name = "Lower", farmID = farmID, County = "Dane", Acres = 20, IsActive = true };
                Assert.True(UpdateData.Data.AddToList(upper, 2024, true));
                Assert.True(UpdateData.Data.AddToList(lower, 2024, true));
                // Upper gets Urea in 2024 and Lower in 2025. A search limited to 2024 should
                // therefore match Upper only.
                foreach (var app in new[] { Tuple.Create(upper, 2024), Tuple.Create(lower, 2025) })
                    Assert.True(UpdateData.Data.AddToList(new FertilizerApps { ID = Guid.NewGuid(), farmID = farmID, fieldID = app.Item1.ID, sourceName = "Urea", CropYear = app.Item2,
                                                                               SeasonCode = 2, Season = "Spring", AppliedRate = 100, AppliedAcres = 20, PercentOfField = 100 }, true));
                // The stored group's ID is used after the search to read back its member field
                // names.
                GroupNames group = UpdateData.Data.AddGroupName(new GroupNames { farmID = farmID, Name = "Urea fields" });
                SnapPlusV2.Tabs.GroupsTab.Data.SetCurrentGroup("Urea fields");
                main.Show();
                var tabs = (System.Windows.Forms.TabControl)main.Controls.Find("tabControlMain", true).Single();
                tabs.SelectedTab = tabs.TabPages.Cast<System.Windows.Forms.TabPage>().Single(p => p.Text == "Groups");
                var groups = (SnapPlusV2.Tabs.UserControlGroup)main.Controls.Find("UserControlGroup", true).Single();
                Assert.Equal("Urea fields", groups.Controls.Find("comboBoxSelectGroup", true).Single().Text);

                ((System.Windows.Forms.ComboBox)groups.Controls.Find("comboBoxCriteria1", true).Single()).SelectedItem = "Fertilizer App is:";
                ((System.Windows.Forms.CheckBox)groups.Controls.Find("checkBoxCriteria1", true).Single()).Checked = true;
                // The group tab keeps the picked values and years in private lists. Reflection
                // fills them in directly: index 0 is the list for criterion 1, and years are held
                // as strings.
                var flags = System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance;
                ((System.Collections.Generic.List<System.Collections.Generic.List<string>>)typeof(SnapPlusV2.Tabs.UserControlGroup).GetField("SelectedValues", flags).GetValue(groups))[0].Add("Urea");
                ((System.Collections.Generic.List<string>)typeof(SnapPlusV2.Tabs.UserControlGroup).GetField("SelectedYears", flags).GetValue(groups)).Add("2024");
                // The Find button's handler is invoked with a null sender, as the search reads
                // only the tab's own state set above.
                typeof(SnapPlusV2.Tabs.UserControlGroup).GetMethod("buttonGroupFind_Click", flags).Invoke(groups, new object[] { null, EventArgs.Empty });

                // Only Upper should end up in the group, because Lower's Urea was applied in 2025.
                Assert.Equal(new[] { "Upper" }, GetData.Data.getFieldNamesInGroup(farmID, group.ID, true));
                main.CloseDatabase();
            }
            File.Delete(file);
        }

        [Fact]
        public void OpeningAFileThatIsNotAFarmDatabaseLeavesNoDatabaseOpen()
        {
            string file = Path.Combine(Path.GetTempPath(), "MainFormTests-" + Guid.NewGuid().ToString("N") + ".snapDb");
            // The file has the .snapDb extension but holds plain text. This checks that
            // OpenDatabase rejects the file by its content and not by its name.
            File.WriteAllText(file, "these are field notes, not a database");
            using (MainForm main = NewMainForm())
            {
                Assert.False(main.OpenDatabase(file));
                // The failed open must not leave a half-opened database active.
                Assert.False(GetData.Data.isDatabaseActive());
            }
            File.Delete(file);
        }

        [Fact]
        public void OpeningAMissingFileLeavesTheOpenDatabaseOpen()
        {
            string file = Path.Combine(Path.GetTempPath(), "MainFormTests-" + Guid.NewGuid().ToString("N") + ".snapDb");
            using (MainForm main = NewMainForm())
            {
                Assert.True(main.CreateDatabase(file));
                // A path that does not exist makes OpenDatabase return false. The database created
                // above stays open, still under its own file name.
                Assert.False(main.OpenDatabase(file + ".missing"));
                Assert.True(GetData.Data.isDatabaseActive());
                Assert.Equal(file, GetData.Data.getDatabaseFileName());
                main.CloseDatabase();
            }
            File.Delete(file);
        }

        /// <summary>Import Rotations of the Crops menu still lists the shared rotations when its dialog is set up a second time.</summary>
        [Fact]
        public void ImportRotationsSetUpAgainListsTheSharedRotations()
        {
            // Closing and re-initialising loads the shared data fresh from the shared database
            // file, whatever other tests left in memory.
            SharedDataAccess.Data.Close();
            Assert.True(SharedDataAccess.Data.Init(Utility.Paths.SnapPlusSharedDBFile));
            var rotation = new SnapPlus.SharedDAL.RotationNames { ID = Guid.NewGuid(), Name = "Corn-soybean" };
            SharedDataAccess.Data.RotationNamesList.Add(rotation);   // listed only; the shared file is not written
            try
            {
                using (var dlg = new SnapPlusV2.Dialogs.DialogImportRotations())
                {
                    // Init runs twice. The combo is compared in full afterwards, so a second setup
                    // that dropped or repeated the rotation would fail.
                    for (int ii = 0; ii < 2; ii++)
                        dlg.Init(new System.Collections.Generic.List<string>(), new System.Collections.Generic.List<NutrientNames>(), new System.Collections.Generic.List<FertilizerNames>());
                    var combo = (System.Windows.Forms.ComboBox)dlg.Controls.Find("comboBoxRotationNames", true).Single();
                    Assert.Equal(new[] { "Corn-soybean" }, combo.Items.Cast<string>());
                }
            }
            finally
            {
                // The rotation is removed from the process-wide list in finally, so later tests do
                // not see it even if an assertion here throws.
                SharedDataAccess.Data.RotationNamesList.Remove(rotation);
            }
        }
    }
}

/*
 * Builds the fields, subfarms, groups and soil tests tabs and the Fields menu, and wires each
 * screen's callbacks back into the main window. Subfarm and group callbacks make FieldsTab.Data
 * reload its lists and the fields grid redraw. A change of current field goes through
 * FieldsDisplayRotationStatus, which updates the status bar and raises FieldChanged so the soil
 * tests screen reloads. FarmOpened fills every screen through RefreshFieldScreens and FarmClosed
 * empties them. Each menu command that alters fields ends with RefreshFieldScreens so the tabs
 * show the new data.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using SnapPlus;
using SnapPlus.DejaDAL;
using SnapPlus.Utility;
using SnapPlusV2.Dialogs;
using SnapPlusV2.FieldChannelGully;
using SnapPlusV2.Tabs;

namespace SnapPlusV2
{
    /// <summary>
    /// The fields, subfarms, groups and soil tests tabs, and the Fields menu (import, merge and
    /// export fields, export soil tests, import spreadable acres).
    /// </summary>
    public partial class MainForm
    {
        /// <summary>
        /// Built once in InitFieldScreens and kept for the life of the window; the farm events and
        /// menu commands refresh these screens in place rather than making new ones.
        /// </summary>
        UserControlField userControlField;
        UserControlSubFarm userControlSubFarm;
        UserControlGroup userControlGroup;
        UserControlSoilTest userControlSoilTest;

        /// <summary>
        /// Runs once from the MainForm constructor, after InitFarmScreen, so these tabs and the
        /// Fields menu follow the farm screen's in the order of the AddTab and AddMenu calls here.
        /// </summary>
        partial void InitFieldScreens()
        {
            userControlField = new UserControlField();
            // FieldCollectionName answers true with the subfarm collection's name and false with
            // the group collection's name.
            userControlField.callBackCollectionNames = FieldCollectionName;
            userControlField.callBackCreateGroup = FieldsCreateGroup;
            userControlField.callBackDisplayRotationStatus = FieldsDisplayRotationStatus;
            AddTab("Fields", userControlField);

            userControlSubFarm = new UserControlSubFarm();
            // Adding, deleting and updating a subfarm, and changing its selected fields, all end
            // in the same reload of FieldsTab's subfarm list and a redraw of the fields grid.
            userControlSubFarm.callbackAddSubfarm = SubfarmChanged;
            userControlSubFarm.callbackDeleteSubfarm = SubfarmChanged;
            userControlSubFarm.callbackUpdateSubfarm = SubfarmChanged;
            userControlSubFarm.callbackUpdateSelected = SubfarmFieldsChanged;
            TabPage subfarmPage = AddTab("Subfarms", userControlSubFarm);

            userControlGroup = new UserControlGroup();
            // All four group callbacks share GroupChanged, which reloads FieldsTab's groups and
            // redraws the fields grid.
            userControlGroup.callbackAdd = GroupChanged;
            userControlGroup.callbackDelete = GroupChanged;
            userControlGroup.callbackUpdate = GroupChanged;
            userControlGroup.callbackUpdateSelected = GroupChanged;
            TabPage groupPage = AddTab("Groups", userControlGroup);
            // The subfarm and group screens list the farm's fields: they reload them when shown,
            // as fields may have been added, renamed or deleted since.
            tabControlMain.Selected += (s, e) =>
            {
                // With no farm database open there is nothing to list, so switching tabs then does
                // nothing.
                if (!GetData.Data.isFarmDatabaseActive()) return;
                if (e.TabPage == subfarmPage) userControlSubFarm.Refresh(GetData.Data.fillSubFarmNamesList(Guid.Empty));
                else if (e.TabPage == groupPage) userControlGroup.Refresh(GetData.Data.fillGroupNamesList(GetData.Data.getCurrentFarmID()));
            };

            userControlSoilTest = new UserControlSoilTest();
            // Whatever the soil tests screen passes is not looked at: any update raises
            // FieldChanged, and the FieldChanged handler below then makes this same screen reload
            // its soil tests.
            userControlSoilTest.callBackUpdate = imported => OnFieldChanged();
            AddTab("Soil Tests", userControlSoilTest);
            // Leaving the soil tests tab saves its edits and then averages the soil tests; the
            // Contains check picks out the soil tests page among all tabs, and the null check
            // covers a deselect that names no page.
            tabControlMain.Deselected += (s, e) => { if (e.TabPage != null && e.TabPage.Controls.Contains(userControlSoilTest)) { userControlSoilTest.UpdateChangedSoilTests(); SoilTestsTab.Data.AverageSoilTests(); } };

            // Progress from the fields and soil tests data goes to the status bar, where
            // SetStatusProgress clamps the percent into 0 to 100.
            FieldsTab.Data.ReportProgress += Tab_ReportProgress;
            SoilTestsTab.Data.ReportProgress += Tab_ReportProgress;

            ToolStripMenuItem menu = AddMenu("F&ields");
            AddMenuItem(menu, "&Import Fields...", importFields_Click);
            AddMenuItem(menu, "&Merge Farms...", mergeFarms_Click);
            AddMenuItem(menu, "&Export Fields...", exportFields_Click);
            AddMenuItem(menu, "Export &Soil Tests...", exportSoilTests_Click);
            AddMenuItem(menu, "Import S&preadable Acres...", importSpreadableAcres_Click);
            // Each time the menu opens, every item is enabled only while a farm database is
            // active, so no command runs without a farm.
            menu.DropDownOpening += (s, e) => { foreach (ToolStripItem item in menu.DropDownItems) item.Enabled = GetData.Data.isFarmDatabaseActive(); };

            FarmOpened += (s, e) => RefreshFieldScreens();
            // Raised after the database is closed, so the subfarm and group screens get empty
            // lists instead of a query; the soil test bindings are cleared before the soil tests
            // reload.
            FarmClosed += (s, e) =>
            {
                userControlSoilTest.ClearBindings();
                userControlSubFarm.Refresh(new List<string>());
                userControlGroup.Refresh(new List<string>());
                FieldsTab.Data.RefreshCurrentFields();
                userControlField.Refresher();
                userControlSoilTest.RefreshSoilTests();
            };
            // Every field change, whether from the fields screen, a planner or a menu command,
            // makes the soil tests screen reload.
            FieldChanged += (s, e) => userControlSoilTest.RefreshSoilTests();
        }

        /// <summary>
        /// Used on farm open and after each import, merge or spreadable acres import to rebuild
        /// every field screen from the database in a fixed order.
        /// </summary>
        private void RefreshFieldScreens()
        {
            // The group screen enables its search only when the fields grid holds fields, so the
            // grid is filled first.
            FieldsTab.Data.RefreshCurrentFields();
            userControlSubFarm.Refresh(GetData.Data.fillSubFarmNamesList(Guid.Empty));
            userControlGroup.Refresh(GetData.Data.fillGroupNamesList(GetData.Data.getCurrentFarmID()));
            // The fields grid (and the group screen when next shown) starts on "Show all fields.".
            GroupsTab.Data.RefreshGroups();
            FieldsTab.Data.RefreshCurrentFields();
            userControlField.Refresher();
            // The soil test screen is initialised before it binds its controls;
            // FieldsDisplayRotationStatus runs last so the status bar shows FieldsTab's current
            // field after the refresh and FieldChanged reaches the other parts.
            userControlSoilTest.Init();
            userControlSoilTest.BindControls();
            FieldsDisplayRotationStatus();
        }

        /// <summary>
        /// Appends one item to a top menu in call order; the nutrients and reports parts use it for
        /// their menus too.
        /// </summary>
        private static void AddMenuItem(ToolStripMenuItem menu, string text, EventHandler click)
        {
            ToolStripMenuItem item = new ToolStripMenuItem(text);
            item.Click += click;
            menu.DropDownItems.Add(item);
        }

        /// <summary>
        /// Answers RefreshNAPField when the nutrient planner moves to another field. An unknown ID,
        /// or a result whose ID is Guid.Empty, leaves the selection as it is; otherwise the fields
        /// screen selects the field and the status bar and FieldChanged follow.
        /// </summary>
        partial void SelectField(Guid fieldID)
        {
            Fields field = GetData.Data.getFieldByID(Guid.Empty, fieldID);
            if (field == null || field.ID.Equals(Guid.Empty))
                return;
            userControlField.updateSelectedField(field);
            FieldsDisplayRotationStatus();
        }

        #region The calls of the screens

        /// <summary>
        /// True gives SubFarmsTab's collection name, false gives GroupsTab's.
        /// </summary>
        private string FieldCollectionName(bool subfarm)
        {
            return subfarm ? SubFarmsTab.Data.MyCollection.Name : GroupsTab.Data.MyCollection.Name;
        }

        private void FieldsCreateGroup(DataGridView grid, List<Guid> fieldIDs)
        {
            // The prompt counts the selection, e.g. three IDs give "Name of the group of the 3
            // selected fields"; cancel or a blank name returns at once, with no group added and no
            // reload.
            using (DialogInputBox dlg = new DialogInputBox("New group", "Name of the group of the " + fieldIDs.Count + " selected fields", ""))
            {
                if (dlg.ShowDialog(this) != DialogResult.OK || string.IsNullOrWhiteSpace(dlg.TheText))
                    return;
                // The group is stored first and the stored copy from AddGroupName is used for the
                // cross-reference, which links the fields by name, looked up from each ID.
                GroupNames group = new GroupNames();
                group.farmID = GetData.Data.getCurrentFarmID();
                group.Name = dlg.TheText.Trim();
                group = UpdateData.Data.AddGroupName(group);
                List<string> names = new List<string>();
                foreach (Guid id in fieldIDs)
                    names.Add(GetData.Data.getFieldByID(Guid.Empty, id).Name);
                UpdateData.Data.AddGroupFieldsXref(group, names);
            }
            // The group screen reloads its names with the new group, then GroupChanged, which only
            // reloads FieldsTab's groups and redraws the grid, takes null.
            userControlGroup.Refresh(GetData.Data.fillGroupNamesList(GetData.Data.getCurrentFarmID()));
            GroupChanged(null);
        }

        /// <summary>
        /// The current field changed: the status bar shows it and its screens follow.
        /// </summary>
        private void FieldsDisplayRotationStatus()
        {
            Fields field = FieldsTab.Data.CurrentField;
            // A missing field or one with an empty ID clears the field text; otherwise the status
            // bar shows the field name, two spaces and the current crop year.
            SetCurrentFieldAndCropYearText(field == null || field.ID.Equals(Guid.Empty) ? "" : field.Name, GetData.Data.getCurrentCropYear());
            OnFieldChanged();
        }

        private void SubfarmChanged(SubFarmNames subfarm)
        {
            FieldsTab.Data.RefreshSubfarms();
            userControlField.Refresher();
        }

        /// <summary>
        /// A change of a subfarm's member fields is handled like any other subfarm change: the
        /// whole subfarm list reloads.
        /// </summary>
        private void SubfarmFieldsChanged(SubFarmNames subfarm, List<string> fieldNames)
        {
            SubfarmChanged(subfarm);
        }

        private void GroupChanged(GroupNames group)
        {
            FieldsTab.Data.RefreshGroups();
            userControlField.Refresher();
        }

        #endregion

        #region Fields menu

        private void importFields_Click(object sender, EventArgs e)
        {
            // The dialog opens on the current database file; cancel or no farm file chosen returns
            // before any import and before the screens refresh.
            using (DialogImportFields dlg = new DialogImportFields(GetData.Data.getDatabaseFileName()))
            {
                if (dlg.ShowDialog(this) != DialogResult.OK || string.IsNullOrEmpty(dlg.ImportParams.FarmFile))
                    return;
                // The FieldsImport reached through Data is given this window and SetStatusProgress
                // before the import, so progress appears in the status bar.
                ImportExport.FieldsImport import = ImportExport.FieldsImport.Data;
                import.main = this;
                import.callBackProgress = SetStatusProgress;
                // A null or empty result means the import succeeded; any other string is shown as
                // the outcome.
                string result = import.ImportFields(dlg.getResults(), false);
                SetStatusText(string.IsNullOrEmpty(result) ? "Fields imported." : result);
            }
            // The import also adds the other farm's counties and crops to the farm tab's lists.
            RefreshFarmScreen();
            // The farm screen is refreshed first, then every field screen, so both show the
            // imported data.
            RefreshFieldScreens();
        }

        private void mergeFarms_Click(object sender, EventArgs e)
        {
            ImportExport.FieldsImport import = ImportExport.FieldsImport.Data;
            import.main = this;
            import.callBackProgress = SetStatusProgress;
            // The merge runs against the open database file with no dialog here; its messages, if
            // any, are shown one per line, and the farm and field screens reload either way.
            List<string> result = import.ImportFarms(GetData.Data.getDatabaseFileName(), true);
            if (result.Count > 0)
                MessageBox.Show(this, string.Join("\r\n", result), "Merge farms");
            RefreshFarmScreen();
            RefreshFieldScreens();
        }

        private void exportFields_Click(object sender, EventArgs e)
        {
            using (DialogExportFields dlg = new DialogExportFields())
            {
                // The same export dialog serves fields, soil tests and the daily log; this call
                // passes 1 and then reads getFieldResults.
                dlg.Init(GetData.Data.getCurrentFarmID(), GetData.Data.getCurrentCropYear(), 1);
                if (dlg.ShowDialog(this) != DialogResult.OK)
                    return;
                ImportExport.FieldsImport export = ImportExport.FieldsImport.Data;
                export.main = this;
                // The status text changes only when ExportFields returns true; on false it is left
                // as it was.
                if (export.ExportFields(GetData.Data.getDatabaseFileName(), dlg.getFieldResults()))
                    SetStatusText("Fields exported.");
            }
        }

        private void exportSoilTests_Click(object sender, EventArgs e)
        {
            using (DialogExportFields dlg = new DialogExportFields())
            {
                dlg.Init(GetData.Data.getCurrentFarmID(), GetData.Data.getCurrentCropYear(), 3);
                if (dlg.ShowDialog(this) != DialogResult.OK)
                    return;
                int count = ImportExport.ExportSoilTests.Data.Export(dlg.getSoilTestResults());
                SetStatusText(count.ToString() + " soil tests exported.");
            }
        }

        private void importSpreadableAcres_Click(object sender, EventArgs e)
        {
            using (DialogImportSpreadableAcres dlg = new DialogImportSpreadableAcres())
            {
                // The farm's CAFO flag is read once and given both to the dialog and to the
                // import, so the two agree.
                bool isCafo = GetData.Data.getCurrentFarm().IsCafo;
                dlg.Init(isCafo);
                if (dlg.ShowDialog(this) != DialogResult.OK)
                    return;
                int same, fieldCount;
                // Returns the count changed and, through the out values, the count left the same
                // and the field count; e.g. 10 fields, 4 changed and 6 the same read "Spreadable
                // acres imported for 10 fields: 4 changed, 6 the same."
                int changed = UpdateData.Data.ImportFieldSpreadableAcres(isCafo, dlg.getResults(), out same, out fieldCount);
                SetStatusText("Spreadable acres imported for " + fieldCount + " fields: " + changed + " changed, " + same + " the same.");
            }
            // Runs only after OK, since cancel returns inside the using block.
            RefreshFieldScreens();
        }

        #endregion
    }
}

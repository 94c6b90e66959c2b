using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using SnapPlus;
using SnapPlus.DejaDAL;
using SnapPlusV2.Components;
using SnapPlusV2.CropRotations;
using SnapPlusV2.Events;
using SnapPlusV2.Tabs;

namespace SnapPlusV2
{
    /// <summary>
    /// The crops tab: the current field's data (CropYearFieldData) over one panel per crop year
    /// (CropRotationYear); the Crops menu (rotation wizard, RUSLE2 management builder).
    /// </summary>
    public partial class MainForm
    {
        CropYearFieldData cropYearFieldData;
        FlowLayoutPanel flowLayoutPanelCropYears;

        partial void InitCropScreens()
        {
            flowLayoutPanelCropYears = new FlowLayoutPanel { Name = "flowLayoutPanelCropYears", AutoScroll = true, WrapContents = false };
            TabPage page = AddTab("Crops", flowLayoutPanelCropYears);
            cropYearFieldData = new CropYearFieldData { Dock = DockStyle.Top };
            cropYearFieldData.callbackModelResults = RefreshCropScreens;
            page.Controls.Add(cropYearFieldData);
            tabControlMain.SelectedIndexChanged += (s, e) => { if (tabControlMain.SelectedTab == page) RefreshCropScreens(); };

            ToolStripMenuItem menu = AddMenu("&Crops");
            AddMenuItem(menu, "&Rotation Wizard...", rotationWizard_Click);
            AddMenuItem(menu, "RUSLE2 &Management Builder...", r2ManagementBuilder_Click);
            AddMenuItem(menu, "Manage Crop &Years...", (s, e) => { if (CropsTab.Data.ManageCropYears(this)) RefreshCropScreens(); });
            AddMenuItem(menu, "Nutrient &Systems...", (s, e) => { using (var dlg = new RotEditor.FertilizerSystem(GetData.Data.getCurrentFarmID(), "")) dlg.ShowDialog(this); });
            AddMenuItem(menu, "&Import Rotations...", (s, e) => { using (var dlg = new Dialogs.DialogImportRotations()) { dlg.Init(GetData.Data.getRotationNames(Guid.Empty), GetData.Data.getNutrientNames(Guid.Empty), GetData.Data.getFertilizerNames(Guid.Empty)); dlg.ShowDialog(this); } });
            AddMenuItem(menu, "&Export Rotation...", (s, e) => { using (var dlg = new Dialogs.DialogExportRotation()) dlg.ShowDialog(this); });
            menu.DropDownOpening += (s, e) => { foreach (ToolStripItem item in menu.DropDownItems) item.Enabled = GetData.Data.isFarmDatabaseActive(); };

            FarmOpened += (s, e) => CropsTab.Data.Init();
            FieldChanged += (s, e) => RefreshCropScreens();
            FarmClosed += (s, e) => RefreshCropScreens();
        }

        private void ClearCropYears()
        {
            List<Control> panels = flowLayoutPanelCropYears.Controls.Cast<Control>().ToList();
            flowLayoutPanelCropYears.Controls.Clear();
            panels.ForEach(p => p.Dispose());
        }

        /// <summary>
        /// Shows the crop years of the current field.
        /// </summary>
        private void RefreshCropScreens()
        {
            ClearCropYears();
            Fields field = FieldsTab.Data.CurrentField;
            if (field == null || field.ID.Equals(Guid.Empty))
            {
                // No field (a closed farm): the field row goes blank as well.
                cropYearFieldData.GridDataSource[0] = new CropYearFieldData.CropYearFieldInfo();
                return;
            }

            int cropHistory, historyNotDisplayed;
            CropsTab.Data.RefreshCropYearDetails(className + "RefreshCropScreens", out cropHistory, out historyNotDisplayed);
            List<string> cropNames = GetData.Data.fillCropsList(field.farmID);
            foreach (CropYears cropYear in CropsTab.Data.CropYearDetails)
            {
                if (cropYear.ID.Equals(Guid.Empty))
                    continue;
                CropRotationYear panel = new CropRotationYear(this);
                panel.Init(field.farmID, field.ID, cropYear.CropYear, cropNames);
                panel.CropRotationYearChanged += CropRotationYear_Changed;
                flowLayoutPanelCropYears.Controls.Add(panel);
            }
            cropYearFieldData.RefreshText(field.farmID, field.ID, CropsTab.Data._CurrentCropYear);
            SetCurrentFieldAndCropYearText(field.Name, CropsTab.Data._CurrentCropYear);
        }

        partial void SelectCropYear(int cropYear)
        {
            CropsTab.Data.SetCropYear(cropYear);
            Fields field = FieldsTab.Data.CurrentField;
            if (field == null)
                return;
            cropYearFieldData.RefreshText(field.farmID, field.ID, cropYear);
            SetCurrentFieldAndCropYearText(field.Name, cropYear);
        }

        /// <summary>
        /// A crop year changed: the other panels hear of it and the models learn what to run.
        /// </summary>
        private void CropRotationYear_Changed(object sender, CropRotationYearChangedEventArgs e)
        {
            CropsTab.Data.OnCropRotationChanged(e);
            Fields field = GetData.Data.getFieldByID(Guid.Empty, e.FieldID);
            if (field != null && !field.ID.Equals(Guid.Empty))
                ModelData.Data.AddEvent(field, new CropRotationChangedEventArgs(e));
        }

        private void rotationWizard_Click(object sender, EventArgs e)
        {
            using (RotationWizardDlg dlg = new RotationWizardDlg())
            {
                bool useSubfarm = Properties.Settings.Default.CollectionIsSubfarm;
                dlg.Init(useSubfarm, useSubfarm ? SubFarmsTab.Data.MyCollection.Name : GroupsTab.Data.MyCollection.Name);
                dlg.RotationWizardApplied += RotationWizard_Applied;
                dlg.ShowDialog(this);
            }
            // The farm's crop list takes the crops the wizard stored, so the crop panels list them.
            RefreshFarmScreen();
            RefreshCropScreens();
        }

        private void RotationWizard_Applied(object sender, RotationWizardAppliedEventArgs e)
        {
            if (e.CropRotationYearArgs == null)
                return;
            foreach (CropRotationYearChangedEventArgs args in e.CropRotationYearArgs)
            {
                Fields field = GetData.Data.getFieldByID(Guid.Empty, args.FieldID);
                if (field != null && !field.ID.Equals(Guid.Empty))
                    ModelData.Data.AddEvent(field, new CropRotationChangedEventArgs(args));
            }
        }

        private void r2ManagementBuilder_Click(object sender, EventArgs e)
        {
            using (R2ManagementBuilder dlg = new R2ManagementBuilder())
                dlg.ShowDialog(this);
        }
    }
}

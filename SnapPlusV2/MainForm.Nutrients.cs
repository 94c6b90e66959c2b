/*
 * Builds the nutrient sources, manure analysis log, grazing, animal units and daily log tabs and
 * the Nutrients menu. On FarmOpened, RefreshNutrientScreens loads each screen for the current crop
 * year. The daily log follows the current field through FieldChanged and its own VisibleChanged
 * handler, and a planner applied in it raises FieldChanged for the other parts. Menu commands open
 * dialogs with the current farm and crop year; those that change data end by refreshing the
 * affected screens.
 */
using System;
using System.Windows.Forms;
using SnapPlus;
using SnapPlus.DejaDAL;
using SnapPlusV2.Dialogs;
using SnapPlusV2.Events;
using SnapPlusV2.Tabs;

namespace SnapPlusV2
{
    /// <summary>
    /// The nutrient sources, manure analysis log, grazing, animal units and daily log tabs, and
    /// the Nutrients menu (applications by season, blend calculator, cost comparison, shared
    /// fertilizer list, lime).
    /// </summary>
    public partial class MainForm
    {
        /// <summary>
        /// Built once in InitNutrientScreens and refreshed in place on farm open and after menu
        /// commands.
        /// </summary>
        UserControlNutrientSources userControlNutrientSources;
        UserControlManureAnalysisLog userControlManureAnalysisLog;
        UserControlGrazingTab userControlGrazingTab;
        UserControlAnimalUnitsGrid userControlAnimalUnitsGrid;
        UserControlDailyLogPlus userControlDailyLog;
        /// <summary>
        /// Kept between menu clicks so the same window is reused; a new one is made only when none
        /// exists yet or the last was disposed.
        /// </summary>
        DialogNutrientApplicationsBySeason applicationsBySeason;

        partial void InitNutrientScreens()
        {
            userControlNutrientSources = new UserControlNutrientSources();
            AddTab("Nutrient Sources", userControlNutrientSources);
            userControlManureAnalysisLog = new UserControlManureAnalysisLog();
            AddTab("Manure Analysis Log", userControlManureAnalysisLog);
            userControlGrazingTab = new UserControlGrazingTab();
            AddTab("Grazing", userControlGrazingTab);
            userControlAnimalUnitsGrid = new UserControlAnimalUnitsGrid();
            AddTab("Animal Units", userControlAnimalUnitsGrid);
            userControlDailyLog = new UserControlDailyLogPlus();
            // Messages from the daily log go straight to the status bar.
            userControlDailyLog.callbackDailyLog = SetStatusText;
            userControlDailyLog.NutrientPlannerApplied += (s, e) => OnFieldChanged();
            AddTab("Daily Log", userControlDailyLog);
            // Each time the daily log is shown its field and source lists are filled again, so
            // fields and sources added since the farm was opened can be picked.
            userControlDailyLog.VisibleChanged += (s, e) => { if (userControlDailyLog.Visible && userControlDailyLog.Init()) userControlDailyLog.SetFieldID(FieldsTab.Data.GetCurrentID()); };

            // Progress from the nutrient sources data goes to the status bar progress.
            NutrientSourcesTab.Data.ReportProgress += Tab_ReportProgress;

            ToolStripMenuItem menu = AddMenu("&Nutrients");
            AddMenuItem(menu, "Nutrient &Applications by Season...", applicationsBySeason_Click);
            AddMenuItem(menu, "Fertilizer &Blend Calculator...", fertilizerBlend_Click);
            AddMenuItem(menu, "&Compare Fertilizer Costs...", compareFertilizerCosts_Click);
            AddMenuItem(menu, "Shared &Fertilizer List...", fertilizerList_Click);
            AddMenuItem(menu, "&Lime Sources...", lime_Click);
            AddMenuItem(menu, "&Export Daily Log...", exportDailyLog_Click);
            AddMenuItem(menu, "&Mark Planned Applications Actual...", markActual_Click);
            // Every item is enabled only while a farm database is active, checked each time the
            // menu opens.
            menu.DropDownOpening += (s, e) => { foreach (ToolStripItem item in menu.DropDownItems) item.Enabled = GetData.Data.isFarmDatabaseActive(); };

            FarmOpened += (s, e) => RefreshNutrientScreens();
            FieldChanged += (s, e) => userControlDailyLog.SetFieldID(FieldsTab.Data.GetCurrentID());
        }

        /// <summary>
        /// The crop year is read once and given to every screen; each screen's Init runs before its
        /// refresh, and the daily log gets its CAFO status before its Init, with no current farm
        /// counting as not CAFO.
        /// </summary>
        private void RefreshNutrientScreens()
        {
            int cropYear = GetData.Data.getCurrentCropYear();
            Farms farm = GetData.Data.getCurrentFarm();
            userControlNutrientSources.RefreshSources(cropYear);
            userControlManureAnalysisLog.Init();
            userControlManureAnalysisLog.RefreshManureAnalysisLog(cropYear);
            userControlGrazingTab.Init();
            userControlGrazingTab.RefreshGrazingHerds(cropYear);
            userControlAnimalUnitsGrid.Init();
            userControlAnimalUnitsGrid.refreshAnimalUnits(cropYear);
            userControlDailyLog.SetCafoStatus(farm != null && farm.IsCafo);
            userControlDailyLog.Init();
            userControlDailyLog.RefreshDailyLog(cropYear);
        }

        private void applicationsBySeason_Click(object sender, EventArgs e)
        {
            // A modeless window that Close hides: one is kept and Init shows it again.
            if (applicationsBySeason == null || applicationsBySeason.IsDisposed) applicationsBySeason = new DialogNutrientApplicationsBySeason();
            applicationsBySeason.Init(GetData.Data.getCurrentFarmID(), GetData.Data.getCurrentCropYear());
        }

        /// <summary>
        /// The calculator starts with 0 as its first argument; when it closes FieldChanged is
        /// raised whatever was done, so the field screens reload.
        /// </summary>
        private void fertilizerBlend_Click(object sender, EventArgs e)
        {
            using (DialogFertilizerBlend dlg = new DialogFertilizerBlend())
            {
                dlg.Init(0, GetData.Data.getCurrentCropYear());
                dlg.ShowDialog(this);
            }
            OnFieldChanged();
        }

        private void compareFertilizerCosts_Click(object sender, EventArgs e)
        {
            using (DialogCompareFertilizerCosts dlg = new DialogCompareFertilizerCosts(GetData.Data.getCurrentCropYear(), true))
                dlg.ShowDialog(this);
        }

        private void fertilizerList_Click(object sender, EventArgs e)
        {
            // The standard fertilizers join the shared list (only those it does not have yet).
            DatabaseMaint.SnapFert.Data.getFertDataFromXML();
            using (DialogEditFertilizerList dlg = new DialogEditFertilizerList())
            {
                dlg.Init();
                dlg.ShowDialog(this);
            }
        }

        private void exportDailyLog_Click(object sender, EventArgs e)
        {
            using (DialogExportFields dlg = new DialogExportFields())
            {
                // The same export dialog as for fields; this call passes 0 and then reads
                // getDailyLogResults.
                dlg.Init(GetData.Data.getCurrentFarmID(), GetData.Data.getCurrentCropYear(), 0);
                if (dlg.ShowDialog(this) != DialogResult.OK)
                    return;
                int count = ImportExport.ExportDailyLog.Data.Export(dlg.getDailyLogResults());
                SetStatusText(count.ToString() + " daily log entries exported.");
            }
        }

        private void markActual_Click(object sender, EventArgs e)
        {
            // The dialog offers the current crop year and all subfarm and group names as choices.
            TSetActualApplicationInputs inputs = new TSetActualApplicationInputs { CropYear = GetData.Data.getCurrentCropYear(), SubfarmNames = SubFarmsTab.Data.GetSubFarmNames(), GroupNames = GroupsTab.Data.GetGroupNames() };
            using (DialogSetActualApplication dlg = new DialogSetActualApplication(inputs))
            {
                if (dlg.ShowDialog(this) != DialogResult.OK)
                    return;
                // The import is built with the window's Location; the count it returns goes to the
                // status bar.
                int count = new ImportExport.ImportDailyLog(Location).SetIsActualApplication(dlg.Results);
                SetStatusText(count.ToString() + " planned applications marked actual.");
            }
            // Every nutrient screen reloads after the marking; cancel returns before this.
            RefreshNutrientScreens();
        }

        private void lime_Click(object sender, EventArgs e)
        {
            using (DialogEditLime dlg = new DialogEditLime())
            {
                dlg.SetCropYear(GetData.Data.getCurrentCropYear());
                dlg.ShowDialog(this);
            }
            // The sources reload for the crop year the sources screen itself shows, its
            // CurrentCropYear, not the one read from GetData for the dialog.
            userControlNutrientSources.RefreshSources(userControlNutrientSources.CurrentCropYear);
        }
    }
}

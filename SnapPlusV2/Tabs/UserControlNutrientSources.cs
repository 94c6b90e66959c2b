using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using SnapPlus.DejaDAL;
using SnapPlus.Utility;
using SnapPlusV2.Dialogs;
using static SnapPlus.Logging.Syslog;

namespace SnapPlusV2.Tabs
{
    /// <summary>
    /// The nutrient sources tab: the manure (and grazing, biosolid) sources, the fertilizer
    /// sources and the lime sources of a crop year in three grids, with the dialogs that add
    /// sources, edit their names, edit lime and copy the sources to other years. Grid edits go
    /// straight into the source records; each edit is saved and the fields that use the source
    /// are marked changed. The data work lives in NutrientSourcesTab.
    /// </summary>
    public partial class UserControlNutrientSources : UserControl
    {
        private const string className = "UserControlNutrientSources ";
        private bool IsBinding { get; set; }

        /// <summary>
        /// The crop year is kept in NutrientSourcesTab.Data, not in this control, so a year set
        /// elsewhere shows up here on the next refresh.
        /// </summary>
        public int CurrentCropYear
        {
            get { return NutrientSourcesTab.Data._CurrentCropYear; }
            set { NutrientSourcesTab.Data.SetCropYear(value); }
        }
        private Guid FarmID { get { return SnapPlus.GetData.Data.getCurrentFarmID(); } }

        private List<NutrientSources> ManureSources = new List<NutrientSources>();
        private List<FertilizerSources> FertSources = new List<FertilizerSources>();
        private List<LimeSources> LimeSourcesList = new List<LimeSources>();

        public UserControlNutrientSources()
        {
            InitializeComponent();
            dataGridViewManure.AutoGenerateColumns = false;
            dataGridViewFertilizer.AutoGenerateColumns = false;
            dataGridViewLime.AutoGenerateColumns = false;
            // Reloading each time the tab is shown picks up sources added or changed on other
            // tabs.
            VisibleChanged += (s, e) => { if (Visible) RefreshSources(CurrentCropYear); };
        }

        /// <summary>
        /// Shows the sources of the crop year. Nothing is shown while no farm database is open.
        /// </summary>
        public void RefreshSources(int cropYear)
        {
            // While this is set, the year box's change handler and the grid edit handlers do
            // nothing. Setting the year box below would otherwise call RefreshSources again from
            // inside itself. The flag is cleared after the catch, so a failed refresh still clears
            // it.
            IsBinding = true;
            try
            {
                CurrentCropYear = cropYear;
                bool active = SnapPlus.GetData.Data.isFarmDatabaseActive();
                panelButtons.Enabled = active;
                // NumericUpDown throws when Value is set outside Minimum..Maximum. A year outside
                // that range leaves the box as it is, but the grids still show that year.
                if (numericUpDownYear.Value != CurrentCropYear && CurrentCropYear >= numericUpDownYear.Minimum && CurrentCropYear <= numericUpDownYear.Maximum)
                    numericUpDownYear.Value = CurrentCropYear;
                // With no active farm database, each list is empty, so all three grids clear. The
                // lists are sorted by name, and the grid row index is used as the list index
                // elsewhere.
                ManureSources = active ? SnapPlus.GetData.Data.getNutrientSources(FarmID, CurrentCropYear).OrderBy(Item => Item.nutrientName).ToList() : new List<NutrientSources>();
                FertSources = active ? SnapPlus.GetData.Data.getFertilizerSources(FarmID, CurrentCropYear).OrderBy(Item => Item.fertilizerName).ToList() : new List<FertilizerSources>();
                LimeSourcesList = active ? SnapPlus.GetData.Data.getLimeSources(FarmID, CurrentCropYear).OrderBy(Item => Item.limeName).ToList() : new List<LimeSources>();
                // Clearing DataSource first makes each grid drop its old binding before the new
                // list is bound.
                dataGridViewManure.DataSource = null;
                dataGridViewManure.DataSource = ManureSources;
                dataGridViewFertilizer.DataSource = null;
                dataGridViewFertilizer.DataSource = FertSources;
                dataGridViewLime.DataSource = null;
                dataGridViewLime.DataSource = LimeSourcesList;
            }
            catch (Exception ex)
            {
                Log.WriteEntry(ex.Message, className + "RefreshSources()", Log.Error);
            }
            IsBinding = false;
        }

        /// <summary>
        /// Marks every field with an application of this manure source as changed.
        /// </summary>
        public void OnSourceChanged(NutrientSources theSource)
        {
            if (theSource == null) return;
            foreach (NutrientApps app in SnapPlus.GetData.Data.getNutrientAppsBySourceID(theSource.farmID, theSource.ID))
                FieldsTab.Data.AddToChangedFields(SnapPlus.GetData.Data.getFieldByID(app.farmID, app.fieldID));
        }

        /// <summary>
        /// Marks every field with an application of this fertilizer in its crop year as changed.
        /// </summary>
        public void OnSourceChanged(FertilizerSources theSource)
        {
            if (theSource == null) return;
            // Fertilizer applications are found by fertilizer name and then narrowed to this
            // source's crop year. Manure applications are found by source ID.
            foreach (FertilizerApps app in SnapPlus.GetData.Data.getFertilizerApps(theSource.farmID, theSource.fertilizerName).FindAll(Item => Item.CropYear.Equals(theSource.CropYear)))
                FieldsTab.Data.AddToChangedFields(SnapPlus.GetData.Data.getFieldByID(app.farmID, app.fieldID));
        }

        private void numericUpDownYear_ValueChanged(object sender, EventArgs e)
        {
            if (IsBinding) return;
            RefreshSources((int)numericUpDownYear.Value);
        }

        /// <summary>
        /// A manure source from a name: an existing farm name (its type kept) or a new name with a
        /// type; the analysis starts from the type's book values.
        /// </summary>
        private void buttonAddManure_Click(object sender, EventArgs e)
        {
            List<NutrientNames> names = SnapPlus.GetData.Data.getNutrientNames(FarmID);
            List<string> nameList = new List<string>();
            List<string> nameTypeList = new List<string>();
            // Names that already have a source in this year are left out of the dialog's list.
            foreach (NutrientNames nn in names.FindAll(n => !ManureSources.Exists(s => s.nutrientID.Equals(n.ID))))
            {
                nameList.Add(nn.Name);
                nameTypeList.Add(nn.NutrientType);
            }
            List<string> typeList = SnapPlus.GetLookup.Data.fillManureGroupsList(CurrentCropYear);
            using (DialogManureSourceNames dlg = new DialogManureSourceNames())
            {
                dlg.cropYear = CurrentCropYear;
                if (!dlg.Init(nameList, nameTypeList, typeList, "", "")) return;
                if (dlg.ShowDialog(this) != DialogResult.OK || string.IsNullOrWhiteSpace(dlg.SourceNameOut)) return;
                // Name matching ignores case, so a typed name that differs only in case reuses the
                // existing name and its type.
                NutrientNames theName = names.Find(n => n.Name.Equals(dlg.SourceNameOut, StringComparison.OrdinalIgnoreCase));
                if (theName != null && ManureSources.Exists(s => s.nutrientID.Equals(theName.ID)))
                {
                    MessageBox.Show(this, "Nutrient name already exists, enter another");
                    return;
                }
                // defaultType means no type was picked. A new name cannot be stored without one,
                // but an existing name brings its own type.
                if (theName == null && dlg.SourceType.Equals(DialogManureSourceNames.defaultType))
                {
                    MessageBox.Show(this, "The source type is missing, select a source type");
                    return;
                }
                if (theName == null)
                {
                    theName = new NutrientNames() { ID = Guid.NewGuid(), farmID = FarmID, Name = dlg.SourceNameOut, NutrientType = dlg.SourceType };
                    SnapPlus.UpdateData.Data.AddToList(theName, true);
                }
                NutrientSources src = SnapPlus.GetData.Data.copyToNutrientSource(theName, CurrentCropYear);
                // The source always gets a new ID, whatever the copy carried.
                src.ID = Guid.NewGuid();
                SnapPlus.UpdateData.Data.AddToList(src, true);
            }
            // A cancelled or refused dialog returns from inside the using block, so nothing is
            // saved or refreshed.
            SnapPlus.DataAccess.Data.Save(false);
            RefreshSources(CurrentCropYear);
        }

        /// <summary>
        /// A new manure (or grazing) source with its own analysis, and a biosolid analysis when
        /// the dialog made one.
        /// </summary>
        private void buttonNewManure_Click(object sender, EventArgs e)
        {
            // This handler serves both the new-manure and the new-grazing button.
            int code = (sender == buttonNewGrazing) ? 2 : 0;
            using (DialogAddNutrientSource dlg = new DialogAddNutrientSource(FarmID, CurrentCropYear, code, false, true))
            {
                if (dlg.ShowDialog(this) != DialogResult.OK) return;
                TAddNutrientSourceOutput output = dlg.getResults();
                string theName = output.SourceName.Trim();
                // The crop year decides which of the dialog's two manure records supplies the
                // group and the analysis.
                bool is2013 = SnapPlus.GetLookup.Data.isA2809_2013(CurrentCropYear);
                string group = is2013 ? output.ManureRecord.ManureGroup : output.ManureRecord2009.ManureGroup;
                NutrientNames nn = new NutrientNames() { ID = Guid.NewGuid(), farmID = FarmID, Name = theName, NutrientType = group };
                SnapPlus.UpdateData.Data.AddToList(nn, true);
                // The dialog's source ID is kept only if it is set and the trimmed name still
                // equals the dialog's name. Otherwise a new ID is made, and the biosolid analysis
                // below then no longer matches it by sourceID and is not added.
                NutrientSources src = new NutrientSources()
                {
                    ID = (output.NutSource.ID.Equals(Guid.Empty) || !output.NutSource.nutrientName.Equals(theName)) ? Guid.NewGuid() : output.NutSource.ID,
                    farmID = FarmID,
                    CropYear = CurrentCropYear,
                    nutrientID = nn.ID,
                    nutrientName = theName,
                    nutrientType = group,
                    AnalysisDate = output.AnalysisDate,
                    TotalAmount = output.TotalAmount,
                };
                if (is2013)
                {
                    MiscData_ManureNutrient2013Copy(output, src);
                }
                else
                {
                    src.IsSolid = output.ManureRecord2009.IsSolid;
                    src.DM = output.ManureRecord2009.pctDryMatter;
                    src.N = output.ManureRecord2009.N_UnincorpAvail1;
                    src.NIncorp = output.ManureRecord2009.N_IncorpAvail1;
                    // Incorporated and injected N both take N_IncorpAvail1 here. The 2013 copy
                    // takes separate values for the two.
                    src.NInject = output.ManureRecord2009.N_IncorpAvail1;
                    src.P2O5 = output.ManureRecord2009.P2O5_UnincorpAvail1;
                    src.K2O = output.ManureRecord2009.K2O_UnincorpAvail1;
                    src.S = output.ManureRecord2009.S_UnincorpAvail1;
                    src.Units = output.ManureRecord2009.Units;
                }
                // The biosolid analysis goes in first: a biosolid source added without one gets a
                // default (empty) analysis.
                if (!output.BioSource.ID.Equals(Guid.Empty) && output.BioSource.sourceID.Equals(src.ID))
                    SnapPlus.UpdateData.Data.AddToList(output.BioSource, true);
                SnapPlus.UpdateData.Data.AddToList(src, true);
            }
            SnapPlus.DataAccess.Data.Save(false);
            RefreshSources(CurrentCropYear);
        }

        private static void MiscData_ManureNutrient2013Copy(TAddNutrientSourceOutput output, NutrientSources src)
        {
            src.IsSolid = output.ManureRecord.IsSolid;
            src.DM = output.ManureRecord.pctDryMatter;
            src.N = output.ManureRecord.N_UnincorpAvail1;
            src.NIncorp = output.ManureRecord.N_IncorpAvailLT72;
            src.NInject = output.ManureRecord.N_IncorpAvailInject;
            src.P2O5 = output.ManureRecord.P2O5_UnincorpAvail1;
            src.K2O = output.ManureRecord.K2O_UnincorpAvail1;
            src.S = output.ManureRecord.S_UnincorpAvail1;
            src.Units = output.ManureRecord.Units;
        }

        /// <summary>
        /// A new fertilizer source (and farm fertilizer name) from the standard formulations.
        /// </summary>
        private void buttonAddFertilizer_Click(object sender, EventArgs e)
        {
            List<string> solids = SnapPlus.GetLookup.Data.fillSnapFertilizerList(true);
            List<string> liquids = SnapPlus.GetLookup.Data.fillSnapFertilizerList(false);
            using (DialogAddFertilizerSource dlg = new DialogAddFertilizerSource(CurrentCropYear, solids, liquids))
            {
                if (dlg.ShowDialog(this) != DialogResult.OK) return;
                SnapPlus.SharedDAL.FertilizerSources rec = dlg.getResults().FertilizerRecord;
                string theName = rec.Name.Trim();
                // A name that is blank after trimming adds nothing, and nothing is saved.
                if (theName.Length == 0) return;
                // An existing farm name is reused regardless of case, and the source takes that
                // name's stored spelling. The Nitrification and SlowRelease flags come from the
                // record only when the name is new.
                FertilizerNames fn = SnapPlus.GetData.Data.getFertilizerNames(FarmID).Find(n => n.Name.Equals(theName, StringComparison.OrdinalIgnoreCase));
                if (fn == null)
                {
                    fn = new FertilizerNames() { ID = Guid.NewGuid(), farmID = FarmID, Name = theName, Nitrification = rec.Nitrification, SlowRelease = rec.SlowRelease };
                    SnapPlus.UpdateData.Data.AddToList(fn, true);
                }
                FertilizerSources src = new FertilizerSources()
                {
                    ID = Guid.NewGuid(),
                    farmID = FarmID,
                    fertilizerID = fn.ID,
                    fertilizerName = fn.Name,
                    CropYear = CurrentCropYear,
                    IsSolid = rec.IsSolid,
                    Nitrification = rec.Nitrification,
                    SlowRelease = rec.SlowRelease,
                    LiquidDensity = rec.LiquidDensity,
                    N = rec.N,
                    P2O5 = rec.P2O5,
                    K2O = rec.K2O,
                    S = rec.S,
                    Mg = rec.Mg,
                    Ca = rec.Ca,
                    B = rec.B,
                    Mn = rec.Mn,
                    Zn = rec.Zn,
                };
                SnapPlus.UpdateData.Data.AddToList(src, true);
            }
            SnapPlus.DataAccess.Data.Save(false);
            RefreshSources(CurrentCropYear);
        }

        private void buttonManureNames_Click(object sender, EventArgs e)
        {
            using (DialogEditManureList dlg = new DialogEditManureList(FarmID, CurrentCropYear))
            {
                dlg.ShowDialog(this);
                // The fields the dialog reports are marked changed however the dialog was closed.
                dlg.changedFields.ForEach(f => FieldsTab.Data.AddToChangedFields(f));
            }
            RefreshSources(CurrentCropYear);
        }

        private void buttonFertilizerNames_Click(object sender, EventArgs e)
        {
            using (DialogEditFertilizerNames dlg = new DialogEditFertilizerNames(FarmID, CurrentCropYear))
            {
                dlg.ShowDialog(this);
                dlg.changedFields.ForEach(f => FieldsTab.Data.AddToChangedFields(f));
            }
            RefreshSources(CurrentCropYear);
        }

        private void buttonLime_Click(object sender, EventArgs e)
        {
            using (DialogEditLime dlg = new DialogEditLime())
            {
                dlg.SetCropYear(CurrentCropYear);
                dlg.ShowDialog(this);
            }
            RefreshSources(CurrentCropYear);
        }

        private void buttonCopy_Click(object sender, EventArgs e)
        {
            NutrientSourcesTab.Data.CopySources(this);
            RefreshSources(CurrentCropYear);
        }

        /// <summary>
        /// Deletes the selected source of the shown tab in this crop year only.
        /// </summary>
        private void buttonDelete_Click(object sender, EventArgs e)
        {
            List<NutrientSources> manures = new List<NutrientSources>();
            List<FertilizerSources> ferts = new List<FertilizerSources>();
            string theName = "";
            if (tabControlSources.SelectedTab == tabPageManure && dataGridViewManure.CurrentRow != null)
            {
                // The grid is bound straight to this list, so the current row index is also the
                // list index.
                manures.Add(ManureSources[dataGridViewManure.CurrentRow.Index]);
                theName = manures[0].nutrientName;
            }
            else if (tabControlSources.SelectedTab == tabPageFertilizer && dataGridViewFertilizer.CurrentRow != null)
            {
                ferts.Add(FertSources[dataGridViewFertilizer.CurrentRow.Index]);
                theName = ferts[0].fertilizerName;
            }
            else
                return;
            if (MessageBox.Show(this, "Delete '" + theName + "' and its applications in " + CurrentCropYear.ToString() + "?", "Delete nutrient source", MessageBoxButtons.YesNo) != DialogResult.Yes)
                return;
            // Passing the shown year as all three years limits the delete to this crop year. No
            // grazing herds are deleted.
            NutrientSourcesTab.Data.DeleteNutrientSources(FarmID, manures, ferts, new List<GrazingHerds>(), CurrentCropYear, CurrentCropYear, CurrentCropYear);
            RefreshSources(CurrentCropYear);
        }

        /// <summary>
        /// An edited analysis value is checked against the tab's ranges; a value outside them is
        /// refused with the message.
        /// </summary>
        private void dataGridViewManure_CellValidating(object sender, DataGridViewCellValidatingEventArgs e)
        {
            DataGridView grid = sender as DataGridView;
            // This validator also serves the other grids; the grid is told apart by sender.
            // Read-only columns and columns that are not double are not checked.
            if (IsBinding || e.RowIndex < 0 || grid.Columns[e.ColumnIndex].ReadOnly) return;
            if (grid.Columns[e.ColumnIndex].ValueType != typeof(double)) return;
            double val;
            string err = "";
            if (!double.TryParse(e.FormattedValue.ToString(), out val))
                err = "Enter a number.";
            else if (grid == dataGridViewManure)
                NutrientSourcesTab.Data.checkCellValueError(grid.Columns[e.ColumnIndex].HeaderText, val, out err);
            else if (val < 0)
                err = "Enter a value of 0 or more.";
            // A valid value clears the row's error text.
            grid.Rows[e.RowIndex].ErrorText = err;
            // Cancelling keeps the cell in edit mode until a valid value is entered or the edit is
            // abandoned.
            if (!string.IsNullOrEmpty(err))
                e.Cancel = true;
        }

        private void dataGridView_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            if (IsBinding || e.RowIndex < 0) return;
            DataGridView grid = sender as DataGridView;
            grid.Rows[e.RowIndex].ErrorText = "";
            // Edits in the lime grid are saved, but no fields are marked changed for them.
            if (grid == dataGridViewManure)
                OnSourceChanged(ManureSources[e.RowIndex]);
            else if (grid == dataGridViewFertilizer)
                OnSourceChanged(FertSources[e.RowIndex]);
            // Every finished cell edit is saved at once.
            SnapPlus.DataAccess.Data.Save(false);
        }

        private void dataGridView_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {
            // The grid neither throws nor shows its default error dialog for a value it cannot
            // convert or commit.
            e.ThrowException = false;
        }
    }
}

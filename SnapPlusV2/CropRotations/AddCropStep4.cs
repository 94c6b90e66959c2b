/*
 * Builds rows from a rotation's applications, shows them in a grid and hands the edited rows back
 * to the caller. getRotationApplications turns each rotation year's applications into rows and
 * skips those whose fertilizer or nutrient source lookup returns an empty ID. Init fills the
 * source and season drop-downs, then binds the grid to the given rows. Cell edits of source or
 * season rewrite the row's source details or season code. getResults returns whatever rows remain,
 * so Init must run first for it to return anything but an empty list.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using SnapPlus.DejaDAL;
using Lists = SnapPlus.Utility.Lists;

namespace SnapPlusV2.CropRotations
{
    /// <summary>
    /// Rotation wizard, add crop data, step 4: the applications of the chosen rotation, one row
    /// per application and rotation year. Sources can be changed to the farm's sources of the
    /// years being added (TInputsAddStep4), rates, seasons and notes edited and rows removed;
    /// getResults hands the rows to the wizard, which writes them to the fields.
    /// </summary>
    public class AddCropStep4 : UserControl
    {
        private const string className = "AddCropStep4 ";
        private Guid FarmID = Guid.Empty;
        /// <summary>
        /// Replaced in Init; AllSources reads it, so source lookups after an edit use the lists
        /// Init was given.
        /// </summary>
        private TInputsAddStep4 MyInputs = new TInputsAddStep4();
        /// <summary>
        /// Init wraps the caller's list in a new BindingList, so a row removed here also leaves
        /// that list.
        /// </summary>
        private BindingList<TInputsOutPutsAddStep4> GridDataSource = new BindingList<TInputsOutPutsAddStep4>();

        private Label labelTitle = new Label();
        private DataGridView dataGridView = new DataGridView();
        private Button buttonDelete = new Button();
        private DataGridViewTextBoxColumn ColumnRotYear = new DataGridViewTextBoxColumn();
        private DataGridViewTextBoxColumn ColumnCrop = new DataGridViewTextBoxColumn();
        private DataGridViewTextBoxColumn ColumnClass = new DataGridViewTextBoxColumn();
        private DataGridViewComboBoxColumn ColumnSource = new DataGridViewComboBoxColumn();
        private DataGridViewComboBoxColumn ColumnSeason = new DataGridViewComboBoxColumn();
        private DataGridViewTextBoxColumn ColumnRate = new DataGridViewTextBoxColumn();
        private DataGridViewTextBoxColumn ColumnSpread = new DataGridViewTextBoxColumn();
        private DataGridViewTextBoxColumn ColumnNotes = new DataGridViewTextBoxColumn();

        public AddCropStep4()
        {
            InitializeComponent();
        }

        public bool Init(Guid farmID, TInputsAddStep4 inputs, List<RotationData> rotationDataList, List<TInputsOutPutsAddStep4> applications)
        {
            FarmID = farmID;
            MyInputs = inputs;
            // With MinYear 2024, MaxYear 2026 and three rotation years this reads "Applications of
            // the rotation for 2024 to 2026 (3 rotation years)".
            labelTitle.Text = "Applications of the rotation for " + inputs.MinYear + " to " + inputs.MaxYear + " (" + rotationDataList.Count + " rotation years)";

            ColumnSource.Items.Clear();
            foreach (TApplicationSources source in AllSources())
                if (!ColumnSource.Items.Contains(source.SourceName))
                    ColumnSource.Items.Add(source.SourceName);
            // Sources of the rotation that the farm lacks in these years stay selectable.
            foreach (TInputsOutPutsAddStep4 app in applications)
                if (!ColumnSource.Items.Contains(app.SourceName))
                    ColumnSource.Items.Add(app.SourceName);
            ColumnSeason.Items.Clear();
            foreach (string season in Lists.Data.SeasonStr.Values)
                ColumnSeason.Items.Add(season);
            // Seasons the rows carry are added for the same reason, so each bound cell value has a
            // matching drop-down item.
            foreach (TInputsOutPutsAddStep4 app in applications)
                if (!ColumnSeason.Items.Contains(app.Season))
                    ColumnSeason.Items.Add(app.Season);

            // Binding comes after both drop-downs are filled, so the cells load against complete
            // item lists.
            GridDataSource = new BindingList<TInputsOutPutsAddStep4>(applications);
            dataGridView.DataSource = GridDataSource;
            return true;
        }

        private IEnumerable<TApplicationSources> AllSources()
        {
            // Nutrient sources come first, then fertilizers, then grazing; a name found in more
            // than one list resolves to the earliest one.
            return MyInputs.NutrientList.Concat(MyInputs.FertilizerList).Concat(MyInputs.GrazingList);
        }

        public List<TInputsOutPutsAddStep4> getResults()
        {
            return GridDataSource.ToList();
        }

        /// <summary>
        /// The applications of each year of a rotation; applications whose source no longer exists
        /// are left out.
        /// </summary>
        public List<TInputsOutPutsAddStep4> getRotationApplications(List<RotationData> rotationDataList)
        {
            List<TInputsOutPutsAddStep4> apps = new List<TInputsOutPutsAddStep4>();
            // Applications are read for the current farm, not for the FarmID that Init stores.
            Guid farmID = SnapPlus.GetData.Data.getCurrentFarmID();
            foreach (RotationData rd in rotationDataList)
            {
                foreach (RotationApps ra in SnapPlus.GetData.Data.getRotationAppsList(farmID, rd.ID))
                {
                    bool NotGrazing = false;
                    // Classes containing "Fert" are checked against fertilizer sources and all
                    // others against nutrient sources.
                    if (ra.SourceClass.Contains("Fert"))
                    {
                        if (SnapPlus.GetData.Data.getFertilizerSource(ra.farmID, ra.sourceID).ID.Equals(Guid.Empty)) continue;
                    }
                    else
                    {
                        NutrientSources ns = SnapPlus.GetData.Data.getNutrientSource(ra.farmID, ra.sourceID);
                        if (ns.ID.Equals(Guid.Empty)) continue;
                        // Stays false for fertilizers; for nutrient sources it is true only when
                        // the source's type is a key of ManureGrazingGroups.
                        NotGrazing = Lists.Data.ManureGrazingGroups.ContainsKey(ns.nutrientType);
                    }
                    TInputsOutPutsAddStep4 item = new TInputsOutPutsAddStep4();
                    item.CropAbbrev = SnapPlus.GetLookup.Data.getCropAbbrev(rd.Crop);
                    item.CropName = rd.Crop;
                    item.Rate = ra.Rate;
                    item.RotationID = ra.rotationID;
                    item.RotYearID = ra.rotYearID;
                    item.RotYear = rd.RotYear;
                    item.AppNotes = ra.Notes;
                    item.AppTime = ra.appTime;
                    item.SourceID = ra.sourceID;
                    item.SourceName = ra.sourceName;
                    item.SourceClass = ra.SourceClass;
                    // The spread and season lookups take their code or name by ref and may rewrite
                    // it, so the possibly changed value is stored beside the text they return.
                    int spread = ra.SpreadMethod;
                    item.SpreadMethod = Lists.Data.GetSpreadMethod(NotGrazing, ref spread);
                    item.SpreadCode = spread;
                    string season = ra.Season;
                    item.SeasonCode = Lists.Data.GetSeasonCode(NotGrazing, ref season);
                    item.Season = season;
                    item.AcresCode = ra.AcresCode;
                    apps.Add(item);
                }
            }
            return apps;
        }

        /// <summary>
        /// A new source brings its ID, class and type; a new season its code.
        /// </summary>
        private void dataGridView_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            // A row index of -1 means a header cell, so it is skipped along with any index past
            // the list.
            if (e.RowIndex < 0 || e.RowIndex >= GridDataSource.Count)
                return;
            TInputsOutPutsAddStep4 app = GridDataSource[e.RowIndex];
            if (e.ColumnIndex == ColumnSource.Index)
            {
                // The match is exact and case-sensitive; a name added to the drop-down only from
                // the rows finds nothing here, and the row keeps its old ID, class and type.
                TApplicationSources source = AllSources().FirstOrDefault(s => s.SourceName.Equals(app.SourceName));
                if (source != null)
                {
                    app.SourceID = source.SourceID;
                    app.SourceClass = source.SourceClass;
                    app.SourceType = source.SourceType;
                }
            }
            else if (e.ColumnIndex == ColumnSeason.Index)
            {
                // Here a class starting with "G" counts as grazing.
                bool grazing = app.SourceClass.StartsWith("G");
                string season = app.Season;
                app.SeasonCode = Lists.Data.GetSeasonCode(grazing, ref season);
            }
            // Repaints the row so the changed source class and other bound values show at once.
            dataGridView.InvalidateRow(e.RowIndex);
        }

        private void buttonDelete_Click(object sender, EventArgs e)
        {
            // CurrentRow is null when the grid has no rows.
            if (dataGridView.CurrentRow != null && dataGridView.CurrentRow.Index < GridDataSource.Count)
                GridDataSource.RemoveAt(dataGridView.CurrentRow.Index);
        }

        /// <summary>
        /// The grid commits a combo cell as soon as it turns dirty, so CellValueChanged runs on
        /// selection rather than on leaving the cell; binding errors are not thrown.
        /// </summary>
        private void InitializeComponent()
        {
            SuspendLayout();
            labelTitle.Dock = DockStyle.Top;
            labelTitle.Height = 24;
            ColumnRotYear.DataPropertyName = "RotYear";
            ColumnRotYear.HeaderText = "Year";
            ColumnRotYear.ReadOnly = true;
            ColumnCrop.DataPropertyName = "CropAbbrev";
            ColumnCrop.HeaderText = "Crop";
            ColumnCrop.ReadOnly = true;
            ColumnClass.DataPropertyName = "SourceClass";
            ColumnClass.HeaderText = "Class";
            ColumnClass.ReadOnly = true;
            ColumnSource.DataPropertyName = "SourceName";
            ColumnSource.HeaderText = "Source";
            ColumnSeason.DataPropertyName = "Season";
            ColumnSeason.HeaderText = "Season";
            ColumnRate.DataPropertyName = "Rate";
            ColumnRate.HeaderText = "Rate";
            ColumnSpread.DataPropertyName = "SpreadMethod";
            ColumnSpread.HeaderText = "Spread method";
            ColumnSpread.ReadOnly = true;
            ColumnNotes.DataPropertyName = "AppNotes";
            ColumnNotes.HeaderText = "Notes";
            dataGridView.AutoGenerateColumns = false;
            dataGridView.AllowUserToAddRows = false;
            dataGridView.Columns.AddRange(new DataGridViewColumn[] { ColumnRotYear, ColumnCrop, ColumnClass, ColumnSource, ColumnSeason, ColumnRate, ColumnSpread, ColumnNotes });
            dataGridView.Dock = DockStyle.Fill;
            dataGridView.CellValueChanged += dataGridView_CellValueChanged;
            dataGridView.CurrentCellDirtyStateChanged += (s, e) => { if (dataGridView.CurrentCell is DataGridViewComboBoxCell) dataGridView.CommitEdit(DataGridViewDataErrorContexts.Commit); };
            dataGridView.DataError += (s, e) => e.ThrowException = false;
            buttonDelete.Text = "Remove application";
            buttonDelete.Dock = DockStyle.Bottom;
            buttonDelete.Click += buttonDelete_Click;
            Controls.Add(dataGridView);
            Controls.Add(buttonDelete);
            Controls.Add(labelTitle);
            Name = "AddCropStep4";
            Size = new Size(700, 530);
            ResumeLayout(false);
        }
    }
}

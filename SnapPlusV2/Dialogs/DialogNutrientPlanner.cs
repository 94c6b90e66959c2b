/*
 * Shows one field's manure and fertilizer applications for one crop year under its N, P2O5 and K2O
 * recommendations, and lets the user change applied rates or delete applications. Both grids are
 * bound to lists loaded once in the constructor, and a delete only moves a row from its list into
 * appliedArgs. The database is written only on OK: deletions go through, the rates are recomputed
 * and everything is saved. NutrientPlannerApplied then reports the change with all models marked
 * invalid, while Cancel closes without that step.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using SnapPlus;
using SnapPlus.DejaDAL;
using SnapPlusV2.Components;
using SnapPlusV2.Events;

namespace SnapPlusV2.Dialogs
{
    /// <summary>
    /// Nutrient planner of one crop year: the year's N, P2O5 and K2O recommendations beside the
    /// field's manure and fertilizer applications of that year. Rates can be edited and
    /// applications deleted; OK saves and reports the change, so the crop year panel marks the
    /// models to run again.
    /// </summary>
    public class DialogNutrientPlanner : Form
    {
        private const string className = "DialogNutrientPlanner ";
        // Invalid-model bits of NutrientPlannerAppliedEventArgs.invalidMask: R2, PI, NM, compliance.
        private const int INVALID_ALL = 1 | 2 | 4 | 16;

        public CropYearControlEnterCallbackType callbackCropYearChanged = null;
        public event EventHandler<NutrientPlannerAppliedEventArgs> NutrientPlannerApplied;
        public event EventHandler<ReportProgressEventArgs> ReportProgress;

        private readonly NutrientPlannerInputs inputs;
        private readonly BindingList<NutrientApps> manureApps;
        private readonly BindingList<FertilizerApps> fertilizerApps;
        /// <summary>
        /// Collects the deletions as they happen and is passed as the event's arguments on OK.
        /// </summary>
        private readonly NutrientPlannerAppliedEventArgs appliedArgs = new NutrientPlannerAppliedEventArgs();
        /// <summary>
        /// Set by any edit or delete; OK writes nothing while it is false.
        /// </summary>
        private bool changed = false;

        private Label labelHeader;
        private Label labelRecs;
        private DataGridView dataGridViewManure;
        private DataGridView dataGridViewFertilizer;
        private Button buttonDeleteManure;
        private Button buttonDeleteFertilizer;
        private Button buttonOK;
        private Button buttonCancel;

        public DialogNutrientPlanner(NutrientPlannerInputs theInputs)
        {
            inputs = theInputs;
            InitializeComponent();

            Guid fieldID = inputs.Field.ID;
            manureApps = new BindingList<NutrientApps>(GetData.Data.getNutrientApps(Guid.Empty, fieldID, inputs.CropYear, inputs.CropYear));
            fertilizerApps = new BindingList<FertilizerApps>(GetData.Data.getFertilizerApps(Guid.Empty, fieldID, inputs.CropYear, inputs.CropYear));

            // A null cropping shows a blank crop name.
            labelHeader.Text = "Field: " + inputs.Field.Name + "    Crop year: " + inputs.CropYear + "    Crop: " + (inputs.Cropping == null ? "" : inputs.Cropping.CropName);
            // A recommendation the models have not made (-9999) shows as NA, as on the crop year panel.
            Func<double, string> rec = r => r >= 0 ? r.ToString("n0") : (double.IsNegativeInfinity(r) || r < -9999 ? "ERR" : "NA");
            // Without NM results the label stays blank; otherwise 120.4 shows as 120 and -10000 as
            // ERR.
            if (inputs.ResultsNM != null)
                labelRecs.Text = "Recommendations (lb/ac)   N: " + rec(inputs.ResultsNM.RecN) + "   P2O5: " + rec(inputs.ResultsNM.RecP2O5) + "   K2O: " + rec(inputs.ResultsNM.RecK2O);

            SetColumns(dataGridViewManure, manureApps, new[] { "sourceName", "Season", "AppliedRate", "RateUnits", "PercentOfField", "IsActual" });
            SetColumns(dataGridViewFertilizer, fertilizerApps, new[] { "sourceName", "Season", "AppliedRate", "RateUnits", "PercentOfField", "IsActual" });
            appliedArgs.CropYear = inputs.Cropping;
        }

        public Guid getCurrentField()
        {
            return inputs.Field.ID;
        }

        /// <summary>
        /// Shows only the named properties of the bound rows and leaves AppliedRate as the one
        /// editable column.
        /// </summary>
        private void SetColumns(DataGridView grid, object source, string[] shown)
        {
            grid.AutoGenerateColumns = true;
            // The columns are made when the grid binds, which may come after this call.
            grid.DataBindingComplete += (s, e) =>
            {
                foreach (DataGridViewColumn col in grid.Columns)
                {
                    // Columns whose property is not in the shown list are hidden, not removed.
                    col.Visible = shown.Contains(col.DataPropertyName);
                    col.ReadOnly = !col.DataPropertyName.Equals("AppliedRate");
                }
            };
            grid.DataSource = source;
            // Since only AppliedRate is editable, this flags rate edits.
            grid.CellValueChanged += (s, e) => changed = true;
        }

        private void buttonDeleteManure_Click(object sender, EventArgs e)
        {
            if (dataGridViewManure.CurrentRow == null || dataGridViewManure.CurrentRow.Index >= manureApps.Count)
                return;
            NutrientApps app = manureApps[dataGridViewManure.CurrentRow.Index];
            // Only recorded here; the row is deleted from the database on OK, so Cancel keeps it.
            appliedArgs.ManureAppsDeleted.Add(app);
            manureApps.Remove(app);
            changed = true;
        }

        private void buttonDeleteFertilizer_Click(object sender, EventArgs e)
        {
            if (dataGridViewFertilizer.CurrentRow == null || dataGridViewFertilizer.CurrentRow.Index >= fertilizerApps.Count)
                return;
            FertilizerApps app = fertilizerApps[dataGridViewFertilizer.CurrentRow.Index];
            appliedArgs.FertilizerAppsDeleted.Add(app);
            fertilizerApps.Remove(app);
            changed = true;
        }

        private void buttonOK_Click(object sender, EventArgs e)
        {
            // Validates the focused control first, so an edit still open in a grid can be
            // committed before changed is read.
            Validate();
            if (changed)
            {
                try
                {
                    foreach (NutrientApps app in appliedArgs.ManureAppsDeleted)
                        UpdateData.Data.DeleteFromDatabase(app, false);
                    foreach (FertilizerApps app in appliedArgs.FertilizerAppsDeleted)
                        UpdateData.Data.DeleteFromDatabase(app, false);
                    // The field rate and total applied follow the edited applied rate.
                    for (int i = 0; i < manureApps.Count; i++) { NutrientApps app = manureApps[i]; GetData.Data.getRate(ref app); }
                    for (int i = 0; i < fertilizerApps.Count; i++) { FertilizerApps app = fertilizerApps[i]; GetData.Data.getRate(ref app); }
                    DataAccess.Data.Save(false);
                    // All four model bits are set: 1 | 2 | 4 | 16 = 23.
                    appliedArgs.invalidMask = INVALID_ALL;
                    // Raised only after a successful save, and only when there are subscribers.
                    NutrientPlannerApplied?.Invoke(this, appliedArgs);
                }
                catch (Exception ex)
                {
                    // A failure is logged and the dialog still closes with OK, without raising the
                    // event.
                    SnapPlus.Logging.Syslog.Log.WriteEntry(ex.Message, className + "buttonOK_Click()", SnapPlus.Logging.Syslog.Log.Error);
                }
            }
            // The OK button has DialogResult None, so this handler finishes its saves before the
            // form closes.
            DialogResult = DialogResult.OK;
            Close();
        }

        /// <summary>
        /// Docked controls are laid out in reverse order of adding, so the grids, added first, fill
        /// the space left by the header, the recommendations and the button bar. Each group box
        /// likewise adds its grid before its delete button.
        /// </summary>
        private void InitializeComponent()
        {
            labelHeader = new Label { Dock = DockStyle.Top, Height = 24, Font = new Font("Arial", 10F, FontStyle.Bold) };
            labelRecs = new Label { Dock = DockStyle.Top, Height = 22 };
            dataGridViewManure = new DataGridView { Dock = DockStyle.Fill, AllowUserToAddRows = false, AllowUserToDeleteRows = false, SelectionMode = DataGridViewSelectionMode.FullRowSelect };
            dataGridViewFertilizer = new DataGridView { Dock = DockStyle.Fill, AllowUserToAddRows = false, AllowUserToDeleteRows = false, SelectionMode = DataGridViewSelectionMode.FullRowSelect };
            buttonDeleteManure = new Button { Text = "Delete manure app", AutoSize = true, Dock = DockStyle.Bottom };
            buttonDeleteFertilizer = new Button { Text = "Delete fertilizer app", AutoSize = true, Dock = DockStyle.Bottom };
            buttonOK = new Button { Text = "OK", DialogResult = DialogResult.None, Width = 80 };
            buttonCancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel, Width = 80 };
            buttonDeleteManure.Click += buttonDeleteManure_Click;
            buttonDeleteFertilizer.Click += buttonDeleteFertilizer_Click;
            buttonOK.Click += buttonOK_Click;

            GroupBox groupManure = new GroupBox { Text = "Manure applications", Dock = DockStyle.Fill };
            groupManure.Controls.Add(dataGridViewManure);
            groupManure.Controls.Add(buttonDeleteManure);
            GroupBox groupFertilizer = new GroupBox { Text = "Fertilizer applications", Dock = DockStyle.Fill };
            groupFertilizer.Controls.Add(dataGridViewFertilizer);
            groupFertilizer.Controls.Add(buttonDeleteFertilizer);
            TableLayoutPanel grids = new TableLayoutPanel { Dock = DockStyle.Fill, RowCount = 2, ColumnCount = 1 };
            grids.RowStyles.Add(new RowStyle(SizeType.Percent, 50F));
            grids.RowStyles.Add(new RowStyle(SizeType.Percent, 50F));
            grids.Controls.Add(groupManure, 0, 0);
            grids.Controls.Add(groupFertilizer, 0, 1);
            FlowLayoutPanel buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, FlowDirection = FlowDirection.RightToLeft, Height = 36 };
            buttons.Controls.Add(buttonCancel);
            buttons.Controls.Add(buttonOK);

            Controls.Add(grids);
            Controls.Add(buttons);
            Controls.Add(labelRecs);
            Controls.Add(labelHeader);
            AcceptButton = buttonOK;
            CancelButton = buttonCancel;
            ClientSize = new Size(760, 520);
            StartPosition = FormStartPosition.CenterParent;
            Text = "Nutrient Planner";
        }
    }
}

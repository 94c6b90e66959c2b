/*
 * Shows the grazing rates of one crop year in an editable grid and estimates each rate's
 * application in tons per acre as its cells change. The grid is bound to the rates list and the
 * herd column lists the names in the herds list; Init reloads both together for the year kept in
 * theYear. Adds and deletes go to the data layer at once. Edited values are written by SaveRates,
 * which runs before another year is loaded and when the form closes.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using SnapPlus;
using SnapPlus.DejaDAL;

namespace SnapPlusV2.Dialogs
{
    /// <summary>
    /// Grazing estimator: the grazing rates of a crop year. Each rate takes the manure of a herd
    /// (lb/day, from the herd's daily production when a herd is used), the pasture size, the
    /// grazing days and the percent of time grazed, and estimates the application rate in tons per
    /// acre: lb/day x days x percent / 100 / acres / 2000. Shown modeless beside the editors.
    /// </summary>
    public class DialogGrazingEstimator : Form
    {
        private const string className = "DialogGrazingEstimator ";
        private int theYear;
        /// <summary>
        /// The grid's data source; Init replaces it each time, so grid row indexes are positions in
        /// this list.
        /// </summary>
        private BindingList<GrazingRates> rates = new BindingList<GrazingRates>();
        private List<GrazingHerds> herds = new List<GrazingHerds>();

        private Label labelYear = new Label();
        private DataGridView dataGridViewRates = new DataGridView();
        private Button buttonAdd = new Button();
        private Button buttonDelete = new Button();
        private Button buttonClose = new Button();
        private DataGridViewTextBoxColumn ColumnName = new DataGridViewTextBoxColumn();
        private DataGridViewComboBoxColumn ColumnHerd = new DataGridViewComboBoxColumn();
        private DataGridViewTextBoxColumn ColumnLbsPerDay = new DataGridViewTextBoxColumn();
        private DataGridViewTextBoxColumn ColumnPasture = new DataGridViewTextBoxColumn();
        private DataGridViewTextBoxColumn ColumnDays = new DataGridViewTextBoxColumn();
        private DataGridViewTextBoxColumn ColumnPercent = new DataGridViewTextBoxColumn();
        private DataGridViewTextBoxColumn ColumnRate = new DataGridViewTextBoxColumn();

        /// <summary>The crop year shown; setting it reloads the rates of that year.</summary>
        public int GrazingCurrentYear
        {
            get { return theYear; }
            // Only a different year reloads; theYear starts at 0, so setting 0 first does nothing.
            set { if (value != theYear) Init(value); }
        }

        /// <param name="x">left of the form on the screen</param>
        /// <param name="y">top of the form on the screen</param>
        public DialogGrazingEstimator(int x, int y)
        {
            InitializeComponent();
            StartPosition = FormStartPosition.Manual;
            // Centres the form horizontally on x and keeps its left and top on screen: x 1000 with
            // a width of 700 gives a left of 650, and x 200 gives 0.
            Location = new Point(Math.Max(0, x - Width / 2), Math.Max(0, y));
            FormClosing += (s, e) => SaveRates();
        }

        /// <summary>
        /// Loads the herds and grazing rates of a crop year.
        /// </summary>
        public void Init(int cropYear)
        {
            // The previous year's rates are saved before the list is replaced.
            SaveRates();
            theYear = cropYear;
            labelYear.Text = "Crop year: " + cropYear;
            herds = GetData.Data.getGrazingHerds(Guid.Empty, cropYear);
            ColumnHerd.Items.Clear();
            // The blank item lets a rate have no herd; new rates start with HerdName "".
            ColumnHerd.Items.Add("");
            foreach (GrazingHerds herd in herds)
                ColumnHerd.Items.Add(herd.HerdName);
            rates = new BindingList<GrazingRates>(GetData.Data.getGrazingRates(Guid.Empty, cropYear));
            dataGridViewRates.DataSource = rates;
        }

        private void SaveRates()
        {
            // Nothing is saved without an active farm database or when there are no rates.
            if (!GetData.Data.isFarmDatabaseActive() || rates.Count == 0)
                return;
            try
            {
                // Errors are logged, not thrown, so closing the form or changing the year goes on.
                DataAccess.Data.Save(typeof(GrazingRates), false);
            }
            catch (Exception ex)
            {
                SnapPlus.Logging.Syslog.Log.WriteEntry(ex.Message, className + "SaveRates()", SnapPlus.Logging.Syslog.Log.Error);
            }
        }

        /// <summary>
        /// A herd fills the lb/day from its daily production; then the rate is estimated again.
        /// </summary>
        private void dataGridViewRates_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            // Header cells have row index -1.
            if (e.RowIndex < 0 || e.RowIndex >= rates.Count)
                return;
            GrazingRates rate = rates[e.RowIndex];
            if (e.ColumnIndex == ColumnHerd.Index)
            {
                // Names must match exactly; the blank item or an unknown name gives no herd, which
                // clears UseHerd and HerdID and keeps the lb/day already entered.
                GrazingHerds herd = herds.Find(h => h.HerdName.Equals(rate.HerdName));
                rate.UseHerd = herd != null;
                rate.HerdID = herd == null ? Guid.Empty : herd.ID;
                if (herd != null)
                    rate.TotalLbsPerDay = herd.TotalDailyProduction * 2000.0;   // the herd's production is in tons/day
            }
            // Example: 1000 lb/day for 30 days at 50% on 5 acres gives 1000 x 30 x 50 / 100 / 5 /
            // 2000 = 1.5 tons/ac; a pasture size of 0 gives 0 instead of dividing by zero.
            rate.ApplicationRate = rate.PastureSize > 0
                ? Math.Round(rate.TotalLbsPerDay * rate.GrazingDays * rate.PercentTimeGrazed / 100.0 / rate.PastureSize / 2000.0, 2)
                : 0;
            // The rate is set on the object, not through the grid, so the row is repainted to show
            // it.
            dataGridViewRates.InvalidateRow(e.RowIndex);
        }

        private void buttonAdd_Click(object sender, EventArgs e)
        {
            GrazingRates rate = new GrazingRates();
            rate.farmID = GetData.Data.getCurrentFarmID();
            rate.CropYear = theYear;
            // Numbered from the count, so with two rates the new one is "Pasture 3".
            rate.Name = "Pasture " + (rates.Count + 1);
            rate.HerdName = "";
            rate.PercentTimeGrazed = 100;
            // The row appears only if the data layer accepts the new rate.
            if (UpdateData.Data.AddToList(rate, false))
                rates.Add(rate);
        }

        private void buttonDelete_Click(object sender, EventArgs e)
        {
            if (dataGridViewRates.CurrentRow == null || dataGridViewRates.CurrentRow.Index >= rates.Count)
                return;
            GrazingRates rate = rates[dataGridViewRates.CurrentRow.Index];
            // Taken out of the grid's list before the database delete.
            rates.Remove(rate);
            UpdateData.Data.DeleteFromDatabase(rate, true);
        }

        /// <summary>
        /// Combo cells are committed as soon as they change, so picking a herd raises
        /// CellValueChanged at once; grid data errors are dropped instead of thrown.
        /// </summary>
        private void InitializeComponent()
        {
            SuspendLayout();
            labelYear.SetBounds(12, 9, 300, 21);
            ColumnName.DataPropertyName = "Name";
            ColumnName.HeaderText = "Pasture";
            ColumnHerd.DataPropertyName = "HerdName";
            ColumnHerd.HeaderText = "Herd";
            ColumnLbsPerDay.DataPropertyName = "TotalLbsPerDay";
            ColumnLbsPerDay.HeaderText = "Manure (lb/day)";
            ColumnPasture.DataPropertyName = "PastureSize";
            ColumnPasture.HeaderText = "Pasture size (ac)";
            ColumnDays.DataPropertyName = "GrazingDays";
            ColumnDays.HeaderText = "Grazing days";
            ColumnPercent.DataPropertyName = "PercentTimeGrazed";
            ColumnPercent.HeaderText = "% time grazed";
            ColumnRate.DataPropertyName = "ApplicationRate";
            ColumnRate.HeaderText = "Rate (tons/ac)";
            ColumnRate.ReadOnly = true;
            dataGridViewRates.AutoGenerateColumns = false;
            dataGridViewRates.AllowUserToAddRows = false;
            dataGridViewRates.Columns.AddRange(new DataGridViewColumn[] { ColumnName, ColumnHerd, ColumnLbsPerDay, ColumnPasture, ColumnDays, ColumnPercent, ColumnRate });
            dataGridViewRates.SetBounds(12, 33, 660, 220);
            dataGridViewRates.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            dataGridViewRates.CellValueChanged += dataGridViewRates_CellValueChanged;
            dataGridViewRates.CurrentCellDirtyStateChanged += (s, e) => { if (dataGridViewRates.CurrentCell is DataGridViewComboBoxCell) dataGridViewRates.CommitEdit(DataGridViewDataErrorContexts.Commit); };
            dataGridViewRates.DataError += (s, e) => e.ThrowException = false;
            buttonAdd.Text = "Add";
            buttonAdd.SetBounds(12, 263, 80, 25);
            buttonAdd.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            buttonAdd.Click += buttonAdd_Click;
            buttonDelete.Text = "Delete";
            buttonDelete.SetBounds(98, 263, 80, 25);
            buttonDelete.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            buttonDelete.Click += buttonDelete_Click;
            buttonClose.Text = "Close";
            buttonClose.SetBounds(592, 263, 80, 25);
            buttonClose.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            buttonClose.Click += (s, e) => Close();
            ClientSize = new Size(684, 300);
            Controls.AddRange(new Control[] { labelYear, dataGridViewRates, buttonAdd, buttonDelete, buttonClose });
            CancelButton = buttonClose;
            MinimizeBox = false;
            ShowInTaskbar = false;
            Text = "Grazing Estimator";
            ResumeLayout(false);
        }
    }
}

/*
 * Loads the current farm's dry or liquid fertilizer sources for one crop year, shows them in a
 * grid where the user enters a price and its units, and derives each row's price per pound and per
 * ton plus per-pound prices for N, P2O5, K2O and S. Load calls UpdateGrid(int), which turns every
 * source into a TFertilizerCost through InitObject, then UpdateGrid() fills the unit choices,
 * recalculates each row and binds the list through BindGrid. GridDataSource and MySourcesList are
 * the shared state, and rows are matched to their sources by ID. Editing a cell runs validation
 * and then recalculation, and clicking a nutrient price cell asks for a price, after which
 * setNutrientCost fills in the one nutrient still unpriced. Saving writes the prices back to the
 * sources, averages the nutrient prices into the farm's NutrientCosts record for the year and
 * saves the database.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using SnapPlus.Utility;
using SnapPlus;
using SnapPlus.DejaDAL;
using static SnapPlus.GetData;
using static SnapPlus.UpdateData;
using static SnapPlus.DataAccess;
using Lists = SnapPlus.Utility.Lists;
using static SnapPlus.Logging.Syslog;

namespace SnapPlusV2.Dialogs
{
    public partial class DialogCompareFertilizerCosts : Form
    {
        private const string className = "DialogCompareFertilizerCosts ";
        // base variable
        private Guid FarmID = Guid.Empty;
        /// <summary>
        /// Replaced in the constructor, because setHeaderText stores its cropYear argument here.
        /// </summary>
        private int CropYear = 2015;
        /// <summary>
        /// Public so the caller can tell whether Save was pressed; only buttonSave_Click sets it.
        /// </summary>
        public bool WasSaved = false;
        /// <summary>
        /// Sources as loaded for the current farm, year and dry/liquid choice; buttonSave_Click
        /// finds each row's source here by ID to write the costs back.
        /// </summary>
        private List<FertilizerSources> MySourcesList = new List<FertilizerSources>();
        /// <summary>
        /// Object to store the fertilizers and allow for calculation of their cost per lb,pounds of N, P2O5, K2O and S they provide
        /// The calculated cost per item is then stored in the fertilizer source table
        /// </summary>
        private class TFertilizerCost
        {
            public Guid ID { get; set; }
            public string Name { get; set; }
            public bool IsSolid { get; set; }
            public string IsSolidStr { get; set; }
            public double N { get; set; }
            public double P2O5 { get; set; }
            public double K2O { get; set; }
            public double S { get; set; }
            public string Units { get; set; }
            /// <summary>
            /// Key into Lists.Data.FertilizerCostRateUnitsStr and FertilizerCostFactors; the
            /// UpdateCosts methods keep it in step with Units.
            /// </summary>
            public int UnitsCode { get; set; }
            /// <summary>
            /// Price as entered, expressed per Units, not per pound.
            /// </summary>
            public double Cost { get; set; }
            /// <summary>
            /// Price per pound of N; CostP2O5, CostK2O and CostS follow the same rule, and a value
            /// under 0.01 counts as not yet priced in setNutrientCost.
            /// </summary>
            public double CostN { get; set; }
            public double CostP2O5 { get; set; }
            public double CostK2O { get; set; }
            public double CostS { get; set; }
            /// <summary>
            /// Only read by setNutrientCost for liquids; InitObject forces it to 1.0 for solids.
            /// </summary>
            public double LiquidDensity { get; set; }
            /// <summary>
            /// Always CostPerLb * 2000 after an UpdateCosts call; buttonSave_Click writes it,
            /// rounded, back to the source.
            /// </summary>
            public double CostPerTon { get; set; }
            public double CostPerLb { get; set; }
            /// <summary>
            /// Defaults describe a solid with no price; InitObject overwrites every field that the
            /// grid shows.
            /// </summary>
            public TFertilizerCost()
            {
                ID = Guid.Empty;
                Name = "";
                IsSolid = true;
                IsSolidStr = "Yes";
                N = 0.0;
                P2O5 = 0.0;
                K2O = 0.0;
                S = 0.0;
                Units = "Ton";
                UnitsCode = 0;
                Cost = 0.0;
                CostN = 0.0;
                CostP2O5 = 0.0;
                CostK2O = 0.0;
                CostS = 0.0;
                LiquidDensity = 0.0;
                CostPerTon = 0.0;
                CostPerLb = 0.0;
            }
        }
        /// <summary>Data source (list) of class objects bound to display grid</summary>
        private List<TFertilizerCost> GridDataSource = new List<TFertilizerCost>();

        /// <summary>
        /// setNutrientCost adds an entry here only when its s3 text is not blank, and never adds
        /// the same text twice.
        /// </summary>
        List<string> exclusions = new List<string>();

        /// <summary>
        /// Constructor
        /// </summary>
        public DialogCompareFertilizerCosts(int cropYear, bool isSolid)
        {
            // Controls must exist before setHeaderText writes the header, and AutoGenerateColumns
            // is off so only the designer's columns, matched through DataPropertyName, are shown.
            InitializeComponent();
            setHeaderText(cropYear);
            dataGridView1.AutoGenerateColumns = false;
            // Handlers are detached while the radio buttons are set, so the grid is not loaded
            // from the constructor before Load has set FarmID; Load does the first fill.
            radioButtonDry.CheckedChanged -= new EventHandler(radioButton_CheckedChanged); ;
            radioButtonLiquid.CheckedChanged -= new EventHandler(radioButton_CheckedChanged); ;
            radioButtonDry.Checked = isSolid;
            radioButtonLiquid.Checked = !isSolid;
            radioButtonDry.CheckedChanged += new EventHandler(radioButton_CheckedChanged); ;
            radioButtonLiquid.CheckedChanged += new EventHandler(radioButton_CheckedChanged); ;
        }
        /// <summary>
        /// Rebuilds GridDataSource from the data layer for the given year and the current
        /// dry/liquid choice, resizes the form when the row count changed, then redraws through
        /// UpdateGrid().
        /// </summary>
        public void UpdateGrid(int cropYear)
        {
            CropYear = cropYear;
            bool bDry = radioButtonDry.Checked;
            bool bFirst = GridDataSource.Count == 0 && Width == 925;
            GridDataSource.Clear();
            // Passing the Dry radio state makes the data layer return only dry or only liquid
            // sources, so the two kinds never share the grid.
            MySourcesList = SnapPlus.GetData.Data.getFertilizerSources(FarmID, CropYear, bDry);
            foreach(FertilizerSources src in MySourcesList)
            {
                TFertilizerCost obj = new TFertilizerCost();
                InitObject(src, ref obj);
                GridDataSource.Add(obj);
                // After the loop FarmID holds the farm of the last source, which is the farm later
                // used by buttonSave_Click.
                FarmID = src.farmID;
            }
            // LastRowCount starts at -1, so the first fill always sizes the form.
            if (!LastRowCount.Equals(GridDataSource.Count))
            {
                // At most ten rows are sized for; when more rows exist the Name column is narrowed
                // from 222 to 206 pixels because the grid will scroll.
                int nVisible = Math.Min(10, GridDataSource.Count);
                if (nVisible < GridDataSource.Count)
                    ColumnName.Width = 206;
                else
                    ColumnName.Width = 222;
                // Height is a fixed 290 pixels plus one row height per sized row, with zero or one
                // rows counted as two; with a 22-pixel row template and 5 rows that gives 290 +
                // 110 = 400, and the form's MinimumSize and MaximumSize still bound the result.
                int offset = 150 + 140;
                if (nVisible < 3)
                    nVisible = 2;
                int rh = dataGridView1.RowTemplate.Height;
                int h = offset + nVisible * rh;
                Height = h;
            }
            LastRowCount = GridDataSource.Count;
            UpdateGrid();
        }

        /// <summary>
        /// Set the source for the grid control and reset the column widths
        /// </summary>
        private void BindGrid()
        {
            // Validation events are turned off while the data source is swapped so the handlers do
            // not run against a half-bound grid; they are turned on again even after an error,
            // which is only logged.
            DataGridView dgv = dataGridView1;
            enableGridEvents(false);
            try
            {
                dgv.DataSource = null;
                dgv.DataBindings.Clear();
                dgv.AutoGenerateColumns = false;
                BindingSource bds = new BindingSource();
                bds.DataSource = GridDataSource;
                dgv.DataSource = bds;
                dgv.AutoGenerateColumns = false;
                dgv.Refresh();
            }
            catch (Exception err)
            {
                Log.WriteEntry(err.Message, "DialogCompareFertilizerCosts BindGrid()", Log.Error);
            }
            enableGridEvents(true);
        }
        /// <summary>
        /// Copies one source into a row object and settles its starting units and price before the
        /// grid exists.
        /// </summary>
        private void InitObject(FertilizerSources src, ref TFertilizerCost obj)
        {
            if (obj == null)
                obj = new TFertilizerCost();
            if (src != null)
            {
                obj.ID = src.ID;    
                obj.Name = src.fertilizerName;
                obj.IsSolid = src.IsSolid;
                obj.K2O = src.K2O; 
                obj.LiquidDensity = src.LiquidDensity;
                obj.N = src.N;
                obj.P2O5 = src.P2O5;
                obj.S = src.S;
                obj.Cost = src.Cost;
                // These two values are replaced by the UpdateCosts call at the end, which works
                // them out from Cost and the units factor.
                obj.CostPerTon = src.Cost * 2000.0;
                obj.CostPerLb = src.Cost;

                // Solids start on units code 0 with density 1.0; liquids start on the text for
                // code 8 while UnitsCode is still 0, and UpdateCosts then maps that text back to
                // its code.
                if (obj.IsSolid)
                {
                    obj.IsSolidStr = "yes";
                    obj.LiquidDensity = 1.0;
                    obj.Units = Lists.Data.FertilizerCostRateUnitsStr[0];
                }
                else
                {
                    obj.IsSolidStr = "no";
                    obj.Units = Lists.Data.FertilizerCostRateUnitsStr[8];
                }
                // A price saved earlier wins over the defaults, but only when it is positive and
                // its units code is still a known key.
                if (src.SelectedCost > 0 && Lists.Data.FertilizerCostRateUnitsStr.ContainsKey(src.SelectedUnits))
                {
                    obj.Cost = src.SelectedCost;
                    obj.Units = Lists.Data.FertilizerCostRateUnitsStr[src.SelectedUnits];
                    obj.UnitsCode = src.SelectedUnits;
                }
                // The source is given the chosen units and price so it matches what the grid shows
                // even when Save is never pressed.
                src.SelectedUnits = obj.UnitsCode;
                src.SelectedCost = obj.Cost;
                UpdateCosts(ref obj);
            }
        }
        /// <summary>
        /// Temporarily disable the grid data validation events
        /// </summary>
        /// <param name="on"></param>
        private void enableGridEvents(bool on)
        {
            // Both handlers are always removed first, so calling this with true twice never
            // attaches them twice; removing a handler that is not attached does nothing.
            DataGridView grid = dataGridView1;

            grid.CellValidating -= new DataGridViewCellValidatingEventHandler(dataGridView1_CellValidating);
            grid.CellValidated -= new DataGridViewCellEventHandler(dataGridView1_CellValidated);
            if (on)
            {
                grid.CellValidating += new DataGridViewCellValidatingEventHandler(dataGridView1_CellValidating);
                grid.CellValidated += new DataGridViewCellEventHandler(dataGridView1_CellValidated);
            }
        }
        /// <summary>
        /// Stores the year and fills the xxxx placeholder with "dry" or "liquid" from the radio
        /// state; Refresh repaints the label at once.
        /// </summary>
        private void setHeaderText(int cropYear)
        {
            CropYear = cropYear;
            labelHeader.Text = "Calculate $/lb costs for xxxx fertilizers in " + CropYear.ToString();
            if (radioButtonDry.Checked)
                labelHeader.Text = labelHeader.Text.Replace("xxxx", "dry");
            else labelHeader.Text = labelHeader.Text.Replace("xxxx", "liquid");
            labelHeader.Refresh();
        }
        /// <summary>
        /// Clears the grid, offers only the unit choices that suit the current dry/liquid mode,
        /// recalculates every row and binds GridDataSource; with no rows it stops after clearing.
        /// </summary>
        private void UpdateGrid()
        {
            setHeaderText(CropYear);
            DataGridView dgv = dataGridView1;
            dgv.DataBindings.Clear();
            dgv.DataSource = null;
            dgv.Rows.Clear();
            if (GridDataSource.Count == 0)
                return;
            // Rows are put in before the recalculation loop because UpdateCosts(int) does nothing
            // while the grid has no current row.
            dgv.Rows.Insert(0, GridDataSource.Count);
            enableGridEvents(false);
            try
            {
                // Dry rows may choose among unit codes 0 to 3, and liquid rows among 8, 5, 6 and 7
                // with 8 listed first; a row whose Units text is not among these raises DataError,
                // which the handler below cancels.
                DataGridViewComboBoxColumn cboInputType = dgv.Columns[ColumnCostUnits.Index] as DataGridViewComboBoxColumn;
                cboInputType.Items.Clear();
                if (radioButtonDry.Checked)
                {
                    cboInputType.Items.Add(Lists.Data.FertilizerCostRateUnitsStr[0]);
                    cboInputType.Items.Add(Lists.Data.FertilizerCostRateUnitsStr[1]);
                    cboInputType.Items.Add(Lists.Data.FertilizerCostRateUnitsStr[2]);
                    cboInputType.Items.Add(Lists.Data.FertilizerCostRateUnitsStr[3]);
                }
                else
                {
                    cboInputType.Items.Add(Lists.Data.FertilizerCostRateUnitsStr[8]);
                    cboInputType.Items.Add(Lists.Data.FertilizerCostRateUnitsStr[5]);
                    cboInputType.Items.Add(Lists.Data.FertilizerCostRateUnitsStr[6]);
                    cboInputType.Items.Add(Lists.Data.FertilizerCostRateUnitsStr[7]);
                }

                DataGridViewComboBoxDisplayStyle orginalStyle = cboInputType.DisplayStyle;
                int OCnt = dgv.Columns.Count;

                for (int rr = 0; rr < GridDataSource.Count; rr++)
                {
                    UpdateCosts(rr);
                }

                BindGrid();
            }
            catch (Exception err)
            {
                Log.WriteEntry(err.Message, "DialogCompareFertilizerCosts UpdateGrid()", Log.Error);
            }
            enableGridEvents(true);
        }
        /// <summary>
        /// Recalculates one row: resolves its units code, turns the entered price into price per
        /// pound and per ton, and clears then re-derives the nutrient prices.
        /// </summary>
        private void UpdateCosts(int rr)
        {
            DataGridView dgv = dataGridView1;
            if (rr < 0 || rr >= GridDataSource.Count)
                return;
            if (dgv.CurrentRow == null)
                return;
            double cost = GridDataSource[rr].Cost;
            double factor = 1.0;
            string costUnits = GridDataSource[rr].Units;
            GridDataSource[rr].CostN = 0;
            GridDataSource[rr].CostP2O5 = 0;
            GridDataSource[rr].CostK2O = 0;
            GridDataSource[rr].CostS = 0;
            // The code is resolved in order: from the Units text when it is a known name, else the
            // stored code when it is a known key, else code 0 for solids or 8 for liquids.
            int uCode = GridDataSource[rr].UnitsCode;

            if (Lists.Data.FertilizerCostRateUnits.ContainsKey(costUnits))
            {
                uCode = Lists.Data.FertilizerCostRateUnits[costUnits];
            }
            else if (Lists.Data.FertilizerCostRateUnitsStr.ContainsKey(uCode))
            {
                uCode = GridDataSource[rr].UnitsCode;
            }
            else
            {
                if (GridDataSource[rr].IsSolid)
                    uCode = 0;
                else
                    uCode = 8;
            }
            GridDataSource[rr].UnitsCode = uCode;
            GridDataSource[rr].Units = Lists.Data.FertilizerCostRateUnitsStr[uCode];
            // Price per pound is the entered price divided by the units factor; if the factor were
            // 2000, a price of 500 would give 0.25 per pound and 500 per ton, and a code without a
            // factor gives zero for both.
            if (Lists.Data.FertilizerCostFactors.ContainsKey(uCode))
            {
                factor = Lists.Data.FertilizerCostFactors[uCode];
                cost = cost / factor;
                GridDataSource[rr].CostPerLb = cost;
                GridDataSource[rr].CostPerTon = cost * 2000;
            }
            else
            {
                cost = 0;
                GridDataSource[rr].CostPerLb = 0.0;
                GridDataSource[rr].CostPerTon = 0.0;
            }
            // With every nutrient price just cleared, this derives a price only for rows with
            // exactly one nutrient: 46% N, a factor of 2000 and a price of 500 give 920 lb of N
            // and 500 / 920, about 0.54 per pound.
            setNutrientCost(rr, true);
        }
        /// <summary>
        /// Same units and per-pound arithmetic as UpdateCosts(int), but on a single object and
        /// without touching the grid or the nutrient prices, so InitObject can use it before any
        /// rows are bound.
        /// </summary>
        private void UpdateCosts(ref TFertilizerCost obj)
        {
            double cost = obj.Cost;
            double factor = 1.0;
            string costUnits = obj.Units;
            int uCode = obj.UnitsCode;

            if (Lists.Data.FertilizerCostRateUnits.ContainsKey(costUnits))
            {
                uCode = Lists.Data.FertilizerCostRateUnits[costUnits];
            }
            else if (Lists.Data.FertilizerCostRateUnitsStr.ContainsKey(uCode))
            {
                uCode = obj.UnitsCode;
            }
            else
            {
                if (obj.IsSolid)
                    uCode = 0;
                else
                    uCode = 8;
            }
            obj.UnitsCode = uCode;
            obj.Units = Lists.Data.FertilizerCostRateUnitsStr[uCode];
            if (Lists.Data.FertilizerCostFactors.ContainsKey(uCode))
            {
                factor = Lists.Data.FertilizerCostFactors[uCode];
                cost = cost / factor;
                obj.CostPerLb = cost;
                obj.CostPerTon = cost * 2000;
            }
            else
            {
                cost = 0;
                obj.CostPerLb = 0.0;
                obj.CostPerTon = 0.0;
            }
        }
        /// <summary>
        /// Derives the price of the one remaining unpriced nutrient from the part of the entered
        /// price not covered by the priced ones; with update false it also writes the covered
        /// amount into labelCost.
        /// </summary>
        private void setNutrientCost(int rr, bool update)
        {
            if (rr < 0 || rr >= GridDataSource.Count)
                return;
            TFertilizerCost obj = GridDataSource[rr];
            double factor = Lists.Data.FertilizerCostFactors[obj.UnitsCode];
            // Pounds of each nutrient in one unit of the entered price, taken as percent / 100
            // times the units factor.
            double nLbs = (obj.N / 100.0 * factor);
            double pLbs = (obj.P2O5 / 100.0 * factor);
            double kLbs = (obj.K2O / 100.0 * factor);
            double sLbs = (obj.S / 100.0 * factor);
            double totpc = obj.N + obj.P2O5 + obj.K2O + obj.S;
            double totCost = nLbs + pLbs + kLbs + sLbs;
            double dollarValue = obj.Cost;
            string dollarValueStr = obj.Cost.ToString("C2");
            string s1 = "";
            // For liquid units other than code 8, factor / 8 is taken as gallons and times
            // LiquidDensity as pounds; a factor of 800 and density 10 give 100 gallons and 1,000
            // lb in s1. The nutrient pounds above were already worked out from the unchanged
            // factor.
            if (!radioButtonDry.Checked)
            {
                if (obj.UnitsCode != 8)
                {
                    double gallons = factor / 8.0;
                    factor = gallons * obj.LiquidDensity;
                    s1 = "gals to lbs - " + gallons.ToString("N0") + " * " + obj.LiquidDensity.ToString() + " = ";
                }
                else
                {
                    s1 = "Total pounds - ";
                }
                s1 += factor.ToString("N0") + "\r\n";
            }
            double totlbs = obj.N + obj.P2O5 + obj.K2O + obj.S;
            double nTotpc = obj.N / totlbs;
            double pTotpc = obj.P2O5 / totlbs;
            double kTotpc = obj.K2O / totlbs;
            double sTotpc = obj.S / totlbs;
            string s3 = "";
            bool hasN = obj.N > 0;
            bool hasP = obj.P2O5 > 0;
            bool hasK = obj.K2O > 0;
            bool hasS = obj.S > 0;
            bool haveCostN = obj.CostN >= .01;
            bool haveCostP = obj.CostP2O5 >= .01;
            bool haveCostK = obj.CostK2O >= .01;
            bool haveCostS = obj.CostS >= .01;

            // chk1 counts nutrients present in the fertilizer and chk2 counts nutrient prices of
            // at least 0.01.
            int chk1 = 0;
            if (hasN) chk1++;
            if (hasP) chk1++;
            if (hasK) chk1++;
            if (hasS) chk1++;
            int chk2 = 0;
            if (haveCostN) chk2++;
            if (haveCostP) chk2++;
            if (haveCostK) chk2++;
            if (haveCostS) chk2++;
            // Part of the entered price already covered by the nutrients that have prices; nBal is
            // what is left over.
            double tCost = nLbs * obj.CostN + pLbs * obj.CostP2O5 + kLbs * obj.CostK2O + sLbs * obj.CostS;
            double nBal = (obj.Cost - tCost);

            // Only when exactly one present nutrient is unpriced is it given the balance, checked
            // in the order N, P2O5, K2O, S; for 10-20-0 with a factor of 2000, a price of 600 and
            // N at 0.50, 200 lb of N covers 100, so P2O5 gets 500 / 400 = 1.25. When the priced
            // nutrients cover more than Cost, the balance and the derived price are negative.
            if ((chk1 - chk2).Equals(1))
            {
                s3 = "";
                if (nLbs > 0 && hasN && !haveCostN)
                {
                    obj.CostN = nBal / nLbs;
                }
                else if (pLbs > 0 && hasP && !haveCostP)
                {
                    obj.CostP2O5 = nBal / pLbs;
                }
                else if (kLbs > 0 && hasK && !haveCostK)
                {
                    obj.CostK2O = nBal / kLbs;
                }
                else if (sLbs > 0 && hasS && !haveCostS)
                {
                    obj.CostS = nBal / sLbs;
                }
                dataGridView1.Refresh();
            }
            // Worked out again so the label uses the price just derived.
            tCost = nLbs * obj.CostN + pLbs * obj.CostP2O5 + kLbs * obj.CostK2O + sLbs * obj.CostS;
            nBal = (obj.Cost - tCost);
            if (!update)
            {
                labelCost.Text = "\r\n" + tCost.ToString("C2") + " of " + obj.Cost.ToString("C2") + " entered.";
                if (nBal <= 0)
                    s1 += "\r\nReduce nutrient costs.";
            }
            if (!string.IsNullOrWhiteSpace(s3))
            {
                s3 = s3.Replace("  ", ", ").Trim();
                s3 = GridDataSource[rr].Name + " (" + s3 + ")";
                if (!exclusions.Contains(s3))
                    exclusions.Add(s3);
            }
        }

        /// <summary>
        /// Display help topic in web browser
        /// </summary>
        private void ShowHelp()
        {
                // The fixed topic id is passed to HelpTopics with this form as owner; the help
                // button, F1 and the link all come here.
                string helpTopic = "537";
                HelpTopics.SnapPlusHelp(this, helpTopic);
        }
        /// <summary>
        /// Row count at the last resize; -1 until the first fill so the form is always sized once.
        /// </summary>
        private int LastRowCount = -1;

        /// <summary>
        /// Init the form when first loaded
        /// </summary>
        private void DialogCompareFertilizerCosts_Load(object sender, EventArgs e)
        {
            // FarmID has to be set before the first fill because UpdateGrid(int) passes it to the
            // data layer.
            FarmID = SnapPlus.GetData.Data.getCurrentFarmID();
            GridColors.SetGridColors(dataGridView1);
            UpdateGrid(CropYear);
        }

        /// <summary>
        /// Close event - not required for this dialog
        /// </summary>
        private void DialogCompareFertilizerCosts_FormClosing(object sender, FormClosingEventArgs e)
        {
        }

        /// <summary>
        /// Ask for the cost per pound of the nutrient in the clicked cell
        /// </summary>
        private void dataGridView1_Click(object sender, EventArgs e)
        {
            // Clicking a nutrient $/lb cell asks for that nutrient's price, then clears one other
            // nutrient price so setNutrientCost has exactly one left to derive.
            DataGridView dgv = sender as DataGridView;
            if (dgv.CurrentCell == null)
                return;
            int cc = dgv.CurrentCell.ColumnIndex;
            int rr = dgv.CurrentCell.RowIndex;
            if (rr < 0 || rr >= GridDataSource.Count)
                return;
            // Relies on the four nutrient price columns sitting next to each other in the column
            // collection; Index is the collection position, which users reordering the display do
            // not change.
            if (cc < ColumnUnitN.Index || cc > ColumnUnitS.Index)
                return;
            TFertilizerCost obj = GridDataSource[rr];
            if (cc.Equals(ColumnUnitN.Index) && obj.N.Equals(0.0)) return;
            if (cc.Equals(ColumnUnitP2O5.Index) && obj.P2O5.Equals(0.0)) return;
            if (cc.Equals(ColumnUnitK2O.Index) && obj.K2O.Equals(0.0)) return;
            if (cc.Equals(ColumnUnitS.Index) && obj.S.Equals(0.0)) return;
            string prompt;
            // A nutrient price can only be split out of a row price, so a row with no price gets a
            // message instead.
            if (obj.Cost <= 0)
            {
                prompt = "First enter the cost per " + GridDataSource[rr].Units + " for '" + GridDataSource[rr].Name + "'";
                MessageBox.Show(this, prompt);
                return;
            }
            prompt = "Enter the cost per pound of XX";
            if (cc.Equals(ColumnUnitN.Index)) prompt = prompt.Replace("XX", "N");
            else if (cc.Equals(ColumnUnitP2O5.Index)) prompt = prompt.Replace("XX", "P2O5");
            else if (cc.Equals(ColumnUnitK2O.Index)) prompt = prompt.Replace("XX", "K2O");
            else if (cc.Equals(ColumnUnitS.Index)) prompt = prompt.Replace("XX", "S");
            if (prompt.Contains("XX")) return;
            DialogInputBox dlg = new DialogInputBox(prompt, "0.0", 0, 99);

            if (dlg.ShowDialog() == DialogResult.OK)
            {
                double cost = dlg.getDoubleValue();
                // The cleared partner is fixed per column: N clears S, else K2O, else P2O5; P2O5
                // clears S, else K2O, else N; K2O clears S; S clears K2O.
                if (cc.Equals(ColumnUnitN.Index))
                {
                    GridDataSource[rr].CostN = cost;
                    if (obj.S > 0) GridDataSource[rr].CostS = 0.0;
                    else if (obj.K2O > 0) GridDataSource[rr].CostK2O = 0.0;
                    else if (obj.P2O5 > 0) GridDataSource[rr].CostP2O5 = 0.0;
                }
                else if (cc.Equals(ColumnUnitP2O5.Index))
                {
                    GridDataSource[rr].CostP2O5 = cost;
                    if (obj.S > 0) GridDataSource[rr].CostS = 0.0;
                    else if (obj.K2O > 0) GridDataSource[rr].CostK2O = 0.0;
                    else if (obj.N > 0) GridDataSource[rr].CostN = 0.0;
                }
                else if (cc.Equals(ColumnUnitK2O.Index))
                {
                    GridDataSource[rr].CostK2O = cost;
                    if (obj.S > 0) GridDataSource[rr].CostS = 0.0;
                }
                else if (cc.Equals(ColumnUnitS.Index))
                {
                    GridDataSource[rr].CostS = cost;
                    if (obj.K2O > 0) GridDataSource[rr].CostK2O = 0.0;
                }
                dgv.Refresh();
                // Entering zero leaves the row with that price cleared and returns without
                // deriving; a cancelled input box skips this block and still recalculates with the
                // existing prices.
                if (cc.Equals(ColumnUnitN.Index) && cost.Equals(0.0)) return;
                if (cc.Equals(ColumnUnitP2O5.Index) && cost.Equals(0.0)) return;
                if (cc.Equals(ColumnUnitK2O.Index) && cost.Equals(0.0)) return;
                if (cc.Equals(ColumnUnitS.Index) && cost.Equals(0.0)) return;
            }
            setNutrientCost(rr, false);
        }

        /// <summary>
        /// Commit the change to the grid data source
        /// </summary>
        private void dataGridView1_CurrentCellDirtyStateChanged(object sender, EventArgs e)
        {
            // A units combo change is committed at once rather than when the cell is left; when
            // the commit reports success, the nutrient balance is shown again for that row.
            DataGridView dgv = sender as DataGridView;
            if (dgv.CurrentCell == null)
                return;

            if (dgv.IsCurrentCellDirty)
            {
                List<int> cols = new List<int>();
                cols.Add(ColumnCostUnits.Index);
                bool bOK = GridControl.commitComboOrCheckBoxCell(dgv, cols);
                if (bOK)
                    setNutrientCost(dgv.CurrentCell.RowIndex, false);
            }
        }

        /// <summary>
        /// Validate data before updated the grid data source
        /// </summary>
        private void dataGridView1_CellValidating(object sender, DataGridViewCellValidatingEventArgs e)
        {
            // Checks the Cost and Units columns before the bound object is updated; the other
            // columns are ignored.
            DataGridView dgv = sender as DataGridView;
            int cc = e.ColumnIndex;
            int rr = e.RowIndex;

            if (rr < 0 || rr >= GridDataSource.Count)
                return;
            if (rr < 0 || rr >= dgv.Rows.Count)
                return;

            if (!cc.Equals(ColumnCost.Index) && !cc.Equals(ColumnCostUnits.Index))
                return;
            string writtenVal = GridDataSource[rr].Cost.ToString();
            double curVal = GridDataSource[rr].Cost;

            if (GridControl.getCellValueString(dgv.Rows[rr].Cells[cc], writtenVal, out writtenVal))
            {
                writtenVal = writtenVal.Replace("$", "");
                writtenVal = writtenVal.Replace(",", "");
                double.TryParse(writtenVal, out curVal);
                writtenVal = curVal.ToString();
            }

            // Dollar signs and thousands separators are stripped because the Cost column shows
            // values formatted with commas and users may type them.
            string newVal = e.FormattedValue.ToString().Trim();
            newVal = newVal.Replace("$", "");
            newVal = newVal.Replace(",", "");
            if (cc.Equals(ColumnCost.Index))
            {
                double dval = 0.0;
                if (!double.TryParse(newVal, out dval))
                {
                    e.Cancel = true;
                }
                else if (dval < 0.0)
                    e.Cancel = true;
                if (!e.Cancel)
                {
                    // The entered price, turned into price per pound, may be at most 10 for solids
                    // and 100 for liquids; if the factor were 2000, a dry price of 25,000 would be
                    // 12.5 per pound and be refused.
                    double maxRate = 10.0;
                    string units = GridDataSource[rr].Units;
                    int ucode = GridDataSource[rr].UnitsCode;
                    if (Lists.Data.FertilizerCostRateUnits.ContainsKey(units))
                    {
                        ucode = Lists.Data.FertilizerCostRateUnits[units];
                        GridDataSource[rr].UnitsCode = ucode;
                    }
                    if (!GridDataSource[rr].IsSolid)
                        maxRate = 100;
                    double factor = 0;
                    // Unknown units codes and non-positive factors are refused too, so the later
                    // division by the factor never divides by zero.
                    if (ucode < 0)
                    {
                        e.Cancel = true;
                    }
                    else
                    {
                        factor = Lists.Data.FertilizerCostFactors[ucode];
                        if (factor > 0)
                        {
                            double cost = dval / factor;
                            if (cost > maxRate)
                                e.Cancel = true;
                        }
                        else
                        {
                            e.Cancel = true;
                        }
                    }
                    if (!e.Cancel)
                    {
                        GridDataSource[rr].Cost = dval;
                    }
                }
                // A refused value keeps focus in the cell, and CancelEdit puts back the value it
                // had before the edit.
                if (e.Cancel)
                {
                    dgv.CancelEdit();
                }
            }
            else if (cc.Equals(ColumnCostUnits.Index))
            {
                // Only the text is stored here; CellValidated then calls UpdateCosts(int), which
                // maps the text to its code.
                GridDataSource[rr].Units = newVal;
            }
        }

        /// <summary>
        /// validation successful, update data source object and component controls
        /// </summary>
        private void dataGridView1_CellValidated(object sender, DataGridViewCellEventArgs e)
        {
            // After a price or units change the row is recalculated, which clears and re-derives
            // every nutrient price, so prices entered earlier for that row are lost.
            DataGridView dgv = sender as DataGridView;
            if (dgv.CurrentCell == null)
                return;

            int rr = e.RowIndex;
            if (rr < 0 || rr >= GridDataSource.Count)
                return;

            int cc = e.ColumnIndex;
            if (cc.Equals(ColumnCost.Index) || cc.Equals(ColumnCostUnits.Index))
            {
                UpdateCosts(rr);
            }
        }

        /// <summary>
        /// Deal with any unhandled form errors
        /// </summary>
        private void dataGridView1_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {
            // Cell-level data errors, such as a units value missing from the combo items, are
            // cancelled without an exception; errors without a cell position are left to the
            // grid's default handling.
            DataGridView dataGridView = (DataGridView)sender;
            try
            {
                if (e.RowIndex >= 0 && e.ColumnIndex >= 0)
                {
                    e.Cancel = true;
                    e.ThrowException = false;
                }
            }
            catch (Exception ex)
            {
                Log.WriteEntry(ex.Message, "DialogCompareFertilizerCosts::dataGridView1_DataError()", Log.Warning);

            }
        }

        /// <summary>
        /// Save the updated fertilizer costs
        /// </summary>
        private void buttonSave_Click(object sender, EventArgs e)
        {
            // Each sum and counter pair builds an average nutrient price over the saved rows; the
            // counters are doubles so the division needs no cast.
            double nbar = 0.0, Nval = 0.0;
            double p2o5bar = 0.0, P2O5val = 0.0;
            double k2obar = 0.0, K2Oval = 0.0;
            double sbar = 0.0, Sval = 0.0;
            foreach (TFertilizerCost obj in GridDataSource)
            {
                FertilizerSources src = MySourcesList.Find(item => item.ID.Equals(obj.ID));
                if (src != null)
                {
                    // The source keeps the per-ton price rounded to whole dollars, while
                    // SelectedCost and SelectedUnits keep the entry as typed so InitObject can
                    // show it again.
                    src.Cost = Math.Round(obj.CostPerTon, 0, MidpointRounding.AwayFromZero);
                    src.SelectedCost = obj.Cost;
                    src.SelectedUnits = obj.UnitsCode;
                    // Only rows with a non-zero saved price add to the averages, and only with
                    // prices above zero; N prices of 0.50 and 0.60 average to 0.55.
                    if (src.Cost > 0.0)
                    {
                        if (obj.CostN > 0.0) { nbar += obj.CostN; Nval++; }
                        if (obj.CostP2O5 > 0.0) { p2o5bar += obj.CostP2O5; P2O5val++; }
                        if (obj.CostK2O > 0.0) { k2obar += obj.CostK2O; K2Oval++; }
                        if (obj.CostS > 0.0) { sbar += obj.CostS; Sval++; }
                    }
                }
            }

            if (Nval > 0) nbar /= Nval;
            if (P2O5val > 0) p2o5bar /= P2O5val;
            if (K2Oval > 0) k2obar /= K2Oval;
            if (Sval > 0) sbar /= Sval;
            NutrientCosts curNutCost = SnapPlus.GetData.Data.getNutrientCosts(FarmID, CropYear);
            // A new record for the farm and crop year is made and added when none is found (the
            // lookup then gives a record with an empty ID).
            bool bNew = curNutCost == null || curNutCost.ID.Equals(Guid.Empty);
            if (bNew)
            {
                curNutCost = new NutrientCosts();
                curNutCost.farmID = FarmID;
                curNutCost.CropYear = CropYear;
            }
            // An average of 0.01 or less leaves the record's existing value for that nutrient
            // unchanged; larger ones are rounded to cents.
            if (nbar > 0.01) curNutCost.N = Math.Round(nbar, 2, MidpointRounding.AwayFromZero);
            if (p2o5bar > 0.01) curNutCost.P2O5 = Math.Round(p2o5bar, 2, MidpointRounding.AwayFromZero);
            if (k2obar > 0.01) curNutCost.K2O = Math.Round(k2obar, 2, MidpointRounding.AwayFromZero);
            if (sbar > 0.01) curNutCost.S = Math.Round(sbar, 2, MidpointRounding.AwayFromZero);
            if (bNew) SnapPlus.UpdateData.Data.AddToList(curNutCost, true);
            WasSaved = true;
            // Changes to the sources and the nutrient cost record are written by this single save
            // call.
            SnapPlus.DataAccess.Data.Save(false);  // save in database
        }

        /// <summary>
        /// Recalculate the nutrient cost
        /// </summary>
        private void buttonRefresh_Click(object sender, EventArgs e)
        {
            // Works on the current row only, clearing its nutrient prices and running the row
            // calculation, which derives a price again only for a single-nutrient fertilizer.
            DataGridView dgv = dataGridView1;
            if (dgv.CurrentRow == null)
                return;
            int rr = dgv.CurrentRow.Index;
            if (rr < 0 || rr >= GridDataSource.Count)
                return;
            GridDataSource[rr].CostN = 0;
            GridDataSource[rr].CostP2O5 = 0;
            GridDataSource[rr].CostK2O = 0;
            GridDataSource[rr].CostS = 0;
            UpdateCosts(rr);
            dgv.Refresh();
        }

        private void buttonClose_Click(object sender, EventArgs e)
        {
            // The designer also gives this button a Cancel dialog result.
            Close();
        }

        /// <summary>
        /// Show the help topic
        /// </summary>
        private void DialogCompareFertilizerCosts_HelpButtonClicked(object sender, CancelEventArgs e)
        {
            ShowHelp();
        }

        private void radioButton_CheckedChanged(object sender, EventArgs e)
        {
            // Switching between dry and liquid raises this for both radio buttons, so the grid is
            // reloaded once for each; the header text follows because UpdateGrid() calls
            // setHeaderText.
            UpdateGrid(CropYear);
        }

        /// <summary>
        /// F1 event handler - show the help topic
        /// </summary>
        private void DialogCompareFertilizerCosts_HelpRequested(object sender, HelpEventArgs hlpevent)
        {
            ShowHelp();
        }

        private void linkLabelHelp_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            ShowHelp();
        }
    }
}

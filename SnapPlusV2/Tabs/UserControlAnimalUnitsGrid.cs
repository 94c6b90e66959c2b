/*
 * Shows and edits animal-unit counts for the current farm and crop year in two side-by-side grids:
 * a state grid whose number column the user edits, and a read-only federal grid that groups some
 * state rows together. Init must run first to build the fixed rows and fill the StateFactor and
 * FedFactor lists from the lookup data. refreshAnimalUnits then loads or creates one record per
 * animal code 0–19 in GridDataSource and fills the grids. Cell edits, copying from manure
 * production and clearing all change those records, after which RefreshState and RefreshFed
 * recompute units, update the two totals and save. The Initialized and DisableSelectionChanged
 * flags keep the selection handlers from acting during rebuilds or re-entering themselves.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace SnapPlusV2.Tabs
{
    public partial class UserControlAnimalUnitsGrid : System.Windows.Forms.UserControl
    {
        private const string className = "UserControlAnimalUnitsGrid ";

        /// <summary>
        /// Parallel lists filled by Init in row order: StateFactor[i] belongs to state grid row i+1
        /// and GridDataSource[i], and FedFactor[j] belongs to federal grid row j+2.
        /// </summary>
        private List<string> AnimalType;
        private List<double> StateFactor;
        private List<double> FedFactor;

        private int _CurrentCropYear { get; set; }

        public int CurrentCropYear
        {
            get
            {
                return _CurrentCropYear;
            }
            // Only years 1981 through 2099 are kept; any other value, such as 0, is replaced by
            // the program's current crop year.
            set
            {
                if (value > 1980 && value < 2100)
                    _CurrentCropYear = value;
                else
                    _CurrentCropYear = SnapPlus.GetData.Data.getCurrentCropYear();
            }
        }

        /// <summary>
        /// Shown after the rejected value and " is" when a negative number is typed into the state
        /// grid.
        /// </summary>
        private string NegativeError = " less than 0.\r\nNegative values are not allowed.";
        /// <summary>
        /// False while the grids are being rebuilt, so the SelectionChanged handlers ignore events
        /// raised by row changes.
        /// </summary>
        private bool Initialized = false;
        /// <summary>
        /// Set while a SelectionChanged handler moves the current cell itself, because that move
        /// raises SelectionChanged again.
        /// </summary>
        private bool DisableSelectionChanged = false;
        /// <summary>
        /// After refreshAnimalUnits, holds one record per animal code 0–19, with each record at the
        /// list position equal to its code; the grid rows and factor lists are indexed on that
        /// basis.
        /// </summary>
        private List<SnapPlus.DejaDAL.AnimalUnits> GridDataSource = new List<SnapPlus.DejaDAL.AnimalUnits>();
        private Guid FarmID = Guid.Empty;

        public UserControlAnimalUnitsGrid()
            :base() 
        { 
            InitializeComponent();
        }

        /// <summary>
        /// Builds the fixed layout of both grids and must run before refreshAnimalUnits, which
        /// writes into rows 1–20 and reads the factor lists. An exception is shown in a message
        /// box, but the state grid is still disabled and Initialized set, so a partly built grid
        /// can remain.
        /// </summary>
        public void Init()
        {
            try
            {
                GridDataSource = new List<SnapPlus.DejaDAL.AnimalUnits>();
                AnimalType = new List<string>();
                StateFactor = new List<double>();
                FedFactor = new List<double>();
                labelCropYear.Text = "The crop year is " + CurrentCropYear.ToString();
                int rowHeight = 18;
                int rowCount = 21;

                dataGridViewAU.Rows.Clear();
                int labelIndex;
                // Row 0 of each grid is a worked example (0.005 × 150,000 = 750), styled grey and
                // bold italic; every later index calculation subtracts this row.
                DataGridViewRow exampleRow = new DataGridViewRow();
                exampleRow.Height = rowHeight;
                dataGridViewAU.Rows.Add(exampleRow);
                string exampleText = "Example - Broilers ( non-liquid manure):";
                dataGridViewAU.Rows[0].Cells[0].Value = exampleText;
                dataGridViewAU.Rows[0].Cells[1].Value = "0.005  x";
                dataGridViewAU.Rows[0].Cells[2].Value = "150,000";
                dataGridViewAU.Rows[0].Cells[3].Value = "= 750";
                dataGridViewAU.Rows[0].DefaultCellStyle.BackColor = Color.Gainsboro;
                dataGridViewAU.Rows[0].DefaultCellStyle.Font = new Font("Arial", 9.75f, FontStyle.Bold | FontStyle.Italic);
                dataGridViewAU.Rows[0].Cells[0].ReadOnly = true;
                dataGridViewAU.Rows[0].Cells[1].ReadOnly = true;
                dataGridViewAU.Rows[0].Cells[2].ReadOnly = true;

                GridDataSource.Clear();
                AnimalType.Clear();
                StateFactor.Clear();
                FedFactor.Clear();

                // Rows 1–20 take labels 0–19 of AnimalUnitsStr, so that list needs at least 20
                // entries; each label is looked up for its NR243 factor.
                for (int row = 1; row < rowCount; row++)
                {
                    string label = SnapPlus.Utility.Lists.Data.AnimalUnitsStr[row - 1];
                    DataGridViewRow gridRow = new DataGridViewRow();
                    gridRow.Height = rowHeight;
                    dataGridViewAU.Rows.Add(gridRow);
                    dataGridViewAU.Rows[row].Cells[0].Value = label;
                    SnapPlus.LookupDAL.MiscData_AnimalUnits animalUnit = SnapPlus.GetLookup.Data.getAnimalUnitsByLabel(label);
                    AnimalType.Add(animalUnit.AnimalType);
                    StateFactor.Add(animalUnit.EqFactorNR243);
                    dataGridViewAU.Rows[row].Cells[1].Value = animalUnit.EqFactorNR243.ToString() + "  x";
                    if (row == 1 || row == 7 || row > 16)
                        dataGridViewAU.Rows[row].Cells[0].Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
                    dataGridViewAU.Rows[row].Cells[1].Style.Alignment = DataGridViewContentAlignment.MiddleRight;
                    dataGridViewAU.Rows[row].Cells[2].Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
                    dataGridViewAU.Rows[row].Cells[3].Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
                    // Number and units start at "0"; the khaki number column is the only one the
                    // user edits.
                    dataGridViewAU.Rows[row].Cells[2].Value = "0";
                    dataGridViewAU.Rows[row].Cells[3].Value = "0";
                    dataGridViewAU.Rows[row].Cells[2].Style.BackColor = Color.Khaki;
                }

                dataGridViewAUFed.Rows.Clear();
                // Federal row 0 is the example and row 1 is a blank spacer, so federal data starts
                // at row 2.
                DataGridViewRow fedExampleRow = new DataGridViewRow();
                fedExampleRow.Height = rowHeight;
                dataGridViewAUFed.Rows.Add(fedExampleRow);
                dataGridViewAUFed.Rows[0].Cells[0].Value = "0.008  x";
                dataGridViewAUFed.Rows[0].Cells[1].Value = "150,000";
                dataGridViewAUFed.Rows[0].Cells[2].Value = "1,200";
                dataGridViewAUFed.Rows[0].DefaultCellStyle.BackColor = Color.Gainsboro;
                dataGridViewAUFed.Rows[0].DefaultCellStyle.Font = new Font("Arial", 9.75f, FontStyle.Bold | FontStyle.Italic);
                fedExampleRow = new DataGridViewRow();
                fedExampleRow.Height = rowHeight;
                dataGridViewAUFed.Rows.Add(fedExampleRow);
                dataGridViewAUFed.Rows[1].DefaultCellStyle.BackColor = Color.Gainsboro;

                // Federal rows 2–16 draw labels starting at index 1. Rows 3 and 4 each cover two
                // state labels and row 7 covers three, so labelIndex skips the extra labels and
                // the row is drawn taller to line up with the state rows it covers. Traced: row 2
                // uses label 1, row 3 labels 2–3, row 4 labels 4–5, row 5 label 6, row 6 label 7,
                // row 7 labels 8–10, rows 8–16 labels 11–19. Only the first label of a group
                // supplies its FedFactor, and label 0 has no federal row.
                rowCount = 15;
                labelIndex = 1;
                for (int i = 0; i < rowCount; i++)
                {
                    // Stops early if the label list runs out, leaving fewer federal rows and a
                    // shorter FedFactor list.
                    if (!(labelIndex < SnapPlus.Utility.Lists.Data.AnimalUnitsStr.Count))
                        break;
                    string label = SnapPlus.Utility.Lists.Data.AnimalUnitsStr[labelIndex++];
                    SnapPlus.LookupDAL.MiscData_AnimalUnits animalUnit = SnapPlus.GetLookup.Data.getAnimalUnitsByLabel(label);
                    FedFactor.Add(animalUnit.EqFactorFederal);
                    int row = i + 2;
                    DataGridViewRow fedRow = new DataGridViewRow();
                    if (row == 3)
                    {
                        labelIndex++;
                        fedRow.Height = 2 * rowHeight;
                    }
                    else if (row == 4)
                    {
                        labelIndex++;
                        fedRow.Height = 2 * rowHeight;
                    }
                    else if (row == 7)
                    {
                        labelIndex += 2;
                        fedRow.Height = 3 * rowHeight;
                    }
                    else
                        fedRow.Height = rowHeight;
                    dataGridViewAUFed.Rows.Add(fedRow);
                    dataGridViewAUFed.Rows[row].Cells[0].Value = animalUnit.EqFactorFederal.ToString() + "  x";
                    dataGridViewAUFed.Rows[row].Cells[1].Value = "0";
                    dataGridViewAUFed.Rows[row].Cells[2].Value = "0";
                    dataGridViewAUFed.Rows[row].Cells[0].Style.Alignment = DataGridViewContentAlignment.MiddleRight;
                    dataGridViewAUFed.Rows[row].Cells[1].Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
                    dataGridViewAUFed.Rows[row].Cells[2].Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
                }

                // Places the note over the blank spacer row 1 of the federal grid.
                labelFedNumbers.Left = dataGridViewAUFed.Left + 2;
                labelFedNumbers.Top = rowHeight + 2;
                labelFedNumbers.Height = rowHeight - 1;
            }
            catch (Exception ex)
            {
                MessageBox.Show("Exception Init AU: " + ex.Message);
            }
            dataGridViewAU.Enabled = false;
            Initialized = true;
        }

        /// <summary>
        /// F1 on this control opens the help topic with this fixed id.
        /// </summary>
        private void UserControlAnimalUnitsGrid_HelpRequested(object sender, HelpEventArgs hlpevent)
        {
            string topic = "508";
            SnapPlus.Utility.HelpTopics.SnapPlusHelp(this, topic);
        }

        /// <summary>
        /// Reloads only when the control becomes visible and a farm database is open, so returning
        /// to the tab picks up a changed farm or crop year; refreshAnimalUnits saves pending edits
        /// first.
        /// </summary>
        private void UserControlAnimalUnitsGrid_VisibleChanged(object sender, EventArgs e)
        {
            if (!this.Visible) return;
            if (SnapPlus.GetData.Data.isFarmDatabaseActive())
            {
                CurrentCropYear = SnapPlus.GetData.Data.getCurrentCropYear();
                refreshAnimalUnits(CurrentCropYear);
            }
        }

        private void UserControlAnimalUnitsGrid_Load(object sender, EventArgs e)
        {
            CurrentCropYear = SnapPlus.GetData.Data.getCurrentCropYear();
        }

        /// <summary>
        /// Saves pending data, then rebuilds GridDataSource for the given year. Requires Init to
        /// have built rows 1–20 and StateFactor. If no farm is active, the farm id is empty or the
        /// year is before 1981, it returns with the data source empty, the state grid disabled and
        /// Initialized false.
        /// </summary>
        public bool refreshAnimalUnits(int year)
        {
            bool result = false;
            saveCurrentAnimals();
            Initialized = false;
            FarmID = SnapPlus.GetData.Data.getCurrentFarmID();
            CurrentCropYear = year;
            GridDataSource.Clear();
            labelCropYear.Text = "The crop year is " + CurrentCropYear.ToString();
            dataGridViewAU.Enabled = false;

            if (!FarmsTab.Data.farmIsActive())
                return result;
            else if (FarmID.Equals(Guid.Empty))
                return result;
            else if (CurrentCropYear < 1981)
                return result;

            // Sorting by AnimalCode lets the loop below insert each missing code at its own
            // position.
            GridDataSource = SnapPlus.GetData.Data.getAnimalUnitsByYear(FarmID, CurrentCropYear).OrderBy(item => item.AnimalCode).ToList();
            // listIndex, passed to AddToList for each new record, starts at the data layer's index
            // of the code 0 record (0 if there is none) and moves to the index of each existing
            // record found in the loop.
            int listIndex = SnapPlus.GetData.Data.IndexOfAnimalUnit(FarmID, 0);
            if (listIndex < 0) listIndex = 0;

            for (int i = 0; i < 20; i++)
            {
                int code = i;
                int found = GridDataSource.FindIndex(item => item.AnimalCode == code);
                // A missing code gets a new blank record inserted at position i; since codes
                // 0..i-1 already fill positions 0..i-1, the list stays in code order as long as
                // the loaded codes are distinct and between 0 and 19.
                if (found < 0)
                {
                    SnapPlus.DejaDAL.AnimalUnits animalUnits = new SnapPlus.DejaDAL.AnimalUnits();
                    animalUnits.farmID = FarmID;
                    animalUnits.CropYear = CurrentCropYear;
                    animalUnits.AnimalType = SnapPlus.Utility.Lists.Data.AnimalUnitsStr[i];
                    animalUnits.AnimalCode = i;
                    GridDataSource.Insert(i, animalUnits);
                    SnapPlus.UpdateData.Data.AddToList(listIndex, animalUnits, false);
                }
                else
                {
                    int existingIndex = SnapPlus.GetData.Data.IndexOfAnimalUnit(FarmID, i);
                    if (!(existingIndex < 0)) listIndex = existingIndex;
                }
                int row = i + 1;
                // Row i+1 shows code i because row 0 is the example.
                dataGridViewAU.Rows[row].Cells[ColumnStateNumber.Index].Value = GridDataSource[i].StateNumber.ToString();
                dataGridViewAU.Rows[row].Cells[ColumnStateUnits.Index].Value = GridDataSource[i].StateUnits.ToString();
            }

            // Stores the newly added records before the refresh methods recompute and save again.
            SnapPlus.DataAccess.Data.Save(typeof(SnapPlus.DejaDAL.AnimalUnits), false);
            RefreshState();
            RefreshFed();
            SnapPlus.DataAccess.Data.Save(false);
            dataGridViewAU.Enabled = true;
            Initialized = true;
            return result;
        }

        /// <summary>
        /// Rewrites the number and units cells of rows 1 onward from GridDataSource, computing
        /// units as number × NR243 factor rounded half away from zero, e.g. 150,000 × 0.005 = 750.
        /// The units are only displayed here; the records' StateUnits keep their stored values. A
        /// grid row with no matching record is logged and left unfilled.
        /// </summary>
        private void RefreshState()
        {
            foreach (DataGridViewRow row in dataGridViewAU.Rows)
            {
                int index = row.Index - 1;
                if (index >= 0 && index < GridDataSource.Count)
                {
                    row.Cells[ColumnStateNumber.Index].Value = GridDataSource[index].StateNumber.ToString("N0");
                    double units = GridDataSource[index].StateNumber * StateFactor[index];
                    int roundedUnits = (int)Math.Round(units, 0, MidpointRounding.AwayFromZero);
                    row.Cells[ColumnStateUnits.Index].Value = roundedUnits.ToString("N0");
                }
                else if (!(index < 0))
                {
                    SnapPlus.Logging.Syslog.Log.WriteEntry("UsercontrolAnimalUnits:RefreshState()", "GridDataSource[" + index.ToString() + "] of [" + GridDataSource.Count.ToString() + "] index out of range", SnapPlus.Logging.Syslog.Log.Error);
                }
            }
            SnapPlus.DataAccess.Data.Save(false);
            saveCurrentAnimals();
        }

        /// <summary>
        /// Derives the federal columns by summing the state numbers of each group, multiplying by
        /// that group's federal factor and rounding half away from zero, then writes the rounded
        /// number and units into every record of the group. The mixed total is the sum of the
        /// records' stored StateUnits, while the non-mixed figure is the largest rounded federal
        /// units value, matching the on-screen notes to add all mixed rows but enter only the
        /// single highest non-mixed row.
        /// </summary>
        private void RefreshFed()
        {
            DataGridView grid = dataGridViewAUFed;
            List<double> stateNumbers = new List<double>();
            int totalMixed = 0;
            int highestNonMixed = 0;
            foreach (SnapPlus.DejaDAL.AnimalUnits animalUnits in GridDataSource)
            {
                stateNumbers.Add(animalUnits.StateNumber);
                totalMixed += animalUnits.StateUnits;
            }
            try
            {
                foreach (DataGridViewRow row in grid.Rows)
                {
                    int fedIndex = row.Index - 2;
                    // Rows 0 and 1 (example and spacer) land here, as would any row past the data;
                    // each time, the code 0 record, which has no federal row, gets federal values
                    // of zero. With an empty GridDataSource this throws, the catch logs it and
                    // both totals show 0.
                    if (fedIndex < 0 || !(fedIndex < GridDataSource.Count))
                    {
                        GridDataSource[0].FederalNumber = 0;
                        GridDataSource[0].FederalUnits = 0;
                    }
                    else
                    {
                        List<int> stateIndices = new List<int>();
                        // Maps each federal row to the state record indices it covers, the same
                        // grouping Init used for labels, and the default maps rows 8–16 to records
                        // 11–19. E.g. records 8, 9 and 10 holding 100, 50 and 30 animals give row
                        // 7 a number of 180 and units of 180 × FedFactor[5], rounded.
                        switch (row.Index)
                        {
                            case 2:
                                stateIndices.Add(1);
                                break;
                            case 3:
                                stateIndices.Add(2);
                                stateIndices.Add(3);
                                break;
                            case 4:
                                stateIndices.Add(4);
                                stateIndices.Add(5);
                                break;
                            case 5:
                                stateIndices.Add(6);
                                break;
                            case 6:
                                stateIndices.Add(7);
                                break;
                            case 7:
                                stateIndices.Add(8);
                                stateIndices.Add(9);
                                stateIndices.Add(10);
                                break;
                            default:
                                stateIndices.Add(row.Index + 3);
                                break;
                        }
                        double number = 0d;
                        foreach (int stateIndex in stateIndices)
                            if (stateIndex < stateNumbers.Count) number += stateNumbers[stateIndex];
                        double units = 0d;
                        if (fedIndex < FedFactor.Count)
                        {
                            units = number * FedFactor[fedIndex];
                        }
                        int roundedNumber = (int)Math.Round(number, 0, MidpointRounding.AwayFromZero);
                        int roundedUnits = (int)Math.Round(units, 0, MidpointRounding.AwayFromZero);
                        if (roundedUnits > highestNonMixed) highestNonMixed = roundedUnits;
                        foreach (int stateIndex in stateIndices)
                        {
                            if (stateIndex < GridDataSource.Count)
                            {
                                GridDataSource[stateIndex].FederalNumber = roundedNumber;
                                GridDataSource[stateIndex].FederalUnits = roundedUnits;
                            }
                        }
                        row.Cells[ColumnFedNumber.Index].Value = roundedNumber.ToString();
                        row.Cells[ColumnFedUnits.Index].Value = roundedUnits.ToString();
                    }
                }
            }
            catch (Exception ex)
            {
                SnapPlus.Logging.Syslog.Log.WriteEntry(ex.Message, "UsercontrolAnimalUnits:RefreshFed()", SnapPlus.Logging.Syslog.Log.Error);
            }
            labelAU_TotalMixed.Text = totalMixed.ToString("N0");
            labelAU_TotalNonMixed.Text = highestNonMixed.ToString("N0");
            grid.ClearSelection();
            saveCurrentAnimals();
        }

        /// <summary>
        /// Zeros the state and federal values of every record in place, keeping the records
        /// themselves, then saves and redraws both grids from the zeros.
        /// </summary>
        private void ClearAll()
        {
            foreach (SnapPlus.DejaDAL.AnimalUnits animalUnits in GridDataSource)
            {
                animalUnits.StateNumber = 0;
                animalUnits.StateUnits = 0;
                animalUnits.FederalNumber = 0;
                animalUnits.FederalUnits = 0;
            }
            saveCurrentAnimals();
            RefreshState();
            RefreshFed();
        }

        private void DeleteAll()
        {
            // Clears only after OK; Cancel leaves everything unchanged.
            if (MessageBox.Show("Delete all Animal Unit records for " + CurrentCropYear.ToString() + " - Continue?", "Copy from manure production", MessageBoxButtons.OKCancel) == DialogResult.OK)
                ClearAll();
        }

        /// <summary>
        /// Returns whatever the data layer's Save reports; called after most changes to the
        /// records.
        /// </summary>
        public int saveCurrentAnimals()
        {
            int saved = SnapPlus.DataAccess.Data.Save(false);
            return saved;
        }

        /// <summary>
        /// Adds each manure-production animal count for the farm and year onto the matching record
        /// and returns the messages it logged. If any record already has animals, the user must
        /// confirm and all values are zeroed first; Cancel returns an empty log with nothing
        /// changed.
        /// </summary>
        private List<string> CopyFromManureProduction()
        {
            List<string> log = new List<string>();
            int total = 0;
            Guid farmID;
            int copiedCount;
            foreach (SnapPlus.DejaDAL.AnimalUnits animalUnits in GridDataSource)
            {
                total += animalUnits.StateNumber;
            }
            if (total > 0)
            {
                if (MessageBox.Show("This action will zero all current records and replace them with the manure production values - Continue?", "Copy from manure production", MessageBoxButtons.OKCancel) == DialogResult.Cancel)
                    return log;
                ClearAll();
            }
            farmID = SnapPlus.GetData.Data.getCurrentFarmID();
            if (farmID.Equals(Guid.Empty))
            {
                log.Add(" FarmID is not set");
            }
            if (CurrentCropYear < 1981)
            {
                log.Add("Crop Year is not set.");
            }
            copiedCount = 0;
            // Copying runs only when the farm and year checks added no messages.
            if (!(log.Count > 0))
            {
                total = 0;
                List<SnapPlus.DejaDAL.NutrientProduction> production = SnapPlus.GetData.Data.getManureProduction(farmID, CurrentCropYear);
                foreach (SnapPlus.DejaDAL.NutrientProduction source in production)
                {
                    int index = -1;
                    SnapPlus.LookupDAL.MiscData_AnimalUnits animalUnit = SnapPlus.GetLookup.Data.getAnimalUnitsByType(source.animalType);
                    // A lookup record flagged IsDirty is treated as an unknown animal type.
                    if (animalUnit.IsDirty)
                    {
                        log.Add("Unknown animal type '" + source.animalType + "'.");
                    }
                    else
                    {
                        string animalLabel = animalUnit.AnimalLabel;
                        // Labels are matched by substring in this order and the first match wins,
                        // so the order matters wherever a label could contain more than one key.
                        if (animalLabel.Contains("Dairy/Beef")) index = 0;
                        else if (animalLabel.Contains("Milking")) index = 1;
                        else if (animalLabel.Contains("Heifers (800")) index = 2;
                        else if (animalLabel.Contains("Heifers (400")) index = 3;
                        else if (animalLabel.Contains("Steers")) index = 4;
                        else if (animalLabel.Contains("Bulls")) index = 5;
                        else if (animalLabel.Contains("Veal Calves")) index = 6;
                        else if (animalLabel.Contains("Pigs (55")) index = 8;
                        else if (animalLabel.Contains("Sows")) index = 9;
                        else if (animalLabel.Contains("Boars")) index = 10;
                        else if (animalLabel.Contains("Pigs (Up")) index = 7;
                        else if (animalLabel.Contains("Turkeys")) index = 16;
                        else if (animalLabel.Contains("Sheep")) index = 17;
                        else if (animalLabel.Contains("Horses")) index = 18;
                        else if (animalLabel.Contains("Goats")) index = 19;
                        else if (animalLabel.Contains("Layers"))
                        {
                            // Poultry is split by manure handling: more than 50% collected as
                            // solid goes to its own record (11 layers, 12 broilers, 15 ducks);
                            // otherwise layers and broilers share record 13 and ducks use 14.
                            // Exactly 50% counts as not solid.
                            if (source.PctCollectedAsSolid > 50d) index = 11; else index = 13;
                        }
                        else if (animalLabel.Contains("Broilers"))
                        {
                            if (source.PctCollectedAsSolid > 50d) index = 12; else index = 13;
                        }
                        else if (animalLabel.Contains("Ducks"))
                        {
                            if (source.PctCollectedAsSolid > 50d) index = 15; else index = 14;
                        }
                        else
                        {
                            log.Add("Unknown animal type '" + source.animalType + "'.");
                        }

                        // Sources that map to the same record add up, and units are recomputed on
                        // the running total, e.g. two sources of 100,000 at a factor of 0.005 give
                        // 200,000 animals and 1,000 units. Sources with zero or negative counts
                        // are skipped without a message.
                        if (index >= 0 && source.AnimalNumber > 0)
                        {
                            copiedCount++;
                            GridDataSource[index].StateNumber += source.AnimalNumber;
                            double units = GridDataSource[index].StateNumber * StateFactor[index];
                            int roundedUnits = (int)Math.Round(units, 0, MidpointRounding.AwayFromZero);
                            GridDataSource[index].StateUnits = roundedUnits;
                        }
                    }
                }
                RefreshState();
                RefreshFed();
            }
            else
            {
                // Reached only when the farm or year check failed; this note is placed before
                // those messages.
                log.Insert(0, "Note: There are no 'Manure Production' animals to copy.");
            }
            // The log, including unknown types, is shown in a modal list dialog that is disposed
            // once closed.
            if (log.Count > 0)
            {
                SnapPlusV2.Dialogs.DialogShowList dialog = new SnapPlusV2.Dialogs.DialogShowList();
                dialog.Init("Copy from manure production - Log", log);
                dialog.ShowDialog(this);
                dialog.Dispose();
            }
            return log;
        }

        /// <summary>
        /// Turns the edited text into a whole animal count and its units. Text that does not parse,
        /// and negative values after their message, become 0, so a bad entry clears the row rather
        /// than keeping the old value. A value such as 2.5 rounds to 3 before it is multiplied by
        /// the row's NR243 factor.
        /// </summary>
        private void dataGridViewAU_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            int column = e.ColumnIndex;
            int row = e.RowIndex;
            int index = row - 1;
            // Ignores header cells and the example row 0.
            if (column < 0 || index < 0) return;
            DataGridView grid = sender as DataGridView;
            string text = "";
            if (grid.Rows[row].Cells[column].Value != null)
                text = grid.Rows[row].Cells[column].Value.ToString();
            double value = 0d;
            int number = 0;
            int units = 0;
            if (double.TryParse(text, out value))
            {
                if (value < 0d)
                {
                    string message = value.ToString() + " is" + NegativeError;
                    MessageBox.Show(message);
                }
                else
                {
                    number = (int)Math.Round(value, 0, MidpointRounding.AwayFromZero);
                    double rawUnits = number * StateFactor[index];
                    units = (int)Math.Round(rawUnits, 0, MidpointRounding.AwayFromZero);
                }
            }
            grid.Rows[row].Cells[ColumnStateNumber.Index].Value = number.ToString();
            grid.Rows[row].Cells[ColumnStateUnits.Index].Value = units.ToString();
            // Unlike RefreshState, this stores the units on the record, which is what RefreshFed
            // sums into the mixed total.
            GridDataSource[index].StateNumber = number;
            GridDataSource[index].StateUnits = units;
            grid.Refresh();
            // Regroups the federal rows from the new number and saves.
            RefreshFed();
        }

        /// <summary>
        /// Keeps the cursor in the number column: any selection in the state grid moves to the
        /// StateNumber cell of the same row, and row 0 is pushed to row 1 so the example row cannot
        /// be chosen.
        /// </summary>
        private void dataGridViewAU_SelectionChanged(object sender, EventArgs e)
        {
            if (!Initialized) return;
            if (sender != dataGridViewAU) return;
            if (DisableSelectionChanged) return;
            DataGridView grid = sender as DataGridView;
            if (grid.CurrentCell == null) return;
            if (grid.Rows.Count < 1) return;
            // Set before assigning CurrentCell, which raises SelectionChanged again; the nested
            // call returns at the guard above.
            DisableSelectionChanged = true;
            try
            {
                int column = ColumnStateNumber.Index;
                int row = grid.CurrentCell.RowIndex;
                if (row < 1)
                    row = 1;
                else if (!(row < grid.Rows.Count))
                    row = grid.Rows.Count - 1;
                if (row >= 0 && row < grid.Rows.Count)
                    grid.CurrentCell = grid.Rows[row].Cells[column];
            }
            catch (Exception ex)
            {
                SnapPlus.Logging.Syslog.Log.WriteEntry(ex.Message, "AU selection changed", SnapPlus.Logging.Syslog.Log.Error);
            }
            DisableSelectionChanged = false;
        }

        /// <summary>
        /// The federal grid is display only: any selection moves the current cell to the blank
        /// spacer row 1 and clears the highlight.
        /// </summary>
        private void dataGridViewAUFed_SelectionChanged(object sender, EventArgs e)
        {
            if (!Initialized) return;
            if (DisableSelectionChanged) return;
            DataGridView grid = sender as DataGridView;
            if (grid.CurrentCell == null) return;
            DisableSelectionChanged = true;
            try
            {
                if (grid.Rows.Count > 1)
                {
                    grid.CurrentCell = grid.Rows[1].Cells[0];
                    grid.ClearSelection();
                }
            }
            catch (Exception ex)
            {
                SnapPlus.Logging.Syslog.Log.WriteEntry(ex.Message, "AU Fed selection changed", SnapPlus.Logging.Syslog.Log.Error);
            }
            DisableSelectionChanged = false;
        }

        /// <summary>
        /// Saves when focus leaves the state grid.
        /// </summary>
        private void dataGridViewAU_Leave(object sender, EventArgs e)
        {
            saveCurrentAnimals();
        }

        private void buttonAU_Copy_Click(object sender, EventArgs e)
        {
            CopyFromManureProduction();
        }

        private void buttonAU_DeleteAll_Click(object sender, EventArgs e)
        {
            DeleteAll();
        }

        /// <summary>
        /// Opens the worksheet reference only for this link; a failure to open is logged, not
        /// shown.
        /// </summary>
        private void linkNR243AnimalUnitsWorksheet_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            string reference = "";
            if (sender == linkNR243AnimalUnitsWorksheet)
                reference = SnapPlus.Utility.References.DNR_NR243_Animal_Units;
            try
            {
                if (reference.Length > 0)
                    SnapPlus.Utility.References.Open(reference);
            }
            catch (Exception ex)
            {
                SnapPlus.Logging.Syslog.Log.WriteEntry(ex.Message, SnapPlus.Logging.Syslog.Log.Error);
            }
        }
    }
}

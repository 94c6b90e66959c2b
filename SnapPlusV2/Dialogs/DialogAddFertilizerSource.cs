/*
 * Collects the details of a new fertilizer source in a modal dialog and returns them as a
 * TAddNutrientSourceOutput. The constructor stores the dry and liquid formulation names, and Load
 * runs Init, which calls Reset, which calls Bind; Reset runs again whenever the Dry/Liquid choice
 * changes. All editing centres on a single grid row, GridDataSource[0], which CopyTo calls in
 * Reset, updateNIandSR, the combo handler and getResults keep in step with
 * MyOutput.FertilizerRecord. The IsBinding flag, and the CellValueChanged handler being detached
 * for a while, stop writes made by code from re-entering the edit handlers. OK validates the name
 * and nutrients and sets DialogResult.OK, after which the caller reads getResults.
 */
namespace SnapPlusV2.Dialogs
{
    #region Imports

        using System;
        using System.Collections.Generic;
        using System.Drawing;
        using System.Windows.Forms;
        using SnapPlus;
        using SnapPlus.UI.ControlLibrary;
        using SnapPlus.Utility;
        using static SnapPlus.Logging.Syslog;
    #endregion
    public partial class DialogAddFertilizerSource : System.Windows.Forms.Form
    {
        /// <summary>
        /// cropYear goes through the CurrentCropYear setter, and solids and liquids later fill the
        /// combo list in Reset. Both lists must be non-null, because AddRange throws on null.
        /// </summary>
        public DialogAddFertilizerSource(int cropYear, List<string> solids, List<string> liquids)
        {
            InitializeComponent();
            // The setter keeps only years 1981 through 2099. For example, 1975 or 2100 is replaced
            // by the crop year from SnapPlus.GetData.
            CurrentCropYear = cropYear;
            TheSolids.AddRange(solids);
            TheLiquids.AddRange(liquids);
            // The dialog starts on Dry when there are at least as many dry names as liquid ones.
            // For example, 4 dry and 4 liquid gives Dry, 2 dry and 5 liquid gives Liquid, and two
            // empty lists give Dry.
            IsSolid = TheSolids.Count >= TheLiquids.Count;
        }

        #region UI Events
        private void DialogAddFertilizerSource_Load(object sender, EventArgs e)
        {
            // Init builds the grid row and bindings for the IsSolid value chosen in the
            // constructor.
            this.Init();

            // The handlers are detached so that setting Checked below does not call Reset once for
            // each radio button.
            radioButtonLiquid.CheckedChanged -= radioButton_CheckChanged;
            radioButtonDry.CheckedChanged -= radioButton_CheckChanged;

            radioButtonDry.Checked = IsSolid;
            radioButtonLiquid.Checked = !IsSolid;

            radioButtonLiquid.CheckedChanged += radioButton_CheckChanged;
            radioButtonDry.CheckedChanged += radioButton_CheckChanged;

            // Runs Reset once more now that the radio buttons match IsSolid, so the grid, the
            // combo list and the density column reflect the starting choice.
            radioButton_CheckChanged(null, null);
        }
        /// <summary>
        /// Returns the result of Reset, and through it of Bind; Load ignores this value.
        /// </summary>
        private bool Init()
        {
            this.IsNewSource = false;
            this.IsNewName = false;
            // GridDataSource and MyOutput are created only here, so Reset, Bind and every handler
            // that indexes GridDataSource[0] depend on Init having run first.
            this.GridDataSource = new List<SnapPlus.DejaDAL.FertilizerSources>();
            this.MyOutput = new TAddNutrientSourceOutput();
            MyOutput.AnalysisDate = "";
            // Reset later overwrites the row's density with 1 or 11 depending on IsSolid. The
            // record keeps this starting value until updateNIandSR copies the row back into it.
            MyOutput.FertilizerRecord.LiquidDensity = 11.0;
            this.ColumnNI.HeaderText = "NO₃ Inh.";
            // Column styling is applied once here; Reset only changes column visibility and
            // widths.
            SetupGridDetails();
            // Class code 1 selects the fertilizer branch of areValidInputs and makes getResults
            // copy the grid row into the record. Any other code would use the nutrient-source name
            // checks instead.
            MyOutput.NutrientClassCode = 1;
            this.MyType = "Fertilizer";
            return this.Reset();
        }
        #endregion UI Events

        #region Public methods
        /// <summary>
        /// Sets the window title from caption and the large heading label from title, replacing the
        /// designer defaults.
        /// </summary>
        public void SetCaptionAndTitle(string caption, string title)
        {
            this.Text = caption;
            labelCaption.Text = title;
        }
        /// <summary>
        /// Rebinds the name text box to MyOutput.SourceName, the combo to MyOutput.GroupList and
        /// the grid to GridDataSource. Returns false when the binding throws.
        /// </summary>
        public bool Bind()
        {
            // While IsBinding is true, the validating, value-changed and combo handlers return at
            // once, so the rebinding below does not count as a user edit.
            IsBinding = true;
            bool isOK = true;

            // Old bindings are cleared first because Reset calls Bind again and again, and adding
            // a second Text binding for the same text box property raises an exception.
            textBoxFertilizerName.DataBindings.Clear();
            this.comboBoxFertilizer.DataSource = null;

            this.dataGridViewFertilizer.DataBindings.Clear();
            this.dataGridViewFertilizer.DataSource = null;

            // Grid columns come only from the designer; without this line the binding would add a
            // column for every public property of FertilizerSources.
            dataGridViewFertilizer.AutoGenerateColumns = false;

            try
            {
                System.Windows.Forms.BindingSource gridBindingSource = new System.Windows.Forms.BindingSource();
                int rowIndex = MyOutput.NutrientClassCode;

                // Databind the Fertilizer Selection
                textBoxFertilizerName.DataBindings.Add("Text", MyOutput, "SourceName");
                comboBoxFertilizer.DataSource = MyOutput.GroupList;

                // Databind the DataGrid
                gridBindingSource.DataSource = GridDataSource;
                dataGridViewFertilizer.DataSource = gridBindingSource;
                dataGridViewFertilizer.Refresh();
            }
            catch (Exception ex)
            {
                isOK = false;
                Log.WriteEntry(ex.Message, className + "Bind()", Log.Error);
            }

            // The NI and SR columns have no DataPropertyName, so their cells are filled by hand.
            // With UseCheckBox at its declared false, they show the text "no" here, and later the
            // "Yes" or "no" written by updateNIandSR.
            if(UseCheckBox)
            {
                dataGridViewFertilizer.Rows[0].Cells[ColumnNI.Index].Value = false;
                dataGridViewFertilizer.Rows[0].Cells[ColumnSR.Index].Value = false;
            }
            else
            {
                dataGridViewFertilizer.Rows[0].Cells[ColumnNI.Index].Value = "no";
                dataGridViewFertilizer.Rows[0].Cells[ColumnSR.Index].Value = "no";
            }

            IsBinding = false;

            return isOK;
        }
        /// <summary>
        /// Replaces each column's cell style. N, P2O5, K2O, S, Mg, Ca and Density become
        /// right-aligned double columns, and the remaining NI and SR columns become centred text.
        /// </summary>
        private void SetupGridDetails()
        {
            DataGridView control = dataGridViewFertilizer;
            //set header and column text alignment

            for (int i = 0; i < control.ColumnCount; i++)
            {
                // A fresh style is made for each column, so the designer's Format and NullValue
                // settings for that column no longer apply after this loop.
                System.Windows.Forms.DataGridViewCellStyle style = new System.Windows.Forms.DataGridViewCellStyle();

                style.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;

                if ((i == ColumnDensity.Index) || (i == PctS.Index) || (i == PctMg.Index) || (i == PctCa.Index))
                {
                    // The Density, N, P2O5 and K2O headers are bold; the S, Mg, Ca, NI and SR
                    // headers are regular.
                    if (i == ColumnDensity.Index)
                        control.Columns[i].HeaderCell.Style.Font = new System.Drawing.Font(control.DefaultCellStyle.Font, FontStyle.Bold);
                    else
                        control.Columns[i].HeaderCell.Style.Font = new System.Drawing.Font(control.DefaultCellStyle.Font, FontStyle.Regular);

                    control.Columns[i].ValueType = typeof(double);
                    control.Columns[i].DefaultCellStyle = style;

                }
                else if ((i == PctN.Index) || (i == PctP2O5.Index) || (i == PctK2O.Index))
                {
                    control.Columns[i].HeaderCell.Style.Font = new System.Drawing.Font(control.DefaultCellStyle.Font, FontStyle.Bold);
                    control.Columns[i].ValueType = typeof(double);
                    control.Columns[i].DefaultCellStyle = style;
                }
                else
                {
                    style.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
                    control.Columns[i].HeaderCell.Style.Font = new System.Drawing.Font(control.DefaultCellStyle.Font, FontStyle.Regular);
                    control.Columns[i].DefaultCellStyle = style;
                }
            }

            // Header visual styles must be off, or the themed renderer ignores the blue,
            // underlined header style set below.
            control.EnableHeadersVisualStyles = false;
            DataGridViewCellStyle dgvCS1 =
                    new DataGridViewCellStyle()
                    {
                        ForeColor = Color.Blue,
                        Font = new Font(control.Font, FontStyle.Bold | FontStyle.Underline),
                    };

            dgvCS1.Alignment = DataGridViewContentAlignment.MiddleCenter;
            // The NI and SR headers look like links because a click on any header opens a
            // reference document through dataGridViewFertilizer_ColumnHeaderMouseClick.
            ColumnNI.HeaderCell.Style = dgvCS1;
            ColumnSR.HeaderCell.Style = dgvCS1;
        }
        /// <summary>
        /// Rebuilds the single grid row from MyOutput.FertilizerRecord for the current IsSolid,
        /// refills the formulation list, sets column visibility and widths, then rebinds. Grid
        /// edits that have not yet been copied into the record are replaced.
        /// </summary>
        private bool Reset()
        {
            bool isOK = true;

            //Grid
            GridDataSource.Clear();
            SnapPlus.DejaDAL.FertilizerSources aSource = new SnapPlus.DejaDAL.FertilizerSources();
            MyOutput.FertilizerRecord.IsSolid = IsSolid;
            // The row starts as a copy of the record, then both flags are cleared, so every Reset
            // begins with NI and SR off.
            SnapPlus.Utility.Classes.CopyTo(MyOutput.FertilizerRecord, aSource);
            aSource.Nitrification = false;
            aSource.SlowRelease = false;
            GridDataSource.Add(aSource);

            DataGridView control = dataGridViewFertilizer;

            // GroupList is refilled in place; the combo shows it once Bind sets it as the
            // DataSource.
            MyOutput.GroupList.Clear();
            if (IsSolid)
                MyOutput.GroupList.AddRange(TheSolids);
            else
                MyOutput.GroupList.AddRange(TheLiquids);

            // Add an empty one so they can put in a new value
            MyOutput.GroupList.Insert(0, "");

            // Make the Density 11 for liquids
            dataGridViewFertilizer.Columns["ColumnDensity"].Visible = !IsSolid;
            // Solids get a density of 1 with the column hidden. Liquids get 11, which lies inside
            // the 5 to 13 range that CellValidating enforces on edits.
            if (IsSolid)
                GridDataSource[0].LiquidDensity = 1;
            else
                GridDataSource[0].LiquidDensity = 11.0;

            control.Refresh();
            // Slow release is offered only for dry fertilizers, so the SR column is hidden for
            // liquids.
            ColumnSR.Visible = IsSolid;
            int columnWidth = 50;
            // Each hidden column among NI, SR and Density adds 10 pixels to the other columns,
            // capped at 15 when Density is hidden and at 10 when it is shown. Dry: SR is shown and
            // Density hidden, giving 10, so each non-density column becomes 60. Liquid: SR is
            // hidden and Density shown, again giving 10 and 60.
            int addWidthNI = 0;
            if (!ColumnNI.Visible)
                addWidthNI += 10;
            if (!ColumnSR.Visible)
                addWidthNI += 10;
            if (!ColumnDensity.Visible)
                addWidthNI += 10;
            if (addWidthNI > 0)
            {
                if (!ColumnDensity.Visible)
                {
                    if (addWidthNI > 15)
                        addWidthNI = 15;
                }
                else
                {
                    if (addWidthNI > 10)
                        addWidthNI = 10;
                }
                // Hidden columns other than Density also get the new width; Density keeps its
                // designer width.
                for (int i = 0; i < control.Columns.Count; i++)
                {
                    if (i != ColumnDensity.Index)
                    {
                        control.Columns[i].Width = columnWidth + addWidthNI;
                    }
                }
            }

            // Focus goes to the name box, the first required entry.
            this.ActiveControl = textBoxFertilizerName;
            if (isOK) isOK = Bind();
            // IsBinding wraps the deselection, so any guarded handler ignores the step that leaves
            // the combo blank after binding.
            IsBinding = true;
            comboBoxFertilizer.SelectedIndex = -1;
            IsBinding = false;

            return isOK;
        }
        /// <summary>
        /// Returns true when theName may be saved. With code 1, the NI and SR suffixes are added to
        /// a local copy of the name before it is checked against the shared and user fertilizer
        /// lists, and at least one of N, P2O5, K2O or S must be 0.1 or more. A message explains
        /// each failure.
        /// </summary>
        private bool areValidInputs(string theName, int code)
        {
            bool isOK = true;
            // An empty name fails at once; callers trim first, so a name of only spaces also fails
            // here.
            if (theName.Length.Equals(0))
            {
                string message = MyType + " name may not be blank.\r\n\r\nEnter a name or 'Cancel'.";
                MessageBox.Show(this, message);
                isOK = false;
            }
            else if (!code.Equals(1))
            {
                // The non-fertilizer branch fails when the name matches a stored nutrient source
                // or a known nutrient name.
                Guid farmId = Guid.Empty;
                SnapPlus.DejaDAL.NutrientSources nutrientSource = SnapPlus.GetData.Data.getNutrientSource(farmId, theName, int.MaxValue);
                int nameIndex = SnapPlus.GetData.Data.IndexOfNutrientName(theName);
                IsNewName = nameIndex < 0;
                // An empty ID from getNutrientSource means no stored source has this name.
                IsNewSource = nutrientSource.ID.Equals(Guid.Empty);
                if (!IsNewSource || !IsNewName)
                {
                    string message = MyType + " name already exists, enter another";
                    MessageBox.Show(this, message);
                    isOK = false;
                }
            }
            else
            {
                //Check if NI or SR should be added to the name
                SnapPlus.DejaDAL.FertilizerSources source = GridDataSource[0];

                bool tempNI = source.Nitrification;
                bool tempSR = source.SlowRelease;

                // For example, "28-0-0" with NI on is checked as "28-0-0 Nitr. Inhib.", while a
                // name that already ends with that suffix is left as it is.
                if ((source.Nitrification) && (!theName.EndsWith(" Nitr. Inhib.")))
                    theName += " Nitr. Inhib.";
                if ((source.SlowRelease) && (!theName.EndsWith(" Slow Release")))
                    theName += " Slow Release";
                // The shared list is checked before the user's own list, so the message names the
                // list that holds the duplicate.
                int shareIndex = SnapPlus.GetShared.Data.IndexOfFertilizerName(theName);
                int myIndex = SnapPlus.GetData.Data.IndexOfFertilizerName(theName);
                if (shareIndex >= 0)
                {
                    string message = MyType + " name already exists in shared fertilizers.\r\n\r\nEnter another name or 'Cancel'.";
                    MessageBox.Show(this, message);
                    isOK = false;
                }
                else if(myIndex >= 0)
                {
                    string message = MyType + " name already exists in your fertilizers.\r\n\r\nEnter another name or 'Cancel'.";
                    MessageBox.Show(this, message);
                    isOK = false;
                }
                else if ((source.N < 0.1) && (source.P2O5 < 0.1) && (source.K2O < 0.1) && (source.S < 0.1))
                {
                    // Mg and Ca are not counted, so a source with only 20% Mg still fails, and
                    // values below 0.1 count as missing.
                    string message = MyType + " missing values for N, P2O5, K2O and S.\r\n\r\nEnter values or 'Cancel'.";
                    MessageBox.Show(this, message);
                    isOK = false;
                }

                // Only a name that passed every check is written to the row, including any suffix
                // added above.
                if(isOK)
                    source.fertilizerName = theName;
            }

            return isOK;
        }
        /// <summary>
        /// Shows the Density column only when the row is liquid. It is called after the combo
        /// copies in a formulation, whose IsSolid may differ from the radio buttons.
        /// </summary>
        private void SetGridValues()
        {
            DataGridView control = dataGridViewFertilizer;
            if (GridDataSource.Count > 0)
            {
                SnapPlus.DejaDAL.FertilizerSources source = GridDataSource[0];
                control.Columns[ColumnDensity.Index].Visible = !source.IsSolid;
            }
            control.Refresh();
        }
        /// <summary>
        /// Writes the row's NI and SR flags into their display cells, then copies the whole row
        /// into MyOutput.FertilizerRecord, so the record follows every toggle.
        /// </summary>
        private void updateNIandSR(DataGridView control)
        {
            if (GridDataSource == null || GridDataSource.Count.Equals(0)) return;
            //Set the Source values.
            SnapPlus.DejaDAL.FertilizerSources source = GridDataSource[0];

            // 11646 - Handle when the green cells are pressed for NI and SP and if valid, udpate the grid.
            control.CellValueChanged -= dataGridViewFertilizer_CellValueChanged;
            // CellValueChanged is detached around the cell writes, so writing "Yes" or "no" does
            // not re-enter the value-changed handler.
            if (UseCheckBox)
            {
                control.Rows[0].Cells[ColumnNI.Index].Value = source.Nitrification;
                control.Rows[0].Cells[ColumnSR.Index].Value = source.SlowRelease;
            }
            else
            {
                bool isNLessZero = GridDataSource[0].N > 0; // If there is no N we can not use either then...
                if (source.Nitrification)
                    control.Rows[0].Cells[ColumnNI.Index].Value = "Yes";
                else
                    control.Rows[0].Cells[ColumnNI.Index].Value = "no";

                if (source.SlowRelease)
                    control.Rows[0].Cells[ColumnSR.Index].Value = "Yes";
                else
                    control.Rows[0].Cells[ColumnSR.Index].Value = "no";
            }
            control.CellValueChanged += dataGridViewFertilizer_CellValueChanged;
            control.Refresh();

            // 11646 - deal with update the form data
            Guid guid = MyOutput.FertilizerRecord.ID;
            // CopyTo would overwrite the record's ID with the row's ID, so the record's ID is
            // saved before the copy and restored after it.
            SnapPlus.Utility.Classes.CopyTo(source, MyOutput.FertilizerRecord);
            MyOutput.FertilizerRecord.ID = guid;

        }
        /// <summary>
        /// Checks an NI or SR flag that was just switched on for the current cell. When getPMessage
        /// gives no text, or text that contains \x07, it returns false and turns the flag back off.
        /// NI and SR are kept mutually exclusive.
        /// </summary>
        private bool ValidatingCheckboxCells(DataGridView control)
        {
            bool isOK = true;
            if (control == null || control.CurrentCell == null) return isOK;
            int rowIndex = control.CurrentCell.RowIndex;
            int columnIndex = control.CurrentCell.ColumnIndex;
            if (rowIndex < 0 || columnIndex < 0) return isOK;
            // Only NI and SR cells are checked; any other current cell returns true unchanged.
            if (!columnIndex.Equals(ColumnNI.Index) && !columnIndex.Equals(ColumnSR.Index)) return isOK;
            if (GridDataSource == null || GridDataSource.Count.Equals(0)) return isOK;
            SnapPlus.DejaDAL.FertilizerSources rd = GridDataSource[0];

            bool newValue = rd.Nitrification;
            if (columnIndex.Equals(ColumnSR.Index)) newValue = rd.SlowRelease;

            // Turning a flag off needs no checks, so only a flag that is now true goes through the
            // message logic.
            if (newValue)
            {
                // Check if ok
                string caption1 = "Fertilizer - Nitrification Inhibitors";
                string caption2 = "Fertilizer - Slow-release";
                string messageNI = "A Nitrification inhibitor may only be used when\r\n\tthe % N is greater than 0.";
                string messageSR = "Slow release may only be used when\r\n\tthe % N is greater than 0.";
                string message0 = "You may not select Nitrification inhibitor AND Slow-release.";
                string caption = "";
                string message = "";

                if (columnIndex.Equals(ColumnNI.Index) & newValue)
                {
                    caption = caption1;
                    // getPMessage gets true as its second argument for NI and false for SR, and
                    // its text is shown to the user when the flag is accepted.
                    message = SnapPlus.GetData.Data.getPMessage(rd, true, true);
                    if ((string.IsNullOrWhiteSpace(message)) || (message.Contains("\x07")))
                    {
                        rd.Nitrification = false;
                        isOK = false;
                        // In the \x07 case, the returned text is replaced with the fixed "% N
                        // greater than 0" message.
                        if (message.Contains("\x07")) message = messageNI;
                    }
                    else if (rd.SlowRelease)
                    {
                        // For example, with SR on and NI just turned on, the user sees the "may
                        // not select both" line followed by the returned message, and SR is then
                        // cleared.
                        message = message0 + "\r\n\r\n" + message;
                    }
                    // This runs whether NI was accepted or refused, so selecting NI always leaves
                    // SR off.
                    rd.SlowRelease = false;
                }
                else if (columnIndex.Equals(ColumnSR.Index) & newValue)
                {
                    caption = caption2;
                    message = SnapPlus.GetData.Data.getPMessage(rd, false, true);
                    if ((string.IsNullOrWhiteSpace(message)) || (message.Contains("\x07")))
                    {
                        rd.SlowRelease = false;
                        isOK = false;
                        if (message.Contains("\x07")) message = messageSR;
                    }
                    else if (rd.Nitrification)
                    {
                        message = message0 + "\r\n\r\n" + message;
                    }
                    // Likewise, selecting SR always clears NI, even when SR itself is refused.
                    rd.Nitrification = false;
                }
                // Refreshes the display cells and the record after a flag was turned back off or
                // cleared.
                updateNIandSR(control);
                if (!string.IsNullOrWhiteSpace(message))
                {
                    MessageBox.Show(this, message, caption, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
            }
            return isOK;
        }
        /// <summary>
        /// Returns MyOutput. For fertilizers, the row's analysis, the text box name and the NI and
        /// SR flags are first copied into FertilizerRecord.
        /// </summary>
        public TAddNutrientSourceOutput getResults()
        {
            if (MyOutput.NutrientClassCode == 1)
            {
                SnapPlus.Utility.Classes.CopyTo(GridDataSource[0], MyOutput.FertilizerRecord);
                // The text box text here includes any NI or SR suffix that buttonOK_Click added.
                MyOutput.FertilizerRecord.Name = textBoxFertilizerName.Text;
                MyOutput.FertilizerRecord.Nitrification = GridDataSource[0].Nitrification;
                MyOutput.FertilizerRecord.SlowRelease = GridDataSource[0].SlowRelease;
            }
            return this.MyOutput;
        }
        #endregion Public methods

        #region HelpButtonClicked

        /// <summary>
        /// The title-bar help button and F1 (HelpRequested) open the same help article.
        /// </summary>
        private void DialogAddNutrientSource_HelpButtonClicked(object sender, System.ComponentModel.CancelEventArgs e)
        {
            string articleNumber = "542";
            HelpTopics.SnapPlusHelp(this, articleNumber);
        }

        #endregion HelpButtonClicked
        /// <summary>
        /// Raised by F1; opens the same article as the title-bar help button.
        /// </summary>
        private void DialogAddFertilizerSource_HelpRequested(object sender, HelpEventArgs hlpevent)
        {
            string articleNumber = "542";
            HelpTopics.SnapPlusHelp(this, articleNumber);
        }
        /// <summary>
        /// A click toggles the row's NI or SR flag directly, since those cells are text displays,
        /// not bound editors. NI clicks are ignored for nitrate-type names flagged by
        /// setNIReadOnly.
        /// </summary>
        private void dataGridViewFertilizer_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            DataGridView control = sender as DataGridView;
            if (control == null || control.CurrentCell == null) return;
            int rowIndex = control.CurrentCell.RowIndex;
            int columnIndex = control.CurrentCell.ColumnIndex;

            if (rowIndex < 0 || columnIndex < 0) return;
            if (!columnIndex.Equals(ColumnNI.Index) && !columnIndex.Equals(ColumnSR.Index)) return;
            if (GridDataSource == null || GridDataSource.Count == 0) return;
            if (columnIndex.Equals(ColumnNI.Index))
            {
                if (isNitrateFertilizer)
                    return;
                GridDataSource[0].Nitrification = !GridDataSource[0].Nitrification;
            }
            else if (columnIndex.Equals(ColumnSR.Index))
                GridDataSource[0].SlowRelease = !GridDataSource[0].SlowRelease;

            // The display and the record are updated before validation, because
            // ValidatingCheckboxCells reads the toggled flag and may switch it back off.
            updateNIandSR(control);
            ValidatingCheckboxCells(control);
        }
        /// <summary>
        /// Checks typed numbers before they reach the row. Non-numeric text in the analysis and
        /// density columns is thrown away, percentages may not add up to more than 100, and each
        /// column has its own range.
        /// </summary>
        private void dataGridViewFertilizer_CellValidating(object sender, DataGridViewCellValidatingEventArgs e)
        {

            // Skipped during Bind and combo updates, when the values come from code and not from
            // typing.
            if (IsBinding) return;

            DataGridView control = sender as DataGridView;
            int columnIndex = e.ColumnIndex;
            int rowIndex = e.RowIndex;
            if (!(columnIndex >= 0 && rowIndex >= 0 && rowIndex < control.RowCount))
                return;
            if (e.FormattedValue == null) return;
            if (control.Columns[columnIndex].Name.Contains("Date")) return;

            // For nitrate-type names, the read-only NI column is not checked.
            if (columnIndex.Equals(ColumnNI.Index))
            {
                if (isNitrateFertilizer)
                    return;
            }

            // The @ columns is not a date and not a number, so, lets only check numbers.
            double myFloat;
            // Text such as "abc" cannot be parsed, and CancelEdit restores the old value. The
            // check covers column indexes 0 through Density, which in designer order are N, P2O5,
            // K2O, S, Mg, Ca and Density, so the "Yes"/"no" text of NI and SR passes.
            if (!double.TryParse(e.FormattedValue.ToString(), out myFloat))
            {
                if ((columnIndex >= 0) && (columnIndex <= ColumnDensity.Index))
                {
                    control.CancelEdit();
                }
            }
            else
            {
                SnapPlus.DejaDAL.FertilizerSources fertilizer = GridDataSource[rowIndex];
                // This tests the row's stored N from before the edit, so a row with no N has its
                // NI and SR flags cleared even while the user types a new N.
                if (fertilizer.N < 0.1)
                {
                    fertilizer.N = 0;
                    fertilizer.Nitrification = false;
                    fertilizer.SlowRelease = false;
                    updateNIandSR(control);
                }

                // The new value is applied to a copy, so the sum test sees the new total while the
                // row still holds the old value.
                SnapPlus.DejaDAL.FertilizerSources f = new SnapPlus.DejaDAL.FertilizerSources();
                SnapPlus.Utility.Classes.CopyTo(GridDataSource[rowIndex], f);

                //Update the new number
                if (columnIndex == PctN.Index) f.N = myFloat;
                if (columnIndex == PctP2O5.Index) f.P2O5 = myFloat;
                if (columnIndex == PctK2O.Index) f.K2O = myFloat;
                if (columnIndex == PctS.Index) f.S = myFloat;
                if (columnIndex == PctMg.Index) f.Mg = myFloat;
                if (columnIndex == PctCa.Index) f.Ca = myFloat;

                // For example, with N 46 already stored, typing 60 into P2O5 gives 106, so the
                // edit is cancelled with a message.
                if (f.N + f.P2O5 + f.K2O + f.S + f.Mg + f.Ca > 100)
                {
                    MessageBox.Show(this, "Percentages add up to more than 100%");
                    control.CancelEdit();
                }
                else
                {

                    // The ranges are: N, P2O5 and K2O 0 to 100; S 0 to 98; Mg and Ca 0 to 85;
                    // Density 5 to 13.
                    double inRangeMin = 0.0;
                    double inRangeMax = 85.0;
                    if (columnIndex == PctS.Index) inRangeMax = 98;
                    if ((columnIndex.Equals(PctN.Index)) || (columnIndex.Equals(PctP2O5.Index)) || (columnIndex.Equals(PctK2O.Index)))
                        inRangeMax = 100;

                    if ((columnIndex.Equals(ColumnNI.Index)) && (f.N.Equals(0.0)))
                    {
                        MessageBox.Show(this, "Attempting to add a NO3 Inh. when the source has no N.");
                        // Unlike CancelEdit, e.Cancel keeps the user in the cell.
                        e.Cancel = true;
                        return;
                    }

                    if (columnIndex == ColumnDensity.Index)
                    {
                        inRangeMin = 5.0;
                        inRangeMax = 13.0;
                    }

                    // For example, typing 4 into Density shows "Range (5 to 13)" and restores the
                    // old value.
                    string message = "Range (" + inRangeMin.ToString("F0") + " to " + inRangeMax.ToString("F0") + ")";
                    if (myFloat < inRangeMin || myFloat > inRangeMax)
                    {
                        MessageBox.Show(this, message);
                        control.CancelEdit();
                    }
                    else
                    {
                        control.Rows[rowIndex].ErrorText = "";
                    }
                }
            }
        }
        /// <summary>
        /// The designer also wires this to CellLeave, so a row's error text is cleared both when an
        /// edit ends and when focus leaves a cell.
        /// </summary>
        private void dataGridViewFertilizer_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            DataGridView control = sender as DataGridView;
            if (control.Rows.Count == 0) return;

            if (e.RowIndex >= 0)  // there is a new row index of -1
            {
                control.Rows[e.RowIndex].ErrorText = string.Empty;
            }
        }
        /// <summary>
        /// Suppresses value-conversion exceptions from the grid, such as text that cannot become
        /// the double type these columns use, so no exception leaves the grid.
        /// </summary>
        private void dataGridViewFertilizer_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {
            if (e.RowIndex >= 0 && e.ColumnIndex >= 0) // there is a new row index of -1
            {
                e.Cancel = true;
            }
            e.ThrowException = false;
        }
        /// <summary>
        /// Reacts only to changes in the N column. An N below 0.1 is stored as 0 and clears NI and
        /// SR, then the display and the record are refreshed.
        /// </summary>
        private void dataGridViewFertilizer_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            if (IsBinding) return;
            string methodName = className + "dataGridViewFertilizer_CellValueChanged()";
            DataGridView control = sender as DataGridView;
            if (GridDataSource == null || GridDataSource.Count.Equals(0)) return;
            int columnIndex = e.ColumnIndex;
            int rowIndex = e.RowIndex;
            if (columnIndex.Equals(ColumnNI.Index))
            {
                if (isNitrateFertilizer)
                    return;
            }
            DataGridViewCell cell;
            // GridControl.isValidGridRowColunmCell returns the changed cell, and the handler
            // returns when that helper does not accept the row and column.
            if (!GridControl.isValidGridRowColunmCell(control, rowIndex, columnIndex, GridDataSource.Count, out cell))
                return;
            if (!e.ColumnIndex.Equals(PctN.Index)) return;
            SnapPlus.DejaDAL.FertilizerSources rd = GridDataSource[rowIndex];
            // The handler is detached before the try and reattached after the catch, so it is
            // restored even when the body throws.
            control.CellValueChanged -= dataGridViewFertilizer_CellValueChanged;
            try
            {
                // Copies the combo text into the row's name field.
                rd.fertilizerName = this.comboBoxFertilizer.Text; // It is not getting bound and used for checking but was getting set so get it back
                double value;
                GridControl.getCellValueDouble(cell, 0, out value);
                // For example, an N of 0.05 becomes 0, and both flags are turned off.
                if (value < 0.1)
                {
                    rd.N = 0;
                    rd.Nitrification = false;
                    rd.SlowRelease = false;
                }

                updateNIandSR(control);
            }
            catch (Exception ex)
            {
                Log.WriteEntry(ex.Message, methodName, Log.Error);
            }
            control.CellValueChanged += dataGridViewFertilizer_CellValueChanged;
        }
        /// <summary>
        /// Opens a reference document for any header click. The NI header uses the base document
        /// with a caption for pages 1 and 6; every other header uses the slow-release document when
        /// that file exists, and the base one otherwise.
        /// </summary>
        private void dataGridViewFertilizer_ColumnHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            int columnIndex = e.ColumnIndex;
            string NDSU = SnapPlus.Utility.References.NDSU_sf1581;
            string caption = "NDSU - Nitrogen Extenders and Additives.";
            if (columnIndex == ColumnNI.Index)
            {
                caption += " (p.1) and urease inhibitors (p.6).";
            }
            else
            {
                string NDSUsr = SnapPlus.Utility.References.NDSU_sf1581_SlowRelease;
                if (SnapPlus.Utility.Files.FileExists(NDSUsr))
                    NDSU = NDSUsr;

                caption += " (p 9).";
            }

            // The browser is shown modeless, with this form as its owner. A missing file gives a
            // message with the caption and path instead.
            if (SnapPlus.Utility.Files.FileExists(NDSU))
            {
                DialogBrowser aDialog = new DialogBrowser();
                aDialog.StartPosition = FormStartPosition.CenterParent;
                aDialog.Init(caption, NDSU);
                aDialog.Show(this);
            }
            else
                MessageBox.Show(this, "URL not found: " + caption + "\r\n\r\n" + NDSU);
        }
        /// <summary>
        /// Both radio buttons raise CheckedChanged on a switch, so Reset runs once for the button
        /// being cleared and once for the one being set; each run rebuilds the row and rebinds.
        /// </summary>
        private void radioButton_CheckChanged(object sender, EventArgs e)
        {
            this.IsSolid = radioButtonDry.Checked;
            Reset();
        }

        /// <summary>
        /// Fills the record from the chosen formulation. A shared fertilizer source with a
        /// non-empty ID comes first, then a miscellaneous lookup record, and a blank record when
        /// the shared lookup returns null. The name, a new ID and cleared flags are then pushed
        /// into the text box and the grid row.
        /// </summary>
        private void comboBoxFertilizer_SelectionChangeCommitted(object sender, EventArgs e)
        {
            // IsBinding blocks re-entry while the grid and text box are updated below.
            if (IsBinding) return;
            IsBinding = true;
            ComboBox combo = sender as ComboBox;

            string t = combo.Text;
            if (combo.SelectedItem != null)
                t = combo.SelectedItem.ToString();
            
            //Get the Text of the Selected Fertilizer
            string name = combo.Text;
            if (combo.SelectedItem != null)
                name = combo.SelectedItem.ToString();
            SnapPlus.Utility.Parsers.Data.TrimIt(ref name);

            // The blank first entry that Reset inserts ends up here and changes nothing.
            if (string.IsNullOrWhiteSpace(name))
            {
                IsBinding = false;
                return;
            }

            //Check if it is a Misc Fertilizer
            SnapPlus.LookupDAL.MiscData_SnapFertilizer miscFert = SnapPlus.GetLookup.Data.getMiscData_Fertilizer(name);
            SnapPlus.SharedDAL.FertilizerSources sourceFert = SnapPlus.GetShared.Data.getFertilizerSource(name);

            if (sourceFert != null && !sourceFert.ID.Equals(Guid.Empty))
            {
                MyOutput.FertilizerRecord.B = sourceFert.B;
                MyOutput.FertilizerRecord.Ca = sourceFert.Ca;
                MyOutput.FertilizerRecord.IsSolid = sourceFert.IsSolid;
                MyOutput.FertilizerRecord.K2O = sourceFert.K2O;
                MyOutput.FertilizerRecord.LiquidDensity = sourceFert.LiquidDensity;
                MyOutput.FertilizerRecord.Mg = sourceFert.Mg;
                MyOutput.FertilizerRecord.Mn = sourceFert.Mn;
                MyOutput.FertilizerRecord.N = sourceFert.N;
                MyOutput.FertilizerRecord.Name = sourceFert.Name;
                MyOutput.FertilizerRecord.P2O5 = sourceFert.P2O5;
                MyOutput.FertilizerRecord.S = sourceFert.S;
                MyOutput.FertilizerRecord.Zn = sourceFert.Zn;
                MyOutput.FertilizerRecord.Name = MyOutput.FertilizerRecord.Name;
            }
            else if (miscFert != null)
            {
                MyOutput.FertilizerRecord.B = miscFert.B;
                MyOutput.FertilizerRecord.Ca = miscFert.Ca;
                MyOutput.FertilizerRecord.IsSolid = miscFert.IsSolid;
                MyOutput.FertilizerRecord.K2O = miscFert.K2O;
                MyOutput.FertilizerRecord.LiquidDensity = miscFert.Density;
                MyOutput.FertilizerRecord.Mg = miscFert.Mg;
                MyOutput.FertilizerRecord.Mn = miscFert.Mn;
                MyOutput.FertilizerRecord.N = miscFert.N;
                MyOutput.FertilizerRecord.Name = miscFert.Name;
                MyOutput.FertilizerRecord.P2O5 = miscFert.P2O5;
                MyOutput.FertilizerRecord.S = miscFert.S;
                MyOutput.FertilizerRecord.Zn = miscFert.Zn;
            }
            else if(sourceFert == null)
            {
                // Copying an empty source clears the analysis values left over from an earlier
                // selection.
                sourceFert = new SnapPlus.SharedDAL.FertilizerSources();
                Classes.CopyTo(sourceFert, MyOutput.FertilizerRecord);
            }
            // Runs before the "My " prefix is added, so the nitrate checks see the lookup name
            // itself.
            this.setNIReadOnly(MyOutput.FertilizerRecord.Name);
            // This is just a misc fertilizer from the very old database
            if (((miscFert != null) && (!MyOutput.FertilizerRecord.Name.StartsWith("My ")) ))
            {
                // For example, a miscellaneous record named "Urea" is shown as "My Urea", while a
                // name that already starts with "My " is kept.
                MyOutput.FertilizerRecord.Name = "My " + MyOutput.FertilizerRecord.Name;
            }
            textBoxFertilizerName.Text = MyOutput.FertilizerRecord.Name;
            // Each selection gets a fresh ID, which updateNIandSR later keeps when it copies the
            // row into the record.
            MyOutput.FertilizerRecord.ID = Guid.NewGuid();
            MyOutput.FertilizerRecord.Nitrification = false;
            MyOutput.FertilizerRecord.SlowRelease = false;

            // The row copy takes the record's IsSolid, which SetGridValues then uses to show or
            // hide Density regardless of the radio buttons.
            Classes.CopyTo(MyOutput.FertilizerRecord, GridDataSource[0]);
            dataGridViewFertilizer.CurrentCell = dataGridViewFertilizer.Rows[0].Cells[0];
            dataGridViewFertilizer.Refresh();
            this.SetGridValues();
            IsBinding = false;
        }
        /// <summary>
        /// Stores the trimmed name in the row and the record and updates the NI lock. When the row
        /// has no nutrient values at all, it reads an analysis out of the name.
        /// </summary>
        private void textBoxFertilizerName_Leave(object sender, EventArgs e)
        {
            if (GridDataSource.Count == 0) return;

            textBoxFertilizerName.Refresh();
            string FertName = textBoxFertilizerName.Text.Trim();

            // setNIReadOnly may write the NI cell, so the value-changed handler is detached around
            // it.
            dataGridViewFertilizer.CellValueChanged -= dataGridViewFertilizer_CellValueChanged;
            GridDataSource[0].fertilizerName = FertName;
            this.MyOutput.FertilizerRecord.Name = FertName;
            this.setNIReadOnly(FertName);
            dataGridViewFertilizer.CellValueChanged += dataGridViewFertilizer_CellValueChanged;

            // Any nonzero nutrient means values were already supplied by typing or by a
            // formulation, and they are kept.
            if (GridDataSource[0].N > 0 ||
                GridDataSource[0].P2O5 > 0 ||
                GridDataSource[0].K2O > 0 ||
                GridDataSource[0].S > 0 ||
                GridDataSource[0].Mg > 0 ||
                GridDataSource[0].Ca > 0)
                return;

            // ok, lets see if we can convert this here to the right values
            List<string> dividers = new List<string>() { "-", ",", "/", "_", ";", " " };
            // Each divider becomes "-", so one split handles names such as "10/10/10" or "10 10
            // 10".
            foreach (string s in dividers)
                FertName = FertName.Replace(s, "-");
            List<double> vals = new List<double>();
            int round = 0;
            string[] ok = FertName.Split('-');
            // Tokens that are not numbers, such as words, are skipped. The first three numbers are
            // rounded to whole percent and later ones to one decimal: "Urea 46-0-0" gives N 46,
            // P2O5 0 and K2O 0, and "12.6-4-8-1.25" gives 13, 4, 8 and S 1.3.
            foreach (string s in ok)
            {
                double d;
                if (double.TryParse(s, out d))
                {
                    vals.Add(Math.Round(d, round, MidpointRounding.AwayFromZero));
                    if (vals.Count == 3) round = 1;
                }
            }

            // The numbers map in order to N, P2O5, K2O, S, Mg and Ca, and any seventh or later
            // number is ignored. These values go straight into the row without the range and sum
            // checks of CellValidating.
            for (int i = 0; i < vals.Count; i++)
            {
                switch (i)
                {
                    case 0:
                        GridDataSource[0].N = vals[i];
                        break;
                    case 1:
                        GridDataSource[0].P2O5 = vals[i];
                        break;
                    case 2:
                        GridDataSource[0].K2O = vals[i];
                        break;
                    case 3:
                        GridDataSource[0].S = vals[i];
                        break;
                    case 4:
                        GridDataSource[0].Mg = vals[i];
                        break;
                    case 5:
                        GridDataSource[0].Ca = vals[i];
                        break;
                }
            }
        }
        /// <summary>
        /// Adds the NI or SR suffix from the record's flags to the name box and validates the
        /// trimmed name. On success it sets DialogResult.OK to close the dialog; on failure the
        /// name box is emptied for a new entry.
        /// </summary>
        private void buttonOK_Click(object sender, EventArgs e)
        {
            TextBox FertName = this.textBoxFertilizerName;
            // IsSolid is taken from the radio button at the moment OK is pressed.
            this.MyOutput.FertilizerRecord.IsSolid = radioButtonDry.Checked;
            if ((this.MyOutput.FertilizerRecord.Nitrification) && (!FertName.Text.EndsWith(" Nitr. Inhib.")))
                FertName.Text += " Nitr. Inhib.";
            if ((this.MyOutput.FertilizerRecord.SlowRelease) && (!FertName.Text.EndsWith(" Slow Release")))
                FertName.Text += " Slow Release";
            // When the grid has no rows, a message is shown and the dialog stays open.
            if (dataGridViewFertilizer.Rows.Count == 0)
            {
                string message = MyType + " N, P2O5 and K2O values may not be blank.\r\n\r\nSelect " + MyType + " type or 'Cancel'.";
                MessageBox.Show(message);
            }
            else
            {
                string name = FertName.Text;
                SnapPlus.Utility.Parsers.Data.TrimIt(ref name);
                if (areValidInputs(name, MyOutput.NutrientClassCode))
                {
                    // Set the NI Flags 
                    bool set = setNIReadOnly(MyOutput.FertilizerRecord.Name);
                    if(set) // If we are here with the flag, then the user must have clicked OK
                        MyOutput.FertilizerRecord.Nitrification = false;
                        
                    DialogResult = DialogResult.OK;
                }
                else
                        FertName.Text = "";
            }
        }
        /// <summary>
        /// Sets isNitrateFertilizer when the lowercased name matches any of the listed nitrate-type
        /// patterns, makes the NI column read-only to match, and returns the flag. For example,
        /// "Calcium Nitrate 15.5-0-0" and "Potassium chloride" both match, the second through its
        /// "potassium" start, while "Urea" does not.
        /// </summary>
        private bool setNIReadOnly(string name)
        {
            // Do not allow NI for Calcium Nitrate or Potassium Nitrate
            isNitrateFertilizer = false;
            string tN = name.ToLower();
            isNitrateFertilizer |= (tN.Contains("calcium nitrate") || tN.Contains("(cn)"));
            isNitrateFertilizer |= (tN.StartsWith("potassium") || tN.Contains ("potassium nitrate") || tN.Contains("(pn)")); 
            isNitrateFertilizer |= (tN.Contains("triple superphosphate"));

            // Make Column ReadOnly if needed
            ColumnNI.ReadOnly = isNitrateFertilizer;

            // A name that does not match leaves the column editable, overriding the designer's
            // read-only setting. A name that matches also clears the row's NI flag and shows "no"
            // in the NI cell once the grid has a current cell.
            if (isNitrateFertilizer)
            {
                if (GridDataSource.Count > 0)
                    GridDataSource[0].Nitrification = false;

                if(dataGridViewFertilizer.CurrentCell != null)
                {
                    dataGridViewFertilizer.Rows[0].Cells[ColumnNI.Index].Value = "no";
                }
            }
            return isNitrateFertilizer;
        }
        /// <summary>
        /// When disposing is true, this releases the components container before base.Dispose
        /// releases the form and its controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        /// <summary>
        /// Dispose checks this for null before disposing it.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
    }
}

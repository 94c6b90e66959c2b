/*
 * Collects the data of one field in a fixed-size modal form and, on OK, writes it into a Fields
 * object returned in MyOutputs. The constructor builds the rows, wires the soil lookups and then
 * fills the controls from MyInputs, in that order. Because of that order, choosing the county in
 * Init cascades through the soil symbol list, the soil series list and the soil's slope and slope
 * length. An edited field then gets its own acres, slope, slope length and drainage back over
 * those soil values. OK checks the name and county before it touches the field, so a rejected
 * entry leaves the dialog open and the field unchanged.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using SnapPlus;
using SnapPlus.DejaDAL;
using SnapPlus.Utility;

namespace SnapPlusV2.Dialogs
{
    /// <summary>
    /// Asks for the data of a new (or edited) field: name, subfarm, county, acres, critical soil,
    /// slope, slope length, slope and distance to water, drainage. MyOutputs holds the result.
    /// </summary>
    public class DialogFieldEdit : Form
    {
        /// <summary>
        /// Replaced with a fresh output only when OK passes its checks; after Cancel it is still
        /// the instance created here.
        /// </summary>
        public TDialogFieldEditOutput MyOutputs { get; private set; } = new TDialogFieldEditOutput();

        private TDialogFieldEditInput MyInputs;
        private TextBox textBoxName = new TextBox();
        private ComboBox comboBoxSubFarm = new ComboBox();
        private ComboBox comboBoxCounty = new ComboBox();
        private NumericUpDown numericUpDownAcres = new NumericUpDown();
        private ComboBox comboBoxSoilSymbol = new ComboBox();
        private ComboBox comboBoxSoilSeries = new ComboBox();
        private NumericUpDown numericUpDownSlope = new NumericUpDown();
        private NumericUpDown numericUpDownSlopeLength = new NumericUpDown();
        private ComboBox comboBoxSlopeToWater = new ComboBox();
        private ComboBox comboBoxDistanceToWater = new ComboBox();
        private CheckBox checkBoxDrainage = new CheckBox();
        private Button buttonOK = new Button();
        private Button buttonCancel = new Button();
        /// <summary>
        /// Layout cursor shared by AddRow and InitializeComponent: it starts at 12 and grows by 28
        /// per row, so after the 11 rows it is 320, the buttons sit at 328 and the client area is
        /// 364 high.
        /// </summary>
        private int top = 12;

        public DialogFieldEdit(TDialogFieldEditInput input)
        {
            MyInputs = input;
            InitializeComponent();
            // Runs after InitializeComponent so the SelectedIndexChanged handlers already exist
            // when Init picks the county and the soil lists fill.
            Init();
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            AddRow("Field name", textBoxName);
            AddRow("Subfarm", comboBoxSubFarm);
            AddRow("County", comboBoxCounty);
            AddRow("Acres", numericUpDownAcres);
            AddRow("Critical soil symbol", comboBoxSoilSymbol);
            AddRow("Critical soil series", comboBoxSoilSeries);
            AddRow("Slope (%)", numericUpDownSlope);
            AddRow("Slope length (ft)", numericUpDownSlopeLength);
            AddRow("Slope to water", comboBoxSlopeToWater);
            AddRow("Distance to water", comboBoxDistanceToWater);
            AddRow("Artificial drainage", checkBoxDrainage);
            foreach (ComboBox cb in new ComboBox[] { comboBoxSubFarm, comboBoxCounty, comboBoxSoilSymbol, comboBoxSoilSeries, comboBoxSlopeToWater, comboBoxDistanceToWater })
                cb.DropDownStyle = ComboBoxStyle.DropDownList;
            numericUpDownAcres.DecimalPlaces = 2;
            numericUpDownAcres.Maximum = 100000;
            numericUpDownSlope.DecimalPlaces = 1;
            numericUpDownSlope.Minimum = 0.1M;
            numericUpDownSlope.Maximum = 60;
            numericUpDownSlope.Increment = 0.1M;
            numericUpDownSlopeLength.Minimum = 1;
            numericUpDownSlopeLength.Maximum = 425;
            comboBoxCounty.SelectedIndexChanged += (s, e) => loadSoilSymbols();
            comboBoxSoilSymbol.SelectedIndexChanged += (s, e) => loadSoilSeries();
            comboBoxSoilSeries.SelectedIndexChanged += (s, e) => setSoilSlope();
            buttonOK.Text = "OK";
            buttonOK.SetBounds(186, top + 8, 80, 25);
            buttonOK.Click += buttonOK_Click;
            buttonCancel.Text = "Cancel";
            buttonCancel.DialogResult = DialogResult.Cancel;
            buttonCancel.SetBounds(272, top + 8, 80, 25);
            this.Controls.Add(buttonOK);
            this.Controls.Add(buttonCancel);
            this.ClientSize = new Size(364, top + 44);
            this.AcceptButton = buttonOK;
            this.CancelButton = buttonCancel;
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Places the caption at x 12 and its control at x 156 on the current row; the label sits 3
        /// pixels lower to line up with the control's text.
        /// </summary>
        private void AddRow(string text, Control control)
        {
            Label label = new Label();
            label.Text = text;
            label.SetBounds(12, top + 3, 140, 20);
            control.SetBounds(156, top, 196, 21);
            this.Controls.Add(label);
            this.Controls.Add(control);
            top += 28;
        }

        private void Init()
        {
            this.Text = MyInputs.Title;
            // With no field given, a blank Fields supplies the starting values.
            Fields field = MyInputs.Field ?? new Fields();
            // The name comes from FieldName when adding or when one is given, else from the edited
            // field: adding with FieldName null gives an empty box, and editing with FieldName ""
            // shows field.Name.
            textBoxName.Text = MyInputs.AddField || !string.IsNullOrEmpty(MyInputs.FieldName) ? (MyInputs.FieldName ?? "") : field.Name;
            Fill(comboBoxSubFarm, MyInputs.SubFarms, field.subFarmName);
            Fill(comboBoxSlopeToWater, Lists.Data.GetKeyList(Lists.Data.BelowFieldSlopeToWater), field.SlopeToWater);
            // The distance to perennial water is kept in the field's SlopeLengthToWater, which
            // buttonOK_Click writes back from the same box.
            Fill(comboBoxDistanceToWater, Lists.Data.GetKeyList(Lists.Data.DistanceToPerennialWater), field.SlopeLengthToWater);
            // Selecting the county here, or the first county, loads the soil symbols and series
            // and sets the soil slope through the handlers.
            Fill(comboBoxCounty, MyInputs.Counties, field.County);
            // The field's soil symbol and series are picked only if the county's lists hold them;
            // each pick reloads what depends on it, otherwise the first entries chosen by the
            // cascade stay.
            if (comboBoxSoilSymbol.Items.Contains(field.SoilSymbol ?? ""))
                comboBoxSoilSymbol.SelectedItem = field.SoilSymbol;
            if (comboBoxSoilSeries.Items.Contains(field.SoilSeries ?? ""))
                comboBoxSoilSeries.SelectedItem = field.SoilSeries;
            // A new field starts with no acres and the slope of its soil; an edited field keeps its own.
            if (MyInputs.AddField)
                return;
            // Negative acres show as 0.
            numericUpDownAcres.Value = (decimal)Math.Max(0, field.Acres);
            // A slope under 0.1 keeps the slope already in the box and one above 60 is capped, so
            // 75 shows as 60; slope length is handled the same way with the range 1 to 425.
            if (field.Slope >= 0.1)
                numericUpDownSlope.Value = (decimal)Math.Min(60, field.Slope);
            if (field.SlopeLength >= 1)
                numericUpDownSlopeLength.Value = (decimal)Math.Min(425, field.SlopeLength);
            // Only the value 1 checks the box; 0 or any other value leaves it clear.
            checkBoxDrainage.Checked = field.ArtificalDrainage == 1;
        }

        /// <summary>
        /// Replaces the items, then selects value if it is present, else the first item; with no
        /// items nothing is selected. These selection changes raise SelectedIndexChanged, which is
        /// how the county and symbol lists drive the lists under them.
        /// </summary>
        private static void Fill(ComboBox cb, List<string> items, string value)
        {
            cb.Items.Clear();
            if (items != null)
                foreach (string s in items)
                    cb.Items.Add(s);
            if (!string.IsNullOrEmpty(value) && cb.Items.Contains(value))
                cb.SelectedItem = value;
            else if (cb.Items.Count > 0)
                cb.SelectedIndex = 0;
        }

        private void loadSoilSymbols()
        {
            List<string> symbols = new List<string>();
            // With no county the symbol list stays empty; the lookups always ask for the state
            // "WI".
            if (comboBoxCounty.SelectedItem != null)
                symbols = GetLookup.Data.fillR2SoilSymbolList("WI", comboBoxCounty.SelectedItem.ToString());
            symbols.Sort();
            // Passing "" selects the first symbol, and that selection change already loads the
            // series.
            Fill(comboBoxSoilSymbol, symbols, "");
            // Called directly as well, so the series list and slope follow the new symbols even
            // when no symbol ends up selected.
            loadSoilSeries();
        }

        private void loadSoilSeries()
        {
            List<string> names = new List<string>();
            if (comboBoxCounty.SelectedItem != null && comboBoxSoilSymbol.SelectedItem != null)
                names = GetLookup.Data.fillR2SoilNameList("WI", comboBoxCounty.SelectedItem.ToString(), comboBoxSoilSymbol.SelectedItem.ToString());
            Fill(comboBoxSoilSeries, names, "");
            setSoilSlope();
        }

        /// <summary>
        /// The slope and slope length of the chosen soil are the defaults of the field.
        /// </summary>
        private void setSoilSlope()
        {
            // Needs a county, symbol and series; if any is missing, the slope and length shown
            // stay.
            if (comboBoxCounty.SelectedItem == null || comboBoxSoilSymbol.SelectedItem == null || comboBoxSoilSeries.SelectedItem == null)
                return;
            string county = comboBoxCounty.SelectedItem.ToString();
            string symbol = comboBoxSoilSymbol.SelectedItem.ToString();
            string series = comboBoxSoilSeries.SelectedItem.ToString();
            double slope = GetLookup.Data.getR2SoilSlope("WI", county, symbol, series);
            double length = GetLookup.Data.getR2SoilSlopeLength("WI", county, symbol, series);
            // A lookup value outside the box's range is skipped, because setting it would throw
            // ArgumentOutOfRangeException; a slope of 0 or a length of 500 leaves the shown value.
            if (slope >= 0.1 && slope <= 60)
                numericUpDownSlope.Value = (decimal)slope;
            if (length >= 1 && length <= 425)
                numericUpDownSlopeLength.Value = (decimal)length;
        }

        private void buttonOK_Click(object sender, EventArgs e)
        {
            // The trimmed name passes through Classes.ContainsInvalidCharacters, and the string it
            // returns is what is checked and stored.
            string name = Classes.ContainsInvalidCharacters(textBoxName.Text.Trim());
            if (string.IsNullOrWhiteSpace(name))
            {
                MessageBox.Show(this, "Enter the field name.", this.Text);
                return;
            }
            // A field counts as renamed when it is new or its name differs other than by case, so
            // editing "North" to "north" runs no duplicate check.
            bool renamed = MyInputs.Field == null || !name.Equals(MyInputs.Field.Name, StringComparison.OrdinalIgnoreCase);
            // For a new or renamed field, isValidFieldName must return 1; any other value is
            // reported as a name already in use.
            if ((MyInputs.AddField || renamed) && GetData.Data.isValidFieldName(name) != 1)
            {
                MessageBox.Show(this, "The field name '" + name + "' is already used.", this.Text);
                return;
            }
            // County is required; the subfarm, soil and water boxes may be empty and are then
            // stored as "".
            if (comboBoxCounty.SelectedItem == null)
            {
                MessageBox.Show(this, "Select the county of the field.", this.Text);
                return;
            }
            // An edited field is changed in place on the object passed in; a new one is created
            // here.
            Fields field = MyInputs.Field ?? new Fields();
            field.Name = name;
            field.subFarmName = comboBoxSubFarm.SelectedItem == null ? "" : comboBoxSubFarm.SelectedItem.ToString();
            field.County = comboBoxCounty.SelectedItem.ToString();
            field.StateAbbr = "WI";
            field.Acres = (double)numericUpDownAcres.Value;
            field.SoilSymbol = comboBoxSoilSymbol.SelectedItem == null ? "" : comboBoxSoilSymbol.SelectedItem.ToString();
            field.SoilSeries = comboBoxSoilSeries.SelectedItem == null ? "" : comboBoxSoilSeries.SelectedItem.ToString();
            // The Ag soil symbol and series get the same soil as the chosen one.
            field.SoilSymbolAg = field.SoilSymbol;
            field.SoilSeriesAg = field.SoilSeries;
            field.Slope = (double)numericUpDownSlope.Value;
            field.SlopeLength = (double)numericUpDownSlopeLength.Value;
            field.SlopeToWater = comboBoxSlopeToWater.SelectedItem == null ? "" : comboBoxSlopeToWater.SelectedItem.ToString();
            field.SlopeLengthToWater = comboBoxDistanceToWater.SelectedItem == null ? "" : comboBoxDistanceToWater.SelectedItem.ToString();
            field.ArtificalDrainage = checkBoxDrainage.Checked ? 1 : 0;
            field.IsActive = true;

            // A new output on each accepted OK, carrying the add flag, the field, and the plan's
            // start year and tile flag (1 or 0).
            MyOutputs = new TDialogFieldEditOutput();
            MyOutputs.AddField = MyInputs.AddField;
            MyOutputs.EditField = field;
            MyOutputs.EditPlan.StartYear = MyInputs.Year;
            MyOutputs.EditPlan.Tiled = field.ArtificalDrainage;
            // The OK button has no DialogResult of its own, so only an entry that passes every
            // check closes the dialog.
            this.DialogResult = DialogResult.OK;
        }
    }
}

/*
 * A WinForms control for picking the MRTN settings to change on selected fields: a year range,
 * corn or wheat, N and crop prices, a price ratio and a range point. The constructor builds the
 * controls and fills both lists, with the ratio list built for corn. Init then takes the caller's
 * year bounds and clears the inputs. Picking a crop rebuilds the year limits and the ratio list.
 * Typing both prices picks the nearest ratio. GetResults reads the controls into a
 * TOutputsEditMRTNSettingsStep3, where untouched fields mean no change.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using static SnapPlus.Logging.Syslog;
using SnapPlus.Utility;
using static SnapPlus.Utility.Lists;

namespace SnapPlusV2.CropRotations
{
    public class EditMRTNSettings : UserControl
    {
        private Panel panelMRTNSettings;
        private Button buttonM3ShowMRTN;
        private ComboBox comboBoxM3RangePoint;
        private ComboBox comboBoxM3PriceRatio;
        private Label labelM3RangePoint;
        private Label labelM3PriceRatio;
        private TextBox textBoxM3Select;
        private Label labelM3CropPriceUnits;
        private Label labelM3NPriceUnits;
        private TextBox textBoxM3CropPrice;
        private TextBox textBoxM3NPrice;
        private Label labelM3CropPrice;
        private Label labelM3NPrice;
        private NumericUpDown numericUpDownM3EndYear;
        private Label labelM3EndYear;
        private NumericUpDown numericUpDownM3StartYear;
        private Label labelM3StartYear;
        private TextBox textBoxM3Ignore;
        private TextBox textBoxM3Settings;
        private Panel panel7;
        private Label labelEditCaption3;
        private Label labelEditStep3;
        private GroupBox groupBox1;
        private RadioButton rbWheat;
        private RadioButton rbCorn;

        /// <summary>
        /// Text of the first item in both combos; index 0 marks no change, and because the text is
        /// not a number the ratio search skips it.
        /// </summary>
        private string NoChange = "No change";
        /// <summary>
        /// Starts true to match rbCorn, which the designer checks; rbCrop_Click refreshes it, and
        /// it picks the ratio list and the table to open.
        /// </summary>
        private bool IsCorn = true;
        /// <summary>
        /// Year bounds from Init before the crop floor is applied; ResetMRTNYears raises the
        /// minimum per crop each time it runs.
        /// </summary>
        private int MinRotationYear = Const.MRTN_FIRST_YEAR;
        private int MaxRotationYear = 2100;

        private IContainer components = null;

        /// <summary>
        /// InitializeComponent must run first because ResetMRTNCropDetails fills the ratio combo
        /// and reads the price boxes; with both boxes still blank, no ratio gets picked.
        /// </summary>
        public EditMRTNSettings()
        {
            InitializeComponent();
            ResetMRTNCropDetails();
            var ld = Data.fillMRTNRangePoint();
            // "No change" must sit at index 0; Init and GetResults treat index 0 as no change.
            ld.Insert(0, NoChange);
            comboBoxM3RangePoint.DataSource = ld;
        }

        /// <summary>
        /// Always returns true. For example, Init(2000, 1990) stores the earliest corn year as both
        /// bounds. Clearing the price boxes raises TextChanged, which stops at its empty check.
        /// </summary>
        public bool Init(int minYear, int maxYear)
        {
            // Clamps to the earliest corn year; ResetMRTNYears then raises it to 2013 for wheat.
            if (minYear < Const.MRTN_FIRST_YEAR)
                minYear = Const.MRTN_FIRST_YEAR;
            if (maxYear < minYear)
                maxYear = minYear;
            MinRotationYear = minYear;
            MaxRotationYear = maxYear;
            ResetMRTNYears();

            textBoxM3NPrice.Text = "";
            textBoxM3CropPrice.Text = "";
            comboBoxM3PriceRatio.SelectedIndex = 0;
            comboBoxM3RangePoint.SelectedIndex = 0;
            return true;
        }

        /// <summary>
        /// Shared by both radio buttons. IsCorn must be set before ResetMRTNCropDetails reads it;
        /// ResetMRTNYears reads the radio buttons directly.
        /// </summary>
        private void rbCrop_Click(object sender, EventArgs e)
        {
            IsCorn = rbCorn.Checked;
            ResetMRTNYears();
            ResetMRTNCropDetails();
        }

        /// <summary>
        /// Shared by both price boxes. Text that is only whitespace becomes empty, and any text
        /// that won't parse erases the whole box, e.g. "1.2x". A valid number is left as typed,
        /// untrimmed, and triggers a new ratio pick.
        /// </summary>
        private void Price_TextChanged(object sender, EventArgs e)
        {
            var tb = sender as TextBox;
            if (null == tb)
                return;
            var s = tb.Text;
            SnapPlus.Utility.Parsers.Data.TrimIt(ref s);
            if (s.Equals(""))
            {
                // Writing Text raises TextChanged again; it then stops at the empty check.
                tb.Text = "";
                return;
            }
            // A lone "." is left alone so a value like ".5" can be typed.
            if (s.Equals("."))
                return;
            double d;
            if (!double.TryParse(s, out d))
            {
                tb.Text = "";
            }
            else
                UpdateSelectedPriceRatio();
        }
        /// <summary>
        /// Blocks leaving a price box only when both boxes hold values and one is unparsable or
        /// negative; a blank partner box always lets focus go.
        /// </summary>
        private void Price_Validating(object sender, CancelEventArgs e)
        {
            e.Cancel = !UpdateSelectedPriceRatio();
        }

        /// <summary>
        /// Picks the extended table for the crop recorded at the last radio click.
        /// </summary>
        private void buttonM3ShowMRTN_Click(object sender, EventArgs e)
        {
            var fn = "";
             if (IsCorn)
                fn = References.NPM_MRTN_CornExtendedCard;
            else
                fn = References.NPM_MRTN_WheatExtendedCard;
            try
            {
                // An empty reference name means nothing is opened.
                if (fn.Length > 0)
                    References.Open(fn);
            }
            catch (Exception ex)
            {
                // A failure to open the table is logged and does not reach the user.
                Log.WriteEntry(ex.Message, Log.Error);
            }
        }

        /// <summary>
        /// Years come from the spinners, which ResetMRTNYears keeps inside the crop's range. The
        /// crop is read from rbCorn itself rather than IsCorn. The selected ratio text is the key
        /// into the table for the checked crop.
        /// </summary>
        public TOutputsEditMRTNSettingsStep3 GetResults()
        {
            var res = new TOutputsEditMRTNSettingsStep3();
            res.StartYear = Convert.ToInt32(numericUpDownM3StartYear.Value);
            res.EndYear = Convert.ToInt32(numericUpDownM3EndYear.Value);
            res.IsCorn = rbCorn.Checked;
            double d;
            // Blank, unparsable or negative prices leave NPrice and CropPrice at their defaults,
            // which count as no change.
            if (double.TryParse(textBoxM3NPrice.Text, out d))
                if (d >= 0)
                    res.NPrice = d;
            if (double.TryParse(textBoxM3CropPrice.Text, out d))
                if (d >= 0)
                    res.CropPrice = d;
            // Index 0 is "No change", so PriceRatio keeps its default. The other items are looked
            // up by their text in the table for the checked crop.
            if (comboBoxM3PriceRatio.SelectedIndex > 0)
            {
                if (rbCorn.Checked)
                    res.PriceRatio = Data.MRTNPriceRatio[comboBoxM3PriceRatio.Text];
                else
                    res.PriceRatio = Data.MRTNPriceRatioWheat[comboBoxM3PriceRatio.Text];
            }
            // Range point items 1..3 map to 0..2. "No change" at index 0 leaves RangePoint at its
            // default.
            if (comboBoxM3RangePoint.SelectedIndex == 1)
                res.RangePoint = 0;
            else
            if (comboBoxM3RangePoint.SelectedIndex == 2)
                res.RangePoint = 1;
            else
            if (comboBoxM3RangePoint.SelectedIndex == 3)
                res.RangePoint = 2;
            return res;
        }

        // called from init(), rb_click()
        private void ResetMRTNYears()
        {
            var minRotationYear = (decimal)MinRotationYear;
            var maxRotationYear = (decimal)MaxRotationYear;
            if (rbCorn.Checked)
            {
                if (minRotationYear < Const.MRTN_FIRST_YEAR)
                    minRotationYear = Const.MRTN_FIRST_YEAR;
            }
            if (rbWheat.Checked)
            {
                // Wheat years start at 2013 and corn years at 2007, matching the note shown to the
                // user.
                if (minRotationYear < Const.MRTN_FIRST_YEAR_WHEAT)
                    minRotationYear = Const.MRTN_FIRST_YEAR_WHEAT;
            }
            // Keeps the range non-empty when the caller's maximum falls below the crop's earliest
            // year, e.g. max 2010 with wheat gives 2013..2013.
            if (maxRotationYear < minRotationYear)
                maxRotationYear = minRotationYear;
            // Keeps the user's current years when they are still valid and only raises them to the
            // new floor. For example, switching corn to wheat with 2007..2015 gives a start of
            // 2013 and keeps the end at 2015.
            var sy = numericUpDownM3StartYear.Value;
            var ey = numericUpDownM3EndYear.Value;
            // adjust sy in case it is out of bounds
            if (sy < minRotationYear)
                sy = minRotationYear;
            if (ey < sy)
                ey = sy;
            // reset min and max before changing value
            numericUpDownM3StartYear.Minimum = Decimal.MinValue;
            numericUpDownM3StartYear.Maximum = Decimal.MaxValue;
            numericUpDownM3EndYear.Minimum = Decimal.MinValue;
            numericUpDownM3EndYear.Maximum = Decimal.MaxValue;
            // temporarily set to actual value            
            numericUpDownM3StartYear.Value = sy;
            numericUpDownM3EndYear.Value = ey;
            // set the real min and max
            numericUpDownM3StartYear.Minimum = minRotationYear;
            numericUpDownM3StartYear.Maximum = maxRotationYear;
            numericUpDownM3EndYear.Minimum = minRotationYear;
            numericUpDownM3EndYear.Maximum = maxRotationYear;
        }

        // called from constructor, rb_click()
        private void ResetMRTNCropDetails()
        {
            var ld = Data.fillMRTNPriceRatio(IsCorn);
            ld.Insert(0, NoChange);
            // Clearing the source first makes the combo rebind to the new crop's list.
            comboBoxM3PriceRatio.DataSource = null;
            comboBoxM3PriceRatio.DataSource = ld;
            // Reselects the ratio nearest the typed prices from the new crop's list.
            UpdateSelectedPriceRatio();
        }

        /// <summary>
        /// Returns false only for unparsable or negative input once both boxes hold text; blank or
        /// "." in either box returns true unchecked. With prices N 0.5 and crop 5.0 the ratio is
        /// 0.1, and the item whose number lies closest to 0.1 is selected. On a tie the earlier
        /// item wins because the test is strict.
        /// </summary>
        private bool UpdateSelectedPriceRatio()
        {
            var rv = true;
            var v1 = textBoxM3NPrice.Text;
            var v2 = textBoxM3CropPrice.Text;
            // cases of trig validate
            if (v1.Equals("") || v1.Equals("."))
                return rv;
            if (v2.Equals("") || v2.Equals("."))
                return rv;
            // cases for calc
            double nprice = 0;
            double cprice = 0;
            // From here, unparsable or negative input returns false, which cancels Validating and
            // keeps focus in the box.
            rv = false;
            if (!double.TryParse(v1, out nprice))
                return rv;
            if (!double.TryParse(v2, out cprice))
                return rv;
            if (nprice < 0)
                return rv;
            if (cprice < 0)
                return rv;
            rv = true;
            // Zero prices are accepted but no ratio is chosen, which avoids dividing by zero.
            if (nprice == 0)
                return rv;
            if (cprice == 0)
                return rv;
            // calc ratio
            var iratio = nprice / cprice;
            var idiff = double.MaxValue;
            var ifound = -1;
            for (var x = 0; x < comboBoxM3PriceRatio.Items.Count; x++)
            {
                // first item always No change
                double dx;
                var cx = comboBoxM3PriceRatio.Items[x].ToString();
                // "No change" does not parse as a number, so it is never picked as the nearest
                // ratio.
                if (!double.TryParse(cx, out dx))
                    continue;
                var dy = Math.Abs(iratio - dx);
                if (dy < idiff)
                {
                    idiff = dy;
                    ifound = x;
                }
            }
            // When no item parses as a number, the current selection is kept.
            if (ifound >= 0)
                comboBoxM3PriceRatio.SelectedItem = comboBoxM3PriceRatio.Items[ifound];
            return rv;
        }

        /// <summary>
        /// Frees the component container, if one was created, along with the base control's
        /// resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds and places every child control. Both price boxes share one TextChanged and one
        /// Validating handler, and both radio buttons share rbCrop_Click. The spinners start at
        /// 2007..2100 with years 2007 and 2015 until Init narrows them.
        /// </summary>
        private void InitializeComponent()
        {
            var arial975 = new Font("Arial", 9.75F, FontStyle.Regular, GraphicsUnit.Point, 0);
            var arial1125 = new Font("Arial", 11.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            var arial12 = new Font("Arial", 12F, FontStyle.Regular, GraphicsUnit.Point, 0);

            panelMRTNSettings = new Panel();
            buttonM3ShowMRTN = new Button();
            comboBoxM3RangePoint = new ComboBox();
            comboBoxM3PriceRatio = new ComboBox();
            labelM3RangePoint = new Label();
            labelM3PriceRatio = new Label();
            textBoxM3Select = new TextBox();
            labelM3CropPriceUnits = new Label();
            labelM3NPriceUnits = new Label();
            textBoxM3CropPrice = new TextBox();
            textBoxM3NPrice = new TextBox();
            labelM3CropPrice = new Label();
            labelM3NPrice = new Label();
            numericUpDownM3EndYear = new NumericUpDown();
            labelM3EndYear = new Label();
            numericUpDownM3StartYear = new NumericUpDown();
            labelM3StartYear = new Label();
            textBoxM3Ignore = new TextBox();
            textBoxM3Settings = new TextBox();
            panel7 = new Panel();
            labelEditCaption3 = new Label();
            labelEditStep3 = new Label();
            groupBox1 = new GroupBox();
            rbWheat = new RadioButton();
            rbCorn = new RadioButton();
            panelMRTNSettings.SuspendLayout();
            ((ISupportInitialize)numericUpDownM3EndYear).BeginInit();
            ((ISupportInitialize)numericUpDownM3StartYear).BeginInit();
            panel7.SuspendLayout();
            groupBox1.SuspendLayout();
            SuspendLayout();

            // panelMRTNSettings
            panelMRTNSettings.Controls.Add(buttonM3ShowMRTN);
            panelMRTNSettings.Controls.Add(comboBoxM3RangePoint);
            panelMRTNSettings.Controls.Add(comboBoxM3PriceRatio);
            panelMRTNSettings.Controls.Add(labelM3RangePoint);
            panelMRTNSettings.Controls.Add(labelM3PriceRatio);
            panelMRTNSettings.Controls.Add(textBoxM3Select);
            panelMRTNSettings.Controls.Add(labelM3CropPriceUnits);
            panelMRTNSettings.Controls.Add(labelM3NPriceUnits);
            panelMRTNSettings.Controls.Add(textBoxM3CropPrice);
            panelMRTNSettings.Controls.Add(textBoxM3NPrice);
            panelMRTNSettings.Controls.Add(labelM3CropPrice);
            panelMRTNSettings.Controls.Add(labelM3NPrice);
            panelMRTNSettings.Controls.Add(numericUpDownM3EndYear);
            panelMRTNSettings.Controls.Add(labelM3EndYear);
            panelMRTNSettings.Controls.Add(numericUpDownM3StartYear);
            panelMRTNSettings.Controls.Add(labelM3StartYear);
            panelMRTNSettings.Location = new Point(31, 255);
            panelMRTNSettings.Name = "panelMRTNSettings";
            panelMRTNSettings.Size = new Size(520, 303);
            panelMRTNSettings.TabIndex = 8;

            // buttonM3ShowMRTN
            buttonM3ShowMRTN.Font = arial1125;
            buttonM3ShowMRTN.Location = new Point(136, 265);
            buttonM3ShowMRTN.Name = "buttonM3ShowMRTN";
            buttonM3ShowMRTN.Size = new Size(248, 25);
            buttonM3ShowMRTN.TabIndex = 17;
            buttonM3ShowMRTN.Text = "Show MRTN Table";
            buttonM3ShowMRTN.UseVisualStyleBackColor = true;
            buttonM3ShowMRTN.Click += buttonM3ShowMRTN_Click;

            // comboBoxM3RangePoint
            comboBoxM3RangePoint.DropDownStyle = ComboBoxStyle.DropDownList;
            comboBoxM3RangePoint.FormattingEnabled = true;
            comboBoxM3RangePoint.Location = new Point(232, 188);
            comboBoxM3RangePoint.Name = "comboBoxM3RangePoint";
            comboBoxM3RangePoint.Size = new Size(64, 24);
            comboBoxM3RangePoint.TabIndex = 16;

            // comboBoxM3PriceRatio
            comboBoxM3PriceRatio.DropDownStyle = ComboBoxStyle.DropDownList;
            comboBoxM3PriceRatio.FormattingEnabled = true;
            comboBoxM3PriceRatio.Location = new Point(232, 158);
            comboBoxM3PriceRatio.Name = "comboBoxM3PriceRatio";
            comboBoxM3PriceRatio.Size = new Size(64, 24);
            comboBoxM3PriceRatio.TabIndex = 15;

            // labelM3RangePoint
            labelM3RangePoint.AutoSize = true;
            labelM3RangePoint.Font = arial975;
            labelM3RangePoint.Location = new Point(107, 190);
            labelM3RangePoint.Name = "labelM3RangePoint";
            labelM3RangePoint.Size = new Size(123, 16);
            labelM3RangePoint.TabIndex = 14;
            labelM3RangePoint.Text = "MRTN Range Point:";

            // labelM3PriceRatio
            labelM3PriceRatio.AutoSize = true;
            labelM3PriceRatio.Font = arial975;
            labelM3PriceRatio.Location = new Point(113, 160);
            labelM3PriceRatio.Name = "labelM3PriceRatio";
            labelM3PriceRatio.Size = new Size(116, 16);
            labelM3PriceRatio.TabIndex = 12;
            labelM3PriceRatio.Text = "MRTN Price Ratio:";

            // textBoxM3Select
            textBoxM3Select.BorderStyle = BorderStyle.None;
            textBoxM3Select.Font = arial975;
            textBoxM3Select.Location = new Point(62, 46);
            textBoxM3Select.Multiline = true;
            textBoxM3Select.Name = "textBoxM3Select";
            textBoxM3Select.ReadOnly = true;
            textBoxM3Select.Size = new Size(384, 43);
            textBoxM3Select.TabIndex = 11;
            textBoxM3Select.Text = "Select or enter new MRTN values.  Leave the values blank or select \"No change\" if you do not intend to change a value.";

            // labelM3CropPriceUnits
            labelM3CropPriceUnits.AutoSize = true;
            labelM3CropPriceUnits.Font = arial975;
            labelM3CropPriceUnits.Location = new Point(299, 130);
            labelM3CropPriceUnits.Name = "labelM3CropPriceUnits";
            labelM3CropPriceUnits.Size = new Size(33, 16);
            labelM3CropPriceUnits.TabIndex = 10;
            labelM3CropPriceUnits.Text = "$/bu";

            // labelM3NPriceUnits
            labelM3NPriceUnits.AutoSize = true;
            labelM3NPriceUnits.Font = arial975;
            labelM3NPriceUnits.Location = new Point(299, 100);
            labelM3NPriceUnits.Name = "labelM3NPriceUnits";
            labelM3NPriceUnits.Size = new Size(29, 16);
            labelM3NPriceUnits.TabIndex = 9;
            labelM3NPriceUnits.Text = "$/lb";

            // textBoxM3CropPrice
            textBoxM3CropPrice.Location = new Point(232, 128);
            textBoxM3CropPrice.Name = "textBoxM3CropPrice";
            textBoxM3CropPrice.Size = new Size(64, 22);
            textBoxM3CropPrice.TabIndex = 8;
            textBoxM3CropPrice.TextChanged += Price_TextChanged;
            textBoxM3CropPrice.Validating += Price_Validating;

            // textBoxM3NPrice
            textBoxM3NPrice.Location = new Point(232, 98);
            textBoxM3NPrice.Name = "textBoxM3NPrice";
            textBoxM3NPrice.Size = new Size(64, 22);
            textBoxM3NPrice.TabIndex = 7;
            textBoxM3NPrice.TextChanged += Price_TextChanged;
            textBoxM3NPrice.Validating += Price_Validating;

            // labelM3CropPrice
            labelM3CropPrice.AutoSize = true;
            labelM3CropPrice.Font = arial975;
            labelM3CropPrice.Location = new Point(157, 130);
            labelM3CropPrice.Name = "labelM3CropPrice";
            labelM3CropPrice.Size = new Size(73, 16);
            labelM3CropPrice.TabIndex = 6;
            labelM3CropPrice.Text = "Crop Price:";

            // labelM3NPrice
            labelM3NPrice.AutoSize = true;
            labelM3NPrice.Font = arial975;
            labelM3NPrice.Location = new Point(175, 100);
            labelM3NPrice.Name = "labelM3NPrice";
            labelM3NPrice.Size = new Size(55, 16);
            labelM3NPrice.TabIndex = 5;
            labelM3NPrice.Text = "N Price:";

            // numericUpDownM3EndYear
            numericUpDownM3EndYear.Font = arial1125;
            numericUpDownM3EndYear.Location = new Point(392, 7);
            numericUpDownM3EndYear.Maximum = 2100;
            numericUpDownM3EndYear.Minimum = 2007;
            numericUpDownM3EndYear.Name = "numericUpDownM3EndYear";
            numericUpDownM3EndYear.Size = new Size(64, 25);
            numericUpDownM3EndYear.TabIndex = 4;
            numericUpDownM3EndYear.Value = 2015;

            // labelM3EndYear
            labelM3EndYear.AutoSize = true;
            labelM3EndYear.Font = arial975;
            labelM3EndYear.Location = new Point(262, 9);
            labelM3EndYear.Name = "labelM3EndYear";
            labelM3EndYear.Size = new Size(131, 16);
            labelM3EndYear.TabIndex = 3;
            labelM3EndYear.Text = "Year to end changes:";

            // numericUpDownM3StartYear
            numericUpDownM3StartYear.Font = arial1125;
            numericUpDownM3StartYear.Location = new Point(151, 7);
            numericUpDownM3StartYear.Maximum = 2100;
            numericUpDownM3StartYear.Minimum = 2007;
            numericUpDownM3StartYear.Name = "numericUpDownM3StartYear";
            numericUpDownM3StartYear.Size = new Size(64, 25);
            numericUpDownM3StartYear.TabIndex = 2;
            numericUpDownM3StartYear.Value = 2007;

            // labelM3StartYear
            labelM3StartYear.AutoSize = true;
            labelM3StartYear.Font = arial975;
            labelM3StartYear.Location = new Point(16, 9);
            labelM3StartYear.Name = "labelM3StartYear";
            labelM3StartYear.Size = new Size(136, 16);
            labelM3StartYear.TabIndex = 0;
            labelM3StartYear.Text = "Year to start changes:";

            // textBoxM3Ignore
            textBoxM3Ignore.BorderStyle = BorderStyle.None;
            textBoxM3Ignore.Font = arial12;
            textBoxM3Ignore.Location = new Point(31, 128);
            textBoxM3Ignore.Multiline = true;
            textBoxM3Ignore.Name = "textBoxM3Ignore";
            textBoxM3Ignore.ReadOnly = true;
            textBoxM3Ignore.Size = new Size(520, 52);
            textBoxM3Ignore.TabIndex = 11;
            textBoxM3Ignore.Text = "Note: MRTN corn recs are only available for the years 2007 and later and wheat recs are only available for the years 2013 and later.";

            // textBoxM3Settings
            textBoxM3Settings.BorderStyle = BorderStyle.None;
            textBoxM3Settings.Font = arial12;
            textBoxM3Settings.Location = new Point(31, 60);
            textBoxM3Settings.Multiline = true;
            textBoxM3Settings.Name = "textBoxM3Settings";
            textBoxM3Settings.ReadOnly = true;
            textBoxM3Settings.Size = new Size(520, 66);
            textBoxM3Settings.TabIndex = 10;
            textBoxM3Settings.Text = "These settings only apply to crops using MRTN for determining N recommendations (currently only field corn and wheat).  In years where other crops are being grown, these settings will be ignored.";

            // panel7
            panel7.Controls.Add(labelEditCaption3);
            panel7.Controls.Add(labelEditStep3);
            panel7.Dock = DockStyle.Top;
            panel7.Location = new Point(0, 0);
            panel7.Margin = new Padding(2);
            panel7.Name = "panel7";
            panel7.Size = new Size(585, 42);
            panel7.TabIndex = 12;

            // labelEditCaption3
            labelEditCaption3.AutoSize = true;
            labelEditCaption3.Font = arial12;
            labelEditCaption3.Location = new Point(90, 13);
            labelEditCaption3.Margin = new Padding(2, 0, 2, 0);
            labelEditCaption3.Name = "labelEditCaption3";
            labelEditCaption3.Size = new Size(414, 18);
            labelEditCaption3.TabIndex = 3;
            labelEditCaption3.Text = "Pick the settings to change for the fields you have selected.";

            // labelEditStep3
            labelEditStep3.Font = new Font("Arial", 12F, FontStyle.Bold, GraphicsUnit.Point, 0);
            labelEditStep3.Location = new Point(2, 2);
            labelEditStep3.Margin = new Padding(2, 0, 2, 0);
            labelEditStep3.Name = "labelEditStep3";
            labelEditStep3.Size = new Size(80, 38);
            labelEditStep3.TabIndex = 2;
            labelEditStep3.Text = "Step 3";
            labelEditStep3.TextAlign = ContentAlignment.MiddleRight;

            // groupBox1
            groupBox1.Controls.Add(rbWheat);
            groupBox1.Controls.Add(rbCorn);
            groupBox1.Font = arial12;
            groupBox1.Location = new Point(31, 188);
            groupBox1.Name = "groupBox1";
            groupBox1.Size = new Size(520, 58);
            groupBox1.TabIndex = 19;
            groupBox1.TabStop = false;
            groupBox1.Text = "Select the MRTN crop";

            // rbWheat
            rbWheat.AutoSize = true;
            rbWheat.Location = new Point(318, 21);
            rbWheat.Name = "rbWheat";
            rbWheat.Size = new Size(71, 22);
            rbWheat.TabIndex = 1;
            rbWheat.Text = "Wheat";
            rbWheat.UseVisualStyleBackColor = true;
            rbWheat.Click += rbCrop_Click;

            // rbCorn
            rbCorn.AutoSize = true;
            rbCorn.Checked = true;
            rbCorn.Location = new Point(84, 25);
            rbCorn.Name = "rbCorn";
            rbCorn.Size = new Size(60, 22);
            rbCorn.TabIndex = 0;
            rbCorn.TabStop = true;
            rbCorn.Text = "Corn";
            rbCorn.UseVisualStyleBackColor = true;
            rbCorn.Click += rbCrop_Click;

            // EditMRTNSettings
            AutoScaleDimensions = new SizeF(7F, 16F);
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(groupBox1);
            Controls.Add(panel7);
            Controls.Add(textBoxM3Ignore);
            Controls.Add(textBoxM3Settings);
            Controls.Add(panelMRTNSettings);
            Font = arial975;
            Margin = new Padding(3, 4, 3, 4);
            Name = "EditMRTNSettings";
            Size = new Size(585, 579);
            panelMRTNSettings.ResumeLayout(false);
            panelMRTNSettings.PerformLayout();
            ((ISupportInitialize)numericUpDownM3EndYear).EndInit();
            ((ISupportInitialize)numericUpDownM3StartYear).EndInit();
            panel7.ResumeLayout(false);
            panel7.PerformLayout();
            groupBox1.ResumeLayout(false);
            groupBox1.PerformLayout();
            ResumeLayout(false);
            PerformLayout();
        }
    }
}

/*
 * Sets up the shared blend dialog in one of four modes chosen by AllocateCode: 0 for fertilizer
 * blending, 1 for manure allocation, 2 for lime allocation, and 9 for quick blend. The Load
 * handler fills the crop years, the field, group and subfarm names and the per-nutrient min/max
 * lists. It then hands off to Load_Fertilizer, Load_Manure or Load_Lime, which show or hide
 * controls, fill the season and spread-method lists, set spreader ranges and units, and bind that
 * mode's combo boxes. The spreader fields are shared with SaveSettings, which copies them back
 * into application settings by mode, and for manure by solid versus liquid. The manure routines
 * depend on ManureSelected and return early while it is null.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;


using SnapPlus.Utility;
using static SnapPlus.Utility.Parsers;
using static SnapPlus.GetData;
using SnapPlus.DejaDAL;

namespace SnapPlusV2.Dialogs
{
    public partial class DialogFertilizerBlend : Form
    {
        #region Class Level Declarations

        /// <summary>
        /// Greatest common divisor of any number of integers. Aggregate folds the values pairwise,
        /// and each pair goes through a recursive two-argument Euclid step that ends when the
        /// second value is 0. Worked example: GCD(12, 18, 8) first reduces (12,18) to (18,12), then
        /// (12,6), then (6,0), giving 6. It then reduces (6,8) to (8,6), then (6,2), then (2,0),
        /// giving 2. A single value is returned unchanged, and an empty call throws because
        /// Aggregate has no seed.
        /// </summary>
        private int GCD(params int[] numbers)
        {
            return numbers.Aggregate((a, b) => b == 0 ? a : GCD(b, a % b));
        }

        #endregion Class Level Declarations

        #region Support Routines

        /// <summary>
        /// Removes a parenthesized part from the name, but only when that part contains the name's
        /// first dash, and then builds the formulation text from the source's N, P2O5 and K2O
        /// values. For "Urea (46-0-0)", the dash is at 8, '(' at 5 and ')' at 12, so len is 7.
        /// Remove(5, 8) drops "(46-0-0)", and Trim leaves "Urea". A name with no parentheses gives
        /// open = close = -1 and len = 0, so it passes through unchanged.
        /// </summary>
        private string getFormulation(string name, NutrientSources src)
        {
            int p = name.IndexOf('-');
            int open = name.IndexOf('(');
            int close = name.IndexOf(')');
            int len = close - open;
            // The dash must fall strictly inside the parentheses. A dash before '(' (for example
            // "Mix-A (bulk)") keeps the name as it is.
            if (p > open && p < close && len > 0)
                name = name.Remove(open, len + 1).Trim();
            return SnapPlus.Utility.Parsers.Data.getFormulation(name, src.N, src.P2O5, src.K2O, true, 4, showPositive);
        }

        /// <summary>
        /// Same name cleanup and formulation call as the NutrientSources overload, applied to a
        /// FertilizerSources record.
        /// </summary>
        private string getFormulation(string name, FertilizerSources src)
        {
            int p = name.IndexOf('-');
            int open = name.IndexOf('(');
            int close = name.IndexOf(')');
            int len = close - open;
            if (p > open && p < close && len > 0)
                name = name.Remove(open, len + 1).Trim();
            return SnapPlus.Utility.Parsers.Data.getFormulation(name, src.N, src.P2O5, src.K2O, true, 4, showPositive);
        }

        private void Load_Fertilizer()
        {
            // The header labels share one row at y = 25. The input boxes sit directly below them,
            // one label height lower.
            int top = 25;
            labelCapacity.Top = top;
            labelMinRate.Top = top;
            labelIncRate.Top = top;
            labelTotalAvailable.Top = top;
            comboBoxMaxRate.Top = top;

            top += labelCapacity.Height;
            textBoxCapacity.Top = top;
            textBoxMinRate.Top = top;
            textBoxIncRate.Top = top;
            textBoxTotalAvailable.Top = top;

            groupBoxSpreaderInfo.Height = 95;

            // fill tab sequence 
            TabSequence.Clear();
            TabSequence.Add(tabPageIntroduction);
            TabSequence.Add(tabPageSelect);
            TabSequence.Add(tabPageFertilizers);
            TabSequence.Add(tabPageAppsFert);

            // This title is overwritten further down by "Dry Fertilizer Blend Calculator", which
            // is the one the user sees.
            this.Text = "Fertilizer Blend Calculator";

            labelCapacity.Text = "Capacity (lbs)";
            labelMinRate.Text = "Minimum Rate (lbs/acre)";
            labelIncRate.Text = "Incremental Rate (lbs/acre)";
            labelTotalAvailable.Text = "Total Available (tons)";

            radioButtonMinimumNeeds.Visible = true;
            radioButtonAverageNeeds.Visible = true;

            panelSourcesFert.Visible = true;
            labelP2O5.Visible = true;
            comboBoxP2O5.Visible = true;
            // Fertilizer mode picks sources from panelSourcesFert, so the single-source combo used
            // by the manure and lime modes is hidden.
            labelSource.Visible = false;
            comboBoxSource.Visible = false;

            buttonClearSources.Visible = true;
            
            checkBoxFertilizer.Top = checkBoxLime.Top;
            checkBoxFertilizer.Visible = true;
            checkBoxManure.Visible = false;
            checkBoxLime.Visible = false;
            checkBoxFertilizer.Checked = true;
            checkBoxManure.Checked = false;
            checkBoxLime.Checked = false;

            groupBoxDeletePlans.Visible = false;
            labelIncRate.Visible = true;
            textBoxIncRate.Visible = true;
            labelTotalAvailable.Visible = false;
            textBoxTotalAvailable.Visible = false;
            comboBoxSource.Visible = false;

            groupBoxN.Visible = true;
            groupBoxP2O5.Text = "P2O5";
            groupBoxK2O.Visible = true;

            comboBoxSeason.Items.Clear();
            // Fertilizer offers only season entries 0, 2 and 3. Entry 1 is left out here, while
            // the manure and lime modes add all four.
            comboBoxSeason.Items.Add(SnapPlus.Utility.Lists.Data.SeasonStr[0]);
            comboBoxSeason.Items.Add(SnapPlus.Utility.Lists.Data.SeasonStr[2]);
            comboBoxSeason.Items.Add(SnapPlus.Utility.Lists.Data.SeasonStr[3]);
            comboBoxSeason.DropDownWidth = SnapPlus.Utility.Controls.GetDropDownWidth(comboBoxSeason);
            comboBoxSeason.SelectedItem = comboBoxSeason.Items[0];
            
            comboBoxSpreadMethod.Items.Clear();
            comboBoxSpreadMethod.Items.Add(SnapPlus.Utility.Lists.Data.SpreadMethodFertilizerStr[0]);
            comboBoxSpreadMethod.Items.Add(SnapPlus.Utility.Lists.Data.SpreadMethodFertilizerStr[1]);
            comboBoxSpreadMethod.Items.Add(SnapPlus.Utility.Lists.Data.SpreadMethodFertilizerStr[2]);
            comboBoxSpreadArea.DropDownWidth = SnapPlus.Utility.Controls.GetDropDownWidth(comboBoxSpreadArea);
            comboBoxSpreadMethod.SelectedItem = comboBoxSpreadMethod.Items[0];

            this.Text = "Dry Fertilizer Blend Calculator";
            // Dry fertilizer ranges are capacity 500 to 100,000 lbs and minimum rate 50 to 10,000
            // lbs/acre. The incremental rate may run from 0 up to MinRate, which is 50.
            MinCapacity = 500;
            MaxCapacity = 100000;
            MinRate = 50;
            MaxRate = 10000;
            MinRateInc = 0;
            MaxRateInc = MinRate;
            Units = "lbs";
            labelCapacity.Text = "Spreader Capacity (lbs)";
            SpreaderCapacity = Properties.Settings.Default.FertilizerSpreaderDryCapacity;
            SpreaderMinRate = Properties.Settings.Default.FertilizerSpreaderDryRate;
            SpreaderIncRate = Properties.Settings.Default.FertilizerSpreaderDryRateInc;

            // A stored setting outside its range is replaced by a fixed default. For example, a
            // saved capacity of 200 lbs becomes 10,000. A saved increment of 60 is above
            // MaxRateInc (50), so it becomes 0.
            if (SpreaderCapacity < MinCapacity || SpreaderCapacity > MaxCapacity)
                SpreaderCapacity = 10000;
            if (SpreaderMinRate < MinRate || SpreaderMinRate > MaxRate)
                SpreaderMinRate = 100;
            if (SpreaderIncRate < MinRateInc || SpreaderIncRate > MaxRateInc)
                SpreaderIncRate = 0;

            labelMinRate.Text = "Min Rate (" + Units + "/acre)";
            textBoxCapacity.Text = SpreaderCapacity.ToString("N0"); // "n0" is for formatting numbers sho they are easy to read 
            textBoxMinRate.Text = SpreaderMinRate.ToString("N0");
            textBoxIncRate.Text = SpreaderIncRate.ToString("N0");

            // Binding runs last, after the spreader values and units are in place.
            BindFertilizerComboBoxes();
        }

        /// <summary>
        /// Fills the max-rate combo with multiples of SpreaderMinRate that do not exceed MaxRate,
        /// keeping at most 10 entries. With a solid minimum of 10 tons and MaxRate 100, the list is
        /// 10, 20, … 100. With a liquid minimum of 2,000 gals, the cap of 10 entries stops it at
        /// 20,000.
        /// </summary>
        void LoadManureMaxRate(double value)
        {
            if (ManureSelected == null)
                return;

            comboBoxMaxRate.Items.Clear();
            for (int i = 1; ((i * SpreaderMinRate) <= MaxRate); i++)
            {
                comboBoxMaxRate.Items.Add((i * SpreaderMinRate).ToString("N0"));
                if (comboBoxMaxRate.Items.Count >= 10)
                {
                    break;
                }
            }
            // The first multiple, which equals SpreaderMinRate, is selected by default.
            if (comboBoxMaxRate.Items.Count > 0)
                comboBoxMaxRate.SelectedItem = comboBoxMaxRate.Items[0];

            // The match is made on "N0" text, so SpreaderMaxRate must format exactly like one of
            // the listed multiples. If it does not, it is replaced by the value passed in and
            // written back through SaveSettings.
            if (comboBoxMaxRate.Items.IndexOf(SpreaderMaxRate.ToString("N0")) < 0)
            {
                SpreaderMaxRate = value;
                SaveSettings();
            }

        }

        /// <summary>
        /// Configures the dialog for manure allocation. Spreader ranges and units are not set here.
        /// They depend on the chosen manure source being solid or liquid and are applied later by
        /// Load_ManureDefaults.
        /// </summary>
        private void Load_Manure()
        {
            labelInitHeader.Text = "The Manure Allocator will spread a manure source on the fields you select until that source is depleted.";
            labelNotes.Text = "Make sure that the Known Annual Volume is set for all of your manure " +
                "sources on the Nutrient Sources Screen before proceeding.\r\n\r\n";

            labelBlendRecs.Text = labelBlendRecs.Text.Replace("Fertilizer", "Manure");

            // Only the warnings that mention "Rotation Wizard" are added to the manure notes. The
            // Load handler had already copied every warning line into the notes, and the
            // assignment above replaced that text.
            foreach (string w in listBox1.Items)
            {
                if (w.Contains("Rotation Wizard"))
                {
                    labelNotes.Text = labelNotes.Text + w + "\r\n";
                }
            }

            TabSequence.Clear();
            TabSequence.Add(tabPageIntroduction);
            TabSequence.Add(tabPageSelect);
            TabSequence.Add(tabPageFertilizers);
            TabSequence.Add(tabPageAppsFert);

            this.Text = "Manure Allocator";

            // update labels
            labelMinRate.Text = "Min Rate (tons/acre)";
            labelIncRate.Text = "Max Application (tons/acre)";
            labelTotalAvailable.Text = "Total Available (tons)";

            radioButtonMinimumNeeds.Visible = false;
            radioButtonAverageNeeds.Visible = false;

            panelSourcesFert.Visible = false;
            labelP2O5.Visible = false;
            comboBoxP2O5.Visible = false;
            labelSource.Visible = true;
            comboBoxSource.Visible = true;

            buttonClearSources.Visible = false;
            
            // Both the fertilizer and manure checkboxes are shown but start unchecked, so the user
            // decides which existing plans are affected.
            checkBoxFertilizer.Visible = true;
            checkBoxManure.Visible = true;
            checkBoxLime.Visible = false;
            checkBoxFertilizer.Checked = false;
            checkBoxManure.Checked = false;
            checkBoxLime.Checked = false;

            groupBoxDeletePlans.Visible = true;
            textBoxIncRate.Visible = false;
            labelTotalAvailable.Visible = true;
            textBoxTotalAvailable.Visible = true;
            labelIncRate.Visible = true;
            comboBoxMaxRate.Visible = true;
            // In manure mode the max-rate combo takes the place of the incremental-rate text box,
            // which is hidden just above.
            comboBoxMaxRate.Top = textBoxIncRate.Top;

            groupBoxN.Visible = true;
            groupBoxP2O5.Text = "P2O5";
            groupBoxK2O.Visible = true;

            comboBoxSeason.Items.Clear();
            comboBoxSeason.Items.Add(SnapPlus.Utility.Lists.Data.SeasonStr[0]);
            comboBoxSeason.Items.Add(SnapPlus.Utility.Lists.Data.SeasonStr[1]);
            comboBoxSeason.Items.Add(SnapPlus.Utility.Lists.Data.SeasonStr[2]);
            comboBoxSeason.Items.Add(SnapPlus.Utility.Lists.Data.SeasonStr[3]);
            comboBoxSeason.SelectedItem = comboBoxSeason.Items[0];

            comboBoxSpreadMethod.Items.Clear();
            comboBoxSpreadMethod.Items.Add(SnapPlus.Utility.Lists.Data.SpreadMethodManureStr[0]);
            comboBoxSpreadMethod.Items.Add(SnapPlus.Utility.Lists.Data.SpreadMethodManureStr[1]);
            comboBoxSpreadMethod.Items.Add(SnapPlus.Utility.Lists.Data.SpreadMethodManureStr[2]);
            comboBoxSpreadMethod.SelectedItem = comboBoxSpreadMethod.Items[0];

            BindManureComboBoxes();
            labelSource.Text = "Manure sources";   
        }

        /// <summary>
        /// Lets the user pick a defined manure spreader whose capacity and calibration rate become
        /// the new spreader defaults. Spreaders whose StorageUnits start with "To" count as dry and
        /// are offered for solid manure. All others are offered for liquid manure.
        /// </summary>
        private void Load_ManureSpreaders()
        {
            if (ManureSelected == null)
                return;

            List<SpreaderSources> allSpreaders = SnapPlus.GetData.Data.getSpreaderSourceList(Guid.Empty, CropYear);
            List<SpreaderSources> fSpreaders = new List<SpreaderSources>();
            int selIndex = -1;

            string title = "";
            if (ManureSelected.IsSolid)
            {
                fSpreaders = allSpreaders.FindAll(f => f.StorageUnits.StartsWith("To"));
                title = "Dry";
            }
            else
            {
                fSpreaders = allSpreaders.FindAll(f => !(f.StorageUnits.StartsWith("To")));
                title = "Liquid";
            }

            // With no matching spreaders, the user is told so and nothing changes.
            if (fSpreaders.Count == 0)
            {
                MessageBox.Show(this, "No " + title + " manure spreaders defined");
                return;
            }

            List<string> spreadernames = new List<string>();
            foreach (SpreaderSources f in fSpreaders)
                spreadernames.Add(f.spreaderName);
            // "None" is appended last, so its index equals fSpreaders.Count. The range check below
            // therefore treats it like a cancel, which leaves selIndex at -1.
            spreadernames.Add("None");

            DialogComboBox dlg = new DialogComboBox("Use manure spreader rate", "Select spreader", spreadernames, false);
            if (dlg.ShowDialog() == DialogResult.OK)
            {
                selIndex = dlg.getIndex();
            }

            if (selIndex >= 0 && selIndex < fSpreaders.Count)
            {
                SpreaderSources sel = fSpreaders[selIndex];
                // The choice is written to the dry or liquid settings, then the forced reload reads the
                // settings back and clamps them.
                if (ManureSelected.IsSolid)
                {
                    Properties.Settings.Default.ManureSpreaderDryCapacity = sel.StorageSize;
                    Properties.Settings.Default.ManureSpreaderDryRate = sel.CalibrationRate;
                }
                else
                {
                    Properties.Settings.Default.ManureSpreaderLiqCapacity = sel.StorageSize;
                    Properties.Settings.Default.ManureSpreaderLiqRate = sel.CalibrationRate;
                }
                Properties.Settings.Default.Save();
                // force = true makes Load_ManureDefaults reapply the solid or liquid ranges even
                // when the solid/liquid type has not changed.
                Load_ManureDefaults(true, false, true);
            }
        }



        /// <summary>
        /// Applies the spreader ranges, units and defaults for the selected manure, then refreshes
        /// the labels, text boxes and max-rate list. The ranges are reloaded only when isNull is
        /// set, when the solid flag differs from wasSolid, or when force is set. Otherwise just the
        /// displayed text is refreshed from the current fields.
        /// </summary>
        private void Load_ManureDefaults(bool isNull, bool wasSolid, bool force)
        {
            if (ManureSelected == null)
                return;

            // adjust default values
            if ((isNull || wasSolid != ManureSelected.IsSolid) || force)
            {
                if (ManureSelected.IsSolid)
                {
                    // Solid manure ranges are capacity 1 to 80 tons and rate 5 to 100 tons/acre.
                    // Out-of-range settings fall back to 5 tons and 10 tons/acre.
                    MinCapacity = 1;
                    MaxCapacity = 80;
                    MinRate = 5;
                    MaxRate = 100;
                    MinRateInc = 0;
                    MaxRateInc = MaxRate;
                    Units = "tons";
                    SpreaderCapacity = Properties.Settings.Default.ManureSpreaderDryCapacity;
                    SpreaderMinRate = Properties.Settings.Default.ManureSpreaderDryRate;
                    SpreaderIncRate = 0;

                    if (SpreaderCapacity < MinCapacity || SpreaderCapacity > MaxCapacity)
                        SpreaderCapacity = 5;
                    if (SpreaderMinRate < MinRate || SpreaderMinRate > MaxRate)
                        SpreaderMinRate = 10;

                    // The max rate restarts at the minimum rate whenever the ranges are reapplied.
                    // This makes it the first entry of the max-rate list built below.
                    SpreaderMaxRate = SpreaderMinRate;

                    labelCapacity.Text = "Spreader Capacity (tons)";
                }
                else
                {
                    // Liquid manure ranges are capacity and rate from 500 to 10,000,000 gals.
                    // Out-of-range settings fall back to 10,000 gals and 2,000 gals/acre.
                    MinCapacity = 500;
                    MaxCapacity = 10000000;
                    MinRate = 500;
                    MaxRate = 10000000;
                    MinRateInc = 0;
                    MaxRateInc = MaxRate;
                    Units = "gals";
                    SpreaderCapacity = Properties.Settings.Default.ManureSpreaderLiqCapacity;
                    SpreaderMinRate = Properties.Settings.Default.ManureSpreaderLiqRate;
                    SpreaderIncRate = 0;

                    if (SpreaderCapacity < MinCapacity || SpreaderCapacity > MaxCapacity)
                        SpreaderCapacity = 10000;
                    if (SpreaderMinRate < MinRate || SpreaderMinRate > MaxRate)
                        SpreaderMinRate = 2000;

                    SpreaderMaxRate = SpreaderMinRate;

                    labelCapacity.Text = "Spreader Volume (gals)";
                }

                // The clamped values are written back so the settings agree with what the form
                // shows.
                SaveSettings();
            }

            labelMinRate.Text = "Min Rate (" + Units + "/acre)";
            labelTotalAvailable.Text = "Total Available (" + Units + ")";
            labelIncRate.Text = "Max Application (" + Units + "/acre)";

            textBoxCapacity.Text = SpreaderCapacity.ToString("N0"); // "n0" is for formatting numbers sho they are easy to read 
            textBoxMinRate.Text = SpreaderMinRate.ToString("N0");
            textBoxIncRate.Visible = false;

            // Passing SpreaderMinRate means a max rate not found in the rebuilt list falls back to
            // the minimum rate.
            LoadManureMaxRate(SpreaderMinRate);
        }


        /// <summary>
        /// Configures the dialog for lime allocation. The N controls are hidden, the P2O5 group is
        /// relabeled "NI", and the spreader values are set straight to the mode's minimums rather
        /// than read from settings.
        /// </summary>
        private void Load_Lime()
        {
            // fill tab sequence 
            TabSequence.Clear();
            TabSequence.Add(tabPageIntroduction);
            TabSequence.Add(tabPageSelect);
            TabSequence.Add(tabPageFertilizers);
            TabSequence.Add(tabPageAppsFert);


            this.Text = "Lime Allocator";

            // update labels
            labelMinRate.Text = "Minimum Rate (tons/acre)";
            labelIncRate.Text = "Incremental Rate (tons/acre)";
            labelTotalAvailable.Text = "Total Available (tons)";

            labelTotalAvailable.Text = "Total Available (tons)";

            radioButtonMinimumNeeds.Visible = false;
            radioButtonAverageNeeds.Visible = false;

            panelSourcesFert.Visible = false;
            buttonClearSources.Visible = false;
            labelN.Visible = false;
            comboBoxN.Visible = false;
            labelSource.Visible = true;
            comboBoxSource.Visible = true;

            checkBoxFertilizer.Visible = false;
            checkBoxManure.Visible = false;
            checkBoxLime.Visible = true;
            checkBoxFertilizer.Checked = false;
            checkBoxManure.Checked = false;
            checkBoxLime.Checked = true;

            groupBoxDeletePlans.Visible = false;
            labelIncRate.Visible = false;
            textBoxIncRate.Visible = false;
            labelTotalAvailable.Visible = false;
            textBoxTotalAvailable.Visible = false;

            groupBoxN.Visible = false;
            groupBoxP2O5.Text = "NI";
            groupBoxK2O.Visible = false;

            comboBoxSeason.Items.Clear();
            comboBoxSeason.Items.Add(SnapPlus.Utility.Lists.Data.SeasonStr[0]);
            comboBoxSeason.Items.Add(SnapPlus.Utility.Lists.Data.SeasonStr[1]);
            comboBoxSeason.Items.Add(SnapPlus.Utility.Lists.Data.SeasonStr[2]);
            comboBoxSeason.Items.Add(SnapPlus.Utility.Lists.Data.SeasonStr[3]);
            comboBoxSeason.SelectedItem = comboBoxSeason.Items[0];

            comboBoxSpreadMethod.Items.Clear();
            // Lime offers a single spread method, taken from the manure method list.
            comboBoxSpreadMethod.Items.Add(SnapPlus.Utility.Lists.Data.SpreadMethodManureStr[0]);

            labelN.Text = "Lime sources";

            // adjust default values
            MinCapacity = 1;
            MaxCapacity = 10000;
            MinRate = 5;
            MaxRate = 10000;
            MinRateInc = 0;
            // MaxRateInc is tied to MinRate (5), so the allowed incremental rate is 0 to 5.
            MaxRateInc = MinRate;
            Units = "lbs";
            labelCapacity.Text = "Capacity (lbs)";
            // SaveSettings has no lime branch, so these starting values are never stored, and lime
            // always opens with capacity 1, rate 5 and increment 0.
            SpreaderCapacity = MinCapacity;
            SpreaderMinRate = MinRate;
            SpreaderIncRate = MinRateInc;

            labelMinRate.Text = "Minimum Rate (" + Units + "/acre)";
            textBoxCapacity.Text = SpreaderCapacity.ToString("N0"); // "n0" is for formatting numbers sho they are easy to read 
            textBoxMinRate.Text = SpreaderMinRate.ToString("N0");
            textBoxIncRate.Text = SpreaderIncRate.ToString("N0");

            BindLimeComboBoxes();
        }

        /// <summary>
        /// Copies the current spreader fields into the application settings properties for the
        /// active mode. Fertilizer stores capacity, min rate and increment. Manure stores into the
        /// dry or liquid set according to the selected source and does nothing while no source is
        /// selected. Other codes write nothing.
        /// </summary>
        private void SaveSettings()
        {
            if (AllocateCode.Equals(0))
            {
                Properties.Settings.Default.FertilizerSpreaderDryCapacity = SpreaderCapacity;
                Properties.Settings.Default.FertilizerSpreaderDryRate = SpreaderMinRate;
                Properties.Settings.Default.FertilizerSpreaderDryRateInc = SpreaderIncRate;
            }
            else if (AllocateCode.Equals(1) && ManureSelected != null)
            {
                if (ManureSelected.IsSolid)
                {
                    Properties.Settings.Default.ManureSpreaderDryCapacity = SpreaderCapacity;
                    Properties.Settings.Default.ManureSpreaderDryRate = SpreaderMinRate;
                    // For manure, the RateInc setting receives SpreaderMaxRate, not
                    // SpreaderIncRate.
                    Properties.Settings.Default.ManureSpreaderDryRateInc = SpreaderMaxRate;
                }
                else
                {
                    Properties.Settings.Default.ManureSpreaderLiqCapacity = SpreaderCapacity;
                    Properties.Settings.Default.ManureSpreaderLiqRate = SpreaderMinRate;
                    Properties.Settings.Default.ManureSpreaderLiqRateInc = SpreaderMaxRate;
                }
            }
        }

        

        #endregion Support Routines

        #region Event Routines

        /// <summary>
        /// Prepares the dialog when it is shown. Quick blend mode (code 9) does its own short setup
        /// and returns. Other modes run the shared setup and then the mode-specific loader. Each
        /// block has its own try/catch, so a failure in the shared setup is logged and the mode
        /// loader still runs.
        /// </summary>
        private void DialogFertilizerBlend_Load(object sender, EventArgs e)
        {
            WarningCount = 0;

            // When isReset is set, the setup is skipped and only the warning count is cleared. The
            // lists and controls filled on an earlier load stay as they are.
            if (isReset)
                return;

            ManureAvailable = -1;

            comboBoxMaxRate.Visible = false;

            // Quick blend uses only its own tab. All page navigation, sending and blend-source
            // creation are hidden, and the rest of the setup is skipped.
            if (AllocateCode == 9)
            {
                labelQuickTitle.Text += "\r\n\r\nYou may add your own fertilizers using the format: (N-P2O5-K20); name";
                tabControl1.SelectedTab = tabPageQuickBlend;
                buttonFirstPage.Visible = false;
                buttonPrevPage.Visible = false;
                buttonNextPage.Visible = false;
                buttonLastPage.Visible = false;
                buttonSend.Visible = false;
                checkBoxCreateBlendSource.Visible = false;
                comboBoxMaxRate.Visible = true;     
                BindQuickFertilizerComboBoxes();
                return;
            }

            try
            {
                labelNotes.Text = "";

                foreach (string w in listBox1.Items)
                {
                    labelNotes.Text = labelNotes.Text + w + "\r\n";
                }


                checkBoxCreateBlendSource.Visible = (AllocateCode == 0);
                BlendSource.ID = Guid.Empty;

                DataGridView g = dataGridViewFields;
                GridColors.SetGridColors(g);
                g.AutoGenerateColumns = false;

                buttonSend.Visible = false;

                // The anchor point for child dialogs sits 20 pixels right of the form's horizontal
                // center and 100 pixels below its top.
                int x = this.Left + this.Width / 2 + 20;
                int y = this.Top + 100;
                dlgLocation = new Point(x, y);
                TMinMax minMaxN = new TMinMax();
                TMinMax minMaxP2O5 = new TMinMax();
                TMinMax minMaxK2O = new TMinMax();

                // The min/max records and text boxes are added in the same N, P2O5, K2O order.
                // Index 0 is N, 1 is P2O5 and 2 is K2O in all three lists.
                MinMaxValues.Add(minMaxN);
                MinMaxValues.Add(minMaxP2O5);
                MinMaxValues.Add(minMaxK2O);

                MinTextBoxes.Add(textBoxMinN);
                MaxTextBoxes.Add(textBoxMaxN);
                MinTextBoxes.Add(textBoxMinP2O5);
                MaxTextBoxes.Add(textBoxMaxP2O5);
                MinTextBoxes.Add(textBoxMinK2O);
                MaxTextBoxes.Add(textBoxMaxK2O);

                FarmID = SnapPlus.GetData.Data.getCurrentFarmID();

                int minyear;
                int maxyear;
                bool ismyform = SnapPlus.GetData.Data.getMinMaxNutrientSources(FarmID, out minyear, out maxyear);

                // Without a stored nutrient-source year range, the range falls back to the current
                // year ± 1. It is then widened to include CropYear. For example, a 2019–2021 range
                // with CropYear 2023 lists 2019 to 2023.
                if (!ismyform)
                {
                    minyear = DateTime.Now.Year - 1;
                    maxyear = DateTime.Now.Year + 1;
                }

                if (CropYear < minyear)
                    minyear = CropYear;

                if (CropYear > maxyear)
                    maxyear = CropYear;

                comboBoxCropYear.Items.Clear();
                comboBoxDeleteCropYear.Items.Clear();

                for (int i = minyear; i <= maxyear; i++)
                {
                    comboBoxCropYear.Items.Add(i.ToString());
                    comboBoxDeleteCropYear.Items.Add(i.ToString());
                }

                // CropYear is normally in the list because of that widening. The first year is
                // used only as a fallback.
                int index = comboBoxCropYear.Items.IndexOf(CropYear.ToString());
                if (index >= 0)
                {
                    comboBoxCropYear.SelectedItem = comboBoxCropYear.Items[index];
                    comboBoxDeleteCropYear.SelectedItem = comboBoxCropYear.Items[index];
                }
                else
                {
                    comboBoxCropYear.SelectedItem = comboBoxCropYear.Items[0];
                    comboBoxDeleteCropYear.SelectedItem = comboBoxCropYear.Items[0];
                }

                UpdateCropYearLabels();

                List<Fields> TheFields = SnapPlus.GetData.Data.getFields(FarmID, true);

                // Field names are collected before the numeric sort below, so the sort sees every
                // name from getFields.
                foreach (Fields c in TheFields) TheFieldNames.Add(c.Name);

                TheSubfarmNames = fillSubFarmNames(FarmID);
                TheGroupNames = fillGroupNames(FarmID);

                TheFieldNames = SnapPlus.Utility.Parsers.Data.SortNumericList(TheFieldNames);
                TheSubfarmNames.Sort();
                TheGroupNames.Sort();

                // A selection method is enabled only when at least one name of that kind exists.
                radioButtonFields.Enabled = (TheFieldNames.Count > 0);
                radioButtonGroups.Enabled = (TheGroupNames.Count > 0);
                radioButtonSubfarms.Enabled = (TheSubfarmNames.Count > 0);

                buttonSave.Visible = false;
                radioButtonMinimumNeeds.Visible = true;
                radioButtonAverageNeeds.Visible = true;

                checkBoxCreateBlendSource.Visible = false;

                UpdateDualList();
            }
            catch (Exception err)
            {
                SnapPlus.Logging.Syslog.Log.WriteEntry(err.Message, "DialogFertilizerBlend_Load(1)", SnapPlus.Logging.Syslog.Log.Error);
            }

            try
            {
                // Codes other than 1 and 2 are set up as fertilizer, as is code 0.
                if (AllocateCode.Equals(0)) // Fertilizer
                {
                    Load_Fertilizer();
                }
                else if (AllocateCode.Equals(1)) // Manure
                {
                    Load_Manure();
                }
                else if (AllocateCode.Equals(2)) // Lime
                {
                    Load_Lime();
                }
                else
                {
                    Load_Fertilizer();
                }

                // The seasons offered for deleting plans mirror the season list that the mode
                // loader just filled, so they differ between fertilizer and the other modes.
                checkedListBoxDeleteSeasons.Items.Clear();
                foreach (string s in comboBoxSeason.Items)
                    checkedListBoxDeleteSeasons.Items.Add(s);
            }
            catch (Exception err)
            {
                SnapPlus.Logging.Syslog.Log.WriteEntry(err.Message, "DialogFertilizerBlend_Load(2)", SnapPlus.Logging.Syslog.Log.Error);
            }
        }

        /// <summary>
        /// Writes the current spreader values into the settings whenever the dialog closes, however
        /// it was closed.
        /// </summary>
        private void DialogFertilizerBlend_FormClosing(object sender, FormClosingEventArgs e)
        {
            SaveSettings();
        }

        private void linkLabel1_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            string browserPath = References.WEB_FERTILIZER_BLEND_CALCULATOR;
            References.Open(browserPath);
        }

        /// <summary>
        /// Adjusts the visible buttons and refreshes data for the tab about to open. The view-needs
        /// box, save button and send button each appear only on their own tab.
        /// </summary>
        private void tabControl1_Selecting(object sender, TabControlCancelEventArgs e)
        {
            groupBoxViewNeeds.Visible = e.TabPage.Equals(tabPageSelect);
            buttonSave.Visible = e.TabPage.Equals(tabPageFertilizers);
            buttonSend.Visible = e.TabPage.Equals(tabPageAppsFert);

            if (e.TabPage.Equals(tabPageFertilizers))
            {
                // Averages are computed only when fields are selected. With none selected, only
                // the needs text is refreshed.
                if (SelectedFieldNames.Count > 0)
                {
                    CalculateAverages();
                }else
                {
                    SetNeedsText();
                }
            }

            if (e.TabPage.Equals(tabPageFertilizers) || e.TabPage.Equals(tabPageAppsFert))
                UpdateGrid();

            if (e.TabPage.Equals(tabPageAppsFert))
            {
                // The applications tab refreshes its total acres each time it is opened.
                UpdateTotalAcres(null);
            }
        }

        /// <summary>
        /// Only retitles the search-range group for adjusted UW recommendations.
        /// </summary>
        private void radioButtonUW_Click(object sender, EventArgs e)
        {
            groupBoxUWRecRanges.Text = "Search ranges for Adj UW Recs (over/under)";
        }

        private void buttonClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Saves the results list as a text file in the export folder. An empty results list does
        /// nothing. The suggested name is a date stamp followed by a mode-specific file name, for
        /// example "2024-05-01 ManureAllocator.txt" in manure mode.
        /// </summary>
        private void buttonSave_Click(object sender, EventArgs e)
        {
            if (listBoxResults.Items.Count < 1)
                return;

            List<string> lines = new List<string>();
            foreach (string col in listBoxResults.Items)
            {
                lines.Add(col);
            }

            SaveFileDialog dlgSave = new SaveFileDialog();
            dlgSave.InitialDirectory = Paths.MyExportDir;
            dlgSave.DefaultExt = ".txt";
            dlgSave.Filter = "Text file | *.txt";
            string d = "FertilizerBlend.txt";
            if (AllocateCode.Equals(1))
                d = "ManureAllocator.txt";
            else if (AllocateCode.Equals(2))
                d = "LimeAllocator.txt";

            string dateString = SnapPlus.Utility.Parsers.Data.getTimeStamp("yyyy-MM-dd");

            dlgSave.FileName = Paths.MyExportDir + dateString.Trim() + " " + d;
            if (dlgSave.ShowDialog(this) == DialogResult.OK)
            {
                SnapPlus.Utility.Parsers.Data.SaveToFile(dlgSave.FileName, lines);
            }
            // The dialog is disposed whether the user saved or cancelled.
            dlgSave.Dispose();

        }
        #endregion Event Routines

    }
}

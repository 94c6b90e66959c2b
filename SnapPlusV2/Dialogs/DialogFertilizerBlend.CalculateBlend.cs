/*
 * Sizes up to three fertilizer sources (P2O5, K2O and N slots) against the chosen fields' average
 * or minimum needs, combines them into a blend and writes per-field applications and a text
 * summary. Sources are sized in slot order by CalculateTotalApplied, with UpdateTotalApplied
 * carrying the running total and remaining needs to the next source, and the rounded rates are
 * reduced to a mix ratio. The analysis and notes go into BlendSource and BlendInfo. Each field
 * with needs then gets source applications and, with two or more sources, one blend application,
 * collected into GridDataSource and GridDataBlendSource. WarningCount, shared across calls,
 * suppresses the similarity prompts once it reaches 2.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using SnapPlus.DejaDAL;

namespace SnapPlusV2.Dialogs
{
    public partial class DialogFertilizerBlend : Form
    {
        #region CalculateBlend
        /// <summary>
        /// Indexes select rows of P2O5_DataSource, K2O_DataSource and N_DataSource, and zero or
        /// less means no source for that slot. The method can return early: after a failed clear,
        /// on a cancelled prompt, or when no slot keeps a usable source.
        /// </summary>
        private void CalculateBlend(int indexP2O5, int indexK2O, int indexN)
        {
            // Outputs are cleared first so that an early return leaves empty results rather than
            // rows from the previous call. A failure here is logged and shown, and nothing else
            // runs.
            try
            {
                GridDataSource.Clear();
                GridDataBlendSource.Clear();
                listBoxResults.Items.Clear();
                BlendInfo = "";
            }
            catch (Exception e)
            {
                // The location text carries the three index values, e.g. "CalculateBlend(2,0,1)",
                // so the log entry shows which selection failed.
                String currLoc = "CalculateBlend(" + indexP2O5.ToString() + "," + indexK2O.ToString() + "," + indexN.ToString() + ")";
                SnapPlus.Logging.Syslog.Log.WriteEntry(e.Message, currLoc, SnapPlus.Logging.Syslog.Log.Error);
                MessageBox.Show(this, e.Message, currLoc);
                return;
            }

            bool Alert = false;
            string Caption = "Fertilizer Allocator";
            string message = "The fields you've selected do not have similar N, P2O5 and K2O needs.";
            string text2 = " o OK     - Continue to use the minimum rates for all fields.";
            string text3 = " o Cancel - Go back and select fields with similar needs";
            // Only the OK line depends on the needs mode: with average needs, "minimum" becomes
            // "average".
            if (radioButtonAverageNeeds.Checked) text2 = text2.Replace("minimum", "average");

            double SpreaderMinRate = this.SpreaderMinRate;
            double SpreaderIncRate = this.SpreaderIncRate;
            // With a zero or negative increment there would be no rate step, so the minimum rate
            // also serves as the increment.
            if (SpreaderIncRate <= 0) SpreaderIncRate = SpreaderMinRate;

            double ApplicationRate = 0.0;

            // FieldNeeds is a working copy, because the UpdateTotalApplied calls below receive it
            // by ref; copying keeps AverageNeeds and MinimumNeeds as they are.
            TMinerals FieldNeeds = new TMinerals();
            FieldNeeds.N = AverageNeeds.N;
            FieldNeeds.P2O5 = AverageNeeds.P2O5;
            FieldNeeds.K2O = AverageNeeds.K2O;

            if (radioButtonMinimumNeeds.Checked)
            {
                // RefreshMinimumNeeds runs before each read of MinimumNeeds under this radio
                // button, here and at each later read.
                RefreshMinimumNeeds();
                FieldNeeds.N = MinimumNeeds.N;
                FieldNeeds.P2O5 = MinimumNeeds.P2O5;
                FieldNeeds.K2O = MinimumNeeds.K2O;
            }

            // Negative indexes are raised to 0 so that every later "> 0" check treats them as
            // unselected.
            indexN = Math.Max(indexN, 0);
            indexK2O = Math.Max(indexK2O, 0);
            indexP2O5 = Math.Max(indexP2O5, 0);

            // set indexes to zero where needs equal zero
            if (indexP2O5 > 0 && FieldNeeds.P2O5 <= 0)
            {
                indexP2O5 = 0;
            }
            // N gets no such check, so an N source stays selected even when the N need is zero or
            // less.
            if (indexK2O > 0 && FieldNeeds.K2O <= 0)
            {
                indexK2O = 0;
            }

            // WarningCount counts the prompts shown, and from 2 on the first prompt is skipped.
            // FirstWarningCount is forced off when there are no needs at all, and forced on when
            // the previous call used one source or none.
            bool FirstWarningCount = WarningCount < 2;

            // The message is written, but the calculation continues. listBoxResults is cleared
            // again at the results stage, so this line only remains if the method returns before
            // then.
            if (FieldNeeds.N <= 0 && FieldNeeds.P2O5 <= 0 && FieldNeeds.K2O <= 0)
            {
                listBoxResults.Items.Clear();
                listBoxResults.Items.Add("The selected field(s) have no N, P2O5 or K2O needs.");
                FirstWarningCount = false;
            }

            // Deltas measure the spread between fields, as the largest need against the average
            // (or minimum). Example: a maximum P2O5 of 180 against an average of 60 gives 120.
            double Delta_N = Math.Abs(MaximumNeeds.N - AverageNeeds.N);
            double Delta_P2O5 = Math.Abs(MaximumNeeds.P2O5 - AverageNeeds.P2O5);
            double Delta_K2O = Math.Abs(MaximumNeeds.K2O - AverageNeeds.K2O);

            if (radioButtonMinimumNeeds.Checked)
            {
                RefreshMinimumNeeds();
                Delta_N = Math.Abs(MaximumNeeds.N - MinimumNeeds.N);
                Delta_P2O5 = Math.Abs(MaximumNeeds.P2O5 - MinimumNeeds.P2O5);
                Delta_K2O = Math.Abs(MaximumNeeds.K2O - MinimumNeeds.K2O);
            }

            // A slot with no source selected cannot raise an alert.
            if (indexN <= 0) Delta_N = 0;
            if (indexP2O5 <= 0) Delta_P2O5 = 0;
            if (indexK2O <= 0) Delta_K2O = 0;

            // The deltas are compared directly with 100, in the same units as the needs.
            double MaximumDeltaNeeds_Percent = 100.0;
            checkBoxCreateBlendSource.Visible = false;

            // FertilizersSelected still holds the previous call's sources here, because it is
            // cleared only further down. This therefore checks whether the last calculation used
            // more than one source.
            if (FertilizersSelected.Count <= 1)
            {
                // Create Blend no longer applies
                FirstWarningCount = true;
                WarningCount = 0;
                // The handler is detached while Checked is set, so this programmatic uncheck does
                // not run checkBoxShowBlend_CheckedChanged, and it is reattached at once. The same
                // pattern repeats below.
                checkBoxCreateBlendSource.CheckedChanged -= new EventHandler(checkBoxShowBlend_CheckedChanged);
                checkBoxCreateBlendSource.Checked = false;
                checkBoxCreateBlendSource.Visible = false;
                checkBoxCreateBlendSource.CheckedChanged += new EventHandler(checkBoxShowBlend_CheckedChanged);
            }

            else
            {
                // An alert is raised when any selected nutrient's spread exceeds 100. The prompt
                // shows only while FirstWarningCount holds, and each showing increments
                // WarningCount.
                Alert = ((Delta_N > MaximumDeltaNeeds_Percent) || (Delta_P2O5 > MaximumDeltaNeeds_Percent) || (Delta_K2O > MaximumDeltaNeeds_Percent));
                if (FirstWarningCount && Alert)
                {
                    WarningCount += 1;
                    DialogResult dialogStatus = MessageBox.Show(message + "\r\n" + "\r\n" + text2 + "\r\n" + text3, Caption, MessageBoxButtons.OKCancel, MessageBoxIcon.Question);

                    checkBoxCreateBlendSource.CheckedChanged -= new EventHandler(checkBoxShowBlend_CheckedChanged);
                    checkBoxCreateBlendSource.Checked = false;
                    checkBoxCreateBlendSource.Visible = false;
                    checkBoxCreateBlendSource.CheckedChanged += new EventHandler(checkBoxShowBlend_CheckedChanged);

                    // Cancel sends the user back to field selection and stops; OK goes on with the
                    // current needs mode.
                    if (dialogStatus == DialogResult.Cancel)
                    {
                        radioButtonFields.Checked = true;
                        this.buttonPage_Click(buttonLastPage, null);
                        return;
                    }
                }
            }

            // NeededMinerals keeps the needs as they were before any source is taken out of
            // FieldNeeds, for the "Still needed" lines at the end. S is not copied, so it keeps
            // the TMinerals default.
            TMinerals NeededMinerals = new TMinerals();
            NeededMinerals.N = FieldNeeds.N;
            NeededMinerals.P2O5 = FieldNeeds.P2O5;
            NeededMinerals.K2O = FieldNeeds.K2O;

            String unit = "lbs";

            // The three slots are in fixed order: 0 = P2O5 source, 1 = K2O source, 2 = N source.
            // FertilizersRates holds the sizing rates, BlendRates the per-field applied rates, and
            // RatioNumbers the rounded and reduced mix ratio.
            List<Double> FertilizersRates = new List<Double>();
            FertilizersRates.Add(0);
            FertilizersRates.Add(0);
            FertilizersRates.Add(0);

            List<Double> BlendRates = new List<Double>();
            BlendRates.Add(0);
            BlendRates.Add(0);
            BlendRates.Add(0);

            List<Int32> RatioNumbers = new List<Int32>();
            RatioNumbers.Add(0);
            RatioNumbers.Add(0);
            RatioNumbers.Add(0);

            TMinerals BlendApplied = new TMinerals();
            TMinerals fertApplied = new TMinerals();

            // The list is rebuilt below in P2O5, K2O, N order.
            FertilizersSelected.Clear();
            Double TotalRatio = 0.0;

            // Check values for NaN or infinity
            if (double.IsNaN(FieldNeeds.P2O5) || double.IsInfinity(FieldNeeds.P2O5) || FieldNeeds.P2O5 < 0) FieldNeeds.P2O5 = 0;
            if (double.IsNaN(FieldNeeds.K2O) || double.IsInfinity(FieldNeeds.K2O) || FieldNeeds.K2O < 0) FieldNeeds.K2O = 0;
            if (double.IsNaN(FieldNeeds.N) || double.IsInfinity(FieldNeeds.N) || FieldNeeds.N < 0) FieldNeeds.N = 0;
            if (double.IsNaN(FieldNeeds.S) || double.IsInfinity(FieldNeeds.S) || FieldNeeds.S < 0) FieldNeeds.S = 0;

            // count the number of sources selected
            Int32 NumberOfSourcesSelected = 0;
            // This counts the slots still selected after zero-need slots were dropped. It later
            // decides whether each source is sized on its own analysis.
            if (indexP2O5 > 0) NumberOfSourcesSelected++;
            if (indexK2O > 0) NumberOfSourcesSelected++;
            if (indexN > 0) NumberOfSourcesSelected++;


            // CALCULATE THE BLEND

            if (indexP2O5 > 0)
            {
                FertilizerSources src = P2O5_DataSource[indexP2O5];
                // A source whose ID is already in FertilizersSelected is skipped and its slot is
                // marked -1, so the same product is not counted twice.
                FertilizerSources fs = FertilizersSelected.Find(delegate (FertilizerSources Item) { return (Item.ID.Equals(src.ID)); });
                if (fs == null)
                {
                    FertilizersSelected.Add(src);

                    // Percent analysis becomes a fraction, e.g. 46 becomes 0.46.
                    fertApplied.N = (src.N / 100);
                    fertApplied.P2O5 = (src.P2O5 / 100);
                    fertApplied.K2O = (src.K2O / 100);
                    fertApplied.S = (src.S / 100);

                    if (fertApplied.P2O5 > 0)
                    {
                        // The rate is sized to the P2O5 need from this source's P2O5 fraction,
                        // using the spreader minimum and increment. UpdateTotalApplied then folds
                        // it into TotalRatio, BlendApplied and FieldNeeds, which the later
                        // branches read.
                        ApplicationRate = CalculateTotalApplied(FieldNeeds.P2O5, fertApplied.P2O5, SpreaderMinRate, SpreaderIncRate);
                        UpdateTotalApplied(ApplicationRate, fertApplied, ref TotalRatio, ref BlendApplied, ref FieldNeeds);
                        FertilizersRates[0] = ApplicationRate;
                    }
                    else
                        indexP2O5 = -1;     // no phosphorous so ignore it
                }
                else
                    indexP2O5 = -1;     // don't use duplicate sources
            }

            if (indexK2O > 0)
            {
                FertilizerSources src = K2O_DataSource[indexK2O];
                FertilizerSources fs = FertilizersSelected.Find(delegate (FertilizerSources Item) { return (Item.ID.Equals(src.ID)); });
                if (fs == null)
                {
                    FertilizersSelected.Add(src);

                    fertApplied.N = (src.N / 100);
                    fertApplied.P2O5 = (src.P2O5 / 100);
                    fertApplied.K2O = (src.K2O / 100);
                    fertApplied.S = (src.S / 100);

                    // A K2O source that also carries P2O5 is sized on FieldNeeds.P2O5 as the
                    // earlier UpdateTotalApplied call left it; otherwise it is sized on K2O. A
                    // source with neither keeps a rate of 0 while its slot stays selected.
                    if (fertApplied.P2O5 > 0)
                    {
                        ApplicationRate = CalculateTotalApplied(FieldNeeds.P2O5, fertApplied.P2O5, SpreaderMinRate, SpreaderIncRate);
                        UpdateTotalApplied(ApplicationRate, fertApplied, ref TotalRatio, ref BlendApplied, ref FieldNeeds);
                        FertilizersRates[1] = ApplicationRate;
                    }
                    else if (fertApplied.K2O > 0)
                    {
                        ApplicationRate = CalculateTotalApplied(FieldNeeds.K2O, fertApplied.K2O, SpreaderMinRate, SpreaderIncRate);
                        UpdateTotalApplied(ApplicationRate, fertApplied, ref TotalRatio, ref BlendApplied, ref FieldNeeds);
                        FertilizersRates[1] = ApplicationRate;
                    }
                }
                else
                    indexK2O = -1;     // don't use duplicate sources
            }

            if (indexN > 0)
            {
                FertilizerSources src = N_DataSource[indexN];
                FertilizerSources fs = FertilizersSelected.Find(delegate (FertilizerSources Item) { return (Item.ID.Equals(src.ID)); });
                if (fs == null)
                {
                    FertilizersSelected.Add(src);

                    fertApplied.N = (src.N / 100);
                    fertApplied.P2O5 = (src.P2O5 / 100);
                    fertApplied.K2O = (src.K2O / 100);
                    fertApplied.S = (src.S / 100);

                    // Set up the ratio ONLY if P or K is an option.
                    // There might be a Nitrogen that has P2O5 or K2O in it.
                    // When P, K & N are used
                    // this will only set the ratio if P (because of use of 2ndary N source).
                    // When P or K is used this will be ignored because they have done already.

                    bool phorusOrK2O = ((indexP2O5 > 0) || (indexK2O > 0));
                    // The N source is sized on P2O5 only when a P or K source is selected, the N
                    // source has P2O5, and more than 1 unit of P2O5 is still needed. Otherwise it
                    // is sized on N, and a source with no N keeps a rate of 0.
                    if (phorusOrK2O && (fertApplied.P2O5 > 0) && FieldNeeds.P2O5 > 1)
                    {
                        ApplicationRate = CalculateTotalApplied(FieldNeeds.P2O5, fertApplied.P2O5, SpreaderMinRate, SpreaderIncRate);
                        UpdateTotalApplied(ApplicationRate, fertApplied, ref TotalRatio, ref BlendApplied, ref FieldNeeds);
                        FertilizersRates[2] = ApplicationRate;
                    }
                    else if (fertApplied.N > 0)
                    {
                        ApplicationRate = CalculateTotalApplied(FieldNeeds.N, fertApplied.N, SpreaderMinRate, SpreaderIncRate);
                        UpdateTotalApplied(ApplicationRate, fertApplied, ref TotalRatio, ref BlendApplied, ref FieldNeeds);
                        FertilizersRates[2] = ApplicationRate;
                    }
                }
                else
                    indexN = -1;     // don't use duplicate sources
            }

            // Rates are rounded half away from zero, e.g. 112.5 to 113, giving whole-number ratio
            // terms before reduction.
            RatioNumbers[0] = Convert.ToInt32(Math.Round((FertilizersRates[0]), 0, MidpointRounding.AwayFromZero));
            RatioNumbers[1] = Convert.ToInt32(Math.Round((FertilizersRates[1]), 0, MidpointRounding.AwayFromZero));
            RatioNumbers[2] = Convert.ToInt32(Math.Round((FertilizersRates[2]), 0, MidpointRounding.AwayFromZero));

            // Nothing more happens when every slot ended unselected or marked -1; the cleared
            // grids and list box stay empty.
            if (indexP2O5 <= 0 && indexK2O <= 0 && indexN <= 0) return;

            // TotalRatioApplied keeps the sizing total. It serves as the blend rate in notes and
            // as the divisor in the per-field split.
            double TotalRatioApplied = TotalRatio;
            // The slot (0 = P2O5, 1 = K2O, 2 = N) of each source in FertilizersSelected, in the
            // order the sources were added.
            List<int> SelectedSlots = new List<int>();
            // SelectedSlots maps each source position to its slot. Example: P2O5 and N sources
            // give [0, 2], so the second source uses slot 2.
            if (indexP2O5 > 0) SelectedSlots.Add(0);
            if (indexK2O > 0) SelectedSlots.Add(1);
            if (indexN > 0) SelectedSlots.Add(2);

            int TotalBlendCount = 0;
            // This counts the slots with a positive rate; a blend needs at least two.
            if (FertilizersRates[0] > 0) TotalBlendCount++;
            if (FertilizersRates[1] > 0) TotalBlendCount++;
            if (FertilizersRates[2] > 0) TotalBlendCount++;

            // Always allow 2 places
            int iPlaces = 2;

            TMinerals BlendMinerals = new TMinerals();
            // The blend analysis is given as percents of the combined rate, to two places, from
            // BlendApplied and TotalRatio.
            BlendMinerals.N = CalculatePercent(BlendApplied.N, TotalRatio, iPlaces);
            BlendMinerals.P2O5 = CalculatePercent(BlendApplied.P2O5, TotalRatio, iPlaces);
            BlendMinerals.K2O = CalculatePercent(BlendApplied.K2O, TotalRatio, iPlaces);
            BlendMinerals.S = CalculatePercent(BlendApplied.S, TotalRatio, iPlaces);

            // Make sure there's no -0 values
            BlendMinerals.N = Math.Max(0.0, BlendMinerals.N);
            BlendMinerals.P2O5 = Math.Max(0.0, BlendMinerals.P2O5);
            BlendMinerals.K2O = Math.Max(0.0, BlendMinerals.K2O);
            BlendMinerals.S = Math.Max(0.0, BlendMinerals.S);

            // Names are indexed by slot, for the ratio and "Still needed" text.
            List<String> mineralNames = new List<String>(new String[] { "", "", "" });
            mineralNames[0] = "P2O5";
            mineralNames[1] = "K2O";
            mineralNames[2] = "N";

            // Simplify Blend Mixing ratios
            switch (FertilizersSelected.Count)
            {
                // With one source there is no ratio to reduce. Term 0 holds the whole rate, or
                // 9999 when the rate is not a finite number.
                case 1:
                    // Use the total rate applied as the ratio and the source's percents
                    FertilizerSources src = FertilizersSelected[0];

                    if (Double.IsInfinity(TotalRatioApplied) || Double.IsNaN(TotalRatioApplied))
                    {
                        RatioNumbers[0] = 9999;
                    }
                    else
                    {
                        // Math.Round to one place, then Convert.ToInt32 rounds to an integer with
                        // halves going to even; e.g. 112.46 becomes 112.5 and then 112.
                        RatioNumbers[0] = Convert.ToInt32(Math.Round(TotalRatioApplied, 1, MidpointRounding.AwayFromZero));
                    }

                    // The blend analysis is simply the source's own percent analysis.
                    BlendMinerals.N = src.N;
                    BlendMinerals.P2O5 = src.P2O5;
                    BlendMinerals.K2O = src.K2O;
                    BlendMinerals.S = src.S;
                    break;

                default:

                    // FIND THE GREATEST COMMON DENOMINATOR FOR THE RATIOS
                    int d = GCD(RatioNumbers[0], RatioNumbers[1]);
                    if (RatioNumbers[2] > 0) d = GCD(d, RatioNumbers[2]);

                    if (d > 0)
                    {
                        for (int i = 0; i < 3; i++)
                        {
                            RatioNumbers[i] = RatioNumbers[i] / d;
                        }
                    }
                    break;
            }

            // Update the BLEND source and pass it along.
            BlendSource.N = BlendMinerals.N;
            BlendSource.P2O5 = BlendMinerals.P2O5;
            BlendSource.K2O = BlendMinerals.K2O;
            BlendSource.S = BlendMinerals.S;

            // BlendSource is passed on as a solid with density 1 and gets new IDs on every call.
            BlendSource.IsSolid = true;
            BlendSource.LiquidDensity = 1;
            BlendSource.ID = Guid.NewGuid();             // makes the sources unique           
            BlendSource.fertilizerID = Guid.NewGuid();   // makes the sources unique

            // Record the Blend information to put in the notes.
            // These tags in the notes are replaced by the rate.
            List<String> BlendTags = new List<String>(new String[] { " xxxxx ", " yyyyy ", " zzzzz " });

            // An empty or whitespace-only name becomes DEFAULT_FERTILIZER_NAME.
            if (string.IsNullOrWhiteSpace(BlendSource.fertilizerName)) BlendSource.fertilizerName = DEFAULT_FERTILIZER_NAME;

            // The formulation text is N-P2O5-K2O-S, each percent shown with no decimals, e.g.
            // "Formulation: 0-31-20-0".
            String Blend_Formulation = "Formulation: " + BlendSource.N.ToString("N0") + "-" + BlendSource.P2O5.ToString("N0") + "-" + BlendSource.K2O.ToString("N0") + "-" + BlendSource.S.ToString("N0");
            String Potential_Percent_Text = "No mix needed.";

            // Don't show mixing ratios when there is only one fertilizer in the blend.
            if (FertilizersSelected.Count > 1)
            {
                int iFertSelection = 0;

                // The first term is the P2O5 slot unless indexP2O5 is exactly 0, in which case it
                // is the K2O slot. The second is the N slot when the first was K2O or no K2O
                // source is selected, otherwise the K2O slot. The N term is added third only with
                // more than two sources and a positive N ratio and rate. Example: ratios 2 and 1
                // give "Mix Ratio:  2 P2O5 to 1 K2O".
                if (indexP2O5.Equals(0)) iFertSelection = 1;
                Potential_Percent_Text = "Mix Ratio:  " + RatioNumbers[iFertSelection].ToString() + " " + mineralNames[iFertSelection];

                iFertSelection = (iFertSelection.Equals(1) || !(indexK2O > 0)) ? 2 : 1;
                if (RatioNumbers[iFertSelection] > 0)
                {
                    Potential_Percent_Text = Potential_Percent_Text + " to " + RatioNumbers[iFertSelection].ToString() + " " + mineralNames[iFertSelection];
                }

                if ((FertilizersSelected.Count > 2) && RatioNumbers[2] > 0 && FertilizersRates[2] > 0)
                {
                    Potential_Percent_Text = Potential_Percent_Text + " to " + RatioNumbers[2].ToString() + " " + mineralNames[2];
                }
            }

            // BlendInfo now holds the mix ratio and formulation, and it becomes the notes of each
            // application when there is more than one source.
            BlendInfo += "\r\n" + Potential_Percent_Text;
            BlendInfo += "\r\n" + Blend_Formulation;

            // Add the selected fertilzer(s) parameters to the grid.
            string tag;
            string notes;
            var totalRateAllocated = 0.0;

            // UnitUsed is 1.0, so dividing rates by it leaves them unchanged.
            var UnitUsed = 1.0;

            // These copies are replaced per field inside the loop below.
            TMinerals SelectedFieldNeeds = new TMinerals();
            SelectedFieldNeeds.N = NeededMinerals.N;
            SelectedFieldNeeds.P2O5 = NeededMinerals.P2O5;
            SelectedFieldNeeds.K2O = NeededMinerals.K2O;
            SelectedFieldNeeds.S = NeededMinerals.S;

            // This is the blend analysis as fractions, used when a source is sized on the blend
            // rather than on its own analysis.
            TMinerals blendApplied = new TMinerals();
            blendApplied.N = BlendMinerals.N / 100;
            blendApplied.P2O5 = BlendMinerals.P2O5 / 100;
            blendApplied.K2O = BlendMinerals.K2O / 100;
            blendApplied.S = BlendMinerals.S / 100;

            List<Double> TotalAcresAppliedList = new List<Double>();
            // The acre code defaults to 10. It is replaced by the SelectedAcresOptions value when
            // the chosen spread-area item is a key there.
            int AcreCode = 10;
            if (comboBoxSpreadArea.SelectedItem != null)
            {
                string seletedItem = comboBoxSpreadArea.SelectedItem.ToString();
                if (SnapPlus.Utility.Lists.Data.SelectedAcresOptions.ContainsKey(seletedItem)) AcreCode = SnapPlus.Utility.Lists.Data.SelectedAcresOptions[seletedItem];
            }

            // Are blend needs and fertilzer needs similar?
            Delta_N = Math.Abs(AverageNeeds.N - BlendApplied.N);
            // This second check compares the needs with what the sized blend supplies
            // (BlendApplied), rather than the spread among fields.
            Delta_P2O5 = Math.Abs(AverageNeeds.P2O5 - BlendApplied.P2O5);
            Delta_K2O = Math.Abs(AverageNeeds.K2O - BlendApplied.K2O);

            if (radioButtonMinimumNeeds.Checked)
            {
                RefreshMinimumNeeds();
                Delta_N = Math.Abs(MinimumNeeds.N - BlendApplied.N);
                Delta_P2O5 = Math.Abs(MinimumNeeds.P2O5 - BlendApplied.P2O5);
                Delta_K2O = Math.Abs(MinimumNeeds.K2O - BlendApplied.K2O);
            }

            // Only slots that are exactly 0 are excluded here, so a -1 slot keeps its delta. The N
            // delta is dropped only when neither N nor P2O5 is selected, because the N branch can
            // be sized on P2O5.
            if (indexP2O5.Equals(0)) Delta_P2O5 = 0;
            if (indexK2O.Equals(0)) Delta_K2O = 0;
            if (indexN.Equals(0) && indexP2O5.Equals(0)) Delta_N = 0;

            checkBoxCreateBlendSource.Visible = false;

            // With one source, or fewer than two positive rates, there is no blend, so the
            // checkbox is unchecked and hidden without firing its handler.
            if (FertilizersSelected.Count <= 1 || !(TotalBlendCount > 1))
            {
                checkBoxCreateBlendSource.CheckedChanged -= new EventHandler(checkBoxShowBlend_CheckedChanged);
                checkBoxCreateBlendSource.Checked = false;
                checkBoxCreateBlendSource.Visible = false;
                checkBoxCreateBlendSource.CheckedChanged += new EventHandler(checkBoxShowBlend_CheckedChanged);
            }
            else
            {
                Alert = false;
                if ((indexN > 0) && (Delta_N > MaximumDeltaNeeds_Percent)) Alert = true;
                if ((indexP2O5 > 0) && (Delta_P2O5 > MaximumDeltaNeeds_Percent)) Alert = true;
                if ((indexK2O > 0) && (Delta_K2O > MaximumDeltaNeeds_Percent)) Alert = true;


                // This prompt appears only while the applications tab is open and fewer than two
                // prompts have been shown. It also needs more than one selected slot.
                if (tabControl1.SelectedTab == tabPageAppsFert && WarningCount < 2)
                {
                    if (NumberOfSourcesSelected > 1 && Alert)
                    {
                        WarningCount += 1;
                        message = message.Replace("This could ", "This will ");
                        DialogResult dialogStatus = MessageBox.Show(message + "\r\n" + "\r\n" + text2 + "\r\n" + text3, Caption, MessageBoxButtons.OKCancel, MessageBoxIcon.Question);
                        // Cancel returns to the selection tab with the paging buttons and needs
                        // view shown, and no applications are made.
                        if (dialogStatus == DialogResult.Cancel)
                        {
                            radioButtonFields.Checked = true;
                            tabControl1.SelectedTab = tabPageSelect;
                            buttonNextPage.Visible = true;
                            buttonLastPage.Visible = true;
                            groupBoxViewNeeds.Visible = true;
                            return;
                        }
                    }
                }
            }

            listBoxResults.Items.Clear();
            if (UnitUsed <= 0)
            {
                listBoxResults.Items.Add("The liquid density <= 0.");
            }
            else
            {
                // Each selected field gets its own application lists. The summary after the loop
                // reads what the loop leaves in BlendRates.
                foreach (String fieldname in SelectedFieldNames)
                {
                    Fields fld = SnapPlus.GetData.Data.getFieldByName(FarmID, fieldname);

                    double calc_AppliedRate = 0.0;
                    double calc_Units = 0.0;
                    List<FertilizerApps> apps = new List<FertilizerApps>();
                    List<FertilizerApps> tempBlends = new List<FertilizerApps>();
                    FertilizerApps blendFertilzerApp = null;

                    // Minimum mode uses the shared MinimumNeeds for every field; otherwise each
                    // field uses its own needs.
                    if (radioButtonMinimumNeeds.Checked)
                    {
                        RefreshMinimumNeeds();
                        SelectedFieldNeeds = MinimumNeeds;
                    }
                    else
                        SelectedFieldNeeds = getFieldNeeds(fld);

                    // A -9999 need in N, P2O5 or K2O skips the field.
                    if (SelectedFieldNeeds.N.Equals(-9999) || SelectedFieldNeeds.P2O5.Equals(-9999) || SelectedFieldNeeds.K2O.Equals(-9999))
                        continue;   // no needs

                    int indexer = -1;
                    // This holds one entry per source, plus one spare, for the rounded per-field
                    // rates used in the note tags.
                    int[] Sources_AppliedRate = new int[FertilizersSelected.Count + 1]; 

                    // Negative needs are clamped to 0 so sizing never works from a negative need.
                    if (SelectedFieldNeeds.N < 0) SelectedFieldNeeds.N = 0;
                    if (SelectedFieldNeeds.P2O5 < 0) SelectedFieldNeeds.P2O5 = 0;
                    if (SelectedFieldNeeds.K2O < 0) SelectedFieldNeeds.K2O = 0;                    

                    TMinerals BlendTotalApplied = new TMinerals();

                    // generate field applications for the non-blend fertilizers
                    int ratioId = -1;

                    if (!(indexP2O5 > 0))
                    {
                        ratioId++;  // skip value 0 (p2o5) when p25o5 is not available
                    }
                    if (indexP2O5 <= 0 && !(indexK2O > 0))
                    {
                        ratioId++;  // skip value 1 (k2o) when both p2o5 and k20 are not available
                    }

                    // generate blended fertilzer source and needs                    
                    if (FertilizersSelected.Count > 1)
                    {
                        // One blend application is made per field, before the loop, so the loop
                        // adds each source's rate and total into it.
                        blendFertilzerApp = SnapPlus.GetData.Data.createApplication(fld, BlendSource, 0, 2, 0);
                    }

                    // Sources are visited in FertilizersSelected order; indexer is the position
                    // and ratioId the slot.
                    foreach (FertilizerSources fert in FertilizersSelected)
                    {
                        indexer += 1;
                        ratioId = SelectedSlots[indexer];
                        bool availP2O5 = fert.P2O5 > 0;
                        bool availK2O = fert.K2O > 0;
                        bool availN = fert.N > 0;
                        // A source is skipped for this field when the nutrient it leads with (P2O5
                        // first, then K2O, then N) has no need left.
                        if (availP2O5 && SelectedFieldNeeds.P2O5 <= 0) continue;
                        else if (!availP2O5 && availK2O && SelectedFieldNeeds.K2O <= 0) continue;
                        else if (!availP2O5 && !availK2O && availN && SelectedFieldNeeds.N <= 0) continue;

                        int FertCount = FertilizersSelected.Count;
                        // With one source, needs it is not meant to meet are set to 0 before
                        // sizing, so calculateRate receives only the remaining needs. For example,
                        // a K2O-only source clears the P2O5 and N needs.
                        if (FertCount.Equals(1))
                        { 
                            // if only one fert is selected, remove (set = 0) the other needs for p,k,n if it is not available                            
                            if (indexP2O5 > 0)  //user has selected a p source, but only one source                                
                                SelectedFieldNeeds.K2O = 0;
                            else if (availN && !availP2O5 && !availK2O)
                            {
                                SelectedFieldNeeds.P2O5 = 0;
                                SelectedFieldNeeds.K2O = 0;
                            }

                            if (!availN && !availP2O5 && availK2O)
                            {
                                //user has selected k source, but only one source
                                SelectedFieldNeeds.P2O5 = 0;
                                SelectedFieldNeeds.N = 0;
                            }
                            else if (availN && availP2O5 && availK2O)
                            {
                                // user has selecte a source with all three
                                SelectedFieldNeeds.K2O = 0;
                            }
                        }

                        TMinerals fertApplied1 = new TMinerals();

                        // A source uses its own analysis when only one slot is selected or the
                        // blend was flagged. Otherwise every source is sized on the blend analysis
                        // for the field's whole needs.
                        if (NumberOfSourcesSelected.Equals(1) || Alert)
                        {
                            // Use the fertilizer from the source
                            fertApplied1.N = fert.N / 100;
                            fertApplied1.P2O5 = fert.P2O5 / 100;
                            fertApplied1.K2O = fert.K2O / 100;
                            fertApplied1.S = fert.S / 100;
                        }
                        else
                            fertApplied1 = blendApplied;

                        calc_AppliedRate = calculateRate(fertApplied1, SelectedFieldNeeds, SpreaderMinRate, SpreaderIncRate);
                        calc_Units = calc_AppliedRate / UnitUsed;

                        // The field rate is split by this source's share of the sizing rates.
                        // Example: a calculated 300, with FertilizersRates[slot] at 100 and
                        // TotalRatioApplied at 150, gives 200.
                        double blendRatio = FertilizersRates[ratioId] / UnitUsed;

                        double newAppliedRate = calc_Units * (blendRatio / TotalRatioApplied);

                        // NormalizeApplicationRate adjusts the rate by ref against the spreader
                        // minimum and increment. A false result drops this source for the field.
                        if (!NormalizeApplicationRate(SpreaderMinRate, SpreaderIncRate, ref newAppliedRate)) continue;

                        // Adds the data to the application fields and baselines tables for this fertilizer and field
                        FertilizerApps blendFert = SnapPlus.GetData.Data.createApplication(fld, fert, newAppliedRate, 2, 0);
                        blendFert.AcresCode = AcreCode;

                        // Update the notes
                        if (FertilizersSelected.Count > 1)
                        {
                            blendFert.Notes = BlendInfo;
                        }

                        // Remove rates that are too small
                        if (blendFert.AppliedRate >= SpreaderMinRate)
                        {
                            blendFert.Rate = blendFert.AppliedRate;
                            // The total amount is the per-acre rate times the applied acres, e.g.
                            // 200 times 40 acres gives 8000.
                            blendFert.TotalApplied = blendFert.AppliedRate * blendFert.AppliedAcres;

                            totalRateAllocated += blendFert.TotalApplied;

                            // BlendTotalApplied accumulates the nutrients from the recorded
                            // applications only.
                            BlendTotalApplied.N += blendFert.TotalApplied * (fert.N / 100);
                            BlendTotalApplied.P2O5 += blendFert.TotalApplied * (fert.P2O5 / 100);
                            BlendTotalApplied.K2O += blendFert.TotalApplied * (fert.K2O / 100);
                            BlendTotalApplied.S += blendFert.TotalApplied * (fert.S / 100);

                            // Needs are lowered per acre, by the product rate times its analysis,
                            // so later sources for this field see only what is left. Sized by the
                            // blend analysis, every source takes its share of the one blend rate
                            // for the field's whole needs, so the needs stay as they are.
                            if (NumberOfSourcesSelected.Equals(1) || Alert)
                            {
                                SelectedFieldNeeds.N -= blendFert.Rate * (fert.N / 100);
                                SelectedFieldNeeds.P2O5 -= blendFert.Rate * (fert.P2O5 / 100);
                                SelectedFieldNeeds.K2O -= blendFert.Rate * (fert.K2O / 100);
                                SelectedFieldNeeds.S -= blendFert.Rate * (fert.S / 100);
                            }

                            apps.Add(blendFert);

                            // The blend application sums the recorded source rates and totals,
                            // takes its acres from the last recorded source, and carries BlendInfo
                            // as notes.
                            if (blendFertilzerApp != null)
                            {
                                blendFertilzerApp.AcresCode = AcreCode;
                                blendFertilzerApp.AppliedAcres = blendFert.AppliedAcres;
                                blendFertilzerApp.AppliedRate += blendFert.AppliedRate;
                                blendFertilzerApp.Rate += blendFert.Rate;
                                blendFertilzerApp.TotalApplied += blendFert.TotalApplied;
                                blendFertilzerApp.Notes = BlendInfo;
                            }

                            // Record the rates of the fertilizers selected for this field
                            Sources_AppliedRate[indexer] = Convert.ToInt32(newAppliedRate);
                            BlendRates[ratioId] = newAppliedRate;     // record actual application rate
                        }
                    }

                    // The blend application is kept only when its summed rate reaches the spreader
                    // minimum.
                    if (blendFertilzerApp != null && blendFertilzerApp.AppliedRate >= SpreaderMinRate)
                    {
                        tempBlends.Add(blendFertilzerApp);
                    }

                    // With one recorded application, the tag at BlendTags[indexer], the last
                    // source position, is removed. With more, the tags at positions 0 up to
                    // apps.Count - 1 get the rates from Sources_AppliedRate at the same positions,
                    // e.g. 150 gives "     150 lbs/acre ", and a Blend Rate line is appended.
                    int place = 0;
                    if (apps.Count == 1)
                    {
                        // Hide the blend in the notes of the fertilizer when only one fertilizer at this blend rate has a rate greater than minimum.
                        apps[place].Notes = apps[place].Notes.Replace(BlendTags[indexer], "");
                    }
                    else if (apps.Count > 1)
                    {
                        tag = string.Format("{0,8}", Sources_AppliedRate[place]) + " " + unit + "/acre ";
                        for (var i = 0; i < apps.Count; i++)
                        {
                            apps[i].Notes = apps[i].Notes.Replace(BlendTags[place], tag);
                        }

                        if (apps.Count > 1)
                        {
                            place += 1;
                            tag = string.Format("{0,8}", Sources_AppliedRate[place]) + " " + unit + "/acre ";
                            for (var i = 0; i < apps.Count; i++)
                                apps[i].Notes = apps[i].Notes.Replace(BlendTags[place], tag);

                            if (apps.Count > 2)
                            {
                                place += 1;
                                tag = string.Format("{0,8}", Sources_AppliedRate[place]) + " " + unit + "/acre ";
                                for (var i = 0; i < apps.Count; i++) apps[i].Notes = apps[i].Notes.Replace(BlendTags[place], tag);
                            }
                        }

                        // update blend formulation notes
                        notes = "\r\n" + "Blend Rate: " + string.Format("{0,8}", TotalRatioApplied) + " " + unit + "/acre ";
                        for (var i = 0; i < apps.Count; i++)
                        {
                            apps[i].Notes += notes;
                        }
                    }

                    // update the notes that indicate the blend that was used
                    if (tempBlends != null)
                    {
                        foreach (var app in tempBlends)    // should only be on blend
                        {
                            // Each blend application takes the notes of the first recorded
                            // application for its field, so it carries the filled-in rates.
                            int blendsFound = apps.FindIndex(r => r.fieldID.Equals(app.fieldID));
                            if (blendsFound >= 0)
                                app.Notes = apps[blendsFound].Notes;
                        }
                    }

                    // Combine the fertilzer apps with the blend apps.
                    GridDataBlendSource.AddRange(tempBlends);
                    // Add this field's applications for this field to the list of known applications.
                    GridDataSource.AddRange(apps);
                }

                // update the applications grids
                UpdateGridFertilizer();

                // now that the fertilizer notes are made update the blend notes
                BlendInfo += "\r\n" + "Blend Rate: " + string.Format("{0,8}", TotalRatioApplied) + " " + unit + "/acre ";

                // The mix-ratio line leads the summary; it becomes "No mix needed" at the end when
                // fewer than two sources are counted with a rate.
                listBoxResults.Items.Add(Potential_Percent_Text);

                // TotalFieldAcres turns per-acre rates into total amounts for the load lines.
                double TotalFieldAcres = GetTotalAcres();
                double TotalFertilizerAcres = 0.0;
                int TotalFertilizerRates = 0;

                TMinerals totalBlendMinerals = new TMinerals();

                int selectionNumber = -1;
                foreach (FertilizerSources sourceSelected in FertilizersSelected)
                {
                    // The summary uses BlendRates, the last field's rates, rounded half away from
                    // zero. TotalFertilizerAcres sums the unrounded per-acre rates, and
                    // totalBlendMinerals sums the per-acre nutrients from the rounded rates.
                    selectionNumber = SelectedSlots[FertilizersSelected.IndexOf(sourceSelected)];

                    int fertilizerRateAsInt = Convert.ToInt32(Math.Round(BlendRates[selectionNumber], 0, MidpointRounding.AwayFromZero));
                    String rateCaption = "Rate: " + string.Format("{0,8}", fertilizerRateAsInt) + " " + unit + "/acre of  " + sourceSelected.fertilizerName;
                    listBoxResults.Items.Add(rateCaption);
                    TotalAcresAppliedList.Add(fertilizerRateAsInt);

                    TotalFertilizerRates += fertilizerRateAsInt;

                    totalBlendMinerals.N += fertilizerRateAsInt * (sourceSelected.N / 100);
                    totalBlendMinerals.P2O5 += fertilizerRateAsInt * (sourceSelected.P2O5 / 100);
                    totalBlendMinerals.K2O += fertilizerRateAsInt * (sourceSelected.K2O / 100);
                    totalBlendMinerals.S += fertilizerRateAsInt * (sourceSelected.S / 100);

                    TotalFertilizerAcres += BlendRates[selectionNumber];

                    // A line break is added per source whenever BlendInfo already has text.
                    if (!String.IsNullOrWhiteSpace(BlendInfo)) BlendInfo += "\r\n";
                }

                // update the BLEND source and pass it along; with no source rate there is no blend.
                if (FertilizersSelected.Count > 1 && TotalBlendCount > 1 && TotalFertilizerRates > 0)
                {
                    BlendSource.N = totalBlendMinerals.N / TotalFertilizerRates * 100;
                    BlendSource.P2O5 = totalBlendMinerals.P2O5 / TotalFertilizerRates * 100;
                    BlendSource.K2O = totalBlendMinerals.K2O / TotalFertilizerRates * 100;
                    BlendSource.S = totalBlendMinerals.S / TotalFertilizerRates * 100;
                    Blend_Formulation = "Formulation: " + BlendSource.N.ToString("N0") + "-" + BlendSource.P2O5.ToString("N0") + "-" + BlendSource.K2O.ToString("N0") + "-" + BlendSource.S.ToString("N0");

                    double TotalField_TotalFert_Acres = TotalFertilizerAcres * TotalFieldAcres;
                    int TotalBlendRate = TotalFertilizerRates;
                    String blendRateText = "Rate: " + string.Format("{0,8}", TotalBlendRate) + " " + unit + "/acre";
                    listBoxResults.Items.Add(blendRateText + " " + Blend_Formulation);

                    // The blend rate joins the list that the end of the method checks for any
                    // positive rate.
                    TotalAcresAppliedList.Add(TotalBlendRate);

                    BlendInfo += "\r\n" + Potential_Percent_Text;
                    BlendInfo += "\r\n\r\n" + blendRateText;
                    BlendInfo += "\r\n" + Blend_Formulation;
                }

                listBoxResults.Items.Add("");

                // Now reduce the remaining needs based on the blend
                listBoxResults.Items.Add("Still needed:");
                // The needs less what the rates listed above apply, so these lines show what is
                // still needed after the blend. Only N is shown as "-over-" when it comes out
                // negative.
                int iRemainingNeeds = Convert.ToInt32(NeededMinerals.P2O5 - totalBlendMinerals.P2O5);
                listBoxResults.Items.Add("\t" + string.Format("{0,4}", iRemainingNeeds) + " lbs/acre of " + mineralNames[0]);

                iRemainingNeeds = Convert.ToInt32(NeededMinerals.K2O - totalBlendMinerals.K2O);
                listBoxResults.Items.Add("\t" + string.Format("{0,4}", iRemainingNeeds) + " lbs/acre of " + mineralNames[1]);

                iRemainingNeeds = Convert.ToInt32(NeededMinerals.N - totalBlendMinerals.N);
                if (iRemainingNeeds < 0)
                    listBoxResults.Items.Add(" -over- " + string.Format("{0,4}", -iRemainingNeeds) + " lbs/acre of " + mineralNames[2]);
                else
                    listBoxResults.Items.Add("\t" + string.Format("{0,4}", iRemainingNeeds) + " lbs/acre of " + mineralNames[2]);

                int NumberOfValidBlendSelections = 0;

                // Load lines need a positive sizing total and a spreader capacity. Example: rates
                // 100 and 50 over 40 acres make 6000 lbs, which is 1.5 loads of 4000.
                if (TotalRatio > 0)
                {
                    // Compute load size
                    if (this.SpreaderCapacity > 0)
                    {
                        // Compute the number of loads
                        Double TotalApplied = TotalFertilizerAcres * TotalFieldAcres;
                        Double NumberOfLoads = TotalApplied / this.SpreaderCapacity;
                        // Each insert goes to index 0, so the final order is the totals line, then
                        // each source amount in FertilizersSelected order, then a blank line, all
                        // above the summary.
                        listBoxResults.Items.Insert(0, "");

                        if (FertilizersSelected.Count > 1 && TotalBlendCount > 1)
                        {
                            // NumberOfValidBlendSelections counts sources with a positive last
                            // rate. It is counted only here, so without this block it stays 0.
                            for (int i = FertilizersSelected.Count - 1; i >= 0 ; i--)
                            {
                                if (BlendRates[SelectedSlots[i]] > 0)
                                    NumberOfValidBlendSelections++;
                                String fertilizerRateAsString = "\t" + (BlendRates[SelectedSlots[i]] * TotalFieldAcres).ToString("N0") + " " + unit + " of " + FertilizersSelected[i].fertilizerName;
                                listBoxResults.Items.Insert(0, fertilizerRateAsString);
                            }
                        }

                        // The total is capacity times loads, which equals the summed rates times
                        // the acres.
                        String totalAppliedStr = "Total Acres: " + TotalFieldAcres.ToString("N1") + "  Number of loads: " + NumberOfLoads.ToString("N1") + "  Total " + unit + ": " + (this.SpreaderCapacity * NumberOfLoads).ToString("N0");
                        listBoxResults.Items.Insert(0, totalAppliedStr);
                        BlendInfo += "\r\n\r\n" + totalAppliedStr;
                    }
                }

                // Is there any fertilizer rate to apply? Let them know they may need to lower their minimum application rate in the spreader to meet the needs.
                int ItemLocation = TotalAcresAppliedList.FindIndex(delegate (double r) { return (r > 0); });
                if (ItemLocation < 0)
                {
                    String missingNeed = "The spreader minimum rate may be too high to meet the N, P2O5 or K2O needs.";
                    BlendInfo = missingNeed + "\r\n\r\n" + BlendInfo;
                    listBoxResults.Items.Insert(0, "");
                    listBoxResults.Items.Insert(0, missingNeed);
                }

                listBoxResults.Refresh();

                // With one source or none counted as having a rate, any line starting with "Mix
                // Ratio" becomes "No mix needed".
                if (NumberOfValidBlendSelections <= 1)
                {
                    for (int i = 0; i < listBoxResults.Items.Count; i++)
                    {
                        String a = listBoxResults.Items[i].ToString();
                        if (a.StartsWith("Mix Ratio") == true) listBoxResults.Items[i] = "No mix needed";
                    }
                }
            }
        }
        #endregion
    }
}

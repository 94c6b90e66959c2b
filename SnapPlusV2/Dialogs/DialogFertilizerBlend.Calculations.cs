/*
 * Turns the dialog's choices into per-field application records, shows them in the shared
 * dataGridViewFields grid and listBoxResults, and saves them. AllocateCode selects the path:
 * UpdateGrid sends 0 to the blend calculation, 1 to UpdateManure and 2 to UpdateLime. The manure
 * path runs UpdateManure, then CalculateManure, which calls calculateRate for each selected field,
 * fills GridDataSourceManure and repaints it with UpdateGridManure. SendToApplications then sends
 * the fertilizer or manure list to the data layer, saves, and clears every grid list.
 * ManureSelected, ManureAvailable, OverApplication and the grid lists are form state shared by
 * these steps, so the calculate step must run before SendToApplications.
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
        /// <summary>
        /// Lowers fieldRate to a whole multiple of rateMinimum, then adds whole rateIncrement
        /// steps, rounding up one step when the leftover is at least 90% of it. Example: 109 with
        /// minimum 50 and increment 10 gives 100, then remainder 9, no whole steps, 9 &gt;= 9 so
        /// the result is 110; 107 stays at 100. With increment 0, 145 and minimum 50 gives 100,
        /// remainder 45 &gt;= 45, so 150.
        /// </summary>
        private bool NormalizeApplicationRate(double rateMinimum, double rateIncrement, ref double fieldRate)
        {
            // Rates below 1, NaN or infinity are set to 0 and rejected before any division is
            // done.
            if (double.IsNaN(fieldRate) || double.IsInfinity(fieldRate) || fieldRate < 1)
            {
                fieldRate = 0;
                return false;
            }
            double newFieldRate = fieldRate;
            try
            {
                // Convert.ToInt32 throws OverflowException for infinite, NaN or out-of-range
                // quotients, as happens when rateMinimum is 0. The catch then logs the error and
                // newFieldRate keeps the original fieldRate.
                int temp = Convert.ToInt32(Math.Truncate(fieldRate / rateMinimum));
                newFieldRate = temp * rateMinimum;
                double i = fieldRate - newFieldRate;
                if (rateIncrement > 0)
                {
                    // The step count is truncated, so the remainder i stays non-negative and the
                    // 90% round-up decides whether one more step is added.
                    temp = Convert.ToInt32(Math.Truncate(i / rateIncrement));
                    newFieldRate += temp * rateIncrement;
                    i = fieldRate - newFieldRate;
                    if (i >= 0.9 * rateIncrement) newFieldRate += rateIncrement;
                }
                else if (i >= 0.9 * rateMinimum)
                {
                    newFieldRate += rateMinimum;
                }
            }
            catch (Exception e)
            {
                SnapPlus.Logging.Syslog.Log.WriteEntry(e.Message, "", SnapPlus.Logging.Syslog.Log.Error);
            }
            // On the exception path this writes back the unchanged input rate.
            fieldRate = newFieldRate;

            // Success is measured against rateIncrement, not rateMinimum, so with an increment of
            // 0 any finite result of 0 or more passes.
            return (!double.IsNaN(fieldRate) && !double.IsInfinity(fieldRate) && fieldRate >= rateIncrement);
        }

        /// <summary>
        /// Sums Acres over MySelectedFields and returns 0 when none are selected.
        /// </summary>
        private double GetTotalAcres()
        {
            double totalAcres = 0;
            foreach (var field in MySelectedFields)
            {
                totalAcres += field.Acres;
            }
            return totalAcres;
        }

        /// <summary>
        /// A null control means comboBoxSpreadArea is used and the no-acres popup is suppressed.
        /// The method maps the spread-area option to an acres code, sums each selected field's
        /// acres for that code, and writes the total to labelTotalAreaValue.
        /// </summary>
        private void UpdateTotalAcres(ComboBox control)
        {
            bool isShowMessage = true;
            if (control == null)
            {
                control = comboBoxSpreadArea;
                isShowMessage = false;
            }
            
            // True only for AllocateCode 0, which picks the fertilizer variant of option 0's code.
            bool isSpreadWinterSeeded = AllocateCode.Equals(0); // allocate code for synthetic fertilizer
            // 12 stays the code for any option index the switch below does not list.
            int isCafoLand = 12; // spreadable acres code
            if (control.SelectedItem != null)
            {
                // The option index is looked up from comboBoxSpreadArea's text. The dictionary
                // indexer throws KeyNotFoundException if that text is not a key.
                int selectedIndex = SnapPlus.Utility.Lists.Data.SelectedAcresOptions[comboBoxSpreadArea.SelectedItem.ToString()]; 
                // Example: option 1 on a farm with IsCafo true gives code 17, and option 2 on a
                // farm without it gives 18. Code 18 then takes the getNoWinterManureAcres path
                // below.
                switch (selectedIndex)
                {
                    case 0: isCafoLand = isSpreadWinterSeeded ? 21 : 12; break;
                    case 10: isCafoLand = 16; break;
                    case 1: isCafoLand = theFarm.IsCafo ? 17 : 20; break;
                    case 2: isCafoLand = theFarm.IsCafo ? 19 : 18; break;
                }


                double totalAcres = 0.0;
                List<string> fieldsWithNoAcres = new List<string>();
                foreach (string fieldName in SelectedFieldNames)
                {
                    Fields field = SnapPlus.GetData.Data.getFieldByName(theFarm.ID, fieldName);
                    var wsa = SnapPlus.GetData.Data.getFieldAcres(field, 12);        // whole field acres
                    var csa = SnapPlus.GetData.Data.getFieldAcres(field, 13);	     // os 590 whole field acres

					// Fields whose ID is Guid.Empty are skipped and are not reported as having no
					// acres.
					if (field.ID.Equals(Guid.Empty)) continue;
					
					var sa = SnapPlus.GetData.Data.getFieldAcres(field, isCafoLand); // with or without winter manure spread ods acres
					
					if (sa != null)
					{
						double acres = sa.Acres;
						// For codes 18 and 19 the stored acres are replaced by
						// getNoWinterManureAcres, which is passed the fertilizer flag.
						if (isCafoLand.Equals(18) || isCafoLand.Equals(19))
						{
							acres = SnapPlus.GetData.Data.getNoWinterManureAcres(field, isSpreadWinterSeeded);
						}
                        totalAcres += acres;
                        // Fields under 0.1 acres still add to the total but are also listed in the
                        // warning. A null acres record adds nothing and is listed.
                        if (acres < 0.1)
                            fieldsWithNoAcres.Add(field.Name);
                    }
                    else fieldsWithNoAcres.Add(field.Name);
                }
                if (isShowMessage)
                {
                    if (fieldsWithNoAcres.Count > 0)
                    {
                        // One message lists every field without acres, each on its own
                        // tab-indented line.
                        string msg = "No spreadable acres for selection '" + control.SelectedItem.ToString() + "'.\r\n";
                        foreach (string fieldName in fieldsWithNoAcres)
                            msg += "\tField: " + fieldName + "\r\n";
                        MessageBox.Show(this, msg);
                    }
                }
                // The format gives group separators, at least one digit and at most two decimals,
                // so 1234.5 shows as "1,234.5" and 0 as "0".
                labelTotalAreaValue.Text = totalAcres.ToString("###,###,##0.##");
                labelTotalAreaValue.Refresh();
            }
        }

        //********************************************************************************
        private void UpdateBlend()
        {
            try
            {
                // The indexes are read in P2O5, K2O, N order and passed on by position, so that
                // order must match CalculateBlend's parameters. Any exception from the calculation
                // is logged with its stack trace.
                int Index1 = comboBoxP2O5.SelectedIndex;
                int Index2 = comboBoxK2O.SelectedIndex;
                int Index3 = comboBoxN.SelectedIndex;
                UpdateBlend(Index1, Index2, Index3);
            }
            catch (Exception e)
            {
                SnapPlus.Logging.Syslog.Log.WriteEntry(e.Message, e.StackTrace + "UpdateBlend()", SnapPlus.Logging.Syslog.Log.Error);
            }
        }

        /// <summary>
        /// Has no catch of its own, so exceptions reach the caller; the no-argument overload
        /// catches and logs them.
        /// </summary>
        private void UpdateBlend(int Index1, int Index2, int Index3)
        {
            CalculateBlend(Index1, Index2, Index3);
        }

        /// <summary>
        /// Adds totalApplied to TotalLbsApplied and adds each nutrient amount (totalApplied times
        /// the formulation's content) to TotalApplied, while taking the same amount from
        /// remainingNeeds. Example: 100 with formulation N 0.46 adds 46 to TotalApplied.N and
        /// removes 46 from remainingNeeds.N. Needs are not clamped and may go negative. Returns
        /// false only when an exception is caught.
        /// </summary>
        private bool UpdateTotalApplied(double totalApplied, TMinerals formulation, ref double TotalLbsApplied, ref TMinerals TotalApplied, ref TMinerals remainingNeeds)
        {
            bool success = true;
            try
            {
                TotalLbsApplied = TotalLbsApplied + totalApplied;
                double N = totalApplied * formulation.N;
                double P2O5 = totalApplied * formulation.P2O5;
                double K2O = totalApplied * formulation.K2O;
                double S = totalApplied * formulation.S;
                TotalApplied.N += N;
                TotalApplied.P2O5 += P2O5;
                TotalApplied.K2O += K2O;
                TotalApplied.S += S;
                remainingNeeds.N -= N;
                remainingNeeds.P2O5 -= P2O5;
                remainingNeeds.K2O -= K2O;
                remainingNeeds.S -= S;
            }
            catch (Exception e)
            {
                SnapPlus.Logging.Syslog.Log.WriteEntry(e.Message, "", SnapPlus.Logging.Syslog.Log.Error);
                success = false;
            }
            return success;
        }

        //********************************************************************************
        private void UpdateGrid()
        {
            try
            {
                // Any AllocateCode other than 0, 1 or 2 leaves the grid untouched. Manure and lime
                // take their source from comboBoxSource's index.
                if (AllocateCode.Equals(0)) UpdateBlend();
                else if (AllocateCode.Equals(1)) UpdateManure(comboBoxSource.SelectedIndex);
                else if (AllocateCode.Equals(2)) UpdateLime(comboBoxSource.SelectedIndex);
            }
            catch (Exception e)
            {
                SnapPlus.Logging.Syslog.Log.WriteEntry(e.Message, "UpdateGrid()", SnapPlus.Logging.Syslog.Log.Error);
            }
        }

        /// <summary>
        /// Relabels the spreader inputs for solid (tons) or liquid (gals) manure, revalidates them,
        /// then sets ManureAvailable to the source's TotalAmount minus acres times rate of every
        /// application for CropYear. A shortfall is kept in OverApplication and ManureAvailable
        /// becomes -1 as a marker. Example: 10,000 total with one application of 40 acres at 300
        /// gives OverApplication 2,000 and ManureAvailable -1.
        /// </summary>
        private void getAvailableManure()
        {
            // Set before validation so textBoxIncRate does not keep a value from a previous
            // source.
            textBoxIncRate.Text = "na";
            if (ManureSelected == null) return;

            if (ManureSelected.IsSolid)
            {
                labelCapacity.Text = "Capacity (tons)";
                labelMinRate.Text = "Min Rate (tons/acre)";
                labelIncRate.Text = "Max Application (tons/acre)";
                labelTotalAvailable.Text = "Total Available (tons)";
            }
            else
            {
                labelCapacity.Text = "Volume (gals)";
                labelMinRate.Text = "Min Rate (gals/acre)";
                labelIncRate.Text = "Max Application (gals/acre)";
                labelTotalAvailable.Text = "Total Available (gals)";
            }

            MinRateInc = 0;
            // MaxRateInc is set from MinRate before the three text boxes are revalidated with null
            // event arguments.
            MaxRateInc = MinRate;
            textBoxSpreader_Validating(textBoxMinRate, null);
            textBoxSpreader_Validating(textBoxIncRate, null);
            textBoxSpreader_Validating(textBoxCapacity, null);

            int iTotalAvailable = Convert.ToInt32(ManureSelected.TotalAmount);
            List<NutrientApps> myApplications = SnapPlus.GetData.Data.getNutrientApps(FarmID, CropYear, ManureSelected.ID);
            double totalApplied = 0;
            myApplications.ForEach(a => totalApplied += a.AppliedAcres * a.AppliedRate);
            ManureAvailable = iTotalAvailable - totalApplied;
            OverApplication = 0;
            if (ManureAvailable < 0)
            {
                OverApplication = -ManureAvailable;
                ManureAvailable = -1;
            }
            setManureAvailable(FarmID, CropYear, ManureSelected.ID);
        }

        /// <summary>
        /// Unlike getAvailableManure, this subtracts each application's TotalApplied and converts
        /// the sum to int once. The result can be negative.
        /// </summary>
        private int getManureAvailable(int cropYear)
        {
            int iTotalAvailable = Convert.ToInt32(ManureSelected.TotalAmount);
            List<NutrientApps> myApplications = SnapPlus.GetData.Data.getNutrientApps(FarmID, cropYear, ManureSelected.ID);
            double totalApplied = 0;
            foreach (var app in myApplications) totalApplied += app.TotalApplied;
            iTotalAvailable -= Convert.ToInt32(totalApplied);
            return iTotalAvailable;
        }

        //********************************************************************************
        private void setManureAvailable(Guid farmID, int cropYear, Guid manureID)
        {
            int iTotalAvailable = getManureAvailable(CropYear);
            // Negative results are shown as 0.
            if (iTotalAvailable < 0) iTotalAvailable = 0;

            // A positive ManureAvailable is shown formatted with separators. Zero or the -1 marker
            // turns the label red, adds the tooltip, and shows the recomputed, clamped integer
            // instead.
            if (ManureAvailable > 0)
            {
                toolTip1.SetToolTip(labelTotalAvailable, "");
                labelTotalAvailable.ForeColor = System.Drawing.Color.Black;
                textBoxTotalAvailable.Text = ManureAvailable.ToString("N0");
            }
            else
            {
                toolTip1.SetToolTip(labelTotalAvailable, "Applications exceed known volume.");
                labelTotalAvailable.ForeColor = System.Drawing.Color.Red;
                textBoxTotalAvailable.Text = iTotalAvailable.ToString();
            }
        }

        //********************************************************************************
        private void UpdateManure(int Index)
        {
            // An out-of-range index returns early and leaves ManureSelected as it was.
            if (Index < 0) return;
            if (Index >= ManureList.Count) return;
            ManureSelected = ManureList[Index];
            checkBoxRate.Visible = true;
            string s = "(tons/acre)";
            if (!ManureSelected.IsSolid) s = "(gals/acre)";
            labelMinRate.Text = "Min Rate " + s;
            labelIncRate.Text = "Max Application " + s;
            CalculateManure(Index);
        }

        //********************************************************************************
        private void CalculateManure(int Index)
        {
            // The results list is cleared first, so every return below leaves only the lines
            // written during this call.
            listBoxResults.Items.Clear();
            if (Index >= 0) ManureSelected = ManureList[Index];
            else ManureSelected = null;
            if (ManureSelected == null) return;

            // SpreaderInc is 0 here, so calculateRate uses the minimum rate as its step.
            double Spreader = SpreaderMinRate;
            double SpreaderInc = 0;

            double SpreaderRate = Spreader;
            // Liquid rates are divided by 1000, so the rate and nutrient content are worked in
            // thousands of gallons. Example: a 5,000 gal minimum becomes 5.
            if (!ManureSelected.IsSolid) SpreaderRate = SpreaderRate / 1000.0f;
            TMinerals formulation = new TMinerals();
            double.TryParse(textBoxAdjNRecMin.Text.Replace(",", ""), out formulation.N);
            double.TryParse(textBoxAdjP2O5RecMin.Text.Replace(",", ""), out formulation.P2O5);
            double.TryParse(textBoxAdjK2ORecMin.Text.Replace(",", ""), out formulation.K2O);
            TMinerals remainingNeeds = new TMinerals();
            remainingNeeds.N = formulation.N;
            remainingNeeds.P2O5 = formulation.P2O5;
            remainingNeeds.K2O = formulation.K2O;
            TMinerals manureRecommendation = new TMinerals();
            string strUnits = ManureSelected.Units;
            List<double> Totals = new List<double>();
            // Totals is indexed 0 = N, 1 = P2O5, 2 = K2O, matching nutName.
            Totals.Add(0.0d); Totals.Add(0.0d); Totals.Add(0.0d);
            List<string> nutName = new List<string>();
            nutName.Add("N"); nutName.Add("P2O5"); nutName.Add("K2O");

            double totalAcresApplied = 0.0d;
            double totalAmtApplied = 0.0d;
            double manureAvailable = 0.0d;
            // Unparsable Total Available text counts as 0 manure.
            if (!double.TryParse(textBoxTotalAvailable.Text.Replace(",", ""), out manureAvailable)) manureAvailable = 0;
            listBoxResults.Items.Add("Selected manure: " + ManureSelected.nutrientName);
            listBoxResults.Items.Add("Available: " + manureAvailable.ToString("N0") + " " + strUnits);
            listBoxResults.Items.Add("");

            if (OverApplication > 0)
            {
                listBoxResults.Items.Add("Over known volume: " + OverApplication.ToString("###,###,###") + " " + strUnits);
                listBoxResults.Items.Add("");
            }

            // This return comes before GridDataSourceManure.Clear, so the list keeps the records
            // from the previous calculation. The zero case adds steps for the user to take.
            if (manureAvailable < Spreader)
            {
                if (manureAvailable == 0)
                {
                    listBoxResults.Items.Add("Note: Applications exceed the known volume on the nutrient sources screen.");
                    listBoxResults.Items.Add("    o Update the source known volume or ");
                    listBoxResults.Items.Add("    o Enter the amount you want to spread in the Total Available text box");
                    listBoxResults.Refresh();
                }
                else listBoxResults.Items.Add("Note: The available manure is less than the minimum spreader rate.");
                listBoxResults.Refresh();
                return;
            }
            GridDataSourceManure.Clear();
            List<string> AppliedTo = new List<string>();
            TMinerals nutrientContent = new TMinerals();
            nutrientContent.N = ManureSelected.N;
            nutrientContent.P2O5 = ManureSelected.P2O5;
            nutrientContent.K2O = ManureSelected.K2O;
            nutrientContent.S = ManureSelected.S;

            double applicationRate = 5;
            double.TryParse(textBoxTotalAvailable.Text.Replace(",", ""), out applicationRate);
            // 10 is used when nothing is selected or the text is not a known option, and it is
            // copied into every record's AcresCode.
            int selectedIndex = 10; // all acres
            if (comboBoxSpreadArea.SelectedItem != null)
            {
                string v = comboBoxSpreadArea.SelectedItem.ToString();
                if (SnapPlus.Utility.Lists.Data.SelectedAcresOptions.ContainsKey(v)) selectedIndex = SnapPlus.Utility.Lists.Data.SelectedAcresOptions[v];
            }
            foreach (string fieldName in SelectedFieldNames)
            {
                Fields field = SnapPlus.GetData.Data.getFieldByName(FarmID, fieldName);
                TMinerals fieldNeeds = getFieldNeeds(field);

                // A value of -9999 in any of the three needs skips the field.
                if (fieldNeeds.N.Equals(-9999) || fieldNeeds.P2O5.Equals(-9999) || fieldNeeds.K2O.Equals(-9999)) continue;

                double unitsApplied = calculateRate(nutrientContent, fieldNeeds, SpreaderRate, SpreaderInc);

                double Max = SpreaderMaxRate;
                if (!ManureSelected.IsSolid) Max = Max / 1000.0f;
                // The cap uses SpreaderMaxRate scaled the same way as the minimum, so both are in
                // the same units.
                if (unitsApplied > Max) unitsApplied = Max;
                Totals[0] += unitsApplied * nutrientContent.N;
                Totals[1] += unitsApplied * nutrientContent.P2O5;
                Totals[2] += unitsApplied * nutrientContent.K2O;
                if (!ManureSelected.IsSolid) // gals to 1000gals
                    unitsApplied = unitsApplied * 1000.0f;
                // Liquid rates are converted back to gallons and then rounded. Any rate that
                // rounds below 1, such as 0.4 tons, skips the field.
                applicationRate = Math.Round(unitsApplied, 0);
                if (applicationRate < 1) 
                {
                    continue;
                }

                SnapPlus.DejaDAL.BiosolidSources bsource = null;

                // No selection uses 0 for season and spread method.
                int season = comboBoxSeason.SelectedIndex; 
                if (comboBoxSeason.SelectedItem == null)
                { 
				    season = 0; 
                }

                int incorp = comboBoxSpreadMethod.SelectedIndex; 
                if (comboBoxSpreadMethod.SelectedItem == null)
                { 
				    incorp = 0; 
                }
                            
				NutrientApps app = SnapPlus.GetData.Data.createApplication(field, ManureSelected, applicationRate, 
                              season, incorp, out bsource);
                // An error entry is written whenever createApplication hands back a non-null
                // bsource.
                if (bsource != null) SnapPlus.Logging.Syslog.Log.WriteEntry(ManureSelected.CropYear.ToString() + "Biosource not found for " + ManureSelected.nutrientName, "CalculateManure()", SnapPlus.Logging.Syslog.Log.Error);
 

                app.AcresCode = selectedIndex;
                // Fields are filled greedily in SelectedFieldNames order. Example: with 10,000
                // available, A needing 6,000 fits (4,000 left), B needing 5,000 is refused, and C
                // needing 3,000 still fits (1,000 left).
                if (app.TotalApplied > manureAvailable)
                {
                    AppliedTo.Add(string.Format("{0,-12}", field.Name) + " not enough manure to satisfy needs."); //shows on dialog
                }
                else
                {
                    GridDataSourceManure.Add(app);
                    AppliedTo.Add(string.Format("{0,-12}", field.Name) + string.Format("{0,9}", app.TotalApplied.ToString()) + " " + strUnits);
                    totalAmtApplied += app.TotalApplied;
                    manureAvailable -= app.TotalApplied;
                    totalAcresApplied += app.AppliedAcres;
                }
            }
            // The grid is repainted from GridDataSourceManure before the summary lines are
            // written.
            UpdateGridManure();
            double totalAcres = GetTotalAcres();
            foreach (string v in AppliedTo) listBoxResults.Items.Add(v);
            string sUnits = strUnits.Replace("/acres", "");

            listBoxResults.Items.Add("");
            listBoxResults.Items.Add("Applied: " + totalAcresApplied.ToString("N0") + " Acres");
            listBoxResults.Items.Add("Applied: " + totalAmtApplied.ToString("N0") + " " + strUnits);
            listBoxResults.Items.Add("Remain:  " + manureAvailable.ToString("N0") + " " + strUnits);
            listBoxResults.Refresh();
        }

        //********************************************************************************
        private void UpdateLime(int Index)
        {
            // Cleared first so an out-of-range index leaves no lime source selected.
            LimeSelected = null;
            if (Index < 0) return;
            if (Index >= LimeList.Count) return;
            LimeSelected = LimeList[Index];
            CalculateLime(Index);
        }

        //********************************************************************************
        private void CalculateLime(int Index)
        {
            if (Index >= 0) LimeSelected = LimeList[Index];
            else LimeSelected = null;
            if (LimeSelected == null) return;

            double Spreader = SpreaderMinRate;
            double SpreaderInc = SpreaderIncRate;
            double SpreaderRate = 0.0f;
            double SpreaderInci = 0.0f;
            TMinerals formulation = new TMinerals();
            double.TryParse(textBoxAdjNRecMin.Text.Replace(",", ""), out formulation.N);
            double.TryParse(textBoxAdjP2O5RecMin.Text.Replace(",", ""), out formulation.P2O5);
            double.TryParse(textBoxAdjK2ORecMin.Text.Replace(",", ""), out formulation.K2O);
            TMinerals remainingNeeds = new TMinerals();
            remainingNeeds.N = formulation.N;
            remainingNeeds.P2O5 = formulation.P2O5;
            remainingNeeds.K2O = formulation.K2O;
            TMinerals limeRecommendation = new TMinerals();
            List<double> Totals = new List<double>();
            Totals.Add(0.0d);
            List<double> TotalAmtApp = new List<double>();
            TotalAmtApp.Add(0.0d);
            List<string> nutName = new List<string>();
            nutName.Add("NI");
            List<int> rounding = new List<int>();
            rounding.Add(0);
            // The list is cleared before the loop, so the grid empties even when no field
            // qualifies.
            GridDataSourceLime.Clear();
            SpreaderRate = Spreader;
            SpreaderInci = SpreaderInc;

            double totalAmtApplied = 0.0d;
            double totalAcresApplied = 0.0d;

            foreach (string fieldName in SelectedFieldNames)
            {
                Fields field = SnapPlus.GetData.Data.getFieldByName(FarmID, fieldName);
                // The field's lime need divided by the source's NI gives the rate. Example: need
                // 260 with NI 65 gives rate 4. Fields whose rate is under 1 are skipped.
                double fieldNeeds = getFieldLimeNeeds(field);
                double unitsNeeded = fieldNeeds / LimeSelected.NI;
                double unitsApplied = unitsNeeded;
                double Max = unitsApplied;
                if (Max < 1) continue;
                LimeApps app = new LimeApps();
                app.farmID = field.farmID;
                app.fieldID = field.ID;
                app.CropYear = CropYear;
                app.Rate = Max;
                // Every lime record gets Spring, season code 2 and 100 percent of the field.
                // TotalAt65NI holds the field's need before it is divided by NI.
                app.Season = "Spring";
                app.SeasonCode = 2;
                app.sourceID = LimeSelected.ID;
                app.sourceName = LimeSelected.limeName;
                app.TotalAt65NI = fieldNeeds;
                app.PercentOfField = 100.0f;
                GridDataSourceLime.Add(app);
            }
            UpdateGridLime();
        }

        //********************************************************************************
        private string getSpreadMethod()
        {
            // Without a selection the first fertilizer spread method is used, on every path.
            string method = SnapPlus.Utility.Lists.Data.SpreadMethodFertilizerStr[0];
            if (comboBoxSpreadMethod.SelectedItem != null) method = comboBoxSpreadMethod.SelectedItem.ToString();
            return method;
        }

        /// <summary>
        /// Maps spread-method text to a code through the dictionary for AllocateCode: fertilizer
        /// for 0, manure for 1, and for any other value fertilizer first, then manure. An empty
        /// combo, unknown text or an exception gives 0.
        /// </summary>
        private int getIncorpCode(string spreadMethod)
        {
            int code = 0; // default
            if (comboBoxSpreadMethod.Items.Count == 0) return code;
            try
            {
                if (AllocateCode == 0) // fertilizer
                {
                    if (SnapPlus.Utility.Lists.Data.SpreadMethodFertilizer.ContainsKey(spreadMethod)) code = SnapPlus.Utility.Lists.Data.SpreadMethodFertilizer[spreadMethod];
                }
                else if (AllocateCode == 1)// manure
                {
                    if (SnapPlus.Utility.Lists.Data.SpreadMethodManure.ContainsKey(spreadMethod)) code = SnapPlus.Utility.Lists.Data.SpreadMethodManure[spreadMethod];
                }
                else // lime
                {
                    if (SnapPlus.Utility.Lists.Data.SpreadMethodFertilizer.ContainsKey(spreadMethod)) code = SnapPlus.Utility.Lists.Data.SpreadMethodFertilizer[spreadMethod];
                    else if (SnapPlus.Utility.Lists.Data.SpreadMethodManure.ContainsKey(spreadMethod)) code = SnapPlus.Utility.Lists.Data.SpreadMethodManure[spreadMethod];
                }
            }
            catch (Exception theException)
            {
                code = 0;
                SnapPlus.Logging.Syslog.Log.WriteEntry(theException.Message, "DialogFertilizerBlend::getIncorpCode()", SnapPlus.Logging.Syslog.Log.Warning);
            }
            return code;
        }

        /// <summary>
        /// Sends the current grid records to the data layer, collects each touched field once in
        /// UpdateFields, and saves. It then refreshes manure availability, clears all grid lists
        /// and resets BlendSource. Records are added only for AllocateCode 0 and 1, but saving and
        /// clearing run for every code.
        /// </summary>
        private void SendToApplications()
        {
            UpdateFields.Clear();

            if (AllocateCode == 0)//fertilizer
            {
                List<FertilizerApps> sourceList = GridDataSource;
                // With the blend option checked, the blend records are sent instead of
                // GridDataSource.
                if (checkBoxCreateBlendSource.Checked) sourceList = GridDataBlendSource;
                for (int i = 0; i < sourceList.Count; i++)
                {
                    FertilizerApps app = sourceList[i];
                    Fields fld = SnapPlus.GetData.Data.getFieldByID(FarmID, app.fieldID);
                    app.Season = comboBoxSeason.Text;
                    // The Seasons indexer throws if the season text is not a key. Incorp and
                    // AcresCode take the raw combo indexes.
                    app.SeasonCode = SnapPlus.Utility.Lists.Data.Seasons[comboBoxSeason.Text];
                    app.Incorp = comboBoxSpreadMethod.SelectedIndex;
                    app.CropYear = CropYear;
                    app.AcresCode = comboBoxSpreadArea.SelectedIndex;
                    // getDefaultSpreadableAcres can change the record through ref before it is
                    // added.
                    SnapPlus.GetData.Data.getDefaultSpreadableAcres(fld, ref app);
                    SnapPlus.UpdateData.Data.AddToList(app, false);
                    // Each field is added to UpdateFields only once, however many records point to
                    // it.
                    if (UpdateFields.FindIndex(Item => Item.ID.Equals(app.fieldID)) < 0)
                    {
                        UpdateFields.Add(fld);
                    }
                }
            } 
            else if (AllocateCode == 1)//manure
            {
                int Avail = getManureAvailable(CropYear);
                // Parsing uses int.TryParse after removing commas, so text such as "1,200" reads
                // as 1200. Unparsable text counts as 0.
                int enteredAvailable = 0; int.TryParse(textBoxTotalAvailable.Text.Replace(",", ""), out enteredAvailable);
                double manureAvailable = enteredAvailable;
                for (int i = 0; i < GridDataSourceManure.Count; i++)
                {
                    SnapPlus.DejaDAL.NutrientApps app = GridDataSourceManure[i];
                    Fields fld = SnapPlus.GetData.Data.getFieldByID(FarmID, app.fieldID);

                    // Records whose field lookup returns an empty ID are neither sent nor counted.
                    if (!fld.ID.Equals(Guid.Empty))
                    {
                        app.Season = comboBoxSeason.Text;
                        app.SeasonCode = SnapPlus.Utility.Lists.Data.Seasons[comboBoxSeason.Text];
                        app.Incorp = comboBoxSpreadMethod.SelectedIndex;
                        app.CropYear = CropYear;
                        app.AcresCode = comboBoxSpreadArea.SelectedIndex;
                        SnapPlus.UpdateData.Data.AddToList(app, false);
                        // The running remainder takes away rate times the field's full Acres.
                        manureAvailable -= (app.Rate * fld.Acres);

                        if (UpdateFields.FindIndex(Item => Item.ID.Equals(fld.ID)) < 0)
                        {
                            UpdateFields.Add(fld);
                        }
                    }
                }

                // The -1 marker stays once set. Otherwise a remainder of 0 or less becomes -1.
                // Example: 10,000 entered, with 20 acres and 30 acres both at 200, leaves 0, so it
                // becomes -1.
                if (ManureAvailable >= 0)
                {
                    ManureAvailable = manureAvailable;
                    if (ManureAvailable <= 0) ManureAvailable = -1;
                }
            }
            // Saving comes before setManureAvailable, so the refreshed label is computed after the
            // new records are saved.
            SnapPlus.DataAccess.Data.Save(false);

            if (AllocateCode == 1)
            {
                if (ManureSelected != null)
                {
                    try
                    {
                        setManureAvailable(FarmID, CropYear, ManureSelected.ID);
                    }
                    catch (Exception e)
                    {
                        SnapPlus.Logging.Syslog.Log.WriteEntry(e.Message, className + "SendToApplications()", SnapPlus.Logging.Syslog.Log.Warning);
                    }
                }
            }
            
            // After clearing, BlendSource is a new empty-ID source for CropYear, and
            // UpdateGridFertilizer repaints an empty grid.
            GridDataSource.Clear();
            GridDataBlendSource.Clear();
            GridDataSourceManure.Clear();
            BlendSource = new SnapPlus.DejaDAL.FertilizerSources();
            BlendSource.ID = Guid.Empty;
            BlendSource.CropYear = CropYear;
            UpdateGridFertilizer();
        }

        //********************************************************************************
        private List<SnapPlus.DejaDAL.ModelResultsNM> getModelResultsRange(List<SnapPlus.DejaDAL.Fields> theFields, TMinerals min, TMinerals max)
        {
            // Forwards to getModelResultsMIN with this dialog's FarmID and CropYear.
            return getModelResultsMIN(FarmID, CropYear, theFields, min, max);
        }

        //********************************************************************************
        private double calculateRate(TMinerals formulation, TMinerals needs, double minimumRate, double rateIncrement)
        {
            TMinerals minCal = new TMinerals();
            // An increment of 0 or one below MinRateInc falls back to minimumRate as the step.
            minCal.N = formulation.N * minimumRate;
            minCal.P2O5 = formulation.P2O5 * minimumRate;
            minCal.K2O = formulation.K2O * minimumRate;
            if (rateIncrement == 0) rateIncrement = minimumRate;
            else if (rateIncrement < MinRateInc) rateIncrement = minimumRate;

            // maxJC (1.5) is added before truncating, so a ratio up to 1.5 short of a step
            // boundary reaches that step. Example: largest ratio 208.6, minimum 50, step 10 gives
            // 208.6+1.5-50 = 160.1, so 16 steps and a rate of 210.
            double maxJC = 1.5;

            double max = 0; double extraLbs = 0; double rateToApply = 0;
            bool nPossible = true; bool p2o5Possible = true; bool k2oPossible = true;

            double x = 0; double y = 0; double z = 0;
            // A nutrient counts only when both its need and its content are positive; otherwise
            // its ratio stays 0.
            bool nPossible1 = nPossible && needs.N > 0 && formulation.N > 0;
            bool p2o5Possible1 = p2o5Possible && needs.P2O5 > 0 && formulation.P2O5 > 0;
            bool k2oPossible1 = k2oPossible && needs.K2O > 0 && formulation.K2O > 0;
            if (nPossible1) x = needs.N / formulation.N;
            if (p2o5Possible1) y = needs.P2O5 / formulation.P2O5;
            if (k2oPossible1) z = needs.K2O / formulation.K2O;
            if (AllocateCode.Equals(0))//fertilizer
            {
                // The largest need-to-content ratio sets the rate. Example: N need 100 and content
                // 0.46 gives about 217.4; with minimum 50 and step 10, 168.9 truncates to 16
                // steps, so the rate is 210.
                max = Math.Max(Math.Max(Math.Max(x, y), z), z);

                // Fertilizer rates whose largest ratio is below minimumRate + 1.5 return 0.
                if (max < (minimumRate + maxJC)) return rateToApply; // return 0

                rateToApply = minimumRate;
                extraLbs = max + maxJC - rateToApply;
                rateToApply += Math.Truncate(extraLbs / rateIncrement) * rateIncrement;
                return rateToApply;
            }
            else if (AllocateCode.Equals(1)) // manure
            {
                max = Math.Max(Math.Max(Math.Max(x, y), z), z);
                if (max < 0) max = 0;
            }
            else return rateToApply;

            extraLbs = max + maxJC - minimumRate;
            // Manure with no positive ratio, or a ratio more than 1.5 below the minimum, returns
            // 0. Any other AllocateCode already returned 0.
            if (max == 0 || extraLbs < 0) return 0; //manure

            double rateIncs = 0.0f; // defaults to 0
            // A non-positive step returns just minimumRate.
            if (rateIncrement > 0) rateIncs = Math.Truncate(extraLbs / rateIncrement) * rateIncrement;
            max = minimumRate + rateIncs;
            return max;
        }

        //********************************************************************************
        private void UpdateGridFertilizer()
        {
            // Delegates to UpdateBlendGrid when the blend option is checked. Otherwise it writes
            // the current season, season code and spread-method code into each record, then
            // rebuilds one row per record.
            if (checkBoxCreateBlendSource.Checked)
            {
                UpdateBlendGrid();
                return;
            }

            // A season must be selected; a null SelectedItem throws here.
            string season = comboBoxSeason.SelectedItem.ToString();
            int seasonCode = SnapPlus.Utility.Lists.Data.Seasons[season];
            string spreadMethod = getSpreadMethod(); // could be just an arbitrary string
            int method = getIncorpCode(spreadMethod); // spread method index

            DataGridView grid = dataGridViewFields;
            grid.Rows.Clear();
            if (GridDataSource.Count.Equals(0)) return;
            // Inserts Count blank rows at once, then fills them in list order through i.
            grid.Rows.Insert(0, GridDataSource.Count);
            int i = 0;
            foreach (FertilizerApps app in GridDataSource)
            {
                app.Season = season;
                app.SeasonCode = seasonCode;
                app.Incorp = method;

                Fields field = SnapPlus.GetData.Data.getFieldByID(FarmID, app.fieldID);
                DataGridViewRow row = grid.Rows[i++];
                row.Cells[ColumnName.Index].Value = field.Name;
                row.Cells[ColumnSeason.Index].Value = season;
                row.Cells[ColumnFertilizer.Index].Value = app.sourceName;
                row.Cells[ColumnRate.Index].Value = app.Rate;
                row.Cells[ColumnUnits.Index].Value = app.RateUnits;
                row.Cells[ColumnIncorp.Index].Value = spreadMethod;
                row.Cells[ColumnNotes.Index].Value = app.Notes;
            }
            grid.Refresh();
        }

        //********************************************************************************
        private void UpdateBlendGrid()
        {
            // Same as the fertilizer fill but over GridDataBlendSource. The empty check comes
            // before the season read, so an empty list needs no season.
            DataGridView grid = dataGridViewFields;
            grid.Rows.Clear();
            if (GridDataBlendSource.Count == 0) return;
            grid.Rows.Insert(0, GridDataBlendSource.Count);
            string season = comboBoxSeason.SelectedItem.ToString();
            int seasonCode = SnapPlus.Utility.Lists.Data.Seasons[season];
            string spreadMethod = getSpreadMethod(); // could be just an arbitrary string
            int method = getIncorpCode(spreadMethod); // spread method index

            int i = 0;
            foreach (FertilizerApps app in GridDataBlendSource)
            {
                app.Season = season;
                app.SeasonCode = seasonCode;
                app.Incorp = method;

                Fields field = SnapPlus.GetData.Data.getFieldByID(FarmID, app.fieldID);
                DataGridViewRow row = grid.Rows[i++];
                row.Cells[ColumnName.Index].Value = field.Name;
                row.Cells[ColumnSeason.Index].Value = season;
                row.Cells[ColumnFertilizer.Index].Value = app.sourceName;
                row.Cells[ColumnRate.Index].Value = app.Rate;
                row.Cells[ColumnUnits.Index].Value = app.RateUnits;
                row.Cells[ColumnIncorp.Index].Value = spreadMethod;
                row.Cells[ColumnNotes.Index].Value = app.Notes;
            }
            grid.Refresh();
        }

        //********************************************************************************
        private void UpdateGridManure()
        {
            // Fills the grid from GridDataSourceManure and writes the season and spread-method
            // codes into each manure record.
            DataGridView grid = dataGridViewFields;
            grid.Rows.Clear();
            if (GridDataSourceManure.Count == 0) return;
            grid.Rows.Insert(0, GridDataSourceManure.Count);
            string season = comboBoxSeason.SelectedItem.ToString();
            int seasonCode = SnapPlus.Utility.Lists.Data.Seasons[season];
            string spreadMethod = getSpreadMethod(); // could be just an arbitrary string
            int method = getIncorpCode(spreadMethod); // spread method index

            int i = 0;
            foreach (NutrientApps app in GridDataSourceManure)
            {
                app.Season = season;
                app.SeasonCode = seasonCode;
                app.Incorp = method;

                Fields field = SnapPlus.GetData.Data.getFieldByID(FarmID, app.fieldID);
                DataGridViewRow row = grid.Rows[i++];
                row.Cells[ColumnName.Index].Value = field.Name;
                row.Cells[ColumnSeason.Index].Value = season;
                row.Cells[ColumnFertilizer.Index].Value = app.sourceName;
                row.Cells[ColumnRate.Index].Value = app.Rate;
                row.Cells[ColumnUnits.Index].Value = app.RateUnits;
                row.Cells[ColumnIncorp.Index].Value = spreadMethod;
                row.Cells[ColumnNotes.Index].Value = app.Notes;
            }
            grid.Refresh();
        }

        //********************************************************************************
        private void UpdateGridLime()
        {
            // Lime records get the season but no Incorp code, and the units column is always
            // "tons".
            DataGridView grid = dataGridViewFields;
            grid.Rows.Clear();
            if (GridDataSourceLime.Count == 0) return;
            grid.Rows.Insert(0, GridDataSourceLime.Count);
            string season = comboBoxSeason.SelectedItem.ToString();
            int seasonCode = SnapPlus.Utility.Lists.Data.Seasons[season];
            string spreadMethod = getSpreadMethod(); // could be just an arbitrary string
            int method = getIncorpCode(spreadMethod); // spread method index

            int i = 0;
            foreach (LimeApps app in GridDataSourceLime)
            {
                app.Season = season;
                app.SeasonCode = seasonCode;
                Fields field = SnapPlus.GetData.Data.getFieldByID(FarmID, app.fieldID);
                DataGridViewRow row = grid.Rows[i++];
                row.Cells[ColumnName.Index].Value = field.Name;
                row.Cells[ColumnSeason.Index].Value = season;
                row.Cells[ColumnFertilizer.Index].Value = app.sourceName;
                row.Cells[ColumnRate.Index].Value = app.Rate;
                row.Cells[ColumnUnits.Index].Value = "tons"; // workaround for incorrect units "tons/acre" from db
                row.Cells[ColumnIncorp.Index].Value = spreadMethod;
                row.Cells[ColumnNotes.Index].Value = app.Notes;
            }
            grid.Refresh();
        }

        //********************************************************************************
        private void BindGrid()
        {
            // Binds the grid to GridDataSource with no generated columns, clearing the old source
            // and bindings first. While the grid is data-bound, DataGridView does not allow the
            // manual Rows.Clear and Rows.Insert used by the fill methods.
            DataGridView grid = dataGridViewFields;
            grid.DataSource = null;
            grid.DataBindings.Clear();
            grid.AutoGenerateColumns = false;
            grid.DataSource = GridDataSource;
            grid.AutoGenerateColumns = false;
            grid.Refresh();
        }

        //********************************************************************************
        private int GCD(int a, int b)
        {
            // Recursive Euclid: GCD(12, 18) becomes GCD(18, 12), then GCD(12, 6), then GCD(6, 0) =
            // 6. GCD(0, 0) is 0, and negative inputs can give a negative result because % keeps
            // the dividend's sign.
            return b == 0 ? a : GCD(b, a % b);
        }
    }
}

/*
 * Fills the dialog's nutrient-needs area from each field's model results for the chosen crop year,
 * where a field's need is the negated NetRec value and -9999 stands for "no result".
 * InitializeAverages and CalculateAverages both sum the needs of usable fields into minimum,
 * average and maximum per nutrient and write them to the nine Adj text boxes. ViewNeeds and
 * ViewFieldNeeds turn the dual-list selection (fields, groups or subfarms) into formatted
 * per-field lines, show them in a check-list dialog, and on OK rewrite SelectedFieldNames and
 * UnSelectedFieldNames before SetSelectedFields reloads the dual list. The shared state includes
 * CropYear, which both averaging methods parse from the combo box and getFieldNeeds reads,
 * MySelectedFields, the name lists, and dlgLocation, which keeps the needs dialog's position
 * between openings.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

using SnapPlus.DejaDAL;
using static SnapPlus.GetData;
using static SnapPlus.Logging.Syslog;
using SnapPlus.UI.ControlLibrary;

namespace SnapPlusV2.Dialogs
{
	public partial class DialogFertilizerBlend : Form
	{

        /// <summary>
        /// Computes min, average and max needs over all fields of the farm from getFields(FarmID,
        /// true). It writes the min/max bounds only while initMinMax is set.
        /// </summary>
        private void InitializeAverages()
        {
            // MySelectedFields is replaced here, so later calls see this farm-wide list until
            // SetSelectedFields or CalculateAverages reassigns it.
            MySelectedFields = SnapPlus.GetData.Data.getFields(FarmID, true).ToList();
            if (MySelectedFields.Count == 0) { return; }

            TMinerals thisAverage = new TMinerals();
            // Minimum starts at MaxValue and maximum at MinValue, so the first usable field sets
            // both. Example: N needs 40, 60 and 80 give min 40 and max 80.
            TMinerals thisMinimum = new TMinerals(); thisMinimum.N = double.MaxValue; thisMinimum.P2O5 = double.MaxValue; thisMinimum.K2O = double.MaxValue;
            TMinerals thisMaximum = new TMinerals(); thisMaximum.N = double.MinValue; thisMaximum.P2O5 = double.MinValue; thisMaximum.K2O = double.MinValue;

            // CropYear must be set before getFieldNeeds runs, because that method reads the field
            // rather than taking a parameter. A non-numeric selection leaves the text boxes
            // unchanged.
            if (!int.TryParse(comboBoxCropYear.SelectedItem.ToString(), out CropYear)) { return; }

            List<Fields> theResults = new List<Fields>();
            List<string> theResult = new List<string>();
            foreach (Fields @field in MySelectedFields)
            {
                // Fields without an ID or that are inactive are skipped with a message and add
                // nothing to the sums or counts.
                if (field.ID.Equals(Guid.Empty)) { theResult.Add(field.Name + " - field ID is empty"); continue; }
                if (!field.IsActive) { theResult.Add(field.Name + " - field is not active"); continue; }

                // Snapshot of the message count, so the check below can tell whether any nutrient
                // of this field was missing.
                int resCount = theResult.Count;

                CropYears theCropYear = SnapPlus.GetData.Data.getCropYear(@field.farmID, field.ID, CropYear);
                TMinerals thisField = getFieldNeeds(@field);

                // getFieldNeeds returns -9999 for a nutrient when no model result exists. Each
                // nutrient is checked so that every missing value gets its own message.
                if (thisField.N.Equals(-9999)) { theResult.Add(field.Name + " - NetRec N has no value."); }
                if (thisField.P2O5.Equals(-9999)) { theResult.Add(field.Name + " - NetRec P2O5 has no value."); }
                if (thisField.K2O.Equals(-9999)) { theResult.Add(field.Name + " - NetRec K2O has no value."); }

                // One missing nutrient is enough to drop the whole field. That keeps the N, P2O5
                // and K2O averages on the same set of fields.
                if (resCount != theResult.Count) { continue; }

                theResults.Add(@field);
                thisAverage.N += thisField.N;
                thisAverage.P2O5 += thisField.P2O5;
                thisAverage.K2O += thisField.K2O;

                thisMinimum.N = Math.Min(thisMinimum.N, thisField.N); thisMinimum.P2O5 = Math.Min(thisMinimum.P2O5, thisField.P2O5); thisMinimum.K2O = Math.Min(thisMinimum.K2O, thisField.K2O);
                thisMaximum.N = Math.Max(thisMaximum.N, thisField.N); thisMaximum.P2O5 = Math.Max(thisMaximum.P2O5, thisField.P2O5); thisMaximum.K2O = Math.Max(thisMaximum.K2O, thisField.K2O);
            }

            // The two header lines are inserted at index 0 in reverse order, so they end up in
            // reading order above the per-field messages.
            if (theResult.Count > 0)
            {
                theResult.Insert(0, "were not used in the calculations.");
                theResult.Insert(0, "The fields listed below have bad data and");
                theResult.Add("-----------------------------"); theResult.Add("");
            }

            // With no usable fields the text boxes are not touched, which also keeps the
            // MaxValue/MinValue seeds from ever being displayed.
            if (theResults.Count == 0)
            {
                theResult.Add(""); theResult.Add("No model results found.");
            }
            else
            {
                TMinerals thisRecs = new TMinerals();
                // The average divides by the number of usable fields, not the number of fields on
                // the farm. Example: needs 40, 60 and 80 with one bad field skipped give 180 / 3 =
                // 60.
                thisRecs.N = thisAverage.N / theResults.Count;
                thisRecs.P2O5 = thisAverage.P2O5 / theResults.Count;
                thisRecs.K2O = thisAverage.K2O / theResults.Count;

                SetNeedsText(thisMinimum, thisRecs, thisMaximum);
                SetNeedsSelected();

                // Convert.ToInt32 rounds half to even, so a min of 12.5 becomes 12 and 13.5
                // becomes 14.
                if (initMinMax)
                {
                    MinMaxValues[0].Min = Convert.ToInt32(thisMinimum.N); MinMaxValues[0].Max = Convert.ToInt32(thisMaximum.N);
                    MinMaxValues[1].Min = Convert.ToInt32(thisMinimum.P2O5); MinMaxValues[1].Max = Convert.ToInt32(thisMaximum.P2O5);
                    MinMaxValues[2].Min = Convert.ToInt32(thisMinimum.K2O); MinMaxValues[2].Max = Convert.ToInt32(thisMaximum.K2O);
                    UpdateMinMaxText();
                }
            }
        }
        /// <summary>
        /// Rebuilds the selected list from SelectedFieldNames after stripping any formatted prefix.
        /// It deduplicates and sorts the names, then reloads both sides of the dual list.
        /// </summary>
        private void SetSelectedFields()
        {
            ArrayList emptyList = new ArrayList();
            ArrayList tempList = new ArrayList();

            // Both sides of the dual list are emptied first, before the names are rebuilt and
            // loaded again at the end.
            dualListControlSelect.loadLists(emptyList, tempList);
            for (int i = 0; i < SelectedFieldNames.Count; i++)
            {
                string s = SelectedFieldNames[i].ToString();
                // Entries built by getFormulation look like "   40 ( 10, 20, 30, CN); North".
                // Removing through "); " and trimming leaves "North". An entry with no "); ", or
                // one that starts with it, is kept as it is.
                int indx = s.IndexOf("); ");
                if (indx > 0)
                {
                    s = s.Remove(0, indx + 2).Trim();
                    SelectedFieldNames[i] = s;
                }
            }

            MySelectedFields.Clear();
            // The field objects come from getFieldsNotInList with the cleaned names, and the names
            // shown are then rebuilt from whatever it returns.
            MySelectedFields = getFieldsNotInList(FarmID, SelectedFieldNames);

            List<string> fieldNames = new List<string>();
            // Fields that share a name are listed once.
            foreach (Fields field in MySelectedFields)
            {
                if (fieldNames.IndexOf(field.Name) < 0) { fieldNames.Add(field.Name); }
            }

            SelectedFieldNames.Clear();
            // SortNumericList sets the display order before SelectedFieldNames is refilled.
            fieldNames = SnapPlus.Utility.Parsers.Data.SortNumericList(fieldNames);
            foreach (string s in fieldNames)
            {
                SelectedFieldNames.Add(s);
            }
            dualListControlSelect.loadLists(SelectedFieldNames, UnSelectedFieldNames);
        }
        /// <summary>
        /// Paints the minimum column white when the minimum radio button is checked and the average
        /// column otherwise. The maximum column always keeps the form's back color.
        /// </summary>
        private void SetNeedsSelected()
        {
            Color hlColor = Color.White;
            Color normColor = this.BackColor;
            if (radioButtonMinimumNeeds.Checked)
            {
                textBoxAdjNRecMin.BackColor = hlColor; textBoxAdjP2O5RecMin.BackColor = hlColor; textBoxAdjK2ORecMin.BackColor = hlColor;
                textBoxAdjNRecAvg.BackColor = normColor; textBoxAdjP2O5RecAvg.BackColor = normColor; textBoxAdjK2ORecAvg.BackColor = normColor;
                textBoxAdjNRecMax.BackColor = normColor; textBoxAdjP2O5RecMax.BackColor = normColor; textBoxAdjK2ORecMax.BackColor = normColor;
            }
            else
            {
                textBoxAdjNRecMin.BackColor = normColor; textBoxAdjP2O5RecMin.BackColor = normColor; textBoxAdjK2ORecMin.BackColor = normColor;
                textBoxAdjNRecAvg.BackColor = hlColor; textBoxAdjP2O5RecAvg.BackColor = hlColor; textBoxAdjK2ORecAvg.BackColor = hlColor;
                textBoxAdjNRecMax.BackColor = normColor; textBoxAdjP2O5RecMax.BackColor = normColor; textBoxAdjK2ORecMax.BackColor = normColor;
            }
        }
        /// <summary>
        /// Writes the nine text boxes with "N0", which rounds to whole numbers with group
        /// separators in the current culture. For example, 1234.6 becomes "1,235" in en-US.
        /// </summary>
        private void SetNeedsText(TMinerals minAdj, TMinerals avgAdj, TMinerals maxAdj)
        {
            textBoxAdjNRecMin.Text = minAdj.N.ToString("N0"); textBoxAdjNRecAvg.Text = avgAdj.N.ToString("N0"); textBoxAdjNRecMax.Text = maxAdj.N.ToString("N0");
            textBoxAdjP2O5RecMin.Text = minAdj.P2O5.ToString("N0"); textBoxAdjP2O5RecAvg.Text = avgAdj.P2O5.ToString("N0"); textBoxAdjP2O5RecMax.Text = maxAdj.P2O5.ToString("N0");
            textBoxAdjK2ORecMin.Text = minAdj.K2O.ToString("N0"); textBoxAdjK2ORecAvg.Text = avgAdj.K2O.ToString("N0"); textBoxAdjK2ORecMax.Text = maxAdj.K2O.ToString("N0");
        }
        /// <summary>
        /// Fills all three columns from one newly constructed TMinerals.
        /// </summary>
        private void SetNeedsText()
        {
            TMinerals adjusted = new TMinerals();
            SetNeedsText(adjusted, adjusted, adjusted);
        }

        /// <summary>
        /// Expands the dual-list contents into field names for the current selection mode. If none
        /// of the three mode buttons is checked, both lists stay empty.
        /// </summary>
        private void ViewNeeds()
        {
            // Closing an open needs dialog first also stores its position in dlgLocation for the
            // dialog opened below.
            DisposeOfViewNeeds();

            List<string> theSelectedNames = new List<string>();
            List<string> theUnselectedNames = new List<string>();

            if (radioButtonFields.Checked)
            {
                foreach (string s in dualListControlSelect.getSelectedList()) theSelectedNames.Add(s);
                foreach (string s in dualListControlSelect.getUnselectedList()) theUnselectedNames.Add(s);
            }
            else if (radioButtonGroups.Checked)
            {
                // Group and subfarm entries expand to their member field names. A field in more
                // than one selected group is added once per group.
                foreach (string s in dualListControlSelect.getSelectedList()) theSelectedNames.AddRange(SnapPlus.GetData.Data.getFieldNamesInGroup(FarmID, s));
                foreach (string s in dualListControlSelect.getUnselectedList()) theUnselectedNames.AddRange(SnapPlus.GetData.Data.getFieldNamesInGroup(FarmID, s));
            }
            else if (radioButtonSubfarms.Checked)
            {
                foreach (string s in dualListControlSelect.getSelectedList()) theSelectedNames.AddRange(SnapPlus.GetData.Data.getFieldNamesInSubFarm(FarmID, s));
                foreach (string s in dualListControlSelect.getUnselectedList()) theUnselectedNames.AddRange(SnapPlus.GetData.Data.getFieldNamesInSubFarm(FarmID, s));
            }

            ViewFieldNeeds(theSelectedNames, theUnselectedNames);
        }
        /// <summary>
        /// Builds one display line per field, either a needs line or a lime line depending on
        /// AllocateCode. It shows them for picking and turns the user's picks back into field
        /// names.
        /// </summary>
        private void ViewFieldNeeds(List<string> theSelectedNames, List<string> theUnselectedNames)
        {
            List<string> theNeedsNames = new List<string>();
            List<TViewNeeds> theNeeds = new List<TViewNeeds>();
            List<string> theLimeNeeds = new List<string>();

            List<string> theResult = new List<string>();
            List<string> theFieldNames = new List<string>();
            List<string> theBadFields = new List<string>();

            // The radio buttons decide whether selected names, unselected names or both are
            // included. With "all", selected names come first.
            if (radioButtonAll.Checked || radioButtonSelected.Checked) // Selected
            {
                foreach (string s in theSelectedNames) theFieldNames.Add(s);
            }
            if (radioButtonAll.Checked || radioButtonUnselected.Checked) // Unselected
            {
                foreach (string s in theUnselectedNames) theFieldNames.Add(s);
            }

            List<string> uniqueList = new List<string>();
            foreach (string s in theFieldNames)
            {
                // Names that do not resolve to a field with an ID are dropped silently, and they
                // are not counted in theBadFields.
                Fields field = SnapPlus.GetData.Data.getFieldByName(FarmID, s);
                if (field.ID.Equals(Guid.Empty)) { continue; }

                // AllocateCode 2 takes the lime path. Any other value builds N/P2O5/K2O lines.
                if (!AllocateCode.Equals(2))
                {
                    bool isCorn;
                    bool isCornOnCorn;
                    bool isAlfalfa;
                    // The crop abbreviation gets a " [ConC]" tag for corn after corn and is padded
                    // to 12 characters. Because the padding is left-aligned, the crop column lines
                    // up across rows.
                    string currentCrop = getFieldCrops(field, CropYear, out isCorn, out isCornOnCorn, out isAlfalfa);
                    if (isCornOnCorn) currentCrop += " [ConC]";
                    if (string.IsNullOrWhiteSpace(currentCrop)) currentCrop = "<missing>";
                    currentCrop = string.Format("{0,-12}", currentCrop);

                    TMinerals fieldNeeds = getFieldNeeds(field);
                    // A field with any nutrient at -9999 is listed as bad and gets no line.
                    if (!fieldNeeds.N.Equals(-9999) && !fieldNeeds.P2O5.Equals(-9999) && !fieldNeeds.K2O.Equals(-9999))
                    {
                        TViewNeeds thisNeed = new TViewNeeds();
                        thisNeed.Name = s; thisNeed.N = fieldNeeds.N; thisNeed.P2O5 = fieldNeeds.P2O5; thisNeed.K2O = fieldNeeds.K2O;
                        thisNeed.IsCorn = isCorn;
                        thisNeed.IsCornOnCorn = isCornOnCorn;
                        thisNeed.IsAlfalfa = isAlfalfa;
                        // With 4 decimals, getFormulation returns right-aligned figures of width 4
                        // followed by "; name". For example: "   40 ( 120,  ++,   0); North".
                        thisNeed.NeedsName = getFormulation(s, field.Acres, thisNeed.N, thisNeed.P2O5, thisNeed.K2O, true, 4, showPositive);
                        // Inserting the crop before "); " moves it inside the parentheses. The
                        // example above becomes "   40 ( 120,  ++,   0, CN          ); North".
                        thisNeed.NeedsName = thisNeed.NeedsName.Replace("); ", ", " + currentCrop + "); ");
                        theNeeds.Add(thisNeed);
                    }
                    else
                    {
                        theBadFields.Add(s); continue;
                    }
                }
                else
                {
                    // The lime line uses the same "); name" ending as needs lines, so the parsing
                    // of picked lines below works for both kinds.
                    double limeNeeds = getFieldLimeNeeds(field);
                    string sLime = string.Format("{0,4}", Convert.ToDouble(limeNeeds));
                    theLimeNeeds.Add("( " + sLime + " ); " + field.Name);
                }
            }

            // The message appears only when names were requested but no line was built. Its count
            // comes from theBadFields alone.
            if (theFieldNames.Count > 0 && theNeeds.Count.Equals(0) && theLimeNeeds.Count.Equals(0))
            {
                MessageBox.Show("\tNo model results were found for " + theBadFields.Count.ToString() + " fields."
                    + "\r\n\r\nChange the crop year selected or go to Tools | Update all fields.");
            }
            else
            {
                if (AllocateCode.Equals(0)) // Blend
                {
                    // Blend lines are ordered by descending P2O5 need, with ties broken by K2O.
                    theNeeds = theNeeds.OrderByDescending(Item => Item.P2O5).ThenByDescending(Item => Item.K2O).ToList();
                    foreach (TViewNeeds item in theNeeds)
                    {
                        uniqueList.Add(item.NeedsName);
                    }
                }
                else if (AllocateCode.Equals(1)) // fluid allocate
                {
                    // Fluid lines are ordered by descending N need, with ties broken by P2O5.
                    theNeeds = theNeeds.OrderByDescending(Item => Item.N).ThenByDescending(Item => Item.P2O5).ToList();
                    foreach (TViewNeeds item in theNeeds)
                    {
                        uniqueList.Add(item.NeedsName);
                    }
                }
                else // Lime allocate
                {
                    // Lime lines are ordered as text, not as numbers, so the result depends on the
                    // padded value at the start of each line.
                    theLimeNeeds = theLimeNeeds.OrderByDescending(Item => Item).ToList();
                    foreach (string item in theLimeNeeds)
                    {
                        uniqueList.Add(item);
                    }

                }
                if (uniqueList.Count > 0)
                {
                    theResult.AddRange(uniqueList);
                }

                List<string> theSelectedFieldNames = new List<string>();

                if (theResult.Count > 0)
                {
                    // The new dialog opens at the position saved from the last needs dialog.
                    dlgSelectNeeds = new DialogCheckListBox();
                    dlgSelectNeeds.StartPosition = FormStartPosition.Manual;
                    dlgSelectNeeds.Location = dlgLocation;

                    string eHead = ("UW Adj Recommendations\r\n(+++) values have exceeded the UW recommendations\r\n\r\nfield acres: needs ( N, P2O5, K2O, crop Abbreviation); field name");
                    if (AllocateCode.Equals(0))
                    {
                        dlgSelectNeeds.Init("Select fields for blend calculations", eHead, theResult);
                    }
                    else
                    {
                        dlgSelectNeeds.Init("Select fields for applications", eHead, theResult);
                    }
                    dlgSelectNeeds.SetHelpTopic("144");

                    // Only OK changes the selection. Cancel leaves the name lists as they were.
                    if (dlgSelectNeeds.ShowDialog(this) == DialogResult.OK)
                    {
                        List<string> thePickedFields = dlgSelectNeeds.GetResults();

                        UnSelectedFieldNames.Clear();
                        SelectedFieldNames.Clear();

                        // Each picked line is cut back to its field name in the same way
                        // SetSelectedFields cuts entries.
                        foreach (string s in thePickedFields)
                        {
                            int indx = s.IndexOf("); ");
                            if (indx > 0)
                            {
                                string s2 = s.Remove(0, indx + 2).Trim();
                                SelectedFieldNames.Add(s2);
                                theSelectedFieldNames.Add(s2);
                            }
                        }

                        // UnSelectedFieldNames is refilled with every active field, skipping
                        // duplicates.
                        List<string> fieldListNames = SnapPlus.GetData.Data.fillActiveFieldsList(FarmID);
                        foreach (string item in fieldListNames)
                        {
                            if (UnSelectedFieldNames.IndexOf(item) < 0) UnSelectedFieldNames.Add(item);
                        }

                        // All three mode handlers are detached while Fields is forced on. Checking
                        // one button unchecks the others, and each change would otherwise run
                        // rbSelect_CheckChanged.
                        if (!radioButtonFields.Checked)
                        {
                            radioButtonFields.CheckedChanged -= rbSelect_CheckChanged;
                            radioButtonSubfarms.CheckedChanged -= rbSelect_CheckChanged;
                            radioButtonGroups.CheckedChanged -= rbSelect_CheckChanged;
                            radioButtonFields.Checked = true;
                            radioButtonFields.CheckedChanged += rbSelect_CheckChanged;
                            radioButtonSubfarms.CheckedChanged += rbSelect_CheckChanged;
                            radioButtonGroups.CheckedChanged += rbSelect_CheckChanged;
                        }
                        SetSelectedFields();
                    }
                }
            }
        }

        /// <summary>
        /// Returns the BalNI65 value of the lime model result. It returns 0 when the field has no
        /// ID or no result exists, so a missing result looks the same as a zero balance.
        /// </summary>
        private double getFieldLimeNeeds(Fields field)
        {
            double result = 0;

            if (!field.ID.Equals(Guid.Empty))
            {
                ModelResultsLR ModelResLime = SnapPlus.GetData.Data.getModelResultsLR(FarmID, field.ID, CropYear);
                if (ModelResLime != null)
                {
                    result = ModelResLime.BalNI65;
                }
            }

            return result;
        }
        /// <summary>
        /// Returns the crop abbreviation for cropYear and sets the three flags. If the field has no
        /// plan, it returns "" with all flags false.
        /// </summary>
        private string getFieldCrops(Fields field, int cropYear, out bool isCorn, out bool isCornOnCorn, out bool isAlfalfa)
        {
            string Abbrev = "";
            isCorn = false; isCornOnCorn = false; isAlfalfa = false;

            FieldPlans theFieldPlan = SnapPlus.GetData.Data.getFieldPlans(field.farmID, field.ID);
            if (theFieldPlan.ID.Equals(Guid.Empty)) return Abbrev;

            bool isCornResidue = false;
            // The previous year's crop is looked up to decide whether the field had corn residue.
            CropYears cY = SnapPlus.GetData.Data.getCropYear(field.farmID, field.ID, cropYear - 1);
            if ((cY != null) && !cY.ID.Equals(Guid.Empty))
            {
                isCornResidue = SnapPlus.GetLookup.Data.getCropData_UsesCornMRTN(cY.CropName, cropYear - 1);
            }
            cY = SnapPlus.GetData.Data.getCropYear(field.farmID, field.ID, cropYear);
            if (cY == null || cY.ID.Equals(Guid.Empty)) Abbrev = "";
            else
            {
                isCorn = SnapPlus.GetLookup.Data.getCropData_UsesCornMRTN(cY.CropName, cropYear);
                isAlfalfa = cY.CropName.ToLower().Contains("alfalfa");
                Abbrev = SnapPlus.GetLookup.Data.getCropAbbrev(cY.CropName);
            }

            // Corn-on-corn needs the current crop and the previous year's crop both to be treated
            // as corn by getCropData_UsesCornMRTN.
            isCornOnCorn = (isCorn && isCornResidue);
            return Abbrev;
        }
        /// <summary>
        /// Formats acres and the three needs as fixed-width text. When decimals is 1 or less, the
        /// work goes to the library formatter instead, and acres and positiveOnly are not used.
        /// </summary>
        private string getFormulation(string name, double acres, double N, double P2O5, double K2O, bool prefix, int decimals, bool positiveOnly)
        {
            // In this method "decimals" is the column width, not a count of decimal places. For
            // example, 4 gives "{0,4}".
            if (decimals <= 1) { return SnapPlus.Utility.Parsers.Data.getFormulation(name, N, P2O5, K2O, prefix); }

            string s = "{0," + decimals.ToString() + "}";
            string s2 = "{0,5}";
            string sN = string.Format(s, Convert.ToInt32(N));
            string sP2O5 = string.Format(s, Convert.ToInt32(P2O5));
            string sK2O = string.Format(s, Convert.ToInt32(K2O));
            // Negative needs mean the recommendation is already exceeded, so they are shown as
            // markers by size. -5 gives "+", -15 gives "++", and -150 gives "+++".
            if (positiveOnly)
            {
                string pos = string.Format(s, "+");
                string pos2 = string.Format(s, "++");
                string pos3 = string.Format(s, "+++");
                if (N <= -100) sN = pos3; else if (N <= -10) sN = pos2; else if (N < 0) sN = pos;
                if (P2O5 <= -100) sP2O5 = pos3; else if (P2O5 <= -10) sP2O5 = pos2; else if (P2O5 < 0) sP2O5 = pos;
                if (K2O <= -100) sK2O = pos3; else if (K2O <= -10) sK2O = pos2; else if (K2O < 0) sK2O = pos;
            }
            // Values at or beyond ±9999 show "na ". This check runs after the marker step, so it
            // wins for -9999.
            string sna = string.Format(s, "na ");
            if (N <= -9999 || N >= 9999) sN = sna;
            if (P2O5 <= -9999 || P2O5 >= 9999) sP2O5 = sna;
            if (K2O <= -9999 || K2O >= 9999) sK2O = sna;

            // Acres are rounded with Convert.ToInt32 and padded to width 5.
            string s3 = string.Format(s2, Convert.ToInt32(acres)) + " (" + sN + "," + sP2O5 + "," + sK2O + ")";

            if (!string.IsNullOrWhiteSpace(name))
            {
                // When prefix is true, the name comes after the figures. Otherwise it comes before
                // them.
                if (prefix) s3 += "; " + name; else s3 = name + "; " + s3;
            }
            return s3;
        }
        /// <summary>
        /// Turns the NM model result into needs by negating NetRecN, NetRecP2O5 and NetRecK2O. If
        /// the result is missing, has an empty ID or has a NetRecN of -9999, all three are set to
        /// -9999.
        /// </summary>
        private TMinerals getFieldNeeds(Fields fld)
        {
            TMinerals fieldNeed = new TMinerals();

            ModelResultsNM modelResultsNM = SnapPlus.GetData.Data.getModelResultsNM(fld.farmID, fld.ID, CropYear);
            // Only NetRecN is checked for -9999. A P2O5 or K2O NetRec of -9999 is negated to 9999,
            // which getFormulation displays as "na".
            if (modelResultsNM != null && !modelResultsNM.ID.Equals(Guid.Empty) && !modelResultsNM.NetRecN.Equals(-9999))
            {
                fieldNeed.N = -(modelResultsNM.NetRecN);
                fieldNeed.P2O5 = -(modelResultsNM.NetRecP2O5);
                fieldNeed.K2O = -(modelResultsNM.NetRecK2O);
            }
            else
            {
                fieldNeed.N = -9999;
                fieldNeed.P2O5 = -9999;
                fieldNeed.K2O = -9999;
            }

            return fieldNeed;
        }
        /// <summary>
        /// Closes and disposes any open needs dialog. Any exception is logged as a warning and not
        /// rethrown.
        /// </summary>
        private void DisposeOfViewNeeds()
        {
            if (dlgViewNeeds != null)
            {
                try
                {
                    // The location must be read before Close and Dispose, because ViewFieldNeeds
                    // reopens the next dialog at this spot.
                    dlgLocation = dlgViewNeeds.Location;
                    dlgViewNeeds.Close();
                    dlgViewNeeds.Dispose();
                    dlgViewNeeds = null;
                }
                catch (System.Exception ex)
                {
                    Log.WriteEntry(ex.Message, "DisposeOfViewNeeds", Log.Warning);
                }
            }
        }
        /// <summary>
        /// Copies the minimum column back into MinimumNeeds and rounds each value to 2 decimals,
        /// with halves away from zero.
        /// </summary>
        private void RefreshMinimumNeeds()
        {
            double value = 0;
            // The default double.TryParse accepts the group separators that "N0" adds. A nutrient
            // whose text fails to parse keeps its previous value.
            if (double.TryParse(textBoxAdjNRecMin.Text, out value)) MinimumNeeds.N = value;
            if (double.TryParse(textBoxAdjP2O5RecMin.Text, out value)) MinimumNeeds.P2O5 = value;
            if (double.TryParse(textBoxAdjK2ORecMin.Text, out value)) MinimumNeeds.K2O = value;

            MinimumNeeds.N = Math.Round(MinimumNeeds.N, 2, MidpointRounding.AwayFromZero);
            MinimumNeeds.P2O5 = Math.Round(MinimumNeeds.P2O5, 2, MidpointRounding.AwayFromZero);
            MinimumNeeds.K2O = Math.Round(MinimumNeeds.K2O, 2, MidpointRounding.AwayFromZero);
        }
        /// <summary>
        /// Recomputes MinimumNeeds, AverageNeeds and MaximumNeeds on the form's fields. It uses the
        /// same skip rules as InitializeAverages and sets the min/max bounds only once.
        /// </summary>
        private void CalculateAverages()
        {
            // The reset means all three stay 0 if the method returns early because no fields are
            // selected.
            MinimumNeeds.N = 0; MinimumNeeds.P2O5 = 0; MinimumNeeds.K2O = 0;
            MaximumNeeds.N = 0; MaximumNeeds.P2O5 = 0; MaximumNeeds.K2O = 0;
            AverageNeeds.N = 0; AverageNeeds.P2O5 = 0; AverageNeeds.K2O = 0;

            // Outside Fields mode the fields come from UpdateFieldInGroup, not from the list built
            // by SetSelectedFields.
            if (!radioButtonFields.Checked) MySelectedFields = UpdateFieldInGroup;

            if (MySelectedFields.Count == 0)
            {
                MessageBox.Show(this, "No fields selected.");
                return;
            }

            double[] values = new double[3];
            int N = 0; int P = 1; int K = 2;

            // These seeds are set before the crop-year check. A failed parse below returns with
            // MinimumNeeds at MaxValue and MaximumNeeds at MinValue.
            MinimumNeeds.N = Double.MaxValue; MinimumNeeds.P2O5 = Double.MaxValue; MinimumNeeds.K2O = Double.MaxValue;
            MaximumNeeds.N = Double.MinValue; MaximumNeeds.P2O5 = Double.MinValue; MaximumNeeds.K2O = Double.MinValue;

            // Sets this.CropYear, which getFieldNeeds reads for each field in the loop.
            if (!int.TryParse(this.comboBoxCropYear.SelectedItem.ToString(), out this.CropYear))
            {
                return;
            }

            List<Fields> theResults = new List<Fields>();
            List<string> theResult = new List<string>();
            foreach (Fields field in MySelectedFields)
            {
                if (field.ID.Equals(Guid.Empty)) { theResult.Add(field.Name + " - field ID is empty"); continue; }
                if (!field.IsActive) { theResult.Add(field.Name + " - field is not active"); continue; }
                
                int resCount = theResult.Count;

                TMinerals thisField = getFieldNeeds(field);

                if (thisField.N.Equals(-9999)) { theResult.Add(field.Name + " - NetRec N has no value."); }
                if (thisField.P2O5.Equals(-9999)) { theResult.Add(field.Name + " - NetRec P2O5 has no value."); }
                if (thisField.K2O.Equals(-9999)) { theResult.Add(field.Name + " - NetRec K2O has no value."); }

                if (resCount != theResult.Count) {continue; }

                theResults.Add(field);
                values[N] += thisField.N;
                values[P] += thisField.P2O5;
                values[K] += thisField.K2O;

                MinimumNeeds.N = Math.Min(MinimumNeeds.N, thisField.N); MinimumNeeds.P2O5 = Math.Min(MinimumNeeds.P2O5, thisField.P2O5); MinimumNeeds.K2O = Math.Min(MinimumNeeds.K2O, thisField.K2O);
                MaximumNeeds.N = Math.Max(MaximumNeeds.N, thisField.N); MaximumNeeds.P2O5 = Math.Max(MaximumNeeds.P2O5, thisField.P2O5); MaximumNeeds.K2O = Math.Max(MaximumNeeds.K2O, thisField.K2O);
            }

            DialogShowList dlgResults = new DialogShowList();
            if (theResult.Count > 0)
            {
                theResult.Insert(0, "were not used in the calculations.");
                theResult.Insert(0, "The fields listed below have bad data and");
                theResult.Add("-----------------------------"); theResult.Add("");
            }

            if (theResults.Count == 0)
            {
                theResult.Add(""); theResult.Add("No model results found.");
            }
            else
            {

                // Example: P2O5 needs 20, 35 and 50 over three usable fields average to 105 / 3 =
                // 35.
                AverageNeeds.N = values[N] / theResults.Count;
                AverageNeeds.P2O5 = values[P] / theResults.Count;
                AverageNeeds.K2O = values[K] / theResults.Count;

                SetNeedsText(MinimumNeeds, AverageNeeds, MaximumNeeds);
                SetNeedsSelected();

                // initMinMax is cleared after the first fill, so later recalculations leave the
                // user's min/max bounds alone.
                if (initMinMax)
                {
                    MinMaxValues[0].Min = Convert.ToInt32(MinimumNeeds.N); MinMaxValues[0].Max = Convert.ToInt32(MaximumNeeds.N);
                    MinMaxValues[1].Min = Convert.ToInt32(MinimumNeeds.P2O5); MinMaxValues[1].Max = Convert.ToInt32(MaximumNeeds.P2O5);
                    MinMaxValues[2].Min = Convert.ToInt32(MinimumNeeds.K2O); MinMaxValues[2].Max = Convert.ToInt32(MaximumNeeds.K2O);
                    UpdateMinMaxText();
                    initMinMax = false;
                }
            }
        }
        /// <summary>
        /// Returns amount as a percent of total, rounded with halves away from zero. A total of
        /// zero or less gives 0. Example: 30 of 120 at 1 decimal gives 25.
        /// </summary>
        private double CalculatePercent(double amount, double total, int decimals)
        {
            double percent = 0;
            if (total > 0)
            {
                percent = Math.Round(amount / total * 100.0, decimals, MidpointRounding.AwayFromZero);
            }

            return percent;
        }
        /// <summary>
        /// Returns the rate to apply as whole minRate steps plus a remainder rounded to incRate
        /// steps. It returns 0 unless remainingNeeds and percent are both positive.
        /// </summary>
        private double CalculateTotalApplied(double remainingNeeds, double percent, double minRate, double incRate)
        {
            double total = 0;
            double asInt = 0;
            double asInc = 0;
            if (remainingNeeds > 0 && percent > 0)
            {
                // Example: 100 / 0.18 is 555.56. With minRate 50 that is 550 plus a remainder of
                // 5.56. With incRate 5, Math.Round(1.11) gives 5, and because 5.56 ≥ 4.5 another 5
                // is added, for a result of 560.
                total = remainingNeeds / percent;
                asInt = Math.Truncate(total / minRate) * minRate;
                total -= asInt;
                // When incRate is not positive, a remainder of at least 0.9 × minRate adds one
                // more minRate step. A remainder of exactly zero adds 10 instead. For example, 100
                // / 0.5 with minRate 50 returns 210.
                if (incRate > 0)
                {
                    asInc = Math.Round(total / incRate, 0) * incRate;
                    if (total >= (0.9 * incRate)) asInc += incRate;
                }
                else if (total >= (0.9 * minRate)) asInt += minRate;
                else if (remainingNeeds > 0 && total.Equals(0)) asInc = 10;
            }
            // Only the two step totals are returned. The unrounded quotient from above is
            // discarded.
            total = asInt + asInc;

            return total;
        }
   }
}

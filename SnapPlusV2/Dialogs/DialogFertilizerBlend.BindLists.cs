/*
 * Fills the blend dialog's drop-down lists from the fertilizer, manure and lime sources for the
 * current farm and crop year, and keeps a few text boxes and labels in step with the dialog's
 * fields. All four Bind methods call ClearBindings, reload their source list, build a sorted
 * data-source list plus display strings in the same order, and set those strings as a combo box's
 * DataSource. The fertilizer paths put one shared blank source at index 0 of every list, matching
 * a leading empty display string. The remaining methods copy spreader entries from text boxes into
 * fields, set the heading labels from AllocateCode and CropYear, refill the dual list, and write
 * the min/max values into their text boxes.
 */
using SnapPlus.DejaDAL;
using static SnapPlus.GetData;
using SnapPlus.Utility;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace SnapPlusV2.Dialogs
{
    public partial class DialogFertilizerBlend : Form
    {
        /// <summary>
        /// Binds the N, P2O5, K2O and three general fertilizer combo boxes without recomputing
        /// averages; BindFertilizerComboBoxes does the same binding plus per-box widths and
        /// InitializeAverages.
        /// </summary>
        private void BindQuickFertilizerComboBoxes()
        {
            ClearBindings();
            FertilizerList.Clear();
            FertilizerList = SnapPlus.GetData.Data.getFertilizerSources(FarmID, CropYear, true);

            //Insert blank line.
            SnapPlus.DejaDAL.FertilizerSources fs = new SnapPlus.DejaDAL.FertilizerSources();
            // This zero-nutrient source is the "no choice" entry, and the same instance goes to
            // index 0 of all six lists, so a change to it shows in every one of them.
            fs.farmID = Guid.Empty;
            fs.ID = Guid.Empty;
            fs.fertilizerName = "";
            fs.CropYear = CropYear;
            fs.LiquidDensity = 1;
            fs.IsSolid = true;
            fs.N = 0;
            fs.P2O5 = 0;
            fs.K2O = 0;
            fs.S = 0;

            // Only sources with N above zero are offered, lowest N first and ties by name; a
            // source with N 21 is listed before one with N 46.
            N_DataSource = FertilizerList.ToList().FindAll(Item => Item.N > 0).OrderBy(Item => Item.N).ThenBy(Item => Item.fertilizerName).ToList();
            N_DataSource.Insert(0, fs);
            // Each data-source entry adds exactly one display string, blank for an unnamed source,
            // so the strings line up with N_DataSource by index as long as N_Names starts empty.
            foreach (SnapPlus.DejaDAL.FertilizerSources _fs in N_DataSource)
            {
                string txt = _fs.fertilizerName;
                if (string.IsNullOrWhiteSpace(txt))
                    N_Names.Add("");
                else
                {
                    string form = getFormulation(txt, _fs);
                    N_Names.Add(form);
                }
            }
            comboBoxN.DataSource = N_Names;

            //Labelled P2O5 but it includes the K2O value also.
            P2O5_DataSource = FertilizerList.ToList().FindAll(Item => Item.P2O5 > 0).OrderByDescending(Item => Item.P2O5).ThenBy(Item => Item.N).ThenByDescending(Item => Item.K2O).ThenBy(Item => Item.fertilizerName).ToList();
            // Sorted by P2O5 highest first, then lower N, then higher K2O, then name, so among two
            // sources with P2O5 46 the one with N 0 comes before the one with N 18.
            P2O5_DataSource.Insert(0, fs);
            foreach (SnapPlus.DejaDAL.FertilizerSources _fs in P2O5_DataSource)
            {
                string txt = _fs.fertilizerName;
                if (string.IsNullOrWhiteSpace(txt)) P2O5_Names.Add("");
                else
                {
                    string form = getFormulation(txt, _fs);
                    P2O5_Names.Add(form);
                }
            }
            comboBoxP2O5.DataSource = P2O5_Names;

            // Mirror of the P2O5 list: K2O highest first, then lower N, then higher P2O5, then
            // name.
            K2O_DataSource = FertilizerList.ToList().FindAll(Item => Item.K2O > 0).OrderByDescending(Item => Item.K2O).ThenBy(Item => Item.N).ThenByDescending(Item => Item.P2O5).ThenBy(Item => Item.fertilizerName).ToList();
            K2O_DataSource.Insert(0, fs);
            foreach (SnapPlus.DejaDAL.FertilizerSources _fs in K2O_DataSource)
            {
                string txt = _fs.fertilizerName;
                if (string.IsNullOrWhiteSpace(txt)) K2O_Names.Add("");
                else
                {
                    string form = getFormulation(txt, _fs);
                    K2O_Names.Add(form);
                }
            }
            comboBoxK2O.DataSource = K2O_Names;

            // Unlike the N/P2O5/K2O lists, the Fert1–Fert3 lists are not filtered, so sources with
            // zero of the sort nutrient still appear, at the bottom.
            Fert1_DataSource = FertilizerList.ToList().OrderByDescending(Item => Item.P2O5).ThenBy(Item => Item.fertilizerName).ToList();
            List<string> listFert1 = new List<string>();
            listFert1.Add("");
            foreach (SnapPlus.DejaDAL.FertilizerSources f in Fert1_DataSource)
            {
                string txt = f.fertilizerName;
                // Unnamed sources get no display string here, while the N/P2O5/K2O loops add an
                // empty one for them.
                if (string.IsNullOrWhiteSpace(txt)) continue;
                string form = getFormulation(txt, f);
                listFert1.Add(form);
            }
            // The placeholder is inserted after the loop so the loop doesn't see it; its display
            // string is the "" already added first to listFert1.
            Fert1_DataSource.Insert(0, fs);
            comboBoxFert1.DataSource = listFert1;

            Fert2_DataSource = FertilizerList.ToList().OrderByDescending(Item => Item.K2O).ThenBy(Item => Item.fertilizerName).ToList();
            List<string> listFert2 = new List<string>();
            listFert2.Add("");
            foreach (SnapPlus.DejaDAL.FertilizerSources f in Fert2_DataSource)
            {
                string txt = f.fertilizerName;
                if (string.IsNullOrWhiteSpace(txt)) continue;
                string form = getFormulation(txt, f);
                listFert2.Add(form);
            }
            Fert2_DataSource.Insert(0, fs);
            comboBoxFert2.DataSource = listFert2;

            Fert3_DataSource = FertilizerList.ToList().OrderByDescending(Item => Item.N).ThenBy(Item => Item.fertilizerName).ToList();
            List<string> listFert3 = new List<string>();
            listFert3.Add("");
            foreach (SnapPlus.DejaDAL.FertilizerSources f in Fert3_DataSource)
            {
                string txt = f.fertilizerName;
                if (string.IsNullOrWhiteSpace(txt)) continue;
                string form = getFormulation(txt, f);
                listFert3.Add(form);
            }
            Fert3_DataSource.Insert(0, fs);
            comboBoxFert3.DataSource = listFert3;

            // One width, measured on comboBoxFert1, is applied to all three so the general
            // fertilizer drop-downs match.
            int width = SnapPlus.Utility.Controls.GetDropDownWidth(comboBoxFert1);
            comboBoxFert1.DropDownWidth = width;
            comboBoxFert2.DropDownWidth = width;
            comboBoxFert3.DropDownWidth = width;
        }
        /// <summary>
        /// Full fertilizer binding used when averages must be recalculated; the order matters
        /// because InitializeAverages runs only after the N, P2O5 and K2O boxes are bound and
        /// sized.
        /// </summary>
        private void BindFertilizerComboBoxes()
        {

            ClearBindings();
            FertilizerList.Clear();
            FertilizerList = SnapPlus.GetData.Data.getFertilizerSources(FarmID, CropYear, true);

            //Insert blank line.
            SnapPlus.DejaDAL.FertilizerSources fs = new SnapPlus.DejaDAL.FertilizerSources();
            fs.farmID = Guid.Empty;
            fs.ID = Guid.Empty;
            fs.fertilizerName = "";
            fs.CropYear = CropYear;
            fs.LiquidDensity = 1;
            fs.IsSolid = true;
            fs.N = 0;
            fs.P2O5 = 0;
            fs.K2O = 0;
            fs.S = 0;

            N_DataSource = FertilizerList.ToList().FindAll(Item => Item.N > 0).OrderBy(Item => Item.N).ThenBy(Item => Item.fertilizerName).ToList();
            N_DataSource.Insert(0, fs);
            foreach (SnapPlus.DejaDAL.FertilizerSources _fs in N_DataSource)
            {
                string txt = _fs.fertilizerName;
                if (string.IsNullOrWhiteSpace(txt))
                    N_Names.Add("");
                else
                {
                    string form = getFormulation(txt, _fs);
                    N_Names.Add(form);
                }
            }
            comboBoxN.DataSource = N_Names;

            //Labelled P2O5 but it includes the K2O value also.
            P2O5_DataSource = FertilizerList.ToList().FindAll(Item => Item.P2O5 > 0).OrderByDescending(Item => Item.P2O5).ThenBy(Item => Item.N).ThenByDescending(Item => Item.K2O).ThenBy(Item => Item.fertilizerName).ToList();
            P2O5_DataSource.Insert(0, fs);
            foreach (SnapPlus.DejaDAL.FertilizerSources _fs in P2O5_DataSource)
            {
                string txt = _fs.fertilizerName;
                if (string.IsNullOrWhiteSpace(txt)) P2O5_Names.Add("");
                else
                {
                    string form = getFormulation(txt, _fs);
                    P2O5_Names.Add(form);
                }
            }
            comboBoxP2O5.DataSource = P2O5_Names;

            K2O_DataSource = FertilizerList.ToList().FindAll(Item => Item.K2O > 0).OrderByDescending(Item => Item.K2O).ThenBy(Item => Item.N).ThenByDescending(Item => Item.P2O5).ThenBy(Item => Item.fertilizerName).ToList();
            K2O_DataSource.Insert(0, fs);
            foreach (SnapPlus.DejaDAL.FertilizerSources _fs in K2O_DataSource)
            {
                string txt = _fs.fertilizerName;
                if (string.IsNullOrWhiteSpace(txt)) K2O_Names.Add("");
                else
                {
                    string form = getFormulation(txt, _fs);
                    K2O_Names.Add(form);
                }
            }
            comboBoxK2O.DataSource = K2O_Names;

            // Each nutrient box is sized from its own contents, since its list is filtered
            // differently.
            comboBoxN.DropDownWidth = SnapPlus.Utility.Controls.GetDropDownWidth(comboBoxN);
            comboBoxP2O5.DropDownWidth = SnapPlus.Utility.Controls.GetDropDownWidth(comboBoxP2O5);
            comboBoxK2O.DropDownWidth = SnapPlus.Utility.Controls.GetDropDownWidth(comboBoxK2O);
            // Called once the N, P2O5 and K2O boxes are bound.
            InitializeAverages();

            Fert1_DataSource = FertilizerList.ToList().OrderByDescending(Item => Item.P2O5).ThenBy(Item => Item.fertilizerName).ToList();
            List<string> listFert1 = new List<string>();
            listFert1.Add("");
            foreach (SnapPlus.DejaDAL.FertilizerSources f in Fert1_DataSource)
            {
                string txt = f.fertilizerName;
                if (string.IsNullOrWhiteSpace(txt)) continue;
                string form = getFormulation(txt, f);
                listFert1.Add(form);
            }
            Fert1_DataSource.Insert(0, fs);
            comboBoxFert1.DataSource = listFert1;

            Fert2_DataSource = FertilizerList.ToList().OrderByDescending(Item => Item.K2O).ThenBy(Item => Item.fertilizerName).ToList();
            List<string> listFert2 = new List<string>();
            listFert2.Add("");
            foreach (SnapPlus.DejaDAL.FertilizerSources f in Fert2_DataSource)
            {
                string txt = f.fertilizerName;
                if (string.IsNullOrWhiteSpace(txt)) continue;
                string form = getFormulation(txt, f);
                listFert2.Add(form);
            }
            Fert2_DataSource.Insert(0, fs);
            comboBoxFert2.DataSource = listFert2;

            Fert3_DataSource = FertilizerList.ToList().OrderByDescending(Item => Item.N).ThenBy(Item => Item.fertilizerName).ToList();
            List<string> listFert3 = new List<string>();
            listFert3.Add("");
            foreach (SnapPlus.DejaDAL.FertilizerSources f in Fert3_DataSource)
            {
                string txt = f.fertilizerName;
                if (string.IsNullOrWhiteSpace(txt)) continue;
                string form = getFormulation(txt, f);
                listFert3.Add(form);
            }
            Fert3_DataSource.Insert(0, fs);
            comboBoxFert3.DataSource = listFert3;

            int width = SnapPlus.Utility.Controls.GetDropDownWidth(comboBoxFert1);
            comboBoxFert1.DropDownWidth = width;
            comboBoxFert2.DropDownWidth = width;
            comboBoxFert3.DropDownWidth = width;
        }
        /// <summary>
        /// Reloads manure sources, makes the first one the selection, and loads its defaults,
        /// maximum rate and averages in that order.
        /// </summary>
        private void BindManureComboBoxes()
        {
            ClearBindings();
            ManureList.Clear();
            ManureList = SnapPlus.GetData.Data.getNutrientSources(CropYear, true, false, false);
            bool isSolid = true;
            // reload and isSolid are taken from the selection made before this reload; when no
            // manure was selected, reload is true and the solid default is kept.
            bool reload = (ManureSelected == null);
            if (!reload) isSolid = ManureSelected.IsSolid;

            // ManureAvailable is reset and ManureSelected is set to the first source before
            // getAvailableManure runs, so that call works on the new list.
            ManureAvailable = -1;
            if (ManureList.Count > 0)
                ManureSelected = ManureList[0];
            else
                ManureSelected = null;
            getAvailableManure();

            Manure_DataSource = ManureList.ToList();
            foreach (SnapPlus.DejaDAL.NutrientSources ns in Manure_DataSource)
            {
                string txt = ns.nutrientName;
                if (string.IsNullOrWhiteSpace(txt)) continue;
                string form = getFormulation(txt, ns);
                Manure_Names.Add(form);
            }
            // With at least one source, the first source decides the state: reload becomes false
            // and isSolid comes from it; with none, the values from the earlier selection stay.
            // For example, a previous liquid selection with an empty new list passes reload false
            // and liquid true.
            if (ManureList.Count > 0)
            {
                ManureSelected = Manure_DataSource[0];
                isSolid = ManureSelected.IsSolid;
                reload = false;
            }
            else
                ManureSelected = null;
            comboBoxSource.DataSource = Manure_Names;
            comboBoxSource.DropDownWidth = SnapPlus.Utility.Controls.GetDropDownWidth(comboBoxSource);
            if (comboBoxSource.Items.Count > 0)
                comboBoxSource.SelectedItem = comboBoxSource.Items[0];
            // The second argument is the inverse of isSolid, so a solid source passes false.
            Load_ManureDefaults(reload, !isSolid, false);
            LoadManureMaxRate(SpreaderMinRate);
            InitializeAverages();
        }
        /// <summary>
        /// Binds lime sources, highest NI first and ties by name, with display strings that start
        /// with the NI value.
        /// </summary>
        private void BindLimeComboBoxes()
        {
            ClearBindings();
            LimeList.Clear();
            LimeList = SnapPlus.GetData.Data.getLimeSources(FarmID, CropYear);

            Lime_DataSource = LimeList.ToList().OrderByDescending(Item => Item.NI).ThenBy(Item => Item.limeName).ToList();
            foreach (SnapPlus.DejaDAL.LimeSources _ls in Lime_DataSource)
            {
                string txt = _ls.limeName;
                if (string.IsNullOrWhiteSpace(txt))
                    Lime_Names.Add("");
                else
                {
                    // Drops the first "(...)" segment from the name: for "Ag Lime (80-89)", n1 is
                    // 8 and n2 is 14, so 7 characters are removed and Trim gives "Ag Lime"; with
                    // NI 85 the entry reads "(85); Ag Lime". A name with no parentheses gives len
                    // 0 and is kept whole.
                    int n1 = txt.IndexOf("(");
                    int n2 = txt.IndexOf(")");
                    int len = n2 - n1;
                    if (len > 0) txt = txt.Remove(n1, len + 1).Trim();
                    string form = "(" + _ls.NI + "); " + txt;
                    Lime_Names.Add(form);
                }
            }
            // Lime names are shown in comboBoxN, the box that holds N sources in the fertilizer
            // paths.
            comboBoxN.DataSource = Lime_Names;

            comboBoxSource.DropDownWidth = SnapPlus.Utility.Controls.GetDropDownWidth(comboBoxSource);
            InitializeAverages();
        }
        /// <summary>
        /// Copies the spreader capacity, minimum rate, increment and total available manure from
        /// their text boxes into the dialog's fields, except when AllocateCode is 9.
        /// </summary>
        private void UpdatePublicInfo()
        {
            //Update SpreaderCapacity
            //Update SpreaderMinRate
            //Update SpreaderIncRate
            //Update ManureAvailable
            if (AllocateCode == 9) return;
            double entry = 0;
            // A field is only overwritten when its text parses as a number; empty or invalid text
            // leaves the previous value in place.
            if (double.TryParse(textBoxCapacity.Text, out entry)) SpreaderCapacity = entry;
            if (double.TryParse(textBoxMinRate.Text, out entry)) SpreaderMinRate = entry;
            if (double.TryParse(textBoxIncRate.Text, out entry)) SpreaderIncRate = entry;
            if (double.TryParse(textBoxTotalAvailable.Text, out entry)) ManureAvailable = entry;
        }
        /// <summary>
        /// With AllocateCode 1 the second label reads "&lt;year&gt; - Setup Manure applications",
        /// with 2 it says Lime, and any other code keeps Fertilizer.
        /// </summary>
        private void UpdateCropYearLabels()
        {
            string _txt = "Setup Fertilizer applications";
            if (AllocateCode.Equals(1)) _txt = _txt.Replace("Fertilizer", "Manure");
            if (AllocateCode.Equals(2)) _txt = _txt.Replace("Fertilizer", "Lime");
            labelAvgUWRecs.Text = CropYear.ToString() + " - Adjusted ELSARIA Recommendations  (for selected fields)";
            labelBlendRecs.Text = CropYear.ToString() + " - " + _txt;
        }
        /// <summary>
        /// Rewrites the three min/max text box pairs, indexes 0 to 2, from MinMaxValues.
        /// </summary>
        private void UpdateMinMaxText()
        {
            RefreshMinMaxText(0);
            RefreshMinMaxText(1);
            RefreshMinMaxText(2);
        }
        /// <summary>
        /// Refills the unselected side of the dual list from the field, group or subfarm names,
        /// depending on which radio button is checked; the selected side always starts empty.
        /// </summary>
        private void UpdateDualList()
        {
            //From available list
            ArrayList selectedArrayList = new ArrayList();
            ArrayList unselectedArrayList = new ArrayList();
            // The two lists are passed to the control while still empty and are filled afterwards.
            dualListControlSelect.loadLists(selectedArrayList, unselectedArrayList);

            SelectedFieldNames.Clear();
            UnSelectedFieldNames.Clear();
            // If none of the three radio buttons is checked, both name lists stay empty.
            if (radioButtonFields.Checked)
            {
                foreach (string fieldCode in TheFieldNames)
                {
                    unselectedArrayList.Add(fieldCode);
                }
            }
            else if (radioButtonGroups.Checked)
            {
                foreach (string groupName in TheGroupNames) unselectedArrayList.Add(groupName);
            }
            else if (radioButtonSubfarms.Checked)
            {
                foreach (string subfarmName in TheSubfarmNames) unselectedArrayList.Add(subfarmName);
            }
            // selectedArrayList is never filled here, so SelectedFieldNames ends up empty and
            // UnSelectedFieldNames holds every listed name.
            foreach (string line in selectedArrayList)
            {
                SelectedFieldNames.Add(line);
            }
            foreach (string line in unselectedArrayList)
            {
                UnSelectedFieldNames.Add(line);
            }
            // Runs last so it sees the cleared and refilled name lists.
            SetSelectedFields();

        }
        /// <summary>
        /// Writes MinMaxValues[ii] into the matching min and max text boxes; ii must be a valid
        /// index into all three arrays.
        /// </summary>
        private void RefreshMinMaxText(int ii)
        {
            // A negative index is ignored rather than thrown on.
            if (ii < 0) return;
            MinTextBoxes[ii].Text = MinMaxValues[ii].Min.ToString();
            MaxTextBoxes[ii].Text = MinMaxValues[ii].Max.ToString();
            // Refresh forces both boxes to redraw at once instead of waiting for the next paint
            // message.
            MinTextBoxes[ii].Refresh();
            MaxTextBoxes[ii].Refresh();
        }
    }
}

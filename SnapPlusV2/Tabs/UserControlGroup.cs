/*
 * Lets the user keep named groups of the current farm's fields: create, rename and delete groups,
 * pick one in the header combo, and set which fields belong to it. Membership changes in one of
 * two ways. The user can move names in the dual-list control, or run a search on up to two
 * criterion rows (criterion, comparison, value, Include) whose matches are added to the group.
 * CurrentGroup, SelectedList/UnselectedList, SelectedYears and the per-row SelectedValues are
 * shared by all handlers. Refresh and getCurrentGroup must run before the group-editing controls
 * are enabled. Results go to the database through UpdateData and to other tabs through
 * FieldsTab/GroupsTab and the public callbacks.
 */
using System;
using System.Windows.Forms;
using System.Collections;
using System.Drawing;
using System.Linq;
using SnapPlus.DejaDAL;
using static SnapPlus.Logging.Syslog;
using System.Collections.Generic;
using static SnapPlus.GetData;
using SnapPlus.Utility;
using static SnapPlus.RemoveData;
using static SnapPlus.UpdateData;
using static SnapPlus.DataAccess;
using Syslog = SnapPlus.Logging.Syslog;
using GetData = SnapPlus.GetData;
using UpdateData = SnapPlus.UpdateData;
using RemoveData = SnapPlus.RemoveData;
using DataAccess = SnapPlus.DataAccess;
using Lists = SnapPlus.Utility.Lists;
using Parsers = SnapPlus.Utility.Parsers;
namespace SnapPlusV2.Tabs
{
    public partial class UserControlGroup : UserControl
    {
        /// <summary>
        /// Prefix for the source names passed to Syslog, so entries from this control can be told
        /// apart.
        /// </summary>
        const string className = "UserControlGroup ";
		/// <summary>
		/// Hooks for other controls. callbackAdd runs after a group is created and after every
		/// dual-list move. callbackDelete runs after a delete, with the group selected afterwards.
		/// callbackUpdateSelected runs whenever the selected fields change. Each is called with ?.
		/// so a null hook is skipped.
		/// </summary>
		public GroupControlCallbackType callbackAdd = null;
        public GroupControlCallbackType callbackDelete = null;
        public GroupControlCallbackType callbackUpdate = null;
		public GroupControlCallbackTypeUpdate callbackUpdateSelected = null;
		/// <summary>
		/// Text shown in textBoxSelectedYears whenever SelectedYears is empty.
		/// </summary>
		string NO_YEARS_SELECTED = "no crop years have been selected.";
		public bool Active = false;
        /// <summary>
        /// Every crop year between the farm's first and last, as strings. getAllYears fills it only
        /// while it is empty, so the range is read once until clearSearchYears empties it again.
        /// </summary>
        List<string> AllYears = new List<string>();
        /// <summary>
        /// Crop years the search runs over. Most criteria read it, and several use only its first
        /// entry.
        /// </summary>
        List<string> SelectedYears = new List<string>();
        /// <summary>
        /// Names of the farm's groups, without the default entry. setComboboxItems sorts it, and
        /// NameExists checks against it.
        /// </summary>
        List<string> GroupList { get; set; }
        List<string> GroupLabels { get; set; }
        /// <summary>
        /// Working copies of the field names inside and outside CurrentGroup. The dual-list control
        /// is loaded from them, and they are rebuilt from that control when the user moves names.
        /// </summary>
        List<string> SelectedList = new List<string>();
        List<string> UnselectedList = new List<string>();
        /// <summary>
        /// The full comparison list, used by numeric criteria. MathComparisonStr holds only two
        /// entries, ComparisonsStr[3] and ComparisonsStr[0], for criteria whose values are names
        /// rather than numbers.
        /// </summary>
        List<string> MathComparisons { get; set; }
        List<string> MathComparisonStr { get; set; }
        /// <summary>
        /// Parallel lists indexed by criterion row, 0 for the first row and 1 for the second. The
        /// constructor adds the controls in that order, and every handler relies on the same index
        /// meaning the same row in each list.
        /// </summary>
        List<ComboBox> ComboBoxCriteria { get; set; }
        List<CheckBox> CheckBoxCriteria { get; set; }
        List<ComboBox> ComboBoxOperations { get; set; }
        List<TextBox> TextBoxValues { get; set; }
        List<Button> ButtonSelectValues { get; set; }

        /// <summary>
        /// The group being edited. isDefaultGroup(ref CurrentGroup) replaces it with the default
        /// group object whenever it is not a real group, so any check can swap this field.
        /// </summary>
        GroupNames CurrentGroup = new GroupNames();
        Guid FarmID = Guid.Empty;
        /// <summary>
        /// Set while code changes combo selections itself, so the selection handlers return at once
        /// instead of switching groups or resetting a criterion row.
        /// </summary>
        bool DisableComboBoxEvents = false;
        /// <summary>
        /// Values picked for each criterion row: subfarm names, soil names, crops, a source name,
        /// or the typed number. The search reads them, and a search that finds a row empty may open
        /// a dialog to fill it.
        /// </summary>
        List<List<string>> SelectedValues = new List<List<string>>();
        

        /// <summary>
        /// Builds the designer controls first, then gathers the per-row controls into the parallel
        /// lists and binds the criterion combos. Any exception is logged and not rethrown, so the
        /// control can exist half set up.
        /// </summary>
        public UserControlGroup()
		{

			InitializeComponent();
            try
            {
                SelectedList = new List<string>();
                UnselectedList = new List<string>();

                GroupList = new List<string>();
                GroupLabels = new List<string>();
                MathComparisons = new List<string>();
                MathComparisonStr = new List<string>();
                ComboBoxCriteria = new List<ComboBox>();
                CheckBoxCriteria = new List<CheckBox>();
                ComboBoxOperations = new List<ComboBox>();
                TextBoxValues = new List<TextBox>();
                textBoxSelectedYears.Text = NO_YEARS_SELECTED;

                ComboBoxCriteria.Add(comboBoxCriteria1);
                ComboBoxCriteria.Add(comboBoxCriteria2);
                CheckBoxCriteria.Add(checkBoxCriteria1);
                CheckBoxCriteria.Add(checkBoxCriteria2);
                ComboBoxOperations.Add(comboBoxComparison1);
                ComboBoxOperations.Add(comboBoxComparison2);
                TextBoxValues.Add(textBoxValue1);
                TextBoxValues.Add(textBoxValue2);

                // The Select Values buttons are moved onto the text boxes' row. Only one of each
                // pair is visible at a time, as buttonSelectValues1_Click sets.
                buttonSelectValues1.Top = textBoxValue1.Top;
                buttonSelectValues2.Top = textBoxValue2.Top;
                ButtonSelectValues = new List<Button>();
                ButtonSelectValues.Add(buttonSelectValues1);
                ButtonSelectValues.Add(buttonSelectValues2);

                // One empty list per criterion row, so SelectedValues[0] and SelectedValues[1] can
                // be indexed before any value is picked.
                SelectedValues = new List<List<string>>();
                SelectedValues.Add(new List<string>());
                SelectedValues.Add(new List<string>());

                // BindGroupTab calls Reset, which leaves the control disabled until Refresh runs.
                BindGroupTab();
            }
            catch (Exception e)
            {
                Syslog.Log.WriteEntry(e.Message, "UserControlGroup()", Syslog.Log.Error);
            }
		}//UserControlGroup


		/// <summary>
		/// F1 on the control opens the help topic for the groups screen.
		/// </summary>
		private void UserControlGroup_HelpRequested(object sender, HelpEventArgs hlpevent)
		{
            SnapPlus.Utility.HelpTopics.SnapPlusHelp(this, SnapPlus.Utility.HelpTopics.FieldUsingTheGroupsScreen);
		}//UserControlGroup_HelpRequested


		/// <summary>
		/// Keeps the dual list at half the control's height. For example, the designer height of
		/// 854 gives 427.
		/// </summary>
		private void UserControlGroup_Resize(object sender, EventArgs e)
		{
			dualListControlGroupFields.Height = Convert.ToInt32(this.Height * .5);
		}//UserControlGroup_Resize


        /// <summary>
        /// On load, deletes every group saved under the default group name, except the one with the
        /// fixed ID in the filter. Each group's field cross-references are deleted before the group
        /// itself.
        /// </summary>
        private void UserControlGroup_Load(object sender, EventArgs e)
        {
            // Shown before any farm database is open: there are no groups to clean up yet.
            if (!SnapPlus.GetData.Data.isDatabaseActive()) return;
            //Delete groups saved under the default group name
            List<GroupNames> invalidGroups = DataAccess.Data.GroupNamesList.FindAll(g => g.Name.Equals(Const.GROUP_DEFAULT_NAME) && !g.ID.ToString().Equals("11111111-1111-1111-1111-111111111111"));
            foreach (GroupNames grp in invalidGroups)
            {
                List<GroupFieldsXref> xrefs = DataAccess.Data.GroupFieldsXrefList.FindAll(Item => Item.groupID.Equals(grp.ID));
                foreach (GroupFieldsXref xref in xrefs)
                    DataAccess.Data.Delete(xref);
                DataAccess.Data.Delete(grp);
            }
            // The save runs even when no group was removed. The warning is logged only when some
            // were.
            DataAccess.Data.Save(false);
            if (invalidGroups.Count > 0)
                Syslog.Log.WriteEntry("Invalid groups deleted" + invalidGroups.Count.ToString(), className + "UserControlGroup_Load()", Syslog.Log.Warning);
        }//UserControlGroup_Load


		/// <summary>
		/// Clears both value boxes and refills both criterion rows from Lists. Each combo gets its
		/// own copy of the labels and operators. If two combos were bound to one list object they
		/// would share a binding position, so picking in one row would move the other. Every
		/// Include box is unchecked. The result is always true.
		/// </summary>
		private bool BindGroupTab()
		{
			Reset();

            foreach (TextBox textBox in TextBoxValues)
            { textBox.Text = ""; }

            GroupLabels = SnapPlus.Utility.Lists.Data.fillGroupLabels();
            MathComparisons = SnapPlus.Utility.Lists.Data.fillComparisons();
            MathComparisonStr.Clear(); MathComparisonStr.Add(SnapPlus.Utility.Lists.Data.ComparisonsStr[3]); MathComparisonStr.Add(SnapPlus.Utility.Lists.Data.ComparisonsStr[0]);
            for (int cmbIndex=0; cmbIndex < ComboBoxCriteria.Count; cmbIndex++)
            { 
                // Bindings and the old DataSource are cleared before the new list is set, so the
                // combo does not keep an item list from before.
                ComboBoxCriteria[cmbIndex].DataBindings.Clear();
                ComboBoxCriteria[cmbIndex].DataSource = null;
                ComboBoxOperations[cmbIndex].DataBindings.Clear();
                ComboBoxOperations[cmbIndex].DataSource = null;

                List<string> cboCriteria = new List<string>();
                foreach (string s in GroupLabels)
                { cboCriteria.Add(s); }
                ComboBoxCriteria[cmbIndex].DataSource = cboCriteria;
                CheckBoxCriteria[cmbIndex].Checked = false;

                List<string> operators = new List<string>();
                foreach (string m in MathComparisons)
                { operators.Add(m); }
                ComboBoxOperations[cmbIndex].DataSource = operators;
            }
			return true;
		}//BindGroupTab


		/// <summary>
		/// Rebinds the notes box to CurrentGroup.Notes. The old binding is removed first, so text
		/// typed next cannot be written into the group shown before. The default group, whose ID is
		/// Guid.Empty, leaves the box empty and unbound.
		/// </summary>
		private void BindCurrentGroup()
		{
			textBoxGroupNotes.DataBindings.Clear();
			textBoxGroupNotes.Text = "";

			if (!CurrentGroup.ID.Equals(Guid.Empty))
				textBoxGroupNotes.DataBindings.Add("Text", CurrentGroup, "Notes");

            textBoxGroupNotes.Refresh();
		}//BindCurrentGroup


		/// <summary>
		/// Reloads the group combo from the given names and selects the fields tab's current
		/// collection. It returns false and leaves the control disabled (by Reset) when no farm is
		/// open.
		/// </summary>
		public bool Refresh(List<string> groupNames)
		{
			Reset();

			if (FarmID.Equals(Guid.Empty))
				return false;

            GroupList.Clear();
            // The passed names become GroupList, which setComboboxItems sorts and lists after the
            // default entry.
            foreach (string s in groupNames)
            {
                if (GroupList.IndexOf(Name) < 0)
                    GroupList.Add(s);
            }

            setComboboxItems();

			// The fields tab's collection stays selected ("Show all fields." when it shows every field).
            getCurrentGroup(GroupsTab.Data.MyCollection.Name);
            // Both Include boxes are unchecked, so no criterion row from an earlier farm or group
            // stays active.
            DisableComboBoxEvents = true;
            for (int cmbIndex = 0; cmbIndex < CheckBoxCriteria.Count; cmbIndex++)
            {
                CheckBoxCriteria[cmbIndex].Checked = false;
            }
            DisableComboBoxEvents = false;
            // Turns the control back on after Reset disabled it.
            Enabled = true;
			return true;
		}//Refresh


		/// <summary>
		/// Disables the control, reads the current farm ID, clears both working lists and empties
		/// the dual list. The right-hand search panel is enabled only when a database is open and
		/// the fields tab has an active field. The result is always true.
		/// </summary>
		private bool Reset()
		{
			Enabled = false;

			FarmID = SnapPlus.GetData.Data.getCurrentFarmID();

			SelectedList.Clear();
			UnselectedList.Clear();

			ArrayList emptyArray = new ArrayList();
			dualListControlGroupFields.loadLists(emptyArray, emptyArray);

			panelSubfarmRight.Enabled = (SnapPlus.GetData.Data.isDatabaseActive() && FieldsTab.Data.fieldIsActive());

			return true;
		}//Reset


		/// <summary>
		/// Runs the criterion search. First it checks that a real group is selected and at least
		/// one Include box is checked. Then it builds one list of matching field names per included
		/// row, and narrows both lists to previous-crop matches when IsCropPrevCrop holds. It joins
		/// the lists with AND or OR and adds the result to the group's selected fields. It then
		/// writes a criteria summary into the notes and saves. Any stage that throws is logged and
		/// ends the method.
		/// </summary>
		private void buttonGroupFind_Click(object sender, EventArgs e)
		{
            // isDefaultGroup also swaps CurrentGroup for the default group when it is not real.
            // The message depends on the item count: item 0 is always the default entry, so more
            // than one item means groups exist to select.
            if ((comboBoxSelectGroup.SelectedItem == null || string.IsNullOrWhiteSpace(comboBoxSelectGroup.Text)) || isDefaultGroup(ref CurrentGroup))
            {
                if (comboBoxSelectGroup.Items.Count > 1)
                    MessageBox.Show("You must select a group before your 'Search'.");
                else
                    MessageBox.Show("You must create a group before your 'Search'.");
            }
            else if (comboBoxSelectGroup.SelectedItem == null || isDefaultGroup(ref CurrentGroup))
            {
                if (comboBoxSelectGroup.Items.Count > 1)
                    MessageBox.Show("You must select a group before your 'Search'.");
                else
                    MessageBox.Show("You must create a group before your 'Search'.");
            }
			else if (!checkBoxCriteria1.Checked && !checkBoxCriteria2.Checked)
			{ MessageBox.Show("You must check at least one of the include check boxes before your 'Search'."); }
			else
			{
				List<string> subGroups = new List<string>();
				Guid farmId = GetData.Data.getCurrentFarmID();

                // Receives each numeric row's parsed value. It starts at double.MinValue only as a
                // placeholder.
                double exactDouble = double.MinValue;

                //Set wait cursor
                setWaitCursor();

                //Reset lists
				UnselectedList.Clear();
                ArrayList UnselectedNames = new ArrayList();
                SelectedList.Clear();
                ArrayList SelectedNames = new ArrayList();

                try
                {
                    //Check buildSearchSelected state
                    updateSearchSelected();

                    // Search-selected mode searches only inside the current selection. The
                    // selected names become the candidate pool in UnselectedNames, and the dual
                    // list is reloaded with all of them on the unselected side. SelectedList
                    // therefore starts empty, and matches outside the pool are removed later. With
                    // no selected names the mode turns itself off and falls to the normal path.
                    if (checkBoxSearchSelected.Checked)
                    {
                        //Update visible state to Checked = false
                        SelectedNames.Clear();
                        SelectedList.Clear();
                        UnselectedNames = dualListControlGroupFields.getSelectedList();

                        if (UnselectedNames.Count > 0)
                        {
                            foreach (string item in UnselectedNames)
                                UnselectedList.Add(item);

                            dualListControlGroupFields.loadLists(SelectedNames, UnselectedNames);
                        }
                        else
                            checkBoxSearchSelected.Checked = false;
                    }

                    //If Checked = false, get the Selected list and Unselected list
                    if (!checkBoxSearchSelected.Checked)
                    {
                        UnselectedNames = dualListControlGroupFields.getUnselectedList();
                        foreach (string item in UnselectedNames)
                            UnselectedList.Add(item);

                        SelectedNames = dualListControlGroupFields.getSelectedList();
                        foreach (string item in SelectedNames)
                            SelectedList.Add(item);
                    }            
                }
                catch (Exception ex) 
                { 
                    Syslog.Log.WriteEntry(ex.Message, "Group Search:  Reset lists", Syslog.Log.Error); 
                    return;
                }

                //build search
                int cmbIndex = -1;
                // One list per row that gets past the checks below. listIndex is the list's
                // position, not the row. If only row 2 is included, its matches are
                // locateStringList[0].
                List<List<string>> locateStringList = new List<List<string>>();
                int fieldFound = 0;
                try
                {
                    foreach (CheckBox checkBox in CheckBoxCriteria)
                    {
                        cmbIndex++;
                        if (!checkBox.Checked)
                            continue;

                        //Add criteria - a, b
                        string aName = ComboBoxCriteria[cmbIndex].Text;
                        string Comparison = ComboBoxOperations[cmbIndex].Text;

                        if (aName.Length <= 0)
                            continue;

                        if (Comparison.Length <= 0)
                            continue;

                        // Label and comparison text are turned into codes. If a lookup throws, the
                        // catch below logs the error and the search ends without saving.
                        int a = Lists.Data.GroupLabels[aName];
                        int op = Lists.Data.Comparisons[Comparison];

                        // Criteria other than the ones listed here need crop years whenever the
                        // years button is enabled. A row that needs them while none are chosen is
                        // skipped after a message, and no list is added for it.
                        if (!(
                            a.Equals(Const.DEFINE_GROUP_SUBFARM)
                            || a.Equals(Const.DEFINE_SOIL_SYMBOLS)
                            || a.Equals(Const.DEFINE_SOIL_CATEGORY)
                            || a.Equals(Const.PLAN_PI)
                            || a.Equals(Const.PLAN_SOIL_LOSS)
                            || a.Equals(Const.DEFINE_FIELD_TILE)
                            || a.Equals(Const.DEFINE_FIELD_SLOPE)
                            || a.Equals(Const.DEFINE_AG_ACUTE_PI)
                            ) && buttonSelectYears.Enabled && SelectedYears.Count <= 0)
                        {
                            MessageBox.Show("You must select Crop Years before " + aName + " 'Find'");
                            continue;
                        }

                        //Find the locations for Criteria 'a' value
                        locateStringList.Add(new List<string>());
                        int listIndex = locateStringList.Count - 1;
                        string shortCriteria = "Criteria " + (cmbIndex + 1) + " - ";

                        // Subfarm rows: if no subfarms were picked with Select Values, a dialog
                        // asks now. The row's list is the union of the fields in each picked
                        // subfarm, sorted by name.
                        if (a == Const.DEFINE_GROUP_SUBFARM)
                        {
                            if (SelectedValues[cmbIndex].Count == 0)
                            {
                                List<string> SubFarms = GetData.Data.fillSubFarmNamesList(farmId);
                                SnapPlusV2.Dialogs.DialogDualList dialog = new SnapPlusV2.Dialogs.DialogDualList();
                                dialog.Init("Select fields from Subfarms", "Select", SubFarms);

                                if (dialog.ShowDialog(this) == DialogResult.OK)
                                {
                                    SelectedValues[cmbIndex] = dialog.SelectedList;
                                }
                                dialog.Dispose();
                            }

                            //Get Fields from selected Subfarms
                            if (SelectedValues[cmbIndex].Count > 0)
                            {
                                fieldFound++;
                                foreach (string subFarmName in SelectedValues[cmbIndex])
                                {
                                    foreach (Fields field in GetData.Data.getAllFieldsInSubFarm(farmId, subFarmName))
                                    {
                                        if (locateStringList[listIndex].IndexOf(field.Name) < 0)
                                            locateStringList[listIndex].Add(field.Name);
                                    }
                                }
                                locateStringList[listIndex].Sort();
                            }
                        }
                        else if (a == Const.DEFINE_FIELD_PRIME)
                        {
                            // A crop year is passed only when exactly one year is selected and it
                            // parses. Otherwise year stays 0.
                            int year = 0;
                            if (SelectedYears.Count == 1)
                            {
                                if (!int.TryParse(SelectedYears[0], out year))
                                {
                                    MessageBox.Show("Invalid crop year");
                                }
                            }

                            // The picked soil-test entries are each passed with the comparison
                            // code. Field names from all of them are merged without duplicates.
                            if (SelectedValues[cmbIndex].Count == 0)
                            {
                                List<string> soilDates = GetData.Data.getDistinctSoilTestsFromCropYears(Guid.Empty);
                                SnapPlusV2.Dialogs.DialogDualList dialog = new SnapPlusV2.Dialogs.DialogDualList();
                                dialog.Init("Select soil test dates from crop years", "Select", soilDates);

                                if (dialog.ShowDialog(this) == DialogResult.OK)
                                {
                                    SelectedValues[cmbIndex] = dialog.SelectedList;
                                }
                                dialog.Dispose();
                            }

                            //Get Fields with Soil Test dates
                            if (SelectedValues[cmbIndex].Count > 0)
                            {
                                foreach (string dateRange in SelectedValues[cmbIndex])
                                {
                                    List<string> result = GetData.Data.GetFieldsWitheSoilTest(year, dateRange, op);

                                    foreach (string field in result)
                                    {
                                        if (!locateStringList[listIndex].Contains(field))
                                        {
                                            locateStringList[listIndex].Add(field);
                                        }
                                    }
                                }
                                locateStringList[listIndex].Sort();
                            }
                        }
                        else if (a == Const.DEFINE_SOIL_CATEGORY || a == Const.DEFINE_SOIL_SYMBOLS)
                        {
                            //Add soil for Field set - description, symbol
                            bool locateDescription = (a == Const.DEFINE_SOIL_CATEGORY);
                            if (SelectedValues[cmbIndex].Count == 0)
                            {
                                //Select soil descriptions
                                SelectedValues[cmbIndex] = GetData.Data.fillFieldSoilSymbolList(farmId, locateDescription);
                                SnapPlusV2.Dialogs.DialogDualList dialog = new SnapPlusV2.Dialogs.DialogDualList();
                                dialog.Init(shortCriteria + "Field Soils", "Select soils", SelectedValues[cmbIndex]);

                                if (dialog.ShowDialog(this) == DialogResult.OK)
                                {
                                    SelectedValues[cmbIndex] = dialog.SelectedList;
                                }
                                dialog.Dispose();
                            }
                            if (SelectedValues[cmbIndex].Count > 0)
                            {
                                // The comparison is reduced to "equal or not". Any operator other
                                // than Const.SELECT_GROUP_EQUAL asks for fields without the picked
                                // soils.
                                bool equalSoils = (op == Const.SELECT_GROUP_EQUAL);

                                List<string> fieldList = GetData.Data.getFieldsWithSoilSymbols(farmId, locateDescription, equalSoils, SelectedValues[cmbIndex]);
                                foreach (string fieldName in fieldList)
                                {
                                    if (locateStringList[listIndex].IndexOf(fieldName) < 0)
                                        locateStringList[listIndex].Add(fieldName);
                                }
                            }
                        }
                        else if (a == Const.DEFINE_FIELD_CROP)
                        {
                            // Same pattern for crops: the list of crops grown in the selected
                            // years seeds the dialog, and a cancel keeps the full list. In
                            // previous-crop mode, row 1 asks for last year's crops and row 2 for
                            // this year's.
                            if (SelectedValues[cmbIndex].Count == 0)
                            {
                                SelectedValues[cmbIndex] = GetData.Data.fillFieldCropList(farmId, SelectedYears);
                                SnapPlusV2.Dialogs.DialogDualList dialog = new SnapPlusV2.Dialogs.DialogDualList();
                                string prompt = "Select crops";
                                if (IsCropPrevCrop())
                                {
                                    if (cmbIndex == 0)
                                        prompt = "Select previous crops";
                                    else
                                        prompt = "Select this year's crops";
                                }
                                dialog.Init(shortCriteria + "Field Crops", prompt, SelectedValues[cmbIndex]);

                                if (dialog.ShowDialog(this) == DialogResult.OK)
                                {
                                    SelectedValues[cmbIndex] = dialog.SelectedList;
                                }
                                dialog.Dispose();
                            }
                            if (SelectedValues[cmbIndex].Count > 0)
                            {
                                bool equalCrops = (op == Const.SELECT_GROUP_EQUAL);
                                List<string> fieldList = GetData.Data.getFieldsWithCrops(farmId, equalCrops, SelectedValues[cmbIndex], SelectedYears);
                                foreach (string fieldName in fieldList)
                                {
                                    if (locateStringList[listIndex].IndexOf(fieldName) < 0)
                                        locateStringList[listIndex].Add(fieldName);
                                }
                            }
                        }
                        else if (a == Const.DEFINE_NUT_IMPORT_FERTILIZER)
                        {
                            // Fertilizer rows need a source picked beforehand with Select Values.
                            // Without one, the whole search returns here and nothing is saved.
                            if (SelectedValues[cmbIndex].Count == 0)
                                return;

                            List<string> sources = SelectedValues[cmbIndex];
                            if (sources.Count == 0)
                                return;

                            string sourceName = sources[0];
                            // Only the first selected year is used. Select Values allows exactly
                            // one year for this criterion.
                            int cropYear = Convert.ToInt32(SelectedYears[0]);
                            bool equalSource = (op == Const.SELECT_GROUP_EQUAL);
                            List<FertilizerApps> fertApps = GetData.Data.getFertilizerAppsBySourceName(Guid.Empty, sourceName, equalSource).FindAll(app => app.CropYear == cropYear);

                            //Distinct application rates used for the source
                            List<FertilizerApps> rateApps = fertApps.GroupBy(x => x.Rate).Select(g => g.First()).OrderBy(r => r.Rate).ToList();
                            List<double> rates = new List<double>();
                            foreach (FertilizerApps rateApp in rateApps)
                            {
                                rates.Add(rateApp.Rate);
                            }

                            // When more than one rate was used, the user may narrow to one. The
                            // window is the picked rate minus 0.6 up to, but not including, the
                            // rate plus 0.6. Picking 10.00 keeps rates from 9.4 up to just under
                            // 10.6. Cancelling keeps every rate.
                            if (rates.Count > 1)
                            {
                                List<string> rateStrs = new List<string>();
                                foreach (double rate in rates)
                                {
                                    rateStrs.Add(rate.ToString("N2"));
                                }
                                SnapPlusV2.Dialogs.DialogComboBox dialog = new SnapPlusV2.Dialogs.DialogComboBox("Search for a specific application rate", "Select from application rates used", rateStrs, false);
                                if (dialog.ShowDialog(this) == DialogResult.OK)
                                {
                                    int rateIndex = dialog.getIndex();
                                    double theRate = rateApps[rateIndex].Rate;
                                    if (theRate >= 0)
                                        fertApps = fertApps.FindAll(app => app.Rate >= theRate - 0.6 && app.Rate < theRate + 0.6);
                                }
                            }

                            //One application per field
                            fertApps = fertApps.GroupBy(x => x.fieldID).Select(g => g.First()).ToList();
                            foreach (FertilizerApps fert in fertApps)
                            {
                                Fields field = GetData.Data.getFieldByID(fert.farmID, fert.fieldID);
                                if (field == null || field.ID.Equals(Guid.Empty))
                                    continue;

                                if (locateStringList[listIndex].IndexOf(field.Name) < 0)
                                    locateStringList[listIndex].Add(field.Name);
                            }
                        }
                        else if (a.Equals(Const.DEFINE_NUT_IMPORT_MANURE) || a.Equals(Const.DEFINE_NUT_IMPORT_GRAZING))
                        {
                            // Manure and grazing rows follow the fertilizer steps, except that
                            // getNutrientApps already filters by crop year.
                            if (SelectedValues[cmbIndex].Count == 0)
                                return;

                            List<string> sources = SelectedValues[cmbIndex];
                            if (sources.Count == 0)
                                return;

                            string sourceName = sources[0];
                            int cropYear = Convert.ToInt32(SelectedYears[0]);
                            bool equalSource = (op == Const.SELECT_GROUP_EQUAL);
                            List<NutrientApps> nutApps = GetData.Data.getNutrientApps(Guid.Empty, sourceName, cropYear, equalSource);

                            //Distinct application rates used for the source
                            List<NutrientApps> rateApps = nutApps.GroupBy(x => x.Rate).Select(g => g.First()).OrderBy(r => r.Rate).ToList();
                            List<double> rates = new List<double>();
                            foreach (NutrientApps rateApp in rateApps)
                            {
                                rates.Add(rateApp.Rate);
                            }

                            if (rates.Count > 1)
                            {
                                List<string> rateStrs = new List<string>();
                                foreach (double rate in rates)
                                {
                                    rateStrs.Add(rate.ToString("N2"));
                                }
                                SnapPlusV2.Dialogs.DialogComboBox dialog = new SnapPlusV2.Dialogs.DialogComboBox("Search for a specific application rate", "Select from application rates used", rateStrs, false);
                                if (dialog.ShowDialog(this) == DialogResult.OK)
                                {
                                    int rateIndex = dialog.getIndex();
                                    double theRate = rateApps[rateIndex].Rate;
                                    if (theRate >= 0)
                                        nutApps = nutApps.FindAll(app => app.Rate >= theRate - 0.6 && app.Rate < theRate + 0.6);
                                }
                            }

                            //One application per field
                            nutApps = nutApps.GroupBy(x => x.fieldID).Select(g => g.First()).ToList();
                            foreach (NutrientApps nutApp in nutApps)
                            {
                                Fields field = GetData.Data.getFieldByID(nutApp.farmID, nutApp.fieldID);
                                if (field == null || field.ID.Equals(Guid.Empty))
                                    continue;

                                if (locateStringList[listIndex].IndexOf(field.Name) < 0)
                                    locateStringList[listIndex].Add(field.Name);
                            }
                        }
                        else if (a == Const.DEFINE_FIELD_TILE)
                        {
                            // Tile and irrigation rows replace the row's list with the tab's
                            // answer. The equal operator asks for fields that have the feature,
                            // and any other operator for fields without it.
                            bool locateTrue = (op == Const.SELECT_GROUP_EQUAL);
                            locateStringList[listIndex] = FieldsTab.Data.GetFieldsWithTiles(a, locateTrue);
                        }
                        else if (a == Const.DEFINE_FIELD_IRRIGATED)
                        {
                            bool locateTrue = (op == Const.SELECT_GROUP_EQUAL);
                            locateStringList[listIndex] = CropsTab.Data.GetFieldsWithIrrigation(SelectedYears, locateTrue);
                        }
                        else if (a == Const.DEFINE_FIELD_LIME_STATUS)
                        {
                            // Lime status asks for one of three status strings if none was picked.
                            // The lookup reads the value box, which the dialog sets to the same
                            // string.
                            if (SelectedValues[cmbIndex].Count == 0)
                            {
                                List<string> gstrs = new List<string>();
                                gstrs.Clear();
                                gstrs.Add(Const.STR_NOT_MET);
                                gstrs.Add(Const.STR_MET);
                                gstrs.Add(Const.STR_ZERO);
                                SnapPlusV2.Dialogs.DialogComboBox dialog = new SnapPlusV2.Dialogs.DialogComboBox(shortCriteria + "Lime Status", "Select value", gstrs, false);
                                if (dialog.ShowDialog(this) == DialogResult.OK)
                                {
                                    SelectedValues[cmbIndex].Clear();
                                    SelectedValues[cmbIndex].Add(dialog.getResult());
                                    TextBoxValues[cmbIndex].Text = dialog.getResult();
                                }
                                dialog.Dispose();
                            }

                            if (SelectedValues[cmbIndex].Count > 0)
                            {
                                locateStringList[listIndex] = CropsTab.Data.GetLimeStatus(SelectedYears, TextBoxValues[cmbIndex].Text);
                            }
                        }
                        else
                        {
                            //Add the criteria to the compare object
                            if (!double.TryParse(TextBoxValues[cmbIndex].Text, out exactDouble))
                            { continue; }

                            // The typed number becomes the row's only value, so the criteria text
                            // below reads, for example, "label > 50".
                            SelectedValues[cmbIndex].Clear(); SelectedValues[cmbIndex].Add(TextBoxValues[cmbIndex].Text);

                            //Find the fields belonging to the G1 group selected in the combox.
                            if (a == Const.CROP_PREV_CROP_N_PLAN || a == Const.CROP_PREV_CROP_P_PLAN || a == Const.CROP_PREV_CROP_K_PLAN)
                            {
                                if (!double.TryParse(TextBoxValues[cmbIndex].Text, out exactDouble))
                                { continue; }
                                locateStringList[listIndex] = CropsTab.Data.GetOverUnderNPK(SelectedYears, a, op, exactDouble);
                            }
                            else if (a == Const.DEFINE_AG_PI)
                            {
                                //PI tab over/under specified value
                                foreach (string year in SelectedYears)
                                {
                                    int cropYear = Convert.ToInt32(year);
                                    List<string> result = CropsTab.Data.getSelectedFieldsPI(op, exactDouble, cropYear);
                                    foreach (string field in result) if (locateStringList[listIndex].IndexOf(field) < 0) locateStringList[listIndex].Add(field);
                                    if (cropYear < Const.PI_YEAR) break;
                                }
                            }
                            else if (a == Const.DEFINE_AG_SL_N)
                            {
                                //Soil Loss tab over/under specified value
                                foreach (string year in SelectedYears)
                                {
                                    int cropYear = Convert.ToInt32(year);
                                    List<string> result = CropsTab.Data.getSelectedFieldsSoilLoss(op, exactDouble, cropYear);
                                    foreach (string field in result) if (locateStringList[listIndex].IndexOf(field) < 0) locateStringList[listIndex].Add(field);
                                    if (cropYear < Const.PI_YEAR) break;
                                }
                            }
                            else if (a == Const.DEFINE_FIELD_SLOPE)
                            {
                                //Field tab over/under specified slope
                                List<string> result = FieldsTab.Data.GetFieldsWithSlope(op, exactDouble);
                                foreach (string field in result) if (locateStringList[listIndex].IndexOf(field) < 0) locateStringList[listIndex].Add(field);
                            }
                            else if (a == Const.PLAN_PI)
                            {
                                //Plan tab over/under specified value
                                List<string> result = FieldsTab.Data.GetSelectedFieldPlansPI(op, exactDouble);
                                foreach (string field in result) if (locateStringList[listIndex].IndexOf(field) < 0) locateStringList[listIndex].Add(field);
                            }
                            else if (a == Const.PLAN_SOIL_LOSS)
                            {
                                //Plan tab over/under specified value
                                List<string> result = FieldsTab.Data.GetSelectedFieldPlansSoilLoss(op, exactDouble);
                                foreach (string field in result) if (locateStringList[listIndex].IndexOf(field) < 0) locateStringList[listIndex].Add(field);
                            }
                            else if (a == Const.DEFINE_PH_BUFFER)
                            {
                                //SoilTest tab over/under specified value
                                foreach (string year in SelectedYears)
                                {
                                    int cropYear = Convert.ToInt32(year);
                                    List<string> result = SoilTestsTab.Data.getSelectedFieldsSoilTestPH(op, exactDouble, cropYear);
                                    foreach (string field in result) if (locateStringList[listIndex].IndexOf(field) < 0) locateStringList[listIndex].Add(field);
                                    if (cropYear < Const.PI_YEAR) break;
                                }
                            }
                            else if (a == Const.DEFINE_AG_ACUTE_PI)
                            {
                                foreach (string year in SelectedYears)
                                {
                                    int cropYear = Convert.ToInt32(year);
                                    List<string> result = CropsTab.Data.getSelectedFieldsAcutePI(op, exactDouble, cropYear);
                                    foreach (string field in result) if (locateStringList[listIndex].IndexOf(field) < 0) locateStringList[listIndex].Add(field);
                                    if (cropYear < Const.PI_YEAR) break;
                                }
                            }

                            // This is a separate if chain from the one above. Because a holds one
                            // code, at most one branch of each chain runs for a row.
                            if (a == Const.DEFINE_SOIL_P)
                            {
                                //SoilTest tab over/under specified value
                                foreach (string year in SelectedYears)
                                {
                                    int cropYear = Convert.ToInt32(year);
                                    List<string> result = SoilTestsTab.Data.getSelectedFieldsSoilTestP(op, exactDouble, cropYear);
                                    foreach (string field in result) if (locateStringList[listIndex].IndexOf(field) < 0) locateStringList[listIndex].Add(field);
                                    if (cropYear < Const.PI_YEAR) break;
                                }
                            }
                            else if (a == Const.DEFINE_SOIL_K)
                            {
                                //SoilTest tab over/under specified value
                                foreach (string year in SelectedYears)
                                {
                                    int cropYear = Convert.ToInt32(year);
                                    List<string> result = SoilTestsTab.Data.getSelectedFieldsSoilTestK(op, exactDouble, cropYear);
                                    foreach (string field in result) if (locateStringList[listIndex].IndexOf(field) < 0) locateStringList[listIndex].Add(field);
                                    if (cropYear < Const.PI_YEAR) break;
                                }
                            }
                        }

                        //Add sub group name to criteria list
                        string groupName = aName + " " + Comparison + " ";
                        for (int n1 = 0; n1 < SelectedValues[cmbIndex].Count; n1++)
                        {
                            if (n1 > 0)
                                groupName += ", ";
                            groupName += SelectedValues[cmbIndex][n1];
                        }
                        subGroups.Add(groupName);
                    }// foreach CheckBoxCriteria
                }
                catch (Exception ex) 
                { 
                    Syslog.Log.WriteEntry(ex.Message, "Group Search:  Do search", Syslog.Log.Error); 
                    return;
                }

                //First test if we need to limit the search results as a Criteria of matches
                //only where the crop in y1 is the prevcrop in y2
                bool isPrevCrop = false;

                try
                {
                    // In previous-crop mode, both rows' lists are replaced by fields whose crops
                    // match the picked previous crops and this year's crops. List 1 is given the
                    // same names, so the AND below yields exactly that result. The mode needs two
                    // lists; if a row was skipped, the index throws and the search ends.
                    isPrevCrop = IsCropPrevCrop();
                    if (isPrevCrop)
                    {
                        locateStringList[0].Clear();
                        locateStringList[1].Clear();
                        locateStringList[0] = CropsTab.Data.GetPreviousCropAndCrop(SelectedYears, SelectedValues[0], SelectedValues[1]);
                        foreach (string fieldName in locateStringList[0])
                            if (locateStringList[1].IndexOf(fieldName) < 0) locateStringList[1].Add(fieldName);
                    }
                }
                catch (Exception ex) { Syslog.Log.WriteEntry(ex.Message, "Group Search: Prev crop crop search", Syslog.Log.Error); return; }

                //Locate intersections and differences compile results.
                bool bothSubFarm = false;
                try
                {
                    //Now do only the matching fields
                    if (locateStringList.Count > 1)
                    {
                        // Two subfarm rows are always joined as a union, even when "Both criteria"
                        // is chosen. A field sits in one subfarm, so an intersection of two
                        // subfarm lists would mostly be empty.
                        if (ComboBoxCriteria[0].SelectedItem.ToString() == Lists.Data.GroupLabelsStr[Const.DEFINE_GROUP_SUBFARM]
                            && ComboBoxCriteria[1].SelectedItem.ToString() == Lists.Data.GroupLabelsStr[Const.DEFINE_GROUP_SUBFARM])
                            bothSubFarm = true;
                    }

                    List<string> intersectFields = new List<string>();
                    // The lists are intersected only when AND is chosen, the rows are not both
                    // subfarm, and there are at least two lists. Every other case takes the union
                    // without duplicates. A single list is copied as it is.
                    if (!(!bothSubFarm && radioButtonAnd.Checked) || !(locateStringList.Count > 1))
                    {
                        foreach (List<string> locateList in locateStringList)
                        {
                            foreach (string locateName in locateList)
                            {
                                int index = intersectFields.IndexOf(locateName);
                                if (index < 0)
                                    intersectFields.Add(locateName);
                            }
                        }
                    }
                    else
                    {
                        // Intersection: names in the first list that also appear in the second.
                        foreach (string locateName in locateStringList[0])
                        {
                            int index = locateStringList[1].IndexOf(locateName);
                            if (index >= 0)
                                intersectFields.Add(locateName);
                        }
                    }

                    //Now transfer intersected fields
                    foreach (string intersectName in intersectFields)
                    {
                        int uIndex = SelectedList.IndexOf(intersectName);
                        if (uIndex < 0)
                            SelectedList.Add(intersectName);
                        else
                            UnselectedList.Remove(intersectName);
                    }
                }
                catch (Exception ex) { Syslog.Log.WriteEntry(ex.Message, "Group Search: compile lists", Syslog.Log.Error); return; }

                string searchSerialized = "";
                try
                {
                    //Save selected criteria
                    string searchResults = "";

                    //Compile sub groups Criteria selected in the cmbs
                    for (int n1 = 0; n1 < subGroups.Count; n1++)
                    {
                        if (subGroups.Count > 1)
                            subGroups[n1] = "(" + subGroups[n1] + ")";

                        if (n1 > 0)
                        {
                            if (radioButtonAnd.Checked)
                                searchResults += " AND ";
                            else
                                searchResults += " OR ";
                        }
                        searchResults += subGroups[n1];
                    }

                    //Compile selected years
                    string yearsResult = "";
                    foreach (string val in SelectedYears)
                    {
                        if (!string.IsNullOrWhiteSpace(yearsResult))
                            yearsResult += ", ";
                        yearsResult += val;
                    }

                    //Update prev crop/crop search notification
                    if (isPrevCrop)
                    {
                        searchResults = "Previous crop AND crop.\r\n\r\n" + searchResults;
                    }

                    //Format display group critieria string
                    searchSerialized = "Criteria: " + searchResults;
                    if (!string.IsNullOrWhiteSpace(yearsResult))
                        searchSerialized = "Years: " + yearsResult + "\r\n" + searchSerialized;
                    searchSerialized += "\r\n\r\n" + textBoxGroupNotes.Text;

                    //Check if checkBoxSearchSelected is checked - if it is, remove values
                    //from SelectedList that weren't selected.
                    if (checkBoxSearchSelected.Checked)
                    {
                        //Remove any values from SelectedNames NOT in UnselectedNames
                        for (int index = SelectedList.Count - 1; index >= 0; index--)
                        {
                            string option = SelectedList[index];
                            if (UnselectedNames.IndexOf(option) < 0)
                            {
                                SelectedList.RemoveAt(index);
                            }
                        }
                    }
                }
                catch (Exception ex) 
                { 
                    Syslog.Log.WriteEntry(ex.Message, "Group Search: Build criteria", Syslog.Log.Error); 
                    return; 
                }

                try
                {
                    // Writes the selected fields to the group's cross-references, then reloads the
                    // group through getCurrentGroup, which rebuilds the lists and the dual list
                    // from the database. Only after that is the notes text put back, so the
                    // reload's notes do not overwrite it.
                    UpdateData.Data.AddGroupFieldsXref(CurrentGroup, SelectedList);
                    getCurrentGroup(CurrentGroup.Name);
                    textBoxGroupNotes.Text = searchSerialized;
                    //Write to Database
                    if (!isDefaultGroup(ref CurrentGroup))
                        UpdateData.Data.SaveToDatabase(typeof(GroupNames));
                    CurrentGroup.Notes = searchSerialized;
                    UpdateGroupSelected();
                    // Search-selected mode ends after each search, and the checkbox's visibility
                    // is set again from the new selection count.
                    checkBoxSearchSelected.Checked = false;
                    updateSearchSelected();

                }
                catch (Exception ex)
                {
                    Syslog.Log.WriteEntry(ex.Message, "Group Search: Update | Save", Log.Error);
                    return;
                }

                //Restore cursor
                restoreDefaultCursor();

            }// if SelectedItem != null
        }//buttonGroupFind_Click


        /// <summary>
        /// Creates a group through a name prompt. See addGroup.
        /// </summary>
        private void buttonGroupAdd_Click(object sender, EventArgs e) {
            addGroup();
        }//buttonGroupAdd_Click


		/// <summary>
		/// Deletes the selected group. See removeGroup.
		/// </summary>
		private void buttonGroupDelete_Click(object sender, EventArgs e)
		{
			removeGroup();
		}//buttonGroupDelete_Click


		/// <summary>
		/// Lets the user choose crop years. On the first call after a clear, getAllYears also marks
		/// every year as selected. OK replaces SelectedYears with the dialog's choice, and Cancel
		/// keeps the old choice. The text box shows the years comma-separated, and the button's
		/// tooltip lists one per line. The button states are then worked out again.
		/// </summary>
		private void buttonSelectYears_Click(object sender, EventArgs e)
		{
            List<string> selectedNames = new List<string>();
			getAllYears();

			//Show the year selection dialog
			SnapPlusV2.Dialogs.DialogDualList dialog = new SnapPlusV2.Dialogs.DialogDualList();
            dialog.Init("Select crop years", "Select years for search", AllYears);

			if (dialog.ShowDialog(this) == DialogResult.OK)
			{
				SelectedYears.Clear();
				foreach (string year in dialog.SelectedList)
					SelectedYears.Add(year);
			}
			dialog.Dispose();

            string selectedYearsStr = "";
			foreach (string val in SelectedYears)
			{
				if (selectedYearsStr.Length > 0)
					selectedYearsStr += ", ";
                selectedYearsStr += val;
			}
			string selectedYearsTooltip = selectedYearsStr.Replace(", ", Environment.NewLine);

			if (SelectedYears.Count > 0)
			{
				textBoxSelectedYears.Text = selectedYearsStr;
			}
			else
			{
				textBoxSelectedYears.Text = NO_YEARS_SELECTED;
				selectedYearsTooltip = "No years selected";
			}
			toolTip1.SetToolTip(buttonSelectYears, selectedYearsTooltip);

			setButtonsEnabled();
		}//buttonSelectYears_Click


		/// <summary>
		/// Shared by both Select Values buttons. The sender picks the row, 0 or 1. The row's values
		/// are cleared before any dialog opens, so a cancelled dialog leaves the row with no
		/// values. The branch for the row's criterion fills SelectedValues, and the end of the
		/// method updates the row's controls.
		/// </summary>
		private void buttonSelectValues1_Click(object sender, EventArgs e)
		{
            Button button = sender as Button;

            int cmbIndex = -1;
            if (button == buttonSelectValues1)
                cmbIndex = 0;
            else if (button == buttonSelectValues2)
                cmbIndex = 1;
            if (cmbIndex < 0)
                return;

            string cName = ComboBoxCriteria[cmbIndex].Text;
            if (cName.Length <= 0)
                return;

            int a = Lists.Data.GroupLabels[cName];

            SelectedValues[cmbIndex].Clear();

			if (a == Const.DEFINE_GROUP_SUBFARM)
			{
				List<string> rList = GetData.Data.fillSubFarmNamesList(GetData.Data.getCurrentFarmID());
				SnapPlusV2.Dialogs.DialogDualList dialog = new SnapPlusV2.Dialogs.DialogDualList();
                dialog.Init("Select fields from Subfarms", "Select", rList);

				if (dialog.ShowDialog(this) == DialogResult.OK)
				{
					SelectedValues[cmbIndex] = dialog.SelectedList;
				}
			}
			else if (a == Const.DEFINE_FIELD_PRIME)
			{
                // Soil-test dates need exactly one crop year. A year with zero or one test date is
                // taken without a dialog.
                if (SelectedYears.Count > 1)
                { 
                    MessageBox.Show("Select only one crop year for this search.");
                    return;
                }

                if (SelectedYears.Count < 1)
                {
                    MessageBox.Show("You must select one crop year for this search.");
                    return;
                }

                List<string> soilTests = GetData.Data.getDistinctSoilTestsFromCropYears(Guid.Empty, SelectedYears[0]);
                if (soilTests.Count <= 1)
                {
                    SelectedValues[cmbIndex] = soilTests;
                }
                else if (soilTests.Count > 1)
                { 
                    SnapPlusV2.Dialogs.DialogDualList dialog = new SnapPlusV2.Dialogs.DialogDualList();
                    dialog.Init("Select soil test date", "Select", soilTests);
                    if (dialog.ShowDialog(this) == DialogResult.OK)
                    {
                        SelectedValues[cmbIndex] = dialog.SelectedList;
                    }
                }
			}
			else if (a == Const.DEFINE_SOIL_CATEGORY || a == Const.DEFINE_SOIL_SYMBOLS)
			{
                // The dialog is seeded with every soil category or symbol on the farm. Cancelling
                // keeps the full list as the row's values.
                bool locateDescription = (a == Const.DEFINE_SOIL_CATEGORY);
				SelectedValues[cmbIndex] = GetData.Data.fillFieldSoilSymbolList(FarmID, locateDescription);
				SnapPlusV2.Dialogs.DialogDualList dialog = new SnapPlusV2.Dialogs.DialogDualList();
                dialog.Init("Field Soils", "Select soils", SelectedValues[cmbIndex]);

				if (dialog.ShowDialog(this) == DialogResult.OK)
				{
					SelectedValues[cmbIndex] = dialog.SelectedList;
				}
				dialog.Dispose();
			}
			else if (a == Const.DEFINE_FIELD_CROP)
			{
				// Crops need crop years first. The dialog lists the crops grown in the selected
				// years, and cancelling keeps them all.
				if (SelectedYears.Count <= 0)
				{
					MessageBox.Show("You must select Crop Years before selecting the crops.");
					return;
				}

				SelectedValues[cmbIndex] = GetData.Data.fillFieldCropList(FarmID, SelectedYears);

				SnapPlusV2.Dialogs.DialogDualList dialog = new SnapPlusV2.Dialogs.DialogDualList();
                string prompt = "Select crops";
                if (IsCropPrevCrop())
                {
                    if (cmbIndex == 0)
                        prompt = "Select previous crops";
                    else
                        prompt = "Select this year's crops";
                }
                dialog.Init("Field Crops", prompt, SelectedValues[cmbIndex]);

				if (dialog.ShowDialog(this) == DialogResult.OK)
				{
					SelectedValues[cmbIndex] = dialog.SelectedList;
				}
				dialog.Dispose();
			}
			else if (a == Const.DEFINE_FIELD_IRRIGATED)
			{
				if (SelectedYears.Count <= 0)
				{
					MessageBox.Show("You must select Crop Years before selecting the values.");
					return;
				}

				// Irrigation and tile rows get the two fixed values "true" and "false", so the
				// code below shows the button rather than the value box.
				SelectedValues[cmbIndex].Clear(); SelectedValues[cmbIndex].Add("true"); SelectedValues[cmbIndex].Add("false");
			}
			else if (a == Const.DEFINE_FIELD_TILE)
			{
                SelectedValues[cmbIndex].Clear(); SelectedValues[cmbIndex].Add("true"); SelectedValues[cmbIndex].Add("false");
			}
			else if (a.Equals(Const.DEFINE_FIELD_LIME_STATUS))
			{
				if (SelectedYears.Count <= 0)
				{
					MessageBox.Show("You must select Crop Years before selecting the values.");
					return;
				}

				List<string> gstrs = new List<string>();
				gstrs.Clear();
				gstrs.Add(Const.STR_NOT_MET);
				gstrs.Add(Const.STR_MET);
				gstrs.Add(Const.STR_ZERO);
				SnapPlusV2.Dialogs.DialogComboBox dialog = new SnapPlusV2.Dialogs.DialogComboBox("Select Lime Status", "Select value", gstrs, false);
				if (dialog.ShowDialog(this) == DialogResult.OK)
				{
					SelectedValues[cmbIndex].Clear();
					SelectedValues[cmbIndex].Add(dialog.getResult());
					TextBoxValues[cmbIndex].Text = dialog.getResult();
				}
				dialog.Dispose();
			}
			else if (a.Equals(Const.DEFINE_NUT_IMPORT_FERTILIZER))
			{
				// Fertilizer, manure and grazing sources need exactly one selected year. The
				// chosen source becomes the row's only value and is also shown in the value box.
				if (SelectedYears.Count <= 0)
				{
					MessageBox.Show("You must select one crop year before selecting the values.");
					return;
				}

				if (SelectedYears.Count > 1)
				{
					MessageBox.Show("Select only one crop year for this search.");
					return;
				}

                int cropYear = Convert.ToInt32(SelectedYears[0]);
                List<FertilizerApps> fertList = GetData.Data.getFertilizerAppsDistinct(Guid.Empty, cropYear);
                List<string> sources = new List<string>();
                foreach (FertilizerApps fert in fertList)
				{
					sources.Add(fert.sourceName);
                }
                // Fertilizer source names are ordered with Parsers.Data.SortNumericList. The
                // manure and grazing lists below use a plain sort.
                sources = Parsers.Data.SortNumericList(sources);

                SnapPlusV2.Dialogs.DialogComboBox dialog = new SnapPlusV2.Dialogs.DialogComboBox("Select Fertilizer source", "Select value", sources, false);
				if (dialog.ShowDialog(this) == DialogResult.OK)
				{
					SelectedValues[cmbIndex].Clear();
					SelectedValues[cmbIndex].Add(dialog.getResult());
                    TextBoxValues[cmbIndex].Text = dialog.getResult();
				}
				dialog.Dispose();
			}
			else if (a.Equals(Const.DEFINE_NUT_IMPORT_MANURE))
			{
				if (SelectedYears.Count <= 0)
				{
					MessageBox.Show("You must select one crop year before selecting the values.");
					return;
				}

				if (SelectedYears.Count > 1)
				{
					MessageBox.Show("Select only one crop year for this search.");
					return;
				}

                int cropYear = Convert.ToInt32(SelectedYears[0]);
                List<NutrientApps> nutList = GetData.Data.getNutrientAppsDistinct(Guid.Empty, cropYear);
                List<string> sources = new List<string>();

                // Manure sources leave out applications whose source name has no record, and any
                // whose type is in the grazing or biosolid groups.
                foreach (NutrientApps nutApp in nutList)
                {
                    NutrientNames nutName = GetData.Data.getNutrientName(nutApp.farmID, nutApp.sourceName);

                    if (nutName == null || nutName.ID.Equals(Guid.Empty))
                        continue;

                    //Remove grazing and bio
                    if (Lists.Data.ManureGrazingGroups.ContainsKey(nutName.NutrientType))
                        continue;

                    if (Lists.Data.ManureBiosolidGroups.ContainsKey(nutName.NutrientType))
                        continue;

                    sources.Add(nutApp.sourceName);
                }
                sources.Sort();

                SnapPlusV2.Dialogs.DialogComboBox dialog = new SnapPlusV2.Dialogs.DialogComboBox("Select Manure source", "Select value", sources, false);
				if (dialog.ShowDialog(this) == DialogResult.OK)
				{
					SelectedValues[cmbIndex].Clear();
					SelectedValues[cmbIndex].Add(dialog.getResult());
                    TextBoxValues[cmbIndex].Text = dialog.getResult();
				}
				dialog.Dispose();
			}
			else if (a.Equals(Const.DEFINE_NUT_IMPORT_GRAZING))
			{
				if (SelectedYears.Count <= 0)
				{
					MessageBox.Show("You must select one crop year before selecting the values.");
					return;
				}

				if (SelectedYears.Count > 1)
				{
					MessageBox.Show("Select only one crop year for this search.");
					return;
				}

                int cropYear = Convert.ToInt32(SelectedYears[0]);
                List<NutrientApps> nutList = GetData.Data.getNutrientAppsDistinct(Guid.Empty, cropYear);
                List<string> nutStrList = new List<string>();

                // Grazing keeps only sources whose type is in the grazing groups. Applications
                // without a named source are skipped.
                foreach (NutrientApps nutApp in nutList) 
                {
                    NutrientNames nutName = GetData.Data.getNutrientName(nutApp.farmID, nutApp.sourceName);

                    if (nutName == null || nutName.ID.Equals(Guid.Empty))
                        continue;

					//Keep only grazing sources
					if (Lists.Data.ManureGrazingGroups.ContainsKey(nutName.NutrientType))
						nutStrList.Add(nutApp.sourceName);
                }
                nutStrList.Sort();

				SnapPlusV2.Dialogs.DialogComboBox dialog = new SnapPlusV2.Dialogs.DialogComboBox("Select Grazing source", "Select value", nutStrList, false);
				if (dialog.ShowDialog(this) == DialogResult.OK)
				{
					SelectedValues[cmbIndex].Clear();
					SelectedValues[cmbIndex].Add(dialog.getResult());
                    TextBoxValues[cmbIndex].Text = dialog.getResult();
				}
				dialog.Dispose();
			}

            // Each value is put on its own line for the button's tooltip. With zero or one value,
            // the button is hidden and the read-only value box shows the value or "none". With two
            // or more, the button stays visible and the box is hidden. Two picked subfarms leave
            // the button showing both names in its tooltip.
            string textBoxData = "";
            for(int n1=0; n1 < SelectedValues[cmbIndex].Count; n1++)
                textBoxData += SelectedValues[cmbIndex][n1] + "\r\n";
            TextBox textBox = textBoxValue1;
            if (button.Equals(buttonSelectValues2))
                textBox = textBoxValue2;
            if (SelectedValues[cmbIndex].Count <= 1)
            {
                button.Visible = false;
                if (SelectedValues[cmbIndex].Count > 0)
                    textBox.Text = SelectedValues[cmbIndex][0];
                else
                    textBox.Text = "none";
            }
            else
                button.Visible = true;
            textBox.Visible = !button.Visible;
            textBox.ReadOnly = !button.Visible;
            if (string.IsNullOrWhiteSpace(textBoxData))
                textBoxData = "Select from all values";
            toolTip1.SetToolTip(button, textBoxData);
		}//buttonSelectValues1_Click


		/// <summary>
		/// Only empties the notes box. The box is bound to the group's Notes, so the group's notes
		/// change with it.
		/// </summary>
		private void buttonClearGroupCriteria_Click(object sender, EventArgs e)
		{
			textBoxGroupNotes.Text = "";
		}//buttonClearGroupCriteria_Click


		private void buttonEditName_Click(object sender, EventArgs e)
		{
			renameGroup();
		}//buttonEditName_Click


		/// <summary>
		/// Wired to both Include boxes. Any change works out the AND/OR, years and Search states
		/// again.
		/// </summary>
		private void checkBoxCriteria1_CheckedChanged(object sender, EventArgs e)
		{
			setButtonsEnabled();
		}//checkBoxCriteria1_CheckedChanged


        /// <summary>
        /// Search-selected mode can make AND/OR meaningful with a single included row.
        /// </summary>
        private void checkBoxSearchSelected_CheckedChanged(object sender, EventArgs e)
        {
            //Turn off the and or when only one field available
            setAndOrEnabled();
        }//checkBoxSearchSelected_CheckedChanged


		/// <summary>
		/// Reloads the selected group through the selection handler, so the unselected list is
		/// built again with or without inactive fields.
		/// </summary>
		private void checkBoxShowInactive_CheckedChanged(object sender, EventArgs e)
		{            
				comboBoxSelectGroup_SelectedIndexChanged(comboBoxSelectGroup, null); //show the selected (no inactive message) or the unselected with inactive message
		}


		/// <summary>
		/// Runs only when the user commits a choice in the group combo, and not while
		/// DisableComboBoxEvents is set. It loads the chosen group and makes the fields tab show
		/// it.
		/// </summary>
		private void comboBoxSelectGroup_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (DisableComboBoxEvents)
				return;
			ComboBox cb = (ComboBox)sender;
            string theGroup = cb.Text;
            if (cb.SelectedItem != null)
                theGroup = cb.SelectedItem.ToString();
			getCurrentGroup(theGroup);
			FieldsTab.Data.RefreshCurrentFields();
		}//comboBoxSelectGroup_SelectedIndexChanged


		/// <summary>
		/// Resets a criterion row when the user picks a new criterion. It first remembers the row's
		/// operator and any numeric value. Then it clears the row's values and controls and sets
		/// the operator list that fits the criterion. It checks Include again and, if the old
		/// operator exists in the new list, restores it and the value. Switching between two
		/// numeric criteria with "&gt; 50" keeps "&gt; 50". An unknown label gives -1, which leaves
		/// the row cleared and unchecked.
		/// </summary>
		private void comboBoxCriteria_SelectedIndexChanged(object sender, EventArgs e)
		{
            if (DisableComboBoxEvents)
                return;
            ComboBox cb = (ComboBox)sender;
            string aName = cb.Text;
            if (cb.SelectedItem != null)
                aName = cb.SelectedItem.ToString();

            int a = -1;
			try { if (aName.Length > 0) a = Lists.Data.GroupLabels[aName]; }
			catch { a = -1; }

            //Turn off the checked box
            int cmbIndex = -1;
            if (cb == comboBoxCriteria1)
                cmbIndex = 0;
            else if (cb == comboBoxCriteria2)
                cmbIndex = 1;

            // Unchecking here and checking again below each raise CheckedChanged, so the button
            // states are worked out twice.
            CheckBoxCriteria[cmbIndex].Checked = false;

            if (a < 0 || cmbIndex < 0)
                return;

            string comparisonOp = "";
            if (ComboBoxOperations[cmbIndex].SelectedItem != null)
                comparisonOp = ComboBoxOperations[cmbIndex].SelectedItem.ToString();
            string aValue = "";
            // Only a value box that is showing and holds a number is carried over. A source name
            // or "none" is dropped.
            if (TextBoxValues[cmbIndex].Visible)
            {
                double val = 0; 
                if (double.TryParse(TextBoxValues[cmbIndex].Text, out val))
                    aValue = TextBoxValues[cmbIndex].Text; 
            } 

            ComboBoxOperations[cmbIndex].DataBindings.Clear();
            ComboBoxOperations[cmbIndex].DataSource = null;
            ComboBoxOperations[cmbIndex].SelectedIndex = -1;

            TextBoxValues[cmbIndex].Text = "";
            TextBoxValues[cmbIndex].Visible = false;
            ButtonSelectValues[cmbIndex].Visible = false;
            SelectedValues[cmbIndex].Clear();
            CheckBoxCriteria[cmbIndex].Checked = true;

            // Subfarm rows offer the single operator ComboBoxStr[3], and values come from the
            // Select Values button.
            if (a.Equals(Const.DEFINE_GROUP_SUBFARM))
            {
                List<string> cboCriteria = new List<string>();
                cboCriteria.Add(Lists.Data.ComparisonsStr[3]);

                ComboBoxOperations[cmbIndex].DataSource = cboCriteria;
                ComboBoxOperations[cmbIndex].SelectedIndex = 0;
                ButtonSelectValues[cmbIndex].Visible = true;
            }
            else if (a.Equals(Const.DEFINE_FIELD_PRIME))
            {
                List<string> cboCriteria = new List<string>();
                foreach (string s in MathComparisons)
                { cboCriteria.Add(s); }

                ComboBoxOperations[cmbIndex].DataSource = cboCriteria;
                ComboBoxOperations[cmbIndex].SelectedIndex = 0;
                ButtonSelectValues[cmbIndex].Visible = true;
            }
            else if (a.Equals(Const.DEFINE_SOIL_CATEGORY) || a.Equals(Const.DEFINE_SOIL_SYMBOLS))
            {
                List<string> cboCriteria = new List<string>();
                foreach (string s in MathComparisonStr)
                { cboCriteria.Add(s); }

                ComboBoxOperations[cmbIndex].DataSource = cboCriteria;
                ComboBoxOperations[cmbIndex].SelectedIndex = 0;
                ButtonSelectValues[cmbIndex].Visible = true;
            }
            else if (a.Equals(Const.DEFINE_FIELD_CROP))
            {
                List<string> cboCriteria = new List<string>();
                foreach (string s in MathComparisonStr)
                { cboCriteria.Add(s); }

                ComboBoxOperations[cmbIndex].DataSource = cboCriteria;
                ComboBoxOperations[cmbIndex].SelectedIndex = 0;
                ButtonSelectValues[cmbIndex].Visible = true;
            }
            else if (a.Equals(Const.DEFINE_FIELD_IRRIGATED))
            {
                List<string> cboCriteria = new List<string>();
                cboCriteria.Add(Lists.Data.ComparisonsStr[3]);
                cboCriteria.Add(Lists.Data.ComparisonsStr[0]);
                ComboBoxOperations[cmbIndex].DataSource = cboCriteria;
                ComboBoxOperations[cmbIndex].SelectedIndex = 0;
                // Tile and irrigation show a fixed, disabled value. The operator alone chooses
                // fields with or without the feature.
                TextBoxValues[cmbIndex].Text = Const.STR_TRUE; TextBoxValues[cmbIndex].Visible = true; TextBoxValues[cmbIndex].Enabled = false;
            }
            else if (a.Equals(Const.DEFINE_FIELD_TILE))
            {
                List<string> cboCriteria = new List<string>();
                cboCriteria.Add(Lists.Data.ComparisonsStr[3]);
                cboCriteria.Add(Lists.Data.ComparisonsStr[0]);
                ComboBoxOperations[cmbIndex].DataSource = cboCriteria;
                ComboBoxOperations[cmbIndex].SelectedIndex = 0;
                TextBoxValues[cmbIndex].Text = Const.STR_TRUE; TextBoxValues[cmbIndex].Visible = true; TextBoxValues[cmbIndex].Enabled = false;
            }
            else if (a.Equals(Const.DEFINE_NUT_IMPORT_FERTILIZER))
            {
                List<string> cboCriteria = new List<string>();
                foreach (string s in MathComparisonStr)
                { cboCriteria.Add(s); }

                ComboBoxOperations[cmbIndex].DataSource = cboCriteria;
                ComboBoxOperations[cmbIndex].SelectedIndex = 0;
                ButtonSelectValues[cmbIndex].Visible = true;
            }
            else if (a.Equals(Const.DEFINE_NUT_IMPORT_MANURE))
            {
                List<string> cboCriteria = new List<string>();
                foreach (string s in MathComparisonStr)
                { cboCriteria.Add(s); }

                ComboBoxOperations[cmbIndex].DataSource = cboCriteria;
                ComboBoxOperations[cmbIndex].SelectedIndex = 0;
                ButtonSelectValues[cmbIndex].Visible = true;
            }
            else if (a.Equals(Const.DEFINE_NUT_IMPORT_GRAZING))
            {
                List<string> cboCriteria = new List<string>();
                foreach (string s in MathComparisonStr)
                { cboCriteria.Add(s); }

                ComboBoxOperations[cmbIndex].DataSource = cboCriteria;
                ComboBoxOperations[cmbIndex].SelectedIndex = 0;
                ButtonSelectValues[cmbIndex].Visible = true;
            }
            else if (a.Equals(Const.DEFINE_FIELD_LIME_STATUS))
            {
                List<string> cboCriteria = new List<string>();
                cboCriteria.Add(Lists.Data.ComparisonsStr[3]);
                ComboBoxOperations[cmbIndex].DataSource = cboCriteria;
                ComboBoxOperations[cmbIndex].SelectedIndex = 0;
                ButtonSelectValues[cmbIndex].Visible = true;
            }
            else
            {
                // Any other criterion is numeric: the full operator list and an empty, editable
                // value box.
                List<string> cboCriteria = new List<string>();
                foreach (string s in MathComparisons)
                { cboCriteria.Add(s); }

                ComboBoxOperations[cmbIndex].DataSource = cboCriteria;
                ComboBoxOperations[cmbIndex].SelectedIndex = 0;
                TextBoxValues[cmbIndex].Text = "";
                TextBoxValues[cmbIndex].Visible = true; TextBoxValues[cmbIndex].Enabled = true;
            }

            // The old operator is restored only if the new list has it. The value is restored only
            // when the value box is showing.
            int index = ComboBoxOperations[cmbIndex].Items.IndexOf(comparisonOp);
            if (index >= 0)
            {
                ComboBoxOperations[cmbIndex].SelectedItem = comparisonOp;
                if (TextBoxValues[cmbIndex].Visible)
                    TextBoxValues[cmbIndex].Text = aValue;
            }

            // Called here only to update the value labels and the AND setting for previous-crop
            // mode.
            IsCropPrevCrop();

        }//comboBoxCriteria_SelectedIndexChanged


        /// <summary>
        /// Opens the query builder modally, then reloads the farm's group names, since groups may
        /// have been added there.
        /// </summary>
        private void buttonQueryBuilder_Click(object sender, EventArgs e)
        {

            SnapPlusV2.Database.QueryBuilderForm queryBuilder = new SnapPlusV2.Database.QueryBuilderForm();
            queryBuilder.ShowDialog();
			Guid myFarmID = GetData.Data.getCurrentFarmID();
			List<string> groupNames = GetData.Data.fillGroupNamesList(myFarmID);
            Refresh(groupNames);
            
        }//buttonQueryBuilder_Click

        /// <summary>
        /// After the user moves names in the dual list: saves the membership, updates the counts,
        /// has the fields tab read the group again and show it, and notifies listeners. callbackAdd
        /// runs here as well as after a new group is created.
        /// </summary>
        private void dualListControlGroupFields_OnSelectedListChanged(object dualListControl, EventArgs e)
        {
            //update the status of the Dual List Box
            updateGroupNamesSelected();

            UpdateDualListsLabels();

            //Refresh Field tab: the group's fields are read again, so the grid shows the moved fields
            FieldsTab.Data.RefreshGroups();
            GroupsTab.Data.SetCurrentGroup(CurrentGroup.Name);
            FieldsTab.Data.RefreshCurrentFields();

            //Update the field list in other controls
            callbackAdd?.Invoke(CurrentGroup);
            callbackUpdateSelected?.Invoke(CurrentGroup);
        }


		private void radioButtonOr_CheckedChanged(object sender, EventArgs e)
        {
            IsCropPrevCrop();
		}//radioButtonOr_CheckedChanged


		private void textBoxGroupNotes_Leave(object sender, EventArgs e)
		{

		}//textBoxGroupNotes_Leave


		/// <summary>
		/// Returns the combo's selected group name, or the default group name when nothing is
		/// selected or reading it throws.
		/// </summary>
		public string getSelectedGroupName()
		{
			string methodName = className + "getSelectedGroupName() ";
			string fName = Const.GROUP_DEFAULT_NAME;
			try
			{
				if (comboBoxSelectGroup.SelectedItem != null)
					fName = comboBoxSelectGroup.SelectedItem.ToString();
			}
			catch (Exception ex)
			{
				Syslog.Log.WriteEntry(ex.Message, methodName, Syslog.Log.Error);
			}
			return fName;

		}//getSelectedGroupName

        /// <summary>
        /// Previous-crop mode holds when exactly two years are selected and both rows are included
        /// with the crop criterion. In that mode row 1 is read as last year's crops and row 2 as
        /// this year's. The value labels are retitled and AND is forced, since the search
        /// intersects the rows. Checking "Both criteria" also unchecks Or, which runs this method
        /// again through its handler.
        /// </summary>
        private bool IsCropPrevCrop()
        {
            //Both criteria are crops over two crop years: search previous crop and crop
            bool isPrevCrop = false;
            isPrevCrop = (SelectedYears.Count == 2
                && CheckBoxCriteria[0].Checked && CheckBoxCriteria[1].Checked
                && ComboBoxCriteria[0].Text.Equals(Lists.Data.GroupLabelsStr[Const.DEFINE_FIELD_CROP])
                && ComboBoxCriteria[1].Text.Equals(Lists.Data.GroupLabelsStr[Const.DEFINE_FIELD_CROP]));

            if (isPrevCrop)
            {
                labelValue1.Text = "Previous crops";
                labelValue2.Text = "This year's crops";
                radioButtonAnd.Checked = true;
            }
            else
            {
                labelValue1.Text = "Compare to value";
                labelValue2.Text = "Compare to value";
            }
            return isPrevCrop;
        }

		private void setWaitCursor()
		{
			Cursor.Current = Cursors.WaitCursor;
		}//setWaitCursor


		private void restoreDefaultCursor()
		{
			Cursor.Current = Cursors.Default;
		}//restoreDefaultCursor


        /// <summary>
        /// Empties the cached year range, so the next year selection reads the range again and
        /// selects every year afresh.
        /// </summary>
        public void clearSearchYears()
        {
            AllYears.Clear();
        }//clearSearchYears

        /// <summary>
        /// Fills the year cache once from the farm's first and last crop years, and marks every
        /// year selected. From 2018 to 2021 this gives "2018" through "2021", four entries in both
        /// lists. If the farm has no crop years, both lists are left as they were.
        /// </summary>
        private void getAllYears()
        {
            //Find the minimum and maximum crop years
            if (AllYears.Count == 0)
            {
                int minYear = Int32.MaxValue, maxYear = Int32.MinValue;
                bool yearExist = GetData.Data.getMinMaxCropYears(FarmID, Guid.Empty, out minYear, out maxYear);

                if (yearExist)
                {
                    //Fill SelectedYears for all the years
                    SelectedYears.Clear();
                    AllYears.Clear();
                    for (int year = minYear; year <= maxYear; year++)
                    {
                        string yearStr = year.ToString();
                        AllYears.Add(yearStr);
                        SelectedYears.Add(yearStr);
                    }
                }
            }

        }//getAllYears

        /// <summary>
        /// Makes the named group current. The previous group is saved first, unless it is the
        /// default group, so edits made through the bound notes box are kept. An unknown name falls
        /// back to the default group. The lists, notes, combo selection and dual list are then
        /// rebuilt with combo events off.
        /// </summary>
        private void getCurrentGroup(string name)
        {
            //Get the current group
            if (!isDefaultGroup(ref CurrentGroup))
                UpdateData.Data.SaveToDatabase(typeof(GroupNames));

            FarmID = GetData.Data.getFarmID();

            CurrentGroup = GetData.Data.getGroupName(FarmID, name) ?? UpdateData.Data.getDefaultGroupName();
            // The group (or "Show all fields.") becomes the fields tab's collection.
            GroupsTab.Data.SetCurrentGroup(name);
			SelectedList.Clear();
			UnselectedList.Clear();

			int indexOfGroup = comboBoxSelectGroup.Items.IndexOf(CurrentGroup.Name);
            // A default group, or a name the combo does not list, is reset to the default name on
            // this farm and gets no selected fields.
            if (isDefaultGroup(ref CurrentGroup) || indexOfGroup < 0)
            {
                //reset from Deleted Group
                CurrentGroup.farmID = FarmID;
                CurrentGroup.Name = Const.GROUP_DEFAULT_NAME;
            }
            else
            {
                //select only the fields belonging to the group selected.
                SelectedList = GetData.Data.getFieldNamesInGroup(FarmID, CurrentGroup.ID, true);
            }

			// The unselected side is every field on the farm minus the group's fields. Inactive
			// fields count only when Show inactive is checked.
			UnselectedList = GetData.Data.fillFieldsList(FarmID, checkBoxShowInactive.Checked);
			foreach (string name1 in SelectedList)
				UnselectedList.Remove(name1);

			//Add notes to the Group
			textBoxGroupNotes.Text = CurrentGroup.Notes;

			//Display the correct name in the combobox
            DisableComboBoxEvents = true;
            // A name not in the combo falls back to item 0, the default entry. The else branch
            // runs only when the combo is empty.
            int indexC = comboBoxSelectGroup.Items.IndexOf(CurrentGroup.Name);
            if (indexC < 0 && comboBoxSelectGroup.Items.Count >0)
                indexC = 0;
			if (indexC >= 0)
            { comboBoxSelectGroup.SelectedItem = comboBoxSelectGroup.Items[indexC]; }
			else
			{
                comboBoxSelectGroup.SelectedIndex = -1; //Index will be negative unless the farm has no groups
				comboBoxSelectGroup.Text = CurrentGroup.Name;
			}
			toolTip1.SetToolTip(comboBoxSelectGroup, CurrentGroup.Name);

			//Update the control text and lists
			loadDualListGroups(CurrentGroup);
            BindCurrentGroup();
            DisableComboBoxEvents = false;
        }//getCurrentGroup

        /// <summary>
        /// Returns the item count, which includes the default entry, so a farm with three groups
        /// gives 4.
        /// </summary>
        private int setComboboxItems()
        {
            // Items are refilled with events off, so clearing the combo does not trigger a group
            // switch. "Show all fields." (the first choice of FieldsTab's MyGroupNames) comes first,
            // then the sorted groups.
            DisableComboBoxEvents = true;
            GroupList.Sort();
            comboBoxSelectGroup.Items.Clear();
            comboBoxSelectGroup.Items.Add(Const.GROUP_DEFAULT_NAME);
            foreach (string g in GroupList)
            {
                comboBoxSelectGroup.Items.Add(g);
            }
            comboBoxSelectGroup.DropDownWidth = SnapPlus.Utility.Controls.GetDropDownWidth(comboBoxSelectGroup);
            DisableComboBoxEvents = false;
            return comboBoxSelectGroup.Items.Count;
        }

        /// <summary>
        /// AND/OR is enabled when both rows are included. It is also enabled when one row is
        /// included while search-selected mode is visible and checked, since that search is
        /// combined with the current selection.
        /// </summary>
        private void setAndOrEnabled()
        {
            checkBoxCriteria1.CheckedChanged -= checkBoxCriteria1_CheckedChanged;
            checkBoxCriteria2.CheckedChanged -= checkBoxCriteria1_CheckedChanged;

            if ((checkBoxCriteria1.Checked && checkBoxCriteria2.Checked) ||
                ((checkBoxCriteria1.Checked || checkBoxCriteria2.Checked) && checkBoxSearchSelected.Visible && checkBoxSearchSelected.Checked))
            {
                groupBoxAndOr.Enabled = true;
            }
            else
                groupBoxAndOr.Enabled = false;
            
            checkBoxCriteria1.CheckedChanged += checkBoxCriteria1_CheckedChanged;
            checkBoxCriteria2.CheckedChanged += checkBoxCriteria1_CheckedChanged;
        }

        /// <summary>
        /// Works out the years button, its colour, Search, and AND/OR. The years button is enabled
        /// when either row's criterion needs years, whether or not that row is included. A row
        /// flags missing years when it is included, its criterion is not soil, tile or subfarm, and
        /// its index lies in [3, count-3) while no years are selected. With 20 labels, indices 3 to
        /// 16 count. A flag turns the years button red and disables Search.
        /// </summary>
        private void setButtonsEnabled()
		{
            setAndOrEnabled();

            //Select years for soil, crop and lime - subgroups
            bool selYears = false;
            bool[] hasYearCriteria = new bool[2];
            bool[] requireSelect = new bool[2];
            for (int index = 0; index < 2; index++)
            {
                bool soilOrField = (
                    ComboBoxCriteria[index].Text.Equals(Lists.Data.GroupLabelsStr[Const.DEFINE_SOIL_SYMBOLS]) ||
                    ComboBoxCriteria[index].Text.Equals(Lists.Data.GroupLabelsStr[Const.DEFINE_SOIL_CATEGORY]) ||
                    ComboBoxCriteria[index].Text.Equals(Lists.Data.GroupLabelsStr[Const.DEFINE_FIELD_TILE]) ||
                    ComboBoxCriteria[index].Text.Equals(Lists.Data.GroupLabelsStr[Const.DEFINE_GROUP_SUBFARM])
                    );

                if (!soilOrField) selYears = true;

                int orLength = ComboBoxCriteria[index].Items.Count;

                requireSelect[index] = (
                    !(soilOrField) && CheckBoxCriteria[index].Checked && ComboBoxCriteria[index].SelectedIndex >= 3
                    && ComboBoxCriteria[index].SelectedIndex < orLength - 3
                    );

                hasYearCriteria[index] = (
                    !(soilOrField) && CheckBoxCriteria[index].Checked && ComboBoxCriteria[index].SelectedIndex >= 3
                    && ComboBoxCriteria[index].SelectedIndex < orLength - 3
                    && SelectedYears.Count < 1
                    );
            }

            if (hasYearCriteria[0] || hasYearCriteria[1])
                buttonSelectYears.BackColor = Color.PaleVioletRed;
            else
                buttonSelectYears.BackColor = SystemColors.Info;

			buttonSelectYears.Enabled = selYears;

			buttonGroupFind.Enabled = !(hasYearCriteria[0] || hasYearCriteria[1]);

            IsCropPrevCrop();

        }//setButtonsEnabled



        /// <summary>
        /// Case-insensitive check against GroupList, so "North" matches an existing "north".
        /// </summary>
        private bool NameExists(string theName)
		{
			return (GroupList.FindIndex(delegate (string Item)
			{
				return Item.Equals(theName, StringComparison.OrdinalIgnoreCase);
			}) >= 0);
		}//NameExists


        /// <summary>
        /// True when the group is missing or is one of the placeholders: no farm, an empty or
        /// default ID, the all-fields subfarm ID or name, a blank name, the default name, or the
        /// missing-group message. In that case the ref argument is replaced by the default group
        /// object, so passing CurrentGroup replaces CurrentGroup too.
        /// </summary>
        private bool isDefaultGroup(ref GroupNames theGroup)
        {
            GroupNames group = theGroup as GroupNames;
            if (group == null || group.farmID.Equals(Guid.Empty) || group.ID.Equals(Const.GROUP_DEFAULT_GUID) || group.Name.Equals(Const.GROUP_DEFAULT_NAME)
                || group.ID.Equals(Const.SUBFARMID_ALL_FIELDS) || group.Name.Equals(Const.SUBFARM_ALL_FIELD_NAME) || group.ID.Equals(Guid.Empty) || group.Name.Equals("")
                || group.Name.Equals(Const.MSG_GROUP_MISSING))
            {
                theGroup = UpdateData.Data.getDefaultGroupName();
                return true;
            }
            return false;
        }//isDefaultGroup


		/// <summary>
		/// SelectedList without duplicates, sorted for the dual list. getUnselectedNames does the
		/// same for UnselectedList.
		/// </summary>
		private ArrayList getSelectedNames()
		{
			ArrayList selectedNames = new ArrayList();
            foreach (string name in SelectedList)
            {
                if (selectedNames.IndexOf(name) < 0)
                    selectedNames.Add(name);
            }

			selectedNames.Sort();
			return selectedNames;
		}//getSelectedNames


		private ArrayList getUnselectedNames()
		{
			ArrayList unselectedNames = new ArrayList();
            foreach (string name in UnselectedList)
            {
                if (unselectedNames.IndexOf(name) < 0)
                    unselectedNames.Add(name);
            }

			unselectedNames.Sort();
			return unselectedNames;
		}//getUnselectedNames


		/// <summary>
		/// Shows a group in the dual list. The label names the group, or shows the no-selection
		/// message for a default group. The group list, notes, Delete, Rename and Search are
		/// enabled only for a real group. Here isDefaultGroup replaces only the local argument, not
		/// CurrentGroup. If loading throws, rValue stays false, so those controls are disabled.
		/// </summary>
		private bool loadDualListGroups(GroupNames theGroup)
		{
			bool rValue = false;

			if (isDefaultGroup(ref theGroup))
				labelGroupSelectFields.Text = Const.MSG_GROUP_NOSELECT;
			else
				labelGroupSelectFields.Text = Const.MSG_GROUP_SELECTED_FIELDS + " - '" + theGroup.Name + "'";

			try
			{
				ArrayList selectedNames = getSelectedNames();
				ArrayList unselectedNames = getUnselectedNames();
				dualListControlGroupFields.loadLists(selectedNames, unselectedNames);
                rValue = !isDefaultGroup(ref theGroup);
			}
			catch (Exception ex) { Syslog.Log.WriteEntry(ex.Message, "loadDualListGroups", Log.Error); }

			UpdateDualListsLabels();
			dualListControlGroupFields.Enabled = rValue;

			textBoxGroupNotes.Enabled = rValue;
			buttonGroupDelete.Enabled = rValue;
			buttonEditName.Enabled = rValue;
			buttonGroupFind.Enabled = rValue;

			return rValue;
		}//loadDualListGroups


		/// <summary>
		/// Sets the count labels. A name listed on both sides is counted only as selected: 3
		/// selected and 10 unselected with one name shared show 3 and 9. It also updates the
		/// search-selected checkbox.
		/// </summary>
		private void UpdateDualListsLabels()
		{

			ArrayList selectedArray = dualListControlGroupFields.getSelectedList();
			ArrayList unselectedArray = dualListControlGroupFields.getUnselectedList();

            foreach (string selected in selectedArray)
                if (unselectedArray.IndexOf(selected) >= 0)
                    unselectedArray.Remove(selected);

            dualListControlGroupFields.setSelectedLabel("Selected Fields  -  Count: " + selectedArray.Count.ToString());
			dualListControlGroupFields.setUnselectedLabel("Unselected Fields  -  Count: " + unselectedArray.Count.ToString());

			dualListControlGroupFields.Refresh();
            updateSearchSelected();
		}//UpdateDualListsLabels


        /// <summary>
        /// Search-selected mode needs at least two selected fields. Below that the checkbox is
        /// hidden and unchecked.
        /// </summary>
        private void updateSearchSelected()
        {
            int minFields = 2;
            ArrayList selectedArray = new ArrayList();
            selectedArray = dualListControlGroupFields.getSelectedList();

            checkBoxSearchSelected.Visible = (selectedArray.Count >= minFields);
            if (!checkBoxSearchSelected.Visible)
                checkBoxSearchSelected.Checked = false;

        }//updateSearchSelected

		/// <summary>
		/// Copies the dual list's contents into SelectedList and UnselectedList and writes the
		/// membership to the database. It returns false without changes for a default group. The "
		/// (inactive)" suffix is stripped, so "Field A (inactive)" is stored as "Field A". A name
		/// on both sides stays only in SelectedList.
		/// </summary>
		private bool updateGroupNamesSelected()
		{
			if (isDefaultGroup(ref CurrentGroup))
				return false;

			GroupsTab.Data.SetCurrentGroup(CurrentGroup.Name);

			ArrayList selectedArray = dualListControlGroupFields.getSelectedList();
			ArrayList unselectedArray = dualListControlGroupFields.getUnselectedList();

            for (int n1 = selectedArray.Count - 1; n1 >= 0; n1--)
            {
                string selItem = selectedArray[n1].ToString();
                string theEnd = " (inactive)";
                if (selItem.EndsWith(theEnd))
                {
                    selectedArray[n1] = selItem.Substring(0, selItem.Length - theEnd.Length);
                }
            }

            foreach (string name in selectedArray)
			{
				if (unselectedArray.IndexOf(name) >= 0)
					unselectedArray.Remove(name);
			}

            SelectedList.Clear();
            foreach (string s in selectedArray)
            {
                if (SelectedList.IndexOf(s) < 0)
                    SelectedList.Add(s);
            }

            UnselectedList.Clear();
            foreach (string s in unselectedArray)
            {
                if (UnselectedList.IndexOf(s) < 0 && SelectedList.IndexOf(s) < 0)
                    UnselectedList.Add(s);
            }

            updateDatabase(SelectedList, UnselectedList);

            //Run any group update event
            callbackUpdateSelected?.Invoke(CurrentGroup);

            return true;
		}//updateGroupNamesSelected

		/// <summary>
		/// Stores the selected names as the group's field cross-references. It returns the count
		/// from AddGroupFieldsXref.
		/// </summary>
		private int updateDatabase(List<string> selected, List<string> unselected)
		{
            int numMods = UpdateData.Data.AddGroupFieldsXref(CurrentGroup, selected);
            return numMods;
		}//updateDatabase

		/// <summary>
		/// Prompts for a name and creates the group. Reserved names are refused whatever their
		/// case, and existing names are refused too. A valid name adds a new group record with a
		/// fresh ID and empty notes. It is also added to GroupList, the fields tab's names and the
		/// groups tab's collections, then made current. A blank name returns false; a cancel or a
		/// refused name still returns true.
		/// </summary>
		private bool addGroup()
		{
			SnapPlusV2.Dialogs.DialogInputBox dialog = new SnapPlusV2.Dialogs.DialogInputBox("Enter Group Name", "");

			if (dialog.ShowDialog(this) == DialogResult.OK)
			{
				string newName = dialog.TheText.Trim();
				if (newName.Length == 0) return false;

				if (newName.ToLower().Equals(Const.MSG_GROUP_MISSING.ToLower()) || newName.ToLower().Equals(Const.GROUP_DEFAULT_NAME.ToLower()))
				{
					MessageBox.Show(newName + " is not a valid name - it is reserved for other uses." + Environment.NewLine + Environment.NewLine + "Enter another name.");
					newName = "";
				}
				else if (NameExists(newName) || newName.Equals(Const.SUBFARM_ALL_FIELD_NAME) || newName.Equals(Const.GROUP_DEFAULT_NAME))
				{
					MessageBox.Show("The name you entered already exists." + Environment.NewLine + Environment.NewLine + "Enter another name.");
					newName = "";
				}
				else
				{
                    if (newName.Equals(Const.MSG_GROUP_MISSING))
                        return false;

					GroupNames newItem = new GroupNames();
					newItem.ID = Validity.getValidGuid(newItem.ID);
					newItem.farmID = FarmID;
					newItem.Name = newName;
                    newItem.Notes = ""; //Allow for selection of search criteria to be saved as notes
					// The group is added to the data list before it is selected, so
					// getCurrentGroup can find it by name.
					UpdateData.Data.AddToList(newItem, true);

					if (GroupList.IndexOf(newName) < 0)
						GroupList.Add(newName);
					if (FieldsTab.Data.MyGroupNames.IndexOf(newName) < 0)
						FieldsTab.Data.MyGroupNames.Add(newName);
					if (GroupsTab.Data.MyCollections.FindIndex(f => f.ID.Equals(newItem.ID)) < 0)
                        GroupsTab.Data.MyCollections.Add(newItem);

					GroupsTab.Data.RefreshGroups();
					setComboboxItems();
					getCurrentGroup(newName);

					// The fields tab shows the group the combo shows.
					FieldsTab.Data.RefreshCurrentFields();
					callbackAdd?.Invoke(newItem);

				}
			}
			dialog.Dispose();
			return true;
		}//addGroup

		/// <summary>
		/// Deletes the current group after an optional confirmation. A default group cannot be
		/// deleted. On success the name leaves the fields tab and GroupList, and the first
		/// remaining group (combo item 1) becomes current, or the default if none is left.
		/// callbackDelete receives that new current group, not the deleted one.
		/// </summary>
		private bool removeGroup()
		{
            if (isDefaultGroup(ref CurrentGroup))
                return false;

			bool deleted = false;
            string nextGroup = Const.GROUP_DEFAULT_NAME;
            string name = CurrentGroup.Name;
            int index = GroupList.IndexOf(name);
			if (index < 0) return deleted;

			if (SnapPlus.Utility.SnapPlusSettings.ConfirmDelete)
			{
				// Answering No ends here and returns true, with nothing deleted or saved.
				if (MessageBox.Show("Delete group '" + name + "'?", "Confirm delete.", MessageBoxButtons.YesNo) != DialogResult.Yes) return true;
			}
            int iReturn = RemoveData.Data.DeleteFromList(CurrentGroup);

            //Save changes
            DataAccess.Data.Save(false);

			if (iReturn >= 0)
			{
                int groupIndex = FieldsTab.Data.MyGroupNames.IndexOf(name);
                if (groupIndex >= 0)
                    FieldsTab.Data.MyGroupNames.RemoveAt(groupIndex);
                FieldsTab.Data.RefreshGroups();

				GroupList.RemoveAt(index);
				setComboboxItems();
				if (comboBoxSelectGroup.Items.Count > 1)
                    nextGroup = comboBoxSelectGroup.Items[1].ToString();
				getCurrentGroup(nextGroup);
				GroupsTab.Data.RefreshGroups();
				GroupsTab.Data.SetCurrentGroup(CurrentGroup.Name);
				FieldsTab.Data.RefreshCurrentFields();
				loadDualListGroups(CurrentGroup);
				DisableComboBoxEvents = false;
				deleted = true;
            }

            DataAccess.Data.Save(false);

            //Callback to other controls to remove any 
            callbackDelete?.Invoke(CurrentGroup);

			return true;
		}//removeGroup

		/// <summary>
		/// Renames the selected group. It does nothing for a default group, an empty ID, no combo
		/// selection, or a name the data does not hold. A blank name is refused. A name held by
		/// another group is refused, but the same name with different case is allowed, so "north"
		/// can become "North". Both the lookup result and CurrentGroup are renamed before saving.
		/// </summary>
		private bool renameGroup()
		{
			bool renamed = false;

			if (CurrentGroup == null)
				return renamed;

			if (CurrentGroup.ID.Equals(Guid.Empty))
				return renamed;

			if (CurrentGroup.Name.Equals(Const.GROUP_DEFAULT_NAME))
				return renamed;

			//Get current group name
			ComboBox cb = comboBoxSelectGroup;
			string oldName = cb.Text;
			string newName = "";

			int index = cb.SelectedIndex;
			if (index < 0)
				return renamed;

			//Get the group data
			GroupNames theGroup = SnapPlus.GetData.Data.getGroupName(FarmID, oldName);

			if (theGroup == null)
				return renamed;

			try
			{
				SnapPlusV2.Dialogs.DialogInputBox dialog = new SnapPlusV2.Dialogs.DialogInputBox("Edit group name", oldName);

				if (dialog.ShowDialog(this) != DialogResult.OK)
				{
					dialog.Dispose();
					return renamed;
				}

				//Check if new name is unique
				newName = dialog.TheText.Trim();
				if (string.IsNullOrWhiteSpace(newName))
				{
					MessageBox.Show("The group name may not be blank.");
					return renamed;
				}

                GroupNames newGroup = SnapPlus.GetData.Data.getGroupName(FarmID, newName);
				if (newGroup != null)
				{
					if (!oldName.Equals(newName, StringComparison.OrdinalIgnoreCase))
					{
						MessageBox.Show("This group name is in use.");
						return renamed;
					}
				}
			}
			catch (Exception ex)
			{
				Syslog.Log.WriteEntry(ex.Message, "renameGroup", Syslog.Log.Error);
				return renamed;
			}

			//Rename
            CurrentGroup.Name = newName;            
            theGroup.Name = newName;

            DataAccess.Data.Save(false);

            renamed = true;
            labelGroupSelectFields.Text = Const.MSG_GROUP_SELECTED_FIELDS + " - '" + newName + "'";

			//Refresh the Group list
			try
			{
				// GroupList and the combo are refilled with events off, so reselecting the renamed
				// item does not reload the group. The finally block turns events back on even if
				// this throws.
				DisableComboBoxEvents = true;
				index = GroupList.IndexOf(oldName);
				if (index >= 0)
				{
					GroupList[index] = newName;
					setComboboxItems();
					index = cb.Items.IndexOf(newName);
					cb.SelectedItem = cb.Items[index];
					cb.Refresh();
				}
			}
			catch (Exception ex)
			{
				Syslog.Log.WriteEntry(ex.Message, "renameGroup()", Syslog.Log.Error);
                renamed = false;
			}
			finally { DisableComboBoxEvents = false; }
			return renamed;
		}//renameGroup

        /// <summary>
        /// Tells listeners that the current group's selected fields changed.
        /// </summary>
        private void UpdateGroupSelected()
        {
            //Run any group update event
            callbackUpdateSelected?.Invoke(CurrentGroup);
        }




    }//UserControlGroup
}//namespace

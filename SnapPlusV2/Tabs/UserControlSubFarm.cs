/*
 * Drives a tab that manages subfarms for the current farm: a combo box picks a subfarm, a dual
 * list assigns fields to it, and a notes box edits its notes. Refresh and the combo handler both
 * go through getCurrentSubfarm, which loads the subfarm record, rebuilds the selected and
 * unselected field lists, selects the combo item and fills the dual list, and loadDualListSubfarms
 * then enables or disables the editing controls. The fields SelectedList, UnselectedList,
 * SubfarmList, CurrentSubfarm and FarmID are shared state that these methods rewrite in turn. Add,
 * rename and delete change stored data and the shared FieldsTab and SubFarmsTab collections, then
 * notify the owner through the public callbacks.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;
using SnapPlus.DejaDAL;

using SnapPlusV2.Dialogs;
using SnapPlusV2.Tabs;

namespace SnapPlusV2.Tabs
{
    public partial class UserControlSubFarm : System.Windows.Forms.UserControl
    {
        /// <summary>
        /// Prefix put in front of method names in log entries, so each logged line shows the class
        /// it came from.
        /// </summary>
        string className = "UserControlSubFarm ";

        # region events and delegates

        /// <summary>
        /// Hooks set by the owning form; every call site uses ?.Invoke, so a null hook just means
        /// no listener.
        /// </summary>
        public SubfarmControlCallbackType callbackAddSubfarm = null;
        public SubfarmControlCallbackType callbackDeleteSubfarm = null;
        public SubfarmControlCallbackType callbackUpdateSubfarm = null;
        public SubfarmControlCallbackTypeUpdate callbackUpdateSelected = null;

        #endregion events and delegates

        #region private properties

        /// <summary>
        /// Combo names as last loaded; "..." stands at index 0 once setComboboxItems has run.
        /// </summary>
        List<string> m_SubfarmList = new List<string>();
        public List<string> SubfarmList
        {
            get { return m_SubfarmList; }
            set { m_SubfarmList = value; }
        }

        /// <summary>
        /// Field names of the current subfarm (SelectedList) and of fields with no subfarm
        /// (UnselectedList); both are rebuilt by getCurrentSubfarm and kept in step with the dual
        /// list by UpdateDualListsLabels.
        /// </summary>
        List<string> SelectedList = new List<string>();
        List<string> UnselectedList = new List<string>();

        /// <summary>
        /// The subfarm being shown; the notes, add, delete and rename paths all act on this object.
        /// </summary>
        SubFarmNames CurrentSubfarm = new SubFarmNames();

        /// <summary>
        /// Refreshed from the data layer in Reset, getCurrentSubfarm and addSubfarm; Guid.Empty
        /// makes Refresh stop early and leaves the tab disabled.
        /// </summary>
        Guid FarmID = Guid.Empty;

        #endregion private properties

        #region Initialization Stuff

        public UserControlSubFarm()
        {
            // BindSubFarmsTab touches child controls, so it has to run after InitializeComponent;
            // its errors are logged, not thrown, so the control can still be built.
            InitializeComponent();

            try
            {
                BindSubFarmsTab();
            }
            catch (Exception ex)
            {
                SnapPlus.Logging.Syslog.Log.WriteEntry(ex.Message, "UserControlSubFarm()", SnapPlus.Logging.Syslog.Log.Error);
            }
        }

        private void UserControlSubFarm_Load(object sender, EventArgs e)
        {
            try
            {
                   // Keeps subfarm records whose name is the "..." entry, leaving out one fixed
                   // ID.
                   List<SubFarmNames> items = 
                        SnapPlus.DataAccess.Data.SubFarmNamesList.FindAll(g => g.Name.Equals("...")
                        && !g.ID.ToString().Equals("11111111-1111-1111-1111-111111111111"));

                SelectedList.Clear();
                SelectedList.Add("...");

                foreach (SubFarmNames item in items)
                {
                    // Skips names already present, so SelectedList holds no duplicates.
                    if (SelectedList.IndexOf(item.Name) < 0)
                        SelectedList.Add(item.Name);
                }

                // Until Refresh supplies the stored names, the combo holds only the "..." entry.
                comboBoxSelectSubFarm.Items.Clear();

                comboBoxSelectSubFarm.Items.Add("...");
                comboBoxSelectSubFarm.SelectedItem = "...";
            }
            catch (Exception ex)
            {
                SnapPlus.Logging.Syslog.Log.WriteEntry(ex.Message, "UserControlSubFarm_Load", SnapPlus.Logging.Syslog.Log.Error);
            }
        }

        private bool BindSubFarmsTab()
        {
            // Reset leaves the control disabled; it stays disabled until Refresh succeeds.
            Reset();

            textBoxNotes.DataBindings.Clear();

            comboBoxSelectSubFarm.DataBindings.Clear();

            // A combo with a DataSource cannot have its Items edited, and the later methods fill
            // Items by hand, so the binding is dropped here.
            comboBoxSelectSubFarm.DataSource = null;

            return true;
        }

        private bool Reset()
        {
            Enabled = false;

            FarmID = SnapPlus.GetData.Data.getCurrentFarmID();
                        
            SelectedList.Clear();
            UnselectedList.Clear();

           
            ArrayList items = new ArrayList();
            // The same empty ArrayList is passed for both sides, which clears the dual list.
            dualListControlSubfarmFields.loadLists(items, items);


            return true;
        }

        private void checkBoxFillLeft_CheckedChanged(object sender, EventArgs e)
        {
            // Both Maximize check boxes share this handler, so the sender decides which control is
            // resized.
            CheckBox checkBox = (CheckBox)sender;
            if (checkBox.Equals(checkBoxMaximizeDualList))
            {
                // Checked fills the panel and the box reads "Minimize"; unchecked undocks the list
                // and restores the "Maximize" wording and tooltip.
                if (checkBox.Checked)
                {
                    dualListControlSubfarmFields.Dock = DockStyle.Fill;
                    toolTip1.SetToolTip(checkBox, "Reset fields dual list to default size.");
                    checkBox.Text = "Minimize";
                }
                else
                {
                    dualListControlSubfarmFields.Dock = DockStyle.None;
                    toolTip1.SetToolTip(checkBox, "Resize fields dual list to fill screen.");
                    checkBox.Text = "Maximize";
                }

                return;
            }

            // Only the notes check box reaches this point; its text and tooltip stay the same and
            // only the dock style changes.
            if (checkBox.Checked)
                textBoxNotes.Dock = DockStyle.Fill;
            else
                textBoxNotes.Dock = DockStyle.Top;
        }

        #endregion Initialization Stuff

        private void buttonSubFarmAdd_Click(object sender, EventArgs e)
        {
            addSubfarm();
        }

        private void buttonSubFarmDelete_Click(object sender, EventArgs e)
        {
            removeSubfarm();
        }

        private void comboBoxSelectSubFarm_SelectionChangeCommitted(object sender, EventArgs e)
        {
            ComboBox comboBox = (ComboBox)sender;

            // The trimmed Text is used only when no item is selected; a selected item's string
            // takes its place.
            string subFarmName = comboBox.Text;

            SnapPlus.Utility.Parsers.Data.TrimIt(ref subFarmName);

            if (comboBox.SelectedItem != null)
                subFarmName = comboBox.SelectedItem.ToString();

            CurrentSubfarm = getCurrentSubfarm(subFarmName);
        }

        private void DisableComboBoxEvents(bool state)
        {
            // The handler is always removed first, so passing false adds it back exactly once and
            // repeated calls never stack it twice.
            comboBoxSelectSubFarm.SelectionChangeCommitted -= comboBoxSelectSubFarm_SelectionChangeCommitted;

            if (!state)
            {

                comboBoxSelectSubFarm.SelectionChangeCommitted += comboBoxSelectSubFarm_SelectionChangeCommitted;
            }
        }

        private void textBoxNotes_Leave(object sender, EventArgs e)
        {
            // Notes are copied onto CurrentSubfarm on Leave; updateSubfarm then passes the object
            // to callbackUpdateSubfarm and skips the default subfarm.
            CurrentSubfarm.Notes = textBoxNotes.Text;

            updateSubfarm();
        }

        private void dualListControlSubfarmFields_OnSelectedListChanged(object dualListControl, EventArgs e)
        {
            // Stores the new field selection first, then refreshes the count labels and the shared
            // lists, so every step reads the same lists.
            updateSubfarmNamesSelected();

            UpdateDualListsLabels();

            FieldsTab.Data.RefreshSubfarms();

            // Added for reports
            callbackAddSubfarm?.Invoke(CurrentSubfarm);
        }

        #region Form Subs & Functions

        public bool Refresh(List<string> subfarmNames)
        {
            // Reset disables the control and reloads FarmID; returning false on Guid.Empty keeps
            // the tab disabled.
            Reset();

            if (FarmID.Equals(Guid.Empty))
                return false;

            SubfarmList.Clear();

            foreach (string item in subfarmNames)
            {
                if (SubfarmList.IndexOf(Name) < 0)
                    SubfarmList.Add(item);
            }

            // set SessionSubfarmList
            setComboboxItems();

            // Keeps the current subfarm if its name is still in the combo; otherwise picks
            // SubfarmList[1], the first name after "...". For example, ["...", "East", "West"]
            // with the current name gone gives "East"; with only "..." the default stays.
            int foundindex = comboBoxSelectSubFarm.Items.IndexOf(CurrentSubfarm.Name);

            string subfarmName = "...";
            if (foundindex < 0)
            {
                if (SubfarmList.Count > 1)
                    subfarmName = SubfarmList[1];
            }
            else
                subfarmName = CurrentSubfarm.Name;

            CurrentSubfarm = getCurrentSubfarm(subfarmName);

            // Enabling the control comes last, after the combo, the lists and the notes have been
            // loaded.
            Enabled = true;

            return true;
        }

        public string getSelectedSubfarmName()
        {
            string FunctionName = className + "getSelectedSubfarmName() ";

            // Falls back to "..." when nothing is selected or reading the selection fails.
            string result = "...";

            try
            {
                if (comboBoxSelectSubFarm.SelectedItem != null)
                    result = comboBoxSelectSubFarm.SelectedItem.ToString();
            }
            catch (Exception ex)
            {
                SnapPlus.Logging.Syslog.Log.WriteEntry(ex.Message, FunctionName, SnapPlus.Logging.Syslog.Log.Error);
            }

            return result;
        }

        private SubFarmNames getCurrentSubfarm(string name)
        {
            // Looks the record up with the FarmID held before the call; FarmID is reloaded a few
            // lines below.
            SubFarmNames result = SnapPlus.GetData.Data.getSubFarmName(FarmID, name);

            //load fields from the passed subfarm
            SelectedList.Clear();
            UnselectedList.Clear();

            FarmID = SnapPlus.GetData.Data.getFarmID();

            int foundindex = comboBoxSelectSubFarm.Items.IndexOf(result.Name);

            // Default subfarms, or names missing from the combo, are shown as "..." with an empty
            // selected list, so only fields with no subfarm appear.
            if (isDefaultSubfarm(result) || foundindex < 0)
            {
                result.farmID = FarmID;
                result.Name = "...";
            }
            else
            {
                SubFarmsTab.Data.SetCurrentSubFarm(name);

                SelectedList = 
                    SnapPlus.GetData.Data.getAllFieldNamesInSubFarm(FarmID, result.Name);
            }

            // Fields already in SelectedList are removed here, so no name appears on both sides of
            // the dual list.
            UnselectedList =
                SnapPlus.GetData.Data.getFieldNamesWithNoSubFarm(FarmID);

            // remove duplicate field names from Unselected list

            foreach (string fieldName in SelectedList)
                if (UnselectedList.IndexOf(fieldName) >= 0)
                    UnselectedList.Remove(fieldName);

            textBoxNotes.Text = result.Notes;

            // The combo handler stays detached while the selection is set and the dual list is
            // loaded, and is reattached before returning.
            DisableComboBoxEvents(true);

            foundindex = comboBoxSelectSubFarm.Items.IndexOf(result.Name);
            // Prefers the subfarm's own item, then the first item, and clears the selection only
            // when the combo is empty.
            if (foundindex >= 0)
                comboBoxSelectSubFarm.SelectedItem = comboBoxSelectSubFarm.Items[foundindex];
            else if (comboBoxSelectSubFarm.Items.Count > 0)
                comboBoxSelectSubFarm.SelectedItem = comboBoxSelectSubFarm.Items[0];
            else
                comboBoxSelectSubFarm.SelectedIndex = -1;

            toolTip1.SetToolTip(comboBoxSelectSubFarm, result.Name);

            loadDualListSubfarms(result);

            DisableComboBoxEvents(false);

            return result;

        }

        private int setComboboxItems()
        {
            DisableComboBoxEvents(true);

            // Pending subfarm records are saved first, so the name list read next includes them.
            SnapPlus.UpdateData.Data.SaveToDatabase(typeof(SubFarmNames));

            SubfarmList = SnapPlus.GetData.Data.fillSubFarmNamesList(Guid.Empty);

            // "..." always sits at index 0 of SubfarmList; Refresh relies on this when it picks
            // index 1.
            SubfarmList.Insert(0, "...");

            comboBoxSelectSubFarm.Items.Clear();
            foreach (string item in SubfarmList)
            {
                // Blank names, "Show all fields." and duplicates are left out of the combo; the
                // designer sets Sorted, so the items show in alphabetical order.
                if (string.IsNullOrWhiteSpace(item))
                    continue;

                if (item.Equals("Show all fields."))
                    continue;

                int foundindex = comboBoxSelectSubFarm.Items.IndexOf(item);
                if (foundindex < 0)
                    comboBoxSelectSubFarm.Items.Add(item);
            }

            comboBoxSelectSubFarm.DropDownWidth =
                SnapPlus.Utility.Controls.GetDropDownWidth(comboBoxSelectSubFarm);

            DisableComboBoxEvents(false);

            return comboBoxSelectSubFarm.Items.Count;
        }
        
        private bool NameExists(string theName)
        {
            // Case-insensitive, so "east" counts as a match for "East".
            return SubfarmList.FindIndex(Item => Item.Equals(theName, 
                StringComparison.OrdinalIgnoreCase)) >= 0;
        }

        // NOTE: '...' and '' are default settings
        private bool isDefaultSubfarm(SubFarmNames theSubfarm)
        {
            // A subfarm counts as default if it has the all-fields ID or its name is "..." or
            // blank.
            if (theSubfarm.ID.Equals(SnapPlus.Utility.Const.SUBFARMID_ALL_FIELDS))
                return true;
            else if (theSubfarm.Name.Equals("..."))
                return true;
            else if (theSubfarm.Name.Equals(""))
                return true;

            return false;
        }

        private ArrayList getSelectedNames()
        {
            // Copies the names and sorts them with the default comparer so the dual list shows
            // them alphabetically.
            ArrayList SelectedNames = new ArrayList();

            foreach (string item in SelectedList)
            {
                SelectedNames.Add(item);
            }

            SelectedNames.Sort();

            return SelectedNames;
        }

        private ArrayList getUnselectedNames()
        {
            ArrayList UnselectNames = new ArrayList();

            foreach (string item in UnselectedList)
            {
                UnselectNames.Add(item);
            }

            UnselectNames.Sort();

            return UnselectNames;
        }

        private bool loadDualListSubfarms(SubFarmNames theSubfarm)
        {
            bool result = false;

            // Default subfarms get a label saying they list fields with no subfarm; the others
            // name the subfarm.
            if (isDefaultSubfarm(theSubfarm))
                labelSubfarmSelectFields.Text = "Subfarm '" + theSubfarm.Name + "' indicates fields where no subfarm is selected.";
            else
                labelSubfarmSelectFields.Text = "Selected fields for subfarm - '" + theSubfarm.Name + "'";

            // Without a combo selection the lists are not reloaded and result stays false.
            if (comboBoxSelectSubFarm.SelectedIndex >= 0)
            {
                try
                {
                    // building dual list

                    ArrayList Selected = getSelectedNames();

                    ArrayList Unselected = getUnselectedNames();

                    dualListControlSubfarmFields.loadLists(Selected, Unselected);

                    // Even after a good load, a default subfarm returns false, which keeps it
                    // read-only.
                    result = !isDefaultSubfarm(theSubfarm);
                }
                catch
                {
                }
            }

            UpdateDualListsLabels();

            // The one flag turns the dual list, notes, rename and delete on or off together.
            dualListControlSubfarmFields.Enabled = result;

            textBoxNotes.Enabled = result;
            buttonEdit.Enabled = result;
            buttonDelete.Enabled = result;

            return result;
        }

        private void UpdateDualListsLabels()
        {
            dualListControlSubfarmFields.Refresh();

            ArrayList Selected = dualListControlSubfarmFields.getSelectedList();
            ArrayList UnSelected = dualListControlSubfarmFields.getUnselectedList();

            // Labels show live counts, e.g. 3 selected and 5 unselected give "Selected Fields  -
            // Count: 3".
            dualListControlSubfarmFields.setSelectedLabel("Selected Fields  -  Count: " + Selected.Count);
            dualListControlSubfarmFields.setUnselectedLabel("Unselected Fields  -  Count: " + UnSelected.Count);

            dualListControlSubfarmFields.Refresh();

            // SelectedList is replaced to match the control, while UnselectedList only gains names
            // it lacks and never loses any.
            SelectedList.Clear();

            foreach (string item in Selected)
            {
                SelectedList.Add(item);
            }

            foreach (string item in UnSelected)
            {
                if (UnselectedList.IndexOf(item) < 0)
                    UnselectedList.Add(item);
            }
        }

        private bool updateSubfarmNamesSelected()
        {
            // The default subfarm owns no stored fields, so nothing is saved for it.
            if (isDefaultSubfarm(CurrentSubfarm))
                return false;

            List<Fields> selectedFields = new List<Fields>();

            ArrayList selectedList = dualListControlSubfarmFields.getSelectedList();
            ArrayList unselectedList = dualListControlSubfarmFields.getUnselectedList();

            // Remove " (inactive) 

            List<string> selectedLister = new List<string>();

            // Walks the list backwards, so selectedLister ends up in reverse order; a name such as
            // "North (inactive)" is saved as "North".
            for (int i = selectedList.Count - 1; i >= 0; i--)
            {
                string fld = selectedList[i].ToString();

                string inactive = " (inactive)";

                if (fld.EndsWith(inactive))
                {
                    selectedList[i] = fld.Substring(0, fld.Length - inactive.Length);
                }
                selectedLister.Add(selectedList[i].ToString());
            }

            // Stores the cleaned names as the field list of CurrentSubfarm before the report
            // callback gets the same list.
            int recordsAffected =
                SnapPlus.UpdateData.Data.AddSubFarmFields(CurrentSubfarm, selectedLister);

            // Added for reports
            callbackUpdateSelected?.Invoke(CurrentSubfarm, selectedLister);

            return true;
        }

        private bool updateSubfarm()
        {
            if (isDefaultSubfarm(CurrentSubfarm))
                return false;

            // Added for reports
            callbackUpdateSubfarm?.Invoke(CurrentSubfarm);

            return true;

        }

        private bool addSubfarm()
        {
            DialogInputBox inputbox = new DialogInputBox("Enter Subfarm Name", "");
            if (inputbox.ShowDialog(this) == DialogResult.OK)
            {
                string subFarmName = inputbox.TheText.Trim();

                if (subFarmName.Length == 0)
                    return false;

                // "missing" and "..." are rejected in any case; other reserved or existing names
                // go through the duplicate check below.
                if (subFarmName.ToLower().Equals("missing")
                   || subFarmName.ToLower().Equals("..."))
                {
                    MessageBox.Show(subFarmName + " is not a valid name - it is reserved for other uses.\r\n\r\nEnter another name.");
                    subFarmName = "";
                }
                else if (NameExists(subFarmName)
                    || subFarmName.Equals("Show all fields.")
                     || subFarmName.Equals("..."))
                {
                    MessageBox.Show("The name you entered already exists.\r\n\r\nEnter another name.");
                    subFarmName = "";
                }
                else
                {
                    FarmID = SnapPlus.GetData.Data.getFarmID();

                    SubFarmNames newSFN = new SubFarmNames();

                    try
                    {
                        // Gives the new record a usable ID before it is added to the list and
                        // saved; a failure logs, clears the ID and returns false.
                        newSFN.ID = SnapPlus.Utility.Validity.getValidGuid(newSFN.ID);

                        newSFN.farmID = FarmID;
                        newSFN.Name = subFarmName;
                        SnapPlus.UpdateData.Data.AddToList(newSFN, true);

                        SnapPlus.DataAccess.Data.Save(false);
                    }
                    catch (Exception ex)
                    {
                        newSFN.ID = Guid.Empty;
                        SnapPlus.Logging.Syslog.Log.WriteEntry(ex.Message, className + "AddSubFarm", SnapPlus.Logging.Syslog.Log.Error);
                        return false;
                    }

                    // Rebuilds SubfarmList from all stored subfarm records, with duplicate names
                    // removed and sorted, then refills the combo from it.
                    SubfarmList.Clear();
                    foreach (SubFarmNames sfn in SnapPlus.DataAccess.Data.SubFarmNamesList)
                    {
                        if (SubfarmList.IndexOf(sfn.Name) < 0)
                            SubfarmList.Add(sfn.Name);
                    }

                    SubfarmList.Sort();

                    comboBoxSelectSubFarm.Items.Clear();
                    foreach (string sfn in SubfarmList)
                    {
                        comboBoxSelectSubFarm.Items.Add(sfn);
                    }

                    // The new name is added to the shared FieldsTab and SubFarmsTab collections
                    // only if it is not already there.
                    if (FieldsTab.Data.MySubFarmNames.IndexOf(subFarmName) < 0)
                        FieldsTab.Data.MySubFarmNames.Add(subFarmName);

                    if (SubFarmsTab.Data.MyCollections.FindIndex(f => f.ID.Equals(newSFN.ID)) < 0)
                        SubFarmsTab.Data.MyCollections.Add(newSFN);

                    SubFarmsTab.Data.RefreshSubFarms();

                    CurrentSubfarm = newSFN;
                    if (CurrentSubfarm != null)
                    {
                        ActiveControl = comboBoxSelectSubFarm;

                        comboBoxSelectSubFarm.SelectedItem = CurrentSubfarm.Name;
                        comboBoxSelectSubFarm.Refresh();

                        // Setting SelectedItem in code does not raise SelectionChangeCommitted, so
                        // the handler is called directly to load the new subfarm.
                        comboBoxSelectSubFarm_SelectionChangeCommitted(comboBoxSelectSubFarm, null);
                    }


                    // Added for reports
                    callbackAddSubfarm?.Invoke(CurrentSubfarm);

                }
            }

            inputbox.Dispose();

            // Returns true whether the dialog was accepted, cancelled or the name was rejected;
            // only a save failure returns false.
            return true;
        }

        private bool removeSubfarm()
        {
            bool result = false;

            if (CurrentSubfarm == null)
                return result;

            // Default, "...", "Show all fields." and blank subfarms cannot be deleted.
            if (isDefaultSubfarm(CurrentSubfarm))
                return result;
            else if (CurrentSubfarm.Name.Equals("..."))
                return result;
            else if (CurrentSubfarm.Name.Equals("Show all fields."))
                return result;
            else if (CurrentSubfarm.Name.Equals(""))
                return result;

            int foundindex = SubfarmList.IndexOf(CurrentSubfarm.Name);

            if (foundindex < 0)
                return result;

            // When delete confirmation is on, answering No returns true without changing anything.
            if (SnapPlus.Utility.SnapPlusSettings.ConfirmDelete)
                if (MessageBox.Show("Delete subfarm '" + CurrentSubfarm.Name
                    + "'?", "Confirm delete.", MessageBoxButtons.YesNo) != DialogResult.Yes)
                    return true;

            string DeletedName = CurrentSubfarm.Name;

            // Success means the delete reported at least one affected record; the save below runs
            // either way.
            result = SubFarmsTab.Data.DeleteSubFarm(CurrentSubfarm) > 0;

            SnapPlus.UpdateData.Data.SaveToDatabase(false);

            if (result)
            {
                int SessionIndex = FieldsTab.Data.MySubFarmNames.IndexOf(DeletedName);
                if (SessionIndex >= 0)
                    FieldsTab.Data.MySubFarmNames.RemoveAt(SessionIndex);

                // The entry is removed by the index found earlier, before setComboboxItems reloads
                // the list.
                SubfarmList.RemoveAt(foundindex);

                setComboboxItems();

                foundindex = comboBoxSelectSubFarm.Items.IndexOf(CurrentSubfarm.Name);

                // Chooses what to show after the delete, falling back to the "..." entry when the
                // old name is gone from the combo.
                if (foundindex >= 0)
                    CurrentSubfarm = getCurrentSubfarm(SubfarmList[0]);
                else
                    CurrentSubfarm = getCurrentSubfarm("...");

                SubFarmsTab.Data.SetCurrentSubFarm(CurrentSubfarm.Name);

                SubFarmsTab.Data.RefreshSubFarms();

                // Makes sure the combo handler is attached again after the reload.
                DisableComboBoxEvents(false);

                // Added for reports
                callbackDeleteSubfarm?.Invoke(CurrentSubfarm);
            }

            return true;
        }

        private bool renameSubfarm()
        {
            bool result = false;

            // Guards return false for a missing record, an empty ID, "..." and "Show all fields.".
            if (CurrentSubfarm == null)
                return result;
            else if (CurrentSubfarm.ID.Equals(Guid.Empty))
                return result;
            else if (CurrentSubfarm.Name.Equals("..."))
                return result;
            else if (CurrentSubfarm.Name.Equals("Show all fields."))
                return result;

            ComboBox comboBox = comboBoxSelectSubFarm;

            string originalSubFarmName = comboBox.Text;
            string newSubFarmName = "";

            int foundindex = comboBox.SelectedIndex;

            if (foundindex < 0)
                return result;

            // The record is looked up by the combo text, and the rename is abandoned if no stored
            // ID comes back.
            SubFarmNames sfn = SnapPlus.GetData.Data.getSubFarmName(FarmID, originalSubFarmName);

            if (sfn.ID.Equals(Guid.Empty))
                return result;

            try
            {
                DialogInputBox inputbox = new DialogInputBox("Edit subfarm name", originalSubFarmName);
                if (inputbox.ShowDialog(this) != DialogResult.OK)
                {
                    inputbox.Dispose();
                    return result;
                }

                newSubFarmName = inputbox.TheText.Trim();
                if (string.IsNullOrWhiteSpace(newSubFarmName))
                {
                    MessageBox.Show("The subfarm name may not be blank.");
                    return result;
                }

                SubFarmNames subfarm
                    = SnapPlus.GetData.Data.getSubFarmName(FarmID, newSubFarmName);

                if (!subfarm.ID.Equals(Guid.Empty))
                {
                    // A name already used by another subfarm is rejected, but a change only in
                    // case, such as "east" to "East", is allowed.
                    if (!originalSubFarmName.Equals(newSubFarmName, StringComparison.OrdinalIgnoreCase))
                    {
                        MessageBox.Show("This subfarm name is in use.");
                        return result;
                    }
                }

            }
            catch (Exception ex)
            {
                SnapPlus.Logging.Syslog.Log.WriteEntry(ex.Message, "renameSubfarm", SnapPlus.Logging.Syslog.Log.Error);
                return result;
            }

            DisableComboBoxEvents(true);

            // Both the current object and the looked-up record get the new name before the fields
            // are moved over.
            CurrentSubfarm.Name = newSubFarmName;
            sfn.Name = newSubFarmName;

            // Fields still stored under the old name are reassigned to the new name.
            List<Fields> fields
                = SnapPlus.GetData.Data.getFieldsInSubFarm(Guid.Empty, originalSubFarmName);

            SnapPlus.UpdateData.Data.SetFieldSubfarmName(fields, newSubFarmName);

            result = true;
            labelSubfarmSelectFields.Text = "Selected fields for subfarm - '" + newSubFarmName + "'";

            try
            {
                DisableComboBoxEvents(true);

                // Swaps the old name in SubfarmList, reloads the combo and selects the new name;
                // errors here are logged and make the method return false.
                foundindex = SubfarmList.IndexOf(originalSubFarmName);

                if (foundindex >= 0)
                {
                    SubfarmList[foundindex] = newSubFarmName;

                    setComboboxItems();

                    foundindex = comboBox.Items.IndexOf(newSubFarmName);

                    comboBox.SelectedItem = comboBox.Items[foundindex];
                    comboBox.Refresh();
                }
            }
            catch (Exception ex)
            {
                SnapPlus.Logging.Syslog.Log.WriteEntry(ex.Message, "renameSubfarm()", SnapPlus.Logging.Syslog.Log.Error);
                result = false;
            }
            finally
            {
                // The finally block reattaches the combo handler whether the rename succeeded or
                // failed.
                DisableComboBoxEvents(false);
            }


            return result;
        }

        #endregion Form Subs & Functions

        private void UserControlSubFarm_HelpRequested(object sender, HelpEventArgs hlpevent)
        {
            // Opens help for this control with a fixed topic key passed to the shared help helper.
            SnapPlus.Utility.HelpTopics.SnapPlusHelp(this, "333");
        }

        private void buttonEditName_Click(object sender, EventArgs e)
        {
            renameSubfarm();
        }
    }
}

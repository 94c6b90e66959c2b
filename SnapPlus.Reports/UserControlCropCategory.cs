/*
 * Lets the user pick a crop category from a combo box and move the farm's crops between the
 * selected and unselected sides of a dual list. Refresh takes the category names, removes
 * duplicates, fills the combo and opens the chosen category through getCurrentCropCategory. That
 * method saves the previous category, loads its crops and fills the dual list. Each move in the
 * dual list writes the new membership at once through updateCategoryNamesSelected.
 * DisableComboBoxEvents stops the combo's change handler while code itself rewrites the items or
 * the selection.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;
using SnapPlus.DejaDAL;

namespace SnapPlus.Reports
{
    public partial class UserControlCropCategory : UserControl
    {
        /// <summary>
        /// Set true around code that changes the combo's items or selection, so the
        /// SelectedIndexChanged handler does not reload a category part-way through.
        /// </summary>
        private bool DisableComboBoxEvents = false;

        public UserControlCropCategory()
        {
            InitializeComponent();
            try
            {
                // CropCatList has no initializer, so it stays null until this line. Refresh and
                // setComboboxItems depend on it being set here.
                SelectedList = new List<string>();
                UnselectedList = new List<string>();
                CropCatList = new List<string>();
                BindCropCatTab();
            }
            catch (Exception ex)
            {
                // Exceptions are only logged. If Reset had already run, the control stays disabled
                // until a later Refresh succeeds.
                Logging.Syslog.Log.WriteEntry(ex.Message, "UserControlCropCategory()", Logging.Syslog.Log.Error);
            }
        }

        //********************************************************************
        #region Functions
        //--------------------------------------------------------------------

        private bool BindCropCatTab()
        {
            Reset();
            return true;
        }

        public bool Refresh(List<string> cropCategoryNames)
        {
            string categoryName = "...";

            // Reset disables the control and reloads FarmID. With no current farm, the method
            // returns false and leaves the control disabled.
            Reset();
            if (FarmID.Equals(Guid.Empty))
            {
                return false;
            }

            CropCatList.Clear();
            // Removes duplicates with an exact, case-sensitive match, so ["Corn","Hay","Corn"]
            // becomes ["Corn","Hay"].
            foreach (string category in cropCategoryNames)
            {
                if (CropCatList.IndexOf(category) < 0)
                {
                    CropCatList.Add(category);
                }
            }
            setComboboxItems();
            // Uses the first item when nothing is selected. With no items, categoryName stays
            // "...", which getCurrentCropCategory turns into a placeholder category.
            int selIndex = comboBoxSelectCropCat.SelectedIndex < 0 ? 0 : comboBoxSelectCropCat.SelectedIndex;
            if (comboBoxSelectCropCat.Items.Count > 0)
            {
                categoryName = comboBoxSelectCropCat.Items[selIndex].ToString();
            }
            getCurrentCropCategory(categoryName);
            this.DisableComboBoxEvents = false;
            this.Enabled = true;
            return true;
        }

        private bool Reset()
        {
            this.Enabled = false;

            // FarmID is read again on every reset, so Refresh sees the farm that is current at
            // that moment.
            FarmID = GetData.Data.getCurrentFarmID();
            SelectedList.Clear();
            UnselectedList.Clear();

            ArrayList tempList = new ArrayList();
            // Passing the same empty ArrayList as both sides empties the dual list.
            dualListControlCropCatFields.loadLists(tempList, tempList);

            return true;
        }

        //--------------------------------------------------------------------
        #endregion

        //********************************************************************
        #region GUI Events
        //--------------------------------------------------------------------

        private void comboBoxSelectCropCat_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (DisableComboBoxEvents) return;
            ComboBox combo = (ComboBox)sender;
            // Uses the combo's text when no item is selected, otherwise the selected item.
            string name = combo.Text;
            if (combo.SelectedItem != null)
            {
                name = combo.SelectedItem.ToString();
            }
            getCurrentCropCategory(name);
        }
        
        private void dualListControlCropCatFields_OnSelectedListChanged(object dualListControl, EventArgs e)
        {
            // The database is updated before the labels are recounted.
            updateCategoryNamesSelected();
            UpdateDualListsLabels();
        }

        private void buttonCropCatAdd_Click(object sender, EventArgs e)
        {

        }

        private void buttonCropCatDelete_Click(object sender, EventArgs e)
        {
            removeCropCategory();
        }

        private void setWaitCursor()
        {
            Cursor.Current = Cursors.WaitCursor;
        }

        private void restoreDefaultCursor()
        {
            Cursor.Current = Cursors.Default;
        }

        //--------------------------------------------------------------------
        #endregion

        //********************************************************************
        #region Utility functions
        //--------------------------------------------------------------------

        private void getCurrentCropCategory(string name)
        {
            // The outgoing category is saved before CurrentCropCat is replaced on the next line.
            // Placeholders (empty ID, "..." or "") are not saved.
            if (!isDefaultCropCat(CurrentCropCat)) UpdateData.Data.SaveToDatabase(typeof(CropCategories));
            CurrentCropCat = GetData.Data.getCropCategoryName(FarmID, name);
            SelectedList.Clear();
            UnselectedList.Clear();
            // This runs after the lookup above, so that lookup uses the FarmID from Reset or from
            // an earlier call.
            FarmID = GetData.Data.getFarmID();
            // A name that is not in the combo, such as "..." or "", gives a placeholder category
            // with no selected crops, so every crop appears as unselected.
            if (comboBoxSelectCropCat.Items.IndexOf(name) < 0)
            {
                CurrentCropCat.farmID = FarmID;
                CurrentCropCat.Name = "...";
            }
            else
            {
                SelectedList = GetData.Data.getCropNamesInCategory(FarmID, CurrentCropCat.ID);
            }
            // Unselected means all the farm's crops minus the selected ones. For example, farm
            // crops Corn, Hay and Oats with Hay selected leave Corn and Oats.
            UnselectedList = GetData.Data.fillCropsList(FarmID);
            // Just in case the combo list changed underneath us:
            foreach (string s in SelectedList)
            {
                UnselectedList.Remove(s);
            }

            // Setting SelectedItem below would raise SelectedIndexChanged and call this method
            // again if this guard were not set.
            DisableComboBoxEvents = true;
            int combindex = comboBoxSelectCropCat.Items.IndexOf(name);

            // Make sure we have the correct combo entry selected/highlighted:
            if (combindex < 0 && comboBoxSelectCropCat.Items.Count > 0) combindex = 0;
            if (combindex >= 0)
            {
                comboBoxSelectCropCat.SelectedItem = comboBoxSelectCropCat.Items[combindex];
            }
            else
            {
                // When the combo has no items, the selection is cleared and the placeholder name
                // is shown as its text.
                comboBoxSelectCropCat.SelectedIndex = -1;
                comboBoxSelectCropCat.Text = CurrentCropCat.Name;
            }
            toolTip1.SetToolTip(comboBoxSelectCropCat, CurrentCropCat.Name);

            loadDualListCropCategory(CurrentCropCat);
            DisableComboBoxEvents = false;
        }

        /// <summary>
        /// Sorts CropCatList in place and rebuilds the combo items, widening the drop-down to fit
        /// the text. Returns the number of items.
        /// </summary>
        private int setComboboxItems()
        {
            DisableComboBoxEvents = true;
            CropCatList.Sort();
            comboBoxSelectCropCat.Items.Clear();
            foreach (string s in CropCatList)
            {
                comboBoxSelectCropCat.Items.Add(s);
            }
            comboBoxSelectCropCat.DropDownWidth = Utility.Controls.GetDropDownWidth(comboBoxSelectCropCat);
            DisableComboBoxEvents = false;
            return comboBoxSelectCropCat.Items.Count;
        }

        /// <summary>
        /// Case-insensitive check against CropCatList, so "corn" matches "Corn".
        /// </summary>
        private bool Exists(string theName)
        {
            List<string> tempList = new List<string>();
            foreach(string s in CropCatList)
            {
                string ss = s.ToLower();
                tempList.Add(ss);
            }
            return tempList.IndexOf(theName.ToLower()) >= 0;
        }

        /// <summary>
        /// A category counts as a placeholder if any one of these holds. Placeholders are never
        /// saved, updated or deleted by this control.
        /// </summary>
        private bool isDefaultCropCat(CropCategories theCropCat)
        {
            if (theCropCat.ID.Equals(Guid.Empty)) return true;
            if (theCropCat.Name.Equals("...")) return true;
            if (theCropCat.Name.Equals("")) return true;
            return false;
        }

        /// <summary>
        /// Returns a sorted ArrayList copy with duplicates removed, in the form the dual list's
        /// loadLists takes.
        /// </summary>
        private ArrayList getSelectedNames()
        {
            ArrayList selected = new ArrayList();
            foreach(string s in SelectedList)
            {
                if (selected.IndexOf(s) < 0) selected.Add(s);
            }
            selected.Sort();
            return selected;
        }

        private ArrayList getUnselectedNames()
        {
            ArrayList unselected = new ArrayList();
            foreach (string s in UnselectedList)
            {
                if (unselected.IndexOf(s) < 0) unselected.Add(s);
            }
            unselected.Sort();
            return unselected;
        }

        /// <summary>
        /// If loading fails, both the dual list and the Delete button are disabled. The labels are
        /// recounted either way.
        /// </summary>
        private bool loadDualListCropCategory(CropCategories category)
        {
            bool ret = false;
            try
            {
                ArrayList selected = getSelectedNames();
                ArrayList unselected = getUnselectedNames();
                dualListControlCropCatFields.loadLists(selected, unselected);
                ret = true;
            }
            catch (Exception ex)
            {
                Logging.Syslog.Log.WriteEntry(ex.Message, "loadDualListCropCategory", Logging.Syslog.Log.Error);
            }
            UpdateDualListsLabels();
            dualListControlCropCatFields.Enabled = ret;
            buttonCropCatDelete.Enabled = ret;
            return ret;
        }

        private void UpdateDualListsLabels()
        {
            // A name that appears on both sides is counted only as selected. Selected [Corn] with
            // unselected [Corn,Hay] gives counts 1 and 1.
            ArrayList selectedList = dualListControlCropCatFields.getSelectedList();
            ArrayList unselectedList = dualListControlCropCatFields.getUnselectedList();
            foreach (string s in selectedList)
            {
                if (unselectedList.IndexOf(s) >= 0)
                {
                    unselectedList.Remove(s);
                }
            }

            dualListControlCropCatFields.setSelectedLabel("Selected Fields  -  Count: " + selectedList.Count.ToString());
            dualListControlCropCatFields.setUnselectedLabel("Unselected Fields  -  Count: " + unselectedList.Count.ToString());
            // Repaint the dualcontrol:
            dualListControlCropCatFields.Refresh();
        }

        private bool updateCategoryNamesSelected()
        {
            // Returns false without writing anything for a placeholder category.
            if (isDefaultCropCat(CurrentCropCat)) return false;

            ArrayList selectedList = dualListControlCropCatFields.getSelectedList();
            ArrayList unselectedList = dualListControlCropCatFields.getUnselectedList();
            foreach (string s in selectedList)
            {
                if (unselectedList.IndexOf(s) >= 0)
                {
                    unselectedList.Remove(s);
                }
            }

            // Rebuilds both lists from the dual list without duplicates. A name found on both
            // sides goes only to SelectedList.
            SelectedList.Clear();
            foreach (string s in selectedList)
            {
                if (SelectedList.IndexOf(s) < 0) SelectedList.Add(s);
            }
            UnselectedList.Clear();
            foreach (string s in unselectedList)
            {
                if (UnselectedList.IndexOf(s) < 0 && SelectedList.IndexOf(s) < 0) UnselectedList.Add(s);
            }

            // SelectedList is a List<string>, so this call uses the List overload. Only the
            // selected crop names are written.
            updateDatabase(SelectedList, UnselectedList);
            return true;
        }

        /// <summary>
        /// Copies the ArrayList items into a List&lt;string&gt;, then passes only the selected
        /// names to AddCropCategoriesXref.
        /// </summary>
        private int updateDatabase(ArrayList selected, ArrayList unselected)
        {
            List<string> selectedCropNames = new List<string>();
            foreach(string s in selected)
            {
                selectedCropNames.Add(s);
            }
            return UpdateData.Data.AddCropCategoriesXref(CurrentCropCat, selectedCropNames);
        }

        private int updateDatabase(List<string> selected, List<string> unselected)
        {
            return UpdateData.Data.AddCropCategoriesXref(CurrentCropCat, selected);
        }

        private bool removeCropCategory()
        {
            if(isDefaultCropCat(CurrentCropCat))
            {
                return false;
            }

            bool ret = false;
            string categoryName = "";
            // Finds the category by the selected combo text. If that text is not in CropCatList,
            // nothing is deleted.
            int iCategory = CropCatList.IndexOf(selCropCategoryItem);
            if (iCategory < 0) return ret;

            // A status of zero or more is treated as a successful delete.
            int status = RemoveData.Data.DeleteFromList(CurrentCropCat);
            DataAccess.Data.Save(false);
            if (status >= 0)
            {
                CropCatList.RemoveAt(iCategory);
                setComboboxItems();
                if (comboBoxSelectCropCat.Items.Count > 0)
                {
                    // After the delete, the first remaining category is opened. With none left, ""
                    // leads to the placeholder category.
                    categoryName = comboBoxSelectCropCat.Items[0].ToString();
                }
                getCurrentCropCategory(categoryName);
                loadDualListCropCategory(CurrentCropCat);
                DisableComboBoxEvents = false;
                ret = true;
            }

            DataAccess.Data.Save(false);
            return true;
        }

        public int selCropCat
        {
            // -1 when no item is selected.
            get { return this.comboBoxSelectCropCat.SelectedIndex; }
        }

        public string selCropCategoryItem
        {
            // Reads SelectedItem directly, so an item must be selected. removeCropCategory uses
            // this text to find the category in CropCatList.
            get { return this.comboBoxSelectCropCat.SelectedItem.ToString(); }
        }

        //--------------------------------------------------------------------
        #endregion


        //********************************************************************
        //--------------------------------------------------------------------
        #region Properties
        //--------------------------------------------------------------------

        private List<string> CropCatList { get; set; }
        /// <summary>
        /// Crop names shown on each side of the dual list. They are rebuilt on each category load
        /// and after each move.
        /// </summary>
        private List<string> SelectedList = new List<string>();
        private List<string> UnselectedList = new List<string>();
        /// <summary>
        /// The category being edited. It is saved before it is replaced, unless it is a
        /// placeholder.
        /// </summary>
        private CropCategories CurrentCropCat = new CropCategories();
        /// <summary>
        /// Guid.Empty means there is no current farm. Refresh stops and returns false in that case.
        /// </summary>
        private Guid FarmID = Guid.Empty;

        //--------------------------------------------------------------------
        #endregion
    }
}

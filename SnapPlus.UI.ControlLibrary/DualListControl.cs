/*
 * Keeps items in one of two sorted list boxes and moves them between them with the four arrow
 * buttons, raising OnSelectedListChanged after each move. A search box filters the unselected list
 * in place: the first search saves every unselected item in preSearchList, and undoing the search
 * puts the saved items back. The move handlers update preSearchList as well, so that undoing a
 * search does not bring back items that were moved to the selected side. When tooltips are
 * enabled, an item whose text is too wide for its list box shows that text as a tooltip. The
 * search button is built in OnLoad, and its "X" (cancel) state is tracked by isSrchBtnX.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

using static SnapPlus.Utility.Parsers;


namespace SnapPlus.UI.ControlLibrary
{
    public partial class DualListControl : UserControl
    {
        [System.Runtime.InteropServices.DllImport("user32.dll", EntryPoint = "SendMessage")]
        private static extern IntPtr SendMessage(IntPtr hWnd, int msg,
            IntPtr wp, IntPtr lp);

        /// <summary>
        /// Indexes into lastIndex, one slot for each list box.
        /// </summary>
        private const int LBOX_SELECT = 0;
        private const int LBOX_UNSELECT = 1;
        public bool EnableToolTips { get; set; }
        /// <summary>
        /// The item index last seen under the mouse in each list box; -1 means no item yet.
        /// </summary>
        private int[] lastIndex = new int[2];

        /// <summary>
        /// True while a search filter is applied and the search button shows "X" to cancel it.
        /// </summary>
        private bool isSrchBtnX;
        private Button btnSearch = new Button();
        private string defaultSearchStr;
        /// <summary>
        /// Snapshot of the full unselected list taken by the first doSearch; it is empty when no
        /// search is active.
        /// </summary>
        private List<string> preSearchList;

        public delegate void SelectedListChanged(object dualListControl, EventArgs e);
        public event SelectedListChanged OnSelectedListChanged;

        public DualListControl()
        {
            InitializeComponent();
            // Keeps the placeholder text from the designer so it can be restored and told apart
            // from real search text.
            defaultSearchStr = textBoxSearch.Text;
            isSrchBtnX = false;
            preSearchList = new List<string>();
            // With sorting on, Items[0] is always the first item in sort order, which the
            // single-move buttons rely on when nothing is selected.
            listBoxUnselected.Sorted = true;
            listBoxSelected.Sorted = true;
            this.lastIndex[0] = -1;
            this.lastIndex[1] = -1;
        }

        #region logic

        public void setSelectedLabel(string labelText)
        {
            labelSelected.Text = labelText;
        }

        public void setUnselectedLabel(string labelText)
        {
            labelUnselected.Text = labelText;
        }

        public void setBackColorSelected(Color color)
        {
            listBoxSelected.BackColor = color;
        }

        /// <summary>
        /// Moves the highlighted unselected items to the selected list, or only the first
        /// unselected item when none is highlighted.
        /// </summary>
        private void ButtonAddSelected_Click(object sender, EventArgs e)
        {
            // SelectedItems is copied first because removing items from the list box changes that
            // collection while it is being enumerated.
            ArrayList SelectedItem = new ArrayList();
            SelectedItem.AddRange(listBoxUnselected.SelectedItems);
            if (SelectedItem.Count == 0)
            {
                if (listBoxUnselected.Items.Count > 0)
                {
                    listBoxSelected.Items.Add(listBoxUnselected.Items[0]);
                    // The item is dropped from the search snapshot so that undoSearch does not add
                    // it back to the unselected side.
                    preSearchList.Remove(listBoxUnselected.Items[0].ToString());
                    listBoxUnselected.Items.Remove(listBoxUnselected.Items[0]);
                }
            }
            else
            {
                foreach (string selectedItem in SelectedItem)
                {
                    listBoxSelected.Items.Add(selectedItem);
                    preSearchList.Remove(selectedItem);
                    listBoxUnselected.Items.Remove(selectedItem);
                }
            }
            // Raised even when nothing moved, for example when the unselected list is empty.
            if (OnSelectedListChanged != null)
            {
                OnSelectedListChanged(this, e);
            }
        }

        /// <summary>
        /// Copies Items before the loop, since each pass removes an entry from the list being
        /// moved.
        /// </summary>
        private void buttonAddAll_Click(object sender, EventArgs e)
        {
            ArrayList AvailableItems = new ArrayList();
            AvailableItems.AddRange(listBoxUnselected.Items);
            foreach (string availableItem in AvailableItems)
            {
                listBoxSelected.Items.Add(availableItem);
                listBoxUnselected.Items.Remove(availableItem);
                preSearchList.Remove(availableItem);
            }
            if (OnSelectedListChanged != null)
            {
                OnSelectedListChanged(this, e);
            }
        }

        /// <summary>
        /// Mirror of ButtonAddSelected_Click; when nothing is highlighted, the first selected item
        /// goes back to the unselected list.
        /// </summary>
        private void buttonRemoveSelected_Click(object sender, EventArgs e)
        {
            ArrayList SelectedItem = new ArrayList();
            SelectedItem.AddRange(listBoxSelected.SelectedItems);
            if (SelectedItem.Count == 0)
            {
                if (listBoxSelected.Items.Count > 0)
                {
                    listBoxUnselected.Items.Add(listBoxSelected.Items[0]);
                    // A non-empty snapshot means a search is active, so the returned item is
                    // recorded there and still appears after undoSearch.
                    if (preSearchList.Count > 0)
                    {
                        preSearchList.Add(listBoxSelected.Items[0].ToString());
                    }
                    listBoxSelected.Items.Remove(listBoxSelected.Items[0]);
                }
            }
            else
            {
                foreach (string selectedItem in SelectedItem)
                {
                    listBoxSelected.Items.Remove(selectedItem);
                    listBoxUnselected.Items.Add(selectedItem);
                    if (preSearchList.Count > 0)
                    {
                        preSearchList.Add(selectedItem);
                    }
                }
            }
            if (OnSelectedListChanged != null)
            {
                OnSelectedListChanged(this, e);
            }
        }

        /// <summary>
        /// Moves every selected item back; the snapshot update follows the same rule as
        /// buttonRemoveSelected_Click.
        /// </summary>
        private void buttonRemoveAll_Click(object sender, EventArgs e)
        {
            ArrayList SelectedItem = new ArrayList();
            SelectedItem.AddRange(listBoxSelected.Items);
            foreach (string selectedItem in SelectedItem)
            {
                listBoxSelected.Items.Remove(selectedItem);
                listBoxUnselected.Items.Add(selectedItem);
                if (preSearchList.Count > 0)
                {
                    preSearchList.Add(selectedItem);
                }
            }
            if (OnSelectedListChanged != null)
            {
                OnSelectedListChanged(this, e);
            }
        }

        /// <summary>
        /// Replaces both lists. Each argument is sorted in place, so the caller's ArrayLists are
        /// reordered. A null argument leaves that list empty, and items must be strings.
        /// </summary>
        public void loadLists(ArrayList selectedListVar, ArrayList unselectedListVar)
        {

            NumericComparer ss = new NumericComparer();
            //loadSelected
            listBoxSelected.Items.Clear();
            if (selectedListVar != null)
            {
                selectedListVar.Sort(ss);
                foreach (string dyTag in selectedListVar)
                {
                    listBoxSelected.Items.Add(dyTag);
                }
            }

            //loadUnselected
            listBoxUnselected.Items.Clear();
            if (unselectedListVar != null)
            {
                // If NumericComparer throws on this list, the default comparer is used instead.
                try
                {
                    unselectedListVar.Sort(ss);
                }
                catch (Exception)
                {
                    unselectedListVar.Sort();
                }
                foreach (string atTag in unselectedListVar)
                {
                    // Skips any item already present in the selected list, so it never shows on
                    // both sides.
                    if (listBoxSelected.Items.IndexOf(atTag) < 0)
                    {   
                        listBoxUnselected.Items.Add(atTag);
                    }
                }
            }
        }

        /// <summary>
        /// Returns a new ArrayList holding the items currently shown.
        /// </summary>
        public ArrayList getSelectedList()
        {
            ArrayList outList = new ArrayList();
            foreach (string item in listBoxSelected.Items)
            {
                outList.Add(item);
            }
            return outList;
        }

        /// <summary>
        /// While a search is active, only the filtered items are shown, so only those are returned.
        /// </summary>
        public ArrayList getUnselectedList()
        {
            ArrayList outList = new ArrayList();
            foreach (string item in listBoxUnselected.Items)
            {
                outList.Add(item);
            }
            return outList;
        }

        #endregion logic

        #region tooltips

        /// <summary>
        /// Shows an item's full text as a tooltip when it is wider than the list box, and
        /// recomputes only when the mouse moves onto a different index.
        /// </summary>
        private void listBox_MouseMove(object sender, MouseEventArgs e)
        {
            if (!EnableToolTips) return;

            int listBoxNum = -1;

            // suddenly need to know hwat control we're dealing with
            if (sender == listBoxSelected)
            {
                listBoxNum = LBOX_SELECT;
            }
            else if (sender == listBoxUnselected)
            {
                listBoxNum = LBOX_UNSELECT;
            }

            // Ignores senders other than the two list boxes.
            if (listBoxNum < 0) return;

            ListBox listView = sender as ListBox;
            string toolTipText = "";
            int indexOfItemUnderMouseToDisplay = -1;
            try
            {
                indexOfItemUnderMouseToDisplay = listView.IndexFromPoint(e.Location);

                // if we havent' changed items, then don't do stuff
                if (this.lastIndex[listBoxNum] == indexOfItemUnderMouseToDisplay) return;

                // The index is recorded before the range check, so moving over empty space (-1)
                // also counts as a change.
                this.lastIndex[listBoxNum] = indexOfItemUnderMouseToDisplay;

                if ((indexOfItemUnderMouseToDisplay < 0) || (indexOfItemUnderMouseToDisplay >= listView.Items.Count)) return;

                // We got a valid item, and a new one
                int listBoxWidth = this.listBoxUnselected.Width;

                Size textSize = TextRenderer.MeasureText("XX", this.Font);

                // The width of "XX" is taken off as a margin. For example, in a 162 px box where
                // "XX" measures 16 px, only text wider than 146 px gets a tooltip.
                int actualWidth = listBoxWidth - textSize.Width;

                // now, i want to know the TEXT itself, and how wide
                // it'll be displayed in the box.
                if (TextRenderer.MeasureText(listView.Items[indexOfItemUnderMouseToDisplay].ToString(),
                    this.Font).Width > actualWidth)
                {
                    // then the string is too long to display! So we have to tell somebody about it
                    toolTipText = listView.Items[indexOfItemUnderMouseToDisplay].ToString();
                }
            } catch {
                // On any failure, the tooltip shows the list box name and the index instead.
                toolTipText = "Error: " + listView.Name + "; Index=" + indexOfItemUnderMouseToDisplay;
            }

            // The handler is detached while SetToolTip runs and attached again afterwards, so it
            // stays subscribed exactly once. An empty toolTipText clears the tooltip for items
            // that fit.
            listView.MouseMove -= new MouseEventHandler(listBox_MouseMove);

            try
            {
                this.toolTip1.SetToolTip(listView, toolTipText);
            }
            catch (Exception)
            {
            }

            listView.MouseMove += new MouseEventHandler(listBox_MouseMove);
        }
        #endregion tooltips

        #region Search

        /// <summary>
        /// Places the search button inside the text box, docked right and 2 px taller than its
        /// client area, before the control is first shown.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            btnSearch.Size = new Size(20, textBoxSearch.ClientSize.Height + 2);
            btnSearch.Dock = DockStyle.Right;
            btnSearch.Cursor = Cursors.Default;
            btnSearch.Image = global::SnapPlus.UI.ControlLibrary.Properties.Resources.searchIconSmall;
            btnSearch.Click += new EventHandler(this.btnSearch_Click);
            textBoxSearch.Controls.Add(btnSearch);
            toolTip1.SetToolTip(btnSearch, "Search");

            base.OnLoad(e);
        }

        private void textBoxSearch_Enter(object sender, EventArgs e)
        {
            // DarkGray text marks the placeholder state, so entering the box clears only the
            // placeholder and never typed text.
            if (textBoxSearch.ForeColor == Color.DarkGray)
            {
                clearSearchText();
            }
        }

        private void textBoxSearch_Leave(object sender, EventArgs e)
        {
            // When the box is left empty, an active search is undone; otherwise the placeholder is
            // restored.
            if (string.IsNullOrEmpty(textBoxSearch.Text))
            {
                if (isSrchBtnX)
                {
                    undoSearch();
                }
                else
                {
                    resetSearchText();
                }
            }
        }

        private void textBoxSearch_KeyPress(object sender, KeyPressEventArgs e)
        {
            // KeyChar 13 is the Enter key. The placeholder text itself is never searched for.
            if (e.KeyChar == 13 && !string.IsNullOrEmpty(textBoxSearch.Text) && !textBoxSearch.Text.Equals(defaultSearchStr))
            {
                // Text that is only whitespace becomes empty, and an empty term matches every item
                // because Contains("") is true.
                if (string.IsNullOrWhiteSpace(textBoxSearch.Text))
                {
                    textBoxSearch.Text = "";
                }
                textBoxSearch.Text = textBoxSearch.Text.Trim();
                doSearch(textBoxSearch.Text);
            }
        }

        private void textBoxSearch_TextChanged(object sender, EventArgs e)
        {
            // Clearing the text while a filter is applied restores the full list and leaves the
            // box empty for typing.
            if (string.IsNullOrEmpty(textBoxSearch.Text) && isSrchBtnX)
            {
                undoSearch();
                clearSearchText();
            }
        }

        /// <summary>
        /// The button either runs the search (magnifier state) or cancels it ("X" state). After a
        /// cancel, focus moves to the label, away from the text box.
        /// </summary>
        private void btnSearch_Click(object sender, EventArgs e)
        {
            if (!isSrchBtnX && !string.IsNullOrEmpty(textBoxSearch.Text) && !textBoxSearch.Text.Equals(defaultSearchStr))
            {
                if (string.IsNullOrWhiteSpace(textBoxSearch.Text))
                {
                    textBoxSearch.Text = "";
                }
                textBoxSearch.Text = textBoxSearch.Text.Trim();
                doSearch(textBoxSearch.Text);
            }
            else if (isSrchBtnX)
            {
                undoSearch();
                labelUnselected.Focus();
            }
        }

        /// <summary>
        /// Undoes any active search first, so no items are left hidden, then lets the unselected
        /// list fill the freed search row.
        /// </summary>
        public void removeSearchBar()
        {
            undoSearch();
            tableLayoutPanel1.Controls.Remove(panelSearch);
            tableLayoutPanel1.SetRowSpan(listBoxUnselected, 2);
            tableLayoutPanel1.SetRow(listBoxUnselected, 1);
        }

        /// <summary>
        /// The snapshot is rebuilt only on the first search. A second search while filtered matches
        /// against the already filtered list, and preSearchList still holds the full list.
        /// </summary>
        private void doSearch(string srchText)
        {
            if (!isSrchBtnX)
            {
                preSearchList.Clear();
            }
            List<string> srchList = new List<string>();
            foreach (string item in listBoxUnselected.Items)
            {
                if (!isSrchBtnX)
                {
                    preSearchList.Add(item);
                }
                // Case-insensitive substring match: "ab" matches "CAB" and "Abc".
                if (item.ToLower().Contains(srchText.ToLower()))
                {
                    srchList.Add(item);
                }
            }
            listBoxUnselected.Items.Clear();
            foreach (string item in srchList)
            {
                listBoxUnselected.Items.Add(item);
            }
            ChangeSearchButtonImage(true);
        }

        /// <summary>
        /// Adds back each snapshot item that is not already listed, then clears the snapshot and
        /// returns the box to the placeholder state.
        /// </summary>
        private void undoSearch()
        {
            foreach (string item in preSearchList)
            {
                if (listBoxUnselected.Items.IndexOf(item) < 0)
                {
                    listBoxUnselected.Items.Add(item);
                }
            }
            preSearchList.Clear();
            resetSearchText();
        }

        /// <summary>
        /// Switches the button between the red "X" and the search icon; each branch runs only if
        /// the state actually changes.
        /// </summary>
        private void ChangeSearchButtonImage(bool iWantX)
        {
            if (iWantX && !isSrchBtnX)
            {
                btnSearch.Image = null;
                btnSearch.ForeColor = Color.Red;
                textBoxSearch.Font = new Font(textBoxSearch.Font, FontStyle.Bold);
                btnSearch.Text = "X";
                isSrchBtnX = true;
                toolTip1.SetToolTip(btnSearch, "Cancel Search");
            }
            if (!iWantX && isSrchBtnX)
            {
                btnSearch.Text = "";
                btnSearch.Image = global::SnapPlus.UI.ControlLibrary.Properties.Resources.searchIconSmall;
                isSrchBtnX = false;
                toolTip1.SetToolTip(btnSearch, "Search");
            }
        }

        private void resetSearchText()
        {
            textBoxSearch.Text = defaultSearchStr;
            textBoxSearch.ForeColor = Color.DarkGray;
            // A new Font is created from the current one with the style replaced.
            textBoxSearch.Font = new Font(textBoxSearch.Font, FontStyle.Italic);
            ChangeSearchButtonImage(false);
        }

        private void clearSearchText()
        {
            textBoxSearch.Text = "";
            textBoxSearch.ForeColor = Color.Black;
            textBoxSearch.Font = new Font(textBoxSearch.Font, FontStyle.Regular);
        }
        #endregion Search
    }
}

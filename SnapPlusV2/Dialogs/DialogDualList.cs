/*
 * A dialog with an available list and a selected list. Arrow buttons and double clicks move items
 * from one list to the other. SelectedList and UnselectedList are snapshots of the two lists,
 * taken by buttonOK_Click. Init takes one snapshot right away, so the properties already hold the
 * starting split if the dialog is cancelled. Clicking OK retakes it from the lists as the user
 * left them.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace SnapPlusV2.Dialogs
{
    /// <summary>
    /// Two lists: the available items and the selected ones; items move between them with the arrow buttons
    /// or a double click.
    /// </summary>
    public class DialogDualList : Form
    {
        private Label labelCaption = new Label();
        private ListBox listBoxUnselected = new ListBox();
        private ListBox listBoxSelected = new ListBox();
        private Button buttonAdd = new Button();
        private Button buttonAddAll = new Button();
        private Button buttonRemove = new Button();
        private Button buttonRemoveAll = new Button();
        private Button buttonOK = new Button();
        private Button buttonCancel = new Button();

        /// <summary>
        /// Not updated by moves; only buttonOK_Click refreshes these.
        /// </summary>
        public List<string> SelectedList { get; private set; } = new List<string>();
        public List<string> UnselectedList { get; private set; } = new List<string>();

        public DialogDualList()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            labelCaption.SetBounds(12, 9, 460, 20);
            listBoxUnselected.SetBounds(12, 34, 200, 240);
            listBoxUnselected.SelectionMode = SelectionMode.MultiExtended;
            listBoxUnselected.DoubleClick += (s, e) => Move(listBoxUnselected, listBoxSelected, false);
            listBoxSelected.SetBounds(272, 34, 200, 240);
            listBoxSelected.SelectionMode = SelectionMode.MultiExtended;
            listBoxSelected.DoubleClick += (s, e) => Move(listBoxSelected, listBoxUnselected, false);
            buttonAdd.Text = ">";
            buttonAdd.SetBounds(222, 70, 40, 25);
            buttonAdd.Click += (s, e) => Move(listBoxUnselected, listBoxSelected, false);
            buttonAddAll.Text = ">>";
            buttonAddAll.SetBounds(222, 105, 40, 25);
            buttonAddAll.Click += (s, e) => Move(listBoxUnselected, listBoxSelected, true);
            buttonRemove.Text = "<";
            buttonRemove.SetBounds(222, 160, 40, 25);
            buttonRemove.Click += (s, e) => Move(listBoxSelected, listBoxUnselected, false);
            buttonRemoveAll.Text = "<<";
            buttonRemoveAll.SetBounds(222, 195, 40, 25);
            buttonRemoveAll.Click += (s, e) => Move(listBoxSelected, listBoxUnselected, true);
            buttonOK.Text = "OK";
            buttonOK.DialogResult = DialogResult.OK;
            buttonOK.SetBounds(306, 284, 80, 25);
            buttonOK.Click += buttonOK_Click;
            buttonCancel.Text = "Cancel";
            buttonCancel.DialogResult = DialogResult.Cancel;
            buttonCancel.SetBounds(392, 284, 80, 25);
            this.ClientSize = new Size(484, 320);
            this.Controls.AddRange(new Control[] { labelCaption, listBoxUnselected, listBoxSelected, buttonAdd, buttonAddAll,
                buttonRemove, buttonRemoveAll, buttonOK, buttonCancel });
            this.AcceptButton = buttonOK;
            this.CancelButton = buttonCancel;
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.ResumeLayout(false);
        }

        /// <summary>All items start as not selected.</summary>
        public void Init(string title, string caption, List<string> items)
        {
            // Delegates with an empty selected list, so every item starts on the available side.
            Init(title, caption, new List<string>(), items);
        }

        public void Init(string title, string caption, List<string> selected, List<string> unselected)
        {
            this.Text = title;
            labelCaption.Text = caption;
            listBoxSelected.Items.Clear();
            listBoxUnselected.Items.Clear();
            listBoxSelected.Items.AddRange(selected.ToArray());
            listBoxUnselected.Items.AddRange(unselected.ToArray());
            // Takes the starting snapshot, so a cancelled dialog still reports the split Init set.
            buttonOK_Click(this, EventArgs.Empty);
        }

        private void Move(ListBox from, ListBox to, bool all)
        {
            List<object> items = new List<object>();
            // The items are copied first because removing them from from.Items while enumerating
            // its selection would change that collection. With all set, every item moves, not just
            // the selected ones.
            foreach (object item in all ? (System.Collections.IEnumerable)from.Items : from.SelectedItems)
                items.Add(item);
            foreach (object item in items)
            {
                from.Items.Remove(item);
                // Moved items are appended to the end of the target in their source order; a
                // double click with nothing selected moves nothing.
                to.Items.Add(item);
            }
        }

        /// <summary>
        /// OK also carries DialogResult.OK, so the form closes after this snapshot.
        /// </summary>
        private void buttonOK_Click(object sender, EventArgs e)
        {
            SelectedList = new List<string>();
            foreach (object item in listBoxSelected.Items)
                SelectedList.Add(item.ToString());
            UnselectedList = new List<string>();
            foreach (object item in listBoxUnselected.Items)
                UnselectedList.Add(item.ToString());
        }

        /// <summary>The first selected item, or empty.</summary>
        public string getResult()
        {
            // Returns an empty string when nothing is selected.
            return SelectedList.Count > 0 ? SelectedList[0] : "";
        }
    }
}

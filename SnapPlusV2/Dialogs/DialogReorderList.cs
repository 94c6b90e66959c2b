/*
 * Shows the given names in their given order and lets the user move the selected one a place at a
 * time with Up and Down. getResults reads the list back in its shown order. The OK and Cancel
 * buttons only set the dialog result and nothing is written anywhere, so the caller reads
 * getResults once the dialog has closed.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace SnapPlusV2.Dialogs
{
    /// <summary>
    /// Puts a list of names in a new order (up and down buttons); getResults gives the new order.
    /// </summary>
    public class DialogReorderList : Form
    {
        private ListBox listBox = new ListBox();
        private Button buttonUp = new Button();
        private Button buttonDown = new Button();
        private Button buttonOK = new Button();
        private Button buttonCancel = new Button();

        public DialogReorderList(List<string> names)
        {
            this.SuspendLayout();
            this.Text = "Reorder";
            listBox.SetBounds(12, 12, 260, 300);
            listBox.Items.AddRange(names.ToArray());
            buttonUp.Text = "Up";
            buttonUp.SetBounds(280, 12, 70, 25);
            // Up steps toward index 0 and Down toward the end; both go through Move.
            buttonUp.Click += (s, e) => Move(-1);
            buttonDown.Text = "Down";
            buttonDown.SetBounds(280, 44, 70, 25);
            buttonDown.Click += (s, e) => Move(1);
            buttonOK.Text = "OK";
            buttonOK.DialogResult = DialogResult.OK;
            buttonOK.SetBounds(194, 322, 75, 25);
            buttonCancel.Text = "Cancel";
            buttonCancel.DialogResult = DialogResult.Cancel;
            buttonCancel.SetBounds(275, 322, 75, 25);
            this.Controls.AddRange(new Control[] { listBox, buttonUp, buttonDown, buttonOK, buttonCancel });
            this.ClientSize = new Size(362, 358);
            this.AcceptButton = buttonOK;
            this.CancelButton = buttonCancel;
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Moves the selected item by step places. With three items and item 1 selected, Move(-1)
        /// gives j = 0, so the item is removed and inserted at 0. Nothing happens with no
        /// selection, or when j would fall off either end, e.g. the last item with step 1.
        /// </summary>
        private void Move(int step)
        {
            int i = listBox.SelectedIndex;
            int j = i + step;
            if (i < 0 || j < 0 || j >= listBox.Items.Count) return;
            object item = listBox.Items[i];
            listBox.Items.RemoveAt(i);
            listBox.Items.Insert(j, item);
            // Selecting the moved item again lets repeated clicks keep moving the same name.
            listBox.SelectedIndex = j;
        }

        public List<string> getResults()
        {
            List<string> results = new List<string>();
            // Items are read in their current order, which is the reordered one.
            foreach (object item in listBox.Items)
                results.Add(item.ToString());
            return results;
        }
    }
}

/*
 * A dialog with two side-by-side checked lists, filled by Init. GetResults returns the checked
 * text of each list and reports whether anything at all was checked.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace SnapPlusV2.Dialogs
{
    /// <summary>
    /// Asks to check items of two lists side by side (e.g. manure groups and fertilizers).
    /// </summary>
    public class DialogDualCheckListBox : Form
    {
        private Label labelCaption = new Label();
        private CheckedListBox checkedListBox1 = new CheckedListBox();
        private CheckedListBox checkedListBox2 = new CheckedListBox();
        private Button buttonOK = new Button();
        private Button buttonCancel = new Button();

        public DialogDualCheckListBox()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            labelCaption.SetBounds(12, 9, 520, 24);
            checkedListBox1.SetBounds(12, 36, 256, 260);
            checkedListBox1.CheckOnClick = true;
            checkedListBox1.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left;
            checkedListBox2.SetBounds(276, 36, 256, 260);
            checkedListBox2.CheckOnClick = true;
            checkedListBox2.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            buttonOK.Text = "OK";
            buttonOK.DialogResult = DialogResult.OK;
            buttonOK.SetBounds(366, 306, 80, 25);
            buttonOK.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            buttonCancel.Text = "Cancel";
            buttonCancel.DialogResult = DialogResult.Cancel;
            buttonCancel.SetBounds(452, 306, 80, 25);
            buttonCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.ClientSize = new Size(544, 342);
            this.Controls.AddRange(new Control[] { labelCaption, checkedListBox1, checkedListBox2, buttonOK, buttonCancel });
            this.AcceptButton = buttonOK;
            this.CancelButton = buttonCancel;
            this.MinimizeBox = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Both lists are cleared first, so repeated calls replace their contents; a null list
        /// leaves its side empty.
        /// </summary>
        public void Init(string title, string caption, List<string> items1, List<string> items2)
        {
            this.Text = title;
            labelCaption.Text = caption;
            checkedListBox1.Items.Clear();
            checkedListBox2.Items.Clear();
            if (items1 != null)
                checkedListBox1.Items.AddRange(items1.ToArray());
            if (items2 != null)
                checkedListBox2.Items.AddRange(items2.ToArray());
        }

        /// <summary>
        /// The checked items of each list; false when nothing is checked.
        /// </summary>
        public bool GetResults(out List<string> checked1, out List<string> checked2)
        {
            // The lists are always created, so callers get empty lists rather than null when
            // nothing is checked.
            checked1 = new List<string>();
            checked2 = new List<string>();
            foreach (object item in checkedListBox1.CheckedItems)
                checked1.Add(item.ToString());
            foreach (object item in checkedListBox2.CheckedItems)
                checked2.Add(item.ToString());
            // True when at least one item is checked in either list.
            return checked1.Count + checked2.Count > 0;
        }
    }
}

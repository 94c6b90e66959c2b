/*
 * A dialog that asks for one string from a list, optionally letting the user type a value that is
 * not in the list. The constructor picks the starting entry, and getResult and getIndex read the
 * combo box text once the dialog is done.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace SnapPlusV2.Dialogs
{
    /// <summary>
    /// Asks for one value from a list (a combo box under a caption). When editable, a new value may be typed in.
    /// </summary>
    public class DialogComboBox : Form
    {
        private Label labelCaption = new Label();
        private ComboBox comboBox = new ComboBox();
        private Button buttonOK = new Button();
        private Button buttonCancel = new Button();

        public DialogComboBox(string title, string caption, List<string> list)
            : this(title, caption, "", list, false)
        {
        }

        public DialogComboBox(string title, string caption, List<string> list, bool editable)
            : this(title, caption, "", list, editable)
        {
        }

        public DialogComboBox(string title, string caption, string current, List<string> list, bool editable)
        {
            InitializeComponent();
            this.Text = title;
            labelCaption.Text = caption;
            // DropDownList allows only list entries; DropDown also accepts typed text.
            comboBox.DropDownStyle = editable ? ComboBoxStyle.DropDown : ComboBoxStyle.DropDownList;
            if (list != null)
                comboBox.Items.AddRange(list.ToArray());
            // Chooses the start: current if it is in the list, otherwise typed text when editable,
            // otherwise the first item. For example, with list [A, B], "B" selects index 1. "C"
            // shows as typed text when editable and falls back to "A" when not. An empty
            // non-editable list selects nothing.
            int index = string.IsNullOrEmpty(current) ? -1 : comboBox.Items.IndexOf(current);
            if (index >= 0)
                comboBox.SelectedIndex = index;
            else if (editable)
                comboBox.Text = current ?? "";
            else if (comboBox.Items.Count > 0)
                comboBox.SelectedIndex = 0;
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            labelCaption.SetBounds(12, 9, 360, 36);
            comboBox.SetBounds(12, 50, 360, 21);
            comboBox.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            buttonOK.Text = "OK";
            buttonOK.DialogResult = DialogResult.OK;
            buttonOK.SetBounds(206, 85, 80, 25);
            buttonCancel.Text = "Cancel";
            buttonCancel.DialogResult = DialogResult.Cancel;
            buttonCancel.SetBounds(292, 85, 80, 25);
            this.ClientSize = new Size(384, 120);
            this.Controls.AddRange(new Control[] { labelCaption, comboBox, buttonOK, buttonCancel });
            this.AcceptButton = buttonOK;
            this.CancelButton = buttonCancel;
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.ResumeLayout(false);
        }

        /// <summary>The chosen (or typed) value.</summary>
        public string getResult()
        {
            // Gives an empty string when nothing is chosen or typed.
            return comboBox.Text.Trim();
        }

        /// <summary>The index of the chosen value in the list, -1 for none or a typed value.</summary>
        public int getIndex()
        {
            // Compares the untrimmed text, so "A " gives -1 even though getResult returns "A".
            return comboBox.Items.IndexOf(comboBox.Text);
        }
    }
}

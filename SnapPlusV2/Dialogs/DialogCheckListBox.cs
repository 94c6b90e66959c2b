/*
 * A dialog that asks the user to check any of a list of strings. Init fills the list, SetChecked
 * pre-checks entries, and GetResults reads the checked ones back as text. F1 opens the topic given
 * to SetHelpTopic, and does nothing while no topic is set.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace SnapPlusV2.Dialogs
{
    /// <summary>
    /// Asks to check any of the items of a list.
    /// </summary>
    public class DialogCheckListBox : Form
    {
        private Label labelCaption = new Label();
        private CheckedListBox checkedListBox = new CheckedListBox();
        private Button buttonOK = new Button();
        private Button buttonCancel = new Button();
        /// <summary>
        /// An empty topic means F1 shows nothing.
        /// </summary>
        private string helpTopic = "";

        /// <summary>
        /// Without CheckOnClick, the first click on an item selects it and a further click toggles
        /// its check.
        /// </summary>
        public DialogCheckListBox() : this(false)
        {
        }

        /// <param name="checkOnClick">check an item with a single click</param>
        public DialogCheckListBox(bool checkOnClick)
        {
            InitializeComponent();
            checkedListBox.CheckOnClick = checkOnClick;
            this.HelpRequested += (s, e) =>
            {
                if (helpTopic.Length > 0)
                    SnapPlus.Utility.HelpTopics.SnapPlusHelp(this, helpTopic);
            };
        }

        /// <summary>The help topic F1 shows.</summary>
        public void SetHelpTopic(string topic)
        {
            // Null is stored as empty, so the Length test in the help handler never meets null.
            helpTopic = topic ?? "";
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            labelCaption.SetBounds(12, 9, 300, 36);
            checkedListBox.SetBounds(12, 48, 300, 200);
            checkedListBox.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            buttonOK.Text = "OK";
            buttonOK.DialogResult = DialogResult.OK;
            buttonOK.SetBounds(146, 258, 80, 25);
            buttonOK.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            buttonCancel.Text = "Cancel";
            buttonCancel.DialogResult = DialogResult.Cancel;
            buttonCancel.SetBounds(232, 258, 80, 25);
            buttonCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.ClientSize = new Size(324, 294);
            this.Controls.AddRange(new Control[] { labelCaption, checkedListBox, buttonOK, buttonCancel });
            this.AcceptButton = buttonOK;
            this.CancelButton = buttonCancel;
            this.MinimizeBox = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.ResumeLayout(false);
        }

        public void Init(string title, string caption, List<string> items)
        {
            this.Text = title;
            labelCaption.Text = caption;
            // Clearing makes a second Init replace the items instead of appending to them; null
            // items leave the list empty.
            checkedListBox.Items.Clear();
            if (items != null)
                checkedListBox.Items.AddRange(items.ToArray());
        }

        public void SetChecked(string item)
        {
            // Matching uses the item's equality. A string not in the list is ignored, and with
            // duplicate strings only the first one is checked.
            int index = checkedListBox.Items.IndexOf(item);
            if (index >= 0)
                checkedListBox.SetItemChecked(index, true);
        }

        public List<string> GetResults()
        {
            List<string> results = new List<string>();
            // CheckedItems follows list order, so the results come back in display order.
            foreach (object item in checkedListBox.CheckedItems)
                results.Add(item.ToString());
            return results;
        }
    }
}

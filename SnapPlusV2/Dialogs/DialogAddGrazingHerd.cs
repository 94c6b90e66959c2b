/*
 * Asks for a new grazing herd's name and animal group. The group box is a drop-down list filled
 * from the constructor's argument, so only those groups can be picked. The OK button has no
 * DialogResult of its own: its Click handler checks the name, the group and callBackHerdNameExists
 * in that order. On the first failed check it shows the problem and keeps the dialog open. Only
 * when all checks pass does it set DialogResult to OK, which closes the modal dialog.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace SnapPlusV2.Dialogs
{
    /// <summary>
    /// Asks for the name and animal group of a new grazing herd. OK is accepted only with a
    /// name, a group and a name the owner's callBackHerdNameExists does not know.
    /// </summary>
    public class DialogAddGrazingHerd : Form
    {
        /// <summary>Tells whether a herd of that name exists already (in the shown crop year).</summary>
        public Func<string, bool> callBackHerdNameExists { get; set; }
        /// <summary>
        /// Trimmed, so a name of only spaces counts as empty, and the trimmed name is the one
        /// checked and returned.
        /// </summary>
        public string HerdName { get { return textBoxName.Text.Trim(); } }
        /// <summary>
        /// Empty text when no group is selected, which the OK check treats as missing.
        /// </summary>
        public string AnimalGroup { get { return comboBoxGroup.SelectedItem == null ? "" : comboBoxGroup.SelectedItem.ToString(); } }

        private TextBox textBoxName;
        private ComboBox comboBoxGroup;
        private Button buttonOK;
        private Button buttonCancel;

        public DialogAddGrazingHerd(List<string> animalGroups)
        {
            Label labelName = new Label() { Text = "Herd name", AutoSize = true, Location = new System.Drawing.Point(12, 15) };
            Label labelGroup = new Label() { Text = "Animal group", AutoSize = true, Location = new System.Drawing.Point(12, 45) };
            textBoxName = new TextBox() { Location = new System.Drawing.Point(100, 12), Width = 220 };
            comboBoxGroup = new ComboBox() { Location = new System.Drawing.Point(100, 42), Width = 220, DropDownStyle = ComboBoxStyle.DropDownList };
            comboBoxGroup.Items.AddRange(animalGroups.ToArray());
            buttonOK = new Button() { Text = "OK", Location = new System.Drawing.Point(164, 80), Width = 75 };
            buttonCancel = new Button() { Text = "Cancel", DialogResult = DialogResult.Cancel, Location = new System.Drawing.Point(245, 80), Width = 75 };
            buttonOK.Click += buttonOK_Click;
            Controls.AddRange(new Control[] { labelName, labelGroup, textBoxName, comboBoxGroup, buttonOK, buttonCancel });
            // Enter runs the OK button's Click handler through AcceptButton, so the checks apply
            // from the keyboard too.
            AcceptButton = buttonOK;
            CancelButton = buttonCancel;
            ClientSize = new System.Drawing.Size(334, 114);
            Text = "Add Grazing Herd";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MinimizeBox = false;
            MaximizeBox = false;
            ShowInTaskbar = false;
        }

        private void buttonOK_Click(object sender, EventArgs e)
        {
            string message = "";
            // Without a callback, the name is not checked for duplicates.
            if (HerdName.Length == 0)
                message = "Enter a herd name.";
            else if (AnimalGroup.Length == 0)
                message = "Select an animal group.";
            else if (callBackHerdNameExists != null && callBackHerdNameExists(HerdName))
                message = "A herd named '" + HerdName + "' exists already, enter another name.";
            if (message.Length > 0)
            {
                MessageBox.Show(this, message, Text);
                return;
            }
            DialogResult = DialogResult.OK;
        }
    }
}

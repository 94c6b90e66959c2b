using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace SnapPlusV2.Dialogs
{
    /// <summary>
    /// Picks the yield goal of each crop of a double-crop year. The result YGStr joins the two
    /// goals with '/', the form Parsers.GetYieldValues reads back (crop 1, crop 2).
    /// </summary>
    public class DialogDualCropYield : Form
    {
        private Label labelCrop1 = new Label();
        private Label labelCrop2 = new Label();
        private ComboBox comboBoxCrop1 = new ComboBox();
        private ComboBox comboBoxCrop2 = new ComboBox();
        private Button buttonOK = new Button();
        private Button buttonCancel = new Button();

        /// <summary>The chosen yield goal, "crop1/crop2".</summary>
        public string YGStr { get; private set; } = "";

        /// <param name="crop1">name of the first crop</param>
        /// <param name="crop2">name of the second crop</param>
        /// <param name="currentYield">the goal now chosen, "crop1/crop2" or a crop 1 goal alone</param>
        /// <param name="crop1Yields">yield goals of the first crop</param>
        /// <param name="crop2Yields">yield goals of the second crop</param>
        public DialogDualCropYield(string crop1, string crop2, string currentYield, List<string> crop1Yields, List<string> crop2Yields)
        {
            InitializeComponent();
            labelCrop1.Text = crop1;
            labelCrop2.Text = crop2;
            if (crop1Yields != null) comboBoxCrop1.Items.AddRange(crop1Yields.ToArray());
            if (crop2Yields != null) comboBoxCrop2.Items.AddRange(crop2Yields.ToArray());

            string[] parts = (currentYield ?? "").Split('/');
            comboBoxCrop1.SelectedIndex = Math.Max(comboBoxCrop1.Items.IndexOf(parts[0].Trim()), comboBoxCrop1.Items.Count > 0 ? 0 : -1);
            int index2 = parts.Length > 1 ? comboBoxCrop2.Items.IndexOf(parts[1].Trim()) : -1;
            comboBoxCrop2.SelectedIndex = Math.Max(index2, comboBoxCrop2.Items.Count > 0 ? 0 : -1);
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            labelCrop1.SetBounds(12, 12, 180, 21);
            comboBoxCrop1.SetBounds(196, 12, 140, 21);
            comboBoxCrop1.DropDownStyle = ComboBoxStyle.DropDownList;
            labelCrop2.SetBounds(12, 42, 180, 21);
            comboBoxCrop2.SetBounds(196, 42, 140, 21);
            comboBoxCrop2.DropDownStyle = ComboBoxStyle.DropDownList;
            buttonOK.Text = "OK";
            buttonOK.SetBounds(170, 80, 80, 25);
            buttonOK.Click += buttonOK_Click;
            buttonCancel.Text = "Cancel";
            buttonCancel.DialogResult = DialogResult.Cancel;
            buttonCancel.SetBounds(256, 80, 80, 25);
            this.ClientSize = new Size(348, 116);
            this.Controls.AddRange(new Control[] { labelCrop1, comboBoxCrop1, labelCrop2, comboBoxCrop2, buttonOK, buttonCancel });
            this.AcceptButton = buttonOK;
            this.CancelButton = buttonCancel;
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MinimizeBox = false;
            this.MaximizeBox = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Double Crop Yield Goals";
            this.ResumeLayout(false);
        }

        private void buttonOK_Click(object sender, EventArgs e)
        {
            if (comboBoxCrop1.SelectedItem == null)
                return;
            YGStr = comboBoxCrop1.SelectedItem.ToString();
            if (comboBoxCrop2.SelectedItem != null)
                YGStr += "/" + comboBoxCrop2.SelectedItem.ToString();
            DialogResult = DialogResult.OK;
        }
    }
}

using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace SnapPlusV2.FieldChannelGully
{
    /// <summary>
    /// Asks for a new field problem: the field, the problem and the year it started.
    /// IsError tells that the dialog had nothing to offer (no fields or no problems), ErrorMessage why.
    /// </summary>
    public class DialogAddProblem : Form
    {
        public string FieldName { get; private set; } = "";
        public string Problem { get; private set; } = "";
        public int StartYear { get; private set; }
        public string ErrorMessage { get; private set; } = "";

        private ComboBox comboBoxField = new ComboBox();
        private ComboBox comboBoxProblem = new ComboBox();
        private NumericUpDown numericUpDownYear = new NumericUpDown();
        private Button buttonOK = new Button();
        private Button buttonCancel = new Button();

        public DialogAddProblem(List<string> fieldNames, List<string> problems, int year)
        {
            InitializeComponent();
            StartYear = year;
            if (fieldNames == null || fieldNames.Count == 0)
                ErrorMessage = "DialogAddProblem: there are no active fields.";
            else if (problems == null || problems.Count == 0)
                ErrorMessage = "DialogAddProblem: there are no field problem names.";
            else
            {
                comboBoxField.Items.AddRange(fieldNames.ToArray());
                comboBoxField.SelectedIndex = 0;
                comboBoxProblem.Items.AddRange(problems.ToArray());
                comboBoxProblem.SelectedIndex = 0;
            }
            numericUpDownYear.Minimum = 1981;
            numericUpDownYear.Maximum = 2099;
            numericUpDownYear.Value = Math.Min(Math.Max(year, 1981), 2099);
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.Text = "Add field problem";
            AddRow("Field", comboBoxField, 12);
            AddRow("Problem", comboBoxProblem, 40);
            AddRow("Start year", numericUpDownYear, 68);
            comboBoxField.DropDownStyle = ComboBoxStyle.DropDownList;
            comboBoxProblem.DropDownStyle = ComboBoxStyle.DropDownList;
            buttonOK.Text = "OK";
            buttonOK.DialogResult = DialogResult.OK;
            buttonOK.SetBounds(166, 104, 80, 25);
            buttonOK.Click += (s, e) =>
            {
                FieldName = comboBoxField.Text;
                Problem = comboBoxProblem.Text;
                StartYear = (int)numericUpDownYear.Value;
            };
            buttonCancel.Text = "Cancel";
            buttonCancel.DialogResult = DialogResult.Cancel;
            buttonCancel.SetBounds(252, 104, 80, 25);
            this.Controls.AddRange(new Control[] { buttonOK, buttonCancel });
            this.ClientSize = new Size(344, 140);
            this.AcceptButton = buttonOK;
            this.CancelButton = buttonCancel;
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.ResumeLayout(false);
        }

        private void AddRow(string text, Control control, int top)
        {
            Label label = new Label();
            label.Text = text;
            label.SetBounds(12, top + 3, 90, 20);
            control.SetBounds(106, top, 226, 21);
            this.Controls.Add(label);
            this.Controls.Add(control);
        }

        public bool IsError()
        {
            return ErrorMessage.Length > 0;
        }
    }
}

/*
 * A date dialog. Init sets the starting date, and SetInvalidDates gives dates the OK button
 * refuses. Refusal compares the chosen day, formatted as invariant "yyyy-MM-dd", against that list
 * as exact strings.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;

namespace SnapPlusV2.Dialogs
{
    /// <summary>
    /// Asks for a date. Dates set invalid (as "yyyy-MM-dd") cannot be chosen.
    /// </summary>
    public class DialogDatePicker : Form
    {
        private Label labelCaption = new Label();
        private DateTimePicker dateTimePicker = new DateTimePicker();
        private Button buttonOK = new Button();
        private Button buttonCancel = new Button();
        private List<string> invalidDates = new List<string>();

        public DialogDatePicker()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The OK button gets no DialogResult here, so buttonOK_Click alone decides whether the
        /// dialog closes.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            labelCaption.SetBounds(12, 9, 260, 48);
            dateTimePicker.SetBounds(12, 60, 260, 20);
            dateTimePicker.Format = DateTimePickerFormat.Short;
            buttonOK.Text = "OK";
            buttonOK.SetBounds(106, 94, 80, 25);
            buttonOK.Click += buttonOK_Click;
            buttonCancel.Text = "Cancel";
            buttonCancel.DialogResult = DialogResult.Cancel;
            buttonCancel.SetBounds(192, 94, 80, 25);
            this.ClientSize = new Size(284, 130);
            this.Controls.AddRange(new Control[] { labelCaption, dateTimePicker, buttonOK, buttonCancel });
            this.AcceptButton = buttonOK;
            this.CancelButton = buttonCancel;
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.ResumeLayout(false);
        }

        /// <summary>Title, caption and the starting date (empty or unreadable: today).</summary>
        public void Init(string title, string caption, string date)
        {
            this.Text = title;
            labelCaption.Text = caption;
            DateTime dt;
            // TryParse reads the text in the current culture; text that cannot be parsed,
            // including null or empty, falls back to today.
            dateTimePicker.Value = DateTime.TryParse(date, out dt) ? dt : DateTime.Today;
        }

        public void SetInvalidDates(List<string> dates)
        {
            invalidDates = dates ?? new List<string>();
        }

        private void buttonOK_Click(object sender, EventArgs e)
        {
            // The list entries must use the same "yyyy-MM-dd" form to match. On a match the
            // message shows and the dialog stays open.
            if (invalidDates.Contains(getDateTimeAsString("yyyy-MM-dd")))
            {
                MessageBox.Show(this, "The date " + getDateTimeAsString("yyyy-MM-dd") + " is already used. Select another date.", this.Text);
                return;
            }
            // Setting DialogResult is what closes the modal dialog.
            this.DialogResult = DialogResult.OK;
        }

        public DateTime getDateTime()
        {
            // Drops the time part, so comparisons and formatting use the day only.
            return dateTimePicker.Value.Date;
        }

        public string getDateTimeAsString(string format)
        {
            // The invariant culture keeps the string independent of the user's regional settings.
            return getDateTime().ToString(format, CultureInfo.InvariantCulture);
        }
    }
}

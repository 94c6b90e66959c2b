/*
 * Shows a modal prompt that collects either free text or, through the min/max constructors, a
 * number checked against a range. Each constructor fills the private fields and then calls Setup,
 * which copies them into the controls. The caller then shows the dialog and reads TheText or one
 * of the getters. Enter, the Accept button and losing focus all validate through isValidDouble,
 * and FormClosing checks once more when the result is OK. disableCloseOnOutOfRange and
 * DisplayOutOfRangeMessage decide whether an out-of-range value keeps the dialog open by resetting
 * DialogResult to None.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;

namespace SnapPlusV2.Dialogs
{
    public partial class DialogInputBox : Form
    {
        const string exceptionHeader = "InputBox exception: ";
        const string className = "InputBox: ";

        //Return the TheText;  This is the only way to for this Form to return the TheText before closing;
        public string TheText { get; set; }
        private string TheTitle = "";
        private string TheHeader = "";
        private string TheDefault = "";
        private string TheHelpTitle = "";
        private List<String> TheHelpList = new List<string>();
        /// <summary>
        /// When true, the first out-of-range value found sets DialogResult to None, so the dialog
        /// stays open for a correction. When false, such values never hold the dialog open.
        /// </summary>
        public bool disableCloseOnOutOfRange = false;
        /// <summary>
        /// A one-shot flag that DisplayOutOfRangeMessage clears, so at most one out-of-range value
        /// per dialog can hold it open.
        /// </summary>
        private bool showOutOfRange = true;

        private bool isDouble = false;
        private double minValue = 0;
        private double maxValue = 0;
        private double defaultValue = 0;
        bool allowZero = false;
        /// <summary>
        /// A value of -1 means no rounding; setRoundingDecimals stores 0 to 4.
        /// </summary>
        int roundDecimals = -1;
        bool allowOutOfRangeValues = false;
        /// <summary>
        /// Limits the invalid-format message box to one per run of unparsable input; it is set
        /// again after the next successful parse.
        /// </summary>
        bool showInvalidNumber = true;

        #region Constructor

        public DialogInputBox(string header, string defaultText)
        {
            InitializeComponent();
            TheHeader = header.Trim();
            TheDefault = defaultText.Trim();
            Setup();
        }

        public DialogInputBox(string title, string header, string defaultText)
        {
            InitializeComponent();
            TheTitle = title.Trim();
            TheHeader = header.Trim();
            TheDefault = defaultText.Trim();
            Setup();
        }

        /// <summary>
        /// Without default text the fallback value is min. With default text the fallback is the
        /// parsed default, or 0 if parsing fails, and allowZero follows that value instead of min.
        /// For example, min 1 and default "0" gives allowZero true.
        /// </summary>
        public DialogInputBox(string header, string defaultText, double min, double max)
        {
            InitializeComponent();
            TheHeader = header.Trim();
            TheDefault = defaultText.Trim();
            allowZero = min == 0;
            minValue = min;
            defaultValue = min;
            maxValue = max;
            isDouble = true;
            if (TheDefault.Length > 0)
            {
                double.TryParse(TheDefault, out defaultValue);
                if (roundDecimals >= 0)
                    defaultValue = Math.Round(defaultValue, roundDecimals, MidpointRounding.AwayFromZero);
                allowZero = defaultValue == 0;
            }
            Setup();
        }

        /// <summary>
        /// Unlike the four-argument version, defaultValue stays 0 here unless defaultText parses.
        /// The title is written to Text directly, so Setup leaves it alone.
        /// </summary>
        public DialogInputBox(string title, string header, string defaultText, double min, double max)
        {
            InitializeComponent();
            if (!String.IsNullOrWhiteSpace(title)) this.Text = title;
            TheHeader = header.Trim();
            TheDefault = defaultText.Trim();
            allowZero = min == 0;
            minValue = min;
            maxValue = max;
            isDouble = true;
            if (TheDefault.Length > 0)
            {
                double.TryParse(TheDefault, out defaultValue);
                if (roundDecimals >= 0)
                    defaultValue = Math.Round(defaultValue, roundDecimals, MidpointRounding.AwayFromZero);
                allowZero = defaultValue == 0;
            }
            Setup();
        }

        public void AllowOutOfRangeValues()
        {
            allowOutOfRangeValues = true;
        }

        public void Setup(string header, string defaultText)
        {
            TheHeader = header.Trim();
            TheDefault = defaultText.Trim();
            Setup();
        }

        /// <summary>
        /// Repeated calls append to the existing help list instead of replacing it.
        /// </summary>
        public void SetHelpInput(string title, List<String> helpList)
        {
            buttonHelp.Visible = true;
            TheHelpTitle = title;
            TheHelpList.AddRange(helpList);
        }

        private void ShowHelp()
        {
            var inputBox = new DialogShowList(TheHelpTitle, TheHelpList);
            inputBox.ShowDialog(this);

            // Gives focus back to the text box after the modal help list closes.
            ActiveControl = textBoxValue;
            Cursor.Current = Cursors.Default;
        }

        #endregion Constructor

        public string getTextValue()
        {
            return TheText;
        }

        /// <summary>
        /// Set the number of decimal places after the decimal point.  Findings may be rounded to 0-4 decimal points.  Default is no rounding.)
        /// </summary>
        public void setRoundingDecimals (int decimals)
        {
            if (decimals < 0)
                decimals = 0;
            else if (decimals > 4)
                decimals = 4;
            roundDecimals = decimals;
        }

        /// <summary>
        /// Get the user provided number rounded to the designated (decimals) number of decimal points.
        /// </summary>
        public double getDoubleValue(int decimals)
        {
            // Math.Round without a MidpointRounding argument rounds half to even, so 2.5 becomes 2
            // here, while getIntegerValue turns 2.5 into 3.
            return Math.Round(getDoubleValue(), decimals);
        }


        public int getIntegerValue()
        {
            // Rounds away from zero before converting. Convert.ToInt32 throws OverflowException
            // when the value is outside the Int32 range.
            double value = Math.Round(getDoubleValue(), 0, MidpointRounding.AwayFromZero);
            return Convert.ToInt32(value);
        }

        /// <summary>
        /// In text mode this returns 0.0. In numeric mode, unparsable or rejected text falls back
        /// to defaultValue, rounded when decimals are set.
        /// </summary>
        public double getDoubleValue()
        {
            double returnValue = 0.0;
            if (isDouble)
            {
                returnValue = Double.MinValue;
                if (!Double.TryParse(TheText, out returnValue)) 
                    returnValue = Double.MinValue;

                //check
                if (allowZero && returnValue != 0)
                {
                    if (returnValue < minValue || returnValue > maxValue) returnValue = Double.MinValue;
                }


                if (returnValue == Double.MinValue || Double.IsNegativeInfinity(returnValue) || Double.IsPositiveInfinity(returnValue))
                {
                    string moreText = "";
                    if (allowZero)
                    {
                        if (minValue > 0)
                            moreText = "0 or ";
                    }
                    // For example, min 5, max 10 and allowZero give " out of range (0 or 5 to
                    // 10)".
                    string outOfRange = " out of range (" + moreText + minValue.ToString() + " to " + maxValue.ToString() + ")";
                    // When zero is not allowed and min is 0, the message shows 1 as the lower
                    // bound, for example "(1 to 10)".
                    if (!allowZero) outOfRange = outOfRange.Replace ("(0 to", "(1 to");
                    DisplayOutOfRangeMessage ( outOfRange );

                    if (roundDecimals >= 0)
                        defaultValue = Math.Round(defaultValue, roundDecimals, MidpointRounding.AwayFromZero);
                    returnValue = defaultValue;
                }
            }
            return returnValue;
        }

        private void DisplayOutOfRangeMessage (string outOfRange)
        {
            // With the option off, the flag is cleared, so the branch below never runs.
            if (!disableCloseOnOutOfRange) showOutOfRange = false;

            if (String.IsNullOrWhiteSpace (outOfRange)) showOutOfRange = false;

            if (showOutOfRange)
            {
                showOutOfRange = false;
                // On a modal form, a DialogResult of None keeps the dialog from closing.
                this.DialogResult = DialogResult.None;

            }
        }


        private void DialogInputBox_Load(object sender, EventArgs e)
        {
        }

        private void DialogInputBox_FormClosing(object sender, FormClosingEventArgs e)
        {

            // Only an OK close is checked. A blank or invalid value turns the result into Cancel,
            // but the form still closes.
            if (this.DialogResult.Equals(DialogResult.OK))
            {
                // Leave is detached while the text is validated here, so textBoxValue_Leave does
                // not run isValidDouble again during this check. It is attached again afterwards.
                textBoxValue.Leave -= new EventHandler(textBoxValue_Leave);
                // When the dialog closes with anything other than OK, TheText keeps the default
                // that Setup stored, or the last value Leave accepted.
                TheText = textBoxValue.Text.Trim();
                if (string.IsNullOrWhiteSpace(TheText))
                    this.DialogResult = DialogResult.Cancel;
                else if (!isValidDouble(textBoxValue.Text)) this.DialogResult = DialogResult.Cancel;
                textBoxValue.Leave += new EventHandler(textBoxValue_Leave);
            }
        }

        protected override void OnHandleDestroyed(EventArgs e)
        {
            // Mono makes this box the owner of the message boxes it shows: disposed as it closes, they
            // do not lay the box out from the finalizer thread.
            foreach (Form owned in this.OwnedForms) owned.Dispose();
            base.OnHandleDestroyed(e);
        }

        private void Setup()
        {
            // Mono's finalizer would dispose an undisposed box off the UI thread, where it has nothing to free.
            GC.SuppressFinalize(this);
            if (!String.IsNullOrWhiteSpace (TheTitle)) this.Text = TheTitle;
            if (!String.IsNullOrWhiteSpace(TheHeader)) labelHeader.Text = TheHeader;

            if (!String.IsNullOrWhiteSpace(TheDefault))
            {
                textBoxValue.Text = TheDefault;
                // Seeds TheText so getTextValue returns the default when the user never edits or
                // confirms.
                TheText = TheDefault;
            }
            this.Refresh();


        }




        /// <summary>
        /// Always returns true in text mode. In numeric mode it returns false when parsing fails or
        /// the value is out of range. It also updates labelRange and TheText, and it can reset
        /// DialogResult through DisplayOutOfRangeMessage.
        /// </summary>
        private bool isValidDouble(String value)
        {
            bool flag = true;
            labelRange.Text = "";
            labelRange.Visible = false;
            if (isDouble)
            {
                double returnValue = Int32.MinValue;
                flag = Double.TryParse(value, out returnValue);
                if (flag)
                {
                    showInvalidNumber = true;
                    flag = returnValue >= minValue && returnValue <= maxValue;
                    // AllowOutOfRangeValues widens the accepted range to 0 up to, but not
                    // including, twice the maximum. With min 1 and max 10, 15 is accepted, but 20
                    // and -1 are not.
                    if (!flag && allowOutOfRangeValues)
                    {
                        if (returnValue >= 0 && returnValue < 2*maxValue)
                            flag = true;
                    }
                    if (!flag)
                    {
                        string moreText = "";
                        if (allowZero)
                        {
                            if (minValue > 0)
                                moreText = "0 or ";
                        }
                        // The "#" format drops decimals and prints 0 as an empty string. For
                        // example, 25 with min 1 and max 10 (zero not allowed) reads "25 is out of
                        // range (1 to 10)".
                        string outOfRange = returnValue.ToString("###,###,###,###,###") + " is out of range (" + moreText + minValue.ToString() + " to "  + maxValue.ToString("###,###,###,###,###") + ")";
                        if (!allowZero)
                            outOfRange = outOfRange.Replace("(0 to", "(1 to");
                        labelRange.Text = outOfRange;
                        labelRange.Visible = true;
                        labelRange.Refresh();
                        // Clears TheText so a rejected number cannot be read as the result.
                        TheText = "";
                        DisplayOutOfRangeMessage(outOfRange);
                    }
                    else
                    {
                        if (roundDecimals >= 0)
                            returnValue = Math.Round(returnValue, roundDecimals, MidpointRounding.AwayFromZero);
                        // Writes the rounded value back to the box, so with 2 decimals "3.14159"
                        // becomes "3.14".
                        textBoxValue.Text = returnValue.ToString();
                        TheText = textBoxValue.Text;
                    }
                }
                else if (showInvalidNumber)
                {
                    // Each branch names the first suspicious separator found; the message box
                    // appears only when parsing has failed.
                    if (value.Contains("/"))
                        MessageBox.Show("Invalid number format (/):");
                    else if (value.Contains(","))
                        MessageBox.Show("Invalid number format (,):");
                    else if (value.Contains(";"))
                        MessageBox.Show("Invalid number format (;):");
                    else
                        MessageBox.Show("Invalid number format: " + value);
                    showInvalidNumber = false;
                }

            }
            return flag;
        }


        private void textBoxValue_Leave(object sender, EventArgs e)
        {
            // A numeric value has already been rounded and stored by isValidDouble. In text mode
            // this stores the untrimmed text.
            if (isValidDouble(textBoxValue.Text))
                TheText = textBoxValue.Text;
        }

        private void textBoxValue_KeyDown(object sender, KeyEventArgs e)
        {
 

            if (e.KeyCode == Keys.Return)
            {
                // KeyUp and Leave are detached so that this Enter press and the focus change as
                // the dialog closes do not run isValidDouble a second time.
                textBoxValue.KeyUp -= new KeyEventHandler(textBoxValue_KeyUp);
                textBoxValue.Leave -= new EventHandler(textBoxValue_Leave);

                // OK is set before validating, so a switch to None by DisplayOutOfRangeMessage
                // shows that the dialog must stay open.
                this.DialogResult = DialogResult.OK;

                if (isDouble)
                {
                    bool isValidNumber = isValidDouble(textBoxValue.Text);
                    if (this.DialogResult.Equals (DialogResult.None))
                        //we are not Closing the InputBox;
                        return;

                    if (!isValidNumber)
                    {
                        TheText = "";
                        this.DialogResult = DialogResult.Cancel;
                    }
                    else
                        TheText = textBoxValue.Text;
                }
                else
                {
                    TheText = textBoxValue.Text;
                }
                // FormClosing still runs after this and validates again when the result is OK.
                this.Close();
            }
            
        }

        private void textBoxValue_KeyUp(object sender, KeyEventArgs e)
        {
            // Key value 13 is Enter; this handler re-validates numeric input without closing the
            // dialog.
            if (e.KeyValue == 13 && isDouble)
            {
                isValidDouble(textBoxValue.Text);
            }

        }

        /// <summary>
        /// The designer gives this button a DialogResult of OK, which is applied before the Click
        /// handler runs. Setting None here overrides that and keeps the modal dialog open.
        /// </summary>
        private void buttonAccept_Click(object sender, EventArgs e)
        {
            string outVal = textBoxValue.Text.Trim();
            if (String.IsNullOrWhiteSpace(outVal))
            {
                string message = "Invalid input:: The input text may not be blank.";
                if (isDouble)
                    message = message.Replace("input:", "number:").Replace ("text", "value");
                MessageBox.Show(message);
                this.DialogResult = DialogResult.None;
            }
            else if (isDouble)
            {
                if (isValidDouble(textBoxValue.Text))
                    this.DialogResult = DialogResult.OK;
                else
                    this.DialogResult = DialogResult.None;
            }
            else
                this.DialogResult = DialogResult.OK;
        }

        private void buttonHelp_Click(object sender, EventArgs e)
        {

            // The help cursor is shown while the list opens; ShowHelp restores the default cursor
            // afterwards.
            Cursor.Current = Cursors.Help;
            ShowHelp();
        }

        private void buttonHelp_MouseEnter(object sender, EventArgs e)
        {
            Button currentButton = (sender as Button); 
            // The color is set on the sender so hovering highlights the help button; MouseLeave
            // restores the inactive color.
            currentButton.BackColor = SystemColors.GradientActiveCaption;
        }

        private void buttonHelp_MouseLeave(object sender, EventArgs e)
        {
            Button currentButton = (sender as Button);
            currentButton.BackColor = SystemColors.GradientInactiveCaption;
        }
    }
}

/*
 * Lets the user pick or type a manure source name and pick its type, and hands the result back
 * through SourceNameOut, SourceType and SourceIsNew. Init fills both combo boxes from the caller's
 * lists and attaches the owner-draw handler; until it runs, the boxes are empty. Picking or typing
 * a known name looks up its type through the parallel lists MySourceNames and MySourceTypes and
 * locks the type box. Picking a type fills an empty name box with a name built from the type. Save
 * trims the name and matches it case-insensitively against existing names. It validates only new
 * names and strips the display suffix from the type before closing with OK.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using SnapPlus.Utility;

namespace SnapPlusV2.Dialogs
{
    public partial class DialogManureSourceNames : Form
    {
        /// <summary>
        /// Parallel to theSourceType: theSourceName[i] is theSourceType[i] + theDesc[i], for
        /// example "Dairy, solid (pack)". These labels replace the bare type text in the type box
        /// and are stripped back off on Save.
        /// </summary>
        public List<string> theDesc = new List<string>();
        public List<string> theSourceType = new List<string>();
        public List<string> theSourceName = new List<string>();
        /// <summary>
        /// Parallel lists from Init, where MySourceTypes[i] is the type of MySourceNames[i]. Init
        /// assigns the caller's list objects to them.
        /// </summary>
        public List<string> MySourceNames = new List<string>();
        public List<string> MySourceTypes = new List<string>();

        /// <summary>
        /// Inserted at index 0 of the type list; committing it clears the name box.
        /// </summary>
        public const string defaultType = "Please select a type";
        public string SourceNameIn { get; set; }
        public string SourceNameOut { get; set; }
        public string SourceType { get; set; }
        public bool SourceIsNew { get; set; }
        public int cropYear = 2018;

        /// <summary>
        /// Builds the two relabelled dairy types and adds a second line to the name label.
        /// </summary>
        public DialogManureSourceNames()
        {
            InitializeComponent();
            SourceNameIn = "";
            SourceNameOut = "";
            SourceType = "";
            SourceIsNew = false;

            theDesc.Add(" (pack)");
            theDesc.Add(" (daily haul)");

            theSourceType.Add("Dairy, solid");
            theSourceType.Add("Dairy, semi-solid");

            theSourceName.Add(theSourceType[0] + theDesc[0]);
            theSourceName.Add(theSourceType[1] + theDesc[1]);

            labelName.Text += "\r\n(or enter new source name)";
        }

        /// <summary>
        /// Returns false and changes nothing when typeList is empty. Otherwise it inserts
        /// defaultType at index 0 of the caller's own typeList before filling the box.
        /// </summary>
        public bool Init(List<string> nameList, List<string> nameTypeList, List<string> typeList, string theName, string theType)
        {
            bool isOK = false;
            if (typeList.Count < 1) return isOK;
            typeList.Insert(0, defaultType);
            isOK = true;

            SourceNameIn = theName;
            SourceType = theType;

            MySourceNames = nameList;
            MySourceTypes = nameTypeList;

            #region reload combobox
            comboBoxName.Items.Clear();
            foreach (string s in nameList) comboBoxName.Items.Add(s);
            // IndexOf gives -1 when theName is not in the list, so nothing is selected here and
            // the fallback below picks the first item.
            comboBoxName.SelectedIndex = nameList.IndexOf(SourceNameIn);
            comboBoxName.DropDownWidth = SnapPlus.Utility.Controls.GetDropDownWidth(comboBoxName);

            comboBoxType.Items.Clear();
            foreach (string s in typeList) comboBoxType.Items.Add(s);
            // Matching runs before the relabelling further down, so theType must be the bare type
            // text (for example "Dairy, solid"), not the suffixed label.
            comboBoxType.SelectedIndex = typeList.IndexOf(SourceType);
            comboBoxType.DropDownWidth = SnapPlus.Utility.Controls.GetDropDownWidth(comboBoxType);
            #endregion
            #region init comboboxes
            // Owner drawing lets comboBox_DrawItem show a tooltip next to the highlighted item.
            comboBoxType.DrawMode = DrawMode.OwnerDrawFixed;
            comboBoxType.DrawItem += new DrawItemEventHandler(comboBox_DrawItem);

            comboBoxType.SelectionChangeCommitted -= new EventHandler(comboBoxType_SelectionChangeCommitted);
            comboBoxName.SelectionChangeCommitted -= new EventHandler(comboBoxName_SelectionChangeCommitted);
            // Handlers are detached while the first items are selected so that these programmatic
            // selections do not run the name/type syncing logic. The first items are used only
            // when theName or theType did not select an entry above.
            if (comboBoxType.SelectedIndex >= 0) { }
            else if (comboBoxType.Items.Count > 0) comboBoxType.SelectedItem = comboBoxType.Items[0];
            else comboBoxType.SelectedIndex = -1;
            if (comboBoxName.SelectedIndex >= 0) { }
            else if (comboBoxName.Items.Count > 0) comboBoxName.SelectedItem = comboBoxName.Items[0];
            else comboBoxName.SelectedIndex = -1;
            comboBoxType.SelectionChangeCommitted += new EventHandler(comboBoxType_SelectionChangeCommitted);
            comboBoxName.SelectionChangeCommitted += new EventHandler(comboBoxName_SelectionChangeCommitted);

            // Swaps each bare dairy type for its suffixed label in place, so "Dairy, solid"
            // appears as "Dairy, solid (pack)". Types not in the list are left alone.
            string s1 = theSourceType[0];
            int ix = comboBoxType.Items.IndexOf(s1);
            if (ix >= 0) comboBoxType.Items[ix] = theSourceName[0];
            s1 = theSourceType[1];
            ix = comboBoxType.Items.IndexOf(s1);
            if (ix >= 0) comboBoxType.Items[ix] = theSourceName[1];
            #endregion
            // Focus starts on the type box.
            ActiveControl = comboBoxType;
            return isOK;
        }

        #region custom methods
        /// <summary>
        /// F1 and the title-bar help button open the same help topic.
        /// </summary>
        private void DialogManureSourceNames_HelpRequested(object sender, HelpEventArgs hlpevent)
        {
            string topicName = "545";
            HelpTopics.SnapPlusHelp(this, topicName);
        }
        private void DialogManureSourceNames_HelpButtonClicked(object sender, CancelEventArgs e)
        {
            string topicName = "545";
            HelpTopics.SnapPlusHelp(this, topicName);
        }
        #endregion custom methods

        /// <summary>
        /// Trims srcName and compares it case-insensitively with every name item. On a match it
        /// rewrites srcName to the stored spelling, so "  dairy solid " becomes "Dairy Solid" and
        /// the method returns false.
        /// </summary>
        bool isNewSource(ref string srcName)
        {
            bool isNew = true;

            srcName = srcName.Trim();
            foreach (string s in comboBoxName.Items)
            {
                if (srcName.Equals(s, StringComparison.OrdinalIgnoreCase))
                {
                    srcName = s;
                    isNew = false;
                    break;
                }
            }
            return isNew;
        }
        #region buttons
        private void buttonSave_Click(object sender, EventArgs e)
        {
            // An empty or blank name only shows a message and keeps the dialog open.
            string s = comboBoxName.Text;
            Parsers.Data.TrimIt(ref s);
            if (s.Length > 0)
            {
                SourceIsNew = isNewSource(ref s);
                string errMsg = "";
                bool isValid = Validity.isValidName(s, out errMsg);
                // A name that fails validation only with a date/time format message is accepted
                // anyway.
                if (!isValid) isValid = errMsg.Contains("date/time format");
                // Only new names are rejected on failed validation; an existing name is saved even
                // if it would not pass.
                if (SourceIsNew && !isValid)
                {
                    MessageBox.Show(errMsg + "  Select or enter a valid source name or Cancel.");
                    SourceIsNew = false;
                }
                else
                {
                    SourceNameOut = s;
                    SourceType = comboBoxType.Text;
                    // Strips the display suffix, so "Dairy, semi-solid (daily haul)" is returned
                    // as "Dairy, semi-solid".
                    SourceType = SourceType.Replace(theDesc[0], "");
                    SourceType = SourceType.Replace(theDesc[1], "");

                    DialogResult = DialogResult.OK;
                    Close();
                }
            }
            else
            {
                MessageBox.Show("The source is missing. Select or enter a valid source name or Cancel.");
            }
        }
        #region manure source types
        /// <summary>
        /// Draws each item's text itself. The tooltip sits beside the highlighted item: items
        /// starting with "High NH4" get a dry-matter note, all others an empty tip.
        /// </summary>
        private void comboBox_DrawItem(object sender, DrawItemEventArgs e)
        {
            ComboBox comboBox = sender as ComboBox;
            if (e.Index < 0 || e.Index >= comboBox.Items.Count) return;

            string text = comboBox.GetItemText(comboBox.Items[e.Index]);
            // Blank items are not drawn at all.
            if (string.IsNullOrWhiteSpace(text)) return;

            string tipText = "";
            if (text.StartsWith("High NH4"))
                tipText = "(>75% NH4-N and < 2% Dry Matter)";

            e.DrawBackground();
            using (SolidBrush brush = new SolidBrush(e.ForeColor))
            {
                e.Graphics.DrawString(text, e.Font, brush, e.Bounds);
            }

            if ((e.State & DrawItemState.Selected) == DrawItemState.Selected)
            {
                toolTip1.Show(tipText, comboBox, e.Bounds.Right, e.Bounds.Bottom);
            }
            else
            {
                toolTip1.Hide(comboBox);
            }
            e.DrawFocusRectangle();
        }
        private void comboBoxType_SelectionChangeCommitted(object sender, EventArgs e)
        {
            ComboBox comboBoxType = sender as ComboBox;
            if (comboBoxType.SelectedItem == null) return;
            string s = comboBoxType.SelectedItem.ToString();
            if (string.IsNullOrWhiteSpace(s)) return;

            // Choosing the placeholder clears any name.
            if (s.Equals(defaultType))
            {
                comboBoxName.SelectedIndex = -1;
                comboBoxName.Text = "";
            }
            else
            {
                // Builds a candidate name from the type. Commas and the suffix are removed, so
                // "Dairy, solid (pack)" becomes "Dairy solid" before Wordify; "High NH4" types
                // skip Wordify, and "semi" is capitalised.
                string t = s.Replace(",", "");
                ComboBox comboBox = comboBoxName;
                string name = comboBox.Text;

                t = t.Replace(theDesc[0], "");
                t = t.Replace(theDesc[1], "");
                if (!t.StartsWith("High NH4")) t = Classes.Wordify(t);
                t = t.Replace("semi", "Semi");

                int ix = comboBox.Items.IndexOf(t);

                // The derived name is typed in only when the name box is blank. When a name is
                // already selected, the derived name is selected instead, but only if it is an
                // existing item.
                if (string.IsNullOrWhiteSpace(name))
                {
                    comboBox.Text = t;
                }
                else if (comboBox.SelectedItem != null && ix >= 0 && ix < comboBox.Items.Count)
                {
                    comboBox.SelectedItem = comboBox.Items[ix];
                }
            }
        }
        #endregion manure source types
        /// <summary>
        /// Sets the type of the chosen existing name, mapping a bare dairy type to its suffixed
        /// label. It then disables the type box so that type cannot be changed. Setting
        /// SelectedItem in code does not raise SelectionChangeCommitted, so the type handler does
        /// not run from here.
        /// </summary>
        private void comboBoxName_SelectionChangeCommitted(object sender, EventArgs e)
        {
            string s = comboBoxName.SelectedItem.ToString();
            int ix = MySourceNames.IndexOf(s);
            if (ix >= 0)
            {
                string t = MySourceTypes[ix];
                if (t.Equals(theSourceType[0])) t = theSourceName[0];
                if (t.Equals(theSourceType[1])) t = theSourceName[1];
                int jx = comboBoxType.Items.IndexOf(t);
                if (jx >= 0)
                {
                    comboBoxType.SelectedItem = comboBoxType.Items[jx];
                    comboBoxType.Enabled = false;
                }
            }
        }
        /// <summary>
        /// Does the same lookup on the typed text with an exact, case-sensitive match. Text that is
        /// not a known name, or whose type is not in the list, re-enables the type box.
        /// </summary>
        private void comboBoxName_KeyUp(object sender, KeyEventArgs e)
        {
            string s = comboBoxName.Text;

            int ix = MySourceNames.IndexOf(s);
            if (ix >= 0)
            {
                string t = MySourceTypes[ix];
                if (t.Equals(theSourceType[0])) t = theSourceName[0];
                if (t.Equals(theSourceType[1])) t = theSourceName[1];
                int jx = comboBoxType.Items.IndexOf(t);
                if (jx >= 0)
                {
                    comboBoxType.SelectedItem = comboBoxType.Items[jx];
                    comboBoxType.Enabled = false;
                }
                else comboBoxType.Enabled = true;
            }
            else
                comboBoxType.Enabled = true;
        }
        #region Nitrification Inhibitors
        /// <summary>
        /// The checkbox starts hidden. Checking it appends " Nitr. Inhib." to the selected name
        /// once and shows a notice each time it is checked; unchecking does nothing.
        /// </summary>
        private void checkBoxNI_CheckedChanged(object sender, EventArgs e)
        {
            if (checkBoxNI.Checked)
            {
                if (comboBoxName.SelectedItem != null)
                {
                    string s = comboBoxName.SelectedItem.ToString();
                    if (!string.IsNullOrWhiteSpace(s) && !s.EndsWith(" Nitr. Inhib."))
                    {
                        comboBoxName.Text += " Nitr. Inhib.";
                    }
                }
                MessageBox.Show(this, @"You are indicating that this manure will be applied with a nitrification inhibitor", @"Manure - Nitrification Inhibitors",
                    MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }
        #endregion
        #endregion buttons
    }
}

/*
 * Helper routines for the batch exerciser form. They build caption and summary text, read and set
 * checks in CheckedListBox and RadioButton groups, and turn the chosen seasons and incorporation
 * methods into short hyphen-joined codes. They also number grid rows and move a grid's current
 * row. The code builders read choices through GetSelectedItems, so each control's displayed text
 * decides the code it contributes. When the public form field is set, SetBatchGridCurrentRow runs
 * its grid change through that form's Invoke; otherwise it runs on the calling thread. GetAbout
 * shows the executing assembly's file time and version in a message box.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Linq;
using System.Reflection;
using System.IO;
using System.Runtime.InteropServices;

namespace SnapPlus.Models.Exerciser.BatchProcesssing
{
    public class BatchUtilities
    {
        #region constants
        /// <summary>
        /// TAB is four spaces rather than a tab character; CRLF is the Windows line break placed
        /// before each listed value.
        /// </summary>
        const string TAB = "    ";
        const string CRLF = "\r\n";

        private const uint NULL_STATE = 9999;
        #endregion

        #region SetThreadExecutionState API
        /// <summary>
        /// Win32 SetThreadExecutionState flags: ES_SYSTEM_REQUIRED keeps the system from sleeping,
        /// and together with ES_CONTINUOUS the request stays in force until a later call changes
        /// it.
        /// </summary>
        internal static class NativeMethods
        {
            // avoid using enum for P/Invoke signatures that need unsigned DWORDs since C# and 
            // C++ treat enums differently.
            public const uint ES_SYSTEM_REQUIRED = 0x00000001;
            public const uint ES_CONTINUOUS = 0x80000000;

            [DllImport("kernel32.dll", EntryPoint = "SetThreadExecutionState")]
            public static extern uint SetThreadExecutionState(uint esFlags);
        }
        #endregion

        #region Properties
        /// <summary>
        /// When set, SetBatchGridCurrentRow marshals its grid update through this form's Invoke;
        /// when null, the update runs on the calling thread.
        /// </summary>
        public ModelsExerciser form = null;
        #endregion

        #region Constructors
        public BatchUtilities()
        { }
        #endregion

        #region Methods
        /// <summary>
        /// A single value goes on the title line after TAB. With two or more values, or none, each
        /// value starts its own CRLF-led, TAB-indented line, so an empty list yields just prefix
        /// plus title. For example, prefix "- ", title "Crops:" and values {"Corn"} give "- Crops:
        /// Corn".
        /// </summary>
        public string GetTitleAndValues(string prefix, string title, List<string> values)
        {
            string text = prefix + title;
            if (values.Count == 1)
            {
                text += TAB + values[0];
            }
            else
            {
                foreach(string v in values)
                {
                    text += CRLF + TAB + v;
                }
            }

            return text;
        }

        /// <summary>
        /// The box title is chosen by isTmdlRun. Any failure while reading the assembly replaces
        /// the text with the exception message, so the message box is shown either way.
        /// </summary>
        public void GetAbout(bool isTmdlRun)
        {
            string title = "";
            if (isTmdlRun)
            {
                title = "TMDL batch program informatiom";
            }
            else
            {
                title = "Batch program informatiom";
            }

            string message;
            string CRLF = "\r\n";
            string BULLET = "•   ";
            try
            {
                Assembly assembly = Assembly.GetExecutingAssembly();
                DateTime created = new FileInfo(assembly.Location).LastWriteTime;
                AssemblyName name = assembly.GetName();
                Version version = name.Version;
                // The build number is split at the thousands: the part above is added to 2000 as
                // the year, and the part below counts days into that year. Build 24123 gives doy
                // 24 and rdays 123, so versionDate is the 123rd day of year 2000 plus 24.
                int doy = (int)Math.Truncate(version.Build / 1000.0);
                int year = 2000 + doy;
                int days = doy * 1000;
                int rdays = version.Build - days;
                DateTime versionDate = new DateTime(year, 1, 1);
                versionDate = versionDate.AddDays(rdays - 1);
                // version.Revision / 100 is integer division done before the double conversion, so
                // Revision 1530 adds 15 hours and the last two digits are dropped.
                double hours = version.Revision / 100;
                versionDate = versionDate.AddHours(hours);

                // get the from the AssemblyInfo data
                message = "Created:     " + created.ToString()
                    + CRLF + CRLF
                    + "Version info:" + CRLF + BULLET + "Number        " + version.ToString()
                    + CRLF + BULLET + "Date       " + versionDate.ToString();
            }
            catch (Exception ex)
            {
                message = "Falure getting assembly information." + CRLF + ex.Message;
            }

            MessageBox.Show(message, title, MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        /// <summary>
        /// Returns the text of each checked item in the list box's checked order, or an empty list
        /// when none are checked.
        /// </summary>
        public List<string> GetSelectedItems(CheckedListBox checkbox)
        {
            List<string> names = new List<string>();
            foreach (var a in checkbox.CheckedItems)
            {
                names.Add(a.ToString());
            }
            return names;
        }

        /// <summary>
        /// Checks each list item whose text exactly matches an entry in names, and returns those
        /// matched names in list order; names with no matching item are dropped. ClearSelected
        /// removes only the highlight, so items already checked stay checked.
        /// </summary>
        public List<string> SetSelectedItems(CheckedListBox checkedlistbox, List<string> names)
        {
            List<string> names2 = new List<string>();
            checkedlistbox.ClearSelected();
            for (int n = 0; n < checkedlistbox.Items.Count; n++)
            {
                string name = checkedlistbox.Items[n].ToString();
                int t = names.FindIndex(f => f.Equals(name));
                if (t >= 0)
                {
                    checkedlistbox.SetItemChecked(n, true);
                    names2.Add(name);
                }
            }
            checkedlistbox.Refresh();
            return names2;
        }

        public void SetAllItems(CheckedListBox checkedlistbox, bool state)
        {
            for (int n = 0; n < checkedlistbox.Items.Count; n++)
            {
                checkedlistbox.SetItemChecked(n, state);
            }
            checkedlistbox.Refresh();
         }

        /// <summary>
        /// Unlike SetAllItems with false, this also clears the highlight selection before
        /// unchecking every item.
        /// </summary>
        public void ClearSelectedItems(CheckedListBox checkedlistbox)
        {
            checkedlistbox.ClearSelected();
            for (int n = 0; n < checkedlistbox.Items.Count; n++)
            {
                checkedlistbox.SetItemChecked(n, false);
            }
            checkedlistbox.Refresh();
        }

        /// <summary>
        /// Returns an empty string when isTmdl is false. Otherwise each checked season adds a code
        /// chosen by its first two letters, names matching no prefix add nothing, and the trailing
        /// hyphen is trimmed. For example, checked "Fall" and "Spring" give "F-Sp".
        /// </summary>
        public string GetAppSeasonsAbbr(bool isTmdl, CheckedListBox checkbox)
        {
            string abbr = "";
            if (isTmdl == false)
            {
                return abbr;
            }
            else
            {
                List<string> selected = GetSelectedItems(checkbox);
                foreach (string name in selected)
                {
                    if (name.StartsWith("Fa"))
                    {
                        abbr += "F-";
                    }
                    else if (name.StartsWith("Wi"))
                    {
                        abbr += "W-";
                    }
                    else if (name.StartsWith("Sp"))
                    {
                        abbr += "Sp-";
                    }
                    else if (name.StartsWith("Su"))
                    {
                        abbr += "Su-";
                    }
                    else if (name.StartsWith("Gr"))
                    {
                        abbr += "Graze-";
                    }
                }
                abbr = abbr.TrimEnd(new char[] { '-' });
                return abbr;
            }
        }

        /// <summary>
        /// Groups rates into comma-separated lines of ratesperline entries; with ratesperline of 1
        /// or less, the input list is returned as is. The loop runs rates.Count / ratesperline + 2
        /// times, and lines past the data come out as empty strings. For example, five rates at two
        /// per line give n = 3 and four lines: "a, b", "c, d", "e", "".
        /// </summary>
        public List<string> GetMultiRates(List<string> rates, int ratesperline)
        {
            if (ratesperline <= 1)
            {
                return rates;
            }

            List<string> ratesmultiline = new List<string>();
            int n = (rates.Count / ratesperline) + 1;
            int ndx = 0;
            for (int p=0; p <= n; p++)
            { 
                string line = "";
                for (int m = 0; m < ratesperline; m++)
                {
                    if (ndx < rates.Count)
                    {
                        line = line + rates[ndx++] + ", ";
                    }
                }
                //trim line
                line = line.Trim();
                // Trim removes the trailing space, and TrimEnd removes the last comma left by the
                // ", " separator.
                line = line.TrimEnd(new char[] { ',' });
                ratesmultiline.Add(line);
            }

            return ratesmultiline;
        }

        /// <summary>
        /// Returns the text of every checked button in the given order, or an empty list if none is
        /// checked.
        /// </summary>
        public List<string> GetSelectedItems(List<RadioButton> buttons)
        {
            List<string> names = new List<string>();
            foreach (var a in buttons)
            {
                if (a.Checked)
                {
                    names.Add(a.Text);
                }
            }
            return names;
        }

        /// <summary>
        /// Returns at most one name: the text of the first checked RadioButton directly in the
        /// group's Controls, or an empty list when none is checked. Other control types are
        /// ignored.
        /// </summary>
        public List<string> GetSelectedItems(GroupBox gb)
        {
            RadioButton rb = gb.Controls.OfType<RadioButton>().FirstOrDefault
                (n => n.Checked);
            List<string> names = new List<string>();
            if (rb != null)
            {
                names.Add(rb.Text);
            }
            return names;
        }

        /// <summary>
        /// Checks the first RadioButton whose text equals name exactly and returns it.
        /// </summary>
        public RadioButton SetSelectedItem(GroupBox gb, string name)
        {
            RadioButton rb = gb.Controls.OfType<RadioButton>().FirstOrDefault
                (n => n.Text.Equals(name));
            if (rb != null)
            {
                rb.Checked = true;
                rb.Refresh();
            }
            else
            {
                // When no button matches, nothing changes; every control is cast to RadioButton,
                // so a non-radio control in the group makes rb null and is not refreshed. The
                // method then returns the last control cast.
                for (int n = 0; n < gb.Controls.Count; n++)
                {
                    rb = gb.Controls[n] as RadioButton;
                    if (rb != null)
                    {
                        rb.Refresh();
                    }
                }
            }

            return rb;
        }

        /// <summary>
        /// Builds the liquid-solid-fertilizer incorporation code for a TMDL run, or an empty string
        /// otherwise. scenarios must have a checked button, since scenario[0] is read without a
        /// count check. A group with no checked button defaults to Unincorporated for liquid and
        /// solid, and to Incorporated for fertilizer. For example, scenario "Liquid", liquid
        /// "Injected" and nothing checked elsewhere give "Inj-na-Inc".
        /// </summary>
        public string GetAppIncorpAbbr(bool isTmdl, 
            GroupBox scenarios, GroupBox liquid, GroupBox solid, GroupBox fertilizer)
        {
            string abbr = "";
            if (isTmdl == false)
            {
                return abbr;
            }

            List<string> scenario = GetSelectedItems(scenarios);
            // A scenario containing "both" counts as both wet and solid, so neither manure slot
            // becomes "na".
            bool isWetTmdl = scenario[0].ToLower().Contains("slurry") || scenario[0].ToLower().Contains("liquid") || scenario[0].ToLower().Contains("both");
            bool isSolidTmdl = scenario[0].ToLower().Contains("solid") || scenario[0].ToLower().Contains("graz") || scenario[0].ToLower().Contains("both");
            
            List<string> liquidName = GetSelectedItems(liquid);
            List<string> solidName = GetSelectedItems(solid);
            List<string> fertName = GetSelectedItems(fertilizer);

            List<string> names = new List<string>();
            if (liquidName.Count > 0)
                names.Add(liquidName[0]);
            else
                names.Add("Unincorporated");
            if (solidName.Count > 0)
                names.Add(solidName[0]);
            else
                names.Add("Unincorporated");
            if (fertName.Count > 0)
                names.Add(fertName[0]);
            else
                names.Add("Incorporated");

            for(int n=0; n<names.Count; n++)
            {
                // Liquid slot shows "na" unless the scenario is slurry, liquid or both; solid slot
                // unless it is solid, grazing or both. Fertilizer is always named.
                if (n==0 && !isWetTmdl)
                {
                    abbr += "na-";
                }
                else if(n==1 && !isSolidTmdl)
                {
                    abbr += "na-";
                }
                else
                {
                    string name = names[n];
                    // Codes follow the first letters of the button text. "Un" is tested before
                    // "Incorp", so "Unincorporated" maps to "Un", and text matching no prefix
                    // gives "??".
                    if (name.StartsWith("Un"))
                    {
                        abbr += "Un-";
                    }
                    else if (name.StartsWith("Incorp"))
                    {
                        abbr += "Inc-";
                    }
                    else if (name.StartsWith("Inject"))
                    {
                        abbr += "Inj-";
                    }
                    else if (name.StartsWith("Sub"))
                    {
                        abbr += "Sub-";
                    }
                    else if (name.StartsWith("Gr"))
                    {
                        abbr += "Graze-";
                    }
                    else
                    {
                        abbr += "??-";
                    }
                }
            }

            abbr = abbr.TrimEnd(new char[] { '-' });
            return abbr;
         }

        /// <summary>
        /// Builds the same code as the other overload, with two differences: "both" no longer marks
        /// the scenario wet or solid, and a slot whose rate is exactly 0.0 always shows "na". rates
        /// is read by slot index, and slots beyond its length use rate 1, so they are not blanked.
        /// For example, rates {0, 5} with scenario "Solid" and nothing checked give "na-Un-Inc".
        /// </summary>
        public string GetAppIncorpAbbr(bool isTmdl, List<double> rates,
            GroupBox scenarios, GroupBox liquid, GroupBox solid, GroupBox fertilizer)
        {
            string abbr = "";
            if (isTmdl == false)
            {
                return abbr;
            }

            List<string> scenario = GetSelectedItems(scenarios);
            bool isWetTmdl = scenario[0].ToLower().Contains("slurry") || scenario[0].ToLower().Contains("liquid");
            bool isSolidTmdl = scenario[0].ToLower().Contains("solid") || scenario[0].ToLower().Contains("graz");

            List<string> liquidName = GetSelectedItems(liquid);
            List<string> solidName = GetSelectedItems(solid);
            List<string> fertName = GetSelectedItems(fertilizer);

            List<string> names = new List<string>();
            if (liquidName.Count > 0)
                names.Add(liquidName[0]);
            else
                names.Add("Unincorporated");
            if (solidName.Count > 0)
                names.Add(solidName[0]);
            else
                names.Add("Unincorporated");
            if (fertName.Count > 0)
                names.Add(fertName[0]);
            else
                names.Add("Incorporated");

            for (int n = 0; n < names.Count; n++)
            {
                double rate = 1;
                if (n < rates.Count)
                    rate = rates[n];

                if (rate.Equals(0.0))
                {
                    abbr += "na-";
                }
                else if (n == 0 && !isWetTmdl)
                {
                    abbr += "na-";
                }
                else if (n == 1 && !isSolidTmdl)
                {
                    abbr += "na-";
                }
                else
                {
                    string name = names[n];
                    if (name.StartsWith("Un"))
                    {
                        abbr += "Un-";
                    }
                    else if (name.StartsWith("Incorp"))
                    {
                        abbr += "Inc-";
                    }
                    else if (name.StartsWith("Inject"))
                    {
                        abbr += "Inj-";
                    }
                    else if (name.StartsWith("Sub"))
                    {
                        abbr += "Sub-";
                    }
                    else if (name.StartsWith("Gr"))
                    {
                        abbr += "Graze-";
                    }
                    else
                    {
                        abbr += "??-";
                    }
                }
            }

            abbr = abbr.TrimEnd(new char[] { '-' });
            return abbr;
        }

        /// <summary>
        /// Sizes the row headers to 47 pixels below 100 rows and 57 from 100 up. It then writes
        /// each row's 1-based index into its header cell and selects the first row when any exist.
        /// </summary>
        public void NumberBatchGridRows(DataGridView grid)
        {
            if (grid.Rows.Count < 100)
                grid.RowHeadersWidth = 47;
            else
                grid.RowHeadersWidth = 57;
            foreach (DataGridViewRow row in grid.Rows)
            {
                if (row.Index >= 0)
                {
                    row.HeaderCell.Value = string.Format("{0}", row.Index + 1);
                }
            }
            if (grid.Rows.Count>0)
                grid.Rows[0].Selected = true;
        }

        /// <summary>
        /// Makes the given row current by moving CurrentCell to its first cell, and selects it; an
        /// out-of-range row only refreshes the grid. Any exception is swallowed, so a grid with no
        /// columns fails without notice.
        /// </summary>
        private void InvokeSetBatchGridCurrentRow(DataGridView grid, int row)
        {
            try
            {
                if (row >= 0 && row < grid.Rows.Count)
                {
                    grid.CurrentCell = grid.Rows[row].Cells[0];
                    grid.Rows[row].Selected = true;
                }
                grid.Refresh();
            }
            catch (Exception)
            { }
        }

        /// <summary>
        /// Control.Invoke runs the update synchronously on the thread that owns form, so this may
        /// be called from a worker thread. Without form, the update runs directly and must then be
        /// on the grid's UI thread. Exceptions from Invoke are also swallowed.
        /// </summary>
        public void SetBatchGridCurrentRow(DataGridView grid, int row)
        {
            try
            {
                if (form != null)
                {
                    Action setCurrentRow = () => InvokeSetBatchGridCurrentRow(grid, row);
                    form.Invoke(setCurrentRow);
                }
                else
                {
                    InvokeSetBatchGridCurrentRow(grid, row);
                }
            }
            catch (Exception)
            { }
        }
        #endregion
    }
}

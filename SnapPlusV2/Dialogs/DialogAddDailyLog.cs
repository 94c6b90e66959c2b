/*
 * Collects one daily spreading log entry in a modal form. The caller constructs it, calls Init
 * with the dialog inputs and notice lines, shows it, and then reads the filled TDailyLogImport
 * through GetResults or log. Init copies the inputs into theInputs, loads every list, sets numeric
 * maxima and marks required inputs. The Accept handler and the field, application and soil
 * handlers all read theInputs, so Init must run before the user can interact. Accept copies the
 * controls into log, derives the rate, validates against the same maxima, and closes with OK only
 * when every check passes.
 */
using SnapPlus.Utility;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace SnapPlusV2.Dialogs
{
    public partial class DialogAddDailyLog : Form
    {
        /// <summary>
        /// Created once in the constructor and filled in place by each Accept click. It is
        /// overwritten even when validation then fails, and GetResults returns this same instance.
        /// </summary>
        public TDailyLogImport log { get; set; }
        private TDailyLogDialogInput theInputs { get; set; }
        private bool logStatus { get; set; }

        public DialogAddDailyLog()
        {
            InitializeComponent();

            log = new TDailyLogImport();

            dateTimePickerAppDate.Value = DateTime.Now;

            // In a NumericUpDown, Controls[0] is the up/down button strip and Controls[1] is the
            // edit box. Hiding the buttons leaves typed entry only, and MaxLength 7 caps how many
            // characters can be typed for loads and volume.
            numericUpDownAcresApplied.Controls[0].Visible = false;
            numericUpDownNumberOfLoads.Controls[0].Visible = false;
            numericUpDownSpreaderVolume.Controls[0].Visible = false;

            ((TextBox)numericUpDownNumberOfLoads.Controls[1]).MaxLength = 7;
            ((TextBox)numericUpDownSpreaderVolume.Controls[1]).MaxLength = 7;
        }

        public void Init(TDailyLogDialogInput inputs, List<string> notice)
        {
            theInputs = inputs;

            // Non-CAFO forms hide the notice panel and shrink by its designer height of 200, so no
            // empty gap remains.
            if (inputs.IsCafo == false)
            {
                panelNotice.Visible = false;
                this.Height = this.Height - 200;
            }

            // A five-entry notice uses entries 0, 2 and 4 and skips 1 and 3. A three-entry notice
            // maps in order. Any other count leaves the designer placeholder text.
            if (notice.Count == 5)
            {
                labelNotice.Text = notice[0];
                labelNote1.Text = notice[2];
                labelNote2.Text = notice[4];
            }
            else if (notice.Count == 3)
            {
                labelNotice.Text = notice[0];
                labelNote1.Text = notice[1];
                labelNote2.Text = notice[2];
            }

            // The Info background marks required inputs. Driver and weather get it only for CAFO
            // below, matching the CAFO-only checks in Accept.
            numericUpDownAcresApplied.BackColor = SystemColors.Info;
            numericUpDownSpreaderVolume.BackColor = SystemColors.Info;
            numericUpDownNumberOfLoads.BackColor = SystemColors.Info;

            dateTimePickerAppDate.CalendarMonthBackground = SystemColors.Info;
            // A failed TryParse resets dt to its default, so the picker value (today from the
            // constructor) is restored. A parsed date must lie within the picker's 1981–2100
            // range, or assigning Value throws.
            DateTime dt = dateTimePickerAppDate.Value;
            if (!DateTime.TryParse(inputs.ApplicationDate, out dt))
                dt = dateTimePickerAppDate.Value;
            dateTimePickerAppDate.Value = dt;

            if(theInputs.IsCafo)
            {
                labelDriver.Font = new Font(labelWeather.Font, FontStyle.Bold);
                labelWeather.Font = new Font(labelWeather.Font, FontStyle.Bold);

                comboBoxDriver.BackColor = SystemColors.Info;
                textBoxWeather.BackColor = SystemColors.Info;
            }

            // These limits are checked again in Accept. Lowering Maximum below the current Value
            // clamps the Value down to it.
            numericUpDownAcresApplied.Maximum = (decimal)theInputs.AcresAppliedMax;
            numericUpDownNumberOfLoads.Maximum = (decimal)theInputs.LoadsMax;
            numericUpDownSpreaderVolume.Maximum = (decimal)theInputs.SpreaderVolumeMax;

            comboBoxApplication.Items.Clear();
            foreach (string str in theInputs.ApplicationList)
                comboBoxApplication.Items.Add(str);

            comboBoxApplication.DropDownWidth = SnapPlus.Utility.Controls.GetDropDownWidth(comboBoxApplication);

            // Selecting the first item keeps a non-empty list from starting blank, which Accept
            // would reject.
            if (comboBoxApplication.Items.Count > 0)
                comboBoxApplication.SelectedItem = comboBoxApplication.Items[0];

            comboBoxDriver.Items.Clear();
            foreach (string str in theInputs.DriverList)
                comboBoxDriver.Items.Add(str);

            comboBoxDriver.DropDownWidth = SnapPlus.Utility.Controls.GetDropDownWidth(comboBoxDriver);

            if (comboBoxDriver.Items.Count > 0)
                comboBoxDriver.SelectedItem = comboBoxDriver.Items[0];

            comboBoxFieldID.Items.Clear();
            foreach (string str in theInputs.FieldList)
                comboBoxFieldID.Items.Add(str);

            comboBoxFieldID.DropDownWidth = SnapPlus.Utility.Controls.GetDropDownWidth(comboBoxFieldID);

            // FieldAcresList is indexed in parallel with FieldList. Only a single field is
            // auto-selected with its acreage; with several fields the user must pick one.
            if (comboBoxFieldID.Items.Count == 1)
            {
                comboBoxFieldID.SelectedItem = comboBoxFieldID.Items[0];
                numericUpDownAcresApplied.Value = (decimal)inputs.FieldAcresList[0];
            }

            comboBoxManureSource.Items.Clear();
            foreach (string str in theInputs.ManureSourceList)
                comboBoxManureSource.Items.Add(str);

            comboBoxManureSource.DropDownWidth = SnapPlus.Utility.Controls.GetDropDownWidth(comboBoxManureSource);

            if (comboBoxManureSource.Items.Count > 0)
                comboBoxManureSource.SelectedItem = comboBoxManureSource.Items[0];

            comboBoxSoilConditions.Items.Clear();
            foreach (string str in theInputs.SoilConditionsList)
                comboBoxSoilConditions.Items.Add(str);

            comboBoxSoilConditions.DropDownWidth = SnapPlus.Utility.Controls.GetDropDownWidth(comboBoxSoilConditions);

            if (comboBoxSoilConditions.Items.Count > 0)
                comboBoxSoilConditions.SelectedItem = comboBoxSoilConditions.Items[0];

        }

        private void buttonAccept_Click(object sender, EventArgs e)
        {
            string msg = string.Empty;
            double rate = 0;

            double loads = (double)numericUpDownNumberOfLoads.Value;
            double spreaderVol = (double)numericUpDownSpreaderVolume.Value;
            double acres = (double)numericUpDownAcresApplied.Value;

            // Rate is total volume per acre, rounded to one decimal. Example: 10 loads × 3000 =
            // 30000, divided by 12.5 acres gives 2400.0.
            double calc = loads * spreaderVol;
            if (acres > 0)
                rate = Math.Round((calc / acres), 1);

            // A rate that rounds to zero also zeroes loads, so validation reports it. Example: 1
            // load × 1 / 1000 acres = 0.001, which rounds to 0.0, so loads becomes 0 and "Loads
            // out of range" is shown.
            if(loads <= 0 || rate <= 0)
            {
                rate = 0;
                loads = 0;
            }

            log.AcresApplied = Convert.ToDouble(numericUpDownAcresApplied.Value);
            log.Loads = loads;
            log.Rate = rate;
            log.SpreaderVolume = Convert.ToDouble(numericUpDownSpreaderVolume.Value);

            // For the DropDownList combos, Text is the selected item or empty, so an empty string
            // here means nothing was chosen.
            string appStr = comboBoxApplication.Text;
            Parsers.Data.TrimIt(ref appStr);
            log.Application = appStr;

            DateTime dt = dateTimePickerAppDate.Value;
            log.ApplicationDate = dateTimePickerAppDate.Value.ToString("yyyy-MM-dd");

            string driverStr = comboBoxDriver.Text;
            Parsers.Data.TrimIt(ref driverStr);
            log.Driver = driverStr;

            string fieldStr = comboBoxFieldID.Text;
            Parsers.Data.TrimIt(ref fieldStr);
            log.FieldID = fieldStr;

            string notesStr = textBoxNotes.Text;
            Parsers.Data.TrimIt(ref notesStr);
            log.Notes = notesStr;

            string manureStr = comboBoxManureSource.Text;
            Parsers.Data.TrimIt(ref manureStr);
            log.NutrientSource = manureStr;

            string soilStr = comboBoxSoilConditions.Text;
            Parsers.Data.TrimIt(ref soilStr);
            log.SoilConditions = soilStr;

            string weatherStr = textBoxWeather.Text;
            Parsers.Data.TrimIt(ref weatherStr);
            log.Weather = weatherStr;

            logStatus = true;

            // Every check runs and appends a tab-indented line, so the user sees all problems at
            // once. Acres are tested against AcresAppliedMax, not against the selected field's
            // acreage.
            if (log.AcresApplied <= 0 || log.AcresApplied > theInputs.AcresAppliedMax)
            {
                msg += "\r\n\tAcres out of range";
            }
            if (log.Loads <= 0 || log.Loads > theInputs.LoadsMax)
            {
                msg += "\r\n\tLoads out of range";
            }
            if (log.SpreaderVolume <= 0 || log.SpreaderVolume > theInputs.SpreaderVolumeMax)
            {
                msg += "\r\n\tSpreader Volume out of range";
            }
            if (string.IsNullOrEmpty(log.Application))
            {
                msg += "\r\n\tApplication not set";
            }
            if (string.IsNullOrEmpty(log.FieldID))
            {
                msg += "\r\n\tFieldID not set";
            }
            if (string.IsNullOrEmpty(log.NutrientSource))
            {
                msg += "\r\n\tNutrient Source not set";
            }
            if (string.IsNullOrEmpty(log.SoilConditions))
            {
                msg += "\r\n\tSoil Conditions not set";
            }
            // Driver and weather are required only for CAFO.
            if (theInputs.IsCafo)
            {
                if (string.IsNullOrEmpty(log.Driver))
                {
                    msg += "\r\n\tDriver not set";
                }
                if (string.IsNullOrEmpty(log.Weather))
                {
                    msg += "\r\n\tWeather not set";
                }
            }

            // With no messages the dialog returns OK. Otherwise it stays open for correction, and
            // log keeps the rejected values until the next Accept.
            if (string.IsNullOrEmpty(msg))
            {
                DialogResult = DialogResult.OK;
                Close();
            }
            else
            {
                MessageBox.Show(this, "Values are missing:" + msg);
                logStatus = false;
            }

        }

        /// <summary>
        /// Fires only on user selection. The index must also be valid in the parallel acres list.
        /// </summary>
        private void comboBoxFieldID_SelectionChangeCommitted(object sender, EventArgs e)
        {
            int i = comboBoxFieldID.SelectedIndex;

            if (i < 0 || i >= theInputs.FieldAcresList.Count)
                return;

            // The Value drops to Minimum before the range changes, then rises to the field's full
            // acreage. Example: a 40.5-acre field sets both Maximum and Value to 40.5.
            numericUpDownAcresApplied.Value = numericUpDownAcresApplied.Minimum;
            numericUpDownAcresApplied.Maximum = (decimal)theInputs.FieldAcresList[i];
            numericUpDownAcresApplied.Value = (decimal)theInputs.FieldAcresList[i];
        }

        /// <summary>
        /// Explains the drag-hose convention: volume 1 and loads equal to total gallons, so rate
        /// becomes gallons per acre.
        /// </summary>
        private void buttonDragHose_Click(object sender, EventArgs e)
        {
            string str = "When applying from a pit with a drag hose,\r\n" +
                         "    set the 'Spreader Volume' to 1 gallon then \r\n" +
                         "    set the 'Number of Loads' to the total number of gallons\r\n" +
                         "    applied to the field.";

            MessageBox.Show(str);
        }

        /// <summary>
        /// Opens the help topic for this dialog by its fixed topic ID.
        /// </summary>
        private void DialogAddDailyLog_HelpButtonClicked(object sender, CancelEventArgs e)
        {
            string topicID = "804";
            HelpTopics.SnapPlusHelp(this, topicID);
        }

        public TDailyLogImport GetResults()
        {
            return log;
        }

        private void checkBoxRate_CheckedChanged(object sender, EventArgs e)
        {
            labelNumberOfLoads.Text = "Number Of Loads";
        }

        /// <summary>
        /// While the third entry of DailyLogSoilConditionsStr is the selected soil condition, any
        /// change of application is reverted to the first application item.
        /// </summary>
        private void comboBoxApplication_SelectionChangeCommitted(object sender, EventArgs e)
        {
            if (comboBoxSoilConditions.SelectedItem == null)
                return;

            string str = comboBoxSoilConditions.SelectedItem.ToString();

            if (str.Equals(Lists.Data.DailyLogSoilConditionsStr[2]))
            {
                comboBoxApplication.SelectedItem = comboBoxApplication.Items[0];
            }
        }

        /// <summary>
        /// Choosing that soil condition forces the application to the first item, the same rule
        /// enforced from the application side.
        /// </summary>
        private void comboBoxSoilConditions_SelectionChangeCommitted(object sender, EventArgs e)
        {
            if (comboBoxSoilConditions.SelectedItem == null)
                return;

            string str = comboBoxSoilConditions.SelectedItem.ToString();

            if (str.Equals(Lists.Data.DailyLogSoilConditionsStr[2]))
            {
                comboBoxApplication.SelectedItem = comboBoxApplication.Items[0];
            }
        }

        /// <summary>
        /// Shared Paint handler for the three numeric inputs, wired in the designer. It fills the
        /// painted area with the system Window color.
        /// </summary>
        private void NumericUpDown_Paint(object sender, PaintEventArgs e)
        {
            e.Graphics.Clear(SystemColors.Window);
            base.OnPaint(e);
        }
    }
}

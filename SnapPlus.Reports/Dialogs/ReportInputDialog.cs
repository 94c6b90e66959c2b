using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using SnapPlus.ReportDAL;

namespace SnapPlus.Reports.Dialogs
{
    /// <summary>
    /// What the report input dialogs share (CheckListInputForm shows the pattern): a title, the
    /// year pickers SY, EY and PY the dialog shows, its own inputs, the sub-farm or group choice,
    /// the preparer, and OK and Cancel.
    /// </summary>
    public class ReportInputDialog : Form, IReportInputSubFarmGroup
    {
        public NumericUpDown SY = new NumericUpDown();
        public NumericUpDown EY = new NumericUpDown();
        public NumericUpDown PY = new NumericUpDown();
        protected mySubFarmComboBox mySubFarmComboBox1;
        protected PreparerComboBox preparerComboBox1;
        protected readonly List<RangeofDataInYears> m_rangeList;
        private readonly FlowLayoutPanel inputs = new FlowLayoutPanel { FlowDirection = FlowDirection.TopDown, AutoSize = true, WrapContents = false };
        private readonly string[] yearLabels;
        private readonly bool subFarm;
        private readonly bool preparer;

        /// <param name="yearLabels">Labels of SY, EY and PY in that order; a null label hides that picker.</param>
        protected ReportInputDialog(string title, string[] yearLabels, bool subFarm, bool preparer)
        {
            this.yearLabels = yearLabels;
            this.subFarm = subFarm;
            this.preparer = preparer;
            Text = title;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MaximizeBox = false;
            MinimizeBox = false;
            AutoSize = true;
            AutoSizeMode = AutoSizeMode.GrowAndShrink;
            inputs.Controls.Add(new Label { Text = title, AutoSize = true, Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold) });
            Controls.Add(inputs);

            m_rangeList = Util.getYearData();
            setYearRange();
            NumericUpDown[] pickers = { SY, EY, PY };
            for (int i = 0; i < pickers.Length; i++)
            {
                if (i < yearLabels.Length && yearLabels[i] != null)
                    AddInput(yearLabels[i], pickers[i]);
            }
        }

        /// <summary>
        /// Adds the dialog's own inputs, then the sub-farm and preparer choices and the buttons.
        /// Each dialog calls it once at the end of its constructor.
        /// </summary>
        protected void Finish()
        {
            if (subFarm)
            {
                mySubFarmComboBox1 = new mySubFarmComboBox { Size = new System.Drawing.Size(300, 100) };
                mySubFarmComboBox1.setComboBoxCollection(Util.getSubFarmList(), Util.getGroupsList());
                inputs.Controls.Add(mySubFarmComboBox1);
            }
            if (preparer)
            {
                preparerComboBox1 = new PreparerComboBox { Size = new System.Drawing.Size(300, 60) };
                preparerComboBox1.populateComboBox();
                inputs.Controls.Add(preparerComboBox1);
            }
            Button ok = new Button { Text = "OK" };
            Button cancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel };
            ok.Click += (s, e) => { if (Accept()) DialogResult = DialogResult.OK; };
            FlowLayoutPanel buttons = new FlowLayoutPanel { AutoSize = true };
            buttons.Controls.Add(ok);
            buttons.Controls.Add(cancel);
            inputs.Controls.Add(buttons);
            AcceptButton = ok;
            CancelButton = cancel;
        }

        /// <summary>Called on OK; false keeps the dialog open.</summary>
        protected virtual bool Accept()
        {
            return true;
        }

        protected void AddInput(string label, Control input)
        {
            FlowLayoutPanel row = new FlowLayoutPanel { AutoSize = true, WrapContents = false };
            row.Controls.Add(new Label { Text = label, Width = 140, TextAlign = System.Drawing.ContentAlignment.MiddleRight });
            row.Controls.Add(input);
            inputs.Controls.Add(row);
        }

        protected void AddInput(Control input)
        {
            inputs.Controls.Add(input);
        }

        /// <summary>
        /// The years run over the farm's data years. SY starts at the current crop year, EY at
        /// most seven years later, PY at the current crop year (each kept inside the range).
        /// </summary>
        private void setYearRange()
        {
            int cropYear = SnapPlus.Utility.DateTimeUtil.getCropYear();
            int minYear = cropYear, maxYear = cropYear;
            if (m_rangeList.Count > 0)
            {
                minYear = m_rangeList.Min(r => r.minYear);
                maxYear = m_rangeList.Max(r => r.maxYear);
            }
            foreach (NumericUpDown n in new[] { SY, EY, PY })
            {
                n.Minimum = Math.Min(minYear, cropYear);
                n.Maximum = Math.Max(maxYear, cropYear);
            }
            SY.Value = cropYear;
            EY.Value = Math.Min(cropYear + 7, SY.Maximum);
            PY.Value = cropYear;
        }

        public int getReportMode()
        {
            return (mySubFarmComboBox1 == null) ? 0 : mySubFarmComboBox1.SubFarmMode;
        }

        public bool IsSubFarmMode()
        {
            return getReportMode() == 1;
        }

        /// <summary>
        /// The selected sub-farm in mode 1, the selected group in mode 2, and "All" otherwise.
        /// </summary>
        public string SubFarmGroupName()
        {
            if (getReportMode() == 1)
                return (string)mySubFarmComboBox1.comboBoxSubFarm.SelectedValue;
            if (getReportMode() == 2)
                return (string)mySubFarmComboBox1.comboBoxGroup.SelectedValue;
            return "All";
        }

        public string getPreparerInfo()
        {
            return SnapReportsSettings.PreparerValue;
        }
    }
}

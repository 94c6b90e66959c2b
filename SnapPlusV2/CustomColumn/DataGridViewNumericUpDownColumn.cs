/*
 * Provides a DataGridView column whose cells are edited with a NumericUpDown. The column's
 * Minimum, Maximum, DecimalPlaces and Increment are read from and written to its cell template,
 * and Clone carries them to each cell made from that template. When a cell is edited, it pushes
 * these settings to the editing control and starts the control on the cell's number, clamped into
 * range. The control returns its value as text with DecimalPlaces decimals in the current culture
 * and marks the cell dirty on each change.
 */
using System;
using System.Globalization;
using System.Windows.Forms;

namespace SnapPlus.UI.CustomColumn
{
    /// <summary>
    /// A grid column of numbers edited with an up-down control between Minimum and Maximum.
    /// </summary>
    public class DataGridViewNumericUpDownColumn : DataGridViewColumn
    {
        public DataGridViewNumericUpDownColumn() : base(new DataGridViewNumericUpDownCell())
        {
        }

        /// <summary>
        /// The base constructor sets a DataGridViewNumericUpDownCell as the template, so this cast
        /// holds unless CellTemplate is replaced with another cell type.
        /// </summary>
        private DataGridViewNumericUpDownCell NumericUpDownCellTemplate
        {
            get { return (DataGridViewNumericUpDownCell)this.CellTemplate; }
        }

        /// <summary>
        /// The range settings live only on the template: a change reaches cells cloned afterwards,
        /// while cells already in rows keep their own values.
        /// </summary>
        public decimal Minimum
        {
            get { return NumericUpDownCellTemplate.Minimum; }
            set { NumericUpDownCellTemplate.Minimum = value; }
        }

        public decimal Maximum
        {
            get { return NumericUpDownCellTemplate.Maximum; }
            set { NumericUpDownCellTemplate.Maximum = value; }
        }

        public int DecimalPlaces
        {
            get { return NumericUpDownCellTemplate.DecimalPlaces; }
            set { NumericUpDownCellTemplate.DecimalPlaces = value; }
        }

        public decimal Increment
        {
            get { return NumericUpDownCellTemplate.Increment; }
            set { NumericUpDownCellTemplate.Increment = value; }
        }
    }

    public class DataGridViewNumericUpDownCell : DataGridViewTextBoxCell
    {
        /// <summary>
        /// The defaults give whole numbers from 0 to 100 in steps of 1.
        /// </summary>
        public decimal Minimum { get; set; } = 0;
        public decimal Maximum { get; set; } = 100;
        public int DecimalPlaces { get; set; } = 0;
        public decimal Increment { get; set; } = 1;

        public override object Clone()
        {
            // base.Clone knows nothing of the four range settings, so they are copied by hand;
            // without this each new cell would fall back to the defaults.
            DataGridViewNumericUpDownCell cell = (DataGridViewNumericUpDownCell)base.Clone();
            cell.Minimum = Minimum;
            cell.Maximum = Maximum;
            cell.DecimalPlaces = DecimalPlaces;
            cell.Increment = Increment;
            return cell;
        }

        public override void InitializeEditingControl(int rowIndex, object initialFormattedValue, DataGridViewCellStyle dataGridViewCellStyle)
        {
            // Mono's text box cell puts its own text box into the grid's editing slot; keep the up-down control there.
            if (Type.GetType("Mono.Runtime") == null)
                base.InitializeEditingControl(rowIndex, initialFormattedValue, dataGridViewCellStyle);
            // The settings are written to the editor on every edit, because the editor is not tied
            // to one cell.
            NumericUpDownEditingControl ctl = DataGridView.EditingControl as NumericUpDownEditingControl;
            ctl.DecimalPlaces = DecimalPlaces;
            ctl.Increment = Increment;
            // Minimum and Maximum are set before Value because NumericUpDown rejects a Value
            // outside its range.
            ctl.Minimum = Minimum;
            ctl.Maximum = Maximum;
            decimal value;
            object cellValue = rowIndex < 0 ? null : GetValue(rowIndex);
            // The cell value is read as text in the current culture; null, a negative row index,
            // or text that is not a number starts the editor at Minimum.
            if (cellValue == null || !decimal.TryParse(Convert.ToString(cellValue, CultureInfo.CurrentCulture), out value))
                value = Minimum;
            // Clamping keeps the start value legal: with the defaults, a stored 250 opens as 100
            // and a stored -5 opens as 0.
            ctl.Value = Math.Min(Math.Max(value, Minimum), Maximum);
        }

        public override Type EditType
        {
            get { return typeof(NumericUpDownEditingControl); }
        }

        public override Type ValueType
        {
            get { return base.ValueType ?? typeof(decimal); }
        }
    }

    class NumericUpDownEditingControl : NumericUpDown, IDataGridViewEditingControl
    {
        private bool valueChanged = false;

        public object EditingControlFormattedValue
        {
            // With DecimalPlaces 2, a value of 3.5 goes back to the grid as 3.50, with the current
            // culture's decimal separator.
            get { return this.Value.ToString("F" + DecimalPlaces, CultureInfo.CurrentCulture); }
            set
            {
                decimal d;
                // Null or text that does not parse leaves the value unchanged; a number outside
                // the range is pulled to the nearer bound.
                if (value != null && decimal.TryParse(value.ToString(), out d))
                    this.Value = Math.Min(Math.Max(d, Minimum), Maximum);
            }
        }

        public object GetEditingControlFormattedValue(DataGridViewDataErrorContexts context)
        {
            return EditingControlFormattedValue;
        }

        public void ApplyCellStyleToEditingControl(DataGridViewCellStyle dataGridViewCellStyle)
        {
            this.Font = dataGridViewCellStyle.Font;
            this.ForeColor = dataGridViewCellStyle.ForeColor;
            this.BackColor = dataGridViewCellStyle.BackColor;
        }

        public int EditingControlRowIndex { get; set; }

        public bool EditingControlWantsInputKey(Keys key, bool dataGridViewWantsInputKey)
        {
            // Arrows, Home and End stay with the control; page keys, unlike in the date column, go
            // to the grid whenever it wants them.
            switch (key & Keys.KeyCode)
            {
                case Keys.Left:
                case Keys.Up:
                case Keys.Down:
                case Keys.Right:
                case Keys.Home:
                case Keys.End:
                    return true;
                default:
                    return !dataGridViewWantsInputKey;
            }
        }

        public void PrepareEditingControlForEdit(bool selectAll)
        {
            // With selectAll the whole text is selected, so typing replaces the number.
            if (selectAll)
                this.Select(0, this.Text.Length);
        }

        public bool RepositionEditingControlOnValueChange
        {
            get { return false; }
        }

        public DataGridView EditingControlDataGridView { get; set; }

        public bool EditingControlValueChanged
        {
            get { return valueChanged; }
            set { valueChanged = value; }
        }

        public Cursor EditingPanelCursor
        {
            get { return base.Cursor; }
        }

        protected override void OnValueChanged(EventArgs e)
        {
            // Marking the cell dirty on each change tells the grid it has an edit to commit.
            valueChanged = true;
            if (EditingControlDataGridView != null)
                EditingControlDataGridView.NotifyCurrentCellDirty(true);
            base.OnValueChanged(e);
        }
    }
}

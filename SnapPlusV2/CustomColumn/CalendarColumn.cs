/*
 * Provides a DataGridView column whose cells are edited with a DateTimePicker. CalendarColumn only
 * fixes its cell template to CalendarCell. The cell names CalendarEditingControl as its editor,
 * sets the editor's date from the cell value through ToDate, and starts new rows with today's date
 * as yyyy-MM-dd text. The editing control returns its date to the grid as yyyy-MM-dd text in the
 * invariant culture and marks the cell dirty whenever the picker's value changes.
 */
using System;
using System.Globalization;
using System.Windows.Forms;

namespace SnapPlus.UI.CustomColumn
{
    /// <summary>
    /// A grid column of dates edited with a date picker. The cell value may be a DateTime or a date
    /// text; a text value is kept as text in the "yyyy-MM-dd" form.
    /// </summary>
    public class CalendarColumn : DataGridViewColumn
    {
        public CalendarColumn() : base(new CalendarCell())
        {
        }

        public override DataGridViewCell CellTemplate
        {
            get { return base.CellTemplate; }
            set
            {
                // Null is let through; any other template must be a type that CalendarCell can be
                // assigned to, or the setter throws before the base template changes.
                if (value != null && !value.GetType().IsAssignableFrom(typeof(CalendarCell)))
                    throw new InvalidCastException("Must be a CalendarCell");
                base.CellTemplate = value;
            }
        }
    }

    public class CalendarCell : DataGridViewTextBoxCell
    {
        public const string DateFormat = "yyyy-MM-dd";

        public override void InitializeEditingControl(int rowIndex, object initialFormattedValue, DataGridViewCellStyle dataGridViewCellStyle)
        {
            // Mono's text box cell puts its own text box into the grid's editing slot; keep the date picker there.
            if (Type.GetType("Mono.Runtime") == null)
                base.InitializeEditingControl(rowIndex, initialFormattedValue, dataGridViewCellStyle);
            // The grid has already created an editor of EditType, so the cast gives the
            // CalendarEditingControl for this edit.
            CalendarEditingControl ctl = DataGridView.EditingControl as CalendarEditingControl;
            // ValueIsText is true unless the column holds DateTime values; with the default string
            // ValueType it is true.
            ctl.ValueIsText = !typeof(DateTime).IsAssignableFrom(ValueType);
            // A negative row index has no value to read, so the picker opens on today's date.
            ctl.Value = ToDate(rowIndex < 0 ? null : GetValue(rowIndex));
        }

        /// <summary>The date of a cell value (DateTime or date text); today when it has none.</summary>
        public static DateTime ToDate(object value)
        {
            // Parsing uses the invariant culture, so the yyyy-MM-dd text the cell writes reads
            // back the same under any culture; null, or text that does not parse, gives today's
            // date.
            if (value is DateTime)
                return (DateTime)value;
            DateTime dt;
            if (value != null && DateTime.TryParse(value.ToString(), CultureInfo.InvariantCulture, DateTimeStyles.None, out dt))
                return dt;
            return DateTime.Today;
        }

        public override Type EditType
        {
            get { return typeof(CalendarEditingControl); }
        }

        public override Type ValueType
        {
            // Without a declared value type the cell holds strings.
            get { return base.ValueType ?? typeof(string); }
        }

        public override object DefaultNewRowValue
        {
            get { return DateTime.Today.ToString(DateFormat, CultureInfo.InvariantCulture); }
        }
    }

    class CalendarEditingControl : DateTimePicker, IDataGridViewEditingControl
    {
        private bool valueChanged = false;

        public bool ValueIsText { get; set; }

        public CalendarEditingControl()
        {
            this.Format = DateTimePickerFormat.Short;
        }

        public object EditingControlFormattedValue
        {
            // The grid always gets text in DateFormat, whatever the cell's ValueType.
            get { return this.Value.ToString(CalendarCell.DateFormat, CultureInfo.InvariantCulture); }
            set
            {
                // Only strings are taken; any other value leaves the picker's date unchanged.
                if (value is string)
                    this.Value = CalendarCell.ToDate(value);
            }
        }

        public object GetEditingControlFormattedValue(DataGridViewDataErrorContexts context)
        {
            return EditingControlFormattedValue;
        }

        public void ApplyCellStyleToEditingControl(DataGridViewCellStyle dataGridViewCellStyle)
        {
            this.Font = dataGridViewCellStyle.Font;
            this.CalendarForeColor = dataGridViewCellStyle.ForeColor;
            this.CalendarMonthBackground = dataGridViewCellStyle.BackColor;
        }

        public int EditingControlRowIndex { get; set; }

        public bool EditingControlWantsInputKey(Keys key, bool dataGridViewWantsInputKey)
        {
            // Arrow, Home, End and page keys always stay with the picker so it can step the date;
            // other keys go to it only when the grid does not want them.
            switch (key & Keys.KeyCode)
            {
                case Keys.Left:
                case Keys.Up:
                case Keys.Down:
                case Keys.Right:
                case Keys.Home:
                case Keys.End:
                case Keys.PageDown:
                case Keys.PageUp:
                    return true;
                default:
                    return !dataGridViewWantsInputKey;
            }
        }

        /// <summary>
        /// The picker needs no preparation, so selectAll is ignored.
        /// </summary>
        public void PrepareEditingControlForEdit(bool selectAll)
        {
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

        protected override void OnValueChanged(EventArgs eventargs)
        {
            // The grid learns that the cell changed.
            valueChanged = true;
            if (EditingControlDataGridView != null)
                EditingControlDataGridView.NotifyCurrentCellDirty(true);
            base.OnValueChanged(eventargs);
        }
    }
}

/*
 * Date picker that also serves as a DataGridView's in-cell editor through
 * IDataGridViewEditingControl. The grid sets EditingControlDataGridView and the row index, and it
 * reads and writes the value as text through EditingControlFormattedValue. Edits reach the grid
 * through OnValueChanged, which sets the changed flag and marks the current cell dirty. DateFormat
 * sets both the displayed text and whether up-down buttons replace the drop-down calendar.
 */
using System;
using System.Windows.Forms;

namespace ObvoTra
{
    /// <summary>
    /// 日期选择框，也是exDateCell的编辑控件
    /// </summary>
    public class exDateTimePt : DateTimePicker, IDataGridViewEditingControl
    {
        DataGridView dataGridView;
        bool valueChanged = false;
        int rowIndex;
        string _DateFormat = "yyyy-MM-dd";

        public exDateTimePt()
        {
            this.Format = DateTimePickerFormat.Custom;
            this.CustomFormat = _DateFormat;
        }

        /// <summary>
        /// 显示格式，如yyyy-MM-dd、yyyy-MM、HH:mm；只有时间的格式用上下按钮
        /// </summary>
        public string DateFormat
        {
            get { return _DateFormat; }
            set
            {
                // Null or empty falls back to yyyy-MM-dd. A format with neither y nor d gets
                // up-down buttons, so HH:mm does while yyyy-MM keeps the calendar.
                _DateFormat = string.IsNullOrEmpty(value) ? "yyyy-MM-dd" : value;
                this.Format = DateTimePickerFormat.Custom;
                this.CustomFormat = _DateFormat;
                this.ShowUpDown = !_DateFormat.Contains("y") && !_DateFormat.Contains("d");
            }
        }

        /// <summary>
        /// 取值，超出可选范围的日期取最近的边界
        /// </summary>
        public DateTime ExValue
        {
            get { return this.Value; }
            set
            {
                // DateTimePicker throws when Value is set outside MinDate..MaxDate, so
                // out-of-range input is moved to the nearer bound instead.
                if (value < MinDate) value = MinDate;
                if (value > MaxDate) value = MaxDate;
                this.Value = value;
            }
        }

        #region IDataGridViewEditingControl
        public object EditingControlFormattedValue
        {
            // The text follows DateFormat, so a yyyy-MM picker gives the grid only the year and
            // month.
            get { return this.Value.ToString(_DateFormat); }
            set
            {
                DateTime d;
                // Only strings that DateTime.TryParse reads under the current culture are taken;
                // anything else leaves the value as it was.
                if (value is string && DateTime.TryParse((string)value, out d))
                {
                    ExValue = d;
                }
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

        public int EditingControlRowIndex
        {
            get { return rowIndex; }
            set { rowIndex = value; }
        }

        public bool EditingControlWantsInputKey(Keys key, bool dataGridViewWantsInputKey)
        {
            // Masking with KeyCode drops Shift, Ctrl and Alt, so modified arrows also count. The
            // navigation keys stay with the picker rather than moving the grid's current cell.
            // Other keys go to the picker only when the grid does not claim them.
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
        /// Mono's picker opens with no part of the date selected and ignores typed digits; its
        /// first part is selected and it takes the focus, as .NET's picker does.
        /// </summary>
        public void PrepareEditingControlForEdit(bool selectAll)
        {
            if (exGrid.MonoYn)
            {
                OnKeyDown(new KeyEventArgs(Keys.Right));
                Focus();
            }
        }

        public bool RepositionEditingControlOnValueChange
        {
            get { return false; }
        }

        public DataGridView EditingControlDataGridView
        {
            get { return dataGridView; }
            set { dataGridView = value; }
        }

        public bool EditingControlValueChanged
        {
            get { return valueChanged; }
            set { valueChanged = value; }
        }

        public Cursor EditingPanelCursor
        {
            get { return base.Cursor; }
        }

        /// <summary>
        /// A changed date marks the cell dirty, so the grid takes the new value when editing ends.
        /// </summary>
        protected override void OnValueChanged(EventArgs eventargs)
        {
            valueChanged = true;
            // Null when the picker is used on its own outside a grid; then only the flag is set.
            if (dataGridView != null)
            {
                dataGridView.NotifyCurrentCellDirty(true);
            }
            base.OnValueChanged(eventargs);
        }
        #endregion
    }
}

using System;
using System.Windows.Forms;

namespace ObvoTra
{
    #region 使用日付选择框的exDateColumn

    public class exDateColumn : DataGridViewTextBoxColumn
    {
        /// <summary>
        /// CellFormat becomes the display format and the picker's DateFormat.
        /// </summary>
        public exDateColumn(string CellFormat)
        {
            exDateCell dateCell = new exDateCell();
            dateCell.Style.Format = CellFormat;
            this.CellTemplate = dateCell;
        }
    }

    public class exDateCell : DataGridViewTextBoxCell
    {
        public exDateCell()
            : base()
        {}

        public override void InitializeEditingControl(int rowIndex, object initialFormattedValue, DataGridViewCellStyle dataGridViewCellStyle)
        {
            // Mono's text-box cell would put its own text box in place of the picker here, so the
            // base runs only on .NET.
            if (!exGrid.MonoYn)
                base.InitializeEditingControl(rowIndex, initialFormattedValue, dataGridViewCellStyle);
            // The grid creates the editing control from EditType, so this cast expects an
            // exDateTimePt; Format is copied from the cell style set by exDateColumn.
            exDateTimePt exDTT = DataGridView.EditingControl as exDateTimePt;
            exDTT.DateFormat = this.Style.Format;
            // An empty or database-null cell opens the picker at its MinDate instead of failing
            // the DateTime cast.
            if (this.Value != null && this.Value != DBNull.Value)
            { 
                exDTT.ExValue =(DateTime) this.Value;
            }
            else
            {
                exDTT.ExValue = exDTT.MinDate;
            }
            // Opening the picker is no change of the date.
            exDTT.EditingControlValueChanged = false;
        }

        /// <summary>
        /// Mono writes the picker's date back even when the user changed nothing (an empty cell
        /// would get the picker's MinDate); the cell's own value stays then, as on .NET.
        /// </summary>
        public override object ParseFormattedValue(object formattedValue, DataGridViewCellStyle cellStyle, System.ComponentModel.TypeConverter formattedValueTypeConverter, System.ComponentModel.TypeConverter valueTypeConverter)
        {
            exDateTimePt exDTT = DataGridView == null ? null : DataGridView.EditingControl as exDateTimePt;
            if (exDTT != null && !exDTT.EditingControlValueChanged)
            {
                return Value;
            }
            return base.ParseFormattedValue(formattedValue, cellStyle, formattedValueTypeConverter, valueTypeConverter);
        }

        public override Type EditType
        {
            get
            {
                //在编辑状态的时候采用exDateTimePt控件
                return typeof(exDateTimePt);
            }
        }

        /// <summary>
        /// Declares DateTime so parsed edits are stored as dates, matching the cast above.
        /// </summary>
        public override Type ValueType
        {
            get
            {
                return typeof(System.DateTime);
            }
        }
    }
    #endregion
}

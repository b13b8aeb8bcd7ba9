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
            if (Type.GetType("Mono.Runtime") == null)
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

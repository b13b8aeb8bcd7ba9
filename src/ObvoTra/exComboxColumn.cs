/*
 * A grid combo-box column whose cells show a flat drop-down while editing and store the value of
 * the list item that matches the picked text. The column sets the custom cell as its template, so
 * the cells it creates carry both overrides.
 */
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;

namespace ObvoTra
{
    #region exComboxColumn

    /// <summary>
    /// 自定义的DataGridViewComboBoxColumn
    /// </summary>
    public class exComboxColumn : DataGridViewComboBoxColumn
    {
        public exComboxColumn()
        {
            this.CellTemplate = new exComboxCell();
        }
    }

    /// <summary>
    /// 自定义的DataGridViewComboBoxCell
    /// </summary>
    public class exComboxCell : DataGridViewComboBoxCell
    {
        //下拉列表框进入编辑的时候设置为平面样式
        public override void InitializeEditingControl(int rowIndex, object initialFormattedValue, DataGridViewCellStyle dataGridViewCellStyle)
        {
            base.InitializeEditingControl(rowIndex, initialFormattedValue, dataGridViewCellStyle);
            // The base call has already prepared the grid's editing control, so the style is set
            // after it.
            DataGridViewComboBoxEditingControl cb = DataGridView.EditingControl as DataGridViewComboBoxEditingControl;
            cb.FlatStyle = FlatStyle.Flat;
        }

        /// <summary>
        /// Mono's combo cell takes the picked text for the value; the value of the list item
        /// showing that text is stored instead, as .NET's combo cell does.
        /// </summary>
        public override object ParseFormattedValue(object formattedValue, DataGridViewCellStyle cellStyle, TypeConverter formattedValueTypeConverter, TypeConverter valueTypeConverter)
        {
            // Only an IList data source is searched; any other source, or none, goes straight to
            // base parsing.
            IList list = DataSource as IList;
            if (list != null)
            {
                foreach (object item in list)
                {
                    PropertyDescriptorCollection pds = TypeDescriptor.GetProperties(item);
                    // The first item whose DisplayMember equals the text wins: with items Red/1
                    // and Red/2, picking Red stores 1.
                    if (Equals(pds[DisplayMember].GetValue(item), formattedValue))
                    {
                        return pds[ValueMember].GetValue(item);
                    }
                }
            }
            return base.ParseFormattedValue(formattedValue, cellStyle, formattedValueTypeConverter, valueTypeConverter);
        }
    }
    #endregion
}

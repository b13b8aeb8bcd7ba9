using System.Windows.Forms;

namespace ObvoTra
{
    /// <summary>
    /// 文本输入框
    /// </summary>
    public class exText : TextBox
    {
        /// <summary>
        /// 输入错误时的提示
        /// </summary>
        public string exErrTxt { get; set; }
    }

    /// <summary>
    /// 下拉列表框
    /// </summary>
    public class exComboBox : ComboBox
    {
    }

    /// <summary>
    /// 复选框
    /// </summary>
    public class exCheckBox : CheckBox
    {
    }
}

/*
 * Shows the signed-in user's name and changes that user's password. The constructor loads the name
 * and current password through UserClass.GetUserInfo and keeps the password in PassWord. OK checks
 * the old password, then that the two new entries match, and only then calls
 * UserClass.ChangePassWord.
 */
using System;
using System.Windows.Forms;
using Aldero.BaseData;

namespace Aldero
{
    /// <summary>
    /// 用户管理：修改密码
    /// </summary>
    public partial class UserForm : Form
    {
        string PassWord = "";

        public UserForm()
        {
            InitializeComponent();
            string userName = "";
            UserClass.GetUserInfo(ref userName, ref PassWord);
            UserNameTextBox.Text = userName;
        }

        private void OkButton_Click(object sender, EventArgs e)
        {
            // The plain-text comparison uses the password captured when the form was built.
            if (OldPassWordTextBox.Text != PassWord)
            {
                commonClass.ShowOkBox("原密码不正确!");
                return;
            }
            if (NewPassWordTextBox.Text != ConfirmTextBox.Text)
            {
                commonClass.ShowOkBox("两次输入的新密码不一致!");
                return;
            }
            // If ChangePassWord returns false, no message is shown and the form stays open. Two
            // empty new-password boxes count as matching.
            if (UserClass.ChangePassWord(UserNameTextBox.Text, NewPassWordTextBox.Text))
            {
                PassWord = NewPassWordTextBox.Text;
                commonClass.ShowOkBox("密码修改成功!");
                Close();
            }
        }

        private void ExitButton_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}

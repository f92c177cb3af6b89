/*
 * Checks that all four fields are filled in and that the two passwords match, then raises
 * RegisterClick. Any other case shows a hint instead.
 */
using System;
using System.Windows.Forms;

namespace dd盯梢.CustomControl
{
    /// <summary>
    /// 注册界面
    /// </summary>
    public partial class RegisterControl : UserControl
    {
        public event EventHandler RegisterClick;

        public RegisterControl()
        {
            InitializeComponent();
        }

        private void btnRegister_Click(object sender, EventArgs e)
        {
            // The account and email are trimmed but the passwords are not, so a password made only
            // of spaces passes this check.
            if (skinTextBox_name.SkinTxt.Text.Trim().Length == 0 || skinTextBoxEmaill.SkinTxt.Text.Trim().Length == 0
                || skinTextBoxPass.SkinTxt.Text.Length == 0 || skinTextBoxPassOK.SkinTxt.Text.Length == 0)
            {
                labHint.Text = "请填写完整的注册信息！";
            }
            else if (skinTextBoxPass.SkinTxt.Text != skinTextBoxPassOK.SkinTxt.Text)
            {
                // Reached only when all four fields are filled in. The comparison is exact and
                // case-sensitive.
                labHint.Text = "两次输入的密码不一致！";
            }
            else
            {
                labHint.Visible = false;
                RegisterClick?.Invoke(this, e);
                return;
            }
            // Unlike the login hint, this one stays at its designed position and is not
            // re-centred.
            labHint.Visible = true;
        }
    }
}

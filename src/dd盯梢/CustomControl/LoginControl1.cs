/*
 * Checks the account first and then the password, shows one hint for the first problem found, and
 * raises LoginClick only when both are present.
 */
using System;
using System.Windows.Forms;

namespace dd盯梢.CustomControl
{
    /// <summary>
    /// 登录界面
    /// </summary>
    public partial class LoginControl1 : UserControl
    {
        public event EventHandler LoginClick;

        public LoginControl1()
        {
            InitializeComponent();
        }

        private void btnLogin_Click(object sender, EventArgs e)
        {
            // Only the account is trimmed. A password made only of spaces counts as entered.
            if (skinTextBox_name.SkinTxt.Text.Trim().Length == 0)
            {
                labHint.Text = "请输入账号！";
            }
            else if (skinTextBox1Pass.SkinTxt.Text.Length == 0)
            {
                labHint.Text = "请输入密码！";
            }
            else
            {
                labHint.Visible = false;
                LoginClick?.Invoke(this, e);
                return;
            }
            // Centres the hint after its text is set, because AutoSize changes its width. With a
            // width of 468 and a hint 100 wide, Left becomes 184.
            labHint.Left = (Width - labHint.Width) / 2;
            labHint.Visible = true;
        }
    }
}

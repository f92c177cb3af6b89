/*
 * Checks that both the account and the email are filled in before raising FindPassClick. Whatever
 * handles that event does the actual recovery.
 */
using System;
using System.Windows.Forms;

namespace dd盯梢.CustomControl
{
    /// <summary>
    /// 找回密码界面
    /// </summary>
    public partial class FindPassControl : UserControl
    {
        public event EventHandler FindPassClick;

        public FindPassControl()
        {
            InitializeComponent();
        }

        private void btnFindPass_Click(object sender, EventArgs e)
        {
            // Both fields are trimmed, so input made only of spaces counts as empty.
            if (skinTextBox_name.SkinTxt.Text.Trim().Length == 0 || skinTextBoxEmail.SkinTxt.Text.Trim().Length == 0)
            {
                labHint.Text = "请输入账号和注册邮箱！";
                labHint.Visible = true;
                return;
            }
            // Puts the hint back to its failure text and hides it, ready to be shown again.
            labHint.Text = "找回密码失败！";
            labHint.Visible = false;
            FindPassClick?.Invoke(this, e);
        }
    }
}

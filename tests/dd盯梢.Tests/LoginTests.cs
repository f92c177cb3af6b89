/*
 * Drives the login window's register, login, find-password and remembered-user paths against the
 * vendor server, and reads back hint labels, the expiry question and the fields filled on the
 * login panel. Accounts are made by a direct request to register.jhtml before the form opens, each
 * under a name from StorageTests.NewUser. Private click handlers are reached by reflection. The
 * remembered-user test writes the user's settings and the shared user list first and takes the
 * name back out of the list afterwards.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Windows.Forms;
using CsharpHttpHelper;
using UtilsHelper;
using Xunit;
using 销量与排名;
using 销量与排名.BabyInfoHelper;

namespace dd盯梢.Tests
{
    /// <summary>
    /// The login window against the vendor's stand-in, which answers every membership as expired.
    /// </summary>
    public class LoginTests
    {
        static void Register(string user, string password)
        {
            new HttpConnection().HttpGet(Utility.urlPath + "/common_api/register.jhtml?username=" + user + "&email=" + user + "@mail.cn&password=" + password, "");
        }

        static frmLogin Open()
        {
            return Ui.Run(() =>
            {
                var form = new frmLogin(new string[0]);
                form.Show();
                return form;
            });
        }

        static void Call(object form, string method)
        {
            // The handler is looked up by name among non-public instance methods and called with a
            // null sender and null event arguments. A renamed handler makes GetMethod give null,
            // and Invoke then throws.
            Ui.Run(() => form.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(form, new object[] { null, null }));
        }

        static void Press(Control control, string button)
        {
            Ui.Run(() => Ui.Field<Button>(control, button).PerformClick());
        }

        [Fact]
        public void RegisterChecksItsFieldsAndTheServersAnswerThenSwitchesToLogin()
        {
            string user = StorageTests.NewUser("reg");
            var form = Open();
            Call(form, "panelReg_Click");
            var reg = form.RegisterCon;
            Ui.Run(() =>
            {
                reg.skinTextBox_name.SkinTxt.Text = user;
                reg.skinTextBoxEmaill.SkinTxt.Text = user + "@mail.cn";
                reg.skinTextBoxPass.SkinTxt.Text = "pw1";
            });
            // The confirm-password box is still empty here, so the expected hint is the one for
            // incomplete fields.
            Press(reg, "btnRegister");
            Assert.Equal("请填写完整的注册信息！", Ui.Run(() => reg.labHint.Text));

            Ui.Run(() => reg.skinTextBoxPassOK.SkinTxt.Text = "pw2");
            Press(reg, "btnRegister");
            Assert.Equal("两次输入的密码不一致！", Ui.Run(() => reg.labHint.Text));

            Ui.Run(() => reg.skinTextBoxPassOK.SkinTxt.Text = "pw1");
            Press(reg, "btnRegister");
            // Once the server accepts the account, the register panel must be hidden and the login
            // panel shown with the new name in it.
            Ui.WaitFor(() => form.loginCon.Visible && !reg.Visible);
            Assert.Equal(user, Ui.Run(() => form.loginCon.skinTextBox_name.SkinTxt.Text));

            Call(form, "panelReg_Click");
            Ui.Run(() =>
            {
                reg.skinTextBox_name.SkinTxt.Text = user;
                reg.skinTextBoxEmaill.SkinTxt.Text = "other@mail.cn";
                reg.skinTextBoxPass.SkinTxt.Text = reg.skinTextBoxPassOK.SkinTxt.Text = "pw1";
            });
            // Registering the same name again with another e-mail must put the server's own
            // refusal text in the hint.
            Press(reg, "btnRegister");
            Assert.Equal("用户名已存在", Ui.Run(() => reg.labHint.Text));
            Ui.Run(form.Dispose);
        }

        [Fact]
        public void LoginShowsTheServersRefusalAndClosesOnAnExpiredMembership()
        {
            string user = StorageTests.NewUser("login");
            Register(user, "right");
            var form = Open();
            var login = form.loginCon;
            Ui.Run(() =>
            {
                login.skinTextBox_name.SkinTxt.Text = user;
                login.skinTextBox1Pass.SkinTxt.Text = "wrong";
            });
            Press(login, "btnLogin");
            // A wrong password must show the server's resultDesc in a visible hint. A hidden label
            // counts as empty.
            Assert.Equal("密码错误", Ui.Run(() => login.labHint.Visible ? login.labHint.Text : ""));

            Ui.Run(() => login.skinTextBox1Pass.SkinTxt.Text = "right");
            // The right password reaches a login whose end date equals today, so the form asks
            // about renewal. Cancelling is expected to close the form.
            Ui.Post(() => Ui.Field<Button>(login, "btnLogin").PerformClick());
            Assert.Equal("您的会员已到期，是否续费？", Ui.AnswerMessageBox(DialogResult.Cancel));
            Ui.WaitFor(() => form.IsDisposed);
        }

        [Fact]
        public void FindPasswordShowsTheHintOrReturnsToLogin()
        {
            string user = StorageTests.NewUser("find");
            Register(user, "pw");
            var form = Open();
            Call(form, "linkLabelPass_LinkClicked");
            var find = form.findPass;
            Ui.Run(() =>
            {
                find.skinTextBox_name.SkinTxt.Text = user;
                find.skinTextBoxEmail.SkinTxt.Text = "unknown@mail.cn";
            });
            Press(find, "btnFindPass");
            // The expected text is the vendor's reply for an address no account uses.
            Assert.Equal("该邮箱没有注册", Ui.Run(() => find.labHint.Visible ? find.labHint.Text : ""));

            Ui.Run(() => find.skinTextBoxEmail.SkinTxt.Text = user + "@mail.cn");
            Press(find, "btnFindPass");
            // With a registered address, the panel returns to login right after the click and
            // keeps the name.
            Assert.True(Ui.Run(() => form.loginCon.Visible && !find.Visible));
            Assert.Equal(user, Ui.Run(() => form.loginCon.skinTextBox_name.SkinTxt.Text));
            Ui.Run(form.Dispose);
        }

        [Fact]
        public void RememberedUserIsFilledInAndLogsInByItself()
        {
            string user = StorageTests.NewUser("auto");
            Register(user, "secret");
            // The password is stored encrypted with RSA_Helper, yet the test later expects the
            // plain text in the password box.
            var settings = new SettingHelper { UserDetailInfo = new UserInfo { UserName = user, UserPass = new RSA_Helper().Encrypto("secret"), RemembPass = true, Autologon = true, IsLastLogin = true } };
            LoadBabyFile.setFile(user + ".txt", HttpHelper.ObjectToJson(settings), user);
            var list = LoadBabyFile.GeUserIdList(LoadBabyFile.UserListFileName) ?? new List<string>();
            // The name goes to the front of the shared user list. The finally block removes it
            // again, so later tests see the list as it was.
            list.Insert(0, user);
            LoadBabyFile.setFile(LoadBabyFile.UserListFileName + ".txt", HttpHelper.ObjectToJson(list));
            try
            {
                frmLogin form = null;
                Ui.Post(() => (form = new frmLogin(new string[0])).Show());
                // No button is pressed: the remembered, auto-logon user reaches the expiry
                // question on its own.
                Assert.Equal("您的会员已到期，是否续费？", Ui.AnswerMessageBox(DialogResult.Cancel));
                Assert.Equal("secret", Ui.Run(() => form.loginCon.skinTextBox1Pass.SkinTxt.Text));
            }
            finally
            {
                list.Remove(user);
                LoadBabyFile.setFile(LoadBabyFile.UserListFileName + ".txt", HttpHelper.ObjectToJson(list));
            }
        }
    }
}

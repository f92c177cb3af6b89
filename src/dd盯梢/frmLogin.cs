/*
 * Runs the borderless login window, which switches between login, registration and
 * password-recovery panels and sends their forms to the server as HTTP GET requests with the
 * values escaped into the query string. On load it sets up a device UUID, finds the stored user
 * marked as last logged in, fills the login fields from that user and may start an automatic
 * login. A successful login reads the membership data from the JSON reply; if the membership is
 * still valid it hides this form, runs a loading dialog, shows the main form and writes the user
 * list and the user's settings back to local text files. The replies are parsed with JSONConvert,
 * and every outcome is logged through WriteLog.
 */
using CsharpHttpHelper;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using UtilsHelper;
using dd盯梢.services;
using dd盯梢.UtilsHelper;
using 销量与排名.BabyInfoHelper;
using 销量与排名;
using dd盯梢.CustomControl;

namespace dd盯梢
{
    public partial class frmLogin : Form
    {

        /// <summary>
        /// Command-line arguments passed to the constructor; they are only scanned for "AutoRun"
        /// when the stored user has automatic login on, so they must not be null in that case.
        /// </summary>
        private String[] param;

        /// <summary>
        /// One helper instance encrypts the password before it is saved on a successful login and
        /// decrypts the remembered password when the form loads, so both directions go through the
        /// same object.
        /// </summary>
        RSA_Helper RSA_Helper = new RSA_Helper();

        /// <summary>
        /// Used for every server request; HttpGet is called directly inside the click handlers, so
        /// the UI thread blocks until each reply arrives.
        /// </summary>
        HttpConnection httpConnection = new HttpConnection();

        /// <summary>
        /// Each endpoint ends in "?", so the handlers append their query parameters directly after
        /// it.
        /// </summary>
        string loginUrl = Utility.urlPath + "/common_api/login.jhtml?";

        string registerUrl = Utility.urlPath + "/common_api/register.jhtml?";

        string findPasswordUrl = Utility.urlPath + "/common_api/findPassword.jhtml?";

        string changePasswordUrl = Utility.urlPath + "/common_api/changePassword.jhtml?";

        string changeBaseInfoUrl = Utility.urlPath + "/common_api/changeBaseInfo.jhtml?";

        string writeLogUrl = Utility.urlPath + "/common_api/writeLog.jhtml?";

        /// <summary>
        /// 登录
        /// </summary>
        public LoginControl1 loginCon;
        /// <summary>
        /// 注册
        /// </summary>
        public RegisterControl RegisterCon;

        /// <summary>
        /// 找回密码
        /// </summary>
        public FindPassControl findPass;

        /// <summary>
        /// InitializeComponent must run first because it builds panelLogin, panelReg and the title
        /// bar that frmLogin_Load later positions the panels against.
        /// </summary>
        public frmLogin(String[] args)
        {
            InitializeComponent();
            param = args;
        }

        /// <summary>
        /// Order matters here: the UUID and the last user are resolved before the panels are built,
        /// and the panels are added before the stored user's values are written into them or a
        /// login is started.
        /// </summary>
        private void frmLogin_Load(object sender, EventArgs e)
        {
            List<string> uList = LoadBabyFile.GeUserIdList(LoadBabyFile.UserListFileName);
            //读取UUid
            string uuid = LoadBabyFile.GetUuid("uuid");
            // With no stored UUID, a new GUID in "N" format (32 hex digits, no hyphens) is
            // generated and saved, so the same value is reused on later starts and sent as udid
            // with every login.
            if (string.IsNullOrEmpty(uuid))
            {
                string id = System.Guid.NewGuid().ToString("N");
                LoadBabyFile.setFile("uuid.txt", id);
                TaobaoServices.Uuid = id;
            }
            else
            {
                TaobaoServices.Uuid = uuid;
            }
            // Only the first user whose settings are marked IsLastLogin is taken; users with
            // missing settings or missing UserDetailInfo are skipped, and user stays null if none
            // match.
            if (uList != null)
            {
                foreach (string uName in uList)
                {
                    SettingHelper settingHelper = LoadBabyFile.loadUserSetting(uName);
                    if (settingHelper != null && settingHelper.UserDetailInfo != null && settingHelper.UserDetailInfo.IsLastLogin)
                    {
                        user = settingHelper.UserDetailInfo;
                        break;
                    }
                }
            }
            else
            {
                // With no user list yet, an empty list file is created; the success path of
                // loginCon_LoginClick later fills it with a JSON array of user names.
                LoadBabyFile.setFile(LoadBabyFile.UserListFileName + ".txt", "");
            }

            //加载登录界面
            if (loginCon == null)
            {
                // The null checks keep the handlers from being attached twice, so each click
                // raises its handler once if Load runs again.
                loginCon = new LoginControl1();
                loginCon.LoginClick += loginCon_LoginClick;
                loginCon.linkLabelPass.LinkClicked += linkLabelPass_LinkClicked;
            }
            //加载注册界面
            if (RegisterCon == null)
            {
                RegisterCon = new RegisterControl();
                RegisterCon.RegisterClick += RegisterCon_RegisterClick;
            }

            //加载找回密码
            if (findPass == null)
            {
                findPass = new FindPassControl();
                findPass.FindPassClick += findPass_FindPassClick;
                findPass.linkLabelReturn.LinkClicked += linkLabelReturn_LinkClicked;
                findPass.panel1.Click += panel1_Click;
                findPass.label4.Click += panel1_Click;
            }

            // The login and registration panels sit below the tab strip at y=75, while the
            // recovery panel starts at y=30 and so covers the tabs (y=29, height 45) while it is
            // shown.
            loginCon.Location = new Point(1, 75);
            RegisterCon.Location = new Point(1, 75);
            findPass.Location = new Point(1, 30);
            // The recovery panel is added first and hidden straight away; the link handlers then
            // use BringToFront and SendToBack to decide which panel is on top.
            this.Controls.Add(findPass);
            findPass.Visible = false;
            this.Controls.Add(loginCon);
            RegisterCon.Visible = false;
            this.Controls.Add(RegisterCon);
            //如果有默认用户
            if (user != null)
            {
                // The remembered password is decrypted into the password box only when RemembPass
                // is set; otherwise just the user name is filled in.
                loginCon.skinTextBox_name.SkinTxt.Text = user.UserName;
                if (user.RemembPass)
                {
                    loginCon.skinTextBox1Pass.SkinTxt.Text = RSA_Helper.Decrypto(user.UserPass);
                    loginCon.ckRemembPass.Checked = user.RemembPass;
                    loginCon.skinTextBox1Pass.Focus();
                }
                if (user.Autologon)
                {
                    loginCon.ckAutoLogin.Checked = user.Autologon;
                    // all records whether any argument was "AutoRun"; each such argument starts
                    // its own login with a null sender and null args, which makes the success path
                    // also call the main form's close-button handler.
                    bool all = false;
                    foreach (string s in param)
                    {
                        if (s != null && s.Trim().Equals("AutoRun"))
                        {
                            all = true;
                            loginCon_LoginClick(null, null);
                        }
                    }
                    // When no "AutoRun" argument is present, one login is run with a real sender
                    // and args, so the main form is left as it is.
                    if (!all)
                    {
                        loginCon_LoginClick(loginCon, new EventArgs());
                    }

                }
            }
            else
            {
                // With no stored user, both check boxes start checked, so a first successful login
                // saves the password and turns on automatic login unless the user unticks them.
                loginCon.ckAutoLogin.Checked = true;
                loginCon.ckRemembPass.Checked = true;
            }


        }

        /// <summary>
        /// Hooked to both the recovery panel's title panel and its label; it restores the login
        /// panel with its hint and status picture hidden and moves the recovery panel behind it. It
        /// does the same as linkLabelReturn_LinkClicked.
        /// </summary>
        void panel1_Click(object sender, EventArgs e)
        {
            loginCon.Visible = true;
            loginCon.pictureBox1.Visible = false;
            loginCon.labHint.Visible = false;

            RegisterCon.Visible = false;
            findPass.SendToBack();
            findPass.Visible = false;
        }

        void linkLabelReturn_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            loginCon.Visible = true;
            loginCon.pictureBox1.Visible = false;
            loginCon.labHint.Visible = false;

            RegisterCon.Visible = false;
            findPass.SendToBack();
            findPass.Visible = false;
        }

        /// <summary>
        /// Opens the recovery panel, which has to be brought to the front because it overlaps the
        /// tab strip and the other panels.
        /// </summary>
        void linkLabelPass_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            loginCon.Visible = false;
            RegisterCon.Visible = false;
            findPass.BringToFront();
            findPass.Visible = true;
        }

        /// <summary>
        /// Only the email is sent to the server; the name box is used just for logging and, on
        /// success, to prefill the login name so that the user only has to type the new password.
        /// </summary>
        void findPass_FindPassClick(object sender, EventArgs e)
        {
            string name = findPass.skinTextBox_name.SkinTxt.Text;
            string email = findPass.skinTextBoxEmail.SkinTxt.Text;
            try
            {
                string url = findPasswordUrl + "&email=" + Uri.EscapeDataString(email);
                string resultJson = httpConnection.HttpGet(url, "");
                JSONConvert jc = new JSONConvert();
                JSONObject jsonObject = jc.DeserializeObject(resultJson);
                if (jsonObject != null)
                {
                    // Any result other than "success" is treated as a failure, and resultDesc from
                    // the server is shown as the hint text.
                    if (jsonObject["result"].ToString() == "success")
                    {
                        loginCon.Visible = true;
                        loginCon.pictureBox1.Visible = false;
                        loginCon.skinTextBox_name.SkinTxt.Text = name;
                        loginCon.skinTextBox1Pass.SkinTxt.Focus();
                        loginCon.labHint.Visible = false;

                        RegisterCon.Visible = false;
                        findPass.SendToBack();
                        findPass.Visible = false;
                        WriteLog.writeLog("找回密码成功！", name);
                    }
                    else
                    {
                        WriteLog.writeLog("找回密码失败！" + jsonObject["resultDesc"].ToString(), name);
                        findPass.labHint.Text = jsonObject["resultDesc"].ToString();
                        // The hint's x position is computed by Utility.GetPoint from the form
                        // width and the label width after the new text is set, so the label's
                        // width already reflects its new text; its y is kept.
                        findPass.labHint.Location = new Point(Utility.GetPoint(this.Width, findPass.labHint.Width), findPass.labHint.Location.Y);
                        findPass.labHint.Visible = true;
                    }

                }
                else
                {
                    findPass.labHint.Text = "找回密码失败！";
                    findPass.labHint.Location = new Point(Utility.GetPoint(this.Width, findPass.labHint.Width), findPass.labHint.Location.Y);
                    findPass.labHint.Visible = true;
                    WriteLog.writeLog("找回密码失败,服务器返回的json串为空！", name);
                }
            }
            catch (Exception ex)
            {
                findPass.labHint.Text = "找回密码失败！";
                findPass.labHint.Location = new Point(Utility.GetPoint(this.Width, findPass.labHint.Width), findPass.labHint.Location.Y);
                findPass.labHint.Visible = true;
                WriteLog.writeLog("找回密码异常！" + ex.ToString(), name);
            }
        }

        /// <summary>
        /// Sends name, email and password in one GET request; the confirmation box is not sent and
        /// is only cleared here.
        /// </summary>
        void RegisterCon_RegisterClick(object sender, EventArgs e)
        {


            string name = RegisterCon.skinTextBox_name.SkinTxt.Text;
            string pass = RegisterCon.skinTextBoxPass.SkinTxt.Text;
            string Email = RegisterCon.skinTextBoxEmaill.SkinTxt.Text;
            try
            {
                string url = registerUrl + "username=" + Uri.EscapeDataString(name) + "&email=" + Uri.EscapeDataString(Email) + "&password=" + Uri.EscapeDataString(pass) + "";
                string resultJson = httpConnection.HttpGet(url, "");
                JSONConvert jc = new JSONConvert();
                JSONObject jsonObject = jc.DeserializeObject(resultJson);
                if (jsonObject != null)
                {
                    if (jsonObject["result"].ToString() == "success")
                    {
                        // On success the reset is queued with BeginInvoke, so it runs after this
                        // handler returns and the "注册成功！" log line is written first.
                        MethodInvoker methodInvokerDelegate = delegate()
                        {
                            panelLogin.BackColor = Color.White;
                            panelReg.BackColor = Color.FromArgb(238, 238, 238);
                            RegisterCon.Visible = false;
                            loginCon.Visible = true;
                            // Shrinks the form back to the login height (470x310), undoing the
                            // 470x420 set when the registration tab was opened.
                            this.Size = new System.Drawing.Size(470, 310);
                            // The login name is taken from the server's "username" field, not from
                            // the text typed in the registration box.
                            loginCon.skinTextBox_name.SkinTxt.Text = jsonObject["username"].ToString();
                            loginCon.skinTextBox1Pass.SkinTxt.Focus();

                            RegisterCon.skinTextBox_name.SkinTxt.Clear();
                            RegisterCon.pictureBox1.BackgroundImage = null;
                            RegisterCon.labHint.Visible = false;

                            RegisterCon.skinTextBoxEmaill.SkinTxt.Clear();
                            RegisterCon.pictureBox2.BackgroundImage = null;

                            RegisterCon.skinTextBoxPass.SkinTxt.Clear();
                            RegisterCon.pictureBox3.BackgroundImage = null;

                            RegisterCon.skinTextBoxPassOK.SkinTxt.Clear();
                            RegisterCon.pictureBox4.BackgroundImage = null;


                            loginCon.skinTextBox1Pass.SkinTxt.Clear();
                            loginCon.ckAutoLogin.Checked = true;
                            loginCon.ckRemembPass.Checked = true;
                        };
                        this.BeginInvoke(methodInvokerDelegate);
                        WriteLog.writeLog("注册成功！", name);
                    }
                    else
                    {
                        // On a server-side rejection the name is kept but the email and both
                        // password boxes are cleared along with their status pictures, so the user
                        // must enter them again.
                        RegisterCon.labHint.Text = jsonObject["resultDesc"].ToString();
                        RegisterCon.labHint.Visible = true;
                        RegisterCon.skinTextBoxEmaill.SkinTxt.Clear();
                        RegisterCon.pictureBox2.BackgroundImage = null;
                        RegisterCon.skinTextBoxPass.SkinTxt.Clear();
                        RegisterCon.pictureBox3.BackgroundImage = null;

                        RegisterCon.skinTextBoxPassOK.SkinTxt.Clear();
                        RegisterCon.pictureBox4.BackgroundImage = null;
                        WriteLog.writeLog("注册失败！" + jsonObject["resultDesc"].ToString(), name);
                    }
                }
                else
                {
                    RegisterCon.labHint.Text = "注册失败！";
                    RegisterCon.labHint.Visible = true;
                    RegisterCon.skinTextBoxEmaill.SkinTxt.Clear();
                    RegisterCon.pictureBox2.BackgroundImage = null;
                    RegisterCon.skinTextBoxPass.SkinTxt.Clear();
                    RegisterCon.pictureBox3.BackgroundImage = null;

                    RegisterCon.skinTextBoxPassOK.SkinTxt.Clear();
                    RegisterCon.pictureBox4.BackgroundImage = null;
                    WriteLog.writeLog("注册失败，服务器返回的json为空！", name);
                }
            }
            catch (Exception ex)
            {

                RegisterCon.labHint.Text = "注册失败！";
                RegisterCon.labHint.Visible = true;
                RegisterCon.skinTextBoxEmaill.SkinTxt.Clear();
                RegisterCon.pictureBox2.BackgroundImage = null;
                RegisterCon.skinTextBoxPass.SkinTxt.Clear();
                RegisterCon.pictureBox3.BackgroundImage = null;

                RegisterCon.skinTextBoxPassOK.SkinTxt.Clear();
                RegisterCon.pictureBox4.BackgroundImage = null;
                WriteLog.writeLog("注册异常！" + ex.ToString(), name);
            }

        }



        /// <summary>
        /// Also called from frmLogin_Load for automatic login, where a null sender and null args
        /// mark the "AutoRun" start; the success path tests that pair at its end.
        /// </summary>
        void loginCon_LoginClick(object sender, EventArgs e)
        {
            string name = loginCon.skinTextBox_name.SkinTxt.Text;
            string pass = loginCon.skinTextBox1Pass.SkinTxt.Text;
            WriteLog.writeLog("记住密码" + loginCon.ckRemembPass.Checked);
            WriteLog.writeLog("自动登录" + loginCon.ckAutoLogin.Checked);
            // Settings are looked up by the name as typed; if found, they replace user before the
            // request is sent.
            SettingHelper settingHelper = LoadBabyFile.loadUserSetting(name);
            if (settingHelper != null && settingHelper.UserDetailInfo != null)
            {
                user = settingHelper.UserDetailInfo;
            }
            try
            {
                string url = loginUrl + "username=" + Uri.EscapeDataString(name) + "&password=" + Uri.EscapeDataString(pass) + "&udid=" + Uri.EscapeDataString(TaobaoServices.Uuid);
                string resultJson = httpConnection.HttpGet(url, "");
                JSONConvert jc = new JSONConvert();
                JSONObject jsonObject = jc.DeserializeObject(resultJson);
                if (jsonObject != null)
                {
                    if (jsonObject["result"].ToString() == "success")
                    {
                        // All success handling runs later through BeginInvoke, including the
                        // membership check, the loading dialog and the file updates, so "登录成功！" is
                        // logged before any of it.
                        MethodInvoker methodInvokerDelegate = delegate()
                        {
                            //检查会员是否到期
                            TaobaoServices.VIPKeyCount = 0;
                            DateTime endTime = DateTime.Parse(jsonObject["endDate"].ToString());
                            TaobaoServices.VIPDateTime = endTime;
                            DateTime curTime = DateTime.Parse(jsonObject["curDate"].ToString());
                            // Only whole days count: if endDate is 20 hours after curDate, ts.Days
                            // is 0 and the membership is treated as expired.
                            TimeSpan ts = endTime - curTime;
                            TaobaoServices.VIPKeyCount = Convert.ToInt32(jsonObject["maxNum"]);
                            if (ts.Days <= 0)
                            {
                                WriteLog.writeLog("会员到期，退出程序！", name);
                                //提示客户是否续费
                                if (System.Windows.Forms.DialogResult.OK == System.Windows.Forms.MessageBox.Show("您的会员已到期，是否续费？", "提示", MessageBoxButtons.OKCancel, MessageBoxIcon.Asterisk))
                                {
                                    //传链接交给IE打开
                                    string link = TaobaoServices.linkPay + "kid=" + jsonObject["kid"] + "&username=" + Uri.EscapeDataString(name) + "&sign=" + Utility.UserMd5(jsonObject["kid"].ToString() + jsonObject["key"].ToString() + name + "");
                                    // Whether the user picks renewal or not, the login form is
                                    // closed; the renewal choice only adds a browser page and a
                                    // one-second pause before closing.
                                    System.Diagnostics.Process.Start("http://www.taobao.com");
                                    Thread.Sleep(1000);
                                    Close();
                                    Dispose(true);
                                }
                                else
                                {
                                    Close();
                                    Dispose(true);
                                }
                            }
                            else
                            {
                                // The login form is hidden rather than closed, because it is
                                // passed to the main form's constructor.
                                this.Visible = false;
                                UserInfo userInfo = new UserInfo();
                                // The stored name comes from the server's "userName" field; the
                                // user-list checks below compare against this value, not against
                                // the typed text.
                                userInfo.UserName = jsonObject["userName"].ToString();
                                // The password is always stored encrypted here; only RemembPass
                                // decides whether frmLogin_Load puts it back into the password
                                // box.
                                userInfo.UserPass = RSA_Helper.Encrypto(pass);
                                userInfo.IsLastLogin = true;
                                userInfo.Kid = jsonObject["kid"].ToString();
                                userInfo.Key = jsonObject["key"].ToString();
                                userInfo.Autologon = loginCon.ckAutoLogin.Checked;
                                userInfo.RemembPass = loginCon.ckRemembPass.Checked;
                                userInfo.KeyWordCount = Convert.ToInt32(jsonObject["maxNum"]);
                                frmdddingshaoMain f = new frmdddingshaoMain(this, userInfo);
                                frmLoading loading = new frmLoading(f, userInfo, true);

                                // Any result other than DialogResult.Yes from the loading dialog
                                // closes the login form and skips showing the main form and all
                                // the file updates.
                                if (DialogResult.Yes != loading.ShowDialog())
                                {
                                    Close();
                                    Dispose(true);
                                    return;
                                }
                                //显示主窗口
                                f.Show();
                                //更新用户列表到本地txt文件中
                                List<string> uList = LoadBabyFile.GeUserIdList(LoadBabyFile.UserListFileName);
                                if (uList != null)
                                {
                                    foreach (string uName in uList)
                                    {
                                        SettingHelper settingHelper = LoadBabyFile.loadUserSetting(uName);
                                        //更改最后登录的信息

                                        if (settingHelper != null && settingHelper.UserDetailInfo != null)
                                        {
                                            // Every other user's IsLastLogin is cleared and saved,
                                            // so on the next start frmLogin_Load finds only this
                                            // user marked as last logged in.
                                            if (!settingHelper.UserDetailInfo.UserName.Equals(userInfo.UserName))
                                            {
                                                settingHelper.UserDetailInfo.IsLastLogin = false;
                                                string json1 = CsharpHttpHelper.HttpHelper.ObjectToJson(settingHelper);
                                                LoadBabyFile.setFile(settingHelper.UserDetailInfo.UserName + ".txt", json1, settingHelper.UserDetailInfo.UserName);
                                            }
                                        }
                                    }

                                    // The name is appended only if it is not already in the list,
                                    // so repeated logins do not add duplicates.
                                    if (!uList.Contains(userInfo.UserName))
                                    {
                                        uList.Add(userInfo.UserName);
                                        string data = CsharpHttpHelper.HttpHelper.ObjectToJson(uList);
                                        LoadBabyFile.setFile(LoadBabyFile.UserListFileName + ".txt", data);
                                    }
                                }
                                else
                                {
                                    List<string> list = new List<string>();
                                    list.Add(userInfo.UserName);
                                    string data = CsharpHttpHelper.HttpHelper.ObjectToJson(list);
                                    LoadBabyFile.setFile(LoadBabyFile.UserListFileName + ".txt", data);
                                }
                                //更新当前登录人的信息
                                SettingHelper currSetings = LoadBabyFile.loadUserSetting(userInfo.UserName);
                                // For a returning user only UserDetailInfo is replaced, and the
                                // start-with-Windows setting is re-applied from their stored
                                // StartComputerOpen value.
                                if (currSetings != null)
                                {
                                    //再次登录的时候更新基本信息
                                    currSetings.UserDetailInfo = userInfo;
                                    Utility.SetAutoRun(Application.ExecutablePath, currSetings.StartComputerOpen);

                                }
                                else
                                {
                                    // A first-time user gets default settings with
                                    // start-with-Windows turned on, and the main form's shared
                                    // timer is started straight away.
                                    currSetings = new SettingHelper();
                                    currSetings.AutoSerach = true;
                                    currSetings.StartComputerOpen = true;
                                    currSetings.BackGrounde = false;
                                    currSetings.UserDetailInfo = userInfo;
                                    Utility.SetAutoRun(Application.ExecutablePath, true);
                                    frmdddingshaoMain.timer.Enabled = true;
                                    frmdddingshaoMain.timer.Start();
                                }
                                string objectData = CsharpHttpHelper.HttpHelper.ObjectToJson(currSetings);
                                LoadBabyFile.setFile(userInfo.UserName + ".txt", objectData, userInfo.UserName);
                                // Only the automatic "AutoRun" call passes null for both
                                // arguments; in that case the main form's close-button handler
                                // runs once everything is saved.
                                if (sender == null && e == null)
                                {
                                    f.brnClose_ImageButtonClick(null, null);
                                }
                            }
                        };
                        this.BeginInvoke(methodInvokerDelegate);
                        WriteLog.writeLog("登录成功！", name);
                    }
                    else
                    {
                        // On a rejected login the password box and its status picture are cleared,
                        // and the server's resultDesc is shown as the hint.
                        this.loginCon.labHint.Text = jsonObject["resultDesc"].ToString();
                        this.loginCon.labHint.Location = new Point(Utility.GetPoint(this.Width, loginCon.labHint.Width), loginCon.labHint.Location.Y);
                        this.loginCon.labHint.Visible = true;
                        this.loginCon.skinTextBox1Pass.SkinTxt.Clear();
                        this.loginCon.pictureBox2.BackgroundImage = null;
                        WriteLog.writeLog("登录失败，服务器返回的json串为空！" + jsonObject["resultDesc"].ToString(), name);
                    }
                }
                else
                {
                    this.loginCon.labHint.Text = "登录失败！";
                    this.loginCon.labHint.Location = new Point(Utility.GetPoint(this.Width, loginCon.labHint.Width), loginCon.labHint.Location.Y);
                    this.loginCon.labHint.Visible = true;
                    WriteLog.writeLog("登录失败！", name);
                }

            }
            catch (Exception ex)
            {
                this.loginCon.labHint.Text = "登录失败！";
                this.loginCon.labHint.Location = new Point(Utility.GetPoint(this.Width, loginCon.labHint.Width), loginCon.labHint.Location.Y);
                this.loginCon.labHint.Visible = true;
                WriteLog.writeLog("登录异常！" + ex.ToString(), name);
            }

        }

        /// <summary>
        /// The form has no border style, so a 1-pixel light grey line is drawn on all four sides of
        /// the client area on every repaint.
        /// </summary>
        private void frmLogin_Paint(object sender, PaintEventArgs e)
        {
            Color controlBorder = System.Drawing.Color.FromArgb(211, 211, 211);
            ControlPaint.DrawBorder(e.Graphics, this.ClientRectangle, controlBorder, 1, ButtonBorderStyle.Solid,
                                    controlBorder, 1, ButtonBorderStyle.Solid, controlBorder, 1,
                                    ButtonBorderStyle.Solid, controlBorder, 1, ButtonBorderStyle.Solid);
        }

        /// <summary>
        /// The user picked on load, or the settings found by the typed name at login; null means no
        /// stored user was found.
        /// </summary>
        public UserInfo user;

        #region 来回点击登录，注册

        /// <summary>
        /// Switches to the registration tab by swapping the tab colours, clearing every status
        /// picture and hint on both panels, and making the form taller (470x420) to fit the longer
        /// form.
        /// </summary>
        private void panelReg_Click(object sender, EventArgs e)
        {
            panelReg.BackColor = Color.White;
            panelLogin.BackColor = Color.FromArgb(238, 238, 238);

            RegisterCon.pictureBox1.BackgroundImage = null;
            RegisterCon.labHint.Visible = false;

            RegisterCon.pictureBox2.BackgroundImage = null;

            RegisterCon.pictureBox3.BackgroundImage = null;

            RegisterCon.pictureBox4.BackgroundImage = null;



            loginCon.pictureBox1.BackgroundImage = null;

            loginCon.pictureBox2.BackgroundImage = null;

            loginCon.labHint.Visible = false;
            loginCon.Visible = false;
            loginCon.Visible = false;
            RegisterCon.Visible = true;
            this.Size = new System.Drawing.Size(470, 420);
        }

        /// <summary>
        /// Switches back to the login tab and restores the 470x310 size; the form is borderless, so
        /// this matches the designer's ClientSize.
        /// </summary>
        private void panelLogin_Click(object sender, EventArgs e)
        {
            panelLogin.BackColor = Color.White;
            panelReg.BackColor = Color.FromArgb(238, 238, 238);

            RegisterCon.Visible = false;
            RegisterCon.pictureBox1.BackgroundImage = null;
            RegisterCon.labHint.Visible = false;

            RegisterCon.pictureBox2.BackgroundImage = null;

            RegisterCon.pictureBox3.BackgroundImage = null;

            RegisterCon.pictureBox4.BackgroundImage = null;


            loginCon.pictureBox1.BackgroundImage = null;

            loginCon.pictureBox2.BackgroundImage = null;

            loginCon.labHint.Visible = false;
            loginCon.Visible = false;

            loginCon.Visible = true;
            this.Size = new System.Drawing.Size(470, 310);
        }

        #endregion

        #region 窗口移动

        /// <summary>
        /// Mouse position inside the title bar when the button was pressed, used as the drag
        /// offset.
        /// </summary>
        Point downPoint;
        private void panel1_MouseDown(object sender, MouseEventArgs e)
        {
            downPoint = new Point(e.X, e.Y);
        }

        private void panel1_MouseMove(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                // panel1's parent is this form, so the form moves by the cursor's offset from
                // downPoint; for example, pressing at (10,5) and moving to (15,8) moves a form at
                // (100,200) to (105,203).
                panel1.Parent.Location = new Point(this.Location.X + e.X - downPoint.X, panel1.Parent.Location.Y + e.Y - downPoint.Y);
            }
        }
        #endregion

        /// <summary>
        /// Minimizes instead of closing, so the login state and the panels are kept.
        /// </summary>
        private void myButtons1_ImageButtonClick(object sender, EventArgs e)
        {
            this.WindowState = FormWindowState.Minimized;
        }

        /// <summary>
        /// The title-bar close button closes the form and disposes it.
        /// </summary>
        private void brnClose_ImageButtonClick(object sender, EventArgs e)
        {
            Close();
            Dispose(true);
        }

    }
}

/*
 * Runs its loading steps on the UI thread from the Shown event: it stores the user in the static
 * TaobaoServices.userInfo field, reads that user's settings, and has the main window rebuild its
 * list. Then it starts the main window's shared timer when the settings ask for it.
 */
using System;
using System.Windows.Forms;
using dd盯梢.services;
using 销量与排名.BabyInfoHelper;

namespace dd盯梢
{
    /// <summary>
    /// 登录后加载用户数据：设置当前用户，读取用户设置和主窗口的排名列表，按设置开启定时刷新。
    /// </summary>
    public partial class frmLoading : Form
    {
        private frmdddingshaoMain mainForm;

        private UserInfo userInfo;

        public frmLoading(frmdddingshaoMain mainForm, UserInfo userInfo, bool isLogin)
        {
            InitializeComponent();
            this.mainForm = mainForm;
            this.userInfo = userInfo;
        }

        private void frmLoading_Shown(object sender, EventArgs e)
        {
            // Lets pending window messages run, so the wait text is painted before the loads below
            // block the UI thread.
            Application.DoEvents();
            TaobaoServices.userInfo = userInfo;
            SettingHelper setting = LoadBabyFile.loadUserSetting(userInfo.UserName);
            mainForm.LoadRankList();
            // A null setting leaves the timer untouched, so nothing refreshes automatically.
            if (setting != null && setting.AutoSerach)
            {
                frmdddingshaoMain.timer.Enabled = true;
                frmdddingshaoMain.timer.Start();
            }
            // When the form is shown with ShowDialog, assigning DialogResult closes it and returns
            // Yes to the caller.
            DialogResult = DialogResult.Yes;
        }
    }
}

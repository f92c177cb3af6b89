/*
 * Main window that keeps a per-user list of baby IDs and per-keyword rank rows, and rebuilds the
 * baby combo box and the grid from stored files in LoadRankList after each change. Slow work such
 * as fetching a new baby, ranking a new keyword or refreshing everything runs on background
 * threads. That work comes back through BeginInvoke to re-enable controls and reload the list.
 * Refreshes come from the button or the static hourly timer and share one isRuning flag on the
 * services object, while a 500 ms timer copies its Progress text to a label.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows.Forms;
using BabyInfoHelper;
using BabyInfoHelper.Domain;
using CsharpHttpHelper;
using dd盯梢.services;
using 销量与排名;
using 销量与排名.BabyInfoHelper;
using 销量与排名.UtilsHelper;

namespace dd盯梢
{
    /// <summary>
    /// 主窗口：宝贝和关键词排名列表，添加宝贝、关键词，刷新、导出和删除排名。
    /// </summary>
    public partial class frmdddingshaoMain : Form
    {
        /// <summary>
        /// 定时刷新全部关键词排名
        /// </summary>
        public static System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer() { Interval = 60 * 60 * 1000 };

        private frmLogin login;

        private UserInfo userInfo;

        /// <summary>
        /// One services object per window; its cookie, isRuning flag and Progress text are read by
        /// the handlers below.
        /// </summary>
        private TaobaoServices services = new TaobaoServices();

        /// <summary>
        /// The list currently bound to the grid and the one exported; LoadRankList replaces it
        /// rather than editing it.
        /// </summary>
        private List<RankInfo> rankList = new List<RankInfo>();

        /// <summary>
        /// 与宝贝下拉框的各项一一对应的宝贝ID
        /// </summary>
        private List<string> babyIds = new List<string>();

        public frmdddingshaoMain(frmLogin login, UserInfo userInfo)
        {
            InitializeComponent();
            this.login = login;
            this.userInfo = userInfo;
            // The tray icon reuses the login form's icon.
            notifyIcon1.Icon = login.Icon;
            // Starts with the first sort option selected, so cmbSort.SelectedIndex is never -1
            // when a keyword is added.
            cmbSort.SelectedIndex = 0;
            timer.Tick += timer_Tick;
            // The timer is static and outlives this form, so the handler is removed on dispose to
            // keep ticks from reaching a disposed window.
            Disposed += (sender, e) => timer.Tick -= timer_Tick;
        }

        /// <summary>
        /// 读取当前用户的宝贝，每个关键词一行，显示最近一次的PC和手机排名。
        /// </summary>
        public void LoadRankList()
        {
            rankList = new List<RankInfo>();
            babyIds = new List<string>();
            cmbBaby.Items.Clear();
            foreach (string babyID in LoadBabyFile.getBabys(userInfo.UserName + "_babys.txt", userInfo.UserName))
            {
                // Empty IDs and IDs whose detail cannot be loaded are skipped entirely, so babyIds
                // and the combo items stay index-aligned.
                BabyDetail detail = string.IsNullOrEmpty(babyID) ? null : LoadBabyFile.loadBabyDetail(babyID, userInfo.UserName);
                if (detail == null)
                {
                    continue;
                }
                babyIds.Add(babyID);
                cmbBaby.Items.Add(babyID + " " + detail.title);
                foreach (SearchKey key in detail.searchKeys ?? new List<SearchKey>())
                {
                    // The phone rank is taken from the mobile key with the same name and sort; if
                    // none exists, or it has no orders, PhoneRank is 0. For example, PC orders
                    // ranking 12 then 8 give PCRank 8, the last entry. Time comes only from that
                    // last PC order and is null when there is none.
                    SearchKey phoneKey = (detail.searchMobileKeys ?? new List<SearchKey>()).FirstOrDefault(k => k.name == key.name && k.sort == key.sort);
                    BabyOrder pcOrder = key.babyOrders?.LastOrDefault();
                    BabyOrder phoneOrder = phoneKey?.babyOrders?.LastOrDefault();
                    rankList.Add(new RankInfo()
                    {
                        BabyId = babyID,
                        KeyWord = key.name,
                        PCRank = pcOrder?.ranking ?? 0,
                        PhoneRank = phoneOrder?.ranking ?? 0,
                        Time = pcOrder?.rankDate
                    });
                }
            }
            if (cmbBaby.Items.Count > 0)
            {
                // Selects the last baby in the list, so a baby added just before this reload is
                // preselected.
                cmbBaby.SelectedIndex = cmbBaby.Items.Count - 1;
            }
            // The grid is bound to a plain List, which raises no change events, so assigning a new
            // list is what refreshes the rows.
            dataGridView1.DataSource = rankList;
        }

        private void btnAddBaby_Click(object sender, EventArgs e)
        {
            string url = txtBabyUrl.Text.Trim();
            // Requires id= right after ? or &: "item.htm?a=1&id=42&b=2" gives 42, while "?pid=42"
            // does not match.
            Match match = Regex.Match(url, @"[?&]id=(\d+)");
            if (!match.Success)
            {
                MessageBox.Show("请输入正确的宝贝地址（地址中要有id=宝贝ID）！", "提示");
                return;
            }
            string babyID = match.Groups[1].Value;
            // Blank entries are dropped, so they are neither matched as duplicates nor written
            // back when the list is saved below.
            List<string> babys = LoadBabyFile.getBabys(userInfo.UserName + "_babys.txt", userInfo.UserName).Where(b => b.Length > 0).ToList();
            if (babys.Contains(babyID))
            {
                MessageBox.Show("该宝贝已经添加过了！", "提示");
                return;
            }
            // The button stays disabled until the worker's BeginInvoke re-enables it, so a second
            // click cannot start another add meanwhile.
            btnAddBaby.Enabled = false;
            new Thread(() =>
            {
                BabyDetail detail = BabyHelper.getBabyInfo(url, services.cookie);
                // The detail file is written before the ID is appended to the baby list, so
                // LoadRankList finds the detail for every listed ID.
                LoadBabyFile.setFile(babyID + ".txt", HttpHelper.ObjectToJson(detail), userInfo.UserName);
                babys.Add(babyID);
                LoadBabyFile.setFile(userInfo.UserName + "_babys.txt", string.Join(",", babys), userInfo.UserName);
                BeginInvoke((Action)(() =>
                {
                    btnAddBaby.Enabled = true;
                    txtBabyUrl.Clear();
                    LoadRankList();
                }));
            }) { IsBackground = true }.Start();
        }

        private void btnAddKey_Click(object sender, EventArgs e)
        {
            string keyWord = txtKeyWord.Text.Trim();
            if (cmbBaby.SelectedIndex < 0 || keyWord.Length == 0)
            {
                MessageBox.Show("请选择宝贝并输入关键词！", "提示");
                return;
            }
            // The check counts keywords through Utility before any work starts and refuses the add
            // once the count reaches TaobaoServices.VIPKeyCount.
            if (Utility.GetTotalKeyWordCount() >= TaobaoServices.VIPKeyCount)
            {
                MessageBox.Show("关键词数量已达到会员上限（" + TaobaoServices.VIPKeyCount + "个）！", "提示");
                return;
            }
            // Valid because LoadRankList fills babyIds and the combo items in the same order.
            string babyID = babyIds[cmbBaby.SelectedIndex];
            // The cast uses the combo position (0 综合, 1 人气, 2 销量) as the enum value, so the item
            // order must match SearchKey.Sort.
            SearchKey.Sort sort = (SearchKey.Sort)cmbSort.SelectedIndex;
            btnAddKey.Enabled = false;
            new Thread(() =>
            {
                // The two calls run one after the other on this worker thread, each with its own
                // SearchKey, before the list is reloaded on the UI thread.
                services.Thread_ZhuaQuTaobaoPaiMingData(new SearchKey() { babyID = babyID, name = keyWord, sort = sort, Display = true }, false);
                services.Thread_ZhuaQuTaobaoPaiMingDataByPhone(new SearchKey() { babyID = babyID, name = keyWord, sort = sort, Display = true }, false);
                BeginInvoke((Action)(() =>
                {
                    btnAddKey.Enabled = true;
                    txtKeyWord.Clear();
                    LoadRankList();
                }));
            }) { IsBackground = true }.Start();
        }

        private void btnRefresh_Click(object sender, EventArgs e)
        {
            RefreshAll();
        }

        private void timer_Tick(object sender, EventArgs e)
        {
            RefreshAll();
        }

        /// <summary>
        /// 在后台刷新全部关键词排名，刷新期间显示进度。
        /// </summary>
        private void RefreshAll()
        {
            // Shared guard for the button and the hourly timer: a request that arrives while a
            // refresh runs is dropped, not queued.
            if (services.isRuning)
            {
                return;
            }
            services.isRuning = true;
            services.Progress = "0%";
            // The worker never touches controls; progressTimer polls services.Progress every 500
            // ms on the UI thread instead.
            progressTimer.Start();
            new Thread(() =>
            {
                services.thread_GetALLBabyAtTaoBaoData();
                // The flag is cleared before the UI update is queued, so a new refresh can start
                // even before the label shows completion.
                services.isRuning = false;
                BeginInvoke((Action)(() =>
                {
                    progressTimer.Stop();
                    labProgress.Text = "刷新完成：" + services.Progress;
                    LoadRankList();
                }));
            }) { IsBackground = true }.Start();
        }

        private void progressTimer_Tick(object sender, EventArgs e)
        {
            labProgress.Text = "正在刷新：" + services.Progress;
        }

        private void btnExportList_Click(object sender, EventArgs e)
        {
            // Exports rankList as of the last LoadRankList, not a fresh read of the files.
            ExportExcel.OutToExcelByList(rankList);
        }

        private void btnExportBaby_Click(object sender, EventArgs e)
        {
            if (cmbBaby.SelectedIndex < 0)
            {
                return;
            }
            // Reloads the selected baby's detail from storage so the export gets the full PC and
            // mobile keyword histories, not just the latest ranks in the grid.
            BabyDetail detail = LoadBabyFile.loadBabyDetail(babyIds[cmbBaby.SelectedIndex], userInfo.UserName);
            ExportExcel.OutToExcel(detail.title, detail.searchKeys, detail.searchMobileKeys, false);
        }

        private void btnDeleteAll_Click(object sender, EventArgs e)
        {
            if (DialogResult.OK == MessageBox.Show("确定删除全部关键词吗？", "提示", MessageBoxButtons.OKCancel, MessageBoxIcon.Question))
            {
                Utility.DeleteTotalKeyWord(userInfo);
                LoadRankList();
            }
        }

        private void myButtons1_ImageButtonClick(object sender, EventArgs e)
        {
            this.WindowState = FormWindowState.Minimized;
        }

        /// <summary>
        /// 关闭时隐藏到通知区域
        /// </summary>
        public void brnClose_ImageButtonClick(object sender, EventArgs e)
        {
            // Hiding keeps the process and the static timer alive, so hourly refreshes continue
            // while only the tray icon is visible.
            this.Hide();
            notifyIcon1.Visible = true;
        }

        private void ShowMain(object sender, EventArgs e)
        {
            this.Show();
            this.WindowState = FormWindowState.Normal;
            this.Activate();
        }

        private void menuExit_Click(object sender, EventArgs e)
        {
            // Hides the tray icon and stops the shared timer before closing the login form passed
            // to the constructor, instead of this window.
            notifyIcon1.Visible = false;
            timer.Stop();
            login.Close();
        }
    }
}

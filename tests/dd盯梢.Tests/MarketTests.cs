/*
 * Drives the main window through the same private controls a user clicks and reads the results
 * back from the saved product files. Most tests follow the same order: make a fresh user, open the
 * main window with a keyword quota, then add products and keywords or click buttons and answer
 * dialogs. They finish by checking the stored product details and the grid. The last tests call
 * the rank, time and reply parsers directly without a window. Each test disposes the window on the
 * UI thread.
 */
using System.IO;
using System.Linq;
using System.Windows.Forms;
using BabyInfoHelper;
using BabyInfoHelper.Domain;
using CsharpHttpHelper;
using dd盯梢.services;
using Xunit;
using 销量与排名.BabyInfoHelper;

namespace dd盯梢.Tests
{
    /// <summary>
    /// The main window and the rank fetching against the marketplace stand-in and its catalogue.
    /// </summary>
    public class MarketTests
    {
        /// <summary>Opens the main window behind the login, as the login does for a valid membership.</summary>
        internal static frmdddingshaoMain OpenMain(string user, int quota = 10)
        {
            var userInfo = new UserInfo { UserName = user };
            TaobaoServices.VIPKeyCount = quota;
            return Ui.Run(() =>
            {
                var login = new frmLogin(new string[0]);
                login.Show();
                // The login form stays alive but hidden because the main window holds it; the
                // close test later checks that exiting disposes it.
                login.Visible = false;
                var main = new frmdddingshaoMain(login, userInfo);
                Assert.Equal(DialogResult.Yes, new frmLoading(main, userInfo, true).ShowDialog());
                main.Show();
                return main;
            });
        }

        static void AddBaby(frmdddingshaoMain main, string url)
        {
            // Adding is not finished when the click returns, so the item count is taken first and
            // the helper waits until the combo box grows past it.
            int count = Ui.Run(() => Ui.Field<ComboBox>(main, "cmbBaby").Items.Count);
            Ui.Run(() => Ui.Field<TextBox>(main, "txtBabyUrl").Text = url);
            Ui.Click(main, "btnAddBaby");
            Ui.WaitFor(() => Ui.Field<ComboBox>(main, "cmbBaby").Items.Count > count);
        }

        static void AddKey(frmdddingshaoMain main, string keyWord, int sort)
        {
            Ui.Run(() =>
            {
                Ui.Field<TextBox>(main, "txtKeyWord").Text = keyWord;
                Ui.Field<ComboBox>(main, "cmbSort").SelectedIndex = sort;
                Ui.Field<Button>(main, "btnAddKey").PerformClick();
            });
            // The add button is disabled while the rank fetch runs, so waiting for it to be
            // enabled again is taken as the fetch being done.
            Ui.WaitFor(() => Ui.Field<Button>(main, "btnAddKey").Enabled);
        }

        [Fact]
        public void ProductsAreAddedFromTaobaoAndTmallPages()
        {
            string user = StorageTests.NewUser("add");
            var main = OpenMain(user);
            AddBaby(main, "https://item.taobao.com/item.htm?spm=a1z10&id=530000000101");
            // Fields are read from the saved product file rather than from the window, so they
            // show that the page was both parsed and stored.
            var taobao = LoadBabyFile.loadBabyDetail("530000000101", user);
            Assert.Equal(new object[] { "宽松印花T恤 女", "木棉花开旗舰店", "35.00", 92, 520, 11, "http://img.alicdn.com/imgextra/530000000101.jpg" },
                new object[] { taobao.title, taobao.seller, taobao.price, taobao.ICCP, taobao.ICVT, taobao.rate, taobao.mainImage });

            AddBaby(main, "https://detail.tmall.com/item.htm?id=520000000101");
            var tmall = LoadBabyFile.loadBabyDetail("520000000101", user);
            Assert.Equal(new object[] { "2026夏季新款雪纺连衣裙 女 第2款", "木棉花开旗舰店", "76.00", 307, 486, 374, 31 },
                new object[] { tmall.title, tmall.seller, tmall.price, tmall.stock, tmall.quanity, tmall.ICCP, tmall.rate });
            // Products are listed in the user's list file by id, comma separated, in the order
            // they were added.
            Assert.Equal("530000000101,520000000101", LoadBabyFile.getFile(user + "_babys.txt", user));

            // A product URL with no id query value is refused with a message that mentions the
            // missing id= part.
            Ui.Run(() => Ui.Field<TextBox>(main, "txtBabyUrl").Text = "https://item.taobao.com/item.htm?spm=a1z10");
            Ui.Click(main, "btnAddBaby");
            Assert.Contains("id=", Ui.AnswerMessageBox());
            Ui.Run(main.Dispose);
        }

        [Fact]
        public void KeywordRanksAreFoundAcrossPagesWithinTheQuota()
        {
            string user = StorageTests.NewUser("key");
            // The quota is 2, so the two keywords below fit and the third is refused.
            var main = OpenMain(user, 2);
            AddBaby(main, "https://item.taobao.com/item.htm?id=520000000108");
            AddKey(main, "连衣裙", 2);
            var detail = LoadBabyFile.loadBabyDetail("520000000108", user);
            var pc = detail.searchKeys.Single().babyOrders.Single();
            var phone = detail.searchMobileKeys.Single().babyOrders.Single();
            // The PC ranking is the overall position, while the page and position are spelled out
            // in the rank text.
            Assert.Equal(new object[] { 49, "第2页第5名", "第2页第一屏" }, new object[] { pc.ranking, pc.rankString, pc.rankInfo });
            // The mobile ranking 9 is the position within the third load, not a count across all
            // loads.
            Assert.Equal(new object[] { 9, "第3次加载，第9名", "第3页，页中" }, new object[] { phone.ranking, phone.rankString, phone.rankInfo });
            Assert.Equal(70, detail.quanity);

            AddKey(main, "没有这个宝贝", 0);
            detail = LoadBabyFile.loadBabyDetail("520000000108", user);
            // A keyword whose product is not found still stores one entry, with ranking 0 on PC
            // and rank text "0" on mobile.
            Assert.Equal(0, detail.searchKeys[1].babyOrders.Single().ranking);
            // The price on the product file is updated by the search as well.
            Assert.Equal("195.00", detail.price);
            Assert.Equal("0", detail.searchMobileKeys[1].babyOrders.Single().rankString);
            // One grid row for each keyword, so 2 after the two adds.
            Assert.Equal(2, Ui.Run(() => ((System.Collections.IList)Ui.Field<DataGridView>(main, "dataGridView1").DataSource).Count));

            Ui.Run(() => Ui.Field<TextBox>(main, "txtKeyWord").Text = "T恤");
            Ui.Click(main, "btnAddKey");
            Assert.Contains("上限", Ui.AnswerMessageBox());
            Ui.Run(main.Dispose);
        }

        [Fact]
        public void RefreshAddsOneEntryToEveryKeywordByHandAndOnTheTimer()
        {
            string user = StorageTests.NewUser("refresh");
            // The product is seeded with one PC entry at rank 3 and one mobile entry at rank 5. A
            // refresh should append one new entry to each list.
            StorageTests.SaveBaby(user, "520000000108", "连衣裙");
            // AutoSerach set before the window opens makes it start the static timer.
            LoadBabyFile.setFile(user + ".txt", HttpHelper.ObjectToJson(new SettingHelper { AutoSerach = true }), user);
            var main = OpenMain(user);
            Assert.True(Ui.Run(() => frmdddingshaoMain.timer.Enabled));
            Ui.Click(main, "btnRefresh");
            Ui.WaitFor(() => Ui.Field<Label>(main, "labProgress").Text.StartsWith("刷新完成"));
            Assert.Contains("100", Ui.Run(() => Ui.Field<Label>(main, "labProgress").Text));
            var detail = LoadBabyFile.loadBabyDetail("520000000108", user);
            // The seeded 3 stays first and the refresh appends 9, one new entry for the keyword.
            Assert.Equal(new[] { 3, 9 }, detail.searchKeys[0].babyOrders.Select(o => o.ranking));
            Assert.Equal(new[] { 5, 9 }, detail.searchMobileKeys[0].babyOrders.Select(o => o.ranking));

            // A 200 ms interval lets the timer fire a refresh quickly. A third mobile entry then
            // proves that the timer path appends in the same way.
            Ui.Run(() => frmdddingshaoMain.timer.Interval = 200);
            Ui.WaitFor(() => LoadBabyFile.loadBabyDetail("520000000108", user).searchMobileKeys[0].babyOrders.Count >= 3);
            Ui.Run(frmdddingshaoMain.timer.Stop);
            // The timer is stopped first. The test then waits for the running fetch to end before
            // disposing, so no refresh is still touching the window.
            Ui.WaitFor(() => !Ui.Field<TaobaoServices>(main, "services").isRuning);
            Ui.Run(main.Dispose);
        }

        [Fact]
        public void ListAndHistoryExportHoldTheRanks()
        {
            string user = StorageTests.NewUser("export");
            StorageTests.SaveBaby(user, "1001", "连衣裙");
            var detail = LoadBabyFile.loadBabyDetail("1001", user);
            // Only the saved file gets the sales sort. The list export below still shows the
            // default sort text, while the history export shows the sales sort.
            detail.searchKeys[0].sort = detail.searchMobileKeys[0].sort = SearchKey.Sort.sortSale;
            LoadBabyFile.setFile("1001.txt", HttpHelper.ObjectToJson(detail), user);
            var main = OpenMain(user);
            string folder = Path.Combine(Path.GetTempPath(), user);
            Directory.CreateDirectory(folder);

            Ui.Click(main, "btnExportList");
            Ui.AnswerSaveDialog(Path.Combine(folder, "list.xls"));
            Ui.WaitFor(() => File.Exists(Path.Combine(folder, "list.xls")));
            // The file can exist before the export has finished writing it, so the test waits
            // briefly before reading.
            System.Threading.Thread.Sleep(500);
            var list = File.ReadAllLines(Path.Combine(folder, "list.xls"));
            Assert.Equal("宝贝ID\t关键词\t排名类型\tPC排名\t手机排名\t抓取时间", list[0]);
            // The time column is empty because the seeded orders carry no fetch time, which leaves
            // a trailing tab.
            Assert.Equal("1001\t连衣裙\t综合排名\t3\t5\t", list[1]);

            Ui.Click(main, "btnExportBaby");
            Ui.AnswerSaveDialog(Path.Combine(folder, "history.xls"));
            Ui.WaitFor(() => File.Exists(Path.Combine(folder, "history.xls")));
            Assert.Equal("1001\t连衣裙\t销量排序\t3\t5\t", File.ReadAllLines(Path.Combine(folder, "history.xls"))[2]);

            // A second PC entry with no matching mobile entry makes the two lists different
            // lengths, and the history export then fails with a message and writes no file.
            detail.searchKeys[0].babyOrders.Add(new BabyOrder { ranking = 4 });
            LoadBabyFile.setFile("1001.txt", HttpHelper.ObjectToJson(detail), user);
            Ui.Click(main, "btnExportBaby");
            Ui.AnswerSaveDialog(Path.Combine(folder, "short.xls"));
            Assert.StartsWith("导出Excel失败", Ui.AnswerMessageBox());
            Assert.False(File.Exists(Path.Combine(folder, "short.xls")));

            Ui.Click(main, "btnExportList");
            // A path under /proc cannot be written, so the list export reports the failure instead
            // of throwing.
            Ui.AnswerSaveDialog("/proc/list.xls");
            Assert.StartsWith("导出Excel失败", Ui.AnswerMessageBox());
            Ui.Run(main.Dispose);
        }

        [Fact]
        public void DeleteAllAsksFirstThenEmptiesTheList()
        {
            string user = StorageTests.NewUser("delete");
            StorageTests.SaveBaby(user, "1001", "连衣裙", "T恤");
            var main = OpenMain(user);
            var grid = Ui.Field<DataGridView>(main, "dataGridView1");
            Ui.Click(main, "btnDeleteAll");
            // Cancel leaves both keyword rows in place.
            Ui.AnswerMessageBox(DialogResult.Cancel);
            Assert.Equal(2, Ui.Run(() => grid.Rows.Count));
            Ui.Click(main, "btnDeleteAll");
            // Only OK on this exact prompt clears the grid, and clearing happens after the dialog,
            // hence the wait.
            Assert.Equal("确定删除全部关键词吗？", Ui.AnswerMessageBox(DialogResult.OK));
            Ui.WaitFor(() => grid.Rows.Count == 0);
            Ui.Run(main.Dispose);
        }

        [Fact]
        public void CloseHidesToTheNotificationAreaWhichRestoresTheWindowOrExits()
        {
            var main = OpenMain(StorageTests.NewUser("chrome"));
            var icon = Ui.Field<NotifyIcon>(main, "notifyIcon1");
            // Closing hides the window and shows the tray icon instead of exiting.
            Ui.Run(() => main.brnClose_ImageButtonClick(null, null));
            Assert.Equal(new[] { false, true }, Ui.Run(() => new[] { main.Visible, icon.Visible }));
            // ShowMain is private, so it is invoked through reflection with the icon as sender.
            Ui.Run(() => main.GetType().GetMethod("ShowMain", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).Invoke(main, new object[] { icon, null }));
            Assert.True(Ui.Run(() => main.Visible));
            Ui.Run(() => Ui.Field<ToolStripMenuItem>(main, "menuExit").PerformClick());
            // Exit from the tray menu disposes the hidden login form and hides the icon.
            Assert.True(Ui.Run(() => Ui.Field<frmLogin>(main, "login").IsDisposed && !icon.Visible));
            Ui.Run(main.Dispose);
        }

        [Fact]
        public void DesktopRankNamesTheScreenBucketAndMissesCleanly()
        {
            // Items found on page 1 are labelled by where they sit on the page: this id by the
            // first screen, the next id by mid page.
            Assert.Equal("第1页，第一屏", BabyHelper.getBabyOrder("连衣裙", "520000000102", SearchKey.Sort.sortDefault, "").RankInfo);
            Assert.Equal("第1页，页中", BabyHelper.getBabyOrder("连衣裙", "520000000108", SearchKey.Sort.sortDefault, "").RankInfo);
            Assert.Equal(15000, BabyHelper.getBabyOrder("手机壳", "540000000100", SearchKey.Sort.sortDefault, "").quanity);
            var missing = BabyHelper.getBabyOrder("连衣裙", "530000000101", SearchKey.Sort.sortDefault, "");
            // An item absent from the results gives a null KeyRanking rather than throwing.
            Assert.Null(missing.KeyRanking);
            Assert.Null(BabyHelper.getTaobaoList("http://item.taobao.com/item.htm?id=530000000101", ""));
        }

        [Fact]
        public void RecordTimesTakeTheOffsetOfTheirDayAndAMissingTimeIsZero()
        {
            string zone = System.Environment.GetEnvironmentVariable("TZ");
            // Setting TZ then clearing the cached zone data makes local time Berlin for this
            // conversion only.
            System.Environment.SetEnvironmentVariable("TZ", "Europe/Berlin");
            System.TimeZoneInfo.ClearCachedData();
            try
            {
                // 1530000000 is 08:00 UTC on 26 June 2018; Berlin is at +2 in summer, so local
                // time is 10:00.
                Assert.Equal(new System.DateTime(2018, 6, 26, 10, 0, 0), global::UtilsHelper.DateUtil.UnixToDateTime(1530000000));
            }
            finally
            {
                // The zone is restored in finally so a failed assertion does not leak Berlin time
                // into other tests.
                System.Environment.SetEnvironmentVariable("TZ", zone);
                System.TimeZoneInfo.ClearCachedData();
            }
            // The pattern finds no starts= value in this URL, and the result is 0.
            Assert.Equal(0, global::UtilsHelper.DateUtil.GetUnixTick("//tbskip.taobao.com/json/show_buyer_list.htm?item_type=b", "(?<=starts=)(.*?)(?=&item_id)"));
        }

        [Fact]
        public void MobileReplyIsReadAroundTheItem()
        {
            var services = new TaobaoServices();
            string html = "{\"listItem\":[{\"sold\":\"35\",\"userType\":\"0\",\"item_id\":\"1\",\"price\":\"9.90\",\"priceColor\":\"#f40\"},"
                + "{\"sold\":\"\",\"userType\":\"1\",\"item_id\":\"2\",\"price\":\"\",\"priceColor\":\"#f40\"}]}";
            int second = html.IndexOf("\"item_id\":\"2\"");
            // Each getter reads the field near the given index, so passing the index of item 1
            // reads only item 1's values.
            Assert.Equal(new[] { "35", "9.90", "1" }, new[] { services.GetQuanity(html, html.IndexOf("\"item_id\":\"1\"")), services.GetPrice(html, html.IndexOf("\"item_id\":\"1\"")), services.GetRanking(html, html.IndexOf("\"item_id\":\"1\"")) });
            // Empty sold and price values both come back as "100" rather than an empty string.
            Assert.Equal(new[] { "100", "100", "2" }, new[] { services.GetQuanity(html, second), services.GetPrice(html, second), services.GetRanking(html, second) });
        }
    }
}

/*
 * Ranks shop items in search results for stored keywords and keeps the history in each item's JSON
 * file through LoadBabyFile. The mobile path pages through raw result HTML looking for the item
 * id; the PC path takes a ready-made BabyDetail from BabyHelper. Both build a BabyOrder with a
 * timestamp, reload the item file, and either add the keyword (first run) or append the new order
 * to stored keywords with the same name (refresh), then write the whole file back.
 * thread_GetALLBabyAtTaoBaoData walks every item of the user and refreshes its mobile and PC
 * keywords one by one. The static userInfo must be set before any of these calls, since its user
 * name selects the files.
 */
using zennerex.Core.Helper;
using dd盯梢.UtilsHelper;
using CsharpHttpHelper;
using CsharpHttpHelper.Enum;
using BabyInfoHelper;
using BabyInfoHelper.Domain;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Timers;
using 销量与排名;
using 销量与排名.BabyInfoHelper;

namespace dd盯梢.services
{
    public class TaobaoServices
    {
        /// <summary>
        /// 登录Cookie
        /// </summary>
        public string cookie = "";

        public static int VIPKeyCount = 0;
        public static UserInfo userInfo;
        public static DateTime VIPDateTime;

        /// <summary>
        /// Set during the full refresh as the share of PC keywords done.
        /// </summary>
        public String Progress = "0%";

        /// <summary>
        /// While true, the one-second timer adds to TripTime.
        /// </summary>
        public bool isRuning = false;

        public static string Uuid = "";

        public int BabyCount = 0;

        public int KeyCount = 0;

        /// <summary>
        /// Seconds counted by the timer while isRuning is true.
        /// </summary>
        public int TripTime = 0;

        public System.Timers.Timer TotalTimer;

        public static string linkPay = Utility.linkPayUrl + "/dingshao.jhtml?";


        internal event HintPriceChange HintPriceChangeEvent;
        
        public void Thread_ZhuaQuTaobaoPaiMingDataByPhone(object searchKeyObject, bool isRefresh)
        {
            try
            {
                SearchKey sKey = (SearchKey)searchKeyObject;
                销量与排名.BabyInfoHelper.LoadBabyFile.loadBabyDetail(sKey.babyID,userInfo.UserName);
                int quanity = 0;
                string price = "";
                int rangking = 0;
                var page = 1;
                bool ishavaData = false;
                while (true)
                {
                    // Pages 1 to 11 are tried; reaching page 12 without a match resets the values
                    // to zero and ends the search.
                    if (page == 12)
                    {
                        rangking = 0;
                        price = "0";
                        quanity = 0;
                        break;
                    }
                    var html = BabyHelper.GetBabyOrderByPhone(sKey.name, sKey.babyID, sKey.sort, cookie, page);
                    // Looks for the exact "item_id":"<id>" token; a match at position 0 counts as
                    // not found.
                    var index = html.IndexOf("\"item_id\":\"" + sKey.babyID + "\"");
                    if (index > 0)
                    {
                        quanity = Convert.ToInt32(GetQuanity(html, index));
                        price = GetPrice(html, index);
                        rangking = Convert.ToInt32(GetRanking(html, index));
                        var list = sKey.babyOrders;
                        if (list == null)
                        {
                            list = new List<BabyOrder>();
                        }
                        var order = new BabyOrder();
                        order.ranking = rangking;
                        order.rankString = "第" + page + "次加载，第" + rangking + "名";
                        // Ranking within the page picks a screen label: 1 to 8 is the first
                        // screen, 9 to 36 the middle, above 36 the end; rank 20 on page 3 gives
                        // "第3页，页中".
                        if (rangking <= 8)
                        {
                            order.rankInfo = "第" + page + "页，第一屏";
                        }
                        else if (rangking >= 8 && rangking <= 36)
                        {
                            order.rankInfo = "第" + page + "页，页中";
                        }
                        else
                        {
                            order.rankInfo = "第" + page + "页，页尾";
                        }
                        order.rankDate = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                        list.Add(order);

                        sKey.babyOrders = list;
                        ishavaData = true;
                    }
                    // Stops at the first page that contains the item.
                    if (ishavaData) break;
                    page++;
                }

                // When no page matched, a zero-ranked placeholder order is still appended, so
                // every call adds exactly one order to the key.
                if (!ishavaData)
                {
                    var list = sKey.babyOrders;
                    if (list == null)
                    {
                        list = new List<BabyOrder>();
                    }
                    var order = new BabyOrder();
                    order.ranking = rangking;
                    order.rankString = "0";
                    order.rankInfo = "0";
                    order.rankDate = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                    list.Add(order);
                    sKey.babyOrders = list;
                }


                var result = 销量与排名.BabyInfoHelper.LoadBabyFile.getFile(sKey.babyID + ".txt", userInfo.UserName);
                var bd = (BabyDetail)(HttpHelper.JsonToObject<BabyDetail>(result));
                // Price and sales count in the file are only replaced when a non-zero count was
                // parsed.
                if (quanity != 0)
                {
                    bd.price = price;
                    bd.quanity = quanity;
                }
                
                // A first run stores the whole key in the file; a refresh copies the newest order
                // onto every stored mobile key whose name matches.
                if (!isRefresh)
                {
                    if (bd.searchMobileKeys == null)
                    {
                        bd.searchMobileKeys = new List<SearchKey>();
                    }
                    bd.searchMobileKeys.Add(sKey);
                }
                else
                {
                    foreach (var b in bd.searchMobileKeys)
                    {
                        if (b.name.Equals(sKey.name))
                        {
                            b.babyOrders.Add(sKey.babyOrders[sKey.babyOrders.Count - 1]);
                        }
                    }
                }

                var result2 = HttpHelper.ObjectToJson(bd);
                销量与排名.BabyInfoHelper.LoadBabyFile.setFile(sKey.babyID + ".txt", result2, userInfo.UserName);
            }
            catch (Exception e)
            {
                LogHelper.WriteError("抓取手机端关键词排名信息异常！", e.ToString());
                WriteLog.writeLog("抓取手机端关键词排名信息异常！"+e.ToString());
            }
        }
        

        public void Thread_ZhuaQuTaobaoPaiMingData(object searchKeyObject, bool isRefresh)
        {
            try
            {
                SearchKey searchKey = (SearchKey)searchKeyObject;
                BabyDetail bageList = null;
                int quanity = 0;
                string price ="";
                bageList = BabyHelper.getBabyOrder(searchKey.name, searchKey.babyID,searchKey.sort,cookie);
                // Only a non-zero count and non-empty price are kept, so stored values are not
                // overwritten with blanks further down.
                if (bageList.quanity != 0)
                {
                    quanity = bageList.quanity;
                }
                if(!string.IsNullOrEmpty(bageList.price))
                {
                    price = bageList.price;
                }
                var list = searchKey.babyOrders;
                if (list == null)
                {
                    list = new List<BabyOrder>();
                }
                var order = new BabyOrder();
                if (bageList != null)
                {
                    // If KeyRanking cannot be converted, the ranking becomes 66 and the rank texts
                    // stay unset.
                    try
                    {
                        order.ranking = Convert.ToInt32(bageList.KeyRanking);
                        order.rankString = bageList.RankString;
                        order.rankInfo = bageList.RankInfo;
                    }
                    catch (Exception)
                    {
                        order.ranking = 66;
                    }
                }
                order.rankDate = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                // On refresh the order is not added to the passed key's own list; it is added
                // further down to the matching keys read from the file.
                if (!isRefresh)
                    list.Add(order);
                searchKey.babyOrders = list;

                var result = 销量与排名.BabyInfoHelper.LoadBabyFile.getFile(searchKey.babyID + ".txt", userInfo.UserName);
                var bd = (BabyDetail)(HttpHelper.JsonToObject<BabyDetail>(result));
                if (quanity != 0)
                {
                    bd.quanity = quanity;
                }
                if (!string.IsNullOrEmpty(price))
                {
                    bd.price = price;
                }
                if (!isRefresh)
                {
                    if (bd.searchKeys == null)
                    {
                        bd.searchKeys = new List<SearchKey>();
                    }

                    bd.searchKeys.Add(searchKey);
                }
                else
                {
                    // Every stored PC key with the same name receives the new order.
                    foreach (var a in bd.searchKeys)
                    {
                        if (a.name.Equals(searchKey.name))
                        {
                            a.babyOrders.Add(order);
                        }
                    }
                }

                var result2 = HttpHelper.ObjectToJson(bd);
                销量与排名.BabyInfoHelper.LoadBabyFile.setFile(searchKey.babyID + ".txt", result2, userInfo.UserName);
            }
            catch (Exception e)
            {
                LogHelper.WriteError("抓取PC端关键词排名信息异常！", e.ToString());
                WriteLog.writeLog("抓取PC端关键词排名信息异常！" + e.ToString());
            }
        }

        /// <summary>
        /// Reads the text before the match, takes what follows the last "sold":" (8 characters) and
        /// cuts at ","userType":; for ..."sold":"35","userType":...,"item_id":"X" it returns "35".
        /// An empty value gives "100".
        /// </summary>
        public string GetQuanity(string html,int index)
        {
            string temp = html.Substring(0, index);
            temp = temp.Substring(temp.LastIndexOf("\"sold\":\"") + 8);
            temp = temp.Substring(0, temp.IndexOf("\",\"userType\":"));
            if(!string.IsNullOrEmpty(temp))
            {
                return temp;
            }
            return "100";
        }

        /// <summary>
        /// Works forward from the match: the first "price":" (9 characters) after it, up to
        /// ","priceColor":. An empty value gives "100".
        /// </summary>
        public string GetPrice(string html, int index)
        {
            string temp = html.Substring(index);
            temp = temp.Substring(temp.IndexOf("\"price\":\"") + 9);
            temp = temp.Substring(0, temp.IndexOf("\",\"priceColor\":"));
            if (!string.IsNullOrEmpty(temp))
            {
                return temp;
            }
            return "100";
        }

        /// <summary>
        /// Takes the text between the first listItem":[{ (12 characters) and the match, and returns
        /// the number of pieces after splitting on '{', which is the count of '{' plus one. With
        /// flat item objects, a match in the third item gives 3; braces of nested objects also add
        /// to the count.
        /// </summary>
        public string GetRanking(string html, int index)
        {
            string temp = html.Substring(0, index);
            temp = temp.Substring(temp.IndexOf("listItem\":[{") + 12);
            string[] arr = temp.Split('{');
            if (arr != null)
            {
                return arr.Count().ToString();
            }
            return "100";
        }

        private void TotalTimer_Tick(object sender, EventArgs e)
        {
            if (isRuning)
            {
                TripTime++;
            }
        }

        /// <summary>
        /// The timer is created and hooked up only on the first call, so later calls do not attach
        /// extra handlers.
        /// </summary>
        public void thread_GetALLBabyAtTaoBaoData()
        {
            if (TotalTimer == null)
            {
                TotalTimer = new System.Timers.Timer();
                this.TotalTimer.Elapsed += new ElapsedEventHandler(TotalTimer_Tick);
                TotalTimer.Interval = 1000;
                TotalTimer.Enabled = true;
            }

            // The user's item list gives the item file names to load.
            var files = 销量与排名.BabyInfoHelper.LoadBabyFile.getBabys(userInfo.UserName + "_babys.txt", userInfo.UserName);
            // First pass counts only PC keywords of each loadable item, as the divisor for
            // Progress; mobile keywords are not counted.
            int generalCount = 0;
            if (files != null && files.Length > 0)
            {
                for (int i = 0; i < files.Length; i++)
                {
                    if (!string.IsNullOrEmpty(files[i]))
                    {
                        try
                        {
                            BabyDetail bd = 销量与排名.BabyInfoHelper.LoadBabyFile.loadBabyDetail(files[i], userInfo.UserName);
                            if (bd != null && bd.searchKeys != null)
                            {
                                generalCount += bd.searchKeys.Count;
                            }
                        }
                        catch (Exception)
                        {
                        }
                    }
                }
            }
                

            int currentCount = 0;
            if (files != null && files.Length > 0)
            {
                for (int i = 0; i < files.Length; i++)
                {  
                    if (!string.IsNullOrEmpty(files[i]))
                    {
                        try
                        {
                            BabyDetail bd = 销量与排名.BabyInfoHelper.LoadBabyFile.loadBabyDetail(files[i], userInfo.UserName);
                            // Items without PC keywords are skipped, even if they have mobile
                            // keywords.
                            if (bd != null && bd.searchKeys != null)
                            {
                                //手机淘宝排名刷新
                                if (bd.searchMobileKeys != null)
                                {
                                    foreach (var a in bd.searchMobileKeys)
                                    {
                                        Thread_ZhuaQuTaobaoPaiMingDataByPhone(a, true);
                                        // Half a second between successive search requests.
                                        System.Threading.Thread.Sleep(500);
                                    }
                                }

                                //普通淘宝排名刷新
                                foreach (var a in bd.searchKeys)
                                {
                                    currentCount++;
                                    
                                    //进度展示
                                    Thread_ZhuaQuTaobaoPaiMingData(a, true);
                                    System.Threading.Thread.Sleep(500);
                                    // Formatted as a percentage by the current culture; 3 done of
                                    // 8 gives 37.5 percent.
                                    Progress = ((double)currentCount / (double)generalCount).ToString("P");
                                }
                            }
                        }
                        catch (Exception e)
                        {
                            // An error is logged for this item and the loop goes on with the next
                            // file.
                            LogHelper.WriteError("刷新宝贝关键词排名异常！", e.ToString());
                        }
                    }
                }
            }
        }

        internal delegate void HintPriceChange(BabyDetail message);
    }
}

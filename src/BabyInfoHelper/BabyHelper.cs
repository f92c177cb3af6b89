/*
 * Gathers Taobao and Tmall item data: an item's rank in search results, and details such as
 * seller, title, image, price, stock, sales and counters from its item page. getBabyOrder walks
 * desktop search pages through getTaobaoList, which pulls the page's g_page_config object and
 * deserializes it. getBabyInfo picks tmallDetail or taobaoDetail by URL. Those methods parse the
 * page with Jumony, pull API URLs out of its inline scripts and call helpers that fill the same
 * BabyDetail in place. Every request passes through the getHtml overloads, which add defaults and
 * end in the five-argument version. setXiaoHao keeps a separate list of accounts in an INI file.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Newtonsoft.Json;
using System.Text.RegularExpressions;
using BabyInfoHelper.Domain;
using System.Net;
using System.IO;
using System.Web;
using System.Windows.Forms;
using Ivony.Html.Parser;
using Ivony.Html;
using System.Web.Script.Serialization;

namespace BabyInfoHelper
{
    /// <summary>
    /// Holds only static members and no fields, so calls share no state beyond the INI file and the
    /// HTTP layer underneath.
    /// </summary>
    class BabyHelper
    {
        private static void setXiaoHao(XiaoHaoInfo xiaoHaoInfo)
        {
            bool flag = false;
            UtilsHelper.IniUtil ini = new UtilsHelper.IniUtil();
            String xiaoHaoCount = ini.ReadValue("XiaoHaoList", "XiaoHaoCount");
            if (!String.IsNullOrEmpty(xiaoHaoCount))
            {
                // int.Parse throws on a count that is not numeric. The loop reads exactly as many
                // items as the count says.
                int iCount = int.Parse(xiaoHaoCount);
                for (int i = 0; i < iCount; i++)
                {
                    string xiaohaoItem = ini.ReadValue("XiaoHaoList", "ItemXiaoHao" + i);
                    String[] xiaoHaoSplit = xiaohaoItem.Split('|');

                    // Each item with this username is rewritten, not just the first. An empty or
                    // null username never matches, so it always goes to the add step below.
                    if (!String.IsNullOrEmpty(xiaoHaoInfo.username) && xiaoHaoInfo.username.Equals(xiaoHaoSplit[0]))
                    {
                        ini.WriteValue("XiaoHaoList", "ItemXiaoHao" + i, xiaoHaoInfo.username + "|" + Application.StartupPath + "\\" + xiaoHaoInfo.username + ".png");
                        flag = true;
                    }

                }
            }
            else
            {
                // No count counts as an empty list, so the first item is written at ItemXiaoHao0
                // and the count becomes "1".
                xiaoHaoCount = "0";
            }
            if (!flag)
            {
                // The same count string read above picks the new index, so the list stays packed
                // from 0 with no gaps.
                int xiaohaoCountInt = int.Parse(xiaoHaoCount);
                ini.WriteValue("XiaoHaoList", "ItemXiaoHao" + xiaohaoCountInt, xiaoHaoInfo.username + "|" + Application.StartupPath + "\\" + xiaoHaoInfo.username + ".png");
                ini.WriteValue("XiaoHaoList", "XiaoHaoCount", (xiaohaoCountInt + 1) + "");
            }
        }

        /// <summary>
        /// Gets one page of mobile search results and returns the raw response text. Only url2 is
        /// requested. The two sort values checked below choose its query: abtest/wlsort 9 for the
        /// default sort, plus list style and sort=_sale for the sale sort.
        /// </summary>
        public static String GetBabyOrderByPhone(String searchkeystr, String babyID, SearchKey.Sort sort, String cookie, int pageIndex)
        {
            String url = "http://s.m.taobao.com/search?event_submit_do_new_search_auction=1&_input_charset=utf-8&topSearch=1&atype=b&searchfrom=1&action=home%3Aredirect_app_action&from=1&q=" + 销量与排名.BabyInfoHelper.Domain.TaoBaoHelper.UrlEncode(searchkeystr) + "&sst=1&n=20&buying=buyitnow&m=api4h5&abtest=8&wlsort=8&page=" + pageIndex + "";
            String htmlStr = "";
            String url2 = "";
            if (sort == SearchKey.Sort.sortDefault)
            {

                url2 = "http://s.m.taobao.com/search?event_submit_do_new_search_auction=1&_input_charset=utf-8&topSearch=1&atype=b&searchfrom=1&action=home%3Aredirect_app_action&from=1&q=" + 销量与排名.BabyInfoHelper.Domain.TaoBaoHelper.UrlEncode(searchkeystr) + "&sst=1&n=20&buying=buyitnow&m=api4h5&abtest=9&wlsort=9&page=" + pageIndex + "";


            }
            else if (sort == SearchKey.Sort.sortSale)
            {

                url2 = "http://s.m.taobao.com/search?event_submit_do_new_search_auction=1&_input_charset=utf-8&topSearch=1&atype=b&searchfrom=1&action=home%3Aredirect_app_action&from=1&q=" + 销量与排名.BabyInfoHelper.Domain.TaoBaoHelper.UrlEncode(searchkeystr) + "&sst=1&n=20&buying=buyitnow&m=api4h5&abtest=9&wlsort=9&style=list&closeModues=nav%2Cselecthot%2Conesearch&sort=_sale&page=" + pageIndex + "";
            }
            // Sent with a null cookie and a fixed mobile search page as referer. getHtmlMoblie
            // sends an iPhone user agent, and an empty body comes back as "".
            htmlStr = BabyHelper.getHtmlMoblie(null, url2, "http://s.m.taobao.com/h5?search-btn=&event_submit_do_new_search_auction=1&_input_charset=utf-8&topSearch=1&atype=b&searchfrom=1&action=home%3Aredirect_app_action&from=1");

            return htmlStr;
        }


        /// <summary>
        /// Finds babyID in desktop search results for the keyword. It reads pages in order until
        /// the item is found or the page cap is hit. When found, KeyRanking, RankString, RankInfo,
        /// price and quanity are filled in. When not found, a BabyDetail with default values is
        /// returned.
        /// </summary>
        public static BabyInfoHelper.Domain.BabyDetail getBabyOrder(String searchkeystr, String babyID, SearchKey.Sort sort, String cookie)
        {
            String url = "https://s.taobao.com/search?q=" + 销量与排名.BabyInfoHelper.Domain.TaoBaoHelper.UrlEncode(searchkeystr);
            // sortRenqi and sortSale add a sort parameter; any other sort value uses the plain
            // keyword URL.
            if (sort.Equals(BabyInfoHelper.Domain.SearchKey.Sort.sortRenqi))
            {
                url += "&sort=renqi-desc";
            }
            else if (sort.Equals(BabyInfoHelper.Domain.SearchKey.Sort.sortSale))
            {
                url += "&sort=sale-desc";
            }

            TaobaoList taobaolist = getTaobaoList(url, cookie);
            BabyDetail babyDetail = new BabyDetail();
            int i = 0;
            // keyRanking counts 1-based across all pages, while rankinginPage starts again at 1 on
            // each page. Both go up only after a non-matching item, so at a match they equal the
            // item's own position.
            int keyRanking = 1;
            string tempKeyRanking = "0";
            bool flagBreak = false;
            do
            {
               
                if (i > 0)
                {

                    // Later pages are built from the last page's currentUrl and page_size. If
                    // either is missing, the search stops and returns what it has.
                    if (taobaolist == null || taobaolist.mainInfo == null || taobaolist.mainInfo.traceInfo.traceData.page_size == null)
                    {
                        break;
                    }

                    string currentUrl = taobaolist.mainInfo.currentUrl;
                    int pageSize = int.Parse(taobaolist.mainInfo.traceInfo.traceData.page_size);
                    // currentUrl has no scheme, so "http:" is added in front. The offset is
                    // page_size times i. Example: page_size "44" and i = 2 gives data-value=88,
                    // the third page.
                    taobaolist = getTaobaoList("http:" + currentUrl + "&bcoffset=-4&data-key=s&data-value=" + (pageSize * i), cookie);
                } if (taobaolist != null && taobaolist.mods.itemlist.data != null)
                {

                    List<BabyInfoHelper.Domain.Auction> auctions = taobaolist.mods.itemlist.data.auctions;
                    int rankinginPage = 1;
                    // Auctions are read in page order, and their order sets the rank.
                    foreach (BabyInfoHelper.Domain.Auction auction in auctions)
                    {
                        // A plain string comparison of the item id; items with no nid are counted
                        // but never match.
                        if (auction.nid != null && auction.nid.Equals(babyID))
                        {
                            // Example: the 5th item on the second page (i = 1) gives "第2页第5名". If
                            // the first page held 44 items, KeyRanking is then 49.
                            string rankstr = "第" + (i + 1) + "页第" + rankinginPage + "名";
                            tempKeyRanking = keyRanking.ToString();
                            babyDetail.KeyRanking = tempKeyRanking;
                            babyDetail.RankString = rankstr;
                            // The screen bucket depends on page length. Items 1-8 count as the
                            // first screen, and later items count as the middle. On pages of more
                            // than 16 items, the last 8 items count as the page end.
                            if (taobaolist.mods.itemlist.data.auctions.Count > 16)
                            {
                                if (rankinginPage <= 8)
                                {
                                    string rank = "第" + (i + 1) + "页，第一屏";
                                    babyDetail.RankInfo = rank;
                                }
                                else if (rankinginPage > 8 && rankinginPage <= taobaolist.mods.itemlist.data.auctions.Count - 8)
                                {
                                    // With 44 items on the page, positions 9 through 36 land here,
                                    // and positions 37 through 44 fall into the page-end branch
                                    // below.
                                    string rank = "第" + (i + 1) + "页，页中";
                                    babyDetail.RankInfo = rank;
                                }
                                else
                                {
                                    string rank = "第" + (i + 1) + "页，页尾";
                                    babyDetail.RankInfo = rank;
                                }
                            }
                            else
                            {
                                // Pages of 16 items or fewer have no page-end bucket, so positions
                                // from 9 on count as the middle.
                                if (rankinginPage <= 8)
                                {
                                    string rank = "第" + (i + 1) + "页第一屏";
                                    babyDetail.RankInfo = rank;
                                }
                                else
                                {
                                    string rank = "第" + (i + 1) + "页，页中";
                                    babyDetail.RankInfo = rank;
                                }
                            }

                             string title = auction.nick;
                             string titleItem = auction.title.Replace("<span class=H>", "").Replace("</span>", "");
                             string price = auction.view_price;
                             // The displayed price text is stored as it is, with no number
                             // parsing.
                             babyDetail.price = auction.view_price;
                             // view_sales looks like "<number>人付款" or "<number>万人付款": the first
                             // number is the sales count, times 10000 when "万" follows it. A text
                             // without a number counts as 0.
                             Match sales = Regex.Match(auction.view_sales ?? "", @"(\d+(?:\.\d+)?)(万?)");
                             double quanity = sales.Success ? double.Parse(sales.Groups[1].Value, System.Globalization.CultureInfo.InvariantCulture) : 0;
                             // Example: "1.5万人付款" gives 1.5 × 10000 = 15000, and "230人付款" gives
                             // 230. Rounding before the int cast keeps values like 1.23万 from
                             // dropping a unit through floating-point error.
                             babyDetail.quanity = (int)Math.Round(sales.Groups[2].Value == "万" ? quanity * 10000 : quanity);
                             string comment_count = auction.view_sales;
                             string rate = auction.comment_count;
                             DateTime updateDate = DateTime.Now;
                             // The flag carries the match out of the foreach so the outer do-loop
                             // stops too. The break skips the counter increments, so the stored
                             // rank stays correct.
                             flagBreak = true;
                             break;
                        }
                        keyRanking++;
                        rankinginPage++;


                       


                    }

                }

                // i runs from 0 to 11 before this test stops the loop, so at most 12 result pages
                // are read.
                if (flagBreak || i > 10)
                {
                    break;
                }

                i++;
            } while (true);
            return babyDetail;
        }

        public static String getBabyMobileOrder(String searchkeystr, String babyID, SearchKey.Sort sort, String cookie)
        {
            return null;
        }

        /// <summary>
        /// Fetches a desktop search page with the cookie and turns its inline g_page_config object
        /// into a TaobaoList. If the pattern is not found, an empty string goes to the
        /// deserializer, and callers test the result for null.
        /// </summary>
        public static TaobaoList getTaobaoList(String url, string cookie)
        {
            string htmlStr = getHtml(cookie, url);

            // A login page only writes a console message. Parsing goes on, and the missing config
            // then gives no usable list.
            if (htmlStr.IndexOf("标准登录框") > 0)
            {
                Console.WriteLine("--------------------淘宝登录验证--------------------------");

            }
            // Without Singleline, the greedy (.*) stays on one line and runs to the last "};" on
            // it. The matched text still includes the "g_page_config =" prefix and the trailing
            // "};".
            string json = System.Text.RegularExpressions.Regex.Match(htmlStr, "g_page_config =(.*)};").Value;

            if (!"".Equals(json))
            {
                json = json.Replace("g_page_config =", "");
                // Removes only the final ';' and keeps the closing brace. Example: "g_page_config
                // = {…};" becomes " {…}".
                json = json.Substring(0, json.Length - 1);
                // Every JSON key named "default" is renamed to "default1" before deserializing.
                // "default" is a C# keyword and cannot be a plain property name.
                json = json.Replace("\"default\":", "\"default1\":");
            }


            TaobaoList taobaoList = (TaobaoList)CsharpHttpHelper.HttpHelper.JsonToObject<TaobaoList>(json);


            return taobaoList;
        }

        /// <summary>
        /// Only URLs that start with the exact https Tmall item address take the Tmall path;
        /// everything else, http Tmall links included, goes to the Taobao parser. Any exception
        /// from either path is logged. The BabyDetail made before the try is then returned without
        /// the values gathered so far, because the assignment never ran.
        /// </summary>
        public static BabyInfoHelper.Domain.BabyDetail getBabyInfo(String url, String cookie)
        {
            BabyInfoHelper.Domain.BabyDetail babyDetail = new BabyDetail();
            try
            {
                if (url.StartsWith("https://detail.tmall.com/item.htm"))
                {
                    babyDetail = tmallDetail(url, cookie);

                }
                else
                {
                    babyDetail = taobaoDetail(url, cookie);
                }
            }
            catch (Exception ex)
            {
                ex.Message.ToString();
                zennerex.Core.Helper.LogHelper.WriteError("根据url获取宝贝信息", ex.ToString());
            }



            return babyDetail;
        }

        /// <summary>
        /// Reads seller, title and main image from the Tmall page. It then pulls the TShop.Setup
        /// config and uses its URLs in order: initApi for price, stock and sales, apiBeans for the
        /// ICCP counter, and rateConfig ids for the review total. Each helper catches and logs its
        /// own failures.
        /// </summary>
        private static BabyInfoHelper.Domain.BabyDetail tmallDetail(String url, String cookie)
        {
            // The page itself is fetched without the cookie; the cookie is sent only on the API
            // calls below.
            String str = getHtml(url);
            if (str == null)
            {
                str = "";
            }

            BabyInfoHelper.Domain.BabyDetail babyDetail = new BabyDetail();

            var jumonyParser = new JumonyParser();
            var htmlDocument = jumonyParser.Parse(str);



            // The seller is taken from the first strong element in the document, so it depends on
            // page layout.
            IHtmlElement seller = htmlDocument.FindFirst("strong");
            babyDetail.seller = seller.InnerText();



            babyDetail.title = htmlDocument.FindFirst(".tb-detail-hd > h1").InnerText();

            // The image src has no scheme, so "http:" is added in front.
            babyDetail.mainImage = "http:" + htmlDocument.FindFirst("#J_ImgBooth").Attribute("src").Value();


            // [^\)]+ stops at the first ')', so the config is only captured whole when its text
            // has no ')'.
            string detailSku = Regex.Match(str, @"(?<grp0>TShop\.Setup\([^\)]+\);)").Value;
            if (!string.IsNullOrEmpty(detailSku))
            {
                // Both Replace calls remove every occurrence, not only the wrapper's own prefix
                // and suffix.
                detailSku = detailSku.Replace("TShop.Setup(", "");
                detailSku = detailSku.Replace(");", "");
            }
            TamllDetailsku tamllDetailsku = (TamllDetailsku)CsharpHttpHelper.HttpHelper.JsonToObject<TamllDetailsku>(detailSku);
            if (tamllDetailsku != null)
            {
                // The price helper runs first, so its sales count in quanity is what stays. The
                // later helpers set only ICCP and rate.
                getTmallBabyPrice(cookie, url, detailSku, tamllDetailsku.initApi, babyDetail);
            }



            // A config that did not parse leaves the counters unread; the seller, title and image
            // read above are kept.
            if (tamllDetailsku == null)
            {
                return babyDetail;
            }
            getICCP(cookie, url, detailSku, tamllDetailsku.apiBeans, babyDetail);



            // This URL already has a scheme, unlike the others here that start with "//". getRate
            // therefore adds no "http:".
            string rateUrl = "https://dsr-rate.tmall.com/list_dsr_info.htm?itemId=" + tamllDetailsku.rateConfig.itemId + "&spuId=" + tamllDetailsku.rateConfig.spuId + "&sellerId=" + tamllDetailsku.rateConfig.sellerId;
            getRate(cookie, url, detailSku, rateUrl, babyDetail);


            return babyDetail;
        }

        /// <summary>
        /// Each field is read in its own try block, so a missing element or pattern leaves just
        /// that field unset and the others still get filled. The counter helpers at the end use API
        /// URLs taken from the page's inline script.
        /// </summary>
        public static BabyInfoHelper.Domain.BabyDetail taobaoDetail(String url, String cookie)
        {
            String str = getHtml(url);
            if (str == null)
            {
                str = "";
            }

            BabyInfoHelper.Domain.BabyDetail babyDetail = new BabyDetail();

            var jumonyParser = new JumonyParser();
            var htmlDocument = jumonyParser.Parse(str);
            try
            {
                // The regex accepts any run of whitespace before the colon. The Replace below
                // removes the prefix only when the page has exactly the spacing typed there.
                string seller = Regex.Match(str, @"(?<grp0>sellerNick[\s]+: '[^']+',)[^ ]*").Value;
                seller = seller.Replace("sellerNick       : '", "");
                seller = seller.Replace("',", "");
                babyDetail.seller = seller;
            }
            catch (Exception)
            {
            }

            try
            {
                // The thumbnail's lazy-load data-src is the fallback. The main image read next
                // overwrites it whenever #J_ImgBooth has a src.
                babyDetail.mainImage = "http:" + htmlDocument.FindFirst("#J_UlThumb > li > div > a > img").Attribute("data-src").Value();
            }
            catch (Exception)
            {

            }

            try
            {
                babyDetail.mainImage = "http:" + htmlDocument.FindFirst("#J_ImgBooth").Attribute("src").Value();
            }
            catch (Exception)
            {

            }

            // The records API URL is stored as dataapi. If it is absent, this becomes "" and the
            // date parsing below fails quietly.
            string startstr = Regex.Match(str, @"(?<grp0>g_config\.recordsApi = '[^']+';)").Value;
            startstr = startstr.Replace("g_config.recordsApi = '", "");
            startstr = startstr.Replace("';", "");
            babyDetail.dataapi = startstr;

            try
            {
                // starts is cut from between "starts=" and "&item_id", and ends from between
                // "ends=" and "&starts". The query must list ends, then starts, then item_id. If
                // either parse fails, both dtStart and dtEnd may stay unset.
                long recStartUnix = UtilsHelper.DateUtil.GetUnixTick(startstr, "(?<=starts=)(.*?)(?=&item_id)");
                DateTime recStartDate = UtilsHelper.DateUtil.UnixToDateTime(recStartUnix);
                babyDetail.dtStart = recStartDate.ToString("yyyy-MM-dd HH:mm:ss");

                long recEndUnix = UtilsHelper.DateUtil.GetUnixTick(startstr, "(?<=ends=)(.*?)(?=&starts)");
                DateTime recEndDate = UtilsHelper.DateUtil.UnixToDateTime(recEndUnix);
                babyDetail.dtEnd = recEndDate.ToString("yyyy-MM-dd HH:mm:ss");
            }
            catch (Exception)
            { }
            try
            {
                babyDetail.title = htmlDocument.FindFirst(".tb-main-title").InnerText();
            }
            catch (Exception)
            {
            }



            string detailSku = Regex.Match(str, @"(?<grp0>Hub\.config\.set\('sku',[^\)]+\);)").Value;
            if (!string.IsNullOrEmpty(detailSku))
            {
                detailSku = detailSku.Replace("Hub.config.set('sku',", "");
                detailSku = detailSku.Replace(");", "");
            }



            try
            {
                string taobaoSkuUrl = Regex.Match(str, @"(?<grp0>wholeSibUrl[\s]+: '[^']+',)").Value;
                taobaoSkuUrl = taobaoSkuUrl.Replace("wholeSibUrl      : '", "");
                taobaoSkuUrl = taobaoSkuUrl.Replace("',", "");

                // The price is read only when a .tb-price block exists, from its .tb-rmb-num
                // child, and is stored as displayed text.
                if (htmlDocument.Exists(".tb-price"))
                {
                    try
                    {


                        babyDetail.price = htmlDocument.FindFirst(".tb-price > .tb-rmb-num").InnerText();
                    }
                    catch (Exception)
                    {
                    }
                }
                string promoApi = Regex.Match(str, @"(?<grp0>apiItemInfo[\s]+: '[^']+',)").Value;
                promoApi = promoApi.Replace("apiItemInfo      : '", "");
                promoApi = promoApi.Replace("',", "");


            }

            catch (Exception) { }

            // getBabyCount fills ICCP and ICVT, then getRateCount fills rate. Both change the same
            // object and return it.
            babyDetail = getBabyCount(cookie, str, babyDetail);

            babyDetail = getRateCount(cookie, str, babyDetail);

            return babyDetail;

        }

        /// <summary>
        /// Gets the initApi JSON. If priceInfo has no "def" entry, the lowest price across all SKU
        /// entries is used, preferring each entry's promotion prices when it has any. Otherwise it
        /// uses def's first promotion price or def's plain price. Stock and sales each sit in their
        /// own try, so one failure does not stop the others.
        /// </summary>
        private static void getTmallBabyPrice(String cookie, String refurl, String sku, String taobaoSkuUrl, BabyInfoHelper.Domain.BabyDetail babyDetail)
        {
            try
            {
                string promoDataUrl = "http:" + taobaoSkuUrl;
                string promoDataHtml = getHtml(cookie, promoDataUrl, refurl);
                // The full response is written through the error logger every time, not only on
                // failure.
                zennerex.Core.Helper.LogHelper.WriteError("获取天猫详情中价格--promoDataHtml==", promoDataHtml);
                if (!string.IsNullOrEmpty(promoDataHtml))
                {
                    Newtonsoft.Json.Linq.JObject promoDataObject = Newtonsoft.Json.Linq.JObject.Parse(promoDataHtml);
                    try
                    {
                        if (promoDataObject["defaultModel"]["itemPriceResultDO"]["priceInfo"]["def"] == null)
                        {
                            List<Newtonsoft.Json.Linq.JToken> listJsonPrice = promoDataObject["defaultModel"]["itemPriceResultDO"]["priceInfo"].ToList();


                            // -1 marks "no price yet". If priceInfo is empty, the stored price
                            // text is "-1".
                            double tempPrice = -1;
                            for (int k = 0; k < listJsonPrice.Count; k++)
                            {

                                // Each child of priceInfo is a property named by SKU. Its value is
                                // turned back into text and parsed again as its own object.
                                Newtonsoft.Json.Linq.JProperty jokenPrice = (Newtonsoft.Json.Linq.JProperty)listJsonPrice[k];
                                String jsonPrice = jokenPrice.Value.ToString();
                                Newtonsoft.Json.Linq.JObject promoDataObject2 = Newtonsoft.Json.Linq.JObject.Parse(jsonPrice);


                                if (promoDataObject2["promotionList"] == null)
                                {
                                    double finalPrice = (double)promoDataObject2["price"];
                                    // Example: entry A with price 99 and no promotions, and entry
                                    // B with promotions 89 and 95, gives 89.
                                    if (tempPrice < 0 || tempPrice > finalPrice)
                                    {
                                        tempPrice = finalPrice;
                                       
                                    }
                                }
                                else
                                {
                                    List<Newtonsoft.Json.Linq.JToken> listJosnProMotionList = promoDataObject2["promotionList"].ToList();
                                    for (int l = 0; l < listJosnProMotionList.Count; l++)
                                    {
                                        Newtonsoft.Json.Linq.JObject promoDataObjectRite = (Newtonsoft.Json.Linq.JObject)listJosnProMotionList[l];
                                        double finalPrice = (double)promoDataObjectRite["price"];
                                        if (tempPrice < 0 || tempPrice > finalPrice)
                                        {
                                            tempPrice = finalPrice;
                                           
                                        }
                                    }
                                }
                            }
                            babyDetail.price = tempPrice.ToString();

                        }
                        else if (promoDataObject["defaultModel"]["itemPriceResultDO"]["priceInfo"]["def"]["promotionList"] == null)
                        {
                            babyDetail.price = promoDataObject["defaultModel"]["itemPriceResultDO"]["priceInfo"]["def"]["price"].ToString();
                        }
                        else
                        {
                            // Only the first promotion of def is used, even when more exist.
                            babyDetail.price = promoDataObject["defaultModel"]["itemPriceResultDO"]["priceInfo"]["def"]["promotionList"][0]["price"].ToString();
                        }
                    }

                    catch (Exception ex)
                    {
                        Console.WriteLine(ex.ToString());
                        zennerex.Core.Helper.LogHelper.WriteError("获取天猫详情中获取价格", ex.ToString());
                    }
                    try
                    {
                        // If parsing fails, the previous stock value stays and the error is
                        // logged.
                        babyDetail.stock = int.Parse(promoDataObject["defaultModel"]["inventoryDO"]["totalQuantity"].ToString());
                    }

                    catch (Exception ex)
                    {
                        Console.WriteLine(ex.ToString());
                        zennerex.Core.Helper.LogHelper.WriteError("获取天猫详情中获取库存", ex.ToString());
                    }



                    try
                    {
                        // This sales count is stored unrounded and replaces nothing else, since
                        // the ranking code fills quanity separately.
                        babyDetail.quanity = int.Parse(promoDataObject["defaultModel"]["sellCountDO"]["sellCount"].ToString());
                    }
                    catch (Exception ex)
                    {
                        Console.WriteLine(ex.ToString());
                        zennerex.Core.Helper.LogHelper.WriteError("获取天猫详情中获取销量", ex.ToString());
                    }
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.ToString());
                zennerex.Core.Helper.LogHelper.WriteError("获取天猫详情中价格", ex.ToString());
            }
        }

        /// <summary>
        /// Calls the apiBeans counter URL as JSONP with a fixed callback name, unwraps it, and
        /// stores the first property whose name starts with "ICCP" in ICCP.
        /// </summary>
        private static void getICCP(String cookie, String refurl, String sku, String taobaoSkuUrl, BabyInfoHelper.Domain.BabyDetail babyDetail)
        {
            try
            {
                string promoDataUrl = "http:" + taobaoSkuUrl + "&callback=jsonp199";
                string promoDataHtml = getHtml(cookie, promoDataUrl, refurl);
                if (!string.IsNullOrEmpty(promoDataHtml))
                {
                    promoDataHtml = promoDataHtml.Replace("jsonp199(", "");
                    // Removes every ");" in the body, not only the one that closes the callback.
                    promoDataHtml = promoDataHtml.Replace(");", "");
                    Newtonsoft.Json.Linq.JObject promoDataObject = Newtonsoft.Json.Linq.JObject.Parse(promoDataHtml);


                    Newtonsoft.Json.Linq.JEnumerable<Newtonsoft.Json.Linq.JToken> jArray = promoDataObject.Children();
                    foreach (Newtonsoft.Json.Linq.JToken token in jArray)
                    {
                        // Each top-level child is cast to JProperty, which works because Children
                        // of a JObject yields properties.
                        if (((Newtonsoft.Json.Linq.JProperty)token).Name.StartsWith("ICCP"))
                        {

                            String favcount1 = ((Newtonsoft.Json.Linq.JProperty)token).Value.ToString();
                            babyDetail.ICCP = int.Parse(favcount1);
                            break;
                        }
                    }

                }



            }
            catch (Exception ex)
            {
                ex.Message.ToString();
                zennerex.Core.Helper.LogHelper.WriteError("获取天猫详情中收藏量", ex.ToString());
            }
        }

        /// <summary>
        /// Calls the rating summary URL as JSONP and stores dsr.rateTotal in rate.
        /// </summary>
        private static void getRate(String cookie, String refurl, String sku, String taobaoSkuUrl, BabyInfoHelper.Domain.BabyDetail babyDetail)
        {
            try
            {
                string promoDataUrl = taobaoSkuUrl + "&callback=jsonp175";
                string promoDataHtml = getHtml(cookie, promoDataUrl, refurl);
                if (!string.IsNullOrEmpty(promoDataHtml))
                {
                    promoDataHtml = promoDataHtml.Replace("jsonp175(", "");
                    // Strips every ')' character, including any inside string values, before
                    // parsing.
                    promoDataHtml = promoDataHtml.Replace(")", "");
                    Newtonsoft.Json.Linq.JObject promoDataObject = Newtonsoft.Json.Linq.JObject.Parse(promoDataHtml);




                    // If dsr is missing, indexing it throws and the catch logs the error. If
                    // rateTotal is missing, rate keeps its old value.
                    if (promoDataObject["dsr"]["rateTotal"] != null)
                    {
                       
                        babyDetail.rate = (int)promoDataObject["dsr"]["rateTotal"];
                    }


                }



            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message.ToString());
                zennerex.Core.Helper.LogHelper.WriteError("获取天猫详情中评论", ex.ToString());
            }
        }

        /// <summary>
        /// 获取详情中的收藏量与浏览量
        /// </summary>
        /// <param name="cookie"></param>
        /// <param name="html"></param>
        /// <param name="babyDetail"></param>
        /// <returns></returns>
        private static BabyInfoHelper.Domain.BabyDetail getBabyCount(string cookie, String html, BabyInfoHelper.Domain.BabyDetail babyDetail)
        {
            try
            {
                // The prefix is removed by literal text, so the spacing after counterApi must
                // match exactly.
                String counterApi = Regex.Match(html, @"(?<grp0>counterApi[\s]+: '[^']+',)").Value;
                if (!string.IsNullOrEmpty(counterApi))
                {
                    counterApi = counterApi.Replace("counterApi       : '", "");
                    counterApi = counterApi.Replace("',", "");
                }

                // The fixed callback name lets the wrapper be stripped by plain text replacement
                // before deserializing.
                counterApi = "http:" + counterApi + "&callback=jsonp117";

                String ret2 = getHtml(cookie, counterApi);
                ret2 = ret2.Replace("jsonp117(", "");
                ret2 = ret2.Replace(");", "");

                JavaScriptSerializer serializer = new JavaScriptSerializer();
                Dictionary<string, string> mapPropertyVI2 = serializer.Deserialize<Dictionary<string, string>>(ret2);
                //遍历字典数据 
                foreach (var kvp in mapPropertyVI2)
                {
                    if (kvp.Key.Contains("ICCP"))
                    {

                        babyDetail.ICCP = int.Parse(kvp.Value);
                    }
                    else if (kvp.Key.Contains("ICVT"))
                    {
                        babyDetail.ICVT = int.Parse(kvp.Value);
                    }
                }




            }
            catch (Exception)
            {

            }

            return babyDetail;
        }

        /// <summary>
        /// Handles the Taobao path's review count, the counterpart of getRate on Tmall. It reads
        /// the page's rateCounterApi and stores the first property whose name starts with "ICE" in
        /// rate. Errors only go to the console.
        /// </summary>
        private static BabyInfoHelper.Domain.BabyDetail getRateCount(string cookie, String html, BabyInfoHelper.Domain.BabyDetail babyDetail)
        {
            try
            {
                String rateCounterApi = Regex.Match(html, @"(?<grp0>rateCounterApi[\s]+: '[^']+',)").Value;
                if (!string.IsNullOrEmpty(rateCounterApi))
                {
                    // The literal prefix here has three spaces after rateCounterApi, matching that
                    // page field's alignment.
                    rateCounterApi = rateCounterApi.Replace("rateCounterApi   : '", "");
                    rateCounterApi = rateCounterApi.Replace("',", "");
                }

                rateCounterApi = "http:" + rateCounterApi + "&callback=jsonp118";


                String rateCount = getHtml(cookie, rateCounterApi);

                if (!string.IsNullOrEmpty(rateCount))
                {
                    rateCount = rateCount.Replace("jsonp118(", "");
                    rateCount = rateCount.Replace(");", "");

                    Newtonsoft.Json.Linq.JObject promoDataObject = Newtonsoft.Json.Linq.JObject.Parse(rateCount);




                    Newtonsoft.Json.Linq.JEnumerable<Newtonsoft.Json.Linq.JToken> jArray = promoDataObject.Children();
                    foreach (Newtonsoft.Json.Linq.JToken token in jArray)
                    {
                        if (((Newtonsoft.Json.Linq.JProperty)token).Name.StartsWith("ICE"))
                        {
                            String rateCount1 = ((Newtonsoft.Json.Linq.JProperty)token).Value.ToString();
                            babyDetail.rate = int.Parse(rateCount1);
                            break;
                        }
                    }
                }



            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message.ToString());
            }

            return babyDetail;
        }

        /// <summary>
        /// Searches the list site by the item title and joins the "name" of each catList entry with
        /// commas into cat. Example: [{"name":"A"},{"name":"B"}] gives "A,B".
        /// </summary>
        private static void getcat(String cookie, BabyInfoHelper.Domain.BabyDetail babyDetail)
        {


            String catUrl = "http://list.taobao.com/itemlist/default.htm?_input_charset=utf-8&json=on&cat=0&style=grid&pcat=food2011&rr=1&commend=all&pSize=96&callback=jsonp127&q=" + babyDetail.title;

            String catStr = getHtml(cookie, catUrl);
            // Line breaks are removed first because '.' in the regex below does not match '\n'.
            // This lets the pattern span what were separate lines.
            catStr = catStr.Replace("\r", "");
            catStr = catStr.Replace("\n", "");
            catStr = catStr.Replace("\t", "");

            // The lazy .+? stops at the first "}]", which ends the category array as long as no
            // entry holds a nested array.
            catStr = Regex.Match(catStr, @"(?<grp0>""catList"":.+?\}\])").Value;

            catStr = catStr.Replace("\"catList\":", "");


            JavaScriptSerializer serializer = new JavaScriptSerializer();
            List<Dictionary<string, string>> mapPropertyVI2 = serializer.Deserialize<List<Dictionary<string, string>>>(catStr);

            String catResult = "";
            int j = 0;
            //遍历字典数据 
            foreach (Dictionary<string, string> ret1 in mapPropertyVI2)
            {
                foreach (var kvp in ret1)
                {
                    if ("name".Equals(kvp.Key))
                    {
                        if (j == 0)
                        {
                            catResult = kvp.Value;
                        }
                        else
                        {
                            catResult = catResult + "," + kvp.Value;
                        }
                        j++;
                        // Only the first "name" key of each entry is used. j counts names taken,
                        // so a comma comes before every name except the first.
                        break;
                    }
                }
            }
            babyDetail.cat = catResult;
        }

        /// <summary>
        /// Maps exact buyer-credit range texts to a level of hearts (心), diamonds (钻) or crowns
        /// (冠). The ranges use the full-width dash "－", so text with an ASCII hyphen will not
        /// match. Any text that does not match is returned unchanged.
        /// </summary>
        private static String getReputation(String reputation)
        {
            if ("4－10个买家信用积分".Equals(reputation))
            {
                reputation = "1心";
            }
            else if ("11－40个买家信用积分".Equals(reputation))
            {
                reputation = "2心";
            }
            else if ("41－90个买家信用积分".Equals(reputation))
            {
                reputation = "3心";
            }
            else if ("91－150个买家信用积分".Equals(reputation))
            {
                reputation = "4心";
            }
            else if ("151－250个买家信用积分".Equals(reputation))
            {
                reputation = "5心";
            }
            else if ("251－500个买家信用积分".Equals(reputation))
            {
                reputation = "1钻";
            }
            else if ("501－1000个买家信用积分".Equals(reputation))
            {
                reputation = "2钻";
            }
            else if ("1001－2000个买家信用积分".Equals(reputation))
            {
                reputation = "3钻";
            }
            else if ("2001－5000个买家信用积分".Equals(reputation))
            {
                reputation = "4钻";
            }
            else if ("5001－10000个买家信用积分".Equals(reputation))
            {
                reputation = "5钻";
            }
            else if ("10001－20000个买家信用积分".Equals(reputation))
            {
                reputation = "1冠";
            }
            else if ("20001－50000个买家信用积分".Equals(reputation))
            {
                reputation = "2冠";
            }
            else if ("50001－100000个买家信用积分".Equals(reputation))
            {
                reputation = "3冠";
            }
            else if ("100001－200000个买家信用积分".Equals(reputation))
            {
                reputation = "4冠";
            }
            else if ("200001－500000个买家信用积分".Equals(reputation))
            {
                reputation = "5冠";
            }


            return reputation;
        }

        /// <summary>
        /// Same as the cookie overload with an empty cookie: fetch the page and parse it with
        /// Jumony.
        /// </summary>
        private static IHtmlDocument getDocument(String url)
        {
            string htmlList = getHtml("", url);
            var jumonyParser = new JumonyParser();
            IHtmlDocument htmlDocument = jumonyParser.Parse(htmlList);
            return htmlDocument;
        }
        private static IHtmlDocument getDocument(string cookie, String url)
        {
            string htmlList = getHtml(cookie, url);
            var jumonyParser = new JumonyParser();
            IHtmlDocument htmlDocument = jumonyParser.Parse(htmlList);
            return htmlDocument;
        }

        /// <summary>
        /// The overload chain fills in defaults in order: empty cookie, empty referer, then a
        /// desktop IE9 user agent and a GBK JavaScript content type.
        /// </summary>
        private static String getHtml(String url)
        {
            return getHtml("", url);
        }
        private static String getHtml(string cookie, string url)
        {
            return getHtml(cookie, url, "");
        }
        private static String getHtml(string cookie, string url, string rurl)
        {
            string userAgent = "Mozilla/5.0 (compatible; MSIE 9.0; Windows NT 6.1; Trident/5.0)";
            string contentType = "application/x-javascript;charset=GBK";

            return getHtml(cookie, url, rurl, userAgent, contentType);
        }

        /// <summary>
        /// Identical to the desktop path except for the iPhone Safari user agent, which makes the
        /// servers return mobile pages.
        /// </summary>
        public static String getHtmlMoblie(string cookie, string url, string rurl)
        {
            string userAgent = "Mozilla/5.0 (iPhone; CPU iPhone OS 7_0 like Mac OS X; en-us) AppleWebKit/537.51.1 (KHTML, like Gecko) Version/7.0 Mobile/11A465 Safari/9537.53";
            string contentType = "application/x-javascript;charset=GBK";

            return getHtml(cookie, url, rurl, userAgent, contentType);
        }

        /// <summary>
        /// Builds one GET request: redirects followed, no proxy, empty post data, a string result.
        /// The timeouts are passed to the HTTP helper unchanged.
        /// </summary>
        private static string getHtml(string cookie, String url, String rurl, string userAgent, string contentType)
        {
            CsharpHttpHelper.HttpItem http = new CsharpHttpHelper.HttpItem()
            {
                URL = url,//URL     必需项
                Method = "get",//URL     可选项 默认为Get
                IsToLower = false,//得到的HTML代码是否转成小写     可选项默认转小写
                Cookie = cookie,//字符串Cookie     可选项
                Referer = rurl,//来源URL     可选项
                Postdata = "",//Post数据     可选项GET时不需要写
                Timeout = 100000,//连接超时时间     可选项默认为100000
                ReadWriteTimeout = 30000,//写入Post数据超时时间     可选项默认为30000
                UserAgent = userAgent,//用户的浏览器类型，版本，操作系统     可选项有默认值
                ContentType = contentType,//返回类型    可选项有默认值
                Allowautoredirect = true,//是否根据３０１跳转     可选项
                ProxyIp = "",//代理服务器ID:port
                ResultType = CsharpHttpHelper.Enum.ResultType.String//返回数据类型，是Byte还是String
            };
            HttpHelpers.HttpHelperResult ret = HttpHelpers.DMHttpHelper.httpHelper(http);

            String html = ret.html;
            // A null body becomes "", so callers can call IndexOf or Replace on the result without
            // a null check.
            if (html == null)
            {
                html = "";
            }
            return html;
        }


        /// <summary>
        /// html web方式获取
        /// </summary>
        /// <param name="url"></param>

        public static string getHtmml(string url)
        {
            // Skips the HttpItem path entirely: no cookie, user agent or referer. The body is
            // always decoded as UTF-8, whatever charset the response declares.
            System.Uri uri = new Uri(url);
            WebRequest webreq = WebRequest.Create(uri);
            WebResponse webres = webreq.GetResponse();
            Stream sm = webres.GetResponseStream();

            StreamReader sr = new StreamReader(sm, Encoding.GetEncoding("utf-8"));
            string html = sr.ReadToEnd();
            sr.Close();
            sm.Close();
            webres.Close();
            return html;
        }



    }
}

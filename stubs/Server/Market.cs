// Stand-in for the marketplace: desktop and mobile search, Taobao and Tmall item pages, and the
// counter, price and rate replies those pages name, all computed from the catalogue file and
// rendered in the formats the program's parsers read.
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.IO;
using System.Linq;
using Newtonsoft.Json;

namespace StandInServer
{
    class Item
    {
        public string id, title, nick, price, image;
        public int sales, favourites, views, reviews, stock;
        public bool tmall;
    }

    class Market
    {
        const int DesktopPageSize = 44;

        readonly List<Item> catalogue;

        public Market(string catalogueFile)
        {
            catalogue = JsonConvert.DeserializeObject<List<Item>>(File.ReadAllText(catalogueFile));
        }

        public Reply Answer(string host, string path, NameValueCollection query)
        {
            switch (host + path)
            {
                case "s.taobao.com/search":
                    return DesktopSearch(query["q"] ?? "", query["sort"], int.Parse(query["data-value"] ?? "0"));
                case "s.m.taobao.com/search":
                    int n = int.Parse(query["n"] ?? "20"), page = int.Parse(query["page"] ?? "1");
                    var found = Search(query["q"] ?? "", query["sort"] == "_sale" ? "sale-desc" : null).Skip((page - 1) * n).Take(n);
                    return Reply.Text(JsonConvert.SerializeObject(new
                    {
                        listItem = found.Select(i => new { sold = i.sales.ToString(), userType = i.tmall ? "1" : "0", item_id = i.id, price = i.price, priceColor = "#f40", title = i.title })
                    }), "application/json; charset=utf-8");
            }
            Item item = catalogue.FirstOrDefault(i => i.id == (query["id"] ?? query["itemId"] ?? (query["keys"] ?? "").Split('_').Last()));
            if (item == null)
                return Reply.Error(404);
            string callback = query["callback"];
            switch (host + path)
            {
                case "item.taobao.com/item.htm":
                    return Reply.Text(TaobaoPage(item));
                case "detail.tmall.com/item.htm":
                    return Reply.Text(TmallPage(item));
                case "count.taobao.com/counter3":
                    return Reply.Text(callback + "(" + JsonConvert.SerializeObject(new Dictionary<string, string>
                    {
                        { "ICCP_1_" + item.id, item.favourites.ToString() },
                        { "ICVT_7_" + item.id, item.views.ToString() }
                    }) + ");", "application/javascript; charset=utf-8");
                case "rate.taobao.com/detailCount.do":
                    return Reply.Text(callback + "({\"ICE_3_feedcount-" + item.id + "\":" + item.reviews + "});", "application/javascript; charset=utf-8");
                case "mdskip.tmall.com/core/initItemDetail.htm":
                    return Reply.Text(JsonConvert.SerializeObject(new
                    {
                        defaultModel = new
                        {
                            itemPriceResultDO = new { priceInfo = new { def = new { price = item.price } } },
                            inventoryDO = new { totalQuantity = item.stock },
                            sellCountDO = new { sellCount = item.sales }
                        }
                    }), "application/json; charset=utf-8");
                case "dsr-rate.tmall.com/list_dsr_info.htm":
                    return Reply.Text(callback + "({\"dsr\":{\"rateTotal\":" + item.reviews + "}})", "application/javascript; charset=utf-8");
            }
            return Reply.Error(404);
        }

        /// <summary>Items whose title holds the keyword: in catalogue order, or by favourites or sales.</summary>
        IEnumerable<Item> Search(string keyword, string sort)
        {
            var found = catalogue.Where(i => keyword.Length > 0 && i.title.IndexOf(keyword, StringComparison.OrdinalIgnoreCase) >= 0);
            if (sort == "renqi-desc")
                return found.OrderByDescending(i => i.favourites);
            if (sort == "sale-desc")
                return found.OrderByDescending(i => i.sales);
            return found;
        }

        Reply DesktopSearch(string keyword, string sort, int offset)
        {
            var config = new
            {
                mainInfo = new
                {
                    currentUrl = "//s.taobao.com/search?q=" + Uri.EscapeDataString(keyword) + (sort == null ? "" : "&sort=" + sort),
                    traceInfo = new { traceData = new { page_size = DesktopPageSize.ToString() } }
                },
                mods = new
                {
                    itemlist = new
                    {
                        data = new
                        {
                            auctions = Search(keyword, sort).Skip(offset).Take(DesktopPageSize).Select(i => new
                            {
                                nid = i.id,
                                title = i.title.Replace(keyword, "<span class=H>" + keyword + "</span>"),
                                nick = i.nick,
                                view_price = i.price,
                                view_sales = (i.sales >= 10000 ? (i.sales / 10000.0).ToString("0.#") + "万" : i.sales.ToString()) + "人付款",
                                comment_count = i.reviews.ToString()
                            })
                        }
                    }
                }
            };
            return Reply.Text("<!DOCTYPE html>\n<html><head><meta charset=\"utf-8\"><title>" + keyword + " - 淘宝搜索</title></head><body>\n<script>\n    g_page_config = "
                + JsonConvert.SerializeObject(config) + ";\n</script>\n</body></html>");
        }

        static string TaobaoPage(Item item)
        {
            long ends = (long)(DateTime.UtcNow - new DateTime(1970, 1, 1)).TotalMilliseconds;
            return "<!DOCTYPE html>\n<html><head><meta charset=\"utf-8\"><title>" + item.title + "-淘宝网</title>\n<script>\nvar g_config = {\n"
                + "    sellerNick       : '" + item.nick + "', \n"
                + "    counterApi       : '//count.taobao.com/counter3?keys=ICCP_1_" + item.id + "', \n"
                + "    rateCounterApi   : '//rate.taobao.com/detailCount.do?itemId=" + item.id + "', \n"
                + "};\ng_config.recordsApi = '//tbskip.taobao.com/json/show_buyer_list.htm?item_type=b&ends=" + ends + "&starts=" + (ends - 30L * 24 * 3600 * 1000) + "&item_id=" + item.id + "';\n"
                + "</script></head><body>\n<h3 class=\"tb-main-title\" data-title=\"" + item.title + "\">" + item.title + "</h3>\n"
                + "<strong class=\"tb-price\"><em class=\"tb-rmb\">¥</em><em class=\"tb-rmb-num\">" + item.price + "</em></strong>\n"
                + "<img id=\"J_ImgBooth\" src=\"" + item.image + "\" />\n</body></html>";
        }

        static string TmallPage(Item item)
        {
            string setup = JsonConvert.SerializeObject(new
            {
                initApi = "//mdskip.tmall.com/core/initItemDetail.htm?itemId=" + item.id,
                apiBeans = "//count.taobao.com/counter3?keys=ICCP_1_" + item.id,
                rateConfig = new { itemId = item.id, spuId = item.id, sellerId = item.nick }
            });
            return "<!DOCTYPE html>\n<html><head><meta charset=\"utf-8\"><title>" + item.title + "-tmall.com天猫</title></head><body>\n"
                + "<div class=\"slogo\"><strong>" + item.nick + "</strong></div>\n<div class=\"tb-detail-hd\"><h1>" + item.title + "</h1></div>\n"
                + "<img id=\"J_ImgBooth\" src=\"" + item.image + "\" />\n<script>TShop.Setup(" + setup + ");</script>\n</body></html>";
        }
    }
}

using System;
using System.Collections.Generic;

namespace BabyInfoHelper.Domain
{
    /// <summary>
    /// The parts of a desktop search page's g_page_config that getBabyOrder reads.
    /// </summary>
    public class TaobaoList
    {
        public MainInfo mainInfo { set; get; }
        public Mods mods { set; get; }

        public class MainInfo
        {
            public String currentUrl { set; get; }
            public TraceInfo traceInfo { set; get; }
        }

        public class TraceInfo
        {
            public TraceData traceData { set; get; }
        }

        public class TraceData
        {
            public String page_size { set; get; }
        }

        public class Mods
        {
            public ItemList itemlist { set; get; }
        }

        public class ItemList
        {
            public ItemListData data { set; get; }
        }

        public class ItemListData
        {
            public List<Auction> auctions { set; get; }
        }
    }

    /// <summary>
    /// One item of a desktop search page.
    /// </summary>
    public class Auction
    {
        public String nid { set; get; }
        public String title { set; get; }
        public String nick { set; get; }
        public String view_price { set; get; }
        public String view_sales { set; get; }
        public String comment_count { set; get; }
    }

    /// <summary>
    /// The TShop.Setup config of a Tmall item page: the addresses of its price, counter and rate
    /// data.
    /// </summary>
    public class TamllDetailsku
    {
        public String initApi { set; get; }
        public String apiBeans { set; get; }
        public RateConfig rateConfig { set; get; }

        public class RateConfig
        {
            public String itemId { set; get; }
            public String spuId { set; get; }
            public String sellerId { set; get; }
        }
    }

    public class XiaoHaoInfo
    {
        public String username { set; get; }
    }
}

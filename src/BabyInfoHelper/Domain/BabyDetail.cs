using System;
using System.Collections.Generic;

namespace BabyInfoHelper.Domain
{
    /// <summary>
    /// One tracked product as stored in &lt;babyID&gt;.txt: what its item page shows, and the
    /// desktop and mobile keywords with their ranking history.
    /// </summary>
    public class BabyDetail
    {
        public String title { set; get; }
        public String seller { set; get; }
        public String mainImage { set; get; }
        public String price { set; get; }
        public int quanity { set; get; }
        public int stock { set; get; }
        public int ICCP { set; get; }
        public int ICVT { set; get; }
        public int rate { set; get; }
        public String cat { set; get; }
        public String dataapi { set; get; }
        public String dtStart { set; get; }
        public String dtEnd { set; get; }

        /// <summary>
        /// The last search result: overall rank, page and place, and the screen bucket.
        /// </summary>
        public String KeyRanking { set; get; }
        public String RankString { set; get; }
        public String RankInfo { set; get; }

        public List<SearchKey> searchKeys { set; get; }
        public List<SearchKey> searchMobileKeys { set; get; }
    }
}

using System;
using System.Collections.Generic;

namespace BabyInfoHelper.Domain
{
    /// <summary>
    /// A keyword tracked for one product in one sort order, with its ranking history.
    /// </summary>
    public class SearchKey
    {
        public enum Sort
        {
            sortDefault = 0,
            sortRenqi = 1,
            sortSale = 2
        }

        public String babyID { set; get; }
        public String name { set; get; }
        public Sort sort { set; get; }
        public bool Display { set; get; }
        public List<BabyOrder> babyOrders { set; get; }
    }

    /// <summary>
    /// One ranking result of a keyword.
    /// </summary>
    public class BabyOrder
    {
        public int ranking { set; get; }
        public String rankString { set; get; }
        public String rankInfo { set; get; }
        public String rankDate { set; get; }
    }
}

using System;
using System.Collections.Generic;

namespace BabyInfoHelper
{
    /// <summary>
    /// One sale record for a product. Records sort by startDateTime.
    /// </summary>
    class BabyDealLog : IComparable
    {
        public String babyID { set; get; }
        public String rmbnum { set; get; }
        public int amount { set; get; }
        public String start { set; get; }
        public DateTime startDateTime { set; get; }
        public String buyer { set; get; }
        public String skuWrap { set; get; }
        public String reputation { set; get; }

        /// <summary>
        /// Hourly sales and ranking snapshots, grouped under a day key.
        /// </summary>
        public Dictionary<String,List<ScoreBabyLog>> days { set; get; }

        /// <summary>
        /// Orders records by startDateTime in ascending order, and equal times compare as 0.
        /// Passing anything other than a BabyDealLog makes the cast throw, and the exception is
        /// rethrown with the original as its InnerException.
        /// </summary>
        public int CompareTo(object obj)
        {
            int i = 0;
            try
            {
                BabyDealLog logCompare = (BabyDealLog)obj;
                if (this.startDateTime > logCompare.startDateTime)
                {
                    i = 1;
                }
                else if (this.startDateTime < logCompare.startDateTime)
                {
                    i = -1;
                }
            }
            catch (Exception ex)
            {
                throw new Exception("比较异常", ex);
            }

            return i;
        }
    }

    /// <summary>
    /// One hourly snapshot of sales and rank, with every value kept as text.
    /// </summary>
    public class ScoreBabyLog
    {
        public String Hour { set; get; }
        public String Sales { set; get; }
        public String Ranking { set; get; }
    }
}

using System;

namespace dd盯梢
{
    /// <summary>
    /// One row of the main window's list: a tracked keyword with its latest desktop and mobile
    /// rank.
    /// </summary>
    public class RankInfo
    {
        public String BabyId { set; get; }
        public String KeyWord { set; get; }
        public int PCRank { set; get; }
        public int PhoneRank { set; get; }
        public String Time { set; get; }
    }
}

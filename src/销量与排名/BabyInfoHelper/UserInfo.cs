using System;

namespace 销量与排名.BabyInfoHelper
{
    /// <summary>
    /// A member as the login answered for it; UserPass is kept encrypted by RSA_Helper.
    /// </summary>
    public class UserInfo
    {
        public String UserName { set; get; }
        public String UserPass { set; get; }
        public String Kid { set; get; }
        public String Key { set; get; }
        public bool IsLastLogin { set; get; }
        public bool Autologon { set; get; }
        public bool RemembPass { set; get; }
        public int KeyWordCount { set; get; }
    }
}

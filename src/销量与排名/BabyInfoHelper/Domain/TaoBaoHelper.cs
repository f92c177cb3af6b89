using System;
using System.Web;

namespace 销量与排名.BabyInfoHelper.Domain
{
    class TaoBaoHelper
    {
        /// <summary>
        /// URL-encodes a search keyword as UTF-8, the charset the mobile search asks for.
        /// </summary>
        public static String UrlEncode(String str)
        {
            return HttpUtility.UrlEncode(str, System.Text.Encoding.UTF8);
        }
    }
}

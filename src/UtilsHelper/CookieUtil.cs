/*
 * Reads every cookie stored for a URL through the WinINet InternetGetCookieEx call and returns
 * them as one string, or null when the lookup fails.
 */
using System;
using System.Text;

namespace UtilsHelper
{
    class CookieUtil
    {

        [System.Runtime.InteropServices.DllImport("wininet.dll", CharSet = System.Runtime.InteropServices.CharSet.Auto, SetLastError = true)]
        static extern bool InternetGetCookieEx(string pchUrl, string pchCookieName, System.Text.StringBuilder pchCookieData, ref uint pcchCookieData, int dwFlags, IntPtr lpReserved);

        /// <summary>
        /// 获得某个URL所有的COOKIE
        /// </summary>
        /// <param name="url">网站URL</param>
        /// <returns>COOKIE字符串</returns>
        public static string GetCookieString(string url)
        {
            // Determine the size of the cookie
            uint datasize = 1024;
            StringBuilder cookieData = new StringBuilder((int)datasize);
            // The first call uses a 1024-character buffer. On failure, datasize (passed by ref)
            // holds the size the retry allocates. Both calls pass flag 0x2000 and no cookie name,
            // so all cookies for the URL come back together.
            if (!InternetGetCookieEx(url, null, cookieData, ref datasize, 0x2000, IntPtr.Zero))
            {
                if (datasize < 0)
                    return null;
                // Allocate stringbuilder large enough to hold the cookie
                cookieData = new StringBuilder((int)datasize);
                if (!InternetGetCookieEx(url, null, cookieData, ref datasize, 0x2000, IntPtr.Zero))
                    return null;
            }
            return cookieData.ToString();
        }
 

    }
}

using System;
using CsharpHttpHelper;
using HttpHelpers;

namespace UtilsHelper
{
    /// <summary>
    /// Calls the vendor's server.
    /// </summary>
    class HttpConnection
    {
        /// <summary>
        /// GETs url with data as its query when data is given; "" when the request fails.
        /// </summary>
        public string HttpGet(string url, string data)
        {
            HttpItem item = new HttpItem()
            {
                URL = string.IsNullOrEmpty(data) ? url : url + "?" + data,
                Allowautoredirect = true
            };
            return DMHttpHelper.httpHelper(item).html;
        }
    }
}

/*
 * Turns an HttpItem's settings into one HttpWebRequest, sends it, and returns the whole reply body
 * as a single string in HttpHelperResult. Each call is independent: no cookies, connections or
 * state are kept between calls.
 */
using System;
using System.IO;
using System.Net;
using System.Text;
using CsharpHttpHelper;

namespace HttpHelpers
{
    public class HttpHelperResult
    {
        public String html { set; get; }
    }

    /// <summary>
    /// Sends the request an HttpItem describes and reads the reply as text.
    /// </summary>
    public class DMHttpHelper
    {
        /// <summary>
        /// The reply is decoded with the charset it names, else as UTF-8. A failed request gives
        /// an empty html.
        /// </summary>
        public static HttpHelperResult httpHelper(HttpItem item)
        {
            HttpHelperResult result = new HttpHelperResult();
            try
            {
                HttpWebRequest request = (HttpWebRequest)WebRequest.Create(item.URL);
                // A blank Method defaults to GET. Upper-casing matters because the POST check
                // below compares exactly, so "post" still sends its body.
                request.Method = string.IsNullOrEmpty(item.Method) ? "GET" : item.Method.ToUpper();
                request.Timeout = item.Timeout;
                request.ReadWriteTimeout = item.ReadWriteTimeout;
                request.AllowAutoRedirect = item.Allowautoredirect;
                request.UserAgent = item.UserAgent;
                request.Referer = item.Referer;
                request.ContentType = item.ContentType;
                if (!string.IsNullOrEmpty(item.Cookie))
                {
                    request.Headers[HttpRequestHeader.Cookie] = item.Cookie;
                }
                if (!string.IsNullOrEmpty(item.ProxyIp))
                {
                    request.Proxy = new WebProxy(item.ProxyIp);
                }
                // A body is written only for POST with non-empty Postdata; Postdata on a GET is
                // ignored. The body has to be written before GetResponse, which sends the request.
                if (request.Method == "POST" && !string.IsNullOrEmpty(item.Postdata))
                {
                    byte[] data = Encoding.UTF8.GetBytes(item.Postdata);
                    using (Stream stream = request.GetRequestStream())
                    {
                        stream.Write(data, 0, data.Length);
                    }
                }
                using (HttpWebResponse response = (HttpWebResponse)request.GetResponse())
                {
                    // For "text/html; charset=gbk", CharacterSet gives "gbk" and the text is read
                    // as GBK. An unknown charset name makes GetEncoding throw, which ends in the
                    // catch below.
                    Encoding encoding = (response.ContentType ?? "").Contains("charset") ? Encoding.GetEncoding(response.CharacterSet) : Encoding.UTF8;
                    using (StreamReader reader = new StreamReader(response.GetResponseStream(), encoding))
                    {
                        result.html = reader.ReadToEnd();
                    }
                }
                // Lowercasing runs only after a successful read, so the empty failure result is
                // never touched.
                if (item.IsToLower)
                {
                    result.html = result.html.ToLower();
                }
            }
            catch (Exception ex)
            {
                // GetResponse also throws for error statuses such as 404, so these end here as
                // well. Callers cannot tell a failure from a genuinely empty body; only the log
                // records the URL and message.
                result.html = "";
                zennerex.Core.Helper.LogHelper.WriteError("请求失败：" + item.URL, ex.Message);
            }
            return result;
        }
    }
}

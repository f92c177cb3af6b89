// Stand-in for the CsharpHttpHelper library (not served by any registry here): the request
// description that the program fills in, and JSON conversion through Newtonsoft.Json.
using Newtonsoft.Json;

namespace CsharpHttpHelper.Enum
{
    public enum ResultType
    {
        String,
        Byte
    }
}

namespace CsharpHttpHelper
{
    /// <summary>
    /// Describes one HTTP request.
    /// </summary>
    public class HttpItem
    {
        public string URL { get; set; }
        public string Method { get; set; } = "GET";
        public bool IsToLower { get; set; }
        public string Cookie { get; set; }
        public string Referer { get; set; }
        public string Postdata { get; set; }
        public int Timeout { get; set; } = 100000;
        public int ReadWriteTimeout { get; set; } = 30000;
        public string UserAgent { get; set; }
        public string ContentType { get; set; }
        public bool Allowautoredirect { get; set; }
        public string ProxyIp { get; set; }
        public Enum.ResultType ResultType { get; set; }
    }

    public class HttpHelper
    {
        public static string ObjectToJson(object obj)
        {
            return JsonConvert.SerializeObject(obj);
        }

        /// <summary>
        /// An empty text gives null; text that is not JSON of T throws.
        /// </summary>
        public static object JsonToObject<T>(string json)
        {
            return JsonConvert.DeserializeObject<T>(json);
        }
    }
}

using System;

namespace UtilsHelper
{
    class DateUtil
    {
        /// <summary>
        /// 将Unix时间戳转换为DateTime类型时间
        /// </summary>
        /// <param name="d">Unix时间戳</param>
        /// <returns>C#格式的时间类型</returns>
        public static DateTime UnixToDateTime(long d)
        {
            DateTime dt = DateTime.MinValue;
            // The seconds are added to the UTC epoch and the sum is converted to local time, so the
            // offset in force at that time applies.
            dt = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc).AddSeconds(d).ToLocalTime();
            return dt;
        }

        /// <summary>
        /// 从当前时间的输入值提取时间戳
        /// </summary>
        /// <returns></returns>
        public static long GetUnixTick(string input,string pattern)
        {
            long unixTicks = 0;
            System.Text.RegularExpressions.Regex reg = new System.Text.RegularExpressions.Regex(pattern, System.Text.RegularExpressions.RegexOptions.IgnoreCase);
            System.Text.RegularExpressions.MatchCollection mc = reg.Matches(input);
            // Only the first match is used. If nothing matches, the result is 0.
            string tmpTicks = (mc.Count > 0 ? mc[0].Value : "");
            long.TryParse(tmpTicks, out unixTicks);
            if (unixTicks > 0)
            {
                // The matched digits are read as milliseconds and reduced to seconds. For example,
                // 1500000000123 becomes 1500000000.
                unixTicks /= 1000;
            }
            return unixTicks;
        }
    }
}

using System;
using System.IO;
using 销量与排名;

namespace dd盯梢.UtilsHelper
{
    /// <summary>
    /// Appends a line with the time, and the user where one is named, to log.txt in the personal
    /// folder.
    /// </summary>
    class WriteLog
    {
        private static readonly object fileLock = new object();

        public static void writeLog(String msg)
        {
            writeLog(msg, "");
        }

        public static void writeLog(String msg, String userName)
        {
            try
            {
                lock (fileLock)
                {
                    File.AppendAllText(Utility.getPersonalPath() + "log.txt", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + " [" + userName + "] " + msg + Environment.NewLine);
                }
            }
            catch (Exception)
            {
            }
        }
    }
}

// Stand-in for the zennerex.Core logging helper (not served by any registry here): appends each
// error to error.log beside the program.
using System;
using System.IO;

namespace zennerex.Core.Helper
{
    public class LogHelper
    {
        private static readonly object fileLock = new object();

        public static void WriteError(string title, string message)
        {
            lock (fileLock)
            {
                File.AppendAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "error.log"),
                    DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + " " + title + " " + message + Environment.NewLine);
            }
        }
    }
}

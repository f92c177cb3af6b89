/*
 * Holds fixed settings as static properties, plus static helpers used across the program: MD5
 * hashing, per-user folders under the Windows Documents folder, whole-file text reads and writes,
 * OS naming, centring arithmetic, a Run-key autostart switch and a seconds timestamp. The folder
 * helpers read the Documents path from the registry through OpenRegistryPath, and three of the
 * four fall back to the startup folder. The keyword routines read the babys list for a user name
 * through LoadBabyFile and load each listed detail. They then change or count its keyword lists,
 * and the two that change them write each detail back as JSON.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.IO;
using System.Windows.Forms;
using BabyInfoHelper.Domain;
using CsharpHttpHelper;
using Microsoft.Win32;
using dd盯梢.services;
using dd盯梢.UtilsHelper;
using 销量与排名.BabyInfoHelper;

namespace 销量与排名
{

    class Utility
    {
        /// <summary>
        /// 监控消息里需要排除的对话（特殊窗口，如验证消息）
        /// </summary>
        public static List<string> MsgGetExcept
        {
            get
            {
                // Splitting on "|||" with empty entries dropped gives a three-item list. A new
                // List is built on every read, so a caller that changes its copy does not affect
                // later reads.
                string exceptListString = "验证消息|||QQ空间|||好友照片";
                return exceptListString.Split(new string[] { "|||" }, StringSplitOptions.RemoveEmptyEntries).ToList();
            }
        }
        /// <summary>
        /// QQ主面板窗口标题正则表达式
        /// </summary>
        public static string Reg_Caption_QQMainPanel
        {
            get { return "^QQ$"; }//如果以后的QQ主面板标题变了，需要修改此正则表达式
        }

        /// <summary>
        /// 寻找聊天窗口第一次延迟，单位：毫秒
        /// </summary>
        public static int ChatWndFindDelay
        {
            get
            {
                return 200;
            }
        }
        /// <summary>
        /// 寻找聊天窗口第一次重试次数
        /// </summary>
        public static int ChatWndFindTimes
        {
            get
            {
                return 3;
            }
        }

        /// <summary>
        /// QQ主面板“会话”按钮的窗口类和序列
        /// </summary>
        public static string UIPath_SessionsEntry
        {
            get
            {

                // Returns the same fixed string on every read: seven comma-separated sequences
                // joined by "|", which differ only in their first number.
                return "5,1,3,0,0,0,0,1,0,0,1,0,0,0,0,0|4,1,3,0,0,0,0,1,0,0,1,0,0,0,0,0|6,1,3,0,0,0,0,1,0,0,1,0,0,0,0,0|7,1,3,0,0,0,0,1,0,0,1,0,0,0,0,0|8,1,3,0,0,0,0,1,0,0,1,0,0,0,0,0|9,1,3,0,0,0,0,1,0,0,1,0,0,0,0,0|10,1,3,0,0,0,0,1,0,0,1,0,0,0,0,0";
            }
        }

        /// <summary>
        /// 与Q宝所在的对话框，获取句柄的控件序列.注意：这个序列在不预计的情况下偶尔会发生变化，并不是每次都很稳定。
        /// </summary>
        public static string UIPath_QQShortMessageReciver
        {
            get { return "1,0,2,0,1"; }
        }

        /// <summary>
        /// 对话框（指的是与自动回复接受者的那个对话框）获得焦点后，按Ctrl+Enter发送消息，有时候会发生消息无法粘贴的情况，需要重新按Ctrl+V ，默认设置小于等于0时不执行此操作。
        /// </summary>
        public static int SessionPanelKeyEnterSendDelay
        {
            get { return 200; }
        }

        /// <summary>
        /// 粘贴内容并回车发送消息时，消息可能会没有粘贴、回车发送失败等情况。启用这个属性，可以在粘贴后回车发送之前，以一定时间间隔检查是否粘贴失败，提前更正错误，预防发送失败。如果检查确实是粘贴完成，则还是会根据KeyEntery类中设置的时间，延迟发送。
        /// </summary>
        public static int SendAfterPasteDelay
        {
            get { return 200; }
        }

        public static string curVersion
        {
            get { return "0.1.7"; }
        }

        public static string urlPath
        {
            get { return "http://www.shop-portal.example/mall/ddds"; }
        }

        public static string updateUrlPath
        {
            get { return "http://www.shop-portal.example/mall"; }
        }

        public static string linkPayUrl
        {
            get { return "http://www.pay-portal.example/mall"; }
        }

        /// <summary>
        /// MD5 32位（大写）
        /// </summary>
        /// <param name="str">原始字符串</param>
        /// <returns>密文</returns>
        public static string UserMd5(string str)
        {
            // Trim runs before hashing, so " abc" and "abc" give the same hash; a null str throws
            // here.
            byte[] bytes = Encoding.UTF8.GetBytes(str.Trim());
            var md5 = new System.Security.Cryptography.MD5CryptoServiceProvider();
            byte[] md5Bytes = md5.ComputeHash(bytes);
            // BitConverter writes uppercase hex pairs joined by dashes; removing the dashes leaves
            // 32 uppercase hex characters for the 16-byte digest.
            return BitConverter.ToString(md5Bytes).Replace("-", "");
        }


        /// <summary>
        /// 获取用户的文档路径下的dddingshao文件夹
        /// </summary>
        /// <returns></returns>
        public static string getPersonalPath(string userName)
        {
            string personalPath = "";
            try
            {
                // The Documents path comes from the Personal value under the current user's
                // Explorer shell folders key. If a key or the value is missing, the exception is
                // swallowed and personalPath stays empty.
                Microsoft.Win32.RegistryKey rk = OpenRegistryPath(Microsoft.Win32.Registry.CurrentUser, "/software/microsoft/windows/currentversion/explorer/shell folders");
                personalPath = rk.GetValue("Personal").ToString();
            }
            catch (Exception) { }
            try
            {
                // An empty path falls back to the folder the executable started from.
                if (personalPath.Length == 0)
                {
                    personalPath = Application.StartupPath;
                }
                DirectoryInfo dir = new DirectoryInfo(personalPath + "\\dddingshao\\" + userName + "\\");
                if (!dir.Exists)
                {
                    Directory.CreateDirectory(personalPath + "\\dddingshao\\" + userName + "\\");
                }
            }
            catch (Exception)
            {
            }



            // This path is returned whether or not creation succeeded, since creation errors are
            // swallowed. The trailing backslash lets callers append a file name directly.
            return personalPath + "\\dddingshao\\" + userName + "\\";
        }

        /// <summary>
        /// Builds the same user folder path without the trailing backslash and without creating it.
        /// There is no startup-folder fallback here, so a failed registry read yields a path that
        /// begins with the backslash.
        /// </summary>
        public static string getPersonalToZipPath(string userName)
        {
            string personalPath = "";
            try
            {
                Microsoft.Win32.RegistryKey rk = OpenRegistryPath(Microsoft.Win32.Registry.CurrentUser, "/software/microsoft/windows/currentversion/explorer/shell folders");
                personalPath = rk.GetValue("Personal").ToString();
            }
            catch (Exception) { }
            return personalPath + "\\dddingshao\\" + userName;
        }



        /// <summary>
        /// 获取用户的文档路径下的dddingshao文件夹
        /// </summary>
        /// <returns></returns>
        public static string getPersonalPath()
        {
            string personalPath = "";
            try
            {
                Microsoft.Win32.RegistryKey rk = OpenRegistryPath(Microsoft.Win32.Registry.CurrentUser, "/software/microsoft/windows/currentversion/explorer/shell folders");
                personalPath = rk.GetValue("Personal").ToString();
            }
            catch (Exception) { }
            try
            {
                if (personalPath.Length == 0)
                {
                    personalPath = Application.StartupPath;
                }
                // Same lookup and fallback as the per-user overload, one level up: the shared
                // dddingshao folder.
                DirectoryInfo dir = new DirectoryInfo(personalPath + "\\dddingshao\\");
                if (!dir.Exists)
                {
                    Directory.CreateDirectory(personalPath + "\\dddingshao\\");
                }
            }
            catch (Exception)
            {
            }


            return personalPath + "\\dddingshao\\";
        }

        public static string getPersonalZipPath()
        {
            string personalPath = "";
            try
            {
                Microsoft.Win32.RegistryKey rk = OpenRegistryPath(Microsoft.Win32.Registry.CurrentUser, "/software/microsoft/windows/currentversion/explorer/shell folders");
                personalPath = rk.GetValue("Personal").ToString();
            }
            catch (Exception) { }
            try
            {
                if (personalPath.Length == 0)
                {
                    personalPath = Application.StartupPath;
                }
                // The compressed-files folder sits inside dddingshao; CreateDirectory builds both
                // levels if neither exists.
                DirectoryInfo dir = new DirectoryInfo(personalPath + "\\dddingshao\\dddingshao压缩文件夹\\");
                if (!dir.Exists)
                {
                    Directory.CreateDirectory(personalPath + "\\dddingshao\\dddingshao压缩文件夹\\");
                }
            }
            catch (Exception)
            {
            }


            return personalPath + "\\dddingshao\\dddingshao压缩文件夹\\";
        }

        //操作注册表方法
        private static RegistryKey OpenRegistryPath(RegistryKey root, string s)
        {
            // Turns "/a/b" into "a/b/", so every segment ends in a slash and each pass of the loop
            // cuts off one segment.
            s = s.Remove(0, 1) + "/";
            while (s.IndexOf("/") != -1)
            {
                // Each pass opens the next segment from the current key and closes the key it came
                // from, leaving only the final key open for the caller. Example:
                // "software/microsoft/" opens "software", then "microsoft" under it, and returns
                // that key.
                RegistryKey parent = root;
                // If a segment does not exist, OpenSubKey returns null. The next pass then throws,
                // or the caller receives null and its GetValue throws; the shown callers catch
                // both.
                root = root.OpenSubKey(s.Substring(0, s.IndexOf("/")));
                parent.Close();
                s = s.Remove(0, s.IndexOf("/") + 1);
            }
            return root;
        }

        /// <summary>
        /// 在文本文件中读取数据
        /// </summary>
        /// <param name="filePath"></param>
        /// <returns>获取返回值</returns>
        public static string getContentFromFile(string filePath)
        {
            string content = "";
            try
            {
                // A missing file or any read error returns the empty string, so callers cannot
                // tell an empty file from a failure.
                if (File.Exists(filePath))
                {
                    using (StreamReader objReader = new StreamReader(filePath))
                    {
                        string sLine = "";
                        while ((sLine = objReader.ReadLine()) != null)
                        {
                            // Lines are joined with no separator, so a file holding "a" and "b" on
                            // two lines returns "ab".
                            content += sLine.ToString();
                        }
                    }
                }
            }
            catch (Exception)
            {
            }
            return content;
        }

        /// <summary>
        /// 写文件
        /// </summary>
        public static bool setContentToFile(String filePath, String content)
        {
            Boolean isSucess = false;

            try
            {
                // FileMode.Create replaces any existing file, and StreamWriter writes UTF-8 by
                // default.
                FileStream fs = new FileStream(filePath, FileMode.Create);

                StreamWriter sw = new StreamWriter(fs);

                sw.Write(content);

                sw.Close();
                fs.Close();
                // True is set only after both streams close, so an exception during open, write or
                // flush leaves the result false.
                isSucess = true;
            }
            catch (Exception)
            {
            }
            return isSucess;
        }

        #region 获取系统信息


        /// <summary>
        /// 获取windows的版本
        /// </summary>
        /// <returns></returns>
        public static string getWindowsOSVersion()
        {
            string osVersion = "";
            try
            {
                Version dOsVersion = System.Environment.OSVersion.Version;
                // Only four major.minor pairs are named; anything else, such as 6.2 or 10.0, maps
                // to 未知. The empty string is returned only if reading the version throws.
                if (dOsVersion.Major == 5 && dOsVersion.Minor == 1)
                {
                    osVersion = "Win XP";
                }
                else if (dOsVersion.Major == 6 && dOsVersion.Minor == 0)
                {
                    osVersion = "Win Vista";
                }
                else if (dOsVersion.Major == 6 && dOsVersion.Minor == 1)
                {
                    osVersion = "Win 7";
                }
                else if (dOsVersion.Major == 5 && dOsVersion.Minor == 0)
                {
                    osVersion = "Win 2000";
                }
                else
                {
                    osVersion = "未知";
                }
            }
            catch (Exception)
            {
            }
            return osVersion;
        }

        #endregion

        /// <summary>
        /// 计算控件的中心点
        /// </summary>
        /// <param name="Totalsize">控件的大小</param>
        /// <param name="length">被控件的大小</param>
        /// <returns></returns>
        public static int GetPoint(int Totalsize, int length)
        {
            // Gives the offset that centres an item of size length inside Totalsize. Integer
            // division drops the remainder: (100, 31) gives 69 / 2 = 34, and a length larger than
            // Totalsize gives a negative offset.
            int point = Totalsize - length;
            return point / 2;
        }

        /// <summary>
        /// 设置是否开机启动
        /// </summary>
        /// <param name="isAutoRun"></param>
        /// <returns>开启成功返回1</returns>
        public static string SetAutoRun(string fileName, bool isAutoRun)
        {
            // The result is "1" only after enabling succeeds. Disabling and any swallowed
            // exception, for example when writing under HKLM is denied, return the empty string; a
            // missing file returns the message text.
            string result = string.Empty;
            RegistryKey reg = null;
            try
            {
                // A missing file writes no Run entry and returns the result text.
                if (!System.IO.File.Exists(fileName))
                {
                    result = "该文件不存在!";
                    return result;
                }
                // The value name is the text after the last backslash, so "C:\app\x.exe" gives
                // "x.exe". Two files with the same name share one Run entry.
                String name = fileName.Substring(fileName.LastIndexOf(@"\") + 1);
                reg = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Microsoft\Windows\CurrentVersion\Run", true);
                if (reg == null)
                {
                    // CreateSubKey opens the key for writing when OpenSubKey returned null.
                    reg = Registry.LocalMachine.CreateSubKey(@"SOFTWARE\Microsoft\Windows\CurrentVersion\Run");
                }

                if (isAutoRun)
                {
                    // The stored command is the full path followed by " AutoRun", e.g.
                    // "C:\app\x.exe AutoRun".
                    reg.SetValue(name, fileName + " AutoRun");
                    result = "1";
                }
                else
                {
                    // The false argument makes deleting an absent value a no-op instead of an
                    // exception.
                    reg.DeleteValue(name, false);
                }
            }
            catch (Exception)
            {
            }
            finally
            {
                // The key is closed whether setting, deleting or an exception ended the try.
                if (reg != null)
                    reg.Close();
            }
            return result;
        }

        /// <summary>
        /// 获取10位时间戳
        /// </summary>
        /// <returns></returns>
        public static string GetTimeStamp()
        {
            // Returns seconds since the Unix epoch. Subtraction ignores DateTime.Kind, so the
            // unspecified-kind epoch pairs with UtcNow. Convert.ToInt64 rounds to the nearest
            // second rather than truncating: 12.6 s becomes 13, and a tie such as 12.5 goes to the
            // even 12.
            return Convert.ToInt64(((DateTime.UtcNow - new DateTime(1970, 1, 1, 0, 0, 0, 0)).TotalSeconds)).ToString();
        }


        /// <summary>
        /// 改变开关状态 关键词的显示状态
        /// </summary>
        public static void ChangeKeyDisplaySate()
        {
            // The list is read for the user held in TaobaoServices.userInfo, which must be set
            // before this runs.
            String[] babys = LoadBabyFile.getBabys(TaobaoServices.userInfo.UserName + "_babys.txt", TaobaoServices.userInfo.UserName);
            // keyCout runs across all babys, not per baby, so only the first three keywords in
            // list order stay displayed. Example: baby A with 2 keywords and B with 3 gives A
            // true, true and B true, false, false.
            int keyCout = 0;//前3对显示
            if (babys != null && babys.Length > 0)
            {
                for (int i = 0; i < babys.Length; i++)
                {
                    if (!string.IsNullOrEmpty(babys[i]))
                    {
                        BabyDetail detail = LoadBabyFile.loadBabyDetail(babys[i], TaobaoServices.userInfo.UserName);
                        try
                        {
                            if (detail != null)
                            {
                                // If searchKeys is null the loop throws, the catch below swallows
                                // it, and the detail is still written back.
                                for (int j = 0; j < detail.searchKeys.Count; j++)
                                {
                                    keyCout++;
                                    if (keyCout > 3)
                                    {
                                        detail.searchKeys[j].Display = false;
                                    }
                                    else
                                    {
                                        detail.searchKeys[j].Display = true;
                                    }

                                }
                            }

                        }
                        catch (Exception) { }

                        // Every non-empty entry is serialized and saved, whether or not the update
                        // above ran.
                        string content = HttpHelper.ObjectToJson(detail);
                        LoadBabyFile.setFile(babys[i] + ".txt", content, TaobaoServices.userInfo.UserName);
                    }
                }
            }
        }




        /// <summary>
        /// 获取总的关键词数量
        /// </summary>
        /// <returns></returns>
        public static int GetTotalKeyWordCount()
        {
            int total = 0;
            // Only searchKeys is counted, not searchMobileKeys. Null details or lists add nothing,
            // so a missing or empty list gives 0.
            String[] babys = LoadBabyFile.getBabys(TaobaoServices.userInfo.UserName + "_babys.txt", TaobaoServices.userInfo.UserName);
            if (babys != null && babys.Length > 0)
            {
                for (int i = 0; i < babys.Length; i++)
                {
                    if (!string.IsNullOrEmpty(babys[i]))
                    {
                        BabyDetail detail = LoadBabyFile.loadBabyDetail(babys[i], TaobaoServices.userInfo.UserName);

                        if (detail != null && detail.searchKeys != null)
                        {
                            total += detail.searchKeys.Count;
                        }


                    }
                }
            }
            return total;
        }

        public static void DeleteTotalKeyWord(UserInfo user)
        {
            // The given user's name is used for both the list and the detail files, not the
            // logged-in user.
            String[] babys = LoadBabyFile.getBabys(user.UserName + "_babys.txt", user.UserName);
            if (babys != null && babys.Length > 0)
            {
                for (int i = 0; i < babys.Length; i++)
                {
                    if (!string.IsNullOrEmpty(babys[i]))
                    {
                        BabyDetail detail = LoadBabyFile.loadBabyDetail(babys[i], user.UserName);
                        try
                        {
                            // The PC and the mobile keyword lists are each cleared when present.
                            if (detail != null && detail.searchKeys != null)
                            {
                                detail.searchKeys.Clear();
                            }
                            if (detail != null && detail.searchMobileKeys != null)
                            {
                                detail.searchMobileKeys.Clear();
                            }

                        }
                        catch (Exception) { }
                        // Every non-empty entry is rewritten, so each detail that loaded ends with
                        // empty PC and mobile keyword lists.
                        string content = HttpHelper.ObjectToJson(detail);
                        LoadBabyFile.setFile(babys[i] + ".txt", content, user.UserName);
                    }
                }

            }
        }
    }
}

using System;
using System.Collections.Generic;
using BabyInfoHelper.Domain;
using CsharpHttpHelper;

namespace 销量与排名.BabyInfoHelper
{
    /// <summary>
    /// Reads and writes the program's text files: the user list and uuid in the personal folder,
    /// and each user's settings, product list and product files in the user's own folder.
    /// </summary>
    class LoadBabyFile
    {
        /// <summary>
        /// 用户列表文件名（不含.txt）
        /// </summary>
        public static String UserListFileName = "UserList";

        /// <summary>
        /// The user names kept in fileName.txt, or null when the file is missing or empty.
        /// </summary>
        public static List<string> GeUserIdList(String fileName)
        {
            string content = Utility.getContentFromFile(Utility.getPersonalPath() + fileName + ".txt");
            if (string.IsNullOrEmpty(content))
            {
                return null;
            }
            return (List<string>)HttpHelper.JsonToObject<List<string>>(content);
        }

        public static String GetUuid(String fileName)
        {
            return Utility.getContentFromFile(Utility.getPersonalPath() + fileName + ".txt");
        }

        public static bool setFile(String fileName, String content)
        {
            return Utility.setContentToFile(Utility.getPersonalPath() + fileName, content);
        }

        public static bool setFile(String fileName, String content, String userName)
        {
            return Utility.setContentToFile(Utility.getPersonalPath(userName) + fileName, content);
        }

        public static String getFile(String fileName, String userName)
        {
            return Utility.getContentFromFile(Utility.getPersonalPath(userName) + fileName);
        }

        /// <summary>
        /// The settings in userName.txt, or null when the user has none.
        /// </summary>
        public static SettingHelper loadUserSetting(String userName)
        {
            return (SettingHelper)HttpHelper.JsonToObject<SettingHelper>(getFile(userName + ".txt", userName));
        }

        public static BabyDetail loadBabyDetail(String babyID, String userName)
        {
            return (BabyDetail)HttpHelper.JsonToObject<BabyDetail>(getFile(babyID + ".txt", userName));
        }

        /// <summary>
        /// The product ids kept comma-separated in fileName.
        /// </summary>
        public static String[] getBabys(String fileName, String userName)
        {
            return getFile(fileName, userName).Split(',');
        }
    }
}

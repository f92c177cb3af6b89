/*
 * Reads and writes per-user files through the storage helpers and checks that they come back as
 * written. The tests cover the user list and settings, product files with their keywords, keyword
 * counting and deletion across products, and the password helper and JSON parser. The seeding
 * helpers are shared with the window tests, which use them to set up users and products before
 * opening a window.
 */
using System;
using System.Collections.Generic;
using BabyInfoHelper.Domain;
using CsharpHttpHelper;
using dd盯梢.services;
using UtilsHelper;
using Xunit;
using 销量与排名;
using 销量与排名.BabyInfoHelper;

namespace dd盯梢.Tests
{
    public class StorageTests
    {
        /// <summary>
        /// An 8-character hex suffix from a new GUID keeps each test's files apart.
        /// </summary>
        internal static string NewUser(string prefix) => prefix + Guid.NewGuid().ToString("N").Substring(0, 8);

        /// <summary>Writes a product file with the keywords given and lists it for the user, as the main window does.</summary>
        internal static void SaveBaby(string user, string babyID, params string[] keys)
        {
            // Each keyword gets one PC entry ranked 3 and one mobile entry ranked 5; other tests
            // rely on these numbers.
            var detail = new BabyDetail { title = "宝贝" + babyID, searchKeys = new List<SearchKey>(), searchMobileKeys = new List<SearchKey>() };
            foreach (var key in keys)
            {
                detail.searchKeys.Add(new SearchKey { babyID = babyID, name = key, babyOrders = new List<BabyOrder> { new BabyOrder { ranking = 3 } } });
                detail.searchMobileKeys.Add(new SearchKey { babyID = babyID, name = key, babyOrders = new List<BabyOrder> { new BabyOrder { ranking = 5 } } });
            }
            LoadBabyFile.setFile(babyID + ".txt", HttpHelper.ObjectToJson(detail), user);
            var babys = LoadBabyFile.getFile(user + "_babys.txt", user);
            // The id is appended with a comma, or stored alone when the list is still empty.
            LoadBabyFile.setFile(user + "_babys.txt", babys.Length == 0 ? babyID : babys + "," + babyID, user);
        }

        [Fact]
        public void UserListAndSettingsAreReadBackAsTheLoginWroteThem()
        {
            string user = NewUser("store");
            // The list file may not exist yet, so a null read starts a new list.
            var list = LoadBabyFile.GeUserIdList(LoadBabyFile.UserListFileName) ?? new List<string>();
            list.Add(user);
            LoadBabyFile.setFile(LoadBabyFile.UserListFileName + ".txt", HttpHelper.ObjectToJson(list));
            var settings = new SettingHelper { AutoSerach = true, UserDetailInfo = new UserInfo { UserName = user, IsLastLogin = true, KeyWordCount = 7 } };
            LoadBabyFile.setFile(user + ".txt", HttpHelper.ObjectToJson(settings), user);

            Assert.Contains(user, LoadBabyFile.GeUserIdList(LoadBabyFile.UserListFileName));
            var read = LoadBabyFile.loadUserSetting(user);
            Assert.True(read.AutoSerach);
            Assert.Equal(7, read.UserDetailInfo.KeyWordCount);
            // A user with no settings file reads back as null.
            Assert.Null(LoadBabyFile.loadUserSetting(NewUser("nobody")));
        }

        [Fact]
        public void KeywordsAreCountedAcrossProductsAndDeletedTogether()
        {
            string user = NewUser("count");
            TaobaoServices.userInfo = new UserInfo { UserName = user };
            SaveBaby(user, "1001", "连衣裙", "T恤");
            SaveBaby(user, "1002", "手机壳");
            // Product 1003 has no keyword lists at all, and the user list has an empty entry
            // between commas.
            LoadBabyFile.setFile("1003.txt", "{\"title\":\"no keys\"}", user);
            LoadBabyFile.setFile(user + "_babys.txt", "1001,1002,,1003", user);

            // 2 keywords on 1001 plus 1 on 1002 give 3; the blank entry and the keyless product
            // add nothing.
            Assert.Equal(3, Utility.GetTotalKeyWordCount());

            Utility.DeleteTotalKeyWord(TaobaoServices.userInfo);
            Assert.Equal(0, Utility.GetTotalKeyWordCount());
            // Deleting clears the mobile keywords as well as the PC ones.
            Assert.Empty(LoadBabyFile.loadBabyDetail("1001", user).searchMobileKeys);
        }

        [Fact]
        public void RememberedPasswordDecryptsWithANewHelper()
        {
            string secret = new RSA_Helper().Encrypto("密码123");
            Assert.NotEqual("密码123", secret);
            // A separate helper instance decrypts, so the key is not tied to the instance that
            // encrypted.
            Assert.Equal("密码123", new RSA_Helper().Decrypto(secret));
            // Text that was never encrypted decrypts to an empty string rather than throwing.
            Assert.Equal("", new RSA_Helper().Decrypto("not encrypted"));
        }

        [Fact]
        public void ServerRepliesParseIntoObjectsAndArrays()
        {
            var reply = new JSONConvert().DeserializeObject("{\"result\":\"success\",\"maxNum\":10,\"data\":[\"http://a/1\",\"http://a/2\"]}");
            Assert.Equal("success", reply["result"].ToString());
            Assert.Equal(10, Convert.ToInt32(reply["maxNum"]));
            // Arrays come back as JSONArray and are indexed by position.
            Assert.Equal("http://a/2", ((JSONArray)reply["data"])[1].ToString());
            // Empty input parses to null.
            Assert.Null(new JSONConvert().DeserializeObject(""));
        }
    }
}

// Stand-in for the vendor's account and update server (a sign-in and membership service, so a
// plain stand-in): releases, register, login and find-password, with the accounts kept in
// accounts.json of the data folder. Every membership it reports is expired: its end date is the
// current date.
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.IO;
using System.Linq;
using Newtonsoft.Json;

namespace StandInServer
{
    class Account
    {
        public string username, email, password, kid, key;
    }

    class Vendor
    {
        public const string Host = "www.shop-portal.example";
        const string Api = "/mall/ddds/common_api/";
        const string Release = "/mall/release/";
        const int MaxKeyWords = 10;

        readonly string accountsFile, releaseDir, releaseVersion;
        readonly List<Account> accounts;

        public Vendor(string dataDir, string releaseDir, string releaseVersion)
        {
            Directory.CreateDirectory(dataDir);
            accountsFile = Path.Combine(dataDir, "accounts.json");
            accounts = File.Exists(accountsFile) ? JsonConvert.DeserializeObject<List<Account>>(File.ReadAllText(accountsFile)) : new List<Account>();
            this.releaseDir = releaseDir;
            this.releaseVersion = releaseVersion;
        }

        public Reply Answer(string path, NameValueCollection query)
        {
            if (releaseDir != null && path.StartsWith(Release) && File.Exists(Path.Combine(releaseDir, path.Substring(Release.Length))))
                return new Reply { ContentType = "application/octet-stream", Body = File.ReadAllBytes(Path.Combine(releaseDir, path.Substring(Release.Length))) };
            lock (accounts)
            {
                switch (path.Replace(Api, ""))
                {
                    case "getLastRelease.jhtml":
                        if (releaseDir == null || query["appVersion"] == releaseVersion)
                            return Fail("已是最新版本");
                        return Json(new { result = "success", data = Directory.GetFiles(releaseDir).Select(f => "http://" + Host + Release + Path.GetFileName(f)) });
                    case "register.jhtml":
                        return Register(query["username"], query["email"], query["password"]);
                    case "login.jhtml":
                        Account account = accounts.FirstOrDefault(a => a.username == query["username"]);
                        if (account == null)
                            return Fail("用户名不存在");
                        if (account.password != query["password"])
                            return Fail("密码错误");
                        string today = DateTime.Today.ToString("yyyy-MM-dd");
                        return Json(new { result = "success", userName = account.username, account.kid, account.key, maxNum = MaxKeyWords, curDate = today, endDate = today });
                    case "findPassword.jhtml":
                        // This stub sends no e-mail. A registered address only gets the reply that
                        // says the password was sent.
                        if (accounts.Any(a => a.email == query["email"]))
                            return Json(new { result = "success", resultDesc = "密码已发送到您的邮箱" });
                        return Fail("该邮箱没有注册");
                }
            }
            return Reply.Error(404);
        }

        Reply Register(string username, string email, string password)
        {
            if (string.IsNullOrEmpty(username) || string.IsNullOrEmpty(email) || string.IsNullOrEmpty(password))
                return Fail("用户名、邮箱和密码都不能为空");
            if (accounts.Any(a => a.username == username))
                return Fail("用户名已存在");
            if (accounts.Any(a => a.email == email))
                return Fail("该邮箱已被注册");
            accounts.Add(new Account { username = username, email = email, password = password, kid = (1000 + accounts.Count).ToString(), key = Guid.NewGuid().ToString("N") });
            File.WriteAllText(accountsFile, JsonConvert.SerializeObject(accounts));
            return Json(new { result = "success", username });
        }

        static Reply Fail(string resultDesc)
        {
            return Json(new { result = "fail", resultDesc });
        }

        static Reply Json(object value)
        {
            return Reply.Text(JsonConvert.SerializeObject(value), "application/json; charset=utf-8");
        }
    }
}

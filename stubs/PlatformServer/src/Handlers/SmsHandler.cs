// Part of the stand-in for the platforms' servers (stubs/PlatformServer), written from this project's calls; not any platform's code.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using Newtonsoft.Json.Linq;
using ZENRIREN.Utility;

namespace PlatformServer
{
    /// <summary>
    /// Stand-in for the ShopEx SMS web API (the program's ShopexSmsWebApiUrl and ShopexSmsApiUrl
    /// settings: "{base}/shopex-sms/webapi" for the enterprise account, "{base}/shopex-sms/api"
    /// for balance and sending). A form with certi_app (the call), its parameters, and certi_ac:
    /// the MD5 of the values in key order followed by the MD5 of the call's token
    /// (shopex_sms_tokens.json), as TaodaHelper.MakeShopexAc makes it. Replies are JSON
    /// {res: succ|fail, msg, info}. Passwords travel DES-encrypted (the des_key of
    /// shopex_sms_settings.json). Sending counts each phone's message (70 characters a message,
    /// 67 a part beyond that) down from the account's balance; a message with a black word, or
    /// more than the balance left, is refused whole. "{base}/shopex-sms/blackwords" serves the
    /// black-word list, one word a line.
    /// </summary>
    public class SmsHandler : Handler
    {
        private static readonly Dictionary<string, string> Host = new Dictionary<string, string>
        {
            { "sms.backlist", "webapi" }, { "sms.getaccount_info", "webapi" }, { "sms.shopexid_active", "webapi" }, { "sms.reg", "webapi" },
            { "sms.info", "api" }, { "sms.send", "api" }
        };

        public override string Prefix
        {
            get { return "/shopex-sms/"; }
        }

        public override void Handle(Call call, string path, Store store)
        {
            var sms = store.Sms;
            if (path == "blackwords")
            {
                call.Text(string.Join("\n", sms.BlackWords));
                return;
            }
            var app = call["certi_app"] ?? "";
            string host;
            if (!Host.TryGetValue(app, out host) || host != path)
            {
                Fail(call, "unknown certi_app", "不支持的接口:" + app);
                return;
            }
            if (!Signed(call, sms, app))
            {
                Fail(call, "certi_ac error", "签名错误");
                return;
            }
            switch (app)
            {
                case "sms.backlist":
                    Succ(call, new JObject
                    {
                        { "update_time", sms.BlackWordsUpdateTime },
                        { "download_url", call.BaseAddress + Prefix + "blackwords" }
                    });
                    return;
                case "sms.getaccount_info":
                    AccountInfo(call, sms);
                    return;
                case "sms.shopexid_active":
                    Activate(call, sms);
                    return;
                case "sms.reg":
                    Register(call, store, sms);
                    return;
                case "sms.info":
                    Balance(call, sms);
                    return;
                case "sms.send":
                    Send(call, store, sms);
                    return;
            }
        }

        private static bool Signed(Call call, SmsState sms, string app)
        {
            var keys = call.Form.AllKeys.Where(k => k != null && k != "certi_ac").ToList();
            keys.Sort();
            var values = string.Concat(keys.Select(k => call.Form[k]));
            return sms.Tokens.Where(t => (string)t["certi_app"] == app)
                .Any(t => Cryp.GetMd5String(values + Cryp.GetMd5String((string)t["token"]).ToLowerInvariant()).ToLowerInvariant()
                          == (call["certi_ac"] ?? "").ToLowerInvariant());
        }

        private static void Succ(Call call, JToken info)
        {
            call.Json(new JObject { { "res", "succ" }, { "msg", "" }, { "info", info } });
        }

        private static void Fail(Call call, string code, string msg)
        {
            call.Json(new JObject { { "res", "fail" }, { "msg", msg }, { "info", code } });
        }

        /// <summary>
        /// The password as the program's DESDeCode reads it: "password_stamp", DES-CBC with the
        /// key and IV made from the shared key, in hex.
        /// </summary>
        private static string Sealed(SmsState sms, string password)
        {
            var key = Encoding.UTF8.GetBytes(Cryp.GetMd5String(sms.DesKey).Substring(5, 8).ToLowerInvariant());
            using (var des = new DESCryptoServiceProvider { Key = key, IV = key })
            using (var ms = new MemoryStream())
            {
                using (var cs = new CryptoStream(ms, des.CreateEncryptor(), CryptoStreamMode.Write))
                {
                    var data = Encoding.UTF8.GetBytes(password + "_" + TimeParse.ToTimeStamp(DateTime.Now).ToString(CultureInfo.InvariantCulture));
                    cs.Write(data, 0, data.Length);
                }
                return string.Concat(ms.ToArray().Select(b => b.ToString("X2", CultureInfo.InvariantCulture)));
            }
        }

        private static SmsAccount LoggedIn(Call call, SmsState sms, string idName, string passwordName)
        {
            var account = sms.Account(call[idName]);
            if (account == null || account.Password != call[passwordName])
            {
                Fail(call, "login error", "企业账号或密码错误");
                return null;
            }
            return account;
        }

        private static void AccountInfo(Call call, SmsState sms)
        {
            var account = sms.Accounts.FirstOrDefault(a => a.Mobile == call["mobile"]);
            if (account == null)
            {
                Fail(call, "no account", "该手机号没有短信企业账号");
                return;
            }
            Succ(call, new JObject
            {
                { "entid", account.EntId }, { "password", Sealed(sms, account.Password) }, { "active", account.Active ? "1" : "0" }
            });
        }

        private static void Activate(Call call, SmsState sms)
        {
            var account = LoggedIn(call, sms, "entid", "password");
            if (account == null) return;
            if (account.Active)
            {
                Fail(call, "actived", "账号已激活");
                return;
            }
            account.Active = true;
            Succ(call, new JObject { { "entid", account.EntId } });
        }

        /// <summary>
        /// A new enterprise account for a mobile that has none; active_code must be the
        /// verification code the stand-in last sent that mobile by SMS (account/sms_send_valid_code).
        /// </summary>
        private static void Register(Call call, Store store, SmsState sms)
        {
            var mobile = call["mobile"];
            if (string.IsNullOrWhiteSpace(mobile) || string.IsNullOrWhiteSpace(call["entPwd"]))
            {
                Fail(call, "param error", "手机号和密码不能为空");
                return;
            }
            if (sms.Accounts.Any(a => a.Mobile == mobile))
            {
                Fail(call, "exists", "该手机号已注册短信企业账号");
                return;
            }
            SmsCode code;
            if (!store.ValidCodes.TryGetValue(mobile, out code) || code.Code != call["active_code"] || code.Time.AddMinutes(10) < DateTime.Now)
            {
                Fail(call, "active_code error", "激活码错误或已过期");
                return;
            }
            store.ValidCodes.Remove(mobile);
            var last = sms.Accounts.Select(a => PlatformData.Long(a.EntId, 0)).DefaultIfEmpty(1000000000).Max();
            var account = new SmsAccount
            {
                EntId = (last + 1).ToString(CultureInfo.InvariantCulture),
                Password = call["entPwd"],
                Mobile = mobile,
                Email = call["email"],
                Active = false
            };
            sms.Accounts.Add(account);
            Succ(call, new JObject { { "entid", account.EntId }, { "password", Sealed(sms, account.Password) } });
        }

        private static void Balance(Call call, SmsState sms)
        {
            var account = LoggedIn(call, sms, "entId", "entPwd");
            if (account == null) return;
            Succ(call, new JObject
            {
                { "account_info", new JObject { { "entid", account.EntId }, { "active", account.Active ? "1" : "0" }, { "mobile", account.Mobile } } },
                { "month_residual", account.MonthResidual },
                { "all_residual", account.AllResidual }
            });
        }

        /// <summary>The messages one text takes: 70 characters fit one, a longer text goes in parts of 67.</summary>
        public static int Parts(string content)
        {
            var length = (content ?? "").Length;
            return length <= 70 ? 1 : (length + 66) / 67;
        }

        private static void Send(Call call, Store store, SmsState sms)
        {
            var account = LoggedIn(call, sms, "entId", "entPwd");
            if (account == null) return;
            if (!account.Active)
            {
                Fail(call, "not active", "企业账号未激活");
                return;
            }
            JArray contents;
            try
            {
                contents = JArray.Parse(call["contents"] ?? "");
            }
            catch (Exception)
            {
                Fail(call, "param error", "contents不是合法的JSON");
                return;
            }
            var messages = contents.OfType<JObject>()
                .SelectMany(c => ((string)c["phones"] ?? "").Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries)
                    .Select(phone => new SentSms
                    {
                        EntId = account.EntId, Phone = phone.Trim(), Content = (string)c["content"] ?? "",
                        SendType = call["sendType"], Count = Parts((string)c["content"]), Time = DateTime.Now
                    }))
                .ToList();
            if (messages.Count == 0 || messages.Any(m => m.Content.Length == 0))
            {
                Fail(call, "param error", "没有要发送的号码或内容");
                return;
            }
            var black = sms.BlackWords.FirstOrDefault(w => messages.Any(m => m.Content.Contains(w)));
            if (black != null)
            {
                Fail(call, "black word", "短信内容含有敏感词:" + black);
                return;
            }
            var count = messages.Sum(m => m.Count);
            if (count > account.AllResidual)
            {
                Fail(call, "no balance", "短信余额不足:需要" + count + "条,剩余" + account.AllResidual + "条");
                return;
            }
            account.AllResidual -= count;
            account.MonthResidual = Math.Max(0, account.MonthResidual - count);
            sms.Sent.AddRange(messages);
            if (store.Log != null)
            {
                foreach (var m in messages) store.Log.WriteLine("SMS to {0}: {1}", m.Phone, m.Content);
            }
            Succ(call, new JObject { { "count", count }, { "all_residual", account.AllResidual } });
        }
    }
}

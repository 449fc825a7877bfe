// Part of the stand-in for the platforms' servers (stubs/PlatformServer), written from this project's calls; not any platform's code.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using ZENRIREN.Utility;

namespace PlatformServer
{
    /// <summary>
    /// Stand-in for the vendor's own API server (the program's VendorApiUrl, called through
    /// ApiClientHttp.PostString): a UTF-8 form posted to "/vendor/{api}", answered with the
    /// envelope {result, code, msg, data}, data being the payload as ConfusionHelper.Confusion
    /// writes it (the callers undo it with UnConfusion). The desktop account is a plain stand-in
    /// that accepts the accounts of the data folder; licence calls always refuse.
    /// </summary>
    public class VendorApiHandler : Handler
    {
        public const string ServerName = "vendor";

        /// <summary>Codes of a refused call; a call that succeeds has code 0.</summary>
        public const int BadParameter = 1001, BadToken = 1002, BadLogin = 1003, Exists = 1004, BadValidCode = 1005,
            NotFound = 1006, LicenceRefused = 4003;

        private const string ShortUrlChars = "abcdefghijkmnpqrstuvwxyzABCDEFGHJKLMNPQRSTUVWXYZ23456789";

        private static readonly Random Random = new Random();

        private readonly Dictionary<string, Action<Call, Store>> _apis;

        public VendorApiHandler()
        {
            _apis = new Dictionary<string, Action<Call, Store>>
            {
                { "account/register", Register },
                { "account/login", Login },
                { "account/sms_send_valid_code", SmsSendValidCode },
                { "account/sms_valid_valid_code", SmsValidCode },
                { "yunqi/reg_lic", RefuseLicence },
                { "yunqi/login_lic", RefuseLicence },
                { "matrix/get_license_info", RefuseLicence },
                { "yunqi/get_online_sn_info", RefuseLicence },
                { "yunqi/login_yun_qi", LoginYunQi },
                { "matrix/get_bind_api", BindShop },
                { "matrix/get_session_info", BoundSession },
                { "matrix/get_query_bind_url", QueryBindUrl },
                { "matrix/bind_list", BindList },
                { "system/get_time", (call, store) => Vendor.Ok(call, TimeParse.ToTimeStamp(DateTime.Now).ToString(CultureInfo.InvariantCulture)) },
                { "system/get_public_network_ip", PublicNetworkIp },
                { "tools/get_short_url", ShortUrl },
                { "statistic/set_stay_fun", (call, store) => KeepCall(call, store, "fun_id") },
                { "system/get_notice", SystemNotice },
                { "notice/get_notice_seller", SellerNotice },
                { "notice/update_seller_notice", ReadSellerNotice },
                { "system/get_tao_up_ad", Ad },
                { "gmv/send_user_shops", (call, store) => KeepCall(call, store, "sellerNick") },
                { "gmv/send_record", (call, store) => KeepCall(call, store, "tid") }
            };
        }

        public override string Prefix
        {
            get { return "/vendor/"; }
        }

        public override void Handle(Call call, string path, Store store)
        {
            Action<Call, Store> api;
            string source;
            if (path.StartsWith("s/", StringComparison.Ordinal) && store.ShortUrls.TryGetValue(path.Substring(2), out source))
                api = (c, s) => c.Redirect(source);
            else if (!_apis.TryGetValue(path, out api))
            {
                Vendor.Fail(call, 404, "未知接口:" + path, 404);
                return;
            }
            api(call, store);
        }

        #region 回复

        private static string Missing(Call call, params string[] names)
        {
            return names.FirstOrDefault(n => string.IsNullOrWhiteSpace(call[n]));
        }

        private static string RandomText(string chars, int length)
        {
            return new string(Enumerable.Range(0, length).Select(_ => chars[Random.Next(chars.Length)]).ToArray());
        }

        #endregion

        #region 账号

        private static void Register(Call call, Store store)
        {
            var mobile = call["mobile"];
            if (string.IsNullOrWhiteSpace(mobile))
            {
                Vendor.Fail(call, BadParameter, "手机号不能为空");
                return;
            }
            if (store.Accounts.Any(a => a.Mobile == mobile))
            {
                Vendor.Fail(call, Exists, "该手机号已注册");
                return;
            }
            var account = new AccountRecord
            {
                Id = store.Accounts.Select(a => a.Id).DefaultIfEmpty(0).Max() + 1,
                AccountId = store.Accounts.Select(a => a.AccountId).DefaultIfEmpty(10000).Max() + 1,
                CreateTime = DateTime.Now,
                Mobile = mobile,
                Pwd = RandomText("0123456789abcdef", 8),
                Token = Guid.NewGuid().ToString("N"),
                TempToken = RandomText("0123456789abcdef", 16)
            };
            store.Accounts.Add(account);
            Vendor.Ok(call, account);
        }

        /// <summary>
        /// The client sends the password lower-cased, so it is compared with the stored one
        /// lower-cased.
        /// </summary>
        private static void Login(Call call, Store store)
        {
            var accountId = PlatformData.Long(call["account_id"], 0);
            var account = store.Accounts.FirstOrDefault(a => a.AccountId == accountId);
            if (account == null)
            {
                Vendor.Fail(call, BadLogin, "账号不存在");
                return;
            }
            if ((account.Pwd ?? "").ToLowerInvariant() != (call["pwd"] ?? ""))
            {
                Vendor.Fail(call, BadLogin, "密码错误");
                return;
            }
            store.Keep(ServerName, "account/login", call);
            Vendor.Ok(call, new
            {
                LogId = store.KeptOf("account/login").Count,
                account.Token,
                RefreshTime = TimeParse.ToTimeStamp(DateTime.Now)
            });
        }

        private static void SmsSendValidCode(Call call, Store store)
        {
            var mobile = call["mobile"];
            if (string.IsNullOrWhiteSpace(mobile))
            {
                Vendor.Fail(call, BadParameter, "手机号不能为空");
                return;
            }
            var code = Random.Next(100000, 1000000).ToString(CultureInfo.InvariantCulture);
            var sms = new SmsCode { Mobile = mobile, Code = code, Content = "验证码:" + code + ",10分钟内有效。", Time = DateTime.Now };
            store.ValidCodes[mobile] = sms;
            store.SentSms.Add(sms);
            if (store.Log != null) store.Log.WriteLine("SMS to {0}: {1}", mobile, sms.Content);
            Vendor.Ok(call, null);
        }

        /// <summary>
        /// A code is good once, for ten minutes after it was sent.
        /// </summary>
        private static void SmsValidCode(Call call, Store store)
        {
            var mobile = call["mobile"] ?? "";
            SmsCode sms;
            if (!store.ValidCodes.TryGetValue(mobile, out sms) || sms.Time.AddMinutes(10) < DateTime.Now)
            {
                Vendor.Fail(call, BadValidCode, "验证码不存在或已过期");
                return;
            }
            if (sms.Code != call["valid_code"])
            {
                Vendor.Fail(call, BadValidCode, "验证码错误");
                return;
            }
            store.ValidCodes.Remove(mobile);
            Vendor.Ok(call, null);
        }

        /// <summary>
        /// Licence registration, licence login, licence info and the online-SN limit: the
        /// stand-in issues no licence, so every such call is refused.
        /// </summary>
        private static void RefuseLicence(Call call, Store store)
        {
            Vendor.Fail(call, LicenceRefused, "授权服务拒绝:替身服务器不签发授权");
        }

        #endregion

        #region 云起 / 矩阵

        /// <summary>
        /// The login name and password come AES-encrypted with the account's temp token (key and
        /// IV swapped between the two).
        /// </summary>
        private static void LoginYunQi(Call call, Store store)
        {
            var account = Vendor.Account(call, store);
            if (account == null) return;
            string userName, password;
            try
            {
                var tempToken = account.TempToken;
                userName = Cryp.AesDecrypt(call["uname"], tempToken, TextHandle.ReverseString(tempToken));
                password = Cryp.AesDecrypt(call["upass"], TextHandle.ReverseString(tempToken), tempToken);
            }
            catch (Exception)
            {
                Vendor.Fail(call, BadParameter, "账号或密码无法解密");
                return;
            }
            var user = store.YunQiUsers.FirstOrDefault(u => u.LoginName == userName);
            if (user == null || user.Password != password)
            {
                Vendor.Fail(call, BadLogin, "云起账号或密码错误");
                return;
            }
            user.LastLogin = PlatformData.Text(DateTime.Now);
            user.AccessToken = Guid.NewGuid().ToString("N");
            Vendor.Ok(call, new Dictionary<string, object>
            {
                { "access_token", user.AccessToken },
                { "expires_in", 86400 },
                { "refresh_expires", 86400 * 30 },
                { "refresh_token", Guid.NewGuid().ToString("N") },
                { "session_id", Guid.NewGuid().ToString("N") },
                {
                    "data", new Dictionary<string, object>
                    {
                        { "@id", user.Uid.ToString(CultureInfo.InvariantCulture) },
                        { "eid", user.Eid.ToString(CultureInfo.InvariantCulture) },
                        { "ismaster", user.IsMaster ? "1" : "0" },
                        { "last_login", user.LastLogin },
                        { "locked", "0" },
                        { "loginname", user.LoginName },
                        { "username", user.LoginName },
                        { "passport_uid", user.PassportId.ToString(CultureInfo.InvariantCulture) },
                        { "realName", user.RealName },
                        { "shopexid", user.ShopexId }
                    }
                }
            });
        }

        /// <summary>
        /// Binds a partner shop of the data folder under the call's guid. User name and password
        /// come DES-encrypted with the two halves of the first 16 characters of the token.
        /// </summary>
        private static void BindShop(Call call, Store store)
        {
            var account = Vendor.Account(call, store);
            if (account == null) return;
            var missing = Missing(call, "guid", "user_name", "password");
            if (missing != null)
            {
                Vendor.Fail(call, BadParameter, missing + "不能为空");
                return;
            }
            string userName, password;
            try
            {
                var token = account.Token;
                userName = Cryp.Decrypt(call["user_name"], token.Substring(0, 8), token.Substring(8, 8));
                password = Cryp.Decrypt(call["password"], token.Substring(8, 8), token.Substring(0, 8));
            }
            catch (Exception)
            {
                Vendor.Fail(call, BadParameter, "账号或密码无法解密");
                return;
            }
            var shop = store.MatrixShops.FirstOrDefault(s => s.UserName == userName && s.Password == password);
            if (shop == null)
            {
                Vendor.Fail(call, BadLogin, "店铺账号或密码错误");
                return;
            }
            var session = JsonConvert.DeserializeObject<SellerSessionRecord>(JsonConvert.SerializeObject(shop.Session ?? new SellerSessionRecord()));
            session.Guid = call["guid"];
            store.Bindings[session.Guid] = new BindingRecord { AccountId = account.AccountId, Eid = call["eid"], Session = session };
            Vendor.Ok(call, null);
        }

        private static void BoundSession(Call call, Store store)
        {
            var account = Vendor.Account(call, store);
            if (account == null) return;
            BindingRecord binding;
            if (!store.Bindings.TryGetValue(call["status_code"] ?? "", out binding) || binding.AccountId != account.AccountId)
            {
                Vendor.Fail(call, NotFound, "未找到该绑定");
                return;
            }
            Vendor.Ok(call, binding.Session);
        }

        /// <summary>
        /// The address of the list of the shops bound to the call's eid; data is that address as
        /// it is (the caller does not undo it).
        /// </summary>
        private void QueryBindUrl(Call call, Store store)
        {
            var account = Vendor.Account(call, store);
            if (account == null) return;
            var url = call.BaseAddress + Prefix + "matrix/bind_list?eid=" + Uri.EscapeDataString(call["eid"] ?? "");
            Vendor.Reply(call, true, 0, "", url);
        }

        /// <summary>
        /// The page that QueryBindUrl's address opens: the shops bound under the eid, as JSON.
        /// </summary>
        private static void BindList(Call call, Store store)
        {
            call.Json(store.Bindings.Values.Where(b => b.Eid == call["eid"])
                .Select(b => new { guid = b.Session.Guid, seller_nick = b.Session.SellerNick, shop_id = b.Session.ShopId }).ToList());
        }

        #endregion

        #region 系统

        private static void PublicNetworkIp(Call call, Store store)
        {
            if (Vendor.Account(call, store) == null) return;
            Vendor.Ok(call, call.RemoteAddress);
        }

        /// <summary>
        /// Gives the same code again for an address it has already shortened.
        /// </summary>
        private void ShortUrl(Call call, Store store)
        {
            if (Vendor.Account(call, store) == null) return;
            var source = call["source_url"];
            if (string.IsNullOrWhiteSpace(source))
            {
                Vendor.Fail(call, BadParameter, "source_url不能为空");
                return;
            }
            var code = store.ShortUrls.Where(u => u.Value == source).Select(u => u.Key).FirstOrDefault();
            if (code == null)
            {
                do
                {
                    code = RandomText(ShortUrlChars, 6);
                } while (store.ShortUrls.ContainsKey(code));
                store.ShortUrls[code] = source;
            }
            Vendor.Ok(call, call.BaseAddress + Prefix + "s/" + code);
        }

        /// <summary>
        /// Statistics and telemetry: the call is kept as it came; required names the parameter
        /// without which there is nothing to keep.
        /// </summary>
        private static void KeepCall(Call call, Store store, string required)
        {
            if (Vendor.Account(call, store) == null) return;
            if (string.IsNullOrWhiteSpace(call[required]))
            {
                Vendor.Fail(call, BadParameter, required + "不能为空");
                return;
            }
            store.Keep(ServerName, call.Path.Substring("/vendor/".Length), call);
            Vendor.Ok(call, null);
        }

        #endregion

        #region 公告 / 广告

        /// <summary>
        /// The newest system notice that has not expired; data is null when there is none.
        /// </summary>
        private static void SystemNotice(Call call, Store store)
        {
            if (Vendor.Account(call, store) == null) return;
            var now = DateTime.Now;
            var notice = store.Notices
                .Where(n =>
                {
                    var expired = PlatformData.Time(n.ExpiredTime);
                    return expired == null || expired > now;
                })
                .OrderByDescending(n => n.NoticeId)
                .FirstOrDefault();
            Vendor.Ok(call, notice);
        }

        /// <summary>
        /// The newest enabled notice for the seller (or for every seller) within its time that
        /// the account has not marked read.
        /// </summary>
        private static void SellerNotice(Call call, Store store)
        {
            var account = Vendor.Account(call, store);
            if (account == null) return;
            var nick = call["seller_nick"] ?? "";
            var now = DateTime.Now;
            var notice = store.SellerNotices
                .Where(n => n.IsEnable && (string.IsNullOrEmpty(n.SellerNick) || n.SellerNick == nick)
                            && n.StartTime <= now && now < n.ExpireTime && !account.ReadNotices.Contains(n.MsgId))
                .OrderByDescending(n => n.InsertTime)
                .FirstOrDefault();
            if (notice == null)
            {
                Vendor.Fail(call, NotFound, "暂无公告");
                return;
            }
            Vendor.Ok(call, notice);
        }

        private static void ReadSellerNotice(Call call, Store store)
        {
            var account = Vendor.Account(call, store);
            if (account == null) return;
            long msgId;
            if (!long.TryParse(call["msg_id"], NumberStyles.Integer, CultureInfo.InvariantCulture, out msgId)
                || store.SellerNotices.All(n => n.MsgId != msgId))
            {
                Vendor.Fail(call, NotFound, "公告不存在");
                return;
            }
            account.ReadNotices.Add(msgId);
            Vendor.Ok(call, null);
        }

        /// <summary>
        /// The ads of the data folder, one after the other.
        /// </summary>
        private static void Ad(Call call, Store store)
        {
            if (Vendor.Account(call, store) == null) return;
            if (store.Ads.Count == 0)
            {
                Vendor.Fail(call, NotFound, "暂无广告");
                return;
            }
            var ad = store.Ads[store.AdTurn % store.Ads.Count];
            store.AdTurn++;
            Vendor.Ok(call, ad);
        }

        #endregion
    }

    /// <summary>
    /// The reply envelope of the vendor's servers, {result, code, msg, data}, and the desktop
    /// account's token that their calls carry.
    /// </summary>
    public static class Vendor
    {
        public static void Reply(Call call, bool result, int code, string msg, object data, int status = 200)
        {
            call.Json(new Dictionary<string, object> { { "result", result }, { "code", code }, { "msg", msg }, { "data", data } }, status);
        }

        /// <summary>
        /// Success; data (when not null) goes out as ConfusionHelper.Confusion writes it (the
        /// callers undo it with UnConfusion).
        /// </summary>
        public static void Ok(Call call, object data)
        {
            Reply(call, true, 0, "", data == null ? null : ConfusionHelper.Confusion(data));
        }

        /// <summary>Success with a JSON payload, its text as ConfusionHelper.Confusion writes it.</summary>
        public static void OkJson(Call call, JToken data)
        {
            Reply(call, true, 0, "", data == null ? null : ConfusionHelper.Confusion(data.ToString(Formatting.None)));
        }

        public static void Fail(Call call, int code, string msg, int status = 200)
        {
            Reply(call, false, code, msg, null, status);
        }

        /// <summary>
        /// The account whose token the call carries; answers the refusal and gives null when the
        /// token is unknown.
        /// </summary>
        public static AccountRecord Account(Call call, Store store)
        {
            var account = store.AccountByToken(call["token"]);
            if (account == null)
            {
                Fail(call, VendorApiHandler.BadToken, "token无效,请重新登录");
            }
            return account;
        }
    }
}

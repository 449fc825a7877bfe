using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using ZENRIREN.Utility;

namespace PlatformServer
{
    /// <summary>
    /// Stand-in for the vendor server's shop authorisation calls (VendorApiUrl through
    /// ApiClientHttp.PostString, Kuaishou's through VendorKuaiShouApiUrl): a form posted to
    /// "/vendor/{platform}/{api}" ("/vendor-ks/kuaishou/{api}") with the account's token, answered
    /// with the envelope {result, code, msg, data} of VendorApiHandler, data as
    /// ConfusionHelper.Confusion writes it. One instance per api path (the platforms' other calls
    /// stay with their own handlers). The authorisation is a plain stand-in: get_login_info /
    /// get_auth_info start one under a state code and give the address of a page
    /// ("oauth/authorize?state=...&amp;code=...") that binds it to the shop whose auth_code is given
    /// (auth_shops.json, Store.Auth); get_session_info takes that state, or an auth_code itself, and
    /// gives the shop's session. The checks answer from the session's expiry; a lapsed session or
    /// subscription is reported as such.
    /// </summary>
    public class VendorAuthHandler : Handler
    {
        /// <summary>Taobao: the session has expired (the client then refreshes it); the refresh has too.</summary>
        public const int SessionExpired = 3114, RefreshExpired = 3116;

        private static readonly Dictionary<string, Action<Call, Store, AccountRecord>> Apis = new Dictionary<string, Action<Call, Store, AccountRecord>>
        {
            { "taoseller/get_login_info", (c, s, a) => Start(c, s, a, "taoseller", c["s_id"] ?? "") },
            { "taoseller/get_session_info", (c, s, a) => Exchange(c, s, a, "taoseller") },
            { "taoseller/check_session_expired", TaobaoCheck },
            { "taoseller/get_access_token_info_v2", TaobaoAccessToken },
            { "taoseller/resfresh_token", TaobaoRefresh },
            { "taoseller/get_user_rank_info", TaobaoRank },
            { "taoseller/is_just_subscribed", TaobaoJustSubscribed },
            { "youzan/get_auth_info", (c, s, a) => Start(c, s, a, "youzan", null) },
            { "youzan/get_session_info", (c, s, a) => Exchange(c, s, a, "youzan") },
            { "youzan/get_access_token_info", (c, s, a) => ByQueryCode(c, s, a, "youzan", shop => Ok(c, Session(s, shop, ""))) },
            { "youzan/check_session_expired", (c, s, a) => Check(c, s, a, "youzan") },
            { "dy/get_session_info", (c, s, a) => Exchange(c, s, a, "dy") },
            { "dy/check_session_expired", (c, s, a) => Check(c, s, a, "dy") },
            { "kuaishou/get_session_info", (c, s, a) => Exchange(c, s, a, "kuaishou") },
            { "kuaishou/check_session_expired", (c, s, a) => Check(c, s, a, "kuaishou") },
            { "jd/get_session_info", (c, s, a) => Exchange(c, s, a, "jd") },
            { "cainiao/get_auth_info", CainiaoStart },
            { "cainiao/get_session_info", (c, s, a) => Exchange(c, s, a, "cainiao") },
            { "ali1688/get_auth_login_info", (c, s, a) => Start(c, s, a, "ali1688", null) },
            { "ali1688/check_session_expired", (c, s, a) => Check(c, s, a, "ali1688") },
            { "ali1688c2m/check_session_expired", (c, s, a) => Check(c, s, a, "ali1688c2m") },
            { "fxw/get_api_url", FxwApiUrl },
            { "fxw/get_shop_info", FxwShopInfo }
        };

        private readonly string _prefix;

        public VendorAuthHandler(string prefix)
        {
            _prefix = prefix;
        }

        public override string Prefix
        {
            get { return _prefix; }
        }

        public override void Handle(Call call, string path, Store store)
        {
            // The api is the path after the server's own prefix ("/vendor/", "/vendor-ks/").
            var api = call.Path.Substring(call.Path.IndexOf('/', 1) + 1);
            if (api == "oauth/authorize")
            {
                Authorize(call, store.Auth);
                return;
            }
            Action<Call, Store, AccountRecord> answer;
            if (!Apis.TryGetValue(api, out answer))
            {
                Fail(call, 404, "未知接口:" + api, 404);
                return;
            }
            var account = store.AccountByToken(call["token"]);
            if (account == null)
            {
                Fail(call, VendorApiHandler.BadToken, "token无效,请重新登录");
                return;
            }
            answer(call, store, account);
        }

        #region 回复

        private static void Ok(Call call, object data)
        {
            call.Json(new Dictionary<string, object> { { "result", true }, { "code", 0 }, { "msg", "" }, { "data", data == null ? null : ConfusionHelper.Confusion(data) } });
        }

        private static void Fail(Call call, int code, string msg, int status = 200)
        {
            call.Json(new Dictionary<string, object> { { "result", false }, { "code", code }, { "msg", msg }, { "data", null } }, status);
        }

        private static string Text(DateTime time)
        {
            return time.ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture);
        }

        /// <summary>The program's SellerSession of a shop; ExpiresIn is the end of the session in Unix seconds.</summary>
        private static SellerSessionRecord Session(Store store, AuthShop shop, string guid)
        {
            var session = store.Auth.Session(shop);
            var nick = shop.SellerNick ?? session.Nick;
            return new SellerSessionRecord
            {
                Guid = guid,
                SellerNick = nick,
                SessionId = shop.SessionId,
                ShopId = shop.ShopId,
                UserId = shop.UserId,
                SellerId = shop.SellerId,
                AccessToken = session.AccessToken,
                ExpiresIn = session.ExpiresAt.ToTimeStamp().ToString(CultureInfo.InvariantCulture),
                Token = session.Token,
                TokenExpired = session.ExpiresAt,
                TokenExpiredLong = session.ExpiresAt.ToTimeStampMilliseconds(),
                SubTaobaoUserNick = shop.SubNick ?? nick
            };
        }

        /// <summary>Taobao's AccessTokenInfo; ExpiresIn and R2ExpiresTime are times as text.</summary>
        private static object AccessTokenInfo(Store store, AuthShop shop)
        {
            var session = store.Auth.Session(shop);
            return new
            {
                shop.SessionId,
                session.AccessToken,
                R2ExpiresTime = shop.RefreshExpiresAt == null ? "" : Text(shop.RefreshExpiresAt.Value),
                ExpiresIn = Text(session.ExpiresAt),
                shop.UserId,
                SellerId = (long)shop.SellerId,
                SubTaobaoUserNick = shop.SubNick ?? shop.SellerNick ?? session.Nick
            };
        }

        private static bool Mine(AuthShop shop, AccountRecord account)
        {
            return shop.AccountId == 0 || shop.AccountId == account.AccountId;
        }

        #endregion

        #region 授权

        /// <summary>Starts an authorisation under state (a new one when null) and gives TaobaoLoginInfo.</summary>
        private static void Start(Call call, Store store, AccountRecord account, string platform, string state)
        {
            if (state != null && string.IsNullOrWhiteSpace(state))
            {
                Fail(call, VendorApiHandler.BadParameter, "状态码不能为空");
                return;
            }
            state = Begin(store, account, platform, state);
            Ok(call, new { Token = state, LoginUrl = LoginUrl(call, state) });
        }

        /// <summary>Cainiao's LoginInfo: Key is the state get_session_info takes.</summary>
        private static void CainiaoStart(Call call, Store store, AccountRecord account)
        {
            var state = Begin(store, account, "cainiao", null);
            Ok(call, new { Key = state, LoginUrl = LoginUrl(call, state) });
        }

        private static string Begin(Store store, AccountRecord account, string platform, string state)
        {
            state = state ?? Guid.NewGuid().ToString("N");
            store.Auth.Starts[state] = new AuthStart { State = state, Platform = platform, AccountId = account.AccountId };
            return state;
        }

        private static string LoginUrl(Call call, string state)
        {
            return call.BaseAddress + "/vendor/oauth/authorize?state=" + Uri.EscapeDataString(state);
        }

        /// <summary>The authorisation page: binds a started authorisation to the shop of the platform's code.</summary>
        private static void Authorize(Call call, AuthState auth)
        {
            AuthStart start;
            if (!auth.Starts.TryGetValue(call["state"] ?? "", out start))
            {
                call.Text("授权请求不存在或已使用", 400);
                return;
            }
            var shop = auth.Shops.FirstOrDefault(s => s.Platform == start.Platform && !string.IsNullOrEmpty(s.AuthCode) && s.AuthCode == call["code"]);
            if (shop == null)
            {
                call.Text("授权码不正确", 400);
                return;
            }
            start.Shop = shop;
            call.Text("授权成功,请回到程序继续");
        }

        /// <summary>
        /// The session of the shop that status_code stands for (a bound authorisation of this
        /// account, used once, or an auth_code); the shop then belongs to the account.
        /// </summary>
        private static void Exchange(Call call, Store store, AccountRecord account, string platform)
        {
            var auth = store.Auth;
            var code = call["status_code"] ?? "";
            AuthShop shop;
            AuthStart start;
            if (auth.Starts.TryGetValue(code, out start) && start.Platform == platform)
            {
                if (start.AccountId != account.AccountId || start.Shop == null)
                {
                    Fail(call, VendorApiHandler.NotFound, "授权尚未完成");
                    return;
                }
                auth.Starts.Remove(code);
                shop = start.Shop;
            }
            else
            {
                shop = auth.Shops.FirstOrDefault(s => s.Platform == platform && !string.IsNullOrEmpty(s.AuthCode) && s.AuthCode == code);
                if (shop == null)
                {
                    Fail(call, VendorApiHandler.NotFound, "授权码不存在");
                    return;
                }
            }
            if (!Mine(shop, account))
            {
                Fail(call, VendorApiHandler.BadLogin, "该店铺已授权给其他账号");
                return;
            }
            shop.AccountId = account.AccountId;
            Ok(call, Session(store, shop, code));
        }

        #endregion

        #region 会话

        /// <summary>
        /// The account's shop of the platform with this session_id (and, where sent, shop_ident and
        /// seller_id); query_code must be the lower-case token of "{seller_id},{shop_ident}" under
        /// the vendor's key.
        /// </summary>
        private static void ByQueryCode(Call call, Store store, AccountRecord account, string platform, Action<AuthShop> answer)
        {
            var auth = store.Auth;
            long sessionId;
            long.TryParse(call["session_id"], NumberStyles.Integer, CultureInfo.InvariantCulture, out sessionId);
            var shop = auth.Shops.FirstOrDefault(s => s.Platform == platform && s.SessionId == sessionId && sessionId != 0
                                                      && (call["shop_ident"] == null || call["shop_ident"] == s.ShopIdent)
                                                      && (call["seller_id"] == null || call["seller_id"] == s.SellerId.ToString(CultureInfo.InvariantCulture)));
            if (shop == null || !Mine(shop, account))
            {
                Fail(call, VendorApiHandler.NotFound, "店铺不存在或未授权给该账号");
                return;
            }
            var key = auth.QueryCodeKey;
            var expected = key == null ? null : Cryp.CreateToken(shop.SellerId.ToString(CultureInfo.InvariantCulture) + "," + shop.ShopIdent, key).ToLowerInvariant();
            if (expected == null || call["query_code"] != expected)
            {
                Fail(call, VendorApiHandler.BadParameter, "query_code不正确");
                return;
            }
            answer(shop);
        }

        /// <summary>Data true while the shop's session is valid, false once it has expired.</summary>
        private static void Check(Call call, Store store, AccountRecord account, string platform)
        {
            ByQueryCode(call, store, account, platform, shop => Ok(call, !store.Auth.Session(shop).Expired));
        }

        /// <summary>The account's Taobao shop of the call's session_token; answers the refusal and gives null when there is none.</summary>
        private static AuthShop TaobaoShop(Call call, Store store, AccountRecord account)
        {
            var shop = store.Auth.ByToken("taoseller", call["session_token"]);
            if (shop == null || !Mine(shop, account))
            {
                Fail(call, VendorApiHandler.NotFound, "店铺授权不存在,请重新授权");
                return null;
            }
            return shop;
        }

        private static void TaobaoCheck(Call call, Store store, AccountRecord account)
        {
            var shop = TaobaoShop(call, store, account);
            if (shop == null) return;
            if (store.Auth.Session(shop).Expired)
            {
                Fail(call, SessionExpired, "session已过期");
                return;
            }
            Ok(call, true);
        }

        private static void TaobaoAccessToken(Call call, Store store, AccountRecord account)
        {
            var shop = TaobaoShop(call, store, account);
            if (shop == null) return;
            if (call["session_id"] != shop.SessionId.ToString(CultureInfo.InvariantCulture))
            {
                Fail(call, VendorApiHandler.NotFound, "session_id与店铺不符");
                return;
            }
            if (store.Auth.Session(shop).Expired)
            {
                Fail(call, SessionExpired, "session已过期");
                return;
            }
            Ok(call, AccessTokenInfo(store, shop));
        }

        /// <summary>A new session for the shop, while it can still be refreshed (refresh_expires_at).</summary>
        private static void TaobaoRefresh(Call call, Store store, AccountRecord account)
        {
            var shop = TaobaoShop(call, store, account);
            if (shop == null) return;
            if (shop.RefreshExpiresAt != null && shop.RefreshExpiresAt <= DateTime.Now)
            {
                Fail(call, RefreshExpired, "授权已过期,请重新授权");
                return;
            }
            store.Auth.Session(shop).Renew(Guid.NewGuid().ToString("N"), DateTime.Now.AddSeconds(shop.SessionSeconds > 0 ? shop.SessionSeconds : 30 * 24 * 3600));
            Ok(call, AccessTokenInfo(store, shop));
        }

        #endregion

        #region 订购

        /// <summary>The seller's version (TaobaoUserVersion); a lapsed subscription is version 0 with its end.</summary>
        private static void TaobaoRank(Call call, Store store, AccountRecord account)
        {
            var shop = TaobaoShop(call, store, account);
            if (shop == null) return;
            Ok(call, new
            {
                SellerId = shop.UserId,
                SellerNick = shop.SellerNick ?? store.Auth.Session(shop).Nick,
                Version = shop.VersionNow,
                ExpireTime = shop.VersionExpires == null ? 0 : shop.VersionExpires.Value.ToTimeStamp(),
                UpdateTime = DateTime.Now.ToTimeStamp()
            });
        }

        /// <summary>True within a day of a subscription that is still in force.</summary>
        private static void TaobaoJustSubscribed(Call call, Store store, AccountRecord account)
        {
            var shop = TaobaoShop(call, store, account);
            if (shop == null) return;
            Ok(call, shop.VersionNow > 0 && shop.SubscribedAt != null && shop.SubscribedAt > DateTime.Now.AddDays(-1));
        }

        #endregion

        #region 分销王

        private static Newtonsoft.Json.Linq.JObject FxwShop(Store store, string shopexId)
        {
            return store.VendorShops.FxwShops.FirstOrDefault(s => (string)s["shopex_id"] == shopexId && !string.IsNullOrEmpty(shopexId));
        }

        /// <summary>The api_url of the FXW shop (fxw_shops.json).</summary>
        private static void FxwApiUrl(Call call, Store store, AccountRecord account)
        {
            var shop = FxwShop(store, call["shopex_id"]);
            if (shop == null)
            {
                Fail(call, VendorApiHandler.NotFound, "分销王店铺不存在");
                return;
            }
            Ok(call, (string)shop["api_url"]);
        }

        /// <summary>FXW's shop info ({result, msg, msg_code, info: {data: {store_name, area, address}}, shopex_time}).</summary>
        private static void FxwShopInfo(Call call, Store store, AccountRecord account)
        {
            var shop = FxwShop(store, call["shopex_id"]);
            if (shop == null || (string)shop["api_url"] != call["api_url"])
            {
                Fail(call, VendorApiHandler.NotFound, "分销王店铺不存在或接口地址不符");
                return;
            }
            Ok(call, new
            {
                result = "success",
                msg = "",
                msg_code = "",
                info = new { data = new { store_name = (string)shop["store_name"], area = (string)shop["area"], address = (string)shop["address"] } },
                shopex_time = DateTime.Now.ToTimeStamp()
            });
        }

        #endregion
    }
}

// Part of the stand-in for the platforms' servers (stubs/PlatformServer), written from this project's calls; not any platform's code.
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
    /// with the vendor's envelope (Vendor), data as ConfusionHelper.Confusion writes it. One
    /// instance per api path (Handlers), so the platforms' other calls stay with their own
    /// handlers. The authorisation is a plain stand-in: get_login_info / get_auth_info start one
    /// under a state code and give the address of a page ("oauth/authorize?state=...&amp;code=...")
    /// that binds it to the shop whose auth_code is given (auth_shops.json, Store.Auth; PDD's
    /// pdd_shops.json); get_session_info takes that state, or an auth_code itself, and gives the
    /// shop's session. The checks answer from the session's expiry; a lapsed session or
    /// subscription is reported as such.
    /// </summary>
    public class VendorAuthHandler : Handler
    {
        /// <summary>Taobao: the session has expired (the client then refreshes it); the refresh has too.</summary>
        public const int SessionExpired = 3114, RefreshExpired = 3116;

        private const string AuthorizePath = "/vendor/oauth/authorize";

        private static readonly Dictionary<string, Action<Call, Store, AccountRecord>> Apis = new Dictionary<string, Action<Call, Store, AccountRecord>>
        {
            { "/vendor/taoseller/get_login_info", (c, s, a) => Start(c, s, a, "taoseller", c["s_id"] ?? "") },
            { "/vendor/taoseller/get_session_info", (c, s, a) => Exchange(c, s, a, "taoseller", (shop, code) => Session(s, (AuthShop)shop, code)) },
            { "/vendor/taoseller/check_session_expired", TaobaoCheck },
            { "/vendor/taoseller/get_access_token_info_v2", TaobaoAccessToken },
            { "/vendor/taoseller/resfresh_token", TaobaoRefresh },
            { "/vendor/taoseller/get_user_rank_info", TaobaoRank },
            { "/vendor/taoseller/is_just_subscribed", TaobaoJustSubscribed },
            { "/vendor/youzan/get_auth_info", (c, s, a) => Start(c, s, a, "youzan", null) },
            { "/vendor/youzan/get_session_info", (c, s, a) => Exchange(c, s, a, "youzan", (shop, code) => Session(s, (AuthShop)shop, code)) },
            { "/vendor/youzan/get_access_token_info", (c, s, a) => ByQueryCode(c, s, a, "youzan", shop => Vendor.Ok(c, Session(s, shop, ""))) },
            { "/vendor/youzan/check_session_expired", (c, s, a) => Check(c, s, a, "youzan") },
            { "/vendor/dy/get_session_info", (c, s, a) => Exchange(c, s, a, "dy", (shop, code) => Session(s, (AuthShop)shop, code)) },
            { "/vendor/dy/check_session_expired", (c, s, a) => Check(c, s, a, "dy") },
            { "/vendor-ks/kuaishou/get_session_info", (c, s, a) => Exchange(c, s, a, "kuaishou", (shop, code) => Session(s, (AuthShop)shop, code)) },
            { "/vendor-ks/kuaishou/check_session_expired", (c, s, a) => Check(c, s, a, "kuaishou") },
            { "/vendor/jd/get_session_info", (c, s, a) => Exchange(c, s, a, "jd", (shop, code) => Session(s, (AuthShop)shop, code)) },
            { "/vendor/cainiao/get_auth_info", CainiaoStart },
            { "/vendor/cainiao/get_session_info", (c, s, a) => Exchange(c, s, a, "cainiao", (shop, code) => Session(s, (AuthShop)shop, code)) },
            { "/vendor/ali1688/get_auth_login_info", (c, s, a) => Start(c, s, a, "ali1688", null) },
            { "/vendor/ali1688/check_session_expired", (c, s, a) => Check(c, s, a, "ali1688") },
            { "/vendor/ali1688c2m/check_session_expired", (c, s, a) => Check(c, s, a, "ali1688c2m") },
            { "/vendor/pdd/get_auth_info_v2", (c, s, a) => Start(c, s, a, "pdd", null) },
            { "/vendor/pdd/get_session_info_v2", (c, s, a) => Exchange(c, s, a, "pdd", (shop, code) => PddSession((PddShopRecord)shop, code)) },
            { "/vendor/pdd/get_access_token_info_v3", PddAccessToken },
            { "/vendor/pdd/refresh_session_info_v2", PddRefresh },
            { "/vendor/fxw/get_api_url", FxwApiUrl },
            { "/vendor/fxw/get_shop_info", FxwShopInfo }
        };

        private readonly string _prefix;

        private VendorAuthHandler(string prefix)
        {
            _prefix = prefix;
        }

        /// <summary>One handler for each api path and one for the authorisation page.</summary>
        public static IEnumerable<Handler> Handlers()
        {
            return Apis.Keys.Concat(new[] { AuthorizePath }).Select(p => new VendorAuthHandler(p));
        }

        public override string Prefix
        {
            get { return _prefix; }
        }

        public override void Handle(Call call, string path, Store store)
        {
            if (_prefix == AuthorizePath)
            {
                Authorize(call, store.Auth);
                return;
            }
            var account = Vendor.Account(call, store);
            if (account == null) return;
            Apis[_prefix](call, store, account);
        }

        #region 回复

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

        /// <summary>The SellerSession of a PDD mall; Token is its refresh token.</summary>
        private static SellerSessionRecord PddSession(PddShopRecord shop, string guid)
        {
            return new SellerSessionRecord
            {
                Guid = guid,
                SellerNick = shop.MallName,
                ShopId = shop.MallId,
                UserId = shop.MallId,
                SellerId = shop.SellerId,
                AccessToken = shop.AccessToken,
                ExpiresIn = shop.ExpiresAt.ToTimeStamp().ToString(CultureInfo.InvariantCulture),
                Token = shop.RefreshToken,
                TokenExpired = shop.ExpiresAt,
                TokenExpiredLong = shop.ExpiresAt.ToTimeStampMilliseconds(),
                SubTaobaoUserNick = ""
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
                R2ExpiresTime = shop.RefreshExpiresAt == null ? "" : PlatformData.Text(shop.RefreshExpiresAt.Value),
                ExpiresIn = PlatformData.Text(session.ExpiresAt),
                shop.UserId,
                SellerId = (long)shop.SellerId,
                SubTaobaoUserNick = shop.SubNick ?? shop.SellerNick ?? session.Nick
            };
        }

        private static bool Mine(IAuthorisable shop, AccountRecord account)
        {
            return shop.AccountId == 0 || shop.AccountId == account.AccountId;
        }

        /// <summary>The end of a refreshed session: seconds from now, 30 days when unset.</summary>
        private static DateTime RenewedUntil(long seconds)
        {
            return DateTime.Now.AddSeconds(seconds > 0 ? seconds : 30 * 24 * 3600);
        }

        #endregion

        #region 授权

        /// <summary>Starts an authorisation under state (a new one when null) and gives TaobaoLoginInfo.</summary>
        private static void Start(Call call, Store store, AccountRecord account, string platform, string state)
        {
            if (state != null && string.IsNullOrWhiteSpace(state))
            {
                Vendor.Fail(call, VendorApiHandler.BadParameter, "状态码不能为空");
                return;
            }
            state = Begin(store, account, platform, state);
            Vendor.Ok(call, new { Token = state, LoginUrl = LoginUrl(call, state) });
        }

        /// <summary>Cainiao's LoginInfo: Key is the state get_session_info takes.</summary>
        private static void CainiaoStart(Call call, Store store, AccountRecord account)
        {
            var state = Begin(store, account, "cainiao", null);
            Vendor.Ok(call, new { Key = state, LoginUrl = LoginUrl(call, state) });
        }

        private static string Begin(Store store, AccountRecord account, string platform, string state)
        {
            state = state ?? Guid.NewGuid().ToString("N");
            store.Auth.Starts[state] = new AuthStart { Platform = platform, AccountId = account.AccountId };
            return state;
        }

        private static string LoginUrl(Call call, string state)
        {
            return call.BaseAddress + AuthorizePath + "?state=" + Uri.EscapeDataString(state);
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
            var shop = auth.ByCode(start.Platform, call["code"]);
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
        private static void Exchange(Call call, Store store, AccountRecord account, string platform, Func<IAuthorisable, string, SellerSessionRecord> session)
        {
            var auth = store.Auth;
            var code = call["status_code"] ?? "";
            IAuthorisable shop;
            AuthStart start;
            if (auth.Starts.TryGetValue(code, out start) && start.Platform == platform)
            {
                if (start.AccountId != account.AccountId || start.Shop == null)
                {
                    Vendor.Fail(call, VendorApiHandler.NotFound, "授权尚未完成");
                    return;
                }
                auth.Starts.Remove(code);
                shop = start.Shop;
            }
            else
            {
                shop = auth.ByCode(platform, code);
                if (shop == null)
                {
                    Vendor.Fail(call, VendorApiHandler.NotFound, "授权码不存在");
                    return;
                }
            }
            if (!Mine(shop, account))
            {
                Vendor.Fail(call, VendorApiHandler.BadLogin, "该店铺已授权给其他账号");
                return;
            }
            shop.AccountId = account.AccountId;
            Vendor.Ok(call, session(shop, code));
        }

        #endregion

        #region 会话

        /// <summary>
        /// Whether query_code is the lower-case token of "{sellerId},{ident}" under the vendor's
        /// key; answers the refusal when it is not.
        /// </summary>
        private static bool QueryCode(Call call, AuthState auth, int sellerId, string ident)
        {
            var key = auth.QueryCodeKey;
            var expected = string.IsNullOrEmpty(key) ? null : Cryp.CreateToken(sellerId.ToString(CultureInfo.InvariantCulture) + "," + ident, key).ToLowerInvariant();
            if (expected == null || call["query_code"] != expected)
            {
                Vendor.Fail(call, VendorApiHandler.BadParameter, "query_code不正确");
                return false;
            }
            return true;
        }

        /// <summary>
        /// The account's shop of the platform with this session_id (and, where sent, shop_ident and
        /// seller_id) and a good query_code of "{seller_id},{shop_ident}".
        /// </summary>
        private static void ByQueryCode(Call call, Store store, AccountRecord account, string platform, Action<AuthShop> answer)
        {
            var auth = store.Auth;
            var sessionId = PlatformData.Long(call["session_id"], 0);
            var shop = auth.Shops.FirstOrDefault(s => s.Platform == platform && s.SessionId == sessionId && sessionId != 0
                                                      && (call["shop_ident"] == null || call["shop_ident"] == s.ShopIdent)
                                                      && (call["seller_id"] == null || call["seller_id"] == s.SellerId.ToString(CultureInfo.InvariantCulture)));
            if (shop == null || !Mine(shop, account))
            {
                Vendor.Fail(call, VendorApiHandler.NotFound, "店铺不存在或未授权给该账号");
                return;
            }
            if (QueryCode(call, auth, shop.SellerId, shop.ShopIdent)) answer(shop);
        }

        /// <summary>Data true while the shop's session is valid, false once it has expired.</summary>
        private static void Check(Call call, Store store, AccountRecord account, string platform)
        {
            ByQueryCode(call, store, account, platform, shop => Vendor.Ok(call, !store.Auth.Session(shop).Expired));
        }

        /// <summary>The account's Taobao shop of the call's session_token; answers the refusal and gives null when there is none.</summary>
        private static AuthShop TaobaoShop(Call call, Store store, AccountRecord account)
        {
            var shop = store.Auth.ByToken("taoseller", call["session_token"]);
            if (shop == null || !Mine(shop, account))
            {
                Vendor.Fail(call, VendorApiHandler.NotFound, "店铺授权不存在,请重新授权");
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
                Vendor.Fail(call, SessionExpired, "session已过期");
                return;
            }
            Vendor.Ok(call, true);
        }

        private static void TaobaoAccessToken(Call call, Store store, AccountRecord account)
        {
            var shop = TaobaoShop(call, store, account);
            if (shop == null) return;
            if (call["session_id"] != shop.SessionId.ToString(CultureInfo.InvariantCulture))
            {
                Vendor.Fail(call, VendorApiHandler.NotFound, "session_id与店铺不符");
                return;
            }
            if (store.Auth.Session(shop).Expired)
            {
                Vendor.Fail(call, SessionExpired, "session已过期");
                return;
            }
            Vendor.Ok(call, AccessTokenInfo(store, shop));
        }

        /// <summary>A new session for the shop, while it can still be refreshed (refresh_expires_at).</summary>
        private static void TaobaoRefresh(Call call, Store store, AccountRecord account)
        {
            var shop = TaobaoShop(call, store, account);
            if (shop == null) return;
            if (shop.RefreshExpiresAt != null && shop.RefreshExpiresAt <= DateTime.Now)
            {
                Vendor.Fail(call, RefreshExpired, "授权已过期,请重新授权");
                return;
            }
            store.Auth.Session(shop).Renew(Guid.NewGuid().ToString("N"), RenewedUntil(shop.SessionSeconds));
            Vendor.Ok(call, AccessTokenInfo(store, shop));
        }

        /// <summary>The account's PDD mall with the seller id the call names; answers the refusal and gives null when there is none.</summary>
        private static PddShopRecord PddShop(Call call, Store store, AccountRecord account, string sellerIdName)
        {
            var sellerId = PlatformData.Int(call[sellerIdName], 0);
            var shop = store.Pdd.Shops.FirstOrDefault(s => s.SellerId == sellerId && sellerId != 0);
            if (shop == null || !Mine(shop, account))
            {
                Vendor.Fail(call, VendorApiHandler.NotFound, "店铺不存在或未授权给该账号");
                return null;
            }
            return shop;
        }

        /// <summary>The mall's current session; query_code is that of "{sellerId},{mallId}".</summary>
        private static void PddAccessToken(Call call, Store store, AccountRecord account)
        {
            var shop = PddShop(call, store, account, "sellerId");
            if (shop == null || !QueryCode(call, store.Auth, shop.SellerId, shop.MallId.ToString(CultureInfo.InvariantCulture))) return;
            Vendor.Ok(call, PddSession(shop, ""));
        }

        /// <summary>A new session for the account's mall, while its refresh token lasts.</summary>
        private static void PddRefresh(Call call, Store store, AccountRecord account)
        {
            var shop = PddShop(call, store, account, "seller_id");
            if (shop == null) return;
            if (shop.RefreshExpiresAt != null && shop.RefreshExpiresAt <= DateTime.Now)
            {
                Vendor.Fail(call, VendorApiHandler.BadLogin, "refresh_token已过期,请重新授权");
                return;
            }
            shop.AccessToken = Guid.NewGuid().ToString("N");
            shop.RefreshToken = Guid.NewGuid().ToString("N");
            shop.ExpiresAt = RenewedUntil(shop.SessionSeconds);
            Vendor.Ok(call, null);
        }

        #endregion

        #region 订购

        /// <summary>The seller's version (TaobaoUserVersion); a lapsed subscription is version 0 with its end.</summary>
        private static void TaobaoRank(Call call, Store store, AccountRecord account)
        {
            var shop = TaobaoShop(call, store, account);
            if (shop == null) return;
            Vendor.Ok(call, new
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
            Vendor.Ok(call, shop.VersionNow > 0 && shop.SubscribedAt != null && shop.SubscribedAt > DateTime.Now.AddDays(-1));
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
                Vendor.Fail(call, VendorApiHandler.NotFound, "分销王店铺不存在");
                return;
            }
            Vendor.Ok(call, (string)shop["api_url"]);
        }

        /// <summary>FXW's shop info ({result, msg, msg_code, info: {data: {store_name, area, address}}, shopex_time}).</summary>
        private static void FxwShopInfo(Call call, Store store, AccountRecord account)
        {
            var shop = FxwShop(store, call["shopex_id"]);
            if (shop == null || (string)shop["api_url"] != call["api_url"])
            {
                Vendor.Fail(call, VendorApiHandler.NotFound, "分销王店铺不存在或接口地址不符");
                return;
            }
            Vendor.Ok(call, new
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

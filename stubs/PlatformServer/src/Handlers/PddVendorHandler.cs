using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using ZENRIREN.Utility;

namespace PlatformServer
{
    /// <summary>
    /// Stand-in for the Pinduoduo calls of the vendor's own API server ("/vendor/pdd/{api}",
    /// ApiClientHttp.PostString): the shop authorisation and its session, in the envelope
    /// {result, code, msg, data} of VendorApiHandler, data as ConfusionHelper.Confusion writes it.
    /// The authorisation is a plain stand-in: get_auth_info_v2 gives a state code and the address
    /// of a page ("authorize?state=...&amp;code=...") that binds the state to the mall whose
    /// auth_code (pdd_shops.json) is given; get_session_info_v2 takes that state or an auth_code
    /// itself. Every call needs the desktop account's token.
    /// </summary>
    public class PddVendorHandler : Handler
    {
        private readonly Dictionary<string, Action<Call, Store, AccountRecord>> _apis;

        public PddVendorHandler()
        {
            _apis = new Dictionary<string, Action<Call, Store, AccountRecord>>
            {
                { "get_auth_info_v2", AuthInfo },
                { "get_session_info_v2", SessionInfo },
                { "get_access_token_info_v3", AccessTokenInfo },
                { "refresh_session_info_v2", Refresh }
            };
        }

        public override string Prefix
        {
            get { return "/vendor/pdd/"; }
        }

        public override void Handle(Call call, string path, Store store)
        {
            if (path == "authorize")
            {
                Authorize(call, store.Pdd);
                return;
            }
            Action<Call, Store, AccountRecord> api;
            if (!_apis.TryGetValue(path, out api))
            {
                call.Json(Envelope(false, 404, "未知接口:pdd/" + path, null), 404);
                return;
            }
            var account = store.AccountByToken(call["token"]);
            if (account == null)
            {
                Fail(call, VendorApiHandler.BadToken, "token无效,请重新登录");
                return;
            }
            api(call, store, account);
        }

        private static Dictionary<string, object> Envelope(bool result, int code, string msg, string data)
        {
            return new Dictionary<string, object> { { "result", result }, { "code", code }, { "msg", msg }, { "data", data } };
        }

        private static void Ok(Call call, object data)
        {
            call.Json(Envelope(true, 0, "", data == null ? null : ConfusionHelper.Confusion(data)));
        }

        private static void Fail(Call call, int code, string msg)
        {
            call.Json(Envelope(false, code, msg, null));
        }

        /// <summary>The program's SellerSession of a mall; ExpiresIn is the end of the session in Unix seconds.</summary>
        private static SellerSessionRecord Session(PddShopRecord shop, string guid)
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

        private static void AuthInfo(Call call, Store store, AccountRecord account)
        {
            var state = Guid.NewGuid().ToString("N");
            store.Pdd.Authorisations[state] = new PddAuthorisation { State = state, AccountId = account.AccountId };
            Ok(call, new { Token = state, LoginUrl = call.BaseAddress + "/vendor/pdd/authorize?state=" + state });
        }

        /// <summary>The authorisation page: binds a started authorisation to the mall of the auth code.</summary>
        private static void Authorize(Call call, PddState pdd)
        {
            PddAuthorisation authorisation;
            if (!pdd.Authorisations.TryGetValue(call["state"] ?? "", out authorisation))
            {
                call.Text("授权请求不存在或已使用", 400);
                return;
            }
            var shop = pdd.Shops.FirstOrDefault(s => !string.IsNullOrEmpty(s.AuthCode) && s.AuthCode == call["code"]);
            if (shop == null)
            {
                call.Text("授权码不正确", 400);
                return;
            }
            authorisation.MallId = shop.MallId;
            call.Text("授权成功,请回到程序继续");
        }

        /// <summary>
        /// The session of the mall that status_code stands for (a bound authorisation of this
        /// account, or an auth_code); the mall then belongs to the account.
        /// </summary>
        private static void SessionInfo(Call call, Store store, AccountRecord account)
        {
            var pdd = store.Pdd;
            var code = call["status_code"] ?? "";
            PddShopRecord shop;
            PddAuthorisation authorisation;
            if (pdd.Authorisations.TryGetValue(code, out authorisation))
            {
                if (authorisation.AccountId != account.AccountId || authorisation.MallId == 0)
                {
                    Fail(call, VendorApiHandler.NotFound, "授权尚未完成");
                    return;
                }
                pdd.Authorisations.Remove(code);
                shop = pdd.Shops.First(s => s.MallId == authorisation.MallId);
            }
            else
            {
                shop = pdd.Shops.FirstOrDefault(s => !string.IsNullOrEmpty(s.AuthCode) && s.AuthCode == code);
                if (shop == null)
                {
                    Fail(call, VendorApiHandler.NotFound, "授权码不存在");
                    return;
                }
            }
            if (shop.AccountId != 0 && shop.AccountId != account.AccountId)
            {
                Fail(call, VendorApiHandler.BadLogin, "该店铺已授权给其他账号");
                return;
            }
            shop.AccountId = account.AccountId;
            Ok(call, Session(shop, code));
        }

        /// <summary>
        /// The current session of the account's mall with this seller id; query_code must be
        /// the lower-case HMAC-MD5 token of "{sellerId},{mallId}" under the vendor's query code key
        /// (auth_apps.json, Store.Auth).
        /// </summary>
        private static void AccessTokenInfo(Call call, Store store, AccountRecord account)
        {
            var pdd = store.Pdd;
            var shop = Shop(call, pdd, account, "sellerId");
            if (shop == null) return;
            var key = store.Auth.QueryCodeKey;
            var expected = string.IsNullOrEmpty(key)
                ? null
                : Cryp.CreateToken(shop.SellerId.ToString(CultureInfo.InvariantCulture) + "," + shop.MallId.ToString(CultureInfo.InvariantCulture), key).ToLowerInvariant();
            if (expected == null || call["query_code"] != expected)
            {
                Fail(call, VendorApiHandler.BadParameter, "query_code不正确");
                return;
            }
            Ok(call, Session(shop, ""));
        }

        /// <summary>A new session for the account's mall, while its refresh token lasts.</summary>
        private static void Refresh(Call call, Store store, AccountRecord account)
        {
            var shop = Shop(call, store.Pdd, account, "seller_id");
            if (shop == null) return;
            if (shop.RefreshExpiresAt != null && shop.RefreshExpiresAt <= DateTime.Now)
            {
                Fail(call, VendorApiHandler.BadLogin, "refresh_token已过期,请重新授权");
                return;
            }
            shop.AccessToken = Guid.NewGuid().ToString("N");
            shop.RefreshToken = Guid.NewGuid().ToString("N");
            shop.ExpiresAt = DateTime.Now.AddSeconds(shop.SessionSeconds > 0 ? shop.SessionSeconds : 30 * 24 * 3600);
            Ok(call, null);
        }

        private static PddShopRecord Shop(Call call, PddState pdd, AccountRecord account, string sellerIdName)
        {
            int sellerId;
            int.TryParse(call[sellerIdName], NumberStyles.Integer, CultureInfo.InvariantCulture, out sellerId);
            var shop = pdd.Shops.FirstOrDefault(s => s.SellerId == sellerId && sellerId != 0);
            if (shop == null || (shop.AccountId != 0 && shop.AccountId != account.AccountId))
            {
                Fail(call, VendorApiHandler.NotFound, "店铺不存在或未授权给该账号");
                return null;
            }
            return shop;
        }
    }
}

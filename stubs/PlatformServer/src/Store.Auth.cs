// Part of the stand-in for the platforms' servers (stubs/PlatformServer), written from this project's calls; not any platform's code.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Newtonsoft.Json;

namespace PlatformServer
{
    /// <summary>
    /// The shops' authorisations on the vendor's server (VendorAuthHandler), loaded on first use
    /// from these files of the data folder (each a JSON array; a missing file is an empty list;
    /// PDD's shops and their codes are those of pdd_shops.json, Store.Pdd):
    /// auth_apps.json   [{query_code_key}]: the vendor's key of the query codes (lower-case
    ///                  HMAC-MD5 of "{seller_id},{shop_ident}"); with none, every query code is refused.
    /// auth_shops.json  [{platform (taoseller|cainiao|youzan|dy|kuaishou|jd|ali1688|ali1688c2m),
    ///                  auth_code, user_id, seller_id, session_id, shop_id, shop_ident, seller_nick,
    ///                  sub_nick, account_id, access_token, expires_at, token, refresh_expires_at,
    ///                  session_seconds, version, version_expires, subscribed_at}]: a shop, the code
    ///                  that authorises it and the session the code gives.
    /// Where the platform's own data holds the shop, its session (access token and expiry) is that
    /// record's, so the platform's calls accept what the authorisation gave: taoseller and cainiao
    /// top_shops.json (user_id; its token is the vendor's session token), jd jd_shops.json
    /// (vender_id = user_id), dy douyin_shops.json (shop_id = user_id), kuaishou
    /// kuaishou_shops.json (seller_id = user_id), youzan / ali1688 / ali1688c2m the vendor shops'
    /// files (seller_id = user_id). A refreshed session is written there too.
    /// </summary>
    public partial class Store
    {
        private AuthState _auth;

        public AuthState Auth
        {
            get
            {
                if (_auth != null) return _auth;
                _auth = new AuthState
                {
                    Store = this,
                    Apps = Read<AuthApp>(DataDir, "auth_apps.json"),
                    Shops = Read<AuthShop>(DataDir, "auth_shops.json")
                };
                var sessionId = _auth.Shops.Select(s => s.SessionId).DefaultIfEmpty(0).Max();
                foreach (var shop in _auth.Shops)
                {
                    if (shop.SessionId == 0) shop.SessionId = ++sessionId;
                    if (string.IsNullOrEmpty(shop.ShopIdent)) shop.ShopIdent = shop.UserId.ToString(CultureInfo.InvariantCulture);
                    if (string.IsNullOrEmpty(shop.Token)) shop.Token = Guid.NewGuid().ToString("N");
                    if (string.IsNullOrEmpty(shop.AccessToken)) shop.AccessToken = Guid.NewGuid().ToString("N");
                }
                return _auth;
            }
        }
    }

    public class AuthState
    {
        public Store Store { get; set; }
        public List<AuthApp> Apps { get; set; }
        public List<AuthShop> Shops { get; set; }

        /// <summary>Authorisations started (get_login_info, get_auth_info), by their state code.</summary>
        public Dictionary<string, AuthStart> Starts = new Dictionary<string, AuthStart>();

        public string QueryCodeKey
        {
            get { return Apps.Select(a => a.QueryCodeKey).FirstOrDefault(k => !string.IsNullOrEmpty(k)); }
        }

        /// <summary>The shops that a code of the platform can authorise.</summary>
        public IEnumerable<IAuthorisable> ShopsOf(string platform)
        {
            return platform == "pdd" ? Store.Pdd.Shops.Cast<IAuthorisable>() : Shops.Where(s => s.Platform == platform);
        }

        /// <summary>The platform's shop whose authorisation code this is; null when there is none.</summary>
        public IAuthorisable ByCode(string platform, string code)
        {
            return ShopsOf(platform).FirstOrDefault(s => !string.IsNullOrEmpty(s.AuthCode) && s.AuthCode == code);
        }

        /// <summary>The shop's session as the platform holds it (its own fields when the platform's data lacks it).</summary>
        public AuthSession Session(AuthShop shop)
        {
            var id = shop.UserId;
            var text = id.ToString(CultureInfo.InvariantCulture);
            switch (shop.Platform)
            {
                case "taoseller":
                case "cainiao":
                    var top = Store.Top.Shops.FirstOrDefault(s => s.UserId == id);
                    if (top == null) break;
                    if (string.IsNullOrEmpty(top.Token)) top.Token = shop.Token;
                    return new AuthSession(top.SellerNick, () => top.Token, () => top.Session, () => top.Expires, (t, e) => { top.Session = t; top.Expires = e; });
                case "jd":
                    var jd = Store.Jd.Shops.FirstOrDefault(s => s.VenderId == id);
                    if (jd == null) break;
                    return new AuthSession(jd.ShopName, () => shop.Token, () => jd.AccessToken, () => jd.ExpiresAt, (t, e) => { jd.AccessToken = t; jd.ExpiresAt = e; });
                case "dy":
                    var dy = Store.Douyin.Shops.FirstOrDefault(s => s.ShopId == id);
                    if (dy == null) break;
                    return new AuthSession(dy.ShopName, () => shop.Token, () => dy.AccessToken, () => dy.ExpiresAt, (t, e) => { dy.AccessToken = t; dy.ExpiresAt = e; });
                case "kuaishou":
                    var ks = Store.KuaiShou.Shops.FirstOrDefault(s => s.SellerId == id);
                    if (ks == null) break;
                    return new AuthSession(ks.SellerNick, () => shop.Token, () => ks.AccessToken, () => ks.ExpiresAt, (t, e) => { ks.AccessToken = t; ks.ExpiresAt = e; });
                case "youzan":
                case "ali1688":
                case "ali1688c2m":
                    var shops = shop.Platform == "youzan" ? Store.VendorShops.YouzanShops
                        : shop.Platform == "ali1688" ? Store.VendorShops.Ali1688Shops : Store.VendorShops.C2MShops;
                    var vendor = shops.FirstOrDefault(s => s.SellerId == text);
                    if (vendor == null) break;
                    return new AuthSession(null, () => shop.Token, () => vendor.AccessToken, () => vendor.ExpiresAt, (t, e) => { vendor.AccessToken = t; vendor.ExpiresAt = e; });
            }
            return new AuthSession(null, () => shop.Token, () => shop.AccessToken, () => shop.ExpiresAt, (t, e) => { shop.AccessToken = t; shop.ExpiresAt = e; });
        }

        /// <summary>The taoseller or cainiao shop whose vendor session token this is.</summary>
        public AuthShop ByToken(string platform, string token)
        {
            if (string.IsNullOrEmpty(token)) return null;
            return Shops.FirstOrDefault(s => s.Platform == platform && Session(s).Token == token);
        }
    }

    /// <summary>
    /// A shop's session where it is kept: its nick there (null when the platform keeps none), the
    /// vendor's session token, the access token and its expiry, and how to renew them.
    /// </summary>
    public class AuthSession
    {
        private readonly Func<string> _token;
        private readonly Func<string> _accessToken;
        private readonly Func<DateTime> _expiresAt;
        private readonly Action<string, DateTime> _renew;

        public AuthSession(string nick, Func<string> token, Func<string> accessToken, Func<DateTime> expiresAt, Action<string, DateTime> renew)
        {
            Nick = nick;
            _token = token;
            _accessToken = accessToken;
            _expiresAt = expiresAt;
            _renew = renew;
        }

        public string Nick { get; private set; }
        public string Token { get { return _token(); } }
        public string AccessToken { get { return _accessToken(); } }
        public DateTime ExpiresAt { get { return _expiresAt(); } }

        public bool Expired
        {
            get { return ExpiresAt <= DateTime.Now; }
        }

        public void Renew(string accessToken, DateTime expiresAt)
        {
            _renew(accessToken, expiresAt);
        }
    }

    public class AuthApp
    {
        [JsonProperty("query_code_key")]
        public string QueryCodeKey { get; set; }
    }

    /// <summary>
    /// A shop that an authorisation code gives to a desktop account (AccountId 0 until then).
    /// </summary>
    public interface IAuthorisable
    {
        string AuthCode { get; }
        long AccountId { get; set; }
    }

    public class AuthShop : IAuthorisable
    {
        [JsonProperty("platform")]
        public string Platform { get; set; }

        [JsonProperty("auth_code")]
        public string AuthCode { get; set; }

        /// <summary>The platform's id of the seller (user, vendor, shop or seller id there).</summary>
        [JsonProperty("user_id")]
        public long UserId { get; set; }

        /// <summary>The vendor's id of the shop (the program's SellerId).</summary>
        [JsonProperty("seller_id")]
        public int SellerId { get; set; }

        [JsonProperty("session_id")]
        public long SessionId { get; set; }

        [JsonProperty("shop_id")]
        public long ShopId { get; set; }

        /// <summary>The program's ShopIdent of the shop (of the query codes); user_id when unset.</summary>
        [JsonProperty("shop_ident")]
        public string ShopIdent { get; set; }

        [JsonProperty("seller_nick")]
        public string SellerNick { get; set; }

        [JsonProperty("sub_nick")]
        public string SubNick { get; set; }

        /// <summary>The desktop account the shop belongs to; 0 until a code of it is exchanged.</summary>
        [JsonProperty("account_id")]
        public long AccountId { get; set; }

        [JsonProperty("access_token")]
        public string AccessToken { get; set; }

        [JsonProperty("expires_at")]
        public DateTime ExpiresAt { get; set; }

        /// <summary>The vendor's session token (taoseller: the token of top_shops.json).</summary>
        [JsonProperty("token")]
        public string Token { get; set; }

        /// <summary>Until when a session can be refreshed (Taobao's R2); unset for never.</summary>
        [JsonProperty("refresh_expires_at")]
        public DateTime? RefreshExpiresAt { get; set; }

        /// <summary>How long a refreshed session lasts; 30 days when unset.</summary>
        [JsonProperty("session_seconds")]
        public long SessionSeconds { get; set; }

        /// <summary>The subscribed version (taoseller: 15 is the advanced one) and its end.</summary>
        [JsonProperty("version")]
        public int Version { get; set; }

        [JsonProperty("version_expires")]
        public DateTime? VersionExpires { get; set; }

        [JsonProperty("subscribed_at")]
        public DateTime? SubscribedAt { get; set; }

        /// <summary>
        /// The version in force: the subscribed one until its end, none (0) after, and none for a
        /// subscription without an end (the service market sells none).
        /// </summary>
        public int VersionNow
        {
            get { return VersionExpires != null && VersionExpires > DateTime.Now ? Version : 0; }
        }
    }

    public class AuthStart
    {
        public string Platform { get; set; }
        public long AccountId { get; set; }
        public IAuthorisable Shop { get; set; }
    }
}

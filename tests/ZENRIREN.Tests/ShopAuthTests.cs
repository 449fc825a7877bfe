/*
 * Drives ShopService's authorisation calls for each shop platform against the server that
 * StandIn.Start runs, seeded from JSON files. Each test seeds the server's shop and authorisation
 * records and runs the login, grant and session steps. It then checks BaseShop.IsOnline before and
 * after changing the server's store or the shop's OverdueDate. Shops are built from the returned
 * SellerSession by the Shop helper. The constructor sets a shared account token that the seeded
 * accounts.json must match.
 */
using System;
using System.Linq;
using System.Net;
using Xunit;
using ZENRIREN.DoMain.Model;
using ZENRIREN.DoMain.Model.Customers;
using ZENRIREN.DoMain.Model.Enum;
using ZENRIREN.DoMain.Model.HttpClientService;
using ZENRIREN.DoMain.Model.Models;
using ZENRIREN.DoMain.Model.Shop;
using ZENRIREN.Utility;
using ZENRIREN.Utility.Config;

namespace ZENRIREN.Tests
{
    /// <summary>
    /// Shop authorisation and sessions: a code exchanged for a session, the session's check
    /// (BaseShop.IsOnline, through TdlApiServices), its refresh, the subscription version, and the shops'
    /// profiles and addresses, through ShopService against the stand-in's vendor and platform handlers.
    /// A shop is filled from its SellerSession as the program's shop list does.
    /// </summary>
    [Collection("ppserver")]
    public class ShopAuthTests
    {
        const string Account = "acct-auth";
        /// <summary>
        /// Past and Later are fixed once, when the class is first used, so every test sees the same
        /// two instants. Past stays one minute before that point and Later one day after it,
        /// however long the run takes.
        /// </summary>
        static readonly DateTime Past = DateTime.Now.AddMinutes(-1);
        static readonly DateTime Later = DateTime.Now.AddDays(1);

        readonly ShopService _shops;

        public ShopAuthTests()
        {
            BootStrapper.ConfigureDependencies();
            // The token set here is the same constant seeded into accounts.json by Start.
            AppStatusService.Account = new Account { Token = Account };
            _shops = ObjectFactory.GetInstance<ShopService>();
        }

        /// <summary>
        /// The base files seed the account and the app keys of each platform. The files a test
        /// passes are appended after them. The server returned is used in a using block so it is
        /// disposed when the test ends.
        /// </summary>
        static PlatformServer.Server Start(params (string, object)[] files) => StandIn.Start(new (string, object)[]
        {
            ("accounts.json", new[] { new { AccountId = 10001, Token = Account } }),
            ("auth_apps.json", new[] { new { query_code_key = "YOUR_QUERY_CODE_KEY" } }),
            ("top_apps.json", new[] { new { app_key = "standin-top-key", app_secret = "standin-top-secret" } }),
            ("jd_apps.json", new[] { new { app_key = "standin-jd-key", app_secret = "standin-jd-secret" } }),
            ("douyin_apps.json", new[] { new { app_key = "standin-dy-key", app_secret = "standin-dy-secret" } }),
            ("kuaishou_apps.json", new[] { new { app_key = "standin-ks-key", sign_secret = "standin-ks-secret" } })
        }.Concat(files).ToArray());

        /// <summary>
        /// One Taobao shop with session tb-sess, token tb-tok and user_id 501. Tests pass Later to
        /// keep its session valid and Past to have it expired.
        /// </summary>
        static (string, object) TopShop(DateTime expires) =>
            ("top_shops.json", new[] { new { session = "tb-sess", token = "tb-tok", seller_nick = "淘店", user_id = 501, expires } });

        /// <summary>
        /// Each object passed becomes one authorisation record, tying a platform and code to
        /// user_id, seller_id and session_id. The user_id must equal the seeded shop's id for the
        /// session to resolve to that shop.
        /// </summary>
        static (string, object) Auth(params object[] shops) => ("auth_shops.json", shops);

        /// <summary>The seller opens the login address and grants the code there.</summary>
        static void Grant(string loginUrl, string code) => new WebClient().DownloadString(loginUrl + "&code=" + code);

        /// <summary>
        /// ShopIdent and SellerIdV2 both come from UserId, SessionKey from AccessToken and
        /// OverdueDate from TokenExpired. SubTaobaoUserNick is left unset, so a test that reads it
        /// sees what IsOnline filled in.
        /// </summary>
        static BaseShop Shop(ShopType type, SellerSession s) => new BaseShop
        {
            ShopType = type, ShopIdent = s.UserId.ToString(), SellerId = s.SellerId, SellerIdV2 = s.UserId, SessionId = s.SessionId,
            SessionKey = s.AccessToken, Token = s.Token, OverdueDate = s.TokenExpired, ShopName = s.SellerNick
        };

        [Fact]
        public void Taobao_GrantedCode_GivesTheGatewaysSession_Online()
        {
            // The record's user_id 501 matches the TopShop seed, which ties the code tb-code to
            // that shop.
            using (Start(TopShop(Later), Auth(new { platform = "taoseller", auth_code = "tb-code", user_id = 501, seller_id = 41, session_id = 9001 })))
            {
                // The steps run in this order: the login call registers state-tb, Grant sends the
                // code through the login URL, and only then can the session be read for the same
                // state.
                var login = _shops.GetTaoBaoLoginInfo("state-tb", Account);
                Grant(login.Data.LoginUrl, "tb-code");
                var session = _shops.GetTaoBaoSessionInfo("state-tb", Account);
                var shop = Shop(ShopType.TB, session.Data);
                // The session key is cleared so that the later check on SessionKey proves IsOnline
                // fetched tb-sess from the gateway.
                shop.SessionKey = null;

                Assert.True(session.IsSuccess, session.Message);
                Assert.Equal("tb-tok", session.Data.Token);
                Assert.Equal(9001, session.Data.SessionId);
                Assert.True(shop.IsOnline());
                Assert.Equal("tb-sess", shop.SessionKey);
                Assert.Equal("淘店", shop.SubTaobaoUserNick);
                // A second read with the same state fails, so a granted code yields one session
                // only.
                Assert.False(_shops.GetTaoBaoSessionInfo("state-tb", Account).IsSuccess);
            }
        }

        [Fact]
        public void Taobao_ExpiredSession_IsRefreshed_TheShopSaved_AndTheGatewayTakesTheNewSession()
        {
            // AddShop and GetShop write and read the database, so its schema is brought up to date
            // first.
            Db.EnsureUpToDate();
            // The seeded session has already expired, but refresh_expires_at is a day ahead.
            // session_seconds of 3600 gives the refreshed session one hour.
            using (var server = Start(TopShop(Past), Auth(new
                   {
                       platform = "taoseller", user_id = 501, seller_id = 41, session_id = 9001, refresh_expires_at = Later, session_seconds = 3600
                   })))
            {
                // A new Guid in ShopIdent keeps AddShop from meeting a row left by an earlier run.
                var shop = new BaseShop { ShopType = ShopType.TB, ShopIdent = "tb-refresh-" + Guid.NewGuid().ToString("N"), Token = "tb-tok", SessionId = 9001, SessionKey = "tb-sess", SubTaobaoUserNick = "淘店" };
                Assert.True(_shops.AddShop(shop).Data);

                // IsOnline finds the session expired and refreshes it. The following checks show
                // that it also rewrote the server's session and saved the shop.
                Assert.True(shop.IsOnline());
                var session = server.Store.Top.Shops.Single().Session;
                var saved = _shops.GetShop(ShopType.TB, shop.ShopIdent).Data;
                Assert.NotEqual("tb-sess", session);
                Assert.Equal(session, saved.SessionKey);
                // 3600 seconds is 60 minutes. The window from 58 to 61 minutes allows for the time
                // between the refresh and this check.
                Assert.InRange(saved.OverdueDate, DateTime.Now.AddMinutes(58), DateTime.Now.AddMinutes(61));
                Assert.True(_shops.GetTaoBaoShopInfo(shop).IsSuccess);
            }
        }

        [Fact]
        public void Taobao_SessionPastItsRefresh_IsOffline_AndALapsedSubscriptionIsNotAdvanced()
        {
            // Both the refresh window and the subscription version ended in the past. The
            // subscription started two hours ago.
            using (Start(TopShop(Past), Auth(new
                   {
                       platform = "taoseller", user_id = 501, seller_id = 41, session_id = 9001, refresh_expires_at = Past,
                       version = 15, version_expires = Past, subscribed_at = DateTime.Now.AddHours(-2)
                   })))
            {
                // IsAdvance starts true so that the test can show ResfreshTBToken clearing it.
                var shop = new BaseShop { ShopType = ShopType.TB, Token = "tb-tok", SessionId = 9001, SessionKey = "tb-sess", IsAdvance = true };
                var version = _shops.GetTaobaoUserVersion(shop);
                var refresh = _shops.ResfreshTBToken(shop);

                // The subscription has lapsed, so the version comes back as 0 while its expiry
                // time is still the seeded Past.
                Assert.Equal(0, version.Data.Version);
                Assert.Equal(Past.ToTimeStamp(), version.Data.ExpireTime);
                Assert.False(refresh.IsSuccess);
                // The server's refusal code is passed through in the result's message.
                Assert.Contains("3116", refresh.Message);
                Assert.True(shop.IsOverdue);
                Assert.False(shop.IsAdvance);
                Assert.False(shop.IsJustSubscribed);
            }
        }

        [Fact]
        public void Youzan_GrantedCode_OnlineUntilItsSessionEnds()
        {
            // The Youzan shop's seller_id 601 matches the authorisation record's user_id.
            using (var server = Start(("youzan_shops.json", new[] { new { seller_id = "601", access_token = "yz-token", expires_at = Later } }),
                       Auth(new { platform = "youzan", auth_code = "yz-code", user_id = 601, seller_id = 42, session_id = 9002 })))
            {
                // The Youzan login takes no state. Its returned Token plays that part when the
                // session is read.
                var login = _shops.GetYzLoginInfo(Account);
                Grant(login.Data.LoginUrl, "yz-code");
                var shop = Shop(ShopType.YZ, _shops.GetYzSessionInfo(login.Data.Token, Account).Data);

                Assert.Equal("yz-token", shop.SessionKey);
                Assert.True(shop.IsOnline());
                Assert.Equal("yz-token", _shops.GetYzAccessTokenInfo(shop).Data.AccessToken);
                // Changing only the server's store makes IsOnline turn false, so the check asks
                // the server again rather than trusting the shop's OverdueDate.
                server.Store.VendorShops.YouzanShops.Single().ExpiresAt = Past;
                Assert.False(shop.IsOnline());
            }
        }

        [Fact]
        public void Douyin_Code_OnlineUntilItsSessionEnds()
        {
            using (var server = Start(("douyin_shops.json", new[] { new { shop_id = 701, shop_name = "抖店", access_token = "dy-token", expires_at = Later } }),
                       Auth(new { platform = "dy", auth_code = "dy-code", user_id = 701, seller_id = 43, session_id = 9003 })))
            {
                // Douyin has no login or grant step: the code goes straight to GetDySessionInfo.
                var session = _shops.GetDySessionInfo("dy-code", Account);
                var shop = Shop(ShopType.DY, session.Data);

                Assert.Equal("dy-token", session.Data.AccessToken);
                // SellerNick is filled from the Douyin shop's shop_name.
                Assert.Equal("抖店", session.Data.SellerNick);
                Assert.True(shop.IsOnline());
                server.Store.Douyin.Shops.Single().ExpiresAt = Past;
                Assert.False(shop.IsOnline());
            }
        }

        [Fact]
        public void Kuaishou_Code_OnlineUntilItsSessionEnds()
        {
            // The seeded seller_id 801 equals the authorisation record's user_id.
            using (var server = Start(("kuaishou_shops.json", new[] { new { access_token = "ks-token", seller_id = 801, seller_open_id = "ks-open", seller_nick = "快店", expires_at = Later } }),
                       Auth(new { platform = "kuaishou", auth_code = "ks-code", user_id = 801, seller_id = 44, session_id = 9004 })))
            {
                var shop = Shop(ShopType.KS, _shops.GetKsSessionInfo("ks-code", Account).Data);

                Assert.Equal("ks-token", shop.SessionKey);
                Assert.True(shop.IsOnline());
                server.Store.KuaiShou.Shops.Single().ExpiresAt = Past;
                Assert.False(shop.IsOnline());
            }
        }

        [Fact]
        public void Jd_Code_OnlineUntilTenMinutesBeforeItsSessionEnds()
        {
            // The session is seeded to end 11 minutes from now.
            using (Start(("jd_shops.json", new[] { new { vender_id = 901, shop_id = 9901, shop_name = "京店", access_token = "jd-token", expires_at = DateTime.Now.AddMinutes(11) } }),
                       Auth(new { platform = "jd", auth_code = "jd-code", user_id = 901, seller_id = 45, session_id = 9005 })))
            {
                var shop = Shop(ShopType.JD, _shops.GetJdSessionInfo("jd-code", Account).Data);

                Assert.Equal("jd-token", shop.SessionKey);
                Assert.True(shop.IsOnline());
                // Only the local OverdueDate moves here. At 11 minutes left the shop is online,
                // but at 9 minutes it falls inside the ten-minute margin the test name states and
                // is offline.
                shop.OverdueDate = DateTime.Now.AddMinutes(9);
                Assert.False(shop.IsOnline());
            }
        }

        [Fact]
        public void Cainiao_GrantedCode_GivesTheSellersGatewaySession()
        {
            // The Cainiao record shares user_id 501 with the Taobao seed, so its session resolves
            // to the Taobao shop's session tb-sess.
            using (Start(TopShop(Later), Auth(new { platform = "cainiao", auth_code = "cn-code", user_id = 501, seller_id = 46, session_id = 9006 })))
            {
                // The login's Key, not a Token, is what GetCaiNiaoSessionInfo takes as the state.
                var login = _shops.TmsGetCainiaoInfo(Account);
                Grant(login.Data.LoginUrl, "cn-code");
                var shop = Shop(ShopType.CaiNiao, _shops.GetCaiNiaoSessionInfo(login.Data.Key, Account).Data);

                Assert.Equal("tb-sess", shop.SessionKey);
                Assert.True(shop.IsOnline());
            }
        }

        [Fact]
        public void Ali1688_LoginAddress_AndBothShopKindsOnlineUntilTheirSessionsEnd()
        {
            // Two 1688 shops are seeded: 1001 with a valid session and the C2M shop 1002 already
            // expired.
            using (var server = Start(
                       ("ali1688_shops.json", new[] { new { seller_id = "1001", access_token = "a1688-token", expires_at = Later } }),
                       ("ali1688c2m_shops.json", new[] { new { seller_id = "1002", access_token = "c2m-token", expires_at = Past } }),
                       Auth(new { platform = "ali1688", user_id = 1001, seller_id = 47, session_id = 9007 },
                            new { platform = "ali1688c2m", user_id = 1002, seller_id = 48, session_id = 9008 })))
            {
                var login = _shops.Get1688LoginInfo();
                // These shops are built by hand. Their ShopIdent, SellerId and SessionId must
                // match the seeded shop and authorisation records.
                var shop = new BaseShop { ShopType = ShopType.A1688, ShopIdent = "1001", SellerId = 47, SessionId = 9007 };
                var c2m = new BaseShop { ShopType = ShopType.A1688C2M, ShopIdent = "1002", SellerId = 48, SessionId = 9008 };

                Assert.True(login.IsSuccess, login.Message);
                // The login URL carries the returned Token as its state parameter.
                Assert.Contains("/vendor/oauth/authorize?state=" + login.Data.Token, login.Data.LoginUrl);
                Assert.True(shop.IsOnline());
                Assert.False(c2m.IsOnline());
                server.Store.VendorShops.Ali1688Shops.Single().ExpiresAt = Past;
                Assert.False(shop.IsOnline());
            }
        }

        [Fact]
        public void Pdd_OnlineWhileItsSessionLasts()
        {
            // Pdd needs no authorisation record: the shop is found by mall_id and seller_id.
            using (var server = Start(("pdd_shops.json", new[] { new { mall_id = 880101, mall_name = "拼店", seller_id = 49, access_token = "pdd-token", expires_at = Later } })))
            {
                // ShopIdent is the mall_id as a string, and no SessionKey is set, so IsOnline must
                // supply pdd-token.
                var shop = new BaseShop { ShopType = ShopType.PDD, ShopIdent = "880101", SellerId = 49 };

                Assert.True(shop.IsOnline());
                Assert.Equal("pdd-token", shop.SessionKey);
                server.Store.Pdd.Shops.Single().ExpiresAt = Past;
                Assert.False(shop.IsOnline());
            }
        }

        [Fact]
        public void UnknownUnfinishedOrOtherPlatformsCodes_AndAWrongQueryCode_AreRefused()
        {
            using (Start(("douyin_shops.json", new[] { new { shop_id = 701, access_token = "dy-token", expires_at = Later } }),
                       Auth(new { platform = "dy", auth_code = "dy-code", user_id = 701, seller_id = 43, session_id = 9003 },
                            new { platform = "youzan", auth_code = "yz-code", user_id = 601, seller_id = 42, session_id = 9002 })))
            {
                // A Youzan login is started but never granted.
                var started = _shops.GetYzLoginInfo(Account).Data.Token;

                // An unknown code is refused, and the refusal is read from the message text.
                Assert.Contains("授权码不存在", _shops.GetDySessionInfo("no-such-code", Account).Message);
                // dy-code exists, but only for Douyin, so the JD session call refuses it.
                Assert.False(_shops.GetJdSessionInfo("dy-code", Account).IsSuccess);
                // A login that was never granted gets a different message from an unknown code.
                Assert.Contains("授权尚未完成", _shops.GetYzSessionInfo(started, Account).Message);
                // ShopIdent 702 matches no seeded Douyin shop, whose shop_id is 701.
                var shop = new BaseShop { ShopType = ShopType.DY, ShopIdent = "702", SellerId = 43, SessionId = 9003 };
                // The failure message names query_code, the key seeded in auth_apps.json.
                Assert.Contains("query_code", _shops.CheckDySessionExpired(shop).Message);
                Assert.False(shop.IsOnline());
            }
        }

        [Fact]
        public void Taobao_ShopProfile_Categories_AndAddresses_ComeWithTheSession()
        {
            // The categories and addresses are seeded beside a live Taobao session. The address is
            // tied to the shop by seller_nick.
            using (Start(TopShop(Later),
                       ("top_shopcats.json", new[] { new { cid = 1, parent_cid = 0, name = "杯子", is_parent = false }, new { cid = 2, parent_cid = 0, name = "盘子", is_parent = false } }),
                       ("top_addresses.json", new[] { new { seller_nick = "淘店", contact_id = 1, contact_name = "仓库", province = "浙江省", addr = "文一西路1号" } })))
            {
                // Only the session key and nick are set, and these calls need nothing else.
                var shop = new BaseShop { ShopType = ShopType.TB, SessionKey = "tb-sess", SubTaobaoUserNick = "淘店" };

                Assert.Equal("淘店", _shops.GetTaoBaoShopInfo(shop).Data.Nick);
                // The names come back in the order they were seeded.
                Assert.Equal(new[] { "杯子", "盘子" }, _shops.GetTaoBaoShopCat(shop).Data.Select(c => c.Name));
                Assert.Equal(new[] { "仓库", "浙江省", "文一西路1号" }, _shops.GetTaoBaoAddress(shop).Data.Select(a => new[] { a.ContactName, a.Province, a.Addr }).Single());
                // With an unknown session the address call fails, so the session, not the nick
                // alone, gates the data.
                shop.SessionKey = "no-such-session";
                Assert.False(_shops.GetTaoBaoAddress(shop).IsSuccess);
            }
        }

        [Fact]
        public void Jd_ShopProfile_ShipAddresses_AndServiceEnd()
        {
            // The service end is 20 days in the past, in milliseconds.
            var ends = DateTime.Now.AddDays(-20).ToTimeStampMilliseconds();
            using (Start(("jd_shops.json", new[]
                   {
                       new
                       {
                           vender_id = 901, shop_id = 9901, shop_name = "京店", access_token = "jd-token", expires_at = Later,
                           vas = new[] { new { item_code = "FW_GOODS-186603-1", end_date = ends } },
                           ship_addresses = new[] { new { id = 1, contactName = "仓库", address = "亦庄1号" }, new { id = 2, contactName = "退货", address = "亦庄2号" } }
                       }
                   })))
            {
                var shop = new BaseShop { ShopType = ShopType.JD, SessionKey = "jd-token" };

                Assert.NotNull(_shops.GetVenderShopQuery("jd-token").Data);
                Assert.Equal(2, _shops.GetJdShipAddress("jd-token").Data.Count);
                // GetJdVersion returns the seeded end date even though it has passed. The past
                // date is not treated as a failure.
                Assert.Equal(ends, _shops.GetJdVersion(shop).Data);
                // An item code the shop has no service entry for gives a failed result.
                Assert.False(_shops.GetJdVersion(shop, "FW_GOODS-OTHER").IsSuccess);
            }
        }

        [Fact]
        public void PddKuaishouDouyinAndFxw_ShopProfiles()
        {
            using (Start(
                       ("pdd_shops.json", new[] { new { mall_id = 880101, mall_name = "拼店", seller_id = 49, access_token = "pdd-token", expires_at = Later } }),
                       ("kuaishou_shops.json", new[] { new { access_token = "ks-token", seller_id = 801, seller_open_id = "ks-open", shop_name = "快店", shop_type = 1, expires_at = Later } }),
                       ("douyin_shops.json", new[] { new { shop_id = 701, access_token = "dy-token", expires_at = Later } }),
                       ("fxw_shops.json", new[] { new { shopex_id = "fx-1", api_url = "http://fx.example/api", store_name = "分销店", area = "浙江", address = "文一西路2号" } })))
            {
                AppStatusService.YunQiInfo = null; // the licence's AccountNode stays refused
                // Called after YunQiInfo is cleared, so the API URL lookup fails, as asserted
                // below.
                var url = _shops.GetFxwApiUrl("fx-1");
                var fxw = _shops.GetFxwShopInfo("http://fx.example/api", "fx-1");

                Assert.Equal("拼店", _shops.PddMallInfoGet(49, "pdd-token").Data.mall_name);
                // An unknown token gives a failed result rather than empty data.
                Assert.False(_shops.PddMallInfoGet(49, "no-such-token").IsSuccess);
                Assert.Equal("快店", _shops.GetKuaiShouShopInfo("ks-token").Data.ShopName);
                Assert.True(_shops.DouyinAddressList("dy-token", "701", 10, 0).IsSuccess);
                Assert.False(url.IsSuccess);
                Assert.Equal("分销店", fxw.Data.info.data.store_name);
                // The Fxw shop is found only through its own api_url, so another URL with the same
                // id fails.
                Assert.False(_shops.GetFxwShopInfo("http://other.example/api", "fx-1").IsSuccess);
            }
        }
    }
}

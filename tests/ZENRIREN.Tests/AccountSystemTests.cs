/*
 * Every test builds the dependency container and sets a fixed logged-in account on
 * AppStatusService in the constructor. It then starts the local platform server through Start with
 * JSON data files and calls one of the program's services. Finally it checks both the service's
 * reply and what the server kept in its Store. xUnit creates a new instance for each test, so the
 * constructor's reset of the static AppStatusService.Account and YunQiInfo runs before every test.
 * PublicNetworkIP is not reset there, so the tests that need it set it themselves. The server is
 * disposed at the end of each using block, and the last test starts none, to reach the failure
 * paths.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using Xunit;
using ZENRIREN.DoMain.Model;
using ZENRIREN.DoMain.Model.Customers;
using ZENRIREN.DoMain.Model.Enum;
using ZENRIREN.DoMain.Model.HttpClientService;
using ZENRIREN.DoMain.Model.Models;
using ZENRIREN.DoMain.Model.Shop;
using ZENRIREN.DoMain.Model.Systems;
using ZENRIREN.DoMain.Model.Utility;
using ZENRIREN.Utility;
using ZENRIREN.Utility.Config;

namespace ZENRIREN.Tests
{
    /// <summary>
    /// Account and system jobs (desktop account, licence, YunQi/matrix, system utilities, notices and ads,
    /// telemetry logs) through the program's services, against the platforms' stand-in started with
    /// a data folder written here. The native identifier (UserIdHelper.Ati) goes with the PDD and YL
    /// calls, whose tests use it. No password-change call exists in the code, so that job has no
    /// test; PddAtiHelper.Ati waits 30 s by itself and is left out.
    /// </summary>
    public class AccountSystemTests
    {
        /// <summary>
        /// AccountId, Pwd, Mobile, Token and TempToken are written into accounts.json by Start and
        /// also into AppStatusService.Account, so the program's logged-in account and the server's
        /// record agree.
        /// </summary>
        const long AccountId = 10001;
        /// <summary>
        /// LogSecret is written as the AppSecret of ose_apps.json; the compliance logs are accepted
        /// while the server holds this value, and AComplianceLogTheCollectorRefuses starts the
        /// server with another value so the sign check fails.
        /// </summary>
        const string Pwd = "Secret12", Mobile = "13800000001", Nick = "示例店铺", LogSecret = "standin-alilog-secret";
        const string Token = "0123456789abcdef0123456789abcdef", TempToken = "fedcba9876543210";

        /// <summary>
        /// Runs before each test, since xUnit makes a new instance per test; it resets the shared
        /// static state that earlier tests may have changed.
        /// </summary>
        public AccountSystemTests()
        {
            // Must come before Service<T>, which resolves from the container this configures.
            BootStrapper.ConfigureDependencies();
            AppStatusService.Account = new Account { AccountId = AccountId, Token = Token, TempToken = TempToken, License = Mobile };
            // Cleared so a YunQi login stored by one test, as LicenceCalls does, never carries
            // into the next.
            AppStatusService.YunQiInfo = null;
        }

        /// <summary>
        /// Resolves through ObjectFactory, so each test gets whatever ConfigureDependencies
        /// registered.
        /// </summary>
        static T Service<T>() => ObjectFactory.GetInstance<T>();

        /// <summary>
        /// Writes the data files and starts the server. The notices pair a live one (empty
        /// ExpiredTime) with one that expired in 2000, so only "系统升级" is expected. Seller notice 11
        /// has an empty SellerNick and 12 names Nick, while 13 names another seller. For Nick, 12
        /// (inserted 2024-02-01) is expected first, and 13 is never shown despite being the newest.
        /// </summary>
        static PlatformServer.Server Start(string logSecret = LogSecret) => StandIn.Start(
            ("accounts.json", new[] { new { Id = 1, AccountId, Pwd, Mobile, Token, TempToken } }),
            ("yunqi_users.json", new[] { new { loginname = "yq_user", password = "yq_pass", uid = 501, eid = 9001 } }),
            ("matrix_shops.json", new[] { new { user_name = "shop_login", password = "shop_pass", session = new { SellerNick = Nick, SessionId = 3001 } } }),
            ("notices.json", new[]
            {
                new { NoticeId = 2, Title = "系统升级", ExpiredTime = "" },
                new { NoticeId = 3, Title = "已过期", ExpiredTime = "2000-01-01 00:00:00" }
            }),
            ("seller_notices.json", new[]
            {
                new { MsgId = 11L, SellerNick = "", Title = "全体卖家", InsertTime = "2024-01-01", StartTime = "2024-01-01", ExpireTime = "2099-01-01", IsEnable = true },
                new { MsgId = 12L, SellerNick = Nick, Title = "给示例店铺", InsertTime = "2024-02-01", StartTime = "2024-01-01", ExpireTime = "2099-01-01", IsEnable = true },
                new { MsgId = 13L, SellerNick = "别家", Title = "给别家", InsertTime = "2024-03-01", StartTime = "2024-01-01", ExpireTime = "2099-01-01", IsEnable = true }
            }),
            ("ads.json", new[] { new { TipContent = "广告一", TipUrl = "http://127.0.0.1/ad/1" } }),
            ("ose_apps.json", new[] { new { AppKey = "YOUR_APP_KEY", AppSecret = logSecret } }));

        /// <summary>
        /// The registered account logs in and gets the same token Register returned. A wrong
        /// password fails with "code:1003" and the text in the message, and a second Register of
        /// the same mobile fails.
        /// </summary>
        [Fact]
        public void Register_GivesAnAccountThatLogsIn_AndAWrongPasswordIsRefusedWithCodeAndMessage()
        {
            using (Start())
            {
                var accounts = Service<AccountService>();
                var registered = accounts.Register("13900000009");
                var login = accounts.Login(registered.Data.AccountId, registered.Data.Pwd);
                var wrong = accounts.Login(AccountId, "nope");

                Assert.True(login.IsSuccess, login.Message);
                Assert.Equal(registered.Data.Token, login.Data.Token);
                Assert.False(wrong.IsSuccess);
                Assert.Contains("code:1003", wrong.Message);
                Assert.Contains("密码错误", wrong.Message);
                Assert.False(accounts.Register("13900000009").IsSuccess);
            }
        }

        /// <summary>
        /// The code is read from what the server recorded as sent, so the test does not depend on
        /// how it is generated.
        /// </summary>
        [Fact]
        public void SmsValidCode_AcceptsTheSentCode_AndRefusesAnother()
        {
            using (var server = Start())
            {
                var accounts = Service<AccountService>();
                var sent = accounts.SmsSendValidCode(Mobile);
                // Single throws unless exactly one SMS to Mobile was recorded.
                var code = server.Store.SentSms.Single(s => s.Mobile == Mobile).Code;

                Assert.True(sent.IsSuccess, sent.Message);
                Assert.False(accounts.SmsValidCode(Mobile, "000000").IsSuccess);
                Assert.True(accounts.SmsValidCode(Mobile, code).IsSuccess);
            }
        }

        /// <summary>
        /// Every licence call is refused, so nothing reaches the binding state the server keeps.
        /// </summary>
        [Fact]
        public void LicenceCalls_AreRefused_SoAShopCannotBeBound()
        {
            using (var server = Start())
            {
                var accounts = Service<AccountService>();
                var shops = Service<ShopService>();
                var reg = accounts.RegLicV3(UserIdHelper.Ati, "1.0");

                Assert.False(reg.IsSuccess);
                Assert.Null(reg.Data);
                Assert.Contains("授权服务拒绝", reg.Message);
                Assert.False(accounts.LoginLicV3(new TdAuthInfo { LicId = "1", Token = "t", NodeId = "1" }, "1.0").IsSuccess);
                Assert.False(shops.GetYunQi("9001").IsSuccess);

                // The YunQi login works, but the node a binding sends comes from the licence info,
                // which is refused: the binding calls fail and nothing is bound.
                AppStatusService.YunQiInfo = shops.LoginYunQi("yq_user", "yq_pass").Data;
                var licence = shops.GetYunqiLicenseInfo("9001");
                Assert.False(licence.IsSuccess);
                Assert.Null(licence.Data);
                Assert.False(shops.BingdingYunqiShop("taobao", "guid-1", "http://shop", "", "shop_login", "shop_pass").IsSuccess);
                Assert.False(shops.GetQueryBindUrl().IsSuccess);
                // Bindings stays empty, so none of the refused calls recorded a shop binding on
                // the server.
                Assert.Empty(server.Store.Bindings);
            }
        }

        /// <summary>
        /// yunqi_users.json holds one user with uid 501 and eid 9001. A wrong password and an
        /// unknown login name both fail, and a matrix session asked for a guid that was never bound
        /// is not found.
        /// </summary>
        [Fact]
        public void YunQiLogin_AcceptsTheDataFolderUser_AndAnUnboundMatrixSessionIsNotFound()
        {
            using (Start())
            {
                var shops = Service<ShopService>();
                var yunQi = shops.LoginYunQi("yq_user", "yq_pass");

                Assert.True(yunQi.IsSuccess, yunQi.Message);
                // The numeric eid 9001 of the data file comes back as the string "9001", nested
                // one Data level deeper than the reply itself.
                Assert.Equal("9001", yunQi.Data.Data.Eid);
                Assert.False(shops.LoginYunQi("yq_user", "bad").IsSuccess);
                Assert.Equal(501, shops.GetYunQiUser("yq_user").Data.data.Uid);
                Assert.False(shops.GetYunQiUser("nobody").IsSuccess);
                Assert.False(shops.GetMatrixSessionInfo("guid-unbound").IsSuccess);
            }
        }

        [Fact]
        public void ServerTime_PublicIp_ShortUrl_AndStayTime_ComeFromTheStandIn()
        {
            using (var server = Start())
            {
                var system = new SystemService();
                // Fills TimeService.ServerTime, which the next check reads; without it that value
                // would not come from the server.
                TimeService.InitServerTime();

                // Compared in TimeParse.ToTimeStamp's units, allowing up to 5 either way for the
                // time the calls take.
                Assert.InRange(system.GetServerTime().Data - TimeParse.ToTimeStamp(DateTime.Now), -5, 5);
                Assert.InRange((TimeService.ServerTime - DateTime.Now).TotalSeconds, -5, 5);
                Assert.Equal("127.0.0.1", system.GetPublicNetworkIP().Data);
                var shortUrl = system.GetShortUrl("http://127.0.0.1:1/x?y=1").Data;
                var open = (HttpWebRequest)WebRequest.Create(shortUrl);
                // Keeps the reply as the redirect itself, so its Location header can be compared
                // with the URL that was shortened.
                open.AllowAutoRedirect = false;
                using (var reply = (HttpWebResponse)open.GetResponse())
                    Assert.Equal("http://127.0.0.1:1/x?y=1", reply.Headers["Location"]);
                Assert.True(system.StatisticSetStayFun(new StayFun { StayTime = 30, Describe = "打印", SellerId = 1 }).IsSuccess);
                // StayTime 30 is sent as stay_time "30"; KeptOf returns the requests the server
                // kept for that path, and Single requires exactly one.
                Assert.Equal("30", server.Store.KeptOf("statistic/set_stay_fun").Single().Parameters["stay_time"]);
            }
        }

        /// <summary>
        /// GetNoticeSeller returns the newest enabled notice addressed to the shop or to every
        /// seller. UpdateNoticeSeller with Token "12" marks message 12 read, after which 11, the
        /// one for every seller, is next.
        /// </summary>
        [Fact]
        public void Notices_GiveTheNewestForTheSeller_UntilMarkedRead_AndAnAd()
        {
            using (Start())
            {
                var notices = Service<NoticeMessageService>();
                var shops = Service<ShopService>();
                var shop = new BaseShop { ShopIdent = Nick };

                Assert.Equal("系统升级", notices.GetSystemNotice().Data.Title);
                Assert.Equal(12, notices.GetNoticeSeller(shop).Data.MsgId);
                Assert.True(notices.UpdateNoticeSeller(new NoticeMessage { Token = "12" }).IsSuccess);
                Assert.Equal(11, notices.GetNoticeSeller(shop).Data.MsgId);
                Assert.Equal("广告一", shops.GetTaoDaAd().Data.TipContent);
            }
        }

        [Fact]
        public void TelemetryAndComplianceLogs_AreKeptByTheStandIn()
        {
            using (var server = Start())
            {
                var shops = Service<ShopService>();
                var shop = new BaseShop { ShopIdent = Nick, ShopName = "店", ShopType = ShopType.PDD, ShopCategory = "服饰", ShopUrl = "http://shop" };
                // Filled from the server's reply before the logs are sent, since the constructor
                // does not reset it.
                AppStatusService.PublicNetworkIP = new SystemService().GetPublicNetworkIP().Data;

                Assert.True(shops.GmvSendRecord(new GmvSendInfo { Tid = "T1", TotalFee = 12.5, DlyCorp = "SF" }).IsSuccess);
                Assert.True(shops.UserShopsSend(shop).IsSuccess);
                var down = shops.SendDownTradesLog(new AlibabaLogInfo { SubTaobaoUserNick = Nick, TradeIds = "T1,T2", Url = "trades", Operation = "下载" });
                var decrypt = shops.SendDecryptLog(new AlibabaDecryptInfo { SubTaobaoUserNick = Nick, OrderId = "T1", Action = "解密", RequestId = "r1" });
                var bigScreen = shops.SendBigScreen(new List<Trade> { new Trade { TradeNo = "T1", ReceiverState = "浙江省" } }, shop);

                Assert.True(down.IsSuccess, down.Message);
                Assert.True(decrypt.IsSuccess, decrypt.Message);
                Assert.True(bigScreen.IsSuccess, bigScreen.Message);
                // TotalFee 12.5 is sent as "1250": the amount travels in hundredths, 12.5 × 100 =
                // 1250.
                Assert.Equal("1250", server.Store.KeptOf("gmv/send_record").Single().Parameters["total_fee"]);
                Assert.Equal(Nick, server.Store.KeptOf("gmv/send_user_shops").Single().Parameters["sellerNick"]);
                Assert.Equal("T1,T2", server.Store.KeptOf("event/order").Single().Parameters["tradeIds"]);
                Assert.Equal("T1", server.Store.KeptOf("event/Decrypt").Single().Parameters["orderId"]);
                // The shop's ShopType.PDD appears in the big-screen request body as the quoted
                // value "pinduoduo".
                Assert.Contains("\"pinduoduo\"", server.Store.KeptOf("bigscreen").Single().Body);
            }
        }

        [Fact]
        public void AComplianceLogTheCollectorRefuses_FailsWithItsMessage()
        {
            // The server holds a different secret from LogSecret, so it refuses the signed log and
            // its message "sign无效" becomes the reply's Message.
            using (Start("another-secret"))
            {
                AppStatusService.PublicNetworkIP = "127.0.0.1";
                var down = Service<ShopService>().SendDownTradesLog(new AlibabaLogInfo { SubTaobaoUserNick = Nick, TradeIds = "T1", Url = "trades", Operation = "下载" });

                Assert.False(down.IsSuccess);
                Assert.Equal("sign无效", down.Message);
            }
        }

        /// <summary>
        /// No server is started, so the login fails with a non-empty message, while GetServerTime
        /// still succeeds from the local clock.
        /// </summary>
        [Fact]
        public void UnreachableServer_FailsTheLogin_AndServerTimeFallsBackToTheLocalClock()
        {
            var login = Service<AccountService>().Login(AccountId, Pwd);
            var time = new SystemService().GetServerTime();

            Assert.False(login.IsSuccess);
            Assert.False(string.IsNullOrEmpty(login.Message));
            Assert.True(time.IsSuccess);
            Assert.InRange(time.Data - TimeParse.ToTimeStamp(DateTime.Now), -5, 5);
        }
    }
}

/*
 * Runs SF waybill ordering, Taobao logistics lookup, the KuaiDiNiao link and the SMS account
 * lifecycle against a local server that Start() seeds. SF calls get their customer settings from
 * an app config row that SFTemplate() writes under the template's id. The SMS test follows a fixed
 * order: request a code, register, activate, then send, with balances checked after each send or
 * gift. AppStatusService.Account is static and set in the constructor, so every call runs under
 * the seeded account.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Net;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Xunit;
using ZENRIREN.DoMain.Model;
using ZENRIREN.DoMain.Model.Assist;
using ZENRIREN.DoMain.Model.Customers;
using ZENRIREN.DoMain.Model.Enum;
using ZENRIREN.DoMain.Model.HttpClientService;
using ZENRIREN.DoMain.Model.KuaiDiNiao;
using ZENRIREN.DoMain.Model.Models;
using ZENRIREN.DoMain.Model.Shop;
using ZENRIREN.Utility.Config;

namespace ZENRIREN.Tests
{
    /// <summary>
    /// SF Express waybills, logistics tracking and KuaiDiNiao, and the ShopEx SMS account, sending and gift,
    /// through ShopService, KuaiDiNiaoHelper and AccountService against the stand-in.
    /// </summary>
    [Collection("ppserver")]
    public class SFSmsTests
    {
        /// <summary>
        /// The mobile that receives the valid code and is then registered as an enterprise.
        /// </summary>
        const string Mobile = "13800000001";
        /// <summary>
        /// A field initialiser, so each test gets a new local shop id for the trades it saves.
        /// </summary>
        readonly int _localShop = Db.NewShopId();

        public SFSmsTests()
        {
            BootStrapper.ConfigureDependencies();
            // The token must match the one seeded in accounts.json.
            AppStatusService.Account = new Account { Token = "acct-sms" };
        }

        static ShopService Shops => ObjectFactory.GetInstance<ShopService>();
        static AccountService Accounts => ObjectFactory.GetInstance<AccountService>();

        static PlatformServer.Server Start() => StandIn.Start(
            ("accounts.json", new[] { new { AccountId = 10009, Token = "acct-sms", Pwd = "x" } }),
            ("sf_customers.json", new[] { new { customer_code = "SFC1", check_word = "sf-check", cust_id = "7550000001" } }),
            ("sf_waybill_ranges.json", new[] { new { shop = "SFC1", cp_code = "SF", prefix = "SF", start = 1300000001L, quantity = 5 } }),
            ("sf_cities.json", new[] { new { province = "上海市", city = "上海市", code = "021" }, new { province = "浙江省", city = "杭州市", code = "571" } }),
            ("sf_products.json", new[] { new { express_type = "1", pro_code = "T1", pro_name = "顺丰特快" } }),
            ("logistics_orders.json", new[] { new { session_token = "tb-sess", Tid = 5001, Shopid = 7, CompanyName = "圆通", Sid = "YT1001", ConsignTime = 1700000000 } }),
            ("kuaidiniao_apps.json", new[] { new { ebusiness_id = "EB1", app_key = "kdn-key" } }),
            ("shopex_sms_tokens.json", new[]
            {
                new { certi_app = "sms.backlist", token = "SMS_BACK" }, new { certi_app = "sms.getaccount_info", token = "SMS_ACCOUNT" },
                new { certi_app = "sms.shopexid_active", token = "SHOPEX_ACTIVE" }, new { certi_app = "sms.reg", token = "SMS_REG" },
                new { certi_app = "sms.info", token = "YOUR_SMS_TOKEN" }, new { certi_app = "sms.send", token = "YOUR_SMS_TOKEN" }
            }),
            ("shopex_sms_settings.json", new[] { new { des_key = "YOUR_DES_KEY", black_words = new[] { "代开发票" }, black_words_update_time = "2023-11-01 00:00:00", present_amount = 50 } }),
            ("shopex_sms_accounts.json", new[] { new { entid = "1000000007", password = "ent-pass", mobile = "13900000007", active = true, month_residual = 3, all_residual = 3 } }),
            ("prism_apps.json", new[] { new { client_id = "YOUR_APP_KEY", secret = "YOUR_APP_SECRET" } }));

        /// <summary>
        /// TemplateId is random in 500000–899999, and the SF settings are stored under TemplateId +
        /// "_SFSETTING"; the customer code and check word match sf_customers.json.
        /// </summary>
        static Template SFTemplate()
        {
            var template = new Template
            {
                TemplateId = new Random().Next(500000, 900000), TemplateName = "顺丰丰桥", CpCode = "SF", MdType = MdType.顺丰,
                DeliveryAddress = new DeliveryAddress { Name = "卖家", Mobile = "13900000000", State = "上海市", City = "上海市", District = "浦东新区", AddressDetail = "张江路1号" }
            };
            var setting = JsonConvert.SerializeObject(new { CustId = "7550000001", CheckCode = "sf-check", CustomerCode = "SFC1" });
            Assert.True(ObjectFactory.GetInstance<AppConfigService>().AddAppConfig(new AppConfig { Key = template.TemplateId + "_SFSETTING", Value = setting, ShopIdnet = "" }).IsSuccess);
            return template;
        }

        [Fact]
        public void SFWaybill_IsOrderedWithRouting_SavedOnTheTrade_Searched_AndCancelled()
        {
            using (Start())
            {
                var trade = Db.SaveTrade(_localShop, "8101", ShopType.TB);
                var template = SFTemplate();
                var got = Shops.SFWayBillNoGet(trade, new ObservableCollection<Trade> { trade }, template);
                // Ordering a second waybill for the same trade is refused with "重复下单".
                var twice = Shops.SFWayBillNoGet(trade, new ObservableCollection<Trade> { trade }, template);
                var saved = ObjectFactory.GetInstance<ITradeRepository>().GetTrade(_localShop, "8101");
                var found = Shops.SFWayBillNoSearch(new Trade { TradeNo = "8101" }, new ObservableCollection<Trade> { new Trade { TradeNo = "8101" } }, template);
                var cancelled = Shops.SFWayBillNoCancel("8101", template);
                // After the cancel, the same search no longer finds a waybill.
                var afterCancel = Shops.SFWayBillNoSearch(new Trade { TradeNo = "8101" }, new ObservableCollection<Trade> { new Trade { TradeNo = "8101" } }, template);

                Assert.True(got.IsSuccess, got.Message);
                // The waybill number is the range prefix SF followed by its start value
                // 1300000001.
                Assert.Equal("SF1300000001", saved.DlyBillNo);
                // The route code begins with the code that sf_cities.json lists for 杭州市, and
                // CodeValue is the product name seeded for express_type "1".
                Assert.Equal("571A-001", saved.RouteCode);
                Assert.Equal("顺丰特快", saved.CodeValue);
                Assert.False(twice.IsSuccess);
                Assert.Equal("重复下单", twice.Message);
                Assert.True(found.IsSuccess, found.Message);
                Assert.True(cancelled.IsSuccess, cancelled.Message);
                Assert.False(afterCancel.IsSuccess);
            }
        }

        [Fact]
        public void Tracking_AndTheKuaiDiNiaoPortalLink()
        {
            using (Start())
            {
                // The public IP is set before the logistics lookup.
                AppStatusService.PublicNetworkIP = "127.0.0.1";
                // The lookup matches both the tid and the session token, so the same tid under
                // another session fails.
                var tracked = Shops.GetTaobaoLogistics("5001", "tb-sess");
                var otherSession = Shops.GetTaobaoLogistics("5001", "other");
                var link = KuaiDiNiaoHelper.GetUrl("EB1", "张三", "13812345678", "kdn-key");
                JObject portal;
                // UTF-8 decoding is set so that the Chinese customer name in the JSON compares
                // equal.
                using (var client = new WebClient { Encoding = System.Text.Encoding.UTF8 })
                {
                    portal = JObject.Parse(client.DownloadString(link));
                }

                Assert.True(tracked.IsSuccess, tracked.Message);
                Assert.Equal("YT1001", tracked.Data.Sid);
                Assert.Equal("圆通", tracked.Data.CompanyName);
                Assert.False(otherSession.IsSuccess);
                Assert.True((bool)portal["Success"], portal.ToString());
                Assert.Equal("张三", (string)portal["Data"]["Customer"]["CustomerName"]);
            }
        }

        [Fact]
        public void SmsAccount_Registers_Activates_AndSendsWithTheUnsubscribeNote_CountedOnItsBalance()
        {
            using (var server = Start())
            {
                Assert.True(Accounts.SmsSendValidCode(Mobile).IsSuccess);
                // The code is read from the server's store, since the test has no other way to see
                // what was sent to the phone.
                var code = server.Store.ValidCodes[Mobile].Code;
                var model = new SMSPassportInfo { Mobile = Mobile, Password = "pass-1", State = "浙江省", City = "杭州市" };
                var registered = Accounts.RegisterEnterpriseByMobile(model, code);
                var found = Accounts.GetEnterpriseByMobile(Mobile);
                // Sending through an enterprise that has not been activated returns false.
                var inactive = Accounts.SendSMSByEnterprise(found.Data.PassportId, found.Data.Password, "L", Sms("hi【店】"), SendType.Notice);
                var activated = Accounts.ActiveSMSShopexID(found.Data.PassportId, found.Data.Password);

                Assert.True(registered.IsSuccess, registered.Message);
                Assert.Equal("pass-1", found.Data.Password);
                Assert.False(found.Data.IsActive);
                Assert.False(inactive);
                Assert.True(activated.IsSuccess, activated.Message);
                Assert.True(Accounts.GetEnterpriseSMSInfo(found.Data.PassportId, "pass-1").Data.IsActive);

                // Two phones use two messages, so the seeded balance of 3 drops to 1.
                Assert.True(Accounts.SendSMSByEnterprise("1000000007", "ent-pass", "L", Sms("您的快递已发出【店】", "13700000001,13700000002"), SendType.Notice));
                Assert.Equal(1, Accounts.GetEnterpriseSMSInfo("1000000007", "ent-pass").Data.AllResidual);
                // The unsubscribe note is inserted before the signature in 【】, not at the end of
                // the text.
                Assert.Equal("您的快递已发出退订回N【店】", server.Store.Sms.Sent.First().Content);
            }
        }

        /// <summary>
        /// Builds a one-message batch; phones is a comma-separated list.
        /// </summary>
        static List<SMSContentInfo> Sms(string content, string phones = "13700000001") => new List<SMSContentInfo> { new SMSContentInfo { phones = phones, content = content } };

        [Fact]
        public void BlackWordsUpdate_IsReported_AndTheGiftIsGivenOnce()
        {
            using (Start())
            {
                string url;
                // CheckBlackWords is static; it returns the seeded update time and hands back a
                // URL through url.
                var updated = AccountService.CheckBlackWords(out url);
                var gift = Accounts.SmsGiveingSms("1000000007", "13900000007");
                // The gift of present_amount 50 is given once: 3 + 50 = 53, and the second request
                // is refused.
                var again = Accounts.SmsGiveingSms("1000000007", "13900000007");

                Assert.Equal("2023-11-01 00:00:00", updated);
                Assert.False(string.IsNullOrEmpty(url));
                Assert.True(gift.IsSuccess, gift.Message);
                Assert.False(again.IsSuccess);
                Assert.Equal(53, Accounts.GetEnterpriseSMSInfo("1000000007", "ent-pass").Data.AllResidual);
            }
        }
    }
}

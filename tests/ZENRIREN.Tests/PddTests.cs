/*
 * Drives the PDD paths of TradeService, ShopService, GoodsService and PddRegionService against a
 * local server that StandIn.Start fills from seeded JSON files. Each test starts that server
 * inside a using block, so its data lives only for that test. Most trade calls first need a page
 * code from PageCode() and then pass it with Ati; Shop() supplies the same mall id and token that
 * the seed files hold. Tests that write something read it back through the served trade (Served)
 * or decrypt it (Decrypt), instead of trusting the write call's own result.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Net;
using Xunit;
using ZENRIREN.DoMain.Model;
using ZENRIREN.DoMain.Model.Assist;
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
    /// Pinduoduo: trades, fulfilments, privacy, waybills, shipping, memos, addresses, goods and
    /// regions through TradeService, ShopService, GoodsService and PddRegionService against the stand-in's PDD
    /// handlers (the cloud proxy, the open platform router and the vendor's pdd/* calls).
    /// </summary>
    [Collection("ppserver")]
    public class PddTests
    {
        /// <summary>
        /// Mall and Token must match the mall_id and access_token seeded in pdd_shops.json, and
        /// Mall is also the mall_id of every seeded trade, so Shop() reaches that data.
        /// </summary>
        const long Mall = 880001;
        const string Token = "pdd-token-1";
        /// <summary>
        /// Passed as the Ati argument of the cloud calls; the last test shows an empty Ati is
        /// refused.
        /// </summary>
        static readonly string Ati = UserIdHelper.Ati;

        readonly TradeService _trades;
        readonly ShopService _shops;

        /// <summary>
        /// xUnit builds a new instance for each test, so the container is configured again before
        /// the two services are resolved from it.
        /// </summary>
        public PddTests()
        {
            BootStrapper.ConfigureDependencies();
            _trades = ObjectFactory.GetInstance<TradeService>();
            _shops = ObjectFactory.GetInstance<ShopService>();
        }

        /// <summary>
        /// ShopIdent carries the mall id as a string and SessionKey the seeded token; SellerId 77
        /// matches seller_id in pdd_shops.json.
        /// </summary>
        static BaseShop Shop() => new BaseShop { ShopType = ShopType.PDD, ShopIdent = Mall.ToString(), SessionKey = Token, SellerId = 77 };

        /// <summary>
        /// virtual_number is the phone plus "-1234", which the virtual number check relies on;
        /// province, city and town plus receiver_address are what the encrypted address decrypts
        /// to.
        /// </summary>
        static object Trade(string sn, string updated, int status, string name, string phone, string detail) => new
        {
            mall_id = Mall, order_sn = sn, order_status = status, refund_status = 1, confirm_status = 1, group_status = 1,
            created_time = "2024-05-01 08:00:00", confirm_time = "2024-05-01 08:00:00", updated_at = updated,
            receiver_name = name, receiver_phone = phone, province = "浙江省", city = "杭州市", town = "西湖区", receiver_address = detail,
            virtual_number = phone + "-1234", item_list = new[] { new { goods_name = "杯子", goods_count = 1 } }
        };

        /// <summary>
        /// Without expires the session lasts one day; a past time makes the mall's session expired.
        /// The extra files in more are appended after the defaults.
        /// </summary>
        static PlatformServer.Server Start(DateTime? expires = null, params (string, object)[] more)
        {
            var files = new List<(string, object)>
            {
                ("pdd_apps.json", new[] { new { client_id = "standin-pdd-id", client_secret = "standin-pdd-secret" } }),
                ("auth_apps.json", new[] { new { query_code_key = "YOUR_QUERY_CODE_KEY" } }),
                ("pdd_shops.json", new[] { new { mall_id = Mall, mall_name = "拼店", seller_id = 77, access_token = Token, expires_at = expires ?? DateTime.Now.AddDays(1), auth_code = "pdd-code-1" } }),
                ("pdd_trades.json", new[]
                {
                    Trade("PDD-1", "2024-05-01 10:00:00", 1, "张三", "13800000001", "文三路1号"),
                    Trade("PDD-2", "2024-05-01 11:00:00", 1, "张三", "13800000001", "文三路1号"),
                    Trade("PDD-3", "2024-05-01 12:00:00", 2, "李四", "13900000002", "天目山路2号")
                }),
                ("accounts.json", new[] { new { AccountId = 10001, Token = "account-token", Pwd = "x" } })
            };
            files.AddRange(more);
            return StandIn.Start(files.ToArray());
        }

        /// <summary>
        /// Asserts success here so that a failure shows up at the page code and not later in the
        /// call under test.
        /// </summary>
        string PageCode()
        {
            var code = _shops.PddCloudIsvPageCode(Shop(), new List<string> { Mall.ToString() }, Ati);
            Assert.True(code.IsSuccess, code.Message);
            return code.Data.pageCode;
        }

        /// <summary>
        /// Decrypts one cipher in a batch of one; Single() fails the test if the batch returns
        /// anything other than exactly one item.
        /// </summary>
        string Decrypt(string cipher, string page)
        {
            var plain = _trades.PddOpenDecryptBatch(Shop(), cipher, "x", Ati, page);
            Assert.True(plain.IsSuccess, plain.Message);
            return plain.Data.Single().decrypted_data;
        }

        /// <summary>
        /// Reads the trade back as the server holds it after a write. Success is not asserted, so a
        /// failed read leaves Data null.
        /// </summary>
        PddTrade Served(string sn, string page)
        {
            return _trades.GetPddCloudTrade(Shop(), sn, Ati, page).Data;
        }

        [Fact]
        public void Trades_ByModifiedTime_ComeInPages_AndOneTradeWithEncryptedReceiver()
        {
            using (Start())
            {
                var page = PageCode();
                // The 09:00–23:00 window covers all three updates (10:00, 11:00, 12:00). With page
                // size 2, page 1 holds PDD-1 and PDD-2 with has_trade true, and page 2 holds PDD-3
                // with has_trade false; total_count is 3 on both pages.
                var first = _trades.GetPddCloudTrades("2024-05-01 09:00:00", "2024-05-01 23:00:00", 1, 2, "5", 5, Shop(), Ati, page);
                var second = _trades.GetPddCloudTrades("2024-05-01 09:00:00", "2024-05-01 23:00:00", 2, 2, "5", 5, Shop(), Ati, page);
                // Status filter "1": only PDD-1 and PDD-2 are seeded with order_status 1, so the
                // total is 2.
                var waiting = _trades.GetPddCloudTrades("2024-05-01 09:00:00", "2024-05-01 23:00:00", 1, 10, "1", 5, Shop(), Ati, page);
                var one = _trades.GetPddCloudTrade(Shop(), "PDD-3", Ati, page);

                Assert.True(first.IsSuccess, first.Message);
                Assert.Equal(3, first.Data.total_count);
                Assert.True(first.Data.has_trade);
                Assert.Equal(new[] { "PDD-1", "PDD-2" }, first.Data.trades.Select(t => t.OrderSn));
                Assert.Equal(new[] { "PDD-3" }, second.Data.trades.Select(t => t.OrderSn));
                Assert.False(second.Data.has_trade);
                Assert.Equal(2, waiting.Data.total_count);
                // PdpModified is parsed from PDD-3's updated_at, "2024-05-01 12:00:00".
                Assert.Equal(new DateTime(2024, 5, 1, 12, 0, 0), second.Data.trades[0].PdpModified);
                Assert.Equal("PDD-3", one.Data.order_sn);
                Assert.Equal(2, one.Data.order_status);
                Assert.Equal("浙江省", one.Data.province);
                Assert.Equal("2024-05-01 12:00:00", one.Data.updated_at);
                Assert.Equal("杯子", one.Data.item_list.Single().goods_name);
                // The receiver name comes back as a cipher starting with "~"; decrypting it with
                // the same page code gives the seeded name.
                Assert.StartsWith("~", one.Data.receiver_name);
                Assert.Equal("李四", Decrypt(one.Data.receiver_name, page));
            }
        }

        [Fact]
        public void Receivers_DecryptInBatch_Masked_AndThroughOplb()
        {
            using (Start())
            {
                var page = PageCode();
                var trade = _trades.GetPddCloudTrade(Shop(), "PDD-1", Ati, page).Data;
                // Masking returns one entry per field, in the order phone, name, address. The
                // phone keeps its first three and last four digits, as in "138****0001".
                var masked = _trades.PddOpenDecryptMaskBatch(Shop(), new List<PddTrade> { trade }, Ati, page);
                // The PddEnum value selects which field is being decrypted; the plain value comes
                // back in order_info.
                var phone = _trades.PddOPLB(Shop(), trade.receiver_phone, "PDD-1", PddEnum.Phone, Ati, page);
                var name = _trades.PddOPLB(Shop(), trade.receiver_name, "PDD-1", PddEnum.Name, Ati, page);

                Assert.Equal("13800000001", Decrypt(trade.receiver_phone, page));
                // The address cipher decrypts to province, city, town and receiver_address joined
                // with no separators.
                Assert.Equal("浙江省杭州市西湖区文三路1号", Decrypt(trade.address, page));
                Assert.Equal(new[] { "138****0001", "张*", "浙江省杭州市西****" }, masked.Data.Select(d => d.decrypted_data));
                Assert.Equal("13800000001", phone.Data.order_info.receiver_phone);
                Assert.Equal("张三", name.Data.order_info.receiver_name);
            }
        }

        [Fact]
        public void Ship_AfterPreCheck_ThenTheTradeIsShipped_AndCannotShipAgain()
        {
            using (Start())
            {
                var page = PageCode();
                var trade = new Trade { TradeNo = "PDD-1", CpCode = "ZTO", DlyBillNo = "ZT1001" };
                // The pre-check takes only the order, carrier code and waybill number; no Ati or
                // page code.
                var precheck = _trades.PddOpenLogisticsPreCheck(Shop(), "PDD-1", "ZTO", "ZT1001");
                var sent = _trades.PddTradeDeliver(Shop(), trade, Ati, page);
                // Delivering the same trade again fails because it is no longer awaiting shipment;
                // the message contains 待发货.
                var again = _trades.PddTradeDeliver(Shop(), trade, Ati, page);

                Assert.True(precheck.Data.allowed);
                Assert.True(sent.IsSuccess, sent.Message);
                Assert.False(again.IsSuccess);
                Assert.Contains("待发货", again.Message);
                var served = Served("PDD-1", page);
                Assert.Equal(2, served.order_status);
                Assert.Equal("ZT1001", served.tracking_number);
                // 115 is also the logistics id that FulfillmentSend is given further down.
                Assert.Equal(115, served.logistics_id);
            }
        }

        [Fact]
        public void SellerNote_AndReceiverAddress_Change_OnThePlatform()
        {
            using (Start())
            {
                var page = PageCode();
                // AppStatusService.Account is static state. PddOrderNoteUpdate takes no Ati or
                // page code and runs under this account, whose token matches accounts.json.
                AppStatusService.Account = new Account { Token = "account-token" };
                var note = _trades.PddOrderNoteUpdate("PDD-1", "加急", 3, Shop());
                // Tag 3 is accepted and stored as remark_tag; tag 9 is refused.
                var badTag = _trades.PddOrderNoteUpdate("PDD-1", "x", 9, Shop());
                // The name carries a bracketed suffix, but the decrypted name read back afterwards
                // is plain "王五", so the suffix does not reach the server. CountyId comes back as
                // town_id.
                var moved = new Trade
                {
                    TradeNo = "PDD-1", ReceiverName = "王五[1234]", ReceiverMobile = "13700000003", ReceiverAddress = "古墩路3号",
                    SendState = "浙江省", SendCity = "杭州市", SendDistrict = "拱墅区", ProvinceId = 11, CityId = 1101, CountyId = 110102
                };
                var changed = _trades.PddOrderUpdateAddress(Shop(), moved, Ati, page);
                // The same object is reused for PDD-3, which is seeded with order_status 2; that
                // change is refused with 已发货.
                moved.TradeNo = "PDD-3";
                var shipped = _trades.PddOrderUpdateAddress(Shop(), moved, Ati, page);

                Assert.True(note.IsSuccess, note.Message);
                Assert.False(badTag.IsSuccess);
                Assert.True(changed.IsSuccess, changed.Message);
                Assert.False(shipped.IsSuccess);
                Assert.Contains("已发货", shipped.Message);
                var served = Served("PDD-1", page);
                Assert.Equal("加急", served.remark);
                Assert.Equal(3, served.remark_tag);
                Assert.Equal("王五", Decrypt(served.receiver_name, page));
                // The new address is built from SendState, SendCity and SendDistrict followed by
                // ReceiverAddress.
                Assert.Equal("浙江省杭州市拱墅区古墩路3号", Decrypt(served.address, page));
                Assert.Equal(110102, served.town_id);
            }
        }

        [Fact]
        public void Fulfilments_ListIncrementOne_AndSendFromARefundAddress()
        {
            // confirm_time 05-02 09:00 falls inside the list window below; updated_at 05-03 09:00
            // falls inside the increment window.
            var fulfilment = new
            {
                mall_id = Mall, fulfillment_sn = "F-1", fulfillment_status = 1, confirm_time = "2024-05-02 09:00:00",
                updated_at = "2024-05-03 09:00:00", goods_id = 600000000001L, goods_name = "杯子", receiver_name = "张三", receiver_phone = "13800000001"
            };
            var address = new { mall_id = Mall, id = 501, refund_address = "退货路1号", refund_name = "仓库", is_default = "1" };
            using (Start(null, ("pdd_fulfilments.json", new[] { fulfilment }), ("pdd_refund_addresses.json", new[] { address })))
            {
                var page = PageCode();
                // FulfillmentList takes its window as timestamp strings made by ToTimeStamp, while
                // FulfillmentListIncrement takes formatted date strings.
                var listed = _trades.FulfillmentList(new DateTime(2024, 5, 2, 8, 0, 0).ToTimeStamp().ToString(), new DateTime(2024, 5, 2, 10, 0, 0).ToTimeStamp().ToString(), 1, 10, "1", Shop(), Ati, page);
                var increment = _trades.FulfillmentListIncrement("2024-05-03 00:00:00", "2024-05-04 00:00:00", 1, 10, "", 0, Shop(), Ati, page);
                var addresses = _trades.RefundAddressList(Shop(), Ati, page);
                // The refund address id (501) is read from the list call rather than written here,
                // so the send below uses an id the server issued.
                var returnId = addresses.Data.refund_address_list_get_response.refund_address_list.Single().id.ToString();
                // "999" is not among the listed refund addresses, so this send is refused before
                // the valid one is tried.
                var badAddress = _trades.FulfillmentSend("F-1", Shop(), "115", "999", "ZT2001", Ati, page);
                var sent = _trades.FulfillmentSend("F-1", Shop(), "115", returnId, "ZT2001", Ati, page);
                var one = _trades.FulfillmentInformation("F-1", Shop(), Ati, page);

                Assert.Equal(new[] { "F-1" }, listed.Data.list_response.fulfillment_list.Select(f => f.fulfillment_sn));
                Assert.Equal(1, listed.Data.list_response.total_count);
                Assert.StartsWith("~", increment.Data.list_response.fulfillment_list.Single().receiver_name);
                Assert.False(badAddress.IsSuccess);
                Assert.True(sent.IsSuccess, sent.Message);
                // After the send, the fulfilment reads back with status 2 and the tracking number
                // that was sent.
                Assert.Equal(2, one.Data.fulfillment_info_get_response.fulfillment_info.fulfillment_status);
                Assert.Equal("ZT2001", one.Data.fulfillment_info_get_response.fulfillment_info.tracking_number);
                Assert.Equal(600000000001L, one.Data.fulfillment_info_get_response.fulfillment_info.goods_id);
            }
        }

        [Fact]
        public void Waybill_GetSavedOnTheLocalTrade_SearchTemplates_Cancel_AndMergeGroups()
        {
            // The waybill is written to the local trade table, so the schema must be ready before
            // the trade is saved.
            Db.EnsureUpToDate();
            // Range example: prefix ZT and next 5000 make the first issued waybill ZT5000;
            // quantity 2 is what the search reports.
            var range = new { mall_id = Mall, wp_code = "ZTO", wp_type = 1, branch_code = "B1", branch_name = "西湖网点", prefix = "ZT", next = 5000, quantity = 2 };
            var std = new { wp_code = "ZTO", standard_template_name = "一联单", standard_template_url = "http://t/zto", standard_waybill_type = 1 };
            using (Start(null, ("pdd_waybill_ranges.json", new[] { range }), ("pdd_std_templates.json", new[] { std })))
            {
                var shopId = Db.NewShopId();
                var trade = Db.SaveTrade(shopId, "PDD-1", ShopType.PDD);
                var template = new Template
                {
                    TemplateName = "拼多多中通", MdType = MdType.拼多多电子面单, CpCode = "ZTO", SellerId = 77, TemplateUrl = "http://t/zto",
                    DeliveryAddress = new DeliveryAddress { Name = "发货人", Mobile = "13600000000", State = "浙江省", City = "杭州市", District = "西湖区", AddressDetail = "仓库1号" }
                };

                var search = _shops.SearchPddWayBill(Shop(), "ZTO");
                var templates = _shops.PddCloudPrintStdTemplatesGet(Shop(), "ZTO");
                // PddWayBillGet changes the trade object it is given (DlyBillNo, EncryptedData)
                // and also saves the number, which the repository read on the next line confirms.
                var got = _shops.PddWayBillGet(trade, new ObservableCollection<Trade> { trade }, template, Shop());
                var saved = ObjectFactory.GetInstance<ITradeRepository>().GetTrade(shopId, "PDD-1");
                var cancel = _shops.PddWayBillCancel("ZTO", "ZT5000", Shop());
                // ZT9999 was never issued from the range, so cancelling it fails.
                var unknown = _shops.PddWayBillCancel("ZTO", "ZT9999", Shop());
                // PDD-1 and PDD-2 share receiver name, phone and address in the seed data and
                // PDD-3 differs, so the result is a single group of those two.
                var groups = _shops.PddOrderMergeShipOrderGroup(new[] { "PDD-1", "PDD-2", "PDD-3" }.Select(sn => new MergeOrderSnInfo { order_sn = sn }).ToList(), Shop());

                Assert.Equal(2, search.Data.waybill_apply_subscription_cols.Single().branch_account_cols.Single().quantity);
                Assert.Equal("http://t/zto", templates.Data.pdd_cloudprint_stdtemplates_get_response.result.datas.Single().standard_templates.Single().standard_template_url);
                Assert.True(got.IsSuccess, got.Message);
                Assert.Equal("ZT5000", trade.DlyBillNo);
                Assert.Equal("ZT5000", saved.DlyBillNo);
                Assert.False(string.IsNullOrEmpty(trade.EncryptedData));
                Assert.True(cancel.IsSuccess, cancel.Message);
                Assert.False(unknown.IsSuccess);
                Assert.Equal(new[] { "PDD-1", "PDD-2" }, groups.Data.merge_ship_order_group_response.order_group_list.Single().order_sn_list);
            }
        }

        [Fact]
        public void WaybillTypeReport_AndVirtualNumberCheck()
        {
            using (Start())
            {
                var page = PageCode();
                // Results follow the input order: PDD-1 succeeds and the unknown "NONE" fails. The
                // type "2" is then stored as PDD-1's waybill_type.
                var report = _trades.PddOpenWaybillTypeReport(Shop(), new List<string> { "PDD-1", "NONE" }, "2", Ati, page);
                // "13800000001-1234" equals PDD-1's seeded virtual_number; the bare phone does not
                // match it.
                var isVirtual = _trades.PddOpenVirtualNumberCheckRequest(Shop(), "PDD-1", "13800000001-1234");
                var notVirtual = _trades.PddOpenVirtualNumberCheckRequest(Shop(), "PDD-1", "13800000001");

                Assert.Equal(new[] { true, false }, report.Data.open_waybill_type_report_response.result_list.Select(r => r.success));
                Assert.Equal("2", Served("PDD-1", page).waybill_type);
                Assert.True(isVirtual.Data);
                Assert.False(notVirtual.Data);
            }
        }

        [Fact]
        public void Goods_InPages_AndAnExpiredSessionIsRefused()
        {
            // Three goods with ids 101–103, quantities 10, 20 and 30, and one SKU each with outer
            // ids SKU1 to SKU3.
            var goods = Enumerable.Range(1, 3).Select(i => new
            {
                mall_id = Mall, goods_id = 100 + i, goods_name = "商品" + i, is_onsale = 1, goods_quantity = 10 * i,
                sku_list = new[] { new { sku_id = 1000 + i, spec = "红色", sku_quantity = 10 * i, outer_id = "SKU" + i } }
            }).ToArray();
            var goodsService = ObjectFactory.GetInstance<GoodsService>();
            using (Start(null, ("pdd_goods.json", goods)))
            {
                // Page 2 with size 2 holds only the third good, while TotalCount still reports all
                // three.
                var second = goodsService.GetPddGoods(Shop(), 2, 2);

                Assert.True(second.IsSuccess, second.Message);
                Assert.Equal(3, second.Data.Goodsresponse.TotalCount);
                Assert.Equal("SKU3", second.Data.Goodsresponse.Goods.Single().Skus.Single().OuterId);
            }
            // A second server whose session expired a minute ago, with the same goods; the call is
            // refused and the message includes 10019.
            using (Start(DateTime.Now.AddMinutes(-1), ("pdd_goods.json", goods)))
            {
                var expired = goodsService.GetPddGoods(Shop(), 1, 2);

                Assert.False(expired.IsSuccess);
                Assert.Contains("10019", expired.Message);
            }
        }

        [Fact]
        public void Regions_ComeFromTheOpenPlatformRouter()
        {
            var regions = new[]
            {
                new { id = 1, parent_id = 0, region_name = "中国", region_type = 0 },
                new { id = 2, parent_id = 1, region_name = "北京", region_type = 1 }
            };
            using (Start(null, ("pdd_regions.json", regions)))
            {
                // PddLogisticsAddressGet takes no shop, and the list keeps the seeded order.
                var got = ObjectFactory.GetInstance<PddRegionService>().PddLogisticsAddressGet();

                Assert.True(got.IsSuccess, got.Message);
                Assert.Equal(new[] { "中国", "北京" }, got.Data.LogisticsAddressList.Select(r => r.region_name));
            }
        }

        [Fact]
        public void Shop_AuthorisedThroughTheLoginPage_GetsItsSession()
        {
            using (Start())
            {
                AppStatusService.Account = new Account { Token = "account-token" };
                // GetPddLoginInfo returns a login URL and a token. Requesting the URL with
                // code=pdd-code-1, the auth_code seeded for the mall, completes the authorisation
                // on the server. After that, the login token yields the seeded access token and
                // mall id.
                var login = _shops.GetPddLoginInfo("account-token");
                new WebClient().DownloadString(login.Data.LoginUrl + "&code=pdd-code-1");
                var session = _shops.GetPddSessionInfo(login.Data.Token, "account-token");
                // A code that never went through the login page gets no session.
                var unknown = _shops.GetPddSessionInfo("no-such-code", "account-token");

                Assert.True(session.IsSuccess, session.Message);
                Assert.Equal(Token, session.Data.AccessToken);
                Assert.Equal(Mall, session.Data.ShopId);
                Assert.False(unknown.IsSuccess);
            }
        }

        [Fact]
        public void Calls_WithoutAti_OrPageCode_AreRefused()
        {
            using (Start())
            {
                var page = PageCode();
                // A page code is issued first, so each of the two calls lacks only one value. An
                // empty Ati is refused with a message naming X-PDD-Pati, and a page code that was
                // never issued is refused with one naming PageCode.
                var noAti = _trades.GetPddCloudTrade(Shop(), "PDD-1", "", page);
                var noPage = _trades.RefundAddressList(Shop(), Ati, "not-issued");

                Assert.False(noAti.IsSuccess);
                Assert.Contains("X-PDD-Pati", noAti.Message);
                Assert.False(noPage.IsSuccess);
                Assert.Contains("PageCode", noPage.Message);
            }
        }
    }
}

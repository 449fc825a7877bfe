/*
 * Each test starts the local server with one TOP app and shop and the courier YTO, with waybill
 * numbers from prefix YT and first 1000. The data also holds one subscription of a given stock,
 * two templates, two LINK apps and the GuoGuo pickup data. The test then calls ShopService with
 * _shop, whose SessionKey, nick and SellerId match the shop record. Trades are saved through Db
 * under a shop id new to each test instance, and waybill numbers are read back through
 * ITradeRepository, so a check sees what the program stored, not the in-memory trade. The ppserver
 * collection keeps these tests from running in parallel with the other tests of that collection.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using Xunit;
using ZENRIREN.DoMain.Infrastructure.Response;
using ZENRIREN.DoMain.Model;
using ZENRIREN.DoMain.Model.Assist;
using ZENRIREN.DoMain.Model.Enum;
using ZENRIREN.DoMain.Model.Shop;
using ZENRIREN.Utility;
using ZENRIREN.Utility.Config;

namespace ZENRIREN.Tests
{
    /// <summary>
    /// Cainiao: cloud-print waybills through the TOP gateway, the LINK TMS and LPC messages, and
    /// GuoGuo door-to-door pickup, through ShopService as the program joins it, against the stand-in server;
    /// the waybill numbers are saved on trades of ppserver, the other jobs' results are read as the caller
    /// gets them.
    /// </summary>
    [Collection("ppserver")]
    public class CainiaoTests
    {
        /// <summary>
        /// A new shop id per test instance, so trades such as 7101 saved by one test are not found
        /// by another.
        /// </summary>
        readonly int _shopId = Db.NewShopId();
        readonly ITradeRepository _trades;
        /// <summary>
        /// SessionKey "sess-cn" and SellerId 3101 match top_shops.json's session and user_id, and
        /// 3101 is also the user of the pickup coupon.
        /// </summary>
        readonly BaseShop _shop = new BaseShop { ShopType = ShopType.TB, SessionKey = "sess-cn", SubTaobaoUserNick = "菜鸟店", SellerId = 3101 };

        public CainiaoTests()
        {
            BootStrapper.ConfigureDependencies();
            // Brings the database schema up to date before the repository is resolved and any
            // trade is saved.
            Db.EnsureUpToDate();
            _trades = ObjectFactory.GetInstance<ITradeRepository>();
        }

        static ShopService Shops => ObjectFactory.GetInstance<ShopService>();

        /// <summary>
        /// stock becomes the subscription's quantity, so Start(stock: 1) allows one waybill.
        /// pickupSigned becomes the shop's pickup_signed, and false makes every pickup call be
        /// refused.
        /// </summary>
        static PlatformServer.Server Start(int stock = 2, bool pickupSigned = true) => StandIn.Start(
            ("top_apps.json", new[] { new { app_key = "standin-top-key", app_secret = "standin-top-secret" } }),
            ("top_shops.json", new[] { new { session = "sess-cn", token = "tok-cn", seller_nick = "菜鸟店", user_id = 3101, expires = DateTime.Now.AddDays(30), pickup_signed = pickupSigned } }),
            ("cainiao_couriers.json", new[] { new { cp_code = "YTO", name = "圆通", prefix = "YT", first = 1000, last = 1099, unreachable = new[] { "西藏自治区" } } }),
            ("cainiao_subscriptions.json", new[]
            {
                new { seller_nick = "菜鸟店", cp_code = "YTO", cp_type = 2, branch_code = "571001", branch_name = "杭州余杭网点", quantity = stock,
                      shipp_address = new { province = "浙江省", city = "杭州市", district = "余杭区", detail = "仓库1号" } }
            }),
            ("cainiao_templates.json", new[]
            {
                new { cp_code = "YTO", standard_template_id = 101L, standard_template_name = "圆通标准模板", standard_template_url = "http://cloudprint/101", standard_waybill_type = 1L, brand_code = "" },
                new { cp_code = "YTO", standard_template_id = 102L, standard_template_name = "圆通快运", standard_template_url = "http://cloudprint/102", standard_waybill_type = 1L, brand_code = "" }
            }),
            ("cainiao_link_apps.json", new[]
            {
                new { app_key = "standin-link-key", secret_key = "standin-link-secret", resource_code = "" },
                new { app_key = "standin-lpc-key", secret_key = "standin-lpc-secret", resource_code = "standin-lpc-resource" }
            }),
            ("cainiao_pickup_services.json", new[] { new { cp_code = "YTO", service_name = "圆通上门取件", first_weight_price = 800, extra_weight_price = 200 } }),
            ("cainiao_pickup_reasons.json", new[] { new { reason_code = "R1", reason_desc = "不想寄了" } }),
            ("cainiao_pickup_coupons.json", new[] { new { user_id = 3101, coupon_id = "C1", coupon_name = "满10减2", status = "未使用", amount = 200 } }),
            ("cainiao_pickup_notices.json", new[] { new { kind = "notice", title = "春节停运", content = "2月停运", link = "" }, new { kind = "adv", title = "寄件优惠", content = "首单立减", link = "" } }));

        /// <summary>
        /// Random.Next excludes its upper bound, so TemplateId falls in 500000–899999. CpCode and
        /// SellerId match the subscription, and the delivery address repeats its shipping address.
        /// </summary>
        static Template NewTemplate() => new Template
        {
            TemplateId = new Random().Next(500000, 900000), TemplateName = "圆通云打印", CpCode = "YTO", SellerId = 3101,
            TemplateUrl = "http://cloudprint/101",
            DeliveryAddress = new DeliveryAddress { Name = "卖家", Mobile = "13900000000", Phone = "0571-1", State = "浙江省", City = "杭州市", District = "余杭区", AddressDetail = "仓库1号" }
        };

        /// <summary>
        /// Trade "7101" is saved with PrintNo "P7101" and TradeMemo "OAID-7101".
        /// </summary>
        Trade SaveTrade(string no) => Db.SaveTrade(_shopId, no, ShopType.TB, t => { t.PrintNo = "P" + no; t.TradeMemo = "OAID-" + no; });

        /// <summary>
        /// Reads the trade again from the repository, so the check sees the number the program
        /// saved.
        /// </summary>
        string SavedNumber(Trade trade) => _trades.GetTrade(_shopId, trade.TradeNo).DlyBillNo;

        /// <summary>
        /// The trade is passed both as the one to bill and as the only member of the batch.
        /// </summary>
        Response GetWaybill(Trade trade) => Shops.GetCainiaoWayBill(trade, new ObservableCollection<Trade> { trade }, NewTemplate(), _shop);

        // --- waybills through TOP ---

        [Fact]
        public void Waybill_IsSavedOnTheTrade_CountedInTheSubscriptionAndCancelled_AnEmptyStockAndAnUnknownNumberAreRefused()
        {
            // With stock 1, the first waybill takes the only unit and the second is refused for
            // lack of balance. YT9999 was never issued, so cancelling it fails with
            // WAYBILL_NOT_EXIST.
            using (Start(stock: 1))
            {
                var a = SaveTrade("7101");

                var got = GetWaybill(a);
                var exhausted = GetWaybill(SaveTrade("7102"));
                var search = Shops.SearchCainiaoWayBill(_shop, "YTO");
                var cancelled = Shops.CancelCainiaoWayBill(SavedNumber(a), "YTO", _shop);
                var unknown = Shops.CancelCainiaoWayBill("YT9999", "YTO", _shop);

                Assert.True(got.IsSuccess, got.Message);
                // The first number issued is prefix YT plus the courier's first value 1000.
                Assert.Equal("YT1000", SavedNumber(a));
                Assert.Equal("YTO", search.Data.Single().CpCode);
                // Branch code, quantity and allocated quantity: after one of one unit is taken, 0
                // are left and 1 is allocated.
                Assert.Equal(new[] { "571001:0:1" }, search.Data[0].BranchAccountCols.Select(b => b.BranchCode + ":" + b.Quantity + ":" + b.AllocatedQuantity));
                Assert.Equal("仓库1号", search.Data[0].BranchAccountCols[0].ShippAddressCols.Single().Detail);
                Assert.False(exhausted.IsSuccess);
                Assert.Contains("电子面单余额不足", exhausted.Message);
                Assert.True(cancelled.IsSuccess, cancelled.Message);
                Assert.False(unknown.IsSuccess);
                Assert.Contains("WAYBILL_NOT_EXIST", unknown.Message);
            }
        }

        [Fact]
        public void QueryByTradeCode_SavesTheNumberTheTradeAlreadyHas()
        {
            using (Start())
            {
                // The trade gets YT1000 first, and the number is then cleared and saved empty, so
                // the query below must bring it back from the server.
                Assert.True(GetWaybill(SaveTrade("7111")).IsSuccess);
                var again = _trades.GetTrade(_shopId, "7111");
                again.DlyBillNo = "";
                again.Orders = new ObservableCollection<Order>();
                Assert.True(Shops.UpdateDlyBillNoTrade(again).IsSuccess);
                var none = SaveTrade("7112");

                var response = Shops.CainiaoWaybillIiQueryByTradecodeRequest(again, new ObservableCollection<Trade> { again }, NewTemplate(), _shop);
                // Trade 7112 never had a waybill, so the query by trade code finds nothing.
                var notFound = Shops.CainiaoWaybillIiQueryByTradecodeRequest(none, new ObservableCollection<Trade> { none }, NewTemplate(), _shop);

                Assert.True(response.IsSuccess, response.Message);
                Assert.Equal("YT1000", SavedNumber(again));
                Assert.False(notFound.IsSuccess);
            }
        }

        /// <summary>
        /// Of the two YTO templates of type 1, only "圆通标准模板" is expected back. Reachability is
        /// judged per trade against the courier's unreachable provinces, and an unknown courier
        /// code fails with a message naming it.
        /// </summary>
        [Fact]
        public void StandardTemplates_DropTheLtlOnesOfType1_AndReachabilityFollowsTheCourier()
        {
            using (Start())
            {
                var trades = new ObservableCollection<Trade>
                {
                    new Trade { TradeId = 7121, ReceiverState = "浙江省", ReceiverCity = "杭州市", ReceiverAddress = "文三路1号" },
                    new Trade { TradeId = 7122, ReceiverState = "西藏自治区", ReceiverCity = "拉萨市", ReceiverAddress = "北京路1号" }
                };
                var templates = Shops.GetStdTemplates();
                var reachable = Shops.CainiaoReachableBatchjudgeRequest(trades, NewTemplate(), _shop);
                var template = NewTemplate();
                template.CpCode = "NOPE";
                var unknown = Shops.CainiaoReachableBatchjudgeRequest(trades, template, _shop);

                Assert.Equal(new[] { "圆通标准模板" }, templates.Data.Select(t => t.TemplateName));
                Assert.True(reachable.IsSuccess, reachable.Message);
                // ObjectId comes from TradeId: 7121 in 浙江省 is reachable (1), and 7122 in 西藏自治区 is
                // not (0), because that province is in the courier's unreachable list.
                Assert.Equal(new[] { "7121:1", "7122:0" }, reachable.Data.ReachableResultList.Select(r => r.ObjectId + ":" + r.Reachable));
                Assert.False(unknown.IsSuccess);
                Assert.Contains("NOPE", unknown.Message);
            }
        }

        // --- Cainiao LINK ---

        [Fact]
        public void Link_WaybillGetSearchUpdateCancel_AndPackageSubscription()
        {
            // Goes through the LINK apps instead of the TOP gateway, with the default stock of 2.
            using (Start())
            {
                var trade = SaveTrade("7131");
                var got = Shops.TmsGetCainiaoWayBill(trade, new ObservableCollection<Trade> { trade }, NewTemplate(), "sess-cn");
                var saved = _trades.GetTrade(_shopId, "7131");
                var search = Shops.TmsSearchCainiaoWayBill("YTO", "sess-cn");
                var updated = Shops.TmsUpdateCainiaoWayBill(trade, NewTemplate(), new List<Trade> { trade }, "sess-cn");
                var packed = Shops.LpcPackSub(trade, NewTemplate(), "sess-cn");
                var queried = Shops.LpcPackPubQuery(saved.DlyBillNo, "YTO");
                var cancelled = Shops.TmsCancelCainiaoWayBill(saved.DlyBillNo, "YTO", "sess-cn");
                var cancelledTwice = Shops.TmsCancelCainiaoWayBill(saved.DlyBillNo, "YTO", "sess-cn");

                Assert.True(got.IsSuccess, got.Message);
                Assert.Equal("YT1000", saved.DlyBillNo);
                // "杭州市 西湖区" is the position the server reports for the number, not the
                // subscription's 余杭区 address.
                Assert.Equal("杭州市 西湖区", saved.MailnoPosition);
                Assert.Equal("杭州余杭网点", saved.ShippingBranchName);
                Assert.Equal("YTO", search.Data.Single().cpCode);
                // With stock 2 and one waybill issued, the branch shows 1 left and 1 allocated.
                Assert.Equal(new[] { "杭州余杭网点:1:1" }, search.Data[0].branchAccountCols.Select(b => b.branchName + ":" + b.quantity + ":" + b.allocatedQuantity));
                Assert.Equal("余杭区", search.Data[0].branchAccountCols[0].shippAddressCols.Single().district);
                Assert.True(updated.IsSuccess, updated.Message);
                Assert.True(packed.IsSuccess, packed.Message);
                Assert.True(queried.IsSuccess, queried.Message);
                Assert.Equal("YT1000", queried.Data.mailNo);
                Assert.True(queried.Data.subscribed);
                Assert.Equal("张三", queried.Data.receiverName);
                Assert.True(cancelled.IsSuccess, cancelled.Message);
                // A number already cancelled cannot be cancelled again.
                Assert.False(cancelledTwice.IsSuccess);
                // YT0000 was never issued, so the package query fails.
                Assert.False(Shops.LpcPackPubQuery("YT0000", "YTO").IsSuccess);
            }
        }

        // --- GuoGuo pickup ---

        static readonly AddressLibrary Sender = new AddressLibrary { Name = "卖家", Mobile = "13900000000", State = "浙江省", City = "杭州市", District = "余杭区", AddressDetail = "仓库1号" };

        /// <summary>
        /// A pickup order is called for one trade, then read back, billed and cancelled; its id
        /// links the status, payment and cancel calls.
        /// </summary>
        [Fact]
        public void Pickup_CalledOrder_CanBeReadBackBilledAndCancelled()
        {
            using (Start())
            {
                var trades = new List<Trade> { new Trade { TradeNo = "7141", Title = "杯子", ReceiverName = "张三", ReceiverMobile = "138", ReceiverState = "浙江省", ReceiverCity = "杭州市", ReceiverAddress = "文三路1号", TradeMemo = "OAID-7141" } };
                var called = Shops.CainiaoPickupBusinessCallguoguoRequest(trades, _shop, Sender, true, false);
                var order = called.Data.Single();
                var status = Shops.CainiaoPickupBusinessOrderstatusGetRequest(order.TdOrderId, _shop);
                // The window runs from 0 to one minute ahead, in milliseconds, so the order just
                // created falls inside it.
                var bills = Shops.CainiaoPickupPaymentorderGetRequest(0, DateTime.Now.AddMinutes(1).ToTimeStampMilliseconds(), new List<string> { order.TdOrderId.ToString() }, 1, 10, _shop);
                // The batch cancel takes each order id from the trade's WuliuId, so it is set from
                // the called order first.
                trades[0].WuliuId = order.TdOrderId.ToString();
                var cancelled = Shops.CainiaoPickupBusinessOrderBatchcancelRequest(trades, _shop, "R1", "不想寄了");
                var after = Shops.CainiaoPickupBusinessOrderstatusGetRequest(order.TdOrderId, _shop);

                Assert.True(called.IsSuccess, called.Message);
                Assert.True(order.Success, order.ErrorMsg);
                Assert.Equal("7141", order.PackageId);
                Assert.Equal("YT1000", order.MailNo);
                Assert.Equal("CREATED", status.Data.OrderStatus);
                Assert.Equal("YT1000", status.Data.MailNo);
                Assert.Equal(order.TdOrderId.ToString(), bills.Data.PaymentList.Single().GuoguoOrderId);
                // The bill of one package is the service's first_weight_price of 800.
                Assert.Equal(800, bills.Data.PaymentList[0].Amount);
                Assert.Equal(order.TdOrderId, cancelled.Data.Single().TdOrderId);
                Assert.True(cancelled.Data[0].Success, cancelled.Data[0].ErrorMsg);
                Assert.Equal("CANCELLED", after.Data.OrderStatus);
                Assert.Equal("不想寄了", after.Data.CancelReason);
                // Order id 1 was never created, so its status cannot be read.
                Assert.False(Shops.CainiaoPickupBusinessOrderstatusGetRequest(1, _shop).IsSuccess);
            }
        }

        [Fact]
        public void Pickup_ServicesNoticesPricesCouponsAndReasons()
        {
            using (Start())
            {
                var trades = new List<Trade> { new Trade { TradeNo = "7151", ReceiverName = "张三", ReceiverMobile = "138", ReceiverAddress = "文三路1号" } };

                var service = Shops.CainiaoPickupBusinessUsableservicesRequest(_shop).Data.ServiceList.Single();
                Assert.Equal("YTO:圆通上门取件", service.CpCode + ":" + service.ServiceName);
                Assert.Equal("春节停运", Shops.CainiaoPickupBusinessNoticeinfoGetRequest(_shop).Data.Title);
                Assert.Equal("首单立减", Shops.CainiaoPickupBusinessAdvGetRequest(_shop).Data.Content);
                // True because Start's default writes pickup_signed as true.
                Assert.True(Shops.CainiaoPickupBusinessPrecheckRequest(_shop).Data.HasContract);
                var view = Shops.CainiaoPickupBusinessPreorderviewGetRequest(trades, _shop, Sender, 3).Data;
                // Traced as the first weight price plus the extra weight price for each unit above
                // the first: 800 + (3 − 1) × 200 = 1200.
                Assert.Equal(1200, view.TotalPrice);
                Assert.Equal("7151", view.PackageViewList.Single().PackageId);
                var coupons = Shops.CainiaoPickupBusinessCouponsGetRequest(_shop, CouponsEnum.未使用, 10, 1).Data.Data;
                // The single unused coupon in the data is C1, with amount 200.
                Assert.Equal("C1:200", coupons.CouponList.Single().CouponId + ":" + coupons.CouponList[0].Amount);
                Assert.Equal("R1", Shops.CainiaoPickupBusinessUniversalCancelreasonGetRequest(_shop).Data.Single().ReasonCode);
            }
        }

        /// <summary>
        /// With pickup_signed false in the shop record, the server refuses the pickup call and its
        /// message carries "未签约".
        /// </summary>
        [Fact]
        public void Pickup_ByASellerNotSignedUp_IsRefused()
        {
            using (Start(pickupSigned: false))
            {
                var trades = new List<Trade> { new Trade { TradeNo = "7161", ReceiverName = "张三", ReceiverMobile = "138", ReceiverAddress = "文三路1号" } };
                var called = Shops.CainiaoPickupBusinessCallguoguoRequest(trades, _shop, Sender, false, false);

                Assert.False(called.IsSuccess);
                Assert.Contains("未签约", called.Message);
            }
        }
    }
}

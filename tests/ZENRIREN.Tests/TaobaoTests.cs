using System;
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json.Linq;
using Xunit;
using ZENRIREN.DoMain.Model;
using ZENRIREN.DoMain.Model.Customers;
using ZENRIREN.DoMain.Model.Enum;
using ZENRIREN.DoMain.Model.HttpClientService;
using ZENRIREN.DoMain.Model.Shop;
using ZENRIREN.Utility;
using ZENRIREN.Utility.Config;

namespace ZENRIREN.Tests
{
    /// <summary>
    /// Taobao and Tmall (issue 12): trades, privacy, shipping, reshipping, memos, goods and regions, through
    /// TradeService, ShopService, GoodsService and RegionService as the program joins them, against the TOP
    /// gateway and the vendor's taotrade/taorefund relay of the stand-in server. Replies whose SDK class
    /// carries no list (trades, items, disputes) are read from the reply text the response keeps (Body).
    /// </summary>
    public class TaobaoTests
    {
        static readonly string Now = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");

        static string Ago(double hours) => DateTime.Now.AddHours(-hours).ToString("yyyy-MM-dd HH:mm:ss");

        readonly BaseShop _shop = new BaseShop { ShopType = ShopType.TB, SessionKey = "sess-tb", Token = "tok-tb", SubTaobaoUserNick = "tb店" };

        public TaobaoTests()
        {
            BootStrapper.ConfigureDependencies();
            AppStatusService.Account = new Account { Token = "acct-token" };
        }

        static T Service<T>() => ObjectFactory.GetInstance<T>();

        static object Trade(long tid, string status, double createdHoursAgo, double modifiedHoursAgo, string buyer, params long[] oids) => new
        {
            seller_nick = "tb店", tid, status, type = "fixed", created = Ago(createdHoursAgo), modified = Ago(modifiedHoursAgo),
            buyer_nick = buyer, receiver_name = "张三", receiver_mobile = "13812345678", receiver_state = "浙江省",
            receiver_city = "杭州市", receiver_district = "余杭区", receiver_address = "文一西路1号", oaid = "OAID-" + tid,
            seller_memo = "", seller_flag = 0,
            orders = oids.Select(o => new { oid = o, status = status == "TRADE_FINISHED" ? status : "WAIT_SELLER_SEND_GOODS", title = "杯子", num = 1 }).ToArray()
        };

        static PlatformServer.Server Start() => StandIn.Start(
            ("accounts.json", new[] { new { AccountId = 10001, Token = "acct-token" } }),
            ("top_apps.json", new[] { new { app_key = "standin-top-key", app_secret = "standin-top-secret" } }),
            ("top_shops.json", new object[]
            {
                new { session = "sess-tb", token = "tok-tb", seller_nick = "tb店", user_id = 3001, expires = DateTime.Now.AddDays(30) },
                new { session = "sess-old", token = "tok-old", seller_nick = "旧店", user_id = 3002, expires = DateTime.Now.AddDays(-1) }
            }),
            ("top_trades.json", new[]
            {
                Trade(7001, "WAIT_SELLER_SEND_GOODS", 72, 1, "买家甲", 7001),
                Trade(7002, "WAIT_SELLER_SEND_GOODS", 48, 48, "买家甲", 70021, 70022),
                Trade(7003, "TRADE_FINISHED", 24, 24, "买家乙"),
                Trade(7004, "WAIT_SELLER_SEND_GOODS", 12, 12, "买家丙", 7004)
            }),
            ("top_refunds.json", new[]
            {
                new { seller_nick = "tb店", refund_id = 1, tid = 7002, oid = 70021, status = "WAIT_SELLER_AGREE", modified = Ago(2) },
                new { seller_nick = "tb店", refund_id = 2, tid = 7003, oid = 7003, status = "SUCCESS", modified = Ago(2) }
            }),
            ("top_fenxiao_orders.json", new[]
            {
                new { seller_nick = "tb店", fenxiao_id = 8001L, status = "WAIT_SELLER_SEND_GOODS", created = Ago(5), modified = Ago(5), buyer_nick = "分销商甲",
                      receiver = new { name = "李四", mobile_phone = "13900000000", address = "上海市浦东新区1号" } }
            }),
            ("top_dealer_orders.json", new[]
            {
                new { seller_nick = "tb店", dealer_order_id = 9001L, order_status = "WAIT_FOR_SUPPLIER_DELIVER", receiver = new { name = "王五", mobile_phone = "13700000000", address = "北京市1号" } }
            }),
            ("top_items.json", new[]
            {
                new { seller_nick = "tb店", num_iid = 601L, title = "杯子", approve_status = "onsale", outer_id = "CUP", list_time = Ago(10), is_virtual = false },
                new { seller_nick = "tb店", num_iid = 602L, title = "盘子", approve_status = "onsale", outer_id = "PLATE", list_time = Ago(5), is_virtual = false },
                new { seller_nick = "tb店", num_iid = 603L, title = "碗", approve_status = "instock", outer_id = "BOWL", list_time = Ago(1), is_virtual = false }
            }),
            ("top_areas.json", new[]
            {
                new { id = 330000, type = 2, name = "浙江省", parent_id = 1, zip = "" },
                new { id = 330100, type = 3, name = "杭州市", parent_id = 330000, zip = "310000" }
            }),
            ("top_reshippings.json", new[]
            {
                new { seller_nick = "tb店", dispute_id = 5501L, bizorder_id = 7003L, status = "WAIT_SELLER_AGREE", reason = "少件", modified = Ago(3) }
            }));

        static JObject Reply(Top.Api.TopResponse response) => (JObject)JObject.Parse(response.Body).Properties().First().Value;

        static long[] Tids(Top.Api.TopResponse response) => Reply(response)["trades"].Select(t => (long)t["tid"]).ToArray();

        // --- trades ---

        [Fact]
        public void TradesByTime_ComeNewestFirst_OnePageAtATime()
        {
            using (Start())
            {
                var trades = Service<TradeService>();
                var first = trades.GetTaoBaoTradesByTime("WAIT_SELLER_SEND_GOODS", DateTime.Now.AddDays(-7), DateTime.Now, _shop, 2, 1, "tid,status");
                var second = trades.GetTaoBaoTradesByTime("WAIT_SELLER_SEND_GOODS", DateTime.Now.AddDays(-7), DateTime.Now, _shop, 2, 2, "tid,status");

                Assert.True(first.IsSuccess, first.Message);
                Assert.Equal(3, (int)Reply(first.Data)["total_results"]);
                Assert.Equal(new[] { 7004L, 7002L }, Tids(first.Data));
                Assert.Equal(new[] { 7001L }, Tids(second.Data));
            }
        }

        [Fact]
        public void IncrementalTrades_AreThoseModifiedInTheWindow()
        {
            using (Start())
            {
                var response = Service<TradeService>().GetTaoBaoTradesIncrementByTime("", DateTime.Now.AddHours(-6), DateTime.Now, _shop, 40, 1, true, "tid");

                Assert.True(response.IsSuccess, response.Message);
                Assert.Equal(new[] { 7001L }, Tids(response.Data));
                Assert.False((bool)Reply(response.Data)["has_next"]);
            }
        }

        [Fact]
        public void FullInfo_ComesWithTheBuyerDecrypted()
        {
            using (Start())
            {
                var response = Service<TradeService>().GetTaobaoTrade(_shop, 7001);

                Assert.True(response.IsSuccess, response.Message);
                Assert.Equal("张三", response.Data.ReceiverName);
                Assert.Equal("13812345678", response.Data.ReceiverMobile);
                Assert.Equal("买家甲", response.Data.BuyerNick);
                Assert.Equal("OAID-7001", response.Data.Oaid);
            }
        }

        [Fact]
        public void VendorFullInfo_AndBatch_GiveTheTradesAndTheTidsNotFound()
        {
            using (Start())
            {
                var trades = Service<TradeService>();
                var one = trades.GetTaobaoTradeDetail(7002, _shop);
                var batch = trades.GetBatchFullTrades(_shop, "7001,7004,999");

                Assert.True(one.IsSuccess, one.Message);
                Assert.Equal("张三", one.Data.ReceiverName);
                Assert.True(batch.IsSuccess, batch.Message);
                Assert.Equal(new[] { 7001L, 7004L }, batch.Data.TradeFullinfoGetResponses.Select(r => r.Trade.Tid));
                Assert.Equal(new[] { 999L }, batch.Data.NoFindTids);
            }
        }

        [Fact]
        public void TradesByBuyer_AndRefunds()
        {
            using (Start())
            {
                var trades = Service<TradeService>();
                var byBuyer = trades.GetTradesByBuyer(_shop, 1, "买家甲");
                var refunds = trades.GetTaoBaoRefundTrades("tok-tb", DateTime.Now.AddDays(-1).ToTimeStamp(), DateTime.Now.ToTimeStamp(), "WAIT_SELLER_AGREE");

                Assert.Equal(new[] { 7002L, 7001L }, Tids(byBuyer.Data));
                Assert.True(refunds.IsSuccess, refunds.Message);
                Assert.Equal(new Dictionary<long, string> { { 7002, "WAIT_SELLER_AGREE" } }, refunds.Data);
            }
        }

        [Fact]
        public void FenxiaoPurchaseOrder_AndDealerOrder()
        {
            using (Start())
            {
                var trades = Service<TradeService>();
                var purchase = trades.GetTaobaoFenxiaoTradeDetail(8001, _shop);
                var byTime = trades.GetTaoBaoFxTradesByTime("", DateTime.Now.AddDays(-1), DateTime.Now, _shop, 50, 1, "");
                var dealer = trades.GetTaobaoDealerTradeDetail("9001", _shop, "order_status,receiver");

                Assert.Equal("分销商甲", purchase.Data.BuyerNick);
                Assert.Equal("李四", purchase.Data.Receiver.Name);
                Assert.Single(byTime.Data.PurchaseOrders);
                Assert.Equal("王五", dealer.Data.Receiver.Name);
            }
        }

        // --- privacy ---

        [Fact]
        public void Privacy_DecryptExtendAndStarGroup()
        {
            using (Start())
            {
                var shops = Service<ShopService>();
                var trade = new Trade { TradeNo = "7001", TradeId = 7001, TradeMemo = "OAID-7001", ShopType = ShopType.TB, ReceiverMobile = "13812345678" };

                Assert.True(shops.TaobaoTradeDecrypt(trade, _shop).IsSuccess);
                Assert.True(shops.TaobaoSecretExtend(trade, _shop).IsSuccess);
                Assert.True(shops.TaobaoTradeSecretGroupUpdate(trade, _shop).IsSuccess);
                var group = shops.TaobaoTradeSecretGroupQuery(trade, _shop);
                Assert.True((bool)Reply(group.Data)["result"]["in_group"]);

                var other = new Trade { TradeNo = "7001", TradeMemo = "OAID-OTHER", ShopType = ShopType.TB };
                Assert.False(shops.TaobaoTradeDecrypt(other, _shop).IsSuccess);
            }
        }

        // --- shipping ---

        Trade ToShip(long tid, params string[] oids) => new Trade
        {
            TradeId = tid, TradeNo = tid.ToString(), CpCode = "YTO", DlyBillNo = "YT" + tid,
            Orders = new System.Collections.ObjectModel.ObservableCollection<Order>(oids.Select(o => new Order { OrderNo = o, DealCount = 1 }))
        };

        [Fact]
        public void OfflineSend_ShipsTheTrade_AndASecondSendIsRefused()
        {
            using (Start())
            {
                var trades = Service<TradeService>();
                var sent = trades.LogisticsOfflineSend(ToShip(7001, "7001"), _shop);
                var again = trades.LogisticsOfflineSend(ToShip(7001, "7001"), _shop);
                var shipped = trades.GetTaoBaoTrades("WAIT_BUYER_CONFIRM_GOODS", _shop, 40, 1, "tid,orders");

                Assert.True(sent.IsSuccess, sent.Message);
                Assert.False(again.IsSuccess);
                Assert.Contains("订单状态不对", again.Message);
                var order = Reply(shipped.Data)["trades"].Single()["orders"].Single();
                Assert.Equal("YT7001", (string)order["invoice_no"]);
                Assert.Equal("YTO", (string)order["logistics_company"]);
            }
        }

        [Fact]
        public void OnlineSend_DummySend_AndResend()
        {
            using (Start())
            {
                var trades = Service<TradeService>();
                var fenxiaoShop = new BaseShop { ShopType = ShopType.TBFX, SessionKey = "sess-tb", SubTaobaoUserNick = "tb店" };
                var online = trades.LogisticsOnlineSend(new Trade { TradeNo = "F1", WuliuId = "7002", CpCode = "FENGWANG", DlyBillNo = "SF1" }, fenxiaoShop);
                var dummy = trades.LogisticsDummySend(new Trade { TradeId = 7004 }, _shop);
                var resend = Service<ShopService>().LogisticsConsignResend(7002, "ZTORU", "ZT1", _shop);
                var usedNumber = Service<ShopService>().LogisticsConsignResend(7004, "ZTO", "ZT1", _shop);
                var shipped = trades.GetTaoBaoTrades("WAIT_BUYER_CONFIRM_GOODS", _shop, 40, 1, "tid,orders");

                Assert.True(online.IsSuccess, online.Message);
                Assert.True(dummy.IsSuccess, dummy.Message);
                Assert.True(resend.IsSuccess, resend.Message);
                Assert.False(usedNumber.IsSuccess);
                var orders = Reply(shipped.Data)["trades"].Single(t => (long)t["tid"] == 7002)["orders"];
                Assert.All(orders, o => Assert.Equal("ZT1", (string)o["invoice_no"]));
                Assert.All(orders, o => Assert.Equal("ZTO", (string)o["logistics_company"]));
            }
        }

        [Fact]
        public void TmallReshipping_AgreeThenConsign_AndAgreeingTwiceIsRefused()
        {
            using (Start())
            {
                var shops = Service<ShopService>();
                Assert.True(shops.TmallReshippingAgree(_shop, 5501).IsSuccess);
                Assert.False(shops.TmallReshippingAgree(_shop, 5501).IsSuccess);
                Assert.True(shops.TmallReshippingConsigngoods(_shop, 5501, "YT88", "圆通", "YTO").IsSuccess);

                var dispute = Reply(shops.TmallReshippingReceiveGet(_shop, 7003).Data)["result"]["data"].Single();
                Assert.Equal("WAIT_BUYER_RECEIVE", (string)dispute["status"]);
                Assert.Equal("YT88", (string)dispute["seller_logistic_no"]);
            }
        }

        // --- memo, goods, regions ---

        [Fact]
        public void MemoAndFlag_AreWhatTheTradeThenShows_AndABadFlagIsRefused()
        {
            using (Start())
            {
                var trades = Service<TradeService>();
                var updated = trades.TaoBaoTradeMemoUpdate(7004, "加急发货", 2, _shop);
                var badFlag = trades.TaoBaoTradeMemoUpdate(7004, "x", 9, _shop);
                var trade = Reply(trades.GetTaoBaoTrades("WAIT_SELLER_SEND_GOODS", _shop, 40, 1, "tid,seller_memo,seller_flag").Data)["trades"]
                    .Single(t => (long)t["tid"] == 7004);

                Assert.True(updated.IsSuccess, updated.Message);
                Assert.False(badFlag.IsSuccess);
                Assert.Equal("加急发货", (string)trade["seller_memo"]);
                Assert.Equal(2, (int)trade["seller_flag"]);
            }
        }

        [Fact]
        public void GoodsOnSale_AndAnItemsCode_AndTheAreas()
        {
            using (Start())
            {
                var goods = Service<GoodsService>();
                var onSale = goods.GetTaobaoOnsaleItems(_shop, 1, 40);
                var item = goods.GetTaobaoItemSeller(_shop, "603");
                var areas = Service<RegionService>().GetTaobaoAreas();

                Assert.True(onSale.IsSuccess, onSale.Message);
                Assert.Equal(new[] { 602L, 601L }, Reply(onSale.Data)["items"].Select(i => (long)i["num_iid"]));
                Assert.Equal("BOWL", (string)Reply(item.Data)["item"]["outer_id"]);
                Assert.Equal(2, areas.Data.Count);
            }
        }

        // --- branches ---

        [Fact]
        public void ExpiredSession_IsReportedWithTheGatewaysCode()
        {
            using (Start())
            {
                var expired = Service<TradeService>().GetTaobaoTrade(new BaseShop { ShopType = ShopType.TB, SessionKey = "sess-old", Token = "tok-old" }, 7001);

                Assert.False(expired.IsSuccess);
                Assert.Contains("session-expired", expired.Message);
            }
        }
    }
}

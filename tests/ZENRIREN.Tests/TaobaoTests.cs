using System;
using System.Collections.Generic;
using System.Linq;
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
    /// Taobao and Tmall: trades, privacy, shipping, reshipping, memos, goods and regions, through
    /// TradeService, ShopService, GoodsService and RegionService as the program joins them, against the TOP
    /// gateway and the vendor's taotrade/taorefund relay of the stand-in server; each reads the typed result
    /// the service hands back.
    /// </summary>
    public class TaobaoTests
    {
        static readonly string Now = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");

        /// <summary>
        /// Formats a time the given number of hours before now in the seed's date format, so seeded
        /// times stay relative to the test run; for example, Ago(12) is twelve hours back.
        /// </summary>
        static string Ago(double hours) => DateTime.Now.AddHours(-hours).ToString("yyyy-MM-dd HH:mm:ss");

        /// <summary>
        /// Matches the live entry in top_shops.json (session sess-tb, token tok-tb, nick tb店),
        /// which is what lets the gateway calls below succeed.
        /// </summary>
        readonly BaseShop _shop = new BaseShop { ShopType = ShopType.TB, SessionKey = "sess-tb", Token = "tok-tb", SubTaobaoUserNick = "tb店" };

        public TaobaoTests()
        {
            BootStrapper.ConfigureDependencies();
            AppStatusService.Account = new Account { Token = "acct-token" };
        }

        /// <summary>
        /// Resolves the service from the container that BootStrapper.ConfigureDependencies set up
        /// in the constructor.
        /// </summary>
        static T Service<T>() => ObjectFactory.GetInstance<T>();

        /// <summary>
        /// Builds one seeded trade whose OAID is "OAID-" plus the buyer, so trades of the same
        /// buyer share an OAID. Its orders take the trade's status only when the trade is
        /// TRADE_FINISHED and are otherwise WAIT_SELLER_SEND_GOODS. Passing no oids gives an empty
        /// order list, as for trade 7003.
        /// </summary>
        static object Trade(long tid, string status, double createdHoursAgo, double modifiedHoursAgo, string buyer, params long[] oids) => new
        {
            seller_nick = "tb店", tid, status, type = "fixed", created = Ago(createdHoursAgo), modified = Ago(modifiedHoursAgo),
            buyer_nick = buyer, receiver_name = "张三", receiver_mobile = "13812345678", receiver_state = "浙江省",
            receiver_city = "杭州市", receiver_district = "余杭区", receiver_address = "文一西路1号", oaid = "OAID-" + buyer,
            seller_memo = "", seller_flag = 0,
            orders = oids.Select(o => new { oid = o, status = status == "TRADE_FINISHED" ? status : "WAIT_SELLER_SEND_GOODS", title = "杯子", num = 1 }).ToArray()
        };

        /// <summary>
        /// Seeds a new server for each call. sess-old expired a day ago and backs the
        /// expired-session test. Refund 2 is SUCCESS and sits on the finished trade 7003. Item 603
        /// is instock, not onsale, and dispute 5501 belongs to trade 7003.
        /// </summary>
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
                      receiver = new { name = "李四", mobile_phone = "13900000000", state = "上海", city = "上海市", district = "浦东新区", address = "世纪大道1号" } }
            }),
            ("top_dealer_orders.json", new[]
            {
                new { seller_nick = "tb店", dealer_order_id = 9001L, order_status = "WAIT_FOR_SUPPLIER_DELIVER", receiver = new { name = "王五", mobile_phone = "13700000000", city = "北京市", address = "建国路1号" } }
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

        /// <summary>
        /// Projects trades to their tids so whole result pages can be compared by order.
        /// </summary>
        static long[] Tids(List<Top.Api.Domain.Trade> trades) => trades.Select(t => t.Tid).ToArray();

        // --- trades ---

        [Fact]
        public void TradesByTime_ComeNewestFirst_OnePageAtATime()
        {
            using (Start())
            {
                var trades = Service<TradeService>();
                // Three seeded trades wait for shipment (7001, 7002, 7004). Sorted newest-created
                // first they are 7004 (12h), 7002 (48h) and 7001 (72h), so page 1 of size 2 holds
                // 7004 and 7002.
                var first = trades.GetTaoBaoTradesByTime("WAIT_SELLER_SEND_GOODS", DateTime.Now.AddDays(-7), DateTime.Now, _shop, 2, 1, "tid,status,receiver_state,orders");
                var second = trades.GetTaoBaoTradesByTime("WAIT_SELLER_SEND_GOODS", DateTime.Now.AddDays(-7), DateTime.Now, _shop, 2, 2, "tid,status");

                Assert.True(first.IsSuccess, first.Message);
                Assert.Equal(3, first.Data.TotalResults);
                // Order follows creation time, not modification time: 7001 was modified only an
                // hour ago but still comes last.
                Assert.Equal(new[] { 7004L, 7002L }, Tids(first.Data.Trades));
                Assert.All(first.Data.Trades, t => Assert.Equal(new object[] { "WAIT_SELLER_SEND_GOODS", "浙江省" }, new object[] { t.Status, t.ReceiverState }));
                Assert.Equal(new[] { 70021L, 70022L }, first.Data.Trades[1].Orders.Select(o => o.Oid));
                // Page 2 of size 2 holds the one remaining trade, 7001, even though it asks for
                // fewer fields.
                Assert.Equal(new[] { 7001L }, Tids(second.Data.Trades));
            }
        }

        [Fact]
        public void IncrementalTrades_AreThoseModifiedInTheWindow()
        {
            using (Start())
            {
                // The window covers the last six hours. Only 7001 was modified inside it (1h ago);
                // 7004's last change was 12h ago, so it falls outside. With a page size of 40
                // there is no next page.
                var response = Service<TradeService>().GetTaoBaoTradesIncrementByTime("", DateTime.Now.AddHours(-6), DateTime.Now, _shop, 40, 1, true, "tid");

                Assert.True(response.IsSuccess, response.Message);
                Assert.Equal(new[] { 7001L }, Tids(response.Data.Trades));
                Assert.False(response.Data.HasNext);
            }
        }

        [Fact]
        public void FullInfo_ComesWithTheBuyerDecrypted()
        {
            using (Start())
            {
                var response = Service<TradeService>().GetTaobaoTrade(_shop, 7002);
                var trade = response.Data;

                Assert.True(response.IsSuccess, response.Message);
                Assert.Equal(new object[] { 7002L, "WAIT_SELLER_SEND_GOODS", "fixed", "OAID-买家甲" }, new object[] { trade.Tid, trade.Status, trade.Type, trade.Oaid });
                Assert.Equal(new[] { "张三", "13812345678", "买家甲" }, new[] { trade.ReceiverName, trade.ReceiverMobile, trade.BuyerNick });
                Assert.Equal(new[] { "浙江省", "杭州市", "余杭区", "文一西路1号" }, new[] { trade.ReceiverState, trade.ReceiverCity, trade.ReceiverDistrict, trade.ReceiverAddress });
                // Trade 7002 was created 48 hours ago; the range of one hour either side absorbs
                // the time between seeding and this check.
                Assert.InRange(DateTime.Parse(trade.Created), DateTime.Now.AddHours(-49), DateTime.Now.AddHours(-47));
                Assert.Equal(new[] { 70021L, 70022L }, trade.Orders.Select(o => o.Oid));
                Assert.All(trade.Orders, o => Assert.Equal(new object[] { "杯子", 1L, "WAIT_SELLER_SEND_GOODS" }, new object[] { o.Title, o.Num, o.Status }));
            }
        }

        [Fact]
        public void VendorFullInfo_AndBatch_GiveTheTradesAndTheTidsNotFound_WhoseReceiversThenDecrypt()
        {
            using (Start())
            {
                var trades = Service<TradeService>();
                var one = trades.GetTaobaoTradeDetail(7002, _shop);
                // The tid 999 is not seeded, so it must come back in NoFindTids while 7001 and
                // 7004 come back as full trades in the order asked.
                var batch = trades.GetBatchFullTrades(_shop, "7001,7004,999");
                var receivers = Service<ShopService>().TaobaoTradesDecrypt(batch.Data.TradeFullinfoGetResponses, _shop);

                Assert.True(one.IsSuccess, one.Message);
                Assert.Equal(new[] { "张三", "浙江省", "WAIT_SELLER_SEND_GOODS" }, new[] { one.Data.ReceiverName, one.Data.ReceiverState, one.Data.Status });
                Assert.Equal(2, one.Data.Orders.Count);
                Assert.True(batch.IsSuccess, batch.Message);
                Assert.Equal(new[] { 7001L, 7004L }, batch.Data.TradeFullinfoGetResponses.Select(r => r.Trade.Tid));
                Assert.Equal(new[] { 999L }, batch.Data.NoFindTids);
                Assert.True(receivers.IsSuccess, receivers.Message);
                // The decrypted receivers carry their tids as strings, in the same order as the
                // batch responses passed in.
                Assert.Equal(new[] { "7001", "7004" }, receivers.Data.Select(r => r.Tid));
                Assert.All(receivers.Data, r => Assert.Equal(new[] { "张三", "13812345678", "杭州市" }, new[] { r.Name, r.Mobile, r.City }));
            }
        }

        [Fact]
        public void TradesByBuyer_AndRefunds()
        {
            using (Start())
            {
                var trades = Service<TradeService>();
                // 买家甲 bought 7001 (created 72h ago) and 7002 (created 48h ago), so newest first
                // gives 7002 then 7001.
                var byBuyer = trades.GetTradesByBuyer(_shop, 1, "买家甲");
                // Both refunds changed 2 hours ago, inside the one-day window, so only the status
                // filter keeps refund 2 (SUCCESS) out. The result maps tid to refund status.
                var refunds = trades.GetTaoBaoRefundTrades("tok-tb", DateTime.Now.AddDays(-1).ToTimeStamp(), DateTime.Now.ToTimeStamp(), "WAIT_SELLER_AGREE");

                Assert.Equal(new[] { 7002L, 7001L }, Tids(byBuyer.Data.Trades));
                Assert.All(byBuyer.Data.Trades, t => Assert.Equal("WAIT_SELLER_SEND_GOODS", t.Status));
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
                // Purchase 8001 and dealer order 9001 are the only entries in their seed files.
                // The by-time query with an empty status over the last day finds the purchase
                // created 5 hours ago.
                var purchase = trades.GetTaobaoFenxiaoTradeDetail(8001, _shop);
                var byTime = trades.GetTaoBaoFxTradesByTime("", DateTime.Now.AddDays(-1), DateTime.Now, _shop, 50, 1, "");
                var dealer = trades.GetTaobaoDealerTradeDetail("9001", _shop, "order_status,receiver");

                Assert.Equal(new object[] { 8001L, "WAIT_SELLER_SEND_GOODS", "分销商甲" }, new object[] { purchase.Data.FenxiaoId, purchase.Data.Status, purchase.Data.BuyerNick });
                Assert.Equal(new[] { "李四", "上海", "上海市", "浦东新区", "世纪大道1号" },
                    new[] { purchase.Data.Receiver.Name, purchase.Data.Receiver.State, purchase.Data.Receiver.City, purchase.Data.Receiver.District, purchase.Data.Receiver.Address });
                Assert.Equal(1, byTime.Data.TotalResults);
                Assert.Equal(8001L, byTime.Data.PurchaseOrders.Single().FenxiaoId);
                Assert.Equal(new object[] { 9001L, "WAIT_FOR_SUPPLIER_DELIVER", "王五", "北京市" },
                    new object[] { dealer.Data.DealerOrderId, dealer.Data.OrderStatus, dealer.Data.Receiver.Name, dealer.Data.Receiver.City });
            }
        }

        // --- privacy ---

        [Fact]
        public void Privacy_DecryptExtendAndStarGroup()
        {
            using (Start())
            {
                var shops = Service<ShopService>();
                // The buyer's OAID travels in TradeMemo here. Decryption finds 7001's receiver
                // only when that OAID matches the seeded one.
                var trade = new Trade { TradeNo = "7001", TradeId = 7001, TradeMemo = "OAID-买家甲", ShopType = ShopType.TB, ReceiverMobile = "13812345678" };

                var receiver = shops.TaobaoTradeDecrypt(trade, _shop);
                Assert.True(receiver.IsSuccess, receiver.Message);
                Assert.Equal(new[] { "张三", "13812345678", "浙江省", "余杭区", "文一西路1号" },
                    new[] { receiver.Data.Name, receiver.Data.Mobile, receiver.Data.State, receiver.Data.District, receiver.Data.AddressDetail });
                var extended = shops.TaobaoSecretExtend(trade, _shop).Data;
                Assert.Equal(new object[] { 7001L, "OAID-买家甲" }, new object[] { extended.OrderId, extended.Oaid });
                // The group update has to run before the query, which then reports the trade in
                // the group with the receiver's mobile.
                Assert.True(shops.TaobaoTradeSecretGroupUpdate(trade, _shop).IsSuccess);
                var group = shops.TaobaoTradeSecretGroupQuery(trade, _shop).Data.Result;
                Assert.True(group.InGroup);
                Assert.Equal(new[] { "13812345678" }, group.MobileList);

                // An OAID that no seeded trade carries makes decryption fail.
                var other = new Trade { TradeNo = "7001", TradeMemo = "OAID-OTHER", ShopType = ShopType.TB };
                Assert.False(shops.TaobaoTradeDecrypt(other, _shop).IsSuccess);
            }
        }

        [Fact]
        public void OaidMerge_GivesTheWaitingTradesOfOneReceiver()
        {
            using (Start())
            {
                // 7001 and 7002 share 买家甲's OAID, while 7004 belongs to 买家丙, so only the first two
                // can be merged onto one receiver.
                var merge = Service<ShopService>().GetTaoBaoTopOaidMerge(new[] { 7001, 7002, 7004 }
                    .Select(t => new Top.Api.Request.TopOaidMergeRequest.OrderMergeDomain { Tid = t.ToString(), Oaid = t == 7004 ? "OAID-买家丙" : "OAID-买家甲" }).ToList(), _shop);

                Assert.True(merge.IsSuccess, merge.Message);
                Assert.Equal(new[] { "7001", "7002" }, merge.Data);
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
                // ToShip(7001, "7001") sends carrier YTO with waybill YT7001, one order and a
                // count of 1. The second send of the same trade finds it already shipped.
                var sent = trades.LogisticsOfflineSend(ToShip(7001, "7001"), _shop);
                var again = trades.LogisticsOfflineSend(ToShip(7001, "7001"), _shop);
                var shipped = trades.GetTaoBaoTrades("WAIT_BUYER_CONFIRM_GOODS", _shop, 40, 1, "tid,orders");

                Assert.True(sent.IsSuccess, sent.Message);
                Assert.False(again.IsSuccess);
                Assert.Contains("订单状态不对", again.Message);
                // After the send, 7001 is the only trade waiting for the buyer to confirm, and its
                // single order shows the waybill and carrier it was shipped with.
                var order = shipped.Data.Trades.Single().Orders.Single();
                Assert.Equal(new[] { "YT7001", "YTO", "WAIT_BUYER_CONFIRM_GOODS" }, new[] { order.InvoiceNo, order.LogisticsCompany, order.Status });
            }
        }

        [Fact]
        public void MergedShipment_Assemble_ReportsThePlatformsAnswer()
        {
            using (var server = Start())
            {
                // Builds a trade with one order whose OrderNo equals the trade number; that is all
                // the assemble call is given here.
                Trade Merged(string no) => new Trade { TradeNo = no, Orders = new System.Collections.ObjectModel.ObservableCollection<Order> { new Order { OrderNo = no } } };
                var shops = Service<ShopService>();
                var accepted = shops.FulfillmentOrderAssemble(Merged("7001"), new List<Trade> { Merged("7001"), Merged("7004") }, _shop);
                // 9999 is not a seeded trade, so this group is refused.
                var refused = shops.FulfillmentOrderAssemble(Merged("7001"), new List<Trade> { Merged("7001"), Merged("9999") }, _shop);

                Assert.True(accepted.IsSuccess, accepted.Message);
                Assert.False(refused.IsSuccess);
                Assert.Equal("7001", (string)server.Store.Top.Assembles.Single()["group_id"]);
            }
        }

        [Fact]
        public void OnlineSend_DummySend_AndResend()
        {
            using (Start())
            {
                var trades = Service<TradeService>();
                // A TBFX shop that reuses the live session. The online send reaches trade 7002
                // through WuliuId rather than TradeNo.
                var fenxiaoShop = new BaseShop { ShopType = ShopType.TBFX, SessionKey = "sess-tb", SubTaobaoUserNick = "tb店" };
                var online = trades.LogisticsOnlineSend(new Trade { TradeNo = "F1", WuliuId = "7002", CpCode = "FENGWANG", DlyBillNo = "SF1" }, fenxiaoShop);
                var dummy = trades.LogisticsDummySend(new Trade { TradeId = 7004 }, _shop);
                // Resends 7002 with the new waybill ZT1. Number ZT1 is then used again for 7004 in
                // the next call, and that second call is refused.
                var resend = Service<ShopService>().LogisticsConsignResend(7002, "ZTORU", "ZT1", _shop);
                var usedNumber = Service<ShopService>().LogisticsConsignResend(7004, "ZTO", "ZT1", _shop);
                var shipped = trades.GetTaoBaoTrades("WAIT_BUYER_CONFIRM_GOODS", _shop, 40, 1, "tid,orders");

                Assert.True(online.IsSuccess, online.Message);
                Assert.True(dummy.IsSuccess, dummy.Message);
                Assert.True(resend.IsSuccess, resend.Message);
                Assert.False(usedNumber.IsSuccess);
                // 7002's orders show the resend's waybill ZT1 in place of SF1 from the online
                // send.
                Assert.All(shipped.Data.Trades.Single(t => t.Tid == 7002).Orders, o => Assert.Equal(new[] { "ZT1", "ZTO" }, new[] { o.InvoiceNo, o.LogisticsCompany }));
            }
        }

        [Fact]
        public void TmallReshipping_AgreeThenConsign_AndAgreeingTwiceIsRefused()
        {
            using (Start())
            {
                var shops = Service<ShopService>();
                // Dispute 5501 is the only one seeded, and it belongs to trade 7003.
                var disputeId = shops.TmallReshippingReceiveGet(_shop, 7003).Data.Result.Data.Single().DisputeId;
                var agreed = shops.TmallReshippingAgree(_shop, disputeId);
                Assert.Equal(new object[] { 5501L, "WAIT_SELLER_CONSIGN" }, new object[] { agreed.Data.Result.Data.DisputeId, agreed.Data.Result.Data.Status });
                // The first agree moved the dispute to WAIT_SELLER_CONSIGN, so a second agree is
                // refused.
                Assert.False(shops.TmallReshippingAgree(_shop, disputeId).IsSuccess);
                // Consigning the agreed dispute moves it on to WAIT_BUYER_RECEIVE. The re-read
                // below shows the waybill and carrier name stored with it.
                Assert.Equal("WAIT_BUYER_RECEIVE", shops.TmallReshippingConsigngoods(_shop, disputeId, "YT88", "圆通", "YTO").Data.Result.Data.Status);

                var dispute = shops.TmallReshippingReceiveGet(_shop, 7003).Data.Result.Data.Single();
                Assert.Equal(new object[] { 7003L, "WAIT_BUYER_RECEIVE", "YT88", "圆通" }, new object[] { dispute.BizorderId, dispute.Status, dispute.SellerLogisticNo, dispute.SellerLogisticName });
            }
        }

        // --- memo, goods, regions ---

        [Fact]
        public void MemoAndFlag_AreWhatTheTradeThenShows_AndABadFlagIsRefused()
        {
            using (Start())
            {
                var trades = Service<TradeService>();
                // Memo "加急发货" with flag 2 is accepted. The next call, with flag 9, is refused, and
                // the read-back confirms that its memo "x" did not overwrite the first one.
                var updated = trades.TaoBaoTradeMemoUpdate(7004, "加急发货", 2, _shop);
                var badFlag = trades.TaoBaoTradeMemoUpdate(7004, "x", 9, _shop);
                var trade = trades.GetTaoBaoTrades("WAIT_SELLER_SEND_GOODS", _shop, 40, 1, "tid,seller_memo,seller_flag").Data.Trades.Single(t => t.Tid == 7004);

                Assert.True(updated.IsSuccess, updated.Message);
                Assert.False(badFlag.IsSuccess);
                Assert.Equal(new object[] { "加急发货", 2L }, new object[] { trade.SellerMemo, trade.SellerFlag });
            }
        }

        [Fact]
        public void GoodsOnSale_AndAnItemsCode()
        {
            using (Start())
            {
                var goods = Service<GoodsService>();
                // Of the three items only 601 and 602 are onsale. 602 was listed 5 hours ago and
                // 601 10 hours ago, so 602 comes first.
                var onSale = goods.GetTaobaoOnsaleItems(_shop, 1, 40);
                // Looking up a single item by its id also finds 603, even though it is instock and
                // so missing from the onsale list.
                var item = goods.GetTaobaoItemSeller(_shop, "603");

                Assert.True(onSale.IsSuccess, onSale.Message);
                Assert.Equal(2, onSale.Data.TotalResults);
                Assert.Equal(new[] { 602L, 601L }, onSale.Data.Items.Select(i => i.NumIid));
                Assert.Equal(new[] { "盘子", "PLATE", "onsale" }, new[] { onSale.Data.Items[0].Title, onSale.Data.Items[0].OuterId, onSale.Data.Items[0].ApproveStatus });
                Assert.Equal(new object[] { 603L, "BOWL", false }, new object[] { item.Data.Item.NumIid, item.Data.Item.OuterId, item.Data.Item.IsVirtual });
            }
        }

        [Fact]
        public void TaobaoAreas_ComeWithTheirIdLevelNameAndParent()
        {
            using (Start())
            {
                var areas = Service<RegionService>().GetTaobaoAreas();

                Assert.True(areas.IsSuccess, areas.Message);
                var city = areas.Data.Single(a => a.Id == 330100);
                Assert.Equal(new object[] { 3L, "杭州市", 330000L, "310000" }, new object[] { city.Type, city.Name, city.ParentId, city.Zip });
                // The areas come back ordered by id, province before city.
                Assert.Equal(new[] { 330000L, 330100L }, areas.Data.Select(a => a.Id));
            }
        }

        // --- branches ---

        [Fact]
        public void ExpiredSession_IsReportedWithTheGatewaysCode()
        {
            using (Start())
            {
                // sess-old expired a day ago in top_shops.json. The failure message has to carry
                // the gateway's error code.
                var expired = Service<TradeService>().GetTaobaoTrade(new BaseShop { ShopType = ShopType.TB, SessionKey = "sess-old", Token = "tok-old" }, 7001);

                Assert.False(expired.IsSuccess);
                Assert.Contains("session-expired", expired.Message);
            }
        }
    }
}

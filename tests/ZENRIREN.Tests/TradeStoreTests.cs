/*
 * Saves trades and their order lines through the repositories that BootStrapper registers, then
 * checks reads, updates, filters, paging, archiving and empty results against them. SaveTrade
 * builds each trade with fixed times, a 10.5 refund figure and one order line for each
 * comma-separated item. Each test gets a fresh shop id, and filters name that shop, so rows from
 * other tests never match. Filters are raw SQL text passed straight to the repository methods.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Xunit;
using ZENRIREN.DoMain.Model;
using ZENRIREN.DoMain.Model.Enum;
using ZENRIREN.DoMain.Model.Shop;
using ZENRIREN.Utility.Config;

namespace ZENRIREN.Tests
{
    /// <summary>
    /// The local trade store: trades with their order lines in ppserver, taken from the container
    /// that BootStrapper fills, and ShopService's save steps over it. Each test uses a shop id of its own.
    /// </summary>
    [Collection("ppserver")]
    public class TradeStoreTests
    {
        readonly ITradeRepository _trades;
        readonly IOrderRepository _orders;
        readonly IHistoryTradeRepository _history;
        readonly int _shop = Db.NewShopId();
        /// <summary>
        /// This counts per instance, so TradeIds for shop 7 run 7001, 7002 and so on, and they stay
        /// unique while a test saves fewer than 1000 trades.
        /// </summary>
        int _nextTrade;

        public TradeStoreTests()
        {
            BootStrapper.ConfigureDependencies();
            Db.EnsureUpToDate();
            _trades = ObjectFactory.GetInstance<ITradeRepository>();
            _orders = ObjectFactory.GetInstance<IOrderRepository>();
            _history = ObjectFactory.GetInstance<IHistoryTradeRepository>();
        }

        /// <summary>
        /// Items is split on commas: "杯子,盘子" gives two order lines, with OrderNo values T9-SAVE-杯子
        /// and T9-SAVE-盘子, and OrderNumbers is set to 2.
        /// </summary>
        Trade SaveTrade(string no, string items = "a", ShipStatusEnum ship = ShipStatusEnum.未发货)
        {
            var trade = new Trade
            {
                TradeId = _shop * 1000L + ++_nextTrade,
                ShopId = _shop, TradeNo = no, ShopType = ShopType.JD,
                PayTime = new DateTime(2024, 5, 1, 10, 0, 0), CreatedTime = new DateTime(2024, 5, 1, 9, 0, 0),
                ComplateTime = new DateTime(2024, 5, 1), ConsignTime = new DateTime(2024, 5, 1), LastUpdateTime = new DateTime(2024, 5, 1),
                BuyerName = "buyer-" + no, ReceiverName = "张三", ReceiverState = "浙江省", ReceiverCity = "杭州市",
                ReceiverAddress = "西湖区一号", SellerRecvRefund = 10.5, ShipStatus = ship,
                DlyBillStatus = StatusEnum.未打印, ShipBillStatus = StatusEnum.未打印, TradeStatus = TradeStatus.WaitSellerSendGoods,
                OrderNumbers = items.Split(',').Length,
            };
            // The trade is stored first, and its order lines are then added against its TradeId.
            Assert.True(_trades.Add(trade));
            foreach (var item in items.Split(','))
                Assert.True(_orders.Add(new Order { TradeId = trade.TradeId, OrderNo = no + "-" + item, ItemName = item, DealCount = 1, DealPrice = 5.25 }));
            return trade;
        }

        // --- the jobs ---

        [Fact]
        public void SavedTrade_ComesBackFromTheStore_WithItsOrders()
        {
            var saved = SaveTrade("T9-SAVE", "杯子,盘子");

            var found = _trades.GetTrade(_shop, "T9-SAVE");
            var orders = _orders.FindAll(found.TradeId);

            Assert.Equal(saved.TradeId, found.TradeId);
            Assert.Equal("张三", found.ReceiverName);
            Assert.Equal(TradeStatus.WaitSellerSendGoods, found.TradeStatus);
            Assert.Equal(new[] { "杯子", "盘子" }, orders.Select(o => o.ItemName).OrderBy(n => n).ToArray());
            Assert.Equal(5.25, orders[0].DealPrice);
        }

        [Fact]
        public void Search_WithAFilter_FindsAndCountsTheMatchingTrades()
        {
            SaveTrade("T9-S1");
            SaveTrade("T9-S2", "b", ShipStatusEnum.已发货);
            // The filter includes its own leading "where", and ShipStatus is compared as the
            // enum's integer value.
            var filter = string.Format(" where ShopId={0} and ShipStatus={1}", _shop, (int)ShipStatusEnum.未发货);

            Assert.Equal(new[] { "T9-S1" }, _trades.GetTrades(filter).Select(t => t.TradeNo));
            Assert.Equal(new[] { "T9-S1" }, _trades.GetTradesForFilter(filter));
            Assert.Equal(1, _trades.GetTradeCount(filter));
            // Only T9-S1 matches, so the price sum is its single SellerRecvRefund of 10.5.
            Assert.Equal(10.5, _trades.GetTradesForPrice(filter));
            var day = new DateTime(2024, 5, 1); // the trades were created at 9:00 on the report's last day
            // The report covers both trades, shipped or not: 10.5 + 10.5 = 21.0.
            Assert.Equal(21.0, _trades.GeTradesForReport(new List<string> { _shop.ToString() }, day, day).Single().Price);
        }

        [Fact]
        public void Updates_ThroughShopServiceAndTheStore_AreReadBack()
        {
            var trade = SaveTrade("T9-UPD");
            var shop = ObjectFactory.GetInstance<ShopService>();

            trade.ReceiverAddress = "滨江区二号";
            trade.Memo1 = "轻放";
            // Each step below writes its own set of fields. The final read-back proves that every
            // set was stored and that no later update reset an earlier one.
            Assert.True(shop.UpdateTrade(trade).IsSuccess);
            trade.DlyBillNo = "YT100200300";
            trade.SellerRemark = "加急";
            Assert.True(shop.UpdateDlyBillNoTrade(trade).IsSuccess);
            trade.DlyBillStatus = StatusEnum.已打印;
            Assert.True(_trades.UpdatePrintStatus(trade));
            trade.ShipStatus = ShipStatusEnum.已发货;
            Assert.True(_trades.UpdateDeliveryTrade(trade));
            var order = _orders.FindAll(trade.TradeId).Single();
            order.DlyBillNo = "YT100200300";
            Assert.True(shop.UpdateOrder(order).IsSuccess);

            var found = _trades.GetTrade(_shop, "T9-UPD");
            Assert.Equal("滨江区二号", found.ReceiverAddress);
            Assert.Equal("轻放", found.Memo1);
            Assert.Equal("YT100200300", found.DlyBillNo);
            Assert.Equal("加急", found.SellerRemark);
            Assert.Equal(StatusEnum.已打印, found.DlyBillStatus);
            Assert.Equal(ShipStatusEnum.已发货, found.ShipStatus);
            Assert.Equal("YT100200300", _orders.FindBy(trade.TradeId, order.OrderNo).DlyBillNo);
        }

        [Fact]
        public void MergedTrades_ShareOneWaybill_AndASplitTradeIsFlagged()
        {
            var a = SaveTrade("T9-M1");
            var b = SaveTrade("T9-M2");
            // Both trades get the same waybill and print number. This is how merged trades are
            // linked, so one filter on DlyBillNo finds both.
            a.DlyBillNo = b.DlyBillNo = "SF0001";
            a.PrintNo = b.PrintNo = "P1";
            Assert.True(_trades.UpdateTradeForAssociation(a));
            Assert.True(_trades.UpdateTradeForAssociation(b));
            // UpdateTradeStatus stores IsDemo for b only; a, which was not passed, stays false.
            b.IsDemo = true;
            Assert.True(_trades.UpdateTradeStatus(b));

            var merged = _trades.GetTrades(" where ShopId=" + _shop + " and DlyBillNo='SF0001'");
            Assert.Equal(2, merged.Count);
            Assert.True(_trades.GetTrade(_shop, "T9-M2").IsDemo);
            Assert.False(_trades.GetTrade(_shop, "T9-M1").IsDemo);
        }

        [Fact]
        public void TradeMovedToHistory_IsFoundThere_AndNoLongerAmongTheOpenOnes()
        {
            var trade = SaveTrade("T9-HIS");

            // The trade is copied into history before it is removed, so the row always exists in
            // one of the two stores.
            Assert.True(_history.Add(new HistoryTrade
            {
                TradeId = trade.TradeId, ShopId = _shop, TradeNo = trade.TradeNo, ShopType = trade.ShopType,
                PayTime = trade.PayTime, CreatedTime = trade.CreatedTime, ComplateTime = trade.ComplateTime,
                ConsignTime = trade.ConsignTime, LastUpdateTime = trade.LastUpdateTime,
                ReceiverName = trade.ReceiverName, ShipStatus = ShipStatusEnum.已发货, TradeStatus = TradeStatus.TradeFinished,
            }));
            Assert.True(_trades.RemoveTrade(trade.TradeId));

            Assert.Null(_trades.GetTrade(_shop, "T9-HIS"));
            Assert.Equal(0, _trades.GetTradeCount(" where ShopId=" + _shop));
            var archived = _history.GetTrade(_shop, "T9-HIS");
            Assert.Equal("张三", archived.ReceiverName);
            Assert.Equal(TradeStatus.TradeFinished, archived.TradeStatus);
            Assert.Equal(1, _history.GetTradeCount(" where ShopId=" + _shop));
            Assert.True(_history.Exists(trade.TradeId));
            // The report's CreateTime comes back as yyyy-MM-dd text for the day the trade was
            // created.
            Assert.Equal("2024-05-01", _history.GeTradesForReport(new List<string> { _shop.ToString() }, trade.CreatedTime.Date, trade.CreatedTime.Date).Single().CreateTime);
        }

        // --- the branches the searches rest on ---

        [Fact]
        public void Filter_WithoutWhere_GetsOneAdded_AndALimitPagesTheRows()
        {
            SaveTrade("T9-P1");
            SaveTrade("T9-P2");
            SaveTrade("T9-P3");

            // The filter has no "where", yet all three trades are counted, so the repository adds
            // the keyword.
            Assert.Equal(3, _trades.GetTradeCount(" ShopId=" + _shop));
            // "limit 1,2" skips one row and takes two, which after sorting by TradeNo leaves P2
            // and P3.
            var page = _trades.GetTrades(" where ShopId=" + _shop + " order by TradeNo limit 1,2");
            Assert.Equal(new[] { "T9-P2", "T9-P3" }, page.Select(t => t.TradeNo));
        }

        [Fact]
        public void GetTradesOfAShop_LeavesOutDeletedTrades()
        {
            SaveTrade("T9-D1");
            var deleted = SaveTrade("T9-D2");
            // The TradeId is passed as text. A trade marked this way is left out of
            // GetTrades(shopId), though it is still stored.
            Assert.True(_trades.UpdateTradeEnable(deleted.TradeId.ToString(), true));

            Assert.Equal(new[] { "T9-D1" }, _trades.GetTrades(_shop).Select(t => t.TradeNo));
        }

        [Fact]
        public void Searches_WithNoMatch_GiveEmptyResults()
        {
            var filter = " where ShopId=" + _shop;

            Assert.Empty(_trades.GetTrades(filter));
            Assert.Empty(_trades.GetTradesForFilter(filter));
            Assert.Equal(0, _trades.GetTradeCount(filter));
            // With no matching rows, the price sum is 0.0 rather than a failure.
            Assert.Equal(0.0, _trades.GetTradesForPrice(filter));
            Assert.Empty(_trades.GetTrades(_shop));
            Assert.Empty(_history.GetTrades(filter));
        }

        [Fact]
        public void UnknownTradeNumbers_FindNothing_AndUpdateNothing()
        {
            // This trade was never saved, and its TradeId sits outside the 1–998 range that
            // SaveTrade's counter reaches in one test.
            var unknown = new Trade { TradeId = _shop * 1000L + 999, ShopId = _shop, TradeNo = "T9-NONE" };

            // This is the overload that takes only a trade number; the text "T9-NONE-" plus the
            // shop id matches nothing.
            Assert.Null(_trades.GetTrade("T9-NONE-" + _shop));
            Assert.Null(_trades.GetTrade(_shop, "T9-NONE"));
            Assert.False(_trades.Exists(_shop, "T9-NONE"));
            Assert.Null(_history.GetTrade(_shop, "T9-NONE"));
            Assert.Null(_orders.FindBy(unknown.TradeId, "T9-NONE-a"));
            Assert.Empty(_orders.FindAll(unknown.TradeId));
            // Updating a trade that is not stored reports failure.
            Assert.False(ObjectFactory.GetInstance<ShopService>().UpdateTrade(unknown).IsSuccess);
        }
    }
}

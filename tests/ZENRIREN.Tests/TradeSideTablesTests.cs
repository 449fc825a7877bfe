/*
 * Checks the trade-attribute, trade-detail and pickup-detail tables and the filter and area-filter
 * histories through TradeService, ShopService and FiliterHistoryService, backed by a real database
 * brought up to date in the constructor. Each test is a sequence of add, read, update and delete
 * calls on one key, with success or failure checked at every step. The tests also pin the
 * differing answers for a missing row: GetTradeAttr fails, while GetTradeDetail and
 * GetGuoGuoDetail succeed with null data. Membership in the "ppserver" collection keeps these
 * tests from running in parallel with the other tests in that collection.
 */
using System;
using System.Linq;
using Xunit;
using ZENRIREN.DoMain.Model;
using ZENRIREN.DoMain.Model.Customers;
using ZENRIREN.DoMain.Model.Enum;
using ZENRIREN.DoMain.Model.Shop;
using ZENRIREN.Utility.Config;

namespace ZENRIREN.Tests
{
    /// <summary>
    /// The trade side tables (J07: trade attributes, trade details, pickup details) and the filter and
    /// area-filter histories (J08), through the services BootStrapper joins.
    /// </summary>
    [Collection("ppserver")]
    public class TradeSideTablesTests
    {
        public TradeSideTablesTests()
        {
            BootStrapper.ConfigureDependencies();
            // The schema must be current before any service touches the side tables.
            Db.EnsureUpToDate();
        }

        /// <summary>
        /// Sets every time field to one fixed second, so a value read back can be compared exactly;
        /// only the trade number and DeliveryCps vary between calls.
        /// </summary>
        static TradeAttr Attr(long tradeNo, string cps)
        {
            var time = new DateTime(2020, 5, 6, 7, 8, 9);
            return new TradeAttr { TradeNo = tradeNo, CutoffMinutes = 30, ThreePlTiming = true, CollectTime = time, EsDate = time, DeliveryCps = cps, DeliveryTime = time, SignTime = time, ErpHold = "0", TmallDelivery = true, EsTime = 2, CnService = "cn", SendTime = time };
        }

        [Fact]
        public void TradeAttr_AddInsertsThenUpdates_AndIsDeletedOneByOneOrByList()
        {
            var service = ObjectFactory.GetInstance<TradeService>();
            // The trade is expected to have no attribute row before the first add.
            Assert.False(service.ExistsTradeAttr(7001).IsSuccess);

            Assert.True(service.AddTradeAttr(Attr(7001, "YTO")).IsSuccess);
            Assert.True(service.ExistsTradeAttr(7001).IsSuccess);
            var stored = service.GetTradeAttr(7001).Data;
            Assert.Equal(new object[] { 30L, true, new DateTime(2020, 5, 6, 7, 8, 9), "YTO", true, 2, "cn" },
                new object[] { stored.CutoffMinutes, stored.ThreePlTiming, stored.SignTime, stored.DeliveryCps, stored.TmallDelivery, stored.EsTime, stored.CnService });

            // Adding for an existing trade number overwrites the row, changing DeliveryCps from
            // YTO to ZTO, instead of failing.
            Assert.True(service.AddTradeAttr(Attr(7001, "ZTO")).IsSuccess); // an existing row is updated
            Assert.Equal("ZTO", service.GetTradeAttr(7001).Data.DeliveryCps);
            Assert.True(service.Update(Attr(7001, "STO")).IsSuccess);
            Assert.Equal("STO", service.GetTradeAttr(7001).Data.DeliveryCps);
            // Unlike AddTradeAttr, Update fails when no row exists for the trade.
            Assert.False(service.Update(Attr(7099, "STO")).IsSuccess);

            Assert.True(service.DeleteTradeAttr(7001).IsSuccess);
            var missing = service.GetTradeAttr(7001);
            Assert.False(missing.IsSuccess);
            Assert.Null(missing.Data);

            service.AddTradeAttr(Attr(7002, "A"));
            service.AddTradeAttr(Attr(7003, "B"));
            // Deletes several rows at once from a comma-separated list of trade numbers.
            Assert.True(service.DeleteTradeAttrs("7002,7003").IsSuccess);
            Assert.False(service.ExistsTradeAttr(7003).IsSuccess);
        }

        [Fact]
        public void TradeDetail_IsStoredUpdatedAndDeleted_AndATradeHasOnlyOne()
        {
            var service = ObjectFactory.GetInstance<ShopService>();
            var detail = new TradeDetail { TradeId = 7101, ReceiverName = "李四", ReceiverMobile = "13900000000", ReceiverPhone = "010-1", ReceiverState = "浙江省", ReceiverCity = "杭州市", ReceiverDistrict = "西湖区", ReceiverAddress = "文三路1号" };

            Assert.True(service.AddTradeDetail(detail).IsSuccess);
            // A second add for the same TradeId is refused; a trade holds at most one detail row.
            Assert.False(service.AddTradeDetail(detail).IsSuccess);
            Assert.Equal("文三路1号", service.GetTradeDetail(7101).Data.ReceiverAddress);

            detail.ReceiverAddress = "文一路2号";
            detail.ReceiverCity = "宁波市";
            Assert.True(service.UpdateTradeDetail(detail).IsSuccess);
            var stored = service.GetTradeDetail(7101).Data;
            Assert.Equal(new[] { "李四", "13900000000", "010-1", "浙江省", "宁波市", "西湖区", "文一路2号" },
                new[] { stored.ReceiverName, stored.ReceiverMobile, stored.ReceiverPhone, stored.ReceiverState, stored.ReceiverCity, stored.ReceiverDistrict, stored.ReceiverAddress });

            Assert.True(service.DeleteTradeDetail(7101).IsSuccess);
            var missing = service.GetTradeDetail(7101);
            // Reading a deleted detail still succeeds, but returns null data.
            Assert.True(missing.IsSuccess);
            Assert.Null(missing.Data);
        }

        [Fact]
        public void PickupDetail_IsStoredReadAndDeleted()
        {
            var service = ObjectFactory.GetInstance<ShopService>();

            Assert.True(service.AddGuoGuoDetail(new GuoGuoDetail { TradeId = 7201, TdOrderId = 88001, CpCode = "YUNDA", MailNo = "YD1", PrintData = "{\"data\":1}" }).IsSuccess);

            var stored = service.GetGuoGuoDetail(7201).Data;
            Assert.Equal(new object[] { 88001L, "YUNDA", "YD1", "{\"data\":1}" }, new object[] { stored.TdOrderId, stored.CpCode, stored.MailNo, stored.PrintData });
            Assert.True(service.DeleteGuoGuoDetail(7201).IsSuccess);
            Assert.Null(service.GetGuoGuoDetail(7201).Data);
            // Deleting a pickup detail that is already gone fails.
            Assert.False(service.DeleteGuoGuoDetail(7201).IsSuccess);
        }

        [Fact]
        public void FilterHistory_IsStoredListedByTypeAndRemoved()
        {
            var service = ObjectFactory.GetInstance<FiliterHistoryService>();
            var created = new DateTime(2021, 1, 2, 3, 4, 5);
            var goods = new FiliterHistory { FiliterType = FiliterTypeEnum.商品关键字, FiliterName = "红色", FiliterValue = "color=red", Created = created };
            var trade = new FiliterHistory { FiliterType = FiliterTypeEnum.订单关键字, FiliterName = "待发货", FiliterValue = "state=1", Created = created };

            Assert.True(service.AddFiliterHistory(goods).IsSuccess);
            Assert.True(service.AddFiliterHistory(trade).IsSuccess);
            // Each add assigns an id back to the object passed in, and the second add's id is
            // larger than the first.
            Assert.True(goods.Id > 0 && trade.Id > goods.Id);

            var listed = service.GetFiliterHistorysByFiliterType(FiliterTypeEnum.商品关键字).Data.Single(h => h.Id == goods.Id);
            Assert.Equal(new object[] { "红色", "color=red", created }, new object[] { listed.FiliterName, listed.FiliterValue, listed.Created });
            // Listing by type keeps the goods-keyword entry and leaves out the trade-keyword one,
            // while the full list holds both.
            Assert.DoesNotContain(service.GetFiliterHistorysByFiliterType(FiliterTypeEnum.商品关键字).Data, h => h.Id == trade.Id);
            Assert.Contains(service.GetFiliterHistorys().Data, h => h.Id == trade.Id);

            Assert.True(service.RemoveFiliterHistory(goods).IsSuccess);
            Assert.DoesNotContain(service.GetFiliterHistorys().Data, h => h.Id == goods.Id);
            // Removing the same history entry twice fails the second time.
            Assert.False(service.RemoveFiliterHistory(goods).IsSuccess);
        }

        [Fact]
        public void AreaFilterHistory_IsStoredListedAndRemoved()
        {
            var service = ObjectFactory.GetInstance<TradeService>();
            var history = new AreaFilterHistory { Name = "偏远地区", Filter = "新疆,西藏", CreateTime = new DateTime(2022, 2, 3, 4, 5, 6) };

            Assert.True(service.AddAreaFilterHistory(history).IsSuccess);
            // The add writes the new id back onto the object, which the following read and remove
            // depend on.
            Assert.True(history.Id > 0);

            var stored = service.GetAreaFilterHistorys().Data.Single(h => h.Id == history.Id);
            Assert.Equal(new object[] { "偏远地区", "新疆,西藏", history.CreateTime }, new object[] { stored.Name, stored.Filter, stored.CreateTime });
            Assert.True(service.RemoveAreaFilterHistory(history).IsSuccess);
            Assert.DoesNotContain(service.GetAreaFilterHistorys().Data, h => h.Id == history.Id);
            // As with filter histories, removing an entry a second time fails.
            Assert.False(service.RemoveAreaFilterHistory(history).IsSuccess);
        }
    }
}

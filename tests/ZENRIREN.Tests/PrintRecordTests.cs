/*
 * Checks the print, delivery and revoke record services against the database, which the
 * constructor brings up to date before the services are fetched. Print writes one print record
 * with fixed carrier, printer and template values and fails the test at once if the write is not
 * confirmed. Each test uses trade numbers and print times of its own, so counts and time-window
 * searches see only that test's rows.
 */
using System;
using System.Linq;
using Xunit;
using ZENRIREN.DoMain.Model;
using ZENRIREN.DoMain.Model.Enum;
using ZENRIREN.DoMain.Model.Shop;
using ZENRIREN.Utility;
using ZENRIREN.Utility.Config;

namespace ZENRIREN.Tests
{
    /// <summary>
    /// Print records (J05), delivery and revoke records (J06), through the services BootStrapper joins.
    /// </summary>
    [Collection("ppserver")]
    public class PrintRecordTests
    {
        readonly PrintRecordService _service;

        public PrintRecordTests()
        {
            BootStrapper.ConfigureDependencies();
            // This runs before any service is resolved, so the record tables exist before the
            // first write.
            Db.EnsureUpToDate();
            _service = ObjectFactory.GetInstance<PrintRecordService>();
        }

        /// <summary>
        /// PrintType is stored as the MdType name in text, which is the form that the type lists in
        /// the searches below quote.
        /// </summary>
        void Print(string tradeNo, string dlyBillNo, MdType type, int shopId, DateTime printTime)
        {
            var added = _service.AddPrintRecord(new PrintRecord { TradeNo = tradeNo, DlyBillNo = dlyBillNo, PrintType = type.ToString(), ShopId = shopId, PrintTime = printTime, CpCode = "YTO", Printer = "P1", TemplateName = "圆通" });
            Assert.True(added.IsSuccess && added.Data, added.Message); // prints back to back, often within one millisecond
        }

        [Fact]
        public void PrintRecord_IsStoredAndReadByTrade_MarkedRevoked_AndRemoved()
        {
            var time = new DateTime(2003, 3, 3, 10, 20, 30);
            Print("PR-1", "YT001", MdType.电子面单, 3, time);
            for (int i = 0; i < 20; i++) Print("PR-2", "YT002", MdType.电子面单, 3, time); // each gets an id of its own

            var stored = _service.GetPrintRecords("PR-1").Data.Single();
            // Corp was never set, yet it is read back as "未知", and IsRevoke starts as false.
            Assert.Equal(new object[] { "YT001", "电子面单", 3, time, "YTO", "未知", false },
                new object[] { stored.DlyBillNo, stored.PrintType, stored.ShopId, stored.PrintTime, stored.CpCode, stored.Corp, stored.IsRevoke });

            Assert.True(_service.UpdatePrintRecordForIsRevoke("PR-1").IsSuccess);
            Assert.True(_service.GetPrintRecords("PR-1").Data.Single().IsRevoke);
            // The record is already revoked by trade number, but revoking it again through the
            // record object still reports success.
            Assert.True(_service.UpdatePrintRecordForIsRevoke(stored).IsSuccess);
            // An unknown trade number gives failure, not an empty success.
            Assert.False(_service.UpdatePrintRecordForIsRevoke("PR-none").IsSuccess);

            Assert.True(_service.RemovePrintRecord("PR-1").IsSuccess);
            Assert.Empty(_service.GetPrintRecords("PR-1").Data);
            // Nothing is left to remove, so the second removal fails.
            Assert.False(_service.RemovePrintRecord("PR-1").IsSuccess);
        }

        [Fact]
        public void PrintRecordSearches_GroupByBillAndTrade_FilterByTypeShopAndTime_AndCount()
        {
            var day = new DateTime(2002, 2, 2, 9, 0, 0);
            Print("PS-A", "BILL-A", MdType.电子面单, 21, day);
            Print("PS-A", "BILL-A", MdType.电子面单, 21, day.AddMinutes(1)); // a reprint
            Print("PS-A", "", MdType.发货单, 21, day.AddMinutes(2));
            Print("PS-B", "BILL-B", MdType.普通面单, 22, day.AddMinutes(3));
            Print("PS-C", "BILL-C", MdType.电子面单, 21, day.AddDays(2));
            // The window is one hour on either side of the first print, so the PS-C record two
            // days later falls outside it.
            long start = day.AddHours(-1).ToTimeStamp(), end = day.AddHours(1).ToTimeStamp();

            // Takes a quoted, comma-separated list of trade numbers. A trade with no records is
            // missing from the dictionary rather than set to 0.
            var counts = _service.GetPrintRecordCount("'PS-A','PS-B','PS-none'").Data;
            Assert.Equal(2, counts["PS-A"]); // the invoice (发货单) is not counted
            Assert.Equal(1, counts["PS-B"]);
            Assert.False(counts.ContainsKey("PS-none"));
            // Restricted to 电子面单, PS-A counts 1, although both of its waybill prints have that
            // type and the unfiltered count gives 2.
            Assert.Equal(1, _service.GetPrintRecordCount("'PS-A'", MdType.电子面单).Data["PS-A"]);
            // The filter has no "where", and it counts all three PS-A rows, including the invoice.
            Assert.Equal(3, _service.GetPrintRecordCountByFilter("TradeNo='PS-A'").Data);

            // This call takes the full clause, including "where" and "group by". Count then
            // carries the number of rows in the group: the print and the reprint of BILL-A give 2.
            var billA = _service.GetPrintRecordsByFilter("where TradeNo='PS-A' and DlyBillNo<>'' group by DlyBillNo").Data.Single();
            Assert.Equal(2, billA.Count);

            var byShop = _service.GetPrintRecordsByPrintTime(start, end, "'电子面单','普通面单','发货单'", 21).Data.ToList();
            Assert.Equal("BILL-A", byShop.Single().DlyBillNo); // no empty bill, no other shop, no other day
            Assert.Equal(2, byShop.Single().Count);
            // The only 普通面单 record belongs to shop 22, so filtering by shop 21 leaves nothing.
            Assert.Empty(_service.GetPrintRecordsByPrintTime(start, end, "'普通面单'", 21).Data);
            // Without a shop id, the MdType overload returns records from every shop.
            Assert.Equal(new[] { "BILL-B" }, _service.GetPrintRecordsByPrintTime(start, end, MdType.普通面单).Data.Select(r => r.DlyBillNo));
            Assert.Empty(_service.GetPrintRecordsByPrintTime(start, end, MdType.普通面单, 21).Data);

            // Removes records printed before the given time, so only PS-C, printed two days after
            // the first print, is left.
            Assert.True(_service.RemovePrintRecordWithTime(day.AddDays(1).ToTimeStamp()).IsSuccess);
            Assert.Equal(1, _service.GetPrintRecordCountByFilter("TradeNo like 'PS-%'").Data);
        }

        [Fact]
        public void DeliveryAndRevokeRecords_AreStoredAndReadByTrade()
        {
            var deliveries = ObjectFactory.GetInstance<DeliveryRecordService>();
            var time = new DateTime(2004, 4, 4, 8, 30, 0);
            Assert.True(deliveries.AddDeliveryRecord(new DeliveryRecord { TradeNo = "DR-1", DeliveryTime = time, DeliveryType = DeliveryType.重复发货, DlyBillNo = "SF1", DeliveryLogistics = "顺丰", Momo = "补发" }).IsSuccess);

            var delivery = deliveries.GetDeliveryRecords("DR-1").Data.Single();
            // DeliveryDesc was never set and comes back as an empty string.
            Assert.Equal(new object[] { time, DeliveryType.重复发货, "SF1", "顺丰", "补发", "" },
                new object[] { delivery.DeliveryTime, delivery.DeliveryType, delivery.DlyBillNo, delivery.DeliveryLogistics, delivery.Momo, delivery.DeliveryDesc });
            Assert.Empty(deliveries.GetDeliveryRecords("DR-none").Data);

            var revokes = ObjectFactory.GetInstance<RevokeRecordService>();
            Assert.True(revokes.AddRevokeRecord(new RevokeRecord { TradeNo = "RV-1", RevokeTime = time, DlyBillNo = "ZT9", TemplateName = "中通" }).IsSuccess);

            var revoke = revokes.GetRevokeRecords("RV-1").Data.Single();
            // CpCode and Corp were never set and both come back as "未知".
            Assert.Equal(new object[] { time, "ZT9", "中通", "未知", "未知" },
                new object[] { revoke.RevokeTime, revoke.DlyBillNo, revoke.TemplateName, revoke.CpCode, revoke.Corp });
            // An unknown trade gives an empty list, not a failure.
            Assert.Empty(revokes.GetRevokeRecords("RV-none").Data);
        }
    }
}

/*
 * Each test starts the Douyin platform server through Start with JSON fixtures and calls the
 * services inside a using block, so the server stops when the test ends. The fixtures cover apps,
 * shops, orders, logistics, products, regions, after-sales and relay notices. Tests check the
 * service results, and where an order was changed they also read it back through Detail as the
 * server then reports it. Token belongs to fixture shop 1001, which owns orders 6901 to 6903, and
 * the second fixture shop has an expired token for the error case. The waybill test also saves
 * trades to the local store under _localShop and reads them back through ITradeRepository.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using Xunit;
using ZENRIREN.DoMain.Model;
using ZENRIREN.DoMain.Model.Assist;
using ZENRIREN.DoMain.Model.douyin;
using ZENRIREN.DoMain.Model.Enum;
using ZENRIREN.DoMain.Model.Shop;
using ZENRIREN.Utility.Config;

namespace ZENRIREN.Tests
{
    /// <summary>
    /// Douyin: trades, decrypt, refunds and notices, waybills saved on the trade, shipping, memos,
    /// goods and regions through TradeService, ShopService, GoodsService and DyRegionService against the
    /// stand-in's Douyin handlers (the open platform and the vendor's Douyin relay).
    /// </summary>
    [Collection("ppserver")]
    public class DouyinTests
    {
        const long ShopId = 1001;
        const string Token = "dy-at-1001";
        /// <summary>
        /// SkuId and RoomId sit only on each order's first sku line; the second line has SkuId + 1
        /// and room 0, so asserts on sku_id and room_id can tell the two lines apart.
        /// </summary>
        const long SkuId = 1786543210987654321, RoomId = 7301234567890123456;
        /// <summary>
        /// xUnit builds a new instance for each test, so each test draws its own local shop id and
        /// saves its local trades under it.
        /// </summary>
        readonly int _localShop = Db.NewShopId();

        readonly TradeService _trades;
        readonly ShopService _shops;

        public DouyinTests()
        {
            // This must run before either GetInstance call, because ObjectFactory resolves the
            // services from the container that this call fills.
            BootStrapper.ConfigureDependencies();
            _trades = ObjectFactory.GetInstance<TradeService>();
            _shops = ObjectFactory.GetInstance<ShopService>();
        }

        /// <summary>
        /// ShopIdent "1001" and the default token match the fixture shop that owns the orders, so
        /// shop-based calls and token-based calls reach the same orders.
        /// </summary>
        static BaseShop Shop(string token = Token) => new BaseShop { ShopType = ShopType.DY, ShopIdent = ShopId.ToString(), SessionKey = token, SellerId = 9 };

        /// <summary>
        /// Each sub-order id is the order id plus "01" or "02"; for example, 6901 gives 690101,
        /// which is the id the after-sale fixture refers to. The line amounts 5000 + 4900 add up to
        /// the order_amount of 9900. Only status 3 gets the awaiting-shipment description.
        /// </summary>
        static object Order(string id, int status, long created, string name, string tel, string detail) => new
        {
            shop_id = ShopId, order_id = id, order_status = status, order_status_desc = status == 3 ? "待发货" : "待付款",
            create_time = created, update_time = created, order_amount = 9900, post_receiver = name, post_tel = tel,
            post_addr = new { province = new { id = "31", name = "上海市" }, city = new { id = "310100", name = "上海市" }, detail },
            sku_order_list = new[]
            {
                new { order_id = id + "01", product_id = 3001, product_name = "保温杯", sku_id = SkuId, room_id = RoomId, item_num = 1, order_amount = 5000 },
                new { order_id = id + "02", product_id = 3002, product_name = "杯套", sku_id = SkuId + 1, room_id = 0L, item_num = 1, order_amount = 4900 }
            }
        };

        /// <summary>
        /// Quantity sets how many waybill numbers the netsite range holds, counting up from start
        /// 1001 with prefix "7530". The first number handed out is therefore "75301001", and with
        /// quantity 1 a second request finds the range used up. Orders 6901 and 6902 are in status
        /// 3, order 6903 is in status 1, and shop 1002's token expired a day before the server
        /// starts.
        /// </summary>
        static PlatformServer.Server Start(int quantity = 2) => StandIn.Start(
            ("douyin_apps.json", new[] { new { app_key = "standin-dy-key", app_secret = "standin-dy-secret" } }),
            ("douyin_shops.json", new object[]
            {
                new { shop_id = ShopId, shop_name = "抖店", access_token = Token, expires_at = DateTime.Now.AddDays(1) },
                new { shop_id = 1002, shop_name = "过期店", access_token = "dy-old", expires_at = DateTime.Now.AddDays(-1) }
            }),
            ("douyin_orders.json", new[]
            {
                Order("6901", 3, 1700000000, "张三", "13812345678", "世纪大道100号"),
                Order("6902", 3, 1700003600, "李四", "13900001111", "建国路1号"),
                Order("6903", 1, 1700007200, "王五", "13700002222", "文三路2号")
            }),
            ("douyin_companies.json", new[] { new { id = 15, name = "中通快递", code = "zhongtong" }, new { id = 12, name = "顺丰速运", code = "shunfeng" } }),
            ("douyin_waybill_ranges.json", new[]
            {
                new { shop = ShopId.ToString(), cp_code = "zhongtong", company = "中通快递", netsite_code = "ZT01", netsite_name = "中通浦东", prefix = "7530",
                      start = 1001, quantity, extra = new { sort_code = "300-A01", package_center_code = "021", package_center_name = "上海转运中心" } }
            }),
            ("douyin_templates.json", new[] { new { logistics_code = "zhongtong", template_infos = new[] { new { template_id = 1, template_code = "zt76", template_name = "中通一联单" } } } }),
            ("douyin_products.json", new[] { new { shop_id = ShopId, product_id = 3001, name = "保温杯" }, new { shop_id = ShopId, product_id = 3002, name = "杯套" } }),
            ("douyin_regions.json", new object[]
            {
                new { code = 31, father_code = 0, level = "province", name = "上海市" },
                new { code = 310100, father_code = 31, level = "city", name = "上海市" },
                new { code = 310115, father_code = 310100, level = "district", name = "浦东新区" }
            }),
            ("douyin_aftersales.json", new[]
            {
                new { shop_id = ShopId, order_id = "690101", pid = "6901", aftersale_id = 7101, status = "PENDING_MERCHANT_USER", apply_time = "2023-11-15 10:00:00",
                      refund_status = 1, reason_desc = "不想要了", aftersale_items = new[] { new { product_id = 3001, num = 1, refund_amount = 5000 } } }
            }),
            ("douyin_address_notices.json", new object[]
            {
                new { pid = "6901", shopId = "1001", post_receiver = "张三", post_tel = "13812345678", post_addr = new { province = new { id = "31", name = "上海市" }, detail = "世纪大道200号" } },
                new { pid = "6902", shopId = "1001" }
            }),
            ("douyin_refund_tags.json", new[] { new { pid = "6901", shopId = "1001", tag = 1, aftersaleId = 7101 }, new { pid = "6902", shopId = "1001", tag = 2, aftersaleId = 7102 } }));

        /// <summary>
        /// Reads an order as the server currently holds it, so tests can check the effects of
        /// shipping, memo and stock-up calls, not only the results those calls returned.
        /// </summary>
        DouYinTrade Detail(string id) => _trades.GetDouyinOrderDetail(Token, id).Data.shop_order_detail;


        [Fact]
        public void Trades_ComeInPagesByStatusAndTime_WithTheReceiverEncrypted_AndDecrypt()
        {
            using (Start())
            {
                // The filter keeps only status 3, which matches 6901 and 6902, so total is 2 while
                // each page of size "1" holds one order. Page "0" returns 6902, the order created
                // 3600 seconds later, so create_time sorts newest first, and page "1" returns
                // 6901.
                var first = _trades.GetDouYinSearchList(Token, "2023-11-14 00:00:00", "2023-11-16 00:00:00", "0", "1", "create_time", null, "3");
                var second = _trades.GetDouYinSearchList(Token, "2023-11-14 00:00:00", "2023-11-16 00:00:00", "1", "1", "create_time", null, "3");
                var detail = Detail("6901");
                // The encrypted fields come from the order detail, keyed by the order id as
                // auth_id. Batch decrypt returns the full phone number, while the sensitive call
                // returns the masked receiver name.
                var plain = _trades.DouYinOrderBatchDecrypt(new List<CipherInfos> { new CipherInfos { auth_id = "6901", cipher_text = detail.encrypt_post_tel } }, Token);
                var masked = _trades.DouYinOrderBatchSensitive(new List<CipherInfos> { new CipherInfos { auth_id = "6901", cipher_text = detail.encrypt_post_receiver } }, Token);

                Assert.True(first.IsSuccess, first.Message);
                Assert.Equal(2, first.Data.total);
                Assert.Equal("6902", first.Data.shop_order_list.Single().order_id);
                Assert.Equal(RoomId, first.Data.shop_order_list.Single().sku_order_list.First().room_id);
                Assert.Equal("6901", second.Data.shop_order_list.Single().order_id);
                // The detail's plain post_tel field is already masked, keeping the first three and
                // the last four digits.
                Assert.Equal("138****5678", detail.post_tel);
                Assert.Equal("13812345678", plain.Data.Single().decrypt_text);
                Assert.Equal("张*", masked.Data.Single().decrypt_text);
            }
        }

        [Fact]
        public void AnExpiredToken_AndAnErrorCode_AreReported()
        {
            using (Start())
            {
                // Shop 1002's token expired a day before the server started, so the search fails
                // with the platform's access-token-expired code in its message.
                var expired = _trades.GetDouYinSearchList("dy-old", null, null, "0", "10", "create_time", null);
                // No order "404" exists in the fixtures, so the detail call reports failure
                // instead of returning an empty order.
                var missing = _trades.GetDouyinOrderDetail(Token, "404");

                Assert.False(expired.IsSuccess);
                Assert.Contains("access-token-expired", expired.Message);
                Assert.False(missing.IsSuccess);
            }
        }

        [Fact]
        public void Refunds_AndTheRelaysNotices_AreRead_AndSaved()
        {
            using (Start())
            {
                // The date window covers after-sale 7101, whose refund item of 5000 becomes the
                // process detail's refund_total_amount.
                var refunds = _shops.DouYinRefundListSearch(new DateTime(2023, 11, 1), new DateTime(2023, 12, 1), Shop());
                var process = _trades.GetRefundProcessDetail(Token, "6901");
                // Both relay address notices for shop "1001" are read. The first carries the new
                // address, while the second carries only its ids.
                var notices = _shops.GetAddressChangeTrades("1001");
                // Saving order 6901's notice removes it from the relay, so the next read for the
                // shop finds only the 6902 notice.
                var saved = _shops.SaveAddressChangeTrades("6901");
                var left = _shops.GetAddressChangeTrades("1001");
                // Only the refund tag with value 2 is returned, which is order 6902's tag; 6901's
                // tag 1 is left out.
                var tagged = _shops.GetRefundTrades("1001", 2);
                // Order "404" has no refund tag, so the save reports failure.
                var unknown = _shops.SaveRefundTradesForTag("404");

                Assert.True(refunds.IsSuccess, refunds.Message);
                Assert.Equal(7101, refunds.Data.Data.aftersale_list.Single().aftersale_id);
                Assert.Equal(5000, process.Data.refund_total_amount);
                Assert.Equal(7101, process.Data.process_info.aftersale_id);
                Assert.Equal(2, notices.Data.Count);
                Assert.Equal("6901", notices.Data[0].pid);
                Assert.Equal("1001", notices.Data[0].shopId);
                Assert.Equal("世纪大道200号", notices.Data[0].post_addr.detail);
                Assert.True(saved.IsSuccess, saved.Message);
                Assert.Single(left.Data);
                Assert.Equal("6902", tagged.Data.Single().pid);
                Assert.False(unknown.IsSuccess);
            }
        }

        /// <summary>
        /// The receiver name and mobile are set to #-wrapped text on the saved trade. The order
        /// numbers match fixture orders so the waybill request can find them on the platform.
        /// </summary>
        Trade SaveTrade(string no) => Db.SaveTrade(_localShop, no, ShopType.DY, t => { t.ReceiverName = "#5byg5LiJ#"; t.ReceiverMobile = "#MTM4MTIzNDU2Nzg=#"; });

        /// <summary>
        /// Random.Next excludes its upper bound, so ids fall in 500000–899999, and each call gives
        /// a fresh template. CpCode "ZTO" is the local code, while the fixtures use "zhongtong".
        /// </summary>
        Template NewTemplate() => new Template
        {
            TemplateId = new Random().Next(500000, 900000), TemplateName = "中通抖音", CpCode = "ZTO", SellerId = 9,
            DeliveryAddress = new DeliveryAddress { Name = "卖家", Mobile = "13900000000", State = "上海市", City = "上海市", District = "浦东新区", AddressDetail = "张江路1号" }
        };

        [Fact]
        public void Waybills_AreTakenFromTheNetsite_SavedOnTheTrade_AndCancelled()
        {
            // A range of one number lets the first trade get a waybill and makes the second
            // request fail.
            using (Start(quantity: 1))
            {
                var a = SaveTrade("6901");
                var b = SaveTrade("6902");
                var companies = _shops.GetDouyinLogisticsCompanyList(Token);
                var templates = _shops.DouYinLogisticsTemplateListRequest(Token);

                var got = _shops.DouyinWayBillGet(a, new ObservableCollection<Trade> { a }, NewTemplate(), Shop(), Shop(), false);
                // The range's only number is already taken, so this fails with the platform's
                // balance-shortage message.
                var spent = _shops.DouyinWayBillGet(b, new ObservableCollection<Trade> { b }, NewTemplate(), Shop(), Shop(), false);
                var site = _shops.DouYinLogisticsListShopNetsite(Token, "zhongtong");
                var saved = ObjectFactory.GetInstance<ITradeRepository>().GetTrade(_localShop, "6901");
                var cancelled = _shops.DouyinWayBillCancel("ZTO", saved.DlyBillNo, Shop());
                // The same number was cancelled on the previous line, so a second cancel fails.
                var again = _shops.DouyinWayBillCancel("ZTO", saved.DlyBillNo, Shop());

                Assert.Contains(companies.Data, c => c.code == "zhongtong");
                Assert.Equal("zt76", templates.Data.data.template_data.Single().template_infos.Single().template_code);
                Assert.True(got.IsSuccess, got.Message);
                Assert.Equal("75301001", saved.DlyBillNo);
                Assert.Equal("300-A01", saved.RouteCode);
                Assert.NotEmpty(a.EncryptedData);
                Assert.False(spent.IsSuccess);
                Assert.Contains("余额不足", spent.Message);
                Assert.Equal("ZT01", site.Data.netsites.Single().netsite_code);
                Assert.True(cancelled.IsSuccess, cancelled.Message);
                Assert.False(again.IsSuccess);
            }
        }

        [Fact]
        public void Shipping_Memo_AndStockUp_ChangeTheOrderOnThePlatform()
        {
            using (Start())
            {
                // Order 6902 is stocked up here before it ships as multiple packs below.
                var stocked = _shops.DouYinStockUp(Token, "6902");
                // Company id "15" and code "zhongtong" match the fixture company. Shipping moves
                // 6901 from status 3 to 4, so the repeat call on the next line fails.
                var shipped = _shops.DouyinLogisticsAdd(Token, "6901", "15", "中通快递", "ZT1", "zhongtong");
                var twice = _shops.DouyinLogisticsAdd(Token, "6901", "15", "中通快递", "ZT1", "zhongtong");
                var edited = _shops.DouyinOrderLogisticsEdit("SF", "SF2", "6901", Shop());
                // OrderNo joins the trade number and the sub-order id with "_". Each line brings
                // its own tracking number, and the detail lists them in line order.
                var multi = _shops.DouyinLogisticsAddMultiPack(Token, "15", "中通快递", "zhongtong", new Trade
                {
                    TradeNo = "6902",
                    Orders = new ObservableCollection<Order>
                    {
                        new Order { OrderNo = "6902_690201", DealCount = 1, DlyBillNo = "ZT3" },
                        new Order { OrderNo = "6902_690202", DealCount = 1, DlyBillNo = "ZT4" }
                    }
                });
                // Order 6903 is in status 1 (unpaid), so shipping it fails.
                var unpaid = _shops.DouyinLogisticsAddSinglePack(Token, "15", "中通快递", "zhongtong",
                    new Trade { TradeNo = "6903", DlyBillNo = "ZT5", Orders = new ObservableCollection<Order> { new Order { OrderNo = "690301", DealCount = 1 } } });
                var memo = _trades.DouyinAddOrderRemark("6903", "加急", true, 1, Shop());
                var unstarred = _trades.DouyinAddOrderRemark("6902", "备注", false, 1, Shop());

                Assert.True(stocked.IsSuccess, stocked.Message);
                Assert.True(shipped.IsSuccess, shipped.Message);
                Assert.False(twice.IsSuccess);
                Assert.True(edited.IsSuccess, edited.Message);
                Assert.True(multi.IsSuccess, multi.Message);
                Assert.False(unpaid.IsSuccess);
                Assert.True(memo.IsSuccess, memo.Message);
                // The detail is read only after all the changes above, so it shows their combined
                // effect on order 6901.
                var first = Detail("6901");
                Assert.Equal(4, first.order_status);
                Assert.Equal("SF2", first.logistics_info.Single().tracking_no);
                Assert.Equal("shunfeng", first.logistics_info.Single().company);
                Assert.Equal(SkuId, first.logistics_info.Single().product_info.First().sku_id);
                Assert.Equal(new[] { "ZT3", "ZT4" }, Detail("6902").logistics_info.Select(l => l.tracking_no));
                Assert.Equal("加急", Detail("6903").seller_words);
                Assert.Equal(5, Detail("6903").seller_remark_stars);
                Assert.True(unstarred.IsSuccess, unstarred.Message);
                Assert.Equal(0, Detail("6902").seller_remark_stars);
            }
        }

        [Fact]
        public void Goods_AndRegions_FromThePlatform()
        {
            using (Start())
            {
                // The total counts both fixture products, while the one product returned is the
                // second, 3002.
                var goods = ObjectFactory.GetInstance<GoodsService>().GetDyGoods(Shop(), 2, 1);
                var regions = ObjectFactory.GetInstance<DyRegionService>();
                var provinces = regions.GetDouYinAddressGetProvince(Shop(), true);
                // The province's id leads to its areas. The city holds code 310100, with the
                // district under it taken from the fixture's father_code chain.
                var city = regions.GetDouYinAddressGetAreasByProvince(Shop(), provinces.Data.data.Single().province_id).Data.data.Single();

                Assert.True(goods.IsSuccess, goods.Message);
                Assert.Equal(2, goods.Data.data.total);
                Assert.Equal(3002, goods.Data.data.data.Single().product_id);
                Assert.Equal("上海市", provinces.Data.data.Single().province);
                Assert.Equal(310100L, city.code);
                Assert.Equal("浦东新区", city.sub_districts.Single().name);
                // The request serialises only the fields that are set, as snake_case keys in
                // alphabetical order, which the exact string below depends on.
                var filtered = new DouyinProductListRequest { Status = "online_selling", ProductType = "normal", Page = 1, Size = 10 }.GetParamJson();
                Assert.Equal("{\"page\":1,\"product_type\":\"normal\",\"size\":10,\"status\":\"online_selling\"}", filtered);
            }
        }
    }
}

/*
 * Drives TradeService, ShopService and GoodsService calls for several shop types against a local
 * PlatformServer.Server started from JSON fixture files. Start builds those fixtures: accounts,
 * shops with valid or expired tokens, trades, orders and products. Each test opens it in a using
 * block so the server is disposed when the test ends. The constructor wires dependencies and sets
 * AppStatusService.Account to the token pair that accounts.json lists, so the services
 * authenticate against that account. Tests send a call, often repeat it, then read the record back
 * to check the state change and the refusal of a second identical request.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using Newtonsoft.Json;
using Xunit;
using ZENRIREN.DoMain.Model;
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
    /// Youzan, 1688, 1688-C2M, matrix (ECShop), FXW, YL and YunMall shops: trades, decrypt, shipping,
    /// memos and goods through TradeService, ShopService and GoodsService against the stand-in's handlers for the
    /// vendor's calls and the YunMall platform.
    /// </summary>
    [Collection("ppserver")]
    public class VendorShopsTests
    {
        /// <summary>
        /// This value appears both in the account set on AppStatusService and in accounts.json, so
        /// the two must stay equal.
        /// </summary>
        const string TempToken = "0123456789abcdef";
        readonly TradeService _trades;
        readonly ShopService _shops;

        /// <summary>
        /// xUnit builds a new instance for each test, so dependencies are configured and the
        /// account is reset before every test method.
        /// </summary>
        public VendorShopsTests()
        {
            BootStrapper.ConfigureDependencies();
            _trades = ObjectFactory.GetInstance<TradeService>();
            _shops = ObjectFactory.GetInstance<ShopService>();
            AppStatusService.Account = new Account { Token = "acct-v", TempToken = TempToken };
        }

        /// <summary>
        /// Builds one order in the A1688 shape. subItemID is the order id plus "1", so order "1001"
        /// has entry "10011", which the offline-send goods JSON refers to. oaid is optional and is
        /// only set on the order whose decrypt is tested.
        /// </summary>
        static object Ali(string id, string status, string created, string oaid = null) => new
        {
            baseInfo = new { id, sellerID = "ali-1", status, createTime = created },
            productItems = new[] { new { subItemID = id + "1", name = "杯子", quantity = 1 } },
            encryptOutOrderInfo = new { oaid, receiverName = "张三", receiverMobile = "13812345678", receiverAddress = "文三路1号" }
        };

        /// <summary>
        /// Each tuple is a fixture file name and its content. Shop 61's token expires a day ahead
        /// and shop 62's expired a day ago, which drives the expired-session case. decrypt_quota 1
        /// on the C2M shop allows exactly one decrypt. The YZ trades take their hour from the
        /// index: i=0 gives E1 created at 01:00:00 and paid at 01:05:00, with the address ending in
        /// 0号.
        /// </summary>
        static PlatformServer.Server Start() => StandIn.Start(
            ("accounts.json", new[] { new { AccountId = 10010, Token = "acct-v", TempToken, Pwd = "x" } }),
            ("youzan_shops.json", new object[] { new { seller_id = "61", access_token = "yz-1", expires_at = DateTime.Now.AddDays(1) }, new { seller_id = "62", access_token = "yz-old", expires_at = DateTime.Now.AddDays(-1) } }),
            ("youzan_trades.json", new[] { "E1", "E2", "E3" }.Select((tid, i) => new
            {
                seller_id = "61", full_order_info = new
                {
                    order_info = new { tid, status = "WAIT_SELLER_SEND_GOODS", created = "2024-05-01 0" + (i + 1) + ":00:00", pay_time = "2024-05-01 0" + (i + 1) + ":05:00" },
                    address_info = new { receiver_name = "赵六", receiver_tel = "13600000004", delivery_province = "浙江省", delivery_city = "杭州市", delivery_district = "西湖区", delivery_address = "文三路" + i + "号" },
                    orders = new[] { new { oid = tid + "1", title = "杯子", num = 1 } }
                }
            }).ToArray()),
            ("ali1688_shops.json", new[] { new { seller_id = "ali-1", access_token = "ali-t", expires_at = DateTime.Now.AddDays(1) } }),
            ("ali1688_orders.json", new[] { Ali("1001", "waitsellersend", "20240501100000000+0800", "oaid-1"), Ali("1002", "waitbuyerreceive", "20240502100000000+0800") }),
            ("ali1688_products.json", new[] { new { seller_id = "ali-1", productID = 77, subject = "杯子" } }),
            ("ali1688c2m_shops.json", new[] { new { seller_id = "c2m-1", access_token = "c2m-t", expires_at = DateTime.Now.AddDays(1), decrypt_quota = 1 } }),
            ("ali1688c2m_orders.json", new[] { new { baseInfo = new { id = "2001", ascpSupplierId = "c2m-1", status = "waitsellersend", createTime = "20240501100000000+0800" }, caid = "caid-1", receiver = new { name = "李四", mobile = "13900000002" } } }),
            ("yunqi_users.json", new[] { new { loginname = "yq_user", password = "yq_pass", uid = 501, eid = 9001 } }),
            ("matrix_trades.json", new[] { new { to_node_id = "88", from_type = "ecshop", tid = "M1", status = "TRADE_ACTIVE", ship_status = "0", created = "2024-05-01 10:00:00" } }),
            ("fxw_shops.json", new[] { new { shopex_id = "501", api_url = "http://fxw.shop/api" } }),
            ("fxw_trades.json", new[] { new { shopex_id = "501", tid = "F1", status = "WAIT_SELLER_SEND_GOODS", modified = "2024-05-01 10:00:00" } }),
            ("yl_shops.json", new[] { new { client_id = "yl-app", client_secret = "yl-secret" } }),
            ("yl_trades.json", new[] { new { client_id = "yl-app", tid = "Y1", status = "WAIT_SELLER_SEND_GOODS", created = "2024-05-01 10:00:00", buyer_memo = "快点" } }),
            ("mall_apps.json", new[] { new { app_key = "standin-mall-key", app_secret = "standin-mall-secret", saas_ids = new[] { "S1" } } }),
            ("mall_orders.json", new[] { "O1", "O2" }.Select((no, i) => new
            {
                orderInfo = new { saasId = "S1", orderNo = no, orderStatus = "WAIT_DELIVERY", updateTime = "2024-05-0" + (i + 1) + " 10:00:00" },
                addressInfo = new { receiverName = "王五", receiverPhone = "13700000003", receiverAddress = "古墩路3号" }
            }).ToArray()));

        [Fact]
        public void Youzan_TradesPage_OneTrade_Ship_AndAnExpiredSession()
        {
            using (Start())
            {
                var shop = new BaseShop { ShopType = ShopType.YZ, SellerIdV2 = 61, SessionKey = "yz-1" };
                // Page 2 with size 2 over three trades returns one trade. The test expects it to
                // be E1, whose order oid is "E11", so the list is read newest first.
                var page = _trades.GetYouZanTrades(shop, new DateTime(2024, 5, 1), new DateTime(2024, 5, 2), 2, 2, "WAIT_SELLER_SEND_GOODS");
                var sent = _trades.YouZanTradeDeliver(shop, "E1", "zhongtong", "ZT1");
                // The same shipment sent a second time must be refused, since E1 has already left
                // the waiting status.
                var twice = _trades.YouZanTradeDeliver(shop, "E1", "zhongtong", "ZT1");
                var one = _trades.GetYouZanTrade(shop, "E1");
                // Shop 62's session fixture expired a day before, so this call fails, and its
                // message is expected to contain 过期.
                var expired = _trades.GetYouZanTrades(new BaseShop { SellerIdV2 = 62, SessionKey = "yz-old" }, new DateTime(2024, 5, 1), new DateTime(2024, 5, 2), 1, 10, "");

                Assert.True(page.IsSuccess, page.Message);
                Assert.Equal(3, page.Data.data.total_results);
                Assert.Equal("E11", page.Data.data.full_order_info_list.Single().full_order_info.orders.Single().oid);
                Assert.True(sent.IsSuccess, sent.Message);
                Assert.False(twice.IsSuccess);
                Assert.Equal("WAIT_BUYER_CONFIRM_GOODS", one.Data.order_info.status);
                Assert.Equal("E1", one.Data.order_info.tid);
                // This value is E1's pay_time from the fixture, with index 0 giving the 01 hour,
                // and it is returned unchanged.
                Assert.Equal("2024-05-01 01:05:00", one.Data.order_info.pay_time);
                Assert.False(string.IsNullOrEmpty(one.Data.order_info.consign_time));
                Assert.Equal("文三路0号", one.Data.address_info.delivery_address);
                Assert.False(expired.IsSuccess);
                Assert.Contains("过期", expired.Message);
            }
        }

        [Fact]
        public void A1688_AndC2M_Orders_Decrypt_Memo_OfflineSend_EbillStatus_AndGoods()
        {
            using (Start())
            {
                var shop = new BaseShop { ShopType = ShopType.A1688, SessionKey = "ali-t" };
                var c2m = new BaseShop { ShopType = ShopType.A1688, SessionKey = "c2m-t" };
                // Both bounds are timestamps from TimeParse.ToTimeStamp and cover both fixture
                // orders' creation times. The status filter then leaves only order 1001, because
                // 1002 is already waitbuyerreceive.
                long from = TimeParse.ToTimeStamp(new DateTime(2024, 5, 1)), to = TimeParse.ToTimeStamp(new DateTime(2024, 5, 3));
                var waiting = _trades.GetA1688Trades(from, to, 1, 10, "WAITSELLERSEND", shop);
                var one = _trades.GetA1688Trade(shop, "1001");
                var decrypted = _trades.GetA1688Decrypt(shop, "1001", "oaid-1");
                // The decrypt key must match the oaid stored on the order, so oaid-2 fails for
                // order 1001.
                var wrongCaid = _trades.GetA1688Decrypt(shop, "1001", "oaid-2");
                var memo = _trades.A1688TradeMemoUpdate(1001, "送礼", 2, shop);
                var goods = JsonConvert.SerializeObject(new { sourceId = "1001", sendGoodEntries = new[] { new { sourceEntryId = "10011", amount = 1 } } });
                // The goods JSON refers to source entry 10011, the subItemID that Ali derived for
                // order 1001.
                var sent = _trades.SendA1688OrderOffline(shop, new Trade { CpCode = "ZTO", DlyBillNo = "ZT5" }, goods);
                // A repeat send of the same bill for an order already moved to waitbuyerreceive is
                // expected to fail.
                var again = _trades.SendA1688OrderOffline(shop, new Trade { CpCode = "ZTO", DlyBillNo = "ZT5" }, goods);
                var ebill = _trades.EbillOpenstatusSave(shop, "cainiao", "true");
                var products = ObjectFactory.GetInstance<GoodsService>().GetA1688Goods(shop, 1, 10);
                var c2mOrders = _trades.GetA1688C2MTrades(from, to, 1, 10, "waitsellersend", c2m);
                var c2mPlain = _trades.GetA1688C2MDecrypt(c2m, "2001", "caid-1");
                // With decrypt_quota 1, the previous call used the shop's only decrypt, so this
                // identical call must fail.
                var overQuota = _trades.GetA1688C2MDecrypt(c2m, "2001", "caid-1");
                var c2mSent = _trades.SendA1688C2MOrderOffline(c2m, new Trade { TradeNo = "2001", CpCode = "ZTO", DlyBillNo = "ZT6" }, "{}");

                Assert.True(waiting.IsSuccess, waiting.Message);
                Assert.Equal(1001, waiting.Data.result.Single().baseInfo.id);
                // A plain mobile number comes back masked with a leading '#' from the single-order
                // query, and only the decrypt call yields the original.
                Assert.StartsWith("#", one.Data.result.encryptOutOrderInfo.encryptReceiverMobile);
                Assert.True(decrypted.IsSuccess, decrypted.Message);
                Assert.Equal("张三", decrypted.Data.receiverName);
                Assert.Equal("13812345678", decrypted.Data.receiverMobile);
                Assert.Equal("文三路1号", decrypted.Data.receiverAddress);
                Assert.False(wrongCaid.IsSuccess);
                Assert.True(memo.IsSuccess, memo.Message);
                Assert.Equal("送礼", _trades.GetA1688Trade(shop, "1001").Data.result.baseInfo.sellerMemo);
                Assert.True(sent.IsSuccess, sent.Message);
                Assert.Equal("waitbuyerreceive", sent.Data.result.Single(r => r.orderId == "1001").status);
                Assert.False(again.IsSuccess);
                Assert.Equal("waitbuyerreceive", _trades.GetA1688Trade(shop, "1001").Data.result.baseInfo.status);
                Assert.True(ebill.IsSuccess, ebill.Message);
                Assert.Equal(77, products.Data.result.pageResult.resultList.Single().productID);
                Assert.Equal("2001", c2mOrders.Data.result.Single().baseInfo.id);
                Assert.Equal("李四", c2mPlain.Data.ascpTradeContact.name);
                Assert.False(overQuota.IsSuccess);
                Assert.True(c2mSent.IsSuccess, c2mSent.Message);
            }
        }

        [Fact]
        public void MatrixAndFxw_TradesAndShipping()
        {
            using (Start())
            {
                // The FXW list wants the YunQi login; matrix shipping wants the licence's AccountNode as well, which stays refused.
                AppStatusService.YunQiInfo = _shops.LoginYunQi("yq_user", "yq_pass").Data;
                var fxwShop = new BaseShop { SellerId = 501, ShopUrl = "http://fxw.shop/api" };
                var ecList = _trades.GetEcShopTrades(88, "ecshop", new DateTime(2024, 5, 1), new DateTime(2024, 5, 2), 1, 10);
                var ecOne = _trades.GetEcshopTrade(88, "ecshop", new DateTime(2024, 5, 1), "M1");
                var ecSent = _shops.MatrixTradeDelivery(88, "ecshop", new DateTime(2024, 5, 1), "M1", "ZTO", "ZT7");
                var fxwIds = _trades.GetFxwTrades(TimeParse.ToTimeStamp(new DateTime(2024, 5, 1)), TimeParse.ToTimeStamp(new DateTime(2024, 5, 2)), 1, fxwShop);
                var fxwSent = _shops.FxwTradeShip(fxwShop, "F1", "中通", "ZT8");
                var fxwOne = _trades.GetFxwTrade(fxwShop, "F1");
                // Only seller 501 exists in fxw_shops.json, so a shop with id 502 is refused even
                // at the same URL.
                var fxwUnknownShop = _trades.GetFxwTrade(new BaseShop { SellerId = 502, ShopUrl = "http://fxw.shop/api" }, "F1");

                Assert.True(ecList.IsSuccess, ecList.Message);
                Assert.Equal("M1", ecList.Data.TradeList.Single().Tid);
                Assert.Equal("M1", ecOne.Data.tid);
                Assert.Equal("ecshop", ecOne.Data.from_type);
                Assert.False(ecSent.IsSuccess); // matrix shipping needs the licence's AccountNode
                Assert.Equal("F1", fxwIds.Data.info.data.Single().tid);
                Assert.True(fxwSent.IsSuccess, fxwSent.Message);
                Assert.Equal("WAIT_BUYER_CONFIRM_GOODS", fxwOne.Data.info.data.Single().status);
                Assert.False(fxwUnknownShop.IsSuccess);
            }
        }

        /// <summary>
        /// Builds the encrypted credential that the YL trade and send calls take. UserIdHelper.Ati
        /// is split at character 16 into the two cipher arguments, so Ati must be at least 16
        /// characters long or Substring throws.
        /// </summary>
        static string YlSecret(string id, string secret)
        {
            var ati = UserIdHelper.Ati;
            return Cryp.AesEncryptHex(JsonConvert.SerializeObject(new YlSecrect { ClientId = id, ClientSecret = secret }), ati.Substring(0, 16), ati.Substring(16));
        }

        [Fact]
        public void YL_Login_Trades_AndOfflineSend()
        {
            using (Start())
            {
                var secret = YlSecret("yl-app", "yl-secret");
                var login = _shops.LoginYL("yl-app", "yl-secret");
                // Only the fixture's client_secret is accepted, so a wrong secret must fail the
                // login.
                var badLogin = _shops.LoginYL("yl-app", "wrong");
                var list = _trades.GetYLTrades(secret, "2024-05-01 00:00:00", "2024-05-02 00:00:00", 1, 10);
                var sent = _shops.LogisticsOfflineSend(new Trade { TradeNo = "Y1", CpCode = "ZTO", Logistics = "中通快递", DlyBillNo = "ZT9" }, secret);
                var one = _trades.GetYLTrade(secret, "Y1");

                Assert.True(login.IsSuccess, login.Message);
                Assert.False(badLogin.IsSuccess);
                Assert.True(list.IsSuccess, list.Message);
                Assert.Equal("Y1", list.Data.data.trades.Single().tid);
                Assert.True(sent.IsSuccess, sent.Message);
                // buyer_memo comes from the fixture, and the logistics_no checked next is the bill
                // number sent just before.
                Assert.Equal("快点", one.Data.data.buyer_memo);
                Assert.Equal("ZT9", one.Data.data.shippings.Single().logistics_no);
            }
        }

        [Fact]
        public void YunMall_TradesPage_Decrypt_AndDelivery()
        {
            using (Start())
            {
                // Page 2 with size 1 over two orders returns one order, while totalCount still
                // reports 2. The test expects O1, whose update time is the earlier one.
                var page = _trades.GetYunMallTrades("S1", "2024-05-01 00:00:00", "2024-05-03 00:00:00", 2, 1, "WAIT_DELIVERY");
                var one = _trades.GetYunMallTrade("S1", "O1");
                var plain = _trades.GetDecrypt(new List<string> { one.Data.addressInfo.receiverPhone }, "S1");
                var trade = new Trade
                {
                    TradeNo = "O1", CpCode = "ZTO", Logistics = "中通", DlyBillNo = "ZT10",
                    Orders = new ObservableCollection<Order> { new Order { ItemCode = "11", SellCode = "12", DealCount = 1 } }
                };
                var sent = _shops.YunMallDelivery(trade, "S1");
                // A second delivery of the same trade must be refused after the first has moved it
                // on.
                var again = _shops.YunMallDelivery(trade, "S1");
                // Only S1 is listed in the app's saas_ids, so a query through S2 is refused.
                var otherShop = _trades.GetYunMallTrade("S2", "O1");

                Assert.True(page.IsSuccess, page.Message);
                Assert.Equal(2, page.Data.totalCount);
                Assert.Equal("O1", page.Data.orders.Single().orderInfo.orderNo);
                Assert.Equal("13700000003", plain.Data.decryptRet.Values.Single());
                Assert.True(sent.IsSuccess, sent.Message);
                Assert.False(again.IsSuccess);
                Assert.Equal("WAIT_SIGN", _trades.GetYunMallTrade("S1", "O1").Data.orderInfo.orderStatus);
                Assert.False(otherShop.IsSuccess);
            }
        }
    }
}

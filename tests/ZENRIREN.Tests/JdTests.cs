/*
 * Drives the JD calls of TradeService, ShopService, GoodsService and JdAreasService against an
 * HTTP gateway that StandIn.Start serves from named JSON files. Start supplies a default set of
 * files: one app, one shop with its access token and expiry, four orders, one delivery company and
 * a small area tree. A test can append more files. Each test wraps its calls in a using block over
 * the returned server. Most tests make all their calls first and assert afterwards, so a later
 * call sees the gateway state left by earlier ones. The waybill test also writes a shop, an
 * address and a trade to the database.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Text;
using Newtonsoft.Json.Linq;
using Xunit;
using ZENRIREN.DoMain.Model;
using ZENRIREN.DoMain.Model.Assist;
using ZENRIREN.DoMain.Model.Enum;
using ZENRIREN.DoMain.Model.Models;
using ZENRIREN.DoMain.Model.Shop;
using ZENRIREN.Utility;
using ZENRIREN.Utility.Config;

namespace ZENRIREN.Tests
{
    /// <summary>
    /// JD: trades with their TDE-decrypted consignees, phone lists, the TDE keys, LDOP waybills,
    /// SOP shipping, remarks, address changes, wares and areas through TradeService, ShopService, GoodsService
    /// and JdAreasService against the stand-in's JD gateway ("/jd/routerjson", "/jd/tde").
    /// </summary>
    [Collection("ppserver")]
    public class JdTests
    {
        /// <summary>
        /// Vender is the vender id both in the shop file and on every order, and it is passed
        /// wherever a service asks for a vender. Token is the shop's access_token, which the
        /// gateway checks on each call and refuses once it has expired.
        /// </summary>
        const long Vender = 66001;
        const string Token = "jd-token-1";

        readonly TradeService _trades;
        readonly ShopService _shops;

        public JdTests()
        {
            BootStrapper.ConfigureDependencies();
            _trades = ObjectFactory.GetInstance<TradeService>();
            _shops = ObjectFactory.GetInstance<ShopService>();
        }

        /// <summary>
        /// Builds one order in the shape the orders file holds. The id is folded into both the oaid
        /// and the address tail, so an assertion can tell whose consignee came back, and JdDecrypt
        /// can be paired with the matching oaid.
        /// </summary>
        static object Order(string id, string state, string created, string name, string mobile) => new
        {
            orderId = id, venderId = Vender, orderState = state, orderStartTime = created, modified = created, oaid = "oaid-" + id, orderPayment = "19.80",
            consigneeInfo = new { fullname = name, mobile, telephone = "0571-88888888", fullAddress = "浙江杭州市西湖区文一路" + id, provinceId = "15", cityId = "1213", countyId = "3411" },
            itemInfoList = new[] { new { skuId = "901", skuName = "杯子", jdPrice = "9.90", itemTotal = "2" } }
        };

        /// <summary>
        /// The expiry defaults to one day ahead, and passing a past time makes every call refuse
        /// the token. Entries in more, such as waybill ranges, providers or wares, are added after
        /// the default files.
        /// </summary>
        static PlatformServer.Server Start(DateTime? expires = null, params (string, object)[] more)
        {
            var files = new List<(string, object)>
            {
                ("jd_apps.json", new[] { new { app_key = "standin-jd-key", app_secret = "standin-jd-secret" } }),
                ("jd_shops.json", new[]
                {
                    new
                    {
                        vender_id = Vender, shop_id = 5001, shop_name = "京店", access_token = Token, expires_at = expires ?? DateTime.Now.AddDays(1),
                        ship_addresses = new[] { new { addressId = 1, contactName = "王仓", mobile = "13600000000", provinceId = 15, provinceName = "浙江", address = "文三路1号", isDefault = true } }
                    }
                }),
                ("jd_orders.json", new[]
                {
                    Order("3001", "WAIT_SELLER_STOCK_OUT", "2024-05-01 10:00:00", "赵六", "13500000001"),
                    Order("3002", "WAIT_SELLER_STOCK_OUT", "2024-05-01 11:00:00", "钱七", "13500000002"),
                    Order("3003", "WAIT_SELLER_STOCK_OUT", "2024-05-01 12:00:00", "孙八", "13500000003"),
                    Order("3004", "FINISHED_L", "2024-05-01 13:00:00", "周九", "13500000004")
                }),
                ("jd_delivery_companies.json", new[] { new { id = 1499, name = "中通速递", description = "ZTO" } }),
                ("jd_areas.json", new[]
                {
                    new { areaId = 15, areaName = "浙江", level = 1, parentId = 0 }, new { areaId = 1213, areaName = "杭州市", level = 2, parentId = 15 },
                    new { areaId = 3411, areaName = "西湖区", level = 3, parentId = 1213 }, new { areaId = 3412, areaName = "拱墅区", level = 3, parentId = 1213 }
                })
            };
            files.AddRange(more);
            return StandIn.Start(files.ToArray());
        }

        /// <summary>
        /// All four orders are created on this day, so the window from Day to the next day covers
        /// every one of them.
        /// </summary>
        static readonly DateTime Day = new DateTime(2024, 5, 1);

        /// <summary>
        /// Returns the consignee names on one page of orders in a state within Day's window.
        /// GetJdTrades takes the size before the page, while Names takes the page first. For
        /// example, Names("WAIT_SELLER_STOCK_OUT", "2", "2") asks for page 2 with a page size of 2,
        /// which holds only the third of the three waiting orders.
        /// </summary>
        string[] Names(string state, string page, string size) =>
            _trades.GetJdTrades(state, Day, Day.AddDays(1), Token, size, page, "all").Data.OrderInfoList.Select(o => o.ConsigneeInfo.Fullname).ToArray();

        [Fact]
        public void Trades_ByStatusAndTime_InPages_WithTheConsigneeDecrypted()
        {
            using (Start())
            {
                // These are three overloads: one with a time window and the "all" field selector;
                // one by status only; and one with a window but no selector, which returns order
                // ids without a consignee, as the null check at the end shows.
                var first = _trades.GetJdTrades("WAIT_SELLER_STOCK_OUT", Day, Day.AddDays(1), Token, "2", "1", "all");
                var byStatus = _trades.GetJdTrades("FINISHED_L", Token, "10", "1", "all");
                var idsOnly = _trades.GetJdTrades("WAIT_SELLER_STOCK_OUT", Day, Day.AddDays(1), Token, "10", "1");

                Assert.True(first.IsSuccess, first.Message);
                // OrderTotal counts all three waiting orders, although this page holds only two.
                // The finished order is left out by its state.
                Assert.Equal(3, first.Data.OrderTotal);
                Assert.Equal(new[] { "赵六", "钱七" }, first.Data.OrderInfoList.Select(o => o.ConsigneeInfo.Fullname));
                var order = first.Data.OrderInfoList[0];
                Assert.Equal(new[] { "3001", "WAIT_SELLER_STOCK_OUT", "19.80", "2024-05-01 10:00:00" }, new[] { order.OrderId, order.OrderState, order.OrderPayment, order.OrderStartTime });
                Assert.Equal("13500000001", order.ConsigneeInfo.Mobile);
                Assert.Equal("浙江杭州市西湖区文一路3001", order.ConsigneeInfo.FullAddress);
                Assert.Equal(new[] { "901", "杯子", "9.90", "2" }, order.ItemInfoList.SelectMany(i => new[] { i.SkuId, i.SkuName, i.JdPrice, i.ItemTotal }));
                Assert.Equal(new[] { "孙八" }, Names("WAIT_SELLER_STOCK_OUT", "2", "2"));
                Assert.Equal("周九", byStatus.Data.OrderInfoList.Single().ConsigneeInfo.Fullname);
                Assert.Equal(new[] { "3001", "3002", "3003" }, idsOnly.Data.OrderInfoList.Select(o => o.OrderId));
                Assert.Null(idsOnly.Data.OrderInfoList[0].ConsigneeInfo);
            }
        }

        [Fact]
        public void OneOrder_PrintData_PhoneList_AndOaidDecrypt()
        {
            using (Start())
            {
                // Print data carries the consignee under Csnee. The phone list is keyed by order
                // id, and the unknown 9999 is simply absent. JdDecrypt succeeds only when the oaid
                // belongs to the order it is given.
                var one = _trades.GetJdOrderInfo("3002", Token);
                var print = _trades.GetJdOrderPrintData("3002", Token);
                var shop = new BaseShop { ShopType = ShopType.JD, SessionKey = Token };
                var phones = _shops.JdGetmobilelist(new List<long> { 3001, 3002, 9999 }, shop);
                var decrypted = _shops.JdDecrypt(3003, "oaid-3003", shop);
                var wrongOaid = _shops.JdDecrypt(3003, "oaid-3001", shop);
                var missing = _trades.GetJdOrderInfo("9999", Token);

                Assert.Equal(new[] { "3002", "WAIT_SELLER_STOCK_OUT" }, new[] { one.Data.OrderId, one.Data.OrderState });
                Assert.Equal("钱七", one.Data.ConsigneeInfo.Fullname);
                Assert.Equal("0571-88888888", one.Data.ConsigneeInfo.Telephone);
                Assert.Equal("杯子", one.Data.ItemInfoList.Single().SkuName);
                Assert.Equal("3002", print.Data.OrderId);
                Assert.Equal("钱七", print.Data.Csnee.ConsName);
                Assert.Equal("13500000002", print.Data.Csnee.ConsHandset);
                Assert.Equal("901", print.Data.Items.Single().SkuId);
                Assert.True(phones.IsSuccess, phones.Message);
                Assert.Equal(new[] { "3001", "3002" }, phones.Data.Keys.OrderBy(k => k));
                Assert.Equal("13500000002", phones.Data["3002"].consMobilePhone);
                Assert.Equal("0571-88888888", phones.Data["3002"].customerPhone);
                Assert.Equal("3003", decrypted.Data.Single().orderId);
                Assert.Equal("孙八", decrypted.Data.Single().customerName);
                Assert.Equal("浙江杭州市西湖区文一路3003", decrypted.Data.Single().address);
                Assert.False(wrongOaid.IsSuccess);
                Assert.False(missing.IsSuccess);
                // A missing order fails, and its message carries the gateway's "order not found"
                // text.
                Assert.Contains("订单不存在", missing.Message);
            }
        }

        [Fact]
        public void TdeVoucher_ThenMasterKey_SignedWithTheVoucherKey()
        {
            using (Start())
            {
                var voucher = _trades.JingDongJosVoucherInfoGet(Token);
                // The voucher is Base64-encoded JSON whose data holds an id and a key. The
                // master-key call passes that id and signs with that key. A wrong key is refused
                // with a message that mentions the signature, and a correct call returns a key
                // that decodes to 16 bytes.
                var data = JObject.Parse(Encoding.UTF8.GetString(Convert.FromBase64String(voucher.Data.Voucher)))["data"];
                var keys = _trades.JingDongJosMasterKeyGet(2, (string)data["id"], Token, (string)data["key"]);
                var badSig = _trades.JingDongJosMasterKeyGet(2, (string)data["id"], Token, "not-the-key");

                Assert.True(keys.IsSuccess, keys.Message);
                Assert.Equal((string)data["id"], keys.Data.Response.Tid);
                Assert.Equal(16, Convert.FromBase64String(keys.Data.Response.ServiceKeyList.Single().Keys.Single().KeyString).Length);
                Assert.False(badSig.IsSuccess);
                Assert.Contains("sig", badSig.Message);
            }
        }

        [Fact]
        public void AnExpiredToken_IsRefused()
        {
            // The token expired a minute ago, so even a plain order query fails with the gateway's
            // expiry message.
            using (Start(DateTime.Now.AddMinutes(-1)))
            {
                var trades = _trades.GetJdTrades("WAIT_SELLER_STOCK_OUT", Day, Day.AddDays(1), Token, "10", "1", "all");

                Assert.False(trades.IsSuccess);
                Assert.Contains("access_token已过期", trades.Message);
            }
        }

        [Fact]
        public void SopSend_Remark_AndAddressChange_AreWhatTheGatewayThenReports()
        {
            using (Start())
            {
                // Shipping order 3001 twice fails on the second call, because the order has left
                // the waiting-for-stock-out state, which the message names. Order 3002 ships
                // through the waybill-update call instead. Carrier 42 is not in the delivery
                // companies file, so that shipment is refused.
                var sent = _trades.SendSop("3001", "1499", "ZT7001", Token);
                var again = _trades.SendSop("3001", "1499", "ZT7001", Token);
                var spSent = _shops.OrderSopWaybillUpdate("3002", 1499, "ZT7002", Token);
                var badCompany = _trades.SendSop("3003", "42", "X1", Token);
                var remark = _trades.OrderVenderRemarkUpdate("3003", "先发", 2, Token, Vender);
                var remarkQuery = _trades.GetJdRemark("3003", Token);
                // The address change moves order 3003 to county 3412 from the areas file. The
                // gateway rebuilds the full address from the area names plus the detail, and an
                // unknown county is refused. moved is changed only after the first call has
                // already been made.
                var moved = new Trade { TradeNo = "3003", ReceiverName = "孙八", ReceiverMobile = "13600000009", ReceiverAddress = "莫干山路9号", ProvinceId = 15, CityId = 1213, CountyId = 3412 };
                var changed = _shops.JdModifyTradeAddress(moved, Token);
                moved.CountyId = 9999;
                var badArea = _shops.JdModifyTradeAddress(moved, Token);

                Assert.True(sent.IsSuccess, sent.Message);
                Assert.False(again.IsSuccess);
                Assert.Contains("等待出库", again.Message);
                Assert.True(spSent.IsSuccess, spSent.Message);
                Assert.False(badCompany.IsSuccess);
                // Only the two orders that shipped are now listed as waiting for receipt; 3003 is
                // still waiting for stock-out.
                Assert.Equal(new[] { "赵六", "钱七" }, Names("WAIT_GOODS_RECEIVE_CONFIRM", "1", "10"));
                Assert.True(remark.IsSuccess, remark.Message);
                Assert.True(remarkQuery.IsSuccess, remarkQuery.Message);
                Assert.Equal("先发", remarkQuery.Data.VenderRemark.Remark);
                Assert.Equal(2, remarkQuery.Data.VenderRemark.Flag);
                Assert.True(changed.IsSuccess, changed.Message);
                Assert.False(badArea.IsSuccess);
                var consignee = _trades.GetJdOrderInfo("3003", Token).Data.ConsigneeInfo;
                Assert.Equal("浙江杭州市拱墅区莫干山路9号", consignee.FullAddress);
                Assert.Equal(new[] { "13600000009", "拱墅区", "3412" }, new[] { consignee.Mobile, consignee.County, consignee.CountyId });
            }
        }

        [Fact]
        public void LdopWaybill_GetSavedOnTheLocalTrade_PrintData_Cancel_Carriers_AndTemplates()
        {
            // This test writes to the database itself, so the database must be ready before the
            // gateway starts.
            Db.EnsureUpToDate();
            // The range hands out five waybill numbers made of the prefix and a running counter
            // that starts at next. The first waybill is JZ800, and the stock query afterwards
            // reports the remaining 4.
            var range = new { vender_id = Vender, provider_id = 1499, provider_code = "ZTO", provider_name = "中通速递", branch_code = "B-JD", prefix = "JZ", next = 800, quantity = 5 };
            var providers = new[] { new { id = 1499, providerCode = "ZTO", providerName = "中通速递", providerState = 1 }, new { id = 463, providerCode = "YTO", providerName = "圆通快递", providerState = 2 } };
            using (Start(null, ("jd_waybill_ranges.json", new[] { range }), ("jd_providers.json", providers)))
            {
                var tag = Guid.NewGuid().ToString("N").Substring(0, 8);
                var shop = new BaseShop
                {
                    ShopType = ShopType.JD, ShopIdent = "jd" + tag, ShopName = "京店" + tag, SellerId = Vender, SessionKey = Token, IsEnable = true,
                    CreateDate = DateTime.Now.Date, LastModifyDate = DateTime.Now.Date, OverdueDate = DateTime.Now.AddDays(30), LastDownTradeDate = DateTime.Now.Date,
                    DeliveryState = "浙江省", DeliveryCity = "杭州市", DeliveryDistrict = "西湖区", DeliveryAddress = "仓库路1号"
                };
                var addedShop = _shops.AddShop(shop);
                Assert.True(addedShop.IsSuccess, addedShop.Message);
                // A random id keeps this address apart from rows that other tests add. The
                // template below refers to it through AddressId.
                var addressId = new Random().Next(100000000, 900000000) * 10L;
                var addedAddress = _shops.AddAddressLibraryByShop(new AddressLibrary
                {
                    Id = addressId, ShopId = shop.ShopId, Name = "仓库", Mobile = "13600000000", State = "浙江省", City = "杭州市", District = "西湖区", AddressDetail = "仓库路1号", FullJdAreaId = "15,1213,3411"
                });
                Assert.True(addedAddress.IsSuccess, addedAddress.Message);
                // The local trade number matches gateway order 3001, and the JD area ids it
                // carries feed the waybill request and the route code.
                var trade = Db.SaveTrade(shop.ShopId, "3001", ShopType.JD, t => { t.ProvinceId = 15; t.CityId = 1213; t.CountyId = 3411; });
                var template = new Template
                {
                    TemplateName = "京东中通", MdType = MdType.京东无界电子面单, CpCode = "ZTO", BranchCode = "B-JD", ShopId = shop.ShopId, AddressId = addressId,
                    DeliveryAddress = new DeliveryAddress { Name = "发货人", Mobile = "13600000000", State = "浙江省", City = "杭州市", District = "西湖区", AddressDetail = "仓库路1号" }
                };

                // GetJdWayBill writes DlyBillNo, RouteCode and EncryptedData onto the trade passed
                // in and stores it. The repository read then loads the same trade by shop id and
                // trade number.
                var got = _shops.GetJdWayBill(trade, new ObservableCollection<Trade> { trade }, template, Token);
                var saved = ObjectFactory.GetInstance<ITradeRepository>().GetTrade(shop.ShopId, "3001");
                var stock = _shops.GetLdopAlphaVendorStockQuery(Token, Vender, "ZTO");
                // Cancelling the waybill succeeds once; a second cancel fails, and so does pulling
                // print data for the trade afterwards.
                var cancel = _shops.CancelJdWayBill("JZ800", "ZTO", "3001", template, Token);
                var cancelAgain = _shops.CancelJdWayBill("JZ800", "ZTO", "3001", template, Token);
                var printAfterCancel = _shops.JdPullDataService(new List<Trade> { trade }, "ZTO", shop);
                var carriers = _shops.GetLdopAlphaProviderQuery(1, Token);
                var companies = _shops.GetVenderAllDeliveryCompany(Token);
                // A template put under vender 1, which has no shop, is refused. GetJdTemplate then
                // returns the content stored for template 12.
                var put = _shops.PutTemplate(12, Vender, "<template/>");
                var putUnknown = _shops.PutTemplate(12, 1, "<template/>");
                var templates = _shops.GetJdTemplate(shop);

                Assert.True(got.IsSuccess, got.Message);
                Assert.Equal("JZ800", trade.DlyBillNo);
                Assert.NotNull(saved);
                Assert.Equal("JZ800", saved.DlyBillNo);
                // The route code is the city id and county id, each preceded by a dash; the
                // province id is not part of it.
                Assert.Equal("-1213-3411", trade.RouteCode);
                Assert.False(string.IsNullOrEmpty(trade.EncryptedData));
                Assert.True(stock.IsSuccess, stock.Message);
                Assert.Equal(new[] { "ZTO", "B-JD", "4" }, stock.Data.SelectMany(s => new[] { s.ProviderCode, s.BranchCode, s.Amount.ToString() }));
                Assert.True(cancel.IsSuccess, cancel.Message);
                Assert.False(cancelAgain.IsSuccess);
                Assert.False(printAfterCancel.IsSuccess);
                Assert.True(carriers.IsSuccess, carriers.Message);
                Assert.Equal("中通速递", carriers.Data.Single().ProviderName);
                Assert.True(companies.IsSuccess, companies.Message);
                Assert.Equal(new object[] { 1499L, "中通速递" }, new object[] { companies.Data.Single().Id, companies.Data.Single().Name });
                Assert.True(put.IsSuccess, put.Message);
                Assert.False(putUnknown.IsSuccess);
                Assert.True(templates.IsSuccess, templates.Message);
                Assert.Equal("<template/>", templates.Data.uDatas.Single(t => t.templateId == 12).content);
            }
        }

        [Fact]
        public void Wares_Skus_AndAreas()
        {
            // Going by the assertions below, the ware with status 8 appears in the listing query
            // and the one with status 2 in the delisting query.
            var wares = new[]
            {
                new { wareId = 701, venderId = Vender, title = "杯子", wareStatus = 8, logo = "l1", outerId = "BZ", skus = new[] { new { skuId = 7011, wareId = 701, skuName = "红杯", jdPrice = 9.9 } } },
                new { wareId = 702, venderId = Vender, title = "盘子", wareStatus = 2, logo = "l2", outerId = "PZ", skus = new[] { new { skuId = 7021, wareId = 702, skuName = "白盘", jdPrice = 5.0 } } }
            };
            var goods = ObjectFactory.GetInstance<GoodsService>();
            var areas = ObjectFactory.GetInstance<JdAreasService>();
            using (Start(null, ("jd_wares.json", wares)))
            {
                // The arguments are the page, then the page size, then the token. Both wares fit
                // on page 1, and TotalItem counts 2.
                var page = goods.GetJdWares(1, 10, Token);
                var one = goods.GetJdWareById(701, Token);
                // GetJdWare looks a ware up by string id and returns it with its skus; the unknown
                // 799 fails.
                var old = goods.GetJdWare("702", Token);
                var missing = goods.GetJdWare("799", Token);
                // The sku result repeats its ware's id and title next to the sku fields.
                var sku = goods.GetJdSku("702", 7021, Token);
                var listing = goods.GetJdListingWares(Token, "1", "10");
                var delisting = goods.GetJdDelistingWares(Token, "1", "10");
                // Areas are queried by parent. The province list holds only the level-1 area, the
                // cities of 15 hold only Hangzhou, and the counties of 1213 hold both districts.
                var provinces = areas.GetJdProvinceAreas(Token);
                var cities = areas.GetJdCityAreas(15, Token);
                var counties = areas.GetJdCountyAreas(1213, Token);

                Assert.True(page.IsSuccess && one.IsSuccess && sku.IsSuccess, page.Message + one.Message + sku.Message);
                Assert.Equal(new[] { 701L, 702L }, page.Data.Data.Select(w => w.WareId));
                Assert.Equal(2, page.Data.TotalItem);
                Assert.Equal(new[] { "701", "BZ", "l1" }, new[] { one.Data.WareId.ToString(), one.Data.OuterId, one.Data.Logo });
                Assert.Equal(new[] { "702", "盘子" }, new[] { old.Data.WareId.ToString(), old.Data.Title });
                Assert.Equal("白盘", old.Data.Skus.Single().SkuName);
                Assert.False(missing.IsSuccess);
                Assert.Equal(new[] { "7021", "702", "盘子" }, sku.Data.Data.SelectMany(k => new[] { k.SkuId.ToString(), k.WareId.ToString(), k.WareTitle }));
                Assert.Equal("杯子", listing.Data.WareInfos.Single().Title);
                Assert.Equal(702, delisting.Data.WareInfos.Single().WareId);
                Assert.Equal(new object[] { 15, "浙江", 1 }, new object[] { provinces.Data.Single().AreaId, provinces.Data.Single().AreaName, provinces.Data.Single().Level });
                Assert.Equal("杭州市", cities.Data.Single().AreaName);
                Assert.Equal(new[] { "西湖区", "拱墅区" }, counties.Data.Select(a => a.AreaName));
                Assert.All(counties.Data, a => Assert.Equal(1213, a.ParentId));
            }
        }

        [Fact]
        public void VenderShop_Addresses_Carriers_Contracts_AndRecharges()
        {
            // No waybill is issued in this test, so the contract amount equals the range's full
            // quantity of 5. The recharges file entry must fall inside the queried window to be
            // returned.
            var range = new
            {
                vender_id = Vender, provider_id = 1499, provider_code = "ZTO", provider_name = "中通速递", branch_code = "B-JD", branch_name = "西湖网点", prefix = "JZ", next = 800, quantity = 5,
                recharges = new[] { new { time = "2024-04-01 10:00:00", amount = 5 } }
            };
            using (Start(null, ("jd_waybill_ranges.json", new[] { range })))
            {
                // The shop, the ship addresses and the delivery company all come from the default
                // shop and delivery company files.
                var shop = _shops.GetVenderShopQuery(Token);
                var addresses = _shops.GetJdShipAddress(Token);
                var carriers = _shops.FceAlphaGetVenderCarrierRequest(Token);
                var bound = _shops.GetLogisticsCompany(Token);
                var contracts = _shops.GetLdopAlphaProviderSignSuccessInfo(Vender, Token);
                var recharges = _shops.LdopAlphaVendorRechargeQuery(Vender.ToString(), 1499, "B-JD", "2024-04-01 00:00:00", "2024-04-30 00:00:00", Token);
                // Vender 1 has no contract in the ranges file, so this query fails.
                var otherVender = _shops.GetLdopAlphaProviderSignSuccessInfo(1, Token);

                Assert.Equal(new object[] { Vender, 5001L, "京店" }, new object[] { shop.Data.VenderId, shop.Data.ShopId, shop.Data.ShopName });
                Assert.Equal(new object[] { "王仓", "13600000000", "文三路1号", true }, addresses.Data.SelectMany(a => new object[] { a.ContactName, a.Mobile, a.Address, a.IsDefault }));
                Assert.Equal("中通速递", carriers.Data.Data.Single().CarrierName);
                Assert.Equal(new object[] { 1499L, "中通速递" }, new object[] { bound.Data.LogisticsList.Single().LogisticsId, bound.Data.LogisticsList.Single().LogisticsName });
                Assert.Equal(new object[] { "ZTO", "西湖网点", 5 }, contracts.Data.SelectMany(k => new object[] { k.ProviderCode, k.BranchName, k.Amount }));
                Assert.Equal(new object[] { 5, "2024-04-01 10:00:00" }, recharges.Data.SelectMany(r => new object[] { r.Amount, r.RechargeTime }));
                Assert.False(otherVender.IsSuccess);
            }
        }

        [Fact]
        public void IsvLoginLog_IsKept_AndARefusalCarriesTheGatewayMessage()
        {
            using (Start())
            {
                // The first upload has every field filled and is kept. Clearing JdId makes the
                // gateway refuse the second upload, and the service passes the gateway's message
                // through unchanged.
                var log = new UploadLoginLog { UserIp = "127.0.0.1", AppName = "淘打", JosAppKey = "standin-jd-key", JdId = "jd_user", TimeStamp = 1714528800000, Result = 1 };
                var kept = _shops.JingdongIsvUploadLoginLog(log);
                log.JdId = "";
                var refused = _shops.JingdongIsvUploadLoginLog(log);

                Assert.True(kept.IsSuccess, kept.Message);
                Assert.False(refused.IsSuccess);
                Assert.Equal("jdId不能为空", refused.Message);
            }
        }
    }
}

/*
 * Checks the Kuaishou paths of TradeService and ShopService against an in-process server that
 * Start seeds from JSON fixtures: one app key, one shop whose access token is Token, three orders,
 * two items, a waybill number range, a standard and a custom template, and one printer element.
 * Each test opens that server in a using block, calls the services the constructor resolved, and
 * the server is disposed when the block ends. The assertions check both the replies and the state
 * a call leaves behind, such as a second cancel, delete or ship being refused.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Xunit;
using ZENRIREN.DoMain.Model;
using ZENRIREN.DoMain.Model.Assist;
using ZENRIREN.DoMain.Model.Enum;
using ZENRIREN.DoMain.Model.kuaishou;
using ZENRIREN.DoMain.Model.Shop;
using ZENRIREN.Utility.Config;

namespace ZENRIREN.Tests
{
    /// <summary>
    /// Kuaishou: trades, decrypt, waybills saved on the trade, templates (standard, custom and the
    /// custom-template service), shipping and items, through TradeService and ShopService against the
    /// stand-in's Kuaishou handlers.
    /// </summary>
    [Collection("ppserver")]
    public class KuaiShouTests
    {
        /// <summary>
        /// Access token held by the only shop fixture; any other token, such as "nope" in the ship
        /// test, gets an error reply whose message names access_token.
        /// </summary>
        const string Token = "ks-at-1";
        /// <summary>
        /// Open id that ties the orders, items, waybill range and custom template to that one shop.
        /// </summary>
        const string Seller = "ks-open-1";
        /// <summary>
        /// xUnit builds a new instance for every test, so each test gets its own local shop id for
        /// the trade it saves.
        /// </summary>
        readonly int _localShop = Db.NewShopId();

        readonly TradeService _trades;
        readonly ShopService _shops;

        public KuaiShouTests()
        {
            // Must run before ObjectFactory.GetInstance, since the two services below are resolved
            // from the dependencies it registers.
            BootStrapper.ConfigureDependencies();
            _trades = ObjectFactory.GetInstance<TradeService>();
            _shops = ObjectFactory.GetInstance<ShopService>();
        }

        /// <summary>
        /// Shapes one order fixture; created, in milliseconds, fills both createTime and
        /// updateTime, and every order holds the single item 501 and belongs to Seller.
        /// </summary>
        static object Order(long oid, int status, long created, string name, string mobile) => new
        {
            orderBaseInfo = new { oid, status, createTime = created, updateTime = created, sellerOpenId = Seller, sellerNick = "快手店" },
            orderAddress = new { receiverName = name, receiverMobile = mobile, province = "浙江省", city = "杭州市", district = "西湖区", detailAddress = "文三路1号" },
            orderItemInfoList = new[] { new { itemId = 501, itemTitle = "茶叶", num = 1 } }
        };

        /// <summary>
        /// quantity sets the size of the waybill range, whose numbers are prefix plus a running
        /// count from start: the default 5 covers 75311001 to 75311005, and 3 covers 75311001 to
        /// 75311003.
        /// </summary>
        static PlatformServer.Server Start(int quantity = 5) => StandIn.Start(
            ("kuaishou_apps.json", new[] { new { app_key = "standin-ks-key", sign_secret = "standin-ks-secret" } }),
            ("kuaishou_shops.json", new[] { new { access_token = Token, seller_id = 2001, seller_open_id = Seller, seller_nick = "快手店", shop_name = "快手店", shop_type = 1, expires_at = DateTime.Now.AddDays(1) } }),
            ("kuaishou_orders.json", new[]
            {
                Order(2301, 30, 1700000000000, "王五", "13700002222"),
                Order(2302, 30, 1700000500000, "赵六", "13700003333"),
                Order(2303, 40, 1700001000000, "钱七", "13700004444")
            }),
            ("kuaishou_items.json", new[] { new { sellerOpenId = Seller, kwaiItemId = 501, title = "茶叶", itemStatus = 1 }, new { sellerOpenId = Seller, kwaiItemId = 502, title = "茶具", itemStatus = 2 } }),
            ("kuaishou_waybill_ranges.json", new[]
            {
                new { shop = Seller, cp_code = "ZTO", company = "中通", netsite_code = "ZT-HZ", netsite_name = "中通杭州", prefix = "7531", start = 1001, quantity,
                      sender_address = new { provinceName = "浙江省", cityName = "杭州市", districtName = "余杭区", detailAddress = "仓前1号" } }
            }),
            ("kuaishou_templates.json", new[] { new { templateCode = "ZTO_76", templateName = "中通标准", templateUrl = "http://127.0.0.1/std/ZTO_76.xml", expressCompanyCode = "ZTO", standardTemplateCode = "ZTO_76" } }),
            ("kuaishou_custom_templates.json", new[] { new { sellerOpenId = Seller, type = 1, customTemplateCode = "C1", customTemplateName = "带备注", standardTemplateCode = "ZTO_76" } }),
            ("kuaishou_printer_elements.json", new[] { new { itemCode = "receiverName", itemName = "收件人", itemType = "text" } }));

        [Fact]
        public void Trades_PageByCursor_AndDecrypt()
        {
            // Disposing the server at the end of the block frees it for the next test in the
            // collection.
            using (Start())
            {
                DateTime from = new DateTime(2023, 11, 1), to = new DateTime(2023, 12, 1);
                // An empty cursor starts at the beginning; the assertions show one order per page,
                // newest createTime first (2302, then 2301), and 2303, the only order with status
                // 40, never listed.
                var first = _trades.GetKuaiShouOrderCursorList(Token, from, to, 3, "", 1);
                var second = _trades.GetKuaiShouOrderCursorList(Token, from, to, 3, first.Data.Cursor, 1);
                // The detail of 2301 carries its mobile both encrypted and masked: 13700002222
                // becomes 137****2222, keeping the first three and last four digits.
                var detail = _trades.GetKuaiShouOrderDetail(Token, 2301).Data;
                // Feeds the encrypted mobile from the detail back, with the order id as a string,
                // and expects the original number in plain text.
                var plain = _trades.KuaiShouOrderDecryptBatch(Token, new List<KuaiShouDecryptBaseMetaInfo>
                {
                    new KuaiShouDecryptBaseMetaInfo { CipherText = detail.OrderAddress.EncryptedMobile, TradeOrderCode = "2301", FieldName = "mobile" }
                });
                // Only checks that a non-empty search index comes back for the plain mobile.
                var index = _trades.KuaiShouOrderSearchIndexBatch(Token, new List<KuaiShouIndexParamData> { new KuaiShouIndexParamData { PlainText = "13700002222", FieldName = "mobile" } });
                // The last page answers with the cursor "nomore", and passing it back is refused
                // with a message mentioning cursor rather than giving an empty page.
                var pastEnd = _trades.GetKuaiShouOrderCursorList(Token, from, to, 3, second.Data.Cursor, 1);

                Assert.True(first.IsSuccess, first.Message);
                Assert.Equal(2302, first.Data.OrderList.Single().GetOrderId());
                Assert.Equal(2301, second.Data.OrderList.Single().GetOrderId());
                Assert.Equal("nomore", second.Data.Cursor);
                Assert.Equal("137****2222", detail.OrderAddress.DesensitiseMobile);
                Assert.Equal("13700002222", plain.Data.Single().PlainText);
                Assert.NotEmpty(index.Data.Single().Index);
                Assert.False(pastEnd.IsSuccess);
                Assert.Contains("cursor", pastEnd.Message);
            }
        }

        [Fact]
        public void Waybills_ComeFromTheSubscription_SavedOnTheTrade_Appended_Updated_AndCancelled()
        {
            // A range of 3 is enough: the first waybill takes 1001 and the appended child takes
            // 1002.
            using (Start(quantity: 3))
            {
                // Built in memory only; the shop type and session key are all the waybill call
                // needs here.
                var shop = new BaseShop { ShopType = ShopType.KS, SessionKey = Token };
                // Stores trade 2301 under the local shop so the waybill call has a saved trade to
                // write its number onto, read back below.
                var trade = Db.SaveTrade(_localShop, "2301", ShopType.KS);
                // CpCode, BranchCode and the sender address match cp_code, netsite_code and
                // sender_address in the range fixture; the id is random so runs don't reuse one.
                var template = new Template
                {
                    TemplateId = new Random().Next(500000, 900000), TemplateName = "中通快手", CpCode = "ZTO", BranchCode = "ZT-HZ",
                    DeliveryAddress = new DeliveryAddress { Name = "卖家", Mobile = "13900000000", State = "浙江省", City = "杭州市", District = "余杭区", AddressDetail = "仓前1号" }
                };
                // The call also writes into its arguments: template.MatchText gets the standard
                // template code ZTO_76 and trade.EncryptedData is filled, besides saving DlyBillNo
                // on the stored trade.
                var got = _shops.KuaiShouWayBillGet(trade, new List<Trade> { trade }, template, shop);
                var saved = ObjectFactory.GetInstance<ITradeRepository>().GetTrade(_localShop, "2301");
                // Appends one child waybill under the saved parent number; it takes the next
                // number in the range.
                var child = _shops.KuaiShouExpressEbillAppend(Token, saved.DlyBillNo, "ZTO", 1);
                // The reply's PrintData is Base64 over UTF-8 text, which after decoding must
                // contain the new remark.
                var updated = _shops.KuaiShouExpressEbillUpdate(Token, new KuaiShouExpressEbillUpdateRequest { WaybillCode = saved.DlyBillNo, ExpressCompanyCode = "ZTO", TradeOrderRemark = "易碎" });
                var subscription = _shops.KuaiShouExpressSubscribeQuery(Token, "ZTO").Data.Single();
                // Cancelling twice: the first succeeds, the second is refused with a message
                // containing "已取消" (already cancelled).
                var cancelled = _shops.KuaiShouExpressEbillCancel(Token, "ZTO", saved.DlyBillNo);
                var again = _shops.KuaiShouExpressEbillCancel(Token, "ZTO", saved.DlyBillNo);

                Assert.True(got.IsSuccess, got.Message);
                Assert.Equal("75311001", saved.DlyBillNo);
                Assert.Equal("ZTO_76", template.MatchText);
                Assert.NotEmpty(trade.EncryptedData);
                Assert.Equal("75311002", child.Data.Single().Data.Single().WaybillCode);
                Assert.Contains("易碎", System.Text.Encoding.UTF8.GetString(Convert.FromBase64String(updated.Data.Single().Data.Single().PrintData)));
                Assert.Equal("ZT-HZ", subscription.NetSiteCode);
                Assert.True(cancelled.IsSuccess, cancelled.Message);
                Assert.False(again.IsSuccess);
                Assert.Contains("已取消", again.Message);
            }
        }

        [Fact]
        public void Templates_PrinterElements_Items_AndTheCustomTemplateService()
        {
            using (Start())
            {
                // Standard templates are looked up by cp code, custom ones by standard template
                // code; each fixture list holds one match.
                var standard = _shops.KuaiShouExpressStandardTemplateListGet(Token, "ZTO");
                var custom = _shops.KuaiShouExpressCustomTemplateListQuery(Token, "ZTO_76", 1);
                var elements = _shops.KuaiShouExpressPrinterElementQuery(Token);
                // Only item 501, whose itemStatus is 1, comes back; item 502 has itemStatus 2.
                var items = _shops.KuaiShouItemListGet(Token, 1, 10, 1);
                // The success Data is a location ending in seller id then template id, here
                // /kuaishou-template/2001/7.
                var uploaded = _shops.UploadKuaiShouCustomTemplate(7, 2001, "<layout><text>收件人</text></layout>");
                // An unclosed layout element is rejected, so the XML must be well formed.
                var badXml = _shops.UploadKuaiShouCustomTemplate(8, 2001, "<layout>");
                var deleted = _shops.DeleteKuaiShouCustomTemplate(7, 2001);
                // Deleting the same custom template a second time fails.
                var deletedAgain = _shops.DeleteKuaiShouCustomTemplate(7, 2001);

                Assert.Equal("http://127.0.0.1/std/ZTO_76.xml", standard.Data.Single().TemplateUrl);
                Assert.Equal("C1", custom.Data.Single().CustomTemplateCode);
                Assert.Equal("receiverName", elements.Data.Single().ItemCode);
                Assert.Equal(501, items.Data.ItemList.Single().KwaiItemId);
                Assert.True(uploaded.IsSuccess, uploaded.Message);
                Assert.EndsWith("/kuaishou-template/2001/7", uploaded.Data);
                Assert.False(badXml.IsSuccess);
                Assert.True(deleted.IsSuccess, deleted.Message);
                Assert.False(deletedAgain.IsSuccess);
            }
        }

        [Fact]
        public void Ship_OnceOnly_AndABadTokenIsAnErrorReply()
        {
            using (Start())
            {
                // Ships 2302, which starts at status 30; afterwards its detail shows status 40 and
                // express number ZT9, and a second ship is refused with "不能发货" (cannot ship).
                var sent = _trades.KuaiShouSellerOrderGoodsDeliver(Token, 2302, 4, "ZT9");
                var twice = _trades.KuaiShouSellerOrderGoodsDeliver(Token, 2302, 4, "ZT9");
                // A wrong token comes back as a failed reply rather than an exception.
                var badToken = _trades.GetKuaiShouOrderDetail("nope", 2302);
                var detail = _trades.GetKuaiShouOrderDetail(Token, 2302).Data;

                Assert.True(sent.IsSuccess, sent.Message);
                Assert.False(twice.IsSuccess);
                Assert.Contains("不能发货", twice.Message);
                Assert.False(badToken.IsSuccess);
                Assert.Contains("access_token", badToken.Message);
                Assert.Equal(40, detail.OrderBaseInfo.Status);
                Assert.Equal("ZT9", detail.OrderDeliveryInfo.ExpressNo);
            }
        }
    }
}

/*
 * Requests and manages Kuaishou electronic waybills for ShopService. KuaiShouWayBillGet reads the
 * order detail to get the seller identity and receiver data. It builds the sender from the
 * template and the receiver from the detail, falling back to the downloaded trade. It resolves the
 * standard template URL, and for the SF code it also resolves the settle account. It sends one
 * waybill request and copies the returned waybill and print data onto every merged trade, saving
 * each through UpdateTrade. The cancel, update, append, custom-template and printer-element
 * methods wrap a single KuaiShouHttpClient.DoExecute call. GetKuaiShouErrorMessage turns a failed
 * call into text, and caught exceptions are logged and returned as failed responses.
 */
using Newtonsoft.Json;
using ZENRIREN.DoMain.Infrastructure.Response;
using ZENRIREN.DoMain.Infrastructure.Services;
using ZENRIREN.DoMain.Model.Helper;
using ZENRIREN.DoMain.Model.HttpClientService;
using ZENRIREN.DoMain.Model.kuaishou;
using ZENRIREN.Utility;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Globalization;
using System.Linq;

namespace ZENRIREN.DoMain.Model.Shop
{
    public partial class ShopService : BaseService
    {
        #region 快手快递服务

        /// <summary>
        /// 快手电子面单取号。
        /// 电子面单地址和联系人优先使用模板中保存的信息；顺丰未保存结算账号时会按网点从订购关系补全结算账号和发件地址。
        /// 返回的打印数据保存到订单，供后续打印组件使用。
        /// </summary>
        public Response KuaiShouWayBillGet(Trade trade, List<Trade> trades, Template template, BaseShop baseShop)
        {
            // Any exception thrown below is caught at the end, logged with
            // ErrorHelper.GetErrorMsg, and returned as a failed Response whose message is "系统错误:"
            // plus ex.Message.
            try
            {
                if (trade == null)
                {
                    return CreateResponse(false, "订单不能为空");
                }

                if (template == null)
                {
                    return CreateResponse(false, "快手电子面单模板不能为空");
                }

                if (baseShop == null || string.IsNullOrWhiteSpace(baseShop.SessionKey))
                {
                    return CreateResponse(false, "快手电子面单店铺授权不能为空");
                }

                // With no merged list, the main trade alone is treated as the batch. Item
                // collection and the final copy-and-save loop then still have a trade to work on.
                if (trades == null || !trades.Any())
                {
                    trades = new List<Trade> { trade };
                }

                long tradeId;
                // The order detail request takes a numeric Oid, so TradeNo must parse as a long.
                // For example "2512345678" passes, while "A123" fails here before any network
                // call.
                if (!long.TryParse(trade.TradeNo, out tradeId))
                {
                    return CreateResponse(false, string.Format("快手订单号【{0}】格式不正确，无法获取商家信息", trade.TradeNo));
                }

                //面单取号需要先从快手订单详情获取商家信息。
                var orderDetailResponse = KuaiShouHttpClient.DoExecute<KuaiShouOrderDetailResponse>(new KuaiShouOrderDetailRequest
                {
                    AccessToken = baseShop.SessionKey,
                    Oid = tradeId
                });
                // A null response is passed on as well; GetKuaiShouErrorMessage returns its own
                // text for null, so the message is never built from a missing object.
                if (orderDetailResponse == null || !orderDetailResponse.IsSuccess)
                {
                    return CreateResponse(false, string.Format("获取快手订单商家信息失败：{0}", GetKuaiShouErrorMessage(orderDetailResponse)));
                }

                // SellerOpenId and SellerNick become MerchantCode and MerchantName in the waybill
                // request, so a blank value for either stops the request.
                var orderBaseInfo = orderDetailResponse.Data == null ? null : orderDetailResponse.Data.OrderBaseInfo;
                if (orderBaseInfo == null || string.IsNullOrWhiteSpace(orderBaseInfo.SellerOpenId))
                {
                    return CreateResponse(false, string.Format("快手订单【{0}】未返回商家编码 sellerOpenId", trade.TradeNo));
                }

                if (string.IsNullOrWhiteSpace(orderBaseInfo.SellerNick))
                {
                    return CreateResponse(false, string.Format("快手订单【{0}】未返回商家名称 sellerNick", trade.TradeNo));
                }

                //发件人先取模板保存的发货地址，再由模板绑定网点中非空的地址覆盖。
                var senderAddress = new KuaiShouAddressDto();
                // The sender contact is filled only from DeliveryAddress. The ship address and the
                // subscription later override address fields, but never the name or phone numbers.
                var senderContract = new KuaiShouContractDto();
                if (template.DeliveryAddress != null)
                {
                    senderAddress.ProvinceName = template.DeliveryAddress.State ?? "";
                    senderAddress.CityName = template.DeliveryAddress.City ?? "";
                    senderAddress.DistrictName = template.DeliveryAddress.District ?? "";
                    senderAddress.DetailAddress = template.DeliveryAddress.AddressDetail ?? "";
                    senderAddress.CountryCode = "CHN";
                    senderContract.Name = template.DeliveryAddress.Name ?? "";
                    // Mobile falls back to Phone when the saved mobile is blank.
                    senderContract.Mobile = string.IsNullOrWhiteSpace(template.DeliveryAddress.Mobile) ? template.DeliveryAddress.Phone : template.DeliveryAddress.Mobile;
                    senderContract.Phone = template.DeliveryAddress.Phone ?? "";
                }

                //模板里保存的 PointCode 是选中的网点快照，有值时覆盖模板的网点编码。
                var netSiteCode = template.BranchCode ?? "";
                // An empty settle account here is what later triggers the SF subscription lookup.
                var settleAccount = "";
                var shipAddress = template.ShipAddress;
                if (shipAddress != null)
                {
                    // Each ship address field overrides only when it is non-blank. For example,
                    // DeliveryAddress City "A" with ShipAddress City "" keeps "A".
                    if (!string.IsNullOrWhiteSpace(shipAddress.Province))
                    {
                        senderAddress.ProvinceName = shipAddress.Province;
                    }
                    if (!string.IsNullOrWhiteSpace(shipAddress.City))
                    {
                        senderAddress.CityName = shipAddress.City;
                    }
                    if (!string.IsNullOrWhiteSpace(shipAddress.District))
                    {
                        senderAddress.DistrictName = shipAddress.District;
                    }
                    if (!string.IsNullOrWhiteSpace(shipAddress.Detail))
                    {
                        senderAddress.DetailAddress = shipAddress.Detail;
                    }
                    if (!string.IsNullOrWhiteSpace(shipAddress.PointCode))
                    {
                        netSiteCode = shipAddress.PointCode;
                    }
                    // Copied even when blank, in which case it stays "".
                    settleAccount = shipAddress.SettleAccount ?? "";
                }

                //订单详情优先提供平台加密后的收件地址；如果本次详情未返回敏感信息，则使用本次订单列表的收件人信息。
                var orderAddress = orderDetailResponse.Data == null ? null : orderDetailResponse.Data.OrderAddress;
                // Each receiver field uses the first non-blank value in this order: the encrypted
                // value from the detail, then the plain value from the detail, then the value from
                // the downloaded trade.
                var receiverName = orderAddress == null ? "" : orderAddress.EncryptedConsignee;
                if (string.IsNullOrWhiteSpace(receiverName))
                {
                    receiverName = orderAddress == null ? "" : orderAddress.ReceiverName;
                }
                if (string.IsNullOrWhiteSpace(receiverName))
                {
                    // ReceiverName wins over BuyerName only when it is not null. An empty
                    // ReceiverName is kept and then rejected below.
                    receiverName = trade.ReceiverName ?? trade.BuyerName ?? "";
                }
                // A value containing '*' is treated as masked and rejected. For example, a name
                // like "张*" fails with the re-download message instead of printing a masked label.
                if (string.IsNullOrWhiteSpace(receiverName) || receiverName.Contains("*"))
                {
                    return CreateResponse(false, string.Format("快手订单【{0}】未返回可用于电子面单取号的收件人姓名，请重新下载订单后再试", trade.TradeNo));
                }

                var receiverMobile = orderAddress == null ? "" : orderAddress.EncryptedMobile;
                if (string.IsNullOrWhiteSpace(receiverMobile))
                {
                    receiverMobile = orderAddress == null ? "" : orderAddress.ReceiverMobile;
                }
                if (string.IsNullOrWhiteSpace(receiverMobile))
                {
                    // The trade fallback prefers ReceiverMobile and uses ReceiverPhone when the
                    // mobile is blank.
                    receiverMobile = string.IsNullOrWhiteSpace(trade.ReceiverMobile) ? trade.ReceiverPhone : trade.ReceiverMobile;
                }
                if (string.IsNullOrWhiteSpace(receiverMobile) || receiverMobile.Contains("*"))
                {
                    return CreateResponse(false, string.Format("快手订单【{0}】未返回可用于电子面单取号的收件人手机号，请重新下载订单后再试", trade.TradeNo));
                }

                var receiverDetailAddress = orderAddress == null ? "" : orderAddress.EncryptedAddress;
                if (string.IsNullOrWhiteSpace(receiverDetailAddress))
                {
                    receiverDetailAddress = orderAddress == null ? "" : orderAddress.DetailAddress;
                }
                if (string.IsNullOrWhiteSpace(receiverDetailAddress))
                {
                    receiverDetailAddress = trade.ReceiverAddress ?? "";
                }
                // The same masking rule as the name and mobile applies to the detail address.
                if (string.IsNullOrWhiteSpace(receiverDetailAddress) || receiverDetailAddress.Contains("*"))
                {
                    return CreateResponse(false, string.Format("快手订单【{0}】未返回可用于电子面单取号的收件人详细地址，请重新下载订单后再试", trade.TradeNo));
                }

                // Province, city and district come from the order detail unless blank, then from
                // the trade. StreetName is filled from trade.SVCPROMISEDELIVERY as it stands.
                var receiverAddress = new KuaiShouAddressDto
                {
                    ProvinceName = orderAddress != null && !string.IsNullOrWhiteSpace(orderAddress.Province) ? orderAddress.Province : trade.ReceiverState ?? "",
                    CityName = orderAddress != null && !string.IsNullOrWhiteSpace(orderAddress.City) ? orderAddress.City : trade.ReceiverCity ?? "",
                    DistrictName = orderAddress != null && !string.IsNullOrWhiteSpace(orderAddress.District) ? orderAddress.District : trade.ReceiverDistrict ?? "",
                    StreetName = trade.SVCPROMISEDELIVERY ?? "",
                    DetailAddress = receiverDetailAddress,
                    CountryCode = "CHN"
                };

                //收件人联系电话不传，只传姓名和手机号。
                var receiverContract = new KuaiShouContractDto
                {
                    Name = receiverName,
                    Mobile = receiverMobile,
                    Phone = ""
                };

                // Items are flattened from the Orders of every trade in the batch. The name is
                // ItemName, else OriginalName, else the main trade's Title, passed through
                // TextHandle.Clip with 40. A DealCount of 0 or less becomes quantity 1.
                var items = trades.SelectMany(t => t.Orders ?? new ObservableCollection<Order>()).Select(o => new KuaiShouItemDto
                {
                    ItemName = TextHandle.Clip(string.IsNullOrWhiteSpace(o.ItemName) ? (string.IsNullOrWhiteSpace(o.OriginalName) ? trade.Title : o.OriginalName) : o.ItemName, 40, true),
                    ItemQuantity = o.DealCount > 0 ? o.DealCount : 1
                }).ToList();
                // When no trade has orders, one item is built from the main trade: its title, or
                // "商品" when blank, and GoodsAmount, or 1 when not positive.
                if (!items.Any())
                {
                    items.Add(new KuaiShouItemDto
                    {
                        ItemName = TextHandle.Clip(string.IsNullOrWhiteSpace(trade.Title) ? "商品" : trade.Title, 40, true),
                        ItemQuantity = trade.GoodsAmount > 0 ? trade.GoodsAmount : 1
                    });
                }

                //模板未保存标准模板地址时，从快手标准模板列表中按模板编码匹配并回写到模板。
                var expressCompanyCode = TemplateHelper.ConvertKuaiShouCpCode(template.CpCode);
                // MatchText holds the standard template code used both for matching and for the
                // request.
                var standardTemplateCode = template.MatchText;
                var templateUrl = template.TemplateUrl;
                // The standard template list is fetched only when the template has no saved URL.
                if (string.IsNullOrWhiteSpace(templateUrl))
                {
                    var standardTemplateResponse = KuaiShouExpressStandardTemplateListGet(baseShop.SessionKey, expressCompanyCode);
                    if (!standardTemplateResponse.IsSuccess)
                    {
                        return CreateResponse(false, string.Format("获取快手标准模板地址失败：{0}", standardTemplateResponse.Message));
                    }

                    // Matching is case-insensitive against either StandardTemplateCode or
                    // TemplateCode. If MatchText is blank or nothing matches, the first template
                    // in the list is used.
                    var selectedTemplate = standardTemplateResponse.Data == null ? null : standardTemplateResponse.Data.FirstOrDefault(t =>
                        !string.IsNullOrWhiteSpace(standardTemplateCode) &&
                        (string.Equals(t.StandardTemplateCode, standardTemplateCode, StringComparison.OrdinalIgnoreCase) || string.Equals(t.TemplateCode, standardTemplateCode, StringComparison.OrdinalIgnoreCase))) ?? (standardTemplateResponse.Data == null ? null : standardTemplateResponse.Data.FirstOrDefault());
                    if (selectedTemplate == null || string.IsNullOrWhiteSpace(selectedTemplate.TemplateUrl))
                    {
                        return CreateResponse(false, string.Format("快手物流公司【{0}】未返回标准模板地址，请重新编辑并保存模板", expressCompanyCode));
                    }

                    templateUrl = selectedTemplate.TemplateUrl;
                    // StandardTemplateCode is preferred, with TemplateCode as the fallback.
                    standardTemplateCode = string.IsNullOrWhiteSpace(selectedTemplate.StandardTemplateCode) ? selectedTemplate.TemplateCode : selectedTemplate.StandardTemplateCode;
                    // Both values are written onto the passed template object, so a later call
                    // with the same object skips this lookup.
                    template.TemplateUrl = templateUrl;
                    template.MatchText = standardTemplateCode;
                }

                //顺丰未保存结算账号时，按模板绑定的网点查询订购关系，补全结算账号和发件地址并回写到模板；网点失效时提示用户。
                if (string.Equals(expressCompanyCode, "SF", StringComparison.OrdinalIgnoreCase) && string.IsNullOrWhiteSpace(settleAccount))
                {
                    // Subscriptions are matched by net site code, so the lookup cannot proceed
                    // without one.
                    if (string.IsNullOrWhiteSpace(netSiteCode))
                    {
                        return CreateResponse(false, "快手电子面单模板未绑定网点，请重新选择网点并保存模板");
                    }

                    var subscribeResponse = KuaiShouExpressSubscribeQuery(baseShop.SessionKey, expressCompanyCode);
                    if (!subscribeResponse.IsSuccess)
                    {
                        return CreateResponse(false, string.Format("查询快手电子面单订购关系失败：{0}", subscribeResponse.Message));
                    }

                    // The subscription is matched to the template's net site case-insensitively.
                    var subscribe = subscribeResponse.Data == null ? null : subscribeResponse.Data.FirstOrDefault(r => string.Equals(r.NetSiteCode, netSiteCode, StringComparison.OrdinalIgnoreCase));
                    if (subscribe == null)
                    {
                        return CreateResponse(false, string.Format("快手电子面单网点【{0}】的订购关系已失效，请重新选择网点并保存模板", netSiteCode));
                    }

                    if (string.IsNullOrWhiteSpace(subscribe.SettleAccount))
                    {
                        return CreateResponse(false, string.Format("快手电子面单网点【{0}】未返回结算账号，请检查店铺物流订购关系", netSiteCode));
                    }

                    settleAccount = subscribe.SettleAccount;
                    // Only the first sender address of the subscription is used. Each field uses
                    // ?? so a null keeps the current value, while an empty string does replace it.
                    var subscribedSenderAddress = subscribe.SenderAddress == null ? null : subscribe.SenderAddress.FirstOrDefault();
                    if (subscribedSenderAddress != null)
                    {
                        senderAddress.ProvinceName = subscribedSenderAddress.ProvinceName ?? senderAddress.ProvinceName;
                        senderAddress.CityName = subscribedSenderAddress.CityName ?? senderAddress.CityName;
                        senderAddress.DistrictName = subscribedSenderAddress.DistrictName ?? senderAddress.DistrictName;
                        senderAddress.DetailAddress = subscribedSenderAddress.DetailAddress ?? senderAddress.DetailAddress;
                    }

                    // A new ShipAddress is created when the template has none, so the resolved
                    // point code and settle account can be stored on it.
                    shipAddress = shipAddress ?? new ShipAddress();
                    shipAddress.PointCode = subscribe.NetSiteCode;
                    shipAddress.SettleAccount = settleAccount;
                    shipAddress.Logistics = TemplateHelper.GetTemplateName(template.CpCode);
                    // The quantity counters are copied from the subscription as returned.
                    shipAddress.TotalCount = subscribe.AvailableQuantity;
                    shipAddress.UserDlyCount = subscribe.AllocatedQuantity;
                    shipAddress.CancelCount = subscribe.CancelQuantity;
                    if (subscribedSenderAddress != null)
                    {
                        shipAddress.Province = subscribedSenderAddress.ProvinceName;
                        shipAddress.City = subscribedSenderAddress.CityName;
                        shipAddress.District = subscribedSenderAddress.DistrictName;
                        shipAddress.Detail = subscribedSenderAddress.DetailAddress;
                        // The full address joins the parts with no separators, so parts "A", "B",
                        // "C", "D" give "ABCD".
                        shipAddress.Address = string.Format("{0}{1}{2}{3}", shipAddress.Province, shipAddress.City, shipAddress.District, shipAddress.Detail);
                    }
                    // Because SettleAccount is now set on the template, a later call that reuses
                    // this template skips the subscription query.
                    template.ShipAddress = shipAddress;
                }

                //快手开通顺丰后，电子面单请求必须带 customerCode，值来自模板里保存的顺丰服务设置。
                if (string.Equals(expressCompanyCode, "SF", StringComparison.OrdinalIgnoreCase))
                {
                    // The SF code needs a customer code whether the settle account came from the
                    // template or from the subscription.
                    if (template.SFSetting == null || string.IsNullOrWhiteSpace(template.SFSetting.CustomerCode))
                    {
                        return CreateResponse(false, "快手顺丰电子面单缺少顺丰独立顾客编码，请编辑模板，在顺丰服务设置的客户编码中填写后保存");
                    }
                }

                // RequestId is a new GUID in "N" format (32 hex digits, no hyphens). PackageCode
                // is SubTradeNo, else TradeNo. One package is declared. PayMethod is 1 for SF and
                // null otherwise. StandardTemplateCode falls back to TemplateId as an invariant
                // string. For SF, ExtData is JSON such as {"customerCode":"..."}.
                var request = new KuaiShouGetEbillOrderRequest
                {
                    RequestId = Guid.NewGuid().ToString("N"),
                    MerchantCode = orderBaseInfo.SellerOpenId,
                    MerchantName = orderBaseInfo.SellerNick,
                    TradeOrderCode = trade.TradeNo,
                    PackageCode = string.IsNullOrWhiteSpace(trade.SubTradeNo) ? trade.TradeNo : trade.SubTradeNo,
                    OrderChannel = "KUAI_SHOU",
                    TotalPackageQuantity = 1,
                    PayMethod = string.Equals(expressCompanyCode, "SF", StringComparison.OrdinalIgnoreCase) ? 1 : (int?)null,
                    ExpressCompanyCode = expressCompanyCode,
                    NetSiteCode = netSiteCode,
                    SettleAccount = settleAccount,
                    SenderAddress = senderAddress,
                    SenderContract = senderContract,
                    ReceiverAddress = receiverAddress,
                    ReceiverContract = receiverContract,
                    ItemList = items,
                    StandardTemplateCode = string.IsNullOrWhiteSpace(standardTemplateCode) ? template.TemplateId.ToString(CultureInfo.InvariantCulture) : standardTemplateCode,
                    TemplateUrl = templateUrl,
                    ExtData = string.Equals(expressCompanyCode, "SF", StringComparison.OrdinalIgnoreCase) && template.SFSetting != null && !string.IsNullOrWhiteSpace(template.SFSetting.CustomerCode) ? JsonConvert.SerializeObject(new { customerCode = template.SFSetting.CustomerCode }) : null,
                    TradeOrderRemark = trade.BuyerRemark ?? ""
                };

                // One request is sent, so the checks below read only the first result entry.
                var response = KuaiShouExpressEbillGet(baseShop.SessionKey, new List<KuaiShouGetEbillOrderRequest> { request });
                // Failure checks run from the whole call down to a single entry. Each one marks
                // and describes the main trade only, not the other trades in the batch.
                if (!response.IsSuccess)
                {
                    trade.IsError = true;
                    trade.ErrorMessage = response.Message;
                    return CreateResponse(false, string.Format("订单【{0}】获取快手面单号失败：{1}", trade.TradeNo, response.Message));
                }

                if (response.Data == null || !response.Data.Any())
                {
                    trade.IsError = true;
                    trade.ErrorMessage = "未获取到快手面单信息";
                    return CreateResponse(false, string.Format("订单【{0}】获取快手面单号失败：未获取到面单信息", trade.TradeNo));
                }

                var item = response.Data[0];
                // A null BaseResponse counts as success; only an explicit failure stops here.
                if (item.BaseResponse != null && !item.BaseResponse.Success)
                {
                    trade.IsError = true;
                    trade.ErrorMessage = item.BaseResponse.Message;
                    return CreateResponse(false, string.Format("订单【{0}】获取快手面单号失败：{1}", trade.TradeNo, item.BaseResponse.Message));
                }

                var ebill = item.Data == null ? null : item.Data.FirstOrDefault();
                // A usable result needs both a waybill code and print data, because the print
                // component reads EncryptedData.
                if (ebill == null || string.IsNullOrWhiteSpace(ebill.WaybillCode) || string.IsNullOrWhiteSpace(ebill.PrintData))
                {
                    trade.IsError = true;
                    trade.ErrorMessage = "快手取号响应缺少面单号或打印数据";
                    return CreateResponse(false, string.Format("订单【{0}】获取快手面单号失败：响应缺少面单号或打印数据", trade.TradeNo));
                }

                trade.DlyBillNo = ebill.WaybillCode;
                // DlyBillNo and PrintNo both hold the waybill code.
                trade.PrintNo = ebill.WaybillCode;
                trade.PackageNo = ebill.WaybillPackageCode;
                trade.CpCode = expressCompanyCode;
                trade.TemplateName = template.TemplateName;
                trade.Logistics = TemplateHelper.GetTemplateName(template.CpCode);
                trade.EncryptedData = ebill.PrintData;
                trade.Signature = ebill.Signature ?? "";
                // The template URL returned with the waybill is preferred, with the URL sent in
                // the request as the fallback.
                trade.TemplateUrl = string.IsNullOrWhiteSpace(ebill.TemplateUrl) ? templateUrl : ebill.TemplateUrl;
                trade.Key = ebill.Key;
                trade.Ver = ebill.Version;

                // Every trade in the batch gets the main trade's waybill fields and has IsError
                // cleared before it is saved.
                foreach (var t in trades)
                {
                    t.IsError = false;
                    t.DlyBillNo = trade.DlyBillNo;
                    t.PrintNo = trade.PrintNo;
                    t.PackageNo = trade.PackageNo;
                    t.CpCode = trade.CpCode;
                    t.TemplateName = trade.TemplateName;
                    t.Logistics = trade.Logistics;
                    t.EncryptedData = trade.EncryptedData;
                    t.Signature = trade.Signature;
                    t.TemplateUrl = trade.TemplateUrl;
                    t.Key = trade.Key;
                    t.Ver = trade.Ver;

                    var updateResponse = UpdateTrade(t);
                    // A failed save is only logged. The loop continues and the method still
                    // reports success.
                    if (!updateResponse.IsSuccess)
                    {
                        Logger.ErrorFormat("[保存快手面单订单失败]{0}", updateResponse.Message);
                    }
                }

                return CreateResponse(true, "");
            }
            catch (Exception ex)
            {
                // The log gets the detailed error text from ErrorHelper, while the caller sees
                // only ex.Message.
                Logger.Error(string.Format("[ShopService.KuaiShouWayBillGet]:{0}", ErrorHelper.GetErrorMsg(ex)));
                return CreateResponse(false, string.Format("系统错误:{0}", ex.Message));
            }
        }

        /// <summary>
        /// 快手取消电子面单
        /// </summary>
        public Response KuaiShouExpressEbillCancel(string accessToken, string expressCompanyCode, string waybillCode)
        {
            try
            {
                // The express company code is converted with the same helper used for requesting
                // waybills, so callers may pass the template's code.
                expressCompanyCode = TemplateHelper.ConvertKuaiShouCpCode(expressCompanyCode);
                var response = KuaiShouHttpClient.DoExecute<KuaiShouExpressEbillCancelResponse>(new KuaiShouExpressEbillCancelRequest
                {
                    AccessToken = accessToken,
                    ExpressCompanyCode = expressCompanyCode,
                    WaybillCode = waybillCode
                });
                // A null result is reported as a retry prompt rather than run through
                // GetKuaiShouErrorMessage.
                if (response == null)
                {
                    return CreateResponse(false, "快手电子面单取消结果为空，请重新尝试");
                }

                return response.IsSuccess ? CreateResponse(true, "") : CreateResponse(false, GetKuaiShouErrorMessage(response));
            }
            catch (Exception ex)
            {
                Logger.Error(string.Format("[ShopService.KuaiShouExpressEbillCancel]:{0}", ErrorHelper.GetErrorMsg(ex)));
                return CreateResponse(false, string.Format("系统错误:{0}", ex.Message));
            }
        }

        /// <summary>
        /// 快手更新电子面单收寄件人、网点、结算账号、物流参数或快件声明
        /// </summary>
        public Response<List<KuaiShouGetEbillOrderResponse>> KuaiShouExpressEbillUpdate(string accessToken, KuaiShouExpressEbillUpdateRequest request)
        {
            try
            {
                // The caller's request object is changed in place: the token is set and
                // ExpressCompanyCode is replaced with its converted value. A null request throws
                // here and is returned through the catch as a system error.
                request.AccessToken = accessToken;
                request.ExpressCompanyCode = TemplateHelper.ConvertKuaiShouCpCode(request.ExpressCompanyCode);
                var response = KuaiShouHttpClient.DoExecute<KuaiShouExpressEbillUpdateResponse>(request);
                if (response == null)
                {
                    return CreateResponse<List<KuaiShouGetEbillOrderResponse>>(false, "快手电子面单更新结果为空，请重新尝试");
                }

                // On success the API's result list is returned as Data. On failure the data is
                // empty and the message comes from GetKuaiShouErrorMessage.
                return response.IsSuccess ? CreateResponse(true, response.Data, "") : CreateResponse<List<KuaiShouGetEbillOrderResponse>>(false, GetKuaiShouErrorMessage(response));
            }
            catch (Exception ex)
            {
                Logger.Error(string.Format("[ShopService.KuaiShouExpressEbillUpdate]:{0}", ErrorHelper.GetErrorMsg(ex)));
                return CreateResponse<List<KuaiShouGetEbillOrderResponse>>(false, string.Format("系统错误:{0}", ex.Message));
            }
        }

        /// <summary>
        /// 快手追加子母件
        /// </summary>
        public Response<List<KuaiShouGetEbillOrderResponse>> KuaiShouExpressEbillAppend(string accessToken, string parentWaybillCode, string expressCompanyCode, int addPackageQuantity)
        {
            try
            {
                // AddPackageQuantity is passed on unchanged, with no range check in this method.
                expressCompanyCode = TemplateHelper.ConvertKuaiShouCpCode(expressCompanyCode);
                var response = KuaiShouHttpClient.DoExecute<KuaiShouExpressEbillAppendResponse>(new KuaiShouExpressEbillAppendRequest
                {
                    AccessToken = accessToken,
                    ParentWaybillCode = parentWaybillCode,
                    ExpressCompanyCode = expressCompanyCode,
                    AddPackageQuantity = addPackageQuantity
                });
                if (response == null)
                {
                    return CreateResponse<List<KuaiShouGetEbillOrderResponse>>(false, "快手电子面单追加子母件结果为空，请重新尝试");
                }

                return response.IsSuccess ? CreateResponse(true, response.Data, "") : CreateResponse<List<KuaiShouGetEbillOrderResponse>>(false, GetKuaiShouErrorMessage(response));
            }
            catch (Exception ex)
            {
                Logger.Error(string.Format("[ShopService.KuaiShouExpressEbillAppend]:{0}", ErrorHelper.GetErrorMsg(ex)));
                return CreateResponse<List<KuaiShouGetEbillOrderResponse>>(false, string.Format("系统错误:{0}", ex.Message));
            }
        }

        /// <summary>
        /// 快手查询自有模板
        /// </summary>
        public Response<List<KuaiShouCustomTemplateDto>> KuaiShouExpressCustomTemplateListQuery(string accessToken, string standardTemplateCode, int type)
        {
            try
            {
                // Unlike the waybill calls, no code conversion happens here; the standard template
                // code and type are sent as given.
                var response = KuaiShouHttpClient.DoExecute<KuaiShouExpressCustomTemplateListQueryResponse>(new KuaiShouExpressCustomTemplateListQueryRequest
                {
                    AccessToken = accessToken,
                    StandardTemplateCode = standardTemplateCode,
                    Type = type
                });
                if (response == null)
                {
                    return CreateResponse<List<KuaiShouCustomTemplateDto>>(false, "获取快手自定义模板结果为空，请重新尝试");
                }

                return response.IsSuccess ? CreateResponse(true, response.Data, "") : CreateResponse<List<KuaiShouCustomTemplateDto>>(false, GetKuaiShouErrorMessage(response));
            }
            catch (Exception ex)
            {
                Logger.Error(string.Format("[ShopService.KuaiShouExpressCustomTemplateListQuery]:{0}", ErrorHelper.GetErrorMsg(ex)));
                return CreateResponse<List<KuaiShouCustomTemplateDto>>(false, string.Format("系统错误:{0}", ex.Message));
            }
        }

        /// <summary>
        /// 快手查询打印项
        /// </summary>
        public Response<List<KuaiShouTemplateItemDto>> KuaiShouExpressPrinterElementQuery(string accessToken)
        {
            try
            {
                // The request carries only the access token.
                var response = KuaiShouHttpClient.DoExecute<KuaiShouExpressPrinterElementQueryResponse>(new KuaiShouExpressPrinterElementQueryRequest
                {
                    AccessToken = accessToken
                });
                if (response == null)
                {
                    return CreateResponse<List<KuaiShouTemplateItemDto>>(false, "获取快手打印项结果为空，请重新尝试");
                }

                return response.IsSuccess ? CreateResponse(true, response.Data, "") : CreateResponse<List<KuaiShouTemplateItemDto>>(false, GetKuaiShouErrorMessage(response));
            }
            catch (Exception ex)
            {
                Logger.Error(string.Format("[ShopService.KuaiShouExpressPrinterElementQuery]:{0}", ErrorHelper.GetErrorMsg(ex)));
                return CreateResponse<List<KuaiShouTemplateItemDto>>(false, string.Format("系统错误:{0}", ex.Message));
            }
        }

        /// <summary>
        /// Error text is chosen in order: SubCode joined to SubMsg with no separator, then
        /// ErrorMsg, then Message, then Msg, and finally the Code. For example, SubCode "x" with
        /// SubMsg "y" gives "xy".
        /// </summary>
        private static string GetKuaiShouErrorMessage(KuaiShouResponse response)
        {
            if (response == null)
            {
                // A null response gets its own fixed text, so callers may pass a null DoExecute
                // result.
                return "快手接口响应为空";
            }

            if (!string.IsNullOrWhiteSpace(response.SubMsg))
            {
                return string.Format("{0}{1}", response.SubCode, response.SubMsg);
            }

            if (!string.IsNullOrWhiteSpace(response.ErrorMsg))
            {
                return response.ErrorMsg;
            }

            if (!string.IsNullOrWhiteSpace(response.Message))
            {
                return response.Message;
            }

            if (!string.IsNullOrWhiteSpace(response.Msg))
            {
                return response.Msg;
            }

            return string.Format("快手接口调用失败:{0}", response.Code);
        }

        #endregion
    }
}

/*
 * Requests, looks up and cancels electronic waybills through TBApi.TaobaoClient using a shop's
 * session key, then copies the waybill number and print data onto trades and saves them.
 * CainiaoReachableBatchjudgeRequest checks whether each trade's receiver address can be served,
 * using one sender address taken from the template. GetCainiaoWayBill applies for a new waybill
 * for a lead trade, and CainiaoWaybillIiQueryByTradecodeRequest looks up an existing one by trade
 * number. Both then write the result onto every trade in the merged batch, persisting each trade
 * with UpdateTrade and each of its orders with UpdateOrder. Exceptions are logged and returned as
 * a failed Response instead of being thrown.
 */
using log4net;
using Newtonsoft.Json;
using ZENRIREN.DoMain.Infrastructure.Response;
using ZENRIREN.DoMain.Model.Enum;
using ZENRIREN.DoMain.Model.HttpClientService;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using ZENRIREN.Utility;
using Top.Api.Request;
using Top.Api.Response;
using System.Linq;

namespace ZENRIREN.DoMain.Model.Shop
{
    public partial class ShopService
    {
        /// <summary>
        /// 计算是否可达
        /// </summary>
        /// <param name="trades"></param>
        /// <param name="template"></param>
        /// <param name="baseShop"></param>
        /// <returns></returns>
        public Response<CainiaoReachableBatchjudgeResponse.ReachableServiceWaybillForTopResponseDtoDomain>
            CainiaoReachableBatchjudgeRequest(ObservableCollection<Trade> trades, Template template, BaseShop baseShop)
        {
            // Any exception becomes a failed Response carrying e.Message, including one thrown by
            // a null template, trades or baseShop, or by a null DeliveryAddress when ShipAddress
            // is also null.
            try
            {
                var topRequest = new CainiaoReachableBatchjudgeRequest();
                // A template code of FENGWANG is sent as SF. The template object itself is not
                // changed here, unlike the JTSD rewrite in GetCainiaoWayBill.
                var dataDomain = new CainiaoReachableBatchjudgeRequest.RoutingReachableBatchRequestDtoDomain
                {
                    AddressAndServiceList =
                        new List<CainiaoReachableBatchjudgeRequest.ReachableAddressAndServiceDtoDomain>(),
                    CpCode = template.CpCode.Equals("FENGWANG") ? "SF" : template.CpCode
                };
                var senderDomain = new CainiaoReachableBatchjudgeRequest.AddressDtoDomain();

                // ShipAddress takes precedence over DeliveryAddress. A null district from
                // DeliveryAddress is sent as an empty string, but a ShipAddress district is passed
                // through as it is.
                var spTemp = template.ShipAddress;
                if (spTemp != null)
                {
                    senderDomain.ProvinceName = spTemp.Province;
                    senderDomain.CityName = spTemp.City;
                    senderDomain.AreaName = spTemp.District;
                    senderDomain.AddressDetail = spTemp.Detail;
                }
                else
                {
                    senderDomain.ProvinceName = template.DeliveryAddress.State;
                    senderDomain.CityName = template.DeliveryAddress.City;
                    senderDomain.AreaName = template.DeliveryAddress.District ?? "";
                    senderDomain.AddressDetail = template.DeliveryAddress.AddressDetail;
                }

                var clientInfoDomain = new CainiaoReachableBatchjudgeRequest.ClientInfoDtoDomain
                {
                    Description = "淘打打单"
                };

                // Each trade produces one entry, and every entry points to the same senderDomain
                // instance. An empty collection sends a request with an empty list.
                foreach (var trade in trades)
                {
                    var reachableAddressDomain =
                        new CainiaoReachableBatchjudgeRequest.ReachableAddressAndServiceDtoDomain
                        {
                            SendAddress = senderDomain,
                            ReceiveAddress = new CainiaoReachableBatchjudgeRequest.ReceiveAddressDomain(),
                        };
                    reachableAddressDomain.ReceiveAddress.AddressDetail = trade.ReceiverAddress;
                    reachableAddressDomain.ReceiveAddress.ProvinceName = trade.ReceiverState;
                    reachableAddressDomain.ReceiveAddress.CityName = trade.ReceiverCity;
                    reachableAddressDomain.ReceiveAddress.AreaName = trade.ReceiverDistrict;
                    // Oaid comes from TradeMemo. ObjectId is the trade id as text, which lets each
                    // entry in the batch be told apart.
                    reachableAddressDomain.Oaid = trade.TradeMemo;
                    reachableAddressDomain.ObjectId = trade.TradeId.ToString();
                    dataDomain.AddressAndServiceList.Add(reachableAddressDomain);
                }

                topRequest.Data_ = dataDomain;
                topRequest.ClientInfo_ = clientInfoDomain;
                topRequest.AddressType = 1L;

                // The usage-log parameters (sub-account nick, public IP and Ati) are built the
                // same way in every method of this class and passed to Execute along with the
                // session key.
                var uselog = new TopUseLogParams
                {
                    UserID = baseShop.SubTaobaoUserNick,
                    UserIP = AppStatusService.PublicNetworkIP,
                    Ati = UserIdHelper.Ati
                };

                var response = TBApi.TaobaoClient.Execute(topRequest, baseShop.SessionKey, uselog);

                // This is a call-level error. The message joins SubErrMsg and ErrMsg after an
                // order prefix.
                if (response.IsError)
                {
                    return CreateResponse<CainiaoReachableBatchjudgeResponse.ReachableServiceWaybillForTopResponseDtoDomain
                        >(false, string.Format("订单：{0} {1}", response.SubErrMsg, response.ErrMsg));
                }

                // This is a business-level failure inside a successful call. Only OneErrorInfo's
                // ErrorMessage is passed back to the caller.
                if (!response.Result.Success)
                {
                    return CreateResponse<CainiaoReachableBatchjudgeResponse.ReachableServiceWaybillForTopResponseDtoDomain
                        >(false, response.Result.OneErrorInfo.ErrorMessage);
                }

                // On success the result data is Result.Module, with an empty message.
                return CreateResponse(true, response.Result.Module, "");
            }
            catch (Exception e)
            {
                Logger.ErrorFormat("[CainiaoReachableBatchjudgeRequest]{0}", e);
                return CreateResponse<CainiaoReachableBatchjudgeResponse.ReachableServiceWaybillForTopResponseDtoDomain
                    >(false, e.Message);
            }
        }

        /// <summary>
        /// Looks up a waybill that was already issued for trade.TradeNo instead of applying for a
        /// new one. The validation, the result handling and the save loop are the same as in
        /// GetCainiaoWayBill. trade is the lead trade whose number is queried, and trades is the
        /// batch that receives the result.
        /// </summary>
        public Response CainiaoWaybillIiQueryByTradecodeRequest(Trade trade,  ObservableCollection<Trade> trades, Template template,
            BaseShop baseShop, bool isDemo = false)
        {
            try
            {
                // The guards run in order, and the first one that fails decides the message. The
                // template must exist before any of its address fields are read.
                if (template == null)
                {
                    return CreateResponse(false, "订单模板不得为空");
                }

                // City, State and AddressDetail are required. District is optional here because
                // the sender-address code substitutes an empty string for it.
                if (template.DeliveryAddress == null || string.IsNullOrWhiteSpace(template.DeliveryAddress.City) ||
                    string.IsNullOrWhiteSpace(template.DeliveryAddress.State) ||
                    string.IsNullOrWhiteSpace(template.DeliveryAddress.AddressDetail))
                {
                    return CreateResponse(false, "模板发货地址(省、市)不能为空");
                }

                // A SellerId of 0 is treated as no waybill shop being selected on the template.
                if (template.SellerId == 0)
                {
                    return CreateResponse(false, "模板未选择电子面单店铺");
                }

                // Only one of Mobile and Phone has to be filled in. The check fails only when both
                // are blank.
                if (string.IsNullOrWhiteSpace(template.DeliveryAddress.Mobile) &&
                    string.IsNullOrWhiteSpace(template.DeliveryAddress.Phone))
                {
                    return CreateResponse(false, "模板发货手机号或电话为空");
                }

                // trade is not required to be a member of trades. The save loop below updates only
                // what is in trades.
                if (trade == null || trades == null || trades.Count == 0)
                {
                    return CreateResponse(false, "订单不得为空");
                }

                // The '#' separators in a merged trade number become commas, so "A#B" becomes
                // "A,B". This changes trade.TradeNo in place, so error messages and the saved
                // record show the comma form.
                if (trade.TradeNo.Contains("#"))
                {
                    trade.TradeNo = trade.TradeNo.Replace("#", ",");
                }

                var waybillCloudPrintApplyNewRequest = new CainiaoWaybillIiQueryByTradecodeRequest.WaybillDetailQueryByBizSubCodeRequestDomain();
                // The print number and the current tick count are joined as strings, so PrintNo
                // "P1" with ticks 12345 gives "P112345". This makes the object id differ on each
                // call.
                waybillCloudPrintApplyNewRequest.ObjectId = trade.PrintNo + DateTime.Now.Ticks;
                waybillCloudPrintApplyNewRequest.BizSubCode = trade.TradeNo;

                //线上状态接口日志
                var uselog = new TopUseLogParams
                {
                    UserID = baseShop.SubTaobaoUserNick,
                    UserIP = AppStatusService.PublicNetworkIP,
                    Ati = UserIdHelper.Ati
                };

                var cainiaoWaybillIiGetRequest = new CainiaoWaybillIiQueryByTradecodeRequest();
                // The query carries a single parameter, so only one trade number string is looked
                // up per call.
                cainiaoWaybillIiGetRequest.ParamList_ = new List<CainiaoWaybillIiQueryByTradecodeRequest.WaybillDetailQueryByBizSubCodeRequestDomain>() { waybillCloudPrintApplyNewRequest };

                var response = TBApi.TaobaoClient.Execute(cainiaoWaybillIiGetRequest, baseShop.SessionKey, uselog);
                // On error only the lead trade is flagged, in memory. Nothing is saved, and the
                // other trades in the batch are left untouched.
                if (response.IsError)
                {
                    trade.IsError = true;
                    trade.ErrorMessage = string.Format("{0} {1}", response.SubErrMsg, response.ErrMsg);
                    return CreateResponse(false, string.Format("订单【{0}】获取面单号失败：{1} {2}", trade.TradeNo, response.SubErrMsg,
                        response.ErrMsg));
                }
                // Only the first module of the response is read. The carrier code is taken from
                // the template, not from the response.
                trade.DlyBillNo = response.Modules[0].WaybillCloudPrintResponse.WaybillCode;
                trade.CpCode = template.CpCode;
                // PrintData arrives as a JSON string. If it deserializes to null, the call fails
                // after DlyBillNo and CpCode have already been set on the in-memory trade, but
                // before anything is saved.
                var printData = JsonConvert.DeserializeObject<Models.PrintData>(response.Modules[0].WaybillCloudPrintResponse.PrintData);

                if (printData == null)
                {
                    return CreateResponse(false, "解析PrintData数据发生错误，请联系淘打技术人员！");
                }

                //获取网单数字对象
                trade.EncryptedData = printData.encryptedData;

                //获取数据内容签名串
                trade.Signature = printData.signature;

                //获取电子面单版式模板地址
                trade.TemplateUrl = template.TemplateUrl;

                //获取电子面单数据协议版本
                trade.Ver = printData.ver;

                //合单订单
                if (trades.Count > 1)
                {
                    // Merged batches are assembled before the save loop. FulfillmentOrderAssemble
                    // receives a List copy of the collection, not the ObservableCollection itself.
                    FulfillmentOrderAssemble(trade, trades.ToList(), baseShop);
                }

                //保存订单
                foreach (var one in trades)
                {
                    // Every trade in the batch takes the lead trade's waybill number, carrier,
                    // template name, logistics and print number. TransportType is "Demolition"
                    // when isDemo is true and empty otherwise.
                    one.IsError = false;
                    one.DlyBillNo = trade.DlyBillNo;
                    one.CpCode = trade.CpCode;
                    one.TemplateName = trade.TemplateName;
                    one.Logistics = trade.Logistics;
                    one.PrintNo = trade.PrintNo;
                    one.TransportType = isDemo ? "Demolition" : "";
                    // A failed UpdateTrade is only logged. That trade's orders are skipped, the
                    // loop moves on to the next trade, and the method still reports success.
                    var updateResponse = UpdateTrade(one);
                    if (!updateResponse.IsSuccess)
                    {
                        Logger.ErrorFormat("[保存订单失败]{0}", updateResponse.Message);
                        continue;
                    }
                    //回写平台信息
                    try
                    {
                        // Orders take TemplateName from the template, while the trade keeps the
                        // lead trade's TemplateName. An exception stops the remaining orders of
                        // this trade only.
                        foreach (var order in one.Orders)
                        {
                            order.TemplateName = template.TemplateName;
                            order.DlyBillNo = one.DlyBillNo;
                            UpdateOrder(order);
                        }
                    }
                    catch (Exception e)
                    {
                        Logger.ErrorFormat("[保存Order失败]{0}", e.Message);
                    }
                }
                // Success here means the waybill was obtained. Individual save failures were only
                // logged above.
                return CreateResponse(true, "");
            }
            catch (Exception ex)
            {
                Logger.ErrorFormat("[GetCainiaoWayBill]{0}", ex);
                return CreateResponse(false, ex.Message);
            }
        }
        /// <summary>
        /// Applies for a new waybill for the lead trade. It builds one apply request with the
        /// sender, the recipient, the package items from trade.Orders and the value-added services
        /// from template.Services. The resulting waybill number and print data are then copied to
        /// every trade in trades and saved. The guards that follow repeat those of the lookup
        /// method, in the same order.
        /// </summary>
        public Response GetCainiaoWayBill(Trade trade, ObservableCollection<Trade> trades, Template template,
            BaseShop baseShop, bool isDemo = false)
        {
            try
            {
                if (template == null)
                {
                    return CreateResponse(false, "订单模板不得为空");
                }

                if (template.DeliveryAddress == null || string.IsNullOrWhiteSpace(template.DeliveryAddress.City) ||
                    string.IsNullOrWhiteSpace(template.DeliveryAddress.State) ||
                    string.IsNullOrWhiteSpace(template.DeliveryAddress.AddressDetail))
                {
                    return CreateResponse(false, "模板发货地址(省、市)不能为空");
                }

                if (template.SellerId == 0)
                {
                    return CreateResponse(false, "模板未选择电子面单店铺");
                }

                if (string.IsNullOrWhiteSpace(template.DeliveryAddress.Mobile) &&
                    string.IsNullOrWhiteSpace(template.DeliveryAddress.Phone))
                {
                    return CreateResponse(false, "模板发货手机号或电话为空");
                }

                if (trade == null || trades == null || trades.Count == 0)
                {
                    return CreateResponse(false, "订单不得为空");
                }

                if (trade.TradeNo.Contains("#"))
                {
                    trade.TradeNo = trade.TradeNo.Replace("#", ",");
                }

                // The sender address follows the same rule as in the reachability check:
                // ShipAddress first, otherwise DeliveryAddress with a null district replaced by
                // "". Only the DTO field names differ.
                var senderDomain = new CainiaoWaybillIiGetRequest.AddressDtoDomain();

                var spTemp = template.ShipAddress;
                if (spTemp != null)
                {
                    senderDomain.Province = spTemp.Province;
                    senderDomain.City = spTemp.City;
                    senderDomain.District = spTemp.District;
                    senderDomain.Detail = spTemp.Detail;
                }
                else
                {
                    senderDomain.Province = template.DeliveryAddress.State;
                    senderDomain.City = template.DeliveryAddress.City;
                    senderDomain.District = template.DeliveryAddress.District ?? "";
                    senderDomain.Detail = template.DeliveryAddress.AddressDetail;
                }

                    // A blank receiver district falls back to the city, so District "" with City
                    // "X" sends District "X". Town is filled from SVCPROMISEDELIVERY.
                    var receiverDomain = new CainiaoWaybillIiGetRequest.AddressDtoDomain
                    {
                        Province = trade.ReceiverState,
                        City = trade.ReceiverCity,
                        District = string.IsNullOrWhiteSpace(trade.ReceiverDistrict) ? trade.ReceiverCity : trade.ReceiverDistrict,
                        Detail = trade.ReceiverAddress,
                        Town = trade.SVCPROMISEDELIVERY
                    };

                    var cainiaoWaybillIiGetRequest = new CainiaoWaybillIiGetRequest();

                    var waybillCloudPrintApplyNewRequest = new CainiaoWaybillIiGetRequest.WaybillCloudPrintApplyNewRequestDomain();
                    // JTSD is rewritten to HTKY on the template object itself. Every later CpCode
                    // comparison, the saved trade.CpCode and the caller's template all see HTKY
                    // from here on.
                    if (template.CpCode.Equals("JTSD"))
                    {
                        template.CpCode = "HTKY";
                    }

                // FENGWANG is sent as SF, but template.CpCode still reads FENGWANG afterwards.
                // Because of that, the SF services branch is skipped for it and the FENGWANG block
                // further down applies instead.
                waybillCloudPrintApplyNewRequest.CpCode = template.CpCode.Equals("FENGWANG") ? "SF" : template.CpCode;
                waybillCloudPrintApplyNewRequest.NeedEncrypt = true;

                // Sender contact details always come from DeliveryAddress, even when the address
                // itself was taken from ShipAddress.
                var senderInfo = new CainiaoWaybillIiGetRequest.UserInfoDtoDomain
                {
                    Address = senderDomain,
                    Mobile = template.DeliveryAddress.Mobile,
                    Name = template.DeliveryAddress.Name,
                    Phone = template.DeliveryAddress.Phone
                };
                waybillCloudPrintApplyNewRequest.Sender = senderInfo;

                var tradeOrderInfos = new List<CainiaoWaybillIiGetRequest.TradeOrderInfoDtoDomain>();

                // Only the lead trade's number is used. A merged number such as "A,B" becomes the
                // list ["A","B"] in TradeOrderList.
                var tradeCodes = trade.TradeNo.Split(',').ToList();

                //构造主订单
                var orderInfo = new CainiaoWaybillIiGetRequest.OrderInfoDtoDomain
                {
                    OrderChannelsType = trade.ShopType.ConvertShopTypeCode(),
                    TradeOrderList = tradeCodes
                };

                //构造订单
                var tradeOrderInfo = new CainiaoWaybillIiGetRequest.TradeOrderInfoDtoDomain
                {
                    LogisticsServices = "",
                    ObjectId = trade.PrintNo + DateTime.Now.Ticks,
                    OrderInfo = orderInfo
                };

                //构造包裹信息
                var packageInfo = new CainiaoWaybillIiGetRequest.PackageInfoDtoDomain();
                // Each order of the lead trade becomes one item, named with Clip(40, true) on
                // ItemName and counted by DealCount. The middle Select only carries DealCount
                // forward.
                var itemDomains = trade.Orders.Select(order => new
                {
                    order,
                    goodName = order.ItemName.Clip(40, true)
                })
                  .Select(c => new
                  {
                      c,
                      dealCount = c.order.DealCount
                  })
                    .Select(c => new CainiaoWaybillIiGetRequest.ItemDomain
                    {
                        Name = c.c.goodName,
                        Count = c.dealCount
                    }).ToList();
                packageInfo.Items = itemDomains;

                // The package total and id are set only for demo runs or the listed carrier codes.
                // Orders with DealCount 2 and 3 give a TotalPackagesCount of 5, and the id is the
                // server time converted by TimeParse.ToTimeStamp, written as a string.
                if (isDemo || template.CpCode.Equals("BESTQJT") || template.CpCode.Equals("3108002701_1011") || template.CpCode.Equals("2744832184_543") || template.CpCode.Equals("CN7000001000869"))
                {
                    packageInfo.TotalPackagesCount = trade.Orders.Sum(o => o.DealCount);
                    packageInfo.Id = TimeParse.ToTimeStamp(Utility.TimeService.ServerTime).ToString();
                }

                // The package, the recipient, TemplateUrl and UserId are all attached to the same
                // tradeOrderInfo object. Adding it to the list first is enough, because the list
                // holds a reference to it.
                tradeOrderInfo.PackageInfo = packageInfo;

                tradeOrderInfos.Add(tradeOrderInfo);

                //增值服务
                if (!string.IsNullOrWhiteSpace(template.Services))
                {
                    // The amount is the sum of SellerRecvRefund over the whole batch, not only the
                    // lead trade, formatted with two decimals, so 12.5 and 3 give "15.50". It is
                    // used as the value of the COD, receiver-pay and insure entries.
                    var totalAmount = trades.Sum(t => t.SellerRecvRefund).ToString("f2");
                    // template.Services holds the service settings as JSON. Each branch below
                    // turns them into entries of the form "KEY": {...}, which are joined into one
                    // JSON object further down.
                    var expressService = JsonConvert.DeserializeObject<Models.ExpressService>(template.Services);
                    var services = new List<string>();
                    // For SF, a TIMEDDELIVERY of "242" sets a fixed product and brand and adds no
                    // services and no customer code. Any other value uses the SFSetting customer
                    // id and derives the brand through ConvertTaoBaoTimedDelivery.
                    if (template.CpCode.Equals("SF"))
                    {
                        if (expressService.TIMEDDELIVERY == "242")
                        {
                            waybillCloudPrintApplyNewRequest.CallDoorPickUp = false;
                            waybillCloudPrintApplyNewRequest.ProductCode = "242";
                            packageInfo.GoodsDescription = "订单商品";
                            waybillCloudPrintApplyNewRequest.BrandCode = "FW";
                        }
                        else
                        {
                            waybillCloudPrintApplyNewRequest.CustomerCode = template.SFSetting.CustId;
                            // payMethod is added unless PAYMENT_TYPE is blank or "-2". For
                            // example, "1" gives ExtraInfo {"payMethod": "1" }. The value is
                            // concatenated into the string without escaping.
                            if (!string.IsNullOrWhiteSpace(expressService.PAYMENT_TYPE) && !expressService.PAYMENT_TYPE.Equals("-2"))
                            {
                                waybillCloudPrintApplyNewRequest.ExtraInfo = "{\"payMethod\": \"" + expressService.PAYMENT_TYPE + "\" }";
                            }
                            waybillCloudPrintApplyNewRequest.CallDoorPickUp = false;
                            waybillCloudPrintApplyNewRequest.ProductCode = expressService.TIMEDDELIVERY;
                            packageInfo.GoodsDescription = "订单商品";
                            waybillCloudPrintApplyNewRequest.BrandCode = ConvertTaoBaoTimedDelivery(expressService.TIMEDDELIVERY);
                            // Each checked flag adds one entry. Only COD carries a value, which is
                            // the batch total.
                            if (expressService.CNCodChecked)
                            {
                                services.Add("\"COD\": {\"value\": \"" + totalAmount + "\" }");
                            }
                            if (expressService.CNIN03Checked)
                            {
                                services.Add("\"IN03\": {}");
                            }
                            if (expressService.CNIN59Checked)
                            {
                                services.Add("\"IN59\": {}");
                            }
                            if (expressService.CNIN121Checked)
                            {
                                services.Add("\"IN121\": {}");
                            }
                            if (expressService.CNIN41Checked)
                            {
                                services.Add("\"IN41\": {}");
                            }
                        }
                    }
                    else if (template.CpCode == "LE04284890")
                    {
                        // This carrier reuses SFSetting.CustId as its customer code and
                        // TIMEDDELIVERY as its product code. No services are added, so
                        // LogisticsServices becomes "{}".
                        waybillCloudPrintApplyNewRequest.CustomerCode = template.SFSetting.CustId;
                        waybillCloudPrintApplyNewRequest.ProductCode = expressService.TIMEDDELIVERY;
                    }
                    else if (template.CpCode == "2744832184_543")
                    {
                        // All three entries are added unconditionally. A null setting is
                        // concatenated as an empty string, which gives "value": "".
                        services.Add("\"SVC-YMDD-TIMED-DELIVERY\": {\"value\": \"" + expressService.TIMEDDELIVERY + "\" }");
                        services.Add("\"SVC-YMDD-PAYMENT-TYPE\": {\"value\": \"" + expressService.PAYMENT_TYPE + "\" }");
                        services.Add("\"SVC-YMDD-DELIVERY-TYPE\": {\"value\": \"" + expressService.DELIVERYTYPE + "\" }");
                    }
                    else
                    {
                        // In the generic branch, flag-style settings count as enabled only when
                        // they equal "1". PAYMENT_TYPE is sent whenever it is non-empty, and
                        // TIMEDDELIVERY whenever it is non-empty and not "NORMAL".
                        if (!string.IsNullOrEmpty(expressService.PAYMENT_TYPE))
                        {
                            services.Add("\"PAYMENT-TYPE\": {\"value\": \"" + expressService.PAYMENT_TYPE + "\" }");
                        }
                        if (!string.IsNullOrEmpty(expressService.TIMEDDELIVERY) && !expressService.TIMEDDELIVERY.Equals("NORMAL"))
                        {
                            services.Add("\"TIMED-DELIVERY\": {\"value\": \"" + expressService.TIMEDDELIVERY + "\" }");
                        }
                        // The cash-on-delivery key depends on the carrier code, and all three
                        // variants carry the batch total.
                        if (!string.IsNullOrEmpty(expressService.SVC_COD) && expressService.SVC_COD.Equals("1"))
                        {
                            if (template.CpCode.Equals("BESTQJT"))
                            {
                                services.Add("\"SVC-BESTQJT-RECEIVER-PAY\": {\"value\": \"" + totalAmount + "\" }");
                            }
                            else if (template.CpCode.Equals("3108002701_1011"))
                            {
                                services.Add("\"SVC-ZTOKY-COD\": {\"value\": \"" + totalAmount + "\" }");
                            }
                            else
                            {
                                services.Add("\"SVC-COD\": {\"value\": \"" + totalAmount + "\" }");
                            }
                        }
                        if (!string.IsNullOrEmpty(expressService.DELIVERY_HEAVY) && expressService.DELIVERY_HEAVY.Equals("1"))
                        {
                            services.Add("\"DELIVERY-HEAVY\": {}");
                        }
                        if (!string.IsNullOrEmpty(expressService.SVC_PRIOR_DELIVERY) && expressService.SVC_PRIOR_DELIVERY.Equals("1"))
                        {
                            services.Add("\"SVC-PRIOR-DELIVERY\": {}");
                        }
                        if (!string.IsNullOrEmpty(expressService.SVC_VIP) && expressService.SVC_VIP.Equals("1"))
                        {
                            services.Add("\"SVC-VIP\": {}");
                        }
                        // For 3108002701_1011, the receiver-pay setting is sent under the
                        // SVC-INSURE key instead of SVC-RECEIVER-PAY.
                        if (!string.IsNullOrEmpty(expressService.SVC_RECEIVER_PAY) && expressService.SVC_RECEIVER_PAY.Equals("1"))
                        {
                            if (template.CpCode.Equals("3108002701_1011"))
                            {
                                services.Add("\"SVC-INSURE\": {\"value\": \"" + totalAmount + "\" }");
                            }
                            else
                            {
                                services.Add("\"SVC-RECEIVER-PAY\": {\"value\": \"" + totalAmount + "\" }");
                            }
                        }
                        if (!string.IsNullOrEmpty(expressService.SVC_FRESH) && expressService.SVC_FRESH.Equals("1"))
                        {
                            services.Add("\"SVC-FRESH\": { }");
                        }
                        if (!string.IsNullOrEmpty(expressService.SVC_INSURE) && expressService.SVC_INSURE.Equals("1"))
                        {
                            services.Add("\"SVC-INSURE\": {\"value\": \"" + totalAmount + "\" }");
                        }
                        if (!string.IsNullOrEmpty(expressService.SVC_BESTQJT_DELIVERY_TYPE))
                        {
                            services.Add("\"SVC-BESTQJT-DELIVERY-TYPE\": {\"value\": \"" + expressService.SVC_BESTQJT_DELIVERY_TYPE + "\" }");
                        }
                        // BESTQJT always gets an insure entry with the batch total and a fixed
                        // transport type, whatever flags are set.
                        if (template.CpCode.Equals("BESTQJT"))
                        {
                            services.Add("\"SVC-BESTQJT-INSURE\": {\"value\": \"" + totalAmount + "\" }");
                            services.Add("\"SVC-BESTQJT-TRANSPORT-TYPE\": {\"value\": \"ECOMMERCE\" }");
                        }
                        // For CP471906, the delivery-type entry takes its value from PAYMENT_TYPE.
                        if (template.CpCode.Equals("CP471906"))
                        {
                            services.Add("\"SVC-DELIVERY-TYPE\": {\"value\": \"" + expressService.PAYMENT_TYPE + "\" }");
                        }
                        // For 3108002701_1011, the transport and delivery types are fixed values.
                        // The payment type is added only when it is not blank.
                        if (template.CpCode.Equals("3108002701_1011"))
                        {
                            if (!string.IsNullOrWhiteSpace(expressService.PAYMENT_TYPE))
                            {
                                services.Add("\"SVC-ZTOKY-PAYMENT-TYPE\": {\"value\": \"" + expressService.PAYMENT_TYPE + "\" }");
                            }
                            services.Add("\"SVC-ZTOKY-TRANSPORT-TYPE\": {\"value\": \"STANDARD\" }");
                            services.Add("\"SVC-ZTOKY-DELIVERY-TYPE\": {\"value\": \"SEND\" }");
                        }
                    }
                    // The entries are joined into one object string: two entries give
                    // {"PAYMENT-TYPE": {...},"SVC-VIP": {}}, and none gives "{}". When
                    // template.Services is blank, LogisticsServices keeps the "" set at
                    // construction.
                    tradeOrderInfo.LogisticsServices = "{" + string.Join(",", services) + "}";
                }

                // This block runs after the services code and sets the same fixed values as the SF
                // "242" branch. Since the code stays FENGWANG on the template, none of the
                // branches above matched it.
                if (template.CpCode.Equals("FENGWANG"))
                {
                    waybillCloudPrintApplyNewRequest.CallDoorPickUp = false;
                    waybillCloudPrintApplyNewRequest.ProductCode = "242";
                    packageInfo.GoodsDescription = "订单商品";
                    waybillCloudPrintApplyNewRequest.BrandCode = "FW";
                }

                //收件人信息
                //手机号和固话都为空，默认置为订单的手机号，菜鸟接口要求至少填一个值
                var recipientinfo = new CainiaoWaybillIiGetRequest.RecipientInfoDtoDomain
                {
                    Address = receiverDomain,
                    Mobile = trade.ReceiverMobile ?? "",
                    Name = trade.ReceiverName,
                    Phone = string.IsNullOrWhiteSpace(trade.ReceiverPhone) ? trade.ReceiverMobile ?? "" : trade.ReceiverPhone
                };

                //订单相关字段
                if ((int)trade.ShopType == (int)ShopType.TB)
                {
                    // For TB shops, Oaid comes from TradeMemo and Tid is the first segment of the
                    // number, so "A,B" gives "A". Split always returns at least one element, so a
                    // Tid is always set.
                    recipientinfo.Oaid = trade.TradeMemo;
                    var tradeCode = trade.TradeNo.Split(',');
                    if (tradeCode.Length > 0)
                    {
                        recipientinfo.Tid = tradeCode[0];
                    }
                }
                else if (trade.ShopType == ShopType.A1688C2M)
                {
                    // For A1688C2M, only Oaid is set from the memo, and no Tid is sent.
                    recipientinfo.Oaid = trade.TradeMemo;
                }
                else if (trade.ShopType == ShopType.A1688)
                {
                    // For A1688, the memo is sent as Caid instead of Oaid.
                    recipientinfo.Caid = trade.TradeMemo;
                }
                else if (trade.ShopType == ShopType.TBFX && !string.IsNullOrWhiteSpace(trade.TradeMemo))
                {
                    // For TBFX, these fields are set only when the memo is present, and Tid is
                    // taken from CityId. Other shop types send neither field.
                    recipientinfo.Oaid = trade.TradeMemo;
                    recipientinfo.Tid = trade.CityId.ToString();
                }

                tradeOrderInfo.Recipient = recipientinfo;

                tradeOrderInfo.TemplateUrl = template.TemplateUrl;

                //商家编码
                tradeOrderInfo.UserId = template.SellerId;

                // The request carries exactly one trade-order entry, built from the lead trade.
                waybillCloudPrintApplyNewRequest.TradeOrderInfoDtos = tradeOrderInfos;

                // ThreePlTiming is passed straight through from the lead trade.
                waybillCloudPrintApplyNewRequest.ThreePlTiming = trade.ThreePlTiming;

                cainiaoWaybillIiGetRequest.ParamWaybillCloudPrintApplyNewRequest_ = waybillCloudPrintApplyNewRequest;

                //线上状态接口日志
                var uselog = new TopUseLogParams
                {
                    UserID = baseShop.SubTaobaoUserNick,
                    UserIP = AppStatusService.PublicNetworkIP,
                    Ati = UserIdHelper.Ati
                };

                var response = TBApi.TaobaoClient.Execute(cainiaoWaybillIiGetRequest, baseShop.SessionKey, uselog);
                // On error only the lead trade is flagged, in memory, and nothing in the batch is
                // saved.
                if (response.IsError)
                {
                    trade.IsError = true;
                    trade.ErrorMessage = string.Format("{0} {1}", response.SubErrMsg, response.ErrMsg);
                    return CreateResponse(false, string.Format("订单【{0}】获取面单号失败：{1} {2}", trade.TradeNo, response.SubErrMsg,
                        response.ErrMsg));
                }
                // For the four listed carrier codes, the parent waybill code is stored. All others
                // store WaybillCode. In both cases only the first module is read.
                trade.DlyBillNo = template.CpCode.Equals("SURE") || template.CpCode.Equals("BESTQJT") || template.CpCode.Equals("3108002701_1011") || template.CpCode.Equals("CN7000001000869")
                    ? response.Modules[0].ParentWaybillCode
                    : response.Modules[0].WaybillCode;
                trade.CpCode = template.CpCode;
                // Unlike the lookup method, PrintData is read directly from the module. If it
                // deserializes to null, DlyBillNo and CpCode are already set on the in-memory
                // trade but nothing is saved.
                var printData = JsonConvert.DeserializeObject<Models.PrintData>(response.Modules[0].PrintData);

                if (printData == null)
                {
                    return CreateResponse(false, "解析PrintData数据发生错误，请联系淘打技术人员！");
                }

                //获取网单数字对象
                trade.EncryptedData = printData.encryptedData;

                //获取数据内容签名串
                trade.Signature = printData.signature;

                //获取电子面单版式模板地址
                trade.TemplateUrl = template.TemplateUrl;

                //获取电子面单数据协议版本
                trade.Ver = printData.ver;

                //合单订单
                if (trades.Count > 1)
                {
                    // Merged batches are assembled before saving, as in the lookup method.
                    FulfillmentOrderAssemble(trade, trades.ToList(), baseShop);
                }

                //保存订单
                foreach (var one in trades)
                {
                    // The same write-back as in the lookup method: every trade in the batch
                    // receives the lead trade's waybill fields.
                    one.IsError = false;
                    one.DlyBillNo = trade.DlyBillNo;
                    one.CpCode = trade.CpCode;
                    one.TemplateName = trade.TemplateName;
                    one.Logistics = trade.Logistics;
                    one.PrintNo = trade.PrintNo;
                    one.TransportType = isDemo ? "Demolition" : "";
                    // A failed trade save is logged and skips that trade's orders. It does not
                    // change the overall result.
                    var updateResponse = UpdateTrade(one);
                    if (!updateResponse.IsSuccess)
                    {
                        Logger.ErrorFormat("[保存订单失败]{0}", updateResponse.Message);
                        continue;
                    }
                    //回写平台信息
                    try
                    {
                        // An exception while updating orders stops only this trade's remaining
                        // orders and is logged by message.
                        foreach (var order in one.Orders)
                        {
                            order.TemplateName = template.TemplateName;
                            order.DlyBillNo = one.DlyBillNo;
                            UpdateOrder(order);
                        }
                    }
                    catch (Exception e)
                    {
                        Logger.ErrorFormat("[保存Order失败]{0}", e.Message);
                    }
                }
                // Success is returned even if some trade or order saves failed above.
                return CreateResponse(true, "");
            }
            catch (Exception ex)
            {
                Logger.ErrorFormat("[GetCainiaoWayBill]{0}", ex);
                return CreateResponse(false, ex.Message);
            }
        }

        /// <summary>
        /// 取消面单对象
        /// </summary>
        /// <param name="dlyBillNo"></param>
        /// <param name="cpCode"></param>
        /// <param name="baseShop"></param>
        /// <returns></returns>
        public Response CancelCainiaoWayBill(string dlyBillNo, string cpCode, BaseShop baseShop)
        {
            try
            {
                // A blank waybill number is rejected before any call is made. A null cpCode throws
                // and ends up in the catch below.
                if (string.IsNullOrWhiteSpace(dlyBillNo))
                {
                    return CreateResponse(false, "面单号不能为空无法更新");
                }

                //线上状态接口日志
                var uselog = new TopUseLogParams
                {
                    UserID = baseShop.SubTaobaoUserNick,
                    UserIP = AppStatusService.PublicNetworkIP,
                    Ati = UserIdHelper.Ati
                };

                // These carrier-code substitutions are the same ones applied when a waybill is
                // requested. A caller can therefore pass the template's code instead of the
                // submitted one.
                if (cpCode.Equals("FENGWANG"))
                {
                    cpCode = "SF";
                }

                if (cpCode.Equals("JTSD"))
                {
                    cpCode = "HTKY";
                }

                var request = new CainiaoWaybillIiCancelRequest
                {
                    CpCode = cpCode,
                    WaybillCode = dlyBillNo
                };

                var response = TBApi.TaobaoClient.Execute(request, baseShop.SessionKey, uselog);
                // Success depends only on CancelResult. The failure message includes both the
                // error codes and the sub-error codes together with their texts.
                if (!response.CancelResult)
                {
                    return CreateResponse(false, string.Format("电子面单【{0}】撤回出错：{1},{2},{3},{4}", dlyBillNo, response.ErrCode, response.ErrMsg,
                        response.SubErrCode, response.SubErrMsg));
                }

                return CreateResponse(true, "");
            }
            catch (Exception ex)
            {
                // Exceptions are logged under this tag and returned as a failed Response with the
                // exception message.
                Logger.ErrorFormat("[UpdateCainiaoWayBill]{0}", ex);
                return CreateResponse(false, ex.Message);
            }
        }
    }
}

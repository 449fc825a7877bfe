/*
 * Requests, refreshes, cancels and looks up electronic waybills through the PAC client. It also
 * saves trade, order and detail rows through the repositories, and asks the Pdd API to group
 * orders for merged shipping. TmsGetCainiaoWayBill builds sender, recipient and package data from
 * a template and a lead trade, sends one waybill request and parses the returned print data into
 * routing fields. It then copies those fields onto every trade in the group and saves each one
 * through UpdateDlyBillNoTrade. TmsUpdateCainiaoWayBill refreshes the same fields on the lead
 * trade in memory only. Every public method catches its own exceptions and reports them as a
 * failed Response.
 */
using Newtonsoft.Json;
using Pac.Api;
using Pac.Api.Dataobject.Request.TMS_WAYBILL_DISCARD;
using Pac.Api.Dataobject.Request.TMS_WAYBILL_GET;
using Pac.Api.Dataobject.Request.TMS_WAYBILL_SUBSCRIPTION_QUERY;
using Pac.Api.Dataobject.Response.TMS_WAYBILL_DISCARD;
using Pac.Api.Dataobject.Response.TMS_WAYBILL_GET;
using Pac.Api.Dataobject.Response.TMS_WAYBILL_SUBSCRIPTION_QUERY;
using Pac.Api.Dataobject.Response.TMS_WAYBILL_UPDATE;
using ZENRIREN.DoMain.Infrastructure.Services;
using ZENRIREN.DoMain.Model.Enum;
using ZENRIREN.DoMain.Model.Models;
using ZENRIREN.Utility;
using System;
using ZENRIREN.DoMain.Model.HttpClientService;
using ZENRIREN.DoMain.Infrastructure.Response;
using System.Collections.ObjectModel;
using System.Collections.Generic;
using System.Linq;

namespace ZENRIREN.DoMain.Model.Shop
{
    public partial class ShopService : BaseService
    {
        /// <summary>
        /// Gets one waybill for a group of trades that ship as one package; trade supplies the
        /// receiver and items, and trades are the rows that receive the result. Inputs are checked
        /// first, in a fixed order, and the first failed check is returned as a failed Response
        /// with no remote call. A trade that is already shipped and already has a waybill number is
        /// not sent again; its stored values are copied onto the group instead.
        /// </summary>
        public Response TmsGetCainiaoWayBill(Trade trade, ObservableCollection<Trade> trades, Template template, string sessionKey)
        {
            try
            {
                if (template == null)
                {
                    return CreateResponse(false, "订单模板不得为空");
                }
                // The template's DeliveryAddress only has to be complete when no ShipAddress is
                // set, because ShipAddress then supplies the sender address further down.
                if (template.ShipAddress == null)
                {
                    if (template.DeliveryAddress == null || string.IsNullOrWhiteSpace(template.DeliveryAddress.City) || string.IsNullOrWhiteSpace(template.DeliveryAddress.State) || string.IsNullOrWhiteSpace(template.DeliveryAddress.AddressDetail))
                    {
                        return CreateResponse(false, "模板发货地址(省、市、区、详细地址)不能为空");
                    }
                }
                // Either a mobile or a landline number is enough here; TmsUpdateCainiaoWayBill
                // requires both.
                if (string.IsNullOrWhiteSpace(template.DeliveryAddress.Mobile) && string.IsNullOrWhiteSpace(template.DeliveryAddress.Phone))
                {
                    return CreateResponse(false, "模板发货手机号或电话为空");
                }

                if (string.IsNullOrWhiteSpace(sessionKey))
                {
                    return CreateResponse(false, string.Format("模板【{0}】未配置电子面单店铺，请至编辑模板里选择电子面单店铺", template.TemplateName));
                }
                if (trade == null || trades == null || trades.Count == 0)
                {
                    return CreateResponse(false, "订单不得为空");
                }

                // A trade counts as already shipped when its ship status says so or its trade
                // status is waiting for buyer confirmation, finished or COD finished.
                if (trade.ShipStatus == ShipStatusEnum.已发货 || trade.TradeStatus == TradeStatus.WaitBuyerConfirmGoods
                    || trade.TradeStatus == TradeStatus.TradeFinished
                    || trade.TradeStatus == TradeStatus.CodFinished)
                {
                    // A shipped trade without a waybill number falls through and requests a new
                    // one like any other trade.
                    if (!string.IsNullOrEmpty(trade.DlyBillNo))
                    {
                        // Reuse path: the lead trade's stored waybill values go to every trade in
                        // the group. A failed save is only logged, and the method still returns
                        // success.
                        foreach (Trade t in trades)
                        {
                            t.IsError = false;
                            t.DlyBillNo = trade.DlyBillNo;
                            t.CodeValue = trade.CodeValue;
                            t.CpCode = trade.CpCode;
                            t.RouteCode = trade.RouteCode;
                            t.ShippingBranchName = trade.ShippingBranchName;
                            t.MailnoPosition = trade.MailnoPosition;
                            t.PackageCenterCode = trade.PackageCenterCode;
                            t.PackageCenterName = trade.PackageCenterName;
                            t.CodeTitle = trade.CodeTitle;
                            t.SVC_COD = trade.SVC_COD ?? "";
                            t.SVCPROMISEDELIVERY = trade.SVCPROMISEDELIVERY ?? "";
                            t.TemplateName = trade.TemplateName;
                            t.Logistics = trade.Logistics;
                            t.PrintNo = trade.PrintNo;
                            var updateResponse = UpdateDlyBillNoTrade(t);
                            if (!updateResponse.IsSuccess)
                            {
                                Logger.ErrorFormat("[保存订单失败]{0}", updateResponse.Message);
                            }
                        }
                        return CreateResponse(true, "");
                    }

                }
                // The receiver check comes after the reuse path, so reusing an existing waybill
                // does not need a complete receiver address.
                if (string.IsNullOrWhiteSpace(trade.ReceiverAddress) || string.IsNullOrWhiteSpace(trade.ReceiverCity) ||
                    string.IsNullOrWhiteSpace(trade.ReceiverState))
                {
                    return CreateResponse(false, "收货人省、市或详细地址都不得为空");
                }
                string provinceName;
                string cityName;
                string districtName;
                string address;
                // The sender address comes from ShipAddress when it is set and from
                // DeliveryAddress otherwise. The sender's name and phone numbers always come from
                // DeliveryAddress.
                if (template.ShipAddress != null)
                {
                    provinceName = template.ShipAddress.Province;
                    cityName = template.ShipAddress.City;
                    districtName = template.ShipAddress.District;
                    address = template.ShipAddress.Detail;
                }
                else
                {
                    provinceName = template.DeliveryAddress.State;
                    cityName = template.DeliveryAddress.City;
                    districtName = template.DeliveryAddress.District;
                    address = template.DeliveryAddress.AddressDetail;
                }
                var sender = new UserInfoDto
                {
                    name = template.DeliveryAddress.Name,
                    mobile = template.DeliveryAddress.Mobile ?? "",
                    phone = template.DeliveryAddress.Phone ?? "",
                    address = new AddressDto
                    {
                        province = provinceName,
                        city = cityName,
                        district = districtName,
                        town = string.Empty,
                        detail = address
                    }
                };

                // When the receiver district is blank, the city is sent as the district. For
                // example, state "A", city "B" and district "" are sent as province "A", city "B",
                // district "B".
                var recipient = new UserInfoDto
                {
                    name = trade.ReceiverName,
                    mobile = trade.ReceiverMobile ?? "",
                    phone = trade.ReceiverMobile ?? "",
                    address = new AddressDto
                    {
                        province = trade.ReceiverState,
                        city = trade.ReceiverCity,
                        district = string.IsNullOrWhiteSpace(trade.ReceiverDistrict) ? trade.ReceiverCity : trade.ReceiverDistrict,
                        town = string.Empty,
                        detail = trade.ReceiverAddress
                    }
                };

                var packageInfo = new PackageInfoDto();
                // Each order line becomes one package item: its name is clipped by TextHandle.Clip
                // to 40 and its count is the line's DealCount. A trade with three order lines
                // gives three items.
                var itemList = trade.Orders.Select(order => new { order, goodName = TextHandle.Clip(order.ItemName, 40, true) }).Select(c => new { c, count = c.order.DealCount }).Select(c => new Item { name = c.c.goodName, count = c.count }).ToList();
                packageInfo.items = itemList;

                // objectId carries the whole TradeNo, while the trade order list splits it on
                // commas. A merged TradeNo "1001,1002" becomes ["1001","1002"], and a TradeNo
                // without a comma becomes a one-element list.
                var tradeOrderInfoList = new TradeOrderInfoDto
                {
                    objectId = trade.TradeNo,
                    recipient = recipient,
                    orderInfo = new OrderInfoDto
                    {
                        orderChannelsType = ShopHelper.ConvertShopTypeCode(trade.ShopType),
                        tradeOrderList = trade.TradeNo.Split(',').ToList()
                    },
                    packageInfo = packageInfo,
                    logisticsServices = "",
                    templateUrl = template.TemplateUrl
                };

                // Exactly one TradeOrderInfoDto is sent, so one waybill is requested for the whole
                // group, using the template's carrier code.
                var request = new TmsWaybillGetRequest
                {
                    cpCode = template.CpCode,
                    sender = sender,
                    tradeOrderInfoDtos = new List<TradeOrderInfoDto> { tradeOrderInfoList },
                    dmsSorting = false
                };
                // A new client is built for each call from the service's Url, AppKey and
                // SecretKey; sessionKey selects the shop account the waybill is billed to.
                var client = new DefaultPacClient(Url, AppKey, SecretKey);
                var response = client.Send(request, sessionKey);
                // On a failed call only the lead trade is marked as an error, with code and
                // message. The other trades are left untouched and nothing is saved.
                if (response.Success == false)
                {
                    trade.IsError = true;
                    trade.ErrorMessage = string.Format("{0} {1} ", response.ErrorCode, response.ErrorMsg);

                    return CreateResponse(false, string.Format("订单【{0}】获取面单号失败：{1} ", trade.TradeNo, response.ErrorMsg));
                }
                // Only the first element is read, matching the single request item sent above.
                var wayBillResponse = response.waybillCloudPrintResponseList[0];
                trade.DlyBillNo = wayBillResponse.waybillCode;
                trade.CpCode = template.CpCode;
                // printData is a JSON string. Its shipping option code and title become the
                // trade's CodeValue and CodeTitle.
                DillData dillData = Newtonsoft.Json.JsonConvert.DeserializeObject<DillData>(wayBillResponse.printData);
                trade.CodeValue = dillData.Data.shippingOption.code;
                trade.CodeTitle = dillData.Data.shippingOption.title;
                // When services is present, a promise-delivery type is copied if one exists. The
                // block below then copies the COD value whenever it exists, so both fields can be
                // set together. When services is null, both keep whatever the trade already held.
                if (dillData.Data.shippingOption.services != null)
                {
                    if (dillData.Data.shippingOption.services.SVCPROMISEDELIVERY != null)
                    {
                        trade.SVCPROMISEDELIVERY = dillData.Data.shippingOption.services.SVCPROMISEDELIVERY.promise_type;
                    }
                    else if (dillData.Data.shippingOption.services.SVC_COD != null)
                    {
                        trade.SVC_COD = dillData.Data.shippingOption.services.SVC_COD.value;
                    }
                }
                if (dillData.Data.shippingOption.services != null && dillData.Data.shippingOption.services.SVC_COD != null)
                {
                    trade.SVC_COD = dillData.Data.shippingOption.services.SVC_COD.value;
                }
                // Each routing value is copied only when it is non-empty. An empty value leaves
                // the trade's earlier value in place and writes an info log line, so a stale value
                // from a previous waybill can survive.
                string sortationname = dillData.Data.routingInfo.sortation.name;
                if (!string.IsNullOrEmpty(sortationname))
                {
                    trade.MailnoPosition = sortationname;
                }
                else
                {
                    Logger.Info(string.Format("订单【{0}】获取的大头笔为空！", trade.TradeNo));
                }
                string cengjicode = dillData.Data.routingInfo.consolidation.code;
                if (!string.IsNullOrEmpty(cengjicode))
                {
                    Logger.Info(string.Format("最后输出集包地码{0},面单号:{1}", cengjicode, trade.DlyBillNo));
                    trade.PackageCenterCode = cengjicode;
                }
                else
                {
                    Logger.Info(string.Format("订单【{0}】获取的集包地代码为空！", trade.TradeNo));
                }

                string chengjiname = dillData.Data.routingInfo.consolidation.name;
                if (!string.IsNullOrEmpty(chengjiname))
                {
                    trade.PackageCenterName = chengjiname;
                }
                else
                {
                    Logger.Info(string.Format("订单【{0}】获取的集包地名称为空！", trade.TradeNo));
                }
                string originame = dillData.Data.routingInfo.origin.name;
                if (!string.IsNullOrEmpty(originame))
                {
                    trade.ShippingBranchName = originame;
                }
                else
                {
                    Logger.Info(string.Format("物流分支网点名称为空{0}", trade.TradeNo));
                }
                string routeCode = dillData.Data.routingInfo.routeCode;
                if (!string.IsNullOrEmpty(routeCode))
                {
                    trade.RouteCode = routeCode;
                }
                else
                {
                    Logger.Info(string.Format("分单结果名称为空{0}", trade.TradeNo));
                }
                // Propagation: every trade in the group gets the lead trade's waybill fields, is
                // cleared of its error flag and is saved. The lead trade itself is saved only if
                // it is also in trades. Save failures are logged, and the method still returns
                // success.
                foreach (Trade t in trades)
                {
                    t.IsError = false;
                    t.DlyBillNo = trade.DlyBillNo;
                    t.CodeValue = trade.CodeValue;
                    t.CpCode = trade.CpCode;
                    t.RouteCode = trade.RouteCode;
                    t.ShippingBranchName = trade.ShippingBranchName;
                    t.MailnoPosition = trade.MailnoPosition;
                    t.PackageCenterCode = trade.PackageCenterCode;
                    t.PackageCenterName = trade.PackageCenterName;
                    t.CodeTitle = trade.CodeTitle;
                    t.SVC_COD = trade.SVC_COD ?? "";
                    t.SVCPROMISEDELIVERY = trade.SVCPROMISEDELIVERY ?? "";
                    t.TemplateName = trade.TemplateName;
                    t.Logistics = trade.Logistics;
                    t.PrintNo = trade.PrintNo;
                    var response2 = UpdateDlyBillNoTrade(t);
                    if (!response2.IsSuccess)
                    {
                        Logger.ErrorFormat("[保存订单失败]{0}", response2.Message);
                    }
                }
                return CreateResponse(true, "");
            }
            catch (Exception exception)
            {
                // Any exception ends up here, including missing parts of the parsed print data.
                // Trades already changed in memory before the exception stay changed.
                Logger.ErrorFormat("[TmsGetCainiaoWayBill]{0}", exception);
                return CreateResponse(false, exception.Message);
            }
        }

        /// <summary>
        /// Looks up the waybill subscriptions the shop account has for one carrier code. Both
        /// arguments must be non-blank before the remote call is made.
        /// </summary>
        public Response<List<WaybillApplySubscriptionInfo>> TmsSearchCainiaoWayBill(string cpcode, string sessionKey)
        {
            try
            {

                if (string.IsNullOrWhiteSpace(cpcode))
                {
                    return this.CreateResponse<List<WaybillApplySubscriptionInfo>>(false, "物流公司编码不得为空");
                }
                if (string.IsNullOrWhiteSpace(sessionKey))
                {
                    return this.CreateResponse<List<WaybillApplySubscriptionInfo>>(false, "授权令牌不得为空");
                }

                // The request carries only the carrier code; the account comes from sessionKey on
                // Send.
                var request = new TmsWaybillSubscriptionQueryRequest
                {
                    cpCode = cpcode,
                };

                var client = new DefaultPacClient(Url, AppKey, SecretKey);
                var response = client.Send(request, sessionKey);
                if (response.Success == false)
                {
                    var errorMsg = string.Format("电子面单查询出错：{0} {1}", response.ErrorCode, response.ErrorMsg);
                    Logger.Error(errorMsg);
                    return this.CreateResponse<List<WaybillApplySubscriptionInfo>>(false, errorMsg);
                }

                // On success the subscription list from the response is returned as the Response
                // data.
                return this.CreateResponse(true, response.waybillApplySubscriptionCols, "");
            }
            catch (Exception exception)
            {
                Logger.ErrorFormat("[TmsSearchCainiaoWayBill]{0}", exception);
                return this.CreateResponse<List<WaybillApplySubscriptionInfo>>(false, exception.Message);
            }
        }

        /// <summary>
        /// Discards a waybill number. Only dlyBillNo is checked; cpCode and sessionKey are passed
        /// on as given.
        /// </summary>
        public Response TmsCancelCainiaoWayBill(string dlyBillNo, string cpCode, string sessionKey)
        {
            try
            {

                if (string.IsNullOrWhiteSpace(dlyBillNo))
                {
                    return CreateResponse(false, "面单号不能为空无法撤销");
                }

                var request = new TmsWaybillDiscardRequest
                {
                    cpCode = cpCode,
                    waybillCode = dlyBillNo,
                };

                var client = new DefaultPacClient(Url, AppKey, SecretKey);
                var response = client.Send(request, sessionKey);
                if (response.Success == false)
                {
                    // A failed call returns the waybill number with the remote code and message.
                    return CreateResponse(false, string.Format("电子面单【{0}】撤回出错：{1} ,{2}", dlyBillNo, response.ErrorCode, response.ErrorMsg));
                }
                // A call that succeeds can still fail: the Response is successful only when
                // discardResult equals true, and the remote message is passed on.
                return CreateResponse(response.discardResult == true, response.ErrorMsg);
            }
            catch (Exception exception)
            {
                Logger.ErrorFormat("[TmsCancelCainiaoWayBill]{0}", exception);
                return CreateResponse(false, exception.Message);
            }
        }

        /// <summary>
        /// Refreshes an existing waybill for the lead trade with the current sender and items.
        /// trades is only checked for being non-empty, and nothing is saved here; new values sit on
        /// trade in memory until the caller persists them.
        /// </summary>
        public Response TmsUpdateCainiaoWayBill(Trade trade, Template template, List<Trade> trades, string sessionKey)
        {
            try
            {
                if (trades == null || trades.Count == 0 || trade == null)
                {
                    return CreateResponse(false, "订单不得为空");
                }
                if (string.IsNullOrWhiteSpace(trade.DlyBillNo))
                {
                    return CreateResponse(false, "面单号不能为空无法更新");
                }
                if (template == null)
                {
                    return CreateResponse(false, "订单模板不得为空");
                }
                // This path always uses DeliveryAddress; ShipAddress is not consulted.
                if (template.DeliveryAddress == null || string.IsNullOrWhiteSpace(template.DeliveryAddress.City) || string.IsNullOrWhiteSpace(template.DeliveryAddress.State) || string.IsNullOrWhiteSpace(template.DeliveryAddress.AddressDetail))
                {
                    return CreateResponse(false, "模板发货地址(省、市、区)不能为空");
                }
                // Both mobile and phone must be present here, unlike the waybill request path,
                // where either is enough.
                if (string.IsNullOrWhiteSpace(template.DeliveryAddress.Mobile) || string.IsNullOrWhiteSpace(template.DeliveryAddress.Phone))
                {
                    return CreateResponse(false, "模板发货手机号或电话为空");
                }
                if (string.IsNullOrWhiteSpace(trade.ReceiverAddress) || string.IsNullOrWhiteSpace(trade.ReceiverCity) ||
                    string.IsNullOrWhiteSpace(trade.ReceiverState))
                {
                    return CreateResponse(false, "收货人省、市或详细地址都不得为空");
                }

                // No using directive imports the update request namespace. The short names
                // PackageInfoDto and Item resolve to the get-request types, so the update types
                // are written in full.
                var packageInfo = new Pac.Api.Dataobject.Request.TMS_WAYBILL_UPDATE.PackageInfoDto();
                // Items are built the same way as for a new waybill: one item per order line, name
                // clipped to 40, count from DealCount.
                var itemList = trade.Orders.Select(order => new { order, goodName = TextHandle.Clip(order.ItemName, 40, true) }).Select(c => new { c, count = c.order.DealCount }).Select(c => new Pac.Api.Dataobject.Request.TMS_WAYBILL_UPDATE.Item { name = c.c.goodName, count = c.count }).ToList();
                packageInfo.items = itemList;

                // The update sender carries only the name and the phone numbers, with no address.
                var sender = new Pac.Api.Dataobject.Request.TMS_WAYBILL_UPDATE.Sender
                {
                    name = template.DeliveryAddress.Name,
                    mobile = template.DeliveryAddress.Mobile,
                    phone = template.DeliveryAddress.Phone,
                };

                // The existing waybill number is sent with the trade number as objectId and the
                // template's carrier code and print template.
                var request = new Pac.Api.Dataobject.Request.TMS_WAYBILL_UPDATE.TmsWaybillUpdateRequest
                {
                    objectId = trade.TradeNo,
                    waybillCode = trade.DlyBillNo,
                    cpCode = template.CpCode,
                    sender = sender,
                    packageInfo = packageInfo,
                    templateUrl = template.TemplateUrl,
                };

                var client = new DefaultPacClient(Url, AppKey, SecretKey);
                var response = client.Send(request, sessionKey);
                if (response.Success == false)
                {
                    return CreateResponse(false, string.Format("订单【{0}】更新电子面单出错：{1} {2}", trade.TradeNo, response.ErrorCode, response.ErrorMsg));
                }
                // The waybill number returned by the service replaces the trade's current one.
                trade.DlyBillNo = response.waybillCode;
                // Only the routing fields are refreshed from the new print data. CodeValue,
                // CodeTitle and the service values keep their earlier contents.
                DillData dillData = Newtonsoft.Json.JsonConvert.DeserializeObject<DillData>(response.printData);
                // Same rule as for a new waybill: an empty routing value keeps the old one and
                // only logs.
                string sortationname = dillData.Data.routingInfo.sortation.name;
                if (!string.IsNullOrEmpty(sortationname))
                {
                    trade.MailnoPosition = sortationname;
                }
                else
                {
                    Logger.Info(string.Format("订单【{0}】获取的大头笔为空！", trade.TradeNo));
                }
                string cengjicode = dillData.Data.routingInfo.consolidation.code;
                if (!string.IsNullOrEmpty(cengjicode))
                {
                    Logger.Info(string.Format("最后输出集包地码{0},面单号:{1}", cengjicode, trade.DlyBillNo));
                    trade.PackageCenterCode = cengjicode;
                }
                else
                {
                    Logger.Info(string.Format("订单【{0}】获取的集包地代码为空！", trade.TradeNo));
                }

                string chengjiname = dillData.Data.routingInfo.consolidation.name;
                if (!string.IsNullOrEmpty(chengjiname))
                {
                    trade.PackageCenterName = chengjiname;
                }
                else
                {
                    Logger.Info(string.Format("订单【{0}】获取的集包地名称为空！", trade.TradeNo));
                }
                string originame = dillData.Data.routingInfo.origin.name;
                if (!string.IsNullOrEmpty(originame))
                {
                    trade.ShippingBranchName = originame;
                }
                else
                {
                    Logger.Info(string.Format("物流分支网点名称为空{0}", trade.TradeNo));
                }
                string routeCode = dillData.Data.routingInfo.routeCode;
                if (!string.IsNullOrEmpty(routeCode))
                {
                    trade.RouteCode = routeCode;
                }
                else
                {
                    Logger.Info(string.Format("分单结果名称为空{0}", trade.TradeNo));
                }
                return CreateResponse(true, "");
            }
            catch (Exception exception)
            {
                Logger.ErrorFormat("[TmsUpdateCainiaoWayBill]{0}", exception);
                return CreateResponse(false, exception.Message);
            }
        }

        #region 生成

        /// <summary>
        /// Returns success with whatever the repository returns, null included. Exceptions are
        /// logged at debug level, not error.
        /// </summary>
        public Response<TradeDetail> GetTradeDetail(long tradeId)
        {
            try
            {
                TradeDetail tradeDetail = _tradeRepository.GetTradeDetail(tradeId);
                return CreateResponse(true, tradeDetail, "");
            }
            catch (Exception ex)
            {
                Logger.DebugFormat("【GetTradeDetail】{0}", ex);
                return CreateResponse<TradeDetail>(false, ex.Message);
            }
        }

        /// <summary>
        /// The repository's boolean becomes IsSuccess with an empty message; an exception becomes a
        /// failed Response carrying its message.
        /// </summary>
        public Response AddTradeDetail(TradeDetail tradeDetail)
        {
            try
            {
                return CreateResponse(_tradeRepository.AddTradeDetail(tradeDetail), "");
            }
            catch (Exception e)
            {
                Logger.ErrorFormat("[AddTradeDetail]{0}", e);
                return CreateResponse(false, e.Message);
            }
        }

        /// <summary>
        /// Deletes by trade id; the repository's boolean is passed through as the result.
        /// </summary>
        public Response DeleteTradeDetail(long tradeId)
        {
            try
            {
                return CreateResponse(_tradeRepository.DeleteTradeDetail(tradeId), "");
            }
            catch (Exception e)
            {
                Logger.ErrorFormat("[DeleteTradeDetail]{0}", e);
                return CreateResponse(false, e.Message);
            }
        }

        /// <summary>
        /// Same wrapping as AddTradeDetail, for an update of an existing detail row.
        /// </summary>
        public Response UpdateTradeDetail(TradeDetail tradeDetail)
        {
            try
            {
                return CreateResponse(_tradeRepository.UpdateTradeDetail(tradeDetail), "");
            }
            catch (Exception e)
            {
                Logger.ErrorFormat("[UpdateTradeDetail]{0}", e);
                return CreateResponse(false, e.Message);
            }
        }

        /// <summary>
        /// Saves the whole trade row, waybill number included. The result is the repository's
        /// boolean; an exception becomes a failed response with the exception message.
        /// </summary>
        public Response UpdateTrade(Trade trade)
        {
            try
            {
                return CreateResponse(_tradeRepository.Save(trade), "");
            }
            catch (Exception e)
            {
                Logger.ErrorFormat("[UpdateTrade]{0}", e);
                return CreateResponse(false, e.Message);
            }
        }

        /// <summary>
        /// Saves the waybill fields of the trade (waybill number, carrier, template, routing).
        /// </summary>
        public Response UpdateDlyBillNoTrade(Trade trade)
        {
            try
            {
                return CreateResponse(_tradeRepository.UpdateDlyBillNoTrade(trade), "");
            }
            catch (Exception e)
            {
                Logger.ErrorFormat("[UpdateDlyBillNoTrade]{0}", e);
                return CreateResponse(false, e.Message);
            }
        }

        /// <summary>
        /// Saves the order line, waybill number and template name included.
        /// </summary>
        public Response UpdateOrder(Order order)
        {
            try
            {
                return CreateResponse(_orderRepository.Save(order), "");
            }
            catch (Exception e)
            {
                Logger.ErrorFormat("[UpdateOrder]{0}", e);
                return CreateResponse(false, e.Message);
            }
        }

        /// <summary>
        /// Adds a GuoGuoDetail row; the repository's boolean becomes the result, and exceptions are
        /// logged and returned as failure.
        /// </summary>
        public Response AddGuoGuoDetail(GuoGuoDetail guoGuoDetail)
        {
            try
            {
                return CreateResponse(_tradeRepository.AddGuoGuoDetail(guoGuoDetail), "");
            }
            catch (Exception e)
            {
                Logger.ErrorFormat("[AddGuoGuoDetail]{0}", e);
                return CreateResponse(false, e.Message);
            }
        }

        /// <summary>
        /// Like GetTradeDetail: success even when nothing is found, and exceptions are logged at
        /// debug level.
        /// </summary>
        public Response<GuoGuoDetail> GetGuoGuoDetail(long tradeId)
        {
            try
            {
                GuoGuoDetail tradeDetail = _tradeRepository.GetGuoGuoDetail(tradeId);
                return CreateResponse(true, tradeDetail, "");
            }
            catch (Exception ex)
            {
                Logger.DebugFormat("【GetGuoGuoDetail】{0}", ex);
                return CreateResponse<GuoGuoDetail>(false, ex.Message);
            }
        }

        /// <summary>
        /// Deletes the GuoGuoDetail row for a trade id, passing through the repository's boolean.
        /// </summary>
        public Response DeleteGuoGuoDetail(long tradeId)
        {
            try
            {
                return CreateResponse(_tradeRepository.DeleteGuoGuoDetail(tradeId), "");
            }
            catch (Exception e)
            {
                Logger.ErrorFormat("[DeleteGuoGuoDetail]{0}", e);
                return CreateResponse(false, e.Message);
            }
        }

        /// <summary>
        /// Asks the Pdd API which of the given orders can be grouped for merged shipping, using the
        /// shop's session key as access token.
        /// </summary>
        public Response<MergeShipOrderGroupResult> PddOrderMergeShipOrderGroup(List<MergeOrderSnInfo> orders, BaseShop baseShop)
        {
            try
            {
                // The order list is sent as one JSON string field next to the access token.
                var dicString = new Dictionary<string, string>
                {
                    {"access_token",baseShop.SessionKey},
                    {"order_list",JsonConvert.SerializeObject(orders)},
                };

                // The third argument is an empty dictionary, so only the two form fields above are
                // sent.
                var result = ApiClientHttp.PostPddString("pdd_order_merge_ship_order_group_v2", dicString, new Dictionary<string, string>() { });

                //返回解密失败，解析错误，接口错误
                if (!result.Result)
                {
                    return CreateResponse<MergeShipOrderGroupResult>(false, result.Msg);
                }
                // The returned data is turned into a result through ConfusionHelper. A null result
                // is reported as a parse failure rather than an empty success.
                var response = ConfusionHelper.Deserialize<MergeShipOrderGroupResult>(result.Data);
                if (response == null)
                {
                    return CreateResponse<MergeShipOrderGroupResult>(false, "解析Pdd合单结果失败");
                }

                return CreateResponse(true, response, "");
            }
            catch (AggregateException ex)
            {
                // AggregateException is caught before Exception because it derives from it. Its
                // log line uses ErrorHelper's message, while the caller gets ex.Message in both
                // cases.
                Logger.Error($"[TradeService.AggregateException.PddOrderMergeShipOrderGroup]:{ErrorHelper.GetErrorMsg(ex)}");
                return CreateResponse<MergeShipOrderGroupResult>(false, $"系统错误:{ex.Message}");
            }
            catch (Exception ex)
            {
                // Anything else lands here, including a null baseShop, which throws when the token
                // is read.
                Logger.Error($"[TradeService.PddOrderMergeShipOrderGroup]:{ex}");
                return CreateResponse<MergeShipOrderGroupResult>(false, $"系统错误:{ex.Message}");
            }
        }




        #endregion
    }
}

/*
 * Connects the shop service to the Pinduoduo electronic-waybill API and manages the
 * address-library store. Each waybill call builds a string dictionary with the shop's SessionKey
 * as access_token, posts it through ApiClientHttp.PostPddString under a named method, and then
 * deserializes the returned Data. A transport failure comes back as a failed Response carrying the
 * API message. Exceptions are caught, logged and turned into a failed Response instead of being
 * thrown. PddWayBillGet is the main path: it checks the template and trade, builds the sender,
 * recipient and package, and checks the branch's required services first when the carrier is
 * BESTQJT (ValidatePddFreightServices, which calls SearchPddWayBill). It then requests a number
 * and writes it onto every trade in the batch.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Globalization;
using System.Linq;
using log4net;
using Newtonsoft.Json;
using ZENRIREN.DoMain.Infrastructure.Domain;
using ZENRIREN.DoMain.Infrastructure.Response;
using ZENRIREN.DoMain.Infrastructure.Services;
using ZENRIREN.DoMain.Model.Enum;
using ZENRIREN.DoMain.Model.Helper;
using ZENRIREN.DoMain.Model.HttpClientService;
using ZENRIREN.DoMain.Model.Models;
using ZENRIREN.Utility;
using StructureMap;

namespace ZENRIREN.DoMain.Model.Shop
{
    /// <summary>
    ///     店铺服务
    /// </summary>
    public partial class ShopService : BaseService
    {
        /// <summary>
        /// 拼多多取消
        /// </summary>
        /// <param name="cpcode"></param>
        /// <param name="waybillCode"></param>
        /// <param name="baseShop"></param>
        /// <returns></returns>
        public Response PddWayBillCancel(string cpcode, string waybillCode, BaseShop baseShop)
        {
            // The carrier code is passed through TemplateHelper.ConvertPddCpCode before it is sent
            // as wp_code, as SearchPddWayBill and PddWayBillGet also do.
            try
            {
                cpcode = TemplateHelper.ConvertPddCpCode(cpcode);
                var keyDir = new Dictionary<string, string>
                {
                    { "access_token", baseShop.SessionKey },
                    { "wp_code", cpcode },
                    { "waybill_code", waybillCode },

                };
                var result = ApiClientHttp.PostPddString("pdd_waybill_cancel_v2", keyDir);
                if (!result.Result)
                {
                    // A failed call whose message contains 50001 or the already-cancelled text is
                    // reported as success, so cancelling the same number twice does not surface as
                    // an error.
                    if (result.Msg.Contains("50001") || result.Msg.Contains("面单已取消"))
                    {
                        return CreateResponse(true, "");
                    }
                    return CreateResponse(false, result.Msg);
                }
                // On a successful call, the result is the cancel_result flag from the body. A body
                // that cannot be deserialized is a failure with its own message.
                var pddWaybillCancelResult = ConfusionHelper.Deserialize<PddWaybillCancelResult>(result.Data);
                return (pddWaybillCancelResult == null) ? CreateResponse(false, "解析Pdd取消结果失败") : CreateResponse(pddWaybillCancelResult.pdd_waybill_cancel_response.cancel_result, "");
            }
            catch (AggregateException exception)
            {
                // AggregateException is caught first and logged through ErrorHelper.GetErrorMsg;
                // any other exception is logged whole. Both end as a failed Response.
                Logger.Error($"[TradeService.AggregateException.PddWayBillCancel]:{ErrorHelper.GetErrorMsg(exception)}");
                return CreateResponse(false, $"系统错误:{exception.Message}");
            }
            catch (Exception ex) //任何异常
            {
                Logger.Error($"[TradeService.PddWayBillCancel]:{ex}");
                return CreateResponse(false, $"系统错误:{ex.Message}");
            }
        }

        /// <summary>
        /// Maps a sender district name to the form sent to the waybill API. The placeholder 其它区
        /// becomes empty, four listed names are renamed, and any other value passes through
        /// unchanged. Because district.Equals is called first, the argument must not be null;
        /// PddWayBillGet substitutes an empty string.
        /// </summary>
        private string ConvertDistrict(string district)
        {
            if (district.Equals("其它区"))
            {
                return "";
            }
            switch (district)
            {
                case "即墨区":
                    return "即墨市";
                case "龙华新区":
                    return "龙华区";
                case "坪山新区":
                    return "坪山区";
                case "梁平区":
                    return "梁平县";

                default:
                    return district;
            }
        }

        /// <summary>
        /// Puts service codes into one comparable form by turning underscores into hyphens and
        /// upper-casing. For example, svc_bestqjt_transport_type becomes
        /// SVC-BESTQJT-TRANSPORT-TYPE. Null or whitespace yields an empty string.
        /// </summary>
        private static string NormalizePddServiceCode(string serviceCode)
        {
            return string.IsNullOrWhiteSpace(serviceCode)
                ? ""
                : serviceCode.Replace("_", "-").ToUpperInvariant();
        }

        /// <summary>
        /// Returns an empty string when a BESTQJT order may proceed, or a user-facing reason when
        /// it may not. The reasons are: the lookup failed, no subscription or branch was found, or
        /// the chosen branch marks services as required that are missing from
        /// configuredServiceCodes. Only the first subscription returned is examined.
        /// </summary>
        private string ValidatePddFreightServices(BaseShop baseShop, Template template, IEnumerable<string> configuredServiceCodes)
        {
            // This makes its own network call through SearchPddWayBill, which converts
            // template.CpCode again.
            var subscriptionResponse = SearchPddWayBill(baseShop, template.CpCode);
            if (!subscriptionResponse.IsSuccess)
            {
                return $"查询百世快运增值服务失败：{subscriptionResponse.Message}";
            }

            if (subscriptionResponse.Data == null || subscriptionResponse.Data.waybill_apply_subscription_cols == null)
            {
                return "未查询到百世快运订购关系";
            }

            var subscription = subscriptionResponse.Data.waybill_apply_subscription_cols.FirstOrDefault();
            if (subscription == null || subscription.branch_account_cols == null || subscription.branch_account_cols.Length == 0)
            {
                return "未查询到百世快运网点信息";
            }

            // The branch is chosen in three steps. First comes a case-insensitive match on
            // template.BranchCode; a blank code makes the predicate false for every item. Then
            // comes an address match, and last the first branch.
            var branch = subscription.branch_account_cols.FirstOrDefault(item =>
                !string.IsNullOrWhiteSpace(template.BranchCode) &&
                string.Equals(item.branch_code, template.BranchCode, StringComparison.OrdinalIgnoreCase));
            // The address match joins province, city, district and detail with no separators. It
            // compares the trimmed result, ignoring case, with the trimmed ShipAddress.Address.
            // For example, parts A, B, C, D match an Address of ABCD but not A B C D.
            if (branch == null && template.ShipAddress != null && !string.IsNullOrWhiteSpace(template.ShipAddress.Address))
            {
                branch = subscription.branch_account_cols.FirstOrDefault(item =>
                    item.shipp_address_cols != null &&
                    item.shipp_address_cols.Any(address =>
                        $"{address.province}{address.city}{address.district}{address.detail}".Trim().Equals(
                            template.ShipAddress.Address.Trim(),
                            StringComparison.OrdinalIgnoreCase)));
            }
            // First() cannot throw here because the length check above guarantees at least one
            // branch.
            branch = branch ?? subscription.branch_account_cols.First();

            // A branch that lists no services has nothing required, so the check passes.
            if (branch.service_info_cols == null || branch.service_info_cols.Length == 0)
            {
                return "";
            }

            // Both sides are normalized, so a configured SVC-BESTQJT-TRANSPORT-TYPE satisfies a
            // required svc_bestqjt_transport_type. Each missing required service is reported by
            // its name, or by its code when the name is blank; blanks are dropped and duplicates
            // removed.
            var configuredCodes = new HashSet<string>(configuredServiceCodes.Select(NormalizePddServiceCode));
            var requiredServices = branch.service_info_cols
                .Where(item => item.required && !configuredCodes.Contains(NormalizePddServiceCode(item.service_code)))
                .Select(item => string.IsNullOrWhiteSpace(item.service_name) ? item.service_code : item.service_name)
                .Where(item => !string.IsNullOrWhiteSpace(item))
                .Distinct()
                .ToList();
            // Missing services are joined with the 、 separator after a fixed prefix. For example,
            // missing services X and Y give the prefix followed by X、Y.
            return requiredServices.Count == 0
                ? ""
                : $"百世快运网点要求配置以下增值服务：{string.Join("、", requiredServices)}";
        }

        /// <summary>
        /// 获取拼多多面单
        /// </summary>
        /// <param name="trade"></param>
        /// <param name="trades"></param>
        /// <param name="template"></param>
        /// <param name="baseShop"></param>
        /// <returns></returns>
        public Response PddWayBillGet(Trade trade, ObservableCollection<Trade> trades, Template template, BaseShop baseShop)
        {
            // Requests one waybill number for a merged order and applies it to every record in
            // trades. trade supplies the recipient, items and order numbers, while trades lists
            // the records that receive the number and are saved. Checks run in a fixed order and
            // the first failure becomes the message. Template checks come before trade checks, so
            // a null trade with a bad template reports the template problem.
            try
            {
                if (template == null)
                {
                    return CreateResponse(false, "订单模板不得为空");
                }
                // The delivery address must have a state, a city and a detail line. The district
                // is optional and is handled by ConvertDistrict later.
                if (template.DeliveryAddress == null || string.IsNullOrWhiteSpace(template.DeliveryAddress.City) || string.IsNullOrWhiteSpace(template.DeliveryAddress.State) || string.IsNullOrWhiteSpace(template.DeliveryAddress.AddressDetail))
                {
                    return CreateResponse(false, "模板发货地址(省、市)不能为空");
                }
                if (template.SellerId == 0)
                {
                    return CreateResponse(false, "模板未选择电子面单店铺");
                }
                // Either a mobile or a landline number is enough for the sender.
                if (string.IsNullOrWhiteSpace(template.DeliveryAddress.Mobile) && string.IsNullOrWhiteSpace(template.DeliveryAddress.Phone))
                {
                    return CreateResponse(false, "模板发货手机号或电话为空");
                }
                if (template.MdType != MdType.拼多多电子面单)
                {
                    return CreateResponse(false, "不允许用非拼多多电子面单打印拼多多订单,请选择拼多多电子面单打印");
                }
                string cpcode = TemplateHelper.ConvertPddCpCode(template.CpCode);
                // BESTQJT, compared ignoring case after code conversion, turns on the freight
                // path. That path adds a package id and count, a fixed transport service and
                // branch service validation, and uses the parent waybill number.
                bool isBestFreight = cpcode.Equals("BESTQJT", StringComparison.OrdinalIgnoreCase);

                if (trade == null || trades == null || trades.Count == 0)
                {
                    return CreateResponse(false, "订单不得为空");
                }
                // Merged order numbers joined with # are rewritten to commas on the trade object
                // itself. The comma list is split later into trade_order_list; for example, A#B
                // becomes A,B and then the list [A, B].
                if (trade.TradeNo.Contains("#"))
                {
                    trade.TradeNo = trade.TradeNo.Replace("#", ",");
                }
                if (string.IsNullOrWhiteSpace(trade.ReceiverAddress) || string.IsNullOrWhiteSpace(trade.ReceiverCity) || string.IsNullOrWhiteSpace(trade.ReceiverState))
                {
                    return CreateResponse(false, "收货人省、市或详细地址都不得为空");
                }
                var addr = new PddAddress();
                // When the template has a ShipAddress, the sender address uses it as is. Otherwise
                // the address is built from DeliveryAddress, with the state converted by
                // ConvertTaobaoStateToPdd and the district passed through ConvertDistrict (a null
                // district counts as empty).
                ShipAddress shipAddress = template.ShipAddress;
                if (shipAddress != null)
                {
                    Logger.InfoFormat("有数据: {0} {1} {2} {3}", shipAddress.Province, shipAddress.City, shipAddress.District, shipAddress.Detail);
                    addr.province = shipAddress.Province;
                    addr.city = shipAddress.City;
                    addr.district = shipAddress.District;
                    addr.detail = shipAddress.Detail;
                }
                else
                {
                    addr.province = template.DeliveryAddress.State.ConvertTaobaoStateToPdd();
                    addr.city = template.DeliveryAddress.City;
                    addr.district = ConvertDistrict(template.DeliveryAddress.District ?? "");
                    addr.detail = template.DeliveryAddress.AddressDetail;

                    Logger.InfoFormat("没数据: {0} {1} {2} {3}", addr.province, addr.city, addr.district, addr.detail);
                }
                Logger.InfoFormat("{0} {1} {2}", template.DeliveryAddress.Mobile, template.DeliveryAddress.Phone, template.DeliveryAddress.Name);
                var sender = new PddSender
                {
                    address = addr,
                    mobile = template.DeliveryAddress.Mobile,
                    phone = template.DeliveryAddress.Phone,
                    name = template.DeliveryAddress.Name
                };

                //收货人
                string name = "";
                string mobile = "";
                PddAddress recipientAddress;

                // Recipient data comes from the stored TradeDetail when one exists. Otherwise it
                // comes from the trade's Send* fields, each falling back to the matching Receiver*
                // field when blank; a state taken from ReceiverState is also converted.
                if (trade.ShopType == ShopType.PDD)
                {
                    TradeDetail tradeDetail = _tradeRepository.GetTradeDetail(trade.TradeId);
                    if (tradeDetail == null)
                    {
                        string state;
                        if (string.IsNullOrWhiteSpace(trade.SendState))
                        {
                            state = trade.ReceiverState.ConvertTaobaoStateToPdd();
                        }
                        else
                            state = trade.SendState;
                        var city = string.IsNullOrWhiteSpace(trade.SendCity) ? trade.ReceiverCity : trade.SendCity;
                        var district = string.IsNullOrWhiteSpace(trade.SendDistrict) ? trade.ReceiverDistrict : trade.SendDistrict;
                        // Only PDD-shop trades send a town, taken from SVCPROMISEDELIVERY and left
                        // null when blank. The non-PDD branch never sets a town.
                        recipientAddress = new PddAddress()
                        {
                            province = state,
                            city = city,
                            district = district,
                            detail = trade.ReceiverAddress,
                            town = string.IsNullOrWhiteSpace(trade.SVCPROMISEDELIVERY) ? null : trade.SVCPROMISEDELIVERY
                        };
                    }
                    else
                    {
                        recipientAddress = new PddAddress()
                        {
                            province = tradeDetail.ReceiverState,
                            city = tradeDetail.ReceiverCity,
                            district = tradeDetail.ReceiverDistrict,
                            detail = tradeDetail.ReceiverAddress,
                            town = string.IsNullOrWhiteSpace(trade.SVCPROMISEDELIVERY) ? null : trade.SVCPROMISEDELIVERY
                        };
                    }
                    // In this branch a blank mobile is not replaced by the phone number here; that
                    // fallback happens after both branches.
                    if (tradeDetail == null)
                    {
                        name = trade.ReceiverName;
                        mobile = trade.ReceiverMobile;
                    }
                    else
                    {
                        name = tradeDetail.ReceiverName;
                        mobile = tradeDetail.ReceiverMobile;
                    }

                }
                else
                {
                    TradeDetail tradeDetail = _tradeRepository.GetTradeDetail(trade.TradeId);
                    if (tradeDetail == null)
                    {
                        string state;
                        if (string.IsNullOrWhiteSpace(trade.SendState))
                            state = trade.ReceiverState.ConvertTaobaoStateToPdd();
                        else
                            state = trade.SendState;

                        var city = string.IsNullOrWhiteSpace(trade.SendCity) ? trade.ReceiverCity : trade.SendCity;
                        var district = string.IsNullOrWhiteSpace(trade.SendDistrict) ? trade.ReceiverDistrict : trade.SendDistrict;
                        recipientAddress = new PddAddress()
                        {
                            province = state,
                            city = city,
                            district = district,
                            detail = trade.ReceiverAddress
                        };
                        name = trade.ReceiverName;
                        mobile = trade.ReceiverMobile;
                    }
                    else
                    {
                        recipientAddress = new PddAddress()
                        {
                            province = tradeDetail.ReceiverState,
                            city = tradeDetail.ReceiverCity,
                            district = tradeDetail.ReceiverDistrict,
                            detail = tradeDetail.ReceiverAddress
                        };
                    }
                    // For non-PDD trades the contact comes from TradeDetail if it exists, else
                    // from the trade. The phone number is used whenever the mobile is blank.
                    if (tradeDetail == null)
                    {
                        name = trade.ReceiverName;
                        mobile = string.IsNullOrWhiteSpace(trade.ReceiverMobile) ? trade.ReceiverPhone : trade.ReceiverMobile;
                    }
                    else
                    {
                        name = tradeDetail.ReceiverName;
                        mobile = string.IsNullOrWhiteSpace(tradeDetail.ReceiverMobile) ? tradeDetail.ReceiverPhone : tradeDetail.ReceiverMobile;
                    }
                }

                // Any name or mobile still blank after the branches above is filled from the
                // trade's own receiver fields, taking the mobile first and the phone second.
                if (string.IsNullOrWhiteSpace(name))
                {
                    name = trade.ReceiverName;
                }
                if (string.IsNullOrWhiteSpace(mobile))
                {
                    mobile = string.IsNullOrWhiteSpace(trade.ReceiverMobile) ? trade.ReceiverPhone : trade.ReceiverMobile;
                }

                //做空值的转换
                if (string.IsNullOrWhiteSpace(recipientAddress.district))
                {
                    // A blank recipient district is replaced by the city. For example, city X with
                    // no district is sent as city X, district X.
                    recipientAddress.district = recipientAddress.city;
                }

                var recipient = new PddRecipient
                {
                    address = recipientAddress,
                    mobile = mobile,
                    name = name
                };

                //定义包裹
                var packageInfo = new PddPackageInfo();
                //包裹里商品明细列表
                List<PddItem> items = trade.Orders.Select(order => new { order, name = TextHandle.Clip(order.ItemName, 40, true) })
                    .Select(c => new { c, c.order.DealCount })
                    .Select(c => new PddItem
                    {
                        name = c.c.name,
                        count = c.DealCount,
                    })
                    .ToList();

                // Each order line becomes an item. Its name is passed through TextHandle.Clip with
                // a limit of 40, and its count is the order's DealCount.
                packageInfo.items = items;
                // The freight carrier also gets a package id (the TradeNo, possibly rewritten with
                // commas), a single-package count and a fixed goods description.
                if (isBestFreight)
                {
                    packageInfo.id = trade.TradeNo;
                    packageInfo.total_packages_count = 1;
                    packageInfo.goods_description = "订单商品";
                }

                // object_id is the current clock ticks formatted with the invariant culture, so it
                // is a plain digit string whatever the machine's locale.
                var pddTradeOrderInfo = new PddTradeOrderInfoDto
                {
                    object_id = DateTime.Now.Ticks.ToString(CultureInfo.InvariantCulture),
                    recipient = recipient,
                    order_info = new OrderInfo
                    {
                        order_channels_type = trade.ShopType.ConvertShopTypeCode(),
                        trade_order_list = trade.TradeNo.Split(',').ToList()
                    },
                    package_info = packageInfo,
                    template_url = template.TemplateUrl
                };

                // configuredServiceCodes records what the request already sends, so
                // ValidatePddFreightServices does not report it as missing. For BESTQJT that is
                // the transport-type service with the value ECOMMERCE, written as a fixed JSON
                // string.
                var configuredServiceCodes = new List<string>();
                if (isBestFreight)
                {
                    configuredServiceCodes.Add("SVC-BESTQJT-TRANSPORT-TYPE");
                    pddTradeOrderInfo.logistics_services = "{\"SVC-BESTQJT-TRANSPORT-TYPE\": {\"value\": \"ECOMMERCE\" }}";
                }
                else if (!string.IsNullOrWhiteSpace(template.Services))
                {
                    // For other carriers the template's Services JSON is read. Its TIMEDDELIVERY
                    // value is sent under TIMED-DELIVERY when the unconverted template.CpCode is
                    // exactly SF (case-sensitive), otherwise under PRODUCT_TYPE. An empty value
                    // leaves logistics_services as an empty string.
                    var services = JsonConvert.DeserializeObject<ExpressService>(template.Services);
                    var services_builder = new System.Text.StringBuilder();
                    if (template.CpCode.Equals("SF"))
                    {
                        if (!string.IsNullOrEmpty(services.TIMEDDELIVERY))
                        {
                            services_builder.Append("{\"TIMED-DELIVERY\": {\"value\": \"" + services.TIMEDDELIVERY + "\" }}");
                        }
                    }
                    else
                    {
                        if (!string.IsNullOrEmpty(services.TIMEDDELIVERY))
                        {
                            services_builder.Append("{\"PRODUCT_TYPE\": {\"value\": \"" + services.TIMEDDELIVERY + "\" }}");
                        }
                    }
                    pddTradeOrderInfo.logistics_services = services_builder.ToString();
                }

                // need_encrypt is set to true, and the request carries exactly one order DTO.
                var tradeOrderInfoDtoRequest = new TradeOrderInfoDtoRequest
                {
                    need_encrypt = true,
                    wp_code = cpcode,
                    sender = sender,
                    trade_order_info_dtos = new List<PddTradeOrderInfoDto> { pddTradeOrderInfo }
                };

                // Branch validation runs after the request is built but before the waybill call. A
                // missing required service therefore stops here, and no number is requested.
                if (isBestFreight)
                {
                    var validationMessage = ValidatePddFreightServices(baseShop, template, configuredServiceCodes);
                    if (!string.IsNullOrWhiteSpace(validationMessage))
                    {
                        return CreateResponse(false, validationMessage);
                    }
                }

                // The whole request object is serialized to JSON and sent as a single parameter
                // value.
                var keyDir = new Dictionary<string, string>
                {
                    { "access_token", baseShop.SessionKey },
                    { "param_waybill_cloud_print_apply_new_request", JsonConvert.SerializeObject(tradeOrderInfoDtoRequest) },
                };

                var result = ApiClientHttp.PostPddString("pdd_waybill_get_v2", keyDir);
                // A failed call marks only trade as errored, not the other records in trades, and
                // stores the API message with a trailing space.
                if (!result.Result)
                {
                    trade.IsError = true;
                    trade.ErrorMessage = string.Format("{0} ", result.Msg);
                    return CreateResponse(false, $"订单【{trade.TradeNo}】获取面单号失败：{result.Msg} ");
                }
                var waybillGetResult = ConfusionHelper.Deserialize<PddWaybillGetResult>(result.Data);
                // A missing body or response, or an empty modules list, counts as a failure; only
                // the first module is used.
                if (waybillGetResult == null
                    || waybillGetResult.pdd_waybill_get_response == null
                    || waybillGetResult.pdd_waybill_get_response.modules == null
                    || !waybillGetResult.pdd_waybill_get_response.modules.Any())
                {
                    trade.IsError = true;
                    trade.ErrorMessage = "解析Pdd响应数据发生错误或未获取到面单数据,请重新尝试";
                    return CreateResponse(false, "解析Pdd响应数据发生错误或未获取到面单数据,请重新尝试");
                }
                var module = waybillGetResult.pdd_waybill_get_response.modules[0];
                // For BESTQJT, parent_waybill_code becomes the tracking number and must be
                // present; other carriers use waybill_code.
                if (isBestFreight && string.IsNullOrWhiteSpace(module.parent_waybill_code))
                {
                    return CreateResponse(false, "百世快运取号成功但未返回母单号，请重新尝试或联系拼多多电子面单服务商");
                }
                trade.DlyBillNo = isBestFreight ? module.parent_waybill_code : module.waybill_code;
                // The CpCode stored on the trade is the template's unconverted code.
                trade.CpCode = template.CpCode;

                // print_data is itself a JSON string. Its encrypted payload, signature, template
                // URL and version are kept on trade for printing, with a null signature or URL
                // stored as an empty string. These fields are set on trade only and are not copied
                // to the records below.
                var encryptedData = JsonConvert.DeserializeObject<PddEncryptedData>(module.print_data);
                if (encryptedData == null)
                {
                    return CreateResponse(false, "解析PddEncryptedData数据发生错误，请联系淘打技术人员！");
                }
                trade.EncryptedData = encryptedData.encryptedData;
                trade.Signature = encryptedData.signature ?? "";
                trade.TemplateUrl = encryptedData.templateUrl ?? "";
                trade.Ver = encryptedData.ver;
                // Every record in trades gets the new number plus trade's template, logistics,
                // print and routing fields, and is then saved through UpdateTrade. Null routing
                // and package-center values are stored as empty strings. A failed save is logged
                // and does not change the returned success.
                foreach (var item in trades)
                {
                    item.IsError = false;
                    item.DlyBillNo = trade.DlyBillNo;
                    item.CpCode = trade.CpCode;
                    item.TemplateName = trade.TemplateName;
                    item.Logistics = trade.Logistics;
                    item.PrintNo = trade.PrintNo;
                    item.RouteCode = trade.RouteCode ?? "";
                    item.ShippingBranchName = trade.ShippingBranchName ?? "";
                    item.PackageCenterName = trade.PackageCenterName ?? "";
                    item.PackageCenterCode = trade.PackageCenterCode ?? "";
                    var updateTradeResult = UpdateTrade(item);
                    if (!updateTradeResult.IsSuccess)
                    {
                        Logger.ErrorFormat("[保存订单失败]{0}", updateTradeResult.Message);
                    }
                }
                return CreateResponse(true, "");
            }
            catch (AggregateException exception)
            {
                // Exceptions from anywhere above end here as a failed Response, including a
                // failure to deserialize template.Services. The trade is not marked as errored on
                // this path.
                Logger.Error($"[TradeService.AggregateException.PddWayBilGet]:{ErrorHelper.GetErrorMsg(exception)}");
                return CreateResponse(false, $"系统错误:{exception.Message}");
            }
            catch (Exception ex) //任何异常
            {
                Logger.Error($"[TradeService.PddWayBilGet]:{ex}");
                return CreateResponse(false, $"系统错误:{ex.Message}");
            }
        }

        /// <summary>
        /// 获取拼多多云打印系统模板
        /// </summary>
        /// <param name="cpcode"></param>
        /// <param name="baseShop"></param>
        public Response<PddCloudprintStdtemplatesResult> PddCloudPrintStdTemplatesGet(BaseShop baseShop, string cpcode = "")
        {
            // Fetches the platform's standard cloud-print templates. Unlike the cancel and search
            // calls, cpcode is sent as given, without ConvertPddCpCode.
            try
            {
                var keyDir = new Dictionary<string, string>
                {
                    { "access_token", baseShop.SessionKey },
                    { "wp_code", cpcode }
                };
                var result = ApiClientHttp.PostPddString("pdd_cloudprint_stdtemplates_get_v2", keyDir);
                if (!result.Result)
                {
                    return CreateResponse<PddCloudprintStdtemplatesResult>(false, result.Msg);
                }
                var waybillSearchResult = ConfusionHelper.Deserialize<PddCloudprintStdtemplatesResult>(result.Data);
                // A body that does not deserialize is reported as no template information found.
                return (waybillSearchResult == null) ? CreateResponse<PddCloudprintStdtemplatesResult>(false, "未查到系统模板信息") : CreateResponse(true, waybillSearchResult, "");
            }
            catch (AggregateException exception)
            {
                Logger.Error($"[TradeService.AggregateException.PddCloudPrintStdTemplatesGet]:{ErrorHelper.GetErrorMsg(exception)}");
                return CreateResponse<PddCloudprintStdtemplatesResult>(false, $"系统错误:{exception.Message}");
            }
            catch (Exception ex) //任何异常
            {
                Logger.Error($"[TradeService.PddCloudPrintStdTemplatesGet]:{ex}");
                return CreateResponse<PddCloudprintStdtemplatesResult>(false, $"系统错误:{ex.Message}");
            }
        }

        /// <summary>
        /// 查询拼多多面单
        /// </summary>
        /// <param name="cpcode"></param>
        /// <param name="baseShop"></param>
        /// <returns></returns>
        public Response<PddWaybillSearchResponse> SearchPddWayBill(BaseShop baseShop, string cpcode = "")
        {
            // Looks up the shop's waybill subscriptions for a carrier, after the same code
            // conversion the cancel and get calls use. Only the inner pdd_waybill_search_response
            // is returned, and ValidatePddFreightServices reads its
            // waybill_apply_subscription_cols.
            try
            {
                cpcode = TemplateHelper.ConvertPddCpCode(cpcode);
                var keyDir = new Dictionary<string, string>
                {
                    { "access_token", baseShop.SessionKey},
                    { "wp_code", cpcode }
                };
                var result = ApiClientHttp.PostPddString("pdd_waybill_search_v2", keyDir);
                if (!result.Result)
                {
                    return CreateResponse<PddWaybillSearchResponse>(false, result.Msg);
                }
                ConfusionHelper.UnConfusion(result.Data);
                var waybillSearchResult = ConfusionHelper.Deserialize<PddWayBillSearchResult>(result.Data);
                // A body that does not deserialize gives a failure. A body whose inner response is
                // null still gives success with null Data, which ValidatePddFreightServices checks
                // for.
                return (waybillSearchResult == null) ? CreateResponse<PddWaybillSearchResponse>(false, "未查到物流信息") : CreateResponse(true, waybillSearchResult.pdd_waybill_search_response, "");
            }
            catch (AggregateException exception)
            {
                Logger.Error($"[TradeService.AggregateException.PddWaybillSearchResponse]:{ErrorHelper.GetErrorMsg(exception)}");
                return CreateResponse<PddWaybillSearchResponse>(false, $"系统错误:{exception.Message}");
            }
            catch (Exception ex) //任何异常
            {
                Logger.Error($"[TradeService.PddWaybillSearchResponse]:{ex}");
                return CreateResponse<PddWaybillSearchResponse>(false, $"系统错误:{ex.Message}");
            }
        }

        /// <summary>
        /// 站点地址库
        /// </summary>
        /// <param name="shopId"></param>
        public Response<ObservableCollection<AddressLibrary>> GetAddressLibrarysByShop(int shopId)
        {
            // The address-library methods below forward to the repository, log any exception at
            // debug level and return it as a failed Response.
            try
            {
                return CreateResponse(true, _addressLibraryRepository.GetAddressLibraryByShop(shopId), "");
            }
            catch (Exception exp)
            {
                Logger.DebugFormat("【GetAddressLibrarysByShop】{0}", exp);
                return CreateResponse<ObservableCollection<AddressLibrary>>(false, exp.Message);
            }
        }
        /// <summary>
        /// 取得站点模板库根据ID
        /// </summary>
        /// <param name="id">ID</param>
        public Response<AddressLibrary> GetAddressLibraryByTemplate(long id)
        {
            try
            {
                var entity = _addressLibraryRepository.FindBy(id);
                // Success depends on whether the record was found. A missing id gives a failed
                // response with a not-found message instead of an exception.
                return CreateResponse(entity != null, entity, entity == null ? "未查到该编号地址信息" : "");
            }
            catch (Exception exp)
            {
                Logger.DebugFormat("【GetAddressLibraryByShop】{0}", exp);
                return CreateResponse<AddressLibrary>(false, exp.Message);
            }
        }
        /// <summary>
        /// 取得站点地址库
        /// </summary>
        public Response<IEnumerable<AddressLibrary>> GetAddressLibrarys()
        {
            try
            {
                return CreateResponse(true, _addressLibraryRepository.FindAll(), "");
            }
            catch (Exception exp)
            {
                Logger.DebugFormat("【GetAddressLibrarys】{0}", exp);
                return CreateResponse<IEnumerable<AddressLibrary>>(false, exp.Message);
            }
        }
        /// <summary>
        /// 更新地址库
        /// </summary>
        /// <param name="entity">地址库实体类</param>
        public Response UpdateAddressLibraryByShop(AddressLibrary entity)
        {
            try
            {
                // The repository's boolean result becomes the success flag, with an empty message
                // either way; Add and Remove below follow the same pattern.
                return CreateResponse(_addressLibraryRepository.Save(entity), "");
            }
            catch (Exception exp)
            {
                Logger.DebugFormat("【UpdateAddressLibraryByShop】{0}", exp);
                return CreateResponse(false, exp.Message);
            }
        }
        /// <summary>
        /// 增加地址库
        /// </summary>
        /// <param name="entity">地址库实体类</param>
        public Response AddAddressLibraryByShop(AddressLibrary entity)
        {
            try
            {
                return CreateResponse(_addressLibraryRepository.Add(entity), "");
            }
            catch (Exception exp)
            {
                Logger.DebugFormat("【AddAddressLibraryByShop】{0}", exp);
                return CreateResponse(false, exp.Message);
            }
        }
        /// <summary>
        /// 删除地址库
        /// </summary>
        /// <param name="entity">地址库实体类</param>
        public Response RemoveAddressLibraryByShop(AddressLibrary entity)
        {
            try
            {
                return CreateResponse(_addressLibraryRepository.Remove(entity), "");
            }
            catch (Exception exp)
            {
                Logger.DebugFormat("【RemoveAddressLibraryByShop】{0}", exp);
                return CreateResponse(false, exp.Message);
            }
        }

        /// <summary>
        /// 判断是否存在
        /// </summary>
        /// <param name="id">地址库ID</param>
        public Response ExistsAddressLibraryByShop(long id)
        {
            try
            {
                // A false result from Exists comes back as a failed Response with an empty
                // message, so existence is read from IsSuccess alone.
                return CreateResponse(_addressLibraryRepository.Exists(id), "");
            }
            catch (Exception exp)
            {
                Logger.DebugFormat("【ExistsAddressLibraryByShop】{0}", exp);
                return CreateResponse(false, exp.Message);
            }
        }
    }
}

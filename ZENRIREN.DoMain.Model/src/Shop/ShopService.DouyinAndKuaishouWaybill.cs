/*
 * Requests electronic waybills and related data from the Douyin and Kuaishou logistics APIs for
 * the shop service. The main Douyin path validates a print template and a trade, builds the
 * sender, receiver and item data, and calls the create-order endpoint to get a tracking number. It
 * then calls the waybill-apply endpoint with that number for print data, and copies the tracking
 * and sorting fields onto each trade in the batch and saves it. The other methods each wrap one
 * Douyin or Kuaishou call, turning a null response, an error code or an exception into a failed
 * Response and otherwise returning the payload. Each method catches exceptions, logs them and
 * returns a failed Response instead of throwing.
 */
using log4net;
using Newtonsoft.Json;
using ZENRIREN.DoMain.Infrastructure.Response;
using ZENRIREN.DoMain.Infrastructure.Services;
using ZENRIREN.DoMain.Model.douyin;
using ZENRIREN.DoMain.Model.Enum;
using ZENRIREN.DoMain.Model.Helper;
using ZENRIREN.DoMain.Model.HttpClientService;
using ZENRIREN.DoMain.Model.kuaishou;
using ZENRIREN.DoMain.Model.Models;
using ZENRIREN.Utility;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Web.Security;

namespace ZENRIREN.DoMain.Model.Shop
{
    public partial class ShopService : BaseService
    {
        #region 抖音

        /// <summary>
        /// Gets one Douyin waybill for trade and spreads the result over trades. baseShop supplies
        /// the access token for both API calls. tradeShop decides the order channel, the default
        /// user id and where the receiver data comes from. isMutil derives the pack id from a hash
        /// of the order numbers. A non-null sourceShop overrides the user id and channel and
        /// switches the receiver contact to the stored trade detail. On any failure, trade is
        /// flagged with IsError and ErrorMessage and a failed Response carrying the trade number is
        /// returned.
        /// </summary>
        public Response DouyinWayBillGet(Trade trade, ObservableCollection<Trade> trades,Template template,BaseShop baseShop, BaseShop tradeShop,bool isMutil, BaseShop sourceShop = null)
        {
            try
            {
                // The checks run in this order and the first failing one is returned, so template
                // problems are reported even when the trade is null. Nothing is changed on the
                // trade until every check has passed.
                if (null == template)
                {
                    return CreateResponse(false, "订单模板不得为空");
                }
                // Province (State), city and detail must all be filled, but the district may be
                // empty, because it is later passed as an empty string when null.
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
                // Either a mobile or a landline number is enough for the sender contact.
                if (string.IsNullOrWhiteSpace(template.DeliveryAddress.Mobile) && string.IsNullOrWhiteSpace(template.DeliveryAddress.Phone))
                {
                    return CreateResponse(false, "模板发货手机号或电话为空");
                }
                if (null == trade || null == trades || trades.Count == 0)
                {
                    return CreateResponse(false, "订单不得为空");
                }
                // This changes the caller's trade in place, so the rewritten number is what later
                // appears in messages and in the pack id. For example "A#B" becomes "A,B".
                if (trade.TradeNo.Contains("#"))
                {
                    trade.TradeNo = trade.TradeNo.Replace("#", ",");
                }
                // The sender address comes from the template's ShipAddress when one is set, and
                // otherwise from DeliveryAddress, whose state and district are passed through the
                // converters first.
                var douyinAddress = new DouyinAddress();
                var shipAddress = template.ShipAddress;
                if (shipAddress != null)
                {
                    douyinAddress.province_name = shipAddress.Province;
                    douyinAddress.city_name = shipAddress.City;
                    douyinAddress.district_name = shipAddress.District;
                    douyinAddress.detail_address = shipAddress.Detail;
                }
                else
                {
                    douyinAddress.province_name = RegionConverter.ConvertTaobaoStateToPdd(template.DeliveryAddress.State);
                    douyinAddress.city_name = template.DeliveryAddress.City;
                    douyinAddress.district_name = ConvertDistrict(template.DeliveryAddress.District ?? "");
                    douyinAddress.detail_address = template.DeliveryAddress.AddressDetail;
                }
                //发货人信息
                var contact = new DouyinContact
                {
                    mobile = template.DeliveryAddress.Mobile,
                    phone = template.DeliveryAddress.Phone,
                    name = template.DeliveryAddress.Name
                };
                var senderInfo = new DouyinAddressInfo
                {
                    address = douyinAddress,
                    contact = contact
                };
                //收货人信息
                DouyinAddress reAddress;

                // The stored trade detail, when present, takes priority for the receiver address
                // on non-CUSTOMER shops; a missing detail or a CUSTOMER shop makes the trade's own
                // fields the source.
                var td = _tradeRepository.GetTradeDetail(trade.TradeId);
                if (td == null || tradeShop.ShopType == Enum.ShopType.CUSTOMER)
                {
                    var receiverState = trade.ReceiverState;
                    var receiverCity = trade.ReceiverCity;
                    var receiverDistrict = trade.ReceiverDistrict;
                    // An empty district is filled with the city, so a trade with city X and no
                    // district is sent with district X. This fallback applies only on the
                    // trade-field path, not on the detail path.
                    if (string.IsNullOrWhiteSpace(receiverDistrict))
                    {
                        receiverDistrict = receiverCity;
                    }
                    reAddress = new DouyinAddress
                    {
                        province_name = receiverState,
                        city_name = receiverCity,
                        district_name = receiverDistrict,
                        detail_address = trade.ReceiverAddress,
                        street_name = trade.SVCPROMISEDELIVERY
                    };
                }
                else
                {
                    // The street name is taken from trade.SVCPROMISEDELIVERY in both branches,
                    // whichever source supplies the rest of the address.
                    reAddress = new DouyinAddress
                    {
                        province_name = td.ReceiverState,
                        city_name = td.ReceiverCity,
                        district_name = td.ReceiverDistrict,
                        detail_address = td.ReceiverAddress,
                        street_name = trade.SVCPROMISEDELIVERY
                    };
                }

                // Contact priority: with no detail, use the trade; with a detail, use the trade
                // for CUSTOMER shops and the detail otherwise, and a non-null sourceShop forces
                // the detail for every shop type. Any value still blank afterwards falls back to
                // the trade's own field.
                string receiverName = "";
                string receiverMobile = "";
                if (td == null)
                {
                    receiverName = trade.ReceiverName;
                    receiverMobile = trade.ReceiverMobile;
                }
                else
                {
                   if(tradeShop.ShopType == Enum.ShopType.CUSTOMER)
                    {
                        receiverName = trade.ReceiverName;
                        receiverMobile = trade.ReceiverMobile;
                    }
                    else
                    {
                        receiverName = td.ReceiverName;
                        receiverMobile = td.ReceiverMobile;
                    }

                    //捆绑发货的时候统一用子订单联系方式
                    if (sourceShop!=null)
                    {
                        receiverName = td.ReceiverName;
                        receiverMobile = td.ReceiverMobile;
                    }
                }
                // For example, a detail with an empty name but a mobile gives the trade's name and
                // the detail's mobile.
                if (string.IsNullOrWhiteSpace(receiverName))
                {
                    receiverName = trade.ReceiverName;
                }
                if (string.IsNullOrWhiteSpace(receiverMobile))
                {
                    receiverMobile = trade.ReceiverMobile;
                }
                // The receiver contact carries only a mobile and a name; no landline is sent for
                // the receiver.
                var receiver = new DouyinAddressInfo
                {
                    address = reAddress,
                    contact = new DouyinContact
                    {
                        mobile = receiverMobile,
                        name = receiverName
                    }

                };
                var items = new DouyinOrderInfo();
                // Each order becomes one item whose name is clipped to 40 characters by
                // TextHandle.Clip and whose count is the order's DealCount. Order data is not
                // checked, so a trade with no orders sends an empty item list.
                var tradeItems = trade.Orders.Select(order => new
                    {
                        order,
                        name = TextHandle.Clip(order.ItemName, 40, true)
                    }
                    ).Select(c => new
                    {
                        c,
                        dealCount = c.order.DealCount
                    }).Select(c =>
                            new DouyinItemInfo
                            {
                                item_name = c.c.name,
                                item_count = c.dealCount
                            }
                    );
                items.items = tradeItems.ToList();
                items.receiver_info = receiver;

                // The internal numeric TradeId is formatted with the invariant culture so that the
                // order id never depends on the machine's locale.
                items.order_id = trade.TradeId.ToString(CultureInfo.InvariantCulture);
                if (sourceShop != null)
                {
                    // The pack id is limited to 15 characters. A 20-character trade number keeps
                    // its first 15, and a shorter one is used as it stands.
                    items.pack_id = trade.TradeNo.Length > 15 ? trade.TradeNo.Substring(0, 15) : trade.TradeNo;
                }

                //合单发货
                if (isMutil)
                {
                    // The order numbers are joined with no separator, so orders "A1" and "B2" hash
                    // the text "A1B2". The MD5 hex digest has 32 characters and only the first 15
                    // are kept. When both isMutil and sourceShop apply, this value replaces the
                    // one set just above.
                    var tradenos = new StringBuilder();
                    foreach (var ordernos in trade.Orders)
                    {
                        tradenos.Append(ordernos.OrderNo);
                    }
                    var md5str = FormsAuthentication.HashPasswordForStoringInConfigFile(tradenos.ToString(), "md5");
                    items.pack_id = md5str.Substring(0, 15);
                }
                #region 宅配业务类型

                // Services holds JSON that is read as an ExpressService. A TIMEDDELIVERY that is
                // empty or "NORMAL" leaves product_type unset.
                if (!string.IsNullOrWhiteSpace(template.Services))
                {
                    var expressService = JsonConvert.DeserializeObject<ExpressService>(template.Services);
                    // For SF the converted value from ConvertTimedDelivery is used. For JD the
                    // block below runs as well and overwrites it, so JD ends up with the raw
                    // TIMEDDELIVERY text.
                    if (template.CpCode.Equals("SF") || template.CpCode.Equals("JD"))
                    {
                        if (!string.IsNullOrEmpty(expressService.TIMEDDELIVERY) && !expressService.TIMEDDELIVERY.Equals("NORMAL"))
                        {
                            items.product_type = ConvertTimedDelivery(expressService.TIMEDDELIVERY);
                        }
                    }
                    if (template.CpCode.Equals("JD"))
                    {
                        if (!string.IsNullOrEmpty(expressService.TIMEDDELIVERY) && !expressService.TIMEDDELIVERY.Equals("NORMAL"))
                        {
                            items.product_type = expressService.TIMEDDELIVERY;
                        }
                    }


                }
                #endregion

                var dyCpcode = TemplateHelper.ConvertDouYinCpCode(template.CpCode);
                var dyChannel = ShopHelper.ConvertShopTypeForDouYin(tradeShop.ShopType);
                #region 抖音店铺单独处理
                // -1 is the user id sent for any shop that is not DY, unless a later block
                // replaces it. For DY shops ShopIdent must be a whole number, because long.Parse
                // throws otherwise and the outer catch returns a system error.
                long dyUserId = -1;
                if (tradeShop.ShopType == Enum.ShopType.DY)
                {
                    dyUserId = long.Parse(tradeShop.ShopIdent);
                }
                #endregion

                #region 多渠道发货
                // When sourceShop is set, its ShopIdent and ShopType replace both the user id and
                // the channel taken from tradeShop.
                if (sourceShop != null)
                {
                    dyUserId = long.Parse(sourceShop.ShopIdent);
                    dyChannel = ShopHelper.ConvertShopTypeForDouYin(sourceShop.ShopType);
                }
                #endregion

                #region 1688
                // For A1688 shops the detail's ReceiverPhone may hold two values joined by '|'.
                // "123|456" gives order id "123", user id 456 and channel "1". This block runs
                // last, so it overrides the DY and sourceShop values. With a single part or an
                // empty field nothing changes.
                if (tradeShop.ShopType == Enum.ShopType.A1688 && td != null && !string.IsNullOrWhiteSpace(td.ReceiverPhone))
                {
                    var phoneArray = td.ReceiverPhone.Split('|');
                    if (phoneArray != null && phoneArray.Length > 1)
                    {
                        items.order_id = phoneArray[0];
                        dyUserId = long.Parse(phoneArray[1]);
                        dyChannel = "1".ToString();
                    }
                }
                #endregion

                // One request carries exactly one order. The response is dereferenced directly
                // below, so a null result ends in the generic exception handler rather than a
                // specific message.
                var logistics_get = DouYinHttpClient.DoExecute<DouYinLogisticsNewCreateOrderResponse>(new DouYinLogisticsNewCreateOrderRequest
                {
                    SenderInfo = senderInfo,
                    LogisticsCode = dyCpcode,//快递公司编码
                    OrderChannel = dyChannel,//订单渠道
                    DouyinOrderInfos = new List<DouyinOrderInfo>
                    {
                        items
                    },
                    UserId = dyUserId,
                    AccessToken = baseShop.SessionKey
                });
                // Any code other than 10000 is a failure, and the sub code and sub message are
                // joined with no separator to form the stored error.
                if (logistics_get.code!=10000)
                {
                    trade.IsError = true;
                    trade.ErrorMessage = $"{logistics_get.sub_code}{logistics_get.sub_msg}";
                    return CreateResponse(false, $"订单【{trade.TradeNo}】获取面单号失败：{trade.ErrorMessage} ");
                }

                // A success code can still carry per-order errors; only the first one is reported.
                if (logistics_get.data != null && logistics_get.data.err_infos != null && logistics_get.data.err_infos.Any())
                {
                    var err_info = logistics_get.data.err_infos[0];
                    trade.IsError = true;
                    trade.ErrorMessage = err_info.err_msg;
                    return CreateResponse(false, $"订单【{trade.TradeNo}】获取面单号失败：{err_info.err_msg} ");
                }
                // A success with no waybill entries is treated as a failure as well.
                if (logistics_get.data == null || logistics_get.data.ebill_infos == null ||
                   !logistics_get.data.ebill_infos.Any())
                {
                    trade.IsError = true;
                    trade.ErrorMessage = "未获取到面单信息";
                    return CreateResponse(false, $"订单【{trade.TradeNo}】获取面单号失败：{"未获取到面单信息"} ");
                }
                // Only the first waybill entry is used. Note the mapping: short_address_name is
                // stored in MailnoPosition and short_address_code in ShippingBranchName.
                trade.DlyBillNo = logistics_get.data.ebill_infos[0].track_no;
                trade.CpCode = template.CpCode;
                trade.PackageCenterCode = logistics_get.data.ebill_infos[0].package_center_code;
                trade.PackageCenterName = logistics_get.data.ebill_infos[0].package_center_name;
                trade.MailnoPosition = logistics_get.data.ebill_infos[0].short_address_name;
                trade.ShippingBranchName = logistics_get.data.ebill_infos[0].short_address_code;
                Logger.InfoFormat("获取抖音电子面单:集包地码【{0}】，大头笔【{1}】，集包地名称【{2}】", trade.PackageCenterCode ?? "", trade.MailnoPosition ?? "", trade.PackageCenterName ?? "");
                trade.RouteCode = logistics_get.data.ebill_infos[0].sort_code;

                // The second call needs the tracking number from the first one, so the two calls
                // must stay in this order. If it fails, trade keeps the tracking number already
                // written above while IsError is set.
                var logistics_bill = DouYinHttpClient.DoExecute<DouYinLogisticsWaybillApplyResponse>(new DouYinLogisticsWaybillApplyRequest
                {
                    AccessToken = baseShop.SessionKey,
                    WaybillApplies = new List<DouYinWaybillApply>
                    {
                        new DouYinWaybillApply
                        {
                            logistics_code =  dyCpcode,//快递公司编码
                            track_no = trade.DlyBillNo
                        }
                    }

                });

                // The error is built the same way as for the first call, but with a trailing space
                // in the stored message.
                if (logistics_bill.code != 10000)
                {
                    trade.IsError = true;
                    trade.ErrorMessage = $"{$"{logistics_bill.sub_code}{logistics_bill.sub_msg}"} ";
                    return CreateResponse(false, $"订单【{trade.TradeNo}】获取抖音面单打印数据失败：{trade.ErrorMessage} ");
                }
                if (logistics_bill.data != null && logistics_bill.data.err_infos != null && logistics_bill.data.err_infos.Any())
                {
                    var err_info = logistics_bill.data.err_infos[0];
                    trade.IsError = true;
                    trade.ErrorMessage = err_info.err_msg;
                    return CreateResponse(false, $"订单【{trade.TradeNo}】获取抖音面单打印数据失败err_infos：{err_info.err_msg} ");
                }
                if (logistics_bill.data == null || logistics_bill.data.waybill_infos == null ||
                   !logistics_bill.data.waybill_infos.Any())
                {
                    trade.IsError = true;
                    trade.ErrorMessage = "未获取到面单信息";
                    return CreateResponse(false, $"订单【{trade.TradeNo}】获取面单号失败：{"未获取到面单信息"} ");
                }

                // Print data and signature are kept only on trade; the loop below does not copy
                // them to the other trades.
                trade.EncryptedData = logistics_bill.data.waybill_infos[0].print_data;
                trade.Signature = logistics_bill.data.waybill_infos[0].sign;
                // Each trade in the batch gets the tracking number, carrier code, template,
                // logistics and print number from trade, with null sorting fields replaced by
                // empty strings. Its IsError flag is cleared and it is saved on its own.
                foreach (var ctrade in trades)
                {
                    ctrade.IsError = false;
                    ctrade.DlyBillNo = trade.DlyBillNo;
                    ctrade.CpCode = trade.CpCode;
                    ctrade.TemplateName = trade.TemplateName;
                    ctrade.Logistics = trade.Logistics;
                    ctrade.PrintNo = trade.PrintNo;
                    ctrade.RouteCode = trade.RouteCode ?? "";
                    ctrade.ShippingBranchName = trade.ShippingBranchName ?? "";
                    ctrade.PackageCenterName = trade.PackageCenterName ?? "";
                    ctrade.PackageCenterCode = trade.PackageCenterCode ?? "";
                    ctrade.MailnoPosition = trade.MailnoPosition ?? "";
                    var response = UpdateTrade(ctrade);
                    // A failed save is only logged and does not change the result, so the method
                    // still reports success.
                    if (!response.IsSuccess)
                    {
                        Logger.ErrorFormat("[保存订单失败]{0}", response.Message);
                    }
                }
                return CreateResponse(true, "");
            }
            catch (AggregateException ae)
            {
                // An AggregateException is logged through ErrorHelper.GetErrorMsg, while any other
                // exception is logged with its full text. Both return the exception message
                // prefixed as a system error.
                Logger.Error($"[TradeService.AggregateException.PddWayBilGet]:{ErrorHelper.GetErrorMsg(ae)}");
                return CreateResponse(false, $"系统错误:{ae.Message}");
            }
            catch (Exception e)
            {
                Logger.Error($"[TradeService.PddWayBilGet]:{e}");
                return CreateResponse(false, $"系统错误:{e.Message}");
            }
        }


        /// <summary>
        /// 查询商家和物流商的订购关系以及物流单号使用情况
        /// </summary>
        /// <param name="accessToken"></param>
        /// <param name="cpCode"></param>
        /// <returns></returns>
        public Response<DyListShopNetsiteData> DouYinLogisticsListShopNetsite(string accessToken, string cpCode)
        {
            // Looks up the shop's subscription to the given carrier and its waybill number usage.
            // A null response and a code other than 10000 give separate failure messages, and on
            // success only the data part is returned.
            try
            {
                var execute = DouYinHttpClient.DoExecute<DouYinLogisticsListShopNetsiteResponse>(new DouYinLogisticsListShopNetsiteRequest
                {
                    AccessToken = accessToken,
                    CpCode = cpCode
                });
                if (execute == null)
                {
                    return CreateResponse<DyListShopNetsiteData>(false, "查询商家和物流商的订购关系以及物流单号使用情况失败，请重新尝试");
                }
                if (execute.code != 10000)
                {
                    // The failure text is the sub code and sub message joined with no separator.
                    return CreateResponse<DyListShopNetsiteData>(false, $"{execute.sub_code}{execute.sub_msg}");
                }
                return CreateResponse<DyListShopNetsiteData>(true, execute.data, "");
            }
            catch (Exception e)
            {
                Logger.Error($"[TradeService.DouYinLogisticsListShopNetsite]:{ErrorHelper.GetErrorMsg(e)}");
                return CreateResponse<DyListShopNetsiteData>(false, $"系统错误:{e.Message}");
            }
        }



        /// <summary>
        /// 抖音标准模板
        /// </summary>
        /// <returns></returns>
        public Response<DouYinLogisticsTemplateListResponse> DouYinLogisticsTemplateListRequest(string accessToken)
        {
            // Unlike the net-site query, the whole response object is returned on success rather
            // than only its data.
            try
            {
                var execute = DouYinHttpClient.DoExecute<DouYinLogisticsTemplateListResponse>(new DouYinLogisticsTemplateListRequest
                {
                    AccessToken = accessToken
                });
                if (execute == null)
                {
                    return CreateResponse<DouYinLogisticsTemplateListResponse>(false, "抖音标准模板失败，请重新尝试");
                }
                if (execute.code != 10000)
                {
                    // This failure uses the response's message field instead of the sub code and
                    // sub message used by the other Douyin calls.
                    return CreateResponse<DouYinLogisticsTemplateListResponse>(false, execute.message);
                }
                return CreateResponse(true, execute, "");
            }
            catch (Exception e)
            {
                Logger.Error($"[TradeService.DouYinLogisticsTemplateListRequest]:{ErrorHelper.GetErrorMsg(e)}");
                return CreateResponse<DouYinLogisticsTemplateListResponse>(false, $"系统错误:{e.Message}");
            }
        }
        #endregion

        #region 快手
        /// <summary>
        /// 获取快手店铺信息
        /// </summary>
        /// <param name="accessToken"></param>
        /// <returns></returns>
        public Response<KuaiShouShopInfo> GetKuaiShouShopInfo(string accessToken)
        {
            // Each Kuaishou wrapper follows the same steps: a null response gets its own message,
            // an unsuccessful one gets the text from GetKuaiShouErrorMessage, and success returns
            // response.Data.
            try
            {
                var response = KuaiShouHttpClient.DoExecute<KuaiShouShopInfoGetResponse>(new KuaiShouShopInfoGetRequest { AccessToken = accessToken });
                if (response == null)
                {
                    return CreateResponse<KuaiShouShopInfo>(false, "获取快手店铺信息结果为空，请重新尝试");
                }
                if (!response.IsSuccess)
                {
                    return CreateResponse<KuaiShouShopInfo>(false, GetKuaiShouErrorMessage(response));
                }

                return CreateResponse(true, response.Data, "");
            }
            catch (Exception e)
            {
                Logger.Error($"[ShopService.GetKuaiShouShopInfo]:{ErrorHelper.GetErrorMsg(e)}");
                return CreateResponse<KuaiShouShopInfo>(false, $"系统错误:{e.Message}");
            }
        }
        /// <summary>
        /// 获取快手商品列表
        /// </summary>
        /// <param name="accessToken"></param>
        /// <param name="pageNumber"></param>
        /// <param name="pageSize"></param>
        /// <param name="itemStatus"></param>
        /// <param name="onOfflineStatus"></param>
        /// <returns></returns>
        public Response<KuaiShouItemListData> KuaiShouItemListGet(string accessToken, int pageNumber, int pageSize, int? itemStatus = null, int? onOfflineStatus = null)
        {
            try
            {
                // The two status filters are nullable and passed through unchanged, so leaving
                // them null sends no status value. The page number and size are sent as given
                // without any range check.
                var response = KuaiShouHttpClient.DoExecute<KuaiShouItemListGetResponse>(new KuaiShouItemListGetRequest
                {
                    AccessToken = accessToken,
                    PageNumber = pageNumber,
                    PageSize = pageSize,
                    ItemStatus = itemStatus,
                    OnOfflineStatus = onOfflineStatus
                });
                if (response == null)
                {
                    return CreateResponse<KuaiShouItemListData>(false, "获取快手商品列表结果为空，请重新尝试");
                }
                if (!response.IsSuccess)
                {
                    return CreateResponse<KuaiShouItemListData>(false, GetKuaiShouErrorMessage(response));
                }

                return CreateResponse(true, response.Data, "");
            }
            catch (Exception e)
            {
                Logger.Error($"[ShopService.KuaiShouItemListGet]:{ErrorHelper.GetErrorMsg(e)}");
                return CreateResponse<KuaiShouItemListData>(false, $"系统错误:{e.Message}");
            }
        }

        /// <summary>
        /// 查询快手商家在快手平台的物流订购关系列表
        /// </summary>
        /// <param name="accessToken"></param>
        /// <param name="expressCompanyCode"></param>
        /// <returns></returns>
        public Response<List<KuaiShouSubscribeDto>> KuaiShouExpressSubscribeQuery(string accessToken,
            string expressCompanyCode)
        {
            try
            {
                // The carrier code is forwarded as given. The data returned on success is a list
                // of subscription entries.
                var response = KuaiShouHttpClient.DoExecute<KuaiShouExpressSubscribeQueryResponse>(new KuaiShouExpressSubscribeQueryRequest
                {
                    AccessToken = accessToken,
                    ExpressCompanyCode = expressCompanyCode
                });
                if (response == null)
                {
                    return CreateResponse<List<KuaiShouSubscribeDto>>(false, "查询快手电子面单订购关系结果为空，请重新尝试");
                }
                if (!response.IsSuccess)
                {
                    return CreateResponse<List<KuaiShouSubscribeDto>>(false, GetKuaiShouErrorMessage(response));
                }

                return CreateResponse(true, response.Data, "");
            }
            catch (Exception e)
            {
                Logger.Error($"[ShopService.KuaiShouExpressSubscribeQuery]:{ErrorHelper.GetErrorMsg(e)}");
                return CreateResponse<List<KuaiShouSubscribeDto>>(false, $"系统错误:{e.Message}");
            }
        }
        /// <summary>
        /// 已授权标准模板列表查询API（系统刷新，打印）
        /// </summary>
        /// <param name="accessToken"></param>
        /// <param name="expressCompanyCode"></param>
        /// <returns></returns>
        public Response<List<KuaiShouTemplateDto>> KuaiShouExpressStandardTemplateListGet(string accessToken, string expressCompanyCode
            )
        {
            try
            {
                // Returns the list of standard templates for the given carrier code, with the same
                // null and failure handling as the other Kuaishou wrappers.
                var response = KuaiShouHttpClient.DoExecute<KuaiShouExpressStandardTemplateListGetResponse>(new KuaiShouExpressStandardTemplateListGetRequest
                {
                    AccessToken = accessToken,
                    ExpressCompanyCode = expressCompanyCode
                });
                if (response == null)
                {
                    return CreateResponse<List<KuaiShouTemplateDto>>(false, "获取快手标准模板结果为空，请重新尝试");
                }
                if (!response.IsSuccess)
                {
                    return CreateResponse<List<KuaiShouTemplateDto>>(false, GetKuaiShouErrorMessage(response));
                }

                return CreateResponse(true, response.Data, "");
            }
            catch (Exception e)
            {
                Logger.Error($"[ShopService.KuaiShouExpressStandardTemplateListGet]:{ErrorHelper.GetErrorMsg(e)}");
                return CreateResponse<List<KuaiShouTemplateDto>>(false, $"系统错误:{e.Message}");
            }
        }


        /// <summary>
        /// 快手电子面单取号
        /// </summary>
        /// <param name="accessToken"></param>
        /// <param name="getEbillOrderRequest"></param>
        /// <returns></returns>
        public Response<List<KuaiShouGetEbillOrderResponse>> KuaiShouExpressEbillGet(
            string accessToken, List<KuaiShouGetEbillOrderRequest> getEbillOrderRequest
            )
        {
            try
            {
                // The whole request list is sent in one call, and the result list comes back as
                // the platform returned it. Nothing here matches results back to requests or
                // writes them onto a trade.
                var response = KuaiShouHttpClient.DoExecute<KuaiShouExpressEbillGetResponse>(new KuaiShouExpressEbillGetRequest
                {
                    AccessToken = accessToken,
                    GetEbillOrderRequest = getEbillOrderRequest
                });
                if (response == null)
                {
                    return CreateResponse<List<KuaiShouGetEbillOrderResponse>>(false, "快手电子面单取号结果为空，请重新尝试");
                }
                // A failed call returns no partial data; only the error text from
                // GetKuaiShouErrorMessage is passed back.
                if (!response.IsSuccess)
                {
                    return CreateResponse<List<KuaiShouGetEbillOrderResponse>>(false, GetKuaiShouErrorMessage(response));
                }

                return CreateResponse(true, response.Data, "");
            }
            catch (Exception e)
            {
                Logger.Error($"[ShopService.KuaiShouExpressEbillGet]:{ErrorHelper.GetErrorMsg(e)}");
                return CreateResponse<List<KuaiShouGetEbillOrderResponse>>(false, $"系统错误:{e.Message}");
            }
        }



        #endregion
    }
}

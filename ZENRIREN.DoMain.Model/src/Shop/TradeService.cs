/*
 * Wraps order operations on three marketplaces (Douyin shop, JD and Taobao) plus a local
 * area-filter history store, and turns every outcome into a Response or Response<T> for the
 * caller. JD calls go through the shared JD proxy client with the caller's access token and the
 * server clock. On JD results, consignee name, address and phone fields are then decrypted in
 * place by a TDEClient obtained for that same token. Taobao calls go either through the Top SDK
 * client or through a plain HTTP post to the backend API. Each public method catches its own
 * exceptions, logs them and returns a failed Response instead of throwing. The only shared state
 * is the field-list constants and the injected repositories, so no call order is required after
 * construction.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Net;
using Jd.ACES;
using JdSdk;
using JdSdk.Domain.Order;
using JdSdk.domain.order;
using ZENRIREN.DoMain.Infrastructure.Response;
using ZENRIREN.DoMain.Infrastructure.Services;
using ZENRIREN.DoMain.Model.Customers;
using ZENRIREN.DoMain.Model.douyin;
using ZENRIREN.DoMain.Model.HttpClientService;
using ZENRIREN.DoMain.Model.Models;
using ZENRIREN.DoMain.Model.Utility;
using ZENRIREN.Utility;
using Top.Api;
using Top.Api.Domain;
using log4net;
using JdClient = ZENRIREN.DoMain.Infrastructure.JdClient;

namespace ZENRIREN.DoMain.Model.Shop
{
    public partial class TradeService : BaseService
    {
        #region 常量

        ///<summary>时间格式</summary>
        private const string DATE_TIME_FORMAT = "yyyy-MM-dd HH:mm:ss";
        ///<summary>京东订单字段</summary>
        private const string POP_ORDER_FIELDS =
            "orderId,payType,orderTotalPrice,orderPayment,orderSellerPrice,freightPrice,sellerDiscount,orderState,orderStateRemark,deliveryType,invoiceInfo,orderRemark,orderStartTime,orderEndTime,consigneeInfo,itemInfoList,couponDetailList,returnOrder,venderRemark,pin,balanceUsed,modified,paymentConfirmTime,logisticsId,waybill,invoiceCode,orderSource,desen_mobile";
        ///<summary>淘宝订单字段</summary>
        private const string TAOBAO_ORDER_FIELDS =
            "combine_item_info,has_buyer_message,ob_tag,asdp_ads,asdp_biz_type,seller_nick, buyer_nick, title, type, created, tid, seller_rate,buyer_flag, buyer_rate, status, payment, discount_fee, adjust_fee, post_fee, total_fee, pay_time, end_time, modified, consign_time, buyer_obtain_point_fee, point_fee, real_point_fee, received_payment, commission_fee, buyer_memo, seller_memo, alipay_no, buyer_message, pic_path, num_iid, num, price, buyer_alipay_no, receiver_name, receiver_state, receiver_city, receiver_district, receiver_address, receiver_zip, receiver_mobile, receiver_phone, buyer_email,seller_flag, seller_alipay_no, seller_mobile, seller_phone, seller_name, seller_email, available_confirm_fee, has_post_fee, timeout_action_time, snapshot_url, cod_fee, cod_status, shipping_type, trade_memo, is_3D,buyer_memo,buyer_email, orders, promotion_details, invoice_name,area_id,buyer_area,trade_attr,trade_from,promise_service,send_time,delivery_time";

        /// <summary>
        /// A shorter comma-separated list of Taobao trade field names; unlike the longer list
        /// above, it includes oaid.
        /// </summary>
        private const string TAOBAOFIELDS =
            "has_buyer_message ,tid,status,type,seller_nick,buyer_nick,created,oaid,modified,trade_attr,3plTiming,adjust_fee,asdp_ads,asdp_biz_type,buyer_flag,buyer_memo,buyer_rate,buyerTaxNO,cod_status,cod_fee";

        #endregion

        #region IOC

        ///<summary>历史拦截区域仓库</summary>
        private readonly IAreaFilterHistoryRepository
            _areaFilterHistoryRepository;

        ///<summary>淘宝订单仓库</summary>
        private readonly ITradeRepository _tradeRepository;

        #endregion

        #region 构造函数

        ///<summary>构造函数</summary>
        ///<param name="areaFilterHistoryRepository">历史拦截区域仓库</param>
        public TradeService(IAreaFilterHistoryRepository areaFilterHistoryRepository,
            ITradeRepository tradeRepository)
        {
            // Both repositories are supplied by the container through this constructor and kept
            // for the service's lifetime; the area-filter repository backs the JdTrade region
            // below.
            _areaFilterHistoryRepository = areaFilterHistoryRepository;
            _tradeRepository = tradeRepository;
        }

        #endregion

        #region 公开方法

        #region doudian

        ///<summary>抖店添加订单备注</summary>
        ///<param name="tradeNo">订单编号</param>
        ///<param name="remark">备注内容</param>
        ///<param name="isAddStar">是否添加星标</param>
        ///<param name="star">0为取消备注 1:'红色' 2:'黄色' 3:'绿色' 4:'蓝色' 5:'紫色'</param>
        ///<param name="baseShop">店铺</param>
        ///<returns>返回抖店添加订单备注结果</returns>
        public Response DouyinAddOrderRemark(string tradeNo, string remark, bool isAddStar, int star, BaseShop baseShop)
        {
            // Any exception from the mapping or the HTTP call is logged and returned as a failed
            // Response, so callers never see a throw.
            try
            {
                // Defaults to the caller's number as text, so star values not matched by a case
                // below (0 and 3) are sent unchanged.
                var mstar = star.ToString();
                // Remaps the caller's colour numbering to the number sent in the request; the
                // mapping swaps 1 with 5 and 2 with 4, for example star 1 is sent as "5", star 4
                // as "2" and star 3 stays "3".
                switch (star)
                {
                    case 1:
                        //改为红色
                        mstar = "5";
                        break;
                    case 2:
                        //改为黄色
                        mstar = "4";
                        break;
                    case 4:
                        //改为蓝色
                        mstar = "2";
                        break;
                    case 5:
                        //改为紫色
                        mstar = "1";
                        break;
                }

                // The request carries the shop's session key as the access token;
                // isAddStar.ToString() yields "True" or "False" as produced by .NET.
                var response =
                    HttpClientService.DouYinHttpClient.DoExecute<DouyinAddOrderRemarkResponse>(
                        new DouyinAddOrderRemarkRequest()
                        {
                            AccessToken = baseShop.SessionKey,
                            TradeNo = tradeNo,
                            Remark = remark,
                            Star = mstar,
                            IsAddstar = isAddStar.ToString()
                        });
                // Any response code other than 10000 counts as failure, even if the HTTP call
                // itself succeeded.
                if (response.code != 10000)
                {
                    // The failure message is sub_code and sub_msg joined with no separator, for
                    // example code "40004" and message "bad" give "40004bad".
                    return CreateResponse(false, string.Format("{0}{1}", response.sub_code, response.sub_msg));
                }
                return CreateResponse(true);
            }
            catch (Exception ex)
            {
                // The full error detail goes to the log through ErrorHelper, while the caller only
                // gets ex.Message behind the system-error prefix.
                Logger.Error(string.Format("[TradeService.DouyinAddOrderRemark]:{0}", ErrorHelper.GetErrorMsg(ex)));
                return CreateResponse(false, string.Format("系统错误:{0}", ex.Message));
            }
        }

        #endregion

        #region jd

        /// <summary>  获取订单集合</summary>
        ///<param name="status">状态</param>
        ///<param name="startDate">开始日期</param>
        ///<param name="endDate">结束日期</param>
        ///<param name="accessToken">从授权服务页面上获取的访问令牌</param>
        ///<param name="page">页码</param>
        ///<param name="pageSize">每页的记录数</param>
        ///<param name="fields">订单结构体字段，多个字段之间用","分割，查询子节点属性需要加"."指定父节点，例如orderInfoList.fieldName,</param>
        ///<returns>返回订单列表查询结果</returns>
        public Response<OrderListResult> GetJdTrades(string status, DateTime startDate, DateTime endDate,
            string accessToken, string pageSize, string page, string fields = "orderId")
        {
            // Input checks, the API call and decryption all sit inside this try, so a null fields
            // argument (which makes Equals throw) also ends as a system-error response.
            try
            {
                // "all" in any letter case is replaced by the full POP_ORDER_FIELDS list; any
                // other value is passed to JD as given.
                fields = fields.Equals("all", StringComparison.InvariantCultureIgnoreCase) ? POP_ORDER_FIELDS : fields;

                // Only a reversed range is rejected; equal start and end dates are allowed
                // through.
                if (startDate > endDate)
                {
                    return CreateResponse<OrderListResult>(false, "开始时间不得大于结束时间!");
                }
                // The token is checked after the date range, so a call with both faults reports
                // the date error.
                if (string.IsNullOrWhiteSpace(accessToken))
                {
                    return CreateResponse<OrderListResult>(false, "访问令牌不能为空!");
                }

                // Dates are sent as text in DATE_TIME_FORMAT, for example 2 March 14:05:09 becomes
                // "yyyy-MM-dd HH:mm:ss" filled with those values; page and pageSize are passed as
                // strings without range checks.
                var request = new JdSdk.request.order.JdPopOrderSearchRequest
                {
                    OptionalFields = fields,
                    PageSize = pageSize,
                    Page = page,
                    StartDate = startDate.ToString(DATE_TIME_FORMAT),
                    EndDate = endDate.ToString(DATE_TIME_FORMAT),
                    OrderState = status,
                    DateType = "1"
                };

                // Every JD call in this class passes TimeService.ServerTime, so requests are
                // stamped with the server clock rather than the local one.
                var response =
                    JdClient.JdBaseClient.JdProxyClient.Execute<JdSdk.response.order.JdPopOrderSearchResponse>(request,
                        accessToken, TimeService.ServerTime);

                // On an API error the Chinese error text from the response is returned with a
                // download-error prefix and no orders.
                if (response.IsError)
                {
                    return CreateResponse<OrderListResult>(false, string.Format("下载出错:{0}", response.ZhErrMsg));
                }

                // Decryption runs only when both the result and its order list are present;
                // otherwise the possibly null result is still returned as success below.
                if (response.OrderListResult != null && response.OrderListResult.OrderInfoList != null)
                {
                    // One TDEClient is fetched per call for this token and reused for every order
                    // in the page.
                    var tdClient = TDEClient.GetInstance(accessToken);
                    response.OrderListResult.OrderInfoList.ForEach(trade =>
                    {
                        // When the client is missing or an order has no consignee, that order is
                        // logged and left with its fields as received, and the loop moves on to
                        // the next order.
                        if (trade.ConsigneeInfo == null || tdClient == null)
                        {
                            Logger.Error("ConsigneeInfo or tdClient  is null");
                            return;
                        }
                        // The four consignee fields are overwritten in place on the response
                        // objects, so the list handed back holds the decrypted values.
                        trade.ConsigneeInfo.Fullname = tdClient.DecryptString(trade.ConsigneeInfo.Fullname);
                        trade.ConsigneeInfo.FullAddress = tdClient.DecryptString(trade.ConsigneeInfo.FullAddress);
                        trade.ConsigneeInfo.Telephone = tdClient.DecryptString(trade.ConsigneeInfo.Telephone);
                        trade.ConsigneeInfo.Mobile = tdClient.DecryptString(trade.ConsigneeInfo.Mobile);
                    });
                }
                // Success carries the whole OrderListResult with an empty message.
                return CreateResponse(true, response.OrderListResult, "");
            }
            catch (Exception ex)
            {
                // The log gets the full exception text, while the caller only gets its message.
                Logger.ErrorFormat("[TradeService.GetJdTrades]{0}", ex);
                return CreateResponse<OrderListResult>(false, string.Format("系统错误:{0}", ex.Message));
            }
        }

        ///<summary>获取京东打印单</summary>
        ///<param name="tradeNo">订单号</param>
        ///<param name="accessToken">授权符</param>
        ///<returns>返回京东订单的信息</returns>
        public Response<OrderPrintData> GetJdOrderPrintData(string tradeNo, string accessToken)
        {
            try
            {
                // Only the order id is set; the access token is supplied with the Execute call.
                var request = new JdSdk.request.order.PopOrderPrintDataGetRequest { OrderId = tradeNo };
                var response = JdClient.JdBaseClient.JdProxyClient.Execute<JdSdk.response.order.PopOrderPrintDataGetResponse>(request,
                    accessToken, TimeService.ServerTime);
                // Unlike the order search methods, this failure returns the response's ErrMsg
                // rather than ZhErrMsg.
                if (response.IsError)
                {
                    return CreateResponse<OrderPrintData>(false, response.ErrMsg);
                }
                // A missing result or missing print data is reported as failure, so success always
                // carries a non-null OrderPrintData.
                if (response.GetOrderPrintDataResult == null ||
                    response.GetOrderPrintDataResult.ApiOrderPrintData == null)
                {
                    return CreateResponse<OrderPrintData>(false, "获取到未知的打订单打印信息");
                }
                var tdClient = TDEClient.GetInstance(accessToken);
                // Only the consignee block (Csnee) is decrypted: address, handset, name and phone.
                // If the client or the block is missing, the print data is returned with those
                // fields as received.
                if (response.GetOrderPrintDataResult.ApiOrderPrintData.Csnee != null && tdClient != null)
                {
                    response.GetOrderPrintDataResult.ApiOrderPrintData.Csnee.ConsAddress =
                        tdClient.DecryptString(response.GetOrderPrintDataResult.ApiOrderPrintData.Csnee.ConsAddress);
                    response.GetOrderPrintDataResult.ApiOrderPrintData.Csnee.ConsHandset =
                        tdClient.DecryptString(response.GetOrderPrintDataResult.ApiOrderPrintData.Csnee.ConsHandset);
                    response.GetOrderPrintDataResult.ApiOrderPrintData.Csnee.ConsName =
                        tdClient.DecryptString(response.GetOrderPrintDataResult.ApiOrderPrintData.Csnee.ConsName);
                    response.GetOrderPrintDataResult.ApiOrderPrintData.Csnee.ConsPhone =
                        tdClient.DecryptString(response.GetOrderPrintDataResult.ApiOrderPrintData.Csnee.ConsPhone);
                }
                // Success returns the print data with an empty message.
                return CreateResponse(true, response.GetOrderPrintDataResult.ApiOrderPrintData, "");
            }
            catch (Exception ex)
            {
                Logger.Error(string.Format("[TradeService.GetJdOrderPrintData]:{0}", ex));
                return CreateResponse<OrderPrintData>(false, string.Format("系统错误:{0}", ex.Message));
            }
        }

        /// <summary>sop发货</summary>
        ///<param name="orderId">订单编号</param>
        ///<param name="logisticsId">物流公司 ID</param>
        ///<param name="wayBilldlyNo">运单号</param>
        ///<param name="accessToken">从授权服务页面上获取的访问令牌</param>
        ///<returns>返回发货结果</returns>
        public Response SendSop(string orderId, string logisticsId, string wayBilldlyNo, string accessToken)
        {
            try
            {
                // The order id, the logistics company id and the waybill number are passed through
                // unchecked; validation is left to JD.
                var request = new JdSdk.request.order.PopOrderShipmentRequest
                {
                    OrderId = orderId,
                    LogisticsId = logisticsId,
                    Waybill = wayBilldlyNo
                };
                var response =
                    JdClient.JdBaseClient.JdProxyClient.Execute<JdSdk.response.order.PopOrderShipmentResponse>(
                        request, accessToken, TimeService.ServerTime);
                // There are three failure paths: an API error, a missing shipment result, or a
                // result whose Success is false, which returns its ChineseErrCode text.
                if (response.IsError)
                {
                    return CreateResponse(false, response.ErrMsg);
                }
                if (response.SopJosShipmentResult == null)
                {
                    return CreateResponse(false, "发货失败，失败原因是未知的发货结果");
                }
                // Success is reported only when JD's shipment result explicitly says Success.
                return !response.SopJosShipmentResult.Success
                    ? CreateResponse(false, response.SopJosShipmentResult.ChineseErrCode)
                    : CreateResponse(true);
            }
            catch (Exception ex)
            {
                // Exceptions are logged with full detail and returned with only the message.
                Logger.Error(string.Format("[TradeService.SendSop]:{0}", ex));
                return CreateResponse(false, string.Format("系统错误:{0}", ex.Message));
            }
        }

        /// <summary> 获取订单集合</summary>
        ///<param name="status">状态</param>
        ///<param name="accessToken">从授权服务页面上获取的访问令牌</param>
        ///<param name="page">页码</param>
        ///<param name="pageSize">每页的记录数</param>
        ///<param name="fields">订单结构体字段，多个字段之间用","分割，查询子节点属性需要加"."指定父节点，例如orderInfoList.fieldName,</param>
        ///<returns>返回订单列表查询结果</returns>
        public Response<OrderListResult> GetJdTrades(string status, string accessToken, string pageSize, string page, string fields = "orderId")
        {
            // Same flow as the date-range overload above, but without a date range: the search is
            // limited only by order state and paging.
            try
            {
                // Same case-insensitive "all" expansion as the other overload.
                fields = fields.Equals("all", StringComparison.InvariantCultureIgnoreCase) ? POP_ORDER_FIELDS : fields;

                // This overload requires a non-blank status, since status is the only filter left.
                if (string.IsNullOrWhiteSpace(status))
                {
                    return CreateResponse<OrderListResult>(false, "订单状态不得为空!");
                }
                if (string.IsNullOrWhiteSpace(accessToken))
                {
                    return CreateResponse<OrderListResult>(false, "访问令牌不能为空!");
                }

                // No StartDate or EndDate is set here, unlike the other overload.
                var request = new JdSdk.request.order.JdPopOrderSearchRequest
                {
                    OptionalFields = fields,
                    PageSize = pageSize,
                    Page = page,
                    OrderState = status,
                    DateType = "1"
                };

                var response =
                    JdClient.JdBaseClient.JdProxyClient.Execute<JdSdk.response.order.JdPopOrderSearchResponse>(request,
                        accessToken, TimeService.ServerTime);
                if (response.IsError)
                {
                    return CreateResponse<OrderListResult>(false, string.Format("下载出错:{0}", response.ZhErrMsg));
                }
                // Same in-place consignee decryption as the other overload, except that orders
                // skipped for a missing client or consignee are not logged.
                if (response.OrderListResult != null && response.OrderListResult.OrderInfoList != null)
                {
                    var tdClient = TDEClient.GetInstance(accessToken);
                    response.OrderListResult.OrderInfoList.ForEach(trade =>
                    {
                        if (trade.ConsigneeInfo == null || tdClient == null)
                        {
                            return;
                        }
                        trade.ConsigneeInfo.Fullname = tdClient.DecryptString(trade.ConsigneeInfo.Fullname);
                        trade.ConsigneeInfo.FullAddress = tdClient.DecryptString(trade.ConsigneeInfo.FullAddress);
                        trade.ConsigneeInfo.Telephone = tdClient.DecryptString(trade.ConsigneeInfo.Telephone);
                        trade.ConsigneeInfo.Mobile = tdClient.DecryptString(trade.ConsigneeInfo.Mobile);
                    });
                }
                // Success returns the result, possibly null, with an empty message.
                return CreateResponse(true, response.OrderListResult, "");
            }
            catch (Exception ex)
            {
                Logger.ErrorFormat("[TradeService.GetJdTrades]{0}", ex);
                return CreateResponse<OrderListResult>(false, string.Format("系统错误:{0}", ex.Message));
            }
        }

        /// <summary>订单卖家备注（标旗）更新 </summary>
        ///<param name="tradeNo">订单ID</param>
        ///<param name="remark">标记内容</param>
        ///<param name="flag">标记内容 0灰旗，1红旗，2黄旗，3绿旗，4蓝旗，5紫旗</param>
        ///<param name="accessToken">授权</param>
        ///<param name="venderId">用户京东ID</param>
        ///<returns>返回更新结果</returns>
        public Response OrderVenderRemarkUpdate(string tradeNo, string remark, int flag, string accessToken, long venderId)
        {
            try
            {
                // Flag uses the numbering from the doc comment (0 to 5); it is passed through
                // without a range check. Param is fixed at 0.
                var request = new JdSdk.request.order.PopOrderModifyVenderRemarkRequest
                {
                    OrderId = tradeNo,
                    Remark = remark,
                    Flag = flag,
                    VenderId = venderId,
                    Param = 0
                };
                var response = JdClient.JdBaseClient.JdProxyClient.Execute<JdSdk.response.order.PopOrderModifyVenderRemarkResponse>(request, accessToken, TimeService.ServerTime);
                // Only IsError decides the outcome; no result body is inspected.
                return response.IsError
                    ? CreateResponse(false, "更新备注或旗标失败:" + response.ZhErrMsg)
                    : CreateResponse(true);
            }
            catch (Exception ex)
            {
                // Both log and response include the exception message; the log also includes the
                // stack.
                Logger.Error(string.Format("[TradeService.OrderVenderRemarkUpdate]:{0}", ex));
                return CreateResponse(false, "系统错误:" + ex.Message);
            }
        }

        /// <summary>详中订单查询　</summary>
        ///<param name="tradeNo">订单号</param>
        ///<param name="accessToken">授权令牌</param>
        ///<param name="optionalFields">额外需要查询的字段</param>
        ///<returns>返回详细订单查询结果</returns>
        public Response<JdPopOrderSearchInfo> GetJdOrderInfo(string tradeNo, string accessToken, string optionalFields = "all")
        {
            try
            {
                // A blank order number is rejected before any network call.
                if (string.IsNullOrWhiteSpace(tradeNo))
                {
                    return CreateResponse<JdPopOrderSearchInfo>(false, "订单号不能是空的");
                }
                // Unlike GetJdTrades, this comparison is case-sensitive, so "ALL" is sent to JD as
                // a literal field name.
                if ("all".Equals(optionalFields))
                {
                    optionalFields = POP_ORDER_FIELDS;
                }
                var request = new JdSdk.request.order.JdPopOrderGetRequest { OrderId = tradeNo, OptionalFields = optionalFields };
                // The single-order get endpoint is used here, not the search used by GetJdTrades.
                var response =
                    JdClient.JdBaseClient.JdProxyClient.Execute<JdSdk.response.order.JdPopOrderGetResponse>(request, accessToken, TimeService.ServerTime);
                if (response.IsError)
                {
                    return CreateResponse<JdPopOrderSearchInfo>(false, string.Format("下载出错:{0}", response.ZhErrMsg));
                }
                // A missing OrderResult is a failure; a present OrderResult whose OrderSearchInfo
                // is null still reaches the success path below with a null payload.
                if (response.OrderResult == null)
                {
                    return CreateResponse<JdPopOrderSearchInfo>(false, "未找到订单详情数据");
                }
                var tdClient = TDEClient.GetInstance(accessToken);
                // All three of search info, consignee and client must exist before the address,
                // name, mobile and telephone are decrypted in place.
                if (response.OrderResult.OrderSearchInfo != null && response.OrderResult.OrderSearchInfo.ConsigneeInfo != null && tdClient != null)
                {
                    response.OrderResult.OrderSearchInfo.ConsigneeInfo.FullAddress = tdClient.DecryptString(response.OrderResult.OrderSearchInfo.ConsigneeInfo.FullAddress);
                    response.OrderResult.OrderSearchInfo.ConsigneeInfo.Fullname = tdClient.DecryptString(response.OrderResult.OrderSearchInfo.ConsigneeInfo.Fullname);
                    response.OrderResult.OrderSearchInfo.ConsigneeInfo.Mobile = tdClient.DecryptString(response.OrderResult.OrderSearchInfo.ConsigneeInfo.Mobile);
                    response.OrderResult.OrderSearchInfo.ConsigneeInfo.Telephone = tdClient.DecryptString(response.OrderResult.OrderSearchInfo.ConsigneeInfo.Telephone);
                }
                // Success returns OrderSearchInfo with an empty message.
                return CreateResponse(true, response.OrderResult.OrderSearchInfo, "");
            }
            catch (WebException ex)
            {
                // WebException is caught first so network failures are logged with a "wb:" tag;
                // the response text is the same as for other exceptions.
                Logger.ErrorFormat("[TradeService.GetJdOrderInfo]wb:{0}", ex);
                return CreateResponse<JdPopOrderSearchInfo>(false, string.Format("系统错误 {0}", ex.Message));
            }
            catch (Exception ex)
            {
                Logger.ErrorFormat("[TradeService.GetJdOrderInfo]:{0}", ex);
                return CreateResponse<JdPopOrderSearchInfo>(false, string.Format("系统错误 {0}", ex.Message));
            }
        }

        ///<summary>获取京东备注</summary>
        ///<param name="tradeNo">订单号</param>
        ///<param name="accessToken">授权</param>
        ///<returns>返回订单备注查询结果</returns>
        public Response<JdSdk.Response.Sku.VenderRemarkQueryResult> GetJdRemark(string tradeNo, string accessToken)
        {
            try
            {
                // The request is built from the Sku namespaces of the SDK, unlike the order
                // namespaces used above; only the order id is set.
                var request = new JdSdk.Request.Sku.OrderVenderRemarkQueryByOrderIdRequest()
                {
                    OrderId = tradeNo,
                };
                var response =
                    JdClient.JdBaseClient.JdProxyClient
                        .Execute<JdSdk.Response.Sku.OrderVenderRemarkQueryByOrderIdResponse>(request, accessToken,
                            TimeService.ServerTime);
                // API errors return the Chinese error text behind a remark-error prefix.
                if (response.IsError)
                {
                    return CreateResponse<JdSdk.Response.Sku.VenderRemarkQueryResult>(false,
                        string.Format("获取备注发生错误:{0}", response.ZhErrMsg));
                }
                // A missing remark result is treated as not found rather than as an empty success.
                if (response.VenderRemarkQueryResult == null)
                {
                    return CreateResponse<JdSdk.Response.Sku.VenderRemarkQueryResult>(false, "未找到备注信息");
                }
                return CreateResponse(true, response.VenderRemarkQueryResult, "");
            }
            catch (Exception ex)
            {
                // Unlike the other methods, the caller gets a fixed system-exception message with
                // no exception detail; the detail goes to the log only.
                Logger.ErrorFormat("【SystemService.GetJdRemark】{0}", ex);
                return CreateResponse<JdSdk.Response.Sku.VenderRemarkQueryResult>(false, "系统异常!");
            }
        }



        #endregion

        #region JdTrade

        /// <summary>添加历史区域拦截</summary>
        /// <param name="areaFilterHistory">历史拦截区域</param>
        /// <returns>返回操作结果</returns>
        public Response AddAreaFilterHistory(AreaFilterHistory areaFilterHistory)
        {
            try
            {
                // The repository's return value becomes the success flag; exceptions return their
                // message with no prefix.
                return CreateResponse(_areaFilterHistoryRepository.Add(areaFilterHistory));
            }
            catch (Exception ex)
            {
                Logger.ErrorFormat("TradeService.AddAreaFilterHistory :{0}", ex);
                return CreateResponse(false, ex.Message);
            }
        }

        /// <summary>删除历史区域拦截</summary>
        /// <param name="areaFilterHistory">历史拦截区域</param>
        /// <returns>返回操作结果</returns>
        public Response RemoveAreaFilterHistory(AreaFilterHistory areaFilterHistory)
        {
            try
            {
                // Same pattern as Add: the repository result is the success flag and an exception
                // becomes a failure carrying its message.
                return CreateResponse(_areaFilterHistoryRepository.Remove(areaFilterHistory));
            }
            catch (Exception ex)
            {
                Logger.ErrorFormat("TradeService.RemoveAreaFilterHistory :{0}", ex);
                return CreateResponse(false, ex.Message);
            }
        }

        /// <summary>获取所有区域拦截历史</summary>
        /// <returns>返回区域拦截历史列表</returns>
        public Response<IEnumerable<AreaFilterHistory>> GetAreaFilterHistorys()
        {
            try
            {
                // Whatever FindAll yields is wrapped as success with no filtering or copying here.
                return CreateResponse(true, _areaFilterHistoryRepository.FindAll());
            }
            catch (Exception ex)
            {
                Logger.ErrorFormat("TradeService.GetAreaFilterHistorys :{0}", ex);
                return CreateResponse<IEnumerable<AreaFilterHistory>>(false, ex.Message);
            }
        }

        #endregion

        #region XiaoDian

        ///<summary>获取小店订单列表</summary>
        ///<param name="status">订单状态</param>
        ///<param name="accessToken">access_token</param>
        ///<param name="pageSize">每页记录数</param>
        ///<param name="page">第几页</param>
        ///<param name="sDate">订单开始时间</param>
        ///<param name="eDate">订单结束时间</param>
        ///<returns>返回空的小店订单列表</returns>
        public Response<XiaoDianTradeResult> GetXiaoDianTrades(string status, string accessToken,
            string pageSize, string page, long sDate, long eDate)
        {
            try
            {
                // Returns success with a newly constructed XiaoDianTradeResult; none of the
                // parameters are read.
                return CreateResponse(true, new XiaoDianTradeResult(), "");
            }
            catch (Exception ex)
            {
                Logger.ErrorFormat("[TradeService.GetXiaoDianTrades]{0}", ex);
                return CreateResponse<XiaoDianTradeResult>(false, string.Format("系统错误:{0}", ex.Message));
            }
        }
        #endregion

        #region Taobao

        /// <summary>获取淘宝增量订单（接口已关闭）</summary>
        ///<param name="sessionToken">授权码</param>
        ///<param name="smodified">修改时间开始时间 或支付时间开始时间</param>
        ///<param name="emodified">修改时间结束时间 或支付时间结束时间</param>
        ///<returns>返回接口已关闭的结果</returns>
        public Response<Dictionary<long, DateTime>> GetTaoBaoIncrementTrades(string sessionToken, long smodified, long emodified)
        {
            try
            {   
                // Always returns failure with the interface-closed message; the session token and
                // the time arguments are not read.
                return CreateResponse<Dictionary<long, DateTime>>(false, "接口已关闭");
            }
            catch (AggregateException aex)
            {
                Logger.Error(string.Format("[TradeService.AggregateException.GetTaoBaoIncrementTrades]:{0}",
                    ErrorHelper.GetErrorMsg(aex)));
                return CreateResponse<Dictionary<long, DateTime>>(false, string.Format("系统错误:{0}", aex.Message));
            }
            catch (Exception ex)
            {
                Logger.Error(string.Format("[TradeService.GetTaoBaoIncrementTrades]:{0}", ex));
                return CreateResponse<Dictionary<long, DateTime>>(false, string.Format("系统错误:{0}", ex.Message));
            }
        }

        /// <summary>退款单列表查询</summary>
        ///<param name="sessionToken">授权码</param>
        ///<param name="smodified">修改时间开始时间</param>
        ///<param name="emodified">修改时间结束时间</param>
        ///<param name="status">退款单状态</param>
        ///<returns>返回退款单信息查询结果</returns>
        public Response<Dictionary<long, string>> GetTaoBaoRefundTrades(string sessionToken, long smodified, long emodified, string status)
        {
            try
            {
                // Every value is sent as a string: the account token comes from AppStatusService,
                // and the two long timestamps use invariant culture so digits never pick up
                // locale-specific formatting.
                var param = new Dictionary<string, string>()
                                    { 
                                        { "token", AppStatusService.Account.Token },
                                        { "session_token", sessionToken },
                                        { "start_modified", smodified.ToString(CultureInfo.InvariantCulture) },
                                        { "end_modified", emodified.ToString(CultureInfo.InvariantCulture) },
                                        { "status", status }
                                    };
                // The form is posted to the backend path rather than through the Top SDK client.
                var result = ApiClientHttp.PostString("taorefund/get_refund_trades", param);

                // A false Result means the backend refused the request, and its own message is
                // returned.
                if (!result.Result)
                {
                    return CreateResponse<Dictionary<long, string>>(false, result.Msg);
                }
                // The returned Data is unwrapped by ConfusionHelper.UnConfusion into a dictionary
                // keyed by long.
                var list = ConfusionHelper.UnConfusion<Dictionary<long, string>>(result.Data);
                // A null dictionary is a failure; a non-null dictionary, even an empty one, is
                // returned as success.
                return list == null
                    ? CreateResponse<Dictionary<long, string>>(false, "未查到退款订单或退款订单是空的")
                    : CreateResponse(true, list);
            }
            catch (AggregateException aex)
            {
                Logger.Error(string.Format("[TradeService.AggregateException.GetTaoBaoRefundTrades]:{0}",
                    ErrorHelper.GetErrorMsg(aex)));
                return CreateResponse<Dictionary<long, string>>(false, string.Format("系统错误:{0}", aex.Message));
            }
            catch (Exception ex)
            {
                Logger.Error(string.Format("[TradeService.GetTaoBaoRefundTrades]:{0}", ex));
                return CreateResponse<Dictionary<long, string>>(false, string.Format("系统错误:{0}", ex.Message));
            }
        }

        /// <summary>分销商采购单查询</summary>
        /// <param name="tradeNo">订单号</param>
        /// <param name="baseShop">店铺</param>
        /// <param name="fields">需返回的字段</param>
        /// <returns>返回采购单查询结果</returns>
        public Response<DealerOrder> GetTaobaoDealerTradeDetail(string tradeNo, BaseShop baseShop, string fields = "order_status")
        {
            try
            {
                // By default only order_status is requested; the order number goes into
                // DealerOrderIds unchanged.
                var req = new Top.Api.Request.FenxiaoDealerRequisitionorderQueryRequest
                {
                    Fields = fields,
                    DealerOrderIds = tradeNo
                };
                // The audit parameters attached to the Top call are the shop's sub-account nick,
                // the app's public IP and the Ati value from UserIdHelper.
                var param = new TopUseLogParams
                {
                    UserID = baseShop.SubTaobaoUserNick,
                    UserIP = AppStatusService.PublicNetworkIP,//APP公网IP
                    Ati = UserIdHelper.Ati
                };
                var response = TBApi.TaobaoClient.Execute<Top.Api.Response.FenxiaoDealerRequisitionorderQueryResponse>(req, baseShop.SessionKey, param);
                // After the first call only, if the converted error text contains "27", the shop's
                // IsOnline method is called; this check is not repeated for the retries below.
                if (response.IsError &&
                    ConverterTaoBaoApi(response.ErrCode, response.ErrMsg, response.SubErrCode, response.SubErrMsg)
                        .IndexOf("27", StringComparison.Ordinal) >= 0)
                {
                    baseShop.IsOnline();
                }
                // Counts retries; the post-increment lets the loop run while the count before
                // increment is below 3.
                var count = 0;
                // Tracing count from 0: retries run at counts 0, 1 and 2 and stop at 3, so a
                // failing query is sent at most four times in all, each with the same request and
                // session key and no delay.
                while (response.IsError && count++ < 3)
                {
                    response =
                        TBApi.TaobaoClient
                            .Execute<Top.Api.Response.FenxiaoDealerRequisitionorderQueryResponse>(req, baseShop.SessionKey,
                                param);
                }
                // Only the error from the last attempt is converted and returned.
                if (response.IsError)
                {
                    return CreateResponse<DealerOrder>(false,
                        ConverterTaoBaoApi(response.ErrCode, response.ErrMsg, response.SubErrCode, response.SubErrMsg));
                }
                // Only the first dealer order is returned. An empty list is a failure, and a null
                // list makes Any throw, which the catch turns into a system error.
                return !response.DealerOrders.Any()
                    ? CreateResponse<DealerOrder>(false, "未找到经销订单详情")
                    : CreateResponse(true, response.DealerOrders[0]);
            }
            catch (Exception ex)
            {
                // The full exception goes to the log, while the caller gets only its message.
                Logger.Error(string.Format("[TradeService.GetTaobaoDealerTradeDetail]:{0}", ex));
                return CreateResponse<DealerOrder>(false, string.Format("系统错误:{0}", ex.Message));
            }
        }

        #endregion

        #endregion
    }
}

/*
 * Sends order, remark, address and after-sale requests for TOP, Pdd and 1688 shops, and wraps
 * every outcome in a Response so callers test a success flag instead of catching errors. TOP calls
 * build a Top.Api request and run it through TBApi.TaobaoClient.Execute with the shop's SessionKey
 * and a TopUseLogParams record. Pdd calls post form pairs through ApiClientHttp.PostPddString,
 * most of them with X-PDD-Pati and X-PDD-PageCode headers, and decode the reply with
 * ConfusionHelper.Deserialize. 1688 calls post to ApiClientHttp.PostString with the account Token
 * and decode with ConfusionHelper.UnConfusion. The request part of each public method sits in a
 * try block that logs the exception and returns a failed Response prefixed with "系统错误:".
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using log4net;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using ZENRIREN.DoMain.Infrastructure.Response;
using ZENRIREN.DoMain.Infrastructure.Services;
using ZENRIREN.DoMain.Model.Enum;
using ZENRIREN.DoMain.Model.HttpClientService;
using ZENRIREN.DoMain.Model.Models;
using ZENRIREN.Utility;
using System.Globalization;
using ZENRIREN.DoMain.Infrastructure.Domain;

namespace ZENRIREN.DoMain.Model.Shop
{
    /// <summary>
    /// 交易服务类
    /// </summary>
    public partial class TradeService : BaseService
    {
        /// <summary>
        /// 发货
        /// </summary>
        /// <param name="trade">订单</param>
        /// <param name="baseShop"></param>
        /// <param name="isDemo"></param>
        /// <returns></returns>
        public Response<Top.Api.Domain.Shipping> LogisticsOnlineSend(Trade trade, BaseShop baseShop, bool isDemo = false)
        {
            // The log record takes the shop's sub-account nick, the public IP and
            // UserIdHelper.Ati, and goes with the Execute call below so that the TOP call is
            // recorded against this user.
            try
            {
                //API调用记录
                var logParams = new TopUseLogParams
                    {
                        UserID = baseShop.SubTaobaoUserNick,
                        UserIP = AppStatusService.PublicNetworkIP,
                        Ati = UserIdHelper.Ati
                    };

                // topTradeId stays 0 unless one of the two shop-type branches below sets it, and
                // it is sent as the request's Tid.
                long topTradeId = 0;
                // For TBFX shops the TOP trade id is parsed from WuliuId rather than taken from
                // TradeId. If WuliuId is null or not a valid long, for example "abc", TryParse
                // fails and the send is refused before any API call is made.
                if (baseShop.ShopType == ShopType.TBFX && !long.TryParse(trade.WuliuId, out topTradeId))
                {
                    //天猫供销  发货
                    return CreateResponse<Top.Api.Domain.Shipping>(false, string.Format("订单[{0}]未匹配到天猫供销订单编号 发货失败", trade.TradeNo));
                }

                // For A1688 shops the numeric TradeId is used directly as Tid, so WuliuId plays no
                // part for them.
                if (baseShop.ShopType == ShopType.A1688)
                {
                    topTradeId = trade.TradeId;
                }

                // The comparison is case-sensitive, so only these exact upper-case codes are
                // rewritten. The assignment changes CpCode on the caller's Trade object, so the
                // rewritten code stays on that object after this method returns.
                if (trade.CpCode.Equals("FENGWANG") || trade.CpCode.Equals("LE09252050"))
                {
                    trade.CpCode = "SF";  //如果物流公司为丰科物流 直接变成 顺丰快递
                }
                // IsSplit is 1 only in demo mode, which marks the send as a split shipment of some
                // sub-orders. Otherwise it is 0 and the whole trade is sent with one bill number.
                var req = new Top.Api.Request.LogisticsOnlineSendRequest
                    {
                        Tid = topTradeId,
                        OutSid = trade.DlyBillNo,
                        CompanyCode = trade.CpCode,
                        IsSplit = isDemo ? 1 : 0
                    };
                if (isDemo && trade.Orders != null)
                {
                    // The sub-order numbers are joined with commas, so Orders with OrderNo "A1"
                    // and "B2" give SubTid "A1,B2".
                    req.SubTid = string.Join(",", trade.Orders.Select(o => o.OrderNo));
                }
                // Execute authenticates with the shop's SessionKey and passes the log record.
                // API-level failures come back through rep.IsError and do not raise exceptions.
                var rep = TBApi.TaobaoClient.Execute(req, baseShop.SessionKey, logParams);
                if (rep.IsError)
                {
                    // A sub error code containing B98 gets a fixed message explaining that the
                    // delivery type does not match. Any other error is turned into text by
                    // GetDeliveryTBAPIMsg, and a null SubErrMsg is replaced with "" first.
                    var errMsg = rep.SubErrCode.Contains("isv.logistics-online-service-error:B98")
                                     ? string.Format("【Dly2TB】订单{0} {1} 发货失败 [在线下单]", trade.TradeNo,
                                                     "发货类型不匹配。如虚拟商品订单、家装类订单（仅能通过卖家后台页面发货）")
                                     : string.Format("【Dly2TB】订单{0} 发货失败 [在线下单]", GetDeliveryTBAPIMsg(rep.ErrCode, rep.ErrMsg, rep.SubErrCode, rep.SubErrMsg ?? ""));
                    return CreateResponse<Top.Api.Domain.Shipping>(false, errMsg);
                }
                // A reply that is not an error but has no Shipping part still counts as a failed
                // send.
                if (rep.Shipping == null)
                {
                    return CreateResponse<Top.Api.Domain.Shipping>(false, "发货信息为空，发货失败");
                }
                // The success flag comes from Shipping.IsSuccess, so a reply without an API error
                // can still come back as failed, with the Shipping object attached for inspection.
                return CreateResponse(rep.Shipping.IsSuccess, rep.Shipping, "");
            }
            catch (Exception ex)
            {
                // The log gets the whole exception text, including the stack trace from ToString,
                // while the caller only gets ex.Message.
                Logger.Error(string.Format("[TradeService.LogisticsOnlineSend]:{0}", ex));
                return CreateResponse <Top.Api.Domain.Shipping>(false, string.Format("系统错误:{0}", ex.Message));
            }
        }

        /// <summary>
        /// 更新备注与旗标
        /// </summary>
        /// <param name="tid">订单id</param>
        /// <param name="remark">备注内容</param>
        /// <param name="flag">旗标</param>
        /// <param name="baseShop"></param>
        /// <returns></returns>
        public Response TaoBaoTradeMemoUpdate(long tid, string remark, int flag, BaseShop baseShop)
        {
            // Same call shape as LogisticsOnlineSend: a log record, one TOP request with the
            // SessionKey, then IsError is checked.
            try
            {
                //API调用记录
                var logParams = new TopUseLogParams
                    {
                        UserID = baseShop.SubTaobaoUserNick,
                        UserIP = AppStatusService.PublicNetworkIP,
                        Ati = UserIdHelper.Ati
                    };
                // Memo and Flag go out in the same request, so one call overwrites both the remark
                // and the flag on the trade.
                var req = new Top.Api.Request.TradeMemoUpdateRequest
                              {
                                  Tid = tid,
                                  Memo = remark,
                                  Flag = flag
                              };
                var rep = TBApi.TaobaoClient.Execute(req, baseShop.SessionKey, logParams);
                if (rep.IsError)
                {
                    // Only SubErrMsg is added to the failure text. ErrCode and ErrMsg are not
                    // shown to the caller here.
                    return CreateResponse(false, "更新备注或旗标失败:" + rep.SubErrMsg);
                }
                return CreateResponse(true, "");
            }
            catch (Exception ex)
            {
                Logger.Error(string.Format("[TradeService.TaoBaoTradeMemoUpdate]:{0}", ex));
                return CreateResponse(false, "系统错误:" + ex.Message);
            }
        }

        /// <summary>
        /// Maps a flag code to the colour name that PddOrderNoteUpdate sends as tag_name. Codes 1
        /// to 4 have their own names and every other value falls to 紫色, so both 5 and 7 give 紫色.
        /// </summary>
        String GetTagName(int flag)
        {
            switch (flag)
            {
                case 1:
                    return "红色";
                case 2:
                    return "黄色";
                case 3:
                    return "绿色";
                case 4:
                    return "蓝色";
                default:
                    return "紫色";
            }
        }

        /// <summary>
        /// 更新拼多多备注与旗标
        /// </summary>
        /// <param name="tradeNo">订单号</param>
        /// <param name="remark">备注内容</param>
        /// <param name="flag">旗标编码：红1,黄2,绿3,蓝4,紫5</param>
        /// <param name="baseShop"></param>
        /// <returns></returns>
        public Response PddOrderNoteUpdate(string tradeNo, string remark, int flag, BaseShop baseShop)
        {
            try
            {
                // Clamping to at least 1 keeps tag and tag_name consistent: a flag of 0 or -2
                // becomes tag "1" with tag_name 红色 rather than a non-positive tag with 紫色. Values
                // above 5 pass unchanged, for example tag "6" with tag_name 紫色.
                if (flag <= 0) flag = 1;
                // The note call authenticates with the shop's SessionKey as access_token, and at
                // the post below it gets an empty header dictionary instead of the Pati and
                // PageCode headers.
                var formPairs = new Dictionary<string, string>{
                    {"access_token",baseShop.SessionKey},
                    {"tag_name",GetTagName(flag)},               // 标记名称
                    {"note",remark},                     // 备注
                    {"tag",flag.ToString()},                      // 标记编码
                    {"order_sn",tradeNo}
                };
                var result = ApiClientHttp.PostPddString("order_note_update_v2", formPairs, new Dictionary<string, string>());
                // A transport-level failure returns the HTTP helper's message unchanged, before
                // any decoding is tried.
                if (!result.Result) { return CreateResponse(false, result.Msg); }
                // The reply is decoded with ConfusionHelper.Deserialize. A null result is reported
                // as a failed note rather than passed on.
                PddNoteResponse resp = ConfusionHelper.Deserialize<PddNoteResponse>(result.Data);
                if (resp == null)
                {
                    return CreateResponse(false, "未查到备注数据备注失败");
                }
                // The outcome is the platform's response.success flag, with no message text added
                // either way.
                return CreateResponse(resp.response.success, "");
            }
            catch (AggregateException ae) //处理请求超时异常
            {
                // This handler is listed before the general Exception handler because C# requires
                // the more specific catch to come first. Here the details are logged through
                // ErrorHelper.GetErrorMsg instead of the exception's own text.
                Logger.Error("[TradeService.AggregateException.PddOrderNoteUpdate]:" + ErrorHelper.GetErrorMsg(ae));
                return CreateResponse(false, "系统错误:" + ae.Message);
            }
            catch (Exception ex)
            {
                Logger.Error(string.Format("[TradeService.PddOrderNoteUpdate]:{0}", ex));
                return CreateResponse(false, "系统错误:" + ex.Message);
            }
        }

        /// <summary>
        /// 根据订单号查询拼多多订单信息
        /// </summary>
        /// <param name="baseShop">店铺</param>
        /// <param name="tradeNo">订单号</param>
        /// <param name="ati">user_id</param>
        /// <param name="pageCode"></param>
        /// <returns></returns>
        public Response<PddTrade> GetPddCloudTrade(BaseShop baseShop, string tradeNo, string ati, string pageCode)
        {
            try
            {
                // The single-order lookup names the shop by mall_id (ShopIdent) and not by access
                // token. The caller's ati and pageCode go out as request headers.
                var formPairs = new Dictionary<string, string>{
                    {"mall_id",baseShop.ShopIdent},
                    {"order_sn",tradeNo}
                };
                var result = ApiClientHttp.PostPddString("getPddTradeV2", formPairs, new Dictionary<string, string> { { "X-PDD-Pati", ati }, { "X-PDD-PageCode", pageCode } });
               
                // A failed HTTP call returns its message with no data.
                if (!result.Result) { return CreateResponse<PddTrade>(false, result.Msg);  }
                ///解密
                if (result.Data == null)
                {
                    // A null payload is treated as success with no trade attached, so a successful
                    // Response here may still carry no PddTrade.
                    return CreateResponse<PddTrade>(true, (string)null);
                }

                // Decoding takes two steps. The payload is first decoded into a pdp_tb_trade
                // wrapper, and then its PdpResponse string is parsed as JSON into PddTrade.
                var jsonDec = ConfusionHelper.Deserialize<ZENRIREN.DoMain.Model.Models.pdp_tb_trade>(result.Data);
                if (jsonDec == null)
                {
                    return CreateResponse<PddTrade>(false, "未查到订单数据");
                }

                // Json.NET throws if PdpResponse is null, and that exception ends in the general
                // catch below as a 系统错误 response.
                var trade = JsonConvert.DeserializeObject<PddTrade>(jsonDec.PdpResponse);
                return CreateResponse(true, trade, "");
            }
            catch (AggregateException ae) //处理请求超时异常
            {
                Logger.Error(string.Format("[TradeService.AggregateException.GetPddCloudTrade]:{0}", ErrorHelper.GetErrorMsg(ae)));
                return CreateResponse<PddTrade>(false, string.Format("系统错误:{0}", ae.Message));
            }
            catch (Exception ex)
            {
                Logger.Error(string.Format("[TradeService.GetPddCloudTrade]:{0}", ex));
                return CreateResponse<PddTrade>(false, string.Format("系统错误:{0}", ex.Message));
            }
        }

        /// <summary>
        /// 修改拼多多地址信息接口
        /// </summary>
        /// <returns></returns>
        public Response PddOrderUpdateAddress(BaseShop baseShop, Trade trade, string ati, string pageCode)
        {
            // Values containing '*' are masked copies, so they are sent as empty strings and never
            // written back. The regex then removes bracketed groups of 4 to 8 digits, so
            // "张三[1234]" becomes "张三", while "[123]" with only 3 digits is kept. This cleanup runs
            // outside the try block, so anything thrown here reaches the caller.
            var ReceiverName = trade.ReceiverName.Contains("*") ? "" : trade.ReceiverName;
            ReceiverName = Regex.Replace(ReceiverName, @"\[[0-9]{4,8}\]", "");
            // The phone number gets the same mask check and bracket removal as the name.
            var ReceiverMobile = trade.ReceiverMobile.Contains("*") ? "" : trade.ReceiverMobile;
            ReceiverMobile = Regex.Replace(ReceiverMobile, @"\[[0-9]{4,8}\]", "");
            // The address line gets the same treatment, so "某路1号[56789]" is sent as "某路1号".
            var ReceiverAddress = trade.ReceiverAddress.Contains("*") ? "" : trade.ReceiverAddress;
            ReceiverAddress = Regex.Replace(ReceiverAddress, @"\[[0-9]{4,8}\]", "");
            try
            {
                // This call sends both the account Token and the shop SessionKey. Province, city
                // and district names come from the Send* fields, and their numeric ids are
                // formatted with InvariantCulture so the digits do not depend on the machine's
                // culture.
                var formPairs = new Dictionary<string, string>{
                    {"token",AppStatusService.Account.Token},
                    {"access_token",baseShop.SessionKey},
                    {"address",ReceiverAddress},// 收货地址
                    {"city",trade.SendCity},// 市
                    {"city_id",trade.CityId.ToString(CultureInfo.InvariantCulture)},// 市级编码
                    {"order_sn",trade.TradeNo},// 订单ID
                    {"province",trade.SendState},// 省
                    {"province_id",trade.ProvinceId.ToString(CultureInfo.InvariantCulture)},// 省级编码
                    {"receiver_name",ReceiverName},// 收货人姓名
                    {"receiver_phone",ReceiverMobile },// 收货人手机号
                    {"town",trade.SendDistrict},// 区
                    {"town_id",trade.CountyId.ToString(CultureInfo.InvariantCulture)}// 区级编码
                };
                // Like the other Pdd calls, the caller's ati and pageCode go out as the X-PDD
                // headers.
                var result = ApiClientHttp.PostPddString("address_modify_v2", formPairs, new Dictionary<string, string> { { "X-PDD-Pati", ati }, { "X-PDD-PageCode", pageCode } });
                if (!result.Result) { return CreateResponse(false, result.Msg); }
                // The decoded result's response.success decides the outcome, and its errorMsg
                // becomes the failure text.
                var modifyResult = ConfusionHelper.Deserialize<UpdateAddressResult>(result.Data);
                if (!modifyResult.response.success)
                {
                    return CreateResponse(false, modifyResult.response.errorMsg);
                }
                return CreateResponse(true, "");
            }
            catch (Exception ex)
            {
                Logger.Error(string.Format("[TradeService.PddOrderUpdateAddress]:{0}", ex));
                return CreateResponse(false, string.Format("系统错误:{0}", ex.Message));
            }
        }

        /// <summary>
        /// 根据发货时间查询拼多多订单数据
        /// </summary>
        /// <param name="smodified"></param>
        /// <param name="emodified"></param>
        /// <param name="page"></param>
        /// <param name="pageSize"></param>
        /// <param name="status"></param>
        /// <param name="refundStatus"></param>
        /// <param name="baseShop">店铺</param>
        /// <param name="ati"></param>
        /// <param name="pageCode"></param>
        /// <returns></returns>
        public Response<PddOrderResult> GetPddCloudTrades(string smodified, string emodified, int page, int pageSize,
          string status, int refundStatus, BaseShop baseShop, string ati, string pageCode)
        {
            try
            {
                // The start and end time strings are passed exactly as the caller formatted them.
                // Page, page size and refund status are formatted with InvariantCulture.
                var formPairs = new Dictionary<string, string>{
                    {"mall_id",baseShop.ShopIdent},
                    {"start_time",smodified},
                    {"end_time",emodified},
                    {"page",page.ToString(CultureInfo.InvariantCulture)},
                    {"page_size",pageSize.ToString(CultureInfo.InvariantCulture)},
                    {"refund_status",refundStatus.ToString(CultureInfo.InvariantCulture)},
                    {"order_status",status}
                };
                // The list query names the shop by mall_id, the same way as the single-order
                // lookup GetPddCloudTrade.
                var result = ApiClientHttp.PostPddString("getPddTradesV2", formPairs, new Dictionary<string, string> { { "X-PDD-Pati", ati }, { "X-PDD-PageCode", pageCode } });
                if (!result.Result) { return CreateResponse<PddOrderResult>(false, result.Msg); }


                ///解密
                if (result.Data == null)
                {
                    // As in GetPddCloudTrade, a null payload counts as success with no page of
                    // orders, so callers must allow for null data on success.
                    return CreateResponse<PddOrderResult>(true, (string)null);
                }
                // Unlike the single-order lookup, the page result is decoded in one step straight
                // into PddOrderResult, with no inner JSON string.
                var json = ConfusionHelper.Deserialize<ZENRIREN.DoMain.Model.Models.PddOrderResult>(result.Data);
                if (json == null)
                {
                    return CreateResponse<PddOrderResult>(false, "未查到订单数据");
                }

                // The decoded page is returned as is. Any paging or totals are whatever
                // PddOrderResult carries.
                return CreateResponse(true, json, "");
            }
            catch (AggregateException ae) //处理请求超时异常
            {
                Logger.Error(string.Format("[TradeService.AggregateException.GetPddCloudTrades]:{0}", ErrorHelper.GetErrorMsg(ae)));
                return CreateResponse<PddOrderResult>(false, string.Format("系统错误:{0}", ae.Message));
            }
            catch (Exception ex)
            {
                Logger.Error(string.Format("[TradeService.GetPddCloudTrades]:{0}", ex));
                return CreateResponse<PddOrderResult>(false, string.Format("系统错误:{0}", ex.Message));
            }
        }

        /// <summary>
        /// Turns a lower-case carrier code into the integer logistics id that Pdd delivery expects.
        /// PddTradeDeliver lowercases CpCode first, which is why every case label is lower case.
        /// For example "SF" becomes "sf" and maps to 44. Some codes share an id: "ems" and "eyb"
        /// both give 118, and "post" and "postb" both give 132.
        /// </summary>
        int ConvertPddLogisticsId(string cpCode)
        {
            switch (cpCode)
            {
                case "sto":
                    return 1;
                case "htky":
                    return 3;
                case "sf":
                    return 44;
                case "yto":
                    return 85;
                case "zto":
                    return 115;
                case "uc":
                    return 117;
                case "ems":
                case "eyb":
                    return 118; //邮政国内小包
                case "ttkdex":
                    return 119;
                case "yunda":
                    return 121;
                case "fast":
                    return 122; //快捷快递
                case "gto":
                    return 124; //国通快递
                case "zjs":
                    return 129;
                case "100004928":
                    return 130; //品骏快报
                case "dbkd":
                    return 131; //德邦快递
                case "post":
                case "postb":
                    return 132;
                case "lb":
                    return 133; //龙邦快递
                case "fedex":
                    return 135; //联邦快递
                case "wxwl":
                    return 142; //伍湘物流
                case "yct":
                    return 155; //运车通
                case "sure":
                    return 157; //速尔快运
                case "uapex":
                    return 201; //全一快递
                case "2608021499_235":
                    return 208; //美国邮政
                case "hoau":
                    return 210; //天地华宇
                case "ztky":
                    return 214; //中铁快运
                case "xb":
                    return 216; //新邦物流
                case "jtsd":
                    return 384; //极兔速递
                case "fengwang":
                    return 403;
                case "jd":
                    return 120;
                case "yzdsbk":
                    return 458; //邮政大数据
                // An unmapped code such as "abc" gives 0, which PddTradeDeliver still sends as
                // logistics_id "0".
                default:
                    return 0;
            }
        }

        /// <summary>
        /// 退货地址信息查询接口
        /// </summary>
        /// <param name="baseShop"></param>
        /// <param name="ati"></param>
        /// <param name="pageCode"></param>
        /// <returns></returns>
        public Response<RefundAddressListResult> RefundAddressList(BaseShop baseShop, string ati, string pageCode)
        {
            try
            {
                // Listing return addresses needs only the shop's access token plus the two caller
                // headers.
                var formPairs = new Dictionary<string, string>{
                    {"access_token",baseShop.SessionKey}//账户授权token
                };
                var result = ApiClientHttp.PostPddString("refund_address_v2", formPairs, new Dictionary<string, string> { { "X-PDD-Pati", ati }, { "X-PDD-PageCode", pageCode } });
                if (!result.Result) { return CreateResponse<RefundAddressListResult>(false, result.Msg); }
                // The decoded list is returned with success true, whatever ConfusionHelper
                // produced.
                var jsonDec = ConfusionHelper.Deserialize<RefundAddressListResult>(result.Data);
                return CreateResponse(true, jsonDec, "");
            }
            catch (AggregateException ae) //处理请求超时异常
            {
                Logger.Error(string.Format("[TradeService.AggregateException.RefundAddressList]:{0}", ErrorHelper.GetErrorMsg(ae)));
                return CreateResponse<RefundAddressListResult>(false, string.Format("系统错误:{0}", ae.Message));
            }
            catch (Exception ex)
            {
                Logger.Error(string.Format("[TradeService.RefundAddressList]:{0}", ex));
                return CreateResponse<RefundAddressListResult>(false, string.Format("系统错误:{0}", ex.Message));
            }
        }

        /// <summary>
        /// 确认收货列表
        /// </summary>
        /// <param name="smodified"></param>
        /// <param name="emodified"></param>
        /// <param name="page"></param>
        /// <param name="pageSize"></param>
        /// <param name="status"></param>
        /// <param name="baseShop"></param>
        /// <param name="ati"></param>
        /// <param name="pageCode"></param>
        /// <returns></returns>
        public Response<FulfillmentListResult> FulfillmentList(string smodified, string emodified, int page, int pageSize,
                                                                string status, BaseShop baseShop, string ati, string pageCode)
        {
            try
            {
                // This list filters by confirm time (start_confirm_at and end_confirm_at) and
                // status. use_has_next is sent as the literal string "false". Page numbers use
                // default int formatting here.
                var formPairs = new Dictionary<string, string>{
                    {"access_token",baseShop.SessionKey},
                    {"end_confirm_at",emodified},
                    {"fulfillment_status",status},
                    {"page_number",page.ToString()},
                    {"page_size",pageSize.ToString()},
                    {"start_confirm_at",smodified},
                    {"use_has_next","false"}
                };
                var result = ApiClientHttp.PostPddString("fulfillment_list_v2", formPairs, new Dictionary<string, string> { { "X-PDD-Pati", ati }, { "X-PDD-PageCode", pageCode } });
                if (!result.Result) { return CreateResponse<FulfillmentListResult>(false, result.Msg); }
                // The decoded result is returned as success without a separate null check.
                var jsonDec = ConfusionHelper.Deserialize<FulfillmentListResult>(result.Data);
                return CreateResponse(true, jsonDec, "");
            }
            catch (AggregateException ae) //处理请求超时异常
            {
                Logger.Error(string.Format("[TradeService.AggregateException.FulfillmentList]:{0}", ErrorHelper.GetErrorMsg(ae)));
                return CreateResponse<FulfillmentListResult>(false, string.Format("系统错误:{0}", ae.Message));
            }
            catch (Exception ex)
            {
                Logger.Error(string.Format("[TradeService.FulfillmentList]:{0}", ex));
                return CreateResponse<FulfillmentListResult>(false, string.Format("系统错误:{0}", ex.Message));
            }
        }

        /// <summary>
        /// 售后单增量拉取接口
        /// </summary>
        /// <param name="smodified"></param>
        /// <param name="emodified"></param>
        /// <param name="page"></param>
        /// <param name="pageSize"></param>
        /// <param name="status"></param>
        /// <param name="refundStatus"></param>
        /// <param name="baseShop"></param>
        /// <param name="ati"></param>
        /// <param name="pageCode"></param>
        /// <returns></returns>
        public Response<FulfillmentListResult> FulfillmentListIncrement(string smodified, string emodified, int page, int pageSize,
          string status, int refundStatus, BaseShop baseShop, string ati, string pageCode)
        {
            try
            {
                // The increment pull filters by update time (start_update_at and end_update_at)
                // rather than confirm time, and omits use_has_next. It decodes into the same
                // FulfillmentListResult type as FulfillmentList.
                var formPairs = new Dictionary<string, string>{
                    {"access_token",baseShop.SessionKey},
                    {"end_update_at",emodified},
                    {"fulfillment_status",status},
                    {"page_number",page.ToString()},
                    {"page_size",pageSize.ToString()},
                    {"start_update_at",smodified}
                };

                var result = ApiClientHttp.PostPddString("fulfillment_list_increment_v2", formPairs, new Dictionary<string, string> { { "X-PDD-Pati", ati }, { "X-PDD-PageCode", pageCode } });
                if (!result.Result) { return CreateResponse<FulfillmentListResult>(false, result.Msg); }
                var jsonDec = ConfusionHelper.Deserialize<FulfillmentListResult>(result.Data);
                return CreateResponse(true, jsonDec, "");
            }
            catch (AggregateException ae) //处理请求超时异常
            {
                Logger.Error(string.Format("[TradeService.AggregateException.FulfillmentListIncrement]:{0}", ErrorHelper.GetErrorMsg(ae)));
                return CreateResponse<FulfillmentListResult>(false, string.Format("系统错误:{0}", ae.Message));
            }
            catch (Exception ex)
            {
                Logger.Error(string.Format("[TradeService.FulfillmentListIncrement]:{0}", ex));
                return CreateResponse<FulfillmentListResult>(false, string.Format("系统错误:{0}", ex.Message));
            }
        }

        /// <summary>
        /// 拉取待确认收货单信息，确认收货单列表查询接口
        /// </summary>
        /// <param name="fulfillment_sn"></param>
        /// <param name="baseShop"></param>
        /// <param name="ati"></param>
        /// <param name="pageCode"></param>
        /// <returns></returns>
        public Response<FulfillmentInfoResult> FulfillmentInformation(string fulfillment_sn, BaseShop baseShop, string ati, string pageCode)
        {
            try
            {
                // One after-sale order is looked up by its fulfillment_sn with the shop's access
                // token.
                var formPairs = new Dictionary<string, string>{
                    {"access_token",baseShop.SessionKey},
                    {"fulfillment_sn",fulfillment_sn}
                };
                var result = ApiClientHttp.PostPddString("fulfillment_information_v2", formPairs, new Dictionary<string, string> { { "X-PDD-Pati", ati }, { "X-PDD-PageCode", pageCode } });
                if (!result.Result) { return CreateResponse<FulfillmentInfoResult>(false, result.Msg); }
                // The decoded detail is returned as success, in the same way as the list calls.
                var jsonDec = ConfusionHelper.Deserialize<FulfillmentInfoResult>(result.Data);
                return CreateResponse(true, jsonDec, "");
            }
            catch (AggregateException ae) //处理请求超时异常
            {
                Logger.Error(string.Format("[TradeService.AggregateException.FulfillmentInformation]:{0}", ErrorHelper.GetErrorMsg(ae)));
                return CreateResponse<FulfillmentInfoResult>(false, string.Format("系统错误:{0}", ae.Message));
            }
            catch (Exception ex)
            {
                Logger.Error(string.Format("[TradeService.FulfillmentInformation]:{0}", ex));
                return CreateResponse<FulfillmentInfoResult>(false, string.Format("系统错误:{0}", ex.Message));
            }
        }

        /// <summary>
        /// 售后商家同意换货后发货接口
        /// </summary>
        /// <param name="fulfillment_sn"></param>
        /// <param name="baseShop"></param>
        /// <param name="logistics_id"></param>
        /// <param name="return_address_id"></param>
        /// <param name="tracking_number"></param>
        /// <param name="ati"></param>
        /// <param name="pageCode"></param>
        /// <returns></returns>
        public Response FulfillmentSend(string fulfillment_sn, BaseShop baseShop, string logistics_id, string return_address_id, string tracking_number, string ati, string pageCode)
        {
            try
            {
                // logistics_id is passed through as the caller's string and is not mapped through
                // ConvertPddLogisticsId, so callers must already hold the Pdd numeric id. The
                // return address id and tracking number are likewise sent unchanged.
                var formPairs = new Dictionary<string, string>{
                {"access_token",baseShop.SessionKey},
                {"fulfillment_sn",fulfillment_sn},
                {"logistics_id",logistics_id},
                {"return_address_id",return_address_id},
                {"tracking_number",tracking_number}
                };
                var result = ApiClientHttp.PostPddString("fulfillment_send_v2", formPairs, new Dictionary<string, string> { { "X-PDD-Pati", ati }, { "X-PDD-PageCode", pageCode } });
                
                if (!result.Result) { return CreateResponse(false, result.Msg); }
                var sendData = ConfusionHelper.Deserialize<FulfillmentSendResult>(result.Data);
                // The outcome is taken from logistics_send_response.is_success in the decoded
                // reply.
                return CreateResponse(sendData.logistics_send_response.is_success, "");
            }
            catch (AggregateException ae) //处理请求超时异常
            {
                Logger.Error(string.Format("[TradeService.AggregateException.FulfillmentSend]:{0}", ErrorHelper.GetErrorMsg(ae)));
                return CreateResponse(false, string.Format("系统错误:{0}", ae.Message));
            }
            catch (Exception ex)
            {
                Logger.Error(string.Format("[TradeService.FulfillmentSend]:{0}", ex));
                return CreateResponse(false, string.Format("系统错误:{0}", ex.Message));
            }
        }

        /// <summary>
        /// 拼多多订单发货接口
        /// </summary>
        /// <param name="baseShop">授权账号</param>
        /// <param name="trade">订单</param>
        /// <param name="ati">user_id</param>
        /// <param name="pageCode"></param>
        public Response PddTradeDeliver(BaseShop baseShop, Trade trade, string ati, string pageCode)
        {
            try
            {
                // The carrier code is lowercased and mapped to the Pdd numeric id, so "YTO" is
                // sent as "85" and an unknown code is sent as "0". The order is named by TradeNo,
                // not TradeId.
                var formPairs = new Dictionary<string, string>{
                    {"access_token",baseShop.SessionKey},// 账号授权token
                    {"order_sn",trade.TradeNo},// 订单ID
                    {"logistics_id",ConvertPddLogisticsId(trade.CpCode.ToLower()).ToString()},
                    {"tracking_number",trade.DlyBillNo}// 快递单号
                };
                var result = ApiClientHttp.PostPddString("trade_deliver_v2", formPairs, new Dictionary<string, string> { { "X-PDD-Pati", ati }, { "X-PDD-PageCode", pageCode } });
                if (!result.Result) { return CreateResponse(false, result.Msg); }
                var response = ConfusionHelper.Deserialize<PddlogisticsOnlineSendResult>(result.Data);
                // The outcome is taken from PddlogisticsOnlineSendResponse.IsSuccess, with no
                // message text added.
                return CreateResponse(response.PddlogisticsOnlineSendResponse.IsSuccess, "");
            }
            catch (AggregateException ae) //处理请求超时异常
            {
                Logger.Error(string.Format("[TradeService.AggregateException.PddTradeDeliver]:{0}", ErrorHelper.GetErrorMsg(ae)));
                return CreateResponse(false, string.Format("系统错误:{0}", ae.Message));
            }
            catch (Exception ex)
            {
                Logger.Error(string.Format("[TradeService.PddTradeDeliver]:{0}", ex));
                return CreateResponse(false, string.Format("系统错误:{0}", ex.Message));
            }
        }

        /// <summary>
        /// 1688备注
        /// </summary>
        /// <param name="tid"></param>
        /// <param name="remark"></param>
        /// <param name="flag"></param>
        /// <param name="baseShop"></param>
        /// <returns></returns>
        public Response A1688TradeMemoUpdate(long tid, string remark, int flag, BaseShop baseShop)
        {
            try
            {
                // Only 0 is replaced with 1 here. Negative or larger flags pass unchanged as
                // remark_icon, unlike the Pdd note call, which clamps every non-positive value.
                if (flag == 0) flag = 1;
                var pars = new Dictionary<string, string>{
                    {"token", AppStatusService.Account.Token},
                    {"access_token",baseShop.SessionKey},
                    {"order_id", tid.ToString(CultureInfo.InvariantCulture)},
                    {"memo",remark},
                    {"remark_icon",flag.ToString(CultureInfo.InvariantCulture)}
                };
                // 1688 calls use the plain PostString helper with a path, and no X-PDD headers are
                // sent. The numeric trade id is sent as order_id using InvariantCulture.
                var result = ApiClientHttp.PostString("ali1688/order_memo_update", pars);
                if (!result.Result) { return CreateResponse(false, result.Msg); }
                // 1688 replies are decoded with UnConfusion rather than Deserialize. A null result
                // is reported as a failed remark.
                var modifyResult = ConfusionHelper.UnConfusion<AliResult>(result.Data);
                if (modifyResult == null)
                {
                    return CreateResponse(false, "未查到备注数据备注失败");
                }
                // errorMsg is passed to the caller only when success is false, and is otherwise
                // replaced by "".
                return CreateResponse(modifyResult.success, modifyResult.success ? "" : modifyResult.errorMsg);
            }
            catch (AggregateException ae) //处理请求超时异常
            {
                Logger.Error("[TradeService.AggregateException.A1688TradeMemoUpdate]:" + ErrorHelper.GetErrorMsg(ae));
                return CreateResponse(false, "系统错误:" + ae.Message);
            }
            catch (Exception ex)
            {
                Logger.Error(string.Format("[TradeService.A1688TradeMemoUpdate]:{0}", ex));
                return CreateResponse(false, string.Format("系统错误:{0}", ex.Message));
            }
        }

        /// <summary>
        /// 阿里店铺发货
        /// </summary>
        /// <param name="baseShop"></param>
        /// <param name="trade"></param>
        /// <param name="sendgoods"></param>
        /// <returns></returns>
        public Response<SendOffilneResult> SendA1688OrderOffline(BaseShop baseShop, Trade trade, string sendgoods)
        {
            try
            {
                // The send_goods text is encoded to UTF-8 bytes and then Base64, so it can travel
                // as a single form value; "ab" becomes "YWI=". The carrier code is lowercased for
                // this endpoint.
                var pars = new Dictionary<string, string>{
                    {"token", AppStatusService.Account.Token},
                    {"access_token",baseShop.SessionKey},
                    {"send_goods",Convert.ToBase64String(Encoding.UTF8.GetBytes(sendgoods))},
                    {"logistics_code", trade.CpCode.ToLower()},
                    {"mail_no", trade.DlyBillNo}
                };
                var httpResponse = ApiClientHttp.PostString("ali1688/send_order_offline", pars);
                if (!httpResponse.Result){
                    return CreateResponse<SendOffilneResult>(false, httpResponse.Msg);
                }
                // The reply is decoded with UnConfusion. Only a null result counts as a failure.
                var modifyResult = ConfusionHelper.UnConfusion<SendOffilneResult>(httpResponse.Data);
                if (modifyResult == null) {
                    return CreateResponse<SendOffilneResult>(false, "未查到发货数据");
                }
                // Success means only that a result was decoded. Whether the platform accepted the
                // send must be read from the returned SendOffilneResult.
                return CreateResponse(true, modifyResult, "");
            }
            catch (AggregateException ae) //处理请求超时异常
            {
                Logger.Error("[TradeService.AggregateException.SendA1688OrderOffline]:" + ErrorHelper.GetErrorMsg(ae));
                return CreateResponse<SendOffilneResult>(false, "系统错误:" + ae.Message);
            }
            catch (Exception ex)
            {
                Logger.Error(string.Format("[TradeService.SendA1688OrderOffline]:{0}", ex));
                return CreateResponse<SendOffilneResult>(false, "系统错误:" + ex.Message);
            }
        }

        /// <summary>
        /// 1688C2M店铺发货
        /// </summary>
        /// <param name="baseShop"></param>
        /// <param name="trade"></param>
        /// <param name="sendgoods"></param>
        /// <returns></returns>
        public Response<SendOffilneResult> SendA1688C2MOrderOffline(BaseShop baseShop, Trade trade, string sendgoods)
        {
            try
            {
                // Compared with SendA1688OrderOffline, this sends CpCode in its original case,
                // adds order_id from TradeNo, and posts to the c2m path. The goods text is
                // Base64-encoded the same way.
                var pars = new Dictionary<string, string>{
                    {"token", AppStatusService.Account.Token},
                    {"access_token",baseShop.SessionKey},
                    {"send_goods",Convert.ToBase64String(Encoding.UTF8.GetBytes(sendgoods))},
                    {"logistics_code", trade.CpCode},
                    {"mail_no", trade.DlyBillNo},
                    {"order_id", trade.TradeNo}
                };
				var httpResponse = ApiClientHttp.PostString("ali1688c2m/send_order_offline", pars);
                if (!httpResponse.Result) { return CreateResponse<SendOffilneResult>(false, httpResponse.Msg); }
                // Decoding and the null check match the non-C2M send, so success again means only
                // that a result was decoded.
                var modifyResult = ConfusionHelper.UnConfusion<SendOffilneResult>(httpResponse.Data);
                if (modifyResult == null)
                {
                    return CreateResponse<SendOffilneResult>(false, "未查到发货数据");
                }
                return CreateResponse(true, modifyResult, "");
            }
            catch (AggregateException ae) //处理请求超时异常
            {
                Logger.Error(string.Format("[TradeService.AggregateException.SendA1688OrderOffline]:{0}", ErrorHelper.GetErrorMsg(ae)));
                return CreateResponse<SendOffilneResult>(false, string.Format("系统错误:{0}", ae.Message));
            }
            catch (Exception ex)
            {
                Logger.Error(string.Format("[TradeService.SendA1688OrderOffline]:{0}", ex));
                return CreateResponse<SendOffilneResult>(false, string.Format("系统错误:{0}", ex.Message));
            }
        }
    }
}

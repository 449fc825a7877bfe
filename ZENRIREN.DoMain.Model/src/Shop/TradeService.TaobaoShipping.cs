/*
 * Fetches Taobao trades and ships them, either through the app's own backend or directly through
 * the TOP client. Single and batch trade lookups post a form to a "taotrade/..." backend endpoint,
 * unscramble the returned text with ConfusionHelper and parse it with
 * AppStatusService.TaobaoOrderParse. The single lookup also decrypts the result with the shop's
 * SessionKey. Buyer searches and the three shipping calls go straight to TBApi.TaobaoClient with
 * the shop's SessionKey and a TopUseLogParams logging context. TOP errors become readable text
 * through GetDeliveryTBAPIMsg. Every public method catches exceptions and returns a failed
 * Response instead of throwing.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using log4net;
using Newtonsoft.Json;
using ZENRIREN.DoMain.Infrastructure.Response;
using ZENRIREN.DoMain.Infrastructure.Services;
using ZENRIREN.DoMain.Model.Enum;
using ZENRIREN.DoMain.Model.Helper;
using ZENRIREN.DoMain.Model.HttpClientService;
using ZENRIREN.DoMain.Model.Models;
using ZENRIREN.Utility;
using Top.Api.Domain;
using Top.Api.Request;
using Top.Api.Response;
using DecryptTradeUtils = ZENRIREN.DoMain.Model.Helper.DecryptTradeUtils;

namespace ZENRIREN.DoMain.Model.Shop
{
    public partial class TradeService : BaseService
    {
        /// <summary>
        /// Builds one display message from the four error fields of a TOP response. The checks run
        /// in a fixed order: an empty sub-code gives the raw joined text, then a session marker
        /// found anywhere gives a reauthorization notice, then an exact sub-code lookup, then the
        /// raw text.
        /// </summary>
        private string GetDeliveryTBAPIMsg(string code, string msg, string subCode, string subMsg)
        {
            // The four fields are joined first so that the session check below can find the marker
            // in any of code, msg, subCode or subMsg, not only in subCode.
            var messageStr = $"{code}，{msg}，{subCode}，{subMsg}";
         

            // This return comes before the session check, so a missing sub-code always gives the
            // raw text. A null subCode shows as an empty field: code "27", msg "x", subCode null
            // gives "27，x，，" plus subMsg.
            if (string.IsNullOrWhiteSpace(subCode))
            {
                return $"{code}，{msg}，{subCode}，{subMsg}";
            }

            // This is a substring test on the joined text, so it wins over every switch case
            // below. Any sub-code that carries this marker gets the renewal message.
            if (messageStr.Contains("invalid-sessionkey"))
            {
                return $"您的软件授权已到期，请重新授权或到服务市场续订授权";
            }

            // The match is exact and case-sensitive, and subCode is not trimmed here. The same
            // suffix under the offline-service and the online-service prefixes maps to the same
            // advice. The "isp." S01 entries are the only ones that suggest a single retry.
            switch (subCode)
            {
                //物流发货 alibaba.ascp.logistics.ofline.send
                case "isv.logistics-offline-service-error:B01":
                    return "物流订单不存在：调用发货接口前要先判断tid是不是属于自身的tid，并且需要判断tid是否存在，最好用搜索出来的tid列表里面的数据传入。";
                case "isv.logistics-offline-service-error:B02":
                    return "没有权限进行发货：在发货前要判断好订单的状态，只有交易存在、属于自己、并且是等待卖家发货的才能发，其余的状态无需调用这个接口。";
                case "isv.logistics-offline-service-error:B04":
                    return "订单状态不对：	1.遇到isv开头的错误不要在程序重试； 2.建议在发货前先调用交易API如：taobao.trade.fullinfo.get来查询这个订单的状态，根据订单状态再做相应的处理，避免状态为已发货订单进行重复发货";
                case "isv.logistics-offline-service-error:B56":
                    return "没有选择物流公司：在前端对是否选择物流公司(company_code)做好校验，没有选择company_code的不允许其发货。";
                case "isv.logistics-offline-service-error:B59":
                    return "运单号为空：在前端对是否填写运单号(out_sid)进行校验，没有传入out_sid不允许其发货。";
                case "isv.logistics-offline-service-error:B60":
                    return "运单号不符合规则或已经被使用：每个物流公司都有特定的运单号规则，参照该运单号规则在前端对运单号是否符合对应的规则进行校验，不符合规则的不允许其发货。";
                // This case matches only the bare code. A suffixed form such as
                // "isv.invalid-parameter:buyer_nick" falls through to the default branch.
                case "isv.invalid-parameter":
                    return "参数无效，格式不对、非法值、越界等：请对照参数表";
                case "isv.logistics-offline-service-error:P01":
                    return "参数为空：必填参数为空，如tid为空，请确保传入的必选参数不为空,请对照参数表";
                case "isv.logistics-offline-service-error:B101":
                    return "地址库不存在或该地址库不属于当前用户：可以通过此接口查询地址库taobao.logistics.address.search";
                case "isv.logistics-offline-service-error:P03":
                    return "没有用户ID：检查用户是否登录，或session过期";
                case "isv.logistics-offline-service-error:B27":
                    return "已生成发货单：已经生成发货单的订单不能发货";
                case "isv.logistics-offline-service-error:B58":
                    return "物流公司名称过长：物流公司名称过长,长度在20个字符";
                case "isv.logistics-offline-service-error:B57":
                    return "该物流公司不支持自己联系：该物流公司不支持自己联系,通过taobao.logistics.companies.get查询支持自已联系的物流公司";
                case "isv.logistics-offline-service-error:B55":
                    return "该交易状态不正确，不能发货：	建议在发货前先调用交易API如：taobao.trade.fullinfo.get来查询这个订单的状态，根据订单状态再做相应的处理，避免状态为已发货订单进行重复发货";
                case "isp.logistics-offline-service-error:S01":
                    return "系统异常：1、先检查是参数是否正确。如company_code传人了out_sid(运单号)；订单号（tid）和sessionkey 对应的不是同一个卖家等 。2、若参数无误，报错后可稍等后重试1次 。";
                //在线物流发货 alibaba.ascp.logistics.online.send
                case "isv.logistics-online-service-error:B01":
                    return "物流订单不存在：调用发货接口前要先判断tid是不是属于自身的tid，并且需要判断tid是否存在，最好用搜索出来的tid列表里面的数据传入。";
                case "isv.logistics-online-service-error:B02":
                    return "没有权限进行发货：在发货前要判断好订单的状态，只有交易存在、属于自己、并且是等待卖家发货的才能发，其余的状态无需调用这个接口。";
                case "isv.logistics-online-service-error:B04":
                    return "订单状态不对：	1.遇到isv开头的错误不要在程序重试； 2.建议在发货前先调用交易API如：taobao.trade.fullinfo.get来查询这个订单的状态，根据订单状态再做相应的处理，避免状态为已发货订单进行重复发货";
                case "isv.logistics-online-service-error:B56":
                    return "没有选择物流公司：在前端对是否选择物流公司(company_code)做好校验，没有选择company_code的不允许其发货。";
                case "isv.logistics-online-service-error:B59":
                    return "运单号为空：在前端对是否填写运单号(out_sid)进行校验，没有传入out_sid不允许其发货。";
                case "isv.logistics-online-service-error:B60":
                    return "运单号不符合规则或已经被使用：每个物流公司都有特定的运单号规则，参照该运单号规则在前端对运单号是否符合对应的规则进行校验，不符合规则的不允许其发货。";
                case "isv.logistics-online-service-error:B101":
                    return "地址库不存在或该地址库不属于当前用户：可以通过此接口查询地址库taobao.logistics.address.search";
                case "isv.logistics-online-service-error:P01":
                    return "参数为空：必填参数为空，如tid为空，请确保传入的必选参数不为空,请对照参数表";
                case "isv.logistics-online-service-error:B27":
                    return "已生成发货单	：已经生成发货单的订单不能发货";
                //2015-06-02新增
                case "isv.logistics-online-service-error:B52":
                    return "物流公司不存在或被禁用：通过taobao.logistics.companies.get查询支持自已在线下单或货到款的物流公司";
                case "isv.logistics-online-service-error:B03":
                    return "物流订单来源错误：非c2c的订单不支持款到付款发货";
                // The suffix here is a lowercase "p16". Because the match is case-sensitive, "P16"
                // would reach the default branch.
                case "isv.logistics-online-service-error:p16":
                    return "未补签货到付款补充协议：请与客服联系，补签补充协议!";
                case "isv.logistics-online-service-error:B86":
                    return "该物流公司未开通COD服务：该物流公司不支持货到付款,通过taobao.logistics.partners.get查询支持货到付款的物流公司";
                case "isv.logistics-online-service-error:B79":
                    return "该物流公司揽收或派送范围不支持	可以通过此接口taobao.logistics.partners.get，查询支持揽收或派送范围的物流公司";
                case "isp.logistics-online-service-error:S01":
                    return "系统异常：1、先检查是参数是否正确。如company_code传人了运单号、订单号（tid）和sessionkey 对应的不是同一个卖家等 。2、若参数无误，报错后可稍等后重试1次 。";
                case "isv.logistics-online-service-error:B105":
                    return "该物流公司不支持在线下单：该物流公司不支持在线下单,通过taobao.logistics.companies.get查询支持在线下单的物流公司";
                case "isv.logistics-online-service-error:B55":
                    return "该交易状态不正确，不能发货：	建议在发货前先调用交易API如：taobao.trade.fullinfo.get来查询这个订单的状态，根据订单状态再做相应的处理，避免状态为已发货订单进行重复发货";
                case "isv.logistics-online-service-error:P25":
                    return "top 接口不允许对拆单订单操作：top 接口不允许对拆单订单进行操作";
                case "isv.logistics-online-service-error:F":
                    return "运单号被识别为假，无法发货	：请使用正确的运单号";
                // This code carries the offline-service prefix even though it sits among the
                // online cases. Its message only asks the user to wait and retry.
                case "isv.logistics-offline-service-error:B150":
                    return "发货异常，请稍等后重试";
                // Unknown sub-codes keep all four raw fields, so no detail from the API is lost.
                default:
                    return $"{code}，{msg}，{subCode}，{subMsg}";
            }
        }

        /// <summary>
        /// A smaller mapper that returns the same raw joined text on an empty sub-code. It
        /// translates only three sub-codes and trims the sub-code before matching.
        /// </summary>
        private string ConverterTaoBaoApi(string code, string msg, string subCode, string subMsg)
        {
            if (string.IsNullOrWhiteSpace(subCode))
            {
                return $"{code}，{msg}，{subCode}，{subMsg}";
            }
            // Trimming lets surrounding whitespace still match a case. The default text still
            // shows the untrimmed subCode.
            switch (subCode.Trim())
            {
                case "isv.invalid-parameter:buyer_nick":
                    return "用户不存在";
                case "isv.invalid-parameter:seller_nick":
                    return "参数：seller_nick无效，格式不对、非法值、越界等";
                case "isp.remote-service-timeout":
                    return "API调用远程服务超时";
                default:
                    return $"{code}，{msg}，{subCode}，{subMsg}";
            }
        }

        /// <summary>
        /// Loads one full trade through the backend endpoint instead of the TOP client. Each stage
        /// has its own failure message: transport, empty data, parse, TOP error, then decryption. A
        /// success carries the decrypted trade and an empty message.
        /// </summary>
        public Response<Top.Api.Domain.Trade> GetTaobaoTradeDetail(long tradeNo, BaseShop baseShop)
        {
            try
            {
                // The form sends the account token, the shop's session token (baseShop.Token, not
                // SessionKey), Ati, the public IP, the sub-account nick, and the trade number as a
                // decimal string.
                var request = new Dictionary<string, string>
                {
                    {"token", AppStatusService.Account.Token},
                    {"session_token", baseShop.Token},
                    {"ati", UserIdHelper.Ati},
                    {"user_ip", AppStatusService.PublicNetworkIP},
                    {"user_id", baseShop.SubTaobaoUserNick},
                    {"tid", tradeNo.ToString()}
                };
                var apiResult = ApiClientHttp.PostString("taotrade/get_full_info", request);
                if (!apiResult.Result)
                {
                    // A transport-level failure reports the backend's own code and message, not a
                    // TOP error.
                    return CreateResponse<Top.Api.Domain.Trade>(false, string.Format("code:{0} msg:{1}", apiResult.Code, apiResult.Msg));
                }
                if (string.IsNullOrWhiteSpace(apiResult.Data))
                {
                    return CreateResponse<Top.Api.Domain.Trade>(false, string.Format("未找到该订单:{0}", tradeNo));
                }
                // The backend returns scrambled text, so it must be unscrambled before the parser
                // can read it.
                var unConfusion = ConfusionHelper.UnConfusion(apiResult.Data);

                var result = AppStatusService.TaobaoOrderParse.Parse(unConfusion);

                if (result == null)
                {
                    return CreateResponse<Top.Api.Domain.Trade>(false, string.Format("解析淘宝订单出错:{0}", tradeNo));
                }

                // TOP errors are reported here only by SubErrCode. They are not mapped through
                // GetDeliveryTBAPIMsg.
                if (result.IsError)
                {
                    return CreateResponse<Top.Api.Domain.Trade>(false, string.Format("下载淘宝订单详情失败 SubErrCode:{0}", result.SubErrCode));
                }
                // Decryption uses baseShop.SessionKey, which is a different credential from the
                // Token sent in the request. A null result counts as a failure.
                var trade = DecryptTradeUtils.DecryptionTrade(result.Trade, baseShop.SessionKey);
                if (trade == null)
                {
                    return CreateResponse<Top.Api.Domain.Trade>(false, string.Format("解密订单出错:{0}", tradeNo));
                }
                return CreateResponse(true, trade, "");
            }
            catch (AggregateException ex)
            {
                // AggregateException has to be caught before Exception, because C# requires the
                // narrower type first. Both branches log and return the same kind of system-error
                // response.
                Logger.ErrorFormat("[TradeService.GetBatchFullTrades]{0}", ex);
                return CreateResponse<Top.Api.Domain.Trade>(false, $"系统错误:{ex.Message}");
            }
            catch (Exception ex)
            {
                Logger.ErrorFormat("[TradeService.GetTradeFullInfo]{0}", ex);
                return CreateResponse<Top.Api.Domain.Trade>(false, $"系统错误:{ex.Message}");
            }
        }

        /// <summary>
        /// Fetches one page of up to 50 sold trades for one buyer nick, with only tid, status,
        /// created and modified filled in. The index is passed through unchanged as PageNo.
        /// </summary>
        public Response<TradesSoldGetResponse> GetTradesByBuyer(BaseShop baseShop, int index,string buyer)
        {
            try
            {
                // A blank buyer is rejected before any API call is made.
                if (string.IsNullOrWhiteSpace(buyer))
                {
                    return CreateResponse<TradesSoldGetResponse>(false, "买家账号不能是空的");
                }
                // Every TOP call in this file attaches this logging context: the sub-account nick,
                // the public IP and Ati.
                var globalParams = new TopUseLogParams
                {
                    UserID = baseShop.SubTaobaoUserNick,
                    UserIP = AppStatusService.PublicNetworkIP,
                    Ati = UserIdHelper.Ati
                };
                TradesSoldGetRequest req = new TradesSoldGetRequest
                {
                    Fields = "tid, status, created, modified",
                    PageSize = 50,
                    PageNo = index,
                    BuyerNick = buyer,
                    UseHasNext = true
                };
                // The call runs under the shop's SessionKey. Transport failures surface as
                // exceptions, and API failures surface through rsp.IsError.
                TradesSoldGetResponse rsp = TBApi.TaobaoClient.Execute(req, baseShop.SessionKey, globalParams);

                if (rsp.IsError)
                {
                    // A null SubErrMsg is replaced with an empty string before mapping, so the
                    // joined message never contains a null field.
                    var msg = $"买家账号获取订单失败:{GetDeliveryTBAPIMsg(rsp.ErrCode, rsp.ErrMsg, rsp.SubErrCode, rsp.SubErrMsg ?? "")}";
                    return CreateResponse<TradesSoldGetResponse>(false, msg);
                }
                return CreateResponse(true, rsp, "");
            }
            catch (AggregateException ex)
            {
                Logger.ErrorFormat("[TradeService.GetTradesByBuyer.AggregateException]{0}", ex);
                return CreateResponse<TradesSoldGetResponse>(false, $"系统错误:{ex.Message}");
            }
            catch (Exception ex)
            {
                Logger.ErrorFormat("[TradeService.GetTradesByBuyer]{0}", ex);
                return CreateResponse<TradesSoldGetResponse>(false, $"系统错误:{ex.Message}");
            }
        }

        /// <summary>
        /// Loads many full trades in one backend call. tradeIds is passed through as-is under
        /// "tids". The call returns parsed responses plus the trade numbers the backend could not
        /// find.
        /// </summary>
        public Response<BatchFullInfo> GetBatchFullTrades(BaseShop baseShop, string tradeIds)
        {
            try
            {
                var request = new Dictionary<string, string>
                {
                    {"token", AppStatusService.Account.Token},
                    { "session_token",baseShop.Token},
                    { "ati",UserIdHelper.Ati},
                    { "user_ip" ,AppStatusService.PublicNetworkIP},
                    { "user_id" ,baseShop.SubTaobaoUserNick},
                    {"tids",tradeIds}
                };
                var apiResult = ApiClientHttp.PostString("taotrade/get_batch_full_info", request);
                if (!apiResult.Result)
                {
                    return CreateResponse<BatchFullInfo>(false, $"code:{apiResult.Code} msg:{apiResult.Msg}");
                }
                if (string.IsNullOrWhiteSpace(apiResult.Data))
                {
                    return CreateResponse<BatchFullInfo>(false, "未找到订单数据");
                }
                // The typed UnConfusion overload unscrambles the text and deserializes it into
                // GetBatchFullInfoResponse in one step. A null result is reported as a conversion
                // failure.
                var get = ConfusionHelper.UnConfusion<GetBatchFullInfoResponse>(apiResult.Data);

                if (get == null)
                {
                    return CreateResponse<BatchFullInfo>(false, "未找到订单数据转换");
                }
                var noFindTids = new List<long>();

                if (!string.IsNullOrWhiteSpace(get.NoFindTids))
                {

                    // NoFindTids is a comma-separated string, for example "123,456" becomes [123,
                    // 456]. An empty segment such as in "1,,2" makes long.Parse throw, and the
                    // general catch then fails the whole call.
                    var split = get.NoFindTids.Split(',');
                    if (split.Length > 0)
                    {
                        noFindTids.AddRange(split.Select(long.Parse));
                    }
                }
                // Each trade string is parsed on its own. Unlike GetTaobaoTradeDetail, the entries
                // are returned as parsed, with no null check, error check or decryption applied
                // here. A null TradeList throws and is caught below.
                var responses = get.TradeList.Select(trade =>
                {
                    var tempx = AppStatusService.TaobaoOrderParse.Parse(trade);

                    return tempx;
                }).ToList();
                // The parsed responses and the list of missing numbers are returned together, so
                // the caller can tell found trades from missing ones.
                var batchFullInfo = new BatchFullInfo
                {
                    TradeFullinfoGetResponses = responses,
                    NoFindTids = noFindTids
                };
                return CreateResponse(true, batchFullInfo, "");
            }
            catch (AggregateException ex)
            {
                Logger.ErrorFormat("[TradeService.GetBatchFullTrades]{0}", ex);
                return CreateResponse<BatchFullInfo>(false, $"系统错误:{ex.Message}");
            }
            catch (Exception ex)
            {
                Logger.ErrorFormat("[TradeService.GetBatchFullTrades]{0}", ex);
                return CreateResponse<BatchFullInfo>(false, $"系统错误:{ex.Message}");
            }
        }

        /// <summary>
        /// 在线物流
        /// </summary>
        /// <param name="trade"></param>
        /// <param name="baseShop"></param>
        /// <param name="isDemo"></param>
        /// <returns></returns>
        public Response<Shipping> LogisticsOfflineSendV2(Trade trade, BaseShop baseShop, bool isDemo = false)
        {
            // Ships the whole trade with alibaba.ascp offline send: one package holding the
            // carrier code and waybill number, with no per-item goods list. With isDemo set, it
            // also lists the sub-order numbers.
            try
            {
                var globalParams = new TopUseLogParams
                {
                    UserID = baseShop.SubTaobaoUserNick,
                    UserIP = AppStatusService.PublicNetworkIP,
                    Ati = UserIdHelper.Ati
                };
                // The trade id depends on the shop type. TBFX shops parse WuliuId and stop with an
                // error if it is not numeric. TB shops use TradeId. Any other shop type sends "0".
                long tid = 0;
                if (baseShop.ShopType == ShopType.TBFX)
                {
                    if (!long.TryParse(trade.WuliuId, out tid))
                    {
                        return CreateResponse<Shipping>(false, $"订单[{trade.TradeNo}]未匹配到天猫供销订单编号 发货失败");
                    }
                }
                if (baseShop.ShopType == ShopType.TB)
                {
                    tid = trade.TradeId;
                }
                var req = new AlibabaAscpLogisticsOfflineSendRequest
                {
                    Tid = tid.ToString()
                };
                // Two carrier codes are rewritten to "SF" before sending. This changes the
                // caller's Trade object, so the new CpCode stays after the call. A null CpCode
                // throws and ends in the catch.
                if (trade.CpCode.Equals("FENGWANG") || trade.CpCode.Equals("LE09252050"))
                {
                    trade.CpCode = "SF";
                }

                // The request takes a list of packages. Only one package, for the trade's single
                // waybill, is built here.
                List<AlibabaAscpLogisticsOfflineSendRequest.TopConsignPkgRequestDomain> objects =
                    new List<AlibabaAscpLogisticsOfflineSendRequest.TopConsignPkgRequestDomain>();
                var topConsign = new AlibabaAscpLogisticsOfflineSendRequest.TopConsignPkgRequestDomain
                {
                    CompanyCode = trade.CpCode,
                    OutSid = trade.DlyBillNo
                };
                objects.Add(topConsign);
                req.ConsignPkgs_ = objects;
                // SubTid is set only in this mode. It joins all order numbers, so orders "A1" and
                // "A2" give "A1,A2". A null Orders list leaves SubTid unset.
                if (isDemo)
                {
                    if (trade.Orders != null)
                    {
                        req.SubTid = string.Join(",", trade.Orders.Select(o => o.OrderNo));
                    }
                }
                var rsp = TBApi.TaobaoClient.Execute(req, baseShop.SessionKey, globalParams);

                if (rsp.IsError)
                {
                    // A sub-code containing the B98 marker gets a fixed delivery-type-mismatch
                    // message, and all other codes go through GetDeliveryTBAPIMsg. A null
                    // SubErrCode makes Contains throw, which lands in the catch.
                    string msg = rsp.SubErrCode.Contains("isv.logistics-online-service-error:B98")
                        ? $"订单{trade.TradeNo} 发货类型不匹配。如虚拟商品订单、家装类订单（仅能通过卖家后台页面发货） 发货失败 [在线下单]"
                        : $"订单{GetDeliveryTBAPIMsg(rsp.ErrCode, rsp.ErrMsg, rsp.SubErrCode, rsp.SubErrMsg ?? "")} 发货失败 [在线下单]";
                    return CreateResponse<Shipping>(false, msg);
                }
                // A response with no error flag but no Result is still treated as a failure.
                if (rsp.Result == null)
                {
                    return CreateResponse<Shipping>(false, "发货信息为空，发货失败");
                }
                // The Response flag comes from rsp.Result.Success, while the Shipping payload
                // always says IsSuccess true. The outcome is carried by the Response flag, not by
                // Shipping.IsSuccess.
                return CreateResponse(rsp.Result.Success, new Shipping
                {
                    IsSuccess = true,
                    Created = ""
                }, "");
            }
            catch (Exception ex)
            {
                Logger.Error($"[TradeService.LogisticsOnlineSend]:{ex}");
                return CreateResponse<Shipping>(false, $"系统错误:{ex.Message}");
            }
        }
        /// <summary>
        /// 在线物流
        /// </summary>
        /// <param name="trade"></param>
        /// <param name="baseShop"></param>
        /// <param name="isDemo"></param>
        /// <returns></returns>
        public Response<Shipping> LogisticsOfflineSend(Trade trade, BaseShop baseShop, bool isDemo = false)
        {
            // Ships item by item with alibaba.ascp offline send. It uses the same tid rules and
            // carrier rewrite as LogisticsOfflineSendV2, but adds a goods entry for every order.
            // With isDemo it can request a partial consign, marked per sub-order.
            try
            {
                var globalParams = new TopUseLogParams
                {
                    UserID = baseShop.SubTaobaoUserNick,
                    UserIP = AppStatusService.PublicNetworkIP,
                    Ati = UserIdHelper.Ati
                };
                long tid = 0;
                if (baseShop.ShopType == ShopType.TBFX)
                {
                    if (!long.TryParse(trade.WuliuId, out tid))
                    {
                        return CreateResponse<Shipping>(false, $"订单[{trade.TradeNo}]未匹配到天猫供销订单编号 发货失败");
                    }
                }
                if (baseShop.ShopType == ShopType.TB)
                {
                    tid = trade.TradeId;
                }
                if (trade.CpCode.Equals("FENGWANG") || trade.CpCode.Equals("LE09252050"))
                {
                    trade.CpCode = "SF";
                }

                List<AlibabaAscpLogisticsOfflineSendRequest.TopConsignPkgRequestDomain> objects =
                    new List<AlibabaAscpLogisticsOfflineSendRequest.TopConsignPkgRequestDomain>();
                var topConsign = new AlibabaAscpLogisticsOfflineSendRequest.TopConsignPkgRequestDomain
                {
                    CompanyCode = trade.CpCode,
                    OutSid = trade.DlyBillNo
                };
                // Each order in trade.Orders becomes one goods line under the single package.
                // Orders is read without a null check, so a null list throws and ends in the
                // catch.
                topConsign.Goods = new List<AlibabaAscpLogisticsOfflineSendRequest.TopConsignGoodsRequestDomain>();
                var consignStatus = new List<AlibabaAscpLogisticsOfflineSendRequest.ConsignStatusRequestDomain>();
                foreach (var order in trade.Orders)
                {
                    // For "COMBINE" orders the fields swap roles: SubTid takes ItemCode,
                    // CompItemId takes OrderNo and CompSkuId takes TaobaoSkuId. Other orders use
                    // OrderNo as SubTid and leave the comp ids empty.
                    var isCombine = order.ItemMeal == "COMBINE";
                    topConsign.Goods.Add(new AlibabaAscpLogisticsOfflineSendRequest.TopConsignGoodsRequestDomain
                    {
                        SubTid = isCombine ? order.ItemCode : order.OrderNo,
                        ItemType = 0,
                        Num = (long)order.DealCount,
                        CompItemId = isCombine ? order.OrderNo : "",
                        CompSkuId = isCombine ? order.TaobaoSkuId : ""
                    });
                    // This step reads and changes isDemo. Example: two origin orders waiting for
                    // shipment keep it true, and every non-combine order is marked IsPartConsign
                    // true. With one or zero waiting, the first non-combine order turns it false.
                    // That entry is marked false, and later orders add no status entries. If
                    // OriginOrders is null, isDemo stays true. Combine orders never add status
                    // entries.
                    if (isDemo && !isCombine)
                    {
                        if (trade.OriginOrders != null)
                        {
                            if (trade.OriginOrders.Count(os => os.Status == "WAIT_SELLER_SEND_GOODS") <= 1)
                            {
                                isDemo = false;
                            }
                        }
                        consignStatus.Add(new AlibabaAscpLogisticsOfflineSendRequest.ConsignStatusRequestDomain
                        {
                            SubTid = order.OrderNo,
                            IsPartConsign = isDemo
                        });
                    }
                }
                // The request is built after the loop so that ConsignType reflects isDemo after
                // any downgrade. Building it before the loop would send 1 even when the loop had
                // turned partial consign off.
                var req = new AlibabaAscpLogisticsOfflineSendRequest
                {
                    Tid = tid.ToString(),
                    ConsignType = isDemo ? 1 : 0
                };
                objects.Add(topConsign);
                req.ConsignPkgs_ = objects;
                // consignStatus can be empty, for example when isDemo is false or every order is a
                // combine order.
                req.ConsignStatus_ = consignStatus;
                var rsp = TBApi.TaobaoClient.Execute(req, baseShop.SessionKey, globalParams);

                if (rsp.IsError)
                {
                    // The error handling matches LogisticsOfflineSendV2: a fixed message for the
                    // B98 marker, mapped text for anything else, and a throw on a null SubErrCode
                    // that is caught below.
                    string msg = rsp.SubErrCode.Contains("isv.logistics-online-service-error:B98")
                        ? $"订单{trade.TradeNo} 发货类型不匹配。如虚拟商品订单、家装类订单（仅能通过卖家后台页面发货） 发货失败 [在线下单]"
                        : $"订单{GetDeliveryTBAPIMsg(rsp.ErrCode, rsp.ErrMsg, rsp.SubErrCode, rsp.SubErrMsg ?? "")} 发货失败 [在线下单]";
                    return CreateResponse<Shipping>(false, msg);
                }
                if (rsp.Result == null)
                {
                    return CreateResponse<Shipping>(false, "发货信息为空，发货失败");
                }
                // As in LogisticsOfflineSendV2, the outcome comes from rsp.Result.Success, and the
                // returned Shipping is a placeholder with Created empty.
                return CreateResponse(rsp.Result.Success, new Shipping
                {
                    IsSuccess = true,
                    Created = ""
                }, "");
            }
            catch (Exception ex)
            {
                Logger.Error($"[TradeService.LogisticsOnlineSend]:{ex}");
                return CreateResponse<Shipping>(false, $"系统错误:{ex.Message}");
            }
        }


        /// <summary>
        /// Marks a trade as shipped without logistics using LogisticsDummySendRequest. Only TB
        /// shops set the tid from TradeId, and other shop types send 0. Unlike the offline sends,
        /// it returns the Shipping object from the API response.
        /// </summary>
        public Response<Shipping> LogisticsDummySend(Trade trade, BaseShop baseShop)
        {
            try
            {
                var globalParams = new TopUseLogParams
                {
                    UserID = baseShop.SubTaobaoUserNick,
                    UserIP = AppStatusService.PublicNetworkIP,
                    Ati = UserIdHelper.Ati
                };
                long tid = 0;

                if (baseShop.ShopType == ShopType.TB)
                {
                    tid = trade.TradeId;
                }
                var req = new LogisticsDummySendRequest
                {
                    Tid = tid,
                };

                LogisticsDummySendResponse rsp = TBApi.TaobaoClient.Execute(req, baseShop.SessionKey, globalParams);

                if (rsp.IsError)
                {
                    // Errors are mapped through GetDeliveryTBAPIMsg with a 【Dly2TB】 prefix. There
                    // is no special case for B98 here.
                    string msg =
                        $"【Dly2TB】订单{GetDeliveryTBAPIMsg(rsp.ErrCode, rsp.ErrMsg, rsp.SubErrCode, rsp.SubErrMsg ?? "")} 发货失败 [无需物流]";

                    return CreateResponse<Shipping>(false, msg);
                }
                if (rsp.Shipping == null)
                {
                    return CreateResponse<Shipping>(false, "发货返回信息为空，发货失败");
                }
                // Both the Response flag and the payload come from rsp.Shipping. A Shipping that
                // reports IsSuccess false therefore gives a failed Response with an empty message.
                return CreateResponse(rsp.Shipping.IsSuccess, rsp.Shipping, "");
            }
            catch (Exception ex)
            {
                Logger.Error($"[TradeService.LogisticsOnlineSend]:{ex}");
                return CreateResponse<Shipping>(false, $"系统错误:{ex.Message}");
            }
        }
    }
}

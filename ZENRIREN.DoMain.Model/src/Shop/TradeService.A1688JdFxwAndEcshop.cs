/*
 * Fetches, lists and decrypts orders and related data for several sales channels on behalf of a
 * shop, and turns each outcome into a Response instead of letting exceptions escape. Most methods
 * build a string dictionary led by the signed-in account's token from AppStatusService and, where
 * needed, the shop's SessionKey. They post it to a named path through ApiClientHttp.PostString and
 * convert the returned Data with UnConfusion into a typed result. The JD methods go through
 * JdBaseClient.JdProxyClient, and the Douyin methods go through DouYinHttpClient. The methods do
 * not call one another and keep no state between calls beyond what AppStatusService and
 * TimeService already hold.
 */
using JdSdk;
using JdSdk.domain.secret;
using JdSdk.request.secret;
using JdSdk.response.secret;
using log4net;
using Newtonsoft.Json;
using ZENRIREN.DoMain.Infrastructure.Domain;
using ZENRIREN.DoMain.Infrastructure.JdClient;
using ZENRIREN.DoMain.Infrastructure.Response;
using ZENRIREN.DoMain.Infrastructure.Services;
using ZENRIREN.DoMain.Model.HttpClientService;
using ZENRIREN.DoMain.Model.Models;
using ZENRIREN.DoMain.Model.douyin;
using ZENRIREN.DoMain.Model.Utility;
using ZENRIREN.Utility;
using System;
using System.Collections.Generic;
using System.Globalization;


namespace ZENRIREN.DoMain.Model.Shop
{
    public partial class TradeService : BaseService
    {
        #region 阿里

        /// <summary>
        /// 获取一件代发订单
        /// </summary>
        /// <param name="baseShop"></param>
        /// <param name="tradeNo"></param>
        /// <returns></returns>
        public Response<SellerOrderResult> GetA1688Trade(BaseShop baseShop, string tradeNo)
        {
            // Every exception from building the request, posting it or parsing the reply is caught
            // below and returned as a failed response carrying the exception message, so callers
            // check Result on the returned response instead of catching.
            try
            {
                // baseShop is dereferenced while this dictionary is built, so a null shop is not
                // rejected by an argument check; it ends up in the generic catch as a 系统错误
                // failure.
                var paramArr = new Dictionary<string, string>
                {
                    {"token",AppStatusService.Account.Token },
                    {"access_token",baseShop.SessionKey },
                    {"order_id",tradeNo }
                };

                // PostString reports failure through Result, and in that case its Msg is passed
                // back to the caller unchanged.
                var response = ApiClientHttp.PostString("ali1688/get_seller_order_v2", paramArr);
                if (!response.Result)
                {
                    return CreateResponse<SellerOrderResult>(false, response.Msg);
                }
                // UnConfusion converts the Data payload into SellerOrderResult. A null conversion
                // is reported as the order not being found, not as an error.
                var detail = response.Data.UnConfusion<SellerOrderResult>();
                if (detail == null)
                {
                    return CreateResponse<SellerOrderResult>(false, "未查到订单数据");
                }
                // On success the whole SellerOrderResult is returned and no flag inside it is
                // checked, unlike the C2M single-order and decrypt calls below.
                return CreateResponse(true, detail);
            }
            catch (AggregateException ex)
            {
                // The AggregateException branch has to come before the general Exception branch,
                // because C# rejects a general catch placed ahead of a more specific one. This
                // branch logs GetErrorMsg, while the general branch logs the full exception.
                Logger.Error("[TradeService.AggregateException.GetA1688Trade]:" + ex.GetErrorMsg());
                return CreateResponse<SellerOrderResult>(false, "系统错误:" + ex.Message);
            }
            catch (Exception ex)
            {
                Logger.ErrorFormat("[TradeService.GetA1688Trade]:{0}", ex);
                return CreateResponse<SellerOrderResult>(false, "系统错误:" + ex.Message);
            }
        }

        /// <summary>
        /// 获取菜鸟1688C2M订单解密
        /// </summary>
        /// <param name="baseShop"></param>
        /// <param name="tradeNo"></param>
        /// <returns></returns>
        public Response<A1688C2MDecyrptResult> GetA1688C2MDecrypt(BaseShop baseShop, string tradeNo, string caid, string scene = "1005")
        {
            try
            {
                // caid and scene are forwarded as given, with no local validation; scene falls
                // back to "1005" only when the caller omits the argument.
                var paramArr = new Dictionary<string, string>
                {
                    {"token",AppStatusService.Account.Token },
                    {"access_token",baseShop.SessionKey },
                    {"order_id",tradeNo },
                    {"caid",caid },
                    {"scene",scene},
                };

                var response = ApiClientHttp.PostString("ali1688c2m/decyrpt_recevier", paramArr);
                if (!response.Result)
                {
                    return CreateResponse<A1688C2MDecyrptResult>(false, response.Msg);
                }
                // The reply here is a wrapper. It is checked for null, then for its success flag,
                // and only its inner result is handed back, so on success the caller never sees
                // the wrapper's error fields.
                var detail = response.Data.UnConfusion<A1688C2MDecyrptRecevierResult>();
                if (detail == null)
                {
                    return CreateResponse<A1688C2MDecyrptResult>(false, "未查到订单数据");
                }
                if (!detail.success)
                {
                    // A wrapper that parsed but reports success false becomes a failure whose
                    // message is the wrapper's error_message.
                    return CreateResponse<A1688C2MDecyrptResult>(false, detail.error_message);
                }
                return CreateResponse(true, detail.result);
            }
            catch (AggregateException ex)
            {
                Logger.ErrorFormat("[TradeService.AggregateException.GetA1688C2MDecypt]:{0}", ex.GetErrorMsg());
                return CreateResponse<A1688C2MDecyrptResult>(false, $"系统错误:{ex.Message}");
            }
            catch (Exception ex)
            {
                Logger.ErrorFormat("[TradeService.GetA1688C2MDecypt]:{0}", ex);
                return CreateResponse<A1688C2MDecyrptResult>(false, $"系统错误:{ex.Message}");
            }
        }

        /// <summary>
        /// 解密一件代发订单收货信息
        /// </summary>
        /// <param name="baseShop"></param>
        /// <param name="tradeNo"></param>
        /// <param name="caid"></param>
        /// <returns></returns>
        public Response<A1688DecryptResult> GetA1688Decrypt(BaseShop baseShop, string tradeNo, string caid)
        {
            try
            {
                var paramArr = new Dictionary<string, string>
                {
                    {"token",AppStatusService.Account.Token },
                    {"access_token",baseShop.SessionKey },
                    {"order_id",tradeNo },
                    {"caid",caid },
                };

                var response = ApiClientHttp.PostString("ali1688/decyrpt_recevier", paramArr);
                if (!response.Result)
                {
                    return CreateResponse<A1688DecryptResult>(false, response.Msg);
                }
                // In this call the success flag lives on the inner result, not on the wrapper. The
                // object returned on success is that inner result, with its success and
                // errorMessage fields still attached.
                var detail = response.Data.UnConfusion<A1688DecryptResponse>();
                // The null test on detail must come first, because the || stops before
                // detail.result is read when detail is null; a parsed wrapper without a result
                // also counts as not found.
                if (detail == null||detail.result==null)
                {
                    return CreateResponse<A1688DecryptResult>(false, "未查到订单数据");
                }
                if (!detail.result.success)
                {
                    return CreateResponse<A1688DecryptResult>(false, detail.result.errorMessage);
                }
                return CreateResponse(true, detail.result);
            }
            catch (AggregateException ex)
            {
                Logger.ErrorFormat("[TradeService.AggregateException.GetA1688Decrypt]:{0}", ex.GetErrorMsg());
                return CreateResponse<A1688DecryptResult>(false, $"系统错误:{ex.Message}");
            }
            catch (Exception ex)
            {
                Logger.ErrorFormat("[TradeService.GetA1688Decrypt]:{0}", ex);
                return CreateResponse<A1688DecryptResult>(false, $"系统错误:{ex.Message}");
            }
        }

        /// <summary>
        /// 保存卖家是否开通菜鸟电子面单
        /// </summary>
        /// <param name="baseShop"></param>
        /// <param name="channel"></param>
        /// <param name="ebillOpenStatus"></param>
        /// <returns></returns>
        public Response EbillOpenstatusSave(BaseShop baseShop, string channel, string ebillOpenStatus)
        {
            try
            {
                // channel and ebillOpenStatus are sent as raw strings, and nothing checks their
                // values before the call.
                var paramArr = new Dictionary<string, string>
                {
                    {"token",AppStatusService.Account.Token },
                    {"access_token",baseShop.SessionKey },
                    {"channel",channel },
                    {"ebillOpenStatus",ebillOpenStatus },
                };

                var response = ApiClientHttp.PostString("ali1688/ebill_openstatus_save", paramArr);
                if (!response.Result)
                {
                    return CreateResponse(false, response.Msg);
                }
                // There are two gates. First, result must be exactly true, so any other value
                // produces the "no data" message even if the reply carries a business error. Only
                // after that is code compared with "0", and a mismatch returns error_message.
                var detail = response.Data.UnConfusion<A1688OpenstatusResult>();
                if (detail == null|| detail.result !=true)
                {
                    return CreateResponse(false, "未查到卖家是否开通下游电子面单数据");
                }
                if (detail.code != "0")
                {
                    return CreateResponse(false, detail.error_message);
                }
                // detail.result is known to be true here, so this always produces a success with
                // an empty message.
                return CreateResponse(detail.result, "");
            }
            catch (AggregateException ex)
            {
                Logger.ErrorFormat("[TradeService.AggregateException.EbillOpenstatusSave]:{0}", ex.GetErrorMsg());
                return CreateResponse(false, $"系统错误:{ex.Message}");
            }
            catch (Exception ex)
            {
                Logger.ErrorFormat("[TradeService.EbillOpenstatusSave]:{0}", ex);
                return CreateResponse(false, $"系统错误:{ex.Message}");
            }
        }

        /// <summary>
        /// 获取同城直配订单
        /// </summary>
        /// <param name="baseShop"></param>
        /// <param name="tradeNo"></param>
        /// <returns></returns>
        public Response<A1688C2MTradeResult> GetA1688C2MTrade(BaseShop baseShop, string tradeNo)
        {
            try
            {
                var paramArr = new Dictionary<string, string>
                {
                    {"token",AppStatusService.Account.Token },
                    {"access_token",baseShop.SessionKey },
                    {"order_id",tradeNo }
                };

                var response = ApiClientHttp.PostString("ali1688c2m/get_seller_order", paramArr);
                if (!response.Result)
                {
                    return CreateResponse<A1688C2MTradeResult>(false, response.Msg);
                }
                var detail = response.Data.UnConfusion<A1688C2MTradeResult>();
                if (detail == null)
                {
                    return CreateResponse<A1688C2MTradeResult>(false, "未查到订单数据");
                }
                // A parsed reply whose success flag is false becomes a failure that carries its
                // error_message.
                if (!detail.success)
                {
                    return CreateResponse<A1688C2MTradeResult>(false, detail.error_message);
                }
                // The whole parsed object is returned, including its success flag and
                // error_message, whereas GetA1688C2MDecrypt unwraps and returns only the inner
                // result.
                return CreateResponse(true, detail);
            }
            catch (AggregateException ex)
            {
                Logger.ErrorFormat("[TradeService.AggregateException.GetA1688Trade]:{0}", ex.GetErrorMsg());
                return CreateResponse<A1688C2MTradeResult>(false, $"系统错误:{ex.Message}");
            }
            catch (Exception ex)
            {
                Logger.ErrorFormat("[TradeService.GetA1688Trade]:{0}", ex);
                return CreateResponse<A1688C2MTradeResult>(false, $"系统错误:{ex.Message}");
            }
        }

        /// <summary>
        ///  获取卖家同城直配订单
        /// </summary>
        /// <param name="sdate"></param>
        /// <param name="edate"></param>
        /// <param name="page"></param>
        /// <param name="pageSize"></param>
        /// <param name="status"></param>
        /// <param name="baseShop"></param>
        /// <returns></returns>
        public Response<A1688C2MResult> GetA1688C2MTrades(long sdate, long edate, int page, int pageSize, string status, BaseShop baseShop)
        {
            try
            {
                // Numeric values are formatted with the invariant culture, so the digits sent do
                // not depend on the machine's regional settings. status is lower-cased, for
                // example "WAIT_SELLER_SEND" becomes "wait_seller_send". A null status throws and
                // comes back as a 系统错误 failure. Nothing checks that sdate precedes edate or that
                // page and pageSize are positive.
                var paramArr = new Dictionary<string, string>
                {
                    {"token",AppStatusService.Account.Token },
                    {"access_token",baseShop.SessionKey },
                    {"create_end_time",edate.ToString(CultureInfo.InvariantCulture) },
                    {"create_start_time",sdate.ToString(CultureInfo.InvariantCulture) },
                    {"order_status",status.ToLower() },
                    {"page",page.ToString(CultureInfo.InvariantCulture) },
                    {"page_size",pageSize.ToString(CultureInfo.InvariantCulture) },
                };

                var response = ApiClientHttp.PostString("ali1688c2m/get_seller_order_list", paramArr);
                if (!response.Result)
                {
                    return CreateResponse<A1688C2MResult>(false, response.Msg);
                }
                // No flag inside the list result is checked. Only a null conversion is reported as
                // failure, so a reply that parses but holds no orders is still returned as a
                // success.
                var detail = response.Data.UnConfusion<A1688C2MResult>();
                if (detail == null)
                {
                    return CreateResponse<A1688C2MResult>(false, "未查到订单数据");
                }
                return CreateResponse(true, detail);
            }
            catch (AggregateException ex)
            {
                Logger.ErrorFormat("[TradeService.AggregateException.GetA1688Trades]:{0}", ex.GetErrorMsg());
                return CreateResponse<A1688C2MResult>(false, $"系统错误:{ex.Message}");
            }
            catch (Exception ex)
            {
                Logger.ErrorFormat("[TradeService.GetA1688Trades]:{0}", ex);
                return CreateResponse<A1688C2MResult>(false, $"系统错误:{ex.Message}");
            }
        }

        /// <summary>
        /// 获取一件代发订单列表
        /// </summary>
        /// <param name="sdate"></param>
        /// <param name="edate"></param>
        /// <param name="page"></param>
        /// <param name="pageSize"></param>
        /// <param name="status"></param>
        /// <param name="baseShop"></param>
        /// <returns></returns>
        public Response<SellerOrdersResult> GetA1688Trades(long sdate, long edate, int page, int pageSize,
            string status, BaseShop baseShop)
        {
            try
            {
                // The parameter set and formatting are the same as in GetA1688C2MTrades, and only
                // the path and result type differ. A change to the parameter layout of one method
                // does not carry over to the other.
                var paramArr = new Dictionary<string, string>
                {
                    {"token",AppStatusService.Account.Token },
                    {"access_token",baseShop.SessionKey },
                    {"create_end_time",edate.ToString(CultureInfo.InvariantCulture) },
                    {"create_start_time",sdate.ToString(CultureInfo.InvariantCulture) },
                    {"order_status",status.ToLower() },
                    {"page",page.ToString(CultureInfo.InvariantCulture) },
                    {"page_size",pageSize.ToString(CultureInfo.InvariantCulture) },
                };

                var response = ApiClientHttp.PostString("ali1688/get_seller_order_list_v2", paramArr);
                if (!response.Result)
                {
                    return CreateResponse<SellerOrdersResult>(false, response.Msg);
                }
                // As with the C2M list, a non-null SellerOrdersResult counts as success without
                // any inner flag being inspected.
                var detail = response.Data.UnConfusion<SellerOrdersResult>();
                if (detail == null)
                {
                    return CreateResponse<SellerOrdersResult>(false, "未查到订单数据");
                }
                return CreateResponse(true, detail);
            }
            catch (AggregateException ex)
            {
                Logger.ErrorFormat("[TradeService.AggregateException.GetA1688Trades]:{0}", ex.GetErrorMsg());
                return CreateResponse<SellerOrdersResult>(false, $"系统错误:{ex.Message}");
            }
            catch (Exception ex)
            {
                Logger.ErrorFormat("[TradeService.GetA1688Trades]:{0}", ex);
                return CreateResponse<SellerOrdersResult>(false, $"系统错误:{ex.Message}");
            }
        }
        #endregion 
        #region 京东

        public Response<VoucherData> JingDongJosVoucherInfoGet(string accessToken)
        {
            try
            {
                // A blank or whitespace token is rejected here, before any request is built or
                // sent.
                if (string.IsNullOrWhiteSpace(accessToken))
                {
                    return CreateResponse<VoucherData>(false, "accessToken 不能是空的");
                }
                var request = new JosVoucherInfoGetRequest
                {
                    AccessToken = accessToken,
                };
                // The time held by TimeService is passed with the request instead of the local
                // clock. The SDK response reports errors through IsError.
                var response = JdBaseClient.JdProxyClient.Execute(request, accessToken, TimeService.ServerTime);
                if (response.IsError)
                {
                    // SDK-level errors are returned with ZhErrMsg embedded after the 获取凭证发生错误
                    // prefix.
                    return CreateResponse<VoucherData>(false, string.Format("获取凭证发生错误:{0}", response.ZhErrMsg));
                }
                if (response.Response == null)
                {
                    return CreateResponse<VoucherData>(false, "凭证数据是空的，请重新尝试");
                }
                // Only the Data part of the payload is returned. A non-null Response whose Data is
                // null still produces a success.
                return CreateResponse(true, response.Response.Data);
            }
            catch (Exception ex)
            {
                // This catch returns a fixed 系统异常! message without ex.Message, and there is no
                // separate AggregateException branch as in the proxy-based methods.
                Logger.ErrorFormat("【TradeService.JingDongJosVoucherInfoGet】{0}", ex);
                return CreateResponse<VoucherData>(false, "系统异常!");
            }
        }

        public Response<JingdongJosMasterKeyGetResponce> JingDongJosMasterKeyGet(int ver, string tid, string accessToken, string key)
        {
            try
            {
                if (string.IsNullOrWhiteSpace(accessToken))
                {
                    return CreateResponse<JingdongJosMasterKeyGetResponce>(false, "accessToken 不能是空的");
                }
                // The timestamp is read once and reused for both the signed text and the Ts field,
                // so the two always agree. Reading ServerTime twice could yield different
                // milliseconds and a signature that no longer matches the sent fields.
                var ts = TimeParse.ToTimeStampMilliseconds(TimeService.ServerTime);
                // The signed text depends on how MasterKey serializes, meaning its property names
                // and their declared order. It does not depend on the order written in this
                // initializer, so changing MasterKey changes every signature.
                var text = JsonConvert.SerializeObject(new MasterKey { sdk_ver = ver, ts = ts, tid = tid });
                // key is used only as the HMAC-SHA256 secret for the signature and is not itself
                // placed in the request; ver, ts and tid travel alongside the signature as Sig.
                var sign = ZENRIREN.Utility.Cryp.HMACSHA256(text, key);

                var request = new JosMasterKeyGetRequest
                {
                    SdkVer = ver,
                    Ts = ts,
                    Tid = tid,
                    Sig = sign
                };
                // Execute receives a fresh ServerTime value, separate from ts above, so only the
                // signed fields are tied to the earlier reading.
                var response = JdBaseClient.JdProxyClient.Execute(request, accessToken, TimeService.ServerTime);
                if (response.IsError)
                {
                    return CreateResponse<JingdongJosMasterKeyGetResponce>(false, string.Format("获取凭证发生错误:{0}", response.ZhErrMsg));
                }
                // An error-free response that lacks JingdongJosMasterKeyGetResponce is still a
                // failure. On success that inner object is returned whole.
                if (response.JingdongJosMasterKeyGetResponce == null)
                {
                    return CreateResponse<JingdongJosMasterKeyGetResponce>(false, "凭证数据是空的，请重新尝试");
                }
                return CreateResponse(true, response.JingdongJosMasterKeyGetResponce);
            }
            catch (Exception ex)
            {
                Logger.ErrorFormat("【TradeService.JingDongJosVoucherInfoGet】{0}", ex);
                return CreateResponse<JingdongJosMasterKeyGetResponce>(false, "系统异常!");
            }
        }

        #endregion 

        #region 万象
        /// <summary>
        /// 获取外部平台订单列表
        /// </summary>
        /// <param name="sModified"></param>
        /// <param name="eModified"></param>
        /// <param name="page"></param>
        /// <param name="shop"></param>
        /// <returns></returns>
        public Response<FxwTrades> GetFxwTrades(long sModified, long eModified, int page, BaseShop shop)
        {
            try
            {
                // The signed-in YunQi info and its Data are required up front, because the seller
                // id below can fall back to Data.PassportUid.
                if (AppStatusService.YunQiInfo == null || AppStatusService.YunQiInfo.Data == null)
                {
                    return CreateResponse<FxwTrades>(false, "请登录云起账号后再尝试下载");
                }

                // A zero SellerId is replaced by the YunQi PassportUid. For example, SellerId
                // 12345 sends "12345", and SellerId 0 sends PassportUid as is.
                var sellerId = shop.SellerId == 0 ? AppStatusService.YunQiInfo.Data.PassportUid : shop.SellerId.ToString();
                // sModified and eModified are sent unchanged, in whatever unit the caller used,
                // and no page size is sent.
                var paramArr = new Dictionary<string, string>
                {
                    {"token",AppStatusService.Account.Token },
                    {"api_url",shop.ShopUrl },
                    {"shopex_id",sellerId },
                    {"start_time",sModified.ToString(CultureInfo.InvariantCulture) },
                    {"end_time",eModified.ToString(CultureInfo.InvariantCulture) },
                    {"page_index",page.ToString(CultureInfo.InvariantCulture) },
                };

                var response = ApiClientHttp.PostString("fxw/get_trade_ids", paramArr);
                if (!response.Result)
                {
                    // On this channel, failure messages pass through StringUniCode before they are
                    // returned, unlike the 1688 and ecshop paths, which pass Msg through
                    // unchanged.
                    return CreateResponse<FxwTrades>(false, response.Msg.StringUniCode());
                }
                var trade = response.Data.UnConfusion<FxwTrades>();
                if (trade == null)
                {
                    return CreateResponse<FxwTrades>(false, "未查到订单数据");
                }
                return CreateResponse(true, trade);
            }
            catch (AggregateException ex)
            {
                Logger.Error("[TradeService.AggregateException.GetFxwTrades]:" + ex.GetErrorMsg());
                return CreateResponse<FxwTrades>(false, "系统错误:" + ex.Message);
            }
            catch (Exception ex)
            {
                Logger.ErrorFormat("[TradeService.GetFxwTrades]:{0}", ex);
                return CreateResponse<FxwTrades>(false, "系统错误:" + ex.Message);
            }
        }

        /// <summary>
        /// 获取外部平台订单详情
        /// </summary>
        /// <param name="shop"></param>
        /// <param name="tradeNo"></param>
        /// <returns></returns>
        public Response<FxwTrades> GetFxwTrade(BaseShop shop, string tradeNo)
        {
            try
            {
                // This uses the same seller-id fallback as GetFxwTrades, but without the YunQiInfo
                // check first. When SellerId is 0 and YunQiInfo or its Data is null, the
                // dereference throws and the catch returns a 系统错误 failure.
                var sellerId = shop.SellerId == 0 ? AppStatusService.YunQiInfo.Data.PassportUid : shop.SellerId.ToString();
                var paramArr = new Dictionary<string, string>
                {
                    {"token",AppStatusService.Account.Token },
                    {"api_url",shop.ShopUrl },
                    {"shopex_id",sellerId },
                    {"tids",tradeNo },
                };

                var response = ApiClientHttp.PostString("fxw/get_trade_details", paramArr);
                if (!response.Result)
                {
                    return CreateResponse<FxwTrades>(false, response.Msg.StringUniCode());
                }
                // The single-trade query sends tradeNo as tids and parses the reply into the same
                // FxwTrades type as the list query. Only a null conversion counts as not found.
                var detail = response.Data.UnConfusion<FxwTrades>();
                if (detail == null)
                {
                    return CreateResponse<FxwTrades>(false, "未查到订单数据");
                }
                return CreateResponse(true, detail);
            }
            catch (AggregateException ex)
            {
                Logger.Error("[TradeService.AggregateException.GetFxwTrade]:" + ex.GetErrorMsg());
                return CreateResponse<FxwTrades>(false, "系统错误:" + ex.Message);
            }
            catch (Exception ex)
            {
                Logger.ErrorFormat("[TradeService.GetFxwTrade]:{0}", ex);
                return CreateResponse<FxwTrades>(false, "系统错误:" + ex.Message);
            }
        }

        #endregion 

        #region 天猫ec

        /// <summary>
        /// 获取一个ecshop订单
        /// </summary>
        /// <param name="toNodeId"></param>
        /// <param name="startCreated"></param>
        /// <param name="tradeNo"></param>
        /// <returns></returns>
        public Response<MatrixTrades> GetEcshopTrade(long toNodeId, string fromType, DateTime startCreated, string tradeNo)
        {
            try
            {

                // No shop session key is sent on this channel; the target is given only by
                // toNodeId and fromType. startCreated goes through TimeParse.ToTimeStamp, a
                // different helper from the millisecond one used for the JD signature.
                var paramArr = new Dictionary<string, string>
                {
                    {"token",AppStatusService.Account.Token },
                    {"to_node_id",toNodeId.ToString(CultureInfo.InvariantCulture) },
                    {"from_type",fromType },
                    {"created",TimeParse.ToTimeStamp(startCreated).ToString(CultureInfo.InvariantCulture) },
                    {"tid",tradeNo },
                };

                var response = ApiClientHttp.PostString("matrix/get_trade", paramArr);
                if (!response.Result)
                {
                    return CreateResponse<MatrixTrades>(false, response.Msg);
                }
                // A non-null MatrixTrades is returned as success, and no flag inside it is
                // checked.
                var detail = response.Data.UnConfusion<MatrixTrades>();
                if (detail == null)
                {
                    return CreateResponse<MatrixTrades>(false, "未查到订单数据");
                }
                return CreateResponse(true, detail);
            }
            catch (AggregateException ex)
            {
                Logger.ErrorFormat("[TradeService.AggregateException.GetEcshopTrade]:{0}", ex.GetErrorMsg());
                return CreateResponse<MatrixTrades>(false, $"系统错误:{ex.Message}");
            }
            catch (Exception ex)
            {
                Logger.ErrorFormat("[TradeService.GetEcshopTrade]:{0}", ex);
                return CreateResponse<MatrixTrades>(false, $"系统错误:{ex.Message}");
            }
        }

        /// <summary>
        /// 获取ecshop订单列表
        /// </summary>
        /// <param name="toNodeId"></param>
        /// <param name="fromType"></param>
        /// <param name="startCreated"></param>
        /// <param name="endCreated"></param>
        /// <param name="pageIndex"></param>
        /// <param name="pageSize"></param>
        /// <returns></returns>
        public Response<MatrixTradeListResponse> GetEcShopTrades(long toNodeId, string fromType, DateTime startCreated, DateTime endCreated, int pageIndex, int pageSize)
        {
            try
            {
                // startCreated and endCreated are each converted with ToTimeStamp. Nothing checks
                // that start precedes end or that pageIndex and pageSize are positive, so such
                // values reach the remote call as they are.
                var paramArr = new Dictionary<string, string>
                {
                    {"token",AppStatusService.Account.Token },
                    {"to_node_id",toNodeId.ToString(CultureInfo.InvariantCulture) },
                    {"from_type",fromType },
                    {"start_created",TimeParse.ToTimeStamp(startCreated).ToString(CultureInfo.InvariantCulture) },
                    {"end_created",TimeParse.ToTimeStamp(endCreated).ToString(CultureInfo.InvariantCulture) },
                    {"page_index",pageIndex.ToString(CultureInfo.InvariantCulture) },
                    {"page_size",pageSize.ToString(CultureInfo.InvariantCulture) },
                };

                var response = ApiClientHttp.PostString("matrix/get_trades", paramArr);
                if (!response.Result)
                {
                    return CreateResponse<MatrixTradeListResponse>(false, response.Msg);
                }
                // The list reply is parsed into MatrixTradeListResponse, and a null conversion is
                // the only case reported as missing data.
                var detail = response.Data.UnConfusion<MatrixTradeListResponse>();
                if (detail == null)
                {
                    return CreateResponse<MatrixTradeListResponse>(false, "未查到订单数据");
                }
                return CreateResponse(true, detail);
            }
            catch (AggregateException ex)
            {
                Logger.Error("[TradeService.AggregateException.GetEcShopTrades]:" + ex.GetErrorMsg());
                return CreateResponse<MatrixTradeListResponse>(false, "系统错误:" + ex.Message);
            }
            catch (Exception ex)
            {
                Logger.ErrorFormat("[TradeService.GetEcShopTrades]:{0}", ex);
                return CreateResponse<MatrixTradeListResponse>(false, "系统错误:" + ex.Message);
            }
        }
        #endregion

        #region 抖音
        /// <summary>
        /// 获取抖音订单退款处理详情
        /// </summary>
        /// <param name="accessToken"></param>
        /// <param name="tradeNo"></param>
        /// <returns></returns>
        public Response<DouYinRefundProcessData> GetRefundProcessDetail(string accessToken, string tradeNo)
        {
            try
            {
                // DoExecute sends the request and parses the reply as RefundProcessDetailResult. A
                // null reply is reported as an empty result rather than raised.
                var response = DouYinHttpClient.DoExecute<RefundProcessDetailResult>(new DouYinRefundProcessDetailRequest
                {
                    AccessToken = accessToken,
                    TradeNo = tradeNo
                });

                if (response == null)
                {
                    return CreateResponse<DouYinRefundProcessData>(false, "获取抖音售后订单结果为空，请重新尝试");
                }
                // Only code 10000 counts as success. Any other code returns sub_code and sub_msg
                // joined with no separator, so sub_code "A1" and sub_msg "bad" give "A1bad".
                if (response.code != 10000)
                {
                    return CreateResponse<DouYinRefundProcessData>(false, $"{response.sub_code}{response.sub_msg}");
                }
                return CreateResponse(true, response.data);

            }
            catch (Exception ex)
            {
                // A single Exception catch covers everything here, including AggregateException,
                // and it logs GetErrorMsg instead of the full exception.
                Logger.ErrorFormat("[TradeService.GetRefundProcessDetail]:{0}", ex.GetErrorMsg());
                return CreateResponse<DouYinRefundProcessData>(false, $"系统错误:{ex.Message}");
            }
        }

        /// <summary>
        /// 获取抖音订单详情
        /// </summary>
        /// <param name="tradeNo"></param>
        /// <returns></returns>
        public Response<DouyinTradeDetailResult> GetDouyinOrderDetail(string accessToken, string tradeNo)
        {
            try
            {
                // accessToken is passed without the blank check that the JD methods perform, so an
                // empty token is left for the remote side to reject.
                var request = new DouYinOrderDetailRequest();
                request.AccessToken = accessToken;
                // TrimEnd strips every trailing 'A', so "6912345A" becomes "6912345" and "12AA"
                // becomes "12". A null tradeNo throws here and comes back as a 系统错误 failure.
                request.TradeNo = tradeNo.TrimEnd('A');
                var response = DouYinHttpClient.DoExecute<DouyinTradeDetailResponse>(request);
                if (response == null)
                {
                    return CreateResponse<DouyinTradeDetailResult>(false, "获取抖音订单结果为空，请重新尝试");
                }
                // This follows the same rule as the refund query: code 10000 is success, and any
                // other code fails with sub_code followed directly by sub_msg.
                if (response.code != 10000)
                {
                    return CreateResponse<DouyinTradeDetailResult>(false, $"{response.sub_code}{response.sub_msg}");
                }
                // Only response.data is returned, and the envelope holding code and messages is
                // dropped on success.
                return CreateResponse(true, response.data);

            }
            catch (Exception ex)
            {
                Logger.ErrorFormat("[TradeService.GetDouyinTrade]:{0}", ex.GetErrorMsg());
                return CreateResponse<DouyinTradeDetailResult>(false, $"系统错误:{ex.Message}");
            }
        }
        #endregion
    }
}

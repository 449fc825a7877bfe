/*
 * Wraps outbound calls to several carriers, platforms and services: an SF waybill lookup, an ad
 * fetch, two signed Alibaba audit-log posts, a trade summary push to a big-screen statistics
 * endpoint, and shipping or binding requests for cloud mall, Matrix, Fxw and Douyin shops. Each
 * public method builds a request from its arguments, the trade or shop, and global state in
 * AppStatusService (account token, public IP, YunQi node data). It sends the request through a
 * dedicated client and turns the outcome into a Response. Exceptions are caught inside each method
 * and returned as failed Responses, so callers check IsSuccess rather than catching.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Globalization;
using System.Linq;
using Newtonsoft.Json;
using ZENRIREN.DoMain.Infrastructure.Domain;
using ZENRIREN.DoMain.Infrastructure.Response;
using ZENRIREN.DoMain.Infrastructure.Services;
using ZENRIREN.DoMain.Model.douyin;
using ZENRIREN.DoMain.Model.Enum;
using ZENRIREN.DoMain.Model.Helper;
using ZENRIREN.DoMain.Model.HttpClientService;
using static ZENRIREN.DoMain.Model.HttpClientService.TBApi;
using ZENRIREN.DoMain.Model.Models;
using ZENRIREN.DoMain.Model.mall;
using ZENRIREN.DoMain.Model.SF;
using ZENRIREN.DoMain.Model.Utility;
using ZENRIREN.Utility;
using Top.Api;
using Top.Api.Util;

namespace ZENRIREN.DoMain.Model.Shop
{
    public partial class ShopService : BaseService
    {
        #region 顺丰

        /// <summary>
        /// Asks SF for the waybill number of the given trade, using the credentials in
        /// template.SFSetting. It then stamps that number on every trade in trades and saves each
        /// one. Checks run in order: template, template type, trade and collection, then SFSetting.
        /// A null template is therefore reported before a null trade.
        /// </summary>
        public Response SFWayBillNoSearch(Trade trade, ObservableCollection<Trade> trades, Template template)
        {
            try
            {
                if (template == null)
                {
                    return CreateResponse(false, "订单模板不得为空");
                }
                if (template.MdType != MdType.顺丰)
                {
                    return CreateResponse(false, "模板不是顺丰丰桥模板");
                }
                if (trade == null || trades == null || trades.Count == 0)
                {
                    return CreateResponse(false, "订单不得为空");
                }
                // Any '#' separator in TradeNo is replaced by a comma, e.g. "1001#1002" becomes
                // "1001,1002". The rewritten value stays on the trade even if a later check fails,
                // and it is sent as OrderId.
                if (trade.TradeNo.Contains("#"))
                {
                    trade.TradeNo = trade.TradeNo.Replace("#", ",");
                }
                if (template.SFSetting == null)
                {
                    return CreateResponse(false, "配置文件不是能空的");
                }
                var request = new SFWaybillNoSearchRequest
                {
                    OrderId = trade.TradeNo,
                    KeyWords = template.SFSetting.CheckCode,
                    Head = template.SFSetting.CustomerCode
                };
                var response = SFHttpClient.DoExecute<SFWaybillNoSearchResponse>(request);
                // A transport or service error is checked before the body, so its message is
                // returned instead of the generic "no waybill" text.
                if (response.Error != null)
                {
                    return CreateResponse(false, response.Error.Message);
                }
                if (response.Body == null || response.Body.OrderResponse == null)
                {
                    return CreateResponse(false, "未获取到电子面单信息");
                }
                // CpCode is set only on the lead trade. The loop below copies DlyBillNo,
                // TemplateName and Logistics, but not CpCode.
                trade.DlyBillNo = response.Body.OrderResponse.Mailno;
                trade.CpCode = template.CpCode;
                // Each trade has IsError cleared and is saved on its own. A failed save is only
                // logged, the loop goes on, and the method still returns success.
                foreach (var singletrade in trades)
                {
                    singletrade.IsError = false;
                    singletrade.DlyBillNo = trade.DlyBillNo;
                    singletrade.TemplateName = trade.TemplateName;
                    singletrade.Logistics = trade.Logistics;
                    Response sresponse = UpdateDlyBillNoTrade(singletrade);  //保存
                    if (!sresponse.IsSuccess)
                    {
                        Logger.ErrorFormat("[保存订单失败]{0}", sresponse.Message);
                    }
                }
                return CreateResponse(true, "");
            }
            catch (Exception exception)
            {
                Logger.Error(string.Format("[ShopService.SFWayBillNoSearch]:{0}", exception));
                return CreateResponse(false, string.Format("系统错误(2):{0}", exception.Message));
            }
        }

        #endregion

        #region 广告

        /// <summary>
        /// 获取淘大广告
        /// </summary> 
        public Response<SystemTip> GetTaoDaAd()
        {
            // Posts the account token to system/get_tao_up_ad. On success, the Data string is
            // turned into a SystemTip by ConfusionHelper.UnConfusion. A null Account throws inside
            // the try and becomes a failed Response.
            try
            {
                var parmas = new Dictionary<string, string>
                {
                    {"token", AppStatusService.Account.Token}
                };
                
                var result = ApiClientHttp.PostString("system/get_tao_up_ad", parmas);
                if (!result.Result)
                {
                    // A server-side failure reports both the code and the message, e.g.
                    // "code:500,msgxxx", since the format has no separator after "msg".
                    return CreateResponse<SystemTip>(false, string.Format("code:{0},msg{1}", result.Code, result.Msg));
                }
                var response = ConfusionHelper.UnConfusion<SystemTip>(result.Data);
                return CreateResponse(result.Result, response, "");
            }
            catch (AggregateException aggregateException)
            {
                Logger.ErrorFormat("GetTaoDaAd:{0}", aggregateException);
                return CreateResponse<SystemTip>(false, string.Format("系统错误(2):{0}", aggregateException.Message));
            }
            catch (Exception exception)
            {
                Logger.ErrorFormat("GetTaoDaAd:{0}", exception);
                return CreateResponse<SystemTip>(false, string.Format("系统错误:{0}", exception.Message));
            }
        }
        #endregion

        #region 阿里日志


        /// <summary>
        /// 淘大日志
        /// </summary>
        public Response SendDecryptLog(AlibabaDecryptInfo alibabaDecryptInfo)
        {
            // Sends one decrypt audit record to DecryptUrl. Missing Ati, SubTaobaoUserNick or
            // public IP throws inside the try. The catch logs only the message and returns it as a
            // failed Response. A null alibabaDecryptInfo also ends there, through a
            // NullReferenceException.
            try
            {
                string userIp = AppStatusService.PublicNetworkIP;
                if (string.IsNullOrWhiteSpace(UserIdHelper.Ati))
                {
                    throw new Exception("Ati为空!");
                }
                if (string.IsNullOrWhiteSpace(alibabaDecryptInfo.SubTaobaoUserNick))
                {
                    throw new Exception("SubTaobaoUserNick为空!");
                }
                if (string.IsNullOrWhiteSpace(userIp))
                {
                    throw new Exception("ip地址为空!");
                }
                WebUtils webUtils = new WebUtils();
                // decryptTime, logTime and time each come from their own read of
                // TimeService.ServerTime, converted to milliseconds by
                // TdlAliLogHelper.DateTimeToMs. They are formatted invariantly so the digits do
                // not depend on the machine culture.
                TopDictionary parameters = new TopDictionary
                {
                    {"appKey", "YOUR_APP_KEY"},
                    {"appName", "淘打"},
                    {"topAppKey", "YOUR_TOP_APP_KEY"},
                    {"userId", alibabaDecryptInfo.SubTaobaoUserNick},
                    {"userIp", userIp},
                    {"ati", UserIdHelper.Ati},
                    {
                        "decryptTime", TdlAliLogHelper.DateTimeToMs(TimeService.ServerTime).ToString(CultureInfo.InvariantCulture)
                    },
                    {
                        "logTime", TdlAliLogHelper.DateTimeToMs(TimeService.ServerTime).ToString(CultureInfo.InvariantCulture)
                    },
                    {
                        "time", TdlAliLogHelper.DateTimeToMs(TimeService.ServerTime).ToString(CultureInfo.InvariantCulture)
                    },
                    {"action", alibabaDecryptInfo.Action},
                    {"orderId", alibabaDecryptInfo.OrderId},
                    {"topRequestId", alibabaDecryptInfo.RequestId},
                    {"url", APIUrl},
                };
                // The sign is computed from the dictionary as filled so far, so it must be added
                // after every other entry. An entry added later would not be part of the signed
                // set.
                parameters.Add("sign", TdlAliLogHelper.GetSign(parameters));
                string rspText = webUtils.DoPost(DecryptUrl, parameters);
                // Only the exact result "fail" counts as failure; any other value is treated as
                // success. A null rsp or rsp.result throws and is turned into a failed Response by
                // the catch.
                AlibabaResult rsp = JsonConvert.DeserializeObject<AlibabaResult>(rspText);
                if (rsp.result.Equals("fail"))
                {
                    Logger.ErrorFormat("[TdlAliLogServices.SendDecryptLog]:{0}", rsp.errMsg);
                }
                return rsp.result.Equals("fail") ? CreateResponse(false, rsp.errMsg) : CreateResponse(true, "");
            }
            catch (Exception exception)
            {
                Logger.ErrorFormat("[TdlAliLogServices.SendDecryptLog]:{0}", exception.Message);
                return CreateResponse(false, exception.Message);
            }
        }



        /// <summary>
        /// 下载日志
        /// </summary>
        public Response SendDownTradesLog(AlibabaLogInfo alibabaLogInfo)
        {
            // Sends one trade-download audit record to OrderUrl, following the same validation and
            // signing sequence as SendDecryptLog. The url field is APIUrl with alibabaLogInfo.Url
            // appended. Unlike the decrypt log, a "fail" result is returned without being logged.
            try
            {
                string userIp = AppStatusService.PublicNetworkIP;
                if (string.IsNullOrWhiteSpace(UserIdHelper.Ati))
                {
                    throw new Exception("Ati为空!");
                }
                if (string.IsNullOrWhiteSpace(alibabaLogInfo.SubTaobaoUserNick))
                {
                    throw new Exception("SubTaobaoUserNick为空!");
                }
                if (string.IsNullOrWhiteSpace(userIp))
                {
                    throw new Exception("ip地址为空!");
                }
                WebUtils webUtils = new WebUtils();
                TopDictionary parameters = new TopDictionary
                {

                    {"userId", alibabaLogInfo.SubTaobaoUserNick},
                    {"userIp", userIp},
                    {"ati", UserIdHelper.Ati},
                    {"topAppKey", "YOUR_TOP_APP_KEY"},
                    {"appKey", "YOUR_APP_KEY"},
                    {"appName", "淘打"},
                    {"url", APIUrl + alibabaLogInfo.Url},
                    {"tradeIds", alibabaLogInfo.TradeIds},
                    {"operation", alibabaLogInfo.Operation},
                    {"time", TdlAliLogHelper.DateTimeToMs(TimeService.ServerTime).ToString(CultureInfo.InvariantCulture)}
                };
                // The sign must be the last entry added, for the same reason as in SendDecryptLog.
                parameters.Add("sign", TdlAliLogHelper.GetSign(parameters));
                string rspText = webUtils.DoPost(OrderUrl, parameters);
                AlibabaResult rsp = JsonConvert.DeserializeObject<AlibabaResult>(rspText);
                return rsp.result.Equals("fail") ? CreateResponse(false, rsp.errMsg) : CreateResponse(true, "");
            }
            catch (Exception exception)
            {
                // Only exception.Message is logged here, so the stack trace is not kept.
                Logger.ErrorFormat("[TdlAliLogServices.UploadDownTradesLogV2]:{0}", exception.Message);
                return CreateResponse(false,exception.Message);
            }
        }

        #endregion

        #region 大屏统计

        /// <summary>
        /// Maps a ShopType to the platform label the big-screen endpoint expects, e.g. ShopType.PDD
        /// gives "pinduoduo". Any type not listed falls to the default and is labelled "360buy",
        /// the same as JD.
        /// </summary>
        private string ConverterBigScreenShopType(ShopType shopType)
        {
            switch (shopType)
            {
                case ShopType.YZ:
                    return "youzan";
                case ShopType.PDD:
                    return "pinduoduo";
                case ShopType.JD:
                    return "360buy";
                case ShopType.MGJ:
                    return "mogujie";
                case ShopType.A1688:
                    return "alibaba";
                default:
                    return "360buy";
            }
        }

        /// <summary>
        /// Builds one BigScreenTradeInfo per trade and posts them all as a single JSON body. A null
        /// or empty list fails before any request is sent. A null baseShop throws inside the
        /// lambda, and the catch turns that into a failure.
        /// </summary>
        public Response SendBigScreen(List<Trade> trades, BaseShop baseShop)
        {
            try
            {
                if (trades == null || !trades.Any())
                {
                    return CreateResponse(false, "订单数据是空的");
                }
                var bigScreenInfos = new BigScreenInfos {data = new List<BigScreenTradeInfo>()};
                trades.ForEach(trade =>
                {
                    // Times are written as "yyyy-MM-dd HH:mm:ss" in 24-hour form. payed_fee is
                    // taken from SellerRecvRefund, and cid is always sent empty.
                    var bigScreenData = new BigScreenTradeInfo
                    {
                        shop_name = baseShop.ShopIdent,
                        created = trade.CreatedTime.ToString("yyyy-MM-dd HH:mm:ss"),
                        cid = "",
                        province = trade.ReceiverState,
                        payed_fee = trade.SellerRecvRefund,
                        tid = trade.TradeNo,
                        modified = trade.LastUpdateTime.ToString("yyyy-MM-dd HH:mm:ss"),
                        platform = ConverterBigScreenShopType(baseShop.ShopType)
                    };
                    bigScreenInfos.data.Add(bigScreenData);
                }
                    );
                var result = BigScreenClientHttp.Post(JsonConvert.SerializeObject(bigScreenInfos));
                // Success means the reply contains "ok" anywhere, e.g. "{\"status\":\"ok\"}". An
                // empty reply, or one without "ok", is returned as the failure message.
                if (!string.IsNullOrWhiteSpace(result) && result.Contains("ok"))
                {
                    return CreateResponse(true, "");
                }
                return CreateResponse(false, result);
            }
            catch (Exception exception)
            {
                Logger.ErrorFormat("[SendBigScreen]{0}", exception);
                return CreateResponse(false, exception.Message);
            }
        }
        #endregion
        #region 电子面单解析发货

        #region 云商城发货

        /// <summary>
        /// Ships a cloud mall order: one logisticsDetail holding every order line is sent under the
        /// given SaaS id with deliverType "LOGISTICS". On success, response.data is passed where
        /// the other calls pass the success flag, so that value decides IsSuccess.
        /// </summary>
        public Response YunMallDelivery(Trade trade,string shopIdent)
        {

            try
            {
                var logisticsDetail = new logisticsDetail();
                // logisticsChannel is fixed at 1; CpCode, Logistics and DlyBillNo must already be
                // filled on the trade.
                logisticsDetail.logisticsChannel = 1;
                logisticsDetail.logisticsCompanyCode = trade.CpCode;
                logisticsDetail.logisticsCompanyName = trade.Logistics;
                logisticsDetail.logisticsNo = trade.DlyBillNo;
                logisticsDetail.orderNo = trade.TradeNo;
                logisticsDetail.deliveryOrderItemList = new List<deliveryOrderItemList>();
                // ItemCode and SellCode must be numeric strings; e.g. "123abc" makes long.Parse
                // throw FormatException, which is reported as "系统错误(2)". An empty Orders
                // collection sends an empty item list.
                trade.Orders.ToList().ForEach(o =>
                {
                    var p = new deliveryOrderItemList();
                    p.itemId = long.Parse(o.ItemCode);
                    p.skuId = long.Parse(o.SellCode);
                    p.skuQuantity = o.DealCount;
                    logisticsDetail.deliveryOrderItemList.Add(p);
                });
                 var response = ApiClientHttp.MallHttpClient.DoExecute<MallDeliveryResponse>(new MallDeliveryRequest
                {
                    SaasId = shopIdent,
                    OrderNo = trade.TradeNo,
                    parameter = new parameter
                    {
                        deliverType = "LOGISTICS",
                        orderNo = trade.TradeNo,
                        logisticsDetails = new List<logisticsDetail>
                        {
                            logisticsDetail
                        }
                    }
                });

                if (!response.success)
                {
                    return CreateResponse(false, response.msg);
                }
                return CreateResponse(response.data,"");
            }
            
            catch (AggregateException aggregateException)
            {
                // Aggregate failures are flattened to one message by ErrorHelper.GetErrorMsg and
                // returned with "(1)" without logging.
                string str = ErrorHelper.GetErrorMsg(aggregateException);
                return CreateResponse(false, string.Format("系统错误(1):{0}", str));
            }
            catch (Exception exception)
            {
                Logger.Error(string.Format("[ShopService.GetYunMallTrades]:{0}", exception));
                return CreateResponse(false, string.Format("系统错误(2):{0}", exception.Message));
            }
        }

        #endregion



        /// <summary>
        /// Matrix订单发货
        /// </summary>
        /// <returns></returns>
        public Response MatrixTradeDelivery(long toNodeId,string fromType,DateTime startCreated,string tradeNo,string companyCode,string logisticsNo)
        {
            // Posts a Matrix delivery to matrix/trade_delivery and returns the server's Result
            // flag and Msg as they are, without reading any data. The created time is sent as a
            // timestamp from TimeParse.ToTimeStamp. The eid comes from YunQiInfo.AccountNode, so
            // that node must be loaded or the call fails through the catch.
            try
            {
                var prams = new Dictionary<string, string>
                {
                    {"token", AppStatusService.Account.Token},
                    {"to_node_id", toNodeId.ToString(CultureInfo.InvariantCulture)},
                    {"from_type", fromType},
                    {"created", TimeParse.ToTimeStamp(startCreated).ToString(CultureInfo.InvariantCulture)},
                    {"tid", tradeNo},
                    {"company_name", companyCode},
                    {"logistics_no", logisticsNo},
                    {"eid", AppStatusService.YunQiInfo.AccountNode.Eid.ToString(CultureInfo.InvariantCulture)}
                };
                var result = ApiClientHttp.PostString("matrix/trade_delivery", prams);
                return CreateResponse(result.Result , result.Msg);
            }
            catch (AggregateException aggregateException)
            {
                Logger.Error(string.Format("[TradeService.AggregateException.GetEcshopTrade]:{0}",
    ErrorHelper.GetErrorMsg(aggregateException)));
                return CreateResponse(false, string.Format("系统错误:{0}", aggregateException.Message));
            }
            catch (Exception exception)
            {
                Logger.Error(string.Format("[TradeService.GetEcshopTrade]:{0}", exception));
                return CreateResponse(false, string.Format("系统错误:{0}", exception.Message));
            }
        }


        #region 助手

        /// <summary>
        /// Fetches the seller session tied to guid, sent as status_code. Data that UnConfusion
        /// turns into null is reported as a failure rather than returned as an empty success.
        /// Exceptions are returned without logging.
        /// </summary>
        public Response<SellerSession> GetMatrixSessionInfo(string guid)
        {
            try
            {
                var prams = new Dictionary<string, string>
                {
                    {"token", AppStatusService.Account.Token},
                    {"status_code", guid}
                };
                var result = ApiClientHttp.PostString("matrix/get_session_info", prams);
                if (!result.Result)
                {
                    return CreateResponse<SellerSession>(false, result.Msg);
                }
                var response = ConfusionHelper.UnConfusion<SellerSession>(result.Data);
                if (response == null)
                {
                    return CreateResponse<SellerSession>(false, "解析数据是空的");
                }
                return CreateResponse(true, response, "");
            }
            catch (AggregateException aggregateException)
            {
                return CreateResponse<SellerSession>(false, aggregateException.Message);
            }
            catch (Exception exception)
            {
                return CreateResponse<SellerSession>(false, exception.Message);
            }
        }


        /// <summary>
        /// Asks the server to bind a YunQi shop. Both node identities are sent: eid from
        /// AccountNode and to_eid from YunQiInfo.Data.
        /// </summary>
        public Response BingdingYunqiShop(string bindType,string stateCode,string url,  string certificate,
            string userName, string password)
        {
            try
            {
                // The user name is encrypted with the token's first and second eight-character
                // slices; the password uses the same slices in swapped order. With token
                // "abcdefgh12345678…", the user name uses ("abcdefgh", "12345678") and the
                // password ("12345678", "abcdefgh"). A token shorter than 16 characters makes
                // Substring throw, which the catch reports as a failure.
                string nameCiphertext = Cryp.Encrypt(userName, AppStatusService.Account.Token.Substring(0, 8), AppStatusService.Account.Token.Substring(8, 8)).ToLower();
                string passwordCiphertext = Cryp.Encrypt(password, AppStatusService.Account.Token.Substring(8, 8), AppStatusService.Account.Token.Substring(0, 8)).ToLower();
                var  prams = new Dictionary<string, string>
                {
                    {"token", AppStatusService.Account.Token},
                    {"node_id", AppStatusService.YunQiInfo.AccountNode.FromNodeId.ToString(CultureInfo.InvariantCulture)},
                    {"license_id", AppStatusService.YunQiInfo.AccountNode.LicenseId.ToString(CultureInfo.InvariantCulture)},
                    {"bind_type", bindType},
                    {"eid", AppStatusService.YunQiInfo.AccountNode.Eid.ToString(CultureInfo.InvariantCulture)},
                    {"to_eid", AppStatusService.YunQiInfo.Data.Eid.ToString(CultureInfo.InvariantCulture)},
                    {"guid", stateCode},
                    {"shop_url", url},
                    {"user_name", nameCiphertext.Trim()},
                    {"password", passwordCiphertext.Trim()},
                    {"certificate",certificate}
                };
                var result = ApiClientHttp.PostString("matrix/get_bind_api", prams);
                return !result.Result ? CreateResponse(false, result.Msg) : CreateResponse(true, "");
            }
            catch (AggregateException aggregateException)
            {
                return CreateResponse(false, aggregateException.Message);
            }
            catch (Exception exception)
            {
                return CreateResponse(false, exception.Message);
            }
        }

        /// <summary>
        /// Returns the bind-query URL from matrix/get_query_bind_url. Unlike the neighbouring
        /// calls, result.Data is returned directly without UnConfusion.
        /// </summary>
        public Response<string> GetQueryBindUrl()
        {
            try
            {
                var prams = new Dictionary<string, string>
                {
                    {"token", AppStatusService.Account.Token},
                    {"node_id", AppStatusService.YunQiInfo.AccountNode.FromNodeId.ToString(CultureInfo.InvariantCulture)},
                    {"license_id", AppStatusService.YunQiInfo.AccountNode.LicenseId.ToString(CultureInfo.InvariantCulture)},
                    {"eid", AppStatusService.YunQiInfo.AccountNode.Eid.ToString(CultureInfo.InvariantCulture)},
                };
                var result = ApiClientHttp.PostString("matrix/get_query_bind_url", prams);
                return !result.Result ? CreateResponse<string>(false, result.Msg) : CreateResponse(true, result.Data, "");
            }
            catch (AggregateException aggregateException)
            {
                return CreateResponse<string>(false, aggregateException.Message);
            }
            catch (Exception exception)
            {
                return CreateResponse<string>(false, exception.Message);
            }
        }


        #endregion

        #region 分销王

        /// <summary>
        /// Looks up the Fxw API URL for a shopex id. A server failure message is passed through
        /// TextHandle.StringUniCode before being returned. On success, Data is turned into a string
        /// by UnConfusion.
        /// </summary>
        public Response<string> GetFxwApiUrl(string shopExId)
        {
            try
            {
                var prams = new Dictionary<string, string>
                {
                    {"token", AppStatusService.Account.Token},
                    {"eid", AppStatusService.YunQiInfo.AccountNode.Eid.ToString(CultureInfo.InvariantCulture)},
                    {"shopex_id", shopExId},                   
                };
                var result = ApiClientHttp.PostString("fxw/get_api_url", prams);
                if (!result.Result)
                {
                    return CreateResponse<string>(false, TextHandle.StringUniCode(result.Msg));
                }
                var response = ConfusionHelper.UnConfusion<string>(result.Data);
                return CreateResponse<string>(result.Result, response, "");
            }
            catch (AggregateException aggregateException)
            {
                return CreateResponse<string>(false, aggregateException.Message);
            }
            catch (Exception exception)
            {
                return CreateResponse<string>(false, exception.Message);
            }
        }

        /// <summary>
        /// Reads Fxw shop details for a shop URL and shopex id, using the same failure-text
        /// handling and UnConfusion step as GetFxwApiUrl.
        /// </summary>
        public Response<FxwShopInfoResult> GetFxwShopInfo(string shopUrl, string shopexId)
        {
            try
            {
                var prams = new Dictionary<string, string>
                {
                    {"token", AppStatusService.Account.Token},                    
                    {"api_url", shopUrl},
                    {"shopex_id", shopexId},     
                };
                var result = ApiClientHttp.PostString("fxw/get_shop_info", prams);
                if (!result.Result)
                {
                    return CreateResponse<FxwShopInfoResult>(false, TextHandle.StringUniCode(result.Msg));
                }
                var response = ConfusionHelper.UnConfusion<FxwShopInfoResult>(result.Data);
                return CreateResponse<FxwShopInfoResult>(result.Result, response, "");
            }
            catch (AggregateException aggregateException)
            {
                return CreateResponse<FxwShopInfoResult>(false, aggregateException.Message);
            }
            catch (Exception exception)
            {
                return CreateResponse<FxwShopInfoResult>(false, exception.Message);
            }
        }


        /// <summary>
        /// 分销订单发货
        /// </summary>
        /// <returns></returns>
        public Response FxwTradeShip(BaseShop shop, string tid, string companyName, string logisticeNo)
        {
            // Ships an Fxw distribution order to fxw/trade_deliver. Only the Result flag is used;
            // a failure message is converted with TextHandle.StringUniCode.
            try
            {
                // A SellerId of 0 means the shop has no own id, so the account's PassportUid from
                // YunQiInfo.Data is used instead. Otherwise the number is sent as text, e.g. 12345
                // becomes "12345".
                var shopexId = shop.SellerId == 0
                    ? AppStatusService.YunQiInfo.Data.PassportUid
                    : shop.SellerId.ToString();

                var prams = new Dictionary<string, string>
                {
                    {"token", AppStatusService.Account.Token},                    
                    {"api_url", shop.ShopUrl },
                    {"shopex_id", shopexId },
                    {"tid", tid},
                    {"company_name", companyName},
                    {"logistics_no", logisticeNo},
                   
                };
                var result = ApiClientHttp.PostString("fxw/trade_deliver", prams);
                return !result.Result ? CreateResponse(false, TextHandle.StringUniCode(result.Msg)) : CreateResponse(true, "");
            }
            catch (AggregateException aggregateException)
            {
                return CreateResponse(false, aggregateException.Message);
            }
            catch (Exception exception)
            {
                return CreateResponse(false, exception.Message);
            }
        }
        #endregion




        #region 抖音 

        public Response DouyinOrderLogisticsEdit(string cpcode, string waybillCode, string orderId, BaseShop baseShop)
        {
            try
            {
                // Submits the carrier and waybill for a Douyin order using the shop's SessionKey.
                // The local carrier code is first mapped by TemplateHelper.ConvertDouYinCpCode.
                var response = DouYinHttpClient.DoExecute<DouYinOrderLogisticsEditResponse>(new DouYinOrderLogisticsEditRequest
                {
                    AccessToken = baseShop.SessionKey,
                    CompanyCode = TemplateHelper.ConvertDouYinCpCode(cpcode),
                    LogisticsCode = waybillCode,
                    OrderId = orderId
                });
                // Only code 10000 counts as success. Any other code returns sub_code and sub_msg
                // joined with no separator.
                if (response.code != 10000) //调用成功
                {
                    return CreateResponse(false, string.Format("{0}{1}", response.sub_code, response.sub_msg));
                }
                return CreateResponse(true, "");
            }
            catch (Exception exception)
            {
                Logger.Error(string.Format("[TradeService.DouyinOrderLogisticsEdit]:{0}", ErrorHelper.GetErrorMsg(exception)));
                return CreateResponse(false, string.Format("系统错误:{0}", exception.Message));
            }
        }

        /// <summary>
        /// Asks Douyin for the recommended delivery carriers for the listed orders from the given
        /// sender address, returning the data list on success.
        /// </summary>
        public Response<List<DouyinLogisticsGetRecommendedAndDeliveryExpressByOrderResponseDatum>> LogisticsGetRecommendedAndDeliveryExpressByOrder(SendAddress sendAddress,List<OrderNoInfo> orderInfolist, BaseShop baseShop)
        {
            try
            {
                var response = DouYinHttpClient.DoExecute<DouyinLogisticsGetRecommendedAndDeliveryExpressByOrderResponse>(new DouyinLogisticsGetRecommendedAndDeliveryExpressByOrderRequest
                {
                    AccessToken = baseShop.SessionKey,
                    SenderAddress = sendAddress,
                    OrderInfoList = orderInfolist,
                });
                if (response.code != 10000) //调用成功
                {
                    return CreateResponse<List<DouyinLogisticsGetRecommendedAndDeliveryExpressByOrderResponseDatum>>(false, string.Format("{0}{1}", response.sub_code, response.sub_msg));
                }
                // A 10000 code with a null data block or list is still treated as a failure, so
                // callers never get a null list on success.
                if (response.data == null || response.data.data == null)
                {
                    return CreateResponse<List<DouyinLogisticsGetRecommendedAndDeliveryExpressByOrderResponseDatum>>(false, "抖音取消单号失败，请重新尝试");
                }
                return CreateResponse<List<DouyinLogisticsGetRecommendedAndDeliveryExpressByOrderResponseDatum>>(true, response.data.data, "");
            }
            catch (Exception exception)
            {
                Logger.Error(string.Format("[TradeService.DouYinStockUp]:{0}", ErrorHelper.GetErrorMsg(exception)));
                return CreateResponse<List<DouyinLogisticsGetRecommendedAndDeliveryExpressByOrderResponseDatum>>(false, string.Format("系统错误:{0}", exception.Message));
            }
        }


        /// <summary>
        /// Cancels a Douyin waybill for the given carrier and number, sending the shop's ShopIdent
        /// as UserId.
        /// </summary>
        public Response DouyinWayBillCancel(string cpcode, string waybillCode, BaseShop baseShop)
        {
            try
            {
                var response = DouYinHttpClient.DoExecute<DouYinLogisticsCancelOrderResponse>(new DouYinLogisticsCancelOrderRequest
                {
                    AccessToken = baseShop.SessionKey,
                    CpCode = TemplateHelper.ConvertDouYinCpCode(cpcode),
                    WayBillNo = waybillCode,
                    UserId = baseShop.ShopIdent,
                });
                if (response.code != 10000) //调用成功
                {
                    return CreateResponse(false, string.Format("{0}{1}", response.sub_code, response.sub_msg));
                }
                // A missing cancel_result is treated as a failure, so the success flag read below
                // is never null-dereferenced.
                if (response.data == null || response.data.cancel_result == null)
                {
                    return CreateResponse(false, "抖音取消单号失败，请重新尝试");
                }
                // The final outcome is cancel_result.success, so a call that returns 10000 can
                // still end in failure with an empty message.
                return CreateResponse(response.data.cancel_result.success, "");
            }
            catch (Exception exception)
            {
                Logger.Error(string.Format("[TradeService.DouYinStockUp]:{0}", ErrorHelper.GetErrorMsg(exception)));
                return CreateResponse(false, string.Format("系统错误:{0}", exception.Message));
            }
        }
        #endregion
    }
}
#endregion

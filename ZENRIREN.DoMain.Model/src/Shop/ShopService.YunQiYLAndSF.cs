/*
 * Partial ShopService methods that pass shop, order and shipping actions to outside services and
 * turn each outcome into a Response. Qimen events and SF waybill calls go through TBApi clients,
 * and the JD subscription lookup goes through JdBaseClient. The remaining calls post string
 * dictionaries through ApiClientHttp to relative paths, each carrying the account token from
 * AppStatusService. LoginYunQi, LoginYL and LogisticsOfflineSend AES-encrypt values to hex with
 * keys taken from the account's TempToken or from the two halves of UserIdHelper.Ati, so both must
 * be set before these calls. Each public method catches exceptions and reports them as failed
 * responses instead of throwing, and SFWayBillNoGet also writes the waybill data back onto the
 * trades and saves them.
 */
using DevExpress.Mvvm;
using JdSdk.domain;
using JdSdk.request.vas;
using JdSdk.response.vas;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Globalization;
using System.Linq;
using ZENRIREN.DoMain.Infrastructure.Domain;
using ZENRIREN.DoMain.Model.Enum;
using ZENRIREN.DoMain.Model.Helper;
using ZENRIREN.DoMain.Model.HttpClientService;
using ZENRIREN.DoMain.Model.Models;
using ZENRIREN.DoMain.Model.SF;
using ZENRIREN.DoMain.Model.Utility;
using ZENRIREN.DoMain.Infrastructure.JdClient;
using ZENRIREN.Utility;
using Top.Api;
using Top.Api.Request;
using Top.Api.Response;

namespace ZENRIREN.DoMain.Model.Shop
{
    /// <summary>
    /// 店铺开户回传信息
    /// </summary>
    public partial class ShopService : ZENRIREN.DoMain.Infrastructure.Services.BaseService
    {
        #region Constructor

        /// <summary>
        /// 七麦事件
        /// </summary>
        /// <param name="status">E：交易创建；S：发货；X：交易关闭</param>
        /// <param name="tid">淘系订单编号，仅针对淘系平台订单可以传入；对于线下订单，需要另行传入(ext传入)</param>
        /// <param name="platform">平台：taobao：淘宝,jd:京东,pdd:拼多多,mls:蜜芽宝贝,lztj:乐兔母婴,kl:口令红包,other:其他,flg:飞蜂洋,lz:蓝中天,jm:尽美,ntian:南天</param>
        /// <param name="create">创建时间（线下订单使用，单位毫秒）</param>
        /// <param name="nick">淘宝卖家：旺旺号；其他：ouc+“七麦分配给客户的id”，如：ouca3b6f8倒数第二、三位的id为10-99随机；京东和拼多多这个id用户是没法获取到的，所以需要商户自己的id</param>
        /// <param name="sessionKey">授权码</param>
        public Infrastructure.Response.Response QimenEventProduce(QiMenStatus status, string tid, QiMenPlatform platform, long create,string nick, string sessionKey, QimenEventProduceModel ext)
        {
            // A null ext is replaced with an empty model, so the request's Ext field is always a
            // serialized object and never the JSON text for null.
            if (ext == null)
            {
                ext = new QimenEventProduceModel();
            }
            // rdsName is overwritten on every call, so any value the caller put there is discarded
            // before ext is serialized into Ext.
            ext.rdsName = "{\"rdsName\",\"YOUR_RDS_NAME\"}";
            try
            {
                // Status and Platform are sent as enum member names through ToString, so renaming
                // a QiMenStatus or QiMenPlatform member changes the text the platform receives.
                var req = new QimenEventProduceRequest
                {
                    Status =status.ToString(),
                    Tid = tid,
                    Ext = JsonConvert.SerializeObject(ext),
                    Platform = platform.ToString(),
                    Create = create,
                    Nick = nick
                };
                // Runs synchronously with the caller's sessionKey; an exception thrown by the
                // client is handled by the catch below and becomes a failed response.
                var t = TBApi.TaobaoClient.Execute(req, sessionKey);
                // Failure is either a flagged error or a response not marked successful, so both
                // flags are checked.
                if (t.IsError || !t.IsSuccess)
                {
                    // The message repeats every input, adds SubErrMsg only when IsError is set,
                    // and always appends ErrCode.
                    var message =
                        string.Format(
                            "status:{0}, tid:{1},platform:{2},create:{3},nick:{4},err:{5} code:{6}",
                            status, tid, platform, create, nick, t.IsError ? t.SubErrMsg : "", t.ErrCode);
                    return CreateResponse(false, message);
                }
                return CreateResponse(true, "");
            }
            catch (Exception ex)
            {
                // Logged at debug level only, while the exception message alone goes back to the
                // caller.
                Logger.DebugFormat("【QimenEventProduce】{0}", ex);
                return CreateResponse(false, ex.Message);
            }
        }

        /// <summary>
        /// 开户信息回传
        /// </summary>
        public Infrastructure.Response.Response UserShopsSend(BaseShop baseShop)
        {
            try
            {
                // Every value is read straight from baseShop and the account state, so a null
                // ShopCategory or ShopUrl throws at Trim and ends in the catch as a failed
                // response. companyName joins the shop name and the app version with a pipe:
                // ShopName "Shop" and Version "V" give "Shop|V".
                Dictionary<string, string> requestParams = new Dictionary<string, string>
                {
                    {"token", AppStatusService.Account.Token},
                    {"sellerId",baseShop.SellerIdV2.ToString(CultureInfo.InvariantCulture)},
                    {"name",baseShop.DeliveryName},
                    {"address",baseShop.DeliveryAddress},
                    {"ati",UserIdHelper.Ati},
                    {"state",baseShop.DeliveryState},
                    {"city",baseShop.DeliveryCity},
                    {"district",baseShop.DeliveryDistrict},
                    {"category",baseShop.ShopCategory.Trim()},
                    {"shopUrl",baseShop.ShopUrl.Trim()},
                    {"companyName",string.Format("{0}|{1}",baseShop.ShopName,AppStatusService.Version) },
                    {"sellerNick",baseShop.ShopIdent},
                    {"mobile",baseShop.DeliveryMobile},
                    { "shopType",baseShop.ShopType.ConvertShopType().ToString(CultureInfo.InvariantCulture)}
                };
                // Only the Result flag decides success; Code and Msg are used just to build the
                // failure text.
                var  result = ApiClientHttp.PostString("gmv/send_user_shops", requestParams);
                if (!result.Result)
                {
                    return CreateResponse(false, $"code:{result.Code} msg:{result.Msg}");
                }
                return CreateResponse(true, "");
            }
            catch (Exception ex)
            {
                Logger.ErrorFormat("UserShopsSend:{0}", ex);
                return CreateResponse(false, ex.Message);
            }
        }

        /// <summary>
        /// 上传申通GMV记录
        /// </summary>
        public Infrastructure.Response.Response GmvSendRecord(GmvSendInfo gmvSendInfo)
        {
            try
            {
                // total_fee is sent in integer cents. TotalFee is formatted to two decimals,
                // parsed back to a double, multiplied by 100 and passed to Convert.ToInt64. That
                // call rounds to the nearest whole number rather than truncating, so a product
                // that lands a hair off in double arithmetic still gives the right count: 12.30
                // becomes 1230. Formatting and parsing both use the current culture, so they agree
                // on the decimal separator.
                Dictionary<string, string> requestParams = new Dictionary<string, string>
                {
                    {"token", AppStatusService.Account.Token},
                    {"tid", gmvSendInfo.Tid},
                    {"total_fee", Convert.ToInt64(double.Parse(gmvSendInfo.TotalFee.ToString("F2"))*100).ToString(CultureInfo.InvariantCulture)},
                    {"send_time", gmvSendInfo.SendTime.ToString(CultureInfo.InvariantCulture)},
                    {"send_region", gmvSendInfo.SendRegion.ToString(CultureInfo.InvariantCulture)},
                    {"rec_region", gmvSendInfo.RecRegion.ToString(CultureInfo.InvariantCulture)},
                    {"dly_corp", gmvSendInfo.DlyCorp},
                    {"shop_type", gmvSendInfo.ShopType.ToString(CultureInfo.InvariantCulture)},
                    {"shop_ident", gmvSendInfo.ShopIdent},
                    {"shopex_id",gmvSendInfo.ShopexId.ToString(CultureInfo.InvariantCulture)},
                    {"node_id",gmvSendInfo.NodeId.ToString(CultureInfo.InvariantCulture)},
                    {"md_type", gmvSendInfo.MdType.ToString(CultureInfo.InvariantCulture)},
                    {"dly_code", gmvSendInfo.DlyCode},
                    {"send_address", gmvSendInfo.SendAddress},
                    {"rec_address", gmvSendInfo.RecAddress},
                };
                // Same post-and-check pattern as UserShopsSend: only result.Result decides
                // success, and Code and Msg form the failure text.
                var result = ApiClientHttp.PostString("gmv/send_record", requestParams);
                if (!result.Result)
                {
                    return CreateResponse(false, $"code:{result.Code} msg:{result.Msg}");
                }
                return CreateResponse(true, "");
            }
            catch (Exception ex)
            {
                Logger.ErrorFormat("GmvSendRecord:{0}", ex);
                return CreateResponse(false, ex.Message);
            }
        }

        /// <summary>
        /// 获取京东授权版本
        /// </summary>
        public Infrastructure.Response.Response<long> GetJdVersion(BaseShop baseShop,string itemCode = "FW_GOODS-186603-1")
        {
            try
            {
                    // Looks up the subscription by itemCode for the shop whose SessionKey is
                    // passed.
                    var request = new JingDongVasSubscribeGetByCodeRequest
                    {
                        ItemCode = itemCode
                    };
                    // TimeService.ServerTime is passed to the client instead of the local clock.
                    JingDongVasSubscribeGetByCodeResponse response = JdBaseClient.JdProxyClient.Execute(request, baseShop.SessionKey, TimeService.ServerTime);
                    // On success the response's EndDate becomes the long payload; on error the raw
                    // body is logged and ErrMsg goes into the message.
                    if (!response.IsError)
                    {
                        return CreateResponse(true, response.EndDate,"");
                    }
                    else
                    {
                        Logger.Error(response.Body);
                        return CreateResponse<long>(false,$"获取用户版本错误:{response.ErrMsg}");
                    }
            }
            catch (Exception ex)
            {
                // Unexpected exceptions are logged in full, and only their message goes back in
                // the failed response.
                Logger.Error($"[ShopService.GetJdVersion]:{ex}");
                return CreateResponse<long>(false, $"系统错误:{ex.Message}");
            }
        }

        #endregion

        #region YunQi

        /// <summary>
        /// 登陆云器
        /// </summary>
        public Infrastructure.Response.Response<YunQiInfo> LoginYunQi(string userName, string password)
        {
            try
            {
                // TempToken drives both encryptions with key and IV swapped. The user name uses
                // TempToken as key and its ReverseString as IV, and the password uses the reverse
                // as key and TempToken as IV. Both hex strings are lower-cased before sending.
                var tempToken = AppStatusService.Account.TempToken;
                string eUserName =
                    Cryp.AesEncryptHex(userName, tempToken, tempToken.ReverseString()).ToLower();
                string ePassword =
                    Cryp.AesEncryptHex(password, tempToken.ReverseString(), tempToken).ToLower();
                Dictionary<string, string> requestParams = new Dictionary<string, string>
                {
                    {"token", AppStatusService.Account.Token},
                    {"uname", eUserName},
                    {"upass", ePassword}
                };
                // On success the Data string is decoded by UnConfusion into a YunQiInfo; on
                // failure only Msg is returned.
                var result = ApiClientHttp.PostString("yunqi/login_yun_qi", requestParams);
                if (!result.Result)
                {
                    return CreateResponse<YunQiInfo>(false, result.Msg);
                }
                else
                {
                    var resultYunQi = result.Data.UnConfusion<YunQiInfo>();
                    return CreateResponse(true, resultYunQi, "");
                }
            }
            catch (AggregateException ex)
            {
                // AggregateException is handled separately and its text comes from ErrorHelper
                // without logging. The (1) and (2) tags in the messages tell the two catch paths
                // apart.
                var strError = ErrorHelper.GetErrorMsg(ex);
                return CreateResponse<YunQiInfo>(false,$"系统错误(1):{strError}");
            }
            catch (Exception ex)
            {
                Logger.Error($"[ShopService.LoginYunQi]:{ex}");
                return CreateResponse<YunQiInfo>(false, $"系统错误(2):{ex.Message}");
            }
        }

        /// <summary>
        /// 根据SN获取店铺云器信息
        /// </summary>
        public Infrastructure.Response.Response<AccountNode> GetYunqiLicenseInfo(string eid)
        {
            try
            {
                // Same token-plus-eid request as GetYunQi, but posted to matrix/get_license_info
                // and decoded into an AccountNode.
                Dictionary<string, string> requestParams = new Dictionary<string, string>
                {
                    {"token", AppStatusService.Account.Token},
                    {"eid", eid}
                };
                var result = ApiClientHttp.PostString("matrix/get_license_info", requestParams);
                if (!result.Result)
                {
                    return CreateResponse<AccountNode>(false,result.Msg);
                }
                else
                {
                    var accountNode = result.Data.UnConfusion<AccountNode>();
                    return CreateResponse(true, accountNode, "");
                }
            }
            catch (AggregateException ex)
            {
                var strError = ErrorHelper.GetErrorMsg(ex);
                // Unlike the sibling methods, this path returns the ErrorHelper text without the
                // 系统错误(1) prefix.
                return CreateResponse<AccountNode>(false,  strError);
            }
            catch (Exception ex)
            {
                Logger.Error($"[ShopService.GetYunqiLicenseInfo]:{ex}");
                return CreateResponse<AccountNode>(false, $"系统错误(2):{ex.Message}");
            }
        }

        /// <summary>
        /// 获取在线SN是否超限
        /// </summary>
        public Infrastructure.Response.Response<MatrixBeOverdue> GetYunQi(string eid)
        {
            try
            {
                // The eid is sent as given; the service's answer on overdue or over-limit status
                // is decoded from Data into a MatrixBeOverdue.
                Dictionary<string, string> requestParams = new Dictionary<string, string>
                {
                    {"token", AppStatusService.Account.Token},
                    {"eid", eid}
                };
                var result = ApiClientHttp.PostString("yunqi/get_online_sn_info", requestParams);
                if (!result.Result)
                {
                    return CreateResponse<MatrixBeOverdue>(false,result.Msg);
                }
                else
                {
                    var info = result.Data.UnConfusion<MatrixBeOverdue>();
                    return CreateResponse(true, info, "");
                }
            }
            catch (AggregateException ex)
            {
                var strError = ErrorHelper.GetErrorMsg(ex);
                return CreateResponse<MatrixBeOverdue>(false, $"系统错误(1):{strError}");
            }
            catch (Exception ex)
            {
                Logger.Error($"[ShopService.GetYunQi]:{ex}");
                return CreateResponse<MatrixBeOverdue>(false, $"系统错误(2):{ex.Message}");
            }
        }

        #endregion

        #region YL

        /// <summary>
        /// 登陆圆林
        /// </summary>
        public Infrastructure.Response.Response LoginYL(string userName, string password)
        {
            try
            {
                // Two layers of encryption build client_key. First the client id and secret are
                // serialized as JSON and encrypted with the first 16 characters of Ati as key and
                // the rest as IV. Then that hex, Ati itself and the server timestamp are joined
                // with commas and encrypted again, with TempToken's reverse as key and TempToken
                // as IV.
                var tempToken = AppStatusService.Account.TempToken;
                var secret = new YlSecrect
                {
                    ClientId = userName,
                    ClientSecret = password,
                };
                // Substring(0, 16) needs Ati to be at least 16 characters long; a shorter value
                // throws and the method reports 系统错误(2).
                string eSecrect = Cryp.AesEncryptHex(JsonConvert.SerializeObject(secret), UserIdHelper.Ati.Substring(0, 16),
                    UserIdHelper.Ati.Substring(16));
                string eSecrectTimeStamp =
                     Cryp.AesEncryptHex($"{eSecrect},{UserIdHelper.Ati},{TimeParse.ToTimeStamp(TimeService.ServerTime)}",
                        tempToken.ReverseString(), tempToken);
                // The credentials are checked by running a minimal real query: page 1 of size 1
                // with only the tid field, for orders created over the last seven days. This
                // window is taken from local DateTime.Now, while the timestamp inside client_key
                // uses server time.
                var requestParams = new Dictionary<string, string>
                {
                    {"use_has_next","false"},
                    {"page_no","1"},
                    {"page_size","1"},
                    {"start_created",TimeParse.ToTimeStamp(DateTime.Now.AddDays(-7)).ToString(CultureInfo.InvariantCulture)},
                    {"end_created",TimeParse.ToTimeStamp(DateTime.Now).ToString(CultureInfo.InvariantCulture)},
                    {"fields","tid"},
                    {"token", AppStatusService.Account.Token},
                    {"client_key",eSecrectTimeStamp}
                };
                // Only Res equal to 1000 counts as success. Any other code is reported as the
                // code, a comma, the Data text and an exclamation mark.
                var result = ApiClientHttp.PostV2String("wdwd_v2/trdes_sold_get", requestParams);
                if (result.Res != 1000)
                {
                    return CreateResponse(false, result.Res + "," + result.Data+"!");
                }
                else
                {
                    return CreateResponse(true, "");
                }
            }
            catch (AggregateException ex)
            {
                var strError = ErrorHelper.GetErrorMsg(ex);
                return CreateResponse(false, $"系统错误(1):{strError}");
            }
            catch (Exception ex)
            {
                Logger.Error($"[ShopService.LoginYL]:{ex}");
                return CreateResponse(false, $"系统错误(2):{ex.Message}");
            }
        }

        /// <summary>
        /// Maps a carrier code to the code used in the YL logistics company list. Unmatched codes
        /// pass through unchanged, and a null input returns null through the default branch.
        /// </summary>
        internal static string ConvertYlDly(string tbCpcode)
        {
            switch (tbCpcode)
            {
                case "YUNDA":
                    return "YD";
                case "POSTB":
                    return "YZPY";
                case "SURE":
                    return "SE";
                case "FENGWANG":
                    return "SF";
                case "5000000007756":
                    return "EMSBZ";
                default:
                    return tbCpcode;
            }
        }

        /// <summary>
        /// Data is first decoded by UnConfusion, then deserialized with JSON nulls skipped rather
        /// than assigned, so those properties keep their initial values.
        /// </summary>
        private Result<DelData> ConvertJsonToOfflineSendResponse(string zipJson)
        {
            return JsonConvert.DeserializeObject<Result<DelData>>(zipJson.UnConfusion(),
                new JsonSerializerSettings { NullValueHandling = NullValueHandling.Ignore });
        }

        /// <summary>
        /// secrect arrives already AES-encrypted with the Ati halves. It is decrypted, re-encrypted
        /// to hex with the same key and IV, then joined with Ati and the server timestamp and
        /// encrypted under the TempToken key pair. This gives the same client_key layout that
        /// LoginYL builds from fresh credentials.
        /// </summary>
        public Infrastructure.Response.Response LogisticsOfflineSend(Trade tradeInfo,string secrect,bool isSplit = false)
        {
           try
            {
                var tempToken = AppStatusService.Account.TempToken;
                // Key and IV come from Ati, so Ati needs at least 16 characters here as in
                // LoginYL.
                var key = UserIdHelper.Ati.Substring(0, 16);
                var iv = UserIdHelper.Ati.Substring(16);
                var decryptSecrect = Cryp.AesDecrypt(secrect, key, iv);
                string esecrect =
                     Cryp.AesEncryptHex(
                        $"{Cryp.AesEncryptHex(decryptSecrect, key, iv)},{UserIdHelper.Ati},{TimeParse.ToTimeStamp(TimeService.ServerTime)}",
                        tempToken.ReverseString(), tempToken);
                // Both codes are rewritten to SF on the caller's Trade object itself, so the
                // change stays even if the send later fails.
                if (tradeInfo.CpCode == "FENGWANG" || tradeInfo.CpCode == "LE09252050")
                {
                    tradeInfo.CpCode = "SF";
                }
                // The code as converted by ConvertYlDly must exist in
                // TemplateHelper.LogisticsCompanys; YUNDA, for example, becomes YD and is looked
                // up under that code. No match ends the call before anything is sent.
                var logistics =
                    TemplateHelper.LogisticsCompanys.FirstOrDefault(r => r.code.Equals(ConvertYlDly(tradeInfo.CpCode)));
                if (logistics == null)
                {
                    return CreateResponse(false,"未匹配到物流公司");
                }
                // company_name comes from the trade's own Logistics text, while company_code comes
                // from the matched list entry.
                Dictionary<string, string> requestParams = new Dictionary<string, string>
                {
                    {"tid",tradeInfo.TradeNo },
                    {"company_name", tradeInfo.Logistics},
                    {"company_code", logistics.code},
                    {"logistics_no", tradeInfo.DlyBillNo},
                    {"is_split", isSplit?"1":"0"},
                    {"token", AppStatusService.Account.Token},
                    {"client_key",esecrect}
                };
                // A split shipment sends only the first order line as item_list.
                if (isSplit && tradeInfo.Orders.Any())
                {
                    var order = tradeInfo.Orders.FirstOrDefault();
                    if (order != null)
                    {
                        // oid is the part of OrderNo before the first underscore: "123_2" gives
                        // "123", and a number without an underscore is used whole.
                        var splitTid = order.OrderNo.Split('_');
                        var item = new shipping_item
                        {
                            num = order.DealCount,
                            oid = splitTid[0],
                            shipping_id = tradeInfo.DlyBillNo,
                            sku_id = order.SellCode
                        };
                        var item_list = new List<shipping_item> {item};
                        requestParams["item_list"] = JsonConvert.SerializeObject(item_list);
                    }
                }
            // Rsp equal to "succ" only means the call went through. The real outcome is the status
            // inside the decoded Data: only "success" counts, and otherwise its msg is returned.
            var result = ApiClientHttp.PostV2String("wdwd_v2/logistics_offline_send", requestParams);
                if (result.Rsp.Equals("succ"))
                {
                    var resultZip = ConvertJsonToOfflineSendResponse(result.Data);
                    var isSuccess = resultZip.status.Equals("success");
                    return CreateResponse(isSuccess, isSuccess?"":resultZip.msg);
                }
                else
                {
                    // When Rsp is not "succ", the raw Data text is the error message.
                    return CreateResponse(false, result.Data);
                }
            }
            catch (AggregateException ex)
            {
                var strError = ErrorHelper.GetErrorMsg(ex);
                return CreateResponse(false, $"系统错误(1):{strError}");
        }
            catch (Exception ex)
            {
                Logger.Error($"[ShopService.LogisticsOfflineSend]:{ex}");
                return CreateResponse(false, $"系统错误(2):{ex.Message}");
            }
        }

        #endregion

        #region Sf

        /// <summary>
        /// Maps a JD express type to "1" or "2"; any other value, including null, yields an empty
        /// string.
        /// </summary>
        private string ConvertJdExpressType(string type)
        {
            switch (type)
            {
                case "NEXT-DAY":
                    return "1";
                case "SEVERAL-DAYS":
                    return "2";
                default:
                    return "";
            }
        }

        /// <summary>
        /// Compares against the string codes produced by the Taobao converters, where SEVERAL-FENMI
        /// yields "242". Any other input, null included, gives "SF".
        /// </summary>
        private string ConvertTaoBaoTimedDelivery(string type)
        {
            if (type == "242")
            {
                return "FW";
            }

            return "SF";
        }

        /// <summary>
        /// SFWayBillNoGet uses this to turn the template's TIMEDDELIVERY name into ExpressType.
        /// NORMAL and SEVERAL-PREFERRNCE share "2", and unmatched names fall back to "1".
        /// </summary>
        private string ConvertTaobaoTimedDelivery(string type)
        {
            switch (type)
            {
                case "NORMAL":
                    return "2";
                case "TODAY":
                    return "1";
                case "NEXT-MORNING":
                    return "154";
                case "NEXT-DAY":
                    return "155";
                case "SEVERAL-DAYS":
                    return "111";
                case "SEVERAL-PREFERRNCE":
                    return "2";
                case "SEVERAL-PREFERRNCES":
                    return "208";
                case "SEVERAL-FENMI":
                    return "242";
                case "SEVERAL-DIANSHANG":
                    return "247";
                default:
                    return "1";
            }
        }

        /// <summary>
        /// Turns a zero-based index into a delivery name that the string converters accept. An
        /// index outside 0 to 8 gives an empty string, which then falls to the default "1" in
        /// either string converter.
        /// </summary>
        private string ConvertTimedDelivery(int index)
        {
            switch (index)
            {
                case 0:
                    return "NORMAL";
                case 1:
                    return "TODAY";
                case 2:
                    return "NEXT-MORNING";
                case 3:
                    return "NEXT-DAY";
                case 4:
                    return "SEVERAL-DAYS";
                case 5:
                    return "SEVERAL-PREFERRNCE";
                case 6:
                    return "SEVERAL-PREFERRNCES";
                case 7:
                    return "SEVERAL-FENMI";
                case 8:
                    return "SEVERAL-DIANSHANG";
                default:
                    return "";
            }
        }

        /// <summary>
        /// Differs from ConvertTaobaoTimedDelivery for NEXT-MORNING, NEXT-DAY and SEVERAL-DAYS
        /// ("5", "3", "7" instead of "154", "155", "111") and handles two extra names. The other
        /// names agree, and unmatched ones give "1".
        /// </summary>
        private string ConvertTimedDelivery(string type)
        {
            switch (type)
            {
                case "NORMAL":
                    return "2";
                case "TODAY":
                    return "1";
                case "NEXT-MORNING":
                    return "5";
                case "NEXT-DAY":
                    return "3";
                case "SEVERAL-DAYS":
                    return "7";
                case "SEVERAL-PREFERRNCE":
                    return "2";
                case "SEVERAL-PREFERRNCES":
                    return "208";
                case "SEVERAL-FENMI":
                    return "242";
                case "SEVERAL-DIANSHANG":
                    return "247";
                case "SEVERAL-DIANSHANGWEIXIAOJIAN":
                    return "323";
                case "SEVERAL-WENKONG":
                    return "325";
                default:
                    return "1";
            }
        }

        /// <summary>
        /// trade supplies the order number and receiver for one SF order request. The returned
        /// waybill fields are then copied onto every trade in trades and saved one at a time.
        /// </summary>
        public Infrastructure.Response.Response SFWayBillNoGet(Trade trade, ObservableCollection<Trade> trades,
                    Template template)
        {
            try
            {
                // Checks return at the first failure, so only one message is reported.
                if (template == null)
                {
                    return CreateResponse(false, "订单模板不得为空");
                }
                if (template.DeliveryAddress == null || string.IsNullOrWhiteSpace(template.DeliveryAddress.City) || string.IsNullOrWhiteSpace(template.DeliveryAddress.State) || string.IsNullOrWhiteSpace(template.DeliveryAddress.AddressDetail))
                {
                    return CreateResponse(false, "模板发货地址(省、市)不能为空");
                }
                if (template.MdType != MdType.顺丰)
                {
                    return CreateResponse(false, "模板不是顺丰丰桥模板");
                }
                if (string.IsNullOrWhiteSpace(template.DeliveryAddress.Mobile) && string.IsNullOrWhiteSpace(template.DeliveryAddress.Phone))
                {
                    return CreateResponse(false, "模板发货手机号或电话为空");
                }
                if (trade == null || trades == null || trades.Count == 0)
                {
                    return CreateResponse(false, "订单不得为空");
                }
                // '#' in the trade number is replaced with ',' on the caller's object. The changed
                // number is sent as Orderid and kept afterwards, even if a later check stops the
                // call.
                if (trade.TradeNo.Contains("#"))
                {
                    trade.TradeNo = trade.TradeNo.Replace("#", ",");
                }
                if (template.SFSetting == null)
                {
                    return CreateResponse(false, "配置文件不是能空的");
                }
                if (string.IsNullOrWhiteSpace(trade.ReceiverAddress) || string.IsNullOrWhiteSpace(trade.ReceiverCity) || string.IsNullOrWhiteSpace(trade.ReceiverState))
                {
                    return CreateResponse(false, "收货人省、市或详细地址都不得为空");
                }
                // CustId fills both CustId and MonthlyCard, and the sender name fills both Company
                // and Contact. Parcel count is fixed at one and IsDoCall at "0".
                var request = new SFWayBillNoGetRequest
                {
                    Address = template.DeliveryAddress.AddressDetail,
                    Province = template.DeliveryAddress.State,
                    City = template.DeliveryAddress.City,
                    Company = template.DeliveryAddress.Name,
                    Contact = template.DeliveryAddress.Name,
                    County = template.DeliveryAddress.District,
                    CustId = template.SFSetting.CustId,
                    KeyWords = template.SFSetting.CheckCode,
                    Head = template.SFSetting.CustomerCode,
                    MonthlyCard = template.SFSetting.CustId,
                    IsDoCall = "0",
                    IsUnifiedWaybillNo = "1",
                    Mobile = template.DeliveryAddress.Mobile,
                    Orderid = trade.TradeNo,
                    ParcelQuantity = "1"
                };
                // PayMethod is set to "1" only when Services is blank. If Services is present but
                // names none of the three payment types, or deserializes to null, PayMethod is
                // left unset.
                if (!string.IsNullOrWhiteSpace(template.Services))
                {
                    var expressService = JsonConvert.DeserializeObject<ExpressService>(template.Services);
                    if (expressService != null)
                    {
                        if (expressService.PAYMENT_TYPE.Equals("ON-DELIVERY"))
                        {
                            request.PayMethod = "1";
                        }
                        if (expressService.PAYMENT_TYPE.Equals("RECEIVER-PAY"))
                        {
                            request.PayMethod = "2";
                        }
                        if (expressService.PAYMENT_TYPE.Equals("THIRD-PARTY-PAY"))
                        {
                            request.PayMethod = "3";
                        }
                        if (!string.IsNullOrEmpty(expressService.SVC_COD) && expressService.SVC_COD.Equals("1"))
                        {
                            // For cash on delivery the amount is read from the trade repository
                            // with a filter on tradeNo in which single quotes are doubled. It is
                            // sent with two decimals, so 35.5 goes out as "35.50".
                            var price = _tradeRepository.GetTradesForPrice($" where tradeNo = '{trade.TradeNo.Replace("'", "''")}'");
                            request.AddedService = new AddedService { Name = "COD", Value = price.ToString("f2") };
                        }
                        if (!string.IsNullOrEmpty(expressService.TIMEDDELIVERY))
                        {
                            // ExpressType is set only when TIMEDDELIVERY is present, using the
                            // Taobao mapping rather than ConvertTimedDelivery(string).
                            request.ExpressType = ConvertTaobaoTimedDelivery(expressService.TIMEDDELIVERY);
                        }
                    }
                }
                else
                {
                    request.PayMethod = "1";//默认寄付月结
                }
                // Receiver fields are filled after the service options; the template Phone goes
                // into Tel alongside the template Mobile already set.
                request.RAddress = trade.ReceiverAddress;
                request.RCity = trade.ReceiverCity;
                request.RContact = trade.ReceiverName;
                request.RCounty = trade.ReceiverDistrict;
                request.RMobile = trade.ReceiverMobile;
                request.RTel = trade.ReceiverPhone;
                request.Tel = template.DeliveryAddress.Phone;
                request.RProvince = trade.ReceiverState;
                var response = TBApi.SFHttpClient.DoExecute<SFWayBillNoGetResponse>(request);
                // A non-null Error carries the service's failure message, which is returned as is.
                if (response.Error != null)
                {
                    return CreateResponse(false, response.Error.Message);
                }
                else
                {
                    // The label fields are read from OrderResponse.RlsInfo.RlsRetail, so a body
                    // missing any link of that chain counts as failure.
                    if (response.Body == null || response.Body.OrderResponse == null || response.Body.OrderResponse.RlsInfo == null || response.Body.OrderResponse.RlsInfo.RlsRetail == null)
                    {
                        return CreateResponse(false, "未获取到电子面单信息");
                    }
                    // trade takes the waybill number, route and label codes, and the template's
                    // CpCode; ProName fills both CodeTitle and CodeValue.
                    trade.DlyBillNo = response.Body.OrderResponse.Mailno;
                    trade.CpCode = template.CpCode;
                    trade.RouteCode = response.Body.OrderResponse.RlsInfo.RlsRetail.DestRouteLabel;
                    trade.ShippingBranchName = response.Body.OrderResponse.RlsInfo.RlsRetail.CodingMapping;
                    trade.InvoiceContent = response.Body.OrderResponse.RlsInfo.RlsRetail.TwoDimensionCode;
                    trade.PackageCenterCode = response.Body.OrderResponse.RlsInfo.RlsRetail.ProCode;
                    trade.CodeTitle = response.Body.OrderResponse.RlsInfo.RlsRetail.ProName;
                    trade.CodeValue = response.Body.OrderResponse.RlsInfo.RlsRetail.ProName;
                    // Every trade in the batch gets the same waybill fields and has IsError
                    // cleared; null SVC_COD and SVCPROMISEDELIVERY become empty strings.
                    foreach (var t in trades)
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
                        t.InvoiceContent = trade.InvoiceContent;
                        var result = UpdateDlyBillNoTrade(t);
                        // A failed save is only logged, so the method still reports success after
                        // the loop.
                        if (!result.IsSuccess)
                        {
                            Logger.ErrorFormat("[保存订单失败]{0}", result.Message);
                        }
                    }
                    return CreateResponse(true, "");
                }
            }
            catch (Exception ex)
            {
                Logger.Error($"[ShopService.SFWayBillNoGet]:{ex}");
                return CreateResponse(false, $"系统错误(2):{ex.Message}");
            }
        }

        /// <summary>
        /// 取消订单面单
        /// </summary>
        public Infrastructure.Response.Response SFWayBillNoCancel(string tradeNo,Template template)
        {
            try
            {
                // Validation mirrors SFWayBillNoGet's template checks, though only CustomerCode
                // and CheckCode are sent with the order number.
                if (string.IsNullOrWhiteSpace(tradeNo))
                {
                    return CreateResponse(false, "订单号不能是空的");
                }
                if (template == null)
                {
                    return CreateResponse(false, "订单模板不得为空");
                }
                if (template.DeliveryAddress == null || string.IsNullOrWhiteSpace(template.DeliveryAddress.City) || string.IsNullOrWhiteSpace(template.DeliveryAddress.State) || string.IsNullOrWhiteSpace(template.DeliveryAddress.AddressDetail))
                {
                    return CreateResponse(false, "模板发货地址(省、市)不能为空");
                }
                if (template.MdType != MdType.顺丰)
                {
                    return CreateResponse(false, "模板不是顺丰丰桥模板");
                }
                if (string.IsNullOrWhiteSpace(template.DeliveryAddress.Mobile) && string.IsNullOrWhiteSpace(template.DeliveryAddress.Phone))
                {
                    return CreateResponse(false, "模板发货手机号或电话为空");
                }
                if (template.SFSetting == null)
                {
                    return CreateResponse(false, "配置文件不是能空的");
                }
                var request = new SFWayBillNoCacelRequest
                {
                    OrderId = tradeNo,
                    Head = template.SFSetting.CustomerCode,
                    KeyWords = template.SFSetting.CheckCode
                };
                var response = TBApi.SFHttpClient.DoExecute<SFWayBillNoCancelReponse>(request);
                if (response.Error != null)
                {
                    // An error whose message is exactly 已消单 counts as success, so cancelling an
                    // already cancelled waybill does not fail the caller.
                    if (response.Error.Message.Equals("已消单"))
                    {
                        return CreateResponse(true, "");//已消掉也算成功
                    }
                    return CreateResponse(false, response.Error.Message);
                }
                else
                {
                    return CreateResponse(true, "");
                }
            }
            catch (Exception ex)
            {
                Logger.Error($"[ShopService.SFWayBillNoCancel]:{ex}");
                return CreateResponse(false, $"系统错误:{ex.Message}");
            }
        }

        #endregion
    }
}

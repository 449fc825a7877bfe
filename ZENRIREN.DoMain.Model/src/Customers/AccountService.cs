/*
 * Wraps the account, license and SMS calls the client makes to remote services, and turns each
 * reply into a success flag with data or a message. The account, license and gift-rule methods
 * post through ApiClientHttp and decode the payload with UnConfusion. The enterprise SMS methods
 * build a parameter dictionary with a timestamp, sign it through TaodaHelper.MakeShopexAc into
 * certi_ac, post it as a form and read a res node after converting the JSON reply to XML.
 * SmsGiveingSms chains GetShortMessage, a PrismClient call and GiveShortMessage, and stops at the
 * first step that fails. LoginLicV3 sends back the LicId and Token that RegLicV3 returns, and both
 * read the token already held in AppStatusService.Account.
 */
namespace ZENRIREN.DoMain.Model.Customers
{
    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using System.IO;
    using System.Net;
    using System.Text;
    using log4net;
    using Newtonsoft.Json;
    using ZENRIREN.DoMain.Infrastructure.Response;
    using ZENRIREN.DoMain.Infrastructure.Services;
    using ZENRIREN.DoMain.Model.Enum;
    using ZENRIREN.DoMain.Model.Helper;
    using ZENRIREN.DoMain.Model.HttpClientService;
    using ZENRIREN.DoMain.Model.Models;
    using ZENRIREN.DoMain.Model.Prism;
    using ZENRIREN.DoMain.Model.Utility;
    using ZENRIREN.Utility;
    using Top.Api.Util;
    using ErrorHelper = ZENRIREN.Utility.ErrorHelper;
    using HttpSimulation = ZENRIREN.Utility.HttpSimulation;
    using WebUtils = Top.Api.Util.WebUtils;

    public class AccountService : BaseService
    {
        /// <summary>
        /// Host, Key and Secret are read only by the PrismClient built in SmsGiveingSms.
        /// </summary>
        private const string Host = "https://openapi.ishopex.cn";
        /// <summary>
        /// One logger is shared by all instances. It is named after this class through reflection
        /// on the declaring type of the current method.
        /// </summary>
        private static readonly ILog Logger = LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);
        private const string Key = "YOUR_APP_KEY";
        private const string Secret = "YOUR_APP_SECRET";
        /// <summary>
        /// Source is the source of ordinary SMS sends, and the goods code in GiveShortMessage and
        /// SmsGiveingSms. PrdId goes with it as product_code or prdId.
        /// </summary>
        private const string Source = "YOUR_SOURCE_ID";
        private const string PrdId = "YOUR_PRODUCT_ID";
        private const string BIZID = "YOUR_SOURCE_ID";

        public const int SMSLENGTH = 63;

        //---------IshopexId 相关参数
        private const string TOKENCHECKCODE = "YOUR_CHECKCODE_TOKEN";

        /// <summary>
        /// This source and TOKENCHECKCODE replace Source and TOKEN in SendSMSByEnterprise, and only
        /// when isCheckCode is true.
        /// </summary>
        private const string SOURCECHECKCODE = "YOUR_CHECKCODE_SOURCE_ID";

        /// <summary>
        /// Sent as the version parameter by the signed enterprise SMS calls, except
        /// RegisterEnterpriseByMobile, which sends its own value.
        /// </summary>
        private const string VERSION = "1.0";
        //注册主企业地址

        private static readonly string RegEnterpriseUrl = System.Configuration.ConfigurationManager.AppSettings["ShopexSmsWebApiUrl"] ?? "http://webapi.sms.shopex.cn";
        /// <summary>
        /// This one shared instance does the DoPost form posts in GetEnterpriseByMobile,
        /// ActiveSMSShopexID and RegisterEnterpriseByMobile. Their target, RegEnterpriseUrl above,
        /// is read from app settings once, with a built-in fallback when the key is absent.
        /// </summary>
        private static readonly WebUtils WebUtils = new WebUtils();
        /// <summary>
        /// Passed to MakeShopexAc to sign sms.info and ordinary sms.send requests. UserSMSInfoUrl
        /// below, read once from app settings with a fallback, is the endpoint for those two calls.
        /// </summary>
        private const string TOKEN = "YOUR_SMS_TOKEN";

        //查询短信地址
        private static readonly string UserSMSInfoUrl = System.Configuration.ConfigurationManager.AppSettings["ShopexSmsApiUrl"] ?? "http://api.sms.shopex.cn";

        #region 账号服务

        /// <summary>
        ///     注册顾客账号
        /// </summary>
        /// <returns></returns>
        public Response<Account> Register(string unicode)
        {
            // The mobile number is the only field posted. On success the payload is decoded into
            // an Account through UnConfusion. On failure the server code and message are folded
            // into the returned text.
            try {
                var dic = new Dictionary<string, string> { { "mobile", unicode } };
                var result = ApiClientHttp.PostString("account/register", dic);
                return result.Result
                    ? CreateResponse(result.Result, result.Data.UnConfusion<Account>(), "")
                    : CreateResponse<Account>(result.Result, string.Format("注册发生错误:code{0},msg:{1}", result.Code, result.Msg));
            } catch (AggregateException ex) {
                // An AggregateException becomes a message through GetErrorMsg and is returned
                // without logging. Any other exception is logged and its message is returned.
                return CreateResponse<Account>(false, ex.GetErrorMsg());
            } catch (Exception ex) {
                Logger.Error("[AccountService.Register]", ex);
                return CreateResponse<Account>(false, ex.Message);
            }
        }

        /// <summary>
        ///  登录
        /// </summary>
        /// <param name="accountId"></param>
        /// <param name="pwd"></param>
        /// <param name="sellerNick"></param>
        /// <returns></returns>
        public ZENRIREN.DoMain.Infrastructure.Response.Response<AccountTokenInfo> Login(long accountId, string pwd, string sellerNick = "")
        {
            try {
                // The account id is formatted with the invariant culture, so its text does not
                // depend on the current culture. The password is lowercased before sending. A null
                // pwd throws at ToLower and ends in the general catch as a failed response.
                var dic = new Dictionary<string, string>
                              {
                                  { "account_id", accountId.ToString(System.Globalization.CultureInfo.InvariantCulture) }, 
                                  { "ati", UserIdHelper.Ati },
                                  { "pwd", pwd.ToLower() },
                                  { "client_version", AppStatusService.Version.ToString() },
                                  { "sellerNicks", sellerNick }
                              };
                var result = ApiClientHttp.PostString("account/login", dic);
                // A server-side failure returns early with its code and message, so UnConfusion
                // runs only on a successful result.
                if (!result.Result) {
                    return CreateResponse<AccountTokenInfo>(false, $"初始化Token发生错误 code:{result.Code},msg{result.Msg}");
                }
                var accountToken = result.Data.UnConfusion<AccountTokenInfo>();
                return CreateResponse(result.Result, accountToken, "");
            } catch (AggregateException ex) {
                return CreateResponse<AccountTokenInfo>(false, ex.GetErrorMsg());
            } catch (Exception ex) {
                Logger.Error("[AccountService.Login]", ex);
                return CreateResponse<AccountTokenInfo>(false, ex.Message);
            }
        }

        /// <summary>
        ///  验证账号验证码
        /// </summary>
        /// <param name="mobile"></param>
        /// <param name="validCode"></param>
        /// <returns></returns>
        public Response SmsValidCode(string mobile, string validCode)
        {
            try {
                var dic = new Dictionary<string, string> { { "mobile", mobile }, { "valid_code", validCode } };
                // Success carries an empty message, and a failed check returns the server's
                // message unchanged. The code and message are logged at error level on every call,
                // including successful ones.
                var result = ApiClientHttp.PostString("account/sms_valid_valid_code", dic);
                Logger.ErrorFormat("code{0},msg:{1}", result.Code, result.Msg);
                return result.Result ? CreateResponse(result.Result, "") : CreateResponse(result.Result, result.Msg);
            } catch (AggregateException ex) {
                return CreateResponse(false, ex.GetErrorMsg());
            } catch (Exception ex) {
                Logger.Error("[SmsSendValidCode.Register]", ex);
                return CreateResponse(false, ex.Message);
            }
        }

        /// <summary>
        ///  请求账号发送验证码
        /// </summary>
        /// <param name="mobile"></param>
        /// <returns></returns>
        public Response SmsSendValidCode(string mobile)
        {
            try {
                var dic = new Dictionary<string, string> { { "mobile", mobile } };
                // Handles the request and reply the same way as SmsValidCode, but posts only the
                // mobile number, to the send endpoint.
                var result = ApiClientHttp.PostString("account/sms_send_valid_code", dic);
                Logger.ErrorFormat("code{0},msg:{1}", result.Code, result.Msg);
                return result.Result ? CreateResponse(result.Result, "") : CreateResponse(result.Result, result.Msg);
            } catch (AggregateException ex) {
                return CreateResponse(false, ex.GetErrorMsg());
            } catch (Exception ex) {
                Logger.Error("[SmsSendValidCode.Register]", ex);
                return CreateResponse(false, ex.Message);
            }
        }

        /// <summary>
        ///  注册授权 授权码
        /// </summary>
        /// <returns></returns>
        public ZENRIREN.DoMain.Infrastructure.Response.Response<TdAuthInfo> RegLicV3(string ati, string version)
        {
            try {
                // The account token is read from AppStatusService.Account, so an account must
                // already be held there. If Account is null, the access throws and the general
                // catch returns a failure.
                var dic = new Dictionary<string, string>
                              {
                                  { "token", AppStatusService.Account.Token }, 
                                  { "ati", ati }, 
                                  { "product_version", version }
                              };
                var result = ApiClientHttp.PostString("yunqi/reg_lic", dic);
                if (!result.Result) {
                    return CreateResponse<TdAuthInfo>(result.Result, result.Msg);
                }
                TdAuthInfo auth = new TdAuthInfo();
                var str = result.Data.UnConfusion();
                // The decoded JSON is turned into an XmlDocument under a root named xml, so XPath
                // can be used. For example, {"res":"succ","info":{"token":"t"}} becomes
                // <xml><res>succ</res><info><token>t</token></info></xml>, and info/token then
                // selects t.
                var xmlDoc = JsonConvert.DeserializeXmlNode(str, "xml");
                var resNode = xmlDoc.DocumentElement.SelectSingleNode("res");
                if (resNode == null) {
                    Logger.Error(string.Format("[TdlStatApi.RegLicV3]:{0}", str));
                    return CreateResponse<TdAuthInfo>(false, "解析xml出错");
                }
                // The res value is compared case-insensitively through ToLower. Both fail and any
                // unrecognised value log the raw reply and fail, each with its own message.
                if (resNode.InnerText.ToLower() == "fail") {
                    Logger.Error(string.Format("[TdlStatApi.RegLicV3]:{0}", str));
                    return CreateResponse<TdAuthInfo>(false, "fail");
                }
                if (resNode.InnerText.ToLower() == "succ") {
                    // All three info nodes must be present. A missing one makes InnerText throw,
                    // and the catch turns that into a failed response with the exception text.
                    var licId = xmlDoc.DocumentElement.SelectSingleNode("info/certificate_id").InnerText;
                    var token = xmlDoc.DocumentElement.SelectSingleNode("info/token").InnerText;
                    var nodeId = xmlDoc.DocumentElement.SelectSingleNode("info/node_id").InnerText;
                    auth.LicId = licId;
                    auth.Token = token;
                    auth.NodeId = nodeId;
                    // This TdAuthInfo is what LoginLicV3 expects: its LicId and Token go back as
                    // lic_id and auth_token.
                    return CreateResponse(true, auth, "");
                } else {
                    Logger.Error(string.Format("[TdlStatApi.RegLicV3]:{0}", str));
                    return CreateResponse<TdAuthInfo>(false, "未知错误");
                }
            } catch (Exception ex) {
                Logger.Error("[AccountService.RegLicV3]", ex);
                return CreateResponse<TdAuthInfo>(false, ex.Message);
            }
        }

        /// <summary>
        /// 登录授权码
        /// </summary>
        /// <param name="tdAuthInfo"></param>
        /// <param name="version"></param>
        /// <returns></returns>
        public Response LoginLicV3(TdAuthInfo tdAuthInfo, string version)
        {
            try {
                // Sends the same account token as RegLicV3, plus the license id and auth token
                // from the TdAuthInfo that RegLicV3 returned. A null tdAuthInfo throws here and
                // ends as a failure.
                var dic = new Dictionary<string, string>
                              {
                                  { "token", AppStatusService.Account.Token }, 
                                  { "product_version", version }, 
                                  {"lic_id", tdAuthInfo.LicId }, 
                                  { "auth_token", tdAuthInfo.Token }
                              };
                var result = ApiClientHttp.PostString("yunqi/login_lic", dic);
                if (!result.Result) {
                    return CreateResponse(result.Result, result.Msg);
                }
                // The reply is parsed as in RegLicV3, but success carries no data; only the res
                // value decides the outcome.
                var strResult = result.Data.UnConfusion();
                var xmlDoc = JsonConvert.DeserializeXmlNode(strResult, "xml");
                var resNode = xmlDoc.DocumentElement.SelectSingleNode("res");
                if (resNode == null) {
                    Logger.Error(string.Format("[TdlStatApi.LoginLicV3]:{0}", strResult));
                    return CreateResponse(false, "解析xml出错");
                }
                if (resNode.InnerText.ToLower() == "fail") {
                    Logger.Error(string.Format("[TdlStatApi.LoginLicV3]:{0}", strResult));
                    return CreateResponse(false, "fail");
                }
                if (resNode.InnerText.ToLower() == "succ") {
                    return CreateResponse(true, "");
                } else {
                    Logger.Error(string.Format("[TdlStatApi.LoginLicV3]:{0}", strResult));
                    return CreateResponse(false, "未知错误");
                }
            } catch (Exception ex) {
                Logger.Error("[AccountService.LoginLicV3]", ex);
                return CreateResponse(false, ex.Message);
            }
        }

        #endregion 账号服务

        #region ishopex 企业账户相关

        /// <summary>
        /// 获取敏感词
        /// </summary>
        /// <param name="url"></param>
        /// <returns></returns>
        public static string CheckBlackWords(out string url)
        {
            // Both outputs start empty, and the update time and url are set only on the succ
            // branch. A reply that fails, or an exception before that branch, returns both empty.
            string result = string.Empty;
            url = string.Empty;

            // The timestamp comes from TimeService.ServerTime and is formatted with the invariant
            // culture. It is signed along with the other fields.
            string timestamp = TimeParse.ToTimeStamp(Utility.TimeService.ServerTime).ToString(CultureInfo.InvariantCulture);

            var dict = new Dictionary<string, string>();
            dict.Add("certi_app", "sms.backlist");
            dict.Add("version", VERSION);
            dict.Add("format", "json");
            dict.Add("timestamp", timestamp);
            // The signature is computed before certi_ac is added, so certi_ac is not among the
            // fields handed to MakeShopexAc. Every signed enterprise SMS call below uses the same
            // sign-then-add order.
            string authenticationStr = TaodaHelper.MakeShopexAc(dict, "SMS_BACK", "certi_ac", true);
            dict.Add("certi_ac", authenticationStr);
            // The form body is built by hand as key=value pairs joined by &, with each value
            // URL-encoded. For example, a dictionary holding only certi_app and version would give
            // certi_app=sms.backlist&version=1.0.
            string param = "";
            foreach (string key in dict.Keys) {
                if (param.Length > 0) {
                    param += "&";
                }
                param += key + "=" + HttpSimulation.UrlEncode(dict[key]);
            }
            // Only the network exchange and parsing are guarded. Building and signing the
            // dictionary run outside the try, so a failure there reaches the caller.
            try {
                var webRequest = (HttpWebRequest)WebRequest.Create(RegEnterpriseUrl);
                // KeepAlive is off, so no connection is held open after the call. ContentLength is
                // taken from the same byte array that is then written, so the declared length
                // matches the body.
                webRequest.ContentType = "application/x-www-form-urlencoded";
                webRequest.Method = "POST";
                webRequest.KeepAlive = false;
                webRequest.UserAgent = HttpSimulation.UserAgent;

                var requestData = UTF8Encoding.UTF8.GetBytes(param);
                webRequest.ContentLength = requestData.Length;

                Stream rs = webRequest.GetRequestStream();
                rs.Write(requestData, 0, requestData.Length);
                rs.Close();

                using (var response = (HttpWebResponse)webRequest.GetResponse()) {
                    using (Stream streamReceive = response.GetResponseStream()) {
                        using (var sr = new StreamReader(streamReceive)) {
                            var xml = sr.ReadToEnd();
                            var xmlDoc = JsonConvert.DeserializeXmlNode(xml,"xml");
                            var resNode = xmlDoc.DocumentElement.SelectSingleNode("res");
                            if (resNode == null) {
                                Logger.Error("[SMSService.CheckBlackWords]sms.backlist：" + xmlDoc.InnerText);
                                return result;
                            }
                            if (resNode.InnerText.ToLower() == "fail") {
                                Logger.Error("[SMSService.CheckBlackWords]sms.backlist：" + xmlDoc.InnerText);
                                return result;
                            }
                            if (resNode.InnerText.ToLower() == "succ") {
                                // update_time becomes the return value and download_url goes out
                                // through the out parameter, both trimmed. If either node is
                                // absent, InnerText throws into the catch below.
                                result = xmlDoc.DocumentElement.SelectSingleNode("info/update_time").InnerText.Trim();
                                url = xmlDoc.DocumentElement.SelectSingleNode("info/download_url").InnerText.Trim();
                            } else {
                                Logger.Error("[SMSService.CheckBlackWords]sms.backlist：" + xmlDoc.InnerText);
                                return result;
                            }
                        }
                    }
                }
            } catch (Exception ex) {
                // Exceptions here are logged at debug level, not error, and whatever result holds
                // at that point is returned.
                Logger.Debug("[SMSService.CheckBlackWords]sms.backlist:" + ex.Message);
            }
            return result;
        }

        /// <summary>
        /// 根据手机号获取ishopex账户
        /// </summary>
        /// <param name="mobile"></param>
        /// <returns></returns>
        public Response<SMSPassportInfo> GetEnterpriseByMobile(string mobile)
        {
            try {
                // Looks up the account bound to a mobile number. The request is signed with the
                // SMS_ACCOUNT token name and posted through the shared WebUtils instance.
                string timestamp = TimeParse.ToTimeStamp(Utility.TimeService.ServerTime).ToString(CultureInfo.InvariantCulture);

                #region params

                // ReSharper disable InconsistentNaming
                var dict = new Dictionary<string, string>();
                dict.Add("certi_app", "sms.getaccount_info");
                dict.Add("mobile", mobile);
                dict.Add("source", "YOUR_SOURCE_ID");
                dict.Add("version", VERSION);
                dict.Add("format", "json");
                dict.Add("timestamp", timestamp);
                // ReSharper restore InconsistentNaming
                string authenticationStr = TaodaHelper.MakeShopexAc(dict, "SMS_ACCOUNT", "certi_ac", true);

                #endregion params

                dict.Add("certi_ac", authenticationStr);
                var responseFromServer = WebUtils.DoPost(RegEnterpriseUrl, dict);
                var xmlDoc = JsonConvert.DeserializeXmlNode(responseFromServer, "xml");
                var resNode = xmlDoc.DocumentElement.SelectSingleNode("res");
                // A reply without a res node is returned verbatim as the failure message, so the
                // caller sees the raw server text.
                if (resNode == null) {
                    Logger.Error("[AccountService.GetEnterpriseByMobile] sms.getaccount_info：" + responseFromServer);
                    return CreateResponse<SMSPassportInfo>(false, responseFromServer);
                }
                if (resNode.InnerText.ToLower() == "fail") {
                    // On fail the msg node must exist. If it is missing, InnerText throws and the
                    // outer catch returns the exception text instead.
                    var msg = xmlDoc.DocumentElement.SelectSingleNode("msg").InnerText.Trim();
                    Logger.Error("[AccountService.GetEnterpriseByMobile] sms.getaccount_info：" + responseFromServer);
                    return CreateResponse<SMSPassportInfo>(false, msg);
                }
                if (resNode.InnerText.ToLower() == "succ") {
                    // The returned password is passed through DESDeCode before it is stored.
                    // IsActive is true only when active is exactly the text 1. Mobile is copied
                    // from the argument, not from the reply.
                    var model = new SMSPassportInfo
                                    {
                                        PassportId = xmlDoc.DocumentElement.SelectSingleNode("info/entid").GetString(),
                                        Password = xmlDoc.DocumentElement.SelectSingleNode("info/password").GetString().DESDeCode()
                                    };
                    var active = xmlDoc.DocumentElement.SelectSingleNode("info/active").GetString();
                    model.IsActive = active == "1";
                    model.Mobile = mobile;
                    return CreateResponse(true, model, "");
                } else {
                    Logger.Error("[AccountService.GetEnterpriseByMobile] sms.getaccount_info：" + responseFromServer);
                    return CreateResponse<SMSPassportInfo>(false, responseFromServer);
                }
            } catch (Exception ex) {
                Logger.Error("[AccountService.GetEnterpriseByMobile] sms.getaccount_info:" + ex.Message);
                return CreateResponse<SMSPassportInfo>(false, ex.Message);
            }
        }

        /// <summary>
        /// 获取ishopex账户短信余额
        /// </summary>
        /// <param name="entId"></param>
        /// <param name="entPwd"></param>
        /// <returns></returns>
        public Response<SMSPassportInfo> GetEnterpriseSMSInfo(string entId, string entPwd)
        {
            // Queries the SMS balance of an enterprise account, signing with TOKEN and posting to
            // UserSMSInfoUrl. The request is built outside the try, so a failure while signing
            // reaches the caller instead of becoming a failed response.
            string msg = "";

            string timestamp = TimeParse
                .ToTimeStamp(Utility.TimeService.ServerTime)
                .ToString(CultureInfo.InvariantCulture);
            var dict = new Dictionary<string, string>();
            dict.Add("certi_app", "sms.info");
            // 企业ID
            dict.Add("entId", entId);
            // 企业密码
            dict.Add("entPwd", entPwd);
            dict.Add("source", "YOUR_SOURCE_ID");
            dict.Add("version", VERSION);
            dict.Add("format", "json");
            dict.Add("timestamp", timestamp);
            string authenticationStr = TaodaHelper.MakeShopexAc(dict, TOKEN, "certi_ac", true);
            dict.Add("certi_ac", authenticationStr);
            string param = "";
            foreach (string key in dict.Keys) {
                if (param.Length > 0) {
                    param += "&";
                }
                param += key + "=" + HttpSimulation.UrlEncode(dict[key]);
            }

            try {
                var webRequest = (HttpWebRequest)WebRequest.Create(UserSMSInfoUrl);
                webRequest.ContentType = "application/x-www-form-urlencoded";
                webRequest.Method = "POST";
                webRequest.KeepAlive = false;
                webRequest.UserAgent = HttpSimulation.UserAgent;

                var requestData = UTF8Encoding.UTF8.GetBytes(param);
                webRequest.ContentLength = requestData.Length;

                Stream rs = webRequest.GetRequestStream();
                rs.Write(requestData, 0, requestData.Length);
                rs.Close();
                HttpWebResponse response = (HttpWebResponse)webRequest.GetResponse();

                using (Stream streamReceive = response.GetResponseStream()) {
                    using (var sr = new StreamReader(streamReceive)) {
                        // The model starts with the credentials passed in, so a successful
                        // response returns them alongside the fields read from the reply.
                        var model = new SMSPassportInfo { PassportId = entId, Password = entPwd };
                        var xml = sr.ReadToEnd();
                        var xmlDoc = JsonConvert.DeserializeXmlNode(xml,"xml");
                        var resNode = xmlDoc.DocumentElement.SelectSingleNode("res");
                        if (resNode == null) {
                            Logger.Error("[SMSService.GetEnterpriseSMSInfo]Method:sms.info 请求URL超时，无返回信息.");
                            return CreateResponse<SMSPassportInfo>(false, "请求URL超时，无返回信息");
                        }
                        // On fail the message comes from msg, or from info when msg yields an
                        // empty or null string.
                        if (resNode.InnerText.ToLower().Equals("fail")) {
                            Logger.Error("[SMSService.GetEnterpriseSMSInfo]Method:sms.info " + xml);
                            msg = xmlDoc.DocumentElement.SelectSingleNode("msg").GetString();
                            if (string.IsNullOrEmpty(msg)) {
                                msg = xmlDoc.DocumentElement.SelectSingleNode("info").GetString();
                            }
                            return CreateResponse<SMSPassportInfo>(false, msg);
                        }
                        if (resNode.InnerText.ToLower().Equals("succ")) {
                            var isActive = xmlDoc.DocumentElement.SelectSingleNode("info/account_info/active").GetString();
                            model.IsActive = isActive == "1";
                            model.Mobile = xmlDoc.DocumentElement.SelectSingleNode("info/account_info/mobile").GetString();
                            model.MonthResidual = xmlDoc.DocumentElement.SelectSingleNode("info/month_residual").GetLong(0);
                            model.AllResidual = xmlDoc.DocumentElement.SelectSingleNode("info/all_residual").GetLong(0);
                            // Even when res is succ, a msg of -100 turns the call into a failure
                            // with a maintenance message. The balance already read into the model
                            // is then not returned.
                            if (xmlDoc.DocumentElement.SelectSingleNode("msg").GetInt(0) == -100) {
                                Logger.Error("[SMSService.GetEnterpriseSMSInfo]Method:sms.info 系统维护中，暂不能发短信。");
                                msg = "系统维护中，暂不能发短信。";
                                return CreateResponse<SMSPassportInfo>(false, msg);
                            }
                            return CreateResponse(true, model, "");
                        }
                        // Any res value other than succ or fail ends as a plain verification
                        // failure.
                        return CreateResponse<SMSPassportInfo>(false, "验证失败");
                    }
                }
            } catch (Exception ex) {
                msg = ex.Message;
                Logger.Error("[SMSService.GetEnterpriseSMSInfo]Method:sms.info " + ex.ToString());
                return CreateResponse<SMSPassportInfo>(false, msg);
            }
        }

        /// <summary>
        /// 激活sms账号
        /// </summary>
        /// <param name="entId"></param>
        /// <param name="entPwd"></param>
        /// <returns></returns>
        public Response<string> ActiveSMSShopexID(string entId, string entPwd)
        {
            try {
                long num;
                string msg = "";
                // The entity id must parse as a long; an id containing letters is rejected before
                // any request is sent. The parsed number itself is not used afterwards.
                if (!long.TryParse(entId, out num)) {
                    return CreateResponse<string>(false, "手机号或账号格式不正确");
                }
                string timestamp = TimeParse
                    .ToTimeStamp(Utility.TimeService.ServerTime)
                    .ToString(CultureInfo.InvariantCulture);
                // ReSharper disable InconsistentNaming
                var dict = new Dictionary<string, string>();
                dict.Add("certi_app", "sms.shopexid_active");
                dict.Add("entid", entId);
                dict.Add("password", entPwd);
                dict.Add("source", "YOUR_SOURCE_ID");
                dict.Add("version", VERSION);
                dict.Add("format", "json");
                dict.Add("timestamp", timestamp);
                // ReSharper restore InconsistentNaming
                string authenticationStr = TaodaHelper.MakeShopexAc(dict, "SHOPEX_ACTIVE", "certi_ac", true);

                dict.Add("certi_ac", authenticationStr);
                var responseFromServer = WebUtils.DoPost(RegEnterpriseUrl, dict);
                var xmlDoc = JsonConvert.DeserializeXmlNode(responseFromServer, "xml");
                var resNode = xmlDoc.DocumentElement.SelectSingleNode("res");
                // Only succ returns early. A missing res and fail both fall through to the shared
                // logging and failure return below, and msg is still empty when res is missing.
                if (resNode == null) {
                    Logger.Error("[AccountService.ActiveSMSShopexID]Method:sms.shopexid_active 请求URL超时，无返回信息.");
                } else if (resNode.InnerText.ToLower().Equals("fail")) {
                    Logger.Error("[AccountService.ActiveSMSShopexID]Method:sms.shopexid_active " + responseFromServer);
                    msg = xmlDoc.DocumentElement.SelectSingleNode("msg").GetString();
                    if (string.IsNullOrEmpty(msg)) {
                        msg = xmlDoc.DocumentElement.SelectSingleNode("info").GetString();
                    } else {
                        // When both are present they are joined with no separator: msg abc and
                        // info def give abcdef.
                        msg = msg + xmlDoc.DocumentElement.SelectSingleNode("info").GetString();
                    }
                } else if (resNode.InnerText.ToLower().Equals("succ")) {
                    return CreateResponse<string>(true, "");
                }
                // Reached on a missing res, on fail and on any unrecognised res value. On the fail
                // path the raw reply is therefore logged twice.
                Logger.Error("[AccountService.ActiveSMSShopexID]Method:sms.shopexid_active " + responseFromServer);
                return CreateResponse<string>(false, msg);
            } catch (Exception ex) {
                Logger.Error("[AccountService.ActiveSMSShopexID] Method:sms.shopexid_active " + ex);
                return CreateResponse<string>(false, ex.Message);
            }
        }

        /// <summary>
        /// 通用发送短信方法
        /// </summary>
        /// <returns>成功或失败</returns>
        public bool SendSMSByEnterprise(string entId, string entPwd, string license, List<SMSContentInfo> smsList, SendType sendType, bool isCheckCode = false)
        {
            // Inserts 退订回N just before the first 【 of each message: 你好【店】 becomes 你好退订回N【店】, and a
            // message without 【 is left as is. The change is written into the caller's
            // SMSContentInfo objects, so sending the same list twice inserts the text twice. A
            // null content throws before the try and reaches the caller.
            StringBuilder sbUnsubscribe = null;
            foreach (var t in smsList) {
                sbUnsubscribe = new StringBuilder();
                int pos = t.content.IndexOf("【");
                if (pos <= -1) {
                    continue;
                }
                sbUnsubscribe.Append(t.content.Substring(0, pos)).Append("退订回N").Append(t.content.Substring(pos));
                t.content = sbUnsubscribe.ToString();
                sbUnsubscribe.Clear();
            }
            // The edited list is serialized to JSON and sent as the single contents field, so all
            // the messages go out in one request.
            string contents = JsonConvert.SerializeObject(smsList);

            string timestamp = TimeParse.ToTimeStamp(Utility.TimeService.ServerTime).ToString(CultureInfo.InvariantCulture);
            // isCheckCode switches the source and the signing token together. A sendType of Notice
            // is sent as notice, and any other value as fan-out.
            string sourceCode = isCheckCode ? SOURCECHECKCODE : Source;
            string tokenCode = isCheckCode ? TOKENCHECKCODE : TOKEN;
            var dict = new Dictionary<string, string>();
            dict.Add("certi_app", "sms.send");
            dict.Add("entId", entId);
            dict.Add("entPwd", entPwd);
            dict.Add("license", license);
            dict.Add("source", sourceCode);
            dict.Add("encoding", "utf8");
            dict.Add("contents", contents);
            dict.Add("version", VERSION);
            dict.Add("format", "json");
            dict.Add("sendType", sendType == SendType.Notice ? "notice" : "fan-out");
            dict.Add("timestamp", timestamp);
            var authenticationStr = TaodaHelper.MakeShopexAc(dict, tokenCode, "certi_ac", true);
            dict.Add("certi_ac", authenticationStr);
            var param = "";
            foreach (var key in dict.Keys) {
                if (param.Length > 0) {
                    param += "&";
                }
                // Unlike the other hand-built bodies, these values are URL-encoded with an
                // explicit UTF-8 encoding, in line with the encoding=utf8 field.
                param += key + "=" + HttpSimulation.UrlEncode(dict[key], Encoding.UTF8);
            }
            try {
                var webRequest = (HttpWebRequest)WebRequest.Create(UserSMSInfoUrl);
                webRequest.ContentType = "application/x-www-form-urlencoded";
                webRequest.Method = "POST";
                webRequest.KeepAlive = false;
                webRequest.UserAgent = HttpSimulation.UserAgent;

                var requestData = UTF8Encoding.UTF8.GetBytes(param);
                webRequest.ContentLength = requestData.Length;

                var rs = webRequest.GetRequestStream();
                rs.Write(requestData, 0, requestData.Length);
                rs.Close();
                HttpWebResponse response = (HttpWebResponse)webRequest.GetResponse();
                using (Stream streamReceive = response.GetResponseStream()) {
                    using (var sr = new StreamReader(streamReceive)) {
                        var xml = sr.ReadToEnd();
                        var xmlDoc = JsonConvert.DeserializeXmlNode(xml, "xml");
                        var resNode = xmlDoc.DocumentElement.SelectSingleNode("res");
                        // True is returned only for a res of succ in any letter case. A missing
                        // res, any other value or an exception logs the reply with the contents
                        // and returns false.
                        if (resNode == null) {
                            Logger.Error("[SMSService.SendSMSByEnterprise]Method:sms.send " + xml + " content:" + contents);
                        } else {
                            if (resNode.InnerText.ToLower() == "succ") {
                                return true;
                            }
                            Logger.Error("[SMSService.SendSMSByEnterprise]Method:sms.send " + xml + " content:" + contents);
                        }
                    }
                }
                response.Close();
                return false;
            } catch (Exception ex) {
                Logger.Error("[SMSService.SendSMSByEnterprise]Method:sms.send " + ex + " content:" + contents);
                return false;
            }
        }

        #endregion ishopex 企业账户相关

        #region 赠送短信

        /// <summary>
        /// 获取短信赠送规则
        /// </summary>
        /// <param name="mobile"></param>
        /// <param name="goodsCode"></param>
        /// <param name="productCode"></param>
        /// <returns></returns>
        public Response<ShortMessage> GetShortMessage(string mobile, string goodsCode, string productCode)
        {
            try {
                // Fetches the gift rule for a mobile, goods code and product code through
                // PostStringFor188. On success the payload is decoded into a ShortMessage with
                // UnConfusion.
                var dic = new Dictionary<string, string> { {"mobile", mobile}, { "good_code", goodsCode }, { "product_code", productCode }};
                var result = ApiClientHttp.PostStringFor188("yunqi/get_short_message", dic);
                return !result.Result
                    ? CreateResponse<ShortMessage>(result.Result, result.Msg)
                    : CreateResponse(result.Result, result.Data.UnConfusion<ShortMessage>(), "");
            } catch (Exception ex) {
                Logger.Error("[AccountService.GetShortMessage]", ex);
                return CreateResponse<ShortMessage>(false, ex.Message);
            }
        }

        /// <summary>
        /// 赠送短信
        /// </summary>
        /// <param name="mobile"></param>
        /// <param name="shopexId"></param>
        /// <returns></returns>
        public Response GiveShortMessage(string mobile, string shopexId)
        {
            try {
                // A fresh Guid is sent as requestId on each call. The goods and product codes are
                // fixed to Source and PrdId rather than taken as parameters. The result flag and
                // server message are passed straight through.
                var dic = new Dictionary<string, string>(){{"shopexId", shopexId}, {"requestId", Guid.NewGuid().ToString() }, {"mobile",mobile}, {"good_code", Source}, {"product_code", PrdId}};
                var result = ApiClientHttp.PostStringFor188("yunqi/give_short_message", dic);
                return CreateResponse(result.Result, result.Msg);
            } catch (Exception ex) {
                Logger.Error("[AccountService.GiveShortMessage]", ex);
                return CreateResponse(false, ex.Message);
            }
        }

        #endregion 赠送短信

        #region 短信赠送预约

        /// <summary>
        /// 预约短信赠送
        /// </summary>
        /// <param name="passportId">ishopexId</param>
        public Response SmsGiveingSms(string passportId, string mobile)
        {
            try {
                // Null, empty or whitespace-only inputs are rejected before any remote call.
                if (string.IsNullOrWhiteSpace(passportId) || string.IsNullOrWhiteSpace(mobile)) {
                    return CreateResponse(false, "passportId 或 mobile 不得为空");
                }
                // Step one: the gift rule for this mobile, with Source and PrdId as the goods and
                // product codes, must succeed and carry data.
                var response1 = GetShortMessage(mobile, Source, PrdId);
                if (!response1.IsSuccess || response1.Data == null) {
                    Logger.Error("[SMSServiceV2.SmsGiveingSms] " + response1.Message);
                    return CreateResponse(false, response1.Message);
                }
                // A rule that already has a positive shopex_id ends the process as a failure with
                // the rule's message, and no gift is sent.
                if (response1.Data.shopex_id > 0) {
                    return CreateResponse(false, response1.Message);
                }
                // Step two sends the gift through a PrismClient built from Host, Key and Secret.
                // Success depends only on whether the reply text contains succ anywhere.
                var prism = new PrismClient(Host, Key, Secret, "taoda");
                var pars = new PrismParams();
                pars["shopexId"] = passportId;
                pars["method"] = "smsapi.present";
                pars["source"] = Source;
                pars["prdId"] = PrdId;
                pars["giveReason"] = "淘打短信赠送";

                var result = prism.Post("api/sms", pars).ToString();
                if (!result.Contains("succ")) {
                    Logger.Error("[SMSServiceV2.prism] " + result);
                    return CreateResponse(false, "赠送失败");
                }
                // Step three records the gift through GiveShortMessage. If it fails after the
                // PrismClient call succeeded, the method reports failure, and the earlier call is
                // not undone.
                var response2 = GiveShortMessage(mobile, passportId);
                if (!response2.IsSuccess) {
                    Logger.Error("[SMSServiceV2.GiveShortMessage] " + response2.Message);
                    return CreateResponse(false, response2.Message);
                }
                return CreateResponse(true, "");
            } catch (Exception ex) {
                Logger.Error("[SMSServiceV2.SmsGiveingSms] " + ex);
                return CreateResponse(false, ex.Message);
            }
        }
    
        /// <summary>
        /// 获取地区编码
        /// </summary>
        /// <param name="area"></param>
        /// <returns></returns>
        private static string GetAreaCode(string area)
        {
            // Maps a province-level name to a six-digit code by exact string match, so the name
            // must be written in full. For example, 河北省 gives 130000, while 河北 or any unlisted
            // text gives an empty string.
            string areaCode = string.Empty;
            switch (area) {
                case "北京":
                    areaCode = "110000";
                    break;
                case "天津":
                    areaCode = "120000";
                    break;
                case "上海":
                    areaCode = "310000";
                    break;
                case "重庆":
                    areaCode = "500000";
                    break;
                case "香港特别行政区":
                    areaCode = "810000";
                    break;
                case "台湾省":
                    areaCode = "710000";
                    break;
                case "澳门特别行政区":
                    areaCode = "820000";
                    break;
                case "新疆维吾尔自治区":
                    areaCode = "650000";
                    break;
                case "宁夏回族自治区":
                    areaCode = "640000";
                    break;
                case "内蒙古自治区":
                    areaCode = "150000";
                    break;
                case "广西壮族自治区":
                    areaCode = "450000";
                    break;
                case "西藏自治区":
                    areaCode = "540000";
                    break;
                case "河北省":
                    areaCode = "130000";
                    break;
                case "河南省":
                    areaCode = "410000";
                    break;
                case "陕西省":
                    areaCode = "610000";
                    break;
                case "辽宁省":
                    areaCode = "210000";
                    break;
                case "吉林省":
                    areaCode = "220000";
                    break;
                case "黑龙江省":
                    areaCode = "230000";
                    break;
                case "江苏省":
                    areaCode = "320000";
                    break;
                case "浙江省":
                    areaCode = "330000";
                    break;
                case "安徽省":
                    areaCode = "340000";
                    break;
                case "福建省":
                    areaCode = "350000";
                    break;
                case "江西省":
                    areaCode = "360000";
                    break;
                case "山东省":
                    areaCode = "370000";
                    break;
                case "山西省":
                    areaCode = "140000";
                    break;
                case "湖北省":
                    areaCode = "420000";
                    break;
                case "湖南省":
                    areaCode = "430000";
                    break;
                case "广东省":
                    areaCode = "440000";
                    break;
                case "海南省":
                    areaCode = "460000";
                    break;
                case "四川省":
                    areaCode = "510000";
                    break;
                case "贵州省":
                    areaCode = "520000";
                    break;
                case "云南省":
                    areaCode = "530000";
                    break;
                case "甘肃省":
                    areaCode = "620000";
                    break;
                case "青海省":
                    areaCode = "630000";
                    break;
            }
            return areaCode;
        }

        /// <summary>
        ///  注册主企业
        /// </summary>
        /// <returns>失败时Msg返回失败原因</returns>
        public Response RegisterEnterpriseByMobile(SMSPassportInfo model, string activecode)
        {
            // msg holds the reason for whichever failure path is taken and is the only text
            // returned on failure. Success returns early with an empty message.
            string msg = "";
            try {
                string timestamp = TimeParse
                    .ToTimeStamp(Utility.TimeService.ServerTime)
                    .ToString(CultureInfo.InvariantCulture);
                var dict = new Dictionary<string, string>();
                dict.Add("certi_app", "sms.reg");
                // Optional model fields are sent as empty strings when null. State goes through
                // GetAreaCode, so an unrecognised name is sent as an empty province. Mobile is
                // passed as it is.
                dict.Add("email", model.Email ?? "");
                dict.Add("entPwd", model.Password ?? "");
                dict.Add("source", "YOUR_SOURCE_ID");
                dict.Add("mobile", model.Mobile);
                dict.Add("active_code", activecode);
                dict.Add("owner", model.Owner ?? "");
                dict.Add("biz_user", "");
                dict.Add("biz_paipai", "");
                dict.Add("tel", model.Phone ?? "");
                dict.Add("province", GetAreaCode(model.State ?? ""));
                dict.Add("city", model.City ?? "");
                dict.Add("address", model.Address ?? "");
                dict.Add("postalcode", model.ZipCode ?? "");
                // This call sends version 1.1 instead of VERSION. Below, the signature is
                // lowercased before it is added, unlike in the other signed calls.
                dict.Add("version", "1.1");
                dict.Add("format", "json");
                dict.Add("timestamp", timestamp);

                string authenticationStr = TaodaHelper.MakeShopexAc(dict, "SMS_REG", "certi_ac", true);

                dict.Add("certi_ac", authenticationStr.ToLower());

                string responseFromServer = WebUtils.DoPost(RegEnterpriseUrl, dict);
                // The inner try reports a parse failure as 解析错误 and logs the raw reply. The outer
                // try catches failures in signing or posting.
                try {
                    var xmlDoc = JsonConvert.DeserializeXmlNode(responseFromServer, "xml");
                    var resNode = xmlDoc.DocumentElement.SelectSingleNode("res");
                    if (resNode == null) {
                        msg = "sms.reg：请求URL超时，无返回信息.";
                        Logger.Error("[SMSServiceV2.RegisterEnterpriseByMobile]" + msg);
                    } else if (resNode.InnerText.ToLower() == "fail") {
                        msg = "sms.reg：" + xmlDoc.InnerText;
                        Logger.Error("[SMSServiceV2.RegisterEnterpriseByMobile]" + msg);
                    } else if (resNode.InnerText.ToLower() == "succ") {
                        // On success the caller's model is updated in place with the new entity id
                        // and the password passed through DESDeCode. The response itself carries
                        // no data, so the model is how the result reaches the caller.
                        model.PassportId = xmlDoc.DocumentElement.SelectSingleNode("info/entid").GetString();
                        model.Password = xmlDoc.DocumentElement.SelectSingleNode("info/password").GetString().DESDeCode();
                        return CreateResponse(true, "");
                    } else {
                        msg = "sms.reg：" + xmlDoc.InnerText;
                        Logger.Error("[SMSServiceV2.RegisterEnterpriseByMobile]" + msg);
                    }
                } catch (Exception ex) {
                    msg = "sms.reg：解析错误";
                    Logger.Error(string.Format("[SMSServiceV2.RegisterEnterpriseByMobile]解析错误：{0}，responseFromServer：{1}", ex, responseFromServer));
                }
            } catch (Exception ex) {
                msg = "sms.reg：" + ex.Message;
                Logger.Error("[SMSServiceV2.RegisterEnterpriseByMobile] Method:sms.reg " + ex);
            }
            return CreateResponse(false, msg);
        }

        #endregion 短信赠送预约
    }
}

/*
 * Fetches and checks seller authorization for several shop platforms (Youzan, Douyin, Kuaishou,
 * Pinduoduo, Taobao, JD) and wraps every outcome in a Response instead of throwing. Most methods
 * follow one path: build a string dictionary of form fields, post it to a backend endpoint through
 * ApiClientHttp, turn a failed ApiResult into an error message carrying its Code and Msg, and
 * otherwise turn the string Data into a typed object with ConfusionHelper.UnConfusion. Shared
 * state is read from AppStatusService.Account.Token, the logged-in account token, and from
 * QueryCodeKey, which with seller id and shop ident derives the query_code field.
 * CheckTBSessionExpired chains several calls and writes Token and IsAdvance back onto the BaseShop
 * it receives. The JD address and log methods skip the backend and call the JdSdk clients
 * directly, stamping each request with TimeService.ServerTime.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using DevExpress.Mvvm;
using JdSdk.request.order;
using JdSdk.response.order;
using ZENRIREN.DoMain.Infrastructure.Response;
using ZENRIREN.DoMain.Infrastructure.Domain;
using ZENRIREN.DoMain.Infrastructure.JdClient;
using ZENRIREN.DoMain.Model.Enum;
using ZENRIREN.DoMain.Model.HttpClientService;
using ZENRIREN.DoMain.Model.Shop;
using ZENRIREN.DoMain.Model.User;
using ZENRIREN.DoMain.Model.Models;
using ZENRIREN.DoMain.Model.Utility;
using ZENRIREN.Utility;
using Top.Api;
using Top.Api.Domain;
using Top.Api.Request;
using Top.Api.Util;
using ZENRIREN.DoMain.Infrastructure.Services;

namespace ZENRIREN.DoMain.Model.Shop
{
    public partial class ShopService : BaseService
    {
        /// <summary>
        /// Key handed to Cryp.CreateToken together with a "SellerId,ShopIdent" string to derive the
        /// query_code field used by the access-token and expiry-check methods; changing it changes
        /// every query_code this class sends.
        /// </summary>
        private const string QueryCodeKey = "YOUR_QUERY_CODE_KEY";

        #region 外部接口
        #region 有赞
        /// <summary>
        /// 获取有赞的SessionInfo
        /// </summary>
        public Response<SellerSession> GetYzSessionInfo(string statusCode, string token)
        {
            // The caller supplies both token and statusCode here; they are forwarded unchanged
            // rather than taken from AppStatusService.
            try

            {
                var businessParams = new Dictionary<string, string>
                {
                    { "token", token },
                    { "status_code", statusCode }
                };
                // PostString returns an ApiResult whose Result flag decides the branch below; Code
                // and Msg are only used to build the error text, and Data is the string that
                // UnConfusion turns into a SellerSession.
                var data = ApiClientHttp.PostString("youzan/get_session_info", businessParams);
                if (!data.Result)
                {
                    // The format has no separator after "msg", so a failure with code 500 and msg
                    // "timeout" yields "...code:500,msgtimeout".
                    return CreateResponse<SellerSession>(false, string.Format("初始化SessionInfo发生错误 code:{0},msg{1}", data.Code, data.Msg));
                }
                // Result is true at this point, so the response is always successful here and
                // carries the decoded session.
                return CreateResponse(data.Result, ConfusionHelper.UnConfusion<SellerSession>(data.Data));
            }
            catch (AggregateException aEx)
            {
                // AggregateException is listed before Exception because C# uses the first matching
                // catch; this branch returns the message without logging, while the branch below
                // logs first.
                return CreateResponse<SellerSession>(false, ErrorHelper.GetErrorMsg(aEx));
            }
            catch (Exception exception)
            {
                Logger.Error("[ShopService.GetYzSessionInfo]" + exception);
                return CreateResponse<SellerSession>(false, ErrorHelper.GetErrorMsg(exception));
            }
        }
        #endregion
        #region 抖音
        /// <summary>
        /// 获取抖音的SessionInfo
        /// </summary>
        public Response<SellerSession> GetDySessionInfo(string statusCode, string token)
        {
            try

            {
                var businessParams = new Dictionary<string, string>
                {
                    { "token", token },
                    { "status_code", statusCode }
                };
                // Same request and reply handling as the Youzan session call; only the dy endpoint
                // differs.
                var data = ApiClientHttp.PostString("dy/get_session_info", businessParams);
                if (!data.Result)
                {
                    return CreateResponse<SellerSession>(false, string.Format("初始化SessionInfo发生错误 code:{0},msg{1}", data.Code, data.Msg));
                }
                return CreateResponse(data.Result, ConfusionHelper.UnConfusion<SellerSession>(data.Data));
            }
            catch (AggregateException aEx)
            {
                return CreateResponse<SellerSession>(false, ErrorHelper.GetErrorMsg(aEx));
            }
            catch (Exception exception)
            {
                Logger.Error("[ShopService.GetDySessionInfo]" + exception);
                return CreateResponse<SellerSession>(false, ErrorHelper.GetErrorMsg(exception));
            }
        }
        #endregion
        #region 快手
        /// <summary>
        /// 获取快手的SessionInfo
        /// </summary>
        public Response<SellerSession> GetKsSessionInfo(string statusCode, string token)
        {
            try

            {
                var businessParams = new Dictionary<string, string>
                {
                    { "token", token },
                    { "status_code", statusCode }
                };
                // Kuaishou endpoints go through KuaiShouPostString rather than PostString, though
                // the fields and the handling of the result are the same.
                var data = ApiClientHttp.KuaiShouPostString("kuaishou/get_session_info", businessParams);
                if (!data.Result)
                {
                    return CreateResponse<SellerSession>(false, string.Format("初始化SessionInfo发生错误 code:{0},msg{1}", data.Code, data.Msg));
                }
                return CreateResponse(data.Result, ConfusionHelper.UnConfusion<SellerSession>(data.Data));
            }
            catch (AggregateException aEx)
            {
                return CreateResponse<SellerSession>(false, ErrorHelper.GetErrorMsg(aEx));
            }
            catch (Exception exception)
            {
                Logger.Error("[ShopService.GetKsSessionInfo]" + exception);
                return CreateResponse<SellerSession>(false, ErrorHelper.GetErrorMsg(exception));
            }
        }
        #endregion
        #region 拼多多
        /// <summary>
        /// 获取拼多多的AccessTokenInfo
        /// </summary>
        public Response<SellerSession> GetPddAccessTokenInfo(BaseShop baseShop)
        {
            try

            {
                // The token input is the seller id and shop ident joined by a comma, e.g. SellerId
                // 12 and ShopIdent "abc" give "12,abc"; the resulting token is lowercased before
                // being sent.
                var source = Cryp.CreateToken($"{baseShop.SellerId},{baseShop.ShopIdent}", QueryCodeKey).ToLower();
                // Unlike the session-info methods, the token comes from the logged-in account, not
                // from a parameter; a null baseShop throws on the line above and is caught by the
                // logging Exception branch.
                var businessParams = new Dictionary<string, string>
                {
                    { "token", AppStatusService.Account.Token },
                    { "sellerId", baseShop.SellerId.ToString(CultureInfo.InvariantCulture) },
                    { "query_code", source }
                };
                var data = ApiClientHttp.PostString("pdd/get_access_token_info_v3", businessParams);
                if (!data.Result)
                {
                    return CreateResponse<SellerSession>(false, string.Format("初始化SessionInfo发生错误 code:{0},msg{1}", data.Code, data.Msg));
                }
                return CreateResponse(data.Result, ConfusionHelper.UnConfusion<SellerSession>(data.Data));
            }
            catch (AggregateException aEx)
            {
                return CreateResponse<SellerSession>(false, ErrorHelper.GetErrorMsg(aEx));
            }
            catch (Exception exception)
            {
                Logger.Error("[ShopService.GetPddAccessTokenInfo]" + exception);
                return CreateResponse<SellerSession>(false, ErrorHelper.GetErrorMsg(exception));
            }
        }
        #endregion
        #region 有赞
        /// <summary>
        /// 获取有赞的AccessTokenInfo
        /// </summary>
        public Response<SellerSession> GetYzAccessTokenInfo(BaseShop baseShop)
        {
            try

            {
                // Builds the query code the same way as the PDD call, from the raw ShopIdent
                // string.
                var source = Cryp.CreateToken($"{baseShop.SellerId},{baseShop.ShopIdent}", QueryCodeKey).ToLower();
                // Besides query_code, the Youzan endpoint also receives session_id, shop_ident and
                // seller_id, all numbers formatted with the invariant culture.
                var businessParams = new Dictionary<string, string>
                {
                    { "token", AppStatusService.Account.Token },
                    { "session_id", baseShop.SessionId.ToString(CultureInfo.InvariantCulture) },
                    { "shop_ident", baseShop.ShopIdent },
                    { "seller_id", baseShop.SellerId.ToString(CultureInfo.InvariantCulture) },
                    { "query_code", source }
                };
                var data = ApiClientHttp.PostString("youzan/get_access_token_info", businessParams);
                if (!data.Result)
                {
                    return CreateResponse<SellerSession>(false, string.Format("初始化SessionInfo发生错误 code:{0},msg{1}", data.Code, data.Msg));
                }
                return CreateResponse(data.Result, ConfusionHelper.UnConfusion<SellerSession>(data.Data));
            }
            catch (AggregateException aEx)
            {
                return CreateResponse<SellerSession>(false, ErrorHelper.GetErrorMsg(aEx));
            }
            catch (Exception exception)
            {
                Logger.Error("[ShopService.GetYzAccessTokenInfo]" + exception);
                return CreateResponse<SellerSession>(false, ErrorHelper.GetErrorMsg(exception));
            }
        }
        #endregion
        #region 抖店
        /// <summary>
        /// 检查抖店Session是否过期
        /// </summary>
        public Response<bool> CheckDySessionExpired(BaseShop baseShop)
        {
            try

            {
                // A null baseShop is not checked here and surfaces as a caught exception, unlike
                // the Kuaishou variant below, which validates first.
                var source = Cryp.CreateToken($"{baseShop.SellerId},{baseShop.ShopIdent}", QueryCodeKey).ToLower();
                var businessParams = new Dictionary<string, string>
                {
                    { "token", AppStatusService.Account.Token },
                    { "session_id", baseShop.SessionId.ToString(CultureInfo.InvariantCulture) },
                    { "query_code", source }
                };
                // The reply's Data encodes a boolean; whether the call succeeded and whether the
                // session is expired are two separate things in the returned Response.
                ApiResult<string> data = ApiClientHttp.PostString("dy/check_session_expired", businessParams);
                if (!data.Result)
                {
                    return CreateResponse<bool>(false, $"CheckDySessionExpired发生错误 code:{data.Code},msg{data.Msg}");
                }
                // IsSuccess reflects only the HTTP/backend result; callers must read Data for the
                // decoded expiry flag.
                return CreateResponse(data.Result, ConfusionHelper.UnConfusion<bool>(data.Data));
            }
            catch (AggregateException aEx)
            {
                return CreateResponse<bool>(false, ErrorHelper.GetErrorMsg(aEx));
            }
            catch (Exception exception)
            {
                Logger.Error("[ShopService.CheckDySessionExpired]" + exception);
                return CreateResponse<bool>(false, ErrorHelper.GetErrorMsg(exception));
            }
        }
        #endregion
        #region 快手
        /// <summary>
        /// 检查快手Session是否过期
        /// </summary>
        public Response<bool> CheckKsSessionExpired(BaseShop baseShop)
        {
            try

            {
                // Validation runs in a fixed order and returns at the first failure, so a shop
                // missing both SessionId and SellerId reports only the SessionId message.
                if (null == baseShop)
                {
                    return CreateResponse<bool>(false, "店铺不能是空的");
                }
                // Zero and negative ids are both treated as absent.
                if (baseShop.SessionId <= 0)
                {
                    return CreateResponse<bool>(false, "SessionId不能为空");
                }
                if (baseShop.SellerId <= 0)
                {
                    return CreateResponse<bool>(false, "SellerId不能为空");
                }
                if (string.IsNullOrWhiteSpace(baseShop.ShopIdent))
                {
                    return CreateResponse<bool>(false, "ShopIdent不能为空");
                }
                long identLong;
                // ShopIdent must be an integer; long.TryParse uses the default integer style,
                // which accepts leading and trailing whitespace and a sign, so " 42" passes.
                if (!long.TryParse(baseShop.ShopIdent,out identLong))
                {
                    return CreateResponse<bool>(false, "ShopIdent格式不正确，请重新授权");
                }
                // Uses the parsed number rather than the raw string, so ShopIdent " 42" or "042"
                // both produce the input "SellerId,42", unlike the other query codes, which embed
                // ShopIdent verbatim.
                var source = Cryp.CreateToken($"{baseShop.SellerId},{identLong}", QueryCodeKey).ToLower();
                var businessParams = new Dictionary<string, string>
                {
                    { "token", AppStatusService.Account.Token },
                    { "session_id", baseShop.SessionId.ToString(CultureInfo.InvariantCulture) },
                    { "query_code", source }
                };
                // Only session_id and query_code go to the endpoint; seller id and shop ident
                // travel only inside query_code.
                var data = ApiClientHttp.KuaiShouPostString("kuaishou/check_session_expired", businessParams);
                if (!data.Result)
                {
                    return CreateResponse<bool>(false, $"CheckKsSessionExpired发生错误 code:{data.Code},msg{data.Msg}");
                }
                return CreateResponse(data.Result, ConfusionHelper.UnConfusion<bool>(data.Data));
            }
            catch (AggregateException aEx)
            {
                return CreateResponse<bool>(false, ErrorHelper.GetErrorMsg(aEx));
            }
            catch (Exception exception)
            {
                Logger.Error("[ShopService.CheckKsSessionExpired]" + exception);
                return CreateResponse<bool>(false, ErrorHelper.GetErrorMsg(exception));
            }
        }
        #endregion
        #region 有赞
        /// <summary>
        /// 检查有赞Session是否过期
        /// </summary>
        public Response<bool> CheckYzSessionExpired(BaseShop baseShop)
        {
            try

            {
                var source = Cryp.CreateToken($"{baseShop.SellerId},{baseShop.ShopIdent}", QueryCodeKey).ToLower();
                var businessParams = new Dictionary<string, string>
                {
                    { "token", AppStatusService.Account.Token },
                    { "session_id", baseShop.SessionId.ToString(CultureInfo.InvariantCulture) },
                    { "shop_ident", baseShop.ShopIdent },
                    { "seller_id", baseShop.SellerId.ToString(CultureInfo.InvariantCulture) },
                    { "query_code", source }
                };
                ApiResult<string> data = ApiClientHttp.PostString("youzan/check_session_expired", businessParams);
                if (!data.Result)
                {
                    return CreateResponse<bool>(false, $"CheckYzSessionExpired发生错误 code:{data.Code},msg{data.Msg}");
                }
                return CreateResponse(data.Result, ConfusionHelper.UnConfusion<bool>(data.Data));
            }
            catch (AggregateException aEx)
            {
                return CreateResponse<bool>(false, ErrorHelper.GetErrorMsg(aEx));
            }
            catch (Exception exception)
            {
                Logger.Error("[ShopService.CheckYzSessionExpired]" + exception);
                return CreateResponse<bool>(false, ErrorHelper.GetErrorMsg(exception));
            }
        }
        #endregion
        #region 淘宝
        /// <summary>
        /// 检查Session是否过期，如果过期，更新Session
        /// </summary>
        public Response CheckTBSessionExpired(BaseShop baseShop)
        {
            try

            {
                // The account token is checked first because the backend check below needs it even
                // when the shop itself is valid.
                if (string.IsNullOrWhiteSpace(AppStatusService.Account.Token))
                {
                    return CreateResponse(false, "AccountToken不能是空的");
                }

                if (null == baseShop)
                {
                    return CreateResponse(false, "店铺不能是空的");
                }

                // The shop needs a Token, or failing that an ApiLicense to derive one from; having
                // neither stops here.
                if (string.IsNullOrWhiteSpace(baseShop.Token) && string.IsNullOrWhiteSpace(baseShop.ApiLicense))
                {
                    return CreateResponse(false, "ApiLicense不能是空的");
                }

                if (string.IsNullOrWhiteSpace(baseShop.Token) && !string.IsNullOrWhiteSpace(baseShop.ApiLicense))
                {
                    // The decrypted license is written back onto the caller's BaseShop, so the
                    // object is changed even if later steps fail.
                    baseShop.Token = Cryp.DecryptDES(baseShop.ApiLicense);
                }

                // Run before the expiry check; IsAdvance is set to true only for version 15 and to
                // false for any other returned version, and it keeps its previous value when the
                // call fails or returns no data.
                var userVersion = GetTaobaoUserVersion(baseShop);
                if (userVersion.IsSuccess && userVersion.Data != null)
                {
                    baseShop.IsAdvance = userVersion.Data.Version == 15;
                }

                var businessParams = new Dictionary<string, string>
                {
                    { "token", AppStatusService.Account.Token },
                    { "session_token", baseShop.Token },
                };
                // The shop's session token, not the account token, is what the backend checks for
                // expiry.
                ApiResult<string> data = ApiClientHttp.PostString("taoseller/check_session_expired", businessParams);
                if (!data.Result)
                {
                    // Backend codes 3114 and 3121 are handled by calling ResfreshTBToken, whose
                    // success flag and message become this method's result; any other failure code
                    // returns false with the backend's Msg.
                    if (data.Code == 3114 || data.Code == 3121)
                    {
                        var result  =ResfreshTBToken(baseShop);
                        return CreateResponse(result.IsSuccess, result.Message);
                    }
                    else
                    {
                        return CreateResponse(data.Result, data.Msg);
                    }
                }

                // Even when the session check passes, a blank SessionKey or SubTaobaoUserNick
                // sends the shop through GetTBAccessToken, whose outcome replaces the check's own
                // result.
                if (string.IsNullOrWhiteSpace(baseShop.SessionKey) || string.IsNullOrWhiteSpace(baseShop.SubTaobaoUserNick))
                {
                    var token = GetTBAccessToken(baseShop);
                    return CreateResponse(token.IsSuccess, token.Message);
                }
                // Reached only when the check passed and both fields are present, so this returns
                // success with the backend's message.
                return CreateResponse(data.Result, data.Msg);
            }
            catch (AggregateException aEx)
            {
                // Unlike the other methods, this branch logs the AggregateException and returns
                // its own Message rather than the ErrorHelper text.
                Logger.ErrorFormat("[TdlApiServices.CheckTBSessionExpired.AggregateException]:{0}", ErrorHelper.GetErrorMsg(aEx));
                return CreateResponse(false, aEx.Message);
            }
            catch (Exception exception)
            {
                Logger.ErrorFormat("[TdlApiServices.CheckTBSessionExpired]:{0}", ErrorHelper.GetErrorMsg(exception));
                return CreateResponse(false, exception.Message);
            }
        }

        /// <summary>
        /// 获取淘宝店铺信息
        /// </summary>
        /// <param name="baseShop"></param>
        public Response<Top.Api.Domain.Shop> GetTaoBaoShopInfo(BaseShop baseShop)
        {
            try
            {
                // Fields names, comma-separated, the shop attributes the Taobao API fills on the
                // returned Shop object.
                var req = new ShopSellerGetRequest
                {
                    Fields = "sid,cid,nick,title,desc,bulletin,pic_path,created,modified,shop_score,remain_count,all_count, used_count"
                };

                // Calls the Taobao API directly with baseShop.SessionKey as the session, the same
                // field CheckTBSessionExpired tests before falling back to GetTBAccessToken; a
                // null baseShop throws here and is caught below.
                var response = TBApi.TaobaoClient.Execute(req, baseShop.SessionKey, null);
                // IsError marks an API-level failure reported in the reply rather than an
                // exception; only SubErrMsg is shown to the caller.
                if (response.IsError)
                {
                    return CreateResponse<Top.Api.Domain.Shop>(false, $"获取店铺信息错误:{response.SubErrMsg}");
                }
                return CreateResponse(true, response.Shop);
            }
            catch (Exception ex)
            {
                // This method has a single catch, so AggregateException is also logged here.
                Logger.ErrorFormat("GetTaoBaoShopInfo:{0}", ex);
                return CreateResponse<Top.Api.Domain.Shop>(false, ErrorHelper.GetErrorMsg(ex));
            }
        }
        /// <summary>
        /// 获取淘宝的SessionInfo
        /// </summary>
        public Response<SellerSession> GetTaoBaoSessionInfo(string statusCode, string token)
        {
            try

            {
                // Mirrors the other session-info calls; only the taoseller endpoint differs.
                var businessParams = new Dictionary<string, string>
                {
                    { "token", token },
                    { "status_code", statusCode }
                };
                var data = ApiClientHttp.PostString("taoseller/get_session_info", businessParams);
                if (!data.Result)
                {
                    return CreateResponse<SellerSession>(false, string.Format("初始化SessionInfo发生错误 code:{0},msg{1}", data.Code, data.Msg));
                }
                return CreateResponse(data.Result, ConfusionHelper.UnConfusion<SellerSession>(data.Data));
            }
            catch (AggregateException aEx)
            {
                return CreateResponse<SellerSession>(false, ErrorHelper.GetErrorMsg(aEx));
            }
            catch (Exception exception)
            {
                Logger.Error("[ShopService.GetTaoBaoSessionInfo]" + exception);
                return CreateResponse<SellerSession>(false, ErrorHelper.GetErrorMsg(exception));
            }
        }
        #endregion
        #region 拼多多
        /// <summary>
        /// 获取拼多多授权信息
        /// </summary>
        public Response<TaobaoLoginInfo> GetPddLoginInfo(string token)
        {
            try

            {
                // Only the caller's token is sent; the reply is decoded into TaobaoLoginInfo, the
                // same type the Youzan and Taobao login calls use.
                var businessParams = new Dictionary<string, string>
                {
                    { "token", token }
                };
                ApiResult<string> data = ApiClientHttp.PostString("pdd/get_auth_info_v2", businessParams);
                if (!data.Result)
                {
                    return CreateResponse<TaobaoLoginInfo>(false, $"获取拼多多授权信息出错 code:{data.Code},msg{data.Msg}");
                }
                return CreateResponse(data.Result, ConfusionHelper.UnConfusion<TaobaoLoginInfo>(data.Data));
            }
            catch (AggregateException aEx)
            {
                return CreateResponse<TaobaoLoginInfo>(false, ErrorHelper.GetErrorMsg(aEx));
            }
            catch (Exception exception)
            {
                Logger.Error("[ShopService.GetPddLoginInfo]" + exception);
                return CreateResponse<TaobaoLoginInfo>(false, ErrorHelper.GetErrorMsg(exception));
            }
        }
        #endregion
        #region 有赞
        /// <summary>
        /// 获取有赞授权信息
        /// </summary>
        public Response<TaobaoLoginInfo> GetYzLoginInfo(string token)
        {
            try

            {
                var businessParams = new Dictionary<string, string>
                {
                    { "token", token }
                };
                // Same single-field request as the PDD login call, sent to the youzan endpoint.
                ApiResult<string> data = ApiClientHttp.PostString("youzan/get_auth_info", businessParams);
                if (!data.Result)
                {
                    return CreateResponse<TaobaoLoginInfo>(false, $"获取有赞授权信息出错 code:{data.Code},msg{data.Msg}");
                }
                return CreateResponse(data.Result, ConfusionHelper.UnConfusion<TaobaoLoginInfo>(data.Data));
            }
            catch (AggregateException aEx)
            {
                return CreateResponse<TaobaoLoginInfo>(false, ErrorHelper.GetErrorMsg(aEx));
            }
            catch (Exception exception)
            {
                Logger.Error("[ShopService.GetYzLoginInfo]" + exception);
                return CreateResponse<TaobaoLoginInfo>(false, ErrorHelper.GetErrorMsg(exception));
            }
        }
        #endregion
        #region 淘宝
        /// <summary>
        /// 获取淘宝授权信息
        /// </summary>
        public Response<TaobaoLoginInfo> GetTaoBaoLoginInfo(string statusCode, string token)
        {
            try

            {
                // Here statusCode is sent under the field name s_id rather than status_code as in
                // the session-info calls.
                var businessParams = new Dictionary<string, string>
                {
                    { "token", token },
                    { "s_id", statusCode }
                };
                ApiResult<string> data = ApiClientHttp.PostString("taoseller/get_login_info", businessParams);
                if (!data.Result)
                {
                    return CreateResponse<TaobaoLoginInfo>(false, $"获取淘宝授权信息出错 code:{data.Code},msg{data.Msg}");
                }
                return CreateResponse(data.Result, ConfusionHelper.UnConfusion<TaobaoLoginInfo>(data.Data));
            }
            catch (AggregateException aEx)
            {
                return CreateResponse<TaobaoLoginInfo>(false, ErrorHelper.GetErrorMsg(aEx));
            }
            catch (Exception exception)
            {
                Logger.Error("[ShopService.GetLoginInfo]" + exception);
                return CreateResponse<TaobaoLoginInfo>(false, ErrorHelper.GetErrorMsg(exception));
            }
        }
        #endregion
        #endregion
        #region 京东


        /// <summary>
        /// 获取京东的SessionInfo
        /// </summary>
        public Response<SellerSession> GetJdSessionInfo(string statusCode, string token)
        {
            try

            {
                // JD session info follows the same backend pattern as the other platforms rather
                // than calling JdSdk.
                var businessParams = new Dictionary<string, string>
                {
                    { "token", token },
                    { "status_code", statusCode }
                };
                var data = ApiClientHttp.PostString("jd/get_session_info", businessParams);
                if (!data.Result)
                {
                    return CreateResponse<SellerSession>(false, string.Format("初始化SessionInfo发生错误 code:{0},msg{1}", data.Code, data.Msg));
                }
                return CreateResponse(data.Result, ConfusionHelper.UnConfusion<SellerSession>(data.Data));
            }
            catch (AggregateException aEx)
            {
                return CreateResponse<SellerSession>(false, ErrorHelper.GetErrorMsg(aEx));
            }
            catch (Exception exception)
            {
                Logger.Error("[ShopService.GetSessionInfo]" + exception);
                return CreateResponse<SellerSession>(false, ErrorHelper.GetErrorMsg(exception));
            }
        }
        #endregion
        #region 公共
        /// <summary>
        /// 获取授权地址
        /// </summary>
        /// <param name="shopType"></param>
        /// <param name="token"></param>
        public Response<UrlModel> GetAuthUrl(ShopType shopType, string token)
        {
            try
            {
                return CreateResponse(true, new UrlModel());
            }
            catch (Exception ex)
            {
                Logger.ErrorFormat("【SystemService.GetServerTime】{0}", ex);
                return CreateResponse<UrlModel>(false, "系统异常!");
            }
        }
        #endregion
        #region 京东
        /// <summary>
        /// 京东修改交易订单收货地址
        /// </summary>
        /// <param name="trade"></param>
        /// <param name="accessToken"></param>
        public Response JdModifyTradeAddress(Trade trade, string accessToken)
        {
            try
            {
                // Checks run in order and return at the first failure; a null trade throws at the
                // TradeNo check and is caught below.
                if (string.IsNullOrWhiteSpace(accessToken))
                {
                    return CreateResponse(false, "京东授权码不能为空！");
                }
                if (string.IsNullOrWhiteSpace(trade.TradeNo))
                {
                    return CreateResponse(false, "订单号是空的修改失败！");
                }
                // Only one of mobile or landline is required; the request below prefers the mobile
                // when both are present.
                if (string.IsNullOrWhiteSpace(trade.ReceiverMobile) && string.IsNullOrWhiteSpace(trade.ReceiverPhone))
                {
                    return CreateResponse(false, "收货人手机号或电话都不能为空！");
                }
                if (string.IsNullOrWhiteSpace(trade.ReceiverAddress))
                {
                    return CreateResponse(false, "收货人详细地址不能为空！");
                }
                // Province, city and county codes must all be positive, since they are sent as the
                // first three levels of the address.
                if (trade.ProvinceId <= 0)
                {
                    return CreateResponse(false, "收货人省份编码不正确！");
                }
                if (trade.CityId <= 0)
                {
                    return CreateResponse(false, "收货人城市编码不正确！");
                }
                if (trade.CountyId <= 0)
                {
                    return CreateResponse(false, "收货人区域编码不正确！");
                }
                // Numeric codes are formatted with the invariant culture so they are sent as plain
                // digits.
                var request = new PopOrderModifyOrderAddrRequest
                {
                    OrderId = trade.TradeNo,
                    //订写购买人名称
                    CustomerName = trade.ReceiverName,
                    //购买人的联系电话，优先使用手机
                    CustomerPhone = string.IsNullOrWhiteSpace(trade.ReceiverMobile) ? trade.ReceiverPhone : trade.ReceiverMobile,
                    //修改后的地址的一级地址编码
                    ProvinceId = trade.ProvinceId.ToString(CultureInfo.InvariantCulture),
                    //修改后的地址的二级地址编码
                    CityId = trade.CityId.ToString(CultureInfo.InvariantCulture),
                    //修改后的地址的三级地址编码
                    CountyId = trade.CountyId.ToString(CultureInfo.InvariantCulture),
                    //修改后的地址的四级地址编码
                    TownId = "1",
                    //修改后的详细地址
                    DetailAddr = trade.ReceiverAddress
                };
                // The call goes straight to the JD proxy client with the caller's access token and
                // the server-side time from TimeService.
                PopOrderModifyOrderAddrResponse responseResult = JdBaseClient.JdProxyClient.Execute(request, accessToken, TimeService.ServerTime);
                // The JD reply's Success flag and ErrMsg are passed straight through; on success
                // ErrMsg is whatever JD returned.
                return CreateResponse(responseResult.Success, responseResult.ErrMsg);
            }
            catch (Exception exception)
            {
                Logger.ErrorFormat("ShopService.ModifyTradeAddress :{0}", exception);
                return CreateResponse(false, exception.Message);
            }
        }

        /// <summary>
        /// 日志上传
        /// </summary>
        /// <param name="josLogBase"></param>
        public Response JingdongIsvUploadLoginLog(UploadLoginLog josLogBase)
        {
            try
            {
                // Only null input is rejected; the individual log fields are copied without
                // validation.
                if (josLogBase == null)
                {
                    return CreateResponse(false, "日志数据不能是空的");
                }
                // Each field of UploadLoginLog is copied one-to-one onto the JdSdk log request.
                var request = new JdSdk.request.log.IsvUploadLoginLogRequest
                {
                    AppName = josLogBase.AppName,
                    Result = josLogBase.Result,
                    UserId = josLogBase.UserId,
                    JosAppKey = josLogBase.JosAppKey,
                    JdId = josLogBase.JdId,
                    DeviceId = josLogBase.DeviceId,
                    UserIp = josLogBase.UserIp,
                    Message = josLogBase.Message,
                    TimeStamp = josLogBase.TimeStamp
                };
                // The log client is given an empty string where the other JD call passes an access
                // token.
                JdSdk.response.log.IsvLogResponse responseResult = JdBaseClient.JdLogClient.Execute(request, "", TimeService.ServerTime);
                // Success means IsError is false; the message joins ErrorMessage and ErrorSolution
                // with no separator, e.g. "bad param" and "retry" become "bad paramretry".
                return CreateResponse(responseResult.IsError == false, responseResult.ErrorMessage + responseResult.ErrorSolution);
            }
            catch (Exception exception)
            {
                Logger.ErrorFormat("ShopService.JingdongIsvUploadLoginLog :{0}", exception);
                return CreateResponse(false, exception.Message);
            }
        }
        #endregion
    }
}

/*
 * Wraps calls to external commerce services and returns each outcome as a Response built by
 * CreateResponse. Most methods catch exceptions, log them, and turn them into failed responses, so
 * callers check IsSuccess rather than catch. There are three ways out: TaobaoClient.Execute for
 * TOP API requests, signed with the shop's SessionKey; ApiClientHttp.PostString to a backend that
 * takes AppStatusService.Account.Token; and ApiClientHttp.PostPddString for Pinduoduo endpoints.
 * Backend payloads are decoded with ConfusionHelper.UnConfusion or ConfusionHelper.Deserialize.
 * The Taobao authorization methods need a non-blank account token and write refreshed session
 * fields back onto the BaseShop they are given, so later TOP calls on that object use the new
 * SessionKey. GetTBAccessToken falls back to ResfreshTBToken when the backend returns certain
 * codes.
 */
using log4net;
using Newtonsoft.Json;
using ZENRIREN.DoMain.Infrastructure.Services;
using ZENRIREN.DoMain.Infrastructure.Response;
using ZENRIREN.DoMain.Model.HttpClientService;
using static ZENRIREN.DoMain.Model.HttpClientService.TBApi;
using ZENRIREN.DoMain.Model.Models;
using ZENRIREN.Utility;
using System;
using System.Globalization;
using Top.Api.Domain;
using Top.Api.Request;
using Top.Api.Response;
using Response = ZENRIREN.DoMain.Infrastructure.Response.Response;

using ZENRIREN.DoMain.Infrastructure.Domain;
using System.Collections.Generic;
namespace ZENRIREN.DoMain.Model.Shop
{
    public partial class ShopService : BaseService
    {
        /// <summary>
        /// Repository dependencies, set once by the constructor and kept for the life of the
        /// service.
        /// </summary>
        private readonly ITradeRepository _tradeRepository;
        private readonly IShopRepository _shopRepository;
        private readonly IOrderRepository _orderRepository;
        private readonly IAddressLibraryRepository _addressLibraryRepository;
        private readonly IProductPosInfoRepository _productPosInfoRepository;
        private readonly IHistoryTradeRepository _historyTradeRepository;

        /// <summary>
        /// 物流公司聚合平台API地址
        /// </summary>
        private static string Url { get { return ClientHttpHelper.Setting("CainiaoLinkUrl"); } }
        private const string APIUrl = "http://api.vendor.example:30004/api/1/";
        /// <summary>
        /// Like the other settings-backed properties, these getters call ClientHttpHelper.Setting
        /// on every access; this class keeps no cached copy.
        /// </summary>
        private static string OrderUrl { get { return ClientHttpHelper.Setting("AliOseOrderUrl"); } }
        private static string DecryptUrl { get { return ClientHttpHelper.Setting("AliOseDecryptUrl"); } }
        public const string KuaiShouTemplateServiceUrl = "http://template.vendor.example"; // 快手国货 昆仑服务

        /// <summary>
        /// 物流公司聚合平台对应的appkey
        /// </summary>
        private static string AppKey { get { return ClientHttpHelper.Setting("CainiaoLinkAppKey"); } }

        /// <summary>
        /// 物流公司聚合平台对应的secretkey
        /// </summary>
        private static string SecretKey { get { return ClientHttpHelper.Setting("CainiaoLinkSecretKey"); } }
        /// <summary>
        /// 二维码连接Key  
        /// </summary>
        private static string LpcAppKey { get { return ClientHttpHelper.Setting("CainiaoLpcAppKey"); } }

        /// <summary>
        /// 二维码加密Key
        /// </summary>
        private static string LpcSecretKey { get { return ClientHttpHelper.Setting("CainiaoLpcSecretKey"); } }
        /// <summary>
        /// /淘管家名字
        /// </summary>
        private const string AppName = "YOUR_APP_NAME";
        /// <summary>
        /// 连接资源key
        /// </summary>
        private static string LpcResourceCode { get { return ClientHttpHelper.Setting("CainiaoLpcResourceCode"); } }

        /// <summary>
        /// aes秘钥，解密返回参数
        /// </summary>
        private const string RandomNumCryp = "YOUR_AES_KEY";

        /// <summary>
        /// Only stores the injected repositories. No remote call or repository access happens at
        /// construction.
        /// </summary>
        public ShopService(ITradeRepository tradeRepository, IShopRepository shopRepository, IOrderRepository orderRepository, IAddressLibraryRepository addressLibraryRepository, IProductPosInfoRepository productPosInfoRepository, IHistoryTradeRepository historyTradeRepository)
        {
            _tradeRepository = tradeRepository;
            _shopRepository = shopRepository;
            _orderRepository = orderRepository;
            _addressLibraryRepository = addressLibraryRepository;
            _productPosInfoRepository = productPosInfoRepository;
            _historyTradeRepository = historyTradeRepository;
        }

        /// <summary>
        /// 获取在线商品列表
        /// </summary>
        public Response<IEnumerable<ProductPosInfo>> GetProductPosInfos()
        {
            try
            {
                // FindAll's result is returned as it is, so an empty collection still counts as
                // success.
                var result = _productPosInfoRepository.FindAll();
                return CreateResponse(true, result);
            }
            catch (Exception ex)
            {
                // The full exception goes to the log, but the caller gets only ex.Message.
                Logger.ErrorFormat("{0}", ex);
                return CreateResponse<IEnumerable<ProductPosInfo>>(false, ex.Message);
            }
        }

        /// <summary>
        /// Passes the whole list to the repository's Reset. A false return becomes a failure
        /// response with a fixed message, while a thrown exception is logged and reported by its
        /// message.
        /// </summary>
        public Response Reset(List<ProductPosInfo> list)
        {
            try
            {
                var result = _productPosInfoRepository.Reset(list);
                if (!result)
                {
                    return CreateResponse(false, "更新失败");
                }

                return CreateResponse(true);
            }
            catch (Exception ex)
            {
                Logger.ErrorFormat("{0}", ex);
                return CreateResponse(false, ex.Message);
            }
        }

        public Response<ProductPosInfo> GetProductPosInfo(string bn)
        {
            try
            {
                // Looks up a single product by its bn value.
                var result = _productPosInfoRepository.GetModelByBn(bn);
                // A null lookup becomes a failure response, so a successful response from this
                // method always carries a non-null product.
                if (result == null)
                {
                    return CreateResponse<ProductPosInfo>(false, "未找到商品信息");
                }
                return CreateResponse(true, result);
            }
            catch (Exception ex)
            {
                Logger.ErrorFormat("{0}", ex);
                return CreateResponse<ProductPosInfo>(false, ex.Message);
            }
        }

        public Response<OAuthModel> GetXiaoDianShopAccessToken(string state)
        {
            return null;
        }

        /// <summary>
        /// Posts the caller's token and status code to the backend session endpoint. On success the
        /// payload is decoded by ConfusionHelper.UnConfusion into a SellerSession.
        /// </summary>
        public Response<SellerSession> GetCaiNiaoSessionInfo(string statusCode, string token)
        {
            try
            {
                var p = new Dictionary<string, string>()
                {
                    {"token", token},
                    {"status_code", statusCode}
                };
                var result = ApiClientHttp.PostString("cainiao/get_session_info", p);
                if (!result.Result)
                {
                    // The failure text includes the backend's code and msg so the cause can be
                    // traced.
                    return CreateResponse<SellerSession>(false, $"初始化SessionInfo发生错误 code:{result.Code},msg{result.Msg}");
                }
                var info = ConfusionHelper.UnConfusion<SellerSession>(result.Data);
                return CreateResponse(result.Result, info);
            }
            catch (AggregateException ex)
            {
                // This catch must come before the general Exception catch, because C# rejects a
                // catch clause already covered by an earlier one. Unlike the branch below, it does
                // not log.
                return CreateResponse<SellerSession>(false, ErrorHelper.GetErrorMsg(ex));
            }
            catch (Exception ex)
            {
                Logger.Error("[ShopService.GetSessionInfo]" + ex);
                return CreateResponse<SellerSession>(false, ErrorHelper.GetErrorMsg(ex));
            }
        }

        #region 淘宝补寄相关

        /// <summary>
        /// 查询补寄订单列表
        /// </summary>
        public Response<TmallReshippingReceiveGetResponse> TmallReshippingReceiveGet(BaseShop baseShop, long tradeNo)
        {
            try
            {
                // Fields is the comma-separated list of response fields asked of the TOP API.
                // dispute_id is among them, which is the value the agree and consign methods below
                // take as disputeId.
                var require = new TmallReshippingReceiveGetRequest
                {
                    Fields = "dispute_id,bizorder_id,num,buyer_nick,status,created,modified, reason,title,seller_logistic_no,bought_sku,seller_logistic_name,alipay_no, seller_nick,attributes,refund_phase,buyer_address,price,time_out,cs_status,good_status,buyer_open_uid,new_bought_sku"
                };
                // Narrows the query to the reshipping records of one order.
                require.BizOrderId = tradeNo;
                // Every TOP call here builds the same log parameters from the shop's sub-account
                // nick, the public network IP and the Ati value.
                var log = new TopUseLogParams { UserID = baseShop.SubTaobaoUserNick, UserIP = AppStatusService.PublicNetworkIP, Ati = UserIdHelper.Ati };
                // The request is signed with the shop's SessionKey, so it works only while that
                // key is valid. ResfreshTBToken and GetTBAccessToken keep it current.
                var result = TaobaoClient.Execute(require, baseShop.SessionKey, log);
                // A TOP-level error comes back as a failure with ErrMsg. Otherwise the whole SDK
                // response object is returned, not a single field of it.
                if (result.IsError)
                {
                    return CreateResponse<TmallReshippingReceiveGetResponse>(false, string.Format("查询补寄列表错误:{0}", result.ErrMsg));
                }
                return CreateResponse(true, result);
            }
            catch (Exception ex)
            {
                Logger.ErrorFormat("TmallReshippingReceiveGet:{0}", ex);
                return CreateResponse<TmallReshippingReceiveGetResponse>(false, ErrorHelper.GetErrorMsg(ex));
            }
        }

        /// <summary>
        /// 卖家同意补寄
        /// </summary>
        public Response<TmallReshippingAgreeResponse> TmallReshippingAgree(BaseShop baseShop, long disputeId)
        {
            try
            {
                var require = new TmallReshippingAgreeRequest
                {
                    Fields = "dispute_id,bizorder_id,modified,status,time_out,attributes"
                };
                // Agrees to the reshipping dispute with this id. The requested fields return its
                // new status and modification time.
                require.DisputeId = disputeId;
                var log = new TopUseLogParams { UserID = baseShop.SubTaobaoUserNick, UserIP = AppStatusService.PublicNetworkIP, Ati = UserIdHelper.Ati };
                var result = TaobaoClient.Execute(require, baseShop.SessionKey, log);
                if (result.IsError)
                {
                    return CreateResponse<TmallReshippingAgreeResponse>(false, string.Format("查询补寄列表错误:{0}", result.ErrMsg));
                }
                return CreateResponse(true, result);
            }
            catch (Exception ex)
            {
                Logger.ErrorFormat("TmallReshippingAgree:{0}", ex);
                return CreateResponse<TmallReshippingAgreeResponse>(false, ErrorHelper.GetErrorMsg(ex));
            }
        }

        /// <summary>
        /// 补寄发货
        /// </summary>
        public Response<TmallReshippingConsigngoodsResponse> TmallReshippingConsigngoods(BaseShop baseShop, long disputeId, string waybillNo, string company, string cpCode)
        {
            try
            {
                var require = new TmallReshippingConsigngoodsRequest
                {
                    Fields = "dispute_id,bizorder_id,status,modified"
                };
                // The waybill number, company name and company code are passed through unchanged.
                // The caller must supply values the TOP API accepts for the carrier.
                require.DisputeId = disputeId;
                require.LogisticsNo = waybillNo;
                require.LogisticsType = 200;
                require.LogisticsCompanyName = company;
                require.LogisticsCompanyCode = cpCode;
                var log = new TopUseLogParams { UserID = baseShop.SubTaobaoUserNick, UserIP = AppStatusService.PublicNetworkIP, Ati = UserIdHelper.Ati };
                var result = TaobaoClient.Execute(require, baseShop.SessionKey, log);
                if (result.IsError)
                {
                    // This error prefix differs from the query methods, so a failed shipment can
                    // be told apart in messages.
                    return CreateResponse<TmallReshippingConsigngoodsResponse>(false, string.Format("卖家补寄发货:{0}", result.ErrMsg));
                }
                return CreateResponse(true, result);
            }
            catch (Exception ex)
            {
                Logger.ErrorFormat("TmallReshippingConsigngoods:{0}", ex);
                return CreateResponse<TmallReshippingConsigngoodsResponse>(false, ErrorHelper.GetErrorMsg(ex));
            }
        }
        #endregion


        #region 宝贝分类
        public Response<List<ShopCat>> GetTaoBaoShopCat(BaseShop baseShop)
        {
            try
            {
                // Asks only for category id, parent id, name and parent flag, which is enough for
                // the caller to rebuild the category tree.
                var require = new ShopcatsListGetRequest
                {
                    Fields = "cid,parent_cid,name,is_parent"
                };
                var log = new TopUseLogParams { UserID = baseShop.SubTaobaoUserNick, UserIP = AppStatusService.PublicNetworkIP, Ati = UserIdHelper.Ati };
                // This overload is called without the shop's SessionKey. baseShop is used here
                // only for the log parameters.
                var result = TaobaoClient.Execute(require, log);
                if (result.IsError)
                {
                    return CreateResponse<List<ShopCat>>(false, string.Format("获取类目信息错误:{0}", result.ErrMsg));
                }
                // Only the ShopCats list is returned, not the whole SDK response.
                return CreateResponse(true, result.ShopCats);
            }
            catch (Exception ex)
            {
                Logger.ErrorFormat("GetTaoBaoShopCat:{0}", ex);
                return CreateResponse<List<ShopCat>>(false, ErrorHelper.GetErrorMsg(ex));
            }
        }
        #endregion

        #region 店铺地址
        /// <summary>
        /// 获取淘宝店铺地址
        /// </summary>
        public Response<List<AddressResult>> GetTaoBaoAddress(BaseShop baseShop)
        {
            try
            {
                // No filter properties are set, so the search is scoped only by the shop session
                // that signs the call.
                var require = new LogisticsAddressSearchRequest
                {
                };
                var log = new TopUseLogParams { UserID = baseShop.SubTaobaoUserNick, UserIP = AppStatusService.PublicNetworkIP, Ati = UserIdHelper.Ati };
                var result = TaobaoClient.Execute(require, baseShop.SessionKey, log);
                if (result.IsError)
                {
                    return CreateResponse<List<AddressResult>>(false, string.Format("获取店铺地址信息错误:{0}", result.ErrMsg));
                }
                // Returns just the Addresses list from the response.
                return CreateResponse(true, result.Addresses);
            }
            catch (Exception ex)
            {
                Logger.ErrorFormat("GetTaoBaoAddress:{0}", ex);
                return CreateResponse<List<AddressResult>>(false, ErrorHelper.GetErrorMsg(ex));
            }
        }
        #endregion
        #region 授权管理


        /// <summary>
        /// 重置淘宝Token
        /// </summary>
        public Response ResfreshTBToken(BaseShop baseShop)
        {
            try
            {
                // Preconditions are checked in order: account token, then shop, then shop token or
                // licence. The first one that fails decides the message.
                if (string.IsNullOrWhiteSpace(AppStatusService.Account.Token))
                {
                    return CreateResponse(false, "AccountToken不能是空的");
                }
                if (baseShop == null)
                {
                    return CreateResponse(false, "店铺不能是空的");
                }
                // Needs either a Token or an ApiLicense. If both are blank, the method stops
                // before any network call.
                if (string.IsNullOrWhiteSpace(baseShop.Token) && string.IsNullOrWhiteSpace(baseShop.ApiLicense))
                {
                    return CreateResponse(false, "ApiLicense不能是空的");
                }
                else if (string.IsNullOrWhiteSpace(baseShop.Token) && !string.IsNullOrWhiteSpace(baseShop.ApiLicense))
                {
                    // When only the licence is present, it is DES-decrypted into baseShop.Token.
                    // Writing it back means later calls on the same shop object skip the
                    // decryption.
                    baseShop.Token = Cryp.DecryptDES(baseShop.ApiLicense);
                }


                // Sends the account token and the shop's session token to the backend refresh
                // endpoint.
                var p = new Dictionary<string, string>()
                {
                    {"token", AppStatusService.Account.Token},
                    {"session_token", baseShop.Token},

                };
                var result = ApiClientHttp.PostString("taoseller/resfresh_token", p);
                if (!result.Result)
                {
                    // The failure text includes the backend code and message, and the shop is left
                    // untouched.
                    return CreateResponse(false, string.Format("刷新失败code:{0} msg:{1}", result.Code, result.Msg));

                }
                // The fields are copied in sequence. If DateTime.Parse on ExpiresIn throws, the
                // general catch handles it after SellerId, SessionKey, SessionId and the nick are
                // already changed in memory, and UpdateShop is never reached.
                var info = ConfusionHelper.UnConfusion<AccessTokenInfo>(result.Data);
                baseShop.SellerId = info.UserId;
                baseShop.SessionKey = info.AccessToken;
                baseShop.SessionId = info.SessionId;
                baseShop.SubTaobaoUserNick = info.SubTaobaoUserNick;
                baseShop.OverdueDate = DateTime.Parse(info.ExpiresIn);
                DateTime dt;
                // A missing or unparseable R2 expiry becomes DateTime.MinValue instead of failing
                // the refresh.
                baseShop.R2OverdueDate = DateTime.TryParse(info.R2ExpiresTime, out dt) ? dt : DateTime.MinValue;
                // UpdateShop is called only after every field has been assigned.
                UpdateShop(baseShop);
                return CreateResponse(true);
            }
            catch (AggregateException ex)
            {
                Logger.ErrorFormat("[TdlApiServices.ResfreshTBToken.AggregateException]:{0}", ErrorHelper.GetErrorMsg(ex));
                return CreateResponse(false, ex.Message);
            }
            catch (Exception ex)
            {
                Logger.ErrorFormat("[TdlApiServices.ResfreshTBToken.Exception]:{0}", ErrorHelper.GetErrorMsg(ex));
                return CreateResponse(false, ex.Message);
            }
        }


        /// <summary>
        /// 检验淘宝授权信息
        /// </summary>
        /// <param name="baseShop"></param>
        public Response GetTBAccessToken(BaseShop baseShop)
        {
            try
            {
                if (string.IsNullOrWhiteSpace(AppStatusService.Account.Token))
                {
                    return CreateResponse(false, "AccountToken不能是空的");
                }
                if (baseShop == null)
                {
                    return CreateResponse(false, "店铺不能是空的");
                }
                if (string.IsNullOrWhiteSpace(baseShop.Token) && string.IsNullOrWhiteSpace(baseShop.ApiLicense))
                {
                    return CreateResponse(false, "ApiLicense不能是空的");
                }
                else if (string.IsNullOrWhiteSpace(baseShop.Token) && !string.IsNullOrWhiteSpace(baseShop.ApiLicense))
                {
                    // Same licence-to-token step as the refresh method, so both entry points
                    // accept a shop that has only an ApiLicense.
                    baseShop.Token = Cryp.DecryptDES(baseShop.ApiLicense);
                }
                // Unlike the refresh call, this one also sends session_id. It is formatted with
                // the invariant culture, so 12345 goes out as "12345" whatever the machine locale.
                var p = new Dictionary<string, string>()
                {
                    {"token", AppStatusService.Account.Token},
                    {"session_token", baseShop.Token},
                    {"session_id", baseShop.SessionId.ToString(CultureInfo.InvariantCulture)}
                };
                var result = ApiClientHttp.PostString("taoseller/get_access_token_info_v2", p);
                if (!result.Result)
                {
                    //如果无法重新刷新类
                    if (result.Code == 3114 || result.Code == 3121)
                    {
                        // The refresh re-checks the preconditions, but baseShop.Token is already
                        // filled in by this point, so no second decryption happens.
                        var _result = ResfreshTBToken(baseShop);
                        return CreateResponse(_result.IsSuccess, _result.Message);
                    }
                    return CreateResponse(false, string.Format("获取授权信息失败code:{0} msg:{1}", result.Code, result.Msg));
                }
                // Unlike the refresh path, this path does not set OverdueDate; it updates the ids,
                // session key, R2 expiry and nick.
                var info = ConfusionHelper.UnConfusion<AccessTokenInfo>(result.Data);
                baseShop.SellerId = info.UserId;
                baseShop.SessionKey = info.AccessToken;
                baseShop.SessionId = info.SessionId;
                DateTime dt;
                baseShop.R2OverdueDate = DateTime.TryParse(info.R2ExpiresTime, out dt) ? dt : DateTime.MinValue;
                // SellerIdV2 is filled only while it is still 0, so the first non-zero value stays
                // and later calls do not overwrite it.
                if (baseShop.SellerIdV2 == 0)
                {
                    baseShop.SellerIdV2 = info.SellerId;
                }
                baseShop.SubTaobaoUserNick = info.SubTaobaoUserNick;
                UpdateShop(baseShop);
                return CreateResponse(true);
            }
            catch (AggregateException ex)
            {
                Logger.ErrorFormat("[TdlApiServices.GetTBAccessToken.AggregateException]:{0}", ErrorHelper.GetErrorMsg(ex));
                return CreateResponse(false, ex.Message);
            }
            catch (Exception ex)
            {
                Logger.ErrorFormat("[TdlApiServices.GetTBAccessToken]:{0}", ErrorHelper.GetErrorMsg(ex));
                return CreateResponse(false, ex.Message);
            }
        }

        /// <summary>
        /// 获取淘宝授权的版本信息
        /// </summary>
        public Response<TaobaoUserVersion> GetTaobaoUserVersion(BaseShop baseShop)
        {
            try
            {
                // Same three preconditions and licence decryption as the two methods above.
                if (string.IsNullOrWhiteSpace(AppStatusService.Account.Token))
                {
                    return CreateResponse<TaobaoUserVersion>(false, "AccountToken不能是空的");
                }
                if (baseShop == null)
                {
                    return CreateResponse<TaobaoUserVersion>(false, "店铺不能是空的");
                }
                if (string.IsNullOrWhiteSpace(baseShop.Token) && string.IsNullOrWhiteSpace(baseShop.ApiLicense))
                {
                    return CreateResponse<TaobaoUserVersion>(false, "ApiLicense不能是空的");
                }

                else if (string.IsNullOrWhiteSpace(baseShop.Token) && !string.IsNullOrWhiteSpace(baseShop.ApiLicense))
                {
                    baseShop.Token = Cryp.DecryptDES(baseShop.ApiLicense);
                }
                // Sends only the account token and session token. The decoded TaobaoUserVersion is
                // returned without changing the shop.
                var p = new Dictionary<string, string>()
                {
                    {"token", AppStatusService.Account.Token},
                    {"session_token", baseShop.Token}
                };
                var result = ApiClientHttp.PostString("taoseller/get_user_rank_info", p);
                if (!result.Result)
                {
                    // Returns the backend's bare Msg, without the code, unlike the other Taobao
                    // calls.
                    return CreateResponse<TaobaoUserVersion>(false, result.Msg);
                }
                var info = ConfusionHelper.UnConfusion<TaobaoUserVersion>(result.Data);
                return CreateResponse(result.Result, info);

            }
            catch (AggregateException ex)
            {
                Logger.ErrorFormat("[TdlApiServices.GetTaobaoUserVersion.AggregateException]:{0}", ErrorHelper.GetErrorMsg(ex));
                return CreateResponse<TaobaoUserVersion>(false, ex.Message);
            }
            catch (Exception ex)
            {
                Logger.ErrorFormat("[TdlApiServices.GetTaobaoUserVersion]:{0}", ErrorHelper.GetErrorMsg(ex));
                return CreateResponse<TaobaoUserVersion>(false, ex.Message);
            }

        }

        #endregion



        #region 拼多多订单
        /// <summary>
        /// 拼多多获取页面code
        /// </summary>
        public Response<PageCodeResponse> PddCloudIsvPageCode(BaseShop baseShop, List<string> shopIds, string ati)
        {
            try
            {
                // Only null is rejected. An empty list passes and is serialized as "[]".
                if (shopIds == null)
                {
                    return CreateResponse<PageCodeResponse>(false, "店铺列表数据不得为空");
                }
                // baseShop supplies the access token and the user id. mallIdList is a JSON array
                // string, so shop ids "1001" and "1002" go out as ["1001","1002"].
                Dictionary<string, string> p = new Dictionary<string, string>()
                {
                    {"access_token", baseShop.SessionKey},
                    {"mallIdList", JsonConvert.SerializeObject(shopIds)},
                    {"httpReferer", "client"},
                    {"userId", baseShop.ShopIdent},
                };
                // The ati argument travels as the X-PDD-Pati request header, not as a form field.
                var result = ApiClientHttp.PostPddString("cloud_isv_page_code_v2", p, new Dictionary<string, string>() { { "X-PDD-Pati", ati } });
                if (!result.Result)
                {
                    return CreateResponse<PageCodeResponse>(false, result.Msg);
                }
                // This payload is read with Deserialize rather than UnConfusion. A missing
                // response object is treated as a parse failure.
                var info = ConfusionHelper.Deserialize<PageCodeResult>(result.Data);
                if (info.response == null)
                {
                    return CreateResponse<PageCodeResponse>(false, "解析订单失败");
                }
                // A transport-level success can still carry a business failure. In that case
                // errorCode and errorMessage are joined into the message.
                if (!info.response.success)
                {
                    return CreateResponse<PageCodeResponse>(false, string.Format("code:{0}  message:{1}", info.response.errorCode, info.response.errorMessage));
                }
                // Only reached when success is true, so this always builds a successful response.
                return CreateResponse(info.response.success, info.response);
            }
            catch (AggregateException ex)
            {
                Logger.Error(string.Format("[TradeService.AggregateException.PddCloudIsvPageCode]:{0}", ErrorHelper.GetErrorMsg(ex)));
                return CreateResponse<PageCodeResponse>(false, string.Format("系统错误:{0}", ex.Message));
            }
            catch (Exception ex)
            {
                Logger.Error(string.Format("[TradeService.PddCloudIsvPageCode]:{0}", ex));
                return CreateResponse<PageCodeResponse>(false, string.Format("系统错误:{0}", ex.Message));
            }
        }

        /// <summary>
        /// 获取拼多多店铺信息
        /// </summary>
        public Response<Mall_Info_Get_Response> PddMallInfoGet(long sellerId, string accessToken)
        {
            try
            {
                var p = new Dictionary<string, string>()
                {
                    {"access_token", accessToken},

                };
                // Sends only the access token and an empty header dictionary.
                var result = ApiClientHttp.PostPddString("get_mall_info_v2", p, new Dictionary<string, string> { });
                if (!result.Result)
                {
                    return CreateResponse<Mall_Info_Get_Response>(false, result.Msg);
                }
                var info = ConfusionHelper.Deserialize<MallInfoResult>(result.Data);
                // A null result is reported as a parse failure. A non-null result is returned with
                // whatever mall_info_get_response holds, as a success.
                if (info == null)
                {
                    return CreateResponse<Mall_Info_Get_Response>(false, "解析Pdd取消结果失败");
                }
                return CreateResponse(true, info.mall_info_get_response);

            }
            catch (AggregateException ex)
            {
                Logger.Error(string.Format("[TradeService.AggregateException.PddMallInfoGet]:{0}", ErrorHelper.GetErrorMsg(ex)));
                return CreateResponse<Mall_Info_Get_Response>(false, string.Format("系统错误:{0}", ex.Message));
            }
            catch (Exception ex)
            {
                Logger.Error(string.Format("[TradeService.PddMallInfoGet]:{0}", ex));
                return CreateResponse<Mall_Info_Get_Response>(false, string.Format("系统错误:{0}", ex.Message));
            }
        }
        /// <summary>
        /// 重置拼多多Token
        /// </summary>
        public Response RefreshPddSession(BaseShop baseShop)
        {
            try
            {
                if (string.IsNullOrWhiteSpace(AppStatusService.Account.Token))
                {
                    return CreateResponse(false, "AccountToken不能是空的");
                }
                if (baseShop == null)
                {
                    return CreateResponse(false, "店铺不能是空的");
                }
                // seller_id is formatted with the invariant culture, giving plain digits whatever
                // the machine locale.
                var p = new Dictionary<string, string>()
                {
                    {"token", AppStatusService.Account.Token},
                    {"seller_id", baseShop.SellerId.ToString(CultureInfo.InvariantCulture)},

                };
                // Only the success flag is read. The payload is ignored and baseShop is not
                // changed by this method.
                var result = ApiClientHttp.PostString("pdd/refresh_session_info_v2", p);
                if (!result.Result)
                {
                    return CreateResponse(false, string.Format("拼多多刷新授权:{0},{1}", result.Code, result.Msg));
                }
                return CreateResponse(true);
            }
            catch (AggregateException ex)
            {
                Logger.ErrorFormat("[TdlApiServices.RefreshPddSession.AggregateException]:{0}", ErrorHelper.GetErrorMsg(ex));
                return CreateResponse(false, ex.Message);
            }
            catch (Exception ex)
            {
                Logger.ErrorFormat("[TdlApiServices.RefreshPddSession]:{0}", ErrorHelper.GetErrorMsg(ex));
                return CreateResponse(false, ex.Message);
            }
        }

        /// <summary>
        /// 检查session是否过期
        /// </summary>
        public Response CheckPddSessionExpried(BaseShop baseShop)
        {
            try
            {
                // Delegates the lookup to GetPddAccessTokenInfo. Its failure is logged here and
                // its message passed on.
                var result = GetPddAccessTokenInfo(baseShop);
                if (!result.IsSuccess)
                {
                    Logger.ErrorFormat("PDD获取过期时间错误  {0} ", result.Message);
                    return CreateResponse(false, result.Message);
                }
                // A successful call with no data is still treated as a failure.
                if (result.Data == null)
                {
                    return CreateResponse(false, "授权信息是空的，请重新尝试");
                }

                long expiresIn;
                // ExpiresIn must parse as a whole number. A value such as "abc" or "12.5" fails
                // before any shop field changes.
                if (!long.TryParse(result.Data.ExpiresIn, out expiresIn))
                {
                    return CreateResponse(false, "授权过期时间格式不正确");
                }
                // TimeParse.ToDateTime turns the number into OverdueDate, and the access token
                // replaces SessionKey. Both changes stay on the in-memory shop, because UpdateShop
                // is not called here.
                baseShop.OverdueDate = TimeParse.ToDateTime(expiresIn);
                baseShop.SessionKey = result.Data.AccessToken;
                return CreateResponse(true);
            }
            catch (AggregateException ex)
            {
                Logger.ErrorFormat("[TdlApiServices.CheckPddSessionExpried.AggregateException]:{0}", ErrorHelper.GetErrorMsg(ex));
                return CreateResponse(false, ex.Message);
            }
            catch (Exception ex)
            {
                Logger.ErrorFormat("[TdlApiServices.CheckPddSessionExpried]:{0}", ErrorHelper.GetErrorMsg(ex));
                return CreateResponse(false, ex.Message);
            }


        }

        /// <summary>
        /// Same flow as GetCaiNiaoSessionInfo: token and status code are posted, and the payload is
        /// decoded into a SellerSession. Only the endpoint differs.
        /// </summary>
        public Response<SellerSession> GetPddSessionInfo(string statusCode, string token)
        {
            try
            {
                var p = new Dictionary<string, string>()
                {
                    {"token", token},
                    {"status_code", statusCode}
                };
                var result = ApiClientHttp.PostString("pdd/get_session_info_v2", p);
                if (!result.Result)
                {
                    // The failure text carries the backend code and msg.
                    return CreateResponse<SellerSession>(false, string.Format("初始化SessionInfo发生错误 code:{0},msg{1}", result.Code, result.Msg));
                }
                var info = ConfusionHelper.UnConfusion<SellerSession>(result.Data);
                return CreateResponse(result.Result, info);
            }
            catch (AggregateException ex)
            {
                // As in the Cainiao variant, this branch returns without logging and the general
                // branch logs.
                return CreateResponse<SellerSession>(false, ErrorHelper.GetErrorMsg(ex));
            }
            catch (Exception ex)
            {
                Logger.Error("[ShopService.GetPddSessionInfo]" + ex);
                return CreateResponse<SellerSession>(false, ErrorHelper.GetErrorMsg(ex));
            }
        }
        #endregion
    }
}

/*
 * Wraps calls to several remote services and returns each outcome in the shared Response type.
 * Address-change and refund records are saved and read through ApiClientHttp posts, and Douyin
 * refund search, stock-up, shipping, address paging and the logistics-company list go through
 * DouYinHttpClient. Custom templates are uploaded and deleted over raw HttpWebRequest calls to a
 * configurable service, and a template update is posted through ApiClientHttp. JD receiver data is
 * fetched through JdProxyClient, and the oaid path decrypts the returned fields with a per-shop
 * TDEClient. Every instance method turns remote failures and caught exceptions into a failed
 * Response with a message, and the methods hold no state between calls.
 */
using Jd.ACES;
using JdSdk.request.order;
using JdSdk.response.order;
using log4net;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using ZENRIREN.DoMain.Infrastructure.Response;
using ZENRIREN.DoMain.Infrastructure.Services;
using ZENRIREN.DoMain.Model.douyin;
using ZENRIREN.DoMain.Model.HttpClientService;
using System;
using System.Collections.Generic;
using System.Linq;
using ZENRIREN.DoMain.Infrastructure.Domain;
using ZENRIREN.DoMain.Infrastructure.JdClient;
using ZENRIREN.DoMain.Model.Utility;
using ZENRIREN.Utility;
using System.Net;
using System.IO;
using System.Text;
using System.Globalization;

namespace ZENRIREN.DoMain.Model.Shop
{
    public partial class ShopService : BaseService
    {
        /// <summary>
        /// 更改收货地址的信息
        /// </summary>
        /// <param name="tradeNo">订单</param>
        /// <returns></returns>
        public Response SaveAddressChangeTrades(string tradeNo)
        {
            try
            {
                // The trade number is sent as the single form field pid; the remote endpoint does
                // the saving and this method only relays its outcome.
                var paramater = new Dictionary<string, string>();
                paramater.Add("pid", tradeNo);
                var result = ApiClientHttp.DouyinPostString<string>("dy/saveAddressNotice", paramater);
                // On failure the remote Msg becomes the response text; on success the remote Data
                // string is handed to CreateResponse in place of a message.
                return !result.Result ? CreateResponse(false, result.Msg) : CreateResponse(true, result.Data);
            }
            catch (Exception ex)
            {
                // Any exception from building or sending the request is caught here and returned
                // as a failed response prefixed with a system-error label, so callers never see
                // the throw.
                return CreateResponse(false, string.Format("系统错误:{0}", ex.Message));
            }
        }

        /// <summary>
        /// Posts the trade number as pid to the saveRefundTrade endpoint and relays the result in
        /// the same way as SaveAddressChangeTrades.
        /// </summary>
        public Response SaveRefundTrades(string tradeNo)
        {
            try
            {
                var paramater = new Dictionary<string, string>();
                paramater.Add("pid", tradeNo);
                var result = ApiClientHttp.DouyinPostString<string>("dy/saveRefundTrade", paramater);
                return !result.Result ? CreateResponse(false, result.Msg) : CreateResponse(true, result.Data);
            }
            catch (Exception ex)
            {
                return CreateResponse(false, string.Format("系统错误:{0}", ex.Message));
            }
        }

        /// <summary>
        /// Differs from SaveRefundTrades only in the endpoint path it posts to.
        /// </summary>
        public Response SaveRefundTradesForTag(string tradeNo)
        {
            try
            {
                var paramater = new Dictionary<string, string>();
                paramater.Add("pid", tradeNo);
                var result = ApiClientHttp.DouyinPostString<string>("dy/saveRefundTradesForTag", paramater);
                return !result.Result ? CreateResponse(false, result.Msg) : CreateResponse(true, result.Data);
            }
            catch (Exception ex)
            {
                return CreateResponse(false, string.Format("系统错误:{0}", ex.Message));
            }
        }
        /// <summary>
        /// 获取更改收货地址的信息
        /// </summary>
        /// <param name="shopId">店铺ID</param>
        /// <returns></returns>
        public Response<List<DatumAddress>> GetAddressChangeTrades(string shopId)
        {
            try
            {
                var paramater = new Dictionary<string, string>();
                paramater.Add("shopId", shopId);
                var result = ApiClientHttp.DouyinPostString<List<DatumAddress>>("dy/getAddressNotice", paramater);
                // The explicit generic argument on the failure branch is needed because a message
                // string alone gives the compiler nothing to infer List<DatumAddress> from.
                return !result.Result ? CreateResponse<List<DatumAddress>>(false, result.Msg) : CreateResponse(true, result.Data);
            }
            catch (Exception ex)
            {
                return CreateResponse<List<DatumAddress>>(false, string.Format("系统错误:{0}", ex.Message));
            }
        }

        /// <summary>
        /// 获取退款订单信息详情
        /// </summary>
        /// <param name="shopId">店铺ID</param>
        /// <returns></returns>
        public Response<List<DouYinRefundTradesResult>> GetRefundTrades(string shopId, int tag)
        {
            try
            {
                var paramater = new Dictionary<string, string>();
                paramater.Add("shopId", shopId);
                // The tag is formatted with the invariant culture so the form value does not
                // depend on the server's culture settings.
                paramater.Add("tag", tag.ToString(CultureInfo.InvariantCulture));
                var result = ApiClientHttp.DouyinPostString<List<DouYinRefundTradesResult>>("dy/getRefundTradesForTag", paramater);
                return !result.Result ? CreateResponse<List<DouYinRefundTradesResult>>(false, result.Msg) : CreateResponse(true, result.Data);
            }
            catch (Exception ex)
            {
                return CreateResponse<List<DouYinRefundTradesResult>>(false, string.Format("系统错误:{0}", ex.Message));
            }
        }

        /// <summary>
        /// 获取退款的订单信息
        /// </summary>
        /// <param name="shopId">店铺ID</param>
        /// <returns></returns>
        public Response<List<douyin.Datum>> GetRefundTrades(string shopId)
        {
            try
            {
                var paramater = new Dictionary<string, string>();
                paramater.Add("shopId", shopId);
                // This overload sends no tag and reads from getRefundTrades. The douyin prefix is
                // required because JdSdk.response.order, also imported, declares its own Datum.
                var result = ApiClientHttp.DouyinPostString<List<douyin.Datum>>("dy/getRefundTrades", paramater);
                return !result.Result ? CreateResponse<List<douyin.Datum>>(false, result.Msg) : CreateResponse(true, result.Data);
            }
            catch (Exception ex)
            {
                return CreateResponse<List<douyin.Datum>>(false, string.Format("系统错误:{0}", ex.Message));
            }
        }
        /// <summary>
        /// 抖音退款信息查询
        /// </summary>
        /// <param name="startTime">开始时间</param>
        /// <param name="endTime">结束时间</param>
        /// <param name="baseShop">店铺信息</param>
        /// <returns></returns>
        public Response<DouYinRefundListSearchResponse> DouYinRefundListSearch(DateTime startTime, DateTime endTime, BaseShop baseShop)
        {
            try
            {
                // Both bounds are sent as 24-hour yyyy-MM-dd HH:mm:ss strings, so 2:05:09 PM
                // becomes 14:05:09; the shop's SessionKey serves as the access token.
                var result = DouYinHttpClient.DoExecute<DouYinRefundListSearchResponse>(new DouYinRefundListSearchRequest()
                {
                    AccessToken = baseShop.SessionKey,
                    StartTime = startTime.ToString("yyyy-MM-dd HH:mm:ss"),
                    EndTime = endTime.ToString("yyyy-MM-dd HH:mm:ss")
                });
                // A null result fails with a fixed message, and code 10000 is the only success
                // value. Any other code yields sub_code immediately followed by sub_msg as the
                // message, a rule the other Douyin calls below repeat.
                if (result == null) return CreateResponse<DouYinRefundListSearchResponse>(false, "查询抖音退款订单失败");
                if (result.code != 10000) return CreateResponse<DouYinRefundListSearchResponse>(false, string.Format("{0}{1}", result.sub_code, result.sub_msg));
                // On success the whole response object is returned, not only a data part.
                return CreateResponse(true, result, "");
            }
            catch (Exception ex)
            {
                Logger.Error(string.Format("[TradeService.DouYinRefundListSearch]:{0}", ex.GetErrorMsg()));
                return CreateResponse<DouYinRefundListSearchResponse>(false, string.Format("系统错误:{0}", ex.Message));
            }
        }

        public Response DouYinStockUp(string accessToken, string tradeNo)
        {
            try
            {
                // The call needs only the token and one trade number, and success carries no data
                // beyond the flag.
                var result = DouYinHttpClient.DoExecute<DouYinStockUpResult>(new DouYinStockUpRequest()
                {
                    AccessToken = accessToken,
                    TradeNo = tradeNo
                });
                if (result == null) return CreateResponse(false, "抖音订单确认出库失败，请重新尝试");
                if (result.code != 10000) return CreateResponse(false, string.Format("{0}{1}", result.sub_code, result.sub_msg));
                return CreateResponse(true, "");
            }
            catch (Exception ex)
            {
                Logger.Error(string.Format("[TradeService.DouYinStockUp]:{0}", ex.GetErrorMsg()));
                return CreateResponse(false, string.Format("系统错误:{0}", ex.Message));
            }
        }

        /// <summary>
        /// 抖音拆单发货
        /// </summary>
        /// <param name="accessToken"></param>
        /// <param name="logisticsId"></param>
        /// <param name="company"></param>
        /// <param name="code"></param>
        /// <param name="trade"></param>
        /// <returns></returns>
        public Response DouyinLogisticsAddSinglePack(string accessToken, string logisticsId, string company, string code, Trade trade)
        {
            try
            {
                // Every order becomes one shipped entry with its DealCount and full OrderNo, and
                // all entries share the trade-level DlyBillNo set below. An empty Orders list
                // sends an empty list, and a null one throws into the catch.
                var shippedList = new List<shipped_order_info_single>();
                foreach (var order in trade.Orders)
                {
                    shippedList.Add(new shipped_order_info_single()
                    {
                        shipped_num = order.DealCount,
                        shipped_order_id = order.OrderNo
                    });
                }
                // RequestId is the server clock's tick count written as invariant digits, so it
                // changes every 100 nanoseconds of server time. TradeNo is split on commas, so
                // "111,222" sends two trade numbers and a value without a comma sends a
                // one-element list.
                var result = DouYinHttpClient.DoExecute<DouYinLogisticsAdd>(new DouYinLogisticsAddSingleRequest()
                {
                    RequestId = TimeService.ServerTime.Ticks.ToString(CultureInfo.InvariantCulture),
                    AccessToken = accessToken,
                    TradeNos = trade.TradeNo.Split(',').ToList(),
                    IsRejectRefund = true,
                    logistics_code = trade.DlyBillNo,
                    company = company,
                    logistics_id = logisticsId,
                    company_code = code,
                    shipped_order_info = shippedList
                });
                // A null result or any code other than 10000 fails the same way as the other
                // Douyin calls.
                if (result == null) return CreateResponse(false, "抖音拆单发货失败，请重新尝试");
                if (result.code != 10000) return CreateResponse(false, string.Format("{0}{1}", result.sub_code, result.sub_msg));
                return CreateResponse(true, "");
            }
            catch (Exception ex)
            {
                //日志
                Logger.Error(string.Format("[TradeService.DouyinLogisticsAddMultiPack]:{0}", ex.GetErrorMsg()));
                return CreateResponse(false, string.Format("系统错误:{0}", ex.Message));
            }
        }
        /// <summary>
        /// 抖音拆单发货
        /// </summary>
        /// <param name="accessToken"></param>
        /// <param name="logisticsId"></param>
        /// <param name="company"></param>
        /// <param name="code"></param>
        /// <param name="trade"></param>
        /// <returns></returns>
        public Response DouyinLogisticsAddMultiPack(string accessToken, string logisticsId, string company, string code, Trade trade)
        {
            try
            {
                // Unlike the single-pack method, every order becomes its own pack carrying its own
                // DlyBillNo, so one trade can ship under several waybill codes.
                var packList = new List<DouYinPack>();
                foreach (var order in trade.Orders)
                {
                    var realOrderId = "";
                    // Only the second underscore-separated segment of OrderNo is sent, so
                    // "123_456_789" sends "456". An OrderNo without an underscore leaves the id as
                    // an empty string rather than failing.
                    var orderIdArray = order.OrderNo.Split('_');
                    if (orderIdArray.Length > 1)
                    {
                        realOrderId = orderIdArray[1];
                    }
                    var pack = new DouYinPack()
                    {
                        logistics_code = order.DlyBillNo,
                        company = company,
                        logistics_id = logisticsId,
                        company_code = code,
                        shipped_order_info = new List<shipped_order_info>(){
                             new shipped_order_info(){
                               shipped_num=order.DealCount,
                               shipped_order_id=realOrderId
                             }
                        }
                    };
                    packList.Add(pack);
                }
                // Here the trade number is sent whole, whereas the single-pack request splits it
                // on commas.
                var result = DouYinHttpClient.DoExecute<DouYinLogisticsAdd>(new DouYinLogisticsAddMultiPackRequest()
                {
                    RequestId = TimeService.ServerTime.Ticks.ToString(CultureInfo.InvariantCulture),
                    AccessToken = accessToken,
                    TradeNo = trade.TradeNo,
                    IsRejectRefund = true,
                    DouYinPacks = packList
                });
                if (result == null) return CreateResponse(false, "抖音拆单发货失败，请重新尝试");
                if (result.code != 10000) return CreateResponse(false, string.Format("{0}{1}", result.sub_code, result.sub_msg));
                return CreateResponse(true, "");
            }
            catch (Exception ex)
            {
                //日志
                Logger.Error(string.Format("[TradeService.DouyinLogisticsAddMultiPack]:{0}", ex.GetErrorMsg()));
                return CreateResponse(false, string.Format("系统错误:{0}", ex.Message));
            }
        }
        public Response DouyinAddressList(string accessToken, string shopId, int pageSize, int pageNo)
        {
            try
            {
                // Requests one page of the shop's addresses sorted ascending by create_time. Only
                // the success flag and an error message reach the caller; the page content itself
                // is not passed on.
                var result = DouYinHttpClient.DoExecute<DouYinLogisticsAdd>(new DouYinAddressListRequest()
                {
                    AccessToken = accessToken,
                    ShopId = shopId,
                    PageNo = pageNo,
                    PageSize = pageSize,
                    OrderBy = "asc",
                    OrderField = "create_time"
                });
                if (result == null) return CreateResponse(false, "抖音发货失败，请重新尝试");
                if (result.code != 10000) return CreateResponse(false, string.Format("{0}{1}", result.sub_code, result.sub_msg));
                return CreateResponse(true, "");
            }
            catch (Exception ex)
            {
                //日志
                Logger.Error(string.Format("[TradeService.DouyinAddressList]:{0}", ex.GetErrorMsg()));
                return CreateResponse(false, string.Format("系统错误:{0}", ex.Message));
            }
        }

        /// <summary>
        /// 抖音发货
        /// </summary>
        /// <param name="accessToken"></param>
        /// <param name="tradeNo"></param>
        /// <param name="logisticsId"></param>
        /// <param name="company"></param>
        /// <param name="waybillNo"></param>
        /// <returns></returns>
        public Response DouyinLogisticsAdd(string accessToken, string tradeNo, string logisticsId, string company, string waybillNo, string companyCode)
        {
            try
            {
                // Trailing A characters are stripped from the trade number before sending, so
                // "12345A" and "12345AA" both become "12345", and a value without them passes
                // unchanged. A null tradeNo throws and ends in the catch.
                var result = DouYinHttpClient.DoExecute<DouYinLogisticsAdd>(new DouYinLogisticsAddRequest()
                {
                    AccessToken = accessToken,
                    TradeNo = tradeNo.TrimEnd('A'),
                    LogisticsId = logisticsId,
                    Company = company,
                    WayBillNo = waybillNo,
                    CompanyCode = companyCode
                });
                if (result == null) return CreateResponse(false, "抖音发货失败，请重新尝试");
                if (result.code != 10000) return CreateResponse(false, string.Format("{0}{1}", result.sub_code, result.sub_msg));
                return CreateResponse(true, "");
            }
            catch (Exception ex)
            {
                //日志
                Logger.Error(string.Format("[TradeService.DouyinLogisticsAdd]:{0}", ex.GetErrorMsg()));
                return CreateResponse(false, string.Format("系统错误:{0}", ex.Message));
            }
        }

        /// <summary>
        /// 获取抖音物流公司表
        /// </summary>
        /// <param name="accessToken"></param>
        /// <returns></returns>
        public Response<List<DouyinCompany>> GetDouyinLogisticsCompanyList(string accessToken)
        {
            try
            {
                var result = DouYinHttpClient.DoExecute<DouYinLogisticsCompany>(new GetLogisticsCompanyListRequest()
                {
                    AccessToken = accessToken
                });
                if (result == null) return CreateResponse<List<DouyinCompany>>(false, "获取抖音物流公司结果为空，请重新尝试");
                if (result.code != 10000) return CreateResponse<List<DouyinCompany>>(false, string.Format("{0}{1}", result.sub_code, result.sub_msg));
                // On success only result.Data is returned, typed as the DouyinCompany list.
                return CreateResponse(true, result.Data, "");
            }
            catch (Exception ex)
            {
                //日志
                Logger.Error(string.Format("[TradeService.GetDouyinTrades]:{0}", ex.GetErrorMsg()));
                return CreateResponse<List<DouyinCompany>>(false, string.Format("系统错误:{0}", ex.Message));
            }
        }

        /// <summary>
        /// 检测云起账号有效性
        /// </summary>
        /// <param name="loginName"></param>
        /// <returns></returns>
        public Response<YunResult> GetYunQiUser(string loginName)
        {
            try
            {
                // A null, empty or whitespace login name is rejected before any request is made.
                if (string.IsNullOrWhiteSpace(loginName)) return CreateResponse<YunResult>(false, "云起账号不得为空");
                var parameter = new Dictionary<string, string>();
                parameter.Add("username", loginName);
                var result = ApiClientHttp.YunPostString("yun_user/getUser", parameter);
                // Success is read from the YunResult's own success flag, and on success the whole
                // YunResult is returned; the catch below returns the bare exception message
                // without logging.
                return !result.success ? CreateResponse<YunResult>(false, result.msg) : CreateResponse<YunResult>(true, result, "");
            }
            catch (Exception ex)
            {
                return CreateResponse<YunResult>(false, ex.Message);
            }
        }

        /// <summary>
        /// The custom-template service: the KuaiShouTemplateServiceUrl setting, else the fixed address.
        /// </summary>
        private static string KuaiShouTemplateService
        {
            // The fallback applies only when the key is absent; a key present with an empty value
            // is still used as the base address.
            get { return System.Configuration.ConfigurationManager.AppSettings["KuaiShouTemplateServiceUrl"] ?? KuaiShouTemplateServiceUrl; }
        }

        /// <summary>
        /// Builds base/userId/templateId, so userId 42 and templateId 7 give the base followed by
        /// /42/7. Non-positive ids throw ArgumentException instead of returning a Response, which
        /// is why the callers below check them first.
        /// </summary>
        public static string GetKuaiShouCustomTemplateUrl(long userId, int templateId)
        {
            if (userId <= 0 || templateId <= 0) throw new ArgumentException("快手自定义模板地址参数无效");
            return string.Format(CultureInfo.InvariantCulture, "{0}/{1}/{2}", KuaiShouTemplateService, userId, templateId);
        }

        public Response<string> UploadKuaiShouCustomTemplate(int templateId, long userId, string xmlData)
        {
            // Validation runs before the try block and returns a failed response rather than
            // throwing; blank XML counts as invalid.
            if (templateId <= 0 || userId <= 0 || string.IsNullOrWhiteSpace(xmlData)) return CreateResponse<string>(false, "快手自定义模板参数无效");
            try
            {
                // This sets the process-wide ServicePointManager protocol to TLS 1.2, so it also
                // applies to every later ServicePointManager connection in the process.
                ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;
                // The body is JSON whose keys UserId, TemplateId and XmlData come from the
                // anonymous type's property names.
                var requestBody = Newtonsoft.Json.JsonConvert.SerializeObject(new { UserId = userId, TemplateId = templateId, XmlData = xmlData });
                var data = Encoding.UTF8.GetBytes(requestBody);
                var request = (HttpWebRequest)WebRequest.Create(KuaiShouTemplateService + "/templates");
                request.Method = "POST";
                request.ContentType = "application/json; charset=utf-8";
                // ContentLength is the UTF-8 byte count, not the character count, so multi-byte
                // characters in xmlData still match what is written.
                request.ContentLength = data.Length;
                // Both the overall request and each stream read or write are limited to 15
                // seconds.
                request.Timeout = 15000;
                request.ReadWriteTimeout = 15000;
                // The body must be written and the request stream closed before GetResponse is
                // called, which is why this using block ends first.
                using (var stream = request.GetRequestStream())
                {
                    stream.Write(data, 0, data.Length);
                }
                string responseText;
                using (var response = (HttpWebResponse)request.GetResponse())
                using (var stream = response.GetResponseStream())
                using (var reader = new StreamReader(stream ?? Stream.Null, Encoding.UTF8))
                {
                    responseText = reader.ReadToEnd();
                }
                var result = Newtonsoft.Json.JsonConvert.DeserializeObject<KuaiShouTemplateUploadResponse>(responseText);
                // Success needs a parsed body, Success set to true and a non-blank TemplateUrl, so
                // a reply with Success true but no URL still fails.
                if (result == null || !result.Success || string.IsNullOrWhiteSpace(result.TemplateUrl))
                {
                    // The service's Error text is used when present; a blank or null Error falls
                    // back to a generic upload-failed message.
                    var message = result == null ? "模板服务响应无效" : result.Error;
                    return CreateResponse<string>(false, string.IsNullOrWhiteSpace(message) ? "快手自定义模板上传失败" : message);
                }
                return CreateResponse(true, result.TemplateUrl, "");
            }
            catch (WebException ex)
            {
                // HTTP error statuses surface here from GetResponse, and when the server sent a
                // non-blank body, that text replaces the exception message.
                var message = ex.Message;
                if (ex.Response != null)
                {
                    using (var stream = ex.Response.GetResponseStream())
                    using (var reader = new StreamReader(stream ?? Stream.Null, Encoding.UTF8))
                    {
                        var responseText = reader.ReadToEnd();
                        if (!string.IsNullOrWhiteSpace(responseText)) message = responseText;
                    }
                }
                Logger.Error("[UploadKuaiShouCustomTemplate]", ex);
                return CreateResponse<string>(false, message);
            }
            catch (Exception ex)
            {
                Logger.Error("[UploadKuaiShouCustomTemplate]", ex);
                return CreateResponse<string>(false, ex.Message);
            }
        }

        public Response DeleteKuaiShouCustomTemplate(int templateId, long userId)
        {
            if (templateId <= 0 || userId <= 0) return CreateResponse(false, "快手自定义模板参数无效");
            try
            {
                ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;
                // The URL comes from GetKuaiShouCustomTemplateUrl, whose ArgumentException cannot
                // fire here because the ids were already checked above.
                var request = (HttpWebRequest)WebRequest.Create(GetKuaiShouCustomTemplateUrl(userId, templateId));
                request.Method = "DELETE";
                request.Timeout = 15000;
                request.ReadWriteTimeout = 15000;
                using (var response = (HttpWebResponse)request.GetResponse())
                {
                    // Only 200 and 204 count as success. Error statuses arrive as WebException and
                    // reach the catch below, and any other 2xx status yields a failed response
                    // with an empty message.
                    return CreateResponse(response.StatusCode == HttpStatusCode.OK || response.StatusCode == HttpStatusCode.NoContent, "");
                }
            }
            catch (Exception ex)
            {
                Logger.Error("[DeleteKuaiShouCustomTemplate]", ex);
                return CreateResponse(false, ex.Message);
            }
        }
        /// <summary>
        /// 更新模板
        /// </summary>
        /// <param name="templateId"></param>
        /// <param name="vendorId"></param>
        /// <param name="content"></param>
        /// <returns></returns>
        public Response PutTemplate(int templateId, long vendorId, string content)
        {
            try
            {
                // All three values travel as form fields, and the two ids are formatted with the
                // invariant culture.
                var param = new Dictionary<string, string>();
                param.Add("vendorId", vendorId.ToString(CultureInfo.InvariantCulture));
                param.Add("templateId", templateId.ToString(CultureInfo.InvariantCulture));
                param.Add("content", content);
                var result = ApiClientHttp.PostStringFor188("cloud/put_jos_template", param);
                // The remote Result and Msg pass straight through, so the remote message is
                // returned on success as well as on failure.
                return CreateResponse(result.Result, result.Msg);
            }
            catch (Exception ex)
            {
                Logger.Error("[AccountService.GetShortMessage]", ex);
                return CreateResponse(false, ex.Message);
            }
        }



        /// <summary>
        /// 获取打单信息
        /// </summary>
        /// <param name="tradeIds">订单集合</param>
        /// <param name="baseShop">店铺</param>
        /// <returns></returns>
        public Response<Dictionary<string, value>> JdGetmobilelist(List<long> tradeIds, BaseShop baseShop)
        {
            try
            {
                // All ids go out in one request signed with the shop's SessionKey and the current
                // server time.
                var popOrderGetmobilelistResponse = JdBaseClient.JdProxyClient.Execute(new JdSdk.request.order.PopOrderGetmobilelistRequest()
                {
                    AppName = "打单发货_无界电子面单淘打",
                    OrderId = tradeIds
                }, baseShop.SessionKey, TimeService.ServerTime);

                // The checks run in order: an SDK-level error first, then a missing response or
                // result, then any result code other than 200. Only after all three pass is the
                // data dictionary returned.
                if (popOrderGetmobilelistResponse.IsError) return CreateResponse<Dictionary<string, value>>(false, popOrderGetmobilelistResponse.ZhErrMsg);
                if (popOrderGetmobilelistResponse.jingdong_pop_order_getmobilelist_responce == null || popOrderGetmobilelistResponse.jingdong_pop_order_getmobilelist_responce.result == null)
                    return CreateResponse<Dictionary<string, value>>(false, "未找到解密数据");
                if (popOrderGetmobilelistResponse.jingdong_pop_order_getmobilelist_responce.result.code != 200)
                    return CreateResponse<Dictionary<string, value>>(false, popOrderGetmobilelistResponse.jingdong_pop_order_getmobilelist_responce.result.message);
                return CreateResponse<Dictionary<string, value>>(true, popOrderGetmobilelistResponse.jingdong_pop_order_getmobilelist_responce.result.data, "");
            }
            catch (Exception ex)
            {
                return CreateResponse<Dictionary<string, value>>(false, ex.Message);
            }
        }
        /// <summary>
        /// 获取打单信息
        /// </summary>
        /// <param name="tradeId">订单</param>
        /// <param name="oaid"></param>
        /// <param name="baseShop">店铺</param>
        /// <returns></returns>
        public Response<List<JdSdk.response.order.Datum>> JdDecrypt(long tradeId, string oaid, BaseShop baseShop)
        {
            try
            {
                // One order is sent together with its oaid inside a single receiver-info request.
                var popOrderGetmobilelistResponse = JdBaseClient.JdProxyClient.Execute(new JdSdk.request.order.JingdongOrderOaidDecryptRequest()
                {
                    Getreceiverinfolistreqvo = new Getreceiverinfolistreqvo()
                    {
                        scenesType = "1004",
                        orderType = "POP",
                        appName = "淘打",
                        orderInfos = new List<Orderinfo>() {
                            new Orderinfo
                            {
                                orderId = tradeId.ToString(),
                                oaid = oaid
                            }
                        }
                    }
                }, baseShop.SessionKey, TimeService.ServerTime);

                if (popOrderGetmobilelistResponse.IsError) return CreateResponse<List<JdSdk.response.order.Datum>>(false, popOrderGetmobilelistResponse.ZhErrMsg);
                // Each level is checked for null before code is read, so a partial response
                // returns the not-found message instead of throwing.
                if (popOrderGetmobilelistResponse.jingdong_jos_order_oaid_decrypt_responce == null ||
                  popOrderGetmobilelistResponse.jingdong_jos_order_oaid_decrypt_responce.returnType == null ||
                   popOrderGetmobilelistResponse.jingdong_jos_order_oaid_decrypt_responce.returnType.data == null)
                    return CreateResponse<List<JdSdk.response.order.Datum>>(false, "未找到解密数据");
                if (popOrderGetmobilelistResponse.jingdong_jos_order_oaid_decrypt_responce.returnType.code != 200)
                    return CreateResponse<List<JdSdk.response.order.Datum>>(false, popOrderGetmobilelistResponse.jingdong_jos_order_oaid_decrypt_responce.returnType.message);

                // The TDEClient is fetched for the shop's SessionKey only when at least one row
                // came back.
                if (popOrderGetmobilelistResponse.jingdong_jos_order_oaid_decrypt_responce.returnType.data.Any())
                {
                    TDEClient tdClient = TDEClient.GetInstance(baseShop.SessionKey);
                    popOrderGetmobilelistResponse.jingdong_jos_order_oaid_decrypt_responce.returnType.data.ForEach(trade =>
                    {
                        // The address, mobile and name fields are replaced in place, so the
                        // returned list holds the DecryptString output. A throw from any row
                        // aborts the whole call into the failed response below.
                        trade.address = tdClient.DecryptString(trade.address);
                        trade.consMobilePhone = tdClient.DecryptString(trade.consMobilePhone);
                        trade.customerName = tdClient.DecryptString(trade.customerName);
                    });
                }
                return CreateResponse<List<JdSdk.response.order.Datum>>(true, popOrderGetmobilelistResponse.jingdong_jos_order_oaid_decrypt_responce.returnType.data, "");
            }
            catch (Exception ex)
            {
                return CreateResponse<List<JdSdk.response.order.Datum>>(false, ex.Message);
            }
        }

        /// <summary>
        /// 获取打单信息
        /// </summary>
        /// <param name="trades">订单集合</param>
        /// <param name="baseShop">店铺</param>
        /// <returns></returns>
        public Response<Dictionary<string, value>> JdGetmobilelist(List<Trade> trades, BaseShop baseShop)
        {
            try
            {
                // Every TradeNo must parse as a long, so a comma-joined value such as "123,456"
                // throws FormatException before any request and returns a failed response. Apart
                // from building the ids from trades and the different AppName, this overload runs
                // the same checks as the id-list overload.
                var popOrderGetmobilelistResponse = JdBaseClient.JdProxyClient.Execute(new JdSdk.request.order.PopOrderGetmobilelistRequest()
                {
                    AppName = "电子面单_淘打电子面单快递发货电子面单",
                    OrderId = trades.Select(o => long.Parse(o.TradeNo)).ToList()
                }, baseShop.SessionKey, TimeService.ServerTime);

                if (popOrderGetmobilelistResponse.IsError) return CreateResponse<Dictionary<string, value>>(false, popOrderGetmobilelistResponse.ZhErrMsg);
                if (popOrderGetmobilelistResponse.jingdong_pop_order_getmobilelist_responce == null || popOrderGetmobilelistResponse.jingdong_pop_order_getmobilelist_responce.result == null)
                    return CreateResponse<Dictionary<string, value>>(false, "未找到解密数据");
                if (popOrderGetmobilelistResponse.jingdong_pop_order_getmobilelist_responce.result.code != 200)
                    return CreateResponse<Dictionary<string, value>>(false, popOrderGetmobilelistResponse.jingdong_pop_order_getmobilelist_responce.result.message);
                return CreateResponse<Dictionary<string, value>>(true, popOrderGetmobilelistResponse.jingdong_pop_order_getmobilelist_responce.result.data, "");
            }
            catch (Exception ex)
            {
                return CreateResponse<Dictionary<string, value>>(false, ex.Message);
            }
        }

    }
}

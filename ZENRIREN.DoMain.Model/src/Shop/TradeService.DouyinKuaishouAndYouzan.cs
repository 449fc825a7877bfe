/*
 * Wraps calls to several shop platforms' order APIs (listing, detail, decryption of sensitive
 * fields and shipping) behind methods that all return a Response or Response<T>. The DouYin and
 * KuaiShou methods build a typed request, send it through DouYinHttpClient or
 * KuaiShouHttpClient.DoExecute, and turn the response code into success or failure. The YouZan, YL
 * and Pdd methods instead post a string dictionary through ApiClientHttp and decode the returned
 * text with ConfusionHelper before checking it. Every public method catches exceptions, logs most
 * of them, and returns a failed Response with a message, so callers only need to check the result
 * flag.
 */
using log4net;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using ZENRIREN.DoMain.Infrastructure.Domain;
using ZENRIREN.DoMain.Infrastructure.Response;
using ZENRIREN.DoMain.Infrastructure.Services;
using ZENRIREN.DoMain.Model.douyin;
using ZENRIREN.DoMain.Model.HttpClientService;
using ZENRIREN.DoMain.Model.kuaishou;
using ZENRIREN.DoMain.Model.Models;
using ZENRIREN.DoMain.Model.Utility;
using ZENRIREN.Utility;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Web;

namespace ZENRIREN.DoMain.Model.Shop
{
    public partial class TradeService : BaseService
    {
        /// <summary>
        /// 抖音订单敏感信息批量解密
        /// </summary>
        /// <param name="cipherInfos"></param>
        /// <param name="accessToken"></param>
        /// <returns></returns>
        public Response<List<Decrypt_Infos>> DouYinOrderBatchDecrypt(List<CipherInfos> cipherInfos, string accessToken)
        {
            try
            {
                // The request carries the caller's access token and cipher list unchanged;
                // DoExecute sends it and parses the reply into DouYinOrderBatchSensitivResponse.
                var request = new DouYinOrderBatchDecryptRequest
                {
                    AccessToken = accessToken,
                    CipherInfos = cipherInfos
                };
                var response = DouYinHttpClient.DoExecute<DouYinOrderBatchSensitivResponse>(request);
                // Any code other than 10000 is a failure, and the message is sub_code and sub_msg
                // joined with no separator, for example "isv.x" and "bad token" give "isv.xbad
                // token".
                if (response.code != 10000)
                {
                    return CreateResponse<List<Decrypt_Infos>>(false, $"{response.sub_code}{response.sub_msg}");
                }
                // A reply with code 10000 can still fail: a non-blank custom_err.err_msg is
                // returned as the failure message, so success needs both checks to pass.
                if (!String.IsNullOrWhiteSpace(response.data.custom_err.err_msg))
                {
                    return CreateResponse<List<Decrypt_Infos>>(false, response.data.custom_err.err_msg);
                }

                // On success the Data is the decrypt_infos list taken straight from the reply,
                // with an empty message.
                return CreateResponse<List<Decrypt_Infos>>(true, response.data.decrypt_infos, "");
            }
            catch (Exception ex)
            {
                // Every exception is logged with the text ErrorHelper builds and returned as a
                // failed Response, so nothing escapes to the caller.
                Logger.Error($"[TradeService.DouYinOrderBatchDecrypt]:{ErrorHelper.GetErrorMsg(ex)}");
                return CreateResponse<List<Decrypt_Infos>>(false, $"系统错误:{ex.Message}");
            }
        }

        /// <summary>
        /// 抖音订单单号敏感信息值传回
        /// </summary>
        public Response<List<Decrypt_Infos>> DouYinOrderBatchSensitive(List<CipherInfos> cipherInfos, string accessToken)
        {
            try
            {
                // Follows the same path as DouYinOrderBatchDecrypt and uses the same response type
                // and checks; only the request class differs, so a change to the error handling in
                // one method should be copied to the other.
                var request = new DouYinOrderBatchSensitiveRequest
                {
                    AccessToken = accessToken,
                    CipherInfos = cipherInfos
                };
                var response = DouYinHttpClient.DoExecute<DouYinOrderBatchSensitivResponse>(request);
                if (response.code != 10000)
                {
                    return CreateResponse<List<Decrypt_Infos>>(false, $"{response.sub_code}{response.sub_msg}");
                }
                if (!String.IsNullOrWhiteSpace(response.data.custom_err.err_msg))
                {
                    return CreateResponse<List<Decrypt_Infos>>(false, response.data.custom_err.err_msg);
                }

                return CreateResponse<List<Decrypt_Infos>>(true, response.data.decrypt_infos, "");
            }
            catch (Exception ex)
            {
                Logger.Error($"[TradeService.DouYinOrderBatchSensitive]:{ErrorHelper.GetErrorMsg(ex)}");
                return CreateResponse<List<Decrypt_Infos>>(false, $"系统错误:{ex.Message}");
            }
        }

        /// <summary>
        /// 获取抖音订单列表
        /// </summary>
        /// <param name="accessToken"></param>
        /// <param name="createTime"></param>
        /// <param name="endTime"></param>
        /// <param name="page"></param>
        /// <param name="size"></param>
        /// <param name="orderBy"></param>
        /// <param name="mainStatus"></param>
        /// <param name="status"></param>
        /// <returns></returns>
        public Response<DyData> GetDouYinSearchList(string accessToken, string createTime, string endTime, string page, string size, string orderBy, string mainStatus, string status = "1")
        {
            try
            {
                // All paging and time values are strings passed through without parsing; IsDesc is
                // always "1", and OrderStatus is "1" when the caller omits status.
                var request = new DouYinSearchListRequest()
                {
                    OrderStatus = status,
                    OrderBy = orderBy,
                    AccessToken = accessToken,
                    StartTime = createTime,
                    EndTime = endTime,
                    Page = page,
                    Size = size,
                    MainStatus = mainStatus,
                    IsDesc = "1"
                };

                var response = DouYinHttpClient.DoExecute<DouYinSearchListResponse>(request);
                // A null from DoExecute is reported as a failure asking the user to retry, before
                // code is read.
                if (response == null)
                {
                    return CreateResponse<DyData>(false, "获取抖音订单结果为空，请重新尝试");
                }
                // Same rule as the batch methods: a code other than 10000 fails with sub_code and
                // sub_msg joined.
                if (response.code != 10000)
                {
                    return CreateResponse<DyData>(false, $"{response.sub_code}{response.sub_msg}");
                }

                return CreateResponse<DyData>(true, response.data, "");
            }
            catch (Exception ex)
            {
                Logger.Error($"[TradeService.GetDouYinSearchList]:{ErrorHelper.GetErrorMsg(ex)}");
                return CreateResponse<DyData>(false, $"系统错误:{ex.Message}");
            }
        }

        /// <summary>
        /// 获取快手订单列表
        /// </summary>
        public Response<KuaiShouOrderListData> GetKuaiShouOrderCursorList(string accessToken, DateTime beginTime, DateTime endTime, int orderViewStatus, string cursor, int pageSize = 50, int? queryType = 1, int? sort = 1)
        {
            try
            {
                // Both DateTimes become millisecond timestamps through ToKuaiShouUnixMilliseconds,
                // and the cursor string is passed through as given; pageSize defaults to 50, and
                // queryType and sort default to 1 but may be passed as null.
                var response = KuaiShouHttpClient.DoExecute<KuaiShouOrderCursorListResponse>(new KuaiShouOrderCursorListRequest()
                {
                    AccessToken = accessToken,
                    BeginTime = ToKuaiShouUnixMilliseconds(beginTime),
                    EndTime = ToKuaiShouUnixMilliseconds(endTime),
                    OrderViewStatus = orderViewStatus,
                    Cursor = cursor,
                    PageSize = pageSize,
                    QueryType = queryType,
                    Sort = sort
                });
                if (response == null)
                {
                    return CreateResponse<KuaiShouOrderListData>(false, "获取快手订单列表结果为空，请重新尝试");
                }
                // Whether a call succeeded is decided by the response's IsSuccess; the failure
                // text comes from GetKuaiShouErrorMessage, which picks the first non-blank message
                // field.
                if (!response.IsSuccess)
                {
                    return CreateResponse<KuaiShouOrderListData>(false, GetKuaiShouErrorMessage(response));
                }

                return CreateResponse<KuaiShouOrderListData>(true, response.Data, "");
            }
            catch (Exception ex)
            {
                Logger.Error($"[TradeService.GetKuaiShouOrderCursorList]:{ErrorHelper.GetErrorMsg(ex)}");
                return CreateResponse<KuaiShouOrderListData>(false, $"系统错误:{ex.Message}");
            }
        }

        /// <summary>
        /// 获取快手订单详情
        /// </summary>
        public Response<KuaiShouOrderDetail> GetKuaiShouOrderDetail(string accessToken, long oid)
        {
            try
            {
                // Fetches one order by its numeric oid and returns the response's Data as the
                // order detail, using the same null, IsSuccess and exception handling as the list
                // call.
                var response = KuaiShouHttpClient.DoExecute<KuaiShouOrderDetailResponse>(new KuaiShouOrderDetailRequest()
                {
                    AccessToken = accessToken,
                    Oid = oid
                });
                if (response == null)
                {
                    return CreateResponse<KuaiShouOrderDetail>(false, "获取快手订单详情结果为空，请重新尝试");
                }
                if (!response.IsSuccess)
                {
                    return CreateResponse<KuaiShouOrderDetail>(false, GetKuaiShouErrorMessage(response));
                }

                return CreateResponse<KuaiShouOrderDetail>(true, response.Data, "");
            }
            catch (Exception ex)
            {
                Logger.Error($"[TradeService.GetKuaiShouOrderDetail]:{ErrorHelper.GetErrorMsg(ex)}");
                return CreateResponse<KuaiShouOrderDetail>(false, $"系统错误:{ex.Message}");
            }
        }

        /// <summary>
        /// 快手订单信息密文批量解密
        /// </summary>
        public Response<List<KuaiShouDecryptResultMetaInfo>> KuaiShouOrderDecryptBatch(string accessToken, List<KuaiShouDecryptBaseMetaInfo> batchDecryptList)
        {
            try
            {
                // The decrypted values come from BatchDecryptResultList rather than a Data
                // property, so a success carries that list as the reply gives it.
                var response = KuaiShouHttpClient.DoExecute<KuaiShouOrderDecryptBatchResponse>(new KuaiShouOrderDecryptBatchRequest()
                {
                    AccessToken = accessToken,
                    BatchDecryptList = batchDecryptList
                });
                if (response == null)
                {
                    return CreateResponse<List<KuaiShouDecryptResultMetaInfo>>(false, "快手订单解密结果为空，请重新尝试");
                }
                if (!response.IsSuccess)
                {
                    return CreateResponse<List<KuaiShouDecryptResultMetaInfo>>(false, GetKuaiShouErrorMessage(response));
                }

                return CreateResponse<List<KuaiShouDecryptResultMetaInfo>>(true, response.BatchDecryptResultList, "");
            }
            catch (Exception ex)
            {
                Logger.Error($"[TradeService.KuaiShouOrderDecryptBatch]:{ErrorHelper.GetErrorMsg(ex)}");
                return CreateResponse<List<KuaiShouDecryptResultMetaInfo>>(false, $"系统错误:{ex.Message}");
            }
        }

        /// <summary>
        /// 快手检索密文批量获取明文
        /// </summary>
        public Response<List<KuaiShouIndexResultData>> KuaiShouOrderSearchIndexBatch(string accessToken, List<KuaiShouIndexParamData> indexParamList)
        {
            try
            {
                // Same flow as the batch decrypt, but the result list is read from
                // IndexResultList.
                var response = KuaiShouHttpClient.DoExecute<KuaiShouOrderSearchIndexBatchResponse>(new KuaiShouOrderSearchIndexBatchRequest()
                {
                    AccessToken = accessToken,
                    IndexParamList = indexParamList
                });
                if (response == null)
                {
                    return CreateResponse<List<KuaiShouIndexResultData>>(false, "快手订单检索密文结果为空，请重新尝试");
                }
                if (!response.IsSuccess)
                {
                    return CreateResponse<List<KuaiShouIndexResultData>>(false, GetKuaiShouErrorMessage(response));
                }

                return CreateResponse<List<KuaiShouIndexResultData>>(true, response.IndexResultList, "");
            }
            catch (Exception ex)
            {
                Logger.Error($"[TradeService.KuaiShouOrderSearchIndexBatch]:{ErrorHelper.GetErrorMsg(ex)}");
                return CreateResponse<List<KuaiShouIndexResultData>>(false, $"系统错误:{ex.Message}");
            }
        }

        /// <summary>
        /// 快手订单发货
        /// </summary>
        /// <param name="accessToken"></param>
        /// <param name="orderId"></param>
        /// <param name="expressCode"></param>
        /// <param name="expressNo"></param>
        /// <returns></returns>
        public Response KuaiShouSellerOrderGoodsDeliver(string accessToken, long orderId, int expressCode, string expressNo)
        {
            try
            {
                // Shipping returns a Response with no data: success only means IsSuccess was true,
                // and failures carry the chosen error text.
                var response = KuaiShouHttpClient.DoExecute<KuaiShouSellerOrderGoodsDeliverResponse>(new KuaiShouSellerOrderGoodsDeliverRequest
                {
                    AccessToken = accessToken,
                    OrderId = orderId,
                    ExpressCode = expressCode,
                    ExpressNo = expressNo
                });
                if (response == null)
                {
                    return CreateResponse(false, "快手发货结果为空，请重新尝试");
                }
                if (!response.IsSuccess)
                {
                    return CreateResponse(false, GetKuaiShouErrorMessage(response));
                }
                return CreateResponse(true, "");
            }
            catch (Exception ex)
            {
                Logger.Error($"[TradeService.KuaiShouSellerOrderGoodsDeliver]:{ErrorHelper.GetErrorMsg(ex)}");
                return CreateResponse(false, $"系统错误:{ex.Message}");
            }
        }

        /// <summary>
        /// Converts a DateTime to whole milliseconds since 1970-01-01 UTC, the form the KuaiShou
        /// list request takes for its time range.
        /// </summary>
        private static long ToKuaiShouUnixMilliseconds(DateTime time)
        {
            // ToUniversalTime treats Local and Unspecified values as local time and leaves Utc
            // values as they are. The subtraction ignores Kind, and the cast drops fractional
            // milliseconds. For example, 1970-01-01 00:00:01.5 UTC gives 1000.
            return (long)(time.ToUniversalTime() - new DateTime(1970, 1, 1)).TotalMilliseconds;
        }

        /// <summary>
        /// Picks one error text from a failed KuaiShou response by a fixed priority: SubMsg (with
        /// SubCode), then ErrorMsg, then Message, then Msg, then a generic text with Code.
        /// </summary>
        private static string GetKuaiShouErrorMessage(KuaiShouResponse response)
        {
            if (response == null)
            {
                return "快手接口响应为空";
            }

            // SubCode is used only when SubMsg is non-blank, and the two are joined with no
            // separator; a blank SubMsg skips both even if SubCode is set.
            if (!string.IsNullOrWhiteSpace(response.SubMsg))
            {
                return $"{response.SubCode}{response.SubMsg}";
            }
            if (!string.IsNullOrWhiteSpace(response.ErrorMsg))
            {
                return response.ErrorMsg;
            }
            if (!string.IsNullOrWhiteSpace(response.Message))
            {
                return response.Message;
            }
            if (!string.IsNullOrWhiteSpace(response.Msg))
            {
                return response.Msg;
            }

            // Reached when all four text fields are null or whitespace, so the numeric Code is the
            // only detail left.
            return $"快手接口调用失败:{response.Code}";
        }

        /// <summary>
        /// Posts the YouZan trade list query for one shop and a creation-time window, then decodes
        /// the reply into YouZanTradeListResult; the page is chosen by pageIndex and pageSize.
        /// </summary>
        public Response<YouZanTradeListResult> GetYouZanTrades(BaseShop baseShop, DateTime startCreated, DateTime endCreated, int pageIndex, int pageSize, string status)
        {
            try
            {
                // Numbers are formatted with the invariant culture and the two dates with
                // DATE_TIME_FORMAT, so the values do not change with the machine's locale; a null
                // SessionKey or status is sent as an empty string.
                var data = new Dictionary<string, string>
                {
                    { "token", AppStatusService.Account.Token },
                    { "seller_id", baseShop.SellerIdV2.ToString(CultureInfo.InvariantCulture) },
                    { "access_token", baseShop.SessionKey ?? "" },
                    { "start_created", startCreated.ToString(DATE_TIME_FORMAT) },
                    { "end_created", endCreated.ToString(DATE_TIME_FORMAT) },
                    { "page_no", pageIndex.ToString(CultureInfo.InvariantCulture) },
                    { "page_size", pageSize.ToString(CultureInfo.InvariantCulture) },
                    { "status", status ?? "" }
                };

                var result = ApiClientHttp.PostString("youzan/get_trade_list_v4", data);
                // A transport-level failure reported by ApiClientHttp returns its Msg before the
                // body is looked at.
                if (!result.Result)
                {
                    return CreateResponse<YouZanTradeListResult>(false, result.Msg);
                }
                // An empty or whitespace body is treated as success; the (string)null cast selects
                // the message-only overload, so no data object is passed.
                if (string.IsNullOrWhiteSpace(result.Data))
                {
                    return CreateResponse<YouZanTradeListResult>(true, (string)null);
                }

                // The body is decoded by ConfusionHelper.UnConfusion into the result type; a null
                // result means nothing usable came back.
                var payload = ConfusionHelper.UnConfusion<YouZanTradeListResult>(result.Data);
                if (payload == null)
                {
                    return CreateResponse<YouZanTradeListResult>(false, "未查到有赞订单数据");
                }
                // A decoded payload can still report failure through its success flag, in which
                // case its own message is returned.
                if (!payload.success)
                {
                    return CreateResponse<YouZanTradeListResult>(false, payload.message);
                }

                return CreateResponse<YouZanTradeListResult>(true, payload, "");
            }
            catch (AggregateException ex)
            {
                // AggregateException has to be caught before Exception, because C# requires the
                // more specific catch to come first; its log text is built by ErrorHelper, while
                // the general catch logs the whole exception.
                Logger.Error($"[TradeService.AggregateException.GetYouZanTrades]:{ErrorHelper.GetErrorMsg(ex)}");
                return CreateResponse<YouZanTradeListResult>(false, "系统错误:" + ex.Message);
            }
            catch (Exception ex)
            {
                Logger.Error($"[TradeService.GetYouZanTrades]:{ex}");
                return CreateResponse<YouZanTradeListResult>(false, "系统错误:" + ex.Message);
            }
        }

        /// <summary>
        /// Reads one YouZan trade by number and returns only full_order_info from the decoded
        /// YouZanTradeDetailResult.
        /// </summary>
        public Response<YouZanFullOrderInfo> GetYouZanTrade(BaseShop baseShop, string tradeNo)
        {
            try
            {
                // Uses the same token, seller id and access token fields as the list call, with
                // the trade number sent as tid.
                var data = new Dictionary<string, string>
                {
                    { "token", AppStatusService.Account.Token },
                    { "seller_id", baseShop.SellerIdV2.ToString(CultureInfo.InvariantCulture) },
                    { "access_token", baseShop.SessionKey ?? "" },
                    { "tid", tradeNo }
                };

                var result = ApiClientHttp.PostString("youzan/get_trade_detail_v2", data);
                if (!result.Result)
                {
                    return CreateResponse<YouZanFullOrderInfo>(false, result.Msg);
                }
                if (string.IsNullOrWhiteSpace(result.Data))
                {
                    return CreateResponse<YouZanFullOrderInfo>(true, (string)null);
                }

                var payload = ConfusionHelper.UnConfusion<YouZanTradeDetailResult>(result.Data);
                if (payload == null)
                {
                    return CreateResponse<YouZanFullOrderInfo>(false, "未查到有赞订单详情");
                }
                if (!payload.success)
                {
                    return CreateResponse<YouZanFullOrderInfo>(false, payload.message);
                }

                // A successful payload whose data is null gives success with null Data, so callers
                // must check Data as well as the flag.
                return CreateResponse<YouZanFullOrderInfo>(true, payload.data == null ? null : payload.data.full_order_info, "");
            }
            catch (AggregateException ex)
            {
                Logger.Error($"[TradeService.AggregateException.GetYouZanTrade]:{ErrorHelper.GetErrorMsg(ex)}");
                return CreateResponse<YouZanFullOrderInfo>(false, "系统错误:" + ex.Message);
            }
            catch (Exception ex)
            {
                Logger.Error($"[TradeService.GetYouZanTrade]:{ex}");
                return CreateResponse<YouZanFullOrderInfo>(false, "系统错误:" + ex.Message);
            }
        }

        /// <summary>
        /// Sends a YouZan shipment: tradeNo as tid, waybillNo as out_sid and logisticsCode as
        /// company_code, with a null waybill or code sent as an empty string.
        /// </summary>
        public Response<YouZanDeliveryResponse> YouZanTradeDeliver(BaseShop baseShop, string tradeNo, string logisticsCode, string waybillNo)
        {
            try
            {
                var data = new Dictionary<string, string>
                {
                    { "token", AppStatusService.Account.Token },
                    { "seller_id", baseShop.SellerIdV2.ToString(CultureInfo.InvariantCulture) },
                    { "access_token", baseShop.SessionKey ?? "" },
                    { "tid", tradeNo },
                    { "out_sid", waybillNo ?? "" },
                    { "company_code", logisticsCode ?? "" }
                };

                var result = ApiClientHttp.PostString("youzan/trade_deliver_v3", data);
                if (!result.Result)
                {
                    return CreateResponse<YouZanDeliveryResponse>(false, result.Msg);
                }
                if (string.IsNullOrWhiteSpace(result.Data))
                {
                    // An empty body after a transport success is treated as delivered, and a
                    // success response is built locally so callers always receive a
                    // YouZanDeliveryResponse object.
                    return CreateResponse<YouZanDeliveryResponse>(true, new YouZanDeliveryResponse { success = true, message = "发货成功" }, "");
                }

                var payload = ConfusionHelper.UnConfusion<YouZanDeliveryResponse>(result.Data);
                if (payload == null)
                {
                    return CreateResponse<YouZanDeliveryResponse>(false, "有赞发货结果为空");
                }

                // The decoded success flag decides the result; a failure returns only
                // payload.message and not the payload itself.
                return payload.success
                    ? CreateResponse<YouZanDeliveryResponse>(true, payload, "")
                    : CreateResponse<YouZanDeliveryResponse>(false, payload.message);
            }
            catch (AggregateException ex)
            {
                Logger.Error($"[TradeService.AggregateException.YouZanTradeDeliver]:{ErrorHelper.GetErrorMsg(ex)}");
                return CreateResponse<YouZanDeliveryResponse>(false, "系统错误:" + ex.Message);
            }
            catch (Exception ex)
            {
                Logger.Error($"[TradeService.YouZanTradeDeliver]:{ex}");
                return CreateResponse<YouZanDeliveryResponse>(false, "系统错误:" + ex.Message);
            }
        }

        /// <summary>
        /// Decodes the text with ConfusionHelper.UnConfusion, then deserializes the JSON into
        /// YLResult; NullValueHandling.Ignore skips JSON nulls, so properties keep their initial
        /// values instead of being set to null.
        /// </summary>
        private YLResult ConvertJsonToResultResponse(string zipJson)
        {
            var result = JsonConvert.DeserializeObject<YLResult>(ConfusionHelper.UnConfusion(zipJson), new JsonSerializerSettings
            {
                NullValueHandling = NullValueHandling.Ignore
            });
            return result;
        }

        /// <summary>
        /// Same decoding as ConvertJsonToResultResponse, but the target type is FullResult, which
        /// GetYLTrade uses.
        /// </summary>
        private FullResult ConvertJsonToFullResultResponse(string zipJson)
        {
            var result = JsonConvert.DeserializeObject<FullResult>(ConfusionHelper.UnConfusion(zipJson), new JsonSerializerSettings
            {
                NullValueHandling = NullValueHandling.Ignore
            });
            return result;
        }

        /// <summary>
        /// Lists YL trades created between stDate and edDate, one page at a time; fields defaults
        /// to "tid", so a caller wanting more data must name the fields.
        /// </summary>
        public Response<YLResult> GetYLTrades(string secrect, string stDate, string edDate, int index, int count, string fields = "tid")
        {
            try
            {
                // TempToken is read once and used for both key arguments of the outer encryption,
                // once reversed and once as it is.
                var token_temp = AppStatusService.Account.TempToken;

                // secrect解密，反过来加密传入
                string _secret1 = Cryp.AesDecrypt(secrect, UserIdHelper.Ati.Substring(0, 16), UserIdHelper.Ati.Substring(16));
                // The secret is decrypted and then re-encrypted to hex with the same two key
                // parts: the first 16 characters of Ati, and the rest of Ati. That hex string, the
                // full Ati and the server-time timestamp are joined with commas. Ati must be at
                // least 16 characters long, or Substring throws and the general catch returns a
                // failure.
                var plain_text = $"{Cryp.AesEncryptHex(_secret1, UserIdHelper.Ati.Substring(0, 16), UserIdHelper.Ati.Substring(16))},{UserIdHelper.Ati},{TimeParse.ToTimeStamp(TimeService.ServerTime)}";
                // client_key is the comma-joined text encrypted to hex using the reversed
                // TempToken and the TempToken; because the timestamp is part of it, the key
                // differs from one call to the next.
                string client_key = Cryp.AesEncryptHex(plain_text, TextHandle.ReverseString(token_temp), token_temp);

                var dic = new Dictionary<string, string>()
                {
                    //必填字段
                    { "page_no", index.ToString(CultureInfo.InvariantCulture)},          //页码
                    { "page_size", count.ToString(CultureInfo.InvariantCulture)},          //大小
                    { "use_has_next", "false"},           //使用has_next分页可以提高翻页速度，开启这个按钮后以下字段会失效page_no、整体商家实收金额(total_trade_amount)、每种退款原因的订单数量(refund_reason_order_num)
                    { "start_created", stDate},           //开始时间(下单时间起点)
                    { "end_created", edDate},             //结束时间(下单时间终点)
                    { "fields", fields},                  //要查询的字段列表，与返回数据的字段名对应，多字段之间以英文逗号分隔。tid_str返回订单的字符串形式
                    //通用
                    { "token", AppStatusService.Account.Token },   //免登令牌
                    { "client_key", client_key }          //密文
                };

                // When Rsp is "fail", Data holds the error text and is returned as the message;
                // any other Rsp value goes on to decoding.
                var response = ApiClientHttp.PostV2String("wdwd_v2/trdes_sold_get", dic);
                if (response.Rsp.Equals("fail"))
                    return CreateResponse<YLResult>(false, response.Data);

                // A null after decoding gives a failure, and any exception from decoding or JSON
                // parsing is handled by the catch blocks below.
                YLResult ylresult = ConvertJsonToResultResponse(response.Data);
                if (ylresult == null)
                {
                    return CreateResponse<YLResult>(false, "解析对象是空的");
                }

                return CreateResponse<YLResult>(true, ylresult, "");
            }
            catch (AggregateException ex)
            {
                // The AggregateException path does not log; it returns the ErrorHelper text tagged
                // "(1)", while the general path logs and tags "(2)", so the tag shows which catch
                // handled the error.
                string msg = ErrorHelper.GetErrorMsg(ex);
                return CreateResponse<YLResult>(false, $"系统错误(1):{msg}");
            }
            catch (Exception ex)
            {
                Logger.Error($"[ShopService.GetYLTrades]:{ex}");
                return CreateResponse<YLResult>(false, $"系统错误(2):{ex.Message}");
            }
        }

        /// <summary>
        /// Fetches one YL trade by tid with a fixed list of fields. It builds client_key in the
        /// same way as GetYLTrades, so any change to that key must be made in both methods.
        /// </summary>
        public Response<FullResult> GetYLTrade(string secrect, string tid)
        {
            try
            {
                var token_temp = AppStatusService.Account.TempToken;

                // secrect解密，反过来加密传入
                string _secret1 = Cryp.AesDecrypt(secrect, UserIdHelper.Ati.Substring(0, 16), UserIdHelper.Ati.Substring(16));
                var plain_text = $"{Cryp.AesEncryptHex(_secret1, UserIdHelper.Ati.Substring(0, 16), UserIdHelper.Ati.Substring(16))},{UserIdHelper.Ati},{TimeParse.ToTimeStamp(TimeService.ServerTime)}";
                // Same two-layer key as in GetYLTrades: the re-encrypted secret, Ati and the
                // server timestamp, encrypted with the reversed TempToken and the TempToken.
                string client_key = Cryp.AesEncryptHex(plain_text, TextHandle.ReverseString(token_temp), token_temp);

                var dic = new Dictionary<string, string>()
                {
                    { "tid", tid},          //订单号
                    { "fields", "tid,buyer_memo,cancel_time,close_time,consign_time,created,end_time,has_refund,items_num,modified,order_items,pic_path,receiver,shipping_fee,shippings,status,supplier_memo,title,total_goods_fee,total_items_fee,total_trade_fee,trade_adjust_price,trade_type,payments,refund,invoice" },
                    //通用
                    { "token", AppStatusService.Account.Token },   //免登令牌
                    { "client_key", client_key }          //密文
                };

                // The "fail" check and the return of Data as the message work as in GetYLTrades;
                // the decoding goes through ConvertJsonToFullResultResponse.
                var response = ApiClientHttp.PostV2String("wdwd_v2/trde_full_info_get", dic);
                if (response.Rsp.Equals("fail"))
                    return CreateResponse<FullResult>(false, response.Data);

                FullResult ylresult = ConvertJsonToFullResultResponse(response.Data);
                if (ylresult == null)
                {
                    return CreateResponse<FullResult>(false, "解析对象是空的");
                }

                return CreateResponse<FullResult>(true, ylresult, "");
            }
            catch (AggregateException ex)
            {
                string msg = ErrorHelper.GetErrorMsg(ex);
                return CreateResponse<FullResult>(false, $"系统错误(1):{msg}");
            }
            catch (Exception ex)
            {
                Logger.Error($"[ShopService.GetYLTrades]:{ex}");
                return CreateResponse<FullResult>(false, $"系统错误(2):{ex.Message}");
            }
        }

        /// <summary>
        /// Asks the Pdd service whether the given number is a virtual number for the order; the
        /// Data flag is the answer, while the success flag only reports whether the call worked.
        /// </summary>
        public Response<bool> PddOpenVirtualNumberCheckRequest(BaseShop baseShop, string orderSn, string mobile)
        {
            try
            {
                var data = new Dictionary<string, string>
                {
                    { "access_token", baseShop.SessionKey },
                    { "order_sn", orderSn },
                    { "virtual_number", mobile }, //开放号码
                };
                // The third argument is an empty dictionary; a transport failure returns its Msg
                // at once.
                var result = ApiClientHttp.PostPddString("open_virtual_number_v2", data, new Dictionary<string, string>());
                if (!result.Result)
                {
                    return CreateResponse<bool>(false, result.Msg);
                }
                var pddResult = ConfusionHelper.Deserialize<PddOpenVirtualNumberCheckResponse>(result.Data);
                // Both nested levels are checked before _virtual is read, so a reply without them
                // does not throw.
                if (pddResult.open_virtual_number_check_response != null && pddResult.open_virtual_number_check_response.result != null)
                {
                    return CreateResponse<bool>(true, pddResult.open_virtual_number_check_response.result._virtual, "");
                }
                // A reply without a result is reported as success with false, so callers cannot
                // tell "not virtual" from "no result".
                return CreateResponse<bool>(true, false, "");
            }
            catch (AggregateException ex)
            {
                // Failures are logged under the method name and returned with the exception
                // message; the AggregateException catch must stay before the general one.
                Logger.Error($"[TradeService.AggregateException.PddOpenVirtualNumberCheckRequest]:{ErrorHelper.GetErrorMsg(ex)}");
                return CreateResponse<bool>(false, $"系统错误:{ex.Message}");
            }
            catch (Exception ex)
            {
                Logger.Error($"[TradeService.PddOpenVirtualNumberCheckRequest]:{ex}");
                return CreateResponse<bool>(false, $"系统错误:{ex.Message}");
            }
        }
    }
}

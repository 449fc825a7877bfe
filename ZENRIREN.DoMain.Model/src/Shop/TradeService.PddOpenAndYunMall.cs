/*
 * Wraps outbound calls for two order sources. The first is the PDD open API: waybill type report,
 * pre-shipment logistics check, batch decryption of order fields, and a generic JSON call through
 * PostPinduoduo. The second is the YunMall client, which handles order detail, order lists and
 * secret decryption. Most PDD methods put access_token from baseShop.SessionKey and their
 * parameters into a string dictionary, add the X-PDD-Pati and X-PDD-PageCode context headers, post
 * through ApiClientHttp and deserialize the raw reply into a typed result. Each method catches
 * exceptions and returns a failed Response with a 系统错误 message instead of throwing. A failure flag
 * reported by a call becomes a failed Response carrying that call's message.
 */
using log4net;
using Newtonsoft.Json;
using ZENRIREN.DoMain.Infrastructure.Domain;
using ZENRIREN.DoMain.Infrastructure.Response;
using ZENRIREN.DoMain.Infrastructure.Services;
using ZENRIREN.DoMain.Model.HttpClientService;
using ZENRIREN.DoMain.Model.Models;
using ZENRIREN.DoMain.Model.mall;
using Data = ZENRIREN.DoMain.Model.mall.Data;
using ZENRIREN.DoMain.Model.pdd;
using ZENRIREN.Utility;
using System;
using System.Collections.Generic;
using System.Reflection;

namespace ZENRIREN.DoMain.Model.Shop
{
    public partial class TradeService : BaseService
    {
        /// <summary>
        /// The logger is named after the declaring type found by reflection, so log entries from
        /// every method here appear under TradeService.
        /// </summary>
        private static readonly ILog Logger = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// 电子面单业务类型获取
        /// </summary>
        /// <param name="baseShop">店铺</param>
        /// <param name="orderSnList">订单列表</param>
        /// <param name="waybillType">电子面单类型</param>
        /// <param name="ati">上下文标识</param>
        /// <param name="pageCode">页面相关编码</param>
        /// <returns></returns>
        public Response<PddOpenWaybillTypeResponse> PddOpenWaybillTypeReport(BaseShop baseShop,List<string> orderSnList,string waybillType,string ati,string pageCode)
        {
            // Any exception from building the parameters, the HTTP call or deserializing becomes a
            // failed Response below, so callers never see it thrown; a null baseShop fails the
            // same way.
            try
            {
                // order_sn_list is sent as a JSON array string, for example ["a","b"] for two
                // orders, because every value in this form dictionary must be a string.
                Dictionary<string, string> dictionary = new Dictionary<string, string>()
                {
                    { "access_token",baseShop.SessionKey },
                    { "order_sn_list",JsonConvert.SerializeObject(orderSnList)},
                    { "waybill_type" ,waybillType}
                };
                // ati and pageCode are forwarded unchanged as context headers; both decrypt
                // methods below send the same pair.
                Dictionary<string, string> diciHeader = new Dictionary<string, string>()
                {
                    { "X-PDD-Pati",ati},
                    { "X-PDD-PageCode",pageCode}
                };
                // The first argument names the remote method; the result carries a Result flag, a
                // Msg and the raw reply in Data.
                ApiResult<string> data = ApiClientHttp.PostPddString("waybill_type_report_v2", dictionary, diciHeader);
                // When Result is false, Msg becomes the failure text and Data is never read.
                if (!data.Result)
                {
                    return CreateResponse<PddOpenWaybillTypeResponse>(false, data.Msg);
                }
                // The raw reply is deserialized whole and returned as success without any check of
                // its contents.
                PddOpenWaybillTypeResponse result = ConfusionHelper.Deserialize<PddOpenWaybillTypeResponse>(data.Data);
                return CreateResponse<PddOpenWaybillTypeResponse>(true, result);
            }
            catch (AggregateException aex)
            {
                // AggregateException is caught before Exception, so wrapped failures are logged
                // through ErrorHelper.GetErrorMsg, while the returned text uses only the outer
                // Message.
                Logger.Error(string.Format("[TradeService.AggregateException.PddOpenWaybillTypeReport]:{0}", ErrorHelper.GetErrorMsg(aex)));
                return CreateResponse<PddOpenWaybillTypeResponse>(false, string.Format("系统错误:{0}", aex.Message));
            }
            catch (Exception ex)
            {
                // Other exceptions are logged with ToString, which includes the stack trace.
                Logger.Error(string.Format("[TradeService.PddOpenWaybillTypeReport]:{0}", ex.ToString()));
                return CreateResponse<PddOpenWaybillTypeResponse>(false, string.Format("系统错误:{0}", ex.Message));
            }
        }

        /// <summary>
        /// 物流发货前校验
        /// </summary>
        /// <param name="baseShop">店铺</param>
        /// <param name="orderSn">订单号</param>
        /// <param name="shipCode">快递公司编码</param>
        /// <param name="trackingNumber">运单号</param>
        /// <returns></returns>
        public Response<Logistics_Pre_Check_Response> PddOpenLogisticsPreCheck(BaseShop baseShop, string orderSn,string shipCode,string trackingNumber)
        {
            try
            {
                // All four values are sent as plain strings, exactly as the caller passed them.
                Dictionary<string, string> dictionary = new Dictionary<string, string>()
                {
                    { "access_token",baseShop.SessionKey },
                    { "order_sn",orderSn},
                    { "ship_code" ,shipCode},
                    {"tracking_number",trackingNumber }
                };
                // This call sends an empty header dictionary instead of the context headers used
                // by the report and decrypt calls.
                ApiResult<string> data = ApiClientHttp.PostPddString("open_logistics_pre_check_v2", dictionary,new Dictionary<string, string>());
                if (!data.Result)
                {
                    return CreateResponse<Logistics_Pre_Check_Response>(false, data.Msg);
                }
                // The reply wraps the result in an outer object, and only its
                // logistics_pre_check_response member is handed back to the caller.
                LogisticsPreCheckResult result = ConfusionHelper.Deserialize<LogisticsPreCheckResult>(data.Data);
                return CreateResponse<Logistics_Pre_Check_Response>(true, result.logistics_pre_check_response);
            }
            catch (AggregateException aex)
            {
                Logger.Error(string.Format("[TradeService.AggregateException.PddOpenLogisticsPreCheck]:{0}", ErrorHelper.GetErrorMsg(aex)));
                return CreateResponse<Logistics_Pre_Check_Response>(false, string.Format("系统错误:{0}", aex.Message));
            }
            catch (Exception ex)
            {
                Logger.Error(string.Format("[TradeService.PddOpenLogisticsPreCheck]:{0}", ex.ToString()));
                return CreateResponse<Logistics_Pre_Check_Response>(false, string.Format("系统错误:{0}", ex.Message));
            }
        }

        /// <summary>
        /// 获得解密后的订单
        /// </summary>
        /// <param name="baseShop">店铺</param>
        /// <param name="encryptedData">需要解密的字符串</param>
        /// <param name="tradeNo">订单号用来设置返回值dataTag</param>
        /// <param name="ati">上下文标识</param>
        /// <param name="pageCode">页面相关编码</param>
        /// <returns>解密结果列表</returns>
        public Response<List<DataDecryptList>> PddOpenDecryptBatch(BaseShop baseShop, string encryptedData, string tradeNo,
            string ati, string pageCode)
        {
            try
            {
                // Null, empty or whitespace-only input is rejected before any call, so no request
                // is sent for it.
                if (string.IsNullOrWhiteSpace(encryptedData))
                {
                    return CreateResponse<List<DataDecryptList>>(false, "解密数据不能是空的");
                }
                // A single entry is sent, tagged with tradeNo as DataTag, so the decrypted value
                // in the reply carries that order number.
                List<PddDecryptData> pddEncryids = new List<PddDecryptData>()
                {
                    new PddDecryptData(){ DataTag=tradeNo,EncryptedData=encryptedData}
                };
                // data_list is a JSON array string holding that one entry.
                Dictionary<string, string> dictionary = new Dictionary<string, string>()
                {
                    { "access_token",baseShop.SessionKey },
                    { "data_list",JsonConvert.SerializeObject(pddEncryids)}
                };
                Dictionary<string, string> diciHeader = new Dictionary<string, string>()
                {
                    { "X-PDD-Pati",ati},
                    { "X-PDD-PageCode",pageCode}
                };
                ApiResult<string> data = ApiClientHttp.PostPddString("pdd_open_decrypt_batch_v2", dictionary, diciHeader);
                if (!data.Result)
                {
                    return CreateResponse<List<DataDecryptList>>(false, data.Msg);
                }
                PddOpenDecryptBatchResponse result = ConfusionHelper.Deserialize<PddOpenDecryptBatchResponse>(data.Data);
                // A reply without open_decrypt_batch_response counts as a parse failure even
                // though the post itself succeeded.
                if (result.open_decrypt_batch_response == null)
                {
                    return CreateResponse<List<DataDecryptList>>(false, "解析订单失败");
                }
                // Only the data_decrypt_list part of the reply is returned.
                return CreateResponse<List<DataDecryptList>>(true, result.open_decrypt_batch_response.data_decrypt_list);
            }
            catch (AggregateException aex)
            {
                Logger.Error(string.Format("[TradeService.AggregateException.PddOpenDecryptBatch]:{0}", ErrorHelper.GetErrorMsg(aex)));
                return CreateResponse<List<DataDecryptList>>(false, string.Format("系统错误:{0}", aex.Message));
            }
            catch (Exception ex)
            {
                Logger.Error(string.Format("[TradeService.PddOpenDecryptBatch]:{0}", ex.ToString()));
                return CreateResponse<List<DataDecryptList>>(false, string.Format("系统错误:{0}", ex.Message));
            }
        }

        /// <summary>
        /// 统一调用api获取订单解密信息
        /// </summary>
        /// <param name="baseShop"></param>
        /// <param name="data"></param>
        /// <param name="orderSn"></param>
        /// <param name="pddEnum"></param>
        /// <param name="ati"></param>
        /// <param name="pageCode"></param>
        /// <returns></returns>
        public Response<OPLBResponse> PddOPLB(BaseShop baseShop, string data,string orderSn, PddEnum pddEnum, string ati, string pageCode)
        {
            try
            {
                // Here the context headers are added one by one. Unlike the other PDD methods, no
                // access_token is sent.
                Dictionary<string, string> diciHeader = new Dictionary<string, string>();
                diciHeader.Add("X-PDD-Pati", ati);
                diciHeader.Add("X-PDD-PageCode", pageCode);
                // long.Parse throws on an empty or non-numeric ShopIdent; the catch below turns
                // that into a failed Response.
                PddOplbRequest request = new PddOplbRequest()
                {
                    order_sn = orderSn,
                    mall_id = long.Parse(baseShop.ShopIdent),
                    data = data
                };
                // The whole request is serialized to JSON and posted through PostPinduoduo with
                // pddEnum passed through, and the reply comes back as a raw string.
                string s = ApiClientHttp.PostPinduoduo(Newtonsoft.Json.JsonConvert.SerializeObject(request), pddEnum, diciHeader);
                // Success here means only that posting and parsing did not throw; the parsed
                // OPLBResponse is returned as is, with no flag checked.
                OPLBResponse result = Newtonsoft.Json.JsonConvert.DeserializeObject<OPLBResponse>(s);

                return CreateResponse<OPLBResponse>(true, result);
            }
            catch (Exception ex)
            {
                // This method has only one catch, so an AggregateException is also logged here
                // through ToString rather than through ErrorHelper.
                Logger.Error(string.Format("[TradeService.PddOplbPhone]:{0}", ex.ToString()));
                return CreateResponse<OPLBResponse>(false, string.Format("系统错误:{0}", ex.Message));
            }
        }

        /// <summary>
        /// 获得解密后的订单
        /// </summary>
        /// <param name="baseShop"></param>
        /// <param name="trades"></param>
        /// <param name="ati"></param>
        /// <param name="pageCode"></param>
        /// <returns></returns>
        public Response<List<DataDecryptList>> PddOpenDecryptMaskBatch(BaseShop baseShop, List<PddTrade> trades,
            string ati, string pageCode)
        {
            try
            {
                // Only a null list is rejected; an empty list still makes a call, with data_list
                // sent as "[]".
                if (trades==null)
                {
                    return CreateResponse<List<DataDecryptList>>(false, "订单数据不能是空的");
                }
                List<PddDecryptData> decryptDatas = new List<PddDecryptData>();
                // Each trade adds three entries (phone, name and address), plus street when it is
                // not blank, all tagged with order_sn. Two trades with streets give 8 entries, so
                // several reply values share one DataTag.
                trades.ForEach(trade =>
                {
                    decryptDatas.Add(new PddDecryptData() { DataTag = trade.order_sn, EncryptedData = trade.receiver_phone });
                    decryptDatas.Add(new PddDecryptData() { DataTag = trade.order_sn, EncryptedData = trade.receiver_name });
                    decryptDatas.Add(new PddDecryptData() { DataTag = trade.order_sn, EncryptedData = trade.address });
                    if (!string.IsNullOrWhiteSpace(trade.street))
                    {
                        decryptDatas.Add(new PddDecryptData() { DataTag = trade.order_sn, EncryptedData = trade.street });
                    }
                });

                Dictionary<string, string> dictionary = new Dictionary<string, string>()
                {
                    { "access_token",baseShop.SessionKey },
                    { "data_list",JsonConvert.SerializeObject(decryptDatas)}
                };
                Dictionary<string, string> diciHeader = new Dictionary<string, string>()
                {
                    { "X-PDD-Pati",ati},
                    { "X-PDD-PageCode",pageCode}
                };
                // Same posting path and headers as PddOpenDecryptBatch, but sent to the mask
                // variant of the decrypt method.
                ApiResult<string> data = ApiClientHttp.PostPddString("pdd_open_decrypt_mask_batch_v2", dictionary, diciHeader);
                if (!data.Result)
                {
                    return CreateResponse<List<DataDecryptList>>(false, data.Msg);
                }
                PddOpenDecryptMaskBatchResponse result = ConfusionHelper.Deserialize<PddOpenDecryptMaskBatchResponse>(data.Data);
                // A reply without open_decrypt_mask_batch_response is reported as a parse failure.
                if (result.open_decrypt_mask_batch_response == null)
                {
                    return CreateResponse<List<DataDecryptList>>(false, "解析订单失败");
                }
                // Only the data_decrypt_list part of the reply is returned.
                return CreateResponse<List<DataDecryptList>>(true, result.open_decrypt_mask_batch_response.data_decrypt_list);
            }
            catch (AggregateException aex)
            {
                Logger.Error(string.Format("[TradeService.AggregateException.PddOpenDecryptMaskBatch]:{0}", ErrorHelper.GetErrorMsg(aex)));
                return CreateResponse<List<DataDecryptList>>(false, string.Format("系统错误:{0}", aex.Message));
            }
            catch (Exception ex)
            {
                Logger.Error(string.Format("[TradeService.PddOpenDecryptMaskBatch]:{0}", ex.ToString()));
                return CreateResponse<List<DataDecryptList>>(false, string.Format("系统错误:{0}", ex.Message));
            }
        }

        /// <summary>
        /// 获取云仓订单数据
        /// </summary>
        /// <param name="shopIdent"></param>
        /// <param name="tid"></param>
        /// <returns></returns>
        public Response<YunMallData> GetYunMallTrade(string shopIdent, string tid)
        {
            try
            {
                // shopIdent is sent as SaasId and tid as OrderNo, both unchanged.
                MallBusinessSearchOrderDetailRequest request = new MallBusinessSearchOrderDetailRequest()
                {
                    SaasId = shopIdent,
                    OrderNo=tid
                };
                // MallHttpClient.DoExecute sends the request and returns the reply as the named
                // response type.
                MallBusinessSearchOrderDetailResponse ordersResponse = ApiClientHttp.MallHttpClient.DoExecute<MallBusinessSearchOrderDetailResponse>(request);
                // A false success flag becomes a failed Response carrying the reply's msg.
                if (!ordersResponse.success)
                {
                    return CreateResponse<YunMallData>(false, ordersResponse.msg);
                }
                return CreateResponse<YunMallData>(true, ordersResponse.data);
            }
            catch (AggregateException aex)
            {
                // An AggregateException is flattened by ErrorHelper into a message tagged (1) and
                // is not logged. Other exceptions are logged and tagged (2), so the returned text
                // shows which path was taken.
                string errorMsg = ErrorHelper.GetErrorMsg(aex);
                return CreateResponse<YunMallData>(false, string.Format("系统错误(1):{0}", errorMsg));
            }
            catch (Exception ex)
            {
                Logger.Error(string.Format("[ShopService.GetYunMallTrades]:{0}", ex.ToString()));
                return CreateResponse<YunMallData>(false, string.Format("系统错误(2):{0}", ex.Message));
            }
        }

        /// <summary>
        /// 获取云仓订单数据
        /// </summary>
        /// <param name="shopIdent"></param>
        /// <param name="stDate"></param>
        /// <param name="edDate"></param>
        /// <param name="page"></param>
        /// <param name="pageSize"></param>
        /// <param name="status"></param>
        /// <returns></returns>
        public Response<Data> GetYunMallTrades(string shopIdent, string stDate,string edDate, int page, int pageSize,string status)
        {
            try
            {
                // Dates are passed as strings unchanged to bound the order update time, and page,
                // pageSize and status are sent as given, with no range checks here.
                MallBusinessSearchOrderListRequest request = new MallBusinessSearchOrderListRequest()
                {
                    SaasId = shopIdent,
                    PageNum = page,
                    PageSize = pageSize,
                    OrderUpdateTimeFrom = stDate,
                    OrderUpdateTimeTo = edDate,
                    Status = status
                };
                BusinessSearchOrderListResponse ordersResponse = ApiClientHttp.MallHttpClient.DoExecute<BusinessSearchOrderListResponse>(request);
                if (!ordersResponse.success)
                {
                    return CreateResponse<Data>(false, ordersResponse.msg);
                }
                // Returns the data part of the reply, which is the requested page of orders.
                return CreateResponse<Data>(true, ordersResponse.data);
            }
            catch (AggregateException aex)
            {
                string errorMsg = ErrorHelper.GetErrorMsg(aex);
                return CreateResponse<Data>(false, string.Format("系统错误(1):{0}", errorMsg));
            }
            catch (Exception ex)
            {
                Logger.Error(string.Format("[ShopService.GetYunMallTrades]:{0}", ex.ToString()));
                return CreateResponse<Data>(false, string.Format("系统错误(2):{0}", ex.Message));
            }
        }

        /// <summary>
        /// 获取云仓解密信息
        /// </summary>
        /// <param name="secrets">密文</param> 
        /// <param name="shopIdent"></param>
        /// <returns></returns>
        public Response<MallSecretData> GetDecrypt(List<string> secrets, string shopIdent)
        {
            try
            {
                // The whole secrets list goes into one request as Source; an empty or null list is
                // sent as it is.
                MallSecretDecryptRequest request = new MallSecretDecryptRequest()
                {
                    SaasId = shopIdent,
                    Source = secrets
                };
                MallSecretResponse ordersResponse = ApiClientHttp.MallHttpClient.DoExecute<MallSecretResponse>(request);
                if (!ordersResponse.success)
                {
                    return CreateResponse<MallSecretData>(false, ordersResponse.msg);
                }
                // Returns only the data part of the reply as the decrypted result.
                return CreateResponse<MallSecretData>(true, ordersResponse.data);
            }
            catch (AggregateException aex)
            {
                // Same split as the order calls: AggregateException is tagged (1) without a log
                // entry, and other exceptions are logged and tagged (2).
                string errorMsg = ErrorHelper.GetErrorMsg(aex);
                return CreateResponse<MallSecretData>(false, string.Format("系统错误(1):{0}", errorMsg));
            }
            catch (Exception ex)
            {
                Logger.Error(string.Format("[ShopService.GetYunMallTrades]:{0}", ex.ToString()));
                return CreateResponse<MallSecretData>(false, string.Format("系统错误(2):{0}", ex.Message));
            }
        }
    }
}

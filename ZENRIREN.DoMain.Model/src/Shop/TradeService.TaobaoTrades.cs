using System;
using System.Linq;
using ZENRIREN.DoMain.Infrastructure.Response;
using ZENRIREN.DoMain.Infrastructure.Services;
using ZENRIREN.DoMain.Model.HttpClientService;
using ZENRIREN.Utility;
using log4net;

namespace ZENRIREN.DoMain.Model.Shop
{
    public partial class TradeService : BaseService
    {
        /// <summary>
        ///     分销订单查询(淘宝接口)
        /// </summary>
        /// <param name="fields">需返回的字段列表</param>
        /// <param name="tradeNo">交易编号</param>
        /// <param name="baseShop">认证对象</param>
        /// <returns>单个Taobao.trade.get对象</returns>
        public Response<Top.Api.Response.FenxiaoOrdersGetResponse.TopDpOrderDoDomain> GetTaobaoFenxiaoTradeDetail(long tradeNo
            , BaseShop baseShop
            , string fields = "")
        {
            // Every failure, from the API or from an exception, is turned into a failed Response.
            // Callers never see an exception from this method.
            try
            {
                var req = new Top.Api.Request.FenxiaoOrdersGetRequest
                {
                    Fields = fields,
                    PurchaseOrderId = tradeNo
                };
                // The same log parameters object is reused for the first call and for every retry.
                var userLogParams = new TopUseLogParams
                {
                    UserID = baseShop.SubTaobaoUserNick,
                    UserIP = AppStatusService.PublicNetworkIP,
                    Ati = UserIdHelper.Ati
                };
                // The session key comes from the shop and is sent with every call, including
                // retries.
                var response = TBApi.TaobaoClient.Execute(req, baseShop.SessionKey, userLogParams);
                if (response.IsError)
                {
                    var converterTaoBaoApi = ConverterTaoBaoApi(response.ErrCode, response.ErrMsg, response.SubErrCode, response.SubErrMsg);
                    // The shop's login state is updated only when the converted text of the first
                    // failed response contains "27" anywhere, as an ordinal substring match. Any
                    // other error goes straight to the retries without touching the shop.
                    if (converterTaoBaoApi.IndexOf("27", StringComparison.Ordinal) >= 0)
                    {
                        baseShop.IsOnline();
                    }
                }
                var k = 0;
                // Retry loop: k counts attempts after the first call. It retries while k is 0, 1
                // and 2 and breaks when k reaches 3, so the API is called at most four times in
                // all, with no delay between calls. Later failures do not re-run the "27" login
                // check above, which looks only at the first response.
                while (response.IsError)
                {
                    if (k++ >= 3)
                    {
                        break;
                    }
                    response = TBApi.TaobaoClient.Execute(req, baseShop.SessionKey, userLogParams);
                }
                if (response.IsError)
                {
                    // Reached only after all four attempts have failed. The message comes from the
                    // last response, not the first.
                    return CreateResponse<Top.Api.Response.FenxiaoOrdersGetResponse.TopDpOrderDoDomain>(false
                        , ConverterTaoBaoApi(response.ErrCode, response.ErrMsg, response.SubErrCode, response.SubErrMsg));
                }
                else
                {
                    // A successful call can still return no purchase orders. In that case the
                    // method reports failure with a not-found message instead of returning null
                    // data. When there are several orders, only the first is returned.
                    if (response.PurchaseOrders.Any())
                    {
                        // Only element 0 is used, because the request filters on one purchase
                        // order id.
                        return CreateResponse(true, response.PurchaseOrders[0], "");
                    }
                    else
                    {
                        return CreateResponse<Top.Api.Response.FenxiaoOrdersGetResponse.TopDpOrderDoDomain>(false, "未找到分销订单详情");
                    }
                }
            }
            catch (Exception ex)
            {
                // The full exception is logged, but the caller gets only ex.Message inside the
                // system-error text.
                Logger.Error(string.Format("[TradeService.GetTaobaoFenxiaoTradeDetail]:{0}", ex));
                return CreateResponse<Top.Api.Response.FenxiaoOrdersGetResponse.TopDpOrderDoDomain>(false
                    , string.Format("系统错误:{0}", ex.Message));
            }
        }

        #region
        /// <summary>
        /// 分销订单分页获取，根据时间类型过去订单列表(TimeType暂时写死trade_time_type)
        /// </summary>
        /// <param name="status">订单状态 PROMISE_FULFILLED:买方达成,卖方未达成 PROMISE_UNFULFILLED:买方未达成</param>
        /// <param name="startDate">淘宝时间 订单开始时间</param>
        /// <param name="endDate">淘宝时间 订单结束时间</param>
        /// <param name="fields">需返回的字段列表</param>
        /// <param name="baseShop"></param>
        /// <param name="pageSize">获取每页数量</param>
        /// <param name="pageNo">获取页码</param> 
        /// <returns></returns>
        public Response<Top.Api.Response.FenxiaoOrdersGetResponse> GetTaoBaoFxTradesByTime(string status,
            System.DateTime startDate, System.DateTime endDate, BaseShop baseShop, int pageSize, int pageNo, string fields)
        {
            // Returns the whole API response, paging data included, so the caller drives
            // pagination with pageNo and pageSize.
            try
            {
                var req = new Top.Api.Request.FenxiaoOrdersGetRequest();
                req.Fields = fields;
                req.PageSize = pageSize;
                req.PageNo = pageNo;
                req.StartCreated = startDate;
                req.EndCreated = endDate;
                req.Status = status;
                // The time type is always "trade_time_type", so StartCreated and EndCreated are
                // sent with that type whatever the caller intends.
                req.TimeType = "trade_time_type";
                var userLogParams = new TopUseLogParams
                {
                    UserID = baseShop.SubTaobaoUserNick,
                    UserIP = AppStatusService.PublicNetworkIP,
                    Ati = UserIdHelper.Ati
                };
                // pageSize and pageNo go to the API unchecked. Range limits are left to the API.
                var response = TBApi.TaobaoClient.Execute<Top.Api.Response.FenxiaoOrdersGetResponse>(req, baseShop.SessionKey, userLogParams);
                if (response.IsError)
                {
                    var converterTaoBaoApi = ConverterTaoBaoApi(response.ErrCode, response.ErrMsg, response.SubErrCode, response.SubErrMsg);
                    if (converterTaoBaoApi.IndexOf("27", StringComparison.Ordinal) >= 0)
                    {
                        baseShop.IsOnline();
                    }
                }
                var k = 0;
                while (response.IsError)
                {
                    if (k++ >= 3)
                    {
                        break;
                    }
                    response = TBApi.TaobaoClient.Execute<Top.Api.Response.FenxiaoOrdersGetResponse>(req, baseShop.SessionKey, userLogParams);
                }
                if (response.IsError)
                {
                    return CreateResponse<Top.Api.Response.FenxiaoOrdersGetResponse>(false, ConverterTaoBaoApi(response.ErrCode, response.ErrMsg, response.SubErrCode, response.SubErrMsg));
                }
                // A successful call can hold zero orders. It is still reported as success, and
                // emptiness is left to the caller.
                return CreateResponse(true, response, "");
            }
            catch (Exception ex)
            {
                Logger.Error(string.Format("[TradeService.GetTaoBaoFxTradesByTime]:{0}", ex));
                return CreateResponse<Top.Api.Response.FenxiaoOrdersGetResponse>(false,
                    string.Format("系统错误:{0}", ex.Message));
            }
        } 
        #endregion

        #region 订单扩展属性

        /// <summary>
        /// 判断交易扩展属性是否存在
        /// </summary>
        /// <param name="tradeNo">交易编号</param>
        /// <returns>是否存在</returns>
        public Response ExistsTradeAttr(long tradeNo)
        {
            // Repository exceptions become a failed response, which callers cannot tell apart from
            // "does not exist" by the flag alone.
            try
            {
                var r = _tradeRepository.ExistsTradeAttr(tradeNo);
                // The existence result is passed through as the success flag, so "not found" and
                // "succeeded" share the same response shape. Only the catch branch carries an
                // error message.
                return CreateResponse(r, "");
            }
            catch (Exception ex)
            {
                Logger.Error(string.Format("[TradeService.ExistsTradeAttr]:{0}", ex));
                return CreateResponse(false, string.Format("系统错误:{0}", ex.Message));
            }
        }

        /// <summary>
        /// 添加交易扩展属性
        /// </summary>
        /// <param name="model">实体类对象</param>
        /// <returns>注入是否成功</returns>
        public Response AddTradeAttr(TradeAttr model)
        {
            try
            {
                // Acts as an upsert: an existing row for the trade number is updated, otherwise a
                // new one is added. The existence check and the write are two separate repository
                // calls.
                var r = _tradeRepository.ExistsTradeAttr(model.TradeNo) ? _tradeRepository.Update(model) : _tradeRepository.AddTradeAttr(model);
                return CreateResponse(r, "");
            }
            catch (Exception ex)
            {
                Logger.Error(string.Format("[TradeService.AddTradeAttr]:{0}", ex));
                return CreateResponse(false, string.Format("系统错误:{0}", ex.Message));
            }
        }

        /// <summary>
        /// 更新交易扩展属性
        /// </summary>
        /// <param name="model">实体类对象</param>
        /// <returns>注入是否成功</returns>
        public Response Update(TradeAttr model)
        {
            try
            {
                // This updates directly without an existence check. Use AddTradeAttr when the row
                // may not exist yet.
                var r = _tradeRepository.Update(model);
                return CreateResponse(r, "");
            }
            catch (Exception ex)
            {
                Logger.Error(string.Format("[TradeService.Update]:{0}", ex));
                return CreateResponse(false, string.Format("系统错误:{0}", ex.Message));
            }
        }

        /// <summary>
        /// 批量删除交易扩展属性
        /// </summary>
        /// <param name="tradeNolist">交易编号(多个编号逗号分隔)</param>
        /// <returns>是否删除成功</returns>
        public Response DeleteTradeAttrs(string tradeNolist)
        {
            try
            {
                // The list is passed to the repository unchanged as a comma-separated string. No
                // parsing or validation happens in this layer.
                var r = _tradeRepository.DeleteTradeAttrs(tradeNolist);
                return CreateResponse(r, "");
            }
            catch (Exception ex)
            {
                Logger.Error(string.Format("[TradeService.DeleteTradeAttrs]:{0}", ex));
                return CreateResponse(false, string.Format("系统错误:{0}", ex.Message));
            }
        }

        /// <summary>
        /// 删除交易扩展属性
        /// </summary>
        /// <param name="tradeNo">交易编号</param>
        /// <returns>是否删除成功</returns>
        public Response DeleteTradeAttr(long tradeNo)
        {
            try
            {
                // Whether the trade number exists is decided by the repository result, which is
                // returned as the success flag.
                var r = _tradeRepository.DeleteTradeAttr(tradeNo);
                return CreateResponse(r, "");
            }
            catch (Exception ex)
            {
                Logger.Error(string.Format("[TradeService.DeleteTradeAttr]:{0}", ex));
                return CreateResponse(false, string.Format("系统错误:{0}", ex.Message));
            }
        }

        /// <summary>
        /// 获取交易扩展属性
        /// </summary>
        /// <param name="tradeNo">交易编号</param>
        /// <returns>交易扩展属性</returns>
        public Response<TradeAttr> GetTradeAttr(long tradeNo)
        {
            try
            {
                var r = _tradeRepository.GetTradeAttr(tradeNo);
                // Success is tied to a non-null result, so a trade number with no stored
                // attributes comes back as a failure carrying null data, not as an exception.
                return CreateResponse(r != null, r, "");
            }
            catch (Exception ex)
            {
                Logger.Error(string.Format("[TradeService.GetTradeAttr]:{0}", ex));
                return CreateResponse<TradeAttr>(false, string.Format("系统错误:{0}", ex.Message));
            }
        }

        #endregion

        #region 淘宝订单API
        /// <summary>
        /// 获取淘宝订单详情
        /// </summary>
        /// <param name="baseShop">授权对象</param>
        /// <param name="tradeNo">交易编号</param>
        /// <param name="fields">需要返回的字段 指定需要查询的字段，如果需要返回多个字
        /// 段的组合以list的形式传入，如： list。 建议只用必要的field查询。获取交易全部信息传：array[0] = "tid"   
        /// array[1] = "seller_nick"   array[2] = "buyer_nick"  array[3] = "title"     
        /// array[4] = "type"         array[5] = "created"     array[6] = "sid"               
        /// array[7] = "tid"          array[8] = "seller_rate" array[9] = "buyer_flag"
        ///  array[10] = "buyer_rate" array[11] = "status"     array[12] = "payment"           
        /// array[13] = "discount_fee"            array[14] = "adjust_fee" array[15] = "post_fee"         
        /// array[16] = "total_fee" array[17] = "pay_time" array[18] = "end_time"           
        /// array[19] = "modified" array[20] = "consign_time" array[21] = "buyer_obtain_point_fee"  
        /// array[22] = "point_fee"           array[23] = "real_point_fee" array[24] = "received_payment"  
        /// array[25] = "commission_fee" array[26] = "buyer_memo" array[27] = "seller_memo"       
        /// array[28] = "alipay_no" array[29] = "buyer_message" array[28] = "pic_path"         
        /// array[30] = "num_iid" array[30] = "num" array[30] = "price"             
        /// array[31] = "buyer_alipay_no" array[32] = "receiver_name" array[33] = "receiver_state"       
        /// array[34] = "receiver_city" array[35] = "receiver_district" array[36] = "receiver_address"     
        /// array[37] = "receiver_zip" array[38] = "receiver_mobile" array[39] = "receiver_phone"      
        /// array[40] = "buyer_email" array[41] = "seller_flag" array[42] = "seller_alipay_no"     
        /// array[43] = "seller_mobile" array[44] = "seller_phone" array[45] = "seller_name"        
        /// array[46] = "seller_email" array[47] = "available_confirm_fee" array[48] = "has_post_fee"        
        /// array[49] = "timeout_action_time" array[50] = "snapshot_url" array[51] = "cod_fee"            
        /// array[52] = "cod_status" array[53] = "shipping_type" array[54] = "trade_memo"         
        /// array[55] = "is_3D" array[56] = "buyer_memo " array[57] = "buyer_email"         
        /// array[58] = "orders" array[59] = "promotion_details" array[60] = "invoice_name"        
        /// array[61] = "area_id" array[62] = "buyer_area" array[63] = "trade_attr"        
        /// array[64] = "trade_from" array[64] = "promise_service"
        /// array[66] = "send_time"
        /// array[67] = "delivery_time"
        /// </param> 
        /// <returns>订单</returns>
        public Response<Top.Api.Domain.Trade> GetTaobaoTrade(BaseShop baseShop, long tradeNo, string fields = "combine_item_info,has_buyer_message,ob_tag,asdp_ads,asdp_biz_type,seller_nick, buyer_nick, title, type, created, tid, seller_rate,buyer_flag, buyer_rate, status, payment, discount_fee, adjust_fee, post_fee, total_fee, pay_time, end_time, modified, consign_time, buyer_obtain_point_fee, point_fee, real_point_fee, received_payment, commission_fee, buyer_memo, seller_memo, alipay_no, buyer_message, pic_path, num_iid, num, price, buyer_alipay_no, receiver_name, receiver_state, receiver_city, receiver_district, receiver_address, receiver_zip, receiver_mobile, receiver_phone, buyer_email,seller_flag, seller_alipay_no, seller_mobile, seller_phone, seller_name, seller_email, available_confirm_fee, has_post_fee, timeout_action_time, snapshot_url, cod_fee, cod_status, shipping_type, trade_memo, is_3D,buyer_memo,buyer_email, orders, promotion_details, invoice_name,area_id,buyer_area,trade_attr,trade_from,promise_service,send_time,delivery_time")
        {
            // A failed response is returned in three cases: an API error after retries, no trade
            // data, or a failed decryption. Exceptions are logged and wrapped as well.
            try
            {
                var req = new Top.Api.Request.TradeFullinfoGetRequest
                {
                    Fields = fields,
                    Tid = tradeNo,
                    IncludeOaid = "true"
                };
                var userLogParams = new TopUseLogParams
                {
                    UserID = baseShop.SubTaobaoUserNick,
                    UserIP = AppStatusService.PublicNetworkIP,
                    Ati = UserIdHelper.Ati
                };
                // The call returns the full-info trade for one tid, and the shop's session key is
                // required for both the call and the later decryption.
                var response = TBApi.TaobaoClient.Execute(req, baseShop.SessionKey, userLogParams);
                if (response.IsError)
                {
                    var str = ConverterTaoBaoApi(response.ErrCode, response.ErrMsg, response.SubErrCode, response.SubErrMsg);
                    // This method also reacts to "26" as well as "27". The fenxiao and sold-trade
                    // list methods check only "27".
                    if (str.IndexOf("27", StringComparison.Ordinal) >= 0 || str.IndexOf("26", StringComparison.Ordinal) >= 0)
                    {
                        baseShop.IsOnline();
                    }
                }
                var k = 0;
                while (response.IsError)
                {
                    if (k++ >= 3)
                    {
                        break;
                    }
                    response = TBApi.TaobaoClient.Execute(req, baseShop.SessionKey, userLogParams);
                }
                if (response.IsError)
                {
                    // The error text comes from the last of up to four attempts.
                    return CreateResponse<Top.Api.Domain.Trade>(false, ConverterTaoBaoApi(response.ErrCode, response.ErrMsg, response.SubErrCode, response.SubErrMsg));
                }
                // An error-free response can still carry no trade, so it is reported as not found
                // before decryption is attempted.
                if (response.Trade == null)
                {
                    return CreateResponse<Top.Api.Domain.Trade>(false, "未查到淘宝接口订单数据");
                }
                // Only a trade that was fetched without error and is not null reaches decryption.
                var data = Helper.DecryptTradeUtils.DecryptionTrade(response.Trade, baseShop.SessionKey);
                return data == null ? CreateResponse<Top.Api.Domain.Trade>(false, "解密订单淘宝接口订单数据错误") : CreateResponse<Top.Api.Domain.Trade>(true, data, "");
            }
            catch (Exception ex)
            {
                Logger.Error(string.Format("[TradeService.GetTaobaoTrade]:{0}", ex));
                return CreateResponse<Top.Api.Domain.Trade>(false, string.Format("系统错误:{0}", ex.Message));
            }
        }
        
        public Response<Top.Api.Domain.Trade> GetTaobaoTradeFor(BaseShop baseShop, long tradeNo, string fields = "combine_item_info,has_buyer_message,ob_tag,asdp_ads,asdp_biz_type,seller_nick, buyer_nick, title, type, created, tid, seller_rate,buyer_flag, buyer_rate, status, payment, discount_fee, adjust_fee, post_fee, total_fee, pay_time, end_time, modified, consign_time, buyer_obtain_point_fee, point_fee, real_point_fee, received_payment, commission_fee, buyer_memo, seller_memo, alipay_no, buyer_message, pic_path, num_iid, num, price, buyer_alipay_no, receiver_name, receiver_state, receiver_city, receiver_district, receiver_address, receiver_zip, receiver_mobile, receiver_phone, buyer_email,seller_flag, seller_alipay_no, seller_mobile, seller_phone, seller_name, seller_email, available_confirm_fee, has_post_fee, timeout_action_time, snapshot_url, cod_fee, cod_status, shipping_type, trade_memo, is_3D,buyer_memo,buyer_email, orders, promotion_details, invoice_name,area_id,buyer_area,trade_attr,trade_from,promise_service,send_time,delivery_time")
        {
            try
            {
                // This uses TradeGetRequest rather than the full-info request and does not set
                // IncludeOaid. Otherwise the flow matches GetTaobaoTrade, including decryption.
                var req = new Top.Api.Request.TradeGetRequest
                {
                    Fields = fields,
                    Tid = tradeNo
                };
                var userLogParams = new TopUseLogParams
                {
                    UserID = baseShop.SubTaobaoUserNick,
                    UserIP = AppStatusService.PublicNetworkIP,
                    Ati = UserIdHelper.Ati
                };
                var response = TBApi.TaobaoClient.Execute(req, baseShop.SessionKey, userLogParams);
                if (response.IsError)
                {
                    var str = ConverterTaoBaoApi(response.ErrCode, response.ErrMsg, response.SubErrCode, response.SubErrMsg);
                    // Same "26"/"27" substring test as GetTaobaoTrade, applied only to the first
                    // failed response.
                    if (str.IndexOf("27", StringComparison.Ordinal) >= 0 || str.IndexOf("26", StringComparison.Ordinal) >= 0)
                    {
                        baseShop.IsOnline();
                    }
                }
                var k = 0;
                while (response.IsError)
                {
                    if (k++ >= 3)
                    {
                        break;
                    }
                    response = TBApi.TaobaoClient.Execute(req, baseShop.SessionKey, userLogParams);
                }
                if (response.IsError)
                {
                    return CreateResponse<Top.Api.Domain.Trade>(false, ConverterTaoBaoApi(response.ErrCode, response.ErrMsg, response.SubErrCode, response.SubErrMsg));
                }
                if (response.Trade == null)
                {
                    return CreateResponse<Top.Api.Domain.Trade>(false, "未查到淘宝接口订单数据");
                }
                var data = Helper.DecryptTradeUtils.DecryptionTrade(response.Trade, baseShop.SessionKey);
                return data == null ? CreateResponse<Top.Api.Domain.Trade>(false, "解密订单淘宝接口订单数据错误") : CreateResponse<Top.Api.Domain.Trade>(true, data, "");
            }
            catch (Exception ex)
            {
                Logger.Error(string.Format("[TradeService.GetTaobaoTrade]:{0}", ex));
                return CreateResponse<Top.Api.Domain.Trade>(false, string.Format("系统错误:{0}", ex.Message));
            }
        }
       
        /// <summary>
        /// 获取交易集合（已出售的淘宝交易，并不完全等同于卖家销售订单，具体包括：1、已经创建并付款的交易；2、有购买记录的[如：一口价商品或拍下减库存的拍卖商品]），不能获取别人的交易。
        /// </summary>
        /// <param name="status">交易状态。如果是empty,默认查询全部状态的交易订单但并不包括TradeClosed和TradeClosedByTaobao 状态，排序时不支持wait_seller_send_goods；</param>
        /// <param name="baseShop">认证对象</param>
        /// <param name="pageSize">获取每页数量</param>
        /// <param name="pageNo">获取页码</param>
        ///  <param name="fields">
        /// 需要返回的字段 指定需要查询的字段，如果需要返回多个字
        /// 段的组合以list的形式传入，如： list。 建议只用必要的field查询。获取交易全部信息传：array[0] = "tid"   
        /// array[1] = "seller_nick"   array[2] = "buyer_nick"  array[3] = "title"     
        /// array[4] = "type"         array[5] = "created"     array[6] = "sid"               
        /// array[7] = "tid"          array[8] = "seller_rate" array[9] = "buyer_flag"
        ///  array[10] = "buyer_rate" array[11] = "status"     array[12] = "payment"           
        /// array[13] = "discount_fee"            array[14] = "adjust_fee" array[15] = "post_fee"         
        /// array[16] = "total_fee" array[17] = "pay_time" array[18] = "end_time"           
        /// array[19] = "modified" array[20] = "consign_time" array[21] = "buyer_obtain_point_fee"  
        /// array[22] = "point_fee"           array[23] = "real_point_fee" array[24] = "received_payment"  
        /// array[25] = "commission_fee" array[26] = "buyer_memo" array[27] = "seller_memo"       
        /// array[28] = "alipay_no" array[29] = "buyer_message" array[28] = "pic_path"         
        /// array[30] = "num_iid" array[30] = "num" array[30] = "price"             
        /// array[31] = "buyer_alipay_no" array[32] = "receiver_name" array[33] = "receiver_state"       
        /// array[34] = "receiver_city" array[35] = "receiver_district" array[36] = "receiver_address"     
        /// array[37] = "receiver_zip" array[38] = "receiver_mobile" array[39] = "receiver_phone"      
        /// array[40] = "buyer_email" array[41] = "seller_flag" array[42] = "seller_alipay_no"     
        /// array[43] = "seller_mobile" array[44] = "seller_phone" array[45] = "seller_name"        
        /// array[46] = "seller_email" array[47] = "available_confirm_fee" array[48] = "has_post_fee"        
        /// array[49] = "timeout_action_time" array[50] = "snapshot_url" array[51] = "cod_fee"            
        /// array[52] = "cod_status" array[53] = "shipping_type" array[54] = "trade_memo"         
        /// array[55] = "is_3D" array[56] = "buyer_memo " array[57] = "buyer_email"         
        /// array[58] = "orders" array[59] = "promotion_details" array[60] = "invoice_name"        
        /// array[61] = "area_id" array[62] = "buyer_area" array[63] = "trade_attr"        
        /// array[64] = "trade_from" array[64] = "promise_service"
        /// array[66] = "send_time"
        /// array[67] = "delivery_time"
        /// </param>
        /// <returns>交易对象集合</returns>
        public Response<Top.Api.Response.TradesSoldGetResponse> GetTaoBaoTrades(string status, BaseShop baseShop, int pageSize, int pageNo, string fields = "tid, buyer_nick")
        {
            // The status is sent as given. An empty status follows the API default described in
            // the parameter doc. No time range is set here.
            try
            {
                var req = new Top.Api.Request.TradesSoldGetRequest();
                req.Fields = fields;
                req.PageSize = pageSize;
                req.PageNo = pageNo;
                req.Status = status;

                var userLogParams = new TopUseLogParams
                {
                    UserID = baseShop.SubTaobaoUserNick,
                    UserIP = AppStatusService.PublicNetworkIP,
                    Ati = UserIdHelper.Ati
                };

                var response = TBApi.TaobaoClient.Execute(req, baseShop.SessionKey, userLogParams);

                // The && short-circuits, so the message is built only when the call failed. This
                // uses the TradesSoldGetResponse overload, which maps some sub-error codes to
                // fixed texts before the "27" test.
                if (response.IsError && ConverterTaoBaoApi(response).IndexOf("27", StringComparison.Ordinal) >= 0)
                {
                    baseShop.IsOnline();
                }
                var k = 0;
                while (response.IsError)
                {
                    if (k++ >= 3)
                    {
                        break;
                    }
                    response = TBApi.TaobaoClient.Execute(req, baseShop.SessionKey, userLogParams);
                }
                if (response.IsError)
                {
                    // Uses the overload for TradesSoldGetResponse, which replaces three known
                    // sub-error codes with fixed texts.
                    return CreateResponse<Top.Api.Response.TradesSoldGetResponse>(false, ConverterTaoBaoApi(response));
                }
                // The full response is returned, so total counts and paging fields stay available
                // to the caller.
                return CreateResponse(true, response, "");
            }
            catch (Exception ex)
            {
                Logger.Error(string.Format("[TradeService.GetTaoBaoTrades]:{0}", ex));
                return CreateResponse<Top.Api.Response.TradesSoldGetResponse>(false, string.Format("系统错误:{0}", ex.Message));
            }
        }

        /// <summary>
        /// 增量获取用户在指定时间之后修改过的交易列表
        /// </summary>
        /// <param name="status">交易状态。如果是empty,默认查询全部状态的交易订单但并不包括TradeClosed和TradeClosedByTaobao 状态，排序时不支持wait_seller_send_goods；</param>
        /// <param name="startDate">淘宝时间 订单开始时间</param>
        /// <param name="endDate">淘宝时间 订单结束时间</param>
        /// <param name="baseShop">认证对象</param>
        /// <param name="pageSize">获取每页数量</param>
        /// <param name="pageNo">获取页码</param>
        /// <param name="useHasNext">是否启用has_next的分页方式 用来解决深分页问题</param>
        ///  <param name="fields">
        /// 需要返回的字段 指定需要查询的字段，如果需要返回多个字
        /// 段的组合以list的形式传入，如： list。 建议只用必要的field查询。获取交易全部信息传：array[0] = "tid"   
        /// array[1] = "seller_nick"   array[2] = "buyer_nick"  array[3] = "title"     
        /// array[4] = "type"         array[5] = "created"     array[6] = "sid"               
        /// array[7] = "tid"          array[8] = "seller_rate" array[9] = "buyer_flag"
        ///  array[10] = "buyer_rate" array[11] = "status"     array[12] = "payment"           
        /// array[13] = "discount_fee"            array[14] = "adjust_fee" array[15] = "post_fee"         
        /// array[16] = "total_fee" array[17] = "pay_time" array[18] = "end_time"           
        /// array[19] = "modified" array[20] = "consign_time" array[21] = "buyer_obtain_point_fee"  
        /// array[22] = "point_fee"           array[23] = "real_point_fee" array[24] = "received_payment"  
        /// array[25] = "commission_fee" array[26] = "buyer_memo" array[27] = "seller_memo"       
        /// array[28] = "alipay_no" array[29] = "buyer_message" array[28] = "pic_path"         
        /// array[30] = "num_iid" array[30] = "num" array[30] = "price"             
        /// array[31] = "buyer_alipay_no" array[32] = "receiver_name" array[33] = "receiver_state"       
        /// array[34] = "receiver_city" array[35] = "receiver_district" array[36] = "receiver_address"     
        /// array[37] = "receiver_zip" array[38] = "receiver_mobile" array[39] = "receiver_phone"      
        /// array[40] = "buyer_email" array[41] = "seller_flag" array[42] = "seller_alipay_no"     
        /// array[43] = "seller_mobile" array[44] = "seller_phone" array[45] = "seller_name"        
        /// array[46] = "seller_email" array[47] = "available_confirm_fee" array[48] = "has_post_fee"        
        /// array[49] = "timeout_action_time" array[50] = "snapshot_url" array[51] = "cod_fee"            
        /// array[52] = "cod_status" array[53] = "shipping_type" array[54] = "trade_memo"         
        /// array[55] = "is_3D" array[56] = "buyer_memo " array[57] = "buyer_email"         
        /// array[58] = "orders" array[59] = "promotion_details" array[60] = "invoice_name"        
        /// array[61] = "area_id" array[62] = "buyer_area" array[63] = "trade_attr"        
        /// array[64] = "trade_from" array[64] = "promise_service"
        /// array[66] = "send_time"
        /// array[67] = "delivery_time"
        /// </param>
        /// <returns>交易对象集合</returns>
        public Response<Top.Api.Response.TradesSoldIncrementGetResponse> GetTaoBaoTradesIncrementByTime(string status,
            DateTime startDate, DateTime endDate, BaseShop baseShop, int pageSize, int pageNo, bool useHasNext, string fields = "combine_item_info,has_buyer_message,ob_tag,asdp_ads,asdp_biz_type,seller_nick, buyer_nick, title, type, created, tid, seller_rate,buyer_flag, buyer_rate, status, payment, discount_fee, adjust_fee, post_fee, total_fee, pay_time, end_time, modified, consign_time, buyer_obtain_point_fee, point_fee, real_point_fee, received_payment, commission_fee, buyer_memo, seller_memo, alipay_no, buyer_message, pic_path, num_iid, num, price, buyer_alipay_no, receiver_name, receiver_state, receiver_city, receiver_district, receiver_address, receiver_zip, receiver_mobile, receiver_phone, buyer_email,seller_flag, seller_alipay_no, seller_mobile, seller_phone, seller_name, seller_email, available_confirm_fee, has_post_fee, timeout_action_time, snapshot_url, cod_fee, cod_status, shipping_type, trade_memo, is_3D,buyer_memo,buyer_email, orders, promotion_details, invoice_name,area_id,buyer_area,trade_attr,trade_from,promise_service,send_time,delivery_time")
        {
            // This filters on modification time (StartModified/EndModified) rather than creation
            // time. useHasNext is passed through to select has_next paging.
            try
            {
                var req = new Top.Api.Request.TradesSoldIncrementGetRequest();
                req.Fields = fields;
                req.PageSize = pageSize;
                req.PageNo = pageNo;
                req.StartModified = startDate;
                req.EndModified = endDate;
                // With has_next paging, the caller should read the continuation flag from the
                // returned response rather than a total count.
                req.UseHasNext = useHasNext;
                req.Status = status;
                var userLogParams = new TopUseLogParams
                {
                    UserID = baseShop.SubTaobaoUserNick,
                    UserIP = AppStatusService.PublicNetworkIP,
                    Ati = UserIdHelper.Ati
                };
                // The request object is reused as it is for each retry, so the page and time
                // window stay the same across attempts.
                var response = TBApi.TaobaoClient.Execute(req, baseShop.SessionKey, userLogParams);
                // Unlike the methods above, there is no "27" login check here. A failure is only
                // retried, and the shop's online state is never updated by this call.
                var k = 0;
                while (response.IsError)
                {
                    if (k++ >= 3)
                    {
                        break;
                    }
                    response = TBApi.TaobaoClient.Execute(req, baseShop.SessionKey, userLogParams);
                }
                if (response.IsError)
                {
                    // The error text comes from the last attempt, mapped by the increment-response
                    // overload.
                    return CreateResponse<Top.Api.Response.TradesSoldIncrementGetResponse>(false, ConverterTaoBaoApi(response));
                }
                return CreateResponse(true, response, "");
            }
            catch (Exception ex)
            {
                Logger.Error(string.Format("[TradeService.GetTaoBaoTradesByTime]:{0}", ex));
                return CreateResponse<Top.Api.Response.TradesSoldIncrementGetResponse>(false,
                    string.Format("系统错误:{0}", ex.Message));
            }
        }


        /// <summary>
        /// 获取用户在指定时间内的交易列表
        /// </summary>
        /// <param name="status">交易状态 WAIT_BUYER_PAY 等待买家付款 WAIT_SELLER_SEND_GOODS 等待卖家发货 SELLER_CONSIGNED_ALREADY 卖家已发货 WAIT_BUYER_CONFIRM_GOODS 等待买家确认收货 TRADE_BUYER_SIGNED 买家已签收 TRADE_FINISHED 交易成功  TRADE_CLOSED 交易关闭 TRADE_CLOSED_BY_TAOBAO 交易被淘宝关闭</param>
        /// <param name="startDate">淘宝时间 订单开始时间</param>
        /// <param name="endDate">淘宝时间 订单结束时间</param>
        /// <param name="baseShop">认证对象</param>
        /// <param name="pageSize">获取每页数量</param>
        /// <param name="pageNo">获取页码</param>
        /// <param name="fields">需要返回的字段 指定需要查询的字段，如果需要返回多个字
        /// 段的组合以list的形式传入，如： list。 建议只用必要的field查询。获取交易全部信息传：array[0] = "tid"   
        /// array[1] = "seller_nick"   array[2] = "buyer_nick"  array[3] = "title"     
        /// array[4] = "type"         array[5] = "created"     array[6] = "sid"               
        /// array[7] = "tid"          array[8] = "seller_rate" array[9] = "buyer_flag"
        ///  array[10] = "buyer_rate" array[11] = "status"     array[12] = "payment"           
        /// array[13] = "discount_fee"            array[14] = "adjust_fee" array[15] = "post_fee"         
        /// array[16] = "total_fee" array[17] = "pay_time" array[18] = "end_time"           
        /// array[19] = "modified" array[20] = "consign_time" array[21] = "buyer_obtain_point_fee"  
        /// array[22] = "point_fee"           array[23] = "real_point_fee" array[24] = "received_payment"  
        /// array[25] = "commission_fee" array[26] = "buyer_memo" array[27] = "seller_memo"       
        /// array[28] = "alipay_no" array[29] = "buyer_message" array[28] = "pic_path"         
        /// array[30] = "num_iid" array[30] = "num" array[30] = "price"             
        /// array[31] = "buyer_alipay_no" array[32] = "receiver_name" array[33] = "receiver_state"       
        /// array[34] = "receiver_city" array[35] = "receiver_district" array[36] = "receiver_address"     
        /// array[37] = "receiver_zip" array[38] = "receiver_mobile" array[39] = "receiver_phone"      
        /// array[40] = "buyer_email" array[41] = "seller_flag" array[42] = "seller_alipay_no"     
        /// array[43] = "seller_mobile" array[44] = "seller_phone" array[45] = "seller_name"        
        /// array[46] = "seller_email" array[47] = "available_confirm_fee" array[48] = "has_post_fee"        
        /// array[49] = "timeout_action_time" array[50] = "snapshot_url" array[51] = "cod_fee"            
        /// array[52] = "cod_status" array[53] = "shipping_type" array[54] = "trade_memo"         
        /// array[55] = "is_3D" array[56] = "buyer_memo " array[57] = "buyer_email"         
        /// array[58] = "orders" array[59] = "promotion_details" array[60] = "invoice_name"        
        /// array[61] = "area_id" array[62] = "buyer_area" array[63] = "trade_attr"        
        /// array[64] = "trade_from" array[64] = "promise_service"
        /// array[66] = "send_time"
        /// array[67] = "delivery_time"
        /// </param>
        /// <param name="orderType">订单类型 fixed 一口价 auction 拍卖 cod 货到付款 step 万人团 step_in_the_special_sale 万人团特价 step_pre_order_step_in_the_special_sale 万人团尾款特价
        /// step_extra_efficiency 万人团加速阶段(替换) step_make_fixed万人团一口价阶段(拆拍对象)</param>
        /// <returns>交易对象集合</returns>
        public Response<Top.Api.Response.TradesSoldGetResponse> GetTaoBaoTradesByTime(string status, DateTime startDate,
            DateTime endDate, BaseShop baseShop, int pageSize, int pageNo, string fields = "combine_item_info,has_buyer_message,ob_tag,asdp_ads,asdp_biz_type,seller_nick, buyer_nick, title, type, created, tid, seller_rate,buyer_flag, buyer_rate, status, payment, discount_fee, adjust_fee, post_fee, total_fee, pay_time, end_time, modified, consign_time, buyer_obtain_point_fee, point_fee, real_point_fee, received_payment, commission_fee, buyer_memo, seller_memo, alipay_no, buyer_message, pic_path, num_iid, num, price, buyer_alipay_no, receiver_name, receiver_state, receiver_city, receiver_district, receiver_address, receiver_zip, receiver_mobile, receiver_phone, buyer_email,seller_flag, seller_alipay_no, seller_mobile, seller_phone, seller_name, seller_email, available_confirm_fee, has_post_fee, timeout_action_time, snapshot_url, cod_fee, cod_status, shipping_type, trade_memo, is_3D,buyer_memo,buyer_email, orders, promotion_details, invoice_name,area_id,buyer_area,trade_attr,trade_from,promise_service,send_time,delivery_time", string orderType = "")
        {
            // This filters on creation time. An empty orderType is passed through to Type as it
            // is.
            try
            {
                var req = new Top.Api.Request.TradesSoldGetRequest();
                req.Fields = fields;
                req.PageSize = pageSize;
                req.PageNo = pageNo;
                req.StartCreated = startDate;
                req.EndCreated = endDate;
                // orderType defaults to an empty string, so Type is always assigned and never left
                // unset.
                req.Type = orderType;
                req.Status = status;
                var userLogParams = new TopUseLogParams
                {
                    UserID = baseShop.SubTaobaoUserNick,
                    UserIP = AppStatusService.PublicNetworkIP,
                    Ati = UserIdHelper.Ati
                };
                // Retries resend the identical request, so a failure tied to the parameters
                // repeats on all four attempts.
                var response = TBApi.TaobaoClient.Execute(req, baseShop.SessionKey, userLogParams);
                // As with the increment query, failures are only retried here. The shop's login
                // state is not checked.
                var k = 0;
                while (response.IsError)
                {
                    if (k++ >= 3)
                    {
                        break;
                    }
                    response = TBApi.TaobaoClient.Execute(req, baseShop.SessionKey, userLogParams);
                }
                if (response.IsError)
                {
                    return CreateResponse<Top.Api.Response.TradesSoldGetResponse>(false, ConverterTaoBaoApi(response));
                }
                return CreateResponse(true, response, "");
            }
            catch (Exception ex)
            {
                Logger.Error(string.Format("[TradeService.GetTaoBaoTradesByTime]:{0}", ex));
                return CreateResponse<Top.Api.Response.TradesSoldGetResponse>(false,
                    string.Format("系统错误:{0}", ex.Message));
            }
        } 
        #endregion

        #region TaoBaoErrMsg
        /// <summary>
        /// Builds a readable error for the increment response. With no sub-error code, all four
        /// parts are joined with full-width commas, so empty parts leave adjacent separators, for
        /// example "code，msg，，".
        /// </summary>
        private string ConverterTaoBaoApi(Top.Api.Response.TradesSoldIncrementGetResponse response)
        {
            if (string.IsNullOrWhiteSpace(response.SubErrCode))
            {
                return string.Format("{0}，{1}，{2}，{3}", response.ErrCode, response.ErrMsg, response.SubErrCode,
                    response.SubErrMsg);
            }
            string errMsg;
            // The sub code is trimmed before matching, so surrounding spaces still hit the known
            // cases. Unknown codes fall back to the joined four-part text.
            switch (response.SubErrCode.Trim())
            {
                case "isv.invalid-parameter:buyer_nick":
                    errMsg = "用户不存在";
                    break;
                case "isv.invalid-parameter:seller_nick":
                    errMsg = "参数：seller_nick无效，格式不对、非法值、越界等";
                    break;
                // A timeout maps to a fixed message, and the original codes are dropped from the
                // returned text.
                case "isp.remote-service-timeout":
                    errMsg = "API调用远程服务超时";
                    break;
                default:
                    errMsg = string.Format("{0}，{1}，{2}，{3}", response.ErrCode, response.ErrMsg, response.SubErrCode, response.SubErrMsg);
                    break;
            }
            return errMsg;
        }

        /// <summary>
        /// Same mapping as the increment overload, typed for TradesSoldGetResponse. A change to one
        /// should be copied to the other to keep messages consistent.
        /// </summary>
        private string ConverterTaoBaoApi(Top.Api.Response.TradesSoldGetResponse response)
        {
            if (string.IsNullOrWhiteSpace(response.SubErrCode))
            {
                return string.Format("{0}，{1}，{2}，{3}", response.ErrCode, response.ErrMsg, response.SubErrCode,
                    response.SubErrMsg);
            }
            string errMsg;
            // Matching is exact and case-sensitive after trimming, so any variation falls through
            // to the default.
            switch (response.SubErrCode.Trim())
            {
                case "isv.invalid-parameter:buyer_nick":
                    errMsg = "用户不存在";
                    break;
                case "isv.invalid-parameter:seller_nick":
                    errMsg = "参数：seller_nick无效，格式不对、非法值、越界等";
                    break;
                case "isp.remote-service-timeout":
                    errMsg = "API调用远程服务超时";
                    break;
                default:
                    errMsg = string.Format("{0}，{1}，{2}，{3}", response.ErrCode, response.ErrMsg, response.SubErrCode, response.SubErrMsg);
                    break;
            }
            return errMsg;
        }
        #endregion
    }
}

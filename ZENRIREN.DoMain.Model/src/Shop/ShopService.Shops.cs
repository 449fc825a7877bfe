/*
 * Wraps the shop repository and several remote calls so that each one returns a Response whose
 * success flag and message replace any thrown exception. The repository methods add, find, save,
 * enable, check for and remove shops. Two calls post form parameters through ApiClientHttp: one
 * fetches 1688 authorization login info and one fetches logistics info. The remaining calls go
 * through TBApi.TaobaoClient to merge, assemble, decrypt and star-group Taobao orders and to list
 * Cainiao standard print templates. Every Taobao call that carries a shop builds the same
 * TopUseLogParams from the shop's sub-account nick, AppStatusService.PublicNetworkIP and
 * UserIdHelper.Ati, and sends baseShop.SessionKey.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using log4net;
using Newtonsoft.Json;
using ZENRIREN.DoMain.Infrastructure.Response;
using ZENRIREN.DoMain.Infrastructure.Services;
using ZENRIREN.DoMain.Model.Enum;
using ZENRIREN.DoMain.Model.Helper;
using ZENRIREN.DoMain.Model.HttpClientService;
using ZENRIREN.DoMain.Model.Models;
using ZENRIREN.Utility;
using Top.Api.Request;
using Top.Api.Response;

namespace ZENRIREN.DoMain.Model.Shop
{
    /// <summary>
    /// 店铺管理
    /// </summary>
    public partial class ShopService : BaseService
    {
        #region 获取1688授权登录链接
        /// <summary>
        /// 获取1688授权登录链接
        /// </summary>
        /// <returns></returns>
        public Response<TaobaoLoginInfo> Get1688LoginInfo()
        {
            try
            {
                // The uniquely_identified value joins the first 16 characters of Ati and the app
                // version with a pipe, for example "abcdefghijklmnop|3.2"; if Ati is shorter than
                // 16 characters, Substring throws and the general catch below logs the error and
                // returns a failure.
                var param = new Dictionary<string, string>
                {
                    {"token", AppStatusService.Account.Token},
                    {"mobile", "0"},
                    {"shopex_id", "0"},
                    {"uniquely_identified", string.Format("{0}|{1}", UserIdHelper.Ati.Substring(0, 16), AppStatusService.Version)}
                };
                var reslut = ApiClientHttp.PostString("ali1688/get_auth_login_info", param);
                // On a failed result the message packs the remote code and msg into one string; on
                // success the Data string is turned into TaobaoLoginInfo by
                // ConfusionHelper.UnConfusion instead of plain JSON deserialization.
                return !reslut.Result ? CreateResponse<TaobaoLoginInfo>(false, string.Format("code:{0},msg{1}", reslut.Code, reslut.Msg)) : CreateResponse(reslut.Result, ConfusionHelper.UnConfusion<TaobaoLoginInfo>(reslut.Data));
            }
            catch (AggregateException ex)
            {
                // AggregateException is turned into a failure without being logged; only the
                // general catch below writes to the log.
                return CreateResponse<TaobaoLoginInfo>(false, ErrorHelper.GetErrorMsg(ex));
            }
            catch (Exception ex)
            {

                Logger.Error("[ShopService.Get1688LoginInfo]" + ex);
                return CreateResponse<TaobaoLoginInfo>(false, ErrorHelper.GetErrorMsg(ex));
            }
        }
        #endregion

        #region 获取淘宝同步订单号
        /// <summary>
        /// 获取淘宝同步订单号
        /// </summary>
        /// <returns></returns>
        public Response<List<string>> GetTaoBaoTopOaidMerge(List<TopOaidMergeRequest.OrderMergeDomain> mergeList, BaseShop baseShop)
        {
            try
            {
                //组装请求日志
                var logParams = new TopUseLogParams
                {
                    UserID = baseShop.SubTaobaoUserNick,
                    UserIP = AppStatusService.PublicNetworkIP,
                    Ati = UserIdHelper.Ati
                };
                // The caller's merge list goes straight into the request without any checks here,
                // so an empty list is still sent to the API.
                var request = new TopOaidMergeRequest {MergeList_ = mergeList};
                var resp = TBApi.TaobaoClient.Execute(request, baseShop.SessionKey, logParams);
                if (resp.IsError)
                {
                    var faildDescription = string.Format("GetTaoBaoTopOaidMerge：{0} {1}", resp.SubErrMsg, resp.ErrMsg);
                    return CreateResponse<List<string>>(false, faildDescription);
                }
                // A response without an API error but with a null or empty TidList still counts as
                // a failure, so a success always carries at least one tid.
                if (resp.TidList == null || !resp.TidList.Any())
                {
                    return CreateResponse<List<string>>(false, "返回合单数据是空");
                }
                return CreateResponse(true, resp.TidList);
            }
            catch (Exception ex)
            {
                // Exceptions are logged only at debug level, and the caller gets just ex.Message.
                Logger.DebugFormat("【GetTaoBaoTopOaidMerge】{0}", ex);
                return CreateResponse<List<string>>(false, ex.Message);
            }
        }
        #endregion

        #region 请求订单合并接口
        /// <summary>
        /// 请求订单合并接口
        /// </summary>
        public Response FulfillmentOrderAssemble(Trade trade, List<Trade> trades, BaseShop baseShop)
        {
            //组装请求日志
            var logParams = new TopUseLogParams
            {
                UserID = baseShop.SubTaobaoUserNick,
                UserIP = AppStatusService.PublicNetworkIP,
                Ati = UserIdHelper.Ati
            };
            // Builds one MERGE request holding a single assemble group whose GroupId is the main
            // trade's TradeNo; every sub-order of every trade in the list is put into that one
            // group.
            var request = new FulfillmentOrderAssembleRequest ();
            var assembleOrders = new List<FulfillmentOrderAssembleRequest.AssembleOrderDomain>();
            var assemble = new FulfillmentOrderAssembleRequest.AssembleOrderDomain();
            assemble.GroupId = trade.TradeNo;
            request.Type = "MERGE";
            assemble.OrderList = new List<FulfillmentOrderAssembleRequest.OrderGroupDomain>();
            // Trades with null or empty Orders add nothing. For example, two trades with 2 and 1
            // sub-orders give three OrderGroupDomain entries, and each entry points back to its
            // own trade's TradeNo.
            trades.ForEach(t =>
            {
                if (t.Orders != null && t.Orders.Any())
                {
                    foreach (var item in t.Orders)
                    {
                        var p = new FulfillmentOrderAssembleRequest.OrderGroupDomain
                        {
                            TaobaoSubOrderId = item.OrderNo,
                            OrderType = 0,
                            ItemType = 0,
                            OrderId = t.TradeNo
                        };
                        // The parent order id is copied from OrderId, so it is the enclosing
                        // trade's TradeNo, while TaobaoSubOrderId holds the sub-order's OrderNo.
                        p.TaobaoParentOrderId = p.OrderId;
                        assemble.OrderList.Add(p);
                    }
                }
            });
            assembleOrders.Add(assemble);
            request.AssembleOrders_ = assembleOrders;
            var resp = TBApi.TaobaoClient.Execute(request, baseShop.SessionKey, logParams);
            // There is no try/catch in this method, so an exception from the client reaches the
            // caller. Otherwise success is the reverse of IsError, and ErrMsg is passed along as
            // the message even when the call succeeds.
            return CreateResponse(!resp.IsError, resp.ErrMsg);
        }
        #endregion

        #region 立即开启智能
        /// <summary>
        /// 立即开启智能
        /// </summary>
        /// <returns></returns>
        public Response EnableSmart(BaseShop baseShop)
        {
            try
            {
                // The repository's boolean result becomes the response's success flag directly,
                // and any exception becomes a failure that carries its message.
                return CreateResponse(_shopRepository.EnableSmart(baseShop));
            }
            catch (Exception ex)
            {
                Logger.DebugFormat("【EnableSmart】{0}", ex);
                return CreateResponse(false, ex.Message);
            }
        }
        #endregion

        #region 更新店铺排序
        /// <summary>
        /// 更新店铺排序
        /// </summary>
        /// <returns></returns>
        public Response UpdateShopIndex(BaseShop baseShop)
        {
            try
            {
                return CreateResponse(_shopRepository.UpdateIndex(baseShop));
            }
            catch (Exception ex)
            {
                // Errors from this method are logged under the UpdateTemplateIndex tag, so search
                // the logs by that name.
                Logger.DebugFormat("【UpdateTemplateIndex】{0}", ex);
                return CreateResponse(false, ex.Message);
            }
        }
        #endregion

        #region 删除店铺
        /// <summary>
        /// 删除店铺
        /// </summary>
        /// <returns></returns>
        public Response DeleteShop(BaseShop shop)
        {
            try
            {
                // The flag is set on the caller's object before Remove runs, so it stays true on
                // that instance even if Remove returns false or throws.
                shop.IsDelete = true;
                var result = _shopRepository.Remove(shop);
                return CreateResponse(result);
            }
            catch (Exception ex)
            {
                Logger.DebugFormat("【DeleteShop】{0}", ex);
                return CreateResponse(false, ex.Message);
            }
        }
        #endregion

        #region 启用/禁用店铺
        /// <summary>
        /// 启用/禁用店铺
        /// </summary>
        /// <returns></returns>
        public Response EnableShop(BaseShop shop)
        {
            try
            {
                var result = _shopRepository.EnableShop(shop);
                return CreateResponse(result);
            }
            catch (Exception ex)
            {
                Logger.DebugFormat("【EnableShop】{0}", ex);
                return CreateResponse(false, ex.Message);
            }
        }
        #endregion

        #region 判断店铺是否存在
        /// <summary>
        /// 判断店铺是否存在
        /// </summary>
        /// <returns></returns>
        public Response<bool> ExisteShop(string taobaoUserNick)
        {
            try
            {
                var result = _shopRepository.Exists(taobaoUserNick);
                // Success means only that the lookup did not throw; the existence answer is in
                // Data.
                return CreateResponse(true, result);
            }
            catch (Exception ex)
            {
                Logger.DebugFormat("【ExisteShop】{0}", ex);
                // On an exception, Data is false as well, so callers must check the success flag
                // to tell "not found" apart from "query failed".
                return CreateResponse(false, false, ex.Message);
            }
        }
        #endregion

        #region 判断店铺是否存在(根据供应商Id)
        /// <summary>
        /// 判断店铺是否存在(根据供应商Id)
        /// </summary>
        /// <param name="verderId">供应商id</param>
        /// <param name="shopType">店铺类型</param>
        /// <returns></returns>
        public Response<bool> ExisteShop(long verderId, ShopType shopType)
        {
            try
            {
                var result = _shopRepository.Exists(verderId, shopType);
                // Same pattern as the nick-based check: the success flag reports whether the query
                // ran, and Data holds whether a shop for this vendor id and type exists.
                return CreateResponse(true, result);
            }
            catch (Exception ex)
            {
                Logger.DebugFormat("【ExisteShop】{0}", ex);
                return CreateResponse(false, false, ex.Message);
            }
        }

        /// <summary>
        /// 判断淘宝是否已经存在
        /// </summary>
        /// <returns></returns>
        public Response<bool> ExisteShop(string taobaoUserNick, ShopType shopType)
        {
            try
            {
                // Checks existence by both nick and shop type, so the same nick under a different
                // ShopType gives a separate answer.
                var result = _shopRepository.Exists(taobaoUserNick, shopType);
                return CreateResponse(true, result);
            }
            catch (Exception ex)
            {
                Logger.DebugFormat("【ExisteShop】{0}", ex);
                return CreateResponse(false, false, ex.Message);
            }
        }

        #endregion

        #region 添加店铺
        /// <summary>
        /// 添加店铺
        /// </summary>
        /// <returns></returns>
        public Response<bool> AddShop(BaseShop shop)
        {
            try
            {
                var result = _shopRepository.Add(shop);
                // Success stays true even when Add returns false; the outcome is in Data and in
                // the "成功"/"失败" message.
                return CreateResponse(true, result, result ? "成功" : "失败");
            }
            catch (Exception ex)
            {
                Logger.DebugFormat("【AddShop】{0}", ex);
                return CreateResponse<bool>(false, ex.Message);
            }
        }
        #endregion

        #region 获取店铺
        /// <summary>
        /// 获取店铺
        /// </summary>
        /// <returns></returns>
        public Response<BaseShop> GetShop(ShopType shopType, string shopIdent)
        {
            try
            {
                var result = _shopRepository.FindBy(shopType, shopIdent);
                // Success is true whenever FindBy does not throw, so Data is whatever the
                // repository returned, and callers should check it before use.
                return CreateResponse(true, result);
            }
            catch (Exception ex)
            {
                Logger.DebugFormat("【GetShop】{0}", ex);
                return CreateResponse<BaseShop>(false, ex.Message);
            }
        }
        /// <summary>
        /// 获取店铺
        /// </summary>
        /// <returns></returns>
        public Response<BaseShop> GetShop(ShopType shopType, long sellerId)
        {
            try
            {
                var result = _shopRepository.FindBy(shopType, sellerId);
                return CreateResponse(true, result);
            }
            catch (Exception ex)
            {
                Logger.DebugFormat("【GetShop】{0}", ex);
                return CreateResponse<BaseShop>(false, ex.Message);
            }
        }

        /// <summary>
        /// Narrows the lookup by shop name as well as type and identifier; the error handling is
        /// the same as the other overloads.
        /// </summary>
        public Response<BaseShop> GetShop(ShopType shopType, string shopIdent, string shopName)
        {
            try
            {
                var result = _shopRepository.FindBy(shopType, shopIdent, shopName);
                return CreateResponse(true, result);
            }
            catch (Exception ex)
            {
                Logger.DebugFormat("【GetShop】{0}", ex);
                return CreateResponse<BaseShop>(false, ex.Message);
            }
        }
        /// <summary>
        /// Looks up a shop by its numeric id and wraps the result the same way as the other
        /// overloads.
        /// </summary>
        public Response<BaseShop> GetShop(int shopId)
        {
            try
            {
                var result = _shopRepository.FindBy(shopId);
                return CreateResponse(true, result);
            }
            catch (Exception ex)
            {
                Logger.DebugFormat("【GetShop】{0}", ex);
                return CreateResponse<BaseShop>(false, ex.Message);
            }
        }

        #endregion

        #region  获取店铺集合
        /// <summary>
        /// 获取店铺集合
        /// </summary>
        /// <returns></returns>
        public Response<IEnumerable<BaseShop>> GetShops()
        {
            try
            {
                // Returns the repository's enumerable as it comes, without copying it into a list
                // here.
                var result = _shopRepository.FindAll();
                return CreateResponse(true, result);
            }
            catch (Exception ex)
            {
                Logger.DebugFormat("【GetShops】{0}", ex);
                return CreateResponse<IEnumerable<BaseShop>>(false, ex.Message);
            }
        }
        #endregion

        #region 修改店铺
        /// <summary>
        /// 修改店铺
        /// </summary>
        /// <returns></returns>
        public Response<bool> UpdateShop(BaseShop shop)
        {
            try
            {
                var result = _shopRepository.Save(shop);
                // As in AddShop, success only means no exception was thrown; whether the save took
                // effect is in Data and in the message.
                return CreateResponse(true, result, result ? "成功" : "失败");
            }
            catch (Exception ex)
            {
                Logger.DebugFormat("【UpdateShop】{0}", ex);
                return CreateResponse<bool>(false, ex.Message);
            }
        }
        #endregion

        #region 淘宝物流

        /// <summary>
        /// 用于进行物流查询
        /// </summary>
        /// <param name="tradeNo"></param>
        /// <param name="sessionToken"></param>
        /// <returns></returns>
        public Response<LogisticsOrders> GetTaobaoLogistics(string tradeNo, string sessionToken)
        {
            try
            {
                // The session token comes from the caller, unlike the 1688 call, which sends fixed
                // mobile and shopex_id values.
                var param = new Dictionary<string, string>
                {
                    {"token", AppStatusService.Account.Token},
                    {"session_token",sessionToken}, 
                    {"tid", tradeNo}
                };
                var reslut = ApiClientHttp.PostString("logistics/get_logistics_info", param);
                if (!reslut.Result)
                {
                    return CreateResponse<LogisticsOrders>(false, string.Format(@"code:{0} msg{1}", reslut.Code, reslut.Msg));
                }
                // Data is plain JSON here; if it deserializes to null, for example when Data is
                // the text "null", the method reports a conversion failure rather than success
                // with an empty value.
                var Data = JsonConvert.DeserializeObject<LogisticsOrders>(reslut.Data);
                if (Data == null)
                {
                    return CreateResponse<LogisticsOrders>(false, "转换物流信息失败");
                }
                return CreateResponse<LogisticsOrders>(true, Data);
            }
            catch (AggregateException exception)
            {
                // Both catch blocks log through ErrorHelper.GetErrorMsg but return only the
                // exception's own Message to the caller.
                Logger.ErrorFormat("[TdlApiServices.GetTaobaoLogistics.AggregateException]:{0}", ErrorHelper.GetErrorMsg(exception));
                return CreateResponse<LogisticsOrders>(false, exception.Message);
            }
            catch (Exception e)
            {
                Logger.ErrorFormat("[TdlApiServices.GetTaobaoLogistics.Exception]:{0}", ErrorHelper.GetErrorMsg(e));
                return CreateResponse<LogisticsOrders>(false, e.Message);
            }
        }

        /// <summary>
        /// 淘宝物流订单号解密扩展接口
        /// </summary>
        /// <param name="trade">订单</param>
        /// <param name="baseShop"></param>
        /// <param name="scene">1001:打印时 2001 添加备注 2002 标记</param>
        /// <returns></returns>
        public Response<TopSecretExtendResponse.SecretNoDomain> TaobaoSecretExtend(Trade trade, BaseShop baseShop,string scene = "1001")
        {
            try
            {
                //超出的天数
                var extendDays = 10;
                // Scenes 2001 and 2002 extend by 1 day and every other scene, including the
                // default 1001, extends by 10. For example, scene "2002" gives ExtendDays = 1. A
                // null scene throws on Equals, and the catch turns that into a failure.
                if (scene.Equals("2001") || scene.Equals("2002"))
                {
                    extendDays = 1;
                }
                var request = new TopSecretExtendRequest();
                //组装请求日志
                var logParams = new TopUseLogParams
                {
                    UserID = baseShop.SubTaobaoUserNick,
                    UserIP = AppStatusService.PublicNetworkIP,
                    Ati = UserIdHelper.Ati
                };

                var requestDomain = new TopSecretExtendRequest.SecretNoExtendRequestDomain();
                // TradeMemo is used as the Oaid in this request and in the decrypt and star-group
                // calls below, so it must already hold the order's oaid.
                requestDomain.Oaid = trade.TradeMemo;
                // For TBFX shops the order id sent is trade.CityId; every other shop type sends
                // trade.TradeId.
                if (trade.ShopType == ShopType.TBFX)
                {
                    requestDomain.OrderId = trade.CityId;
                }
                else
                {
                    requestDomain.OrderId = trade.TradeId;
                }

                requestDomain.Scene = scene;
                requestDomain.ExtendDays = extendDays;
                request.ExtendRequest_ = requestDomain;

                var resp = TBApi.TaobaoClient.Execute(request, baseShop.SessionKey, logParams);
                if (resp.IsError)
                {
                    var faildDescription = string.Format("TaobaoTradeDecrypt：{0} {1}", resp.SubErrMsg, resp.ErrMsg);
                    Logger.Error(faildDescription);
                    return CreateResponse<TopSecretExtendResponse.SecretNoDomain>(false, faildDescription);
                }
                // A response without an API error but with a null Result is still treated as a
                // failure, so a success always carries a SecretNoDomain.
                if (resp.Result == null)
                {
                    return CreateResponse<TopSecretExtendResponse.SecretNoDomain>(false, "未找到延长数据");
                }
                return CreateResponse(true, resp.Result);
            }
            catch (Exception ex)
            {
                Logger.ErrorFormat("[TopSecretExtendResponse]{0}", ex);
                return CreateResponse<TopSecretExtendResponse.SecretNoDomain>(false, ex.Message);
            }
        }

        /// <summary>
        /// 解密订单信息
        /// </summary>
        /// <param name="trade">订单</param>
        /// <param name="baseShop"></param>
        /// <param name="scene">1001:打印时 2001 添加备注 2002 标记</param>
        /// <returns></returns>
        public Response<TopOaidDecryptResponse.ReceiverDomain> TaobaoTradeDecrypt(Trade trade, BaseShop baseShop, string scene = "1001")
        {
            try
            {
                //30天或者是1天
                var secretNoDays = 30;
                // The number of secret-number days follows the same scene rule as the extend call:
                // 30 days by default and 1 day for scenes 2001 and 2002.
                if (scene.Equals("2001") || scene.Equals("2002"))
                {
                    secretNoDays = 1;
                }
                var request = new TopOaidDecryptRequest();
                var receivers = new List<TopOaidDecryptRequest.ReceiverQueryDomain>
                    {
                        new TopOaidDecryptRequest.ReceiverQueryDomain
                            {
                                // Tid is CityId as a string for TBFX shops and TradeNo for all
                                // others, which differs from the extend call's use of TradeId.
                                Oaid = trade.TradeMemo,
                                Tid = trade.ShopType==ShopType.TBFX? trade.CityId.ToString() :  trade.TradeNo,
                                Scene = scene,
                                SecretNoDays = secretNoDays
                            }
                    };
                //组装请求日志
                var logParams = new TopUseLogParams
                {
                    UserID = baseShop.SubTaobaoUserNick,
                    UserIP = AppStatusService.PublicNetworkIP,
                    Ati = UserIdHelper.Ati
                };
                request.QueryList_ = receivers;
                var resp = TBApi.TaobaoClient.Execute(request, baseShop.SessionKey, logParams);
                if (resp.IsError)
                {
                    var faildDescription = string.Format("TaobaoTradeDecrypt：{0} {1}", resp.SubErrMsg, resp.ErrMsg);
                    Logger.Error(faildDescription);
                    return CreateResponse<TopOaidDecryptResponse.ReceiverDomain>(false, faildDescription);
                }
                if (resp.ReceiverList == null || !resp.ReceiverList.Any())
                {
                    return CreateResponse<TopOaidDecryptResponse.ReceiverDomain>(false, "未找到解密数据");
                }
                // Only one receiver is queried, so only the first list entry is returned, and the
                // API RequestId is passed back as the response message.
                return CreateResponse(true, resp.ReceiverList[0], resp.RequestId.ToString());
            }
            catch (Exception ex)
            {
                Logger.ErrorFormat("[TaobaoTradeDecrypt]{0}", ex);
                return CreateResponse<TopOaidDecryptResponse.ReceiverDomain>(false, ex.Message);
            }
        }

        /// <summary>
        /// 查询星标分组
        /// </summary>
        /// <param name="trade"></param>
        /// <param name="baseShop"></param>
        /// <returns></returns>
        public Response<TopSecretGroupQueryResponse> TaobaoTradeSecretGroupQuery(Trade trade, BaseShop baseShop)
        {
            try
            {
                var request = new TopSecretGroupQueryRequest();
                //组装请求日志
                var logParams = new TopUseLogParams
                {
                    UserID = baseShop.SubTaobaoUserNick,
                    UserIP = AppStatusService.PublicNetworkIP,
                    Ati = UserIdHelper.Ati
                };
                // The query is keyed only by the oaid held in TradeMemo.
                var domain = new TopSecretGroupQueryRequest.SecretOrderGGroupQueryExternalRequestDomain
                {
                    Oaid = trade.TradeMemo
                };
                request.SecretOrderGGroupQueryExternalRequest_ = domain;
                var resp = TBApi.TaobaoClient.Execute(request, baseShop.SessionKey, logParams);
                if (resp.IsError)
                {
                    var faildDescription = string.Format("{0} {1}", resp.SubErrMsg, resp.ErrMsg);
                    Logger.Error(faildDescription);
                    return CreateResponse<TopSecretGroupQueryResponse>(false, faildDescription);
                }
                // On success the whole TOP response is returned rather than one extracted field,
                // leaving its parsing to the caller.
                return CreateResponse(true, resp);
            }
            catch (Exception ex)
            {
                // Exceptions here are logged under the TaobaoTradeSecretGroupUpdate tag, the same
                // tag the update method below uses.
                Logger.ErrorFormat("[TaobaoTradeSecretGroupUpdate]{0}", ex);
                return CreateResponse<TopSecretGroupQueryResponse>(false, ex.Message);
            }
        }

        /// <summary>
        /// 开通和关闭加星标
        /// </summary>
        /// <param name="trade">订单</param>
        /// <param name="baseShop"></param>
        /// <param name="operateType">操作类型</param>
        /// <returns></returns>
        public Response TaobaoTradeSecretGroupUpdate(Trade trade, BaseShop baseShop, string operateType = "ADD_GXB_GROUP")
        {
            try
            {
                var request = new TopSecretGroupUpdateRequest();

                //组装请求日志
                var logParams = new TopUseLogParams  {
                    UserID = baseShop.SubTaobaoUserNick,
                    UserIP = AppStatusService.PublicNetworkIP,
                    Ati = UserIdHelper.Ati
                };

                var domain = new TopSecretGroupUpdateRequest.SecretOrderGGroupUpdateExternalRequestDomain();
                domain.Oaid = trade.TradeMemo;
                // The default operation is ADD_GXB_GROUP; callers pass another operate type string
                // to change what this call does, as the method summary describes for closing.
                domain.OperateType = operateType ;
                // Only the trade's receiver mobile is sent, always as a one-element list.
                domain.MobileList = new List<string>{trade.ReceiverMobile};
                request.SecretOrderGGroupUpdateExternalRequest_ = domain;
                var resp = TBApi.TaobaoClient.Execute(request, baseShop.SessionKey, logParams);
                if (resp.IsError)
                {
                    var faildDescription = string.Format("{0} {1}", resp.SubErrMsg, resp.ErrMsg);
                    Logger.Error(faildDescription);
                    return CreateResponse(false, faildDescription);
                }
                // Success carries no data; callers only learn that the API reported no error.
                return CreateResponse(true);
            }
            catch (Exception ex)
            {
                Logger.ErrorFormat("[TaobaoTradeSecretGroupUpdate]{0}", ex);
                return CreateResponse(false, ex.Message);
            }
        }

        /// <summary>
        /// 批量解密订单
        /// </summary>
        /// <param name="trades">待解密的订单</param>
        /// <param name="baseShop">店铺</param>
        /// <param name="scene">场景 1005 仓储任务(拉取淘订单)</param>
        /// <returns></returns>
        public Response<List<TopOaidDecryptResponse.ReceiverDomain>> TaobaoTradesDecrypt(List<TradeFullinfoGetResponse> trades, BaseShop baseShop, string scene = "1005")
        {
            try
            {
                var request = new TopOaidDecryptRequest();
                var receivers = new List<TopOaidDecryptRequest.ReceiverQueryDomain>();
                trades.ForEach(t =>
                {
                    // Trades with a blank Oaid are skipped. If every trade is skipped, an empty
                    // query list is still sent to the API, and an empty reply comes back as the
                    // "未找到解密数据" failure.
                    if (string.IsNullOrWhiteSpace(t.Trade.Oaid))
                    {
                        return;
                    }
                    // Unlike the single-trade decrypt, no SecretNoDays is set, and the Tid comes
                    // from the TOP trade's own Tid.
                    receivers.Add(new TopOaidDecryptRequest.ReceiverQueryDomain
                    {
                        Oaid = t.Trade.Oaid,
                        Tid = t.Trade.Tid.ToString(),
                        Scene = scene
                    });
                });

                //组装请求日志
                var logParams = new TopUseLogParams
                {
                    UserID = baseShop.SubTaobaoUserNick,
                    UserIP = AppStatusService.PublicNetworkIP,
                    Ati = UserIdHelper.Ati
                };
                request.QueryList_ = receivers;
                var resp = TBApi.TaobaoClient.Execute(request, baseShop.SessionKey, logParams);
                if (resp.IsError)
                {
                    var faildDescription = string.Format("TaobaoTradeDecrypt：{0} {1}", resp.SubErrMsg, resp.ErrMsg);
                    Logger.Error(faildDescription);
                    return CreateResponse<List<TopOaidDecryptResponse.ReceiverDomain>>(false, faildDescription);
                }
                if (resp.ReceiverList == null || !resp.ReceiverList.Any())
                {
                    return CreateResponse<List<TopOaidDecryptResponse.ReceiverDomain>>(false, "未找到解密数据");
                }
                // The full receiver list is returned as the API gave it; callers match entries to
                // trades themselves.
                return CreateResponse(true, resp.ReceiverList);
            }
            catch (Exception ex)
            {
                Logger.ErrorFormat("[TaobaoTradeDecrypt]{0}", ex);
                return CreateResponse<List<TopOaidDecryptResponse.ReceiverDomain>>(false, ex.Message);
            }
        }
        #endregion

        #region 获取厂商模板
        /// <summary>
        /// 获取厂商模板
        /// </summary>
        public Response<List<SystemTemplate>> GetStdTemplates(BaseShop baseShop = null)
        {
            try
            {
                // This request is executed without a session key or log parameters, so the
                // baseShop argument is not used.
                var request = new CainiaoCloudprintStdtemplatesGetRequest();
                var resp = TBApi.TaobaoClient.Execute(request);
                // If serializing the template data gives a blank string, the method returns null
                // instead of a Response, so callers must handle a null return.
                if (string.IsNullOrWhiteSpace(JsonConvert.SerializeObject(resp.Result.Datas)))
                {
                    return null;
                }
                
                var templates = new List<SystemTemplate>();
                if (resp.IsError)
                {
                    var faildDescription = string.Format("查询系统模板出错：{0} {1}", resp.SubErrMsg, resp.ErrMsg);
                    Logger.Error(faildDescription);
                    return CreateResponse<List<SystemTemplate>>(false, faildDescription);
                }
                // Each carrier entry's CpCode is copied onto every template built from its
                // StandardTemplates.
                foreach (var result in resp.Result.Datas)
                {
                    foreach (var doDomain in result.StandardTemplates)
                    {
                        // Templates whose name contains "快运" are filtered: those with
                        // StandardWaybillType 1 are dropped, and for the rest IsOneUnited is true
                        // for types 6 and 9.
                        if (doDomain.StandardTemplateName.Contains("快运"))
                        {
                            if (doDomain.StandardWaybillType != 1)
                            {
                                // IsTriplet is set from the template name containing "三联", not
                                // from any waybill type value.
                                templates.Add(new SystemTemplate
                                    {
                                        CpCode = result.CpCode,
                                        TemplateName = doDomain.StandardTemplateName,
                                        TemplateUrl = doDomain.StandardTemplateUrl,
                                        TemplateId = doDomain.StandardTemplateId,
                                        IsTriplet = doDomain.StandardTemplateName.Contains("三联"),
                                        IsOneUnited = doDomain.StandardWaybillType == 6 || doDomain.StandardWaybillType == 9,
                                        StandardWaybillType = doDomain.StandardWaybillType,
                                        BrandCode = doDomain.BrandCode,
                                    });
                            }
                        }
                        else
                        {
                            // All other templates are kept. Here IsOneUnited is true only for type
                            // 6, so a non-freight type 9 template gets false while a freight type
                            // 9 template gets true.
                            templates.Add(new SystemTemplate
                                {
                                    CpCode = result.CpCode,
                                    TemplateName = doDomain.StandardTemplateName,
                                    TemplateUrl = doDomain.StandardTemplateUrl,
                                    TemplateId = doDomain.StandardTemplateId,
                                    IsTriplet = doDomain.StandardTemplateName.Contains("三联"),
                                    IsOneUnited = doDomain.StandardWaybillType == 6,
                                    StandardWaybillType = doDomain.StandardWaybillType,
                                    BrandCode = doDomain.BrandCode,
                                });
                        }
                    }
                }
                // The list can be empty when the API returns carriers without templates, and that
                // still counts as success.
                return CreateResponse(true, templates);
            }
            catch (Exception ex)
            {
                Logger.ErrorFormat("[GetStdTemplates]{0}", ex);
                return CreateResponse<List<SystemTemplate>>(false, ex.Message);
            }
        } 
        #endregion

    }
}

/*
 * Wraps the Taobao Open Platform's Cainiao waybill and merchant-pickup calls as methods of
 * ShopService, each turning one remote call into a Response<T>. Every method follows the same
 * path. It builds a TopUseLogParams record from the shop's SubTaobaoUserNick,
 * AppStatusService.PublicNetworkIP and UserIdHelper.Ati, fills a request object (some from trades
 * and a sender address), and runs it through TBApi.TaobaoClient.Execute with the shop's
 * SessionKey. It then maps the reply through CreateResponse. Each body sits inside try/catch, so
 * an exception reaches the caller as a failed response holding ex.Message rather than being
 * thrown. The methods share no state of their own, and none has to be called before another.
 */
using System;
using System.Collections.Generic;
using log4net;
using ZENRIREN.DoMain.Infrastructure.Services;
using Top.Api.Response;
using Top.Api.Request;
using ZENRIREN.DoMain.Infrastructure.Response;
using ZENRIREN.DoMain.Model.HttpClientService;
using Newtonsoft.Json;
using System.IO.Compression;
using ZENRIREN.Utility;
using ZENRIREN.DoMain.Model.Enum;

namespace ZENRIREN.DoMain.Model.Shop
{
    public partial class ShopService : BaseService
    {
        /// <summary>
        /// 查看电子面单
        /// </summary>
        /// <param name="baseShop"></param>
        /// <returns></returns>
        public Response<List<Top.Api.Response.CainiaoWaybillIiSearchResponse.WaybillApplySubscriptionInfoDomain>> SearchCainiaoWayBill(BaseShop baseShop,string cpcode="")
        {
            // Everything runs inside the try, so a null cpcode (Equals on null throws) or a null
            // baseShop becomes a failed response with the exception message instead of an
            // exception.
            try
            {
                //名称需要转换
                if (cpcode.Equals("FENGWANG"))
                {
                    cpcode = "SF";
                }
                if (cpcode.Equals("JTSD"))
                {
                    cpcode = "HTKY";
                }
                //检测是否正确
                if (string.IsNullOrWhiteSpace(baseShop.SessionKey))
                {
                    // This is the only method in the file that rejects an empty or whitespace
                    // session key before calling the platform. It returns at once without building
                    // the log record or making a remote call.
                    return CreateResponse<List<Top.Api.Response.CainiaoWaybillIiSearchResponse.WaybillApplySubscriptionInfoDomain>>(false, "授权令牌不得为空");
                }
                //检查用户IP
                var log = new TopUseLogParams()
                {
                    UserID = baseShop.SubTaobaoUserNick,
                    UserIP = AppStatusService.PublicNetworkIP,
                    Ati = UserIdHelper.Ati
                };
                // The request carries only the carrier code, so one call returns the subscription
                // entries for that code under the shop's authorization.
                CainiaoWaybillIiSearchRequest topApi = new CainiaoWaybillIiSearchRequest
                {
                    CpCode = cpcode
                };
                // The session key identifies the shop to the platform, and the log record travels
                // with the call.
                CainiaoWaybillIiSearchResponse result = TBApi.TaobaoClient.Execute(topApi, baseShop.SessionKey, log);
                // Unlike the pickup methods below, the failure text here joins SubErrMsg and then
                // ErrMsg, and it is written to the logger before returning.
                if (result.IsError)
                {
                    var errStr = string.Format("电子面单查询出错：{0} {1}", result.SubErrMsg, result.ErrMsg);
                    Logger.Error(errStr);
                    return CreateResponse<List<CainiaoWaybillIiSearchResponse.WaybillApplySubscriptionInfoDomain>>(false, errStr);
                }
                // The subscription list is returned without a null check, so a successful response
                // can carry a null list when the platform returns none.
                return CreateResponse<List<CainiaoWaybillIiSearchResponse.WaybillApplySubscriptionInfoDomain>>(true, result.WaybillApplySubscriptionCols, "");
            }
            catch (Exception ex)
            {
                // The log line gets the whole exception via ErrorFormat, while the caller only
                // receives ex.Message.
                Logger.ErrorFormat("[SearchCainiaoWayBill]{0}", ex);

                return CreateResponse<List<CainiaoWaybillIiSearchResponse.WaybillApplySubscriptionInfoDomain>>(false, ex.Message);
            }
        }

        /// <summary>
        /// 本接口用于商家查看可以使用的寄件服务信息
        /// </summary>
        /// <param name="baseShop"></param>
        /// <returns></returns>
        public Response<CainiaoPickupBusinessUsableservicesResponse.ExternalIntegrationServiceDomain> CainiaoPickupBusinessUsableservicesRequest(BaseShop baseShop)
        {
            // From here on, no method checks SessionKey locally; an empty key is passed straight
            // to Execute and any rejection comes back through IsError or an exception.
            try
            {
                //检查用户IP
                var log = new TopUseLogParams()
                {
                    UserID = baseShop.SubTaobaoUserNick,
                    UserIP = AppStatusService.PublicNetworkIP,
                    Ati = UserIdHelper.Ati
                };
                // The request has no parameters; the shop is identified only by the session key
                // passed to Execute.
                CainiaoPickupBusinessUsableservicesRequest topApi = new CainiaoPickupBusinessUsableservicesRequest();
                CainiaoPickupBusinessUsableservicesResponse result = TBApi.TaobaoClient.Execute(topApi, baseShop.SessionKey, log);
                // Checks run in a fixed order: platform error, then missing Result, then business
                // failure. Reading Result.Success before the null check would throw on a null
                // Result and lose the clearer message.
                if (result.IsError)
                {
                    // Failure text has the form "code:<ErrCode> err:<SubErrMsg>"; ErrMsg is not
                    // included, and nothing is logged.
                    return CreateResponse<CainiaoPickupBusinessUsableservicesResponse.ExternalIntegrationServiceDomain>(false, string.Format("code:{0} err:{1}", result.ErrCode, result.SubErrMsg));
                }
                if (result.Result == null)
                {
                    return CreateResponse<CainiaoPickupBusinessUsableservicesResponse.ExternalIntegrationServiceDomain>(false, "获取到的菜鸟商家寄件查看可以使用的寄件服务信息是空的");
                }
                if (!result.Result.Success)
                {
                    // A business-level failure passes the platform's StatusMessage through as the
                    // response message.
                    return CreateResponse<CainiaoPickupBusinessUsableservicesResponse.ExternalIntegrationServiceDomain>(false, result.Result.StatusMessage);
                }
                // Only Result.Data is unwrapped for the caller; the Success flag and StatusMessage
                // are dropped once checked.
                return CreateResponse<CainiaoPickupBusinessUsableservicesResponse.ExternalIntegrationServiceDomain>(true, result.Result.Data, "");
            }
            catch (Exception ex)
            {
                // This catch, like those in the other pickup methods, returns the message without
                // logging the exception.
                return CreateResponse<CainiaoPickupBusinessUsableservicesResponse.ExternalIntegrationServiceDomain>(false, ex.Message);
            }
        }

        /// <summary>
        /// 获取通知信息
        /// </summary>
        /// <param name="baseShop"></param>
        /// <returns></returns>
        public Response<CainiaoPickupBusinessNoticeinfoGetResponse.MarketingSenseEntryInfoDomain> CainiaoPickupBusinessNoticeinfoGetRequest(BaseShop baseShop)
        {
            try
            {
                //检查用户IP
                var log = new TopUseLogParams()
                {
                    UserID = baseShop.SubTaobaoUserNick,
                    UserIP = AppStatusService.PublicNetworkIP,
                    Ati = UserIdHelper.Ati
                };
                // Same parameterless pattern as the usable-services call, with the same
                // three-stage check of the reply.
                CainiaoPickupBusinessNoticeinfoGetRequest topApi = new CainiaoPickupBusinessNoticeinfoGetRequest();
                CainiaoPickupBusinessNoticeinfoGetResponse result = TBApi.TaobaoClient.Execute(topApi, baseShop.SessionKey, log);
                if (result.IsError)
                {
                    return CreateResponse<CainiaoPickupBusinessNoticeinfoGetResponse.MarketingSenseEntryInfoDomain>(false, string.Format("code:{0} err:{1}", result.ErrCode, result.SubErrMsg));
                }
                if (result.Result == null)
                {
                    return CreateResponse<CainiaoPickupBusinessNoticeinfoGetResponse.MarketingSenseEntryInfoDomain>(false, "获取到的通知信息是空的");
                }
                if (!result.Result.Success)
                {
                    return CreateResponse<CainiaoPickupBusinessNoticeinfoGetResponse.MarketingSenseEntryInfoDomain>(false, result.Result.StatusMessage);
                }
                // On success the caller gets Result.Data.
                return CreateResponse<CainiaoPickupBusinessNoticeinfoGetResponse.MarketingSenseEntryInfoDomain>(true, result.Result.Data, "");
            }
            catch (Exception ex)
            {
                return CreateResponse<CainiaoPickupBusinessNoticeinfoGetResponse.MarketingSenseEntryInfoDomain>(false, ex.Message);
            }
        }

        /// <summary>
        /// 菜鸟商家寄件查看预估价
        /// </summary>
        /// <returns></returns>
        public Response<CainiaoPickupBusinessPreorderviewGetResponse.OrderViewDtoDomain> CainiaoPickupBusinessPreorderviewGetRequest(List<Trade> trades, BaseShop baseShop, AddressLibrary addsLibrary, int weight = 1)
        {
            try
            {
                //检查用户IP
                var log = new TopUseLogParams()
                {
                    UserID = baseShop.SubTaobaoUserNick,
                    UserIP = AppStatusService.PublicNetworkIP,
                    Ati = UserIdHelper.Ati
                };
                // The preview request is filled from every trade in the list plus one shared
                // sender address before a single Execute call.
                CainiaoPickupBusinessPreorderviewGetRequest topApi = new CainiaoPickupBusinessPreorderviewGetRequest();
                List<CainiaoPickupBusinessPreorderviewGetRequest.GuoGuoPackageInfoDomain> packageInfoList = new List<CainiaoPickupBusinessPreorderviewGetRequest.GuoGuoPackageInfoDomain>();
                // Each trade becomes exactly one package entry, in list order. An empty list is
                // not rejected locally and is sent as an empty package list.
                trades.ForEach(trade =>
                {
                    // PackageId and TaobaoOrderId both carry TradeNo, and the trade's TradeMemo is
                    // sent as the Oaid. One weight applies to every package and is multiplied by
                    // 1000: the default weight 1 gives "1000", weight 3 gives "3000". It is
                    // formatted with the invariant culture so the string does not follow the
                    // server's locale. Addresses are joined with no separators, so parts "A", "B",
                    // "C", "D" give "ABCD". The sender is the same address-library entry for every
                    // package.
                    var packageInfoDomain = new CainiaoPickupBusinessPreorderviewGetRequest.GuoGuoPackageInfoDomain
                    {
                        PackageId = trade.TradeNo,
                        Weight = (weight * 1000).ToString(System.Globalization.CultureInfo.InvariantCulture),
                        Receiver = new CainiaoPickupBusinessPreorderviewGetRequest.BusinessCustomerDomain
                        {
                            Name = trade.ReceiverName,
                            Mobile = trade.ReceiverMobile,
                            FullAddressDetail = string.Format("{0}{1}{2}{3}", trade.ReceiverState, trade.ReceiverCity, trade.ReceiverDistrict, trade.ReceiverAddress),
                            EncryptedCustomerInfo = new CainiaoPickupBusinessPreorderviewGetRequest.EncryptedCustomerInfoDomain
                            {
                                TaobaoOrderId = trade.TradeNo,
                                Oaid = trade.TradeMemo
                            }
                        },
                        Sender = new CainiaoPickupBusinessPreorderviewGetRequest.BusinessCustomerDomain
                        {
                            Name = addsLibrary.Name,//发件人
                            Mobile = addsLibrary.Mobile,
                            FullAddressDetail = string.Format("{0}{1}{2}{3}", addsLibrary.State, addsLibrary.City, addsLibrary.District, addsLibrary.AddressDetail)
                        }
                    };
                    packageInfoList.Add(packageInfoDomain);
                });
                // The list is attached only after the loop finishes, so an exception while
                // building any package stops the request from being sent.
                topApi.PackageInfoList_ = packageInfoList;

                // One remote call covers all packages at once.
                CainiaoPickupBusinessPreorderviewGetResponse result = TBApi.TaobaoClient.Execute(topApi, baseShop.SessionKey, log);
                if (result.IsError)
                {
                    return CreateResponse<CainiaoPickupBusinessPreorderviewGetResponse.OrderViewDtoDomain>(false, string.Format("code:{0} err:{1}", result.ErrCode, result.SubErrMsg));
                }
                if (result.Result == null)
                {
                    // A missing Result is reported with the same text as the notice-info method.
                    return CreateResponse<CainiaoPickupBusinessPreorderviewGetResponse.OrderViewDtoDomain>(false, "获取到的通知信息是空的");
                }
                if (!result.Result.Success)
                {
                    return CreateResponse<CainiaoPickupBusinessPreorderviewGetResponse.OrderViewDtoDomain>(false, result.Result.StatusMessage);
                }
                // Success returns Result.Data, the price preview object for the submitted
                // packages.
                return CreateResponse<CainiaoPickupBusinessPreorderviewGetResponse.OrderViewDtoDomain>(true, result.Result.Data, "");
            }
            catch (Exception ex)
            {
                return CreateResponse<CainiaoPickupBusinessPreorderviewGetResponse.OrderViewDtoDomain>(false, ex.Message);
            }
        }

        /// <summary>
        /// 菜鸟商家寄件校验商家认证信息
        /// </summary>
        /// <param name="baseShop"></param>
        /// <returns></returns>
        public Response<CainiaoPickupBusinessPrecheckResponse.ContractAndLicenseDomain> CainiaoPickupBusinessPrecheckRequest(BaseShop baseShop)
        {
            try
            {
                //检查用户IP
                var log = new TopUseLogParams()
                {
                    UserID = baseShop.SubTaobaoUserNick,
                    UserIP = AppStatusService.PublicNetworkIP,
                    Ati = UserIdHelper.Ati
                };
                // The precheck takes no input beyond the session key.
                var topApi = new CainiaoPickupBusinessPrecheckRequest();
                CainiaoPickupBusinessPrecheckResponse result = TBApi.TaobaoClient.Execute(topApi, baseShop.SessionKey, log);
                if (result.IsError)
                {
                    return CreateResponse<CainiaoPickupBusinessPrecheckResponse.ContractAndLicenseDomain>(false, string.Format("code:{0} err:{1}", result.ErrCode, result.SubErrMsg));
                }
                if (result.Result == null)
                {
                    return CreateResponse<CainiaoPickupBusinessPrecheckResponse.ContractAndLicenseDomain>(false, "获取到的通知信息是空的");
                }
                if (!result.Result.Success)
                {
                    return CreateResponse<CainiaoPickupBusinessPrecheckResponse.ContractAndLicenseDomain>(false, result.Result.StatusMessage);
                }

                // On success the caller gets Result.Data.
                return CreateResponse<CainiaoPickupBusinessPrecheckResponse.ContractAndLicenseDomain>(true, result.Result.Data, "");
            }
            catch (Exception ex)
            {
                return CreateResponse<CainiaoPickupBusinessPrecheckResponse.ContractAndLicenseDomain>(false, ex.Message);
            }
        }

        /// <summary>
        /// 获取优惠券
        /// </summary>
        /// <param name="baseShop"></param>
        /// <returns></returns>
        public Response<CainiaoPickupBusinessCouponsGetResponse.TdOpenServiceResultDomain> CainiaoPickupBusinessCouponsGetRequest(BaseShop baseShop, CouponsEnum couponsEnum, int pageSize, int page)
        {
            try
            {
                //检查用户IP
                var log = new TopUseLogParams()
                {
                    UserID = baseShop.SubTaobaoUserNick,
                    UserIP = AppStatusService.PublicNetworkIP,
                    Ati = UserIdHelper.Ati
                };
                // UserType is 0 for TB and TBFX shops and 1 for every other shop type, and UserId
                // is the shop's SellerId. Page size and index are forwarded unvalidated.
                // CouponStatuses is the enum member's name as text, as produced by ToString.
                var topApi = new CainiaoPickupBusinessCouponsGetRequest
                {
                    UserType = (baseShop.ShopType == ShopType.TB || baseShop.ShopType == ShopType.TBFX) ? 0 : 1,
                    UserId = baseShop.SellerId,
                    PageSize = pageSize,
                    PageIndex = page,
                    CouponStatuses = couponsEnum.ToString()
                };
                CainiaoPickupBusinessCouponsGetResponse result = TBApi.TaobaoClient.Execute(topApi, baseShop.SessionKey, log);
                if (result.IsError)
                {
                    return CreateResponse<CainiaoPickupBusinessCouponsGetResponse.TdOpenServiceResultDomain>(false, string.Format("code:{0} err:{1}", result.ErrCode, result.SubErrMsg));
                }
                if (result.Result == null)
                {
                    return CreateResponse<CainiaoPickupBusinessCouponsGetResponse.TdOpenServiceResultDomain>(false, "获取到的菜鸟商家寄件查看优惠券信息是空的");
                }
                if (!result.Result.Success)
                {
                    return CreateResponse<CainiaoPickupBusinessCouponsGetResponse.TdOpenServiceResultDomain>(false, result.Result.StatusMessage);
                }

                // Unlike the other methods, the whole Result object is returned rather than its
                // Data, so the caller receives the Success flag and status message alongside the
                // coupon data.
                return CreateResponse<CainiaoPickupBusinessCouponsGetResponse.TdOpenServiceResultDomain>(true, result.Result, "");
            }
            catch (Exception ex)
            {
                return CreateResponse<CainiaoPickupBusinessCouponsGetResponse.TdOpenServiceResultDomain>(false, ex.Message);
            }
        }

        /// <summary>
        /// 广告
        /// </summary>
        /// <param name="baseShop"></param>
        /// <returns></returns>
        public Response<CainiaoPickupBusinessAdvGetResponse.MarketingSenseEntryInfoDomain> CainiaoPickupBusinessAdvGetRequest(BaseShop baseShop)
        {
            try
            {
                //检查用户IP
                var log = new TopUseLogParams()
                {
                    UserID = baseShop.SubTaobaoUserNick,
                    UserIP = AppStatusService.PublicNetworkIP,
                    Ati = UserIdHelper.Ati
                };
                // Parameterless request identified only by the session key, checked with the same
                // three-stage pattern.
                CainiaoPickupBusinessAdvGetRequest topApi = new CainiaoPickupBusinessAdvGetRequest();
                CainiaoPickupBusinessAdvGetResponse result = TBApi.TaobaoClient.Execute(topApi, baseShop.SessionKey, log);
                if (result.IsError)
                {
                    return CreateResponse<CainiaoPickupBusinessAdvGetResponse.MarketingSenseEntryInfoDomain>(false, string.Format("code:{0} err:{1}", result.ErrCode, result.SubErrMsg));
                }
                if (result.Result == null)
                {
                    return CreateResponse<CainiaoPickupBusinessAdvGetResponse.MarketingSenseEntryInfoDomain>(false, "获取到的通知信息是空的");
                }
                if (!result.Result.Success)
                {
                    return CreateResponse<CainiaoPickupBusinessAdvGetResponse.MarketingSenseEntryInfoDomain>(false, result.Result.StatusMessage);
                }
                // On success the payload comes from Result.DataList rather than Result.Data.
                return CreateResponse<CainiaoPickupBusinessAdvGetResponse.MarketingSenseEntryInfoDomain>(true, result.Result.DataList, "");
            }
            catch (Exception ex)
            {
                return CreateResponse<CainiaoPickupBusinessAdvGetResponse.MarketingSenseEntryInfoDomain>(false, ex.Message);
            }
        }

        /// <summary>
        /// 菜鸟商家寄件呼叫网点（快递员）上门取件
        /// </summary>
        /// <returns></returns>
        public Response<List<CainiaoPickupBusinessCallguoguoResponse.TdInterResultDomain>> CainiaoPickupBusinessCallguoguoRequest(List<Trade> trades, BaseShop baseShop, AddressLibrary address, Boolean canPrint, Boolean privacyOn)
        {
            try
            {
                //检查用户IP
                var log = new TopUseLogParams()
                {
                    UserID = baseShop.SubTaobaoUserNick,
                    UserIP = AppStatusService.PublicNetworkIP,
                    Ati = UserIdHelper.Ati
                };
                // Builds one pickup-call request for all given trades and one sender address, then
                // sends it in a single Execute call.
                CainiaoPickupBusinessCallguoguoRequest topApi = new CainiaoPickupBusinessCallguoguoRequest();
                List<CainiaoPickupBusinessCallguoguoRequest.GuoGuoPackageInfoDomain> guoGuoPackageInfos = new List<CainiaoPickupBusinessCallguoguoRequest.GuoGuoPackageInfoDomain>();
                // Each trade yields one package entry in list order. An empty trade list is sent
                // as an empty package list without a local check.
                trades.ForEach(trade =>
                {
                    // Compared with the price preview, each package also carries the trade Title
                    // as ItemTitle but no weight. Receiver, encrypted customer info (TradeMemo as
                    // Oaid, TradeNo as order id) and the separator-free address concatenation are
                    // built the same way.
                    var packageInfoDomain = new CainiaoPickupBusinessCallguoguoRequest.GuoGuoPackageInfoDomain
                    {
                        PackageId = trade.TradeNo,
                        ItemTitle = trade.Title,
                        Receiver = new CainiaoPickupBusinessCallguoguoRequest.BusinessCustomerDomain
                        {
                            Name = trade.ReceiverName,
                            Mobile = trade.ReceiverMobile,
                            FullAddressDetail = string.Format("{0}{1}{2}{3}", trade.ReceiverState, trade.ReceiverCity, trade.ReceiverDistrict, trade.ReceiverAddress),
                            EncryptedCustomerInfo = new CainiaoPickupBusinessCallguoguoRequest.EncryptedCustomerInfoDomain
                            {
                                Oaid = trade.TradeMemo,
                                TaobaoOrderId = trade.TradeNo,
                            }
                        },
                        Sender = new CainiaoPickupBusinessCallguoguoRequest.BusinessCustomerDomain
                        {
                            Name = address.Name,//发件人
                            Mobile = address.Mobile,
                            FullAddressDetail = string.Format("{0}{1}{2}{3}", address.State, address.City, address.District, address.AddressDetail),
                        }
                    };
                    guoGuoPackageInfos.Add(packageInfoDomain);
                });
                topApi.GuoGuoPackageInfo_ = guoGuoPackageInfos;
                // CanPrint and PrivacyOn are set once on the request, so they apply to the whole
                // batch rather than per package.
                topApi.CanPrint = canPrint;
                topApi.PrivacyOn = privacyOn;
                // The single Execute call covers every package in the batch.
                CainiaoPickupBusinessCallguoguoResponse result = TBApi.TaobaoClient.Execute(topApi, baseShop.SessionKey, log);
                if (result.IsError)
                {
                    return CreateResponse<List<CainiaoPickupBusinessCallguoguoResponse.TdInterResultDomain>>(false, string.Format("code:{0} err:{1}", result.ErrCode, result.SubErrMsg));
                }
                if (result.Result == null)
                {
                    return CreateResponse<List<CainiaoPickupBusinessCallguoguoResponse.TdInterResultDomain>>(false, "获取到的通知信息是空的");
                }
                if (!result.Result.Success)
                {
                    return CreateResponse<List<CainiaoPickupBusinessCallguoguoResponse.TdInterResultDomain>>(false, result.Result.StatusMessage);
                }
                // Success returns the DataList of TdInterResultDomain entries from the reply.
                return CreateResponse<List<CainiaoPickupBusinessCallguoguoResponse.TdInterResultDomain>>(true, result.Result.DataList, "");
            }
            catch (Exception ex)
            {
                return CreateResponse<List<CainiaoPickupBusinessCallguoguoResponse.TdInterResultDomain>>(false, ex.Message);
            }
        }

        /// <summary>
        /// 批量取消下单
        /// </summary>
        /// <returns></returns>
        public Response<List<CainiaoPickupBusinessOrderBatchcancelResponse.TdInterResultDomain>> CainiaoPickupBusinessOrderBatchcancelRequest(List<Trade> trades, BaseShop baseShop, string resonCode, string resonDesc)
        {
            try
            {
                //检查用户IP
                var log = new TopUseLogParams()
                {
                    UserID = baseShop.SubTaobaoUserNick,
                    UserIP = AppStatusService.PublicNetworkIP,
                    Ati = UserIdHelper.Ati
                };
                // Cancels a batch of earlier pickup orders in one request, using one reason code
                // and description for every trade.
                CainiaoPickupBusinessOrderBatchcancelRequest topApi = new CainiaoPickupBusinessOrderBatchcancelRequest();
                List<CainiaoPickupBusinessOrderBatchcancelRequest.CancelOrderRequestDomain> cancelOrderRequestList = new List<CainiaoPickupBusinessOrderBatchcancelRequest.CancelOrderRequestDomain>();
                trades.ForEach(trade =>
                {
                    // WuliuId must be a decimal integer string that fits in a long. A null, empty
                    // or non-numeric value makes Int64.Parse throw inside the loop, so the whole
                    // batch fails through the catch before any request is sent.
                    var cancelOrderRequest = new CainiaoPickupBusinessOrderBatchcancelRequest.CancelOrderRequestDomain()
                    {
                        TdOrderId = Int64.Parse(trade.WuliuId),  //取消的订单id
                        ReasonCode = resonCode,  // 取消的原因 
                        ReasonDesc = resonDesc  //取消的原因描述
                    };
                    cancelOrderRequestList.Add(cancelOrderRequest);
                });
                // The cancel list is attached only after every trade has parsed successfully.
                topApi.CancelOrderRequestList_ = cancelOrderRequestList;
                // The single Execute call covers every cancellation in the batch.
                CainiaoPickupBusinessOrderBatchcancelResponse result = TBApi.TaobaoClient.Execute(topApi, baseShop.SessionKey, log);
                if (result.IsError)
                {
                    return CreateResponse<List<CainiaoPickupBusinessOrderBatchcancelResponse.TdInterResultDomain>>(false, string.Format("code:{0} err:{1}", result.ErrCode, result.SubErrMsg));
                }
                if (result.Result == null)
                {
                    return CreateResponse<List<CainiaoPickupBusinessOrderBatchcancelResponse.TdInterResultDomain>>(false, "获取到的通知信息是空的");
                }
                if (!result.Result.Success)
                {
                    return CreateResponse<List<CainiaoPickupBusinessOrderBatchcancelResponse.TdInterResultDomain>>(false, result.Result.StatusMessage);
                }
                // Success returns the DataList of TdInterResultDomain entries from the reply.
                return CreateResponse<List<CainiaoPickupBusinessOrderBatchcancelResponse.TdInterResultDomain>>(true, result.Result.DataList, "");
            }
            catch (Exception ex)
            {
                return CreateResponse<List<CainiaoPickupBusinessOrderBatchcancelResponse.TdInterResultDomain>>(false, ex.Message);
            }
        }

        /// <summary>
        /// 获取通用的取消原因接口
        /// </summary>
        /// <returns></returns>
        public Response<List<CainiaoPickupBusinessUniversalCancelreasonGetResponse.OrderCancelReasonDomain>> CainiaoPickupBusinessUniversalCancelreasonGetRequest(BaseShop baseShop)
        {
            try
            {
                //检查用户IP
                var log = new TopUseLogParams()
                {
                    UserID = baseShop.SubTaobaoUserNick,
                    UserIP = AppStatusService.PublicNetworkIP,
                    Ati = UserIdHelper.Ati
                };
                // Parameterless request; the reason list it returns can supply the code and
                // description passed to the batch cancel method.
                CainiaoPickupBusinessUniversalCancelreasonGetRequest topApi = new CainiaoPickupBusinessUniversalCancelreasonGetRequest();
                CainiaoPickupBusinessUniversalCancelreasonGetResponse result = TBApi.TaobaoClient.Execute(topApi, baseShop.SessionKey, log);
                if (result.IsError)
                {
                    return CreateResponse<List<CainiaoPickupBusinessUniversalCancelreasonGetResponse.OrderCancelReasonDomain>>(false, string.Format("code:{0} err:{1}", result.ErrCode, result.SubErrMsg));
                }
                if (result.Result == null)
                {
                    // A missing Result gets its own message text here rather than the shared
                    // notice-info wording.
                    return CreateResponse<List<CainiaoPickupBusinessUniversalCancelreasonGetResponse.OrderCancelReasonDomain>>(false, "获取通用的取消原因接口 ");
                }
                if (!result.Result.Success)
                {
                    return CreateResponse<List<CainiaoPickupBusinessUniversalCancelreasonGetResponse.OrderCancelReasonDomain>>(false, result.Result.StatusMessage);
                }

                // Success returns the DataList of OrderCancelReasonDomain entries.
                return CreateResponse<List<CainiaoPickupBusinessUniversalCancelreasonGetResponse.OrderCancelReasonDomain>>(true, result.Result.DataList, "");
            }
            catch (Exception ex)
            {
                return CreateResponse<List<CainiaoPickupBusinessUniversalCancelreasonGetResponse.OrderCancelReasonDomain>>(false, ex.Message);
            }
        }
    }
}

/*
 * Wraps single calls to two remote APIs for a shop: Top API pickup and consign requests go through
 * TBApi.TaobaoClient with the shop's session key and a usage-log parameter, and JD SDK requests go
 * through JdBaseClient.JdProxyClient with an access token and TimeService.ServerTime. Each method
 * builds one request, executes it, and turns a transport error, an empty result or a failed
 * business status into a failed Response carrying a message; otherwise it returns the payload with
 * success true. Exceptions are caught in every method. Most of them turn an exception into a
 * failed Response, but LogisticsConsignResend and GetLdopAlphaProviderQuery return null instead.
 * No state is shared between calls apart from the static clients and services.
 */
using JdSdk.Domain.Seller.ShopSafService;
using JdSdk.Request.Delivery;
using JdSdk.Request.Seller;
using JdSdk.Request.Vender;
using JdSdk.Response.Delivery;
using JdSdk.Response.Seller;
using JdSdk.Response.Vender;
using JdSdk.domain.ldop;
using JdSdk.request.ldop;
using JdSdk.response.ldop;
using log4net;
using ZENRIREN.DoMain.Infrastructure;
using ZENRIREN.DoMain.Infrastructure.JdClient;
using ZENRIREN.DoMain.Infrastructure.Response;
using ZENRIREN.DoMain.Infrastructure.Services;
using ZENRIREN.DoMain.Model.HttpClientService;
using ZENRIREN.DoMain.Model.Utility;
using ZENRIREN.Utility;
using System;
using System.Collections.Generic;
using System.Globalization;
using Top.Api.Request;
using Top.Api.Response;

namespace ZENRIREN.DoMain.Model.Shop
{
    public partial class ShopService : BaseService
    {
        /// <summary>
        /// Gets the pickup status for one trade number. The reply is checked at three levels in
        /// order: transport error, then a null Result, then Result.Success. Only when all three
        /// pass is Result.Data returned with success true.
        /// </summary>
        public Response<CainiaoPickupBusinessOrderstatusGetResponse.OrderStatusSimpleDTOV2Domain> CainiaoPickupBusinessOrderstatusGetRequest(long tradeNo, BaseShop baseShop)
        {
            try
            {
                // Built fresh for every call from the shop's sub-account nick, the public network
                // IP and UserIdHelper.Ati. If baseShop is null, the NullReferenceException thrown
                // here is caught below and returned as a failed Response.
                var param = new TopUseLogParams()
                {
                    UserID = baseShop.SubTaobaoUserNick,
                    UserIP = AppStatusService.PublicNetworkIP,
                    Ati = UserIdHelper.Ati
                };
                var request = new CainiaoPickupBusinessOrderstatusGetRequest { TdOrderId = tradeNo };
                var result = TBApi.TaobaoClient.Execute(request, baseShop.SessionKey, param);
                if (result.IsError)
                {
                    // A transport-level failure reports both ErrCode and SubErrMsg, formatted as
                    // "code:X err:Y".
                    return CreateResponse<CainiaoPickupBusinessOrderstatusGetResponse.OrderStatusSimpleDTOV2Domain>(false, string.Format("code:{0} err:{1}", result.ErrCode, result.SubErrMsg));
                }
                // This null check must come before the Success test, because reading
                // Result.Success on a null Result would throw. That case would then end in the
                // catch with a less specific message.
                if (result.Result == null)
                {
                    return CreateResponse<CainiaoPickupBusinessOrderstatusGetResponse.OrderStatusSimpleDTOV2Domain>(false, "获取订单寄件状态是空的");
                }
                if (!result.Result.Success)
                {
                    return CreateResponse<CainiaoPickupBusinessOrderstatusGetResponse.OrderStatusSimpleDTOV2Domain>(false, result.Result.StatusMessage);
                }
                // Success is decided by the flags only, so Data may still be null in a successful
                // Response.
                return CreateResponse(true, result.Result.Data, "");
            }
            catch (Exception ex)
            {
                // Unlike the JD methods below, the Top API methods do not log the exception. Only
                // its message reaches the caller.
                return CreateResponse<CainiaoPickupBusinessOrderstatusGetResponse.OrderStatusSimpleDTOV2Domain>(false, ex.Message);
            }
        }
        /// <summary>
        /// Gets one page of pickup payment records between startTime and endTime, optionally
        /// limited to the given tradeNos. The page and pageSize values are forwarded unchanged, so
        /// the caller must request further pages itself. The error checks follow the same three
        /// steps as the status query above.
        /// </summary>
        public Response<CainiaoPickupPaymentorderGetResponse.PageDtoDomain> CainiaoPickupPaymentorderGetRequest(long startTime, long endTime, List<string> tradeNos, int page, int pageSize, BaseShop baseShop)
        {
            try
            {
                var param = new TopUseLogParams()
                {
                    UserID = baseShop.SubTaobaoUserNick,
                    UserIP = AppStatusService.PublicNetworkIP,
                    Ati = UserIdHelper.Ati
                };
                // The filter is sent as a nested ExportPaymentRequestDomain object, not as
                // top-level request fields.
                var request = new CainiaoPickupPaymentorderGetRequest
                {
                    ParamExportPaymentRequest_ = new CainiaoPickupPaymentorderGetRequest.ExportPaymentRequestDomain
                    {
                        EndTime = endTime,
                        StartTime = startTime,
                        PageIndex = page,
                        PageSize = pageSize,
                        GuoguoOrderIds = tradeNos
                    }
                };
                var result = TBApi.TaobaoClient.Execute(request, baseShop.SessionKey, param);
                if (result.IsError)
                {
                    return CreateResponse<CainiaoPickupPaymentorderGetResponse.PageDtoDomain>(false, string.Format("code:{0} err:{1}", result.ErrCode, result.SubErrMsg));
                }
                if (result.Result == null)
                {
                    return CreateResponse<CainiaoPickupPaymentorderGetResponse.PageDtoDomain>(false, "获取商家寄件账单查询是空的");
                }
                if (!result.Result.Success)
                {
                    return CreateResponse<CainiaoPickupPaymentorderGetResponse.PageDtoDomain>(false, result.Result.StatusMessage);
                }
                // Returns the page object itself, so the caller reads the records and any paging
                // details from it.
                return CreateResponse(true, result.Result.Data, "");
            }
            catch (Exception ex)
            {
                return CreateResponse<CainiaoPickupPaymentorderGetResponse.PageDtoDomain>(false, ex.Message);
            }
        }
        /// <summary>
        /// Resends consignment for a trade, sending one package with the given carrier code and
        /// waybill number. A few carrier codes are rewritten before the request is built.
        /// </summary>
        public Response LogisticsConsignResend(long tradeNo, string cpCode, string wayBillNo, BaseShop baseShop)
        {
            try
            {
                // The matches are exact and case-sensitive; for example "ZTORU" becomes "ZTO", and
                // any other code passes through unchanged. A rewritten value never matches a later
                // check, so at most one rewrite applies. A null cpCode throws here, and the method
                // then returns null.
                if (cpCode.Equals("ZTORU"))
                {
                    cpCode = "ZTO";
                }
                if (cpCode.Equals("2608021499_235"))
                {
                    cpCode = "DISTRIBUTOR_12017865";
                }
                if (cpCode.Equals("5000000007756"))
                {
                    cpCode = "EMS";
                }
                var param = new TopUseLogParams()
                {
                    UserID = baseShop.SubTaobaoUserNick,
                    UserIP = AppStatusService.PublicNetworkIP,
                    Ati = UserIdHelper.Ati
                };
                // Tid and SubTids both carry the same trade number, so the resend targets the
                // whole trade with a single package.
                var request = new AlibabaAscpLogisticsConsignResendRequest
                {
                    Tid = tradeNo.ToString(),
                    SubTids = tradeNo.ToString(),
                    ConsignPkgs_ = new List<AlibabaAscpLogisticsConsignResendRequest.TopConsignPkgRequestDomain>{
                        new AlibabaAscpLogisticsConsignResendRequest.TopConsignPkgRequestDomain{
                            CompanyCode = cpCode,
                            OutSid = wayBillNo
                        }
                    }
                };
                var result = TBApi.TaobaoClient.Execute(request, baseShop.SessionKey, param);
                // On a transport error, the message is SubErrMsg. Otherwise success simply mirrors
                // Result.Success with an empty message, so a business failure carries no
                // explanation. A null Result would throw, and the method would return null.
                return result.IsError ? CreateResponse(false, result.SubErrMsg) : CreateResponse(result.Result.Success, "");
            }
            catch (Exception ex)
            {
                // Logs the exception and returns null rather than a failed Response, so callers
                // must null-check the result.
                Logger.ErrorFormat("[ShopService.LogisticsConsignResend]:{0}", ex);
                return null;
            }
        }
        /// <summary>
        /// Lists every JD delivery company, requesting only the id, name and description fields.
        /// The returned array is copied into a new List.
        /// </summary>
        public Response<List<JdSdk.Domain.Delivery.VenderDeliveryAllCompany>> GetVenderAllDeliveryCompany(string accessToken)
        {
            try
            {
                var req = new VenderAllDeliveryCompanyRequest
                {
                    Fields = "id,name,description"
                };
                // Each JD call passes the access token and TimeService.ServerTime. The same
                // pattern repeats in every JD method below.
                var resp = JdBaseClient.JdProxyClient.Execute(req, accessToken, TimeService.ServerTime);
                if (!resp.IsError)
                {
                    // If DeliveryAllCompany is null, the List constructor throws
                    // ArgumentNullException. The catch then turns that into a failed system-error
                    // Response.
                    return CreateResponse(true, new List<JdSdk.Domain.Delivery.VenderDeliveryAllCompany>(resp.DeliveryAllCompany), "");
                }
                // Failed JD calls log ErrCode and ErrMsg tagged with the method name. They then
                // return a failed Response whose message is a fixed prefix followed by ErrMsg.
                Logger.Error(string.Format("[ShopService.GetVenderAllDeliveryCompany]:{0},{1}", resp.ErrCode, resp.ErrMsg));
                return CreateResponse<List<JdSdk.Domain.Delivery.VenderDeliveryAllCompany>>(false, string.Format("获取物流公司错误:{0}", resp.ErrMsg));
            }
            catch (Exception ex)
            {
                Logger.Error(string.Format("[ShopService.GetVenderAllDeliveryCompany]:{0}", ex));
                return CreateResponse<List<JdSdk.Domain.Delivery.VenderDeliveryAllCompany>>(false, string.Format("系统错误:{0}", ex.Message));
            }
        }
        /// <summary>
        /// Gets the vendor's carrier information. Only IsError is checked, so any status inside
        /// StandardGenericResponse is left for the caller to inspect.
        /// </summary>
        public Response<JdSdk.Domain.Delivery.StandardGenericResponse> FceAlphaGetVenderCarrierRequest(string accessToken)
        {
            try
            {
                var req = new FceAlphaGetVenderCarrierRequest();
                var resp = JdBaseClient.JdProxyClient.Execute(req, accessToken, TimeService.ServerTime);
                if (!resp.IsError)
                {
                    return CreateResponse(true, resp.StandardGenericResponse, "");
                }
                Logger.Error(string.Format("[ShopService.FceAlphaGetVenderCarrierRequest]:{0},{1}", resp.ErrCode, resp.ErrMsg));
                return CreateResponse<JdSdk.Domain.Delivery.StandardGenericResponse>(false, string.Format("获取用户物流公司错误:{0}", resp.ErrMsg));
            }
            catch (Exception ex)
            {
                Logger.Error(string.Format("[ShopService.FceAlphaGetVenderCarrierRequest]:{0}", ex));
                return CreateResponse<JdSdk.Domain.Delivery.StandardGenericResponse>(false, string.Format("系统错误:{0}", ex.Message));
            }
        }
        /// <summary>
        /// Gets the logistics companies for the token's account. Success depends only on IsError,
        /// and LogisticsCompanies is returned as is.
        /// </summary>
        public Response<JdSdk.Domain.Delivery.LogisticsCompanies> GetLogisticsCompany(string accessToken)
        {
            try
            {
                var req = new DeliveryLogisticsGetRequest();
                var resp = JdBaseClient.JdProxyClient.Execute(req, accessToken, TimeService.ServerTime);
                if (!resp.IsError)
                {
                    return CreateResponse(true, resp.LogisticsCompanies, "");
                }
                Logger.Error(string.Format("[ShopService.GetLogisticsCompany]:{0},{1}", resp.ErrCode, resp.ErrMsg));
                return CreateResponse<JdSdk.Domain.Delivery.LogisticsCompanies>(false, string.Format("获取用户物流公司错误:{0}", resp.ErrMsg));
            }
            catch (Exception ex)
            {
                Logger.Error(string.Format("[ShopService.GetLogisticsCompany]:{0}", ex));
                return CreateResponse<JdSdk.Domain.Delivery.LogisticsCompanies>(false, string.Format("系统错误:{0}", ex.Message));
            }
        }
        /// <summary>
        /// Gets the shop information for the token's account. On exception, only ex.Message is
        /// returned, with no system-error prefix.
        /// </summary>
        public Response<ShopJosResult> GetVenderShopQuery(string accessToken)
        {
            try
            {
                var req = new VenderShopQueryRequest();
                var resp = JdBaseClient.JdProxyClient.Execute(req, accessToken, TimeService.ServerTime);
                if (!resp.IsError)
                {
                    return CreateResponse(true, resp.ShopJosResult, "");
                }
                Logger.Error(string.Format("[ShopService.GetVenderShopQuery]:{0},{1}", resp.ErrCode, resp.ErrMsg));
                return CreateResponse<ShopJosResult>(false, string.Format("获取用户店铺信息错误:{0}", resp.ErrMsg));

            }
            catch (Exception ex)
            {
                Logger.Error(string.Format("[ShopService.GetVenderShopQuery]:{0}", ex));
                return CreateResponse<ShopJosResult>(false, ex.Message);
            }
        }
        /// <summary>
        /// Gets the vendor's shipping addresses from the JD address library.
        /// </summary>
        public Response<List<JdSdk.Domain.Vender.ShipAddressVO>> GetJdShipAddress(string accessToken)
        {
            try
            {
                var req = new VenderShipAddressQueryRequest();
                var resp = JdBaseClient.JdProxyClient.Execute(req, accessToken, TimeService.ServerTime);
                // Success needs both no transport error and a non-null ShipAddressResult. When the
                // call succeeds but the result is null, the log and message carry whatever ErrCode
                // and ErrMsg hold, possibly empty.
                if (!resp.IsError && resp.ShipAddressResult != null)
                {
                    return CreateResponse(true, resp.ShipAddressResult.ShipAddressList, "");
                }
                Logger.ErrorFormat("[ShopService.GetJdShipAddress]:{0},{1}", resp.ErrCode, resp.ErrMsg);
                return CreateResponse<List<JdSdk.Domain.Vender.ShipAddressVO>>(false, string.Format("获取商家地址库失败，地址库为空或:{0}", resp.ErrMsg));

            }
            catch (Exception ex)
            {
                Logger.ErrorFormat("[ShopService.GetJdShipAddress]:{0}", ex);
                return CreateResponse<List<JdSdk.Domain.Vender.ShipAddressVO>>(false, ex.Message);
            }
        }
        /// <summary>
        /// Queries recharge records for a vendor, provider and branch. The time strings are
        /// forwarded without parsing or validation.
        /// </summary>
        public Response<List<RechargeRecord>> LdopAlphaVendorRechargeQuery(string vendorCode, int providerId, string branchCode, string startTime, string endTime, string accessToken)
        {
            try
            {
                var req = new LdopAlphaVendorRechargeQueryRequest
                {
                    VendorCode = vendorCode,
                    ProviderId = providerId,
                    BranchCode = branchCode,
                    StartTime = startTime,
                    EndTime = endTime
                };
                var resp = JdBaseClient.JdProxyClient.Execute(req, accessToken, TimeService.ServerTime);
                if (!resp.IsError)
                {
                    // Only IsError is checked here. A null ResultInfo throws and ends in the catch
                    // as a failed Response, while a non-zero inner status still returns Data with
                    // success true.
                    return CreateResponse(true, resp.ResultInfo.Data, "");
                }
                Logger.Error(string.Format("[ShopService.LdopAlphaVendorRechargeQuery]:{0},{1}", resp.ErrCode, resp.ErrMsg));
                return CreateResponse<List<RechargeRecord>>(false, string.Format("查询商家所有审核成功的签约信息:{0}", resp.ErrMsg));
            }
            catch (Exception ex)
            {
                Logger.ErrorFormat("[ShopService.LdopAlphaVendorRechargeQuery]:{0}", ex);
                return CreateResponse<List<RechargeRecord>>(false, ex.Message);
            }
        }
        /// <summary>
        /// Lists the sign-success records for a vendor. Unlike the recharge query, it also checks
        /// the inner status code before returning data.
        /// </summary>
        public Response<List<JdSdk.domain.ldop.SignSuccessQuery>> GetLdopAlphaProviderSignSuccessInfo(long venderCode, string accessToken)
        {
            try
            {
                var req = new LdopAlphaProviderSignSuccessInfoGetRequest
                {
                    VenderCode = venderCode.ToString(CultureInfo.InvariantCulture)
                };
                var resp = JdBaseClient.JdProxyClient.Execute(req, accessToken, TimeService.ServerTime);
                if (resp.IsError)
                {
                    Logger.Error(string.Format("[ShopService.GetLdopAlphaProviderSignSuccessInfo]:{0},{1}", resp.ErrCode, resp.ErrMsg));
                    return CreateResponse<List<SignSuccessQuery>>(false, string.Format("查询商家所有审核成功的签约信息:{0}", resp.ErrMsg));
                }
                // The call can succeed at transport level yet fail in business terms. Any
                // StatusCode other than 0 is treated as failure and reported with StatusMessage.
                if (resp.ResultInfo.StatusCode != 0)
                {
                    Logger.Error(string.Format("[ShopService.GetLdopAlphaProviderQuery]:{0},{1}", resp.ResultInfo.StatusCode, resp.ResultInfo.StatusMessage));
                    return CreateResponse<List<SignSuccessQuery>>(false, string.Format("查询商家所有审核成功的签约信息:{0}", resp.ResultInfo.StatusMessage));
                }
                return CreateResponse(true, resp.ResultInfo.Data, "");
            }
            catch (Exception ex)
            {
                Logger.ErrorFormat("[ShopService.GetLdopAlphaProviderSignSuccessInfo]:{0}", ex);
                return CreateResponse<List<SignSuccessQuery>>(false, ex.Message);
            }
        }
        /// <summary>
        /// Lists carriers filtered by providerState. It uses the same two-level check as the
        /// sign-success query: transport error first, then a non-zero inner StatusCode.
        /// </summary>
        public Response<List<JdSdk.domain.ldop.Provider>> GetLdopAlphaProviderQuery(int providerState, string accessToken)
        {
            try
            {
                var req = new LdopAlphaProviderQueryRequest
                {
                    ProviderState = providerState
                };
                var resp = JdBaseClient.JdProxyClient.Execute(req, accessToken, TimeService.ServerTime);
                if (resp.IsError)
                {
                    Logger.Error(string.Format("[ShopService.GetLdopAlphaProviderQuery]:{0},{1}", resp.ErrCode, resp.ErrMsg));
                    return CreateResponse<List<JdSdk.domain.ldop.Provider>>(false, string.Format("获取用户所有承运商信息:{0}", resp.ErrMsg));
                }
                if (resp.ResultInfo.StatusCode != 0)
                {
                    Logger.Error(string.Format("[ShopService.GetLdopAlphaProviderQuery]:{0},{1}", resp.ResultInfo.StatusCode, resp.ResultInfo.StatusMessage));
                    return CreateResponse<List<JdSdk.domain.ldop.Provider>>(false, string.Format("获取用户所有承运商信息:{0}", resp.ResultInfo.StatusMessage));
                }

                return CreateResponse(true, resp.ResultInfo.Data, "");

            }
            catch (Exception ex)
            {
                Logger.ErrorFormat("[ShopService.GetLdopAlphaProviderQuery]:{0}", ex);
                // Returns null on exception instead of a failed Response, so callers must handle
                // both null and success false.
                return null;
            }
        }
        /// <summary>
        /// Gets electronic waybill stock for a vendor and provider code, with the vendor code
        /// formatted using the invariant culture.
        /// </summary>
        public Response<List<WaybillStock>> GetLdopAlphaVendorStockQuery(string accessToken, long vendorCode, string providerCode)
        {
            try
            {
                var req = new LdopAlphaVendorStockQueryRequest
                {
                    VendorCode = vendorCode.ToString(CultureInfo.InvariantCulture),
                    ProviderCode = providerCode
                };
                var resp = JdBaseClient.JdProxyClient.Execute(req, accessToken, TimeService.ServerTime);
                if (!resp.IsError)
                {
                    // This response exposes its payload as ResponseInfo rather than ResultInfo,
                    // and no inner status is checked. A null ResponseInfo throws and is returned
                    // as a failed Response.
                    return CreateResponse(true, resp.ResponseInfo.Data, "");
                }
                Logger.Error(string.Format("[ShopService.GeLdopAlphaVendorStockQuery]:{0},{1}", resp.ErrCode, resp.ErrMsg));
                return CreateResponse<List<WaybillStock>>(false, string.Format("获取电子面单信息错误:{0}", resp.ErrMsg));
            }
            catch (Exception ex)
            {
                Logger.ErrorFormat("[ShopService.GeLdopAlphaVendorStockQuery]:{0}", ex);
                return CreateResponse<List<WaybillStock>>(false, ex.Message);
            }
        }
    }
}

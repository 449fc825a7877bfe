/*
 * Gets and cancels waybill numbers through a JD logistics client, then handles related package
 * calls. The main flow validates the template, shop and trade. It then builds sender and receiver
 * addresses and requests one waybill number. Next it queries sorting and routing data for that
 * number and copies the results onto every merged trade. Each trade is saved, and print data is
 * pulled with retries. Other methods unbind a waybill, update a JD order's shipment, subscribe to
 * or query a package through DefaultPacClient, and fetch authorization info over HTTP. Every
 * method catches all exceptions, logs them and returns a failed Response with the exception
 * message instead of throwing.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Globalization;
using System.Linq;
using Newtonsoft.Json;
using ZENRIREN.DoMain.Infrastructure.Domain;
using ZENRIREN.DoMain.Infrastructure.JdClient;
using ZENRIREN.DoMain.Infrastructure.JingDongClient;
using ZENRIREN.DoMain.Infrastructure.Response;
using ZENRIREN.DoMain.Infrastructure.Services;
using ZENRIREN.DoMain.Model.Enum;
using ZENRIREN.DoMain.Model.Extension;
using ZENRIREN.DoMain.Model.Helper;
using ZENRIREN.DoMain.Model.Models;
using JdSdk.domain.ldop;
using JdSdk.request.ldop;
using JdSdk.response.ldop;
using Pac.Api;
using Pac.Api.Dataobject.Response.LPC_PACK_SUB;
using Pac.Api.Dataobject.Request.LPC_PACK_PUB_QUERY;
using Pac.Api.Dataobject.Request.LPC_PACK_SUB;
using Pac.Api.Dataobject.Response;
using ZENRIREN.DoMain.Model.HttpClientService;
using ZENRIREN.DoMain.Model.Utility;
using ZENRIREN.Utility;

namespace ZENRIREN.DoMain.Model.Shop
{
    public partial class ShopService : BaseService
    {
        /// <summary>
        /// 获取京东物流订单号
        /// </summary>
        /// <returns></returns>
        public Response GetJdWayBill(Trade trade, ObservableCollection<Trade> trades, Template template,
            string sessionKey)
        {
            // The whole method sits in one try block. A parse error, null dereference or client
            // failure anywhere below ends up in the catch and comes back as a failed Response.
            try
            {
                // The guards run in order and the first one that fails returns at once. The
                // template is checked before DeliveryAddress is read, and DeliveryAddress before
                // its fields.
                if (template == null)
                {
                    return CreateResponse(false, "订单模板不得为空");
                }
                if (template.DeliveryAddress == null || string.IsNullOrWhiteSpace(template.DeliveryAddress.City)||
                    string.IsNullOrWhiteSpace(template.DeliveryAddress.State) ||
                    string.IsNullOrWhiteSpace(template.DeliveryAddress.AddressDetail))
                {
                    return CreateResponse(false, "模板发货地址(省、市、区、详细地址)不能为空");
                }
                // Only one of Mobile or Phone is needed, because the sender address below falls
                // back from each one to the other.
                if (string.IsNullOrWhiteSpace(template.DeliveryAddress.Mobile) &&
                    string.IsNullOrWhiteSpace(template.DeliveryAddress.Phone))
                {
                    return CreateResponse(false, "模板发货手机号或电话为空");
                }
                // The same sessionKey authorizes both JdProxyClient calls below: the waybill
                // request and the routing query.
                if (string.IsNullOrWhiteSpace(sessionKey))
                {
                    return CreateResponse(false, string.Format("模板【{0}】未配置电子面单店铺，请至编辑模板里选择电子面单店铺", template.TemplateName));
                }
                // The shop supplies the vendor code and name in the request, and it is passed to
                // JdPullDataService for print data.
                var shop = _shopRepository.FindBy(template.ShopId);
                if (shop == null)
                {
                    return CreateResponse(false, "模板对应的店铺为空，请至编辑模板里选择电子面单店铺");
                }
                // trade's fields build the request and receive the routing results. trades
                // supplies the goods-money total, and each of its trades gets the same waybill
                // number.
                if (trade == null || trades == null || trades.Count == 0)
                {
                    return CreateResponse(false, "订单不得为空");
                }
                if (string.IsNullOrWhiteSpace(trade.ReceiverAddress) || string.IsNullOrWhiteSpace(trade.ReceiverCity) || string.IsNullOrWhiteSpace(trade.ReceiverState))
                {
                    return CreateResponse(false, "收货人省、市或详细地址都不得为空");
                }
               
                // A positive AddressId selects the address-library entry whose FullJdAreaId gives
                // the sender's area ids.
                if (template.AddressId <= 0)
                {
                    return CreateResponse(false, "模板未匹配到选择的JD地址库地址，请到编辑模板里 地址栏后切换按钮选择地址库");
                } 
                // The library lookup's IsSuccess and Message are checked first, then its Data. A
                // successful lookup with no entry is reported separately.
                var jdAddressResponse = GetAddressLibraryByTemplate(template.AddressId);
                if (!jdAddressResponse.IsSuccess)
                {
                    return CreateResponse(false,string.Format( "获取本地地址库信息发送错误:{0}", jdAddressResponse.Message));
                }
                if (jdAddressResponse.Data == null)
                {
                    return CreateResponse(false,"模板选择的地址库为空，请到编辑模板里 地址栏后切换按钮选择地址库");
                }
                var address = jdAddressResponse.Data;
                // FullJdAreaId is split on commas, and its first three parts become province, city
                // and county ids. For example, "11,22,33" gives 11, 22 and 33. "11,,33" leaves
                // secondId at 0. Parts after the third are ignored, and a non-numeric part throws
                // a FormatException that the outer catch reports.
                var ddd = address.FullJdAreaId.Split(',');
                long firstId = 0;
                long secondId = 0;
                long thirdId = 0;
                for (int i = 0; i < ddd.Length; i++)
                {

                    // Here continue skips only the parse for a blank part and moves to the next
                    // index, so that id keeps its default of 0.
                    switch (i)
                    {
                        case 0:
                            if (string.IsNullOrWhiteSpace(ddd[0]))
                            {
                                continue;
                            }
                            firstId = long.Parse(ddd[0]);
                            break;
                        case 1:
                            if (string.IsNullOrWhiteSpace(ddd[1]))
                            {
                                continue;
                            }
                            secondId = long.Parse(ddd[1]);
                            break;
                        case 2:
                            if (string.IsNullOrWhiteSpace(ddd[2]))
                            {
                                continue;
                            }
                            thirdId = long.Parse(ddd[2]);
                            break;
                    }
                }
               // Only the province name goes through RegionConverter. The city and district names
               // from the library entry are sent unchanged.
               var jdStateFrom = RegionConverter.ConvertTaoBaoStateToJd(address.State);
               
                // Phone uses Mobile when the template phone is blank or contains '*', and Mobile
                // falls back to Phone when blank. So a masked phone is never sent as Phone if the
                // caller set a Mobile. The township fields start at 0 and empty.
                var fromAddress = new WaybillAddress
                {
                    ProvinceId = firstId,
                    ProvinceName = jdStateFrom,
                    CityId = secondId,
                    CityName = address.City,
                    CountryId = thirdId,
                    CountryName = address.District,
                    Address = address.AddressDetail,
                    Contact = template.DeliveryAddress.Name,
                    Phone = (string.IsNullOrWhiteSpace(template.DeliveryAddress.Phone) ||
                     template.DeliveryAddress.Phone.Contains("*"))
                        ? template.DeliveryAddress.Mobile
                        : template.DeliveryAddress.Phone,
                    Mobile =
                        string.IsNullOrWhiteSpace(template.DeliveryAddress.Mobile)
                            ? template.DeliveryAddress.Phone
                            : template.DeliveryAddress.Mobile,
                    CountrysideId =0,
                    CountrysideName=""
                };
                // A receiver phone containing '*' is replaced by the mobile, the same rule used
                // for the sender.
                var mobile = trade.ReceiverMobile;
                var phone = trade.ReceiverPhone;
                if (!string.IsNullOrWhiteSpace(phone) && phone.Contains("*"))
                {
                    phone = mobile;
                }
                //京东平台
                var tradeDetail = _tradeRepository.GetTradeDetail(trade.TradeId);
                // For JD-shop trades whose stored detail has a receiver mobile, both mobile and
                // phone come from the detail record. This replaces the masked-phone substitution
                // above. If the detail phone is blank, Phone below falls back to that mobile.
                if (tradeDetail != null && !string.IsNullOrWhiteSpace(tradeDetail.ReceiverMobile) && trade.ShopType == ShopType.JD)
                {
                    mobile = tradeDetail.ReceiverMobile;
                    phone = tradeDetail.ReceiverPhone;
                }
                var receiveState = RegionConverter.ConvertTaoBaoStateToJd(trade.ReceiverState);
                // The receiver's area ids come directly from the trade's ProvinceId, CityId and
                // CountyId, and Oaid is filled from the trade's TradeMemo.
                var toAddress = new WaybillAddress
                {
                    ProvinceId = trade.ProvinceId,
                    ProvinceName = receiveState,
                    CityId = trade.CityId,
                    CityName = trade.ReceiverCity,
                    CountryId = trade.CountyId,
                    CountryName = trade.ReceiverDistrict,
                    Address = trade.ReceiverAddress,
                    Contact = trade.ReceiverName,
                    Phone = string.IsNullOrWhiteSpace(phone) ? mobile : phone,
                    Mobile = mobile,
                    CountrysideName = "",
                    CountrysideId = 0,
                    Oaid= trade.TradeMemo
                };

                // The trade's SendCity and SendDistrict fill the receiver's township name and id.
                // SendDistrict is used only when it parses as a long; otherwise CountrysideId
                // stays 0.
                if (!string.IsNullOrWhiteSpace(trade.SendCity))
                {
                    toAddress.CountrysideName = trade.SendCity;
                }
                if (!string.IsNullOrWhiteSpace(trade.SendDistrict))
                {
                    long countyId;
                    if (long.TryParse(trade.SendDistrict, out countyId))
                    {
                        toAddress.CountrysideId = countyId;
                    }
                    
                }
                // WayBillCount is fixed at 1, which is why only the first entry of WaybillCodeList
                // is read after the call.
                var request = new LdopAlphaWaybillReceiveRequest
                {
                    Content = new Content()
                };
                
                

                request.Content.WayBillType = 1;
                request.Content.WayBillCount = 1;

                //云仓物流公司
                var locDelCp = LogisticsHelper.ConvertJdCpCode(template.CpCode);
                // The provider code and id come from the template's CpCode. They are reused in the
                // routing query, so both calls name the same carrier whatever CpCode the trade
                // holds.
                var locCpId = LogisticsHelper.GetJdProviderId(locDelCp);
                request.Content.ProviderCode = locDelCp;
                request.Content.ProviderId = locCpId;

                // The template's BranchCode is sent as SettlementCode when
                // LogisticsHelper.IsDirectly returns true for the carrier, and as BranchCode
                // otherwise. Only one of the two fields is set.
                if (LogisticsHelper.IsDirectly(template.CpCode))
                {
                    request.Content.SettlementCode = template.BranchCode;
                }
                else
                {
                    request.Content.BranchCode = template.BranchCode;
                }

                // The sale platform is derived from the trade's shop type. VendorOrderCode is a
                // fixed "1", and the vendor code is the seller id formatted with invariant
                // culture.
                request.Content.SalePlatform = ShopTypeConverter.ConverterSalePlatform(trade.ShopType);
                request.Content.PlatformOrderNo = trade.TradeNo;
                request.Content.VendorCode = shop.SellerId.ToString(CultureInfo.InvariantCulture);
                request.Content.VendorName = shop.ShopIdent;
                request.Content.VendorOrderCode = "1";
                request.Content.FormAddress = fromAddress;
                request.Content.ToAddress = toAddress;

                // Weight, volume, promise-time type and pay type are all sent as 0.
                request.Content.Weight = 0;
                request.Content.Volume = 0;

                request.Content.PromiseTimeType = 0;
                request.Content.PayType = 0;

                // GoodsMoney is the sum across all merged trades, rounded by formatting with "f2"
                // and parsing the string back. For example, 12.3 gives "12.30", which becomes
                // 12.30.
                var sum = trades.Sum(r => r.GoodsMoney);
                request.Content.GoodsMoney = Convert.ToDecimal(sum.ToString("f2"));
                // No collection amount and no guarantee are requested.
                request.Content.ShouIdPayMoney = 0;
                request.Content.NeedGuarantee = false;
                request.Content.GuaranteeMoney = 0;
                request.Content.ReceiveTimeType = 0;

                //服务产品
                if (!string.IsNullOrWhiteSpace(template.Services))
                {
                    // The template's Services JSON is read only when non-blank. If it is blank,
                    // ExpressPayMethod and ExpressType stay unset, and invalid JSON throws into
                    // the outer catch.
                    var expressService = JsonConvert.DeserializeObject<ExpressService>(
                        template.Services);
                    if (expressService != null)
                    {
                        // The three flags are checked in sequence, each overwriting the last. When
                        // several are set, CNIN59 wins over CNIN03, which wins over CNCod.
                        if (expressService.CNCodChecked)
                        {
                            request.Content.ExpressPayMethod = "1";
                        }
                        if (expressService.CNIN03Checked)
                        {
                            request.Content.ExpressPayMethod = "2";
                        }
                        if (expressService.CNIN59Checked)
                        {
                            request.Content.ExpressPayMethod = "3";
                        }

                        // ExpressType is set only when TIMEDDELIVERY is non-empty.
                        if (!string.IsNullOrEmpty(expressService.TIMEDDELIVERY))
                        { request.Content.ExpressType = expressService.TIMEDDELIVERY; }





                        // When a services object was read but no pay flag was set,
                        // ExpressPayMethod defaults to "1".
                        if (string.IsNullOrWhiteSpace(request.Content.ExpressPayMethod))
                        {
                            request.Content.ExpressPayMethod = "1";
                        }
                    }
                }

                //快运送货上门
                if (!string.IsNullOrWhiteSpace(trade.TradeLabel) && trade.TradeLabel=="2")
                {
                    // A TradeLabel of exactly "2" attaches a single DELIVERY_TO_DOOR service with
                    // serviceDefiner set to JD. Any other label leaves ServiceList unset.
                    request.Content.ServiceList = new List<JdSdk.domain.ldop.Service>
                    {
                        new JdSdk.domain.ldop.Service
                        {
                            Name = "DELIVERY_TO_DOOR",
                            Attributes = new List<ExtendAttributeDTO>(){new ExtendAttributeDTO
                            {
                                Code = "serviceDefiner",
                            Value = "JD"
                            }}
                        }
                    };
                }
                // A non-zero StatusCode returns failure before any trade is changed.
                var jdResponse = JdBaseClient.JdProxyClient.Execute(request, sessionKey, TimeService.ServerTime);
                if (jdResponse.StatusCode != 0)
                {
                    return CreateResponse(false,
                      string.Format("获取京东无界电子面单单号发生错误:{0}", jdResponse.StatusMessage));
                }
              
                
                // An empty or missing code list is treated as failure, and the message asks the
                // user to check the remaining waybill quota.
                if (jdResponse.Data.WaybillCodeList == null || jdResponse.Data.WaybillCodeList.Count == 0)
                {
                    return CreateResponse(false,"未获取到单号，请保证单号量是否充足");
                }
                // The number is stored on trade before the routing query. If that query fails, the
                // method returns failure with trade still holding the number in memory, and the
                // trades in trades are neither updated nor saved.
                trade.DlyBillNo = jdResponse.Data.WaybillCodeList[0];
                // The routing query is keyed by the new waybill number and the template-derived
                // provider code and id.
                var req = new LdopAlphaVendorBigshotQueryRequest
                {
                    WaybillCode = trade.DlyBillNo,
                    ProviderId = locCpId,
                    ProviderCode = locDelCp
                    //不能用订单表cpcode  改用模板cpcode
                };

                var resp = JdBaseClient.JdProxyClient.Execute(req, sessionKey, TimeService.ServerTime);
                // Success requires ResponseInfo to be present, StatusCode to be 0 and Data to be
                // present. Anything else takes the failure branch below.
                if (resp.ResponseInfo != null && resp.ResponseInfo.StatusCode == 0 && resp.ResponseInfo.Data != null)
                {
                    trade.PackageCenterCode = resp.ResponseInfo.Data.GatherCenterCode;
                    trade.MailnoPosition = resp.ResponseInfo.Data.BigShotName;
                    trade.PackageCenterName = resp.ResponseInfo.Data.GatherCenterName;
                    Logger.InfoFormat("获取无界电子面单:集包地码【{0}】，大头笔【{1}】，集包地名称【{2}】", trade.PackageCenterCode ?? "",
                       trade.MailnoPosition ?? "", trade.PackageCenterName ?? "");
                    // RouteCode joins the second and third section codes with leading dashes.
                    // Second "12" and third "34" give "-12-34". Only third gives "-34", only
                    // second gives "-12", and neither gives "".
                    if (!string.IsNullOrWhiteSpace(resp.ResponseInfo.Data.SencondSectionCode) &&
                        !string.IsNullOrWhiteSpace(resp.ResponseInfo.Data.ThirdSectionCode))
                    {
                        trade.RouteCode = string.Format("-{0}-{1}", resp.ResponseInfo.Data.SencondSectionCode,
                            resp.ResponseInfo.Data.ThirdSectionCode);
                    }
                    else if (string.IsNullOrWhiteSpace(resp.ResponseInfo.Data.SencondSectionCode) &&
                             !string.IsNullOrWhiteSpace(resp.ResponseInfo.Data.ThirdSectionCode))
                    {
                        trade.RouteCode = string.Format("-{0}", resp.ResponseInfo.Data.ThirdSectionCode);
                    }
                    else if (string.IsNullOrWhiteSpace(resp.ResponseInfo.Data.SencondSectionCode) &&
                             string.IsNullOrWhiteSpace(resp.ResponseInfo.Data.ThirdSectionCode))
                    {
                        trade.RouteCode = "";
                    }
                    else
                    {
                        trade.RouteCode = string.Format("-{0}", resp.ResponseInfo.Data.SencondSectionCode);

                    }
                    // The remaining branch, trolley, cross, road, sign and package fields are
                    // copied as returned, null or not.
                    trade.ToBranchName = resp.ResponseInfo.Data.ToBranchName;
                    trade.FromBranchName = resp.ResponseInfo.Data.FromBranchName;
                    trade.ToTabletrolleyCode = resp.ResponseInfo.Data.ToTabletrolleyCode;
                    trade.FromTabletrolleyCode = resp.ResponseInfo.Data.FromTabletrolleyCode;
                    trade.ToCrossCode = resp.ResponseInfo.Data.ToCrossCode;
                    trade.FromCrossCode = resp.ResponseInfo.Data.FromCrossCode;
                    trade.Road = resp.ResponseInfo.Data.Road;
                    trade.OrderSign = resp.ResponseInfo.Data.OrderSign;
                    trade.PackageNo = resp.ResponseInfo.Data.PackageNo;
                }
                else
                {

                    // A missing ResponseInfo gets its own message; otherwise the service's
                    // StatusMessage is reported.
                    var message = resp.ResponseInfo == null ? "获取大头笔的信息为空，请重新获取" : string.Format( "获取大头笔信息失败:{0}",resp.ResponseInfo.StatusMessage);
                    return CreateResponse(false,message);
                }

                // Every merged trade is marked not in error and gets the same waybill number,
                // template CpCode and routing fields. CodeValue, ShippingBranchName, CodeTitle,
                // TemplateName, Logistics and PrintNo are copied from trade as the caller left
                // them, since this method does not set them. Null SVC values become empty strings.
                foreach (var t in trades)
                {
                    t.IsError = false;
                    t.DlyBillNo = trade.DlyBillNo;
                    t.CodeValue = trade.CodeValue;
                    t.CpCode = template.CpCode;
                    t.RouteCode = trade.RouteCode;
                    t.ShippingBranchName = trade.ShippingBranchName;
                    t.MailnoPosition = trade.MailnoPosition;
                    t.PackageCenterCode = trade.PackageCenterCode;
                    t.PackageCenterName = trade.PackageCenterName;
                    t.CodeTitle = trade.CodeTitle;
                    t.SVC_COD = trade.SVC_COD ?? "";
                    t.SVCPROMISEDELIVERY = trade.SVCPROMISEDELIVERY ?? "";
                    t.TemplateName = trade.TemplateName;
                    t.Logistics = trade.Logistics;
                    t.PrintNo = trade.PrintNo;

                    t.ToBranchName = trade.ToBranchName;
                    t.FromBranchName = trade.FromBranchName;
                    t.ToTabletrolleyCode = trade.ToTabletrolleyCode;
                    t.FromTabletrolleyCode = trade.FromTabletrolleyCode;
                    t.ToCrossCode = trade.ToCrossCode;
                    t.FromCrossCode = trade.FromCrossCode;
                    t.Road = trade.Road;
                    t.OrderSign = trade.OrderSign;
                    t.PackageNo = trade.PackageNo;
                   
                    // Each trade is saved on its own. A failed save is only logged, the loop
                    // continues, and the method can still return success.
                    var response = UpdateDlyBillNoTrade(t);
                    if (!response.IsSuccess)
                    {
                        Logger.ErrorFormat("[保存订单失败]{0}",response.Message);
                    }
                }
                //获取打印数据
                
                var jdCp = LogisticsHelper.ConvertJdCpCode(template.CpCode);
                // Print data is requested for all trades with the JD-converted carrier code and
                // the shop.
                ZENRIREN.DoMain.Infrastructure.Response.Response<JReturntype> data = JdPullDataService(trades.ToList(), jdCp, shop);
                var reNum = 0;
                // A failed pull is retried while reNum is below 3, so there are at most four calls
                // in total: one first try plus three retries.
                while (!data.IsSuccess && reNum<3)
                {
                    data = JdPullDataService(trades.ToList(), jdCp, shop);
                    reNum++;
                }
                
                // Only the first entry's perPrintData is stored, and only on trade, not on the
                // other merged trades.
                if (data.IsSuccess && data.Data != null && data.Data.prePrintDatas.Any())
                {
                    trade.EncryptedData = data.Data.prePrintDatas[0].perPrintData;
                }
                else
                {
                    // Failing to get print data is logged but does not change the result, because
                    // the waybill is already assigned and saved.
                    Logger.ErrorFormat("[获取打印数据失败]{0}",data.Message);
                }

                // Success carries an empty message, whether or not print data was obtained.
                return CreateResponse(true, "");

            }
            catch (Exception ex)
            {
                // The whole exception is logged, while the caller receives only its message.
                Logger.ErrorFormat("[GetJdWayBill]{0}", ex);
                return CreateResponse(false, ex.Message);
            }
        }
        /// <summary>
        /// 京东取消子单号
        /// </summary>
        /// <param name="dlyBillNo"></param>
        /// <param name="cpCode"></param>
        /// <param name="tradeNo"></param>
        /// <param name="template"></param>
        /// <param name="sessionKey"></param>
        /// <returns></returns>
        public Response CancelJdWayBill(string dlyBillNo, string cpCode, string tradeNo, Template template,
            string sessionKey)
        {
            // Follows the same pattern as waybill retrieval: ordered guards, then one client call,
            // with every exception turned into a failed Response.
            try
            {
                if (template == null)
                {
                    return CreateResponse(false, "订单模板不得为空");
                }
                if (string.IsNullOrWhiteSpace(sessionKey))
                {
                    return CreateResponse(false, string.Format("模板【{0}】未配置电子面单店铺，请至编辑模板里选择电子面单店铺", template.TemplateName));
                }
                var shop = _shopRepository.FindBy(template.ShopId);
                if (shop == null)
                {
                    return CreateResponse(false, "模板对应的店铺为空，请至编辑模板里选择电子面单店铺");
                }
                // The waybill number, carrier code and trade number must all be non-blank before
                // any request is sent.
                if (string.IsNullOrWhiteSpace(dlyBillNo) || string.IsNullOrWhiteSpace(cpCode) ||
                    string.IsNullOrWhiteSpace(tradeNo))
                {
                    return CreateResponse(false, "订单号、物流公司编码、快递单号都不得为空 撤销失败");
                }
                // Here the carrier comes from the cpCode argument, not from the template. It is
                // converted to the JD provider code, and the provider id is derived from that
                // code.
                var cpCodeJd = LogisticsHelper.ConvertJdCpCode(cpCode);
                var request = new LdopAlphaWaybillUnbindRequest
                {
                    WayBillCode = dlyBillNo,
                    ProviderCode = cpCodeJd,
                    ProviderId = LogisticsHelper.GetJdProviderId(cpCodeJd)
                };
                // The unbind request goes through the same JdProxyClient and sessionKey used to
                // obtain the waybill.
                var response = JdBaseClient.JdProxyClient.Execute(request, sessionKey, TimeService.ServerTime);

                // A missing ResponseInfo reports the response's ErrMsg; a non-zero status reports
                // StatusMessage.
                if (response.ResponseInfo == null || response.ResponseInfo.StatusCode != 0)
                {
                    return CreateResponse(false,response.ResponseInfo == null? response.ErrMsg: response.ResponseInfo.StatusMessage);
                }
                return CreateResponse(true, "");
            }
            catch (Exception ex)
            {
                // The log tag names a different operation than this method; it appears only in the
                // log text.
                Logger.ErrorFormat("[JdCancelCainiaoWayBill]{0}", ex);
                return CreateResponse(false, ex.Message);
            }
        }
        /// <summary>
        /// Sends a waybill number and logistics id to JdSpClient.UpdateOrderShipment for a JD
        /// order.
        /// </summary>
        public Response OrderSopWaybillUpdate( string tradeNo, long logisitcsId,   string wayBillNo, string accessToken)
        {
            try
            {
                long id;
                // The trade number must parse as a long. A non-numeric value returns a format
                // error without calling the client.
                if (long.TryParse(tradeNo, out id))
                {
                   // The logistics id is formatted with invariant culture before sending.
                   var response= JdSpClient.UpdateOrderShipment(id, logisitcsId.ToString(CultureInfo.InvariantCulture), wayBillNo,
                        accessToken);
                    // Success returns an empty message; otherwise the client's ErrorMessage is
                    // passed back.
                    if (response.Success)
                    {
                        return CreateResponse(true,"");
                    }
                    return CreateResponse(false, response.ErrorMessage);
                }
                return CreateResponse(false,"京东订单号格式错误");
            }
            catch (Exception ex)
            {
                Logger.ErrorFormat("[ShopService.OrderSopWaybillUpdate]:{0}", ex);
                return CreateResponse(false, ex.Message);
            }
        }
        /// <summary>
        /// 增单
        /// </summary>
        /// <param name="trade"></param>
        /// <param name="template"></param>
        /// <param name="sessionKey"></param>
        /// <returns></returns>
        public Response LpcPackSub(Trade trade, Template template, string sessionKey)
        {
            try
            {
                // No inputs are validated. A null trade, template or DeliveryAddress throws and is
                // reported by the catch. mailNo is taken from trade.DlyBillNo, so the trade must
                // already have a waybill number. subType is fixed at 2 and both street fields are
                // empty.
                var request = new LpcPackSubRequest
                {
                    appName = AppName,
                    subType = 2,
                    mailNo = trade.DlyBillNo,
                    cpCode = template.CpCode,
                    sellerId = template.SellerId,
                    senderTel = string.IsNullOrWhiteSpace(template.DeliveryAddress.Mobile)
                        ? template.DeliveryAddress.Phone
                        : template.DeliveryAddress.Mobile,
                    receiverTel = trade.ReceiverMobile,
                    senderAddress = new Address
                    {
                        province = template.DeliveryAddress.State,
                        address = template.DeliveryAddress.AddressDetail,
                        city = template.DeliveryAddress.City,
                        district = template.DeliveryAddress.District,
                        street = ""
                    },
                    receiverName = trade.ReceiverName,
                    receiverAddress = new Address
                    {
                        province = trade.ReceiverState,
                        address = trade.ReceiverAddress,
                        city = trade.ReceiverCity,
                        district = trade.ReceiverDistrict,
                        street = ""
                    }
                };

                // The client's endpoint is read from the CainiaoLinkSandboxUrl setting and signed
                // with LpcAppKey and LpcSecretKey. The request is sent with the sessionKey
                // argument.
                var client = new DefaultPacClient(ClientHttpHelper.Setting("CainiaoLinkSandboxUrl"), LpcAppKey, LpcSecretKey);
                
                var response = client.Send(request, sessionKey);
                
               // A null Success counts as failure, and the message is empty whatever the outcome.
               return CreateResponse( response.Success ?? false, "");
            }
            catch (Exception ex)
            {
                Logger.ErrorFormat("[LpcPackSub]{0}", ex);
                return CreateResponse(false, ex.Message);
            }
        }


          /// <summary>
        /// 菜鸟物流包裹查询
        /// </summary>
        /// <param name="mailNo">快递单号</param>
        /// <param name="cpCode">物流公司代码</param>
        /// <returns></returns>
        public Response<LpcPackPubQueryResponse> LpcPackPubQuery(string mailNo,string cpCode)
        {
            try
            {
                // Both the waybill number and the carrier code must be non-blank; each has its own
                // message.
                if (string.IsNullOrWhiteSpace(mailNo))
                {
                    return CreateResponse<LpcPackPubQueryResponse>(false, "快递单号不能为空，查询失败");
                }
                if (string.IsNullOrWhiteSpace(cpCode))
                {
                    return CreateResponse<LpcPackPubQueryResponse>(false, "物流公司不能为空请选择物流公司后再查询");
                }

                var request = new LpcPackPubQueryRequest
                {
                    appName = AppName,
                    cpCode = cpCode,
                    mailNo = mailNo,
                };

                // Unlike the subscription, this client uses the Url member, and the request is
                // sent with LpcResourceCode instead of a session key.
                var client = new DefaultPacClient(Url, LpcAppKey, LpcSecretKey);
                var response = client.Send(request, LpcResourceCode);
                // Only an explicit false counts as failure. A null Success falls through and
                // returns the response as successful data.
                if (response.Success != null && !response.Success.Value)
                {
                    return CreateResponse<LpcPackPubQueryResponse>(false, response.ErrorMsg);
                }
              
                return CreateResponse(true, response);
            }
            catch (Exception ex)
            {

                Logger.ErrorFormat("[LpcPackPubQuery]{0}", ex);
                return CreateResponse<LpcPackPubQueryResponse>(false, ex.Message);
            }
        }
        /// <summary>
        /// 获取菜鸟青龙授权信息 
        /// </summary>
        /// <param name="token"></param>
        /// <returns></returns>
        public Response<LoginInfo> TmsGetCainiaoInfo(string token)
        {
            try
            {
                // The token is posted as the only form parameter to the cainiao/get_auth_info path
                // through ApiClientHttp.PostString.
                var param = new Dictionary<string, string>
                {
                    {"token",token}
                };
                var response = ApiClientHttp.PostString("cainiao/get_auth_info", param);
                // A false Result returns the server's Msg with no data.
                if (!response.Result)
                {
                    return CreateResponse<LoginInfo>(false, response.Msg);
                }
                // The returned Data string is passed to ConfusionHelper.UnConfusion to produce the
                // LoginInfo that is returned.
                var info = ConfusionHelper.UnConfusion<LoginInfo>(response.Data);
                
                return CreateResponse(true, info);
            }
            catch (Exception ex)
            {

                // Any exception, including one from the HTTP call or from UnConfusion, is logged
                // and returned as a failed Response.
                Logger.ErrorFormat("[TmsGetCainiaoInfo]{0}",ex);
                return CreateResponse<LoginInfo>(false,ex.Message);
            }
        }
    }

    

}

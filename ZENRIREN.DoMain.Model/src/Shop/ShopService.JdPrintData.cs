/*
 * Sends JD logistics (LDOP) requests for a shop and wraps each outcome in a Response.
 * JdPullDataService turns trades into waybill entries, sends them with the shop's session key, and
 * checks the reply in layers. GetJdTemplate fetches the shop's print template list. Both methods
 * catch every exception and return it as a failed response with the exception message, so callers
 * check the success flag rather than catching errors. The shared Logger records the request and
 * the raw reply body.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;
using JdSdk.request.ldop;
using JdSdk.response.ldop;
using Newtonsoft.Json;
using ZENRIREN.DoMain.Infrastructure;
using ZENRIREN.DoMain.Infrastructure.JdClient;
using ZENRIREN.DoMain.Infrastructure.Response;
using ZENRIREN.DoMain.Infrastructure.Services;
using ZENRIREN.DoMain.Model.Utility;

namespace ZENRIREN.DoMain.Model.Shop
{
    /// <summary>
    /// 店铺服务类
    /// </summary>
    public partial class ShopService : BaseService
    {
        #region 京东对接接口方法列表
        /// <summary>
        ///  京东推送面单数据接口（仅对LDOP代下单的商家有效）
        /// </summary>
        /// <param name="trades">订单数据列表</param>
        /// <param name="cpCode">快递企业编码</param>
        /// <param name="baseShop">店铺</param>
        /// <returns>接口返回模型</returns>
        public Response<JReturntype> JdPullDataService(List<Trade> trades, string cpCode, BaseShop baseShop)
        {
            // Any exception in this block becomes a failed response, including a null trades list
            // or a null code in the reply.
            try
            {
                //面单信息
                var way = new WayBillNoPro
              {
                  cpCode = cpCode,
                  objectId = DateTime.Now.Ticks.ToString(CultureInfo.InvariantCulture),
                  wayBillInfos = new List<Waybillinfo>(),
                  parameters = new Dictionary<string, string>() { { "eCustomerCode", baseShop.SellerId.ToString(CultureInfo.InvariantCulture) } }
              };
                // An empty trades list is not rejected: the request is still sent with an empty
                // wayBillInfos list.
                trades.ForEach(t =>
                {
                    // Each trade maps one to one to a waybill entry, pairing its order number with
                    // its waybill number; popFlag is fixed at 1 for every entry.
                    var tBill = new Waybillinfo()
                    {
                        orderNo = t.TradeNo,   //原始订单号
                        wayBillCode = t.DlyBillNo,  //运单号
                        popFlag = 1   //是否是pop： 0否  1是
                    };
                    way.wayBillInfos.Add(tBill);
                });
                // The request is logged as JSON before sending, so failed calls can be matched
                // against what was sent.
                Logger.InfoFormat("req:{0}", JsonConvert.SerializeObject(way));
                // The call is signed with the shop's session key and stamped with the server time
                // rather than the local clock.
                var rsp = ZENRIREN.DoMain.Infrastructure.JdClient.JdBaseClient.JdProxyClient.Execute(new PullDataServicePullDataLopRequest()
                {
                    WayBillNoPros = way
                }, baseShop.SessionKey, TimeService.ServerTime);
                // The raw body is logged before any check, so it is kept even when the reply later
                // fails a check.
                Logger.InfoFormat("rsp:{0}", rsp.Body);
                //接口返回
                if (rsp.IsError)
                    return CreateResponse<JReturntype>(false, rsp.ZhErrMsg);
                // A reply with no body or no returnType is treated as missing print data, not as a
                // transport error.
                if (rsp.jingdong_printing_printData_pullData_responce == null || rsp.jingdong_printing_printData_pullData_responce.returnType == null)
                    return CreateResponse<JReturntype>(false, "未找到对应的打印数据");
                // Only the code "1" counts as success. Any other code returns the service's own
                // message as the failure text.
                if (!rsp.jingdong_printing_printData_pullData_responce.returnType.code.Equals("1"))
                    return CreateResponse<JReturntype>(false, rsp.jingdong_printing_printData_pullData_responce.returnType.message);
                return CreateResponse<JReturntype>(true, rsp.jingdong_printing_printData_pullData_responce.returnType);
            }
            catch (Exception exp)
            {
                // The exception message is passed through as the failure text.
                return CreateResponse<JReturntype>(false, exp.Message);
            }
        }

        /// <summary>
        /// 获取京东物流模版
        /// </summary>

        /// <param name="baseShop">店铺</param>
        /// <returns></returns>
        public Response<Datas> GetJdTemplate(BaseShop baseShop)
        {
            try
            {
                // The template query is sent with an empty TemplateDto, so no filter fields are
                // set.
                var dto = new JdSdk.domain.ldop.TemplateDto();
                var rsp = ZENRIREN.DoMain.Infrastructure.JdClient.JdBaseClient.JdProxyClient.Execute(new PrintingTemplateGetTemplateListRequest()
                {
                    TemplateDto = dto
                }, baseShop.SessionKey, TimeService.ServerTime);
                // Transport or API errors return the Chinese error text from the client.
                if (rsp.IsError)
                {
                    return CreateResponse<Datas>(false, rsp.ZhErrMsg);
                }
                // Unlike JdPullDataService, the response objects are not null-checked here; a
                // missing responce or returnType throws and ends in the catch below.
                return CreateResponse<Datas>(true, rsp.jingdong_printing_template_getTemplateList_responce.returnType.datas);
            }
            catch (Exception exp)
            {
                return CreateResponse<Datas>(false, exp.Message);
            }
        }
        #endregion

        /// <summary>
        /// Maps a JSON reply with success, templateUrl and error keys onto typed properties.
        /// </summary>
        private sealed class KuaiShouTemplateUploadResponse
        {
            [JsonProperty("success")]
            public bool Success { get; set; }
            [JsonProperty("templateUrl")]
            public string TemplateUrl { get; set; }
            [JsonProperty("error")]
            public string Error { get; set; }
        }

        /// <summary>
        /// Logger named after the declaring type, found by reflection during static initialization.
        /// </summary>
        private static readonly log4net.ILog Logger 
            = log4net.LogManager.GetLogger(MethodInfo.GetCurrentMethod().DeclaringType);

        #region 奇门模型

        /// <summary>
        /// 拆分信息
        /// </summary>
        public class Splitinfo
        {
            /// <summary>
            /// ERP订单Id
            /// </summary>
            public string erpId { get; set; }
            /// <summary>
            /// 淘宝订单Id
            /// </summary>
            public string taobaoSubOrderId { get; set; }
            /// <summary>
            /// 订单列表
            /// </summary>
            public List<QiMenOrder> orders { get; set; }

        }

        /// <summary>
        /// 订单模型
        /// </summary>
        public class QiMenOrder
        {
            /// <summary>
            /// 拆分后淘宝订单Id
            /// </summary>

            public string taobaoSubOrderId { get; set; }
            /// <summary>
            /// 原订单淘宝主订单Id
            /// </summary>

            public string taobaoMainId { get; set; }
            /// <summary>
            /// 商品规格Id
            /// </summary>
            public string skuId { get; set; }
            /// <summary>
            /// 商品Id
            /// </summary>
            public string itemId { get; set; }
            /// <summary>
            /// 数量
            /// </summary>
            public string count { get; set; }
        }

        /// <summary>
        /// 合并信息
        /// </summary>
        public class Mergeinfo
        {
            /// <summary>
            /// 系统订单Id
            /// </summary>
            public string erpId { get; set; }

            /// <summary>
            /// 订单列表
            /// </summary>
            public List<QiMenOrder> orders { get; set; }
        }

        /// <summary>
        /// 奇门事件推送模型
        /// </summary>
        public class QimenEventProduceModel
        {
            /// <summary>
            /// 店铺Id
            /// </summary>
            public string rdsName { get; set; }
            /// <summary>
            /// 拆分信息
            /// </summary>
            public Splitinfo splitInfo { get; set; }
            /// <summary>
            ///合并信息
            /// </summary>
            public Mergeinfo mergeInfo { get; set; }
        }

        #endregion
    }
}

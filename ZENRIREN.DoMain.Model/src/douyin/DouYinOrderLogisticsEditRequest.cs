/*
 * Builds the request that sets the logistics details on an order: carrier code, tracking number
 * and order id. GetParamJson turns the three into the parameter JSON.
 */
using Newtonsoft.Json;
using System.Collections.Generic;

namespace ZENRIREN.DoMain.Model.douyin
{
    public class DouYinOrderLogisticsEditRequest : IDouYinRequest
    {
        /// <summary>
        /// 公共请求参数Json格式
        /// </summary>
        public SortedDictionary<string, string> Dic { get; set; }
        public string Method => "order.logisticsEdit";
        public string ApiName => "order/logisticsEdit";
        public string AccessToken { get; set; }
        /// <summary>
        /// 物流单号。必填,调用方自己生成，可重复使用
        /// </summary>
        public string LogisticsCode { get; set; }

        /// <summary>
        /// 订单号。必填
        /// </summary>
        public string OrderId { get; set; }

        /// <summary>
        /// 物流公司编码。必填,平台已有数据，调用方不能自定义
        /// </summary>
        public string CompanyCode { get; set; }

        public string GetParamJson()
        {
            // Keys come out sorted as company_code, logistics_code, order_id. Json.NET writes
            // unset properties as null rather than dropping them, so all three keys are always
            // present.
            return JsonConvert.SerializeObject(new SortedDictionary<string, object>
            {
                {"company_code",this.CompanyCode},
                {"logistics_code",this.LogisticsCode },
                {"order_id",this.OrderId}
            });
        }

    }
}

/*
 * Describes the order-detail call: Method and ApiName give the same endpoint in dotted and slashed
 * forms, and GetParamJson turns TradeNo into the JSON request body.
 */
using Newtonsoft.Json;
using System.Collections.Generic;

namespace ZENRIREN.DoMain.Model.douyin
{
    /// <summary>
    /// 订单详情接口
    /// </summary>
    public class DouYinOrderDetailRequest : IDouYinRequest
    {
        public string Method
        {
            get
            {
                return "order.orderDetail";
            }
        }

        public string ApiName
        {
            get
            {
                return "order/orderDetail";
            }
        }

        public string TradeNo { get; set; }

        public string GetParamJson()
        {
            var jsonData = new SortedDictionary<string, object>();
            // A blank or null TradeNo leaves the key out, so the body becomes "{}" rather than
            // carrying an empty shop_order_id.
            if (!string.IsNullOrWhiteSpace(TradeNo)) jsonData["shop_order_id"] = TradeNo;
            return JsonConvert.SerializeObject(jsonData);
        }

        public SortedDictionary<string, string> Dic { get; set; }

        public string AccessToken { get; set; }
    }
}

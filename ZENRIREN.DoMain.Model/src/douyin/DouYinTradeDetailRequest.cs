/*
 * Describes the order.detail call; Method and ApiName give its dotted and slashed names, and
 * GetParamJson produces the body from TradeNo alone.
 */
using Newtonsoft.Json;
using System.Collections.Generic;

namespace ZENRIREN.DoMain.Model.douyin
{
    /// <summary>
    /// 订单详情请求
    /// </summary>
    public class DouYinTradeDetailRequest : IDouYinRequest
    {

        public SortedDictionary<string, string> Dic { get; set; }
        /// <summary>
        /// 订单号（必填）
        /// </summary>
        public string TradeNo { get; set; }

        public string Method
        {
            get
            {
                return "order.detail";
            }
        }
        public string ApiName {
            get
            {
                return "order/detail";
            }
        }

        public string GetParamJson()
        {
            // Unlike DouYinOrderDetailRequest, which uses shop_order_id and omits it when blank,
            // this always emits order_id, null included.
            return JsonConvert.SerializeObject(new SortedDictionary<string, string> {
              {"order_id",TradeNo}
            });
        }

        public string AccessToken { get; set; }
    }
}

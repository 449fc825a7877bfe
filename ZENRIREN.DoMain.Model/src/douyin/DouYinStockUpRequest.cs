/*
 * Describes the stock-up call for one order: Method and ApiName name the same endpoint two ways,
 * and GetParamJson sends TradeNo as order_id.
 */
using Newtonsoft.Json;
using System.Collections.Generic;

namespace ZENRIREN.DoMain.Model.douyin
{
    /// <summary>
    /// 备货请求
    /// </summary>
    public class DouYinStockUpRequest : IDouYinRequest
    {
        public SortedDictionary<string, string> Dic { get; set; }
        /// <summary>
        /// 订单号
        /// </summary>
        public string TradeNo { get; set; }

        public string Method
        {
            get
            {
                return "order.stockUp";
            }
        }

        public string ApiName
        {
            get
            {
                return "order/stockUp";
            }
        }

        public string GetParamJson()
        {
            // The key is written even when TradeNo is null, yielding {"order_id":null}; Dic and
            // AccessToken are not part of the body.
            return JsonConvert.SerializeObject(new SortedDictionary<string, string>
             {              
                  {"order_id",TradeNo}
             });
        }


        public string AccessToken { get; set; }
    }
}

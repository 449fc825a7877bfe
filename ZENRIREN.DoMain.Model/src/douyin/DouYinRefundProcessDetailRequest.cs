/*
 * Builds the refund-process-detail call for one order; Method and ApiName name the endpoint in
 * dotted and slashed forms, and GetParamJson sends only TradeNo.
 */
using Newtonsoft.Json;
using System.Collections.Generic;

namespace ZENRIREN.DoMain.Model.douyin
{
    /// <summary>
    /// 退款详情
    /// </summary>
    public class DouYinRefundProcessDetailRequest : IDouYinRequest
    {
        public string TradeNo { get; set; }
        public SortedDictionary<string, string> Dic { get; set; }

        public string Method
        {
            get
            {
                return "afterSale.refundProcessDetail";
            }
        }

        public string AccessToken { get; set; }

        public string ApiName
        {
            get
            {
                return "afterSale/refundProcessDetail";
            }
        }

        public string GetParamJson()
        {
            // order_id is always written, so a null TradeNo serializes as {"order_id":null}
            // instead of being dropped.
            return JsonConvert.SerializeObject(new SortedDictionary<string, string>
             {              
                  {"order_id",TradeNo},
             });
        }
    }
}

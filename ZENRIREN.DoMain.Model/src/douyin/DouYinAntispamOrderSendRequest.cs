/*
 * Builds the antispam.orderSend call with the same body shape as the orderQuery request: a user
 * object from DouYinUser, a numeric event_time and a params string, emitted in sorted key order.
 */
using Newtonsoft.Json;
using System.Collections.Generic;

namespace ZENRIREN.DoMain.Model.douyin
{
    public class DouYinAntispamOrderSendRequest : IDouYinRequest
    {
        public DouYinUser DouYinUser { get; set; }
        //定义字典：方便按Key值，自动排序
        public SortedDictionary<string, string> Dic { get; set; }
        public long EventTime { get; set; }
        public string Method => "antispam.orderSend";
        public string AccessToken { get; set; }
        //定义API名称：API_Name
        public string ApiName => "antispam/orderSend";

        public string Params { get; set; }
        /// <summary>
        /// 得到参数值
        /// </summary>
        /// <returns></returns>
        public string GetParamJson()
        {
            SortedDictionary<string, object> tsd = new SortedDictionary<string, object>();
            // A null DouYinUser is written as "user":null rather than left out.
            tsd["user"] = this.DouYinUser;
            tsd["event_time"] = EventTime;
            tsd["params"] = Params;
            string result = JsonConvert.SerializeObject(tsd);

            return result;
        }
    }
}

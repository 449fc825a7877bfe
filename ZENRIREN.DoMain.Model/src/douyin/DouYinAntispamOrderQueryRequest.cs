/*
 * Describes the antispam.orderQuery call. GetParamJson nests DouYinUser as an object with its
 * uid_type and user_id fields, adds EventTime as a number and Params as a plain string, and emits
 * the keys sorted as event_time, params, user.
 */
using Newtonsoft.Json;
using System.Collections.Generic;

namespace ZENRIREN.DoMain.Model.douyin
{
    /// <summary>
    /// 【查询】接口调用类
    /// </summary> 
    public class DouYinAntispamOrderQueryRequest : IDouYinRequest
    {
        public DouYinUser DouYinUser { get; set; }
        //定义字典：方便按Key值，自动排序
        public SortedDictionary<string, string> Dic { get; set; }
        public long EventTime { get; set; }
        public string Method => "antispam.orderQuery";
        public string AccessToken { get; set; }
        //定义API名称：API_Name
        public string ApiName => "antispam/orderQuery";

        public string Params { get; set; }
        /// <summary>
        /// 得到参数值
        /// </summary>
        /// <returns></returns>
        public string GetParamJson()
        {
            SortedDictionary<string, object> tsd = new SortedDictionary<string, object>();
            tsd["user"] = this.DouYinUser;
            tsd["event_time"] = EventTime;
            // Params is a string, so any JSON placed in it is sent escaped inside a string rather
            // than as a nested object.
            tsd["params"] = Params;
            string result = JsonConvert.SerializeObject(tsd);

            return result;
        }
    }
    /// <summary>
    /// DouYinUser is also used by the orderSend and userLogin requests, and its lower-case property
    /// names become the JSON keys.
    /// </summary>
    public class DouYinUser
    {
        public int uid_type { get; set; }
        public long user_id { get; set; }

    }
}

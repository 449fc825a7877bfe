/*
 * Builds the antispam.userLogin call. The body matches the antispam orderQuery and orderSend
 * requests: user from DouYinUser, event_time as a number and params as a string, sorted as
 * event_time, params, user.
 */
using Newtonsoft.Json;
using System.Collections.Generic;

namespace ZENRIREN.DoMain.Model.douyin
{
    /// <summary>
    /// 【登录】接口调用类
    /// </summary> 
    public class DouYinUserLoginRequest : IDouYinRequest
    {
        public DouYinUser DouYinUser { get; set; }
        //定义字典：方便按Key值，自动排序
        public SortedDictionary<string, string> Dic { get; set; }
        public long EventTime { get; set; }
        public string Method => "antispam.userLogin";
        public string AccessToken { get; set; }
        //定义API名称：API_Name
        public string ApiName => "antispam/userLogin";

        public string Params { get; set; }
        /// <summary>
        /// 得到参数值
        /// </summary>
        /// <returns></returns>
        public string GetParamJson()
        {
            SortedDictionary<string, object> tsd = new SortedDictionary<string, object>();
            tsd["user"] = this.DouYinUser;
            // EventTime is sent exactly as set, and unset it goes out as 0.
            tsd["event_time"] = EventTime;
            tsd["params"] = Params;
            string result = JsonConvert.SerializeObject(tsd);

            return result;
        }
    }
}

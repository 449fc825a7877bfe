/*
 * Builds the order.batchSensitive call, with the same body as the batch decrypt request: the
 * CipherInfos list under cipher_infos.
 */
using Newtonsoft.Json;
using System.Collections.Generic;

namespace ZENRIREN.DoMain.Model.douyin
{
    /// <summary>
    /// 【订单批量脱敏】接口调用类
    /// </summary> 
    public class DouYinOrderBatchSensitiveRequest : IDouYinRequest
    {
        //定义字典：方便按Key值，自动排序
        public SortedDictionary<string, string> Dic { get; set; }
        public string Method => "order.batchSensitive";
        //定义API名称：API_Name
        public string ApiName => "order/batchSensitive";
        public string AccessToken { get; set; }
        /// <summary>
        /// Each entry pairs an auth_id with the cipher_text to process.
        /// </summary>
        public List<CipherInfos> CipherInfos { get; set; }
        /// <summary>
        /// 得到参数值
        /// </summary>
        /// <returns></returns>
        public string GetParamJson()
        {
            SortedDictionary<string, object> tsd = new SortedDictionary<string, object>();
            // A null list leaves the key out, and the body becomes {}.
            if (this.CipherInfos != null)
            {
                tsd["cipher_infos"] = this.CipherInfos;
            }
            string result = JsonConvert.SerializeObject(tsd);

            return result;

        }
    }
}

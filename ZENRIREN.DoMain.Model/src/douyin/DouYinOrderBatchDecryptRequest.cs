/*
 * Builds the order.batchDecrypt call from a list of CipherInfos entries sent as cipher_infos.
 */
using Newtonsoft.Json;
using System.Collections.Generic;

namespace ZENRIREN.DoMain.Model.douyin
{
    /// <summary>
    /// 【订单批量解密】接口调用类
    /// </summary> 
    public class DouYinOrderBatchDecryptRequest : IDouYinRequest
    {
        //定义字典：方便按Key值，自动排序
        public SortedDictionary<string, string> Dic { get; set; }
        public string Method => "order.batchDecrypt";
        //定义API名称：API_Name
        public string ApiName => "order/batchDecrypt";
        public string AccessToken { get; set; }
        public List<CipherInfos> CipherInfos { get; set; }
        /// <summary>
        /// 得到参数值
        /// </summary>
        /// <returns></returns>
        public string GetParamJson()
        {
            SortedDictionary<string, object> tsd = new SortedDictionary<string, object>();
            // The key is added only when the list exists, so a null list yields the empty object
            // {} instead of a null entry. An empty list still gives "cipher_infos":[].
            if (this.CipherInfos != null)
            {
                tsd["cipher_infos"] = this.CipherInfos;
            }
            string result = JsonConvert.SerializeObject(tsd);

            return result;

        }
    }
}

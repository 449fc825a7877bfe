/*
 * Builds the request for the area tree of one province. Method and ApiName give the dotted and
 * slash forms of one endpoint, and GetParamJson turns ProvinceId into the parameter JSON.
 */
using Newtonsoft.Json;
using System.Collections.Generic;

namespace ZENRIREN.DoMain.Model.douyin
{
    public class DouYinAddressGetAreasByProvinceRequest : IDouYinRequest
    {
        /// <summary>
        /// 公共请求参数Json格式
        /// </summary>
        public SortedDictionary<string, string> Dic { get; set; }
        public long ProvinceId { get; set; }
        public string Method => "address.getAreasByProvince";
        public string ApiName => "address/getAreasByProvince";
        public string AccessToken { get; set; }

        public string GetParamJson()
        {
            // Produces a one-key object with a numeric value: ProvinceId 32 gives
            // {"province_id":32}.
            return JsonConvert.SerializeObject(new SortedDictionary<string,long>()
            {
                {"province_id",ProvinceId }
            });
        }
    }
}

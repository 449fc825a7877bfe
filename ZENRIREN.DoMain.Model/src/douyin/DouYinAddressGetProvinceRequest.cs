/*
 * Builds the province-list request, which carries no business parameters beyond the access token
 * the caller sets.
 */
using Newtonsoft.Json;
using System.Collections.Generic;

namespace ZENRIREN.DoMain.Model.douyin
{
    public class DouYinAddressGetProvinceRequest : IDouYinRequest
    {
        public SortedDictionary<string, string> Dic { get; set; }
        public string Method => "address.getProvince";
        public string ApiName => "address/getProvince";

        public string AccessToken { get; set; }

        public string GetParamJson()
        {
            // An empty SortedDictionary serializes to "{}", so the parameter JSON is always an
            // empty object.
            return JsonConvert.SerializeObject(new SortedDictionary<string, string>());
        }
    }
}

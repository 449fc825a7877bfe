/*
 * Request for the order.logisticsCompanyList call, which sends no business parameters.
 */
using System.Collections.Generic;

namespace ZENRIREN.DoMain.Model.douyin
{
    public class GetLogisticsCompanyListRequest : IDouYinRequest
    {
        public SortedDictionary<string, string> Dic { get; set; }

        public string Method
        {
            get
            {
                return "order.logisticsCompanyList";
            }
        }
        public string ApiName
        {
            get
            {
                return "order/logisticsCompanyList";
            }
        }
        /// <summary>
        /// Serializes a new empty sorted dictionary, so the result is always {}. Dic is neither
        /// filled nor read by this method.
        /// </summary>
        public string GetParamJson()
        {

            return Newtonsoft.Json.JsonConvert.SerializeObject(new SortedDictionary<string, string>());
        }
        public string AccessToken { get; set; }
    }
}

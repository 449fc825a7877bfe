/*
 * Types for pdd.logistics.address.get. The request takes no parameters, and the reply reads
 * logistics_address_list into rows, each a region with id, parent_id, name, type, national code
 * and enabled flag.
 */
using Newtonsoft.Json;
using ZENRIREN.DoMain.Model.Pdd;
using System.Collections.Generic;
using Top.Api;

namespace ZENRIREN.DoMain.Model.pdd
{
    /// <summary>
    /// https://open.pinduoduo.com/#/apidocument/apireference?api=pdd.logistics.address.get
    /// </summary>
    internal class PddLogisticsAddressGetRequest : IPddRequest
    {
        public string ApiName
        {
            get { return "pdd.logistics.address.get"; }
        }

        public string AccessToken { get; set; }

        public TopDictionary GetParam()
        {
            // A new empty dictionary is returned on each call; the fixed API name and the token
            // are the request's only inputs.
            return new TopDictionary();
        }
    }

    public class LogisticsAddressList
    {
        public int id { get; set; }

        /// <summary>
        /// is_enabled is an int, not a bool, so callers compare it as a number.
        /// </summary>
        public int is_enabled { get; set; }

        public string national_code { get; set; }

        public int parent_id { get; set; }

        public string region_name { get; set; }

        public int region_type { get; set; }
    }

    public class LogisticsAddressGetResponse
    {
        [JsonProperty("logistics_address_list")]
        public List<LogisticsAddressList> LogisticsAddressList { get; set; }
    }
}

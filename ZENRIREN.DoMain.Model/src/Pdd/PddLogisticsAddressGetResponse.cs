/*
 * Wraps the region list read from logistics_address_get_response; errors come from the inherited
 * error_response.
 */
using Newtonsoft.Json;
using ZENRIREN.DoMain.Model.Pdd;

namespace ZENRIREN.DoMain.Model.pdd
{
    public class PddLogisticsAddressGetResponse : PddResponse
    {
        [JsonProperty("logistics_address_get_response")]
        public LogisticsAddressGetResponse LogisticsAddressGetResponse { get; set; }
    }
}

/*
 * Order list reply: PddTrades is read from order_list_get_response and errors from the inherited
 * error_response.
 */
using Newtonsoft.Json;
using ZENRIREN.DoMain.Model.Models;
using ZENRIREN.DoMain.Model.Pdd;

namespace ZENRIREN.DoMain.Model.pdd
{
    public class PddOrderListGetResponse : PddResponse
    {
        [JsonProperty("order_list_get_response")]
        public PddTrades PddTrades { get; set; }
    }
}

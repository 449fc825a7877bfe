/*
 * Goods list reply: the body is read from goods_list_get_response and errors from the inherited
 * error_response.
 */
using Newtonsoft.Json;
using ZENRIREN.DoMain.Model.Models;
using ZENRIREN.DoMain.Model.Pdd;

namespace ZENRIREN.DoMain.Model.pdd
{
    public class PddGoodsListGetResponse : PddResponse
    {
        [JsonProperty("goods_list_get_response")]
        public GoodsListGetResponse GoodsListGetResponse { get; set; }
    }
}

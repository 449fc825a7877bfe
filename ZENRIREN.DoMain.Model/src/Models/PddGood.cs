/*
 * Holds JSON shapes for a goods listing. PddResult wraps goods_list_get_response, whose
 * GoodsListGetResponse carries total_count and a list of PddGoods, each with its PddSku list.
 * JsonProperty maps the snake_case keys to PascalCase names, so properties can be renamed but the
 * attribute strings must not change. SkuList repeats the SKU fields under snake_case names with no
 * attributes.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace ZENRIREN.DoMain.Model.Models
{
    public class PddSku
    {
        [JsonProperty("spec")]
        public string Spec { get; set; }

        [JsonProperty("sku_id")]
        public long SkuId { get; set; }

        [JsonProperty("sku_quantity")]
        public long SkuQuantity { get; set; }

        [JsonProperty("outer_id")]
        public string OuterId { get; set; }

        /// <summary>
        /// Typed as object, so it keeps whatever JSON value arrives, string, number or null, and
        /// callers must check its runtime type before use.
        /// </summary>
        [JsonProperty("outer_goods_id")]
        public object OuterGoodsId { get; set; }

        [JsonProperty("is_sku_onsale")]
        public int IsSkuOnsale { get; set; }
    }

    public class GoodsListGetResponse
    {
        [JsonProperty("total_count")]
        public int TotalCount { get; set; }

        [JsonProperty("goods_list")]
        public List<PddGoods> Goods { get; set; }
    }

    public class PddResult
    {
        [JsonProperty("goods_list_get_response")]
        public GoodsListGetResponse Goodsresponse { get; set; }
    }

    public class SkuList
    {
        public string outer_goods_id { get; set; }

        public int is_sku_onsale { get; set; }

        public long sku_id { get; set; }

        public string outer_id { get; set; }

        public string spec { get; set; }

        /// <summary>
        /// Unlike PddSku, sku_quantity here is an int and outer_goods_id a string.
        /// </summary>
        public int sku_quantity { get; set; }
    }


    public class PddGoods
    {
        [JsonProperty("goods_id")]
        public long GoodsId { get; set; }

        [JsonProperty("goods_name")]
        public string GoodsName { get; set; }

        [JsonProperty("image_url")]
        public string ImageUrl { get; set; }

        [JsonProperty("is_more_sku")]
        public int IsMoreSku { get; set; }

        [JsonProperty("goods_quantity")]
        public long GoodsQuantity { get; set; }

        [JsonProperty("is_onsale")]
        public int IsOnsale { get; set; }

        [JsonProperty("sku_list")]
        public List<PddSku> Skus { get; set; }
    }
}

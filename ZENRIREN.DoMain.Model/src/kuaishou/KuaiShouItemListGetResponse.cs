/*
 * Receives one page of items. Data holds the item list together with totalPage and totalCount.
 * Each KuaiShouItem carries two ids, a title, a status and SKUs with id, nickname and goods code.
 */
using Newtonsoft.Json;
using System.Collections.Generic;

namespace ZENRIREN.DoMain.Model.kuaishou
{
    /// <summary>
    /// 发品列表查询 响应
    /// </summary>
    public class KuaiShouItemListGetResponse : KuaiShouResponse
    {
        [JsonProperty("data")]
        public KuaiShouItemListData Data { get; set; }
    }

    /// <summary>
    /// 响应数据
    /// </summary>
    public class KuaiShouItemListData
    {
        [JsonProperty("itemList")]
        public List<KuaiShouItem> ItemList { get; set; }

        /// <summary>
        /// Comparing the requested PageNumber with TotalPage shows when the last page has been
        /// read.
        /// </summary>
        [JsonProperty("totalPage")]
        public int TotalPage { get; set; }

        [JsonProperty("totalCount")]
        public int TotalCount { get; set; }
    }

    /// <summary>
    /// 商品信息
    /// </summary>
    public class KuaiShouItem
    {
        /// <summary>
        /// Non-nullable, so an id absent from the JSON reads as 0.
        /// </summary>
        [JsonProperty("kwaiItemId")]
        public long KwaiItemId { get; set; }

        [JsonProperty("relItemId")]
        public long RelItemId { get; set; }

        [JsonProperty("title")]
        public string Title { get; set; }

        [JsonProperty("itemStatus")]
        public int ItemStatus { get; set; }

        [JsonProperty("skuList")]
        public List<KuaiShouSku> SkuList { get; set; }
    }

    /// <summary>
    /// SKU信息
    /// </summary>
    public class KuaiShouSku
    {
        [JsonProperty("skuId")]
        public long SkuId { get; set; }

        [JsonProperty("skuNick")]
        public string SkuNick { get; set; }

        [JsonProperty("goodsCode")]
        public string GoodsCode { get; set; }
    }
}

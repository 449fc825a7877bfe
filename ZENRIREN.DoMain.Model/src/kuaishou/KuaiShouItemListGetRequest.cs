/*
 * Builds the item-list query. Every filter and both paging values are nullable and go through
 * AddIfNotNull, and the dictionary is then passed to SortParameters.
 */
using System.Collections.Generic;

namespace ZENRIREN.DoMain.Model.kuaishou
{
    /// <summary>
    /// 发品列表查询 请求
    /// </summary>
    public class KuaiShouItemListGetRequest : KuaiShouRequestBase
    {
        public override string Method => "open.item.list.get";

        /// <summary>
        /// 快手商品ID
        /// </summary>
        public long? KwaiItemId { get; set; }

        /// <summary>
        /// 自有物品ID
        /// </summary>
        public long? RelItemId { get; set; }

        /// <summary>
        /// 物品状态 - 1待上架，2已上架，3已下架
        /// </summary>
        public int? ItemStatus { get; set; }

        /// <summary>
        /// 物品类型 0-普通物品，1-餐饮物品，2-酒旅物品，3-代金券，4-家修保，9-预售物品
        /// </summary>
        public int? ItemType { get; set; }

        /// <summary>
        /// 页编号
        /// </summary>
        public int? PageNumber { get; set; }

        /// <summary>
        /// 每页大小
        /// </summary>
        public int? PageSize { get; set; }

        /// <summary>
        /// 物品上下架状态 1代表自营下架且不允许分销员发这个商品，2代表自营上架，3代表自营下架，4代表平台强制下架
        /// </summary>
        public int? OnOfflineStatus { get; set; }

        /// <summary>
        /// 是否返回库存小于0的sku
        /// </summary>
        public bool? SupportNegativeStock { get; set; }

        public override IDictionary<string, object> GetParameters()
        {
            var parameters = new Dictionary<string, object>();
            // Nullable types keep an unset filter apart from 0 or false. Setting only PageNumber 1
            // and PageSize 20 leaves the other six values null when they are handed to
            // AddIfNotNull.
            AddIfNotNull(parameters, "kwaiItemId", KwaiItemId);
            AddIfNotNull(parameters, "relItemId", RelItemId);
            AddIfNotNull(parameters, "itemStatus", ItemStatus);
            AddIfNotNull(parameters, "itemType", ItemType);
            AddIfNotNull(parameters, "pageNumber", PageNumber);
            AddIfNotNull(parameters, "pageSize", PageSize);
            AddIfNotNull(parameters, "onOfflineStatus", OnOfflineStatus);
            // A SupportNegativeStock of false is a real value, not null, so it is handed on just
            // like true.
            AddIfNotNull(parameters, "supportNegativeStock", SupportNegativeStock);
            return SortParameters(parameters);
        }
    }
}

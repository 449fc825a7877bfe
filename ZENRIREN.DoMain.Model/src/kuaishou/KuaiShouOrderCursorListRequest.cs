/*
 * Models one page of a cursor-paged order query. The request names the operation, and
 * GetParameters turns its properties into a parameter map sorted by key. The response carries the
 * cursor for the next call and a list of order items. GetOrderId picks a usable identifier whether
 * an item arrived with a nested base-info block or only with flat id fields.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace ZENRIREN.DoMain.Model.kuaishou
{
    /// <summary>
    /// 游标查询订单号列表
    /// </summary>
    public class KuaiShouOrderCursorListRequest : KuaiShouRequestBase
    {
        /// <summary>
        /// ApiName on the base class turns this into the path open/order/cursor/list; the request
        /// keeps the default GET.
        /// </summary>
        public override string Method => "open.order.cursor.list";

        /// <summary>
        /// 订单池视角
        /// </summary>
        public int OrderViewStatus { get; set; }

        /// <summary>
        /// 分页大小
        /// </summary>
        public int PageSize { get; set; }

        /// <summary>
        /// 排序
        /// </summary>
        public int? Sort { get; set; }

        /// <summary>
        /// 查询类型
        /// </summary>
        public int? QueryType { get; set; }

        /// <summary>
        /// 查询开始时间
        /// </summary>
        public long BeginTime { get; set; }

        /// <summary>
        /// 查询结束时间
        /// </summary>
        public long EndTime { get; set; }

        /// <summary>
        /// CPS类型
        /// </summary>
        public int? CpsType { get; set; }

        /// <summary>
        /// 游标点
        /// </summary>
        public string Cursor { get; set; }

        public override IDictionary<string, object> GetParameters()
        {
            // orderViewStatus and pageSize are plain ints, so they are always sent, even when they
            // are zero.
            var param = new Dictionary<string, object>
            {
                ["orderViewStatus"] = OrderViewStatus,
                ["pageSize"] = PageSize
            };

            // Nullable options that are unset are left out rather than sent as null, so they do
            // not appear among the sorted keys.
            AddIfNotNull(param, "sort", Sort);
            AddIfNotNull(param, "queryType", QueryType);
            // Time bounds are always sent; an unset value goes out as 0 rather than being omitted.
            param["beginTime"] = BeginTime;
            param["endTime"] = EndTime;
            AddIfNotNull(param, "cpsType", CpsType);
            // The cursor key is always present: a null Cursor becomes an empty string, whereas
            // AddIfNotNull would have dropped it.
            param["cursor"] = Cursor ?? string.Empty;

            // With every key present, the sorted order is beginTime, cpsType, cursor, endTime,
            // orderViewStatus, pageSize, queryType, sort.
            return SortParameters(param);
        }
    }

    public class KuaiShouOrderCursorListResponse : KuaiShouResponse
    {
        [JsonProperty("data")]
        public KuaiShouOrderListData Data { get; set; }
    }

    public class KuaiShouOrderListData
    {
        /// <summary>
        /// 下一次调取的游标
        /// </summary>
        [JsonProperty("cursor")]
        public string Cursor { get; set; }

        /// <summary>
        /// 订单列表
        /// </summary>
        [JsonProperty("orderList")]
        public List<KuaiShouOrderListItem> OrderList { get; set; }
    }

    public class KuaiShouOrderListItem
    {
        /// <summary>
        /// 订单基础信息
        /// </summary>
        [JsonProperty("orderBaseInfo")]
        public KuaiShouOrderBaseInfo OrderBaseInfo { get; set; }

        /// <summary>
        /// 订单唯一fid（数值主键）
        /// </summary>
        [JsonProperty("oid")]
        public long Oid { get; set; }

        /// <summary>
        /// 订单ID
        /// </summary>
        [JsonProperty("orderId")]
        public long OrderId { get; set; }

        /// <summary>
        /// 订单状态
        /// </summary>
        [JsonProperty("status")]
        public int Status { get; set; }

        /// <summary>
        /// 更新时间
        /// </summary>
        [JsonProperty("updateTime")]
        public long UpdateTime { get; set; }

        /// <summary>
        /// 创建时间
        /// </summary>
        [JsonProperty("createTime")]
        public long CreateTime { get; set; }

        /// <summary>
        /// 获取订单ID（兼容不同格式）
        /// </summary>
        public long GetOrderId()
        {
            // Precedence is nested Oid, then nested OrderId, then top-level Oid, then top-level
            // OrderId, and a value counts only when it is above zero. Example: nested Oid 0 and
            // nested OrderId 55 return 55 even if the top-level Oid is 9. If every id is zero, the
            // top-level OrderId, 0, is returned.
            if (OrderBaseInfo != null)
            {
                if (OrderBaseInfo.Oid > 0)
                    return OrderBaseInfo.Oid;
                if (OrderBaseInfo.OrderId > 0)
                    return OrderBaseInfo.OrderId;
            }
            return Oid > 0 ? Oid : OrderId;
        }
    }
}

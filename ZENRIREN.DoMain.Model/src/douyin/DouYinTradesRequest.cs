/*
 * Builds the parameter JSON for the order.list query behind the IDouYinRequest members. Callers
 * set the string properties, then GetParamJson copies each non-blank one into a new sorted
 * dictionary under its snake_case key, stores that dictionary in Dic and serializes it with
 * Newtonsoft.
 */
using System;
using System.Collections.Generic;

namespace ZENRIREN.DoMain.Model.douyin
{
    /// <summary>
    /// 抖音订单查询
    /// </summary>
    public class DouYinTradesRequest : IDouYinRequest
    {
        /// <summary>
        /// Fixed identifiers for the order list call: Method gives the dotted form of the name and
        /// ApiName the slashed form.
        /// </summary>
        public string Method
        {
            get
            {
                return "order.list";
            }
        }
        public string ApiName
        {
            get
            {
                return "order/list";
            }
        }

        /// <summary>
        /// 订单状态【非必填】
        /// </summary>
        public string OrderStatus { get; set; }
        /// <summary>
        /// 页数
        /// </summary>
        public string Page { get; set; }
        /// <summary>
        /// 每页大小
        /// </summary>
        public string Size { get; set; }
        /// <summary>
        /// 排序方式
        /// </summary>
        public string IsDesc { get; set; }
        /// <summary>
        /// 下单开始时间[查询历史订单时，建议传对应的下单时间]
        /// </summary>
        public string StartTime { get; set; }
        /// <summary>
        /// 下单结束时间[查询历史订单时，建议传对应的下单时间]
        /// </summary>
        public string EndTime { get; set; }
        /// <summary>
        /// 有效的排序方式（order_id:订单ID, update_time:下单时间）
        /// </summary>
        public string OrderBy { get; set; }
        /// <summary>
        /// 订单大状态
        /// </summary>
        public string MainStatus { get; set; }
        /// <summary>
        /// Apart from order_by, only non-blank values are written, so unset filters are left out of
        /// the JSON instead of being sent empty.
        /// </summary>
        public string GetParamJson()
        {
            // A new dictionary on each call keeps values from an earlier call out of the result.
            // Keys come out sorted, so with OrderBy "update_time", Page "0" and Size "10" the JSON
            // is {"order_by":"update_time","page":"0","size":"10"}.
            Dic = new SortedDictionary<string, string>();
            //非必填
            if (!string.IsNullOrWhiteSpace(OrderStatus))
            {
                Dic["order_status"] = OrderStatus;
            }
            //非必填
            if (!string.IsNullOrWhiteSpace(StartTime))
            {
                Dic["start_time"] = StartTime;
            }
            //非必填
            if (!string.IsNullOrWhiteSpace(EndTime))
            {
                Dic["end_time"] = EndTime;
            }
            Dic["order_by"] = OrderBy;


            if (!string.IsNullOrWhiteSpace(IsDesc))
            {
                Dic["is_desc"] = IsDesc;
            }
            if (!string.IsNullOrWhiteSpace(Page))
            {
                Dic["page"] = Page;
            }
            if (!string.IsNullOrWhiteSpace(Size))
            {
                Dic["size"] = Size;
            }
            if (!string.IsNullOrWhiteSpace(MainStatus))
            {
                Dic["main_status"] = MainStatus;
            }
            // A blank OrderBy throws only here, after Dic has already been replaced and filled, so
            // in that case Dic holds the partial parameters.
            if (string.IsNullOrWhiteSpace(OrderBy))
            {
                throw new Exception("param orderby is not null");
            }

            return Newtonsoft.Json.JsonConvert.SerializeObject(Dic);
        }
        /// <summary>
        /// Set by each GetParamJson call to the dictionary that call serialized.
        /// </summary>
        public SortedDictionary<string, string> Dic { get; set; }
        public string AccessToken { get; set; }
    }
}

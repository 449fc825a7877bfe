/*
 * Assembles the order-search request body. GetParamJson copies the filters that are set into a
 * sorted dictionary under the API's snake_case keys, converts StartTime and EndTime to timestamps,
 * and serializes the result. OrderBy must be non-blank or the call throws.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Globalization;

namespace ZENRIREN.DoMain.Model.douyin
{
    /// <summary>
    /// 订单查询接口请求
    /// </summary>
    public class DouYinSearchListRequest : IDouYinRequest
    {
        public string Method
        {
            get
            {
                return "order.searchList";
            }
        }

        public string ApiName
        {
            get
            {
                return "order/searchList";
            }
        }

        /// <summary>
        ///  订单状态，字段值请严格参考《订单状态字典》
        /// </summary>
        public string OrderStatus { get; set; }

        public string Page { get; set; }

        public string Size { get; set; }

        public string IsDesc { get; set; }

        public string StartTime { get; set; }
        public string EndTime { get; set; }

        public string OrderBy { get; set; }
        public string MainStatus { get; set; }


        public string GetParamJson()
        {
            var jsonData = new SortedDictionary<string, object>();
            if (!string.IsNullOrWhiteSpace(OrderStatus))
            {
                var os = new { order_status = OrderStatus };
                // The status filter goes out as a one-element list: OrderStatus "2" yields
                // combine_status [{"order_status":"2"}].
                jsonData["combine_status"] = new List<object> { os };
            }
            // IsDesc goes out under the key order_asc, inverted.
            bool isDesc;
            // A boolean string is flipped case-insensitively ("True" gives "false"), "1" and "0"
            // swap, and any other text is passed through unchanged.
            if (!string.IsNullOrWhiteSpace(IsDesc)) jsonData["order_asc"] = bool.TryParse(IsDesc, out isDesc) ? (isDesc ? "false" : "true") : IsDesc == "1" ? "0" : IsDesc == "0" ? "1" : IsDesc;
            // Set before OrderBy is validated, so the check at the end runs after date parsing,
            // and a FormatException from bad StartTime or EndTime text would surface first.
            jsonData["order_by"] = OrderBy;

            if (!string.IsNullOrWhiteSpace(Page)) jsonData["page"] = Page.ToString(CultureInfo.InvariantCulture);
            if (!string.IsNullOrWhiteSpace(Size)) jsonData["size"] = Size.ToString(CultureInfo.InvariantCulture);
            // DateTime.Parse uses the current culture, so the accepted text format depends on the
            // host's regional settings.
            if (!string.IsNullOrWhiteSpace(StartTime)) jsonData["create_time_start"] = ZENRIREN.Utility.TimeParse.ToTimeStamp(DateTime.Parse(StartTime)).ToString(CultureInfo.InvariantCulture);
            if (!string.IsNullOrWhiteSpace(EndTime)) jsonData["create_time_end"] = ZENRIREN.Utility.TimeParse.ToTimeStamp(DateTime.Parse(EndTime)).ToString(CultureInfo.InvariantCulture);

            if (string.IsNullOrWhiteSpace(OrderBy))
                throw new Exception("param orderby is not null");

            return JsonConvert.SerializeObject(jsonData);
        }

        public SortedDictionary<string, string> Dic { get; set; }

        public string AccessToken { get; set; }
    }
}

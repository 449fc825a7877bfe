/*
 * Builds the address.list call. The caller fills the shop, paging and ordering properties, then
 * GetParamJson turns them into one JSON object. Its keys come out in the SortedDictionary's key
 * order, so the output reads order_by, order_field, page_no, page_size, shop_id.
 */
using Newtonsoft.Json;
using System.Collections.Generic;

namespace ZENRIREN.DoMain.Model.douyin
{
    public class DouYinAddressListRequest : IDouYinRequest
    {
        //定义字典：方便按Key值，自动排序
        public SortedDictionary<string, string> Dic { get; set; }
        public string Method => "address.list";
        //定义API名称：API_Name
        public string ApiName => "address/list";

        public string AccessToken { get; set; }
        public string ShopId { get; set; }
        public int PageSize { get; set; }
        public int PageNo { get; set; }
        public string OrderBy { get; set; }
        public string OrderField { get; set; }

        /// <summary>
        /// 得到参数值
        /// </summary>
        /// <returns></returns>
        public string GetParamJson()
        {
            // Unset strings serialize as JSON null, while PageSize and PageNo default to 0 and go
            // out as numbers.
            SortedDictionary<string, object> tsd = new SortedDictionary<string, object>();
            tsd["shop_id"] = ShopId;
            tsd["page_size"] = PageSize;
            tsd["page_no"] = PageNo;
            tsd["order_by"] = OrderBy;
            tsd["order_field"] = OrderField;
            string result = JsonConvert.SerializeObject(tsd);

            return result;
        }
    }
}

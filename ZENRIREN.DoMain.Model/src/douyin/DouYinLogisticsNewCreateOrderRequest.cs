/*
 * Builds the logistics.newCreateOrder call, which requests electronic waybills for one or more
 * orders. The caller sets a sender address and contact, a carrier code, the order list, a numeric
 * user id and an order channel. GetParamJson serializes these as logistics_code, order_channel,
 * order_infos, sender_info and user_id. DouyinAddressInfo serves both as sender_info and as each
 * order's receiver_info, and each DouyinOrderInfo lists its items by name and count.
 */
using Newtonsoft.Json;
using ZENRIREN.Utility;
using System.Collections.Generic;

namespace ZENRIREN.DoMain.Model.douyin
{
    public class DouYinLogisticsNewCreateOrderRequest : IDouYinRequest
    {
        //定义字典：方便按Key值，自动排序
        public SortedDictionary<string, string> Dic { get; set; }
        public string Method => "logistics.newCreateOrder";
        //定义API名称：API_Name
        public string ApiName => "logistics/newCreateOrder";
        public string AccessToken { get; set; }
        public DouyinAddressInfo SenderInfo { get; set; }
        public string LogisticsCode { get; set; }
        public List<DouyinOrderInfo> DouyinOrderInfos { get; set; }
        public long UserId { get; set; }
        public string OrderChannel { get; set; }
        /// <summary>
        /// 得到参数值
        /// </summary>
        /// <returns></returns>
        public string GetParamJson()
        {
            SortedDictionary<string, object> tsd = new SortedDictionary<string, object>();
            tsd["sender_info"] = this.SenderInfo;
            tsd["logistics_code"] = this.LogisticsCode;
            tsd["order_infos"] = DouyinOrderInfos;
            // UserId is a long, so it is sent as a JSON number, and unset it is 0.
            tsd["user_id"] = UserId;
            tsd["order_channel"] = OrderChannel;
            string result = JsonConvert.SerializeObject(tsd);
            return result;
        }
    }

    public class DouyinAddressInfo
    {
        public DouyinAddress address { get; set; }
        public DouyinContact contact { get; set; }
    }

    public class DouyinAddress
    {
        public string city_name { get; set; }
        /// <summary>
        /// country_code has only a getter, yet Json.NET still writes it, so every serialized
        /// address carries "CHN" and no caller can change it.
        /// </summary>
        public string country_code => "CHN";
        public string detail_address { get; set; }
        public string district_name { get; set; }
        public string province_name { get; set; }
        public string street_name { get; set; }
    }

    public class DouyinContact
    {
        public string mobile { get; set; }
        public string name { get; set; }
        public string phone { get; set; }
    }

    public class ServiceList
    {
        public string service_code { get; set; }
        public string service_value { get; set; }
    }

    public class DouyinOrderInfo
    {
        public List<DouyinItemInfo> items { get; set; }
        public string order_id { get; set; }
        public string pack_id { get; set; }
        public string product_type { get; set; }
        public DouyinAddressInfo receiver_info { get; set; }
    }


    public class DouyinItemInfo
    {
        public int item_count { get; set; }
        public string item_name { get; set; }
    }

}

using Newtonsoft.Json;
using System.Collections.Generic;
namespace ZENRIREN.DoMain.Model.Models
{
    public class Module
    {
        /// <summary>
        /// Rest接口获取的子单号
        /// </summary>
        public string object_id { get; set; }

        /// <summary>
        /// Rest接口获取的主单号
        /// </summary>
        public string parent_waybill_code { get; set; }

        /// <summary>
        /// Rest接口获取的主单号
        /// </summary>
        public string waybill_code { get; set; }

        /// <summary>
        /// 模板数据
        /// </summary>
        public string print_data { get; set; }
    }

    /// <summary>
    /// This is the body of a Pinduoduo waybill-get reply. Json.NET binds the snake_case names as
    /// they stand.
    /// </summary>
    public class PddWaybillGetResponse

    {
        /// <summary>
        /// Each module is one waybill issued for a request entry. The list is null when the reply
        /// has no modules.
        /// </summary>
        public List<Module> modules { get; set; }
    }

    /// <summary>
    /// This is the outer envelope. Callers must check pdd_waybill_get_response for null before
    /// reading modules.
    /// </summary>
    public class PddWaybillGetResult
    {
        public PddWaybillGetResponse pdd_waybill_get_response { get; set; }
    }

    public class OrderInfo
    {
        /// <summary>
        /// This value is kept as a string, so any channel code text passes through without parsing.
        /// </summary>
        public string order_channels_type { get; set; }
        public List<string> trade_order_list { get; set; }
    }

    public class PddItem
    {
        /// <summary>
        /// 数量
        /// </summary>
        public int count { get; set; }

        /// <summary>
        /// 物品分类，包含但不限于文件,数码产品, 生鲜类
        /// </summary>
        public string category { get; set; }

        /// <summary>
        /// 备注
        /// </summary>
        public string note { get; set; }

        /// <summary>
        /// 物品名
        /// </summary>
        public string name { get; set; }
    }

    /// <summary>
    /// These are the package details sent with a waybill request. The Ignore properties are left
    /// out of the JSON when null, so the request only carries them when they are set.
    /// </summary>
    public class PddPackageInfo
    {
        public string id { get; set; }

        /// <summary>
        /// 包裹内物品信息
        /// </summary>
        public List<PddItem> items { get; set; }

        /// <summary>
        /// 京东个性化；货物描述,CPUPC订单打上该标记 非分销订单也需要上海才可以出库
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public string goods_description { get; set; }

        /// <summary>
        /// 承运商个性化：包装描述
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public string packaging_description { get; set; }

        /// <summary>
        /// 申报包裹内物品总数量
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public int? total_packages_count { get; set; }

        /// <summary>
        /// 体积（立方厘米）：单个包裹的体积。例如： {"length"：1, "width"：2, "height"：3}类型：MapNameTypeNullable descriptionDefault length0 Describe the container length width0 Describe the container width height0 Describe the container height
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public long? volume { get; set; }

        /// <summary>
        /// 重量 （千克） ：单个包裹的重量 类型：MapNameTypeNullable descriptionDefault grossWeight0 Describe the gross weight
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public long? weight { get; set; }
    }


    public class PddRecipient
    {
        /// <summary>
        /// 收件人地址
        /// </summary>
        public PddAddress address { get; set; }

        /// <summary>
        /// 收件人
        /// </summary>
        public string name { get; set; }

        /// <summary>
        /// 收件人电话
        /// </summary>
        public string mobile { get; set; }

    }

    /// <summary>
    /// This is one order entry in a waybill request. Its object_id is what the reply returns in
    /// Module.object_id, which lets results be matched to requests.
    /// </summary>
    public class PddTradeOrderInfoDto
    {
        /// <summary>
        /// 订单id（合作方全局唯一）
        /// </summary>
        public string object_id { get; set; }

        public OrderInfo order_info { get; set; }

        /// <summary>
        /// 包裹信息
        /// </summary>
        public PddPackageInfo package_info { get; set; }

        /// <summary>
        /// 模板地址
        /// </summary>
        public string template_url { get; set; }

        public PddRecipient recipient { get; set; }

        /// <summary>
        /// 订单所属用户ID
        /// </summary>
        public int user_id { get; set; }

        /// <summary>
        /// 物流服务
        /// </summary>
        public string logistics_services { get; set; }

    }


    public class TradeOrderInfoDtoRequest
    {
        /// <summary>
        /// 是否需要加密：0-不加密；1-京东加密 ，合作模式都填1
        /// </summary>
        public bool need_encrypt { get; set; }

        /// <summary>
        /// 物流公司编码
        /// </summary>
        public string wp_code { get; set; }

        /// <summary>
        /// 拼多多云打印组件直接传签名的寄件人信息Base64。
        /// </summary>
        public PddSender sender { get; set; }

        /// <summary>
        /// 订单/包裹信息（批量上限值：100）
        /// </summary>
        public List<PddTradeOrderInfoDto> trade_order_info_dtos { get; set; }
    }

    /// <summary>
    /// This is the cancel reply. When cancel_result is missing it deserializes as false, so a
    /// missing field reads the same as a refused cancel.
    /// </summary>
    public class PddWaybillCancelResponse

    {
        public bool cancel_result { get; set; }
    }

    public class PddWaybillCancelResult
    {
        public PddWaybillCancelResponse pdd_waybill_cancel_response { get; set; }

    }

    public class Service_Attributes
    {
        /// <summary>
        /// 抢单标记
        /// </summary>
        public string attribute_name { get; set; }

        /// <summary>
        /// 列表返回
        /// </summary>
        public string attribute_type { get; set; }

        /// <summary>
        /// 标记描述
        /// </summary>
        public string type_desc { get; set; }

        /// <summary>
        /// AA100-001
        /// </summary>
        public string attribute_code { get; set; }
    }

    public class Service_Info_Cols
    {
        /// <summary>
        /// 服务描述
        /// </summary>
        public string service_desc { get; set; }

        /// <summary>
        /// 服务名称
        /// </summary>
        public string service_name { get; set; }

        /// <summary>
        /// 服务code
        /// </summary>
        public string service_code { get; set; }

        /// <summary>
        /// Service attributes are an array and stay null when the field is absent.
        /// </summary>
        public Service_Attributes[] service_attributes { get; set; }

        /// <summary>
        /// true or false
        /// </summary>
        public bool required { get; set; }
    }
    public class PddWayBillSearchResult
    {
        public PddWaybillSearchResponse pdd_waybill_search_response { get; set; }
    }
    /// <summary>
    /// This lists the waybill subscriptions per carrier. Each one holds its branch accounts, and
    /// each branch holds its own quantities and ship-from addresses.
    /// </summary>
    public class PddWaybillSearchResponse
    {
        public Waybill_Apply_Subscription_Cols[] waybill_apply_subscription_cols { get; set; }
    }
    public class Waybill_Apply_Subscription_Cols
    {
        public int wp_type { get; set; }

        public Branch_Account_Cols[] branch_account_cols { get; set; }

        public string wp_code { get; set; }
    }

    public class Branch_Account_Cols
    {
        public Service_Info_Cols[] service_info_cols { get; set; }

        public string branch_name { get; set; }

        public string branch_code { get; set; }

        /// <summary>
        /// All the quantity counters are ints and default to 0 when the field is absent.
        /// </summary>
        public int quantity { get; set; }

        public int cancel_quantity { get; set; }

        public int allocated_quantity { get; set; }

        public int recycled_quantity { get; set; }

        public Shipp_Address_Cols[] shipp_address_cols { get; set; }
    }
}

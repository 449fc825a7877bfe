using Newtonsoft.Json;

namespace ZENRIREN.DoMain.Model.pdd
{
    /// <summary>
    /// Property names keep the wire spelling because they bind to JSON keys by name.
    /// </summary>
    public class EncryptData
    {
        public string data { get; set; }

        public bool search { get; set; }

        public string type { get; set; }
    }

    /// <summary>
    /// Error fields and order fields share this one type; order_info stays null when the JSON omits
    /// it.
    /// </summary>
    public class OPLBResponse
    {
        /// <summary>
        /// 回传的错误信息
        /// </summary>
        public string error_msg { get; set; }

        /// <summary>
        /// 商户ID
        /// </summary>
        public int mall_id { get; set; }

        /// <summary>
        /// 子错误码描述
        /// </summary>
        public string sub_msg { get; set; }

        /// <summary>
        /// This is a string here, while ErrorResponse.SubCode is typed object.
        /// </summary>
        public string sub_code { get; set; }

        /// <summary>
        /// 加密表ID
        /// </summary>
        public string page_table_id { get; set; }

        /// <summary>
        /// 回传的错误码
        /// </summary>
        public string error_code { get; set; }

        /// <summary>
        /// 请求ID
        /// </summary>
        public string request_id { get; set; }

        /// <summary>
        /// 应用ID
        /// </summary>
        public string client_id { get; set; }

        /// <summary>
        /// 订单ID
        /// </summary>
        public string order_sn { get; set; }

        /// <summary>
        /// 订单的加密信息
        /// </summary>
        public Order_Info order_info { get; set; }
    }

    /// <summary>
    /// Holds one order's receiver fields; any field absent from the JSON stays null.
    /// </summary>
    public class Order_Info
    {
        /// <summary>
        /// 手机号
        /// </summary>
        public string receiver_phone { get; set; }

        /// <summary>
        /// 收件人姓名
        /// </summary>
        public string receiver_name { get; set; }

        /// <summary>
        /// 收件人用户地址
        /// </summary>
        public string receiver_address { get; set; }
    }
}

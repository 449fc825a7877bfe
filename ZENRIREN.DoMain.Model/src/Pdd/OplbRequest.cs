using Top.Api;
using ZENRIREN.DoMain.Model.Pdd;

namespace ZENRIREN.DoMain.Model.pdd
{
    /// <summary>
    /// Unlike the other requests, this has no ApiName or GetParam; its field names use the same
    /// keys as OPLBResponse.
    /// </summary>
    public class PddOplbRequest
    {
        public Decrypt_Set decrypt_set { get; set; }

        public string request_id { get; set; }

        /// <summary>
        /// 必填 加密表ID
        /// </summary>
        public string page_table_id { get; set; }

        /// <summary>
        /// 必填 订单号
        /// </summary>
        public string order_sn { get; set; }

        /// <summary>
        /// 必填 拼多多商户编号
        /// </summary>
        public long mall_id { get; set; }

        /// <summary>
        /// 必填 c端信息, 加密内容请参考6.3.AES加密参数说明
        /// </summary>
        public string data { get; set; }
    }

    /// <summary>
    /// The same sub_msg and sub_code pair that OPLBResponse carries.
    /// </summary>
    public class Decrypt_Set
    {
        public string sub_msg { get; set; }

        public string sub_code { get; set; }
    }
}

/*
 * Envelope for the order-list search reply, binding top-level status fields by their JSON names
 * and the page payload to data.
 */
namespace ZENRIREN.DoMain.Model.douyin
{
    /// <summary>
    /// 订单列表查询响应
    /// </summary>
    public class DouYinSearchListResponse
    {
        public string log_id { get; set; }
        public int code { get; set; }
        public string sub_code { get; set; }
        public string sub_msg { get; set; }
        public DyData data { get; set; }
        public int err_no { get; set; }
        public string message { get; set; }
    }
}

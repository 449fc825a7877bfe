/*
 * Deserialization target for the cancelOrder reply: the top-level error fields plus
 * data.cancel_result.success, which stays false when the reply omits it because bool defaults to
 * false.
 */
namespace ZENRIREN.DoMain.Model.douyin
{
    /// <summary>
    /// 【取消电子面单】-返回对象实体
    /// </summary>
    public class DouYinLogisticsCancelOrderResponse
    {
        public CancelOrderData data { get; set; }
        public int err_no { get; set; }
        public string message { get; set; }
        public int code { get; set; }
        public string sub_code { get; set; }
        public string sub_msg { get; set; }
    }


    public class CancelOrderData
    {
        public Cancel_Result cancel_result { get; set; }

    }

    public class Cancel_Result
    {
        public bool success { get; set; }
    }
}

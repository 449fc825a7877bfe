/*
 * Deserialization target for the addOrderRemark reply, holding only status fields and no data
 * payload. message and msg are separate properties, each bound to its own key.
 */
namespace ZENRIREN.DoMain.Model.douyin
{

    using Newtonsoft.Json;

    /// <summary>
    /// 【订单备注和标星】接口调用类
    /// </summary>
    public class DouyinAddOrderRemarkResponse
    {
        public int err_no { get; set; }
        /// <summary>
        /// ok
        /// </summary>
        public string message { get; set; }
        /// <summary>
        /// ok
        /// </summary>
        public string msg { get; set; }
        public int code { get; set; }
        public string sub_code { get; set; }
        public string sub_msg { get; set; }
    }
}

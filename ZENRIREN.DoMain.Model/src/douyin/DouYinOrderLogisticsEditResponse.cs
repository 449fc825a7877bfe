namespace ZENRIREN.DoMain.Model.douyin
{
    /// <summary>
    /// Success is judged by the sub error code. The err_no comment says code 10148 is treated as
    /// success even when err_no is not 0.
    /// </summary>
    public class DouYinOrderLogisticsEditResponse
    {
        /// <summary>
        /// subcode为10148时,err_no不为0也表示成功
        /// </summary>
        public int err_no { get; set; }
        /// <summary>
        /// 当子错误码非0时，表示接口调用失败
        /// </summary>
        public string message { get; set; }

        /// <summary>
        /// 主错误码
        /// </summary>
        public int code { get; set; }

        /// <summary>
        /// 子错误码，当子错误码非0时，表示接口调用失败
        /// </summary>
        public string sub_code { get; set; }

        /// <summary>
        /// 子业务错误描述
        /// </summary>
        public string sub_msg { get; set; }

    }
}

using System.Collections.Generic;

namespace ZENRIREN.DoMain.Model.Models
{
    /// <summary>
    /// 1688 / 1688C2M 线下发货结果: each order sent and its status after it.
    /// </summary>
    public class SendOffilneResult
    {
        public bool success { get; set; }

        public List<SendOffilneOrderResult> result { get; set; }
    }

    public class SendOffilneOrderResult
    {
        public string orderId { get; set; }

        public string status { get; set; }
    }
}

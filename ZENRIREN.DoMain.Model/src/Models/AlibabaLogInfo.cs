/*
 * Three plain property bags. AlibabaLogInfo records a sub-account nick, order numbers, link and
 * operation; AlibabaDecryptInfo records a decrypt event with its request and order IDs;
 * AlibabaResult carries a result, an error message and a risk score with type and description.
 */
namespace ZENRIREN.DoMain.Model.Models
{
    public class AlibabaLogInfo
    {
        /// <summary>
        /// 子账户昵称
        /// </summary>
        public string SubTaobaoUserNick { get; set; }
        /// <summary>
        /// 订单号
        /// </summary>
        public string TradeIds { get; set; }
        /// <summary>
        /// 操作链接
        /// </summary>
        public string Url { get; set; }
        /// <summary>
        /// 操作
        /// </summary>
        public string Operation { get; set; }
    }

    public class AlibabaDecryptInfo
    {
        /// <summary>
        /// Both times are plain strings, so no date parsing or format check happens in this class.
        /// </summary>
        public string DecryptTime { get; set; }
        public string LogTime { get; set; }
        public string OrderId { get; set; }
        public string RequestId { get; set; }
        public string SubTaobaoUserNick { get; set; }
        public string Action { get; set; }
    }

    public class AlibabaResult
    {
        public string result { get; set; }
        public string errMsg { get; set; }
        /// <summary>
        /// risk is the only numeric field here and is held as a double.
        /// </summary>
        public double risk { get; set; }
        public string riskType { get; set; }
        public string riskDescription { get; set; }
    }
}

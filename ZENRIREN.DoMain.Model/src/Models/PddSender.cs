namespace ZENRIREN.DoMain.Model.Models
{
    /// <summary>
    /// 拼多多面单寄件人 (snake_case names as the reply and request carry them)
    /// </summary>
    public class PddSender
    {
        /// <summary>
        /// 寄件人
        /// </summary>
        public string name { get; set; }

        /// <summary>
        /// 手机
        /// </summary>
        public string mobile { get; set; }

        /// <summary>
        /// 电话
        /// </summary>
        public string phone { get; set; }

        /// <summary>
        /// 寄件地址
        /// </summary>
        public PddAddress address { get; set; }
    }

    /// <summary>
    /// 拼多多面单地址
    /// </summary>
    public class PddAddress
    {
        /// <summary>
        /// 省
        /// </summary>
        public string province { get; set; }

        /// <summary>
        /// 市
        /// </summary>
        public string city { get; set; }

        /// <summary>
        /// 区
        /// </summary>
        public string district { get; set; }

        /// <summary>
        /// 街道
        /// </summary>
        public string town { get; set; }

        /// <summary>
        /// 详细地址
        /// </summary>
        public string detail { get; set; }
    }

    /// <summary>
    /// 网点发货地址
    /// </summary>
    public class Shipp_Address_Cols
    {
        public string province { get; set; }

        public string city { get; set; }

        public string district { get; set; }

        public string detail { get; set; }
    }
}

namespace ZENRIREN.DoMain.Model.Models
{
    /// <summary>
    /// State is compared with the value sent out, to pair a callback with its request.
    /// </summary>
    public class UrlModel
    {
        /// <summary>
        /// 当前状态
        /// </summary>
        public string State { get; set; }

        /// <summary>
        /// 回调到的Url
        /// </summary>
        public string Url { get; set; }
    }
}

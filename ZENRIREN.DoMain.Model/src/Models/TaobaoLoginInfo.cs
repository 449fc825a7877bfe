namespace ZENRIREN.DoMain.Model.Models
{
    /// <summary>
    /// These are the session token and the login address used for Taobao login.
    /// </summary>
    public class TaobaoLoginInfo
    {
        /// <summary>
        /// session
        /// </summary>
        public string Token { get; set; }

        /// <summary>
        /// 淘宝登陆地址
        /// </summary>
        public string LoginUrl { get; set; }


    }
}

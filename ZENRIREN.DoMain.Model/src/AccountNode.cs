namespace ZENRIREN.DoMain.Model
{
    /// <summary>
    /// 子账号模型
    /// </summary>
    public class AccountNode
    {
        /// <summary>
        /// 账户id
        /// </summary>
        public long Eid { get; set; }
        /// <summary>
        /// 账户父级id
        /// </summary>
        public int FromNodeId { get; set; }
        /// <summary>
        /// 为0则是主账号 默认为0 
        /// </summary>
        public int LicenseId { get; set; }
        /// <summary>
        /// Access token for this sub-account.
        /// </summary>
        public string Token { get; set; }
    }
}

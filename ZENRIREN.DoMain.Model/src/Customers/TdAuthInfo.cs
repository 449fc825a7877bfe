namespace ZENRIREN.DoMain.Model.Customers
{
    /// <summary>
    /// 授权码信息 (yunqi/reg_lic: info/certificate_id, info/token, info/node_id)
    /// </summary>
    public class TdAuthInfo
    {
        /// <summary>
        /// certificate_id
        /// </summary>
        public string LicId { get; set; }

        /// <summary>
        /// token
        /// </summary>
        public string Token { get; set; }

        /// <summary>
        /// node_id
        /// </summary>
        public string NodeId { get; set; }
    }
}

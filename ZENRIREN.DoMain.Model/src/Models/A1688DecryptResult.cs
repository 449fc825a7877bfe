namespace ZENRIREN.DoMain.Model.Models
{
    /// <summary>
    /// 1688订单解密结果 (A1688DecryptResponse.result)
    /// </summary>
    public class A1688DecryptResult
    {
        /// <summary>
        /// Mirrors the result object of A1688DecryptResponse field by field, keeping the reply's
        /// camelCase names.
        /// </summary>
        public bool success { get; set; }

        public string errorMessage { get; set; }

        public string receiverName { get; set; }

        public string receiverMobile { get; set; }

        public string receiverAddress { get; set; }
    }

    /// <summary>
    /// 1688保存电子面单开通状态结果; code "0" means success.
    /// </summary>
    public class A1688OpenstatusResult
    {
        public bool result { get; set; }

        /// <summary>
        /// code is a string, so compare it with "0" as text rather than as a number.
        /// </summary>
        public string code { get; set; }

        /// <summary>
        /// error_message keeps its snake_case name, unlike the camelCase fields of
        /// A1688DecryptResult, so the two types cannot share property names.
        /// </summary>
        public string error_message { get; set; }
    }
}

// Stand-in for the Taobao open platform (TOP) SDK, written from this project's calls; not the vendor's code.
namespace Top.Api.Response
{
    /// <summary>
    /// Reply of cainiao.pickup.business.precheck.
    /// </summary>
    public class CainiaoPickupBusinessPrecheckResponse : TopResponse
    {
        public ResultDomain Result { get; set; }

        /// <summary>
        /// The service result.
        /// </summary>
        public class ResultDomain
        {
            public ContractAndLicenseDomain Data { get; set; }

            public bool Success { get; set; }

            public string StatusMessage { get; set; }
        }

        /// <summary>
        /// The seller's contract state.
        /// </summary>
        public class ContractAndLicenseDomain
        {
            public bool HasContract { get; set; }

            public bool HasLicense { get; set; }
        }
    }
}

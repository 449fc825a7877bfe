// Stand-in for the Taobao open platform (TOP) SDK, written from this project's calls; not the vendor's code.
namespace Top.Api.Response
{
    /// <summary>
    /// Reply of cainiao.pickup.business.usableservices.
    /// </summary>
    public class CainiaoPickupBusinessUsableservicesResponse : TopResponse
    {
        public ResultDomain Result { get; set; }

        /// <summary>
        /// The service result.
        /// </summary>
        public class ResultDomain
        {
            public ExternalIntegrationServiceDomain Data { get; set; }

            public bool Success { get; set; }

            public string StatusMessage { get; set; }
        }

        /// <summary>
        /// The usable services; the project passes them on.
        /// </summary>
        public class ExternalIntegrationServiceDomain
        {
        }
    }
}

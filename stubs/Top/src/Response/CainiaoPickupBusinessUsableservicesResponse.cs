// Stand-in for the Taobao open platform (TOP) SDK, written from this project's calls; not the vendor's code.
using System.Collections.Generic;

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
        /// The usable services.
        /// </summary>
        public class ExternalIntegrationServiceDomain
        {
            public List<ServiceDomain> ServiceList { get; set; }
        }

        /// <summary>
        /// One courier's pickup service and its prices in fen (first kg, each further kg).
        /// </summary>
        public class ServiceDomain
        {
            public string CpCode { get; set; }

            public string ServiceName { get; set; }

            public long FirstWeightPrice { get; set; }

            public long ExtraWeightPrice { get; set; }
        }
    }
}

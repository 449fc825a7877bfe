// Stand-in for the Taobao open platform (TOP) SDK, written from this project's calls; not the vendor's code.
using System.Collections.Generic;

namespace Top.Api.Response
{
    /// <summary>
    /// Reply of cainiao.pickup.business.preorderview.get.
    /// </summary>
    public class CainiaoPickupBusinessPreorderviewGetResponse : TopResponse
    {
        public ResultDomain Result { get; set; }

        /// <summary>
        /// The service result.
        /// </summary>
        public class ResultDomain
        {
            public OrderViewDtoDomain Data { get; set; }

            public bool Success { get; set; }

            public string StatusMessage { get; set; }
        }

        /// <summary>
        /// The preview: the total price in fen and each package's.
        /// </summary>
        public class OrderViewDtoDomain
        {
            public long TotalPrice { get; set; }

            public List<PackageViewDomain> PackageViewList { get; set; }
        }

        /// <summary>
        /// One package's weight in grams, price in fen and courier.
        /// </summary>
        public class PackageViewDomain
        {
            public string PackageId { get; set; }

            public long Weight { get; set; }

            public long Price { get; set; }

            public string CpCode { get; set; }
        }
    }
}

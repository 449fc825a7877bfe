// Stand-in for the Taobao open platform (TOP) SDK, written from this project's calls; not the vendor's code.
using System.Collections.Generic;
using Top.Api.Response;

namespace Top.Api.Request
{
    /// <summary>
    /// cainiao.reachable.batchjudge: Checks whether a courier reaches a batch of addresses.
    /// </summary>
    public class CainiaoReachableBatchjudgeRequest : BaseTopRequest<CainiaoReachableBatchjudgeResponse>
    {
        public long? AddressType { get; set; }

        public ClientInfoDtoDomain ClientInfo_ { get; set; }

        public RoutingReachableBatchRequestDtoDomain Data_ { get; set; }

        public override string GetApiName()
        {
            return "cainiao.reachable.batchjudge";
        }

        /// <summary>
        /// The courier and the addresses to check.
        /// </summary>
        public class RoutingReachableBatchRequestDtoDomain
        {
            public string CpCode { get; set; }

            public List<ReachableAddressAndServiceDtoDomain> AddressAndServiceList { get; set; }
        }

        /// <summary>
        /// One sender/receiver pair.
        /// </summary>
        public class ReachableAddressAndServiceDtoDomain
        {
            public string ObjectId { get; set; }

            public string Oaid { get; set; }

            public AddressDtoDomain SendAddress { get; set; }

            public ReceiveAddressDomain ReceiveAddress { get; set; }
        }

        /// <summary>
        /// The sender's address.
        /// </summary>
        public class AddressDtoDomain
        {
            public string ProvinceName { get; set; }

            public string CityName { get; set; }

            public string AreaName { get; set; }

            public string AddressDetail { get; set; }
        }

        /// <summary>
        /// The receiver's address.
        /// </summary>
        public class ReceiveAddressDomain
        {
            public string ProvinceName { get; set; }

            public string CityName { get; set; }

            public string AreaName { get; set; }

            public string AddressDetail { get; set; }
        }

        /// <summary>
        /// The calling client.
        /// </summary>
        public class ClientInfoDtoDomain
        {
            public string Description { get; set; }
        }
    }
}

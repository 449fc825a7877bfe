// Stand-in for the Taobao open platform (TOP) SDK, written from this project's calls; not the vendor's code.
using System.Collections.Generic;
using Top.Api.Response;

namespace Top.Api.Request
{
    /// <summary>
    /// cainiao.pickup.business.preorderview.get: Previews pickup orders (price, courier).
    /// </summary>
    public class CainiaoPickupBusinessPreorderviewGetRequest : BaseTopRequest<CainiaoPickupBusinessPreorderviewGetResponse>
    {
        public List<GuoGuoPackageInfoDomain> PackageInfoList_ { get; set; }

        public override string GetApiName()
        {
            return "cainiao.pickup.business.preorderview.get";
        }

        /// <summary>
        /// One package to preview.
        /// </summary>
        public class GuoGuoPackageInfoDomain
        {
            public string PackageId { get; set; }

            public string Weight { get; set; }

            public BusinessCustomerDomain Sender { get; set; }

            public BusinessCustomerDomain Receiver { get; set; }
        }

        /// <summary>
        /// A sender or receiver.
        /// </summary>
        public class BusinessCustomerDomain
        {
            public string Name { get; set; }

            public string Mobile { get; set; }

            public string FullAddressDetail { get; set; }

            public EncryptedCustomerInfoDomain EncryptedCustomerInfo { get; set; }
        }

        /// <summary>
        /// The protected receiver's order reference.
        /// </summary>
        public class EncryptedCustomerInfoDomain
        {
            public string TaobaoOrderId { get; set; }

            public string Oaid { get; set; }
        }
    }
}

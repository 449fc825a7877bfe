// Stand-in for the Taobao open platform (TOP) SDK, written from this project's calls; not the vendor's code.
using System.Collections.Generic;
using Top.Api.Response;

namespace Top.Api.Request
{
    /// <summary>
    /// cainiao.waybill.ii.get: Applies for waybill numbers with their print data.
    /// </summary>
    public class CainiaoWaybillIiGetRequest : BaseTopRequest<CainiaoWaybillIiGetResponse>
    {
        public WaybillCloudPrintApplyNewRequestDomain ParamWaybillCloudPrintApplyNewRequest_ { get; set; }

        public override string GetApiName()
        {
            return "cainiao.waybill.ii.get";
        }

        /// <summary>
        /// The waybill application.
        /// </summary>
        public class WaybillCloudPrintApplyNewRequestDomain
        {
            public string CpCode { get; set; }

            public string BrandCode { get; set; }

            public string ProductCode { get; set; }

            public string CustomerCode { get; set; }

            public string ExtraInfo { get; set; }

            public bool? NeedEncrypt { get; set; }

            public bool? CallDoorPickUp { get; set; }

            public bool? ThreePlTiming { get; set; }

            public UserInfoDtoDomain Sender { get; set; }

            public List<TradeOrderInfoDtoDomain> TradeOrderInfoDtos { get; set; }
        }

        /// <summary>
        /// The sender.
        /// </summary>
        public class UserInfoDtoDomain
        {
            public string Name { get; set; }

            public string Mobile { get; set; }

            public string Phone { get; set; }

            public AddressDtoDomain Address { get; set; }
        }

        /// <summary>
        /// An address.
        /// </summary>
        public class AddressDtoDomain
        {
            public string Province { get; set; }

            public string City { get; set; }

            public string District { get; set; }

            public string Town { get; set; }

            public string Detail { get; set; }
        }

        /// <summary>
        /// One waybill to apply for.
        /// </summary>
        public class TradeOrderInfoDtoDomain
        {
            public string ObjectId { get; set; }

            public string TemplateUrl { get; set; }

            public long? UserId { get; set; }

            public string LogisticsServices { get; set; }

            public OrderInfoDtoDomain OrderInfo { get; set; }

            public PackageInfoDtoDomain PackageInfo { get; set; }

            public RecipientInfoDtoDomain Recipient { get; set; }
        }

        /// <summary>
        /// The orders the waybill is for.
        /// </summary>
        public class OrderInfoDtoDomain
        {
            public string OrderChannelsType { get; set; }

            public List<string> TradeOrderList { get; set; }
        }

        /// <summary>
        /// The package.
        /// </summary>
        public class PackageInfoDtoDomain
        {
            public string Id { get; set; }

            public string GoodsDescription { get; set; }

            public int? TotalPackagesCount { get; set; }

            public List<ItemDomain> Items { get; set; }
        }

        /// <summary>
        /// One item in the package.
        /// </summary>
        public class ItemDomain
        {
            public string Name { get; set; }

            public int? Count { get; set; }
        }

        /// <summary>
        /// The receiver.
        /// </summary>
        public class RecipientInfoDtoDomain
        {
            public string Name { get; set; }

            public string Mobile { get; set; }

            public string Phone { get; set; }

            public string Oaid { get; set; }

            public string Caid { get; set; }

            public string Tid { get; set; }

            public AddressDtoDomain Address { get; set; }
        }
    }
}

// Stand-in for the JD open platform SDK (JdSdk), written from the project's calls; not the vendor's code.
using System.Collections.Generic;
using JdSdk.Domain.Vender;
using JdSdk.Response.Vender;

namespace JdSdk.Request.Vender
{
    public class VenderAllDeliveryCompanyRequest : JdRequest<VenderAllDeliveryCompanyResponse>
    {
        public VenderAllDeliveryCompanyRequest() : base("360buy.get.vender.all.delivery.company") { }

        public string Fields { get; set; }
    }

    public class VenderShipAddressQueryRequest : JdRequest<VenderShipAddressQueryResponse>
    {
        public VenderShipAddressQueryRequest() : base("jingdong.vender.shipAddress.query") { }
    }
}

namespace JdSdk.Response.Vender
{
    public class VenderAllDeliveryCompanyResponse : JdResponse
    {
        public JdSdk.Domain.Delivery.VenderDeliveryAllCompany[] DeliveryAllCompany { get; set; }
    }

    public class VenderShipAddressQueryResponse : JdResponse
    {
        public ShipAddressResult ShipAddressResult { get; set; }
    }
}

namespace JdSdk.Domain.Vender
{
    public class ShipAddressResult
    {
        public List<ShipAddressVO> ShipAddressList { get; set; }
    }

    /// <summary>One address of the vendor's address book.</summary>
    public class ShipAddressVO
    {
        public long AddressId { get; set; }

        public string ContactName { get; set; }

        public string Mobile { get; set; }

        public string Phone { get; set; }

        public int ProvinceId { get; set; }

        public string ProvinceName { get; set; }

        public int CityId { get; set; }

        public string CityName { get; set; }

        public int CountyId { get; set; }

        public string CountyName { get; set; }

        public string Address { get; set; }

        public bool IsDefault { get; set; }
    }
}

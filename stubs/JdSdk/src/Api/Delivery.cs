// Stand-in for the JD open platform SDK (JdSdk), written from the project's calls; not the vendor's code.
using JdSdk.Domain.Delivery;
using JdSdk.Response.Delivery;

namespace JdSdk.Request.Delivery
{
    public class FceAlphaGetVenderCarrierRequest : JdRequest<FceAlphaGetVenderCarrierResponse>
    {
        public FceAlphaGetVenderCarrierRequest() : base("jingdong.fce.alpha.getVenderCarrier") { }
    }

    public class DeliveryLogisticsGetRequest : JdRequest<DeliveryLogisticsGetResponse>
    {
        public DeliveryLogisticsGetRequest() : base("360buy.delivery.logistics.get") { }
    }
}

namespace JdSdk.Response.Delivery
{
    public class FceAlphaGetVenderCarrierResponse : JdResponse
    {
        public StandardGenericResponse StandardGenericResponse { get; set; }
    }

    public class DeliveryLogisticsGetResponse : JdResponse
    {
        public LogisticsCompanies LogisticsCompanies { get; set; }
    }
}

namespace JdSdk.Domain.Delivery
{
    /// <summary>The vendor's carriers; handed to the caller as received.</summary>
    public class StandardGenericResponse
    {
    }

    /// <summary>The logistics companies bound to the vendor; handed to the caller as received.</summary>
    public class LogisticsCompanies
    {
    }

    /// <summary>One delivery company; handed to the caller as received.</summary>
    public class VenderDeliveryAllCompany
    {
    }
}

// Stand-in for the JD open platform SDK (JdSdk), written from the project's calls; not the vendor's code.
using System.Collections.Generic;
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
    /// <summary>The vendor's carriers, with the outcome of the call.</summary>
    public class StandardGenericResponse
    {
        public bool Success { get; set; }

        public int Code { get; set; }

        public string Message { get; set; }

        public List<VenderCarrier> Data { get; set; }
    }

    /// <summary>One carrier the vendor has a contract with.</summary>
    public class VenderCarrier
    {
        public int CarrierId { get; set; }

        public string CarrierCode { get; set; }

        public string CarrierName { get; set; }
    }

    /// <summary>The logistics companies bound to the vendor.</summary>
    public class LogisticsCompanies
    {
        public long VenderId { get; set; }

        public List<LogisticsCompany> LogisticsList { get; set; }
    }

    public class LogisticsCompany
    {
        /// <summary>The id that shipping (jingdong.pop.order.shipment) takes as logisticsId.</summary>
        public long LogisticsId { get; set; }

        public string LogisticsName { get; set; }

        public string LogisticsRemark { get; set; }

        public int Sequence { get; set; }
    }

    /// <summary>One delivery company.</summary>
    public class VenderDeliveryAllCompany
    {
        public long Id { get; set; }

        public string Name { get; set; }

        public string Description { get; set; }
    }
}

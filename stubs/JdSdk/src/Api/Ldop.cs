// Stand-in for the JD open platform SDK (JdSdk), written from the project's calls; not the vendor's code.
using System.Collections.Generic;
using JdSdk.domain.ldop;
using JdSdk.response.ldop;

namespace JdSdk.request.ldop
{
    public class LdopAlphaVendorRechargeQueryRequest : JdRequest<LdopAlphaVendorRechargeQueryResponse>
    {
        public LdopAlphaVendorRechargeQueryRequest() : base("jingdong.ldop.alpha.vendor.recharge.query") { }

        public string VendorCode { get; set; }

        public int ProviderId { get; set; }

        public string BranchCode { get; set; }

        public string StartTime { get; set; }

        public string EndTime { get; set; }
    }

    public class LdopAlphaProviderSignSuccessInfoGetRequest : JdRequest<LdopAlphaProviderSignSuccessInfoGetResponse>
    {
        public LdopAlphaProviderSignSuccessInfoGetRequest() : base("jingdong.ldop.alpha.provider.sign.success.info.get") { }

        public string VenderCode { get; set; }
    }

    public class LdopAlphaProviderQueryRequest : JdRequest<LdopAlphaProviderQueryResponse>
    {
        public LdopAlphaProviderQueryRequest() : base("jingdong.ldop.alpha.provider.query") { }

        public int ProviderState { get; set; }
    }

    public class LdopAlphaVendorStockQueryRequest : JdRequest<LdopAlphaVendorStockQueryResponse>
    {
        public LdopAlphaVendorStockQueryRequest() : base("jingdong.ldop.alpha.vendor.stock.query") { }

        public string VendorCode { get; set; }

        public string ProviderCode { get; set; }
    }

    public class LdopAlphaWaybillReceiveRequest : JdRequest<LdopAlphaWaybillReceiveResponse>
    {
        public LdopAlphaWaybillReceiveRequest() : base("jingdong.ldop.alpha.waybill.receive") { }

        public Content Content { get; set; }
    }

    public class LdopAlphaVendorBigshotQueryRequest : JdRequest<LdopAlphaVendorBigshotQueryResponse>
    {
        public LdopAlphaVendorBigshotQueryRequest() : base("jingdong.ldop.alpha.vendor.bigshot.query") { }

        public string WaybillCode { get; set; }

        public int ProviderId { get; set; }

        public string ProviderCode { get; set; }
    }

    public class LdopAlphaWaybillUnbindRequest : JdRequest<LdopAlphaWaybillUnbindResponse>
    {
        public LdopAlphaWaybillUnbindRequest() : base("jingdong.ldop.alpha.waybill.unbind") { }

        public string WayBillCode { get; set; }

        public string ProviderCode { get; set; }

        public int ProviderId { get; set; }
    }

    public class PullDataServicePullDataLopRequest : JdRequest<PullDataServicePullDataLopResponse>
    {
        public PullDataServicePullDataLopRequest() : base("jingdong.printing.printData.pullData") { }

        public WayBillNoPro WayBillNoPros { get; set; }
    }

    public class WayBillNoPro
    {
        public string cpCode { get; set; }

        public string objectId { get; set; }

        public Dictionary<string, string> parameters { get; set; }

        public List<Waybillinfo> wayBillInfos { get; set; }
    }

    public class Waybillinfo
    {
        public string orderNo { get; set; }

        public string wayBillCode { get; set; }

        public int popFlag { get; set; }
    }

    public class PrintingTemplateGetTemplateListRequest : JdRequest<PrintingTemplateGetTemplateListResponse>
    {
        public PrintingTemplateGetTemplateListRequest() : base("jingdong.printing.template.getTemplateList") { }

        public TemplateDto TemplateDto { get; set; }
    }
}

namespace JdSdk.response.ldop
{
    public class LdopAlphaVendorRechargeQueryResponse : JdResponse
    {
        public ResponseDTO<List<RechargeRecord>> ResultInfo { get; set; }
    }

    public class LdopAlphaProviderSignSuccessInfoGetResponse : JdResponse
    {
        public ResponseDTO<List<SignSuccessQuery>> ResultInfo { get; set; }
    }

    public class LdopAlphaProviderQueryResponse : JdResponse
    {
        public ResponseDTO<List<Provider>> ResultInfo { get; set; }
    }

    public class LdopAlphaVendorStockQueryResponse : JdResponse
    {
        public ResponseDTO<List<WaybillStock>> ResponseInfo { get; set; }
    }

    public class LdopAlphaWaybillReceiveResponse : JdResponse
    {
        public int StatusCode { get; set; }

        public string StatusMessage { get; set; }

        public WaybillResultInfoDTO Data { get; set; }
    }

    public class LdopAlphaVendorBigshotQueryResponse : JdResponse
    {
        public ResponseDTO<BigShotDTO> ResponseInfo { get; set; }
    }

    public class LdopAlphaWaybillUnbindResponse : JdResponse
    {
        public ResponseDTO ResponseInfo { get; set; }
    }

    public class PullDataServicePullDataLopResponse : JdResponse
    {
        public PullDataResponce jingdong_printing_printData_pullData_responce { get; set; }

        public class PullDataResponce
        {
            public JReturntype returnType { get; set; }
        }
    }

    public class JReturntype
    {
        public string code { get; set; }

        public string message { get; set; }

        public string objectId { get; set; }

        public List<PrePrintData> prePrintDatas { get; set; }
    }

    public class PrePrintData
    {
        public string wayBillNo { get; set; }

        /// <summary>The waybill's print data, TDE cipher text.</summary>
        public string perPrintData { get; set; }
    }

    public class PrintingTemplateGetTemplateListResponse : JdResponse
    {
        public TemplateListResponce jingdong_printing_template_getTemplateList_responce { get; set; }

        public class TemplateListResponce
        {
            public TemplateListReturnType returnType { get; set; }
        }

        public class TemplateListReturnType
        {
            public Datas datas { get; set; }
        }
    }

    /// <summary>The print templates: JD's standard ones by carrier and the vendor's own.</summary>
    public class Datas
    {
        public List<StandardTemplateResult> sDatas { get; set; }

        public List<UserTemplate> uDatas { get; set; }
    }

    public class StandardTemplateResult
    {
        public string cpCode { get; set; }

        public List<StandardTemplate> standardTemplates { get; set; }
    }

    public class StandardTemplate
    {
        public int standardTemplateId { get; set; }

        public string standardTemplateName { get; set; }

        public string standardTemplateUrl { get; set; }

        public int standardWaybillType { get; set; }
    }

    /// <summary>A template of the vendor's own, as put through the vendor's cloud store.</summary>
    public class UserTemplate
    {
        public int templateId { get; set; }

        public long vendorId { get; set; }

        public string content { get; set; }

        public string modified { get; set; }
    }
}

namespace JdSdk.domain.ldop
{
    /// <summary>The status block of the ldop replies: StatusCode 0 means success.</summary>
    public class ResponseDTO
    {
        public int StatusCode { get; set; }

        public string StatusMessage { get; set; }
    }

    public class ResponseDTO<T> : ResponseDTO
    {
        public T Data { get; set; }
    }

    public class WaybillResultInfoDTO
    {
        public List<string> WaybillCodeList { get; set; }

        public string PlatformOrderNo { get; set; }

        public string VendorCode { get; set; }
    }

    public class BigShotDTO
    {
        public string BigShotName { get; set; }

        public string GatherCenterCode { get; set; }

        public string GatherCenterName { get; set; }

        public string SencondSectionCode { get; set; }

        public string ThirdSectionCode { get; set; }

        public string FromBranchName { get; set; }

        public string ToBranchName { get; set; }

        public string FromTabletrolleyCode { get; set; }

        public string ToTabletrolleyCode { get; set; }

        public string FromCrossCode { get; set; }

        public string ToCrossCode { get; set; }

        public string Road { get; set; }

        public string OrderSign { get; set; }

        public string PackageNo { get; set; }
    }

    /// <summary>The body of a waybill request.</summary>
    public class Content
    {
        public string SalePlatform { get; set; }

        public string PlatformOrderNo { get; set; }

        public string VendorCode { get; set; }

        public string VendorName { get; set; }

        public string VendorOrderCode { get; set; }

        public WaybillAddress FormAddress { get; set; }

        public WaybillAddress ToAddress { get; set; }

        public int WayBillType { get; set; }

        public int WayBillCount { get; set; }

        public int ProviderId { get; set; }

        public string ProviderCode { get; set; }

        public string BranchCode { get; set; }

        public string SettlementCode { get; set; }

        public int Weight { get; set; }

        public int Volume { get; set; }

        public int PromiseTimeType { get; set; }

        public int PayType { get; set; }

        public decimal GoodsMoney { get; set; }

        public int ShouIdPayMoney { get; set; }

        public bool NeedGuarantee { get; set; }

        public int GuaranteeMoney { get; set; }

        public int ReceiveTimeType { get; set; }

        public string ExpressType { get; set; }

        public string ExpressPayMethod { get; set; }

        public List<Service> ServiceList { get; set; }
    }

    public class WaybillAddress
    {
        public long ProvinceId { get; set; }

        public string ProvinceName { get; set; }

        public long CityId { get; set; }

        public string CityName { get; set; }

        public long CountryId { get; set; }

        public string CountryName { get; set; }

        public long CountrysideId { get; set; }

        public string CountrysideName { get; set; }

        public string Address { get; set; }

        public string Contact { get; set; }

        public string Phone { get; set; }

        public string Mobile { get; set; }

        public string Oaid { get; set; }
    }

    /// <summary>A value-added service asked for on a waybill.</summary>
    public class Service
    {
        public string Name { get; set; }

        public List<ExtendAttributeDTO> Attributes { get; set; }
    }

    public class ExtendAttributeDTO
    {
        public string Code { get; set; }

        public string Value { get; set; }
    }

    /// <summary>The filter of a template list query; the project sends it empty.</summary>
    public class TemplateDto
    {
    }

    /// <summary>One recharge of a carrier contract: how many numbers, and when.</summary>
    public class RechargeRecord
    {
        public int ProviderId { get; set; }

        public string ProviderCode { get; set; }

        public string BranchCode { get; set; }

        public int Amount { get; set; }

        public string RechargeTime { get; set; }
    }

    /// <summary>One approved carrier contract: the carrier, its branch and the numbers left.</summary>
    public class SignSuccessQuery
    {
        public int ProviderId { get; set; }

        public string ProviderCode { get; set; }

        public string ProviderName { get; set; }

        public string BranchCode { get; set; }

        public string BranchName { get; set; }

        public string SettlementCode { get; set; }

        public int Amount { get; set; }
    }

    /// <summary>One carrier.</summary>
    public class Provider
    {
        public int Id { get; set; }

        public string ProviderCode { get; set; }

        public string ProviderName { get; set; }

        public int ProviderState { get; set; }
    }

    /// <summary>The remaining waybill stock of one carrier contract.</summary>
    public class WaybillStock : SignSuccessQuery
    {
    }
}

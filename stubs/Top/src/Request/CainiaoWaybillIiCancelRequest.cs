// Stand-in for the Taobao open platform (TOP) SDK, written from this project's calls; not the vendor's code.
using Top.Api.Response;

namespace Top.Api.Request
{
    /// <summary>
    /// cainiao.waybill.ii.cancel: Cancels a waybill number.
    /// </summary>
    public class CainiaoWaybillIiCancelRequest : BaseTopRequest<CainiaoWaybillIiCancelResponse>
    {
        public string CpCode { get; set; }

        public string WaybillCode { get; set; }

        public override string GetApiName()
        {
            return "cainiao.waybill.ii.cancel";
        }
    }
}

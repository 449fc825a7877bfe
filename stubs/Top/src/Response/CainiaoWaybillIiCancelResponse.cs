// Stand-in for the Taobao open platform (TOP) SDK, written from this project's calls; not the vendor's code.
namespace Top.Api.Response
{
    /// <summary>
    /// Reply of cainiao.waybill.ii.cancel.
    /// </summary>
    public class CainiaoWaybillIiCancelResponse : TopResponse
    {
        public bool CancelResult { get; set; }
    }
}

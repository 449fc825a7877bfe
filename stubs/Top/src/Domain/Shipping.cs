// Stand-in for the Taobao open platform (TOP) SDK, written from this project's calls; not the vendor's code.
namespace Top.Api.Domain
{
    /// <summary>
    /// The result of a shipment (taobao.logistics.online.send / taobao.logistics.dummy.send).
    /// </summary>
    public class Shipping
    {
        public bool IsSuccess { get; set; }

        public string Created { get; set; }
    }
}

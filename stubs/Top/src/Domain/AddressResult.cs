// Stand-in for the Taobao open platform (TOP) SDK, written from this project's calls; not the vendor's code.
namespace Top.Api.Domain
{
    /// <summary>
    /// A seller address (taobao.logistics.address.search). The project passes it on without reading its fields.
    /// </summary>
    public class AddressResult
    {
    }
}

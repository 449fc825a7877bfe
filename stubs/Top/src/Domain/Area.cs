// Stand-in for the Taobao open platform (TOP) SDK, written from this project's calls; not the vendor's code.
namespace Top.Api.Domain
{
    /// <summary>
    /// An area (taobao.areas.get). The project passes it on without reading its fields.
    /// </summary>
    public class Area
    {
    }
}

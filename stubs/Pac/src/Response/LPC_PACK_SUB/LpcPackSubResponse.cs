// Stand-in for the Cainiao LINK SDK, written from this project's calls; not the vendor's code.
namespace Pac.Api.Dataobject.Response.LPC_PACK_SUB
{
    /// <summary>
    /// Reply of LPC_PACK_SUB.
    /// </summary>
    public class LpcPackSubResponse : PacResponse
    {
    }
}

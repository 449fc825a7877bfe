// Stand-in for the Cainiao LINK SDK, written from this project's calls; not the vendor's code.
namespace Pac.Api.Dataobject.Response
{
    /// <summary>
    /// Reply of LPC_PACK_PUB_QUERY.
    /// </summary>
    public class LpcPackPubQueryResponse : PacResponse
    {
    }
}

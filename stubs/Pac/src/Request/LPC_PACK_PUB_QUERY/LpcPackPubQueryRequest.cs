// Stand-in for the Cainiao LINK SDK, written from this project's calls; not the vendor's code.
using Pac.Api.Dataobject.Response;

namespace Pac.Api.Dataobject.Request.LPC_PACK_PUB_QUERY
{
    /// <summary>
    /// LPC_PACK_PUB_QUERY: looks up a package by waybill number.
    /// </summary>
    public class LpcPackPubQueryRequest : IPacRequest<LpcPackPubQueryResponse>
    {
        public string appName { get; set; }

        public string cpCode { get; set; }

        public string mailNo { get; set; }

        public string GetApi()
        {
            return "LPC_PACK_PUB_QUERY";
        }
    }
}

// Stand-in for the Cainiao LINK SDK, written from this project's calls; not the vendor's code.
namespace Pac.Api.Dataobject.Response
{
    /// <summary>
    /// Reply of LPC_PACK_PUB_QUERY: the package, whether it is subscribed to, its status and
    /// receiver.
    /// </summary>
    public class LpcPackPubQueryResponse : PacResponse
    {
        public string mailNo { get; set; }

        public string cpCode { get; set; }

        public bool subscribed { get; set; }

        public string status { get; set; }

        public string receiverName { get; set; }
    }
}

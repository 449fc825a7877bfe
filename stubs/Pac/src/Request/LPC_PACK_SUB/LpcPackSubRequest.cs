// Stand-in for the Cainiao LINK SDK, written from this project's calls; not the vendor's code.
using Pac.Api.Dataobject.Response.LPC_PACK_SUB;

namespace Pac.Api.Dataobject.Request.LPC_PACK_SUB
{
    /// <summary>
    /// LPC_PACK_SUB: subscribes to a package's tracking.
    /// </summary>
    public class LpcPackSubRequest : IPacRequest<LpcPackSubResponse>
    {
        public string appName { get; set; }

        public int? subType { get; set; }

        public string mailNo { get; set; }

        public string cpCode { get; set; }

        public long? sellerId { get; set; }

        public string senderTel { get; set; }

        public Address senderAddress { get; set; }

        public string receiverName { get; set; }

        public string receiverTel { get; set; }

        public Address receiverAddress { get; set; }

        public string GetApi()
        {
            return "LPC_PACK_SUB";
        }
    }
}

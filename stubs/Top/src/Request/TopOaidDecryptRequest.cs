// Stand-in for the Taobao open platform (TOP) SDK, written from this project's calls; not the vendor's code.
using System.Collections.Generic;
using Top.Api.Response;

namespace Top.Api.Request
{
    /// <summary>
    /// taobao.top.oaid.decrypt: Decrypts the receivers of trades by their oaid.
    /// </summary>
    public class TopOaidDecryptRequest : BaseTopRequest<TopOaidDecryptResponse>
    {
        public List<ReceiverQueryDomain> QueryList_ { get; set; }

        public override string GetApiName()
        {
            return "taobao.top.oaid.decrypt";
        }

        /// <summary>
        /// One receiver to decrypt.
        /// </summary>
        public class ReceiverQueryDomain
        {
            public string Oaid { get; set; }

            public string Tid { get; set; }

            public string Scene { get; set; }

            public int? SecretNoDays { get; set; }
        }
    }
}

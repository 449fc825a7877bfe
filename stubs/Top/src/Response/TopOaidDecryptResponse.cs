// Stand-in for the Taobao open platform (TOP) SDK, written from this project's calls; not the vendor's code.
using System.Collections.Generic;

namespace Top.Api.Response
{
    /// <summary>
    /// Reply of taobao.top.oaid.decrypt.
    /// </summary>
    public class TopOaidDecryptResponse : TopResponse
    {
        public List<ReceiverDomain> ReceiverList { get; set; }

        /// <summary>
        /// One decrypted receiver; the project passes it on.
        /// </summary>
        public class ReceiverDomain
        {
        }
    }
}

// Stand-in for the Taobao open platform (TOP) SDK, written from this project's calls; not the vendor's code.
using System.Collections.Generic;

namespace Top.Api.Response
{
    /// <summary>
    /// Reply of taobao.top.secret.group.query.
    /// </summary>
    public class TopSecretGroupQueryResponse : TopResponse
    {
        public ResultDomain Result { get; set; }

        /// <summary>
        /// Whether the receiver (oaid) is in the star group, and with which mobiles.
        /// </summary>
        public class ResultDomain
        {
            public string Oaid { get; set; }

            public bool InGroup { get; set; }

            public List<string> MobileList { get; set; }
        }
    }
}

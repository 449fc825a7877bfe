// Stand-in for the Taobao open platform (TOP) SDK, written from this project's calls; not the vendor's code.
using System.Collections.Generic;
using Top.Api.Domain;

namespace Top.Api.Response
{
    /// <summary>
    /// Reply of tmall.reshipping.receive.get: the reshipping disputes of the order.
    /// </summary>
    public class TmallReshippingReceiveGetResponse : TopResponse
    {
        public ResultDomain Result { get; set; }

        /// <summary>
        /// The disputes found.
        /// </summary>
        public class ResultDomain
        {
            public bool Success { get; set; }

            public List<ReshippingDispute> Data { get; set; }
        }
    }
}

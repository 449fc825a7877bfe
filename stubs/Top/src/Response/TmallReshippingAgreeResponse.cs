// Stand-in for the Taobao open platform (TOP) SDK, written from this project's calls; not the vendor's code.
using Top.Api.Domain;

namespace Top.Api.Response
{
    /// <summary>
    /// Reply of tmall.reshipping.agree: the dispute as the call left it.
    /// </summary>
    public class TmallReshippingAgreeResponse : TopResponse
    {
        public ResultDomain Result { get; set; }

        /// <summary>
        /// The changed dispute.
        /// </summary>
        public class ResultDomain
        {
            public bool Success { get; set; }

            public ReshippingDispute Data { get; set; }
        }
    }
}

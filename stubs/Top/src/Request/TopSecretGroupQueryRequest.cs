// Stand-in for the Taobao open platform (TOP) SDK, written from this project's calls; not the vendor's code.
using Top.Api.Response;

namespace Top.Api.Request
{
    /// <summary>
    /// taobao.top.secret.group.query: Queries a receiver's star group.
    /// </summary>
    public class TopSecretGroupQueryRequest : BaseTopRequest<TopSecretGroupQueryResponse>
    {
        public SecretOrderGGroupQueryExternalRequestDomain SecretOrderGGroupQueryExternalRequest_ { get; set; }

        public override string GetApiName()
        {
            return "taobao.top.secret.group.query";
        }

        /// <summary>
        /// The receiver to query.
        /// </summary>
        public class SecretOrderGGroupQueryExternalRequestDomain
        {
            public string Oaid { get; set; }
        }
    }
}
